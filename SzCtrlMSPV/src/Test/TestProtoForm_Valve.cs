/*
 * A protocol test form for this valve. It creates a Protocol_MSPV and a serial port on COM1 at
 * 115200 baud, offers one write entry, and turns the three typed parameters into a valve command
 * frame.
 */
using System.Collections.Generic;
using System.IO.Ports;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SzUtil;

namespace SzCtrlMSPV.Test
{
    public partial class TestProtoForm_Valve : TestProtoForm
    {

        public TestProtoForm_Valve()
        {
            proto = new Protocol_MSPV();
            com = new SpCom("SKVA " + Lang.PS("自动切换阀"), "COM1", 115200, Parity.None, Handshake.None, StopBits.One);
        }


        //写操作
        protected override List<KeyCmdMsg> GetWriteList()
        {
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            list.Add(new KeyCmdMsg("阀操作", new string[] { "阀号(1-4)", "读写(0写1读)", "操作(0或1)" }, null));

            return list;
        }

        protected override KeyCmdMsg GetWriteSendCmdAndMsg(int selectId)//获得写入命令
        {
            SzCtrlMSPV.Protocol_MSPV proto1 = proto as SzCtrlMSPV.Protocol_MSPV;
            byte[] cmd = new byte[0];
            string[] msg = null;
            switch (selectId)
            {
                case 0://阀操作
                    // int.Parse throws on empty or non-numeric text. A p1 of 1 marks a read, and
                    // any other number a write.
                    int p0 = int.Parse(tbWriteParam0.Text.Trim());
                    int p1 = int.Parse(tbWriteParam1.Text.Trim());
                    int p2 = int.Parse(tbWriteParam2.Text.Trim());

                    cmd = proto1.ValveOperate(p0, p1 == 1, p2);
                    msg = new string[] { "阀号:" + p0, "读写:" + p1, "操作:" + p2 };
                    break;
            }

            // Any other selectId returns an empty command with a null message.
            return new KeyCmdMsg(cmd, msg);
        }
    }
}
