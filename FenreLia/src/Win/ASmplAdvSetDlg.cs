#region 文件描述
/*****************************************************
 
 * 文件名(File Name)：   ASmplAdvSetDlg.cs

* 描述(Description):    样品盘高级设置

 * 创建时间(CreateTime): 2020/05/21 15:14:28

 * 软件版本(Version)：   v1.0.0

 *****************************************************/
#endregion 文件描述

using log4net;
using SzUtil;
using System;
using System.Windows.Forms;

namespace FenreLia.Win
{
    public partial class ASmplAdvSetDlg : Form
    {
        #region 变量定义

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);//获取当前方法定义的日志对象
        /// <summary>
        /// Sampler controller that Set sends parameters through; only the three-argument
        /// constructor assigns it and insManage, so both stay null after the parameterless
        /// constructor.
        /// </summary>
        IUCASampler_LC680 ctrl = null;
        SelbeRo.Manage.InstruManage insManage = null;

        #endregion

        #region 构造方法
        /// <summary>
        /// Builds only the designer controls: the drop-downs stay empty and the labels keep their
        /// designer texts.
        /// </summary>
        public ASmplAdvSetDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The item lists must be filled before ConvertToPage runs at the end, because a combo box
        /// rejects a SelectedIndex beyond its item count with ArgumentOutOfRangeException.
        /// </summary>
        public ASmplAdvSetDlg(SelbeRo.Manage.InstruManage insManage, Data.AdvBean adv, IUCASampler_LC680 ctrl)
        {
            InitializeComponent();
            this.Text = Lang.PS("高级设置");
            this.insManage = insManage;
            this.ctrl = ctrl;

            //填充下拉框的数据
            cbXSpeed.Items.Clear();
            // Speed choices are stored by position: index 0, 1 and 2 for low, middle and high are
            // copied straight into AdvBean.XSpeed, YSpeed and ZSpeed.
            cbXSpeed.Items.AddRange(new object[] { Lang.PS("低速"), Lang.PS("中速"), Lang.PS("高速") });

            cbYSpeed.Items.Clear();
            cbYSpeed.Items.AddRange(new object[] { Lang.PS("低速"), Lang.PS("中速"), Lang.PS("高速") });

            cbZSpeed.Items.Clear();
            cbZSpeed.Items.AddRange(new object[] { Lang.PS("低速"), Lang.PS("中速"), Lang.PS("高速") });

            cbWash.Items.Clear();
            // Ten entries, levels 1 to 10, so the entry for level n sits at index n - 1.
            for (int i = 1; i < 11; i++)
            {
                cbWash.Items.Add(i + Lang.PS("档"));
            }

            cbInject.Items.Clear();
            for (int i = 1; i < 11; i++)
            {
                cbInject.Items.Add(i + Lang.PS("档"));
            }

            cbDrain.Items.Clear();
            for (int i = 1; i < 11; i++)
            {
                cbDrain.Items.Add(i + Lang.PS("档"));
            }

            //生成各标签
            this.lbXSpeed.Text = Lang.PS("机械臂X轴速度");
            this.lbYSpeed.Text = Lang.PS("机械臂Y轴速度");
            this.lbZSpeed.Text = Lang.PS("机械臂Z轴速度");
            this.lbDelay.Text = Lang.PS("延时时间") + "[s]";
            this.lbAirGap.Text = Lang.PS("空气间隙") + "[ul]";
            this.lbBC.Text = Lang.PS("进样补偿体积") + "[ul]";
            this.lbBDis.Text = Lang.PS("针距瓶底距离") + "[mm]";
            this.lbWash.Text = Lang.PS("清洗速度");
            this.lbInject.Text = Lang.PS("进样速度");
            this.lbDrain.Text = Lang.PS("排液速度");

            this.btnSet.Text = Lang.PS("设置");
            this.btnSave.Text = Lang.PS("保存");

            ConvertToPage(adv);
        }
        #endregion

        #region 方法

        //把传入的高级参数对象转换为界面显示
        private void ConvertToPage(Data.AdvBean adv)
        {
            // Values go in unchecked: a speed above 2, a level outside 1 to 10, or a number
            // outside a spinner's range (Delay and BDis 0 to 10, BC 0 to 300, AirGap the default 0
            // to 100) throws ArgumentOutOfRangeException out of the constructor.
            cbXSpeed.SelectedIndex = adv.XSpeed;
            cbYSpeed.SelectedIndex = adv.YSpeed;
            cbZSpeed.SelectedIndex = adv.ZSpeed;
            nudDelay.Value = (decimal)adv.Delay;
            nudAirGap.Value = (decimal)adv.AirGap;
            nudBC.Value = (decimal)adv.BC;
            nudBDis.Value = (decimal)adv.BDis;
            // Levels are stored 1-based and lists are 0-based, e.g. Wash = 3 selects index 2, the
            // "3" entry.
            cbWash.SelectedIndex = adv.Wash - 1;
            cbInject.SelectedIndex = adv.Inject - 1;
            cbDrain.SelectedIndex = adv.Drain - 1;
        }

        //把界面显示的数据转换为高级参数对象
        private Data.AdvBean ConvertToAdvBean()
        {
            Data.AdvBean adv = new Data.AdvBean();
            // An empty selection gives -1 here, and -1 + 1 = 0 for the levels below; the casts
            // from decimal drop any fraction.
            adv.XSpeed = (int)cbXSpeed.SelectedIndex;
            adv.YSpeed = (int)cbYSpeed.SelectedIndex;
            adv.ZSpeed = (int)cbZSpeed.SelectedIndex;
            adv.Delay = (int)this.nudDelay.Value;
            adv.AirGap = (int)this.nudAirGap.Value;
            adv.BC = (int)this.nudBC.Value;
            adv.BDis = (int)this.nudBDis.Value;
            // Reverses the shift in ConvertToPage: index 2 becomes level 3.
            adv.Wash = (int)cbWash.SelectedIndex + 1;
            adv.Inject = (int)cbInject.SelectedIndex + 1;
            adv.Drain = (int)cbDrain.SelectedIndex + 1;
            return adv;
        }

        #endregion

        #region 事件
        //设置
        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                Data.AdvBean adv = ConvertToAdvBean();
                // Set pushes the values to the instrument at once and leaves the dialog open; it
                // does not touch SaveAdv.
                ctrl.SetAdv(insManage, adv);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        //保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Data.AdvBean adv = ConvertToAdvBean();

                // Save only hands the values back to the caller; setting DialogResult closes the
                // modal dialog with OK without contacting the instrument.
                this.SaveAdv = adv;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Stays null until Save is clicked; the caller reads it after ShowDialog returns OK.
        /// </summary>
        public Data.AdvBean SaveAdv { get; set; }

        #endregion
    }
}
