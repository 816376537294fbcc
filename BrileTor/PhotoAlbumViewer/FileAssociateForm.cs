using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using BrileTor.ApplicationConfiguration;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Lets the ticked file types open in this program: each extension is pointed, in the
	/// user's registry classes, at a type whose open command starts the program with the file.
	/// </summary>
	public class FileAssociateForm : Form
	{
		public const string ProgId = "BrileTor.PhotoAlbumViewer";
		private static readonly string[] Extensions = { ".album", ".jpg", ".jpeg", ".bmp", ".gif", ".png", ".tif" };

		private CheckedListBox listTypes = new CheckedListBox();

		public FileAssociateForm(ApplicationSettings settings)
		{
			Text = "File Associations";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(260, 230);

			listTypes.Bounds = new Rectangle(10, 10, 240, 170);
			listTypes.CheckOnClick = true;
			foreach (string ext in Extensions)
				listTypes.Items.Add(ext, IsAssociated(ext));
			Button buttonOK = new Button();
			buttonOK.Bounds = new Rectangle(95, 195, 75, 25);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Bounds = new Rectangle(175, 195, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { listTypes, buttonOK, buttonCancel });
		}

		public static bool IsAssociated(string ext)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + ext))
				return key != null && ProgId.Equals(key.GetValue(""));
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			using (RegistryKey command = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + ProgId + @"\shell\open\command"))
				command.SetValue("", "\"" + Application.ExecutablePath + "\" \"%1\"");
			for (int i = 0; i < listTypes.Items.Count; i++)
			{
				string ext = (string)listTypes.Items[i];
				if (listTypes.GetItemChecked(i))
				{
					using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + ext))
						key.SetValue("", ProgId);
				}
				else if (IsAssociated(ext))
					Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\" + ext);
			}
		}
	}
}
