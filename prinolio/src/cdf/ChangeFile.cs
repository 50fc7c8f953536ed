namespace prinolio.cdf
{
    /// <summary>
    /// Change the file opened
    /// </summary>
    /// <param name="fullName">The path to a file</param>
    /// <param name="mode">Operation to apply the file</param>
    public delegate void ChangeFile(string fullName, int mode);
}
