using UnityEngine;

//=========================================================================================================
public class fcUIM_StrongerTip : MonoBehaviour
{
    //---------------------------------------------------------------------------
    #region Private Member Variable

    private const string            _btn_smith                          = "Btn_Smith";
    private const string            _btn_skill                          = "Btn_SkillList";
    private const string            _btn_bg                             = "BlackBG";

    #endregion

    //---------------------------------------------------------------------------
    #region Public Member Variable

    public bool p_is_show
    {
        // Reports whether this panel is active; Show(false) destroys the panel rather than hiding
        // it.
        get { return gameObject.activeSelf; }
    }

    #endregion

    //---------------------------------------------------------------------------
    #region MonoBehaviour Functions

    private void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_smith, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_skill, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_bg, fcE_SOUND_TYPE.Button);

        ResetUILabel();
    }

    #endregion

    //---------------------------------------------------------------------------
    #region Custom Functions

    private void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smith, "GT_Stronger_Smith");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_skill, "GT_Stronger_Skill");
    }

    /// <summary>
    /// Showing takes over the talk box and hides the title bar. Hiding restores both and destroys
    /// this object, so it cannot be shown again.
    /// </summary>
    public void Show(bool show)
    {
        gameObject.SetActive(show);

        if(show)
        {
            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData("GT_StrongerTip");
            fcSingleton<fcUIManager>.Instance.p_talk_box.DisableCollisionBG();

            fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_titlebar.Show(true);
            fcSingleton<fcUIManager>.Instance.p_talk_box.Hide();

            GameObject.Destroy(gameObject);
            // Clears the mission death flag so the tip is not triggered again for the same defeat.
            fcSingleton<fcBattleManager>.Instance.p_is_mission_dead = false;
        }
    }

    #endregion

    //---------------------------------------------------------------------------
    #region Event Functions

    private void Event_Click(string name)
    {
        if(name == _btn_smith)
        {
            // Reserves the current scene first, so that back from the upgrade screen returns here.
            fcSingleton<fcUIManager>.Instance.SetReservationScene();
            fcSingleton<fcUIManager>.Instance.ShowInven();
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 2);
        }
        else if(name == _btn_skill)
        {
            fcSingleton<fcUIManager>.Instance.SetReservationScene();
            fcSingleton<fcUIManager>.Instance.ShowInven();
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_SkillStone, 0);
        }

        // Every click closes the tip, including one on the black background.
        Show(false);
    }

    #endregion
}
