/*
 * Controls a temperature device with a set-point box (one decimal place) and Set, Start and Stop
 * buttons. The panel keeps the set point in ThermUCData: ConvertToData copies the box into it, and
 * ConvertToPage copies it back. Set stores the typed value in the data and then sends it to every
 * controller in Ctrls as IUCTherm. Start and Stop call Run with true or false on each one. Each
 * button first calls CheckOperate. Any exception, from that check or from a device, stops the loop
 * and is logged and shown in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelbeRo.UserCtrls;
using log4net;
using SzIDataService.Data;
using SzIDataService.Service;
using System.Reflection;
using SzUtil;

namespace SelbeRo.CtrlUC
{
    public class ThermUC : MyBaseUC
    {
        private System.Windows.Forms.Label lbSetTemp;
        private System.Windows.Forms.NumericUpDown nudSetTemp;
        private System.Windows.Forms.Button btnSetTemp;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-only constructor. It has no id, service or data object, so the conversions and
        /// buttons need the three-argument form.
        /// </summary>
        public ThermUC()
        {
            InitializeComponent();
        }
        public ThermUC(String id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            ucName = Lang.PS("柱温箱");
            // ConvertToData and ConvertToPage cast ucData to ThermUCData, so the data must be of
            // this type.
            ucData = new ThermUCData(ctrlService, id);

            lbSetTemp.Text = Lang.PS("温度");
            btnSetTemp.Text = Lang.PS("设置");
            btnStart.Text = Lang.PS("运行");
            btnStop.Text = Lang.PS("停止");
        }
        /// <summary>
        /// Writes the control's committed decimal Value into Temp as a float. For example, 35.5
        /// becomes 35.5f.
        /// </summary>
        public override void ConvertToData()
        {
            base.ConvertToData();
            var data = this.ucData as ThermUCData;
            data.Temp = (float)this.nudSetTemp.Value;
        }
        /// <summary>
        /// The designer sets no Minimum or Maximum, so NumericUpDown keeps its default range of 0
        /// to 100. A stored Temp outside that range makes the assignment below throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected override void ConvertToPage()
        {
            base.ConvertToPage();
            var data = this.ucData as ThermUCData;
            this.nudSetTemp.Value = (decimal)data.Temp;
        }
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Parses the box's displayed text rather than Value, so a number typed but not yet
        /// committed is still used. float.Parse follows the current culture's decimal separator.
        /// </summary>
        private void btnSetTemp_Click(object sender, EventArgs e)
        {
            try
            {
                // If CheckOperate throws, neither the data nor any device is changed.
                this.CheckOperate(sender);
                var v = float.Parse(this.nudSetTemp.Text.Trim());
                (this.ucData as ThermUCData).Temp = v;
                // The data is updated before the loop. If one controller throws, the ones before
                // it already have the new set point and the ones after it do not.
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCTherm).SetTemp(v);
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
        /// CheckOperate runs first. Each controller is then started in order, and the loop stops at
        /// the first failure.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckOperate(sender);
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCTherm).Run(true);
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
        /// Mirrors Start with Run(false). A failure part-way leaves the earlier controllers stopped
        /// and the later ones untouched.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckOperate(sender);
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCTherm).Run(false);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #region 代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when one exists, then lets the base class release
            // its own resources.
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
            this.lbSetTemp = new System.Windows.Forms.Label();
            this.nudSetTemp = new System.Windows.Forms.NumericUpDown();
            this.btnSetTemp = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetTemp)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSetTemp
            // 
            this.lbSetTemp.AutoSize = true;
            this.lbSetTemp.Location = new System.Drawing.Point(27, 35);
            this.lbSetTemp.Name = "lbSetTemp";
            this.lbSetTemp.Size = new System.Drawing.Size(29, 12);
            this.lbSetTemp.TabIndex = 0;
            this.lbSetTemp.Text = "Temp";
            // 
            // nudSetTemp
            // 
            this.nudSetTemp.DecimalPlaces = 1;
            this.nudSetTemp.Location = new System.Drawing.Point(101, 33);
            this.nudSetTemp.Name = "nudSetTemp";
            this.nudSetTemp.Size = new System.Drawing.Size(71, 21);
            this.nudSetTemp.TabIndex = 1;
            // 
            // btnSetTemp
            // 
            this.btnSetTemp.Location = new System.Drawing.Point(188, 33);
            this.btnSetTemp.Name = "btnSetTemp";
            this.btnSetTemp.Size = new System.Drawing.Size(75, 23);
            this.btnSetTemp.TabIndex = 2;
            this.btnSetTemp.Text = "Set";
            this.btnSetTemp.UseVisualStyleBackColor = true;
            this.btnSetTemp.Click += new System.EventHandler(this.btnSetTemp_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(316, 33);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 3;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(316, 62);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 3;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // ThermUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnSetTemp);
            this.Controls.Add(this.nudSetTemp);
            this.Controls.Add(this.lbSetTemp);
            this.Name = "ThermUC";
            this.Size = new System.Drawing.Size(416, 275);
            ((System.ComponentModel.ISupportInitialize)(this.nudSetTemp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
