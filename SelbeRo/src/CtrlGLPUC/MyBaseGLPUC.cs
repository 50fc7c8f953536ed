/*
 * A UserControl base that holds an optional IGLPUC reference and offers two empty virtual hooks,
 * GetGLP and UpdateGLP, for derived controls to override; the base does nothing with the reference
 * itself.
 */
using System.Windows.Forms;

namespace SelbeRo.CtrlGLPUC
{
    public class MyBaseGLPUC : UserControl
    {
        /// <summary>
        /// Set only by the one-argument constructor, so it stays null when the designer or the
        /// parameterless constructor creates the control.
        /// </summary>
        protected IGLPUC glpUC;
        private System.ComponentModel.IContainer components = null;

        public MyBaseGLPUC()
        {
            InitializeComponent();
        }
        public MyBaseGLPUC(IGLPUC glpUC)
        {
            InitializeComponent();
            this.glpUC = glpUC;
        }

        /// <summary>
        /// Both hooks are no-ops here, so calling them on a plain MyBaseGLPUC is harmless.
        /// </summary>
        public virtual void GetGLP() { }

        public virtual void UpdateGLP() { }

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MyBaseGLPUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MyBaseGLPUC";
            this.Size = new System.Drawing.Size(269, 218);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
