/*
 * Shows a toggleable minimap. Show loads the mission's minimap texture when it has changed and
 * derives a per-axis scale from world units to UI units. Update places the hero icon and one icon
 * per tracked character each frame. It hides enemy icons that are not targetable or are out of
 * range, and it removes entries whose character has died or whose icon is gone. AddData and
 * DeleteData keep the icon list and the list of friendly characters used for range checks. Ping
 * effects are destroyed the next time the map is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIB_Minimap : MonoBehaviour
{
	private UITexture _bg;

	private fcUITween _tw;
	public fcUIB_Radar m_radar;

	private List<fcMobInfo> _mob_info_list = new List<fcMobInfo>();
	/// <summary>
	/// A reusable buffer, so entries are removed after the foreach in Update instead of during it.
	/// </summary>
	private List<fcMobInfo> _remove_list = new List<fcMobInfo>();
	private Vector2 _map_size = Vector2.zero;
	/// <summary>
	/// UI units per world unit on each axis, set in Show and applied in Update.
	/// </summary>
	private Vector2 _rate;
	/// <summary>
	/// The same 130° z rotation that Awake applies to the UI root. Update uses it to turn the
	/// hero's facing into the rotated map's frame.
	/// </summary>
	private Quaternion _rotate;

	private UISprite _hero_icon;

	/// <summary>
	/// Same-team hero classes and guild towers. CheckDistance uses their positions as extra points
	/// for revealing enemies.
	/// </summary>
	List<fcCharacter>	_my_team = new List<fcCharacter>();

	private Vector3 _scale;

	/// <summary>
	/// World origin of the minimap area, with x in x and z in z. Update subtracts it before
	/// scaling.
	/// </summary>
	private Vector3 _map_pos;

	private List<fcEffectObject> _ping_list = new List<fcEffectObject>();

	public bool p_is_show { get { return gameObject.activeSelf; } }

	void Awake()
	{
		fcGameObject.FindComponent<UISprite>(gameObject, "Hero", ref _hero_icon);
		fcGameObject.FindComponent<UITexture>(gameObject, "BG", ref _bg);
		fcGameObject.FindComponent<fcUITween>(gameObject, "UI", ref _tw, true);
		// Rotates the map root by 130° around z and starts hidden, so Show controls when it
		// appears.
		_tw.transform.Rotate(0f, 0f, 130f);
		_rotate = Quaternion.AngleAxis(130f, new Vector3(0f, 0f, 1f));
		_scale = _bg.transform.localScale;

		gameObject.SetActive(false);
	}

	public bool Toggle()
	{
		// Returns the new state. Hiding is animated, and the object is deactivated only when the
		// reverse tween ends.
		bool show = !gameObject.activeSelf;
		Show(show);
		return show;
	}

	private void Show(bool show)
	{
		if (show == true)
		{
			// 핑꺼 지우기
			foreach(var obj in _ping_list)
			{
				if(obj != null)
				{
					fcSingleton<fcEffectManager>.Instance.DestroyEffect(obj);
				}
			}
			_ping_list.Clear();



			fcDataInfoMission temp = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
			if (temp == null)
				return;

			Vector2 mapPos = Vector2.zero;
			// 캐릭터 미니맵 전용 월드 위치 구하기
			fcSingleton<fcStageManager>.Instance.GetMiniMapSize(ref mapPos, ref _map_size);
			_map_pos.x = mapPos.x;
			_map_pos.z = mapPos.y;

			
			bool bLoadMap = false;
			// The texture is reloaded only when the mission's minimap name differs from the
			// current texture's name, or when there is no texture.
			if (_bg.mainTexture != null)
			{
				if (temp._mini_map != _bg.mainTexture.name)
				{
					_bg.mainTexture = null;
					bLoadMap = true;
				}
			}
			else
				bLoadMap = true;


			if (bLoadMap == true)
				fcSingleton<fcUIManager>.Instance.CreateTexture(_bg, temp._mini_map, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);

			// For example, a 256-wide texture over a map 128 world units wide at scale 1 gives 2
			// UI units per world unit.
			_rate.x = (_bg.width / _map_size.x);
			_rate.y = (_bg.height / _map_size.y);
			_rate.x *= _scale.x;
			_rate.y *= _scale.y;

			gameObject.SetActive(true);
			_tw.Forward(delegate () { });
		}
		else
		{
			_tw.Reverse(delegate () { gameObject.SetActive(false); });
		}
	}

	public void ResetData()
	{
		foreach (var kv in _mob_info_list)
		{
			if (kv.item != null)
				Destroy(kv.item);
		}
		_mob_info_list.Clear();

		_my_team.Clear();
	}

	/// <summary>
	/// Skips the player's own hero and any character already tracked. Otherwise it creates an icon
	/// using the radar's sprite for that character. Teammates whose type is Wizard or lower in the
	/// enum, or GuildTower, also join _my_team.
	/// </summary>
	public void AddData(fcCharacter character)
	{
		if (character.p_battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid)
			return;

		// 리스트에 변동이 없으면 처리 중지
		fcMobInfo find_temp = _mob_info_list.Find(item => item.mob == character);
		if (find_temp != null)
			return;


		GameObject item = fcSingleton<fcUIManager>.Instance.CreateUI(_hero_icon.gameObject.transform.parent, "MinimapItem");
		item.SetActive(true);

		// 해당 캐릭터 프리팹에서 출력되는 스프라이트 이미지로 변경
		UISprite icon = null;
		fcGameObject.FindComponent<UISprite>(item, "Icon", ref icon, false);
		if (icon != null)
		{
			icon.spriteName = m_radar.GetSprite(character);
			icon.MakePixelPerfect();
		}

		fcMobInfo item2 = new fcMobInfo(item, character);
		_mob_info_list.Add(item2);


		if (character.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
		{
			if (character.p_data_character._character_type <= fcE_CHARACTER_TYPE.Wizard ||
				character.p_data_character._character_type == fcE_CHARACTER_TYPE.GuildTower)
			{
				_my_team.Add(character);
			}
		}
	}

	public void DeleteData(fcCharacter character)
	{
		fcMobInfo item = _mob_info_list.Find(item2 => item2.mob == character);
		if (item != null)
		{
			if(item.item != null)
				Destroy(item.item);
			_mob_info_list.Remove(item);
		}

		_my_team.Remove(character);
	}

	void Update()
	{
		// The icon position is (world position − origin) × rate, with world x and z becoming UI x
		// and y. For example, the hero at x 110, z 60 with origin 100, 50 and rate 2 sits at (20,
		// 20).
		Vector3 pos = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position - _map_pos;
		pos.x *= _rate.x;
		pos.z *= _rate.y;

		// The facing is negated, moved into the x–y plane and rotated by the same 130° as the map
		// root.
		Vector3 look = -fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_dir;
		
        _hero_icon.gameObject.transform.up = _rotate * new Vector3(look.x, look.z, 0f);

        _hero_icon.gameObject.transform.localPosition = new Vector3(pos.x, pos.z, 0f);

		// The reveal range is 80% of the radar's first radius.
		float temp = fcUIB_Radar._RADIUS_1 * 0.8f;
		_remove_list.Clear();
		foreach (var mob in _mob_info_list)
		{
			if (mob.item == null)
			{
				_remove_list.Add(mob);
				continue;
			}

			if (mob.mob.p_live == false)
			{
				// Dead player heroes keep their entry and are only hidden. Other dead characters
				// are queued for removal.
				if (mob.mob.p_IsPlayerHero)
				{
					mob.item.SetActive(false);
				}
				else
				{
					_remove_list.Add(mob);
				}
				
				continue;
			}

			// Enemies other than guild towers are hidden when they are not targetable, or when no
			// living friendly is in range and the player is not an observer.
			if (mob.mob.p_team_id != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id &&
				mob.mob.p_data_character._character_type != fcE_CHARACTER_TYPE.GuildTower )
			{
				if ((CheckDistance(mob.mob, temp) == false && fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer == false) ||
					mob.mob.IsTarget() == false)
				{
					mob.item.SetActive(false);
					continue;
				}
			}

			mob.item.SetActive(true);

			Vector3 pos2 = mob.mob.p_Position - _map_pos;
			pos2.x *= _rate.x;
			pos2.z *= _rate.y;

			mob.item.transform.localPosition = new Vector3(pos2.x, pos2.z, 0f);
		}

		foreach(var mob in _remove_list)
		{
			if(mob.item != null)
				Destroy(mob.item);

			_mob_info_list.Remove(mob);
		}
		_remove_list.Clear();
	}

	/// <summary>
	/// Measures on server positions: first from the player's hero, then from each living member of
	/// _my_team. It returns true at the first one within range.
	/// </summary>
	private bool CheckDistance(fcCharacter mob, float temp)
	{
		Vector2 pos = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_server_position - mob.p_server_position;
		if (pos.magnitude <= temp)
			return true;

		foreach(var hero in _my_team)
		{
			if (hero.p_live == false)
				continue;
			pos = hero.p_server_position - mob.p_server_position;
			if (pos.magnitude <= temp)
				return true;
		}
		return false;
	}

	public void Clear()
	{
		// Unlike ResetData, this leaves the icon objects and _my_team in place.
		_mob_info_list.Clear();
	}

	public void ShowHeroIcon(bool is_show)
	{
		if (_hero_icon != null)
			_hero_icon.gameObject.SetActive(is_show);
	}

	/// <summary>
	/// Works only while the map is shown. It puts a ping effect on the icon of the first tracked
	/// entry with that battle uid and a live icon, and keeps the effect so Show can destroy it
	/// later.
	/// </summary>
	public void SetPingObject(int battle_uid)
	{
		if (p_is_show == false)
			return;

		foreach (var item in _mob_info_list)
		{
			if (item.mob.p_battle_uid != battle_uid)
				continue;

			if (item.item == null)
				continue;

			fcEffectObject ping = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.MiniMapPing, item.item, 100, 1f);
			_ping_list.Add(ping);

			break;
		}
	}

}
