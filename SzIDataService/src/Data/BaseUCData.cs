using System;
using System.Data;
using SzIDataService.Service;

namespace SzIDataService.Data
{
    /// <summary>
    /// UserControl对应的数据基类
    /// </summary>
    public class BaseUCData
    {
        #region 成员


        /// <summary>
        /// 仪器控制服务
        /// </summary>
        protected ICtrlService ctrlService;

        /// <summary>
        /// 内容字符串
        /// </summary>
        protected string infoStr;

        /// <summary>
        /// 信息标题
        /// </summary>
        protected string infoTitle;

        /// <summary>
        /// 名称Id
        /// </summary>
        protected string name = null;
        #endregion

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public BaseUCData()
        {
        }

        /// <summary>
        /// 非默认构造函数
        /// </summary>
        /// <param name="ctrlService">仪器控制服务</param>
        /// <param name="name">对应控制器名称</param>
        public BaseUCData(ICtrlService ctrlService, string name)
        {
            // Both fields stay null when the default constructor is used, so SaveToDataTables and
            // LoadUCData throw for such instances.
            this.ctrlService = ctrlService;
            this.name = name;
        }
        #endregion

        #region  基本方法
        /// <summary>
        /// 设置默认控制器信息
        /// </summary>
        public virtual void Default()
        {
        }
        /// <summary>
        /// 名字
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// 信息字符串
        /// </summary>
        public string InfoStr { get { return infoStr; } }
        /// <summary>
        /// 更新信息
        /// </summary>
        /// <returns>信息字符串</returns>
        public virtual string UpdateInfoStr()
        {
            return "";
        }
        /// <summary>
        /// 将Udata转换成DataTable(用在方法保存)
        /// </summary>
        /// <returns>DataTable数组结果</returns>
        public virtual DataTable[] SaveToDataTables()
        {
            // Guard so a missing service gives a clear message instead of a
            // NullReferenceException.
            if (ctrlService == null)
                throw new Exception("ctrlService is null");
            // InfoStr is refreshed before conversion so the saved tables carry the current summary
            // text.
            infoStr = UpdateInfoStr();
            return ctrlService.ConvertUCDataToDataTable(this);
        }
        /// <summary>
        /// 将DataTable赋值后转换成数据
        /// </summary>
        /// <param name="ds">DataSet</param>
        public virtual void LoadUCData(DataSet ds)
        {
            if (ctrlService == null)
                throw new Exception("ctrlService is null");
            // The service builds a separate instance; this base version keeps only its summary
            // text and never copies its values into this object.
            BaseUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name);
            // If the service returns null for this name, this call throws NullReferenceException.
            infoStr = ucData.UpdateInfoStr();
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="ucData">BaseUCData</param>
        public virtual void Load(BaseUCData ucData)
        {
        }


        #endregion


    }
}
