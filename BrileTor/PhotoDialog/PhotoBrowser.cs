/*
 * Implements a window for picking a folder, finding the image files in it and choosing which of
 * them go into an album. Choosing a folder in the tree fills labelDirectory. Get Photos then
 * starts a DirectoryBrowser, whose matches collect in fileNames. When the search finishes, is
 * cancelled or fails, the names go to a DocumentManager through the base form's ObjectList and
 * Document. The manager fills photoDoc with thumbnails and reports progress back through the Do*
 * overrides. Selecting one image lists its file and EXIF details. On close, or through the Add
 * Photos menu item, cloned PhotoEntry objects are handed back to the caller.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoBrowser;
using BrileTor.ExtendedInterface;
using BrileTor.ExtendedSplitter;
using BrileTor.SystemFramework;

using Raccoom.Windows.Forms;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for PhotoBrowserForm.
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoBrowserForm : BrileTor.ApplicationFramework.ProgressForm
	{
		/// <summary>
		/// Chooses which rows ViewReport lists. All shows the file rows and the EXIF rows, File
		/// shows only the file rows, and EXIF shows only the EXIF rows; the Filename row appears in
		/// every mode.
		/// </summary>
		private enum PropertyMode	{All, EXIF, File}
		private enum ContextOwner	{None, PropertyButton};
		/// <summary>
		/// Starts as All, the enum's first value, which matches the All menu item checked in the
		/// constructor; only ContextMenuPropHandler changes it.
		/// </summary>
		private PropertyMode		_propertyMode;
		/// <summary>
		/// The album that the preview control displays. It is created in the constructor, filled by
		/// thumbnail generation, emptied by ClearOldPhotos, and read on close to build
		/// PhotoEntries.
		/// </summary>
		private PhotoAlbumDocument	photoDoc;
		private PhotoAlbumOptions	options;
		/// <summary>
		/// Thumbnail sizes handed to PreviewSize: 60 for Small, 75 for Medium and 150 for Large.
		/// ViewLargest, 180, is used only by Photo mode.
		/// </summary>
		private const int			ViewSmall=60;
		private const int			ViewMedium=75;
		private const int			ViewLarge=150;
		private const int			ViewLargest=180;
		/// <summary>
		/// Holds the running search. It is set in StartSearching and set back to null in ResetCtls,
		/// so the Cancel handler can tell whether a search is still in progress.
		/// </summary>
		private DirectoryBrowser	m_DirBrowser=null;
		/// <summary>
		/// Matched file paths from the current search, in the order they were found. The same list
		/// object is handed to the base form as ObjectList for thumbnail generation.
		/// </summary>
		private ArrayList			fileNames = new ArrayList();
		/// <summary>
		/// Built once in the constructor from options.FileFilters and given to every
		/// DirectoryBrowser this form creates.
		/// </summary>
		private string				m_RegExp;
		/// <summary>
		/// Sort key shared by DoEnd and the Sort By menu, so new results and a re-sort both use the
		/// same choice.
		/// </summary>
		private SortedBy			_sortedBy;
		/// <summary>
		/// Stays null until PhotoBrowserForm_Closed fills it with clones, and it is filled only if
		/// the user answers Yes or pressed Import.
		/// </summary>
		private PhotoEntry[]		_photoEntries;
		/// <summary>
		/// Created on the first thumbnail run and reused for every later one; it is disposed when
		/// the form closes.
		/// </summary>
		private DocumentManager		_docManager=null;

		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.StatusBar statusBarLeft;
		private BrileTor.ExtendedSplitter.CollapsibleSplitter collapsibleSplitterVertical;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.StatusBar statusBarRight;
		private System.Windows.Forms.Panel panelLeftTop;
		private System.Windows.Forms.Splitter splitterLeftTop;
		private System.Windows.Forms.Panel panelLeftBottom;
		private Raccoom.Windows.Forms.TreeViewFolderBrowser folderTreeView;
		private System.Windows.Forms.ListView listViewProperty;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.StatusBarPanel statusBarPanelSpring;
		private System.Windows.Forms.ImageList imageListIcons;
		private BrileTor.ExtendedInterface.XPButton xpButtonProperty;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenuProp;
		private System.Windows.Forms.MenuItem menuItemPropertyAll;
		private System.Windows.Forms.MenuItem menuItemPropertyEXIF;
		private System.Windows.Forms.MenuItem menuItemPropertyFile;
		private System.Windows.Forms.MenuItem menuItemViewSmall;
		private System.Windows.Forms.MenuItem menuItemViewMedium;
		private System.Windows.Forms.MenuItem menuItemViewLarge;
		private System.Windows.Forms.MenuItem menuItemViewMaximum;
		private System.Windows.Forms.ContextMenu contextMenuViewSize;
		private System.Windows.Forms.ContextMenu contextMenuSortBy;
		private System.Windows.Forms.MenuItem menuItemSortByFilename;
		private System.Windows.Forms.MenuItem menuItemSortByFileDate;
		private System.Windows.Forms.MenuItem menuItemSortByFileSize;
		private BrileTor.ExtendedInterface.XPButton xpButtonSortBy;
		private System.Windows.Forms.StatusBarPanel spContextButton;
		private System.Windows.Forms.StatusBarPanel spSortByButton;
		private System.Windows.Forms.StatusBarPanel spViewSizeButton;
		private System.Windows.Forms.StatusBarPanel spMessage;
		private System.Windows.Forms.StatusBarPanel spRotateButton;
		private System.Windows.Forms.StatusBarPanel spTotalSize;
		private System.Windows.Forms.StatusBarPanel spDeleteButton;
		private BrileTor.ExtendedInterface.XPButton xpButtonContextMenu;
		private BrileTor.ExtendedInterface.XPButton xpButtonDelete;
		private BrileTor.ExtendedInterface.XPButton xpButtonRotate;
		private System.Windows.Forms.Panel panelRightTop;
		private System.Windows.Forms.Splitter splitterRight;
		private System.Windows.Forms.Panel panelRightBottom;
		private BrileTor.PhotoBrowser.PhotoAlbumBrowser photoPreview;
		private System.Windows.Forms.Label labelDirectory;
		private System.Windows.Forms.ContextMenu contextMenuBrowser;
		private System.Windows.Forms.MenuItem menuItemBrowserExpandedView;
		private System.Windows.Forms.MenuItem menuItemBrowserSep1;
		private System.Windows.Forms.MenuItem menuItemBrowserOpen;
		private System.Windows.Forms.MenuItem menuItemBrowserSelectAll;
		private System.Windows.Forms.MenuItem menuItemBrowserDeselectAll;
		private System.Windows.Forms.MenuItem menuItemBrowserSep2;
		private System.Windows.Forms.MenuItem menuItemBrowserRename;
		private System.Windows.Forms.MenuItem menuItemBrowserRenameAll;
		private System.Windows.Forms.MenuItem menuItemBrowserDelete;
		private System.Windows.Forms.MenuItem menuItemBrowserSep3;
		private System.Windows.Forms.MenuItem menuItemBrowserRotate;
		private System.Windows.Forms.MenuItem menuItemBrowserSep4;
		private System.Windows.Forms.MenuItem menuItemBrowserSmallThumbnail;
		private System.Windows.Forms.MenuItem menuItemBrowserMediumThumbnail;
		private System.Windows.Forms.MenuItem menuItemBrowserLargeThumbnail;
		private System.Windows.Forms.MenuItem menuItemBrowserPhoto;
		private System.Windows.Forms.MenuItem menuItemBrowserSep5;
		private System.Windows.Forms.MenuItem menuItemBrowserRefresh;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.CheckBox checkBoxSubDirectory;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private BrileTor.ExtendedInterface.XPButton xpButtonGetPhotos;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.StatusBarPanel spLeftButton;
		private System.Windows.Forms.StatusBarPanel spRightButton;
		private BrileTor.ExtendedInterface.XPButton xpButtonLeft;
		private BrileTor.ExtendedInterface.XPButton xpButtonRight;
		private System.Windows.Forms.MenuItem menuItemBrowserSep6;
		private System.Windows.Forms.MenuItem menuItemBrowserExit;
		private System.Windows.Forms.MenuItem menuItemBrowserAddPhotos;
		private System.Windows.Forms.MenuItem menuItemBrowserSep7;

		private System.Windows.Forms.ToolTip toolTips;
		private System.Windows.Forms.HelpProvider helpProvider;
		private BrileTor.ExtendedInterface.XPButton xpButtonViewSize;
		/// <summary>
		/// Set only by the Import role of xpButtonCancel. PhotoBrowserForm_Closed reads it to skip
		/// its question and take the photos.
		/// </summary>
		private bool bImportButton=false;

		// event sent to to PhototWindow when photos are added to the album
		public event AddPhotoHandler AddPhotoEvent;

		/// <summary>
		/// InitializeComponent must run first because every control used below is created there.
		/// options must be stored before AlwaysUsePreview and FileFilters are read.
		/// </summary>
		public PhotoBrowserForm(PhotoAlbumOptions opts)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			options = opts;
			helpProvider.HelpNamespace = Utils.GetHelpNamespace();

			// photoDoc is created only inside this check, yet the rest of the form uses it, so the
			// form relies on the preview control existing after InitializeComponent.
			if(photoPreview != null)
			{
				photoDoc = new PhotoAlbumDocument();
				photoPreview.Album = photoDoc;
				photoPreview.UsePreview = options.AlwaysUsePreview;
			}

			// The tree is rooted at the desktop directory. Selecting a node copies its path into
			// labelDirectory, which Get Photos then searches.
			folderTreeView.DataSource = new TreeViewFolderBrowserDataProvider();
			folderTreeView.RootFolder = Environment.SpecialFolder.DesktopDirectory;
			folderTreeView.Populate(Environment.SpecialFolder.ApplicationData);

			// assign popup close button to the status bar
			this.xpButtonContextMenu.Parent = statusBarRight;
			this.xpButtonSortBy.Parent = statusBarRight;
			this.xpButtonViewSize.Parent = statusBarRight;
			this.xpButtonDelete.Parent = statusBarRight;
			this.xpButtonRotate.Parent = statusBarRight;
			this.xpButtonLeft.Parent = statusBarRight;
			this.xpButtonRight.Parent = statusBarRight;
			// The property button is the only one placed on the left status bar. The others go on
			// the right bar, and ResizeControls positions each of them over its panel.
			this.xpButtonProperty.Parent = statusBarLeft;

			// The initial checks match the initial state: All properties, sorted by Filename,
			// Small view. Both Small items are checked because the view-size menu and the browser
			// menu are kept in step by ContextMenuViewHandler.
			menuItemPropertyAll.Checked = true;
			
			menuItemSortByFilename.Checked = true;
			_sortedBy = SortedBy.Filename;

			menuItemBrowserSmallThumbnail.Checked = true;
			menuItemViewSmall.Checked = true;
			// This overrides the designer's value of 75, so the preview opens at the Small size.
			photoPreview.PreviewSize = ViewSmall;
			
			// The previous and next buttons are shown only in Photo mode; see
			// ContextMenuViewHandler.
			xpButtonLeft.Visible = false;
			xpButtonRight.Visible = false;

			// Buttons are positioned here once after being reparented, and again on every Resize
			// of the form.
			ResizeControls();
			// Builds a pattern that matches any name ending in a dot and one of the configured
			// extensions. With FileFilters "jpg|png", the pattern is .*\.(jpg|png)$. FileFilters
			// is placed inside the group as it stands, so alternatives must be separated by "|".
			StringBuilder   sb = new StringBuilder(@".*\.(");
			sb.Append(options.FileFilters);
			sb.Append(@")$");
			m_RegExp = sb.ToString();

			// initially cancel button is hidden because no searching process
			xpButtonCancel.Visible = false;
			// Hidden until work starts. DoBegin shows the progress bar again during thumbnail
			// generation.
			progressBar.Visible = false;
			labelSearch.Visible = false;

			// Right-aligns the name column so the property names sit against their values in the
			// second column.
			columnHeader1.TextAlign = HorizontalAlignment.Right;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds the image list and tool tips created with it in
				// InitializeComponent.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoBrowserForm));
			this.panelRightBottom = new System.Windows.Forms.Panel();
			this.photoPreview = new BrileTor.PhotoBrowser.PhotoAlbumBrowser();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.panelLeftBottom = new System.Windows.Forms.Panel();
			this.listViewProperty = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.splitterLeftTop = new System.Windows.Forms.Splitter();
			this.panelLeftTop = new System.Windows.Forms.Panel();
			this.folderTreeView = new Raccoom.Windows.Forms.TreeViewFolderBrowser();
			this.statusBarLeft = new System.Windows.Forms.StatusBar();
			this.statusBarPanelButton = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelSpring = new System.Windows.Forms.StatusBarPanel();
			this.xpButtonProperty = new BrileTor.ExtendedInterface.XPButton();
			this.contextMenuProp = new System.Windows.Forms.ContextMenu();
			this.menuItemPropertyAll = new System.Windows.Forms.MenuItem();
			this.menuItemPropertyEXIF = new System.Windows.Forms.MenuItem();
			this.menuItemPropertyFile = new System.Windows.Forms.MenuItem();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.collapsibleSplitterVertical = new BrileTor.ExtendedSplitter.CollapsibleSplitter();
			this.panelRight = new System.Windows.Forms.Panel();
			this.panelRightTop = new System.Windows.Forms.Panel();
			this.labelSearch = new System.Windows.Forms.Label();
			this.xpButtonGetPhotos = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.checkBoxSubDirectory = new System.Windows.Forms.CheckBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.labelDirectory = new System.Windows.Forms.Label();
			this.xpButtonRotate = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonDelete = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonContextMenu = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonSortBy = new BrileTor.ExtendedInterface.XPButton();
			this.contextMenuSortBy = new System.Windows.Forms.ContextMenu();
			this.menuItemSortByFilename = new System.Windows.Forms.MenuItem();
			this.menuItemSortByFileSize = new System.Windows.Forms.MenuItem();
			this.menuItemSortByFileDate = new System.Windows.Forms.MenuItem();
			this.xpButtonViewSize = new BrileTor.ExtendedInterface.XPButton();
			this.contextMenuViewSize = new System.Windows.Forms.ContextMenu();
			this.menuItemViewSmall = new System.Windows.Forms.MenuItem();
			this.menuItemViewMedium = new System.Windows.Forms.MenuItem();
			this.menuItemViewLarge = new System.Windows.Forms.MenuItem();
			this.menuItemViewMaximum = new System.Windows.Forms.MenuItem();
			this.statusBarRight = new System.Windows.Forms.StatusBar();
			this.spContextButton = new System.Windows.Forms.StatusBarPanel();
			this.spSortByButton = new System.Windows.Forms.StatusBarPanel();
			this.spViewSizeButton = new System.Windows.Forms.StatusBarPanel();
			this.spMessage = new System.Windows.Forms.StatusBarPanel();
			this.spTotalSize = new System.Windows.Forms.StatusBarPanel();
			this.spLeftButton = new System.Windows.Forms.StatusBarPanel();
			this.spRightButton = new System.Windows.Forms.StatusBarPanel();
			this.spRotateButton = new System.Windows.Forms.StatusBarPanel();
			this.spDeleteButton = new System.Windows.Forms.StatusBarPanel();
			this.xpButtonLeft = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonRight = new BrileTor.ExtendedInterface.XPButton();
			this.splitterRight = new System.Windows.Forms.Splitter();
			this.contextMenuBrowser = new System.Windows.Forms.ContextMenu();
			this.menuItemBrowserExpandedView = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserSep1 = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserOpen = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserDeselectAll = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserSep2 = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserRename = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserRenameAll = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserDelete = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserSep3 = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserRotate = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserSep4 = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserSmallThumbnail = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserMediumThumbnail = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserLargeThumbnail = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserPhoto = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserSep5 = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserRefresh = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserSep6 = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserAddPhotos = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserSep7 = new System.Windows.Forms.MenuItem();
			this.menuItemBrowserExit = new System.Windows.Forms.MenuItem();
			this.toolTips = new System.Windows.Forms.ToolTip(this.components);
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.panelLeft.SuspendLayout();
			this.panelLeftBottom.SuspendLayout();
			this.panelLeftTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelSpring)).BeginInit();
			this.panelRight.SuspendLayout();
			this.panelRightBottom.SuspendLayout();
			this.photoPreview.SuspendLayout();
			this.panelRightTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spContextButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spSortByButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spViewSizeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spTotalSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spLeftButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spRightButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spRotateButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spDeleteButton)).BeginInit();
			this.SuspendLayout();
			// 
			// panelRightBottom
			// 
			this.panelRightBottom.Controls.Add(this.photoPreview);
			this.panelRightBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRightBottom.Location = new System.Drawing.Point(0, 67);
			this.panelRightBottom.Name = "panelRightBottom";
			this.panelRightBottom.Size = new System.Drawing.Size(492, 405);
			this.panelRightBottom.TabIndex = 8;
			// 
			// photoPreview
			// 
			this.photoPreview.Album = null;
			this.photoPreview.BackColor = System.Drawing.Color.Silver;
			this.photoPreview.ContextMenu = this.contextMenuBrowser;
			this.photoPreview.ControlPressed = false;
			this.photoPreview.Controls.Add(this.xpButtonLeft);
			this.photoPreview.Controls.Add(this.xpButtonRight);
			this.photoPreview.CurrentIndex = 0;
			this.photoPreview.Cursor = System.Windows.Forms.Cursors.Hand;
			this.photoPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoPreview.Document = null;
			this.photoPreview.FitToPage = false;
			this.photoPreview.ForeColor = System.Drawing.SystemColors.ControlText;
			this.photoPreview.Location = new System.Drawing.Point(0, 0);
			this.photoPreview.Name = "photoPreview";
			this.photoPreview.PreviewSize = 75;
			this.photoPreview.ShiftPressed = false;
			this.photoPreview.Size = new System.Drawing.Size(492, 405);
			this.photoPreview.TabIndex = 1;
			this.photoPreview.UsePreview = false;
			this.photoPreview.SelectedImageChanged += new ImageChangedHandler(this.photoPreview_SelectedImageChanged);
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.panelLeftBottom);
			this.panelLeft.Controls.Add(this.splitterLeftTop);
			this.panelLeft.Controls.Add(this.panelLeftTop);
			this.panelLeft.Controls.Add(this.statusBarLeft);
			this.panelLeft.Controls.Add(this.xpButtonProperty);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(260, 494);
			this.panelLeft.TabIndex = 0;
			// 
			// panelLeftBottom
			// 
			this.panelLeftBottom.Controls.Add(this.listViewProperty);
			this.panelLeftBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelLeftBottom.Location = new System.Drawing.Point(0, 185);
			this.panelLeftBottom.Name = "panelLeftBottom";
			this.panelLeftBottom.Size = new System.Drawing.Size(260, 287);
			this.panelLeftBottom.TabIndex = 3;
			// 
			// listViewProperty
			// 
			this.listViewProperty.AutoArrange = false;
			this.listViewProperty.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeader1,
																								this.columnHeader2});
			this.listViewProperty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewProperty.GridLines = true;
			this.listViewProperty.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewProperty.Location = new System.Drawing.Point(0, 0);
			this.listViewProperty.Name = "listViewProperty";
			this.listViewProperty.Size = new System.Drawing.Size(260, 287);
			this.listViewProperty.TabIndex = 0;
			this.listViewProperty.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Colum";
			this.columnHeader1.Width = 80;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Width = 180;
			// 
			// splitterLeftTop
			// 
			this.splitterLeftTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitterLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterLeftTop.Location = new System.Drawing.Point(0, 180);
			this.splitterLeftTop.Name = "splitterLeftTop";
			this.splitterLeftTop.Size = new System.Drawing.Size(260, 5);
			this.splitterLeftTop.TabIndex = 2;
			this.splitterLeftTop.TabStop = false;
			// 
			// panelLeftTop
			// 
			this.panelLeftTop.Controls.Add(this.folderTreeView);
			this.panelLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLeftTop.Location = new System.Drawing.Point(0, 0);
			this.panelLeftTop.Name = "panelLeftTop";
			this.panelLeftTop.Size = new System.Drawing.Size(260, 180);
			this.panelLeftTop.TabIndex = 1;
			// 
			// folderTreeView
			// 
			this.folderTreeView.CheckboxBehaviorMode = Raccoom.Windows.Forms.CheckboxBehaviorMode.None;
			this.folderTreeView.DataSource = null;
			this.folderTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderTreeView.HideSelection = false;
			this.folderTreeView.Location = new System.Drawing.Point(0, 0);
			this.folderTreeView.Name = "folderTreeView";
			this.folderTreeView.Size = new System.Drawing.Size(260, 180);
			this.folderTreeView.TabIndex = 0;
			this.folderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTreeView_AfterSelect);
			// 
			// statusBarLeft
			// 
			this.statusBarLeft.Location = new System.Drawing.Point(0, 472);
			this.statusBarLeft.Name = "statusBarLeft";
			this.statusBarLeft.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							  this.statusBarPanelButton,
																							  this.statusBarPanelSpring});
			this.statusBarLeft.ShowPanels = true;
			this.statusBarLeft.Size = new System.Drawing.Size(260, 22);
			this.statusBarLeft.TabIndex = 0;
			// 
			// statusBarPanelButton
			// 
			this.statusBarPanelButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelButton.MinWidth = 100;
			// 
			// statusBarPanelSpring
			// 
			this.statusBarPanelSpring.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelSpring.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelSpring.Width = 144;
			// 
			// xpButtonProperty
			// 
			this.xpButtonProperty.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonProperty.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonProperty.BtnState = BrileTor.ExtendedInterface.ControlState.Regular;
			this.xpButtonProperty.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonProperty.ContextMenu = this.contextMenuProp;
			this.xpButtonProperty.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonProperty.ImageIndex = 0;
			this.xpButtonProperty.ImageList = this.imageListIcons;
			this.xpButtonProperty.Location = new System.Drawing.Point(72, 472);
			this.xpButtonProperty.Name = "xpButtonProperty";
			this.xpButtonProperty.Pressed = false;
			this.xpButtonProperty.Size = new System.Drawing.Size(80, 23);
			this.xpButtonProperty.TabIndex = 0;
			this.xpButtonProperty.Text = "  All";
			this.xpButtonProperty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTips.SetToolTip(this.xpButtonProperty, "Show which photo property");
			this.xpButtonProperty.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonProperty.Click += new System.EventHandler(this.xpButtonProperty_Click);
			// 
			// contextMenuProp
			// 
			this.contextMenuProp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemPropertyAll,
																							 this.menuItemPropertyEXIF,
																							 this.menuItemPropertyFile});
			// 
			// menuItemPropertyAll
			// 
			this.menuItemPropertyAll.Index = 0;
			this.menuItemPropertyAll.Text = "All";
			this.menuItemPropertyAll.Click += new System.EventHandler(this.ContextMenuPropHandler);
			// 
			// menuItemPropertyEXIF
			// 
			this.menuItemPropertyEXIF.Index = 1;
			this.menuItemPropertyEXIF.Text = "EXIF";
			this.menuItemPropertyEXIF.Click += new System.EventHandler(this.ContextMenuPropHandler);
			// 
			// menuItemPropertyFile
			// 
			this.menuItemPropertyFile.Index = 2;
			this.menuItemPropertyFile.Text = "File";
			this.menuItemPropertyFile.Click += new System.EventHandler(this.ContextMenuPropHandler);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// collapsibleSplitterVertical
			// 
			this.collapsibleSplitterVertical.AnimationDelay = 20;
			this.collapsibleSplitterVertical.AnimationStep = 20;
			this.collapsibleSplitterVertical.BorderStyle3D = System.Windows.Forms.Border3DStyle.RaisedOuter;
			this.collapsibleSplitterVertical.ControlToHide = this.panelLeft;
			this.collapsibleSplitterVertical.ExpandParentForm = false;
			this.collapsibleSplitterVertical.Location = new System.Drawing.Point(260, 0);
			this.collapsibleSplitterVertical.Name = "collapsibleSplitterVertical";
			this.collapsibleSplitterVertical.TabIndex = 1;
			this.collapsibleSplitterVertical.TabStop = false;
			this.collapsibleSplitterVertical.UseAnimations = false;
			this.collapsibleSplitterVertical.VisualStyle = BrileTor.ExtendedSplitter.VisualStyles.XP;
			// 
			// panelRight
			// 
			this.panelRight.Controls.Add(this.panelRightBottom);
			this.panelRight.Controls.Add(this.splitterRight);
			this.panelRight.Controls.Add(this.panelRightTop);
			this.panelRight.Controls.Add(this.xpButtonRotate);
			this.panelRight.Controls.Add(this.xpButtonDelete);
			this.panelRight.Controls.Add(this.xpButtonContextMenu);
			this.panelRight.Controls.Add(this.xpButtonSortBy);
			this.panelRight.Controls.Add(this.xpButtonViewSize);
			this.panelRight.Controls.Add(this.statusBarRight);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(268, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(492, 494);
			this.panelRight.TabIndex = 2;
			// 
			// panelRightTop
			// 
			this.panelRightTop.Controls.Add(this.labelSearch);
			this.panelRightTop.Controls.Add(this.xpButtonGetPhotos);
			this.panelRightTop.Controls.Add(this.xpButtonCancel);
			this.panelRightTop.Controls.Add(this.checkBoxSubDirectory);
			this.panelRightTop.Controls.Add(this.progressBar);
			this.panelRightTop.Controls.Add(this.label1);
			this.panelRightTop.Controls.Add(this.labelDirectory);
			this.panelRightTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRightTop.Location = new System.Drawing.Point(0, 0);
			this.panelRightTop.Name = "panelRightTop";
			this.panelRightTop.Size = new System.Drawing.Size(492, 64);
			this.panelRightTop.TabIndex = 6;
			// 
			// labelSearch
			// 
			this.labelSearch.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSearch.Location = new System.Drawing.Point(120, 40);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(240, 16);
			this.labelSearch.TabIndex = 6;
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// xpButtonGetPhotos
			// 
			this.xpButtonGetPhotos.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonGetPhotos.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonGetPhotos.BtnState = BrileTor.ExtendedInterface.ControlState.Regular;
			this.xpButtonGetPhotos.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonGetPhotos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonGetPhotos.ImageIndex = 4;
			this.xpButtonGetPhotos.ImageList = this.imageListIcons;
			this.xpButtonGetPhotos.Location = new System.Drawing.Point(400, 8);
			this.xpButtonGetPhotos.Name = "xpButtonGetPhotos";
			this.xpButtonGetPhotos.Pressed = false;
			this.xpButtonGetPhotos.Size = new System.Drawing.Size(80, 23);
			this.xpButtonGetPhotos.TabIndex = 5;
			this.xpButtonGetPhotos.Text = "Get Photos";
			this.toolTips.SetToolTip(this.xpButtonGetPhotos, "Start searching photos");
			this.xpButtonGetPhotos.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonGetPhotos.Click += new System.EventHandler(this.xpButtonGetPhotos_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Regular;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 3;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(400, 32);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.Size = new System.Drawing.Size(80, 23);
			this.xpButtonCancel.TabIndex = 4;
			this.xpButtonCancel.Text = "Cancel";
			this.toolTips.SetToolTip(this.xpButtonCancel, "Cancel searching");
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxSubDirectory
			// 
			this.checkBoxSubDirectory.Checked = true;
			this.checkBoxSubDirectory.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSubDirectory.Location = new System.Drawing.Point(16, 32);
			this.checkBoxSubDirectory.Name = "checkBoxSubDirectory";
			this.checkBoxSubDirectory.Size = new System.Drawing.Size(88, 24);
			this.checkBoxSubDirectory.TabIndex = 3;
			this.checkBoxSubDirectory.Text = "Subdirectory";
			this.toolTips.SetToolTip(this.checkBoxSubDirectory, "Search subdirectory");
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(120, 40);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(312, 12);
			this.progressBar.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Directory:";
			// 
			// labelDirectory
			// 
			this.labelDirectory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelDirectory.Location = new System.Drawing.Point(120, 8);
			this.labelDirectory.Name = "labelDirectory";
			this.labelDirectory.Size = new System.Drawing.Size(304, 23);
			this.labelDirectory.TabIndex = 0;
			// 
			// xpButtonRotate
			// 
			this.xpButtonRotate.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRotate.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRotate.BtnState = BrileTor.ExtendedInterface.ControlState.Regular;
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonRotate.ImageIndex = 2;
			this.xpButtonRotate.ImageList = this.imageListIcons;
			this.xpButtonRotate.Location = new System.Drawing.Point(352, 472);
			this.xpButtonRotate.Name = "xpButtonRotate";
			this.xpButtonRotate.Pressed = false;
			this.xpButtonRotate.Size = new System.Drawing.Size(24, 23);
			this.xpButtonRotate.TabIndex = 5;
			this.toolTips.SetToolTip(this.xpButtonRotate, "Rotate");
			this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRotate.Click += new System.EventHandler(this.xpButtonRotate_Click);
			// 
			// xpButtonDelete
			// 
			this.xpButtonDelete.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonDelete.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonDelete.BtnState = BrileTor.ExtendedInterface.ControlState.Regular;
			this.xpButtonDelete.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonDelete.ImageIndex = 3;
			this.xpButtonDelete.ImageList = this.imageListIcons;
			this.xpButtonDelete.Location = new System.Drawing.Point(392, 472);
			this.xpButtonDelete.Name = "xpButtonDelete";
			this.xpButtonDelete.Pressed = false;
			this.xpButtonDelete.Size = new System.Drawing.Size(24, 23);
			this.xpButtonDelete.TabIndex = 4;
			this.toolTips.SetToolTip(this.xpButtonDelete, "Remove images from browser");
			this.xpButtonDelete.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonDelete.Click += new System.EventHandler(this.xpButtonDelete_Click);
			// 
			// xpButtonContextMenu
			// 
			this.xpButtonContextMenu.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonContextMenu.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonContextMenu.BtnState = BrileTor.ExtendedInterface.ControlState.Regular;
			this.xpButtonContextMenu.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonContextMenu.ImageIndex = 1;
			this.xpButtonContextMenu.ImageList = this.imageListIcons;
			this.xpButtonContextMenu.Location = new System.Drawing.Point(16, 472);
			this.xpButtonContextMenu.Name = "xpButtonContextMenu";
			this.xpButtonContextMenu.Pressed = false;
			this.xpButtonContextMenu.Size = new System.Drawing.Size(24, 23);
			this.xpButtonContextMenu.TabIndex = 3;
			this.toolTips.SetToolTip(this.xpButtonContextMenu, "Show context menu");
			this.xpButtonContextMenu.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonContextMenu.Click += new System.EventHandler(this.xpButtonContextMenu_Click);
			// 
			// xpButtonSortBy
			// 
			this.xpButtonSortBy.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSortBy.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSortBy.BtnState = BrileTor.ExtendedInterface.ControlState.Regular;
			this.xpButtonSortBy.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonSortBy.ContextMenu = this.contextMenuSortBy;
			this.xpButtonSortBy.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonSortBy.ImageIndex = 0;
			this.xpButtonSortBy.ImageList = this.imageListIcons;
			this.xpButtonSortBy.Location = new System.Drawing.Point(56, 472);
			this.xpButtonSortBy.Name = "xpButtonSortBy";
			this.xpButtonSortBy.Pressed = false;
			this.xpButtonSortBy.Size = new System.Drawing.Size(88, 23);
			this.xpButtonSortBy.TabIndex = 2;
			this.xpButtonSortBy.Text = "  Filename";
			this.xpButtonSortBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTips.SetToolTip(this.xpButtonSortBy, "Choose sort criteria");
			this.xpButtonSortBy.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonSortBy.Click += new System.EventHandler(this.xpButtonSortBy_Click);
			// 
			// contextMenuSortBy
			// 
			this.contextMenuSortBy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.menuItemSortByFilename,
																							   this.menuItemSortByFileSize,
																							   this.menuItemSortByFileDate});
			// 
			// menuItemSortByFilename
			// 
			this.menuItemSortByFilename.Index = 0;
			this.menuItemSortByFilename.Text = "Filename";
			this.menuItemSortByFilename.Click += new System.EventHandler(this.ContextMenuSortedByHandler);
			// 
			// menuItemSortByFileSize
			// 
			this.menuItemSortByFileSize.Index = 1;
			this.menuItemSortByFileSize.Text = "File size";
			this.menuItemSortByFileSize.Click += new System.EventHandler(this.ContextMenuSortedByHandler);
			// 
			// menuItemSortByFileDate
			// 
			this.menuItemSortByFileDate.Index = 2;
			this.menuItemSortByFileDate.Text = "Date";
			this.menuItemSortByFileDate.Click += new System.EventHandler(this.ContextMenuSortedByHandler);
			// 
			// xpButtonViewSize
			// 
			this.xpButtonViewSize.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonViewSize.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonViewSize.BtnState = BrileTor.ExtendedInterface.ControlState.Regular;
			this.xpButtonViewSize.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonViewSize.ContextMenu = this.contextMenuViewSize;
			this.xpButtonViewSize.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonViewSize.ImageIndex = 0;
			this.xpButtonViewSize.ImageList = this.imageListIcons;
			this.xpButtonViewSize.Location = new System.Drawing.Point(152, 472);
			this.xpButtonViewSize.Name = "xpButtonViewSize";
			this.xpButtonViewSize.Pressed = false;
			this.xpButtonViewSize.Size = new System.Drawing.Size(88, 23);
			this.xpButtonViewSize.TabIndex = 1;
			this.xpButtonViewSize.Text = "  Small";
			this.xpButtonViewSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTips.SetToolTip(this.xpButtonViewSize, "Choose photo view size");
			this.xpButtonViewSize.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonViewSize.Click += new System.EventHandler(this.xpButtonViewSize_Click);
			// 
			// contextMenuViewSize
			// 
			this.contextMenuViewSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.menuItemViewSmall,
																								 this.menuItemViewMedium,
																								 this.menuItemViewLarge,
																								 this.menuItemViewMaximum});
			// 
			// menuItemViewSmall
			// 
			this.menuItemViewSmall.Index = 0;
			this.menuItemViewSmall.Text = "Small";
			this.menuItemViewSmall.Click += new System.EventHandler(this.ContextMenuViewHandler);
			// 
			// menuItemViewMedium
			// 
			this.menuItemViewMedium.Index = 1;
			this.menuItemViewMedium.Text = "Medium";
			this.menuItemViewMedium.Click += new System.EventHandler(this.ContextMenuViewHandler);
			// 
			// menuItemViewLarge
			// 
			this.menuItemViewLarge.Index = 2;
			this.menuItemViewLarge.Text = "Large";
			this.menuItemViewLarge.Click += new System.EventHandler(this.ContextMenuViewHandler);
			// 
			// menuItemViewMaximum
			// 
			this.menuItemViewMaximum.Index = 3;
			this.menuItemViewMaximum.Text = "Maximum";
			this.menuItemViewMaximum.Click += new System.EventHandler(this.ContextMenuViewHandler);
			// 
			// statusBarRight
			// 
			this.statusBarRight.Location = new System.Drawing.Point(0, 472);
			this.statusBarRight.Name = "statusBarRight";
			this.statusBarRight.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							   this.spContextButton,
																							   this.spSortByButton,
																							   this.spViewSizeButton,
																							   this.spMessage,
																							   this.spTotalSize,
																							   this.spLeftButton,
																							   this.spRightButton,
																							   this.spRotateButton,
																							   this.spDeleteButton});
			this.statusBarRight.ShowPanels = true;
			this.statusBarRight.Size = new System.Drawing.Size(492, 22);
			this.statusBarRight.TabIndex = 0;
			// 
			// spContextButton
			// 
			this.spContextButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.spContextButton.MinWidth = 50;
			this.spContextButton.Width = 50;
			// 
			// spSortByButton
			// 
			this.spSortByButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.spSortByButton.MinWidth = 100;
			// 
			// spViewSizeButton
			// 
			this.spViewSizeButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.spViewSizeButton.MinWidth = 100;
			// 
			// spMessage
			// 
			this.spMessage.MinWidth = 20;
			this.spMessage.Text = "0 Item(s)";
			// 
			// spTotalSize
			// 
			this.spTotalSize.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.spTotalSize.MinWidth = 50;
			this.spTotalSize.Text = "0 MB";
			this.spTotalSize.Width = 50;
			// 
			// spLeftButton
			// 
			this.spLeftButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.spLeftButton.MinWidth = 50;
			this.spLeftButton.Width = 50;
			// 
			// spRightButton
			// 
			this.spRightButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.spRightButton.MinWidth = 50;
			this.spRightButton.Width = 50;
			// 
			// spRotateButton
			// 
			this.spRotateButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.spRotateButton.MinWidth = 50;
			this.spRotateButton.Width = 50;
			// 
			// spDeleteButton
			// 
			this.spDeleteButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.spDeleteButton.MinWidth = 50;
			this.spDeleteButton.Width = 50;
			// 
			// xpButtonLeft
			// 
			this.xpButtonLeft.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonLeft.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonLeft.BtnState = BrileTor.ExtendedInterface.ControlState.Regular;
			this.xpButtonLeft.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonLeft.ImageIndex = 5;
			this.xpButtonLeft.ImageList = this.imageListIcons;
			this.xpButtonLeft.Location = new System.Drawing.Point(264, 336);
			this.xpButtonLeft.Name = "xpButtonLeft";
			this.xpButtonLeft.Pressed = false;
			this.xpButtonLeft.Size = new System.Drawing.Size(24, 23);
			this.xpButtonLeft.TabIndex = 6;
			this.toolTips.SetToolTip(this.xpButtonLeft, "Show previous photo");
			this.xpButtonLeft.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonLeft.Click += new System.EventHandler(this.imageButtonBack_Click);
			// 
			// xpButtonRight
			// 
			this.xpButtonRight.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRight.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRight.BtnState = BrileTor.ExtendedInterface.ControlState.Regular;
			this.xpButtonRight.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
			this.xpButtonRight.ImageIndex = 6;
			this.xpButtonRight.ImageList = this.imageListIcons;
			this.xpButtonRight.Location = new System.Drawing.Point(304, 352);
			this.xpButtonRight.Name = "xpButtonRight";
			this.xpButtonRight.Pressed = false;
			this.xpButtonRight.Size = new System.Drawing.Size(24, 23);
			this.xpButtonRight.TabIndex = 7;
			this.toolTips.SetToolTip(this.xpButtonRight, "Show next photo");
			this.xpButtonRight.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRight.Click += new System.EventHandler(this.imageButtonForward_Click);
			// 
			// splitterRight
			// 
			this.splitterRight.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterRight.Location = new System.Drawing.Point(0, 64);
			this.splitterRight.Name = "splitterRight";
			this.splitterRight.Size = new System.Drawing.Size(492, 3);
			this.splitterRight.TabIndex = 7;
			this.splitterRight.TabStop = false;
			// 
			// contextMenuBrowser
			// 
			this.contextMenuBrowser.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.menuItemBrowserExpandedView,
																								this.menuItemBrowserSep1,
																								this.menuItemBrowserOpen,
																								this.menuItemBrowserSelectAll,
																								this.menuItemBrowserDeselectAll,
																								this.menuItemBrowserSep2,
																								this.menuItemBrowserRename,
																								this.menuItemBrowserRenameAll,
																								this.menuItemBrowserDelete,
																								this.menuItemBrowserSep3,
																								this.menuItemBrowserRotate,
																								this.menuItemBrowserSep4,
																								this.menuItemBrowserSmallThumbnail,
																								this.menuItemBrowserMediumThumbnail,
																								this.menuItemBrowserLargeThumbnail,
																								this.menuItemBrowserPhoto,
																								this.menuItemBrowserSep5,
																								this.menuItemBrowserRefresh,
																								this.menuItemBrowserSep6,
																								this.menuItemBrowserAddPhotos,
																								this.menuItemBrowserSep7,
																								this.menuItemBrowserExit});
			this.contextMenuBrowser.Popup += new System.EventHandler(this.contextMenuBrowser_Popup);
			// 
			// menuItemBrowserExpandedView
			// 
			this.menuItemBrowserExpandedView.Index = 0;
			this.menuItemBrowserExpandedView.Text = "Expanded View";
			this.menuItemBrowserExpandedView.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserSep1
			// 
			this.menuItemBrowserSep1.Index = 1;
			this.menuItemBrowserSep1.Text = "-";
			// 
			// menuItemBrowserOpen
			// 
			this.menuItemBrowserOpen.Index = 2;
			this.menuItemBrowserOpen.Text = "Open";
			this.menuItemBrowserOpen.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserSelectAll
			// 
			this.menuItemBrowserSelectAll.Index = 3;
			this.menuItemBrowserSelectAll.Text = "Select All";
			this.menuItemBrowserSelectAll.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserDeselectAll
			// 
			this.menuItemBrowserDeselectAll.Index = 4;
			this.menuItemBrowserDeselectAll.Text = "Deselect All";
			this.menuItemBrowserDeselectAll.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserSep2
			// 
			this.menuItemBrowserSep2.Index = 5;
			this.menuItemBrowserSep2.Text = "-";
			// 
			// menuItemBrowserRename
			// 
			this.menuItemBrowserRename.Index = 6;
			this.menuItemBrowserRename.Text = "Rename";
			this.menuItemBrowserRename.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserRenameAll
			// 
			this.menuItemBrowserRenameAll.Index = 7;
			this.menuItemBrowserRenameAll.Text = "Rename All...";
			this.menuItemBrowserRenameAll.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserDelete
			// 
			this.menuItemBrowserDelete.Index = 8;
			this.menuItemBrowserDelete.Text = "Delete";
			this.menuItemBrowserDelete.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserSep3
			// 
			this.menuItemBrowserSep3.Index = 9;
			this.menuItemBrowserSep3.Text = "-";
			// 
			// menuItemBrowserRotate
			// 
			this.menuItemBrowserRotate.Index = 10;
			this.menuItemBrowserRotate.Text = "Rotate 90 Left";
			this.menuItemBrowserRotate.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserSep4
			// 
			this.menuItemBrowserSep4.Index = 11;
			this.menuItemBrowserSep4.Text = "-";
			// 
			// menuItemBrowserSmallThumbnail
			// 
			this.menuItemBrowserSmallThumbnail.Index = 12;
			this.menuItemBrowserSmallThumbnail.Text = "Small Thumbnail";
			this.menuItemBrowserSmallThumbnail.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserMediumThumbnail
			// 
			this.menuItemBrowserMediumThumbnail.Index = 13;
			this.menuItemBrowserMediumThumbnail.Text = "Medium Thumbnail";
			this.menuItemBrowserMediumThumbnail.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserLargeThumbnail
			// 
			this.menuItemBrowserLargeThumbnail.Index = 14;
			this.menuItemBrowserLargeThumbnail.Text = "Large Thumbnail";
			this.menuItemBrowserLargeThumbnail.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserPhoto
			// 
			this.menuItemBrowserPhoto.Index = 15;
			this.menuItemBrowserPhoto.Text = "Photo";
			this.menuItemBrowserPhoto.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserSep5
			// 
			this.menuItemBrowserSep5.Index = 16;
			this.menuItemBrowserSep5.Text = "-";
			// 
			// menuItemBrowserRefresh
			// 
			this.menuItemBrowserRefresh.Index = 17;
			this.menuItemBrowserRefresh.Text = "Refresh";
			this.menuItemBrowserRefresh.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserSep6
			// 
			this.menuItemBrowserSep6.Index = 18;
			this.menuItemBrowserSep6.Text = "-";
			// 
			// menuItemBrowserAddPhotos
			// 
			this.menuItemBrowserAddPhotos.Index = 19;
			this.menuItemBrowserAddPhotos.Text = "Add photos to Album";
			this.menuItemBrowserAddPhotos.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// menuItemBrowserSep7
			// 
			this.menuItemBrowserSep7.Index = 20;
			this.menuItemBrowserSep7.Text = "-";
			// 
			// menuItemBrowserExit
			// 
			this.menuItemBrowserExit.Index = 21;
			this.menuItemBrowserExit.Text = "E&xit";
			this.menuItemBrowserExit.Click += new System.EventHandler(this.ContextMenuBrowserHandler);
			// 
			// PhotoBrowserForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ContextMenu = this.contextMenuProp;
			this.ClientSize = new System.Drawing.Size(760, 494);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.collapsibleSplitterVertical);
			this.Controls.Add(this.panelLeft);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PhotoBrowserForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Photo Browser";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoBrowserForm_Resize);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PhotoBrowserForm_KeyUp);
			this.Closed += new System.EventHandler(this.PhotoBrowserForm_Closed);
			this.panelLeft.ResumeLayout(false);
			this.panelLeftBottom.ResumeLayout(false);
			this.panelLeftTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelSpring)).EndInit();
			this.panelRight.ResumeLayout(false);
			this.panelRightBottom.ResumeLayout(false);
			this.photoPreview.ResumeLayout(false);
			this.panelRightTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spContextButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spSortByButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spViewSizeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spTotalSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spLeftButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spRightButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spRotateButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spDeleteButton)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Clones of the album's entries taken when the form closed with Yes or Import. Read it
		/// after the form has closed.
		/// </summary>
		public PhotoEntry[] PhotoEntries
		{
			get{ return _photoEntries;}
		}

		#region Private Methods

		/// <summary>
		/// Rebuilds the property list from nothing for one entry. In File mode it shows seven rows:
		/// Filename plus six file rows. In All mode the EXIF rows follow those seven. In EXIF mode
		/// they follow the Filename row alone.
		/// </summary>
		private void ViewReport(PhotoEntry entry )
		{
			listViewProperty.Items.Clear();

			int i = 0;
			// FileInfo supplies the bare file name for the first row and the byte length for the
			// File Size row.
			FileInfo info = new FileInfo(entry.FileName);
			// Only this first row's Tag holds the PhotoEntry itself.
			ListViewItem item = listViewProperty.Items.Add("Filename");

			item.Tag = entry;
			// Each row's value is added through the running index i, so i must step once for every
			// Items.Add. If a row is skipped or added without i++, later values land on the wrong
			// names.
			listViewProperty.Items[i++].SubItems.Add(info.Name);

			// show the file info
			if(_propertyMode == PropertyMode.All || _propertyMode == PropertyMode.File)
			{
				item = listViewProperty.Items.Add("Date Created");
				listViewProperty.Items[i++].SubItems.Add(Utils.ShortDateTime(entry.FileDate));

				item = listViewProperty.Items.Add("Date Modified");
				listViewProperty.Items[i++].SubItems.Add(Utils.ShortDateTime(entry.ModifiedDate));

				item = listViewProperty.Items.Add("Image Format");
				listViewProperty.Items[i++].SubItems.Add(Utils.GetMediaFormat(entry.FileName));

				item = listViewProperty.Items.Add("Width");
				listViewProperty.Items[i++].SubItems.Add(entry.PhotoSize.Width.ToString());

				item = listViewProperty.Items.Add("Height");
				listViewProperty.Items[i++].SubItems.Add(entry.PhotoSize.Height.ToString());

				item = listViewProperty.Items.Add("File Size");
				// The byte length is divided by 1024 as a float, so FormatFileSize receives
				// kilobytes; 3,145,728 bytes passes 3072.
				listViewProperty.Items[i++].SubItems.Add(Utils.FormatFileSize(info.Length/1024f));
			}

			// show EXIF
			if(_propertyMode == PropertyMode.All || _propertyMode == PropertyMode.EXIF)
			{
				// Each PhotoProperty becomes one row named by p.Name, so the row count in EXIF
				// mode depends on what the entry returns.
				PhotoProperty[] property = entry.GetProperty();

				for(int j=0;j<property.Length;++j)
				{
					PhotoProperty p = property[j] as PhotoProperty;
					item = listViewProperty.Items.Add(p.Name);
					// For EXIF rows the Tag holds the property's description; the first row's Tag
					// holds the whole entry.
					item.Tag = p.Description;
					listViewProperty.Items[i++].SubItems.Add(p.Value);
				}
			}
		}

		/// <summary>
		/// Called before each thumbnail run and when the user chooses to clear after Add Photos.
		/// Either way, the album and the preview selection both end up empty.
		/// </summary>
		private void ClearOldPhotos()
		{
			// Each image is disposed before the list is cleared; once cleared, they could no
			// longer be reached to release.
			foreach(ImageEntry image in photoDoc.Images)
			{
				image.Dispose();
			}
			photoDoc.Images.Clear();
			// The selection is cleared too, so it never points at images that were just removed.
			photoPreview.SelectedItems.Clear();
			photoPreview.SelectedIndices.Clear();
		}

		/// <summary>
		/// Called from all three search-end handlers. It always starts by emptying photoDoc, so
		/// results from an earlier search never mix with new ones.
		/// </summary>
		private void GenerateThumnails()
		{
			try
			{
				ClearOldPhotos();

				// The base form reads ObjectList and Document, so both are set before the manager
				// starts. The manager is created once and reused on later searches.
				base.ObjectList = fileNames;
				base.Document = photoDoc;
				if(_docManager == null)
				{
					_docManager = new DocumentManager(this);
				}
				_docManager.GenerateThumnails();
			}
			catch(Exception )
			{
				
			}
		}

		#endregion

		#region Search Pictures

		/// <summary>
		/// Each search gets a new DirectoryBrowser, with its five events wired before Start. Match
		/// adds names, Dir shows progress, and Completed, Cancelled and Failed all lead to
		/// ResetCtls and then GenerateThumnails.
		/// </summary>
		private void StartSearching(string path)
		{
			try
			{
				// An empty directory text starts no search and leaves the previous results in
				// place.
				if(path.Length>0)
				{
					// The browser is given this form, the folder to search and the extension
					// pattern built in the constructor.
					m_DirBrowser = new DirectoryBrowser(this, path, m_RegExp);
					// Old names are dropped only once a new search is actually being set up.
					fileNames.Clear();
				
					// Restores the Cancel role (image 3), since a previous DoEnd may have turned
					// the same button into Import.
					xpButtonCancel.Text = "Cancel";
					xpButtonCancel.ImageIndex = 3;
					xpButtonCancel.Visible = true;
					labelSearch.Visible = true;

					m_DirBrowser.Completed +=new EventHandler(Search_Finished);
					m_DirBrowser.Cancelled += new EventHandler(Search_Cancelled);
					m_DirBrowser.Match +=new DirectoryBrowser.MatchEvent(Search_Result);
					m_DirBrowser.Dir +=new DirectoryBrowser.MatchEvent(Search_Dir);
					m_DirBrowser.Failed +=new System.Threading.ThreadExceptionEventHandler(Search_Failed);
					// Set before Start so the running search sees the checkbox state from the
					// moment it begins.
					m_DirBrowser.SearchSubdirectory = checkBoxSubDirectory.Checked;
					m_DirBrowser.Start();
				}
			}
			catch(Exception )
			{

			}
		}

		private void Search_Finished(object sender , EventArgs e )
		{
			try
			{
				// Finished, cancelled and failed searches all end the same way: the controls
				// reset, then thumbnails are made from whatever names were found so far.
				ResetCtls();
				GenerateThumnails();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoBrowserForm:Search_Finished - " + ex.ToString());
			}
		}
		private void Search_Cancelled(object sender , EventArgs e )
		{
			try
			{
				ResetCtls();
				GenerateThumnails();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoBrowserForm:Search_Cancelled - " + ex.ToString());
			}
		}

		private void Search_Failed(object sender , System.Threading.ThreadExceptionEventArgs e )
		{
			try
			{
				ResetCtls();
				GenerateThumnails();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoBrowserForm:Search_Failed - " + ex.ToString());
			}
		}

		/// <summary>
		/// Hides the search status and the Cancel button once the directory search ends. DoBegin
		/// shows the Cancel button again while thumbnails are being generated.
		/// </summary>
		private void ResetCtls()
		{
			try
			{
				spTotalSize.Text = "";
				labelSearch.Text="";
				labelSearch.Visible=false;
				// The browser reference is dropped, so a later Cancel press finds no search to
				// stop.
				m_DirBrowser = null;
				xpButtonCancel.Visible = false;
				this.Cursor = Cursors.Default;
			}
			catch(Exception ex)
			{
				LoggingError("PhotoBrowserForm:ResetCtls - " + ex.ToString());
			}
		}
	
		/// <summary>
		/// Called once per matching file. Besides storing the path, it shows it in both the status
		/// panel and the search label as live progress.
		/// </summary>
		private void Search_Result(string name)
		{
			// Each match is kept in search order; sorting happens later in DoEnd.
			fileNames.Add(name);
			spTotalSize.Text = name;
			labelSearch.Text = name;
		}

		/// <summary>
		/// Shows which directory is being searched. This status text is replaced by
		/// UpdateStatusText and DoEnd later on.
		/// </summary>
		private void Search_Dir(string name)
		{
			spTotalSize.Text = name;
		}
		#endregion

		#region Event Handling

		/// <summary>
		/// Searches whatever path labelDirectory holds. That path comes from the folder tree or
		/// from the Rename All dialog.
		/// </summary>
		private void xpButtonGetPhotos_Click(object sender, System.EventArgs e)
		{
			StartSearching(labelDirectory.Text);
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// This one button has two roles, told apart by its image. Index 3 is set when a search
			// starts and means Cancel. Index 7 is set by DoEnd once photos exist and means Import.
			if(xpButtonCancel.ImageIndex==3)
			{
				if(m_DirBrowser!=null)
				{
					this.Cursor = Cursors.WaitCursor;
					// Blocks until the search thread has stopped, so no Match event adds to
					// fileNames after this point. The wait cursor covers that pause.
					m_DirBrowser.CancelAndWait();	// wait the thread to finish
					this.Cursor = Cursors.Default;
				}
	
				// Thumbnail generation runs separately from the directory search, so it is stopped
				// on its own here.
				if(IsThreadRunning)
				{
					// AbortWork belongs to the base form and stops the DocumentManager's thumbnail
					// run. IsThreadRunning is cleared in DoEnd.
					AbortWork();
				}
			}
			else
			{
				// Set before Close so PhotoBrowserForm_Closed skips its question and imports
				// straight away.
				bImportButton = true;
				this.Close();
			}
		}
		
		/// <summary>
		/// The left panel, the top-right controls and the status-bar buttons are all laid out from
		/// the current panel sizes.
		/// </summary>
		private void ResizeControls()
		{
			// The folder tree keeps half of the left panel's height; the property list fills the
			// rest.
			this.panelLeftTop.Height = this.panelLeft.Height/2;

			// The directory label and progress bar take 80% of the top panel less 90 pixels, and
			// the buttons sit 10 pixels to their right. A 500-pixel panel gives width 400, so the
			// label is 310 wide.
			int width = (int)(this.panelRightTop.Width*0.8);
			this.labelDirectory.Width = width - 90;
			this.progressBar.Width = width - 90;
			this.labelSearch.Width = this.progressBar.Width;
			this.xpButtonGetPhotos.Location = new Point(this.labelDirectory.Location.X+this.labelDirectory.Width+10,this.labelDirectory.Location.Y);
			this.xpButtonCancel.Location = new Point(this.progressBar.Location.X+this.progressBar.Width +10,this.progressBar.Location.Y);

			// left button panel
			this.xpButtonProperty.Location = new Point(0,0);

			// right buttone panel
			this.xpButtonContextMenu.Location = new Point(0,0);
			// Sort By follows the context panel and View Size follows both. With widths of 50 and
			// 100, Sort By sits at X 50 and View Size at X 150.
			this.xpButtonSortBy.Location = new Point(spContextButton.Width, 0);
			this.xpButtonViewSize.Location = new Point(spContextButton.Width+ spSortByButton.Width,0);
			// The buttons float over the status bar rather than sitting inside its panels. Each X
			// position is the sum of the widths of the panels before it, so it must follow the
			// order of statusBarRight.Panels. If a panel is reordered or resized without changing
			// this, the buttons drift off their slots.
			int xPos = spContextButton.Width+ spSortByButton.Width+ spViewSizeButton.Width+ spMessage.Width+ spTotalSize.Width;
			this.xpButtonLeft.Location = new Point(xPos,0);
			xPos += spLeftButton.Width;
			this.xpButtonRight.Location = new Point(xPos,0);
			xPos += spRightButton.Width;
			this.xpButtonRotate.Location = new Point(xPos,0);
			xPos += spRotateButton.Width;
			this.xpButtonDelete.Location = new Point(xPos,0);
		}
		
		/// <summary>
		/// Clears all three checks and then checks only the chosen item. If exactly one image is
		/// selected, its report is rebuilt at once in the new mode; otherwise the list is left as
		/// it is.
		/// </summary>
		private void ContextMenuPropHandler(object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;

			menuItemPropertyAll.Checked = false;
			menuItemPropertyEXIF.Checked = false;
			menuItemPropertyFile.Checked = false;
			if(item == menuItemPropertyAll)
			{
				menuItemPropertyAll.Checked = true;
				this.xpButtonProperty.Text ="  All";
				this._propertyMode = PropertyMode.All;
			}
			else if(item == menuItemPropertyEXIF)
			{
				menuItemPropertyEXIF.Checked = true;
				this.xpButtonProperty.Text ="  EXIF";
				this._propertyMode = PropertyMode.EXIF;
			}
			else if(item == menuItemPropertyFile)
			{
				menuItemPropertyFile.Checked = true;
				this.xpButtonProperty.Text ="  File";
				this._propertyMode = PropertyMode.File;
			}
			if(photoPreview.SelectedItems.Count == 1)
			{
				ImageEntry image = photoPreview.SelectedItems[0];
				ViewReport(image.Tag);
			}
		}

		/// <summary>
		/// Follows the same pattern as the property menu: the checks, the button text and _sortedBy
		/// change together, and then the album is re-sorted.
		/// </summary>
		private void ContextMenuSortedByHandler(object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;

			menuItemSortByFileDate.Checked = false;
			menuItemSortByFilename.Checked = false;
			menuItemSortByFileSize.Checked = false;
			if(item == menuItemSortByFileDate)
			{
				menuItemSortByFileDate.Checked = true;
				this.xpButtonSortBy.Text ="  Date";
				this._sortedBy = SortedBy.Date;
			}
			else if(item == menuItemSortByFilename)
			{
				menuItemSortByFilename.Checked = true;
				this.xpButtonSortBy.Text ="  Filename";
				this._sortedBy = SortedBy.Filename;
			}
			else if(item == menuItemSortByFileSize)
			{
				menuItemSortByFileSize.Checked = true;
				this.xpButtonSortBy.Text ="  File size";
				this._sortedBy = SortedBy.FileSize;
			}

			// Re-sorts the current images at once with the newly chosen key.
			photoDoc.Sort(_sortedBy, true);
		}

		/// <summary>
		/// Serves both the view-size popup and the four size items of the browser menu. Both sets
		/// of checks are reset and the matching pair is checked, so the two menus agree. For
		/// example, Medium Thumbnail checks menuItemViewMedium, labels the button Medium and sets
		/// the size to 75.
		/// </summary>
		private void ContextMenuViewHandler(object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;

			menuItemViewLarge.Checked = false;
			menuItemViewMedium.Checked = false;
			menuItemViewSmall.Checked = false;
			menuItemViewMaximum.Checked = false;

			menuItemBrowserLargeThumbnail.Checked = false;
			menuItemBrowserMediumThumbnail.Checked = false;
			menuItemBrowserSmallThumbnail.Checked = false;
			menuItemBrowserPhoto.Checked = false;

			// The previous and next buttons are hidden for every size except Photo, which turns
			// them back on below.
			xpButtonLeft.Visible = false;
			xpButtonRight.Visible = false;
			
			if(item == menuItemViewSmall ||
				item == menuItemBrowserSmallThumbnail)
			{
				menuItemViewSmall.Checked = true;
				this.xpButtonViewSize.Text ="  Small";

				menuItemBrowserSmallThumbnail.Checked = true;

				this.photoPreview.FitToPage = false;
				// In these branches the size goes to the document's PreviewSize; the constructor
				// instead sets it on the preview control.
				this.photoDoc.PreviewSize = ViewSmall;
			}
			else if(item == menuItemViewMedium  ||
					item == menuItemBrowserMediumThumbnail)
			{
				menuItemViewMedium.Checked = true;
				this.xpButtonViewSize.Text ="  Medium";

				menuItemBrowserMediumThumbnail.Checked = true;

				this.photoPreview.FitToPage = false;
				this.photoDoc.PreviewSize = ViewMedium;
			}
			else if(item == menuItemViewLarge  ||
					item == menuItemBrowserLargeThumbnail)
			{
				menuItemViewLarge.Checked = true;
				this.xpButtonViewSize.Text ="  Large";

				menuItemBrowserLargeThumbnail.Checked = true;

				this.photoPreview.FitToPage = false;
				this.photoDoc.PreviewSize = ViewLarge;
			}
			else if(item == menuItemViewMaximum  ||
					item == menuItemBrowserPhoto)
			{
				menuItemViewMaximum.Checked = true;
				this.xpButtonViewSize.Text ="  Photo";

				menuItemBrowserPhoto.Checked = true;

				// Photo mode fits a single image to the page. The selection is reset to the
				// current image so the property list and the navigation buttons start from it.
				this.photoPreview.FitToPage = true;
				this.photoDoc.PreviewSize = ViewLargest;

				xpButtonLeft.Visible = true;
				xpButtonRight.Visible = true;

				this.photoPreview.DeselectAll();
				// CurrentIndex is kept in step with the selection, see
				// photoPreview_SelectedImageChanged.
				this.photoPreview.SelectImage(photoPreview.CurrentIndex);
			}
		}

		/// <summary>
		/// Expanded View, the four size items, Add Photos and Exit are not touched here, so they
		/// keep whatever enabled state they have.
		/// </summary>
		private void EnableBrowserContextMenu(bool b)
		{
			this.menuItemBrowserOpen.Enabled = b;
			this.menuItemBrowserSelectAll.Enabled = b;
			this.menuItemBrowserRefresh.Enabled = b;
			this.menuItemBrowserDeselectAll.Enabled = b;
			this.menuItemBrowserRenameAll.Enabled = b;
			menuItemBrowserRename.Enabled = b;
			this.menuItemBrowserRotate.Enabled = b;
			this.menuItemBrowserDelete.Enabled = b;
		}
		
		/// <summary>
		/// Works out which item was clicked by comparing the sender against each menu item field.
		/// Size items go on to ContextMenuViewHandler.
		/// </summary>
		private void ContextMenuBrowserHandler(object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			
			if(item==this.menuItemBrowserSmallThumbnail  ||
				item==this.menuItemBrowserMediumThumbnail  ||
				item==this.menuItemBrowserLargeThumbnail  ||
				item==this.menuItemBrowserPhoto)
			{
				ContextMenuViewHandler(sender,e);
			}
			else if(item==this.menuItemBrowserExpandedView)
			{
				// The check mark and the splitter state are flipped together, so the check shows
				// whether the left panel has been toggled.
				menuItemBrowserExpandedView.Checked = !menuItemBrowserExpandedView.Checked;
				collapsibleSplitterVertical.ToggleState();
			}
			else if(item == this.menuItemBrowserSelectAll)
			{
				this.photoPreview.SelectAll();
			}
			else if(item == this.menuItemBrowserDeselectAll)
			{
				this.photoPreview.DeselectAll();
			}
			else if(item == this.menuItemBrowserDelete)
			{
				DialogResult ret = MessageBox.Show("Are you sure you want to delete selected photos?", "Photo Browser Delete Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				
				if(ret == DialogResult.Yes)
				{
					this.photoPreview.Album.RemoveSelected();
				}
			}
			else if(item == this.menuItemBrowserRenameAll)
			{
				// The dialog works on the album's image list. On OK, its DirectoryName becomes the
				// search path, so the next Get Photos searches there.
				BatchRenameForm form = new BatchRenameForm(this.photoDoc.Images);
				
				DialogResult ret = form.ShowDialog();
				if(ret == DialogResult.OK)
				{
					this.labelDirectory.Text = form.DirectoryName;
				}
			}
			else if(item == this.menuItemBrowserRename)
			{
				// allow single selection only
				if(photoPreview.SelectedItems.Count != 1)
					return;
				
				// The dialog gets the single selected ImageEntry; its result is not checked.
				ChangeFileNameForm form = new ChangeFileNameForm(this.photoPreview.SelectedItems[0]);
				form.ShowDialog();
			}
			else if(item == this.menuItemBrowserRefresh)
			{
				// Passing true repaints the preview's child controls as well, including the
				// previous and next buttons.
				this.photoPreview.Invalidate(true);
			}
			else if(item == this.menuItemBrowserAddPhotos)	
			{
				// The array is sized to the current image count and filled in album order.
				PhotoEntry[] photos = new PhotoEntry[this.photoDoc.Images.Count];
				for(int i=0;i<photoDoc.Images.Count; ++i)
				{
					ImageEntry image = photoDoc.Images[i];
					// The album receives clones rather than the browser's own entries, because
					// those images may be disposed just after by ClearOldPhotos.
					photos[i] = image.Tag.Clone() as PhotoEntry;
				}

				// pass the image path to PhotoWindow, the one uses this 
				AddPhotoEventArgs ev = new AddPhotoEventArgs(photos);
				// Subscribers are called in turn before the question below is asked, so the album
				// has the photos even if the user declines to clear.
				OnAddPhotoEvent(ev);

				DialogResult ret = MessageBox.Show("The photos has been added to album. Do you want to clear the photos?", "Photo Browser", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if( ret == DialogResult.Yes)
				{
					// clear all existing photos
					ClearOldPhotos();
					photoPreview.Invalidate();
				}
			}
			else if(item == this.menuItemBrowserExit)
			{
				// Closing raises PhotoBrowserForm_Closed, which may still ask whether to add the
				// photos.
				this.Close();
			}
		}
		
		#endregion

		#region Events

		private void PhotoBrowserForm_Resize(object sender, System.EventArgs e)
		{
			ResizeControls();
		}
	
		/// <summary>
		/// Sets DialogResult and, when photos are taken, fills _photoEntries; the caller reads both
		/// after the form has closed.
		/// </summary>
		private void PhotoBrowserForm_Closed(object sender, System.EventArgs e)
		{
			// No is the default, so closing with no photos imports nothing.
			DialogResult = DialogResult.No;

			if(_docManager!=null)
			{
				// The thumbnail manager is released before the album is read below.
				_docManager.Dispose();
			}

			// The question is asked only when photos exist and the user did not already press
			// Import.
			if(photoDoc.Images.Count > 0&& bImportButton == false)
			{
				// The answer to this question replaces the default No.
				DialogResult = MessageBox.Show("Do you want to add photos to your album?", "Photo Browser", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}

			// Import forces Yes, so the caller can read PhotoEntries based on DialogResult alone.
			if(DialogResult == DialogResult.Yes || bImportButton == true)
			{
				DialogResult = DialogResult.Yes;
				_photoEntries = new PhotoEntry[photoDoc.Images.Count];
				for(int i=0;i<photoDoc.Images.Count; ++i)
				{
					ImageEntry image = photoDoc.Images[i];
					_photoEntries[i] = image.Tag.Clone() as PhotoEntry;
				}
			}

			// The preview and tree are disposed only after the entries have been copied out of
			// photoDoc above.
			photoPreview.Dispose();
			folderTreeView.Dispose();
		}

		/// <summary>
		/// This handler and the three that follow each open a popup at the top-left corner of the
		/// button that was pressed.
		/// </summary>
		private void xpButtonProperty_Click(object sender, System.EventArgs e)
		{
			contextMenuProp.Show(xpButtonProperty, new Point(0,0));
		}

		private void xpButtonSortBy_Click(object sender, System.EventArgs e)
		{
			contextMenuSortBy.Show(xpButtonSortBy, new Point(0,0));
		}

		private void xpButtonViewSize_Click(object sender, System.EventArgs e)
		{
			contextMenuViewSize.Show(xpButtonViewSize, new Point(0,0));
		}

		private void xpButtonContextMenu_Click(object sender, System.EventArgs e)
		{
			contextMenuBrowser.Show(xpButtonContextMenu, new Point(0,0));
		}

		private void contextMenuBrowser_Popup(object sender, System.EventArgs e)
		{
			// Everything is disabled first and then enabled case by case. Rename and Rotate need
			// exactly one selected image, Delete needs at least one, and the rest need a non-empty
			// album.
			EnableBrowserContextMenu(false);
			// With no album attached, only the items that EnableBrowserContextMenu does not touch
			// stay usable.
			if(photoPreview.Album!=null)
			{
				if(photoPreview.Album.Images.Count > 0)
				{
					this.menuItemBrowserOpen.Enabled = true;
					this.menuItemBrowserSelectAll.Enabled = true;
					this.menuItemBrowserRefresh.Enabled = true;
					this.menuItemBrowserDeselectAll.Enabled = true;
					this.menuItemBrowserRenameAll.Enabled = true;
				}
				
				if(photoPreview.SelectedItems.Count == 1)
				{																
					menuItemBrowserRename.Enabled = true;
					this.menuItemBrowserRotate.Enabled = true;
				}

				if(photoPreview.SelectedItems.Count > 0)
				{
					this.menuItemBrowserDelete.Enabled = true;			
				}
				
			}
		}
		
		/// <summary>
		/// Only TreeNodePath nodes carry a path; other nodes leave the directory label unchanged.
		/// </summary>
		private void folderTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNodePath node = e.Node as TreeNodePath;
			if(node != null)
			{
				labelDirectory.Text = node.Path;
			}
		}

		/// <summary>
		/// With zero or several images selected, neither the property list nor CurrentIndex
		/// changes.
		/// </summary>
		private void photoPreview_SelectedImageChanged(object sender, ImageChangedArgs e)
		{
			if(photoPreview.SelectedItems.Count == 1)
			{
				ImageEntry image = photoPreview.SelectedItems[0];
				ViewReport(image.Tag);
				// The index is recorded so that the previous and next buttons move on from the
				// image the user clicked.
				photoPreview.CurrentIndex = photoDoc.GetImageIndex(image);
			}
		}

		/// <summary>
		/// Steps CurrentIndex back by one. Thumbnail modes select the new image, and Photo mode
		/// only refreshes the report.
		/// </summary>
		private void imageButtonBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				photoPreview.DeselectAll();
				// Stepping back from the first image wraps round to the last one; stepping forward
				// from the last wraps to the first.
				if(photoPreview.CurrentIndex > 0)
				{
					photoPreview.CurrentIndex--;
				}
				else
				{
					photoPreview.CurrentIndex = photoDoc.Images.Count-1;
				}
				
				// In Photo mode the shown image changes without selecting it, so the property list
				// is refreshed by hand.
				if(photoPreview.FitToPage)
				{
					ImageEntry image = photoDoc.Images[photoPreview.CurrentIndex];
					ViewReport(image.Tag);
				}
				else
				{
					photoPreview.SelectImage(photoPreview.CurrentIndex);
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoBrowserForm:imageButtonBack_Click - " + ex.ToString());
			}
		}

		/// <summary>
		/// Mirrors imageButtonBack_Click: with 5 images, pressing forward at index 4 goes to index
		/// 0.
		/// </summary>
		private void imageButtonForward_Click(object sender, System.EventArgs e)
		{
			try
			{
				photoPreview.DeselectAll();
				if(photoPreview.CurrentIndex < photoDoc.Images.Count-1)
				{
					photoPreview.CurrentIndex++;
				}
				else
				{
					photoPreview.CurrentIndex = 0;
				}
				
				if(photoPreview.FitToPage)
				{
					ImageEntry image = photoDoc.Images[photoPreview.CurrentIndex];
					ViewReport(image.Tag);
				}
				else
				{
					photoPreview.SelectImage(photoPreview.CurrentIndex);
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoBrowserForm:imageButtonForward_Click - " + ex.ToString());
			}
		}

		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only the first selected image turns. With nothing selected, the exception is
				// logged and nothing changes.
				ImageEntry entry = photoPreview.SelectedItems[0] as ImageEntry;
				// Each press turns the selected image a further 90 degrees left, so Rotation runs
				// 0, -90, -180, -270 and then wraps back to 0.
				entry.Rotation = entry.Rotation - 90;
				// A full turn is stored as 0 rather than -360, which keeps Rotation within 0 to
				// -270.
				if(entry.Rotation == -360)
				{
					entry.Rotation = 0;
				}
				// Only the entry's Rotation value changes here; the repaint shows the new angle.
				photoPreview.Invalidate();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoBrowserForm:xpButtonRotate_Click - " + ex.ToString());
			}
		}

		/// <summary>
		/// Unlike the menu's Delete, this removes the selection without asking. With nothing
		/// selected, nothing happens.
		/// </summary>
		private void xpButtonDelete_Click(object sender, System.EventArgs e)
		{
			if(photoPreview.SelectedItems.Count > 0)
			{
				photoDoc.RemoveSelected();
				photoPreview.Invalidate();
				this.spMessage.Text = photoDoc.Images.Count.ToString()+" Item(s)";
				// After a removal, the item count and total size are worked out again from the
				// images that remain.
				float fileSize = 0;

				foreach(ImageEntry image in photoDoc.Images)
				{
					fileSize += image.FileSize;
				}
				this.spTotalSize.Text = Utils.FormatFileSize(fileSize);
			}
		}
		#endregion
		
		#region Add Photo event handling

		/// <summary>
		/// Does nothing when no handler is attached; otherwise the handler is called with this form
		/// as sender.
		/// </summary>
		protected virtual void OnAddPhotoEvent(AddPhotoEventArgs e)
		{		
			if(AddPhotoEvent != null)
				AddPhotoEvent(this, e);
		}
		#endregion
	
		#region Implements abstract ID

		/// <summary>
		/// Stores the root title that UpdateStatusText puts in front of its percentage.
		/// </summary>
		protected override void DoSetText(string text)
		{
			base.TitleRoot = text; 
		}

		/// <summary>
		/// Required by the base form; does nothing here, nor does DoShowPreview below.
		/// </summary>
		protected override void DoShowForm(object doc)
		{

		}
		
		protected override void DoShowPreview(object doc)
		{

		}

		/// <summary>
		/// Both DoIncrement and DoStepTo set the bar directly to val and then refresh the title and
		/// the status text.
		/// </summary>
		protected override void DoIncrement(int val)
		{
			progressBar.Value = val;
			UpdateStatusText(val);
		}

		protected override void DoStepTo(int val)
		{
			progressBar.Value = val;
			UpdateStatusText(val);
		}

		/// <summary>
		/// Shows the progress controls and then applies the range, which also puts the bar at its
		/// minimum.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			DoBegin();
			DoSetRange(minimum,maximum);
		}

		/// <summary>
		/// The Cancel button is shown again for generation, and its image is still index 3 from
		/// StartSearching, so pressing it calls AbortWork.
		/// </summary>
		protected override void DoBegin()
		{
			xpButtonCancel.Visible = true;
			progressBar.Visible = true;
		}

		protected override void DoSetRange(int minimum, int maximum)
		{
			progressBar.Minimum = minimum;
			progressBar.Maximum = maximum;
			// The bar starts at the bottom of the new range.
			progressBar.Value = minimum;
		}

		protected override void DoEnd()
		{
			// Clearing IsThreadRunning means a later press of Cancel no longer calls AbortWork.
			IsThreadRunning = false;
			progressBar.Visible = false;
			this.Text = "Photo Browser";

			// Images are sorted once generation ends, using the key chosen in the Sort By menu.
			photoDoc.Sort(_sortedBy, true);

			// Count and FileSize come from the base form and give the totals shown after
			// generation.
			spMessage.Text = this.Count.ToString()+" Item(s)";
			this.spTotalSize.Text = Utils.FormatFileSize(this.FileSize);
			// When results exist, the Cancel button switches to Import (image 7); with no results
			// it stays hidden.
			if(photoDoc.Images.Count > 0)
			{
				xpButtonCancel.Text = "Import";
				xpButtonCancel.ImageIndex = 7;
				xpButtonCancel.Visible = true;
			}
			else
			{
				xpButtonCancel.Visible = false;
			}
			photoPreview.Invalidate();
		}

		protected override void DoPreviewEnd()
		{
		}

		protected override void UpdateStatusText(int count)
		{
			// Percentage is the value's share of the whole range, in integer arithmetic: with
			// Minimum 0, Maximum 200 and Value 50 the title ends in " - 25% complete". The title
			// is rebuilt from TitleRoot each time, so the suffix never piles up.
			this.Text = TitleRoot + string.Format(" - {0}% complete", progressBar.Value*100/(progressBar.Maximum-progressBar.Minimum));
			// During generation, the total size panel shows the root title; DoEnd replaces it with
			// the total size.
			spTotalSize.Text = TitleRoot;
		}
		#endregion

		#region misc

		private void PhotoBrowserForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F1)
			{
				// Turns on help for the form through helpProvider, whose HelpNamespace was set in
				// the constructor.
				helpProvider.SetShowHelp(this, true);
			}
		}

		// logging error
		private void LoggingError(string msg)
		{
			// Catch blocks in this form pass messages that begin with the class and method name.
			Utils.LogginError(msg);
		}

		#endregion
	}
}
