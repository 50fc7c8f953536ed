/*
 * One channel of a controller: its parent and id are fixed at construction, while its manager and
 * readings are settable.
 */
using CyroDor.Win;

namespace CyroDor
{
    public class WinSignal
    {
        protected WinCtrl parent;
        protected string id;

        public WinSignal(WinCtrl parent, string id)
        {
            this.parent = parent;
            this.id = id;
        }

        /// <summary>
        /// WinCtrl.IsSampling and IsBaseTest skip channels whose InsManage is null.
        /// </summary>
        public IWinInstruManage InsManage { get; set; }
        public WinCtrl Parent
        {
            get { return parent; }
        }

        public string Id
        {
            get { return id; }
        }

        public float Signal { get; set; }
        public int DataId { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public float Freq { get; set; }
       
    }
}
