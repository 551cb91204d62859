using UnityEngine;

/// <summary>
/// A pooled battle widget handed out by fcUIInstantManager; p_index is its slot in the pool.
/// </summary>
public class fcUIInstant : MonoBehaviour
{
	public int p_index { get; set; }

	public virtual void SetData(object data)
	{
	}

	public virtual void UpdateUI()
	{
	}

	public virtual void Clear()
	{
		gameObject.SetActive(false);
	}
}
