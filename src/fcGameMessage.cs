using UnityEngine;

/// <summary>
/// [fcGameMessage] 게임에서 사용하는 패킷 메시지(네트워크 패킷 송수신)
/// </summary>
public abstract class fcGameMessage
{
    // ***** 변수들

    protected float _delay_time;            // 지연시간
    protected bool _use_global_time;        // 전역 시간 사용유무
    public bool _hide_indicator;            // HIDE_INDICATOR
	public fcE_NET_TYPE _net_type;			// 패킷 타입

    // ***** 프로퍼티

    public virtual bool p_is_battle_message { get { return false; } }

    /// <summary>
    /// [Update] 게임에서 사용하는 패킷 메시지 Update(계속해서 갱신할 부분)
    /// </summary>
    /// <returns></returns>
    public abstract bool Update();

    /// <summary>
    /// [UpdateDelayTime] 딜레이 시간 Update
    /// </summary>
    /// <returns></returns>
    public bool UpdateDelayTime()
    {
        // _use_global_time picks between the game's own global delta time and Unity's frame delta
        // time.
        if ( _use_global_time )
        {
            _delay_time -= fcGlobalObject.p_GlobalObject.p_delta_time;
        }
        else
        {
            _delay_time -= UnityEngine.Time.deltaTime;
        }

        // Returns true once the remaining delay has run out; a delay that starts at 0 or less is
        // ready on the first call.
        if ( _delay_time <= 0.0f )
        {
            return true;
        }

        return false;
    }

    // ***** 함수들

    public virtual void SetData(byte[] pData)
    {
    }

    /// <summary>
    /// True while some delay is still left; this is the inverse of what UpdateDelayTime returns,
    /// without counting time down.
    /// </summary>
    public bool IsDelayRun()
    {
        return ( _delay_time > 0.0f ) ? true : false;
    }
}
