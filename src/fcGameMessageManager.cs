/*
 * Queues game messages and runs them once per frame, keeping any message that asks to continue or
 * is still waiting on its delay. Messages to be run later go into a save list, which is moved into
 * _message_list at the end of Update, so nothing is added to _message_list while it is being
 * iterated. While battle loading is flagged, battle messages are parked in a loading list until
 * AddLoadingMessage replays them.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcGameMessageManager : fcSingleton<fcGameMessageManager>
{
    bool _is_message_loop = false;
    bool _is_battle_loading = false;
    List<fcGameMessage> _message_list = new List<fcGameMessage>();
    List<fcGameMessage> _save_message_list = new List<fcGameMessage>();
    List<fcGameMessage> _loading_message_list = new List<fcGameMessage>();

    public bool p_is_battle_loading { set { _is_battle_loading = value; } }
    public void Update()
    {
        if (_message_list.Count > 0)
        {
            _is_message_loop = true;

            foreach (fcGameMessage message in _message_list)
            {
                if(_is_battle_loading && message.p_is_battle_message)
                {
                    _loading_message_list.Add(message);
                }
                else
                {
                    bool next_progress = true;
                    // A message still waiting on its delay skips Update and keeps next_progress
                    // true, so it is queued again.
                    if (message.UpdateDelayTime())
                    {
                        try
                        {
                            next_progress = message.Update();
                        }
                        catch(System.Exception)
                        {
                            // A thrown exception ends the message instead of retrying it every
                            // frame.
                            next_progress = false;
                        }
                    }

                    if (next_progress)
                        _AddNextMessage(message);
                }
            }

            _message_list.Clear();
            _is_message_loop = false;
        }

        foreach (fcGameMessage message in _save_message_list)
            _message_list.Add(message);
        _save_message_list.Clear();
    }

    public void Clear()
    {
        _message_list.Clear();
        _save_message_list.Clear();
        _loading_message_list.Clear();

        _is_message_loop = false;
    }
    public void AddMessage(fcGameMessage gm)
    {
        if(_is_battle_loading && gm.p_is_battle_message)
        {
            _loading_message_list.Add(gm);
            return;
        }

        // A battle message that arrives while others are pending is queued behind them rather than
        // run at once.
        if (_message_list.Count > 0 && gm.p_is_battle_message)
        {
            _AddNextMessage(gm);
            return;
        }


        // Runs the message immediately when no loop is active and it has no pending delay. If it
        // asks to continue, it is queued for the next frame; otherwise it is finished.
        if (!_is_message_loop && !gm.IsDelayRun())
        {
            if (gm._hide_indicator)
                fcSingleton<fcUIManager>.Instance.p_loading.Show(false, false, 5);

            try
            {
                if (!gm.Update())
                    return;
            }
            catch (System.Exception)
            {
                return;
            }
        }

        _AddNextMessage(gm);
    }
    void _AddNextMessage(fcGameMessage gm)
    {
        _save_message_list.Add(gm);
    }
    
    public void AddLoadingMessage()
    {
        foreach (fcGameMessage gm in _loading_message_list)
        {
            // Each replayed message goes through AddMessage, so it may run at once or be queued.
            AddMessage(gm);
        }

        _loading_message_list.Clear();
    }
}
