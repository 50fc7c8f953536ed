/*
 * A sequence grid control for this sampler, built on SeqManyUC, that adds a wash-count column and
 * a pause/resume toolbar button. The constructor swaps in SeqUCData_Brirevex so rows carry
 * SeqData_Brirevex items in their Tag. ConvertToRow and ConvertToSeq copy WashNum between that
 * item and its cell, and dgvSeq_CellValidating range-checks edits and writes them into the item.
 * TimerUpdate refreshes the button from the first controller in Ctrls.
 */
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzIDataService.Service;
using SzUtil;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using static SelbeRo.Ctrl.Sampler;
using log4net;
using SzDataService.Util;
using SzIDataService.Data;
using SzCtrlBrirevex.Data;
using SelbeRo.Common;

namespace SzCtrlBrirevex.Win
{
    /// <summary>
    /// 进样序列管理
    /// </summary>
    public class ASeqUC_Brirevex : SeqManyUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        // 集合控制器
        private ToolStripButton tsbtnPause = null;

        /// <summary>
        /// 清洗次数
        /// </summary>
        private DataGridViewTextBoxColumn clmSeqWashNum = new DataGridViewTextBoxColumn();

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ctrlsForm"></param>
        /// <param name="ctrlService"></param>
        public ASeqUC_Brirevex(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService) : base(id, ctrlsForm, ctrlService) {
            // Creates the components container that Dispose releases.
            InitializeComponent();
            // Replaces the base UI data with the Brirevex subtype, whose NewSeqData yields the
            // SeqData_Brirevex items that the casts in this class expect.
            ucData = new SeqUCData_Brirevex(ctrlService, id);

            //添加自己的控制项
            tsbtnPause = new ToolStripButton();
            tsbtnPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // Image.FromFile throws when the icon file is absent, which fails construction.
            tsbtnPause.Image = Image.FromFile(Constant.IMAGE_ICON_PAUSE);
            tsbtnPause.ImageTransparentColor = Color.Magenta;
            tsbtnPause.Size = new System.Drawing.Size(23, 22);
            tsbtnPause.Text = Lang.PS("暂停");
            tsbtnPause.Click += new System.EventHandler(tsbtnPause_Click);
            // Starts disabled; TimerUpdate enables it once the controller reports sampling.
            tsbtnPause.Enabled = false;
            toolStrip1.Items.Add(tsbtnPause);


            // 清洗次数
            clmSeqWashNum.HeaderText = Lang.PS("清洗次数");
            clmSeqWashNum.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Appended after the base columns, so its position is read through clmSeqWashNum.Index
            // rather than fixed.
            this.dgvSeq.Columns.Add(clmSeqWashNum);
        }

        #endregion

        #region 外部接口

        public override void TimerUpdate() {
            // The base refresh runs first, and the pause button is updated afterwards.
            base.TimerUpdate();

            // Uses only the first controller in Ctrls, and assumes it implements IUCASeq_Brirevex.
            this.tsbtnPause.Text = (((Ctrls[0] as IUCASeq_Brirevex)).IsPause) ? Lang.PS("恢复") : Lang.PS("暂停");
            // 1 只有开始进样时，才可以暂停
            this.tsbtnPause.Enabled = (((((Ctrls[0] as IUCASeq_Brirevex)as IUCSequen).SmplStatus == Status.Sample)) ? true : false);
        }


        protected override void ConvertToRow(DataGridViewRow row, SeqData seq) {
            // The base fills the shared cells first. seq must be a SeqData_Brirevex, or the cast
            // yields null and WashNum throws.
            base.ConvertToRow(row, seq);
           row.Cells[clmSeqWashNum.Index].Value = (seq as SeqData_Brirevex).WashNum;
        }
        protected override void ConvertToSeq(DataGridViewRow row) {
            base.ConvertToSeq(row);
            // Reads the cell back into the item stored in the row's Tag. An empty cell
            // concatenates to "" and int.Parse throws.
            SeqData_Brirevex seq = row.Tag as SeqData_Brirevex;
            seq.WashNum = int.Parse(row.Cells[clmSeqWashNum.Index].Value + "");
        }

        #endregion
        #region 事件处理

        /// <summary>
        /// 暂停
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected  void tsbtnPause_Click(object sender, EventArgs e) {
            // Pause receives the current IsPause value. The icon is chosen from IsPause read after
            // the call: the start icon when paused and the pause icon otherwise.
            try {
                (Ctrls[0] as IUCASeq_Brirevex).Pause((Ctrls[0] as IUCASeq_Brirevex).IsPause);
                //更改显示状态
                tsbtnPause.Image = ((Ctrls[0] as IUCASeq_Brirevex).IsPause) ? Image.FromFile(Constant.IMAGE_ICON_START) : Image.FromFile(Constant.IMAGE_ICON_PAUSE);
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // Failures are logged and also shown to the user.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 数据有，进行合法设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            try {
                // The item bound to the edited row; each check below applies only to the column
                // being validated.
                SeqData_Brirevex data = dgvSeq.Rows[e.RowIndex].Tag as SeqData_Brirevex;
                object val = e.FormattedValue;
                //f.Use                 
                if (e.ColumnIndex == clmCheck.Index) {
                    data.Use = (bool)val;
                }// f.VialNo 
                // Vial numbers 1–50 are accepted, and int.Parse throws on non-numeric text, which
                // lands in the catch.
                if (e.ColumnIndex == clmVialNo.Index) {
                    int no = int.Parse(val.ToString());
                    if (no < 1 || no > 50)  // 瓶子编号范围1到50
                        throw new Exception(Lang.PS("瓶号必须{0}", "1-50"));
                    data.VialNo = no;
                }// f.WashNum
                // The same 1–9 range that SmplSet enforces for wash cycles.
                if (e.ColumnIndex == clmSeqWashNum.Index) {
                    int wash = int.Parse(val.ToString());
                    if (wash < 1 || wash > 9)   // 进样器清洗次数范围1到9
                        throw new Exception(Lang.PS("清洗次数必须1-9"));
                    data.WashNum = wash;
                }// f.AnalyTime
                if (e.ColumnIndex == clmAnalyTime.Index) {
                    // float.Parse follows the current culture's decimal separator.
                    float interval = float.Parse(val.ToString());
                    if (interval < 0 || interval > 999.9)   // 进样器分析时间范围0到999.9
                        throw new Exception(Lang.PS("分析时间必须0-999.9 min"));
                }// f.InjNum
                // The same 1–9 range that SmplSet enforces for InjCount.
                if (e.ColumnIndex == clmInjNum.Index) {
                    int injNum = int.Parse(val.ToString());
                    if (injNum < 1 || injNum > 9)   // 进样器重复进样次数范围1到9
                        throw new Exception(Lang.PS("重复次数必须1-9"));
                    data.InjNum = injNum;
                }// f.InjVolumn
                if (e.ColumnIndex == clmInjVolume.Index) {
                    // Volume must be 1–500, and SmplSet pads it to three digits.
                    int volume = int.Parse(val.ToString());
                    if (volume < 1 || volume > 500) //进样器进样体积范围1到500
                        throw new Exception(Lang.PS("进样量必须1-500 ul"));
                    data.InjVolume = volume;
                }
                // The base checks run only after every check here has passed, since any throw
                // above jumps to the catch.
                base.dgvSeq_CellValidating(sender, e);
                // Errors and the highlight on the row's first cell are cleared, and its tooltip is
                // marked as committed, only once validation has succeeded.
                dgvSeq.Rows[e.RowIndex].ErrorText = "";
                dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
                dgvSeq.Rows[e.RowIndex].Cells[0].Style.SelectionBackColor = dgvSeq.Rows[e.RowIndex].Cells[0].Style.BackColor = System.Drawing.Color.Empty;
                dgvSeq.Rows[e.RowIndex].Cells[0].ToolTipText = Lang.PS("已提交");

            } catch (Exception ex) {
                // Cancelling keeps the cell in edit mode until a valid value is entered.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// 清除该行的错误信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void dgvSeq_CellClick(object sender, DataGridViewCellEventArgs e) {
            try {
                // Header clicks report a row index of -1.
                if (e.RowIndex < 0)
                    return;
                SeqData seq = dgvSeq.Rows[e.RowIndex].Tag as SeqData;
                // Rows whose status is not Wait become read-only and skip the base click handling.
                if (seq.Status != (int)SeqData.StatusList.Wait) {
                    dgvSeq.Rows[e.RowIndex].ReadOnly = true;
                } else {
                    // A row back in Wait status is made editable again before the base handler
                    // runs.
                    if (dgvSeq.Rows[e.RowIndex].ReadOnly)
                        dgvSeq.Rows[e.RowIndex].ReadOnly = false;
                    base.dgvSeq_CellClick(sender, e);
                }
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 界面自动生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            // components is released only on an explicit dispose, and base disposal always
            // follows.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion


        #endregion


    }
}
