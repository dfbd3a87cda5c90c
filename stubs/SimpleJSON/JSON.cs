// Stand-in for SimpleJSON's JSON and JSONNode: read-only access to parsed JSON, the parsing done by System.Text.Json.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        // Malformed text throws a JsonException.
        public static JSONNode Parse(string text)
        {
            using (JsonDocument doc = JsonDocument.Parse(text))
                return new JSONNode(doc.RootElement.Clone(), true);
        }
    }

    public class JSONNode
    {
        readonly JsonElement element;
        readonly bool exists;

        internal JSONNode(JsonElement element, bool exists)
        {
            this.element = element;
            this.exists = exists;
        }

        static readonly JSONNode missing = new JSONNode(default(JsonElement), false);

        public JSONNode this[string key]
        {
            get
            {
                JsonElement child;
                if (exists && key != null && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out child))
                    return new JSONNode(child, true);
                return missing;
            }
        }

        public JSONNode this[int index]
        {
            get
            {
                if (exists && element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength())
                    return new JSONNode(element[index], true);
                return missing;
            }
        }

        // The text of a string, number or true/false; "" for anything else or a missing node.
        public string Value
        {
            get
            {
                if (!exists) return "";
                switch (element.ValueKind)
                {
                    case JsonValueKind.String: return element.GetString();
                    case JsonValueKind.Number: return element.GetRawText();
                    case JsonValueKind.True: return "true";
                    case JsonValueKind.False: return "false";
                    default: return "";
                }
            }
        }

        // The Value read as a whole number (a fraction is cut off); 0 when it is not a number.
        public int AsInt
        {
            get
            {
                int i;
                if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
                double d;
                if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return (int)d;
                return 0;
            }
        }

        public override string ToString() { return exists ? element.GetRawText() : ""; }
    }
}
