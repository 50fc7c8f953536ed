/*
 * Edits one MoveMixBean step through tabs: index 0 is Move, 1 is Mix and 2 is Wait, and these
 * indexes match the bean's Type. The caller sets MoveMix and optionally the two tray types, then
 * calls ConvertToPage to copy the bean into the controls, then shows the dialog. The position
 * buttons open ASmplMoveMixPosiDlg, sized from the tray row and column counts, and store the
 * chosen position string as button text. Each tab's Ok button builds a new bean from every control
 * on every tab, stamps the tab's Type, and closes with DialogResult.OK.
 */
using log4net;
using FenreLia.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SzUtil;

namespace FenreLia.Win
{
    public partial class ASmplMoveMixDlg : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Tray type codes 1 to 4 select a row and column grid; null or any other code gives a 0 by
        /// 0 grid.
        /// </summary>
        public int? LTrayType { get; set; }
        public int? RTrayType { get; set; }
        /// <summary>
        /// Read by ConvertToPage and replaced, not edited in place, by the Ok handlers.
        /// </summary>
        public MoveMixBean MoveMix { get; set; }

        public ASmplMoveMixDlg()
        {
            InitializeComponent();

            // Text
            Text = Lang.PS("移动") + "/" + Lang.PS("混匀");
            tpWait.Text = Lang.PS("等待");
            tpMove.Text = Lang.PS("移液");
            tpMix.Text = Lang.PS("混匀");

            // With the Wait page taken out of the tab strip, the control holds two pages, so index
            // 0 is Move and index 1 is Mix.
            tbMoveMix.Controls.Remove(tpWait);

            lbMvAirGap.Text = Lang.PS("空气间隙") + "[ul]";
            lbMvCur.Text = Lang.PS("原液位置");
            lbMvDelayTime.Text = Lang.PS("延时时间") + "[s]";
            lbMvInLiquidSpeed.Text = Lang.PS("吸液速度");
            lbMvInLiquidVolume.Text = Lang.PS("吸液体积") + "[ul]";
            lbMvOutLiquidSpeed.Text = Lang.PS("排液速度");
            lbMvOutLiquidVolume.Text = Lang.PS("排液体积") + "[ul]";
            lbMvPump.Text = Lang.PS("气泵动作时间") + "[s]";
            lbMvTar.Text = Lang.PS("目标液位置");
            lbMvWashVolume.Text = Lang.PS("清洗体积") + "[ul]";
            cbkMvWash.Text = Lang.PS("清洗");
            cbkMvWashP.Text = Lang.PS("清洗液");
            // The position buttons show the selected position as their text, and that text is what
            // goes into the bean, so they start empty until ConvertToPage fills them.
            btnMvCur.Text = btnMvTar.Text = "";

            lbMxAirGap.Text = Lang.PS("空气间隙") + "[ul]";
            lbMxCount.Text = Lang.PS("次数");
            lbMxDelayTime.Text = Lang.PS("延时时间") + "[s]";
            lbMxInLiquidSpeed.Text = Lang.PS("吸液速度");
            lbMxInLiquidVolume.Text = Lang.PS("吸液体积") + "[ul]";
            lbMxOutLiquidSpeed.Text = Lang.PS("排液速度");
            lbMxPump.Text = Lang.PS("气泵动作时间") + "[s]";
            lbMxTar.Text = Lang.PS("目标液位置");
            lbMxWashVolume.Text = Lang.PS("清洗体积") + "[ul]";
            cbkMxWash.Text = Lang.PS("清洗");
            btnMxTar.Text = "";

            lbWtWaitTime.Text = Lang.PS("等待时间") + "[min]";

            btnMvOk.Text = btnWtOk.Text = btnMxOk.Text = Lang.PS("确定");
        }

        public void ConvertToPage()
        {
            // MoveMix must be set before this call, since every line reads from it; Type picks the
            // visible tab.
            tbMoveMix.SelectedIndex = MoveMix.Type;

            List<string> list = new List<string>();
            // Builds the speed labels "1"+档 through "10"+档, so list index i stands for level i+1.
            // For example, level 3 becomes the text "3"+档 at index 2, and ConvertToMoveMixBean
            // turns index 2 back into 3.
            for (int i = 0; i < 10; i++)
            {
                list.Add((i + 1) + Lang.PS("档"));
            }
            // Each combo gets its own array from ToArray. Combos bound to one shared list instance
            // would share a currency position through the form's BindingContext and change
            // selection together.
            cbMvInLiquidSpeed.DataSource = list.ToArray();
            cbMvOutLiquidSpeed.DataSource = list.ToArray();
            cbMxInLiquidSpeed.DataSource = list.ToArray();
            cbMxOutLiquidSpeed.DataSource = list.ToArray();

            btnMvCur.Text = MoveMix.MvCur;
            // Checking the box here raises CheckedChanged, which disables btnMvCur; an unchecked
            // value leaves the button enabled as it starts.
            cbkMvWashP.Checked = MoveMix.MvCurWashP;
            cbMvInLiquidSpeed.SelectedItem = MoveMix.MvInLiquidSpeed + Lang.PS("档");
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum to Maximum.
            // For example, a stored in-volume of 1200 exceeds the designer maximum of 1000.
            nudMvInLiquidVolume.Value = MoveMix.MvInLiquidVolume;
            btnMvTar.Text = MoveMix.MvTar;
            cbMvOutLiquidSpeed.SelectedItem = MoveMix.MvOutLiquidSpeed + Lang.PS("档");
            nudMvOutLiquidVolume.Value = MoveMix.MvOutLiquidVolume;
            cbkMvWash.Checked = MoveMix.MvNeedWash;
            // Set directly as well as through Checked, because CheckedChanged fires only when the
            // value changes. A bean with MvNeedWash false leaves the box unchanged at false, and
            // without this line the wash group would stay enabled.
            gbMvWash.Enabled = MoveMix.MvNeedWash;
            nudMvWashVolume.Value = MoveMix.MvWashVolume;
            nudMvPump.Value = MoveMix.MvPump;
            nudMvDelayTime.Value = MoveMix.MvDelayTime;
            nudMvAirGap.Value = MoveMix.MvAirGap;

            btnMxTar.Text = MoveMix.MxTar;
            cbMxInLiquidSpeed.SelectedItem = MoveMix.MxInLiquidSpeed + Lang.PS("档");
            nudMxInLiquidVolume.Value = MoveMix.MxInLiquidVolume;
            cbMxOutLiquidSpeed.SelectedItem = MoveMix.MxOutLiquidSpeed + Lang.PS("档");
            cbkMxWash.Checked = MoveMix.MxNeedWash;
            gbMxWash.Enabled = MoveMix.MxNeedWash;
            nudMxWashVolume.Value = MoveMix.MxWashVolume;
            nudMxPump.Value = MoveMix.MxPump;
            nudMxCount.Value = MoveMix.MxCount;
            nudMxDelayTime.Value = MoveMix.MxDelayTime;
            nudMxAirGap.Value = MoveMix.MxAirGap;

            // The float goes through its text form to reach decimal; for example 2.5f becomes
            // "2.5" and then 2.5m. The control allows one decimal place up to 10.
            nudWtWaitTime.Value = decimal.Parse(MoveMix.WtWaitTimeMin.ToString());
        }

        /// <summary>
        /// Every field is read, whatever the type, so a saved bean keeps the other tabs' settings
        /// too. Values go through text into int.Parse, so a value whose text has a fraction would
        /// throw FormatException, which the Ok handlers catch and show.
        /// </summary>
        private MoveMixBean ConvertToMoveMixBean(int type)
        {
            MoveMixBean entity = new MoveMixBean();
            entity.Type = type;
            entity.MvCur = btnMvCur.Text;
            entity.MvCurWashP = cbkMvWashP.Checked;
            // Index plus one gives the speed level; with no selection, SelectedIndex is -1 and the
            // level becomes 0.
            entity.MvInLiquidSpeed = cbMvInLiquidSpeed.SelectedIndex + 1;
            entity.MvInLiquidVolume = int.Parse(nudMvInLiquidVolume.Value.ToString());
            entity.MvTar = btnMvTar.Text;
            entity.MvOutLiquidSpeed = cbMvOutLiquidSpeed.SelectedIndex + 1;
            entity.MvOutLiquidVolume = int.Parse(nudMvOutLiquidVolume.Value.ToString());
            entity.MvNeedWash = cbkMvWash.Checked;
            entity.MvWashVolume = int.Parse(nudMvWashVolume.Value.ToString());
            entity.MvPump = int.Parse(nudMvPump.Value.ToString());
            entity.MvDelayTime = int.Parse(nudMvDelayTime.Value.ToString());
            entity.MvAirGap = int.Parse(nudMvAirGap.Value.ToString());
            entity.MxTar = btnMxTar.Text;
            entity.MxInLiquidSpeed = cbMxInLiquidSpeed.SelectedIndex + 1;
            entity.MxInLiquidVolume = int.Parse(nudMxInLiquidVolume.Value.ToString());
            entity.MxOutLiquidSpeed = cbMxOutLiquidSpeed.SelectedIndex + 1;
            entity.MxNeedWash = cbkMxWash.Checked;
            entity.MxWashVolume = int.Parse(nudMxWashVolume.Value.ToString());
            entity.MxPump = int.Parse(nudMxPump.Value.ToString());
            entity.MxCount = int.Parse(nudMxCount.Value.ToString());
            entity.MxDelayTime = int.Parse(nudMxDelayTime.Value.ToString());
            entity.MxAirGap = int.Parse(nudMxAirGap.Value.ToString());
            entity.WtWaitTimeMin = float.Parse(nudWtWaitTime.Value.ToString());

            return entity;
        }

        /// <summary>
        /// Lists well labels as side prefix, row letter and 1-based column, with row letters
        /// counting up from 'A' (code 65). Type 2 on the right gives 5 rows by 3 columns: R-A1,
        /// R-A2, R-A3, R-B1 and so on to R-E3, 15 entries. A null or unknown type gives an empty
        /// list.
        /// </summary>
        private List<string> ConvertTrayTypeToStr(bool isLeft, int? type)
        {
            List<string> list = new List<string>();

            if (!type.HasValue) return list;
            int row = 0;
            int col = 0;
            string tray = isLeft ? "L-" : "R-";
            switch (type)
            {
                case 1:
                    row = 6;
                    col = 4;
                    break;
                case 2:
                    row = 5;
                    col = 3;
                    break;
                case 3:
                    row = 9;
                    col = 6;
                    break;
                case 4:
                    row = 12;
                    col = 8;
                    break;

                default:
                    break;
            }
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < col; j++)
                {
                    list.Add(tray + ((char)(65 + i)).ToString() + (j + 1));
                }
            }

            return list;
        }

        /// <summary>
        /// Returns {rows, columns} from the same table as ConvertTrayTypeToStr; type 4 gives {12,
        /// 8}, and null or an unknown code gives {0, 0}.
        /// </summary>
        private int[] ConvertTrayTypeToRowCol(bool isLeft, int? type)
        {
            int[] result = new int[2];

            if (!type.HasValue) return result;
            int row = 0;
            int col = 0;
            switch (type)
            {
                case 1:
                    row = 6;
                    col = 4;
                    break;
                case 2:
                    row = 5;
                    col = 3;
                    break;
                case 3:
                    row = 9;
                    col = 6;
                    break;
                case 4:
                    row = 12;
                    col = 8;
                    break;

                default:
                    break;
            }
            result[0] = row;
            result[1] = col;

            return result;
        }

        private void btnMvCur_Click(object sender, EventArgs e)
        {
            try
            {
                // Both trays' sizes go to the picker, so it can offer positions on either side; a
                // tray with no type passes 0 rows and 0 columns.
                var lrowcol = ConvertTrayTypeToRowCol(true, LTrayType);
                var rrowcol = ConvertTrayTypeToRowCol(false, RTrayType);
                // The label text serves as the picker's caption, and the current button text
                // preloads the picker's selection.
                ASmplMoveMixPosiDlg dlg = new ASmplMoveMixPosiDlg(lbMvCur.Text, lrowcol[0], lrowcol[1], rrowcol[0], rrowcol[1])
                {
                    Posi = btnMvCur.Text
                };
                // Only OK writes back; cancelling keeps the previous position text.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    btnMvCur.Text = dlg.Posi;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnMvTar_Click(object sender, EventArgs e)
        {
            try
            {
                // Same picker flow as btnMvCur_Click, applied to the Move target position.
                var lrowcol = ConvertTrayTypeToRowCol(true, LTrayType);
                var rrowcol = ConvertTrayTypeToRowCol(false, RTrayType);
                ASmplMoveMixPosiDlg dlg = new ASmplMoveMixPosiDlg(lbMvTar.Text, lrowcol[0], lrowcol[1], rrowcol[0], rrowcol[1])
                {
                    Posi = btnMvTar.Text
                };
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    btnMvTar.Text = dlg.Posi;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnMxTar_Click(object sender, EventArgs e)
        {
            try
            {
                // Same picker flow, applied to the Mix target position, using the Mix target label
                // as caption.
                var lrowcol = ConvertTrayTypeToRowCol(true, LTrayType);
                var rrowcol = ConvertTrayTypeToRowCol(false, RTrayType);
                ASmplMoveMixPosiDlg dlg = new ASmplMoveMixPosiDlg(lbMxTar.Text, lrowcol[0], lrowcol[1], rrowcol[0], rrowcol[1])
                {
                    Posi = btnMxTar.Text
                };
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    btnMxTar.Text = dlg.Posi;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void cbkMvWashP_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // With wash liquid chosen as the source, the source-position button is disabled,
                // but its text is kept and still saved as MvCur.
                btnMvCur.Enabled = !cbkMvWashP.Checked;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void cbkMvWash_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group only blocks editing; ConvertToMoveMixBean still reads the wash
            // volume and pump time from it.
            gbMvWash.Enabled = cbkMvWash.Checked;
        }

        private void cbkMxWash_CheckedChanged(object sender, EventArgs e)
        {
            gbMxWash.Enabled = cbkMxWash.Checked;
        }

        private void btnMvOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Type 0 marks a Move step. Setting DialogResult on a modal form closes it; if the
                // conversion throws, MoveMix stays as before and the dialog stays open.
                this.MoveMix = this.ConvertToMoveMixBean(0);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnMxOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Type 1 marks a Mix step; the Move tab's values are saved alongside.
                this.MoveMix = this.ConvertToMoveMixBean(1);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnWtOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Type 2 marks a Wait step; the wait time is the only value specific to this tab.
                this.MoveMix = this.ConvertToMoveMixBean(2);
                this.DialogResult = DialogResult.OK;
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
