// Stand-in for Unity's WWW (not the engine): a real HTTP GET, done by the time the coroutine that
// yields it goes on. A failed request leaves text empty and error set, as in Unity.
using System;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly byte[] bytes = new byte[0];

		public string text { get; private set; } = string.Empty;
		public string error { get; private set; }

		public WWW(string url)
		{
			try {
				bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
				text = System.Text.Encoding.UTF8.GetString(bytes);
			} catch (Exception e) {
				error = e.Message;
				Debug.Log("WWW " + url + ": " + error);
			}
		}

		// Width and height come from the PNG header; anything else gives Unity's 8x8 stand-in.
		public Texture2D texture
		{
			get {
				if (bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G')
					return new Texture2D(8, 8);
				return new Texture2D(BigEndian(16), BigEndian(20));
			}
		}

		int BigEndian(int at) { return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3]; }
	}
}
