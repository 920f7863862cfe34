// Stand-in for the Unity engine's player loop and services (frames, coroutines, Time, Screen,
// Application, Debug, PlayerPrefs, SystemInfo, Resources, WWW): only what the game's scripts call,
// plain but working. EngineHost holds what the engine does between the game's calls; a host runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// Builds the objects of a level when Application.LoadLevel asks for it.
		public static Action<string> sceneLoader;

		// One frame: Start before the first Update, Update, rigidbodies, coroutines, LateUpdate.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Debug.lines.Clear();
			MonoBehaviour[] live = GameObject.all.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToArray();
			foreach(MonoBehaviour b in live.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			Each(live, "Update");
			foreach(Rigidbody body in GameObject.all.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Rigidbody>()).Where(r => r).ToArray())
				if((body.constraints & RigidbodyConstraints.FreezePosition) == 0)
					body.transform.position += body.velocity * Time.deltaTime;
			foreach(Coroutine routine in Coroutine.running.ToArray())
				routine.Resume();
			Each(live, "LateUpdate");
		}

		// Destroys every object, and sets time, screen records and URLs back to their start.
		public static void Clear()
		{
			foreach(GameObject go in GameObject.all.ToArray())
				Object.Destroy(go);
			Coroutine.running.Clear();
			Time.timeScale = 1f;
			GUI.drawn.Clear();
			Application.openedURLs.Clear();
			Application.loadedLevelName = "";
			sceneLoader = null;
		}

		internal static void Load(string level)
		{
			foreach(GameObject go in GameObject.all.Where(go => go.transform.parent == null && !go.kept).ToArray())
				Object.Destroy(go);
			if(sceneLoader != null) sceneLoader(level);
		}

		internal static void Enable(IEnumerable<MonoBehaviour> behaviours)
		{
			MonoBehaviour[] list = behaviours.ToArray();
			foreach(MonoBehaviour b in list.Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			Each(list, "OnEnable");
		}

		static void Each(MonoBehaviour[] list, string methodName)
		{
			foreach(MonoBehaviour b in list)
				if(b && b.gameObject.activeInHierarchy)
					Call(b, methodName);
		}

		// The most derived method of that name, private ones included, as the engine finds it.
		internal static void Call(Component c, string methodName, object value = null)
		{
			for(Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(Members | BindingFlags.DeclaredOnly).FirstOrDefault(method => method.Name == methodName);
				if(m == null) continue;
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
				return;
			}
		}
	}

	public sealed class Coroutine
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object wait;
		bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			running.Add(this);
			Step();
		}

		void Step()
		{
			if(routine.MoveNext())
			{
				wait = routine.Current;
				if(wait is IEnumerator nested)
					wait = owner.StartCoroutine(nested);
			}
			else
			{
				done = true;
				running.Remove(this);
			}
		}

		internal void Resume()
		{
			if(!owner || !owner.gameObject.activeInHierarchy)
			{
				running.Remove(this);
				return;
			}
			WaitForSeconds seconds = wait as WaitForSeconds;
			if(seconds != null && (seconds.seconds -= Time.deltaTime) > 0) return;
			if(wait is Coroutine inner && !inner.done) return;
			if(wait is WWW www && !www.isDone) return;
			Step();
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	// Set by the host.
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static readonly List<string> openedURLs = new List<string>();

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Debug.Log("OpenURL " + url);
		}

		// Destroys the objects of the level (not those kept by DontDestroyOnLoad) and loads the new one.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
			EngineHost.Load(name);
		}
	}

	public static class Debug
	{
		// The lines drawn in the current frame, as the scene view would show them.
		public static readonly List<string> lines = new List<string>();

		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end) { lines.Add(start + " - " + end); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { lines.Add(start + " - " + end + " " + color); }
	}

	// Kept in a file, a "key=value" line each; the path is a setting (PLAYERPREFS).
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> values = new Dictionary<string, int>();
			if(File.Exists(path))
				foreach(string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
					values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
			return values;
		}

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Read();
			values[key] = value;
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class SystemInfo
	{
		public static readonly string deviceUniqueIdentifier = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
	}

	// PNG files in a folder (a setting, RESOURCES; the program's Resources folder by default).
	public static class Resources
	{
		public static string folder = Environment.GetEnvironmentVariable("RESOURCES") ?? Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(folder, path + ".png");
			if(!File.Exists(file)) return null;
			byte[] head = new byte[24];
			using(FileStream stream = File.OpenRead(file))
				stream.ReadExactly(head, 0, head.Length);
			// The IHDR chunk holds the width and height, big-endian, at bytes 16 and 20.
			return new Texture2D(BigEndian(head, 16), BigEndian(head, 20)) { name = path };
		}

		static int BigEndian(byte[] b, int at)
		{
			return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
		}
	}

	// A GET that has finished once it is made; the http_proxy setting is honoured.
	public class WWW
	{
		public readonly string error;
		public readonly byte[] bytes = new byte[0];
		public readonly bool isDone;

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler();
			if(string.IsNullOrEmpty(proxy)) handler.UseProxy = false;
			else handler.Proxy = new WebProxy(proxy);
			try
			{
				using(HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
				using(HttpResponseMessage response = client.GetAsync(url).Result)
				{
					bytes = response.Content.ReadAsByteArrayAsync().Result;
					if(!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch(Exception e)
			{
				error = e.GetBaseException().Message;
			}
			isDone = true;
		}
	}
}
