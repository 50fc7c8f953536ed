namespace GalraLia
{
    /// <summary>
    /// Fraction collection trigger: mode 0 start collecting, 1 stop.
    /// </summary>
    public delegate void CDFNotifyFraction(int mode);
}
