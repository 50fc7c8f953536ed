/*
 * Implements the system-settings dialog for the controller held in Ctrl. The constructor builds
 * the controls, loads the window icon from a configured file and translates the visible texts
 * through SzUtil.Lang.PS. It then fills every drop-down from the static name arrays of
 * ASmplUCData_Q2000, selects each first entry, and widens the form so the needle group box fits.
 * Ctrl must be assigned before UpdateDgvSensor or the IP button are used, because both read or
 * call through it without a null check. UpdateDgvSensor copies the sensor list into the grid
 * through Invoke. The IP handler logs and shows any exception.
 */
using log4net;
using SzCtrlQ2000.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SzUtil;
namespace SzCtrlQ2000.Win
{
    /// <summary>
    /// 系统设置对话框
    /// </summary>
    public partial class SysSetDlg : Form
    {
        /// <summary>
        /// The control fields below are created in InitializeComponent. The constructor later sets
        /// the texts, headers and drop-down items of many of them, so they must exist before it
        /// runs.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tpMedian;
        private TabPage tpAssembly;
        private GroupBox gbMedValve;
        private CheckBox cbMedWashValve;
        private CheckBox cbMedInflationPump;
        private CheckBox cbMedInflationValve;
        private CheckBox cbMedInValve;
        private CheckBox cbMedWastePump;
        private CheckBox cbMedInPump;
        private CheckBox cbMedOutPump;
        private Button btnMedNoControl;
        private Button btnMedAllControl;
        private Button btnMedControl;
        private GroupBox gbMedSensor;
        private DataGridView dgvMedSensors;
        private DataGridViewTextBoxColumn clmMedNo;
        private DataGridViewTextBoxColumn clmMedName;
        private DataGridViewTextBoxColumn clmMedStatus;
        private Button btnMedView;
        private Button btnMedStop;
        private GroupBox gbMedPump;
        private Label lbMedCom5;
        private Label lbMedCom4;
        private Label lbMedPump5;
        private Label lbMedPump4;
        private Label lbMedCom3;
        private Label lbMedPump3;
        private Label lbMedCom2;
        private Button btnMedSet5;
        private Button btnMedSet4;
        private Label lbMedPump2;
        private Button btnMedSet3;
        private Button btnMedCon5;
        private Label lbMedCom1;
        private Button btnMedCon4;
        private Button btnMedSet2;
        private Button btnMedCon3;
        private Label lbMedFlow5;
        private Label lbMedPump1;
        private Label lbMedFlow4;
        private Button btnMedCon2;
        private Label lbMedFlow3;
        private NumericUpDown nudMedFlow5;
        private Button btnMedSet1;
        private NumericUpDown nudMedFlow4;
        private Label lbMedFlow2;
        private NumericUpDown nudMedFlow3;
        private Button btnMedCon1;
        private NumericUpDown nudMedFlow2;
        private Label lbMedFlow1;
        private NumericUpDown nudMedFlow1;
        private GroupBox gbAssTip;
        private NumericUpDown nudAssTipHole;
        private Label lbAssTipHole;
        private NumericUpDown nudAssTipVolumeD;
        private NumericUpDown nudAssTipVolumeA;
        private NumericUpDown nudAssTipMarginD;
        private NumericUpDown nudAssTipMarginA;
        private Label lbAssTipVolumeD;
        private Label lbAssTipVolumeA;
        private NumericUpDown nudAssTipCupD;
        private Label lbAssTipMarginD;
        private NumericUpDown nudAssTipPipe;
        private NumericUpDown nudAssTipCupA;
        private Label lbAssTipMarginA;
        private Label lbAssTipCupD;
        private NumericUpDown nudAssTipStep;
        private Label lbAssTipCupA;
        private Label lbAssTipHeight;
        private Label lbAssTipPosiD;
        private Label lbAssTipStep;
        private Label lbAssTipPosiA;
        private Label lbAssTipPosi;
        private Label lbAssTipDirect;
        private ComboBox cbAssTipHeight;
        private Label lbAssTipPipe;
        private ComboBox cbAssTipPosiD;
        private Label lbAssTipElec;
        private ComboBox cbAssTipPosiA;
        private ComboBox cbAssTipPosi;
        private ComboBox cbAssTipDirect;
        private Button btnAssTipPosiMove;
        private ComboBox cbAssTipElec;
        private Button btnAssTipThrow;
        private Button btnAssTipDrain;
        private Button btnAssTipLoad;
        private Button btnAssTipAsp;
        private Button btnAssTipElecMove;
        private Button btnAssTipReset;
        private ComboBox cbAssTipReset;
        private GroupBox gbAssInflate;
        private ComboBox cbAssInflateReset;
        private Button btnAssInflateElecMove;
        private Button btnAssInflatePosiMove;
        private Button btnAssInflateInflate;
        private Button btnAssInflateInhale;
        private Button btnAssInflateReset;
        private Label lbAssInflateDirect;
        private Label lbAssInflateHeight;
        private Label lbAssInflateElec;
        private ComboBox cbAssInflateDirect;
        private ComboBox cbAssInflateHeight;
        private ComboBox cbAssInflateElec;
        private NumericUpDown nudAssInflateCup;
        private Label lbAssInflateCup;
        private NumericUpDown nudAssInflateAtmosH;
        private Label lbAssInflateAtmosH;
        private NumericUpDown nudAssInflateDevF;
        private Label lbAssInflateDevF;
        private NumericUpDown nudAssInflateAtmosF;
        private Label lbAssInflateAtomsF;
        private NumericUpDown nudAssInflateTimeF;
        private Label lbAssInflateTimeF;
        private NumericUpDown nudAssInflateCupF;
        private Label lbAssInflateCupF;
        private NumericUpDown nudAssInflateStep;
        private Label lbAssInflateStep;
        private GroupBox gbAssVial;
        private Button btnAssVialReset;
        private ComboBox cbAssVialReset;
        private Button btnAssVialPosiMove;
        private NumericUpDown nudAssVialHole;
        private Button btnAssVialElecMove;
        private Label lbAssVialHole;
        private NumericUpDown nudAssVialStep;
        private Label lbAssVialStep;
        private ComboBox cbAssVialPosi;
        private ComboBox cbAssVialElec;
        private ComboBox cbAssVialDirect;
        private Label lbAssVialPosi;
        private Label lbAssVialElec;
        private Label lbAssVialDirect;
        private GroupBox gbAssNeedle;
        private ComboBox cbAssNeedleReset;
        private Button btnAssNeedleValve;
        private Button btnAssNeedleSuck;
        private Button btnAssNeedleWash;
        private Button btnAssNeedlePosiMove;
        private Button btnAssNeedleElecMove;
        private NumericUpDown nudAssNeedlePosiV;
        private Button btnAssNeedleReset;
        private NumericUpDown nudAssNeedleVolume;
        private Label lbAssNeedlePosiV;
        private NumericUpDown nudAssNeedleTime;
        private Label lbAssNeedleVolume;
        private Label lbAssNeedleTime;
        private NumericUpDown nudAssNeedleCup;
        private Label lbAssNeedleCup;
        private NumericUpDown nudAssNeedleStep;
        private Label lbAssNeedleStep;
        private ComboBox cbAssNeedlePosi;
        private ComboBox cbAssNeedleWashType;
        private ComboBox cbAssNeedleElec;
        private ComboBox cbAssNeedleHeight;
        private Label lbAssNeedleWashType;
        private Label lbAssNeedleHeight;
        private ComboBox cbAssNeedleDirect;
        private Label lbAssNeedlePosi;
        private Label lbAssNeedleDirect;
        private Label lbAssNeedleElec;
        private TabPage tpParams;
        private GroupBox gbParAdj;
        private NumericUpDown nudParAdjStep;
        private Label lbParAdj3;
        private Label lbParAdj2;
        private Label lbParAdj1;
        private Label lbParAdjStep;
        private Label lbParAdjPosi;
        private ComboBox cbParAdjPosi;
        private Button btnParAdj3Save;
        private Button btnParAdj2Save;
        private Button btnParAdj1Save;
        private GroupBox gbParSet;
        private DataGridView dgvParSet;
        private DataGridViewTextBoxColumn clmParSetName;
        private DataGridViewTextBoxColumn clmParSetValue;
        private Button btnParSetSet;
        private Button btnParSetRead;
        private ComboBox cbParSetSelect;
        private Label lbParSetSelect;
        private GroupBox gbMedSet;
        private MaskedTextBox mtbMedIP;
        private NumericUpDown nudMedCupNo;
        private NumericUpDown nudMedVolume;
        private NumericUpDown nudMedTime;
        private ComboBox cbMedLiquidType;
        private Label lbMedVolume;
        private Label lbMedTime;
        private Label lbMedCupNo;
        private Label lbMedIP;
        private Label lbMedLiquidType;
        private Button btnMedAspiration;
        private Button btnMedWash;
        private Button btnMedInfusion;
        private Button btnMedReset;
        private Button btnMedIPSet;
        private Button btnMedHandshake;
        private Label lbParAdj3Value;
        private Label lbParAdj2Value;
        private Label lbParAdj1Value;
        private Button btnParAdj1A;
        private Button btnParAdj1B;
        private Button btnParAdj3B;
        private Button btnParAdj3A;
        private Button btnParAdj2B;
        private Button btnParAdj2A;
        private Button btnParSetExport;
        private Button btnParSetImport;
        /// <summary>
        /// The file dialogs are declared here alongside the other controls; no code in this class
        /// uses them.
        /// </summary>
        private SaveFileDialog saveFileDialog;
        private OpenFileDialog openFileDialog;

        /// <summary>
        /// 控制对象
        /// </summary>
        public IUCASampler_Q2000 Ctrl { get; set; }

        /// <summary>
        /// This is the container that InitializeComponent may register components with. It stays
        /// null until that method sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        public SysSetDlg()
        {
            // This must run first. Every statement after it dereferences control fields that
            // InitializeComponent creates, and calling them earlier would throw
            // NullReferenceException.
            InitializeComponent();

            ///图标
            string fileName = SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("app_ico");
            // The icon path joins the icon directory constant with the file name read from the INI
            // key "app_ico". It is then passed through Util.ConvertParseValue together with
            // IMAGE_ICON_VI and cast to string.
            string filePath = (string)SzUtil.Util.ConvertParseValue(SzUtil.Constant.FILE_DIR_ICON + fileName, SzUtil.Constant.IMAGE_ICON_VI, typeof(string));
            // The image is loaded as a Bitmap and its icon handle is wrapped as the form icon. If
            // the file cannot be opened, the Bitmap constructor throws, and the dialog cannot be
            // constructed.
            this.Icon = Icon.FromHandle(new Bitmap(filePath).GetHicon());

            ///初始化界面语言
            this.Text = SzUtil.Lang.PS("系统设置");
            // Each visible text is looked up by its Chinese key in Lang.PS. Units and literals
            // such as "[ul]", "[s]", "[Mpa]" and "IP" are appended after the lookup, so they stay
            // untranslated in every language. For example, "吸液量" is translated and "[ul]" is then
            // appended, giving the translated word followed by [ul].
            gbMedSet.Text = SzUtil.Lang.PS("设置");
            tpMedian.Text = SzUtil.Lang.PS("中位机");
            tpAssembly.Text = SzUtil.Lang.PS("组件指令");
            tpParams.Text = SzUtil.Lang.PS("参数设置");
            // Only the "主板" part goes through translation here. The "IP" suffix is concatenated
            // afterwards.
            lbMedIP.Text = SzUtil.Lang.PS("主板") + "IP";
            lbMedVolume.Text = SzUtil.Lang.PS("吸液量") + "[ul]";
            lbMedCupNo.Text = SzUtil.Lang.PS("杯号");
            lbMedLiquidType.Text = SzUtil.Lang.PS("清洗液类型");
            lbMedTime.Text = SzUtil.Lang.PS("时间") + "[s]";
            gbMedSensor.Text = SzUtil.Lang.PS("传感器状态");
            gbMedValve.Text = SzUtil.Lang.PS("泵阀操作");
            btnMedIPSet.Text = SzUtil.Lang.PS("设置");
            btnMedAllControl.Text = SzUtil.Lang.PS("全选控制");
            btnMedAspiration.Text = SzUtil.Lang.PS("吸液");
            btnMedControl.Text = SzUtil.Lang.PS("控制");
            btnMedHandshake.Text = SzUtil.Lang.PS("握手");
            btnMedInfusion.Text = SzUtil.Lang.PS("整机灌注");
            btnMedNoControl.Text = SzUtil.Lang.PS("全否控制");
            btnMedReset.Text = SzUtil.Lang.PS("整机复位");
            btnMedStop.Text = SzUtil.Lang.PS("停止");
            btnMedView.Text = SzUtil.Lang.PS("查阅");
            btnMedWash.Text = SzUtil.Lang.PS("清洗废液槽");
            cbMedInflationPump.Text = SzUtil.Lang.PS("打气泵");
            cbMedInflationValve.Text = SzUtil.Lang.PS("打气阀");
            cbMedInPump.Text = SzUtil.Lang.PS("内壁泵");
            cbMedInValve.Text = SzUtil.Lang.PS("内壁阀");
            cbMedOutPump.Text = SzUtil.Lang.PS("外壁泵");
            cbMedWashValve.Text = SzUtil.Lang.PS("清洗液切换阀");
            cbMedWastePump.Text = SzUtil.Lang.PS("废液泵");
            // Column headers are set on the column objects rather than on grid cells.
            // UpdateDgvSensor later finds cells through these same columns' Index values.
            clmMedName.HeaderText = SzUtil.Lang.PS("传感器信号");
            clmMedNo.HeaderText = SzUtil.Lang.PS("序号");
            clmMedStatus.HeaderText = SzUtil.Lang.PS("状态");
            gbAssInflate.Text = SzUtil.Lang.PS("打气组件");
            gbAssNeedle.Text = SzUtil.Lang.PS("采集针");
            gbAssTip.Text = SzUtil.Lang.PS("TIP针");
            gbAssVial.Text = SzUtil.Lang.PS("收集瓶");
            // Several labels share one key, such as "杯架号" or "位置", so they all show the same
            // translation. Changing a key here affects only the one control it is assigned to.
            lbAssTipCupA.Text = SzUtil.Lang.PS("杯架号");
            lbAssTipCupD.Text = SzUtil.Lang.PS("杯架号");
            lbAssTipDirect.Text = SzUtil.Lang.PS("方向");
            lbAssTipElec.Text = SzUtil.Lang.PS("电机");
            lbAssTipHeight.Text = SzUtil.Lang.PS("高度");
            lbAssTipHole.Text = SzUtil.Lang.PS("孔号");
            lbAssTipMarginA.Text = SzUtil.Lang.PS("吸液后杯余量") + "[ul]";
            lbAssTipMarginD.Text = SzUtil.Lang.PS("排液后杯余量") + "[ul]";
            lbAssTipPipe.Text = SzUtil.Lang.PS("TIP管号");
            lbAssTipPosi.Text = SzUtil.Lang.PS("位置");
            lbAssTipPosiA.Text = SzUtil.Lang.PS("位置");
            lbAssTipPosiD.Text = SzUtil.Lang.PS("位置");
            lbAssTipStep.Text = SzUtil.Lang.PS("步进");
            lbAssTipVolumeA.Text = SzUtil.Lang.PS("吸液量") + "[ul]";
            lbAssTipVolumeD.Text = SzUtil.Lang.PS("排液量") + "[ul]";
            // The two atmospheric-pressure labels use the same key and the same "[Mpa]" suffix, so
            // both show identical text.
            lbAssInflateAtmosH.Text = SzUtil.Lang.PS("大气压") + "[Mpa]";
            lbAssInflateAtomsF.Text = SzUtil.Lang.PS("大气压") + "[Mpa]";
            lbAssInflateCup.Text = SzUtil.Lang.PS("杯号");
            lbAssInflateCupF.Text = SzUtil.Lang.PS("杯号");
            lbAssInflateDevF.Text = SzUtil.Lang.PS("偏差");
            lbAssInflateDirect.Text = SzUtil.Lang.PS("方向");
            lbAssInflateElec.Text = SzUtil.Lang.PS("电机");
            lbAssInflateHeight.Text = SzUtil.Lang.PS("高度");
            lbAssInflateStep.Text = SzUtil.Lang.PS("步进");
            lbAssInflateTimeF.Text = SzUtil.Lang.PS("时间") + "[s]";
            lbAssVialDirect.Text = SzUtil.Lang.PS("方向");
            lbAssVialElec.Text = SzUtil.Lang.PS("电机");
            lbAssVialHole.Text = SzUtil.Lang.PS("孔号");
            lbAssVialPosi.Text = SzUtil.Lang.PS("位置");
            lbAssVialStep.Text = SzUtil.Lang.PS("步进");
            lbAssNeedleCup.Text = SzUtil.Lang.PS("杯号");
            lbAssNeedleDirect.Text = SzUtil.Lang.PS("方向");
            lbAssNeedleElec.Text = SzUtil.Lang.PS("电机");
            lbAssNeedleHeight.Text = SzUtil.Lang.PS("高度");
            lbAssNeedlePosi.Text = SzUtil.Lang.PS("位置");
            lbAssNeedlePosiV.Text = SzUtil.Lang.PS("位置");
            lbAssNeedleStep.Text = SzUtil.Lang.PS("步进");
            lbAssNeedleTime.Text = SzUtil.Lang.PS("时间") + "[s]";
            lbAssNeedleVolume.Text = SzUtil.Lang.PS("液量") + "[ul]";
            lbAssNeedleWashType.Text = SzUtil.Lang.PS("清洗液类型");
            btnAssTipAsp.Text = SzUtil.Lang.PS("吸液");
            btnAssTipDrain.Text = SzUtil.Lang.PS("排液");
            btnAssTipElecMove.Text = SzUtil.Lang.PS("电机运动");
            btnAssTipLoad.Text = SzUtil.Lang.PS("加载TIP头");
            btnAssTipPosiMove.Text = SzUtil.Lang.PS("运动指定位置");
            btnAssTipReset.Text = SzUtil.Lang.PS("复位");
            btnAssTipThrow.Text = SzUtil.Lang.PS("抛TIP头");
            btnAssInflateElecMove.Text = SzUtil.Lang.PS("电机运动");
            btnAssInflateInflate.Text = SzUtil.Lang.PS("打气");
            btnAssInflateInhale.Text = SzUtil.Lang.PS("吸气");
            btnAssInflatePosiMove.Text = SzUtil.Lang.PS("运动指定位置");
            btnAssInflateReset.Text = SzUtil.Lang.PS("复位");
            btnAssVialElecMove.Text = SzUtil.Lang.PS("电机运动");
            btnAssVialPosiMove.Text = SzUtil.Lang.PS("运动指定位置");
            btnAssVialReset.Text = SzUtil.Lang.PS("复位");
            btnAssNeedlePosiMove.Text = SzUtil.Lang.PS("运动指定位置");
            btnAssNeedleReset.Text = SzUtil.Lang.PS("复位");
            btnAssNeedleSuck.Text = SzUtil.Lang.PS("回吸");
            btnAssNeedleValve.Text = SzUtil.Lang.PS("旋转阀控制");
            btnAssNeedleWash.Text = SzUtil.Lang.PS("清洗针");
            btnAssNeedleElecMove.Text = SzUtil.Lang.PS("电机运动");
            // The group box texts come from whatever key each line passes to Lang.PS. To change
            // what a group shows, edit the key on its own line.
            gbParAdj.Text = SzUtil.Lang.PS("参数设置");
            gbParSet.Text = SzUtil.Lang.PS("参数微调");
            lbParSetSelect.Text = SzUtil.Lang.PS("单元选择");
            lbParAdjPosi.Text = SzUtil.Lang.PS("调试位置");
            lbParAdjStep.Text = SzUtil.Lang.PS("步进");
            lbParAdj2.Text = SzUtil.Lang.PS("上下电机");
            lbParAdj1.Text = SzUtil.Lang.PS("X电机");
            lbParAdj3.Text = SzUtil.Lang.PS("Y电机");
            clmParSetName.HeaderText = SzUtil.Lang.PS("参数名");
            clmParSetValue.HeaderText = SzUtil.Lang.PS("参数值");
            btnParSetRead.Text = SzUtil.Lang.PS("读取参数");
            btnParSetSet.Text = SzUtil.Lang.PS("设置参数");
            btnParAdj2Save.Text = SzUtil.Lang.PS("保存");
            btnParAdj1Save.Text = SzUtil.Lang.PS("保存");
            btnParAdj3Save.Text = SzUtil.Lang.PS("保存");
            btnParSetImport.Text = SzUtil.Lang.PS("导入");
            btnParSetExport.Text = SzUtil.Lang.PS("导出");

            ///初始化下拉选项
            this.cbMedLiquidType.Items.Clear();
            // Each drop-down is cleared, filled from a static name array, and set to its first
            // entry. Clearing first keeps items added at design time from being duplicated.
            // Setting SelectedIndex to 0 requires the array to be non-empty; an empty array makes
            // the assignment throw ArgumentOutOfRangeException and aborts construction.
            this.cbMedLiquidType.Items.AddRange(ASmplUCData_Q2000.LiquidTypeNames);
            this.cbMedLiquidType.SelectedIndex = 0;
            this.cbAssTipReset.Items.Clear();
            this.cbAssTipReset.Items.AddRange(ASmplUCData_Q2000.TipResetNames);
            this.cbAssTipReset.SelectedIndex = 0;
            this.cbAssTipPosi.Items.Clear();
            // TipPosiNames fills three separate combos: cbAssTipPosi, cbAssTipPosiA and
            // cbAssTipPosiD. Each keeps its own selection, starting at index 0.
            this.cbAssTipPosi.Items.AddRange(ASmplUCData_Q2000.TipPosiNames);
            this.cbAssTipPosi.SelectedIndex = 0;
            this.cbAssTipPosiA.Items.Clear();
            this.cbAssTipPosiA.Items.AddRange(ASmplUCData_Q2000.TipPosiNames);
            this.cbAssTipPosiA.SelectedIndex = 0;
            this.cbAssTipPosiD.Items.Clear();
            this.cbAssTipPosiD.Items.AddRange(ASmplUCData_Q2000.TipPosiNames);
            this.cbAssTipPosiD.SelectedIndex = 0;
            this.cbAssTipHeight.Items.Clear();
            this.cbAssTipHeight.Items.AddRange(ASmplUCData_Q2000.TipHeightNames);
            this.cbAssTipHeight.SelectedIndex = 0;
            this.cbAssTipElec.Items.Clear();
            this.cbAssTipElec.Items.AddRange(ASmplUCData_Q2000.TipElecNames);
            this.cbAssTipElec.SelectedIndex = 0;
            this.cbAssTipDirect.Items.Clear();
            this.cbAssTipDirect.Items.AddRange(ASmplUCData_Q2000.TipDirectNames);
            this.cbAssTipDirect.SelectedIndex = 0;
            this.cbAssInflateElec.Items.Clear();
            this.cbAssInflateElec.Items.AddRange(ASmplUCData_Q2000.InflateElecNames);
            this.cbAssInflateElec.SelectedIndex = 0;
            this.cbAssInflateHeight.Items.Clear();
            this.cbAssInflateHeight.Items.AddRange(ASmplUCData_Q2000.InflateHeightNames);
            this.cbAssInflateHeight.SelectedIndex = 0;
            this.cbAssInflateReset.Items.Clear();
            this.cbAssInflateReset.Items.AddRange(ASmplUCData_Q2000.InflateResetNames);
            this.cbAssInflateReset.SelectedIndex = 0;
            this.cbAssInflateDirect.Items.Clear();
            this.cbAssInflateDirect.Items.AddRange(ASmplUCData_Q2000.InflateDirectNames);
            this.cbAssInflateDirect.SelectedIndex = 0;
            this.cbAssNeedleDirect.Items.Clear();
            this.cbAssNeedleDirect.Items.AddRange(ASmplUCData_Q2000.NeedleDirectNames);
            this.cbAssNeedleDirect.SelectedIndex = 0;
            this.cbAssNeedleElec.Items.Clear();
            this.cbAssNeedleElec.Items.AddRange(ASmplUCData_Q2000.NeedleElecNames);
            this.cbAssNeedleElec.SelectedIndex = 0;
            this.cbAssNeedleHeight.Items.Clear();
            this.cbAssNeedleHeight.Items.AddRange(ASmplUCData_Q2000.NeedleHeightNames);
            this.cbAssNeedleHeight.SelectedIndex = 0;
            this.cbAssNeedlePosi.Items.Clear();
            this.cbAssNeedlePosi.Items.AddRange(ASmplUCData_Q2000.NeedlePosiNames);
            this.cbAssNeedlePosi.SelectedIndex = 0;
            this.cbAssNeedleReset.Items.Clear();
            this.cbAssNeedleReset.Items.AddRange(ASmplUCData_Q2000.NeedleResetNames);
            this.cbAssNeedleReset.SelectedIndex = 0;
            this.cbAssNeedleWashType.Items.Clear();
            this.cbAssNeedleWashType.Items.AddRange(ASmplUCData_Q2000.NeedleWashTypeNames);
            this.cbAssNeedleWashType.SelectedIndex = 0;
            this.cbAssVialDirect.Items.Clear();
            this.cbAssVialDirect.Items.AddRange(ASmplUCData_Q2000.VialDirectNames);
            this.cbAssVialDirect.SelectedIndex = 0;
            this.cbAssVialElec.Items.Clear();
            this.cbAssVialElec.Items.AddRange(ASmplUCData_Q2000.VialElecNames);
            this.cbAssVialElec.SelectedIndex = 0;
            this.cbAssVialPosi.Items.Clear();
            this.cbAssVialPosi.Items.AddRange(ASmplUCData_Q2000.VialPosiNames);
            this.cbAssVialPosi.SelectedIndex = 0;
            this.cbAssVialReset.Items.Clear();
            this.cbAssVialReset.Items.AddRange(ASmplUCData_Q2000.VialResetNames);
            this.cbAssVialReset.SelectedIndex = 0;
            this.cbParSetSelect.Items.Clear();
            // The unit selector on the parameter tab is filled the same way. Its initial index 0
            // means the first entry of SetSelectNames is shown.
            this.cbParSetSelect.Items.AddRange(ASmplUCData_Q2000.SetSelectNames);
            this.cbParSetSelect.SelectedIndex = 0;


            ///窗口宽度
            this.Width = gbAssNeedle.Location.X + gbAssNeedle.Width + 50;
        }

        /// <summary>
        /// Mirrors Ctrl.MedSensors into dgvMedSensors, one row per key/value pair. It can be called
        /// from a non-UI thread, because every grid change goes through Invoke. Invoke runs the
        /// delegate synchronously on the grid's UI thread.
        /// </summary>
        public void UpdateDgvSensor()
        {
            // The list is read once, outside Invoke, and the same reference is used for both the
            // row count and the cell values. Ctrl must be set before this call.
            List<KeyValuePair<String, String>> lstSensor = Ctrl.MedSensors;
            // Rows are rebuilt only when the count differs, so repeated updates with an unchanged
            // sensor count just overwrite the existing cells. For example, a grid with 0 rows and
            // a list of 12 sensors is cleared and given 12 empty rows. A second call with 12
            // sensors skips this block.
            if (dgvMedSensors.Rows.Count != lstSensor.Count)
            {
                // The delegate is wrapped in an EventHandler so Invoke can run it on the thread
                // that owns the grid. Clearing before adding avoids ending up with old rows plus
                // new ones.
                dgvMedSensors.Invoke(new EventHandler(delegate
                {///更新传感器状态列表行数
                    dgvMedSensors.Rows.Clear();
                    // Rows.Add with an integer adds that many empty rows. The loop below fills
                    // them by index.
                    dgvMedSensors.Rows.Add(lstSensor.Count);
                }));
            }
            // One Invoke is made per sensor. Because Invoke returns only after the delegate
            // finishes, the captured loop variable i still holds the current iteration's value
            // when the cells are written.
            for (Int32 i = 0; i < lstSensor.Count; i++)
            {///显示数据
                dgvMedSensors.Invoke(new EventHandler(delegate
                {
                    // The number column is one-based: the first sensor, at i = 0, shows 1, and the
                    // twelfth shows 12. The name and status columns take the pair's Key and Value
                    // unchanged.
                    dgvMedSensors.Rows[i].Cells[clmMedNo.Index].Value = (i + 1);
                    dgvMedSensors.Rows[i].Cells[clmMedName.Index].Value = lstSensor[i].Key;
                    dgvMedSensors.Rows[i].Cells[clmMedStatus.Index].Value = lstSensor[i].Value;
                }));
            }
        }
        /// <summary>
        /// Sends the address typed in the masked text box to the controller through Ctrl.MedSetIP.
        /// Any exception from reading the text or from that call is caught here, so the dialog
        /// stays open.
        /// </summary>
        private void btnMedIPSet_Click(Object sender, EventArgs e)
        {
            try
            {
                // The masked box's Text is passed as it is, without any format check in this
                // method. Whatever MedSetIP does with a malformed address surfaces here as an
                // exception.
                String IP = mtbMedIP.Text;
                Ctrl.MedSetIP(IP);
            }
            catch (Exception ex)
            {
                // On failure, the message and the stack trace are written as two separate error
                // entries through log. The message alone is then shown to the user in a message
                // box.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
