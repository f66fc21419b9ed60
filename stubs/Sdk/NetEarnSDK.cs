// Stand-in for the NetEarnSDK helper library: JSON both ways (MiniJSON, MiniJSON2.Json, the
// Hashtable.toJson extension), the request nonce and signature (HttpApiHelps), the body and time
// encoding (Chicken: AES-CBC + base64) and the Unix time stamp (DateUtil). Plain .NET only, no
// UnityEngine: stubs/GameServer compiles this same file, so client and server share the code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace NetEarnSDK
{
	/// <summary>JSON text to Hashtable (objects), ArrayList (arrays), long or double, string, bool and null; null for text that is not JSON.</summary>
	public static class MiniJSON
	{
		public static object jsonDecode(string json) { return JsonText.Parse(json, true); }
	}

	public static class HashtableJson
	{
		/// <summary>The table as a JSON object; nested tables, dictionaries and lists are written as JSON too.</summary>
		public static string toJson(this Hashtable table) { return JsonText.Write(table); }
	}

	public static class HttpApiHelps
	{
		private const string NonceChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		/// <summary>The shared secret mixed into every signature; the game server knows it too.</summary>
		internal const string SignKey = "ValsaTor.NetEarn.SignKey";

		/// <summary>A fresh random nonce of 16 letters and digits.</summary>
		public static string randomChat()
		{
			char[] c = new char[16];
			for (int i = 0; i < c.Length; i++) c[i] = NonceChars[RandomNumberGenerator.GetInt32(NonceChars.Length)];
			return new string(c);
		}

		/// <summary>
		/// Lower-case hex MD5 of "k1=v1&amp;k2=v2&amp;...&amp;nonce=N&amp;key=SECRET" over the body's keys in ordinal
		/// order ("sign" and "nonce" themselves left out). A value is written as in the JSON body (strings
		/// bare, numbers in their canonical JSON form), so a body signed here and parsed back from its JSON
		/// gives the same signature.
		/// </summary>
		public static string Sign(Hashtable body, string nonce)
		{
			List<string> keys = new List<string>();
			foreach (object k in body.Keys)
			{
				string key = Convert.ToString(k, CultureInfo.InvariantCulture);
				if (key != "sign" && key != "nonce") keys.Add(key);
			}
			keys.Sort(StringComparer.Ordinal);
			StringBuilder sb = new StringBuilder();
			foreach (string key in keys) sb.Append(key).Append('=').Append(JsonText.Bare(body[key])).Append('&');
			sb.Append("nonce=").Append(nonce).Append("&key=").Append(SignKey);
			return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(sb.ToString())));
		}
	}

	/// <summary>AES-256-CBC with PKCS7 padding, base64 text. A key string becomes its SHA-256, an IV string its MD5.</summary>
	public static class Chicken
	{
		/// <summary>The key and IV ChickenBake uses; the server decodes with the same pair (HttpManager.Head names them).</summary>
		internal const string SaltKey = "<SERVER_AK_SALT>", SaltIv = "<SERVER_AK_SALT_IV>";

		public static string ChickenBake(string data)
		{
			using (Aes aes = Make(SaltKey, SaltIv))
				return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(data), aes.IV, PaddingMode.PKCS7));
		}

		/// <summary>The inverse of the encoding with this key and IV; throws FormatException or CryptographicException on text it did not make.</summary>
		public static string Ate(string data, string key, string iv)
		{
			using (Aes aes = Make(key, iv))
				return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(data), aes.IV, PaddingMode.PKCS7));
		}

		private static Aes Make(string key, string iv)
		{
			Aes aes = Aes.Create();
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
			aes.IV = MD5.HashData(Encoding.UTF8.GetBytes(iv));
			return aes;
		}
	}

	public static class DateUtil
	{
		/// <summary>Seconds since 1970-01-01 UTC.</summary>
		public static long GetTimeStamp() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
	}

	/// <summary>The JSON reader and writer behind the helpers above.</summary>
	internal static class JsonText
	{
		/// <summary>Objects become Hashtable and arrays ArrayList when hashtables is set, else Dictionary&lt;string, object&gt; and List&lt;object&gt;.</summary>
		public static object Parse(string json, bool hashtables)
		{
			if (string.IsNullOrWhiteSpace(json)) return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement, hashtables);
			}
			catch (JsonException) { return null; }
		}

		private static object Convert(JsonElement e, bool hashtables)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					if (hashtables)
					{
						Hashtable h = new Hashtable();
						foreach (JsonProperty p in e.EnumerateObject()) h[p.Name] = Convert(p.Value, true);
						return h;
					}
					Dictionary<string, object> d = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Convert(p.Value, false);
					return d;
				case JsonValueKind.Array:
					IList l = hashtables ? (IList)new ArrayList() : new List<object>();
					foreach (JsonElement item in e.EnumerateArray()) l.Add(Convert(item, hashtables));
					return l;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number:
					long n;
					return e.TryGetInt64(out n) ? (object)n : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		public static string Write(object value)
		{
			StringBuilder sb = new StringBuilder();
			Write(sb, value);
			return sb.ToString();
		}

		/// <summary>A value as it stands in a signature: strings bare, null empty, anything else its JSON.</summary>
		public static string Bare(object value)
		{
			if (value == null) return "";
			if (value is string || value is char) return value.ToString();
			return Write(value);
		}

		private static void Write(StringBuilder sb, object value)
		{
			if (value == null) { sb.Append("null"); return; }
			if (value is string || value is char) { Quote(sb, value.ToString()); return; }
			if (value is bool) { sb.Append((bool)value ? "true" : "false"); return; }
			if (value is Enum) { sb.Append(System.Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture)); return; }
			if (value is float || value is double || value is decimal) { sb.Append(Number(value)); return; }
			if (value is IConvertible && IsInteger(value)) { sb.Append(((IFormattable)value).ToString(null, CultureInfo.InvariantCulture)); return; }
			IDictionary dict = value as IDictionary;
			if (dict != null)
			{
				sb.Append('{');
				bool first = true;
				foreach (DictionaryEntry kv in dict)
				{
					if (!first) sb.Append(',');
					first = false;
					Quote(sb, System.Convert.ToString(kv.Key, CultureInfo.InvariantCulture));
					sb.Append(':');
					Write(sb, kv.Value);
				}
				sb.Append('}');
				return;
			}
			IEnumerable list = value as IEnumerable;
			if (list != null)
			{
				sb.Append('[');
				bool first = true;
				foreach (object item in list)
				{
					if (!first) sb.Append(',');
					first = false;
					Write(sb, item);
				}
				sb.Append(']');
				return;
			}
			Quote(sb, value.ToString());
		}

		private static bool IsInteger(object v)
		{
			return v is int || v is long || v is short || v is byte || v is sbyte || v is uint || v is ulong || v is ushort;
		}

		/// <summary>Whole values as integers, others in their shortest round-trip form, so a number reads back to the same text.</summary>
		private static string Number(object value)
		{
			double d = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
			if (double.IsNaN(d) || double.IsInfinity(d)) return "null";
			if (Math.Floor(d) == d && Math.Abs(d) < 1e15) return ((long)d).ToString(CultureInfo.InvariantCulture);
			if (value is float) return ((float)value).ToString("R", CultureInfo.InvariantCulture);
			if (value is decimal) return ((decimal)value).ToString(CultureInfo.InvariantCulture);
			return d.ToString("R", CultureInfo.InvariantCulture);
		}

		private static void Quote(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}
	}
}

namespace MiniJSON2
{
	public static class Json
	{
		/// <summary>JSON text to Dictionary&lt;string, object&gt;, List&lt;object&gt;, long or double, string, bool and null; null for text that is not JSON.</summary>
		public static object Deserialize(string json) { return NetEarnSDK.JsonText.Parse(json, false); }

		/// <summary>The dictionary as a Hashtable, nested dictionaries as Hashtables; lists are kept as they are (null gives null).</summary>
		public static Hashtable toHashTable(Dictionary<string, object> dict)
		{
			if (dict == null) return null;
			Hashtable h = new Hashtable();
			foreach (KeyValuePair<string, object> kv in dict)
				h[kv.Key] = kv.Value is Dictionary<string, object> ? toHashTable((Dictionary<string, object>)kv.Value) : kv.Value;
			return h;
		}
	}
}
