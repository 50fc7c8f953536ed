/*
 * Base instrument controller that owns the protocol and communication object. It registers its own
 * handlers for the com's no-response, send-success and send-failure events and turns them into
 * manager messages. ComDlgShowAndConnect collects every controller and manager that shares this
 * com. It refuses to continue while any of them is in baseline test or sampling, then shows the
 * dialog that matches the com type. From the dialog result it applies the settings and opens or
 * closes the link, either through the managers or directly. It then runs InitComConn on each
 * affected controller. Connection state is simply whether the com is open, and a "test" INI flag
 * is read once in the constructor.
 */
using System;
using System.Collections.Generic;
using CyroDor;
using SelbeRo.Communicate;//通讯类
using System.Windows.Forms;
using System.IO.Ports;//串口枚举类型
using System.IO;//StreamWriter
using SzUtil;//Lang
using System.Reflection;
using SelbeRo.Manage;
using SelbeRo.Common;
using SelbeRo.CtrlUC;
using SelbeRo.CtrlGLPUC;
using SelbeRo.UserCtrls;

namespace SelbeRo.Ctrl
{
    /// <summary>
    /// 仪器类，此类主要用来获取光谱信号并显示
    /// </summary>
    public class MyCtrl : WinCtrl,IUCCtrl,IGLPUC
    {
        //调试模式，该设置只要用于测试
        private bool test;

        /// <summary>
        /// 测试模式，该设置只要用于测试
        /// </summary>
        public bool Test
        {
            get { return test; }
        }
        /// <summary>
        /// 日志接口
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 仪器协议类
        /// </summary> 
        protected Protocol protocol;
        public Protocol Protocol
        {
            get { return protocol; }
        }
        /// <summary>
        /// 仪器通信类
        /// </summary>
        protected Com com;
        public Com Com
        {
            get { return com; }
        }
        /// <summary>
        /// 仪器用户控件ID
        /// </summary>
        protected string ctrlUcId;
        public string CtrlUcId
        {
            get { return ctrlUcId; }
        }
        /// <summary>
        /// 通讯设置窗口的说明
        /// </summary>
        protected string comNote = "";
        /// <summary>
        /// 仪器类构造函数
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="name">配置名称</param>
        /// <param name="product">产品</param>
        /// <param name="com">通信方式</param>
        /// <param name="hwc">通道数</param>   
        /// <param name="ctrlUcId">仪器用户控件ID</param>
        public MyCtrl(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc)
        {            
            // The com and protocol are kept as given; a null com is allowed and makes HasCom,
            // IsComOpen and IsConnect false.
            this.protocol = protocol;
            this.com = com;
            Name = name;
            this.ctrlUcId = ctrlUcId;
            #region 仪器通讯
            // A controller without a com registers no handlers, and CheckConnect lets it through.
            if (com != null)
            {
                //无响应命令
                com.AddNoResponseWithFlagCmds(new Com.OnComHandle(OnNoResponseWithFlagCmd));
                //发送成功
                com.AddComSendSuccess(new Com.OnComMsgHandle(OnComSendSuccess));
                //发送失败
                com.AddComSendError(new Com.OnComMsgHandle(OnComSendError));
            }
            #endregion
            if (SysConfig.ConfigManage != null)
            {
                //调试模式，该设置只要用于测试
                string test_str = SysConfig.ConfigManage.GetINIConfigValue("test");
                // The comparison is case-insensitive, so "True" and "TRUE" enable test mode; a
                // missing key or any other value leaves it off.
                test = test_str != null && test_str.ToLower().Equals("true");
            }
            else
            {
                test = false;
            }
        }
        #region IWinCtrl成员

        /// <summary>
        /// 根据实际的仪器类型弹出不同的通讯IP等设置窗口
        /// </summary>
        private void InstruComConnect(List<IWinInstruManage> insManages,bool connect)
        {                        
            //用这个方法连接仪器有VSpectrometer
            if (insManages.Count>0)
            {
                // Each manager gets one ComConnect call per controller whose Com compares equal
                // with this one, so a manager holding several such controllers is called several
                // times.
                foreach (IWinInstruManage insManage in insManages)
                {
                    foreach (WinCtrl ctrl in insManage.Ctrls)
                    {
                        if ((ctrl as MyCtrl).Com == Com)
                        {
                            insManage.ComConnect(connect, ctrl);//触发仪器接口类连接通讯事件
                        }
                    }
                }                
            }
            //用这个方法连接仪器没有VSpectrometer
            else
            {
                // With no managers the com is toggled directly: it is opened only if closed and
                // connecting, and closed only if open and disconnecting; any other combination
                // does nothing.
                if (!Com.IsOpen & connect)
                {
                    Com.Open();
                }
                else if (Com.IsOpen && !connect)
                {
                    Com.Close();
                }
            }            
        }
        /// <summary>
        /// 打开通讯设置窗口并且连接
        /// </summary>        
        public override void ComDlgShowAndConnect()//如果连接失败,可以修改COM和波特率
        {
            // Cancel is the default, so a com type that matches no branch below shows no dialog
            // and skips InitComConn.
            DialogResult dr = DialogResult.Cancel;
            try
            {
                List<IWinInstruManage> insManages = new List<IWinInstruManage>();
                List<MyCtrl> ctrls = new List<MyCtrl>();
                // Every configured manager is scanned, so SysConfig.ConfigManage must be set here,
                // unlike in the constructor.
                foreach (IWinInstruManage insManage in SysConfig.ConfigManage.InstruManages)
                {
                    foreach (WinCtrl ctrl in insManage.Ctrls)
                    {
                        if ((ctrl as MyCtrl).Com == Com)
                        {
                            // The first busy manager aborts the whole operation before any dialog
                            // is shown; the exception is logged and rethrown below.
                            if (insManage.IsBaseTest)
                            {
                                throw new Exception(Lang.PS("正在基线测试,不能操作") + ":" + ctrl.Name);
                            }
                            if (insManage.IsSampling)
                            {
                                throw new Exception(Lang.PS("正在进样,不能操作") + ":" + ctrl.Name);
                            }
                            // The Contains checks keep a manager or controller from being listed
                            // twice when it holds several controllers on the same com.
                            if (!insManages.Contains(insManage)) insManages.Add(insManage);
                            if (!ctrls.Contains(ctrl as MyCtrl)) ctrls.Add(ctrl as MyCtrl);                                                        
                        }
                    }
                }
                // comDlg is always null at each branch, so every call builds a fresh dialog; OK
                // applies the settings and connects, No disconnects, and any other result changes
                // nothing.
                BaseComDlg comDlg = null;
                #region Usb
                if (Com is UsbCom)
                {
                    UsbCom usbCom = Com as UsbCom;
                    #region 弹出通信对话框让其确认
                    if (comDlg == null) comDlg = new UsbComDlg(usbCom, comNote);
                    comDlg.ConvertToPage();
                    dr = comDlg.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        (Com as UsbCom).CurrProduct = (comDlg as UsbComDlg).CurrProduct;                        
                        InstruComConnect(insManages, true);
                        
                    }//判断按键是否为连接，是则先初始化通讯，再连接仪器。
                    else if (dr == DialogResult.No)//如果是断开
                    {
                        InstruComConnect(insManages, false);
                    }//如果没有连接，前面已经将连接状态设置为否
                    #endregion                                       
                }
                #endregion
                #region COM口
                else if (Com is SpCom)
                {
                    SpCom spCom = Com as SpCom;                    
                    #region 弹出通信对话框让其确认
                    if (comDlg == null) comDlg = new SpComDlg(spCom, comNote);
                    comDlg.ConvertToPage();
                    dr = comDlg.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        // The chosen port, baud rate and parity are written to the com before the
                        // managers are asked to connect.
                        spCom.Port = (comDlg as SpComDlg).Port;
                        spCom.Baud = (comDlg as SpComDlg).Baud;
                        spCom.Parity = (comDlg as SpComDlg).Parity;
                        InstruComConnect(insManages, true);
                    }//判断按键是否为连接，是则先初始化通讯，再连接仪器。
                    else if (dr == DialogResult.No)//如果是断开
                    {
                        InstruComConnect(insManages, false);
                    }//如果没有连接，前面已经将连接状态设置为否
                    #endregion                   
                }
                #endregion
                #region Tcp服务端
                else if (Com is TcpServerCom)
                {
                    TcpServerCom tcpServerCom = Com as TcpServerCom;
                    #region 弹出通信对话框让其确认
                    if (comDlg == null) comDlg = new TcpServerComDlg(tcpServerCom, comNote);
                    // Listening starts only if the server is not already open; if the dialog ends
                    // with anything but OK, it is left listening.
                    if (!tcpServerCom.IsOpen) tcpServerCom.StartListen();//以防使用上位机的IP和下位机的IP重合，启动监听后可以获得本地IP
                    comDlg.ConvertToPage();
                    dr = comDlg.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        tcpServerCom.StopListen();//因为若上位机作服务端时，仪器尚未初始化完成就弹出回收，造成此时数据接收线程未关闭，造成程序死
                        tcpServerCom.ConnIp = (comDlg as TcpServerComDlg).ConnIp;
                        InstruComConnect(insManages, true);
                    }//判断按键是否为连接，是则先初始化通讯，再连接仪器。
                    else if (dr == DialogResult.No)//如果是断开
                    {
                        InstruComConnect(insManages, false);
                    }//如果没有连接，前面已经将连接状态设置为否
                    #endregion 
                }
                #endregion
                #region Tcp客户端
                else if (Com is TcpClientCom)
                {
                    TcpClientCom tcpClientCom = Com as TcpClientCom;
                    #region 弹出通信对话框让其确认
                    if (comDlg == null) comDlg = new TcpClientComDlg(tcpClientCom, comNote);
                    comDlg.ConvertToPage();
                    dr = comDlg.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        InstruComConnect(insManages, true);
                    }//判断按键是否为连接，是则先初始化通讯，再连接仪器。
                    else if (dr == DialogResult.No)//如果是断开
                    {
                        InstruComConnect(insManages, false);
                    }//如果没有连接，前面已经将连接状态设置为否
                    #endregion 
                }
                #endregion                
                #region Udp
                else if (Com is UdpCom)
                {
                    UdpCom udpCom = Com as UdpCom;
                    #region 弹出通信对话框让其确认
                    if (comDlg == null) comDlg = new UdpComDlg(udpCom, comNote);
                    comDlg.ConvertToPage();
                    dr = comDlg.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        // IPAddress.Parse throws on malformed text, so a bad address stops the
                        // method before connecting and goes to the catch below.
                        udpCom.ServerIEP = new System.Net.IPEndPoint(System.Net.IPAddress.Parse((comDlg as UdpComDlg).IP), (comDlg as UdpComDlg).Port);
                        InstruComConnect(insManages, true);
                    }//判断按键是否为连接，是则先初始化通讯，再连接仪器。
                    else if (dr == DialogResult.No)//如果是断开
                    {
                        InstruComConnect(insManages, false);
                    }//如果没有连接，前面已经将连接状态设置为否
                    #endregion 
                }
                #endregion
                #region SocketCient
                else if (Com is SocketClientCom)
                {
                    SocketClientCom socketClientCom = Com as SocketClientCom;
                    comDlg = new SocketClientComDlg(socketClientCom, comNote);
                    comDlg.ConvertToPage();
                    dr = comDlg.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        InstruComConnect(insManages, true);
                    }
                    else if (dr == DialogResult.No)//如果是断开
                    {
                        InstruComConnect(insManages, false);
                    }
                }
                #endregion
                //至少先连接一次，如果不是按了取消的退出方式，至少要初始化一次
                if (dr != DialogResult.Cancel)
                {
                    // The log messages use each com's state after the attempt, so a connect that
                    // failed is reported as disconnected; if no manager uses this com, only this
                    // controller is initialised.
                    if (ctrls.Count > 0)
                    {
                        foreach (MyCtrl ctrl in ctrls) ctrl.InitComConn(ctrl.Com.IsOpen);
                    }
                    else
                    {
                        InitComConn(Com.IsOpen);
                    }
                }
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);

                // throw ee rethrows the same exception object, and its stack trace starts here;
                // the original trace has already been logged above.
                throw ee;
            }
        }

        //连接后信息的初始化
        public virtual void InitComConn(bool connect)
        {
            // The message is only posted when a manager is assigned; otherwise the call has no
            // visible effect.
            string info = connect ? Lang.PS("通讯连接") : Lang.PS("通讯断开");
            WinMsgLog msgLog = new WinMsgLog(WinMsgLog.MsgType.OPE, Name, info);
            if (InsManage != null)
            { InsManage.AddMsgLog(msgLog); }
        }
        //重新改写了DisplayIds是为了更改ShortCut的信号id
        public virtual List<int> DisplayIds
        {
            get
            {
                // Returns a new list of the ids 0, 1 and 2 on each call; subclasses override it to
                // change the shortcut signal ids.
                List<int> ids = new List<int>();
                ids.Add(0);
                ids.Add(1);
                ids.Add(2);
                return ids;
            }
        }
        #endregion       
        public virtual string CDFCurrInfo
        {
            // The default is an empty string; subclasses override it to supply CDF information.
            get
            { return ""; }
        }
        /// <summary>
        /// 如果连接失败，抛出异常
        /// </summary>
        public virtual void CheckConnect()
        {
            // A controller with no com always passes; one with a com must have it open, or the
            // thrown message includes Name.
            if (com != null && !IsConnect)
                throw new Exception(Lang.PS("请确认{0}已经连接", Name));
        }
        /// <summary>
        /// 进程结束要关闭通讯
        /// </summary>
        public override void CloseCom()
        {
            //关闭通讯
            if (com != null && com.IsOpen) com.Close();
        }
        public override bool IsComOpen
        {
            get { return com != null && com.IsOpen; }
        }
        public override bool HasCom
        {
            get { return com != null; }
        }
        #region IUCCtrl成员

        public DelegateUpdateUC OnUpdateUC { get; set; }

        #endregion
        string IUCCtrl.Name//因为基类已经有了Name了，便另取个名字
        {
            get { return Name; }
        }
        string IUCCtrl.Product//因为基类已经有了Name了，便另取个名字
        {
            get { return Product; }
        }
        /// <summary>
        /// 是否连接成功
        /// </summary>
        public override bool IsConnect
        {
            get
            {
                // Connected means only that the com is open, with no check of the instrument's
                // replies.
                return IsComOpen;
            }
        }
        #region IGLPUC成员
        string IGLPUC.Id   //因为基类已经有了Name了，便另取个名字
        {
            get { return Id; }
        }
        public override void UpdateGLP()
        {
            // Does nothing without a GLP control; otherwise it expects a MyBaseGLPUC. GetGLP below
            // follows the same rule.
            if (GLPUC == null) return;
            (GLPUC as MyBaseGLPUC).UpdateGLP();
        }
        public override void GetGLP()
        {
            if (GLPUC == null) return;
            (GLPUC as MyBaseGLPUC).GetGLP();
        }
        #endregion
        #region 通讯事件 
        /// <summary>
        /// 没有回复的事件，不同的仪器根据需求在其子类中定义事件
        /// </summary>
        /// <param name="cmd"></param>
        public virtual void OnNoResponseWithFlagCmd(Cmd cmd)
        {
            //没有返回信息
            if (InsManage != null)
            {
                // The flag of the unanswered command is appended to the translated text, and the
                // name itself also goes through Lang.PS.
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Lang.PS(Name), Lang.PS("仪器没有返回信息") + cmd.Flag));
            }
        }
        /// <summary>
        /// 命令发送成功
        /// </summary>        
        public virtual void OnComSendSuccess(Cmd cmd, string msg)
        {
            try
            {
                // Only commands that carry Info are reported, and they are logged with the ERROR
                // type. Any exception, for example one raised when no manager is assigned, only
                // reaches the log.
                if (cmd.Info != null)
                    InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, cmd.Info));
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
            }
        }
        /// <summary>
        /// 命令发送失败
        /// </summary>        
        public virtual void OnComSendError(Cmd cmd, string error)
        {
            try
            {
                // The error text is wrapped in angle brackets ahead of the command's Info.
                if (cmd.Info != null) InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, "<" + error + ">" + cmd.Info));
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
            }
        }
        #endregion
        #region 触发事件

        /// <summary>
        /// Handlers of this delegate receive true for a start trigger and false otherwise.
        /// </summary>
        public delegate void OnTrigger(bool start);

        #endregion
    }
}
