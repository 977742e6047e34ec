// A stand-in for the Unity engine: PlayerPrefs, kept as lines of "key=value" in PlayerPrefs.txt in
// the working folder, so that what is saved outlasts a run.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(file, Values.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value));

        // Every key with its value, for the example's state.
        public static IEnumerable<KeyValuePair<string, int>> All => Values.OrderBy(p => p.Key);
    }
}
