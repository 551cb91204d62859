using data;

/** @file Network/Packet/Packet.cs
 *  @brief 개별 패킷 클래스들의 모음
 *  @date 2013/11/29
 */

#region fcPacket_GetPlayerExpandableInfoAck

/**
* @brief ack: GetPlayerExpandableInfoReq
*/
public class fcPacket_GetPlayerExpandableInfoAck : fcPacketBase
{
    /**
    * @brief GUID
    */
    public ulong tmp1;
	/**
	* @brief 최대 영웅 수 확장한 수치
	*/
	public byte max_hero_slot;
	/**
	* @brief 일일 추첨 상자를 이미 오픈했다면 마지막으로 오픈한 시간
	*/
	public int random_box_time;
	/**
	* @brief 일일 무료 뽑기 잔량
	*/
	public byte remain_flat_rate;
	/**
	* @brief 전투 스킵 횟수
	*/
	public int skip_cnt;
	/**
	* @brief 마지막으로 스태미너 충전 받은 시간(utc)
	*/
	public int last_received_stamina;
	/**
	* @brief 엔들리스 던전 스텝
	*/
	public ushort endless_dungeon_step;
	/**
	* @brief 엔들리스 던전 최고 기록(초단위)
	*/
	public uint endless_dungeon_clear_time;
	/**
	* @brief 선불제 지급 남은 일수
	*/
	public byte package_pension_remain_day;
	/**
	* @brief 연속 출석 보상 지급 시간
	*/
	public int new_user_attendance_reward_time;
	/**
	* @brief 연속 출석 달성 횟수
	*/
	public int new_user_attendance_reward_step;
	/**
	* @brief 연속 출석 회차 번호
	*/
	public int new_user_attendance_table_number;
    /// <summary>
    /// The two recommend-shop keys and the two times that follow are read last, after the
    /// attendance fields. They must stay at the end to match the wire order used in _ByteToPacket.
    /// </summary>
    public int recommend_shop_key1;
    public int recommend_shop_key2;
    public long recommend_shop_remain_time;
    public long recommend_shop_expire_time;

    /**
    * @brief 패킷 타입 초기화 함수
    */
    public fcPacket_GetPlayerExpandableInfoAck()
    {
        type = (int)PACKETID.ACK_GET_PLAYER_EXPANDABLE_INFO;
    }

    /**
    * @brief 버퍼 데이터를 fcPacket_GetPlayerExpandableInfoAck 맴버 변수로 저장하는 함수
    * @param[in] _data 패킷 데이터
    * @return 실제로 보낸 패킷의 크기
    */
    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream byteStream = new fcByteStream(data);
        Deserialize(byteStream);
        // Every reply parser first calls the argument-less Deserialize, then reads fields in
        // exactly the order of this method. The reader has no field tags, so the order and width
        // of each read must match the server layout byte for byte. Moving, adding or retyping a
        // field shifts every field that follows it.
        tmp1 = Deserialize(byteStream, tmp1);
        max_hero_slot = Deserialize(byteStream, max_hero_slot);
        random_box_time = Deserialize(byteStream, random_box_time);
        remain_flat_rate = Deserialize(byteStream, remain_flat_rate);
        skip_cnt = Deserialize(byteStream, skip_cnt);
        last_received_stamina = Deserialize(byteStream, last_received_stamina);
        endless_dungeon_step = Deserialize(byteStream, endless_dungeon_step);
        endless_dungeon_clear_time = Deserialize(byteStream, endless_dungeon_clear_time);
        package_pension_remain_day = Deserialize(byteStream, package_pension_remain_day);
        new_user_attendance_reward_time = Deserialize(byteStream, new_user_attendance_reward_time);
        new_user_attendance_reward_step = Deserialize(byteStream, new_user_attendance_reward_step);
        new_user_attendance_table_number = Deserialize(byteStream, new_user_attendance_table_number);
        recommend_shop_key1 = Deserialize(byteStream, recommend_shop_key1);
        recommend_shop_key2 = Deserialize(byteStream, recommend_shop_key2);
        recommend_shop_remain_time = Deserialize(byteStream, recommend_shop_remain_time);
        recommend_shop_expire_time = Deserialize(byteStream, recommend_shop_expire_time);
        // All the parsers return p_readable_size from the stream, not a value they work out
        // themselves. Callers get whatever the stream reports as still readable after the last
        // field is read.
        return byteStream.p_readable_size;
    }
}
#endregion
#region fcPacket_GetPlayerQuestReq
/**
 * @brief req: GetPlayerQuestReq
 */
public class fcPacket_GetPlayerQuestReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_GetPlayerQuestReq()
	{
		type = (int)PACKETID.REQ_GET_PLAYER_QUEST;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
	}
}
#endregion
#region fcPacket_GetPlayerQuestAck
/**
 * @brief ack: GetPlayerQuestReq
 */
public class fcPacket_GetPlayerQuestAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/// <summary>
	/// start and end come before the list on the wire. Their names suggest a reply may be split
	/// over several packets, but this class only stores the flags.
	/// </summary>
	public bool start;
	public bool end;
	public int remain_sec;
	public int info_count;
	/// <summary>
	/// The capacity of 20 is the upper bound that _ByteToPacket clamps info_count to.
	/// </summary>
	public QuestInfo[] info_list = new QuestInfo[20];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_GetPlayerQuestAck()
	{
		type = (int)PACKETID.ACK_GET_PLAYER_QUEST;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_GetPlayerQuestAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		start = Deserialize(byteStream, start);
		end = Deserialize(byteStream, end);
		remain_sec = Deserialize(byteStream, remain_sec);
		info_count = Deserialize(byteStream, info_count);
		// A count larger than the 20-slot array is lowered to 20 before the loop runs, so the loop
		// cannot write past info_list. When it is clipped, the remaining entries stay unread in
		// the stream. For example, a count of 25 reads 20 QuestInfo records and leaves the last 5
		// behind.
		if (info_count > info_list.Length)
		{
			info_count = info_list.Length;
		}
		// Only slots below info_count get a fresh QuestInfo. Slots above it keep what an earlier
		// parse left in them, or null, so readers must stop at info_count and not at
		// info_list.Length.
		for (int i = 0; i < info_count; ++i)
		{
			info_list[i] = new QuestInfo();
			info_list[i].Deserialize(byteStream);
		}
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_SetCompleteQuestAck
/**
 * @brief ack: SetCompleteQuestAck
 */
public class fcPacket_SetCompleteQuestAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	public int key;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_SetCompleteQuestAck()
	{
		type = (int)PACKETID.ACK_SET_COMPLETE_QUEST;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_SetCompleteQuestAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		key = Deserialize(byteStream, key);
		return byteStream.p_readable_size;
	}
}

#endregion
#region fcPacket_RewardCompleteQuestReq
/**
 * @brief req: RewardCompleteQuestReq
 */
public class fcPacket_RewardCompleteQuestReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	public int complete_key;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_RewardCompleteQuestReq()
	{
		// The request constant is named with a LIST suffix even though a single complete_key is
		// sent. The reply class below uses the matching list-named ACK constant.
		type = (int)PACKETID.REQ_REWARD_COMPLETE_QUEST_LIST;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, complete_key);
	}
}
#endregion
#region fcPacket_RewardCompleteQuestAck
/**
 * @brief ack: RewardCompleteQuestAck
 */
public class fcPacket_RewardCompleteQuestAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	public int reward_complete_key;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_RewardCompleteQuestAck()
	{
		type = (int)PACKETID.ACK_COMPLETE_REWARD_COMPLETE_QUEST_LIST;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_RewardCompleteQuestAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		reward_complete_key = Deserialize(byteStream, reward_complete_key);
		return byteStream.p_readable_size;
	}
}
#endregion

/// <summary>
/// This class has no comment block of its own. Note that tmp1 here is a signed long, while the
/// other replies use ulong. Both are 8 bytes, but the sign affects how the value is interpreted.
/// </summary>
public class fcPacket_PlayerInfoFinishAck : fcPacketBase
{
	public long tmp1;
	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_PlayerInfoFinishAck()
	{
		type = (int)PACKETID.ACK_PLAYER_INFO_FINISH;
	}

	/// <summary>
	/// The reply carries only the leading field tmp1.
	/// </summary>
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		return byteStream.p_readable_size;
	}
}


public class fcPacket_UpdatePlayerLevelAndExpAck : fcPacketBase
{
	public ulong tmp1;
	/**
	 * @brief 플레이어 레벨
	 */
	public ushort level;
	/**
	 * @brief 플레이어 경험치
	 */
	public uint exp;
	/**
	 * @brief 패킷타입 초기화
	 */
	public fcPacket_UpdatePlayerLevelAndExpAck()
	{
		type = (int)PACKETID.ACK_UPDATE_PLAYER_LEVEL_AND_EXP;
	}

	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		level = Deserialize(byteStream, level);
		exp = Deserialize(byteStream, exp);
		return byteStream.p_readable_size;
	}
}


/**
 * @brief 플레이어에게 최신 활동 정보를 요청하는 함수
 */
public class fcPacket_GetLatestActivityReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	/**
	 * @brief 활력 타입
	 */
	public byte activity_type;
	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_GetLatestActivityReq()
	{
		type = (int)PACKETID.REQ_GET_LATEST_ACTIVITY;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, activity_type);
	}
}


/**
 * @brief 플레이어에게 최신 활동 정보를 응답하는 함수
 */
public class fcPacket_GetLatestActivityAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 활력 타입
	 */
	public byte activity_type;
	/**
	 * @brief 활력
	 */
	public short activity;
	/**
	 * @brief 다음 활력 자동증가 초단위
	 */
	public short next_activity_update_second;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_GetLatestActivityAck()
	{
		type = (int)PACKETID.ACK_GET_LATEST_ACTIVITY;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_GetLatestActivityAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		activity_type = Deserialize(byteStream, activity_type);
		activity = Deserialize(byteStream, activity);
		next_activity_update_second = Deserialize(byteStream, next_activity_update_second);
		return byteStream.p_readable_size;
	}
}


/**
 * @brief 동기화 실패 통지
 */
public class fcPacket_NotifyOutOfSyncAck : fcPacketBase
{
    /**
    * @brief GUID
    */
    public ulong tmp1;

    /**
    * @brief 패킷 타입 초기화 함수
    */
    public fcPacket_NotifyOutOfSyncAck()
    {
        type = (int)PACKETID.ACK_NOTIFY_OUT_OF_SYNC;
    }

    /**
    * @brief 버퍼 데이터를 fcPacket_NotifyOutOfSyncAck 맴버 변수로 저장하는 함수
    *  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
    */
    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream byteStream = new fcByteStream(data);
        Deserialize(byteStream);
        tmp1 = Deserialize(byteStream, tmp1);
        return byteStream.p_readable_size;
    }
}


/**
 * @brief ack: 활력소비 응답
 */
public class fcPacket_ConsumeActivityAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 활력 타입
	 */
	public byte activity_type;
	/**
	 * @brief 활력
	 */
	public short activity;
	/**
	 * @brief 다음 활력 자동증가 초단위
	 */
	public short next_activity_update_second;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ConsumeActivityAck()
	{
		type = (int)PACKETID.ACK_CONSUME_ACTIVITY;
	}
	
	/**
	* @brief 버퍼 데이터를 fcPacket_ConsumeActivityAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		activity_type = Deserialize(byteStream, activity_type);
		activity = Deserialize(byteStream, activity);
		next_activity_update_second = Deserialize(byteStream, next_activity_update_second);
		return byteStream.p_readable_size;
	}
}

#region fcPacket_SetPlayerSkillPointReq
/**
 * @brief player 스킬 포인트 셋팅 req
 */
public class fcPacket_SetPlayerSkillPointReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	public PlayerSkillInfo player_skill = new PlayerSkillInfo();

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_SetPlayerSkillPointReq()
	{
		type = (int)PACKETID.REQ_SET_PLAYER_SKILL_POINT;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		player_skill.Serialize(stream);
	}
}
#endregion
#region fcPacket_SetPlayerSkillPointAck
/**
 * @brief player 스킬 포인트 셋팅 ack
 */
public class fcPacket_SetPlayerSkillPointAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 결과 값(0 = 성공 1 = 실패)
	 */
	public byte result;
	public PlayerSkillInfo player_skill = new PlayerSkillInfo();

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_SetPlayerSkillPointAck()
	{
		type = (int)PACKETID.ACK_SET_PLAYER_SKILL_POINT;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_SetPlayerSkillPointAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		result = Deserialize(byteStream, result);
		player_skill.Deserialize(byteStream);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_GetPlayerSkillPointReq
/**
 * @brief player 스킬 포인트 정보 요청 req
 */
public class fcPacket_GetPlayerSkillPointReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_GetPlayerSkillPointReq()
	{
		type = (int)PACKETID.REQ_GET_PLAYER_SKILL_POINT;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
	}
}
#endregion
#region fcPacket_GetPlayerSkillPointAck
/**
 * @brief player 스킬 포인트 정보 요청 ack
 */
public class fcPacket_GetPlayerSkillPointAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 요청한 플레이어 uid
	 */
	public ulong player_no;
	public bool start;
	public bool end;
	/**
	 * @brief 0 : 스킬 포인트 1 : 스킬 포인트 초기화 정보
	 */
	public byte info_case;
	/**
	 * @brief player_skills 배열의 count
	 */
	public int player_skill_count;
	/// <summary>
	/// The fixed size of 20 is the largest count that will be parsed.
	/// </summary>
	public PlayerSkillInfo[] player_skills = new PlayerSkillInfo[20];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_GetPlayerSkillPointAck()
	{
		type = (int)PACKETID.ACK_GET_PLAYER_SKILL_POINT;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_GetPlayerSkillPointAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		player_no = Deserialize(byteStream, player_no);
		start = Deserialize(byteStream, start);
		end = Deserialize(byteStream, end);
		info_case = Deserialize(byteStream, info_case);
		player_skill_count = Deserialize(byteStream, player_skill_count);
		// This caps the count at the 20-slot player_skills array. It works the same way as the
		// quest list: any extra records are left unread.
		if (player_skill_count > player_skills.Length)
		{
			player_skill_count = player_skills.Length;
		}
		for (int i = 0; i < player_skill_count; ++i)
		{
			player_skills[i] = new PlayerSkillInfo();
			player_skills[i].Deserialize(byteStream);
		}
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_ClearPlayerSkillPointReq
/**
 * @brief player 스킬 포인트 초기화 req
 */
public class fcPacket_ClearPlayerSkillPointReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ClearPlayerSkillPointReq()
	{
		type = (int)PACKETID.REQ_CLEAR_PLAYER_SKILL_POINT;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
	}
}
#endregion
#region fcPacket_ClearPlayerSkillPointAck
/**
 * @brief player 스킬 포인트 초기화 ack
 */
public class fcPacket_ClearPlayerSkillPointAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 결과 값(0 = 성공 1 = 실패)
	 */
	public byte result;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ClearPlayerSkillPointAck()
	{
		type = (int)PACKETID.ACK_CLEAR_PLAYER_SKILL_POINT;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_ClearPlayerSkillPointAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		result = Deserialize(byteStream, result);
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_DisconnectReq

/**
 * @brief 로그아웃 req : 모든 처리 종료 후 로그아웃 가능으로 응답해줄 시에 client에서 호출
 */
public class fcPacket_DisconnectReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_DisconnectReq()
	{
		type = (int)PACKETID.REQ_DISCONNECT;
	}

	/**
	* @brief Disconnect Req를 Byte 배열로 변환하는 함수 
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
	}
}
#endregion

#region fcPacket_EventDataInfoAck
/**
 * @brief 출석 체크 체크 정보 전송 ack
 */
public class fcPacket_EventDataInfoAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	public int attendance_type;
	public short attendance_key;
	public byte attendance_count;
	public byte today_received;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_EventDataInfoAck()
	{
		type = (int)PACKETID.ACK_EVENT_ATTENDANCE_DATA_INFO;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_EventDataInfoAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		attendance_type = Deserialize(byteStream, attendance_type);
		attendance_key = Deserialize(byteStream, attendance_key);
		attendance_count = Deserialize(byteStream, attendance_count);
		today_received = Deserialize(byteStream, today_received);
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_ExpandItemSlotReq
/**
 * @brief 아이템 슬롯 확장 req
 */
public class fcPacket_ExpandItemSlotReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	/**
	 * @brief 아이템 인벤토리 확장 타입
	 */
	public byte expand_type;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ExpandItemSlotReq()
	{
		type = (int)PACKETID.REQ_EXPAND_ITEM_SLOT;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, expand_type);
	}
}
#endregion
#region fcPacket_ExpandItemSlotAck
/**
 * @brief 아이템 슬롯 확장 ack
 */
public class fcPacket_ExpandItemSlotAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 아이템 인벤토리 확장 타입
	 */
	public byte expand_type;
	/**
	 * @brief 아이템 슬롯 확장 결과 수치
	 */
	public uint result_expand_size;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ExpandItemSlotAck()
	{
		type = (int)PACKETID.ACK_EXPAND_ITEM_SLOT;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_ExpandItemSlotAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		expand_type = Deserialize(byteStream, expand_type);
		result_expand_size = Deserialize(byteStream, result_expand_size);
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_GetPlayerBattleRecordReq
/**
 * @brief player 전투 기록 정보 요청 req
 */
public class fcPacket_GetPlayerBattleRecordReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_GetPlayerBattleRecordReq()
	{
		type = (int)PACKETID.REQ_GET_PLAYER_BATTLE_RECORD;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
	}
}
#endregion
#region fcPacket_GetPlayerBattleRecordAck
/**
 * @brief player 전투 기록 정보 요청 ack
 */
public class fcPacket_GetPlayerBattleRecordAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 마지막 초기화 시간
	 */
	public int refresh_day;
	/**
	 * @brief record_info 배열의 count
	 */
	public byte record_count;
	/**
	 * @brief 스테이지 배열      
	 */
	public BattleRecordInfo[] record_info = new BattleRecordInfo[100];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_GetPlayerBattleRecordAck()
	{
		type = (int)PACKETID.ACK_GET_PLAYER_BATTLE_RECORD;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_GetPlayerBattleRecordAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		refresh_day = Deserialize(byteStream, refresh_day);
		record_count = Deserialize(byteStream, record_count);
		// record_count is a byte, so it can be at most 255, and it is clamped to the 100-entry
		// array. The cast back to byte is safe because the array length, 100, fits in a byte.
		if (record_count > record_info.Length)
		{
			record_count = (byte)record_info.Length;
		}
		for (int i = 0; i < record_count; ++i)
		{
			record_info[i] = new BattleRecordInfo();
			record_info[i].Deserialize(byteStream);
		}
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_UpdatePlayerBattleRecordGradeAck
/**
 * @brief player 전투 기록 출석 갱신 ack
 */
public class fcPacket_UpdatePlayerBattleRecordGradeAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 스테이지 갱신 타입     
	 */
	public byte stage;
	/**
	 * @brief 클리어 갱신 타입       
	 */
	public byte mission;
	/**
	 * @brief 클리어 등급
	 */
	public byte grade;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_UpdatePlayerBattleRecordGradeAck()
	{
		type = (int)PACKETID.ACK_UPDATE_PLAYER_BATTLE_RECORD_GRADE;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_UpdatePlayerBattleRecordGradeAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		stage = Deserialize(byteStream, stage);
		mission = Deserialize(byteStream, mission);
		grade = Deserialize(byteStream, grade);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_UpdatePlayerBattleRecordPlayCountAck
/**
 * @brief player 전투 기록 횟수 갱신 ack
 */
public class fcPacket_UpdatePlayerBattleRecordPlayCountAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 스테이지 갱신 타입     
	 */
	public byte stage;
	/**
	 * @brief 클리어 갱신 타입       
	 */
	public byte mission;
	/**
	 * @brief 플레이 횟수
	 */
	public byte play_count;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_UpdatePlayerBattleRecordPlayCountAck()
	{
		type = (int)PACKETID.ACK_UPDATE_PLAYER_BATTLE_RECORD_PLAY_COUNT;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_UpdatePlayerBattleRecordPlayCountAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		stage = Deserialize(byteStream, stage);
		mission = Deserialize(byteStream, mission);
		play_count = Deserialize(byteStream, play_count);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_UpdatePlayerBattleRecordInitCountAck
/**
 * @brief player 전투 기록 초기화 횟수 갱신 ack
 */
public class fcPacket_UpdatePlayerBattleRecordInitCountAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 스테이지 갱신 타입     
	 */
	public byte stage;
	/**
	 * @brief 클리어 갱신 타입       
	 */
	public byte mission;
	/**
	 * @brief 초기화 횟수
	 */
	public byte init_count;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_UpdatePlayerBattleRecordInitCountAck()
	{
		type = (int)PACKETID.ACK_UPDATE_PLAYER_BATTLE_RECORD_INIT_COUNT;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_UpdatePlayerBattleRecordInitCountAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		stage = Deserialize(byteStream, stage);
		mission = Deserialize(byteStream, mission);
		init_count = Deserialize(byteStream, init_count);
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_UpdateDeckInfoReq
/**
 * @brief player 덱 정보 갱신 req
 */
public class fcPacket_UpdateDeckInfoReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	/**
	 * @brief 컨텐츠 타입
	 */
	public ushort mission_type;
	/**
	 * @brief slot 위치
	 */
	public SkillStoneDeckInfo[] deck_info = new SkillStoneDeckInfo[10];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_UpdateDeckInfoReq()
	{
		type = (int)PACKETID.REQ_UPDATE_DECK_INFO;
		// All 10 deck slots are filled in the constructor because _PacketToByte serialises every
		// slot whatever it holds. An empty slot would throw during serialisation.
		for (int i = 0; i < 10; ++i)
		{
			deck_info[i] = new SkillStoneDeckInfo();
		}
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, mission_type);
		// This always writes exactly 10 entries, so the request has a fixed size. The 10 here must
		// stay equal to the length of deck_info, which is also 10.
		for (int i = 0; i < 10; ++i)
		{
			deck_info[i].Serialize(stream);
		}
	}
}
#endregion
#region fcPacket_UpdateDeckInfoAck
/**
 * @brief player 덱 정보 갱신 ack
 */
public class fcPacket_UpdateDeckInfoAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 요청한 player uid
	 */
	public ulong owner_player_no;
	/**
	 * @brief slot 위치
	 */
	public SkillDeckListInfo deck_info = new SkillDeckListInfo();

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_UpdateDeckInfoAck()
	{
		type = (int)PACKETID.ACK_UPDATE_DECK_INFO;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_UpdateDeckInfoAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		owner_player_no = Deserialize(byteStream, owner_player_no);
		// deck_info is replaced with a new object before reading. Any reference to the old object
		// that was kept elsewhere does not see the new values.
		deck_info = new SkillDeckListInfo();
		deck_info.Deserialize(byteStream);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_UpdateDeckInfoListAck
/**
 * @brief player 덱 정보 갱신 ack list
 */
public class fcPacket_UpdateDeckInfoListAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 요청한 player uid
	 */
	public ulong owner_player_no;
	/**
	 * @brief deck_info 배열의 count
	 */
	public byte info_count;
	/**
	 * @brief slot 위치
	 */
	public SkillDeckListInfo[] deck_info = new SkillDeckListInfo[10];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_UpdateDeckInfoListAck()
	{
		type = (int)PACKETID.ACK_UPDATE_DECK_INFO_LIST;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_UpdateDeckInfoListAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		owner_player_no = Deserialize(byteStream, owner_player_no);
		info_count = Deserialize(byteStream, info_count);
		// The count is clamped to the 10-slot deck_info array. Any extra SkillDeckListInfo records
		// stay in the stream.
		if (info_count > deck_info.Length)
		{
			info_count = (byte)deck_info.Length;
		}
		for (int i = 0; i < info_count; ++i)
		{
			deck_info[i] = new SkillDeckListInfo();
			deck_info[i].Deserialize(byteStream);
		}
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_TutorialCompleteReq
/**
 * @brief player 튜토리얼 사용 유무 갱신 req
 */
public class fcPacket_TutorialCompleteReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	/**
	 * @brief TUTORIAL_CATEGORY key
	 */
	public uint key;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_TutorialCompleteReq()
	{
		type = (int)PACKETID.REQ_TUTORIAL_COMPLETE;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, key);
	}
}
#endregion
#region fcPacket_TutorialCompleteAck
/**
 * @brief player 튜토리얼 사용 증가 ack
 */
public class fcPacket_TutorialCompleteAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 완료한 튜토리얼 키
	 */
	public uint key;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_TutorialCompleteAck()
	{
		type = (int)PACKETID.ACK_TUTORIAL_COMPLETE;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_TutorialCompleteAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		key = Deserialize(byteStream, key);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_TutorialCompleteListAck
/**
 * @brief player 튜토리얼 리스트 정보 ack
 */
public class fcPacket_TutorialCompleteListAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 완료한 튜토리얼 키 갯수
	 */
	public byte key_count;
	/**
	 * @brief TUTORIAL_CATEGORY keys
	 */
	public uint[] key = new uint[100];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_TutorialCompleteListAck()
	{
		type = (int)PACKETID.ACK_TUTORIAL_COMPLETE_LIST;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_TutorialCompleteListAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		key_count = Deserialize(byteStream, key_count);
		// The array overload is given key_count as the number of elements to read. Any bound check
		// against the 100-slot array is left to that overload. The array it returns replaces key.
		key = Deserialize(byteStream, key, key_count);
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_BuffListAck
/**
 * @brief player buff 정보 모두 보내주는 ack
 */
public class fcPacket_BuffListAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief buff_list 배열의 count
	 */
	public byte buff_count;
	/**
	 * @brief buff list 정보
	 */
	public BuffInfo[] buff_list = new BuffInfo[10];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_BuffListAck()
	{
		type = (int)PACKETID.ACK_BUFF_LIST;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_BuffListAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		buff_count = Deserialize(byteStream, buff_count);
		// The buff count is clamped to the 10 entries of buff_list. Slots above buff_count keep
		// their old contents from earlier parses.
		if (buff_count > buff_list.Length)
		{
			buff_count = (byte)buff_list.Length;
		}
		for (int i = 0; i < buff_count; ++i)
		{
			buff_list[i] = new BuffInfo();
			buff_list[i].Deserialize(byteStream);
		}
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_BuffAddAck
/**
 * @brief player buff 정보 추가
 */
public class fcPacket_BuffAddAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief buff list 정보
	 */
	public BuffInfo buff_list = new BuffInfo();

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_BuffAddAck()
	{
		type = (int)PACKETID.ACK_BUFF_ADD;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_BuffAddAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		// The single BuffInfo is reused and overwritten each time a packet is parsed, not
		// reallocated.
		buff_list.Deserialize(byteStream);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_BuffRemoveAck
/**
 * @brief player buff 정보 삭제
 */
public class fcPacket_BuffRemoveAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief buff list 정보
	 */
	public BuffInfo buff_list = new BuffInfo();

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_BuffRemoveAck()
	{
		type = (int)PACKETID.ACK_BUFF_REMOVE;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_BuffRemoveAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		// This works the same way as the add reply: the same BuffInfo instance is deserialised in
		// place.
		buff_list.Deserialize(byteStream);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_DailyRandomBoxOpenReq
/**
 * @brief player 일일 추첨 상자 오픈 req
 */
public class fcPacket_DailyRandomBoxOpenReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_DailyRandomBoxOpenReq()
	{
		type = (int)PACKETID.REQ_DAILY_RANDOM_BOX_OPEN;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
	}
}
#endregion
#region fcPacket_DailyRandomBoxOpenAck
/**
 * @brief player 일일 추첨 상자 오픈 ack
 */
public class fcPacket_DailyRandomBoxOpenAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 보상 타입
	 */
	public byte attach_type;
	/**
	 * @brief 보상 값
	 */
	public uint attach_value;
	/**
	 * @brief 보상 갯수
	 */
	public uint attach_cnt;
	/**
	 * @brief 상자 아이콘 초기화을 위한 시간
	 */
	public int random_box_time;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_DailyRandomBoxOpenAck()
	{
		type = (int)PACKETID.ACK_DAILY_RANDOM_BOX_OPEN;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_DailyRandomBoxOpenAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		attach_type = Deserialize(byteStream, attach_type);
		attach_value = Deserialize(byteStream, attach_value);
		attach_cnt = Deserialize(byteStream, attach_cnt);
		random_box_time = Deserialize(byteStream, random_box_time);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_VipContentsListReq
/**
 * @brief player vip 설정 의사 모음 contents list req
 */
public class fcPacket_VipContentsListReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_VipContentsListReq()
	{
		type = (int)PACKETID.REQ_VIP_CONTENTS_LIST;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
	}
}
#endregion
#region fcPacket_VipContentsListAck
/**
 * @brief player 설정 contents list ack
 */
public class fcPacket_VipContentsListAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/// <summary>
	/// This is filled after the list is parsed. It is not used as the loop bound.
	/// </summary>
	public byte vip_contents_count;
	public VipContentsInfo[] vip_contents_info = new VipContentsInfo[21];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_VipContentsListAck()
	{
		type = (int)PACKETID.ACK_VIP_CONTENTS_LIST;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_VipContentsListAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		// Exactly 21 entries are always read, with no count before them. The count field comes
		// after the list on the wire, so it does not control this loop. The 21 must stay equal to
		// the length of vip_contents_info.
		for (int i = 0; i < 21; ++i)
		{
			vip_contents_info[i] = new VipContentsInfo();
			vip_contents_info[i].Deserialize(byteStream);
		}
		// vip_contents_count is read only after the fixed block of 21 entries, following the wire
		// order.
		vip_contents_count = Deserialize(byteStream, vip_contents_count);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_VipContentsAck
/**
 * @brief player vip 설정 의사 모음 contents contents ack
 */
public class fcPacket_VipContentsAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	public VipContentsInfo vip_contents_info = new VipContentsInfo();

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_VipContentsAck()
	{
		type = (int)PACKETID.ACK_VIP_CONTENTS;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_VipContentsAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		vip_contents_info.Deserialize(byteStream);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_VipRefreshListAck
/**
 * @brief player 설정 갱신리스트 ack
 */
public class fcPacket_VipRefreshListAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_VipRefreshListAck()
	{
		type = (int)PACKETID.ACK_VIP_REFRESH_LIST;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_VipRefreshListAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_SkipMissionReq
/**
 * @brief player 전투 스킵 req
 */
public class fcPacket_SkipMissionReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	/// <summary>
	/// These two fields are written in this order after tmp2.
	/// </summary>
	public int mission_key;
	public int request_consume;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_SkipMissionReq()
	{
		type = (int)PACKETID.REQ_SKIP_MISSION;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, mission_key);
		Serialize(stream, request_consume);
	}
}
#endregion
#region fcPacket_ContentsPointAck
/**
 * @brief 회원님이 얼마나 컨텐츠를 이용하셨나요?
 */
public class fcPacket_ContentsPointAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 컨텐츠 point
	 */
	public uint[] point = new uint[5];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ContentsPointAck()
	{
		type = (int)PACKETID.ACK_SEND_MY_CONTENTS_POINT;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_ContentsPointAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		// The array overload is passed the existing 5-element point array with no count given. The
		// array it returns replaces point.
		point = Deserialize(byteStream, point);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_BattleRecordInitReq
/**
 * @brief player 배틀 레코드 초기화 req
 */
public class fcPacket_BattleRecordInitReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	/**
	 * @brief 스테이지 갱신 타입
	 */
	public byte stage;
	/**
	 * @brief 클리어 갱신 타입
	 */
	public byte mission;
	/// <summary>
	/// request_consume is declared but is not written by _PacketToByte. The request ends after
	/// mission.
	/// </summary>
	public int request_consume;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_BattleRecordInitReq()
	{
		type = (int)PACKETID.REQ_BATTLE_RECORD_INIT;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, stage);
		Serialize(stream, mission);
	}
}
#endregion

#region fcPacket_DailyActivityAck
/**
 * @brief player 일일 활동량 정보 ack
 */
public class fcPacket_DailyActivityAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 마지막 초기화 서버 utc 시간
	 */
	public int refresh_day;
	/**
	 * @brief 일일 활동량
	 */
	public short[] daily_activity = new short[14];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_DailyActivityAck()
	{
		type = (int)PACKETID.ACK_DAILY_ACTIVITY;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_DailyActivityAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		// On the wire, daily_activity comes before refresh_day, which is the reverse of the order
		// the fields are declared in. The 14-element array is passed to the overload with no count
		// given.
		daily_activity = Deserialize(byteStream, daily_activity);
		refresh_day = Deserialize(byteStream, refresh_day);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_ConsumeDailyActivityAck
/**
 * @brief player 일일 활동량 필드들 소비 ack
 */
public class fcPacket_ConsumeDailyActivityAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 컨텐츠 타입
	 */
	public short daily_type;
	/**
	 * @brief 소비된 결과값
	 */
	public short result_activity_value;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ConsumeDailyActivityAck()
	{
		type = (int)PACKETID.ACK_CONSUME_DAILY_ACTIVITY;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_ConsumeDailyActivityAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		daily_type = Deserialize(byteStream, daily_type);
		result_activity_value = Deserialize(byteStream, result_activity_value);
		return byteStream.p_readable_size;
	}
}
#endregion
#region fcPacket_ConfigContentsDataAck
/**
 * @brief player 설정 컨텐츠 데이터 ack
 */
public class fcPacket_ConfigContentsDataAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 서버 utc 시간
	 */
	public int server_utc;
	/**
	 * @brief 숨겨진 상품 최대 갱신 횟수 Normal
	 */
	public ushort[] normal_random_shop_times = new ushort[3];
	/**
	 * @brief 숨겨진 상품 최대 갱신 횟수 WorldBoss
	 */
	public ushort[] worldboss_random_shop_times = new ushort[3];
	/**
	 * @brief 스태미너 수령 정보
	 */
	public ReveiveStaminaInfo[] receive_stamina_infos = new ReveiveStaminaInfo[3];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ConfigContentsDataAck()
	{
		type = (int)PACKETID.CONFIG_CONTENTS_DATA;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_ConfigContentsDataAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		server_utc = Deserialize(byteStream, server_utc);
		// The two 3-element shop arrays are read back to back and then exactly 3 stamina records
		// follow. That makes this reply a fixed layout.
		normal_random_shop_times = Deserialize(byteStream, normal_random_shop_times);
		worldboss_random_shop_times = Deserialize(byteStream, worldboss_random_shop_times);
		// The loop bound of 3 matches the length of receive_stamina_infos. Each slot gets a new
		// object on every parse.
		for (int i = 0; i < 3; ++i)
		{
			receive_stamina_infos[i] = new ReveiveStaminaInfo();
			receive_stamina_infos[i].Deserialize(byteStream);
		}
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_AttendanceReceiveReq
/**
 * @brief 출석 보상 수령 req
 */
public class fcPacket_AttendanceReceiveReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	/**
	 * @brief 보상 타입        
	 */
	public int attendance_type;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_AttendanceReceiveReq()
	{
		type = (int)PACKETID.REQ_ATTENDANCE_RECEIVE;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, attendance_type);
	}
}
#endregion
#region fcPacket_ExpandSkipCntReq
/**
 * @brief 전투 스킵 횟수 확장 req
 */
public class fcPacket_ExpandSkipCntReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	/**
	 * @brief 전투 횟수
	 */
	public ushort expand_skip_cnt;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ExpandSkipCntReq()
	{
		type = (int)PACKETID.REQ_EXPAND_SKIP_CNT;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, expand_skip_cnt);
	}
}
#endregion
#region fcPacket_ExpandSkipCntAck
/**
 * @brief 전투 스킵 횟수 확장 ack
 */
public class fcPacket_ExpandSkipCntAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 결과 전투 횟수
	 */
	public ushort result_expand_skip_cnt;
	/**
	 * @brief 결과 활력치
	 */
	public ushort result_activity_value;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ExpandSkipCntAck()
	{
		type = (int)PACKETID.ACK_EXPAND_SKIP_CNT;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_ExpandSkipCntAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		result_expand_skip_cnt = Deserialize(byteStream, result_expand_skip_cnt);
		result_activity_value = Deserialize(byteStream, result_activity_value);
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_UseCouponReq
/**
 * @brief 쿠폰 사용 req
 */
public class fcPacket_UseCouponReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	/**
	 * @brief 쿠폰 값
	 */
	public char[] coupon_id = new char[17];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_UseCouponReq()
	{
		type = (int)PACKETID.REQ_COUPON_USE;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		// coupon_id is a fixed 17-character buffer, and it is sent with whatever length the
		// char-array Serialize overload writes.
		Serialize(stream, coupon_id);
	}
}
#endregion
#region fcPacket_UseCouponAck
/**
 * @brief 쿠폰 사용 ack
 */
public class fcPacket_UseCouponAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 결과
	 */
	public byte result;

	/**
	 * @brief 쿠폰 사용 결과 입니다.
	 */
	public enum result_type
	{
		/// <summary>
		/// The reply's result field is a byte, which cannot hold -1. query_failed can therefore
		/// only match through a cast of the byte to the signed enum, never directly.
		/// </summary>
		query_failed = -1,
		succes = 0,
		coupon_invalid = 1,
		coupon_expired = 2,
		coupon_already_used = 3,
		query_insert_failed = 4,
		/// <summary>
		/// This is reported once five wrong entries have been made in a row.
		/// </summary>
		tried_invalid_coupon_5_times_more = 5,	///<연이은 5회 이상 오입력 했을 시.
		not_available_coupon_use_period = 6,    ///<쿠폰의 사용가능 기간이 아닐 때.
		not_available_world = 7,			    ///<로얄월드 생성 불가, 싱글인데 서버 접속 했을 때.
		no_gameplay = 8,						///<게임 진행 하기전
	}
	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_UseCouponAck()
	{
		type = (int)PACKETID.ACK_COUPON_USE;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_UseCouponAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		result = Deserialize(byteStream, result);
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_ReLoadContentsReq
/**
 * @brief 배포된 Contents.unity3d 리로딩 req
 */
public class fcPacket_ReLoadContentsReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ReLoadContentsReq()
	{
		type = (int)PACKETID.REQ_RELOAD_CONTENTS;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
	}
}
#endregion

#region fcPacket_ReceiveStaminaReq
/**
 * @brief 스태미너 충전 받기 req
 */
public class fcPacket_ReceiveStaminaReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ReceiveStaminaReq()
	{
		type = (int)PACKETID.REQ_RECEIVE_STAMINA;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
	}
}
#endregion
#region fcPacket_ReceiveStaminaAck
/**
 * @brief player 스태미너 수령 정보 ack
 */
public class fcPacket_ReceiveStaminaAck : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief 이번에 수령한 스태미너양
	 */
	public ushort add_stamina;
	/**
	 * @brief 현재까지 수령한 스태미너양(충전 불가능시 0으로 옴)
	 */
	public ushort ret_stamina;

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_ReceiveStaminaAck()
	{
		type = (int)PACKETID.ACK_RECEIVE_STAMINA;
	}

	/**
	* @brief 버퍼 데이터를 fcPacket_ReceiveStaminaAck 맴버 변수로 저장하는 함수
	*  @param[in] _data 패킷 데이터
    *  @return 실제로 보낸 패킷의 크기
	*/
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream byteStream = new fcByteStream(data);
		Deserialize(byteStream);
		tmp1 = Deserialize(byteStream, tmp1);
		add_stamina = Deserialize(byteStream, add_stamina);
		ret_stamina = Deserialize(byteStream, ret_stamina);
		return byteStream.p_readable_size;
	}
}
#endregion

#region fcPacket_PlayerInfoChangeReq
/**
 * @brief player 이름 및 성별 변경 req
 */
public class fcPacket_PlayerInfoChangeReq : fcPacketBase
{
	/**
	 * @brief GUID
	 */
	public ulong tmp1;
	/**
	 * @brief Additional Field
	 */
	public ushort tmp2;
	/**
	 * @brief 변경 타입
	 */
	public byte change_type;
	/**
	 * @brief 변경할 성별
	 */
	public bool sex;
	/**
	 * @brief 변경할 언어
	 */
	public char[] language = new char[21];
	/**
	 * @brief 변경할 nickname
	 */
	public char[] nickname = new char[13];
	/**
	 * @brief 변경할 guildname
	 */
	public char[] guildname = new char[19];
	/**
	 * @brief 변경할 국가 코드
	 */
	public char[] nation_code = new char[11];

	/**
	 * @brief 패킷 타입 초기화 함수
	 */
	public fcPacket_PlayerInfoChangeReq()
	{
		type = (int)PACKETID.REQ_PLAYER_INFO_CHANGE;
	}

	/**
	* @brief 패킷 맴버변수를 Byte 배열 형태로 변환하는 함수
	* @param[in] fcByteStream type의 stream
	* @return fcByteStream 값 설정
	*/
	protected override void _PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		// On the wire, language is written before change_type, and sex is written last. None of
		// this follows the declaration order, so the order shown here is the one the server reads.
		Serialize(stream, language);
		Serialize(stream, change_type);
		// nickname, guildname and nation_code are fixed buffers of 13, 19 and 11 characters, and
		// they are written in that order.
		Serialize(stream, nickname);
		Serialize(stream, guildname);
		Serialize(stream, nation_code);
		Serialize(stream, sex);
	}
}
#endregion
