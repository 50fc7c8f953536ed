/*
 * Converts autosampler parameters into a one-table DataTable array and back again. Saving builds
 * the schema in CreateParamsTable and adds a single row taken from the data object. Loading
 * creates a new data object bound to this service and applies Default. It then takes each field
 * from the matching named column of the first row, passing the field's current value as the last
 * argument. The column names in CreateParamsTable and the names read in ConvertDataTableToUCData
 * must be spelled the same, or a saved value is not found on load. Load errors are written to the
 * log and not thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Xsl;
using System.Xml.Serialization;
using SzUtil;
using SelbeRo.Common;
using SzIDataService.Service;
using SzDataService.Util;
using SzIDataService.Data;

namespace SzCtrlWelratra.Data
{
    /// <summary>
    /// Stores the autosampler parameters as a single-row table named "&lt;name&gt; Sampler-Params".
    /// </summary>
    public class ASmplXmlService_Welratra : ICtrlService
    {
        /// <summary>
        /// One logger for all instances, named after the declaring type; only the load path writes
        /// to it.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        public ASmplXmlService_Welratra()
        {
        }

        public DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            // Input that is not ASmplUCData_Welratra yields null, not an empty array, so callers
            // must check for null.
            ASmplUCData_Welratra params2 = ucdata as ASmplUCData_Welratra;
            if (params2 == null)
                return null;

            // Loading looks the table up under the same Name-plus-suffix, so data saved under one
            // Name is found only by that Name.
            DataTable dts = CreateParamsTable(ucdata.Name+" Sampler-Params");
            // Values must follow the column order of CreateParamsTable.
            dts.Rows.Add(new object[]{params2.SyringSpec, params2.VialSensorDepth, params2.AirSegment, params2.LiquidWaitTime,
                params2.TransferSegment, params2.ExtraVolume, params2.ImpulseLength, params2.SampleLoopVolume, params2.SyringType,
                params2.UseVialSensor
            });
            
            // The result always holds exactly one table.
            return new DataTable[]{dts};
        }

        public BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                ASmplUCData_Welratra qUCdata = new ASmplUCData_Welratra(this, name);
                // Default runs before any reading, so a field whose column is missing or fails to
                // convert keeps its default.
                qUCdata.Default();

                // The string indexer of DataTableCollection returns null for an unknown table
                // name, and the next line handles that case.
                DataTable params2 = dts[name + " Sampler-Params"];
                if (params2 != null)
                {
                    try
                    {
                        // Only the first row is read; all fields are read in one try, so a failure
                        // leaves the remaining fields at their defaults.
                        qUCdata.SyringSpec = (int)CommUtil.ConvertRowToData(params2.Rows[0], "syringSpec", typeof(int), qUCdata.SyringSpec);
                        // Each cast must match the typeof passed alongside it, because unboxing an
                        // object to a different value type throws.
                        qUCdata.VialSensorDepth = (int)CommUtil.ConvertRowToData(params2.Rows[0], "vialSensorDepth", typeof(int), qUCdata.VialSensorDepth);
                        qUCdata.AirSegment = (float)CommUtil.ConvertRowToData(params2.Rows[0], "airSegment", typeof(float), qUCdata.AirSegment);
                        qUCdata.LiquidWaitTime = (int)CommUtil.ConvertRowToData(params2.Rows[0], "liquidWaitTime", typeof(int), qUCdata.LiquidWaitTime);
                        qUCdata.TransferSegment = (float)CommUtil.ConvertRowToData(params2.Rows[0], "transferSegment", typeof(float), qUCdata.TransferSegment);
                        qUCdata.ExtraVolume = (float)CommUtil.ConvertRowToData(params2.Rows[0], "extraVolume", typeof(float), qUCdata.ExtraVolume);
                        qUCdata.ImpulseLength = (int)CommUtil.ConvertRowToData(params2.Rows[0], "impulseLength", typeof(int), qUCdata.ImpulseLength);
                        qUCdata.SampleLoopVolume = (int)CommUtil.ConvertRowToData(params2.Rows[0], "sampleLoopVolume", typeof(int), qUCdata.SampleLoopVolume);
                        qUCdata.SyringType = (int)CommUtil.ConvertRowToData(params2.Rows[0], "syringType", typeof(int), qUCdata.SyringType);
                        qUCdata.UseVialSensor = (bool)CommUtil.ConvertRowToData(params2.Rows[0], "useVialSensor", typeof(bool), qUCdata.UseVialSensor);
                    }
                    catch (Exception ex)
                    {
                        // Message and stack trace are logged on separate lines.
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }

                }

                // A missing params table still yields an object holding defaults; null is returned
                // only when construction itself fails.
                return qUCdata;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }

            return null;
        }


        /// <summary>
        /// Each column's name and type make up the saved schema and the load keys; for example,
        /// useVialSensor is bool, so the value saved there must be a bool.
        /// </summary>
        private DataTable CreateParamsTable(string name)
        {
            DataTable dt = new DataTable(name);
            dt.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("syringSpec", typeof(int)),
                new DataColumn("vialSensorDepth", typeof(int)),
                new DataColumn("airSegment", typeof(float)),
                new DataColumn("liquidWaitTime", typeof(int)),
                new DataColumn("transferSegment", typeof(float)),
                new DataColumn("extraVolume", typeof(float)),
                new DataColumn("impulseLength", typeof(int)),
                new DataColumn("sampleLoopVolume", typeof(int)),
                new DataColumn("syringType", typeof(int)),
                new DataColumn("useVialSensor", typeof(bool)),
            });
            return dt;
        }

    }
}
