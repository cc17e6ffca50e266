// Stand-in for PreviewLabs' PlayerPrefs: values kept in memory, written by Flush to one file in
// Application.persistentDataPath (a "key\ttype\tvalue" line each), and at the program's end, and
// read back on first use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;

        private static string FilePath
        {
            get { return Path.Combine(UnityEngine.Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    // Like the engine, what is set but not yet flushed is written when the program ends.
                    System.AppDomain.CurrentDomain.ProcessExit += (sender, e) => Flush();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] p = line.Split('\t');
                            if (p[1] == "int")
                                values[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
                            else if (p[1] == "float")
                                values[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
                            else
                                values[p[0]] = bool.Parse(p[2]);
                        }
                    }
                }
                return values;
            }
        }

        private static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) ? (T)value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }

        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }

        public static bool GetBool(string key, bool defaultValue) { return Get(key, defaultValue); }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static void SetBool(string key, bool value) { Values[key] = value; }

        public static void Flush()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> entry in Values)
            {
                string type = entry.Value is int ? "int" : entry.Value is float ? "float" : "bool";
                lines.Add(entry.Key + "\t" + type + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", entry.Value));
            }
            File.WriteAllLines(FilePath, lines);
        }

        // Clears every value and deletes the file, so a test starts from a clean state.
        public static void DeleteAll()
        {
            values = new Dictionary<string, object>();
            File.Delete(FilePath);
        }
    }
}
