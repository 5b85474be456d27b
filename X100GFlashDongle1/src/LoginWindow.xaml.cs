/*
 * Collects a user name and password. OK copies both into public fields and closes with
 * DialogResult true. Cancel, or closing the window any other way, yields false.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace X100GFlashDongle_1
{
    public partial class LoginWindow : Window
    {
        public string userName = "";
        public string password = "";

        public LoginWindow()
        {
            InitializeComponent();
            userName = "";
            password = "";
        }

        private void buttonLoginOK_Click(object sender, RoutedEventArgs e)
        {
            userName = usernameBox.Text;
            password = passwordBox.Password;
            pendingDialogResult = true;
            this.DialogResult = true;
        }

        private void buttonLoginCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        /// <summary>
        /// Only the OK handler sets this to true; Window_Closing reapplies it, so a close through
        /// the title bar reports false.
        /// </summary>
        bool pendingDialogResult = false;

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.DialogResult = pendingDialogResult;
        }
    }
}
