// Stand-in for Easy Save 2 (ES2): a small working replacement written from the game's callers, not
// the library's code. Each key is one text file in the folder "ES2" under
// Application.persistentDataPath (the engine's data folder, where PlayerPrefs lives too). Only
// int and string values are kept, as the game saves nothing else. Loading a key that was never
// saved throws, as Easy Save does; the game checks Exists first where a key may be missing.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class ES2
{
    public static bool Exists(string key)
    {
        return File.Exists(PathOf(key));
    }

    public static void Save<T>(T value, string key)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(PathOf(key)));
        File.WriteAllText(PathOf(key), Convert.ToString(value, CultureInfo.InvariantCulture));
    }

    public static T Load<T>(string key)
    {
        if (!File.Exists(PathOf(key))) throw new FileNotFoundException("ES2: nothing saved under the key '" + key + "'");
        return (T)Convert.ChangeType(File.ReadAllText(PathOf(key)), typeof(T), CultureInfo.InvariantCulture);
    }

    static string PathOf(string key)
    {
        return Path.Combine(Application.persistentDataPath, "ES2", key);
    }
}
