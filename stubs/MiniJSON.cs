// Stand-in for MiniJSON, the JSON helper the SDK bridge uses: objects decode to
// Dictionary<string, object>, arrays to List<object>. Hands on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
    /// <summary>
    /// Numbers decode to long when they fit a 64-bit integer and to double otherwise; text that
    /// System.Text.Json cannot parse decodes to null.
    /// </summary>
    public static class Json
    {
        public static object Decode(string json)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string Encode(object obj)
        {
            return JsonSerializer.Serialize(obj, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
