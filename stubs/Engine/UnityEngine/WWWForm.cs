// Stand-in for UnityEngine's WWWForm (the engine is not rebuilt): fields sent url-encoded, or as multipart when binary data is added.
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<(string name, byte[] value, string fileName)> _fields = new List<(string, byte[], string)>();
		readonly string _boundary = System.Guid.NewGuid().ToString("N");

		bool Multipart => _fields.Any(f => f.fileName != null);

		public void AddField(string fieldName, string value) => _fields.Add((fieldName, Encoding.UTF8.GetBytes(value), null));

		public void AddBinaryData(string fieldName, byte[] contents, string fileName) => _fields.Add((fieldName, contents, fileName));

		public Dictionary<string, string> headers => new Dictionary<string, string> { ["Content-Type"] = Multipart ? "multipart/form-data; boundary=\"" + _boundary + "\"" : "application/x-www-form-urlencoded" };

		public byte[] data
		{
			get
			{
				if (!Multipart)
				{
					return Encoding.UTF8.GetBytes(string.Join("&", _fields.Select(f => WWW.EscapeURL(f.name) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(f.value)))));
				}
				var content = new MultipartFormDataContent(_boundary);
				foreach (var f in _fields)
				{
					if (f.fileName == null)
					{
						content.Add(new ByteArrayContent(f.value), f.name);
					}
					else
					{
						content.Add(new ByteArrayContent(f.value), f.name, f.fileName);
					}
				}
				return content.ReadAsByteArrayAsync().Result;
			}
		}
	}
}
