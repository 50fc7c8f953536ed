/*
 * Edits one baseline file name per instrument channel. ConvertToPage splits the incoming
 * semicolon-separated string into one checked grid row per channel. Open assigns a single chosen
 * CDF project method file to every checked row, and Clear blanks the checked rows. Ok runs
 * ConvertToData, which checks that each non-blank name exists in the project and joins the names
 * back, in channel order, into ReturnBaseLines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using log4net;
using System.Reflection;

using SelbeRo.Ctrl;
using SzUtil;

using SelbeRo.Manage;
using SelbeRo.UserCtrls;

using CyroDor;
using SzIDataService.Data;

namespace SelbeRo.CtrlUC
{
    public partial class SeqBaseLineDlg : Form
    {
        protected static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// One dialog instance is kept for all Open clicks, with RestoreDir set and the same
        /// method-file update callback.
        /// </summary>
        private MyFileSaveOpenDialog openMtdDlg;
        private InstruManage insManage;
        /// <summary>
        /// The input string, where entry i belongs to channel i.
        /// </summary>
        private string baseLines;
        public string ReturnBaseLines
        {get; set;}

        #region Build-in Methods

        public SeqBaseLineDlg()
        {
            InitializeComponent();
        }


        public SeqBaseLineDlg(InstruManage insManage, string baseLines) : base()
        {
            InitializeComponent();

            this.insManage = insManage;
            this.baseLines = baseLines;
            this.Text = Lang.PS("通道基线扣除");
            this.clmBaseLine.HeaderText = Lang.PS("基线文件");
            this.clmCheck.HeaderText = Lang.PS("选择");
            this.clmChnl.HeaderText = Lang.PS("通道");

            this.btnOk.Text = Lang.PS("确定");
            this.btnOpen.Text = Lang.PS("打开");
            this.btnClear.Text = Lang.PS("清除");


            openMtdDlg = new MyFileSaveOpenDialog(false);
            openMtdDlg.RestoreDir = true;
            openMtdDlg.OnUpdateMethodFile = insManage.OnUpdateMethodFile;

            ConvertToPage();


        }


        /// <summary>
        /// 初始化页面数据
        /// </summary>
        private void ConvertToPage()
        {
            // The array is sized by channel count, so with 3 channels "a;b" gives a, b, null, and
            // "a;b;c;d" with 2 channels keeps only a and b.
            string[] lines = new string[insManage.Channels.Length];
            if (baseLines != null)
            {
                string[] ary = baseLines.Split(';');
                for (int i = 0; i < ary.Length; i++)
                    if (lines.Length > i) lines[i] = ary[i];
            }
            dgvBaseLine.Rows.Clear();
            for (int i = 0; i < insManage.Channels.Length; i++)
            {
                int j = dgvBaseLine.Rows.Add();
                this.dgvBaseLine.Rows[j].Cells[clmCheck.Index].Value = true;
                this.dgvBaseLine.Rows[j].Cells[clmChnl.Index].Value = insManage.Channels[i].Name;
                this.dgvBaseLine.Rows[j].Cells[clmBaseLine.Index].Value = lines[i];
            }
        }

        private void ConvertToData()
        {
            // The input string is returned first, so if validation throws below, ReturnBaseLines
            // still holds it and not a partial join.
            this.ReturnBaseLines = baseLines;


            string lines = "";
            for (int i = 0; i < dgvBaseLine.Rows.Count; i++)
            {
                // string.Concat turns a null cell into an empty string, so never-filled rows count
                // as blank and skip the existence check.
                string ln = string.Concat(dgvBaseLine.Rows[i].Cells[clmBaseLine.Index].Value);
                if (ln != "" && SysConfig.ProjectManage.GetProjectMethod(insManage.Project, ln) == null)
                {
                    // The unknown name is blanked before throwing, which leaves the bad row
                    // visible as empty when the message box appears.
                    dgvBaseLine.Rows[i].Cells[clmBaseLine.Index].Value = "";
                    throw new Exception(Lang.PS("文件不存在"));
                }
                lines += ln + ";";
            }
            // Only the trailing separator is removed, so empty slots keep their places: rows "a",
            // "", "b" give "a;;b;", then "a;;b".
            if (lines.Length > 0) lines = lines.Substring(0, lines.Length - 1);
            this.ReturnBaseLines = lines;
        }

        private List<int> GetSelectdIds()
        {
            List<int> lstIdx = new List<int>();
            for(int i=0; i < dgvBaseLine.Rows.Count; i++)
                if ((bool)dgvBaseLine.Rows[i].Cells[clmCheck.Index].Value) lstIdx.Add(i);
            return lstIdx;
        }

        #endregion

       private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                List<int> lstIdx = GetSelectdIds();
                if (lstIdx.Count == 0) throw new Exception(Lang.PS("请选择至少一个通道"));
                // When exactly one row is selected, its current file is preselected in the open
                // dialog.
                if (lstIdx.Count == 1)
                {
                    string s = string.Concat(dgvBaseLine.Rows[lstIdx[0]].Cells[clmBaseLine.Index].Value);
                    openMtdDlg.SetCurrMethod(SysConfig.ProjectManage.GetProjectMethod(insManage.Project, s));
                }
                if (openMtdDlg.ShowDlg(EnumWinProjectMethodType.CDF, insManage.Project, insManage) == DialogResult.OK)
                {
                    WinProjectMethod[] wpms = openMtdDlg.OpenProjectMethod;
                    // Exactly one file must be chosen, because that single file is written to
                    // every selected row.
                    if (wpms.Length != 1) throw new Exception(Lang.PS("请选择一个文件"));

                    for (int i = 0; i < lstIdx.Count; i++)
                        dgvBaseLine.Rows[lstIdx[i]].Cells[clmBaseLine.Index].Value = wpms[0].FileFullName;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                ConvertToData();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A blank name is skipped by the existence check in ConvertToData, so cleared channels
        /// pass validation.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            List<int> lstIdx = GetSelectdIds();
            for (int i = 0; i < lstIdx.Count; i++)
                dgvBaseLine.Rows[lstIdx[i]].Cells[clmBaseLine.Index].Value = "";
        }


    }
}
