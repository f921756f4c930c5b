// Stand-in Java classes of the Android platform (not Android's own) that the SDK stand-ins use: a map, the
// application context and its shared preferences kept in files, and org.json's JSONObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Jvm.Classes
{
    [JavaClass("java/util/Map")]
    interface Map { }

    [JavaClass("java/util/HashMap")]
    class HashMap : JavaObject, Map
    {
        internal readonly Dictionary<object, object> Entries = new Dictionary<object, object>();
    }

    [JavaClass("android/content/Context")]
    class Context : JavaObject
    {
        readonly string folder;
        readonly Dictionary<string, SharedPreferencesImpl> preferences = new Dictionary<string, SharedPreferencesImpl>();

        internal Context(string folder) => this.folder = folder;

        /// <summary>One preferences object a name, kept in shared_prefs/{name}.json.</summary>
        public SharedPreferences getSharedPreferences(string name, int mode)
        {
            lock (preferences)
            {
                if (!preferences.TryGetValue(name, out SharedPreferencesImpl found))
                    preferences[name] = found = new SharedPreferencesImpl(Path.Combine(folder, "shared_prefs", name + ".json"));
                return found;
            }
        }
    }

    [JavaClass("android/content/SharedPreferences")]
    interface SharedPreferences { }

    [JavaClass("android/app/SharedPreferencesImpl")]
    class SharedPreferencesImpl : JavaObject, SharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, long> values;

        internal SharedPreferencesImpl(string file)
        {
            this.file = file;
            values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, long>>(File.ReadAllText(file)) : new Dictionary<string, long>();
        }

        internal long Get(string key, long defaultValue)
        {
            lock (values)
                return values.TryGetValue(key, out long value) ? value : defaultValue;
        }

        internal void Put(string key, long value)
        {
            lock (values)
                values[key] = value;
        }

        /// <summary>Writes the values to the file.</summary>
        internal void Commit()
        {
            lock (values)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, JsonSerializer.Serialize(values));
            }
        }
    }

    [JavaClass("org/json/JSONObject")]
    class JSONObject : JavaObject
    {
        internal readonly JsonObject Json;

        public JSONObject(string json)
        {
            try
            {
                Json = JsonNode.Parse(json) as JsonObject ?? throw new JsonException("not an object");
            }
            catch (JsonException e)
            {
                throw new Java.Lang.Throwable("org.json.JSONException: " + e.Message);
            }
        }

        internal JSONObject(JsonObject json) => Json = json;

        public override string toString() => Json.ToJsonString();
    }
}
