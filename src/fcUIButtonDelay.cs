using UnityEngine;

/// <summary>
/// After a click the button's collider is off for p_delay seconds, so quick repeated taps are dropped.
/// </summary>
public class fcUIButtonDelay : MonoBehaviour
{
	public float p_delay { get; set; }

	void OnClick()
	{
		Collider col = GetComponent<Collider>();
		if (col == null)
		{
			return;
		}
		col.enabled = false;
		Invoke("_Enable", p_delay);
	}

	void _Enable()
	{
		GetComponent<Collider>().enabled = true;
	}
}
