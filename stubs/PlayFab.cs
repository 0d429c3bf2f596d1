// Stand-in for the PlayFab client SDK (the game's back end and sign-in): an in-memory server holding one title.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using PlayFab.ClientModels;
using PlayFab.Json;
using UnityEngine;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    /// <summary>
    /// Carries only a message, while the SDK's PlayFabError also has an error code, an HTTP status
    /// and error details.
    /// </summary>
    public class PlayFabError
    {
        public string ErrorMessage;
    }

    public delegate void ErrorCallback(PlayFabError error);

    // The stand-in server: one title, its id and one reply per cloud-script function.
    // Read from the JSON file named by PLAYFAB_TITLE_FILE; tests may set TitleId and Functions in code.
    public static class PlayFabServer
    {
        public static string TitleId;
        // Function name -> reply: JSON text (string) or any object (serialized to JSON); null = no reply.
        public static Dictionary<string, object> Functions = new Dictionary<string, object>();
        // Custom id -> PlayFab id of the accounts made so far.
        public static Dictionary<string, string> Accounts = new Dictionary<string, string>();
        // The signed-in player (null before a successful login) and the display name last set.
        public static string LoggedInPlayFabId;
        public static string DisplayName;

        static PlayFabServer() { LoadEnvFile(); }

        // Forgets accounts, sign-in and PlayFabSettings.TitleId, and reloads the title from PLAYFAB_TITLE_FILE.
        public static void ResetState()
        {
            TitleId = null;
            Functions = new Dictionary<string, object>();
            Accounts = new Dictionary<string, string>();
            LoggedInPlayFabId = null;
            DisplayName = null;
            PlayFabSettings.TitleId = null;
            LoadEnvFile();
        }

        static void LoadEnvFile()
        {
            string path = Environment.GetEnvironmentVariable("PLAYFAB_TITLE_FILE");
            if (!string.IsNullOrEmpty(path))
                Load(path);
        }

        // Reads {"TitleId": "...", "Functions": {"name": reply, ...}}.
        public static void Load(string path)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
            {
                JsonElement root = doc.RootElement;
                if (root.TryGetProperty("TitleId", out JsonElement id) && id.ValueKind == JsonValueKind.String)
                    TitleId = id.GetString();
                if (root.TryGetProperty("Functions", out JsonElement fns) && fns.ValueKind == JsonValueKind.Object)
                    foreach (JsonProperty f in fns.EnumerateObject())
                        Functions[f.Name] = f.Value.GetRawText();
            }
        }

        internal static object Reply(string functionName)
        {
            if (functionName == null || !Functions.TryGetValue(functionName, out object reply) || reply == null)
                return null;
            string json = reply as string ?? SimpleJson.SerializeObject(reply);
            using (JsonDocument doc = JsonDocument.Parse(json))
                return SimpleJson.ToPlain(doc.RootElement);
        }
    }

    public static class PlayFabClientAPI
    {
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, ErrorCallback errorCallback)
        {
            Engine.Later(() =>
            {
                string titleId = string.IsNullOrEmpty(request.TitleId) ? PlayFabSettings.TitleId : request.TitleId;
                if (string.IsNullOrEmpty(titleId) || titleId != PlayFabServer.TitleId)
                {
                    Fail(errorCallback, "Invalid title id: " + titleId);
                    return;
                }
                if (string.IsNullOrEmpty(request.CustomId))
                {
                    Fail(errorCallback, "CustomId is required");
                    return;
                }
                bool created = false;
                if (!PlayFabServer.Accounts.TryGetValue(request.CustomId, out string playFabId))
                {
                    if (request.CreateAccount != true)
                    {
                        Fail(errorCallback, "User not found");
                        return;
                    }
                    // Ids count up, so the first account made gets 0000000000001001 and the second
                    // 0000000000001002, whereas the real service assigns its own.
                    playFabId = (0x1000 + PlayFabServer.Accounts.Count + 1).ToString("X16");
                    PlayFabServer.Accounts[request.CustomId] = playFabId;
                    created = true;
                }
                PlayFabServer.LoggedInPlayFabId = playFabId;
                resultCallback?.Invoke(new LoginResult { PlayFabId = playFabId, NewlyCreated = created });
            });
        }

        public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, ErrorCallback errorCallback)
        {
            Engine.Later(() =>
            {
                if (PlayFabServer.LoggedInPlayFabId == null)
                {
                    Fail(errorCallback, "Must be logged in to call this method");
                    return;
                }
                // FunctionParameter and GeneratePlayStreamEvent are ignored and the reply is fixed
                // per function name, whereas the real call runs the title's cloud script with the
                // parameter.
                resultCallback?.Invoke(new ExecuteCloudScriptResult { FunctionResult = PlayFabServer.Reply(request.FunctionName) });
            });
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, ErrorCallback errorCallback)
        {
            Engine.Later(() =>
            {
                if (PlayFabServer.LoggedInPlayFabId == null)
                {
                    Fail(errorCallback, "Must be logged in to call this method");
                    return;
                }
                // Any name is kept, empty or null included, with no check on length or on another
                // player already holding it, both of which the service makes. The result is empty,
                // while the SDK's carries the DisplayName that was set.
                PlayFabServer.DisplayName = request.DisplayName;
                resultCallback?.Invoke(new UpdateUserTitleDisplayNameResult());
            });
        }

        static void Fail(ErrorCallback errorCallback, string message)
        {
            errorCallback?.Invoke(new PlayFabError { ErrorMessage = message });
        }
    }

    // JSON through System.Text.Json; the strategy argument is ignored.
    public static class SimpleJson
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static string SerializeObject(object json)
        {
            return JsonSerializer.Serialize(json, Options);
        }

        public static T DeserializeObject<T>(string json, object jsonSerializerStrategy)
        {
            return JsonSerializer.Deserialize<T>(json, Options);
        }

        // JSON value -> JsonObject, List<object>, string, long or double, bool or null.
        internal static object ToPlain(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JsonObject o = new JsonObject();
                    foreach (JsonProperty p in e.EnumerateObject())
                        o[p.Name] = ToPlain(p.Value);
                    return o;
                case JsonValueKind.Array:
                    List<object> a = new List<object>();
                    foreach (JsonElement x in e.EnumerateArray())
                        a.Add(ToPlain(x));
                    return a;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}

namespace PlayFab.Json
{
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString() { return PlayFab.SimpleJson.SerializeObject(this); }
    }
}

namespace PlayFab.Internal
{
    public static class PlayFabUtil
    {
        public static readonly object ApiSerializerStrategy = new object();
    }
}

namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest
    {
        public string TitleId;
        public bool? CreateAccount;
        public string CustomId;
    }

    public class LoginResult
    {
        public string PlayFabId;
        public bool NewlyCreated;
    }

    public class ExecuteCloudScriptRequest
    {
        public string FunctionName;
        public object FunctionParameter;
        public bool? GeneratePlayStreamEvent;
    }

    public class ExecuteCloudScriptResult
    {
        public object FunctionResult;
    }

    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }

    public class UpdateUserTitleDisplayNameResult
    {
    }
}
