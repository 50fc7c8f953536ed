using System.Collections.Generic;
using SzIDataService.Data.CtrlDatas;
using SzIDataService.Service;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzUtil;

namespace SelbeRo.CtrlUC
{
    /// <summary>
    /// Base panel of the signal controllers (detector, worksite): a settings page for the
    /// subclasses and an experiment-notes page; its data also describes the instrument's pumps
    /// and detector.
    /// </summary>
    public partial class SignalCtrlUC : MyBaseUC
    {
        public SignalCtrlUC()
        {
            InitializeComponent();
        }

        public SignalCtrlUC(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            this.ucData = new SignalCtrlUCData(ctrlService, id);

            this.tabPage1.Text = Lang.PS("设置");
            this.tabPage2.Text = Lang.PS("实验备注");
            this.lbLabComment.Text = Lang.PS("实验备注");
        }

        /// <summary>
        /// Takes type, model, solvents, flow and pressure of the instrument's pumps and type, model
        /// and wavelength of its detector.
        /// </summary>
        public override void UpdateDataByCtrls()
        {
            base.UpdateDataByCtrls();
            SignalCtrlUCData data = this.ucData as SignalCtrlUCData;
            InstruManage insManage = this.ctrlsForm.InsManage;

            List<Pump> pumps = insManage == null ? null : insManage.Pumps;
            data.HasPumps = pumps != null && pumps.Count > 0;
            if (data.HasPumps)
            {
                data.PumpSets = new List<string[]>();
                foreach (Pump pump in pumps)
                {
                    List<string> solvents = new List<string>();
                    foreach (PumpSolvent solvent in pump.Solvents)
                        solvents.Add(solvent.Name);
                    data.PumpSets.Add(new string[] { pump.Name, pump.Product, string.Join("/", solvents),
                        pump.ChnlFlow.Signal.ToString(), pump.ChnlPress.Signal + " " + pump.ChnlPress.Unit });
                }
            }

            Detector detector = insManage == null ? null : insManage.Detector;
            data.HasDetector = detector != null;
            if (data.HasDetector)
            {
                data.DtcrType = detector.Name;
                data.DtcrModel = detector.Product;
                data.DtcrWave = detector.Wave + " nm";
            }
        }

        protected override void ConvertToPage()
        {
            base.ConvertToPage();
            this.rtbLabComment.Text = (this.ucData as SignalCtrlUCData).LabComment;
        }

        public override void ConvertToData()
        {
            base.ConvertToData();
            (this.ucData as SignalCtrlUCData).LabComment = this.rtbLabComment.Text;
        }
    }
}
