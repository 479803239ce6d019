// Stands in for the Unity engine: PlayerPrefs, kept in a JSON file under
// Application.persistentDataPath and read from it again on every call.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        private static Dictionary<string, string> Read()
        {
            return File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        }

        private static void Write(Dictionary<string, string> values)
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static bool HasKey(string key) => Read().ContainsKey(key);

        public static string GetString(string key, string defaultValue = "")
        {
            return Read().TryGetValue(key, out string value) ? value : defaultValue;
        }

        /// <summary>
        /// Each set writes the file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or the application quits.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value;
            Write(values);
        }

        public static void DeleteKey(string key)
        {
            Dictionary<string, string> values = Read();
            values.Remove(key);
            Write(values);
        }

        public static void DeleteAll()
        {
            Write(new Dictionary<string, string>());
        }
    }
}
