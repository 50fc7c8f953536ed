/*
 * Plain holder of autosampler flags and a tray type string: prep mode, installed tray cooling, SSV
 * and ISS. It has no logic.
 */
namespace SzCtrlSpark.Data
{
    public class SysInfo
    {
        public SysInfo()
        {
        }
        public bool IsPrepMode
        {
            get;
            set;
        }
        public bool IsInstalledTrayCooling
        {
            get;
            set;
        }
        public bool IsInstalledSSV
        {
            get;
            set;
        }
        public bool IsInstalledISS
        {
            get;
            set;
        }
        public string TrayType
        {
            get;
            set;
        }
    }
}
