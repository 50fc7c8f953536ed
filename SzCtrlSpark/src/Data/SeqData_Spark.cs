/*
 * Adds a WashVolume field to a sequence row and supplies the row's display cells and column
 * titles. The copy constructor carries WashVolume over only from another SeqData_Spark.
 * UpdateValueList and UpdateTitleList build parallel lists of 13 entries in the same order, with
 * WashVolume last at index 12.
 */
using SzIDataService.Data;
using SzUtil;
using System;
using System.IO;

namespace SzCtrlSpark.Data
{
    public class SeqData_Spark : SeqData
    {
        public SeqData_Spark() 
        { 

        }
        /// <summary>
        /// When data is not a SeqData_Spark, this constructor does not set WashVolume.
        /// </summary>
        public SeqData_Spark(SeqData data) :base(data) 
        {
            if (data == null) return;
            SeqData_Spark sparkData = data as SeqData_Spark;
            if (sparkData != null)
                WashVolume = sparkData.WashVolume;
        }

        public Int32 WashVolume
        {
            get;
            set;
        }

        public override void Default() 
        {
            base.Default();
            // WashVolume's default is 100.
            WashVolume = 100;
        }

        public override void UpdateValueList()
        {
            valueList = new System.Collections.Generic.List<object>();
            valueList.Add(Use ? Lang.PS("是") : Lang.PS("否"));
            valueList.Add(Print ? Lang.PS("是") : Lang.PS("否"));
            // Only the bare file name is shown, so "C:\a\b.seq" becomes "b".
            valueList.Add(Path.GetFileNameWithoutExtension(FileFullName));
            valueList.Add(Path.GetFileNameWithoutExtension(IcFile));
            valueList.Add(Path.GetFileNameWithoutExtension(MtdFile));
            valueList.Add(VialNo);
            valueList.Add(InjNum);
            valueList.Add(InjCurrNum);
            valueList.Add(InjVolume);
            valueList.Add(AnalyTime);
            valueList.Add(Weight);
            valueList.Add(Dilute);
            // The value must keep the same index as its title, the wash volume entry in
            // UpdateTitleList.
            valueList.Add(WashVolume);
        }

        public override void UpdateTitleList()
        {
            titleList = new System.Collections.Generic.List<string>();
            titleList.Add(Lang.PS("使用"));
            titleList.Add(Lang.PS("打印"));
            titleList.Add(Lang.PS("文件名"));
            titleList.Add("IC " + Lang.PS("文件"));
            titleList.Add("MTD " + Lang.PS("文件"));
            titleList.Add(Lang.PS("瓶号"));
            titleList.Add(Lang.PS("重复次数"));
            titleList.Add(Lang.PS("当前次数"));
            titleList.Add(Lang.PS("进样体积") + "[ul]");
            titleList.Add(Lang.PS("分析时间") + "[min]");
            titleList.Add(Lang.PS("重量") + "[g]");
            titleList.Add(Lang.PS("稀释倍数"));
            titleList.Add(Lang.PS("清洗量") + "[ul]");
        }
    }
}
