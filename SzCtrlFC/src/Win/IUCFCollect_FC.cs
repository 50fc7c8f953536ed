using System.Collections.Generic;
using SzCtrlFC.Data;
using SelbeRo.Manage;
using SzUtil;

namespace SzCtrlFC.Win
{
    /// <summary>
    /// 馏分收集器接口
    /// </summary>
    public interface IUCFCollect_FC
    {
        /// <summary>
        /// 架子信息
        /// </summary>
        ReturnID RackInfo { get; }

        /// <summary>
        /// 复位
        /// </summary>
        void MoveToHome(InstruManage insManage);

        /// <summary>
        /// 移至废液位
        /// </summary>
        void MoveToWaste(InstruManage insManage);

        /// <summary>
        /// 转向
        /// </summary>
        /// <param name="vial"></param>
        void MoveToVial(string vial);

        /// <summary>
        /// 设置移动速度
        /// </summary>
        void SetMoveSpeed(InstruManage insManage, int speed);

        /// <summary>
        /// 设置左右顺序
        /// </summary>
        void SetRacks(InstruManage insManage, int rack1, int rack2);

        /// <summary>
        /// 移动
        /// </summary>
        void Move(InstruManage insManage, int x, int y);

        /// <summary>
        /// 定位
        /// </summary>
        void DiagonalPosi(InstruManage insManage, int posi);

        /// <summary>
        /// 验证体积
        /// </summary>
        /// <param name="value"></param>
        void ValidateVolume(float value);

        /// <summary>
        /// 验证流速
        /// </summary>
        /// <param name="value"></param>
        void ValidateFlow(float value);

        /// <summary>
        /// 延迟体积
        /// </summary>
        /// <param name="value"></param>
        void ValidateDelayVolume(float value);

        /// <summary>
        /// 启动序列
        /// </summary>
        void StartSeq(List<FCollectSeqData> seqs, string startVialNo, string endVialNo, float flow, float volume, float delayVolume, bool delayOffset);

        /// <summary>
        /// 停止序列
        /// </summary>
        void StopSeq();

    }
}
