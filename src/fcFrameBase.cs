/*
 * Contract for a timed step run on a parent GameObject, with an end hook and a list of names to
 * preload.
 */
using UnityEngine;

public interface fcFrameBase
{
    float p_fTime
    {
        get;
        set;
    }

    void Execute(GameObject parent, float current_time, bool is_visible = true);
    void EndProcess(GameObject parent);
    System.Collections.Generic.List<string> GetPreloadList();
}
