/*
 * Drives the LC10tvp detector. Wavelength and response-time settings become protocol frames queued
 * on the shared com. The last value sent is cached, so a repeated setting is skipped, and each
 * change is written to the message log of every channel's instrument manager. SetWave does not
 * call ValidateWave, so callers run the range check separately.
 */
using log4net;
using SelbeRo.Common;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using System;
using SelbeRo.Communicate;
using CyroDor;
using SzUtil;

namespace SzCtrlLC10tvp
{
    /// <summary>
    /// DTCR型检测器
    /// </summary>
    public class Detector_LC10tvp:Detector
    {
        #region 变量和属性
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        SelbeRo.Product.LC10tvp.Protocol_LC10tvp proto;
        #endregion

        #region 构造函数和方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public Detector_LC10tvp(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // The `as` cast leaves proto null if a protocol of another type is passed, and any
            // later command call then fails.
            proto = protocol as SelbeRo.Product.LC10tvp.Protocol_LC10tvp;
        }
        /// <summary>
        /// DTCR型检测器设置波长
        /// </summary>
        /// <param name="wave">波长</param>
        public override void SetWave(InstruManage instruManage, float wave)
        {
            try
            {
                // Uses float equality against the cached value. An identical request sends nothing
                // and writes no log entry.
                if (this.wave == wave)
                    return;
                // The (int) cast truncates, so 254.9 sends 254 while this.wave caches 254.9.
                com.AddCmd(new Cmd(proto.DtcrSetWave(hwc, (int)wave), "设置波长:" + wave));
                // The cache is updated only after queueing succeeds, so a failed AddCmd leaves the
                // old value and the next call tries again.
                this.wave = wave;
                foreach (var wc in channels)
                    if (wc.InsManage != null)
                        (wc.InsManage as InstruManage).AddMsgLog(
                            new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("设置波长:{0}", wave)));
            }
            catch (Exception er)
            {
                // The error is logged, copied to every channel's message log, then rethrown so the
                // caller also sees it.
                log.Error(er.Message);
                log.Error(er.StackTrace);
                foreach (var wc in channels)
                    if (wc.InsManage != null)
                        wc.InsManage.AddMsgLog(
                            new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, er.Message));
                throw er;

            }
        }
        /// <summary>
        /// DTCR型检测器设置响应时间
        /// </summary>
        /// <param name="rist"></param>
        public override void SetRistTime(InstruManage instruManage, float rist)
        {
            try
            {
                // The same skip-if-unchanged rule applies to response time, and the (int) cast
                // below truncates it the same way.
                if (this.ristTime == rist)
                    return;

                com.AddCmd(new Cmd(proto.DtcrSetRistTime(hwc, (int)rist), "设置响应时间:" + rist));
                this.ristTime = rist;
                foreach (var wc in channels)
                    if (wc.InsManage != null)
                        (wc.InsManage as InstruManage).AddMsgLog(
                            new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("设置响应时间:{0}", rist)));
            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                foreach (var wc in channels)
                    if (wc.InsManage != null)
                        wc.InsManage.AddMsgLog(
                            new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, er.Message));
                throw er;

            }
        }
        /// <summary>
        /// 验证波长
        /// </summary>
        /// <param name="wave">波长</param>
        public override void ValidateWave(float wave)
        {
            // The fraction is dropped before the range check, so 720.5 becomes 720 and passes.
            proto.ValidateDtcrWave((int)wave);
        }
        #endregion
    }
}
