/*
 * Handles the buttons of the system settings dialog that send single commands to the instrument,
 * and moves one parameter page at a time between the grid dgvParSet and four parameter objects.
 * Each click handler reads its inputs from the dialog's controls and converts them to int or
 * float. It then passes them to one method on Ctrl. On any exception it logs the message and stack
 * trace and shows the message in a box, so a failed command never escapes the handler.
 * UpdateDgvSet picks a page from cbParSetSelect and fills the rows through a ConvertToParSetPage
 * overload, and the matching ConvertToPTreatParam…Data method reads the same rows back by
 * position. Reading is only correct while the grid shows the page it expects, because only row
 * indexes, not labels, tie each value to its field.
 */
using System;
using System.Windows.Forms;
using SelbeRo.CtrlUC;
using SzCtrlQ2000.Data;
using SzUtil;
using log4net;

namespace SzCtrlQ2000.Win
{
    public partial class SysSetDlg : Form
    {
        #region 仪器

        #region 一代单元方法

        // 握手
        private void btnMedHandshake_Click(object sender, EventArgs e)
        {
            // The try covers both reading the controls and sending the command, so a parse error
            // and a failure inside Ctrl are reported the same way. If Ctrl is null, the call
            // throws NullReferenceException, which ends up in the same catch.
            try
            {
                Ctrl.MedHandShake();
            }
            catch (Exception ex)
            {
                // The message and the stack trace go to the log as two separate error entries,
                // while the user sees only the message. Nothing is rethrown, so the click simply
                // ends after the box is closed.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 复位
        private void btnMedReset_Click(object sender, EventArgs e)
        {
            try
            {
                // No dialog values are read, so the command is sent exactly as is.
                Ctrl.MedReset();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 灌注液
        private void btnMedInfusion_Click(object sender, EventArgs e)
        {
            try
            {
                Ctrl.MedInfusion();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 清洗
        private void btnMedWash_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection index is passed on with no range check here. A standard combo box
                // reports -1 when nothing is chosen, and that value would reach MedWash unchanged.
                int no = cbMedLiquidType.SelectedIndex;
                // The decimal Value is turned into text and parsed back as float, both in the
                // current culture. For example, 12.5 becomes "12.5" and then 12.5f; any precision
                // beyond float is lost.
                float time = float.Parse("" + nudMedTime.Value);
                Ctrl.MedWash(no, time);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 吸引
        private void btnMedAspiration_Click(object sender, EventArgs e)
        {
            try
            {
                // int.Parse on the text form of the decimal only succeeds when that text has no
                // fractional part. Text "3" parses to 3, while "2.5" throws FormatException, which
                // the catch shows to the user.
                int no = int.Parse("" + nudMedCupNo.Value);
                int volume = int.Parse("" + nudMedVolume.Value);
                Ctrl.MedAspiration(no, volume);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 控制
        private void btnMedControl_Click(object sender, EventArgs e)
        {
            try
            {
                // The seven check boxes are read in a fixed order that must match the parameter
                // order of MedControl. Swapping two of these lines would switch a different pump
                // or valve with no error.
                bool outPump = cbMedOutPump.Checked;
                bool inPump = cbMedInPump.Checked;
                bool wastePump = cbMedWastePump.Checked;
                bool inValve = cbMedInValve.Checked;
                bool inflationValve = cbMedInflationValve.Checked;
                bool inflationPump = cbMedInflationPump.Checked;
                bool washValve = cbMedWashValve.Checked;
                Ctrl.MedControl(outPump, inPump, wastePump, inValve, inflationValve, inflationPump, washValve);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 控制-全选
        private void btnMedAllControl_Click(object sender, EventArgs e)
        {
            try
            {
                // All seven flags are sent as true without touching the check boxes. The boxes
                // keep their old state, so a later Control click sends whatever they still show.
                Ctrl.MedControl(true, true, true, true, true, true, true);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 控制-全不选
        private void btnMedNoControl_Click(object sender, EventArgs e)
        {
            try
            {
                // Works like the select-all handler but with every flag false; the check boxes are
                // again left unchanged.
                Ctrl.MedControl(false, false, false, false, false, false, false);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 查看传感器
        private void btnMedView_Click(object sender, EventArgs e)
        {
            try
            {
                // Ctrl is handed a DelegateUpdateUC wrapping UpdateDgvSensor, and this handler
                // returns as soon as MedSensorView returns. Any later calls of that delegate come
                // from Ctrl, not from this method; MedSensorStop in btnMedStop_Click is the
                // separate command that pairs with it.
                Ctrl.MedSensorView(new DelegateUpdateUC(UpdateDgvSensor));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 停止查看传感器
        private void btnMedStop_Click(object sender, EventArgs e)
        {
            try
            {
                Ctrl.MedSensorStop();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 主运动管理

        // 加样针复位
        private void btnAssTipReset_Click(object sender, EventArgs e)
        {
            try
            {
                // The axis index comes straight from the combo box. The same reset pattern repeats
                // for the inflate, vial and reagent needle units, each with its own combo box.
                int axis = cbAssTipReset.SelectedIndex;
                Ctrl.AssTipReset(axis);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 加样针电机移动
        private void btnAssTipElecMove_Click(object sender, EventArgs e)
        {
            try
            {
                // Axis and direction are selection indexes, and step is a whole number from the
                // spin box. The three are passed in this order, and the inflate, vial and needle
                // motor handlers below follow the same scheme.
                int axis = cbAssTipElec.SelectedIndex;
                int direct = cbAssTipDirect.SelectedIndex;
                int step = int.Parse("" + nudAssTipStep.Value);
                Ctrl.AssTipElecMove(axis, direct, step);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 加样针移动
        private void btnAssTipPosiMove_Click(object sender, EventArgs e)
        {
            try
            {
                // Point and height are list positions while the hole number is the spin box value,
                // so the first two depend on the order of the items in their combo boxes.
                int point = cbAssTipPosi.SelectedIndex;
                int height = cbAssTipHeight.SelectedIndex;
                int no = int.Parse("" + nudAssTipHole.Value);
                Ctrl.AssTipPosiMove(point, height, no);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 加样针抓Tip头
        private void btnAssTipLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // The pipe number must be a whole value to pass int.Parse; it is the only input
                // AssTipLoad receives.
                int pipe = int.Parse("" + nudAssTipPipe.Value);
                Ctrl.AssTipLoad(pipe);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 加样针抛Tip头
        private void btnAssTipThrow_Click(object sender, EventArgs e)
        {
            try
            {
                Ctrl.AssTipThrow();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 加样针吸液
        private void btnAssTipAsp_Click(object sender, EventArgs e)
        {
            try
            {
                // Aspirate and drain use separate controls with A and D suffixes, so the two
                // groups can hold different point, cup, margin and volume values at once. The four
                // values go to Ctrl in the order point, cup, margin, volume.
                int point = cbAssTipPosiA.SelectedIndex;
                int cup = int.Parse("" + nudAssTipCupA.Value);
                int margin = int.Parse("" + nudAssTipMarginA.Value);
                int volume = int.Parse("" + nudAssTipVolumeA.Value);
                Ctrl.AssTipAsp(point, cup, margin, volume);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 加样针排液
        private void btnAssTipDrain_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the aspirate handler, reading the D-suffixed controls into the same
                // four-argument order for AssTipDrain.
                int point = cbAssTipPosiD.SelectedIndex;
                int cup = int.Parse("" + nudAssTipCupD.Value);
                int margin = int.Parse("" + nudAssTipMarginD.Value);
                int volume = int.Parse("" + nudAssTipVolumeD.Value);
                Ctrl.AssTipDrain(point, cup, margin, volume);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 打杯复位
        private void btnAssInflateReset_Click(object sender, EventArgs e)
        {
            try
            {
                // The inflate unit reset uses its own axis combo box, passed as a raw index like
                // the tip reset.
                int axis = cbAssInflateReset.SelectedIndex;
                Ctrl.AssInflateReset(axis);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 打杯电机移动
        private void btnAssInflateElecMove_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same axis, direction and step scheme as the sample tip motor move, with
                // the inflate unit's controls.
                int axis = cbAssInflateElec.SelectedIndex;
                int direct = cbAssInflateDirect.SelectedIndex;
                int step = int.Parse("" + nudAssInflateStep.Value);
                Ctrl.AssInflateElecMove(axis, direct, step);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 打杯吸空气
        private void btnAssInflateInhale_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the pressure spin box nudAssInflateAtmosH feeds this command. It is parsed
                // as float like the other decimal inputs.
                float pressure = float.Parse("" + nudAssInflateAtmosH.Value);
                Ctrl.AssInflateInhale(pressure);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 打杯移动
        private void btnAssInflatePosiMove_Click(object sender, EventArgs e)
        {
            try
            {
                // Height is a list position and cup is a spin box value, and height is passed
                // first.
                int height = cbAssInflateHeight.SelectedIndex;
                int cup = int.Parse("" + nudAssInflateCup.Value);
                Ctrl.AssInflatePosiMove(height, cup);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 打杯打杯
        private void btnAssInflateInflate_Click(object sender, EventArgs e)
        {
            try
            {
                // The cup number must be whole to pass int.Parse, while time, pressure and
                // deviation go through float.Parse, so only the cup field fails on a fractional
                // value. The four values are passed in the order cup, time, pressure, deviation.
                int cup = int.Parse("" + nudAssInflateCupF.Value);
                float time = float.Parse("" + nudAssInflateTimeF.Value);
                float pressure = float.Parse("" + nudAssInflateAtmosF.Value);
                float deviation = float.Parse("" + nudAssInflateDevF.Value);
                Ctrl.AssInflateInflate(cup, time, pressure, deviation);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 瓶单元复位
        private void btnAssVialReset_Click(object sender, EventArgs e)
        {
            try
            {
                // The vial unit reset passes its combo box index unchanged.
                int axis = cbAssVialReset.SelectedIndex;
                Ctrl.AssVialReset(axis);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 瓶单元电机移动
        private void btnAssVialElecMove_Click(object sender, EventArgs e)
        {
            try
            {
                int axis = cbAssVialElec.SelectedIndex;
                int direct = cbAssVialDirect.SelectedIndex;
                int step = int.Parse("" + nudAssVialStep.Value);
                Ctrl.AssVialElecMove(axis, direct, step);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 瓶单元移动
        private void btnAssVialPosiMove_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the tip and needle moves, there is no height selection here, only a point
                // index and a hole number.
                int point = cbAssVialPosi.SelectedIndex;
                int no = int.Parse("" + nudAssVialHole.Value);
                Ctrl.AssVialPosiMove(point, no);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 试剂针复位
        private void btnAssNeedleReset_Click(object sender, EventArgs e)
        {
            try
            {
                // The reagent needle reset follows the same raw axis index pattern.
                int axis = cbAssNeedleReset.SelectedIndex;
                Ctrl.AssNeedleReset(axis);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 试剂针电机移动
        private void btnAssNeedleElecMove_Click(object sender, EventArgs e)
        {
            try
            {
                int axis = cbAssNeedleElec.SelectedIndex;
                int direct = cbAssNeedleDirect.SelectedIndex;
                int step = int.Parse("" + nudAssNeedleStep.Value);
                Ctrl.AssNeedleElecMove(axis, direct, step);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 试剂针移动
        private void btnAssNeedlePosiMove_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same point, height and number order as the sample tip move, with the
                // number taken from nudAssNeedleCup.
                int point = cbAssNeedlePosi.SelectedIndex;
                int height = cbAssNeedleHeight.SelectedIndex;
                int no = int.Parse("" + nudAssNeedleCup.Value);
                Ctrl.AssNeedlePosiMove(point, height, no);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 试剂针吸液
        private void btnAssNeedleSuck_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a whole-number volume is sent; no position is read here.
                int volume = int.Parse("" + nudAssNeedleVolume.Value);
                Ctrl.AssNeedleSuck(volume);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 试剂针阀移动
        private void btnAssNeedleValve_Click(object sender, EventArgs e)
        {
            try
            {
                // The valve position comes from a spin box rather than a combo box, so it is a
                // number the user sets, not a list index.
                int point = int.Parse("" + nudAssNeedlePosiV.Value);
                Ctrl.AssNeedleValve(point);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        // 试剂针清洗
        private void btnAssNeedleWash_Click(object sender, EventArgs e)
        {
            try
            {
                // Wash type is a list index and time is a float, the same pair of inputs as the
                // first-generation wash command.
                int type = cbAssNeedleWashType.SelectedIndex;
                float time = float.Parse("" + nudAssNeedleTime.Value);
                Ctrl.AssNeedleWash(type, time);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion 

        #endregion   

        // UI储杯类参数转换UI数据
        private PTreatParamTipData ConvertToPTreatParamTipData()
        {
            // Reads the 37 rows built by the PTreatParamTipData overload of ConvertToParSetPage,
            // indexes 0 to 36, into a new object, finding the value column through
            // clmParSetValue.Index. A cell whose Value is null gives "", and int.Parse then throws
            // FormatException. A grid showing a shorter page, such as the six needle rows, makes
            // Rows[6] throw ArgumentOutOfRangeException. Neither exception is caught here, so the
            // caller receives it.
            PTreatParamTipData param = new PTreatParamTipData();
            // The row index is the only link to the field: row 0 must stay the first row added in
            // the matching ConvertToParSetPage. Inserting a row there would shift every later
            // value into the wrong field.
            param.AirSuckSamp = int.Parse("" + dgvParSet.Rows[0].Cells[clmParSetValue.Index].Value);
            param.AirDrain = int.Parse("" + dgvParSet.Rows[1].Cells[clmParSetValue.Index].Value);
            param.AirWash = int.Parse("" + dgvParSet.Rows[2].Cells[clmParSetValue.Index].Value);
            param.AirSuckRea = int.Parse("" + dgvParSet.Rows[3].Cells[clmParSetValue.Index].Value);
            param.In = int.Parse("" + dgvParSet.Rows[4].Cells[clmParSetValue.Index].Value);
            param.Out = int.Parse("" + dgvParSet.Rows[5].Cells[clmParSetValue.Index].Value);
            param.TipXPos = int.Parse("" + dgvParSet.Rows[6].Cells[clmParSetValue.Index].Value);
            param.SampleXPos = int.Parse("" + dgvParSet.Rows[7].Cells[clmParSetValue.Index].Value);
            param.Rack1XPos = int.Parse("" + dgvParSet.Rows[8].Cells[clmParSetValue.Index].Value);
            param.Rack2XPos = int.Parse("" + dgvParSet.Rows[9].Cells[clmParSetValue.Index].Value);
            param.StandardXPos= int.Parse("" + dgvParSet.Rows[10].Cells[clmParSetValue.Index].Value);
            param.MicroXPos= int.Parse("" + dgvParSet.Rows[11].Cells[clmParSetValue.Index].Value);
            param.ThrowTipXPos = int.Parse("" + dgvParSet.Rows[12].Cells[clmParSetValue.Index].Value);
            param.DirectXPos = int.Parse("" + dgvParSet.Rows[13].Cells[clmParSetValue.Index].Value);
            param.TipYPos = int.Parse("" + dgvParSet.Rows[14].Cells[clmParSetValue.Index].Value);
            param.SampleYPos = int.Parse("" + dgvParSet.Rows[15].Cells[clmParSetValue.Index].Value);
            param.Rack1YPos = int.Parse("" + dgvParSet.Rows[16].Cells[clmParSetValue.Index].Value);
            param.Rack2YPos = int.Parse("" + dgvParSet.Rows[17].Cells[clmParSetValue.Index].Value);
            param.StandardYPos= int.Parse("" + dgvParSet.Rows[18].Cells[clmParSetValue.Index].Value);
            param.MicroYPos = int.Parse("" + dgvParSet.Rows[19].Cells[clmParSetValue.Index].Value);
            param.ThrowTipYPos = int.Parse("" + dgvParSet.Rows[20].Cells[clmParSetValue.Index].Value);
            param.DirectYPos = int.Parse("" + dgvParSet.Rows[21].Cells[clmParSetValue.Index].Value);
            param.Rack1Top = int.Parse("" + dgvParSet.Rows[22].Cells[clmParSetValue.Index].Value);
            param.Rack2Top = int.Parse("" + dgvParSet.Rows[23].Cells[clmParSetValue.Index].Value);
            param.StandardTop = int.Parse("" + dgvParSet.Rows[24].Cells[clmParSetValue.Index].Value);
            param.MicroTop = int.Parse("" + dgvParSet.Rows[25].Cells[clmParSetValue.Index].Value);
            param.ThrowTipTop = int.Parse("" + dgvParSet.Rows[26].Cells[clmParSetValue.Index].Value);
            param.DirectTop = int.Parse("" + dgvParSet.Rows[27].Cells[clmParSetValue.Index].Value);
            param.TipBottom = int.Parse("" + dgvParSet.Rows[28].Cells[clmParSetValue.Index].Value);
            param.SampleBottom = int.Parse("" + dgvParSet.Rows[29].Cells[clmParSetValue.Index].Value);
            param.Rack1Bottom = int.Parse("" + dgvParSet.Rows[30].Cells[clmParSetValue.Index].Value);
            param.Rack2Bottom = int.Parse("" + dgvParSet.Rows[31].Cells[clmParSetValue.Index].Value);
            param.StandardBottom = int.Parse("" + dgvParSet.Rows[32].Cells[clmParSetValue.Index].Value);
            param.MicroBottom = int.Parse("" + dgvParSet.Rows[33].Cells[clmParSetValue.Index].Value);
            param.ThrowTipBottom = int.Parse("" + dgvParSet.Rows[34].Cells[clmParSetValue.Index].Value);
            param.DirectBottom = int.Parse("" + dgvParSet.Rows[35].Cells[clmParSetValue.Index].Value);
            // Row 36 is the last row of the tip page. A new field needs a row appended in both
            // methods at the same index.
            param.ThrowPos = int.Parse("" + dgvParSet.Rows[36].Cells[clmParSetValue.Index].Value);
            return param;
        }

        // 储杯类参数转换UI
        private void ConvertToParSetPage(PTreatParamTipData param)
        {
            // A null parameter object, which UpdateDgvSet passes when Ctrl is null, is replaced by
            // a new default instance. The grid then still shows all 37 rows, filled with that
            // type's default values.
            if (param == null)
                param = new PTreatParamTipData();
            // Clearing first means the grid holds only this page; rows left over from another page
            // would break the index-based reading.
            dgvParSet.Rows.Clear();
            // Each row is label then value, so the value lands in the second column, which must be
            // clmParSetValue for the reading method to find it. The label text comes from Lang.PS.
            dgvParSet.Rows.Add(new object[] { Lang.PS("吸样本后回吸量"), param.AirSuckSamp });
            dgvParSet.Rows.Add(new object[] { Lang.PS("排液后回吸量"), param.AirDrain });
            dgvParSet.Rows.Add(new object[] { Lang.PS("清洗后回吸量"), param.AirWash });
            dgvParSet.Rows.Add(new object[] { Lang.PS("吸试剂后回吸量"), param.AirSuckRea });
            dgvParSet.Rows.Add(new object[] { Lang.PS("多吸量"), param.In });
            dgvParSet.Rows.Add(new object[] { Lang.PS("回吐量"), param.Out });
            dgvParSet.Rows.Add(new object[] { Lang.PS("Tip盒X偏移量"), param.TipXPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("加样位X偏移量"), param.SampleXPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("试剂架类型1X偏移量"), param.Rack1XPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("试剂架类型2X偏移量"), param.Rack2XPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("样本标准管X偏移量"), param.StandardXPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("样本微量杯X偏移量"), param.MicroXPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("抛Tip头X偏移量"), param.ThrowTipXPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("直接加样位X偏移量"), param.DirectXPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("Tip盒Y偏移量"), param.TipYPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("加样位Y偏移量"), param.SampleYPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("试剂架类型1Y偏移量"), param.Rack1YPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("试剂架类型2Y偏移量"), param.Rack2YPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("样本标准管Y偏移量"), param.StandardYPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("样本微量杯Y偏移量"), param.MicroYPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("抛Tip头Y偏移量"), param.ThrowTipYPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("直接加样位Y偏移量"), param.DirectYPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("试剂架类型1液面检测高度"), param.Rack1Top });
            dgvParSet.Rows.Add(new object[] { Lang.PS("试剂架类型2液面检测高度"), param.Rack2Top });
            dgvParSet.Rows.Add(new object[] { Lang.PS("样本标准管液面检测高度"), param.StandardTop });
            dgvParSet.Rows.Add(new object[] { Lang.PS("样本微量杯液面检测高度"), param.MicroTop });
            dgvParSet.Rows.Add(new object[] { Lang.PS("抛Tip头液面检测高度"), param.ThrowTipTop });
            dgvParSet.Rows.Add(new object[] { Lang.PS("直接加样位液面检测高度"), param.DirectTop });
            dgvParSet.Rows.Add(new object[] { Lang.PS("Tip盒杯底"), param.TipBottom });
            dgvParSet.Rows.Add(new object[] { Lang.PS("加样位杯底"), param.SampleBottom });
            dgvParSet.Rows.Add(new object[] { Lang.PS("试剂架类型1杯底"), param.Rack1Bottom });
            dgvParSet.Rows.Add(new object[] { Lang.PS("试剂架类型2杯底"), param.Rack2Bottom });
            dgvParSet.Rows.Add(new object[] { Lang.PS("样本标准管杯底"), param.StandardBottom });
            dgvParSet.Rows.Add(new object[] { Lang.PS("样本微量杯杯底"), param.MicroBottom });
            dgvParSet.Rows.Add(new object[] { Lang.PS("抛Tip头杯底"), param.ThrowTipBottom });
            dgvParSet.Rows.Add(new object[] { Lang.PS("直接加样位杯底"), param.DirectBottom });
            dgvParSet.Rows.Add(new object[] { Lang.PS("抛杯距离"), param.ThrowPos });
            // Tag keeps the object the rows were built from, which may be the one held by Ctrl or
            // the default created above. The reading methods build a fresh object instead of
            // writing into it.
            dgvParSet.Tag = param;
        }

        // UI反应盘针类参数转换UI数据
        private PTreatParamNeedleData ConvertToPTreatParamNeedleData()
        {
            // Reads the six needle rows in the order the needle overload adds them. If the grid
            // still shows the tip page, this does not fail: WashXPos would silently receive the
            // tip page's row 0 value. The caller must therefore make sure the needle page is
            // shown.
            PTreatParamNeedleData param = new PTreatParamNeedleData();
            param.WashXPos = int.Parse("" + dgvParSet.Rows[0].Cells[clmParSetValue.Index].Value);
            param.SuckXPos = int.Parse("" + dgvParSet.Rows[1].Cells[clmParSetValue.Index].Value);
            param.NeedleXPos = int.Parse("" + dgvParSet.Rows[2].Cells[clmParSetValue.Index].Value);
            param.WashBottom = int.Parse("" + dgvParSet.Rows[3].Cells[clmParSetValue.Index].Value);
            param.SuckBottom = int.Parse("" + dgvParSet.Rows[4].Cells[clmParSetValue.Index].Value);
            param.NeedleBottom = int.Parse("" + dgvParSet.Rows[5].Cells[clmParSetValue.Index].Value);
            return param;
        }

        // 反应盘针类参数转换UI
        private void ConvertToParSetPage(PTreatParamNeedleData param)
        {
            // Applies the same null handling and row layout rules as the tip page, with six rows.
            if (param == null)
                param = new PTreatParamNeedleData();
            dgvParSet.Rows.Clear();
            dgvParSet.Rows.Add(new object[] { Lang.PS("清洗槽X偏移量"), param.WashXPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("吸液位X偏移量"), param.SuckXPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("针清洗位X偏移量"), param.NeedleXPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("清洗槽杯底"), param.WashBottom });
            dgvParSet.Rows.Add(new object[] { Lang.PS("吸液位杯底"), param.SuckBottom });
            dgvParSet.Rows.Add(new object[] { Lang.PS("针清洗位杯底"), param.NeedleBottom });
            dgvParSet.Tag = param;
        }

        // UI压杯类参数转换UI数据
        private PTreatParamInflateData ConvertToPTreatParamInflateData()
        {
            // Reads four rows: PressXPos, PressYPos, BeginPressPos and EndPressPos at indexes 0 to
            // 3, matching the add order in the overload below.
            PTreatParamInflateData param = new PTreatParamInflateData();
            param.PressXPos = int.Parse("" + dgvParSet.Rows[0].Cells[clmParSetValue.Index].Value);
            param.PressYPos = int.Parse("" + dgvParSet.Rows[1].Cells[clmParSetValue.Index].Value);
            param.BeginPressPos = int.Parse("" + dgvParSet.Rows[2].Cells[clmParSetValue.Index].Value);
            param.EndPressPos = int.Parse("" + dgvParSet.Rows[3].Cells[clmParSetValue.Index].Value);
            return param;
        }

        // 反应盘压杯类参数转换UI
        private void ConvertToParSetPage(PTreatParamInflateData param)
        {
            // A null object again falls back to a default instance, giving four rows.
            if (param == null)
                param = new PTreatParamInflateData();
            dgvParSet.Rows.Clear();
            dgvParSet.Rows.Add(new object[] { Lang.PS("压杯X偏移量"), param.PressXPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("压杯Y偏移量"), param.PressYPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("开始压杯高度偏移量"), param.BeginPressPos });
            dgvParSet.Rows.Add(new object[] { Lang.PS("压杯杯底高度偏移量"), param.EndPressPos });
            dgvParSet.Tag = param;
        }

        // UI运动类参数转换UI数据
        private PTreatParamRackData ConvertToPTreatParamRackData()
        {
            // Reads twelve rows: the six X values at indexes 0 to 5, then the six Y values at 6 to
            // 11 in the same order, so CollectPosX at 0 pairs with CollectPosY at 6.
            PTreatParamRackData param = new PTreatParamRackData();
            param.CollectPosX = int.Parse("" + dgvParSet.Rows[0].Cells[clmParSetValue.Index].Value);
            param.WashPosX = int.Parse("" + dgvParSet.Rows[1].Cells[clmParSetValue.Index].Value);
            param.WastePosX = int.Parse("" + dgvParSet.Rows[2].Cells[clmParSetValue.Index].Value);
            param.DirectOutPosX = int.Parse("" + dgvParSet.Rows[3].Cells[clmParSetValue.Index].Value);
            param.RecImPosX = int.Parse("" + dgvParSet.Rows[4].Cells[clmParSetValue.Index].Value);
            param.WasteToWashPosX = int.Parse("" + dgvParSet.Rows[5].Cells[clmParSetValue.Index].Value);
            param.CollectPosY = int.Parse("" + dgvParSet.Rows[6].Cells[clmParSetValue.Index].Value);
            param.WashPosY = int.Parse("" + dgvParSet.Rows[7].Cells[clmParSetValue.Index].Value);
            param.WastePosY = int.Parse("" + dgvParSet.Rows[8].Cells[clmParSetValue.Index].Value);
            param.DirectOutPosY = int.Parse("" + dgvParSet.Rows[9].Cells[clmParSetValue.Index].Value);
            param.RecImPosY = int.Parse("" + dgvParSet.Rows[10].Cells[clmParSetValue.Index].Value);
            param.WasteToWashPosY = int.Parse("" + dgvParSet.Rows[11].Cells[clmParSetValue.Index].Value);
            return param;
        }

        // 运动类参数转换UI
        private void ConvertToParSetPage(PTreatParamRackData param)
        {
            // Uses the same null fallback. The add order below, all X rows then all Y rows, is the
            // order the reader above depends on.
            if (param == null)
                param = new PTreatParamRackData();
            dgvParSet.Rows.Clear();
            dgvParSet.Rows.Add(new object[] { Lang.PS("收集液位X偏移量"), param.CollectPosX });
            dgvParSet.Rows.Add(new object[] { Lang.PS("注液清洗X偏移量"), param.WashPosX });
            dgvParSet.Rows.Add(new object[] { Lang.PS("排废液X偏移量"), param.WastePosX });
            dgvParSet.Rows.Add(new object[] { Lang.PS("直接排液X偏移量"), param.DirectOutPosX });
            dgvParSet.Rows.Add(new object[] { Lang.PS("反应液吸液X偏移量"), param.RecImPosX });
            dgvParSet.Rows.Add(new object[] { Lang.PS("排废液至清洗槽X偏移量"), param.WasteToWashPosX });
            dgvParSet.Rows.Add(new object[] { Lang.PS("收集液位Y偏移量"), param.CollectPosY });
            dgvParSet.Rows.Add(new object[] { Lang.PS("注液清洗Y偏移量"), param.WashPosY });
            dgvParSet.Rows.Add(new object[] { Lang.PS("排废液Y偏移量"), param.WastePosY });
            dgvParSet.Rows.Add(new object[] { Lang.PS("直接排液Y偏移量"), param.DirectOutPosY });
            dgvParSet.Rows.Add(new object[] { Lang.PS("反应液吸液Y偏移量"), param.RecImPosY });
            dgvParSet.Rows.Add(new object[] { Lang.PS("排废液至清洗槽Y偏移量"), param.WasteToWashPosY });
            dgvParSet.Tag = param;
        }

        // 根据选择的设置界面来显示相应参数
        public void UpdateDgvSet()
        {
            // Control.Invoke runs the delegate on the thread that owns dgvParSet and waits for it
            // to finish, so this public method can be called from a worker thread. The selection
            // is read inside the delegate, on that thread.
            dgvParSet.Invoke(new EventHandler(delegate
            {
                // Index 0 to 3 selects the tip, needle, inflate or rack page; any other index,
                // including -1, leaves the grid as it is. Ctrl?. yields null when Ctrl is null,
                // and the chosen overload then shows defaults. Each overload is picked at compile
                // time from the property's type.
                if (cbParSetSelect.SelectedIndex == 0)
                    ConvertToParSetPage(Ctrl?.ParParamsTip);
                else if (cbParSetSelect.SelectedIndex == 1)
                    ConvertToParSetPage(Ctrl?.ParParamsNeedle);
                else if (cbParSetSelect.SelectedIndex == 2)
                    ConvertToParSetPage(Ctrl?.ParParamsInflate);
                else if (cbParSetSelect.SelectedIndex == 3)
                    ConvertToParSetPage(Ctrl?.ParParamsRack);
            }));
        }
    }
}
