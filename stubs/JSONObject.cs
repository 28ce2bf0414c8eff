// Replacement for the outside JSON library the game's sources use: the same calls, with the parsing
// handed on to System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
	readonly JsonElement element;

	public JSONObject(string json)
	{
		using (JsonDocument doc = JsonDocument.Parse(json))
			element = doc.RootElement.Clone();
	}

	JSONObject(JsonElement element)
	{
		this.element = element;
	}

	/// <summary>The text of a string value, else null.</summary>
	public string str { get { return element.ValueKind == JsonValueKind.String ? element.GetString() : null; } }

	/// <summary>The value of a number, else 0.</summary>
	public float n { get { return element.ValueKind == JsonValueKind.Number ? element.GetSingle() : 0; } }

	/// <summary>The items of an array, in order.</summary>
	public List<JSONObject> list
	{
		get
		{
			List<JSONObject> items = new List<JSONObject>();
			if (element.ValueKind == JsonValueKind.Array)
				foreach (JsonElement e in element.EnumerateArray()) items.Add(new JSONObject(e));
			return items;
		}
	}

	public bool HasField(string name)
	{
		return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out _);
	}

	public JSONObject GetField(string name)
	{
		JsonElement e;
		return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out e) ? new JSONObject(e) : null;
	}
}
