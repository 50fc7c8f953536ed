/*
 * Serial-port form of Com. Open copies the properties into a SerialPort and opens it unless test
 * mode is on. It then starts a read thread that feeds bytes into AddReceCmd, alongside the base
 * send and receive threads. Send writes a command's bytes before the base class notifies the send
 * handlers, and Close stops the threads and closes the port. In test mode no port is opened or
 * written, so commands still pass through the handlers and logs but nothing is read.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using log4net;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SzUtil;

namespace SelbeRo.Communicate
{
    /// <summary>
    /// 串口通讯类 
    /// </summary>
    public class SpCom : Com
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Replaced with a new instance when Open fails, so the next Open starts from an
        /// unconfigured port.
        /// </summary>
        private SerialPort sp;
        /// <summary>
        /// Runs ReadCom; started by Open and aborted by Close.
        /// </summary>
        private System.Threading.Thread readThread;

        /// <summary>
        /// 初始化对象
        /// </summary>
        public SpCom(string name, string port, int baud = 9600, Parity parity = Parity.None, Handshake handshake = Handshake.None, StopBits stopBits = StopBits.One)
            :base(name,0)
        {
            // Passes a send interval of 0 to Com, so pacing comes from each command's Interval;
            // RTS and DTR stay off unless set before Open.
            this.Port = port;
            this.Baud = baud;
            this.Parity = parity;
            this.Handshake = handshake;
            this.Stopbits = stopBits;
            this.RtsEnable = false;
            this.DtrEnable = false;
            sp = new SerialPort();
        }

        /// <summary>
        /// 初始化对象
        /// </summary>
        public SpCom(string name,int sendInterval, string port, int baud = 9600, Parity parity = Parity.None,Handshake handshake = Handshake.None, StopBits stopBits = StopBits.One)
            : base(name,sendInterval)
        {
            // Same as the other constructor but with an explicit minimum pause between sends in
            // milliseconds.
            this.Port = port;
            this.Baud = baud;
            this.Parity = parity;
            this.Handshake = handshake;
            this.Stopbits = stopBits;
            this.RtsEnable = false;
            this.DtrEnable = false;
            sp = new SerialPort();
        }

        #region 属性
        /// <summary>
        /// 端口
        /// </summary>
        public string Port
        {
            get; set;
        }
        /// <summary>
        /// 波特率
        /// </summary>
        public int Baud{
            get; set;
        }
        /// <summary>
        /// 奇偶校验
        /// </summary>
        public Parity Parity
        {
            get; set;
        }
        /// <summary>
        /// 转换流程
        /// </summary>
        public Handshake Handshake
        {
            get;set;
        }
        /// <summary>
        /// 终止位
        /// </summary>
        public  StopBits Stopbits{
            get; set;
        }
        /// <summary>
        /// 请求发送控制线
        /// </summary>
        public bool RtsEnable
        {
            get; set;
        }
        /// <summary>
        /// 数据终端就绪
        /// </summary>
        public bool DtrEnable
        {
            get; set;
        }
        #endregion 属性

        /// <summary>
        /// 获取描述
        /// </summary>
        /// <returns></returns>
        public override string GetDescrip()
        {
            // Example: COM3, baud 9600 and Parity.None give "COM3,baud:9600,parity:None".
            return Port+",baud:"+Baud+",parity:"+Parity;
        }
        /// <summary>
        /// 开启串口
        /// </summary>
        /// <returns></returns>
        public override bool Open()
        {
            log.Debug("准备开启串口" + this.Name +" " + GetDescrip() + ",handshake=" + Handshake + ",Stopbits=" + Stopbits + ",rtsEnable=" + this.RtsEnable + ",DtrEnable=" + this.DtrEnable + ",sendInterval=" + SendInterval);
            // A second Open while already open returns true without touching the port or threads.
            if (isOpen)
                return true;
            try
            {
                // The check runs before the port is touched, and its exception is reported through
                // the catch below like any open failure.
                if ((Port == "" || Port == null) || Baud == 0)
                {
                    throw new Exception(Lang.PS("串口端口、波特率不得为空"));
                }

                // Settings reach the SerialPort only here, so property changes take effect on the
                // next Open. Data bits are fixed at 8, and reads and writes time out after 5000
                // ms.
                sp.PortName = Port;
                sp.BaudRate = Baud;
                sp.Parity = Parity;
                sp.StopBits = Stopbits;
                sp.DataBits = 8;
                sp.ReadTimeout = 5000;
                sp.WriteTimeout=5000;
                sp.Handshake = Handshake;
                sp.RtsEnable = RtsEnable;
                sp.DtrEnable = DtrEnable;

                sendQueue.Clear();
                resendQueue.Clear();

                //串口开启时清空命令队列
                if (!isTest)
                {
                    // In test mode the port stays closed: Send skips the write and ReadCom only
                    // sleeps.
                    sp.Open();
                    log.Debug("真实串口开启");
                }
                log.Debug("串口开始通信");

                // isOpen must be true before the read thread and the queue threads start, because
                // their loops exit as soon as isOpen is false.
                isOpen = true;
                readThread = new System.Threading.Thread(new System.Threading.ThreadStart(ReadCom));
                log.Debug("新建串口接收线程=" + readThread.ManagedThreadId);
                readThread.Start();

                // threadRun clears all three queues again before starting the send and receive
                // threads.
                threadRun(true);
                return true;
            }
            catch (Exception exp)
            {
                // The port is disposed and replaced, and the caller gets a new Exception whose
                // localized message includes the original one.
                sp.Dispose();
                sp = new SerialPort();
                throw new Exception(Lang.PS("开启串口失败,请重新连接 ({0})",exp.Message));
            }
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public override bool Close()
        {
            log.Debug("准备关闭串口");
            // Queues are cleared even when the port is already closed.
            sendQueue.Clear();
            resendQueue.Clear();
            if (!isOpen)
                return true;
            try
            {
                // Set before closing the port so the read, send and receive loops stop instead of
                // retrying on a closed port.
                isOpen = false;

                if (!isTest)
                {
                    log.Debug("sp.Close()");
                    sp.Close();
                }
                // readThread is null only if Open never reached the point of creating it.
                if (readThread != null)
                    readThread.Abort();

                log.Debug("threadRun(false)");
                threadRun(false);
                log.Debug("串口已关闭");
                return true;
            }
            catch (Exception ex)
            {
                log.Error("关闭通讯错误:" + ex.Message);
                log.Error(ex.StackTrace);
                // On failure the open flag follows the port's actual state, the error is shown in
                // a message box, and false is returned instead of throwing.
                isOpen = sp.IsOpen;
                MessageBox.Show(Lang.PS("关闭通讯错误({0})",ex.Message));
                return false;
            }

        }

        /// <summary>
        /// 串口命令发送
        /// </summary>
        /// <param name="cmd"></param>
        public override void Send(Cmd cmd)
        {
            try
            {
                Byte[] datas = cmd.Data;
                if (!isTest)
                {
                    // This exception sends the command to the error handlers in Com.SendCom
                    // instead of the success path.
                    if (sp == null || !sp.IsOpen)
                    {
                        throw new Exception(Lang.PS("请先开启串口"));
                    }
                    // A write that times out after 5 seconds is passed on by the catch below, so
                    // the send thread reports it as a send error.
                    sp.Write(datas, 0, datas.Length);
                    cmd.Data = datas;
                }
                // Send handlers run only after the write returns; in test mode they run without
                // any write.
                base.Send(cmd);
            }
            catch (TimeoutException)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取计算机端口列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetComList()
        {
            List<string> comList = new List<string>();
            // Test mode returns COM1 to COM5 without querying the hardware.
            if (isTest)
            {
                //模拟
                comList.Add("COM1");
                comList.Add("COM2");
                comList.Add("COM3");
                comList.Add("COM4");
                comList.Add("COM5");
            }
            else
            {
                // Each value under this key is a port name string; a missing key yields an empty
                // list.
                RegistryKey keyCom = Registry.LocalMachine.OpenSubKey(@"Hardware\DeviceMap\SerialComm");
                if (keyCom != null)
                {
                    String[] sSubKeys = keyCom.GetValueNames();
                    foreach (string sName in sSubKeys)
                    {
                        string sValue = (string)keyCom.GetValue(sName);
                        comList.Add(sValue);

                    }
                    
                }
            }
            return comList;
        }

        /// <summary>
        /// 接收命令线程
        /// </summary>
        private void ReadCom()
        {
            try
            {
                // Like Com.ReceCom, stops at once if no receive handler is registered.
                while (isOpen&&HasDataReceived)
                {
                    try
                    {
                        if (sp != null && sp.IsOpen)
                        {
                            byte[] data = new byte[1000];
                            // SerialPort.Read blocks until at least one byte arrives or the 5000
                            // ms ReadTimeout passes, and returns how many bytes it read, up to
                            // 1000.
                            int len = sp.Read(data, 0, data.Length);
                            // Trims the buffer so AddReceCmd sees only the bytes read; for
                            // example, 7 bytes give a 7-element array. A burst longer than 1000
                            // bytes is split across several received Cmds.
                            Array.Resize(ref data, len);
                            AddReceCmd(data);
                        }
                        else
                            System.Threading.Thread.Sleep(5); // test mode: no port to read
                    }
                    catch (TimeoutException tex)
                    {
                        // A timeout only means the line was quiet; the loop waits 500 ms and reads
                        // again.
                        System.Threading.Thread.Sleep(500);
                    }
                    catch (Exception ex)
                    {
                        // Other errors are logged, and reading continues while the loop condition
                        // holds.
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("ReadCom error:" + ex.Message);
                log.Error(ex.StackTrace);
            }
        }

    }
}
