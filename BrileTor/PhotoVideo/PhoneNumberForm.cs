/*
 * Modal dialog that asks for a phone number in the form 111-222-3344. A Noogen validation rule on
 * the text box requires the field and checks it against a regular expression. Each edit re-runs
 * validation and passes the result to the provider. The caller reads PhoneNumber after the dialog
 * closes with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BrileTor.ExtendedInterface;

namespace BrileTor.PhotoVideo
{
	/// <summary>
	/// Summary description for PhoneNumberForm.
	/// </summary>
	public class PhoneNumberForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private System.Windows.Forms.TextBox textBoxPhoneNumber;
		private Noogen.Validation.ValidationProvider validationProvider;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.ComponentModel.IContainer components;

		public PhoneNumberForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			Noogen.Validation.ValidationRule validationRule2 = new Noogen.Validation.ValidationRule();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhoneNumberForm));
			this.textBoxPhoneNumber = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.validationProvider = new Noogen.Validation.ValidationProvider(this.components);
			this.SuspendLayout();
			// 
			// textBoxPhoneNumber
			// 
			this.textBoxPhoneNumber.Location = new System.Drawing.Point(24, 40);
			this.textBoxPhoneNumber.Name = "textBoxPhoneNumber";
			this.textBoxPhoneNumber.Size = new System.Drawing.Size(200, 20);
			this.textBoxPhoneNumber.TabIndex = 0;
			this.textBoxPhoneNumber.Text = "";
			validationRule2.ErrorMessage = "%ControlName% is not a valid phone number, 111-222-3344";
			validationRule2.IsCaseSensitive = false;
			validationRule2.IsRequired = true;
			validationRule2.RegExPattern = "^\\d{3}-\\d{3}-\\d{4}$";
			this.validationProvider.SetValidationRule(this.textBoxPhoneNumber, validationRule2);
			this.textBoxPhoneNumber.TextChanged += new System.EventHandler(this.textBoxPhoneNumber_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Enter phone number:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.xpButtonOk.Location = new System.Drawing.Point(88, 80);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 2;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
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
			this.xpButtonCancel.Location = new System.Drawing.Point(192, 80);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 3;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// validationProvider
			// 
			this.validationProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.BlinkIfDifferentError;
			this.validationProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("validationProvider.Icon")));
			// 
			// PhoneNumberForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 118);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.xpButtonCancel,
																		  this.xpButtonOk,
																		  this.label1,
																		  this.textBoxPhoneNumber});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhoneNumberForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Enter Phone Number";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the raw text box contents as typed.
		/// </summary>
		public string PhoneNumber
		{
			get { return textBoxPhoneNumber.Text; }
		}

		/// <summary>
		/// Validates on every change, so feedback updates while the user types rather than only
		/// when focus leaves the box.
		/// </summary>
		private void textBoxPhoneNumber_TextChanged(object sender, System.EventArgs e)
		{
			bool bValid = validationProvider.Validate();
			validationProvider.ValidationMessages(!bValid);
		}
	}
}
