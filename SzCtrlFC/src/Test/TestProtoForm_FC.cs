/*
 * Test window for the fraction collector protocol. The constructor pairs a Protocol_FC with a
 * serial port, and three overrides supply the read, action and write entries. Read and action
 * entries get their request bytes from Protocol_FC when the list is built. Write entries carry
 * only input captions; their bytes are built later by GetWriteSendCmdAndMsg from the selected
 * index and three text boxes, so GetWriteList and that switch must keep the same order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using SzUtil;
using SelbeRo.Common;
using SelbeRo.Communicate;

namespace SzCtrlFC.Test
{
    /// <summary>
    /// 馏分收集器协议测试窗口. Reply keys are the texts Protocol_FC.ResolveData reports per piece.
    /// </summary>
    public class TestProtoForm_FC : TestProtoForm
    {
        private IContainer components = null;

        public TestProtoForm_FC()
        {
            // proto and com are inherited fields, not declared here, and they are assigned only
            // after InitializeComponent has run.
            InitializeComponent();
            proto = new Protocol_FC();
            // Test connection on COM1 at 115200 baud with even parity; the display name is "FC "
            // followed by the localized collector name.
            com = new SpCom("FC " + Lang.PS("馏分收集器"), 100, "COM1", 115200, Parity.Even);
        }

        /// <summary>
        /// 读取命令
        /// </summary>
        protected override List<KeyCmdMsg> GetReadList()
        {
            // The cast relies on proto still holding the Protocol_FC set in the constructor; every
            // Read call below needs it to be non-null.
            Protocol_FC p = proto as Protocol_FC;
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            // Argument order is the button label, the request bytes built now, and the reply key,
            // which can differ from the label as it does here.
            list.Add(new KeyCmdMsg("读取型号", p.ReadModel(), "收集器型号"));
            list.Add(new KeyCmdMsg("读取版本号", p.ReadVersion(), "版本号"));
            list.Add(new KeyCmdMsg("读取序列号", p.ReadSerialNo(), "序列号"));
            list.Add(new KeyCmdMsg("读取出厂日期", p.ReadDate(), "出厂日期"));
            list.Add(new KeyCmdMsg("读取收集架ID", p.ReadRackId(), "收集架ID"));
            list.Add(new KeyCmdMsg("读取收集位置", p.ReadTube(), "收集位置"));
            list.Add(new KeyCmdMsg("读取阀状态", p.ReadValveStatus(), "开关状态"));
            list.Add(new KeyCmdMsg("读取电机移动速度", p.ReadMotorMoveSpeed(), "电机移动速度"));
            list.Add(new KeyCmdMsg("读取压力ID", p.ReadPressId(), "收集器压力ID设定"));
            list.Add(new KeyCmdMsg("读取压力A最大", p.ReadPressAMax(), "压力A最大压力"));
            list.Add(new KeyCmdMsg("读取压力A最小", p.ReadPressAMin(), "压力A最小压力"));
            list.Add(new KeyCmdMsg("读取压力B最大", p.ReadPressBMax(), "压力B最大压力"));
            list.Add(new KeyCmdMsg("读取压力B最小", p.ReadPressBMin(), "压力B最小压力"));
            list.Add(new KeyCmdMsg("读取压力A校准", p.ReadPressACL(), "压力A校正参数"));
            list.Add(new KeyCmdMsg("读取压力B校准", p.ReadPressBCL(), "压力B校正参数"));
            list.Add(new KeyCmdMsg("读取压力C校准", p.ReadPressCCL(), "压力C校正参数"));
            list.Add(new KeyCmdMsg("读取直流电机转速", p.ReadPumpDcMt(), "直流电机转速"));
            list.Add(new KeyCmdMsg("读取压力A零点", p.ReadPressAZero(), "压力A零点"));
            list.Add(new KeyCmdMsg("读取压力B零点", p.ReadPressBZero(), "压力B零点"));
            list.Add(new KeyCmdMsg("读取压力C零点", p.ReadPressCZero(), "压力C零点"));
            return list;
        }

        /// <summary>
        /// 执行动作命令
        /// </summary>
        protected override List<KeyCmdMsg> GetActList()
        {
            Protocol_FC p = proto as Protocol_FC;
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            // Action commands take no input, and each reply key is the success text for its move
            // or zeroing.
            list.Add(new KeyCmdMsg("回Home点", p.WriteHome(), "移动到HOME位置成功"));
            list.Add(new KeyCmdMsg("移至废液", p.WriteWaste(), "移动到废液位置成功"));
            list.Add(new KeyCmdMsg("压力A清零", p.WritePressAZero(), "压力A清零成功"));
            list.Add(new KeyCmdMsg("压力B清零", p.WritePressBZero(), "压力B清零成功"));
            list.Add(new KeyCmdMsg("压力C清零", p.WritePressCZero(), "压力C清零成功"));
            return list;
        }

        /// <summary>
        /// 写入命令; the parameters name the input boxes in the order GetWriteSendCmdAndMsg reads them
        /// </summary>
        protected override List<KeyCmdMsg> GetWriteList()
        {
            // Write entries carry input captions instead of bytes, at most three, because only
            // tbWriteParam0-2 are read. An entry's position is its selectId, so inserting or
            // reordering one here needs the same change in the switch of GetWriteSendCmdAndMsg.
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            // The column is passed on as text, while rack and row are parsed as integers.
            list.Add(new KeyCmdMsg("移动到瓶", new string[] { "架号", "列", "行" }, "收集位置设定成功"));
            list.Add(new KeyCmdMsg("设置阀", new string[] { "阀号", "开(1)/关(0)" }, "电磁阀设定成功"));
            list.Add(new KeyCmdMsg("电机移动", new string[] { "X", "Y" }, "电机移动"));
            list.Add(new KeyCmdMsg("电机移动速度", new string[] { "速度(0-3)" }, "电机移动速度设置成功"));
            list.Add(new KeyCmdMsg("设置收集架ID", new string[] { "架1规格", "架2规格" }, "设置收集架ID成功"));
            list.Add(new KeyCmdMsg("自动识别架子", new string[] { "开(1)/关(0)" }, "设置自动识别架子成功"));
            list.Add(new KeyCmdMsg("设置压力ID", new string[] { "范围(1-5)" }, "收集器压力ID设定"));
            list.Add(new KeyCmdMsg("压力A最大", new string[] { "MPa" }, "压力A最大压力设置成功"));
            list.Add(new KeyCmdMsg("压力A最小", new string[] { "MPa" }, "压力A最小压力设置成功"));
            list.Add(new KeyCmdMsg("压力B最大", new string[] { "MPa" }, "压力B最大压力设置成功"));
            list.Add(new KeyCmdMsg("压力B最小", new string[] { "MPa" }, "压力B最小压力设置成功"));
            list.Add(new KeyCmdMsg("压力A校准", new string[] { "值" }, "压力A校正参数"));
            list.Add(new KeyCmdMsg("压力B校准", new string[] { "值" }, "压力B校正参数"));
            list.Add(new KeyCmdMsg("压力C校准", new string[] { "值" }, "压力C校正参数"));
            list.Add(new KeyCmdMsg("直流电机转速", new string[] { "转速" }, "直流电机转速"));
            list.Add(new KeyCmdMsg("控制直流电机", new string[] { "运行(1)/停止(0)" }, "直流电机控制设定成功"));
            list.Add(new KeyCmdMsg("对角测定", new string[] { "位置" }, "收集架校准成功"));
            list.Add(new KeyCmdMsg("设置型号", new string[] { "型号" }, "泵型号设置成功"));
            return list;
        }

        /// <summary>
        /// 获取写入指令集 (selectId indexes GetWriteList)
        /// </summary>
        protected override KeyCmdMsg GetWriteSendCmdAndMsg(int selectId)
        {
            Protocol_FC p = proto as Protocol_FC;
            // All three boxes are read and trimmed whatever the entry, and unused ones are still
            // returned with the command.
            string v0 = tbWriteParam0.Text.Trim();
            string v1 = tbWriteParam1.Text.Trim();
            string v2 = tbWriteParam2.Text.Trim();
            byte[] cmd = null;
            // int.Parse and float.Parse throw FormatException on blank or non-numeric text.
            // float.Parse also follows the current culture's decimal separator. Switch-type
            // parameters treat only an exact "1" as on, so "0", "" or "yes" all mean off.
            switch (selectId)
            {
                // For example, boxes "1", "B", "3" give WriteMoveToTube(1, "B", 3).
                case 0: cmd = p.WriteMoveToTube(int.Parse(v0), v1, int.Parse(v2)); break;
                case 1: cmd = p.WriteValve(int.Parse(v0), v1 == "1"); break;
                case 2: cmd = p.WriteMotorMove(int.Parse(v0), int.Parse(v1)); break;
                case 3: cmd = p.WriteMotorMoveSpeed(int.Parse(v0)); break;
                case 4: cmd = p.WriteRackId(v0, v1); break;
                case 5: cmd = p.WriteAutoRack(v0 == "1"); break;
                case 6: cmd = p.WritePressId(int.Parse(v0)); break;
                case 7: cmd = p.WritePressAMax(float.Parse(v0)); break;
                case 8: cmd = p.WritePressAMin(float.Parse(v0)); break;
                case 9: cmd = p.WritePressBMax(float.Parse(v0)); break;
                case 10: cmd = p.WritePressBMin(float.Parse(v0)); break;
                case 11: cmd = p.WritePressACL(float.Parse(v0)); break;
                case 12: cmd = p.WritePressBCL(float.Parse(v0)); break;
                case 13: cmd = p.WritePressCCL(float.Parse(v0)); break;
                case 14: cmd = p.WritePumpDcMt(int.Parse(v0)); break;
                case 15: cmd = p.WritePumpDcMtCT(v0 == "1"); break;
                case 16: cmd = p.WriteDiagonal(v0); break;
                case 17: cmd = p.WritePumpModel(v0); break;
            }
            // A selectId outside 0-17 leaves cmd null, and the raw texts travel with the command.
            return new KeyCmdMsg(cmd, new string[] { v0, v1, v2 });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the container and the form text are set here; the tbWriteParam0-2 boxes used above
        /// are not created in this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "TestProtoForm_FC";
        }
    }
}
