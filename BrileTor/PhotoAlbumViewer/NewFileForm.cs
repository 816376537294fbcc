using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Asks for a new album's name and its page size in pixels.
	/// </summary>
	public class NewFileForm : Form
	{
		private TextBox textBoxName = new TextBox();
		private NumericUpDown numericWidth = new NumericUpDown();
		private NumericUpDown numericHeight = new NumericUpDown();

		public NewFileForm()
		{
			Text = "New";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(280, 150);

			string[] labels = { "Name:", "Width:", "Height:" };
			for (int i = 0; i < labels.Length; i++)
			{
				Label label = new Label();
				label.Bounds = new Rectangle(10, 14 + i * 30, 70, 20);
				label.Text = labels[i];
				Controls.Add(label);
			}
			textBoxName.Bounds = new Rectangle(85, 10, 180, 20);
			numericWidth.Bounds = new Rectangle(85, 40, 80, 20);
			numericHeight.Bounds = new Rectangle(85, 70, 80, 20);
			numericWidth.Minimum = numericHeight.Minimum = 1;
			numericWidth.Maximum = numericHeight.Maximum = 10000;
			numericWidth.Value = 800;
			numericHeight.Value = 600;

			Button buttonOK = new Button();
			buttonOK.Bounds = new Rectangle(110, 115, 75, 25);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			Button buttonCancel = new Button();
			buttonCancel.Bounds = new Rectangle(195, 115, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { textBoxName, numericWidth, numericHeight, buttonOK, buttonCancel });
		}

		public string FileName
		{
			get { return textBoxName.Text; }
			set { textBoxName.Text = value; }
		}

		public float GetWidth
		{
			get { return (float)numericWidth.Value; }
		}

		public float GetHeight
		{
			get { return (float)numericHeight.Value; }
		}
	}
}
