/*
 * Holds chromatograph message data in plain public fields: configuration, method, current
 * readings, status, autosampler and autodiluter settings. Each class except ReturnConfigCryo has
 * an Init that sets defaults and fixes array lengths. Each class renders itself two ways. ToString
 * gives space-separated name=value pairs. ToParams, which ReturnStatus lacks, gives a bare
 * comma-separated list in which field order and array lengths set the position of every value.
 * Init must run, or the arrays be assigned some other way, before either method, because their
 * loops read each array's Length and a null array throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace TalmeTec
{
    /// <summary>
    /// Has no Init, so a new instance holds CryoTemp 0 and a null CryoTime; ToParams then yields
    /// "0," because concatenating a null string adds nothing.
    /// </summary>
    public class ReturnConfigCryo
    {
        public float CryoTemp;

        public string CryoTime;

        public override string ToString()
        {
            return "CryoTemp=" + CryoTemp + " CryoTime=" + CryoTime;
        }

        public string ToParams()
        {
            // CryoTemp uses the current culture here, so where the decimal separator is a comma a
            // value of 1.5 becomes "1,5" and the output gains an extra comma-separated field.
            return CryoTemp + "," + CryoTime;
        }
    }

    /// <summary>
    /// Klasa służąca do odbierania konfiguracji z chromatografu
    /// </summary>
    public class ReturnConfig
    {
        /// <summary>
        /// Init sets these to 2, 350 and "OFF", and ToParams writes these three values first.
        /// </summary>
        public float OvenEquil;
        public float OvenMax;
        public string OvenCry;

        /// <summary>
        /// The types put no length on these arrays. Init gives Injectors 2 entries, Detector 2,
        /// Valve 4, NpMode 2 and TimeC 2. ToParams writes as many values as each array holds, so
        /// resizing one array shifts every later field.
        /// </summary>
        public string[] Injectors;
        public string[] Detector;
        public string[] Valve;
        public string[] NpMode;
        public float[] TimeC;

        /// <summary>
        /// AuxType and Automation are single values written between the array groups, so they hold
        /// fixed slots in the output.
        /// </summary>
        public string AuxType;

        public string[] Output;

        public string[] AZOff;

        public string[] Pressure;

        public string[] Gas;

        public string Automation;

        public float Cap;

        /// <summary>
        /// Replaces every field with fresh arrays, so calling it on an instance already in use
        /// resets it completely; without it the arrays are null and both renderers throw on the
        /// first Length read.
        /// </summary>
        public void Init()
        {
            OvenEquil = 2;
            OvenMax = 350;
            OvenCry = "OFF";

            Injectors = new string[] { "NONE", "PSSI" };
            Detector = new string[] { "FID", "NONE" };
            Valve = new string[] { "VALVE", "SPLIT", "NONE", "NONE" };
            NpMode = new string[] { "-", "-" };
            TimeC = new float[] { 200, 200 };

            AuxType = "NONE";

            Output = new string[] { "INT", "INT" };

            AZOff = new string[] { "5.0", "5.0" };

            Pressure = new string[] { "NONE", "NONE" };

            Gas = new string[] { "HE", "N2" };

            Automation = "OFF";

            Cap = 5;
        }

        public override string ToString()
        {
            // Floats here use the current culture, unlike ToParams; the text starts with the first
            // name, so there is no leading space to trim.
            string ret = "OvenEquil=" + OvenEquil;
            ret += " OvenMax=" + OvenMax;
            ret += " OvenCry=" + OvenCry;

            for (int i = 0; i < Injectors.Length; i++) ret += " Injector[" + i + "]=" + Injectors[i];
            for (int i = 0; i < Valve.Length; i++) ret += " Valve[" + i + "]=" + Valve[i];
            for (int i = 0; i < Detector.Length; i++) ret += " Detector[" + i + "]=" + Detector[i];
            for (int i = 0; i < NpMode.Length; i++) ret += " NpMode[" + i + "]=" + NpMode[i];
            for (int i = 0; i < TimeC.Length; i++) ret += " TimeC[" + i + "]=" + TimeC[i];

            ret += " AuxType=" + AuxType;

            for (int i = 0; i < Output.Length; i++) ret += " Output[" + i + "]=" + Output[i];

            for (int i = 0; i < AZOff.Length; i++) ret += " AZOff[" + i + "]=" + AZOff[i];

            for (int i = 0; i < Pressure.Length; i++) ret += " Pressure[" + i + "]=" + Pressure[i];

            for (int i = 0; i < Gas.Length; i++) ret += " Gas[" + i + "]=" + Gas[i];

            ret += " Automation=" + Automation;

            ret += " Cap=" + Cap;

            return ret;
        }

        /// <summary>
        /// Field order here is the wire order, and it differs from ToString, where Valve comes
        /// before Detector in both loops. Any change must keep the same count and order as what the
        /// instrument expects. The floats use the invariant culture, so a comma decimal separator
        /// such as "5,0" cannot add extra fields.
        /// </summary>
        public string ToParams()
        {
            // With Init defaults this yields 26 values:
            // 2,350,OFF,NONE,PSSI,VALVE,SPLIT,NONE,NONE,FID,NONE,-,-,200,200,NONE,INT,INT,5.0,5.0,NONE,NONE,HE,N2,OFF,5.
            // Starting from the first value rather than a leading comma means no Remove is needed.
            string ret = "" + OvenEquil.ToString(CultureInfo.InvariantCulture);
            ret += "," + OvenMax.ToString(CultureInfo.InvariantCulture);
            ret += "," + OvenCry;

            // String entries are written as stored, so an entry that itself contains a comma
            // splits into extra fields, while a null entry becomes an empty field and keeps its
            // slot.
            for (int i = 0; i < Injectors.Length; i++) ret += "," + Injectors[i];
            for (int i = 0; i < Valve.Length; i++) ret += "," + Valve[i];
            for (int i = 0; i < Detector.Length; i++) ret += "," + Detector[i];
            for (int i = 0; i < NpMode.Length; i++) ret += "," + NpMode[i];
            for (int i = 0; i < TimeC.Length; i++) ret += "," + TimeC[i].ToString(CultureInfo.InvariantCulture);

            ret += "," + AuxType;

            for (int i = 0; i < Output.Length; i++) ret += "," + Output[i];

            // AZOff holds text such as "5.0", so it goes out exactly as stored and is untouched by
            // the invariant-culture handling applied to the float fields.
            for (int i = 0; i < AZOff.Length; i++) ret += "," + AZOff[i];

            for (int i = 0; i < Pressure.Length; i++) ret += "," + Pressure[i];

            for (int i = 0; i < Gas.Length; i++) ret += "," + Gas[i];

            ret += "," + Automation;

            ret += "," + Cap.ToString(CultureInfo.InvariantCulture);

            return ret;
        }
    }

    /// <summary>
    /// Klasa służąca do odbierania metody z chromatografu
    /// </summary>
    public class ReturnMethod
    {
        /// <summary>
        /// Init sizes these as 4 temperatures, 4 times and 3 rates. The output writes all
        /// temperatures, then all times, then all rates, rather than interleaving them stage by
        /// stage.
        /// </summary>
        public float[] OvenTemp;
        public float[] OvenTime;
        public float[] OvenRate;
        /// <summary>
        /// These temperatures are strings so they can carry "OFF" as well as numeric text such as
        /// "250.0".
        /// </summary>
        public string[] InjTemp;
        public string[] DetTemp;
        public string AuxTemp;

        public int[] Range;
        public int[] Atten;
        public string[] AutoZero;

        public float[] Pressure;

        public string[] Valve;

        public string[] Output;

        /// <summary>
        /// Each list entry is one row of three strings; ToParams flattens the rows in list order
        /// after Output.
        /// </summary>
        public List<string[]> TimeEvs;

        public void Init()
        {
            OvenTemp = new float[] { -99999.9f, 200, 0, 0 };
            OvenTime = new float[] { 5, 60, 0, 0 };
            // new float[3] leaves all three rates at 0.
            OvenRate = new float[3];
            InjTemp = new string[] { "OFF", "OFF" };
            DetTemp = new string[] { "250.0", "OFF" };
            AuxTemp = "OFF";

            Range = new int[] { 1, 0 };
            Atten = new int[] { 4, 4 };
            AutoZero = new string[] { "ON", "ON" };

            Pressure = new float[2];

            Valve = new string[] { "ON", "OFF", "OFF", "OFF" };

            Output = new string[] { "DET1", "DET2" };

            TimeEvs = new List<string[]>();
            // Builds 32 rows. The initializer inside the loop creates a new array on each pass, so
            // no two rows share storage and editing one row leaves the others untouched. Row 0 is
            // replaced with { "0.01", "V1", "OFF" }; rows 1 to 31 stay { "0.00", "END", "0" }.
            for (int i = 0; i < 32; i++)
            {
                string[] row = { "0.00", "END", "0" };
                if (i == 0) row = new string[] { "0.01", "V1", "OFF" };
                TimeEvs.Add(row);
            }
        }

        public override string ToString()
        {
            string ret = "";
            // Every item starts with a space, and the final Remove(0, 1) drops only the first one.
            for (int i = 0; i < OvenTemp.Length; i++) ret += " OvenTemp[" + i + "]=" + OvenTemp[i];
            for (int i = 0; i < OvenTime.Length; i++) ret += " OvenTime[" + i + "]=" + OvenTime[i];
            for (int i = 0; i < OvenRate.Length; i++) ret += " OvenRate[" + i + "]=" + OvenRate[i];
            for (int i = 0; i < InjTemp.Length; i++) ret += " InjTemp[" + i + "]=" + InjTemp[i];
            for (int i = 0; i < DetTemp.Length; i++) ret += " DetTemp[" + i + "]=" + DetTemp[i];
            ret += " AuxTemp=" + AuxTemp;

            for (int i = 0; i < Range.Length; i++) ret += " Range[" + i + "]=" + Range[i];
            for (int i = 0; i < Atten.Length; i++) ret += " Atten[" + i + "]=" + Atten[i];
            for (int i = 0; i < AutoZero.Length; i++) ret += " AutoZero[" + i + "]=" + AutoZero[i];

            for (int i = 0; i < Pressure.Length; i++) ret += " Pressure[" + i + "]=" + Pressure[i];

            for (int i = 0; i < Valve.Length; i++) ret += " Valve[" + i + "]=" + Valve[i];

            for (int i = 0; i < Output.Length; i++) ret += " Output[" + i + "]=" + Output[i];

            for (int i = 0; i < TimeEvs.Count; i++)
            {
                ret += " TimeEvs[" + i + "]=";
                // Each cell is followed by a space, so rows run as "0.00 END 0 " and the whole
                // result ends with a space.
                for (int j = 0; j < TimeEvs[i].Length; j++) ret += TimeEvs[i][j] + " ";
            }
            // ret can never be empty here, because " AuxTemp=" is always appended, so Remove
            // always has a character to drop.
            return ret.Remove(0, 1);
        }

        public string ToParams()
        {
            string ret = "";
            // Each value gets a leading comma that Remove(0, 1) strips at the end. After Init
            // there are 126 values: 30 from the scalar and array fields (4+4+3+2+2+1+2+2+2+2+4+2)
            // plus 32×3 event cells.
            for (int i = 0; i < OvenTemp.Length; i++) ret += "," + OvenTemp[i];
            for (int i = 0; i < OvenTime.Length; i++) ret += "," + OvenTime[i];
            for (int i = 0; i < OvenRate.Length; i++) ret += "," + OvenRate[i];
            for (int i = 0; i < InjTemp.Length; i++) ret += "," + InjTemp[i];
            for (int i = 0; i < DetTemp.Length; i++) ret += "," + DetTemp[i];
            // Because AuxTemp is always appended, ret is never empty at the Remove. A null AuxTemp
            // still leaves its comma and keeps the positions of the later fields.
            ret += "," + AuxTemp;

            for (int i = 0; i < Range.Length; i++) ret += "," + Range[i];
            for (int i = 0; i < Atten.Length; i++) ret += "," + Atten[i];
            for (int i = 0; i < AutoZero.Length; i++) ret += "," + AutoZero[i];

            for (int i = 0; i < Pressure.Length; i++) ret += "," + Pressure[i];

            for (int i = 0; i < Valve.Length; i++) ret += "," + Valve[i];

            for (int i = 0; i < Output.Length; i++) ret += "," + Output[i];

            for (int i = 0; i < TimeEvs.Count; i++)
            {
                // Each row contributes its full length, so a row with other than three cells
                // shifts every value that follows it.
                for (int j = 0; j < TimeEvs[i].Length; j++) ret += "," + TimeEvs[i][j];
            }
            return ret.Remove(0, 1);
        }
    }

    /// <summary>
    /// Klasa służąca do odbierania parametrów pracy chromatografu
    /// </summary>
    public class ReturnCurr
    {
        /// <summary>
        /// Current readings. Unlike the settings classes, every value is a float, including the
        /// two-entry Inj, Det and Pressure arrays that Init creates.
        /// </summary>
        public float Time;
        public float Oven;
        public float[] Inj;
        public float[] Det;
        public float Aux;
        public float[] Pressure;

        public void Init()
        {
            Time = 0;
            Oven = 20;
            Inj = new float[] { 20, 20 };
            Det = new float[] { 320, 320 };
            Aux = 30;
            Pressure = new float[] { 50, 50 };
        }

        public override string ToString()
        {
            string ret = "Time=" + Time;
            ret += " Oven=" + Oven;
            for (int i = 0; i < Inj.Length; i++) ret += " Inj[" + i + "]=" + Inj[i];
            for (int i = 0; i < Det.Length; i++) ret += " Det[" + i + "]=" + Det[i];
            ret += " Aux=" + Aux;
            for (int i = 0; i < Pressure.Length; i++) ret += " Pressure[" + i + "]=" + Pressure[i];
            return ret;
        }

        public string ToParams()
        {
            // With Init values this gives nine values, 0,20,20,20,320,320,30,50,50. It begins with
            // the first value and needs no trim; floats follow the current culture.
            string ret = "" + Time;
            ret += "," + Oven;
            for (int i = 0; i < Inj.Length; i++) ret += "," + Inj[i];
            for (int i = 0; i < Det.Length; i++) ret += "," + Det[i];
            ret += "," + Aux;
            for (int i = 0; i < Pressure.Length; i++) ret += "," + Pressure[i];
            return ret;
        }
    }

    /// <summary>
    /// Klasa służąca do odbierania extended method z chromatografu
    /// </summary>
    public class ReturnMethExt
    {
        /// <summary>
        /// Init gives each injector 3 temperatures, 3 times and 2 rates, one rate fewer than
        /// temperatures. ToParams writes all of injector 1's group before injector 2's.
        /// </summary>
        public string[] Valve;
        public float[] InjTemp1;
        public float[] InjTime1;
        public float[] InjRate1;
        public float[] InjTemp2;
        public float[] InjTime2;
        public float[] InjRate2;

        public void Init()
        {
            Valve = new string[] { "OFF", "OFF" }; //0,1 - kanał
            InjTemp1 = new float[3]; //0,1,2 - temperatura
            InjTime1 = new float[] { 999, 0, 0 }; //0,1,2 - czas
            InjRate1 = new float[2]; //0,1 - szybkość
            InjTemp2 = new float[3]; //0,1,2 - temperatura
            InjTime2 = new float[] { 999, 0, 0 }; //0,1,2 - czas
            InjRate2 = new float[2]; //0,1 - szybkość
        }

        public override string ToString()
        {
            string ret = "";
            // Unlike ReturnMethod.ToString, there is no trim, so the result keeps its leading
            // space.
            for (int i = 0; i < Valve.Length; i++) ret += " Valve[" + i + "]=" + Valve[i];
            for (int i = 0; i < InjTemp1.Length; i++) ret += " InjTemp1[" + i + "]=" + InjTemp1[i];
            for (int i = 0; i < InjTime1.Length; i++) ret += " InjTime1[" + i + "]=" + InjTime1[i];
            for (int i = 0; i < InjRate1.Length; i++) ret += " InjRate1[" + i + "]=" + InjRate1[i];
            for (int i = 0; i < InjTemp2.Length; i++) ret += " InjTemp2[" + i + "]=" + InjTemp2[i];
            for (int i = 0; i < InjTime2.Length; i++) ret += " InjTime2[" + i + "]=" + InjTime2[i];
            for (int i = 0; i < InjRate2.Length; i++) ret += " InjRate2[" + i + "]=" + InjRate2[i];
            return ret;
        }

        public string ToParams()
        {
            string ret = "";
            // After Init this yields 18 values: OFF,OFF,0,0,0,999,0,0,0,0,0,0,0,999,0,0,0,0. If
            // every array were empty, ret would stay empty and Remove(0, 1) would throw
            // ArgumentOutOfRangeException.
            for (int i = 0; i < Valve.Length; i++) ret += "," + Valve[i];
            for (int i = 0; i < InjTemp1.Length; i++) ret += "," + InjTemp1[i];
            for (int i = 0; i < InjTime1.Length; i++) ret += "," + InjTime1[i];
            for (int i = 0; i < InjRate1.Length; i++) ret += "," + InjRate1[i];
            for (int i = 0; i < InjTemp2.Length; i++) ret += "," + InjTemp2[i];
            for (int i = 0; i < InjTime2.Length; i++) ret += "," + InjTime2[i];
            for (int i = 0; i < InjRate2.Length; i++) ret += "," + InjRate2[i];
            return ret.Remove(0, 1);
        }
    }

    /// <summary>
    /// Klasa służąca do odbierania configu PPC z chromatografu
    /// </summary>
    public class ReturnConfigPpc
    {
        /// <summary>
        /// Init makes the channel arrays two entries long and the DetFlow, DetGas, AuxType and
        /// AuxGas arrays four. Punits and Alarm are single values that sit between these groups in
        /// the output order.
        /// </summary>
        public string[] CapCtrl;
        public string[] Carrier;
        public string Punits;
        public float[] ColDia;
        public float[] Collen;
        public string[] Split;
        public string[] Vaccomp;
        public float[] DetFlow;
        public string[] DetGas;
        public string[] AuxType;
        public string[] AuxGas;
        public string Alarm;
        public string[] PurMode;
        public float[] PurFlow;

        public void Init()
        {
            CapCtrl = new string[] { "OFF", "ON" };
            Carrier = new string[] { "OFF", "PFLOW" };
            Punits = "PSIG";
            ColDia = new float[] { 320, 320 };
            Collen = new float[] { 50, 50 };
            Split = new string[] { "NONE", "FLOW" };
            Vaccomp = new string[] { "OFF", "OFF" };
            // new float[4] leaves all four flows at 0.
            DetFlow = new float[4];
            DetGas = new string[] { "AIR", "H2", "HE", "HE" };
            AuxType = new string[] { "NONE", "NONE", "NONE", "NONE" };
            AuxGas = new string[] { "HE", "HE", "HE", "HE" };
            Alarm = "ON";
            PurMode = new string[] { "AUTO", "FIXED" };
            PurFlow = new float[] { 0, 5 };
        }

        public override string ToString()
        {
            // The leading space before "CapCtrl[0]" is kept, because this ToString does not trim.
            string ret = "";
            for (int i = 0; i < CapCtrl.Length; i++) ret += " CapCtrl[" + i + "]=" + CapCtrl[i];
            for (int i = 0; i < Carrier.Length; i++) ret += " Carrier[" + i + "]=" + Carrier[i];
            ret += " Punits=" + Punits;
            for (int i = 0; i < ColDia.Length; i++) ret += " ColDia[" + i + "]=" + ColDia[i];
            for (int i = 0; i < Collen.Length; i++) ret += " Collen[" + i + "]=" + Collen[i];
            for (int i = 0; i < Split.Length; i++) ret += " Split[" + i + "]=" + Split[i];
            for (int i = 0; i < Vaccomp.Length; i++) ret += " Vaccomp[" + i + "]=" + Vaccomp[i];
            for (int i = 0; i < DetFlow.Length; i++) ret += " DetFlow[" + i + "]=" + DetFlow[i];
            for (int i = 0; i < DetGas.Length; i++) ret += " DetGas[" + i + "]=" + DetGas[i];
            for (int i = 0; i < AuxType.Length; i++) ret += " AuxType[" + i + "]=" + AuxType[i];
            for (int i = 0; i < AuxGas.Length; i++) ret += " AuxGas[" + i + "]=" + AuxGas[i];
            ret += " Alarm=" + Alarm;
            for (int i = 0; i < PurMode.Length; i++) ret += " PurMode[" + i + "]=" + PurMode[i];
            for (int i = 0; i < PurFlow.Length; i++) ret += " PurFlow[" + i + "]=" + PurFlow[i];
            return ret;
        }

        public string ToParams()
        {
            string ret = "";
            // After Init this yields 34 values in declaration order. The first value's leading
            // comma is removed by the Remove(0, 1) below.
            for (int i = 0; i < CapCtrl.Length; i++) ret += "," + CapCtrl[i];
            for (int i = 0; i < Carrier.Length; i++) ret += "," + Carrier[i];
            ret += "," + Punits;
            for (int i = 0; i < ColDia.Length; i++) ret += "," + ColDia[i];
            for (int i = 0; i < Collen.Length; i++) ret += "," + Collen[i];
            for (int i = 0; i < Split.Length; i++) ret += "," + Split[i];
            for (int i = 0; i < Vaccomp.Length; i++) ret += "," + Vaccomp[i];
            for (int i = 0; i < DetFlow.Length; i++) ret += "," + DetFlow[i];
            for (int i = 0; i < DetGas.Length; i++) ret += "," + DetGas[i];
            for (int i = 0; i < AuxType.Length; i++) ret += "," + AuxType[i];
            for (int i = 0; i < AuxGas.Length; i++) ret += "," + AuxGas[i];
            ret += "," + Alarm;
            for (int i = 0; i < PurMode.Length; i++) ret += "," + PurMode[i];
            for (int i = 0; i < PurFlow.Length; i++) ret += "," + PurFlow[i];
            return ret.Remove(0, 1);
        }
    }

    /// <summary>
    /// Klasa służąca do odbierania szybkiego statusu z chromatografu
    /// </summary>
    public class ReturnStatus
    {
        /// <summary>
        /// Static with writable elements, so a change made through any reference is seen by every
        /// ReturnStatus; it holds 8 labels at indices 0 to 7.
        /// </summary>
        public static string[] GCArray = { "Power up", "Oven off", "Not ready", "Equilibration", "Pre-run", "Ready", "Running", "Hold" };

        /// <summary>
        /// Status codes are plain ints. The class has ToString but no ToParams.
        /// </summary>
        public int GC;
        public int Oven;
        public int Ramp;
        public int[] Zones;
        public int[] Pressures;
        public int Automation;

        /// <summary>
        /// Maps the automation code to a label: only 2, 3, 6, 8, 9 and 10 have one, and any other
        /// value, such as 0, 5 or a negative number, gives an empty string. With Init's Automation
        /// = 2 it returns "Ready".
        /// </summary>
        public string AutomationStr
        {
            get
            {
                switch (Automation)
                {
                    case 2: return "Ready";
                    case 3: return "Priority";
                    case 6: return "Running";
                    case 8: return "Sampling";
                    case 9: return "Pause";
                    case 10: return "Clean";
                }
                return "";
            }
        }

        public void Init()
        {
            GC = 5;
            Oven = 1;
            Ramp = 0;
            // Five zone codes and two pressure codes, all 1 after Init.
            Zones = new int[] { 1, 1, 1, 1, 1 };
            Pressures = new int[] { 1, 1 };
            Automation = 2;
        }

        public override string ToString()
        {
            string ret = "GC=" + GC;
            ret += " Oven=" + Oven;
            ret += " Ramp=" + Ramp;
            for (int i = 0; i < Zones.Length; i++) ret += " Zones[" + i + "]=" + Zones[i];
            for (int i = 0; i < Pressures.Length; i++) ret += " Pressures[" + i + "]=" + Pressures[i];
            ret += " Automation=" + Automation;
            return ret;
        }
    }

    /// <summary>
    /// Klasa służąca do odbierania parametrów pracy autosamplera z chromatografu
    /// </summary>
    public class ReturnAutoSamp
    {
        /// <summary>
        /// Size is the only float here; the other fields are ints, so only Size can be written with
        /// a decimal separator.
        /// </summary>
        public int Meth;
        public int Start;
        public int Stop;
        public int Inj;
        public float Size;
        public int Num;

        public void Init()
        {
            Meth = 1;
            Start = 1;
            Stop = 82;
            Inj = 2;
            Size = 1;
            Num = 1;
        }

        public override string ToString()
        {
            string ret = "Meth=" + Meth;
            ret += " Start=" + Start;
            ret += " Stop=" + Stop;
            ret += " Inj=" + Inj;
            ret += " Size=" + Size;
            ret += " Num=" + Num;
            return ret;
        }

        public string ToParams()
        {
            // After Init this gives 1,1,82,2,1,1, because Size 1f prints as "1" with no decimal
            // part; a fractional Size uses the current culture's separator.
            string ret = "" + Meth;
            ret += "," + Start;
            ret += "," + Stop;
            ret += "," + Inj;
            ret += "," + Size;
            ret += "," + Num;
            return ret;
        }
    }

    /// <summary>
    /// Klasa służąca do odbierania parametrów dotyczących autodilutera z chromatografu
    /// </summary>
    public class ReturnControl
    {
        /// <summary>
        /// Mode is text; the other five fields are integer counts.
        /// </summary>
        public string Mode;
        public int Pre;
        public int Pumps;
        public int Post;
        public int Sol;
        public int Visc;

        public void Init()
        {
            Mode = "FAST";
            Pre = 3;
            Pumps = 3;
            Post = 3;
            Sol = 2;
            Visc = 1;
        }

        public override string ToString()
        {
            string ret = "Mode=" + Mode;
            ret += " Pre=" + Pre;
            ret += " Pumps=" + Pumps;
            ret += " Post=" + Post;
            ret += " Sol=" + Sol;
            ret += " Visc=" + Visc;
            return ret;
        }

        public string ToParams()
        {
            // Mode + "" turns a null Mode into an empty first field instead of throwing; after
            // Init the output is FAST,3,3,3,2,1.
            string ret = Mode + "";
            ret += "," + Pre;
            ret += "," + Pumps;
            ret += "," + Post;
            ret += "," + Sol;
            ret += "," + Visc;
            return ret;
        }
    }

    /// <summary>
    /// Klasa służąca do odbierania extended configu z chromatografu
    /// </summary>
    public class ReturnConfigExt
    {
        public string[] Valve;
        public string[] Pmt;

        public void Init()
        {
            Valve = new string[] { "NONE", "NONE" };
            Pmt = new string[] { "OFF", "OFF" };
        }

        public override string ToString()
        {
            string ret = "";
            for (int i = 0; i < Valve.Length; i++) ret += " Valve[" + i + "]=" + Valve[i];
            for (int i = 0; i < Pmt.Length; i++) ret += " Pmt[" + i + "]=" + Pmt[i];
            return ret;
        }

        public string ToParams()
        {
            // After Init this gives NONE,NONE,OFF,OFF. If both arrays are empty, ret stays empty
            // and Remove(0, 1) throws ArgumentOutOfRangeException.
            string ret = "";
            for (int i = 0; i < Valve.Length; i++) ret += "," + Valve[i];
            for (int i = 0; i < Pmt.Length; i++) ret += "," + Pmt[i];
            return ret.Remove(0, 1);
        }
    }

    /// <summary>
    /// Klasa służąca do odbierania extended method PPCNorm/Clarus680 z chromatografu
    /// </summary>
    public class ReturnMethPpc
    {
        /// <summary>
        /// After Init each injector has 4 pressures, 4 times and 3 rates, the same one-fewer-rate
        /// pattern as ReturnMethExt but with four entries.
        /// </summary>
        public float[] InjPress1;
        public float[] InjPTime1;
        public float[] InjPRate1;
        public float[] InjPress2;
        public float[] InjPTime2;
        public float[] InjPRate2;
        public string[] Split;
        public string[] AuxGas;

        public void Init()
        {
            InjPress1 = new float[4];
            InjPTime1 = new float[] { 999, 999, 999, 999 };
            InjPRate1 = new float[3];
            InjPress2 = new float[] { 20, 20, 20, 20 };
            InjPTime2 = new float[] { 999, 999, 999, 999 };
            InjPRate2 = new float[3];
            // Split holds text, so "0.0" goes out as written and does not pass through float
            // formatting.
            Split = new string[] { "OFF", "0.0" };
            AuxGas = new string[] { "OFF", "OFF", "OFF", "OFF" };
        }

        public override string ToString()
        {
            string ret = "";
            for (int i = 0; i < InjPress1.Length; i++) ret += " InjPress1[" + i + "]=" + InjPress1[i];
            for (int i = 0; i < InjPTime1.Length; i++) ret += " InjPTime1[" + i + "]=" + InjPTime1[i];
            for (int i = 0; i < InjPRate1.Length; i++) ret += " InjPRate1[" + i + "]=" + InjPRate1[i];
            for (int i = 0; i < InjPress2.Length; i++) ret += " InjPress2[" + i + "]=" + InjPress2[i];
            for (int i = 0; i < InjPTime2.Length; i++) ret += " InjPTime2[" + i + "]=" + InjPTime2[i];
            for (int i = 0; i < InjPRate2.Length; i++) ret += " InjPRate2[" + i + "]=" + InjPRate2[i];
            for (int i = 0; i < Split.Length; i++) ret += " Split[" + i + "]=" + Split[i];
            for (int i = 0; i < AuxGas.Length; i++) ret += " AuxGas[" + i + "]=" + AuxGas[i];
            return ret;
        }

        public string ToParams()
        {
            string ret = "";
            // After Init this gives 28 values: four 0s, four 999s, three 0s, four 20s, four 999s,
            // three 0s, then OFF, 0.0 and four OFFs.
            for (int i = 0; i < InjPress1.Length; i++) ret += "," + InjPress1[i];
            for (int i = 0; i < InjPTime1.Length; i++) ret += "," + InjPTime1[i];
            for (int i = 0; i < InjPRate1.Length; i++) ret += "," + InjPRate1[i];
            for (int i = 0; i < InjPress2.Length; i++) ret += "," + InjPress2[i];
            for (int i = 0; i < InjPTime2.Length; i++) ret += "," + InjPTime2[i];
            for (int i = 0; i < InjPRate2.Length; i++) ret += "," + InjPRate2[i];
            for (int i = 0; i < Split.Length; i++) ret += "," + Split[i];
            for (int i = 0; i < AuxGas.Length; i++) ret += "," + AuxGas[i];
            return ret.Remove(0, 1);
        }
    }

}
