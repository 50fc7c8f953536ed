/*
 * Supplies the screen data for this controller type: the frequencies the user can pick and the
 * default frequency applied on reset.
 */
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzCtrlLC10tv3.Data
{
    /// <summary>
    /// 控制器界面数据。
    /// </summary>
    public class WorksiteUCData_LC10tv3 : WorksiteUCData
    {
        /// <summary>
        /// 构造。
        /// </summary>
        /// <param name="ctrlService"></param>
        /// <param name="name"></param>
        public WorksiteUCData_LC10tv3(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            // These are the only values offered; each fits in the single byte that WSiteWriteFreq
            // sends.
            this.Freqs = new int[] { 10, 20, 40, 50, 80, 100 };
        }

        /// <summary>
        /// 默认值
        /// </summary>
        public override void Default()
        {
            base.Default();

            // Runs after base.Default() so this value replaces whatever the base sets; 40 matches
            // the controller's starting freq.
            this.Freq = 40;
        }
    }
}
