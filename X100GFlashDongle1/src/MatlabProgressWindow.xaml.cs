/*
 * A WPF window whose constructor only loads the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace X100GFlashDongle_1
{
    /// Interaction logic for MatlabProgressWindow.xaml
    public partial class MatlabProgressWindow : Window
    {
        public MatlabProgressWindow()
        {
            // Controls named in the XAML stay null until this call assigns them.
            InitializeComponent();
        }
    }
}
