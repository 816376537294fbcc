/*
 * A modal dialog that edits a PhotoAlbumOptions object in place: the constructor loads its minimum
 * file size, '|'-separated file filter string and monitor folders into the controls, and the
 * handlers write them back. Folder edits are copied into the options at once. File size and file
 * types are copied only on OK, and only when bOptionChanged is set, after which WriteToRegistry
 * saves everything. Cancel and any close whose DialogResult is not OK call ReadFromRegistry to
 * reload the options. The order of the checked list's items must match the numeric cases in both
 * BuildFormatFilter and BuildFileTypeList.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.PhotoBrowser;
using BrileTor.GraphicObjects;

namespace BrileTor.PhotoDialog
{
	[CLSCompliant(true)]
	public class PhotoSearchOptionsForm : Form
	{
		/// <summary>
		/// Set by edits to the file size, the file type list, the monitor folders and Select All /
		/// Deselect All. OK saves only when it is true.
		/// </summary>
		bool bOptionChanged = false;
		private System.Windows.Forms.TabControl tabControlOptions;
		private System.Windows.Forms.TabPage tabPageOrganizer;
		private System.Windows.Forms.TabPage tabPageFileTypes;
		private System.Windows.Forms.Label labelFileTypes;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.Button buttonDeselect;
		private System.Windows.Forms.CheckedListBox checkedListBoxFileTypes;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label labelOrganizer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBoxMonitorFolders;
		private System.Windows.Forms.Button buttonMonitorFolders;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxFileSize;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// The caller's options object, changed directly rather than through a copy; it stays null
		/// when the parameterless constructor is used, which OnClosed checks for.
		/// </summary>
		private BrileTor.PhotoBrowser.PhotoAlbumOptions organizerOptions;
		private System.Windows.Forms.Button buttonRemoveFolder;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Leaves organizerOptions null and the lists empty; only the designer layout is built.
		/// </summary>
		public PhotoSearchOptionsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent must run first because the steps below fill controls it creates, and
		/// the TextChanged handler it attaches means the file size assignment may already set
		/// bOptionChanged.
		/// </summary>
		public PhotoSearchOptionsForm(PhotoAlbumOptions options)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			organizerOptions = options;
			textBoxFileSize.Text = organizerOptions.MinimumFileSize.ToString();
			// Fills the 23 file type items and ticks those named in options.FileFilters.
			BuildFileTypeList();
			BuildFolderList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlOptions = new System.Windows.Forms.TabControl();
			this.tabPageOrganizer = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxFileSize = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.labelOrganizer = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonRemoveFolder = new System.Windows.Forms.Button();
			this.buttonMonitorFolders = new System.Windows.Forms.Button();
			this.listBoxMonitorFolders = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageFileTypes = new System.Windows.Forms.TabPage();
			this.buttonDeselect = new System.Windows.Forms.Button();
			this.buttonSelect = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkedListBoxFileTypes = new System.Windows.Forms.CheckedListBox();
			this.labelFileTypes = new System.Windows.Forms.Label();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.tabControlOptions.SuspendLayout();
			this.tabPageOrganizer.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPageFileTypes.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlOptions
			// 
			this.tabControlOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.tabPageOrganizer,
																							this.tabPageFileTypes});
			this.tabControlOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControlOptions.Name = "tabControlOptions";
			this.tabControlOptions.SelectedIndex = 0;
			this.tabControlOptions.Size = new System.Drawing.Size(368, 328);
			this.tabControlOptions.TabIndex = 0;
			// 
			// tabPageOrganizer
			// 
			this.tabPageOrganizer.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.groupBox3,
																							this.labelOrganizer,
																							this.groupBox2});
			this.tabPageOrganizer.Location = new System.Drawing.Point(4, 22);
			this.tabPageOrganizer.Name = "tabPageOrganizer";
			this.tabPageOrganizer.Size = new System.Drawing.Size(360, 302);
			this.tabPageOrganizer.TabIndex = 0;
			this.tabPageOrganizer.Text = "Organizer";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label3,
																					this.textBoxFileSize,
																					this.label2});
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(16, 192);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(328, 96);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "File Options";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(264, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "KB";
			// 
			// textBoxFileSize
			// 
			this.textBoxFileSize.Location = new System.Drawing.Point(184, 36);
			this.textBoxFileSize.Name = "textBoxFileSize";
			this.textBoxFileSize.Size = new System.Drawing.Size(64, 20);
			this.textBoxFileSize.TabIndex = 1;
			this.textBoxFileSize.Text = "10";
			this.textBoxFileSize.TextChanged += new System.EventHandler(this.textBoxFileSize_TextChanged);
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 32);
			this.label2.TabIndex = 0;
			this.label2.Text = "When automatically adding files, skip files smaller than: ";
			// 
			// labelOrganizer
			// 
			this.labelOrganizer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelOrganizer.Location = new System.Drawing.Point(16, 16);
			this.labelOrganizer.Name = "labelOrganizer";
			this.labelOrganizer.Size = new System.Drawing.Size(328, 23);
			this.labelOrganizer.TabIndex = 1;
			this.labelOrganizer.Text = "Specify settings for Photo Organizer";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.buttonRemoveFolder,
																					this.buttonMonitorFolders,
																					this.listBoxMonitorFolders,
																					this.label1});
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(16, 40);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(328, 136);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Monitor Folders";
			// 
			// buttonRemoveFolder
			// 
			this.buttonRemoveFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonRemoveFolder.Location = new System.Drawing.Point(104, 106);
			this.buttonRemoveFolder.Name = "buttonRemoveFolder";
			this.buttonRemoveFolder.Size = new System.Drawing.Size(96, 21);
			this.buttonRemoveFolder.TabIndex = 3;
			this.buttonRemoveFolder.Text = "Remove Folder";
			this.buttonRemoveFolder.Click += new System.EventHandler(this.buttonRemoveFolder_Click);
			// 
			// buttonMonitorFolders
			// 
			this.buttonMonitorFolders.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMonitorFolders.Location = new System.Drawing.Point(216, 106);
			this.buttonMonitorFolders.Name = "buttonMonitorFolders";
			this.buttonMonitorFolders.Size = new System.Drawing.Size(96, 21);
			this.buttonMonitorFolders.TabIndex = 2;
			this.buttonMonitorFolders.Text = "Monitor Folders...";
			this.buttonMonitorFolders.Click += new System.EventHandler(this.buttonMonitorFolders_Click);
			// 
			// listBoxMonitorFolders
			// 
			this.listBoxMonitorFolders.Location = new System.Drawing.Point(8, 56);
			this.listBoxMonitorFolders.Name = "listBoxMonitorFolders";
			this.listBoxMonitorFolders.Size = new System.Drawing.Size(304, 43);
			this.listBoxMonitorFolders.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(304, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Folders that are monitored, and any new file will be added to Photo Organizer aut" +
				"omatically:";
			// 
			// tabPageFileTypes
			// 
			this.tabPageFileTypes.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.buttonDeselect,
																						   this.buttonSelect,
																						   this.groupBox1,
																						   this.labelFileTypes});
			this.tabPageFileTypes.Location = new System.Drawing.Point(4, 22);
			this.tabPageFileTypes.Name = "tabPageFileTypes";
			this.tabPageFileTypes.Size = new System.Drawing.Size(360, 302);
			this.tabPageFileTypes.TabIndex = 1;
			this.tabPageFileTypes.Text = "File Types";
			// 
			// buttonDeselect
			// 
			this.buttonDeselect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDeselect.Location = new System.Drawing.Point(264, 272);
			this.buttonDeselect.Name = "buttonDeselect";
			this.buttonDeselect.Size = new System.Drawing.Size(75, 20);
			this.buttonDeselect.TabIndex = 4;
			this.buttonDeselect.Text = "Deselect All";
			this.buttonDeselect.Click += new System.EventHandler(this.buttonDeselect_Click);
			// 
			// buttonSelect
			// 
			this.buttonSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSelect.Location = new System.Drawing.Point(168, 272);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(75, 20);
			this.buttonSelect.TabIndex = 3;
			this.buttonSelect.Text = "Select All";
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.checkedListBoxFileTypes});
			this.groupBox1.Location = new System.Drawing.Point(16, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(328, 232);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "File Types";
			// 
			// checkedListBoxFileTypes
			// 
			this.checkedListBoxFileTypes.Location = new System.Drawing.Point(8, 32);
			this.checkedListBoxFileTypes.Name = "checkedListBoxFileTypes";
			this.checkedListBoxFileTypes.Size = new System.Drawing.Size(304, 184);
			this.checkedListBoxFileTypes.TabIndex = 0;
			this.checkedListBoxFileTypes.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxFileTypes_SelectedIndexChanged);
			// 
			// labelFileTypes
			// 
			this.labelFileTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFileTypes.Location = new System.Drawing.Point(16, 8);
			this.labelFileTypes.Name = "labelFileTypes";
			this.labelFileTypes.Size = new System.Drawing.Size(320, 24);
			this.labelFileTypes.TabIndex = 1;
			this.labelFileTypes.Text = "Select the file types you want Photo Organizer to search.";
			// 
			// Ok
			// 
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Ok.Location = new System.Drawing.Point(136, 336);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(64, 20);
			this.Ok.TabIndex = 1;
			this.Ok.Text = "Ok";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Cancel.Location = new System.Drawing.Point(216, 336);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(64, 20);
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "Cancel";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHelp.Location = new System.Drawing.Point(296, 336);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(64, 20);
			this.buttonHelp.TabIndex = 4;
			this.buttonHelp.Text = "Help";
			// 
			// PhotoSearchOptionsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 366);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonHelp,
																		  this.Cancel,
																		  this.Ok,
																		  this.tabControlOptions});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhotoAlbumOptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Photo Organizer Options";
			this.tabControlOptions.ResumeLayout(false);
			this.tabPageOrganizer.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tabPageFileTypes.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Joins the extensions of every ticked item into organizerOptions.FileFilters.
		/// CheckedIndices lists ticked items in ascending order, and index counts positions in that
		/// list, so only the first ticked item gets no leading '|'. Item 0 therefore never needs a
		/// separator. For example, ticking items 1 and 3 gives "JPG|JPEG|GIF", and ticking nothing
		/// gives an empty string.
		/// </summary>
		private void BuildFormatFilter()
		{
			StringBuilder builder = new StringBuilder();
			for(int index = 0; index < checkedListBoxFileTypes.CheckedIndices.Count; index++)
				switch((int)checkedListBoxFileTypes.CheckedIndices[index])
				{
					// Each case number is the item's position in the list built by
					// BuildFileTypeList; some items write two extensions.
					case 0:
						builder.Append("BMP");
						break;
					case 1:
						if(index == 0)
							builder.Append("JPG|JPEG");
						else
							builder.Append("|JPG|JPEG");
						break;
					case 2:
						if(index == 0)
							builder.Append("PNG");
						else
							builder.Append("|PNG");
						break;
					case 3:
						if(index == 0)
							builder.Append("GIF");
						else
							builder.Append("|GIF");
						break;
					case 4:            
						if(index == 0)
							builder.Append("TIF|TIFF");
						else
							builder.Append("|TIF|TIFF");
						break;
					case 5:
						if(index == 0)
							builder.Append("EXIF");
						else
							builder.Append("|EXIF");
						break;
					case 6:
						if(index == 0)
							builder.Append("ALBUM");
						else
							builder.Append("|ALBUM");
						break;
					case 7:
						if(index == 0)
							builder.Append("EMF|WMF");
						else
							builder.Append("|EMF|WMF");
						break;
					case 8:
						if(index == 0)
							builder.Append("ICO");
						else
							builder.Append("|ICO");
						break;
					case 9:
						if(index == 0)
							builder.Append("PCD");
						else
							builder.Append("|PCD");
						break;
					case 10:
						if(index == 0)
							builder.Append("PSD");
						else
							builder.Append("|PSD");
						break;
					case 11:
						if(index == 0)
							builder.Append("CUT");
						else
							builder.Append("|CUT");
						break;
					case 12:
						if(index == 0)
							builder.Append("IFF|LBM");
						else
							builder.Append("|IFF|LBM");
						break;
					case 13:
						if(index == 0)
							builder.Append("KOA");
						else
							builder.Append("|KOA");
						break;
					case 14:
						if(index == 0)
							builder.Append("MNG");
						else
							builder.Append("|MNG");
						break;
					case 15:
						if(index == 0)
							builder.Append("PBM");
						else
							builder.Append("|PBM");
						break;
					case 16:
						if(index == 0)
							builder.Append("PCX");
						else
							builder.Append("|PCX");
						break;
					case 17:
						if(index == 0)
							builder.Append("PGM");
						else
							builder.Append("|PGM");
						break;
					case 18:
						if(index == 0)
							builder.Append("RAS");
						else
							builder.Append("|RAS");
						break;
					case 19:
						if(index == 0)
							builder.Append("TGA");
						else
							builder.Append("|TGA");
						break;
					case 20:
						if(index == 0)
							builder.Append("WBMP");
						else
							builder.Append("|WBMP");
						break;
					case 21:
						if(index == 0)
							builder.Append("XBM");
						else
							builder.Append("|XBM");
						break;
					case 22:
						if(index == 0)
							builder.Append("XPM");
						else
							builder.Append("|XPM");
						break;
				}
			
			// Only Ok_Click calls this, so ticking or unticking alone does not change the options
			// until OK.
			organizerOptions.FileFilters = builder.ToString();
		}

		/// <summary>
		/// Adds every item unticked, then ticks items from the stored filter, inside
		/// BeginUpdate/EndUpdate so the list redraws once.
		/// </summary>
		private void BuildFileTypeList()
		{
			bool bCheck = false;
			checkedListBoxFileTypes.BeginUpdate();
			checkedListBoxFileTypes.Items.Add("Windows or OS/2 Bitmap file (BMP)", bCheck);
			checkedListBoxFileTypes.Items.Add("Joint Photographic Experts Group (JPEG, JPG)", bCheck);
			checkedListBoxFileTypes.Items.Add("Portable Network Graphics (PNG)", bCheck);
			checkedListBoxFileTypes.Items.Add("Graphics Interchange Format (GIF)", bCheck);
			checkedListBoxFileTypes.Items.Add("Tagged-Image File Format (TIFF, TIF)", bCheck);
			checkedListBoxFileTypes.Items.Add("Exchangeable Image File (EXIF)", bCheck);
			checkedListBoxFileTypes.Items.Add("Briletor (ALBUM)", bCheck);
			checkedListBoxFileTypes.Items.Add("Windows Metafile (EMF, WMF)", bCheck);
			checkedListBoxFileTypes.Items.Add("Windows Icon(ICO)", bCheck);
			checkedListBoxFileTypes.Items.Add("Kodak PhotoCD (PCD)", bCheck);
			checkedListBoxFileTypes.Items.Add("Photoshop(PSD)", bCheck);
			checkedListBoxFileTypes.Items.Add("Dr. Halo (CUT)", bCheck);
			checkedListBoxFileTypes.Items.Add("Amiga IFF(IFF, LBM)", bCheck);
			checkedListBoxFileTypes.Items.Add("Commodore 64 Koala format (KOA)", bCheck);
			checkedListBoxFileTypes.Items.Add("Multiple Network Graphics (MNG)", bCheck);
			checkedListBoxFileTypes.Items.Add("Portable Bitmap (PBM)", bCheck);
			checkedListBoxFileTypes.Items.Add("PCX Bitmap format (PCX)", bCheck);
			checkedListBoxFileTypes.Items.Add("Portable Graymap (PGM)", bCheck);
			checkedListBoxFileTypes.Items.Add("Sun Rasterfile (RAS)", bCheck);
			checkedListBoxFileTypes.Items.Add("Targa files (TGA)", bCheck);
			checkedListBoxFileTypes.Items.Add("Wireless Bitmap (WBMP)", bCheck);
			checkedListBoxFileTypes.Items.Add("X11 Bitmap format (XBM)", bCheck);
			checkedListBoxFileTypes.Items.Add("X11 Pixmap format (XPM)", bCheck);
			// Splitting "TIF|TIFF|GIF" gives three tokens; TIF and TIFF both tick item 4 and GIF
			// ticks item 3. Matching is exact and case-sensitive, so "jpg", unknown tokens and the
			// empty token from an empty filter tick nothing.
			string[] filter = organizerOptions.FileFilters.Split('|');
			for(int index = 0; index < filter.Length; index++)
			{
				string extension = filter[index];
				switch(extension)
				{
					case "BMP":
						checkedListBoxFileTypes.SetItemChecked(0, true);
						break;
					case "JPG":
					case "JPEG":
						checkedListBoxFileTypes.SetItemChecked(1, true);
						break;
					case "PNG":
						checkedListBoxFileTypes.SetItemChecked(2, true);
						break;
					case "GIF":
						checkedListBoxFileTypes.SetItemChecked(3, true);
						break;
					case "TIF":
					case "TIFF":
						checkedListBoxFileTypes.SetItemChecked(4, true);
						break;
					case "EXIF":
						checkedListBoxFileTypes.SetItemChecked(5, true);
						break;
					case "ALBUM":
						checkedListBoxFileTypes.SetItemChecked(6, true);
						break;
					case "EMF":
					case "WMF":
						checkedListBoxFileTypes.SetItemChecked(7, true);
						break;
					case "ICO":
						checkedListBoxFileTypes.SetItemChecked(8, true);
						break;
					case "PCD":
						checkedListBoxFileTypes.SetItemChecked(9, true);
						break;
					case "PSD":
						checkedListBoxFileTypes.SetItemChecked(10, true);
						break;
					case "CUT":
						checkedListBoxFileTypes.SetItemChecked(11, true);
						break;
					case "IFF":
					case "LBM":
						checkedListBoxFileTypes.SetItemChecked(12, true);
						break;
					case "KOA":
						checkedListBoxFileTypes.SetItemChecked(13, true);
						break;
					case "MNG":
						checkedListBoxFileTypes.SetItemChecked(14, true);
						break;
					case "PBM":
						checkedListBoxFileTypes.SetItemChecked(15, true);
						break;
					case "PCX":
						checkedListBoxFileTypes.SetItemChecked(16, true);
						break;
					case "PGM":
						checkedListBoxFileTypes.SetItemChecked(17, true);
						break;
					case "RAS":
						checkedListBoxFileTypes.SetItemChecked(18, true);
						break;
					case "TGA":
						checkedListBoxFileTypes.SetItemChecked(19, true);
						break;
					case "WBMP":
						checkedListBoxFileTypes.SetItemChecked(20, true);
						break;
					case "XBM":
						checkedListBoxFileTypes.SetItemChecked(21, true);
						break;
					case "XPM":
						checkedListBoxFileTypes.SetItemChecked(22, true);
						break;
				}
			}

			checkedListBoxFileTypes.EndUpdate();
		}

		/// <summary>
		/// Replaces the list box contents with the stored folder paths; an empty array leaves the
		/// list empty.
		/// </summary>
		private void BuildFolderList()
		{		
			listBoxMonitorFolders.Items.Clear();
			if(organizerOptions.MonitorFolders.Length > 0)
				listBoxMonitorFolders.Items.AddRange((object[])organizerOptions.MonitorFolders);
		}

		/// <summary>
		/// Builds a new array the size of the list box and copies each entry in display order, so
		/// the options always mirror the list; an empty list yields a zero-length array.
		/// </summary>
		private void ChangeOptionsFolders()
		{
			// reset
			organizerOptions.MonitorFolders = new string[listBoxMonitorFolders.Items.Count];
			for(int index = 0; index < listBoxMonitorFolders.Items.Count; index++)
				organizerOptions.MonitorFolders[index] = (string)listBoxMonitorFolders.Items[index];
		}

		/// <summary>
		/// Opens the folder picker, seeded with the current folders when there are any. Only an OK
		/// result replaces the list and commits the folders; any other result leaves both
		/// untouched.
		/// </summary>
		private void buttonMonitorFolders_Click(object sender, System.EventArgs e)
		{
			MonitorFolderForm monitorForm;
			if(organizerOptions.MonitorFolders == null)
				monitorForm = new MonitorFolderForm();  
			else
				monitorForm = new MonitorFolderForm(organizerOptions.MonitorFolders);
			// Runs modally, so the code below sees the final FolderNames.
			DialogResult result = monitorForm.ShowDialog();
			if(result == DialogResult.OK)
			{
				listBoxMonitorFolders.Items.Clear();
				if(monitorForm.FolderNames.Length > 0)
					listBoxMonitorFolders.Items.AddRange((object[])monitorForm.FolderNames);
				
				// commit the changes to the options
				ChangeOptionsFolders();
				bOptionChanged = true;
			}
		}

		private void buttonRemoveFolder_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when no row is selected, and then nothing is removed or flagged.
			if(listBoxMonitorFolders.SelectedIndex > -1)
			{
				listBoxMonitorFolders.Items.RemoveAt(listBoxMonitorFolders.SelectedIndex);

				// commit the changes to the options
				ChangeOptionsFolders();
				bOptionChanged = true;
			}
		}

		/// <summary>
		/// The button's DialogResult is OK, so the form closes after this handler and OnClosed does
		/// not reload. When bOptionChanged is false nothing is written at all.
		/// </summary>
		private void Ok_Click(object sender, System.EventArgs e)
		{
			if(this.bOptionChanged)
			{
				// file size option
				try
				{
					// Text that is not a whole number (for example "abc" or "") raises
					// FormatException, and a value beyond Int32 such as "99999999999" raises
					// OverflowException. Both keep the previous size, while the filter and folders
					// below are still saved. Negative numbers pass through unchanged.
					organizerOptions.MinimumFileSize = Convert.ToInt32(this.textBoxFileSize.Text);
				}
				catch(FormatException)
				{
					// keep the previous size
				}
				catch(OverflowException)
				{
					// keep the previous size
				}
				
				// file filter option
				this.BuildFormatFilter();
				
				// change the folders
				ChangeOptionsFolders();

				// organizer options done, write it.
				organizerOptions.WriteToRegistry();
			}
		}

		/// <summary>
		/// Reloads the stored options, undoing folder edits already copied in. The button's
		/// DialogResult closes the form, and OnClosed reloads again.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			// discard any user change
			organizerOptions.ReadFromRegistry();
		}

		/// <summary>
		/// Covers closes that skip the Cancel handler, such as the title bar close button. The null
		/// check matters because the parameterless constructor leaves organizerOptions null.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			// any close other than OK discards user changes
			if(this.DialogResult != DialogResult.OK && organizerOptions != null)
				organizerOptions.ReadFromRegistry();
			base.OnClosed(e);
		}

		/// <summary>
		/// Any edit to the size text marks the options for saving.
		/// </summary>
		private void textBoxFileSize_TextChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}

		/// <summary>
		/// Hooked to SelectedIndexChanged rather than ItemCheck, so it fires when the selected row
		/// changes.
		/// </summary>
		private void checkedListBoxFileTypes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}

		/// <summary>
		/// Ticks every item, whatever its count, and sets the flag directly so OK rebuilds the
		/// filter from all the ticks.
		/// </summary>
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			for(int index = 0; index < this.checkedListBoxFileTypes.Items.Count; index++)
				checkedListBoxFileTypes.SetItemChecked(index, true);

			// change the format
			bOptionChanged = true;
		}

		/// <summary>
		/// Unticks every item. If OK follows, BuildFormatFilter stores an empty filter string.
		/// </summary>
		private void buttonDeselect_Click(object sender, System.EventArgs e)
		{
			for(int index = 0; index < this.checkedListBoxFileTypes.Items.Count; index++)
				checkedListBoxFileTypes.SetItemChecked(index, false);

			// change the format
			bOptionChanged = true;
		}
	}
}
