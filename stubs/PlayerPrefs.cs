// Stand-in for Unity's PlayerPrefs: the saved values, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static string GetString(string key)
        {
            return HasKey(key) && values[key] is string ? (string)values[key] : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            return HasKey(key) && values[key] is int ? (int)values[key] : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }
}
