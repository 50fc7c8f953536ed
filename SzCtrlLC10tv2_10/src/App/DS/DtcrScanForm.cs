/*
 * Builds a form that ties one serial-port detector to a wavelength-scan control and a scan-sample
 * control, then shows connection state and a message log. The constructor creates the config
 * manager, instrument manager, serial port and detector, and gives the same instrument manager and
 * detector to the scan control. Load places the controls on the form. The Com menu opens or closes
 * the port and starts or stops the timer. While connected, the timer refreshes the scan control
 * and the wavelength label, and closing the form closes the port and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

using SzUtil;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SelbeRo.Communicate;
using SelbeRo.CtrlUC;
using SelbeRo.Ctrl;
using CyroDor;
using SzDataService.Base;

namespace SzCtrlLC10tv2_10.App.DS
{
	public partial class DtcrScanForm : Form
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Set from the INI "test" value; it shows the Set menu and is passed to the port dialog.
		/// </summary>
		private bool test = false;
		private int msgCount = 0;
		private const int MSG_MAX = 1000;

        private MyBaseUC dtcrScanUC;
        
        private InstruManage insManage;
        private ConfigManage configManage;

        private SpCom com;
        private Detector_DS dtcr;

        #region 构造和控件变量

        public DtcrScanForm()
        {
			InitializeComponent();

			this.configManage = new ConfigManage(new ConfigXmlService());
            this.insManage = new InstruManage_DS(new WinInstru("0", "DS"), this.configManage);
			// Must be assigned before the INI reads further down, which go through
			// SysConfig.ConfigManage.
			SelbeRo.SysConfig.ConfigManage = this.configManage;

			// The port name, baud and parity are only initial values; ComShowAndConnect overwrites
			// them from the dialog.
			this.com = new SpCom(Lang.PS ("LC10tv2.10检测器"), 500, "COM1", 9600, Parity.None, Handshake.None, StopBits.One);
			this.dtcr = new Detector_DS("d", Lang.PS ("检测器"), "10tv2.10", 0, this.com, new Protocol_LC10tv2_10(), null);
			this.dtcr.InsManage = this.insManage;
			// The detector is the only control in the manager's list, and its messages reach
			// AddMsg through OnMsgAdd.
			this.insManage.Ctrls = new List<WinCtrl>() { this.dtcr };
			this.insManage.OnMsgAdd = AddMsg;
			this.msgCount = 0;

			this.dtcrScanUC = new DtcrScanUC_DS ("DS", null, new DtcrXmlService());
			(this.dtcrScanUC as DtcrScanUC_DS).InsManage = this.insManage;
			// The scan control uses the same manager and detector as the form, so both act on one
			// connection.
			this.dtcrScanUC.Ctrls = new List<IUCCtrl>(); this.dtcrScanUC.Ctrls.AddRange(new MyCtrl[] { this.dtcr });

			var ico = SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("app_ico");
			var img_ico = (string)Util.ConvertParseValue(Constant.FILE_DIR_ICON + ico, Constant.IMAGE_ICON_VI, typeof(string));
			this.Icon = Icon.FromHandle ((new Bitmap(img_ico)).GetHicon ());

			test = SelbeRo.SysConfig.ConfigManage.GetINIConfigValue ("test") == "true";
			pbCtrl.BackgroundImage = new Bitmap(Constant.FILE_DIR_CTRL + dtcr.DisconnImage); 
			tsmiCom.Text = Lang.PS("通讯"); 
			lbConnect.Text = Lang.PS("未连接");

			tpDtcrScan.Text = Lang.PS("波长扫描");
			tsmiSet.Text = Lang.PS("设置");
			this.btnViewWave.Text = Lang.PS ("查看波长");
			lbWave.Text = Lang.PS ("波长");

			this.tsbtnSmplOption.Text = Lang.PS("选项");
			this.tsbtnReadd.Text = Lang.PS("通道");
			this.tsbtnSmplOption.Image = Image.FromFile (Constant.IMAGE_ICON_OPTION);
			this.tsbtnReadd.Image = Image.FromFile (Constant.IMAGE_ICON_CHANNELS);

			tsmiSet.Visible = test;

			UpdateText ();
		}

		protected void UpdateText()
		{
			// The title shows the port description while the port is open, otherwise the
			// disconnected text.
			var comS = com.IsOpen ? com.GetDescrip() : Lang.PS("断开");
			Text = "LC10tv2.10" + Lang.PS("检测器") + "(" + comS + ")";

			lbConnect.Text = dtcr.IsConnect ? Lang.PS("已连接") : Lang.PS("未连接");
		}

        #endregion

        #region Event Handle

		private void DtcrScanForm_Load (object sender, EventArgs e)
		{
			try {
				this.dtcrScanUC.DefaultUCData();
				this.dtcrScanUC.InitData();
				this.dtcrScanUC.Dock = DockStyle.Fill; 
				this.tpDtcrScan.Controls.Add(this.dtcrScanUC);

				// Init must run before ScanSampleUC is read below.
				insManage.Init (null);
				(insManage.ScanSampleUC as UserControl).Dock = DockStyle.Fill;
				(insManage.ScanSampleUC as UserControl).Location = new Point (32, 0);
				(insManage.ScanSampleUC as UserControl).TabIndex = 11;
				// toolStrip1 is removed and added again after the sample control, so the strip
				// docks first at the left edge and the Fill control takes the remaining space
				// instead of covering it.
				gbScan.Controls.Remove (toolStrip1);
				gbScan.Controls.Add (insManage.ScanSampleUC as UserControl);
				gbScan.Controls.Add (toolStrip1);
			}
			catch (Exception ex){ log.Error (ex.Message); log.Error (ex.StackTrace); MessageBox.Show (ex.Message); }
		}

		private void tsmiCom_Click(object sender, EventArgs e)
		{
			try {
				ComShowAndConnect(com, dtcr); UpdateText();
				// The picture and the timer both follow dtcr.IsConnect, so polling runs only while
				// the detector is connected.
				pbCtrl.BackgroundImage = new Bitmap(Constant.FILE_DIR_CTRL + (dtcr.IsConnect ? dtcr.ConnImage : dtcr.DisconnImage));
				timer1.Enabled = dtcr.IsConnect;
			}
			catch (Exception ex){ log.Error (ex.Message); log.Error (ex.StackTrace); MessageBox.Show (ex.Message); }
		}

		private void tsmiSet_Click (object sender, EventArgs e)
		{
			try {
				// STABLE_SIGNAL changes only when the dialog returns OK.
				var d = new SetDlg (dtcr.STABLE_SIGNAL); if (d.ShowDialog () == DialogResult.OK) {dtcr.STABLE_SIGNAL = d.StableSignal;}
			} 
			catch (Exception ex){ log.Error (ex.Message); log.Error (ex.StackTrace); MessageBox.Show (ex.Message); }
		}

		/// <summary>
		/// Errors are only logged, because a message box here would reappear on every tick.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			try {
				this.dtcrScanUC.TimerUpdate(); 
				lbWave.Text = (Lang.PS("波长") + " " + dtcr.Wave) ?? "";
					
			}
			catch (Exception ex){ log.Error (ex.Message); log.Error (ex.StackTrace); }
		}

		/// <summary>
		/// OK applies the dialog's port settings, opens the port if needed and initialises the
		/// connection. No closes the port and marks the connection off. Any other result changes
		/// nothing.
		/// </summary>
		private void ComShowAndConnect (SpCom dcom, MyCtrl ctrl)
		{
			var d = new SpComDlg (dcom, ""); 
				dcom.Test = test;
				d.ConvertToPage(); 
				var result = d.ShowDialog ();
			if (result == DialogResult.OK) {
				com.Port = d.Port; com.Baud = d.Baud; com.Parity = d.Parity; 
					if (!com.IsOpen) com.Open (); 
					ctrl.InitComConn (true);
			} else if (result == DialogResult.No) {
				if (com.IsOpen)  com.Close (); 
				ctrl.InitComConn (false);
			}
		}

		private void AddMsg (WinMsgLog msg)
		{
			try {
				// Only OPE and ERROR messages are shown, so SEND and RECEIVE messages never reach
				// the box.
				if (msg.Type != WinMsgLog.MsgType.OPE && msg.Type != WinMsgLog.MsgType.ERROR 
					&& msg.Type != WinMsgLog.MsgType.ERROR) { return; }

				// Invoke runs the append on the control's UI thread.
				rtbMsg.Invoke (new EventHandler (delegate(object sender, EventArgs e) {
					if (msgCount > MSG_MAX) { rtbMsg.Clear (); msgCount = 0; }
					var s = ConvertLog2Str (msg) + Environment.NewLine; var idx = rtbMsg.TextLength; rtbMsg.AppendText (s); msgCount++;
					// Selecting the range just appended lets only that line be coloured red for
					// errors.
					rtbMsg.Select (idx, s.Length); if (msg.Type == WinMsgLog.MsgType.ERROR || msg.Type == WinMsgLog.MsgType.ERROR) rtbMsg.SelectionColor = System.Drawing.Color.Red;
				}));
			}
			catch (Exception ex){ log.Error (ex.Message); log.Error (ex.StackTrace); MessageBox.Show (ex.Message); }
		}

		private string ConvertLog2Str (WinMsgLog msg)
		{
			// Produces "time [type] <obj> message"; any type other than the four named ones gets
			// the last label.
			return msg.Time + " [" + (msg.Type == WinMsgLog.MsgType.OPE ? Lang.PS("操作") : msg.Type == WinMsgLog.MsgType.ERROR ? Lang.PS("错误") :
					msg.Type == WinMsgLog.MsgType.SEND ? Lang.PS("发送") : msg.Type == WinMsgLog.MsgType.RECEIVE ? Lang.PS("接收") : Lang.PS("报错")) 
					+ "] <" + msg.Obj + "> " + msg.Message;
		}

		private void DtcrScanForm_FormClosing (object sender, FormClosingEventArgs e)
		{
			try {
				if (dtcr.IsComOpen) dtcr.CloseCom();

				log.Debug("软件关闭结束");
				// Killing the process ends it at once, with no further form events.
				System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
			catch (Exception ex){ log.Error (ex.Message); log.Error (ex.StackTrace); e.Cancel = true; MessageBox.Show (ex.Message); }
		}

		private void btnViewWave_Click (object sender, EventArgs e)
		{
			try {
				dtcr.ViewWave (insManage);
			}
			catch (Exception ex){ log.Error (ex.Message); log.Error (ex.StackTrace); }
		}

		private void tsbtnSmplOption_Click(object sender, EventArgs e)
		{
			try
			{
				this.insManage.ScanSampleUC.WsOpenOption();
			}
			catch (Exception ex){ log.Error (ex.Message); log.Error (ex.StackTrace); MessageBox.Show (ex.Message); }
		}

		private void tsbtnReadd_Click(object sender, EventArgs e)
		{
			try
			{
				this.insManage.ScanSampleUC.WsReaddChnlCdfs();
			}
			catch (Exception ex){ log.Error (ex.Message); log.Error (ex.StackTrace); MessageBox.Show (ex.Message); }
		}

		#endregion
	}
}
