// Stand-in for the game's server and its update-file host, on 127.0.0.1 only.
//
//   dotnet run --project stubs/GameServer -- <port> <update-folder> [min-app-version]
//
// The minimum app version may also come from the environment variable GAMESERVER_MIN_VERSION; a
// request whose app_version is lower gets the forced-update answer. The server prints
// "listening on http://127.0.0.1:<port>/" once it accepts requests, then one line per request
// (the request line and the answer) on stdout. It runs until it is killed (SIGTERM or Ctrl+C);
// standard input is not read, so it runs in the background without one.
//
// Routes:
//   POST /api/...            the game API (Api.cs): body Chicken-encoded or plain JSON, signed
//   HEAD|GET|POST /api/time  200 with ETag "<Chicken-encoded Unix time in ms>"
//   GET|HEAD /test/<path>    the file <update-folder>/<path> (newversion.zip, files/<name>.zip), else 404
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using NetEarnSDK;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port;
			if (args.Length < 2 || !int.TryParse(args[0], out port) || port <= 0 || port > 65535)
			{
				Console.Error.WriteLine("usage: GameServer <port> <update-folder> [min-app-version]");
				return 2;
			}
			string minVersion = args.Length > 2 ? args[2] : Environment.GetEnvironmentVariable("GAMESERVER_MIN_VERSION");
			if (Start(port, args[1], minVersion) == null) return 1;
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}

		/// <summary>Listens on 127.0.0.1:port and serves requests on the thread pool until the
		/// listener is stopped; null when the port can't be had.</summary>
		public static HttpListener Start(int port, string updateFolder, string minVersion)
		{
			string folder = Path.GetFullPath(updateFolder);
			string baseUrl = "http://127.0.0.1:" + port;
			Api api = new Api(baseUrl, string.IsNullOrEmpty(minVersion) ? null : minVersion);

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(baseUrl + "/");
			try { listener.Start(); }
			catch (HttpListenerException e)
			{
				Console.Error.WriteLine("cannot listen on " + baseUrl + "/: " + e.Message);
				return null;
			}
			Console.WriteLine("listening on " + baseUrl + "/ (files from " + folder + (minVersion == null ? "" : ", min app version " + minVersion) + ")");
			Task.Run(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext ctx;
					try { ctx = listener.GetContext(); }
					catch (HttpListenerException) { return; }
					catch (ObjectDisposedException) { return; }
					Task.Run(() => Handle(ctx, api, folder));
				}
			});
			return listener;
		}

		private static void Handle(HttpListenerContext ctx, Api api, string folder)
		{
			HttpListenerRequest req = ctx.Request;
			string path = Uri.UnescapeDataString(req.Url.AbsolutePath);
			string line = req.HttpMethod + " " + req.RawUrl + " HTTP/" + req.ProtocolVersion;
			string note;
			try
			{
				if (path == "/api/time") note = Time(ctx);
				else if (path.StartsWith("/api/") && req.HttpMethod == "POST")
				{
					string body;
					using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
					int code;
					string json = api.Answer(path, body, req.Headers["Authorization"], out code);
					note = json == null ? Status(ctx, 404) : Send(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json)) + " code " + code;
				}
				else if (path.StartsWith("/test/") && (req.HttpMethod == "GET" || req.HttpMethod == "HEAD")) note = File(ctx, folder, path.Substring(6));
				else note = Status(ctx, 404);
			}
			catch (Exception e)
			{
				note = "500 " + e.GetType().Name + ": " + e.Message;
				try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
			}
			Console.WriteLine(line + " -> " + note);
		}

		/// <summary>The current Unix time in milliseconds, Chicken-encoded, as the quoted ETag (and for GET/POST also as JSON).</summary>
		private static string Time(HttpListenerContext ctx)
		{
			string ms = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
			ctx.Response.AddHeader("ETag", "\"" + Chicken.ChickenBake(ms) + "\"");
			byte[] body = Encoding.UTF8.GetBytes("{\"is_update\":false,\"code\":0,\"data\":{\"time\":" + ms + "}}");
			return Send(ctx, 200, "application/json; charset=utf-8", body) + " time " + ms;
		}

		private static string File(HttpListenerContext ctx, string folder, string relative)
		{
			string root = folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(Path.Combine(root, relative));
			if (!full.StartsWith(root, StringComparison.Ordinal) || !System.IO.File.Exists(full)) return Status(ctx, 404);
			return Send(ctx, 200, full.EndsWith(".zip") ? "application/zip" : "application/octet-stream", System.IO.File.ReadAllBytes(full));
		}

		private static string Status(HttpListenerContext ctx, int status)
		{
			ctx.Response.StatusCode = status;
			ctx.Response.Close();
			return status.ToString();
		}

		/// <summary>Writes the body (only its length for HEAD) and closes the answer.</summary>
		private static string Send(HttpListenerContext ctx, int status, string contentType, byte[] body)
		{
			HttpListenerResponse res = ctx.Response;
			res.StatusCode = status;
			res.ContentType = contentType;
			res.ContentLength64 = body.Length;
			if (ctx.Request.HttpMethod != "HEAD") res.OutputStream.Write(body, 0, body.Length);
			res.Close();
			return status + " " + body.Length + "B";
		}
	}
}
