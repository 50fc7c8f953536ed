/*
 * Holds one channel's data-rate setting and turns it into info text: a bracketed section line, an
 * angle-bracketed group line, then one label|value line whose label and unit depend on
 * DataRateMode.
 */
namespace TalmeTec.Data {
    public class ChannelData {
        /// <summary>
        /// Values of DataRateMode: 0 = by peak width, Normal = in Hz.
        /// </summary>
        public static class DataRateModes {
            public const int Normal = 1;
        }

        public int DataRateMode { get; set; }

        public float DataRate { get; set; }
        public float[] DataRatesByPeak = new float[] { 1.6F };
        public float[] DataRatesBySample = new float[] { 50F, 25F, 12.5F, 6.25F, 3.125F, 1.5625F };

        /// <summary>
        /// The default rate of 12.5 is the third entry of DataRatesBySample, which fits mode 1,
        /// where DataRate is read in Hz.
        /// </summary>
        public void Default() {
            this.DataRateMode = 1;
            this.DataRate = 12.5F;
        }

        public string UpdateInfoStr() {
            string info;
            info = "【" + SzUtil.Lang.PS("通道") + "】\r\n";
            info = info + "<" + SzUtil.Lang.PS("采样速率") + ">\r\n";
            // A mode other than 0 or 1 adds no rate line, so the text then holds only the two
            // header lines.
            if (this.DataRateMode == 0) info = info + SzUtil.Lang.PS("基线峰宽") + "|" + this.DataRate + " W\r\n";
            else if (this.DataRateMode == 1) info = info + SzUtil.Lang.PS("采样速率") + "|" + this.DataRate + " Hz\r\n";
            return info;
        }
    }
}
