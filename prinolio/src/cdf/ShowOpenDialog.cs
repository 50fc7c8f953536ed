namespace prinolio.cdf
{
    /// <summary>
    /// Respond to get a set of files to open
    /// </summary>
    /// <param name="user">User name to directory</param>
    /// <param name="type">Process type to file</param>
    /// <param name="directory">Initial directory</param>
    /// <returns>Files selected</returns>
    public delegate ChromFile[] ShowOpenDialog(string user, int type, string directory);
}
