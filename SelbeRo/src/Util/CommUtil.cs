/*
 * Works out where method files are opened from and saved to, either as local files or as methods
 * registered with SysConfig.ProjectManage under a project. The open and save flows both run one
 * navigation loop over three dialogs: a type dialog, a project dialog and a project file dialog.
 * In that loop, Yes or No moves to another dialog and any other result ends it. The dialog still
 * current when the loop ends decides whether the result is a local or a project CdfChromFile.
 * GetSaveFilePath skips the dialogs: it creates any missing method groups along a relative path,
 * picks a free name and registers a new method file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using CyroDor;
using SzUtil;
using SelbeRo.Manage;
using System.Reflection;
using CyroDor.Win;
using log4net;
using GalraLia;
using SelbeRo.UserCtrls;

namespace SelbeRo.Util
{
    /// <summary>
    /// Only static members and no shared mutable state besides the logger, so the methods can be
    /// called in any order.
    /// </summary>
    public class CommUtil
    {
        /// <summary>
        /// The logger is keyed by this class and is used only in the catch block of
        /// ChooseOpenMethodFileProcess.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 打开之前方法处理方式
        /// </summary>
        public static List<CdfChromFile> ChooseOpenMethodFileProcess(IWinManage fromManage, EnumWinProjectMethodType methodType, CdfChromFile[] openCdfChromFiles)
        {
            // Starts empty and is returned even after a cancel or an exception, so callers get an
            // empty list rather than null.
            List<CdfChromFile> ret = new List<CdfChromFile>();

            try
            {
                // The same dialog instances are reused as the loop moves back and forth, so Type,
                // User and SelectProject set here persist across visits.
                ChromChooseTypeDialog fromManageDialog = new ChromChooseTypeDialog(false);
                fromManageDialog.Type = methodType;
                fromManageDialog.FormLocal = false;

                ChromChooseProjectDialog projectDialog = new ChromChooseProjectDialog();
                projectDialog.User = fromManage.User;
                projectDialog.SelectProject = null;

                PreFileSaveOpenDialog fileOpenDialog = new PreFileSaveOpenDialog(false);
                fileOpenDialog.MultiSelect = true;
                fileOpenDialog.RestoreDir = true;

                // d is the dialog currently shown; it starts on the type dialog unless the first
                // preselected file points elsewhere.
                Form d = fromManageDialog;
                DialogResult result = DialogResult.Cancel;

                //默认选择
                if (openCdfChromFiles != null && openCdfChromFiles.Length > 0)
                {
                    // Only the first file guides which dialog opens first; the other entries play
                    // no part here.
                    CdfChromFile openCdfChromFile = openCdfChromFiles[0];
                    if (!openCdfChromFile.FromProject)
                    {
                        // A local file opens the type dialog in local mode, in the folder that
                        // held that file.
                        fromManageDialog.InitLocalDirectory = Path.GetDirectoryName(openCdfChromFile.RFullPath);
                        fromManageDialog.FormLocal = true;
                        d = fromManageDialog;
                    }
                    else
                    {
                        //找出选择文件的方法工程信息
                        String methodId = Path.GetFileNameWithoutExtension(openCdfChromFile.RFullPath);

                        //projectDialog 隐式查找过程
                        WinProjectMethod method = SysConfig.ProjectManage.GetProjectMethod(methodId);
                        // Only a method the project manager still knows lets the flow start on the
                        // file dialog with its project preselected; otherwise the type dialog is
                        // shown with local mode off.
                        if (SysConfig.ProjectManage.IsExistProjectMethod(method))
                        {
                            fromManageDialog.FormLocal = false;
                            projectDialog.SelectProject = SysConfig.ProjectManage.GetProject(method.ProjectId);

                            //fileOpenDialog 查询方法
                            fileOpenDialog.SetCurrMethod(method);

                            d = fileOpenDialog;
                        }
                    }
                }

                //增加对数据文档的打开方法
                if (d is PreFileSaveOpenDialog)
                    result = (d as PreFileSaveOpenDialog).ShowDlg(methodType, projectDialog.Project, fromManage);
                else
                    result = d.ShowDialog();

                // Navigation rules: from the type dialog go to the project dialog; from the
                // project dialog Yes goes to the file dialog and No back to the type dialog; from
                // the file dialog go back to the project dialog. Trace: type Yes, project Yes,
                // file OK ends with d being the file dialog.
                while (result == DialogResult.Yes || result == DialogResult.No)
                {
                    if (d is ChromChooseTypeDialog)
                    {
                        d = projectDialog;
                    }
                    else if (d is ChromChooseProjectDialog)
                    {
                        if (result == DialogResult.Yes)
                        {
                            // A fresh file dialog drops selections from an earlier visit, and
                            // reassigning fileOpenDialog keeps the d == fileOpenDialog check below
                            // matching it.
                            fileOpenDialog = new PreFileSaveOpenDialog(false);
                            fileOpenDialog.MultiSelect = true;
                            fileOpenDialog.RestoreDir = true;

                            d = fileOpenDialog;
                        }
                        else
                            d = fromManageDialog;
                    }
                    else if (d is PreFileSaveOpenDialog)
                        d = projectDialog;

                    // The file dialog is always given the project currently chosen in
                    // projectDialog.
                    if (d is PreFileSaveOpenDialog)
                        result = (d as PreFileSaveOpenDialog).ShowDlg(methodType, projectDialog.Project, fromManage);
                    else
                        result = d.ShowDialog();
                }

                // Read once after the loop; it is null when no project was picked.
                WinProject project = projectDialog.Project;

                // Only OK yields files; Cancel or any other ending result leaves ret empty.
                if (result == DialogResult.OK)
                {
                    if (d == fromManageDialog)
                    {
                        for (int i = 0; i < fromManageDialog.OpenFileLocal.Length; i++)
                        {
                            // A local pick uses the same path as both description and full path,
                            // with no project and an open right of 0.
                            CdfChromFile openCdfChromFile = new CdfChromFile(null, false, null, null, fromManageDialog.OpenFileLocal[i], fromManageDialog.OpenFileLocal[i], 0);

                            ret.Add(openCdfChromFile);
                        }
                    }
                    else if (d == fileOpenDialog)
                    {
                        for (int i = 0; i < fileOpenDialog.OpenProjectMethod.Length; i++)
                        {
                            WinProjectMethod openProjectMethod = fileOpenDialog.OpenProjectMethod[i];

                            string desc = openProjectMethod.FileFullName;
                            // Built as type directory + FilePath + "." + Type; for example,
                            // "Methods\" with "m1" and "cdf" gives "Methods\m1.cdf".
                            string rPath = SysConfig.ProjectManage.GetFileDirByType(methodType)
                                + openProjectMethod.FilePath + "."
                                + openProjectMethod.Type;

                            // The open right depends on the project and the current user and is
                            // looked up again for each selected method.
                            int openRight = SysConfig.ProjectManage.GetOpenRightByProjectAndUser(project != null ? project.Id : null, fromManage.User.Id);

                            CdfChromFile openCdfChromFile = new CdfChromFile(
                                openProjectMethod.FilePath, //Id
                                true,
                                openProjectMethod.ProjectId, project.Name, desc, rPath,
                                openRight);

                            ret.Add(openCdfChromFile);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs message and stack, then shows the message; any files added before the
                // failure are still returned.
                log.Error(e.Message);
                log.Error(e.StackTrace);

                MessageBox.Show(e.Message);
            }

            return ret;
        }

        /// <summary>
        /// 保存之前处理方式
        /// </summary>
        /// <param name="file">如果文件为null表明是新建</param>
        public static CdfChromFile ChooseSaveMethodFileProcess(bool saveAs, EnumWinProjectMethodType methodType, CdfChromFile file, CdfChromFile saveCdfChromFiles, IWinManage fromManage)
        {
            // Dialogs are needed for a new file, for Save As, or when the file's project no longer
            // exists; otherwise the existing file is reused in the else branch.
            if (file == null || saveAs || (file.FromProject && SysConfig.ProjectManage.GetProject(file.ProjectId) == null))
            {
                // Same three-dialog arrangement as the open flow, but built with true where the
                // open flow passes false.
                ChromChooseTypeDialog fromManageDialog = new ChromChooseTypeDialog(true);
                fromManageDialog.Type = methodType;
                fromManageDialog.FormLocal = false;

                ChromChooseProjectDialog projectDialog = new ChromChooseProjectDialog();
                projectDialog.User = fromManage.User;
                projectDialog.SelectProject = null;

                PreFileSaveOpenDialog fileSaveDialog = new PreFileSaveOpenDialog(true);
                fileSaveDialog.RestoreDir = true;

                Form d = fromManageDialog;
                DialogResult result = DialogResult.Cancel;

                //默认选择
                if (saveCdfChromFiles != null)
                {
                    // A single file despite the plural name; it preselects the starting dialog
                    // exactly as in the open flow.
                    CdfChromFile saveCdfChromFile = saveCdfChromFiles;
                    if (!saveCdfChromFile.FromProject)
                    {
                        fromManageDialog.InitLocalDirectory = Path.GetDirectoryName(saveCdfChromFile.RFullPath);
                        fromManageDialog.FormLocal = true;
                        d = fromManageDialog;
                    }
                    else
                    {
                        //找出选择文件的方法工程信息
                        String methodId = Path.GetFileNameWithoutExtension(saveCdfChromFile.RFullPath);

                        //projectDialog 隐式查找过程
                        WinProjectMethod method = SysConfig.ProjectManage.GetProjectMethod(methodId);
                        if (SysConfig.ProjectManage.IsExistProjectMethod(method))
                        {
                            fromManageDialog.FormLocal = false;
                            projectDialog.SelectProject = SysConfig.ProjectManage.GetProject(method.ProjectId);

                            //fileSaveDialog 查询方法
                            fileSaveDialog.SetCurrMethod(method);

                            d = fileSaveDialog;
                        }
                    }
                }

                if (d is PreFileSaveOpenDialog)
                    result = (d as PreFileSaveOpenDialog).ShowDlg(methodType, projectDialog.Project, fromManage);
                else
                    result = d.ShowDialog();

                // Same navigation as the open loop, except that Yes from the project dialog reuses
                // the one fileSaveDialog, so its state carries over between visits.
                while (result == DialogResult.Yes || result == DialogResult.No)
                {
                    if (d is ChromChooseTypeDialog)
                    {
                        d = projectDialog;
                    }
                    else if (d is ChromChooseProjectDialog)
                    {
                        if (result == DialogResult.Yes)
                        {
                            d = fileSaveDialog;
                        }
                        else
                            d = fromManageDialog;
                    }
                    else if (d is PreFileSaveOpenDialog)
                        d = projectDialog;

                    if (d is PreFileSaveOpenDialog)
                        result = (d as PreFileSaveOpenDialog).ShowDlg(methodType, projectDialog.Project, fromManage);
                    else
                        result = d.ShowDialog();
                }

                if (result == DialogResult.OK)
                {
                    //创建新文件
                    if (d == fromManageDialog)
                    {
                        // A local save target uses the chosen path as both description and full
                        // path, with an open right of 0.
                        return new CdfChromFile(null, false, null, null, fromManageDialog.SaveFileLocal, fromManageDialog.SaveFileLocal, 0);
                    }
                    else if (d == fileSaveDialog)
                    {
                        //对工程Save时无法判断文件是还是create or open
                        //任何与数据服务相关的进行保存的文件都要执行Instance.ProjectManage.NewProjectMethodFiles(new String[] { fromManage.FileName });
                        //所以Create the project file even it Exist.
                        WinProjectMethod saveProjectMethod = fileSaveDialog.SaveProjectMethod;

                        // Only the first returned method is used, and its FilePath and Type, not
                        // the dialog's, build the stored path.
                        List<WinProjectMethod> saveProjectMethods = SysConfig.ProjectManage.NewProjectMethodFiles(projectDialog.Project, methodType, saveProjectMethod.MethodGroup, new String[] { saveProjectMethod.FileName }, "", fromManage);
                        saveProjectMethod = saveProjectMethods[0];

                        string desc = saveProjectMethod.FileFullName;
                        string rPath = SysConfig.ProjectManage.GetFileDirByType(methodType)
                            + saveProjectMethod.FilePath + "."
                            + saveProjectMethod.Type;

                        //新建过的方法文件可重写
                        CdfChromFile saveCdfChromFile = new CdfChromFile(
                            saveProjectMethod.FilePath,
                            true,
                            saveProjectMethod.ProjectId, projectDialog.Project.Name, desc, rPath,
                            0);

                        return saveCdfChromFile;
                    }
                }
            }
            else
            {
                // Without Save As and with a living project, local files come back unchanged.
                if (file.FromProject)
                {
                    WinProject project = SysConfig.ProjectManage.GetProject(file.ProjectId);

                    // If the file's Id no longer names a known method, a single save dialog picks
                    // a new location in the same project; cancelling returns null so the caller
                    // can stop the save.
                    if (SysConfig.ProjectManage.GetProjectMethod(file.Id) == null)
                    {
                        PreFileSaveOpenDialog dialog = new PreFileSaveOpenDialog(true);
                        if (dialog.ShowDlg(methodType, project, fromManage) == DialogResult.OK)
                        {
                            WinProjectMethod saveProjectMethod = dialog.SaveProjectMethod;

                            List<WinProjectMethod> saveProjectMethods = SysConfig.ProjectManage.NewProjectMethodFiles(project, methodType, saveProjectMethod.MethodGroup, new String[] { saveProjectMethod.FileName }, "", fromManage);
                            saveProjectMethod = saveProjectMethods[0];

                            string desc = saveProjectMethod.FileFullName;
                            string rPath = SysConfig.ProjectManage.GetFileDirByType(methodType)
                                + saveProjectMethod.FilePath + "."
                                + saveProjectMethod.Type;

                            //新建过的方法文件可重写
                            file = new CdfChromFile(
                                saveProjectMethod.FilePath,
                                true,
                                file.ProjectId, project.Name, desc, rPath,
                                0);
                        }
                        else
                            return null;
                    }
                    else
                    {
                        //复制的文件设置了文件Id
                        string newFileId = Guid.NewGuid() + "";
                        // When the method still exists, the file gets a new GUID Id and a path
                        // built from it, so this save goes to a new file; here the extension is
                        // methodType rather than the method's Type.
                        file.Id = newFileId;
                        file.RFullPath = SysConfig.ProjectManage.GetFileDirByType(methodType)
                            + newFileId + "."
                            + methodType;
                    }

                    return file;
                }
                else
                    return file;
            }

            // Reached when the dialog loop ends on anything but OK; null tells the caller there is
            // no save target.
            return null;
        }

        /// <summary>
        /// 获取保存数据文件类型
        /// </summary>
        /// <param name="fileFullPath">全路径</param>
        public static CdfChromFile GetSaveFilePath(InstruManage insManage, EnumWinProjectMethodType type, String fileFullPath, Boolean overLap)
        {
            // For "A\B\run.x", fileName is "run" and fileGroupPath is "A\B\"; with no directory,
            // the path is empty and the group lookup gets null.
            string fileName = Path.GetFileNameWithoutExtension(fileFullPath);
            string fileGroupPath = Path.GetDirectoryName(fileFullPath) != String.Empty ? Path.GetDirectoryName(fileFullPath) + "\\" : "";

            WinProjectMethodGroup projMethodGroup = SysConfig.ProjectManage.GetProjectMethodGroup(insManage.Project, type, fileGroupPath != "" ? fileGroupPath : null);

            // A missing group is built level by level. For "A\B\", the split gives ["A","B",""].
            // Pass 1 checks or creates "A\". Pass 2 checks or creates "A\B\". The trailing empty
            // element from the final backslash stops the loop at Length-1, leaving the "A\B\"
            // group as projMethodGroup.
            if (fileGroupPath != String.Empty && projMethodGroup == null)
            {
                String[] vs = fileGroupPath.Split('\\');
                int k = 0;
                String nGroupPath = vs[k] + "\\";
                WinProjectMethodGroup fatherMethodGroup = null;
                while (k < vs.Length - 1)
                {
                    WinProjectMethodGroup methodGroup = SysConfig.ProjectManage.GetProjectMethodGroup(insManage.Project, type, nGroupPath);
                    if (methodGroup == null)
                    {
                        // Each new group is created under insManage's project and reported to the
                        // callback with its parent group, which is null for the top level, so the
                        // caller can refresh its tree.
                        methodGroup = SysConfig.ProjectManage.NewProjectMethodGroup(insManage.Project, type, nGroupPath, insManage);
                        if (insManage.OnUpdateMethodFile != null)
                            insManage.OnUpdateMethodFile(type, fatherMethodGroup);//刷新
                    }
                    fatherMethodGroup = methodGroup;

                    nGroupPath = nGroupPath + vs[++k] + "\\";
                }

                projMethodGroup = fatherMethodGroup;
            }

            // A null group id stands for the project root when a method name is looked up.
            String projGroupId = null;

            if (projMethodGroup != null)
                projGroupId = projMethodGroup.Id;

            /*
             * 支持重复
             */
            int num = 0;
            String nfileName = fileName;
            // With overLap false, "(n)" is appended until the name is free; if "run" and "run(1)"
            // exist, the result is "run(2)". With overLap true, the name is kept as is.
            while (!overLap && SysConfig.ProjectManage.GetProjectMethod(insManage.Project, type, projGroupId, nfileName) != null)
                nfileName = fileName + "(" + (++num) + ")";
            fileName = nfileName;

            List<WinProjectMethod> outputMethodFile = SysConfig.ProjectManage.NewProjectMethodFiles(insManage.Project, type, projMethodGroup, new String[] { fileName }, Lang.PS("系统自动生成"),insManage);

            String methodDesc = outputMethodFile[0].FileFullName;
            // The extension here is the type itself, matching the GUID path in
            // ChooseSaveMethodFileProcess.
            String methodPath = SysConfig.ProjectManage.GetFileDirByType(type) //rela Dir
                + outputMethodFile[0].FilePath + "."
                + type;

            // The returned file has an empty Id, takes its project id and name from insManage, and
            // has an open right of 0.
            return new CdfChromFile("", true, insManage.Project.Id, insManage.Project.Name, methodDesc, methodPath, 0); ; //方法文件可重写
        }
    }
}
