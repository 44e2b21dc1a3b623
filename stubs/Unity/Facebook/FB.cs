// Stand-in for the Facebook SDK (sign-in service, not rebuilt): one local user who logs in at once,
// and Graph API answers about that user only. Callbacks are called synchronously.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.Unity
{
    public static class FB
    {
        private const string UserId = "1000000000001";
        private const string UserFirstName = "Player";
        private const string UserName = "Player One";
        private const string UserGender = "male";

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            if (onInitComplete != null)
                onInitComplete();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(permissions, callback);
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(permissions, callback);
        }

        public static void LogOut()
        {
            IsLoggedIn = false;
        }

        /// <summary>
        /// The method is ignored, so POST or DELETE gets the same answer as GET, while the real
        /// Graph API acts on the verb.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            FacebookResult result = Answer(query);
            if (callback != null)
                callback(result);
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
            IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
            FacebookDelegate<IAppRequestResult> callback = null)
        {
            // No friend picker here: the request is always cancelled.
            FacebookResult result = new FacebookResult { Cancelled = true, RawResult = "{\"cancelled\":true}" };
            if (callback != null)
                callback(result);
        }

        /// <summary>
        /// No dialog here: login never fails or is cancelled and grants every permission asked,
        /// while with the real SDK the user can decline.
        /// </summary>
        private static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            IsLoggedIn = true;
            Dictionary<string, object> raw = new Dictionary<string, object>();
            raw["access_token"] = "local-access-token-" + UserId;
            raw["user_id"] = UserId;
            raw["granted_permissions"] = permissions != null ? new List<string>(permissions) : new List<string>();
            FacebookResult result = new FacebookResult { RawResult = JsonSerializer.Serialize(raw) };
            if (callback != null)
                callback(result);
        }

        private static FacebookResult Answer(string query)
        {
            if (!IsLoggedIn)
                return Failure("Not logged in");
            if (string.IsNullOrEmpty(query))
                return Failure("Empty query");

            string path = query;
            string parameters = string.Empty;
            int questionMark = query.IndexOf('?');
            if (questionMark >= 0)
            {
                path = query.Substring(0, questionMark);
                parameters = query.Substring(questionMark + 1);
            }
            path = path.Trim('/');

            string[] parts = path.Split('/');
            if (parts[0] != "me" && parts[0] != UserId)
                return Failure("Unknown user: " + parts[0]);

            if (parts.Length == 1)
                return new FacebookResult { RawResult = UserJson(parameters) };
            if (parts.Length == 2 && parts[1] == "picture")
                return new FacebookResult { RawResult = string.Empty, Texture = new UnityEngine.Texture2D(200, 200) };
            if (parts.Length == 2 && parts[1] == "friends")
                return new FacebookResult { RawResult = "{\"data\":[]}" };
            return Failure("Unsupported query: " + query);
        }

        // The user's fields named in "fields=…" (id and name when none are asked).
        private static string UserJson(string parameters)
        {
            string[] fields = { "id", "name" };
            foreach (string parameter in parameters.Split('&'))
            {
                if (parameter.StartsWith("fields="))
                    fields = parameter.Substring("fields=".Length).Split(',');
            }

            Dictionary<string, string> user = new Dictionary<string, string>();
            foreach (string field in fields)
            {
                // Unknown fields are dropped silently, while the real Graph API answers them with
                // an error.
                switch (field.Trim())
                {
                    case "id":
                        user["id"] = UserId;
                        break;
                    case "first_name":
                        user["first_name"] = UserFirstName;
                        break;
                    case "name":
                        user["name"] = UserName;
                        break;
                    case "gender":
                        user["gender"] = UserGender;
                        break;
                }
            }
            return JsonSerializer.Serialize(user);
        }

        private static FacebookResult Failure(string error)
        {
            return new FacebookResult { Error = error, RawResult = string.Empty };
        }
    }
}
