/*
 * Parses a reply packet of type 10281 from raw bytes into public fields. It reads the base part
 * first and then each field in wire order.
 */
using UnityEngine;

public class fcPacket_AddEvaluationAck : fcPacketBase
{
	public ulong 	tmp1;
	public byte		result;	
	public short	evaluation_type;
	public int		key;
	public long		article_no;
	public char[]	language = new char[21];
	public char[]	contents = new char[201];

    public fcPacket_AddEvaluationAck()
    {
        type = 10281;
    }

    public void ByteToPacket(byte[] data)
	{	
		fcByteStream stream = new fcByteStream(data);
		
		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);
		result = (byte)Deserialize(ref stream, result);
		evaluation_type = (short)Deserialize(ref stream, evaluation_type);
		key = (int)Deserialize(ref stream, key);
		language = (char[])Deserialize(ref stream, language);
		contents = (char[])Deserialize(ref stream, contents);
		// article_no is read last, after contents, not in declaration order. The reads must follow
		// wire order, or the fields pick up each other's bytes.
		article_no = (long)Deserialize(ref stream, article_no);
	}

	public enum result_type
	{
		success = 0,	// 성공. 글쓰기 성공.
		wrote_already,	// 하루 한번 이미 작성했음.
		unknown_error,	// 알수 없는 오류.
		bad_word,		// 욕설 글.
		exception,		// 예외 처리 문제.
	}
};
