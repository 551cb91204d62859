/*
 * Carries a list of sector indices, either copied from a caller's list or decoded from a packet,
 * and hands it to fcBattleManager.SetSectorList when Update runs.
 */
using System.Collections.Generic;

public class fcGM_Packet_SectorListAck : fcGameMessage
{
    private List<int> _sector_list = new List<int>();

    public fcGM_Packet_SectorListAck()
    {
    }

    public fcGM_Packet_SectorListAck( List<int> sector_list )
    {
        foreach( int value in sector_list )
            _sector_list.Add( value );
    }

    public override void SetData( byte[] pData )
    {
        fcPacket_SectorListAck kPacket = new fcPacket_SectorListAck();
        kPacket.ByteToPacket( pData );

        int iCount = kPacket.info_count;
        // Reads only the first info_count entries and appends them after anything the constructor
        // already copied.
        for( int i = 0; i < iCount; ++i )
        {
            _sector_list.Add( kPacket.sector_list[ i ] );
        }
    }

    public override bool Update()
    {
        fcSingleton<fcBattleManager>.Instance.SetSectorList( _sector_list );
        return false;
    }
}
