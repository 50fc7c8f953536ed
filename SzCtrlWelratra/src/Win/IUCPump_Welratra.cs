/*
 * Declares the pump contract that the pump panel drives: valve-gradient setup, purge with time,
 * valve number and pressure limit, pressure validation, and viewing or setting pump parameters.
 */
using SzCtrlWelratra.Data;
using SelbeRo.CtrlUC;
using SzUtil;

namespace SzCtrlWelratra.Win
{
    public interface IUCPump_Welratra : IUCPump, IUCCtrl
    {
        float[] Percents { get; }
        QPumpParams PumpParams { get; }

        void InitValveGrad(float?[] p);
        void PurgeStart(float time, int no,float maxPress);
        void ValidPurgeMaxPress(float maxPress);

        void ViewPumpParams(SelbeRo.CtrlUC.DelegateUpdateUC onUpdateUC);
        void SetPumpParams(QPumpParams data);
    }
}
