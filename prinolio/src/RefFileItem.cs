using System.IO;

namespace prinolio
{
    /// <summary>
    /// Respond to open a FileInfo as a FileItem
    /// </summary>
    /// <param name="fi">File opened</param>
    /// <returns></returns>
    public delegate FileItem RefFileItem(FileInfo fi);
}
