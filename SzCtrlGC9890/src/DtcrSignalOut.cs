namespace SzCtrlGC9890
{
    /// <summary>
    /// Signal output source; the value is the index into DtcrData.DtcrSignalModes
    /// </summary>
    public enum DtcrSignalOut : byte
    {
        A = 0,
        B = 1,
        A_1 = 2,
        A_2 = 3,
        B_1 = 4,
        B_2 = 5,
        SIMULATION = 6
    }
}
