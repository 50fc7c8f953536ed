/*
 * Builds ASCII request frames for the pump and the autosampler in the layout of Modbus ASCII: ":",
 * unit address, function code, register address, data, the literal "??", then CRLF. Register
 * tables for both devices are held as enums. The names of these enums also decide the data width,
 * because entries containing "_u16_" take one register and all others take two. The static helpers
 * convert between motor steps and millimetres, and between raw values and speed, using fixed
 * factors. The Validate methods throw with a message when pump pressure, flow or purge limits fall
 * outside their allowed ranges.
 */
using System;
using System.Text;
using System.Net.Sockets;
using SelbeRo.Common;
using SzUtil;

namespace SzCtrlWelratra
{
    public class Protocol_Welratra : Protocol
    {
        public Protocol_Welratra()
        {
        }

        public byte[] DataTrim(byte hwc, Func func, Enum flag, Object value)
        {
            // A flag whose name contains "_u16_" uses one register and any other flag uses two.
            // With no value, the data field is just that count, "0001" or "0002".
            string data = flag.ToString().IndexOf("_u16_") > 0 ? "0001": "0002";
            int registerCount = flag.ToString().IndexOf("_u16_") > 0 ? 1 : 2;

            if (value != null)
            {
                // String values are sent as written, left-padded with '0' to 4 or 8 characters,
                // and are not converted to hex.
                if (value is string)
                    data = value.ToString().PadLeft(registerCount == 1 ? 4 : 8, '0');
                else
                {
                    if(registerCount==1)
                    {
                        int v = Convert.ToInt32(value);
                        // Values from 32768 to 65535 pass through ToUInt16. Smaller values,
                        // including negatives, pass through Int16 and an unchecked cast, so -1
                        // becomes "FFFF". "X2" gives at least two digits and the padding makes
                        // four, so 300 becomes "012C".
                        data = (v > short.MaxValue ? Convert.ToUInt16(v) : unchecked((ushort)Convert.ToInt16(v))).ToString("X2").PadLeft(4, '0');
                    }
                    else
                    {

                        // "X4" is padded to eight digits, and then the two halves are swapped so
                        // that the low word comes first. For example, 0x12345 becomes "00012345"
                        // and is sent as "23450001".
                        data = Convert.ToInt32(value).ToString("X4").PadLeft(8, '0');
                        data = data.Substring(4) + data.Substring(0, 4);
                    }
                }
            }

            // For WriteMuti, a fixed prefix is added: register count 0002 and byte count 04. This
            // prefix is the same whatever the flag's width.
            if (func == Func.WriteMuti)
            {
                data = "000204" + data;
            }

            string addr = "";
            if (flag is QPumpAddr)
                addr = ((int)(QPumpAddr)flag).ToString("X4");
            else
                addr = ((int)(ASmplAddr)flag).ToString("X4");

            // As an example, unit 1, ReadHold, DP_u16_Pump_Flow and a null value give the frame
            // ":010300DF0001??\r\n".
            return Encoding.ASCII.GetBytes(":" + hwc.ToString("X2") + ((byte)func).ToString("X2")
                + addr + data + "??\r\n");
        }


        public string QPumpVersionS1125 { get { return "S1125"; } }
        public string QPumpVersionS1125OEM { get { return "S1125OEM"; } }
        public string ASmplVersionS5300 { get { return "S5300"; } }
        public string ASmplVersionS5300OEM { get { return "S5300OEM"; } }

        /// <summary>
        /// Steps are divided by 4027.7 and rounded, so 40277 steps give 10 mm.
        /// </summary>
        static public int ConvertStepsToMM(int data)
        {
            return (int)Math.Round(data/4027.7, 0);
        }

        static public int ConvertDataToSpeed(int data)
        {
            // Raw value 8380 gives speed 50. Raw value 168 gives 1.0024, which rounds to 1.
            return (int)Math.Round(data * 50f / 8380f, 0);
        }

        static public int ConvertMMToSteps(int mm)
        {
            // This is the inverse of ConvertStepsToMM, so 10 mm give 40277 steps.
            return (int)Math.Round(mm*4027.7, 0);
        }

        static public int ConvertSpeedToData(int speed)
        {
            // Speed 1 gives 167.6, which rounds to 168. Converting that back with
            // ConvertDataToSpeed returns 1.
            return (int)Math.Round(speed * 8380f / 50f, 0);
        }

        static public int ConvertStepsToMM16(int data)
        {
            // Steps are divided by 91.5 and rounded, so 183 steps give 2 mm.
            return (int)Math.Round(data / 91.5f, 0);
        }

        static public int ConvertMMToSteps16(int mm)
        {
            // Math.Round rounds exact halves to the even number, so 1 mm gives 92 steps and 3 mm
            // give 274.
            return (int)Math.Round(mm * 91.5, 0);
        }

        public void ValidateQPumpPressLimit(ushort minPress, ushort maxPress)
        {
            // Both values must lie within 0 to 400 bar, and min may equal max. When min is greater
            // than max, the minimum-pressure message is thrown first. The values are ushort, so
            // the checks for less than zero can never match.
            if (minPress < 0 || minPress > 400 || minPress > maxPress)
                throw new Exception(Lang.PS("最小压力:{0} 错误,必须{1},并且小于最大压力", minPress + " bar", "0-400 bar"));
            if (maxPress < 0 || maxPress > 400 || minPress > maxPress)
                throw new Exception(Lang.PS("最大压力:{0} 错误,必须{1},并且大于最小压力", maxPress + " bar", "0-400 bar"));
        }

        public void ValidateQPumpFlow(ushort flow)
        {
            // Flow is given in thousandths of ml/min. The allowed range 1 to 10000 therefore means
            // 0.001 to 10 ml/min, which is why the message divides by 1000.
            if(flow<1 || flow>10000)
                throw new Exception(Lang.PS("流速:{0} ml/min 错误,必须{1} ml/min", flow/1000f+"", "0.001-10"));
        }

        public void ValidateQPumpPurgeMaxPress(float press)
        {
            // Purge pressure is accepted from 0 to 1000 bar, with both ends included.
            if(press<0 || press>1000)
                throw new Exception(Lang.PS("清洗最大压力:{0} 错误，必须 {1}", press+"bar", "0-1000 bar"));
        }

        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each code is written into the frame as two hex digits, so WriteMuti (16) becomes "10".
        /// </summary>
        public enum Func //读/写寄存器功能码
        {
            ReadHold = 3,
            ReadInput = 4,
            WriteSingle = 6,
            WriteMuti = 16
        }

        /// <summary>
        /// Pump register addresses are sent as four hex digits. The "_u16_" in each name makes
        /// DataTrim treat that register as a single 16-bit word.
        /// </summary>
        public enum QPumpAddr //寄器存地址
        {
            WELRATRA_u16_DeviceID = 0x0000,

            //Qpump parameter
            DP_u16_Pump_Min_Pressure = 0x00C8,
            DP_u16_Pump_Max_Pressure = 0x00C9,
            DP_u16_Pump_Max_Pressure_Purge = 0x00CA,
            DP_u16_Pump_Unit = 0x00CB,
            DP_u16_Valve_A_Percent = 0x00DB,
            DP_u16_Valve_B_Percent = 0x00DC,
            DP_u16_Valve_C_Percent = 0x00DD,
            DP_u16_Valve_D_Percent = 0x00DE,
            DP_u16_Pump_Flow = 0x00DF,
            DP_u16_Valve_A_Correction_Level = 0x00E0,
            DP_u16_Valve_B_Correction_Level = 0x00E1,
            DP_u16_Valve_C_Correction_Level = 0x00E2,
            DP_u16_Valve_D_Correction_Level = 0x00E3,
            DP_u16_Valve_Purge = 0x00E4,
            DP_u16_Vakuum_On_Off = 0x00E5,
            DP_u16_Vakuum_Mode = 0x00E6,
            DP_u16_Vakuum_Speed = 0x00E7,
            DP_u16_Program_Run = 0x00E8,
            DP_u16_Program_Edit = 0x00E9,
            DP_u16_Vakuumlevel = 0x00EA,
            DP_u16_VakuumTime = 0x00EB,
            DP_u16_VakuumHysterese = 0x00EC,

            //Qpump runtime 
            SD_u16_Device_State = 0x0064,
            SD_u16_Device_Flow = 0x0065,
            SD_u16_Device_Pressure = 0x0066,
            SD_u16_Device_Runtime = 0x0073,
            SD_u16_Device_Valve_A_Percent = 0x0075,
            SD_u16_Device_Valve_B_Percent = 0x0076,
            SD_u16_Device_Valve_C_Percent = 0x0077,
            SD_u16_Device_Valve_D_Percent = 0x0078,

            //Load defaults
            MCMD_u16_Params_Device_LoadDefault = 0x00FA,

            //control single
            UCMD_u16_Pump_Start = 0x012C, 
            UCMD_u16_Pump_Stop = 0x012D,
            UCMD_u16_Purge_Start = 0x012E,
            UCMD_u16_Purge_Stop = 0x012F,
            UCMD_u16_Assume_New_Valve_Values = 0x0130
        }

        /// <summary>
        /// Entries marked "_u32_" take two registers, so the next address is two higher, as in
        /// 0x0092 and 0x0094. The user commands are written in decimal, so 499 is sent as "01F3".
        /// </summary>
        public enum ASmplAddr
        {
            WELRATRA_u16_DeviceID = 0x0000,

            MPS_u16_Device_MotorPos_X = 0x0087,
            MPS_u16_Device_MotorPos_Y = 0x0088,

            MS_u16_Acc_Motor_X = 0x00C8,	
            MS_u16_Acc_Motor_Y = 0x00C9,
            MS_u16_Acc_Motor_AirNeedle = 0x00CB,
            MS_u16_Acc_Motor_InjectionNeedle = 0x00CC,
            MS_u16_Speed_Motor_X = 0x00CF, 
            MS_u16_Speed_Motor_Y = 0x00D0,
            MS_u16_Speed_Motor_AirNeedle = 0x00D2,
            MS_u16_Speed_Motor_InjectionNeedle = 0x00D3,
            MS_u16_StepMode_Motor_X = 0x00D6,
            MS_u16_StepMode_Motor_Y = 0x00D7,
            ML_u16_MaxMotor_X = 0x00EB,
            ML_u16_MaxMotor_Y = 0x00EC,
            VR1_u16_Rack1_StartX = 0x0120,
            VR1_u16_Rack1_StartY = 0x0121,
            VR1_u16_Rack1_EndX = 0x0122,
            VR1_u16_Rack1_EndY = 0x0123,
            VR1_u16_Rack1_NumX = 0x0124,
            VR1_u16_Rack1_NumY = 0x0125,
            VR2_u16_Rack1_StartX = 0x012F,
            VR2_u16_Rack1_StartY = 0x0130,
            VR2_u16_Rack1_EndX = 0x0131,
            VR2_u16_Rack1_EndY = 0x0132,
            VR2_u16_Rack1_NumX = 0x0133,
            VR2_u16_Rack1_NumY = 0x0134,
            PS_u16_ProgramState = 0x0075,
            PS_u16_CurrentVial = 0x0076,
            PS_u16_CurrentInjection = 0x0077,
            PS_u16_CurrentWashCycle = 0x0078,
            PS_u16_CurrentAnalysisTime = 0x0079,
            PS_u16_CurrentWaitTime = 0x007A,
            AAP_u32_ProgNumber = 0x0090,
            AAP_u32_Depth_NI = 0x0092,
            AAP_u32_Depth_NA = 0x0094,
            AAP_u16_WaitTime = 0x0096,
            AAP_u16_InjectionVolume = 0x0097,
            AAP_u16_AnalysisTime = 0x0098,
            AAP_u16_RackTemperature = 0x0099,
            AAP_u16_WashProgram = 0x009A,
            AAP_u16_Syringe_Speed_Sample = 0x009B,
            AAP_u16_Syringe_Speed_Wash = 0x009C,
            IPP_u32_IPort_Depth_NI = 0x00F9,
            IPP_u32_IPort_Depth_NA = 0x00FB,
            IPP_u16_IPort_PosX = 0x00FD,
            IPP_u16_IPort_PosY = 0x00FE,
            WPP_u32_WPort_Depth_NI = 0x0103,
            WPP_u32_WPort_Depth_NA = 0x0105,
            WPP_u16_WPort_PosX = 0x0107,
            WPP_u16_WPort_PosY = 0x0108,
            Syr_u32_Syringe_Steps = 0x015D,
            Syr_u16_Syringe_Volume = 0x015F,
            Syr_u16_Syringe_Wash_Speed = 0x0160,
            AP_u32_ProgNumber = 0x0167,
            AP_u32_Depth_NI = 0x0169,
            AP_u32_Depth_NA = 0x016B,
            AP_u16_WaitTime = 0x016D,
            AP_u16_InjectionVolume = 0x016E,
            AP_u16_AnalysisTime = 0x016F,
            AP_u16_RackTemperature = 0x0170,
            AP_u16_WashProgram = 0x0171,
            AP_u16_Syringe_Speed_Sample = 0x0172,
            AP_u16_Syringe_Speed_Wash = 0x0173,
            SS_u32_Program = 0x0176,
            SS_u16_Vial_Start = 0x0178,
            SS_u16_Vial_End = 0x0179,
            SS_u16_Injections = 0x017A,
            Sys_u32_VialSensorDepth = 0x0185,
            Sys_u16_Air_Segment = 0x0187,
            Sys_u16_Liquid_WaitTime = 0x0188,
            Sys_u16_TransferSegment = 0x0189,
            Sys_u16_ExtraVolume = 0x018A,
            Sys_u16_ImpulseLength = 0x018B,
            Sys_u16_SampleLoop = 0x018C,
            Sys_u16_VialSensor = 0x018D,
            Sys_u16_SyringeType = 0x018E,
            Sys_u16_AvailableRackNum = 0x018F,
            Sys_u16_SampleTemperature = 0x0190,
            Opt_u16_VialSensor = 0x0194,
            Opt_u16_SendInject = 0x0195,

            //cmd
            S5151CmdsOwner_u16_ResetAll = 0x01C1,
            S5151CmdsOwner_u16_ResetIValve = 0x01C2,
            S5151CmdsOwner_u16_ResetSValve = 0x01C3,
            S5151CmdsOwner_u16_InitAllAxis = 0x01C4,
            S5151CmdsOwner_u16_InitAxis = 0x01C5,
            S5151CmdsOwner_u16_MoveAxis = 0x01C6,
            S5151CmdsOwner_u16_MoveXYAxis = 0x01C7,
            S5151CmdsOwner_u16_InjectionValve = 0x01C8,
            S5151CmdsOwner_u16_SyringeValve = 0x01C9,
            S5151CmdsOwner_u16_SetOutput = 0x01CA,
            S5151CmdsOwner_u16_InjectSignal = 0x01CB,
            S5151CmdsOwner_u16_InitXYAxis = 0x01CC,
            S5151CmdsOwner_u16_StartCooling = 0x01CD,
            S5151CmdsOwner_u16_StopCooling = 0x01CE,
            S5151CmdsOwner_u16_MoveToVial = 0x01CF,
            S5151CmdsUser_u16_StartProgram = 499,
            S5151CmdsUser_u16_StopProgram = 500,
            S5151CmdsUser_u16_DoWash = 501,
            S5151CmdsUser_u16_LoadProgram = 502,
            S5151CmdsUser_u16_SaveProgram = 503,
            S5151CmdsUser_u16_InjectVial = 504,
            S5151CmdsUser_u16_ClearVialError = 505,
            S5151CmdsUser_u16_GotoServicePos = 506,
            S5151CmdsUser_u16_StopAxis = 507,
            S5151CmdsUser_u16_DoWash_IPort = 508,
            S5151CmdsUser_u16_DoWash_WPort = 509
        };

        /// <summary>
        /// No values are given after RDY, so these tags number on from 0 in the order listed.
        /// Inserting or reordering members changes their numbers.
        /// </summary>
        public enum ASmplTag
        {
            RDY = 0,
            INJECT,
            VERROR,
            START,
            NTV,
            NU,
            NTIP,
            NTWP,
            IJS,
            TSA,
            CVS,
            TAA,
            STS,
            GTV,
            MTIP,
            MTWP,
            WAIP,
            WAWP,
            WBIP,
            WBWP,
            IAA
        }

        /// <summary>
        /// These values also run consecutively from 0, so DeviceStop is 0 and PressureMin is 11.
        /// </summary>
        public enum QPumpTag
        {
            DeviceStop = 0,
            DeviceStart,
            DeviceHold,
            DeviceProgRun,
            DeviceBusy,
            DevicePurge,
            StartRamp,
            StopRamp,
            DelayTime,
            HoldTimeout,
            PressureMax,
            PressureMin
        };
    }

}
