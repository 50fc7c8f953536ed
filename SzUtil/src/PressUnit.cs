namespace SzUtil
{
    /// <summary>
    /// Pressure units. The values are stored in configuration files (0 Bar, 1 Psi, 2 Kpsi, 3 Mpa, else Kpa).
    /// </summary>
    public enum PressUnit
    {
        Bar = 0,
        Psi = 1,
        Kpsi = 2,
        Mpa = 3,
        Kpa = 4,
        Kgf = 5,
        Mmhg = 6,
        Atm = 7
    }
}
