// Stand-in for Easy Save 2 (ES2): a small working replacement written from the game's callers, not
// the library's code. Each key is one text file in the folder "ES2" under
// Application.persistentDataPath (the engine's data folder, where PlayerPrefs lives too). Only
// int and string values are kept, as the game saves nothing else. Loading a key that was never
// saved throws, as Easy Save does; the game checks Exists first where a key may be missing.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class ES2
{
    public static bool Exists(string key)
    {
        return File.Exists(PathOf(key));
    }

    public static void Save<T>(T value, string key)
    {
        string text;
        if (typeof(T) == typeof(int)) text = ((int)(object)value).ToString(CultureInfo.InvariantCulture);
        else if (typeof(T) == typeof(string)) text = (string)(object)value ?? "";
        else throw new NotSupportedException("ES2 stand-in saves int and string only, not " + typeof(T).Name);

        string path = PathOf(key);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);   // UTF-8
    }

    public static T Load<T>(string key)
    {
        string path = PathOf(key);
        if (!File.Exists(path)) throw new FileNotFoundException("ES2: nothing saved under the key '" + key + "'", path);
        string text = File.ReadAllText(path);

        if (typeof(T) == typeof(int)) return (T)(object)int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
        if (typeof(T) == typeof(string)) return (T)(object)text;
        throw new NotSupportedException("ES2 stand-in loads int and string only, not " + typeof(T).Name);
    }

    /// <summary>The key's file: characters a file name cannot hold become '_'.</summary>
    static string PathOf(string key)
    {
        if (string.IsNullOrEmpty(key)) throw new ArgumentException("ES2: empty key");
        char[] invalid = Path.GetInvalidFileNameChars();
        var name = new StringBuilder(key.Length);
        foreach (char c in key) name.Append(Array.IndexOf(invalid, c) >= 0 || c == '\\' ? '_' : c);
        string file = name.ToString();
        if (file == "." || file == "..") file = file.Replace('.', '_');
        return Path.Combine(Application.persistentDataPath, "ES2", file);
    }
}
