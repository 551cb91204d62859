// Stand-in for UnityEngine's Debug (the engine is not rebuilt): writes to stderr only when the environment variable ENGINE_LOG=1.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static readonly bool on = Environment.GetEnvironmentVariable("ENGINE_LOG") == "1";

		static void Write(string kind, object message)
		{
			if (on)
				Console.Error.WriteLine(kind + message);
		}

		public static void Log(object message) => Write("", message);
		public static void LogError(object message) => Write("Error: ", message);
	}
}
