/*
 * Sends valve commands and handles their replies over a Com link using Protocol_MSPV. SetValveOpe
 * queues a frame tagged "valveNo-ope", and Resolve passes received data with that flag to the
 * protocol parser. The parser calls back into ValveResolveOperate, which shares one resend record
 * across all valves. The constructor wires both the receive handler and the callback before any
 * reply can arrive.
 */
using log4net;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using System;
using System.Reflection;
using SzUtil;

namespace SzCtrlMSPV
{

    public class Valve_MSPV : Valve
    {
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private Protocol_MSPV proto;

        public Valve_MSPV(string id, string name, string product, byte hwc, Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // Every later use of proto assumes the protocol passed in is a Protocol_MSPV, since
            // the as-cast gives null for any other type.
            proto = protocol as Protocol_MSPV;

            com.AddDataReceivedAndSend(Resolve, null);
            proto.OnValveResolveOperate = ValveResolveOperate;
        }

        protected void Resolve(Cmd cmd)
        {
            try
            {
                // The response is acknowledged once any complete frame closes, even one that
                // decoding rejected and only logged.
                if (proto.ValveResolve(cmd.Data, cmd.Flag))
                {
                    com.RecResponse(cmd.Flag);//解析成功接受响应
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(e.StackTrace);
            }
        }

        //重新设置阀门的次数、阀号、操作，超过则不重设
        private const int RESEND_COUNT = 3;
        /// <summary>
        /// Holds {valveNo, ope, resends so far}. For example, three FF replies for valve 2 with ope
        /// 1 give {2,1,1}, {2,1,2} and {2,1,3}, and a fourth FF queues nothing. Only a non-FF reply
        /// clears it.
        /// </summary>
        private int[] resendCount = new int[RESEND_COUNT] { 0, 0, 0 };
        public override void SetValveOpe(int valveNo, int ope)//设置阀状态
        {
            com.AddCmd(new Cmd(true, valveNo + "-" + ope, proto.ValveOperate(valveNo, false, ope),
                                         "设置阀操作：valveNo=" + valveNo + " ope=" + ope));
            // In test mode the same flag is acknowledged at once, without waiting for a reply.
            if (Test) com.RecResponse(valveNo + "-" + ope);
        }

        //阀的解析回调操作
        private string ValveResolveOperate(int valveNo, int ope, string AB)
        {
            if (AB == "FF")//打开失败后再发送设置命令(不管关闭)，最多设置4次
            {
                if (resendCount[2] == 0)
                {
                    resendCount = new int[] { valveNo, ope, 0 };
                }
                if (resendCount[0] == valveNo && resendCount[1] == ope && resendCount[2] < RESEND_COUNT)
                {
                    com.AddCmd(new Cmd(valveNo + "-" + ope, proto.ValveOperate(valveNo, false, ope),
                                                 "重新设置阀操作：valveNo=" + valveNo + " ope=" + ope));
                    resendCount[2]++;
                }
            }
            else
            {
                resendCount = new int[] { 0, 0, 0 };//开过关时重新设为0
            }

            string str = "";
            for (int i = 0; i < resendCount.Length; i++) str += resendCount[i] + " ";
            return "resendCount=" + str;
        }
    }

    public delegate string DelegateValveResolveOperate(int valveNo, int ope, string AB);//阀解析后的操作

}
