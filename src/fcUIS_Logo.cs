/*
 * Plays the startup logo sequence and then hands control to the callback given to Show. Awake
 * wires the skip and OK buttons, hides the input box, creates the ShowLogo enumerator once and
 * deactivates the object, so nothing appears until Show is called. Show hides every logo child,
 * builds the list of logos (the title, plus a rating splash for Korea players), activates the
 * object and starts the coroutine. ShowLogo shows each logo in turn with optional sound and
 * animation, then either runs the storage permission flow or goes straight to StartLoading. The
 * skip button pauses the coroutine behind an input box, and OK resumes it.
 */
#pragma warning disable 414

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fcUIS_Logo : MonoBehaviour
{
	/// <summary>
	/// Both names are passed to fcUIEventButton.EventClick in Awake, and Event_Click compares
	/// against the same names.
	/// </summary>
	const string _btn_check_skip = "SkipButton";
	const string _btn_ok = "CenterButton";
	/// <summary>
	/// Holds the logo currently shown so the next loop iteration can hide it before activating the
	/// next one.
	/// </summary>
	UnityEngine.GameObject _prev_go = null;
	Callback _call = null;
	GameObject _go_input_popup = null;
	UIInput _input = null;
	/// <summary>
	/// A single enumerator instance is used. Stopping it and starting it again continues from its
	/// last yield rather than restarting at the first logo.
	/// </summary>
	IEnumerator ie_logo_coroutine = null;

	private struct Logo_info
	{
		/// <summary>
		/// show_time is split 30/70 in ShowLogo when a sound plays, and defaults to 3.8 seconds.
		/// </summary>
		public Logo_info(string param_logo_name, Color param_color, Vector3 param_scale, float param_show_time = 3.8f)
		{
			logo_name = param_logo_name;
			color = param_color;
			scale = param_scale;
			show_time = param_show_time;
		}

		public string logo_name;
        public Color color;
        public Vector3 scale;
        public float show_time;
    }
    List<Logo_info> _LogoList = new List<Logo_info>();


    void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_check_skip);
        fcUIEventButton.EventClick(gameObject, _btn_ok);
        _go_input_popup = fcGameObject.FindChild(this.gameObject, "InputBox");
        _go_input_popup.SetActive(false);
        fcGameObject.FindComponent<UIInput>(this.gameObject, "Input", ref _input);
        ie_logo_coroutine = ShowLogo();
        // The object stays inactive until Show turns it on.
        gameObject.SetActive(false);
    }

    void Event_Click(string event_name)
    {
        if(_btn_check_skip == event_name)
        {
            // Skipping is honoured only while p_start_download is false. Show resets it to false,
            // and StartLoading sets it to true.
            if(!fcSingleton<fcUIManager>.Instance.p_start_download)
            {
                StopCoroutine(ie_logo_coroutine);
                _go_input_popup.SetActive(true);
            }
        }
        else if(_btn_ok == event_name)
        {
            _go_input_popup.SetActive(false);
            // An empty entry leaves s_input_skip_key unchanged, and the logo coroutine resumes
            // either way.
            if(_input.value != string.Empty)
            {
                fcVersionInfo.s_input_skip_key = _input.value;
            }
            StartCoroutine(ie_logo_coroutine);
        }
    }

	public void Show (Callback call) {
        _call = call;
        fcSingleton<fcUIManager>.Instance.p_start_download = false;
        GameObject logo_list = fcGameObject.FindChild(this.gameObject, "LogoList");
        // Hides every child of LogoList so that only the logo ShowLogo activates is visible.
        for (int i = 0; i < logo_list.transform.childCount; i++)
        {
            logo_list.transform.GetChild(i).gameObject.SetActive(false);
        }

        // The title is shown for 4.8 seconds. Korea players also get a 2-second rating splash with
        // its description label set.
        _LogoList.Add( new Logo_info ("ValrelioTitle",Color.black, new Vector3( 1f, 1f, 1f), 4.8f) );

        if(fcGameServiceType.IsKoreaPlayer())  //한국에서는 게임 등급 이미지 한장 추가
        {
            _LogoList.Add(new Logo_info("GameGradeSplash", Color.white, new Vector3(1f, 1f, 1f), 2f));
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "GradeDesc_Label", "GT_KOREA_GameRatingBoard");
        }

        this.gameObject.SetActive (true);
        StartCoroutine (ie_logo_coroutine);
	}
    IEnumerator ShowLogo()
    {
        Animation ani = null;
        AudioSource sound = null;

        for (int i = 0; i < _LogoList.Count; i++)
        {
            Logo_info info = _LogoList[i];
            if (_prev_go != null)
            {
                _prev_go.SetActive(false);
                _prev_go = null;
            }

            _prev_go = fcGameObject.FindChild(this.gameObject, info.logo_name);
            // Logos whose object is not found are skipped without waiting.
            if (_prev_go == null)
                continue;
			_prev_go.transform.localScale = info.scale;

            // When sound is on and the logo has an AudioSource, the loop waits 30% of show_time
            // before playing it, and the logo is still hidden during that wait. For the 4.8 s
            // title this gives 1.44 s of blank screen, then the logo for 3.36 s. Without sound,
            // the logo appears at once and stays only 3.36 s.
            if (!fcSingleton<fcSoundManager>.Instance.p_bMute)
            {
				sound = _prev_go.GetComponent<AudioSource>();
				if(sound != null)
				{
                    yield return new WaitForSeconds(info.show_time * 0.3f);
                    AudioSource audio = NGUITools.PlaySound(sound.clip);
                    audio.volume = fcSingleton<fcSoundManager>.Instance.p_fEffectVolume;
				}
			}
            ani = _prev_go.GetComponent<Animation>();
            if (ani != null)
            {
                // Stopping before activation and playing after makes the "LogoTitle" clip start
                // from its beginning for each logo.
                ani.Stop("LogoTitle");
            }

            _prev_go.SetActive(true);
            if (ani != null)
            {
                ani.Play("LogoTitle");
            }

            if (Camera.main != null)
                Camera.main.backgroundColor = info.color;
            yield return new WaitForSeconds(info.show_time * 0.7f);
            ani = null;
            sound = null;
        }

        if (Camera.main != null)
            Camera.main.backgroundColor = Color.black;
        // Non-Korea players pass through the permission check first, while Korea players go
        // straight to loading.
        if (!fcGameServiceType.IsKoreaPlayer())
        {
            CheckPermission();
        }
        else
        {
            StartLoading();
        }

    }
    void StartLoading()
    {
        fcSingleton<fcUIManager>.Instance.p_start_download = true;
        this.gameObject.SetActive (false);
        // Runs after the object is deactivated. Show must have been called first so that _call is
        // set.
        _call ();
    }
    void CheckPermission()
    {
        string[] permission_start = { "android.permission.READ_EXTERNAL_STORAGE", "android.permission.WRITE_EXTERNAL_STORAGE" };

        // For a non-Korean language the system request is made directly. For Korean, an OK/Cancel
        // message box comes first, and Cancel skips the request. Every branch ends in
        // StartLoading, and the is_allowed result is not examined.
        if (fcSingleton<fcPlayerInfo>.Instance._user_language != SystemLanguage.Korean)
        {
            if (!fcGetPhoneStatus.CheckPermission(permission_start))
            {
                fcGetPhoneStatus.RequestPermissions((bool is_allowed) =>
                {
                    StartLoading();
                }, 1988, permission_start);
            }
            else
                StartLoading();
        }
        else
        {
            if (!fcGetPhoneStatus.CheckPermission(permission_start))
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_PERMISSION_AGREE")
                    , fcE_MESSAGE_BOX_TYPE.OK_CANCEL
                    , (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
                    {
                        if (fcE_MESSAGE_BOX_CONFIRM_TYPE.OK == confirm)
                        {
                            fcGetPhoneStatus.RequestPermissions((bool is_allowed) =>
                            {
                                StartLoading();
                            }, 1988, permission_start);
                        }
                        else
                        {
                            StartLoading();
                        }
                    });
            }
            else
                StartLoading();
        }
    }
}
