using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using prinolio.analysis;

namespace prinolio.display {
    /// <summary>
    /// Holds layout, scale factors and interaction state for one chart surface; when ctrl is null
    /// the same drawing code targets a non-control surface such as a printer page.
    /// </summary>
    public class frameDis {
		/// <summary>
		/// Pixel length of tick marks and DrawMark strokes.
		/// </summary>
		protected const int markLength = 5;
		/// <summary>
		/// Tolerance for the range checks in drawScaleX/Y/Z, so a tick that lands a rounding error
		/// outside the range is still drawn.
		/// </summary>
		private const float minimal = (float)0.00001;
		private bool _moving = false;
		private bool _scaling = false;
		private DisLg _disLg = null;
		private Graphics _g = null;
		public Control ctrl = null;
        /// <summary>
        /// dskRC is the whole drawing area; frmRC is the plot box inside it after the margins for
        /// labels are removed.
        /// </summary>
        public Rectangle dskRC;    //客户区Rectangle	
        public Rectangle frmRC;    //数据区Rectangle	
        /// <summary>
        /// Pixels per logical unit, set in drawEvrmPrep; lgToScr multiplies by these and scrToLg
        /// divides by them.
        /// </summary>
        public float fX;           //ScrToLgX系数，fX=Loc.W/Sec.W	
        public float fY;           //ScrToLgY系数，fY=Loc.H/Sec.H	
        public float fZ;           //ScrToLgZ系数，fZ=Loc.H/Sec.H	
        public option opt = null;
        public bool check_dc = true;

        // 鼠标信息示位置调整
        public bool showMsLgValue = true;
        Pen penScaling = null;
        protected Graphics gCtrl = null;
        /// <summary>
        /// rcMsLgV is where the cursor readout sits on the control; rcBmpMsLgV is the same size at
        /// origin 0,0 inside bmpMsLgV.
        /// </summary>
        public Rectangle rcMsLgV = Rectangle.Empty;									//背景Rectangle
        public Rectangle rcBmpMsLgV = Rectangle.Empty;								//背景Rectangle//bitmaP用
        string strMsLgV = "";															//信息字符串
        /// <summary>
        /// Off-screen bitmap for the cursor readout; it starts at 1x1 and is reallocated only when
        /// the readout size changes.
        /// </summary>
        System.Drawing.Bitmap bmpMsLgV = new System.Drawing.Bitmap(1, 1);				//信息背景
        System.Drawing.StringFormat sfMsLgValue = null;								//信息格式

  
        //以下定义典型值：
        public int xNum = 7;       //（scale）X轴期望的坐标尺寸
        public int yNum = 6;       //（scale）Y轴期望的坐标尺寸
        public int zNum = 6;       //（scale）Z轴期望的坐标尺寸

        public string unitX = "[min]";
        public string unitY = "[mV]";
        public string unitZ = "[%]";
        public string txtX = "Time";
        public string txtY = "Value";
        public string txtZ = "Gradient";

        /// <summary>
        /// Numeric formats for tick and readout labels; valueFmt picks them from the span before
        /// each draw.
        /// </summary>
        public string fmtX = "";
        public string fmtY = "";
        public string fmtZ = "";

        protected SolidBrush sb = new SolidBrush(Color.Black);
        protected Pen pen = new Pen(Color.Black);
        /// <summary>
        /// History of views: Current is the view drawn, zoom and pan append or replace entries, and
        /// a double click steps back.
        /// </summary>
        public DisChain disChain = new DisChain();
        protected Color frmColor = Color.Black;

        //MouseMove
        public bool move_scale = true;
        /// <summary>
        /// ptMsDown is the anchor for both the zoom rectangle and the pan offset; it is updated
        /// only in MouseDown.
        /// </summary>
        protected Point ptMsDown = new System.Drawing.Point(0, 0);
        protected Point ptMsMove = new System.Drawing.Point(0, 0);
        private Rectangle rcMsScaling = Rectangle.Empty;			        //范围Rectangle
        /// <summary>
        /// Copy of the view taken when a pan starts; each pan step offsets a fresh clone of it, so
        /// offsets do not build up across move events.
        /// </summary>
        private DisLg dlMovingBegin = null;
        /// <summary>
        /// Cached hatch brush for DrawShadow, replaced only when its colours no longer match.
        /// </summary>
        HatchBrush hb = new HatchBrush(HatchStyle.Percent20,
                    Color.Red, Color.White);
        //结束

        //DrawSomething
        protected bool drawY = false;
        protected bool drawZ = false;
        /// <summary>
        /// Text height in pixels, measured in drawEvrmPrep.
        /// </summary>
        protected int txtHeight = 0;                    //文字高度（20time）
        StringFormat sf = null;

        //--------------------------------------------------

        public bool Moving {
            get { return _moving; }
            private set { _moving = value; }
        }

        public bool Scaling {
            get { return _scaling; }
            private set { _scaling = value; }
        }

        /// <summary>
        /// Current view; drawEvrmPrep reloads it from disChain on every draw, so a value set here
        /// lasts only until the next Draw.
        /// </summary>
        public DisLg disLg {
            get { return _disLg; }
            set { _disLg = value; }
        }

        public AuxStyle auxStyle = AuxStyle.None;

		
        public frameDis(Control control) {
            ctrl = control;
        }

        /// <summary>
        /// The Y flag picks the left (Y) or right (Z) axis mapping for the point's vertical value.
        /// </summary>
        public PointF lgToScr(PointF lgValue, bool Y) {			//（transfer）从逻辑到客户区
            PointF ptScreen = new PointF();
            ptScreen.X = lgToScrX(lgValue.X);
            if (Y) ptScreen.Y = lgToScrY(lgValue.Y);//Y右Z反
            else ptScreen.Y = lgToScrZ(lgValue.Y);
            return ptScreen;
        }
        /// <summary>
        /// Offset from the range start times pixels per unit; for example xFrom 0, fX 50 and lgX 2
        /// gives frmRC.Left + 100.
        /// </summary>
        public float lgToScrX(float lgX) {
            return frmRC.Left + fX * (lgX - disLg.xFrom);
        }
        /// <summary>
        /// Screen y grows downward, so values are measured up from frmRC.Bottom: yFrom maps to the
        /// bottom edge.
        /// </summary>
        public float lgToScrY(float lgY) {
            return frmRC.Bottom - fY * (lgY - disLg.yFrom);
        }
        public float lgToScrZ(float lgZ) {
            return frmRC.Bottom - fZ * (lgZ - disLg.zFrom);
        }

        //(1)双缓冲
        //(2)窗体大小变化立即Draw()
        protected bool IsPrint {
            // True when no control is attached, which is the printing case; DrawMark uses the same
            // test to skip crosses.
            get { return (ctrl == null); }
        }

        public Graphics g {
            get { return _g; }
            private set { _g = value; }
        }

        /// <summary>
        /// Paints one full frame. If there is no option, nothing is drawn; if layout fails, only
        /// the background is filled. Hooks run in the order init, title, context, finish, then the
        /// scales are drawn over the content.
        /// </summary>
        public void Draw(Graphics graphics) {
            if (opt == null) return;
            g = graphics;//获取GDI+绘图对象
            // A control that has a parent supplies its client area; otherwise dskRC keeps whatever
            // area the caller set before the call.
            if (ctrl != null && ctrl.Parent != null) dskRC = ctrl.ClientRectangle;
            sb.Color = opt.backColor;
            g.FillRectangle(sb, dskRC);
            if (!drawEvrmPrep()) return;
            draw_init();
            // Saves the incoming clip so plot content drawn by draw_context stays inside frmRC,
            // and the margins can still be drawn afterwards.
            RectangleF rcf = g.ClipBounds;        //客户剪切区
            draw_title();
            g.SetClip(frmRC);
            draw_context();
            g.SetClip(rcf);
            draw_finish();
            drawScale();
            // Repaints the last cursor readout and any zoom rectangle so they survive a full
            // repaint; sb still holds frmColor from drawScale.
            if (showMsLgValue) {
                drawScalingRect();
                g.DrawString(strMsLgV, opt.font, sb, rcMsLgV, sfMsLgValue);
            }
        }
        protected virtual void draw_init() {
        }
        protected virtual void draw_title() {
        }
        protected virtual void draw_context() {

        }
        protected virtual void draw_finish() {

        }
        /// <summary>
        /// Draws the dashed zoom rectangle only while a drag is large enough to count as Scaling;
        /// the pen is created on first use.
        /// </summary>
        protected virtual void drawScalingRect() {
            if (penScaling == null) {
                penScaling = new Pen(Color.Black);
                penScaling.DashStyle = DashStyle.DashDot;
            }
            if (Scaling) {
                penScaling.Color = this.frmColor;
                g.DrawRectangle(penScaling, rcMsScaling);
            }
        }
  
		/// <summary>
		/// Picks decimals by span: an X span of 50 gives "0.0"; Y and Z add one more decimal place
		/// below 1.
		/// </summary>
		protected virtual void valueFmt(){
			if(disLg.X<10)     fmtX="0.00";
			else if(disLg.X<100)  fmtX="0.0";
			else                 fmtX="0";
			if(disLg.Y<1)     fmtY="0.000";
			else if(disLg.Y<10)  fmtY="0.00";
			else if(disLg.Y<100) fmtY="0.0";
			else                fmtY="0";
	
			if(disLg.Z<1)     fmtZ="0.000";
			else if(disLg.Z<10)  fmtZ="0.00";
			else if(disLg.Z<100) fmtZ="0.0";
			else                fmtZ="0";
		}

        /// <summary>
        /// Lays out the plot box and scale factors for the current view; returns false, which stops
        /// Draw, when there is no view or the box would be 70x50 pixels or smaller.
        /// </summary>
        protected virtual bool drawEvrmPrep() {
			disLg = disChain.Current;
			if(disLg==null)return false;
            // Must run before the layout below, because it can zero the Z range and that decides
            // whether a right margin is reserved.
            aux_disLg_z();
			valueFmt();

            //--------开始计算-------
            frmRC = dskRC;                              //客户区Rectangle→画框Rectangle

            // Only the height of this sample text is used, as the text line height.
            SizeF szf = g.MeasureString("世界爱你", opt.font);
            txtHeight = Convert.ToInt32(szf.Height);
            // Vertical margin total: two text lines plus 3 pixels. Half of it goes above the box
            // and one and a half below for tick labels and the X title; with a text height of 15,
            // by is 33, so the top grows by 16 and the height shrinks by 49.
            int by = Convert.ToInt32(szf.Height * 2 + 5 - 2);//xScale//	
            string sMaxYscale = ((disLg.yFrom + disLg.yTo) * (float)0.5).ToString(fmtY);
            //最大的Yscale	
            sMaxYscale = "-00.00";
            // The left margin is the width of the sample text in sMaxYscale, plus one text height
            // for the rotated Y title, plus 5 pixels.
            SizeF szYscale = g.MeasureString(sMaxYscale, opt.font);
            int bY = Convert.ToInt32(szf.Height + szYscale.Width + 5); //yScale//	
            int bz = Convert.ToInt32(szf.Height);
            SizeF sz;
            // Assignment inside the condition: drawZ records whether a Z range exists; the right
            // margin is then sized from a label sample built from the Z range.
            if (drawZ = (disLg.Z > 0)) {
                sz = g.MeasureString(
                    ((disLg.zFrom + disLg.zTo) * (float)0.8).ToString(fmtZ),
                    opt.font);
                bz = Convert.ToInt32(szf.Height + sz.Width + 5);//zScale
            }
            if (disLg.Y <= 0) bY = Convert.ToInt32(szf.Height);//无Y

            frmRC.X += bY;
            frmRC.Y += by / 2;
            frmRC.Width -= (bY + bz);
            frmRC.Height -= (by + by / 2);

            // Returning false here leaves fX/fY/fZ from the previous draw unchanged.
            if (frmRC.Width <= 70 || frmRC.Height <= 50)
                return false;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Pixels per unit; for example a 500-pixel box over an X span of 10 gives fX = 50.
            fX = frmRC.Width / disLg.X;
            fY = frmRC.Height / disLg.Y;
            fZ = frmRC.Height / disLg.Z;

            return true;
        }

        /// <summary>
        /// Draws the border, then for each axis the ticks and labels, then the axis title and unit
        /// text. An axis is skipped when its rounded step is not positive.
        /// </summary>
        protected virtual void drawScale() {
            SizeF size;
			float lgDx=disLg.X/xNum;
			float lgDy=disLg.Y/yNum;
			float lgDz=disLg.Z/zNum;
			adjust_to125(ref lgDx);
			adjust_to125(ref lgDy);
			adjust_to125(ref lgDz);

            sb.Color = pen.Color = frmColor;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            g.DrawRectangle(pen, frmRC);
            float value=0;

            float f = 0;
            if (lgDx > 0) {
                f = 0;
                // Starts at the largest step multiple not above xTo and walks down until
                // drawScaleX reports the value out of range, then walks up from one step above.
                // With xFrom 0, xTo 7 and step 1, ticks 7 down to 0 are drawn, and 8 stops the
                // upward walk at once.
                f = (float)(Math.Floor((double)disLg.xTo / lgDx) * lgDx);
                value = f;
                while (drawScaleX(value)) value -= lgDx;
                value = f + lgDx;
                while (drawScaleX(value)) value += lgDx;
                size = g.MeasureString(txtX, opt.font);
                // The X title is centred at the bottom of the whole area, and the unit is
                // right-aligned on the same line.
                float yTitle = dskRC.Height - size.Height - 0;
                g.DrawString(txtX, opt.font, sb, dskRC.Left + (dskRC.Width - size.Width) / 2, dskRC.Top + yTitle);
                size = g.MeasureString(unitX, opt.font);
                g.DrawString(unitX, opt.font, sb, dskRC.Right - size.Width - 2, dskRC.Top + yTitle);
            }

            if (lgDy > 0) {
                f = 0;
                f = (float)(Math.Floor((double)disLg.yTo / lgDy) * lgDy);
                value = f;
                while (drawScaleY(value, true)) value -= lgDy;
                value = f + lgDy;
                while (drawScaleY(value, true)) value += lgDy;
                size = g.MeasureString(txtY, opt.font);
                Matrix mtxOld = g.Transform;
                // Moves the origin to the left edge and down by half the text width past the
                // middle, then rotates -90 degrees, so the Y title reads bottom to top centred on
                // the height.
                g.TranslateTransform(dskRC.Left, dskRC.Top + (dskRC.Height + size.Width) / 2);
                g.RotateTransform(-90);
                g.DrawString(txtY, opt.font, sb, new PointF(0, 0));
                g.ResetTransform();
                // Puts back the saved transform so later drawing is not rotated.
                g.Transform = mtxOld;
                size = g.MeasureString(unitY, opt.font);
                g.DrawString(unitY, opt.font, sb, dskRC.Left + 1, dskRC.Top + 1);
            }

            if (drawZ && lgDz > 0) {
                f = 0;
                f = (float)(Math.Floor((double)disLg.zTo / lgDz) * lgDz);
                value = f;
                while (drawScaleZ(value)) value -= lgDz;
                value = f + lgDz;
                while (drawScaleZ(value)) value += lgDz;

                size = g.MeasureString(txtZ, opt.font);
                Matrix mtxOld = g.Transform;
                // Same rotated-title placement as Y, against the right edge; the Z unit goes in
                // the top-right corner.
                g.TranslateTransform(dskRC.Right - size.Height - 0, dskRC.Top + (dskRC.Height + size.Width) / 2);
                g.RotateTransform(-90);
                g.DrawString(txtZ, opt.font, sb, new PointF(0, 0));
                g.ResetTransform();
                g.Transform = mtxOld;
                size = g.MeasureString(unitZ, opt.font);
                g.DrawString(unitZ, opt.font, sb, dskRC.Right - size.Width - 2, dskRC.Top + 1);
            }
        }
        /// <summary>
        /// Rounds a positive step to 1, 2 or 5 times a power of ten; NaN, zero and negative values
        /// are left as they are. For example 0.37 becomes 3.7 with base 0.1, then 5, giving 0.5; 23
        /// becomes 2.3 with base 10, giving 20.
        /// </summary>
        private void adjust_to125(ref float value) {
            if (float.IsNaN(value) || value <= 0) return;
            float baseValue = 1;
            while (value >= 10) {
				value=value/10;
				baseValue*=10;
			}
            while (value < 1) {
				value=value*10;
				baseValue/=10;
			}
            // The cut-offs 1.5, 3.5 and 7.5 choose the nearest nice mantissa; 7.5 and above rounds
            // up to 10.
            if (value < 1.5) value = 1;
            else if (value < 3.5) value = 2;
            else if (value < 7.5) value = 5;
            else value = 10;
			value*=baseValue;
        }
        /// <summary>
        /// Returns false when the value is outside the X range, which is what ends the tick loops
        /// in drawScale. Otherwise draws a tick down from the bottom edge, an optional dotted grid
        /// line, and a label centred under the tick.
        /// </summary>
        private bool drawScaleX(float value) {
            if (value < disLg.xFrom - minimal || value > disLg.xTo + minimal)
                return false;
            PointF pt = new PointF(value, 0);
            PointF point = lgToScr(pt, true);
            // Only the X mapping matters, so the tick is pinned to the box bottom whatever Y would
            // give.
            point.Y = frmRC.Bottom;
            PointF ptY = point;
            ptY.Y += markLength;
            pen.DashStyle = DashStyle.Solid;
            g.DrawLine(pen, point, ptY);
            if (opt.grid) {
                pen.DashStyle = DashStyle.Dot;
                // The grid line is kept 3 pixels clear of the bottom and top edges.
                g.DrawLine(pen, point.X, point.Y - 3, point.X, frmRC.Top + 3);
            }
            PointF pf = ptY;
			string s=value.ToString(fmtX);
            SizeF sf = g.MeasureString(s, opt.font);
            pf.X -= sf.Width / 2;
            g.DrawString(s, opt.font, sb, pf);
            return true;
        }
        /// <summary>
        /// Same contract as drawScaleX for the left axis; with draw false it only checks the range.
        /// </summary>
        private bool drawScaleY(float value, bool draw) {
            if (value < disLg.yFrom - minimal || value > disLg.yTo + minimal)
                return false;
            else if (!draw) return true;
            PointF pt = new PointF(0, value);
            PointF point = lgToScr(pt, true);
            point.X = frmRC.Left;
            PointF ptX = point;
            ptX.X -= markLength;
            pen.DashStyle = DashStyle.Solid;
            g.DrawLine(pen, point, ptX);
            if (opt.grid) {
                pen.DashStyle = DashStyle.Dot;
                g.DrawLine(pen, point.X + 3, point.Y, frmRC.Right - 2, point.Y);
            }
            PointF pf = ptX;
			string s=value.ToString(fmtY);
            SizeF sf = g.MeasureString(s, opt.font);
            // When a Y unit is shown at the top left, labels within 0.7 text heights of the top
            // edge are skipped so they do not overlap it.
            if (unitY=="" || (unitY!="" && pf.Y > frmRC.Top + sf.Height *(float)0.7)) {
                // Right-aligns the label against the tick end and centres it on the tick
                // vertically.
                pf.X -= sf.Width;
                pf.Y -= sf.Height / 2;
                g.DrawString(s, opt.font, sb, pf);
            }
            return true;
        }
        /// <summary>
        /// Right-axis ticks use the Z mapping and draw no grid. The pen keeps the dash style of the
        /// last Y tick drawn, and labels are skipped near the top under the same rule as Y.
        /// </summary>
        private bool drawScaleZ(float value) {
            if (value < disLg.zFrom - minimal || value > disLg.zTo + minimal)
                return false;
            PointF pt = new PointF(0, value);
            PointF point = lgToScr(pt, false);
            point.X = frmRC.Right;
            PointF ptX = point;
            ptX.X += markLength;

            g.DrawLine(pen, point, ptX);
            PointF pf = ptX;
			string s=value.ToString(fmtZ);
            SizeF sf = g.MeasureString(s, opt.font);
            if (unitZ == "" || (unitZ != "" && pf.Y > frmRC.Top + sf.Height * (float)0.7)) {
                pf.Y -= sf.Height / 2;
                g.DrawString(s, opt.font, sb, pf);
            }
            return true;
        }

        /// <summary>
        /// Inverse of lgToScr: the pixel offset from the box's left and bottom edges is divided by
        /// the scale factor. The vertical offset is negated because screen y grows downward; the
        /// flag picks the Y or Z axis.
        /// </summary>
        public PointF scrToLg(System.Drawing.Point ptScr, bool isXY) { //（transfer）从客户区到逻辑
            PointF ptLg = new PointF();//（09.5.21）→xy//
            ptLg.X = disLg.xFrom + (ptScr.X - frmRC.Left) / fX;
            if (isXY) ptLg.Y = disLg.yFrom + -(ptScr.Y - frmRC.Bottom) / fY;
            else ptLg.Y = disLg.zFrom + -(ptScr.Y - frmRC.Bottom) / fZ;
            return ptLg;
        }
        /// <summary>
        /// Converts pixel lengths with no origin and no sign flip, so a downward drag gives a
        /// positive height; callers flip the sign where needed.
        /// </summary>
        public System.Drawing.SizeF scrToLg(System.Drawing.Size szScr, bool isXY) { //从客户区到逻辑
            SizeF szLg = new SizeF();
            szLg.Width = szScr.Width / fX;
            if (isXY) szLg.Height = szScr.Height / fY;
            else szLg.Height = szScr.Height / fZ;
            return szLg;
        }

        // WinForm调用
        public virtual void MouseClick(object sender, MouseEventArgs e) { 
        }
        /// <summary>
        /// Steps back to the previous view unless the cursor is Hand. Only the chain index changes;
        /// the next paint picks up the view.
        /// </summary>
        public virtual void MouseDoubleClick (object sender, MouseEventArgs e) {
            if (ctrl.Cursor == Cursors.Hand) return;
            if (disChain.HasPrev) {
                disChain.No--;
                ctrl.Invalidate();
            }
        }
        public virtual void MouseEnter(object sender, EventArgs e) {
        }
        public virtual void MouseDown(object sender, MouseEventArgs e) {
            ptMsDown = e.Location;					//mouseDown记录下来
        }
        /// <summary>
        /// Updates the readout on every move. A left drag with the default cursor grows the zoom
        /// rectangle from the press point, and a right drag pans.
        /// </summary>
        public virtual void MouseMove(object sender, MouseEventArgs e) {
            ptMsMove = e.Location;
            if (showMsLgValue) DrawMsLgValue();

            //(1)移动范囲
            if (move_scale && ctrl.Cursor == Cursors.Default && e.Button == MouseButtons.Left) {
                rcMsScaling.X = Math.Min(ptMsDown.X, e.X);
                rcMsScaling.Y = Math.Min(ptMsDown.Y, e.Y);
                rcMsScaling.Width = Math.Abs(ptMsDown.X - e.X);
                rcMsScaling.Height = Math.Abs(ptMsDown.Y - e.Y);
                // Scaling turns on only when both sides reach 5 pixels, so a plain click does not
                // zoom.
                Scaling = (rcMsScaling.Width >= 5 && rcMsScaling.Height >= 5);
                ctrl.Invalidate();
            }

            //(2)往角落移動EDX
            if (move_scale && ctrl.Cursor == Cursors.Default && e.Button == MouseButtons.Right) {
                // The first right-drag move pushes a copy of the current view, so panning never
                // changes the entry it started from and a double click can return to it.
                if (!Moving) {
                    dlMovingBegin = disChain.Current.Clone();
                    disChain.Append(dlMovingBegin.Clone(), true);
                    Moving = true;
                } else {
                    SizeF szf = scrToLg(
                        new Size(ptMsDown.X - e.X, e.Y - ptMsDown.Y), true);
                    DisLg dl = dlMovingBegin.Clone();
                    dl.Offset(szf.Width, szf.Height);
                    disChain.Replace(dl, true);
                    ctrl.Invalidate();
                }
            }
        }
        /// <summary>
        /// Ends a drag. A zoom dragged to the left picks a reset view from the factories (Alt picks
        /// DisLgAll1st, Ctrl picks DisLgAll2th, otherwise DisLgCur1st). A zoom dragged to the right
        /// zooms into the rectangle. Both flags are then cleared.
        /// </summary>
        public virtual void MouseUp(object sender, MouseEventArgs e) {
            if (Scaling) {							//常规范囲設定……………………………………	
                DisLg dl = null;
                //（1）reset							
                if (e.X < ptMsDown.X) {				
                    if (Control.ModifierKeys == Keys.Alt)			dl = DisLgAll1st();
                    else if (Control.ModifierKeys == Keys.Control)	dl = DisLgAll2th();		
                    else											dl = DisLgCur1st();
                }
                //（2）缩小显示							
                if (e.X > ptMsDown.X) {						  	
                    // The rectangle's top-left corner gives xFrom and the larger Y value; the
                    // bottom-right corner gives xTo and the smaller Y value. The view's Z range is
                    // left as it is.
                    PointF ptLgLT = scrToLg(rcMsScaling.Location, true);		//位置设定：右-左	
                    PointF ptLgRB = scrToLg(new Point(rcMsScaling.Right, rcMsScaling.Bottom), true);      //位置设定：右-左	

                    dl = disChain.Current.Clone();
                    dl.xFrom = ptLgLT.X; dl.xTo = ptLgRB.X;		//范囲設定：X方向	
                    dl.yFrom = ptLgRB.Y; dl.yTo = ptLgLT.Y;		//范囲設定：Y方向	
                }
                disChain.Append(dl);
            }
            Scaling = Moving = false;
            ctrl.Invalidate();
        }
        /// <summary>
        /// The cached control Graphics belongs to the old size, so it is disposed and recreated. If
        /// the control cannot take focus it stays null until DrawMsLgValue creates one.
        /// </summary>
        public void SizeChanged(object sender, EventArgs e) {
            if (gCtrl != null) {
                gCtrl.Dispose();
                gCtrl = null;
            }
            if (!ctrl.CanFocus) return;
            gCtrl = Graphics.FromHwnd(ctrl.Handle);
            ctrl.Invalidate();
        }
        public void Paint(object sender, PaintEventArgs e) {
            Draw(e.Graphics);
        }

        // Draw子函数-----------------------------------------------
        public void Reset_gCtrl() {
            if (gCtrl != null) gCtrl.Dispose();
            gCtrl = null;
        }

        /// <summary>
        /// Draws the cursor readout straight onto the control through an off-screen bitmap, without
        /// a full repaint. Returns false when there is nothing to draw or the text has not changed.
        /// </summary>
        protected virtual bool DrawMsLgValue() {
            if (disLg == null) return false;

            // 1.gCtrl→信息绘制
            if (gCtrl == null) gCtrl = Graphics.FromHwnd(ctrl.Handle);
            if (gCtrl == null) return false;

            //StringFormat sfont
            if (sfMsLgValue == null) {
                sfMsLgValue = new System.Drawing.StringFormat();
                sfMsLgValue.Alignment = System.Drawing.StringAlignment.Far;
                sfMsLgValue.LineAlignment = System.Drawing.StringAlignment.Center;
                sfMsLgValue.FormatFlags |= System.Drawing.StringFormatFlags.NoWrap;
            }

            // Uses the Y axis mapping. A zero scale factor makes the division infinite, and that
            // position is rejected.
            PointF lg = scrToLg(ptMsMove, true);
            if (float.IsInfinity(lg.X) || float.IsInfinity(lg.Y))
                return false;

            // Outside the plot box the text is empty, which clears the previous readout.
            string strInfo = (frmRC.Contains(ptMsMove))
                ? lg.Y.ToString(fmtY) + " " + unitY + ", " + lg.X.ToString(fmtX) + " " + unitX
                : "";

            if (prinolio.g.TEST_MOUSE_DOT) adjust_msinfo(ref strInfo);

            // strMsLgV holds the last text drawn; matching text skips the redraw and avoids
            // flicker.
            if (strInfo == strMsLgV) return false;

            SizeF size = gCtrl.MeasureString(strInfo, opt.font);
            rcMsLgV.Width = Convert.ToInt32(size.Width + 30);
            rcMsLgV.Height = Convert.ToInt32(size.Height + 1);
            // Places the readout above the box's top-right corner, 20 pixels in from the right
            // edge and 1 pixel above the top.
            rcMsLgV.X = frmRC.Right - rcMsLgV.Width - 20;	            //右上角EDX
            rcMsLgV.Y = frmRC.Top - rcMsLgV.Height - 1;
            if (rcMsLgV.Width != bmpMsLgV.Width || rcMsLgV.Height != bmpMsLgV.Height) {
                if (bmpMsLgV != null) bmpMsLgV.Dispose();
                bmpMsLgV = new System.Drawing.Bitmap(rcMsLgV.Width, rcMsLgV.Height);
            }
            Graphics g = System.Drawing.Graphics.FromImage(bmpMsLgV);
            sb.Color = opt.backColor;
            rcBmpMsLgV.Width = rcMsLgV.Width;
            rcBmpMsLgV.Height = rcMsLgV.Height;
            g.FillRectangle(sb, rcBmpMsLgV);
            sb.Color = this.frmColor;
            // Stores the new text in strMsLgV as it draws, so Draw can repaint the same readout
            // later.
            g.DrawString(strMsLgV = strInfo, opt.font, sb, rcBmpMsLgV, sfMsLgValue);
            g.Dispose();

            try {
                gCtrl.DrawImage(bmpMsLgV, rcMsLgV.Location);
            } catch {
                gCtrl = null;
            }
            return true;
        }
        protected virtual void adjust_msinfo(ref string message) {
        }



        // (6) 应用接口--------------------------------
        public virtual DisLg DisLgCur1st() { return null; }
        public virtual DisLg DisLgCur2th() { return null; }
        public virtual DisLg DisLgAll1st() { return null; }
        public virtual DisLg DisLgAll2th() { return null; }

        /// <summary>
        /// Points must already be screen coordinates; any exception from GDI+ is swallowed.
        /// </summary>
        public void DrawLines(Color color, PointF[] pts, DashStyle style) {
            if (pts == null || pts.Length < 2) return;
            pen.Color = color;
            pen.DashStyle = style;
            try {
                g.DrawLines(pen, pts);
            } catch { }
        }
        /// <summary>
        /// Converts the caller's array from logical to screen coordinates in place before drawing,
        /// so the caller's values are changed.
        /// </summary>
        public void DrawLines2(Color color, PointF[] pts, DashStyle style) {
            if (pts == null || pts.Length < 2) return;
            for (int i = 0; i < pts.Length; i++)
                pts[i] = lgToScr(pts[i], true);
            DrawLines(color, pts, style);
        }
        /// <summary>
        /// Fills with a 20 percent hatch in color on the background colour; points are used as
        /// screen coordinates without conversion.
        /// </summary>
        public void DrawShadow(Color color, PointF[] pts) {
            if (hb.ForegroundColor != color || hb.BackgroundColor != opt.backColor)
                hb = new HatchBrush(HatchStyle.Percent20, color, opt.backColor);
            g.FillPolygon(hb, pts);
        }
        public void DrawLine(Color color, DashStyle style,
            PointF pt1, PointF pt2) {
            pen.Color = color;
            pen.DashStyle = style;
            g.DrawLine(pen, lgToScr(pt1, true), lgToScr(pt2, true));
        }
        /// <summary>
        /// 画.正上 .下 .X->Y -   -   O   *
        /// </summary>
        /// <param name="positive">outer</param>
        /// <param name="lg"></param>
        /// <param name="color"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public PointF DrawMark(bool positive, PointF lg, Color color,
            int style) {
            PointF ptTop = lgToScr(lg, true);
            PointF ptBottom = ptTop;
            if (style == -1) if (positive) ptBottom.Y -= markLength;
                 else ptBottom.Y += markLength;
            if (style == 1) if (positive) ptBottom.Y += markLength;
                else ptBottom.Y -= markLength;
            if (style == 0) if (positive) ptBottom.Y -= markLength;
                else ptBottom.Y += markLength;
            pen.Color = color;
            pen.DashStyle = DashStyle.Solid;
            if (ctrl != null && style == 2) {			//画叉（2）
                // The cross is drawn as one diagonal from -2,-2 to +2,+2; the shifted points then
                // form the other diagonal, drawn by the final DrawLine.
                ptTop.X -= 2; ptTop.Y -= 2;
                ptBottom.X += 2; ptBottom.Y += 2;
                g.DrawLine(pen, ptTop, ptBottom);
                ptTop.Y += 4; ptBottom.Y -= 4;
           }
            if (style == 4) {							//画o（4）
                PointF pt = ptTop;
                pt.X -= 4; pt.Y -= 4;
                g.DrawEllipse(pen, pt.X, pt.Y, 8, 8);
                return pt;
            }
            if (style == 5) {							//画()（5）	
                pen.DashStyle = DashStyle.Dot;
                int k = 20;
                ptTop.Y -= k;							//得到位置
                ptBottom.Y += k;
            }
            if (style == 6) {							//画o（6）	
                pen.DashStyle = DashStyle.Dot;
                int k = 5 + 5;
                ptTop.X -= k; ptTop.Y -= k;
                g.DrawEllipse(pen, ptTop.X, ptTop.Y, k + k, k + k);
                return ptTop;
            }
            if (style == 7) {							//画o（7）	
                int k = 10;
                ptTop.X -= k; ptTop.Y -= k;
                g.DrawEllipse(pen, ptTop.X, ptTop.Y, k + k, k + k);
                return ptTop;
            }
            g.DrawLine(pen, ptTop, ptBottom);
            return ptBottom;
        }
        /// <summary>
        /// 画文字
        /// </summary>
        /// <param name="text"></param>
        /// <param name="pos">Horz：(向上为负）</param>
        /// <param name="color"></param>
        /// <param name="top"></param>
        /// <param name="horz"></param>
        /// <returns></returns>
        public bool DrawString(string text, ref PointF pos, Color color,
            bool top, bool horz) {
            float x = pos.X;
            SizeF size = g.MeasureString(text, opt.font);
            float f = size.Height - 2;
            sb.Color = color;
            Matrix mtxOld = null;
            if (horz) {
                pos.X -= (size.Width / 2) - 1;
                if (top) pos.Y -= f;
            } else {
                mtxOld = g.Transform;
                g.TranslateTransform(pos.X, pos.Y);
                g.RotateTransform(-90);
                PointF ptF = new PointF(-2, -f / 2);
                if (!top) ptF.X = 2 - size.Width;
                g.DrawString(text, opt.font, sb, ptF);
            }
            if (horz) {
                if (horz) g.DrawString(text, opt.font, sb, pos);
                if (!top) pos.Y += f;
                pos.X = x;
            } else {
                g.ResetTransform(); g.Transform = mtxOld;
                f = size.Width - 2;
                pos.Y += (top ? -f : f);
            }
            return true;
        }

        /// <summary>
        /// Centres the text on the point both ways, using a lazily created centre-aligned format.
        /// </summary>
        public void DrawString(string text, PointF center, Color color) {
            SizeF size = g.MeasureString(text, opt.font);
            sb.Color = color;
            if (sf == null) {
                sf = new System.Drawing.StringFormat();
                sf.Alignment = System.Drawing.StringAlignment.Center;
            }
            float x = center.X;
            float y = center.Y - size.Height / 2;
            g.DrawString(text, opt.font, sb, x, y, sf);
        }
        /// <summary>
        /// Draws black text whose bottom edge sits at the given y.
        /// </summary>
        public void DrawString(string text, float x, float bottom) {
            SizeF size = g.MeasureString(text, opt.font);
            sb.Color = Color.Black;
            g.DrawString(text, opt.font, sb, x, bottom - size.Height);
        }
        public void DrawStringL(string text, PointF pos, Color color) {
            sb.Color = color;
            g.DrawString(text, opt.font, sb, pos);
        }
        public void FillPolygon(Color color, PointF[] points) {
            sb.Color = color;
            g.FillPolygon(sb, points);
        }
        public void FillRectangles(Color color, params RectangleF[] rcs) {
            sb.Color = color;
            g.FillRectangles(sb, rcs);
        }
        public void DrawRectangles(Color color, params RectangleF[] rcs) {
            pen.Color = color;
            g.DrawRectangles(pen, rcs);
        }
        /// <summary>
        /// Draws the top and bottom edges of the parallelogram as dash-dot-dot lines in the pen's
        /// current colour, after shifting all four corners by xOffset in logical X.
        /// </summary>
        public void DrawParallel(Parallel parallel, float xOffset) {
            if (parallel == null) return;
            PointF pf = parallel.UL;
            pf.X += xOffset;
            PointF ul = lgToScr(pf, true);
            pf = parallel.UR;
            pf.X += xOffset;
            PointF ur = lgToScr(pf, true);
            pf = parallel.DL;
            pf.X += xOffset;
            PointF dl = lgToScr(pf, true);
            pf = parallel.DR;
            pf.X += xOffset;
            PointF dr = lgToScr(pf, true);
            pen.DashStyle = DashStyle.DashDotDot;
            g.DrawLine(pen, ul, ur);
            g.DrawLine(pen, dl, dr);
        }
        // 低频辅助区绘制方式设置-------------------------
        public string SetAuxStyle(bool change) {
            if (change) auxStyle = auxStyle + 1;
            if (!((int)auxStyle < Enum.GetValues(typeof(AuxStyle)).Length))
                auxStyle = AuxStyle.None;

            string str = "?";
            switch (auxStyle) {
                case AuxStyle.None: str = "<    >"; break;
                case AuxStyle.icGradient: str = prinolio.myTxt.Prinolio.icGradient; break;
                case AuxStyle.icFlowRate: str = prinolio.myTxt.Prinolio.icFlowRate; break;
                case AuxStyle.icProgTemp: str = prinolio.myTxt.Prinolio.icProgTemp; break;
                case AuxStyle.icProgWave: str = prinolio.myTxt.Prinolio.icProgWave; break;

                case AuxStyle.Pressure: str = prinolio.myTxt.Prinolio.Pressure; break;
                case AuxStyle.FlowRate: str = prinolio.myTxt.Prinolio.FlowRate; break;
                case AuxStyle.Temperature: str = prinolio.myTxt.Prinolio.Temperature; break;
            }
            return str;
        }
        /// <summary>
        /// Runs on every draw before layout. None zeroes the Z range on the chain's current view
        /// object, which turns off the right scale through drawZ. The other styles only set the Z
        /// title and unit.
        /// </summary>
        protected virtual void aux_disLg_z() {
            switch (auxStyle) {
                case AuxStyle.None:
                    disLg.zTo = 0;
                    disLg.zFrom = 0;
                    break;
                case AuxStyle.icGradient:
                    this.txtZ = "Gradient"; unitZ = "[%]";
                    break;
                case AuxStyle.icFlowRate:
                    this.txtZ = "FlowRate"; unitZ = "[mL/min]";
                    break;
                case AuxStyle.icProgTemp:
                    this.txtZ = "Temperature"; unitZ = "[C]";
                    break;
                case AuxStyle.icProgWave:
                    this.txtZ = "Wave"; unitZ = "[nm]";
                    break;
                case AuxStyle.Pressure:
                    txtZ = "Pressure"; unitZ = "[psi]";
                    break;
                case AuxStyle.FlowRate:
                    txtZ = "FlowRate"; unitZ = "[mL/min]";
                    break;
                case AuxStyle.Temperature:
                    txtZ = "Temperature";unitZ = "[C]";
                    break;
            }
        }
    }


} //prinolio.display
