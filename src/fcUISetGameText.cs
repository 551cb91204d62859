/*
 * Fills the UILabel on the same object with the game text stored under _text_hash_string, once at
 * Start and again whenever ResetUILabel is called.
 */
using UnityEngine;

public class fcUISetGameText : MonoBehaviour 
{
	public string _text_hash_string = string.Empty;

	void Start () 
	{
		ResetUILabel();
	}

	public void ResetUILabel()
	{
		UILabel label = gameObject.GetComponent<UILabel>();
		if(label != null)
		{
			label.text = fcSingleton<fcGameText>.Instance.GetText(_text_hash_string, true);
		}
	}
}
