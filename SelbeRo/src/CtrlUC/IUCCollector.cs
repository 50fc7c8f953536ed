/*
 * Contract for starting a collection with an optional time in minutes, and stopping it with a
 * reason.
 */
namespace SelbeRo.CtrlUC
{
    public interface IUCCollector
    {
        void StartCollect(float? collectTimeMin, bool showTime);
        void StopCollect(string reason);
    }
}
