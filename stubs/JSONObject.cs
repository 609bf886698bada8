// A small replacement, written for this project, for the outside JSONObject library, with only what the game calls.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type;
	public string str;
	public double n;
	public bool b;
	List<JSONObject> list = new List<JSONObject>();
	List<string> keys = new List<string>();

	public JSONObject() { }

	public JSONObject(string text)
	{
		using (JsonDocument doc = JsonDocument.Parse(text))
			Read(doc.RootElement);
	}

	void Read(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
			case JsonValueKind.Number: type = Type.NUMBER; n = e.GetDouble(); break;
			case JsonValueKind.True: case JsonValueKind.False: type = Type.BOOL; b = e.GetBoolean(); break;
			case JsonValueKind.Array:
				type = Type.ARRAY;
				foreach (JsonElement item in e.EnumerateArray())
				{
					JSONObject child = new JSONObject();
					child.Read(item);
					Add(child);
				}
				break;
			case JsonValueKind.Object:
				type = Type.OBJECT;
				foreach (JsonProperty p in e.EnumerateObject())
				{
					JSONObject child = new JSONObject();
					child.Read(p.Value);
					AddField(p.Name, child);
				}
				break;
			default: type = Type.NULL; break;
		}
	}

	public void Add(JSONObject obj) { list.Add(obj); }

	public void AddField(string name, JSONObject obj)
	{
		keys.Add(name);
		list.Add(obj);
	}

	public string print()
	{
		StringBuilder sb = new StringBuilder();
		Print(sb);
		return sb.ToString();
	}

	static string Quote(string s)
	{
		return "\"" + JsonEncodedText.Encode(s, JavaScriptEncoder.UnsafeRelaxedJsonEscaping).ToString() + "\"";
	}

	void Print(StringBuilder sb)
	{
		switch (type)
		{
			case Type.STRING: sb.Append(Quote(str)); break;
			case Type.NUMBER: sb.Append(n.ToString("R", CultureInfo.InvariantCulture)); break;
			case Type.BOOL: sb.Append(b ? "true" : "false"); break;
			case Type.ARRAY:
			case Type.OBJECT:
				sb.Append(type == Type.ARRAY ? '[' : '{');
				for (int i = 0; i < list.Count; i++)
				{
					if (i > 0)
						sb.Append(',');
					if (type == Type.OBJECT)
						sb.Append(Quote(keys[i])).Append(':');
					list[i].Print(sb);
				}
				sb.Append(type == Type.ARRAY ? ']' : '}');
				break;
			default: sb.Append("null"); break;
		}
	}
}
