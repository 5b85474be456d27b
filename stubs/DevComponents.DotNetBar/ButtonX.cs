// Stand-in for DevComponents.DotNetBar.ButtonX (the DotNetBar control library is not available):
// a plain WinForms button; the activation form uses only Button's own members.

using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A push button.
    /// </summary>
    public class ButtonX : Button
    {
    }
}
