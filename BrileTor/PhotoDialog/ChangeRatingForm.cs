/*
 * A dialog that shows a photo count and lets the user choose a new rating between 1 and 5; its two
 * buttons carry OK and Cancel dialog results, and the caller reads Rating afterwards.
 */
namespace BrileTor.PhotoDialog
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using BrileTor.ExtendedInterface;

	[CLSCompliant(true)]
	public class ChangeRatingForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelNumber;
		private System.Windows.Forms.NumericUpDown numericUpDownRating;
		private System.Windows.Forms.Label label2;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;

		private System.ComponentModel.Container components = null;

		public ChangeRatingForm(int number, int avgRating)
		{
			InitializeComponent();
			labelNumber.Text = number.ToString();
			// This must follow InitializeComponent, which sets the 1 to 5 range; an avgRating
			// outside that range makes this assignment throw ArgumentOutOfRangeException.
			numericUpDownRating.Value = avgRating;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChangeRatingForm));
			this.label1 = new System.Windows.Forms.Label();
			this.labelNumber = new System.Windows.Forms.Label();
			this.numericUpDownRating = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRating)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "Number of Photos:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelNumber
			// 
			this.labelNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelNumber.Location = new System.Drawing.Point(144, 16);
			this.labelNumber.Name = "labelNumber";
			this.labelNumber.Size = new System.Drawing.Size(48, 23);
			this.labelNumber.TabIndex = 1;
			this.labelNumber.Text = "1";
			this.labelNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownRating
			// 
			this.numericUpDownRating.Location = new System.Drawing.Point(144, 56);
			this.numericUpDownRating.Maximum = new System.Decimal(new int[] {
																				5,
																				0,
																				0,
																				0});
			this.numericUpDownRating.Minimum = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.numericUpDownRating.Name = "numericUpDownRating";
			this.numericUpDownRating.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownRating.TabIndex = 2;
			this.numericUpDownRating.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 53);
			this.label2.Name = "label2";
			this.label2.TabIndex = 3;
			this.label2.Text = "New Photo Rating:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonOk.Image")));
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.Location = new System.Drawing.Point(48, 104);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.Size = new System.Drawing.Size(64, 23);
			this.xpButtonOk.TabIndex = 4;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonCancel.Image")));
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.Location = new System.Drawing.Point(128, 104);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.Size = new System.Drawing.Size(64, 23);
			this.xpButtonCancel.TabIndex = 5;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// ChangeRatingForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(218, 152);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.xpButtonCancel,
																		  this.xpButtonOk,
																		  this.label2,
																		  this.numericUpDownRating,
																		  this.labelNumber,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeRatingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Rating";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRating)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public int Rating
		{
			// The control holds whole values from 1 to 5, so converting to a short and widening to
			// int keeps the value unchanged.
			get{ return System.Convert.ToInt16(numericUpDownRating.Value); }
		}
	}
}
