using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
    /// <summary>
    /// The plainest theme DockPanelSuite 3.1.1 accepts (no theme package is served): the library's
    /// built-in parts (dock windows, splitters, indicators) plus a tab strip that shows a pane's
    /// windows as tabs (right-click opens the window's TabPageContextMenuStrip). Shared by the parts
    /// that use a DockPanel.
    /// </summary>
    public class PlainDockTheme : ThemeBase
    {
        public PlainDockTheme()
        {
            // A new DockPanel holds the built-in default theme: it has every part but draws no tabs
            // and refuses to show content, so its parts are taken and a tab strip is added.
            using (DockPanel p = new DockPanel())
            {
                DockPanelExtender d = p.Theme.Extender;
                Extender.AutoHideWindowFactory = d.AutoHideWindowFactory;
                Extender.WindowSplitterControlFactory = d.WindowSplitterControlFactory;
                Extender.DockWindowFactory = d.DockWindowFactory;
                Extender.DockPaneSplitterControlFactory = d.DockPaneSplitterControlFactory;
                Extender.DockPaneCaptionFactory = d.DockPaneCaptionFactory;
                Extender.DockIndicatorFactory = d.DockIndicatorFactory;
                Extender.DockOutlineFactory = d.DockOutlineFactory;
                Extender.PaneIndicatorFactory = d.PaneIndicatorFactory;
                Extender.PanelIndicatorFactory = d.PanelIndicatorFactory;
            }
            Extender.DockPaneStripFactory = new StripFactory();
            Extender.AutoHideStripFactory = new AutoHideStripFactory();
        }

        /// <summary>
        /// Carries a designer's skin (DockPanel.Skin is read-only in 3.x); the parts above draw
        /// without it.
        /// </summary>
        public PlainDockTheme(DockPanelSkin skin) : this()
        {
            Skin = skin;
        }

        class StripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new TabStrip(pane); }
        }

        class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
        }

        /// <summary>
        /// The library's strip fills the whole DockPanel and keeps to its edges with a Region, which
        /// Mono does not honour, so it covered the dock windows: this one shows no tabs and stays hidden.
        /// </summary>
        class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel) : base(panel) { Visible = false; }
            protected override int MeasureHeight() { return 0; }
            protected override IDockContent HitTest(Point point) { return null; }
            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
        }

        class TabStrip : DockPaneStripBase
        {
            public TabStrip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            Rectangle TabRect(int index)
            {
                int x = 0;
                for (int i = 0; ; i++)
                {
                    int w = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText, Font).Width + 12;
                    if (i == index) return new Rectangle(x, 2, w, Height - 2);
                    x += w;
                }
            }
            protected override int MeasureHeight() { return Font.Height + 8; }
            protected override void EnsureTabVisible(IDockContent content) { }
            protected override Rectangle GetTabBounds(Tab tab) { return TabRect(Tabs.IndexOf(tab)); }
            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++) if (TabRect(i).Contains(point)) return i;
                return -1;
            }
            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(DockPane.RectangleToClient(RectangleToScreen(TabRect(index))));
                return path;
            }
            protected override void OnRefreshChanges() { Invalidate(); }
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (e.Button == MouseButtons.Right && HitTest(e.Location) >= 0) ShowTabPageContextMenu(e.Location);
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    IDockContent c = Tabs[i].Content;
                    Rectangle r = TabRect(i);
                    e.Graphics.FillRectangle(c == DockPane.ActiveContent ? SystemBrushes.Window : SystemBrushes.Control, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height);
                    TextRenderer.DrawText(e.Graphics, c.DockHandler.TabText, Font, r, SystemColors.ControlText);
                }
            }
        }
    }
}
