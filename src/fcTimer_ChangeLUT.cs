/*
 * Fades the colour lookup texture held by fcIBL from its base to a target over a timer, or back to
 * the stored base. Begin and Return set the blend texture and reset the blend value to zero.
 * OnUpdate raises the blend by the timer factor and, when finished, makes the target the base
 * texture.
 */
using UnityEngine;

public class fcTimer_ChangeLUT : fcTimer
{
    Texture2D _taget_texture; //< 타겟 텍스쳐.
    bool _return; //< 원복으로 왔는지.

    /// <summary>
    /// 타이머 시작.
    /// </summary>
    /// <param name="go">타이머 실행하는 GameObject</param>
    /// <param name="duration">시간.</param>
    /// <param name="texture_name">텍스쳐 이름.</param>
    /// <param name="set_base">기본으로 설정.</param>
    /// <returns></returns>
    public static fcTimer_ChangeLUT Begin(GameObject go, float duration, string texture_name, bool set_base)
    {
        // An empty name or a failed load gives null, and no timer starts.
        Texture2D ar_texture = string.IsNullOrEmpty(texture_name)? null : fcSingleton<fcResourceManager>.Instance.Load(texture_name + ".png") as Texture2D;
        if(ar_texture == null)
        {
            return null; //< 로드 실패.
        }

        // With set_base, the new texture becomes the stored base; if a blend texture is active, it
        // is only stored and no fade starts.
        if ( set_base ) {
			fcIBL.Instance._lut_base = ar_texture;

			// 연출용 텍스쳐가 있으면 연출용으로 작동
			if ( fcIBL.Instance._lut_blend )
				return null;
		}
        else
        {
            // Asking again for the current blend or base texture does nothing.
            if (fcIBL.Instance._lut_blend == ar_texture || fcIBL.Instance._lut_base == ar_texture)
            {
                return null; //< 동일.
            }
            else if (fcIBL.Instance._lut_base == null)
            {
                // With no base yet, the fade starts from the LUT_Normal texture.
                fcIBL.Instance._lut_base = fcSingleton<fcResourceManager>.Instance.Load("LUT_Normal.png") as Texture2D;
                fcIBL.Instance.SetBaseTextureLUT(fcIBL.Instance._lut_base); 
            }

			// _lut_base is left as it is, so Return can fade back to it later.
			fcIBL.Instance._lut_blend = ar_texture;
        }
        
        fcTimer_ChangeLUT timer = fcTimer.Begin<fcTimer_ChangeLUT>(go, duration);
        timer._taget_texture = ar_texture;
        timer._return = false;
        fcIBL.Instance.SetBlendValueLUT(0f);
        fcIBL.Instance.SetBlendTextureLUT(ar_texture);
        return timer;
    }

    public static fcTimer_ChangeLUT Return(GameObject go, float duration )
    {
        fcTimer_ChangeLUT timer = fcTimer.Begin<fcTimer_ChangeLUT>(go, duration);
        timer._taget_texture = fcIBL.Instance._lut_base;
        timer._return = true;
        fcIBL.Instance.SetBlendValueLUT(0f);
        fcIBL.Instance.SetBlendTextureLUT(fcIBL.Instance._lut_base);
        return timer;
    }

    protected override void OnUpdate(float factor, bool is_finished)
    {
        if (is_finished)
        {
			// The target becomes the base texture once the fade completes.
			fcIBL.Instance.SetBaseTextureLUT(_taget_texture);

            if (_return)
            {
				// Only a return clears the blend texture, so a later Begin with set_base can start
				// a fade again.
				fcIBL.Instance._lut_blend = null;
            }
        }
        else
            fcIBL.Instance.SetBlendValueLUT(factor);

    }
}
