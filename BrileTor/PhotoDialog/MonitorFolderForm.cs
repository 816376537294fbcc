using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Edits the list of folders the organizer monitors for new photos.
	/// </summary>
	public class MonitorFolderForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBoxFolders;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public MonitorFolderForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Null entries are skipped, but a null array throws. Duplicates are kept as given, unlike
		/// folders added through the button.
		/// </summary>
		public MonitorFolderForm(string[] folders) : this()
		{
			foreach (string folder in folders)
				if (folder != null)
					listBoxFolders.Items.Add(folder);
		}

		/// <summary>
		/// The folders in the list, in order.
		/// </summary>
		public string[] FolderNames
		{
			get
			{
				string[] names = new string[listBoxFolders.Items.Count];
				// CopyTo into a string array requires every item to be a string.
				listBoxFolders.Items.CopyTo(names, 0);
				return names;
			}
		}

		private void InitializeComponent()
		{
			this.listBoxFolders = new System.Windows.Forms.ListBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.listBoxFolders.Location = new System.Drawing.Point(8, 8);
			this.listBoxFolders.Size = new System.Drawing.Size(280, 160);
			this.buttonAdd.Location = new System.Drawing.Point(296, 8);
			this.buttonAdd.Text = "&Add...";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			this.buttonRemove.Location = new System.Drawing.Point(296, 40);
			this.buttonRemove.Text = "&Remove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			this.buttonOK.Location = new System.Drawing.Point(296, 112);
			this.buttonOK.Text = "OK";
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonCancel.Location = new System.Drawing.Point(296, 144);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(380, 176);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.listBoxFolders, this.buttonAdd, this.buttonRemove, this.buttonOK, this.buttonCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Monitor Folders";
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				// Items.Contains compares strings exactly and is case-sensitive, so a path
				// differing only in case is added again.
				if (dialog.ShowDialog(this) == DialogResult.OK && !listBoxFolders.Items.Contains(dialog.SelectedPath))
					listBoxFolders.Items.Add(dialog.SelectedPath);
			}
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			if (listBoxFolders.SelectedIndex > -1)
				listBoxFolders.Items.RemoveAt(listBoxFolders.SelectedIndex);
		}
	}
}
