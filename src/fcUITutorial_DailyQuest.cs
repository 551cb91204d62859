using UnityEngine;

/// <summary>
/// Placeholder with no behaviour.
/// </summary>
public class fcUITutorial_DailyQuest : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
            
    }

    // Update is called once per frame
    void Update()
    {
    }
}
