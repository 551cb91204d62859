/*
 * Acts as one ranking sub-tab. A click on "Background" marks this tab as selected in the part list
 * and asks the ranking UI to load its type. SetData assigns the type, clears the highlight and
 * sets the label text, and SetSelect shows the highlight only on the tab whose type matches.
 */
using UnityEngine;

public class fcUIM_Ranking_SubPartItem : MonoBehaviour {

	const string _btn_bg = "Background";

	GameObject _go_select;
	fcE_RANKING_TYPE _type = fcE_RANKING_TYPE.None;
	public fcE_RANKING_TYPE p_type { get { return _type; } }
	void Awake()
	{
		fcUIEventButton.EventClick( gameObject,_btn_bg,fcE_SOUND_TYPE.Button );
		_go_select = fcGameObject.FindChild( gameObject,"Select" );
	}


	void Event_Click(string strName)
	{
		if( strName == _btn_bg )
		{
			SelectPart();
		}
	}


	public void ResetUILabel()
	{
		if( _type != fcE_RANKING_TYPE.None)
		{
			// The text key is "GT_Ranking_SubTab_" plus the enum name, and nothing is set while
			// the type is None.
			fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject,"SubPart_Label","GT_Ranking_SubTab_" + _type.ToString(), true );
		}
	}


	public void SelectPart()
	{
		fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_part_scr.SelectSubPart( _type );
		fcSingleton<fcUIManager>.Instance.p_ranking_ui.SetRanking( _type );
	}


	public void SetData(fcE_RANKING_TYPE type)
	{
		_type = type;
		_go_select.SetActive( false );
		ResetUILabel();
	}

	public void SetSelect( fcE_RANKING_TYPE type )
	{
		// A None argument leaves the current highlight unchanged.
		if( type != fcE_RANKING_TYPE.None)
		{
			_go_select.SetActive( type == _type );
		}
	}
}
