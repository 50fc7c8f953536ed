/*
 * Dialog that sends positioning commands to a fraction collector. The constructor builds one row
 * per command, each made of a label, up to three inputs and a button whose handler calls the
 * IUCFCollect_FC behind Ctrl. Ctrl and InsManage must be set before the form loads, because OnLoad
 * reads the collector's RackInfo to fill the vial rack list. Selecting a rack then refills the
 * column and row lists from that same info. Every button goes through AddButton, which catches and
 * reports exceptions.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using log4net;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzUtil;

namespace SzCtrlFC.Win
{
    /// <summary>
    /// 校正位置: move the needle (home, waste, vial, X/Y jog), set the move speed and rack specs,
    /// and store the diagonal calibration positions of the collector.
    /// </summary>
    public class SetLocationForm : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private NumericUpDown nudX = new NumericUpDown();
        private NumericUpDown nudY = new NumericUpDown();
        private ComboBox cbSpeed = new ComboBox();
        private ComboBox cbRack1 = new ComboBox();
        private ComboBox cbRack2 = new ComboBox();
        private ComboBox cbPosi = new ComboBox();
        private ComboBox cbVialRack = new ComboBox();
        private ComboBox cbVialCol = new ComboBox();
        private ComboBox cbVialRow = new ComboBox();

        public SetLocationForm()
        {
            Text = Lang.PS("校正位置");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(435, 240);

            nudX.Minimum = nudY.Minimum = -999999;
            nudX.Maximum = nudY.Maximum = 999999;
            // speed codes 0-3, rack specs 01 (12×5) / 02 (7×3), position 0 = Waste, 1..4 = P1..P4
            cbSpeed.Items.AddRange(new object[] { Lang.PS("慢速"), Lang.PS("中速"), Lang.PS("快速"), Lang.PS("加减速") });
            cbRack1.Items.AddRange(new object[] { "01 (12×5)", "02 (7×3)" });
            cbRack2.Items.AddRange(new object[] { "01 (12×5)", "02 (7×3)" });
            cbPosi.Items.AddRange(new object[] { "Waste", "P1", "P2", "P3", "P4" });
            cbSpeed.SelectedIndex = cbRack1.SelectedIndex = cbRack2.SelectedIndex = cbPosi.SelectedIndex = 0;
            // The handler is subscribed before OnLoad sets SelectedIndex, so that first selection
            // already fills the column and row lists.
            cbVialRack.SelectedIndexChanged += cbVialRack_SelectedIndexChanged;

            // Row 0 has no inputs, so AddRow moves its button left to x = 250. That leaves x = 340
            // free on the same row for the waste button.
            AddRow(0, Lang.PS("位置"), null, null, null, Lang.PS("移至HOME"), (s, e) => Ctrl_FC.MoveToHome(InsManage));
            AddButton(Lang.PS("移至废液"), 340, 10, (s, e) => Ctrl_FC.MoveToWaste(InsManage));
            // The vial address is the rack, the column letter and the row as two digits. For
            // example, rack 2, column "B", row 3 gives "2B03"; unlike the other commands, this one
            // takes no InsManage.
            AddRow(1, Lang.PS("瓶"), cbVialRack, cbVialCol, cbVialRow, Lang.PS("移至瓶"),
                (s, e) => Ctrl_FC.MoveToVial(cbVialRack.SelectedItem + "" + cbVialCol.SelectedItem + ((int)cbVialRow.SelectedItem).ToString("00")));
            AddRow(2, "X/Y", nudX, nudY, null, Lang.PS("移动"), (s, e) => Ctrl_FC.Move(InsManage, (int)nudX.Value, (int)nudY.Value));
            AddRow(3, Lang.PS("速度"), cbSpeed, null, null, Lang.PS("设置"), (s, e) => Ctrl_FC.SetMoveSpeed(InsManage, cbSpeed.SelectedIndex));
            // Indexes are shifted by one, so the first item sends spec 1 and the second sends spec
            // 2, matching the 01/02 labels.
            AddRow(4, Lang.PS("收集架"), cbRack1, cbRack2, null, Lang.PS("设置"), (s, e) => Ctrl_FC.SetRacks(InsManage, cbRack1.SelectedIndex + 1, cbRack2.SelectedIndex + 1));
            AddRow(5, Lang.PS("校准位置"), cbPosi, null, null, Lang.PS("校准"), (s, e) => Ctrl_FC.DiagonalPosi(InsManage, cbPosi.SelectedIndex));
        }

        /// <summary>
        /// 收集器 (an IUCFCollect_FC)
        /// </summary>
        public IUCCtrl Ctrl { get; set; }

        public InstruManage InsManage { get; set; }

        /// <summary>
        /// This is null when Ctrl is not an IUCFCollect_FC, and OnLoad and every handler
        /// dereference it.
        /// </summary>
        private IUCFCollect_FC Ctrl_FC
        {
            get { return Ctrl as IUCFCollect_FC; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // the vial lists follow the rack info the collector has read
            ReturnID ri = Ctrl_FC.RackInfo;
            // Without rack info, the vial rack list stays empty, and so do the column and row
            // lists.
            if (ri == null) return;
            if (ri.HasRack1) cbVialRack.Items.Add(1);
            if (ri.HasRack2) cbVialRack.Items.Add(2);
            // Only the racks the collector reports are offered, and selecting the first one fires
            // cbVialRack_SelectedIndexChanged.
            if (cbVialRack.Items.Count > 0) cbVialRack.SelectedIndex = 0;
        }

        private void cbVialRack_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReturnID ri = Ctrl_FC.RackInfo;
            // Items are boxed ints 1 or 2, so the cast holds; any value other than 1 picks rack
            // 2's size.
            int rows = (int)cbVialRack.SelectedItem == 1 ? ri.Row1 : ri.Row2;
            int cols = (int)cbVialRack.SelectedItem == 1 ? ri.Col1 : ri.Col2;
            cbVialRow.Items.Clear();
            cbVialCol.Items.Clear();
            for (int i = 0; i < rows; i++) cbVialRow.Items.Add(i + 1);
            // Columns are letters from A upward, so Col1 = 3 gives A, B, C; rows are numbers
            // starting at 1.
            for (int i = 0; i < cols; i++) cbVialCol.Items.Add(Encoding.ASCII.GetString(new byte[] { (byte)('A' + i) }));
            if (rows > 0) cbVialRow.SelectedIndex = 0;
            if (cols > 0) cbVialCol.SelectedIndex = 0;
        }

        private void AddRow(int row, string label, Control c1, Control c2, Control c3, string btnText, EventHandler click)
        {
            // Rows are 36 pixels apart: row 3 sits at y = 118, with its label 4 pixels lower and
            // its button 2 pixels higher.
            int y = 10 + row * 36;
            Controls.Add(new Label { Text = label, Location = new Point(10, y + 4), AutoSize = true });
            Control[] cs = { c1, c2, c3 };
            for (int i = 0; i < cs.Length; i++)
            {
                if (cs[i] == null) continue;
                // Inputs go at x = 90, 170 or 250 by slot; a null slot is skipped but keeps its
                // place.
                cs[i].Location = new Point(90 + i * 80, y);
                cs[i].Width = 75;
                if (cs[i] is ComboBox) (cs[i] as ComboBox).DropDownStyle = ComboBoxStyle.DropDownList;
                Controls.Add(cs[i]);
            }
            AddButton(btnText, 340 - (c1 == null ? 90 : 0), y, click);
        }

        private void AddButton(string text, int x, int y, EventHandler click)
        {
            Button btn = new Button { Text = text, Location = new Point(x, y - 2), Size = new Size(85, 26) };
            btn.Click += (s, e) =>
            {
                try
                {
                    // Any exception from the command is logged with its stack trace and shown in a
                    // message box instead of escaping the click handler.
                    click(s, e);
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                    MessageBox.Show(ex.Message);
                }
            };
            Controls.Add(btn);
        }
    }
}
