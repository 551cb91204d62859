/// <summary>
/// Polls a Unity ping until it finishes or a time budget runs out. Each Update takes 0.5 off a
/// budget of 10, so after twenty unfinished checks the ping's entry is deleted from fcNetManager. A
/// finished ping reports its address and time instead, and Update returns true only while it is
/// still waiting.
/// </summary>
public class fcGM_Check_Server_Ping :  fcGameMessage
{
    UnityEngine.Ping _ping_info;
    float _check_time;

    public fcGM_Check_Server_Ping(UnityEngine.Ping ping)
    {
        _ping_info = ping;
        _check_time = 10.0f;
        _delay_time = 0.5f;
    }

    public override bool Update()
    {
        if (_ping_info.isDone == true)
        {
            fcSingleton<fcNetManager>.Instance.SetPingInfo(_ping_info.ip, _ping_info.time);
            return false;
        }

        _check_time -= 0.5f;
        if (_check_time <= 0.0f)
        {
            fcSingleton<fcNetManager>.Instance.DeletePingInfo(_ping_info.ip);
            return false;
        }

        return true;
    }
}
