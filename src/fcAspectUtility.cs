/*
 * Static camera-rect hooks whose empty bodies make every call a no-op.
 */
using UnityEngine;

public class fcAspectUtility : MonoBehaviour
{
    public static void UpdateAllCameraRect()
    {
    }



    public static void SetCameraRect( Camera taget_cam )
    {
    }
}
