using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bundle list (parallel arrays per bundle) and its split into cached/streaming and download lists.
/// </summary>
public class fcBundleList : ScriptableObject
{
	public class BundleInfo
	{
		public string _name = string.Empty;
		public Hash128 _version;
		public long _size;
		public string _path = string.Empty;
		public bool _is_streaming = false;
		public bool _is_down = false;
	}

	public string[] bundleNames = new string[0];
	public Hash128[] version = new Hash128[0];
	public long[] size = new long[0];
	public string[] path = new string[0];
	public bool[] is_streaming = new bool[0];
	public List<BundleInfo> _caching_list = new List<BundleInfo>();
	public List<BundleInfo> _down_list = new List<BundleInfo>();
}
