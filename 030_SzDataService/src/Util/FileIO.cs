using System;
using System.Text;
using System.Runtime.InteropServices;
using log4net;
using System.Reflection;

namespace SzDataService.Util
{
    /// <summary>
    /// ini文件基本操作
    /// </summary>
    public class FileIO
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        [DllImport("kernel32",EntryPoint="WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section,string key,string val, 
 
       string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern long GetPrivateProfileString(string section, string key,string def,System.Text.StringBuilder retVal,
 
 
        int size,string filePath);
      
        private string icFilePath="";
        public string IcFilePath
        { 
            get
            {
                return this.icFilePath;
            }
        }
        public FileIO(string filePath)
        {
            icFilePath = filePath;
        }

        /// <summary>
        /// 读取ini文件的信息
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        public string ReadValue(string section,string key,string def)
        {
            try
            {
                System.Text.StringBuilder temp = new System.Text.StringBuilder(1024);
                // The result is limited to 1024 characters. When the key is missing the API copies
                // def, which is then trimmed along with normal values.
                GetPrivateProfileString(section, key,def, temp, 1024, icFilePath);
                return temp.ToString().Trim();
            }
            catch (Exception e)
            {
               log.Error(e.Message);
               log.Error(e.StackTrace);
               // The exception is logged here and rethrown with only its message, so the original
               // stack trace is not carried to the caller.
               throw new Exception(e.Message);
            }
        }

        public void WriteValue(string section, string key, object value)
        {
            try
            {
                // Passing null as the value makes the API delete the key from the section.
                long i = WritePrivateProfileString(section, key, (value!=null)?value.ToString():null, icFilePath);
             }
            catch (Exception e)
            {
               log.Error(e.Message);
               log.Error(e.StackTrace);
               throw new Exception(e.Message);
            }
        }
    }
}
