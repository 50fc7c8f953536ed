// Stand-in for BSE.Windows.Forms (XPanderControls): plain panels that draw a caption bar (text on
// the caption gradient) above their content. Expanding/collapsing and the other colours are kept
// as settings only.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    public enum CaptionStyle { Normal, Flat }

    /// <summary>Colour table of a panel list (only ever set to null here).</summary>
    public class PanelColors { }

    public class CustomPanelColors
    {
        public Color BorderColor { get; set; }
        public Color CaptionCloseIcon { get; set; }
        public Color CaptionExpandIcon { get; set; }
        public Color CaptionGradientBegin { get; set; }
        public Color CaptionGradientEnd { get; set; }
        public Color CaptionGradientMiddle { get; set; }
        public Color CaptionSelectedGradientBegin { get; set; }
        public Color CaptionSelectedGradientEnd { get; set; }
        public Color CaptionText { get; set; }
        public Color CollapsedCaptionText { get; set; }
        public Color ContentGradientBegin { get; set; }
        public Color ContentGradientEnd { get; set; }
        public Color InnerBorderColor { get; set; }
    }

    public class CustomXPanderPanelColors : CustomPanelColors
    {
        public Color BackColor { get; set; }
        public Color CaptionCheckedGradientBegin { get; set; }
        public Color CaptionCheckedGradientEnd { get; set; }
        public Color CaptionCheckedGradientMiddle { get; set; }
        public Color CaptionPressedGradientBegin { get; set; }
        public Color CaptionPressedGradientEnd { get; set; }
        public Color CaptionPressedGradientMiddle { get; set; }
        public Color CaptionSelectedGradientMiddle { get; set; }
        public Color CaptionSelectedText { get; set; }
        public Color FlatCaptionGradientBegin { get; set; }
        public Color FlatCaptionGradientEnd { get; set; }
    }

    /// <summary>A panel with a caption bar of CaptionHeight at the top; content sits below it.</summary>
    public class BasePanel : System.Windows.Forms.Panel
    {
        private int captionHeight = 25;
        private Font captionFont = SystemFonts.CaptionFont;

        public BasePanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            Padding = new Padding(1, captionHeight, 1, 1);
        }

        protected virtual CustomPanelColors Colors { get { return null; } }

        public int CaptionHeight
        {
            get { return captionHeight; }
            set { captionHeight = value; Padding = new Padding(1, value, 1, 1); Invalidate(); }
        }
        public Font CaptionFont
        {
            get { return captionFont; }
            set { captionFont = value; Invalidate(); }
        }
        /// <summary>
        /// Kept only: OnPaint in this stub draws no image in the caption, whereas the library's
        /// panels show it beside the caption text.
        /// </summary>
        public Image Image { get; set; }
        public bool ShowExpandIcon { get; set; }
        /// <summary>
        /// These tooltip texts are never shown here, since this stub draws no close or expand icons
        /// to hover over, unlike the library's panels.
        /// </summary>
        public string ToolTipTextCloseIcon { get; set; }
        public string ToolTipTextExpandIconPanelCollapsed { get; set; }
        public string ToolTipTextExpandIconPanelExpanded { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = new Rectangle(0, 0, Width, captionHeight);
            if (r.Width <= 0 || r.Height <= 0) return;
            CustomPanelColors c = Colors;
            Color begin = c == null || c.CaptionGradientBegin.IsEmpty ? SystemColors.GradientActiveCaption : c.CaptionGradientBegin;
            Color end = c == null || c.CaptionGradientEnd.IsEmpty ? SystemColors.ActiveCaption : c.CaptionGradientEnd;
            using (Brush b = new LinearGradientBrush(r, begin, end, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(b, r);
            TextRenderer.DrawText(e.Graphics, Text, captionFont, new Rectangle(4, 0, Width - 8, captionHeight),
                c == null || c.CaptionText.IsEmpty ? SystemColors.ControlText : c.CaptionText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class Panel : BasePanel
    {
        private readonly CustomPanelColors customColors = new CustomPanelColors();

        public Splitter AssociatedSplitter { get; set; }
        public CustomPanelColors CustomColors { get { return customColors; } }
        protected override CustomPanelColors Colors { get { return customColors; } }
    }

    public class XPanderPanel : BasePanel
    {
        private readonly CustomXPanderPanelColors customColors = new CustomXPanderPanelColors();

        public bool Expand { get; set; }
        public CustomXPanderPanelColors CustomColors { get { return customColors; } }
        protected override CustomPanelColors Colors { get { return customColors; } }
    }

    /// <summary>Holds XPanderPanels; each added panel fills the list (one panel is used here).</summary>
    public class XPanderPanelList : System.Windows.Forms.Panel
    {
        public CaptionStyle CaptionStyle { get; set; }
        public Color GradientBackground { get; set; }
        public PanelColors PanelColors { get; set; }
        public bool ShowExpandIcon { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XPanderPanel) e.Control.Dock = DockStyle.Fill;
        }
    }
}
