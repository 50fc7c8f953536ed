/*
 * Wraps a GalraLia chromatogram window for the host window manager. It opens files either from a
 * project method or from a plain path, supplies the window's save and open dialog callbacks, and
 * keeps the window's user banner in step with the current user. A subclass creates the window and
 * assigns it to cdfWin; MyChrom does this and wires ShowSaveFileDialog, ShowOpenFileDialog and
 * FileChange in as the window's callbacks. The window passes an integer file type, which is mapped
 * to a project method type before CommUtil runs the matching dialog. The last chosen open and save
 * files are kept in fields and handed back to CommUtil on the next call.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net;
using System.Drawing.Printing;
using SelbeRo.Common;
using SzUtil;
using System.Net.Sockets;
using SzDataService;
using GalraLia;
namespace SelbeRo.Common
{
    public class MyCDFWin
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 通讯操作
        /// <summary>
        /// Null until a subclass constructor assigns it, so Show and the User setter need that done
        /// first.
        /// </summary>
        protected GalraLia.CDFWin cdfWin;
        /// <summary>
        /// Results of the last open dialog, passed back to CommUtil on the next open.
        /// </summary>
        protected CdfChromFile[] openCdfChromFiles;
        /// <summary>
        /// Result of the last save dialog, passed back to CommUtil on the next save and overwritten
        /// with the new choice.
        /// </summary>
        protected CdfChromFile saveCdfChromFile;

        protected CyroDor.Win.IWinManage fromManage;
        public MyCDFWin(CyroDor.Win.IWinManage fromManage)
        {
            this.fromManage = fromManage;

        }

        public CyroDor.WinUser User
        {
            get
            {
                return fromManage.User;
            }
            // Changes the manager's user and then refreshes the window header; the signature image
            // is loaded only when its file exists under the sign directory, otherwise null is
            // sent.
            set
            {
                fromManage.User = value;
                //更新页面信息
                string userName = fromManage.User.UserName;
                string role = fromManage.User.Role.Name;
                Image img = File.Exists(Constant.USER_FILE_DIR_SIGN + fromManage.User.Signature) ? Image.FromFile(Constant.USER_FILE_DIR_SIGN + fromManage.User.Signature) : null;
                cdfWin.UpdateUser(userName, role, img);
            }
        }
        public void Show()
        {
            cdfWin.Show();
        }
        /// <summary>
        /// Builds a project-backed file descriptor. A method whose project is not found gets an
        /// empty ProjectName, as OpenRight also allows a null project.
        /// </summary>
        public void Show(CyroDor.WinProjectMethod method)
        {
            CyroDor.WinProject project = SysConfig.ProjectManage.GetProject(method.ProjectId);
            CyroDor.WinProjectMethodGroup group = method.MethodGroup;
            string groupFullPath = group != null?group.GroupPath:"";
            CdfChromFile cdfFile = new CdfChromFile();
            cdfFile.FromProject = true;
            cdfFile.Id = method.FilePath;
            cdfFile.ProjectId = method.ProjectId;
            cdfFile.OpenRight = SysConfig.ProjectManage.GetOpenRightByProjectAndUser(project!=null?project.Id:null, fromManage.User.Id);
            cdfFile.ProjectName = project != null ? (project.Group != null ? project.Group.FullPath + "\\" : "") + project.Name : "";
            cdfFile.LFullPath = method.FileFullName;
            // The enum's name becomes the extension, e.g. FilePath "abc" with type MTD gives the
            // type's directory plus "abc.MTD".
            cdfFile.RFullPath = SysConfig.ProjectManage.GetFileDirByType(method.Type)
                + @method.FilePath + "." + method.Type;
            cdfWin.Show(cdfFile);
        }
        public void Show(string fileFullPath)
        {
            // The same path is passed for both path arguments, and the file is not marked as
            // coming from a project.
            CdfChromFile cdfFile = new CdfChromFile(null, false, null, null, fileFullPath, fileFullPath, 0);
            cdfWin.Show(cdfFile);
        }

        /// <summary>
        /// Maps the window's integer codes 0 to 4 to CDF, MTD, SST, WS and CAL. For example, 2
        /// gives SST. Any other value throws, which the save path catches and shows, but the open
        /// path lets propagate.
        /// </summary>
        protected CyroDor.EnumWinProjectMethodType ConvertToWinProjectMethodType(int type)
        {
            CyroDor.EnumWinProjectMethodType t = (CyroDor.EnumWinProjectMethodType)0;
            switch (type)
            {
                case 0: t = CyroDor.EnumWinProjectMethodType.CDF; break;
                case 1: t = CyroDor.EnumWinProjectMethodType.MTD; break;
                case 2: t = CyroDor.EnumWinProjectMethodType.SST; break;
                case 3: t = CyroDor.EnumWinProjectMethodType.WS; break;
                case 4: t = CyroDor.EnumWinProjectMethodType.CAL; break;
                default: throw new Exception("error:type = " + type);
            }
            return t;
        }




        /// <summary>
        /// Returns the chosen save target, or null when the dialog yields nothing or any step
        /// throws; errors are shown in a message box and logged rather than rethrown.
        /// </summary>
        protected GalraLia.CdfChromFile ShowSaveFileDialog(bool saveAs, int type, CdfChromFile file)
        {
            try
            {                 
                if ( file!=null && file.FromProject == true)
                {
                    // For a project file, the name of RFullPath without extension is the method
                    // id. If no project method has that id any more, saving is refused.
                    string groupFullPath = Path.GetFileNameWithoutExtension(file.RFullPath);
                    CyroDor.WinProjectMethod method = SysConfig.ProjectManage.GetProjectMethod(groupFullPath);
                    if (method == null)
                        throw new Exception(Lang.PS("文件为历史记录，不能保存"));
                }
                CyroDor.EnumWinProjectMethodType t = ConvertToWinProjectMethodType(type);

                saveCdfChromFile = SelbeRo.Util.CommUtil.ChooseSaveMethodFileProcess(saveAs, t, file, saveCdfChromFile, fromManage);
                if (saveCdfChromFile != null)
                {
                    #region
                    log.Debug("谱图处理或校正，打开保存文件对话框，选择保存逻辑路径为[" + saveCdfChromFile.LFullPath+
                        "],物理路径为["+saveCdfChromFile.RFullPath+"]");
                    // Only a plain save of a project file updates the project record. Save As
                    // leaves it alone, and the method is looked up again by project and logical
                    // path.
                    if (!saveAs && file != null && file.FromProject)
                    {
                        //更新数据
                        CyroDor.WinProject project = SysConfig.ProjectManage.GetProject(file.ProjectId);
                        CyroDor.WinProjectMethod method = SysConfig.ProjectManage.GetProjectMethod(project, file.LFullPath);
                        string fileId = Path.GetFileNameWithoutExtension(file.RFullPath);
                        SysConfig.ProjectManage.SaveProjectMethod(method, fileId, fromManage.User);
                    }
                    #endregion
                }
                return saveCdfChromFile;
                 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            return null;
        }
        protected CdfChromFile[] ShowOpenFileDialog(string userName, int type, string initDirectory)
        {
            CyroDor.EnumWinProjectMethodType t = ConvertToWinProjectMethodType(type);

            // Stores the new selection in openCdfChromFiles as well as returning it.
            return openCdfChromFiles = SelbeRo.Util.CommUtil.ChooseOpenMethodFileProcess(fromManage, t, openCdfChromFiles).ToArray();
        }

        protected void FileChange(string fullName, int mode)
        {
            // Only logs the event; the mode codes are listed in the message.
            log.Debug("文件生成:" + fullName+" mode="+mode + "( 0: new 1: open 2: save 3: saveas)");
            if (mode == 1)//打开文件
            {

            }

        }

        #endregion



    }
}
