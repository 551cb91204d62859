/*
 * Moves enemy-group map data between an fcMapInfoEnemyGroup record and this scene object in both
 * directions, round-tripping the active flag, position and creation settings.
 */
using UnityEngine;

public class fcMapInfoEnemyGroupEdit : MonoBehaviour
{
	public bool _active = true;
	public fcE_EnemyGroupCreateType _create_type;
	public int _create_value;

	void OnDrawGizmos()
	{

	}

	public void SetMapInfoData( fcMapInfoBase info_data, fcFilePath file_path )
	{
		// info_data must be an fcMapInfoEnemyGroup for the reads below to work.
		fcMapInfoEnemyGroup info = info_data as fcMapInfoEnemyGroup;

		_active = info._active;
		gameObject.transform.position = info._position;

		_create_type = info._create_type;
		_create_value = info._create_value;
	}


	public fcMapInfoBase GetMapInfoData()
	{
		// The object's name fills both name fields.
		return new fcMapInfoEnemyGroup { _name = gameObject.name, _group_name = gameObject.name, _position = gameObject.transform.position, 
			_active = _active, _create_type = _create_type, _create_value = _create_value };
	}
	
};
