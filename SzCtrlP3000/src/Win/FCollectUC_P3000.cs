/*
 * Edits the fraction-collection settings for P3000 collectors and shows the tray's collection
 * progress. ConvertToPage copies an FCollectUCData_P3000 object into the spinners, check boxes,
 * tray combo box and time-window grid, and ConvertToData reads them back into the same object.
 * Grid rows are created only through the Add, Insert and Delete menu items, renumbered after each
 * change, and checked so that a row's start never exceeds its end and never overlaps its
 * neighbours. Each Param cell shows text in its Value and keeps the FCollectSeqParam object in its
 * Tag, which is what ConvertToData reads. Analy sends that sequence to every open collector, or
 * stops them, and PaintVials redraws the tray on paint, on a tray change and on each timer tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SzUtil;
using SelbeRo.UserCtrls;
using SelbeRo.CtrlUC;
using SelbeRo.Ctrl;
using log4net;
using System.Reflection;
using SzIDataService.Service;
using SzCtrlP3000.Data;
using System.Drawing;
namespace SzCtrlP3000.Win
{
	/// <summary>
	/// P3000组分收集
	/// </summary>
	public partial class FCollectUC_P3000 : CollectUC
	{
		// 初始化一个 ILog实例，用于记录日志
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="id">
		/// 设备ID
		/// </param>
		public FCollectUC_P3000(String id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService) : base(id, ctrlsForm, ctrlService)
		{
			// Creates the controls that the text assignments below rely on.
			InitializeComponent();

			// 创建设备数据参数实施对象
			ucData = new FCollectUCData_P3000(ctrlService, id);
			// 多语言
			clmNo.HeaderText = "No.";
			// Unit suffixes are appended after translation, so only the base wording goes through
			// Lang.PS.
			clmEndTime.HeaderText = Lang.PS("结束时间") + "[min]";
			clmStartTime.HeaderText = Lang.PS("开始时间") + "[min]";
			clmParam.HeaderText = Lang.PS("条件参数");
			lbStartVialNo.Text = Lang.PS("开始瓶号");
			lbEndVialNo.Text = Lang.PS("结束瓶号");
			lbVolume.Text = Lang.PS("收集瓶容量") + "[mL]";
			lbLength.Text = Lang.PS("管长") + "[mm]";
			lbDiameter.Text = Lang.PS("管径") + "[mm]";
			lbFlow.Text = Lang.PS("流速") + "[ml/min]";
			lbDelayVolume.Text = Lang.PS("延迟体积") + "[mL]";
			lbDelayVolumeValue.Text = "0.00";
			lbTrayType.Text = Lang.PS("托盘类型");
			cbBackToStartVial.Text = Lang.PS("收集后是否回到开始瓶号");
			cbStopAfterEnd.Text = Lang.PS("收集瓶用完后暂停");

			gbOperate.Text = Lang.PS("操作");
			btnCollect.Text = Lang.PS("收集");
			btnManual.Text = Lang.PS("手动");
			btnNext.Text = Lang.PS("下一瓶");
			btnReset.Text = Lang.PS("复位");
			tsmiAdd.Text = Lang.PS("添加");
			tsmiDelete.Text = Lang.PS("删除");
			tsmiInsert.Text = Lang.PS("插入");
		}

		/// <summary>
		/// 分析
		/// </summary>
		public override void Analy(bool start)
		{
			try
			{
				// The base analysis runs before any collector is started or stopped.
				base.Analy(start);
				FCollectUCData_P3000 data = ucData as FCollectUCData_P3000;
				if (start)
				{
					// With an empty sequence list, neither start nor stop reaches the collectors.
					if (data.Seqs.Count > 0)
					{
						for (int i = 0; i < Ctrls.Count; i++)
						{
							// Collectors whose port is closed are skipped, and each open one gets
							// the same sequence and settings.
							if (Ctrls[i].Com.IsOpen)
								(Ctrls[i] as IUCCollector_P3000).StartSeq(data.Seqs, data.StartVialNo, data.EndVialNo, data.Volume,
									data.Flow, data.BackToStartVial, data.StopAfterEnd);
						}
					}
				}
				else
				{
					if (data.Seqs.Count > 0)
					{
						for (int i = 0; i < Ctrls.Count; i++)
						{
							if (Ctrls[i].Com.IsOpen)
								(Ctrls[i] as IUCCollector_P3000).StopSeq();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception ends the loop, so collectors later in Ctrls are not reached; the
				// error is logged and posted to the message log rather than rethrown.
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
				ctrlsForm.InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, ucName, ex.Message));
			}
		}

		/// <summary>
		/// 控件UC数据转换成数据数据
		/// </summary>
		public override void ConvertToData()
		{
			// Overwrites every setting on the data object, including a freshly built sequence
			// list.
			FCollectUCData_P3000 data = ucData as FCollectUCData_P3000;
			data.StartVialNo = Convert.ToInt32(nudStartVialNo.Value);
			data.EndVialNo = Convert.ToInt32(nudEndVialNo.Value);
			data.Volume = Convert.ToSingle(nudVolume.Value);
			data.Length = Convert.ToSingle(nudLength.Value);
			data.Diameter = Convert.ToSingle(nudDiameter.Value);
			data.Flow = Convert.ToSingle(nudFlow.Value);
			// Stores the position of the selection, not its text, and is -1 when nothing is
			// selected.
			data.TrayType = cboxTrayType.SelectedIndex;
			data.BackToStartVial = cbBackToStartVial.Checked;
			data.StopAfterEnd = cbStopAfterEnd.Checked;

			//序列数据
			data.Seqs = new List<FCollectSeqData>();
			// Sequence order follows grid row order.
			for (int i = 0; i < dgvSeq.Rows.Count; i++)
			{
				FCollectSeqData tmpSeq = new FCollectSeqData();
				tmpSeq.StartTime = (float)Util.ConvertCellValue(dgvSeq.Rows[i].Cells[clmStartTime.Index], typeof(float));
				tmpSeq.EndTime = (float)Util.ConvertCellValue(dgvSeq.Rows[i].Cells[clmEndTime.Index], typeof(float));
				// Param comes from the cell Tag, not from the displayed text.
				tmpSeq.Param = (FCollectSeqParam)dgvSeq.Rows[i].Cells[clmParam.Index].Tag;
				data.Seqs.Add(tmpSeq);
			}
		}

		/// <summary>
		/// 数据数据转换成控件UC
		/// </summary>
		protected override void ConvertToPage()
		{
			FCollectUCData_P3000 data = ucData as FCollectUCData_P3000;
			// NumericUpDown.Value throws ArgumentOutOfRangeException for values outside
			// 0..Maximum, for example a stored vial number above 1000.
			nudStartVialNo.Value = data.StartVialNo;
			nudEndVialNo.Value = data.EndVialNo;
			nudVolume.Value = Convert.ToDecimal(data.Volume);
			nudLength.Value = Convert.ToDecimal(data.Length);
			nudDiameter.Value = Convert.ToDecimal(data.Diameter);
			nudFlow.Value = Convert.ToDecimal(data.Flow);
			cboxTrayType.Items.AddRange(data.TrayTypes.ToArray());
			// Changing SelectedIndex fires cboxTrayType_SelectedIndexChanged, which sets
			// nudEndVialNo to the tray's full vial count and repaints.
			cboxTrayType.SelectedIndex = data.TrayType;
			// Restores the stored end vial after the tray selection above has overwritten it.
			nudEndVialNo.Value = data.EndVialNo;
			cbBackToStartVial.Checked = data.BackToStartVial;
			cbStopAfterEnd.Checked = data.StopAfterEnd;

			//序列数据
			dgvSeq.Rows.Clear();
			for (int i = 0; i < data.Seqs.Count; i++)
			{
				FCollectSeqData tmpSeq = data.Seqs[i];
				dgvSeq.Rows.Add();
				dgvSeq.Rows[i].Cells[clmStartTime.Index].Value = tmpSeq.StartTime;
				dgvSeq.Rows[i].Cells[clmEndTime.Index].Value = tmpSeq.EndTime;
				dgvSeq.Rows[i].Cells[clmParam.Index].Value = tmpSeq.Param.ToString();
				// The Tag keeps the object that ConvertToData and the parameter dialog read back.
				dgvSeq.Rows[i].Cells[clmParam.Index].Tag = tmpSeq.Param;
			}
		}

		/// <summary>
		/// 更新序列No
		/// </summary>
		private void UpdateDgvSeqClmNo()
		{
			// Numbers are 1-based positions, so they must be recomputed after every add, insert or
			// delete.
			for (int i = 0; i < dgvSeq.Rows.Count; i++)
			{
				dgvSeq.Rows[i].Cells[clmNo.Index].Value = i + 1;
			}
		}

		/// <summary>
		/// 双击编辑条件参数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvSeq_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Only the Param column responds, and the header row (index -1) is excluded.
			if (e.RowIndex >= 0 && e.ColumnIndex == clmParam.Index)
			{
				FCollectSeqParam param = (FCollectSeqParam)dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
				// A cell without a Tag opens the dialog with default parameters.
				if (param == null)
				{
					param = new FCollectSeqParam();
					param.Default();
				}
				FCollectParamDlg dlg = new FCollectParamDlg(param, ctrlsForm.InsManage.Channels);
				// On cancel, both the cell text and its Tag stay as they were.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					param = dlg.NewParam;
					dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.ToString();
					dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = param;
				}
			}
		}

		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiAdd_Click(object sender, EventArgs e)
		{
			// Commits any cell still being edited, which also runs its validation, before the last
			// row's end time is read.
			dgvSeq.EndEdit();
			try
			{
				//获取上一行的结束时间作为开始时间，开始时间加30作为结束时间
				float startTime = 0;
				// The new row starts where the last one ends and runs 30 minutes. An empty grid
				// gives 0..30; a last row ending at 45 gives 45..75.
				if (dgvSeq.Rows.Count > 0)
				{
					startTime = (float)Util.ConvertCellValue(dgvSeq.Rows[dgvSeq.Rows.Count - 1].Cells[clmEndTime.Index], typeof(float));
				}
				float endTime = startTime + 30;
				FCollectSeqParam tmpParam = new FCollectSeqParam();
				tmpParam.Default();
				// Rows.Add returns the index of the new row, which is always the last one.
				int row = dgvSeq.Rows.Add();
				UpdateDgvSeqClmNo();
				dgvSeq.Rows[row].Cells[clmStartTime.Index].Value = startTime;
				dgvSeq.Rows[row].Cells[clmEndTime.Index].Value = endTime;
				dgvSeq.Rows[row].Cells[clmParam.Index].Value = tmpParam.ToString();
				dgvSeq.Rows[row].Cells[clmParam.Index].Tag = tmpParam;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
			}
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiDelete_Click(object sender, EventArgs e)
		{
			dgvSeq.EndEdit();
			try
			{
				// Iterates backwards because each removal also drops the row from SelectedRows, so
				// forward indexing would skip rows.
				for (int i = dgvSeq.SelectedRows.Count - 1; i >= 0; i--)
				{
					dgvSeq.Rows.Remove(dgvSeq.SelectedRows[i]);
				}
				UpdateDgvSeqClmNo();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
			}
		}

		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiInsert_Click(object sender, EventArgs e)
		{
			dgvSeq.EndEdit();
			try
			{
				// Needs a selected row, and does nothing when that row is the first.
				if (dgvSeq.SelectedRows.Count == 0)
					return;
				int rindex = dgvSeq.SelectedRows[0].Index;
				if (rindex == 0)
					return;
				// The new row fills the gap between the previous row's end and the selected row's
				// start. Ends at 30 and a start at 40 give 30..40; with no gap the row has zero
				// length.
				float startTime = (float)Util.ConvertCellValue(dgvSeq.Rows[rindex - 1].Cells[clmEndTime.Index], typeof(float));
				float endTime = (float)Util.ConvertCellValue(dgvSeq.Rows[rindex].Cells[clmStartTime.Index], typeof(float));
				FCollectSeqParam tmpParam = new FCollectSeqParam();
				tmpParam.Default();
				// Inserting at rindex pushes the selected row down by one.
				dgvSeq.Rows.Insert(rindex, 1);
				UpdateDgvSeqClmNo();
				dgvSeq.Rows[rindex].Cells[clmStartTime.Index].Value = startTime;
				dgvSeq.Rows[rindex].Cells[clmEndTime.Index].Value = endTime;
				dgvSeq.Rows[rindex].Cells[clmParam.Index].Value = tmpParam.ToString();
				dgvSeq.Rows[rindex].Cells[clmParam.Index].Tag = tmpParam;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
			}
		}

		/// <summary>
		/// 数据验证
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			try
			{
				// FormattedValue holds the typed text; float.Parse uses the current culture and
				// throws on non-numeric input, which the catch below handles.
				string value = e.FormattedValue.ToString();
				float floatVal = 0;
				if (e.ColumnIndex == clmStartTime.Index || e.ColumnIndex == clmEndTime.Index)
				{
					//验证开始时间和结束时间是否是数字类型
					floatVal = float.Parse(value);
					if (floatVal < 0)
						throw new Exception(Lang.PS("时间不能小于0"));
				}
				// A start time must be at least the previous row's end (0 for the first row) and
				// at most this row's end.
				if (e.ColumnIndex == clmStartTime.Index)
				{
					//开始时间不能小于上一行的结束时间
					float frontEndTime = e.RowIndex > 0 ? (float)Util.ConvertCellValue(dgvSeq.Rows[e.RowIndex - 1].Cells[clmEndTime.Index], typeof(float)) : 0;
					if (floatVal < frontEndTime)
					{
						throw new Exception(Lang.PS("开始时间不能小于上一行结束时间"));
					}
					//开始时间不能大于本行的结束时间
					float endTime = (float)Util.ConvertCellValue(dgvSeq.Rows[e.RowIndex].Cells[clmEndTime.Index], typeof(float));
					if (floatVal > endTime)
					{
						throw new Exception(Lang.PS("开始时间不能大于同一行结束时间"));
					}
				}
				if (e.ColumnIndex == clmEndTime.Index)
				{
					//结束时间不能大于下一行的开始时间
					float nextStartTime = (dgvSeq.Rows.Count > e.RowIndex + 1) ? (float)Util.ConvertCellValue(dgvSeq.Rows[e.RowIndex + 1].Cells[clmStartTime.Index], typeof(float)) : float.MaxValue;
					if (floatVal > nextStartTime)
					{
						throw new Exception(Lang.PS("结束时间不能大于下一行开始时间"));
					}
					//结束时间不能小于本行的开始时间
					float startTime = (float)Util.ConvertCellValue(dgvSeq.Rows[e.RowIndex].Cells[clmStartTime.Index], typeof(float));
					if (floatVal < startTime)
					{
						throw new Exception(Lang.PS("结束时间不能小于同一行开始时间"));
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
				// Cancel keeps the cell in edit mode, and CancelEdit then restores the cell's
				// previous value.
				e.Cancel = true;
				dgvSeq.CancelEdit();
			}
		}

		/// <summary>
		/// 瓶子编号数据检查
		/// </summary>
		private void nudVialNo_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				FCollectUCData_P3000 data = ucData as FCollectUCData_P3000;
				// Tray capacity is looked up by the combo box index; an index of -1 throws and is
				// reported like any other failure.
				int vialCount = data.TrayVialNums[cboxTrayType.SelectedIndex];
				int endNo = Convert.ToInt32(nudEndVialNo.Value);
				int startNo = Convert.ToInt32(nudStartVialNo.Value);
				// Both spinners share this handler, so both numbers are rechecked when either
				// loses focus. With a capacity of 60, a start of 5 and an end of 70 fail here.
				if (startNo < 1 || startNo > vialCount || endNo < 1 || endNo > vialCount)
					throw new Exception(Lang.PS("超出所用收集瓶范围"));
				if (endNo < startNo)
					throw new Exception(Lang.PS("结束瓶号不能小于开始瓶号"));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
				// Cancelling keeps focus in the spinner until the value is corrected.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 托盘类型改变时更新结束瓶号并重绘
		/// </summary>
		private void cboxTrayType_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				FCollectUCData_P3000 data = ucData as FCollectUCData_P3000;
				int vialCount = data.TrayVialNums[cboxTrayType.SelectedIndex];
				// Each tray change resets the end vial to that tray's full capacity.
				nudEndVialNo.Value = vialCount;
				PaintVials();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
			}
		}

		#region 绘图
		/// <summary>
		/// Read as 5 rows of 28 entries through index i*cols+j. A negative entry is drawn as a
		/// label showing its absolute value, and a positive entry is the vial number drawn at that
		/// cell.
		/// </summary>
		int[] vialLayer = new int[] { 
			-49, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, -60, 
			-61, 61, 62, 63, 64, 65, 66, 67, 68, 69, 70, 71, 72, -72, 
			-48, 48, 47, 46, 45, 44, 43, 42, 41, 40, 39, 38, 37, -37, 
			-84, 84, 83, 82, 81, 80, 79, 78, 77, 76, 75, 74, 73, -73, 
			-25, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, -36, 
			-85, 85, 86, 87, 88, 89, 90, 91, 92, 93, 94, 95, 96, -96, 
			-24, 24, 23, 22, 21, 20, 19, 18, 17, 16, 15, 14, 13, -13, 
			-108, 108, 107, 106, 105, 104, 103, 102, 101, 100, 99, 98, 97, -97, 
			-1, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, -12, 
			-109, 109, 110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 120, -120
		 };
		/// <summary>
		/// 绘制瓶位置
		/// </summary>
		private void PaintVials()
		{
			//行数
			int rows = 5;
			//列数
			int cols = 28;
			//每个瓶用多大的矩形绘制，矩形宽和高
			int eSize = plVial.Width / cols;
			// Draws through CreateGraphics instead of PaintEventArgs so the timer and the tray
			// handler can call it directly.
			Graphics g = plVial.CreateGraphics();
			Brush notExistBrush = Brushes.Gray;
			Brush notColBruch = Brushes.LightGray;
			Brush textBruch = Brushes.Black;
			Brush currBruch = Brushes.Red;
			Brush finishBrush = Brushes.Green;
			FCollectUCData_P3000 data = ucData as FCollectUCData_P3000;
			int vialCount = data.TrayVialNums[cboxTrayType.SelectedIndex];
			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					int vialNo = vialLayer[i * cols + j];
					if (vialNo < 0)
					{
						//画编号
						Font f = new Font("宋体", 8f, FontStyle.Regular);
						// Labels are padded to two digits, so -1 is drawn as "01", 2 px below the
						// cell top.
						g.DrawString((-vialNo).ToString("00"), f, textBruch, j * eSize, i * eSize + 2);
						continue;
					}
					// Positions above the selected tray's vial count are drawn as gray filled
					// circles.
					if (vialNo > vialCount)
					{
						//画阴影
						Rectangle rect = new Rectangle(j * eSize, i * eSize, eSize, eSize);
						g.FillEllipse(notExistBrush, rect);
						continue;
					}
					//画矩形
					Rectangle rect2 = new Rectangle(j * eSize, i * eSize, eSize, eSize);
					// Progress comes only from the first collector. With CurrVialNo 5, vials 1-4
					// are green, vial 5 is red and later vials are light gray; a null value leaves
					// every vial light gray.
					int? currVialNo = (Ctrls[0] as IUCCollector_P3000).CurrVialNo;
					if (currVialNo != null && vialNo < currVialNo)
					{
						//已收集完成瓶
						g.FillEllipse(finishBrush, rect2);
					}
					else if (currVialNo != null && vialNo == currVialNo)
					{
						//当前收集瓶
						g.FillEllipse(currBruch, rect2);
					}
					else
					{
						//未收集瓶
						g.FillEllipse(notColBruch, rect2);
					}
				}
			}
		}

		/// <summary>
		/// 托盘视图绘制
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void plVial_Paint(object sender, PaintEventArgs e)
		{
			// Redraws the whole tray view whenever the panel is repainted.
			PaintVials();
		}

		/// <summary>
		/// 定时更新
		/// </summary>
		public override void TimerUpdate()
		{
			// The base update runs first, then the tray is redrawn so the colours follow the
			// collector's current vial.
			base.TimerUpdate();
			PaintVials();
		}
		#endregion
	}
}
