// Stand-in for the game's servers (the config and download host, and the ranking server): one small
// program on 127.0.0.1, reached through the http_proxy setting whatever host the game names.
// Usage: Server PORT FOLDER SCORES. A path that is a file in FOLDER is served, other paths are 404;
// GetData, GetDataRank and GetDataTopRank are answered from SCORES ("device key value" a line).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class GameServer
{
	public static void Main(string[] args)
	{
		Serve(int.Parse(args[0]), url => Answer(args[1], args[2], url));
		Console.WriteLine("GameServer on 127.0.0.1:" + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	// Answers each GET with answer(path and query) on a thread of its own; null is a 404.
	public static TcpListener Serve(int port, Func<string, byte[]> answer)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() =>
		{
			while(true)
			{
				using(TcpClient client = listener.AcceptTcpClient())
					try
					{
						Reply(client.GetStream(), answer);
					}
					catch(Exception e)
					{
						Console.WriteLine("GameServer: " + e.Message);
					}
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static void Reply(NetworkStream stream, Func<string, byte[]> answer)
	{
		StreamReader reader = new StreamReader(stream);
		string target = reader.ReadLine().Split(' ')[1];
		while(reader.ReadLine().Length > 0) { }
		if(Uri.TryCreate(target, UriKind.Absolute, out Uri uri)) target = uri.PathAndQuery;
		byte[] body = answer(target);
		string head = "HTTP/1.1 " + (body == null ? "404 Not Found" : "200 OK") + "\r\nContent-Length: " + (body ?? new byte[0]).Length + "\r\nConnection: close\r\n\r\n";
		stream.Write(Encoding.ASCII.GetBytes(head));
		if(body != null) stream.Write(body);
	}

	static byte[] Answer(string folder, string scoresFile, string url)
	{
		string[] parts = url.Split('?');
		string file = Path.Combine(folder, Uri.UnescapeDataString(parts[0]).TrimStart('/'));
		if(File.Exists(file)) return File.ReadAllBytes(file);

		var query = (parts.Length > 1 ? parts[1] : "").Split('&').Select(p => p.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
		string key = query.GetValueOrDefault("key"), id = query.GetValueOrDefault("id");
		var scores = File.ReadAllLines(scoresFile).Select(l => l.Split(' ')).Where(p => p.Length == 3 && p[1] == key)
			.Select(p => (id: p[0], value: int.Parse(p[2]))).OrderByDescending(s => s.value).ToList();
		var mine = scores.Where(s => s.id == id).ToList();
		string reply = null;
		switch(Path.GetFileName(parts[0]))
		{
			case "GetData":
				if(mine.Count > 0) reply = "{\"r\": \"y\", \"value\": \"" + mine[0].value + "\"}";
				break;
			case "GetDataRank":
				if(mine.Count > 0) reply = "{\"r\": \"y\", \"rank\": \"" + (1 + scores.Count(s => s.value > mine[0].value)) + "\"}";
				break;
			case "GetDataTopRank":
				var top = scores.Take(int.Parse(query.GetValueOrDefault("count", "1"))).Select(s => "{\"r\": \"y\", \"id\": \"" + s.id + "\", \"value\": \"" + s.value + "\"}");
				if(top.Any()) reply = "[" + string.Join(", ", top) + "]";
				break;
			default:
				return null;
		}
		return Encoding.UTF8.GetBytes(reply ?? "{\"r\": \"n\"}");
	}
}
