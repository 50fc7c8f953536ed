/*
 * Queues outgoing commands and dispatches incoming data for one instrument link, using a send
 * thread and a receive thread that run while isOpen is true. Callers enqueue Cmd objects with
 * AddCmd or AddResendCmd. The send thread drains the resend queue first, calls the virtual Send
 * and notifies the success, message and error handlers. When a command carries a Flag, it waits
 * until RecResponse clears it or a timeout fires the no-response handlers. A subclass hands
 * received bytes to AddReceCmd, and the receive thread passes each queued Cmd to the registered
 * receive handlers. Subclasses must set isOpen before calling threadRun(true), since both loops
 * stop once it is false.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Threading;
using log4net;
using System.Reflection;
using SzUtil;

namespace SelbeRo.Communicate
{
    /// <summary>
    /// 仪器通讯基类
    /// </summary>
    public class Com
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 数据接收处理代理
        /// </summary>
        /// <param name="cmd"></param>
        public delegate void OnComHandle(Cmd cmd);
        /// <summary>
        /// 通讯消息处理代理
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="msg"></param>
        public delegate void OnComMsgHandle(Cmd cmd, string msg);
        /// <summary>
        /// 发送队列
        /// </summary>
        protected Queue sendQueue;
        /// <summary>
        /// 重发队列
        /// </summary>
        protected Queue resendQueue;
        /// <summary>
        /// 接收队列
        /// </summary>
        protected Queue receQueue;
        /// <summary>
        /// 标志命令
        /// </summary>
        private Cmd flagCmd;

        /// <summary>
        /// Created by threadRun(true) and aborted by threadRun(false), so a fresh pair is made on
        /// each open.
        /// </summary>
        private System.Threading.Thread sendThread;
        private System.Threading.Thread receThread;

        /// <summary>
        /// 是否打开表示
        /// </summary>
        protected bool isOpen = false;
        /// <summary>
        /// 日志记录协议
        /// </summary>
        private bool isLogProtocal;
        /// <summary>
        /// 测试模式
        /// </summary>
        protected bool isTest;
        /// <summary>
        /// 等待发送(解析数据用)
        /// </summary>
        private int flagWaitTime;
        /// <summary>
        /// 通讯发送消息
        /// </summary>
        private OnComMsgHandle comSendMsg;
        /// <summary>
        /// 通讯接收消息
        /// </summary>
        private OnComMsgHandle comReceiveMsg;
        /// <summary>
        /// 没有响应
        /// </summary>
        private List<OnComHandle> noResponseWithFlagCmds;
        /// <summary>
        /// 发送错误时执行
        /// </summary>
        private List<OnComMsgHandle> comSendErrors;
        /// <summary>
        /// 发送成功后 执行
        /// </summary>
        private List<OnComMsgHandle> comSendSuccesss;
       
         
        /// <summary>
        /// Reads log_protocol, test and com_flag_waittime from the INI config when a config manager
        /// exists; the two flags are on only when the value equals "true", ignoring case.
        /// sendInterval is the minimum pause in milliseconds between unflagged sends.
        /// </summary>
        public Com(string name,int sendInterval)
        {
            this.Name = name;
            this.SendInterval=sendInterval;
             
            // Default wait for a flagged command's reply, counted in steps of a 1 ms sleep.
            flagWaitTime = 300;
            if(SysConfig.ConfigManage!=null)
            {
                string strLogProtocal = SysConfig.ConfigManage.GetINIConfigValue("log_protocol");
                isLogProtocal = strLogProtocal != null && strLogProtocal.ToLower().Equals("true");
                string strTest = SysConfig.ConfigManage.GetINIConfigValue("test");
                isTest = strTest != null && strTest.ToLower().Equals("true");
                // ConvertParseValue is given 300 as its default, the same as the value above.
                flagWaitTime = (int)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("com_flag_waittime"), 300, typeof(int));
            }
            else
            {
                // Without a config, protocol bytes are logged and real I/O is used.
                isLogProtocal = true;
                isTest = false;
            }

            // Synchronized wrappers make each Enqueue, Dequeue, Count and Clear call thread-safe,
            // since callers enqueue from their own threads while the worker threads dequeue. A
            // Count check followed by Dequeue is still two separate calls.
            sendQueue = Queue.Synchronized(new Queue());
            resendQueue = Queue.Synchronized(new Queue());
            receQueue = Queue.Synchronized(new Queue());
            dataReceiveds = new List<OnComHandle>();
            dataSends = new List<OnComHandle>();
            noResponseWithFlagCmds = new List<OnComHandle>();
            comSendErrors = new List<OnComMsgHandle>();
            comSendSuccesss = new List<OnComMsgHandle>();
        }

        #region 属性
        /// <summary>
        /// 通讯发送间隔 unit:ms
        /// </summary>
        public int SendInterval
        {
            get;
            set;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get; 
            set;
        }
        /// <summary>
        /// 已打开
        /// </summary>
        public bool IsOpen
        {
            get { return this.isOpen; }
        }
        /// <summary>
        /// 发送队列
        /// </summary>
        public int SendQueueCount
        {
            // Counts both queues, so the figure logged after each send includes pending resends.
            get { return sendQueue.Count + resendQueue.Count; }
        }
        /// <summary>
        /// 接收队列
        /// </summary>
        public int ReceQueueCount
        {
            get { return receQueue.Count; }
        }
        /// <summary>
        /// 标志命令
        /// </summary>
        public Cmd FlagCmd
        {
            get { return this.flagCmd; }
        }
        /// <summary>
        /// 设置测试
        /// </summary>
        public bool Test
        {
            get { return this.isTest; }
            set { 
                this.isTest = value; 
                log.Debug("通讯设置test="+ isTest);
            }
        }
        /// <summary>
        /// 设置日志
        /// </summary>
        public bool IsLogProtocal
        {
            get { return this.isLogProtocal; }
            set { 
                this.isLogProtocal = value;
                log.Debug("通讯设置logprotocal=" + isLogProtocal);
            }
        }
        /// <summary>
        /// 收发数据
        /// 有接收时必须处理
        /// </summary>
        private List<OnComHandle> dataReceiveds
        {
            get;
            set;
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        private List<OnComHandle> dataSends
        {
            get;
            set;
        }
        #endregion 属性

        /// <summary>
        /// 增加收发数据处理
        /// </summary>
        public void AddDataReceivedAndSend(OnComHandle rece,OnComHandle send = null)
        {
            // Duplicate delegates are ignored, because Contains compares delegates by target and
            // method. At least one receive handler must be registered before Open, because the
            // receive loops run only while HasDataReceived is true.
            if (rece != null && !dataReceiveds.Contains(rece))
                dataReceiveds.Add(rece);
            if (send != null && !dataSends.Contains(send))
                dataSends.Add(send);
            log.Debug(this.Name +" dataReceiveds="+ dataReceiveds.Count+" dataSends="+ dataSends.Count);
        }
        /// <summary>
        /// 没有响应的命令
        /// </summary>
        /// <param name="noReply"></param>
        public void AddNoResponseWithFlagCmds(OnComHandle noReply)
        {
            if (noReply != null && !this.noResponseWithFlagCmds.Contains(noReply))
                noResponseWithFlagCmds.Add(noReply);
        }
        public void AddComSendMsg(OnComMsgHandle comSendMsg)
        {
            // Holds a single handler: each call replaces the previous one instead of adding to a
            // list.
            this.comSendMsg = comSendMsg;
        }
        public void AddComReceiveMsg(OnComMsgHandle comReceiveMsg)
        {
            this.comReceiveMsg = comReceiveMsg;
        }
        /// <summary>
        /// 发送错误
        /// </summary>
        public void AddComSendError(OnComMsgHandle comSendError)
        {
            if (comSendError != null && !comSendErrors.Contains(comSendError))
                comSendErrors.Add(comSendError);
        }
        /// <summary>
        /// 发送成功后执行
        /// </summary>
        /// <param name="comSendSuccess"></param>
        public void AddComSendSuccess(OnComMsgHandle comSendSuccess)
        {
            if (comSendSuccesss != null && !comSendSuccesss.Contains(comSendSuccess))
                comSendSuccesss.Add(comSendSuccess);
        }
        /// <summary>
        /// 增加命令到发送队列
        /// </summary>
        public void AddCmd(Cmd cmd)
        {
            // Picked up by the send thread only once the resend queue is empty.
            sendQueue.Enqueue(cmd);
        }

        /// <summary>
        /// 增加重新命令到发送队列
        /// </summary>
        public void AddResendCmd(Cmd cmd)
        {
            // Commands here are sent ahead of everything in the normal send queue.
            resendQueue.Enqueue(cmd);
        }

        /// <summary>
        /// 增加标志命令到发送队列
        /// </summary>
        /// <returns></returns>
        public bool AddFlagCmdToResendCmd()
        {
            // Returns false when no flagged command has been recorded or RecResponse has cleared
            // it.
            if (flagCmd == null)
                return false;
            // A copy is queued so the resend does not share the Cmd object the send thread's wait
            // loop is watching; the Data array is still the same reference.
            Cmd curCmd = new Cmd(flagCmd);
            resendQueue.Enqueue(curCmd);
            return true;
        }

        /// <summary>
        /// 有数据接收
        /// </summary>
        /// <returns></returns>
        public bool HasDataReceived
        {
            get
            {
                
                return dataReceiveds!=null&& dataReceiveds.Count>0;
            }
        }

        /// <summary>
        /// 有数据发送
        /// </summary>
        /// <returns></returns>
        public bool HasDataSend
        {
            get
            {
                return dataSends != null && dataSends.Count > 0;
            }
        }

        /// <summary>
        /// 获取描述
        /// </summary>
        /// <returns></returns>
        public virtual string GetDescrip()
        {
            return "";
        }

        /// <summary>
        /// 打开
        /// </summary>
        /// <returns></returns>
        public virtual bool Open()
        {
            return true;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public virtual bool Close()
        {
            return true;
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="cmd"></param>
        public virtual void Send(Cmd cmd)
        {
            // Only notifies the send handlers; SpCom writes to the port first and then calls this.
            if (HasDataSend)
                for (int i = 0; i < dataSends.Count; i++)
                    dataSends[i](cmd);
        }

        /// <summary>
        /// 接收到响应
        /// </summary>
        /// <param name="flag"></param>
        public void RecResponse(string flag)
        {
            // Ends the send thread's wait only when the flag matches the pending command's Flag. A
            // reply with another flag, or one arriving after the timeout set Flag to null, changes
            // nothing. Example: after a Cmd with Flag "R1" is sent, RecResponse("R1") clears it
            // and the next queued command goes out.
            if (flagCmd != null && flagCmd.Flag == flag)
            {
                flagCmd = null;
                log.Debug("flag=" + flag + " flagCmd = null");
            }
        }
        
        /// <summary>
        /// 清空发送队列
        /// </summary>
        public void ClearSendCmds()
        {
            log.Debug("清空发送命令队列");
            // Only the normal queue is cleared; pending resends are still sent.
            sendQueue.Clear();
        }
        
        /// <summary>
        /// 开启/关闭发送接收线程
        /// </summary>
        protected void threadRun(bool run)
        {
            // Exceptions from starting or aborting the threads are logged and rethrown as a new
            // Exception with a localized message.
            try
            {
                if(run)
                {
                    // Anything queued before Open is dropped here, before the threads start, so
                    // what is queued once Open returns is kept.
                    sendQueue.Clear();
                    resendQueue.Clear();
                    receQueue.Clear();
                    sendThread = new System.Threading.Thread(new System.Threading.ThreadStart(SendCom));
                    log.Debug("新建发送队列线程=" + sendThread.ManagedThreadId);
                    sendThread.Start();

                    receThread = new System.Threading.Thread(new System.Threading.ThreadStart(ReceCom));
                    log.Debug("新建接收队列线程=" + receThread.ManagedThreadId);
                    receThread.Start();
                }
                else
                {
                    // Thread.Abort ends a thread even while it sleeps or blocks; the loops also
                    // end on their own once isOpen is false.
                    if (sendThread.IsAlive)
                        sendThread.Abort();
                    if (receThread.IsAlive)
                        receThread.Abort();
                }
            }
            catch(Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw new Exception(Lang.PS(run?"后台发送线程启动失败":"后台发送线程停止失败") + ":" + ex.Message);
            }
        }
        /// <summary>
        /// 添加接收到的命令
        /// </summary>
        /// <param name="datas"></param>
        protected void AddReceCmd(Byte[] datas)
        {
            string strData = SzUtil.Util.GetBytesToX2Str(datas, true) + " <" + (Encoding.ASCII.GetString(datas)).Replace("\r", "\\r").Replace("\n", "\\n").Replace("\0", "\\0") + "> ";

            Cmd revCmd = new Cmd();
            revCmd.Data = datas;
            // flagCmd is read once into a local because the send thread may replace or clear it
            // between the null check and the use. Received data is tagged with the Flag of the
            // command still waiting for a reply, so handlers can tell which request it answers.
            Cmd curFlagCmd = flagCmd;
            if (curFlagCmd != null && curFlagCmd.Flag != null)
                revCmd.Flag = curFlagCmd.Flag;

            // The receive thread dequeues this, so no handler runs on the thread that read the
            // bytes.
            receQueue.Enqueue(revCmd);
        }
        /// <summary>
        /// 发送队列线程
        /// </summary>
        private void SendCom()
        {
            try
            {
                // Polls every 5 ms while open; the inner loop drains both queues before isOpen is
                // checked again.
                while (isOpen)
                {
                    //线程执行任务
                    while ((sendQueue != null && sendQueue.Count > 0) || ( resendQueue!=null&& resendQueue.Count>0))
                    {
                        Cmd sendCmd = null;
                        // One resend is taken before any normal command on each turn.
                        if (resendQueue != null && resendQueue.Count > 0)
                            sendCmd = resendQueue.Dequeue() as Cmd;
                        else if (sendQueue != null && sendQueue.Count > 0)
                            sendCmd = sendQueue.Dequeue() as Cmd;
                        // A null arrives when a Clear on another thread runs between the Count
                        // check and Dequeue, or when a non-Cmd was queued. It is skipped, as are
                        // commands without Data.
                        if (sendCmd == null)
                            log.Error("sendCmd==null?????");
                        if(sendCmd==null||sendCmd.Data==null)
                        {
                            continue;
                        }
                        try
                        {
                            // Recording the flagged copy before Send lets a reply arriving during
                            // the write already match in RecResponse. Because it is a copy, the
                            // queued Cmd keeps its Flag when the timeout later clears it.
                            if (sendCmd.Flag != null)
                                flagCmd = new Cmd(sendCmd);
                            // Any exception from Send, including a write timeout, skips the
                            // success path and goes to the error handlers below.
                            Send(sendCmd);
                            if (comSendSuccesss != null && comSendSuccesss.Count > 0)
                                for (int i = 0; i < comSendSuccesss.Count; i++)
                                    comSendSuccesss[i](sendCmd, Lang.PS("发送成功"));
                            // The message handler receives a null Cmd and the text from
                            // SendDataStr.
                            if (comSendMsg != null)
                                comSendMsg(null, SendDataStr(sendCmd));
                            if (sendCmd.Log) 
                                log.Debug("发送成功[" + this.Name + "]还有" + this.SendQueueCount + "命令：" + SendDataStr(sendCmd));

                            int i1 = 0;
                            Cmd curFlagCmd;
                            // Waits for RecResponse to clear flagCmd, re-reading it each step
                            // because the other thread sets it to null. Each step sleeps about 1
                            // ms, so the limit counts steps rather than measured time.
                            while ((curFlagCmd = flagCmd) != null && curFlagCmd.Flag != null)
                            {
                                // A positive Interval on the command overrides flagWaitTime.
                                // Example: Interval 0 with flagWaitTime 300 gives up when i1
                                // reaches 301; Interval 1000 gives up at 1001.
                                int interval = curFlagCmd.Interval > 0 ? curFlagCmd.Interval : flagWaitTime;
                                if (i1 > interval) //说明没有收到标志命令回复，不等了
                                {
                                    // Every registered no-response handler receives the timed-out
                                    // copy with its Flag still set.
                                    if (noResponseWithFlagCmds != null && noResponseWithFlagCmds.Count > 0)
                                    {
                                        for (int i = 0; i < noResponseWithFlagCmds.Count; i++)
                                        {
                                            log.Debug("仪器没有返回信息 " + curFlagCmd.Flag);
                                            noResponseWithFlagCmds[i](curFlagCmd);
                                        }
                                    }
                                    curFlagCmd.Flag = null; //设为null，让其他命令能发送
                                    break;
                                }
                                i1++;
                                Thread.Sleep(1);
                            }
                            // When any wait step ran, whether a reply came or the timeout fired,
                            // the pause below is skipped and the next command is taken at once.
                            if (i1 > 0)
                            {
                                continue;
                            }
                            
                            // Unflagged commands, and flagged ones answered before the first wait
                            // step, pause for the larger of Interval and SendInterval. Example:
                            // Interval 50 with SendInterval 100 sleeps 100 ms.
                            Thread.Sleep(sendCmd.Interval > SendInterval ? sendCmd.Interval : SendInterval);
                        }
                        catch (Exception ex)
                        {
                            log.Error("发送失败：" + sendCmd.Info+ " 原因：" + ex.Message);
                            log.Error(ex.StackTrace);
                            // Error handlers get the failed command, which is not requeued here.
                            if (comSendErrors != null && comSendErrors.Count > 0 )
                                for (int i = 0; i < comSendErrors.Count; i++)
                                    comSendErrors[i](sendCmd, Lang.PS("通讯失败"));
                        }
                    }
                    System.Threading.Thread.Sleep(5);
                }
                log.Debug("发送队列线程结束");
            }
            catch (Exception ex)
            {
                log.Error("SendCom error:" + ex.Message);
                log.Error(ex.StackTrace);
            }
        }
        /// <summary>
        /// 接收命令线程
        /// </summary>
        private void ReceCom()
        {
            // Ends at once if no receive handler is registered when this runs; adding one later
            // has no effect until the next Open.
            while (isOpen&&HasDataReceived)
            {
                try
                {
                    if (receQueue.Count > 0)
                    {
                        Cmd revCmd = receQueue.Dequeue() as Cmd;
                        if (revCmd == null)
                            log.Error("receCmd==null?????");
                        if (revCmd == null || revCmd.Data == null)
                        {
                            continue;
                        }
                        try
                        {
                            // Each handler gets its own Cmd copy, so one handler changing Flag or
                            // Info does not affect the next; the Data array is shared.
                            for (int i = 0; i < dataReceiveds.Count; i++)
                                dataReceiveds[i](new Cmd( revCmd));
                            // The message hook sees the original received Cmd and no text.
                            if (comReceiveMsg != null)
                                comReceiveMsg(revCmd, null);
                        }
                        catch (Exception ex)
                        {
                            log.Error("接收失败： 原因：" + ex.Message);
                            log.Error(ex.StackTrace);
                        }
                    }
                    else
                        System.Threading.Thread.Sleep(5);
                }
                catch(Exception ex)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
            }

            
            log.Debug("接收队列线程结束");
        }
        /// <summary>
        /// 发送数据字符串
        /// </summary>
        /// <returns></returns>
        private string SendDataStr(Cmd sendCmd)
        {
            // With protocol logging off, the bytes are left out and only the flag and description
            // remain. The ASCII view escapes CR, LF and NUL so each entry stays on one line.
            string data = isLogProtocal ? SzUtil.Util.GetBytesToX2Str(sendCmd.Data, true) + " <" + (Encoding.ASCII.GetString(sendCmd.Data)).Replace("\r", "\\r").Replace("\n", "\\n").Replace("\0", "\\0") + "> " : "";
            // Example: Flag "R1", Interval 200 and Info "read" append "{R1,200}read" after the
            // byte text.
            return  data + (sendCmd.Flag != null ? "{" + sendCmd.Flag + "," + sendCmd.Interval + "}" : "") + sendCmd.Info;
        }
    }
}
