// Stand-in for DevComponents.DotNetBar.ColorScheme (the DotNetBar control library is not
// available): the named colours the activation form sets; PanelEx draws with the Panel ones.

using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A set of named colours.
    /// </summary>
    public class ColorScheme
    {
        public Color BarBackground { get; set; }
        public Color BarBackground2 { get; set; }
        public Color BarCaptionBackground { get; set; }
        public Color BarCaptionBackground2 { get; set; }
        public Color BarCaptionInactiveBackground { get; set; }
        public Color BarCaptionInactiveBackground2 { get; set; }
        public Color BarCaptionInactiveText { get; set; }
        public Color BarDockedBorder { get; set; }
        public Color BarFloatingBorder { get; set; }
        public Color BarPopupBorder { get; set; }
        public Color BarStripeColor { get; set; }
        public Color CustomizeBackground { get; set; }
        public Color CustomizeBackground2 { get; set; }
        public Color DockSiteBackColor { get; set; }
        public Color ExplorerBarBackground { get; set; }
        public Color ExplorerBarBackground2 { get; set; }
        public Color ItemCheckedBackground { get; set; }
        public Color ItemDesignTimeBorder { get; set; }
        public Color ItemExpandedBackground { get; set; }
        public Color ItemExpandedBackground2 { get; set; }
        public Color ItemExpandedBorder { get; set; }
        public Color ItemSeparator { get; set; }
        public Color ItemSeparatorShade { get; set; }
        public Color MenuBarBackground { get; set; }
        public Color MenuBorder { get; set; }
        public Color MenuSide { get; set; }
        public Color MenuUnusedSide { get; set; }
        public Color PanelBackground { get; set; }
        public Color PanelBackground2 { get; set; }
        public Color PanelBorder { get; set; }
        public Color PanelText { get; set; }

        /// <summary>
        /// The colour of the given part; Color.Empty for <see cref="eColorSchemePart.None"/>.
        /// </summary>
        internal Color GetColor(eColorSchemePart part)
        {
            switch (part)
            {
                case eColorSchemePart.PanelBackground:
                    return PanelBackground;
                case eColorSchemePart.PanelBackground2:
                    return PanelBackground2;
                case eColorSchemePart.PanelBorder:
                    return PanelBorder;
                case eColorSchemePart.PanelText:
                    return PanelText;
                default:
                    return Color.Empty;
            }
        }
    }
}
