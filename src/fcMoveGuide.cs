/*
 * Shows a pulsing yellow ground circle beside the player hero, pointing toward a destination, and
 * prefers the nearest live character from another team within 100 units. Next places the guide and
 * picks the destination. Update, called each frame, keeps the circle 2 hero radii out toward that
 * point. Every 0.3 s it refreshes the destination and hides the guide through Receive once the
 * target dies, no target exists, or the hero is within 6 units. Show turns Next on or off;
 * CheckShow reports whether the current sub-mission type uses the guide.
 */
using UnityEngine;

public class fcMoveGuide
{
    GameObject  _guide;
    Vector3     _dest_pos;
    TweenAlpha  _ta;
    float       _time;
    fcCharacter _target;

    /// <summary>
    /// True means the guide is idle; Update does nothing until Next clears it.
    /// </summary>
    bool        _receive = true;
    bool        _is_active = true;

    public void Show( bool is_show = true ){
        _is_active = is_show;
    }

    /// <summary>
    /// True only for Normal, Tutorial and PartyMission sub-missions, and false when no mission data
    /// is set.
    /// </summary>
    public bool CheckShow()
    {

        if( fcSingleton<fcBattleManager>.Instance._mission_data != null )
        {
            if( fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.Normal || 
                fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.Tutorial ||
                fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.PartyMission )
                return true;

        }

        return false;
    }

    public void Next(Vector3 dest)
    {

        if( _is_active == false )
                return;

        // The guide object is created once and reused; its y scale is zero so it lies flat.
        if( _guide == null ){
            _guide = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate("Guide_Circle");
            _guide.GetComponent<Renderer>().material.mainTexture = fcSingleton<fcResourceManager>.Instance.Load("e_direction02.png") as Texture2D;
            _guide.GetComponent<Renderer>().material.SetColor("_Color", Color.yellow);

            _ta = _guide.AddComponent<TweenAlpha>();
            _ta.method = UITweener.Method.EaseInOut;
            _ta.style = UITweener.Style.PingPong;
            _ta.from = 1;
            _ta.to = 0.1f;
            _ta.duration = 0.5f;

            _guide.transform.localScale = new Vector3(3,0,3);
        }
        _guide.SetActive(true);
        _receive = false;

        fcSingleton<fcStageManager>.Instance.GetTerrainPosition(dest, out _dest_pos );

        // The search starts at 100 units, so characters farther away are never chosen.
        float mdist = 100; //팀원과의 거리
        Vector3 p_pos = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position;

        foreach( var item in fcSingleton<fcBattleManager>.Instance.p_character_list.Values )
        {
            if( item.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id || !item.IsTarget( true, true ) )
                continue;

            if( (item.p_Position - p_pos).magnitude < mdist ){
                mdist = (item.p_Position - p_pos).magnitude;
                _target = item;
            }
        }

        // Without a target, _dest_pos stays at the terrain position of dest, but Update hides the
        // guide at its first 0.3 s check.
        if( mdist > 0 && _target != null )
            _dest_pos = _target.p_Position;
    }

    void Receive(){
        _guide.SetActive(false);
        _receive = true;
        _time = 0;
        _target = null;
    }

    public void Update()
    {
        if( _guide == null || _guide.activeSelf == false || _receive == true )
            return;

        Vector3 p_pos = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position;
        Vector3 dist = _dest_pos - p_pos;
        _guide.transform.forward = dist;

        // With a hero radius of 0.5, the circle sits 1 unit from the hero toward the destination.
        _guide.transform.localPosition = dist.normalized*fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_fRadiusSize*2 + p_pos;

        _time += Time.deltaTime;
        if( _time < 0.3f )
            return;
        _time = 0;

        if( _target != null ){
            _dest_pos = _target.p_Position;
            if( _target.p_live == false )
                Receive();
        }
        else{
            Receive();
        }

        // Checked only every 0.3 s, together with the refresh; being within 6 units counts as
        // arrival.
        if( dist.magnitude < 6 ){
            Receive();
        }
    }
}
