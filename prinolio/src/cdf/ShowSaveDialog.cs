namespace prinolio.cdf
{
    /// <summary>
    /// Respond to get the file should be saved
    /// </summary>
    /// <param name="saveas">Whether the MC-Engine is saveas</param>
    /// <param name="type">Process type to the file</param>
    /// <param name="file">Initial directory</param>
    /// <returns>File selected</returns>
    public delegate ChromFile ShowSaveDialog(bool saveas, int type, ChromFile file);
}
