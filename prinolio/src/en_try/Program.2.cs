/*
 * Packs request fields into a byte array and reads a reply back from one. In03.Bytes writes time
 * as an 8-byte double followed by three 4-byte floats, 20 bytes in all. Out03.Parse consumes a
 * one-byte boolean and then three floats, in that fixed order. Each value's BitConverter bytes are
 * reversed, so on a little-endian host the wire order is big-endian.
 */
using System;

namespace prinolio.en_try
{
	public struct In03
	{
		public double time;

		public float version;
		public float time1;
		public float time2;

		#region write out
		void append(ref byte[] array, byte[] arr)
		{
			int L = array.Length;
			Array.Resize(ref array, L + arr.Length);
			Array.Copy(arr, 0, array, L, arr.Length);
		}
		void _int(int v, ref byte[] array)
		{
			byte[] arr = BitConverter.GetBytes(v);
			Array.Reverse(arr);
			append(ref array, arr);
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

				_float(time1, ref arr);
				
				_float(time2, ref arr);

				return arr;
			}
		}
		#endregion
	}
	
	public struct Out03
	{
		public bool ok;
		public float version;
		public float n1;
		public float n2;

		#region Parse
		/// <summary>
		/// Cuts the first L bytes off the front, reverses them back to host order, and replaces
		/// array with the remainder. A reply shorter than 13 bytes makes Array.Copy throw partway
		/// through Parse.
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
		public void Parse(byte[] array)
		{
			// 参数是否有效
			ok = _bool(ref array);

			// 获取版本
			version = _float(ref array);

			n1 = _float(ref array);

			n2 = _float(ref array);
		}
		#endregion
	}
}
