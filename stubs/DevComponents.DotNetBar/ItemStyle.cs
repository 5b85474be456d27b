// Stand-in for DevComponents.DotNetBar.ItemStyle and ColorEx (the DotNetBar control library is not
// available): the style of a PanelEx, with colours named by a part of its colour scheme.

using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A colour taken from a part of a colour scheme.
    /// </summary>
    public class ColorEx
    {
        /// <summary>The part of the colour scheme the colour is taken from.</summary>
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>
    /// How a PanelEx is drawn.
    /// </summary>
    public class ItemStyle
    {
        /// <summary>The horizontal alignment of the panel's text; kept, as this panel draws no text.</summary>
        public StringAlignment Alignment { get; set; }

        /// <summary>The background colour at the start of the gradient.</summary>
        public ColorEx BackColor1 { get; } = new ColorEx();

        /// <summary>The background colour at the end of the gradient.</summary>
        public ColorEx BackColor2 { get; } = new ColorEx();

        /// <summary>The border drawn around the panel.</summary>
        public eBorderType Border { get; set; }

        /// <summary>The colour of the border.</summary>
        public ColorEx BorderColor { get; } = new ColorEx();

        /// <summary>The colour of the text.</summary>
        public ColorEx ForeColor { get; } = new ColorEx();

        /// <summary>The angle of the background gradient, in degrees.</summary>
        public int GradientAngle { get; set; }
    }
}
