using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Lists the photos of a folder to tick the ones to open, into one album or one album each.
	/// </summary>
	public class DirectoryBrowserForm : Form
	{
		private static readonly string[] Extensions = { ".jpg", ".jpeg", ".bmp", ".gif", ".png", ".tif", ".tiff" };

		private TextBox textBoxFolder = new TextBox();
		private CheckedListBox listFiles = new CheckedListBox();
		private CheckBox checkBoxSameAlbum = new CheckBox();

		public DirectoryBrowserForm()
		{
			Text = "Browse Photos";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(400, 330);

			textBoxFolder.Bounds = new Rectangle(10, 10, 290, 20);
			textBoxFolder.Leave += new EventHandler(textBoxFolder_Leave);
			Button buttonBrowse = new Button();
			buttonBrowse.Bounds = new Rectangle(310, 8, 80, 24);
			buttonBrowse.Text = "Folder...";
			buttonBrowse.Click += new EventHandler(buttonBrowse_Click);
			listFiles.Bounds = new Rectangle(10, 40, 380, 220);
			listFiles.CheckOnClick = true;
			checkBoxSameAlbum.Bounds = new Rectangle(10, 268, 200, 22);
			checkBoxSameAlbum.Text = "Add to the same album";
			checkBoxSameAlbum.Checked = true;

			Button buttonOK = new Button();
			buttonOK.Bounds = new Rectangle(230, 298, 75, 25);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			Button buttonCancel = new Button();
			buttonCancel.Bounds = new Rectangle(315, 298, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { textBoxFolder, buttonBrowse, listFiles, checkBoxSameAlbum, buttonOK, buttonCancel });
		}

		/// <summary>
		/// The folder whose photos are listed, all ticked.
		/// </summary>
		public string Folder
		{
			get { return textBoxFolder.Text; }
			set
			{
				textBoxFolder.Text = value;
				listFiles.Items.Clear();
				if (!Directory.Exists(value))
					return;
				foreach (string file in Directory.GetFiles(value))
				{
					if (Array.IndexOf(Extensions, Path.GetExtension(file).ToLower()) >= 0)
						listFiles.Items.Add(file, true);
				}
			}
		}

		/// <summary>
		/// The ticked photos.
		/// </summary>
		public string[] FileNames
		{
			get
			{
				ArrayList names = new ArrayList();
				foreach (object item in listFiles.CheckedItems)
					names.Add(item.ToString());
				return (string[])names.ToArray(typeof(string));
			}
		}

		public bool AddToSameAlbum
		{
			get { return checkBoxSameAlbum.Checked; }
			set { checkBoxSameAlbum.Checked = value; }
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.SelectedPath = textBoxFolder.Text;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					Folder = dlg.SelectedPath;
			}
		}

		private void textBoxFolder_Leave(object sender, EventArgs e)
		{
			Folder = textBoxFolder.Text;
		}
	}
}
