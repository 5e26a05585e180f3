// Stand-in for MiniJSON (Prime31's MiniJsonExtensions and MiniJSON_New.Json): parses through System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

public static class MiniJsonExtensions
{
	// Objects become Hashtable, arrays ArrayList, numbers double.
	public static Hashtable hashtableFromJson(this string json)
	{
		using (JsonDocument doc = JsonDocument.Parse(json))
			return Convert(doc.RootElement) as Hashtable;
	}

	static object Convert(JsonElement e)
	{
		switch (e.ValueKind) {
		case JsonValueKind.Object:
			Hashtable h = new Hashtable();
			foreach (JsonProperty p in e.EnumerateObject())
				h[p.Name] = Convert(p.Value);
			return h;
		case JsonValueKind.Array:
			ArrayList a = new ArrayList();
			foreach (JsonElement v in e.EnumerateArray())
				a.Add(Convert(v));
			return a;
		case JsonValueKind.String: return e.GetString();
		case JsonValueKind.Number: return e.GetDouble();
		case JsonValueKind.True: return true;
		case JsonValueKind.False: return false;
		default: return null;
		}
	}
}

namespace MiniJSON_New
{
	public static class Json
	{
		// Objects become Dictionary<string,object>, arrays List<object>, numbers long (whole) or double.
		public static object Deserialize(string json)
		{
			// Unlike MiniJSON, whose Deserialize gives null for a null string, JsonDocument.Parse
			// throws here on null, and on malformed JSON too.
			using (JsonDocument doc = JsonDocument.Parse(json))
				return Convert(doc.RootElement);
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> d = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject())
					d[p.Name] = Convert(p.Value);
				return d;
			case JsonValueKind.Array:
				List<object> a = new List<object>();
				foreach (JsonElement v in e.EnumerateArray())
					a.Add(Convert(v));
				return a;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number:
				long l;
				if (e.TryGetInt64(out l))
					return l;
				return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}
	}
}
