/*
 * Plain holders for four pre-treatment module parameter blocks: tip probe, inflation pump, collect
 * bottle and collect probe. The sampler fills them from device answers and sends them in writes.
 * Each ToString uses reflection to list every public property as Name=value, joined by commas.
 */
using System.Linq;

namespace SzCtrlQ2000
{
    /// <summary>
    /// 提针集成模组参数(查询/设置), in the order of the protocol's parameter block
    /// </summary>
    public class PTreatParamProbe
    {
        /// <summary>
        /// Four air volumes plus in and out, then per-position X, Y, top and bottom values for
        /// eight probe positions, then ThrowPos.
        /// </summary>
        public int AirSuckSamp { get; set; }
        public int AirDrain { get; set; }
        public int AirWash { get; set; }
        public int AirSuckRea { get; set; }
        public int In { get; set; }
        public int Out { get; set; }
        /// <summary>
        /// The eight positions are Tip, Add, RD1, RD2, SD0, SD1, Throw and DiAdd, repeated in that
        /// order by each group.
        /// </summary>
        public int XPosTip { get; set; }
        public int XPosAdd { get; set; }
        public int XPosRD1 { get; set; }
        public int XPosRD2 { get; set; }
        public int XPosSD0 { get; set; }
        public int XPosSD1 { get; set; }
        public int XPosThrow { get; set; }
        public int XPosDiAdd { get; set; }
        public int YPosTip { get; set; }
        public int YPosAdd { get; set; }
        public int YPosRD1 { get; set; }
        public int YPosRD2 { get; set; }
        public int YPosSD0 { get; set; }
        public int YPosSD1 { get; set; }
        public int YPosThrow { get; set; }
        public int YPosDiAdd { get; set; }
        /// <summary>
        /// TopPosTip and TopPosAdd have no panel field, so writes carry them over from the last
        /// block read.
        /// </summary>
        public int TopPosTip { get; set; }
        public int TopPosAdd { get; set; }
        public int TopPosRD1 { get; set; }
        public int TopPosRD2 { get; set; }
        public int TopPosSD0 { get; set; }
        public int TopPosSD1 { get; set; }
        public int TopPosThrow { get; set; }
        public int TopPosDiAdd { get; set; }
        /// <summary>
        /// Bottom positions cover all eight places, including Tip and Add.
        /// </summary>
        public int BottomodPosTip { get; set; }
        public int BottomodPosAdd { get; set; }
        public int BottomodPosRD1 { get; set; }
        public int BottomodPosRD2 { get; set; }
        public int BottomodPosSD0 { get; set; }
        public int BottomodPosSD1 { get; set; }
        public int BottomodPosThrow { get; set; }
        public int BottomodPosDiAdd { get; set; }
        /// <summary>
        /// Single value after the per-position groups.
        /// </summary>
        public int ThrowPos { get; set; }

        public override string ToString()
        {
            // Covers every public property through reflection, so a property added later appears
            // in the log text without changes here.
            return string.Join(",", GetType().GetProperties().Select(u => u.Name + "=" + u.GetValue(this, null)));
        }
    }

    /// <summary>
    /// 打气模组参数, in the order of the protocol's parameter block
    /// </summary>
    public class PTreatParamPu
    {
        public int XPos { get; set; }
        public int YPos { get; set; }
        public int BeginPressPos { get; set; }
        public int EndPressPos { get; set; }
        /// <summary>
        /// X2Pos to Y3Pos have no panel field and are kept from the last block read.
        /// </summary>
        public int X2Pos { get; set; }
        public int Y2Pos { get; set; }
        public int X3Pos { get; set; }
        public int Y3Pos { get; set; }

        public override string ToString()
        {
            return string.Join(",", GetType().GetProperties().Select(u => u.Name + "=" + u.GetValue(this, null)));
        }
    }

    /// <summary>
    /// 收集瓶组件参数, in the order of the protocol's parameter block
    /// </summary>
    public class PTreatParamCb
    {
        /// <summary>
        /// Six X values, then the matching six Y values in the same place order.
        /// </summary>
        public int CollectPosX { get; set; }
        public int WashPosX { get; set; }
        public int OutPosX { get; set; }
        public int DiOutPosX { get; set; }
        public int RecImPosX { get; set; }
        public int WasteToWashPosX { get; set; }
        public int CollectPosY { get; set; }
        public int WashPosY { get; set; }
        public int OutPosY { get; set; }
        public int DiOutPosY { get; set; }
        public int RecImPosY { get; set; }
        public int WasteToWashPosY { get; set; }

        public override string ToString()
        {
            return string.Join(",", GetType().GetProperties().Select(u => u.Name + "=" + u.GetValue(this, null)));
        }
    }

    /// <summary>
    /// 收集针参数, in the order of the protocol's parameter block
    /// </summary>
    public class PTreatParamCp
    {
        /// <summary>
        /// Three place positions, then a height for each of them.
        /// </summary>
        public int InPos { get; set; }
        public int OutPos { get; set; }
        public int WashPos { get; set; }
        public int InCupdownPos { get; set; }
        public int OutHighPos { get; set; }
        public int WashHighPos { get; set; }

        /// <summary>
        /// Same reflection-based Name=value listing as the other blocks.
        /// </summary>
        public override string ToString()
        {
            return string.Join(",", GetType().GetProperties().Select(u => u.Name + "=" + u.GetValue(this, null)));
        }
    }
}
