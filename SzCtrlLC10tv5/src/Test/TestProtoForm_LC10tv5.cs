/*
 * A WinForms test window for Protocol_LC10tv5 on a SpCom serial port set to COM1 at 9600 baud. The
 * read list sends a pressure query, and every received Cmd is passed to the protocol's PumpResolve
 * frame parser. A button toggles a one-second timer that feeds a fixed frame into the same parser,
 * so parsing can be exercised without a device. The parser keeps its start flag, buffered bytes
 * and LEN inside the protocol object, so serial data and timer frames share that state.
 */
using SzCtrlLC10tv2_10;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SzUtil;
using SelbeRo;
using log4net;
using log4net.Config;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace SzCtrlLC10tv5.Test
{
    /// <summary>
    /// 测试协议窗口
    /// </summary>
    public class TestProtoForm_LC10tv5 : TestProtoForm
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 协议测试界面
        /// </summary>
        public TestProtoForm_LC10tv5()
        {
            InitializeComponent();

            //init com
            proto = new Protocol_LC10tv5();
            // proto must be set before Resolve is registered, because Resolve casts proto to
            // Protocol_LC10tv5 on every receive.
            com = new SpCom("LC10tv5 " + Lang.PS("泵"), 100, "COM1", 9600, Parity.None, Handshake.None, StopBits.One); ;
            com.AddDataReceivedAndSend(this.Resolve, null);//com
        }
        //---------------------------------------------------------------------
        
        //---------------------------------------------------------------------
        #region windows代码

        private System.ComponentModel.IContainer components;
        #endregion
        //---------------------------------------------------------------------
        /// <summary>
        /// 获取手动读取列表
        /// </summary>
        /// <returns>keycmdmsg list</returns>
        protected override List<KeyCmdMsg> GetReadList()
        {
            Protocol_LC10tv5 hf = this.proto as Protocol_LC10tv5;
            //--------------------------------
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            // Example: PumpGetPress builds a read frame with one data byte, 4, so LEN is 7 and the
            // XOR of 28 07 28 81 04 is 0x82. The bytes sent are 28 07 28 81 04 82 29.
            list.Add(new KeyCmdMsg("读取压力", hf.PumpGetPress(0x01), "获得压力"));
            return list;
        }
        /// <summary>
        /// 自动命令列表
        /// </summary>
        /// <returns>key-cmdmsg</returns>
        protected override List<KeyCmdMsg> GetAutoList()
        {
            Protocol_LC10tv5 hf = this.proto as Protocol_LC10tv5;
            //--------------------------------
            //自动
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            // These entries carry empty command arrays, so they hold no bytes to send.
            list.Add(new KeyCmdMsg(null, new byte[0] { }, "无"));
            list.Add(new KeyCmdMsg("当前压力值(psi)", new byte[0] { }, "获得压力"));
            return list;
        }

        /// <summary>
        /// 处理接收到数据
        /// </summary>
        /// <param name="cmd">返回数据Cmd</param>
        protected override void Resolve(Cmd cmd)
        {
            var datas = cmd.Data;
            try
            {
                (this.proto as Protocol_LC10tv5).PumpResolve(datas);
            }
            catch (Exception e)
            {
                // Errors are only logged, so one bad packet does not stop later receives.
                log.Error(proto.ResolveStr(datas, "") + " " + e.Message);
                log.Error(e.StackTrace);
            }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // These bytes go straight to PumpResolve without the serial port, so they pass through
            // the same start-flag, LEN and end-flag framing as received data.
            byte[] readDataArr = { 0x28, 0x01, 0x31, 0x01, 0xe8, 0x03, 0x00, 0x00, 0xf2, 0x29 };
            (this.proto as Protocol_LC10tv5).PumpResolve(readDataArr);
        }
        private System.Windows.Forms.Timer timer1;
        private Button btnTimer;
        private void btnTimer_Click(object sender, EventArgs e)
        {
            // The button text names the action the next click will take.
            if (timer1.Enabled)
            {
                timer1.Enabled = false;
                btnTimer.Text = "Start Timer";
            }
            else
            {
                timer1.Enabled = true;
                btnTimer.Text = "Stop Timer";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns timer1, so disposing it also disposes the timer and stops its ticks.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnTimer = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnTimer
            // 
            this.btnTimer.Location = new System.Drawing.Point(1072, 7);
            this.btnTimer.Name = "btnTimer";
            this.btnTimer.Size = new System.Drawing.Size(75, 23);
            this.btnTimer.TabIndex = 6;
            this.btnTimer.Text = "Timer";
            this.btnTimer.UseVisualStyleBackColor = true;
            this.btnTimer.Click += new System.EventHandler(this.btnTimer_Click);
            // 
            // TestProtoForm_LC10tv5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1191, 460);
            this.Controls.Add(this.btnTimer);
            this.Name = "TestProtoForm_LC10tv5";
            this.Text = "TestProtoForm_GC";
            this.Controls.SetChildIndex(this.tbWriteParam0, 0);
            this.Controls.SetChildIndex(this.tbWriteParam1, 0);
            this.Controls.SetChildIndex(this.tbWriteParam2, 0);
            this.Controls.SetChildIndex(this.tbWriteParam3, 0);
            this.Controls.SetChildIndex(this.lbWriteParam0, 0);
            this.Controls.SetChildIndex(this.lbCmdValue, 0);
            this.Controls.SetChildIndex(this.lbRecMsg, 0);
            this.Controls.SetChildIndex(this.lbCmd, 0);
            this.Controls.SetChildIndex(this.lbWriteParam1, 0);
            this.Controls.SetChildIndex(this.lbWriteParam2, 0);
            this.Controls.SetChildIndex(this.lbWriteParam3, 0);
            this.Controls.SetChildIndex(this.btnTimer, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion
    }
}
