/*
 * Shows one reward slot in a result list and reveals it with a scale tween and a fade-in. SetData
 * copies the display values from a reward record, looking up item or skill data by the reward
 * value, and turns the collider off. SetIndex must come next: it uses the stored type to choose
 * which icon and background are active, sets the draw depths and hooks OnFinish to the tween. Show
 * starts the tween, may scroll the list, and makes every widget opaque 0.1 seconds later. When the
 * tween ends, OnFinish turns the collider back on and adds the hit and grade effects.
 */
using UnityEngine;
using Data;

public class fcUIB_ResultShowItem : MonoBehaviour {

	private fcE_REWARD_TYPE _type;
	private string _icon_name;
	private string _item_name;
	private int _count;
	private int _item_level;
	private fcE_ITEM_GRADE _grade;
	private fcE_ITEM_SKILLSTONE_TYPE _run_type;
	private int _angel_stone_key;
	private bool _is_show_level;

	private TweenScale _ts;
	private UISprite _bg;
	private UISprite _as_bg;
	private UITexture _icon;
	private UITexture _as_icon;
	private UILabel _name;
	private UILabel _lbl_count;
	private fcEffectObject _eo;

	private int _index;
	private bool _is_equip_item;
	// Use this for initialization
	void Awake () {
		_ts = gameObject.GetComponent<TweenScale> ();
		fcGameObject.FindComponent<UITexture> (gameObject, "Icon", ref _icon);
		fcGameObject.FindComponent<UITexture>(gameObject, "AngelStoneIcon", ref _as_icon);
		fcGameObject.FindComponent<UISprite> (gameObject, "AngelStoneBG", ref _as_bg);
		fcGameObject.FindComponent<UISprite> (gameObject, "BG", ref _bg);
		fcGameObject.FindComponent<UILabel> (gameObject, "ItemName", ref _name);
		fcGameObject.FindComponent<UILabel> (gameObject, "Count", ref _lbl_count);

		// The tween starts disabled and every widget starts transparent, so nothing is visible
		// until Show enables the tween and Alpha runs.
		_ts.duration = 0.4f;
		_ts.enabled = false;
		_icon.alpha = 0f;
		_as_icon.alpha = 0f;
		_bg.alpha = 0f;
		_as_bg.alpha = 0f;
		_name.alpha = 0f;
		_lbl_count.alpha = 0f;
	}

	public void SetData(fcRewardData rd)
	{
		_type = rd.type;
		_count = rd.count;
		// Only the item branch can set this to true, so every other reward type keeps it false and
		// shows its count.
		_is_equip_item = false;

		if (rd.type == fcE_REWARD_TYPE.Item)
		{
			fcDataInfoItem item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(rd.value, fcE_DATAINFO_TYPE.Item);
			if (item_data == null)
			{
				return;
			}
			
			_icon_name = item_data._resouce_icon;
			_grade = item_data.p_item_grade;
			_item_name = item_data._name;
			_item_level = item_data._equip_level;
			_is_show_level = item_data.p_is_equip_item || item_data.p_is_use_item;
			_is_equip_item = item_data.p_is_equip_item;
		}
		else if (rd.type == fcE_REWARD_TYPE.AngelStone)
		{
			fcDataInfoSkill skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(rd.value, fcE_DATAINFO_TYPE.Skill);
			if (skill_data == null)
			{
				return;
			}
			_icon_name = skill_data._icon_name;
			_run_type = skill_data._item_skillstone_type;
			_item_name = skill_data._name;
			_angel_stone_key = rd.value;
		}
		// The collider stays off until OnFinish runs at the end of the reveal tween.
		gameObject.GetComponent<Collider>().enabled = false;
	}

	public void SetIndex(int index)
	{
		_index = index;
		// Each slot takes three depth steps. For index 2 the background is 6, the icon and name
		// are 7 and the angel stone background is 8, so later slots draw above earlier ones.
		int index_depth = index * 3;
		_icon.gameObject.SetActive (false);
		_as_icon.gameObject.SetActive (false);
		_as_bg.gameObject.SetActive (false);
		_bg.depth = index_depth;
		_name.depth = index_depth + 1;
		if( _type == fcE_REWARD_TYPE.AngelStone )
		{
			_as_icon.gameObject.SetActive (true);
			_as_bg.gameObject.SetActive (true);
			_as_bg.spriteName = "BTN_" + _run_type.ToString() + "SkillStoneBG";
			fcSingleton<fcUIManager>.Instance.CreateTexture (_as_icon, _icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
			_as_bg.depth = index_depth + 2;
			_as_icon.depth = index_depth + 1;

			fcDataInfoSkill skill_info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_angel_stone_key, fcE_DATAINFO_TYPE.Skill);
			if(skill_info == null)
			{
				return;
			}
			_name.text = fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(skill_info, false);
		}
		else
		{
			_icon.gameObject.SetActive (true);
			_icon.depth = index_depth + 1;
			fcSingleton<fcUIManager>.Instance.CreateTexture (_icon, _icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
			if(_is_show_level)
			{
				_name.text = "Lv." + _item_level.ToString() + " " + _item_name;
			}
			else
			{
				_name.text = _item_name;
			}
			_name.color = fcItemManager.GetItemGradeColor(_grade);
		}
		// Setting color above also set alpha, so the grade colour is kept but alpha goes back to
		// zero, and the name stays hidden until Alpha runs.
		_name.color = new Color (_name.color.r, _name.color.g, _name.color.b, 0f);
		if(_is_equip_item == false)
		{
			_lbl_count.text = _count.ToString();
		}
		else
		{
			_lbl_count.text = string.Empty;
		}
		EventDelegate.Add (_ts.onFinished, OnFinish);
	}

	public void Show(fcUIScrollViewMove move, int max_cout)
	{
		_ts.enabled = true;
		_bg.spriteName = (_grade == fcE_ITEM_GRADE.Legend) ? "ItemLegendSlot" : "ItemSlot";
		_bg.MakePixelPerfect ();
		// The view only scrolls when there are more rewards than fit. With SHOW_ITEM_COUNT 5, w =
		// (index-1)/4 and last = 4w+1, so indices 1, 5 and 9 move it, and so does index
		// max_cout-1.
		if(max_cout > fcUIB_Result_ShowItem.SHOW_ITEM_COUNT)
		{
			int w = (_index - 1) / (fcUIB_Result_ShowItem.SHOW_ITEM_COUNT - 1);
			int last = fcUIB_Result_ShowItem.SHOW_ITEM_COUNT * w - (w - 1);
			if(last == _index || _index == (max_cout - 1))
			{
				move.Move(_index);
			}
		}
		Invoke ("Alpha", 0.1f);
	}

	public void Alpha()
	{
		_icon.alpha = 1f;
		_as_icon.alpha = 1f;
		_bg.alpha = 1f;
		_as_bg.alpha = 1f;
		_name.alpha = 1f;
		_lbl_count.alpha = 1f;
		 
	}

	void OnFinish()
	{
		// Any earlier grade effect is destroyed first so repeated finishes don't stack them; the
		// hit effect isn't stored, so it isn't removed here.
		if( _eo != null )
		{
			Destroy(_eo.gameObject);
		}
		GetComponent<Collider>().enabled = true;
		fcSingleton<fcEffectManager>.Instance.CreateUIEffect (fcE_EFFECT_TYPE.UIDropItemBoxItemHit_Box, gameObject, 100);

		// Only Epic and Legend grades get a lasting grade effect.
		if( _grade == fcE_ITEM_GRADE.Epic )
		{
			_eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect (fcE_EFFECT_TYPE.UIDropItemBoxItemGrade1, gameObject, 100);
		}
		else if( _grade == fcE_ITEM_GRADE.Legend )
		{
			_eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect (fcE_EFFECT_TYPE.UIDropItemBoxItemGrade2, gameObject, 100);

		}
	}
}
