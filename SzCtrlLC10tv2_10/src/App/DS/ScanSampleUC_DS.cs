/*
 * A scan sample panel whose scan files are saved as CdfChromFile objects built from the given
 * path, with the standard designer setup and disposal of its component container.
 */
using GalraLia;
using SelbeRo.UserCtrls;
using System.Windows.Forms;

namespace SzCtrlLC10tv2_10.App.DS
{
    public class ScanSampleUC_DS : ScanSampleUC
    {
        private System.ComponentModel.IContainer components = null;

        public ScanSampleUC_DS()
        {
            InitializeComponent();
        }

        protected override CdfChromFile GetSaveWvFilePath(string fileFullPath)
        {
            // The full path is passed for both path arguments, and the remaining arguments are
            // null, false or zero.
            return new CdfChromFile(null, false, null, null, fileFullPath, fileFullPath,0);
        }

        protected override void Dispose(bool disposing)
        {
            // The check skips disposal while components is still null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
