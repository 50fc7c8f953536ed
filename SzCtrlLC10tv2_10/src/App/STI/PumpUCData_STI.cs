/*
 * Holds the pump control's editable data: one settings entry per pump, a gradient table and two
 * solvent names. Default fills two pump settings with their own defaults, an empty gradient list
 * and two solvent labels. LoadUCData asks the control service to turn the DataSet's tables,
 * matched by name, into a PumpUCData_STI, then Load takes its three members by reference.
 */
using System.Collections.Generic;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;
using System.Data;
namespace SzCtrlLC10tv2_10.App.STI
{
    public class PumpUCData_STI : BaseUCData
    {
        public PumpUCData_STI(ICtrlService ctrlService, string name) : base(ctrlService, name)
        {
            this.infoTitle = Lang.PS("泵");
        }

        public List<PumpSetData_STI> PumpSets { get; set; }

        public List<PumpGradData_STI> PumpGrads { get; set; }

        public string[] Solvents { get; set; }

        public override void Default()
        {
            this.PumpSets = new List<PumpSetData_STI>();
            // Exactly two entries, index 0 and 1, one for each pump.
            for (int i = 0; i < 2; i++)
            {
                var set = new PumpSetData_STI();
                set.Default();
                this.PumpSets.Add(set);
            }
            // The gradient table starts empty; Default adds no rows to it.
            this.PumpGrads = new List<PumpGradData_STI>();
            this.Solvents = new string[] {
                "溶剂1",
                "溶剂2",
            };
        }

        public override void LoadUCData(DataSet ds)
        {
            // The result is cast with as, so a converted object of another type becomes null and
            // Load then throws on data.PumpSets.
            var pumpUCData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as PumpUCData_STI;
            this.Load(pumpUCData);
            this.infoStr = UpdateInfoStr();
        }

        public override void Load(BaseUCData ucData)
        {
            var data = ucData as PumpUCData_STI;
            // The lists and the array are assigned, not copied, so later edits through either
            // object show up in both.
            this.PumpSets = data.PumpSets;
            this.PumpGrads = data.PumpGrads;
            this.Solvents = data.Solvents;
        }

        public override string UpdateInfoStr()
        {
            // Returns null, so infoStr is null after every LoadUCData.
            return null ;
        }
    }

    public class PumpSetData_STI
    {
        public PumpSetData_STI() { }

        public PumpSetData_STI(float min, float max, float flow, 
            PressUnit unit)
        {
            this.MinPress = min; this.MaxPress = max; this.Flow = flow; this.Unit = unit;
        }

        public float Flow { get; set; }
        public float MinPress { get; set; }
        public float MaxPress { get; set; }
        public PressUnit Unit { get; set; }
        

        public virtual void Default()
        {
            // Default settings are a pressure range of 0 to 40 in bar and a flow of 1.
            this.MinPress = 0; this.MaxPress = 40; this.Flow = 1; 
            this.Unit = PressUnit.Bar;
        }
    }

    public class PumpGradData_STI
    {
        public PumpGradData_STI() { }

        public PumpGradData_STI(float time, float sv0, float sv1,
            float sv2, float sv3, float sv4, float sv5, float flow)
        {
            this.Time = time;
            this.Sv0 = sv0;
            this.Sv1 = sv1;
            this.Flow = flow;
        }

        public float Time { get; set; }
        public float Sv0 { get; set; }
        public float Sv1 { get; set; }
        public float Flow { get; set; }

        public virtual void Default()
        {
            this.Time = 0;
            // A default row is time 0, Sv0 100, Sv1 0 and flow 1.
            this.Sv0 = 100;
            this.Sv1 = 0;
            this.Flow = 1;
        }
    }
}
