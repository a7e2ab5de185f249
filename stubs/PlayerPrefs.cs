// Replacement for the third-party PreviewLabs.PlayerPrefs store: typed values by key, kept in the
// file playerprefs.txt under Application.persistentDataPath and read back on first use. Every Set
// writes the file, so values survive a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
        }

        private static string Get(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : null;
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key, int defaultValue)
        {
            string s = Get(key);
            return s == null ? defaultValue : int.Parse(s, CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string s = Get(key);
            return s == null ? defaultValue : float.Parse(s, CultureInfo.InvariantCulture);
        }

        public static void SetBool(string key, bool value)
        {
            Set(key, value ? "True" : "False");
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            string s = Get(key);
            return s == null ? defaultValue : s == "True";
        }

        public static void SetColor(string key, Color value)
        {
            Set(key, string.Join(" ", new[] { value.r, value.g, value.b, value.a }.Select(f => f.ToString("R", CultureInfo.InvariantCulture))));
        }

        public static Color GetColor(string key, Color defaultValue)
        {
            string s = Get(key);
            if (s == null)
            {
                return defaultValue;
            }
            float[] f = s.Split(' ').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return new Color(f[0], f[1], f[2], f[3]);
        }
    }
}
