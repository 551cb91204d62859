/*
 * Holds the 3D party lobby scene. It sets the lobby camera to render the background, character and
 * default layers, and builds, dresses and removes one character model per player number.
 * CreateCharacter replaces any model already stored for that player and places the new one at the
 * node named by mission type and slot index. It then combines the model's equipment and avatar
 * parts and calls InitHero, which restarts idle animations on every stored model and enables the
 * camera's post-processing. _hero_list is the shared registry that CreateCharacter fills and
 * DeleteCharacter empties.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

public class fcUIM_Party_View : MonoBehaviour
{
    #region Member
    Camera _lobby_camera = null;
    /// <summary>
    /// Working reference to the model being built; CreateCharacter clears it before returning.
    /// </summary>
    GameObject _view_character = null;
    /// <summary>
    /// Models keyed by player number, at most one per player, since CreateCharacter deletes an
    /// existing one first.
    /// </summary>
    Dictionary<ulong, GameObject> _hero_list = new Dictionary<ulong, GameObject>();
    #endregion
    #region Properties	
    public Dictionary<ulong, GameObject> p_hero_list
    {
        get
        {
            return _hero_list;
        }
        set
        {
            _hero_list = value;
        }
    }

    #endregion
    #region MonoBehaviour Methods	
    void Awake()
    {
        fcGameObject.FindComponent<Camera>(gameObject, "LobbyCamera", ref _lobby_camera, false);
        // p_back_ground and p_default are shifted into bits, while p_mask_character_all is OR-ed
        // as is, so it must already be a mask. For example, with background 8 and default 0 the
        // result is 256 | 1 | the character bits.
        _lobby_camera.cullingMask = 1 << fcSingleton<fcLayer>.Instance.p_back_ground | fcSingleton<fcLayer>.Instance.p_mask_character_all | 1 << fcSingleton<fcLayer>.Instance.p_default;
    }
    #endregion
    #region Methods	
    /// <summary>
    /// Returns without building anything when the character, its data or its model name is missing.
    /// It also returns when the prefab fails to load, and by then any earlier model for this player
    /// has already been deleted.
    /// </summary>
    public void CreateCharacter(fcPartyMemeberInfo data, int index, fcE_MISSION_TYPE mission_type, bool is_update_equip = false)
    {
        // 캐릭터 데이터 유효성 검사
        if ( data.character == null
            || data.character.p_data_character == null
            || string.IsNullOrEmpty(data.character.p_model))
        {
            return;
        }

        // 생성된 캐릭터가 있다면 삭제
        if( _hero_list.ContainsKey( data.player_info.player_no ) )
        {
            DeleteCharacter( data.player_info.player_no );
        }

        // After the delete above this check always passes, so every call that gets here builds a
        // fresh model.
        if (!_hero_list.ContainsKey(data.player_info.player_no))
        {
            GameObject characterModel = fcSingleton<fcResourceManager>.Instance.LoadPrefab(data.character.p_model);

            if (characterModel == null)
            {
                return;
            }

            // The anchor is the child named by the index, under the child named after the mission
            // type.
            GameObject view_node = fcGameObject.FindChild(fcGameObject.FindChild(gameObject, mission_type.ToString()), index.ToString());

            float scale = fcSingleton<fcDataManager>.Instance._other_data.GetHeroCharacterViewScale(fcE_CHARACTER_VIEW_TYPE.RaidParty, data.character.p_data_character._character_type, data.character.p_sex);
            _view_character = CombineCharacter.Instantiate(characterModel) as GameObject;
            _view_character.transform.parent = gameObject.transform;
            _view_character.transform.localPosition = view_node.transform.localPosition;
            _view_character.transform.localRotation = view_node.transform.localRotation;
            // The node's scale is multiplied by the view scale factor; for example, node (1,1,1)
            // with factor 1.2 gives (1.2,1.2,1.2).
            _view_character.transform.localScale = new Vector3(view_node.transform.localScale.x * scale, view_node.transform.localScale.y * scale ,view_node.transform.localScale.z * scale);

            _view_character.name = data.character.p_model;
            CombineCharacter.Change_HighResouceModel(ref _view_character);
            CombineCharacter.Change_BaseParts(ref _view_character, CombineCharacter.Load_HighResouceModel(data.character.p_basebody));
            _hero_list.Add(data.player_info.player_no, _view_character);
            fcShadow charShadow = _view_character.GetComponentInChildren<fcShadow>();
            if (charShadow)
            {
                // Renderer.material gives this renderer its own material instance, so the shader
                // swap and alpha texture affect only this shadow.
                Material shadowMat = charShadow.gameObject.GetComponent<Renderer>().material;
                shadowMat.shader = Shader.Find("FC_Map/Texture_Alpha");
                shadowMat.SetTexture("_AlphaTex", shadowMat.mainTexture);
            }

        }

        data.character.m_GameObject = _view_character;

        //장착하고 있는 파츠. 중복 Combine 방지용.
        List<string> Equipped = new List<string>();


        if (_view_character)
        {
            Array enumArray = Enum.GetValues(typeof(fcE_ITEM_EQUIP_TYPE));

            // Slots are indexed by the enum's byte value, so those values must run from 0 to the
            // count minus one. Avatar items are written into the same array at their own byte
            // value. A non-empty avatar model therefore replaces the equipment model at that
            // index, while avatars with no model leave it as is.
            string[] Equipment = new string[enumArray.Length];
            foreach (fcE_ITEM_EQUIP_TYPE itemTypeE in enumArray)
            {
                fcItemInfo itemInfo = data.character.p_equip_manager.FindItem((byte)itemTypeE, fcE_ITEM_TYPE.Equip);
                if (itemInfo == null)
                {
                    continue;
                }
                Equipment[(byte)itemTypeE] = itemInfo.p_data.p_model(data.character.p_sex);
            }

            enumArray = Enum.GetValues(typeof(fcE_ITEM_AVATAR_TYPE));
            foreach (fcE_ITEM_AVATAR_TYPE itemTypeE in enumArray)
            {
                fcItemInfo itemInfo = data.character.p_equip_manager.FindItem((byte)itemTypeE, fcE_ITEM_TYPE.Avatar);
                if (itemInfo == null)
                {
                    continue;
                }
                string modelName = itemInfo.p_data.p_model(data.character.p_sex);
                if (string.IsNullOrEmpty(modelName))
                {
                    continue;
                }
                Equipment[(byte)itemTypeE] = modelName;
            }


            for (int i = 0; i < Equipment.Length; ++i)
            {
                if (string.IsNullOrEmpty(Equipment[i]))
                    continue;
                string modelname = Equipment[i];
                // Each model name is combined once. The name is recorded before loading, so a
                // renderer that fails to load is not tried again in this call.
                if (!Equipped.Contains(modelname))
                {
                    Equipped.Add(modelname);

                    SkinnedMeshRenderer renderer = CombineCharacter.Load_HighResouceModel(modelname);
                    if (renderer == null)
                    {
                        continue;
                    }
                    CombineCharacter.Equip(ref _view_character, renderer, true);
                }
            }

            // The hide-helmet option applies only to the local player's model; other players'
            // helmets always show.
            bool hideHelmet = (data.player_info.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no) ? fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet : false;
            CombineCharacter.HideHelmat(ref _view_character, hideHelmet);

            fcUIM_HeroView.Update_ReinforceEffect(data.character);

            // Plays the first animation state whose name contains _Idle.
            foreach (AnimationState state in _view_character.GetComponent<Animation>())
            {
                if (!state.name.Contains("_Idle"))
                    continue;
                _view_character.GetComponent<Animation>().Play(state.name);
                break;
            }
        }

        // Cleared so the field never keeps a model between calls; the model lives on in _hero_list
        // and m_GameObject.
        _view_character = null;

        InitHero();
    }


    /// <summary>
    /// Destroys this player's model and the fcShadow objects under it.
    /// </summary>
    public void DeleteCharacter(ulong player_no)
    {
        if (!_hero_list.ContainsKey(player_no))
            return;

        // Shadows are gathered before the removal because the lookup needs the key. Destroy takes
        // effect at frame end while the key is removed at once, so ContainsKey is false
        // immediately.
        fcShadow[] mShadows = _hero_list[player_no].GetComponentsInChildren<fcShadow>();

        Destroy(_hero_list[player_no]);
        _hero_list.Remove(player_no);
        foreach (fcShadow iter in mShadows)
        {
            Destroy(iter.gameObject);
        }
    }

	/// <summary>
	/// Restarts the idle animation on every stored model, not just the newest, then enables post
	/// image processing on the lobby camera.
	/// </summary>
	public void InitHero()
	{
		foreach (GameObject go in _hero_list.Values)
			foreach (AnimationState state in go.GetComponent<Animation>())
			{
				if (!state.name.Contains("_Idle"))
					continue;
				go.GetComponent<Animation>().Play(state.name);
				break;
			}

		fcIBL.SetPostImageProcess(_lobby_camera.gameObject, true);
	}
    #endregion
}
