/*
 * Shows a trial reminder dialog. A constructor records the trial start date. If the purchase RTF
 * file exists, the constructor loads it into the read-only rich text box. On Load, the elapsed
 * whole days set the day count, the label colours and the registration message. Continue closes
 * the dialog with Cancel after more than 40 days and with OK otherwise, so the caller acts on that
 * result. Order starts a browser process on the store page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using BrileTor.ExtendedInterface;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	public class ReminderForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelReminder;
		private System.Windows.Forms.Label labelRegReminder;
		private BrileTor.ExtendedInterface.XPButton xpButtonOrder;
		private BrileTor.ExtendedInterface.XPButton xpButtonContinue;
		private System.Windows.Forms.RichTextBox richTextBox1;
		/// <summary>
		/// Start of the trial; each elapsed-day calculation subtracts its ticks from DateTime.Now.
		/// </summary>
		private DateTime installed;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ReminderForm( DateTime dt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			installed = dt;

			//load program purchase infomation.
			string fileName = Path.Combine( Application.StartupPath,@"Data\purchase.rtf");
			// If the file is missing, the box keeps its designer placeholder text.
			if ( File.Exists(fileName) )
			{
                richTextBox1.LoadFile(fileName, RichTextBoxStreamType.RichText);
			}
		}

		/// <summary>
		/// Works like the other constructor but reads the RTF from the path as given.
		/// </summary>
		public ReminderForm( string fileName, DateTime dt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			installed = dt;

			if ( File.Exists(fileName) )
			{
                richTextBox1.LoadFile(fileName, RichTextBoxStreamType.RichText);
			}
		}


		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReminderForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelReminder = new System.Windows.Forms.Label();
			this.labelRegReminder = new System.Windows.Forms.Label();
			this.xpButtonOrder = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonContinue = new BrileTor.ExtendedInterface.XPButton();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(456, 104);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(448, 23);
			this.label1.TabIndex = 4;
			this.label1.Text = "You are using trial version of the Examplesoft PhotoStudio";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelReminder
			// 
			this.labelReminder.Location = new System.Drawing.Point(4, 144);
			this.labelReminder.Name = "labelReminder";
			this.labelReminder.Size = new System.Drawing.Size(448, 23);
			this.labelReminder.TabIndex = 5;
			this.labelReminder.Text = "You are on day 1 of your 30-day trial period";
			this.labelReminder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelRegReminder
			// 
			this.labelRegReminder.Location = new System.Drawing.Point(0, 176);
			this.labelRegReminder.Name = "labelRegReminder";
			this.labelRegReminder.Size = new System.Drawing.Size(456, 48);
			this.labelRegReminder.TabIndex = 6;
			this.labelRegReminder.Text = "If you decide to keep the software,  please purchase a full version of our produc" +
				"t. You may click on Order Online Now... button to go to our product site.";
			// 
			// xpButtonOrder
			// 
			this.xpButtonOrder.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOrder.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOrder.BtnState = BrileTor.ExtendedInterface.ControlState.normal;
			this.xpButtonOrder.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2007;
			this.xpButtonOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOrder.ImageIndex = 12;
			this.xpButtonOrder.Location = new System.Drawing.Point(168, 432);
			this.xpButtonOrder.Name = "xpButtonOrder";
			this.xpButtonOrder.Pressed = false;
			this.xpButtonOrder.Size = new System.Drawing.Size(112, 23);
			this.xpButtonOrder.TabIndex = 7;
			this.xpButtonOrder.Text = "Order Online Now...";
			this.xpButtonOrder.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonOrder.Click += new System.EventHandler(this.xpButtonOrder_Click);
			// 
			// xpButtonContinue
			// 
			this.xpButtonContinue.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonContinue.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonContinue.BtnState = BrileTor.ExtendedInterface.ControlState.normal;
			this.xpButtonContinue.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2007;
			this.xpButtonContinue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonContinue.ImageIndex = 12;
			this.xpButtonContinue.Location = new System.Drawing.Point(320, 432);
			this.xpButtonContinue.Name = "xpButtonContinue";
			this.xpButtonContinue.Pressed = false;
			this.xpButtonContinue.Size = new System.Drawing.Size(112, 23);
			this.xpButtonContinue.TabIndex = 8;
			this.xpButtonContinue.Text = "Continue Evaluation";
			this.xpButtonContinue.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonContinue.Click += new System.EventHandler(this.xpButtonContinue_Click);
			// 
			// richTextBox1
			// 
			this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.Location = new System.Drawing.Point(8, 232);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(440, 192);
			this.richTextBox1.TabIndex = 9;
			this.richTextBox1.Text = "richTextBox1";
			// 
			// ReminderForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			this.ClientSize = new System.Drawing.Size(456, 470);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.xpButtonContinue);
			this.Controls.Add(this.xpButtonOrder);
			this.Controls.Add(this.labelRegReminder);
			this.Controls.Add(this.labelReminder);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReminderForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Friendly Reminder";
			this.Load += new System.EventHandler(this.ReminderForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void ReminderForm_Load(object sender, System.EventArgs e)
		{
			// Days truncates to whole days: 2.5 elapsed days gives Days 2, shown as day 3. A start
			// date in the future gives a negative span.
			TimeSpan ts = new TimeSpan( DateTime.Now.Ticks - installed.Ticks );
			labelReminder.Text = String.Format("You are on day {0} of your 30-day trial period.",
				ts.Days+1);

			// Day numbers up to 25 stay blue; from Days 25 on, shown as day 26, the label turns
			// red.
			if ( ts.Days < 25 )
			{
				labelReminder.ForeColor = System.Drawing.Color.Blue;
			}
			else
			{
				labelReminder.ForeColor = System.Drawing.Color.Red;
			}

			// Days 0 to 30 keep the normal message. From 31 the expired text appears, yet Continue
			// still returns OK up to 40.
			if ( ts.Days < 31 )
			{
				labelRegReminder.ForeColor = System.Drawing.Color.Black;
				labelRegReminder.Text = "If you decide to keep the software, please purchase a full "+
					"version of our product. You may click on Order Online Now... button to go to our "+
					"product site.";
			}
			else
			{
				labelRegReminder.ForeColor = System.Drawing.Color.Red;
				labelRegReminder.Text = "Your evaluation period is over. If you decide to keep the " +
					"software, please purchase a full version of our product. You may click on Order "+
					"Online Now... button to go to our product site.";
			}
		}

		private void xpButtonContinue_Click(object sender, System.EventArgs e)
		{
			TimeSpan ts = new TimeSpan( DateTime.Now.Ticks - installed.Ticks );
			// 41 or more elapsed days give Cancel. Up to 40 give OK, even past the 30-day period.
			if ( ts.Days > 40 )
			{
				this.DialogResult = DialogResult.Cancel;
			}
			else
				this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void xpButtonOrder_Click(object sender, System.EventArgs e)
		{
			// The process is started with no check on its outcome.
			System.Diagnostics.Process.Start("IExplore.exe","www.examplesoft.example/OnlineStore.aspx");
		}
	}
}
