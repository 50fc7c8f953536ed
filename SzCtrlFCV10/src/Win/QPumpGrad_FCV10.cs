/*
 * Drives the gradient pump over a Com link: each operation builds a frame through Protocol_FCV10
 * and queues it with com.AddCmd. Replies reach Resolve, registered with the Com in the
 * constructor, which feeds the protocol parser; only the valve delegate is wired here, storing the
 * reported valve. StartGrad arms a System.Timers.Timer that calls EndGrad after the last step's
 * time in minutes. Each override calls its base method first; on failure it logs, posts an error
 * message to InsManage and rethrows. The constructor needs a Protocol_FCV10, since otherwise proto
 * is null and the delegate assignment throws.
 */
using System;
using SelbeRo.Communicate;
using System.Collections.Generic;
using SzIDataService.Data;
using System.Timers;
using log4net;

using SzUtil;
using CyroDor;

namespace SzCtrlFCV10.Win
{
    /// <summary>
    /// 梯度泵通讯控制
    /// </summary>
    public class QPumpGrad_FCV10 : SelbeRo.Ctrl.QPumpGrad
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private Protocol_FCV10 proto;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless a SynchronizingObject
        /// is set, so EndGrad can run off the UI thread.
        /// </summary>
        private Timer gradTmr;
        private enum UpdateItem { Valve, None }
        private UpdateItem item = UpdateItem.None;

        public QPumpGrad_FCV10(string id,
            string name,
            string product,
            byte hwc,
            Com com,
            SelbeRo.Common.Protocol protocol,
            string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            proto = protocol as Protocol_FCV10;
            // Every reply received on this Com goes to Resolve and from there into proto's frame
            // parser.
            com.AddDataReceivedAndSend(new Com.OnComHandle(Resolve), null);

            proto.OnQPumpGradResolveValve = new DelegateQPumpGradResolveValve(QPumpGradResolveValve);//选阀的回复


            gradTmr = new Timer();
            gradTmr.Elapsed += new ElapsedEventHandler(gradTmr_Elapsed);
        }

        #region 通讯
        /// <summary>
        /// 通讯
        /// </summary>
        /// <param name="connect"></param>
        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);

                // Both commands are queued whether connect is true or false, so each call stops
                // the gradient and asks for the valve position.
                com.AddCmd(new Cmd(true, proto.QPumpGradRun(false), "梯度停止"));
                com.AddCmd(new Cmd(true, proto.QPumpViewValve(), "查看阀"));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                base.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// 设置梯度
        /// </summary>
        /// <param name="data"></param>
        public override void SetGrad(List<QPumpGradData> data)
        {
            try
            {
                base.SetGrad(data);

                //上次的sv
                float sv1 = 0, sv2 = 0, sv3 = 0;

                //设置梯度
                for (int i = 0; i < data.Count - 1; i++)
                {
                    int no = i;
                    float time = data[i + 1].Time;
                    sv1 = data[i].Sv1;
                    sv2 = data[i].Sv2;
                    sv3 = data[i].Sv3;

                    com.AddCmd(new Cmd(true, proto.QPumpGradSetParam(no, time, sv1, sv2, sv3), "设置梯度no=" + no + " time=" + time + " sv1=" + sv1 + " sv2=" + sv2 + " sv3=" + sv3));
                }

                //最后一个要设置
                sv1 = data[data.Count - 1].Sv1;
                sv2 = data[data.Count - 1].Sv2;
                sv3 = data[data.Count - 1].Sv3;
                com.AddCmd(new Cmd(true, proto.QPumpGradSetParam(data.Count - 1, 0f, sv1, sv2, sv3), "设置梯度no=" + (data.Count - 1) + " time=" + (0) + " sv1=" + sv1 + " sv2=" + sv2 + " sv3=" + sv3));

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                base.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// 开始梯度
        /// </summary>
        public override void StartGrad(int gradEnd)
        {
            try
            {
                base.StartGrad(gradEnd);

                //结束时处理
                //停留
                if (gradEnd == 0 && grad.Count > 1)
                {
                    var last = grad[grad.Count - 1];
                    float sv1 = last.Sv1;
                    float sv2 = last.Sv2;
                    float sv3 = last.Sv3;
                    com.AddCmd(new Cmd(true, proto.QPumpGradSetParam(grad.Count - 1, 999.9f, sv1, sv2, sv3), 
                        "设置梯度no=" + (grad.Count - 1) + " time=" + 99 + " sv1=" + sv1 + " sv2=" + sv2 + " sv3=" + sv3));
                }
                //不变
                else if (gradEnd == 1 && grad.Count > 1)
                {
                    var first = grad[0];
                    float sv1 = first.Sv1;
                    float sv2 = first.Sv2;
                    float sv3 = first.Sv3;
                    com.AddCmd(new Cmd(true, proto.QPumpGradSetParam(grad.Count - 1, 999.9f, sv1, sv2, sv3),
                        "设置梯度no=" + (grad.Count - 1) + " time=" + 99 + " sv1=" + sv1 + " sv2=" + sv2 + " sv3=" + sv3));
                }

                //启动
                com.AddCmd(new Cmd(true, proto.QPumpGradRun(true), "梯度开始"));

                //计时器
                if (gradTmr.Enabled)
                    gradTmr.Stop();
                if (grad != null && grad.Count > 0 && grad[grad.Count - 1].Time > 0)
                {
                    // The last step's time is taken as minutes, e.g. 10 gives 600000 ms; a time of
                    // 0 or less leaves the timer off.
                    gradTmr.Interval = grad[grad.Count - 1].Time * 60 * 1000;
                    gradTmr.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                base.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
                throw ex;
            }
        }
        /// <summary>
        /// 结束梯度
        /// </summary>
        public override void EndGrad()
        {
            try
            {
                // The timer is disabled first so its auto-reset cannot fire EndGrad again after
                // the gradient has ended.
                gradTmr.Enabled = false;

                base.EndGrad();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                base.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// 设置切换阀
        /// </summary>
        public override void SetValve(int valve)
        {
            try
            {
                base.SetValve(valve);

                // The command text shows the valve as a letter, valve 0 as 'A', matching the code
                // QPumpSetView sends.
                com.AddCmd(new Cmd(true, proto.QPumpSetView(valve), "设置阀为" + ((char)(valve + 65)).ToString()));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                base.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// 阀的状态
        /// </summary>
        /// <param name="valve"></param>
        void QPumpGradResolveValve(int valve)
        {
            // Called by proto while it parses a 0x04 reply; the value is already converted back
            // from a letter to a number.
            this.valve = valve;
            if (OnUpdateUC != null && item == UpdateItem.Valve)
                OnUpdateUC();
        }



        private void gradTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            EndGrad();
        }



        #endregion

        #region 解析
        /// <summary>
        /// 接收数据用于解析
        /// </summary>
        /// <param name="cmd"></param>
        void Resolve(Cmd cmd)
        {
            // Exceptions that escape the parser, such as a null Data array, are logged here with a
            // hex dump so the receive callback does not throw.
            byte[] datas = cmd.Data;

            try
            {
                proto.QPumpGradResolve(datas);
            }
            catch (Exception ex)
            {
                log.Error(datas.GetBytesToX2Str() + " " + ex.Message);
                log.Error(ex.StackTrace);
            }
        }
        #endregion
    }
}
