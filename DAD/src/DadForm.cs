/*
 * Hosts the DAD views in one DockPanel and keeps them on shared state: one Option object given to
 * the isoplot, chromatogram and spectrum windows, and the static mydad holding the imported data.
 * Import loads a file into a fresh MyDad, publishes it, links the isoplot and 3-D view and calls
 * WinRefresh. The option dialog calls back into ApplyOption, which pushes the new dds into mydad
 * and redraws. The 3-D view is added as an application message filter on load and removed on
 * close, so both calls must stay paired.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using DAD.Data;
using myTxt = prinolio.myTxt;

namespace DAD
{
    /// <summary>
    /// Host of the DAD windows: the isoplot, the chromatograms and spectra at its cut lines and the
    /// 3-D view, docked in one DockPanel (a window dragged out floats in a form this one owns).
    /// </summary>
    public class DadForm : Form
    {
        /// <summary>The data every DAD window shows.</summary>
        public static MyDad mydad;

        #region widget
        private System.ComponentModel.IContainer components = null;
        private DockPanel dockPanel;
        private ToolStrip tsDad;
        private ToolStripButton btnImport;
        private ToolStripButton btnOption;
        private OpenFileDialog ofdImport;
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
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.tsDad = new System.Windows.Forms.ToolStrip();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnOption = new System.Windows.Forms.ToolStripButton();
            this.ofdImport = new System.Windows.Forms.OpenFileDialog();
            this.tsDad.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockPanel
            // 
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Theme = new DockPanelTheme.PlainDockTheme();
            // 
            // tsDad
            // 
            this.tsDad.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImport,
            this.btnOption});
            this.tsDad.Name = "tsDad";
            // 
            // btnImport
            // 
            this.btnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnOption
            // 
            this.btnOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOption.Name = "btnOption";
            this.btnOption.Text = "Option";
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // ofdImport
            // 
            this.ofdImport.Filter = "DAD (*.asc)|*.asc";
            // 
            // DadForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.tsDad);
            this.Name = "DadForm";
            this.Text = "DAD";
            this.tsDad.ResumeLayout(false);
            this.tsDad.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Each view is a single instance created with the form and reused for its whole lifetime;
        /// OnLoad docks them.
        /// </summary>
        Isoplot isoplot = new Isoplot();
        Chrom chrom = new Chrom();
        Spectral spectral = new Spectral();
        D3View d3View = new D3View();
        /// <summary>
        /// One Option object is edited by dlgOption, read by Import through option.dds, and handed
        /// to three of the views in the constructor.
        /// </summary>
        Option option = new Option();
        OptionDlg dlgOption = new OptionDlg();

        public DadForm()
        {
            InitializeComponent();
            isoplot.SetOption(option);
            chrom.SetOption(option);
            spectral.SetOption(option);
            RefreshLanguage();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Isoplot and 3-D view as tabs on top; chromatograms and spectra side by side below.
            isoplot.Show(dockPanel, DockState.Document);
            d3View.Show(dockPanel, DockState.Document);
            // chrom takes the bottom 0.4 of the isoplot's pane, then spectral takes the right half
            // of chrom's pane, so chrom must be shown before spectral uses chrom.Pane.
            chrom.Show(isoplot.Pane, DockAlignment.Bottom, 0.4);
            spectral.Show(chrom.Pane, DockAlignment.Right, 0.5);
            isoplot.Activate();
            // D3View zooms on the mouse wheel through its message filter.
            Application.AddMessageFilter(d3View);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Application.RemoveMessageFilter(d3View);
            base.OnFormClosed(e);
        }

        public void RefreshLanguage()
        {
            this.Text = myTxt.Dad.DAD;
            btnImport.Text = myTxt.Dad.Import;
            btnOption.Text = myTxt.Prinolio.Option;
            isoplot.RefreshLanguage();
            d3View.RefreshLanguage();
            dlgOption.RefreshLanguage();
        }

        /// <summary>
        /// Imports a DAD export file (.asc) and shows it in every window; on failure the data shown
        /// before stays.
        /// </summary>
        public bool Import(string file)
        {
            MyDad dad = new MyDad(option.dds);
            if (!dad.ImportClarityASC(file, false)) return false;
            dad.fullname = file;
            // mydad is assigned before the views are linked; d3View.LinkDAD receives no data
            // argument.
            mydad = dad;
            isoplot.LinkDAD(dad);
            d3View.LinkDAD();
            WinRefresh();
            return true;
        }

        /// <summary>
        /// Redraws every DAD window (called by the windows after a cut line moves).
        /// </summary>
        public void WinRefresh()
        {
            // The isoplot and 3-D view get RealRefresh before Invalidate; chrom and spectral are
            // only invalidated.
            isoplot.RealRefresh();
            isoplot.Invalidate();
            chrom.Invalidate();
            spectral.Invalidate();
            d3View.RealRefresh();
            d3View.Invalidate();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (ofdImport.ShowDialog(this) == DialogResult.OK) Import(ofdImport.FileName);
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            dlgOption.ShowDialog(option, new prinolio.ApplyOption(ApplyOption));
        }

        private void ApplyOption()
        {
            // Before the first import mydad is null and only the redraw runs; the changed dds
            // still reaches later imports through option.
            if (mydad != null) mydad.SetDDS(option.dds);
            WinRefresh();
        }
    }
}
