/*
 * Provides a file-based activation dialog with three buttons. Challenge writes the XML text from
 * LicenseServiceBase.GetClientXML to a file the user picks. Response reads an XML file, checks it
 * with ApplicationLicenseService.Instance.PublicVerify, and stores verified text in the public
 * goodBlob field. OK closes the form, after which callers can read goodBlob.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EldaVo;


namespace EldaVo.LicenseManager
{
    public abstract class LicenseActivationForm2<LicenseServiceType> : Form where LicenseServiceType : LicenseServiceBase
    {
        private System.ComponentModel.IContainer components = null;

        private readonly LicenseServiceType currentLicenseService = null;

        private System.Windows.Forms.Button Challenge;
        private System.Windows.Forms.Button Response;
        private System.Windows.Forms.Button ok;

        /// <summary>
        /// Holds the last file text that passed PublicVerify; it is set to null when verification
        /// fails, and cancelling the open dialog leaves it unchanged.
        /// </summary>
        public String goodBlob = null;

        #region Override Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Challenge = new System.Windows.Forms.Button();
            this.Response = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Challenge
            // 
            this.Challenge.Location = new System.Drawing.Point(13, 13);
            this.Challenge.Name = "Challenge";
            this.Challenge.Size = new System.Drawing.Size(126, 23);
            this.Challenge.TabIndex = 0;
            this.Challenge.Text = "Generate Challenge";
            this.Challenge.UseVisualStyleBackColor = true;
            this.Challenge.Click += new System.EventHandler(this.OnChallenge);
            // 
            // Response
            // 
            this.Response.Location = new System.Drawing.Point(13, 42);
            this.Response.Name = "Response";
            this.Response.Size = new System.Drawing.Size(126, 23);
            this.Response.TabIndex = 1;
            this.Response.Text = "Update License";
            this.Response.UseVisualStyleBackColor = true;
            this.Response.Click += new System.EventHandler(this.OnResponse);
            // 
            // ok
            // 
            this.ok.Location = new System.Drawing.Point(12, 71);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(126, 23);
            this.ok.TabIndex = 2;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.OnOk);
            // 
            // LicenseActivationForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(162, 120);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.Response);
            this.Controls.Add(this.Challenge);
            this.Name = "LicenseActivationForm2";
            this.Text = "LicenseActivationForm2";
            this.ResumeLayout(false);

        }

        #endregion

        public LicenseActivationForm2(string title): this(title, false)
        {
        }

        public LicenseActivationForm2(string title, bool allowTrial)
            : this(title, allowTrial, typeof(LicenseServiceType).GetMethod("get_Instance").Invoke(null, null) as LicenseServiceType)
        {
        }

        public LicenseActivationForm2(string title, bool allowTrial, LicenseServiceType specificLicenseService)
        {
            currentLicenseService = specificLicenseService;
            InitializeComponent();
            Text = title;
        }

        private void OnChallenge(object sender, EventArgs e)
        {
            String initialName;
            // initialName comes back through the out parameter and becomes the default file name.
            String challenge = LicenseServiceBase.GetClientXML("Thunder", out initialName);

            SaveFileDialog SaveXmlFileDialog = new SaveFileDialog();
            SaveXmlFileDialog.Filter = "XML Files|*.xml";
            SaveXmlFileDialog.DefaultExt = ".xml";
            SaveXmlFileDialog.FileName = initialName + ".xml";


            if (SaveXmlFileDialog.ShowDialog() == DialogResult.OK)
            {
                System.IO.FileStream outs = (System.IO.FileStream)SaveXmlFileDialog.OpenFile();
                System.IO.StreamWriter sw = new System.IO.StreamWriter(outs);
                sw.Write(challenge);
                // Closing the writer also closes the FileStream returned by the dialog.
                sw.Close();
            }
        }

        private void OnResponse(object sender, EventArgs e)
        {
            LicenseServiceBase.GetKey();
            OpenFileDialog OpenXmlFileDialog = new OpenFileDialog();
            OpenXmlFileDialog.Filter = "XML Files|*.xml";
            OpenXmlFileDialog.DefaultExt = ".xml";
            OpenXmlFileDialog.FileName = "*.xml";


            if (OpenXmlFileDialog.ShowDialog() == DialogResult.OK)
            {
                System.IO.FileStream ins = (System.IO.FileStream)OpenXmlFileDialog.OpenFile();
                System.IO.StreamReader sr = new System.IO.StreamReader(ins);
                String blob = sr.ReadToEnd();
                sr.Close();
                // Verification goes through ApplicationLicenseService.Instance, whatever the
                // form's generic type is.
                if (ApplicationLicenseService.Instance.PublicVerify(blob))
                {
                    goodBlob = blob;
                }
                else
                {
                    MessageBox.Show("The file was not correctly signed (failed)");
                    goodBlob = null;
                }
            }
        }

        private void OnOk(object sender, EventArgs e)
        {
            Close();
        }
    }
}
