/*
 * Specializes the instrument manager: Init finds the detector among the controls and builds the
 * data and scan sample panels, each given a reference back to this manager, while log messages are
 * passed on to subscribers of OnMsgAdd.
 */
using CyroDor;
using SelbeRo.Ctrl;
using SelbeRo.Manage;

namespace SzCtrlLC10tv2_10.App.DS
{
    public class InstruManage_DS : InstruManage
    {
        public InstruManage_DS(WinInstru instru, ConfigManage configManage) : base(instru, configManage)
        {
        }

        public bool WvSave { get; set; }
        public string WvSavePath { get; set; }

        public override void Init(DelegateUpdateMethodFile onUpdateMethodFile)
        {
            foreach (var obj in Ctrls)
            {
                if (obj is Detector)
                {
                    // If more than one control is a Detector, each one overwrites the last, so the
                    // last match in Ctrls is the one kept.
                    detector = obj as Detector;
                }
            }
            dataSampleUC = CreateDataSampleUC();
            dataSampleUC.InsManage = this;
            scanSampleUC = new App.DS.ScanSampleUC_DS();
            scanSampleUC.InsManage = this;
        }

        public override void AddMsgLog(WinMsgLog msgLog)
        {
            // With no subscriber attached, the null-conditional call drops the message.
            OnMsgAdd?.Invoke(msgLog);
        }

    }
}
