/*
 * Lets the user set, change or erase a ball's nickname. The constructor fills the form from the
 * current nickname and serial number. Every edit re-checks the text in newNameTextBox_TextChanged,
 * which sets textIsValid and restyles the controls. Enter and OK accept only while textIsValid is
 * true, copying the text into the public nickname field before closing with DialogResult true. The
 * caller reads nickname afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;

namespace X100GFlashDongle_1
{
    public partial class BallNicknameWindow : Window
    {
        /// <summary>
        /// Holds currentNickname until the user accepts, then the accepted text; after a cancel it
        /// still equals currentNickname.
        /// </summary>
        public string nickname = "";
        string serial = "";
        /// <summary>
        /// Set only by newNameTextBox_TextChanged; while it is false, Enter and OK leave the dialog
        /// open.
        /// </summary>
        bool textIsValid = false;
        SolidColorBrush lightBlackColorBrush = new SolidColorBrush(Color.FromRgb(68, 68, 68));
        SolidColorBrush grayColorBrush = new SolidColorBrush(Color.FromRgb(170, 170, 170));
        SolidColorBrush redColorBrush = new SolidColorBrush(Colors.DarkRed);
        SolidColorBrush normalColorBrush = new SolidColorBrush(Colors.Black);

        public BallNicknameWindow(string serialNumber,  string currentNickname)
        {
            InitializeComponent();
            nickname = currentNickname;
            serial = serialNumber; 

            // The serial label acts as a placeholder: it is blanked when a nickname fills the box
            // and shown when the box starts empty.
            if (currentNickname.Length > 0)
            {
                statusTextBlock.Text = "You can change or erase the ball's nickname if you wish.";
                serialNumberLabel.Content = "";
                newNameTextBox.Text = currentNickname;
            } 
            else
            {
                statusTextBlock.Text = "This ball has no nickname yet.";
                serialNumberLabel.Content = serialNumber;
            }

            warningTextBlock.Visibility = Visibility.Hidden;
        }

        private void newNameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The serial number shows only while the box is empty, so clearing the name brings the
            // placeholder back.
            serialNumberLabel.Content = (newNameTextBox.Text.Length > 0) ? "" : serial;

            // Check to see if it's valid
            Boolean foundLetter = false;
            Boolean everythingIsLegal = true;
            foreach (char c in newNameTextBox.Text)
            {
                if (!Char.IsLetterOrDigit(c))
                    everythingIsLegal = false;
                if (Char.IsLetter(c))
                    foundLetter = true;
            }

            // Names longer than five characters are rejected even if every character is a letter
            // or digit.
            if (newNameTextBox.Text.Length > 5)
                everythingIsLegal = false;

            // Examples: "Ab12" is valid, "123" fails for lack of a letter, "ab-c" fails on the
            // dash, "abcdef" fails on length, and "" is valid so the nickname can be erased.
            textIsValid = everythingIsLegal && (foundLetter || newNameTextBox.Text.Length == 0);
            
            okButton.Foreground = (textIsValid) ? lightBlackColorBrush : grayColorBrush;
            warningTextBlock.Visibility = (textIsValid) ? Visibility.Hidden : Visibility.Visible;
            newNameTextBox.Foreground = (textIsValid) ? normalColorBrush : redColorBrush; 
        }

        private void newNameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on invalid text is ignored and the dialog stays open.
            if (Key.Return == e.Key && textIsValid)
            {
                nickname = newNameTextBox.Text;
                this.DialogResult = true;
            }
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (textIsValid)
            {
                nickname = newNameTextBox.Text;
                this.DialogResult = true;
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
