// Stand-in for UnityEngine's AssetBundle (the engine is not rebuilt): a bundle is a ZIP archive whose entries are assets by file name.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		readonly ZipArchive _zip;
		readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

		internal AssetBundle(byte[] bytes)
		{
			_zip = new ZipArchive(new MemoryStream(bytes));
		}

		// Matches "Assets/.../UIM_Main.prefab", "UIM_MAIN.PREFAB" and "UIM_Main" alike.
		public Object LoadAsset(string name)
		{
			string file = Path.GetFileName(name);
			var entry = _zip.Entries.FirstOrDefault(e => string.Equals(e.Name, file, StringComparison.OrdinalIgnoreCase))
				?? _zip.Entries.FirstOrDefault(e => string.Equals(Path.GetFileNameWithoutExtension(e.Name), file, StringComparison.OrdinalIgnoreCase));
			if (entry == null)
			{
				return null;
			}
			if (!_loaded.TryGetValue(entry.FullName, out Object asset))
			{
				using var stream = entry.Open();
				var bytes = new MemoryStream();
				stream.CopyTo(bytes);
				_loaded[entry.FullName] = asset = CreateAsset(entry.Name, bytes.ToArray());
			}
			return asset;
		}

		public AssetBundleRequest LoadAssetAsync(string name) => new AssetBundleRequest(LoadAsset(name));

		// The asset kind follows the file extension; shared with Resources.
		internal static Object CreateAsset(string fileName, byte[] bytes)
		{
			string name = Path.GetFileNameWithoutExtension(fileName);
			Object asset;
			switch (Path.GetExtension(fileName).ToLowerInvariant())
			{
				case ".prefab":
					return ViewLoader.Load(name, new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true).ReadToEnd());
				case ".shader":
					return Shader.Find(name);
				case ".txt": case ".bytes": case ".xml": case ".csv": case ".json":
					asset = new TextAsset(bytes);
					break;
				case ".png": case ".jpg": case ".tga":
					// The image bytes are not decoded: every picture loads as a blank 2x2 texture,
					// while a Unity bundle yields the stored texture at its own size.
					asset = new Texture2D(2, 2, TextureFormat.RGBA32, false);
					break;
				case ".wav": case ".ogg": case ".mp3":
					// Audio bytes are dropped as well, so the clip's length stays 0.
					asset = new AudioClip();
					break;
				case ".mat":
					asset = new Material(Shader.Find("Standard"));
					break;
				default:
					asset = new Object();
					break;
			}
			asset.name = name;
			return asset;
		}
	}

	public class AssetBundleRequest : AsyncOperation
	{
		internal AssetBundleRequest(Object asset)
		{
			this.asset = asset;
		}

		public Object asset { get; }
	}
}
