// Stand-in for the JSONObject library: the members the scripts call, handed on to System.Text.Json.Nodes.
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
    readonly JsonNode node;

    public JSONObject() { node = new JsonObject(); }
    public JSONObject(string json) { node = JsonNode.Parse(json); }
    JSONObject(JsonNode node) { this.node = node; }

    public string str { get { return node.GetValue<string>(); } }

    public void AddField(string name, string value) { node[name] = value; }

    public JSONObject GetField(string name)
    {
        JsonNode field = node[name];
        return field == null ? null : new JSONObject(field);
    }

    public string ToString(bool pretty) { return node.ToJsonString(new JsonSerializerOptions { WriteIndented = pretty }); }
    public override string ToString() { return ToString(false); }
}
