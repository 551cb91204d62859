/*
 * Builds a six-entry item filter dropdown and reports the chosen entry to a listener. ResetUILabel
 * binds each button, localizes its label and pairs it with a filter value from 0 to 5 by position.
 * A click closes the dropdown through ResetTween and passes that value and the label text to
 * _update_filter, which must be assigned before any click arrives.
 */
using UnityEngine;

public class fcUIM_HeroInfo_View_Filter : UnityEngine.MonoBehaviour {
    public delegate void UpdateFilter( int value, string text  );
	/// <summary>
	/// Receives the filter value and the visible label text of the clicked entry.
	/// </summary>
	[HideInInspector] public UpdateFilter 	_update_filter;

	UIPlayTween				_play_tween;

	private const		int	_btn_count				= 6;
	/// <summary>
	/// The three arrays are parallel: index i holds a button, its label and its filter value.
	/// </summary>
	GameObject[]			_lst_button				= new GameObject[_btn_count];
	UILabel[]				_lst_label				= new UILabel[_btn_count];
	int[]					_lst_value				= new int[_btn_count];

	void Awake()
	{
		// The dropdown's tween sits on this object (nothing else assigns it).
		_play_tween = GetComponent<UIPlayTween>();
		ResetUILabel();
	}

	public	bool	IsTweenTagetEnable()
	{
		// True while the tween target object is active.
		return _play_tween.tweenTarget.activeSelf;
	}

	/// <summary>
	/// Deactivates an active tween target and rewinds each tweener on it so the next play starts
	/// from the beginning; it does nothing when the target is already inactive.
	/// </summary>
	public	void	ResetTween()
	{
		if( IsTweenTagetEnable() == false )
            return;

		_play_tween.tweenTarget.SetActive( false );

		UITweener[] tweeners = _play_tween.tweenTarget.GetComponents<UITweener>();
        foreach ( UITweener tweeener in tweeners )
            tweeener.ResetToBeginning();
    }

	void OnDisable()
	{
	}


	public void     ResetUILabel()
	{
		// Values follow the button order: all 0, weapon 1, armor 2, accessory 3, artifacts 4,
		// consumable 5.
		int index = 0;
		_lst_button[index]	= fcUIEventButton.EventClick( this.gameObject, "Btn_Show_All", fcE_SOUND_TYPE.Button );
        fcGameObject.FindComponent< UILabel >( _lst_button[index], "Label", ref _lst_label[index], false  );
		if( _lst_label[index] != null )
			_lst_label[index].text	= fcSingleton< fcGameText >.Instance.GetText("GT_ITEM_FILTER_ALL", true );
		_lst_value[index] = 0;

		++index;
		_lst_button[index]	= fcUIEventButton.EventClick( this.gameObject, "Btn_Show_Weapon", fcE_SOUND_TYPE.Button );
        fcGameObject.FindComponent< UILabel >( _lst_button[index], "Label", ref _lst_label[index], false  );
		if( _lst_label[index] != null )
			_lst_label[index].text	= fcSingleton< fcGameText >.Instance.GetText("GT_ITEM_TYPE_Weapon", true );
		_lst_value[index] = 1;

		++index;
		_lst_button[index]	= fcUIEventButton.EventClick( this.gameObject, "Btn_Show_Armor", fcE_SOUND_TYPE.Button );
		fcGameObject.FindComponent< UILabel >( _lst_button[index], "Label", ref _lst_label[index], false  );
		if( _lst_label[index] != null )
			_lst_label[index].text	= fcSingleton< fcGameText >.Instance.GetText("GT_ITEM_TYPE_Armor", true );
		_lst_value[index] = 2;

		++index;
		_lst_button[index]	= fcUIEventButton.EventClick( this.gameObject, "Btn_Show_Accessory", fcE_SOUND_TYPE.Button );
		fcGameObject.FindComponent< UILabel >( _lst_button[index], "Label", ref _lst_label[index], false  );
		if( _lst_label[index] != null )
			_lst_label[index].text	= fcSingleton< fcGameText >.Instance.GetText("GT_ITEM_TYPE_Accessory", true );
		_lst_value[index] = 3;

		++index;
		_lst_button[index]	= fcUIEventButton.EventClick( this.gameObject, "Btn_Show_Artifacts", fcE_SOUND_TYPE.Button );
		fcGameObject.FindComponent< UILabel >( _lst_button[index], "Label", ref _lst_label[index], false  );
		_lst_label[index].text	= fcSingleton< fcGameText >.Instance.GetText("GT_ITEM_TYPE_Artifacts", true );
		_lst_value[index] = 4;

		++index;
		_lst_button[index]	= fcUIEventButton.EventClick( this.gameObject, "Btn_Show_Consumable", fcE_SOUND_TYPE.Button );
		fcGameObject.FindComponent< UILabel >( _lst_button[index], "Label", ref _lst_label[index], false  );
		if( _lst_label[index] != null )
			_lst_label[index].text	= fcSingleton< fcGameText >.Instance.GetText("GT_ITEM_TYPE_Consumable", true );
		_lst_value[index] = 5;

		++index;
	}

	void	Event_Click( string event_name )
	{
        // Compares each button's object name with the event name; the matching entry's value and
        // current label text go to the listener, so the armor button sends 2.
        for( int i = 0; i < _lst_button.Length; ++i )
        {
			if( _lst_button[i].name == event_name )
			{
				ResetTween();
				_update_filter( _lst_value[i], _lst_label[i].text );
			}
		}
    }
}
