/*
 * Drives the 3D hero preview behind the lobby and hero-info screens: it builds the hero model from
 * a prefab plus equipment and avatar parts, picks which camera draws it, and handles zoom,
 * rotation and reinforce effects. ChangeScene decides per screen whether to refresh the player
 * hero and whether the model goes through the render camera or the lobby camera. UpdateCharacter
 * rebuilds the model only when the hero, model or viewer changes, and otherwise just attaches
 * parts not yet recorded in _lst_model_parts. ClearHero resets that shared state so the next
 * update starts from a fresh instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class fcUIM_HeroView : MonoBehaviour
{
	private GameObject _view_character;
    private Camera _lobby_camera;
    private Camera _render_camera;
    private ulong _hero_id;

	/// <summary>
	/// Lobby camera position captured in Awake; zooming out and switching to the render camera both
	/// return toward it.
	/// </summary>
	private Vector3 _zoom_from;
	/// <summary>
	/// Public target for zooming in; stays at the origin unless assigned elsewhere.
	/// </summary>
	public Vector3 _zoom_to = Vector3.zero;
	private fcIBL _lobby_sky;
    private fcIBL _render_sky;
    private fcCharacter _hero;
	/// <summary>
	/// Model names already attached to the current instance, so repeated updates do not equip the
	/// same part twice.
	/// </summary>
	List<string> _lst_model_parts = new List<string>();

	void Awake()
	{
        fcGameObject.FindComponent<fcIBL>(gameObject, "Sky_Render", ref _render_sky, false);
        fcGameObject.FindComponent<fcIBL>(gameObject, "Sky_Lobby", ref _lobby_sky, false);
        fcGameObject.FindComponent<Camera>(gameObject, "RenderCamera", ref _render_camera, false);
        // Tagged before SetRenderCamera(false) turns this camera off.
        _render_camera.gameObject.tag = "Camera_RenderTexture";
        fcGameObject.FindComponent<Camera>(gameObject, "LobbyCamera", ref _lobby_camera, false);
		_zoom_from = _lobby_camera.transform.localPosition;
        SetRenderCamera(false);
        SetPostImageProcess();
    }
	
	void Start()
	{
        fcIBL.SetPostImageProcess(_lobby_camera.gameObject, true);
    }

	void OnDestroy()
	{
        ClearHero();
    }

    public void SetRenderCamera(bool active)
    {
        // Render mode: the render camera draws characters and the default layer while the lobby
        // camera keeps only the background; the lobby camera's zoom is reset first.
        if (active == true)
        {
            _lobby_camera.transform.localPosition = _zoom_from;
            _render_camera.gameObject.SetActive(true);
            _lobby_sky.gameObject.SetActive(false);
            _render_sky.gameObject.SetActive(true);
            _render_camera.cullingMask = fcSingleton<fcLayer>.Instance.p_mask_character_all | (1 << fcSingleton<fcLayer>.Instance.p_default);
            _lobby_camera.cullingMask = (1 << fcSingleton<fcLayer>.Instance.p_back_ground);
        }
        else
        {
            _render_camera.gameObject.SetActive(false);
            _lobby_sky.gameObject.SetActive(true);
            _render_sky.gameObject.SetActive(false);
            // Lobby mode: the render camera draws nothing and the lobby camera draws background,
            // characters and the default layer together.
            _render_camera.cullingMask = 0;
            _lobby_camera.cullingMask = (1 << fcSingleton<fcLayer>.Instance.p_back_ground) | fcSingleton<fcLayer>.Instance.p_mask_character_all | (1 << fcSingleton<fcLayer>.Instance.p_default);
        }
    }

	public void ZoomInOut(float value)
	{
        if (_view_character == null)
		{
			return;
		}
		// Dead zone: inputs with a magnitude under about 0.0316 are ignored.
		if(value * value < 0.001f)
		{
			return;
		}

		// Value is a Lerp fraction; for example 0.5 with the camera at z -10 and _zoom_to at z -4
		// moves it to z -7, while -0.5 moves it halfway back toward _zoom_from.
		if(value > 0.0f)
		{
			_lobby_camera.transform.localPosition = Vector3.Lerp(_lobby_camera.transform.localPosition, _zoom_to, value);
		}
		else
		{
			_lobby_camera.transform.localPosition = Vector3.Lerp(_lobby_camera.transform.localPosition, _zoom_from, -value);
		}
    }

	public void Rotation(  float value)
	{
        if (_view_character == null)
		{
			return;
		}
		if(value * value < 0.001f)
		{
			return;
		}
        // Value is an angle in degrees around the model's local up axis, added to the current
        // rotation.
        _view_character.transform.localRotation *= Quaternion.AngleAxis(value, Vector3.up);
    }

    public void EquipItem(fcDataInfoItem item,bool is_equip)
    {
        if (item == null)
            return ;

        fcDataInfoItem equip_item = item;
        // Removing an avatar piece puts back the real equipment in that slot, looked up by the
        // avatar type's byte value, and equips it instead of unequipping.
        if(equip_item.p_is_avatar == true && is_equip == false)
        {
            fcItemInfo view = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_equip_manager.FindItem( (byte)item.p_item_avatar_type , fcE_ITEM_TYPE.Equip) as fcItemInfo;
            if(view != null)
            {
                equip_item = view.p_data;
                is_equip = true;
            }
        }
        else if(item.p_is_equip_item == true)
        {
            fcItemInfo view = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_equip_manager.FindItem( (byte)item.p_item_equip_type , fcE_ITEM_TYPE.Avatar) as fcItemInfo;
            if(view != null)
            {
                // An equipment piece under a non-transparent avatar in the same slot stays hidden,
                // so nothing is attached.
                if(view.p_data.p_is_transparent_avatar_model(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_sex) == false)
                {
                    return ;
                }
            }
            
        }

        SkinnedMeshRenderer skinned_mesh_renderer = CombineCharacter.Load_HighResouceModel(equip_item.p_model(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_sex));
        if(skinned_mesh_renderer == null)
        {
            return ;
        }
		if(is_equip == true)
		{
			CombineCharacter.Equip(ref _view_character, skinned_mesh_renderer, true);
		}
		else
		{
			// Unequip finds the part to remove by the renderer's tag, so the loaded model is
			// needed even when removing.
			CombineCharacter.Unequip(ref _view_character, skinned_mesh_renderer.tag);
		}

        if (item.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Helmet
            || item.p_item_avatar_type == fcE_ITEM_AVATAR_TYPE.Helmet)
        {
            // Re-applies the user's hide-helmet option after the helmet slot changes.
            CombineCharacter.HideHelmat(ref _view_character, fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet);
        }
    }

    public void HideHelmat(bool hide_helmet)
    {
        CombineCharacter.HideHelmat(ref _view_character, hide_helmet);
    }

    public void SetPostImageProcess()
    {
        fcIBL.SetPostImageProcess(_lobby_camera.gameObject, true);
    }

    public void UpdateCharacter(fcCharacter hero, bool is_other_player = false)
	{
        if (hero == null)
            return;

        if (hero.p_data_character == null)
            return;

        if (string.IsNullOrEmpty(hero.p_model) == true)
            return;

        // Rebuilds when there is no instance, the hero uid differs, the instance name no longer
        // matches the prefab name set below, or another player is shown.
        if (_view_character == null ||  _hero_id != hero.p_Uid ||  _view_character.name != hero.p_model || is_other_player == true)
        {
            ClearHero();
            GameObject obj = fcSingleton<fcResourceManager>.Instance.LoadPrefab(hero.p_model);
            if (obj == null)
            {
                return;
            }
            
            _view_character = CombineCharacter.Instantiate(obj);
            // Parented at this object's origin so the cameras and the zoom positions frame it.
            _view_character.transform.parent = gameObject.transform;
            _view_character.transform.localPosition = Vector3.zero;
            // This name is what the rebuild test compares against hero.p_model on later calls.
            _view_character.name = hero.p_model;
            CombineCharacter.Change_HighResouceModel(ref _view_character);
            CombineCharacter.Change_BaseParts(ref _view_character, CombineCharacter.Load_HighResouceModel(hero.p_basebody));
            
            _hero_id = hero.p_Uid;
            // Update_ReinforceEffect attaches effects through hero.m_GameObject, so it must point
            // at this instance.
            hero.m_GameObject = _view_character;
            _render_camera.orthographicSize = fcSingleton<fcDataManager>.Instance._other_data.GetHeroCharacterViewScale(fcE_CHARACTER_VIEW_TYPE.Inventory , hero.p_data_character._character_type , hero.p_sex);
            Vector3 campos = _render_camera.transform.position;
            // Keeps the camera height tied to the ortho size; a size of 2 gives a y of 1.9.
            campos.y = _render_camera.orthographicSize * 0.95f;
            _render_camera.transform.position = campos;
            
            fcShadow shadow = _view_character.GetComponentInChildren<fcShadow>();
            if (shadow) {
                Material m = shadow.gameObject.GetComponent<Renderer>().material;
                // Switches the shadow to an alpha shader that uses its own main texture as the
                // alpha map.
                m.shader = Shader.Find("FC_Map/Texture_Alpha");
                m.SetTexture("_AlphaTex", m.mainTexture);
            }
        }

        if(_view_character == null) {
            return;
        }
        System.Array types = Enum.GetValues(typeof(fcE_ITEM_EQUIP_TYPE));
        // One slot per equip type, indexed by the byte value of each type, so equip and avatar
        // type values must stay below this length.
        string[] models = new string[types.Length];
        foreach (fcE_ITEM_EQUIP_TYPE type in types)
        {
            fcItemInfo item = hero.p_equip_manager.FindItem( (byte)type , fcE_ITEM_TYPE.Equip) as fcItemInfo;
            if(item == null)
                continue;

            models[(byte)type] = item.p_data.p_model(hero.p_sex);
        }

        types = Enum.GetValues(typeof(fcE_ITEM_AVATAR_TYPE));
        foreach (fcE_ITEM_AVATAR_TYPE type in types)
        {
            fcItemInfo item = hero.p_equip_manager.FindItem( (byte)type , fcE_ITEM_TYPE.Avatar) as fcItemInfo;
            if(item == null)
                continue;

            string model = item.p_data.p_model(hero.p_sex);
            if(string.IsNullOrEmpty(model) == true)
            {
                continue;
            }
            // A non-empty avatar model overwrites the equipment model at the same index, so the
            // avatar look wins.
            models[(byte)type] = model;
        }

        for(int i = 0;i < models.Length;i++)
        {
            if (string.IsNullOrEmpty(models[i]) == true)
                continue;

            string model_name = models[i];
            if (string.IsNullOrEmpty(model_name) == true)
                continue;

            if (_lst_model_parts.Contains(model_name) == false)
            {
                // Recorded before loading, so a model that fails to load is not retried until
                // ClearHero empties the list.
                _lst_model_parts.Add(model_name);
                SkinnedMeshRenderer skinned_mesh_renderer = CombineCharacter.Load_HighResouceModel(model_name);
                if(skinned_mesh_renderer == null)
                {
                    continue;
                }
                CombineCharacter.Equip(ref _view_character, skinned_mesh_renderer,  true);
            }
        }

        // Other players always show their helmet; only the local player's option is applied.
        bool hide_helmet = is_other_player == false ? fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet : false;
        CombineCharacter.HideHelmat(ref _view_character, hide_helmet);

        Animation anim = _view_character.GetComponent<Animation>();
        foreach (AnimationState state in _view_character.GetComponent<Animation>())
        {
            // Plays the first animation state whose name contains "_Idle".
            if (state.name.Contains("_Idle"))
            {
                anim.Play(state.name);
                break;
            }
        }
        _view_character.transform.localRotation = Quaternion.identity;
        _view_character.transform.localScale = Vector3.one;
       
        // Scale is reset to one and then multiplied by the view scale for the creation screen or
        // the main view.
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_CreateHero)
        {
            _view_character.transform.localScale = _view_character.transform.localScale * fcSingleton<fcDataManager>.Instance._other_data.GetHeroCharacterViewScale(fcE_CHARACTER_VIEW_TYPE.CreateHero,hero.p_data_character._character_type, hero.p_sex);
        } 
        else
        {
            _view_character.transform.localScale = _view_character.transform.localScale * fcSingleton<fcDataManager>.Instance._other_data.GetHeroCharacterViewScale(fcE_CHARACTER_VIEW_TYPE.Main, hero.p_data_character._character_type, hero.p_sex);
        }

		Update_ReinforceEffect(hero);
    }


    public void ChangeScene(fcE_UI_TYPE ui_type)
    {
        switch (ui_type)
        {
            // Lobby-style screens refresh the player's hero and draw it through the lobby camera.
            case fcE_UI_TYPE.M_SelectHero:
            case fcE_UI_TYPE.M_HeroInfo_Warehouse:
            case fcE_UI_TYPE.M_Option:
            case fcE_UI_TYPE.M_PlayerSkill:
            case fcE_UI_TYPE.M_Quest:
            case fcE_UI_TYPE.M_Shop:
            case fcE_UI_TYPE.M_MailBox:
            case fcE_UI_TYPE.M_Main:
            case fcE_UI_TYPE.M_Guild:
            case fcE_UI_TYPE.M_Guild_GuildList:
            case fcE_UI_TYPE.M_Friend:
            case fcE_UI_TYPE.M_Ranking:
            case fcE_UI_TYPE.M_Notify:
            case fcE_UI_TYPE.M_Reward:
            case fcE_UI_TYPE.M_ContinueityQuest:
                {
                    gameObject.SetActive(true);
                    UpdateCharacter(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);
                    SetRenderCamera(false);
                }
                break;

            case fcE_UI_TYPE.M_CreateHero:
                {
                    gameObject.SetActive(true);
                    ClearHero();
                    // The creation screen starts from a male Knight with that class's creation
                    // equipment.
                    SetHero(fcE_CHARACTER_TYPE.Knight, fcE_CHARACTER_SEX.Man, fcSingleton<fcDataManager>.Instance._other_data.GetCreateHeroEquipItem(fcE_CHARACTER_TYPE.Knight, fcE_CHARACTER_SEX.Man));
                    SetRenderCamera(false);
                }
                break;

            case fcE_UI_TYPE.M_HeroInfo_Equip:
            case fcE_UI_TYPE.M_HeroInfo_Avatar:
                {
                    gameObject.SetActive(true);
                    UpdateCharacter(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);
                    SetRenderCamera(true);
                }
                break;
            // These screens switch to render mode but keep the model already built.
            case fcE_UI_TYPE.M_NickName:
            case fcE_UI_TYPE.M_HeroInfo_SkillStone:
            case fcE_UI_TYPE.M_HeroInfo_Smithing:
                {
                    gameObject.SetActive(true);
                    SetRenderCamera(true);
                }
                break;
            case fcE_UI_TYPE.M_HeroInfo_Artifact:
                {
                    gameObject.SetActive(true);
                    SetRenderCamera(true);
                    // Render mode layers and sky are set, then the render camera itself is turned
                    // off.
                    _render_camera.gameObject.SetActive(false);
                }
                break;
            default:
                {
                    // Any other screen hides the whole preview.
                    gameObject.SetActive(false);
                }
                break;
        }
    }


    public void ClearHero()
    {
        if (_view_character != null)
        {
            Destroy(_view_character);
        }
        _view_character = null;
        _hero = null;
        // Clearing the id and parts list makes the next UpdateCharacter rebuild and re-equip
        // everything.
        _hero_id = 0;
        _lst_model_parts.Clear();
        // Shadow objects left under this view are destroyed as well.
        fcShadow[] shadows = gameObject.GetComponentsInChildren<fcShadow>();
        foreach (fcShadow s in shadows)
        {
            Destroy(s.gameObject);
        }
    }

    public void SetHero(fcE_CHARACTER_TYPE key, fcE_CHARACTER_SEX sex = fcE_CHARACTER_SEX.Man, List<int> item_list = null)
	{
        // Asking again for the same class and sex changes nothing.
        if (_hero != null && _hero.p_data_character._character_type == key && _hero.p_sex == sex)
            return ;

        if (_hero != null && fcSingleton<fcUIManager>.Instance.p_main_scene_object != null)
        {
            // Clears and refreshes the hero view held by the main scene object, which may be a
            // different instance from this one.
            fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.ClearHero();
        }

		fcDataInfoCharacter character = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>((int)key, fcE_DATAINFO_TYPE.Character);
		if (character == null)
		{
			return ;
		}

		_hero = new fcCharacter(character);
        _hero.p_sex = sex;
        if (item_list != null)
        {
            ulong count = 0;
            foreach (int item_uiniv_id in item_list)
            {
                fcDataInfoItem item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(item_uiniv_id, fcE_DATAINFO_TYPE.Item);
                if (item == null)
                {
                    // An unknown item id ends the call here, with _hero set and only the items
                    // before it added, and no model update.
                    return ;
                }

                // Uses the player's own copy of the item when there is one; otherwise a new item
                // gets a uid counting up from 0.
                fcItemInfo hero_item = fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.FindItem(item_uiniv_id);
                if (hero_item == null)
                {
                    hero_item = new fcItemInfo(item_uiniv_id);
                    hero_item.p_uid = count++;
                }
                _hero.p_equip_manager.AddItem(hero_item);
            }
        }
        if (_hero != null && fcSingleton<fcUIManager>.Instance.p_main_scene_object != null)
        {
            fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.UpdateCharacter(_hero);
        }
	}

    /// <summary>
    /// Replaces all reinforce effects on a character's model according to each equipped item's
    /// reinforce rate.
    /// </summary>
    public static void Update_ReinforceEffect(fcCharacter character)
    {
        if (character == null || character.m_GameObject == null || character.p_equip_manager == null)
            return;

        // Removes the effects tagged by the previous call so they don't stack.
        CombineCharacter.DestoryCharacterParts(ref character.m_GameObject, "Effect_Reinforce");
        foreach (fcItemInfo equip_item in character.p_equip_manager.p_item_list)
        {
            // Hidden helmets get no effect.
            if (fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet == true)
            {
                if(equip_item.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Helmet)
                {
                    continue;
                }
            }

            fcOtherData.fcCharacterView_ReinforceEffect[] effects = null;
            // Threshold index 1 is checked first, so it wins when both are met; with thresholds of
            // 50 and 100, a rate of 120 picks tier 1, 70 picks tier 0, and 30 adds nothing.
            if (equip_item.GetReinforceRate() >= fcSingleton<fcDataManager>.Instance._other_data._max_reinforce_bonus_rate[1])
            {
                effects = fcSingleton<fcDataManager>.Instance._other_data.GetHeroCharacterViewReinforceEffect(character.p_sex, character.p_data_character._character_type, equip_item.p_data.p_item_equip_type, 1);
            }
            else if (equip_item.GetReinforceRate() >= fcSingleton<fcDataManager>.Instance._other_data._max_reinforce_bonus_rate[0])
            {
                effects = fcSingleton<fcDataManager>.Instance._other_data.GetHeroCharacterViewReinforceEffect(character.p_sex, character.p_data_character._character_type, equip_item.p_data.p_item_equip_type, 0);
            }

            if (effects != null)
            {
                foreach (fcOtherData.fcCharacterView_ReinforceEffect effect in effects)
                {
                    fcEffectObject skill_effct = fcSingleton<fcEffectManager>.Instance.CreateEffect(effect.p_effect_name, 1.0f, 1.0f, true);
                    if (skill_effct != null)
                    {
                        GameObject obj = skill_effct.gameObject;
                        // The tag lets the next call find and destroy this effect.
                        obj.tag = "Effect_Reinforce";
                        CombineCharacter.AttachCharacterParts(ref character.m_GameObject, ref obj, effect.p_bone_name);
                    }
                }
            }
        }
    }
}
