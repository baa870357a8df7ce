// Stand-in for the game's online score server: a small console program that listens on 127.0.0.1
// only and answers addScore.php, display.php and display150.php, whatever host the request names
// (it is reached as the game's HTTP proxy). Scores are kept in memory while it runs.
// Usage: ScoreServer PORT   (the secret is SCORE_SECRET, else the game's placeholder key)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public class ScoreServer
{
	readonly TcpListener listener;
	readonly string secret;
	readonly List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();

	public ScoreServer(int port, string secret)
	{
		this.secret = secret;
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public static void Main(string[] args)
	{
		ScoreServer server = new ScoreServer(int.Parse(args[0]), Environment.GetEnvironmentVariable("SCORE_SECRET") ?? "YOUR_SECRET_KEY");
		Console.WriteLine("Score server on 127.0.0.1:" + server.Port);
		Thread.Sleep(Timeout.Infinite);
	}

	void Serve()
	{
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			ThreadPool.QueueUserWorkItem(_ => Handle(client));
		}
	}

	void Handle(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			int status;
			string body;
			lock (scores) status = Answer(request.Length > 1 ? request[1] : "/", out body);
			byte[] content = Encoding.UTF8.GetBytes(body);
			string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : status == 403 ? " Forbidden" : " Not Found") +
				"\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
			byte[] bytes = Encoding.ASCII.GetBytes(head);
			stream.Write(bytes, 0, bytes.Length);
			stream.Write(content, 0, content.Length);
		}
	}

	/// <summary>The request target may be a whole URL (through a proxy) or a path.</summary>
	int Answer(string target, out string body)
	{
		Uri uri = new Uri(new Uri("http://localhost"), target);
		Dictionary<string, string> query = new Dictionary<string, string>();
		foreach (string pair in uri.Query.TrimStart('?').Split('&'))
		{
			string[] kv = pair.Split(new[] { '=' }, 2);
			if (kv.Length == 2) query[kv[0]] = WebUtility.UrlDecode(kv[1]);
		}
		string path = uri.AbsolutePath;
		if (path.EndsWith("/addScore.php"))
		{
			string name, score, hash;
			int value;
			if (!query.TryGetValue("name", out name) || !query.TryGetValue("score", out score) || !int.TryParse(score, out value) ||
				!query.TryGetValue("hash", out hash) || hash != Md5(name + score + secret))
			{
				body = "Bad score or hash";
				return 403;
			}
			scores.Add(new KeyValuePair<string, int>(name, value));
			scores.Sort((a, b) => b.Value.CompareTo(a.Value));
			body = "";
			return 200;
		}
		body = path.EndsWith("/display.php") ? Rows(Math.Max(3, scores.Count)) : path.EndsWith("/display150.php") ? Rows(150) : null;
		if (body != null) return 200;
		body = "Not found";
		return 404;
	}

	/// <summary>"+name+score" for each row, best first; rows past the stored scores are empty.</summary>
	string Rows(int count)
	{
		StringBuilder rows = new StringBuilder();
		for (int i = 0; i < count; i++)
		{
			rows.Append('+').Append(i < scores.Count ? scores[i].Key : "").Append('+').Append(i < scores.Count ? scores[i].Value.ToString() : "");
		}
		return rows.ToString();
	}

	static string Md5(string text)
	{
		StringBuilder hex = new StringBuilder();
		foreach (byte b in MD5.HashData(Encoding.UTF8.GetBytes(text))) hex.Append(b.ToString("x2"));
		return hex.ToString();
	}
}
