/*
 * Autosampler settings page that mirrors an ASmplUCData_LC10tv4 object in its controls. It sends
 * commands through Ctrls[0], which must implement IUCASampler_LC10tv4. ConvertToPage copies data
 * into the controls and ConvertToData copies it back. Set pushes the data to the device from the
 * Set button and from Sample(true). The other buttons issue one-off commands: a two-click needle
 * tube change, a counted wash, and a move to a chosen vial.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SzCtrlLC10tv4.Data;
using SzIDataService.Service;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzUtil;

namespace SzCtrlLC10tv4.Win
{
    public class ASmplUC_LC10tv4 : MyBaseUC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private CheckBox cbNeedleDown;
        private NumericUpDown nudNeedleDown;
        private GroupBox gbSynSignal;
        private RadioButton rbActiveLow;
        private RadioButton rbActiveHigh;
        private Label lbLoopVolume;
        private Label lbSyrVolume;
        private ComboBox cbLoopVolume;
        private ComboBox cbSyrVolume;
        /// <summary>
        /// True between the first and second click of btnChangePipe; it decides whether the next
        /// click starts or resets the tube change.
        /// </summary>
        private bool bReset = false;
        private System.ComponentModel.IContainer components = null;
        private Button btnChangePipe;
        private Button btnVerification;
        private Button btnWash;
        private Button btnSet;
        private Button btnSwitch;
        private ComboBox cbVial;
        private GroupBox groupBox1;
        private GroupBox gbTakeMode;
        private RadioButton rbSlow;
        private RadioButton rbFast;

        public ASmplUC_LC10tv4(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            this.InitializeComponent();

            ucName = Lang.PS("自动进样器");
            ucData = new ASmplUCData_LC10tv4(ctrlService, id);

            cbLoopVolume.Items.Clear();
            // The items are boxed ints, so ConvertToPage can select them by value and
            // ConvertToData can parse their text back. DropDownList style limits the choice to
            // these values.
            cbLoopVolume.Items.AddRange(new object[]{2,5,10,20,50,100,200,500,1000,2000,5000});
            cbSyrVolume.Items.Clear();
            cbSyrVolume.Items.AddRange(new object[] { 100,250,500,2500});

            cbVial.Items.Clear();
            // Adds vials 1 to 50 (i + 1 for i = 0..49), the same range the sequence grid accepts.
            for (int i = 0; i < 50; i++)
                cbVial.Items.Add(i + 1);

            cbNeedleDown.Text = Lang.PS("针插入深度");

            gbTakeMode.Text = Lang.PS("吸样方式");
            rbFast.Text = Lang.PS("快");
            rbSlow.Text = Lang.PS("慢");
            gbSynSignal.Text = Lang.PS("同步信号");
            rbActiveHigh.Text = Lang.PS("高效");
            rbActiveLow.Text = Lang.PS("低效");


            lbLoopVolume.Text = Lang.PS("进样环");
            lbSyrVolume.Text = Lang.PS("注射器体积");

            btnChangePipe.Text = Lang.PS("换玻璃针管");
            btnWash.Text = Lang.PS("清洗");
            btnSet.Text = Lang.PS("设置");
            btnSwitch.Text = Lang.PS("转换到瓶");
        }


        /// <summary>
        /// The base handling runs first. Only on start is the stored ucData sent to the sampler, as
        /// it stands, without rereading the controls here.
        /// </summary>
        public override void Sample(bool start)
        {
            base.Sample(start);
            if (start)
            {
                try
                {
                    (Ctrls[0] as IUCASampler_LC10tv4).Set(ctrlsForm.InsManage, ucData as ASmplUCData_LC10tv4);

                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                    MessageBox.Show(ex.Message);
                }
            }
        }


        protected override void ConvertToPage()
        {
            ASmplUCData_LC10tv4 data = ucData as ASmplUCData_LC10tv4;

            ConvertToPage(data);
        }

        //将结果转化到数据区
        public override void ConvertToData()
        {
            // Each radio pair maps to 0 or 1 by its first button: rbActiveHigh checked gives
            // SynSignal 0 and anything else gives 1, and rbFast gives TakeMode 0 in the same way.
            ASmplUCData_LC10tv4 data = ucData as ASmplUCData_LC10tv4;

            data.NeedleDown = (int)nudNeedleDown.Value;
            data.CheckNeedleDown = cbNeedleDown.Checked;
            data.SynSignal = rbActiveHigh.Checked ? 0 : 1;
            data.TakeMode = rbFast.Checked ? 0 : 1;

            // Combo text such as "20" parses to 20. With no selection the text is empty, and
            // Int32.Parse throws a FormatException.
            data.LoopVolume = Int32.Parse(cbLoopVolume.Text);
            data.SyringVolume = Int32.Parse(cbSyrVolume.Text);
        }

        /// <summary>
        /// A value other than 0 or 1 leaves both buttons of a pair unchecked, and the next
        /// ConvertToData reads 1, so TakeMode 2 comes back as 1. nudNeedleDown keeps the default
        /// 0–100 range, so a NeedleDown outside it throws.
        /// </summary>
        private void ConvertToPage(ASmplUCData_LC10tv4 data)
        {
            nudNeedleDown.Value = data.NeedleDown;
            cbNeedleDown.Checked = data.CheckNeedleDown;
            rbFast.Checked = data.TakeMode == 0;
            rbSlow.Checked = data.TakeMode == 1;
            rbActiveHigh.Checked = data.SynSignal == 0;
            rbActiveLow.Checked = data.SynSignal == 1;

            cbLoopVolume.SelectedItem = data.LoopVolume;
            cbSyrVolume.SelectedItem = data.SyringVolume;
        }

        /// <summary>
        /// On the first click it calls ChangePipe(true) and relabels the button as reset. The
        /// second click calls ChangePipe(false) and restores the original caption.
        /// </summary>
        private void btnChangePipe_Click(object sender, EventArgs e)
        {
            try
            {
                if (!bReset)
                {
                    bReset = true;
                    (Ctrls[0] as IUCASampler_LC10tv4).ChangePipe(ctrlsForm.InsManage, true);
                    btnChangePipe.Text = Lang.PS("重置");
                }
                else
                {
                    bReset = false;
                    (Ctrls[0] as IUCASampler_LC10tv4).ChangePipe(ctrlsForm.InsManage, false);
                    btnChangePipe.Text = Lang.PS("换玻璃针管");
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
           
        }

        /// <summary>
        /// btnVerification is hidden in the designer, so this handler runs only if the button is
        /// made visible.
        /// </summary>
        private void btnVerification_Click(object sender, EventArgs e)
        {
            try
            {
                (Ctrls[0] as IUCASampler_LC10tv4).Verification(ctrlsForm.InsManage);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same wash flow as the panel's command button, but without a CheckOperate call first;
        /// cancelling the dialog sends nothing.
        /// </summary>
        private void btnWash_Click(object sender, EventArgs e)
        {
            try
            {
                WashDlg dlg = new WashDlg();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    int count = dlg.WashCount;
                    (Ctrls[0] as IUCASampler_LC10tv4).Wash(ctrlsForm.InsManage, count);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// ConvertToData runs first so the device gets the values currently shown. A parse failure
        /// there stops the call before Set.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                ConvertToData();
                ASmplUCData_LC10tv4 data = ucData as ASmplUCData_LC10tv4;
                (Ctrls[0] as IUCASampler_LC10tv4).Set(ctrlsForm.InsManage, data);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSwitch_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbVial.SelectedItem == null)
                    throw new Exception(Lang.PS("瓶号不能为空"));
                    
                // The unboxing cast holds because cbVial contains only the ints added in the
                // constructor.
                int vialNo = (int)cbVial.SelectedItem;
                (Ctrls[0] as IUCASampler_LC10tv4).Switch(ctrlsForm.InsManage, vialNo);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbNeedleDown = new System.Windows.Forms.CheckBox();
            this.nudNeedleDown = new System.Windows.Forms.NumericUpDown();
            this.gbSynSignal = new System.Windows.Forms.GroupBox();
            this.rbActiveLow = new System.Windows.Forms.RadioButton();
            this.rbActiveHigh = new System.Windows.Forms.RadioButton();
            this.lbLoopVolume = new System.Windows.Forms.Label();
            this.lbSyrVolume = new System.Windows.Forms.Label();
            this.cbLoopVolume = new System.Windows.Forms.ComboBox();
            this.cbSyrVolume = new System.Windows.Forms.ComboBox();
            this.btnChangePipe = new System.Windows.Forms.Button();
            this.btnVerification = new System.Windows.Forms.Button();
            this.btnWash = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnSwitch = new System.Windows.Forms.Button();
            this.cbVial = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbTakeMode = new System.Windows.Forms.GroupBox();
            this.rbSlow = new System.Windows.Forms.RadioButton();
            this.rbFast = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudNeedleDown)).BeginInit();
            this.gbSynSignal.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbTakeMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbNeedleDown
            // 
            this.cbNeedleDown.AutoSize = true;
            this.cbNeedleDown.Location = new System.Drawing.Point(21, 20);
            this.cbNeedleDown.Name = "cbNeedleDown";
            this.cbNeedleDown.Size = new System.Drawing.Size(84, 16);
            this.cbNeedleDown.TabIndex = 0;
            this.cbNeedleDown.Text = "NeedleDown";
            this.cbNeedleDown.UseVisualStyleBackColor = true;
            // 
            // nudNeedleDown
            // 
            this.nudNeedleDown.Location = new System.Drawing.Point(168, 19);
            this.nudNeedleDown.Name = "nudNeedleDown";
            this.nudNeedleDown.Size = new System.Drawing.Size(59, 21);
            this.nudNeedleDown.TabIndex = 1;

            // 
            // gbSynSignal
            // 
            this.gbSynSignal.Controls.Add(this.rbActiveLow);
            this.gbSynSignal.Controls.Add(this.rbActiveHigh);
            this.gbSynSignal.Location = new System.Drawing.Point(21, 114);
            this.gbSynSignal.Name = "gbSynSignal";
            this.gbSynSignal.Size = new System.Drawing.Size(214, 61);
            this.gbSynSignal.TabIndex = 2;
            this.gbSynSignal.TabStop = false;
            this.gbSynSignal.Text = "SynSignal";
            // 
            // rbActiveLow
            // 
            this.rbActiveLow.AutoSize = true;
            this.rbActiveLow.Location = new System.Drawing.Point(112, 26);
            this.rbActiveLow.Name = "rbActiveLow";
            this.rbActiveLow.Size = new System.Drawing.Size(77, 16);
            this.rbActiveLow.TabIndex = 0;
            this.rbActiveLow.TabStop = true;
            this.rbActiveLow.Text = "ActiveLow";
            this.rbActiveLow.UseVisualStyleBackColor = true;
            // 
            // rbActiveHigh
            // 
            this.rbActiveHigh.AutoSize = true;
            this.rbActiveHigh.Location = new System.Drawing.Point(7, 26);
            this.rbActiveHigh.Name = "rbActiveHigh";
            this.rbActiveHigh.Size = new System.Drawing.Size(83, 16);
            this.rbActiveHigh.TabIndex = 0;
            this.rbActiveHigh.TabStop = true;
            this.rbActiveHigh.Text = "ActiveHigh";
            this.rbActiveHigh.UseVisualStyleBackColor = true;
            // 
            // lbLoopVolume
            // 
            this.lbLoopVolume.AutoSize = true;
            this.lbLoopVolume.Location = new System.Drawing.Point(19, 203);
            this.lbLoopVolume.Name = "lbLoopVolume";
            this.lbLoopVolume.Size = new System.Drawing.Size(65, 12);
            this.lbLoopVolume.TabIndex = 3;
            this.lbLoopVolume.Text = "LoopVolume";
            // 
            // lbSyrVolume
            // 
            this.lbSyrVolume.AutoSize = true;
            this.lbSyrVolume.Location = new System.Drawing.Point(19, 230);
            this.lbSyrVolume.Name = "lbSyrVolume";
            this.lbSyrVolume.Size = new System.Drawing.Size(77, 12);
            this.lbSyrVolume.TabIndex = 3;
            this.lbSyrVolume.Text = "SyringVolume";
            // 
            // cbLoopVolume
            // 
            this.cbLoopVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLoopVolume.FormattingEnabled = true;
            this.cbLoopVolume.Location = new System.Drawing.Point(168, 200);
            this.cbLoopVolume.Name = "cbLoopVolume";
            this.cbLoopVolume.Size = new System.Drawing.Size(59, 20);
            this.cbLoopVolume.TabIndex = 4;
            // 
            // cbSyrVolume
            // 
            this.cbSyrVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSyrVolume.FormattingEnabled = true;
            this.cbSyrVolume.Location = new System.Drawing.Point(168, 227);
            this.cbSyrVolume.Name = "cbSyrVolume";
            this.cbSyrVolume.Size = new System.Drawing.Size(59, 20);
            this.cbSyrVolume.TabIndex = 4;
            // 
            // btnChangePipe
            // 
            this.btnChangePipe.Location = new System.Drawing.Point(280, 24);
            this.btnChangePipe.Name = "btnChangePipe";
            this.btnChangePipe.Size = new System.Drawing.Size(169, 23);
            this.btnChangePipe.TabIndex = 6;
            this.btnChangePipe.Text = "ChangePipe";
            this.btnChangePipe.UseVisualStyleBackColor = true;
            this.btnChangePipe.Click += new System.EventHandler(this.btnChangePipe_Click);
            // 
            // btnVerification
            // 
            this.btnVerification.Location = new System.Drawing.Point(357, 115);
            this.btnVerification.Name = "btnVerification";
            this.btnVerification.Size = new System.Drawing.Size(92, 23);
            this.btnVerification.TabIndex = 6;
            this.btnVerification.Text = "Verification";
            this.btnVerification.UseVisualStyleBackColor = true;
            this.btnVerification.Visible = false;
            this.btnVerification.Click += new System.EventHandler(this.btnVerification_Click);
            // 
            // btnWash
            // 
            this.btnWash.Location = new System.Drawing.Point(280, 53);
            this.btnWash.Name = "btnWash";
            this.btnWash.Size = new System.Drawing.Size(169, 23);
            this.btnWash.TabIndex = 6;
            this.btnWash.Text = "Wash";
            this.btnWash.UseVisualStyleBackColor = true;
            this.btnWash.Click += new System.EventHandler(this.btnWash_Click);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(72, 263);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 23);
            this.btnSet.TabIndex = 9;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnSwitch
            // 
            this.btnSwitch.Location = new System.Drawing.Point(357, 83);
            this.btnSwitch.Name = "btnSwitch";
            this.btnSwitch.Size = new System.Drawing.Size(92, 23);
            this.btnSwitch.TabIndex = 6;
            this.btnSwitch.Text = "Switch";
            this.btnSwitch.UseVisualStyleBackColor = true;
            this.btnSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
            // 
            // cbVial
            // 
            this.cbVial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVial.FormattingEnabled = true;
            this.cbVial.Location = new System.Drawing.Point(280, 85);
            this.cbVial.Name = "cbVial";
            this.cbVial.Size = new System.Drawing.Size(57, 20);
            this.cbVial.TabIndex = 10;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbNeedleDown);
            this.groupBox1.Controls.Add(this.nudNeedleDown);
            this.groupBox1.Controls.Add(this.btnSet);
            this.groupBox1.Controls.Add(this.gbTakeMode);
            this.groupBox1.Controls.Add(this.gbSynSignal);
            this.groupBox1.Controls.Add(this.lbLoopVolume);
            this.groupBox1.Controls.Add(this.lbSyrVolume);
            this.groupBox1.Controls.Add(this.cbLoopVolume);
            this.groupBox1.Controls.Add(this.cbSyrVolume);
            this.groupBox1.Location = new System.Drawing.Point(13, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 292);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // gbTakeMode
            // 
            this.gbTakeMode.Controls.Add(this.rbSlow);
            this.gbTakeMode.Controls.Add(this.rbFast);
            this.gbTakeMode.Location = new System.Drawing.Point(21, 46);
            this.gbTakeMode.Name = "gbTakeMode";
            this.gbTakeMode.Size = new System.Drawing.Size(214, 61);
            this.gbTakeMode.TabIndex = 2;
            this.gbTakeMode.TabStop = false;
            this.gbTakeMode.Text = "TakeMode";
            // 
            // rbSlow
            // 
            this.rbSlow.AutoSize = true;
            this.rbSlow.Location = new System.Drawing.Point(112, 26);
            this.rbSlow.Name = "rbSlow";
            this.rbSlow.Size = new System.Drawing.Size(47, 16);
            this.rbSlow.TabIndex = 0;
            this.rbSlow.TabStop = true;
            this.rbSlow.Text = "Slow";
            this.rbSlow.UseVisualStyleBackColor = true;
            // 
            // rbFast
            // 
            this.rbFast.AutoSize = true;
            this.rbFast.Location = new System.Drawing.Point(7, 26);
            this.rbFast.Name = "rbFast";
            this.rbFast.Size = new System.Drawing.Size(47, 16);
            this.rbFast.TabIndex = 0;
            this.rbFast.TabStop = true;
            this.rbFast.Text = "Fast";
            this.rbFast.UseVisualStyleBackColor = true;
            // 
            // ASmplUC_LC10tv4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbVial);
            this.Controls.Add(this.btnWash);
            this.Controls.Add(this.btnSwitch);
            this.Controls.Add(this.btnVerification);
            this.Controls.Add(this.btnChangePipe);
            this.Name = "ASmplUC_LC10tv4";
            this.Size = new System.Drawing.Size(461, 316);
            ((System.ComponentModel.ISupportInitialize)(this.nudNeedleDown)).EndInit();
            this.gbSynSignal.ResumeLayout(false);
            this.gbSynSignal.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbTakeMode.ResumeLayout(false);
            this.gbTakeMode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
