/*
 * Sequence table whose rows are SeqData_Spark. The copying constructor wraps each row of another
 * table, and NewSeqData lets the base class create rows of this type.
 */
using System;
using SzIDataService.Service;
using SzIDataService.Data;
using SzDataService.Util;

namespace SzCtrlSpark.Data
{
    public class SeqUCData_Spark : SeqUCData
    {
        public SeqUCData_Spark(ICtrlService ctrlService, String name)
            :base(ctrlService, name)
        {
        }
        public SeqUCData_Spark(ICtrlService ctrlService, SeqUCData data, String name)
            : base(ctrlService, name)
        {
            // Each row is wrapped through SeqData_Spark(SeqData), so rows that are not
            // SeqData_Spark get no WashVolume from the source.
            foreach (SeqData seqData in data.SeqList)
            {
                this.SeqList.Add(new SeqData_Spark(seqData));
            }
        }

        public override SeqData NewSeqData(SeqData data)
        {
            return new SeqData_Spark(data);
        }

       
    }
}
