/*
 * Disables this component at start unless image effects are supported, fcIBL enables vignette, and
 * the user's base graphics quality is High.
 */
using UnityEngine;

public class fcVignette : MonoBehaviour
{
    void Start()
    {
        if( SystemInfo.supportsImageEffects == false )
        {
            enabled = false;
            return;
        }

        if ( fcIBL.Instance._use_vignette == false )
        {
            enabled = false;
            return;
        }

        if( fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base != fcE_GRAPHIC_QUALITY.High )
        {
            enabled = false;
            return;
        }
    }
}
