#region 文件描述
/*****************************************************
 
 * 文件名(File Name)：   ASmplMoveMixPosiDlg.cs

 * 描述(Description):    样品盘行走(混合位置)

 * 创建时间(CreateTime): 2020/4/13 15:14:28

 * 软件版本(Version)：   v1.0.0

 *****************************************************/
#endregion 文件描述

using log4net;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace FenreLia.Win
{
    public partial class ASmplMoveMixPosiDlg : Form
    {        
        #region 变量定义
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);//获取当前方法定义的日志对象
        /// <summary>
        /// Grid sizes come only from the five-argument constructor; with the parameterless one they
        /// are 0 and no positions are drawn.
        /// </summary>
        private int lrow;    //左侧行数
        private int lcol;    //左侧列数
        private int rrow;    //右侧行数
        private int rcol;    //右侧列数  

        private Font f = new Font("宋体", 10);
        private Brush b = new SolidBrush(Color.Black);
        /// <summary>
        /// Name of the chosen position, such as "L-A1"; if set before the grid is drawn,
        /// PCreatImage fills that position's ellipse.
        /// </summary>
        public String Posi { get; set; }    //混合位置
        #endregion

        #region 构造方法
        public ASmplMoveMixPosiDlg()
        {
            InitializeComponent();
        }

        public ASmplMoveMixPosiDlg(String text, int lrow, int lcol, int rrow, int rcol)
        {
            InitializeComponent();
            this.Text = text;
            this.lrow = lrow;
            this.lcol = lcol;
            this.rrow = rrow;
            this.rcol = rcol;
        }

        #endregion

        #region 事件
        private void ASmplMoveMixPosiDlg_Load(object sender, EventArgs e)
        {
            // Each side gets its own grid, and the prefix keeps names unique across the two
            // panels.
            Draw(panel1, lrow, lcol, "L-");
            Draw(panel2, rrow, rcol, "R-");
            
            // Runs after Draw has resized both panels: with both panels at Y = 49, the form height
            // is 147 plus the taller panel's height.
            this.Height = Math.Max(3*panel1.Location.Y + panel1.Height, 3*panel2.Location.Y + panel2.Height);
        }

        private void Draw(Panel panel, int row, int col, String pre)
        {
            int px = panel.Location.X;
            int py = panel.Location.Y;
            int w = panel.Width;

            // Every size derives from the panel width, e.g. w = 474 and col = 3 give rectH =
            // round(474 / 34) = 14, rectW = 140 and blank = (474 - 154 * 3) / 2 = 6.
            int rectH = (int)Math.Round(w / (11 * col + 1f));  //两个小矩形高度                        
            int rectT = rectH;                                 //行间距

            // Since rectS equals rectW, each box is a square rectW wide, with rectH of space
            // between columns and rows alike.
            int rectW = 10 * rectH;                            //两个小矩形宽度
            int rectS = rectW;                                 //列间距

            int blank = (w - (rectH + rectW) * col) / 2;       //剩余空白
            int pmx = blank;                                   //PictureBox位置x坐标
            int pmy = blank;                                   //PictureBox位置y坐标

            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < col; j++)
                {
                    PictureBox pb = new PictureBox();
                    pb.Size = new Size(rectW, rectS);
                    pb.Location = new Point(pmx + j * (rectW + rectH), pmy + i * (rectS + rectT));
                    // Row letter plus 1-based column, e.g. i = 1, j = 2 with "L-" gives "L-B3";
                    // the name is what Pb_Click returns.
                    String text = pre + (char)('A' + i) + (j + 1);
                    pb.Image = PCreatImage(new Size(rectW, rectS), Color.Green, text);
                    pb.Name = text;
                    pb.Click += Pb_Click;
                    panel.Controls.Add(pb);
                }
            }

            // One row spans rectW + rectT = 11 * rectT, so 3 rows with rectT = 14 and blank = 6
            // give 6 + 462 + 6 = 474.
            panel.Height = blank + 11 * rectT * row + blank;
        }

        private void Pb_Click(object sender, EventArgs e)   //点击了一个混合位置
        {            
            try
            {                
                // Setting DialogResult closes the modal dialog, so the caller receives the clicked
                // name right away.
                Posi = (sender as PictureBox).Name;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }  
        }
        #endregion

        #region 方法

        /// <summary>
        /// Draws a 2-pixel ellipse inset 2 pixels from each edge in penColor, fills it only when
        /// text matches Posi, then centres the label.
        /// </summary>
        private Image PCreatImage(Size size, Color penColor, String text) // 创建图片         
        {
            Image img = new Bitmap(size.Width, size.Height);            

            using (Graphics graphic = Graphics.FromImage(img))
            {                
                graphic.SmoothingMode = SmoothingMode.AntiAlias;
                graphic.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

                var pen = new Pen(penColor, 2);
                var brush = new SolidBrush(penColor);                                

                graphic.DrawEllipse(pen, 2, 2, size.Width-4, size.Height-4);    //先画椭圆

                if (this.Posi != null && this.Posi.Equals(text))   //被选中了要填充椭圆
                {
                    graphic.FillEllipse(brush, 2, 2, size.Width - 4, size.Height - 4);
                }

                // Centring uses (box size - text size) / 2 on each axis.
                SizeF fsize = graphic.MeasureString(text, f);
                graphic.DrawString(text, f, b, ((size.Width - fsize.Width) / 2), ((size.Height - fsize.Height) / 2));
            }
            return img;
        }

        #endregion
    }
}
