using log4net;
using SzCtrlGC9890.Data;
using SelbeRo.Manage;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SzCtrlGC9890.Win
{
	/// <summary>
	/// GC气相色谱控制器接口
	/// </summary>
	public interface IUCGC_GC9890
    {

        /// <summary>
        /// 获取气相控件参数
        /// </summary>
        GCParams GCCurrParams { get; }


        /// <summary>
        /// 1驱动状态
        /// </summary>
        byte DtcrDetStatusA { get; }
        /// <summary>
        /// 2驱动状态
        /// </summary>
        byte DtcrDetStatusB { get; }

        /// <summary>
        /// Indicates whether oven temperature programming is in effect, as opposed to a single
        /// constant column temperature.
        /// </summary>
        bool IsColumnProgTemp { get; }

        /// <summary>
        /// 运行/准备
        /// </summary>
        /// <param name="run"></param>
        void Run(bool run);

        /// <summary>
        /// 柱程序运行/准备
        /// </summary>
        /// <param name="run"></param>
        void RunProgTemp(bool run);

        /// <summary>
        /// 柱温度设置
        /// </summary>
        /// <param name="temp"></param>
        void SetColumnTemp(SelbeRo.Manage.InstruManage instruManage, float temp);

        /// <summary>
        /// 柱箱最高温度
        /// </summary>
        /// <param name="maxTemp"></param>
        void SetColumnMaxTemp(SelbeRo.Manage.InstruManage instruManage, float maxTemp);

        /// <summary>
        /// 柱箱平衡时间
        /// </summary>
        /// <param name="time"></param>
        void SetColumnBalanceTime(SelbeRo.Manage.InstruManage instruManage, float time);

        /// <summary>
        /// 柱程序升温设置
        /// </summary>
        /// <param name="check"></param>
        /// <param name="initTemp"></param>
        /// <param name="initTime"></param>
        void SetColumnProgTemp(SelbeRo.Manage.InstruManage instruManage, bool check, float initTemp, float initTime);

        /// <summary>
        /// 柱程序升温设置
        /// </summary>
        /// <param name="check"></param>
        /// <param name="list"></param>
        void SetColumnProgTemp(SelbeRo.Manage.InstruManage instruManage, bool check, List<ColumnProgTemp> list);

        /// <summary>
        /// 柱温度状态
        /// </summary>
        /// <param name="open"></param>
        void SetColumnTempStatus(SelbeRo.Manage.InstruManage instruManage, bool open);

        /// <summary>
        /// 进样器温度设置A
        /// </summary>
        /// <param name="temp"></param>
        void SetInjTempA(SelbeRo.Manage.InstruManage instruManage, float temp);

        /// <summary>
        /// 进样器温度设置B
        /// </summary>
        /// <param name="temp"></param>
        void SetInjTempB(SelbeRo.Manage.InstruManage instruManage, float temp);

        /// <summary>
        /// 进样器温度状态A
        /// </summary>
        /// <param name="open"></param>
        void SetInjTempStatusA(SelbeRo.Manage.InstruManage instruManage, bool open);

        /// <summary>
        /// 进样器温度状态B
        /// </summary>
        /// <param name="open"></param>
        void SetInjTempStatusB(SelbeRo.Manage.InstruManage instruManage, bool open);

        /// <summary>
        /// 进样器清洗状态A
        /// </summary>
        /// <param name="open"></param>
        void SetInjWashStatusA(SelbeRo.Manage.InstruManage instruManage, bool open);

        /// <summary>
        /// 进样器清洗状态B
        /// </summary>
        /// <param name="open"></param>
        void SetInjWashStatusB(SelbeRo.Manage.InstruManage instruManage, bool open);

        /// <summary>
        /// 进样器清洗时间设置A
        /// </summary>
        /// <param name="onTime"></param>
        /// <param name="offTime"></param>
        void SetInjWashTimeA(SelbeRo.Manage.InstruManage instruManage, float onTime, float offTime);

        /// <summary>
        /// 进样器清洗时间设置B
        /// </summary>
        /// <param name="onTime"></param>
        /// <param name="offTime"></param>
        void SetInjWashTimeB(SelbeRo.Manage.InstruManage instruManage, float onTime, float offTime);

        /// <summary>
        /// 检测器温度设置A
        /// </summary>
        /// <param name="temp"></param>
        void SetDtcrTempA(SelbeRo.Manage.InstruManage instruManage, float temp);

        /// <summary>
        /// 检测器温度设置B
        /// </summary>
        /// <param name="temp"></param>
        void SetDtcrTempB(SelbeRo.Manage.InstruManage instruManage, float temp);

        /// <summary>
        /// 检测器温度状态A
        /// </summary>
        /// <param name="open"></param>
        void SetDtcrTempStatusA(SelbeRo.Manage.InstruManage instruManage, bool open);

        /// <summary>
        /// 检测器温度状态B
        /// </summary>
        /// <param name="open"></param>
        void SetDtcrTempStatusB(SelbeRo.Manage.InstruManage instruManage, bool open);

        /// <summary>
        /// 检测器驱动状态A
        /// </summary>
        /// <param name="open"></param>
        void SetDtcrDetStatusA(SelbeRo.Manage.InstruManage instruManage, bool open);

        /// <summary>
        /// 检测器驱动状态B
        /// </summary>
        /// <param name="open"></param>
        void SetDtcrDetStatusB(SelbeRo.Manage.InstruManage instruManage, bool open);

        /// <summary>
        /// 检测器信号
        /// </summary>
        /// <param name="signal1"></param>
        /// <param name="signal2"></param>
        void SetDtcrSignal(SelbeRo.Manage.InstruManage instruManage, byte signal1, byte signal2);

        /// <summary>
        /// 信号单位
        /// </summary>
        /// <param name="unit"></param>
        void SetDtcrSignalUnit(SelbeRo.Manage.InstruManage instruManage, string unit);

        /// <summary>
        /// 开始单柱补偿
        /// </summary>
        void DtcrStartComp(SelbeRo.Manage.InstruManage instruManage, byte signal1, byte signal2, byte signalMode);

        /// <summary>
        /// 放弃单柱补偿
        /// </summary>
        void DtcrAbandomComp(SelbeRo.Manage.InstruManage instruManage);

        /// <summary>
        /// 信号记录开
        /// </summary>
        void DtcrSignalStart(SelbeRo.Manage.InstruManage instruManage);

        /// <summary>
        /// 信号记录关
        /// </summary>
        void DtcrSignalEnd(SelbeRo.Manage.InstruManage instruManage);

        /// <summary>
        /// 发送调零命令
        /// </summary>
        void SetDtcrZero(SelbeRo.Manage.InstruManage instruManage);

        /// <summary>
        /// 查看气相控制器参数
        /// </summary>
        void ViewGCParams();

        /// <summary>
        /// 校验柱温数变化值
        /// </summary>
        void ValidateColumnTemp(float temp, float maxTemp);

        /// <summary>
        /// 校验柱温最大值
        /// </summary>
        void ValidateColumnMaxTemp(float temp);

        /// <summary>
        /// 校验柱箱平衡时间
        /// </summary>
        /// <param name="time"></param>
        void ValidateColumnBalanceTime(float time);

        /// <summary>
        /// 校验柱程起始时间
        /// </summary>
        /// <param name="time"></param>
        void ValidateColumnProgInitTime(float time);

        /// <summary>
        /// 校验柱程起始温度
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="maxTemp"></param>
        void ValidateColumnProgInitTemp(float temp, float maxTemp);

        /// <summary>
        /// 校验柱程结束温度
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="maxTemp"></param>
        void ValidateColumnProgFinalTemp(float temp, float maxTemp);

        /// <summary>
        /// 校验柱程结束时间
        /// </summary>
        /// <param name="time"></param>
        void ValidateColumnProgFinalTime(float time);

        /// <summary>
        /// 校验程升速率
        /// </summary>
        /// <param name="rate"></param>
        void ValidateColumnProgRate(float rate);

        /// <summary>
        /// 检查进样器A温度、B温度
        /// </summary>
        /// <param name="temp"></param>
        void ValidateInjTemp(float temp);

        /// <summary>
        /// 检验进样器清洗关时间A、B
        /// </summary>
        /// <param name="time"></param>
        void ValidateInjWashTime(float time);

        /// <summary>
        /// 检验检测器温度A、B
        /// </summary>
        /// <param name="temp"></param>
        void ValidateDtcrTemp(float temp);

        /// <summary>
        /// 检查进样序列数据
        /// </summary>
        /// <param name="data"></param>
        void CheckSampleData(GCUCData_GC9890 data);
    }

    /// <summary>
    /// 自动进样器工作序列
    /// </summary>
    public interface IUCASeq_GS24
    {
        /// <summary>
        /// The number of autosampler cycles completed, as reported by the implementing control.
        /// </summary>
        int CurrCycleNum { get; }

        /// <summary>
        /// Sets the cycle counter that CurrCycleNum reports.
        /// </summary>
        void SetCycleNum(int cycleNum);

        /// <summary>
        /// 设置ic文件
        /// </summary>
        /// <param name="icFile"></param>
        void SetIcFile(String icFile);
    }
}
