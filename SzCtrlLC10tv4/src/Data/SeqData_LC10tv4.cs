/*
 * A sequence entry that adds a flush volume and before- and after-clean counts to the base
 * SeqData. It can be copied from another entry and reset to defaults. It appends its three values
 * and localised titles after the base lists, so grid columns line up with their headings.
 */
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;

namespace SzCtrlLC10tv4.Data
{
    /// <summary>
    /// 流路数据项
    /// </summary>
    public class SeqData_LC10tv4 : SeqData
    {
        public float FlushVolume { get; set; } = 0f;
        public int BeforeCleanTimes { get; set; } = 0;
        public int AfterCleanTimes { get; set; } = 0;

        /// <summary>
        /// 构造方法
        /// </summary>
        public SeqData_LC10tv4()
        {
        }

        /// <summary>
        /// 用已有对象初始化
        /// </summary>
        public SeqData_LC10tv4(SeqData data)
            : base(data)
        {
            if (data == null)
                return;
            // The source entry is expected to be a SeqData_LC10tv4, because its three fields are
            // read through this cast.
            FlushVolume = (data as SeqData_LC10tv4).FlushVolume;
            BeforeCleanTimes = (data as SeqData_LC10tv4).BeforeCleanTimes;
            AfterCleanTimes = (data as SeqData_LC10tv4).AfterCleanTimes;
        }

        /// <summary>
        /// 缺省化
        /// </summary>
        public override void Default()
        {
            base.Default();
            FlushVolume = 250;
            BeforeCleanTimes = 1;
            AfterCleanTimes = 1;
        }

        public override void UpdateValueList()
        {
            base.UpdateValueList();
            // These values are appended after the base values, in the same order as the three
            // titles in UpdateTitleList, so value i matches title i.
            valueList.Add(FlushVolume);
            valueList.Add(BeforeCleanTimes);
            valueList.Add(AfterCleanTimes);
        }

        public override void UpdateTitleList()
        {
            base.UpdateTitleList();
            titleList.Add(Lang.PS("清洗量"));
            titleList.Add(Lang.PS("前清洗次数"));
            titleList.Add(Lang.PS("后清洗次数"));
        }
    }
}
