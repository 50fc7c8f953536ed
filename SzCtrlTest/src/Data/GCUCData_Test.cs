/*
 * Groups ten sub-records under one BaseUCData-derived object. Default builds and resets them.
 * LoadUCData replaces them with the sub-records of a converted DataSet and caches the summary.
 * UpdateInfoStr concatenates the base header, this object's heading and each sub-record's block in
 * a fixed order. Every sub-record must exist before UpdateInfoStr runs, so Default or LoadUCData
 * has to come first.
 */
using System.Data;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;

namespace SzCtrlTest.Data
{
    public class GCUCData_Test : BaseUCData
    {
        public InjData InjData { get; set; }
        public ValveData ValveData { get; set; }
        public InjPortData InjPortData { get; set; }
        public ColumnData ColumnData { get; set; }
        public OvenData OvenData { get; set; }
        public DetectorData DetectorData { get; set; }
        public SignalData SignalData { get; set; }
        public AuxData AuxData { get; set; }
        public RunData RunData { get; set; }
        public GCItemData GCItemData { get; set; }

        public GCUCData_Test(ICtrlService ctrlService, string name) : base(ctrlService, name)
        {
            infoTitle = Lang.PS("气相", new object[0]);
        }

        public override void Default()
        {
            // Base defaults run first. Then each sub-record is created and its own Default called,
            // because in the shown records a new instance leaves list and array fields null and
            // UpdateInfoStr would throw on them.
            base.Default();
            InjData = new InjData();
            ValveData = new ValveData();
            InjPortData = new InjPortData();
            ColumnData = new ColumnData();
            OvenData = new OvenData();
            DetectorData = new DetectorData();
            SignalData = new SignalData();
            AuxData = new AuxData();
            RunData = new RunData();
            GCItemData = new GCItemData();
            InjData.Default();
            ValveData.Default();
            InjPortData.Default();
            ColumnData.Default();
            OvenData.Default();
            DetectorData.Default();
            SignalData.Default();
            AuxData.Default();
            RunData.Default();
            GCItemData.Default();
        }

        public override void LoadUCData(DataSet ds)
        {
            // The service builds a complete instance from the tables for this name. If its result
            // is not a GCUCData_Test, 'as' yields null and the next line throws
            // NullReferenceException.
            GCUCData_Test data = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as GCUCData_Test;
            // References are taken over, not copied, so afterwards this object and the converted
            // one share the same sub-records.
            InjData = data.InjData;
            ValveData = data.ValveData;
            InjPortData = data.InjPortData;
            ColumnData = data.ColumnData;
            OvenData = data.OvenData;
            DetectorData = data.DetectorData;
            SignalData = data.SignalData;
            AuxData = data.AuxData;
            RunData = data.RunData;
            GCItemData = data.GCItemData;
            // Caches the rebuilt summary in the base field so that it matches the newly loaded
            // values.
            infoStr = UpdateInfoStr();
        }

        public override string UpdateInfoStr()
        {
            string info = base.UpdateInfoStr();
            info += "【" + infoTitle + "】\r\n";
            info += InjData.UpdateInfoStr();
            info += ValveData.UpdateInfoStr();
            info += InjPortData.UpdateInfoStr();
            info += ColumnData.UpdateInfoStr();
            info += OvenData.UpdateInfoStr();
            info += DetectorData.UpdateInfoStr();
            info += SignalData.UpdateInfoStr();
            info += AuxData.UpdateInfoStr();
            info += RunData.UpdateInfoStr();
            info += GCItemData.UpdateInfoStr();
            return info;
        }
    }
}
