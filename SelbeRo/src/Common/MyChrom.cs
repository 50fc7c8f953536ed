/*
 * Builds the chromatogram processing window for the current user, showing their name, role and
 * signature image when the image file exists. It then connects the base class's save, open and
 * file-change handlers to the window. It also offers message logging under the chromatogram
 * processing category and the print style dialog.
 */
using GalraLia;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SelbeRo.Common
{
    public class MyChrom:MyCDFWin,CyroDor.IWinChrcal
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public MyChrom(CyroDor.Win.IWinManage fromManage):base(fromManage)
        {
            cdfWin = new GalraLia.CDFChromWin(fromManage.User.UserName, fromManage.User.Role.Name, 
                File.Exists(SzUtil.Constant.USER_FILE_DIR_SIGN + fromManage.User.Signature) ?
                Image.FromFile(SzUtil.Constant.USER_FILE_DIR_SIGN + fromManage.User.Signature) : null);
            cdfWin.OnShowSaveFileDialog = ShowSaveFileDialog;
            cdfWin.OnShowOpenFileDialog = ShowOpenFileDialog;
            cdfWin.OnFileChange = FileChange;

        }
        #region 操作日志服务
        public void AddMsgLog(CyroDor.WinMsgLog winMsgLog)
        {
            // The log entry is attributed to the current user's name under the chromatogram
            // processing category.
            SysConfig.LoggerManage.NewMsgLog(winMsgLog, SzUtil.Lang.PS("谱图处理"), User.UserName);
        }
        #endregion



        #region 打印服务
        /// <summary>
        /// 显示打印样式对话框
        /// </summary>
        /// <param name="file">谱图文件</param>
        /// <returns></returns>
        public DialogResult ShowPrintStyleDialog(ref string file)
        {
            // cdfWin was created as a CDFChromWin in the constructor, so the cast yields that
            // instance. The file path is passed by ref, so the dialog can hand back a different
            // path.
            return ((this.cdfWin as GalraLia.CDFChromWin)).ShowPrintStyleDialog(ref file);
        }
        #endregion


    }
}
