/*
 * Read-only interfaces that expose an Id plus usage totals for detectors, pumps and samplers; each
 * specialized interface inherits Id from IGLPUC.
 */
namespace SelbeRo.CtrlGLPUC
{
    public interface IGLPUC
    {
        string Id { get; }
    }

    public interface IGLPUCDetector : IGLPUC
    {
        double AllRunSec { get; }
        int AllLampOnCount { get; }
        double AllLampOnSec { get; }
    }

    public interface IGLPUCPump : IGLPUC
    {
        double RunSec { get; }
        double Volume { get; }
    }

    public interface IGLPUCSampler : IGLPUC
    {
        int AllSmplCount { get; }
        int DaySmplCount { get; }
    }
}
