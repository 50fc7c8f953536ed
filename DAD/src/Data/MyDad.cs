/*
 * Stores diode-array detector data as a list of spectra over time and keeps an isoplot bitmap in
 * step with it, with one column per time point and one row per wavelength. AddSpectral is the
 * single way spectra enter: it appends the array, smooths both the raw values and a copy
 * normalized by its sum of absolute values through the shared smooth_spec, widens MaxV/MinV and
 * paints the new column through the colour table set by SetDDS. CreateChroms later rebuilds one
 * chromatogram per wavelength across all time points, which RetChrom looks up; RetSpec returns one
 * spectrum by time or index. Read/Write use a binary layout, and ImportClarityASC parses a text
 * export and either loads it at once or queues it for a 50 ms timer that replays one spectrum per
 * tick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using prinolio.cdf;
using System.Drawing;
using General;
using DAD.Display;

namespace DAD.Data
{
    public class MyDad
    {
        /// <summary>
        /// Acquisition settings filled by Read or ImportClarityASC; start and end (nm) set the
        /// wavelength scale used by yIndex and the spectral smoothing frequency, and rate is the
        /// sample rate in Hz.
        /// </summary>
        public string fullname = "";
        public int version = 0;
        public string sampleid = "test";
        public string method = "";
        public string user = "";
        public string units = "mAU";
        public float multiplier = 1;
        public DateTime acquisition = DateTime.Now;
        public int start = 220;
        public int end = 360;
        public int step = 1;
        public float rate = 1;

        /// <summary>
        /// Time points per minute. With rate 1, a spectrum at 2.5 minutes is index 2.5 * 60 = 150.
        /// </summary>
        public float Freq60 { get { return rate * 60f; } }
        public float MaxV { get; private set; }
        public float MinV { get; private set; }
        public Bitmap ImgIsoplot { get; private set; }
        /// <summary>
        /// The isoplot grows by this many columns each time it fills.
        /// </summary>
        int imgWidth = 4000;
        List<SpecLine> data = new List<SpecLine>();
        MyCDF smooth_spec = new MyCDF();

        /// <summary>
        /// 当前的时间点的个数
        /// </summary>
        public int TimePtsNum
        {
            get { return data.Count; }
        }
        /// <summary>
        /// 当前波长的个数
        /// </summary>
        public int SpecPtsNum
        {
            get
            {
                // The wavelength count is taken from the first spectrum, so every later spectrum
                // is expected to have the same length.
                if (data.Count == 0) return 0;
                return (data[0] as SpecLine).data.Length;
            }
        }
        /// <summary>
        /// 增加一个谱线集，这是外界向DAD发送数据的接口
        /// </summary>
        /// <param name="spec"></param>
        public void AddSpectral(float[] spec)
        {
            #region manage img
            // The first spectrum resets the bitmap, the smoothing frequency and the range; because
            // MaxV starts at 1 and MinV at 0, the range always includes 0 to 1.
            if (TimePtsNum == 0)//first 
            {
                ImgIsoplot = new Bitmap(imgWidth, spec.Length);
                smooth_spec.analyse.argu.freq = 0;
                MaxV = 1;
                MinV = 0;
            }
            else if (TimePtsNum >= ImgIsoplot.Width)//拉长img
            {
                // TimePtsNum is checked before the new line is added, so at 4000 stored spectra
                // the 4001st widens the image to 8000 columns before it is drawn at column 4000.
                Bitmap img = new Bitmap(ImgIsoplot.Width + imgWidth, spec.Length);
                Graphics g = Graphics.FromImage(img);
                g.DrawImage(ImgIsoplot, 0, 0);//复制旧的img
                ImgIsoplot = img;
                g.Dispose();
            }
            #endregion

            SpecLine line = new SpecLine();
            line.data = spec;
            data.Add(line);

            #region analyse original
            //smooth
            if (smooth_spec.analyse.argu.freq == 0)
            smooth_spec.analyse.argu.freq = ((float)(SpecPtsNum - 1) / (end - start)) / 60f;
            // The frequency is computed only once per run, as points per nm divided by 60. For
            // example, 141 points over 220 to 360 nm give (140 / 140) / 60 = 1/60.
            smooth_spec.analyse.argu.filter = 1;
            smooth_spec.ordinate_values.Clear();
            for (int i = 0; i < spec.Length; i++)
                smooth_spec.ordinate_values.Add(spec[i]);
            smooth_spec.Analysis(true, true, false);

 
            // The smoothed result of the raw values is kept as the line's original curve.
            line.original.Load(smooth_spec, true);
            line.original.CreateAbsorbs(30);
            #endregion

            #region max min
            // The range only ever widens, because it is built from the smoothed original curves of
            // all spectra since the last reset.
            MaxV = Math.Max(MaxV, line.original.MaxV);
            MinV = Math.Min(MinV, line.original.MinV);
            #endregion

            #region line normal
            float sum = 0;
            // Dividing by the sum of absolute values makes the magnitudes add up to 1, so [1, -3]
            // becomes [0.25, -0.75].
            for (int i = 0; i < spec.Length; i++) sum += Math.Abs(spec[i]);//reset normal the line

            float[] specC = new float[spec.Length];
            // An all-zero spectrum leaves specC all zeros, which avoids dividing by zero.
            if (sum != 0)
            {
                for (int i = 0; i < spec.Length; i++) specC[i] = (spec[i] / sum);
            }
            #endregion

            #region analyse normal
            //smooth
            smooth_spec.ordinate_values.Clear();
            for (int i = 0; i < spec.Length; i++)
                smooth_spec.ordinate_values.Add(specC[i]);
            smooth_spec.Analysis(true, true, false);

            // The same smoother is reused, so the normal curve is computed with the frequency and
            // filter already set for the original curve.
            line.normal.Load(smooth_spec, true);
            line.normal.CreateAbsorbs(30);
            #endregion

            #region draw img
            // The column is the index of the spectrum just added; rows are flipped so the first
            // wavelength is the bottom row, and colours come from raw values, not normalized ones.
            int posX = TimePtsNum - 1;
            for (int i = 0; i < spec.Length; i++)
                ImgIsoplot.SetPixel(posX, spec.Length - 1 - i, ValueColor(spec[i]));
            #endregion
        }

        /// <summary>
        /// 返回所在点的波长
        /// </summary>
        /// <param name="wave"></param>
        /// <returns></returns>
        public int yIndex(float wave)
        {
            // Linear map from wavelength to index; n points span n-1 steps. E.g. start 220, end 360,
            // 141 points: 290 nm gives 0.5*140 = 70, and 360 nm the last index, 140.
            float percent = (wave - start) / (end - start);
            // Convert.ToInt32 rounds to the nearest integer, and an exact .5 goes to the even
            // integer. Wavelengths outside start..end give indices out of range, which RetChrom
            // rejects.
            return Convert.ToInt32(percent * (SpecPtsNum - 1));
        }

        /// <summary>
        /// Returns an empty curve preset with this detector's sample rate and units.
        /// </summary>
        public MyCDF NewCDF()
        {
            MyCDF cdf = new MyCDF();
            cdf.analyse.argu.freq = rate;
            cdf.detector_unit = units;
            return cdf;
        }

        List<SmoothLine> chroms = new List<SmoothLine>();
        MyCDF smooth_chrom = new MyCDF();
        /// <summary>
        /// 生成每个波长的色谱线
        /// </summary>
        public void CreateChroms()
        {
            int spectrals = SpecPtsNum;

            // The cache is kept only when there is one chromatogram per wavelength and the first
            // has as many points as there are spectra. New spectra, or chroms being cleared by
            // Read or the import, force a rebuild.
            if (chroms.Count != 0 && chroms.Count == spectrals && 
                chroms[0].smooth.Count == TimePtsNum) return;

            while (chroms.Count < spectrals) chroms.Add(new SmoothLine());
            

            // Chromatograms run over time, so they are smoothed at the sample rate rather than at
            // the spectral frequency used in AddSpectral.
            smooth_chrom.analyse.argu.freq = rate;
            smooth_chrom.analyse.argu.filter = 1;
      
            for (int i = 0; i < spectrals; i++)
            {
                SmoothLine sm = chroms[i] as SmoothLine;
                smooth_chrom.ordinate_values.Clear();
                for (int j = 0; j < TimePtsNum; j++)
                    smooth_chrom.ordinate_values.Add((data[j] as SpecLine).data[i]);

                smooth_chrom.Analysis(true, true, false);
                sm.Load(smooth_chrom, true);
            }
        }
        /// <summary>
        /// Chrom
        /// </summary>
        /// <param name="wave"></param>
        /// <returns></returns>
        public SmoothLine RetChrom(float wave)
        {
            int index = yIndex(wave);
            // Returns null for a wavelength outside the range or before CreateChroms has run.
            if (index < 0 || SpecPtsNum <= index || chroms.Count==0) return null;
            return chroms[index] as SmoothLine;
        }
        /// <summary>
        /// spectral carve
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public SmoothLine RetSpec(float time)
        {
            // time is in minutes and is rounded to the nearest index.
            int index = Convert.ToInt32(time * Freq60);
            return RetSpec(index);
        }
        /// <summary>
        /// spectral carve
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public SmoothLine RetSpec(int index)
        {
            if (index < 0 || TimePtsNum <= index) return null;
            SpecLine a = data[index] as SpecLine;
            // The static SpecDis.show_normal flag, which a right double-click in Spectral toggles,
            // picks the normalized or the raw smoothed curve.
            return SpecDis.show_normal ? a.normal : a.original;
        }

        public Color ValueColor(float value)
        {
            // dds is sorted by descending value, so the first row at or below value marks the
            // band. With rows 1.0 red and 0.0 blue, 0.25 reaches i = 1 and gives percent 0.25,
            // which blends blue a quarter of the way toward red. Values above the top row take its
            // colour exactly.
            for (int i = 0; i < dds.Length; i++)
            {
                DadClrRow row = dds[i];
                if (value == row.value) return row.color;
                if (value > row.value)
                {
                    if (i == 0) return row.color;
                    DadClrRow row2 = dds[i - 1];
                    float percent = ((value - row.value) / (row2.value - row.value));

                    Color c1 = row2.color;
                    Color c2 = row.color;

                    int r = BlendChannel(c2.R, c1.R, percent);
                    int g = BlendChannel(c2.G, c1.G, percent);
                    int b = BlendChannel(c2.B, c1.B, percent);
                    return Color.FromArgb(r, g, b);
                }
            }

            // Reached for values below the lowest row, or when the table is empty.
            return Color.Gray;
        }
        private int BlendChannel(byte cf, byte ct, float f)
        {
            // f lies between 0 and 1 here, so the result stays within 0..255; Convert.ToByte
            // rounds it.
            return Convert.ToByte(cf + f * (ct - cf));
        }

        DadClrRow[] dds = new DadClrRow[0];
        public void SetDDS(DadClrRow[] new_dds)
        {
            // A null table leaves the current colours unchanged.
            if (new_dds == null) return;
            // Sorting uses DadClrRow.CompareTo, which orders by descending value, as ValueColor
            // expects.
            Array.Sort(new_dds);
            dds = new_dds;


            // Repaints every stored column with the new colours. With no data, as in the
            // constructor, nothing is drawn, so the missing bitmap is never touched.
            int y = SpecPtsNum;
            for (int j = 0; j < data.Count; j++)
            {
                float[] line = (data[j] as SpecLine).data;
                for (int i = 0; i < y; i++)
                    ImgIsoplot.SetPixel(j, y - 1 - i, ValueColor(line[i]));
            }
        }

        
        /// <summary>
        /// 从文件中读取保存的数据，不包括模拟数据
        /// </summary>
        /// <param name="br"></param>
        public void Read(System.IO.BinaryReader br)
        {
            #region version
            version = br.ReadInt32();
            // Every version currently falls to the default case, so all files are read with the
            // same layout.
            switch (version)
            {
                default:
                    break;
            }
            #endregion
            
            //read options
            sampleid = br.ReadString();
            method = br.ReadString();
            user = br.ReadString();
            units = br.ReadString();
            multiplier = br.ReadSingle();
            acquisition = DateTime.FromBinary(br.ReadInt64());
            // Fields must be read in exactly the order Write emits them.
            start = br.ReadInt32();
            end = br.ReadInt32();
            step = br.ReadInt32();
            rate = br.ReadSingle();

            //read DAD data
            int t = br.ReadInt32();//t
            // t spectra of w1 floats follow, one spectrum after another.
            int w1 = br.ReadInt32();//w
            data.Clear();
            for (int i = 0; i < t; i++)
            {
                float[] objs = new float[w1];
                for (int j = 0; j < w1; j++) objs[j] = br.ReadSingle();
                // Each spectrum goes through AddSpectral. Clearing data first makes the first call
                // rebuild the bitmap and reset the range.
                AddSpectral(objs);
            }

            // Clearing chroms makes CreateChroms rebuild them instead of reusing an older cache.
            chroms.Clear();
            CreateChroms();
        }

        public void Write(System.IO.BinaryWriter bw)
        {
            // Layout: version, four length-prefixed strings, multiplier, acquisition as Int64,
            // start/end/step, rate, spectrum count, width, then count × width singles.
            bw.Write(version);
            bw.Write(sampleid);
            bw.Write(method);
            bw.Write(user);
            bw.Write(units);
            bw.Write(multiplier);
            bw.Write(acquisition.ToBinary());
            bw.Write(start);
            bw.Write(end);
            bw.Write(step);
            bw.Write(rate);
            bw.Write(TimePtsNum);
            int w = SpecPtsNum;
            bw.Write(w);

            for (int i = 0; i < TimePtsNum; i++)
            {
                float[] objs = data[i].data;
                // Only the first w values of each spectrum are written, with w taken from the
                // first spectrum.
                for (int j = 0; j < w; j++)
                    bw.Write(objs[j]);
            }
        }

        /// <summary>
        /// 导入Clarity导出的ASC文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool ImportClarityASC(string file, bool simulate)
        {
            // The extension check ignores case.
            if (!file.ToLower().EndsWith(".asc")) return false;
            if (!System.IO.File.Exists(file)) return false;

            System.IO.StreamReader sr = null;
            try
            {
                sr = new System.IO.StreamReader(file, System.Text.Encoding.GetEncoding("GB2312"));
                string line;
                string item = "";
                int times = 0;
                int specs = 0;
                while (!sr.EndOfStream)
                {
                    // Header lines are matched by label prefix until the multiplier line, which
                    // ends the header; all lines after it are data.
                    line = sr.ReadLine().Trim();
                    if (string.IsNullOrEmpty(line)) continue;

                    if (get_item(line, "Version:", ref item)) continue;
                    if (get_item(line, "Sample ID:", ref item))
                    {
                        sampleid = item;
                        continue;
                    }
                    if (get_item(line, "Data File:", ref item)) continue;
                    if (get_item(line, "Method:", ref item))
                    {
                        method = item;
                        continue;
                    }
                    if (get_item(line, "User Name:", ref item))
                    {
                        user = item;
                        continue;
                    }
                    if (get_item(line, "Acquisition Time:", ref item))
                    {
                        string[] ss = item.Split(' ');

                        // The time is expected as "date marker time"; the afternoon marker 下午 adds
                        // 12 hours.
                        acquisition = DateTime.Parse(ss[0]+" "+ ss[2]);
                        if (ss[1].Equals("下午")) acquisition = acquisition.AddHours(12);
                        continue;
                    }
                    if (get_item(line, "Sample Rate (Hz):", ref item))
                    {
                        rate = float.Parse(item);
                        continue;
                    }
                    if (get_item(line, "Number of Points:", ref item))
                    {
                        times = int.Parse(item);
                        continue;
                    }
                    if (get_item(line, "Wavelength Start (nm):", ref item))
                    {
                        start = int.Parse(item);
                        continue;
                    }
                    if (get_item(line, "Wavelength End (nm):", ref item))
                    {
                        end = int.Parse(item);
                        continue;
                    }
                    if (get_item(line, "Wavelength Step (nm):", ref item))
                    {
                        step = int.Parse(item);
                        continue;
                    }
                    if (get_item(line, "Points per Spectrum:", ref item))
                    {
                        specs = int.Parse(item);
                        continue;
                    }
                    if (get_item(line, "Absorbance Units:", ref item))
                    {
                        units = item;
                        continue;
                    }
                    if (get_item(line, "Absorbance Multiplier:", ref item))
                    {
                        multiplier = float.Parse(item);
                        break;
                    }
                }//while
                // Without a point count the import stops here, before any stored data is cleared,
                // although header fields have already been overwritten.
                if (times == 0) return false;

                if (simulate) hzz.Clear();
                // The timer is stopped before clearing, so a tick cannot append a queued spectrum
                // into the new data set.
                tmrSimulate.Enabled = false;
                data.Clear();
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine().Trim();
                    if (string.IsNullOrEmpty(line)) continue;
                    string[] ss = line.Split('\t');
                    // A row with the wrong column count ends the import through the catch below,
                    // which can leave only part of the data loaded.
                    if (ss.Length != specs) throw new Exception("DAD data exception");
                    
                    float[] fs = new float[specs];
                    // Values are integers scaled by 1/1000, so 1234 becomes 1.234.
                    for (int j = 0; j < ss.Length; j++) fs[j] = (int.Parse(ss[j]) /1000.0f);

                    if (simulate) hzz.Enqueue(fs); else AddSpectral(fs);
                }
                chroms.Clear();
                // In simulate mode the chromatograms are not built, because spectra arrive later,
                // one per tick.
                if (simulate) tmrSimulate.Enabled = true; else CreateChroms(); 
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, prinolio.myTxt.Dad.DAD, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            finally
            {
                // The reader is closed on success, on the early returns and after errors.
                if (sr != null) sr.Close();
            }
        }
        bool get_item(string line, string item, ref string value)
        {
            // The label must start the line; the rest is trimmed, so "Sample Rate (Hz): 5" yields
            // "5".
            if (line.StartsWith(item)) value = line.Remove(0, item.Length).Trim();
            else return false;
            return true;
        }
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so replayed spectra are added on the
        /// same thread that draws them.
        /// </summary>
        Timer tmrSimulate;
        Queue hzz = new Queue();
        void tmrSimulate_Tick(object sender, EventArgs e)
        {
            // One spectrum per 50 ms tick, so 1200 queued spectra take about a minute; the timer
            // turns itself off when the queue is empty.
            if (hzz.Count != 0) AddSpectral((float[])hzz.Dequeue());
            else tmrSimulate.Enabled = false;
        }
        public MyDad(DadClrRow[] dds)
        {
            // Called while data is still empty, so it only stores the sorted table.
            SetDDS(dds);

            tmrSimulate = new Timer();
            tmrSimulate.Interval = 50;
            tmrSimulate.Enabled = false;
            tmrSimulate.Tick += new EventHandler(tmrSimulate_Tick);
        }
    }

    /// <summary>
    /// 这个玩意儿主要是为了显示颜色变幻
    /// </summary>
    public class DadClrRow : IComparable
    {
        public float value;
        public Color color = Color.LightGray;
        public DadClrRow()
        { }
        public DadClrRow(float value, Color color)
        {
            this.value = value; this.color = color;
        }

        public int CompareTo(object obj)
        {
            DadClrRow row = obj as DadClrRow;
            // The comparison is reversed (the other row against this one), so Array.Sort orders
            // rows by descending value: 0, 1, 0.5 becomes 1, 0.5, 0.
            return row.value.CompareTo(this.value);
        }
    }

    /// <summary>
    /// 维护每一个时间上的光谱信息
    /// </summary>
    public class SpecLine
    {
        /// <summary>
        /// Raw detector values at one time point; original and normal hold the smoothed raw and
        /// sum-normalized curves built in AddSpectral.
        /// </summary>
        public float[] data;
        public SmoothLine original = new SmoothLine();
        public SmoothLine normal = new SmoothLine();
    }
}
