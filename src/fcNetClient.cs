using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class fcNetClient
{
    private System.Net.IPAddress[] addresses;
    private int port;
    private WaitHandle addressesSet;
    private TcpClient _ClientSocket;
    private NetworkStream _NetworkStream;
    public int m_iErrorStep;
    private bool _bIsConnected;

    private fcByteStream _receive_queue = new fcByteStream();
    private Queue<fcNetReceiveResult> _ResultQueue = new Queue<fcNetReceiveResult>();
    private object _LockResult = new object();
    const int buffSize = 8192;
    const int headerSize = 5;

    private fcE_NET_TYPE _net_type = fcE_NET_TYPE.Game;

    private bool _check_conection_timeout = false;
    private float _connection_time = 0.0f;

    public fcNetClient(fcE_NET_TYPE type)
    {
        _net_type = type;
    }

    public bool p_IsConnected
    {
        get
        {
            return _bIsConnected;
        }
    }

    public System.Text.Encoding Encoding { get; set; }

    ~fcNetClient()
    {
        NetClose();
    }

    public bool Open(string hostNameOrAddress, int port)
    {
        NetClose();

        this.port = port;
        try
        {
            addressesSet = new AutoResetEvent(false);
            Dns.BeginGetHostAddresses(hostNameOrAddress,
                                      new AsyncCallback(GetHostAddressesCallback),
                                      null);
        }
        catch (System.Exception e)
        {
            NetClose(1, e.Message);
            return false;
        }

        return Connect();
    }

    private bool isIPv6Network()
    {
        if (addresses == null || addresses.Length == 0)
            return false;

        foreach (var item in addresses)
        {
#if UNITY_IPHONE
            if (item.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                return true;
#else
            if (item.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                return true;
#endif
        }

        return false;
    }

    private bool Connect()
    {
        if (_ClientSocket != null)
            _ClientSocket.Close();

        if (_NetworkStream != null)
        {
            _NetworkStream.Close();
            _NetworkStream = null;
        }

        if (addressesSet != null)
        {
            addressesSet.WaitOne();
        }

        // 스토어 가이드 라인
        // 모든 어플은 IPv4, IPv6로 DNS 질의를 하였을 때, IPv6로 연결되어야한다
        if (isIPv6Network())
#if UNITY_IPHONE
            _ClientSocket = new TcpClient(System.Net.Sockets.AddressFamily.InterNetworkV6);
#else
            _ClientSocket = new TcpClient(System.Net.Sockets.AddressFamily.InterNetworkV6);
#endif
        else
            _ClientSocket = new TcpClient();

        if (addresses == null)
        {
            NetClose(1);
            return false;
        }

        if (_net_type == fcE_NET_TYPE.Game)
        {
            _check_conection_timeout = true;
            _connection_time = 10.0f;
        }

        _receive_queue.Reset();
        _ClientSocket.BeginConnect(addresses, port, new System.AsyncCallback(ConnectCallback), null);

        return true;
    }

    public void NetClose(int iErrorStep = 0, string strErrorString = "")
    {
        _check_conection_timeout = false;
        _connection_time = 0.0f;

        _bIsConnected = false;

        try
        {
            if (_ClientSocket != null)
            {
                if (_NetworkStream != null)
                {
                    _NetworkStream.Close();
                    _NetworkStream = null;
                }
                _ClientSocket.Close();
                _ClientSocket = null;
            }
        }
        catch (Exception)
        {

        }
       
        _ResultQueue.Clear();

        m_iErrorStep = iErrorStep;
    }

    public void Send(byte[] bytes)
    {
        SendPacket(bytes);
    }

    protected void SendPacket(byte[] packet)
    {
        // 수신문이 닫혔을때 1
        if (_NetworkStream == null)
        {
            NetClose(14);
            return;
        }

        int packetLength = packet.Length;

        //헤드 사이즈 전체 길이 + 1byte
        byte[] headerLength = BitConverter.GetBytes((UInt16)packetLength);
        Array.Copy(headerLength, 0, packet, 0, headerLength.Length);

        //보안 키 생성
        System.Random random = new System.Random();
        byte sec_key = System.Convert.ToByte(random.Next(1, 0xff));
        byte[] key = BitConverter.GetBytes((Int16)sec_key);

        Array.Copy(key, 0, packet, 4, 1);

        //패킷 스르팅
        for (int i = headerSize; i < packetLength; i++)
        {
            packet[i] ^= sec_key;
        }

        try
        {
            _NetworkStream.BeginWrite(packet, 0, packet.Length, new AsyncCallback(WriteCallback), null);
        }
        catch (System.ObjectDisposedException)
        {
        }
        catch (System.Exception e)
        {
            NetClose(2, e.Message);
        }
    }

    private void WriteCallback(IAsyncResult result)
    {
        try
        {
            if (_NetworkStream == null)
                return;
            _NetworkStream.EndWrite(result);
        }
        catch (System.ObjectDisposedException e)
        {
            NetClose(15, e.Message);
        }
        catch (System.Exception e)
        {
            NetClose(3, e.Message);
        }
    }

    private void ConnectCallback(IAsyncResult result)
    {
        _check_conection_timeout = false;

        if (_ClientSocket == null)
            return;

        try
        {
            _ClientSocket.EndConnect(result);

            _ClientSocket.ReceiveBufferSize = buffSize;
            _NetworkStream = _ClientSocket.GetStream();

            Byte[] receiveBytes = new Byte[_ClientSocket.ReceiveBufferSize];

            _NetworkStream.BeginRead(receiveBytes, 0, receiveBytes.Length, new AsyncCallback(ReadCallback), receiveBytes);
        }
        catch (System.ObjectDisposedException)
        {
            return;
        }
        catch (System.Exception e)
        {
            NetClose(4, e.Message);
            return;
        }

        _bIsConnected = true;
    }

    private void ReadCallback(IAsyncResult result)
    {
        int bytesRead = 0;
        try
        {
            if (_NetworkStream == null)
                return;
            bytesRead = _NetworkStream.EndRead(result);   // Read가 0을 리턴할시 Remote에서 소켓을 닫은 것임. Close 호출해줘야함.
        }
        catch (System.ObjectDisposedException)
        {
            return;
        }
        // A read cut by our own Close (e.g. load balancer -> game server) ends as an aborted operation on .NET: the same case as above.
        catch (System.IO.IOException e) when ((e.InnerException as SocketException)?.SocketErrorCode == SocketError.OperationAborted)
        {
            return;
        }
        catch (System.Exception e)
        {
            NetClose(5, e.Message);
            return;
        }

        // Read가 0을 리턴할시 Remote에서 소켓을 닫은 것임. Close 호출해줘야함.
        if (bytesRead == 0)
        {
            NetClose(7);
            return;
        }

        byte[] receiveBytes = (byte[])result.AsyncState;

        try
        {
            _receive_queue.Write(receiveBytes, bytesRead);

            while (true)
            {
                if (_receive_queue.p_size < headerSize)
                {
                    break;
                }

                byte[] head_read = new byte[headerSize];
                _receive_queue.Read(head_read, headerSize, true);

                fcPacketBase head = new fcPacketBase();
                head.Deserialize(head_read);

                if (_receive_queue.p_size < head.body_size)
                {
                    break;
                }

                byte[] read_buffer = new byte[head.body_size];                
                _receive_queue.Read(read_buffer, head.body_size);
                _receive_queue.RemoveRead();

                fcNetReceiveResult result2 = new fcNetReceiveResult(head.type, read_buffer);

                lock (_LockResult)
                {
                    _ResultQueue.Enqueue(result2);
                }
            }
        }
        catch (Exception e)
        {
            NetClose(6, e.Message);
            return;
        }

        _NetworkStream.BeginRead(receiveBytes, 0, receiveBytes.Length, new AsyncCallback(ReadCallback), receiveBytes);
    }

    private void GetHostAddressesCallback(IAsyncResult result)
    {
        try
        {
            addresses = System.Net.Dns.EndGetHostAddresses(result);
        }
        catch (Exception)
        {
            addresses = null;
        }
        finally
        {
            ((AutoResetEvent)addressesSet).Set();
        }
    }

    //처리할 메시지가 있는지 확인후 메시지 생성
    public bool Dispatch()
    {
        if (_check_conection_timeout)
        {
            _connection_time -= fcGlobalObject.p_GlobalObject.p_delta_time;
            if(_connection_time <= 0.0f)
            {
                NetClose(18);
                return true;
            }
        }

        if (_ClientSocket == null)
            return true;

        List<fcNetReceiveResult> result_list = new List<fcNetReceiveResult>();
        lock (_LockResult)
        {
            while (0 < _ResultQueue.Count)
            {
                result_list.Add(_ResultQueue.Dequeue());
            }
        }
        
        if (result_list.Count > 0)
        {
            fcSingleton<fcNetManager>.Instance.ResetReceiveKeepAliveTime();

            foreach (fcNetReceiveResult item in result_list)
            {
                fcGameMessage message = fcNetManager.FindPaketMessage((fcPacketType)item.m_iType);
                if (message != null)
                {
                    message._net_type = _net_type;
                    message.SetData(item.m_Data);
                    fcSingleton<fcGameMessageManager>.Instance.AddMessage(message);
                }
            }

            result_list.Clear();

            return true;
        }
        return false;
    }
}
