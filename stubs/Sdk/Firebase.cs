// Stand-in for Firebase Remote Config. The values the remote config server would serve are read
// from a local JSON file of string values that the environment variable REMOTE_CONFIG_FILE names;
// when it is unset nothing is fetched and the defaults stay.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public struct ConfigValue
    {
        public string StringValue { get; internal set; }
    }

    public static class FirebaseRemoteConfig
    {
        static readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
        static Dictionary<string, string> fetched, active = new Dictionary<string, string>();

        public static void SetDefaults(IDictionary<string, object> values)
        {
            foreach (var pair in values) defaults[pair.Key] = Convert.ToString(pair.Value);
        }

        public static Task FetchAsync()
        {
            var file = Environment.GetEnvironmentVariable("REMOTE_CONFIG_FILE");
            if (!string.IsNullOrEmpty(file)) fetched = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
            return Task.CompletedTask;
        }

        public static bool ActivateFetched()
        {
            if (fetched == null) return false;
            active = fetched;
            return true;
        }

        public static ConfigValue GetValue(string key) =>
            new ConfigValue { StringValue = active.TryGetValue(key, out var v) || defaults.TryGetValue(key, out v) ? v : "" };
    }
}
