// Stand-in for the game's web servers (auth, server manager, relay, board, CDN): one HttpListener on http://127.0.0.1:PORT/ answers
// every web API path the client calls from State (HTTP 200, {"data":…} or {"error":{code,subcode,message}}; PUT/DELETE come as POST …/action/PUT|DELETE)
// and serves the downloaded files through WebFiles; an unknown path is a 404.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace Servers
{
	public class WebServer
	{
		public readonly WebState State = new WebState();
		public readonly int Port;
		readonly HttpListener _listener = new HttpListener();
		readonly WebFiles _files;

		static readonly JsonSerializerOptions Json = new JsonSerializerOptions
		{
			IncludeFields = true,
			PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
			Converters = { new TimeText() },
		};

		// world_port > 0 adds world 1 with its load balancer at 127.0.0.1:world_port.
		public WebServer(string data_dir, int port, int world_port = 0)
		{
			Port = port;
			_files = new WebFiles(data_dir, "http://127.0.0.1:" + port);
			State.Load(Path.Combine(data_dir, "web", "WebState.json"));
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			if (world_port > 0)
				State.AddWorld(1, world_port);
		}

		public void Start()
		{
			_listener.Start();
			Task.Run(Loop);
		}

		public void Stop()
		{
			_listener.Close();
		}

		async Task Loop()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await _listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(() => Serve(context));
			}
		}

		void Serve(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
			byte[] body = null;
			int status = 200;
			lock (State)
			{
				try
				{
					object data = Api(request.HttpMethod + " " + path, request);
					if (data != null)
						body = JsonSerializer.SerializeToUtf8Bytes(new Dictionary<string, object> { ["data"] = data }, Json);
					else if (request.HttpMethod == "GET")
						body = State.Files.TryGetValue(path, out byte[] file) ? file : _files.Get(path) ?? Page(path);
					status = body == null ? 404 : 200;
				}
				catch (ApiError e)
				{
					body = JsonSerializer.SerializeToUtf8Bytes(new Dictionary<string, object> { ["error"] = new { code = e.Code, subcode = 0, message = e.Message } }, Json);
				}
				catch (Exception e)
				{
					status = 400;
					body = Encoding.UTF8.GetBytes(e.Message);
				}
			}
			context.Response.StatusCode = status;
			context.Response.OutputStream.Write(body ?? new byte[0]);
			context.Response.Close();
		}

		object Api(string route, HttpListenerRequest request)
		{
			WebState s = State;
			string[] a;
			if (Match(route, "GET api/v1/system/time", out a))
			{
				DateTime now = s.Now;
				return new { year = now.Year, month = now.Month, day = now.Day, hour = now.Hour, minute = now.Minute, second = now.Second, offset = s.Offset, date_time = now };
			}
			// Auth.
			if (Match(route, "POST api/v1/oauth/accounts/*", out a))
			{
				s.Register(a[0], Str(Body(request), "password"));
				return new { };
			}
			if (Match(route, "POST api/v1/oauth/accounts/*/token", out a))
			{
				JsonElement body = Body(request);
				return new { access_token = s.IssueAccessToken(a[0], Str(body, "password"), Str(body, "app_id")) };
			}
			if (Match(route, "GET api/v1/oauth/info", out a))
			{
				Token t = s.AccessToken(Bearer(request));
				return new { app_id = int.Parse(t.AppId), is_valid = t.ExpiresAt > s.Now, application = t.AppId, account_id = s.Users[t.UserId].AccountId, user_id = t.UserId, expires_at = new DateTimeOffset(t.ExpiresAt, TimeSpan.Zero).ToUnixTimeSeconds(), role_no = 0, authorities = new short[0] };
			}
			if (Match(route, "POST api/v1/credentials/apps/*", out a))
			{
				JsonElement body = Body(request);
				byte provider = byte.Parse(Str(body, "provider"));
				string id = s.IdOf(provider, Str(body, "string1"));
				long account_no = s.Login(provider, id, out int credentials);
				return new { account_no, credentials, account_id = id };
			}
			if (Match(route, "GET api/v1/links/providers/*/*/apps/*", out a))
				return new { account_no = s.LinkedAccount(byte.Parse(a[0]), Id(a[1])) };
			if (Match(route, "POST api/v1/links/providers/*/*/apps/*/action/PUT", out a))
			{
				JsonElement body = Body(request);
				byte provider = byte.Parse(Str(body, "provider"));
				return new { credentials = s.MoveGuest(Credentials(request), byte.Parse(a[0]), Id(a[1]), provider, s.IdOf(provider, Str(body, "string1"))) };
			}
			if (Match(route, "POST api/v1/links/providers/*/*/apps/*/code", out a))
				return new { linkcode = s.GenerateLinkCode(Credentials(request), byte.Parse(a[0]), Id(a[1]), int.Parse(Str(Body(request), "linkcode_invalidation_time_minutes"))) };
			if (Match(route, "POST api/v1/links/providers/*/*/apps/*/code/action/PUT", out a))
			{
				s.Link(byte.Parse(a[0]), Id(a[1]), Str(Body(request), "linkcode"));
				return new { };
			}
			if (Match(route, "POST api/v1/links/providers/*/*/apps/*/action/DELETE", out a))
			{
				s.Unlink(Credentials(request), byte.Parse(a[0]), Id(a[1]));
				return new { };
			}
			if (Match(route, "GET api/v1/accounts/*/apps/*/block", out a))
				return new { account_blocks = s.Blocks.Where(b => b.AccountNo == long.Parse(a[0])).ToList() };
			// Server manager.
			if (Match(route, "GET api/v1/servers/apps/*/loadbalancers", out a))
				return new { worlds = s.Worlds };
			if (Match(route, "GET api/v1/servers/apps/*/worlds/*/loadbalancer", out a))
				return s.WorldOf(short.Parse(a[1]));
			if (Match(route, "GET api/v1/servers/apps/*/maintenance", out a))
				return new { progress = s.MaintenanceProgress, end_time = s.MaintenanceEndTime };
			if (Match(route, "GET api/v1/servers/apps/*/worlds/*/maintenance", out a))
			{
				World world = s.WorldOf(short.Parse(a[1]));
				return new { progress = world.Maintenance, end_time = world.MaintenanceEndTime };
			}
			if (Match(route, "GET api/v1/connections/apps/*/accounts/*/last", out a))
				return new { world_no = s.LastWorld(long.Parse(a[1])) };
			// Relay: events of the world (World 0 = all) and nation ("" = all) not over yet.
			if (Match(route, "GET api/v1/*/events/worlds/*/nations/*/coming", out a))
			{
				short world_no = short.Parse(a[1]);
				return new { events = s.Events.Where(e => (e.World == 0 || e.World == world_no) && (e.Nation == "" || e.Nation == a[2]) && (e.NoticeEndTime > s.Now || e.PeriodEndTime > s.Now)).ToList() };
			}
			// Board.
			if (Match(route, "GET api/v1/*/guild_logs/guilds/*", out a))
				return new { guild_logs = s.GuildLogs.Where(g => g.GuildNo == long.Parse(a[1])).TakeLast(int.Parse(request.QueryString["count"])).ToList() };
			if (Match(route, "GET api/v1/*/evaluations/*/keys/*/articles", out a))
				return Evaluations(short.Parse(a[1]), int.Parse(a[2]), request);
			if (Match(route, "GET api/v1/*/evaluations/*/keys/*/articles/after/*", out a))
			{
				List<Article> list = Sorted(Articles(short.Parse(a[1]), int.Parse(a[2]), request), request.QueryString["sort"]).ToList();
				int after = list.FindIndex(e => e.ArticleNo == long.Parse(a[3]));
				return new { evaluations = list.Skip(after + 1).Take(int.Parse(request.QueryString["count"])).ToList() };
			}
			if (Match(route, "POST api/v1/*/evaluations/articles/*/likes", out a))
				return new { like_count = s.LikeEvaluation(Credentials(request), long.Parse(a[1]), long.Parse(Str(Body(request), "player_no"))) };
			if (Match(route, "POST api/v1/*/evaluations/articles/*/action/DELETE", out a))
			{
				s.RemoveEvaluation(Credentials(request), long.Parse(a[1]), long.Parse(Str(Body(request), "player_no")));
				return new { };
			}
			// Notices, relative to the version file's Web_Url.
			if (Match(route, "GET Board/Notice/CheckNewNotice/*/*", out a))
				return new Dictionary<string, object> { ["NewNoticeNo"] = Notices(a).Select(n => n.No).DefaultIfEmpty(0).Max() };
			if (Match(route, "GET InGame/NoticeList/*/*", out a))
				return new Dictionary<string, object> { ["NoticeMessage"] = Notices(a).Select(n => n.Message).ToList() };
			return null;
		}

		// my_evaluation: the asking player's article; best: liked at least min_like_count, most liked first; list (and the page after an article): sort 1 newest, 2 most liked, else oldest first.
		object Evaluations(short board_type, int key, HttpListenerRequest request)
		{
			var q = request.QueryString;
			List<Article> all = Articles(board_type, key, request);
			Dictionary<string, object> data = new Dictionary<string, object>();
			Article mine = all.Find(e => e.PlayerNo == long.Parse(q["player_no"]));
			if (mine != null)
				data["my_evaluation"] = mine;
			data["best_evaluations"] = all.Where(e => e.LikeCount >= int.Parse(q["min_like_count"])).OrderByDescending(e => e.LikeCount).Take(int.Parse(q["best_count"])).ToList();
			data["evaluations"] = Sorted(all, q["sort"]).Take(int.Parse(q["count"])).ToList();
			return data;
		}

		List<Article> Articles(short board_type, int key, HttpListenerRequest request)
		{
			string language = Id(request.QueryString["language"]);
			return State.Evaluations.Where(e => e.BoardType == board_type && e.Key == key && (language == "" || e.Language == language)).ToList();
		}

		static IEnumerable<Article> Sorted(List<Article> all, string sort)
		{
			return sort == "1" ? all.OrderByDescending(e => e.ArticleNo) : sort == "2" ? all.OrderByDescending(e => e.LikeCount) : all;
		}

		// The notice board page the lobby's web view opens (Board/Notice/BoardList/world/language): the notices, newest first.
		byte[] Page(string path)
		{
			string[] a;
			if (!Match("GET " + path, "GET Board/Notice/BoardList/*/*", out a))
				return null;
			return Encoding.UTF8.GetBytes("<html><body><ul>" + string.Concat(Notices(a).Reverse().Select(n => "<li>" + WebUtility.HtmlEncode(n.Message) + "</li>")) + "</ul></body></html>");
		}

		IEnumerable<Notice> Notices(string[] a)
		{
			return State.Notices.Where(n => (n.World == 0 || n.World == int.Parse(a[0])) && n.Language == int.Parse(a[1]));
		}

		// Pattern "METHOD seg/*/seg": each * takes one path segment into args.
		static bool Match(string route, string pattern, out string[] args)
		{
			string[] r = route.Split('/'), p = pattern.Split('/');
			args = null;
			if (r.Length != p.Length)
				return false;
			List<string> found = new List<string>();
			for (int i = 0; i < p.Length; ++i)
			{
				if (p[i] == "*")
					found.Add(r[i]);
				else if (p[i] != r[i])
					return false;
			}
			args = found.ToArray();
			return true;
		}

		static JsonElement Body(HttpListenerRequest request)
		{
			using StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8);
			return JsonDocument.Parse(reader.ReadToEnd()).RootElement;
		}

		static string Str(JsonElement body, string key)
		{
			if (!body.TryGetProperty(key, out JsonElement v))
				return "";
			return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
		}

		static string Bearer(HttpListenerRequest request)
		{
			string header = request.Headers["Authorization"];
			return header != null && header.StartsWith("Bearer ") ? header.Substring(7) : null;
		}

		int Credentials(HttpListenerRequest request)
		{
			return int.TryParse(Bearer(request), out int credentials) ? credentials : 0;
		}

		// Ids in paths (and the board language) are Base64Url of UTF-8 without padding.
		static string Id(string b64u)
		{
			string s = (b64u ?? "").Replace('-', '+').Replace('_', '/');
			return Encoding.UTF8.GetString(Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=')));
		}

		// Times go out as "yyyy-MM-dd HH:mm:ss" in the server clock, read by the client with Convert.ToDateTime.
		class TimeText : JsonConverter<DateTime>
		{
			public override DateTime Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options) => DateTime.Parse(reader.GetString(), CultureInfo.InvariantCulture);

			public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options) => writer.WriteStringValue(value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
		}
	}
}
