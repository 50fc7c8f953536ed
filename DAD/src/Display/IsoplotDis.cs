/*
 * Draws a 3D view of spectral data with Direct3D: a surface built from a series of spectra, three
 * labelled axes and a line-segment marker. Each shape derives from Primitive and is used in the
 * same order. CreateBuffer allocates the device buffers and any fixed indices, SetValue fills
 * vertices from D3View's Frame, its scale factors and DadForm.mydad, and Draw binds the buffers
 * and issues the draw call. SetValue skips work while its cached inputs are unchanged, so
 * recreating buffers, which nulls vtxs, forces a refill.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.DirectX.Direct3D;
using Vector3 = Microsoft.DirectX.Vector3;
using Vector4 = Microsoft.DirectX.Vector4;
using Matrix = Microsoft.DirectX.Matrix;
using prinolio;
using prinolio.cdf;
using DAD.Data;

namespace DAD.Display {
    /// <summary>
    /// 内置基元类型.
    /// </summary>
    class Primitive {
        protected VertexBuffer vb;
        protected IndexBuffer ib;
        protected CustomVertex.PositionColored[] vtxs;
        protected int[] idxs;
        protected D3View d3view;
        public Primitive(D3View d3view) { this.d3view = d3view; }
        protected Device device { get { return d3view.device; } }

        /// <summary>
        /// Releases existing device buffers and nulls vtxs so the next SetValue refills. Subclasses
        /// call this first and then allocate their own buffers.
        /// </summary>
        public virtual void CreateBuffer() {
            if (vb != null) { vb.Dispose(); vb = null;  }
            if (ib != null) { ib.Dispose(); ib = null; }
            vtxs = null;
        }
        public virtual void SetValue() {
        }
        /// <summary>
        /// Only binds the buffers. Each subclass calls this before its own DrawIndexedPrimitives.
        /// </summary>
        public virtual void Draw()
        {
            device.SetStreamSource(0, vb, 0);
            device.Indices = ib;
        }
    }

    /// <summary>
    /// Marker of three segments through (-worldx, -worldy, 0): a red one down to depth -frame.Z, a
    /// black one along X and a blue one along Y, each reaching 1.1 × frame.Y either side. It is
    /// drawn only while rorming is true.
    /// </summary>
    class Center : Primitive {
        public bool rorming = false;
        public Center(D3View d3view) : base(d3view) { }
        public override void CreateBuffer()
        {
            base.CreateBuffer();
            vb = new VertexBuffer(typeof(CustomVertex.PositionColored), 6, device, Usage.WriteOnly, CustomVertex.PositionColored.Format, Pool.Default);
            ib = new IndexBuffer(typeof(int), 6, device, Usage.WriteOnly, Pool.Default);
            idxs = (int[])ib.Lock(0, LockFlags.None);
            // Indices 0..5 make the LineList pairs (0,1), (2,3) and (4,5).
            for (int i = 0; i <= 5; i++) idxs[i] = i;
            ib.Unlock();
        }
        float lstx, lsty;
        public override void SetValue()
        {
            float x = D3View.worldx, y = D3View.worldy;
            // Refills only when the world position moved or the buffers were recreated.
            if (vtxs!=null && lstx==x && lsty==y) return;
            vtxs = (CustomVertex.PositionColored[])vb.Lock(0, LockFlags.None);
            Vector3 frame = d3view.Frame;
            vtxs[0] = new CustomVertex.PositionColored(-x, -y, 0, Color.Red.ToArgb());
            // All six start as copies of the centre vertex and are then offset.
            for (int i = 1; i <= 5; i++) vtxs[i] = vtxs[0];
            vtxs[1].Z = -frame.Z;
            float l = frame.Y * 1.1f;
            vtxs[2].X += l; vtxs[3].X -= l;
            vtxs[2].Color = vtxs[3].Color = Color.Black.ToArgb();
            vtxs[4].Y += l; vtxs[5].Y -= l;
            vtxs[4].Color = vtxs[5].Color = Color.Blue.ToArgb();
            vb.Unlock();
            lstx = D3View.worldx; lsty = D3View.worldy;
        }
        public override void Draw()
        {
            if (!rorming) return;
            base.Draw();
            device.DrawIndexedPrimitives(PrimitiveType.LineList, 0, 0, vtxs.Length, 0, 3);
        }
    }
    class Axis : Primitive
    {
        public bool chgXYZ = true;
        public string unit = "XX";
        const int markL = 15;
        public const int xNum = 5, yNum = 5, zNum = 5;
        class Scale { public Vector4 pos; public string Text = "?"; }
        Scale[] scalex = new Scale[xNum], scaley=new Scale[yNum], scalez=new Scale[zNum];
        Rectangle ft_rc = new Rectangle(0, 0, 40, 15);
        public Axis(D3View d3view) : base(d3view) { ResetScales(scalex); ResetScales(scaley); ResetScales(scalez); }
        private void ResetScales(Scale[] scales) { for (int i = 0; i < scales.Length; i++) scales[i] = new Scale(); }
        public override void CreateBuffer() {
            base.CreateBuffer();
            int NUM = 4;
            // Four axis vertices, plus a base point and a tick end for each tick on each of three
            // axes: 4 + 6 × 5 = 34.
            vb = new VertexBuffer(typeof(CustomVertex.PositionColored), NUM + 6 * zNum, device, 
                Usage.Dynamic|Usage.WriteOnly, CustomVertex.PositionColored.Format, Pool.Default);
            // 6 indices for the three axis segments plus 3 axes × 5 ticks × 2 = 36.
            ib = new IndexBuffer(typeof(int), 36, device, Usage.WriteOnly, Pool.Default);
            idxs = (int[])ib.Lock(0, LockFlags.None);
            idxs[0] = 0; idxs[1] = 1; idxs[2] = 0; idxs[3] = 2; idxs[4] = 0; idxs[5] = 3;
            int fr = 6; int t_fr = fr; WriteXYZ(ref fr, ref NUM, xNum); idxs[t_fr] = idxs[t_fr + 1] = 0;
            WriteXYZ(ref fr, ref NUM, xNum);
            t_fr = fr; WriteXYZ(ref fr, ref NUM, xNum); idxs[t_fr] = idxs[t_fr + 1] = 0;
            ib.Unlock();
        }
        /// <summary>
        /// Pairs each base vertex F with its tick end F + num, then moves F past the tick-end
        /// block. Example: F = 4, num = 5 gives (4,9) to (8,13) and leaves F at 14.
        /// </summary>
        private void WriteXYZ(ref int fr,ref int F, int num)
        {
                for (int i = 0; i < num; i++) { idxs[fr++] = F; idxs[fr++] = num + F++; }
            F += num;
        }
        public override void SetValue()
        {                                                                                     
            int i;                                        
            // Rebuilds only when chgXYZ is set or after the buffers were recreated.
            if(vtxs!=null && !chgXYZ) return;
            vtxs = (CustomVertex.PositionColored[])vb.Lock(0, LockFlags.None);
            Vector3 frame = d3view.Frame;
            vtxs[0] = new CustomVertex.PositionColored(0, 0, 0, Color.Green.ToArgb());
            vtxs[1] = new CustomVertex.PositionColored(frame.X, 0, 0, Color.Black.ToArgb());
            vtxs[2] = new CustomVertex.PositionColored(0, frame.Y, 0, Color.Blue.ToArgb());
            vtxs[3] = new CustomVertex.PositionColored(0, 0, -frame.Z, Color.Red.ToArgb());
            i = 4; 
            // i advances 4 → 14 → 24 → 34, matching the index layout built in CreateBuffer.
            WriteXYZ(1, ref i, xNum);WriteXYZ(2, ref i, yNum);WriteXYZ(3, ref i, zNum);
            vb.Unlock();
            chgXYZ = false;
        }
        private void WriteXYZ(int style,ref int from,int num) {
            float Frame = 0;
            Scale[] scales = null;
            Vector3 frame = d3view.Frame;
            switch (style) {
                case 1: Frame = frame.X; scales = scalex; break;
                case 2: Frame = frame.Y; scales = scaley; break;
                case 3: Frame = -frame.Z; scales = scalez; break;
            }
            int color = Color.Black.ToArgb();
            // Spacing leaves the last tick half a step short of the axis end. Example: Frame =
            // 450, num = 5 gives r = 100 and ticks at 0 to 400.
            float r = Frame / (num - .5f);
            CustomVertex.PositionColored pos = vtxs[0];
            float n = 0;
            for (int i = 0; i < num; i++)
            {
                switch (style)
                {
                    case 1: pos = new CustomVertex.PositionColored(n, 0, 0, color); break;
                    case 2: pos = new CustomVertex.PositionColored(0, n, 0, color); break;
                    case 3: pos = new CustomVertex.PositionColored(0, 0, n, color); break;
                }
                vtxs[from + i] = pos; n += r;
            }
            from += num;
            // Second pass: each tick end is offset markL perpendicular to its axis, and its label
            // sits another 2 × markL beyond. Label text is n/fX for X, yFrom + n/fY for Y, and
            // -n/fZ for Z (n runs negative there because Frame = -frame.Z). The last tick carries
            // the unit text, and the first X and Z ticks are unlabelled.
            n = 0;
            for (int i = 0; i < num; i++)
            {
                switch (style)
                {
                    case 1: 
                        pos = new CustomVertex.PositionColored(n, -markL, 0, color);
                        if (i == 0) scales[i].Text = null; else if (i < num - 1) scales[i].Text = (n / d3view.fX).ToString("0.00"); else scales[i].Text = "min";
                        scales[i].pos = new Vector4(pos.X, pos.Y - markL - markL, pos.Z, 1);
                        break;
                    case 2: 
                        pos = new CustomVertex.PositionColored(-markL, n, 0, color);
                        if (i < num - 1) scales[i].Text = (d3view.logic.yFrom + n / d3view.fY).ToString("0"); else scales[i].Text = "nm";
                        scales[i].pos = new Vector4(pos.X - markL - markL, pos.Y, pos.Z, 1);
                        break; 
                    case 3: 
                        pos = new CustomVertex.PositionColored(-markL, 0, n, color);
                        if (i == 0) scales[i].Text = null; else if (i < num - 1) scales[i].Text = (-n / d3view.fZ).ToString("0.00"); else scales[i].Text = unit;
                        scales[i].pos = new Vector4(pos.X - markL - markL, pos.Y, pos.Z, 1);
                        break;
                }
                vtxs[from + i] = pos; n += r;
            }
            from += num;
        }
        public override void Draw() {
            base.Draw();
            // idxs.Length / 2 = 18 segments.
            device.DrawIndexedPrimitives(PrimitiveType.LineList, 0, 0, vtxs.Length, 0, idxs.Length / 2);
            //X、Y、Z坐标轴上绘制文字
            Matrix trans = device.Transform.World * device.Transform.View * device.Transform.Projection;
            try
            {
                draw_text(1, scalex, trans);
                draw_text(2, scaley, trans);
                draw_text(3, scalez, trans);
            }
            catch {
                d3view.replace_init = true;
            }
        }
        private void draw_text(int style,Scale[] scales,Matrix mtx)
        {
            Color color = Color.Black;
            if(style==2) color=Color.Blue;
            else if(style==3) color=Color.Red;
            for(int i=0;i<scales.Length;i++) {
                get2d(scales[i].pos, mtx);
                D3View.font.DrawText(null, scales[i].Text, ft_rc, DrawTextFormat.Center, color);
            }
        }
        /// <summary>
        /// Projects to clip space, divides by W and maps NDC to viewport pixels with Y flipped,
        /// then centres ft_rc there. Example: NDC (0,0) on 800×600 gives left 400 − 20 = 380 and
        /// top 300 − 7 = 293. pos is a struct copy, so the Scale is untouched.
        /// </summary>
        private void get2d(Vector4 pos, Matrix transform)
        {
            pos.Transform(transform);
            pos.X = pos.X / pos.W; pos.Y = pos.Y / pos.W;
            ft_rc.X = Convert.ToInt32((pos.X + 1) * device.Viewport.Width / 2) - ft_rc.Width / 2;
            ft_rc.Y = Convert.ToInt32((1 - pos.Y) * device.Viewport.Height / 2) - ft_rc.Height / 2;
        }
    }
    class DataFace : Primitive
    {
        /// <summary>
        /// Room for bufN vertices. Every row after the first adds 2v indices, so idxN stays at or
        /// below 2 × bufN.
        /// </summary>
        public const int bufN = 20000;const int idxNum = bufN * 2;
        /// <summary>
        /// Requested inclusive range of spectrum indices.
        /// </summary>
        public int iF, iT;
        int vtxN, idxN;
        /// <summary>
        /// Range already appended; -1 means none.
        /// </summary>
        int lstIF, lstIT;
        float d, h;
        public float MaxX { get { return d; } private set { d = value; } }
        public float MaxAbsZ { get { return h; } private set { h = value; } }
        public DataFace(D3View d3view) : base(d3view) { }
        public override void CreateBuffer()
        {
            base.CreateBuffer();
            if (DadForm.mydad == null) return;
            vb = new VertexBuffer(typeof(CustomVertex.PositionColored), bufN, device, 
                Usage.WriteOnly, CustomVertex.PositionColored.Format, Pool.Default);
            ib = new IndexBuffer(typeof(int), idxNum, device, 
                Usage.WriteOnly, Pool.Default);
            Reset();
        }
        public void Reset() { idxN = vtxN = 0; lstIF = lstIT = -1;  MaxAbsZ = 0; }
        public override void SetValue()
        {
            if (DadForm.mydad == null || DadForm.mydad.SpecPtsNum == 0) return;
            if (vb == null) CreateBuffer();
            // Incremental: when iF is unchanged it continues after lstIT, and when iT is unchanged
            // to = -1 and nothing is appended. Example: lstIF = 0, lstIT = 9, iF = 0, iT = 14
            // appends 10 to 14.
            int frm = iF == lstIF ? lstIT + 1 : iF, to = iT == lstIT ? -1 : iT;
            for (int i=frm;i<=to;i++)
                if (!Append(i, DadForm.mydad.RetSpec(i))) throw new Exception("DAD.Display.DataFace  index:" + i);
            lstIF = iF; lstIT = iT;
        }
        public bool Append(int index,prinolio.cdf.SmoothLine spec) {//以光谱为一行
            if (spec == null) return false;
            int v = spec.smooth.Count;
            if (v == 0) return false;
            if (vtxN + v > bufN) return false;
            // The array is sized by the first spectrum and reused. The index math below also
            // assumes every row has the same v.
            if (vtxs == null) vtxs = new CustomVertex.PositionColored[v];
            // Example: index 120 with fX = 2 gives X = 4. MaxX ends as the last row's X.
            MaxX = ((float)index / 60) * d3view.fX;
            for (int i=0;i<v;i++) {
                float value = (float)spec.smooth[i];
                vtxs[i].X = MaxX;
                // Example: v = 100, i = 50, end − start = 400 gives 200 × fY.
                vtxs[i].Y = (float)i / v * (DadForm.mydad.end - DadForm.mydad.start) * d3view.fY;
                float y = value * d3view.fZ;
                MaxAbsZ = Math.Max(MaxAbsZ, Math.Abs(y));
                vtxs[i].Z = -y;
                vtxs[i].Color = DadForm.mydad.ValueColor(value).ToArgb();
            }
            // The row is written at byte offset vtxN × stride, right after earlier rows.
            vb.SetData(vtxs, vtxN * CustomVertex.PositionColored.StrideSize, LockFlags.None);
            vtxN += v;
            // The first row has no neighbour to stitch to.
            if (vtxN <= v) return true;        //至少有两帧才计算 idxs
            if (idxs == null) { idxs = new int[v + v]; }
            // Rows alternate direction so the strip stays continuous. With v = 3, rows 0..2, 3..5
            // and 6..8 give 0,3,1,4,2,5 then 5,8,4,7,3,6. The junction 2,5,5,8 produces only
            // degenerate triangles.
            bool even = vtxN / v % 2 == 0;
            if (even)
            {
                int z = vtxN - v - v, o = vtxN - v;
                for (int i = 0; i < v; i++)
                {
                    int k = i + i;
                    idxs[k] = z++; idxs[k + 1] = o++;
                }
            }
            else
            {
                int z = vtxN - v - 1, o = vtxN - 1;
                for (int i = 0; i < v; i++)
                {
                    int k = i + i;
                    idxs[k] = z--; idxs[k + 1] = o--;
                }
            }
            ib.SetData(idxs, idxN * sizeof(int), LockFlags.None);
            idxN += idxs.Length;
            return true;
        }
        public override void Draw()
        {
            if (DadForm.mydad == null || idxN == 0) return;
            base.Draw();
            // A strip of idxN indices yields idxN − 2 triangles.
            device.DrawIndexedPrimitives(PrimitiveType.TriangleStrip, 0, 0, vtxN, 0, idxN - 2);
        }
    }
}
