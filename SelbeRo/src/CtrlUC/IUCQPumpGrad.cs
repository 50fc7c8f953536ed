/*
 * Gradient pump contract: set a list of gradient data or an initial point, start and end the run,
 * and expose whether grading is in progress and the current data.
 */
using SzIDataService.Data;
using System.Collections.Generic;

namespace SelbeRo.CtrlUC
{
    public interface IUCQPumpGrad : IUCCtrl
    {
        void SetGrad(List<QPumpGradData> data);
        void StartGrad(int gradEnd);
        void EndGrad();
        bool IsGrading { get; }
        List<QPumpGradData> GradData { get; }
        void SetInitGrad(QPumpGradData data);
    }
}
