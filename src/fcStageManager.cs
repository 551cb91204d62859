/*
 * Loads a stage's map data and its map description, lists the resource names to preload, builds
 * the scene, and then runs the stage at play time. At play time it switches sector music, fades
 * gate walls and event objects, and fades out objects that block the camera's view. The expected
 * order is LoadMapInfo first, then PreloadGameObject and PreloadBattleResource, which only return
 * name lists, then CreateGameObject, which builds lightmaps, background objects, light probes,
 * fog, obstacle walls and the camera. After that, UpdateObstacleAndSound runs on each sector
 * change, and Destroy tears the stage down. The methods share the loaded _map_info and _map_data,
 * the obstacle slots, the background objects, the current sector index and the two music track
 * names.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcStageManager : fcSingleton<fcStageManager> {
	/// <summary>
	/// Description loaded from the XML file named after the map data's info name; it is null until
	/// LoadMapInfo reaches that step, and again after Destroy.
	/// </summary>
	private fcMapInfo _map_info;
	private fcMapData _map_data;
	private fcDataInfoMission _data_mission;

	private GameObject _camera;
	/// <summary>
	/// One slot per obstacle element of _map_info, at the same index; it is null until
	/// CreateGameObject runs, and a slot stays null when no wall effect was made for it.
	/// </summary>
	private GameObject[] _obstacle_list;

	/// <summary>
	/// Instantiated background objects; GetTerrainPosition will not raycast while this is empty,
	/// and Destroy destroys every entry.
	/// </summary>
	private List<GameObject> _background_list = new List<GameObject>();
	/// <summary>
	/// Objects currently faded out by UpdateObjectHide; no object appears here twice, because every
	/// Add is guarded by a Contains check.
	/// </summary>
	private List<GameObject> _hide_object_list = new List<GameObject>();

	/// <summary>
	/// Set through SetCameraStartPosition before CreateGameObject, which snaps it onto the terrain
	/// and places the camera there.
	/// </summary>
	private Vector3 _camera_start_pos = Vector3.zero;

	/// <summary>
	/// Name of the track currently owned by each of the two music channels; an empty string means
	/// the channel has nothing playing.
	/// </summary>
	private string _bgm_sound_name = string.Empty;
	private string _bgm2_sound_name = string.Empty;

	// size[0] = minx, miny, size[1] = maxx, maxy
	private List<Vector2> _map_size = new List<Vector2>();

	/// <summary>
	/// Spawned event prefabs keyed by event hash code; sector objects are destroyed on every sector
	/// change, while objects of sector 0 groups are kept until Destroy.
	/// </summary>
	private Dictionary<uint, GameObject> _sector_event_objects = new Dictionary<uint, GameObject>();
	private Dictionary<uint, GameObject> _global_event_objects = new Dictionary<uint, GameObject>();
	
	private int _current_sector_index = 0;

	/// <summary>
	/// Wall effect used when the map names none, or when the named one fails to load.
	/// </summary>
	private const string _default_obstacle_effect = "e_NaviWall.prefab";

	#region property
	public fcMapInfo p_map_info { get { return _map_info; } }
	public fcMapData p_map_data { get { return _map_data; } }
	public fcDataInfoMission p_data_mission { get { return _data_mission; } }
	#endregion

	/// <summary>
	/// Keeps the mission, even if loading then fails, and loads the map named by its resource
	/// field.
	/// </summary>
	public bool LoadMapInfo(fcDataInfoMission data_mission) {
		_data_mission = data_mission;
		return LoadMapInfo(_data_mission._mession_res);
	}

	/// <summary>
	/// The per-stage lists and the sector index are reset before the name is checked. An empty name
	/// returns false and leaves the previous _map_data and _map_info in place; a failed load of
	/// either file also returns false.
	/// </summary>
	public bool LoadMapInfo(string file_name) {
		_background_list.Clear();
		_sector_event_objects.Clear();
		_global_event_objects.Clear();
		_obstacle_list = null;

		_map_size.Clear();
		_hide_object_list.Clear();
		_current_sector_index = 0;

		if (file_name.Length == 0) {
			return false;
		}

		_map_data = new fcMapData();
		if (!_map_data.Load(file_name, true)) {
			return false;
		}

		_map_info = new fcMapInfo();
		// The description file name keeps only the file name of the data's info name and swaps the
		// extension, so "maps/stage01.bin" becomes "stage01.xml".
		if(!_map_info.Load(System.IO.Path.GetFileNameWithoutExtension(_map_data._map_info_load_name) + ".xml", true)) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Appends the prefab name of each enemy directly under parent; enemies whose data key has no
	/// character entry are skipped.
	/// </summary>
	private void _AddPreloadEnemy(fcMapInfoBase parent, List<string> preload_list) {
		fcMapInfoEnemy[] enemy_list = parent.GetChilds<fcMapInfoEnemy>();
		foreach (fcMapInfoEnemy item in enemy_list) {
			fcDataInfoCharacter data_character = fcDataManager.Instance.GetDataInfo<fcDataInfoCharacter>(item._data_key, fcE_DATAINFO_TYPE.Character);
			if (data_character == null) {
				continue;
			}

			// Only the Man model variant is listed for enemies.
			preload_list.Add(System.IO.Path.GetFileNameWithoutExtension(data_character.p_model(fcE_CHARACTER_SEX.Man)) + ".prefab");
		}
	}

	/// <summary>
	/// Collects prefab, lightmap and probe names the scene needs. It returns an empty list without
	/// map info, and it does not remove repeated names. Prefab paths are reduced to file name plus
	/// ".prefab", while lightmap and light-probe names go in as written.
	/// </summary>
	public List<string> PreloadGameObject() {
		List<string> result = new List<string>();

		if (_map_info == null) {
			return result;
		}
		if (_map_info._camera_name.Length > 0) {
			result.Add(System.IO.Path.GetFileNameWithoutExtension(_map_info._camera_name) + ".prefab");
		}
		if (_map_info._ibl_name.Length > 0) {
			result.Add(System.IO.Path.GetFileNameWithoutExtension(_map_info._ibl_name) + ".prefab");
		}
		foreach (string light_map_name in _map_info._light_map_names) {
			if (light_map_name.Length > 0) {
				result.Add(light_map_name);
			}
		}
		foreach (fcMapInfoObject item in _map_info._objects) {
			if (item._name.Length > 0) {
				result.Add(System.IO.Path.GetFileNameWithoutExtension(item._name) + ".prefab");
			}
		}
		if (_map_info._light_probes_name.Length > 0) {
			result.Add(_map_info._light_probes_name);
		}
		// Exactly one wall effect is always listed, either the map's own or the default, matching
		// the choice _CreateObstacleEffect makes.
		if (_map_info._obstacle_effect_name.Length > 0) {
			result.Add(System.IO.Path.GetFileNameWithoutExtension(_map_info._obstacle_effect_name) + ".prefab");
		} else {
			result.Add(_default_obstacle_effect);
		}

		// enemy를 모두 추가
		foreach (fcMapInfoSector sector in _map_data._sector_list) {
			// Enemies placed directly in the sector, then enemies inside each of its groups, one
			// level deep.
			_AddPreloadEnemy(sector, result);
			fcMapInfoEnemyGroup[] enemy_group_list = sector.GetChilds<fcMapInfoEnemyGroup>();
			foreach (fcMapInfoEnemyGroup item in enemy_group_list) {
				_AddPreloadEnemy(item, result);
			}
		}

		// 플레이어 캐릭터
		if (fcPlayerInfo.Instance.m_PlayerHero.p_data_character != null) {
			// The hero's model is listed only when the hero has character data.
			result.Add(System.IO.Path.GetFileNameWithoutExtension(fcPlayerInfo.Instance.m_PlayerHero.p_model) + ".prefab");
		}

		return result;
	}

	/// <summary>
	/// Adds effects of every base skill, the character's hit sounds, and its AI file with ".bytes"
	/// appended. Through _PreloadSkillEffect and the summon step, this also walks into the
	/// characters a skill summons.
	/// </summary>
	private void _PreloadCharacterEffect(List<string> preload_list, fcDataInfoCharacter data_character) {
		foreach (fcDataInfoSkill skill in data_character._base_skill_list) {
			_PreloadSkillEffect(preload_list, skill);
		}
		if (data_character._hit_sound_name_list.Count > 0) {
			foreach (string item in data_character._hit_sound_name_list) {
				preload_list.Add(item);
			}
		}
		if (data_character._ai_file.Length > 0) {
			preload_list.Add(data_character._ai_file + ".bytes");
		}
	}

	/// <summary>
	/// Adds a skill's hit effect, hit sounds, skill effect and icon, then the resources of anything
	/// the skill summons.
	/// </summary>
	private void _PreloadSkillEffect(List<string> preload_list, fcDataInfoSkill data_skill) {
		if (data_skill._hitEffect.Length > 0) {
			preload_list.Add(System.IO.Path.GetFileNameWithoutExtension(data_skill._hitEffect) + ".prefab");
		}
		if (data_skill._hit_sound_name_list.Count > 0) {
			foreach (string item in data_skill._hit_sound_name_list) {
				preload_list.Add(item);
			}
		}
		if (data_skill._skill_effect.Length > 0) {
			preload_list.Add(System.IO.Path.GetFileNameWithoutExtension(data_skill._skill_effect) + ".prefab");
		}
		if (data_skill._icon_name.Length > 0) {
			// The skill's own icon is reduced to its file name before ".png" is added, whereas
			// abnormal icons below get ".png" appended to the name unchanged.
			preload_list.Add(System.IO.Path.GetFileNameWithoutExtension(data_skill._icon_name) + ".png");
		}
		_PreloadCharacterSummonEffect(preload_list, data_skill);
	}

	/// <summary>
	/// Walks each abnormal of the skill and one level of its sub-abnormals. For a Summon type,
	/// _value is used as a character key, and that character's effects and frame data are added;
	/// icons of abnormals flagged as skill icons are listed too.
	/// </summary>
	private void _PreloadCharacterSummonEffect(List<string> preload_list, fcDataInfoSkill data_skill) {
		foreach (fcDataInfoAbnormal item in data_skill._abnormal_list) {
			if (item._abnormal_type == fcE_ABNORMAL_TYPE.Summon) {
				fcDataInfoCharacter data_character = fcDataManager.Instance.GetDataInfo<fcDataInfoCharacter>( item._value, fcE_DATAINFO_TYPE.Character );
				if (data_character != null) {
					_PreloadCharacterEffect(preload_list, data_character);
					_PreloadFrameData(preload_list, System.IO.Path.GetFileNameWithoutExtension(data_character.p_model(fcE_CHARACTER_SEX.Man)) + ".prefab");
				}
			}
			if (item.p_is_skill_icon && item.p_skill_data != null && item.p_skill_data._icon_name.Length > 0) {
				preload_list.Add(item.p_skill_data._icon_name + ".png");
			}
			foreach( fcDataInfoAbnormal item2 in item._sub_abnormal_list ) {
				if( item2._abnormal_type == fcE_ABNORMAL_TYPE.Summon ) {
					fcDataInfoCharacter data_character = fcDataManager.Instance.GetDataInfo<fcDataInfoCharacter>( item2._value, fcE_DATAINFO_TYPE.Character );
					if( data_character != null ) {
						_PreloadCharacterEffect(preload_list, data_character);
						_PreloadFrameData(preload_list, System.IO.Path.GetFileNameWithoutExtension(data_character.p_model(fcE_CHARACTER_SEX.Man)) + ".prefab");
					}
				}
				if( item2.p_is_skill_icon && item2.p_skill_data != null && item2.p_skill_data._icon_name.Length > 0 ) {
					preload_list.Add(item2.p_skill_data._icon_name + ".png");
				}
			}
		}
	}

	/// <summary>
	/// Loads the prefab and returns at once if it is missing or has no fcFrameData. The frame
	/// preload list comes from the fcFrameCharacter cached under the prefab name, or else is parsed
	/// from the prefab's frame XML, sorted and cached, so each prefab's XML is parsed once until
	/// fcFrameDataManager is cleared in Destroy.
	/// </summary>
	public static void _PreloadFrameData(List<string> preload_list, string res_name) {
		GameObject pre_fab = fcResourceManager.Instance.LoadPrefab(res_name);
		if( pre_fab == null ) {
			return;
		}
		// A copy is instantiated and destroyed immediately; only the prefab asset itself is read
		// afterwards.
		GameObject character_go = GameObject.Instantiate(pre_fab) as GameObject;
		GameObject.Destroy(character_go);

		fcFrameData data_frame_data = pre_fab.GetComponent<fcFrameData>();
		if( data_frame_data == null ) {
			return;
		}

		fcFrameCharacter frame_ch = fcFrameDataManager.Instance.GetFrameCharacter(pre_fab.name);
		if( frame_ch != null ) {
			preload_list.AddRange(frame_ch.GetPreloadListAll());
			return;
		} 

		frame_ch = new fcFrameCharacter();
		frame_ch.LoadXml(data_frame_data.m_strFrameXml);
		frame_ch.CollectFrameSort();
		preload_list.AddRange(frame_ch.GetPreloadListAll());

		fcFrameDataManager.Instance.AddFrameCharacter(pre_fab.name, frame_ch);
	}

	/// <summary>
	/// Battle-time resources: per sector, the effects and frame data of every enemy, direct or
	/// grouped, and the sector's two music tracks; then the map-level tracks and the hero's sounds,
	/// battle skills and frame data. It returns an empty list when no map data is loaded.
	/// </summary>
	public List<string> PreloadBattleResource() {
		List<string> result = new List<string>();

		if (_map_data != null) {
			foreach (fcMapInfoSector sector in _map_data._sector_list) {
				fcMapInfoEnemy[] enemy_list = sector.GetChilds<fcMapInfoEnemy>();
				foreach (fcMapInfoEnemy item in enemy_list) {
					fcDataInfoCharacter data_character = fcDataManager.Instance.GetDataInfo<fcDataInfoCharacter>(item._data_key, fcE_DATAINFO_TYPE.Character);
					if (data_character == null) {
						continue;
					}

					_PreloadCharacterEffect(result, data_character);
					_PreloadFrameData(result, System.IO.Path.GetFileNameWithoutExtension(data_character.p_model(fcE_CHARACTER_SEX.Man)) + ".prefab");
				}

				fcMapInfoEnemyGroup[] enemy_group_list = sector.GetChilds<fcMapInfoEnemyGroup>();
				if (enemy_group_list != null) {
					foreach (fcMapInfoEnemyGroup group in enemy_group_list) {
						fcMapInfoEnemy[] enemy_list2 = group.GetChilds<fcMapInfoEnemy>();
						if (enemy_list2 != null) {
							foreach (fcMapInfoEnemy item2 in enemy_list2) {
								fcDataInfoCharacter data_character = fcDataManager.Instance.GetDataInfo<fcDataInfoCharacter>(item2._data_key, fcE_DATAINFO_TYPE.Character);
								if (data_character == null) {
									continue;
								}

								_PreloadCharacterEffect(result, data_character);
								_PreloadFrameData(result, System.IO.Path.GetFileNameWithoutExtension(data_character.p_model(fcE_CHARACTER_SEX.Man)) + ".prefab");
							}
						}
					}
				}

				if (sector._BGM.Length > 0) {
					result.Add(sector._BGM);
				}
				if (sector._BGM2.Length > 0) {
					result.Add(sector._BGM2);
				}
			}
			if (_map_data._bgm_name.Length > 0) {
				result.Add(_map_data._bgm_name);
			}
			if (_map_data._bgm2_name.Length > 0) {
				result.Add(_map_data._bgm2_name);
			}

			// Hero hit sounds are listed only when the hero has character data.
			if (fcPlayerInfo.Instance.m_PlayerHero.p_data_character != null) {
				if (fcPlayerInfo.Instance.m_PlayerHero.p_data_character._hit_sound_name_list.Count > 0) {
					foreach (string item in fcPlayerInfo.Instance.m_PlayerHero.p_data_character._hit_sound_name_list) {
						result.Add(item);
					}
				}
			}
			if (fcPlayerInfo.Instance.m_PlayerHero.p_skill_controller != null) {
				foreach (fcSkill item in fcPlayerInfo.Instance.m_PlayerHero.p_skill_controller.GetBattleSkillList().Values) {
					_PreloadSkillEffect(result, item.p_data_skill);
				}
			}
			// The hero's frame data is requested even without the character-data check above;
			// _PreloadFrameData itself returns when the prefab cannot be loaded.
			_PreloadFrameData(result, System.IO.Path.GetFileNameWithoutExtension(fcPlayerInfo.Instance.m_PlayerHero.p_model) + ".prefab");
		}
		return result;
	}

	/// <summary>
	/// Returns null when both gate entries are 0. Otherwise the width comes from the larger
	/// horizontal scale; when z is larger or equal, the effect is turned 90 degrees so its local x
	/// runs along the wall. Scale (2,3,8) gives width 8, offset 90 and local scale (8,3,1).
	/// </summary>
	private GameObject _CreateObstacleEffect(fcMapInfoObstacle obstacle) {
		if (obstacle._sector_gate[0] == 0 && obstacle._sector_gate[1] == 0) {
			return null;
		}
		float rotation_offset = 0f;
		float width = 1f;
		if (obstacle._scale.x > obstacle._scale.z) {
			width = obstacle._scale.x;
		} else {
			width = obstacle._scale.z;
			rotation_offset = 90f;
		}
		string effect_res = _default_obstacle_effect;
		if(_map_info._obstacle_effect_name.Length > 0) {
			effect_res = _map_info._obstacle_effect_name;
		}

		// If the map's effect cannot be instantiated, the default is tried once; null is returned
		// when both fail.
		GameObject effect_go = fcResourceManager.Instance.LoadPrefabAndInstantiate(effect_res);
		if (effect_go == null) {
			effect_go = fcResourceManager.Instance.LoadPrefabAndInstantiate(_default_obstacle_effect);
			if(effect_go == null) {
				return null;
			}
		}

		effect_go.transform.localScale = new Vector3(width, obstacle._scale.y, 1f);
		effect_go.transform.position = obstacle._position;
		effect_go.transform.rotation = Quaternion.Euler(new Vector3(0, rotation_offset + obstacle._rotation, 0));

		Renderer[] renderer_list = effect_go.GetComponentsInChildren<Renderer>();
		foreach(Renderer item in renderer_list) {
			if(item.material == null) {
				continue;
			}
			// Main texture tiling on x is multiplied by width * 0.25, so a wall 8 wide doubles the
			// tiling and the pattern repeats more instead of stretching.
			Vector2 texture_scale = item.material.GetTextureScale("_MainTex");
			texture_scale.x *= width * 0.25f;
			item.material.SetTextureScale("_MainTex", texture_scale);
		}

		return effect_go;
	}

	/// <summary>
	/// Builds the stage scene from _map_info and does nothing when it is null, so LoadMapInfo must
	/// have succeeded first. The steps are lightmaps, background objects, light probes, low-quality
	/// hiding, ambient light and fog, obstacle walls with map bounds, the camera, and finally the
	/// sector state if a battle sector is already set.
	/// </summary>
	public void CreateGameObject(fcE_SUB_MISSION_TYPE sub_mission_type) {
		if (_map_info == null) {
			return;
		}

		// The IBL prefab is instantiated here, and the returned object is not stored.
		GameObject light_probe_go = fcResourceManager.Instance.LoadPrefabAndInstantiate(_map_info._ibl_name);

		int light_map_count = _map_info._light_map_names.Count;
		LightmapData[] light_map_datas = LightmapSettings.lightmaps;
		// The lightmap array is only replaced when it is shorter than needed. When it is longer,
		// entries past light_map_count keep what they held.
		if (light_map_datas.Length < light_map_count) {
			light_map_datas = new LightmapData[light_map_count];
		}

		// With no lightmap names, the engine's lightmaps are left untouched.
		if (light_map_datas.Length > 0 && light_map_count > 0) {
			for (int i = 0; i < light_map_count; ++i) {
				LightmapData light_map_data = new LightmapData();
				light_map_data.lightmapColor = fcResourceManager.Instance.Load(_map_info._light_map_names[i]) as Texture2D;

				light_map_datas[i] = light_map_data;
			}

			LightmapSettings.lightmaps = light_map_datas;
		}

		if (_map_info._objects.Count > 0) {
			// Only objects whose prefab is marked static get parented under this static root, and
			// StaticBatchingUtility.Combine then batches that root's children; non-static objects
			// stay at scene root but are still tracked for Destroy.
			GameObject root_go = new GameObject("Object Root");
            root_go.isStatic = true;
			foreach (fcMapInfoObject item in _map_info._objects) {
				GameObject pre_fab = fcResourceManager.Instance.LoadPrefab(item._name);
				if (pre_fab == null) {
					continue;
				}

                Quaternion rotation = Quaternion.Euler(item._rotation);
				GameObject go = GameObject.Instantiate(pre_fab, item._position, rotation) as GameObject;
				if (go == null) {
					continue;
				}

				fcTrigger_AttachEffect trigger = go.GetComponent<fcTrigger_AttachEffect>();
				if (trigger != null) {
					fcResourceManager.Instance.LoadPrefab(trigger._maker_effect); // 프리로드 할 방법이 없어서 로드만 시켜놓음
				}

				fcTrigger_FootStep footstep = go.GetComponent<fcTrigger_FootStep>();
				if (footstep != null) {
					fcResourceManager.Instance.LoadPrefab(footstep.foot_effect); 
					fcResourceManager.Instance.LoadPrefab(footstep.foot_print); 
				}

				go.transform.localScale = item._scale;

				MeshRenderer[] renderer_list = go.GetComponentsInChildren<MeshRenderer>();
				// Lightmap index and offset are paired with MeshRenderers in
				// GetComponentsInChildren order, stopping at the shorter of the renderer list and
				// the index list. _lightmap_offsets is read at the same positions, so it needs at
				// least as many entries as _lightmap_indexs.
				for (int i = 0; i < renderer_list.Length && i < item._lightmap_indexs.Count; ++i) {
					renderer_list[i].lightmapIndex = item._lightmap_indexs[i];
					renderer_list[i].lightmapScaleOffset = item._lightmap_offsets[i];
				}

				// Each Light's whole GameObject is deactivated, which also deactivates anything
				// else sharing that GameObject.
				Light[] lgiht_list = go.GetComponentsInChildren<Light>();
				foreach (Light item2 in lgiht_list) {
					item2.gameObject.SetActive(false);
				}

				if (go.isStatic) {
					go.transform.parent = root_go.transform;
				}

				_background_list.Add(go);
			}
            StaticBatchingUtility.Combine(root_go);
		}

		if (_map_info._light_probes_name.Length > 0) {
			LightProbes light_probe = fcResourceManager.Instance.Load(_map_info._light_probes_name) as LightProbes;
			if (light_probe != null) {
				// A copy of the loaded probe asset is assigned rather than the asset itself.
				LightmapSettings.lightProbes = GameObject.Instantiate(light_probe) as LightProbes;
			}
		}

		// At base quality 0, every object carrying this tag, spelled exactly as written, is
		// deactivated.
		if (fcUserConfig.Instance._option_info._game_quality_base == 0) {
			GameObject[] hide_low_quality_list = GameObject.FindGameObjectsWithTag ("Hide_LowQualty");
			
			foreach(GameObject hide_low_quality_item in hide_low_quality_list)
				hide_low_quality_item.SetActive(false); 
		}

		RenderSettings.ambientLight = _map_info._ambient_color;

		// Fog is turned on only when both the map and the user option allow it; otherwise fog is
		// left as it was, and Destroy turns it off.
		if (_map_info._use_fog && fcUserConfig.Instance._option_info._game_quality_use_fog) {
			RenderSettings.fog = true;
			RenderSettings.fogColor = _map_info._fog_color;
			RenderSettings.fogMode = _map_info._fog_mode;
			RenderSettings.fogDensity = _map_info._fog_density;
			RenderSettings.fogStartDistance = _map_info._fog_linear_start;
			RenderSettings.fogEndDistance = _map_info._fog_linear_end;
		}

		List<fcMapInfoObstacle> obstacle_list = _map_info.GetElementList<fcMapInfoObstacle>();
		// Every obstacle position, as x and z, goes into _map_size before the NonePVPZone check,
		// so map bounds exist even when no wall effects are made.
		_obstacle_list = new GameObject[obstacle_list.Count];

		_map_size.Clear();
		for (int i = 0; i < obstacle_list.Count; ++i) {
			_map_size.Add(new Vector2(obstacle_list[i]._position.x, obstacle_list[i]._position.z));
		}
		// In a NonePVPZone all slots stay null; ActiveObstacle with active true can still create a
		// wall later.
		if (sub_mission_type != fcE_SUB_MISSION_TYPE.NonePVPZone) {
			for (int i = 0; i < obstacle_list.Count; ++i) {
				_obstacle_list[i] = _CreateObstacleEffect(obstacle_list[i]);
			}
		}

		// 맵 사이즈
		if (_map_size.Count > 1) {
			// Reduces the points to [0] = min and [1] = max. For (0,5), (10,-2) and (4,8) the
			// result is min (0,-2) and max (10,8). With one obstacle or none the list is emptied,
			// and GetMapInfoSize then returns an empty array.
			Vector2 min = _map_size[0];
			Vector2 max = _map_size[0];

			for (int i = 1; i < _map_size.Count; ++i) {
				min.x = Mathf.Min(_map_size[i].x, min.x);
				min.y = Mathf.Min(_map_size[i].y, min.y);
				max.x = Mathf.Max(_map_size[i].x, max.x);
				max.y = Mathf.Max(_map_size[i].y, max.y);
			}

			_map_size[0] = min;
			_map_size[1] = max;
			_map_size.RemoveRange(2, _map_size.Count - 2);
		}
		else {
			_map_size.Clear();
		}

		_camera = fcResourceManager.Instance.LoadPrefabAndInstantiate(_map_info._camera_name);
		if (_camera != null) {
			// The start position is replaced only when the downward terrain ray hits; otherwise
			// the camera goes to the position as given.
			GetTerrainPosition(_camera_start_pos, out _camera_start_pos);
			_camera.transform.position = _camera_start_pos;

			fcCameraControl camera_control = _camera.GetComponent<fcCameraControl>();
			if( camera_control == null ) {
				// The camera prefab is given fcCameraControl if it lacks one.
				camera_control = _camera.AddComponent<fcCameraControl>();
			}
			Camera camera = _camera.GetComponentInChildren<Camera>();
			if ( camera != null ) {
				camera.gameObject.AddComponent<fcMouseEvent>();
				camera.nearClipPlane = 5.0f;
				// World boss stages skip the battle zoom setup; every other type initialises it.
				if (sub_mission_type != fcE_SUB_MISSION_TYPE.WorldBoss) {
					fcCameraBattleZoom.Init_CameraZoom(camera);
				}
				fcIBL.SetPostImageProcess(camera.gameObject, true);
			}			
		}

		// When the battle already has a sector above 0, all sounds are removed and that sector's
		// music, walls and events are applied right away.
		if (fcBattleManager.Instance.p_current_sector_index > 0) {
			fcSoundManager.Instance.RemoveAll();
			UpdateObstacleAndSound(fcBattleManager.Instance.p_current_sector_index, fcBattleManager.Instance.p_prev_sector_index);
		}
	}

	/// <summary>
	/// Delegates to the map data without a null check, so it needs a loaded map.
	/// </summary>
	public fcMapInfoSector FindSector(int sector) {
		return _map_data.FindSector(sector);
	}

	/// <summary>
	/// Returns spawn point 0 of the sector, or the origin when no map is loaded.
	/// </summary>
	public Vector3 GetSectorSpawn(int sector) {
		if (_map_data == null) {
			return Vector3.zero;
		}

		return _map_data.GetSectorSpawn(sector, 0);
	}

	/// <summary>
	/// Runs the view-blocking check for the player hero, including its target.
	/// </summary>
	public void Update() {
		UpdateObjectHide(fcPlayerInfo.Instance.m_PlayerHero);
	}

	/// <summary>
	/// Only takes effect if called before CreateGameObject, which reads the value.
	/// </summary>
	public void SetCameraStartPosition(Vector3 pos) {
		_camera_start_pos = pos;
	}

	/// <summary>
	/// Removes both tracks with the same 0.5 argument used elsewhere and forgets their names, drops
	/// map references, destroys background objects, turns fog off and clears the frame data cache.
	/// Both event dictionaries are only cleared here.
	/// </summary>
	public void Destroy() {
		if (_bgm_sound_name.Length > 0) {
			fcSoundManager.Instance.RemoveSound(_bgm_sound_name, 0.5f);
			_bgm_sound_name = string.Empty;
		}
		if (_bgm2_sound_name.Length > 0) {
			fcSoundManager.Instance.RemoveSound(_bgm2_sound_name, 0.5f);
			_bgm2_sound_name = string.Empty;
		}
		_data_mission = null;
		_camera = null;
		_map_info = null;
		_map_data = null;
		_hide_object_list.Clear();
		if (_background_list.Count > 0) {
			foreach (GameObject go in _background_list) {
				GameObject.Destroy(go);
			}
			_background_list.Clear();
		}
		RenderSettings.fog = false;
		fcFrameDataManager.Instance.Clear();

		_sector_event_objects.Clear();
		_global_event_objects.Clear();
	}


	#region Tool
	/// <summary>
	/// Casts straight down from y = 500 over 1000 units against the pick-terrain layer, so ground
	/// between y = 500 and y = -500 is found. Without background objects or a hit, it returns false
	/// and result_pos equals pos.
	/// </summary>
	public bool GetTerrainPosition(Vector3 pos, out Vector3 result_pos) {
		result_pos = pos;
		if (_background_list.Count == 0) {
			return false;
		}

		RaycastHit hit_info;
		Ray ray = new Ray(new Vector3(pos.x, 500.0f, pos.z), new Vector3(0, -1, 0));
		if (Physics.Raycast(ray, out hit_info, 1000.0f, fcLayer.Instance.p_pick_terrain)) {
			result_pos = hit_info.point;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Rays run from the character, and from its target when check_taget is set and CheckTaget
	/// passes, toward the main camera. Listed objects missing from this pass fade back in; newly
	/// hit objects fade out.
	/// </summary>
	public void UpdateObjectHide(fcCharacter character, bool check_taget = true ) {
		if (Camera.main == null || character == null) {
			return;
		}

		// The distance is unlimited, so objects on the same line beyond the camera are hit too.
		RaycastHit[] hit_list1 = Physics.RaycastAll(character.p_Position, (Camera.main.transform.position - character.p_Position).normalized, Mathf.Infinity, fcLayer.Instance.p_mask_hide_object);

		List<RaycastHit> hit_list = new List<RaycastHit>();
		hit_list.AddRange(hit_list1);

		if (check_taget == true && character.CheckTaget() == true) {
			Vector3 taget_pos = character.p_Target.p_Position;

			RaycastHit[] hit_list2 = Physics.RaycastAll( taget_pos, (Camera.main.transform.position - taget_pos).normalized, Mathf.Infinity, fcLayer.Instance.p_mask_hide_object);
			hit_list.AddRange(hit_list2);
		}
		

		// 숨는 대상 찾기
		bool isfind;
		for (int i = 0; i < _hide_object_list.Count; ++i) {
			isfind = false;
			foreach (RaycastHit item in hit_list) {
				// Matching uses the collider's own GameObject, so a collider on a child registers
				// the child rather than its parent.
				if (_hide_object_list[i] == item.transform.gameObject) {
					isfind = true;
				}
			}

			if (isfind == false) {
				Transform trans = _hide_object_list[i].transform;
				Renderer[] renderer_list = trans.GetComponentsInChildren<Renderer>();
				foreach (Renderer item in renderer_list) {
					fcTimer_ObjectAlpha.Begin(item.gameObject, 0.5f, true);
				}

				ParticleSystem[] effect_list = trans.GetComponentsInChildren<ParticleSystem>();
				foreach (ParticleSystem item in effect_list) {
					item.Play();
				}

				// The object's own fade is started after its renderers, and its particle systems
				// are restarted.
				fcTimer_ObjectAlpha.Begin(_hide_object_list[i], 0.5f, true);
				_hide_object_list.Remove(_hide_object_list[i]);
				// Remove shifts later entries down one place, so i is stepped back to avoid
				// skipping the entry that moved into this slot.
				--i;
			}
		}

		// 숨기기
		foreach (RaycastHit item in hit_list) {
			// The Contains check also absorbs an object hit by both rays, since the first sighting
			// is added before the second is reached.
			if (_hide_object_list.Contains(item.transform.gameObject) == false) {
				Transform trans = item.transform;
				Renderer[] renderer_list = trans.GetComponentsInChildren<Renderer>();
				foreach (Renderer item2 in renderer_list) {
					fcTimer_ObjectAlpha.Begin(item2.gameObject, 0.5f, false);
				}

				ParticleSystem[] effect_list = trans.GetComponentsInChildren<ParticleSystem>();
				foreach (ParticleSystem item2 in effect_list) {
					item2.Stop();
				}

				fcTimer_ObjectAlpha.Begin(trans.gameObject, 0.5f, false);
				_hide_object_list.Add(trans.gameObject);
			}
		}
	}
	#endregion

	/// <summary>
	/// Decides one music channel's track and returns the name the channel now owns. A sector track
	/// overrides the main track, and "stop" in any letter case removes the current track and
	/// returns empty. With both empty, the current track is kept. Current "A", sector "", main "B"
	/// removes A, plays B and returns "B".
	/// </summary>
	private string _UpdatePlaySound(string current_sound, string sector_sound, string main_sound) {
		if (sector_sound.Length > 0) {
			if (string.Compare(sector_sound, "stop", true) == 0) {
				if( current_sound.Length > 0 ) {
					fcSoundManager.Instance.RemoveSound(current_sound, 0.5f);
				}
				return string.Empty;
			}
			if (current_sound != sector_sound && current_sound.Length > 0) {
				fcSoundManager.Instance.RemoveSound(current_sound, 0.5f);
			}

			current_sound = sector_sound;
		} else if (main_sound.Length > 0) {
			if (current_sound != main_sound && current_sound.Length > 0) {
				fcSoundManager.Instance.RemoveSound(current_sound, 0.5f);
			}

			current_sound = main_sound;
		}

		// Playback starts only when the track is not already playing, so re-entering a sector with
		// the same track does not restart it.
		if (current_sound.Length > 0 && fcSoundManager.Instance.IsPlayingSound(current_sound) == false) {
			fcSoundManager.Instance.PlaySound(current_sound, false, 1);
		}

		return current_sound;
	}

	/// <summary>
	/// Records the new sector and updates both music channels, falling back to the map tracks when
	/// the sector is not found. Once walls exist, it hides the walls between the previous and new
	/// sector, destroys every sector event object, and spawns the new sector's prefab events whose
	/// state is not Active.
	/// </summary>
	public void UpdateObstacleAndSound(int index, int prev_sector_index) {
		_current_sector_index = index;
		if (_map_data != null) {
			fcMapInfoSector sector = _map_data.FindSector(index);
			_bgm_sound_name = _UpdatePlaySound(_bgm_sound_name, sector != null ? sector._BGM : string.Empty, _map_data._bgm_name);
			_bgm2_sound_name = _UpdatePlaySound(_bgm2_sound_name, sector != null ? sector._BGM2 : string.Empty, _map_data._bgm2_name);
		}

		if (_obstacle_list == null) {
			return;
		}

		// The previous sector index is passed as the first gate and the new one as the second; see
		// the gate rule below.
		ActiveObstacle( prev_sector_index, index, false );

		foreach(GameObject object_item in _sector_event_objects.Values)
		{
			GameObject.Destroy(object_item);
		} 
		_sector_event_objects.Clear();

		for( int i = 0; i < _map_data._event_group_list.Count; i ++ )
		{
			fcMapEventGroupData group_data = _map_data._event_group_list[i];
			if( group_data._sector_index != _current_sector_index ) {
				continue;
			}

			for( int j = 0; j < group_data._event_data_list.Count; j ++ )
			{
				fcMapEventData item = group_data._event_data_list[j];
				if( item._display_type == fcE_MapEvent_Display_Type.None || item._state == fcE_MapEvent_State.Active ) {
					continue;
				}

				if( item._display_type != fcE_MapEvent_Display_Type.Prefab || item._display_name.Length == 0 ) {
					continue;
				}

				GameObject spawned_object = null;
				// The dictionary was just emptied, so this branch is only taken when two events in
				// the sector share a hash code; the later one then reactivates the earlier object.
				if( _sector_event_objects.TryGetValue( item._hash_code, out spawned_object ) ) {
					spawned_object.SetActive(true);
					continue;
				}

				GameObject res_object = fcResourceManager.Instance.LoadPrefab(item._display_name);
				if( res_object != null ) {
					GameObject new_object = (GameObject)GameObject.Instantiate(res_object, item._position, Quaternion.identity);
					_sector_event_objects.Add( item._hash_code, new_object );
				}
			}
		}
	}

	/// <summary>
	/// Returns a copy of [min, max], or an empty array when no map info is loaded or fewer than two
	/// obstacles gave bounds.
	/// </summary>
	public Vector2[] GetMapInfoSize() {
		if( _map_info == null ) {
			return new Vector2[0];
		}

		if( _map_size.Count == 0 ) {
			return new Vector2[0];
		}

		return _map_size.ToArray();
	}

	/// <summary>
	/// Fades one wall in or out over the 1 argument, ignoring out-of-range indexes. An existing
	/// wall already showing the requested state is left alone, so its fade is not restarted. An
	/// empty slot gets a new wall only when activating. It needs _obstacle_list from
	/// CreateGameObject.
	/// </summary>
	public void ActiveObstacle( int obstacle_index, bool active ) {
		List<fcMapInfoObstacle> elements = _map_info.GetElementList<fcMapInfoObstacle>();
		if( obstacle_index < 0 || obstacle_index >= elements.Count ) {
			return;
		}

		fcMapInfoObstacle data_obstacle = elements[ obstacle_index ];
		if( data_obstacle == null ) {
			return;
		}

		if( _obstacle_list[obstacle_index] != null ) {
			fcTimer_ObjectAlpha object_timer = _obstacle_list[obstacle_index].GetComponent<fcTimer_ObjectAlpha>();
			if( object_timer != null && object_timer.p_is_show == active ) {
				return;
			}
			// Only direct children get their own fade, followed by the wall root.
			foreach( Transform item in _obstacle_list[obstacle_index].transform ) {
				fcTimer_ObjectAlpha.Begin(item.gameObject, 1f, active);
			}
			fcTimer_ObjectAlpha.Begin(_obstacle_list[obstacle_index], 1f, active);
		} else {
			if (active) {
				_obstacle_list[obstacle_index] = _CreateObstacleEffect(data_obstacle);
			}
		}
	}

	/// <summary>
	/// Applies the state to each wall whose two gate entries match the given sector indexes. With
	/// equal indexes, any wall touching that sector matches; otherwise both indexes must appear on
	/// the wall. With walls (1,2) and (2,3), gates 1 and 2 match only (1,2), while 2 and 2 match
	/// both.
	/// </summary>
	public void ActiveObstacle( int gate_index_first, int gate_index_second, bool active ) {
		bool is_remain_current = (gate_index_first == gate_index_second);

		List<fcMapInfoObstacle> elements = _map_info.GetElementList<fcMapInfoObstacle>();
		for( int i = 0; i < elements.Count; i ++ )
		{
			fcMapInfoObstacle data_obstacle = elements[i];
			if( data_obstacle == null ) {
				continue;
			}

			bool is_first = false;
			bool is_second = false;

			// Each index is compared against both gate entries, so the order of a wall's two
			// entries does not matter.
			for( int j = 0; j < 2; j ++ )
			{
				if( is_first == false ) {
					is_first = ( gate_index_first == data_obstacle._sector_gate[j] );
				}
				if( is_second == false ) {
					is_second = ( gate_index_second == data_obstacle._sector_gate[j] );
				}
			}

			// 현재 영역은 다음영역설정~ next 영역도 이전 영역으로 이동하는경우를 포함한다. (동시등장)
			// next 영역은 현재영역의 장벽을 없앤다. ( 왕복하는 경우 다음영역의 장벽도 사라진다. )
			bool is_active = false;
			if( is_remain_current ) {
				is_active = is_first || is_second;
			} else {
				is_active = is_first && is_second;
			}

			if( is_active ) {
				ActiveObstacle( i, active );
			}
		}
	}

	/// <summary>
	/// For events in the group with the given hash, Prefab display and a non-empty name, it toggles
	/// the spawned object, or spawns it when activating. Deactivating an event that was never
	/// spawned does nothing. Unlike the sector change, the event's state is not checked here.
	/// </summary>
	private void _ActiveMapEvent(uint hash_code, bool active, fcMapEventGroupData group_data, Dictionary<uint, GameObject> event_objects )
	{
		for( int i = 0; i < group_data._event_data_list.Count; i ++ )
		{ 
			fcMapEventData item = group_data._event_data_list[i];
			if( item._hash_code != hash_code ) {
				continue;
			}

			if( item._display_type == fcE_MapEvent_Display_Type.None ) {
				continue;
			}

			if( item._display_type != fcE_MapEvent_Display_Type.Prefab || item._display_name.Length == 0 ) {
				continue;
			}


			GameObject spawned_object = null;
			if( event_objects.TryGetValue( item._hash_code, out spawned_object ) ) {
				spawned_object.SetActive(active);
				continue;
			}
			if( active ) {
				GameObject res_object = fcResourceManager.Instance.LoadPrefab(item._display_name);
				if( res_object != null ) {
					GameObject new_object = (GameObject)GameObject.Instantiate(res_object, item._position, Quaternion.identity);
					event_objects.Add( item._hash_code, new_object );
				}
			}
		}
	}

	/// <summary>
	/// Groups of sector 0 are stage-wide and use the global dictionary, so their objects survive
	/// sector changes. Groups of the current sector use the sector dictionary, and groups of other
	/// sectors are ignored.
	/// </summary>
	public void ActiveMapEvent( uint hash_code, bool active ) {
		if( _map_data == null ) {
			return;
		}

		for( int i = 0; i < _map_data._event_group_list.Count; i ++ )
		{
			fcMapEventGroupData group_data = _map_data._event_group_list[i];

			// Create Zero = Stage
			if( group_data._sector_index == 0 ) {
				_ActiveMapEvent( hash_code, active, group_data, _global_event_objects );
				continue;
			}

			// Create Search Current Sector
			if( group_data._sector_index == _current_sector_index ) {
				_ActiveMapEvent( hash_code, active, group_data, _sector_event_objects );
				continue;
			}			
		}
	}

	/// <summary>
	/// Finds the first event with the hash that has a CutScene execution, matched by the enum's
	/// name as a string. The scene plays at the event position unless _string_param1 names a scene
	/// object that GameObject.Find locates; its position is then used, and its rotation too when
	/// _bool_param is set. The method returns after the first cut scene in this group.
	/// </summary>
	private void _PlayCutScene(uint hash_code, fcMapEventGroupData group_data, Dictionary<uint, GameObject> event_objects ) {
		for( int i = 0; i < group_data._event_data_list.Count; i ++ ) {
			fcMapEventData item = group_data._event_data_list[i];
			if( item._hash_code != hash_code ) {
				continue;
			}

			for( int j = 0; j < item._executions.Count; j ++ ) {
				if( item._executions[j]._execution_type == fcE_MapEvent_Execution_Type.CutScene.ToString() ) {
					Quaternion quat = Quaternion.identity;
					Vector3 pos = item._position;
					if( item._executions[j]._string_param1.Length > 0 ) {
						GameObject game_object = GameObject.Find( item._executions[j]._string_param1 );
						if( game_object != null ) {
							pos = game_object.transform.position;

							if( item._executions[j]._bool_param ) {
								quat = game_object.transform.rotation;
							}
						}
					}
					fcCutSceneManager.Instance.PlayCutScene( item._executions[j]._string_param, item._executions[j]._float_param, pos, quat );
					return;
				}
			}
		}
	}

	/// <summary>
	/// Each stage-wide group and each current-sector group is searched separately, so a hash
	/// present in several of them can start more than one cut scene.
	/// </summary>
	public void PlayCutScene(uint hash_code) {
		if (_map_data == null) {
			return;
		}

		for (int i = 0; i < _map_data._event_group_list.Count; i++) {
			fcMapEventGroupData group_data = _map_data._event_group_list[i];

			// Create Zero = Stage
			if (group_data._sector_index == 0) {
				_PlayCutScene(hash_code, group_data, _global_event_objects);
			}
			// Create Search Current Sector
			else if (group_data._sector_index == _current_sector_index) {
				_PlayCutScene(hash_code, group_data, _sector_event_objects);
			}
		}
	}

	/// <summary>
	/// Removes both tracks but keeps their names, so PlayBGM can restart them; IBL exposure
	/// updating also stops when that instance exists.
	/// </summary>
	public void StopBGM() {
		if (_bgm_sound_name.Length > 0) {
			fcSoundManager.Instance.RemoveSound(_bgm_sound_name, 0.5f);
		}
		if (_bgm2_sound_name.Length > 0) {
			fcSoundManager.Instance.RemoveSound(_bgm2_sound_name, 0.5f);
        }
        if (fcIBL.Instance != null)
        {
            fcIBL.Instance.StopUpdateExposure();
        }
    }

	/// <summary>
	/// Restarts each stored track that is not already playing; channels with no name stay silent.
	/// </summary>
	public void PlayBGM() {
		if (_bgm_sound_name.Length > 0 && fcSoundManager.Instance.IsPlayingSound(_bgm_sound_name) == false) {
			fcSoundManager.Instance.PlaySound(_bgm_sound_name, false, 1);
		}
		if (_bgm2_sound_name.Length > 0 && fcSoundManager.Instance.IsPlayingSound(_bgm2_sound_name) == false) {
			fcSoundManager.Instance.PlaySound(_bgm2_sound_name, false, 1);
		}
	}

	#region Battle Ui
	/// <summary>
	/// Treats the first two minimap markers as opposite corners, and any further markers are
	/// ignored. Markers (0,0,10) and (20,0,-30) give center (10,-10) and size (20,40). With fewer
	/// than two markers it returns false and leaves both ref values unchanged.
	/// </summary>
	public bool GetMiniMapSize(ref Vector2 center_pos, ref Vector2 size) {
		List<fcMapInfoMiniMapSize> element_list = _map_info.GetElementList<fcMapInfoMiniMapSize>();
		if (element_list.Count < 2) {
			return false;
		}

		Vector3 dif_pos = element_list[1]._position - element_list[0]._position;
		Vector3 c_pos = element_list[0]._position + dif_pos * 0.5f;

		center_pos.x = c_pos.x;
		center_pos.y = c_pos.z;
		size.x = Mathf.Abs(dif_pos.x);
		size.y = Mathf.Abs(dif_pos.z);

		return true;
	}
	#endregion

	#region Camera
	/// <summary>
	/// Same corner computation as the minimap, applied to the first two camera-bound markers.
	/// </summary>
	public bool GetCameraBound(ref Vector2 center_pos, ref Vector2 size) {
		List<fcMapInfoCameraBound> element_list = _map_info.GetElementList<fcMapInfoCameraBound>();
		if (element_list.Count < 2) {
			return false;
		}

		Vector3 dif_pos = element_list[1]._position - element_list[0]._position;
		Vector3 c_pos = element_list[0]._position + dif_pos * 0.5f;

		center_pos.x = c_pos.x;
		center_pos.y = c_pos.z;
		size.x = Mathf.Abs(dif_pos.x);
		size.y = Mathf.Abs(dif_pos.z);

		return true;
	}
	#endregion
}
