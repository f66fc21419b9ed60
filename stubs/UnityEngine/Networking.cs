// Stand-in for the Unity engine's UnityWebRequest (UnityEngine.Networking): real HTTP through
// HttpClient on a worker task, polled by coroutines through its AsyncOperation; file:// and plain
// paths are read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class UploadHandler
	{
		internal byte[] payload;
	}

	public sealed class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { payload = data; }
	}

	public class DownloadHandler
	{
		internal byte[] received;
		public byte[] data { get { return received; } }
		public string text { get { return received == null ? null : System.Text.Encoding.UTF8.GetString(received); } }
	}

	public sealed class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal UnityWebRequest request;
		public override bool isDone { get { return request.isDone; } }
		public override float progress { get { return request.isDone ? 1 : request.downloadProgress; } }
	}

	public class UnityWebRequest : IDisposable
	{
		private static readonly HttpClient client = new HttpClient();
		private readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
		private readonly Dictionary<string, string> responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private volatile bool done;
		private long received, expected;

		private readonly string url, method;
		/// <summary>Seconds; 0 waits as long as the transport does.</summary>
		public int timeout;
		public UploadHandler uploadHandler;
		public DownloadHandler downloadHandler = new DownloadHandler();
		public long responseCode { get; private set; }
		public string error { get; private set; }
		public bool isNetworkError { get; private set; }
		public bool isHttpError { get { return responseCode >= 400; } }
		public bool isDone { get { return done; } }
		public float downloadProgress { get { return done ? 1 : expected > 0 ? (float)received / expected : 0; } }

		private UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }
		public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, "HEAD"); }
		public static UnityWebRequest Post(string uri, string postData)
		{
			UnityWebRequest r = new UnityWebRequest(uri, "POST");
			r.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(postData ?? ""));
			r.requestHeaders["Content-Type"] = "application/x-www-form-urlencoded";
			return r;
		}

		public void SetRequestHeader(string name, string value) { requestHeaders[name] = value; }
		public string GetResponseHeader(string name) { string v; return responseHeaders.TryGetValue(name, out v) ? v : null; }

		/// <summary>
		/// Each call starts one more transfer on a worker task and returns a new operation; Unity
		/// instead refuses to send a request that has already been sent.
		/// </summary>
		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation { request = this };
			Task.Run(() => Transfer());
			return op;
		}

		private async Task Transfer()
		{
			try
			{
				Uri uri;
				if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.IsFile) ReadFile(uri == null ? url : uri.LocalPath);
				else await Send(uri);
			}
			catch (Exception e)
			{
				isNetworkError = true;
				error = e is TaskCanceledException ? "Request timeout" : e.Message;
			}
			done = true;
		}

		private void ReadFile(string path)
		{
			if (!File.Exists(path))
			{
				isNetworkError = true;
				error = "Cannot connect to destination host";
				return;
			}
			downloadHandler.received = File.ReadAllBytes(path);
			responseCode = 200;
		}

		private async Task Send(Uri uri)
		{
			HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), uri);
			if (uploadHandler != null && uploadHandler.payload != null) message.Content = new ByteArrayContent(uploadHandler.payload);
			foreach (KeyValuePair<string, string> h in requestHeaders)
			{
				if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
				{
					if (message.Content != null) message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
				else message.Headers.TryAddWithoutValidation(h.Key, h.Value);
			}
			using (System.Threading.CancellationTokenSource cts = timeout > 0 ? new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new System.Threading.CancellationTokenSource())
			using (HttpResponseMessage response = await client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, cts.Token))
			{
				responseCode = (long)response.StatusCode;
				foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers) responseHeaders[h.Key] = string.Join(",", h.Value);
				foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers) responseHeaders[h.Key] = string.Join(",", h.Value);
				expected = response.Content.Headers.ContentLength ?? 0;
				MemoryStream body = new MemoryStream();
				using (Stream s = await response.Content.ReadAsStreamAsync(cts.Token))
				{
					byte[] buffer = new byte[81920];
					int n;
					while ((n = await s.ReadAsync(buffer, 0, buffer.Length, cts.Token)) > 0)
					{
						body.Write(buffer, 0, n);
						received += n;
					}
				}
				downloadHandler.received = body.ToArray();
				if (responseCode >= 400) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
			}
		}

		/// <summary>
		/// Dispose does nothing in this stub; in Unity it releases the request's native resources
		/// and its handlers.
		/// </summary>
		public void Dispose() { }
	}
}
