// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Typed int/float/string values by key, kept in the file PlayerPrefs.txt in <see cref="Folder"/>.
    /// Loaded on first use; written on Save and on every Set or Delete. A Get of a key stored with
    /// another type returns the default, as in Unity.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly object gate = new object();
        static Dictionary<string, object> values;

        /// <summary>PlayerPrefs live in Application.persistentDataPath.</summary>
        internal static string Folder { get { return Application.persistentDataPath; } }

        /// <summary>
        /// Unity keeps PlayerPrefs in a platform store such as the Windows registry, not in a file
        /// under persistentDataPath.
        /// </summary>
        static string FilePath => Path.Combine(Folder, FileName);

        /// <summary>Switches to <paramref name="folder"/> , drops the values in memory and loads that folder's file.</summary>
        public static void Reset(string folder)
        {
            lock (gate)
            {
                Application.persistentDataPath = folder;
                values = null;
                Load();
            }
        }

        static Dictionary<string, object> Values
        {
            get { if (values == null) Load(); return values; }
        }

        static void Load()
        {
            var v = new Dictionary<string, object>(StringComparer.Ordinal);
            var path = FilePath;
            if (File.Exists(path))
            {
                foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    var parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    string key = Unescape(parts[1]), raw = Unescape(parts[2]);
                    switch (parts[0])
                    {
                        case "int": if (int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) v[key] = i; break;
                        case "float": if (float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) v[key] = f; break;
                        case "string": v[key] = raw; break;
                    }
                }
            }
            values = v;
        }

        /// <summary>Writes all values to the file (one "type TAB key TAB value" line each).</summary>
        public static void Save()
        {
            lock (gate)
            {
                var sb = new StringBuilder();
                foreach (var p in Values.OrderBy(p => p.Key, StringComparer.Ordinal))
                {
                    string type = p.Value is int ? "int" : p.Value is float ? "float" : "string";
                    sb.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(Format(p.Value))).Append('\n');
                }
                Directory.CreateDirectory(Folder);
                string tmp = FilePath + ".tmp";
                File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
                File.Move(tmp, FilePath, true);
            }
        }

        static string Format(object value) => value switch
        {
            float f => f.ToString("R", CultureInfo.InvariantCulture),
            int i => i.ToString(CultureInfo.InvariantCulture),
            _ => (string)value,
        };

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        static void Set(string key, object value)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            // Each Set saves the whole file at once, while Unity holds the change in memory until
            // Save or a normal quit.
            lock (gate) { Values[key] = value; Save(); }
        }

        static T Get<T>(string key, T defaultValue)
        {
            if (key == null) return defaultValue;
            lock (gate) return Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");

        public static int GetInt(string key) => Get(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key) => Get(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key) => Get(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);

        public static bool HasKey(string key)
        {
            if (key == null) return false;
            lock (gate) return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (key == null) return;
            lock (gate) { if (Values.Remove(key)) Save(); }
        }

        /// <summary>One "key=value" line per key, sorted by key (floats in invariant culture).</summary>
        public static string Dump()
        {
            lock (gate)
                return string.Concat(Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + Format(p.Value) + "\n"));
        }
    }
}
