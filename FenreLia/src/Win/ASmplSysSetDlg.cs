using System;
using System.Windows.Forms;
using SelbeRo.Manage;

namespace FenreLia.Win
{
    public class ASmplSysSetDlg : Form
    {
        /// <summary>
        /// Logger named after this dialog type; it is used only when applying settings fails.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private InstruManage insManage;

        private IUCASampler_LC680 ctrl;
        
        private System.Windows.Forms.Button btnSysSet;
        private System.Windows.Forms.ComboBox cbCleanNum;
        private System.Windows.Forms.ComboBox cbPumpSpec;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbCleanNum;
        private System.Windows.Forms.Label lbPumpSpec;
        private System.Windows.Forms.Label lbRingSpec;
        private System.Windows.Forms.NumericUpDown nudRingSpec;

        /// <summary>
        /// Holds the settings passed in. It is replaced by the applied values only after the device
        /// call succeeds, so callers read it once the dialog returns OK.
        /// </summary>
        public Data.SysBean SaveSys { get; set; }

        /// <summary>
        /// Builds only the controls, leaving insManage, ctrl and SaveSys unset.
        /// </summary>
        public ASmplSysSetDlg()
        {
            InitializeComponent();
        }

        public ASmplSysSetDlg(InstruManage insManage, Data.SysBean sys, IUCASampler_LC680 ctrl)
        {
            InitializeComponent();

            this.insManage = insManage;
            this.ctrl = ctrl;

            this.SaveSys = sys;

            this.Text = SzUtil.Lang.PS("系统设置");

            // 系统设置赋值
            this.cbPumpSpec.Items.Clear();
            // Items are boxed ints, so ConvertToPage selects by value and ConvertToSysBean can
            // unbox them with an int cast.
            this.cbPumpSpec.Items.AddRange(new object[] { 125, 250, 500, 1000, 5000 });
            this.cbCleanNum.Items.Clear();
            this.cbCleanNum.Items.AddRange(new object[] { 1, 2 });

            this.lbRingSpec.Text = SzUtil.Lang.PS("定量环规格") + "[ul]";
            this.lbPumpSpec.Text = SzUtil.Lang.PS("注射泵规格");
            this.lbCleanNum.Text = SzUtil.Lang.PS("清洗槽个数");
            this.btnSysSet.Text = SzUtil.Lang.PS("设置并保存");
            // Must run after the item lists are filled, since SelectedItem only takes a value
            // already present in Items; a value not in the list leaves no selection.
            ConvertToPage(sys);
         }

        /// <summary>
        /// 把设定值，转换成界面的值。
        /// </summary>
        /// <param name="sys"></param>
        private void ConvertToPage(Data.SysBean sys)
        {
            // The spinner accepts 0 to 1000 (Maximum is set in InitializeComponent), and a value
            // outside that range throws here.
            this.nudRingSpec.Value = sys.RingSpec;
            this.cbPumpSpec.SelectedItem = sys.PumpSpec;
            this.cbCleanNum.SelectedItem = sys.CleanNum;
        }

        /// <summary>
        /// 取得界面值
        /// </summary>
        /// <returns></returns>
        private Data.SysBean ConvertToSysBean()
        {
            Data.SysBean sys = new Data.SysBean
            {
                RingSpec = (int)this.nudRingSpec.Value,
                PumpSpec = (int)this.cbPumpSpec.SelectedItem,
                CleanNum = (int)this.cbCleanNum.SelectedItem,
            };
            return sys;
        }

        private void btnSysSet_Click(object sender, EventArgs e)
        {
            try
            {
                Data.SysBean tmp = ConvertToSysBean();

                // The device is updated first, so if SetSys throws, SaveSys keeps its old value
                // and the dialog stays open.
                this.ctrl.SetSys(this.insManage, tmp);

                SaveSys = tmp;

                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Message and stack trace are logged separately; the user sees only the message.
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

        /// <summary>
        /// Texts set here are fallbacks, since the parameterised constructor overwrites the
        /// captions with translated strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSysSet = new System.Windows.Forms.Button();
            this.cbCleanNum = new System.Windows.Forms.ComboBox();
            this.cbPumpSpec = new System.Windows.Forms.ComboBox();
            this.lbCleanNum = new System.Windows.Forms.Label();
            this.lbPumpSpec = new System.Windows.Forms.Label();
            this.lbRingSpec = new System.Windows.Forms.Label();
            this.nudRingSpec = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudRingSpec)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSysSet
            // 
            this.btnSysSet.Location = new System.Drawing.Point(103, 193);
            this.btnSysSet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSysSet.Name = "btnSysSet";
            this.btnSysSet.Size = new System.Drawing.Size(115, 35);
            this.btnSysSet.TabIndex = 10;
            this.btnSysSet.Text = "Set";
            this.btnSysSet.UseVisualStyleBackColor = true;
            this.btnSysSet.Click += new System.EventHandler(this.btnSysSet_Click);
            // 
            // cbCleanNum
            // 
            this.cbCleanNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCleanNum.FormattingEnabled = true;
            this.cbCleanNum.Location = new System.Drawing.Point(182, 145);
            this.cbCleanNum.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbCleanNum.Name = "cbCleanNum";
            this.cbCleanNum.Size = new System.Drawing.Size(108, 23);
            this.cbCleanNum.TabIndex = 7;
            // 
            // cbPumpSpec
            // 
            this.cbPumpSpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPumpSpec.FormattingEnabled = true;
            this.cbPumpSpec.Location = new System.Drawing.Point(182, 105);
            this.cbPumpSpec.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbPumpSpec.Name = "cbPumpSpec";
            this.cbPumpSpec.Size = new System.Drawing.Size(108, 23);
            this.cbPumpSpec.TabIndex = 8;
            // 
            // lbCleanNum
            // 
            this.lbCleanNum.AutoSize = true;
            this.lbCleanNum.Location = new System.Drawing.Point(41, 149);
            this.lbCleanNum.Name = "lbCleanNum";
            this.lbCleanNum.Size = new System.Drawing.Size(71, 15);
            this.lbCleanNum.TabIndex = 4;
            this.lbCleanNum.Text = "CleanNum";
            // 
            // lbPumpSpec
            // 
            this.lbPumpSpec.AutoSize = true;
            this.lbPumpSpec.Location = new System.Drawing.Point(41, 108);
            this.lbPumpSpec.Name = "lbPumpSpec";
            this.lbPumpSpec.Size = new System.Drawing.Size(71, 15);
            this.lbPumpSpec.TabIndex = 5;
            this.lbPumpSpec.Text = "PumpSpec";
            // 
            // lbRingSpec
            // 
            this.lbRingSpec.AutoSize = true;
            this.lbRingSpec.Location = new System.Drawing.Point(41, 63);
            this.lbRingSpec.Name = "lbRingSpec";
            this.lbRingSpec.Size = new System.Drawing.Size(71, 15);
            this.lbRingSpec.TabIndex = 6;
            this.lbRingSpec.Text = "ringSpec";
            // 
            // nudRingSpec
            // 
            this.nudRingSpec.Location = new System.Drawing.Point(183, 63);
            this.nudRingSpec.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudRingSpec.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRingSpec.Name = "nudRingSpec";
            this.nudRingSpec.Size = new System.Drawing.Size(107, 25);
            this.nudRingSpec.TabIndex = 9;
            // 
            // ASmplSysSetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 252);
            this.Controls.Add(this.btnSysSet);
            this.Controls.Add(this.cbCleanNum);
            this.Controls.Add(this.cbPumpSpec);
            this.Controls.Add(this.lbCleanNum);
            this.Controls.Add(this.lbPumpSpec);
            this.Controls.Add(this.lbRingSpec);
            this.Controls.Add(this.nudRingSpec);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ASmplSysSetDlg";
            this.Text = "ASmplSysSetDlg";
            ((System.ComponentModel.ISupportInitialize)(this.nudRingSpec)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
    }
}
