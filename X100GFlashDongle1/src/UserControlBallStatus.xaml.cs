/*
 * Drives one row of a WPF status panel for a single device. It holds a serial label and four
 * widgets: a battery icon, a two-half pushbutton, a slide switch and a checkbox. setViewMode picks
 * which single widget is visible and fills in a default value the first time that widget is shown.
 * The set* methods repaint from values pushed in by the host. User clicks repaint locally and
 * raise direct routed events whose BallStatusEventArgs carry the tag number from setTagNumber.
 * Clicking the serial label opens a modal nickname dialog and, on acceptance, raises an event
 * carrying the chosen nickname together with the tag number.
 */
namespace X100GFlashDongle_1
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public partial class UserControlBallStatus : UserControl
    {
        /// <summary>
        /// Payload for every event this control raises. Every raise passes an empty nickname except
        /// SerialLabel_Click, which passes the nickname entered in the dialog.
        /// </summary>
        public class BallStatusEventArgs : RoutedEventArgs
        {
            public int WhichTag
            {
                get { return whichTag; }
            }

            public string WhichNickname
            {
                get { return whichNickname; }
            }

            int whichTag = 0;
            string whichNickname = "";

            public BallStatusEventArgs(RoutedEvent routedEvent, int tagNumber, string nickname)
                : base(routedEvent)
            {
                whichTag = tagNumber;
                whichNickname = nickname;
            }
        }

        /// <summary>
        /// Kept so the Firmware view can repaint the serial label red. The other view modes set the
        /// label to black but leave this flag unchanged.
        /// </summary>
        private bool firmwareNeedsUpdating = false;

        /// <summary>
        /// None has no branch in setViewMode, so passing it changes nothing on screen.
        /// </summary>
        public enum ViewModes
        {
            None,
            Firmware,
            Battery,
            Pushbutton,
            Switch,
            Checkbox
        };

        public enum BatteryValues
        {
            None = 0,
            Low,
            Mid,
            Full
        };

        public enum ButtonValues
        {
            None = 0,
            Left,
            Right
        };

        public enum SwitchValues
        {
            None = 0,
            Left,
            Right
        }

        public enum CheckboxValues
        {
            None = 0,
            Unchecked,
            Checked
        }

        private ViewModes viewMode = ViewModes.None;

        /// <summary>
        /// For these four fields, None means the value was never set. setViewMode then seeds a
        /// default the first time the matching widget is shown. A value set earlier is kept and not
        /// overwritten.
        /// </summary>
        private BatteryValues batteryValue = BatteryValues.None;

        private ButtonValues buttonValue = ButtonValues.None;

        private SwitchValues switchValue = SwitchValues.None;

        private CheckboxValues checkboxValue = CheckboxValues.None;

        /// <summary>
        /// Direct routing means only handlers attached to this control instance receive the event;
        /// it does not bubble to parents. Handlers cast e to BallStatusEventArgs to read WhichTag.
        /// </summary>
        public static readonly RoutedEvent onLeftPushedEvent = EventManager.RegisterRoutedEvent(
            "onLeftPushbuttonClickedEventHandler", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(UserControlBallStatus));

        // Provide CLR accessors for the event
        public event RoutedEventHandler onLeftPushbuttonClickedEventHandler
        {
            add { AddHandler(onLeftPushedEvent, value); }
            remove { RemoveHandler(onLeftPushedEvent, value); }
        }

        /// <summary>
        /// Raised by PushbuttonRight_Click with the tag number and an empty nickname.
        /// </summary>
        public static readonly RoutedEvent onRightPushedEvent = EventManager.RegisterRoutedEvent(
            "onRightPushbuttonClickedEventHandler", RoutingStrategy.Direct, typeof(EventHandler<BallStatusEventArgs>), typeof(UserControlBallStatus));

        // Provide CLR accessors for the event
        public event RoutedEventHandler onRightPushbuttonClickedEventHandler
        {
            add { AddHandler(onRightPushedEvent, value); }
            remove { RemoveHandler(onRightPushedEvent, value); }
        }

        /// <summary>
        /// Raised by either slide switch handle when the switch moves to Left, including from the
        /// unset None state.
        /// </summary>
        public static readonly RoutedEvent onLeftSwitchedEvent = EventManager.RegisterRoutedEvent(
            "onLeftSwitchClickedEventHandler", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(UserControlBallStatus));

        // Provide CLR accessors for the event
        public event RoutedEventHandler onLeftSwitchClickedEventHandler
        {
            add { AddHandler(onLeftSwitchedEvent, value); }
            remove { RemoveHandler(onLeftSwitchedEvent, value); }
        }

        /// <summary>
        /// Raised by either slide switch handle when the switch moves from Left to Right.
        /// </summary>
        public static readonly RoutedEvent onRightSwitchedEvent = EventManager.RegisterRoutedEvent(
            "onRightSwitchClickedEventHandler", RoutingStrategy.Direct, typeof(EventHandler<BallStatusEventArgs>), typeof(UserControlBallStatus));

        // Provide CLR accessors for the event
        public event RoutedEventHandler onRightSwitchClickedEventHandler
        {
            add { AddHandler(onRightSwitchedEvent, value); }
            remove { RemoveHandler(onRightSwitchedEvent, value); }
        }

        /// <summary>
        /// Raised from CheckBox_Checked. That handler also runs when setCheckboxValue changes
        /// IsChecked from code, not only on a user click.
        /// </summary>
        public static readonly RoutedEvent onCheckedEvent = EventManager.RegisterRoutedEvent(
            "onCheckboxCheckedEventHandler", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(UserControlBallStatus));

        // Provide CLR accessors for the event
        public event RoutedEventHandler onCheckboxCheckedEventHandler
        {
            add { AddHandler(onCheckedEvent, value); }
            remove { RemoveHandler(onCheckedEvent, value); }
        }

        /// <summary>
        /// Raised from CheckBox_Unchecked, whether the change came from the user or from code.
        /// </summary>
        public static readonly RoutedEvent onUncheckedEvent = EventManager.RegisterRoutedEvent(
            "onCheckboxUncheckedEventHandler", RoutingStrategy.Direct, typeof(EventHandler<BallStatusEventArgs>), typeof(UserControlBallStatus));

        // Provide CLR accessors for the event
        public event RoutedEventHandler onCheckboxUncheckedEventHandler
        {
            add { AddHandler(onUncheckedEvent, value); }
            remove { RemoveHandler(onUncheckedEvent, value); }
        }

        /// <summary>
        /// Registered under the name onClickedEventHandler but exposed through
        /// onSerialNumberClickedEventHandler. It is raised only after the nickname dialog closes
        /// with a true result.
        /// </summary>
        public static readonly RoutedEvent onClickedEvent = EventManager.RegisterRoutedEvent(
            "onClickedEventHandler", RoutingStrategy.Direct, typeof(EventHandler<BallStatusEventArgs>), typeof(UserControlBallStatus));

        // Provide CLR accessors for the event
        public event RoutedEventHandler onSerialNumberClickedEventHandler
        {
            add { AddHandler(onClickedEvent, value); }
            remove { RemoveHandler(onClickedEvent, value); }
        }

        // for pushbutton and switch
        Color blackColor = Colors.Black;
        Color whiteColor = Colors.White;
        Color darkGrayColor = Color.FromRgb(132, 132, 132);
        Color midGrayColor = Color.FromRgb(206, 206, 206);
        Color blueColor = Color.FromRgb(23, 153, 213);
        Color redColor = Color.FromRgb(209, 32, 48);
        /// <summary>
        /// The brushes are built once in the constructor and reused by every repaint, including the
        /// checkbox and serial label colours.
        /// </summary>
        SolidColorBrush blackColorBrush = null;
        SolidColorBrush whiteColorBrush = null;
        SolidColorBrush darkGrayColorBrush = null;
        SolidColorBrush midGrayColorBrush = null;
        SolidColorBrush blueColorBrush = null;
        SolidColorBrush redColorBrush = null;

        /// <summary>
        /// Copied into every raised event as WhichTag. It stays 0 until setTagNumber is called, so
        /// the host should set it before the user can click.
        /// </summary>
        int myTagNumber = 0;  // 0 is master, !0 is slave

        /// <summary>
        /// SerialLabel_Click compares the label text with this value to tell whether the label is
        /// showing a nickname or the raw serial.
        /// </summary>
        string actualSerialNumber = "";  // must be copied, because dongle will preserver user nicknames

        public void setTagNumber(int tagNumber)
        {
            myTagNumber = tagNumber;
        }

        public void setActualSerialNumber(string serialNumber)
        {
            actualSerialNumber = serialNumber;
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the named elements used below. All
        /// four widgets start hidden until setViewMode picks one.
        /// </summary>
        public UserControlBallStatus()
        {
            InitializeComponent();

            blackColorBrush = new SolidColorBrush(blackColor);
            whiteColorBrush = new SolidColorBrush(whiteColor);
            darkGrayColorBrush = new SolidColorBrush(darkGrayColor);
            midGrayColorBrush = new SolidColorBrush(midGrayColor);
            blueColorBrush = new SolidColorBrush(blueColor);
            redColorBrush = new SolidColorBrush(redColor);

            batteryIcon.Visibility = Visibility.Hidden;
            pushbuttonCanvas.Visibility = Visibility.Hidden;
            switchCanvas.Visibility = Visibility.Hidden;
            checkBox.Visibility = Visibility.Hidden;

            batteryIcon.Source = null;
            ballStatusImage.Source = null;
            // Content must be non-null because SerialLabel_Click calls Content.ToString(); an
            // empty string keeps that call working.
            serialLabel.Content = "";
            fileLabel.Content = "";
            gamePracticeLabel.Content = "";

            // The progress bar starts hidden and is not shown anywhere else in this class.
            progressBar.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The controls area and the serial number button are always shown or hidden together.
        /// </summary>
        public void setControlsVisibility(Visibility value)
        {
            controls.Visibility = value;
            serialNumberButton.Visibility = value;
        }

        /// <summary>
        /// The Firmware check is a separate if, ahead of the else-if chain. It hides all four
        /// widgets and colours the label by firmwareNeedsUpdating. Each other mode shows exactly
        /// one widget, hides the other three and forces the label black. Example: after
        /// setBatteryValue(Full), setViewMode(Battery) keeps the Full icon; without that earlier
        /// call, it shows Low.
        /// </summary>
        public void setViewMode(ViewModes value)
        {
            if (ViewModes.Firmware == value)
            {
                batteryIcon.Visibility = Visibility.Hidden;
                pushbuttonCanvas.Visibility = Visibility.Hidden;
                switchCanvas.Visibility = Visibility.Hidden;
                checkBox.Visibility = Visibility.Hidden;

                if (firmwareNeedsUpdating) serialLabel.Foreground = redColorBrush;
                else serialLabel.Foreground = blackColorBrush;
            }

            if (ViewModes.Battery == value) // dont allow to go back to zero battery
            {
                if (BatteryValues.None == batteryValue)
                {
                    batteryValue = BatteryValues.Low;
                    batteryIcon.Source = new
                        System.Windows.Media.Imaging.BitmapImage(new Uri("Battery_Icon_Low.png", UriKind.Relative));
                }

                batteryIcon.Visibility = Visibility.Visible;
                pushbuttonCanvas.Visibility = Visibility.Hidden;
                switchCanvas.Visibility = Visibility.Hidden;
                checkBox.Visibility = Visibility.Hidden;

                serialLabel.Foreground = blackColorBrush;
            }
            else if (ViewModes.Pushbutton == value)
            {
                if (ButtonValues.None == buttonValue)
                {
                    buttonValue = ButtonValues.Left;

                    leftHalfBackground.Fill = blueColorBrush;
                    leftHalfText.Foreground = whiteColorBrush;
                    rightHalfBackground.Fill = midGrayColorBrush;
                    rightHalfText.Foreground = darkGrayColorBrush;
                }

                batteryIcon.Visibility = Visibility.Hidden;
                pushbuttonCanvas.Visibility = Visibility.Visible;
                switchCanvas.Visibility = Visibility.Hidden;
                checkBox.Visibility = Visibility.Hidden;

                serialLabel.Foreground = blackColorBrush;
            }
            else if (ViewModes.Switch == value)
            {
                if (SwitchValues.None == switchValue)
                {
                    switchValue = SwitchValues.Left;

                    slideSwitchBackground.Fill = midGrayColorBrush;
                    slideSwitchHandleLeft.Opacity = 1.0f;
                    slideSwitchHandleRight.Opacity = 0.0f;
                }

                batteryIcon.Visibility = Visibility.Hidden;
                pushbuttonCanvas.Visibility = Visibility.Hidden;
                switchCanvas.Visibility = Visibility.Visible;
                checkBox.Visibility = Visibility.Hidden;

                serialLabel.Foreground = blackColorBrush;
            }
            else if (ViewModes.Checkbox == value)
            {
                if (CheckboxValues.None == checkboxValue)
                {
                    checkboxValue = CheckboxValues.Unchecked;

                    // If the checkbox was checked, this assignment fires CheckBox_Unchecked, which
                    // repaints it grey and raises onUncheckedEvent.
                    checkBox.IsChecked = false;
                }

                batteryIcon.Visibility = Visibility.Hidden;
                pushbuttonCanvas.Visibility = Visibility.Hidden;
                switchCanvas.Visibility = Visibility.Hidden;
                checkBox.Visibility = Visibility.Visible;

                serialLabel.Foreground = blackColorBrush;
            }
        }

        /// <summary>
        /// Stores the value first, then swaps the icon image. None has no branch, so the previous
        /// image stays on screen; the next setViewMode(Battery) then reseeds Low because the stored
        /// value is None.
        /// </summary>
        public void setBatteryValue(BatteryValues value)
        {
            batteryValue = value;
            if (BatteryValues.Low == value)
            {
                batteryIcon.Source = new
                    System.Windows.Media.Imaging.BitmapImage(new Uri("Battery_Icon_Low.png", UriKind.Relative));
            }
            else if (BatteryValues.Mid == value)
            {
                batteryIcon.Source = new
                    System.Windows.Media.Imaging.BitmapImage(new Uri("Battery_Icon_Mid.png", UriKind.Relative));
            }
            else if (BatteryValues.Full == value)
            {
                batteryIcon.Source = new
                    System.Windows.Media.Imaging.BitmapImage(new Uri("Battery_Icon_Full.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Any value other than Left, including None, paints the right half red. No event is
        /// raised, so the host is not notified of changes it makes itself. A stored None makes the
        /// next setViewMode(Pushbutton) reseed Left.
        /// </summary>
        public void setPushbuttonValue(ButtonValues value)
        {
            buttonValue = value;
            if (ButtonValues.Left == value)
            {
                leftHalfBackground.Fill = blueColorBrush;
                leftHalfText.Foreground = whiteColorBrush;
                rightHalfBackground.Fill = midGrayColorBrush;
                rightHalfText.Foreground = darkGrayColorBrush;
            }
            else
            {
                leftHalfBackground.Fill = midGrayColorBrush;
                leftHalfText.Foreground = darkGrayColorBrush;
                rightHalfBackground.Fill = redColorBrush;
                rightHalfText.Foreground = whiteColorBrush;
            }
        }

        /// <summary>
        /// Any value other than Left paints the switch in its Right look. No routed event is raised
        /// for programmatic changes.
        /// </summary>
        public void setSlideSwitchValue(SwitchValues value)
        {
            switchValue = value;
            if (SwitchValues.Left == value)
            {
                slideSwitchBackground.Fill = midGrayColorBrush;
                slideSwitchHandleLeft.Opacity = 1.0f;
                slideSwitchHandleRight.Opacity = 0.0f;
            }
            else
            {
                slideSwitchBackground.Fill = blueColorBrush;
                slideSwitchHandleLeft.Opacity = 0.0f;
                slideSwitchHandleRight.Opacity = 1.0f;
            }
        }

        /// <summary>
        /// Unlike the other setters, this one can notify. Changing IsChecked fires CheckBox_Checked
        /// or CheckBox_Unchecked, which raise routed events and apply the colours. Setting the
        /// value it already has fires neither, so no event is raised and the colours stay as they
        /// were.
        /// </summary>
        public void setCheckboxValue(CheckboxValues value)
        {
            checkboxValue = value;
            checkBox.IsChecked = (CheckboxValues.Checked == value) ? true : false;
        }

        /// <summary>
        /// Recolours the label at once, whatever the current mode. A later setViewMode into any
        /// non-Firmware mode turns it black again while the flag stays set.
        /// </summary>
        public void setFirmwareStatus(bool value)
        {
            firmwareNeedsUpdating = value;
            if (firmwareNeedsUpdating) serialLabel.Foreground = redColorBrush;
            else serialLabel.Foreground = blackColorBrush;
        }

        /// <summary>
        /// Repaints and raises the event on every click, even when the button is already on Left.
        /// </summary>
        private void PushbuttonLeft_Click(object sender, RoutedEventArgs e)
        {
            buttonValue = ButtonValues.Left;

            leftHalfBackground.Fill = blueColorBrush;
            leftHalfText.Foreground = whiteColorBrush;
            rightHalfBackground.Fill = midGrayColorBrush;
            rightHalfText.Foreground = darkGrayColorBrush;

            BallStatusEventArgs newEventArgs = new BallStatusEventArgs(onLeftPushedEvent, myTagNumber, "");
            RaiseEvent(newEventArgs);
        }

        private void PushbuttonRight_Click(object sender, RoutedEventArgs e)
        {
            buttonValue = ButtonValues.Right;

            leftHalfBackground.Fill = midGrayColorBrush;
            leftHalfText.Foreground = darkGrayColorBrush;
            rightHalfBackground.Fill = redColorBrush;
            rightHalfText.Foreground = whiteColorBrush;

                BallStatusEventArgs newEventArgs = new BallStatusEventArgs(onRightPushedEvent, myTagNumber, "");
                RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Toggles the switch no matter which handle was clicked. From Left it moves to Right,
        /// turns blue and raises onRightSwitchedEvent. From Right or the unset None state it moves
        /// to Left and raises onLeftSwitchedEvent.
        /// </summary>
        private void SlideSwitchHandleLeft_Click(object sender, RoutedEventArgs e)
        {
            if (SwitchValues.Left == switchValue)
            {
                switchValue = SwitchValues.Right;

                slideSwitchBackground.Fill = blueColorBrush;
                slideSwitchHandleLeft.Opacity = 0.0f;
                slideSwitchHandleRight.Opacity = 1.0f;

                BallStatusEventArgs newEventArgs = new BallStatusEventArgs(onRightSwitchedEvent, myTagNumber, "");
                RaiseEvent(newEventArgs);
            }
            else
            {
                switchValue = SwitchValues.Left;

                slideSwitchBackground.Fill = midGrayColorBrush;
                slideSwitchHandleLeft.Opacity = 1.0f;
                slideSwitchHandleRight.Opacity = 0.0f;

                BallStatusEventArgs newEventArgs = new BallStatusEventArgs(onLeftSwitchedEvent, myTagNumber, "");
                RaiseEvent(newEventArgs);
            }
        }

        /// <summary>
        /// Same toggle as SlideSwitchHandleLeft_Click, so both handles behave alike.
        /// </summary>
        private void SlideSwitchHandleRight_Click(object sender, RoutedEventArgs e)
        {
            if (SwitchValues.Left == switchValue)
            {
                switchValue = SwitchValues.Right;

                slideSwitchBackground.Fill = blueColorBrush;
                slideSwitchHandleLeft.Opacity = 0.0f;
                slideSwitchHandleRight.Opacity = 1.0f;

                BallStatusEventArgs newEventArgs = new BallStatusEventArgs(onRightSwitchedEvent, myTagNumber, "");
                RaiseEvent(newEventArgs);
            }
            else
            {
                switchValue = SwitchValues.Left;

                slideSwitchBackground.Fill = midGrayColorBrush;
                slideSwitchHandleLeft.Opacity = 1.0f;
                slideSwitchHandleRight.Opacity = 0.0f;

                BallStatusEventArgs newEventArgs = new BallStatusEventArgs(onLeftSwitchedEvent, myTagNumber, "");
                RaiseEvent(newEventArgs);
            }
        }

        /// <summary>
        /// Only the colours change here; checkboxValue itself is not updated in this handler.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            checkBox.Background = blueColorBrush;
            checkBox.BorderBrush = blueColorBrush;

            BallStatusEventArgs newEventArgs = new BallStatusEventArgs(onCheckedEvent, myTagNumber, "");
            RaiseEvent(newEventArgs);
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            checkBox.Background = midGrayColorBrush;
            checkBox.BorderBrush = midGrayColorBrush;

            BallStatusEventArgs newEventArgs = new BallStatusEventArgs(onUncheckedEvent, myTagNumber, "");
            RaiseEvent(newEventArgs);
        }


        /// <summary>
        /// If the label text differs from actualSerialNumber, the label is taken to show a
        /// nickname, which is passed to the dialog as the current one. Example: with serial 1234
        /// and label Red ball, the dialog opens with Red ball; with label 1234, it opens with an
        /// empty nickname.
        /// </summary>
        private void SerialLabel_Click(object sender, RoutedEventArgs e)
        {
            string currentNickname = "";
            if (!actualSerialNumber.Equals(serialLabel.Content.ToString()))
                currentNickname = serialLabel.Content.ToString();

            BallNicknameWindow dialog = new BallNicknameWindow(actualSerialNumber, currentNickname);
            // ShowDialog blocks until the window closes, so DialogResult and nickname are final
            // when read below.
            dialog.ShowDialog();

            // DialogResult is a nullable bool, so cancelling or closing the window yields false or
            // null and no event is raised. The label is not changed here; the handler receives the
            // new nickname in the event and is left to update the display.
            if (true == dialog.DialogResult)
            {
                BallStatusEventArgs newEventArgs = new BallStatusEventArgs(onClickedEvent, myTagNumber, dialog.nickname);
                RaiseEvent(newEventArgs);
            }
        }
    }
}
