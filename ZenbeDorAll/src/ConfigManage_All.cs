/*
 * Builds one fixed catalogue of every supported instrument control, each wired to its own serial,
 * USB or network link and protocol object. INI settings then pick which controls are active and
 * which instrument each belongs to. InitCtrls fills the private allCtrls list in a set order, and
 * the position in that list is the number that "ctrls_conf" and "instruN_conf" refer to, so
 * InitCtrls has to run before InitByDefault. NewCtrlUCs turns panel ids into panel objects and
 * hands each panel the controls that carry its id. NewSeqUC picks sequence panels from the
 * sampler's runtime type. Adding, removing or reordering any AddRange call moves every later index
 * and changes what each stored INI number selects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SzUtil;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzDataService.Base;
using SzIDataService.Service;
using SzCtrlLC10tvp.Win;
using SelbeRo.Product.LC10tvp;
using SzCtrlLC10tv2_10.Win;
using SzCtrlWelratra.Win;
using SzCtrlWelratra.Data;
using SzCtrlWelratra;
using SzCtrlBrirevex.Win;
using SzCtrlBrirevex.Data;
using SzCtrlBrirevex;
using SzCtrlLC501.Win;
using SzCtrlLC501;
using SzCtrlLC10tv3.Win;
using SzCtrlLC10tv3.Data;
using SzCtrlLC10tv3;
using SzCtrlNet;
using SzCtrlN2000;
using SzCtrlGC9890.Win;
using SzCtrlGC9890.Data;
using SzCtrlGC9890;
using SzCtrlTest.Win;
using SzCtrlTest.Data;
using SzCtrlTest;
using SzCtrlLC10tv4.Win;
using SzCtrlLC10tv4.Data;
using SzCtrlLC10tv4;
using SzCtrlPle10.Win;
using SzCtrlWelnoVel.Win;
using SzCtrlWelnoVel;
using SzCtrlSpark.Win;
using SzCtrlSpark.Data;
using SzCtrlSpark;
using SzCtrlSkas.Win;
using SzCtrlSkas.Data;
using SzCtrlSkas;
using SzCtrlRKC.Win;
using SzCtrlRKC.Data;
using SzCtrlRKC;
using CyroDor;
using SzCtrlFCV10.Win;
using SzCtrlP3000.Win;
using SzCtrlP3000.Data;
using SzCtrlP3000;
using SzCtrlMSPV;
using TalmeTec.Win;
using TalmeTec.Data;
using TalmeTec;
using SzCtrlFC.Win;
using SzCtrlFC.Data;
using SzCtrlFC;
using SzCtrlLC10tv5;
using System.Net;
using FenreLia.Win;
using FenreLia.Data;
using FenreLia;
using SzCtrlALS10.Win;
using SzCtrlALS10.Data;
using SzCtrlALS10;
using SzCtrlBCT;
using SzCtrlQ2000.Win;
using SzCtrlQ2000.Data;
using SzCtrlQ2000;
using SelbeRo.Common;
using System.IO.Ports;

namespace ZenbeDorAll
{
    public class ConfigManage_All : SelbeRo.Manage.ConfigManage
    {
        /// <summary>
        /// Logger named after the declaring type; it is used only by the two Debug calls in
        /// InitCtrls.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds every constructed control in catalogue order, and an index into it is the number
        /// written in the INI settings. It is assigned only in InitCtrls, so it stays null until
        /// that runs, and InitByDefault reads it without a null check.
        /// </summary>
        private List<WinCtrl> allCtrls;

        /// <summary>
        /// Hands the config service straight to the base class; no device is built here, and all of
        /// that waits for InitCtrls.
        /// </summary>
        public ConfigManage_All(SzIDataService.Service.IConfigService configService) : base(configService) { }

        public override void InitCtrls()
        {
            // Ctrls is replaced on the next line and again at the end of this method, so any list
            // the base call left in Ctrls does not survive.
            base.InitCtrls();
            Ctrls = new List<WinCtrl>();
            // A new list on each call, so a second call to InitCtrls builds new control and link
            // objects and drops the previous list.
            allCtrls = new List<WinCtrl>();
            // Indices 0 and 1 are two manual samplers with id suffixes "0" and "1"; the second
            // name has a 1 appended. Both pass null for link and protocol and share one panel id,
            // so NewCtrlUCs shows them together in a single HSmplUC.
            HSampler ctrl_hsmpl_0 = new HSampler(Constant.CTRL_ID_COMM_HSMPL + "0", Lang.PS("手动进样器"), Lang.PS("通用"), 0x00, null, null, Constant.CTRLUC_ID_COMM_HSMPL);
            HSampler ctrl_hsmpl_1 = new HSampler(Constant.CTRL_ID_COMM_HSMPL + "1", Lang.PS("手动进样器") + 1, Lang.PS("通用"), 0x00, null, null, Constant.CTRLUC_ID_COMM_HSMPL);
            // Indices 2 and 3; here the first column id is the bare constant and only the second
            // gets a "1" suffix, unlike the sampler ids above.
            Column ctrl_column_0 = new Column(Constant.CTRL_ID_COMM_COLUMN, Lang.PS("色谱柱"), Lang.PS("通用"), 0x00, null, null, Constant.CTRLUC_ID_COMM_COLUMN);
            Column ctrl_column_1 = new Column(Constant.CTRL_ID_COMM_COLUMN + "1", Lang.PS("色谱柱") + 1, Lang.PS("通用"), 0x00, null, null, Constant.CTRLUC_ID_COMM_COLUMN);
            allCtrls.AddRange(new MyCtrl[] { ctrl_hsmpl_0, ctrl_hsmpl_1, ctrl_column_0, ctrl_column_1 });

            UsbCom lc10tvpUsb = new UsbCom("LC10tvp");
            UsbCom usbComWS = new UsbCom(Lang.PS("采集盒"));

            // Index 4, the only control in the catalogue on a USB link; it uses usbComWS and
            // address 0x04.
            SzCtrlLC10tvp.Worksite_LC10tvp worksite0 = new SzCtrlLC10tvp.Worksite_LC10tvp(Constant.CTRL_ID_LC10TVP_WSITE, Lang.PS("采集盒"), "LC10tvp", 0x04, usbComWS, new SelbeRo.Product.LC10tvp.Protocol_LC10tvp(), Constant.CTRLUC_ID_LC10TVP_WSITE);
            allCtrls.AddRange(new MyCtrl[] { worksite0 });

            // The pump count comes from the INI file and falls back to 4. Because the pumps are
            // added in one block, this count moves every later index. With the default 4, the
            // pumps are 5 to 8, the two detectors 9 and 10, and the Welratra sampler 11. With 2 pumps
            // the same sampler becomes 9. A negative count makes the array allocation throw.
            int lc10tv2_pumpCount = (int)Util.ConvertParseValue(GetINIConfigValue("lc10tv2.10_pump_num"), 4, typeof(int));

            // Two parallel arrays indexed the same way. Slot i gets port "COM" + (i + 1), id
            // suffix i and display number i + 1; for i = 0 that is id suffix "0", a name ending in
            // 1 and port COM1. A count of 0 leaves both arrays empty, so no pumps are added and
            // the two detectors move down to indices 5 and 6.
            SpCom[] spComPumps_Lc10tv2 = new SpCom[lc10tv2_pumpCount];
            SzCtrlLC10tv2_10.Pump_LC10tv2_10[] pumps_Lc10tv2 = new SzCtrlLC10tv2_10.Pump_LC10tv2_10[lc10tv2_pumpCount];
            for (int i = 0; i < lc10tv2_pumpCount; i++)
            {
                spComPumps_Lc10tv2[i] = new SpCom(Lang.PS("泵") + (i + 1), 100, "COM" + (i + 1));
                pumps_Lc10tv2[i] = new SzCtrlLC10tv2_10.Pump_LC10tv2_10(Constant.CTRL_ID_LC10TV2_10_PUMP + i, Lang.PS("泵") + (i + 1), "LC10tv2.10", 1, spComPumps_Lc10tv2[i], new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), Constant.CTRLUC_ID_LC10TV2_10_PUMP);
            }

            SpCom spCom_LcDtcr = new SpCom(Lang.PS("检测器"), 800, "COM1");
            SpCom spComDtcr_LcDtcrW = new SpCom(Lang.PS("检测器") + "(W)", 800, "COM2");

            // Both detectors, 9 and 10 with the default pump count, carry the panel id
            // CTRLUC_ID_LC10TV2_10_DTCR, so NewCtrlUCs places both in one DtcrUC_LC10tv2_10 panel.
            // Each has its own SpCom and its own protocol instance.
            SzCtrlLC10tv2_10.Detector_LC10tv2_10 dtcr_Lc10tv2 = new SzCtrlLC10tv2_10.Detector_LC10tv2_10(Constant.CTRL_ID_LC10TV2_10_DTCR, Lang.PS("检测器"), "LC10tv2.10", 1, spCom_LcDtcr, new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), Constant.CTRLUC_ID_LC10TV2_10_DTCR);
            SzCtrlLC10tv2_10.DetectorW_LC10tv2_10 dtcrW_Lc10tv2 = new SzCtrlLC10tv2_10.DetectorW_LC10tv2_10(Constant.CTRL_ID_LC10TV2_10_DTCRW, Lang.PS("检测器") + "(W)", "LC10tv2.10", 1, spComDtcr_LcDtcrW, new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), Constant.CTRLUC_ID_LC10TV2_10_DTCR);

            // Pumps go in before the detectors; this order is what gives the detector indices
            // their dependence on the pump count.
            allCtrls.AddRange(pumps_Lc10tv2);
            allCtrls.AddRange(new MyCtrl[] { dtcr_Lc10tv2, dtcrW_Lc10tv2 });

            // Two SpCom objects with identical settings (COM1, 115200 baud, no parity, RTS
            // handshake); each Welratra control gets its own object rather than sharing one.
            SpCom spCom_WelratraQPump = new SpCom(Lang.PS("四元泵"), "COM1", 115200, Parity.None, Handshake.RequestToSend);
            SpCom spCom_WelratraWS = new SpCom(Lang.PS("自动进样器"), "COM1", 115200, Parity.None, Handshake.RequestToSend);

            SzCtrlWelratra.Win.QPump_Welratra welratraQPump = new SzCtrlWelratra.Win.QPump_Welratra(Constant.CTRL_ID_WELRATRA_PUMP, Lang.PS("四元泵"), "Welratra", 0x0F, spCom_WelratraQPump, new SzCtrlWelratra.Protocol_Welratra(), Constant.CTRLUC_ID_WELRATRA_PUMP);
            SzCtrlWelratra.Win.ASampler_Welratra welratraASampler = new SzCtrlWelratra.Win.ASampler_Welratra(Constant.CTRL_ID_WELRATRA_ASMPL, Lang.PS("自动进样器"), "Welratra", 0x0F, spCom_WelratraWS, new SzCtrlWelratra.Protocol_Welratra(), Constant.CTRLUC_ID_WELRATRA_ASMPL);

            // The sampler is added before the pump, so with the default pump count the sampler is
            // 11 and the quaternary pump 12.
            allCtrls.AddRange(new MyCtrl[] { welratraASampler, welratraQPump });

            // The Brirevex pumps run at 9600 baud with two stop bits on COM4 and COM5, and the
            // chained assignment below turns RtsEnable on for both.
            SpCom spCom_Flompump1 = new SpCom(Lang.PS("泵") + 1, "COM4", 9600, Parity.None, Handshake.None, StopBits.Two);
            SpCom spCom_Flompump2 = new SpCom(Lang.PS("泵") + 2, "COM5", 9600, Parity.None, Handshake.None, StopBits.Two);
            SpCom spCom_BrirevexWS = new SpCom(Lang.PS("自动进样器"), "COM6");
            spCom_Flompump1.RtsEnable = spCom_Flompump2.RtsEnable = true;

            // Indices 13 to 15 by default: sampler first, then the two pumps with id suffixes "0"
            // and "1". NewSeqUC gives this sampler type an ASeqUC_Brirevex panel.
            SzCtrlBrirevex.ASampler_Brirevex brirevexASampler = new SzCtrlBrirevex.ASampler_Brirevex(Constant.CTRL_ID_BRIREVEX_ASMPL, Lang.PS("自动进样器"), "Brirevex", 0x0F, spCom_BrirevexWS, new SzCtrlBrirevex.Protocol_Brirevex(), Constant.CTRLUC_ID_BRIREVEX_ASMPL);
            SzCtrlBrirevex.Pump_Brirevex brirevexPump1 = new SzCtrlBrirevex.Pump_Brirevex(Constant.CTRL_ID_BRIREVEX_PUMP + "0", Lang.PS("泵") + 1, "Brirevex", 0x0F, spCom_Flompump1, new SzCtrlBrirevex.Protocol_Brirevex(), Constant.CTRLUC_ID_BRIREVEX_PUMP);
            SzCtrlBrirevex.Pump_Brirevex brirevexPump2 = new SzCtrlBrirevex.Pump_Brirevex(Constant.CTRL_ID_BRIREVEX_PUMP + "1", Lang.PS("泵") + 2, "Brirevex", 0x0F, spCom_Flompump2, new SzCtrlBrirevex.Protocol_Brirevex(), Constant.CTRLUC_ID_BRIREVEX_PUMP);

            allCtrls.AddRange(new MyCtrl[] { brirevexASampler, brirevexPump1, brirevexPump2 });

            SpCom spCom_Lc501pump1 = new SpCom(Lang.PS("泵") + 1, 400, "COM1", 9600, Parity.None, Handshake.None, StopBits.One);
            SpCom spCom_Lc501pump2 = new SpCom(Lang.PS("泵") + 2, 400, "COM2", 9600, Parity.None, Handshake.None, StopBits.One);
            SpCom spCom_LcDtcr501 = new SpCom(Lang.PS("检测器"), "COM3");

            // Indices 16 to 18 by default; the two LC501 pumps use addresses 2 and 3 and the
            // detector uses 1, each on its own COM port.
            SzCtrlLC501.Pump_LC501 pump1_Lc501 = new SzCtrlLC501.Pump_LC501(Constant.CTRL_ID_LC501_PUMP + "0", Lang.PS("泵") + 1, "STI501", 2, spCom_Lc501pump1, new SzCtrlLC501.Protocol_LC501(), Constant.CTRLUC_ID_LC501_PUMP);
            SzCtrlLC501.Pump_LC501 pump2_Lc501 = new SzCtrlLC501.Pump_LC501(Constant.CTRL_ID_LC501_PUMP + "1", Lang.PS("泵") + 2, "STI501", 3, spCom_Lc501pump2, new SzCtrlLC501.Protocol_LC501(), Constant.CTRLUC_ID_LC501_PUMP);
            SzCtrlLC501.Detector_LC501 dtcr_lc501 = new SzCtrlLC501.Detector_LC501(Constant.CTRL_ID_LC501_DTCR, Lang.PS("检测器"), "STI501", 1, spCom_LcDtcr501, new SzCtrlLC501.Protocol_LC501(), Constant.CTRLUC_ID_LC501_DTCR);
            allCtrls.AddRange(new MyCtrl[] { pump1_Lc501, pump2_Lc501, dtcr_lc501 });

            // Both worksite links point at the same endpoint, but each worksite gets its own
            // SocketClientCom and protocol object. The second id is the constant with 1 appended;
            // the pair sits at indices 19 and 20 by default.
            SocketClientCom socketCom_LC10tv3 = new SocketClientCom(Lang.PS("采集盒"), 1000, new IPEndPoint(IPAddress.Parse("192.168.1.200"), 2000));
            SocketClientCom socketCom_LC10tv3_1 = new SocketClientCom(Lang.PS("采集盒") + 1, 1000, new IPEndPoint(IPAddress.Parse("192.168.1.200"), 2000));

            SzCtrlLC10tv3.Worksite_LC10tv3 worksite_LC10tv3 = new SzCtrlLC10tv3.Worksite_LC10tv3(Constant.CTRL_ID_LC10TV3_WSITE, Lang.PS("采集盒"), "LC10tv3", 0x00, socketCom_LC10tv3, new SzCtrlLC10tv3.Protocol_LC10tv3(), Constant.CTRLUC_ID_LC10TV3_WSITE);
            SzCtrlLC10tv3.Worksite_LC10tv3 worksite_LC10tv3_1 = new SzCtrlLC10tv3.Worksite_LC10tv3(Constant.CTRL_ID_LC10TV3_WSITE + 1, Lang.PS("采集盒") + 1, "LC10tv3", 0x00, socketCom_LC10tv3_1, new SzCtrlLC10tv3.Protocol_LC10tv3(), Constant.CTRLUC_ID_LC10TV3_WSITE);
            allCtrls.AddRange(new MyCtrl[] { worksite_LC10tv3, worksite_LC10tv3_1 });

            TcpServerCom tcpServerCom_Net = new TcpServerCom("Net " + Lang.PS("采集盒"), 8000);

            // Index 21, built on a TcpServerCom with 8000. It carries the LC10tvp worksite panel
            // id, so NewCtrlUCs puts it into WorksiteUC_LC10tvp.
            SzCtrlNet.Worksite_Net worksite_Net = new SzCtrlNet.Worksite_Net(Constant.CTRL_ID_NET_WSITE, Lang.PS("采集盒"), "Net", 0x00, tcpServerCom_Net, new SzCtrlNet.Protocol_Net(), Constant.CTRLUC_ID_LC10TVP_WSITE);
            allCtrls.AddRange(new MyCtrl[] { worksite_Net });

            SpCom spCom_N2000 = new SpCom("N2000 " + Lang.PS("采集盒"), "COM1");
            // Index 22; it also carries the LC10tvp worksite panel id and shares that panel with
            // the Net worksite.
            SzCtrlN2000.Worksite_N2000 worksite_N2000 = new SzCtrlN2000.Worksite_N2000(Constant.CTRL_ID_N2000_WSITE, Lang.PS("采集盒"), "N2000", 0x00, spCom_N2000, new SzCtrlN2000.Protocol_N2000(), Constant.CTRLUC_ID_LC10TVP_WSITE);
            allCtrls.AddRange(new MyCtrl[] { worksite_N2000 });

            // The GC9890 GC is on COM1 at 19200 baud with RTS on (index 23). The GS24 sampler is
            // on COM2 with its own Protocol_GS24 (index 24), and NewSeqUC gives it ASeqUC_GS24.
            SpCom spCom_GC9890 = new SpCom("GC9890 " + Lang.PS("气相"), "COM1", 19200, Parity.None, Handshake.None, StopBits.One);
            spCom_GC9890.RtsEnable = true;
            SpCom spCom_GC9890_EventBoard = new SpCom("GC9890 " + Lang.PS("事件控制板"), "COM2");
            SzCtrlGC9890.GC_GC9890 gc_gc9890 = new SzCtrlGC9890.GC_GC9890(Constant.CTRL_ID_GC9890_GC, Lang.PS("气相"), "GC9890", 0x00, spCom_GC9890, new SzCtrlGC9890.Protocol_GC9890(), Constant.CTRLUC_ID_GC9890_GC);
            SzCtrlGC9890.ASampler_GS24 gc9890_gs24 = new SzCtrlGC9890.ASampler_GS24(Constant.CTRL_ID_GC9890_ASMPL, Lang.PS("事件控制板"), "GC9890", 0x00, spCom_GC9890_EventBoard, new SzCtrlGC9890.Protocol_GS24(), Constant.CTRLUC_ID_GC9890_ASMPL);
            allCtrls.AddRange(new MyCtrl[] { gc_gc9890, gc9890_gs24 });

            SpCom spCom_Gc = new SpCom("GCTest " + Lang.PS("气相"), "COM1", 19200);

            // Index 25; this demo GC passes null as its protocol, while the demo pumps and
            // detector below each get an LC10tv2.10 protocol.
            SzCtrlTest.GC_Test gc_Gc = new SzCtrlTest.GC_Test(Constant.CTRL_ID_GCTEST_GC, Lang.PS("气相"), Lang.PS("演示"), 0x00, spCom_Gc, null, Constant.CTRLUC_ID_GCTEST_GC);
            allCtrls.AddRange(new MyCtrl[] { gc_Gc });

            SpCom spCom_lcPump1 = new SpCom(Lang.PS("泵") + 1, 500, "COM1");
            SpCom spCom_lcPump2 = new SpCom(Lang.PS("泵") + 2, 500, "COM2");
            SpCom spCom_lcDtcr = new SpCom(Lang.PS("检测器"), 800, "COM3");

            // Indices 26 to 28. The demo pump ids end in "1" and "2" rather than "0" and "1", and
            // NewCtrlUCs shows these controls in the LC10tv2.10 pump and detector panels.
            SzCtrlTest.Pump_Test pump1_Lc = new SzCtrlTest.Pump_Test(Constant.CTRL_ID_LCTEST_PUMP + "1", Lang.PS("泵") + 1, Lang.PS("演示"), 1, spCom_lcPump1, new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), Constant.CTRLUC_ID_LCTEST_PUMP);
            SzCtrlTest.Pump_Test pump2_Lc = new SzCtrlTest.Pump_Test(Constant.CTRL_ID_LCTEST_PUMP + "2", Lang.PS("泵") + 2, Lang.PS("演示"), 1, spCom_lcPump2, new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), Constant.CTRLUC_ID_LCTEST_PUMP);
            SzCtrlTest.Detector_Test dtcr_Lc = new SzCtrlTest.Detector_Test(Constant.CTRL_ID_LCTEST_DTCR, Lang.PS("检测器"), Lang.PS("演示"), 1, spCom_lcDtcr, new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), Constant.CTRLUC_ID_LCTEST_DTCR);
            allCtrls.AddRange(new MyCtrl[] { pump1_Lc, pump2_Lc, dtcr_Lc });

            SpCom spCom_lc10tv4ASmpl = new SpCom("LC10tv4 " + Lang.PS("自动进样器"), 500, "COM1", 115200);

            // Index 29, on COM1 at 115200 baud; NewSeqUC gives this sampler type ASeqUC_LC10tv4.
            SzCtrlLC10tv4.ASampler_LC10tv4 lc10tv4ASampler = new SzCtrlLC10tv4.ASampler_LC10tv4(Constant.CTRL_ID_LC10TV4_ASMPL, Lang.PS("自动进样器"), "LC10tv4", 0x00, spCom_lc10tv4ASmpl, new SzCtrlLC10tv4.Protocol_LC10tv4(), Constant.CTRLUC_ID_LC10TV4_ASMPL);

            allCtrls.AddRange(new MyCtrl[] { lc10tv4ASampler });

            SpCom spCom_Ple10pump1 = new SpCom(Lang.PS("泵") + 1, 500, "COM1");
            SpCom spCom_Ple10pump2 = new SpCom(Lang.PS("泵") + 2, 500, "COM2");

            // Indices 30 and 31; the Ple10 pumps use addresses 2 and 3 on separate ports.
            SzCtrlPle10.Pump_Ple10 pump1_Ple10 = new SzCtrlPle10.Pump_Ple10(Constant.CTRL_ID_PLE10_PUMP + "0", Lang.PS("泵") + 1, "Ple10", 2, spCom_Ple10pump1, new SzCtrlPle10.Protocol_Ple10(), Constant.CTRLUC_ID_PLE10_PUMP);
            SzCtrlPle10.Pump_Ple10 pump2_Ple10 = new SzCtrlPle10.Pump_Ple10(Constant.CTRL_ID_PLE10_PUMP + "1", Lang.PS("泵") + 2, "Ple10", 3, spCom_Ple10pump2, new SzCtrlPle10.Protocol_Ple10(), Constant.CTRLUC_ID_PLE10_PUMP);

            allCtrls.AddRange(new MyCtrl[] { pump1_Ple10, pump2_Ple10 });

            // One serial port is shared by both WelnoVel pumps and the detector. Traffic is told apart
            // only by the address argument (0xC0, 0xC1, 0x70), so each control on this port needs
            // a distinct address.
            SpCom spCom_WelnoVel = new SpCom("WelnoVel", 100, "COM1", 115200, Parity.Odd);
            // Indices 32 to 34. The pumps carry names ending in "A" and "B", and their ids end in
            // "1" and "2".
            SzCtrlWelnoVel.Pump_WelnoVel pump1_WelnoVel = new SzCtrlWelnoVel.Pump_WelnoVel(Constant.CTRL_ID_WELNOVEL_PUMP + "1", Lang.PS("泵") + "A", "WelnoVel", 0xC0, spCom_WelnoVel, new SzCtrlWelnoVel.Protocol_WelnoVel(), Constant.CTRLUC_ID_WELNOVEL_PUMP);
            SzCtrlWelnoVel.Pump_WelnoVel pump2_WelnoVel = new SzCtrlWelnoVel.Pump_WelnoVel(Constant.CTRL_ID_WELNOVEL_PUMP + "2", Lang.PS("泵") + "B", "WelnoVel", 0xC1, spCom_WelnoVel, new SzCtrlWelnoVel.Protocol_WelnoVel(), Constant.CTRLUC_ID_WELNOVEL_PUMP);
            SzCtrlWelnoVel.Detector_WelnoVel dtcr_WelnoVel = new SzCtrlWelnoVel.Detector_WelnoVel(Constant.CTRL_ID_WELNOVEL_DTCR, Lang.PS("检测器"), "WelnoVel", 0x70, spCom_WelnoVel, new SzCtrlWelnoVel.Protocol_WelnoVel(), Constant.CTRLUC_ID_WELNOVEL_DTCR);
            allCtrls.AddRange(new MyCtrl[] { pump1_WelnoVel, pump2_WelnoVel, dtcr_WelnoVel });

            SpCom spCom_Spark = new SpCom("Spark", 100, "COM1");

            // Index 35, the Spark sampler, which NewSeqUC pairs with ASeqUC_Spark.
            SzCtrlSpark.ASampler_Spark sparkASampler = new SzCtrlSpark.ASampler_Spark(Constant.CTRL_ID_SPARK_ASMPL, Lang.PS("自动进样器"), "Spark", 0x00, spCom_Spark, new SzCtrlSpark.Protocol_Spark(), Constant.CTRLUC_ID_SPARK_ASMPL);

            allCtrls.AddRange(new MyCtrl[] { sparkASampler });

            SpCom spCom_SkasWS = new SpCom("SKAS " + Lang.PS("自动进样器"), "COM1");

            // Index 36; its product text is "Brirevex", and NewSeqUC gives this sampler type
            // ASeqUC_Skas.
            SzCtrlSkas.ASampler_Skas skasASampler = new SzCtrlSkas.ASampler_Skas(Constant.CTRL_ID_SKAS_ASMPL, "SKAS" + Lang.PS("自动进样器"), "Brirevex", 0x0F, spCom_SkasWS, new SzCtrlSkas.Protocol_Skas(), Constant.CTRL_ID_SKAS_ASMPL);
            allCtrls.AddRange(new MyCtrl[] { skasASampler });

            SpCom spCom_Thermostat = new SpCom(Lang.PS("柱温箱"), 500, "COM1", 19200);
            // Index 37; the RKC thermostat is built with the Protocol_RKC class from the
            // SzCtrlSkas namespace.
            SzCtrlRKC.Therm_RKC thermRKC = new SzCtrlRKC.Therm_RKC(Constant.CTRL_ID_RKC_THERM, Lang.PS("柱温箱"), "RKC", 0x0F, spCom_Thermostat, new SzCtrlSkas.Protocol_RKC(), Constant.CTRLUC_ID_RKC_THERM);
            allCtrls.AddRange(new MyCtrl[] { thermRKC });

            #region FCV10 四元梯度模块
            SpCom spCom_QPumpGradFCV10 = new SpCom(Lang.PS("四元梯度模块"), 100, "COM1");
            // Index 38, the only FCV10 control, with its own QPumpGradUC_FCV10 panel in
            // NewCtrlUCs.
            SzCtrlFCV10.Win.QPumpGrad_FCV10 qPumpGradFCV10 = new SzCtrlFCV10.Win.QPumpGrad_FCV10(Constant.CTRL_ID_FCV10_QPUMPGRAD, Lang.PS("四元梯度模块"), "FCV10", 0x0F, spCom_QPumpGradFCV10, new SzCtrlFCV10.Protocol_FCV10(), Constant.CTRLUC_ID_FCV10_QPUMPGRAD);
            allCtrls.AddRange(new MyCtrl[] { qPumpGradFCV10 });
            #endregion

            #region P3000
            // The P3000 block fills indices 39 to 45: pumps 39 to 42, then detector, second
            // detector and fraction collector. The pump link runs at 19200 baud, even parity, with
            // RTS handshake and RtsEnable on. The "F" detector link runs at 19200 with no parity
            // and RTS on.
            SpCom spCom_P3000Pump = new SpCom("P3000 " + Lang.PS("泵"), 100, "COM1", 19200, Parity.Even, Handshake.RequestToSend);
            spCom_P3000Pump.RtsEnable = true;
            SpCom spCom_P3000Detector = new SpCom("P3000 " + Lang.PS("检测器"), 100, "COM2");
            SpCom spCom_P3000DetectorF = new SpCom("P3000 " + Lang.PS("检测器") + "F", 80, "COM3", 19200, Parity.None);
            spCom_P3000DetectorF.RtsEnable = true;
            SpCom spCom_P3000Collector = new SpCom("P3000 " + Lang.PS("馏分收集器"), 100, "COM4");

            // All four pumps share one SpCom. Each pump passes the same address, 0x01 to 0x04,
            // both to the control and to its own Protocol_P3000. The pump ids use suffixes "0" to
            // "3", while the display names run "1" to "4".
            Pump_P3000 pump1_P3000 = new Pump_P3000(Constant.CTRL_ID_P3000_PUMP + "0", Lang.PS("泵") + "1", "P3000", 0x01, spCom_P3000Pump, new Protocol_P3000(0x01), Constant.CTRLUC_ID_P3000_PUMP);
            Pump_P3000 pump2_P3000 = new Pump_P3000(Constant.CTRL_ID_P3000_PUMP + "1", Lang.PS("泵") + "2", "P3000", 0x02, spCom_P3000Pump, new Protocol_P3000(0x02), Constant.CTRLUC_ID_P3000_PUMP);
            Pump_P3000 pump3_P3000 = new Pump_P3000(Constant.CTRL_ID_P3000_PUMP + "2", Lang.PS("泵") + "3", "P3000", 0x03, spCom_P3000Pump, new Protocol_P3000(0x03), Constant.CTRLUC_ID_P3000_PUMP);
            Pump_P3000 pump4_P3000 = new Pump_P3000(Constant.CTRL_ID_P3000_PUMP + "3", Lang.PS("泵") + "4", "P3000", 0x04, spCom_P3000Pump, new Protocol_P3000(0x04), Constant.CTRLUC_ID_P3000_PUMP);
            // The detector, second detector and collector each have their own port and all use
            // address 0xFF. Only the plain detector uses Protocol_P3000; the other two use their
            // own protocol classes.
            Detector_P3000 dtcr_P3000 = new Detector_P3000(Constant.CTRL_ID_P3000_DTCR, Lang.PS("检测器"), "P3000", 0xFF, spCom_P3000Detector, new Protocol_P3000(0xFF), Constant.CTRLUC_ID_P3000_DTCR);
            Detector4_P3000 dtcr4_P3000 = new Detector4_P3000(Constant.CTRL_ID_P3000_DTCR4, Lang.PS("检测器") + "F", "P3000", 0xFF, spCom_P3000DetectorF, new Protocol_P3000_Detector4(), Constant.CTRLUC_ID_P3000_DTCR4);
            FCollector_P3000 fColleter_P3000 = new FCollector_P3000(Constant.CTRL_ID_P3000_FCOLLECT, Lang.PS("馏分收集器"), "P3000", 0xFF, spCom_P3000Collector, new Protocol_P3000_FCollector(), Constant.CTRLUC_ID_P3000_FCOLLECT);

            allCtrls.AddRange(new MyCtrl[] { pump1_P3000, pump2_P3000, pump3_P3000, pump4_P3000, dtcr_P3000, dtcr4_P3000, fColleter_P3000 });
            #endregion

            #region MSPV 阀
            SpCom spCom_MspvValve = new SpCom("MSPV " + Lang.PS("阀"), 100, "COM1", 115200);
            // Index 46; NewCtrlUCs shows the valve in the generic SelbeRo.CtrlUC.ValveUC panel.
            SzCtrlMSPV.Valve_MSPV valve_Mspv = new SzCtrlMSPV.Valve_MSPV(Constant.CTRL_ID_MSPV_VALVE, Lang.PS("阀"), "MSPV", 0x01, spCom_MspvValve, new SzCtrlMSPV.Protocol_MSPV(), Constant.CTRLUC_ID_MSPV_VALVE);
            allCtrls.AddRange(new MyCtrl[] { valve_Mspv });
            #endregion

            #region Clarus第一代
            // The Clarus GC and sampler share one SpCom, each with its own Protocol_Clarus. The
            // sampler is added first (47) and the GC second (48).
            SpCom spCom_Clarus = new SpCom("Clarus " + Lang.PS("气相"), 400, "COM1");
            GC_Clarus gc_Clarus = new GC_Clarus(Constant.CTRL_ID_CLARUS_GC, Lang.PS("气相"), "Clarus", 0x00, spCom_Clarus, new Protocol_Clarus(), Constant.CTRLUC_ID_CLARUS_GC);
            ASampler_Clarus asmpl_Clarus = new ASampler_Clarus(Constant.CTRL_ID_CLARUS_ASMPL, Lang.PS("自动进样器"), "Clarus", 0x00, spCom_Clarus, new Protocol_Clarus(), Constant.CTRLUC_ID_CLARUS_ASMPL);
            allCtrls.AddRange(new MyCtrl[] { asmpl_Clarus, gc_Clarus });
            #endregion

            #region 自动馏分收集器
            // Index 49, on COM1 at 115200 baud with even parity, and address 0.
            SpCom spCom_FCFCollect = new SpCom("FC " + Lang.PS("馏分收集器"), 100, "COM1", 115200, Parity.Even);
            FCollector_FC fcollect_FC = new FCollector_FC(Constant.CTRL_ID_FC_FCOLLECT, Lang.PS("馏分收集器"), "FC", 0, spCom_FCFCollect, new Protocol_FC(), Constant.CTRLUC_ID_FC_FCOLLECT);
            allCtrls.AddRange(new MyCtrl[] { fcollect_FC });
            #endregion

            #region LC10tv5 四元泵
            SpCom spCom_Lc10tv5pump1 = new SpCom(Lang.PS("泵") + 1, 100, "COM1");
            SpCom spCom_Lc10tv5pump2 = new SpCom(Lang.PS("泵") + 2, 100, "COM2");
            SpCom spCom_Lc10tv5pump3 = new SpCom(Lang.PS("泵") + 3, 100, "COM3");
            SpCom spCom_Lc10tv5pump4 = new SpCom(Lang.PS("泵") + 4, 100, "COM4");

            // Indices 50 to 53. Each LC10tv5 pump has its own port, COM1 to COM4, and all use
            // address 1. NewCtrlUCs shows them in the LC10tv2.10 pump panel.
            SzCtrlLC10tv5.Pump_LC10tv5 pump1_Lc10tv5 = new SzCtrlLC10tv5.Pump_LC10tv5(Constant.CTRL_ID_LC10TV5_PUMP + "0", Lang.PS("泵") + 1, "LC10tv5", 1, spCom_Lc10tv5pump1, new SzCtrlLC10tv5.Protocol_LC10tv5(), Constant.CTRLUC_ID_LC10TV5_PUMP);
            SzCtrlLC10tv5.Pump_LC10tv5 pump2_Lc10tv5 = new SzCtrlLC10tv5.Pump_LC10tv5(Constant.CTRL_ID_LC10TV5_PUMP + "1", Lang.PS("泵") + 2, "LC10tv5", 1, spCom_Lc10tv5pump2, new SzCtrlLC10tv5.Protocol_LC10tv5(), Constant.CTRLUC_ID_LC10TV5_PUMP);
            SzCtrlLC10tv5.Pump_LC10tv5 pump3_Lc10tv5 = new SzCtrlLC10tv5.Pump_LC10tv5(Constant.CTRL_ID_LC10TV5_PUMP + "2", Lang.PS("泵") + 3, "LC10tv5", 1, spCom_Lc10tv5pump3, new SzCtrlLC10tv5.Protocol_LC10tv5(), Constant.CTRLUC_ID_LC10TV5_PUMP);
            SzCtrlLC10tv5.Pump_LC10tv5 pump4_Lc10tv5 = new SzCtrlLC10tv5.Pump_LC10tv5(Constant.CTRL_ID_LC10TV5_PUMP + "3", Lang.PS("泵") + 4, "LC10tv5", 1, spCom_Lc10tv5pump4, new SzCtrlLC10tv5.Protocol_LC10tv5(), Constant.CTRLUC_ID_LC10TV5_PUMP);

            allCtrls.AddRange(new MyCtrl[] { pump1_Lc10tv5, pump2_Lc10tv5, pump3_Lc10tv5, pump4_Lc10tv5 });
            #endregion

            #region LC680 高效液相色谱仪
            SocketClientCom socketCom_Lc680Pump1 = new SocketClientCom(Lang.PS("泵") + 1, 400, new IPEndPoint(IPAddress.Parse("192.168.1.220"), 2000));
            SocketClientCom socketCom_Lc680Pump2 = new SocketClientCom(Lang.PS("泵") + 2, 400, new IPEndPoint(IPAddress.Parse("192.168.1.221"), 2000));
            SocketClientCom socketCom_Lc680Pump3 = new SocketClientCom(Lang.PS("泵") + 3, 400, new IPEndPoint(IPAddress.Parse("192.168.1.222"), 2000));
            SocketClientCom socketCom_Lc680Pump4 = new SocketClientCom(Lang.PS("泵") + 4, 400, new IPEndPoint(IPAddress.Parse("192.168.1.223"), 2000));
            // The gradient module's link points at the same endpoint as the fourth pump, through a
            // separate SocketClientCom object, and below it reuses the pump protocol class.
            SocketClientCom socketCom_Lc680Q = new SocketClientCom(Lang.PS("四元梯度模块"), 200, new IPEndPoint(IPAddress.Parse("192.168.1.223"), 2000));
            SocketClientCom socketCom_Lc680D = new SocketClientCom(Lang.PS("检测器"), 400, new IPEndPoint(IPAddress.Parse("192.168.1.210"), 2000));
            SocketClientCom socketCom_Lc680ASmpl = new SocketClientCom(Lang.PS("自动进样器"), 400, new IPEndPoint(IPAddress.Parse("192.168.4.1"), 8080));

            // Indices 54 to 60 by default: pumps 54 to 57, gradient module 58, detector 59,
            // sampler 60. Every LC680 control uses address 0.
            FenreLia.Pump_LC680 pump1_Lc680 = new FenreLia.Pump_LC680(Constant.CTRL_ID_LC680_PUMP + "0", Lang.PS("泵") + 1, "LC680", 0, socketCom_Lc680Pump1, new FenreLia.Protocol_LC680_Pump(), Constant.CTRLUC_ID_LC680_PUMP);
            FenreLia.Pump_LC680 pump2_Lc680 = new FenreLia.Pump_LC680(Constant.CTRL_ID_LC680_PUMP + "1", Lang.PS("泵") + 2, "LC680", 0, socketCom_Lc680Pump2, new FenreLia.Protocol_LC680_Pump(), Constant.CTRLUC_ID_LC680_PUMP);
            FenreLia.Pump_LC680 pump3_Lc680 = new FenreLia.Pump_LC680(Constant.CTRL_ID_LC680_PUMP + "2", Lang.PS("泵") + 3, "LC680", 0, socketCom_Lc680Pump3, new FenreLia.Protocol_LC680_Pump(), Constant.CTRLUC_ID_LC680_PUMP);
            FenreLia.Pump_LC680 pump4_Lc680 = new FenreLia.Pump_LC680(Constant.CTRL_ID_LC680_PUMP + "3", Lang.PS("泵") + 4, "LC680", 0, socketCom_Lc680Pump4, new FenreLia.Protocol_LC680_Pump(), Constant.CTRLUC_ID_LC680_PUMP);
            FenreLia.QPumpGrad_LC680 qPumpGrad_Lc680 = new FenreLia.QPumpGrad_LC680(Constant.CTRL_ID_LC680_QPUMPGRAD, Lang.PS("四元梯度模块"), "LC680", 0, socketCom_Lc680Q, new FenreLia.Protocol_LC680_Pump(), Constant.CTRLUC_ID_LC680_QPUMPGRAD);
            FenreLia.Detector_LC680 dtcr_Lc680 = new FenreLia.Detector_LC680(Constant.CTRL_ID_LC680_DTCR, Lang.PS("检测器"), "LC680", 0, socketCom_Lc680D, new FenreLia.Protocol_LC680_Dtcr(), Constant.CTRLUC_ID_LC680_DTCR);
            FenreLia.ASampler_LC680 asmpl_Lc680 = new FenreLia.ASampler_LC680(Constant.CTRL_ID_LC680_ASMPL, Lang.PS("自动进样器"), "LC680", 0, socketCom_Lc680ASmpl, new FenreLia.Protocol_LC680_ASmpl(), Constant.CTRLUC_ID_LC680_ASMPL);
            allCtrls.AddRange(new MyCtrl[] { pump1_Lc680, pump2_Lc680, pump3_Lc680, pump4_Lc680, qPumpGrad_Lc680, dtcr_Lc680, asmpl_Lc680 });
            #endregion

            #region ALS10 高效液相色谱仪
            SpCom spCom_ALS10ASmpl = new SpCom("ALS10 " + Lang.PS("自动进样器"), "COM1");
            // Index 61; NewSeqUC pairs this sampler type with ASeqUC_ALS10.
            SzCtrlALS10.ASampler_ALS10 asmpl_ALS10 = new SzCtrlALS10.ASampler_ALS10(Constant.CTRL_ID_ALS10_ASMPL, Lang.PS("自动进样器"), "ALS10", 0x0F, spCom_ALS10ASmpl, new SzCtrlALS10.Protocol_ALS10(), Constant.CTRLUC_ID_ALS10_ASMPL);
            allCtrls.AddRange(new MyCtrl[] { asmpl_ALS10 });
            #endregion

            #region BCT 亚临界萃取检测器
            SpCom spCom_DtcrBCT = new SpCom(Lang.PS("检测器"), "COM1", 115200);
            // Index 62; its product text is "BCT-AID", and NewCtrlUCs shows it in the LC501
            // detector panel.
            SzCtrlBCT.Detector_BCT dtcr_BCT = new SzCtrlBCT.Detector_BCT(Constant.CTRL_ID_BCT_DTCR, Lang.PS("检测器"), "BCT-AID", 1, spCom_DtcrBCT, new SzCtrlBCT.Protocol_BCT_Detector(), Constant.CTRLUC_ID_BCT_DTCR);
            allCtrls.AddRange(new MyCtrl[] { dtcr_BCT });
            #endregion

            #region Q2000 自动进样器
            // Unlike the other SocketClientCom links here, this one is built without the numeric
            // second argument.
            SocketClientCom socketCom_Q2000Smpl = new SocketClientCom(Lang.PS("自动进样器") + "Q2000", new IPEndPoint(IPAddress.Parse("192.168.1.120"), 1000));
            // Index 63, the last entry. The catalogue therefore holds 60 controls plus the pump
            // count: 64 with the default of 4 pumps, 62 with 2.
            SzCtrlQ2000.ASampler_Q2000 asmpl_Q2000 = new SzCtrlQ2000.ASampler_Q2000(Constant.CTRL_ID_Q2000_ASMPL, Lang.PS("自动进样器"), "Q2000", 1, socketCom_Q2000Smpl, new SzCtrlQ2000.Protocol_Q2000_ASmpl(), Constant.CTRLUC_ID_Q2000_ASMPL);
            allCtrls.AddRange(new MyCtrl[] { asmpl_Q2000 });
            #endregion

            // Selected controls keep the order in which they appear in the INI string, not
            // catalogue order.
            List<WinCtrl> ctrlsUser = new List<WinCtrl>();
            String idsStr = GetINIConfigValue("ctrls_conf");
            // When GetINIConfigValue returns null, ctrlsUser stays empty and no control is active.
            if (idsStr != null)
            {
                // Entries are comma-separated and take the form "index" or "index|product". For
                // example, "4,11|Welratra" enables the worksite and the Welratra sampler, and overrides
                // the sampler's product text.
                String[] strArr = idsStr.Split(',');
                foreach (String item in strArr)
                {
                    String[] productItems = item.Split('|');
                    // int.Parse accepts surrounding spaces, so "4, 11" works. An empty entry, as
                    // in "4,,11" or a trailing comma, throws FormatException and ends InitCtrls
                    // before Ctrls gets the selection.
                    int idx = int.Parse(productItems[0]);
                    // Out-of-range numbers are skipped without a log line. With the default count
                    // of 64, "70" is ignored; with 2 pumps, 63 is ignored too, because the count
                    // drops to 62.
                    if (idx < 0 || idx >= allCtrls.Count)
                    {
                        continue;
                    }
                    // Only the second field is used: "11|a|b" sets Product to "a", and "11|" sets
                    // it to the empty string.
                    if (productItems.Length > 1)
                    {
                        // The change goes to the object held in allCtrls, so InitByDefault and
                        // every other reference to that control see the new product text.
                        allCtrls[idx].Product = productItems[1];
                    }
                    // The index and name are concatenated with no separator. For example, 11 and
                    // "Welratra 自动进样器" log as "11Welratra 自动进样器".
                    log.Debug(idx + allCtrls[idx].NameWithProduct);
                    // Adds the catalogue object itself; listing the same number twice adds the
                    // same control twice.
                    ctrlsUser.Add(allCtrls[idx]);
                }
            }
            // Assigned only after the whole loop, so an exception inside the loop leaves Ctrls as
            // the empty list set at the start.
            Ctrls = ctrlsUser;
            log.Debug("InitCtrls end");
        }

        /// <summary>
        /// Makes two instruments with ids "0" and "1", wraps each through AddInstruManage, then
        /// binds controls to them by catalogue index from instru0_conf and instru1_conf. InitCtrls
        /// must have run first, because allCtrls is null until then. Entries here take no
        /// "|product" part, so "11|Welratra" makes int.Parse throw.
        /// </summary>
        public override void InitByDefault()
        {
            List<MyInstru> allInstrus = new List<MyInstru>();
            MyInstru instru0 = new MyInstru("0", Lang.PS("仪器") + 1);
            allInstrus.Add(instru0);

            MyInstru instru1 = new MyInstru("1", Lang.PS("仪器") + 2);
            allInstrus.Add(instru1);

            // A fresh list, so repeated calls do not pile up managers; the loop below then covers
            // exactly the two added here.
            instruManages = new List<IWinInstruManage>();
            AddInstruManage(allInstrus[0]);
            AddInstruManage(allInstrus[1]);
            /*************************初始化仪器管理********************************/
            for (int i = 0; i < instruManages.Count; i++)
            {
                // The key is built from the loop index: "instru0_conf" for the first instrument
                // and "instru1_conf" for the second. For example, instru1_conf = "9,10" binds both
                // default detectors to the second instrument. A null value leaves that instrument
                // with no controls from this method.
                string ids = GetINIConfigValue("instru" + i + "_conf");
                if (ids == null)
                {
                    continue;
                }
                string[] strArr = ids.Split(',');
                // Nothing stops an index from being listed under both instruments; the second
                // instrument is processed later, so its assignment is the one that remains.
                for (int j = 0; j < strArr.Length; j++)
                {
                    int idx = int.Parse(strArr[j]);
                    // Same bounds rule as ctrls_conf: indices outside 0 to Count - 1 are skipped
                    // without notice.
                    if (idx < 0 || idx >= allCtrls.Count)
                    {
                        continue;
                    }
                    // Signal controls also pass the manager to each of their Channels, so a
                    // channel and its owning control point to the same instrument. Other controls
                    // only get the control-level InsManage.
                    if (allCtrls[idx] is IWinSignalCtrl)
                    {
                        allCtrls[idx].InsManage = instruManages[i];
                        foreach (WinSignal item in (allCtrls[idx] as IWinSignalCtrl).Channels)
                        {
                            item.InsManage = instruManages[i];
                        }
                    }
                    else
                    {
                        allCtrls[idx].InsManage = instruManages[i];
                    }
                }
            }
        }

        /// <summary>
        /// Each manager gets this configuration manager as its second argument. instruManages has
        /// to exist already; InitByDefault creates it just before its two calls.
        /// </summary>
        public override void AddInstruManage(MyInstru instru)
        {
            instruManages.Add(new InstruManage_All(instru, this));
        }

        /// <summary>
        /// A fixed id of "-1", independent of any INI setting.
        /// </summary>
        public override String Id { get { return "-1"; } }

        /// <summary>
        /// Builds at most one panel per distinct id in ctrlsUcIds, in first-appearance order. For
        /// ids [A, B, A], A and B each create a panel, and the second A is found and skipped,
        /// giving two panels. An id with no branch below yields no panel. Each panel gets its own
        /// new XML service object.
        /// </summary>
        public override List<MyBaseUC> NewCtrlUCs(WinCtrlsForm ctrlsForm, List<string> ctrlsUcIds, List<IUCCtrl> ctrls)
        {
            List<MyBaseUC> ucs = new List<MyBaseUC>();
            for (int i = 0; i < ctrlsUcIds.Count; i++)
            {
                // Find looks only at panels made during this call, so nothing is reused from
                // earlier calls; the lambda reads ctrlsUcIds[i] immediately, inside Find.
                MyBaseUC uc = ucs.Find(u => u.Id == ctrlsUcIds[i]);
                if (uc == null)
                {
                    if (ctrlsUcIds[i] == Constant.CTRLUC_ID_COMM_HSMPL)
                    {
                        uc = new HSmplUC(ctrlsUcIds[i], ctrlsForm, new HSmplXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_COMM_COLUMN)
                    {
                        uc = new ColumnUC(ctrlsUcIds[i], ctrlsForm, new ColumnXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC10TVP_PUMP)
                    {
                        uc = new SzCtrlLC10tvp.Win.PumpUC_LC10tvp(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.PumpXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC10TVP_DTCR)
                    {
                        uc = new SzCtrlLC10tvp.Win.DtcrUC_LC10tvp(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.DtcrXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC10TVP_WSITE)
                    {
                        // This panel also receives the Net and N2000 worksites, since they carry
                        // the same panel id.
                        uc = new SzCtrlLC10tvp.Win.WorksiteUC_LC10tvp(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.WorksiteXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC10TV2_10_PUMP)
                    {
                        uc = new SzCtrlLC10tv2_10.Win.PumpUC_LC10tv2_10(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.PumpXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC10TV2_10_DTCR)
                    {
                        // One panel here holds both the LC10tv2.10 detector and its "(W)" variant.
                        uc = new SzCtrlLC10tv2_10.Win.DtcrUC_LC10tv2_10(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.DtcrXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_WELRATRA_ASMPL)
                    {
                        uc = new SzCtrlWelratra.Win.ASmplUC_Welratra(ctrlsUcIds[i], ctrlsForm, new SzCtrlWelratra.Data.ASmplXmlService_Welratra());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_WELRATRA_PUMP)
                    {
                        uc = new SzCtrlWelratra.Win.PumpUC_Welratra(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.PumpXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_BRIREVEX_PUMP)
                    {
                        uc = new SzCtrlBrirevex.Win.PumpUC_Brirevex(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.PumpXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC501_PUMP)
                    {
                        uc = new SzCtrlLC501.Win.PumpUC_LC501(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.PumpXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC501_DTCR)
                    {
                        uc = new SzCtrlLC501.Win.DtcrUC_LC501(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.DtcrXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC10TV3_WSITE)
                    {
                        uc = new SzCtrlLC10tv3.Win.WorksiteUC_LC10tv3(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.WorksiteXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_GC9890_GC)
                    {
                        uc = new SzCtrlGC9890.Win.GCUC_GC9890(ctrlsUcIds[i], ctrlsForm, new SzCtrlGC9890.Data.GCXmlService_GC9890());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_GCTEST_GC)
                    {
                        uc = new SzCtrlTest.Win.GCUC_Test(ctrlsUcIds[i], ctrlsForm, new SzCtrlTest.Data.GCXmlService_Test());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LCTEST_PUMP)
                    {
                        // The demo pump and detector ids map to the same LC10tv2.10 panel classes
                        // as the real LC10tv2.10 controls, but as separate panel objects.
                        uc = new SzCtrlLC10tv2_10.Win.PumpUC_LC10tv2_10(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.PumpXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LCTEST_DTCR)
                    {
                        uc = new SzCtrlLC10tv2_10.Win.DtcrUC_LC10tv2_10(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.DtcrXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC10TV4_ASMPL)
                    {
                        uc = new SzCtrlLC10tv4.Win.ASmplUC_LC10tv4(ctrlsUcIds[i], ctrlsForm, new SzCtrlLC10tv4.Data.ASmplXmlService_LC10tv4());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_PLE10_PUMP)
                    {
                        uc = new SzCtrlPle10.Win.PumpUC_Ple10(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.PumpXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_WELNOVEL_PUMP)
                    {
                        // WelnoVel pumps use the generic pump panel, while the WelnoVel detector has its
                        // own.
                        uc = new SelbeRo.CtrlUC.PumpUC(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.PumpXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_WELNOVEL_DTCR)
                    {
                        uc = new SzCtrlWelnoVel.Win.DtcrUC_WelnoVel(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.DtcrXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_SPARK_ASMPL)
                    {
                        uc = new SzCtrlSpark.Win.ASmplUC_Spark(ctrlsUcIds[i], ctrlsForm, new SzCtrlSpark.Data.ASmplXmlService_Spark());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_RKC_THERM)
                    {
                        uc = new SzCtrlRKC.Win.ThermUC_RKC(ctrlsUcIds[i], ctrlsForm, new SzCtrlRKC.Data.ThermXmlService_RKC());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_FCV10_QPUMPGRAD)
                    {
                        uc = new SzCtrlFCV10.Win.QPumpGradUC_FCV10(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.QPumpGradXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_P3000_PUMP)
                    {
                        uc = new SzCtrlP3000.Win.PumpUC_P3000(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.PumpXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_P3000_DTCR)
                    {
                        uc = new SzCtrlP3000.Win.DtcrUC_P3000(ctrlsUcIds[i], ctrlsForm, new SzCtrlP3000.Data.DtcrXmlService_P3000());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_P3000_DTCR4)
                    {
                        uc = new SzCtrlP3000.Win.Dtcr4UC_P3000(ctrlsUcIds[i], ctrlsForm, new SzCtrlP3000.Data.Dtcr4XmlService_P3000());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_P3000_FCOLLECT)
                    {
                        uc = new SzCtrlP3000.Win.FCollectUC_P3000(ctrlsUcIds[i], ctrlsForm, new SzCtrlP3000.Data.FCollectXmlService_P3000());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_MSPV_VALVE)
                    {
                        // The MSPV valve and the LC680 gradient module, further down, both use
                        // generic panels from SelbeRo.CtrlUC.
                        uc = new SelbeRo.CtrlUC.ValveUC(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.ValveXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_CLARUS_GC)
                    {
                        uc = new TalmeTec.Win.GCUC_Clarus(ctrlsUcIds[i], ctrlsForm, new TalmeTec.Data.GCXmlService_Clarus());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_CLARUS_ASMPL)
                    {
                        uc = new TalmeTec.Win.ASmplUC_Clarus(ctrlsUcIds[i], ctrlsForm, new TalmeTec.Data.ASmplXmlService_Clarus());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_FC_FCOLLECT)
                    {
                        uc = new SzCtrlFC.Win.FCollectUC_FC(ctrlsUcIds[i], ctrlsForm, new SzCtrlFC.Data.FCollectXmlService_FC());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC10TV5_PUMP)
                    {
                        // LC10tv5 pumps reuse the LC10tv2.10 pump panel class.
                        uc = new SzCtrlLC10tv2_10.Win.PumpUC_LC10tv2_10(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.PumpXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC680_PUMP)
                    {
                        uc = new FenreLia.Win.PumpUC_LC680(ctrlsUcIds[i], ctrlsForm, new FenreLia.Data.PumpXmlService_LC680());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC680_QPUMPGRAD)
                    {
                        uc = new SelbeRo.CtrlUC.QPumpGradUC(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.QPumpGradXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC680_DTCR)
                    {
                        uc = new FenreLia.Win.DtcrUC_LC680(ctrlsUcIds[i], ctrlsForm, new FenreLia.Data.DtcrXmlService_LC680());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_LC680_ASMPL)
                    {
                        uc = new FenreLia.Win.ASmplUC_LC680(ctrlsUcIds[i], ctrlsForm, new FenreLia.Data.ASmplXmlService_LC680());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_ALS10_ASMPL)
                    {
                        uc = new SzCtrlALS10.Win.ASmplUC_ALS10(ctrlsUcIds[i], ctrlsForm, new SzCtrlALS10.Data.ASmplXmlService_ALS10());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_BCT_DTCR)
                    {
                        // The BCT detector is shown in the LC501 detector panel class.
                        uc = new SzCtrlLC501.Win.DtcrUC_LC501(ctrlsUcIds[i], ctrlsForm, new SzDataService.Base.DtcrXmlService());
                    }
                    else if (ctrlsUcIds[i] == Constant.CTRLUC_ID_Q2000_ASMPL)
                    {
                        uc = new SzCtrlQ2000.Win.ASmplUC_Q2000(ctrlsUcIds[i], ctrlsForm, new SzCtrlQ2000.Data.ASmplXmlService_Q2000());
                    }
                }
                // The null check drops unknown ids, and Contains drops panels that already exist
                // from an earlier id. Each new panel collects, in ctrls order, every control whose
                // CtrlUcId equals its id; controls whose id never appears in ctrlsUcIds end up in
                // no panel.
                if (uc != null && !ucs.Contains(uc))
                {
                    uc.Ctrls.AddRange(ctrls.Where(u => u.CtrlUcId == uc.Id).ToArray());
                    ucs.Add(uc);
                }
            }
            return ucs;
        }

        /// <summary>
        /// Chooses sequence panels from the sampler's runtime type, and the first matching branch
        /// wins. When no branch matches, the result is null rather than an empty list. A null
        /// sampler also gets null, since every is test is false for null.
        /// </summary>
        public override List<MyBaseUC> NewSeqUC(WinSeqForm seqForm, string ctrlsUcId, IUCCtrl sampler)
        {
            List<MyBaseUC> seqUCs = null;
            // A manual sampler gets two panels, HSeqUC and SeqOneUC. Both use the same ctrlsUcId,
            // and each has its own HSeqXmlService.
            if (sampler is HSampler)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new HSeqUC(ctrlsUcId, seqForm, new HSeqXmlService()));
                seqUCs.Add(new SeqOneUC(ctrlsUcId, seqForm, new HSeqXmlService()));
            }
            else if (sampler is SzCtrlBrirevex.ASampler_Brirevex)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new SzCtrlBrirevex.Win.ASeqUC_Brirevex(ctrlsUcId, seqForm, new SzCtrlBrirevex.Data.SeqXmlService_Brirevex()));
            }
            else if (sampler is SzCtrlWelratra.Win.ASampler_Welratra)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new SzCtrlWelratra.Win.ASeqUC_Welratra(ctrlsUcId, seqForm, new SzCtrlWelratra.Data.SeqXmlService_Welratra()));
            }
            else if (sampler is SzCtrlGC9890.ASampler_GS24)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new SzCtrlGC9890.Win.ASeqUC_GS24(ctrlsUcId, seqForm, new SzCtrlGC9890.Data.SeqXmlService_GS24()));
            }
            else if (sampler is SzCtrlLC10tv4.ASampler_LC10tv4)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new SzCtrlLC10tv4.Win.ASeqUC_LC10tv4(ctrlsUcId, seqForm, new SzCtrlLC10tv4.Data.SeqXmlService_LC10tv4()));
            }
            else if (sampler is SzCtrlSpark.ASampler_Spark)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new SzCtrlSpark.Win.ASeqUC_Spark(ctrlsUcId, seqForm, new SzCtrlSpark.Data.SeqXmlService_Spark()));
            }
            else if (sampler is SzCtrlSkas.ASampler_Skas)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new SzCtrlSkas.Win.ASeqUC_Skas(ctrlsUcId, seqForm, new SzCtrlSkas.Data.SeqXmlService_Skas()));
            }
            else if (sampler is TalmeTec.ASampler_Clarus)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new TalmeTec.Win.ASeqUC_Clarus(ctrlsUcId, seqForm, new TalmeTec.Data.SeqXmlService_Clarus()));
            }
            else if (sampler is SzCtrlALS10.ASampler_ALS10)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new SzCtrlALS10.Win.ASeqUC_ALS10(ctrlsUcId, seqForm, new SzCtrlALS10.Data.SeqXmlService_ALS10()));
            }
            else if (sampler is FenreLia.ASampler_LC680)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new FenreLia.Win.ASeqUC_LC680(ctrlsUcId, seqForm, new FenreLia.Data.SeqXmlService_LC680()));
            }
            else if (sampler is SzCtrlQ2000.ASampler_Q2000)
            {
                seqUCs = new List<MyBaseUC>();
                seqUCs.Add(new SzCtrlQ2000.Win.ASeqUC_Q2000(ctrlsUcId, seqForm, new SzCtrlQ2000.Data.SeqXmlService_Q2000()));
            }

            // Every panel created above receives the same sampler in its Ctrls, so both
            // manual-sampler panels refer to one control.
            if (seqUCs != null)
            {
                for (int i = 0; i < seqUCs.Count; i++)
                {
                    seqUCs[i].Ctrls.Add(sampler);
                }
            }

            return seqUCs;
        }
    }
}
