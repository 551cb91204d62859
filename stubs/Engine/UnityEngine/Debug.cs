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
		public static void Log(object message, Object context) => Write("", message);
		public static void LogWarning(object message) => Write("Warning: ", message);
		public static void LogWarning(object message, Object context) => Write("Warning: ", message);
		public static void LogError(object message) => Write("Error: ", message);
		public static void LogError(object message, Object context) => Write("Error: ", message);
		public static void LogException(Exception exception) => Write("Exception: ", exception);
		public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
		public static void LogWarningFormat(string format, params object[] args) => Write("Warning: ", string.Format(format, args));
		public static void LogErrorFormat(string format, params object[] args) => Write("Error: ", string.Format(format, args));
	}
}
