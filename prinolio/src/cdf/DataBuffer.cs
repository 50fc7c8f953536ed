/*
 * Turns a stream of samples into a moving average of the last `length` values and extrapolates it
 * linearly to the present. Append updates the average, its timestamp and the slope k under a lock
 * on refON. CurValue predicts from these and counts its reads.
 */
using System;
using System.Collections;

namespace prinolio.cdf
{
	public class DataBuffer
	{
		/// <summary>
		/// 构造数据计算器
		/// </summary>
		/// <param name="length">同一数据计算的缓冲区</param>
		/// <param name="error">最大容许无连续数据刷新次数</param>
		public DataBuffer(int length, int error)
		{
			this.length = length;
			this.error = error;
		}

		public void Clear()
		{
			lock (refON)
			{
				refON.k = float.NaN;
				buffer.Clear();
				repeat = 0;
			}
		}

		/// <summary>
		/// 置入新原始数据
		/// </summary>
		/// <param name="data"></param>
		public void Append(float data)
		{
			long tNow = DateTime.Now.Ticks;

			lock (refON)
			{
			buffer.Add(data);
			while (buffer.Count > length) buffer.RemoveAt(0);

			#region 求原始数据平均值
			float sum = 0;
			for (int i = 0; i < buffer.Count; i++) sum += (float)buffer[i];
			sum /= buffer.Count;

			lock (refON)
			{
				refON.fOld = refON.fNew;
				refON.tOld = refON.tNew;

				refON.fNew = sum;
				refON.tNew = tNow;

				// A single sample has no earlier point, so the slope is set to 0.
				if (buffer.Count == 1)
				{
					//必须跳过求k的过程，否则会出现 divide zero error (整数)
					//至少需要两个点，才能求出超前的值
					refON.k = 0;
				}
				else
				{
					float delt = refON.tNew - refON.tOld;
					// Two Appends in the same tick leave k as it was.
					if (delt > 0) refON.k = (refON.fNew - refON.fOld) / delt;
				}
			}
			#endregion
			}

			repeat = 0;
		}

		/// <summary>
		/// 估算当前时刻数据值
		/// </summary>
		public float CurValue
		{
			get//线性估算方法：举例tCur = [tNew,tOld] 求出 fcur = [fNew,fOld]?
			{
				// After `error` reads with no new Append, the buffer is cleared and NaN is
				// returned.
				if (buffer.Count == 0 || repeat >= error)
				{
					Clear();
					return float.NaN;
				}

				long cur = DateTime.Now.Ticks;
				float f = 0;

				lock (refON)
				{
					// Example: fNew 10 and k 0.001 per tick, read 500 ticks later, gives 10.5.
					float delt = cur - refON.tNew;
					f = refON.fNew + refON.k * delt;
				}

				repeat++;
				return f;
			}
		}

		public ArrayList buffer = new ArrayList();
		int repeat = 0;		//重复采集次数

		int length = 4;		//缓冲区的长度
		public int error = 4;		//判断为 连续数据采集失败的超时值 = error * length;
		RefData refON = new RefData();
	}

	class RefData//一个冗余备份
	{
		public float fOld = 0;//上一个前瞻时刻的有效数据
		public float fNew = 0;//用于计算的新的有效数据
		public long tOld = 0;
		public long tNew = 0;//最新的前瞻时刻
		public float k = 0;//边斜率
	}
}
