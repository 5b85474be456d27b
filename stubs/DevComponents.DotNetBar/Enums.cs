// Stand-in for the DotNetBar enumerations the activation form sets (the DotNetBar control library
// is not available); only the members it uses, and None where a value must mean "not set".

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// The part of a <see cref="ColorScheme"/> a colour is taken from.
    /// </summary>
    public enum eColorSchemePart
    {
        /// <summary>The colour is not taken from the scheme.</summary>
        None,

        /// <summary><see cref="ColorScheme.PanelBackground"/>.</summary>
        PanelBackground,

        /// <summary><see cref="ColorScheme.PanelBackground2"/>.</summary>
        PanelBackground2,

        /// <summary><see cref="ColorScheme.PanelBorder"/>.</summary>
        PanelBorder,

        /// <summary><see cref="ColorScheme.PanelText"/>.</summary>
        PanelText
    }

    /// <summary>
    /// The border drawn around a panel.
    /// </summary>
    public enum eBorderType
    {
        /// <summary>No border.</summary>
        None,

        /// <summary>A single line.</summary>
        SingleLine
    }

    /// <summary>
    /// The visual style a colour scheme belongs to.
    /// </summary>
    public enum eDotNetBarStyle
    {
        /// <summary>Office 2007.</summary>
        Office2007
    }
}
