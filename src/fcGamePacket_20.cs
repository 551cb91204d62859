/*
 * Decodes party notices and replies: a party number change, a new party master, and per-player
 * ready, battle and connected flags. Each class sets its type20 code in the constructor, and its
 * _ByteToPacket runs the base Deserialize(stream) before reading fields in declaration order. The
 * Notify replies for ready, battle and connected carry the affected player's number ahead of the
 * flag. fcPacket_PartyPlayerBattleAck and fcPacket_PartyPlayerConnectedAck carry the flag alone.
 * Only the master-change notice reads no tmp1 ahead of its fields.
 */
using System;

public class fcPacket_NotifyPartyChangedAck : fcPacketBase
{
	public UInt64	tmp1;                                   

	public UInt64 old_party_no;                            // unsigned long
	public UInt64 new_party_no;                            // unsigned long

	public fcPacket_NotifyPartyChangedAck()
	{
		type	= (UInt16)NetPackType.type20.notify_party_changed_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1	        		= Deserialize(stream, tmp1	        );		// unsigned long

		// The old party number is read before the new one. Swapping these reads would report the
		// change backwards.
		old_party_no        = Deserialize(stream, old_party_no);         // unsigned long
		new_party_no        = Deserialize(stream, new_party_no);         // unsigned long
		
		return stream.p_readable_size;
	}
}

public class fcPacket_NotifyPartyMasterChangedAck : fcPacketBase
{
    public UInt64 player_no;                            // unsigned long
    public UInt64 party_no;                        // unsigned long
    public UInt64 master_player_no;             // unsigned long


    public fcPacket_NotifyPartyMasterChangedAck()
	{
		type	= (UInt16)NetPackType.type20.notify_party_master_changed_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
        // Three 64-bit reads follow Deserialize(stream) directly, with no tmp1 in between.
        player_no    	    = Deserialize(stream, player_no);		
		party_no		    = Deserialize(stream, party_no);
		master_player_no	= Deserialize(stream, master_player_no);
		
		return stream.p_readable_size;
	}
}

public class fcPacket_NotifyPartyPlayerReadyAck : fcPacketBase
{
	public UInt64 tmp1;                                     

	public UInt64 ready_player;				// unsigned long
	public bool	ready;						// bool

	public fcPacket_NotifyPartyPlayerReadyAck()
	{
		type	= (UInt16)NetPackType.type20.notify_party_player_ready_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1	        	= Deserialize(stream, tmp1			);		// unsigned long

		ready_player	    = Deserialize(stream, ready_player	);		// unsigned long
		// ready is a bool read right after the number of the player it applies to.
		ready				= Deserialize(stream, ready			);		// bool

		return stream.p_readable_size;
	}
}

public class fcPacket_PartyPlayerBattleAck : fcPacketBase
{
	public UInt64 tmp1;
	public bool	battle;						// bool

	public fcPacket_PartyPlayerBattleAck()
	{
        type	= (UInt16)NetPackType.type20.party_player_battle_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        	= Deserialize(stream, tmp1			);		// unsigned long

		// The battle flag is the only payload after tmp1.
		battle				= Deserialize(stream, battle		);		// bool

		return stream.p_readable_size;
	}
}

/// <summary>
/// Notice of another member's battle flag.
/// </summary>
public class fcPacket_NotifyPartyPlayerBattleAck : fcPacketBase
{
	public UInt64 tmp1;

	public UInt64 battle_player_no;				// unsigned long
	public bool	battle;						// bool

	public fcPacket_NotifyPartyPlayerBattleAck()
	{
		type	= (UInt16)NetPackType.type20.notify_party_player_battle_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1	        	= Deserialize(stream, tmp1			);		// unsigned long

		// The player number comes first, so the flag that follows belongs to that member.
		battle_player_no	= Deserialize(stream, battle_player_no	);		// unsigned long
		battle				= Deserialize(stream, battle			);		// bool

		return stream.p_readable_size;
	}
}

public class fcPacket_PartyPlayerConnectedAck : fcPacketBase
{
	public UInt64 tmp1;                                         
	
	public bool connected;

	public fcPacket_PartyPlayerConnectedAck()
	{
		type	= (UInt16)NetPackType.type20.party_player_connected_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1	        	= Deserialize(stream, tmp1			);		// unsigned long

		// connected is the only payload after tmp1.
		connected           = Deserialize(stream, connected     );        

		return stream.p_readable_size;
	}
}

public class fcPacket_NotifyPartyPlayerConnectedAck : fcPacketBase
{
	public UInt64 tmp1;

	public UInt64	connected_player_no;
	public bool		connected;


	public fcPacket_NotifyPartyPlayerConnectedAck()
	{
		type	= (UInt16)NetPackType.type20.notify_party_player_connected_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1	                = Deserialize(stream, tmp1			);		// unsigned long

		connected_player_no     = Deserialize(stream, connected_player_no	);		// unsigned long
		// connected is read after the number of the player whose connection state it reports.
		connected               = Deserialize(stream, connected			    );		// bool

		return stream.p_readable_size;
	}
}
