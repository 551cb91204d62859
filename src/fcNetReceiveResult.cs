/// <summary>
/// fcNetReceiveResult이다.
/// 게임 메인(툴, 테스트) 환경에서 쓰는 패킷 베이스
/// </summary>
public struct fcNetReceiveResult
{
    /// <summary>
    /// Pairs a type number with the raw payload bytes.
    /// </summary>
    public int m_iType;
    public byte[] m_Data;

	public fcNetReceiveResult( int t, byte[] d )
	{
		m_iType = t;
		m_Data = d;
	}
}
