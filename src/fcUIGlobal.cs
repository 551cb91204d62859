using UnityEngine;

/// <summary>
/// Base of the global UIs kept across scenes; fcUIManager tells each one about every screen change.
/// </summary>
public class fcUIGlobal : MonoBehaviour
{
	public virtual void ChangeScene(fcE_UI_TYPE type, int part)
	{
	}

	public virtual bool OnBack()
	{
		return false;
	}
}
