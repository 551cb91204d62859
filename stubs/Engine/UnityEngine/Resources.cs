// Stand-in for UnityEngine's Resources (the engine is not rebuilt): assets are files under $ENGINE_RESOURCES (default <app>/Resources), kinds as in AssetBundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

		static string Root => Environment.GetEnvironmentVariable("ENGINE_RESOURCES") ?? Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object[] LoadAll(string path)
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir))
			{
				return new Object[0];
			}
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => _loaded.TryGetValue(f, out Object o) ? o : _loaded[f] = AssetBundle.CreateAsset(f, File.ReadAllBytes(f))).ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
	}
}
