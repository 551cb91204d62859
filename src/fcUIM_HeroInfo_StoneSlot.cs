/*
 * Controls one skill-stone slot inside fcUIM_HeroInfo_Scene_SkillStone. Awake finds the child
 * widgets by name and hides the marker, notify and disable children. It also builds a gray copy of
 * the icon material, using the shader named after the original plus "_Gray". SetStoneInfo then
 * hides the slot, shows it as a disabled line, or fills it from the skill data and the player's
 * own skill, graying it when that skill is missing or at grade 0. OnClick passes the selection up
 * to the parent screen and then marks this slot.
 */
using UnityEngine;

public class fcUIM_HeroInfo_StoneSlot : MonoBehaviour
{
    UITexture _skill_icon;
    UILabel _skill_level;
    UISprite _skill_grade;
    UISprite _skill_type_icon;
    UILabel _skill_name;
    UISlider _stone_progress;
    UISprite _forground_image;
    UISprite _background_plane;
    fcUIM_HeroInfo_Scene_SkillStone _parent_ui;
    fcDataInfoSkill _data_skill;
    GameObject _marker;
    GameObject _notify;
    Material _org;
    Material _gray;
    GameObject _disable_obj;

    /// <summary>
    /// Returns 0 when no skill data is set, for example after SetStoneInfo was given null.
    /// </summary>
    public int p_skill_key
    {
        get { return _data_skill != null ? _data_skill._key : 0; }
    }

    void Awake()
    {
        fcGameObject.FindComponent<UITexture>(this.gameObject, "SkillIcon", ref _skill_icon);
        fcGameObject.FindComponent<UILabel>(this.gameObject, "SkillLevel", ref _skill_level);
        fcGameObject.FindComponent<UISprite>(this.gameObject, "Grade", ref _skill_grade);
        fcGameObject.FindComponent<UISprite>(this.gameObject, "SkillType", ref _skill_type_icon);
        fcGameObject.FindComponent<UILabel>(this.gameObject, "SkillNameLabel", ref _skill_name);
        fcGameObject.FindComponent<UISlider>(this.gameObject, "GradeGaugeInfo", ref _stone_progress);
        fcGameObject.FindComponent<UISprite>(this.gameObject, "SkillForeground", ref _forground_image);
        fcGameObject.FindComponent<UISprite>(this.gameObject, "DescBG", ref _background_plane);

        _marker = fcGameObject.FindChild(this.gameObject, "Marker");
        _marker.SetActive(false);

        _notify = fcGameObject.FindChild(this.gameObject, "Notify");
        _notify.SetActive(false);

        _disable_obj = fcGameObject.FindChild(this.gameObject, "Disable");
        if (_disable_obj != null)
            _disable_obj.SetActive(false);

        // _gray is an instantiated copy, so changing its shader leaves _org untouched.
        // SetStoneInfo switches the icon between these two materials.
        _org = _skill_icon.material;
        _gray = Instantiate(_org) as Material;
        _gray.shader = Shader.Find(_org.shader.name + "_Gray");

        ResetUILabel();
    }

    public void ResetUILabel()
    {
        // Only slots that have a Disable child get its Title label set, here to the
        // incomplete-skill text key.
        if (_disable_obj != null)
            fcSingleton<fcUIManager>.Instance.SetUILabel(_disable_obj, "Title", "GT_Hero_Info_View_Skill_Incomplete", true);
    }

    public void OnClick()
    {
        if (_data_skill == null)
            return;

        // The marker is switched on after the parent's select, reset and scene-change calls, so
        // this slot's marker is the last change made here.
        if (_parent_ui != null)
        {
            _parent_ui.SelectedSkillData(_data_skill);
            _parent_ui.ResetMarkerStoneSlot();
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_SkillStone, 28);
            _marker.SetActive(true);
        }
    }

    public void SetStoneInfo(fcDataInfoSkill data_skill, fcUIM_HeroInfo_Scene_SkillStone parent_ui, bool is_line)
    {
        _data_skill = data_skill;
        // Null data without is_line hides the whole slot. With is_line, whatever the data, only
        // the Disable child stays visible and the collider is off, so the slot can't be clicked.
        if (data_skill == null && !is_line)
        {
            this.gameObject.SetActive(false);
            return;
        }

        if (is_line)
        {
            foreach (Transform child in this.gameObject.transform)
                child.gameObject.SetActive(false);

            _disable_obj.SetActive(true);
            this.gameObject.collider.enabled = false;
            return;
        }

        // This turns back on everything an earlier is_line call hid, so the same slot can go from
        // line back to a normal stone.
        this.gameObject.SetActive(true);
        foreach (Transform child in this.gameObject.transform)
            child.gameObject.SetActive(true);

        _disable_obj.SetActive(false);
        this.gameObject.collider.enabled = true;

        _parent_ui = parent_ui;
        _data_skill = data_skill;

        // skill may be null; the grading below treats null the same as grade 0.
        fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data_skill._key);
        fcUIM_HeroInfo_Scene_SkillStone.SetSkillMyInfo(_skill_grade, _skill_level, _stone_progress, null, null, skill, data_skill);
        fcUIM_HeroInfo_Scene_SkillStone.SetSkillBaseInfo(_skill_icon, _skill_type_icon, _skill_name, skill, data_skill);

        UILabel value_label = null;
        fcGameObject.FindComponent<UILabel>(_stone_progress.gameObject, "ValueLabel", ref value_label);
        UISprite gauge = null;
        fcGameObject.FindComponent<UISprite>(_stone_progress.gameObject, "Foreground", ref gauge);

        // The gauge colour follows the stone type; any other type keeps the gauge's current
        // colour.
        Color gauge_color = gauge.color;
        switch (data_skill._item_skillstone_type)
        {
            case fcE_ITEM_SKILLSTONE_TYPE.Active:
                gauge_color = new Color(1f, 0.184313f, 0f);
                break;

            case fcE_ITEM_SKILLSTONE_TYPE.Summon:
                gauge_color = new Color(0f, 0.876f, 1f);
                break;

            case fcE_ITEM_SKILLSTONE_TYPE.Passive:
                gauge_color = new Color(0f, 1f, 0.168627f);
                break;
        }
        gauge.color = gauge_color;

        Color image_color = Color.white;
        Color text_color = Color.white;
        Material icon_material = _org;
        // For example, p_skill_grade 0 or a null skill gives the gray material, gray sprites and
        // light gray text, while grade 1 or higher keeps _org and white.
        if (skill == null || skill.p_skill_grade <= 0)
        {
            icon_material = _gray;
            image_color = Color.gray;
            text_color = new Color(0.8f, 0.8f, 0.8f);
        }

        _skill_icon.material = icon_material;
        _forground_image.color = image_color;
        _background_plane.color = image_color;
        _skill_type_icon.color = image_color;
        _skill_grade.color = image_color;
        _skill_name.color = text_color;
        value_label.color = text_color;

        // The marker follows the parent's current selection, compared with ==.
        if (_parent_ui.p_selected_skill_data == data_skill)
            _marker.SetActive(true);
        else
            _marker.SetActive(false);

        _notify.SetActive(false);
        // Notify shows only when the next grade is below 7 and the gauge value left by
        // SetSkillMyInfo is full. For example, grade 5 with value 1 shows it; grade 6 does not,
        // since 6+1 is not below 7.
        if (skill != null && skill.p_skill_grade + 1 < 7 && _stone_progress.value >= 1f)
            _notify.SetActive(true);
    }

    /// <summary>
    /// With the default false this clears the marker. The null check covers calls made before Awake
    /// has found it.
    /// </summary>
    public void ResetMarker(bool active = false)
    {
        if (_marker != null)
            _marker.SetActive(active);
    }
}
