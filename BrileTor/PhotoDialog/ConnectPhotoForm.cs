/*
 * Lists album photo entries whose files no longer exist at their stored path, and lets the user
 * point each one at a file found on disk or drop it from the album. On load the album tree is
 * walked recursively, and leaf entries with missing files go into both photoEntryList and the
 * checked list on the left. Browsing for a folder starts a background DirectoryBrowser that
 * collects file names matching the extension pattern, and those names fill the candidate list on
 * the right. Connect rewrites one entry's FileName in place and keeps a single step of undo. Auto
 * Match chains two DocumentManager jobs, thumbnails and then matching, through DoEnd; the matches
 * are then either committed at once or held for review with Undo All, Redo All and Commit. The
 * ProgressForm overrides drive the status-bar progress bar and Cancel button for those jobs, and
 * closing sets DialogResult from bConnected.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using BrileTor.ApplicationFramework;
using BrileTor.ExtendedInterface;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoBrowser;
using BrileTor.ApplicationFramework.DialogBoxes;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for ConnectPhotoForm.
	/// </summary>
	public class ConnectPhotoForm : ProgressForm
	{
		/// <summary>
		/// Compared with TreeNode.ImageIndex in CheckTreeView and DeleteEntryFromNode to tell photo
		/// leaves from folder nodes.
		/// </summary>
		private const int TreeNodeItem = 12;
		private ExtendedInterface.InfoBar infoBarReconnect;
		private System.Windows.Forms.GroupBox groupBoxMissing;
		private System.Windows.Forms.GroupBox groupBoxMatching;
		private XPButton xpButtonDone;
		private XPButton xpButtonRemove;
		private XPButton xpButtonUndoConnect;
		private XPButton xpButtonAutoConnect;
		private XPButton xpButtonReconnect;
		private System.Windows.Forms.ToolTip toolTipform;
		private XPButton xpButtonBrowse;
		private System.Windows.Forms.ImageList imageListIcons;
		private XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeNode m_root;
		/// <summary>
		/// Missing entries collected by CheckTreeView; they are the album's own PhotoEntry objects,
		/// not copies, and they form the input of the auto-connect job.
		/// </summary>
		private ArrayList photoEntryList;
        /// <summary>
        /// Matched entries returned by the auto-connect job. An entry's position here is the
        /// position of its candidate image in matchedDoc.Images, which ViewMissingFile and Commit
        /// rely on.
        /// </summary>
        private ArrayList matchedEntryList;
		private System.Windows.Forms.Panel panelMissing;
		private System.Windows.Forms.Panel panelMatching;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelMatchingHeight;
		private System.Windows.Forms.Label labelMatchingSize;
		private System.Windows.Forms.Label labelMatchingWidth;
		private System.Windows.Forms.Label labelMissingHeight;
		private System.Windows.Forms.Label labelMissingSize;
		private System.Windows.Forms.Label labelMissingWidth;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ListView listViewMatching;
		private System.Windows.Forms.Label labelDirectory;
        private DirectoryBrowser m_DirBrowser = null;
		/// <summary>
		/// Full-name regular expression built in the constructor from the option's extension list
		/// and handed to each DirectoryBrowser.
		/// </summary>
		private string m_RegExp;
		private PhotoAlbumOptions options;
		/// <summary>
		/// Thumbnail painted in the missing-file preview panel; null leaves the panel blank.
		/// </summary>
		private Bitmap m_missing = null;
        private Bitmap m_matching = null;
        /// <summary>
        /// True from a successful browser Start until ResetCtls, and decides whether Cancel stops
        /// the search or the base worker job.
        /// </summary>
        private bool bSearching = false;
		/// <summary>
		/// Set while the thumbnail job runs, so DoEnd knows to start matching next.
		/// </summary>
		private bool bGeneratingThumbnails = false;
        /// <summary>
        /// Set while the matching job runs, so DoEnd knows to handle the match results.
        /// </summary>
        private bool bAutoConnect = false;
		/// <summary>
		/// Thumbnails made from the last searched folder's files; replaced on each new Auto Match
		/// and disposed when the form closes.
		/// </summary>
		private PhotoAlbumDocument photoDoc = null;
        /// <summary>
        /// Images of the matched candidates kept for review; disposed by Commit.
        /// </summary>
        private PhotoAlbumDocument matchedDoc = null;
		private XPButton xpButtonUndoAll;
		private XPButton xpButtonCommit;
        private ImageCheckedListBoxItem imageCheckedListBoxItem1;
        private ImageCheckedListBox listBoxMissingFiles;
		/// <summary>
		/// True while the left list shows matched entries, so selecting one also previews its
		/// paired candidate.
		/// </summary>
		private bool bMatchedMissing = false;
		/// <summary>
		/// Clone of the last connected entry, taken before its path changed, so Undo can put the
		/// old path back.
		/// </summary>
		private PhotoEntry savedEntry = null;
		/// <summary>
		/// The album entry that the last Connect rewrote, which Undo restores.
		/// </summary>
		private PhotoEntry connectedEntry = null;
        private System.Windows.Forms.CheckBox checkBoxReconnect;
		/// <summary>
		/// File names reported by the current folder search, cleared at the start of each search.
		/// </summary>
		private System.Collections.ArrayList fileNames = new System.Collections.ArrayList();
		/// <summary>
		/// Set by any Connect or Commit, and read when the form closes.
		/// </summary>
		private bool bConnected = false;
		/// <summary>
		/// Created on first use by either Auto Match stage and disposed when the form closes.
		/// </summary>
		private DocumentManager _docManager;
		private XPButton xpButtonHelp;

		/// <summary>
		/// root is the album tree whose photo leaves carry PhotoEntry tags; opts supplies the
		/// extension list used for the search pattern.
		/// </summary>
		public ConnectPhotoForm(System.Windows.Forms.TreeNode root, PhotoAlbumOptions opts)
		{
			this.InitializeComponent();
			this.options = opts;
			this.m_root = root;
			this.photoEntryList = new ArrayList();
			// Replaces the designer's caption text at run time.
			this.infoBarReconnect.Text1 = "To reconnect missing photo files...";

			StringBuilder sb = new StringBuilder();
            sb.Append("select the file in the missing file list, then try ");
            sb.Append("to find its match on the right. When you select an item in the missing file list, ");
            sb.Append("a thumbnail, file date and file size are provided. You can use ");
            sb.Append("the information to find the matching file. You may also decide to remove the ");
            sb.Append("the missing file from album.");
			this.infoBarReconnect.Text2 = sb.ToString();

			// These stay off until a selection exists; the selection handlers turn them on.
			this.xpButtonRemove.Enabled = false;
			this.xpButtonAutoConnect.Enabled = false;
			this.xpButtonReconnect.Enabled = false;
			this.xpButtonUndoConnect.Enabled = false;

			// Progress bar and Cancel button are moved onto the status bar and shown only while
			// work runs.
			this.xpButtonProgressCancel.Parent = this.statusBarEditForm;
			this.progressBarEdit.Parent = this.statusBarEditForm;
			this.xpButtonProgressCancel.Visible = false;
			this.progressBarEdit.Visible = false;
			// Must come after the reparenting, since it positions both controls inside the status
			// bar.
			InitProgressControls();

			StringBuilder filter = new StringBuilder();
			// Builds a pattern that matches the whole name by extension, e.g. FileFilters
			// "jpg|gif" gives ".*\.(jpg|gif)$".
			filter.Append(@".*\.(");
			filter.Append(options.FileFilters);
			filter.Append(@")$");
			// Case sensitivity of the match depends on how DirectoryBrowser applies the pattern.
			m_RegExp = filter.ToString();

			// Starts empty so the image-count checks in GenerateThumbnails and AutoConnectPhotos
			// work before any search.
			photoDoc = new PhotoAlbumDocument();
			_docManager = null;
			bGeneratingThumbnails = false;
			bAutoConnect = false;

			// Commit and Undo All only become usable once a matching job keeps its results for
			// review.
			this.xpButtonUndoAll.Enabled = false;
			this.xpButtonCommit.Enabled = false;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer components, including the image list and tooltip created in
			// their container.
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectPhotoForm));
			this.infoBarReconnect = new BrileTor.ExtendedInterface.InfoBar();
			this.groupBoxMissing = new System.Windows.Forms.GroupBox();
			this.checkBoxReconnect = new System.Windows.Forms.CheckBox();
			this.listBoxMissingFiles = new BrileTor.ExtendedInterface.ImageCheckedListBox();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.imageCheckedListBoxItem1 = new BrileTor.ExtendedInterface.ImageCheckedListBoxItem();
			this.labelMissingHeight = new System.Windows.Forms.Label();
			this.labelMissingSize = new System.Windows.Forms.Label();
			this.labelMissingWidth = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panelMissing = new System.Windows.Forms.Panel();
			this.groupBoxMatching = new System.Windows.Forms.GroupBox();
			this.labelDirectory = new System.Windows.Forms.Label();
			this.listViewMatching = new System.Windows.Forms.ListView();
			this.labelMatchingHeight = new System.Windows.Forms.Label();
			this.labelMatchingSize = new System.Windows.Forms.Label();
			this.labelMatchingWidth = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panelMatching = new System.Windows.Forms.Panel();
			this.xpButtonBrowse = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonDone = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonRemove = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonUndoConnect = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonAutoConnect = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonReconnect = new BrileTor.ExtendedInterface.XPButton();
			this.toolTipform = new System.Windows.Forms.ToolTip(this.components);
			this.xpButtonUndoAll = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCommit = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonProgressCancel = new BrileTor.ExtendedInterface.XPButton();
			this.progressBarEdit = new System.Windows.Forms.ProgressBar();
			this.statusBarEditForm = new System.Windows.Forms.StatusBar();
			this.statusBarPanelProgress = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelButton = new System.Windows.Forms.StatusBarPanel();
			this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
			this.groupBoxMissing.SuspendLayout();
			this.groupBoxMatching.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelButton)).BeginInit();
			this.SuspendLayout();
			// 
			// infoBarReconnect
			// 
			this.infoBarReconnect.BackColor = System.Drawing.SystemColors.Window;
			this.infoBarReconnect.BackStyle = BrileTor.ExtendedInterface.BackStyle.Normal;
			this.infoBarReconnect.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarReconnect.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarReconnect.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarReconnect.GradientEndColor = System.Drawing.Color.LightSkyBlue;
			this.infoBarReconnect.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarReconnect.GradientStartColor = System.Drawing.Color.Azure;
			this.infoBarReconnect.Image = null;
			this.infoBarReconnect.ImageAlign = BrileTor.ExtendedInterface.ImageAlignment.West;
			this.infoBarReconnect.ImageOffsetX = 2;
			this.infoBarReconnect.ImageOffsetY = 0;
			this.infoBarReconnect.Location = new System.Drawing.Point(0, 0);
			this.infoBarReconnect.Name = "infoBarReconnect";
			this.infoBarReconnect.Size = new System.Drawing.Size(776, 80);
			this.infoBarReconnect.TabIndex = 1;
			this.infoBarReconnect.Text1 = "To reconnect missing photo files...";
			this.infoBarReconnect.Text1Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.infoBarReconnect.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarReconnect.Text1OffsetX = 0;
			this.infoBarReconnect.Text1OffsetY = 0;
			this.infoBarReconnect.Text2 = @"select the file in the missing file list, then try to find its match on the right. When you select an item in the missing file list,  a thumbnail, file date and file size are provided. You can use  the information to find the matching file. Or use Auto Match to let program search for the matching files. You may also  remove the missing file from album.";
			this.infoBarReconnect.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarReconnect.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarReconnect.Text2OffsetX = 20;
			this.infoBarReconnect.Text2OffsetY = 0;
			// 
			// groupBoxMissing
			// 
			this.groupBoxMissing.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.checkBoxReconnect,
																						  this.listBoxMissingFiles,
																						  this.labelMissingHeight,
																						  this.labelMissingSize,
																						  this.labelMissingWidth,
																						  this.label10,
																						  this.label11,
																						  this.label12,
																						  this.label3,
																						  this.panelMissing});
			this.groupBoxMissing.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxMissing.Location = new System.Drawing.Point(16, 96);
			this.groupBoxMissing.Name = "groupBoxMissing";
			this.groupBoxMissing.Size = new System.Drawing.Size(320, 376);
			this.groupBoxMissing.TabIndex = 2;
			this.groupBoxMissing.TabStop = false;
			this.groupBoxMissing.Text = "Missing Files";
			// 
			// checkBoxReconnect
			// 
			this.checkBoxReconnect.Checked = true;
			this.checkBoxReconnect.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxReconnect.Location = new System.Drawing.Point(16, 24);
			this.checkBoxReconnect.Name = "checkBoxReconnect";
			this.checkBoxReconnect.Size = new System.Drawing.Size(264, 24);
			this.checkBoxReconnect.TabIndex = 24;
			this.checkBoxReconnect.Text = "Reconnect files if Auto Match finds a match";
			this.checkBoxReconnect.CheckedChanged += new System.EventHandler(this.checkBoxReconnect_CheckedChanged);
			// 
			// listBoxMissingFiles
			// 
			this.listBoxMissingFiles.HorizontalScrollbar = true;
			this.listBoxMissingFiles.ImageList = this.imageListIcons;
			this.listBoxMissingFiles.Items.AddRange(new BrileTor.ExtendedInterface.ImageCheckedListBoxItem[] {
																													   this.imageCheckedListBoxItem1});
			this.listBoxMissingFiles.Location = new System.Drawing.Point(16, 72);
			this.listBoxMissingFiles.Name = "listBoxMissingFiles";
			this.listBoxMissingFiles.Size = new System.Drawing.Size(288, 124);
			this.listBoxMissingFiles.TabIndex = 23;
			this.listBoxMissingFiles.ThreeDCheckBoxes = true;
			this.listBoxMissingFiles.SelectedIndexChanged += new System.EventHandler(this.listBoxMissingFiles_SelectedIndexChanged);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageCheckedListBoxItem1
			// 
			this.imageCheckedListBoxItem1.Tag = null;
			this.imageCheckedListBoxItem1.Text = "this is here to see how it will behave if text is longer than the width of the list box column. Will be scrollbar appear automatically? Or will it just cut off the text.";
			// 
			// labelMissingHeight
			// 
			this.labelMissingHeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelMissingHeight.Location = new System.Drawing.Point(64, 304);
			this.labelMissingHeight.Name = "labelMissingHeight";
			this.labelMissingHeight.Size = new System.Drawing.Size(72, 16);
			this.labelMissingHeight.TabIndex = 22;
			this.labelMissingHeight.Text = "0";
			this.labelMissingHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMissingSize
			// 
			this.labelMissingSize.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelMissingSize.Location = new System.Drawing.Point(64, 336);
			this.labelMissingSize.Name = "labelMissingSize";
			this.labelMissingSize.Size = new System.Drawing.Size(72, 16);
			this.labelMissingSize.TabIndex = 21;
			this.labelMissingSize.Text = "0 KB";
			this.labelMissingSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMissingWidth
			// 
			this.labelMissingWidth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelMissingWidth.Location = new System.Drawing.Point(64, 272);
			this.labelMissingWidth.Name = "labelMissingWidth";
			this.labelMissingWidth.Size = new System.Drawing.Size(72, 16);
			this.labelMissingWidth.TabIndex = 20;
			this.labelMissingWidth.Text = "0";
			this.labelMissingWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 304);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(40, 16);
			this.label10.TabIndex = 19;
			this.label10.Text = "Height:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 336);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(40, 16);
			this.label11.TabIndex = 18;
			this.label11.Text = "Size:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 272);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(40, 16);
			this.label12.TabIndex = 17;
			this.label12.Text = "Width:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 216);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 48);
			this.label3.TabIndex = 11;
			this.label3.Text = "Thumbnail preview of possible missing file photo";
			// 
			// panelMissing
			// 
			this.panelMissing.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelMissing.Location = new System.Drawing.Point(152, 216);
			this.panelMissing.Name = "panelMissing";
			this.panelMissing.Size = new System.Drawing.Size(152, 144);
			this.panelMissing.TabIndex = 2;
			this.toolTipform.SetToolTip(this.panelMissing, "Missing file preview");
			this.panelMissing.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMissing_Paint);
			// 
			// groupBoxMatching
			// 
			this.groupBoxMatching.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.labelDirectory,
																						   this.listViewMatching,
																						   this.labelMatchingHeight,
																						   this.labelMatchingSize,
																						   this.labelMatchingWidth,
																						   this.label6,
																						   this.label5,
																						   this.label4,
																						   this.label1,
																						   this.panelMatching,
																						   this.xpButtonBrowse});
			this.groupBoxMatching.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxMatching.Location = new System.Drawing.Point(440, 96);
			this.groupBoxMatching.Name = "groupBoxMatching";
			this.groupBoxMatching.Size = new System.Drawing.Size(320, 376);
			this.groupBoxMatching.TabIndex = 5;
			this.groupBoxMatching.TabStop = false;
			this.groupBoxMatching.Text = "Matchnig Files";
			// 
			// labelDirectory
			// 
			this.labelDirectory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelDirectory.Location = new System.Drawing.Point(16, 24);
			this.labelDirectory.Name = "labelDirectory";
			this.labelDirectory.Size = new System.Drawing.Size(256, 40);
			this.labelDirectory.TabIndex = 18;
			this.toolTipform.SetToolTip(this.labelDirectory, "Current folder");
			// 
			// listViewMatching
			// 
			this.listViewMatching.LargeImageList = this.imageListIcons;
			this.listViewMatching.Location = new System.Drawing.Point(16, 72);
			this.listViewMatching.MultiSelect = false;
			this.listViewMatching.Name = "listViewMatching";
			this.listViewMatching.Size = new System.Drawing.Size(288, 120);
			this.listViewMatching.SmallImageList = this.imageListIcons;
			this.listViewMatching.StateImageList = this.imageListIcons;
			this.listViewMatching.TabIndex = 17;
			this.listViewMatching.View = System.Windows.Forms.View.List;
			this.listViewMatching.SelectedIndexChanged += new System.EventHandler(this.listViewMatching_SelectedIndexChanged);
			// 
			// labelMatchingHeight
			// 
			this.labelMatchingHeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelMatchingHeight.Location = new System.Drawing.Point(232, 304);
			this.labelMatchingHeight.Name = "labelMatchingHeight";
			this.labelMatchingHeight.Size = new System.Drawing.Size(72, 16);
			this.labelMatchingHeight.TabIndex = 16;
			this.labelMatchingHeight.Text = "0";
			this.labelMatchingHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMatchingSize
			// 
			this.labelMatchingSize.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelMatchingSize.Location = new System.Drawing.Point(232, 336);
			this.labelMatchingSize.Name = "labelMatchingSize";
			this.labelMatchingSize.Size = new System.Drawing.Size(72, 16);
			this.labelMatchingSize.TabIndex = 15;
			this.labelMatchingSize.Text = "0 KB";
			this.labelMatchingSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMatchingWidth
			// 
			this.labelMatchingWidth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelMatchingWidth.Location = new System.Drawing.Point(232, 272);
			this.labelMatchingWidth.Name = "labelMatchingWidth";
			this.labelMatchingWidth.Size = new System.Drawing.Size(72, 16);
			this.labelMatchingWidth.TabIndex = 14;
			this.labelMatchingWidth.Text = "0";
			this.labelMatchingWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(184, 304);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 16);
			this.label6.TabIndex = 13;
			this.label6.Text = "Height:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(184, 336);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "Size:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(184, 272);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "Width:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(184, 216);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 48);
			this.label1.TabIndex = 10;
			this.label1.Text = "Thumbnail preview of possible matching photo";
			// 
			// panelMatching
			// 
			this.panelMatching.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelMatching.Location = new System.Drawing.Point(16, 216);
			this.panelMatching.Name = "panelMatching";
			this.panelMatching.Size = new System.Drawing.Size(152, 144);
			this.panelMatching.TabIndex = 9;
			this.toolTipform.SetToolTip(this.panelMatching, "Matching file preview");
			this.panelMatching.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMatching_Paint);
			// 
			// xpButtonBrowse
			// 
			this.xpButtonBrowse.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonBrowse.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonBrowse.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonBrowse.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonBrowse.ImageIndex = 2;
			this.xpButtonBrowse.ImageList = this.imageListIcons;
			this.xpButtonBrowse.Location = new System.Drawing.Point(288, 40);
			this.xpButtonBrowse.Name = "xpButtonBrowse";
			this.xpButtonBrowse.Pressed = false;
			this.xpButtonBrowse.Size = new System.Drawing.Size(24, 24);
			this.xpButtonBrowse.TabIndex = 7;
			this.toolTipform.SetToolTip(this.xpButtonBrowse, "Browse for folder");
			this.xpButtonBrowse.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonBrowse.Click += new System.EventHandler(this.xpButtonBrowse_Click);
			// 
			// xpButtonDone
			// 
			this.xpButtonDone.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonDone.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonDone.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonDone.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonDone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonDone.ImageIndex = 1;
			this.xpButtonDone.ImageList = this.imageListIcons;
			this.xpButtonDone.Location = new System.Drawing.Point(672, 488);
			this.xpButtonDone.Name = "xpButtonDone";
			this.xpButtonDone.Pressed = false;
			this.xpButtonDone.Size = new System.Drawing.Size(88, 23);
			this.xpButtonDone.TabIndex = 5;
			this.xpButtonDone.Text = "&Close";
			this.toolTipform.SetToolTip(this.xpButtonDone, "Close the dialog box");
			this.xpButtonDone.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonDone.Click += new System.EventHandler(this.xpButtonDone_Click);
			// 
			// xpButtonRemove
			// 
			this.xpButtonRemove.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRemove.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRemove.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRemove.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRemove.ImageIndex = 1;
			this.xpButtonRemove.ImageList = this.imageListIcons;
			this.xpButtonRemove.Location = new System.Drawing.Point(344, 120);
			this.xpButtonRemove.Name = "xpButtonRemove";
			this.xpButtonRemove.Pressed = false;
			this.xpButtonRemove.Size = new System.Drawing.Size(88, 23);
			this.xpButtonRemove.TabIndex = 6;
			this.xpButtonRemove.Text = "&Remove";
			this.toolTipform.SetToolTip(this.xpButtonRemove, "Remove the photo from album.");
			this.xpButtonRemove.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRemove.Click += new System.EventHandler(this.xpButtonRemove_Click);
			// 
			// xpButtonUndoConnect
			// 
			this.xpButtonUndoConnect.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUndoConnect.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUndoConnect.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUndoConnect.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonUndoConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonUndoConnect.ImageIndex = 3;
			this.xpButtonUndoConnect.ImageList = this.imageListIcons;
			this.xpButtonUndoConnect.Location = new System.Drawing.Point(344, 432);
			this.xpButtonUndoConnect.Name = "xpButtonUndoConnect";
			this.xpButtonUndoConnect.Pressed = false;
			this.xpButtonUndoConnect.Size = new System.Drawing.Size(88, 23);
			this.xpButtonUndoConnect.TabIndex = 7;
			this.xpButtonUndoConnect.Text = "&Undo";
			this.toolTipform.SetToolTip(this.xpButtonUndoConnect, "Undo last reconnect");
			this.xpButtonUndoConnect.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonUndoConnect.Click += new System.EventHandler(this.xpButtonUndoConnect_Click);
			// 
			// xpButtonAutoConnect
			// 
			this.xpButtonAutoConnect.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoConnect.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoConnect.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoConnect.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAutoConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAutoConnect.ImageIndex = 6;
			this.xpButtonAutoConnect.ImageList = this.imageListIcons;
			this.xpButtonAutoConnect.Location = new System.Drawing.Point(344, 168);
			this.xpButtonAutoConnect.Name = "xpButtonAutoConnect";
			this.xpButtonAutoConnect.Pressed = false;
			this.xpButtonAutoConnect.Size = new System.Drawing.Size(88, 23);
			this.xpButtonAutoConnect.TabIndex = 9;
			this.xpButtonAutoConnect.Text = "Auto &Match";
			this.toolTipform.SetToolTip(this.xpButtonAutoConnect, "Search through folder, and try to find match");
			this.xpButtonAutoConnect.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonAutoConnect.Click += new System.EventHandler(this.xpButtonAutoConnect_Click);
			// 
			// xpButtonReconnect
			// 
			this.xpButtonReconnect.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonReconnect.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonReconnect.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonReconnect.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonReconnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonReconnect.ImageIndex = 6;
			this.xpButtonReconnect.ImageList = this.imageListIcons;
			this.xpButtonReconnect.Location = new System.Drawing.Point(344, 384);
			this.xpButtonReconnect.Name = "xpButtonReconnect";
			this.xpButtonReconnect.Pressed = false;
			this.xpButtonReconnect.Size = new System.Drawing.Size(88, 23);
			this.xpButtonReconnect.TabIndex = 10;
			this.xpButtonReconnect.Text = "Co&nnect";
			this.toolTipform.SetToolTip(this.xpButtonReconnect, "Reconnect the matching file");
			this.xpButtonReconnect.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonReconnect.Click += new System.EventHandler(this.xpButtonReconnect_Click);
			// 
			// xpButtonUndoAll
			// 
			this.xpButtonUndoAll.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUndoAll.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUndoAll.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUndoAll.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonUndoAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonUndoAll.ImageIndex = 3;
			this.xpButtonUndoAll.ImageList = this.imageListIcons;
			this.xpButtonUndoAll.Location = new System.Drawing.Point(344, 264);
			this.xpButtonUndoAll.Name = "xpButtonUndoAll";
			this.xpButtonUndoAll.Pressed = false;
			this.xpButtonUndoAll.Size = new System.Drawing.Size(88, 23);
			this.xpButtonUndoAll.TabIndex = 17;
			this.xpButtonUndoAll.Text = "Undo &All";
			this.toolTipform.SetToolTip(this.xpButtonUndoAll, "Undo last reconnect");
			this.xpButtonUndoAll.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonUndoAll.Click += new System.EventHandler(this.xpButtonUndoAll_Click);
			// 
			// xpButtonCommit
			// 
			this.xpButtonCommit.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCommit.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCommit.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCommit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonCommit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCommit.ImageIndex = 5;
			this.xpButtonCommit.ImageList = this.imageListIcons;
			this.xpButtonCommit.Location = new System.Drawing.Point(344, 216);
			this.xpButtonCommit.Name = "xpButtonCommit";
			this.xpButtonCommit.Pressed = false;
			this.xpButtonCommit.Size = new System.Drawing.Size(88, 23);
			this.xpButtonCommit.TabIndex = 18;
			this.xpButtonCommit.Text = "Commit";
			this.toolTipform.SetToolTip(this.xpButtonCommit, "Undo last reconnect");
			this.xpButtonCommit.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonCommit.Click += new System.EventHandler(this.xpButtonCommit_Click);
			// 
			// xpButtonProgressCancel
			// 
			this.xpButtonProgressCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonProgressCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonProgressCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonProgressCancel.ImageIndex = 1;
			this.xpButtonProgressCancel.ImageList = this.imageListIcons;
			this.xpButtonProgressCancel.Location = new System.Drawing.Point(416, 520);
			this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
			this.xpButtonProgressCancel.Pressed = false;
			this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
			this.xpButtonProgressCancel.TabIndex = 16;
			this.xpButtonProgressCancel.Text = "Cancel";
			this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonProgressCancel.Click += new System.EventHandler(this.xpButtonProgressCancel_Click);
			// 
			// progressBarEdit
			// 
			this.progressBarEdit.Location = new System.Drawing.Point(152, 520);
			this.progressBarEdit.Name = "progressBarEdit";
			this.progressBarEdit.TabIndex = 15;
			// 
			// statusBarEditForm
			// 
			this.statusBarEditForm.Location = new System.Drawing.Point(0, 528);
			this.statusBarEditForm.Name = "statusBarEditForm";
			this.statusBarEditForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																								 this.statusBarPanelProgress,
																								 this.statusBarPanelButton});
			this.statusBarEditForm.ShowPanels = true;
			this.statusBarEditForm.Size = new System.Drawing.Size(776, 22);
			this.statusBarEditForm.TabIndex = 14;
			// 
			// statusBarPanelProgress
			// 
			this.statusBarPanelProgress.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelProgress.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelProgress.MinWidth = 500;
			this.statusBarPanelProgress.Width = 670;
			// 
			// statusBarPanelButton
			// 
			this.statusBarPanelButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelButton.MinWidth = 90;
			this.statusBarPanelButton.Width = 90;
			// 
			// xpButtonHelp
			// 
			this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 7;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(560, 488);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 19;
			this.xpButtonHelp.Text = "&Help";
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
			// 
			// ConnectPhotoForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(776, 550);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.xpButtonHelp,
																		  this.xpButtonCommit,
																		  this.xpButtonUndoAll,
																		  this.xpButtonProgressCancel,
																		  this.progressBarEdit,
																		  this.statusBarEditForm,
																		  this.xpButtonReconnect,
																		  this.xpButtonAutoConnect,
																		  this.xpButtonUndoConnect,
																		  this.xpButtonRemove,
																		  this.xpButtonDone,
																		  this.infoBarReconnect,
																		  this.groupBoxMatching,
																		  this.groupBoxMissing});
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectPhotoForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reconnect Missing Photos";
			this.Load += new System.EventHandler(this.ConnectPhotoForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ConnectPhotoForm_KeyUp);
			this.Closed += new System.EventHandler(this.ConnectPhotoForm_Closed);
			this.groupBoxMissing.ResumeLayout(false);
			this.groupBoxMatching.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelButton)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Second Auto Match stage, called from DoEnd after the thumbnail job finishes. It passes
		/// the missing entries and the thumbnail document to the base, then starts matching; the
		/// result comes back through DoEnd.
		/// </summary>
		private void AutoConnectPhotos()
		{
			// Nothing to match without generated thumbnails or listed missing entries.
			if (this.photoDoc.Images.Count == 0) return;
			if (this.listBoxMissingFiles.Items.Count == 0)
				return;

			// Assigned before the job starts; DoEnd later reads the matched entries and their
			// images back from these same properties.
			base.ObjectList = this.photoEntryList;
			base.Document = this.photoDoc;

			// One DocumentManager is created lazily and reused for both jobs, then disposed when
			// the form closes.
			if (this._docManager == null) 
				this._docManager = new DocumentManager(this);

			// Set before the job starts so its completion in DoEnd takes the match-handling
			// branch.
			this.bAutoConnect = true;
			this._docManager.AutoConnectMissingFiles();
		}

		/// <summary>
		/// First Auto Match stage: builds thumbnails for every file name from the last search into
		/// photoDoc. An empty photoDoc is reused as it is.
		/// </summary>
		private void GenerateThumbnails()
		{
			// Thumbnails from an earlier search are released before a new document is filled.
			if (this.photoDoc.Images.Count > 0) 
			{
				this.photoDoc.Dispose();
				this.photoDoc = new PhotoAlbumDocument();
			}
			
			// The thumbnail job works on the file names found by the last folder search.
			base.ObjectList = this.fileNames;
			base.Document = this.photoDoc;

			if (this._docManager == null)
				this._docManager = new DocumentManager(this);

			this.bGeneratingThumbnails = true;
			// Runs in the background; its completion reaches DoEnd, which continues with
			// AutoConnectPhotos.
			this._docManager.GenerateThumnails();
		}

		/// <summary>
		/// Puts both info panels back to their zero defaults and drops both preview bitmaps, so the
		/// next paint of either panel draws nothing.
		/// </summary>
		private void ClearPreviews()
		{
			this.labelMatchingHeight.Text = "0";
			this.labelMatchingSize.Text = "0 KB";
			this.labelMatchingWidth.Text = "0";

			this.labelMissingHeight.Text = "0";
			this.labelMissingSize.Text = "0 KB";
			this.labelMissingWidth.Text = "0";

			this.m_matching = null;
			this.m_missing = null;

			this.panelMatching.Invalidate();
			this.panelMissing.Invalidate();
		}

		/// <summary>
		/// Builds the candidate list from raw file names, for example after a search ends. The Tag
		/// stays null so ViewMatchingFile loads a file's details only when it is first selected.
		/// </summary>
		private void FillMatchingListview()
		{
			this.listViewMatching.Items.Clear();
			this.xpButtonAutoConnect.Enabled = false;

			foreach(string photof in this.fileNames)
			{
				try
				{
					// Every item uses image 0 of the shared icon list.
					System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(photof, 0);
					lvi.Tag = null;
					this.listViewMatching.Items.Add(lvi);
				}
				catch{}
			}

			// Auto Match needs both candidates and missing entries to work with.
			if (this.listViewMatching.Items.Count > 0 && this.listBoxMissingFiles.Items.Count > 0)
				this.xpButtonAutoConnect.Enabled = true;
		}

		/// <summary>
		/// Builds the candidate list from a thumbnail document in the order of doc.Images. Each Tag
		/// is that image's PhotoEntry, so selecting an item reads nothing from disk.
		/// </summary>
		private void FillMatchingListview(PhotoAlbumDocument doc)
		{
            this.listViewMatching.Items.Clear();
			this.xpButtonAutoConnect.Enabled = false;

			foreach(ImageEntry ie in doc.Images)
			{
				try
				{
					System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(ie.Name, 0);
					lvi.Tag = ie.Tag;
					
					this.listViewMatching.Items.Add(lvi);
				}
				catch{}
			}

			if (this.listViewMatching.Items.Count > 0 && this.listBoxMissingFiles.Items.Count > 0)
				this.xpButtonAutoConnect.Enabled = true;
		}

		/// <summary>
		/// Replaces the left list with one item per entry, showing its path and tagged with the
		/// entry. Row order follows list order, which matched mode depends on.
		/// </summary>
		private void FillMissingListbox(ArrayList list)
		{
			this.listBoxMissingFiles.Items.Clear();
			for(int i=0; i<list.Count; i++)
			{
				PhotoEntry pe = (PhotoEntry)list[i];
				ExtendedInterface.ImageCheckedListBoxItem mclbItem = new ExtendedInterface.ImageCheckedListBoxItem(pe.FileName, 0);
                mclbItem.Tag = pe;
                this.listBoxMissingFiles.Items.Add(mclbItem);
			}

			// Everything starts checked so a commit covers every listed entry.
			for(int i=0; i<this.listBoxMissingFiles.Items.Count; i++)
				this.listBoxMissingFiles.SetItemChecked(i, true);
		}

		/// <summary>
		/// Shows the thumbnail, dimensions and formatted size of a candidate in the right-hand
		/// panel, loading and caching its PhotoEntry first if the item has none.
		/// </summary>
		private void ViewMatchingFile(System.Windows.Forms.ListViewItem item)
		{
			PhotoEntry pe = (PhotoEntry)item.Tag;
			if (pe == null)
			{
				ImageEntry ie = new ImageEntry(item.Text);
				// Cloned so the PhotoEntry, including its thumbnail, can still be used after the
				// ImageEntry is disposed on the next line. It is cached on the item so the file is
				// read only once.
				pe = (PhotoEntry)ie.Tag.Clone();
				item.Tag = pe;
				ie.Dispose();
			}

			this.m_matching = pe.Thumnail;
			this.labelMatchingHeight.Text = pe.PhotoSize.Height.ToString();
			this.labelMatchingWidth.Text = pe.PhotoSize.Width.ToString();
			this.labelMatchingSize.Text = Utils.FormatFileSize(pe.FileSize);
			this.panelMatching.Invalidate();
		}

		/// <summary>
		/// Fills the left info panel for the selected missing entry. In matched mode it also
		/// previews the paired candidate; with no selection the fields go blank.
		/// </summary>
		private void ViewMissingFile()
		{
			PhotoEntry pe = null;
			if (this.bMatchedMissing && this.listBoxMissingFiles.SelectedIndex >= 0)
			{
				// In matched mode both lists were filled from the same match result, so the entry's
				// position in matchedEntryList also selects its candidate.
				pe = (PhotoEntry)((ExtendedInterface.ImageCheckedListBoxItem)this.listBoxMissingFiles.SelectedItem).Tag;
				int matchIndex = this.matchedEntryList.IndexOf(pe);
				if (matchIndex >= 0)
					ViewMatchingFile(this.listViewMatching.Items[matchIndex]);
			}
			else
			{
				ExtendedInterface.ImageCheckedListBoxItem mclbItem = (ExtendedInterface.ImageCheckedListBoxItem)this.listBoxMissingFiles.SelectedItem;
				if (mclbItem != null)
					pe = (PhotoEntry)mclbItem.Tag;
			}

			if (pe != null)
			{
				this.labelMissingHeight.Text = pe.PhotoSize.Height.ToString();
				this.labelMissingWidth.Text = pe.PhotoSize.Width.ToString();
				this.labelMissingSize.Text = Utils.FormatFileSize(pe.FileSize);

				m_missing = pe.Thumnail;
			}
			else
			{
				// Blank dimensions mark that no missing entry is selected.
				this.labelMissingHeight.Text = "";
				this.labelMissingWidth.Text = "";
				this.labelMissingSize.Text = "0 KB";

				this.m_missing = null;
			}

			this.panelMissing.Invalidate();  
		}

		/// <summary>
		/// Appends each missing leaf entry under node to both photoEntryList and the left list.
		/// Callers clear the lists first, as Load and Commit do, or entries would be listed twice.
		/// </summary>
		private void CheckTreeView(System.Windows.Forms.TreeNode node)
		{
			try
			{
				for(int i=0; i<node.Nodes.Count; i++)
				{
					System.Windows.Forms.TreeNode childNode = node.Nodes[i];
					// Nodes with this image index are photo leaves whose Tag is a PhotoEntry; any
					// other node is treated as a folder and searched recursively.
					if (childNode.ImageIndex != TreeNodeItem)
						this.CheckTreeView(childNode);
					else
					{
						PhotoEntry photoEntry = (PhotoEntry)childNode.Tag;
						// Only entries whose file no longer exists at the stored path count as
						// missing.
						if (!System.IO.File.Exists(photoEntry.FileName))
						{
							this.photoEntryList.Add(photoEntry);
							BrileTor.ExtendedInterface.ImageCheckedListBoxItem mclbItem = new ExtendedInterface.ImageCheckedListBoxItem(photoEntry.FileName, 0);
							mclbItem.Tag = photoEntry;
							this.listBoxMissingFiles.Items.Add(mclbItem);
						}
					}
				}
			}
			catch(System.Exception err)
			{
				// Any failure ends the scan of this subtree; entries already found stay listed.
				this.LoggingError("ConnectPhotoForm:CheckTreeView - " + err.ToString());
			}
		}

		/// <summary>
		/// Removes the tree node holding entry from the album tree. The return inside ends only the
		/// current level, so parent calls go on through their remaining children.
		/// </summary>
		private void DeleteEntryFromNode(System.Windows.Forms.TreeNode node, PhotoEntry entry)
		{
			try
			{
				for(int i=0; i<node.Nodes.Count; i++)
				{
					System.Windows.Forms.TreeNode childNode = node.Nodes[i];
					if (childNode.ImageIndex != TreeNodeItem)
						this.DeleteEntryFromNode(childNode, entry);
					else
					{
						PhotoEntry photoEntry = (PhotoEntry)childNode.Tag;
						// Compares references, so only this exact entry object is removed, not
						// another with the same path.
						if (photoEntry == entry)
						{
							childNode.Remove();
							// Stops scanning this node's children once the entry is removed, which
							// also avoids indexing past the changed node collection.
							return;
						}
					}
				}
			}
			catch(System.Exception err)
			{
				this.LoggingError("ConnectPhotoForm:DeleteEntryFromNode - " + err.ToString());
			}
		}

		/// <summary>
		/// Fits the progress bar to the progress panel at the left edge and gives it and the Cancel
		/// button the full status-bar height.
		/// </summary>
		private void InitProgressControls()
		{
			this.progressBarEdit.Width = this.statusBarPanelProgress.Width;
			this.progressBarEdit.Height = this.statusBarEditForm.Height;
			this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
			this.progressBarEdit.Location = new Point(0,0);
			// Places the Cancel button just right of the progress panel, in the button panel.
			this.xpButtonProgressCancel.Location = new Point(this.statusBarEditForm.Location.X + this.statusBarPanelProgress.Width, 0);
		}

		/// <summary>
		/// Stored as TitleRoot, the prefix that UpdateStatusText puts before the percentage.
		/// </summary>
		protected override void DoSetText(string text)
		{
			base.TitleRoot = text;
		}

		/// <summary>
		/// Empty: this dialog opens no other form when a job asks for one.
		/// </summary>
		protected override void DoShowForm(object doc)
		{
		}

		/// <summary>
		/// Empty: this dialog shows no preview for the base job.
		/// </summary>
		protected override void DoShowPreview(object doc)
		{
		}

		/// <summary>
		/// Takes val as the new absolute position, the same as DoStepTo, and refreshes the
		/// percentage in the title.
		/// </summary>
		protected override void DoIncrement(int val)
		{
			this.progressBarEdit.Value = val;
			this.UpdateStatusText(val);
		}
 
		protected override void DoStepTo(int val)
		{
			this.progressBarEdit.Value = val;
			this.UpdateStatusText(val);
		}
 
		/// <summary>
		/// Shows the controls, then sets the range, which also moves the bar back to the minimum.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			this.DoBegin();
			this.DoSetRange(minimum, maximum);
		}

		protected override void DoBegin()
		{
			this.progressBarEdit.Visible = true;
			this.xpButtonProgressCancel.Visible = true;
		}

		/// <summary>
		/// Value goes back to minimum so each job's bar starts empty.
		/// </summary>
		protected override void DoSetRange(int minimum, int maximum)
		{
			this.progressBarEdit.Minimum = minimum;
			this.progressBarEdit.Maximum = maximum;
			this.progressBarEdit.Value = minimum;
		}

		protected override void DoEnd()
		{
			// The shared progress base counts the worker as finished from here on, before the
			// chained job below may start a new one.
			base.IsThreadRunning = false;
			this.progressBarEdit.Visible = false;
			this.xpButtonProgressCancel.Visible = false;

			// Drops the percentage suffix that UpdateStatusText added during the job.
			this.Text = "Reconnect Missing Photos";

			// Auto Match runs as two background jobs chained through this callback. The flag set
			// in GenerateThumbnails routes the first completion into AutoConnectPhotos, and the
			// flag set there routes the second completion into the match handling below.
			if (this.bGeneratingThumbnails)
			{
				// Clear the flag before AutoConnectPhotos starts the next job, so that job's
				// completion takes the bAutoConnect branch and not this one again.
				this.bGeneratingThumbnails = false;
				// The candidates become the generated thumbnails, so their Tags are PhotoEntry
				// objects before matching starts.
				this.FillMatchingListview(photoDoc);
				this.AutoConnectPhotos();
			}
			else if (this.bAutoConnect)
			{
				this.bAutoConnect = false;
				// After the auto-connect job, ObjectList and Document hold the matched entries and
				// their images, not the lists assigned before the job started.
				if (base.ObjectList.Count > 0)
				{
					this.bConnected = true;

					// Keep the matched document and list so Undo All / Redo All can switch back
					// and forth without searching again.
					this.matchedDoc = (PhotoAlbumDocument)Document;
					this.matchedEntryList = base.ObjectList;
            
					if (this.checkBoxReconnect.Checked)
					{
						// For example three matches give "There are 3 matches found."
						string s = String.Format("There are {0} matches found.", this.matchedEntryList.Count);
						MessageBox.Show(s, "Auto Connect", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						this.FillMatchingListview(this.matchedDoc);
						this.FillMissingListbox(this.matchedEntryList);

						// Commits at once when the check box asks for automatic reconnection; null
						// sender and args are never read by the handler.
						this.xpButtonCommit_Click(null, null);

						// Commit already rebuilt both lists, so only the preview panels still need
						// clearing.
						this.ClearPreviews();
					}
					else
					{
						this.FillMatchingListview(this.matchedDoc);
						this.FillMissingListbox(this.matchedEntryList);
						// From here ViewMissingFile finds the candidate of the selected missing
						// entry by that entry's position in matchedEntryList.
						this.bMatchedMissing = true;
						this.xpButtonUndoAll.Enabled = true;
						this.xpButtonCommit.Enabled = true;
					}

				}
				else
					MessageBox.Show("No matching file has been found.", "Auto Connect", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		protected override void DoPreviewEnd()
		{
		}

		/// <summary>
		/// Writes the percentage into the window title from the bar's current Value and range, not
		/// from count.
		/// </summary>
		protected override void UpdateStatusText(int count)
		{
            // Percent of the range covered, e.g. Minimum 0, Maximum 200, Value 50 gives 50*100/200
            // = 25.
            this.Text = base.TitleRoot + String.Format(" - {0}% complete", this.progressBarEdit.Value*100/(this.progressBarEdit.Maximum - this.progressBarEdit.Minimum));
        }



		/// <summary>
		/// Creates a new DirectoryBrowser for each search, subscribes this form to all its events
		/// and starts it with subdirectories included. An exception during setup is swallowed and
		/// leaves bSearching false.
		/// </summary>
		private void StartSearching(string path)
		{
			try
			{
				// An empty path from the folder dialog starts no search.
				if (path.Length > 0)
				{
					// Passing this form to the browser gives it the owner it reports back to; the
					// pattern limits which files raise Match.
					this.m_DirBrowser = new DirectoryBrowser(this, path, this.m_RegExp);
					this.fileNames.Clear();
					this.xpButtonProgressCancel.Visible = true;
					
					this.m_DirBrowser.Completed += new EventHandler(Search_Finished);
					this.m_DirBrowser.Cancelled += new EventHandler(Search_Cancelled);
					this.m_DirBrowser.Match += new DirectoryBrowser.MatchEvent(Search_Result);
					this.m_DirBrowser.Dir += new DirectoryBrowser.MatchEvent(Search_Dir);
					this.m_DirBrowser.Failed += new ThreadExceptionEventHandler(Search_Failed);
					this.m_DirBrowser.SearchSubdirectory = true;

					this.m_DirBrowser.Start();
					// Set after Start, so Cancel only targets the browser once it has been
					// started.
					this.bSearching = true;
				}
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// Runs when the search completes normally.
		/// </summary>
		private void Search_Finished(object sender, EventArgs e)
		{
			try
			{
				// Completed, cancelled and failed searches all list whatever names were gathered
				// so far.
				ResetCtls();
				this.FillMatchingListview();
			}
			catch(System.Exception err)
			{
				this.LoggingError("ConnectPhotoForm:Search_Finished - " + err.ToString());
			}
		}

		private void Search_Cancelled(object sender, EventArgs e)
		{
			try
			{
				ResetCtls();
				this.FillMatchingListview();
			}
			catch(System.Exception err)
			{
				this.LoggingError("ConnectPhotoForm:Search_Cancelled - " + err.ToString());
			}
		}

		private void Search_Failed(object sender, ThreadExceptionEventArgs e)
		{
			try
			{
				ResetCtls();
				this.FillMatchingListview();
			}
			catch(System.Exception err)
			{
				this.LoggingError("ConnectPhotoForm:Search_Failed - " + err.ToString());
			}
		}

		/// <summary>
		/// Hides the Cancel button, clears the status text and marks no search as running, so
		/// Cancel goes back to the base worker job.
		/// </summary>
		private void ResetCtls()
		{
			try
			{
				this.xpButtonProgressCancel.Visible = false;
				this.statusBarPanelProgress.Text = "";
				// Drops the finished browser; a new one is created for each search.
				this.m_DirBrowser = null;
				this.bSearching = false;
				this.Cursor = Cursors.Default;
			}
			catch(System.Exception err)
			{
				this.LoggingError("ConnectPhotoForm:ResetCtls - " + err.ToString());
			}
		}

		/// <summary>
		/// Called once for each file whose name matches the pattern; the name is collected and
		/// shown as progress.
		/// </summary>
		private void Search_Result(string name)
		{
			this.fileNames.Add(name);
			this.statusBarPanelProgress.Text = name;
		}

		/// <summary>
		/// Called for each folder entered, to show where the search currently is.
		/// </summary>
		private void Search_Dir(string name)
		{
			this.statusBarPanelProgress.Text = name;
		}

		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			// A running folder search is cancelled through its browser; otherwise the cancel goes
			// to the base worker job.
			if (this.bSearching)
			{
				if (this.m_DirBrowser != null)
				{
					this.Cursor = Cursors.WaitCursor;
					// Blocks until the search thread stops, so a wait cursor is shown meanwhile.
					this.m_DirBrowser.CancelAndWait();
					this.Cursor = Cursors.Default;
				}
			}
			else
			{
				base.AbortWork();
			}
		}

		/// <summary>
		/// Asks for a folder, shows its path in the directory label and searches it together with
		/// its subfolders. An empty path starts nothing.
		/// </summary>
		private void xpButtonBrowse_Click(object sender, System.EventArgs e)
		{
            BrowseForFolderClass bff = new BrowseForFolderClass();
            string path = bff.BrowseForFolder("Select a folder");
            // Both previews are repainted with their current bitmaps before any search begins.
            this.panelMissing.Invalidate(true);
            this.panelMatching.Invalidate(true);
            if (path.Length > 0)
            {
                this.labelDirectory.Text = path;
                StartSearching(this.labelDirectory.Text);
            }
        }

		/// <summary>
		/// Keeps the button states in step with the selection on the left and refreshes the
		/// missing-file preview.
		/// </summary>
		private void listBoxMissingFiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Remove and Connect need exactly one missing entry; Connect also needs one candidate.
			bool bEnabled = (this.listBoxMissingFiles.SelectedItems.Count == 1);
			this.xpButtonRemove.Enabled = bEnabled;
			this.xpButtonRemove.Enabled = bEnabled;
			if (bEnabled && this.listViewMatching.SelectedItems.Count == 1)
				this.xpButtonReconnect.Enabled = true;
			else
				this.xpButtonReconnect.Enabled = false;

			// After the selection changes, the saved entry no longer belongs to the selected item,
			// so single undo is turned off.
			this.xpButtonUndoConnect.Enabled = false;

			this.ViewMissingFile();
		}

		/// <summary>
		/// Points the selected missing entry at the selected candidate's file. The button is
		/// enabled only when one item is selected in each list, and the candidate's Tag was filled
		/// by ViewMatchingFile when it was selected.
		/// </summary>
		private void xpButtonReconnect_Click(object sender, System.EventArgs e)
		{
			this.bConnected = true;

			BrileTor.ExtendedInterface.ImageCheckedListBoxItem mclbItem = (BrileTor.ExtendedInterface.ImageCheckedListBoxItem)this.listBoxMissingFiles.SelectedItem;
			int index = this.listBoxMissingFiles.SelectedIndex;
			PhotoEntry missingEntry = (PhotoEntry)mclbItem.Tag;
            // Tag is a PhotoEntry either from the thumbnail document or from the copy that
            // ViewMatchingFile cached.
            PhotoEntry matchingEntry = (PhotoEntry)this.listViewMatching.SelectedItems[0].Tag;
			// Clone before overwriting FileName so Undo can put back the entry with its old path.
			// Only the last reconnect is kept.
			this.savedEntry = (PhotoEntry)missingEntry.Clone();
			this.connectedEntry = missingEntry;

			// Rewrites the album's own PhotoEntry in place, so the tree node sees the new path
			// with no further copying.
			missingEntry.FileName = matchingEntry.FileName;

			// The reconnected entry leaves the list; Undo adds it back at the end.
			this.listBoxMissingFiles.Items.RemoveAt(index);

			// Turned on after the removal so it stays on even if the removal changes the
			// selection.
			this.xpButtonUndoConnect.Enabled = true;
		}

		/// <summary>
		/// After a Yes confirmation, deletes the selected entry's node from the album tree and its
		/// row from the list.
		/// </summary>
		private void xpButtonRemove_Click(object sender, System.EventArgs e)
		{
			DialogResult result = MessageBox.Show("This will remove the photo from your album permanently. Are you sure you want to continue?", "Delete Warning", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				BrileTor.ExtendedInterface.ImageCheckedListBoxItem mclbItem = (BrileTor.ExtendedInterface.ImageCheckedListBoxItem)this.listBoxMissingFiles.SelectedItem;
				PhotoEntry missingEntry = (PhotoEntry)mclbItem.Tag;

				// Matches by reference, so the node holding this exact entry is the one removed.
				this.DeleteEntryFromNode(this.m_root, missingEntry);
				this.listBoxMissingFiles.Items.RemoveAt(this.listBoxMissingFiles.SelectedIndex);
				// Called directly to refresh the buttons and preview after the removed item loses
				// its selection.
				this.listBoxMissingFiles_SelectedIndexChanged(null, null);

				this.m_missing = null;
				this.panelMissing.Invalidate();
			}
		}

		/// <summary>
		/// Starts the two-stage Auto Match; matching itself begins only after the thumbnail job
		/// ends in DoEnd.
		/// </summary>
		private void xpButtonAutoConnect_Click(object sender, System.EventArgs e)
		{
			this.GenerateThumbnails();
		}

		/// <summary>
		/// Lists every missing entry in the album and checks them all.
		/// </summary>
		private void ConnectPhotoForm_Load(object sender, System.EventArgs e)
		{
			this.listBoxMissingFiles.Items.Clear();
			this.CheckTreeView(this.m_root);
			for(int i=0; i<this.listBoxMissingFiles.Items.Count; i++)
				this.listBoxMissingFiles.SetItemChecked(i, true);

			// Sets Commit/Undo All visibility from the check box's starting state, because no
			// change event fired yet.
			this.checkBoxReconnect_CheckedChanged(sender, e);
		}

		private void ConnectPhotoForm_Closed(object sender, System.EventArgs e)
		{
			// OK tells the caller the album changed whenever any reconnect or commit happened,
			// even if it was later undone.
			if (this.bConnected)
				this.DialogResult = DialogResult.OK;
			else
				this.DialogResult = DialogResult.Cancel;

			// Stops and releases the worker manager used by either Auto Match stage.
			if (this._docManager != null)
				this._docManager.Dispose();

			// The thumbnail document is owned by this form and released when it closes.
			if (this.photoDoc != null)
				this.photoDoc.Dispose();
		}

		/// <summary>
		/// Closing goes through ConnectPhotoForm_Closed, which sets the result and releases
		/// resources.
		/// </summary>
		private void xpButtonDone_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Draws the cached missing-entry thumbnail with Utils.DrawBitmap into the area being
		/// repainted.
		/// </summary>
		private void panelMissing_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.m_missing != null)
				Utils.DrawBitmap(e.Graphics, this.m_missing, e.ClipRectangle);
		}

		/// <summary>
		/// Draws the cached candidate thumbnail with Utils.DrawBitmap into the area being
		/// repainted.
		/// </summary>
		private void panelMatching_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.m_matching != null)
				Utils.DrawBitmap(e.Graphics, this.m_matching, e.ClipRectangle);
		}

		/// <summary>
		/// Previews a single selected candidate and enables Connect only when one item is also
		/// selected on the left.
		/// </summary>
		private void listViewMatching_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.listViewMatching.SelectedItems.Count == 1)
			{
				System.Windows.Forms.ListViewItem lvi =	this.listViewMatching.SelectedItems[0];
				this.ViewMatchingFile(lvi);
			}

			if (this.listBoxMissingFiles.SelectedItems.Count == 1 && this.listViewMatching.SelectedItems.Count == 1)
			    this.xpButtonReconnect.Enabled = true;
			else
			    this.xpButtonReconnect.Enabled = false;
		}

		/// <summary>
		/// Switches between reviewing the matched pairs and the original missing list, keeping both
		/// sets so neither needs searching again.
		/// </summary>
		private void xpButtonUndoAll_Click(object sender, System.EventArgs e)
		{
			// The button's image index doubles as its toggle state: 3 shows the original missing
			// list (Undo All), 4 brings the matched list back (Redo All).
			if (this.xpButtonUndoAll.ImageIndex == 3)
			{
				this.bMatchedMissing = false;
				// Shows the thumbnails made from the searched folder together with the unmatched
				// missing list.
				this.FillMatchingListview(this.photoDoc);
				this.FillMissingListbox(this.photoEntryList);
				this.m_matching = null;
				this.m_missing = null;
				this.panelMatching.Invalidate();
				this.panelMissing.Invalidate();

				this.xpButtonUndoAll.Text = "Redo All";
				this.xpButtonUndoAll.ImageIndex = 4;
				this.xpButtonCommit.Enabled = false;
			}
			else
			{
				this.bMatchedMissing = false;
                this.FillMatchingListview(this.matchedDoc);
				this.FillMissingListbox(this.matchedEntryList);
				this.m_matching = null;
				this.m_missing = null;
				this.panelMatching.Invalidate();
				this.panelMissing.Invalidate();

				this.xpButtonUndoAll.Text = "Undo All";
				this.xpButtonUndoAll.ImageIndex = 3;
				this.xpButtonCommit.Enabled = true;
			}

			// Leaves both info panels at zero after the switch, since no item is selected in
			// either rebuilt list.
			this.ClearPreviews();
		}

		/// <summary>
		/// Applies the reviewed matches: each checked entry takes the path of its matched image,
		/// while unchecked entries keep their old path. Then the missing list is rebuilt from the
		/// tree.
		/// </summary>
		private void xpButtonCommit_Click(object sender, System.EventArgs e)
		{
			this.bConnected = true;

			this.xpButtonCommit.Enabled = false;
			this.xpButtonUndoAll.Enabled = false;
			this.xpButtonAutoConnect.Enabled = true;

			for(int i=0; i<this.listBoxMissingFiles.CheckedItems.Count; i++)
			{
				BrileTor.ExtendedInterface.ImageCheckedListBoxItem mclbItem = (BrileTor.ExtendedInterface.ImageCheckedListBoxItem)this.listBoxMissingFiles.CheckedItems[i];
				PhotoEntry missingEntry = (PhotoEntry)mclbItem.Tag;
                // Pairs each checked missing entry with the image of matchedDoc at the entry's
                // position in matchedEntryList, which is built in the same order as matchedDoc.Images.
                ImageEntry matchingEntry = this.matchedDoc.Images[this.matchedEntryList.IndexOf(missingEntry)];

                // For example, an entry at position 2 in matchedEntryList takes the FileName of
                // matchedDoc.Images[2].
                missingEntry.FileName = matchingEntry.FileName;
			}

            // The matched document is not used after commit; the lists and buttons below are reset
            // so nothing still refers to it.
            this.matchedDoc.Dispose();
            this.matchedEntryList.Clear();
			this.xpButtonUndoAll.Enabled = false;
			this.xpButtonCommit.Enabled = false;
			this.xpButtonAutoConnect.Enabled = false;
            this.listViewMatching.Items.Clear();

			this.listBoxMissingFiles.Items.Clear();
			this.bMatchedMissing = false;
			// Cleared together with the list box, as CheckTreeView appends to both.
			this.photoEntryList.Clear();
			// Rebuild from the tree so that only entries whose files are still absent stay listed.
			this.CheckTreeView(this.m_root);
			for(int i=0; i<this.listBoxMissingFiles.Items.Count; i++)
				this.listBoxMissingFiles.SetItemChecked(i, true);
			this.ClearPreviews();
		}

		/// <summary>
		/// Reverses the last Connect only, putting its old path back and listing the entry as
		/// missing again.
		/// </summary>
		private void xpButtonUndoConnect_Click(object sender, System.EventArgs e)
		{
			this.xpButtonUndoConnect.Enabled = false;

            // Puts the old path back on the album's entry and re-adds it at the end of the list,
            // checked and selected like its neighbours.
            this.connectedEntry.FileName = this.savedEntry.FileName;
            ExtendedInterface.ImageCheckedListBoxItem mclbItem = new ImageCheckedListBoxItem(this.connectedEntry.FileName, 0);
            mclbItem.Tag = this.connectedEntry;
			this.listBoxMissingFiles.Items.Add(mclbItem);
			this.listBoxMissingFiles.SetItemChecked(this.listBoxMissingFiles.Items.Count-1, true);
			this.listBoxMissingFiles.SetSelected(this.listBoxMissingFiles.Items.Count-1, true);

			// Refreshes the info panel for the re-added entry now selected.
			this.ViewMissingFile();
			this.ClearPreviews();
		}

		/// <summary>
		/// When checked, DoEnd commits matches on its own, so the manual Commit and Undo All
		/// buttons are hidden.
		/// </summary>
		private void checkBoxReconnect_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.checkBoxReconnect.Checked)
			{
				this.xpButtonCommit.Visible = false;
				this.xpButtonUndoAll.Visible = false;
			}
			else
			{
				this.xpButtonCommit.Visible = true;
				this.xpButtonUndoAll.Visible = true;
			}
		}

		/// <summary>
		/// Opens the reconnect help topic at the mouse position.
		/// </summary>
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			Utils.OnHelpRequested(this, new HelpEventArgs(Control.MousePosition), "ReconnectFiles.htm");
		}

		/// <summary>
		/// KeyPreview is on, so F1 opens the same help topic whichever control has focus.
		/// </summary>
		private void ConnectPhotoForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.F1)
				Utils.OnHelpRequested(this, new HelpEventArgs(Control.MousePosition), "ReconnectFiles.htm");
		}

		/// <summary>
		/// Passes messages to the shared Utils logger so each handler's catch needs one call.
		/// </summary>
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
	}
}
