/*
 * Runs a high-priority background loop that calls OnTick on fixed schedules. It passes -1 for the
 * main data rate from analyse.argu.freq and index i for each aux at freq60/60 Hz. Start turns each
 * frequency into an interval in 100 ns ticks and starts the thread with the cdf. The loop returns
 * when cdf.state is 0.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace prinolio.cdf
{
	class SampleThread
	{
		public SampleThread(DataTickHandler onTick)
		{
			OnTick = onTick;
		}

		Thread thread = null;
		long itvData;			//样本数据时间间隔 , 100纳秒 = 0.1微秒 （cdf.analyse.argu.freq）
		long[] itvAuxs;	//状态指示时间间隔 , 100纳秒 = 0.1微秒 (cdf.auxs)
		DataTickHandler OnTick;//定时间数据采集回调函数

		public bool Start(mycdf cdf)
		{
			// Calling Start again aborts the running thread first.
			if (thread != null)
			{
				thread.Abort();
				thread = null;
			}

			thread = new Thread(new ParameterizedThreadStart(SampleProcess));
			thread.Priority = ThreadPriority.Highest;
			// The loop ends only when cdf.state is 0, which the live display never sets: a background
			// thread does not keep the program running after its windows have closed.
			thread.IsBackground = true;

			double freq = cdf.analyse.argu.freq;
			// For example, 10 Hz gives 1e6 ticks, or 0.1 s. A frequency of 0 gives infinity, which
			// becomes 0 and is refused below.
			double itv = 1e7 / freq;
			itvData = double.IsInfinity(itv) || double.IsNaN(itv) ? 0 : Convert.ToInt64(itv);
			if (itvData <= 0)
			{
				MessageBox.Show(myTxt.Prinolio.FreqError + "\nanalyse.argu.freq: " + freq, myTxt.Prinolio.Sample, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			itvAuxs = new long[cdf.auxs.Length];
			for (int i = 0; i < itvAuxs.Length; i++)
			{
				freq = cdf.auxs[i].freq60 / 60f;
				itv = 1e7 / freq;
				itvAuxs[i] = double.IsInfinity(itv) || double.IsNaN(itv) ? 0 : Convert.ToInt64(itv);
				if (itvAuxs[i] <= 0)
				{
					MessageBox.Show(myTxt.Prinolio.FreqError + "\nAuxs[i].freq60: " + cdf.auxs[i].freq60, myTxt.Prinolio.Sample, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			thread.Start(cdf);

			return true;
		}

		private void SampleProcess(object obj)//线程采集样本数据
		{
			long tNow = 0, tBefore = 0;
			long lost = 0;

			mycdf cdf = obj as mycdf;
			long tRemberData = 0;			
			long[] tRemberAuxs = new long[itvAuxs.Length];
			tRemberData = DateTime.Now.Ticks;			
			for (int i = 0; i < tRemberAuxs.Length; i++)
				tRemberAuxs[i] = tRemberData;

			while (true)
			{
				if (cdf.state == 0) return;

				tNow = DateTime.Now.Ticks; bool bWork = false; long delt;
				if (tRemberData + itvData <= tNow)
				{
					OnTick.Invoke(-1);
					// Only one callback fires however late the loop is. Whole missed intervals
					// beyond the first count as lost. Example: 3.5 intervals late gives delt 3,
					// one call and lost += 2. The schedule then moves forward 3 intervals, so it
					// stays on its original grid.
					delt = (tNow - tRemberData) / itvData;
					lost += delt - 1;
					// sample_lost is written only when the total changes.
					if (lost != tBefore) cdf.sample_lost = tBefore = lost;
					for (int i = 0; i < delt; i++) tRemberData += itvData;
					bWork = true;
				}

				for (int i = 0; i < cdf.auxs.Length; i++)
				{
					if (tRemberAuxs[i] + itvAuxs[i] <= tNow)
					{
						OnTick.Invoke(i);
						// Aux schedules catch up the same way, but skipped aux intervals are not
						// counted as lost.
						delt = (tNow - tRemberAuxs[i]) / itvAuxs[i];
						for (int n = 0; n < delt; n++) tRemberAuxs[i] += itvAuxs[i];
						bWork = true;
					}
				}

				// When nothing was due, sleeping 1 ms keeps the loop from spinning a core.
				if (!bWork) Thread.Sleep(1);
			}
		}
	}
}
