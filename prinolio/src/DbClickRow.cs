namespace prinolio
{
    /// <summary>
    /// Respond to double click one row
    /// </summary>
    /// <param name="file">Path of file double clicked</param>
    public delegate void DbClickRow(string file);
}
