// Stand-in for UnityEngine.Networking's UnityWebRequest and download handlers (the engine is not rebuilt): a bundle request runs as WWW.LoadFromCacheOrDownload.
using System;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		readonly Hash128 _hash;
		internal WWW _www;

		UnityWebRequest(string url, Hash128 hash)
		{
			this.url = url;
			_hash = hash;
		}

		/// <summary>
		/// The crc argument is ignored here, while Unity checks the downloaded bundle against a
		/// non-zero crc.
		/// </summary>
		public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc) => new UnityWebRequest(uri, hash);

		public string url { get; set; }

		public bool isDone => _www != null && _www.isDone;

		public string error => _www?.error;

		public float downloadProgress => _www?.progress ?? 0f;

		public AsyncOperation Send()
		{
			_www = WWW.LoadFromCacheOrDownload(url, _hash);
			return new UnityWebRequestAsyncOperation(this);
		}

		public void Dispose() => _www?.Dispose();
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal UnityWebRequestAsyncOperation(UnityWebRequest request)
		{
			webRequest = request;
		}

		public UnityWebRequest webRequest { get; }

		public override bool isDone => webRequest.isDone;
	}

	public class DownloadHandler
	{
	}

	public class DownloadHandlerAssetBundle : DownloadHandler
	{
		public static AssetBundle GetContent(UnityWebRequest www) => www._www.assetBundle;
	}
}
