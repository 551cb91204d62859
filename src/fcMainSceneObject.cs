using UnityEngine;

/// <summary>
/// The lobby's 3D scene (prefab "MainSceneObject"), made by fcUIManager when MainScene opens; holds
/// the hero view.
/// </summary>
public class fcMainSceneObject : MonoBehaviour
{
	fcUIM_HeroView _hero_view = null;

	public fcUIM_HeroView p_hero_view
	{
		get
		{
			if (_hero_view == null)
			{
				_hero_view = GetComponentInChildren<fcUIM_HeroView>(true);
			}
			return _hero_view;
		}
	}
}
