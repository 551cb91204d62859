using UnityEngine;

/// <summary>
/// The blob shadow under a model in the hero views; its renderer's material is tinted by them.
/// </summary>
public class fcShadow : MonoBehaviour
{
}
