using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh install: a new data folder, a reset engine, and the host on the stand-ins.</summary>
public static class TestHost
{
	public static GameHost Start()
	{
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("ENGINE_DATA_PATH", data);
		Engine.Reset();
		GameHost host = new GameHost();
		host.Start();
		return host;
	}
}
