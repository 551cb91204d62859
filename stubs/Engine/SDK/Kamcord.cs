// Stand-in for the Kamcord video-recording SDK (global Kamcord; the SDK is not shipped): recording is not available,
// IsEnabled is false and every call does nothing.
using UnityEngine;

public class Kamcord : MonoBehaviour
{
	public enum ShareTarget { Facebook, Twitter, YouTube, Email, Line, Nico }

	public delegate void KamcordDidStartRecording();
	public delegate void KamcordDidStopRecording();
	public delegate void VideoWillBeginUploading(string videoID, string url);
	public delegate void VideoUploadProgressed(string videoID, float progress);
	public delegate void VideoFinishedUploading(string videoID, bool success);

	/// <summary>
	/// No call in this stub raises these events, so handlers added to them never run; the SDK
	/// raises them as recording and video uploads start, progress and finish.
	/// </summary>
	public static event KamcordDidStartRecording kamcordDidStartRecording;
	public static event KamcordDidStopRecording kamcordDidStopRecording;
	public static event VideoWillBeginUploading videoWillBeginUploading;
	public static event VideoUploadProgressed videoUploadProgressed;
	public static event VideoFinishedUploading videoFinishedUploading;

	public static bool IsEnabled() => false;
	public static void StartRecording() { }
	public static void StopRecording() { }
	public static void Pause() { }
	public static void Resume() { }
	public static void CaptureFrame() { }
	public static void ShowView() { }
	public static void ShowWatchView() { }
	public static void SetDefaultTitle(string title) { }
	public static void SetVideoFPS(int fps) { }
	public static void SetMaximumVideoLength(uint seconds) { }
	public static void SetShareTargets(ShareTarget t1, ShareTarget t2, ShareTarget t3, ShareTarget t4) { }
}
