using System;
using System.Windows.Forms;
namespace SzCtrlTest
{
    /// <summary>
    /// Pump模拟类，用于测试
    /// </summary>
    public class Pump_Test : SzCtrlLC10tv2_10.Pump_LC10tv2_10
    {
        /// <param name="product">泵厂家型号</param>
        public Pump_Test(string id, string name, String product, byte hwc,
            SelbeRo.Communicate.Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
        }


    }
}
