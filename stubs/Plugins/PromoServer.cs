// Stand-in for the game's cross-promotion server (the fixed address 203.0.113.10 in CheckApplication.cs), which
// is not reachable: a small HTTP server on this machine (System.Net.HttpListener on 127.0.0.1) serving
//   /apps/admin/installListIcon.php (any query)  ->  promo/apps.json, the list of promoted apps
//   /icons/<name>.png                             ->  promo/icons/<name>.png
// from <AppContext.BaseDirectory>/promo (copied there from stubs/promo). The game reaches it through the WWW
// stand-in when MD_PROMO_SERVER is set to PromoServer.Url (e.g. http://127.0.0.1:8765).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

public static class PromoServer
{
	const string ListPath = "/apps/admin/installListIcon.php";
	const string IconPrefix = "/icons/";

	static readonly object sync = new object();
	static HttpListener listener;
	static int port;

	// The folder the files are served from.
	public static string Root
	{
		get { return Path.Combine(AppContext.BaseDirectory, "promo"); }
	}

	// The base address to put in MD_PROMO_SERVER, e.g. "http://127.0.0.1:8765" (null when stopped).
	public static string Url
	{
		get { return port == 0 ? null : "http://127.0.0.1:" + port; }
	}

	// Listens on 127.0.0.1:port (port 0: a free port is chosen); returns the port. A running server is stopped first.
	public static int Start(int port)
	{
		lock (sync)
		{
			Stop();
			if (port == 0)
				port = FreePort();
			var l = new HttpListener();
			l.Prefixes.Add("http://127.0.0.1:" + port + "/");
			l.Start();
			listener = l;
			PromoServer.port = port;
			Task.Run(() => Serve(l));
			return port;
		}
	}

	public static void Stop()
	{
		lock (sync)
		{
			if (listener == null)
				return;
			try
			{
				listener.Stop();
				listener.Close();
			}
			catch (ObjectDisposedException)
			{
			}
			listener = null;
			port = 0;
		}
	}

	static int FreePort()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int free = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return free;
	}

	static async Task Serve(HttpListener l)
	{
		while (l.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await l.GetContextAsync().ConfigureAwait(false);
			}
			catch (Exception)
			{
				return; // stopped
			}
			try
			{
				Answer(context);
			}
			catch (Exception)
			{
				// the client went away
			}
		}
	}

	static void Answer(HttpListenerContext context)
	{
		HttpListenerResponse response = context.Response;
		string path = context.Request.Url.AbsolutePath;
		string file = null;
		string type = null;
		if (path == ListPath)
		{
			file = Path.Combine(Root, "apps.json");
			type = "application/json; charset=utf-8";
		}
		else if (path.StartsWith(IconPrefix, StringComparison.Ordinal))
		{
			string name = Uri.UnescapeDataString(path.Substring(IconPrefix.Length));
			if (name.Length > 0 && name.IndexOfAny(new[] { '/', '\\' }) < 0 && name != "." && name != ".."
				&& name.EndsWith(".png", StringComparison.Ordinal))
			{
				file = Path.Combine(Root, "icons", name);
				type = "image/png";
			}
		}

		if (file != null && File.Exists(file))
		{
			byte[] body = File.ReadAllBytes(file);
			response.StatusCode = 200;
			response.ContentType = type;
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
		}
		else
		{
			response.StatusCode = 404;
		}
		response.Close();
	}
}
