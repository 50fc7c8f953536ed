/*
 * Binds the N2000 protocol to a serial worksite with two display channels. Received data goes
 * through Resolve into the protocol's frame parser. The parser's callback, ResolveRSmplData,
 * copies each decoded sample into the matching signal, refreshes the display, and may fire an
 * analysis trigger. The no-signal timer runs only while the connection is open.
 */
using log4net;
using SzCtrlN2000;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using CyroDor;
using SzUtil;

namespace SzCtrlN2000
{
    public class Worksite_N2000 : Worksite
    {
        static ILog log = LogManager.GetLogger(System.Reflection.MethodBase
            .GetCurrentMethod().DeclaringType);

        Protocol_N2000 proto;

        public Worksite_N2000(string id, string name, string product, byte hwc
            , Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            freq = 40;
            this.proto = protocol as Protocol_N2000;
            // Two signals and two channels match the two slots the protocol returns, so index i in
            // the sample array addresses signals[i] and channels[i].
            this.signals = new DtcrSignal[2];
            for (int i = 0; i < signals.Length; i++)
            {
                signals[i] = new DtcrSignal();
            }
            channels = new WinSignal[2];
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i] = new WinSignal(this, id + "_chnl" + i);
                channels[i].Name = Lang.PS("通道") + (i + 1);
                channels[i].Freq = this.freq;
                channels[i].DataId = i;
            }
            proto.OnWSiteResolveRSmplData = ResolveRSmplData;
            base.com.AddDataReceivedAndSend(new Com.OnComHandle(Resolve), null);
        }

        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            if (connect) NoSignalTmrStart();
            else NoSignalTmrStop();
        }

        void Resolve(Cmd cmd)
        {
            proto.WSiteResolve(cmd.Data);
        }

        string ResolveRSmplData(SmplData[] bean)
        {

            string msg = "";
            for (int i = 0; i < bean.Length; i++)
            {
                // Each slot is cleared first, so a channel missing from this frame shows no value
                // rather than its previous one.
                signals[i].Signal = null;
                signals[i].Unit = null;

                SmplData item = bean[i];
                if (item == null) continue;

                signals[i].Signal = item.Data;
                signals[i].Unit = "mAU";
                msg += "通道" + i + " 采集数据=" + signals[i];

                // A trigger frame starts analysis only when the channel has an instrument manager
                // that is currently sampling; otherwise it is only noted in the returned log text.
                if (item.Trigger)
                {
                    msg += "[触发] ";
                    if (channels[i].InsManage != null && channels[i].InsManage.IsSampling)
                        (channels[i].InsManage as SelbeRo.Manage.InstruManage).AnalyTrigger();
                }
            }
            DisplaySignal(signals, 0);
            return msg;
        }
    }
}
