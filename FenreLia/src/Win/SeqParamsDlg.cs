/*
 * Edits one set of sequence parameters: a name, an injection mode and five whole-number pump times
 * and wash volumes. The caller puts values into paramsBean, calls ConvertToPage before showing the
 * dialog, and reads paramsBean back after an OK result. ConvertToData copies the controls into
 * that same object only when OK is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using Newtonsoft.Json;
using System.Reflection;

namespace FenreLia.Win
{
    public partial class SeqParamsDlg : Form
    {
        /// <summary>
        /// 进样模式列表
        /// </summary>
        KeyValuePair<int, string>[] injModes;
        /// <summary>
        /// Shared between caller and dialog; the caller may replace it, but ConvertToPage and
        /// ConvertToData both read whichever object is here at the time.
        /// </summary>
        public SeqParamsBean paramsBean;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SeqParamsDlg()
        {
            InitializeComponent();
            // The empty-name check holds only OK: closing the dialog otherwise is never refused.
            this.FormClosing += (s, e) => { if (this.DialogResult != DialogResult.OK) e.Cancel = false; };
            this.Text = SzUtil.Lang.PS("序列参数");
            lbName.Text = SzUtil.Lang.PS("名称");
            lbInjMode.Text = SzUtil.Lang.PS("进样方式");
            lbPrePumpSec.Text = SzUtil.Lang.PS("进样前气泵动作时间") + "[s]";
            lbPreWashVolume.Text = SzUtil.Lang.PS("进样前清洗体积") + "[ul]";
            lbAftPumpSec.Text = SzUtil.Lang.PS("进样后气泵动作时间") + "[s]";
            lbAftWashVolume.Text = SzUtil.Lang.PS("进样后清洗体积") + "[ul]";
            lbSmpWashVolume.Text = SzUtil.Lang.PS("样品冲洗体积") + "[ul]";
            btnOk.Text = SzUtil.Lang.PS("确定");

            // The keys 1 and 2 are the values stored in SeqParamsBean.InjMode; the texts are only
            // shown to the user.
            injModes = new KeyValuePair<int, string>[]{
                new KeyValuePair<int, string>(1, SzUtil.Lang.PS("部分进样")),
                new KeyValuePair<int, string>(2, SzUtil.Lang.PS("满环进样")),
            };
            cbInjMode.DataSource = injModes;
            // With Key as the value member, ConvertToPage can select an item by assigning the
            // stored InjMode to SelectedValue.
            cbInjMode.ValueMember = "Key";
            cbInjMode.DisplayMember = "Value";

            // A default bean starts with a null name and zeros, so it can be used before the
            // caller supplies one.
            paramsBean = new SeqParamsBean();
        }

        /// <summary>
        /// 转换数据到页面
        /// </summary>
        public void ConvertToPage()
        {
            tbName.Text = paramsBean.ParamName;
            cbInjMode.SelectedValue = paramsBean.InjMode;
            // NumericUpDown throws if a value falls outside its 0..9999 range, so a stored
            // negative or larger number stops this method at that field.
            nudPrePumpSec.Value = paramsBean.PrePumpSec;
            nudPreWashVolume.Value = paramsBean.PreWashVolume;
            nudAftPumpSec.Value = paramsBean.AftPumpSec;
            nudAftWashVolume.Value = paramsBean.AftWashVolume;
            nudSmpWashVolume.Value = paramsBean.SmpWashVolume;
        }

        /// <summary>
        /// 转换到数据
        /// </summary>
        public void ConvertToData()
        {
            paramsBean.ParamName = tbName.Text.Trim();
            // Unboxing a null SelectedItem throws; btnOk_Click catches that like any other error.
            paramsBean.InjMode = ((KeyValuePair<int, string>)cbInjMode.SelectedItem).Key;
            // With no decimal places the control's value prints as a whole number such as "120",
            // which int.Parse reads back as 120.
            paramsBean.PrePumpSec = int.Parse(nudPrePumpSec.Value + "");
            paramsBean.PreWashVolume = int.Parse(nudPreWashVolume.Value + "");
            paramsBean.AftPumpSec = int.Parse(nudAftPumpSec.Value + "");
            paramsBean.AftWashVolume = int.Parse(nudAftWashVolume.Value + "");
            paramsBean.SmpWashVolume = int.Parse(nudSmpWashVolume.Value + "");
        }

        /// <summary>
        /// 点击确定
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // On a modal dialog, setting DialogResult to either OK or Cancel closes it, so a
            // failed conversion also closes it after the message.
            try {
                ConvertToData();
                this.DialogResult = DialogResult.OK;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private void tbName_Validating(object sender, CancelEventArgs e)
        {
            // Runs when focus leaves the name box, so clicking OK with an empty or all-space name
            // is stopped here; cancelling keeps the focus in the box.
            try {
                if ("".Equals(tbName.Text.Trim()))
                    throw new Exception(SzUtil.Lang.PS("名称不能为空"));
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
                e.Cancel = true;
            }
        }

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }

    /// <summary>
    /// Holds the dialog's values; the labels give pump times in seconds and volumes in microlitres.
    /// </summary>
    public class SeqParamsBean
    {
        public SeqParamsBean()
        {
        }
        public string ParamName { get; set; }
        public int InjMode { get; set; }
        public int PrePumpSec { get; set; }
        public int PreWashVolume { get; set; }
        public int AftPumpSec { get; set; }
        public int AftWashVolume { get; set; }
        public int SmpWashVolume { get; set; }
    }
}
