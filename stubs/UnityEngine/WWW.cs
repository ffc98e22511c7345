// Stand-in for the Unity engine: WWW, real HTTP GET/POST (HttpClient) and file:// reads, polled by coroutines;
// LoadFromCacheOrDownload keeps downloads in a cache folder under Application.temporaryCachePath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		readonly Task task;
		byte[] m_bytes = new byte[0];
		string m_error;
		AssetBundle m_bundle;
		string cacheFile;

		public string url { get; private set; }
		public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			task = Run(postData, headers);
		}
		WWW(string url, string cacheFile)
		{
			this.url = url;
			this.cacheFile = cacheFile;
			task = File.Exists(cacheFile) ? ReadFile(cacheFile) : Run(null, null);
		}

		async Task Run(byte[] postData, Dictionary<string, string> headers)
		{
			await Task.Yield();
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) { await ReadFile(new Uri(url).LocalPath); return; }
				HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
					req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				}
				if (headers != null)
					foreach (KeyValuePair<string, string> h in headers)
						if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
						{
							req.Content.Headers.Remove(h.Key);
							req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
				using (HttpResponseMessage res = await client.SendAsync(req, cancel.Token))
				{
					m_bytes = await res.Content.ReadAsByteArrayAsync();
					Dictionary<string, string> rh = new Dictionary<string, string>();
					rh["STATUS"] = "HTTP/1.1 " + (int)res.StatusCode + " " + res.ReasonPhrase;
					foreach (var h in res.Headers) rh[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
					foreach (var h in res.Content.Headers) rh[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
					responseHeaders = rh;
					if (!res.IsSuccessStatusCode) m_error = (int)res.StatusCode + " " + res.ReasonPhrase;
					else if (cacheFile != null) { Directory.CreateDirectory(Path.GetDirectoryName(cacheFile)); File.WriteAllBytes(cacheFile, m_bytes); }
				}
			}
			catch (Exception ex) { m_error = ex is OperationCanceledException ? "Request timeout" : ex.Message; }
		}

		async Task ReadFile(string path)
		{
			await Task.Yield();
			try { m_bytes = await File.ReadAllBytesAsync(path); }
			catch (Exception ex) { m_error = "Couldn't open file " + path + ": " + ex.Message; }
		}

		public bool isDone { get { return task.IsCompleted; } }
		/// <summary>
		/// Progress jumps from 0 to 1 when the task completes; Unity reports the fractions in
		/// between.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? m_error : null; } }
		public byte[] bytes { get { return isDone ? m_bytes : new byte[0]; } }
		public string text { get { return isDone ? Decode(m_bytes) : ""; } }
		/// <summary>
		/// Always a blank 2x2 texture named after the URL; Unity decodes the downloaded image
		/// bytes.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(2, 2) { name = url }; } }
		public AssetBundle assetBundle
		{
			get
			{
				// An empty AssetBundle named after the URL's file name, not one loaded from the
				// bytes as in Unity.
				if (m_bundle == null && isDone && m_error == null) m_bundle = new AssetBundle { name = Path.GetFileNameWithoutExtension(url.Split('?')[0]) };
				return m_bundle;
			}
		}

		public void Dispose() { if (!isDone) cancel.Cancel(); }

		public static WWW LoadFromCacheOrDownload(string url, int version) { return LoadFromCacheOrDownload(url, version, 0u); }
		/// <summary>
		/// crc is ignored here; Unity checks a nonzero CRC against the download.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
		{
			return new WWW(url, Caching.FileFor(url, version));
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }

		internal static string Decode(byte[] b)
		{
			int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
			return Encoding.UTF8.GetString(b, skip, b.Length - skip);
		}
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> f in fields)
				{
					if (sb.Length > 0) sb.Append('&');
					sb.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}
}
