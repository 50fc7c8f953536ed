/*
 * Adds autosampler injection columns to the sample sequence table. SeqUCData_LC680 loads its list
 * from a DataSet converted by ctrlService, and through NewSeqData it makes each row a
 * SeqData_LC680. Each row carries a position, an injection mode and wash timings. UpdateTitleList
 * and UpdateValueList extend the base titles and values in matching order, so index i of titleList
 * labels index i of valueList.
 */
using System;
using System.Collections.Generic;

using log4net;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;

namespace FenreLia.Data
{
    public class SeqUCData_LC680 : SeqUCData
    {
        public SeqUCData_LC680(ICtrlService ctrlService, string name) : base(ctrlService, name)
        {
        }

        public override void LoadUCData(System.Data.DataSet ds)
        {
            SeqUCData_LC680 u = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as SeqUCData_LC680;

            SeqList = u.SeqList;

            infoStr = UpdateInfoStr();
        }

        public override SeqData NewSeqData(SeqData data)
        {
            return new SeqData_LC680(data);
        }
    }

    public class SeqData_LC680 : SeqData
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public string ParamsName { get; set; }

        public int InjMode { get; set; }//1部分进样 2满环进样
        public string[] InjModes = new string[] { Lang.PS("部分进样"), Lang.PS("满环进样") };

        public int PrePumpSec { get; set; }
        public int PreWashVolume { get; set; }

        public int AftPumpSec { get; set; }
        public int AftWashVolume { get; set; }

        public int SmpWashVolume { get; set; }

        public string Pos { get; set; }

        public SeqData_LC680() : base() { }

        /// <summary>
        /// Copies the base part first, then the added fields. data must be null or a SeqData_LC680,
        /// because a plain SeqData turns each cast into null and the read throws.
        /// </summary>
        public SeqData_LC680(SeqData data) : base(data)
        {
            if (data == null) return;

            ParamsName = (data as SeqData_LC680).ParamsName;

            InjMode = (data as SeqData_LC680).InjMode;
            PrePumpSec = (data as SeqData_LC680).PrePumpSec;
            PreWashVolume = (data as SeqData_LC680).PreWashVolume;
            AftPumpSec = (data as SeqData_LC680).AftPumpSec;
            AftWashVolume = (data as SeqData_LC680).AftWashVolume;
            SmpWashVolume = (data as SeqData_LC680).SmpWashVolume;
            Pos = (data as SeqData_LC680).Pos;
        }

        public override void Default()
        {
            base.Default();

            ParamsName = Lang.PS("序列参数");

            InjMode = 2;
            InjVolume = 100;

            InjNum = 1;
            AnalyTime = 30;

            PrePumpSec = 2;
            PreWashVolume = 100;
            AftPumpSec = 2;
            AftWashVolume = 200;

            SmpWashVolume = 25;

            Pos = "L-A1";
        }

        /// <summary>
        /// Titles are rebuilt before values so the position column can be located. For example,
        /// base titles [A, Lang.PS("瓶号"), B] become [A, position, B], so value index 1 is replaced
        /// with Pos; with no such title, both lists get position at the end. InjMode 1 or 2 selects
        /// InjModes[0] or InjModes[1], and any other value is out of range and throws.
        /// </summary>
        public override void UpdateValueList()
        {
            base.UpdateValueList();

            UpdateTitleList();


            int i = titleList.FindIndex(u => { return u.Equals(Lang.PS("位置")); });
            if (i >= 0)
            {
                valueList.RemoveAt(i);
                valueList.Insert(i, Pos);
            }
            else
            {
                valueList.Add(Pos);
            }
            valueList.Add(InjModes[InjMode - 1]);

            valueList.Add(PrePumpSec);
            valueList.Add(PreWashVolume);
            valueList.Add(AftPumpSec);
            valueList.Add(AftWashVolume);
            valueList.Add(SmpWashVolume);
        }

        /// <summary>
        /// Puts the position title into the slot the Lang.PS("瓶号") title held, then appends six
        /// titles in the same order as the six values UpdateValueList adds.
        /// </summary>
        public override void UpdateTitleList()
        {
            base.UpdateTitleList();

            int i = titleList.FindIndex(u => { return u.Equals(Lang.PS("瓶号")); });
            if (i >= 0)
            {
                titleList.Insert(i, Lang.PS("位置"));
                titleList.Remove(Lang.PS("瓶号"));
            }
            else
            {
                titleList.Add(Lang.PS("位置"));
            }

            titleList.Add(Lang.PS("进样方式"));

            titleList.Add(Lang.PS("进样前气泵动作时间") + "[s]");
            titleList.Add(Lang.PS("进样前清洗体积") + "[ul]");
            titleList.Add(Lang.PS("进样后气泵动作时间") + "[s]");
            titleList.Add(Lang.PS("进样后清洗体积") + "[ul]");

            titleList.Add(Lang.PS("样品冲洗体积") + "[ul]");
        }
    }
}
