using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine with a PlayerPrefs file of its own and no proxy.
/// </summary>
public abstract class Scene : IDisposable
{
	protected readonly string dir = Directory.CreateTempSubdirectory().FullName;

	protected Scene()
	{
		EngineHost.Clear();
		PlayerPrefs.path = Path.Combine(dir, "PlayerPrefs.txt");
		Screen.width = 1280;
		Screen.height = 800;
		NGG.SetRatio(1f);
		Environment.SetEnvironmentVariable("http_proxy", null);
	}

	public void Dispose()
	{
		EngineHost.Clear();
		Directory.Delete(dir, true);
	}

	protected static void Frames(int count, float deltaTime = 0.1f)
	{
		for(int i = 0; i < count; i++)
			EngineHost.Frame(deltaTime);
	}

	protected static void Prefs(string text)
	{
		File.WriteAllText(PlayerPrefs.path, text.Replace(';', '\n'));
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	// A listener on this machine behind the proxy setting; answer gets the path and query, null is a 404.
	protected static void Serve(Func<string, string> answer)
	{
		TcpListener listener = GameServer.Serve(0, url => answer(url) is string text ? Encoding.UTF8.GetBytes(text) : null);
		Environment.SetEnvironmentVariable("http_proxy", "http://" + listener.LocalEndpoint);
	}
}
