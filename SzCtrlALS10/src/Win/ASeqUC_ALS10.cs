/*
 * Multi-sequence sampling view that adds a wash-count column and a pause/resume button to the base
 * sequence grid. The grid and the SeqData_ALS10 items kept in each row's Tag stay in step:
 * ConvertToRow writes WashNum into the cell, and ConvertToSeq and the cell validator write edited
 * values back to the Tag object. Timer updates read the first control, cast to IUCASeq_ALS10, to
 * show the pause state and to enable the button only while sampling. A clicked row whose sequence
 * is not waiting is made read-only.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using SzIDataService.Data;
using SzCtrlALS10.Data;
using System.Diagnostics;
using SzUtil;
using SzCtrlALS10.Win;

namespace SzCtrlALS10.Win
{
    /// <summary>
    /// 多序列采样UC
    /// </summary>
    public partial class ASeqUC_ALS10 : SelbeRo.CtrlUC.SeqManyUC
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Added to the base toolStrip1 in the constructor. It starts disabled until TimerUpdate
        /// sees the sampler in Sample status.
        /// </summary>
        private ToolStripButton tsbtnPause = null; //ALS暂停按钮

        /// <summary>
        /// Appended after the base columns, so its position is read from Index at runtime rather
        /// than fixed.
        /// </summary>
        private DataGridViewTextBoxColumn clmSeqWashNum = new DataGridViewTextBoxColumn();

        public ASeqUC_ALS10(string id, SelbeRo.UserCtrls.MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            // Sequence data of the ALS10 type, whose items carry WashNum.
            ucData = new SeqUCData_ALS10(ctrlService, id);

            tsbtnPause = new ToolStripButton();
            tsbtnPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // The icon is loaded from the file path in Constant, so that file must exist when the
            // view is built.
            tsbtnPause.Image = System.Drawing.Image.FromFile(Constant.IMAGE_ICON_PAUSE);
            tsbtnPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnPause.Size = new System.Drawing.Size(23, 22);
            tsbtnPause.Text = Lang.PS("暂停");
            tsbtnPause.Click += new System.EventHandler(tsbtnPause_Click);
            tsbtnPause.Enabled = false;
            toolStrip1.Items.Add(tsbtnPause);

            clmSeqWashNum.HeaderText = Lang.PS("清洗次数");
            clmSeqWashNum.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSeq.Columns.Add(clmSeqWashNum);
        }

        public override void TimerUpdate()
        {
            base.TimerUpdate();

            // The text follows IsPause: the resume label while paused, the pause label otherwise.
            tsbtnPause.Text = (Ctrls[0] as IUCASeq_ALS10).IsPause ? Lang.PS("恢复") : Lang.PS("暂停");
            tsbtnPause.Enabled = (Ctrls[0] as IUCASeq_ALS10).SmplStatus == SelbeRo.Ctrl.Sampler.Status.Sample;
        }

        /// <summary>
        /// 将数据转换成UI中显示的行
        /// </summary>
        protected override void ConvertToRow(DataGridViewRow row, SzIDataService.Data.SeqData seq)
        {
            base.ConvertToRow(row, seq);

            // The cast expects every sequence shown in the grid to be SeqData_ALS10.
            row.Cells[clmSeqWashNum.Index].Value = (seq as SeqData_ALS10).WashNum;
        }

        /// <summary>
        /// 将DataGridViewRow中的数据转换成序列数据
        /// </summary>
        protected override void ConvertToSeq(DataGridViewRow row)
        {
            base.ConvertToSeq(row);

            SeqData_ALS10 seq = row.Tag as SeqData_ALS10;
            // Concatenating with "" turns a null cell into an empty string, which int.Parse
            // rejects with an exception.
            seq.WashNum  = int.Parse(row.Cells[clmSeqWashNum.Index].Value + "");
        }

        protected void tsbtnPause_Click(object sender, EventArgs e)
        {
            try
            {
                (Ctrls[0] as IUCASeq_ALS10).Pause((Ctrls[0] as IUCASeq_ALS10).IsPause);

                // The current IsPause value is passed to Pause, and this icon is chosen from
                // IsPause read after the call: the start icon when paused, the pause icon
                // otherwise.
                tsbtnPause.Image = (Ctrls[0] as IUCASeq_ALS10).IsPause ? System.Drawing.Image.FromFile(Constant.IMAGE_ICON_START) :
                    System.Drawing.Image.FromFile(Constant.IMAGE_ICON_PAUSE);
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// 单元格数据变更（主要进行数据校验checkMe）
        /// </summary>
        protected override void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Each checked column stores its parsed value into the row's sequence only after
                // the range check passes. A failed parse or an out-of-range value throws and is
                // handled in the catch below.
                SeqData_ALS10 seq = dgvSeq.Rows[e.RowIndex].Tag as SeqData_ALS10;
                object newValue = e.FormattedValue;

                if (e.ColumnIndex == clmCheck.Index)
                {
                    seq.Use = (bool)newValue;
                }

                if (e.ColumnIndex == clmVialNo.Index)
                {
                    int tmp = int.Parse(newValue.ToString());
                    // Example: entering 101 throws, so VialNo is left unchanged and the cell stays
                    // in edit.
                    if (tmp < 1 || tmp > 100)
                        throw new Exception(Lang.PS("瓶号必须{0}", "1-100"));
                    seq.VialNo = tmp;
                }

                if (e.ColumnIndex == clmSeqWashNum.Index)
                {
                    int tmp = int.Parse(newValue.ToString());
                    if (tmp < 1 || tmp > 9)
                        throw new Exception(Lang.PS("清洗次数必须1-9"));
                    seq.WashNum = tmp;
                }

                // Analysis time is only range-checked here (0 to 999.9). This override sets no
                // field for it.
                if (e.ColumnIndex == clmAnalyTime.Index)
                {
                    float tmp = float.Parse(newValue.ToString());
                    if (tmp < 0 || tmp > 999.9)
                        throw new Exception(Lang.PS("分析时间必须0-999.9 min"));
                }

                if (e.ColumnIndex == clmInjNum.Index)
                {
                    int tmp = int.Parse(newValue.ToString());
                    if (tmp < 1 || tmp > 9)
                        throw new Exception(Lang.PS("重复次数必须1-9"));
                    seq.InjNum = tmp;
                }

                if (e.ColumnIndex == clmInjVolume.Index)
                {
                    int tmp = int.Parse(newValue.ToString());
                    if (tmp < 1 || tmp > 500)
                        throw new Exception(Lang.PS("进样量必须1-500 ul"));
                    seq.InjVolume = tmp;
                }
                
                // Base validation runs after the ALS10 checks. If it throws, the error markers
                // below are not cleared.
                base.dgvSeq_CellValidating(sender, e);

                dgvSeq.Rows[e.RowIndex].ErrorText = "";
                dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";

                // Clears the highlight on the first cell and marks the row as committed through
                // that cell's tooltip.
                dgvSeq.Rows[e.RowIndex].Cells[0].Style.SelectionBackColor = dgvSeq.Rows[e.RowIndex].Cells[0].Style.BackColor = System.Drawing.Color.Empty;
                dgvSeq.Rows[e.RowIndex].Cells[0].ToolTipText = Lang.PS("已提交");

            }
            catch (Exception ee)
            {
                // Cancelling keeps the user in the cell until a valid value is entered.
                e.Cancel = true;

                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                MessageBox.Show(ee.Message);
            }
        }

        protected override void dgvSeq_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks have RowIndex -1 and are ignored.
                if (e.RowIndex < 0)
                    return;

                SeqData seq = dgvSeq.Rows[e.RowIndex].Tag as SeqData;
                // Only waiting rows are editable. Any other status makes the row read-only and skips
                // the base click handling.
                if (seq.Status != (int)SeqData.StatusList.Wait)
                {
                    dgvSeq.Rows[e.RowIndex].ReadOnly = true; //该行变灰
                    return;
                }

                base.dgvSeq_CellClick(sender, e);
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                MessageBox.Show(ee.Message);
            }
        }
    }
 }
