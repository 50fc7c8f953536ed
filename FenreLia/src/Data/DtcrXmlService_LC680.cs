/*
 * Extends the base detector table conversion with the detector settings held by DtcrUCData_LC680.
 * Writing lets the base class build its tables and then swaps the table named "<Name>
 * Detector-Params" for one holding the nine extra values. Reading lets the base class build a
 * model, copies it into a defaulted DtcrUCData_LC680 with Load, and then reads the nine values
 * from that same named table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SzDataService.Base;
using SzIDataService.Data;
using Util = SzDataService.Util;

namespace FenreLia.Data
{
    /// <summary>
    /// 检测器配置Xml
    /// </summary>
    public class DtcrXmlService_LC680 : DtcrXmlService
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public DtcrXmlService_LC680()
            : base()
        {
        }

        /// <summary>
        /// 转换UCData为DataTable
        /// </summary>	
        /// <param name="ucdata">方法数据</param>	
        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            // The base conversion runs before the type check, so a wrong model type still reaches
            // the base class, but its result is then dropped in favour of null.
            DataTable[] dts = base.ConvertUCDataToDataTable(ucdata);

            DtcrUCData_LC680 data = ucdata as DtcrUCData_LC680;

            if (data == null)
                return null;

            DataTable newDt = CreateParamsTable(ucdata.Name + " Detector-Params");
            // Values go in by position and must keep the column order of CreateParamsTable.
            newDt.Rows.Add(new object[] {
            data.Wave,
            data.Wave1,
            data.RistTime,
            data.OutputRange,
            data.Freq,
            data.IsEndOffLamp,
            data.IsSampleZero,
            data.ProgEnd,
            data.IsSingleWave
            });

            // Only a table with exactly this name is replaced; if the base array has none, the new
            // table is not added at all.
            for (int i = 0; i < dts.Length; i++)
            {
                if (dts[i].TableName == ucdata.Name + " Detector-Params")
                {
                    dts[i] = newDt;
                }
            }

            return dts;
        }

        /// <summary>
        /// 转换为数据model
        /// </summary>
        /// <param name="dts">数据表集合</param>
        /// <param name="name">文件名称</param>
        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                DtcrUCData_LC680 ucData = new DtcrUCData_LC680(this, name);
                ucData.Default();

                // Load copies the base model's fields into ucData before the detector values are
                // read on top of them.
                BaseUCData data = base.ConvertDataTableToUCData(dts, name);
                ucData.Load(data);

                // Looked up by the model's Name; a missing table leaves the detector values at
                // their defaults.
                DataTable dt = dts[ucData.Name + " Detector-Params"];
                if (dt != null)
                {
                    try
                    {
                        // Only the first row is read. An empty table throws here and is logged,
                        // and any values already read are kept.
                        ucData.Wave = (float)Util.CommUtil.ConvertRowToData(dt.Rows[0], "wave", typeof(float), ucData.Wave);
                        ucData.Wave1 = (float)Util.CommUtil.ConvertRowToData(dt.Rows[0], "wave1", typeof(float), ucData.Wave1);
                        ucData.RistTime = (float)Util.CommUtil.ConvertRowToData(dt.Rows[0], "risttime", typeof(float), ucData.RistTime);
                        ucData.OutputRange = (float)Util.CommUtil.ConvertRowToData(dt.Rows[0], "outputrange", typeof(float), ucData.OutputRange);
                        ucData.Freq = (int)Util.CommUtil.ConvertRowToData(dt.Rows[0], "freq", typeof(int), ucData.Freq);
                        ucData.IsEndOffLamp = (bool)Util.CommUtil.ConvertRowToData(dt.Rows[0], "isendofflamp", typeof(bool), ucData.IsEndOffLamp);
                        ucData.IsSampleZero = (bool)Util.CommUtil.ConvertRowToData(dt.Rows[0], "issamplezero", typeof(bool), ucData.IsSampleZero);
                        ucData.ProgEnd = (int)Util.CommUtil.ConvertRowToData(dt.Rows[0], "progend", typeof(int), ucData.ProgEnd);
                        ucData.IsSingleWave = (bool)Util.CommUtil.ConvertRowToData(dt.Rows[0], "issinglewave", typeof(bool), ucData.IsSingleWave);
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        log.Error(e.StackTrace);
                    }
                }

                return ucData;
            }
            catch (Exception e)
            {
                // Failures outside the detector block, including ones in the base conversion, make
                // the method return null.
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
            return null;
        }

        private DataTable CreateParamsTable(string name)
        {
            // Nine columns in the positional order that the writer relies on.
            DataTable dt = new DataTable(name);
            dt.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("wave",typeof(float)),
                new DataColumn("wave1",typeof(float)),
                new DataColumn("risttime",typeof(float)),
                new DataColumn("outputrange",typeof(float)),
                new DataColumn("freq",typeof(int)),
                new DataColumn("isendofflamp",typeof(bool)),
                new DataColumn("issamplezero",typeof(bool)),
                new DataColumn("progend",typeof(int)),
                new DataColumn("issinglewave",typeof(bool)),
            });

            return dt;
        }
    }
}
