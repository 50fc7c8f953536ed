/*
 * Configuration manager that hands the config service to its base unchanged and, for each
 * instrument passed to AddInstruManage, stores an InstruManage_DorneDor built from that instrument
 * and this manager.
 */
using System.Collections.Concurrent;
using log4net;
using System.Reflection;
using System.Windows.Forms;
using SelbeRo.Common;
using SzIDataService.Service;
using SelbeRo.Manage;
using CyroDor;
using ZenbeDorAll;
using ZenbeDorDorneDor.Manage;

namespace ZenbeDorDorneDor
{
    public class ConfigManage_DorneDor : ConfigManage_All
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ConfigManage_DorneDor(IConfigService configService)
            :base(configService)
        {
        }

        public override void AddInstruManage(MyInstru instru)
        {
            // Passing this lets the new instrument manager reach back to the configuration that
            // owns it.
            this.instruManages.Add(new InstruManage_DorneDor(instru, this));
        }
    }
}
