/*
 * Declares the shared contracts of the Q2000 control layer in three namespaces. These are callback
 * delegate types for device replies, the sampler UI interface, the sequence UI interface and the
 * injection record service. The sampler interface groups its members by function: Med commands,
 * Ass commands for the tip, inflate, vial and needle modules, parameter read and set calls, and
 * the four module parameter objects. IServiceQ2000 is the contract that XmlServiceQ2000 implements
 * over its XML table. The delegates carry an order byte and an error string in most signatures,
 * plus payloads such as heights, steps, sensor arrays or version numbers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SelbeRo.CtrlUC;
using SzUtil;

using log4net;
using SelbeRo;
using SzCtrlQ2000.Data;
using CyroDor;
using SzIDataService;

namespace SzCtrlQ2000
{
    #region PTreatResolveCallback

    /// <summary>
    /// Only this generic reply also carries a module byte besides order and error.
    /// </summary>
    public delegate void DelegatePTreatResolveRsp(byte module, byte order, string error);
    public delegate void DelegatePTreatResolveMove(byte order, string error);
    public delegate void DelegatePTreatResolveCpModuleId(PTreatParamCp param);
    public delegate void DelegatePTreatResolveProbeModuleId(PTreatParamProbe param);
    public delegate void DelegatePTreatResolvePuModuleId(PTreatParamPu param);
    public delegate void DelegatePTreatResolveCbModuleId(PTreatParamCb param);
    /// <summary>
    /// The probe in and out callbacks share one shape, with a ushort height after order and error.
    /// </summary>
    public delegate void DelegatePTreatResolveProbeIn(byte order, string error, ushort height);
    public delegate void DelegatePTreatResolveProbeOut(byte order, string error, ushort height);
    public delegate void DelegatePTreatResolvePuMove(byte order, string error, byte type, ushort step);
    public delegate void DelegatePTreatResolveCombRsp(byte order, string error);
    /// <summary>
    /// Sensor values arrive as an int array with no order byte.
    /// </summary>
    public delegate void DelegatePTreatResolveMidSensor(string error, int[] sensors);
    /// <summary>
    /// Five ushort version values are reported alongside the order and error.
    /// </summary>
    public delegate void DelegatePTreatResolveMidHK
        (byte order, string error, ushort sysVer, ushort coolVer, ushort FPGA, ushort MCU, ushort driveVer);
    public delegate void DelegatePTreatResolveAck();

    #endregion
}

namespace SzCtrlQ2000.Win
{
    #region IUCAsampler, IUCAseq, ISeqManagerHome
    
    public interface IUCASampler_Q2000
    {
        /// <summary>
        /// 当前空填充液针支架位(0-100) 空 无空 (1-100)
        /// </summary>
        int CurrHoleNoSPE { get; }
        /// <summary>
        /// 当前空填充吸头支架位(0-100) 空 无耗材
        /// </summary>
        int CurrHoleNoTIP { get; }
        /// <summary>
        /// 液针支架孔数
        /// </summary>
        int HoleNumSPE { get; }
        /// <summary>
        /// 吸头支架孔数
        /// </summary>
        int HoleNumTIP { get; }
        /// <summary>
        /// 反应杯类型
        /// </summary>
        ASampler_Q2000.RD RDType { get; }

        /// <summary>
        /// 设置当前空填充液针支架孔位
        /// </summary>
        /// <param name="no"></param>
        void SetCurrHoleNoSPE(int no);
        /// <summary>
        /// 设置当前空填充吸头支架孔位
        /// </summary>
        /// <param name="no"></param>
        void SetCurrHoleNoTIP(int no);

        /// <summary>
        /// Sets the value returned by RDType.
        /// </summary>
        void SetRDType(ASampler_Q2000.RD no);
        //
        void Run(List<PTreatCmd> cmds);
        //医技指令
        void MedSetIP(string ip);
        void MedHandShake();
        void MedReset();
        void MedInfusion();
        void MedWash(int liquidType, float time);
        void MedAspiration(int cupNo, int volume);
        /// <summary>
        /// Seven flags, one per pump or valve, in parameter order.
        /// </summary>
        void MedControl(bool outPump, bool inPump, bool wastePump, bool inValve, bool inflationValve, bool inflationPump, bool washValve);
        /// <summary>
        /// Takes a DelegateUpdateUC callback; MedSensorStop is its paired call, and MedSensors
        /// exposes readings as name/value string pairs.
        /// </summary>
        void MedSensorView(DelegateUpdateUC onUpdateUC);
        void MedSensorStop();
        List<KeyValuePair<string, string>> MedSensors { get; }

        //辅助――吸头模块
        void AssTipReset(int type);
        /// <summary>
        /// Each module's ElecMove uses the same elec, direct, step arguments.
        /// </summary>
        void AssTipElecMove(int elec, int direct, int step);
        void AssTipPosiMove(int posi, int height, int hole);//height:0:throw 1:load
        void AssTipLoad(int pipe);//0:amount 1:single
        void AssTipThrow();
        /// <summary>
        /// AssTipAsp and AssTipDrain take identical posi, cup, margin, volume arguments.
        /// </summary>
        void AssTipAsp(int posi, int cup, int margin, int volume);
        void AssTipDrain(int posi, int cup, int margin, int volume);

        //辅助――充气模块
        void AssInflateReset(int type);
        void AssInflateElecMove(int elec, int direct, int step);
        /// <summary>
        /// Pressure arguments such as atmos and dev are floats, as is the inflate time.
        /// </summary>
        void AssInflateInhale(float atmos);
        void AssInflatePosiMove(int height, int cup);
        void AssInflateInflate(int cup, float time, float atmos, float dev);

        //辅助――加样盘模块
        void AssVialReset(int type);
        void AssVialElecMove(int elec, int direct, int step);
        void AssVialPosiMove(int posi, int hole);
        
        //辅助――（取样）液针模块
        void AssNeedleReset(int type);
        void AssNeedleElecMove(int elec, int direct, int step);
        void AssNeedlePosiMove(int posi, int height, int cup);
        void AssNeedleSuck(int volume);
        void AssNeedleValve(int posi);
        void AssNeedleWash(int washType, float time);

        //参数Set
        void ParSetRead(DelegateUpdateUC updateUC, int moduleId);
        void ParSetSetParam(int moduleId, PTreatParamData param);

        //参数
        PTreatParamTipData ParParamsTip { get; }
        PTreatParamNeedleData ParParamsNeedle { get; }
        PTreatParamInflateData ParParamsInflate { get; }
        PTreatParamRackData ParParamsRack { get; }

    }
    /// <summary>
    /// Extends IUCSequen and IUCCtrl with a reaction-cup hole count and injection record queries.
    /// </summary>
    public interface IUCASeq_Q2000 : IUCSequen, IUCCtrl
    {
        int HoleNumRD { get; }
        /// <summary>
        /// Takes nullable times, while IServiceQ2000.QueryInjectCount requires both bounds and an
        /// operator.
        /// </summary>
        int SearchInjectCount(DateTime? startTime, DateTime? endTime);
        void ClearInject();
    }

    #endregion
}

namespace SzCtrlQ2000.Data
{
    /// <summary>
    /// Implemented by XmlServiceQ2000, which keeps each record as an id, time and oper row.
    /// </summary>
    public interface IServiceQ2000
    {
        //并发注射量
        void InsertInjectData(InjectData data);
        /// <summary>
        /// In XmlServiceQ2000, both bounds are inclusive, and a null or empty user counts every
        /// operator.
        /// </summary>
        int QueryInjectCount(DateTime startTime, DateTime endTime, string user);
        int QueryInjectCount();
        /// <summary>
        /// Removes every injection record, not a single one.
        /// </summary>
        void Delete();

    }
}
