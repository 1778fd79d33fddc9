// Stand-in for Unity's WWW: a real HTTP GET (System.Net.Http) run in the background; a coroutine that yields it
// waits until isDone. The game's fixed server address 203.0.113.10 is never requested: when the setting
// MD_PROMO_SERVER (e.g. http://127.0.0.1:8765) is given, that scheme+host replaces it (the cross-promotion
// replacement server, see Plugins/PromoServer.cs); when it isn't, such a request fails at once. The device has no
// other network: a request to any host but this machine fails at once too. While a request is in flight, each
// frame takes its real time (see Engine.Frame), as in Unity, so the game's own clocks don't outrun the network.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IYieldWait
	{
		internal const string GameServerHost = "203.0.113.10";
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

		internal static int inFlight;
		volatile bool done;
		byte[] data;
		string failure;
		Texture2D tex;

		public WWW(string url)
		{
			string target;
			string problem = Resolve(url, out target);
			if (problem != null)
			{
				Finish(null, problem);
				return;
			}
			System.Threading.Interlocked.Increment(ref inFlight);
			Task.Run(() => Fetch(target));
		}

		// The address actually requested, or an error when it must not be requested.
		static string Resolve(string url, out string target)
		{
			target = null;
			Uri uri;
			if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri)
				|| (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
				return "Malformed URL: " + url;
			if (uri.Host == GameServerHost)
			{
				string server = Environment.GetEnvironmentVariable("MD_PROMO_SERVER");
				if (string.IsNullOrEmpty(server))
					return "Cannot connect to destination host";
				Uri baseUri;
				if (!Uri.TryCreate(server, UriKind.Absolute, out baseUri))
					return "Malformed MD_PROMO_SERVER: " + server;
				target = new Uri(baseUri, uri.PathAndQuery).ToString();
				return null;
			}
			if (!uri.IsLoopback)
				return "Cannot connect to destination host";
			target = uri.ToString();
			return null;
		}

		async Task Fetch(string target)
		{
			byte[] body = null;
			string problem = null;
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(target).ConfigureAwait(false))
				{
					body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
						problem = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				problem = e is TaskCanceledException ? "Request timed out" : e.Message;
			}
			Finish(body, problem);
			System.Threading.Interlocked.Decrement(ref inFlight);
		}

		void Finish(byte[] body, string problem)
		{
			data = body ?? new byte[0];
			failure = problem;
			done = true;
		}

		public bool isDone
		{
			get { return done; }
		}

		public string error
		{
			get { return done ? failure : null; }
		}

		public byte[] bytes
		{
			get { return done ? data : new byte[0]; }
		}

		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		// A texture holding the downloaded image bytes.
		public Texture2D texture
		{
			get
			{
				if (!done)
					return null;
				if (tex == null)
				{
					tex = new Texture2D(2, 2);
					tex.LoadImage(data);
				}
				return tex;
			}
		}

		bool IYieldWait.KeepWaiting
		{
			get { return !done; }
		}
	}
}
