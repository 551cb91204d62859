/*
 * Drives the mileage reward popup. Awake sets the title and body text, finds the background tween
 * and the reward scroll view, and registers the exit button and the dark backdrop for clicks. Show
 * plays the tween forward and builds the reward rows only after it finishes; Close plays the tween
 * backward and then deactivates the window.
 */
using System;
using UnityEngine;
using Fundamental;


public class fcUIM_Shop_Mileage_Window : MonoBehaviour
{
	// ----------------------------------------------------
	const string _btn_exit  = "Btn_Exit";
	const string _bg		= "BlackBG";

	// ----------------------------------------------------
	protected fcUITween _ts;
	private fcUIM_Shop_MileageScrollView _scroll;

	// ----------------------------------------------------
	private void Awake()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel( this.gameObject, "Title_Label", "GT_Shop_Mileage_Reward", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( this.gameObject, "Contents_Label", "GT_Shop_Mileage_Reward_Contents", true );
		_ts			= fcGameObject.FindComponent<fcUITween>( this.gameObject, "BG", ref _ts, true );
		fcGameObject.FindComponent<fcUIM_Shop_MileageScrollView>( this.gameObject, "ScrollView", ref _scroll, false );
		fcUIEventButton.EventClick( this.gameObject, _btn_exit , fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick( this.gameObject, _bg , fcE_SOUND_TYPE.Button);
	}
	private void Event_Click( string strName )
	{
		// Clicking the backdrop closes the window the same way the exit button does.
		if( strName == _btn_exit || strName == _bg )
		{
			Close();
		}
	}

	// ----------------------------------------------------
	public void Show()
	{
		if( _ts != null )
		{
			_ts.Forward( delegate()
			{
				_scroll.CreateItem();
			});
		}
	}

	public void Close()
	{
		_ts.Reverse( delegate()
		{
			this.gameObject.SetActive( false );
		});
	}
}
