/*
 * Converts text from plain strings, XML child nodes and DataRow cells into typed values, and logs
 * and returns a caller-supplied default whenever conversion fails. It also builds text-only XML
 * elements and adds empty tables to a DataSet. ConvertNode hands the XML text to
 * ConvertParseValue. ConvertRowToData has its own type chain, which treats nulls and unlisted
 * types differently.
 */
using System;
using System.Linq;
using log4net;
using System.Reflection;
using System.Data;
using System.Xml;

namespace SzDataService.Util
{
    public class CommUtil
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <param name="str"></param>
        /// <param name="def"></param>
        /// <param name="type">暂时支持类型(int,long,float,double,short,byte,DateTime,bool,string)</param>
        /// <returns></returns>
        public static object ConvertParseValue(string str, object def, Type type)
        {
            // A null str is parsed as the empty string, so numeric types throw and fall back to
            // def, while bool yields false.
            string value = "";
            if (str != null)
                value = str;
            // DateTime parses the raw str, so a null input throws there and also returns def.
            try
            {
                // Numeric parsing uses the current culture; for example "12" as int gives 12,
                // while "abc" is logged and gives def.
                if (type == typeof(int))
                    return int.Parse(value);
                else if (type == typeof(long))
                    return long.Parse(value);
                else if (type == typeof(float))
                    return float.Parse(value);
                else if (type == typeof(double))
                    return double.Parse(value);
                else if (type == typeof(short))
                    return short.Parse(value);
                else if (type == typeof(byte))
                    return byte.Parse(value);
                else if (type == typeof(bool))
                    return (value.ToUpper().Equals("TRUE")) ? true : false;
                else if (type == typeof(DateTime))
                    return DateTime.Parse(str);
                // A type outside the chain returns the text itself, which is empty for a null
                // input.
                return value;
            }
            catch (Exception e)
            {
               // Each failure is logged with its input and target type, and def is returned
               // instead of throwing.
               log.Error(str + "->" + type + "错误,原因：" + e.Message);
               log.Error(e.StackTrace);
            }
            return def;
        }

        public static void TrimTables(DataSet ds, params string[] tablenames)
        {
            // Adds an empty table for each name the DataSet lacks, so later lookups by those names
            // return a table instead of null; tables already present are left as they are.
            for (int i = 0; i < tablenames.Length;i++ )
                if (ds.Tables[tablenames[i]] == null)
                {
                    ds.Tables.Add(tablenames[i]);
                }
        }
       

        public static object ConvertNode(XmlNode node, string nodeName, object def, Type type)
        {
            // If no child node matches nodeName, def is returned.
            XmlNode child = node.SelectSingleNode(nodeName);
            if (child == null)
                return def;
            // InnerText joins the text of all descendants, and that text is converted with the
            // same default.
            return ConvertParseValue(child.InnerText, def, type);
        }

        public static XmlElement NewNode(XmlDocument doc, string nodeName, object value)
        {
            XmlElement element = doc.CreateElement(nodeName);
            // A null value leaves the element without text; any other value is stored in its
            // ToString form.
            if (value != null)
                element.InnerText = value+"";
            return element;
        }

        /// <summary>
        /// 从数据行中取出相应key关键字的value值，然后修改成相应类型的数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="key"></param>
        /// <param name="type">暂时支持类型(int,long,float,double,short,byte,bool,string,DateTime)</param>
        /// <param name="def"></param>
        /// <returns></returns>
        public static object ConvertRowToData(DataRow row, string key, Type type, object def)
        {
            // A missing column gives def without logging.
            if (row.Table.Columns.Contains(key) == false)
                return def;
           // DBNull becomes a null string, so most parses throw and return def, string returns
           // null, and float? returns null rather than def.
           string valueStr=row[key] is DBNull? null: row[key] + "";
           try
           {
               // Unlike ConvertParseValue, a type outside this chain falls through to def rather
               // than returning the text, and a null bool cell throws in ToUpper and also ends as
               // def.
               if (type == typeof(int))
                   return int.Parse(valueStr);
               else if (type == typeof(long))
                   return long.Parse(valueStr);
               else if (type == typeof(float) || (type == typeof(float?) && valueStr!=null))
                   return float.Parse(valueStr);
               else if (type == typeof(float?) && valueStr == null)
                   return null;
               else if (type == typeof(double))
                   return double.Parse(valueStr);
               else if (type == typeof(short))
                   return short.Parse(valueStr);
               else if (type == typeof(byte))
                   return byte.Parse(valueStr);
               else if (type == typeof(bool))
                   return (valueStr.ToUpper().Equals("TRUE")) ? true : false;
               else if (type == typeof(string))
                   return valueStr;
               else if (type == typeof(DateTime))
                   return DateTime.Parse(valueStr);
           }
           catch (Exception err)
           {
               log.Error("key=" + key + " value="+valueStr+" type="+type +" error:"+err.Message);
               log.Error(err.StackTrace);
           }
           return def;
        }    
    }
}
