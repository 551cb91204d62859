/*
 * Hands each frame to Kamcord for capture just before the camera renders.
 */
using UnityEngine;

public class CaptureFrame : MonoBehaviour {

	void OnPreRender() {
		Kamcord.CaptureFrame();
	}
}
