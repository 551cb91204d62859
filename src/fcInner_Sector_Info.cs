/*
 * Bundles one sector's index, object, UI item, sprite and mission data, and Clear empties the data
 * and item.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class fcInner_Sector_info
{
	public int _sector_index;
	public GameObject _sector_obj;
	public fcUIM_SectorItem _sector_item;
	public UISprite _sector_sprite;
	public fcDataInfoMissionSector _sector_data;

	public void Clear()
	{
		_sector_data = null;
		_sector_item.SetData(null,null);
	}

}
