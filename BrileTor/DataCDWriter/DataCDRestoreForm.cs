/*
 * Lists the files on a chosen CD drive and copies them into a destination folder. On load it fills
 * the drive list from CDDrive.GetCDDriveLetters, opens the first drive and, if a disc is ready,
 * walks the disc twice: once to count files for the progress bar, then again to fill the list
 * view. Each list item keeps its source path in Tag and its destination path in the third column.
 * Restore gathers those two values into index-aligned arrays and hands them to a ProgressWindow.
 * The copying runs on a thread-pool thread while that window is shown modally, and missing
 * destination folders are created on demand. The ProgressForm overrides drive the status-bar
 * progress bar and the percentage shown in the window title.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using vbAccelerator.Components.Shell;
using BrileTor.Acclaim;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ExtendedInterface;

namespace BrileTor.DataCDWriter
{
	/// <summary>
	/// Form to restore data from a CD.
	/// </summary>
	public class DataCDRestoreForm : ProgressForm
	{
		private System.Windows.Forms.ComboBox comboBoxDrives;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Created in the Load handler; its open state decides what the Load/Unload button does,
		/// and its CDInserted and CDRemoved events refresh the list.
		/// </summary>
		private CDDrive m_Drive;
		private Hashtable backupHashtable;
		private System.Windows.Forms.StatusBar statusBar;
		private BrileTor.ExtendedInterface.XPButton xpButtonOpen;
		private BrileTor.ExtendedInterface.XPButton xpButtonRestore;
		private System.Windows.Forms.ListView listViewCDData;
		private System.Windows.Forms.ColumnHeader columnHeaderFileName;
		private System.Windows.Forms.ColumnHeader columnHeaderFilesize;
		private System.Windows.Forms.ColumnHeader columnHeaderOldPath;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label labelDest;
		private System.Windows.Forms.Label labelDestFolder;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.CheckBox checkBoxRestoreOriginal;
		private BrileTor.ExtendedInterface.XPButton xpButtonGetFolder;
		private System.Windows.Forms.StatusBarPanel spMessage;
		private System.Windows.Forms.StatusBarPanel spProgress;
		private System.Windows.Forms.StatusBarPanel spContents;
		private System.Windows.Forms.ProgressBar progressBar;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private System.Windows.Forms.StatusBarPanel spButton;
		private System.Windows.Forms.ImageList imageListIcons;
		private BrileTor.ExtendedInterface.XPButton xpButtonHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

	   public DataCDRestoreForm()
	   {		   
	      InitializeComponent();
		   // Moves the progress bar into the status bar over spProgress: it starts at spMessage's
		   // right edge (200 px) and is 250 px wide, so it looks like part of the status bar.
		   progressBar.Parent = statusBar;
		   progressBar.Location = new Point( spMessage.Width, 0);
		   progressBar.Width = spProgress.Width;
		   progressBar.Height = statusBar.Height;			
		   progressBar.Visible = false;
		   // Puts Cancel just past the progress panel, at x = 200 + 250 + 5 = 455.
		   xpButtonCancel.Location = new Point( spMessage.Width + spProgress.Width +5, 0);
		   xpButtonCancel.Height = statusBar.Height;
		   xpButtonCancel.Visible = false;		
			// Default destination is Data\Restore under the startup folder; RestoreFolder returns
			// whatever this label holds.
			labelDestFolder.Text = Path.Combine(System.Windows.Forms.Application.StartupPath, @"Data\Restore");
		}		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataCDRestoreForm));
			this.comboBoxDrives = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.spMessage = new System.Windows.Forms.StatusBarPanel();
			this.spProgress = new System.Windows.Forms.StatusBarPanel();
			this.spButton = new System.Windows.Forms.StatusBarPanel();
			this.spContents = new System.Windows.Forms.StatusBarPanel();
			this.xpButtonOpen = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.xpButtonRestore = new BrileTor.ExtendedInterface.XPButton();
			this.listViewCDData = new System.Windows.Forms.ListView();
			this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFilesize = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOldPath = new System.Windows.Forms.ColumnHeader();
			this.panelTop = new System.Windows.Forms.Panel();
			this.checkBoxRestoreOriginal = new System.Windows.Forms.CheckBox();
			this.xpButtonGetFolder = new BrileTor.ExtendedInterface.XPButton();
			this.labelDestFolder = new System.Windows.Forms.Label();
			this.labelDest = new System.Windows.Forms.Label();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			((System.ComponentModel.ISupportInitialize)(this.spMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spContents)).BeginInit();
			this.panelTop.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBoxDrives
			// 
			this.comboBoxDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDrives.Location = new System.Drawing.Point(104, 16);
			this.comboBoxDrives.Name = "comboBoxDrives";
			this.comboBoxDrives.Size = new System.Drawing.Size(80, 21);
			this.comboBoxDrives.TabIndex = 5;
			this.comboBoxDrives.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrives_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "CD Drives:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 392);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.spMessage,
																						 this.spProgress,
																						 this.spButton,
																						 this.spContents});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(640, 22);
			this.statusBar.TabIndex = 7;
			// 
			// spMessage
			// 
			this.spMessage.Width = 200;
			// 
			// spProgress
			// 
			this.spProgress.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.spProgress.Width = 250;
			// 
			// spButton
			// 
			this.spButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.spButton.MinWidth = 80;
			this.spButton.Width = 80;
			// 
			// spContents
			// 
			this.spContents.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.spContents.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.spContents.Width = 94;
			// 
			// xpButtonOpen
			// 
			this.xpButtonOpen.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOpen.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOpen.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOpen.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOpen.ImageIndex = 3;
			this.xpButtonOpen.ImageList = this.imageListIcons;
			this.xpButtonOpen.Location = new System.Drawing.Point(192, 16);
			this.xpButtonOpen.Name = "xpButtonOpen";
			this.xpButtonOpen.Pressed = false;
			this.xpButtonOpen.TabIndex = 8;
			this.xpButtonOpen.Text = "&Load";
			this.xpButtonOpen.Type = BrileTor.ExtendedInterface.ButtonType.Command;
			this.xpButtonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xpButtonRestore
			// 
			this.xpButtonRestore.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRestore.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRestore.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRestore.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonRestore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRestore.ImageIndex = 1;
			this.xpButtonRestore.ImageList = this.imageListIcons;
			this.xpButtonRestore.Location = new System.Drawing.Point(536, 16);
			this.xpButtonRestore.Name = "xpButtonRestore";
			this.xpButtonRestore.Pressed = false;
			this.xpButtonRestore.Size = new System.Drawing.Size(88, 23);
			this.xpButtonRestore.TabIndex = 9;
			this.xpButtonRestore.Text = "&Restore";
			this.xpButtonRestore.Type = BrileTor.ExtendedInterface.ButtonType.Command;
			this.xpButtonRestore.Click += new System.EventHandler(this.xpButtonRestore_Click);
			// 
			// listViewCDData
			// 
			this.listViewCDData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnHeaderFileName,
																							  this.columnHeaderFilesize,
																							  this.columnHeaderOldPath});
			this.listViewCDData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewCDData.Location = new System.Drawing.Point(0, 0);
			this.listViewCDData.Name = "listViewCDData";
			this.listViewCDData.Size = new System.Drawing.Size(640, 289);
			this.listViewCDData.TabIndex = 10;
			this.listViewCDData.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderFileName
			// 
			this.columnHeaderFileName.Text = "File name";
			this.columnHeaderFileName.Width = 180;
			// 
			// columnHeaderFilesize
			// 
			this.columnHeaderFilesize.Text = "File size";
			this.columnHeaderFilesize.Width = 100;
			// 
			// columnHeaderOldPath
			// 
			this.columnHeaderOldPath.Text = "Destination Path";
			this.columnHeaderOldPath.Width = 340;
			// 
			// panelTop
			// 
			this.panelTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.checkBoxRestoreOriginal,
																				   this.xpButtonGetFolder,
																				   this.labelDestFolder,
																				   this.labelDest,
																				   this.comboBoxDrives,
																				   this.xpButtonOpen,
																				   this.label1,
																				   this.xpButtonRestore,
																				   this.xpButtonCancel,
																				   this.xpButtonHelp});
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(640, 100);
			this.panelTop.TabIndex = 11;
			// 
			// checkBoxRestoreOriginal
			// 
			this.checkBoxRestoreOriginal.Checked = true;
			this.checkBoxRestoreOriginal.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxRestoreOriginal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxRestoreOriginal.Location = new System.Drawing.Point(288, 16);
			this.checkBoxRestoreOriginal.Name = "checkBoxRestoreOriginal";
			this.checkBoxRestoreOriginal.Size = new System.Drawing.Size(208, 24);
			this.checkBoxRestoreOriginal.TabIndex = 13;
			this.checkBoxRestoreOriginal.Text = "Import Restored photos to PhotoStudio";
			this.checkBoxRestoreOriginal.CheckedChanged += new System.EventHandler(this.checkBoxRestoreOriginal_CheckedChanged);
			// 
			// xpButtonGetFolder
			// 
			this.xpButtonGetFolder.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonGetFolder.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonGetFolder.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonGetFolder.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonGetFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonGetFolder.ImageIndex = 0;
			this.xpButtonGetFolder.ImageList = this.imageListIcons;
			this.xpButtonGetFolder.Location = new System.Drawing.Point(536, 44);
			this.xpButtonGetFolder.Name = "xpButtonGetFolder";
			this.xpButtonGetFolder.Pressed = false;
			this.xpButtonGetFolder.Size = new System.Drawing.Size(88, 23);
			this.xpButtonGetFolder.TabIndex = 12;
			this.xpButtonGetFolder.Text = "Get Folder";
			this.xpButtonGetFolder.Type = BrileTor.ExtendedInterface.ButtonType.Command;
			this.xpButtonGetFolder.Click += new System.EventHandler(this.xpButtonGetFolder_Click);
			// 
			// labelDestFolder
			// 
			this.labelDestFolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelDestFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDestFolder.Location = new System.Drawing.Point(104, 56);
			this.labelDestFolder.Name = "labelDestFolder";
			this.labelDestFolder.Size = new System.Drawing.Size(424, 32);
			this.labelDestFolder.TabIndex = 11;
			this.labelDestFolder.Text = "Destination:";
			// 
			// labelDest
			// 
			this.labelDest.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDest.Location = new System.Drawing.Point(16, 56);
			this.labelDest.Name = "labelDest";
			this.labelDest.Size = new System.Drawing.Size(72, 16);
			this.labelDest.TabIndex = 10;
			this.labelDest.Text = "Destination:";
			this.labelDest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 4;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(544, 72);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 15;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Command;
			this.xpButtonCancel.Click += new System.EventHandler(this.xpButtonCancel_Click);
			// 
			// xpButtonHelp
			// 
			this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 6;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(536, 72);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.Size = new System.Drawing.Size(88, 23);
			this.xpButtonHelp.TabIndex = 37;
			this.xpButtonHelp.Text = "&Help";
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.Command;
			this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 100);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(640, 3);
			this.splitter1.TabIndex = 12;
			this.splitter1.TabStop = false;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.listViewCDData});
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBottom.Location = new System.Drawing.Point(0, 103);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(640, 289);
			this.panelBottom.TabIndex = 13;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(440, 400);
			this.progressBar.Name = "progressBar";
			this.progressBar.TabIndex = 14;
			// 
			// DataCDRestoreForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(640, 414);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.progressBar,
																		  this.panelBottom,
																		  this.splitter1,
																		  this.panelTop,
																		  this.statusBar});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DataCDRestoreForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Restore Data from CD";
			this.Load += new System.EventHandler(this.DataCDRestoreForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataCDRestoreForm_KeyUp);
			this.Closed += new System.EventHandler(this.DataCDRestoreForm_Closed);
			((System.ComponentModel.ISupportInitialize)(this.spMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spContents)).EndInit();
			this.panelTop.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        #region ProgressForm Overrides
        protected override void DoSetText(string text)
        {
            // TitleRoot is the prefix that UpdateStatusText puts in front of the percentage in the
            // window title.
            this.TitleRoot = text;
        }

        protected override void DoShowForm(object doc)
        {
        }

        protected override void DoShowPreview(object doc)
        {
        }
        /// <summary>
        /// The actual method that does any work on the progress bar
        /// </summary>
        /// <param name="val"></param>
        protected override void DoIncrement(int val)
        {
            // Sets the bar directly to val, the same as DoStepTo, rather than adding val to the
            // current value.
            progressBar.Value = val;
            UpdateStatusText(val);
        }
        protected override void DoStepTo(int val)
        {
            progressBar.Value = val;
            UpdateStatusText(val);
        }
        protected override void DoBegin(int minimum, int maximum)
        {
            // Shows the progress controls first, then applies the range, which also resets the bar
            // to the minimum.
            DoBegin();
            DoSetRange(minimum, maximum);
        }
        protected override void DoBegin()
        {
            xpButtonCancel.Visible = true;
            xpButtonHelp.Visible = false;       
            progressBar.Visible = true;
        }
        protected override void DoSetRange(int minimum, int maximum)
        {
            progressBar.Minimum = minimum;
            progressBar.Maximum = maximum;
            progressBar.Value = minimum;
        }
        protected override void DoEnd()
        {
            // Clears the base class's running flag, hides the progress controls and puts the
            // window title back to a fixed string.
            IsThreadRunning = false;
            progressBar.Visible = false;
            xpButtonCancel.Visible = false;
            xpButtonHelp.Visible = true;
            this.Text = "Restore DATA from CD";
        }
        protected override void DoPreviewEnd()
        {
        }
        protected override void UpdateStatusText(int count)
        {
            // Integer percentage of the bar's range; with Minimum 0, Maximum 40 and Value 10 this
            // gives 10 * 100 / 40 = 25, shown as " - 25% complete".
            this.Text = this.TitleRoot + string.Format(" - {0}% complete", progressBar.Value * 100 / (progressBar.Maximum - progressBar.Minimum));
        }
        #endregion
        private void xpButtonCancel_Click(object sender, System.EventArgs e)
        {
            base.AbortWork();
        }
        /// <summary>
        /// A flag to indicate whether to import restored photos
        /// </summary>
        public bool ImportPhotos
        {
            get
            {
                // Checked by default in the designer.
                return checkBoxRestoreOriginal.Checked;
            }
        }
        /// <summary>
        /// A folder which to restora photos from CD and import if ImportPhotos flag is on
        /// </summary>
        public string RestoreFolder
        {
            get
            {
                return labelDestFolder.Text;
            }
        }
		private void UpdateVisualControls()
		{
			// Restore is enabled only while the list has at least one item. This runs after each
			// load, drive open or close, disc removal, checkbox change and drive selection.
			xpButtonRestore.Enabled = listViewCDData.Items.Count > 0;
		}
		private void ReadCDContents()
		{
			// The drive letter from the combo plus a colon, for example "E" becomes "E:".
			string drive = comboBoxDrives.Text + ":";
			listViewCDData.Items.Clear();

			this.Cursor = Cursors.WaitCursor;
			int count = 0;
			// The first pass counts every file so that Maximum equals the number of items
			// FillListview adds. Both walks must visit the same files, or the per-item
			// progressBar.Value++ can go past Maximum.
			CountFileNumbers(drive, ref count);

			progressBar.Visible = true;
			progressBar.Minimum = 0;
			progressBar.Maximum = count;
			progressBar.Value = 0;
			// Passing true maps files at the disc root straight into the destination folder
			// instead of into a subfolder named after the root.
			FillListview(drive, labelDestFolder.Text, true);
			progressBar.Visible = false;

			spMessage.Text = "Ready";
			this.Cursor = Cursors.Default;

			UpdateVisualControls();
		}
		/// <summary>
		/// A file path adds a single item. A folder adds its own files, then recurses into each
		/// subfolder with that subfolder's name appended to the destination. For example,
		/// E:\A\b.jpg with destination C:\R becomes C:\R\A\b.jpg.
		/// </summary>
		private void FillListview(string srcPath, string destPath, bool bRoot)
		{
			//Process all the files directly under this folder 
			if(File.Exists(srcPath))
			{
				FileInfo fileInfo = new FileInfo(srcPath);
				ListViewItem item = new ListViewItem(fileInfo.Name);
				// The full source path is kept here; RestorePhotos reads it back as the file to
				// copy.
				item.Tag = fileInfo.FullName;
                // Bytes converted to kilobytes, e.g. 2048 bytes becomes 2.0.
                float fDestSize = fileInfo.Length / 1024f;
				item.SubItems.Add(Utils.FormatFileSize(fDestSize, true));;
				// This third column (SubItems[2]) is the destination path that RestorePhotos
				// copies to.
				item.SubItems.Add(Path.Combine(destPath, fileInfo.Name));
				listViewCDData.Items.Add(item);
				progressBar.Value++;
				spMessage.Text = string.Format("Reading from CD {0} of {1} ", progressBar.Value, progressBar.Maximum);
				return;
			}

			//Process all the files
			DirectoryInfo sourceFolder = new DirectoryInfo(srcPath);
			string sDestPath;
			if(bRoot) sDestPath = destPath;
			else sDestPath = Path.Combine(destPath, sourceFolder.Name);
			
			FileInfo[] fileSystemInfo = sourceFolder.GetFiles();
			foreach(FileInfo fileInfo in fileSystemInfo)
			{
				ListViewItem item = new ListViewItem(fileInfo.Name);
				item.Tag = fileInfo.FullName;
                float fDestSize = fileInfo.Length / 1024f;
				item.SubItems.Add(Utils.FormatFileSize(fDestSize, true));;
				item.SubItems.Add(Path.Combine(sDestPath, fileInfo.Name));
				listViewCDData.Items.Add(item);
				progressBar.Value++;
				spMessage.Text = string.Format("Reading from CD {0} of {1} ", progressBar.Value, progressBar.Maximum);
			}
			//Process all the subfolders under this folder recursively.
			DirectoryInfo[] diSourceSub = sourceFolder.GetDirectories();
			foreach(DirectoryInfo nextDir in diSourceSub)
				//Call this method agian, but pass in the subdolder as the folder to process
				FillListview(nextDir.FullName, sDestPath, false);
		}
		/// <summary>
		/// Follows the same walk as FillListview. The count is passed by ref so that every
		/// recursion level adds to one total.
		/// </summary>
		private void CountFileNumbers(string srcPath, ref int count)
		{
			//Process all the files directly under this folder 
			if(File.Exists(srcPath))
			{
				count++;
				return;
			}

			//Process all the files
			DirectoryInfo sourceFolder = new DirectoryInfo(srcPath);
			count += sourceFolder.GetFiles().Length;
			
			//Process all the subfolders under this folder recursively.
			DirectoryInfo[] diSourceSub = sourceFolder.GetDirectories();
			foreach(DirectoryInfo nextFolder in diSourceSub)
				//Call this method agian, but pass in the subdolder as the folder to process
				CountFileNumbers(nextFolder.FullName, ref count);
		}
		#region Restore Methods
		private void RestorePhotos(Hashtable backup)
		{
			int count = 0;
			string sourceDrive = comboBoxDrives.Text + ":";

			string[] srcFiles = new string[listViewCDData.Items.Count];
			string[] destFiles = new string[listViewCDData.Items.Count];
			// srcFiles[i] and destFiles[i] always come from the same list item, so the worker can
			// pair them by index.
			foreach(ListViewItem item in listViewCDData.Items)
			{
				srcFiles[count] = item.Tag.ToString();
				destFiles[count++] = item.SubItems[2].Text;
			}
			RestorePhotoFiles(srcFiles, destFiles);
		}
		private void RestorePhotoFiles(string[] srcfileNames, string[] destfileNames)
		{
			try
			{
				// The ProgressWindow carries both arrays to the worker and also serves as the
				// worker's IProgressCallback.
				ProgressWindow progressDialog = new ProgressWindow();
				progressDialog.Text = "Restoring photos";
				progressDialog.fileNames = srcfileNames;
				progressDialog.destFileNames = destfileNames;
				// ShowDialog blocks this thread until the dialog closes, so the copy work has to
				// be queued before it.
				ThreadPool.QueueUserWorkItem(new WaitCallback(RestorePhotoWorker), progressDialog);
				progressDialog.ShowDialog();
			} 
			catch (Exception exc)
			{
				// Only failures in setting up or showing the dialog reach here; errors during
				// copying are caught and logged inside the worker.
				LoggingError("DataCDRestoreForm:RestorePhotoFiles - " + exc.ToString());
			} 
		}
		private void RestorePhotoWorker(object status)
		{
			IProgressCallback progress = status as IProgressCallback;
			// The callback and the dialog are the same object, seen through two types.
			ProgressWindow progressDialog = (ProgressWindow)status;
			try 
			{
				string[] srcImages = progressDialog.fileNames;
				string[] destImages = progressDialog.destFileNames;
				int count = srcImages.Length;
				// The range is 0 to the number of files.
				progress.Begin(0, count);
				for (int photoIndex = 0; photoIndex < count; photoIndex++)
				{
					try
					{
						progress.SetText(string.Format("Restoring photo: {0} of {1}", photoIndex+1, count) );
						// Steps before copying, so the bar shows how many files are already done
						// (0 for the first file).
						progress.StepTo(photoIndex);
						// Abort is checked before and after each file. Returning still runs the
						// finally block, so End is called.
						if(progress.IsAborting) return;
						// Null entries are skipped without touching the progress.
						if(srcImages[photoIndex] == null || destImages[photoIndex] == null) continue;
						// A source file that is no longer present is skipped silently.
						if(File.Exists(srcImages[photoIndex]))
						{
							try
							{
								// true overwrites any file already at the destination.
								File.Copy(srcImages[photoIndex], destImages[photoIndex], true);
							} catch (DirectoryNotFoundException)
							{
								// destination folder not created properly
								FileInfo oldFileInfo = new FileInfo(destImages[photoIndex]);
								// The destination's parent folder is missing. It is created and
								// the copy is retried once; a second failure goes to the per-file
								// catch below.
								DirectoryInfo oldDirInfo = oldFileInfo.Directory;
								ValidateOriginalPath(oldDirInfo);
								File.Copy(srcImages[photoIndex], destImages[photoIndex], true);
							}
						} 
					}
					catch (Exception exc)
					{
						// A failure is logged for that file only, and the loop moves on to the
						// next one.
						LoggingError("DataCDRestoreForm:RestorePhotoWorker - " + exc.ToString());
					}
					if(progress.IsAborting) return;
				}
			} 
			catch (ThreadAbortException) 
			{
			}
			catch (ThreadInterruptedException)
			{
			}
			finally 
			{
				if (progress != null) 
				{
					// Runs on normal completion, abort, early return and swallowed thread
					// exceptions alike, so the progress display is always ended.
					progress.End();
				}
			}
		}
		private void ValidateOriginalPath(DirectoryInfo dirInfo)
		{
				// validate if folder exist. if not create a new one
				if (!Directory.Exists(dirInfo.FullName))
				{
					// create a new folder if it does not exist. 
					try 
					{
						// CreateDirectory also creates any missing parent folders. If this fails,
						// the retried copy in the worker fails too, and that error is logged
						// there.
						Directory.CreateDirectory(dirInfo.FullName);
					}
					catch (DirectoryNotFoundException)
					{
					}
				}
		}
		#endregion
		private void DataCDRestoreForm_Load(object sender, System.EventArgs e)
		{
			m_Drive = new CDDrive();
			// Disc insertion and removal keep the list in step with the drive while the form is
			// open.
			m_Drive.CDInserted += new EventHandler(m_Drive_CDInserted);
			m_Drive.CDRemoved += new EventHandler(m_Drive_CDRemoved);

			char[] driveLetters = CDDrive.GetCDDriveLetters();
			foreach(char driveletter in driveLetters)
				comboBoxDrives.Items.Add(driveletter.ToString());

			// Selects the first drive if there is one. The open handler then runs straight away,
			// and with no drive it just reports that the drive could not be opened.
			if(comboBoxDrives.Items.Count > 0) comboBoxDrives.SelectedIndex = 0;
			this.buttonOpen_Click(sender, e);
		}
		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			// The Load/Unload button toggles. Closing the drive also empties the list, which
			// disables Restore.
			if(m_Drive.IsOpened) //close drive
			{
				m_Drive.Close();
				xpButtonOpen.Text = "Load";
				spMessage.Text = "CD drive closed";
				listViewCDData.Items.Clear();
			}
			else	//open drive
			{
				// The length check keeps Text[0] from throwing when no drive is selected; Open
				// takes the drive letter as a char.
				if(comboBoxDrives.Text.Length > 0 && m_Drive.Open(comboBoxDrives.Text[0]))
				{
					spMessage.Text = "CD drive opened";
					if(m_Drive.IsCDReady())
					{
						spMessage.Text += " and ready";
						// The disc is read only when it is ready and Refresh succeeds. The button
						// still changes to Unload when no disc is ready.
						if(m_Drive.Refresh()) ReadCDContents();
					}
					xpButtonOpen.Text = "Unload";
				}
				else spMessage.Text = "CD drive could not be opened";
			}
			UpdateVisualControls();
		}
		private void m_Drive_CDInserted(object sender, System.EventArgs e)
		{
			// Cleared first, so a disc that is not ready leaves the list empty.
			listViewCDData.Items.Clear();
			if(m_Drive.IsCDReady())
			{
				spMessage.Text = "CD inserted and ready";
				if(m_Drive.Refresh()) ReadCDContents();
			}
			else
				spMessage.Text = "CD inserted but not ready";
		}

		private void m_Drive_CDRemoved(object sender, System.EventArgs e)
		{
			listViewCDData.Items.Clear();
			spMessage.Text = "CD Removed";
			UpdateVisualControls();
		}
		private void DataCDRestoreForm_Closed(object sender, System.EventArgs e)
		{
		}

		private void checkBoxRestoreOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateVisualControls();
		}

		private void comboBoxDrives_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateVisualControls();
		}

		private void xpButtonGetFolder_Click(object sender, System.EventArgs e)
		{
			using (FolderBrowser folderBrowser = new FolderBrowser())
			{
				folderBrowser.Title = "Choose folder to restore to from CD";
				folderBrowser.NewDialogStyle = true;
				folderBrowser.ShowEditBox = true;
				folderBrowser.NoNewFolderButton = false;
				folderBrowser.FileSystemDirectoriesOnly = true;
				folderBrowser.IncludeFiles = false;

				DialogResult result = folderBrowser.ShowDialog();
				if (DialogResult.OK == result)
				{
					labelDestFolder.Text = folderBrowser.SelectedPath;
					// Reading again recomputes every destination path under the new folder, but
					// only when something is already listed.
					if(listViewCDData.Items.Count > 0) ReadCDContents();
				}
			}		
		}

        private void DataCDRestoreForm_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees F1 even when a child control has focus; it opens
            // the same topic as the Help button.
            if (e.KeyData == Keys.F1)
                Utils.OnHelpRequested(this, new HelpEventArgs(Control.MousePosition), "RestoreFromCD.htm");
        }

		private void xpButtonRestore_Click(object sender, System.EventArgs e)
		{
			// Restores exactly the items currently listed.
			RestorePhotos(backupHashtable);
		}

        private void xpButtonHelp_Click(object sender, System.EventArgs e)
        {
            Utils.OnHelpRequested(this, new HelpEventArgs(Control.MousePosition), "RestoreFromCD.htm");
        }
        private void LoggingError(string msg)
        {
            Utils.LogginError(msg);
        }
	}
}
