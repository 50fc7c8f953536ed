using System;

using SzIDataService.Service;
using SzIDataService.Data;

namespace SzCtrlWelratra.Data
{
    /// <summary>序列界面数据
    /// </summary>
    public class SeqUCData_Welratra : SeqUCData
    {
        /// <summary>构造
        /// </summary>
        /// <param name="ctrlService"></param>
        /// <param name="name"></param>
        public SeqUCData_Welratra(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
        }

        /// <summary>构造
        /// </summary>
        /// <param name="ctrlService"></param>
        /// <param name="data"></param>
        /// <param name="name"></param>
        public SeqUCData_Welratra(ICtrlService ctrlService, SeqUCData data, string name)
            : base(ctrlService, name)
        {
            // Rows from a plain SeqUCData are wrapped as SeqData_Welratra, so every row in this list
            // carries the wash and wait fields.
            foreach (var item in data.SeqList)
            {
                SeqList.Add(new SeqData_Welratra(item));
            }
        }

        /// <summary>
        /// New rows are created as SeqData_Welratra, so the casts in the grid code find the extra
        /// fields.
        /// </summary>
        public override SeqData NewSeqData(SeqData data)
        { 
            return new SeqData_Welratra(data);
        }
    }

    /// <summary>单行序列数据
    /// </summary>
    public class SeqData_Welratra : SeqData
    {
        /// <summary>构造
        /// </summary>
        public SeqData_Welratra() { }

        /// <summary>构造
        /// </summary>
        public SeqData_Welratra(SeqData data)
            : base(data)
        {
            // The base copies the common fields. The wash counts and wait time are copied only
            // from another SeqData_Welratra, and otherwise stay 0.
            SeqData_Welratra source = data as SeqData_Welratra;
            if (source == null) return;
            BeforeWashNumWP = source.BeforeWashNumWP;
            BeforeWashNumIP = source.BeforeWashNumIP;
            AfterWashNumWP = source.AfterWashNumWP;
            AfterWashNumIP = source.AfterWashNumIP;
            WaitTime = source.WaitTime;
        }

        /// <summary>前清次数WaterPump
        /// </summary>
        public Int32 BeforeWashNumWP { get; set; }

        /// <summary>前清次数InjectorPump
        /// </summary>
        public Int32 BeforeWashNumIP { get; set; }

        /// <summary>后清次数WaterPump
        /// </summary>
        public Int32 AfterWashNumWP { get; set; }

        /// <summary>后清次数InjectorPump
        /// </summary>
        public Int32 AfterWashNumIP { get; set; }

        /// <summary>等待时间
        /// </summary>
        public Single WaitTime { get; set; }

        public override void Default()
        {
            // Base defaults are applied first, then the five extra fields are reset to 0.
            base.Default();
            BeforeWashNumWP = 0;
            BeforeWashNumIP = 0;
            AfterWashNumWP = 0;
            AfterWashNumIP = 0;
            WaitTime = 0;
        }

        /// <summary>
        /// The value order must match UpdateTitleList entry for entry, 17 items. The five extra
        /// fields sit at positions 12 to 16, after Dilute.
        /// </summary>
        public override void UpdateValueList()
        {
            valueList = new System.Collections.Generic.List<object>();
            valueList.Add(Use ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否"));
            valueList.Add(Print ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否"));
            valueList.Add(System.IO.Path.GetFileNameWithoutExtension(FileFullName));
            valueList.Add(System.IO.Path.GetFileNameWithoutExtension(IcFile));
            valueList.Add(System.IO.Path.GetFileNameWithoutExtension(MtdFile));
            valueList.Add(VialNo);
            valueList.Add(InjNum);
            valueList.Add(InjCurrNum);
            valueList.Add(InjVolume);
            valueList.Add(AnalyTime);
            valueList.Add(Weight);
            valueList.Add(Dilute);
            valueList.Add(BeforeWashNumWP);
            valueList.Add(BeforeWashNumIP);
            valueList.Add(AfterWashNumWP);
            valueList.Add(AfterWashNumIP);
            valueList.Add(WaitTime);
        }

        /// <summary>
        /// The titles must stay in the same order as UpdateValueList. The WP/IP pairs are
        /// before-wash then after-wash, with wait time last.
        /// </summary>
        public override void UpdateTitleList()
        {
            titleList = new System.Collections.Generic.List<string>();
            titleList.Add(SzUtil.Lang.PS("使用"));
            titleList.Add(SzUtil.Lang.PS("打印"));
            titleList.Add(SzUtil.Lang.PS("文件名"));
            titleList.Add("IC " + SzUtil.Lang.PS("文件"));
            titleList.Add("MTD " + SzUtil.Lang.PS("文件"));
            titleList.Add(SzUtil.Lang.PS("瓶号"));
            titleList.Add(SzUtil.Lang.PS("重复次数"));
            titleList.Add(SzUtil.Lang.PS("当前次数"));
            titleList.Add(SzUtil.Lang.PS("进样体积")+"[ul]");
            titleList.Add(SzUtil.Lang.PS("分析时间")+"[min]");
            titleList.Add(SzUtil.Lang.PS("重量")+"[g]");
            titleList.Add(SzUtil.Lang.PS("稀释倍数"));
            titleList.Add(SzUtil.Lang.PS("前清洗")+"(WP)");
            titleList.Add(SzUtil.Lang.PS("前清洗")+"(IP)");
            titleList.Add(SzUtil.Lang.PS("后清洗")+"(WP)");
            titleList.Add(SzUtil.Lang.PS("后清洗")+"(IP)");
            titleList.Add(SzUtil.Lang.PS("等待时间")+"[min]");
        }
    }
}
