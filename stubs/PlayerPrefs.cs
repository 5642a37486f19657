// Stand-in for Unity's PlayerPrefs and Resources. The prefs are kept in PlayerPrefs.txt in the working
// directory; Resources.Load gives a blank placeholder prefab, since the game's art is not in this repo.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class PlayerPrefs
{
    const string FileName = "PlayerPrefs.txt";
    static Dictionary<string, string> table;

    /// <summary>Read from the file on first use: one key, a tab and its value a line.</summary>
    static Dictionary<string, string> Table => table ??= File.Exists(FileName)
        ? File.ReadAllLines(FileName).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
        : new Dictionary<string, string>();

    public static int GetInt(string key, int defaultValue = 0) =>
        Table.TryGetValue(key, out string value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;

    public static float GetFloat(string key, float defaultValue = 0) =>
        Table.TryGetValue(key, out string value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;

    public static string GetString(string key, string defaultValue = "") =>
        Table.TryGetValue(key, out string value) ? value : defaultValue;

    public static void SetInt(string key, int value) => Table[key] = value.ToString(CultureInfo.InvariantCulture);
    public static void SetFloat(string key, float value) => Table[key] = value.ToString(CultureInfo.InvariantCulture);
    public static void SetString(string key, string value) => Table[key] = value;
    public static bool HasKey(string key) => Table.ContainsKey(key);
    public static void DeleteAll() => Table.Clear();
    public static void Save() => File.WriteAllLines(FileName, Table.Select(pair => pair.Key + "\t" + pair.Value));
}

public static class Resources
{
    /// <summary>A blank prefab named after the path's last part, kept out of the scene.</summary>
    public static Object Load(string path) => new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);

    /// <summary>Nothing to free: the placeholders hold no assets.</summary>
    public static void UnloadUnusedAssets() { }
}
