/*
 * Runs a popup for entering a number: Show opens it with a lower bound taken from the item, the
 * player types a value that is capped at 100 and raised above that bound, and OK passes the value
 * to the callback given to Show. Awake wires the buttons and the submit handler, Show resets the
 * entry to 100, and Close plays the tween backwards before clearing the callback and hiding the
 * object.
 */
using UnityEngine;
using System;

public class fcUIM_HeroInfo_View_Smithing_ReReinforceWindow : MonoBehaviour {
	// #. Child Object
	private const string _btn_ok = "BTN_Ok";
	private const string _btn_cancel = "BTN_Cancel";
	private const string _bg = "BlackBG";

	protected fcUITween _ts;

	// # Param
	public delegate void Callback_Int(int count);

	private int _out_value;
	private int _min_value;
	private UIInput _input;
	
	private Callback_Int _call;

	public bool p_active
	{
		get{
			return this.gameObject.activeSelf;
		}
	}
	
	// Use this for initialization
	void Awake () {
		fcUIEventButton.EventClick(this.gameObject, _btn_ok,		fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(this.gameObject, _btn_cancel,	fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(this.gameObject, _bg,			fcE_SOUND_TYPE.Button);
		
		fcGameObject.FindComponent<UIInput>(this.gameObject, "Input", ref _input, false);
		
		_ts = fcGameObject.FindComponent<fcUITween>(this.gameObject, "Tween", ref _ts, true);

		_input.onSubmit.Add(new EventDelegate(_InputData));
		_input.characterLimit = 3;
		
		// Starts hidden, so the popup becomes visible only when Show activates it.
		this.gameObject.SetActive(false);
	}

	// Update is called once per frame
	public void Update () {
		
	}

	private void Event_Click(string name)
	{
		if ( name == _btn_ok ) 
		{
			// Sends the last value stored by _InputData, or 100 if nothing has been submitted
			// since Show.
			if( _call != null )	_call(_out_value);
			
			this.Close();
		}
		else if ( name == _btn_cancel || name == _bg )
		{
			this.Close();
		}
	}

	public void Show(fcItemInfo item, bool add_reinforce, Callback_Int call = null)
	{
		this.gameObject.SetActive( true );
		
		_call = call;
		
		fcSingleton<fcUIManager>.Instance.SetUILabel( this.gameObject, "Achieve_Label", 				"GT_Auto_Reinforce_Achieve", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( this.gameObject, "AutoReinforceContente_Label", 	"GT_Auto_Reinforce_Change_Contents", true );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( this.gameObject, _btn_ok, 				"GT_Auto_Reinforce", true );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( this.gameObject, _btn_cancel, 			"GT_Cancel", true );
		
		// Lower bound for the entry; an accepted value must be greater than this.
		_min_value = item.GetUIReinforceRate(add_reinforce);

		_InitValue();
		
		if( _ts != null ) _ts.Forward(null);
	}

	private void _InitValue()
	{
		_input.label.text = "100";
		_input.value = "100";
		_out_value = Convert.ToInt16("100");
	}
	
	private void _InputData()
	{
		if ( _input.value.Length <= 0 )
		{
			return;
		}
		
		string value = string.Empty;
		
		// Keeps only the digits, so "4a5" becomes "45"; input with no digits, such as "ab", leaves
		// the entry and stored value unchanged.
		foreach(char v in _input.value)
		{
			if( v >= '0' && v <= '9' )
			{
				value += v;
			}
		}
		
		if ( value.Length <= 0 )
		{
			return;
		}
		
		int int_value = Convert.ToInt32(value);

		// Every value, zero included, is clamped.
		if( int_value >= 0 )
		{
			// The cap is applied before the bound. With _min_value 40, input 25 becomes 41 and 250
			// becomes 100; if the bound is 100 or more, the result is the bound plus one.
			if( int_value >= 100 )
			{
				int_value = 100;
			}
			
			if( int_value <= _min_value )
			{
				int_value = _min_value + 1;
			}
		}
		
		_input.label.text = fcSingleton<fcGameText>.Instance.GetNumberComma(int_value);
		_input.value = fcSingleton<fcGameText>.Instance.GetNumberComma(int_value);
		
		_out_value = Convert.ToInt32(_input.value);
	}
	
	public void Close()
	{
		// Looked up again in case Awake found no tween.
		if(_ts == null) _ts = fcGameObject.FindComponent<fcUITween>(this.gameObject, "Tween", ref _ts, true);
		
		_ts.Reverse( ()=>{
			
			// Cleared only after the reverse tween finishes.
			_call = null;
			this.gameObject.SetActive( false );
		});
	}
}
