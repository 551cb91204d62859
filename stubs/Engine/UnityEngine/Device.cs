// Stand-in for UnityEngine's device classes (the engine is not rebuilt): a 1280x720 screen, no touches or keys,
// machine facts from the host (the device id: the machine's and the data folder's, so each data folder is a device), a real ping, and Android/Social/movie calls that do nothing.
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; } = true;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static Resolution currentResolution => new Resolution { width = width, height = height };

		/// <summary>
		/// The new size applies at once here; Unity switches resolution only after the current
		/// frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
		/// <summary>
		/// These are fixed values here, where Unity reports the device's own graphics memory and
		/// shader level.
		/// </summary>
		public static int graphicsMemorySize => 0;
		public static int graphicsShaderLevel => 50;
		public static bool supportsImageEffects => false;
		public static string deviceModel => "PC";
		public static string operatingSystem => RuntimeInformation.OSDescription;

		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = (File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName) + Application.persistentDataPath;
				return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(id))).ToLowerInvariant();
			}
		}
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static int touchCount => 0;
		public static Vector3 mousePosition { get; internal set; }
		static int up_frame = -1;

		// The button is released in the frame after Tap (the host's `touch X Y`).
		public static bool GetMouseButtonUp(int button) => button == 0 && up_frame == Time.frameCount;

		// Stand-in API (not Unity): a finger lifted at the screen point in the next frame.
		public static void Tap(Vector3 screen_pos)
		{
			mousePosition = screen_pos;
			up_frame = Time.frameCount + 1;
		}

		public static bool GetKeyDown(KeyCode key) => false;
		public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
	}

	public sealed class Ping
	{
		readonly Task<PingReply> reply;

		public Ping(string address)
		{
			ip = address;
			reply = new System.Net.NetworkInformation.Ping().SendPingAsync(address, 5000);
		}

		public string ip { get; }
		public bool isDone => reply.IsCompleted;
		public int time => reply.IsCompletedSuccessfully && reply.Result.Status == IPStatus.Success ? (int)reply.Result.RoundtripTime : -1;

		/// <summary>
		/// Does nothing: the reply task keeps running, whereas Unity destroys the ping here.
		/// </summary>
		public void DestroyPing()
		{
		}
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => true;
	}

	public class AndroidJavaObject : IDisposable
	{
		public T Call<T>(string methodName, params object[] args) => default;
		public T CallStatic<T>(string methodName, params object[] args) => default;
		public IntPtr GetRawClass() => IntPtr.Zero;

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		/// <summary>
		/// Social.Active is ignored and the callback gets false at once; Unity hands these calls to
		/// Social.Active.
		/// </summary>
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback?.Invoke(false);
		public static void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(false);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
	}
}
