using UnityEngine;

/// <summary>
/// 
/// This class is use to holder the object that need to make sound with manager.
/// 
/// </summary>
public class fcSoundObject : MonoBehaviour {
	public AudioClip _clip;
	public float _start_time;
	public float _volume=1f;

	void Start(){
		// Invoke finds PlaySound by name, so renaming it silently stops playback.
		Invoke ("PlaySound", _start_time);	
	}
	void PlaySound(){		
		fcSingleton<fcSoundManager>.Instance.PlaySound3D(gameObject,_clip,_volume,1.0f);
	}
}
