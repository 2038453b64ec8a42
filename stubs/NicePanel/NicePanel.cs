// STAND-IN: PureComponents.NicePanel, a commercial WinForms panel control that no registry
// serves. A Panel with the members that frmMain sets, drawing HeaderText in a header band above
// its controls in the colours of its Style; the other members only hold their values.
using System.Drawing;
using System.Windows.Forms;

namespace PureComponents.NicePanel
{
    public enum ImageClipArt { None = 0 }
    public enum ContainerImageSize { Small = 0 }
    public enum BorderStyle { Solid = 0 }
    public enum CaptionAlign { Left = 0 }
    public enum FillStyle { Flat = 0 }
    public enum Shape { Rectangle = 0 }
    public enum PanelHeaderSize { Small = 16 }

    public class ContainerImage
    {
        public ContentAlignment Alignment { get; set; }
        public ImageClipArt ClipArt { get; set; }
        public Image Image { get; set; }
        public ContainerImageSize Size { get; set; }
        public int Transparency { get; set; }
    }

    public class HeaderImage
    {
        public ImageClipArt ClipArt { get; set; }
        public Image Image { get; set; }
    }

    public class ContainerStyle
    {
        public Color BackColor { get; set; }
        public Color BaseColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public CaptionAlign CaptionAlign { get; set; }
        public Color FadeColor { get; set; }
        public FillStyle FillStyle { get; set; }
        public Color FlashItemBackColor { get; set; }
        public Color FocusItemBackColor { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Shape Shape { get; set; }
    }

    public class PanelHeaderStyle
    {
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
        public Color FadeColor { get; set; }
        public FillStyle FillStyle { get; set; }
        public Color FlashBackColor { get; set; }
        public Color FlashFadeColor { get; set; }
        public Color FlashForeColor { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public PanelHeaderSize Size { get; set; }
    }

    public class PanelStyle
    {
        public ContainerStyle ContainerStyle { get; set; }
        public PanelHeaderStyle FooterStyle { get; set; }
        public PanelHeaderStyle HeaderStyle { get; set; }
    }

    public class NicePanel : Panel
    {
        const int HeaderHeight = 22;
        string headerText = "";
        PanelStyle style = new PanelStyle();

        public NicePanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Padding = new Padding(1, HeaderHeight, 1, 1);
        }

        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value ?? ""; Invalidate(); }
        }

        public PanelStyle Style
        {
            get { return style; }
            set { style = value ?? new PanelStyle(); Invalidate(); }
        }

        public bool CollapseButton { get; set; }
        public ContainerImage ContainerImage { get; set; }
        public bool ContextMenuButton { get; set; }
        public HeaderImage FooterImage { get; set; }
        public string FooterText { get; set; }
        public bool FooterVisible { get; set; }
        public HeaderImage HeaderImage { get; set; }
        public bool IsExpanded { get; set; }
        public bool OriginalFooterVisible { get; set; }
        public int OriginalHeight { get; set; }
        public bool Resizable { get; set; }
        public bool ShowChildFocus { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ContainerStyle body = style.ContainerStyle;
            PanelHeaderStyle header = style.HeaderStyle;
            if (body != null)
            {
                using (Brush b = new SolidBrush(body.BackColor))
                    e.Graphics.FillRectangle(b, 0, HeaderHeight, Width, Height - HeaderHeight);
                using (Pen p = new Pen(body.BorderColor))
                    e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            }
            Color back = header != null ? header.BackColor : SystemColors.ControlDark;
            Color fore = header != null ? header.ForeColor : SystemColors.ControlLightLight;
            Font font = header != null && header.Font != null ? header.Font : Font;
            using (Brush b = new SolidBrush(back))
                e.Graphics.FillRectangle(b, 0, 0, Width, HeaderHeight);
            TextRenderer.DrawText(e.Graphics, headerText, font, new Rectangle(6, 0, Width - 12, HeaderHeight), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
