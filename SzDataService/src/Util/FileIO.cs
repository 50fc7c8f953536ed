/*
 * Reads and writes key=value entries of an INI-style text file using managed file I/O. Each call
 * reads the whole file again as UTF-8 lines, and FindKey locates the section and key in them.
 * WriteValue edits the line list and rewrites the whole file. A static lock serializes these reads
 * and rewrites across instances. Errors are logged and rethrown as a plain Exception.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using log4net;
using System.Reflection;

namespace SzDataService.Util
{
    /// <summary>
    /// ini文件基本操作
    /// </summary>
    public class FileIO
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        // Managed INI access: kernel32's profile functions don't exist under Mono.
        private static readonly object fileLock = new object();

        /// <summary>
        /// Index of the line "key=..." inside [section], or -1; sectionEnd gets the line after the
        /// section's last line (-1 when the section is missing).
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key, out int sectionEnd)
        {
            // sectionEnd stays -1 unless a matching header is seen, and WriteValue then appends a
            // new section.
            sectionEnd = -1;
            bool inSection = false;
            int found = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                // Header names are trimmed and compared ignoring case; a later header with the
                // same name re-enters the section, so sectionEnd ends after the last block of that
                // name.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        sectionEnd = i + 1;
                    continue;
                }
                if (!inSection)
                    continue;
                // Only non-blank lines, comment lines included, move sectionEnd, so a new key
                // lands after the section's last content and before blank separators; for the
                // lines [a], x=1, blank, [b] and section a it is 2.
                if (line.Length > 0)
                    sectionEnd = i + 1;
                int eq = line.IndexOf('=');
                // Only the first matching key counts; lines starting with ';' and lines whose '='
                // has no key before it are skipped.
                if (found < 0 && eq > 0 && !line.StartsWith(";")
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    found = i;
            }
            return found;
        }

        private List<string> ReadLines()
        {
            // Backslashes become the platform separator; a missing file reads as no lines, so
            // lookups miss and a later write creates the file. Callers hold fileLock around this
            // call.
            string path = icFilePath.Replace('\\', Path.DirectorySeparatorChar);
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
        }

        /// <summary>
        /// Set only by the constructor; it may contain backslashes, which each file access
        /// converts.
        /// </summary>
        private string icFilePath="";
        public string IcFilePath
        { 
            get
            {
                return this.icFilePath;
            }
        }
        public FileIO(string filePath)
        {
            icFilePath = filePath;
        }

        /// <summary>
        /// 读取ini文件的信息
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        public string ReadValue(string section,string key,string def)
        {
            try
            {
                // A missing key gives def, trimmed like a stored value; quotes around a value are
                // dropped as the profile API does.
                List<string> lines;
                // The lock is static and shared by every instance, even ones for different files,
                // so a read never overlaps a rewrite made through this class in the same process.
                lock (fileLock)
                    lines = ReadLines();
                int sectionEnd;
                int i = FindKey(lines, section, key, out sectionEnd);
                if (i < 0)
                    return def == null ? null : def.Trim();
                string line = lines[i];
                // FindKey only matches lines with a key before '=', and the value is everything
                // after the first '='; for example k = "a=b" gives a=b once the quotes are
                // dropped.
                string value = line.Substring(line.IndexOf('=') + 1).Trim();
                // A lone quote character is one character long and stays as it is.
                if (value.Length > 1 && value[0] == value[value.Length - 1] && (value[0] == '"' || value[0] == '\''))
                    value = value.Substring(1, value.Length - 2);
                return value;
            }
            catch (Exception e)
            {
               log.Error(e.Message);
               log.Error(e.StackTrace);
               // Callers get a plain Exception carrying only the message, and the stack trace is
               // kept only in the log.
               throw new Exception(e.Message);
            }
        }

        public void WriteValue(string section, string key, object value)
        {
            try
            {
                // A null value deletes the key from the section.
                lock (fileLock)
                {
                    List<string> lines = ReadLines();
                    int sectionEnd;
                    int i = FindKey(lines, section, key, out sectionEnd);
                    if (value == null)
                    {
                        if (i < 0)
                            return;
                        lines.RemoveAt(i);
                    }
                    else if (i >= 0)
                        lines[i] = key + "=" + value;
                    else if (sectionEnd >= 0)
                        lines.Insert(sectionEnd, key + "=" + value);
                    else
                    {
                        // If the section is missing, its header and the key are appended at the
                        // end of the file.
                        lines.Add("[" + section + "]");
                        lines.Add(key + "=" + value);
                    }
                    string path = icFilePath.Replace('\\', Path.DirectorySeparatorChar);
                    string dir = Path.GetDirectoryName(path);
                    // A bare file name gives an empty directory, which needs no creating.
                    if (dir != "")
                        Directory.CreateDirectory(dir);
                    // The whole file is rewritten as UTF-8 without a byte order mark while the
                    // lock is still held.
                    File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
                }
            }
            catch (Exception e)
            {
               log.Error(e.Message);
               log.Error(e.StackTrace);
               throw new Exception(e.Message);
            }
        }
    }
}
