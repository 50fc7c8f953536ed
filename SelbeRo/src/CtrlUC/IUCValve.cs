/*
 * Valve contract, implemented by Valve: start or stop a timed valve program, and set one valve's
 * operation.
 */
using System.Collections.Generic;

namespace SelbeRo.CtrlUC
{
    public interface IUCValve : IUCCtrl
    {
        void StartProg(int[] valveIds, List<KeyValuePair<float, int[]>> timeOpes);
        void StopProg();
        void SetValveOpe(int valveNo, int ope);
    }
}
