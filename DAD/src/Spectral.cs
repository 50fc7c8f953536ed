/*
 * Dockable window that hosts a SpecDis display and passes its mouse, resize and paint events on to
 * it. A right double-click also switches the whole application between raw and normalized spectra
 * and reloads every spectrum listed in IsoplotDis.specs from the shared DadForm.mydad.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using DAD.Display;
using System.Drawing;
using DAD.Data;

namespace DAD
{
    public class Spectral : DockContent
    {
        #region widget
        System.ComponentModel.IContainer components = null;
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
            this.SuspendLayout();
            // 
            // Spectral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 448);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HideOnClose = true;
            this.Name = "Spectral";
            this.Text = "Spectral";
            this.ResumeLayout(false);

        }
        #endregion

        SpecDis dis;
        public Spectral()
        {
            InitializeComponent();
            // Double buffering reduces flicker when SpecDis repaints.
            this.DoubleBuffered = true;

            // SpecDis is created after InitializeComponent, so the designer setup runs before any
            // display exists.
            dis = new SpecDis(this);

            dis.disChain.Current.zTo = dis.disChain.Current.zFrom;
        }
        public void SetOption(prinolio.option option)
        {
            dis.opt = option;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            dis.MouseClick(this, e);
            base.OnMouseClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            dis.MouseDoubleClick(this, e);
            base.OnMouseDoubleClick(e);

            if (e.Button == MouseButtons.Right)
            {
                // show_normal is static, so the switch affects every view that calls RetSpec.
                SpecDis.show_normal = !SpecDis.show_normal;
                for (int i = 0; i < IsoplotDis.specs.Length; i++)
                {
                    csLine cs = IsoplotDis.specs[i];
                    // Each listed spectrum is reloaded from the data at its stored value; when
                    // that position has no spectrum, the curve's smoothed data is cleared instead.
                    prinolio.cdf.SmoothLine sm = DadForm.mydad.RetSpec(cs.value);
                    if (sm != null) sm.Load(cs.data, false);
                    else cs.data.analyse.smooth.Clear();
                    SpecDis.auto_disLg_ing = true;
                }
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            dis.MouseEnter(this, e);
            base.OnMouseEnter(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            dis.MouseDown(this, e);
            base.OnMouseDown(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            dis.MouseMove(this, e);
            base.OnMouseMove(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            dis.MouseUp(this, e);
            base.OnMouseUp(e);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            // Setting ClientSize during InitializeComponent can raise this before dis exists,
            // hence the null check.
            if (dis != null) dis.SizeChanged(this, e);
            base.OnSizeChanged(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            dis.Paint(this, e);
            base.OnPaint(e);
        }
    }

}
