/*
 * Lets the user rename one image file on disk. The constructor fills the labels from the entry's
 * current path and puts the name, minus its extension, into the name box. Every edit of that box
 * rebuilds the full target path from the original folder, the typed name and the fixed extension,
 * and shows it in the top label. Ok moves the file and, only on success, writes the new path back
 * to the entry. On an IO or argument error, Ok shows the message and keeps the dialog open.
 */
namespace BrileTor.PhotoDialog
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using BrileTor.ExtendedInterface;
	using BrileTor.PhotoBrowser;
	using BrileTor.SystemFramework;
	using System.IO;


	public class ChangeFileNameForm : System.Windows.Forms.Form
	{

		public ChangeFileNameForm(ImageEntry inentry)
		{
			InitializeComponent();
			entry = inentry; 
			labelFullName.Text = entry.Tag.FileName;
			 
			// Calculate directory
			FileInfo fi = new FileInfo(entry.Tag.FileName);
			directory = fi.DirectoryName;

			// Calculate filename
			labelOldName.Text = fi.Name;
			labelExtension.Text = fi.Extension;
			// Extension includes the dot, so "IMG_01.jpg" (10) minus ".jpg" (4) leaves 6
			// characters, "IMG_01".
			int endpos = fi.Name.Length - fi.Extension.Length;
			// This raises TextChanged, which builds _fileName from directory and labelExtension,
			// so both must be set before this line.
			textBoxNewFilename.Text = fi.Name.Substring(0,endpos);

		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChangeFileNameForm));
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();
			this.labelFullName = new System.Windows.Forms.Label();
			this.textBoxNewFilename = new System.Windows.Forms.TextBox();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelOldName = new System.Windows.Forms.Label();
			this.labelExtension = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonCancel.Image")));
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 1;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(293, 128);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 5;
			this.xpButtonCancel.Text = "Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonOk.Image")));
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageIndex = 0;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(184, 128);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 4;
			this.xpButtonOk.Text = "Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonOk.Click += new System.EventHandler(this.xpButtonOk_Click);
			// 
			// labelFullName
			// 
			this.labelFullName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelFullName.Location = new System.Drawing.Point(96, 8);
			this.labelFullName.Name = "labelFullName";
			this.labelFullName.Size = new System.Drawing.Size(272, 40);
			this.labelFullName.TabIndex = 6;
			// 
			// textBoxNewFilename
			// 
			this.textBoxNewFilename.Location = new System.Drawing.Point(192, 96);
			this.textBoxNewFilename.Name = "textBoxNewFilename";
			this.textBoxNewFilename.Size = new System.Drawing.Size(128, 20);
			this.textBoxNewFilename.TabIndex = 7;
			this.textBoxNewFilename.Text = "";
			this.textBoxNewFilename.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxNewFilename.TextChanged += new System.EventHandler(this.textBoxNewFilename_TextChanged);
			// 
			// panelPreview
			// 
			this.panelPreview.Location = new System.Drawing.Point(8, 8);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(72, 72);
			this.panelPreview.TabIndex = 8;
			this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(96, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.TabIndex = 9;
			this.label1.Text = "Old Filename:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(96, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.TabIndex = 10;
			this.label2.Text = "New Filename:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOldName
			// 
			this.labelOldName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelOldName.Location = new System.Drawing.Point(192, 64);
			this.labelOldName.Name = "labelOldName";
			this.labelOldName.Size = new System.Drawing.Size(176, 20);
			this.labelOldName.TabIndex = 11;
			this.labelOldName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelExtension
			// 
			this.labelExtension.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelExtension.Location = new System.Drawing.Point(328, 96);
			this.labelExtension.Name = "labelExtension";
			this.labelExtension.Size = new System.Drawing.Size(40, 20);
			this.labelExtension.TabIndex = 12;
			this.labelExtension.Text = ".jpg";
			this.labelExtension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ChangeFileNameForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 166);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelExtension,
																		  this.labelOldName,
																		  this.label2,
																		  this.label1,
																		  this.panelPreview,
																		  this.textBoxNewFilename,
																		  this.labelFullName,
																		  this.xpButtonCancel,
																		  this.xpButtonOk});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeFileNameForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Filename";
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.ImageList imageListIcons;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private System.Windows.Forms.Label labelFullName;
		private System.Windows.Forms.Panel panelPreview;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelOldName;
		private System.Windows.Forms.Label labelExtension;
		private System.Windows.Forms.TextBox textBoxNewFilename;

		private BrileTor.PhotoBrowser.ImageEntry entry;
		/// <summary>
		/// Folder of the original file, so a renamed file always stays in the same folder.
		/// </summary>
		private string directory;
		/// <summary>
		/// Set only by SetNewFilenameLabel, which runs on each TextChanged of the name box.
		/// </summary>
		private string _fileName;
		/// <summary>
		/// Full new path, rebuilt on every edit of the name box.
		/// </summary>
		public String Filename
		{
			get
			{
				return _fileName;
			}
		}

		private void SetNewFilenameLabel()
		{
			 _fileName = "";
			// Root folders such as "C:\" already end in a separator; this avoids a doubled
			// backslash.
			if (directory.EndsWith("\\"))
				_fileName = directory + textBoxNewFilename.Text + labelExtension.Text;
			else
				_fileName = directory + "\\" + textBoxNewFilename.Text + labelExtension.Text;
			labelFullName.Text = _fileName;
		}

		private void panelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (entry != null)
				Utils.DrawBitmap(e.Graphics, entry.Preview, e.ClipRectangle);
		}

		private void textBoxNewFilename_TextChanged(object sender, System.EventArgs e)
		{
			SetNewFilenameLabel();
		}

		private void xpButtonOk_Click(object sender, System.EventArgs e)
		{

			// The tag is updated only after the move succeeds; if the move throws, it keeps the
			// old path.
			try
			{
				// File.Move throws IOException if the target already exists, so renaming onto
				// another file is reported, not overwritten. Invalid path characters raise
				// ArgumentException.
				File.Move(entry.Tag.FileName, _fileName);
			}
			catch (IOException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Clearing the result cancels the close that the Ok button's DialogResult would
				// cause, so the user can correct the name and retry.
				this.DialogResult = DialogResult.None;
				return;
			}
			catch (ArgumentException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult = DialogResult.None;
				return;
			}
			entry.Tag.FileName = _fileName;
		}
	}
}
