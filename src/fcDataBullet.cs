/*
 * Holds a bullet's speed and launch angle, read by Load from a data sheet; Load returns false as
 * soon as either read fails.
 */
using UnityEngine;

//==============================
// data 
//==============================
public class fcDataBullet
{
    public float _bullet_speed;
    public float _launch_angle;

    public fcDataBullet()
    {
    }

    public bool Load(fcDataSheet dataSheet, bool is_bone)
    {
        if (!dataSheet.GetData("BulletSpeed", ref _bullet_speed, false))
            return false;
        if (!dataSheet.GetData("BulletAngle", ref _launch_angle, false))
            return false;

        return true;
    }
}
