/*
 * Draws a line chart on a user control. The Curves setter finds the largest X and Y over all
 * points. Each paint then moves the origin to the lower left and draws the title, axes and curves
 * scaled against those maxima, plus an optional marker line at LineByX. GetActualPointF is where
 * data values become pixels, and the plot size it uses is recomputed at the start of every paint.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;
using log4net;
using Dalvanix.Ctrl;

namespace Dalvanix.Ctrl
{
    public partial class Coordinate : UserControl
    {
        #region 日志
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>
        /// Plot area in pixels, refreshed on each paint: 60 pixels narrower and 50 shorter than the
        /// control.
        /// </summary>
        float width; float height;

        public string TextX { get; set; }
        public string TextY { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// 填充曲线下面的区域
        /// </summary>
        public bool Fill { get; set; }

        private float lineByX = 0f;
        /// <summary>
        /// X value, in data units, where the marker line is drawn; assigning it repaints the
        /// control, so a timer can move the line just by setting it.
        /// </summary>
        public float LineByX
        {
            get { return lineByX; }
            set { lineByX = value; this.Invalidate(); }
        }

        public bool DrawLineByX { get; set; }

        public Color ClrLineByX { get; set; }

        /// <summary>
        /// 绘制与曲线转折处X，Y垂直的虚线
        /// </summary>
        public bool DrawVLine { get; set; }

        #region 曲线集

        /// <summary>
        /// Setting this recomputes maxX and maxY; adding points to the list afterwards leaves the
        /// scale unchanged until the property is assigned again.
        /// </summary>
        private List<CoordiCurve> curves;
        public List<CoordiCurve> Curves
        {
            get { return curves; }
            set
            {
                curves = value;
                SetMaxXY();
            }
        }

        /// <summary>
        /// Largest X and Y over all curve points; they map to the right and top edges of the plot,
        /// and a zero value collapses that axis.
        /// </summary>
        private float maxX = 0f;
        private float maxY = 0f;
        #endregion

        public Coordinate()
        {
            InitializeComponent();

            // Painting goes to an off-screen buffer first, so frequent repaints from LineByX
            // changes do not flicker.
            DoubleBuffered = true;
            label1.Text = "";
            DrawLineByX = false;
            DrawVLine = true;
            ClrLineByX = Color.Red;
        }

        private void Coordinate_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // After this translation the origin sits 30 pixels from the left and 20 above the
            // bottom, so drawing upward needs negative Y.
            g.TranslateTransform(30, Height - 20, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            height = this.Height - 50;
            width = this.Width - 60;

            // At y = -(height + 30) the title lands on the control's top edge, because the
            // translation added Height - 20.
            g.DrawString(Title, new Font("宋体", 10), Brushes.Black, new PointF(width / 3, -(height + 30)));
            DrawXY(g);
            if (Curves != null)
                DrawCurves(g);

            if (DrawLineByX)
            {
                label1.Location = new Point((int)width - 10, 0);
                label1.Text = LineByX + " " + TextX;

                // The marker spans from the X axis up to the largest Y value of the data.
                g.DrawLine(new Pen(new SolidBrush(ClrLineByX)), GetActualPointF(new PointF(LineByX, 0))
                    , GetActualPointF(new PointF(LineByX, maxY)));
            }
        }

        private void DrawXY(Graphics g)
        {
            PointF ptYTop = new PointF(0, -height);
            PointF ptOrigin = new PointF(0, 0);
            PointF ptXRight = new PointF(width, 0);

            PointF[] ptXYLine = new PointF[3] { ptYTop, ptOrigin, ptXRight };
            g.DrawLines(Pens.Black, ptXYLine);

            g.DrawString(TextX, new Font("宋体", 10), Brushes.Black, new PointF(ptXRight.X, ptXRight.Y-10));
            g.DrawString(TextY, new Font("宋体", 10), Brushes.Black, new PointF(ptYTop.X-10, ptYTop.Y-20));
        }

        private void DrawCurves(Graphics g)
        {
            // Curve names are laid out left to right above the plot, each shifted by its measured
            // text width plus 5 pixels.
            PointF ptCurveName = new PointF(50, -(height + 20));

            Pen dashPen = new Pen(Brushes.Black);
            dashPen.DashStyle = DashStyle.Custom;
            dashPen.DashPattern = new float[2] { 4, 8 };

            //填充
            PointF[] lastPath = null;

            List<PointF[]> paths = new List<PointF[]>();
            for (int n = 0; n < curves.Count; n++)
            {
                CoordiCurve curve = curves[n];

                //绘制曲线名称
                float width = g.MeasureString(curve.Name, new Font("宋体", 10)).Width;
                g.DrawString(curve.Name, new Font("宋体", 10), new SolidBrush(curve.Color), ptCurveName);
                ptCurveName = new PointF(ptCurveName.X + width + 5, ptCurveName.Y);

                if (curve.Pairs.Count > 0)
                {
                    PointF[] path = new PointF[curve.Pairs.Count];
                    for (int m = 0; m < curve.Pairs.Count; m++)
                    {
                        // Each point is labelled with its X value just below the axis and its Y
                        // value left of the Y axis, at its pixel position.
                        path[m] = GetActualPointF(curve.Pairs[m]);
                        float PactualX = path[m].X; float PactualY = path[m].Y;
                        g.DrawString(curve.Pairs[m].X.ToString(), new Font("宋体", 10), Brushes.Black, new PointF(PactualX, 2));
                        g.DrawString(curve.Pairs[m].Y.ToString(), new Font("宋体", 10), Brushes.Black, new PointF(-30, PactualY-5));
                    }
                    paths.Add(path);

                    if (Fill)
                    {
                        // The first filled curve is closed against the X axis, from the origin to
                        // maxX.
                        if (lastPath == null)
                            lastPath = new PointF[2] { new PointF(0f, 0f), GetActualPointF(new PointF(maxX, 0f)) };

                        List<PointF> lpsTmp = new List<PointF>();
                        lpsTmp.AddRange(path);
                        // Appending the previous path in reverse makes the polygon run out along
                        // this curve and back along the one before, so each curve fills the band
                        // between itself and its predecessor without the outline crossing.
                        for(int i=0;i<lastPath.Length;i++)
                            lpsTmp.Add(lastPath[lastPath.Length-i-1]);

                        g.FillPolygon(new SolidBrush(curve.Color), lpsTmp.ToArray());

                        lastPath = path;
                    }
                    else
                        g.DrawLines(new Pen(new SolidBrush(curve.Color)), path);
                }
            }

            //绘制虚线
            if (DrawVLine)
            {
                // Every vertex gets a vertical dash line up to the top of the plot and a
                // horizontal one across to the right edge, each starting 2 pixels past its axis.
                for (int n = 0; n < paths.Count; n++)
                {
                    for (int m = 0; m < paths[n].Length; m++)
                    {                        
                        float PactualX = paths[n][m].X; float PactualY = paths[n][m].Y;
                        g.DrawLine(dashPen, new PointF(PactualX, 2), new PointF(PactualX, -height));
                        g.DrawLine(dashPen, new PointF(-2, PactualY), new PointF(width, PactualY));                        
                    }
                }                
            }

        }

        /// <summary>
        /// 将坐标值的点转换为实际坐标点
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private PointF GetActualPointF(PointF p)
        {
            // A zero maximum gives a ratio of 0 instead of a division by zero. With the default
            // 459 by 220 size, width is 399 and height 170; for maxX 8 and maxY 90, the point (4,
            // 50) maps to (199.5, about -94.4).
            float nRatioX = maxX != 0f ? width / maxX : 0f;
            float nRatioY = maxY != 0f ? height / maxY : 0f;

            return new PointF(p.X * nRatioX, -p.Y * nRatioY);
        }

        private void SetMaxXY()
        {
            // Bounds start from the first point of the first curve, not from zero, and keep their
            // previous values when the list or that first curve has no points.
            if (Curves != null && Curves.Count > 0 && Curves[0].Pairs != null && Curves[0].Pairs.Count > 0)
            {
                float fx = Curves[0].Pairs[0].X; float fy = Curves[0].Pairs[0].Y;
                for (int i = 0; i < Curves.Count; i++)
                {
                    for (int j = 0; j < Curves[i].Pairs.Count; j++)
                    {
                        if (fx < Curves[i].Pairs[j].X)
                            fx = Curves[i].Pairs[j].X;
                        if (fy < Curves[i].Pairs[j].Y)
                            fy = Curves[i].Pairs[j].Y;
                    }
                }
                maxX = fx;
                maxY = fy;
            }
        }

        
    }

    /// <summary>
    /// 坐标系坐标曲线类
    /// </summary>
    public class CoordiCurve
    {
        /// <summary>
        /// 曲线名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 曲线的点集
        /// </summary>
        public List<PointF> Pairs { get; set; }        

        /// <summary>
        /// 曲线颜色
        /// </summary>
        public Color Color { get; set; }

        public CoordiCurve() { }

        /// <param name="name">曲线名称</param>
        /// <param name="color">曲线颜色</param>
        /// <param name="pairs">曲线的点集</param>
        public CoordiCurve(
            string name, Color color, List<PointF> pairs
            )
        {
            Name = name;
            Color = color;
            Pairs = pairs;
        }
    }
}
