using System;
using System.Collections.Generic;
using System.IO;

namespace SzUtil
{
    /// <summary>
    /// UI text lookup. Keys are the Chinese texts; LangID 0 is Chinese, 1 English, 2 Japanese.
    /// </summary>
    public static class Lang
    {
        private static int langID;
        private static Dictionary<string, string> texts = new Dictionary<string, string>();

        /// <summary>
        /// Setting it loads &lt;DIR_APP&gt;\Language\&lt;LangID&gt;.txt ("key=value" lines, split at the
        /// first '='); a missing file leaves every key untranslated.
        /// </summary>
        public static int LangID
        {
            get { return langID; }
            set
            {
                langID = value;
                var dict = new Dictionary<string, string>();
                string file = Path.Combine(Constant.DIR_APP, "Language", value + ".txt");
                if (value != 0 && File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) dict[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                }
                texts = dict;
            }
        }

        /// <summary>
        /// The text of key in the current language, formatted with args when any are given; the
        /// unformatted text when the format fails.
        /// </summary>
        public static string PS(this string key, params object[] args)
        {
            string text;
            if (key == null || !texts.TryGetValue(key, out text))
                text = key;
            if (args == null || args.Length == 0)
                return text;
            try
            {
                return string.Format(text, args);
            }
            catch (FormatException)
            {
                return text;
            }
        }

        public static string Str(params object[] parts)
        {
            return string.Concat(parts);
        }
    }
}
