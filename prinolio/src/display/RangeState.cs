/*
 * An internal enum of three states, with None as zero.
 */
namespace prinolio.display
{
    internal enum RangeState
    {
        None = 0,
        Valid = 1,
        Invalid = 2,
    }
}
