/*
 * Shows one row of the shop popup list as either a skill (angel stone) entry or an item entry.
 * Each SetData overload turns on one child subtree, turns off the other, and points _tex and
 * _check at the Icon and Check objects inside the active subtree. It also fills _contents with the
 * text the popup displays. Clicking either subtree passes this row to the shop popup's
 * SetListInfo. When the popup has no selected row yet, SetData triggers that click itself, so the
 * first row filled in becomes the selection.
 */
using UnityEngine;

public class fcUIM_Shop_List_Item : MonoBehaviour
{
    // Object이름 상수 선언
    private const string _btn_item_info = "Item";
    private const string _btn_skill_info = "AngelStone";

    private GameObject _check;
    private UITexture _tex;
    private UISprite _angelstone;
    private UISprite _artifact;
    private GameObject _go_item;
    private GameObject _go_angelstone;

    private string _contents = string.Empty;

    //=========변수 getter/setter=================
    public string p_contents { get { return _contents; } }
    public GameObject p_check { get { return _check; } set { _check = value; } }

    void Awake()
    {
        // Object이름으로 찾아서 Event 연결
        fcUIEventButton.EventClick(gameObject, _btn_item_info, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_skill_info, fcE_SOUND_TYPE.Button);
        _go_item = fcGameObject.FindChild(gameObject, _btn_item_info);
        _go_angelstone = fcGameObject.FindChild(gameObject, _btn_skill_info);
        fcGameObject.FindComponent<UISprite>(gameObject, "AngelStone_Icon", ref _angelstone, false);
        fcGameObject.FindComponent<UISprite>(gameObject, "Artifact_Icon", ref _artifact, false);
    }
    #region [ 이벤트 처리 함수]
    void Event_Click(string strName)
    {
        if (strName == _btn_item_info || strName == _btn_skill_info)
        {
            // Passes the whole row, so the popup can read p_contents and p_check from it.
            fcSingleton<fcUIManager>.Instance.p_shop_popup.SetListInfo(this);
        }
    }
    #endregion //Event
    #region [ 외부에서 1회 호출용 [public] ]
    /// <summary>
    /// SKill 설정값
    /// </summary>
    public void SetData(fcDataInfoSkill data)
    {
        _go_angelstone.SetActive(true);
        _go_item.SetActive(false);

        // Looked up again on each call, because the Icon and Check objects differ between the
        // angel stone and item subtrees.
        fcGameObject.FindComponent<UITexture>(_go_angelstone, "Icon", ref _tex, false);
        _check = fcGameObject.FindChild(_go_angelstone, "Check");
        _check.SetActive(false);

        fcSingleton<fcUIManager>.Instance.CreateTexture(_tex, data._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

        _angelstone.spriteName = fcSingleton<fcUIManager>.Instance.GetAngelStoneSpriteName(data._item_skillstone_type);

        // Looks up the player hero's own skill with this key, so the description below can use the
        // hero's current skill state.
        fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data._key);

        _contents = string.Empty;
        // The contents start with the name and count line, followed by a newline, and then the
        // skill description text for the hero's level.
        _contents += fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(data, true, null) + "\n";

        string desc = string.Empty;
        string skill_desc = data.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, skill, out desc);
        _contents += skill_desc;

        // 리스트 초기 값 설정시
        if (fcSingleton<fcUIManager>.Instance.p_shop_popup.p_select_list_item != null)
            return;

        // Only reached when no row is selected yet. Selecting this row then sets the popup's
        // selection, so later rows return early.
        Event_Click(_btn_skill_info);
    }

    /// <summary>
    /// Item 설정
    /// </summary>
    public void SetData(fcDataInfoItem data)
    {
        _go_item.SetActive(true);
        _go_angelstone.SetActive(false);

        fcGameObject.FindComponent<UITexture>(_go_item, "Icon", ref _tex, false);
        _check = fcGameObject.FindChild(_go_item, "Check");
        _check.SetActive(false);

        // Shows the artifact badge only for artifact items. The badge is hidden again if the
        // artifact type is None or Count.
        _artifact.gameObject.SetActive(data.p_is_artifact);
        // 아티펙트
        if (_artifact.gameObject.activeSelf)
        {
            if (data.p_item_artifact_type != fcE_ITEM_ARTIFACT_TYPE.None && data.p_item_artifact_type != fcE_ITEM_ARTIFACT_TYPE.Count)
            {
                // The sprite name joins the prefix with the enum member's name. For example, a
                // member named Fire would give "ArtifactType_Fire".
                _artifact.spriteName = "ArtifactType_" + data.p_item_artifact_type;
            }
            else
            {
                _artifact.gameObject.SetActive(false);
            }
        }

        fcSingleton<fcUIManager>.Instance.CreateTexture(_tex, data._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

        // Item contents come from the game text keyed by the item key, for example "GT_ITEM_INFO_"
        // followed by 1001 for key 1001.
        _contents = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INFO_" + data._key, true);

        if (fcSingleton<fcUIManager>.Instance.p_shop_popup.p_select_list_item != null)
            return;

        Event_Click(_btn_item_info);
    }
    #endregion //외부에서 1회 호출용
}
