using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh install: a new data folder, a reset engine, and the host on the stand-ins.</summary>
public static class TestHost
{
	/// <summary>The last test's host: stopped here when its test failed before its using took it, so the ports are free again.</summary>
	static GameHost _last;

	public static GameHost Start()
	{
		_last?.Dispose();
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("ENGINE_DATA_PATH", data);
		Engine.Reset();
		GameHost host = new GameHost();
		host.Start();
		return _last = host;
	}

	/// <summary>Waits for the text on the screen, then taps the object.</summary>
	public static void Step(GameHost host, string wait_for, string tap)
	{
		Assert.True(host.WaitFor(wait_for, 20), "waiting for " + wait_for + "\n" + host.Show());
		Assert.True(host.Tap(tap), "tap " + tap + "\n" + host.Show());
	}

	/// <summary>The game server restarts; the client's reconnect box is answered and the login runs again.</summary>
	public static void Reconnect(GameHost host)
	{
		host.Game.Stop();
		host.Game.Start();
		Step(host, "Reconnecting to the server", "Btn_OK");
	}

	/// <summary>Runs frames until done holds, at most 20 seconds of real time (the servers answer in real time).</summary>
	public static bool Until(GameHost host, Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end)
		{
			host.Wait(0.1f);
		}
		return done();
	}
}
