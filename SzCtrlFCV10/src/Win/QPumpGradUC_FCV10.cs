/*
 * Gradient pump panel that adds Load and Run buttons to QPumpGradUC. Load converts the edited form
 * into QPumpGradUCData and passes its step list to the first controller in Ctrls, used as
 * IUCQPumpGrad. Run either stops a running gradient or, if that controller holds a loaded program,
 * starts it. TimerUpdate keeps the Run caption in step with IsGrading and gates both buttons by
 * the permission stored in InitOpeEnabled and the base's sampling and base-test flags.
 */
using log4net;
using System;
using System.Windows.Forms;
using SzIDataService.Data;
using SelbeRo.CtrlUC;
using SzIDataService.Service;
using SelbeRo.UserCtrls;
using CyroDor;
using SzIDataService;
using SzUtil;

namespace SzCtrlFCV10.Win
{
    /// <summary>
    /// 梯度泵界面
    /// </summary>
    public class QPumpGradUC_FCV10 : QPumpGradUC
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private Button btnSet;
        private Button btnRun;
        /// <summary>
        /// Operation permission last passed to InitOpeEnabled.
        /// </summary>
        private bool canCtrlOpe;
        private System.ComponentModel.IContainer components = null;

        public QPumpGradUC_FCV10(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            // Captions are replaced here, after InitializeComponent, because the designer sets
            // untranslated placeholder texts.
            btnSet.Text = Lang.PS("加载");
            btnRun.Text = Lang.PS("开始");
        }


        /// <summary>
        /// 重写初始化操作权限，不启用加载事件
        /// </summary>
        /// <param name="canCtrl"></param>
        public override void InitOpeEnabled(bool canCtrl)
        {
            // The permission is kept so TimerUpdate can re-enable Run once sampling or a base test
            // ends.
            canCtrlOpe = canCtrl;
            btnSet.Enabled = btnRun.Enabled = canCtrl;
        }

        public override void TimerUpdate()
        {
            base.TimerUpdate();

            // Every button action and this refresh use Ctrls[0] as an IUCQPumpGrad, so the panel
            // needs at least one controller of that kind.
            btnRun.Text = ((IUCQPumpGrad)Ctrls[0]).IsGrading ? Lang.PS("停止") : Lang.PS("开始");

            // Sampling or a base test locks both buttons. Afterwards only Run follows the
            // permission again, so Set stays off until InitOpeEnabled runs again.
            if (IsSampling || IsBaseTest)
            {
                btnSet.Enabled = btnRun.Enabled = false;
            }
            else
                btnRun.Enabled = canCtrlOpe;
        }


        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // ConvertToData must run first so ucData reflects what is currently in the form;
                // if ucData is not a QPumpGradUCData, the as-cast yields null and the Count check
                // throws into the catch below.
                ConvertToData();
                QPumpGradUCData data = ucData as QPumpGradUCData;

                if (data.PumpGrads.Count == 0)
                    throw new Exception(Lang.PS("梯度程序不能为空"));

                ((IUCQPumpGrad)Ctrls[0]).SetGrad(data.PumpGrads);

                MessageBox.Show("梯度程序加载成功");
            }
            catch (Exception ex)
            {
                // Both handlers log the error and show it in a message box, so no exception leaves
                // a click handler.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            try
            {
                QPumpGradUCData data = ucData as QPumpGradUCData;

                // Stopping needs no loaded program; only starting is checked.
                if (((IUCQPumpGrad)Ctrls[0]).IsGrading)
                    Run(false);//停止
                else
                {
                    // The check reads the gradient held by the controller (GradData), not the
                    // form's ucData.
                    if (((IUCQPumpGrad)Ctrls[0]).GradData == null || ((IUCQPumpGrad)Ctrls[0]).GradData.Count == 0)
                        throw new Exception(Lang.PS("请先加载梯度程序"));

                    Run(true);//运行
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSet = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(458, 363);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(86, 39);
            this.btnSet.TabIndex = 44;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(603, 363);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(85, 39);
            this.btnRun.TabIndex = 44;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // QPumpGradUC_FCV10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnSet);
            this.Name = "QPumpGradUC_FCV10";
            this.Size = new System.Drawing.Size(1126, 420);
            this.Controls.SetChildIndex(this.btnSvSet, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.coordinate1, 0);
            this.Controls.SetChildIndex(this.plGrad, 0);
            this.Controls.SetChildIndex(this.btnSet, 0);
            this.Controls.SetChildIndex(this.btnRun, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
