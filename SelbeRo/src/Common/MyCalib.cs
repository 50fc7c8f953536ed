/*
 * Builds a calibration window for the current user from their name, role and optional signature
 * image, and routes its dialog and file-change callbacks to this object's handlers. AddMsgLog
 * sends window messages to the shared logger, tagged with the user.
 */
using System.Windows.Forms;
using System.Reflection;

using SzUtil;

using CyroDor;
using SzIDataService;

namespace SelbeRo.Common
{
    public class MyCalib : MyCDFWin, IWinChrcal
    {
        public MyCalib(CyroDor.Win.IWinManage fromManage)
            : base(fromManage)
        {
            // The signature image is loaded only when its file exists in the signature directory;
            // otherwise null is passed.
            cdfWin = new GalraLia.CDFCalibWin(fromManage.User.UserName
                , fromManage.User.Role.Name, System.IO.File.Exists(SzUtil.Constant.USER_FILE_DIR_SIGN + fromManage.User.Signature)
                ? System.Drawing.Image.FromFile(SzUtil.Constant.USER_FILE_DIR_SIGN + fromManage.User.Signature) : null);
            cdfWin.OnShowSaveFileDialog = new GalraLia.CDFWin.DelegateShowSaveFileDialog(ShowSaveFileDialog);
            cdfWin.OnShowOpenFileDialog = new GalraLia.CDFWin.DelegateShowOpenFileDialog(ShowOpenFileDialog);
            cdfWin.OnFileChange = new GalraLia.CDFWin.DelegateFileChange(FileChange);
        }

        public void AddMsgLog(WinMsgLog winMsgLog)
        {
            SysConfig.LoggerManage.NewMsgLog(winMsgLog, Lang.PS("谱图校正"), User.UserName);
        }
        #region 日志记录
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
