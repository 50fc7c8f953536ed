using System.IO;

namespace prinolio
{
    /// <summary>
    /// Respond to data serialization
    /// </summary>
    public delegate void WriteB(BinaryWriter bw);
}
