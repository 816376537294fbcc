/*
 * An about dialog. The constructor first builds the labels, icon, rich text box and button, then
 * fills the labels and the window caption with fixed text. It also loads a license document into
 * the read-only text box when that file exists next to the program. The only interaction is the
 * button, whose click closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using BrileTor.ExtendedInterface;

namespace BrileTor.PhotoDialog
{
    /// <summary>
    /// Summary description for AboutForm.
    /// </summary>
    public class AboutForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// This label and the description label are protected, so a derived form can reach them;
        /// the other controls stay private.
        /// </summary>
        protected System.Windows.Forms.Label lblAdditionalInfo;
        private System.Windows.Forms.Label lblApplicationCopyright;
        private System.Windows.Forms.Label lblApplicationTitle;
        protected System.Windows.Forms.Label lblApplicationDescription;
        private System.Windows.Forms.PictureBox picApplicationIcon;
        private System.Windows.Forms.RichTextBox rtbAdditionalInfo;
        private System.Windows.Forms.Label lblApplicationCompany;
        private System.Windows.Forms.Label lblApplicationVersion;
        private BrileTor.ExtendedInterface.XPButton xpButtonOk;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public AboutForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // This must follow InitializeComponent, because it writes into controls that only
            // exist once that method has created them.
            SetAboutBoxValues();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // When disposing is false the call comes from the finalizer, so only the base class
            // cleans up and the component container is left alone.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
            this.picApplicationIcon = new System.Windows.Forms.PictureBox();
            this.lblAdditionalInfo = new System.Windows.Forms.Label();
            this.lblApplicationCopyright = new System.Windows.Forms.Label();
            this.lblApplicationTitle = new System.Windows.Forms.Label();
            this.lblApplicationDescription = new System.Windows.Forms.Label();
            this.rtbAdditionalInfo = new System.Windows.Forms.RichTextBox();
            this.lblApplicationCompany = new System.Windows.Forms.Label();
            this.lblApplicationVersion = new System.Windows.Forms.Label();
            this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();

            this.SuspendLayout();
            // 
            // picApplicationIcon
            // 
            this.picApplicationIcon.Image = ((System.Drawing.Image)(resources.GetObject("picApplicationIcon.Image")));
            this.picApplicationIcon.Location = new System.Drawing.Point(16, 16);
            this.picApplicationIcon.Name = "picApplicationIcon";
            this.picApplicationIcon.Size = new System.Drawing.Size(32, 32);
            this.picApplicationIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picApplicationIcon.TabIndex = 21;
            this.picApplicationIcon.TabStop = false;
            // 
            // lblAdditionalInfo
            // 
            this.lblAdditionalInfo.Location = new System.Drawing.Point(8, 136);
            this.lblAdditionalInfo.Name = "lblAdditionalInfo";
            this.lblAdditionalInfo.Size = new System.Drawing.Size(416, 16);
            this.lblAdditionalInfo.TabIndex = 20;
            this.lblAdditionalInfo.Text = "Additional Information";
            // 
            // lblApplicationCopyright
            // 
            this.lblApplicationCopyright.Location = new System.Drawing.Point(72, 80);
            this.lblApplicationCopyright.Name = "lblApplicationCopyright";
            this.lblApplicationCopyright.Size = new System.Drawing.Size(400, 16);
            this.lblApplicationCopyright.TabIndex = 15;
            // 
            // lblApplicationTitle
            // 
            this.lblApplicationTitle.Location = new System.Drawing.Point(72, 8);
            this.lblApplicationTitle.Name = "lblApplicationTitle";
            this.lblApplicationTitle.Size = new System.Drawing.Size(400, 16);
            this.lblApplicationTitle.TabIndex = 17;
            // 
            // lblApplicationDescription
            // 
            this.lblApplicationDescription.Location = new System.Drawing.Point(72, 104);
            this.lblApplicationDescription.Name = "lblApplicationDescription";
            this.lblApplicationDescription.Size = new System.Drawing.Size(400, 24);
            this.lblApplicationDescription.TabIndex = 19;
            // 
            // rtbAdditionalInfo
            // 
            this.rtbAdditionalInfo.Location = new System.Drawing.Point(8, 160);
            this.rtbAdditionalInfo.Name = "rtbAdditionalInfo";
            this.rtbAdditionalInfo.ReadOnly = true;
            this.rtbAdditionalInfo.Size = new System.Drawing.Size(464, 200);
            this.rtbAdditionalInfo.TabIndex = 22;
            this.rtbAdditionalInfo.Text = "";
            // 
            // lblApplicationCompany
            // 
            this.lblApplicationCompany.Location = new System.Drawing.Point(72, 56);
            this.lblApplicationCompany.Name = "lblApplicationCompany";
            this.lblApplicationCompany.Size = new System.Drawing.Size(400, 16);
            this.lblApplicationCompany.TabIndex = 23;
            // 
            // lblApplicationVersion
            // 
            this.lblApplicationVersion.Location = new System.Drawing.Point(72, 32);
            this.lblApplicationVersion.Name = "lblApplicationVersion";
            this.lblApplicationVersion.Size = new System.Drawing.Size(400, 16);
            this.lblApplicationVersion.TabIndex = 24;

            this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonOk.Location = new System.Drawing.Point(376, 368);
            this.xpButtonOk.Name = "xpButtonOk";
            this.xpButtonOk.Pressed = false;
            this.xpButtonOk.Size = new System.Drawing.Size(96, 23);
            this.xpButtonOk.TabIndex = 25;
            this.xpButtonOk.Text = "&Ok";
            this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonOk.Click += new EventHandler(btnOK_Click);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(498, 400);
            this.Controls.Add(this.xpButtonOk);
            this.Controls.Add(this.lblApplicationVersion);
            this.Controls.Add(this.lblApplicationCompany);
            this.Controls.Add(this.rtbAdditionalInfo);
            this.Controls.Add(this.picApplicationIcon);
            this.Controls.Add(this.lblAdditionalInfo);
            this.Controls.Add(this.lblApplicationCopyright);
            this.Controls.Add(this.lblApplicationTitle);
            this.Controls.Add(this.lblApplicationDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// This handler is attached to the button's Click event inside InitializeComponent.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fill the dialog with titles...
        /// </summary>
        private void SetAboutBoxValues()
        {
            lblApplicationVersion.Text        = "Version 2.1.0.1089";
            lblApplicationCompany.Text        = "BrinoTo Corporation";
            lblApplicationDescription.Text    = "The application organizes, improves, prints and emails your family photos";
            lblApplicationCopyright.Text      = "Copyright (C) 2005-2006 BrinoTo Corporation";
            this.Text                         = "About PhotoStudio";
            lblApplicationTitle.Text          = "BrinoTo PhotoStudio";
            // The path is built from the executable's folder rather than the current working
            // directory, so it resolves the same way wherever the program was launched from.
            string filePath = Path.Combine(Application.StartupPath, @"Data\License.rtf");
            // If the file is missing, the text box keeps the empty text set in InitializeComponent
            // and no error is raised.
            if (File.Exists(filePath))
            {   rtbAdditionalInfo.LoadFile(filePath, RichTextBoxStreamType.RichText); }
        }
    }
}
