using System;
using System.Windows.Forms;

namespace BrileTor
{
	/// <summary>
	/// The voice control's About box, opened by the "Show About" voice command; Tag holds the
	/// description of the recognizer's speech profile.
	/// </summary>
	public class frmAbout : Form
	{
		private Label labelAbout = new Label();
		private Button buttonClose = new Button();

		public frmAbout()
		{
			this.Text = "About Voice Control";
			this.ClientSize = new System.Drawing.Size(300, 120);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			labelAbout.SetBounds(10, 10, 280, 65);
			buttonClose.SetBounds(215, 85, 75, 25);
			buttonClose.Text = "Close";
			buttonClose.Click += delegate { this.Close(); };
			this.Controls.AddRange(new Control[] { labelAbout, buttonClose });
			this.Load += delegate
			{
				labelAbout.Text = "BrileTor Photo Album voice control.\nSay \"Close About\" to close this window.\n\nSpeech profile: " + this.Tag;
			};
		}
	}
}
