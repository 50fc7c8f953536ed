using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzUtil;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelbeRo.UserCtrls
{
    /// <summary>
    /// 检测器扫描接口。
    /// </summary>
    public interface IDtcrScan
    {
        /* 状态 */
        Detector.Status DtcrStatus { get; }
        /* 参数 */
        DtcrScanBean ScanBean { get; }
        /* 扫描条件 */
        string ScanCondition { get; }
        /* 名称 */
        string Name { get; }
        /* 基线数据 */
        List<float?[]> ScanBlankValues { get; }
        /* 扫描基线 */
        void ScanBlankStart(InstruManage instruManage, float step, float start, float end, DelegateUpdateUC onUpdateUC);
        /* 停止基线 */
        void ScanBlankStop(InstruManage instruManage);
        /* 扫描光谱 */
        void ScanWaveStart(InstruManage instruManage, Detector.ScanMode mode, float step, float start, float end, List<float?[]> list);
        /* 停止光谱 */
        void ScanWaveStop(InstruManage instruManage);
        /* 验证光谱 */
        void ValidateWave(float wave);
    }
}
