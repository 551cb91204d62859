/*
 * Options scene with six tabs, each a part registered by its fcE_UI_PART value. A tab click calls
 * ChangeScene on M_Option with that part, and _ChangeScene highlights the tab whose name equals
 * the part's enum name. Back, from OnBack or the background, saves the options behind a loading
 * screen. It then refreshes the hero view's post processing if there is one and returns to the
 * main scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Option : fcUIScene {
    fcUIM_Option_Language _language;
    const string _TabSound = "Sound";
    const string _TabGamePlay = "GamePlay";
    const string _TabLanguage = "Language";
    const string _TabAccount = "AccountLinking";
    const string _TabHelp = "OptionHelp";

	/// <summary>
	/// Each tab constant matches a fcE_UI_PART name, which _SelectButton relies on because it
	/// compares object names to part.ToString().
	/// </summary>
	const string _tab_display = "GameQuality";

    const string _bg = "BlackBG";
    /// <summary>
    /// Every child named "Select", gathered in Awake; each highlight's parent is matched against a
    /// tab name.
    /// </summary>
    List<GameObject> _select = new List<GameObject>();

    public fcUIM_Option_Language p_language
    {
        get
        {
            return _language;
        }
        set
        {
            _language = value;
        }
    }


    void Awake()
    {
        FindPart<fcUIM_Option_Sound>((int)fcE_UI_PART.Sound, "Option_Sound");
        FindPart<fcUIM_Option_Gameplay>((int)fcE_UI_PART.GamePlay, "Option_GamePlay");
        FindPart<fcUIM_Option_Language>((int)fcE_UI_PART.Language, "Option_Language");
        FindPart<fcUIM_Option_Account>((int)fcE_UI_PART.AccountLinking, "Option_Account");
        FindPart<fcUIM_Option_Help>((int)fcE_UI_PART.OptionHelp, "Option_Help");
		FindPart<fcUIM_Option_GameQuality>((int) fcE_UI_PART.GameQuality, "Option_GameQuality");

        // The language part is also kept in _language and exposed through p_language.
        fcGameObject.FindComponent<fcUIM_Option_Language>(gameObject, "Option_Language", ref _language, false);

        fcUIEventButton.EventClick(gameObject, _TabSound, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _TabGamePlay, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _TabLanguage, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _TabAccount, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _TabHelp, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _tab_display, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);

        ResetUILabel();

        // Fills _select once; _SelectButton toggles only the objects found here, so highlights
        // added later are not managed.
        fcGameObject.FindChilds(gameObject, "Select", ref _select); 
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", "GT_Option", true);

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _TabSound, "GT_Option_Sound", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _TabGamePlay, "GT_Option_GamePlay", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _TabLanguage, "GT_Option_Language", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _TabAccount, "GT_Option_AccountLinking", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _TabHelp, "GT_Option_Help", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_display, "GT_Option_Display", true);
    }

    public override void _ChangeScene(int iPartType)
    {
        fcE_UI_PART part = (fcE_UI_PART)iPartType;

        // A part of GameQuality turns on only the Select whose parent is named "GameQuality" and
        // hides the rest.
        _SelectButton(part.ToString());
    }

    public override void _CloseScene()
    {
    }

    public override bool OnBack()
    {
        // Only an active scene saves and reports back as handled; an inactive one does nothing and
        // returns false.
        if (gameObject.activeSelf)
        {
            StartCoroutine(UpdateOption());
            return true;
        }

        return false;
    }

    void Event_Click(string strName)
    {
        if (strName == _bg)
        {
            // The background acts like back, so clicking it saves and leaves.
            OnBack();
        }

        else if (strName == _TabSound)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option, (int)fcE_UI_PART.Sound);
        }
        else if (strName == _TabGamePlay)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option, (int)fcE_UI_PART.GamePlay);
        }
        else if (strName == _TabLanguage)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option, (int)fcE_UI_PART.Language);
        }
        else if (strName == _TabAccount)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option, (int)fcE_UI_PART.AccountLinking);
        }
        else if (strName == _TabHelp)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option, (int)fcE_UI_PART.OptionHelp);
        }
        else if (strName == _tab_display)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option, (int) fcE_UI_PART.GameQuality);
        }
    }

    void _SelectButton(string TabName)
    {
        foreach(GameObject key in _select)
        {
            // A highlight whose parent matches no tab name stays hidden, so an unknown part hides
            // all of them.
            key.SetActive( key.transform.parent.name == TabName? true: false);
        }
    }

    System.Collections.IEnumerator UpdateOption()
    {
        // The yield waits one frame after the loading screen is shown before the save runs; the
        // same 5f is passed when showing and hiding.
        fcSingleton<fcUIManager>.Instance.p_loading.Show(true, false, 5f);
        yield return null;

        fcSingleton<fcUserConfig>.Instance.SaveOption();
        
        // Both checks use Unity object truthiness, so a missing or destroyed main scene object or
        // hero view skips the refresh.
        if (fcSingleton<fcUIManager>.Instance.p_main_scene_object && fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view)
        {
            fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.SetPostImageProcess();
        }
        fcSingleton<fcUIManager>.Instance.p_loading.Show(false, false, 5f);

        // The change to the main scene comes after the save and after the loading screen is
        // hidden.
        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, (int)fcE_UI_PART.None);
    }

}
