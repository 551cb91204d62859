// Stand-in for UnityEngine's Caching (the engine is not rebuilt): downloaded bundles are kept as files <temporaryCachePath>/Bundles/<file name>_<hash>.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Caching
	{
		public static bool ready => true;

		internal static string PathOf(string url, Hash128 hash) => Path.Combine(Directory.CreateDirectory(Path.Combine(Application.temporaryCachePath, "Bundles")).FullName, Path.GetFileName(url.Split('?')[0]) + "_" + hash);

		public static bool IsVersionCached(string url, Hash128 hash) => File.Exists(PathOf(url, hash));

		public static bool MarkAsUsed(string url, Hash128 hash)
		{
			string path = PathOf(url, hash);
			if (!File.Exists(path))
			{
				return false;
			}
			File.SetLastWriteTimeUtc(path, DateTime.UtcNow);
			return true;
		}
	}
}
