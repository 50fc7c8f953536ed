/*
 * Builds the program's folder and file paths once, when the class is first used, and holds picture
 * file names and control id strings. Each path is written with "\" and passed through P, which
 * turns every "\" into the running system's separator. Static readonly fields are set in the order
 * they are written, so each field must stay below the fields it is built from (DIR_APP, then
 * DIR_DATA, then the folders under it). If a field were moved above the field it uses, it would
 * read null; string concatenation treats null as empty, so the result would quietly become a
 * relative path.
 */
using System.IO;
using System.Windows.Forms;

namespace SzUtil
{
    /// <summary>
    /// Folders and files under the program folder, picture file names and control ids.
    /// Folders end in "\" (the system's separator: GDI+ on Mono reads no "\" paths); control ids are
    /// stored in configurations, so keep them unchanged.
    /// </summary>
    public static class Constant
    {
        // The program folder (Application.StartupPath of a program; also right under a test host).
        public static readonly string DIR_APP = System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        /// <summary>
        /// DIR_APP has its trailing separators trimmed, so appending "\\Data\\" leaves exactly one
        /// separator between the parts. For example, on Linux a BaseDirectory of "/opt/app/"
        /// becomes "/opt/app", then "/opt/app\Data\", and P turns that into "/opt/app/Data/".
        /// </summary>
        public static readonly string DIR_DATA = P(DIR_APP + "\\Data\\");
        /// <summary>
        /// DIR_DATA has already been passed through P and ends in the system separator. P is
        /// applied again to the whole string, but it only changes the "\" characters just added, so
        /// "&lt;DIR_DATA&gt;IC\" becomes "&lt;DIR_DATA&gt;IC/" on Linux.
        /// </summary>
        public static readonly string FILE_DIR_IC = P(DIR_DATA + "IC\\");
        public static readonly string FILE_DIR_SS = P(DIR_DATA + "SS\\");
        public static readonly string FILE_DIR_MTD = P(DIR_DATA + "MTD\\");
        public static readonly string FILE_DIR_CDF = P(DIR_DATA + "CDF\\");
        public static readonly string FILE_DIR_SST = P(DIR_DATA + "SST\\");
        public static readonly string FILE_DIR_WS = P(DIR_DATA + "WS\\");
        public static readonly string FILE_DIR_CAL = P(DIR_DATA + "CAL\\");
        /// <summary>
        /// Export, Config, Resources and User sit directly under DIR_APP, not under DIR_DATA. Each
        /// leading "\" joins its folder name to DIR_APP, which ends in no separator.
        /// </summary>
        public static readonly string FILE_DIR_EXPORT = P(DIR_APP + "\\Export\\");
        public static readonly string FILE_DIR_CONFIG = P(DIR_APP + "\\Config\\");
        public static readonly string FILE_DIR_ICON = P(DIR_APP + "\\Resources\\Icon\\");
        public static readonly string FILE_DIR_CTRL = P(DIR_APP + "\\Resources\\Ctrl\\");
        public static readonly string FILE_DIR_INS = P(DIR_APP + "\\Resources\\Ins\\");
        public static readonly string USER_FILE_DIR_INS = P(DIR_APP + "\\User\\Ins\\");
        public static readonly string USER_FILE_DIR_SIGN = P(DIR_APP + "\\User\\Sign\\");
        /// <summary>
        /// No P call is needed here: FILE_DIR_CONFIG already ends in the system separator, and the
        /// file name contains no "\".
        /// </summary>
        public static readonly string FILE_PRINT_TEST = FILE_DIR_CONFIG + "PrintTest.CDF";

        // Relative to DIR_APP.
        public static readonly string FILE_DIR_SIGNALTXT = P("\\SignalTxt\\");
        /// <summary>
        /// This path and the SignalTxt folder are relative and start with a separator. Because of
        /// that leading separator, Path.Combine(DIR_APP, value) would return the value alone. Plain
        /// string concatenation with DIR_APP, which has no trailing separator, gives the full path.
        /// </summary>
        public static readonly string IMAGE_INSTRU_DEFAULT = P("\\Resources\\Ins\\default.png");

        // Icons.
        public static readonly string IMAGE_ICON_ABANDOM_INJ = FILE_DIR_ICON + "abandom_inj.png";
        /// <summary>
        /// Icon paths are complete: the file name is appended straight to FILE_DIR_ICON, which
        /// already ends in a separator, so callers can load them as they are.
        /// </summary>
        public static readonly string IMAGE_ICON_ABANDOM_ROW = FILE_DIR_ICON + "abandom_row.png";
        public static readonly string IMAGE_ICON_ABANDOM_SEQ = FILE_DIR_ICON + "abandom_seq.png";
        public static readonly string IMAGE_ICON_ADD = FILE_DIR_ICON + "add.png";
        public static readonly string IMAGE_ICON_BASETEST_START = FILE_DIR_ICON + "basetest_start.png";
        public static readonly string IMAGE_ICON_BASETEST_STOP = FILE_DIR_ICON + "basetest_stop.png";
        public static readonly string IMAGE_ICON_BTNBG = FILE_DIR_ICON + "btnbg.png";
        public static readonly string IMAGE_ICON_CHANNELS = FILE_DIR_ICON + "channels.png";
        public static readonly string IMAGE_ICON_CLOSE_FILE = FILE_DIR_ICON + "close_file.png";
        public static readonly string IMAGE_ICON_COLUMN = FILE_DIR_ICON + "column.png";
        public static readonly string IMAGE_ICON_COPYADD = FILE_DIR_ICON + "copyadd.png";
        public static readonly string IMAGE_ICON_DELETE = FILE_DIR_ICON + "delete.png";
        public static readonly string IMAGE_ICON_FILE = FILE_DIR_ICON + "file.png";
        public static readonly string IMAGE_ICON_IC_NEW = FILE_DIR_ICON + "ic_new.png";
        public static readonly string IMAGE_ICON_INSERT = FILE_DIR_ICON + "insert.png";
        public static readonly string IMAGE_ICON_INSTRU = FILE_DIR_ICON + "instru.png";
        public static readonly string IMAGE_ICON_LOADCDF = FILE_DIR_ICON + "loadcdf.png";
        public static readonly string IMAGE_ICON_LOG = FILE_DIR_ICON + "log.png";
        public static readonly string IMAGE_ICON_MOVE_DOWN = FILE_DIR_ICON + "move_down.png";
        public static readonly string IMAGE_ICON_MOVE_UP = FILE_DIR_ICON + "move_up.png";
        public static readonly string IMAGE_ICON_OPEN_FILE = FILE_DIR_ICON + "open_file.png";
        public static readonly string IMAGE_ICON_OPTION = FILE_DIR_ICON + "option.png";
        public static readonly string IMAGE_ICON_PAUSE = FILE_DIR_ICON + "pause.png";
        public static readonly string IMAGE_ICON_POINT_BLACK = FILE_DIR_ICON + "point_black.png";
        public static readonly string IMAGE_ICON_POINT_YELLOW = FILE_DIR_ICON + "point_yellow.png";
        public static readonly string IMAGE_ICON_PRINTTEST = FILE_DIR_ICON + "printtest.png";
        public static readonly string IMAGE_ICON_RESET = FILE_DIR_ICON + "reset.png";
        public static readonly string IMAGE_ICON_RESETSTATUS = FILE_DIR_ICON + "resetstatus.png";
        public static readonly string IMAGE_ICON_RESULT = FILE_DIR_ICON + "result.png";
        public static readonly string IMAGE_ICON_SCAN = FILE_DIR_ICON + "scan.png";
        public static readonly string IMAGE_ICON_SELECT = FILE_DIR_ICON + "select.png";
        public static readonly string IMAGE_ICON_SEQUENCE = FILE_DIR_ICON + "sequence.png";
        public static readonly string IMAGE_ICON_SMPL = FILE_DIR_ICON + "smpl.png";
        public static readonly string IMAGE_ICON_SNAPSHOT = FILE_DIR_ICON + "snapshot.png";
        public static readonly string IMAGE_ICON_SOLVENTALARM = FILE_DIR_ICON + "solventalarm.png";
        public static readonly string IMAGE_ICON_SS_NEW = FILE_DIR_ICON + "ss_new.png";
        public static readonly string IMAGE_ICON_SS_ONE_NEW = FILE_DIR_ICON + "ss_one_new.png";
        public static readonly string IMAGE_ICON_START = FILE_DIR_ICON + "start.png";
        public static readonly string IMAGE_ICON_STOP_INJ = FILE_DIR_ICON + "stop_inj.png";
        public static readonly string IMAGE_ICON_STOP_ROW = FILE_DIR_ICON + "stop_row.png";
        public static readonly string IMAGE_ICON_STOP_SEQ = FILE_DIR_ICON + "stop_seq.png";
        /// <summary>
        /// This is the only icon in the set with an .ico file rather than a .png.
        /// </summary>
        public static readonly string IMAGE_ICON_VI = FILE_DIR_ICON + "vi.ico";
        public static readonly string IMAGE_ICON_VIEW_DETAIL = FILE_DIR_ICON + "view_detail.png";
        public static readonly string IMAGE_ICON_ZERO = FILE_DIR_ICON + "zero.png";

        // Control pictures, relative to FILE_DIR_CTRL.
        public const string IMAGE_CTRL_CONN_ASMPL = "conn_asmpl.png";
        /// <summary>
        /// Control pictures are bare file names; callers join them to FILE_DIR_CTRL. As const
        /// strings they are copied into each assembly that uses them when that assembly is
        /// compiled, so changing one takes effect in another assembly only after it is rebuilt.
        /// </summary>
        public const string IMAGE_CTRL_CONN_COLLECT = "conn_collect.png";
        public const string IMAGE_CTRL_CONN_COLUMN = "conn_column.png";
        public const string IMAGE_CTRL_CONN_DTCR = "conn_dtcr.png";
        public const string IMAGE_CTRL_CONN_GC = "conn_gc.png";
        public const string IMAGE_CTRL_CONN_HSMPL = "conn_hsmpl.png";
        public const string IMAGE_CTRL_CONN_PUMP = "conn_pump.png";
        public const string IMAGE_CTRL_CONN_QPUMPGRAD = "conn_qpumpgrad.png";
        public const string IMAGE_CTRL_CONN_THERM = "conn_therm.png";
        public const string IMAGE_CTRL_CONN_VALVE = "conn_valve.png";
        public const string IMAGE_CTRL_CONN_WSITE = "conn_wsite.png";
        /// <summary>
        /// The disconn_ names match the conn_ names one for one, covering the same eleven device
        /// kinds.
        /// </summary>
        public const string IMAGE_CTRL_DISCONN_ASMPL = "disconn_asmpl.png";
        public const string IMAGE_CTRL_DISCONN_COLLECT = "disconn_collect.png";
        public const string IMAGE_CTRL_DISCONN_COLUMN = "disconn_column.png";
        public const string IMAGE_CTRL_DISCONN_DTCR = "disconn_dtcr.png";
        public const string IMAGE_CTRL_DISCONN_GC = "disconn_gc.png";
        public const string IMAGE_CTRL_DISCONN_HSMPL = "disconn_hsmpl.png";
        public const string IMAGE_CTRL_DISCONN_PUMP = "disconn_pump.png";
        public const string IMAGE_CTRL_DISCONN_QPUMPGRAD = "disconn_qpumpgrad.png";
        public const string IMAGE_CTRL_DISCONN_THERM = "disconn_therm.png";
        public const string IMAGE_CTRL_DISCONN_VALVE = "disconn_valve.png";
        public const string IMAGE_CTRL_DISCONN_WSITE = "disconn_wsite.png";
        /// <summary>
        /// The small_ set has nine pictures; there is none for gc or qpumpgrad, unlike the conn_
        /// and disconn_ sets.
        /// </summary>
        public const string IMAGE_SMALL_ASMPL = "small_asmpl.png";
        public const string IMAGE_SMALL_COLLECT = "small_collect.png";
        public const string IMAGE_SMALL_COLUMN = "small_column.png";
        public const string IMAGE_SMALL_DTCR = "small_dtcr.png";
        public const string IMAGE_SMALL_HSMPL = "small_hsmpl.png";
        public const string IMAGE_SMALL_PUMP = "small_pump.png";
        public const string IMAGE_SMALL_THERM = "small_therm.png";
        public const string IMAGE_SMALL_VALVE = "small_valve.png";
        public const string IMAGE_SMALL_WSITE = "small_wsite.png";

        // Control ids (CTRL_ID_*) and control panel ids (CTRLUC_ID_*).
        public const string CTRL_ID_ALS10_ASMPL = "CTRL_ID_ALS10_ASMPL";
        /// <summary>
        /// Each CTRL_ID value is identical to its field name, so the text stored in a configuration
        /// can be matched back to its field by name.
        /// </summary>
        public const string CTRL_ID_BCT_DTCR = "CTRL_ID_BCT_DTCR";
        public const string CTRL_ID_BRIREVEX_ASMPL = "CTRL_ID_BRIREVEX_ASMPL";
        public const string CTRL_ID_BRIREVEX_PUMP = "CTRL_ID_BRIREVEX_PUMP";
        public const string CTRL_ID_CLARUS_ASMPL = "CTRL_ID_CLARUS_ASMPL";
        public const string CTRL_ID_CLARUS_GC = "CTRL_ID_CLARUS_GC";
        public const string CTRL_ID_COMM_COLUMN = "CTRL_ID_COMM_COLUMN";
        public const string CTRL_ID_COMM_HSMPL = "CTRL_ID_COMM_HSMPL";
        public const string CTRL_ID_FCV10_QPUMPGRAD = "CTRL_ID_FCV10_QPUMPGRAD";
        public const string CTRL_ID_FC_FCOLLECT = "CTRL_ID_FC_FCOLLECT";
        public const string CTRL_ID_GC9890_ASMPL = "CTRL_ID_GC9890_ASMPL";
        public const string CTRL_ID_GC9890_GC = "CTRL_ID_GC9890_GC";
        public const string CTRL_ID_GCTEST_GC = "CTRL_ID_GCTEST_GC";
        public const string CTRL_ID_LC10TV2_10_DTCR = "CTRL_ID_LC10TV2_10_DTCR";
        public const string CTRL_ID_LC10TV2_10_DTCRW = "CTRL_ID_LC10TV2_10_DTCRW";
        public const string CTRL_ID_LC10TV2_10_PUMP = "CTRL_ID_LC10TV2_10_PUMP";
        public const string CTRL_ID_LC10TV3_WSITE = "CTRL_ID_LC10TV3_WSITE";
        public const string CTRL_ID_LC10TV4_ASMPL = "CTRL_ID_LC10TV4_ASMPL";
        public const string CTRL_ID_LC10TV5_PUMP = "CTRL_ID_LC10TV5_PUMP";
        public const string CTRL_ID_LC10TVP_WSITE = "CTRL_ID_LC10TVP_WSITE";
        public const string CTRL_ID_LC501_DTCR = "CTRL_ID_LC501_DTCR";
        public const string CTRL_ID_LC501_PUMP = "CTRL_ID_LC501_PUMP";
        public const string CTRL_ID_LC680_ASMPL = "CTRL_ID_LC680_ASMPL";
        public const string CTRL_ID_LC680_DTCR = "CTRL_ID_LC680_DTCR";
        public const string CTRL_ID_LC680_PUMP = "CTRL_ID_LC680_PUMP";
        public const string CTRL_ID_LC680_QPUMPGRAD = "CTRL_ID_LC680_QPUMPGRAD";
        public const string CTRL_ID_LCTEST_DTCR = "CTRL_ID_LCTEST_DTCR";
        public const string CTRL_ID_LCTEST_PUMP = "CTRL_ID_LCTEST_PUMP";
        public const string CTRL_ID_MSPV_VALVE = "CTRL_ID_MSPV_VALVE";
        public const string CTRL_ID_N2000_WSITE = "CTRL_ID_N2000_WSITE";
        public const string CTRL_ID_NET_WSITE = "CTRL_ID_NET_WSITE";
        public const string CTRL_ID_P3000_DTCR = "CTRL_ID_P3000_DTCR";
        public const string CTRL_ID_P3000_DTCR4 = "CTRL_ID_P3000_DTCR4";
        public const string CTRL_ID_P3000_FCOLLECT = "CTRL_ID_P3000_FCOLLECT";
        public const string CTRL_ID_P3000_PUMP = "CTRL_ID_P3000_PUMP";
        public const string CTRL_ID_PLE10_PUMP = "CTRL_ID_PLE10_PUMP";
        public const string CTRL_ID_Q2000_ASMPL = "CTRL_ID_Q2000_ASMPL";
        public const string CTRL_ID_RKC_THERM = "CTRL_ID_RKC_THERM";
        public const string CTRL_ID_SKAS_ASMPL = "CTRL_ID_SKAS_ASMPL";
        public const string CTRL_ID_SPARK_ASMPL = "CTRL_ID_SPARK_ASMPL";
        public const string CTRL_ID_WELNOVEL_DTCR = "CTRL_ID_WELNOVEL_DTCR";
        public const string CTRL_ID_WELNOVEL_PUMP = "CTRL_ID_WELNOVEL_PUMP";
        public const string CTRL_ID_WELRATRA_ASMPL = "CTRL_ID_WELRATRA_ASMPL";
        public const string CTRL_ID_WELRATRA_PUMP = "CTRL_ID_WELRATRA_PUMP";
        /// <summary>
        /// The CTRLUC_ID list does not mirror the CTRL_ID list exactly. LC10TV2_10_DTCRW,
        /// N2000_WSITE, NET_WSITE and SKAS_ASMPL have only a CTRL_ID. LC10TVP_DTCR and LC10TVP_PUMP
        /// have only a CTRLUC_ID. Code that derives one id from the other must allow for these
        /// cases.
        /// </summary>
        public const string CTRLUC_ID_ALS10_ASMPL = "CTRLUC_ID_ALS10_ASMPL";
        public const string CTRLUC_ID_BCT_DTCR = "CTRLUC_ID_BCT_DTCR";
        public const string CTRLUC_ID_BRIREVEX_ASMPL = "CTRLUC_ID_BRIREVEX_ASMPL";
        public const string CTRLUC_ID_BRIREVEX_PUMP = "CTRLUC_ID_BRIREVEX_PUMP";
        public const string CTRLUC_ID_CLARUS_ASMPL = "CTRLUC_ID_CLARUS_ASMPL";
        public const string CTRLUC_ID_CLARUS_GC = "CTRLUC_ID_CLARUS_GC";
        public const string CTRLUC_ID_COMM_COLUMN = "CTRLUC_ID_COMM_COLUMN";
        public const string CTRLUC_ID_COMM_HSMPL = "CTRLUC_ID_COMM_HSMPL";
        public const string CTRLUC_ID_FCV10_QPUMPGRAD = "CTRLUC_ID_FCV10_QPUMPGRAD";
        public const string CTRLUC_ID_FC_FCOLLECT = "CTRLUC_ID_FC_FCOLLECT";
        public const string CTRLUC_ID_GC9890_ASMPL = "CTRLUC_ID_GC9890_ASMPL";
        public const string CTRLUC_ID_GC9890_GC = "CTRLUC_ID_GC9890_GC";
        public const string CTRLUC_ID_GCTEST_GC = "CTRLUC_ID_GCTEST_GC";
        public const string CTRLUC_ID_LC10TV2_10_DTCR = "CTRLUC_ID_LC10TV2_10_DTCR";
        public const string CTRLUC_ID_LC10TV2_10_PUMP = "CTRLUC_ID_LC10TV2_10_PUMP";
        public const string CTRLUC_ID_LC10TV3_WSITE = "CTRLUC_ID_LC10TV3_WSITE";
        public const string CTRLUC_ID_LC10TV4_ASMPL = "CTRLUC_ID_LC10TV4_ASMPL";
        public const string CTRLUC_ID_LC10TV5_PUMP = "CTRLUC_ID_LC10TV5_PUMP";
        public const string CTRLUC_ID_LC10TVP_DTCR = "CTRLUC_ID_LC10TVP_DTCR";
        public const string CTRLUC_ID_LC10TVP_PUMP = "CTRLUC_ID_LC10TVP_PUMP";
        public const string CTRLUC_ID_LC10TVP_WSITE = "CTRLUC_ID_LC10TVP_WSITE";
        public const string CTRLUC_ID_LC501_DTCR = "CTRLUC_ID_LC501_DTCR";
        public const string CTRLUC_ID_LC501_PUMP = "CTRLUC_ID_LC501_PUMP";
        public const string CTRLUC_ID_LC680_ASMPL = "CTRLUC_ID_LC680_ASMPL";
        public const string CTRLUC_ID_LC680_DTCR = "CTRLUC_ID_LC680_DTCR";
        public const string CTRLUC_ID_LC680_PUMP = "CTRLUC_ID_LC680_PUMP";
        public const string CTRLUC_ID_LC680_QPUMPGRAD = "CTRLUC_ID_LC680_QPUMPGRAD";
        public const string CTRLUC_ID_LCTEST_DTCR = "CTRLUC_ID_LCTEST_DTCR";
        public const string CTRLUC_ID_LCTEST_PUMP = "CTRLUC_ID_LCTEST_PUMP";
        public const string CTRLUC_ID_MSPV_VALVE = "CTRLUC_ID_MSPV_VALVE";
        public const string CTRLUC_ID_P3000_DTCR = "CTRLUC_ID_P3000_DTCR";
        public const string CTRLUC_ID_P3000_DTCR4 = "CTRLUC_ID_P3000_DTCR4";
        public const string CTRLUC_ID_P3000_FCOLLECT = "CTRLUC_ID_P3000_FCOLLECT";
        public const string CTRLUC_ID_P3000_PUMP = "CTRLUC_ID_P3000_PUMP";
        public const string CTRLUC_ID_PLE10_PUMP = "CTRLUC_ID_PLE10_PUMP";
        public const string CTRLUC_ID_Q2000_ASMPL = "CTRLUC_ID_Q2000_ASMPL";
        public const string CTRLUC_ID_RKC_THERM = "CTRLUC_ID_RKC_THERM";
        public const string CTRLUC_ID_SPARK_ASMPL = "CTRLUC_ID_SPARK_ASMPL";
        public const string CTRLUC_ID_WELNOVEL_DTCR = "CTRLUC_ID_WELNOVEL_DTCR";
        public const string CTRLUC_ID_WELNOVEL_PUMP = "CTRLUC_ID_WELNOVEL_PUMP";
        public const string CTRLUC_ID_WELRATRA_ASMPL = "CTRLUC_ID_WELRATRA_ASMPL";
        public const string CTRLUC_ID_WELRATRA_PUMP = "CTRLUC_ID_WELRATRA_PUMP";

        /// <summary>
        /// P is a static method that reads no fields, so the field initializers above can call it
        /// safely while the class is still being initialized.
        /// </summary>
        private static string P(string path)
        {
            // Replace(char, char) changes every "\" in the string. On Windows the separator is "\"
            // itself, so the path is returned unchanged, e.g. "C:\app\Data\" stays "C:\app\Data\".
            // Elsewhere each "\" becomes "/".
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
