/*
 * Drives the parameter pages of the settings dialog: a grid of named values for one mechanism, and
 * an adjust page that jogs that mechanism axis by axis and stores the reached coordinates.
 * cbParSetSelect's index picks the mechanism everywhere (0 tip, 1 needle, 2 inflate, 3 rack), and
 * the same number is used as the page argument of Ctrl.ParSetSetParam. The grid can be read from
 * Ctrl, written back to it, and imported from or exported to a .dat table whose first row names
 * the page. On the adjust page, picking a page fills the grid and the position list. Picking a
 * position shows its stored values, resets the hardware and drives it there, and the A/B buttons
 * jog one axis and change its value label. Save copies that label into the parameter object held
 * in dgvParSet.Tag, redraws the grid from it and sends it to Ctrl.
 */
using log4net;
using SzDataService.Base;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace SzCtrlQ2000.Win
{
    public partial class SysSetDlg : Form
    {
        #region 调整页函数

        /// <summary>
        /// Each flag switches a whole adjust row (name label, A, B, value label, Save) together, so
        /// a row's buttons are never visible without its value: pv1 is the X row, pv2 the U row,
        /// pv3 the Y row.
        /// </summary>
        private void ParAdjParamVisible(bool pv1, bool pv2, bool pv3)
        {
            lbParAdj1.Visible = btnParAdj1A.Visible = btnParAdj1B.Visible = lbParAdj1Value.Visible = btnParAdj1Save.Visible = pv1;
            lbParAdj2.Visible = btnParAdj2A.Visible = btnParAdj2B.Visible = lbParAdj2Value.Visible = btnParAdj2Save.Visible = pv2;
            lbParAdj3.Visible = btnParAdj3A.Visible = btnParAdj3B.Visible = lbParAdj3Value.Visible = btnParAdj3Save.Visible = pv3;
        }
        /// <summary>
        /// posi is the index from cbParAdjPosi for the tip page, 0 to 7 as in the switch. A null
        /// argument leaves that field unchanged. The Tag must hold tip data; otherwise pt is null,
        /// the first field write throws, and the calling click handler catches the error and shows
        /// it.
        /// </summary>
        private void SaveParAdjParamTip(int posi, Nullable<int> x, Nullable<int> u, Nullable<int> y)
        {
            Data.PTreatParamTipData pt = dgvParSet.Tag as Data.PTreatParamTipData;
            switch (posi)
            {
                case 0:
                    // Example: pressing only the X row's Save passes x=1234 with u and y null, so
                    // only TipXPos becomes 1234 and the bottom and Y values stay as they were.
                    if (x != null) pt.TipXPos = x.Value;
                    if (u != null) pt.TipBottom = u.Value;
                    if (y != null) pt.TipYPos = y.Value;
                    break;
                case 1:
                    if (x != null) pt.SampleXPos = x.Value;
                    if (u != null) pt.SampleBottom = u.Value;
                    if (y != null) pt.SampleYPos = y.Value;
                    break;
                case 2:
                    if (x != null) pt.Rack1XPos = x.Value;
                    if (u != null) pt.Rack1Bottom = u.Value;
                    if (y != null) pt.Rack1YPos = y.Value;
                    break;
                case 3:
                    if (x != null) pt.Rack2XPos = x.Value;
                    if (u != null) pt.Rack2Bottom = u.Value;
                    if (y != null) pt.Rack2YPos = y.Value;
                    break;
                case 4:
                    if (x != null) pt.StandardXPos = x.Value;
                    if (u != null) pt.StandardBottom = u.Value;
                    if (y != null) pt.StandardYPos = y.Value;
                    break;
                case 5:
                    if (x != null) pt.MicroXPos = x.Value;
                    if (u != null) pt.MicroBottom = u.Value;
                    if (y != null) pt.MicroYPos = y.Value;
                    break;
                case 6:
                    if (x != null) pt.ThrowTipXPos = x.Value;
                    if (u != null) pt.ThrowTipBottom = u.Value;
                    if (y != null) pt.ThrowTipYPos = y.Value;
                    break;
                case 7:
                    if (x != null) pt.DirectXPos = x.Value;
                    if (u != null) pt.DirectBottom = u.Value;
                    if (y != null) pt.DirectYPos = y.Value;
                    break;
            }
            // The grid is redrawn from the updated object before it is sent as page 0, so the
            // settings grid already shows the saved value.
            ConvertToParSetPage(pt);
            Ctrl.ParSetSetParam(0, pt);
        }
        /// <summary>
        /// Needle page, sent as page 1. Its three positions store only an X coordinate and a bottom
        /// value, so a Save on the Y row changes no field here.
        /// </summary>
        private void SaveParAdjParamNeedle(int posi, Nullable<int> x, Nullable<int> u, Nullable<int> y)
        {
            Data.PTreatParamNeedleData pt = dgvParSet.Tag as Data.PTreatParamNeedleData;
            switch (posi)
            {
                case 0:
                    if (x != null) pt.WashXPos = x.Value;
                    if (u != null) pt.WashBottom = u.Value;
                    break;
                case 1:
                    if (x != null) pt.SuckXPos = x.Value;
                    if (u != null) pt.SuckBottom = u.Value;
                    break;
                case 2:
                    if (x != null) pt.NeedleXPos = x.Value;
                    if (u != null) pt.NeedleBottom = u.Value;
                    break;
            }
            ConvertToParSetPage(pt);
            Ctrl.ParSetSetParam(1, pt);
        }
        /// <summary>
        /// Inflate page, sent as page 2. posi is read as InflatePosi and only the Inflate case
        /// stores anything; the U row's value goes into EndPressPos.
        /// </summary>
        private void SaveParAdjParamInflate(int posi, Nullable<int> x, Nullable<int> u, Nullable<int> y)
        {
            Data.PTreatParamInflateData pt = dgvParSet.Tag as Data.PTreatParamInflateData;
            switch ((Data.InflatePosi)posi)
            {
                case Data.InflatePosi.Inflate: 
                    if (x != null) pt.PressXPos = x.Value;
                    if (u != null) pt.EndPressPos = u.Value;
                    if (y != null) pt.PressYPos = y.Value;
                    break;
            }
            ConvertToParSetPage(pt);
            Ctrl.ParSetSetParam(2, pt);
        }
        /// <summary>
        /// Rack page, sent as page 3. posi is read as RackPosi and each position stores X and Y
        /// only, so a U value changes no field.
        /// </summary>
        private void SaveParAdjParamRack(int posi, Nullable<int> x, Nullable<int> u, Nullable<int> y)
        {
            Data.PTreatParamRackData pt = dgvParSet.Tag as Data.PTreatParamRackData;
            switch ((Data.RackPosi)posi)
            {
                case Data.RackPosi.Collect:
                    if (x != null) pt.CollectPosX = x.Value;
                    if (y != null) pt.CollectPosY = y.Value;
                    break;
                case Data.RackPosi.Wash:
                    if (x != null) pt.WashPosX = x.Value;
                    if (y != null) pt.WashPosY = y.Value;
                    break;
                case Data.RackPosi.Waste: 
                    if (x != null) pt.WastePosX = x.Value;
                    if (y != null) pt.WastePosY = y.Value;
                    break;
                case Data.RackPosi.DirectOut:
                    if (x != null) pt.DirectOutPosX = x.Value;
                    if (y != null) pt.DirectOutPosY = y.Value;
                    break;
                case Data.RackPosi.RecIm: 
                    if (x != null) pt.RecImPosX = x.Value;
                    if (y != null) pt.RecImPosY = y.Value;
                    break;
                case Data.RackPosi.WasteToWash:
                    if (x != null) pt.WasteToWashPosX = x.Value;
                    if (y != null) pt.WasteToWashPosY = y.Value;
                    break;
            }
            ConvertToParSetPage(pt);
            Ctrl.ParSetSetParam(3, pt);
        }
        /// <summary>
        /// The X and Y labels show the stored coordinates. The U label starts at "0" rather than
        /// the stored bottom value, so a Save on the U row stores the distance jogged from 0 after
        /// this move.
        /// </summary>
        private void ConvertToParAdjPageTipAndReset(int posi)
        {
            Data.PTreatParamTipData pt = dgvParSet.Tag as Data.PTreatParamTipData;
            switch (posi)
            {
                case 0:
                    lbParAdj1Value.Text = pt.TipXPos.ToString();
                    lbParAdj2Value.Text = "0";
                    lbParAdj3Value.Text = pt.TipYPos.ToString();
                    break;
                case 1:
                    lbParAdj1Value.Text = pt.SampleXPos.ToString();
                    lbParAdj2Value.Text = "0";
                    lbParAdj3Value.Text = pt.SampleYPos.ToString();
                    break;
                case 2:
                    lbParAdj1Value.Text = pt.Rack1XPos.ToString();
                    lbParAdj2Value.Text = "0";
                    lbParAdj3Value.Text = pt.Rack1YPos.ToString();
                    break;
                case 3:
                    lbParAdj1Value.Text = pt.Rack2XPos.ToString();
                    lbParAdj2Value.Text = "0";
                    lbParAdj3Value.Text = pt.Rack2YPos.ToString();
                    break;
                case 4:
                    lbParAdj1Value.Text = pt.StandardXPos.ToString();
                    lbParAdj2Value.Text = "0";
                    lbParAdj3Value.Text = pt.StandardYPos.ToString();
                    break;
                case 5:
                    lbParAdj1Value.Text = pt.MicroXPos.ToString();
                    lbParAdj2Value.Text = "0";
                    lbParAdj3Value.Text = pt.MicroYPos.ToString();
                    break;
                case 6:
                    lbParAdj1Value.Text = pt.ThrowTipXPos.ToString();
                    lbParAdj2Value.Text = "0";
                    lbParAdj3Value.Text = pt.ThrowTipYPos.ToString();
                    break;
                case 7:
                    lbParAdj1Value.Text = pt.DirectXPos.ToString();
                    lbParAdj2Value.Text = "0";
                    lbParAdj3Value.Text = pt.DirectYPos.ToString();
                    break;
            }
            // All three rows are shown only after the labels are filled. Tip and needle are both
            // reset before the tip is driven to the chosen position.
            ParAdjParamVisible(true, true, true);
            Ctrl.AssTipReset(0);
            Ctrl.AssNeedleReset(0);
            Ctrl.AssTipPosiMove(posi, 0, 0);
        }
        /// <summary>
        /// Each needle position is paired with a vial rack slot: 0 (wash) with RackPosi.Wash, 1
        /// (suck) with RecIm, and 2 (needle) with WasteToWash. After both resets, the rack is moved
        /// to that slot before the needle moves.
        /// </summary>
        private void ConvertToParAdjPageNeedleAndReset(int posi)
        {
            Data.PTreatParamNeedleData pt = dgvParSet.Tag as Data.PTreatParamNeedleData;
            // Stays 0 when posi is outside 0 to 2, so the rack is then sent to RackPosi value 0.
            int vialPosi = 0;
            switch (posi)
            {
                case 0:
                    lbParAdj1Value.Text = pt.WashXPos.ToString();
                    lbParAdj2Value.Text = "0";
                    vialPosi = (int)Data.RackPosi.Wash;
                    break;
                case 1:
                    lbParAdj1Value.Text = pt.SuckXPos.ToString();
                    lbParAdj2Value.Text = "0";
                    vialPosi = (int)Data.RackPosi.RecIm;
                    break;
                case 2:
                    lbParAdj1Value.Text = pt.NeedleXPos.ToString();
                    lbParAdj2Value.Text = "0";
                    vialPosi = (int)Data.RackPosi.WasteToWash;
                    break;
            }
            // The Y row stays hidden because needle positions store no Y value.
            ParAdjParamVisible(true, true, false);
            Ctrl.AssTipReset(0);
            Ctrl.AssNeedleReset(0);
            Ctrl.AssVialPosiMove(vialPosi, 0);
            Ctrl.AssNeedlePosiMove(posi, 0, 0);
        }
        /// <summary>
        /// posi is used only to pick which labels to fill. Only the tip is reset here, and
        /// AssInflatePosiMove is called with 0 whatever position was chosen.
        /// </summary>
        private void ConvertToParAdjPageInflateAndReset(int posi)
        {
            Data.PTreatParamInflateData pt = dgvParSet.Tag as Data.PTreatParamInflateData;
            switch ((Data.InflatePosi)posi)
            {
                case Data.InflatePosi.Inflate:
                    lbParAdj1Value.Text = pt.PressXPos.ToString();
                    lbParAdj2Value.Text = "0";
                    lbParAdj3Value.Text = pt.PressYPos.ToString();
                    break;
            }
            ParAdjParamVisible(true, true, true);
            Ctrl.AssTipReset(0);
            Ctrl.AssInflatePosiMove(0, 0);
        }
        /// <summary>
        /// The U row stays hidden and its label is left untouched. posi goes straight to
        /// AssVialPosiMove, using the same RackPosi numbering that SaveParAdjParamRack uses.
        /// </summary>
        private void ConvertToParAdjPageRackAndReset(int posi)
        {
            Data.PTreatParamRackData pt = dgvParSet.Tag as Data.PTreatParamRackData;
            switch ((Data.RackPosi)posi)
            {
                case Data.RackPosi.Collect:
                    lbParAdj1Value.Text = pt.CollectPosX.ToString();
                    lbParAdj3Value.Text = pt.CollectPosY.ToString();
                    break;
                case Data.RackPosi.Wash:
                    lbParAdj1Value.Text = pt.WashPosX.ToString();
                    lbParAdj3Value.Text = pt.WashPosY.ToString();
                    break;
                case Data.RackPosi.Waste:
                    lbParAdj1Value.Text = pt.WastePosX.ToString();
                    lbParAdj3Value.Text = pt.WastePosY.ToString();
                    break;
                case Data.RackPosi.DirectOut:
                    lbParAdj1Value.Text = pt.DirectOutPosX.ToString();
                    lbParAdj3Value.Text = pt.DirectOutPosY.ToString();
                    break;
                case Data.RackPosi.RecIm:
                    lbParAdj1Value.Text = pt.RecImPosX.ToString();
                    lbParAdj3Value.Text = pt.RecImPosY.ToString();
                    break;
                case Data.RackPosi.WasteToWash:
                    lbParAdj1Value.Text = pt.WasteToWashPosX.ToString();
                    lbParAdj3Value.Text = pt.WasteToWashPosY.ToString();
                    break;
            }
            ParAdjParamVisible(true, false, true);
            Ctrl.AssTipReset(0);
            Ctrl.AssNeedleReset(0);
            Ctrl.AssVialPosiMove(posi, 0);
        }
        #endregion

        #region 设置页面事件

        /// <summary>
        /// Loads a .dat table into the current grid. Row 0 is a header naming the page, and every
        /// later row is a name/value pair matched to a grid row by name.
        /// </summary>
        private void btnParSetImport_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Data Files (*.dat)|*.dat";
                openFileDialog.InitialDirectory = Constant.FILE_DIR_EXPORT;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = openFileDialog.FileName;
                    TableXmlService ser=new TableXmlService();
                    // The table is named after the file and has name (string) and value (int)
                    // columns. ReadXML receives the folder with a trailing backslash plus the .dat
                    // extension, so the file is located from those parts.
                    DataTable tb = new DataTable(Path.GetFileNameWithoutExtension(filePath));
                    tb.Columns.AddRange(new DataColumn[] { new DataColumn("name", typeof(string)), new DataColumn("value", typeof(int)) });

                    DataTable dtRes = ser.ReadXML(tb, Path.GetDirectoryName(filePath) + "\\", ".dat", true);

                    string headerName= "";
                    int headerIndex= 0;
                    for (int i = 0; i < dtRes.Rows.Count; i++)
                    {
                        // The header must match the selected page by both text and index. Example:
                        // a file exported while "Needle" (index 1) was selected has the header
                        // ("Needle", 1), so importing it with the tip page selected throws and
                        // names Needle.
                        if (i == 0)
                        {
                            headerName = (string)SzDataService.Util.CommUtil.ConvertRowToData(dtRes.Rows[i], "name", typeof(string), "");
                            headerIndex = (int)SzDataService.Util.CommUtil.ConvertRowToData(dtRes.Rows[i], "value", typeof(int), 0);
                            // SelectedItem+"" turns a null selection into an empty string, so the
                            // comparison fails normally instead of throwing.
                            if (headerIndex != cbParSetSelect.SelectedIndex || headerName!=cbParSetSelect.SelectedItem+"")
                            {
                                throw new Exception(Lang.PS("请选择[{0}]后导入",headerName));
                            }
                        }
                        else
                        {
                            string name = (string)SzDataService.Util.CommUtil.ConvertRowToData(dtRes.Rows[i], "name", typeof(string), "");
                            int value = (int)SzDataService.Util.CommUtil.ConvertRowToData(dtRes.Rows[i], "value", typeof(int), 0);
                            // A name found in no grid row is skipped, and only the first matching
                            // row gets the value. The import changes grid cells only; Ctrl is not
                            // called here.
                            foreach (DataGridViewRow dgvr in dgvParSet.Rows)
                            {
                                if ((string)dgvr.Cells[clmParSetName.Index].Value == name)
                                {
                                    dgvr.Cells[clmParSetValue.Index].Value = value;
                                    break;
                                }
                            }
                        }
                    }
                    MessageBox.Show(Lang.PS("导入成功"));
                }
            }
            catch (Exception ex)
            {
                // A header mismatch, an unreadable file or a bad cell stops the import at that
                // row. Rows already applied stay in the grid, and the failure is logged and shown.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(Lang.PS("导入失败:{0}",ex.Message));
            }
        }
        private void btnParSetExport_Click(object sender, EventArgs e)
        {
            try
            {
                // The page text is taken before the dialog opens and goes into the header row that
                // the import checks.
                string pageName=cbParSetSelect.Text;
                saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Data Files (*.dat)|*.dat";
                saveFileDialog.InitialDirectory = Constant.FILE_DIR_EXPORT;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog.FileName;
                    TableXmlService ser = new TableXmlService();
                    DataTable tb = new DataTable(Path.GetFileNameWithoutExtension(filePath));
                    tb.Columns.AddRange(new DataColumn[] { new DataColumn("name", typeof(string)), new DataColumn("value", typeof(int)) });

                    // The header row (page text, selected index) comes first, which is the layout
                    // btnParSetImport_Click expects in row 0.
                    tb.Rows.Add(pageName,cbParSetSelect.SelectedIndex);
                    for (int i = 0; i < dgvParSet.Rows.Count; i++)
                    {
                        // An empty cell makes Value.ToString() throw, which ends the export before
                        // WriteTB, so no file is written.
                        string name = dgvParSet.Rows[i].Cells[clmParSetName.Index].Value.ToString();
                        string value = dgvParSet.Rows[i].Cells[clmParSetValue.Index].Value.ToString();
                        tb.Rows.Add(name,value);
                    }
                    ser.WriteTB(tb, Path.GetDirectoryName(filePath) + "\\", ".dat", true);
                    MessageBox.Show(Lang.PS("导出成功"));
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(Lang.PS("导出失败:{0}", ex.Message));
            }
        }
        private void btnParSetRead_Click(object sender, EventArgs e)
        {
            try
            {
                //调用Ctrl进行读参数
                int posi = cbParSetSelect.SelectedIndex;
                // The page index and UpdateDgvSet are handed to Ctrl together; this handler does
                // not fill the grid itself.
                Ctrl.ParSetRead(UpdateDgvSet, posi);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        private void btnParSetSet_Click(object sender, EventArgs e)
        {
            try
            {
                //调用Ctrl进行写参数
                int posi = cbParSetSelect.SelectedIndex;
                Data.PTreatParamData pd = null;
                // The index is read as ParSetPage. pd stays null for an index outside the four
                // pages, for example -1 with nothing selected, and then nothing is sent.
                switch ((Data.ParSetPage)posi)
                {
                    case Data.ParSetPage.Tip: pd = ConvertToPTreatParamTipData(); break;
                    case Data.ParSetPage.Needle: pd = ConvertToPTreatParamNeedleData(); break;
                    case Data.ParSetPage.Inflate: pd = ConvertToPTreatParamInflateData(); break;
                    case Data.ParSetPage.Rack: pd = ConvertToPTreatParamRackData(); break;
                }
                if (pd != null)
                    Ctrl.ParSetSetParam(posi, pd);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 调整页面事件

        /// <summary>
        /// Jogs one axis forward by the chosen step. The value label is checked and changed first,
        /// then the motion command for the selected mechanism is sent.
        /// </summary>
        private void btnParAdjA_Click(object sender, EventArgs e)
        {
            try
            {
                int axis = 0;
                // The step comes from the numeric box as a whole number and is also sent unchanged
                // as the move distance.
                int step = int.Parse(nudParAdjStep.Value.ToString());
                if (sender == btnParAdj1A)
                {
                    int current = int.Parse(lbParAdj1Value.Text);
                    int newValue = current + step;
                    // The label must stay below 10000. Example: 9995 with step 10 gives 10005,
                    // which throws before the label changes or anything moves.
                    if (newValue >= 10000)
                        throw new Exception(Lang.PS("参数必须{0}", "<10000"));
                    lbParAdj1Value.Text = newValue.ToString();
                    // Axis numbers sent to Ctrl are 0 for the X row, 2 for the U row and 1 for the
                    // Y row.
                    axis = 0;
                }
                else if (sender == btnParAdj2A)
                {
                    int current = int.Parse(lbParAdj2Value.Text);
                    int newValue = current + step;
                    if (newValue >= 10000)
                        throw new Exception(Lang.PS("参数必须{0}", "<10000"));
                    lbParAdj2Value.Text = newValue.ToString();
                    axis = 2;
                }
                else if (sender == btnParAdj3A)
                {
                    int current = int.Parse(lbParAdj3Value.Text);
                    int newValue = current + step;
                    if (newValue >= 10000)
                        throw new Exception(Lang.PS("参数必须{0}", "<10000"));
                    lbParAdj3Value.Text = newValue.ToString();
                    axis = 1;
                }
                // The second argument 0 marks the forward direction; btnParAdjB_Click sends 1.
                switch (cbParSetSelect.SelectedIndex)
                {
                    case 0: Ctrl.AssTipElecMove(axis, 0, step); break;
                    case 1: Ctrl.AssNeedleElecMove(axis, 0, step); break;
                    case 2: Ctrl.AssInflateElecMove(axis, 0, step); break;
                    case 3: Ctrl.AssVialElecMove(axis, 0, step); break;
                }


            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Mirror of btnParAdjA_Click: it subtracts the step and sends direction 1. Example: 3 with
        /// step 5 gives -2, which is rejected before the label changes or anything moves.
        /// </summary>
        private void btnParAdjB_Click(object sender, EventArgs e)
        {
            try
            {
                int axis = 0;
                int step = int.Parse(nudParAdjStep.Value.ToString());
                if (sender == btnParAdj1B)
                {
                    int current = int.Parse(lbParAdj1Value.Text);
                    int newValue = current - step;
                    if (newValue < 0)
                        throw new Exception(Lang.PS("参数必须{0}", ">=0"));
                    lbParAdj1Value.Text = newValue.ToString();
                    axis = 0;
                }
                else if (sender == btnParAdj2B)
                {
                    int current = int.Parse(lbParAdj2Value.Text);
                    int newValue = current - step;
                    if (newValue < 0)
                        throw new Exception(Lang.PS("参数必须{0}", ">=0"));
                    lbParAdj2Value.Text = newValue.ToString();
                    axis = 2;
                }
                else if (sender == btnParAdj3B)
                {
                    int current = int.Parse(lbParAdj3Value.Text);
                    int newValue = current - step;
                    if (newValue < 0)
                        throw new Exception(Lang.PS("参数必须{0}", ">=0"));
                    lbParAdj3Value.Text = newValue.ToString();
                    axis = 1;
                }
                switch (cbParSetSelect.SelectedIndex)
                {
                    case 0: Ctrl.AssTipElecMove(axis, 1, step); break;
                    case 1: Ctrl.AssNeedleElecMove(axis, 1, step); break;
                    case 2: Ctrl.AssInflateElecMove(axis, 1, step); break;
                    case 3: Ctrl.AssVialElecMove(axis, 1, step); break;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Saves one row at a time. Only the value of the row whose Save was pressed is parsed, and
        /// the other two stay null so the Save methods leave those fields unchanged.
        /// </summary>
        private void btnParAdjSave_Click(object sender, EventArgs e)
        {
            try
            {
                int? X = null;
                int? U = null;
                int? Y = null;
                if (sender == btnParAdj1Save)
                {
                    X = int.Parse(lbParAdj1Value.Text);
                }
                else if (sender == btnParAdj2Save)
                {
                    U = int.Parse(lbParAdj2Value.Text);
                }
                else if (sender == btnParAdj3Save)
                {
                    Y = int.Parse(lbParAdj3Value.Text);
                }
                // The page index picks the Save method, and cbParAdjPosi's index says which
                // position of that page receives the value.
                switch (cbParSetSelect.SelectedIndex)
                {
                    case 0: SaveParAdjParamTip(cbParAdjPosi.SelectedIndex, X, U, Y); break;
                    case 1: SaveParAdjParamNeedle(cbParAdjPosi.SelectedIndex, X, U, Y); break;
                    case 2: SaveParAdjParamInflate(cbParAdjPosi.SelectedIndex, X, U, Y); break;
                    case 3: SaveParAdjParamRack(cbParAdjPosi.SelectedIndex, X, U, Y); break;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 页面事件

        /// <summary>
        /// Fills the grid from the parameter object Ctrl holds for the chosen page; with no Ctrl,
        /// null is passed instead.
        /// </summary>
        private void cbParSetSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbParSetSelect.SelectedIndex == 0)
                    ConvertToParSetPage(Ctrl == null ? null : Ctrl.ParParamsTip);
                else if (cbParSetSelect.SelectedIndex == 1)
                    ConvertToParSetPage(Ctrl == null ? null : Ctrl.ParParamsNeedle);
                else if (cbParSetSelect.SelectedIndex == 2)
                    ConvertToParSetPage(Ctrl == null ? null : Ctrl.ParParamsInflate);
                else if (cbParSetSelect.SelectedIndex == 3)
                    ConvertToParSetPage(Ctrl == null ? null : Ctrl.ParParamsRack);

                // The position list is rebuilt for the new page and all adjust rows are hidden.
                // This means values from the previous page cannot be jogged or saved until a new
                // position is picked.
                cbParAdjPosi.Items.Clear();
                switch (cbParSetSelect.SelectedIndex)
                {
                    case 0: 
                        cbParAdjPosi.Items.AddRange(Data.ASmplUCData_Q2000.AdjustPosiTipNames);
                        break;
                    case 1: 
                        cbParAdjPosi.Items.AddRange(Data.ASmplUCData_Q2000.AdjustPosiNeedleNames); 
                        break;
                    case 2: 
                        cbParAdjPosi.Items.AddRange(Data.ASmplUCData_Q2000.AdjustPosiInflateNames); 
                        break;
                    case 3: 
                        cbParAdjPosi.Items.AddRange(Data.ASmplUCData_Q2000.AdjustPosiRackNames); 
                        break;
                }
                ParAdjParamVisible(false, false, false);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Loads the chosen position's values and moves the hardware there, using the method for
        /// the current page.
        /// </summary>
        private void cbParAdjPosi_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                switch (cbParSetSelect.SelectedIndex)
                {
                    case 0: ConvertToParAdjPageTipAndReset(cbParAdjPosi.SelectedIndex); break;
                    case 1: ConvertToParAdjPageNeedleAndReset(cbParAdjPosi.SelectedIndex); break;
                    case 2: ConvertToParAdjPageInflateAndReset(cbParAdjPosi.SelectedIndex); break;
                    case 3: ConvertToParAdjPageRackAndReset(cbParAdjPosi.SelectedIndex); break;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Every close request is cancelled and the form is hidden instead, so this instance keeps
        /// its state and can be shown again.
        /// </summary>
        private void SysSetDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            //防止点击关闭窗口，而使用隐藏
            this.Visible = false;
            e.Cancel = true;
        }
        #endregion

        /// <summary>
        /// The components container is disposed only on an explicit Dispose (disposing true); the
        /// base class then releases the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
