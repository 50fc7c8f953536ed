/*
 * Shows and edits calibration offsets, in millimetres, for a sampler's left tray, right tray and
 * wash station. The user types values into the spin boxes. A Move button sends one section's
 * coordinates, Save sends every input as one CaliPosData, and View asks the sampler for its stored
 * calibration and passes UpdateParams as the callback that fills the read-only labels. Every
 * action goes through ParentUC.Ctrls[0], cast to IUCASampler_LC680, together with
 * ParentUC.CtrlsForm.InsManage, so ParentUC must be set before any button is clicked. Failures in
 * the button handlers are logged and shown in a message box.
 */
using log4net;
using Newtonsoft.Json;
using Dalvanix;
using SzDataService;
using SzIDataService;
using CyroDor;
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace FenreLia.Win
{
    public class CaliPosDlg : Form
    {

        /// <summary>
        /// 日志对象
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stays null because the designer code adds no components, so Dispose only disposes it if
        /// that changes.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The nud* spin boxes and two check boxes hold the values to send. The lb*Value and
        /// lb*Checked labels only display what UpdateParams reads back.
        /// </summary>
        private GroupBox gbLeft;
        private CheckBox cbkLeftVial;
        private Label lbLeftZ;
        private Label lbLeftY;
        private Label lbLeftX;
        private GroupBox gbRight;
        private GroupBox gbWash;
        private NumericUpDown nudLeftZ;
        private NumericUpDown nudLeftY;
        private NumericUpDown nudLeftX;
        private Label lbLeftZValue;
        private Label lbLeftYValue;
        private Label lbLeftXValue;
        private Button btnView;
        private NumericUpDown nudLeftVial;
        private Label lbLeftVialValue;
        private Label lbLeftVial;
        private Label lbRightVialValue;
        private NumericUpDown nudRightZ;
        private Label lbRightX;
        private NumericUpDown nudRightY;
        private Label lbRightVial;
        private NumericUpDown nudRightVial;
        private Label lbRightXValue;
        private NumericUpDown nudRightX;
        private Label lbRightYValue;
        private CheckBox cbkRightVial;
        private Label lbRightZValue;
        private Label lbRightZ;
        private Label lbRightY;
        private NumericUpDown nudWashZ;
        private Label lbWashZ;
        private Label lbWashX;
        private Label lbWashZValue;
        private NumericUpDown nudWashX;
        private Label lbWashXValue;
        private Button btnSave;
        private Button btnLeftMove;
        private Button btnRightMove;
        private Button btnWashMove;
        private Label lbLeftVialChecked;
        private Label lbRightVialChecked;

        /// <summary>
        /// 父控件
        /// </summary>
        public ASmplUC_LC680 ParentUC { get; set; }

        /// <summary>
        /// InitializeComponent must run first because it creates every control that the following
        /// lines relabel.
        /// </summary>
        public CaliPosDlg()
        {
            InitializeComponent();

            gbLeft.Text = SzUtil.Lang.PS("左样品盘");
            gbRight.Text = SzUtil.Lang.PS("右样品盘");
            gbWash.Text = SzUtil.Lang.PS("清洗槽");
            this.Text = SzUtil.Lang.PS("校准位置");
            cbkLeftVial.Text = cbkRightVial.Text = SzUtil.Lang.PS("托盘小瓶检测");
            lbLeftVial.Text = lbRightVial.Text = SzUtil.Lang.PS("检测小瓶高度") + "[mm]";
            // PS fills {0} with the axis letter, and the "[mm]" unit is appended untranslated.
            lbLeftX.Text = SzUtil.Lang.PS("相对左{0}轴", "X") + "[mm]";
            lbLeftY.Text = SzUtil.Lang.PS("相对左{0}轴", "Y") + "[mm]";
            lbLeftZ.Text = SzUtil.Lang.PS("相对左{0}轴", "Z") + "[mm]";
            lbRightX.Text = SzUtil.Lang.PS("相对右{0}轴", "X") + "[mm]";
            lbRightY.Text = SzUtil.Lang.PS("相对右{0}轴", "Y") + "[mm]";
            lbRightZ.Text = SzUtil.Lang.PS("相对右{0}轴", "Z") + "[mm]";
            lbWashX.Text = SzUtil.Lang.PS("相对{0}轴", "X") + "[mm]";
            lbWashZ.Text = SzUtil.Lang.PS("相对{0}轴", "Z") + "[mm]";

            // Replaces the designer's "Value" placeholder so nothing is shown until a View
            // read-back arrives.
            lbLeftVialChecked.Text = lbRightVialChecked.Text = "";
            lbLeftVialValue.Text = lbLeftXValue.Text = lbLeftYValue.Text = lbLeftZValue.Text = "";
            lbRightVialValue.Text = lbRightXValue.Text = lbRightYValue.Text = lbRightZValue.Text = "";
            lbWashXValue.Text = lbWashZValue.Text = "";
            btnSave.Text = SzUtil.Lang.PS("保存");
            btnView.Text = SzUtil.Lang.PS("查看");
            btnLeftMove.Text = btnRightMove.Text = btnWashMove.Text = SzUtil.Lang.PS("移动");
        }

        /// <summary>
        /// Reads the sampler's CaliPos once, then writes each field into its label, using localized
        /// yes/no for the LC/RC flags. A null CaliPos blanks every label.
        /// </summary>
        private void UpdateParams()
        {
            //更新界面
            if (this.IsDisposed)
            {
                // Calling Invoke on a disposed control throws, so a callback arriving after the
                // dialog closes must stop here.
                return;
            }
            // Ctrls[0] must implement IUCASampler_LC680, or the as cast yields null and the
            // property access throws; nothing in this method catches it.
            Protocol_LC680_ASmpl.CaliPosData cp = (ParentUC.Ctrls[0] as IUCASampler_LC680).CaliPos;
            // Each write goes through the label's Invoke, so this method may run on a non-UI
            // thread; each call waits for the UI thread to finish it.
            lbLeftVialChecked.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbLeftVialChecked.Text = cp == null ? "" : (cp.LC ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否")); }));
            lbLeftVialValue.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbLeftVialValue.Text = cp == null ? "" : (cp.LH + ""); }));
            lbLeftXValue.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbLeftXValue.Text = cp == null ? "" : (cp.LX + ""); }));
            lbLeftYValue.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbLeftYValue.Text = cp == null ? "" : (cp.LY + ""); }));
            lbLeftZValue.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbLeftZValue.Text = cp == null ? "" : (cp.LZ + ""); }));
            lbRightVialChecked.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbRightVialChecked.Text = cp == null ? "" : (cp.RC ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否")); }));
            lbRightVialValue.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbRightVialValue.Text = cp == null ? "" : (cp.RH + ""); }));
            lbRightXValue.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbRightXValue.Text = cp == null ? "" : (cp.RX + ""); }));
            lbRightYValue.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbRightYValue.Text = cp == null ? "" : (cp.RY + ""); }));
            lbRightZValue.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbRightZValue.Text = cp == null ? "" : (cp.RZ + ""); }));
            lbWashXValue.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbWashXValue.Text = cp == null ? "" : (cp.CX + ""); }));
            lbWashZValue.Invoke(new EventHandler(delegate (object obj, EventArgs args) { lbWashZValue.Text = cp == null ? "" : (cp.CZ + ""); }));
        }

        /// <summary>
        /// Passes UpdateParams as the update delegate, so the labels refresh only when the sampler
        /// calls it back. Only exceptions thrown synchronously by ViewCaliPos reach this catch.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                //查看
                (ParentUC.Ctrls[0] as IUCASampler_LC680).ViewCaliPos(ParentUC.CtrlsForm.InsManage, new SelbeRo.CtrlUC.DelegateUpdateUC(UpdateParams));
            }
            catch (Exception ex)
            {
                // Logs the message and stack separately, then shows the message to the user.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the data from the input controls, not from the read-back labels, so unsaved edits
        /// are what gets written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                //保存
                Protocol_LC680_ASmpl.CaliPosData cp = new Protocol_LC680_ASmpl.CaliPosData()
                {
                    LX = float.Parse(nudLeftX.Value.ToString()),
                    LY = float.Parse(nudLeftY.Value.ToString()),
                    LZ = float.Parse(nudLeftZ.Value.ToString()),
                    RX = float.Parse(nudRightX.Value.ToString()),
                    RY = float.Parse(nudRightY.Value.ToString()),
                    RZ = float.Parse(nudRightZ.Value.ToString()),
                    CX = float.Parse(nudWashX.Value.ToString()),
                    CZ = float.Parse(nudWashZ.Value.ToString()),
                    LC = cbkLeftVial.Checked,
                    LH = (int)nudLeftVial.Value,
                    RC = cbkRightVial.Checked,
                    RH = (int)nudRightVial.Value
                };
                (ParentUC.Ctrls[0] as IUCASampler_LC680).SaveCaliPos(ParentUC.CtrlsForm.InsManage, cp);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends only the left tray's X/Y/Z to the sampler; it does not save them.
        /// </summary>
        private void btnLeftMove_Click(object sender, EventArgs e)
        {
            try
            {
                //左样品盘
                float x = float.Parse(nudLeftX.Value.ToString());
                float y = float.Parse(nudLeftY.Value.ToString());
                float z = float.Parse(nudLeftZ.Value.ToString());
                (ParentUC.Ctrls[0] as IUCASampler_LC680).MoveCaliPosLeft(ParentUC.CtrlsForm.InsManage, x, y, z);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same as the left move, using the right tray's inputs and MoveCaliPosRight.
        /// </summary>
        private void btnRightMove_Click(object sender, EventArgs e)
        {
            try
            {
                //右样品盘
                float x = float.Parse(nudRightX.Value.ToString());
                float y = float.Parse(nudRightY.Value.ToString());
                float z = float.Parse(nudRightZ.Value.ToString());
                (ParentUC.Ctrls[0] as IUCASampler_LC680).MoveCaliPosRight(ParentUC.CtrlsForm.InsManage, x, y, z);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// The wash station has no Y input, so only X and Z are sent.
        /// </summary>
        private void btnWashMove_Click(object sender, EventArgs e)
        {
            try
            {
                //清洗槽
                float x = float.Parse(nudWashX.Value.ToString());
                float z = float.Parse(nudWashZ.Value.ToString());
                (ParentUC.Ctrls[0] as IUCASampler_LC680).MoveCaliPosWash(ParentUC.CtrlsForm.InsManage, x, z);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Standard Form disposal; child controls are disposed by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Every spin box gets DecimalPlaces 1 and Maximum new decimal({9999,0,0,65536}). The
        /// fourth int holds scale 1 in bits 16–23, so the maximum is 999.9, and with the default
        /// minimum the range is 0 to 999.9 mm. The SuspendLayout and BeginInit calls here are
        /// paired with ResumeLayout and EndInit at the end, so layout and value checks run once
        /// after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbLeft = new System.Windows.Forms.GroupBox();
            this.btnLeftMove = new System.Windows.Forms.Button();
            this.nudLeftZ = new System.Windows.Forms.NumericUpDown();
            this.nudLeftY = new System.Windows.Forms.NumericUpDown();
            this.nudLeftVial = new System.Windows.Forms.NumericUpDown();
            this.nudLeftX = new System.Windows.Forms.NumericUpDown();
            this.cbkLeftVial = new System.Windows.Forms.CheckBox();
            this.lbLeftZ = new System.Windows.Forms.Label();
            this.lbLeftY = new System.Windows.Forms.Label();
            this.lbLeftZValue = new System.Windows.Forms.Label();
            this.lbLeftYValue = new System.Windows.Forms.Label();
            this.lbLeftVialChecked = new System.Windows.Forms.Label();
            this.lbLeftVialValue = new System.Windows.Forms.Label();
            this.lbLeftXValue = new System.Windows.Forms.Label();
            this.lbLeftVial = new System.Windows.Forms.Label();
            this.lbLeftX = new System.Windows.Forms.Label();
            this.gbRight = new System.Windows.Forms.GroupBox();
            this.btnRightMove = new System.Windows.Forms.Button();
            this.lbRightVialValue = new System.Windows.Forms.Label();
            this.nudRightZ = new System.Windows.Forms.NumericUpDown();
            this.lbRightX = new System.Windows.Forms.Label();
            this.nudRightY = new System.Windows.Forms.NumericUpDown();
            this.lbRightVial = new System.Windows.Forms.Label();
            this.nudRightVial = new System.Windows.Forms.NumericUpDown();
            this.lbRightXValue = new System.Windows.Forms.Label();
            this.nudRightX = new System.Windows.Forms.NumericUpDown();
            this.lbRightYValue = new System.Windows.Forms.Label();
            this.lbRightVialChecked = new System.Windows.Forms.Label();
            this.cbkRightVial = new System.Windows.Forms.CheckBox();
            this.lbRightZValue = new System.Windows.Forms.Label();
            this.lbRightZ = new System.Windows.Forms.Label();
            this.lbRightY = new System.Windows.Forms.Label();
            this.gbWash = new System.Windows.Forms.GroupBox();
            this.btnWashMove = new System.Windows.Forms.Button();
            this.nudWashZ = new System.Windows.Forms.NumericUpDown();
            this.lbWashZ = new System.Windows.Forms.Label();
            this.lbWashX = new System.Windows.Forms.Label();
            this.lbWashZValue = new System.Windows.Forms.Label();
            this.nudWashX = new System.Windows.Forms.NumericUpDown();
            this.lbWashXValue = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.gbLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftVial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftX)).BeginInit();
            this.gbRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightVial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightX)).BeginInit();
            this.gbWash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWashZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWashX)).BeginInit();
            this.SuspendLayout();
            // 
            // gbLeft
            // 
            this.gbLeft.Controls.Add(this.btnLeftMove);
            this.gbLeft.Controls.Add(this.nudLeftZ);
            this.gbLeft.Controls.Add(this.nudLeftY);
            this.gbLeft.Controls.Add(this.nudLeftVial);
            this.gbLeft.Controls.Add(this.nudLeftX);
            this.gbLeft.Controls.Add(this.cbkLeftVial);
            this.gbLeft.Controls.Add(this.lbLeftZ);
            this.gbLeft.Controls.Add(this.lbLeftY);
            this.gbLeft.Controls.Add(this.lbLeftZValue);
            this.gbLeft.Controls.Add(this.lbLeftYValue);
            this.gbLeft.Controls.Add(this.lbLeftVialChecked);
            this.gbLeft.Controls.Add(this.lbLeftVialValue);
            this.gbLeft.Controls.Add(this.lbLeftXValue);
            this.gbLeft.Controls.Add(this.lbLeftVial);
            this.gbLeft.Controls.Add(this.lbLeftX);
            this.gbLeft.Location = new System.Drawing.Point(22, 24);
            this.gbLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbLeft.Name = "gbLeft";
            this.gbLeft.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbLeft.Size = new System.Drawing.Size(307, 308);
            this.gbLeft.TabIndex = 0;
            this.gbLeft.TabStop = false;
            this.gbLeft.Text = "Left";
            // 
            // btnLeftMove
            // 
            this.btnLeftMove.Location = new System.Drawing.Point(121, 252);
            this.btnLeftMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnLeftMove.Name = "btnLeftMove";
            this.btnLeftMove.Size = new System.Drawing.Size(79, 32);
            this.btnLeftMove.TabIndex = 3;
            this.btnLeftMove.Text = "Move";
            this.btnLeftMove.UseVisualStyleBackColor = true;
            this.btnLeftMove.Click += new System.EventHandler(this.btnLeftMove_Click);
            // 
            // nudLeftZ
            // 
            this.nudLeftZ.DecimalPlaces = 1;
            this.nudLeftZ.Location = new System.Drawing.Point(142, 193);
            this.nudLeftZ.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudLeftZ.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudLeftZ.Name = "nudLeftZ";
            this.nudLeftZ.Size = new System.Drawing.Size(90, 25);
            this.nudLeftZ.TabIndex = 2;
            // 
            // nudLeftY
            // 
            this.nudLeftY.DecimalPlaces = 1;
            this.nudLeftY.Location = new System.Drawing.Point(142, 157);
            this.nudLeftY.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudLeftY.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudLeftY.Name = "nudLeftY";
            this.nudLeftY.Size = new System.Drawing.Size(90, 25);
            this.nudLeftY.TabIndex = 2;
            // 
            // nudLeftVial
            // 
            this.nudLeftVial.DecimalPlaces = 1;
            this.nudLeftVial.Location = new System.Drawing.Point(142, 82);
            this.nudLeftVial.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudLeftVial.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudLeftVial.Name = "nudLeftVial";
            this.nudLeftVial.Size = new System.Drawing.Size(90, 25);
            this.nudLeftVial.TabIndex = 2;
            // 
            // nudLeftX
            // 
            this.nudLeftX.DecimalPlaces = 1;
            this.nudLeftX.Location = new System.Drawing.Point(142, 120);
            this.nudLeftX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudLeftX.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudLeftX.Name = "nudLeftX";
            this.nudLeftX.Size = new System.Drawing.Size(90, 25);
            this.nudLeftX.TabIndex = 2;
            // 
            // cbkLeftVial
            // 
            this.cbkLeftVial.AutoSize = true;
            this.cbkLeftVial.Location = new System.Drawing.Point(9, 37);
            this.cbkLeftVial.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbkLeftVial.Name = "cbkLeftVial";
            this.cbkLeftVial.Size = new System.Drawing.Size(61, 19);
            this.cbkLeftVial.TabIndex = 1;
            this.cbkLeftVial.Text = "Vial";
            this.cbkLeftVial.UseVisualStyleBackColor = true;
            // 
            // lbLeftZ
            // 
            this.lbLeftZ.AutoSize = true;
            this.lbLeftZ.Location = new System.Drawing.Point(5, 198);
            this.lbLeftZ.Name = "lbLeftZ";
            this.lbLeftZ.Size = new System.Drawing.Size(15, 15);
            this.lbLeftZ.TabIndex = 0;
            this.lbLeftZ.Text = "Z";
            // 
            // lbLeftY
            // 
            this.lbLeftY.AutoSize = true;
            this.lbLeftY.Location = new System.Drawing.Point(5, 162);
            this.lbLeftY.Name = "lbLeftY";
            this.lbLeftY.Size = new System.Drawing.Size(15, 15);
            this.lbLeftY.TabIndex = 0;
            this.lbLeftY.Text = "Y";
            // 
            // lbLeftZValue
            // 
            this.lbLeftZValue.AutoSize = true;
            this.lbLeftZValue.Location = new System.Drawing.Point(246, 198);
            this.lbLeftZValue.Name = "lbLeftZValue";
            this.lbLeftZValue.Size = new System.Drawing.Size(47, 15);
            this.lbLeftZValue.TabIndex = 0;
            this.lbLeftZValue.Text = "Value";
            // 
            // lbLeftYValue
            // 
            this.lbLeftYValue.AutoSize = true;
            this.lbLeftYValue.Location = new System.Drawing.Point(246, 159);
            this.lbLeftYValue.Name = "lbLeftYValue";
            this.lbLeftYValue.Size = new System.Drawing.Size(47, 15);
            this.lbLeftYValue.TabIndex = 0;
            this.lbLeftYValue.Text = "Value";
            // 
            // lbLeftVialChecked
            // 
            this.lbLeftVialChecked.AutoSize = true;
            this.lbLeftVialChecked.Location = new System.Drawing.Point(246, 41);
            this.lbLeftVialChecked.Name = "lbLeftVialChecked";
            this.lbLeftVialChecked.Size = new System.Drawing.Size(47, 15);
            this.lbLeftVialChecked.TabIndex = 0;
            this.lbLeftVialChecked.Text = "Value";
            // 
            // lbLeftVialValue
            // 
            this.lbLeftVialValue.AutoSize = true;
            this.lbLeftVialValue.Location = new System.Drawing.Point(246, 87);
            this.lbLeftVialValue.Name = "lbLeftVialValue";
            this.lbLeftVialValue.Size = new System.Drawing.Size(47, 15);
            this.lbLeftVialValue.TabIndex = 0;
            this.lbLeftVialValue.Text = "Value";
            // 
            // lbLeftXValue
            // 
            this.lbLeftXValue.AutoSize = true;
            this.lbLeftXValue.Location = new System.Drawing.Point(246, 125);
            this.lbLeftXValue.Name = "lbLeftXValue";
            this.lbLeftXValue.Size = new System.Drawing.Size(47, 15);
            this.lbLeftXValue.TabIndex = 0;
            this.lbLeftXValue.Text = "Value";
            // 
            // lbLeftVial
            // 
            this.lbLeftVial.AutoSize = true;
            this.lbLeftVial.Location = new System.Drawing.Point(6, 87);
            this.lbLeftVial.Name = "lbLeftVial";
            this.lbLeftVial.Size = new System.Drawing.Size(39, 15);
            this.lbLeftVial.TabIndex = 0;
            this.lbLeftVial.Text = "Vial";
            // 
            // lbLeftX
            // 
            this.lbLeftX.AutoSize = true;
            this.lbLeftX.Location = new System.Drawing.Point(6, 125);
            this.lbLeftX.Name = "lbLeftX";
            this.lbLeftX.Size = new System.Drawing.Size(15, 15);
            this.lbLeftX.TabIndex = 0;
            this.lbLeftX.Text = "X";
            // 
            // gbRight
            // 
            this.gbRight.Controls.Add(this.btnRightMove);
            this.gbRight.Controls.Add(this.lbRightVialValue);
            this.gbRight.Controls.Add(this.nudRightZ);
            this.gbRight.Controls.Add(this.lbRightX);
            this.gbRight.Controls.Add(this.nudRightY);
            this.gbRight.Controls.Add(this.lbRightVial);
            this.gbRight.Controls.Add(this.nudRightVial);
            this.gbRight.Controls.Add(this.lbRightXValue);
            this.gbRight.Controls.Add(this.nudRightX);
            this.gbRight.Controls.Add(this.lbRightYValue);
            this.gbRight.Controls.Add(this.lbRightVialChecked);
            this.gbRight.Controls.Add(this.cbkRightVial);
            this.gbRight.Controls.Add(this.lbRightZValue);
            this.gbRight.Controls.Add(this.lbRightZ);
            this.gbRight.Controls.Add(this.lbRightY);
            this.gbRight.Location = new System.Drawing.Point(350, 24);
            this.gbRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbRight.Name = "gbRight";
            this.gbRight.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbRight.Size = new System.Drawing.Size(314, 308);
            this.gbRight.TabIndex = 0;
            this.gbRight.TabStop = false;
            this.gbRight.Text = "Right";
            // 
            // btnRightMove
            // 
            this.btnRightMove.Location = new System.Drawing.Point(125, 252);
            this.btnRightMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRightMove.Name = "btnRightMove";
            this.btnRightMove.Size = new System.Drawing.Size(79, 32);
            this.btnRightMove.TabIndex = 3;
            this.btnRightMove.Text = "Move";
            this.btnRightMove.UseVisualStyleBackColor = true;
            this.btnRightMove.Click += new System.EventHandler(this.btnRightMove_Click);
            // 
            // lbRightVialValue
            // 
            this.lbRightVialValue.AutoSize = true;
            this.lbRightVialValue.Location = new System.Drawing.Point(255, 87);
            this.lbRightVialValue.Name = "lbRightVialValue";
            this.lbRightVialValue.Size = new System.Drawing.Size(47, 15);
            this.lbRightVialValue.TabIndex = 0;
            this.lbRightVialValue.Text = "Value";
            // 
            // nudRightZ
            // 
            this.nudRightZ.DecimalPlaces = 1;
            this.nudRightZ.Location = new System.Drawing.Point(150, 193);
            this.nudRightZ.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudRightZ.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudRightZ.Name = "nudRightZ";
            this.nudRightZ.Size = new System.Drawing.Size(95, 25);
            this.nudRightZ.TabIndex = 2;
            // 
            // lbRightX
            // 
            this.lbRightX.AutoSize = true;
            this.lbRightX.Location = new System.Drawing.Point(11, 125);
            this.lbRightX.Name = "lbRightX";
            this.lbRightX.Size = new System.Drawing.Size(15, 15);
            this.lbRightX.TabIndex = 0;
            this.lbRightX.Text = "X";
            // 
            // nudRightY
            // 
            this.nudRightY.DecimalPlaces = 1;
            this.nudRightY.Location = new System.Drawing.Point(150, 157);
            this.nudRightY.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudRightY.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudRightY.Name = "nudRightY";
            this.nudRightY.Size = new System.Drawing.Size(95, 25);
            this.nudRightY.TabIndex = 2;
            // 
            // lbRightVial
            // 
            this.lbRightVial.AutoSize = true;
            this.lbRightVial.Location = new System.Drawing.Point(11, 87);
            this.lbRightVial.Name = "lbRightVial";
            this.lbRightVial.Size = new System.Drawing.Size(39, 15);
            this.lbRightVial.TabIndex = 0;
            this.lbRightVial.Text = "Vial";
            // 
            // nudRightVial
            // 
            this.nudRightVial.DecimalPlaces = 1;
            this.nudRightVial.Location = new System.Drawing.Point(150, 82);
            this.nudRightVial.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudRightVial.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudRightVial.Name = "nudRightVial";
            this.nudRightVial.Size = new System.Drawing.Size(95, 25);
            this.nudRightVial.TabIndex = 2;
            // 
            // lbRightXValue
            // 
            this.lbRightXValue.AutoSize = true;
            this.lbRightXValue.Location = new System.Drawing.Point(255, 125);
            this.lbRightXValue.Name = "lbRightXValue";
            this.lbRightXValue.Size = new System.Drawing.Size(47, 15);
            this.lbRightXValue.TabIndex = 0;
            this.lbRightXValue.Text = "Value";
            // 
            // nudRightX
            // 
            this.nudRightX.DecimalPlaces = 1;
            this.nudRightX.Location = new System.Drawing.Point(150, 120);
            this.nudRightX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudRightX.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudRightX.Name = "nudRightX";
            this.nudRightX.Size = new System.Drawing.Size(95, 25);
            this.nudRightX.TabIndex = 2;
            // 
            // lbRightYValue
            // 
            this.lbRightYValue.AutoSize = true;
            this.lbRightYValue.Location = new System.Drawing.Point(255, 159);
            this.lbRightYValue.Name = "lbRightYValue";
            this.lbRightYValue.Size = new System.Drawing.Size(47, 15);
            this.lbRightYValue.TabIndex = 0;
            this.lbRightYValue.Text = "Value";
            // 
            // lbRightVialChecked
            // 
            this.lbRightVialChecked.AutoSize = true;
            this.lbRightVialChecked.Location = new System.Drawing.Point(251, 37);
            this.lbRightVialChecked.Name = "lbRightVialChecked";
            this.lbRightVialChecked.Size = new System.Drawing.Size(47, 15);
            this.lbRightVialChecked.TabIndex = 0;
            this.lbRightVialChecked.Text = "Value";
            // 
            // cbkRightVial
            // 
            this.cbkRightVial.AutoSize = true;
            this.cbkRightVial.Location = new System.Drawing.Point(13, 37);
            this.cbkRightVial.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbkRightVial.Name = "cbkRightVial";
            this.cbkRightVial.Size = new System.Drawing.Size(61, 19);
            this.cbkRightVial.TabIndex = 1;
            this.cbkRightVial.Text = "Vial";
            this.cbkRightVial.UseVisualStyleBackColor = true;
            // 
            // lbRightZValue
            // 
            this.lbRightZValue.AutoSize = true;
            this.lbRightZValue.Location = new System.Drawing.Point(255, 198);
            this.lbRightZValue.Name = "lbRightZValue";
            this.lbRightZValue.Size = new System.Drawing.Size(47, 15);
            this.lbRightZValue.TabIndex = 0;
            this.lbRightZValue.Text = "Value";
            // 
            // lbRightZ
            // 
            this.lbRightZ.AutoSize = true;
            this.lbRightZ.Location = new System.Drawing.Point(10, 198);
            this.lbRightZ.Name = "lbRightZ";
            this.lbRightZ.Size = new System.Drawing.Size(15, 15);
            this.lbRightZ.TabIndex = 0;
            this.lbRightZ.Text = "Z";
            // 
            // lbRightY
            // 
            this.lbRightY.AutoSize = true;
            this.lbRightY.Location = new System.Drawing.Point(10, 162);
            this.lbRightY.Name = "lbRightY";
            this.lbRightY.Size = new System.Drawing.Size(15, 15);
            this.lbRightY.TabIndex = 0;
            this.lbRightY.Text = "Y";
            // 
            // gbWash
            // 
            this.gbWash.Controls.Add(this.btnWashMove);
            this.gbWash.Controls.Add(this.nudWashZ);
            this.gbWash.Controls.Add(this.lbWashZ);
            this.gbWash.Controls.Add(this.lbWashX);
            this.gbWash.Controls.Add(this.lbWashZValue);
            this.gbWash.Controls.Add(this.nudWashX);
            this.gbWash.Controls.Add(this.lbWashXValue);
            this.gbWash.Location = new System.Drawing.Point(688, 24);
            this.gbWash.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbWash.Name = "gbWash";
            this.gbWash.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbWash.Size = new System.Drawing.Size(297, 202);
            this.gbWash.TabIndex = 0;
            this.gbWash.TabStop = false;
            this.gbWash.Text = "Wash";
            // 
            // btnWashMove
            // 
            this.btnWashMove.Location = new System.Drawing.Point(120, 145);
            this.btnWashMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnWashMove.Name = "btnWashMove";
            this.btnWashMove.Size = new System.Drawing.Size(79, 32);
            this.btnWashMove.TabIndex = 3;
            this.btnWashMove.Text = "Move";
            this.btnWashMove.UseVisualStyleBackColor = true;
            this.btnWashMove.Click += new System.EventHandler(this.btnWashMove_Click);
            // 
            // nudWashZ
            // 
            this.nudWashZ.DecimalPlaces = 1;
            this.nudWashZ.Location = new System.Drawing.Point(120, 82);
            this.nudWashZ.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudWashZ.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudWashZ.Name = "nudWashZ";
            this.nudWashZ.Size = new System.Drawing.Size(107, 25);
            this.nudWashZ.TabIndex = 2;
            // 
            // lbWashZ
            // 
            this.lbWashZ.AutoSize = true;
            this.lbWashZ.Location = new System.Drawing.Point(4, 87);
            this.lbWashZ.Name = "lbWashZ";
            this.lbWashZ.Size = new System.Drawing.Size(15, 15);
            this.lbWashZ.TabIndex = 0;
            this.lbWashZ.Text = "Z";
            // 
            // lbWashX
            // 
            this.lbWashX.AutoSize = true;
            this.lbWashX.Location = new System.Drawing.Point(5, 52);
            this.lbWashX.Name = "lbWashX";
            this.lbWashX.Size = new System.Drawing.Size(15, 15);
            this.lbWashX.TabIndex = 0;
            this.lbWashX.Text = "X";
            // 
            // lbWashZValue
            // 
            this.lbWashZValue.AutoSize = true;
            this.lbWashZValue.Location = new System.Drawing.Point(245, 87);
            this.lbWashZValue.Name = "lbWashZValue";
            this.lbWashZValue.Size = new System.Drawing.Size(47, 15);
            this.lbWashZValue.TabIndex = 0;
            this.lbWashZValue.Text = "Value";
            // 
            // nudWashX
            // 
            this.nudWashX.DecimalPlaces = 1;
            this.nudWashX.Location = new System.Drawing.Point(120, 47);
            this.nudWashX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudWashX.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudWashX.Name = "nudWashX";
            this.nudWashX.Size = new System.Drawing.Size(107, 25);
            this.nudWashX.TabIndex = 2;
            // 
            // lbWashXValue
            // 
            this.lbWashXValue.AutoSize = true;
            this.lbWashXValue.Location = new System.Drawing.Point(245, 52);
            this.lbWashXValue.Name = "lbWashXValue";
            this.lbWashXValue.Size = new System.Drawing.Size(47, 15);
            this.lbWashXValue.TabIndex = 0;
            this.lbWashXValue.Text = "Value";
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(424, 349);
            this.btnView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(79, 32);
            this.btnView.TabIndex = 3;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(523, 349);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(79, 32);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // CaliPosDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 429);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.gbWash);
            this.Controls.Add(this.gbRight);
            this.Controls.Add(this.gbLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "CaliPosDlg";
            this.Text = "CaliPosDlg";
            this.gbLeft.ResumeLayout(false);
            this.gbLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftVial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftX)).EndInit();
            this.gbRight.ResumeLayout(false);
            this.gbRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightVial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightX)).EndInit();
            this.gbWash.ResumeLayout(false);
            this.gbWash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWashZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWashX)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
