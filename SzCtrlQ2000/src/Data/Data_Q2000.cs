/*
 * Holds the Q2000 data objects: injection records, autosampler settings with an ordered list of
 * pre-treatment commands, and sequence entries that add sample and reagent positions.
 * ASmplUCData_Q2000 and SeqUCData_Q2000 fill themselves by passing a DataSet to their ctrlService,
 * which converts the tables back into an object of the same class. They then copy the result in
 * and rebuild infoStr. The autosampler summary text is built from each PTreatCmd's Describ string,
 * which prints each PTreatPms as key and value. SeqData_Q2000 inserts its extra titles and values
 * right after the bottle-number column, and both lists must be built in the same order to stay
 * aligned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using SzUtil;
using SzDataService.Base;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;
using log4net;

namespace SzCtrlQ2000.Data
{
    /// <summary>
    /// One injector use: when it happened and which operator did it.
    /// </summary>
    public class InjectData
    {
        /// <summary>
        /// Leaves Time at DateTime.MinValue and Oper null until the properties are set.
        /// </summary>
        public InjectData()
        {
        }

        /// <summary>
        /// Stores the time and operator as given, with no checks on either value.
        /// </summary>
        public InjectData(DateTime time, string oper)
        {
            Time = time;
            Oper = oper;
        }

        public DateTime Time { get; set; }
        public string Oper { get; set; }
    }

    /// <summary>
    /// Autosampler settings holding the ordered pre-treatment command list; the static name arrays
    /// are option lists whose index is what a parameter Value stores.
    /// </summary>
    public class ASmplUCData_Q2000 : BaseUCData
    {
        /// <summary>
        /// The title shown in the summary is the Lang.PS result followed by "Q2000". PTreatCmds
        /// must be set by Default or Load before UpdateInfoStr runs, because that method reads it
        /// without a null check.
        /// </summary>
        public ASmplUCData_Q2000(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            infoTitle = Lang.PS("自动进样器") + "Q2000";
        }

        public List<PTreatCmd> PTreatCmds { get; set; }

        /// <summary>
        /// 设置默认参数
        /// </summary>
        public override void Default()
        {
            // The base defaults run first, then the command list is replaced by a new empty list,
            // dropping any commands held before.
            base.Default();
            PTreatCmds = new List<PTreatCmd>();
        }

        public override void Load(BaseUCData ucData)
        {
            // The base load runs even when ucData is null or of another type; only the command
            // list below depends on the type check.
            base.Load(ucData);

            // When the source is not an ASmplUCData_Q2000, PTreatCmds keeps its current list.
            var tdata = ucData as ASmplUCData_Q2000;
            if (tdata != null)
            {
                // Shares the source list instead of copying it, so later edits affect both
                // objects.
                PTreatCmds = tdata.PTreatCmds;
            }
        }

        public override void LoadUCData(DataSet ds)
        {
            // If the conversion fails it returns null, and Load receives null.
            ASmplUCData_Q2000 data = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as ASmplUCData_Q2000;
            Load(data);
            // The summary is rebuilt after Load so it matches the newly loaded command list.
            infoStr = UpdateInfoStr();
        }

        public override string UpdateInfoStr()
        {
            // The title is wrapped in 【】 on its own line. For example, with two commands the
            // result has three lines: the title, "1 …" and "2 …", each ending in \r\n.
            string info = "【" + infoTitle + "】\r\n";
            // Numbering in the description starts at 1, e.g. "1 Name:Key=Value,".
            for (int i = 0; i < PTreatCmds.Count; i++)
                info += (i + 1) + " " + PTreatCmds[i].Describ + "\r\n";
            return info;
        }

        //试剂进样类型列表
        public static string[] LiquidTypeNames = { Lang.PS("水相清洗"), 
                                                   Lang.PS("双相清洗") };
        //TIP复位电机列表
        public static string[] TipResetNames = { Lang.PS("全部"), 
                                                      Lang.PS("X轴电机"),
                                                      Lang.PS("Y轴电机"),
                                                      Lang.PS("上下电机"),
                                                      Lang.PS("注射器电机") };
        //TIP移动电机列表
        public static string[] TipElecNames = { Lang.PS("X轴电机"),
                                                     Lang.PS("Y轴电机"),
                                                     Lang.PS("上下电机"),
                                                     Lang.PS("注射器电机") };
        //TIP方向列表
        public static string[] TipDirectNames = { Lang.PS("正向"), Lang.PS("反向") };
        //TIP位置列表
        public static string[] TipPosiNames = {  Lang.PS("TIP位"), 
                                                 Lang.PS("排样位"),
                                                 Lang.PS("试剂类型1（6孔）"),
                                                 Lang.PS("试剂类型2（20孔）"),
                                                 Lang.PS("样本架标准管"),
                                                 Lang.PS("样本架微量杯"),
                                                 Lang.PS("抛TIP位"),
                                                 Lang.PS("直接排样位")  };
        //TIP高度列表
        public static string[] TipHeightNames = { Lang.PS("复位位置"), Lang.PS("吸液杯底") };

        //SPE注射器复位电机
        public static string[] InflateResetNames = { Lang.PS("全部"),
                                                          Lang.PS("X轴电机"),
                                                          Lang.PS("Y轴电机"),
                                                          Lang.PS("上下电机"),
                                                          Lang.PS("注射器电机") };
        //SPE注射器移动电机
        public static string[] InflateElecNames = { Lang.PS("X轴电机"),
                                                         Lang.PS("Y轴电机"),
                                                         Lang.PS("上下电机") };
        //SPE注射器方向
        public static string[] InflateDirectNames = { Lang.PS("正向"), Lang.PS("反向") };
        //SPE注射器高度
        public static string[] InflateHeightNames = { Lang.PS("复位位置"), 
                                                           Lang.PS("压杯杯口"),
                                                           Lang.PS("压杯杯底") };

        //SPE样本瓶复位电机
        public static string[] VialResetNames = { Lang.PS("全部"),
                                                       Lang.PS("X轴电机"),
                                                       Lang.PS("Y轴电机")};
        //SPE样本瓶移动电机
        public static string[] VialElecNames = { Lang.PS("X轴电机"), Lang.PS("Y轴电机") };
        //SPE样本瓶方向
        public static string[] VialDirectNames = { Lang.PS("正向"), Lang.PS("反向") };
        //SPE样本瓶位置列表
        public static string[] VialPosiNames = { Lang.PS("间接排液液体"),
                                                 Lang.PS("清洗槽位置"),
                                                 Lang.PS("排废液位置"),
                                                 Lang.PS("直接排液位置"),
                                                 Lang.PS("反应液被吸位置"),
                                                 Lang.PS("排废液至清洗槽位置") };

        //针复位电机
        public static string[] NeedleResetNames = { Lang.PS("全部"),
                                                         Lang.PS("X轴电机"),
                                                         Lang.PS("上下电机"),
                                                         Lang.PS("注射器电机") };
        //针动作电机
        public static string[] NeedleElecNames = { Lang.PS("X轴电机"),
                                                        Lang.PS("上下电机"),
                                                        Lang.PS("注射器电机") };
        //针动作方向
        public static string[] NeedleDirectNames = { Lang.PS("正向"), Lang.PS("反向") };
        //针动作清洗类型
        public static string[] NeedleWashTypeNames = { Lang.PS("水相清洗"), Lang.PS("双相清洗") };
        //针动作位置
        public static string[] NeedlePosiNames = { Lang.PS("清洗槽"), 
                                                    Lang.PS("吸液"), 
                                                    Lang.PS("清洗针") };
        //针动作高度
        public static string[] NeedleHeightNames = { Lang.PS("复位位置"), 
                                                     Lang.PS("杯底") };
        //手动操作设置列表
        public static string[] SetSelectNames = { Lang.PS("TIP针"),
                                                  Lang.PS("采集收集针"),
                                                  Lang.PS("打气组件"),
                                                  Lang.PS("采集收集架") };

        //TIP位置选择列表
        public static string[] AdjustPosiTipNames = { Lang.PS("TIP头架位置"),
                                                      Lang.PS("排样位位置"), 
                                                      Lang.PS("试剂架类型1位置(6孔)"),
                                                      Lang.PS("试剂架类型2位置(20孔)"),
                                                      Lang.PS("样本架标准管"),
                                                      Lang.PS("样本架微量杯"),
                                                      Lang.PS("抛TIP位"),
                                                      Lang.PS("直接排样位") };
        //针位置选择列表
        public static string[] AdjustPosiNeedleNames = { Lang.PS("清洗槽位置"),
                                                         Lang.PS("吸液位置"),
                                                         Lang.PS("针清洗位置") };
        //注射器位置选择列表
        public static string[] AdjustPosiInflateNames = { Lang.PS("SPE架") };
        //样本瓶位置选择列表
        public static string[] AdjustPosiRackNames = { Lang.PS("间接排液液体"),
                                                       Lang.PS("吸液清洗位置"),
                                                       Lang.PS("排废液位置"),
                                                       Lang.PS("直接排液位置"),
                                                       Lang.PS("反应液被吸位置"), 
                                                       Lang.PS("排废液至清洗槽") };
    }

    /// <summary>
    /// Sequence settings whose entries are created as SeqData_Q2000 through NewSeqData.
    /// </summary>
    public class SeqUCData_Q2000 : SeqUCData
    {
        public SeqUCData_Q2000(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
        }

        public override void LoadUCData(DataSet ds)
        {
            // Assumes conversion succeeded; a null result throws here.
            SeqUCData_Q2000 data = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as SeqUCData_Q2000;
            // Only SeqList is taken from the converted object; other fields of this instance are
            // left as they were.
            SeqList = data.SeqList;
            infoStr = UpdateInfoStr();
        }

        public override SeqData NewSeqData(SeqData data)
        {
            // Wraps the given entry with the copy constructor, so the entry must be null or a
            // SeqData_Q2000.
            SeqData_Q2000 parm = new SeqData_Q2000(data);
            return parm;
        }
    }

    /// <summary>
    /// Sequence entry extended with sample and reagent positions and sample and container type
    /// indexes.
    /// </summary>
    public class SeqData_Q2000 : SeqData
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Leaves SPosi null and every position at 0 until Default is called; the table reader
        /// calls Default before LoadFrom for this reason.
        /// </summary>
        public SeqData_Q2000()
        {
        }

        /// <summary>
        /// The base constructor receives the source first, and the Q2000 fields are copied
        /// afterwards. A null source yields an object with only what the base constructor set.
        /// </summary>
        public SeqData_Q2000(SeqData data)
            : base(data)
        {

            // The casts below assume the source is a SeqData_Q2000; any other non-null type
            // throws.
            if (data == null)
                return;

            SPosi = (data as SeqData_Q2000).SPosi;
            R1Posi = (data as SeqData_Q2000).R1Posi;
            R2Posi = (data as SeqData_Q2000).R2Posi;
            R3Posi = (data as SeqData_Q2000).R3Posi;
            R4Posi = (data as SeqData_Q2000).R4Posi;
            R5Posi = (data as SeqData_Q2000).R5Posi;
            R6Posi = (data as SeqData_Q2000).R6Posi;
            SampleType = (data as SeqData_Q2000).SampleType;
            ContainType = (data as SeqData_Q2000).ContainType;
        }

        //样本区号
        public string SPosi { get; set; }
        //试剂区号
        public int R1Posi { get; set; }
        public int R2Posi { get; set; }
        public int R3Posi { get; set; }
        public int R4Posi { get; set; }
        public int R5Posi { get; set; }
        public int R6Posi { get; set; }

        /// <summary>
        /// SampleType and ContainType are indexes into SampleTypes and ContainTypes, not the
        /// displayed names.
        /// </summary>
        public int SampleType { get; set; }
        public int ContainType { get; set; }

        /// <summary>
        /// These arrays are filled once, when the type is first initialized, so each name is the
        /// Lang.PS result at that moment.
        /// </summary>
        public static readonly string[] SampleTypes = { Lang.PS("常规样本"), Lang.PS("急诊样本") };
        public static readonly string[] ContainTypes = { Lang.PS("标准管"), Lang.PS("微量管") };

        /// <summary>
        /// 样品区位置选项值
        /// </summary>
        public static string[] SPosiNames
        {
            // Builds a new array on each read, with 28 entries: zones 1 to 4, each with slots 1 to
            // 7.
            get
            {
                List<string> list = new List<string>();
                // The zone is padded to two digits and the slot is not, giving "01-1" through
                // "04-7".
                for (int i = 1; i <= 4; i++)
                {
                    for (int j = 1; j <= 7; j++)
                        list.Add(i.ToString("00") + "-" + j);
                }
                return list.ToArray();
            }
        }


        public override void Default()
        {
            base.Default();
            // These defaults are an injection volume of 100, one injection and an analysis time of
            // 30; the units are set outside this class.
            InjVolume = 100f;
            InjNum = 1;
            AnalyTime = 30f;

            // "01-1" is the first entry of SPosiNames, so a new entry points at the first zone and
            // slot.
            SPosi = "01-1";
            // Reagent positions start at 1, unlike SampleType and ContainType, which start at
            // index 0.
            R1Posi = 1;
            R2Posi = 1;
            R3Posi = 1;
            R4Posi = 1;
            R5Posi = 1;
            R6Posi = 1;

            // Index 0 selects the first name in SampleTypes and in ContainTypes.
            SampleType = 0;
            ContainType = 0;
        }

        public override void UpdateValueList()
        {
            base.UpdateValueList();
            // The titles are rebuilt here because the insertion point for the values is looked up
            // in titleList. A stale or empty title list would leave the values unplaced.
            UpdateTitleList();

            // Values are inserted right after the bottle-number column, in the same order as the
            // titles in UpdateTitleList, so both lists stay aligned.
            int posi = titleList.FindIndex(u => u.Equals(Lang.PS("瓶号")));
            if (posi >= 0)
            {
                // SPosi goes in as its string and the reagent positions go in as ints; the two
                // type indexes go in below as display names.
                valueList.Insert(posi + 1, SPosi);
                valueList.Insert(posi + 2, R1Posi);
                valueList.Insert(posi + 3, R2Posi);
                valueList.Insert(posi + 4, R3Posi);
                valueList.Insert(posi + 5, R4Posi);
                valueList.Insert(posi + 6, R5Posi);
                valueList.Insert(posi + 7, R6Posi);

                // SampleType and ContainType are indexes into the name arrays and must be 0 or 1
                // or this throws.
                valueList.Insert(posi + 8, SampleTypes[SampleType]);
                valueList.Insert(posi + 9, ContainTypes[ContainType]);
            }
        }

        public override void UpdateTitleList()
        {
            // Each insert shifts the later titles by one. Using posi+1 through posi+9 therefore
            // leaves the nine new titles in order directly after the bottle-number title.
            base.UpdateTitleList();
            // If the bottle-number title is missing, no extra columns are added to either list.
            int posi = titleList.FindIndex(u => u.Equals(Lang.PS("瓶号")));
            if (posi >= 0)
            {
                titleList.Insert(posi + 1, "S" + Lang.PS("位置"));
                titleList.Insert(posi + 2, "R1" + Lang.PS("位置"));
                titleList.Insert(posi + 3, "R2" + Lang.PS("位置"));
                titleList.Insert(posi + 4, "R3" + Lang.PS("位置"));
                titleList.Insert(posi + 5, "R4" + Lang.PS("位置"));
                titleList.Insert(posi + 6, "R5" + Lang.PS("位置"));
                titleList.Insert(posi + 7, "R6" + Lang.PS("位置"));
                titleList.Insert(posi + 8, Lang.PS("样本类型"));
                titleList.Insert(posi + 9, Lang.PS("容器类型"));
            }
        }
    }

    /// <summary>
    /// 预处理命令
    /// </summary>
    public class PTreatCmd
    {
        /// <summary>
        /// With Pms left null, Describ returns only Name, without a colon.
        /// </summary>
        public PTreatCmd()
        {
        }

        /// <summary>
        /// Because of params, calling PTreatCmd(1, "Wash") with no parameters stores an empty array
        /// rather than null. Describ then returns "Wash:", with a colon and no parameters.
        /// </summary>
        public PTreatCmd(int id,string name, params PTreatPms[] pms)
        {
            Name = name;
            Id = id;
            Pms = pms;
        }

        //命令名
        public string Name { get; set; }
        //命令Id
        public int Id { get; set; }
        //命令描述，如TIP吸液（吸样安抓手复位）
        public string Describ
        {
            get
            {
                // For example, Name "Wash" with the single parameter ("Speed", "2", "Fast")
                // produces "Wash:Speed=Fast,". The trailing comma is kept after the last
                // parameter.
                string pms = "";
                if (Pms != null)
                {
                    pms += ":";
                    for (int i = 0; i < Pms.Length; i++)
                        pms += Pms[i].Key + "=" + (Pms[i].ValueName != null ? Pms[i].ValueName : Pms[i].Value) + ",";
                }
                return Name + pms;
            }
        }
        //命令参数 ValueName选项名称
        public PTreatPms[] Pms { get; set; }
    }

    /// <summary>
    /// 预处理命令参数
    /// </summary>
    public class PTreatPms
    {
        /// <summary>
        /// ValueName stays null here, so Describ shows the raw Value.
        /// </summary>
        public PTreatPms(string key, string value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// When valueName is not null, Describ shows it instead of Value. The saved table keeps all
        /// three fields.
        /// </summary>
        public PTreatPms(string key, string value, string valueName)
        {
            Key = key;
            Value = value;
            ValueName = valueName;
        }

        //参数名
        public string Key { get; set; }
        //参数值  如果有ValueName则Value为列表序号
        public string Value { get; set; }
        //参数值转字符串
        public string ValueName { get; set; }
    }

    /// <summary>
    /// 预处理命令参数
    /// </summary>
    public class PTreatParamData
    {
        public PTreatParamData()
        {
        }
       
    }
}
