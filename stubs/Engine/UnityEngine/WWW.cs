// Stand-in for UnityEngine's WWW (the engine is not rebuilt): an HttpClient GET/POST, or a file://, jar:file://…!/entry or plain path read, run on a Task.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient Client = new HttpClient();
		readonly CancellationTokenSource _cancel = new CancellationTokenSource();
		byte[] _bytes = Array.Empty<byte>();
		string _error;
		float _progress;
		volatile bool _done;
		AssetBundle _assetBundle;

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, null)
		{
		}

		WWW(string url, byte[] postData, Dictionary<string, string> headers, Hash128? cacheHash)
		{
			this.url = url;
			Task.Run(() => Fetch(postData, headers, cacheHash));
		}

		public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) => new WWW(url, null, null, hash);

		public string url { get; }

		public bool isDone => _done;

		public float progress => _done ? 1f : _progress;

		public string error => _done ? _error : null;

		public byte[] bytes => _bytes;

		/// <summary>
		/// Always decoded as UTF-8, or as the encoding a byte order mark names; the response's
		/// Content-Type charset is ignored, unlike Unity, which decodes with that charset. Before
		/// the download finishes this decodes whatever bytes are held, where Unity gives an empty
		/// string.
		/// </summary>
		public string text => new StreamReader(new MemoryStream(_bytes), Encoding.UTF8, true).ReadToEnd();

		public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public AssetBundle assetBundle => _assetBundle ??= new AssetBundle(_bytes);

		public override bool keepWaiting => !_done;

		public void Dispose() => _cancel.Cancel();

		async Task Fetch(byte[] postData, Dictionary<string, string> headers, Hash128? cacheHash)
		{
			try
			{
				string cached = cacheHash.HasValue ? Caching.PathOf(url, cacheHash.Value) : null;
				if (cached != null && File.Exists(cached))
				{
					_bytes = File.ReadAllBytes(cached);
				}
				else if ((_bytes = ReadLocal(url)) == null)
				{
					_bytes = await Download(postData, headers);
				}
				if (cached != null && _error == null && !File.Exists(cached))
				{
					File.WriteAllBytes(cached, _bytes);
				}
			}
			catch (Exception e)
			{
				_bytes ??= Array.Empty<byte>();
				_error = e.Message;
			}
			_done = true;
		}

		async Task<byte[]> Download(byte[] postData, Dictionary<string, string> headers)
		{
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			}
			foreach (var h in headers ?? new Dictionary<string, string>())
			{
				if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value))
				{
					request.Content?.Headers.Remove(h.Key);
					request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
			}
			using var response = await Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, _cancel.Token);
			responseHeaders["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
			foreach (var h in response.Headers)
			{
				responseHeaders[h.Key] = string.Join(", ", h.Value);
			}
			foreach (var h in response.Content.Headers)
			{
				responseHeaders[h.Key] = string.Join(", ", h.Value);
			}
			if (!response.IsSuccessStatusCode)
			{
				_error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			long total = response.Content.Headers.ContentLength ?? 0;
			var body = new MemoryStream();
			using var stream = await response.Content.ReadAsStreamAsync(_cancel.Token);
			var buffer = new byte[65536];
			for (int n; (n = await stream.ReadAsync(buffer, _cancel.Token)) > 0;)
			{
				body.Write(buffer, 0, n);
				_progress = total > 0 ? (float)body.Length / total : 0f;
			}
			return body.ToArray();
		}

		// A file://, jar:file://archive!/entry or plain rooted path is read from disk; anything else gives null.
		internal static byte[] ReadLocal(string url)
		{
			string path = url.StartsWith("jar:") ? url.Substring(4) : url;
			if (path.StartsWith("file://"))
			{
				path = Uri.UnescapeDataString(path.Substring(7));
			}
			else if (!Path.IsPathRooted(path))
			{
				return null;
			}
			int bang = path.IndexOf("!/");
			if (bang < 0)
			{
				return File.ReadAllBytes(path);
			}
			using var zip = ZipFile.OpenRead(path.Substring(0, bang));
			var entry = zip.GetEntry(path.Substring(bang + 2)) ?? throw new FileNotFoundException("Couldn't open file " + path);
			using var stream = entry.Open();
			var body = new MemoryStream();
			stream.CopyTo(body);
			return body.ToArray();
		}

		public static string EscapeURL(string s) => EscapeURL(s, Encoding.UTF8);

		// Unity's form escaping: space as '+', controls, non-ASCII and @&;:<>=?"'/\!#%+$,{}|^[]` as lowercase %xx.
		public static string EscapeURL(string s, Encoding e)
		{
			var sb = new StringBuilder();
			foreach (byte b in e.GetBytes(s))
			{
				if (b == ' ')
				{
					sb.Append('+');
				}
				else if (b < 32 || b > 126 || "@&;:<>=?\"'/\\!#%+$,{}|^[]`".IndexOf((char)b) >= 0)
				{
					sb.Append('%').Append(b.ToString("x2"));
				}
				else
				{
					sb.Append((char)b);
				}
			}
			return sb.ToString();
		}
	}
}
