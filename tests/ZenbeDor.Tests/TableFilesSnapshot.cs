using System.Collections.Generic;
using System.IO;
using System.Linq;
using SzDataService.Base;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// The program folder's table files (and any other files named) as a test found them; Restore puts
    /// them back and removes the tables the test added.
    /// </summary>
    class TableFilesSnapshot
    {
        public static readonly string TableDir = TableXmlService.DIR_TABLE.Replace('\\', Path.DirectorySeparatorChar);
        readonly Dictionary<string, byte[]> saved;

        public TableFilesSnapshot(params string[] files)
        {
            saved = Directory.GetFiles(TableDir).Concat(files).ToDictionary(f => f, File.ReadAllBytes);
        }

        public void Restore()
        {
            foreach (string f in Directory.GetFiles(TableDir))
                if (!saved.ContainsKey(f)) File.Delete(f);
            foreach (var kv in saved) File.WriteAllBytes(kv.Key, kv.Value);
        }
    }
}
