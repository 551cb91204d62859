// Stand-in for UnityEngine's enums (the engine is not rebuilt): the values the game uses, numbered as in Unity.
namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Portuguese = 28, Russian = 30, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Unknown = 42 }

	public enum KeyCode { Escape = 27, Space = 32 }

	public enum TouchPhase { Began, Moved }

	public enum BlendWeights { OneBone = 1, TwoBones = 2 }

	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum CameraClearFlags { Skybox = 1, Color = 2 }

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public enum FogMode { Linear = 1, ExponentialSquared = 3 }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput }
}
