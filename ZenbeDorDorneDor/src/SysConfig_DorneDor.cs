/*
 * System configuration that, after the base class loads its settings from the database or from
 * XML, sets configManage to a ConfigManage_DorneDor backed by the matching config service.
 */
using log4net;
using System.Reflection;
using SelbeRo;
using SelbeRo.Common;
using SelbeRo.Manage;
using SzIDataService.Service;
using SzDataService.Base;
using SzDataService.Base.DB;

namespace ZenbeDorDorneDor
{
    public class SysConfig_DorneDor : SysConfig
    {
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SysConfig_DorneDor()
        {
        }

        protected override void FromDB()
        {
            base.FromDB();
            // This runs after the base load, so this assignment is the value that remains.
            configManage = new ConfigManage_DorneDor(new ConfigDbService());
        }

        protected override void FromXml()
        {
            base.FromXml();
            configManage = new ConfigManage_DorneDor(new ConfigXmlService());
        }
    }
}
