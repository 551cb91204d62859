/*
 * Tracks a drag gesture that links sector buttons into a path from a start sector to an end
 * sector, drawing line widgets and selection effects as it goes. AddStart and AddEnd register the
 * endpoints, with AddStart also setting the parent and reading offsets through Init, while
 * AddSector registers the candidate sectors. Drag then begins a gesture if the pointer is on a
 * start sector. Update, run per frame while dragging, stretches the live line to the pointer and
 * appends each newly hovered valid sector, mirroring its index into the parent's p_selected list.
 * Reaching an end sector sets p_complete, and DragEnd discards an incomplete path, while a
 * completed one stays until the next Drag or Clear.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;


public class fcUIM_Sector_Selector
{
	/// <summary>
	/// Pairs a sector with the effect spawned on it, so the effect can be destroyed when the
	/// selection is cleared.
	/// </summary>
	class fcSelectInfo
	{
		public fcInner_Sector_info info;
		public fcEffectObject eo;
	}
	fcUIM_Stage_Sector _parent;
	private List<fcInner_Sector_info> _sector_list = new List<fcInner_Sector_info>();
	/// <summary>
	/// Sectors picked during the current drag, in visiting order; its Count decides which sound
	/// Update plays.
	/// </summary>
	private List<fcSelectInfo> _select_list = new List<fcSelectInfo>();
	private List<fcSelectInfo> _start_list = new List<fcSelectInfo>();
	private List<fcSelectInfo> _end_list = new List<fcSelectInfo>();
	/// <summary>
	/// The sector the live line starts from; while it is null, Update does nothing.
	/// </summary>
	fcInner_Sector_info _cur_sector;
	fcUIM_Stage_Sector_Line _cur_line;
	private bool _dragging = false;
	private bool _complete = false;
	public bool p_complete { get { return _complete; } }
	/// <summary>
	/// Offset added to each sector's local position so sectors and the pointer share one coordinate
	/// space; set by Init.
	/// </summary>
	Vector3 _add_pos;
	GameObject _line_attack = null;
	/// <summary>
	/// Every line made by CreateLine, including the live one, so _Clear can destroy them all.
	/// </summary>
	List<fcUIM_Stage_Sector_Line> _line_effect_list = new List<fcUIM_Stage_Sector_Line>();
	public void AddSector(fcInner_Sector_info sector)
	{
		_sector_list.Add(sector);
		
	}
	/// <summary>
	/// Without a parent, _add_pos and _line_attack keep their earlier values; _add_pos is the
	/// Sector_Stage child's local position plus its parent's y offset.
	/// </summary>
	void Init()
	{
		if (_parent == null)
			return;

		var pos = fcGameObject.FindChild(_parent.gameObject, "Sector_Stage");
		_add_pos = pos.transform.localPosition;
		_add_pos.y += pos.transform.parent.localPosition.y;
		_line_attack = fcGameObject.FindChild(_parent.gameObject, "LineEffect");
	}

	

	/// <summary>
	/// Must run before any line is created, since Init sets _line_attack; the start effect stays
	/// until Clear destroys it.
	/// </summary>
	public void AddStart(fcInner_Sector_info start, fcUIM_Stage_Sector parant)
	{
		_parent = parant;
		_cur_sector = start;
		Init();

		fcSelectInfo newinfo = new fcSelectInfo();
		newinfo.info = start;
		newinfo.eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UISector_S_E, start._sector_obj, fcUIM_Stage_Sector.EFFECT_DEPTH);
		_start_list.Add(newinfo);
	}

	/// <summary>
	/// End sectors get no effect here; Drag creates their effects each time a gesture begins.
	/// </summary>
	public void AddEnd(fcInner_Sector_info end)
	{
		fcSelectInfo newinfo = new fcSelectInfo();
		newinfo.info = end;
		_end_list.Add(newinfo);
	}

	/// <summary>
	/// Start effects are destroyed here, while _Clear handles selection, end and line objects, so
	/// _end_list is emptied only after _Clear has used it.
	/// </summary>
	public void Clear()
	{
		_sector_list.Clear();
		foreach (var info in _start_list)
		{
			if (info.eo != null)
				GameObject.Destroy(info.eo.gameObject);
		}
		_start_list.Clear();
		_Clear();
		_end_list.Clear();
	}

	/// <summary>
	/// Clearing _complete first makes DragEnd wipe any finished path.
	/// </summary>
	public void Reset()
	{
		_complete = false;
		DragEnd();
	}

	/// <summary>
	/// Destroys end effects but keeps the _end_list entries, so the same ends serve the next Drag.
	/// </summary>
	private void _Clear()
	{
		fcSingleton<fcLineRenderer>.Instance.Clear();
		foreach (var info in _select_list)
		{
			if (info.eo != null)
				GameObject.Destroy(info.eo.gameObject);
		}
		_select_list.Clear();
		_dragging = false;
		_complete = false;
		foreach (var info in _end_list)
		{
			if (info.eo != null)
				GameObject.Destroy(info.eo.gameObject);
		}
		foreach( var line in _line_effect_list)
		{
			GameObject.Destroy(line.gameObject);
		}
		_line_effect_list.Clear();
	}

	/// <summary>
	/// A completed path is discarded when a new drag starts; the pointer is then hit-tested against
	/// start sectors within half the collider width, e.g. a 100-wide box accepts points within 50
	/// of its centre.
	/// </summary>
	public void Drag()
	{
		if( _complete)
		{
			_Clear();
			_parent.p_selected.Clear();
		}
		_dragging = true;

		// A fresh live line is made even if no start sector is hit, in which case _cur_sector
		// stays null.
		_cur_line = CreateLine();
		_cur_sector = null;

		foreach (var info in _end_list)
		{
			info.eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UISector_S_E, info.info._sector_obj, fcUIM_Stage_Sector.EFFECT_DEPTH);
		}

		// Subtracting the parent position puts the pointer in the same space as sector positions
		// plus _add_pos.
		var pastpos = fcSingleton<fcUIManager>.Instance.p_stage_ui.p_sector.p_parent_pos;
		var mousepos = fcSingleton<fcUIManager>.Instance.GetScreenMousePos() - pastpos;

		foreach (var info in _start_list)
		{
			var pos = mousepos -  ( info.info._sector_obj.transform.localPosition +_add_pos);
			var boxcol = info.info._sector_obj.GetComponent<Collider>() as BoxCollider;
			if (boxcol == null) continue;
			
			if (pos.magnitude < boxcol.size.x*0.5f)
			{
				_cur_sector = info.info;
				_parent.p_selected.Add(info.info._sector_index);
				break;
			}
		}
	}



	/// <summary>
	/// Parents the line under the LineEffect object, so Init must have run first.
	/// </summary>
	fcUIM_Stage_Sector_Line CreateLine()
	{
		var new_line = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Stage_Sector_Line>(_line_attack.transform, "fcUIM_Sector_Line", true);
		_line_effect_list.Add(new_line);
		return new_line;
	}


	/// <summary>
	/// Releasing without reaching an end wipes the partial path and the parent's selection.
	/// </summary>
	public void DragEnd()
	{
		
		_dragging = false;
		if (_complete == false)
		{
			_Clear();
			if (_parent != null)
			{
				_parent.p_selected.Clear();
			}
		}
	}

	/// <summary>
	/// Each frame hit-tests every registered sector; an already picked sector is skipped, so a path
	/// never visits a sector twice.
	/// </summary>
	public void Update()
	{

		if (_dragging == false || _cur_sector == null)
			return;

		var pastpos = fcSingleton<fcUIManager>.Instance.p_stage_ui.p_sector.p_parent_pos;

		var mousepos = fcSingleton<fcUIManager>.Instance.GetScreenMousePos() - pastpos;

		_cur_line._start = _cur_sector._sector_obj.transform.localPosition + _add_pos;
		_cur_line._end = mousepos;
		{
			foreach (var info in _sector_list)
			{
				var pos = mousepos - (info._sector_obj.transform.localPosition +_add_pos);
				var boxcol = info._sector_obj.GetComponent<Collider>() as BoxCollider;
				if (boxcol == null) continue;
				
				if (pos.magnitude < boxcol.size.x*0.5f)
				{
					if (IsStart(info) != null) return;	// 시작지점으로 되돌아가지 못함.
					var existed = _select_list.Find(item => item.info == info);
					if (existed == null)
					{
						// The parent decides if the sector may join; a rejection stops this
						// frame's scan.
						if (_parent.CheckSector(info._sector_data) == false) return;
						fcSelectInfo newinfo = new fcSelectInfo();
						newinfo.info = info;
						var endpos = IsEnd(info);

						// End sectors already carry an effect from Drag, so no select effect is
						// added for them.
						if (endpos == null)
							newinfo.eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UISectorSelect, info._sector_obj, fcUIM_Stage_Sector.EFFECT_DEPTH);

						_select_list.Add(newinfo);
						_parent.p_selected.Add(info._sector_index);


						SelectSector(info._sector_obj);

						// A fixed segment joins the previous sector to this one, while the live
						// line moves on from the new current sector.
						var new_line = CreateLine();
						new_line._start = _cur_sector._sector_obj.transform.localPosition + _add_pos;
						new_line._end = info._sector_obj.transform.localPosition + _add_pos;

						// Reaching an end removes the live line, and _complete keeps the path
						// through DragEnd.
						if (endpos != null)
						{
							_cur_sector = null;
							_line_effect_list.Remove(_cur_line);
							GameObject.Destroy(_cur_line.gameObject);
							_cur_line = null;
							_complete = true;
							_parent.RemoveLineHead();
							fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.Btn_Mission_Finish, true);
						}
						else
						{
							_cur_sector = info;
							// The sound steps up with path length, capped at Btn_Mission_5, e.g.
							// the third pick plays Btn_Mission_Start + 3.
							var sound = (int)fcE_SOUND_TYPE.Btn_Mission_Start + _select_list.Count;
							if (sound > (int)fcE_SOUND_TYPE.Btn_Mission_5)
							{
								sound = (int)fcE_SOUND_TYPE.Btn_Mission_5;
							}
							fcSingleton<fcSoundManager>.Instance.PlaySound((fcE_SOUND_TYPE)sound, true);
						}	
						
					}
				}
			}
		}
	}

	/// <summary>
	/// The tween is added once and reused, bouncing from 1.3 times the scale captured when it was
	/// first added.
	/// </summary>
	void SelectSector(GameObject sector)
	{
		var tween = sector.GetComponent<TweenScale>();
		if ( tween == null)
		{
			tween = sector.AddComponent<TweenScale>();
			tween.from = sector.gameObject.transform.localScale *1.3f;
			tween.to = sector.transform.localScale;
			tween.method = UITweener.Method.BounceIn;
			tween.duration = 0.5f;
		}
		tween.ResetToBeginning();
		tween.PlayForward();
	}

	fcSelectInfo IsStart(fcInner_Sector_info info)
	{
		return _start_list.Find(item => item.info == info);
	}

	fcSelectInfo IsEnd(fcInner_Sector_info info)
	{
		return _end_list.Find(item => item.info == info);
	}

	/// <summary>
	/// Draws fixed segments between consecutive transforms, e.g. three give two lines, 0 to 1 and 1
	/// to 2; no drag state changes.
	/// </summary>
	public void CreateLineBySectorList(fcUIM_Stage_Sector parent, List<Transform> go_list)
	{
		_parent = parent;
		Init();
		for (int i = 0; i < go_list.Count; i++)
		{
			if (i == 0) continue;

			var new_line = CreateLine();
			new_line._start = go_list[i-1].localPosition + _add_pos;
			new_line._end = go_list[i].localPosition + _add_pos;
		}
	}
}
