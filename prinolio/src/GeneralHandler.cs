using System.IO;

namespace prinolio
{
    /// <summary>
    /// The general form of an event handler
    /// </summary>
    public delegate void GeneralHandler();
    /// <summary>
    /// The general form of a file-changed event handler
    /// </summary>
    /// <param name="dcreates">Directory that were created</param>
    /// <param name="dchanges">Directory that were changed</param>
    /// <param name="drenames">Directory that were renamed</param>
    /// <param name="ddeletes">Directory that were deleted</param>
    /// <param name="fcreates">File that were created</param>
    /// <param name="fchanges">File that were changed</param>
    /// <param name="frenames">File that were renamed</param>
    /// <param name="fdeletes">File that were deleted</param>
    internal delegate void FSHandler(string[] dcreates, string[] dchanges, string[] drenames, string[] ddeletes, string[] fcreates, string[] fchanges, string[] frenames, string[] fdeletes);
}
