using System;
using System.Windows.Forms;

namespace BrileTor
{
	/// <summary>
	/// Sets the lowest recognition accuracy (percent) a voice command needs. Tag brings the
	/// current limit; OK leaves the new limit in Tag, Cancel leaves -1 (keep the limit).
	/// </summary>
	public class frmAccuracyChange : Form
	{
		private NumericUpDown numericAccuracy = new NumericUpDown();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public frmAccuracyChange()
		{
			this.Text = "Speech Accuracy Limit";
			this.ClientSize = new System.Drawing.Size(250, 80);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			numericAccuracy.SetBounds(10, 12, 80, 20);
			numericAccuracy.Maximum = 100;
			buttonOK.SetBounds(84, 45, 75, 25);
			buttonOK.Text = "OK";
			buttonOK.Click += delegate { this.Tag = (int)numericAccuracy.Value; this.Close(); };
			buttonCancel.SetBounds(165, 45, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.Click += delegate { this.Tag = -1; this.Close(); };
			this.Controls.AddRange(new Control[] { numericAccuracy, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.Load += delegate { numericAccuracy.Value = Math.Max(0, Math.Min(100, (int)this.Tag)); };
		}
	}
}
