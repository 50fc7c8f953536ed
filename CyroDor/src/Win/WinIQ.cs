/*
 * Plain data records with no logic. WinIQ describes a qualification file, three types hold
 * installation, maintenance and performance entries for a controller, and three hold running
 * counters for a pump, a detector and a sampler. IWinIdentifyManage reads and writes all of them
 * by CtrlId.
 */
using System;

namespace CyroDor.Win
{
    public class WinIQ
    {
        public WinIQ() { }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string Version { get; set; }
        public long Size { get; set; }
        /// <summary>
        /// Any DateTime property left unset holds DateTime.MinValue, the type's default.
        /// </summary>
        public DateTime UpdateTime { get; set; }
        public string Comment { get; set; }
        public bool Pass { get; set; }
    }

    public class WinGLPInstall
    {
        public WinGLPInstall() { }
        /// <summary>
        /// Id is a string, matching the string[] ids that the delete methods of IWinIdentifyManage
        /// take.
        /// </summary>
        public string Id { get; set; }
        public DateTime Time { get; set; }
        public string CtrlId { get; set; }
        public string Content { get; set; }
        public string Oper { get; set; }
    }

    /// <summary>
    /// WinGLPMaintain and WinGLPPerform have the same properties and differ only in type.
    /// </summary>
    public class WinGLPMaintain
    {
        public WinGLPMaintain() { }
        public string Id { get; set; }
        public DateTime Time { get; set; }
        public string CtrlId { get; set; }
        public string Content { get; set; }
        public string Reason { get; set; }
        public string Result { get; set; }
        public string Oper { get; set; }
    }

    public class WinGLPPerform
    {
        public WinGLPPerform() { }
        public string Id { get; set; }
        public DateTime Time { get; set; }
        public string CtrlId { get; set; }
        public string Content { get; set; }
        public string Reason { get; set; }
        public string Result { get; set; }
        public string Oper { get; set; }
    }

    public class WinGLPPump
    {
        public WinGLPPump() { }
        public string CtrlId { get; set; }
        /// <summary>
        /// The totals are doubles, so they can hold fractional values.
        /// </summary>
        public double AllRunSec { get; set; }
        public double AllVolume { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    public class WinGLPDetector
    {
        public WinGLPDetector() { }
        public string CtrlId { get; set; }
        public double AllRunSec { get; set; }
        public int AllLampOnCount { get; set; }
        public double AllLampOnSec { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    public class WinGLPSampler
    {
        public WinGLPSampler() { }
        public string CtrlId { get; set; }
        public int AllSmplCount { get; set; }
        public int DaySmplCount { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
