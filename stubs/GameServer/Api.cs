// The game API of the server stand-in. Every POST body is decoded as HttpManager builds it
// (Chicken-encoded or plain JSON), its sign checked with the client's own HttpApiHelps.Sign, and the
// answer has the shape HttpManager.PostBytes reads: {"is_update","code","msg","data"} (and
// "update_info" {url, version} for a forced update). Errors are code != 0 with HTTP 200, so the
// client sees them: 400 bad request, 401 no valid Authorization token, 403 bad sign, 409 conflict.
// Accounts live in memory for the life of the process; tokens are derived from the user id, so a
// token stays valid across restarts (its account then starts afresh).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using NetEarnSDK;

namespace GameServer
{
	public class Api
	{
		private class ApiError : Exception
		{
			public readonly int Code;
			public ApiError(int code, string msg) : base(msg) { Code = code; }
		}

		private class Record { public string LocalTime, Desc, Day; public double Gain; }

		private class User
		{
			public string Id, Nickname = "", HeadUrl = "", Openid, Unionid, LastLocalTime;
			public bool IsVisitor = true, Verified;
			public long RegisterTime;
			public double Coin;
			public readonly Dictionary<string, string> Saved = new Dictionary<string, string>();
			public readonly Dictionary<string, int> Daily = new Dictionary<string, int>();
			public readonly HashSet<int> Withdrawn = new HashSet<int>();
			public readonly List<Record> History = new List<Record>();
		}

		/// <summary>The game state fields a sync stores and every profile answer gives back.</summary>
		private static readonly string[] SavedFields = { "level", "extra_01", "extra_03", "compose_items", "buy_items", "happylot" };
		/// <summary>Daily tasks: id, what is counted today, goal, reward in coins.</summary>
		private static readonly (int id, string counter, int total, int reward)[] Tasks = { (1, "login", 1, 10), (2, "draw", 3, 30), (3, "gold", 5, 50) };
		/// <summary>Withdraw options: id and the coins they cost.</summary>
		private static readonly (int id, int cost)[] Withdraws = { (1, 300), (2, 1000), (3, 5000) };
		/// <summary>The lucky wheel's slots, award_id = index + 1, each worth that many coins.</summary>
		private static readonly int[] Wheel = { 10, 20, 50, 100, 10, 20, 50, 200 };

		private readonly object gate = new object();
		private readonly Dictionary<string, User> users = new Dictionary<string, User>();
		private readonly Dictionary<string, string> boundUnionids = new Dictionary<string, string>();
		private readonly string baseUrl, minVersion;

		public Api(string baseUrl, string minVersion)
		{
			this.baseUrl = baseUrl;
			this.minVersion = minVersion;
		}

		/// <summary>The JSON answer to a POST on that path, or null for a path that is no route.</summary>
		public string Answer(string path, string body, string authorization, out int code)
		{
			code = 0;
			try
			{
				Hashtable req = Decode(body);
				if (req == null) throw new ApiError(400, "body is neither JSON nor Chicken-encoded JSON");
				string sign = req["sign"] as string, nonce = req["nonce"] as string;
				if (sign == null || nonce == null || HttpApiHelps.Sign(req, nonce) != sign) throw new ApiError(403, "bad sign");
				string version = Str(req, "app_version");
				if (minVersion != null && Older(version, minVersion))
				{
					OrderedDictionary update = new OrderedDictionary();
					update["url"] = baseUrl + "/test/app-" + minVersion + ".apk";
					update["version"] = minVersion;
					OrderedDictionary answer = Reply(0, "app_version " + version + " is older than " + minVersion, null);
					answer["is_update"] = true;
					answer["update_info"] = update;
					return JsonText.Write(answer);
				}
				OrderedDictionary data;
				lock (gate)
				{
					if (path == "/api/auth") data = Auth(req);
					else
					{
						User u = FromToken(authorization);
						if (u == null) throw new ApiError(401, "no valid Authorization token");
						switch (path)
						{
							case "/api/sync": data = Sync(u, req); break;
							case "/api/sync_state": data = TaskState(u, req); break;
							case "/api/get_rmb": data = Withdraw(u, req); break;
							case "/api/get_gold": data = GetGold(u, req); break;
							case "/api/gold_history": data = History(u, req); break;
							case "/api/luckydraw": data = LuckyDraw(u, req); break;
							case "/api/verify": u.Verified = true; data = Profile(u); break;
							case "/api/userinfo": data = Profile(u); break;
							case "/api/bind_wechat": data = BindWechat(u, req); break;
							default: return null;
						}
						u.LastLocalTime = Str(req, "local_time") ?? u.LastLocalTime;
					}
				}
				return JsonText.Write(Reply(0, "ok", data));
			}
			catch (ApiError e)
			{
				code = e.Code;
				return JsonText.Write(Reply(e.Code, e.Message, null));
			}
		}

		private static OrderedDictionary Reply(int code, string msg, OrderedDictionary data)
		{
			OrderedDictionary r = new OrderedDictionary();
			r["is_update"] = false;
			r["code"] = code;
			r["msg"] = msg;
			if (data != null) r["data"] = data;
			return r;
		}

		private static Hashtable Decode(string body)
		{
			string json = body == null ? "" : body.Trim();
			if (!json.StartsWith("{"))
			{
				try { json = Chicken.Ate(json, Chicken.SaltKey, Chicken.SaltIv); }
				catch (Exception) { return null; }
			}
			return MiniJSON2.Json.toHashTable(MiniJSON2.Json.Deserialize(json) as Dictionary<string, object>);
		}

		// ---- accounts ----

		/// <summary>type 0: guest by deviceid; type 1: WeChat by openid/unionid (the account bound to that unionid, if any).</summary>
		private OrderedDictionary Auth(Hashtable req)
		{
			string type = Str(req, "type"), id;
			if (type == "0")
			{
				string device = Str(req, "deviceid");
				if (string.IsNullOrEmpty(device)) throw new ApiError(400, "deviceid missing");
				id = "g" + Hex("device|" + device).Substring(0, 12);
			}
			else if (type == "1")
			{
				string openid = Str(req, "openid"), unionid = Str(req, "unionid");
				if (string.IsNullOrEmpty(openid) || string.IsNullOrEmpty(unionid)) throw new ApiError(400, "openid or unionid missing");
				if (!boundUnionids.TryGetValue(unionid, out id)) id = "w" + Hex("union|" + unionid).Substring(0, 12);
			}
			else throw new ApiError(400, "unknown login type " + type);

			bool isNew = !users.ContainsKey(id);
			User u = Get(id);
			if (type == "1")
			{
				u.IsVisitor = false;
				u.Openid = Str(req, "openid");
				u.Unionid = Str(req, "unionid");
				boundUnionids[u.Unionid] = u.Id;
			}
			string nickname = Str(req, "nickname"), head = Str(req, "headimgurl");
			if (!string.IsNullOrEmpty(nickname)) u.Nickname = nickname;
			else if (u.Nickname == "") u.Nickname = (u.IsVisitor ? "Guest" : "Player") + id.Substring(id.Length - 4);
			if (!string.IsNullOrEmpty(head)) u.HeadUrl = head;
			bool firstToday = Count(u, "login") == 0;
			Bump(u, "login");

			OrderedDictionary data = new OrderedDictionary();
			data["token"] = Token(id);
			data["new_user"] = isNew;
			foreach (DictionaryEntry kv in Profile(u)) data[kv.Key] = kv.Value;
			data["extra_02"] = firstToday ? 1 : 0;
			u.LastLocalTime = Str(req, "local_time") ?? u.LastLocalTime;
			return data;
		}

		private OrderedDictionary Profile(User u)
		{
			OrderedDictionary d = new OrderedDictionary();
			d["user_id"] = u.Id;
			d["nickname"] = u.Nickname;
			d["headimgurl"] = u.HeadUrl;
			d["is_visitor"] = u.IsVisitor;
			d["is_verified"] = u.Verified;
			d["register_time"] = u.RegisterTime;
			d["coin"] = u.Coin;
			d["today_coin"] = Today(u);
			d["total_coin"] = Total(u);
			double last;
			if (double.TryParse(u.LastLocalTime, NumberStyles.Float, CultureInfo.InvariantCulture, out last)) d["last_local_time"] = last;
			foreach (string f in SavedFields)
			{
				string v;
				if (u.Saved.TryGetValue(f, out v)) d[f] = v;
			}
			return d;
		}

		/// <summary>Stores the game-state fields the request carries and answers the profile with them.</summary>
		private OrderedDictionary Sync(User u, Hashtable req)
		{
			foreach (string f in SavedFields)
				if (req.ContainsKey(f) && req[f] != null) u.Saved[f] = Str(req, f);
			return Profile(u);
		}

		private OrderedDictionary BindWechat(User u, Hashtable req)
		{
			string openid = Str(req, "openid"), unionid = Str(req, "unionid");
			if (string.IsNullOrEmpty(openid) || string.IsNullOrEmpty(unionid)) throw new ApiError(400, "openid or unionid missing");
			string owner;
			if (boundUnionids.TryGetValue(unionid, out owner) && owner != u.Id) throw new ApiError(409, "this WeChat account is bound to " + owner);
			u.Openid = openid;
			u.Unionid = unionid;
			u.IsVisitor = false;
			boundUnionids[unionid] = u.Id;
			string nickname = Str(req, "nickname"), head = Str(req, "headimgurl");
			if (!string.IsNullOrEmpty(nickname)) u.Nickname = nickname;
			if (!string.IsNullOrEmpty(head)) u.HeadUrl = head;
			return Profile(u);
		}

		// ---- coins ----

		/// <summary>type 1: the daily task rows; with task_id, that finished task's reward is claimed first.</summary>
		private OrderedDictionary TaskState(User u, Hashtable req)
		{
			string claim = Str(req, "task_id");
			if (!string.IsNullOrEmpty(claim))
			{
				int id = (int)Num(claim, "task_id");
				int i = Array.FindIndex(Tasks, t => t.id == id);
				if (i < 0) throw new ApiError(400, "no task " + id);
				if (Count(u, "claimed" + id) > 0) throw new ApiError(409, "task " + id + " already claimed");
				if (Count(u, Tasks[i].counter) < Tasks[i].total) throw new ApiError(409, "task " + id + " not finished");
				Bump(u, "claimed" + id);
				Gain(u, req, Tasks[i].reward, "task " + id);
			}
			List<object> rows = new List<object>();
			foreach (var t in Tasks)
			{
				int current = Math.Min(Count(u, t.counter), t.total);
				int status = Count(u, "claimed" + t.id) > 0 ? 2 : current >= t.total ? 1 : 0;
				rows.Add(Row(t.id, current, t.total, status));
			}
			OrderedDictionary d = new OrderedDictionary();
			d["type"] = 1;
			d["list"] = rows;
			d["coin"] = u.Coin;
			return d;
		}

		/// <summary>type 2: the withdraw rows (progress = coins held toward the cost); with id, that option is withdrawn first.</summary>
		private OrderedDictionary Withdraw(User u, Hashtable req)
		{
			string take = Str(req, "id");
			if (!string.IsNullOrEmpty(take))
			{
				int id = (int)Num(take, "id");
				int i = Array.FindIndex(Withdraws, w => w.id == id);
				if (i < 0) throw new ApiError(400, "no withdraw option " + id);
				if (u.Withdrawn.Contains(id)) throw new ApiError(409, "option " + id + " already withdrawn");
				if (u.Coin < Withdraws[i].cost) throw new ApiError(409, "not enough coins for option " + id);
				u.Withdrawn.Add(id);
				Gain(u, req, -Withdraws[i].cost, "withdraw " + id);
			}
			List<object> rows = new List<object>();
			foreach (var w in Withdraws)
				rows.Add(Row(w.id, (int)Math.Min(Math.Floor(u.Coin), w.cost), w.cost, u.Withdrawn.Contains(w.id) ? 2 : u.Coin >= w.cost ? 1 : 0));
			OrderedDictionary d = new OrderedDictionary();
			d["type"] = 2;
			d["list"] = rows;
			d["coin"] = u.Coin;
			return d;
		}

		/// <summary>Adds the request's coin (with its desc) to the wallet.</summary>
		private OrderedDictionary GetGold(User u, Hashtable req)
		{
			double coin = Num(Str(req, "coin"), "coin");
			if (coin <= 0) throw new ApiError(400, "coin must be above 0");
			Bump(u, "gold");
			Gain(u, req, coin, Str(req, "desc") ?? "gold");
			OrderedDictionary d = new OrderedDictionary();
			d["gain_coin"] = coin;
			d["coin"] = u.Coin;
			d["today_coin"] = Today(u);
			d["total_coin"] = Total(u);
			return d;
		}

		/// <summary>The wallet records newest first, page (from 1) of size rows (default 20).</summary>
		private OrderedDictionary History(User u, Hashtable req)
		{
			int page = Math.Max(1, (int)Num(Str(req, "page") ?? "1", "page"));
			int size = Math.Max(1, (int)Num(Str(req, "size") ?? "20", "size"));
			List<object> rows = new List<object>();
			for (int i = u.History.Count - 1 - (page - 1) * size, n = 0; i >= 0 && n < size; i--, n++)
			{
				Record r = u.History[i];
				Dictionary<string, object> row = new Dictionary<string, object>();
				row["local_time"] = r.LocalTime;
				row["desc"] = r.Desc;
				row["gain_coin"] = r.Gain;
				rows.Add(row);
			}
			OrderedDictionary info = new OrderedDictionary();
			info["page"] = page;
			info["size"] = size;
			info["total"] = u.History.Count;
			info["pages"] = (u.History.Count + size - 1) / size;
			OrderedDictionary d = new OrderedDictionary();
			d["pageInfo"] = info;
			d["list"] = rows;
			return d;
		}

		/// <summary>One spin of the wheel; with double=1 (or true) the doubled amount is paid.</summary>
		private OrderedDictionary LuckyDraw(User u, Hashtable req)
		{
			int slot = RandomNumberGenerator.GetInt32(Wheel.Length);
			string dbl = Str(req, "double");
			bool doubled = dbl == "1" || string.Equals(dbl, "true", StringComparison.OrdinalIgnoreCase);
			Bump(u, "draw");
			Gain(u, req, doubled ? Wheel[slot] * 2 : Wheel[slot], "lucky draw");
			OrderedDictionary d = new OrderedDictionary();
			d["award_id"] = slot + 1;
			d["award_type"] = 1;
			d["reward_type"] = doubled ? 2 : 1;
			d["reward_amount"] = Wheel[slot];
			d["reward_amount_double"] = Wheel[slot] * 2;
			d["coin"] = u.Coin;
			return d;
		}

		// ---- helpers ----

		private User Get(string id)
		{
			User u;
			if (!users.TryGetValue(id, out u))
				users[id] = u = new User { Id = id, RegisterTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), IsVisitor = id[0] == 'g' };
			return u;
		}

		private static string Token(string id) { return id + "." + Hex(id + "|" + HttpApiHelps.SignKey).Substring(0, 16); }

		private User FromToken(string authorization)
		{
			if (string.IsNullOrEmpty(authorization)) return null;
			string token = authorization.StartsWith("Bearer ") ? authorization.Substring(7) : authorization;
			int dot = token.LastIndexOf('.');
			if (dot <= 0 || Token(token.Substring(0, dot)) != token) return null;
			return Get(token.Substring(0, dot));
		}

		private static string Day { get { return DateTime.UtcNow.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); } }
		private static int Count(User u, string what) { int n; return u.Daily.TryGetValue(Day + "|" + what, out n) ? n : 0; }
		private static void Bump(User u, string what) { u.Daily[Day + "|" + what] = Count(u, what) + 1; }

		private static void Gain(User u, Hashtable req, double coin, string desc)
		{
			u.Coin += coin;
			string local = Str(req, "local_time") ?? DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);
			u.History.Add(new Record { LocalTime = local, Desc = desc, Gain = coin, Day = Day });
		}

		private static double Today(User u)
		{
			double sum = 0;
			foreach (Record r in u.History) if (r.Day == Day && r.Gain > 0) sum += r.Gain;
			return sum;
		}

		private static double Total(User u)
		{
			double sum = 0;
			foreach (Record r in u.History) if (r.Gain > 0) sum += r.Gain;
			return sum;
		}

		private static Dictionary<string, object> Row(int id, int current, int total, int status)
		{
			Dictionary<string, object> row = new Dictionary<string, object>();
			row["id"] = id;
			row["pro_current"] = current;
			row["pro_total"] = total;
			row["status"] = status;
			return row;
		}

		private static string Str(Hashtable req, string key)
		{
			object v = req[key];
			return v == null ? null : v as string ?? JsonText.Bare(v);
		}

		private static double Num(string s, string name)
		{
			double d;
			if (s == null || !double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) || double.IsNaN(d) || double.IsInfinity(d))
				throw new ApiError(400, name + " is not a number: " + s);
			return d;
		}

		/// <summary>Dotted versions compared part by part as numbers ("1.2" &lt; "1.10"); a missing version is older than any.</summary>
		private static bool Older(string version, string min)
		{
			if (string.IsNullOrEmpty(version)) return true;
			string[] a = version.Split('.'), b = min.Split('.');
			for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
			{
				long x = i < a.Length ? Part(a[i]) : 0, y = i < b.Length ? Part(b[i]) : 0;
				if (x != y) return x < y;
			}
			return false;
		}

		private static long Part(string s)
		{
			long n;
			return long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : 0;
		}

		private static string Hex(string s) { return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(s))); }
	}
}
