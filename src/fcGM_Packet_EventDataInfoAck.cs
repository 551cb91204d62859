/// <summary>
/// Handles attendance event data. SetData keeps the attendance type, and for the Nomal type only it
/// stores today's received flag, the count and the table key in p_attendance_info. Update refreshes
/// the monthly or new attendance part of the reward UI according to that type. It then shows the
/// quest completion message once when the pending reward-message flag is set, clearing the flag so
/// the message doesn't repeat.
/// </summary>
public class fcGM_Packet_EventDataInfoAck : fcGameMessage
{
    private fcE_ATTENDANCE_STATE_TYPE _type;
	public fcGM_Packet_EventDataInfoAck()
	{
		
	}

	override public void SetData( byte[] pData )
	{
        fcPacket_EventDataInfoAck packet = new fcPacket_EventDataInfoAck();
            packet.ByteToPacket( pData );

        _type = (fcE_ATTENDANCE_STATE_TYPE)packet.attendance_type;
        if(_type == fcE_ATTENDANCE_STATE_TYPE.Nomal)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._is_attendance = packet.today_received > 0 ? true : false;
            fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._attendance_count = packet.attendance_count;
            fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._table_key = packet.attendance_key;
        }
	}

    override public bool Update()
    {
        if( fcSingleton<fcUIManager>.Instance.p_reward_ui != null )
        {
            if(_type == fcE_ATTENDANCE_STATE_TYPE.Nomal)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.part_attendance_monthly.GetAttendanceUI();
            }else
            if (_type == fcE_ATTENDANCE_STATE_TYPE.New)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.part_attendance_new.p_scr.SetData(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_table_key, fcE_ATTENDANCE_STATE_TYPE.New);
            }

            fcSingleton<fcUIManager>.Instance.p_reward_ui.UpdateGetUI( false );
        }

        if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._get_reward_message == true)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Quest_Complete_Check", fcE_MESSAGE_BOX_TYPE.OK);
            fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._get_reward_message = false;
        }

        return false;
    }
}
