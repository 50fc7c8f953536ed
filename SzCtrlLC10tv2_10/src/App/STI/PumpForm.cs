/*
 * Hosts a standalone editor and controller for two pumps, each on its own serial port, sharing one
 * pump user control. The constructor builds the config manager, the instrument manager and both
 * pumps, and wires the manager's OnMsgAdd to AddMsg so pump operation and error messages appear at
 * the top of the list box. The Communication menu opens a port dialog for one pump, then
 * UpdateText refreshes the title. New, Open, Save and SaveAs move the control's data to and from
 * an .IC file whose path is kept in icFilePath, and a 300 ms timer calls TimerUpdate on the
 * control.
 */
using log4net;
using SzIDataService.Service;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzUtil;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SzCtrlLC10tv2_10.App.STI
{
    public partial class PumpForm : Form
    {
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Copied into a port's Test flag just before that port's connection dialog opens; nothing
        /// in this class assigns it.
        /// </summary>
        bool test = false;
        MyBaseUC pumpUC;
        InstruManage insManage;
        ConfigManage configManage;
        SpCom com1;
        SpCom com2;
        Pump_STI pump1;
        Pump_STI pump2;
        OpenFileDialog openDlg;
        SaveFileDialog saveDlg;
        /// <summary>
        /// Path of the last opened or saved .IC file. It stays null until a file is opened or
        /// saved, and while it is null Save shows the save dialog.
        /// </summary>
        string icFilePath;

        public PumpForm()
        {
            InitializeComponent();

            saveDlg = new SaveFileDialog();
            // RestoreDirectory puts the working directory back after the dialog closes, so picking
            // a file here does not change where relative paths resolve.
            saveDlg.InitialDirectory = Application.StartupPath;
            saveDlg.Filter = "(*.IC)|*.IC";
            saveDlg.RestoreDirectory = true;

            openDlg = new OpenFileDialog();
            openDlg.InitialDirectory = Application.StartupPath;
            openDlg.Filter = "(*.IC)|*.IC";
            openDlg.RestoreDirectory = true;

            configManage = new ConfigManage(new SzDataService.Base.ConfigXmlService());
            insManage = new InstruManage_STI(new WinInstru("0", "LC"), configManage);
            // The same instance is also published globally through SysConfig, so code that reads
            // SysConfig.ConfigManage works with this manager.
            SelbeRo.SysConfig.ConfigManage = configManage;
            // Both ports start at 9600 baud, no parity, no handshake and one stop bit. COM1 and
            // COM2 are only starting values that the connection dialog can replace.
            com1 = new SpCom(Lang.PS("泵") + "A", 100, "COM1", 9600, Parity.None, Handshake.None, StopBits.One);
            com2 = new SpCom(Lang.PS("泵") + "B", 100, "COM2", 9600, Parity.None, Handshake.None, StopBits.One);
            // Both pumps use hardware address 1, matching the dialog text about the instrument's
            // pump address. Each pump talks over its own port.
            pump1 = new Pump_STI("p1", Lang.PS("泵") + "A", "STI", 1, com1, new Protocol_LC10tv2_10(), null);
            pump2 = new Pump_STI("p2", Lang.PS("泵") + "B", "STI", 1, com2, new Protocol_LC10tv2_10(), null);
            // Run and StartGrad in Pump_STI log through InsManage, so it has to be set before
            // either pump is commanded.
            pump1.InsManage = pump2.InsManage = insManage;
            insManage.Ctrls = new List<WinCtrl> { pump1, pump2 };
            // Hooked in the constructor, so any message a pump raises after construction reaches
            // the list box.
            insManage.OnMsgAdd = AddMsg;
            pumpUC = new PumpUC_STI("STI", null, new PumpXmlService_STI());
            pumpUC.Ctrls = new List<IUCCtrl>();
            // The control receives the same two pump objects the manager holds, so both act on
            // identical instances.
            pumpUC.Ctrls.AddRange(new MyCtrl[] { pump1, pump2 });

            this.communicationToolStripMenuItem.Text = Lang.PS("通讯");
            this.pump1ToolStripMenuItem.Text = Lang.PS("泵")+"A";
            this.pump2ToolStripMenuItem.Text = Lang.PS("泵") + "B";
            lbFilePath.Text = "";
            this.tpPump.Text = Lang.PS("泵");
            this.btnNew.Text = Lang.PS("新建");
            this.btnOpen.Text = Lang.PS("打开");
            this.btnSave.Text = Lang.PS("保存");
            this.btnSaveAs.Text = Lang.PS("另存为");

            UpdateText();
            timer1.Enabled = true;
        }

        protected void UpdateText()
        {
            // Shows each port's description when it is open and a fixed disconnected text
            // otherwise. It is called after construction and after each menu connection attempt.
            var pump1Text = com1.IsOpen ? com1.GetDescrip() : "断开";
            var pump2Text = com2.IsOpen ? com2.GetDescrip() : "断开";
            this.Text = "泵A(" + pump1Text + ") 泵B(" + pump2Text + ")";
        }

        /// <summary>
        /// OK applies the chosen port, baud and parity, opens the port only if it is closed, then
        /// calls InitComConn(true). No closes an open port and calls InitComConn(false). Any other
        /// result, such as Cancel, leaves both the port and the pump untouched.
        /// </summary>
        private void ComShowAndConnect(SpCom com, MyCtrl ctrl)
        {
            var dlg = new SpComDlg(com, Lang.PS("通讯连上后将停止泵") + "\n" + Lang.PS("请将仪器上泵地址设置为1,否则将通讯失败"));
            com.Test = test;
            dlg.ConvertToPage();
            var r = dlg.ShowDialog();
            if (r == DialogResult.OK)
            {
                // The settings are copied before Open so a closed port opens with the chosen
                // values. Open is skipped when the port is already open.
                com.Port = dlg.Port; com.Baud = dlg.Baud; com.Parity = dlg.Parity;
                if (!com.IsOpen) com.Open();
                ctrl.InitComConn(true);
            }
            else if (r == DialogResult.No)
            {
                if (com.IsOpen) com.Close();
                ctrl.InitComConn(false);
            }
        }

        /// <summary>
        /// Uses Invoke so that it can be called from any thread and the list box is still updated
        /// on its UI thread. Invoke throws if the list box has no window handle yet, and that
        /// exception lands in the catch.
        /// </summary>
        private void AddMsg(WinMsgLog msg)
        {
            try
            {
                lbMsg.Invoke(new EventHandler((c, e) =>
                {
                    string msg_type = (msg.Type == WinMsgLog.MsgType.OPE ? Lang.PS("消息") : Lang.PS("错误"));
                    // Operation messages get the operation tag and every other type gets the error
                    // tag, producing "time [tag] <object> message". Inserting at index 0 keeps the
                    // newest entry on top.
                    var str = msg.Time + " [" + (msg.Type == WinMsgLog.MsgType.OPE ? Lang.PS("操作") : Lang.PS("错误")) +
                        "] <" + msg.Obj + "> " + msg.Message;
                    lbMsg.Items.Insert(0, str);
                }));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        private void pump1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ComShowAndConnect(com1, pump1);
                // UpdateText runs only if ComShowAndConnect returns without throwing. If the port
                // fails to open, the title keeps its previous text.
                UpdateText();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void pump2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ComShowAndConnect(com2, pump2);
                UpdateText();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets the control's data to defaults and redraws it. icFilePath is kept, so a
                // following Save writes the defaults over the last file if it still exists.
                pumpUC.DefaultUCData();
                pumpUC.InitData();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (openDlg.ShowDialog() == DialogResult.OK)
                {
                    var filePath = openDlg.FileName;
                    // The path is recorded before the file is read, so if reading throws,
                    // icFilePath and the label already show the chosen file.
                    lbFilePath.Text = icFilePath = filePath;
                    var methodData = configManage.GetDataFile(filePath);
                    // The file's DataSet is loaded into UcData, then UpdateDataByCtrls and
                    // InitData refresh the control from that data.
                    pumpUC.UcData.LoadUCData(methodData.DsData);
                    pumpUC.UpdateDataByCtrls();
                    pumpUC.InitData();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string filePath = null;
                // The remembered path is reused only while that file still exists on disk.
                // Otherwise the save dialog is shown, and cancelling it leaves filePath null, so
                // nothing is written.
                if (icFilePath == null || !File.Exists(icFilePath))
                {
                    if (saveDlg.ShowDialog() == DialogResult.OK)
                    {
                        filePath = saveDlg.FileName;
                    }
                }
                else
                {
                    filePath = icFilePath;
                }
                if (filePath != null)
                {
                    // ConvertToData pulls the edited values from the control into its data object
                    // before SaveIcSsFile writes them.
                    pumpUC.ConvertToData();
                    configManage.SaveIcSsFile(filePath, new List<MyBaseUC> { pumpUC });
                    lbFilePath.Text = icFilePath = filePath;
                    System.Windows.Forms.MessageBox.Show(Lang.PS("保存成功"));
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    var filePath = saveDlg.FileName;
                    pumpUC.ConvertToData();
                    configManage.SaveIcSsFile(filePath, new List<MyBaseUC> { pumpUC });
                    lbFilePath.Text = icFilePath = filePath;
                    System.Windows.Forms.MessageBox.Show(Lang.PS("保存成功"));
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void PumpForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Default data is built and displayed before the control is docked into the tab.
                // insManage.Init runs last and collects pump1 and pump2 from Ctrls into its pumps
                // list.
                pumpUC.DefaultUCData();
                pumpUC.InitData();
                pumpUC.Dock = DockStyle.Fill;
                tpPump.Controls.Add(pumpUC);
                insManage.Init(null);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void PumpForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // com1 is closed first. An exception there skips com2's Close and goes straight to
                // the catch.
                com1.Close();
                com2.Close();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Runs every 300 ms. Errors here are only logged, with no message box, so a
                // failure that repeats does not open a box on every tick.
                pumpUC.TimerUpdate();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }
    }
}
