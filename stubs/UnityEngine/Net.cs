// Stand-in for the Unity engine: WWW downloads over HTTP and the device's on-screen keyboard, written
// from what the game's scripts call.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>An HTTP GET, started at once. The proxy comes from the environment (http_proxy), or from
	/// HttpClient.DefaultProxy when a host sets it.</summary>
	public class WWW
	{
		volatile bool done;
		string failure, body = "";

		public WWW(string url)
		{
			Task.Run(async () =>
			{
				try
				{
					using (HttpClient client = new HttpClient())
					using (HttpResponseMessage reply = await client.GetAsync(url))
					{
						body = await reply.Content.ReadAsStringAsync();
						if (!reply.IsSuccessStatusCode) failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					failure = e.Message;
				}
				done = true;
			});
		}

		public bool isDone { get { return done; } }

		/// <summary>Null on a 2xx reply, else the reason.</summary>
		public string error { get { return done ? failure : null; } }

		public string text { get { return done ? body : ""; } }

		/// <summary>Form encoding: a space becomes '+'.</summary>
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}

	public enum TouchScreenKeyboardType
	{
		Default
	}

	/// <summary>The host types into the keyboard opened last (Host.Type).</summary>
	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard last;
		public string text;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
		{
			return last = new TouchScreenKeyboard { text = text };
		}
	}

	/// <summary>Only a field's type in the game's scripts.</summary>
	public class iPhoneKeyboard
	{
	}
}
