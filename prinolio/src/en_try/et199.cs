/*
 * Declares bindings to the native rgv32.dll exports for a device reached through a byte-array
 * context, along with the constants those calls take or return: uint status codes, PIN kinds, LED
 * states, control codes, directory and file creation flags, and byte file types. Callers pass the
 * same context buffer as the first argument of each entry point and compare the uint result with
 * S_SUCCESS or an E_ code. Msg turns a status into readable text by calling the native formatter
 * into one shared static buffer and showing that text in a message box. HexStr renders a byte
 * array as hexadecimal text.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace prinolio.en_try
{
    /// <summary>
    /// Holds no instance state, since every member is static or const, so it is always used through
    /// the type name.
    /// </summary>
    public class et199
    {
        /// <summary>
        /// Every Msg call shares this buffer. Its capacity of 100 is the length Msg passes, so the
        /// native formatter is told it has room for 100 characters.
        /// </summary>
        private static StringBuilder sbMsg = new StringBuilder(100);

        /// <summary>
        /// Zero is the only success value and every status below is a nonzero uint, so callers test
        /// for equality with S_SUCCESS.
        /// </summary>
        public const uint S_SUCCESS = 0;    /* success */
        public const uint E_KEY_REMOVED = 4026531841;    //密钥从读卡器上拔出
        public const uint E_INVALID_PARAMETER = 4026531842;    //无效参数
        public const uint E_COMM_ERROR = 4026531843;    //通信错误
        public const uint E_INSUFFICIENT_BUFFER = 4026531844;    //输入缓冲区长度不够
        public const uint E_NO_LIST = 4026531845;    //没有设备列表
        public const uint E_DEVPIN_NOT_CHECK = 4026531846;    //没有验证设备个人密码
        public const uint E_USERPIN_NOT_CHECK = 4026531847;    //没有验证用户口令
        public const uint E_RSA_FILE_FORMAT_ERROR = 4026531848;    //RSA文件的格式错误
        public const uint E_DIR_NOT_FOUND = 4026531849;    //指定的目录不存在
        public const uint E_ACCESS_DENIED = 4026531850;    //PIN验证不成功
        public const uint E_ALREADY_INITIALIZED = 4026531851;    //设备已经被初始化
        public const uint E_INCORRECT_PIN = 4026534912;   //PIN码错误
        public const uint E_DF_SIZE = 4026531853;    //文件(目录)的尺寸超出
        public const uint E_FILE_EXIST = 4026531854;    //EF已被创建
        public const uint E_UNSUPPORTED = 4026531855;    //不支持的函数调用
        public const uint E_FILE_NOT_FOUND = 4026531856;    //文件不存在
        public const uint E_ALREADY_OPENED = 4026531857;    //文件已被打开
        public const uint E_DIRECTORY_EXIST = 4026531858;    //文件已存在
        public const uint E_CODE_RANGE = 4026531859;    //操作不允许
        public const uint E_INVALID_POINTER = 4026531860;    //无效的指针变量
        public const uint E_GENERAL_FILESYSTEM = 4026531861;    //文件系统一般错误
        public const uint E_OFFSET_BEYOND = 4026531862;    //访问地址超出范围
        public const uint E_FILE_TYPE_MISMATCH = 4026531863;    //文件类型不一致
        public const uint E_PIN_BLOCKED = 4026531864;    //PIN码已经被封死
        public const uint E_INVALID_CONTEXT = 4026531865;    //无效的ET函数调用环境

        /// <summary>
        /// Equals uint.MaxValue, the all-ones 32-bit value.
        /// </summary>
        public const uint E_ERROR_UNKNOWN = 4294967295;    //未知的错误

        /// <summary>
        /// These are uint values, the same type as the dwPinType parameters of ETVerifyPin and
        /// ETChangePin.
        /// </summary>
        public const uint USER_PIN = 0x00; 
        public const uint DEV_PIN = 0x01;                        

        public const uint LED_UP = 0x01;         //红灯
        public const uint LED_DOWN = 0x02;       //绿灯
        public const uint LED_WINK = 0x03;            //红灯闪

        /// <summary>
        /// The control codes are uint, like ETControl's dwCtlCode. They fall into 0x1_ values for
        /// GET_ names, 0x2_ values for SET_ names and 0x31 for the reset.
        /// </summary>
        public const uint GET_DEVICE_TYPE = 0x11;
        public const uint GET_SERIAL_NUMBER = 0x12;
        public const uint GET_DEVICE_USABLE_SPACE = 0x13;
        public const uint GET_DEVICE_ATR = 0x14;
        public const uint GET_CUSTOMER_NAME = 0x15;
        public const uint GET_MANUFACTURE_DATE = 0x16;
        public const uint GET_DF_AVAILABLE_SPACE = 0x17;
        public const uint GET_EF_INFO = 0x18;
        public const uint GET_COS_VERSION = 0x19;

        public const uint SET_DEVICE_ATR = 0x21;
        public const uint SET_DEVICE_TYPE = 0x22;
        public const uint SET_SHELL_KEY = 0x23;
        public const uint SET_CUSTOMER_NAME = 0x24;

        public const uint RESET_DEVICE = 0x31;

        /// <summary>
        /// The values overlap: CREATE_ROOT_DIR and CREATE_NEW are both 0, and CREATE_SUB_DIR and
        /// UPDATE_FILE are both 1, so a bare 0 or 1 only takes one of these meanings through the
        /// call it is passed to.
        /// </summary>
        public const uint CREATE_ROOT_DIR = 0x00;
        public const uint CREATE_SUB_DIR = 0x01;
        public const uint CREATE_NEW = 0x00;
        public const uint UPDATE_FILE = 0x01;

        /// <summary>
        /// Typed as byte, the same type as ETCreateFile's bFileType parameter, so they can be
        /// passed without a cast.
        /// </summary>
        public const byte FILE_TYPE_EXE = 0;
        public const byte FILE_TYPE_DATA = 1;
        public const byte FILE_TYPE_RSA_PUBLIC = 2;
        public const byte FILE_TYPE_RSA_PRIVATE = 3;
        public const byte FILE_TYPE_INTERNAL_EXE = 4;

        /// <summary>
        /// No CharSet is set on these imports, so string arguments such as paths and IDs use the
        /// DllImport default character set. byte[] arguments go to native code as pointers to the
        /// array data, and ref uint parameters let the native side write a value back.
        /// </summary>
        [DllImport("rgv32.dll", EntryPoint = "ETEnum")]
        public static extern uint ETEnum(byte[] pETCtx, ref uint pdwDeviceCount);  
        [DllImport("rgv32.dll", EntryPoint = "ETOpen")]
        public static extern uint ETOpen(byte[] pETCtx); 
        [DllImport("rgv32.dll", EntryPoint = "ETClose")]
        public static extern uint ETClose(byte[] pETCtx);
        [DllImport("rgv32.dll", EntryPoint = "ETChangeDir")]
        public static extern uint ETChangeDir(byte[] pETCtx, string lpszPath);
        [DllImport("rgv32.dll", EntryPoint = "ETEraseDir")]
        public static extern uint ETEraseDir(byte[] pETCtx, string lpszDirID);
        [DllImport("rgv32.dll", EntryPoint = "ETCreateDir")]
        public static extern uint ETCreateDir(byte[] pETCtx, string lpszDirID, uint dwDirSize, uint dwFlags);
        [DllImport("rgv32.dll", EntryPoint = "ETChangePin")]
        public static extern uint ETChangePin(byte[] pETCtx, byte[] pbOldPin, uint dwOldPinLen, byte[] pbNewPin, uint dwNewPinLen, uint dwPinType, byte byPinTryCount);
        [DllImport("rgv32.dll", EntryPoint = "ETVerifyPin")]
        public static extern uint ETVerifyPin(byte[] pETCtx, byte[] pbPin, uint dwPinLen, uint dwPinType);
        [DllImport("rgv32.dll", EntryPoint = "ETCreateFile")]
        public static extern uint ETCreateFile(byte[] pETCtx, string lpszFileID, uint dwFileSize, byte bFileType);
        /// <summary>
        /// The buffer length here is an int, as in ETExecute, while ETControl takes uint lengths,
        /// so callers cast to whichever type each signature declares.
        /// </summary>
        [DllImport("rgv32.dll", EntryPoint = "ETWriteFile")]
        public static extern uint ETWriteFile(byte[] pETCtx, string lpszFileID, uint dwOffset, byte[] pBuffer, int dwBufferSize);
        [DllImport("rgv32.dll", EntryPoint = "ETExecute")]
        public static extern uint ETExecute(byte[] pETCtx, string lpszFileID, byte[] pInBuffer, int dwInbufferSize, byte[] pOutBuffer, int dwOutBufferSize, ref uint pdwBytesReturned);
        /// <summary>
        /// pdwBytesReturned is passed by reference so the native call can report a count back
        /// through the caller's variable.
        /// </summary>
        [DllImport("rgv32.dll", EntryPoint = "ETControl")]
        public static extern uint ETControl(byte[] pETCtx, uint dwCtlCode, byte[] pInBuffer, uint dwInbufferSize, byte[] pOutBuffer, uint dwOutBufferSize, ref uint pdwBytesReturned);

        //ETFormatErrorMessage
        [DllImport("rgv32.dll", EntryPoint = "ETFormatErrorMessage")]
        private static extern uint ETFormatErrorMessage(uint dwRet, StringBuilder lpszMessage, uint dwMsgBufLen); 

        /// <summary>
        /// Because sbMsg is static, each call overwrites the text left by the previous call before
        /// MessageBox.Show reads it.
        /// </summary>
        public static void Msg(uint dwRet, string caption)
        {
            ETFormatErrorMessage(dwRet, sbMsg, (uint)sbMsg.Capacity);
            MessageBox.Show(sbMsg.ToString(), caption);
        }

        /// <summary>
        /// Appends each byte's uppercase hexadecimal form with no separator: {0x1F, 0xA0} gives
        /// "1FA0". An empty array gives "" and a null array throws at bytes.Length.
        /// </summary>
        public static string HexStr(byte[] bytes)
        {
            string hs = "";
            for (int i = 0; i < bytes.Length; i++)
                hs += string.Format("{0}", bytes[i].ToString("X"));
            return hs;
        }
    }
}
