/*
 * Builds ASCII command frames for the FC device and turns its replies into typed results and text.
 * Each Read/Write method passes a command tag and an optional payload to DataTrim, which wraps
 * them as "^" + tag + payload + "$" and returns the bytes for the caller to send. Incoming bytes
 * go through Resolve, which buffers them across calls between '^' and '$' and hands each complete
 * frame to ResolveData. ResolveData splits the frame on '/' and matches each segment by its
 * prefix. The matching helper parses the fields, raises the matching OnFCResolve* delegate if one
 * is set, and returns a description that is logged and passed to OnResolveDataStr.
 */
namespace SzCtrlFC
{
	using log4net;
	using SelbeRo.Common;
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Text;
	using System.Windows.Forms;
	
	public class Protocol_FC : Protocol
	{
		/// <summary>
		/// Every OnFCResolve* delegate is optional: it is invoked only when non-null,
		/// synchronously, from inside Resolve on whatever thread calls Resolve.
		/// </summary>
		public DelegateFCResolveError OnFCResolveError
		{
			get;
			set;
		}
		
		public DelegateFCResolveID OnFCResolveID
		{
			get;
			set;
		}
		
		public DelegateFCResolveTube OnFCResolveTube
		{
			get;
			set;
		}
		
		public DelegateFCResolveValve1 OnFCResolveValve1
		{
			get;
			set;
		}
		
		public DelegateFCResolveValve OnFCResolveValve
		{
			get;
			set;
		}
		
		public DelegateFCResolveModel OnFCResolveModel
		{
			get;
			set;
		}
		
		public DelegateFCResolveMotor OnFCResolveMotor
		{
			get;
			set;
		}
		
		/// <summary>
		/// One logger shared by all instances: successful segments are logged at Debug, and
		/// failures at Error together with the stack trace.
		/// </summary>
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		/// <summary>
		/// Bytes of the frame being assembled, kept between Resolve calls so that a frame split
		/// across several reads is joined. The list is cleared only when a new '^' arrives.
		/// </summary>
		private List<byte> validBytes = new List<byte>();
		
		/// <summary>
		/// True from a '^' until the next '$'. While it is false, incoming bytes are dropped,
		/// including a '$' with no '^' before it.
		/// </summary>
		private bool isStart = false;
		
		public string Model = "0256";
		
		public Protocol_FC() : 
				base()
		{
		}
		
		/// <summary>
		/// Returns true if at least one frame was completed during this call. Example: call one
		/// gets "^FCHomeS" and returns false; call two gets "TOK$xx", resolves "^FCHomeSTOK$",
		/// returns true and discards "xx". A second '^' before a '$' throws away the partial frame
		/// and starts a new one.
		/// </summary>
		public override bool Resolve(byte[] datas)
		{
			bool hasResolved = false;
			for (int i = 0; i < datas.Length; i++)
			{
				byte b = datas[i];
				
				// The start check runs before the buffering check, so the '^' itself is stored as
				// the first byte. ResolveData depends on this when it strips one character from
				// each end of the frame.
				if (b == '^')
				{
					validBytes.Clear();
					this.isStart = true;
				}
				
				if (this.isStart)
				{
					validBytes.Add(datas[i]);
					
					if (b == '$')
					{
						this.isStart = false;
						// When one buffer holds several frames, each is resolved in order during
						// the same loop.
						ResolveData(validBytes.ToArray());
						hasResolved = true;
					}
				}
			}
			return hasResolved;
		}
		
		/// <summary>
		/// 读取泵型号
		/// </summary>		
		public byte[] ReadModel()
		{
			// Read commands take no payload, so this produces just "^FCModelRD$".
			return DataTrim("FCModelRD", null);
		}
		
		/// <summary>
		/// 设置泵型号
		/// </summary>		
		public byte[] WritePumpModel(string model)
		{
			return DataTrim("FCModelST", model);
		}
		
		/// <summary>
		/// 读取版本数据
		/// </summary>		
		public byte[] ReadData()
		{
			return DataTrim("FCDataRD", null);
		}
		
		/// <summary>
		/// 读取出厂日期
		/// </summary>		
		public byte[] ReadDate()
		{
			return DataTrim("FCDateRD", null);
		}
		
		/// <summary>
		/// 读取版本号
		/// </summary>		
		public byte[] ReadVersion()
		{
			return DataTrim("FCVerRD", null);
		}
		
		/// <summary>
		/// 读取序列号
		/// </summary>		
		public byte[] ReadSerialNo()
		{
			return DataTrim("FCSNRD", null);
		}
		
		/// <summary>
		/// 设置自动识别架子开关状态
		/// </summary>		
		public byte[] WriteAutoRack(bool value)
		{
			// Sends "1" to switch the setting on and "0" to switch it off, for example
			// "^FCAutoRackST1$".
			return DataTrim("FCAutoRackST", value ? "1":"0");
		}
		
		/// <summary>
		/// 设置收集架ID
		/// </summary>		
		public byte[] WriteRackId(string spec1, string spec2)
		{
			// The two spec codes are joined with no separator: "01" and "02" give "^FCIDST0102$".
			return DataTrim("FCIDST", spec1 + spec2);
		}
		
		/// <summary>
		/// 读取收集架ID
		/// </summary>		
		public byte[] ReadRackId()
		{
			return DataTrim("FCIDRD", null);
		}
		
		/// <summary>
		/// 读取RF卡内容
		/// </summary>		
		public byte[] ReadRFCard()
		{
			return DataTrim("FCTableRFRead", null);
		}
		
		/// <summary>
		/// 移动到tube位置
		/// </summary>		
		public byte[] WriteMoveToTube(int rackId, string column, int row)
		{
			// Only the row is padded, to two digits: (1, "A", 5) gives "^FCTubeST1A05$". The rack
			// number and column are sent as they are.
			return DataTrim("FCTubeST", rackId + column + row.ToString("00"));
		}
		
		/// <summary>
		/// 读取tube位置
		/// </summary>		
		public byte[] ReadTube()
		{
			return DataTrim("FCTubeRD", null);
		}
		
		/// <summary>
		/// 设置阀状态
		/// </summary>		
		public byte[] WriteValve(int value, bool on)
		{
			// Sends the valve number followed by a single state digit: (2, true) gives
			// "^FCValveST21$".
			return DataTrim("FCValveST", value + (on ? "1":"0"));
		}
		
		/// <summary>
		/// 读取阀状态
		/// </summary>		
		public byte[] ReadValveStatus()
		{
			return DataTrim("FCValveRD", null);
		}
		
		/// <summary>
		/// 对角测定
		/// </summary>		
		public byte[] WriteDiagonal(string value)
		{
			return DataTrim("FCDiagonalST", value);
		}
		
		/// <summary>
		/// 回Home点
		/// </summary>		
		public byte[] WriteHome()
		{
			return DataTrim("FCHomeST", null);
		}
		
		/// <summary>
		/// 向废液收集器推进
		/// </summary>		
		public byte[] WriteWaste()
		{
			return DataTrim("FCWasteST", null);
		}
		
		/// <summary>
		/// 电机移动
		/// </summary>		
		public byte[] WriteMotorMove(int x, int y)
		{
			// Each axis is a sign followed by at least six digits: (-120, 3400) gives
			// "-000120/+003400", and 0 takes '+'. Longer magnitudes are not truncated, and
			// int.MinValue makes Math.Abs throw OverflowException.
			string xVal = (x >= 0 ? "+" : "-") + Math.Abs(x).ToString().PadLeft(6, '0');
			string yVal = (y >= 0 ? "+" : "-") + Math.Abs(y).ToString().PadLeft(6, '0');
			return DataTrim("FCMotorST", xVal + "/" + yVal);
		}
		
		/// <summary>
		/// 电机移动速度设置
		/// </summary>		
		public byte[] WriteMotorMoveSpeed(int speed)
		{
			// The speed is sent as plain decimal text with no padding. ResolveMotorFr reads back
			// the codes "0" to "3".
			return DataTrim("FCMotorFrST", speed + "");
		}
		
		/// <summary>
		/// 读取电机移动速度设置
		/// </summary>		
		public byte[] ReadMotorMoveSpeed()
		{
			return DataTrim("FCMotorFrRD", null);
		}
		
		/// <summary>
		/// 收集器压力ID设定
		/// </summary>
		/// <param name="range"> 压力范围
		///  00001=>0-10Mpa
		///  00002=>0-15Mpa
		///  00003=>0-40Mpa
		///  00004=>0-60Mpa
		///  00005=>0-100Mpa
		/// </param>
		/// <returns>返回数组</returns>
		public byte[] WritePressId(int range)
		{
			// The range is sent as its plain decimal form: 3 gives "^FCPressIDST3$". This is the
			// same single-digit form that ResolvePressID decodes.
			return DataTrim("FCPressIDST", range + "");
		}
		
		/// <summary>
		/// 读取收集器压力ID设定
		/// </summary>
		public byte[] ReadPressId()
		{
			return DataTrim("FCPressIDRD", null);
		}
		
		/// <summary>
		/// 读取压力A最大设置
		/// </summary>
		public byte[] ReadPressAMax()
		{
			return DataTrim("FCAPressMaxRD", null);
		}
		
		/// <summary>
		/// 设置压力A最大设置
		/// </summary>
		public byte[] WritePressAMax(float value)
		{
			// Scales to hundredths and truncates toward zero: 12.5 gives "1250", and
			// ResolvePressMax divides by 100 to read it back. The same scaling is used by the
			// other Min/Max writers.
			return DataTrim("FCAPressMaxST", ((int)(value * 100)) + "");
		}
		
		/// <summary>
		/// 读取压力A最小设置
		/// </summary>
		public byte[] ReadPressAMin()
		{
			return DataTrim("FCAPressMinRD", null);
		}
		
		/// <summary>
		/// 设置压力A最小设置
		/// </summary>
		public byte[] WritePressAMin(float value)
		{
			return DataTrim("FCAPressMinST", ((int)(value * 100)) + "");
		}
		
		/// <summary>
		/// 读取压力B最大设置
		/// </summary>
		public byte[] ReadPressBMax()
		{
			return DataTrim("FCBPressMaxRD", null);
		}
		
		/// <summary>
		/// 设置压力B最大设置
		/// </summary>
		public byte[] WritePressBMax(float value)
		{
			return DataTrim("FCBPressMaxST", ((int)(value * 100)) + "");
		}
		
		/// <summary>
		/// 读取压力B最小设置
		/// </summary>
		public byte[] ReadPressBMin()
		{
			return DataTrim("FCBPressMinRD", null);
		}
		
		/// <summary>
		/// 设置压力B最小设置
		/// </summary>
		public byte[] WritePressBMin(float value)
		{
			return DataTrim("FCBPressMinST", ((int)(value * 100)) + "");
		}
		
		/// <summary>
		/// 压力A校准
		/// </summary>
		public byte[] WritePressACL(float value)
		{
			// Sends a sign, then the magnitude in hundredths with no padding: 1.5 gives "+150" and
			// -0.25 gives "-25". Any value not above zero, including 0, takes '-'. The B and C
			// calibration writers encode the same way.
			string data = (value > 0 ? "+":"-") + Math.Abs((int)(value * 100));
			return DataTrim("PAPressCLST", data);
		}
		
		/// <summary>
		/// 读出压力A校准
		/// </summary>
		public byte[] ReadPressACL()
		{
			return DataTrim("PAPressCLRD", null);
		}
		
		/// <summary>
		/// 压力B校准
		/// </summary>
		public byte[] WritePressBCL(float value)
		{
			string data = (value > 0 ? "+":"-") + Math.Abs((int)(value * 100));
			return DataTrim("PBPressCLST", data);
		}
		
		/// <summary>
		/// 读出压力B校准
		/// </summary>
		public byte[] ReadPressBCL()
		{
			return DataTrim("PBPressCLRD", null);
		}
		
		/// <summary>
		/// 压力C校准
		/// </summary>
		public byte[] WritePressCCL(float value)
		{
			string data = (value > 0 ? "+":"-") + Math.Abs((int)(value * 100));
			return DataTrim("PCPressCLST", data);
		}
		
		/// <summary>
		/// 读出压力C校准
		/// </summary>
		public byte[] ReadPressCCL()
		{
			return DataTrim("PCPressCLRD", null);
		}
		
		/// <summary>
		/// 设置直流电机转速
		/// </summary>		
		public byte[] WritePumpDcMt(int value)
		{
			// Pads to four digits: 75 gives "^FCPumpDcMtST0075$". Values with more digits keep all
			// of them.
			return DataTrim("FCPumpDcMtST", value.ToString().PadLeft(4, '0'));
		}
		
		/// <summary>
		/// 读取直流电机转速
		/// </summary>		
		public byte[] ReadPumpDcMt()
		{
			return DataTrim("PumpDcMt", null);
		}
		
		/// <summary>
		/// 设置控制直流电机
		/// </summary>		
		public byte[] WritePumpDcMtCT(bool run)
		{
			// Sends "01" to run and "00" to stop.
			return DataTrim("PumpDcMtCT", run ? "01" : "00");
		}
		
		/// <summary>
		/// 压力A清零
		/// </summary>
		public byte[] WritePressAZero()
		{
			// The zeroing commands carry no payload. The device's acknowledgements are matched in
			// ResolveData as "PAZeroOK", "PBZeroOK" and "PCZeroOK".
			return DataTrim("PAZeroST", null);
		}
		
		/// <summary>
		/// 压力B清零
		/// </summary>
		public byte[] WritePressBZero()
		{
			return DataTrim("PBZeroST", null);
		}
		
		/// <summary>
		/// 压力C清零
		/// </summary>
		public byte[] WritePressCZero()
		{
			return DataTrim("PCZeroST", null);
		}
		
		/// <summary>
		/// 读取压力A清零
		/// </summary>
		public byte[] ReadPressAZero()
		{
			return DataTrim("PAZeroRD", null);
		}
		
		/// <summary>
		/// 读取压力B清零
		/// </summary>
		public byte[] ReadPressBZero()
		{
			return DataTrim("PBZeroRD", null);
		}
		
		/// <summary>
		/// 读取压力C清零
		/// </summary>
		public byte[] ReadPressCZero()
		{
			return DataTrim("PCZeroRD", null);
		}
		
		/// <summary>
		/// 解析FC返回数据
		/// </summary>
		private void ResolveData(byte[] datas)
		{
			// The frame still holds its '^' and '$', so one character is dropped from each end.
			// Example: "^FCHomeSTOK/FCValve1010$" splits into "FCHomeSTOK" and "FCValve1010". The
			// minimal frame "^$" yields one empty segment, so nothing is reported.
			string str = Encoding.ASCII.GetString(datas);
			string[] vals = str.Substring(1, str.Length - 2).Split('/');
			
			for (int i = 0; i < vals.Length; i++)
			{
				bool succ = true;
				string returnStr = "";
				string val = vals[i];
				if (val == string.Empty)
				{
					continue;
				}

				// Each segment has its own try block. A parse failure in one segment is logged and
				// reported, and the later segments of the same frame are still processed.
				try
				{
					#region FC的相应命令解析
					// 设置架子成功
					if (val.StartsWith("FCIDSTOK"))
					{
						returnStr += "设置收集架ID成功";
					}
					// 接收架ID读出
					else if (val.StartsWith("FCID"))
					{
						// Replace removes every occurrence of the tag in the segment, not only the
						// leading one.
						string value = val.Replace("FCID", "");
						returnStr += ResolveID(value);
					}
					else if (val.StartsWith("FCTubeSTOK"))
					{
						returnStr += "收集位置设定成功";
					}
					// 收集位置读出
					else if (val.StartsWith("FCTube"))
					{
						string value = val.Replace("FCTube", "");
						returnStr += ResolveTube(value);
					}
					// 本体阀打开或关闭
					else if (val.StartsWith("FCValve1") && val.Length == 9)
					{
						string value = val.Replace("FCValve1", "");
						returnStr += ResolveValve1(value);
					}
					else if (val.StartsWith("FCValveSTOK"))
					{
						returnStr += "电磁阀设定成功";
					}
					// 阀开关状态读出
					else if (val.StartsWith("FCValve"))
					{
						string value = val.Replace("FCValve", "");
						returnStr += ResolveValve (value);
					}
					//泵型号设置成功
					else if (val.StartsWith("FCModelSTOK"))
					{
						returnStr += "泵型号设置成功";
					}
					//读取收集泵型号
					else if (val.StartsWith("FCModel"))
					{
						string value = val.Replace("FCModel", "");
						returnStr += ResolveModel(value);
					}
					//读取出厂日期
					else if (val.StartsWith("FCDate"))
					{
						string value = val.Replace("FCDate", "");
						returnStr += ResolveDate(value);
					}
					//读取版本号
					else if (val.StartsWith("FCVer"))
					{
						string value = val.Replace("FCVer", "");
						returnStr += ResolveVer(value);
					}
					//读取序列号
					else if (val.StartsWith("FCSN"))
					{
						string value = val.Replace("FCSN", "");
						returnStr += ResolveSN (value);
					}
					// 设置自动识架状态成功
					else if (val.StartsWith("FCAutoRackSTOK"))
					{
						returnStr += "设置自动识别架子成功";
					}
					// 设置对角测定成功
					else if (val.StartsWith("FCDiagonalSTOK"))
					{
						returnStr += "收集架校准成功";
					}

					// 运动到家位置
					else if (val.StartsWith("FCHomeSTOK"))
					{
						returnStr += "移动到HOME位置成功";
					}
					// 回废液位置
					else if (val.StartsWith("FCWasteSTOK"))
					{
						returnStr += "移动到废液位置成功";
					}
					// 电机移动成功 
					else if (val.StartsWith("FCMotorSTOK"))
					{
						returnStr += ResolveMotor(true);
					}
					// 电机移动失败.
					else if (val.StartsWith("FCMotorSTER"))
					{
						returnStr += ResolveMotor(false);
					}
					// 电机移动速度设置
					else if (val.StartsWith("FCMotorFrSTOK"))
					{
						returnStr += "电机移动速度设置成功";
					}
					// 读电机移动速度
					else if (val.StartsWith("FCMotorFr"))
					{
						string value = val.Replace("FCMotorFr", "");
						returnStr += ResolveMotorFr(value);
					}
					// 错误
					else if (val.StartsWith("FCERR"))
					{
						string value = val.Replace("FCERR", "");
						returnStr += ResolveERR(value);
					}
					// 压力ID读出
					else if (val.StartsWith("FCPressID"))
					{
						string value = val.Replace("FCPressID", "");
						returnStr += ResolvePressID (value);
					}
					// 压力开始压力(A、B、C)
					else if (val.StartsWith("FCAPressSD") || val.StartsWith("FCBPressSD") || val.StartsWith("FCCPressSD"))
					{
						string value = val.Replace("FCAPressSD", "").Replace("FCBPressSD", "").Replace("FCCPressSD", "");
						// Index 2 is the channel letter after "FC": "FCBPressSD1250" gives no =
						// "B" and value = "1250", which ResolvePressSD turns into 12.5.
						string no = val.Substring(2, 1);
						returnStr += ResolvePressSD(no, value);
					}
					// 压力A最大设置成功
					else if (val.StartsWith("FCAPressMaxSTOK") || val.StartsWith("FCBPressMaxSTOK") || val.StartsWith("FCCPressMaxSTOK"))
					{
						string no = val.Substring(2, 1);
						returnStr += "压力" + no + "最大压力设置成功";
					}
					// 压力最大压力(A、B、C)读出
					else if (val.StartsWith("FCAPressMax") || val.StartsWith("FCBPressMax") || val.StartsWith("FCCPressMax"))
					{
						string value = val.Replace("FCAPressMax", "").Replace("FCBPressMax", "").Replace("FCCPressMax", "");
						string no = val.Substring(2, 1);
						returnStr += ResolvePressMax (no, value);
					}
					// 压力A最小设置成功
					else if (val.StartsWith("FCAPressMinSTOK") || val.StartsWith("FCBPressMinSTOK"))
					{
						string no = val.Substring(2, 1);
						returnStr += "压力" + no + "最小压力设置成功";
					}
					// 压力A最小压力(A、B)读出
					else if (val.StartsWith("FCAPressMin") || val.StartsWith("FCBPressMin"))
					{
						string value = val.Replace("FCAPressMin", "").Replace("FCBPressMin", "");
						string no = val.Substring(2, 1);
						returnStr += ResolvePressMin (no, value);
					}
					// 压力(A、B、C)校正参数读出
					else if (val.StartsWith("PAPressCL") || val.StartsWith("PBPressCL") || val.StartsWith("PCPressCL"))
					{
						string value = val.Replace("PAPressCL", "").Replace("PBPressCL", "").Replace("PCPressCL", "");
						// These tags begin with "P" rather than "FC", so the channel letter is at
						// index 1: "PCPressCL+150" gives "C". The value is kept as text.
						string no = val.Substring(1, 1);
						returnStr += ResolvePressCL (no, value);
					}
					// 直流电机控制成功
					else if (val.StartsWith("PnmpDcMtCTOK"))
					{
						returnStr += "直流电机控制设定成功";
					}
					// 直流电机转速读出
					else if (val.StartsWith("PnmpDc"))
					{
						string value = val.Replace("PnmpDc", "");
						returnStr += ResolveDc(value);
					}
					// 气泡传感器
					else if (val.StartsWith("PumpAirSD"))
					{
						string value = val.Replace("PumpAirSD", "");
						returnStr += ResolveAirSD(value);
					}
					// 压力清零读出(A、B、C)成功
					else if (val.StartsWith("PAZeroOK") || val.StartsWith("PBZeroOK") || val.StartsWith("PCZeroOK"))
					{
						string no = val.Substring(1, 1);
						returnStr += "压力" + no + "清零成功";
					}
					// 压力清零读出(A、B、C)
					else if (val.StartsWith("PAZero") || val.StartsWith("PBZero") || val.StartsWith("PCZero"))
					{
						string value = val.Replace("PAZero", "").Replace("PBZero", "").Replace("PCZero", "");
						string no = val.Substring(1, 1);
						returnStr += ResolveZero (no, value);
					}
					#endregion

					// A segment that matches no branch leaves returnStr empty, yet it is still
					// logged and still passed to OnResolveDataStr.
					if (succ)
					{
						log.Debug("解析成功：" + ResolveStr(datas, returnStr));
					}
					if (OnResolveDataStr != null)
						OnResolveDataStr(returnStr);
				}
				catch (Exception ex)
				{
					// The failure text is also sent to OnResolveDataStr, so the listener sees
					// failed segments as well as successful ones.
					string fString = "解析失败：" + ResolveStr(datas, returnStr) + "[" + ex.Message + "]";
					
					log.Error(fString);
					log.Error(ex.StackTrace);

					if (OnResolveDataStr != null)
						OnResolveDataStr(fString);
				}
			}
		}
		
		/// <summary>
		/// Needs at least 7 characters: characters 1–2 and 5–6 are the two spec codes, and a
		/// shorter value throws, which ResolveData catches. Code "01" gives 12 rows by 5 columns,
		/// "02" gives 7 by 3, and any other code leaves 0 by 0. Both presence flags are set true
		/// whatever the value holds.
		/// </summary>
		private string ResolveID(string value)
		{
			bool hasRack1 = true;
			string spec1 = value.Substring(1, 2);
			bool hasRack2 = true;
			string spec2 = value.Substring(5, 2);
			int[] rows = new int[2];
			int[] cols = new int[2];
			string[] specVals = new string[]{spec1, spec2};
			for (int i = 0; i < specVals.Length; i++)
			{
				if (specVals[i] == "01")
				{
					rows[i] = 12;
					cols[i] = 5;
				}
				else if(specVals[i] == "02")
				{
					rows[i] = 7;
					cols[i] = 3;
				}
			}
			
			ReturnID id = new ReturnID(hasRack1, hasRack2, specVals[0], specVals[1], rows[0], cols[0], rows[1], cols[1]);
			if (OnFCResolveID != null)
			{
				OnFCResolveID(id);
			}
			
			return id.ToString();
		}
		
		/// <summary>
		/// Needs at least 16 characters: characters 0–3 are the position code, 5–9 are X and 11–15
		/// are Y, while characters 4 and 10 are not read. "0000" gives Home and "0100" gives Waste.
		/// Otherwise "1A05" gives rack 1, column "A", row 5. Non-numeric fields make int.Parse
		/// throw, which the caller catches.
		/// </summary>
		private string ResolveTube(string value)
		{
			string rackNoHome = value.Substring(0, 4);
			int x = int.Parse(value.Substring(5, 5));
			int y = int.Parse(value.Substring(11, 5));
			ReturnTube tube = null;
			if (rackNoHome == "0000")
				tube = new ReturnTube(true, false, 0, null, 0, x, y);
			else if (rackNoHome == "0100")
				tube = new ReturnTube(false, true, 0, null, 0, x, y);
			else
			{
				int rackNo = int.Parse(value.Substring(0, 1));
				string col = value.Substring(1, 1);
				int row = int.Parse(value.Substring(2, 2));
				tube = new ReturnTube(false, false, rackNo, col, row, x, y);
			}
			
			if(OnFCResolveTube != null)
			{
				OnFCResolveTube(tube);
			}
			
			return tube.ToString();
		}
		
		private string ResolveValve1(string value)
		{
			// Only the first character is read: '1' gives true, and anything else gives false.
			bool valve1 = value[0] == '1';
			if(OnFCResolveValve1 != null)
			{
				OnFCResolveValve1(valve1);
			}
			
			return "电磁阀1开关状态=" + valve1;
		}
		
		/// <summary>
		/// Each of the first four characters maps to one valve: "1010" sets valves 1 and 3 true.
		/// Fewer than four characters throws IndexOutOfRangeException before OnFCResolveValve is
		/// raised.
		/// </summary>
		private string ResolveValve(string value)
		{
			bool valve1 = value[0] == '1';
			bool valve2 = value[1] == '1';
			bool valve3 = value[2] == '1';
			bool valve4 = value[3] == '1';
			ReturnValve z = new ReturnValve(valve1, valve2, valve3, valve4);
			
			if(OnFCResolveValve != null)
			{
				OnFCResolveValve(z);
			}
			
			return z.ToString();
		}
		
		private string ResolveModel(string value)
		{
			// The model text is passed on exactly as received, with no parsing.
			if(OnFCResolveModel != null)
			{
				OnFCResolveModel(value);
			}
			
			return "收集器型号:" + value;
		}
		
		private string ResolveDate(string value)
		{
			return "出厂日期:" + value;
		}
		
		private string ResolveVer(string value)
		{
			return "版本号:" + value;
		}
		
		private string ResolveSN(string value)
		{
			return "序列号:" + value;
		}
		
		private string ResolveMotor(bool succ)
		{
			if(OnFCResolveMotor != null)
			{
				OnFCResolveMotor(succ);
			}
			
			return "电机移动:succ=" + succ;
		}
		
		/// <summary>
		/// Only the codes "0" to "3" are mapped. Any other value leaves type empty, so the message
		/// carries no speed text.
		/// </summary>
		private string ResolveMotorFr(string value)
		{
			string type = "";
			if (value == "0") type = "慢速";
			if (value == "1") type = "中速";
			if (value == "2") type = "快速";
			if (value == "3") type = "加减速";
			
			return "电机移动速度:" + type;
		}
		
		/// <summary>
		/// The codes "000" to "003" map to the high and low alarms of pressures A and B. An unknown
		/// code still raises OnFCResolveError, but with an empty string.
		/// </summary>
		private string ResolveERR(string value)
		{
			string valStr = "";
			if (value == "000") valStr = "压力A高压报警";
			else if (value == "001") valStr = "压力A低压报警";
			else if (value == "002") valStr = "压力B高压报警";
			else if (value == "003") valStr = "压力B低压报警";
			
			if (OnFCResolveError != null)
			{
				OnFCResolveError(valStr);
			}
			
			return "错误提示:" + valStr;
		}
		
		/// <summary>
		/// Decodes "1" to "5", which is the form WritePressId sends. No delegate is raised for this
		/// reply.
		/// </summary>
		private string ResolvePressID(string value)
		{
			string valStr = "";
			if (value == "1") valStr = "压力范围0-10Mpa";
			else if (value == "2") valStr = "压力范围0-15Mpa";
			else if (value == "3") valStr = "压力范围0-40Mpa";
			else if (value == "4") valStr = "压力范围0-60Mpa";
			else if (value == "5") valStr = "压力范围0-100Mp";
			
			return "收集器压力ID设定:" + valStr;
		}
		
		/// <summary>
		/// The value is in hundredths: "1250" gives 12.5. ResolvePressMax and ResolvePressMin use
		/// the same scale, matching the ×100 applied by the Write methods.
		/// </summary>
		private string ResolvePressSD(string no, string value)
		{
			float val = (int.Parse(value) / 100f);
			return "压力"+no+":" + val;
		}
		
		private string ResolvePressMax(string no, string value)
		{
			float val = (int.Parse(value) / 100f);
			return "压力"+no+"最大压力:" + val;
		}
		
		private string ResolvePressMin(string no, string value)
		{
			float val = (int.Parse(value) / 100f);
			return "压力"+no+"最小压力:" + val;
		}
		
		private string ResolvePressCL(string no, string value)
		{
			return "压力" + no + "校正参数:" + value;
		}
		
		private string ResolveDc(string value)
		{
			return "直流电机转速:" + value;
		}
		
		private string ResolveAirSD(string value)
		{
			return "气泡传感器状态:" + value;
		}
		
		private string ResolveZero(string no, string value)
		{
			// Unlike the other pressure readings, this one is in thousandths: "1500" gives 1.5.
			float val = (int.Parse(value) / 1000f);
			return "压力"+no+"零点:" + val;
		}
		
		/// <summary>
		/// A null or empty value yields only the tag: ("FCHomeST", null) gives "^FCHomeST$".
		/// Encoding.ASCII replaces any non-ASCII character in the payload with '?'.
		/// </summary>
		private byte[] DataTrim(string cmdName, string value)
		{
			string str = "^" + cmdName;
			if (value != null) str += value;
			str += "$";
			return Encoding.ASCII.GetBytes(str);
		}
	}
}
