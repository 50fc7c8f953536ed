/*
 * Shows a modal editor for the parameters of one command. The caller sets CmdId and Params before
 * the form loads. The Load handler hides every editor and picks one arrangement of labelled rows
 * per command. Each row reuses a spare NumericUpDown or ComboBox, moved to one of three fixed row
 * positions, and is remembered in c1..c3. OK writes each editor's value back into the matching
 * Params element as a string and closes the dialog with DialogResult.OK, so the caller reads the
 * edited values from the same array.
 */
using log4net;
using SzCtrlQ2000.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SzCtrlQ2000.Win
{
    public class ParamsDlg : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 参数

        /// <summary>
        /// Editor positions for rows 1 to 3, taken in the constructor from the designer layout. Row
        /// 3 uses cbParam1's starting spot.
        /// </summary>
        Point p1, p2, p3;
        /// <summary>
        /// Label positions for rows 1 to 3, so each label can be put back beside its row.
        /// </summary>
        Point lp1, lp2, lp3;
        /// <summary>
        /// Editors bound to Params[0], Params[1] and Params[2] in that order. They stay null for
        /// rows a command does not use.
        /// </summary>
        Control c1, c2, c3;

        public IUCASampler_Q2000 Ctrl { get; set; }
        /// <summary>
        /// Selects the layout in ParamsDlg_Load. An unknown id leaves every editor hidden and
        /// c1..c3 null.
        /// </summary>
        public int CmdId { get; set; }
        /// <summary>
        /// Edited in place. Each used element's Value must parse as int or float, as its case
        /// expects, or Load throws FormatException.
        /// </summary>
        public PTreatPms[] Params { get; set; }

        #endregion

        private IContainer components = null;
        private Button btnOK;
        private Label lbParam1;
        private Label lbParam2;
        private Label lbParam3;
        private NumericUpDown nudParam1;
        private ComboBox cbParam1;
        private NumericUpDown nudParam2;
        private ComboBox cbParam2;
        private NumericUpDown nudParam3;

        public ParamsDlg()
        {
            InitializeComponent();

            // Captured before any row is moved, so later layouts always start from the designer
            // coordinates, e.g. row 1 at (182,64) and row 2 at (181,105).
            p1 = nudParam1.Location;
            p2 = nudParam2.Location;
            p3 = cbParam1.Location;
            lp1 = lbParam1.Location;
            lp2 = lbParam2.Location;
            lp3 = lbParam3.Location;

            btnOK.Text = SzUtil.Lang.PS("确定");
        }

        /// <summary>
        /// Copies editor values back by position: c1 to Params[0], c2 to Params[1], c3 to
        /// Params[2].
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            Control[] cs = new Control[] { c1, c2, c3 };
            for (int i = 0; i < Params.Length; i++)
            {
                // A null slot, as for commands 5, 20 and 22, matches neither type, so its Params
                // element is left unchanged.
                if (cs[i] is ComboBox)
                {
                    // Stores the list index rather than the item text, which matches how Load
                    // reads it with int.Parse. The text goes to ValueName.
                    Params[i].Value = ((ComboBox)cs[i]).SelectedIndex + "";
                    Params[i].ValueName = ((ComboBox)cs[i]).SelectedItem + "";
                }
                else if (cs[i] is NumericUpDown)
                {
                    NumericUpDown nud = (NumericUpDown)cs[i];
                    // Uses as many decimals as the editor shows. 2.5 with one decimal gives "2.5",
                    // and 3 with none gives "3", so the string parses back on the next Load.
                    Params[i].Value = nud.Value.ToString("F" + nud.DecimalPlaces);
                }
            }
            // Setting DialogResult closes a dialog opened with ShowDialog and reports OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        void ParamsDlg_Load(object sender, EventArgs e)
        {
            // Clears the labels so rows a command does not use show no text.
            lbParam1.Text = lbParam2.Text = lbParam3.Text = "";
            var nUD1 = this.nudParam1;
            var nUD2 = this.nudParam2;
            var nUD3 = this.nudParam3;
            var cb1 = this.cbParam1;
            var cb2 = this.cbParam2;

            // Must run before the switch. The Set* helpers take the first hidden editor, so hiding
            // all of them makes them hand out nudParam1, then nudParam2, then nudParam3, and
            // cbParam1 before cbParam2.
            nUD1.Visible = nUD2.Visible = nUD3.Visible = cb1.Visible = cb2.Visible = false;
            switch (CmdId)
            {
                case 1://混匀
                    this.Text = SzUtil.Lang.PS("混匀");
                    c1 = SetComboxParams(1, Params[0].Key,
                        ASmplUCData_Q2000.TipPosiNames,
                        int.Parse(Params[0].Value));
                    c2 = SetNudParams(2, Params[1].Key, int.Parse(Params[1].Value));
                    c3 = SetNudParams(3, Params[2].Key, int.Parse(Params[2].Value));
                    break;
                case 2://清洗针
                    this.Text = SzUtil.Lang.PS("清洗针");
                    c1 = SetComboxParams(1, Params[0].Key, ASmplUCData_Q2000.NeedleWashTypeNames, int.Parse(Params[0].Value));
                    c2 = SetNudParams(2, Params[1].Key, float.Parse(Params[1].Value));
                    break;
                case 3://收集瓶组件运动指定位置
                    this.Text = SzUtil.Lang.PS("收集瓶组件运动指定位置");
                    c1 = SetComboxParams(1, Params[0].Key, ASmplUCData_Q2000.VialPosiNames, int.Parse(Params[0].Value));
                    break;
                case 4://吸气
                    this.Text = SzUtil.Lang.PS("吸气");
                    c1 = SetNudParams(1, Params[0].Key, float.Parse(Params[0].Value));
                    break;
                // Commands with no parameters only set the title. OK then changes nothing in
                // Params.
                case 5:
                    this.Text = SzUtil.Lang.PS("加载TIP头");
                    break;
                case 6:
                    this.Text = SzUtil.Lang.PS("吸R1");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    break;
                case 7:
                    this.Text = SzUtil.Lang.PS("排R1");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    c2 = SetComboxParams(2, Params[1].Key,
                        ASmplUCData_Q2000.TipPosiNames,
                        int.Parse(Params[1].Value));
                    break;
                case 8:
                    this.Text = SzUtil.Lang.PS("吸R2");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    break;
                case 9:
                    this.Text = SzUtil.Lang.PS("排R2");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    c2 = SetComboxParams(2, Params[1].Key,
                        ASmplUCData_Q2000.TipPosiNames,
                        int.Parse(Params[1].Value));
                    break;
                case 10:
                    this.Text = SzUtil.Lang.PS("吸R3");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    break;
                case 11:
                    this.Text = SzUtil.Lang.PS("排R3");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    c2 = SetComboxParams(2, Params[1].Key,
                        ASmplUCData_Q2000.TipPosiNames,
                        int.Parse(Params[1].Value));
                    break;
                case 12:
                    this.Text = SzUtil.Lang.PS("吸R4");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    break;
                case 13:
                    this.Text = SzUtil.Lang.PS("排R4");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    c2 = SetComboxParams(2, Params[1].Key,
                        ASmplUCData_Q2000.TipPosiNames,
                        int.Parse(Params[1].Value));
                    break;
                case 14:
                    this.Text = SzUtil.Lang.PS("吸R5");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    break;
                case 15:
                    this.Text = SzUtil.Lang.PS("排R5");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    c2 = SetComboxParams(2, Params[1].Key,
                        ASmplUCData_Q2000.TipPosiNames,
                        int.Parse(Params[1].Value));
                    break;
                case 16:
                    this.Text = SzUtil.Lang.PS("吸R6");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    break;
                case 17:
                    this.Text = SzUtil.Lang.PS("排R6");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    c2 = SetComboxParams(2, Params[1].Key,
                         ASmplUCData_Q2000.TipPosiNames,
                         int.Parse(Params[1].Value));
                    break;
                case 18:
                    this.Text = SzUtil.Lang.PS("吸S");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    break;
                case 19:
                    this.Text = SzUtil.Lang.PS("排S");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    c2 = SetComboxParams(2, Params[1].Key,
                        ASmplUCData_Q2000.TipPosiNames,
                        int.Parse(Params[1].Value));
                    break;
                case 20:
                    this.Text = SzUtil.Lang.PS("抛Tip头");
                    break;
                case 21:
                    this.Text = SzUtil.Lang.PS("排气");
                    c1 = SetNudParams(1, Params[0].Key, float.Parse(Params[0].Value));
                    c2 = SetNudParams(2, Params[1].Key, float.Parse(Params[1].Value));
                    break;
                case 22:
                    this.Text = SzUtil.Lang.PS("停止吸气");
                    break;
                case 23:
                    this.Text = SzUtil.Lang.PS("槽清洗");
                    c1 = SetComboxParams(1, Params[0].Key, ASmplUCData_Q2000.LiquidTypeNames, int.Parse(Params[0].Value));
                    c2 = SetNudParams(2, Params[1].Key, float.Parse(Params[1].Value));
                    break;
                case 24:
                    this.Text = SzUtil.Lang.PS("吸反应液");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    break;
                case 25:
                    this.Text = SzUtil.Lang.PS("回吸量");
                    c1 = SetNudParams(1, Params[0].Key, int.Parse(Params[0].Value));
                    break;
                case 26:
                    this.Text = SzUtil.Lang.PS("旋转阀");
                    // The stored Value is the index, so "1" is stored as 0 and "2" as 1.
                    c1 = SetComboxParams(1, Params[0].Key, new string[] { "1", "2" }, int.Parse(Params[0].Value));
                    break;
            }
        }

        /// <summary>
        /// Takes cbParam1 unless it is already shown, otherwise cbParam2. A third combo row would
        /// take cbParam2 again. A row number other than 1 to 3 leaves the label and position
        /// unchanged.
        /// </summary>
        Control SetComboxParams(int no, string label, Object[] items, int selectId)
        {
            ComboBox nUD = this.cbParam1.Visible ? this.cbParam2 : this.cbParam1;
            if (no == 1)
            {
                lbParam1.Location = lp1;
                lbParam1.Text = label;
                nUD.Location = p1;
            }
            else if (no == 2)
            {
                lbParam2.Location = lp2;
                lbParam2.Text = label;
                nUD.Location = p2;
            }
            else if (no == 3)
            {
                lbParam3.Location = lp3;
                lbParam3.Text = label;
                nUD.Location = p3;
            }
            nUD.Visible = true;
            nUD.Items.Clear();
            nUD.Items.AddRange(items);
            // selectId must be a valid index into items, or -1 for no selection. Otherwise
            // ComboBox throws ArgumentOutOfRangeException.
            nUD.SelectedIndex = selectId;
            return nUD;
        }

        /// <summary>
        /// Whole-number row. The value must lie between the editor's Minimum (0 by default) and its
        /// Maximum of 999999, or setting Value throws ArgumentOutOfRangeException.
        /// </summary>
        Control SetNudParams(int no, string label, int value)
        {
            NumericUpDown nud = (NumericUpDown)SetNudParams(no, label);
            nud.DecimalPlaces = 0;
            nud.Value = value;
            return nud;
        }

        /// <summary>
        /// One-decimal row. The float goes through its string form so that, for example, 2.5f
        /// becomes exactly 2.5m and does not carry binary rounding digits into the decimal.
        /// </summary>
        Control SetNudParams(int no, string label, float value)
        {
            NumericUpDown nud = (NumericUpDown)SetNudParams(no, label);
            nud.DecimalPlaces = 1;
            nud.Value = decimal.Parse(value.ToString());
            return nud;
        }
        /// <summary>
        /// Shared part of the numeric rows. It claims an editor, places it and its label in row
        /// slot no, and shows it. The caller then sets the decimals and the value.
        /// </summary>
        Control SetNudParams(int no, string label)
        {
            // Picks the first hidden one in order nudParam1, nudParam2, nudParam3. If all three
            // are shown, nudParam3 is reused.
            NumericUpDown nUD = this.nudParam1.Visible ? (this.nudParam2.Visible ? this.nudParam3 : this.nudParam2) : this.nudParam1;
            if (no == 1)
            {
                lbParam1.Location = lp1;
                lbParam1.Text = label;
                nUD.Location = p1;
            }
            else if (no == 2)
            {
                lbParam2.Location = lp2;
                lbParam2.Text = label;
                nUD.Location = p2;
            }
            else if (no == 3)
            {
                lbParam3.Location = lp3;
                lbParam3.Text = label;
                nUD.Location = p3;
            }
            nUD.Visible = true;
            return nUD;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The constructor reads the starting positions of nudParam1, nudParam2,
        /// cbParam1 and the three labels as row slots, so moving those controls here moves the
        /// rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.lbParam1 = new Label();
            this.lbParam2 = new Label();
            this.lbParam3 = new Label();
            this.nudParam1 = new NumericUpDown();
            this.cbParam1 = new ComboBox();
            this.nudParam2 = new NumericUpDown();
            this.cbParam2 = new ComboBox();
            this.nudParam3 = new NumericUpDown();
            ((ISupportInitialize)(this.nudParam1)).BeginInit();
            ((ISupportInitialize)(this.nudParam2)).BeginInit();
            ((ISupportInitialize)(this.nudParam3)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(114, 233);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(93, 30);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lbParam1
            // 
            this.lbParam1.AutoSize = true;
            this.lbParam1.Location = new Point(37, 66);
            this.lbParam1.Name = "lbParam1";
            this.lbParam1.Size = new Size(55, 15);
            this.lbParam1.TabIndex = 1;
            this.lbParam1.Text = "Param1";
            // 
            // lbParam2
            // 
            this.lbParam2.AutoSize = true;
            this.lbParam2.Location = new Point(37, 107);
            this.lbParam2.Name = "lbParam2";
            this.lbParam2.Size = new Size(55, 15);
            this.lbParam2.TabIndex = 1;
            this.lbParam2.Text = "Param2";
            // 
            // lbParam3
            // 
            this.lbParam3.AutoSize = true;
            this.lbParam3.Location = new Point(37, 152);
            this.lbParam3.Name = "lbParam3";
            this.lbParam3.Size = new Size(55, 15);
            this.lbParam3.TabIndex = 1;
            this.lbParam3.Text = "Param3";
            // 
            // nudParam1
            // 
            this.nudParam1.Location = new Point(182, 64);
            this.nudParam1.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.nudParam1.Name = "nudParam1";
            this.nudParam1.Size = new Size(107, 25);
            this.nudParam1.TabIndex = 2;
            // 
            // cbParam1
            // 
            this.cbParam1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbParam1.FormattingEnabled = true;
            this.cbParam1.Location = new Point(180, 149);
            this.cbParam1.Name = "cbParam1";
            this.cbParam1.Size = new Size(108, 23);
            this.cbParam1.TabIndex = 3;
            // 
            // nudParam2
            // 
            this.nudParam2.Location = new Point(181, 105);
            this.nudParam2.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.nudParam2.Name = "nudParam2";
            this.nudParam2.Size = new Size(107, 25);
            this.nudParam2.TabIndex = 2;
            // 
            // cbParam2
            // 
            this.cbParam2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbParam2.FormattingEnabled = true;
            this.cbParam2.Location = new Point(179, 189);
            this.cbParam2.Name = "cbParam2";
            this.cbParam2.Size = new Size(108, 23);
            this.cbParam2.TabIndex = 3;
            // 
            // nudParam3
            // 
            this.nudParam3.Location = new Point(183, 22);
            this.nudParam3.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.nudParam3.Name = "nudParam3";
            this.nudParam3.Size = new Size(107, 25);
            this.nudParam3.TabIndex = 4;
            // 
            // ParamsDlg
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(326, 294);
            this.Controls.Add(this.nudParam3);
            this.Controls.Add(this.cbParam2);
            this.Controls.Add(this.cbParam1);
            this.Controls.Add(this.nudParam2);
            this.Controls.Add(this.nudParam1);
            this.Controls.Add(this.lbParam3);
            this.Controls.Add(this.lbParam2);
            this.Controls.Add(this.lbParam1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ParamsDlg";
            this.Text = "ParamsDlg";
            this.Load += new EventHandler(this.ParamsDlg_Load);
            ((ISupportInitialize)(this.nudParam1)).EndInit();
            ((ISupportInitialize)(this.nudParam2)).EndInit();
            ((ISupportInitialize)(this.nudParam3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
