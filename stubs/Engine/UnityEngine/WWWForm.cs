// Stand-in for UnityEngine's WWWForm (the engine is not rebuilt): holds the fields added (the one caller hands it to the
// signed-out Facebook stand-in, which sends nothing).
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<(string name, byte[] value, string fileName)> _fields = new List<(string, byte[], string)>();

		public void AddField(string fieldName, string value) => _fields.Add((fieldName, Encoding.UTF8.GetBytes(value), null));

		public void AddBinaryData(string fieldName, byte[] contents, string fileName) => _fields.Add((fieldName, contents, fileName));
	}
}
