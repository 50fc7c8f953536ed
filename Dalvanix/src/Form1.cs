/*
 * Hosts a demo selector. Picking a list entry replaces the right panel with either a file browser
 * or a Coordinate chart holding two sample curves. The button starts a timer that slides the
 * chart's marker line along with the minutes elapsed since the click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dalvanix.Ctrl;
using System.Reflection;
using log4net;

namespace Dalvanix
{
    public partial class Form1 : Form
    {
        #region 日志
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
        private DateTime startTime;

        public Form1()
        {
            InitializeComponent();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first means only the newly selected control is shown in the right panel.
            splitContainer1.Panel2.Controls.Clear();
            switch (listBox1.SelectedIndex)
            {
                case 0:
                    var fb = new FileBrowse()
                    {
                        InitDirectory = Application.StartupPath+"\\Data\\ic",
                        FileFilter = "*.ic",
                        ImageFileList = new List<string>
                        { 
                            Application.StartupPath+"\\Images\\ClosedFolder.ICO",
                            Application.StartupPath+"\\Images\\File.ICO",
                            Application.StartupPath+"\\Images\\OpenFolder.ico"
                        }

                    };
                    // Called only after the initializer has assigned the start directory, filter
                    // and icon paths.
                    fb.CreateInstance();
                    fb.Dock = DockStyle.Fill;
                    splitContainer1.Panel2.Controls.Add(fb);
                    break;
                case 1:
                    var coord = new Dalvanix.Ctrl.Coordinate()
                    {
                        TextX = "min",
                        TextY = "%",
                        Title = "pump gradient",
                        Location = new Point(10, 10)                        
                    };

                    CoordiCurve curveA = new CoordiCurve
                    {
                        Color = Color.Red,
                        Name = "A",
                        Pairs = new List<PointF>()
                    };

                    // Curve A rises from 10 to 90 and curve B falls from 90 to 10 over X = 0 to 8,
                    // so the chart scales to maxX 8 and maxY 90.
                    for (var i = 0; i < 9; i++)
                    {
                        curveA.Pairs.Add(new PointF(i, 10 * i + 10));
                    }

                    CoordiCurve curveB = new CoordiCurve
                    {
                        Color = Color.Green,
                        Name = "B",
                        Pairs = new List<PointF>()
                    };

                    for (var i = 0; i < 9; i++)
                    {
                        curveB.Pairs.Add(new PointF(i, 90 - 10 * i));
                    }

                    // Curves is assigned after both point lists are complete, because its setter
                    // computes the axis maxima at that moment.
                    coord.Curves = new List<CoordiCurve>(){ curveA, curveB};

                    coord.DrawLineByX = true;
                    coord.LineByX = 0f;
                    coord.ClrLineByX = Color.Red;

                    splitContainer1.Panel2.Controls.Add(coord);

                    // Kept so the timer can move this chart's marker line.
                    lastCoord = coord;
                    break;
            }
        }

        private Coordinate lastCoord = null;

        private void button1_Click(object sender, EventArgs e)
        {
            startTime = DateTime.Now;
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            log.Debug("timer");
            if (lastCoord == null)
                return;
            // The marker follows elapsed minutes: 90 seconds after the click the line sits at X =
            // 1.5, and it passes the right end of the sample data after 8 minutes.
            lastCoord.LineByX = (float)(DateTime.Now - startTime).TotalMinutes;
            lastCoord.Invalidate();
        }
    }
}
