using System;

namespace SelbeRo.Communicate
{
    /// <summary>
    /// 通讯命令
    /// </summary>
    public class Cmd
    {
        /// <summary>
        /// An empty command has Log false, no flag and Interval 0.
        /// </summary>
        public Cmd()
        {

        }
        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="cmd"></param>
        /// <param name="info"></param>
        /// <param name="interval"></param>
        public Cmd(bool log, string flag,  byte[] cmd, string info,int interval)
        {
            this.Flag = flag;
            this.Data = cmd;
            this.Info = info;
            this.Log = log;
            this.Interval = interval;
        }
        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="cmd"></param>
        /// <param name="info"></param>
        public Cmd(bool log, string flag, byte[] cmd, string info)
        {
            this.Flag = flag;
            this.Data = cmd;
            this.Info = info;
            this.Log = log;
        }
        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="cmd"></param>
        /// <param name="info"></param>
        public Cmd(string flag, byte[] cmd, string info)
        {
            this.Flag = flag;
            this.Data = cmd;
            this.Info = info;
        }
        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="info"></param>
        public Cmd(bool log,byte[] cmd, string info)
        {
            this.Data = cmd;
            this.Info = info;
            this.Log = log;
        }
        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="info"></param>
        public Cmd(byte[] cmd, string info)
        {
            // The constructors without a log argument set Log to true. The one that takes only
            // flag, data and info leaves Log false.
            this.Log = true;
            this.Data = cmd;
            this.Info = info;
        }
        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="cmd"></param>
        public Cmd(byte[] cmd)
        {
            this.Log = true;
            this.Data = cmd;
        }
        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="cmd"></param>
        public Cmd(Cmd cmd)
        {
            this.Flag = cmd.Flag;
            this.Data = cmd.Data;
            this.Info = cmd.Info;
            this.Log = cmd.Log;
            this.Interval = cmd.Interval;
        }
        /// <summary>
        /// 标志
        /// </summary>
        public string Flag{
            get; set;
        }
        /// <summary>
        /// 字节命令
        /// </summary>
        public Byte[] Data
        {
            get; set;
        }
        /// <summary>
        /// 命令描述
        /// </summary>
        public string Info
        {
            get; set;
        }
        /// <summary>
        /// 记录此命令
        /// </summary>
        public bool Log
        {
            get; set;
        }
        /// <summary>
        /// 设置发送1条命令后的等待时间 ms
        /// 
        /// 建议设置此项优于com的 SendInterval
        /// </summary>
        public int Interval {
            get;set;
        }
    }
}
