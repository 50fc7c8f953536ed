using prinolio.analysis;

namespace prinolio.display
{
    /// <summary>
    /// Respond to the Manu-Command taken
    /// </summary>
    /// <param name="command">Command chosen</param>
    public delegate void ExitManual(ManuCommand command);
}
