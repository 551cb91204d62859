// The start: does Unity's part for the game's scripts and nothing more. It creates each scene's root
// objects from their views, runs the frame loop, turns typed lines into taps and typed text, and prints
// what the screen shows as text.
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameHost : IDisposable
{
	/// <summary>The stand-ins' ports: GAME_WEB_PORT (default 8080) for the web server, 1000 above it for the game server.</summary>
	public static readonly int WebPort = int.Parse(Environment.GetEnvironmentVariable("GAME_WEB_PORT") ?? "8080");
	public static readonly int GamePort = WebPort + 1000;
	/// <summary>The root objects each scene holds, by build index (fcE_GAMESCENE_TYPE): their views are data/Scenes/NAME.prefab.</summary>
	static readonly string[][] _scene_roots =
	{
		new[] { "MainCamera", "GlobalObject", "UIRoot_Start" },
		new[] { "MainCamera" },
		new[] { "MainCamera" },
		new[] { "MainCamera" },
		new[] { "MainCamera" },
	};

	public const float FrameTime = 1.0f / 30.0f;
	/// <summary>Real milliseconds a frame takes at least: game time runs at most four times real time, so the servers' real-time answers keep up with the game's timeouts.</summary>
	const int _frame_sleep = 8;

	/// <summary>The folder holding data/: the GAME_ROOT setting, else found above the program or the working folder.</summary>
	public static string FindRepoRoot()
	{
		foreach (string start in new[] { Environment.GetEnvironmentVariable("GAME_ROOT"), AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
		{
			for (string dir = start; dir != null; dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)))
			{
				if (Directory.Exists(Path.Combine(dir, "data", "Scenes")))
				{
					return dir;
				}
			}
		}
		return Directory.GetCurrentDirectory();
	}

	readonly string _data = Path.Combine(FindRepoRoot(), "data");
	/// <summary>The stand-in servers on 127.0.0.1, started with the host: web (auth, worlds, files) and game; none with
	/// GAME_SHARED_SERVERS=1, where the host is a second device on the servers another host runs on GAME_WEB_PORT.</summary>
	public readonly Servers.WebServer Web;
	public readonly Servers.GameServer Game;

	public GameHost()
	{
		Environment.SetEnvironmentVariable("GAME_WEB_URL", "http://127.0.0.1:" + WebPort + "/");
		System.Reflection.Assembly.Load("Game");
		_InstallStreamingAssets();
		Environment.SetEnvironmentVariable("ENGINE_RESOURCES", Path.Combine(_data, "bundles", "UI_Global"));
		Engine.SceneLoader = LoadSceneRoots;
		if (Environment.GetEnvironmentVariable("GAME_SHARED_SERVERS") == "1")
		{
			return;
		}
		Web = new Servers.WebServer(_data, WebPort, GamePort);
		Game = new Servers.GameServer(GamePort);
		Game.CheckCredentials = Web.State.CheckCredentials;
		Game.LoggedIn = account_no => Web.State.SetLastConnection(account_no, 1);
		Game.GuildLogged = Web.State.AddGuildLog;
		Web.Start();
		Game.Start();
	}

	/// <summary>What the app ships: every bundle and its list in StreamingAssets, as a build packs them
	/// (its Resources folder, set beside it, holds the global UIs).</summary>
	void _InstallStreamingAssets()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-streaming-" + Environment.ProcessId);
		Directory.CreateDirectory(dir);
		Servers.WebFiles files = new Servers.WebFiles(_data, string.Empty);
		byte[] list = files.Get("Android/Android.txt");
		File.WriteAllBytes(Path.Combine(dir, "Android.txt"), list);
		string[] lines = System.Text.Encoding.UTF8.GetString(list).Split('\n');
		for (int i = 1; i + 2 < lines.Length; i += 3)
		{
			File.WriteAllBytes(Path.Combine(dir, lines[i]), files.Get("Android/" + lines[i]));
		}
		Environment.SetEnvironmentVariable("ENGINE_STREAMING_ASSETS", dir);
	}

	public void Dispose()
	{
		Game?.Stop();
		Web?.Stop();
	}

	void LoadSceneRoots(int index)
	{
		foreach (string name in _scene_roots[index])
		{
			GameObject view = ViewLoader.Load(name, File.ReadAllText(Path.Combine(_data, "Scenes", name + ".prefab")));
			UnityEngine.Object.Instantiate(view).name = name;
		}
	}

	public void Start()
	{
		SceneManager.LoadScene(0);
		Engine.Tick(FrameTime);
	}

	public void Wait(float seconds)
	{
		for (float t = 0; t < seconds && Application.quitRequested == false; t += FrameTime)
		{
			Engine.Tick(FrameTime);
			Thread.Sleep(_frame_sleep);
		}
	}

	/// <summary>Waits until the text print holds the given text, at most the given seconds of game time and of real time (the servers answer in real time).</summary>
	public bool WaitFor(string text, float seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		for (float t = 0; (t < seconds || DateTime.Now < end) && Application.quitRequested == false; t += FrameTime)
		{
			if (Show().Contains(text))
			{
				return true;
			}
			Engine.Tick(FrameTime);
			Thread.Sleep(_frame_sleep);
		}
		return Show().Contains(text);
	}

	/// <summary>The active object of that name, or of that path's end ("Parent/Child"); "Name#3" is the third of them.</summary>
	public GameObject Find(string name)
	{
		int mark = name.LastIndexOf('#');
		int skip = 0;
		if (mark > 0 && int.TryParse(name.Substring(mark + 1), out skip))
		{
			name = name.Substring(0, mark);
			skip--;
		}
		foreach (GameObject root in new List<GameObject>(Engine.Roots))
		{
			GameObject found = _Find(root.transform, name, root.name, ref skip);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	static GameObject _Find(Transform t, string name, string path, ref int skip)
	{
		if (t.gameObject.activeInHierarchy == false)
		{
			return null;
		}
		if ((t.name == name || path.EndsWith("/" + name)) && skip-- <= 0)
		{
			return t.gameObject;
		}
		foreach (Transform child in t)
		{
			GameObject found = _Find(child, name, path + "/" + child.name, ref skip);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	public bool Tap(string name)
	{
		GameObject go = Find(name);
		bool done = go != null && UICamera.Tap(go);
		Engine.Tick(FrameTime);
		return done;
	}

	public bool Type(string name, string text)
	{
		GameObject go = Find(name);
		UIInput input = go == null ? null : go.GetComponentInChildren<UIInput>();
		if (input == null)
		{
			return false;
		}
		input.value = text;
		UICamera.Submit(input.gameObject);
		Engine.Tick(FrameTime);
		return true;
	}

	/// <summary>What the screen shows: the active objects, with label texts, toggle, input and bar values.</summary>
	public string Show()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in new List<GameObject>(Engine.Roots))
		{
			_Show(sb, root.transform, 0);
		}
		return sb.ToString();
	}

	static void _Show(StringBuilder sb, Transform t, int depth)
	{
		GameObject go = t.gameObject;
		if (go.activeSelf == false)
		{
			return;
		}
		sb.Append(' ', depth * 2).Append(go.name);
		UILabel label = go.GetComponent<UILabel>();
		if (label != null && string.IsNullOrEmpty(label.text) == false)
		{
			sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		}
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (toggle != null)
		{
			sb.Append(toggle.value ? " [on]" : " [off]");
		}
		UIInput input = go.GetComponent<UIInput>();
		if (input != null)
		{
			sb.Append(" [input \"").Append(input.value).Append("\"]");
		}
		UIProgressBar bar = go.GetComponent<UIProgressBar>();
		if (bar != null)
		{
			sb.Append(" [").Append(bar.value.ToString("0.00")).Append(']');
		}
		sb.Append('\n');
		foreach (Transform child in t)
		{
			_Show(sb, child, depth + 1);
		}
	}

	/// <summary>Runs one typed line; returns what it prints, or null on quit.</summary>
	public string Run(string line)
	{
		string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0)
		{
			return string.Empty;
		}
		switch (parts[0])
		{
			case "tap":
				return parts.Length > 1 && Tap(line.Trim().Substring(4).Trim()) ? "ok" : "no such active object";
			case "touch":
				// A tap on the field at a screen point, off every interface widget.
				if (parts.Length < 3)
				{
					return "touch X Y";
				}
				UICamera.hoveredObject = null;
				Input.Tap(new Vector3(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture), 0f));
				Engine.Tick(FrameTime);
				return "ok";
			case "type":
				return parts.Length > 2 && Type(parts[1], parts[2]) ? "ok" : "no such input";
			case "wait":
				Wait(parts.Length > 1 ? float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) : 1.0f);
				return "ok";
			case "show":
				return Show();
			case "errors":
				return string.Join("\n", Engine.Errors);
			case "quit":
				return null;
			default:
				return "commands: tap NAME | touch X Y | type NAME TEXT | wait SECONDS | show | errors | quit";
		}
	}
}
