using UnityEngine;

/// <summary>
/// The pool of floating damage numbers (fcUIB_DamageUI) of the battle screen.
/// </summary>
public class fcDamageUIManager : fcUIInstantManager
{
	Transform _parent;

	public fcDamageUIManager(Transform parent, int count, string prefab) : base(parent, count, prefab)
	{
		_parent = parent;
	}

	public void Add(fcUIB_DamageInfo info)
	{
		base.Add(info);
	}

	// True when more than one number is showing over the same character.
	public bool IsOverayUI(fcCharacter target)
	{
		int count = 0;
		foreach (fcUIB_DamageUI ui in _parent.GetComponentsInChildren<fcUIB_DamageUI>())
		{
			if (ui._target == target)
			{
				++count;
			}
		}
		return count > 1;
	}
}
