using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// Imports photos from a digital camera. A camera plugged in shows up as a drive holding a
	/// DCIM folder; its pictures (the types in the options' file filters) are listed, and on Import
	/// the checked ones (all of them with ImportAllPhoto) are copied into the camera photo folder
	/// (under a month-day-year subfolder with DateTimeSubfolderCamera), and removed from the camera
	/// with DeletePhotoFromCamera. FileNames lists the copies.
	/// </summary>
	public class PhotoCameraForm : Form
	{
		private PhotoAlbumOptions options;
		private ComboBox comboBoxCamera = new ComboBox();
		private ListView listViewPhotos = new ListView();
		private Button buttonImport = new Button();
		private Button buttonCancel = new Button();
		private ArrayList fileNames = new ArrayList();

		public PhotoCameraForm(PhotoAlbumOptions options)
		{
			this.options = options;
			this.Text = "Import Photos from Camera";
			this.ClientSize = new System.Drawing.Size(400, 320);
			this.StartPosition = FormStartPosition.CenterParent;
			comboBoxCamera.SetBounds(10, 10, 380, 21);
			comboBoxCamera.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxCamera.SelectedIndexChanged += delegate { OpenCamera((string)comboBoxCamera.SelectedItem); };
			listViewPhotos.SetBounds(10, 40, 380, 235);
			listViewPhotos.View = View.List;
			listViewPhotos.CheckBoxes = true;
			buttonImport.SetBounds(230, 285, 75, 25);
			buttonImport.Text = "Import";
			buttonImport.Click += delegate { Import(); this.DialogResult = DialogResult.OK; };
			buttonCancel.SetBounds(315, 285, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { comboBoxCamera, listViewPhotos, buttonImport, buttonCancel });
			this.CancelButton = buttonCancel;

			foreach (DriveInfo drive in DriveInfo.GetDrives())
				if (Directory.Exists(Path.Combine(drive.RootDirectory.FullName, "DCIM")))
					comboBoxCamera.Items.Add(drive.RootDirectory.FullName);
			if (comboBoxCamera.Items.Count > 0)
				comboBoxCamera.SelectedIndex = 0;
		}

		/// <summary>The imported photos' file names.</summary>
		public ArrayList FileNames
		{
			get { return fileNames; }
		}

		/// <summary>Lists the pictures in the DCIM folder of the camera at that root.</summary>
		public void OpenCamera(string root)
		{
			listViewPhotos.Items.Clear();
			string filters = "|" + options.FileFilters + "|";
			foreach (string file in Directory.GetFiles(Path.Combine(root, "DCIM"), "*", SearchOption.AllDirectories))
			{
				if (filters.IndexOf("|" + Path.GetExtension(file).TrimStart('.').ToUpper() + "|") < 0)
					continue;
				ListViewItem item = listViewPhotos.Items.Add(Path.GetFileName(file));
				item.Tag = file;
				item.Checked = true;
			}
		}

		/// <summary>Copies the chosen pictures off the camera.</summary>
		public void Import()
		{
			string folder = options.CameraFilePath;
			if (options.DateTimeSubfolderCamera)
			{
				DateTime now = DateTime.Now;
				folder = Path.Combine(folder, now.Month + "-" + now.Day + "-" + now.Year);
			}
			Directory.CreateDirectory(folder);
			foreach (ListViewItem item in listViewPhotos.Items)
			{
				if (!item.Checked && !options.ImportAllPhoto)
					continue;
				string source = (string)item.Tag;
				string target = Path.Combine(folder, Path.GetFileName(source));
				File.Copy(source, target, true);
				if (options.DeletePhotoFromCamera)
					File.Delete(source);
				fileNames.Add(target);
			}
		}
	}
}
