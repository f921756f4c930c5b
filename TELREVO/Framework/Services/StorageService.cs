/*
 * Keeps key-value data in memory and mirrors it to storage.json in the given folder. The
 * constructor loads the whole file once. Each Save rewrites the whole file while holding the same
 * lock that guards reads, so writes never interleave. Every value is stored as a string: a string
 * value as it is, anything else as its JSON. Get reverses this according to the requested type.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Framework.Services
{
    /// <summary>
    /// 本地存储：字符串原样保存，其他类型保存为 JSON；全部写入一个文件，重启后仍在
    /// </summary>
    public class StorageService : IStorageService
    {
        private readonly string filePath;
        private readonly Dictionary<string, string> values;

        public StorageService(string folder)
        {
            Directory.CreateDirectory(folder);
            filePath = Path.Combine(folder, "storage.json");
            values = File.Exists(filePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(filePath))
                : new Dictionary<string, string>();
        }

        public bool Contains(string key)
        {
            // The dictionary itself is the lock object for all three methods.
            lock (values)
                return values.ContainsKey(key);
        }

        public T Get<T>(string key)
        {
            string stored;
            lock (values)
            {
                // A missing key yields the type's default value, for example null for a class or 0
                // for int.
                if (!values.TryGetValue(key, out stored))
                    return default(T);
            }
            if (typeof(T) == typeof(string))
                return (T)(object)stored;
            // Runs outside the lock because the stored string cannot change; for example,
            // Save<int>("n", 5) stores "5", and Get<int>("n") returns 5.
            return JsonConvert.DeserializeObject<T>(stored);
        }

        public void Save<T>(string key, T value)
        {
            // A string value skips JSON, so Save("k", "a") stores a rather than "a" in quotes;
            // reading it back with Get<string> returns it unchanged.
            string text = typeof(T) == typeof(string) ? (string)(object)value : JsonConvert.SerializeObject(value);
            lock (values)
            {
                values[key] = text;
                // The whole dictionary is rewritten on every save, inside the lock, so two saves
                // cannot write the file at the same time.
                File.WriteAllText(filePath, JsonConvert.SerializeObject(values));
            }
        }
    }
}
