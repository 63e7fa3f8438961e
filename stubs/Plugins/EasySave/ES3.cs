// Stand-in for Easy Save 3 (ES3, ES3File): a key/value save file kept in memory and written to disk
// as one plain JSON object { "key": value, ... } with Newtonsoft.Json. Values are stored bare:
// numbers, strings, bools, enums as integers, lists/arrays as JSON arrays, objects/components as
// JSON objects of their ES3Type keys, a Transform as {localPosition, localRotation, localScale},
// a reference as {"__ref": n, "__session": s, "__path": p} (or null).
// Relative paths are under Application.persistentDataPath, absolute paths are used as given.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ES3Internal;

public static class ES3
{
    public static bool FileExists(string filePath) => File.Exists(ES3IO.FullPath(filePath));

    /// <summary>Bare file names in the directory, sorted; empty if the directory does not exist.</summary>
    public static string[] GetFiles(string directoryPath)
    {
        string dir = ES3IO.FullPath(directoryPath);
        if (!Directory.Exists(dir)) return new string[0];
        string[] files = Directory.GetFiles(dir);
        for (int i = 0; i < files.Length; i++) files[i] = Path.GetFileName(files[i]);
        Array.Sort(files, StringComparer.Ordinal);
        return files;
    }

    public static void DeleteFile(string filePath)
    {
        string path = ES3IO.FullPath(filePath);
        if (File.Exists(path)) File.Delete(path);
    }
}

public class ES3File
{
    readonly string path;
    JObject cache;

    /// <summary>Reads the file into the cache if it exists; an absent file gives an empty cache.</summary>
    public ES3File(string filePath)
    {
        ES3TypeMgr.Init();
        path = ES3IO.FullPath(filePath);
        cache = File.Exists(path) ? ES3IO.Parse(File.ReadAllText(path)) as JObject ?? new JObject() : new JObject();
    }

    /// <summary>Serializes the value now (a snapshot) into the cache; Sync writes the cache to disk.</summary>
    public void Save<T>(string key, T value)
    {
        ES3TypeMgr.Init();
        ES3Refs.ClearPathCache();
        cache[key] = ES3Serializer.Write(value, null, true);
        ES3Refs.ClearPathCache();
    }

    public T Load<T>(string key)
    {
        ES3TypeMgr.Init();
        return ES3Serializer.ConvertTo<T>(ES3Serializer.Read(Get(key), typeof(T)));
    }

    /// <summary>Fills an existing object (a component through its ES3Type, a Transform, or public fields).</summary>
    public void LoadInto<T>(string key, T obj) where T : class
    {
        ES3TypeMgr.Init();
        if (obj == null) throw new ArgumentNullException(nameof(obj), "ES3File.LoadInto: no object to load \"" + key + "\" into");
        ES3Serializer.ReadInto(Get(key), obj);
    }

    public bool KeyExists(string key) => cache.ContainsKey(key);

    public void Sync()
    {
        string dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
        File.WriteAllText(path, cache.ToString(Formatting.Indented));
    }

    public void Clear() => cache = new JObject();

    JToken Get(string key)
    {
        if (!cache.TryGetValue(key, out JToken token))
            throw new KeyNotFoundException("Key \"" + key + "\" was not found in file \"" + path + "\"");
        return token;
    }
}
