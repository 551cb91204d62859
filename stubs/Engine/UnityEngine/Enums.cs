// Stand-in for UnityEngine's enums (the engine is not rebuilt): the values the game uses, numbered as in Unity.
namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Portuguese = 28, Russian = 30, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Unknown = 42 }

	public enum KeyCode { None = 0, Escape = 27, Space = 32 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }

	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
}
