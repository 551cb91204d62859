// Stand-in for UnityEngine's TextAsset (the engine is not rebuilt): the bytes of a text/binary asset file.
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] _bytes;

		public TextAsset(byte[] bytes)
		{
			_bytes = bytes;
		}

		public byte[] bytes => _bytes;

		public string text => new StreamReader(new MemoryStream(_bytes), System.Text.Encoding.UTF8, true).ReadToEnd();
	}
}
