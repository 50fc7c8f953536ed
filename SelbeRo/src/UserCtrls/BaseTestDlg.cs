/*
 * A dialog that collects a run duration, a save flag and a target CDF method file for one
 * instrument, then hands them to the caller. The constructor reads the instrument's stored
 * settings and, if saving was on, rebuilds a method object from the stored path and keeps it in
 * the path label's Tag. btnFile_Click replaces that Tag through the save dialog, and
 * btnStart_Click validates it, copies the values into the fields behind Time, IsSave and
 * SaveFileMethod, and writes them back to the instrument settings. Callers should read those
 * properties only after the dialog returns OK.
 */
using log4net;
using SelbeRo.Manage;
using SzUtil;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SelbeRo.UserCtrls
{
    public partial class BaseTestDlg : Form
    {
        /// <summary>
        /// Set only by the instrument constructor; it supplies the instrument Id used as the
        /// settings key and the project used for method lookups.
        /// </summary>
        private InstruManage insManage;

        /// <summary>
        /// This field and the two below are written only by a Start click that passes validation,
        /// so they keep their defaults until then.
        /// </summary>
        private float time;

        public float Time
        {
            get { return time; }
        }

        private bool isSave;

        public bool IsSave
        {
            get { return isSave; }
        }

        private CyroDor.WinProjectMethod fileMethod;

        public CyroDor.WinProjectMethod SaveFileMethod
        {
            get { return fileMethod; }
        }

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private CDFFileSaveDialog saveNameDlg;

        public BaseTestDlg()
        {
            this.InitializeComponent();
        }

        public BaseTestDlg(InstruManage insManage)
        {
            try
            {
                this.InitializeComponent();

                // One save dialog is created here and reused by every btnFile_Click.
                saveNameDlg = new CDFFileSaveDialog();
                saveNameDlg.RestoreDir = true;
                saveNameDlg.OnUpdateMethodFile = insManage.OnUpdateMethodFile;

                this.Text = Lang.PS("基线测试");
                lbTime.Text = Lang.PS("时长") + "[min]";
                cbFile.Text = Lang.PS("保存");
                btnFile.Text = Lang.PS("保存路径");
                lbFilePath.Text = "";

                btnStart.Text = Lang.PS("开始");

                this.insManage = insManage;

                //获取配置信息
                float insBaseTestTime = (float)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetInstruSet(insManage.Instru.Id, "basetesttime"), 40.0f, typeof(float));
                // Each setting is read by instrument Id, with 40.0f and false passed as the
                // fallback values for duration and save flag.
                bool insBaseTestIsSave = (bool)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetInstruSet(insManage.Instru.Id, "basetestissave"), false, typeof(bool));
                CyroDor.WinProjectMethod savePath = null;
                // The stored path is only turned back into a method when saving was switched on.
                if (insBaseTestIsSave)
                {
                    string path = (string)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetInstruSet(insManage.Instru.Id, "basetestsavefilepath"), null, typeof(string));
                    if (path != null && path != string.Empty)
                    {
                        // For a stored path "D:\a\run1.cdf", dirName is "D:\a\" and FileName is
                        // "run1"; if no CDF group of the project matches dirName, savePath stays
                        // null and the label stays empty.
                        string dirName = System.IO.Path.GetDirectoryName(path) + "\\";
                        CyroDor.WinProjectMethodGroup group = SysConfig.ProjectManage.GetProjectMethodGroup(this.insManage.Project, CyroDor.EnumWinProjectMethodType.CDF, dirName);
                        if (group != null)
                        {
                            savePath = new CyroDor.WinProjectMethod();
                            savePath.FileName = System.IO.Path.GetFileNameWithoutExtension(path);
                            savePath.MethodGroup = group;
                            savePath.ProjectId = this.insManage.Project.Id;
                            savePath.Type = CyroDor.EnumWinProjectMethodType.CDF;
                        }
                    }
                }

                // NumericUpDown throws if the value is outside its 0–999 range; the catch below
                // then rethrows to the caller.
                nudTime.Value = (decimal)insBaseTestTime;
                cbFile.Checked = insBaseTestIsSave;
                lbFilePath.Text = savePath == null ? "" : savePath.FileFullName;
                // The Tag, not the label text, is what Start and the file button treat as the
                // current choice.
                lbFilePath.Tag = savePath;
                // Same coupling as cbFile_CheckedChanged: the path controls follow the check box.
                lbFilePath.Visible = btnFile.Enabled = insBaseTestIsSave;
            }
            catch (Exception ex)
            {
                // Construction failures are logged, shown and then rethrown so the caller sees
                // them.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
                throw ex;
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                float time = (float)nudTime.Value;
                bool isSave = cbFile.Checked;
                CyroDor.WinProjectMethod filePath = lbFilePath.Tag as CyroDor.WinProjectMethod;

                // Accepts 0.01 to 600 minutes inclusive, a tighter upper bound than the control's
                // 999.
                if (time < 0.01 || time > 600)
                    throw new Exception(Lang.PS("时间必须为{0}-{1} min", 0.01, 600));
                // Saving needs a chosen method; a path whose group was not found at load also
                // lands here.
                if (isSave && filePath == null)
                    throw new Exception(Lang.PS("保存路径不能为空"));
                // The group is looked up again by Id, so a group removed after it was chosen is
                // rejected; a method with no group skips this check.
                if (isSave && filePath != null
                    && filePath.MethodGroup != null
                    && SysConfig.ProjectManage.GetProjectMethodGroup(filePath.MethodGroup.Id) == null)
                    throw new Exception(Lang.PS("保存路径不存在"));

                // Fields are assigned only after every check passes, so a rejected click leaves
                // earlier values untouched.
                this.time = time;
                this.isSave = isSave;
                this.fileMethod = filePath;

                //保存配置信息
                SysConfig.ConfigManage.UpdateInstruSet(insManage.Instru.Id, "basetesttime", this.time + "");
                SysConfig.ConfigManage.UpdateInstruSet(insManage.Instru.Id, "basetestissave", this.isSave + "");
                // The chosen path is stored even when saving is off, and null is stored when none
                // is chosen.
                SysConfig.ConfigManage.UpdateInstruSet(insManage.Instru.Id, "basetestsavefilepath", SaveFileMethod == null ? null : SaveFileMethod.FileFullName + "");

                // Setting DialogResult closes the modal dialog; on any exception above it stays
                // open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            try
            {
                saveNameDlg.IsOverlapAlert = false;
                saveNameDlg.MultiSelect = true;
                
                CyroDor.WinProjectMethod currOne = null;
                // The current label text is resolved back to a project method so the save dialog
                // can start from it.
                if (lbFilePath.Text != null && lbFilePath.Text!=string.Empty)
                    currOne = SysConfig.ProjectManage.GetProjectMethod(insManage.Project, lbFilePath.Text);

                saveNameDlg.SetCurrMethod(currOne);
                if (saveNameDlg.ShowDlg(CyroDor.EnumWinProjectMethodType.CDF, insManage.Project,insManage) == DialogResult.OK)
                {
                    // On OK both Tag and label text are replaced; on cancel the previous choice
                    // remains.
                    currOne = saveNameDlg.SaveProjectMethod;

                    lbFilePath.Tag = currOne;
                    lbFilePath.Text = currOne.FileFullName;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void cbFile_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecking only disables and hides the path controls; the Tag is kept, so
                // checking again restores the earlier choice.
                btnFile.Enabled = lbFilePath.Visible = cbFile.Checked;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
