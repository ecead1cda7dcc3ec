// Stand-in for the JSONObject asset that holds the saved game data, handed on to System.Text.Json.
using System.Text.Json.Nodes;

public class JSONObject {
	JsonObject data;

	public JSONObject (string json) {
		data = string.IsNullOrEmpty (json) ? new JsonObject () : JsonNode.Parse (json).AsObject ();
	}

	public void SetField (string name, float value) {
		data [name] = value;
	}

	public override string ToString () {
		return data.ToJsonString ();
	}
}
