using System;
using System.Collections.Generic;
using System.Timers;
using log4net;
using SelbeRo.Communicate;
using SzCtrlSkas;
using SzUtil;

namespace SzCtrlRKC
{
    /// <summary>
    /// RKC column oven. It follows SelbeRo's generic Therm (its protocol is SzCtrlSkas.Protocol_RKC),
    /// because this part's own code did not come with the tree.
    /// It selects the set value and RUN/STOP, and polls the measured value once a second for the
    /// status tile.
    /// </summary>
    public class Therm_RKC : SelbeRo.Ctrl.Therm
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected Protocol_RKC proto;
        private Timer sendTmr; //测量值
        /// <summary>
        /// The measured value; null until the first reply after connecting.
        /// </summary>
        private float? temp;

        public Therm_RKC(string id, string name, string product, byte hwc, Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            this.proto = protocol as Protocol_RKC;
            com.AddDataReceivedAndSend(Resolve, null);
            sendTmr = new Timer();
            sendTmr.Interval = 1000;
            sendTmr.Elapsed += new ElapsedEventHandler(sendTmr_Elapsed);
            proto.OnResolveThermTemp = new DelegateResolveThermTemp(ResolveThermTemp);
        }

        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            sendTmr.Enabled = connect;
            if (!connect) temp = null;
        }

        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> list = base.Info;
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("温度"), temp == null ? "" : temp + " ℃"));
                return list;
            }
        }

        public override void SetTemp(float temp)
        {
            ValidateTemp(temp);
            base.SetTemp(temp);
            com.AddCmd(new Cmd(proto.ThermSetTemp(temp), "设置温度:" + temp + "℃"));
            // In test mode no device answers, so the set value is shown as measured.
            if (Test) this.temp = temp;
        }

        public override void Run(bool start)
        {
            base.Run(start);
            com.AddCmd(new Cmd(proto.ThermRun(start), start ? "运行" : "停止"));
        }

        public override void ValidateTemp(float temp)
        {
            proto.ValidateTemp(temp);
        }

        private void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            com.AddCmd(new Cmd(false, proto.ThermQTemp(), null));
        }

        protected void Resolve(Cmd cmd)
        {
            try
            {
                proto.ThermResolve(cmd.Data);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(ex.StackTrace);
            }
        }

        private string ResolveThermTemp(float temp)
        {
            this.temp = temp;
            return "温度:" + temp;
        }
    }
}
