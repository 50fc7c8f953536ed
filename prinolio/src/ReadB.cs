using System.IO;

namespace prinolio
{
    /// <summary>
    /// Respond to data deserialization
    /// </summary>
    public delegate void ReadB(BinaryReader br);
}
