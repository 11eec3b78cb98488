// Stand-in for the Facebook SDK's iOS platform implementation (IOSFacebook, an IFacebook). Nothing
// reaches Facebook: Login signs in one local user, API answers from a small graph kept in static
// memory (scores posted to /me/scores, returned by GET /app/scores; profile picture urls), and
// Feed and AppRequest are recorded and answered. The static state starts empty in each process.
// Written from what the project's files call; no vendor code.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
    public class IOSFacebook : MonoBehaviour, IFacebook
    {
        /// <summary>One user's entry in the app's score board.</summary>
        public class GraphScore
        {
            public string UserId;
            public string Name;
            public int Score;
        }

        /// <summary>The user Login signs in.</summary>
        public static string LocalUserId = "100000000000001";
        public static string LocalUserName = "Local Player";

        /// <summary>The app's score board by user id. POST /me/scores writes the local user's
        /// entry; a test may add other users' entries.</summary>
        public static readonly Dictionary<string, GraphScore> Scores = new Dictionary<string, GraphScore>();

        /// <summary>Links of the feed dialogs opened, and messages of the app requests sent.</summary>
        public static readonly List<string> FeedsPosted = new List<string>();
        public static readonly List<string> AppRequestsSent = new List<string>();

        private static bool loggedIn;

        static IOSFacebook()
        {
            Host.Resetting += () => { Scores.Clear(); FeedsPosted.Clear(); AppRequestsSent.Clear(); loggedIn = false; };
        }

        public bool IsLoggedIn => loggedIn;
        public string UserId => loggedIn ? LocalUserId : "";

        public void Login(string scope, FacebookDelegate callback)
        {
            loggedIn = true;
            Respond(callback, JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["is_logged_in"] = true,
                ["user_id"] = LocalUserId,
                ["granted_scopes"] = scope ?? ""
            }));
        }

        public void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData)
        {
            string path = query.Split('?')[0].Trim('/');
            string[] parts = path.Split('/');

            if (parts.Length == 2 && parts[1] == "picture" && method == HttpMethod.GET)
            {
                Respond(callback, JsonSerializer.Serialize(new Dictionary<string, object>
                {
                    ["data"] = new Dictionary<string, object> { ["url"] = PictureUrl(parts[0], query), ["is_silhouette"] = false }
                }));
            }
            else if (!loggedIn)
            {
                Fail(callback, "An active access token must be used to query " + path);
            }
            else if (path == "me/scores" && method == HttpMethod.POST)
            {
                int score;
                if (formData == null || !formData.TryGetValue("score", out string text) || !int.TryParse(text, out score))
                {
                    Fail(callback, "POST /me/scores needs an integer score");
                    return;
                }
                Scores[LocalUserId] = new GraphScore { UserId = LocalUserId, Name = LocalUserName, Score = score };
                Respond(callback, "{\"success\":true}");
            }
            else if (path == "app/scores" && method == HttpMethod.GET)
            {
                var entries = new List<GraphScore>(Scores.Values);
                entries.Sort((a, b) => b.Score.CompareTo(a.Score));
                var data = new List<object>();
                foreach (GraphScore entry in entries)
                {
                    data.Add(new Dictionary<string, object>
                    {
                        ["score"] = entry.Score,
                        ["user"] = new Dictionary<string, object>
                        {
                            ["id"] = entry.UserId,
                            ["name"] = entry.Name,
                            ["first_name"] = entry.Name.Split(' ')[0]
                        }
                    });
                }
                Respond(callback, JsonSerializer.Serialize(new Dictionary<string, object> { ["data"] = data }));
            }
            else
            {
                Fail(callback, "Unsupported request: " + method + " " + query);
            }
        }

        public void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
                         string picture, string mediaSource, string actionName, string actionLink, string reference,
                         Dictionary<string, string[]> properties, FacebookDelegate callback)
        {
            FeedsPosted.Add(link);
            Respond(callback, "{\"post_id\":\"" + LocalUserId + "_" + FeedsPosted.Count + "\"}");
        }

        public void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds,
                               int? maxRecipients, string data, string title, FacebookDelegate callback)
        {
            AppRequestsSent.Add(message);
            Respond(callback, JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["request"] = AppRequestsSent.Count.ToString(),
                ["to"] = to ?? new string[0]
            }));
        }

        private static string PictureUrl(string userId, string query)
        {
            int q = query.IndexOf('?');
            return "https://graph.facebook.example/" + userId + "/picture.png" + (q >= 0 ? query.Substring(q) : "");
        }

        private static void Respond(FacebookDelegate callback, string text)
        {
            callback?.Invoke(new FBResult(text));
        }

        private static void Fail(FacebookDelegate callback, string error)
        {
            callback?.Invoke(new FBResult("", error));
        }
    }
}
