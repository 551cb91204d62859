/*
 * Plays background music and sound effects through a singleton. Each music clip gets its own
 * looping AudioSource on the listener object and is tracked in _SoundList. Update fades tracked
 * music in or out and destroys the sources that finish. Effects play as one-shots on a reused
 * source, and 3D effects play on a given object with at most three overlapping plays per clip
 * name. Sounds requested before any AudioListener exists are queued and replayed on the first
 * Update that finds one, and LoadDataSoundList must run before any call that takes an
 * fcE_SOUND_TYPE, since those calls index the table it fills.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class fcSoundManager : fcSingleton<fcSoundManager> {
	private class fcTextInputSound
	{
		public bool m_bLoop = false;
		public string m_strName = string.Empty;
		public float m_fVolume = 1.0f;
		public string m_strPlayScene = string.Empty;
	}

	/// <summary>
	/// One row of the sound list file: the clip file name and the scene the clip is preloaded for.
	/// </summary>
	private class fcTextLoadSoundInfo
	{
		public fcE_GAMESCENE_TYPE _load_scene;
		public string file_name = string.Empty;
	}

	/// <summary>
	/// A play request held until a listener exists; a null sourcer marks it as a 2D sound.
	/// </summary>
	private class fcDelayedPlaySoundInfo
	{
		public AudioClip clip;
		public float time;
		public bool effect_sound;
		public GameObject sourcer;
	}

	const string SOUND_LIST_FILE_NAME = "SoundList.txt";

	private GameObject	     _listener;
	private bool			 _bMute;
	
	/// <summary>
	/// Filled in the row order of the sound list file but read by casting an fcE_SOUND_TYPE to an
	/// index, so the rows must appear in the enum's order.
	/// </summary>
	private List<fcTextLoadSoundInfo>				_text_load_sound_list             = new List<fcTextLoadSoundInfo>();
	private List<fcSoundInfo>						_SoundList                        = new List<fcSoundInfo>();
	private List<fcSoundInfo>						_SoundList_delete                 = new List<fcSoundInfo>();
	private List<fcDelayedPlaySoundInfo>			_delayed_sound_info               = new List<fcDelayedPlaySoundInfo>();
	public List<fcE_SOUND_TYPE>						_hit_sound_list                   = new List<fcE_SOUND_TYPE>();

	/// <summary>
	/// Per clip name, the times at which recent 3D plays of that clip end; PlaySound3D reads it to
	/// cap overlapping plays.
	/// </summary>
	private Dictionary<string, List<DateTime>>		_3d_sound_end_time_list           = new Dictionary<string, List<DateTime>>();

	private float _fBGMVolume = 1.0f;
	private float _fEffectVolume = 1.0f;
	
	public float p_fBGMVolume {
		get 
		{
			return _fBGMVolume;
		}
	}
	
	public float p_fEffectVolume{
		get 
		{
			return _fEffectVolume;
		}
	}

	public bool p_bMute
	{
		get
		{
			return _bMute;
		}
	}

	/// <summary>
	/// Starts a 0.3 second fade-out of all music. For the battle scene it also drops the cached
	/// listener, so the next lookup finds that scene's AudioListener.
	/// </summary>
	public void ChangeScene(fcE_GAMESCENE_TYPE type)
	{
		RemoveAll();

		if(type == fcE_GAMESCENE_TYPE.BattleScene)
		{
			_listener = null;
		}

  	}

	/// <summary>
	/// Caches the first AudioListener found in the scene. It stays null when there is none, which
	/// makes the play calls queue their sounds.
	/// </summary>
	GameObject GetListener() 
	{
		if (_listener ==  null) {
			AudioListener listener = FindObjectOfType(typeof(AudioListener)) as AudioListener;
			if(listener != null) {
				_listener = listener.gameObject;
			}
		}
		return _listener;
	}

	public void Update() 
	{
		// Until a listener is found nothing else runs, so fades pause and queued sounds wait.
		if (_listener == null) 
		{
			GetListener();
			return;
		}

		foreach (fcSoundInfo item in _SoundList)
		{
			// A positive time means the item is fading; 0 means it plays steadily.
			if(item.time > 0) {
				if(item.m_BGSound == null) {
					_SoundList_delete.Add (item);
					continue ;
				}

				// Step per frame as a fraction of full volume: with time 0.5 and a 0.02 second
				// frame the step is 0.04, so a fade from 1 to 0 takes 25 frames.
				float slice = ( 1.0f / item.time ) * Time.deltaTime;

				if (item.fade_in == true) 
				{
					// While muted, fade-ins are held and a fade-out removes the sound at once.
					if(!_bMute) 
					{
						item.m_BGSound.volume += slice;
						
						if(item.m_BGSound.volume >= _fBGMVolume) {
							item.time = 0;
							item.m_BGSound.volume = _fBGMVolume;
						}
					}
				}
				else 
				{
					if(!_bMute)
					{
						item.m_BGSound.volume -= slice;

						if(item.m_BGSound.volume <= 0 ) 
						{
							_SoundList_delete.Add(item);
						}
					}
					else
					{
						_SoundList_delete.Add(item);
					}
				}
			}		
		}


		// Removals are collected first because _SoundList cannot change while the loop above
		// enumerates it.
		if (_SoundList_delete.Count > 0) 
		{
			foreach (fcSoundInfo delete_item in _SoundList_delete) {
				if(delete_item.m_BGSound != null)
					Destroy(delete_item.m_BGSound);

				_SoundList.Remove(delete_item);
			}

			_SoundList_delete.Clear ();
		}

		foreach (fcDelayedPlaySoundInfo item in _delayed_sound_info) 
		{
			// ReferenceEquals skips Unity's overloaded ==. A queued 3D sound whose object was
			// destroyed in the meantime still goes to PlaySound3D, and that method's own null
			// check then drops it.
			if(object.ReferenceEquals(item.sourcer, null))
				PlaySound(item.clip, item.effect_sound, item.time);
			else
				PlaySound3D(item.sourcer, item.clip);
		}

		if(_delayed_sound_info.Count > 0)
			_delayed_sound_info.Clear();
	}

	/// <summary>
	/// Reuses a source that has no clip assigned, which PlayOneShot leaves unset. Music sources
	/// always have a clip, so they are never taken; if none is free, a new source is added.
	/// </summary>
	AudioSource GetAudioSource(GameObject sourcer) 
	{		
		if (sourcer == null) {
			return null;
		}
		
		AudioSource[] sources = sourcer.GetComponents<AudioSource>();
		
		if (sources != null) {
			foreach (AudioSource item in sources) {
				if (item.clip == null) {
					return item; 
				}
			}
		}
		
		return sourcer.AddComponent<AudioSource>();
	}

	private AudioClip _LoadSound(string strSound)
	{
		return fcSingleton<fcResourceManager>.Instance.Load(strSound) as AudioClip;
	}

	public void PlayMainSound()
	{
		if(IsPlayingSound (fcE_SOUND_TYPE.MainSound) == false)
		{
			fcSoundInfo sound_info = PlaySound (fcE_SOUND_TYPE.MainSound, false, 1.0f);
		}
	}

	/// <summary>
	/// Returns null when the table has no row for type or the clip does not load; effects return
	/// null as well.
	/// </summary>
	public fcSoundInfo PlaySound(fcE_SOUND_TYPE type, bool bEffectSound = true, float time = 1.0f)
	{
		if((int)type >= _text_load_sound_list.Count)
		{
			return null;
		}

		AudioClip clip = _LoadSound(_text_load_sound_list[(int)type].file_name);

		if(clip == null)
		{
			return null;
		}

		fcSoundInfo sound_info = PlaySound(clip, bEffectSound, time); 

		return sound_info;
	}

	public fcSoundInfo PlaySound(string strSound, bool bEffectSound, float time = 1.0f)
	{
		AudioClip clip = _LoadSound(strSound);
		
		if(clip == null)
		{
			return null;
		}
		
		fcSoundInfo sound_info = PlaySound(clip, bEffectSound, time);
		
		return sound_info;
	}

	public fcSoundInfo PlaySound(AudioClip clip, bool bEffectSound = false, float time = 1.0f)
	{
		if (clip == null) {
			return null;
		}

		_listener = GetListener();
		if(_listener == null)
		{
			fcDelayedPlaySoundInfo delay_info = new fcDelayedPlaySoundInfo();
			delay_info.clip = clip;
			delay_info.time = time;
			delay_info.effect_sound = bEffectSound;
			_delayed_sound_info.Add(delay_info);
			return null;
		}

		// Mute forces volume 0. A silent effect is skipped, but music still starts silently so
		// that SetMute(false) can raise it later.
		float fSoundVolume = (bEffectSound)? _fEffectVolume : _fBGMVolume;

		if (_bMute) {
			fSoundVolume = 0;	
		}
 
		if (fSoundVolume == 0 &&  bEffectSound) {
			return null;
		}


		if (bEffectSound == false) {
		
			// Music gets a new looping source at the lowest priority and is registered as fading
			// in; Update ends that fade by clamping the volume to _fBGMVolume.
			AudioSource source = _listener.AddComponent<AudioSource>();
		
			source.priority = 255;
			source.volume = fSoundVolume;
			source.clip = clip;
			source.Play();
			source.loop = true;
			
			fcSoundInfo info = new fcSoundInfo(clip.name, source);
			info.fade_in = true;
			info.time = time;
			
			_SoundList.Add(info);

			return info;

		} else {
			
			AudioSource source = GetAudioSource(_listener);
			source.PlayOneShot(clip, fSoundVolume);


			return null;
		}
	}

	public void PlaySound3D(GameObject sourcer, fcE_SOUND_TYPE type, float pitch = 1.0f)
	{
		if((int)type >= _text_load_sound_list.Count)
		{
			return;
		}

		AudioClip clip = _LoadSound(_text_load_sound_list[(int)type].file_name);

		PlaySound3D(sourcer, clip, pitch);
	}

	/// <summary>
	/// Plays a positional one-shot on sourcer with custom rolloff up to 60 units, scaling volume by
	/// the effect volume. Nothing plays when muted, when the effect volume is 0, or when three
	/// plays of the same clip name are still running.
	/// </summary>
	public void PlaySound3D(GameObject sourcer, AudioClip clip, float volume, float pitch = 1.0f)
	{
		if (sourcer == null || clip == null || _fEffectVolume == 0.0f) {
			return;
		}

		if(_bMute)
		{
			return;
		}

		_listener = GetListener();
		if(_listener == null)
		{
			fcDelayedPlaySoundInfo delay_info = new fcDelayedPlaySoundInfo();
			delay_info.clip = clip;
			delay_info.sourcer = sourcer;
			_delayed_sound_info.Add(delay_info);
			return;
		}

		List<DateTime> end_time = null;

		if( _3d_sound_end_time_list.TryGetValue (clip.name, out end_time) == false)
		{
			end_time = new List<DateTime>();
			_3d_sound_end_time_list.Add(clip.name, end_time);
		}

		DateTime now = DateTime.Now;

		// Drops end times already past and counts those still ahead, stopping at three. Example: a
		// 2 second clip played at 0, 0.5 and 1 s has three end times ahead at 1.2 s, so a fourth
		// call then is skipped; at 2.1 s the first has expired and the call plays.
		if(end_time.Count > 0)
		{
			List<DateTime> remove_list = new List<DateTime>();

			int count = 0;
			foreach(DateTime t in end_time)
			{
				if(DateTime.Compare(t, now) == -1)
				{
					remove_list.Add(t);
				}
				else
				{
					count++;
					if(count >= 3)
						break;
				}
			}

			if(remove_list.Count > 0)
			{
				foreach(DateTime t in remove_list)
				{
					end_time.Remove(t);
				}
			}

			if(count >= 3)
				return;
		}

		end_time.Add(now.AddSeconds(clip.length));
		
		AudioSource source = GetAudioSource(sourcer);

		source.pitch = pitch;
		source.rolloffMode = AudioRolloffMode.Custom;
		source.maxDistance = 60;
		source.spatialBlend = 1;

		source.PlayOneShot(clip, volume*_fEffectVolume);

	}

	public void PlaySound3D(GameObject sourcer, AudioClip clip, float pitch = 1.0f)
	{
		PlaySound3D(sourcer, clip, 1.0f, pitch);
	}

	public void PlaySound3D(GameObject sourcer, string sound_name, float pitch = 1.0f)
	{
		AudioClip clip = _LoadSound(sound_name);

		PlaySound3D(sourcer, clip, pitch);
	}

	public void RemoveSound(fcE_SOUND_TYPE type, float time = 0.5f)
	{
		if((int)type >= _text_load_sound_list.Count)
		{
			return;
		}

		RemoveSound(_text_load_sound_list[(int)type].file_name, time);
	}

	/// <summary>
	/// Compares the name without its extension against m_strName. A fade already under way keeps
	/// its duration, and a non-positive time becomes 0.1 seconds.
	/// </summary>
	public void RemoveSound(string strSound, float time = 0.5f)
	{
		strSound = System.IO.Path.GetFileNameWithoutExtension(strSound);

		fcSoundInfo item = _SoundList.Find(sound => sound.m_strName == strSound);
		if (item != null) {
			if(item.time == 0)
				item.time = (time > 0) ? time : 0.1f;
			item.fade_in = false;
		}
	}

	/// <summary>
	/// Every tracked music sound, including ones still fading in, begins a 0.3 second fade-out.
	/// </summary>
	public void RemoveAll()
	{
		foreach (fcSoundInfo item in _SoundList) {
            item.time = 0.3f;
			item.fade_in = false;
		}
	}
	
	public bool IsPlayingSound() 
	{
		return (_SoundList.Count > 0) ? true : false;
	}
	
	public bool IsPlayingSound(fcE_SOUND_TYPE type) 
	{
		if((int)type >= _text_load_sound_list.Count)
		{
			return false;
		}
		return IsPlayingSound(_text_load_sound_list[(int)type].file_name);
	}

	/// <summary>
	/// True only when an entry with this name exists and is fading in or playing, not while it
	/// fades out; the string concatenation compares fade_in with true.
	/// </summary>
	public bool IsPlayingSound(string sound_name) 
	{
		bool bResult = true;

		sound_name = Path.GetFileNameWithoutExtension(sound_name);
		if (_SoundList.Count > 0) 
		{
			fcSoundInfo item = _SoundList.Find (sound => sound.m_strName == sound_name);
			return (item != null) && "" + item.fade_in == "" + bResult;
		}
		return false;
	}
	
	/// <summary>
	/// Applies fVolume to every music source, capped at _fBGMVolume.
	/// </summary>
	void SetVolumeSound(float fVolume)
	{
		foreach (fcSoundInfo item in _SoundList) {
			item.m_BGSound.volume = (fVolume > _fBGMVolume) ? _fBGMVolume : fVolume;
		}
	}
	
	/// <summary>
	/// While muted the new volumes are only stored, and SetMute(false) applies the music volume
	/// later; the effect volume is used from the next play on.
	/// </summary>
	public void SetVolume(float fBGMVolume, float fEffectVolume)
	{

		_fBGMVolume = fBGMVolume;
		_fEffectVolume = fEffectVolume;

		if(!_bMute)
		{
			SetVolumeSound(_fBGMVolume);
		}
	}

	public void SetMute(bool bMute)
	{
		_bMute = bMute;

		if (_bMute) 
		{
			SetVolumeSound(0.0f);
		}
		else 
		{
			SetVolumeSound(_fBGMVolume);
		}
	}

	public bool LoadDataSoundList()
	{
		fcDataLoader loader = new fcDataLoader();
		if(LoadSoundList(loader) == true)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// SetSoundData adds one entry per row, and rows it rejects are skipped. Loading succeeds only
	/// if entries then exist at indices 0 through 42.
	/// </summary>
	private bool LoadSoundList( fcDataLoader data_loader)
	{
		// sound list
		if( data_loader.LoadText(SOUND_LIST_FILE_NAME) == false)
		{
			return false;
		}

		
		fcDataSheet sheet_sound_list = data_loader.FindSheet(SOUND_LIST_FILE_NAME);
		if(sheet_sound_list == null)
		{
			return false;
		}
		
		sheet_sound_list.Begin();
		while(sheet_sound_list.Next())
		{
			SetSoundData( sheet_sound_list );
		}
		
		for(int i = 0; i < 43; i++)
		{
			fcE_SOUND_TYPE eType = (fcE_SOUND_TYPE)i;
			if(i >= _text_load_sound_list.Count || _text_load_sound_list[i] == null)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Appends an entry only when Name equals the name of one of the first 43 fcE_SOUND_TYPE
	/// values. A LoadScene that matches no scene leaves _load_scene at the enum's default. Every
	/// call also resets _hit_sound_list to Hit1 through Hit5.
	/// </summary>
	private bool SetSoundData(fcDataSheet data_sheet)
	{
		_hit_sound_list.Clear();
		_hit_sound_list.Add(fcE_SOUND_TYPE.Hit1);
		_hit_sound_list.Add(fcE_SOUND_TYPE.Hit2);
		_hit_sound_list.Add(fcE_SOUND_TYPE.Hit3);
		_hit_sound_list.Add(fcE_SOUND_TYPE.Hit4);
		_hit_sound_list.Add(fcE_SOUND_TYPE.Hit5); 
		
		string strSoundName = string.Empty;
		string strBundleName = string.Empty;

		// 사운드 이름
		if(data_sheet.GetData<string>("Name", ref strSoundName, false) == false)
		{
			return false;
		}
		strSoundName = strSoundName.Trim();
		
		// 파일 이름
		if(data_sheet.GetData<string>("FileName", ref strBundleName, false) == false)
		{
			return false;
		}
		
		string strLoadScene = string.Empty;
		if(data_sheet.GetData<string>("LoadScene", ref strLoadScene, false) == false)
		{
			return false;
		}
		strBundleName = strBundleName.Trim();

		bool bExist = false;
		for(int i = 0; i < 43; i++)
		{
			fcE_SOUND_TYPE eType = (fcE_SOUND_TYPE)i;
			if(strSoundName.Equals(eType.ToString ()) == true)
			{
				fcTextLoadSoundInfo load_sound = new fcTextLoadSoundInfo();
				load_sound.file_name = strBundleName;
				
				foreach (fcE_GAMESCENE_TYPE item in Enum.GetValues(typeof(fcE_GAMESCENE_TYPE)))
				{
					if(strLoadScene.Equals(item.ToString ()) == true)
					{
						load_sound._load_scene = item;
						break;
					}
				}
				
				_text_load_sound_list.Add(load_sound);
				
				bExist = true;
				break;
			}
		}
		
		if(bExist == false)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// File names of the entries marked for the battle scene, in table order.
	/// </summary>
	public List<string> PreloadBattleResource()
	{
		List<string> load_sounds = new List<string>();
		foreach(var value in _text_load_sound_list)
		{
			if(value._load_scene == fcE_GAMESCENE_TYPE.BattleScene)
				load_sounds.Add (value.file_name);
		}
		return load_sounds;
	}

	public void ClearListener()
	{
		_listener = null;
	}
}
