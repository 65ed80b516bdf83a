// Stand-in for the Unity engine's PlayerPrefs: kept between starts in a file in the user's
// application-data folder, written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;

        private static string FilePath
        {
            get
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);
                return Path.Combine(folder, "NinjaJump", "PlayerPrefs.txt");
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length == 3)
                            {
                                _values[parts[0]] = parts[1] == "int"
                                    ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture)
                                    : float.Parse(parts[2], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
                return _values;
            }
        }

        /// <summary>
        /// This is private here and runs on every Set, while Unity's public PlayerPrefs.Save writes
        /// only when called or on quit.
        /// </summary>
        private static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in _values)
            {
                string type = pair.Value is int ? "int" : "float";
                lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, lines);
        }
    }
}
