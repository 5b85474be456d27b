using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;
using X100GFlashFile;

namespace X100GFlashDongle_1
{
    /// <summary>
    /// Signs in, then drives up to three dongle ports (COMPort, COMPort2, COMPort3) with one ball
    /// tile each under a header that sets every tile at once.
    /// </summary>
    public partial class MainWindow : Window
    {
        // One entry per port class; index i drives tile i (tag i + 1).
        Action<string>[] portOpeners = { COMPort.OpenSerialPort, COMPort2.OpenSerialPort, COMPort3.OpenSerialPort };
        Func<bool>[] portCtsReaders = { COMPort.GetSerialPortCTS, COMPort2.GetSerialPortCTS, COMPort3.GetSerialPortCTS };
        Func<Task<byte[]>>[] portDataReaders = { COMPort.readSerialDataOrTimeOut, COMPort2.readSerialDataOrTimeOut, COMPort3.readSerialDataOrTimeOut };
        Action[] portClosers = { COMPort.CloseSerialPort, COMPort2.CloseSerialPort, COMPort3.CloseSerialPort };
        Task<byte[]>[] pendingReads = new Task<byte[]>[3];

        List<string> donglePorts = new List<string>();
        List<UserControlBallStatus> ballTiles = new List<UserControlBallStatus>();
        DispatcherTimer pollTimer = new DispatcherTimer();

        /// <summary>
        /// Window's own constructor has already put this window in Application.Windows, so closing
        /// the login dialog leaves one window open and does not end the program under any
        /// ShutdownMode. Closing this window before it is shown ends the program (App.xaml keeps
        /// OnLastWindowClose) and StartupUri then does not show it.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            EldaVo.Objects.SportContextInstance.Sport = new EldaVo.Objects.FootballSportContext();

            LoginWindow loginWindow = new LoginWindow();
            if (true != loginWindow.ShowDialog())
            {
                Close();
                return;
            }
            if (!new GALDELOR_SSO().isSSOValid(loginWindow.userName, loginWindow.password))
            {
                MessageBox.Show("Sign-in failed: the user name or password is wrong, the sign-in service cannot be reached, or no valid license was found for this user.", "Licensing");
                Close();
                return;
            }

            donglePorts = COMPort.FindAllFTDICablePorts().Take(3).ToList();
            for (int i = 0; i < donglePorts.Count; i++)
            {
                portOpeners[i](donglePorts[i]);

                // The ball's serial is not known here, so the port name stands in for it.
                UserControlBallStatus ballTile = new UserControlBallStatus();
                ballTile.setTagNumber(i + 1);
                ballTile.setActualSerialNumber(donglePorts[i]);
                ballTile.serialLabel.Content = donglePorts[i];
                // The rename event is registered with EventHandler<BallStatusEventArgs>; WPF
                // accepts a RoutedEventHandler for any routed event, so the accessor is used.
                ballTile.onSerialNumberClickedEventHandler += ballTile_SerialNumberClicked;
                ballTiles.Add(ballTile);
                ballStatusPanel.Children.Add(ballTile);
            }

            // Battery and Firmware are not offered: the battery level and firmware status come from
            // the device, whose protocol the code does not hold, so this window feeds them nothing.
            viewModeComboBox.ItemsSource = Enum.GetValues(typeof(UserControlMasterSwitchCheckbox.ViewModes)).Cast<UserControlMasterSwitchCheckbox.ViewModes>()
                .Where(viewMode => viewMode != UserControlMasterSwitchCheckbox.ViewModes.Battery && viewMode != UserControlMasterSwitchCheckbox.ViewModes.Firmware).ToList();
            viewModeComboBox.SelectedItem = UserControlMasterSwitchCheckbox.ViewModes.Checkbox;

            pollTimer.Tick += new EventHandler(pollTimerTickHandler);
            pollTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            pollTimer.Start();
        }

        /// <summary>
        /// The 100 ms loop: shows each port's CTS and how many bytes its last read brought. A read
        /// can wait up to the port's 2 s timeout, so a new one starts only when the last has ended.
        /// </summary>
        private void pollTimerTickHandler(object sender, EventArgs e)
        {
            for (int i = 0; i < ballTiles.Count; i++)
            {
                ballTiles[i].fileLabel.Content = portCtsReaders[i]() ? "CTS on" : "CTS off";

                if (pendingReads[i] == null || pendingReads[i].IsCompleted)
                {
                    if (pendingReads[i] != null && pendingReads[i].Status == TaskStatus.RanToCompletion)
                        ballTiles[i].gamePracticeLabel.Content = pendingReads[i].Result.Length + " bytes";
                    pendingReads[i] = portDataReaders[i]();
                }
            }
        }

        /// <summary>
        /// The "End Test" path. CloseSerialPort ignores a port that was never opened.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            pollTimer.Stop();
            foreach (Action closeSerialPort in portClosers)
                closeSerialPort();
        }

        private void ballTile_SerialNumberClicked(object sender, RoutedEventArgs e)
        {
            UserControlBallStatus.BallStatusEventArgs args = (UserControlBallStatus.BallStatusEventArgs)e;
            // An erased nickname shows the port name again.
            ballTiles[args.WhichTag - 1].serialLabel.Content = (args.WhichNickname.Length > 0) ? args.WhichNickname : donglePorts[args.WhichTag - 1];
        }

        /// <summary>
        /// The two controls' ViewModes are matched by name.
        /// </summary>
        private void viewModeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UserControlMasterSwitchCheckbox.ViewModes viewMode = (UserControlMasterSwitchCheckbox.ViewModes)viewModeComboBox.SelectedItem;
            masterSwitchCheckbox.setViewMode(viewMode);
            ballTiles.ForEach(ballTile => ballTile.setViewMode((UserControlBallStatus.ViewModes)Enum.Parse(typeof(UserControlBallStatus.ViewModes), viewMode.ToString())));
        }

        // The header's values go to every tile by name: the two controls number their enums
        // differently.
        private void masterSwitchCheckbox_OnMasterPushbuttonLeftClick(object sender, RoutedEventArgs e)
        {
            ballTiles.ForEach(ballTile => ballTile.setPushbuttonValue(UserControlBallStatus.ButtonValues.Left));
        }

        private void masterSwitchCheckbox_OnMasterPushbuttonRightClick(object sender, RoutedEventArgs e)
        {
            ballTiles.ForEach(ballTile => ballTile.setPushbuttonValue(UserControlBallStatus.ButtonValues.Right));
        }

        private void masterSwitchCheckbox_OnMasterSwitchLeftClick(object sender, RoutedEventArgs e)
        {
            ballTiles.ForEach(ballTile => ballTile.setSlideSwitchValue(UserControlBallStatus.SwitchValues.Left));
        }

        private void masterSwitchCheckbox_OnMasterSwitchRightClick(object sender, RoutedEventArgs e)
        {
            ballTiles.ForEach(ballTile => ballTile.setSlideSwitchValue(UserControlBallStatus.SwitchValues.Right));
        }

        private void masterSwitchCheckbox_OnMasterCheckboxCheck(object sender, RoutedEventArgs e)
        {
            ballTiles.ForEach(ballTile => ballTile.setCheckboxValue(UserControlBallStatus.CheckboxValues.Checked));
        }

        private void masterSwitchCheckbox_OnMasterCheckboxUncheck(object sender, RoutedEventArgs e)
        {
            ballTiles.ForEach(ballTile => ballTile.setCheckboxValue(UserControlBallStatus.CheckboxValues.Unchecked));
        }

        /// <summary>
        /// The code holds no ship-mode command, so the choice is only shown.
        /// </summary>
        private void buttonShipMode_Click(object sender, RoutedEventArgs e)
        {
            ShipModeWindow shipModeWindow = new ShipModeWindow();
            shipModeWindow.Owner = this;
            if (true == shipModeWindow.ShowDialog())
                statusLabel.Content = "Ship mode " + (shipModeWindow.isShipModeToBeON ? "on" : "off") + " chosen; no command is sent.";
        }

        /// <summary>
        /// Converts a chosen flash file to a CSV beside it, on a worker thread so the progress
        /// window can draw.
        /// </summary>
        private async void buttonDownloadAndExport_Click(object sender, RoutedEventArgs e)
        {
            ScreenDescriptionPopupWindow2 popup = new ScreenDescriptionPopupWindow2(0, true, "", true);
            popup.Owner = this;
            popup.ShowDialog();
            if (!popup.downloadAndExportButtonWasClicked)
                return;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (true != openFileDialog.ShowDialog(this))
                return;
            string flashFile = openFileDialog.FileName;
            if (!X100GFile.IsFileValid(flashFile))
            {
                MessageBox.Show(this, "Not a valid flash file:\n" + flashFile, "Download and Export");
                return;
            }

            string csvFile = Path.ChangeExtension(flashFile, ".csv");
            MatlabProgressWindow progressWindow = new MatlabProgressWindow();
            progressWindow.Owner = this;
            progressWindow.throwLabel.Content = "Exporting " + Path.GetFileName(flashFile) + " ...";
            progressWindow.Show();
            IsEnabled = false;
            string exportError = null;
            try
            {
                await Task.Run(() => X100GFile.ConvertToCsv(flashFile, csvFile));
            }
            catch (Exception ex)
            {
                exportError = ex.Message;
            }
            IsEnabled = true;
            progressWindow.Close();
            if (exportError != null)
            {
                MessageBox.Show(this, exportError, "Download and Export");
                return;
            }

            popup = new ScreenDescriptionPopupWindow2(0, false, "Exported to:\n" + csvFile, false);
            popup.Owner = this;
            popup.ShowDialog();
        }
    }
}
