// Stand-in for the game's servers (load balancer, game server, community server): TCP on 127.0.0.1 with the client's framing
// (5-byte header, client bodies XORed with byte 4, strings XORed with 24, server bodies plain). Port = load balancer,
// Port+1 = game server, Port+2 = community manager, Port+3 = community gateway (chat); each speaks first with AuthorizeReq.
// Requests are answered from State; an unknown request gets a silent Nak so the client's loading indicator closes.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Servers
{
	public partial class GameServer
	{
		public const short LoadBalancer = 1, Game = 2, CommunityGateway = 6, CommunityManager = 7;

		public readonly GameState State = new GameState();
		public readonly int Port;
		// Checks the account_no/credentials pair of CheckCredentialsReq and PlayerLoginReq (e.g. WebState.CheckCredentials); null accepts all.
		public Func<long, int, bool> CheckCredentials;
		// Called with the account_no of each successful PlayerLoginReq (e.g. a => web.State.SetLastConnection(a, 1)).
		public Action<long> LoggedIn;

		readonly List<TcpListener> _listeners = new List<TcpListener>();
		readonly List<GameConnection> _connections = new List<GameConnection>();
		readonly Dictionary<fcPacketType, Action<GameConnection, GameRequest>> _handlers = new Dictionary<fcPacketType, Action<GameConnection, GameRequest>>();

		public GameServer(int port)
		{
			Port = port;
			_AddLoginHandlers();
			_AddLobbyHandlers();
			_AddHeroHandlers();
			_AddGuildHandlers();
			_AddCommunityHandlers();
			_AddPartyHandlers();
			_AddBattleHandlers();
			_AddBattleModeHandlers();
			_AddTutorialHandlers();
			_AddTrainingZoneHandlers();
		}

		public int GamePort { get { return Port + 1; } }
		public int CommunityPort { get { return Port + 2; } }
		public int ChatPort { get { return Port + 3; } }

		public void Start()
		{
			_Listen(Port, LoadBalancer);
			_Listen(GamePort, Game);
			_Listen(CommunityPort, CommunityManager);
			_Listen(ChatPort, CommunityGateway);
		}

		public void Stop()
		{
			foreach (TcpListener listener in _listeners)
				listener.Stop();
			_listeners.Clear();
			lock (_connections)
			{
				foreach (GameConnection connection in _connections)
					connection.Client.Close();
				_connections.Clear();
			}
		}

		void _On(fcPacketType id, Action<GameConnection, GameRequest> handler)
		{
			_handlers[id] = handler;
		}

		void _Listen(int port, short server_type)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			_listeners.Add(listener);
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						GameConnection connection = new GameConnection(listener.AcceptTcpClient(), server_type);
						lock (_connections)
							_connections.Add(connection);
						new Thread(() => _Serve(connection)) { IsBackground = true }.Start();
					}
				}
				catch (SocketException)
				{
				}
				catch (ObjectDisposedException)
				{
				}
				catch (InvalidOperationException)
				{
				}
			}) { IsBackground = true }.Start();
		}

		void _Serve(GameConnection c)
		{
			try
			{
				c.Send(new GameAck(fcPacketType.Packet_AuthorizeReq).W(c.ServerType).W((short)0));
				byte[] frame;
				while ((frame = c.Receive()) != null)
				{
					GameRequest request = new GameRequest(frame);
					Action<GameConnection, GameRequest> handler;
					try
					{
						if (_handlers.TryGetValue(request.Id, out handler))
							handler(c, request);
						else
							_Nak(c, request.Id, 0);
					}
					catch (Exception e) when (!(e is System.IO.IOException))
					{
						Console.Error.WriteLine("GameServer: " + request.Id + ": " + e.Message);
					}
				}
			}
			catch (System.IO.IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			c.Client.Close();
			lock (_connections)
				_connections.Remove(c);
			if (c.ServerType == Game && c.Player != null && _GameConnectionOf(c.Player.PlayerNo) == null)
				_LeaveParty(c.Player.PlayerNo, 0);
		}

		// error_code 0 (None) shows nothing; the Nak only closes the loading indicator.
		void _Nak(GameConnection c, fcPacketType id, uint error_code, bool show_msg = false)
		{
			c.Send(new GameAck(fcPacketType.Packet_Nak).W(0UL).W((uint)id).W(error_code).W(show_msg).W(false).W(0));
		}

		// The player's connection on the game port (for pushes to another player).
		GameConnection _GameConnectionOf(ulong player_no)
		{
			lock (_connections)
				return _connections.Find(x => x.ServerType == Game && x.Player != null && x.Player.PlayerNo == player_no);
		}

		static int _Today()
		{
			return int.Parse(DateTime.UtcNow.ToString("yyyyMMdd"));
		}
	}
}
