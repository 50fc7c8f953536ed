using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using prinolio.cdf;

namespace GalraLia
{
    /// <summary>
    /// A chromatogram window hosted by the workstation: the window's open/save dialogs and file
    /// changes go to the host through the On* hooks, with ChromFile converted to CdfChromFile.
    /// </summary>
    public abstract class CDFWin
    {
        public delegate CdfChromFile DelegateShowSaveFileDialog(bool saveAs, int type, CdfChromFile file);
        public delegate CdfChromFile[] DelegateShowOpenFileDialog(string user, int type, string initDir);
        public delegate void DelegateFileChange(string fullName, int mode);

        public DelegateShowSaveFileDialog OnShowSaveFileDialog { get; set; }
        public DelegateShowOpenFileDialog OnShowOpenFileDialog { get; set; }
        public DelegateFileChange OnFileChange { get; set; }

        private string user;
        private string role;
        private byte[] sign;

        protected CDFWin(string user, string role, Image sign)
        {
            // A hosted window opens and saves through the host's dialogs, not its own local ones.
            prinolio.g.TEST_MAIN = false;
            SetUser(user, role, sign);
        }

        protected abstract Form Win { get; }
        protected abstract void ShowWin(string user, string role, byte[] sign);
        protected abstract void LinkOpen(ChromFile file);

        public void Show()
        {
            ShowWin(user, role, sign);
        }

        public void Show(CdfChromFile file)
        {
            Show();
            LinkOpen(CDFUtil.ConvertToChromFile(file));
        }

        /// <summary>
        /// An open window takes the new user at once, a hidden one at its next Show.
        /// </summary>
        public void UpdateUser(string user, string role, Image sign)
        {
            SetUser(user, role, sign);
            if (Win.Visible) Show();
        }

        private void SetUser(string user, string role, Image sign)
        {
            this.user = user;
            this.role = role;
            this.sign = null;
            if (sign == null) return;
            using (MemoryStream ms = new MemoryStream())
            {
                sign.Save(ms, ImageFormat.Png);
                this.sign = ms.ToArray();
            }
        }

        #region 窗口回调
        protected ChromFile[] WinShowOpenDialog(string user, int type, string directory)
        {
            // The window reads the result without a null check, so no hook means nothing chosen.
            if (OnShowOpenFileDialog == null) return new ChromFile[0];
            CdfChromFile[] files = OnShowOpenFileDialog(user, type, directory);
            ChromFile[] ret = new ChromFile[files.Length];
            for (int i = 0; i < files.Length; i++)
                ret[i] = CDFUtil.ConvertToChromFile(files[i]);
            return ret;
        }

        protected ChromFile WinShowSaveDialog(bool saveAs, int type, ChromFile file)
        {
            if (OnShowSaveFileDialog == null) return null;
            // null is a cancel: the window then saves nothing.
            return CDFUtil.ConvertToChromFile(OnShowSaveFileDialog(saveAs, type, ConvertToCdfChromFile(file)));
        }

        protected void WinChangeFile(string fullName, int mode)
        {
            if (OnFileChange != null) OnFileChange(fullName, mode);
        }

        protected static CdfChromFile ConvertToCdfChromFile(ChromFile file)
        {
            if (file == null) return null;
            return new CdfChromFile(file.ID, file.fromProject, file.projectID, file.projectName,
                file.lFullPath, file.rFullPath, file.OpenRight);
        }
        #endregion
    }
}
