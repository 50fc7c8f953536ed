/*
 * A sequence-editing user control that extends a base many-row sequence grid with eleven extra
 * per-row columns and two whole-sequence settings, a cycle count and an IC method file. The eleven
 * columns are three pairs of event start/end times plus fill, balance, sample, delay and
 * sample-cycle times. Row values move between grid cells and per-row data objects through
 * ConvertToRow and ConvertToSeq. Header values move between the controls and the shared ucData
 * object through ConvertToPage and ConvertToData, and all four of these methods run their base
 * version first. Start pushes the cycle count and IC file to the first entry of Ctrls before the
 * base start, and TimerUpdate reads the current cycle back from that same entry. The IC file's
 * full path lives in btnIcFile.Tag, which the selection handler, CheckIcFile and ConvertToData all
 * read.
 */
namespace SzCtrlGC9890.Win
{
    using log4net;
    using CyroDor;
    using CyroDor.Win;
    using SelbeRo.CtrlUC;
    using SelbeRo;
    using SelbeRo.UserCtrls;
    using SelbeRo.Util;
    using SzUtil;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public class ASeqUC_GS24 : SeqManyUC
    {
        /// <summary>
        /// Designer container; toolTip1 is registered in it, and Dispose releases it.
        /// </summary>
        private IContainer components = null;
        private Label lbIcFile;
        /// <summary>
        /// The extra columns are created at field initialization rather than in
        /// InitializeComponent, so they already exist when the constructor sets their headers and
        /// inserts them into the base grid.
        /// </summary>
        private DataGridViewTextBoxColumn clmSeqEventStartA = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqEventEndA = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqEventStartB = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqEventEndB = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqEventStartC = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqEventEndC = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqFillTime = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqBalanceTime = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqSampleTime = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqDelaySampleTime = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqSampleCycleTime = new DataGridViewTextBoxColumn();
        private Label lbCycleNum;
        private NumericUpDown nudCycleNum;
        private Label lbCurrCycleNum;
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private ToolTip toolTip1;
        private Label lbIcFileValue;
        private Button btnIcFile;

        /// <summary>
        /// Builds the layout only. ucData is assigned just by the other constructor, and the
        /// conversion and Start methods here cast ucData to the GS24 data type.
        /// </summary>
        public ASeqUC_GS24()
        {
            this.InitializeComponent();
        }

        public ASeqUC_GS24(string id, MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService) : base(id, ctrlsForm, ctrlService)
        {
            this.InitializeComponent();
            // Must be SeqUCData_GS24, because Start, ConvertToPage and ConvertToData all cast
            // ucData to that type to read or write CycleNum and IcFile.
            base.ucData = new SzCtrlGC9890.Data.SeqUCData_GS24(ctrlService, id);
            this.lbCycleNum.Text = Lang.PS("采样循环次数", new object[0]);
            this.lbIcFile.Text = "IC " + Lang.PS("文件", new object[0]);
            this.btnIcFile.Text = Lang.PS("选择", new object[0]);
            this.lbCurrCycleNum.Text = "";
            this.lbIcFileValue.Text = "";
            base.clmVialNo.HeaderText = Lang.PS("通路", new object[0]);
            // The chained assignment sets all six base columns invisible in one statement; they
            // stay in the grid but are not shown for this variant.
            base.clmIcFile.Visible = 
                base.clmDilute.Visible = base.clmInjVolume.Visible = 
                base.clmWeight.Visible = 
                base.clmAnalyTimeByPumpGradTime.Visible = 
                base.clmConstantVolume.Visible = false;
            // Non-sortable columns keep a header click from reordering rows, so the rows stay in
            // sequence order.
            this.clmSeqEventStartA.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqEventEndA.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqEventStartB.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqEventEndB.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqEventStartC.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqEventEndC.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqFillTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqBalanceTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqSampleTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqDelaySampleTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqSampleCycleTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSeqEventStartA.HeaderText = Lang.PS("事件控制", new object[0]) + "\nA(S)[min]";
            this.clmSeqEventEndA.HeaderText = Lang.PS("事件控制", new object[0]) + "\nA(E)[min]";
            this.clmSeqEventStartB.HeaderText = Lang.PS("事件控制", new object[0]) + "\nB(S)[min]";
            this.clmSeqEventEndB.HeaderText = Lang.PS("事件控制", new object[0]) + "\nB(E)[min]";
            this.clmSeqEventStartC.HeaderText = Lang.PS("事件控制", new object[0]) + "\nC(S)[min]";
            this.clmSeqEventEndC.HeaderText = Lang.PS("事件控制", new object[0]) + "\nC(E)[min]";
            this.clmSeqFillTime.HeaderText = Lang.PS("充样时间", new object[0]) + "\n[s]";
            this.clmSeqBalanceTime.HeaderText = Lang.PS("平衡时间", new object[0]) + "\n[s]";
            this.clmSeqSampleTime.HeaderText = Lang.PS("进样时间", new object[0]) + "\n[s]";
            this.clmSeqDelaySampleTime.HeaderText = Lang.PS("延迟启动", new object[0]) + "\n[min]";
            this.clmSeqSampleCycleTime.HeaderText = Lang.PS("进样循环周期", new object[0]) + "\n[min]";

            // clmInjNum.Index is re-read on every call, and each insert pushes InjNum one place
            // right. Each new column therefore lands just before InjNum and after the one before
            // it. Example: with InjNum at index 8, StartA goes to 8 and InjNum moves to 9; EndA
            // then goes to 9, and so on, giving A(S), A(E), B(S), B(E), C(S), C(E), InjNum.
            base.dgvSeq.Columns.Insert(base.clmInjNum.Index, this.clmSeqEventStartA);
            base.dgvSeq.Columns.Insert(base.clmInjNum.Index, this.clmSeqEventEndA);
            base.dgvSeq.Columns.Insert(base.clmInjNum.Index, this.clmSeqEventStartB);
            base.dgvSeq.Columns.Insert(base.clmInjNum.Index, this.clmSeqEventEndB);
            base.dgvSeq.Columns.Insert(base.clmInjNum.Index, this.clmSeqEventStartC);
            base.dgvSeq.Columns.Insert(base.clmInjNum.Index, this.clmSeqEventEndC);
            // Same trick against BaseLine, leaving fill, balance, sample, delay and cycle-time
            // columns in that order directly before BaseLine.
            base.dgvSeq.Columns.Insert(base.clmBaseLine.Index, this.clmSeqFillTime);
            base.dgvSeq.Columns.Insert(base.clmBaseLine.Index, this.clmSeqBalanceTime);
            base.dgvSeq.Columns.Insert(base.clmBaseLine.Index, this.clmSeqSampleTime);
            base.dgvSeq.Columns.Insert(base.clmBaseLine.Index, this.clmSeqDelaySampleTime);
            base.dgvSeq.Columns.Insert(base.clmBaseLine.Index, this.clmSeqSampleCycleTime);
        }

        public override void Sample(bool start)
        {
            base.Sample(start);
        }

        /// <summary>
        /// ConvertToData runs first so that ucData holds the current spinner value and Tag path
        /// before they are sent to Ctrls[0]. A NoSeqException raised anywhere in the try shows the
        /// form's no-sequence view. Any other exception is logged and shown in a message box. Both
        /// failure paths return false and skip the base start.
        /// </summary>
        public override bool Start(bool fromExt)
        {
            try
            {
                this.ConvertToData();
                int item = (base.ucData as SzCtrlGC9890.Data.SeqUCData_GS24).CycleNum;
                string icFile = (base.ucData as SzCtrlGC9890.Data.SeqUCData_GS24).IcFile;
                (base.Ctrls[0] as IUCASeq_GS24).SetCycleNum(item);
                (base.Ctrls[0] as IUCASeq_GS24).SetIcFile(icFile);
                return base.Start(fromExt);
            }
            catch (NoSeqException exception)
            {
                log.Error(exception.Message);
                log.Error(exception.StackTrace);
                (this.ctrlsForm as WinSeqForm).NoSeqShow();
                return false;
            }
            catch (Exception exception2)
            {
                log.Error(exception2.Message);
                log.Error(exception2.StackTrace);
                MessageBox.Show(exception2.Message);
                return false;
            }
        }
        /// <summary>
        /// flag means "no usable IC file". With no Tag it stays true. With a Tag, the path is
        /// looked up in the current project, and flag is true when IsExistProjectMethod reports the
        /// result as absent.
        /// </summary>
        public override bool CheckIcFile()
        {
            bool flag = true;
            if (this.btnIcFile.Tag != null)
            {
                WinProjectMethod projectMethod = SysConfig.ProjectManage.GetProjectMethod(this.ctrlsForm.Project, this.btnIcFile.Tag.ToString());
                flag = !SysConfig.ProjectManage.IsExistProjectMethod(projectMethod);
            }
            // With a usable file, the method returns true without asking. Otherwise it asks the
            // user, and Yes gives true while No gives false.
            return ((!flag || (MessageBox.Show(Lang.PS("有序列未载入IC文件,是否继续进样?", new object[0]), Lang.PS("提示", new object[0]), MessageBoxButtons.YesNo) == DialogResult.Yes)) ? true : false);
        }

        /// <summary>
        /// The label shows only the file name from Path.GetFileName, while the Tag keeps the full
        /// path that later lookups and ConvertToData need.
        /// </summary>
        protected override void ConvertToPage()
        {
            base.ConvertToPage();
            SzCtrlGC9890.Data.SeqUCData_GS24 item = base.ucData as SzCtrlGC9890.Data.SeqUCData_GS24;
            this.nudCycleNum.Value = item.CycleNum;
            this.lbIcFileValue.Text = Path.GetFileName(item.IcFile);
            this.btnIcFile.Tag = item.IcFile;
        }

        public override void ConvertToData()
        {
            base.ConvertToData();
            SzCtrlGC9890.Data.SeqUCData_GS24 item = base.ucData as SzCtrlGC9890.Data.SeqUCData_GS24;
            item.CycleNum = (int)this.nudCycleNum.Value;
            // string.Concat on a null object yields an empty string, so IcFile becomes "" rather
            // than null when no file is selected. The spinner's decimal value is cast to int.
            item.IcFile = string.Concat(this.btnIcFile.Tag);
        }
        /// <summary>
        /// seq must be a SeqData_GS24. Cells are addressed by each column's current Index, so this
        /// works wherever the constructor's inserts placed the columns.
        /// </summary>
        protected override void ConvertToRow(DataGridViewRow row, SzIDataService.Data.SeqData seq)
        {
            base.ConvertToRow(row, seq);
            SzCtrlGC9890.Data.SeqData_GS24 data = seq as SzCtrlGC9890.Data.SeqData_GS24;
            row.Cells[this.clmSeqEventStartA.Index].Value = data.EventStartA;
            row.Cells[this.clmSeqEventEndA.Index].Value = data.EventEndA;
            row.Cells[this.clmSeqEventStartB.Index].Value = data.EventStartB;
            row.Cells[this.clmSeqEventEndB.Index].Value = data.EventEndB;
            row.Cells[this.clmSeqEventStartC.Index].Value = data.EventStartC;
            row.Cells[this.clmSeqEventEndC.Index].Value = data.EventEndC;
            row.Cells[this.clmSeqFillTime.Index].Value = data.FillTime;
            row.Cells[this.clmSeqSampleTime.Index].Value = data.SampleTime;
            row.Cells[this.clmSeqSampleCycleTime.Index].Value = data.SampleCycleTime;
            row.Cells[this.clmSeqBalanceTime.Index].Value = data.BalanceTime;
            row.Cells[this.clmSeqDelaySampleTime.Index].Value = data.DelaySampleTime;
        }

        /// <summary>
        /// row.Tag holds the row's SeqData_GS24 and is overwritten from the cells. The columns
        /// headed in seconds (fill, sample, balance) convert to int. The columns headed in minutes
        /// (events, cycle time, delay) convert to float.
        /// </summary>
        protected override void ConvertToSeq(DataGridViewRow row)
        {
            base.ConvertToSeq(row);
            SzCtrlGC9890.Data.SeqData_GS24 tag = row.Tag as SzCtrlGC9890.Data.SeqData_GS24;
            tag.EventStartA = (float)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqEventStartA.Index], typeof(float));
            tag.EventEndA = (float)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqEventEndA.Index], typeof(float));
            tag.EventStartB = (float)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqEventStartB.Index], typeof(float));
            tag.EventEndB = (float)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqEventEndB.Index], typeof(float));
            tag.EventStartC = (float)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqEventStartC.Index], typeof(float));
            tag.EventEndC = (float)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqEventEndC.Index], typeof(float));
            tag.FillTime = (int)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqFillTime.Index], typeof(int));
            tag.SampleTime = (int)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqSampleTime.Index], typeof(int));
            tag.SampleCycleTime = (float)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqSampleCycleTime.Index], typeof(float));
            tag.BalanceTime = (int)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqBalanceTime.Index], typeof(int));
            tag.DelaySampleTime = (float)SzUtil.Util.ConvertCellValue(
                row.Cells[this.clmSeqDelaySampleTime.Index], typeof(float));
        }

        /// <summary>
        /// After the base check, the edited text is parsed for whichever extra column is being
        /// validated and written straight into the row's Tag object. Columns not listed are left to
        /// the base. Example: typing 1.5 in A(S) stores 1.5f in EventStartA. Typing abc in the fill
        /// time column makes int.Parse throw, and the exception is logged and shown in a message
        /// box.
        /// </summary>
        protected override void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            base.dgvSeq_CellValidating(sender, e);
            try
            {
                SzCtrlGC9890.Data.SeqData_GS24 tag = base.dgvSeq.Rows[e.RowIndex].Tag as SzCtrlGC9890.Data.SeqData_GS24;
                object formattedValue = e.FormattedValue;
                if (e.ColumnIndex == this.clmSeqEventStartA.Index)
                {
                    // float.Parse follows the current culture's number format, so the decimal
                    // separator depends on the system locale.
                    float f = tag.EventStartA = float.Parse(formattedValue.ToString());
                    formattedValue = f;
                }
                else if (e.ColumnIndex == this.clmSeqEventEndA.Index)
                {
                    float f = tag.EventEndA = float.Parse(formattedValue.ToString());
                    formattedValue = f;
                }
                else if (e.ColumnIndex == this.clmSeqEventStartB.Index)
                {
                    float f = tag.EventStartB = float.Parse(formattedValue.ToString());
                    formattedValue = f;
                }
                else if (e.ColumnIndex == this.clmSeqEventEndB.Index)
                {
                    float f = tag.EventEndB = float.Parse(formattedValue.ToString());
                    formattedValue = f;
                }
                else if (e.ColumnIndex == this.clmSeqEventStartC.Index)
                {
                    float f = tag.EventStartC = float.Parse(formattedValue.ToString());
                    formattedValue = f;
                }
                else if (e.ColumnIndex == this.clmSeqEventEndC.Index)
                {
                    float f = tag.EventEndC = float.Parse(formattedValue.ToString());
                    formattedValue = f;
                }
                else if (e.ColumnIndex == this.clmSeqFillTime.Index)
                {
                    int i = tag.FillTime = int.Parse(formattedValue.ToString());
                    formattedValue = i;
                }
                else if (e.ColumnIndex == this.clmSeqSampleCycleTime.Index)
                {
                    float f = tag.SampleCycleTime = float.Parse(formattedValue.ToString());
                    formattedValue = f;
                }
                else if (e.ColumnIndex == this.clmSeqSampleTime.Index)
                {
                    int i = tag.SampleTime = int.Parse(formattedValue.ToString());
                    formattedValue = i;
                }
                else if (e.ColumnIndex == this.clmSeqBalanceTime.Index)
                {
                    int i = tag.BalanceTime = int.Parse(formattedValue.ToString());
                    formattedValue = i;
                }
                else if (e.ColumnIndex == this.clmSeqDelaySampleTime.Index)
                {
                    float f = tag.DelaySampleTime = float.Parse(formattedValue.ToString());
                    formattedValue = f;
                }
            }
            catch (Exception exception)
            {
                log.Error(exception.Message);
                log.Error(exception.StackTrace);
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// The dialog opens with the currently stored method preselected. Only an OK result updates
        /// the label and the Tag.
        /// </summary>
        private void btnIcFile_Click(object sender, EventArgs e)
        {
            this.openIcDlg.SetCurrMethod(
                SysConfig.ProjectManage.GetProjectMethod(
                    this.ctrlsForm.Project, string.Concat(this.btnIcFile.Tag)));
            if (this.openIcDlg.ShowDlg(
                EnumWinProjectMethodType.IC, this.ctrlsForm.Project, 
                (IWinManage)this.ctrlsForm.InsManage) == DialogResult.OK)
            {
                WinProjectMethod[] openProjectMethod = this.openIcDlg.OpenProjectMethod;
                // Zero or several selected files both throw, and the exception leaves the click
                // handler.
                if (openProjectMethod.Length != 1)
                {
                    throw new Exception(Lang.PS("请选择一个文件", new object[0]));
                }
                this.lbIcFileValue.Text = openProjectMethod[0].FileName;
                this.btnIcFile.Tag = openProjectMethod[0].FileFullName;
            }
            // Runs even when the dialog is cancelled, so a stored path that no longer resolves to
            // a method in the current project is cleared from both the Tag and the label.
            if (SysConfig.ProjectManage.GetProjectMethod(
                this.ctrlsForm.Project, string.Concat(this.btnIcFile.Tag)) == null)
            {
                this.btnIcFile.Tag = null;
                this.lbIcFileValue.Text = "";
            }
            // The tooltip shows the full stored path, or an empty string once the Tag is cleared,
            // because the label itself shows only the file name.
            this.toolTip1.SetToolTip(this.lbIcFileValue, 
                string.Concat(this.btnIcFile.Tag));
        }

        /// <summary>
        /// Runs the base periodic refresh, then displays the cycle counter reported by the first
        /// control, the same entry that Start configured.
        /// </summary>
        public override void TimerUpdate()
        {
            base.TimerUpdate();
            this.lbCurrCycleNum.Text = 
                (base.Ctrls[0] as IUCASeq_GS24).CurrCycleNum.ToString();
        }

        /// <summary>
        /// Disposes the designer container, and with it the tooltip, only on an explicit dispose,
        /// then lets the base release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the header controls above the base panel and resizes base columns and panel1.
        /// BeginInit and EndInit bracket the spinner's setup. Each SetChildIndex(…, 0) moves a
        /// control to the front in turn, so panel1, set last, ends frontmost in z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lbIcFile = new Label();
            this.lbCycleNum = new Label();
            this.nudCycleNum = new NumericUpDown();
            this.lbCurrCycleNum = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.lbIcFileValue = new Label();
            this.btnIcFile = new Button();
            ((ISupportInitialize)this.nudCycleNum).BeginInit();
            base.SuspendLayout();
            base.clmCheck.Width = 0x29;
            base.clmStatus.Width = 0x2f;
            base.clmPrint.Width = 0x29;
            base.clmPrintStyle.Width = 0x47;
            base.clmFileName.Width = 0x3b;
            base.clmIcFile.Width = 0x2f;
            base.clmMtdFile.Width = 0x35;
            base.clmVialNo.Width = 0x2f;
            base.clmInjNum.Width = 0x2f;
            base.clmInjCurrNum.Width = 0x47;
            base.clmInjVolume.Width = 0x41;
            base.clmAnalyTime.Width = 0x41;
            base.clmWeight.Width = 0x2f;
            base.clmDilute.Width = 0x2f;
            base.clmBaseLine.Width = 0x4e;
            base.panel1.Location = new Point(3, 0x45);
            base.panel1.Size = new Size(0x291, 0xef);
            this.lbIcFile.AutoSize = true;
            this.lbIcFile.Location = new Point(0xfb, 40);
            this.lbIcFile.Name = "lbIcFile";
            this.lbIcFile.Size = new Size(0x29, 12);
            this.lbIcFile.TabIndex = 3;
            this.lbIcFile.Text = "IcFile";
            this.lbCycleNum.AutoSize = true;
            this.lbCycleNum.Location = new Point(7, 0x29);
            this.lbCycleNum.Name = "lbCycleNum";
            this.lbCycleNum.Size = new Size(0x35, 12);
            this.lbCycleNum.TabIndex = 5;
            this.lbCycleNum.Text = "CycleNum";
            this.toolTip1.SetToolTip(this.lbCycleNum, "111");
            this.nudCycleNum.Location = new Point(90, 0x26);
            this.nudCycleNum.Name = "nudCycleNum";
            this.nudCycleNum.Size = new Size(0x59, 0x15);
            this.nudCycleNum.TabIndex = 6;
            this.lbCurrCycleNum.AutoSize = true;
            this.lbCurrCycleNum.Location = new Point(0xc7, 0x29);
            this.lbCurrCycleNum.Name = "lbCurrCycleNum";
            this.lbCurrCycleNum.Size = new Size(0x35, 12);
            this.lbCurrCycleNum.TabIndex = 7;
            this.lbCurrCycleNum.Text = "CycleNum";
            this.lbIcFileValue.AutoSize = true;
            this.lbIcFileValue.Location = new Point(0x17b, 0x29);
            this.lbIcFileValue.Name = "lbIcFileValue";
            this.lbIcFileValue.Size = new Size(0x47, 12);
            this.lbIcFileValue.TabIndex = 8;
            this.lbIcFileValue.Text = "IcFileValue";
            this.btnIcFile.Location = new Point(0x12a, 0x24);
            this.btnIcFile.Name = "btnIcFile";
            this.btnIcFile.Size = new Size(0x4b, 0x17);
            this.btnIcFile.TabIndex = 9;
            this.btnIcFile.Text = "Select";
            this.btnIcFile.UseVisualStyleBackColor = true;
            this.btnIcFile.Click += new EventHandler(this.btnIcFile_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lbCurrCycleNum);
            base.Controls.Add(this.btnIcFile);
            base.Controls.Add(this.lbCycleNum);
            base.Controls.Add(this.nudCycleNum);
            base.Controls.Add(this.lbIcFile);
            base.Controls.Add(this.lbIcFileValue);
            base.Name = "ASeqUC_GS24";
            base.Size = new Size(0x297, 0x134);
            base.Controls.SetChildIndex(this.lbIcFileValue, 0);
            base.Controls.SetChildIndex(this.lbIcFile, 0);
            base.Controls.SetChildIndex(this.nudCycleNum, 0);
            base.Controls.SetChildIndex(this.lbCycleNum, 0);
            base.Controls.SetChildIndex(this.btnIcFile, 0);
            base.Controls.SetChildIndex(this.lbCurrCycleNum, 0);
            base.Controls.SetChildIndex(base.panel1, 0);
            ((ISupportInitialize)this.nudCycleNum).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
