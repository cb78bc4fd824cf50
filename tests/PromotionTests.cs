/*
 * Runs a loopback HTTP server so the game's promotion fetch can be observed. Requests for
 * pangel.php get the JSON passed in, or the stub file of that name when the JSON is null, and
 * every other path is read from the stubs/promotion folder. Tests then check which paths were
 * requested, whether a button is drawn and which URL a click opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class PromotionTests
{
	// Serves stubs/promotion on loopback, with the JSON given in place of pangel.php.
	sealed class Server : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		public readonly List<string> requests = new List<string>();
		public readonly string url;

		public Server(string json)
		{
			// Binding to port 0 lets the OS pick a free port, which is read back and then released
			// for HttpListener.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			string folder = AppContext.BaseDirectory;
			// Walks up from the test binary's folder until it finds one holding a stubs directory.
			while (!Directory.Exists(Path.Combine(folder, "stubs")))
				folder = Path.GetDirectoryName(folder);
			folder = Path.Combine(folder, "stubs", "promotion");
			json = json ?? File.ReadAllText(Path.Combine(folder, "pangel.php"));
			listener.Prefixes.Add(url);
			listener.Start();
			// A background thread does not keep the test process alive. It serves one request at a
			// time until Dispose closes the listener, and the exceptions that follow end the loop
			// without error.
			new Thread(() => {
				try {
					while (true) {
						HttpListenerContext context = listener.GetContext();
						string path = context.Request.Url.AbsolutePath.TrimStart('/');
						// Appends under the list's lock because this runs on the server thread,
						// not the test thread.
						lock (requests)
							requests.Add(path);
						byte[] body = path == "pangel.php" ? System.Text.Encoding.UTF8.GetBytes(json) : File.ReadAllBytes(Path.Combine(folder, path));
						context.Response.OutputStream.Write(body, 0, body.Length);
						context.Response.Close();
					}
				} catch (HttpListenerException) {
				} catch (ObjectDisposedException) {
				}
			}) { IsBackground = true }.Start();
		}

		public void Dispose() { listener.Close(); }
	}

	[Fact]
	public void ThePromotionIsDrawnAtTheTopAndAClickOpensItsUrl()
	{
		using (Server server = new Server(null)) {
			Game.Start(promotion: server.url);
			Assert.Equal(99, PlayerPrefs.GetInt("AdsWorkFlag"));
			Assert.Equal(new[] { "pangel.php", "promo.png" }, server.requests);
			GUI.Drawn button = Assert.Single(GUI.drawn, d => d.kind == "button");
			// The picture is drawn as a 480x160 button at (120,0), so a click at (360,80) lands at
			// its centre.
			Assert.Equal("[120,0 480x160]", button.rect.ToString());
			string output = Game.Output(() => {
				Player.Click(360f, 80f);
				Player.RunSeconds(0.1f);
			});
			Assert.Contains("OpenURL http://127.0.0.1/promotion.html", output);
		}
	}

	[Fact]
	public void ADisabledPromotionFetchesNoPictureAndDrawsNoButton()
	{
		using (Server server = new Server("{\"enable\":0,\"adstype\":99,\"picture\":\"promo.png\",\"url\":\"http://127.0.0.1/\"}")) {
			Game.Start(promotion: server.url);
			// With enable set to 0, only the JSON is fetched.
			Assert.Equal(new[] { "pangel.php" }, server.requests);
			Assert.DoesNotContain(GUI.drawn, d => d.kind == "button");
		}
	}
}
