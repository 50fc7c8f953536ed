/*
 * Serializes a request and parses a reply in fixed field order, reversing each value's
 * BitConverter bytes. In02.Bytes emits time as an 8-byte double and then six 4-byte floats, 32
 * bytes in all. Out02.Parse reads a one-byte boolean and then four floats, 17 bytes in all.
 */
using System;

namespace prinolio.en_try
{
	public struct In02
	{
		public double time;

		public float version;
		public float JXRY;
		public float WinLength;
		public float freq;
		public float horz_l;
		public float LockSeconds;

		#region write out
		void append(ref byte[] array, byte[] arr)
		{
			int L = array.Length;
			Array.Resize(ref array, L + arr.Length);
			Array.Copy(arr, 0, array, L, arr.Length);
		}
		void _double(double v, ref byte[] array)
		{
			byte[] arr = BitConverter.GetBytes(v);
			Array.Reverse(arr);
			append(ref array, arr);
		}
		void _float(float v, ref byte[] array)
		{
			byte[] arr = BitConverter.GetBytes(v);
			Array.Reverse(arr);
			append(ref array, arr);
		}
		public byte[] Bytes
		{
			get
			{
				// 将要输出数据
				byte[] arr = new byte[0];
				_double(time, ref arr);

				// 版本
				_float(version, ref arr);

				// 精度比率
				_float(JXRY, ref arr);

				// 窗口大小
				_float(WinLength, ref arr);

				// 采样频率
				_float(freq, ref arr);

				// 水平长度
				_float(horz_l, ref arr);

				_float(LockSeconds, ref arr);

				return arr;
			}
		}
		#endregion
	}
	
	public struct Out02
	{
		public bool ok;
		public float version;
		public float FROM;
		public float horzL;
		public float horzL5;

		#region Parse
		/// <summary>
		/// Returns the leading L bytes reversed and shrinks array to what follows, so successive
		/// _bool and _float calls walk the reply front to back. Fewer than 17 bytes makes
		/// Array.Copy throw.
		/// </summary>
		byte[] left(ref byte[] array, int L)
		{
			byte[] arr = new byte[L];

			// 贡献一部分数据
			Array.Copy(array, 0, arr, 0, L);
			Array.Reverse(arr);

			// 赋值剩余数据
			byte[] arr1 = new byte[array.Length - L];
			Array.Copy(array, L, arr1, 0, arr1.Length);

			// 设置剩余数据
			array = arr1;

			// 返回被截取数据
			return arr;
		}
		bool _bool(ref byte[] array)
		{
			byte[] arr = left(ref array, 1);
			return BitConverter.ToBoolean(arr, 0);
		}
		float _float(ref byte[] array)
		{
			byte[] arr = left(ref array, 4);
			return BitConverter.ToSingle(arr, 0);
		}
		/// <summary>
		/// ok is read first but does not gate the later reads: all four floats are parsed whatever
		/// its value.
		/// </summary>
		public void Parse(byte[] array)
		{
			// 参数是否有效
			ok = _bool(ref array);

			// 获取版本
			version = _float(ref array);

			FROM = _float(ref array);

			// 获取水平长度
			horzL = _float(ref array);

			horzL5 = _float(ref array);
		}
		#endregion
	}
}
