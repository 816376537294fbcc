/*
 * Scans images through TWAIN, saves each one as a JPEG or TIFF file under a base folder taken from
 * the album options, and lists the saved files with a thumbnail preview. The constructor binds
 * TWAIN to the form's window handle and copies the options into the controls. A scan disables the
 * form, registers it as a message filter and starts acquisition; PreFilterMessage then hands each
 * transferred image to SaveScannedImage. The option controls write straight into the shared
 * PhotoAlbumOptions and set bOptionChanged, which the Closed handler checks before persisting.
 * Callers read the saved entries through PhotoList.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using BrileTor.TwainLib;
using BrileTor.PhotoBrowser;
using BrileTor.SystemFramework;
using BrileTor.GdiPlusLib;
using BrileTor.ExtendedInterface;
using BrileTor.ApplicationFramework.Documents;

namespace BrileTor.TwainGui 
{
	/// <summary>
	/// Implementing IMessageFilter lets the form see every thread message before dispatch, which is
	/// how TWAIN replies reach it while a scan runs.
	/// </summary>
	public class PhotoTwainForm : System.Windows.Forms.Form, IMessageFilter
	{
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.CheckBox checkBoxScannerSubFolder;
		private System.Windows.Forms.Label labelScannerFileName;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Label labelScannerQuality;
		private System.Windows.Forms.TrackBar trackBarScannerQuality;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox comboBoxScannerFileType;
		private System.Windows.Forms.Label label10;
		private BrileTor.ExtendedInterface.XPButton xpButtonScan;
		private BrileTor.ExtendedInterface.XPButton xpButtonDone;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ImageList imageListIcons;
		private GroupBox groupBoxPreview;
		private ListView listViewPreview;
		private Panel panelPreview;
		private BrileTor.ExtendedInterface.XPButton xpButtonSelect;

		/// <summary>
		/// True only while this form is registered as a message filter and disabled; it keeps the
		/// filter from being added or removed twice.
		/// </summary>
		private bool msgfilter;
		/// <summary>
		/// Set by the option handlers and read once, when the form closes.
		/// </summary>
		private bool bOptionChanged = false;
		private Twain tw;
		/// <summary>
		/// Holds the Tag of each successfully saved image, added in the same order as the rows of
		/// listViewPreview, so a row index also indexes this list.
		/// </summary>
		private ArrayList photoEntry = new ArrayList();
		private PhotoAlbumOptions albumOptions;
		/// <summary>
		/// Thumbnail painted by panelPreview; it stays null until a preview row is chosen.
		/// </summary>
		private System.Drawing.Bitmap currentImage = null;
		/// <summary>
		/// Folder picked by the first saved image of the current transfer; it is cleared at each
		/// TransferReady and set only when the subfolder option is on.
		/// </summary>
		private string transferFolder = null;
		
		public PhotoTwainForm(PhotoAlbumOptions opts)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Reading Handle creates the window handle, which TWAIN needs for its messages, so
			// this must follow InitializeComponent.
			tw = new Twain();
			tw.Init(this.Handle);

			albumOptions = opts;
			
			// Must come after albumOptions is assigned, since it reads every control value from
			// it.
			SetControlValues();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal, never from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoTwainForm));
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.checkBoxScannerSubFolder = new System.Windows.Forms.CheckBox();
			this.labelScannerFileName = new System.Windows.Forms.Label();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.labelScannerQuality = new System.Windows.Forms.Label();
			this.trackBarScannerQuality = new System.Windows.Forms.TrackBar();
			this.label13 = new System.Windows.Forms.Label();
			this.comboBoxScannerFileType = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.xpButtonScan = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.xpButtonDone = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.groupBoxPreview = new System.Windows.Forms.GroupBox();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.listViewPreview = new System.Windows.Forms.ListView();
			this.xpButtonSelect = new BrileTor.ExtendedInterface.XPButton();
			this.groupBox11.SuspendLayout();
			this.groupBox12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarScannerQuality)).BeginInit();
			this.groupBoxPreview.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.checkBoxScannerSubFolder);
			this.groupBox11.Controls.Add(this.labelScannerFileName);
			this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox11.Location = new System.Drawing.Point(16, 172);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(392, 100);
			this.groupBox11.TabIndex = 5;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "File";
			// 
			// checkBoxScannerSubFolder
			// 
			this.checkBoxScannerSubFolder.Location = new System.Drawing.Point(16, 64);
			this.checkBoxScannerSubFolder.Name = "checkBoxScannerSubFolder";
			this.checkBoxScannerSubFolder.Size = new System.Drawing.Size(264, 24);
			this.checkBoxScannerSubFolder.TabIndex = 2;
			this.checkBoxScannerSubFolder.Text = "Create Subfolder Using Date/Time of Import";
			this.checkBoxScannerSubFolder.CheckedChanged += new System.EventHandler(this.checkBoxScannerSubFolder_CheckedChanged);
			// 
			// labelScannerFileName
			// 
			this.labelScannerFileName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelScannerFileName.Location = new System.Drawing.Point(16, 24);
			this.labelScannerFileName.Name = "labelScannerFileName";
			this.labelScannerFileName.Size = new System.Drawing.Size(360, 32);
			this.labelScannerFileName.TabIndex = 0;
			this.labelScannerFileName.Text = "label10";
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.labelScannerQuality);
			this.groupBox12.Controls.Add(this.trackBarScannerQuality);
			this.groupBox12.Controls.Add(this.label13);
			this.groupBox12.Controls.Add(this.comboBoxScannerFileType);
			this.groupBox12.Controls.Add(this.label10);
			this.groupBox12.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox12.Location = new System.Drawing.Point(16, 8);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(392, 152);
			this.groupBox12.TabIndex = 4;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "Import";
			// 
			// labelScannerQuality
			// 
			this.labelScannerQuality.Location = new System.Drawing.Point(176, 120);
			this.labelScannerQuality.Name = "labelScannerQuality";
			this.labelScannerQuality.Size = new System.Drawing.Size(72, 23);
			this.labelScannerQuality.TabIndex = 10;
			this.labelScannerQuality.Text = "5 (medium)";
			this.labelScannerQuality.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackBarScannerQuality
			// 
			this.trackBarScannerQuality.LargeChange = 25;
			this.trackBarScannerQuality.Location = new System.Drawing.Point(80, 72);
			this.trackBarScannerQuality.Maximum = 100;
			this.trackBarScannerQuality.Name = "trackBarScannerQuality";
			this.trackBarScannerQuality.Size = new System.Drawing.Size(256, 45);
			this.trackBarScannerQuality.SmallChange = 25;
			this.trackBarScannerQuality.TabIndex = 9;
			this.trackBarScannerQuality.TickFrequency = 25;
			this.trackBarScannerQuality.Value = 50;
			this.trackBarScannerQuality.ValueChanged += new System.EventHandler(this.trackBarScannerQuality_ValueChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(24, 72);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(56, 23);
			this.label13.TabIndex = 8;
			this.label13.Text = "Quality:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxScannerFileType
			// 
			this.comboBoxScannerFileType.Items.AddRange(new object[] {
																		 "JPEG",
																		 "TIFF"});
			this.comboBoxScannerFileType.Location = new System.Drawing.Point(88, 32);
			this.comboBoxScannerFileType.Name = "comboBoxScannerFileType";
			this.comboBoxScannerFileType.Size = new System.Drawing.Size(121, 21);
			this.comboBoxScannerFileType.TabIndex = 7;
			this.comboBoxScannerFileType.Text = "JPEG";
			this.comboBoxScannerFileType.SelectedIndexChanged += new System.EventHandler(this.comboBoxScannerFileType_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 32);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(64, 23);
			this.label10.TabIndex = 5;
			this.label10.Text = "Save As:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// xpButtonScan
			// 
			this.xpButtonScan.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonScan.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonScan.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonScan.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonScan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonScan.ImageIndex = 0;
			this.xpButtonScan.ImageList = this.imageListIcons;
			this.xpButtonScan.Location = new System.Drawing.Point(336, 304);
			this.xpButtonScan.Name = "xpButtonScan";
			this.xpButtonScan.Pressed = false;
			this.xpButtonScan.TabIndex = 6;
			this.xpButtonScan.Text = "Scan";
			this.xpButtonScan.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonScan.Click += new System.EventHandler(this.xpButtonScan_Click);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xpButtonDone
			// 
			this.xpButtonDone.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonDone.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonDone.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonDone.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonDone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonDone.ImageIndex = 1;
			this.xpButtonDone.ImageList = this.imageListIcons;
			this.xpButtonDone.Location = new System.Drawing.Point(448, 304);
			this.xpButtonDone.Name = "xpButtonDone";
			this.xpButtonDone.Pressed = false;
			this.xpButtonDone.TabIndex = 7;
			this.xpButtonDone.Text = "Done";
			this.xpButtonDone.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 2;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(560, 304);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 8;
			this.xpButtonCancel.Text = "Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// groupBoxPreview
			// 
			this.groupBoxPreview.Controls.Add(this.panelPreview);
			this.groupBoxPreview.Controls.Add(this.listViewPreview);
			this.groupBoxPreview.Location = new System.Drawing.Point(424, 8);
			this.groupBoxPreview.Name = "groupBoxPreview";
			this.groupBoxPreview.Size = new System.Drawing.Size(240, 264);
			this.groupBoxPreview.TabIndex = 9;
			this.groupBoxPreview.TabStop = false;
			this.groupBoxPreview.Text = "Preview";
			// 
			// panelPreview
			// 
			this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPreview.Location = new System.Drawing.Point(16, 144);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(208, 104);
			this.panelPreview.TabIndex = 1;
			this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
			// 
			// listViewPreview
			// 
			this.listViewPreview.AutoArrange = false;
			this.listViewPreview.LargeImageList = this.imageListIcons;
			this.listViewPreview.Location = new System.Drawing.Point(16, 24);
			this.listViewPreview.MultiSelect = false;
			this.listViewPreview.Name = "listViewPreview";
			this.listViewPreview.Size = new System.Drawing.Size(208, 104);
			this.listViewPreview.SmallImageList = this.imageListIcons;
			this.listViewPreview.TabIndex = 0;
			this.listViewPreview.View = System.Windows.Forms.View.List;
			this.listViewPreview.SelectedIndexChanged += new System.EventHandler(this.listViewPreview_SelectedIndexChanged);
			// 
			// xpButtonSelect
			// 
			this.xpButtonSelect.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSelect.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSelect.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSelect.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonSelect.ImageIndex = 0;
			this.xpButtonSelect.ImageList = this.imageListIcons;
			this.xpButtonSelect.Location = new System.Drawing.Point(192, 304);
			this.xpButtonSelect.Name = "xpButtonSelect";
			this.xpButtonSelect.Pressed = false;
			this.xpButtonSelect.Size = new System.Drawing.Size(104, 23);
			this.xpButtonSelect.TabIndex = 10;
			this.xpButtonSelect.Text = "Select Scanner";
			this.xpButtonSelect.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonSelect.Click += new System.EventHandler(this.xpButtonSelect_Click);
			// 
			// PhotoTwainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 350);
			this.Controls.Add(this.xpButtonSelect);
			this.Controls.Add(this.groupBoxPreview);
			this.Controls.Add(this.xpButtonCancel);
			this.Controls.Add(this.xpButtonDone);
			this.Controls.Add(this.xpButtonScan);
			this.Controls.Add(this.groupBox11);
			this.Controls.Add(this.groupBox12);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhotoTwainForm";
			this.Text = "Import Photos From Scanner";
			this.Load += new System.EventHandler(this.PhotoTwainForm_Load);
			this.Closed += new System.EventHandler(this.PhotoTwainForm_Closed);
			this.groupBox11.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarScannerQuality)).EndInit();
			this.groupBoxPreview.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs for every message of the thread while a scan is active. Returning false hands
		/// messages that are not for TWAIN back to normal dispatch; returning true consumes them.
		/// </summary>
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			// PassMessage sorts the message; Not means it does not belong to TWAIN.
			TwainCommand cmd = tw.PassMessage(ref m);
			if (cmd == TwainCommand.Not)
				return false;

			// A TWAIN message that needs no action is still consumed.
			if (cmd == TwainCommand.Null)
				return true;

			switch(cmd)
			{
				// Both close paths remove the filter and re-enable the form before the source is
				// closed.
				case TwainCommand.CloseRequest:
					EndingScan();
					tw.CloseSrc();
					break;
				case TwainCommand.CloseOk:
					EndingScan();
					tw.CloseSrc();
					break;
				case TwainCommand.TransferReady:
				{
					// Each entry is an image handle passed straight to SaveScannedImage, saved in
					// transfer order, all into one folder chosen for this transfer.
					transferFolder = null;
					ArrayList pics = tw.TransferPictures();
					for(int i = 0;i < pics.Count;i++)
					{
						IntPtr img = (IntPtr)pics[i];
						SaveScannedImage(img);
					}
					break;
				}
				case TwainCommand.DeviceEvent:
					// Device events are consumed without any action.
					break;
			}
			return true;
		}
		/// <summary>
		/// The msgfilter check makes repeated close messages harmless, since the filter is removed
		/// and the form re-enabled only once.
		/// </summary>
		private void EndingScan()
		{
			if(msgfilter){
				Application.RemoveMessageFilter(this);
				msgfilter = false;
				this.Enabled = true;
       
				// Returns focus to this form once the scanner's window has closed.
				this.Activate();
			}
		}

		private void xpButtonScan_Click(object sender, System.EventArgs e)
		{
			try{
				// The form stays disabled while the scanner's own UI runs. The filter is added
				// before Acquire so that the source's first message is already caught.
				if(!msgfilter){
					this.Enabled = false;
					msgfilter = true;
					Application.AddMessageFilter(this);
				}
				tw.Acquire();
			}
			catch(Exception)
			{
				// Because msgfilter was set just above, this removes the filter and re-enables the
				// form before the warning appears.
				EndingScan();
				MessageBox.Show("The scanner cannot be started. Please choose another scanner.","Scan Warning",MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void xpButtonSelect_Click(object sender, System.EventArgs e)
		{
			try{
				// Shows the source picker; any failure is swallowed without a message.
				tw.Select();
			}
			catch(Exception){}
		}

		private void SaveScannedImage(IntPtr image)
		{
			// The label text holds the base save path copied from the options.
			string albumPath = labelScannerFileName.Text;
			int	folderSeq = 1;
			System.DateTime now = System.DateTime.Now;
			
			// The name is month-day-year without leading zeros.
			string folderName = now.Month.ToString() + "-" + now.Day.ToString() + "-" + now.Year.ToString();
				
			if(checkBoxScannerSubFolder.Checked)
			{
				albumPath = System.IO.Path.Combine(albumPath, folderName);
				
				// The first page of a transfer picks the folder: if the dated folder exists, "-1",
				// "-2", ... are tried until a free name is found. The transfer's other pages follow it.
				if(transferFolder != null)
					albumPath = transferFolder;
				else if(System.IO.Directory.Exists(albumPath))
				{
					while (true)
					{
						string newAlbumPath = albumPath + "-" + folderSeq.ToString();
						if(System.IO.Directory.Exists(newAlbumPath)== false)
						{
							albumPath = newAlbumPath;
							break;
						}
						folderSeq++;
					}
				}
				// Remembered so the transfer's later pages use the same folder; with the option
				// off, albumPath stays the base path.
				transferFolder = albumPath;
			}
			
			// The folder is created only for a non-empty path; an existing folder is left as it
			// is.
			if((albumPath != null) && (albumPath.Length > 0))
				System.IO.Directory.CreateDirectory(albumPath);

			string[] fileNames = System.IO.Directory.GetFiles(albumPath);
			string ftype = ".jpg";
			// Only index 1 gives TIFF; any other index, including no selection, saves as JPEG.
			if(this.comboBoxScannerFileType.SelectedIndex == 1)
				ftype = ".tif";
			// The number is the count of all files already in the folder, so four existing files
			// give "scan_<date>_4.jpg"; a number already taken moves on to the next free one.
			string fileName = System.IO.Path.Combine(albumPath, "scan_" + folderName + "_" + fileNames.Length.ToString() + ftype);
			for (int fileSeq = fileNames.Length + 1; System.IO.File.Exists(fileName); fileSeq++)
				fileName = System.IO.Path.Combine(albumPath, "scan_" + folderName + "_" + fileSeq.ToString() + ftype);

			// The upper-cased extension (".JPG" or ".TIF") is passed as the format together with
			// the stored quality. A false result means nothing is recorded or listed for this
			// image.
			bool bRet = Gdip.SaveDIBAs(image, fileName, ftype.ToUpper(), albumOptions.ScannerQuality);
			
			if(bRet == true)
			{
				// The Tag is what PhotoList returns and what the preview handler casts to
				// PhotoEntry.
				ImageEntry entry = new ImageEntry(fileName);
				photoEntry.Add(entry.Tag);
				System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
				// The row shows the bare file name with icon index 3 of imageListIcons.
				ListViewItem item = new ListViewItem(fi.Name, 3);

				listViewPreview.Items.Add(item);
				// Selecting the item raises SelectedIndexChanged, which loads its thumbnail into
				// the preview.
				item.Selected = true;
				panelPreview.Invalidate();
			}
		}

		/// <summary>
		/// Returns the live list itself, so it reflects every save made by this form.
		/// </summary>
		public ArrayList PhotoList { get { return photoEntry; } }
		
		private void SetControlValues()
		{
			// The trackbar accepts 0 to 100, so a stored value outside that range makes the
			// assignment throw.
			this.trackBarScannerQuality.Value = albumOptions.ScannerQuality;
			// The FileType values follow the combo order: 0 is JPEG, 1 is TIFF.
			this.comboBoxScannerFileType.SelectedIndex = (int)albumOptions.FileType;
			this.checkBoxScannerSubFolder.Checked = albumOptions.DateTimeSubfolderScanner;
			// The label doubles as the base folder that SaveScannedImage reads.
			this.labelScannerFileName.Text = albumOptions.ScannerFilePath;
			this.SetQualityLabels();
		}

		private void SetQualityLabels()
		{
			// The label reads the stored option, not the trackbar, so the option must be updated
			// first. The bands are 0–24, 25–49, 50–74, 75–99 and 100.
			string str = albumOptions.ScannerQuality.ToString();

			// For example, a quality of 80 skips the first three tests and shows "80 (High)".
			if(albumOptions.ScannerQuality < 25)
				this.labelScannerQuality.Text = str + " (Lowest)";
			else if(albumOptions.ScannerQuality < 50)
				this.labelScannerQuality.Text = str + " (Low)";
			else if(albumOptions.ScannerQuality < 75)
				this.labelScannerQuality.Text = str + " (Medium)";
			else if(albumOptions.ScannerQuality < 100)
				this.labelScannerQuality.Text = str + " (High)";
			else 
				this.labelScannerQuality.Text = str + " (Maximum)";
		}

		private void trackBarScannerQuality_ValueChanged(object sender, System.EventArgs e)
		{
			// Only a real difference marks a change, so setting the trackbar from the stored value
			// leaves the flag clear.
			if(albumOptions.ScannerQuality != this.trackBarScannerQuality.Value)
			{
				bOptionChanged = true;
				albumOptions.ScannerQuality = this.trackBarScannerQuality.Value;
			}

			// The label is refreshed even when the value is unchanged.
			SetQualityLabels();
		}

		private void comboBoxScannerFileType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.albumOptions.FileType = (FileType)this.comboBoxScannerFileType.SelectedIndex;
			// Every index change counts as a change, even one that selects the stored type again.
			this.bOptionChanged = true;
			
			// Quality applies only to JPEG.
			if(this.comboBoxScannerFileType.SelectedIndex == 0)
			{
				this.trackBarScannerQuality.Enabled = true;
				this.labelScannerQuality.Enabled = true;
			}
			else
			{
				// With TIFF selected, both the quality trackbar and its label are disabled.
				this.trackBarScannerQuality.Enabled = false;
				this.labelScannerQuality.Enabled = false;
			}
		}

		private void checkBoxScannerSubFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each toggle is stored at once and marks the options changed.
			this.albumOptions.DateTimeSubfolderScanner = this.checkBoxScannerSubFolder.Checked;
			this.bOptionChanged = true;
		}

		private void listViewPreview_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// While nothing is saved yet, selection changes leave the preview untouched.
			if(this.photoEntry.Count >0)
			{
				PhotoEntry entry;
				
				// With no selection, the first entry is shown. List rows and photoEntry are taken
				// to be in the same order.
				if(this.listViewPreview.SelectedIndices.Count == 0)
					entry = (PhotoEntry)this.photoEntry[0];
				else 
					entry = (PhotoEntry)this.photoEntry[this.listViewPreview.SelectedIndices[0]];
				
				// The thumbnail is shown as returned, and the repaint then draws it.
				this.currentImage = entry.Thumnail;
				this.panelPreview.Invalidate();
			}
		}

		private void panelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The clip rectangle is passed as the drawing area, so only the region being repainted
			// is drawn.
			if(currentImage != null)
				Utils.DrawBitmap(e.Graphics,currentImage, e.ClipRectangle);
		}

		private void PhotoTwainForm_Load(object sender, System.EventArgs e)
		{
			// Displays of fewer than 15 bits per pixel are refused, and the form closes from Load.
			if(BrileTor.TwainLib.Twain.ScreenBitDepth < 15)
			{
				MessageBox.Show("You have to set video mode to high/true-color!","Scanner Warning",MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.Close();
			}
		}

		private void PhotoTwainForm_Closed(object sender, System.EventArgs e)
		{
			// Options are written only if a control changed them.
			tw.Finish();
			// Finish releases TWAIN each time the form closes, before any options are saved.
			if(bOptionChanged)
				albumOptions.WriteToRegistry();
		}
	}
}
