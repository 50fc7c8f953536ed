/*
 * Connects the LC501 detector to its serial link. Bytes arriving on the Com go to Protocol_LC501,
 * which frames and decodes them and calls back ResolveSmplData with each sample. That callback
 * stores the value in the single detector signal, in mAU, and shows it. If the sample carries the
 * trigger flag while the instrument is sampling, it also starts trigger analysis. The channel list
 * and the signal list each hold one entry, and index 0 of both is used throughout.
 */
using System;
using System.Collections.Generic;
using log4net;
using SzUtil;
using SelbeRo.Ctrl;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzIDataService.Data;
using CyroDor;

namespace SzCtrlLC501
{
    public class Detector_LC501 : SelbeRo.Ctrl.Detector, SzCtrlLC501.Win.IUCDetector_LC501
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private Protocol_LC501 proto;

        public Detector_LC501(string id, string name, string product, byte hwc, Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            freq = 40;
            // protocol must be a Protocol_LC501; otherwise proto is null and the callback
            // assignment below throws.
            proto = protocol as Protocol_LC501;
            com.AddDataReceivedAndSend(new Com.OnComHandle(DtcrResolve), null);

            WinSignal signal = new WinSignal(this, id + "_chnl");
            signal = new WinSignal(this, id + "_chnl");
            signal.Name = Lang.PS("通道");
            signal.Freq = freq;
            signals = new DtcrSignal[]{
                new DtcrSignal()
            };
            channels = new WinSignal[] { signal };

            // Setting the callback lets the protocol push every decoded 4-byte frame into this
            // detector.
            proto.OnResolveSmplData = new DelegateResolveSmplData(ResolveSmplData);
        }

        public int Freq
        {
            get
            {
                return (int)freq;
            }
        }

        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            // The no-signal timer runs only while the link is connected.
            if (connect)
                NoSignalTmrStart();
            else
                NoSignalTmrStop();
        }

        public override void SetZero(InstruManage instruManage)
        {
            CheckConnect();
            // The latest reading becomes the zero offset for later readings.
            signals[0].ZeroSignal = signals[0].Signal;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("调零")));
        }

        public override List<int> DisplayIds
        {
            get { return new List<int> { 0, 1, 4 }; }
        }

        private void DtcrResolve(Cmd cmd)//分解数据并触发分解数据处理，用于处理同次数据交叉发送，也可用于分解具有起止符的数据
        {
            try
            {
                proto.DtcrResolve(cmd.Data);
            }
            catch (Exception e)
            {
                log.Error(Util.GetBytesToX2Str(cmd.Data, true) + " " + e.Message);
                log.Error(e.StackTrace);
            }
        }

        public string ResolveSmplData(SmplData data)
        {
            string strLog = "";
            signals[0].Signal = data.Data;
            signals[0].Unit = "mAU";
            strLog += "采集数据=" + signals[0] + "  ";
            if (data.Trigger)
            {
                strLog += "[触发] ";
                // Trigger analysis only runs when an InstruManage is attached and sampling; a
                // trigger outside sampling is only logged.
                if (channels[0].InsManage != null && channels[0].InsManage.IsSampling)
                    (channels[0].InsManage as InstruManage).AnalyTrigger();
            }
            DisplaySignal(signals, 0);
            return strLog;
        }
    }
}
