/*
 * Provides a fixed-size activation dialog that shows the license service's session code and
 * computer id, takes two numeric responses, and passes them to the service's Authenticate call.
 * The constructor copies the service state into the controls, and ShowDaysLeft sets the status
 * text and trial button from the service's clock, demo and days-remaining flags. Text edits in
 * either response box call EnableDisableButtons, which keeps Activate disabled until both boxes
 * hold valid Int32 values. A successful activation, the Trial button and the Cancel button all end
 * a modal session by setting DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EldaVo.LicenseManager.Properties;



namespace EldaVo.LicenseManager
{
	public abstract class LicenseActivationForm<LicenseServiceType> : Form where LicenseServiceType : LicenseServiceBase
	{
		#region Constants

		private const int FULL_LICENSE = 1;
		private const int EXTEND_5_DAYS = 2;

		#endregion

		#region Private Variables

		/// <summary>
		/// Set only by the constructor and read through CurrentLicenseService.
		/// </summary>
		private readonly LicenseServiceType			currentLicenseService = null;

		private Label mLicenseStatusLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevComponents.DotNetBar.ButtonX trialButton;
		private DevComponents.DotNetBar.ButtonX activateButton;
		private DevComponents.DotNetBar.ButtonX cancelButton;
		private TextBox challengeText;
		private TextBox response1;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		/// <summary>
		/// Copied from the constructor argument and read by ShowDaysLeft; when false, the trial
		/// button is hidden while in demo mode.
		/// </summary>
		private bool allowTrialPeriod = false;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox response2;
        /// <summary>
        /// Both error providers belong to components, so Dispose releases them.
        /// </summary>
        private System.Windows.Forms.ErrorProvider response1ErrorProvider;
        private System.Windows.Forms.ErrorProvider response2ErrorProvider;
        private System.ComponentModel.IContainer components;

		#endregion

		#region Construction Methods

		/// <summary>
		/// Constructs a License Activation Form, disabling the trial button.
		/// </summary>
		/// <param name="title">
		/// The title of the License Activation Form window
		/// </param>
		protected LicenseActivationForm ( string title )
			: this ( title, false )
		{
		}

		/// <summary>
		/// Constructs a License Activation Form, allowing the user to retrieve more time to 
		/// activate the product.
		/// </summary>
		/// <param name="title">The title of the License Activation Form window.</param>
		/// <param name="allowTrial">Whether or not the trial period is to be allowed for this instance.</param>
		protected LicenseActivationForm ( string title, bool allowTrial)
            : this(title, allowTrial, typeof(LicenseServiceType).GetMethod("get_Instance").Invoke(null, null) as LicenseServiceType)
		{
		}

		/// <summary>
		/// Constructs a License Activation Form
		/// </summary>
		/// <param name="title">Title of Window</param>
		/// <param name="specificLicenseService">License Service on which the form will operate</param>
		protected LicenseActivationForm ( string title, bool allowTrial, LicenseServiceType specificLicenseService)
		{
			if (specificLicenseService == null) 
			{
				throw new ArgumentNullException("specificLicenseService");
			}

			currentLicenseService = specificLicenseService;

			// The controls exist only after this call, so every line that touches them must follow
			// it.
			InitializeComponent();
			// Must be set before ShowDaysLeft runs, because that method reads it.
			allowTrialPeriod = allowTrial;
	
			Text = title;

			// Shows the challenge as "SessionCode, ComputerId" in a read-only box the user can
			// copy.
			challengeText.Text = String.Format ( "{0}, {1}", CurrentLicenseService.SessionCode, CurrentLicenseService.ComputerId );
			// The designer text differs from the empty string, so this raises TextChanged, and
			// EnableDisableButtons then leaves Activate disabled.
			response1.Text = String.Empty;
			response2.Text = String.Empty;
        

			ShowDaysLeft();
		}


		#endregion

		#region Override Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose ( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					// components owns the two error providers created in InitializeComponent.
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mLicenseStatusLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.challengeText = new System.Windows.Forms.TextBox();
            this.response1 = new System.Windows.Forms.TextBox();
            this.trialButton = new DevComponents.DotNetBar.ButtonX();
            this.activateButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.label3 = new System.Windows.Forms.Label();
            this.response2 = new System.Windows.Forms.TextBox();
            this.response1ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.response2ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.response1ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.response2ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mLicenseStatusLabel
            // 
            this.mLicenseStatusLabel.Location = new System.Drawing.Point(40, 11);
            this.mLicenseStatusLabel.Name = "mLicenseStatusLabel";
            this.mLicenseStatusLabel.Size = new System.Drawing.Size(320, 23);
            this.mLicenseStatusLabel.TabIndex = 0;
            this.mLicenseStatusLabel.Text = "mLicenseStatusLabel";
            this.mLicenseStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Challenge Code:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Response1:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // challengeText
            // 
            this.challengeText.Location = new System.Drawing.Point(112, 42);
            this.challengeText.Name = "challengeText";
            this.challengeText.ReadOnly = true;
            this.challengeText.Size = new System.Drawing.Size(168, 20);
            this.challengeText.TabIndex = 2;
            this.challengeText.Text = "challengeText";
            // 
            // response1
            // 
            this.response1.Location = new System.Drawing.Point(112, 68);
            this.response1.Name = "response1";
            this.response1.Size = new System.Drawing.Size(168, 20);
            this.response1.TabIndex = 4;
            this.response1.Text = "challengeResponse";
            this.response1.TextChanged += new System.EventHandler(this.response1_TextChanged);
            // 
            // trialButton
            // 
            this.trialButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.trialButton.Location = new System.Drawing.Point(12, 124);
            this.trialButton.Name = "trialButton";
            this.trialButton.Size = new System.Drawing.Size(75, 23);
            this.trialButton.TabIndex = 7;
            this.trialButton.Text = "&Trial";
            this.trialButton.Click += new System.EventHandler(this.trialButton_Click);
            // 
            // activateButton
            // 
            this.activateButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.activateButton.Location = new System.Drawing.Point(164, 124);
            this.activateButton.Name = "activateButton";
            this.activateButton.Size = new System.Drawing.Size(75, 23);
            this.activateButton.TabIndex = 8;
            this.activateButton.Text = "&Activate";
            this.activateButton.Click += new System.EventHandler(this.activateButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(315, 124);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(205, 208, 213);
            this.panelEx1.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(139, 146, 155);
            this.panelEx1.ColorScheme.BarCaptionBackground = System.Drawing.Color.FromArgb(118, 128, 142);
            this.panelEx1.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.FromArgb(76, 83, 92);
            this.panelEx1.ColorScheme.BarCaptionInactiveBackground = System.Drawing.Color.FromArgb(240, 241, 242);
            this.panelEx1.ColorScheme.BarCaptionInactiveBackground2 = System.Drawing.Color.FromArgb(189, 194, 201);
            this.panelEx1.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.FromArgb(55, 60, 67);
            this.panelEx1.ColorScheme.BarDockedBorder = System.Drawing.Color.FromArgb(76, 83, 92);
            this.panelEx1.ColorScheme.BarFloatingBorder = System.Drawing.Color.FromArgb(55, 60, 67);
            this.panelEx1.ColorScheme.BarPopupBorder = System.Drawing.Color.FromArgb(145, 153, 164);
            this.panelEx1.ColorScheme.BarStripeColor = System.Drawing.Color.FromArgb(55, 60, 67);
            this.panelEx1.ColorScheme.CustomizeBackground = System.Drawing.Color.FromArgb(178, 183, 191);
            this.panelEx1.ColorScheme.CustomizeBackground2 = System.Drawing.Color.FromArgb(81, 88, 98);
            this.panelEx1.ColorScheme.DockSiteBackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.panelEx1.ColorScheme.ExplorerBarBackground = System.Drawing.Color.FromArgb(240, 241, 242);
            this.panelEx1.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.FromArgb(189, 194, 201);
            this.panelEx1.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(255, 211, 106);
            this.panelEx1.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.Black;
            this.panelEx1.ColorScheme.ItemExpandedBackground = System.Drawing.Color.FromArgb(145, 153, 164);
            this.panelEx1.ColorScheme.ItemExpandedBackground2 = System.Drawing.Color.FromArgb(101, 110, 122);
            this.panelEx1.ColorScheme.ItemExpandedBorder = System.Drawing.Color.FromArgb(145, 153, 164);
            this.panelEx1.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(225, 145, 153, 164);
            this.panelEx1.ColorScheme.ItemSeparatorShade = System.Drawing.Color.FromArgb(180, 255, 255, 255);
            this.panelEx1.ColorScheme.MenuBarBackground = System.Drawing.Color.FromArgb(83, 83, 83);
            this.panelEx1.ColorScheme.MenuBorder = System.Drawing.Color.FromArgb(145, 153, 164);
            this.panelEx1.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(239, 239, 239);
            this.panelEx1.ColorScheme.MenuUnusedSide = System.Drawing.Color.FromArgb(233, 233, 233);
            this.panelEx1.ColorScheme.PanelBackground = System.Drawing.Color.FromArgb(240, 241, 242);
            this.panelEx1.ColorScheme.PanelBackground2 = System.Drawing.Color.FromArgb(189, 194, 201);
            this.panelEx1.ColorScheme.PanelBorder = System.Drawing.Color.FromArgb(167, 173, 182);
            this.panelEx1.ColorScheme.PanelText = System.Drawing.Color.Black;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.label3);
            this.panelEx1.Controls.Add(this.response2);
            this.panelEx1.Controls.Add(this.trialButton);
            this.panelEx1.Controls.Add(this.cancelButton);
            this.panelEx1.Controls.Add(this.mLicenseStatusLabel);
            this.panelEx1.Controls.Add(this.activateButton);
            this.panelEx1.Controls.Add(this.response1);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.challengeText);
            this.panelEx1.Controls.Add(this.label2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(402, 157);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "Response2:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // response2
            // 
            this.response2.Location = new System.Drawing.Point(112, 94);
            this.response2.Name = "response2";
            this.response2.Size = new System.Drawing.Size(168, 20);
            this.response2.TabIndex = 6;
            this.response2.Text = "challengeResponse";
            this.response2.TextChanged += new System.EventHandler(this.response2_TextChanged);
            // 
            // response1ErrorProvider
            // 
            this.response1ErrorProvider.ContainerControl = this;
            // 
            // response2ErrorProvider
            // 
            this.response2ErrorProvider.ContainerControl = this;
            // 
            // LicenseActivationForm
            // 
            this.AcceptButton = this.activateButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(402, 157);
            this.ControlBox = false;
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(408, 185);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(408, 185);
            this.Name = "LicenseActivationForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.response1ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.response2ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
		
		#endregion

		#region Private Methods

		private void trialButton_Click(object sender, EventArgs e)
		{
				// Ends the modal session with OK without authenticating, the same result a
				// successful activation gives.
				DialogResult = DialogResult.OK;
		}


		private void activateButton_Click(object sender, EventArgs e)
		{
			int response1Int = 0;
			int response2Int = 0;

			// Text that fails to parse is ignored, leaving 0 to be passed to Authenticate.
			try
			{
				response1Int = Convert.ToInt32(response1.Text);
			}
			catch
			{
			}
			try
			{
				response2Int = int.Parse(response2.Text);
			}
			catch
			{
			}

			bool authenticated = false;
			try
			{
				Cursor = Cursors.WaitCursor;
				authenticated = CurrentLicenseService.Authenticate(response1Int, response2Int);
			}
			finally
			{
			Cursor = Cursors.Default;
			}
			if ( authenticated == true )
			{
				// Refreshes the status label so it matches the service state after authentication.
				ShowDaysLeft();

				string message = String.Empty;
				if ( CurrentLicenseService.InDemoMode == true )
				{
					// The date is today plus the remaining demo days in short-date form; with 5
					// days remaining it shows the date five days from now.
					message = String.Format ( Resources.Demo_Extended_Format, DateTime.Now.AddDays ( CurrentLicenseService.DemoDaysRemaining ).ToString ( "d" ) );
				}
				else
				{
					message = Resources.License_Activated;
				}

				MessageBox.Show( this, message, String.Format ( Resources.License_Activation_Title, Text ), MessageBoxButtons.OK, MessageBoxIcon.Information );
				
				// Closes the dialog only on success; a failure leaves it open for another attempt.
				DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show ( this, Resources.Invalid_Code_Entered, String.Format ( Resources.License_Activation_Title, Text ), MessageBoxButtons.OK, MessageBoxIcon.Stop );
			}
		}


		private void cancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Enable/Disable activate button based on the response text boxes being valid
		/// </summary>
		private void response2_TextChanged(object sender, EventArgs e)
		{
			EnableDisableButtons();
		}

		/// <summary>
		/// Enable/Disable activate button based on the response text boxes being valid
		/// </summary>
		private void response1_TextChanged(object sender, EventArgs e)
		{
			EnableDisableButtons();
		}

		/// <summary>
		/// Updates and shows the number of trial days left from the Demo Manager.
		/// </summary>
		/// 
		private void ShowDaysLeft() 
		{
			// Clock rollback is checked first, so it overrides every demo-state message and
			// disables the trial button.
			if ( CurrentLicenseService.ClockTurnedBack == true )
			{
				trialButton.Enabled = false;
				mLicenseStatusLabel.Text = Resources.Clock_Rollback_Detected;
				return;
			}

			// Demo mode with 0 or fewer days left reports the trial as expired.
			if ( CurrentLicenseService.InDemoMode && CurrentLicenseService.DemoDaysRemaining < 1 )
			{
				trialButton.Enabled = false;
				mLicenseStatusLabel.Text = Resources.Trial_Expired;
				return;
			}


			if ( CurrentLicenseService.InDemoMode ) 
			{
				trialButton.Enabled = true;

		
				// Without allowTrial, the user must activate even while demo days remain, so the
				// trial button is hidden.
				if (!allowTrialPeriod)
				{	// This is the case where we want to require licensing before license is activated, no trial period is allowed.
					mLicenseStatusLabel.Text = String.Format ( Resources.Application_Requires_Activation_Format, Text );
					trialButton.Enabled = false;
					trialButton.Visible = false;
					return;
				}

				// Exactly 1 day uses the singular resource; for example, 3 days uses the format
				// resource and shows 3.
				if ( 1 == CurrentLicenseService.DemoDaysRemaining )
				{
					mLicenseStatusLabel.Text = String.Format ( Resources.Trial_Days_Left_1, 1 );
				}
				else
				{
					mLicenseStatusLabel.Text = String.Format ( Resources.Trial_Days_Left_Format, CurrentLicenseService.DemoDaysRemaining );
				}
			}
			else
			{	
				// Outside demo mode, the label shows the Trial_Expired text and the trial button
				// is disabled.
				mLicenseStatusLabel.Text = Resources.Trial_Expired;
				trialButton.Enabled = false;
			}

		}


		/// <summary>
		/// Convenience property to cast the license service member variable to the base 
		/// License Service type.
		/// </summary>
		private LicenseServiceBase CurrentLicenseService
		{
			get
			{
				return currentLicenseService;
			}
		}


		/// <summary>
		/// Verifies that Response1 and Response2 are numbers.  Displays a message
		/// if one or the other is not.
		/// </summary>
		private void EnableDisableButtons()
		{
			bool response1ErrorProviderResult = false;
			bool response2ErrorProviderResult = false;

			try
			{
				// An empty box shows no error but leaves its flag false, so Activate stays
				// disabled.
				if (!string.IsNullOrEmpty(response1.Text))
				{
					Int32.Parse ( response1.Text );
					response1ErrorProviderResult = true;
				}
				response1ErrorProvider.Clear(); 
			}
			catch ( Exception )
			{
				// Non-numeric or out-of-range Int32 text shows an error icon whose message
				// includes the session code and computer id.
				response1ErrorProvider.SetError(response1, String.Format ( Resources.Invalid_Response_Entry_Format, CurrentLicenseService.SessionCode, CurrentLicenseService.ComputerId ) );
			}

			try
			{
				if (!string.IsNullOrEmpty(response2.Text))
				{
					Int32.Parse(response2.Text);
					response2ErrorProviderResult = true;
				}
				response2ErrorProvider.Clear();
			}
			catch ( Exception )
			{
				response2ErrorProvider.SetError(response2, String.Format( Resources.Invalid_Response_Entry_Format, CurrentLicenseService.SessionCode, CurrentLicenseService.ComputerId ) );
			}

			// Activate is enabled only when both boxes parse; for example, "123" and "" leave it
			// disabled.
			activateButton.Enabled = response1ErrorProviderResult && response2ErrorProviderResult;
		}

		#endregion

	}
}
