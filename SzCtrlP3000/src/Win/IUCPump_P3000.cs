using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using System;

namespace SzCtrlP3000.Win
{
    /// <summary>
    /// Pump panel with gradient hold and pause control.
    /// </summary>
    public interface IUCPump_P3000 : IUCPump
    {
        /// <summary>
        /// 是否梯度保持
        /// </summary>
        bool IsGradHold
        {
            get;
        }

        /// <summary>
        /// 是否梯度暂停
        /// </summary>
        bool IsGradPause
        {
            get;
        }

        /// <summary>
        /// 梯度保持操作
        /// </summary>
        /// <param name="start">开始/暂停</param>
        void GradHold(bool start);

        /// <summary>
        /// 梯度暂停操作
        /// </summary>
        /// <param name="start">开始/暂停</param>
        void GradPause(bool start);

        /// <summary>
        /// 获取梯度的持续时间
        /// </summary>
        TimeSpan GradTimeSpan
        {
            // Elapsed time of the running gradient.
            get;
        }
    }
}
