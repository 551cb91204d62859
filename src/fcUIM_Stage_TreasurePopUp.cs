using UnityEngine;

/// <summary>
/// Small popup that counts down the treasure time as MM:SS and opens the treasure stage part when
/// its button is clicked. OnEnable seeds the display, Update refreshes it once per whole second,
/// and the popup hides itself when less than a second remains.
/// </summary>
public class fcUIM_Stage_TreasurePopUp : MonoBehaviour
{
	//.........................................................................................................
	// variable, const
	//.........................................................................................................
	const string				_btn_popup = "Btn_SkipTicket";

	UILabel						_display_time;
	int							_current_time;
	//.........................................................................................................
	// base
	//.........................................................................................................
	void Awake ()
	{
		fcUIEventButton.EventClick( gameObject, _btn_popup, fcE_SOUND_TYPE.Button );
		
		fcGameObject.FindComponent<UILabel>( gameObject, "Time", ref _display_time, false );
	}
	void Update ()
	{
		float time = fcPlayerInfo.Instance._treasure_end_time - Time.realtimeSinceStartup;
		if( time < 0f )
		{
			time = 0f;
		}
		
		int limit_time = (int)time;
		// Under one second left truncates to 0, so the popup deactivates.
		if( limit_time <= 0 )
		{
			gameObject.SetActive( false );
			return;
		}
		
		if( _current_time > limit_time )
		{
			_current_time = limit_time;
			_SetDisplayTime( time );
		}
	}
	void Event_Click( string btn_name )
	{
		if( btn_name == _btn_popup )
		{
			fcUIManager.Instance.SetReservationScene();
			gameObject.SetActive( false );
			
			// A scene reservation is made before switching to the stage screen's treasure part.
			fcUIManager.Instance.ChangeScene( fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Treasure );
		}
	}
	//.........................................................................................................
	void OnEnable()
	{
		float time = fcPlayerInfo.Instance._treasure_end_time - Time.realtimeSinceStartup;
		_SetDisplayTime( time );
		// Seeding the stored value here lets Update refresh only when a lower whole second
		// arrives.
		_current_time = (int)time;
	}
	
	void _SetDisplayTime( float limit_time )
	{
		// For 125.7 seconds, min is 2 and sec is 5, giving "02:05".
		int min = (int)( limit_time / 60 );
		int sec =  (int)( limit_time - min * 60 );
		_display_time.text = min.ToString( "D2" ) + ":" + sec.ToString( "D2" );
	}
	//.........................................................................................................
}
