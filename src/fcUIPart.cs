using UnityEngine;

/// <summary>
/// Sub-page of an fcUIScene, registered by FindPart / AddPart and switched by the scene.
/// </summary>
public class fcUIPart : MonoBehaviour
{
	public fcUIScene p_scene { get; set; }

	public virtual void ChangePart()
	{
	}

	public virtual void ClosePart()
	{
	}

	public virtual bool OnBack()
	{
		return false;
	}

	public void Show(bool show)
	{
		gameObject.SetActive(show);
	}
}
