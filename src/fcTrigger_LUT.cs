/*
 * When triggered, fades its object to the named LUT over one second and stores that LUT as the
 * base.
 */
using UnityEngine;

public class fcTrigger_LUT : fcTrigger
{
    public string taxture_name;

    protected override void Execution()
    {
        fcTimer_ChangeLUT.Begin(this.gameObject, 1f, taxture_name, true);        
    }
}
