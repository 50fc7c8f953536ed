/*
 * Extends IUCCollector with sequence control. StartSeq takes sequence data, a start and end vial,
 * volume and flow, plus flags for returning to the start vial and stopping after the end. StopSeq
 * ends the sequence, and CurrVialNo can be null.
 */
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using System.Collections.Generic;

namespace SzCtrlP3000.Win
{
    public interface IUCCollector_P3000 : IUCCollector
    {
        /// <summary>
        /// 开始序列
        /// </summary>
        void StartSeq(List<Data.FCollectSeqData> seqs, int startVialNo, int endVialNo, float volume, float flow, bool backToStartVial, bool stopAfterEnd);

        /// <summary>
        /// 当前收集管
        /// </summary>
        int? CurrVialNo
        {
            get;
        }

        /// <summary>
        /// 停止序列
        /// </summary>
        void StopSeq();
    }
}
