/*
 * Sampler sequence contract: a read-write sequence list and status, starting from the beginning or
 * from a given entry, stopping with a save flag and mode, checking an entry, and updating analysis
 * time.
 */
using SzIDataService.Data;
using SelbeRo.Ctrl;
using System.Collections.Generic;

namespace SelbeRo.CtrlUC
{
    public interface IUCSequen : IUCCtrl
    {
        List<SeqData> SeqList { get; set; }
        Sampler.Status SmplStatus { get; }
        void Start();
        void Start(SeqData startSeq);
        void Stop(bool save, Sampler.StopMode mode);
        void CheckSequence(SeqData seq);
        void UpdateAnalyTime(float min);
    }
}
