using UnityEngine;

/// <summary>
/// Marks the root of a UIScrollView2 row template.
/// </summary>
public class UIListItem : MonoBehaviour
{
}
