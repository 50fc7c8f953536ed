/*
 * Plain holder for a solvent alarm flag, its alarm amount and the pump solvents involved.
 */
using System.Collections.Generic;
using SelbeRo.Ctrl;

namespace SelbeRo.Manage
{
    public class SolventAlarmInfo
    {
        public bool SolventAlarm { get; set; }
        public float SolventAlarmAmount { get; set; }
        public List<PumpSolvent> Solvents { get; set; }
    }
}
