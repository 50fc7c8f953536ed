namespace prinolio
{
    /// <summary>
    /// Respond to option applying
    /// </summary>
    public delegate void ApplyOption ();
}
