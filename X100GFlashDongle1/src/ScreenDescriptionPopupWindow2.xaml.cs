/*
 * Shows a popup with an optional two-line message: a prefix, then a file path shown as a link that
 * opens Explorer. The image can cycle through four frames, one per second. The window can close
 * itself after a delay. Closing by the timer, by the download button or any other way yields
 * DialogResult true. Both timers are stopped in Window_Closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace X100GFlashDongle_1
{
    // This window has an auto-close timer. If autoCloseDelaySeconds is specified greater than zero, then the window 
    // will automatically close after the specified number of seconds, just as if the user had clicked "Okay."

    public partial class ScreenDescriptionPopupWindow2 : Window
    {
        DispatcherTimer autoCloseTimer = new DispatcherTimer();
        /// <summary>
        /// Closes on the download button and on other exits both give DialogResult true, so the
        /// caller checks this flag to tell them apart.
        /// </summary>
        public Boolean downloadAndExportButtonWasClicked = false;
        Boolean isAnimated = false;
        Boolean hasButton = false;

        DispatcherTimer animationTimer = new DispatcherTimer();
        /// <summary>
        /// Stays -1 when not animated; otherwise it steps through 0 to 3 in
        /// animationTimerTickHandler.
        /// </summary>
        Int32 animationFrameCounter = -1; 

        /// <summary>
        /// The second line of the message; the hyperlink handler opens it in Explorer.
        /// </summary>
        String exportedFilePath = "";

        SolidColorBrush prefixTextForegroundColorBrush = new SolidColorBrush(Colors.Black);
        SolidColorBrush linkTextForegroundColorBrush = new SolidColorBrush(Color.FromRgb(0xD1, 0x20, 0x30));

        /// <summary>
        /// A non-empty message is split on '\n'. Part 0 becomes the prefix line and part 1 (empty
        /// when there is none) the path shown as a link. Any further parts are ignored.
        /// </summary>
        public ScreenDescriptionPopupWindow2(int autoCloseDelaySeconds, Boolean isAnimated, string message, Boolean hasButton)
        {
            InitializeComponent();

            // Hide (or show) our message rectangle and text
            messageTextBlock.Text = "";
            // The message is built from Runs and a Hyperlink, so any inlines from the markup are
            // removed first.
            messageTextBlock.Inlines.Clear();

            this.hasButton = hasButton;
            if (!hasButton)
                overlaidButton.IsEnabled = false;

            if (0 == message.Length)   // if we don't have a message, then make it and its background rectangle invisible.
            {
                messageTextBlock.Visibility = Visibility.Hidden;
                messageBackground.Visibility = Visibility.Hidden;
            }
            else
            {
                String[] tokenizedMessage = message.Split('\n');
                // Example: "Exported\nfolder" gives the prefix "Exported" and the link "folder"; a
                // message without '\n' gives an empty link.
                exportedFilePath = (tokenizedMessage.Length > 1) ? tokenizedMessage[1] : "";

                // The newline is added back so the link sits on its own line under the prefix.
                Run prefixTextRun = new Run(tokenizedMessage[0] + "\n");
                prefixTextRun.Foreground = prefixTextForegroundColorBrush;
                prefixTextRun.FontWeight = FontWeights.Medium;
                Run filePathTextRun = new Run(exportedFilePath);
                filePathTextRun.Foreground = linkTextForegroundColorBrush;
                filePathTextRun.FontWeight = FontWeights.Medium;
                Hyperlink link = new Hyperlink(filePathTextRun);
                link.RequestNavigate += new RequestNavigateEventHandler(hyperlinkNavigationEventHandler);
                // The handler never reads this URI; it opens exportedFilePath instead.
                link.NavigateUri = new Uri(@"c:\");

                messageTextBlock.Inlines.Add(prefixTextRun);
                messageTextBlock.Inlines.Add(link);
            }

            this.isAnimated = isAnimated;
            if (isAnimated)
            {
                // Starting at 0 means the first tick, one second in, shows the Step2 frame.
                animationFrameCounter = 0;
                animationTimer.Tick += new EventHandler(animationTimerTickHandler);
                animationTimer.Interval = new TimeSpan(0, 0, 0, 1);
                animationTimer.Start();
            }

            if (autoCloseDelaySeconds > 0)
            {
                autoCloseTimer.Tick += new EventHandler(autoCloseTimerTickHandler);
                // The delay is whole seconds; for example, 5 gives a five-second one-shot close.
                autoCloseTimer.Interval = new TimeSpan(0, 0, 0, autoCloseDelaySeconds);
                autoCloseTimer.Start();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Stopping both timers here means neither tick handler runs after the window has
            // closed.
            autoCloseTimer.Stop();
            animationTimer.Stop();
            this.DialogResult = true;
        }


        private void animationTimerTickHandler(object sender, EventArgs e)
        {
            // Frame order is 0 to Step2, 1 to Step3, 2 to the base image, 3 to Step1, then back to
            // 0, a four-second loop.
            if (0 == animationFrameCounter)
            {
                Uri frameUri = new Uri("Start_ConfirmationLOAD-Step2-BSL.png", UriKind.Relative);
                bodyImage.Source = new BitmapImage(frameUri); 
                animationFrameCounter = 1;
            }
            else if (1 == animationFrameCounter)
            {
                Uri frameUri = new Uri("Start_ConfirmationLOAD-Step3-BSL.png", UriKind.Relative);
                bodyImage.Source = new BitmapImage(frameUri); 
                animationFrameCounter = 2;
            }
            else if (2 == animationFrameCounter)
            {

                Uri frameUri = new Uri("Start_ConfirmationLOAD.png", UriKind.Relative);
                bodyImage.Source = new BitmapImage(frameUri); 
                animationFrameCounter = 3; 
            }
            else if (3 == animationFrameCounter)
            {
                Uri frameUri = new Uri("Start_ConfirmationLOAD-Step1-BSL.png", UriKind.Relative);
                bodyImage.Source = new BitmapImage(frameUri); 
                animationFrameCounter = 0; 
            }
        }

        private void autoCloseTimerTickHandler(object sender, EventArgs e)
        {
            // Stopped first so the close happens only once.
            autoCloseTimer.Stop();
            this.DialogResult = true;
        }

        private void hyperlinkNavigationEventHandler(object sender, RequestNavigateEventArgs e)
        {
            // Quotes inside the path are removed and the path is wrapped in quotes, so a path with
            // spaces reaches explorer.exe as one argument.
            System.Diagnostics.Process.Start("explorer.exe", "\"" + exportedFilePath.Replace("\"", "") + "\""); 
        }

        // Download Button Clicked. 
        private void downloadAndExportButton_Click(object sender, RoutedEventArgs e)
        {
            // Set before DialogResult because setting DialogResult closes the dialog.
            downloadAndExportButtonWasClicked = true;

            this.DialogResult = true;
        }
    }
}
