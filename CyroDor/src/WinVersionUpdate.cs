/*
 * A version entry with a number, a version and two update texts, as returned by
 * IWinConfigManage.GetVersionUpdate.
 */
using System;

namespace CyroDor
{
    public class WinVersionUpdate
    {
        public WinVersionUpdate()
        {
        }

        public string VersionNo { get; set; }
        public string Version { get; set; }
        public string UpdateInfo { get; set; }
        public string UpdateInfo1 { get; set; }
    }
}
