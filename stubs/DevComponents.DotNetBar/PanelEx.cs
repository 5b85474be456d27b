// Stand-in for DevComponents.DotNetBar.PanelEx (the DotNetBar control library is not available):
// a WinForms panel that draws its background gradient, border and text colour from its Style,
// whose colours come from its ColorScheme.

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A panel drawn in the colours of its colour scheme.
    /// </summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            ResizeRedraw = true;
        }

        /// <summary>The colour behind the panel.</summary>
        public Color CanvasColor { get; set; }

        /// <summary>The colours the style names.</summary>
        public ColorScheme ColorScheme { get; } = new ColorScheme();

        /// <summary>The visual style of the colour scheme.</summary>
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        /// <summary>How the panel is drawn.</summary>
        public ItemStyle Style { get; } = new ItemStyle();

        /// <summary>
        /// The text colour of the style when it names one, else the panel's own.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                Color color = ColorScheme.GetColor(Style.ForeColor.ColorSchemePart);
                return color.IsEmpty ? base.ForeColor : color;
            }

            set
            {
                base.ForeColor = value;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Color color1 = ColorScheme.GetColor(Style.BackColor1.ColorSchemePart);
            Color color2 = ColorScheme.GetColor(Style.BackColor2.ColorSchemePart);
            if (color1.IsEmpty || ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
            {
                base.OnPaintBackground(e);
            }
            else
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, color1, color2.IsEmpty ? color1 : color2, Style.GradientAngle))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }

            if (Style.Border == eBorderType.SingleLine)
            {
                using (Pen pen = new Pen(ColorScheme.GetColor(Style.BorderColor.ColorSchemePart)))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                }
            }
        }
    }
}
