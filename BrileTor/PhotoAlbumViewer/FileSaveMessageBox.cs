using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Asks whether to save the changed album before its last view closes: Yes, No or Cancel.
	/// </summary>
	public class FileSaveMessageBox : Form
	{
		public FileSaveMessageBox()
		{
			Text = "PhotoAlbum Viewer";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 90);

			Label label = new Label();
			label.Bounds = new Rectangle(10, 10, 280, 30);
			label.Text = "The album has changed. Do you want to save the changes?";
			Controls.Add(label);
			string[] texts = { "Yes", "No", "Cancel" };
			DialogResult[] results = { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
			for (int i = 0; i < texts.Length; i++)
			{
				Button button = new Button();
				button.Bounds = new Rectangle(50 + i * 80, 55, 75, 25);
				button.Text = texts[i];
				button.DialogResult = results[i];
				Controls.Add(button);
				if (i == 0)
					AcceptButton = button;
				else if (i == 2)
					CancelButton = button;
			}
		}
	}
}
