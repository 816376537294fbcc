/*
 * Collects one email address in a dialog whose text box is checked by the validation provider
 * against a required, case-insensitive regular-expression rule, re-run on each edit. OK and Cancel
 * set the form's DialogResult, and callers read the typed text through EmailAddress afterwards.
 */
namespace BrileTor.PhotoVideo
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Noogen.Validation;
	using BrileTor.ExtendedInterface;

	public class EmailAddressForm : System.Windows.Forms.Form
	{
		private Noogen.Validation.ValidationProvider validationProvider;
		private System.Windows.Forms.ImageList imageListIcons;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxEmail;
		private System.ComponentModel.IContainer components;

		public EmailAddressForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The validation provider and image list were created with components as their container,
		/// so disposing it releases both, only on the explicit disposing path.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BrileTor.PhotoVideo.EmailAddressForm));
			Noogen.Validation.ValidationRule validationRule1 = new Noogen.Validation.ValidationRule();
			this.validationProvider = new Noogen.Validation.ValidationProvider(this.components);
			this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// validationProvider
			// 
			this.validationProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
			this.validationProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("validationProvider.Icon")));
			// 
			// textBoxEmail
			// 
			this.textBoxEmail.Location = new System.Drawing.Point(25, 40);
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new System.Drawing.Size(200, 20);
			this.textBoxEmail.TabIndex = 4;
			this.textBoxEmail.Text = "";
			validationRule1.ErrorMessage = "%ControlName%  is not a valid email address, mailbox@domain";
			validationRule1.IsCaseSensitive = false;
			validationRule1.IsRequired = true;
			validationRule1.RegExPattern = "^([0-9a-zA-Z]([-.\\w]*[0-9a-zA-Z])?@([0-9a-zA-Z][-\\w]*[0-9a-zA-Z]\\.)+[a-zA-Z]{2," +
				"9})$";
			this.validationProvider.SetValidationRule(this.textBoxEmail, validationRule1);
			this.textBoxEmail.TextChanged += new System.EventHandler(this.textBoxEmail_TextChanged);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonCancel.Image")));
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 1;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(193, 80);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 7;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.SpecialButton;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonOk.Image")));
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageIndex = 0;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(89, 80);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 6;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.SpecialButton;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(25, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "Enter email address:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// EmailAddressForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(290, 116);
			this.Controls.Add(this.xpButtonCancel);
			this.Controls.Add(this.xpButtonOk);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxEmail);
			this.Name = "EmailAddressForm";
			this.Text = "EmailAddressForm";
			this.ResumeLayout(false);
		}
		public string EmailAddress
		{
			// Returns the raw text; OK closes the dialog whatever it holds, so the address may be
			// empty or fail the rule.
			get{ return textBoxEmail.Text; }
		}

		private void textBoxEmail_TextChanged(object sender, System.EventArgs e)
		{
			// Re-runs validation on every keystroke so the error mark follows the text as it is
			// typed.
			validationProvider.ValidationMessages( !validationProvider.Validate() );
		}
	}
}
