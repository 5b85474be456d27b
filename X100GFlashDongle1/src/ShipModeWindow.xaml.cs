/*
 * Asks whether ship mode should be turned on or off. Either choice sets isShipModeToBeON and
 * closes with true. Cancel closes with false, and the caller should then ignore the flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace X100GFlashDongle_1
{
    public partial class ShipModeWindow : Window
    {
        public Boolean isShipModeToBeON = false;

        public ShipModeWindow()
        {
            InitializeComponent();
        }

        private void buttonTurnOffShipMode_Click(object sender, RoutedEventArgs e)
        {
            isShipModeToBeON = false;
            this.DialogResult = true;
        }

        private void buttonTurnOnShipMode_Click(object sender, RoutedEventArgs e)
        {
            isShipModeToBeON = true;
            this.DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
