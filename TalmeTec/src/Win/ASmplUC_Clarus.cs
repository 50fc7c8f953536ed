/*
 * Shows and edits the Clarus autosampler's injection settings, held as a SysInfo inside an
 * ASmplUCData_Clarus. ConvertToPage fills two drop-downs and two numeric boxes from the stored
 * SysInfo, and ConvertToData reads them back into a new SysInfo. Set copies the page into the data
 * first and then sends it through the first entry of Ctrls. View asks that entry for the current
 * values and receives them through ConvertToPageInvoke, which updates each control on the thread
 * that owns it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TalmeTec.Data;
using TalmeTec.Win;
using SzIDataService.Service;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;

namespace TalmeTec.Win
{
    public class ASmplUC_Clarus : MyBaseUC
    {
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private System.ComponentModel.IContainer components = null;
        private GroupBox gbSampleInjection;
        private Label lbInjectionSpeed;
        private Label lbSyringCapacity;
        private Label lbViscosityDelay;
        private Label lbSamplePump;
        private ComboBox cbSyringCapacity;
        private ComboBox cbInjectionSpeed;
        private NumericUpDown nudViscosityDelay;
        private NumericUpDown nudSamplePump;
        private Button btnView;
        private Button btnSet;

        public ASmplUC_Clarus(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            ucName = SzUtil.Lang.PS("自动进样器");
            this.ucData = new ASmplUCData_Clarus(ctrlService, id);
        }

        protected override void ConvertToPage()
        {
            ASmplUCData_Clarus ucData = this.ucData as ASmplUCData_Clarus;
            SysInfo sysInfo = ucData.SysInfo;
            this.cbSyringCapacity.Items.Clear();
            // Syringe capacities come from this SysInfo instance, while injection speeds come from
            // a static list. SelectedItem matches by Equals, so the stored capacity is selected
            // only if it equals one of the listed items.
            for (int i = 0; i < sysInfo.SyringCapacityItems.Length; i++) this.cbSyringCapacity.Items.Add(sysInfo.SyringCapacityItems[i]);
            this.cbSyringCapacity.SelectedItem = sysInfo.SyringCapacity;
            this.cbInjectionSpeed.Items.Clear();
            this.cbInjectionSpeed.Items.AddRange(SysInfo.InjectionSpeedItems);
            // InjectionSpeed is an index into InjectionSpeedItems; a value outside 0 to Length−1
            // makes the setter throw ArgumentOutOfRangeException.
            this.cbInjectionSpeed.SelectedIndex = sysInfo.InjectionSpeed;
            // Setting Value outside the box's Minimum and Maximum throws. The designer sets
            // neither, so the defaults 0 to 100 apply, and a SamplePumps of 150 would fail here.
            this.nudSamplePump.Value = decimal.Parse(sysInfo.SamplePumps + "");
            this.nudViscosityDelay.Value = decimal.Parse(sysInfo.ViscosityDelay + "");
        }

        public override void ConvertToData()
        {
            ASmplUCData_Clarus ucData = this.ucData as ASmplUCData_Clarus;
            SysInfo sysInfo = new SysInfo();
            // The cast unboxes, so it works only when the selected item is a boxed float; with
            // nothing selected SelectedItem is null and the cast throws. This method does not fill
            // the capacity list of the new SysInfo.
            sysInfo.SyringCapacity = (float)cbSyringCapacity.SelectedItem;
            sysInfo.InjectionSpeed = cbInjectionSpeed.SelectedIndex;
            sysInfo.SamplePumps = (int)nudSamplePump.Value;
            sysInfo.ViscosityDelay = (int)nudViscosityDelay.Value;
            ucData.SysInfo = sysInfo;
        }

        private void ConvertToPageInvoke(SysInfo sysInfo)
        {
            // Each Invoke runs its delegate on the control's owning thread and blocks until it
            // finishes, so this callback can be called from a background thread. The steps mirror
            // ConvertToPage but use the passed SysInfo and leave ucData unchanged.
            cbSyringCapacity.Invoke(new EventHandler(delegate { this.cbSyringCapacity.Items.Clear();
                for (int i = 0; i < sysInfo.SyringCapacityItems.Length; i++) this.cbSyringCapacity.Items.Add(sysInfo.SyringCapacityItems[i]);
                this.cbSyringCapacity.SelectedItem = sysInfo.SyringCapacity;}));

            cbInjectionSpeed.Invoke(new EventHandler(delegate {
                this.cbInjectionSpeed.Items.Clear();
                this.cbInjectionSpeed.Items.AddRange(SysInfo.InjectionSpeedItems);
                this.cbInjectionSpeed.SelectedIndex = sysInfo.InjectionSpeed;}));

            nudSamplePump.Invoke(new EventHandler(delegate {
                this.nudSamplePump.Value = decimal.Parse(sysInfo.SamplePumps + ""); }));
                
            nudViscosityDelay.Invoke(new EventHandler(delegate {nudViscosityDelay.Value = decimal.Parse(sysInfo.ViscosityDelay + ""); }));
        }

        #region 控件切换事件,及本身控件事件--------------------------
        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // ConvertToData must run first so ucData.SysInfo holds the on-screen values before
                // Set sends them with the form's InsManage. Failures in these two handlers are
                // logged at Debug level, not Error.
                this.ConvertToData();
                ASmplUCData_Clarus ucData = this.ucData as ASmplUCData_Clarus;
                (this.Ctrls[0] as IUCASampler_Clarus).Set(this.ctrlsForm.InsManage, ucData.SysInfo);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // The instrument values come back only through the DelegateASmplView callback, not
                // as a return value, so this method itself changes nothing on the page.
                ASmplUCData_Clarus ucData = this.ucData as ASmplUCData_Clarus;
                (this.Ctrls[0] as IUCASampler_Clarus).View(this.ctrlsForm.InsManage, new DelegateASmplView(this.ConvertToPageInvoke));
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbSampleInjection = new System.Windows.Forms.GroupBox();
            this.nudViscosityDelay = new System.Windows.Forms.NumericUpDown();
            this.nudSamplePump = new System.Windows.Forms.NumericUpDown();
            this.cbInjectionSpeed = new System.Windows.Forms.ComboBox();
            this.cbSyringCapacity = new System.Windows.Forms.ComboBox();
            this.lbViscosityDelay = new System.Windows.Forms.Label();
            this.lbSamplePump = new System.Windows.Forms.Label();
            this.lbInjectionSpeed = new System.Windows.Forms.Label();
            this.lbSyringCapacity = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.gbSampleInjection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudViscosityDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSamplePump)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSampleInjection
            // 
            this.gbSampleInjection.Controls.Add(this.nudViscosityDelay);
            this.gbSampleInjection.Controls.Add(this.nudSamplePump);
            this.gbSampleInjection.Controls.Add(this.cbInjectionSpeed);
            this.gbSampleInjection.Controls.Add(this.cbSyringCapacity);
            this.gbSampleInjection.Controls.Add(this.lbViscosityDelay);
            this.gbSampleInjection.Controls.Add(this.lbSamplePump);
            this.gbSampleInjection.Controls.Add(this.lbInjectionSpeed);
            this.gbSampleInjection.Controls.Add(this.lbSyringCapacity);
            this.gbSampleInjection.Location = new System.Drawing.Point(20, 25);
            this.gbSampleInjection.Name = "gbSampleInjection";
            this.gbSampleInjection.Size = new System.Drawing.Size(636, 180);
            this.gbSampleInjection.TabIndex = 0;
            this.gbSampleInjection.TabStop = false;
            this.gbSampleInjection.Text = "Sample Injection";
            // 
            // nudViscosityDelay
            // 
            this.nudViscosityDelay.Location = new System.Drawing.Point(493, 99);
            this.nudViscosityDelay.Name = "nudViscosityDelay";
            this.nudViscosityDelay.Size = new System.Drawing.Size(74, 25);
            this.nudViscosityDelay.TabIndex = 2;
            // 
            // nudSamplePump
            // 
            this.nudSamplePump.Location = new System.Drawing.Point(493, 55);
            this.nudSamplePump.Name = "nudSamplePump";
            this.nudSamplePump.Size = new System.Drawing.Size(74, 25);
            this.nudSamplePump.TabIndex = 2;
            // 
            // cbInjectionSpeed
            // 
            this.cbInjectionSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInjectionSpeed.FormattingEnabled = true;
            this.cbInjectionSpeed.Location = new System.Drawing.Point(182, 98);
            this.cbInjectionSpeed.Name = "cbInjectionSpeed";
            this.cbInjectionSpeed.Size = new System.Drawing.Size(74, 23);
            this.cbInjectionSpeed.TabIndex = 1;
            // 
            // cbSyringCapacity
            // 
            this.cbSyringCapacity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSyringCapacity.FormattingEnabled = true;
            this.cbSyringCapacity.Location = new System.Drawing.Point(182, 58);
            this.cbSyringCapacity.Name = "cbSyringCapacity";
            this.cbSyringCapacity.Size = new System.Drawing.Size(74, 23);
            this.cbSyringCapacity.TabIndex = 1;
            // 
            // lbViscosityDelay
            // 
            this.lbViscosityDelay.AutoSize = true;
            this.lbViscosityDelay.Location = new System.Drawing.Point(341, 101);
            this.lbViscosityDelay.Name = "lbViscosityDelay";
            this.lbViscosityDelay.Size = new System.Drawing.Size(119, 15);
            this.lbViscosityDelay.TabIndex = 0;
            this.lbViscosityDelay.Text = "ViscosityDelay";
            // 
            // lbSamplePump
            // 
            this.lbSamplePump.AutoSize = true;
            this.lbSamplePump.Location = new System.Drawing.Point(341, 61);
            this.lbSamplePump.Name = "lbSamplePump";
            this.lbSamplePump.Size = new System.Drawing.Size(87, 15);
            this.lbSamplePump.TabIndex = 0;
            this.lbSamplePump.Text = "SamplePump";
            // 
            // lbInjectionSpeed
            // 
            this.lbInjectionSpeed.AutoSize = true;
            this.lbInjectionSpeed.Location = new System.Drawing.Point(30, 101);
            this.lbInjectionSpeed.Name = "lbInjectionSpeed";
            this.lbInjectionSpeed.Size = new System.Drawing.Size(119, 15);
            this.lbInjectionSpeed.TabIndex = 0;
            this.lbInjectionSpeed.Text = "InjectionSpeed";
            // 
            // lbSyringCapacity
            // 
            this.lbSyringCapacity.AutoSize = true;
            this.lbSyringCapacity.Location = new System.Drawing.Point(30, 61);
            this.lbSyringCapacity.Name = "lbSyringCapacity";
            this.lbSyringCapacity.Size = new System.Drawing.Size(119, 15);
            this.lbSyringCapacity.TabIndex = 0;
            this.lbSyringCapacity.Text = "SyringCapacity";
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(556, 233);
            this.btnView.Margin = new System.Windows.Forms.Padding(4);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(100, 29);
            this.btnView.TabIndex = 10;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(435, 233);
            this.btnSet.Margin = new System.Windows.Forms.Padding(4);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(100, 29);
            this.btnSet.TabIndex = 11;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // ASmplUC_Clarus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.gbSampleInjection);
            this.Name = "ASmplUC_Clarus";
            this.Size = new System.Drawing.Size(679, 297);
            this.gbSampleInjection.ResumeLayout(false);
            this.gbSampleInjection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudViscosityDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSamplePump)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
