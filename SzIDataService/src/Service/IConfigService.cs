/*
 * Declares the configuration store: instrument and control lists, per-instrument key/value
 * settings, per-control display numbers, column data, version lookups and language, plus saving
 * control data to a file. Most items pair a Query method that reads with an Update method that
 * writes back the same shape.
 */
using System.Collections.Generic;

using SzIDataService.Data;

namespace SzIDataService.Service {
    public interface IConfigService {
        /// <summary>
        /// 初始化配置是否存在
        /// </summary>
        bool InitConfigFileExist { get; }

        #region //设备接口
        void UpdateInstruData(List<InstruData> instrus);
        List<InstruData> QueryInstruData();
        #endregion

        #region //控件接口
        void UpdateCtrlData(List<CtrlData> ctrls);
        List<CtrlData> QueryCtrlData();
        #endregion

        MethodData QueryDataFile(string filePath);
        string QueryVersionName(string id);
        string QueryConfigValue(string key);
        List<VersionUpdateData> QueryVersionUpdate(string version);

        void UpdateLanguage(int language);
        /// <summary>
        /// Control ids and their data are passed as two separate arrays.
        /// </summary>
        void SaveIcSsFile(string filePath, string[] ctrlIds, BaseUCData[] ucDatas);

        string QueryInstruSet(string instruId, string key);
        void UpdateInstruSet(string instruId, string key, string value);

        List<int> QueryCtrlDisplay(string ctrlId);
        void UpdateCtrlDisplay(string ctrlId, List<int> displayNos);

        List<ColumnData> QueryColumnDatas();
        void UpdateColumnDatas(List<ColumnData> datas);

        string QueryINIConfigValue(string key);
    }
}
