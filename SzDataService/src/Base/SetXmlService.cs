/*
 * Reads and writes a whole DataSet as XML with its schema, using TableXmlService's path, stream
 * and file helpers and passing the encryption flag through.
 */
using System.Data;
using System.IO;

namespace SzDataService.Base
{
    /// <summary>
    /// DataSet文件(含结构)读写，可加密
    /// </summary>
    public class SetXmlService
    {
        /// <summary>
        /// 读取DataSet文件到ds；文件不存在时返回ds
        /// </summary>
        public DataSet ReadXML(DataSet ds, string fileFullPath, bool encrypted)
        {
            string file = TableXmlService.FullPath(fileFullPath);
            // A missing file is not an error: ds comes back unchanged.
            if (!File.Exists(file))
                return ds;
            using (Stream stream = TableXmlService.OpenRead(file, encrypted))
                ds.ReadXml(stream, XmlReadMode.ReadSchema);
            return ds;
        }

        /// <summary>
        /// 写DataSet文件，文件夹不存在时创建
        /// </summary>
        public void WriteSet(DataSet ds, string fileFullPath, bool encrypted)
        {
            string file = TableXmlService.FullPath(fileFullPath);
            string dir = Path.GetDirectoryName(file);
            // A bare file name gives an empty directory string, which Directory.CreateDirectory
            // would reject.
            if (dir != "")
                Directory.CreateDirectory(dir);
            MemoryStream ms = new MemoryStream();
            // The XML is built in memory first so WriteFile receives the complete bytes.
            ds.WriteXml(ms, XmlWriteMode.WriteSchema);
            TableXmlService.WriteFile(file, ms.ToArray(), encrypted);
        }
    }
}
