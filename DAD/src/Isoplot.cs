/*
 * Dockable window that hosts an IsoplotDis renderer, forwarding paint, size and mouse events to it
 * and adding line dragging on top. Hovering over a chrom or spec line sets a resize cursor. A left
 * press with that cursor records the line index. Each move while held writes the new logical
 * position into IsoplotDis.chroms or specs, reloads that line's data from DadForm.mydad and
 * redraws the host DadForm. A context menu adds or resets lines or calls CreateChroms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using DAD.Data;
using DAD.Display;
using General;

/*  四维图窗
 * 
 */

namespace DAD {	
	public class Isoplot :DockContent{
        ContextMenuStrip cmsIsoplot;
        private ToolStripMenuItem miAdd_waveChrom;
        private ToolStripMenuItem miAdd_timeSpec;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem miReset_waves;
        private ToolStripMenuItem miReset_times;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem miCreateChroms;
        IsoplotDis dis;
		#region Arrangement
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            this.cmsIsoplot = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAdd_waveChrom = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdd_timeSpec = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miReset_waves = new System.Windows.Forms.ToolStripMenuItem();
            this.miReset_times = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miCreateChroms = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsIsoplot.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsIsoplot
            // 
            this.cmsIsoplot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAdd_waveChrom,
            this.miAdd_timeSpec,
            this.toolStripSeparator1,
            this.miReset_waves,
            this.miReset_times,
            this.toolStripSeparator2,
            this.miCreateChroms});
            this.cmsIsoplot.Name = "cmsIsoplot";
            this.cmsIsoplot.Size = new System.Drawing.Size(174, 148);
            // 
            // miAdd_waveChrom
            // 
            this.miAdd_waveChrom.Name = "miAdd_waveChrom";
            this.miAdd_waveChrom.Size = new System.Drawing.Size(173, 22);
            this.miAdd_waveChrom.Text = "Add_waveChrom";
            this.miAdd_waveChrom.Click += new System.EventHandler(this.cmsIsoplot_Click);
            // 
            // miAdd_timeSpec
            // 
            this.miAdd_timeSpec.Name = "miAdd_timeSpec";
            this.miAdd_timeSpec.Size = new System.Drawing.Size(173, 22);
            this.miAdd_timeSpec.Text = "Add_timeSpec";
            this.miAdd_timeSpec.Click += new System.EventHandler(this.cmsIsoplot_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(170, 6);
            // 
            // miReset_waves
            // 
            this.miReset_waves.Name = "miReset_waves";
            this.miReset_waves.Size = new System.Drawing.Size(173, 22);
            this.miReset_waves.Text = "Reset_waves";
            this.miReset_waves.Click += new System.EventHandler(this.cmsIsoplot_Click);
            // 
            // miReset_times
            // 
            this.miReset_times.Name = "miReset_times";
            this.miReset_times.Size = new System.Drawing.Size(173, 22);
            this.miReset_times.Text = "Reset_times";
            this.miReset_times.Click += new System.EventHandler(this.cmsIsoplot_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(170, 6);
            // 
            // miCreateChroms
            // 
            this.miCreateChroms.Name = "miCreateChroms";
            this.miCreateChroms.Size = new System.Drawing.Size(173, 22);
            this.miCreateChroms.Text = "CreateChroms";
            this.miCreateChroms.Click += new System.EventHandler(this.cmsIsoplot_Click);
            // 
            // Isoplot
            // 
            this.ClientSize = new System.Drawing.Size(533, 342);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HideOnClose = true;
            this.Name = "Isoplot";
            this.TabPageContextMenuStrip = this.cmsIsoplot;
            this.Text = "Isoplot";
            this.cmsIsoplot.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// Index of the chrom line being dragged; -1 when none.
        /// </summary>
        int iChrom= -1;
        /// <summary>
        /// Index of the spec line being dragged; -1 when none.
        /// </summary>
        int iSpec= -1;
        /// <summary>
        /// Assigned as smooth data when DadForm.mydad returns no line at the dragged position.
        /// </summary>
        ArrayList NULL=new ArrayList();
		public Isoplot() {
			InitializeComponent();
            this.DoubleBuffered = true;
            dis = new IsoplotDis(this);
            dis.unitZ = null;
        }
        #region interface
        public void SetOption(prinolio.option option)
        {
            dis.opt = option;
        }
        public void LinkDAD(MyDad dad) { dis.LinkDAD(dad); }

        public virtual void RefreshLanguage()
        {
            this.miAdd_waveChrom.Text = prinolio.myTxt.Dad.Add_waveChrom;
            this.miAdd_timeSpec.Text = prinolio.myTxt.Dad.Add_timeSpec;
            this.miReset_waves.Text = prinolio.myTxt.Dad.Reset_waves;
            this.miReset_times.Text = prinolio.myTxt.Dad.Reset_times;
            this.miCreateChroms.Text = prinolio.myTxt.Dad.CreateChroms;
        }
        #endregion
        
        #region 鼠标事件
        public void RealRefresh()
        {
            // Acts only while disLgCur2th is set, which OnMouseUp clears.
            if (dis.disLgCur2th) dis.disChain.Replace(dis.DisLgCur2th(), true);
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            dis.MouseDoubleClick(this, e);
			base.OnMouseDoubleClick(e);
		}
        protected override void OnMouseDown(MouseEventArgs e){
            dis.MouseDown(this, e);
			base.OnMouseDown(e);
            // Drag state is cleared on every press. The cursor set by the hover test in
            // OnMouseMove decides which kind of drag starts.
            iChrom = iSpec = -1;
            if (this.Cursor == System.Windows.Forms.Cursors.SizeNS && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                iChrom = dis.Ret_cLine(e.Y);
            }
            else if (this.Cursor == System.Windows.Forms.Cursors.SizeWE && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                iSpec = dis.Ret_sLine(e.X);
            }
		}
        protected override void OnMouseMove(MouseEventArgs e)
        {
            dis.MouseMove(this, e);
			base.OnMouseMove(e);
			if(DadForm.mydad==null) return;
            // While held, the line's value follows the pointer's logical Y, and its data and names
            // are reloaded for that position.
            if (iChrom >= 0 && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                IsoplotDis.chroms[iChrom].value = dis.scrToLg(e.Location, true).Y;
                float d = IsoplotDis.chroms[iChrom].value;
                //整理数据
                MyCDF chr = IsoplotDis.chroms[iChrom].data;
                prinolio.cdf.SmoothLine mls = DadForm.mydad.RetChrom(d);
                if (mls != null) mls.Load(chr, false);
                else chr.analyse.smooth = NULL;
                chr.fullname = d.ToString("0 nm");chr.name = d.ToString("0 nm");
                ChromDis.auto_disLg_ing = true;
                myRefresh();
            }
            else if (iSpec >= 0 && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                IsoplotDis.specs[iSpec].value = dis.scrToLg(e.Location, true).X;
                float d = IsoplotDis.specs[iSpec].value;
                //整理数据
                MyCDF chr = IsoplotDis.specs[iSpec].data;
                prinolio.cdf.SmoothLine mls = DadForm.mydad.RetSpec(d);
                if (mls != null) mls.Load(chr, false);
                else chr.analyse.smooth = NULL;
                chr.fullname = d.ToString("0.00 min"); chr.name = d.ToString("0.00 min");
                SpecDis.auto_disLg_ing = true;
                myRefresh();
            }
            else
            {
                // Leaves the cursor alone while dis is scaling or moving.
                if (dis.Scaling || dis.Moving) return;
                this.Cursor = Cursors.Default;
                // A chrom line under the pointer takes priority over a spec line.
                if (dis.Ret_cLine(e.Y) >= 0)
                {
                    this.Cursor = System.Windows.Forms.Cursors.SizeNS;
                }
                else if (dis.Ret_sLine(e.X) >= 0)
                {
                    this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                }
            }
        }
        protected override void OnMouseUp(MouseEventArgs e){
            // Cleared before dis handles the release.
            dis.disLgCur2th = false;
            dis.MouseUp(this, e); 
            base.OnMouseUp(e);
		}
        protected override void OnSizeChanged(EventArgs e)
        {
            // ClientSize is set inside InitializeComponent, which runs before dis is constructed,
            // so the first size change arrives with dis still null.
            if (dis != null)
                dis.SizeChanged(this, e);
            base.OnSizeChanged(e);
        }
        #endregion
        protected override void OnPaint(PaintEventArgs e)
        {
            dis.Paint(this, e);
            base.OnPaint(e);
        }
        #region menu点击
        /// <summary>
        /// The else branch runs myRefresh after every item except CreateChroms while data is
        /// loaded.
        /// </summary>
        private void cmsIsoplot_Click(object sender, EventArgs e)
        {
            if (sender == miAdd_waveChrom) dis.AddNewLine(0);
            if (sender == miAdd_timeSpec) dis.AddNewLine(1);
            if (sender == miReset_waves) dis.ResetLines(0);
            if (sender == miReset_times) dis.ResetLines(1);
            if (sender == miCreateChroms && DadForm.mydad != null) DadForm.mydad.CreateChroms();
            else myRefresh();
        }
        #endregion
        #region 自定义函数
        private void myRefresh()
        {
            // The form holding the window's pane is either the DadForm itself (docked) or a float
            // window owned by one; any other host leaves nothing redrawn.
            Form form = Parent.FindForm();
            if (form is DadForm) ((DadForm)form).WinRefresh();
            else if (form != null && (form.Owner is DadForm) == true) ((DadForm)form.Owner).WinRefresh();
        }
        #endregion
    }
}
