using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DrariRia.Service.Resource
{
    /// <summary>
    /// The user-interface strings, read from ResBase\&lt;culture&gt;\Strings.txt for the current UI
    /// culture, or from the en-US file when that culture has none. Each line of the file is
    /// KEY=text; blank lines and lines starting with # are skipped.
    /// </summary>
    public class ResManager
    {
        private const string StringsFileName = "Strings.txt";
        private const string FallbackCulture = "en-US";

        private static readonly object sync = new object();
        private static string resBase = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
        private static ResManager instance;

        private Dictionary<string, string> strings;

        /// <summary>
        /// The folder holding one sub-folder per culture. Changing it makes the strings load again
        /// from the new folder on the next read.
        /// </summary>
        public static string ResBase
        {
            get { return resBase; }
            set
            {
                lock (sync)
                {
                    resBase = value;
                    if (instance != null)
                    {
                        instance.strings = null;
                    }
                }
            }
        }

        public static ResManager ResourceInstance
        {
            get
            {
                lock (sync)
                {
                    if (instance == null)
                    {
                        instance = new ResManager();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// The text of the key; a key the file lacks comes back as itself, so it still shows.
        /// </summary>
        public string GetString(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }
            string text;
            lock (sync)
            {
                if (strings == null)
                {
                    strings = Load();
                }
                if (strings.TryGetValue(key, out text))
                {
                    return text;
                }
            }
            return key;
        }

        /// <summary>
        /// Drops the loaded strings; the next GetString reads the file again.
        /// </summary>
        public void ReleaseResource()
        {
            lock (sync)
            {
                strings = null;
            }
        }

        private static Dictionary<string, string> Load()
        {
            var result = new Dictionary<string, string>(StringComparer.Ordinal);
            string path = StringsFile(CultureInfo.CurrentUICulture.Name);
            if (path == null)
            {
                path = StringsFile(FallbackCulture);
            }
            if (path == null)
            {
                return result;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string text = line.Trim();
                int equals = text.IndexOf('=');
                if (text.Length == 0 || text.StartsWith("#") || equals <= 0)
                {
                    continue;
                }
                result[text.Substring(0, equals).Trim()] = text.Substring(equals + 1).Trim();
            }
            return result;
        }

        private static string StringsFile(string culture)
        {
            if (string.IsNullOrEmpty(culture))
            {
                return null;
            }
            string path = Path.Combine(Path.Combine(resBase, culture), StringsFileName);
            return File.Exists(path) ? path : null;
        }
    }
}
