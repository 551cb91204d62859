// Stand-in for the game's CDN and web file host: URL path P is data/web/P; "{host}" in Version.txt becomes this server's address;
// Android/Android.txt (bundle list), Android/AssetList.txt (asset list) and Android/NAME.assetbundle (a ZIP of data/bundles/NAME/) are made from data/bundles.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Servers
{
	public class WebFiles
	{
		const string BUNDLE_DIR = "Android/", BUNDLE_EXT = ".assetbundle";
		readonly string _web, _bundles, _host;

		public WebFiles(string data_dir, string host)
		{
			_web = Path.Combine(data_dir, "web");
			_bundles = Path.Combine(data_dir, "bundles");
			_host = host;
		}

		public byte[] Get(string path)
		{
			string file = Path.Combine(_web, path);
			if (File.Exists(file))
			{
				byte[] bytes = File.ReadAllBytes(file);
				return path == "Version.txt" ? Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(bytes).Replace("{host}", _host)) : bytes;
			}
			if (path == BUNDLE_DIR + "Android.txt")
				return BundleList();
			if (path == BUNDLE_DIR + "AssetList.txt")
				return AssetList();
			if (path.StartsWith(BUNDLE_DIR) && path.EndsWith(BUNDLE_EXT) && Directory.Exists(Path.Combine(_bundles, Name(path))))
				return Zip(Path.Combine(_bundles, Name(path)));
			return null;
		}

		// Line 1: bundle count; then per bundle: name, Hash128 (MD5 of the ZIP, 32 hex), byte size.
		byte[] BundleList()
		{
			StringBuilder text = new StringBuilder().Append(Bundles().Length).Append('\n');
			foreach (string dir in Bundles())
			{
				byte[] zip = Zip(dir);
				text.Append(Path.GetFileName(dir) + BUNDLE_EXT).Append('\n').Append(Convert.ToHexString(MD5.HashData(zip)).ToLowerInvariant()).Append('\n').Append(zip.Length).Append('\n');
			}
			return Encoding.UTF8.GetBytes(text.ToString());
		}

		// Per bundle: name, asset count, then one "Assets/BUNDLE/PATH" line per file.
		byte[] AssetList()
		{
			StringBuilder text = new StringBuilder();
			foreach (string dir in Bundles())
			{
				string[] files = Files(dir);
				text.Append(Path.GetFileName(dir) + BUNDLE_EXT).Append('\n').Append(files.Length).Append('\n');
				foreach (string file in files)
					text.Append("Assets/" + Path.GetFileName(dir) + "/" + Path.GetRelativePath(dir, file).Replace('\\', '/')).Append('\n');
			}
			return Encoding.UTF8.GetBytes(text.ToString());
		}

		// Fixed entry times, so an unchanged folder gives the same bytes and hash.
		static byte[] Zip(string dir)
		{
			MemoryStream stream = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
			{
				foreach (string file in Files(dir))
				{
					ZipArchiveEntry entry = zip.CreateEntry(Path.GetRelativePath(dir, file).Replace('\\', '/'));
					entry.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
					using Stream to = entry.Open();
					to.Write(File.ReadAllBytes(file));
				}
			}
			return stream.ToArray();
		}

		string[] Bundles() => Directory.Exists(_bundles) ? Directory.GetDirectories(_bundles).OrderBy(d => d, StringComparer.Ordinal).ToArray() : new string[0];

		static string[] Files(string dir) => Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).ToArray();

		static string Name(string path) => path.Substring(BUNDLE_DIR.Length, path.Length - BUNDLE_DIR.Length - BUNDLE_EXT.Length);
	}
}
