namespace prinolio.display
{
    /// <summary>
    /// Respond to the chromatograph selection changed
    /// </summary>
    /// <param name="current"></param>
    public delegate void SelectionChanged(object current);
}
