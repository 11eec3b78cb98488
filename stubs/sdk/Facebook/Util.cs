// Stand-in for the Facebook SDK's Util helpers: logging, the profile picture request path, and
// parsing the graph's JSON answers (System.Text.Json) into the Dictionary<string, object> /
// List<object> / long / double / string / bool shapes the project's social.cs reads.
// Written from what the project's files call; no vendor code.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook
{
    public static class Util
    {
        public static void Log(string message)
        {
            UnityEngine.Debug.Log(message);
        }

        public static void LogError(string message)
        {
            UnityEngine.Debug.LogError(message);
        }

        /// <summary>The graph request for a user's picture url (answered as JSON, not a redirect).</summary>
        public static string GetPictureURL(string facebookId, int width, int height)
        {
            return "/" + facebookId + "/picture?width=" + width + "&height=" + height + "&redirect=false";
        }

        /// <summary>The "data" list of a scores answer: one Dictionary per entry, its "user" a
        /// nested Dictionary.</summary>
        public static List<object> DeserializeScores(string response)
        {
            var root = (Dictionary<string, object>)Parse(response);
            return root.TryGetValue("data", out object data) && data is List<object> list ? list : new List<object>();
        }

        /// <summary>data.url of a picture answer.</summary>
        public static string DeserializePictureURLString(string response)
        {
            var root = (Dictionary<string, object>)Parse(response);
            var data = (Dictionary<string, object>)root["data"];
            return (string)data["url"];
        }

        private static object Parse(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
                return Convert(document.RootElement);
        }

        private static object Convert(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    var dictionary = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                        dictionary[property.Name] = Convert(property.Value);
                    return dictionary;
                case JsonValueKind.Array:
                    var list = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray())
                        list.Add(Convert(item));
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.TryGetInt64(out long whole) ? (object)whole : element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
