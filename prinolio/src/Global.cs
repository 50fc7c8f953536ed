/*
 * Holds program-wide settings, folder names and shared helpers. The permission flags General, Gpc
 * and Dad are read through CHECK, which searches for a USB hardware lock, checks its customer
 * code, verifies a PIN, runs a script on the lock and then sets the three flags from the lock's
 * ATR bytes. CHECK retries no more often than every 500 ms until a check succeeds. A failed
 * ETExecute clears that success and runs CHECK again. The other members handle clamping, array
 * growth and removal, colours, file load and save through callbacks, line splitting, logical-path
 * parsing and opening help documents.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace prinolio
{
    /// <summary>
    /// Each field is one shared string-table instance, so every form reads its UI text from the
    /// same objects.
    /// </summary>
    public class myTxt // 语言类：工作站字符
    {
        public static language.lt_prinolio Prinolio = new language.lt_prinolio();// 语言类：通用字符
        public static language.lt_chrom Chrom = new language.lt_chrom();// 语言类：色谱工作站字符
        public static language.lt_calibrate Calib = new language.lt_calibrate();// 语言类：定量校准设置字符
        public static language.lt_dad Dad = new language.lt_dad();// 语言类：DAD网站
    }
    public class g // 全局公共类
    {
        public const string ConfigDir = "/Config/";     // 配置文件夹
        /// <summary>
        /// ExportDir uses backslashes while the other folders use forward slashes; ShowHelp shows
        /// that these are appended directly after a base path.
        /// </summary>
        public const string ExportDir = "\\Export\\";   // 导出文件夹
        public const string ReportDir = "/Report/";     // 报表文件夹
        public const string HelpDir = "/HelpDoc/";      // 帮助文件夹

        public const int MaxInsNum = 12;// 最大支持的泵个数

        public static bool TEST_MAIN = true;            // 固定启动色谱站
        public static bool TEST_MOUSE_DOT = true;       // 默认鼠标落点浮动, 否则固定落点
        public static bool TEST_ORIGINAL_FREQ = false;  // 默认启用多点回归校频

        public static uint Version = 100;               // 软件版本号
        public static byte Lang = 0;                    // 0:中文 1:英语 2:日语

        private static char[] reserves = { '~', '@', ':', ';', '|' };   // 文件命名的保留符
        public static bool TEST_SHOW_LANGUAGE = true;   // 多语言程序的字符翻译报错测试
        // ---------------

        private static byte[] pEt199; // 原版60MHZ硬件加密锁的句柄

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        // --- 权限 ---
        private static bool general = false; public static bool General { get { CHECK(); return general; } }
        private static bool gpc = false; public static bool Gpc { get { CHECK(); return gpc; } }
        private static bool dad = false; public static bool Dad { get { CHECK(); return dad; } }
        /// <summary>
        /// CHECK calls Reset on every call that finds chk false, so the flags stay false until a
        /// full check succeeds.
        /// </summary>
        public static void Reset()
        {   // 按键变化都需要更新权限
            general = gpc = dad = false;
        }
        /// <summary>
        /// dog serialises hardware-lock access across threads.
        /// </summary>
        public static object dog = new object();// 线程校验
        /// <summary>
        /// chk becomes true only at the end of a successful CHECK; lstTick holds the TickCount of
        /// the last attempt.
        /// </summary>
        public static bool chk = false; private static int lstTick = 0;
        public static void CHECK()
        {
            // Once chk is true, CHECK returns at once and keeps the flags from the last success.
            if (chk) return; Reset(); int tc = Environment.TickCount;// 不需重刷
            // Attempts are spaced at least 500 ms apart: with lstTick 10000, a call at 10300
            // returns with the flags cleared, and a call at 10600 tries again.
            if (Math.Abs(tc - lstTick) < 500) return; lstTick = tc;
            lock (dog)
            {   // 找60MHZ的锁
                // The first ETEnum passes a null buffer and gets the count in pdwCount; any return
                // code other than the two accepted here leaves chk false.
                uint pdwCount = 0; uint ret = en_try.et199.ETEnum(null, ref pdwCount);
                if (ret != 0u && ret != 4026531844u) return;// 未找到锁：不再重复检查
                // The buffer takes 56 bytes per counted device, for example 112 bytes for two, and
                // the second ETEnum call fills it.
                pEt199 = new byte[56u * pdwCount];
                if (en_try.et199.ETEnum(pEt199, ref pdwCount) != 0u) return;// 只从USB口上枚举硬件锁，不用返回兆易创新与中微的脚本锁
                if (en_try.et199.ETOpen(pEt199) != 0u) return;
                uint pdwBytesReturned = 0;
                // Control code 21 returns 4 bytes; their hex text must match the fixed code, and
                // on a mismatch CHECK returns without a message.
                byte[] customer = new byte[4]; ret = en_try.et199.ETControl(pEt199, 21u, null, 0, customer, 4, ref pdwBytesReturned);
                if (ret != 0u) { en_try.et199.Msg(ret, "GET_CUSTOMER_NAME"); return; }// 获取该客户名称
                string customer1 = en_try.et199.HexStr(customer); if (customer1 != "292EFB73") return;// 检查硬件锁是否为本公司的固定编码:292EFB73
                // --------------------------------
                byte[] ATR = new byte[16]; ret = en_try.et199.ETControl(pEt199, 20u, null, 0, ATR, 16, ref pdwBytesReturned);
                if (ret != 0u) { en_try.et199.Msg(ret, "GET_DEVICE_ATR"); return; };// 获取该硬件锁的编码:ATR[0] 小密码 ATR[1]为权限
                byte[] userPin = Encoding.ASCII.GetBytes("USER_PIN");// 验证保安锁的用户密码
                ret = en_try.et199.ETVerifyPin(pEt199, userPin, 8, 0);
                if (ret != 0u) { en_try.et199.Msg(ret, "Verify: USER_PIN"); return; }
                // --------------------------------
                en_try.In03 inVal = new en_try.In03(); en_try.Out03 outVal = new en_try.Out03(); // 程序调用
                // The input carries the current DateTime ticks; the 20-byte output buffer is cut
                // to the length the lock reports before Parse.
                inVal.time = DateTime.Now.Ticks; byte[] inBytes = inVal.Bytes;
                pdwBytesReturned = 20u; byte[] outBytes = new byte[pdwBytesReturned];
                if (!ETExecute_3(inBytes, outBytes, ref pdwBytesReturned)) { en_try.et199.Msg(ret, "ETExecute"); return; }
                Array.Resize(ref outBytes, (int)pdwBytesReturned); outVal.Parse(outBytes);
                // A false outVal.ok only shows an error box; the flags are still set from the ATR
                // and chk still becomes true.
                if (!outVal.ok)
                    System.Windows.Forms.MessageBox.Show(myTxt.Prinolio.KeyOut,
                        myTxt.Prinolio.WorkStation, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // Bits 7, 6 and 5 of ATR[1] enable General, Gpc and Dad. For example, 0xA0 enables
                // General and Dad but not Gpc.
                byte settype = ATR[0]; general = (ATR[1] & 128) != 0; gpc = (ATR[1] & 64) != 0; dad = (ATR[1] & 32) != 0;
                // --------------------------------
            }// lock
            // The flags now stay fixed until an ETExecute failure clears chk.
            chk = true;// 检查成功
        }
        #region ET199 Execute
        /// <summary>
        /// Both wrappers differ only in the script file name they pass to the lock.
        /// </summary>
        public static bool ETExecute_2(byte[] pInBuffer, byte[] pOutBuffer, ref uint pdwBytesReturned)
        { return ETExecute("0002", pInBuffer, pOutBuffer, ref pdwBytesReturned); }
        public static bool ETExecute_3(byte[] pInBuffer, byte[] pOutBuffer, ref uint pdwBytesReturned)
        { return ETExecute("0003", pInBuffer, pOutBuffer, ref pdwBytesReturned); }

        static bool ETExecute(string file, byte[] pInBuffer, byte[] pOutBuffer, ref uint pdwBytesReturned)
        {
            uint ret = en_try.et199.ETExecute(pEt199, file, pInBuffer, pInBuffer.Length, pOutBuffer, pOutBuffer.Length, ref pdwBytesReturned);
            // On failure chk is cleared and CHECK runs again. When this happens inside CHECK, the
            // nested call stops at the 500 ms guard because lstTick was just set, so the recursion
            // ends after one level.
            if (ret != 0u) { chk = false; CHECK(); return false; }// 连接失败：第二次拔插硬件锁
            return true;
        }
        #endregion
        public static bool ETWriteFreq60(float freq60)
        {
            bool ok = true;
            // --------------------------------
            return ok;
        }
        #region Math
        /// <summary>
        /// min is applied before max, so with min above max the result is max: v=5, min 10, max 3
        /// gives 3.
        /// </summary>
        public static void Confine(ref float v, float min, float max)
        { if (v < min) v = min; if (v > max) v = max; }
        public static void Confine(ref int v, int min, int max)
        { if (v < min) v = min; if (v > max) v = max; }

        /// <summary>
        /// Min and Max sort the array in place, so an array passed directly is reordered; an empty
        /// call throws, and a NaN sorts first, so Min returns it.
        /// </summary>
        public static float Min(params float[] ff)
        {
            Array.Sort(ff); return ff[0];
        }
        public static float Max(params float[] ff)
        {
            Array.Sort(ff);
            return ff[ff.Length - 1];
        }
        #endregion

        #region 绘图
        /// <summary>
        /// Convert.ToInt32 rounds half to even, so a width of 12.5 becomes 12.
        /// </summary>
        public static int Width(System.Drawing.Graphics g, string str, System.Drawing.Font font)
        { return Convert.ToInt32(g.MeasureString(str, font).Width); }
        /// <summary>
        /// Each RGB channel is shifted and clamped, and alpha is kept. For example, (200,100,10)
        /// with offset 80 gives (255,180,90).
        /// </summary>
        public static System.Drawing.Color OffColor(System.Drawing.Color color, int offset)
        {
            int A = color.R + offset; int B = color.G + offset; int C = color.B + offset;
            Confine(ref A, 0, 255);Confine(ref B, 0, 255);Confine(ref C, 0, 255);
            return System.Drawing.Color.FromArgb(color.A, A, B, C);
        }
        #endregion

        #region Append/Remove
        public static void Append<T>(ref T[] array, T item)
        { Append(ref array, item, false); }

        /// <summary>
        /// A null array starts as empty; unique mode compares with Array.IndexOf equality, and each
        /// call resizes once.
        /// </summary>
        public static void Append<T>(ref T[] array, T item, bool unique)
        {
            if (array == null) array = new T[0];
            if (unique && Array.IndexOf(array, item) >= 0) return;
            int s = array.Length; Array.Resize(ref array, s + 1);
            array[s] = item;
        }
        /// <summary>
        /// The kept indices are gathered first so the array is resized once. Unique mode only
        /// checks against the original array, so array {1} with items {1,2,2} becomes {1,2,2}.
        /// </summary>
        public static void Append<T>(ref T[] array, T[] items, bool unique)
        {
            if (items == null) return;
            if (array == null) array = new T[0];
            int[] idx = new int[0];
            if (unique)
            {
                for (int j = 0; j < items.Length; j++)
                    if (Array.IndexOf(array, items[j]) < 0)
                        Append(ref idx, j);
            }
            else
            {
                Array.Resize(ref idx, items.Length);
                for (int j = 0; j < items.Length; j++) idx[j] = j;
            }
            int k = array.Length; Array.Resize(ref array, k + idx.Length);
            for (int j = 0; j < idx.Length; j++) array[k + j] = items[idx[j]];
        }
        /// <summary>
        /// An out-of-range index is ignored; later elements shift left one place before the array
        /// shrinks.
        /// </summary>
        public static void RemoveAt<T>(ref T[] array, int index)
        {
            if (index < 0 || array.Length <= index) return;
            for (int i = index; i < array.Length - 1; i++) array[i] = array[i + 1];
            Array.Resize(ref array, array.Length - 1);
        }
        /// <summary>
        /// Only the first matching element is removed.
        /// </summary>
        public static void Remove<T>(ref T[] array, T item)
        {
            int idx = Array.IndexOf(array, item); if (idx < 0) return;
            RemoveAt(ref array, idx);
        }
        #endregion


        #region 罕用函数

        /// <summary>
        /// Str and Bytes both use Encoding.Default, so DataArr text is written and read back with
        /// the same encoding.
        /// </summary>
        public static string Str(byte[] bytes)
        { return Encoding.Default.GetString(bytes); }
        public static byte[] Bytes(string str)
        { return Encoding.Default.GetBytes(str); }

        public static System.Windows.Forms.ColorDialog dlgColor = new System.Windows.Forms.ColorDialog();
        /// <summary>
        /// Reacts only to data rows (RowIndex &gt;= 0) in the given column. It returns true only
        /// when a colour is accepted, and sets SelectionBackColor too so a selected cell shows the
        /// new colour.
        /// </summary>
        public static bool gvColorColumn_CellMouseDoubleClick(object sender, int column, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == column && e.RowIndex >= 0)
            {
                System.Windows.Forms.DataGridViewCellStyle style = (sender as System.Windows.Forms.DataGridView).Rows[e.RowIndex].Cells[column].Style;
                dlgColor.Color = style.BackColor;
                if (dlgColor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                { style.BackColor = style.SelectionBackColor = dlgColor.Color; return true; }
                else return false;
            }
            else return false;
        }

        // 读取流：回调进行处理，字符排错并报错
        public static bool Load(ReadB onReadB, string file, params string[] title_msg)
        {
            // A missing file returns false without any message.
            if (!System.IO.File.Exists(file)) return false;// 文件是否存在
            System.IO.FileInfo fi = new System.IO.FileInfo(file);
            System.IO.FileStream fs = null;System.IO.BinaryReader br = null;
            // FileShare.ReadWrite lets a file that is open elsewhere still be read; exceptions
            // thrown by the callback are caught below.
            try { fs = fi.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite); br = new System.IO.BinaryReader(fs); onReadB(br); return true; }
            catch (Exception e)
            {   // 构建异常消息
                // title_msg[0] is the box caption and any further entries are added as lines under
                // the exception text; with no title the failure is silent.
                if (title_msg.Length == 0) return false;
                string msg = e.Message;
                for (int j = 1; j < title_msg.Length; j++) msg += '\n' + title_msg[j];
                System.Windows.Forms.MessageBox.Show(msg, title_msg[0], System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            finally { if (br != null) br.Close(); if (fs != null) fs.Close(); }
        }
        // 写入流：回调打包，字符排错并报错
        public static bool Save(WriteB onWriteB, string file)
        {
            System.IO.MemoryStream ms = null;System.IO.BinaryWriter mw = null;
            try
            {
                // Everything is serialised to memory first, so the target file is only created,
                // and truncated by FileMode.Create, after onWriteB finishes; a throwing callback
                // leaves the existing file untouched.
                ms = new System.IO.MemoryStream(); mw = new System.IO.BinaryWriter(ms); onWriteB(mw);
                System.IO.FileInfo fi = new System.IO.FileInfo(file);
                if (!fi.Directory.Exists) fi.Directory.Create();
                System.IO.FileStream fs = fi.Open(System.IO.FileMode.Create); System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);
                try { bw.Write(ms.ToArray()); return true; }
                finally { bw.Close(); fs.Close(); }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, System.IO.Path.GetFileName(file),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            finally { if (mw != null) mw.Close(); if (ms != null) ms.Close(); }
        }
        // 逐一行末字符串：行不含结尾字符
        public static bool ReadLine(ref string str, out string line)
        {
            line = null;// 伴随0 线路结尾
            if (string.IsNullOrEmpty(str)) return false;
            // Lines end in "\r\n", as every writer writes them. Example: "a\r\nb" gives
            // line "a", leaves "b" and returns true. The next call gives line "b", leaves "" and
            // returns false.
            int idx = str.IndexOf("\r\n");
            // With no separator the rest of the text is the last line, and the method returns
            // false even though it set line.
            if (idx < 0) { line = str; str = ""; }
            else { line = str.Substring(0, idx); str = str.Remove(0, idx + 2); }
            return idx >= 0;
        }
        // 新建列表行
        public static void gvCell(System.Windows.Forms.DataGridViewCellCollection cc, string name, float value)
        {
            // NaN and infinity show as an empty cell rather than as text.
            if (float.IsNaN(value) || float.IsInfinity(value)) cc[name].Value = null;
            else cc[name].Value = value;
        }
        // 提取名称及路径
        public static string ExtractName(string realOrLogic)
        {
            // A logical name is recognised when ":[" comes before "] "; otherwise, for example,
            // "C:\Data\run1.cdf" gives name "run1" and path "C:\Data".
            int logicIdx = realOrLogic.IndexOf(":["); int nameIdx = realOrLogic.IndexOf("] ");
            string name = System.IO.Path.GetFileNameWithoutExtension(realOrLogic);
            if (0 <= logicIdx && 0 <= nameIdx && logicIdx < nameIdx)
            {
                // For a logical name, the text after "] " in the extension-stripped file name is
                // returned, trimmed.
                nameIdx = name.IndexOf("] "); return nameIdx >= 0 ? name.Substring(nameIdx + 2).Trim() : name;
            }
            else return name;
        }
        public static string ExtractPath(string realOrLogic)
        {
            int logicIdx = realOrLogic.IndexOf(":["); int nameIdx = realOrLogic.IndexOf("] ");
            string path = System.IO.Path.GetDirectoryName(realOrLogic);
            if (0 <= logicIdx && 0 <= nameIdx && logicIdx < nameIdx)
            {
                // When GetDirectoryName gives nothing, the prefix up to and including "] " is used
                // as the path, trimmed.
                return string.IsNullOrEmpty(path) ? realOrLogic.Substring(0, nameIdx + 2).Trim() : path;
            }
            else return path;
        }
        // 帮助文档
        public static bool ShowHelp(string file)
        {
            // This local Lang hides g.Lang. With g.Lang 1 and file "Chrom" the path is StartupPath
            // + "/HelpDoc/Chrom_EN.doc"; an unknown language drops the suffix.
            string Lang = "_";
            switch (g.Lang)
            {
                case 0: Lang += "CN"; break;
                case 1: Lang += "EN"; break;
                case 2: Lang += "JP"; break;
                default: Lang = ""; break;
            }
            string pth = System.Windows.Forms.Application.StartupPath + g.HelpDir + file + Lang +".doc";
            if (!System.IO.File.Exists(pth)) return false;
            System.Diagnostics.Process.Start(pth);
            return true;
        }
        #endregion
        /// <summary>
        /// One shared report and one print-setup dialog are used across the program.
        /// </summary>
        public static prinolio.print.report Rpt = new prinolio.print.report();
        public static prinolio.print.printSetDlg dlgPrintSet = new prinolio.print.printSetDlg();
    }
}
