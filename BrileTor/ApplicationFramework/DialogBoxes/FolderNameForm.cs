/*
 * Builds a fixed-size dialog in code with one text box and OK and Cancel buttons. Enter and Esc
 * trigger those buttons through AcceptButton and CancelButton, and their DialogResult closes the
 * form. The caller reads FolderName after ShowDialog returns OK; an entry of only blanks comes
 * back as an empty string.
 */
using System;
using System.Windows.Forms;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	/// <summary>
	/// Asks for the name of a new album folder; FolderName is the name typed, without surrounding
	/// blanks.
	/// </summary>
	public class FolderNameForm : Form
	{
		private TextBox textBoxName = new TextBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public FolderNameForm()
		{
			this.Text = "New Folder";
			this.ClientSize = new System.Drawing.Size(280, 80);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			textBoxName.SetBounds(10, 12, 260, 20);
			buttonOK.SetBounds(114, 45, 75, 25);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonCancel.SetBounds(195, 45, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { textBoxName, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		public string FolderName
		{
			get { return textBoxName.Text.Trim(); }
		}
	}
}
