// A stand-in for the game's ranking server behind getclearno.php: a small HTTP server on 127.0.0.1.
// With process "out_num" and update "1" it counts one more clear for the app; it answers the app's count.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

public sealed class RankingServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, int> clears = new Dictionary<string, int>();

	public RankingServer()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port + "/getclearno.php";
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task.Run(Serve);
	}

	public string Url { get; }

	async Task Serve()
	{
		while (listener.IsListening) {
			HttpListenerContext context;
			try {
				context = await listener.GetContextAsync();
			} catch (Exception) {
				return;
			}
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			var form = new Dictionary<string, string>();
			foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
				string[] kv = pair.Split('=', 2);
				form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
			}
			form.TryGetValue("app", out string app);
			int count;
			lock (clears) {
				clears.TryGetValue(app ?? "", out count);
				if (form.GetValueOrDefault("process") == "out_num" && form.GetValueOrDefault("update") == "1")
					clears[app ?? ""] = ++count;
			}
			using (var writer = new StreamWriter(context.Response.OutputStream)) writer.Write(count);
		}
	}

	public void Dispose() => listener.Close();
}
