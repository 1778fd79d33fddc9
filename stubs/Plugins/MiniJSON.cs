// Stand-in for the MiniJSON plug-in (MiniJSON.Json, by Calvin Rien) and the copy the Facebook SDK carries
// (Facebook.MiniJSON.Json). Parsing is handed to System.Text.Json: objects come back as
// Dictionary<string, object>, arrays as List<object>, then string, long (numbers written without '.', 'e' or
// 'E'), double, bool or null; text that isn't JSON gives null, as MiniJSON does. Serialize writes those back,
// plus the other number types, IDictionary and IList.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			try
			{
				// JsonDocument rejects anything after the first value, so text with trailing
				// characters gives null in this stub, whereas MiniJSON reads the first value and
				// ignores the rest.
				using (JsonDocument doc = JsonDocument.Parse(json))
					return ToValue(doc.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object ToValue(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject())
						dict[p.Name] = ToValue(p.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray())
						list.Add(ToValue(item));
					return list;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					string raw = e.GetRawText();
					long l;
					if (raw.IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && e.TryGetInt64(out l))
						return l;
					return e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}

		public static string Serialize(object obj)
		{
			var sb = new StringBuilder();
			Write(sb, obj);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, object value)
		{
			if (value == null)
			{
				sb.Append("null");
				return;
			}
			string s = value as string;
			if (s != null)
			{
				WriteString(sb, s);
				return;
			}
			if (value is bool)
			{
				sb.Append((bool)value ? "true" : "false");
				return;
			}
			IDictionary dict = value as IDictionary;
			if (dict != null)
			{
				sb.Append('{');
				bool first = true;
				foreach (DictionaryEntry entry in dict)
				{
					if (!first)
						sb.Append(',');
					first = false;
					WriteString(sb, entry.Key.ToString());
					sb.Append(':');
					Write(sb, entry.Value);
				}
				sb.Append('}');
				return;
			}
			IList list = value as IList;
			if (list != null)
			{
				sb.Append('[');
				for (int i = 0; i < list.Count; i++)
				{
					if (i > 0)
						sb.Append(',');
					Write(sb, list[i]);
				}
				sb.Append(']');
				return;
			}
			if (value is char)
			{
				WriteString(sb, value.ToString());
				return;
			}
			if (value is float)
			{
				sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
				return;
			}
			if (value is double || value is decimal)
			{
				sb.Append(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
				return;
			}
			if (value is int || value is uint || value is long || value is ulong
				|| value is short || value is ushort || value is sbyte || value is byte)
			{
				sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
				return;
			}
			WriteString(sb, value.ToString());
		}

		static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ' || c > '~')
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						else
							sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}
	}
}

namespace Facebook.MiniJSON
{
	// The Facebook SDK's own copy of MiniJSON: the same reader and writer.
	public static class Json
	{
		public static object Deserialize(string json)
		{
			return global::MiniJSON.Json.Deserialize(json);
		}

		public static string Serialize(object obj)
		{
			return global::MiniJSON.Json.Serialize(obj);
		}
	}
}
