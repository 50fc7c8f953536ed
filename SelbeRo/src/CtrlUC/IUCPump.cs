/*
 * Pump contract: status, solvents and default settings, then flow, solvent percentages, pressure
 * limits and run control. It also covers purge, gradient and program runs as set, start and end
 * calls, with checks for pressure limits and flow. Gradients are a list of points per channel, and
 * a program is a single point list.
 */
using SzIDataService.Data;
using SelbeRo.Ctrl;
using SzUtil;
using System.Collections.Generic;
using System.Drawing;

namespace SelbeRo.CtrlUC
{
    public interface IUCPump : IUCCtrl
    {
        PumpSetData DefPumpSetData { get; set; }
        Pump.Status PumpStatus { get; }
        Pump.SStatus PumpSStatus { get; }
        PumpSolvent[] Solvents { get; }
        void SetFlow(float flow, bool run);
        void SetPercents(params float[] percents);
        void SetPressLimitUnit(float min, float max, PressUnit unit);
        void Run(bool start);
        void PurgeStart(float? flow, float min);
        void PurgeStop();
        void SetGrad(List<PointF>[] grad);
        void StartGrad(int gradEnd);
        void EndGrad();
        void SetProg(List<PointF> prog);
        void StartProg(int progEnd);
        void EndProg();
        void ValidatePressLimit(float min, float max, PressUnit unit);
        void ValidateFlow(float flow);
    }
}
