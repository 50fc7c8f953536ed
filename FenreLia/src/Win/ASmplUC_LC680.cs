/*
 * Drives one LC680 autosampler from a user control: each button handler sends a command or opens a
 * dialog through SmplCtrl with ctrlsForm.InsManage. Every handler catches any exception, logs its
 * message and stack trace, and shows the message. Settings and the move/mix steps live in ucData,
 * an ASmplUCData_LC680 created in the constructor. The list box only mirrors MoveMixList and is
 * rebuilt by ConvertToPage after each add, edit or delete; Run sends the whole list to the
 * sampler.
 */
using System;
using System.Windows.Forms;
using FenreLia.Data;
using SzIDataService.Service;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzUtil;

namespace FenreLia.Win
{
    /// <summary>
    /// LC680 autosampler panel: opens the system, advanced, calibration and wash dialogs, places or
    /// identifies the tray, switches the LED and edits and runs the move/mix list. Every device call
    /// goes to Ctrls[0], which must implement IUCASampler_LC680.
    /// </summary>
    public class ASmplUC_LC680 : MyBaseUC
    {
        /// <summary>
        /// One logger for the class, named after the declaring type.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private System.ComponentModel.IContainer components = null;
        private Button btnSys;
        private Button btnAdv;
        private Button btnCali;
        private Button btnWash;
        private Button btnPlaceTray;
        private Button btnIdentifyTray;
        private Button btnLED;
        private GroupBox gbMoveMix;
        private ListBox lbxMoveMix;
        private Button btnMvAdd;
        private Button btnMvEdit;
        private Button btnMvDel;
        private Button btnMvRun;
        private Button btnMvStop;

        public ASmplUC_LC680(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            this.InitializeComponent();

            ucName = Lang.PS("自动进样器");
            // Every handler casts ucData back to ASmplUCData_LC680, so it must keep this type.
            ucData = new ASmplUCData_LC680(ctrlService, id);

            btnSys.Text = Lang.PS("系统设置");
            btnAdv.Text = Lang.PS("高级设置");
            btnCali.Text = Lang.PS("校准位置");
            btnWash.Text = Lang.PS("清洗");
            btnPlaceTray.Text = Lang.PS("放置托盘");
            btnIdentifyTray.Text = Lang.PS("识别托盘");
            btnLED.Text = Lang.PS("开灯") + "/" + Lang.PS("关灯");
            gbMoveMix.Text = Lang.PS("移液") + "/" + Lang.PS("混匀");
            btnMvAdd.Text = Lang.PS("添加");
            btnMvEdit.Text = Lang.PS("修改");
            btnMvDel.Text = Lang.PS("删除");
            btnMvRun.Text = Lang.PS("运行");
            btnMvStop.Text = Lang.PS("停止");
        }

        /// <summary>
        /// Read on each use; if Ctrls[0] is not an IUCASampler_LC680 the cast gives null and the
        /// first member access throws, which the calling handler catches and shows.
        /// </summary>
        private IUCASampler_LC680 SmplCtrl { get { return Ctrls[0] as IUCASampler_LC680; } }

        protected override void ConvertToPage()
        {
            ASmplUCData_LC680 data = ucData as ASmplUCData_LC680;
            // The list shows each step through MoveMixBean.ToString.
            lbxMoveMix.Items.Clear();
            // The list is rebuilt in list order, so a list box index equals its MoveMixList index;
            // the edit and delete handlers rely on this.
            foreach (MoveMixBean bean in data.MoveMixList)
                lbxMoveMix.Items.Add(bean);
        }

        private void btnSys_Click(object sender, EventArgs e)
        {
            try
            {
                ASmplUCData_LC680 data = ucData as ASmplUCData_LC680;
                // The dialog sends the settings itself and closes with OK only when that worked.
                ASmplSysSetDlg dlg = new ASmplSysSetDlg(ctrlsForm.InsManage, data.Sys, SmplCtrl);
                // On cancel data.Sys keeps its previous value.
                if (dlg.ShowDialog() == DialogResult.OK)
                    data.Sys = dlg.SaveSys;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnAdv_Click(object sender, EventArgs e)
        {
            try
            {
                ASmplUCData_LC680 data = ucData as ASmplUCData_LC680;
                ASmplAdvSetDlg dlg = new ASmplAdvSetDlg(ctrlsForm.InsManage, data.Adv, SmplCtrl);
                // Same pattern as the system dialog: data.Adv changes only on OK.
                if (dlg.ShowDialog() == DialogResult.OK)
                    data.Adv = dlg.SaveAdv;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnCali_Click(object sender, EventArgs e)
        {
            try
            {
                // The calibration dialog receives this control itself rather than the data or the
                // sampler.
                CaliPosDlg dlg = new CaliPosDlg { ParentUC = this };
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnWash_Click(object sender, EventArgs e)
        {
            try
            {
                ASmplUCData_LC680 data = ucData as ASmplUCData_LC680;
                // The wash volume and pump time are passed in, but nothing from the dialog is
                // stored back.
                WashDlg dlg = new WashDlg(ctrlsForm.InsManage, data.WashVolume, data.WashPumpSec, SmplCtrl);
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnPlaceTray_Click(object sender, EventArgs e)
        {
            try
            {
                SmplCtrl.PlaceTray(ctrlsForm.InsManage);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnIdentifyTray_Click(object sender, EventArgs e)
        {
            try
            {
                SmplCtrl.IdentifyTray(ctrlsForm.InsManage);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnLED_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles the LED state last reported by the heartbeat.
                SmplCtrl.LEDOnOff(ctrlsForm.InsManage, !SmplCtrl.IsLEDOn);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the move/mix dialog on a step, with the tray types the sampler last reported;
        /// returns the edited step, or null when the dialog was not confirmed.
        /// </summary>
        private MoveMixBean EditMoveMix(MoveMixBean bean)
        {
            ASmplMoveMixDlg dlg = new ASmplMoveMixDlg
            {
                MoveMix = bean,
                LTrayType = SmplCtrl.LTrayType,
                RTrayType = SmplCtrl.RTrayType,
            };
            // Called after the initializer, so MoveMix and the tray types are already set when the
            // dialog fills its page.
            dlg.ConvertToPage();
            return dlg.ShowDialog() == DialogResult.OK ? dlg.MoveMix : null;
        }

        private void btnMvAdd_Click(object sender, EventArgs e)
        {
            try
            {
                MoveMixBean bean = new MoveMixBean();
                // Default gives the new step its starting values before the user edits it; a
                // cancelled dialog discards the step.
                bean.Default();
                bean = EditMoveMix(bean);
                if (bean != null)
                {
                    (ucData as ASmplUCData_LC680).MoveMixList.Add(bean);
                    ConvertToPage();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnMvEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The index is -1 when nothing is selected, and the handler then does nothing.
                int idx = lbxMoveMix.SelectedIndex;
                if (idx < 0) return;
                ASmplUCData_LC680 data = ucData as ASmplUCData_LC680;
                MoveMixBean bean = EditMoveMix(data.MoveMixList[idx]);
                if (bean != null)
                {
                    // The edited step replaces the old one at the same index, so step order is
                    // kept.
                    data.MoveMixList[idx] = bean;
                    ConvertToPage();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnMvDel_Click(object sender, EventArgs e)
        {
            try
            {
                int idx = lbxMoveMix.SelectedIndex;
                if (idx < 0) return;
                (ucData as ASmplUCData_LC680).MoveMixList.RemoveAt(idx);
                // Rebuilding the list box clears its items, so no step stays selected after a
                // delete.
                ConvertToPage();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnMvRun_Click(object sender, EventArgs e)
        {
            try
            {
                // Sends every step in list order; the local list stays as it is and can be run
                // again.
                SmplCtrl.SetMoveMixList(ctrlsForm.InsManage, (ucData as ASmplUCData_LC680).MoveMixList);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnMvStop_Click(object sender, EventArgs e)
        {
            try
            {
                // The stop command goes to the same sampler as Run; the list is untouched.
                SmplCtrl.StopMoveMix(ctrlsForm.InsManage);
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

        /// <summary>
        /// Builds the controls from parallel arrays whose entries must stay in matching order.
        /// Device button i sits at y = 15 + i*33 (btnLED, i = 6, at 213) with tab index i. Move/mix
        /// button i sits at x = 10 + i*85 (btnMvStop, i = 4, at 350, ending at 430 inside the
        /// 440-wide group box). The list box takes tab index 0 inside the group box and its buttons
        /// 1 to 5, and the group box takes 7, after the seven device buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSys = new System.Windows.Forms.Button();
            this.btnAdv = new System.Windows.Forms.Button();
            this.btnCali = new System.Windows.Forms.Button();
            this.btnWash = new System.Windows.Forms.Button();
            this.btnPlaceTray = new System.Windows.Forms.Button();
            this.btnIdentifyTray = new System.Windows.Forms.Button();
            this.btnLED = new System.Windows.Forms.Button();
            this.gbMoveMix = new System.Windows.Forms.GroupBox();
            this.lbxMoveMix = new System.Windows.Forms.ListBox();
            this.btnMvAdd = new System.Windows.Forms.Button();
            this.btnMvEdit = new System.Windows.Forms.Button();
            this.btnMvDel = new System.Windows.Forms.Button();
            this.btnMvRun = new System.Windows.Forms.Button();
            this.btnMvStop = new System.Windows.Forms.Button();
            this.gbMoveMix.SuspendLayout();
            this.SuspendLayout();
            // 
            // device buttons, one column on the left
            // 
            Button[] devBtns = { btnSys, btnAdv, btnCali, btnWash, btnPlaceTray, btnIdentifyTray, btnLED };
            string[] devNames = { "btnSys", "btnAdv", "btnCali", "btnWash", "btnPlaceTray", "btnIdentifyTray", "btnLED" };
            EventHandler[] devClicks = { btnSys_Click, btnAdv_Click, btnCali_Click, btnWash_Click, btnPlaceTray_Click, btnIdentifyTray_Click, btnLED_Click };
            for (int i = 0; i < devBtns.Length; i++)
            {
                devBtns[i].Location = new System.Drawing.Point(13, 15 + i * 33);
                devBtns[i].Name = devNames[i];
                devBtns[i].Size = new System.Drawing.Size(120, 27);
                devBtns[i].TabIndex = i;
                devBtns[i].UseVisualStyleBackColor = true;
                devBtns[i].Click += devClicks[i];
            }
            // 
            // lbxMoveMix
            // 
            this.lbxMoveMix.HorizontalScrollbar = true;
            this.lbxMoveMix.Location = new System.Drawing.Point(10, 20);
            this.lbxMoveMix.Name = "lbxMoveMix";
            this.lbxMoveMix.Size = new System.Drawing.Size(420, 196);
            this.lbxMoveMix.TabIndex = 0;
            // 
            // move/mix buttons, one row under the list
            // 
            Button[] mvBtns = { btnMvAdd, btnMvEdit, btnMvDel, btnMvRun, btnMvStop };
            string[] mvNames = { "btnMvAdd", "btnMvEdit", "btnMvDel", "btnMvRun", "btnMvStop" };
            EventHandler[] mvClicks = { btnMvAdd_Click, btnMvEdit_Click, btnMvDel_Click, btnMvRun_Click, btnMvStop_Click };
            for (int i = 0; i < mvBtns.Length; i++)
            {
                mvBtns[i].Location = new System.Drawing.Point(10 + i * 85, 225);
                mvBtns[i].Name = mvNames[i];
                mvBtns[i].Size = new System.Drawing.Size(80, 27);
                mvBtns[i].TabIndex = i + 1;
                mvBtns[i].UseVisualStyleBackColor = true;
                mvBtns[i].Click += mvClicks[i];
                this.gbMoveMix.Controls.Add(mvBtns[i]);
            }
            // 
            // gbMoveMix
            // 
            this.gbMoveMix.Controls.Add(this.lbxMoveMix);
            this.gbMoveMix.Location = new System.Drawing.Point(150, 8);
            this.gbMoveMix.Name = "gbMoveMix";
            this.gbMoveMix.Size = new System.Drawing.Size(440, 262);
            this.gbMoveMix.TabIndex = 7;
            this.gbMoveMix.TabStop = false;
            // 
            // ASmplUC_LC680
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.AddRange(devBtns);
            this.Controls.Add(this.gbMoveMix);
            this.Name = "ASmplUC_LC680";
            this.Size = new System.Drawing.Size(600, 280);
            this.gbMoveMix.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
