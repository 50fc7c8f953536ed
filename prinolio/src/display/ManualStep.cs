namespace prinolio.display
{
    /// <summary>
    /// Steps of a manual integration mark: the number of points already clicked (an int, as
    /// cdfDis indexes its click times with it).
    /// </summary>
    internal static class ManualStep
    {
        public const int None = 0;
        public const int First = 1;
        public const int Second = 2;
        public const int Third = 3;
    }
}
