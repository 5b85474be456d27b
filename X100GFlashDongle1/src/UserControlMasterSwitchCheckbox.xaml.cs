/*
 * Implements a WPF control that shows one of five master views (an update-all image button, a
 * battery key image, a left/right pushbutton pair, a three-position slide switch or a checkbox)
 * and reports the user's clicks as routed events. setViewMode picks which element is visible and
 * resets that view's state. The other set methods put a view into a given state by changing the
 * stored value and its brushes or images, without raising any of this control's events. The
 * private click handlers work the other way round: they repaint in response to input and then
 * raise the matching event. The switch handlers read switchValue to choose a direction, so the
 * stored value must match what is drawn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace X100GFlashDongle_1
{
    public partial class UserControlMasterSwitchCheckbox : UserControl
    {
        /// <summary>
        /// Direct routing means only handlers attached to this control instance run; the event
        /// neither bubbles to parent elements nor tunnels. Only updateAllButton_Click raises it.
        /// </summary>
        public static readonly RoutedEvent onClickEvent = EventManager.RegisterRoutedEvent("OnMasterButtonClick", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(UserControlMasterSwitchCheckbox));

        /// <summary>
        /// The accessors keep handlers in the element's routed-event store rather than in a
        /// delegate field, so RaiseEvent with onClickEvent is what reaches them.
        /// </summary>
        public event RoutedEventHandler OnMasterButtonClick
        {
            add { this.AddHandler(onClickEvent, value); }
            remove { this.RemoveHandler(onClickEvent, value); }
        }

        /// <summary>
        /// Raised only by LeftPushbutton_Click, after the left half has been repainted.
        /// </summary>
        public static readonly RoutedEvent onLeftPushEvent = EventManager.RegisterRoutedEvent("OnMasterPushbuttonLeftClick", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(UserControlMasterSwitchCheckbox));

        public event RoutedEventHandler OnMasterPushbuttonLeftClick
        {
            add { this.AddHandler(onLeftPushEvent, value); }
            remove { this.RemoveHandler(onLeftPushEvent, value); }
        }

        /// <summary>
        /// Raised only by RightPushbutton_Click, after the right half has been repainted.
        /// </summary>
        public static readonly RoutedEvent onRightPushEvent = EventManager.RegisterRoutedEvent("OnMasterPushbuttonRightClick", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(UserControlMasterSwitchCheckbox));

        public event RoutedEventHandler OnMasterPushbuttonRightClick
        {
            add { this.AddHandler(onRightPushEvent, value); }
            remove { this.RemoveHandler(onRightPushEvent, value); }
        }

        /// <summary>
        /// Raised by LeftSwitch_Click when the switch leaves Middle or Right, and by
        /// RightSwitch_Click when an already-Right switch flips back to Left.
        /// </summary>
        public static readonly RoutedEvent onLeftSwitchEvent = EventManager.RegisterRoutedEvent("OnMasterSwitchLeftClick", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(UserControlMasterSwitchCheckbox));

        public event RoutedEventHandler OnMasterSwitchLeftClick
        {
            add { this.AddHandler(onLeftSwitchEvent, value); }
            remove { this.RemoveHandler(onLeftSwitchEvent, value); }
        }

        /// <summary>
        /// Raised by RightSwitch_Click when the switch leaves Middle or Left, and by
        /// LeftSwitch_Click when an already-Left switch flips to Right.
        /// </summary>
        public static readonly RoutedEvent onRightSwitchEvent = EventManager.RegisterRoutedEvent("OnMasterSwitchRightClick", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(UserControlMasterSwitchCheckbox));

        public event RoutedEventHandler OnMasterSwitchRightClick
        {
            add { this.AddHandler(onRightSwitchEvent, value); }
            remove { this.RemoveHandler(onRightSwitchEvent, value); }
        }

        /// <summary>
        /// Raised by CheckBox_Click when IsChecked is anything but true after the click.
        /// </summary>
        public static readonly RoutedEvent onUncheckEvent = EventManager.RegisterRoutedEvent("OnMasterCheckboxUncheck", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(UserControlMasterSwitchCheckbox));

        public event RoutedEventHandler OnMasterCheckboxUncheck
        {
            add { this.AddHandler(onUncheckEvent, value); }
            remove { this.RemoveHandler(onUncheckEvent, value); }
        }

        /// <summary>
        /// Raised by CheckBox_Click when IsChecked is true after the click.
        /// </summary>
        public static readonly RoutedEvent onCheckEvent = EventManager.RegisterRoutedEvent("OnMasterCheckboxCheck", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(UserControlMasterSwitchCheckbox));

        public event RoutedEventHandler OnMasterCheckboxCheck
        {
            add { this.AddHandler(onCheckEvent, value); }
            remove { this.RemoveHandler(onCheckEvent, value); }
        }

        private int myIdNumber = 0;

        /// <summary>
        /// None is the starting value of viewMode; passing it to setViewMode stores it but matches
        /// no branch, so nothing on screen changes.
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

        private ViewModes viewMode = ViewModes.None;

        /// <summary>
        /// Each branch shows its own element and hides the others among firmwareCanvas,
        /// batteryKeyImage, pushbuttonCanvas, switchCanvas and checkBox. allLabel is shown only for
        /// Pushbutton, Switch and Checkbox. Only the Battery branch changes visibility alone; every
        /// other branch also resets that view's state.
        /// </summary>
        public void setViewMode(ViewModes value)
        {
            viewMode = value;

            if (ViewModes.Firmware == value)
            {
                // The stored value, the image and firmwareCanvas are reset to Deselected, so no
                // OnMasterButtonClick can be raised until setUpdateAllValue(Selected).
                updateAllValue = UpdateAllValues.Deselected;
                firmwareCanvas.IsEnabled = false;
                updateAllButtonImage.Source = new BitmapImage(new Uri("Button_UpdateAll_Passive.png", UriKind.Relative));

                firmwareCanvas.Visibility = Visibility.Visible;
                batteryKeyImage.Visibility = Visibility.Hidden;
                pushbuttonCanvas.Visibility = Visibility.Hidden;
                switchCanvas.Visibility = Visibility.Hidden;

                checkBox.Visibility = Visibility.Hidden;
                allLabel.Visibility = Visibility.Hidden;
            }
            else if (ViewModes.Battery == value)
            {
                firmwareCanvas.Visibility = Visibility.Hidden;
                batteryKeyImage.Visibility = Visibility.Visible;
                pushbuttonCanvas.Visibility = Visibility.Hidden;
                switchCanvas.Visibility = Visibility.Hidden;

                checkBox.Visibility = Visibility.Hidden;
                allLabel.Visibility = Visibility.Hidden;
            }
            else if (ViewModes.Pushbutton == value)
            {
                firmwareCanvas.Visibility = Visibility.Hidden;
                batteryKeyImage.Visibility = Visibility.Hidden;
                pushbuttonCanvas.Visibility = Visibility.Visible;
                switchCanvas.Visibility = Visibility.Hidden;

                checkBox.Visibility = Visibility.Hidden;
                allLabel.Visibility = Visibility.Visible;

                // Both halves are painted neutral here, while buttonValue keeps whatever
                // setPushbuttonValue last stored.
                leftHalfBackground.Fill = midGrayColorBrush;
                leftHalfText.Foreground = darkerGrayColorBrush;

                rightHalfBackground.Fill = midGrayColorBrush;
                rightHalfText.Foreground = darkerGrayColorBrush;
            }
            else if (ViewModes.Switch == value)
            {
                firmwareCanvas.Visibility = Visibility.Hidden;
                batteryKeyImage.Visibility = Visibility.Hidden;
                pushbuttonCanvas.Visibility = Visibility.Hidden;
                switchCanvas.Visibility = Visibility.Visible;

                checkBox.Visibility = Visibility.Hidden;
                allLabel.Visibility = Visibility.Visible;

                // The middle position is painted and stored, so the next left or right click moves
                // the switch that way.
                switchValue = SwitchValues.Middle;
                slideSwitchBackground.Fill = darkerGrayColorBrush;
                slideSwitchHandleLeft.Opacity = 0;
                slideSwitchHandleMiddle.Opacity = 1;
                slideSwitchHandleRight.Opacity = 0;
            }
            else if (ViewModes.Checkbox == value)
            {
                firmwareCanvas.Visibility = Visibility.Hidden;
                batteryKeyImage.Visibility = Visibility.Hidden;
                pushbuttonCanvas.Visibility = Visibility.Hidden;
                switchCanvas.Visibility = Visibility.Hidden;

                checkBox.Visibility = Visibility.Visible;
                allLabel.Visibility = Visibility.Visible;

                // Clears the box, its colours and checkboxValue without raising Click, so no
                // uncheck event reaches the rows.
                setCheckboxValue(CheckboxValues.Unchecked);
            }
        }

        /// <summary>
        /// Changed only by setUpdateAllValue and by setViewMode(Firmware), which resets it to
        /// Deselected.
        /// </summary>
        private UpdateAllValues updateAllValue = UpdateAllValues.Deselected;

        public enum UpdateAllValues
        {
            Deselected,
            Selected
        }

        /// <summary>
        /// Deselected disables firmwareCanvas and shows the passive image. In WPF, disabling a
        /// panel also disables everything inside it. Selected enables the canvas and shows the
        /// active image. A new BitmapImage is built on every call, even when the value has not
        /// changed.
        /// </summary>
        public void setUpdateAllValue(UpdateAllValues value)
        {
            updateAllValue = value;

            if (value == UpdateAllValues.Deselected)
            {
                firmwareCanvas.IsEnabled = false;
                updateAllButtonImage.Source = new BitmapImage(new Uri("Button_UpdateAll_Passive.png", UriKind.Relative));
            }
            else if (UpdateAllValues.Selected == value)
            {
                firmwareCanvas.IsEnabled = true;
                updateAllButtonImage.Source = new BitmapImage(new Uri("Button_UpdateAll_Active.png", UriKind.Relative));
            }
        }

        private PushbuttonValues buttonValue = PushbuttonValues.None;

        public enum PushbuttonValues
        {
            None,
            Left,
            Right
        }

        /// <summary>
        /// Paints the pair the same way the click handlers do: Left gives a blue left half with
        /// white text, Right gives a red right half with white text, and None leaves both halves
        /// grey. No event is raised, so a host can show a state without its own handlers being
        /// called back.
        /// </summary>
        public void setPushbuttonValue(PushbuttonValues value)
        {
            buttonValue = value;

            if (PushbuttonValues.Left == value)
            {
                leftHalfBackground.Fill = blueColorBrush;
                leftHalfText.Foreground = whiteColorBrush;

                rightHalfBackground.Fill = midGrayColorBrush;
                rightHalfText.Foreground = darkerGrayColorBrush;
            }
            else if (PushbuttonValues.None == value)
            {
                leftHalfBackground.Fill = midGrayColorBrush;
                leftHalfText.Foreground = darkerGrayColorBrush;

                rightHalfBackground.Fill = midGrayColorBrush;
                rightHalfText.Foreground = darkerGrayColorBrush;
            }
            else if (PushbuttonValues.Right == value)
            {
                leftHalfBackground.Fill = midGrayColorBrush;
                leftHalfText.Foreground = darkerGrayColorBrush;

                rightHalfBackground.Fill = redColorBrush;
                rightHalfText.Foreground = whiteColorBrush;
            }
        }

        /// <summary>
        /// Starts at Left. Until setSwitchValue or setViewMode(Switch) is called, the first left
        /// click is read as a click on an already-Left switch and flips to Right.
        /// </summary>
        private SwitchValues switchValue = SwitchValues.Left;

        /// <summary>
        /// Only the click handlers and the two setters below move between these values.
        /// LeftSwitch_Click and RightSwitch_Click are the only code that raises events for them.
        /// </summary>
        public enum SwitchValues
        {
            Left,
            Middle,
            Right,
        }

        /// <summary>
        /// After each branch, exactly one handle is opaque, and the background follows it: grey for
        /// Left, darker grey for Middle, blue for Right. switchValue is stored first, so the next
        /// LeftSwitch_Click or RightSwitch_Click starts from this position. No event is raised.
        /// </summary>
        public void setSwitchValue(SwitchValues value)
        {
            switchValue = value;

            if (value == SwitchValues.Left)
            {
                slideSwitchBackground.Fill = midGrayColorBrush;
                slideSwitchHandleLeft.Opacity = 1;
                slideSwitchHandleMiddle.Opacity = 0;
                slideSwitchHandleRight.Opacity = 0;
            }
            else if (SwitchValues.Middle == value)
            {
                slideSwitchBackground.Fill = darkerGrayColorBrush;
                slideSwitchHandleLeft.Opacity = 0;
                slideSwitchHandleMiddle.Opacity = 1;
                slideSwitchHandleRight.Opacity = 0;
            }
            else if (SwitchValues.Right == value)
            {
                slideSwitchBackground.Fill = blueColorBrush;
                slideSwitchHandleLeft.Opacity = 0;
                slideSwitchHandleMiddle.Opacity = 0;
                slideSwitchHandleRight.Opacity = 1;
            }
        }

        private CheckboxValues checkboxValue = CheckboxValues.Unchecked;

        public enum CheckboxValues
        {
            Unchecked,
            Checked
        }

        /// <summary>
        /// Setting IsChecked in code does not raise Click, so CheckBox_Click does not run and
        /// neither checkbox event reaches listeners.
        /// </summary>
        public void setCheckboxValue(CheckboxValues value)
        {
            checkboxValue = value;
            // IsChecked always gets a plain true or false here, never null.
            checkBox.IsChecked = CheckboxValues.Checked == value;

            // Any value other than Unchecked falls to the else branch and paints blue.
            if (value == CheckboxValues.Unchecked)
            {
                checkBox.Background = midGrayColorBrush;
                checkBox.BorderBrush = midGrayColorBrush;
            }
            else
            {
                checkBox.Background = blueColorBrush;
                checkBox.BorderBrush = blueColorBrush;
            }
        }

        public void setId(int value)
        {
            myIdNumber = value;
        }

        /// <summary>
        /// These colours are field initialisers, so they already exist when the constructor body
        /// turns them into the shared brushes below.
        /// </summary>
        private Color whiteColor = Colors.White;
        private Color midGrayColor = Color.FromRgb(206, 206, 206);
        private Color darkerGrayColor = Color.FromRgb(132, 132, 132);
        private Color blueColor = Color.FromRgb(23, 153, 213);
        private Color redColor = Color.FromRgb(209, 32, 48);

        /// <summary>
        /// These stay null until the constructor runs. After that, the same five instances are
        /// reused for every repaint by the setters and click handlers.
        /// </summary>
        private SolidColorBrush whiteColorBrush = null;
        private SolidColorBrush midGrayColorBrush = null;
        private SolidColorBrush darkerGrayColorBrush = null;
        private SolidColorBrush blueColorBrush = null;
        private SolidColorBrush redColorBrush = null;

        public UserControlMasterSwitchCheckbox()
        {
            // This must come first: it loads the markup and assigns firmwareCanvas, checkBox and
            // the other named elements that the lines below and every setter touch.
            InitializeComponent();

            whiteColorBrush = new SolidColorBrush(whiteColor);
            midGrayColorBrush = new SolidColorBrush(midGrayColor);
            darkerGrayColorBrush = new SolidColorBrush(darkerGrayColor);
            blueColorBrush = new SolidColorBrush(blueColor);
            redColorBrush = new SolidColorBrush(redColor);

            // The four view containers start hidden. checkBox and allLabel are not touched here,
            // so they keep the visibility set in markup until setViewMode runs.
            firmwareCanvas.Visibility = Visibility.Hidden;
            batteryKeyImage.Visibility = Visibility.Hidden;
            pushbuttonCanvas.Visibility = Visibility.Hidden;
            switchCanvas.Visibility = Visibility.Hidden;
        }               

        /// <summary>
        /// Raises OnMasterButtonClick without checking updateAllValue. Whether the click can happen
        /// at all depends on firmwareCanvas.IsEnabled, which setUpdateAllValue controls.
        /// </summary>
        private void updateAllButton_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(UserControlMasterSwitchCheckbox.onClickEvent);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Repaints exactly as setPushbuttonValue(Left) would, then raises
        /// OnMasterPushbuttonLeftClick. buttonValue is not written here.
        /// </summary>
        private void LeftPushbutton_Click(object sender, RoutedEventArgs e)
        {
            leftHalfBackground.Fill = blueColorBrush;
            leftHalfText.Foreground = whiteColorBrush;

            rightHalfBackground.Fill = midGrayColorBrush;
            rightHalfText.Foreground = darkerGrayColorBrush;

            RoutedEventArgs newEventArgs = new RoutedEventArgs(UserControlMasterSwitchCheckbox.onLeftPushEvent);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Mirror of LeftPushbutton_Click: it paints the right half red, greys the left half and
        /// raises OnMasterPushbuttonRightClick, without writing buttonValue.
        /// </summary>
        private void RightPushbutton_Click(object sender, RoutedEventArgs e)
        {
            leftHalfBackground.Fill = midGrayColorBrush;
            leftHalfText.Foreground = darkerGrayColorBrush;

            rightHalfBackground.Fill = redColorBrush;
            rightHalfText.Foreground = whiteColorBrush;

            RoutedEventArgs newEventArgs = new RoutedEventArgs(UserControlMasterSwitchCheckbox.onRightPushEvent);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Clicking the left side moves the switch from Middle or Right to Left and raises the left
        /// event. Clicking it when the switch is already Left flips it to Right and raises the
        /// right event instead. Example: from Middle, two left clicks give Left with
        /// OnMasterSwitchLeftClick, then Right with OnMasterSwitchRightClick.
        /// </summary>
        private void LeftSwitch_Click(object sender, RoutedEventArgs e)
        {
            // switchValue is read before anything is repainted, so a host that calls
            // setSwitchValue keeps this decision in step with the drawing.
            if (SwitchValues.Middle == switchValue || SwitchValues.Right == switchValue)
            {
                switchValue = SwitchValues.Left;

                slideSwitchBackground.Fill = midGrayColorBrush;
                slideSwitchHandleLeft.Opacity = 1;
                slideSwitchHandleMiddle.Opacity = 0;
                slideSwitchHandleRight.Opacity = 0;

                RoutedEventArgs newEventArgs = new RoutedEventArgs(UserControlMasterSwitchCheckbox.onLeftSwitchEvent);
                RaiseEvent(newEventArgs);
            }
            else if (SwitchValues.Left == switchValue)
            {
                switchValue = SwitchValues.Right;

                slideSwitchBackground.Fill = blueColorBrush;
                slideSwitchHandleLeft.Opacity = 0;
                slideSwitchHandleMiddle.Opacity = 0;
                slideSwitchHandleRight.Opacity = 1;

                RoutedEventArgs newEventArgs = new RoutedEventArgs(UserControlMasterSwitchCheckbox.onRightSwitchEvent);
                RaiseEvent(newEventArgs);
            }
        }

        /// <summary>
        /// Moves to Middle from any position and repaints as setSwitchValue(Middle) would, but
        /// raises no event.
        /// </summary>
        private void MiddleSwitch_Click(object sender, RoutedEventArgs e)
        {
            switchValue = SwitchValues.Middle;

            slideSwitchBackground.Fill = darkerGrayColorBrush;
            slideSwitchHandleLeft.Opacity = 0;
            slideSwitchHandleMiddle.Opacity = 1;
            slideSwitchHandleRight.Opacity = 0;
        }

        /// <summary>
        /// Mirror of LeftSwitch_Click. Example: from Left, one right click gives Right with
        /// OnMasterSwitchRightClick, and a second right click flips back to Left with
        /// OnMasterSwitchLeftClick.
        /// </summary>
        private void RightSwitch_Click(object sender, RoutedEventArgs e)
        {
            // Middle and Left both lead to Right, so a switch reset to Middle by
            // setViewMode(Switch) moves toward the clicked side on its first click.
            if (SwitchValues.Middle == switchValue || SwitchValues.Left == switchValue)
            {
                switchValue = SwitchValues.Right;

                slideSwitchBackground.Fill = blueColorBrush;
                slideSwitchHandleLeft.Opacity = 0;
                slideSwitchHandleMiddle.Opacity = 0;
                slideSwitchHandleRight.Opacity = 1;

                RoutedEventArgs newEventArgs = new RoutedEventArgs(UserControlMasterSwitchCheckbox.onRightSwitchEvent);
                RaiseEvent(newEventArgs);
            }
            else if (SwitchValues.Right == switchValue)
            {
                switchValue = SwitchValues.Left;

                slideSwitchBackground.Fill = midGrayColorBrush;
                slideSwitchHandleLeft.Opacity = 1;
                slideSwitchHandleMiddle.Opacity = 0;
                slideSwitchHandleRight.Opacity = 0;

                RoutedEventArgs newEventArgs = new RoutedEventArgs(UserControlMasterSwitchCheckbox.onLeftSwitchEvent);
                RaiseEvent(newEventArgs);
            }
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// WPF toggles IsChecked before it raises Click, so this handler sees the new state. Only
        /// the brushes change here; checkboxValue is written only by setCheckboxValue.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so both false and null take the unchecked path and
            // raise OnMasterCheckboxUncheck.
            if (checkBox.IsChecked != true)
            {
                checkBox.Background = midGrayColorBrush;
                checkBox.BorderBrush = midGrayColorBrush;

                RoutedEventArgs newEventArgs = new RoutedEventArgs(UserControlMasterSwitchCheckbox.onUncheckEvent);
                RaiseEvent(newEventArgs);
            }
            else if (checkBox.IsChecked == true)
            {
                // The same blue that setCheckboxValue(Checked) uses, so a box checked by the user
                // looks like one checked from code.
                checkBox.Background = blueColorBrush;
                checkBox.BorderBrush = blueColorBrush;

                RoutedEventArgs newEventArgs = new RoutedEventArgs(UserControlMasterSwitchCheckbox.onCheckEvent);
                RaiseEvent(newEventArgs);
            }
        }
    }
}
