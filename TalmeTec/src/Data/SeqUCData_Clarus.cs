/*
 * Sequence data for the autosampler module, adding the inlet and three wash counts to each
 * sequence entry. SeqUCData_Clarus reloads its list through the control service. Its NewSeqData
 * override makes every entry created through it a SeqData_Clarus. SeqData_Clarus extends the base
 * entry, and its value and title lists gain four matching items appended after the base ones.
 */
using System.Data;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;

/*
 * 驱    动: DataService/Clarus
 * 控 件 号: Clarus/ASmplClarus/SeqUCData
 * 创建日期: 20190607
 * 功能描述: 自动进样器模块序列管理类
 */

namespace TalmeTec.Data
{
    /// <summary>
    /// 序列界面数据类
    /// </summary>
    public class SeqUCData_Clarus : SeqUCData
    {
        /// <summary>
        /// Everything is passed to the base. This class adds no state of its own.
        /// </summary>
        public SeqUCData_Clarus(ICtrlService ctrlService, string name) : base(ctrlService, name){}


        public override void LoadUCData(DataSet ds) {
            // A null or differently typed result makes the cast give null, and the next line
            // throws NullReferenceException.
            var ucdata = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as SeqUCData_Clarus;
            // The list reference is taken over, not copied, and infoStr is rebuilt only after it
            // is replaced.
            this.SeqList = ucdata.SeqList;

            infoStr = this.UpdateInfoStr();
        }

        public override SeqData NewSeqData(SeqData data) {
            // Wraps the given entry in a SeqData_Clarus through its copy constructor, so the
            // returned entry carries the four Clarus fields.
            return new SeqData_Clarus(data);
        }
    }

    /// <summary>
    /// 序列数据结构(新通道)
    /// </summary>
    public class SeqData_Clarus : SeqData
    {
        public SeqData_Clarus() { }

        /// <summary>
        /// The four Clarus fields are not set here, so they start at 0 unless Default or a later
        /// assignment sets them.
        /// </summary>
        public SeqData_Clarus(SeqData data) : base(data) {
        }

        /// <summary>
        /// 进样口
        /// 0:A端, 1:B端
        /// </summary>
        public int Inlet { get; set; }
        /// <summary>
        /// 前清洗(Solv)
        /// 范围:0、1、2
        /// </summary>
        public int PreSolventWashes { get; set; }
        /// <summary>
        /// 前清洗(Samp)
        /// 范围:0、1、2
        /// </summary>
        public int PreSampleWashes { get; set; }
        /// <summary>
        /// 后清洗(Solv)
        /// 范围:0、1、2
        /// </summary>
        public int PostSolventWashes { get; set; }

        /// <summary>
        /// Base defaults run first, and then the four Show flags are turned off after them. The
        /// inlet starts at A, with no pre-solvent wash and two each of the other washes.
        /// </summary>
        public override void Default() {
            base.Default();
            Inlet = 0;
            PreSolventWashes = 0;
            PreSampleWashes = 2;
            PostSolventWashes = 2;
            ShowIsAnalyTimeSetByPumpGradTime = false;
            ShowWeight = false;
            ShowDilute = false;
            ShowConstantVolume = false;
        }

        /// <summary>
        /// The four values follow the base values in the same order as the four titles in
        /// UpdateTitleList. The two lists must stay aligned by position.
        /// </summary>
        public override void UpdateValueList() {
            base.UpdateValueList();
            // Only 0 shows as "A". Any other value, not just 1, shows as "B".
            valueList.Add(Inlet == 0 ? "A" : "B");
            valueList.Add(PreSolventWashes);
            valueList.Add(PreSampleWashes);
            valueList.Add(PostSolventWashes);
        }

        public override void UpdateTitleList() {
            base.UpdateTitleList();
            titleList.Add(Lang.PS("进样口"));
            titleList.Add(Lang.PS("前清洗") + "(Solv)");
            titleList.Add(Lang.PS("前清洗") + "(Samp)");
            titleList.Add(Lang.PS("后清洗") + "(Solv)");
        }
    }
}
