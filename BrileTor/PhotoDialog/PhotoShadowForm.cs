/*
 * Shows a dialog that adds a drop shadow to a photo and lets the user compare the result in tabbed
 * viewers for the original, an optional before image, the edited After page, and a side-by-side
 * Before and After view. The constructor builds one page per source image. It then makes two edit
 * pages, SavedPage and AfterPage, as clones of whichever source useOriginal selects, each with an
 * empty active layer on top. Add Shadow packs the panel's control values into ShadowParms and
 * passes them to ShadowManager, which was given this form when it was created. The Do* overrides
 * show progress while base.IsThreadRunning is set, and DoEnd records any base.EditCommand in
 * CommandManager so that Undo and Redo can restore earlier pages. When the form closes, the bitmap
 * in layer 0 of the After page is copied into the field that Result returns, and all pages,
 * managers and viewers are disposed.
 */
namespace BrileTor.PhotoDialog
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using BrileTor.ApplicationFramework;
	using BrileTor.ApplicationFramework.Documents;
	using BrileTor.ExtendedInterface;
	using BrileTor.GraphicObjects;
	using BrileTor.GraphicTools;
	using BrileTor.GraphicFilters;
	using BrileTor.FilterManager;
	using BrileTor.SystemFramework;
	using BrileTor.PhotoMessageBox;

	/// <summary>
	/// Summary description for PhotoShadowForm.
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoShadowForm : BrileTor.ApplicationFramework.ProgressForm
	{
		private System.Windows.Forms.GroupBox groupBoxBottom;
		private System.Windows.Forms.GroupBox groupBoxLeft;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private System.Windows.Forms.TabControl tabControlEditPhoto;
		private System.Windows.Forms.TabPage tabPageOriginal;
		private System.Windows.Forms.TabPage tabPageBefore;
		private System.Windows.Forms.TabPage tabPageAfter;
		private System.Windows.Forms.TabPage tabPageBeforeAfter;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.Splitter splitterHorizontal;
		private System.Windows.Forms.Splitter splitterVertical;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomIn;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomOut;
		private BrileTor.ExtendedInterface.XPButton xpButtonRotate;
		private System.Windows.Forms.GroupBox groupBoxBeforeAfterLeft;
		private System.Windows.Forms.GroupBox groupBoxBeforeAfterRight;
		private System.Windows.Forms.Panel panelBAAfter;
		private System.Windows.Forms.Panel panelBABefore;
		private System.Windows.Forms.Panel panelBefore;
		private System.Windows.Forms.Panel panelAfter;
		private System.Windows.Forms.Panel panelOriginal;
		private System.ComponentModel.IContainer components;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomFit;
		private BrileTor.ExtendedInterface.XPButton xpButtonRedo;
		private BrileTor.ExtendedInterface.XPButton xpButtonUndo;
		private BrileTor.ExtendedInterface.XPButton xpButtonRevert;
		private System.Windows.Forms.ToolTip toolTipPhotoEdit;
		private System.Windows.Forms.Splitter splitterBeforeAfter;
		private System.Windows.Forms.Panel panelAddShadow;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown nudTransparency;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox comboBoxShadowDirection;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddShadow;
		private System.Windows.Forms.ComboBox comboBoxBorderColor;
		private System.Windows.Forms.LinkLabel linkLabelBorder;
		private System.Windows.Forms.ComboBox comboBoxBackColor;
		private System.Windows.Forms.LinkLabel linkLabelBackColor;
		private System.Windows.Forms.ComboBox comboBoxShadowColor;
		private System.Windows.Forms.LinkLabel linkLabelShadowColor;
		private System.Windows.Forms.LinkLabel linkLabelShadowDirection;
		private System.Windows.Forms.LinkLabel linkLabelShadowTransparency;
		private System.Windows.Forms.LinkLabel linkLabelShadowMargin;
		private System.Windows.Forms.LinkLabel linkLabelBorderWidth;
		private System.Windows.Forms.LinkLabel linkLabelShadowWidth;
		private System.Windows.Forms.TextBox textBoxShadowMargin;
		private System.Windows.Forms.TextBox textBoxBorderWidth;
		/// <summary>
		/// Created in the constructor with this form as its argument; it does the shadow work when
		/// Add Shadow is clicked, and it is disposed in the Closing handler.
		/// </summary>
		private ShadowManager shadowManager;
		/// <summary>
		/// Holds the history of completed shadow edits; its Undoable and Redoable flags decide
		/// which of the Ok, Undo, Redo and Revert buttons are enabled.
		/// </summary>
		private CommandManager commandManager;
		private System.Windows.Forms.CheckBox checkBoxBlureShadow;
		private System.Windows.Forms.LinkLabel linkLabelBlureShadow;
		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		private System.Windows.Forms.NumericUpDown nudShadowWidth;
		private System.Windows.Forms.ComboBox comboBoxZoom;
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		/// <summary>
		/// Single-layer page holding the original image; it is shown in the Original tab and, when
		/// useOriginal is true, in the Before and After pane.
		/// </summary>
		private GraphicPage _originalPage;
		/// <summary>
		/// Single-layer page holding the before image; it stays null unless a before image was
		/// passed to the constructor.
		/// </summary>
		private GraphicPage _beforePage;
		/// <summary>
		/// Page the user sees and the shadow work changes; both After viewers display it, and the
		/// Closing handler reads the result bitmap from it.
		/// </summary>
		private GraphicPage _afterPage;
		/// <summary>
		/// Copy of the last committed state; DoEnd, Undo and Redo each replace it with a fresh
		/// clone.
		/// </summary>
		private GraphicPage _savedPage;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		private BrileTor.ExtendedInterface.XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.GroupBox groupBoxRight;
		private BrileTor.ExtendedInterface.XPButton xpButtonHelp;

		public ShadowParms shadowParms;
		/// <summary>
		/// The members are in the same order as the comboBoxZoom items, so the combo's
		/// SelectedIndex can be cast straight to this enum in ViewZoom.
		/// </summary>
		private enum ZoomLevel 
		{
			ZoomFit = 0,
			ActualSize,
			Stretch,
			Zoom_25,
			Zoom_50,
			Zoom_100,
			Zoom_150,
			Zoom_200,
			Zoom_300,
			Zoom_500
		}

		/// <summary>
		/// Current view rotation in degrees, shared by all five viewers; RotatePhotoViewers keeps
		/// it in the range 0 to 270.
		/// </summary>
		private float rotation = 0f;
		/// <summary>
		/// Replaced by a new balloon each time a help link is clicked.
		/// </summary>
		private TipBalloon tipBalloon = null;
		/// <summary>
		/// True when edits start from the original image and false when they start from the before
		/// image; InitTabPages, InitializePhotoViewers and RevertPhotoViewers all branch on it.
		/// </summary>
		private bool useOriginal = true;
		/// <summary>
		/// Stays null until the form closes without being cancelled while an After page exists.
		/// </summary>
		private Bitmap newBitmap = null;

		/// <summary>
		/// A null before image means edits apply to the original, and the Before tab and the Use
		/// Original option are hidden; rot sets the starting view rotation in degrees.
		/// </summary>
		public PhotoShadowForm(Bitmap original, Bitmap before, int rot)
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();

			// check 'before' image parameter
			if (before != null)
			{
				// With a before image, that image is the starting point for edits, and the Use
				// Original box starts unchecked so the user can switch to the original later.
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				// With no before image there is nothing to switch to, so the option is hidden and
				// the original is used.
				checkBoxUseOriginal.Visible = false;
				linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}

			// Tab pages are rebuilt here, after useOriginal is settled, and ResizeControls then
			// splits the Before and After tab in half.
			InitTabPages();
			ResizeControls();
			
			// Both managers must exist before any button can be clicked, and the Closing handler
			// disposes them.
			shadowManager   = new ShadowManager(this);
			commandManager  = new CommandManager();

			// setup the rotation
			this.rotation = rot;
			
			// Has to come after the rotation assignment, because InitializePhotoViewers copies
			// this.rotation into every viewer before it builds the pages.
			InitializePhotoViewers(original, before);

			// add the progress bar and cancel button
			xpButtonProgressCancel.Parent = statusBarEditForm;
			// Reparenting puts the progress bar and its cancel button on top of the status bar;
			// they stay hidden until DoBegin shows them.
			progressBarEdit.Parent = statusBarEditForm;
			xpButtonProgressCancel.Visible = false;
			progressBarEdit.Visible = false;
			// Sizes the two progress controls to the status bar panels; the Resize handler calls
			// it again.
			InitProgressControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer components container is disposed here; pages, managers and viewers
			// are released earlier, in the Closing handler.
			if( disposing )
			{
				if( components != null )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoShadowForm));
			this.groupBoxBottom = new System.Windows.Forms.GroupBox();
			this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.xpButtonProgressCancel = new BrileTor.ExtendedInterface.XPButton();
			this.progressBarEdit = new System.Windows.Forms.ProgressBar();
			this.statusBarEditForm = new System.Windows.Forms.StatusBar();
			this.statusBarPanelProgress = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelButton = new System.Windows.Forms.StatusBarPanel();
			this.linkLabelUseOriginal = new System.Windows.Forms.LinkLabel();
			this.checkBoxUseOriginal = new System.Windows.Forms.CheckBox();
			this.comboBoxZoom = new System.Windows.Forms.ComboBox();
			this.xpButtonRevert = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonZoomFit = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonRotate = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonZoomOut = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonZoomIn = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonRedo = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonUndo = new BrileTor.ExtendedInterface.XPButton();
			this.splitterHorizontal = new System.Windows.Forms.Splitter();
			this.groupBoxLeft = new System.Windows.Forms.GroupBox();
			this.tabControlEditPhoto = new System.Windows.Forms.TabControl();
			this.tabPageOriginal = new System.Windows.Forms.TabPage();
			this.panelOriginal = new System.Windows.Forms.Panel();
			this.photoViewerOriginal = new BrileTor.PhotoDialog.PhotoViewer();
			this.tabPageAfter = new System.Windows.Forms.TabPage();
			this.panelAfter = new System.Windows.Forms.Panel();
			this.photoViewerAfter = new BrileTor.PhotoDialog.PhotoViewer();
			this.tabPageBefore = new System.Windows.Forms.TabPage();
			this.panelBefore = new System.Windows.Forms.Panel();
			this.photoViewerBefore = new BrileTor.PhotoDialog.PhotoViewer();
			this.tabPageBeforeAfter = new System.Windows.Forms.TabPage();
			this.groupBoxBeforeAfterRight = new System.Windows.Forms.GroupBox();
			this.panelBAAfter = new System.Windows.Forms.Panel();
			this.photoViewerBAAfter = new BrileTor.PhotoDialog.PhotoViewer();
			this.splitterBeforeAfter = new System.Windows.Forms.Splitter();
			this.groupBoxBeforeAfterLeft = new System.Windows.Forms.GroupBox();
			this.panelBABefore = new System.Windows.Forms.Panel();
			this.photoViewerBABefore = new BrileTor.PhotoDialog.PhotoViewer();
			this.splitterVertical = new System.Windows.Forms.Splitter();
			this.panelAddShadow = new System.Windows.Forms.Panel();
			this.nudShadowWidth = new System.Windows.Forms.NumericUpDown();
			this.linkLabelBlureShadow = new System.Windows.Forms.LinkLabel();
			this.checkBoxBlureShadow = new System.Windows.Forms.CheckBox();
			this.xpButtonAddShadow = new BrileTor.ExtendedInterface.XPButton();
			this.comboBoxBorderColor = new System.Windows.Forms.ComboBox();
			this.linkLabelBorder = new System.Windows.Forms.LinkLabel();
			this.comboBoxBackColor = new System.Windows.Forms.ComboBox();
			this.linkLabelBackColor = new System.Windows.Forms.LinkLabel();
			this.comboBoxShadowColor = new System.Windows.Forms.ComboBox();
			this.linkLabelShadowColor = new System.Windows.Forms.LinkLabel();
			this.comboBoxShadowDirection = new System.Windows.Forms.ComboBox();
			this.linkLabelShadowDirection = new System.Windows.Forms.LinkLabel();
			this.label10 = new System.Windows.Forms.Label();
			this.nudTransparency = new System.Windows.Forms.NumericUpDown();
			this.linkLabelShadowTransparency = new System.Windows.Forms.LinkLabel();
			this.linkLabelShadowMargin = new System.Windows.Forms.LinkLabel();
			this.textBoxShadowMargin = new System.Windows.Forms.TextBox();
			this.linkLabelBorderWidth = new System.Windows.Forms.LinkLabel();
			this.textBoxBorderWidth = new System.Windows.Forms.TextBox();
			this.linkLabelShadowWidth = new System.Windows.Forms.LinkLabel();
			this.label8 = new System.Windows.Forms.Label();
			this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.groupBoxBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelButton)).BeginInit();
			this.groupBoxLeft.SuspendLayout();
			this.tabControlEditPhoto.SuspendLayout();
			this.tabPageOriginal.SuspendLayout();
			this.panelOriginal.SuspendLayout();
			this.tabPageAfter.SuspendLayout();
			this.panelAfter.SuspendLayout();
			this.tabPageBefore.SuspendLayout();
			this.panelBefore.SuspendLayout();
			this.tabPageBeforeAfter.SuspendLayout();
			this.groupBoxBeforeAfterRight.SuspendLayout();
			this.panelBAAfter.SuspendLayout();
			this.groupBoxBeforeAfterLeft.SuspendLayout();
			this.panelBABefore.SuspendLayout();
			this.panelAddShadow.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudShadowWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTransparency)).BeginInit();
			this.groupBoxRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxBottom
			// 
			this.groupBoxBottom.Controls.Add(this.xpButtonHelp);
			this.groupBoxBottom.Controls.Add(this.xpButtonProgressCancel);
			this.groupBoxBottom.Controls.Add(this.progressBarEdit);
			this.groupBoxBottom.Controls.Add(this.statusBarEditForm);
			this.groupBoxBottom.Controls.Add(this.linkLabelUseOriginal);
			this.groupBoxBottom.Controls.Add(this.checkBoxUseOriginal);
			this.groupBoxBottom.Controls.Add(this.comboBoxZoom);
			this.groupBoxBottom.Controls.Add(this.xpButtonRevert);
			this.groupBoxBottom.Controls.Add(this.xpButtonZoomFit);
			this.groupBoxBottom.Controls.Add(this.xpButtonRotate);
			this.groupBoxBottom.Controls.Add(this.xpButtonZoomOut);
			this.groupBoxBottom.Controls.Add(this.xpButtonZoomIn);
			this.groupBoxBottom.Controls.Add(this.xpButtonCancel);
			this.groupBoxBottom.Controls.Add(this.xpButtonOk);
			this.groupBoxBottom.Controls.Add(this.xpButtonRedo);
			this.groupBoxBottom.Controls.Add(this.xpButtonUndo);
			this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBoxBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBottom.Location = new System.Drawing.Point(0, 606);
			this.groupBoxBottom.Name = "groupBoxBottom";
			this.groupBoxBottom.Size = new System.Drawing.Size(768, 80);
			this.groupBoxBottom.TabIndex = 5;
			this.groupBoxBottom.TabStop = false;
			// 
			// xpButtonHelp
			// 
			this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 13;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(336, 29);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 27;
			this.xpButtonHelp.Text = "&Help";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xpButtonProgressCancel
			// 
			this.xpButtonProgressCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonProgressCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonProgressCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonProgressCancel.ImageIndex = 10;
			this.xpButtonProgressCancel.ImageList = this.imageListIcons;
			this.xpButtonProgressCancel.Location = new System.Drawing.Point(520, 48);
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
			this.progressBarEdit.Location = new System.Drawing.Point(248, 56);
			this.progressBarEdit.Name = "progressBarEdit";
			this.progressBarEdit.TabIndex = 15;
			// 
			// statusBarEditForm
			// 
			this.statusBarEditForm.Location = new System.Drawing.Point(3, 55);
			this.statusBarEditForm.Name = "statusBarEditForm";
			this.statusBarEditForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																								  this.statusBarPanelProgress,
																								  this.statusBarPanelButton});
			this.statusBarEditForm.ShowPanels = true;
			this.statusBarEditForm.Size = new System.Drawing.Size(762, 22);
			this.statusBarEditForm.TabIndex = 14;
			// 
			// statusBarPanelProgress
			// 
			this.statusBarPanelProgress.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelProgress.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelProgress.MinWidth = 500;
			this.statusBarPanelProgress.Width = 656;
			// 
			// statusBarPanelButton
			// 
			this.statusBarPanelButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelButton.MinWidth = 90;
			this.statusBarPanelButton.Width = 90;
			// 
			// linkLabelUseOriginal
			// 
			this.linkLabelUseOriginal.Location = new System.Drawing.Point(392, 32);
			this.linkLabelUseOriginal.Name = "linkLabelUseOriginal";
			this.linkLabelUseOriginal.Size = new System.Drawing.Size(72, 24);
			this.linkLabelUseOriginal.TabIndex = 10;
			this.linkLabelUseOriginal.TabStop = true;
			this.linkLabelUseOriginal.Text = "Use Original";
			this.linkLabelUseOriginal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabelUseOriginal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUseOriginal_LinkClicked);
			// 
			// checkBoxUseOriginal
			// 
			this.checkBoxUseOriginal.Location = new System.Drawing.Point(368, 32);
			this.checkBoxUseOriginal.Name = "checkBoxUseOriginal";
			this.checkBoxUseOriginal.Size = new System.Drawing.Size(16, 24);
			this.checkBoxUseOriginal.TabIndex = 9;
			this.checkBoxUseOriginal.CheckedChanged += new System.EventHandler(this.checkBoxUseOriginal_CheckedChanged);
			// 
			// comboBoxZoom
			// 
			this.comboBoxZoom.Items.AddRange(new object[] {
															  "Zoom Fit",
															  "Actual Size",
															  "Stretch",
															  "25%",
															  "50%",
															  "100%",
															  "150%",
															  "200%",
															  "300%",
															  "500%"});
			this.comboBoxZoom.Location = new System.Drawing.Point(192, 34);
			this.comboBoxZoom.Name = "comboBoxZoom";
			this.comboBoxZoom.Size = new System.Drawing.Size(64, 21);
			this.comboBoxZoom.TabIndex = 8;
			this.comboBoxZoom.Text = "Fit";
			this.comboBoxZoom.SelectedIndexChanged += new System.EventHandler(this.comboBoxZoom_SelectedIndexChanged);
			// 
			// xpButtonRevert
			// 
			this.xpButtonRevert.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRevert.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRevert.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRevert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRevert.ImageIndex = 8;
			this.xpButtonRevert.ImageList = this.imageListIcons;
			this.xpButtonRevert.Location = new System.Drawing.Point(272, 32);
			this.xpButtonRevert.Name = "xpButtonRevert";
			this.xpButtonRevert.Pressed = false;
			this.xpButtonRevert.TabIndex = 6;
			this.xpButtonRevert.Text = "Re&vert";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRevert, "Revert photo to its original");
			this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRevert.Click += new System.EventHandler(this.xpButtonRevert_Click);
			// 
			// xpButtonZoomFit
			// 
			this.xpButtonZoomFit.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomFit.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomFit.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomFit.ImageIndex = 7;
			this.xpButtonZoomFit.ImageList = this.imageListIcons;
			this.xpButtonZoomFit.Location = new System.Drawing.Point(112, 31);
			this.xpButtonZoomFit.Name = "xpButtonZoomFit";
			this.xpButtonZoomFit.Pressed = false;
			this.xpButtonZoomFit.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomFit.TabIndex = 5;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomFit, "Fit To Page");
			this.xpButtonZoomFit.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonZoomFit.Click += new System.EventHandler(this.xpButtonZoomFit_Click);
			// 
			// xpButtonRotate
			// 
			this.xpButtonRotate.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRotate.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRotate.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRotate.ImageIndex = 6;
			this.xpButtonRotate.ImageList = this.imageListIcons;
			this.xpButtonRotate.Location = new System.Drawing.Point(152, 31);
			this.xpButtonRotate.Name = "xpButtonRotate";
			this.xpButtonRotate.Pressed = false;
			this.xpButtonRotate.Size = new System.Drawing.Size(24, 24);
			this.xpButtonRotate.TabIndex = 4;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRotate, "Rotate Photo by 90 CW");
			this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRotate.Click += new System.EventHandler(this.xpButtonRotate_Click);
			// 
			// xpButtonZoomOut
			// 
			this.xpButtonZoomOut.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomOut.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomOut.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomOut.ImageIndex = 5;
			this.xpButtonZoomOut.ImageList = this.imageListIcons;
			this.xpButtonZoomOut.Location = new System.Drawing.Point(72, 31);
			this.xpButtonZoomOut.Name = "xpButtonZoomOut";
			this.xpButtonZoomOut.Pressed = false;
			this.xpButtonZoomOut.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomOut.TabIndex = 3;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomOut, "Zoom Out ");
			this.xpButtonZoomOut.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonZoomOut.Click += new System.EventHandler(this.xpButtonZoomOut_Click);
			// 
			// xpButtonZoomIn
			// 
			this.xpButtonZoomIn.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomIn.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomIn.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomIn.ImageIndex = 4;
			this.xpButtonZoomIn.ImageList = this.imageListIcons;
			this.xpButtonZoomIn.Location = new System.Drawing.Point(32, 31);
			this.xpButtonZoomIn.Name = "xpButtonZoomIn";
			this.xpButtonZoomIn.Pressed = false;
			this.xpButtonZoomIn.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomIn.TabIndex = 2;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomIn, "Zoom In (Enlarge)");
			this.xpButtonZoomIn.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonZoomIn.Click += new System.EventHandler(this.xpButtonZoomIn_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 10;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(664, 32);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 1;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageIndex = 12;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(560, 32);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 0;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// xpButtonRedo
			// 
			this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRedo.ImageIndex = 9;
			this.xpButtonRedo.ImageList = this.imageListIcons;
			this.xpButtonRedo.Location = new System.Drawing.Point(496, 8);
			this.xpButtonRedo.Name = "xpButtonRedo";
			this.xpButtonRedo.Pressed = false;
			this.xpButtonRedo.TabIndex = 3;
			this.xpButtonRedo.Text = "&Redo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
			this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
			// 
			// xpButtonUndo
			// 
			this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonUndo.ImageIndex = 8;
			this.xpButtonUndo.ImageList = this.imageListIcons;
			this.xpButtonUndo.Location = new System.Drawing.Point(400, 8);
			this.xpButtonUndo.Name = "xpButtonUndo";
			this.xpButtonUndo.Pressed = false;
			this.xpButtonUndo.TabIndex = 2;
			this.xpButtonUndo.Text = "&Undo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonUndo, "Undo last change");
			this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonUndo.Click += new System.EventHandler(this.xpButtonUndo_Click);
			// 
			// splitterHorizontal
			// 
			this.splitterHorizontal.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterHorizontal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterHorizontal.Location = new System.Drawing.Point(0, 603);
			this.splitterHorizontal.Name = "splitterHorizontal";
			this.splitterHorizontal.Size = new System.Drawing.Size(768, 3);
			this.splitterHorizontal.TabIndex = 6;
			this.splitterHorizontal.TabStop = false;
			this.splitterHorizontal.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterHorizontal_SplitterMoved);
			// 
			// groupBoxLeft
			// 
			this.groupBoxLeft.Controls.Add(this.tabControlEditPhoto);
			this.groupBoxLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxLeft.Location = new System.Drawing.Point(0, 0);
			this.groupBoxLeft.Name = "groupBoxLeft";
			this.groupBoxLeft.Size = new System.Drawing.Size(525, 603);
			this.groupBoxLeft.TabIndex = 7;
			this.groupBoxLeft.TabStop = false;
			// 
			// tabControlEditPhoto
			// 
			this.tabControlEditPhoto.Controls.Add(this.tabPageOriginal);
			this.tabControlEditPhoto.Controls.Add(this.tabPageAfter);
			this.tabControlEditPhoto.Controls.Add(this.tabPageBefore);
			this.tabControlEditPhoto.Controls.Add(this.tabPageBeforeAfter);
			this.tabControlEditPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlEditPhoto.Location = new System.Drawing.Point(3, 16);
			this.tabControlEditPhoto.Name = "tabControlEditPhoto";
			this.tabControlEditPhoto.SelectedIndex = 0;
			this.tabControlEditPhoto.Size = new System.Drawing.Size(519, 584);
			this.tabControlEditPhoto.TabIndex = 0;
			// 
			// tabPageOriginal
			// 
			this.tabPageOriginal.Controls.Add(this.panelOriginal);
			this.tabPageOriginal.Location = new System.Drawing.Point(4, 22);
			this.tabPageOriginal.Name = "tabPageOriginal";
			this.tabPageOriginal.Size = new System.Drawing.Size(511, 558);
			this.tabPageOriginal.TabIndex = 0;
			this.tabPageOriginal.Text = "Original";
			// 
			// panelOriginal
			// 
			this.panelOriginal.Controls.Add(this.photoViewerOriginal);
			this.panelOriginal.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOriginal.Location = new System.Drawing.Point(0, 0);
			this.panelOriginal.Name = "panelOriginal";
			this.panelOriginal.Size = new System.Drawing.Size(511, 558);
			this.panelOriginal.TabIndex = 1;
			// 
			// photoViewerOriginal
			// 
			this.photoViewerOriginal.AspectRatio = 1F;
			this.photoViewerOriginal.AutoScroll = true;
			this.photoViewerOriginal.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.Null;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Hand;
			this.photoViewerOriginal.mParent = this.panelOriginal;
			this.photoViewerOriginal.Name = "photoViewerOriginal";
			this.photoViewerOriginal.ObjectSelected = false;
			this.photoViewerOriginal.Page = null;
			this.photoViewerOriginal.Rotation = 0F;
			this.photoViewerOriginal.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerOriginal.ShowGrid = false;
			this.photoViewerOriginal.Size = new System.Drawing.Size(511, 558);
			this.photoViewerOriginal.TabIndex = 1;
			this.photoViewerOriginal.ZoomFactor = 1F;
			// 
			// tabPageAfter
			// 
			this.tabPageAfter.Controls.Add(this.panelAfter);
			this.tabPageAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageAfter.Name = "tabPageAfter";
			this.tabPageAfter.Size = new System.Drawing.Size(511, 558);
			this.tabPageAfter.TabIndex = 2;
			this.tabPageAfter.Text = "After";
			// 
			// panelAfter
			// 
			this.panelAfter.Controls.Add(this.photoViewerAfter);
			this.panelAfter.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAfter.Location = new System.Drawing.Point(0, 0);
			this.panelAfter.Name = "panelAfter";
			this.panelAfter.Size = new System.Drawing.Size(511, 558);
			this.panelAfter.TabIndex = 1;
			// 
			// photoViewerAfter
			// 
			this.photoViewerAfter.AspectRatio = 1F;
			this.photoViewerAfter.AutoScroll = true;
			this.photoViewerAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Null;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Hand;
			this.photoViewerAfter.mParent = this.panelAfter;
			this.photoViewerAfter.Name = "photoViewerAfter";
			this.photoViewerAfter.ObjectSelected = false;
			this.photoViewerAfter.Page = null;
			this.photoViewerAfter.Rotation = 0F;
			this.photoViewerAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerAfter.ShowGrid = false;
			this.photoViewerAfter.Size = new System.Drawing.Size(511, 558);
			this.photoViewerAfter.TabIndex = 1;
			this.photoViewerAfter.ZoomFactor = 1F;
			this.photoViewerAfter.SelectedObjectChanged += new SelectChangedHandler(this.photoViewerAfter_SelectedObjectChanged);
			this.photoViewerAfter.ObjectSizeChanged += new ResizedEventHandler(this.photoViewerAfter_ObjectSizeChanged);
			this.photoViewerAfter.ObjectPositionChanged += new MovedEventHandler(this.photoViewerAfter_ObjectPositionChanged);
			this.photoViewerAfter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.photoViewerAfter_MouseMove);
			// 
			// tabPageBefore
			// 
			this.tabPageBefore.Controls.Add(this.panelBefore);
			this.tabPageBefore.Location = new System.Drawing.Point(4, 22);
			this.tabPageBefore.Name = "tabPageBefore";
			this.tabPageBefore.Size = new System.Drawing.Size(511, 558);
			this.tabPageBefore.TabIndex = 1;
			this.tabPageBefore.Text = "Before";
			// 
			// panelBefore
			// 
			this.panelBefore.Controls.Add(this.photoViewerBefore);
			this.panelBefore.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBefore.Location = new System.Drawing.Point(0, 0);
			this.panelBefore.Name = "panelBefore";
			this.panelBefore.Size = new System.Drawing.Size(511, 558);
			this.panelBefore.TabIndex = 0;
			// 
			// photoViewerBefore
			// 
			this.photoViewerBefore.AspectRatio = 1F;
			this.photoViewerBefore.AutoScroll = true;
			this.photoViewerBefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Null;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Hand;
			this.photoViewerBefore.mParent = this.panelBefore;
			this.photoViewerBefore.Name = "photoViewerBefore";
			this.photoViewerBefore.ObjectSelected = false;
			this.photoViewerBefore.Page = null;
			this.photoViewerBefore.Rotation = 0F;
			this.photoViewerBefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBefore.ShowGrid = false;
			this.photoViewerBefore.Size = new System.Drawing.Size(511, 558);
			this.photoViewerBefore.TabIndex = 1;
			this.photoViewerBefore.ZoomFactor = 1F;
			// 
			// tabPageBeforeAfter
			// 
			this.tabPageBeforeAfter.Controls.Add(this.groupBoxBeforeAfterRight);
			this.tabPageBeforeAfter.Controls.Add(this.splitterBeforeAfter);
			this.tabPageBeforeAfter.Controls.Add(this.groupBoxBeforeAfterLeft);
			this.tabPageBeforeAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageBeforeAfter.Name = "tabPageBeforeAfter";
			this.tabPageBeforeAfter.Size = new System.Drawing.Size(511, 558);
			this.tabPageBeforeAfter.TabIndex = 3;
			this.tabPageBeforeAfter.Text = "Before & After";
			// 
			// groupBoxBeforeAfterRight
			// 
			this.groupBoxBeforeAfterRight.Controls.Add(this.panelBAAfter);
			this.groupBoxBeforeAfterRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxBeforeAfterRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBeforeAfterRight.Location = new System.Drawing.Point(214, 0);
			this.groupBoxBeforeAfterRight.Name = "groupBoxBeforeAfterRight";
			this.groupBoxBeforeAfterRight.Size = new System.Drawing.Size(297, 558);
			this.groupBoxBeforeAfterRight.TabIndex = 4;
			this.groupBoxBeforeAfterRight.TabStop = false;
			// 
			// panelBAAfter
			// 
			this.panelBAAfter.Controls.Add(this.photoViewerBAAfter);
			this.panelBAAfter.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBAAfter.Location = new System.Drawing.Point(3, 16);
			this.panelBAAfter.Name = "panelBAAfter";
			this.panelBAAfter.Size = new System.Drawing.Size(291, 539);
			this.panelBAAfter.TabIndex = 1;
			// 
			// photoViewerBAAfter
			// 
			this.photoViewerBAAfter.AspectRatio = 1F;
			this.photoViewerBAAfter.AutoScroll = true;
			this.photoViewerBAAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Null;
			this.photoViewerBAAfter.KeepAspectRatio = false;
			this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Hand;
			this.photoViewerBAAfter.mParent = this.panelBAAfter;
			this.photoViewerBAAfter.Name = "photoViewerBAAfter";
			this.photoViewerBAAfter.ObjectSelected = false;
			this.photoViewerBAAfter.Page = null;
			this.photoViewerBAAfter.Rotation = 0F;
			this.photoViewerBAAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBAAfter.ShowGrid = false;
			this.photoViewerBAAfter.Size = new System.Drawing.Size(291, 539);
			this.photoViewerBAAfter.TabIndex = 1;
			this.photoViewerBAAfter.ZoomFactor = 1F;
			this.photoViewerBAAfter.SelectedObjectChanged += new SelectChangedHandler(this.photoViewerBAAfter_SelectedObjectChanged);
			this.photoViewerBAAfter.ObjectSizeChanged += new ResizedEventHandler(this.photoViewerBAAfter_ObjectSizeChanged);
			this.photoViewerBAAfter.ObjectPositionChanged += new MovedEventHandler(this.photoViewerBAAfter_ObjectPositionChanged);
			this.photoViewerBAAfter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.photoViewerBAAfter_MouseMove);
			// 
			// splitterBeforeAfter
			// 
			this.splitterBeforeAfter.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterBeforeAfter.Location = new System.Drawing.Point(184, 0);
			this.splitterBeforeAfter.Name = "splitterBeforeAfter";
			this.splitterBeforeAfter.Size = new System.Drawing.Size(30, 558);
			this.splitterBeforeAfter.TabIndex = 3;
			this.splitterBeforeAfter.TabStop = false;
			this.splitterBeforeAfter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterBeforeAfter_SplitterMoved);
			// 
			// groupBoxBeforeAfterLeft
			// 
			this.groupBoxBeforeAfterLeft.Controls.Add(this.panelBABefore);
			this.groupBoxBeforeAfterLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxBeforeAfterLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBeforeAfterLeft.Location = new System.Drawing.Point(0, 0);
			this.groupBoxBeforeAfterLeft.Name = "groupBoxBeforeAfterLeft";
			this.groupBoxBeforeAfterLeft.Size = new System.Drawing.Size(184, 558);
			this.groupBoxBeforeAfterLeft.TabIndex = 2;
			this.groupBoxBeforeAfterLeft.TabStop = false;
			// 
			// panelBABefore
			// 
			this.panelBABefore.Controls.Add(this.photoViewerBABefore);
			this.panelBABefore.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBABefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBABefore.Location = new System.Drawing.Point(3, 16);
			this.panelBABefore.Name = "panelBABefore";
			this.panelBABefore.Size = new System.Drawing.Size(178, 539);
			this.panelBABefore.TabIndex = 0;
			// 
			// photoViewerBABefore
			// 
			this.photoViewerBABefore.AspectRatio = 1F;
			this.photoViewerBABefore.AutoScroll = true;
			this.photoViewerBABefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBABefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Null;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Hand;
			this.photoViewerBABefore.mParent = this.panelBABefore;
			this.photoViewerBABefore.Name = "photoViewerBABefore";
			this.photoViewerBABefore.ObjectSelected = false;
			this.photoViewerBABefore.Page = null;
			this.photoViewerBABefore.Rotation = 0F;
			this.photoViewerBABefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBABefore.ShowGrid = false;
			this.photoViewerBABefore.Size = new System.Drawing.Size(178, 539);
			this.photoViewerBABefore.TabIndex = 1;
			this.photoViewerBABefore.ZoomFactor = 1F;
			// 
			// splitterVertical
			// 
			this.splitterVertical.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterVertical.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterVertical.Location = new System.Drawing.Point(525, 0);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(3, 603);
			this.splitterVertical.TabIndex = 8;
			this.splitterVertical.TabStop = false;
			this.splitterVertical.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterVertical_SplitterMoved);
			// 
			// panelAddShadow
			// 
			this.panelAddShadow.Controls.Add(this.nudShadowWidth);
			this.panelAddShadow.Controls.Add(this.linkLabelBlureShadow);
			this.panelAddShadow.Controls.Add(this.checkBoxBlureShadow);
			this.panelAddShadow.Controls.Add(this.xpButtonAddShadow);
			this.panelAddShadow.Controls.Add(this.comboBoxBorderColor);
			this.panelAddShadow.Controls.Add(this.linkLabelBorder);
			this.panelAddShadow.Controls.Add(this.comboBoxBackColor);
			this.panelAddShadow.Controls.Add(this.linkLabelBackColor);
			this.panelAddShadow.Controls.Add(this.comboBoxShadowColor);
			this.panelAddShadow.Controls.Add(this.linkLabelShadowColor);
			this.panelAddShadow.Controls.Add(this.comboBoxShadowDirection);
			this.panelAddShadow.Controls.Add(this.linkLabelShadowDirection);
			this.panelAddShadow.Controls.Add(this.label10);
			this.panelAddShadow.Controls.Add(this.nudTransparency);
			this.panelAddShadow.Controls.Add(this.linkLabelShadowTransparency);
			this.panelAddShadow.Controls.Add(this.linkLabelShadowMargin);
			this.panelAddShadow.Controls.Add(this.textBoxShadowMargin);
			this.panelAddShadow.Controls.Add(this.linkLabelBorderWidth);
			this.panelAddShadow.Controls.Add(this.textBoxBorderWidth);
			this.panelAddShadow.Controls.Add(this.linkLabelShadowWidth);
			this.panelAddShadow.Controls.Add(this.label8);
			this.panelAddShadow.Location = new System.Drawing.Point(8, 32);
			this.panelAddShadow.Name = "panelAddShadow";
			this.panelAddShadow.Size = new System.Drawing.Size(216, 344);
			this.panelAddShadow.TabIndex = 7;
			// 
			// nudShadowWidth
			// 
			this.nudShadowWidth.Location = new System.Drawing.Point(120, 16);
			this.nudShadowWidth.Maximum = new System.Decimal(new int[] {
																		   20,
																		   0,
																		   0,
																		   0});
			this.nudShadowWidth.Name = "nudShadowWidth";
			this.nudShadowWidth.Size = new System.Drawing.Size(56, 20);
			this.nudShadowWidth.TabIndex = 28;
			this.nudShadowWidth.Value = new System.Decimal(new int[] {
																		 3,
																		 0,
																		 0,
																		 0});
			// 
			// linkLabelBlureShadow
			// 
			this.linkLabelBlureShadow.Location = new System.Drawing.Point(112, 272);
			this.linkLabelBlureShadow.Name = "linkLabelBlureShadow";
			this.linkLabelBlureShadow.Size = new System.Drawing.Size(96, 23);
			this.linkLabelBlureShadow.TabIndex = 27;
			this.linkLabelBlureShadow.TabStop = true;
			this.linkLabelBlureShadow.Text = "Soft shadow";
			this.linkLabelBlureShadow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxBlureShadow
			// 
			this.checkBoxBlureShadow.Checked = true;
			this.checkBoxBlureShadow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxBlureShadow.Location = new System.Drawing.Point(96, 272);
			this.checkBoxBlureShadow.Name = "checkBoxBlureShadow";
			this.checkBoxBlureShadow.Size = new System.Drawing.Size(16, 24);
			this.checkBoxBlureShadow.TabIndex = 26;
			// 
			// xpButtonAddShadow
			// 
			this.xpButtonAddShadow.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAddShadow.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAddShadow.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAddShadow.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAddShadow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAddShadow.ImageIndex = 3;
			this.xpButtonAddShadow.ImageList = this.imageListIcons;
			this.xpButtonAddShadow.Location = new System.Drawing.Point(96, 312);
			this.xpButtonAddShadow.Name = "xpButtonAddShadow";
			this.xpButtonAddShadow.Pressed = false;
			this.xpButtonAddShadow.Size = new System.Drawing.Size(96, 23);
			this.xpButtonAddShadow.TabIndex = 25;
			this.xpButtonAddShadow.Text = "&Add Shadow";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAddShadow, "Start adding shadow to the photo");
			this.xpButtonAddShadow.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonAddShadow.Click += new System.EventHandler(this.xpButtonAddShadow_Click);
			// 
			// comboBoxBorderColor
			// 
			this.comboBoxBorderColor.BackColor = System.Drawing.Color.Black;
			this.comboBoxBorderColor.Location = new System.Drawing.Point(120, 208);
			this.comboBoxBorderColor.Name = "comboBoxBorderColor";
			this.comboBoxBorderColor.Size = new System.Drawing.Size(88, 21);
			this.comboBoxBorderColor.TabIndex = 24;
			this.toolTipPhotoEdit.SetToolTip(this.comboBoxBorderColor, "Set border color for the shadow");
			this.comboBoxBorderColor.Click += new System.EventHandler(this.comboBoxBorderColor_Click);
			// 
			// linkLabelBorder
			// 
			this.linkLabelBorder.Location = new System.Drawing.Point(16, 208);
			this.linkLabelBorder.Name = "linkLabelBorder";
			this.linkLabelBorder.Size = new System.Drawing.Size(88, 23);
			this.linkLabelBorder.TabIndex = 23;
			this.linkLabelBorder.TabStop = true;
			this.linkLabelBorder.Text = "Border Color:";
			this.linkLabelBorder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxBackColor
			// 
			this.comboBoxBackColor.ItemHeight = 13;
			this.comboBoxBackColor.Location = new System.Drawing.Point(120, 240);
			this.comboBoxBackColor.MaxDropDownItems = 1;
			this.comboBoxBackColor.Name = "comboBoxBackColor";
			this.comboBoxBackColor.Size = new System.Drawing.Size(88, 21);
			this.comboBoxBackColor.TabIndex = 22;
			this.toolTipPhotoEdit.SetToolTip(this.comboBoxBackColor, "Set background color for shadow");
			this.comboBoxBackColor.Click += new System.EventHandler(this.comboBoxBackColor_Click);
			// 
			// linkLabelBackColor
			// 
			this.linkLabelBackColor.Location = new System.Drawing.Point(16, 240);
			this.linkLabelBackColor.Name = "linkLabelBackColor";
			this.linkLabelBackColor.Size = new System.Drawing.Size(88, 23);
			this.linkLabelBackColor.TabIndex = 21;
			this.linkLabelBackColor.TabStop = true;
			this.linkLabelBackColor.Text = "Back Color:";
			this.linkLabelBackColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxShadowColor
			// 
			this.comboBoxShadowColor.BackColor = System.Drawing.Color.Black;
			this.comboBoxShadowColor.Location = new System.Drawing.Point(120, 176);
			this.comboBoxShadowColor.Name = "comboBoxShadowColor";
			this.comboBoxShadowColor.Size = new System.Drawing.Size(88, 21);
			this.comboBoxShadowColor.TabIndex = 20;
			this.toolTipPhotoEdit.SetToolTip(this.comboBoxShadowColor, "Set shadow color");
			this.comboBoxShadowColor.Click += new System.EventHandler(this.comboBoxShadowColor_Click);
			// 
			// linkLabelShadowColor
			// 
			this.linkLabelShadowColor.Location = new System.Drawing.Point(16, 176);
			this.linkLabelShadowColor.Name = "linkLabelShadowColor";
			this.linkLabelShadowColor.Size = new System.Drawing.Size(88, 23);
			this.linkLabelShadowColor.TabIndex = 19;
			this.linkLabelShadowColor.TabStop = true;
			this.linkLabelShadowColor.Text = "Shadow Color:";
			this.linkLabelShadowColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxShadowDirection
			// 
			this.comboBoxShadowDirection.Items.AddRange(new object[] {
																		  "Bottom Right",
																		  "Bottom Left",
																		  "Top Left",
																		  "Top Right"});
			this.comboBoxShadowDirection.Location = new System.Drawing.Point(120, 144);
			this.comboBoxShadowDirection.Name = "comboBoxShadowDirection";
			this.comboBoxShadowDirection.Size = new System.Drawing.Size(88, 21);
			this.comboBoxShadowDirection.TabIndex = 18;
			this.comboBoxShadowDirection.Text = "Bottom Right";
			// 
			// linkLabelShadowDirection
			// 
			this.linkLabelShadowDirection.Location = new System.Drawing.Point(8, 144);
			this.linkLabelShadowDirection.Name = "linkLabelShadowDirection";
			this.linkLabelShadowDirection.Size = new System.Drawing.Size(96, 23);
			this.linkLabelShadowDirection.TabIndex = 17;
			this.linkLabelShadowDirection.TabStop = true;
			this.linkLabelShadowDirection.Text = "Shadow Direction:";
			this.linkLabelShadowDirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(184, 112);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(16, 23);
			this.label10.TabIndex = 16;
			this.label10.Text = "%";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudTransparency
			// 
			this.nudTransparency.Location = new System.Drawing.Point(120, 112);
			this.nudTransparency.Name = "nudTransparency";
			this.nudTransparency.Size = new System.Drawing.Size(56, 20);
			this.nudTransparency.TabIndex = 15;
			this.nudTransparency.Value = new System.Decimal(new int[] {
																		  100,
																		  0,
																		  0,
																		  0});
			// 
			// linkLabelShadowTransparency
			// 
			this.linkLabelShadowTransparency.Location = new System.Drawing.Point(16, 112);
			this.linkLabelShadowTransparency.Name = "linkLabelShadowTransparency";
			this.linkLabelShadowTransparency.Size = new System.Drawing.Size(88, 23);
			this.linkLabelShadowTransparency.TabIndex = 14;
			this.linkLabelShadowTransparency.TabStop = true;
			this.linkLabelShadowTransparency.Text = "Shadow Transparency:";
			this.linkLabelShadowTransparency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// linkLabelShadowMargin
			// 
			this.linkLabelShadowMargin.Location = new System.Drawing.Point(16, 80);
			this.linkLabelShadowMargin.Name = "linkLabelShadowMargin";
			this.linkLabelShadowMargin.Size = new System.Drawing.Size(88, 23);
			this.linkLabelShadowMargin.TabIndex = 11;
			this.linkLabelShadowMargin.TabStop = true;
			this.linkLabelShadowMargin.Text = "Shadow Margin:";
			this.linkLabelShadowMargin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxShadowMargin
			// 
			this.textBoxShadowMargin.Location = new System.Drawing.Point(120, 80);
			this.textBoxShadowMargin.Name = "textBoxShadowMargin";
			this.textBoxShadowMargin.Size = new System.Drawing.Size(56, 20);
			this.textBoxShadowMargin.TabIndex = 10;
			this.textBoxShadowMargin.Text = "0";
			// 
			// linkLabelBorderWidth
			// 
			this.linkLabelBorderWidth.Location = new System.Drawing.Point(24, 48);
			this.linkLabelBorderWidth.Name = "linkLabelBorderWidth";
			this.linkLabelBorderWidth.Size = new System.Drawing.Size(80, 23);
			this.linkLabelBorderWidth.TabIndex = 9;
			this.linkLabelBorderWidth.TabStop = true;
			this.linkLabelBorderWidth.Text = "Border Width:";
			this.linkLabelBorderWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxBorderWidth
			// 
			this.textBoxBorderWidth.Location = new System.Drawing.Point(120, 48);
			this.textBoxBorderWidth.Name = "textBoxBorderWidth";
			this.textBoxBorderWidth.Size = new System.Drawing.Size(56, 20);
			this.textBoxBorderWidth.TabIndex = 8;
			this.textBoxBorderWidth.Text = "0";
			// 
			// linkLabelShadowWidth
			// 
			this.linkLabelShadowWidth.Location = new System.Drawing.Point(24, 16);
			this.linkLabelShadowWidth.Name = "linkLabelShadowWidth";
			this.linkLabelShadowWidth.Size = new System.Drawing.Size(80, 23);
			this.linkLabelShadowWidth.TabIndex = 7;
			this.linkLabelShadowWidth.TabStop = true;
			this.linkLabelShadowWidth.Text = "Shadow Width:";
			this.linkLabelShadowWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(184, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(16, 23);
			this.label8.TabIndex = 6;
			this.label8.Text = "%";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.panelAddShadow);
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
			this.groupBoxRight.TabIndex = 9;
			this.groupBoxRight.TabStop = false;
			// 
			// PhotoShadowForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(768, 686);
			this.Controls.Add(this.groupBoxLeft);
			this.Controls.Add(this.splitterVertical);
			this.Controls.Add(this.groupBoxRight);
			this.Controls.Add(this.splitterHorizontal);
			this.Controls.Add(this.groupBoxBottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "PhotoShadowForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Shadow";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoShadowForm_HelpRequested);
			this.groupBoxBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelButton)).EndInit();
			this.groupBoxLeft.ResumeLayout(false);
			this.tabControlEditPhoto.ResumeLayout(false);
			this.tabPageOriginal.ResumeLayout(false);
			this.panelOriginal.ResumeLayout(false);
			this.tabPageAfter.ResumeLayout(false);
			this.panelAfter.ResumeLayout(false);
			this.tabPageBefore.ResumeLayout(false);
			this.panelBefore.ResumeLayout(false);
			this.tabPageBeforeAfter.ResumeLayout(false);
			this.groupBoxBeforeAfterRight.ResumeLayout(false);
			this.panelBAAfter.ResumeLayout(false);
			this.groupBoxBeforeAfterLeft.ResumeLayout(false);
			this.panelBABefore.ResumeLayout(false);
			this.panelAddShadow.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudShadowWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTransparency)).EndInit();
			this.groupBoxRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Returns the bitmap copied out of the After page when the form closed, or null if that
		/// extraction did not run.
		/// </summary>
		public Bitmap Result
		{
			set
			{
				if (newBitmap != null)
				{
					newBitmap.Dispose();
				}
				// The previous bitmap is disposed before the new one is stored, so the caller must
				// not keep using a bitmap it read from Result earlier once a new one is assigned.
				newBitmap = value;
			}
			// The Closing handler writes the field directly, so reading Result after the dialog
			// closes gives that copy.
			get
			{
				return newBitmap;
			}
		}
		/// <summary>
		/// Each page setter disposes the page it replaces. Callers must therefore pass a page
		/// nobody else disposes, which is why every assignment in this form passes a fresh Clone.
		/// </summary>
		public override GraphicPage SavedPage
		{
			set
			{
				if(_savedPage != null)
				{
					_savedPage.Dispose();
				}
				_savedPage = value;
			}
			get{ return _savedPage; }
		}
		/// <summary>
		/// Besides disposing the old page, this setter also rebinds both After viewers, so
		/// assigning AfterPage is how every path in this form updates what the user sees.
		/// </summary>
		public override GraphicPage AfterPage
		{
			set
			{
				if(_afterPage != null)
				{
					_afterPage.Dispose();
				}
				_afterPage = value;
				// Both After viewers are pointed at the new page straight away, because the old
				// page has just been disposed and must not be drawn again.
				photoViewerAfter.SetPage(_afterPage);
				photoViewerBAAfter.SetPage(_afterPage);
			}
			get{ return _afterPage; }
		}
		/// <summary>
		/// Set only by InitializePhotoViewers, and only when a before image was given;
		/// RevertPhotoViewers clones from it when useOriginal is false.
		/// </summary>
		public GraphicPage BeforePage
		{
			set
			{
				if(_beforePage != null)
				{
					_beforePage.Dispose();
				}
				_beforePage = value;
			}
			get{ return _beforePage; }
		}
		/// <summary>
		/// Set once by InitializePhotoViewers and never replaced afterwards, so it keeps the
		/// untouched original image for Revert and for the Use Original option.
		/// </summary>
		public GraphicPage OriginalPage
		{
			set
			{
				if(_originalPage != null)
				{
					_originalPage.Dispose();
				}
				_originalPage = value;
			}
			get{ return _originalPage; }
		}
		/// <summary>
		/// Sizes the progress bar to the width of the first status bar panel, which is set to
		/// spring, and both controls to the height of the status bar.
		/// </summary>
		private void InitProgressControls()
		{
			// Position controls exactly on top of right-hand statusbar panel
			progressBarEdit.Width      = statusBarPanelProgress.Width;
			// Height to match statusbar
			progressBarEdit.Height     = statusBarEditForm.Height;
			xpButtonProgressCancel.Height = statusBarEditForm.Height;

			// Position relatively to parent
			progressBarEdit.Location = new System.Drawing.Point(0,0);
			// The cancel button sits just right of the progress panel, over the second status bar
			// panel.
			xpButtonProgressCancel.Location = new System.Drawing.Point(statusBarEditForm.Location.X + statusBarPanelProgress.Width,0);
		}
		/// <summary>
		/// Any exception is logged and swallowed. For example, a null originalImage fails when its
		/// width is read, and every page stays null.
		/// </summary>
		private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
		{
			try
			{
				// Every viewer starts in fit-to-area mode, which matches the ZoomFit entry of the
				// zoom combo.
				photoViewerOriginal.DisplayMode   = DisplayMode.AdjustToRect;
				photoViewerBABefore.DisplayMode   = DisplayMode.AdjustToRect;
				photoViewerAfter.DisplayMode      = DisplayMode.AdjustToRect;
				photoViewerBAAfter.DisplayMode     = DisplayMode.AdjustToRect;

				// rotate first
				photoViewerOriginal.Rotation      = rotation;
				// The rotation is applied before the pages are assigned, so the first paint
				// already uses the starting angle given to the constructor.
				photoViewerBABefore.Rotation      = rotation;
				photoViewerAfter.Rotation         = rotation;
				photoViewerBAAfter.Rotation        = rotation;

				// create a base page for the viewers
				GraphicPage basePage        = new GraphicPage(new RectangleF(new PointF(0,0),new SizeF(originalImage.Width ,originalImage.Height)));
				GraphicPage pageInControl = null;

				// add the image to the base page,
				GraphicImage gi               = new GraphicImage(originalImage);
				// The photo layer is made inactive so that shadow edits go into the separate
				// active layer added later, not into the photo layer itself.
				GraphicLayer gLayer           = new GraphicLayer();
				gLayer.IsActive         = false;
				gLayer.AddObject(gi);
				basePage.AddLayer(gLayer);

				// this is de base image for pane 
				OriginalPage = basePage;
				// The Original viewer shows the OriginalPage instance itself, not a clone, so that
				// page must stay alive for as long as the viewer uses it.
				photoViewerOriginal.Page = OriginalPage;

				// if the use of the original is checked..
				if ( useOriginal )
				{
					// With no separate before image, the Before-and-After pane shows the original
					// page itself, and the edit page is cloned from it.
					photoViewerBABefore.Page = OriginalPage;

					// use pageInControl for the clone
					pageInControl = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					// This branch runs only when a before image was passed in; the constructor
					// sets useOriginal to false only in that case, so beforeImage is not null
					// here.
					GraphicPage beforePage          = new GraphicPage(new RectangleF(new PointF(0,0),new SizeF(beforeImage.Width ,beforeImage.Height)));
					// The gi and gLayer variables are reused for the before image; the original
					// page already holds its own objects.
					gi                    = new GraphicImage(beforeImage);
					gLayer                = new GraphicLayer();
					gLayer.IsActive       = false;
					gLayer.AddObject(gi);
					beforePage.AddLayer(gLayer);

					// this is the base image for the tab Before
					BeforePage = beforePage;

					// initialize alone the before page view
					photoViewerBefore.Page = BeforePage;
					photoViewerBefore.DisplayMode = DisplayMode.AdjustToRect;
					photoViewerBefore.Rotation = rotation;

					// The Before and After pane shows the before image, so the comparison is made
					// against the image the edits start from.
					photoViewerBABefore.Page = BeforePage;

					// use pageInControl for the clone
					pageInControl = (GraphicPage)BeforePage.Clone();
				}

				// finally, add the active layer
				gLayer                  = new GraphicLayer();
				// The new layer is added only to the edit clone, so the source pages keep their
				// single photo layer.
				gLayer.IsActive         = true;
				pageInControl.AddLayer(gLayer);
				// Layer 0 holds the photo and is inactive; layer 1 is the empty active layer that
				// edits go into. The closing handler relies on this order when it reads the bitmap
				// from layer 0.
				pageInControl.ActiveLayerNumber = 1;

				// SavedPage and AfterPage must be separate clones: each setter disposes the page
				// it replaces, so sharing one instance would dispose the page still shown or still
				// saved.
				SavedPage       = pageInControl;
				// AfterPage is set last because its setter also hands the page to both After
				// viewers, so they show the page that carries the new active layer.
				AfterPage = (GraphicPage)SavedPage.Clone();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoSearchForm:InitializePhotoViewers - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Rebuilds the edit pages from the original or the before image, whichever useOriginal
		/// selects, and clears the command history. All undo steps are lost.
		/// </summary>
		private void RevertPhotoViewers()
		{
			// Pages are cloned from the stored source pages, which were never edited, so Revert
			// always starts again from the image chosen at that moment.
			try 
			{
				// processed view first
				GraphicPage pageToUse;
				GraphicPage saveNow;
				if ( useOriginal )
				{
					// Two separate clones are made so that SavedPage and AfterPage never share an
					// instance, since both setters dispose what they replace.
					pageToUse = (GraphicPage)this.OriginalPage.Clone();
					saveNow   = (GraphicPage)this.OriginalPage.Clone();
				}
				else
				{
					pageToUse = (GraphicPage)this.BeforePage.Clone();
					saveNow   = (GraphicPage)BeforePage.Clone();
				}
				// The source page holds only its photo layer, so the new active layer becomes
				// layer 1, matching how InitializePhotoViewers builds the edit pages.
				GraphicLayer gLayer     = new GraphicLayer();
				gLayer.IsActive         = true;
				pageToUse.AddLayer(gLayer);
				pageToUse.ActiveLayerNumber = 1;

				// now the saved one
				gLayer     = new GraphicLayer();
				gLayer.IsActive         = true;
				saveNow.AddLayer(gLayer);
				saveNow.ActiveLayerNumber = 1;

				// SavedPage takes its own clone, saveNow, so setting AfterPage next does not
				// dispose it.
				this.SavedPage       = saveNow;
				this.AfterPage = pageToUse;

				// reset all effects
				this.photoViewerAfter.DisplayMode      = DisplayMode.AdjustToRect;
				this.photoViewerBAAfter.DisplayMode    = DisplayMode.AdjustToRect;
				this.photoViewerBABefore.DisplayMode   = DisplayMode.AdjustToRect;
				this.photoViewerBefore.DisplayMode     = DisplayMode.AdjustToRect;
				this.photoViewerOriginal.DisplayMode   = DisplayMode.AdjustToRect;

				// redo, undo, ok, revert buttons
				this.xpButtonOk.Enabled         = false;
				this.xpButtonRedo.Enabled       = false;
				this.xpButtonRevert.Enabled     = false;
				this.xpButtonUndo.Enabled       = false;

				// commandManager
				this.commandManager.Clear();

				// repaint
				this.RefreshActivePanels();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoSearchForm:RevertPhotoViewers - " + ex.ToString());
			}
		}

		/// <summary>
		/// Applies the choice in comboBoxZoom to all five viewers together, so every tab shows the
		/// same zoom.
		/// </summary>
		private void ViewZoom()
		{
			try
			{
				// ZoomBy is set first so the percentage cases only need to change ZoomFactor; the
				// fit, actual-size and stretch cases override it.
				this.photoViewerAfter.DisplayMode      = DisplayMode.ZoomBy;
				this.photoViewerBAAfter.DisplayMode    = DisplayMode.ZoomBy;
				this.photoViewerBABefore.DisplayMode   = DisplayMode.ZoomBy;
				this.photoViewerBefore.DisplayMode     = DisplayMode.ZoomBy;
				this.photoViewerOriginal.DisplayMode   = DisplayMode.ZoomBy;

				// do the zooming
				switch ((ZoomLevel) this.comboBoxZoom.SelectedIndex )
				{
					// The fit, actual-size and stretch cases replace the ZoomBy mode set above and
					// leave each viewer's ZoomFactor as it was.
					case ZoomLevel.ZoomFit :
						this.photoViewerAfter.DisplayMode      = DisplayMode.AdjustToRect;
						this.photoViewerBAAfter.DisplayMode    = DisplayMode.AdjustToRect;
						this.photoViewerBABefore.DisplayMode   = DisplayMode.AdjustToRect;
						this.photoViewerBefore.DisplayMode     = DisplayMode.AdjustToRect;
						this.photoViewerOriginal.DisplayMode   = DisplayMode.AdjustToRect;
						break;
					// Actual size shows the image at its own pixel size.
					case ZoomLevel.ActualSize :
						this.photoViewerAfter.DisplayMode      = DisplayMode.ActualSize;
						this.photoViewerBAAfter.DisplayMode    = DisplayMode.ActualSize;
						this.photoViewerBABefore.DisplayMode   = DisplayMode.ActualSize;
						this.photoViewerBefore.DisplayMode     = DisplayMode.ActualSize;
						this.photoViewerOriginal.DisplayMode   = DisplayMode.ActualSize;
						break;
					// The Stretch entry maps to the viewers' Fullscreen display mode.
					case ZoomLevel.Stretch:
						this.photoViewerAfter.DisplayMode      = DisplayMode.Fullscreen;
						this.photoViewerBAAfter.DisplayMode    = DisplayMode.Fullscreen;
						this.photoViewerBABefore.DisplayMode   = DisplayMode.Fullscreen;
						this.photoViewerBefore.DisplayMode     = DisplayMode.Fullscreen;
						this.photoViewerOriginal.DisplayMode   = DisplayMode.Fullscreen;
						break;
					// The percentage entries set a fixed factor, replacing any steps taken with
					// the zoom buttons; for example, 25% sets 0.25.
					case ZoomLevel.Zoom_25:
						this.photoViewerAfter.ZoomFactor      = 0.25F;
						this.photoViewerBAAfter.ZoomFactor    = 0.25F;
						this.photoViewerBABefore.ZoomFactor   = 0.25F;
						this.photoViewerBefore.ZoomFactor     = 0.25F;
						this.photoViewerOriginal.ZoomFactor   = 0.25F;
						break;
					case ZoomLevel.Zoom_50:
						this.photoViewerAfter.ZoomFactor      = 0.50F;
						this.photoViewerBAAfter.ZoomFactor    = 0.50F;
						this.photoViewerBABefore.ZoomFactor   = 0.50F;
						this.photoViewerBefore.ZoomFactor     = 0.50F;
						this.photoViewerOriginal.ZoomFactor   = 0.50F;
						break;
					case ZoomLevel.Zoom_100:
						this.photoViewerAfter.ZoomFactor      = 1.00F;
						this.photoViewerBAAfter.ZoomFactor    = 1.00F;
						this.photoViewerBABefore.ZoomFactor   = 1.00F;
						this.photoViewerBefore.ZoomFactor     = 1.00F;
						this.photoViewerOriginal.ZoomFactor   = 1.00F;
						break;
					case ZoomLevel.Zoom_150:
						this.photoViewerAfter.ZoomFactor      = 1.50F;
						this.photoViewerBAAfter.ZoomFactor    = 1.50F;
						this.photoViewerBABefore.ZoomFactor   = 1.50F;
						this.photoViewerBefore.ZoomFactor     = 1.50F;
						this.photoViewerOriginal.ZoomFactor   = 1.50F;
						break;
					case ZoomLevel.Zoom_200:
						this.photoViewerAfter.ZoomFactor      = 2.00F;
						this.photoViewerBAAfter.ZoomFactor    = 2.00F;
						this.photoViewerBABefore.ZoomFactor   = 2.00F;
						this.photoViewerBefore.ZoomFactor     = 2.00F;
						this.photoViewerOriginal.ZoomFactor   = 2.00F;
						break;
					case ZoomLevel.Zoom_300:
						this.photoViewerAfter.ZoomFactor      = 3.00F;
						this.photoViewerBAAfter.ZoomFactor    = 3.00F;
						this.photoViewerBABefore.ZoomFactor   = 3.00F;
						this.photoViewerBefore.ZoomFactor     = 3.00F;
						this.photoViewerOriginal.ZoomFactor   = 3.00F;
						break;
					case ZoomLevel.Zoom_500:
						this.photoViewerAfter.ZoomFactor      = 5.00F;
						this.photoViewerBAAfter.ZoomFactor    = 5.00F;
						this.photoViewerBABefore.ZoomFactor   = 5.00F;
						this.photoViewerBefore.ZoomFactor     = 5.00F;
						this.photoViewerOriginal.ZoomFactor   = 5.00F;
						break;
				}

				// repaint 
				this.RefreshActivePanels();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoShadowForm:ViewZoom - " + ex.ToString());
			}
		}

		/// <summary>
		/// Steps the zoom of all five viewers by 0.1 from their current factors; for example, from
		/// 1.0, two zoom-out clicks give 0.8.
		/// </summary>
		private void ZoomPhotoViewers(bool bZoomIn)
		{
			try
			{
				// Switching to ZoomBy keeps fit and stretch modes from overriding the stepped zoom
				// factor. Each step adds or subtracts 0.1; nothing here keeps the factor above
				// zero.
				this.photoViewerAfter.DisplayMode      = DisplayMode.ZoomBy;
				this.photoViewerBAAfter.DisplayMode    = DisplayMode.ZoomBy;
				this.photoViewerBABefore.DisplayMode   = DisplayMode.ZoomBy;
				this.photoViewerBefore.DisplayMode     = DisplayMode.ZoomBy;
				this.photoViewerOriginal.DisplayMode   = DisplayMode.ZoomBy;

				// The combo box text is not updated here, so after stepping it can show a level
				// that no longer matches the viewers.
				if ( bZoomIn )
				{
					this.photoViewerAfter.ZoomFactor   += 0.1F;
					this.photoViewerBAAfter.ZoomFactor += 0.1F;
					this.photoViewerBABefore.ZoomFactor+= 0.1F;
					this.photoViewerBefore.ZoomFactor  += 0.1F;
					this.photoViewerOriginal.ZoomFactor+= 0.1F;
				}
				else
				{
					this.photoViewerAfter.ZoomFactor   -= 0.1F;
					this.photoViewerBAAfter.ZoomFactor -= 0.1F;
					this.photoViewerBABefore.ZoomFactor-= 0.1F;
					this.photoViewerBefore.ZoomFactor  -= 0.1F;
					this.photoViewerOriginal.ZoomFactor-= 0.1F;
				}

				// repaint
				this.RefreshActivePanels();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoShadowForm:ZoomPhotoViewers - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Applies one quarter-turn to every viewer from the shared rotation field, so all tabs
		/// stay at the same angle.
		/// </summary>
		private void RotatePhotoViewers()
		{
			try 
			{
				// Rotation steps 90 degrees clockwise and wraps: 270 + 90 = 360, and 360 % 360 =
				// 0.
				this.rotation += 90f;
				this.rotation %= 360f;

				// The Before viewer is rotated too, even when its tab is not shown, so it matches
				// the others if a before image is in use.
				this.photoViewerAfter.Rotation      = this.rotation;
				this.photoViewerBAAfter.Rotation    = this.rotation;
				this.photoViewerBABefore.Rotation   = this.rotation;
				this.photoViewerBefore.Rotation     = this.rotation;
				this.photoViewerOriginal.Rotation   = this.rotation;

				// repaint
				this.RefreshActivePanels();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoShadowForm:RotatePhotoViewers - " + ex.ToString());
			}
		}

		/// <summary>
		/// Only the page of the selected tab is repainted, because hidden tabs paint again when
		/// they are shown; the checks stop at the first match.
		/// </summary>
		private void RefreshActivePanels()
		{
			// refresh controls on this tab
			if ( this.tabControlEditPhoto.SelectedTab == this.tabPageAfter )
			{
				this.tabPageAfter.Invalidate(true);
				return;
			}
			// The Before tab exists only when useOriginal is false; otherwise this comparison
			// never matches.
			if ( this.tabControlEditPhoto.SelectedTab == this.tabPageBefore )
			{
				this.tabPageBefore.Invalidate(true);
				return;
			}
			if ( this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter )
			{
				this.tabPageBeforeAfter.Invalidate(true);
				return;
			}
			if ( this.tabControlEditPhoto.SelectedTab == this.tabPageOriginal )
			{
				this.tabPageOriginal.Invalidate(true);
			}
		}
		
		/// <summary>
		/// Repaints the whole form and all its children.
		/// </summary>
		private void UpdatePreviewPans()
		{
			try
			{
				// The lock and the catch only guard the invalidate call; Invalidate itself
				// repaints every child as well.
				lock (this)
				{
					// repaint all
					this.Invalidate(true);
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoShadowForm:UpdatePreviewPans - " + ex.ToString());
			}
		}

		/// <summary>
		/// Same as the other overload, but only the given rectangle, in form client coordinates, is
		/// invalidated.
		/// </summary>
		private void UpdatePreviewPans(Rectangle rect)
		{
			try
			{
				lock (this)
				{
					// repaint all
					this.Invalidate(rect, true);
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoShadowForm:UpdatePreviewPans2 - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// The resulting tab order is Original, then Before when present, then After, then Before
		/// and After.
		/// </summary>
		private void InitTabPages()
		{
			this.SuspendLayout();

			// Tabs are rebuilt so the Before tab appears only when a separate before image exists.
			// This must run after useOriginal is set in the constructor.
			this.tabControlEditPhoto.TabPages.Clear();
			// Tabs are added back in display order, because the position in the tab strip follows
			// the order of adding.
			this.tabControlEditPhoto.TabPages.Add(tabPageOriginal);
			if ( !useOriginal )
				this.tabControlEditPhoto.TabPages.Add(tabPageBefore);
			this.tabControlEditPhoto.TabPages.Add(tabPageAfter);
			this.tabControlEditPhoto.TabPages.Add(tabPageBeforeAfter);
			// The dialog opens on the side-by-side comparison tab.
			this.tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;

			this.ResumeLayout();
		}

		/// <summary>
		/// These defaults match the designer values for the shadow controls, except Back Color,
		/// which the designer leaves unset.
		/// </summary>
		private void ResetShadowParms()
		{
			// Restores the panel controls only; it does not change any page or the command
			// history.
			try 
			{
				this.SuspendLayout();

				// restore the property values back to default
				this.comboBoxBackColor.BackColor      = Color.White;
				this.comboBoxBorderColor.BackColor    = Color.Black;
				this.textBoxBorderWidth.Text          = "0";
				this.textBoxShadowMargin.Text         = "0";
				this.comboBoxShadowColor.BackColor    = Color.Black;
				// Index 0 is the first direction item, Bottom Right.
				this.comboBoxShadowDirection.SelectedIndex = 0;
				// 100 is also the top of a NumericUpDown's default range, since no Maximum is set
				// for this control.
				this.nudTransparency.Value            = 100;
				this.nudShadowWidth.Value             = 3;
				this.checkBoxBlureShadow.Checked      = true;

				this.ResumeLayout();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoShadowForm:ResetShadowParms - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// A null parms throws on its first read; the catch logs the error and nothing on the panel
		/// changes.
		/// </summary>
		private void ResetShadowParms(ShadowParms parms)
		{
			try 
			{
				this.SuspendLayout();

				// restore the property values from the given parameters
				this.comboBoxBackColor.BackColor      = parms.BackColor;
				this.comboBoxBorderColor.BackColor    = parms.BorderColor;
				this.textBoxBorderWidth.Text          = parms.BorderWidth.ToString();
				this.textBoxShadowMargin.Text         = parms.Margin.ToString();
				this.comboBoxShadowColor.BackColor    = parms.ShadowColor;
				// The stored direction is an index into the four direction items, so a value
				// outside 0 to 3 throws, the error is logged, and the remaining controls are not
				// updated.
				this.comboBoxShadowDirection.SelectedIndex = parms.ShadowDirection;
				// NumericUpDown throws if the stored value is outside its range; the catch then
				// logs it and leaves later controls unchanged.
				this.nudTransparency.Value            = (decimal)parms.ShadowTransparency;
				this.nudShadowWidth.Value             = parms.ShadowWidth;
				this.checkBoxBlureShadow.Checked      = parms.SoftShadow;

				this.ResumeLayout();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoShadowForm:ResetShadowParms2 - " + ex.ToString());
			}
		}

		/// <summary>
		/// Reads the panel into a new ShadowParms. Colors come from the combo backgrounds, because
		/// the color pickers store the chosen color as the combo's BackColor.
		/// </summary>
		private ShadowParms BuildShadowParms()
		{
			try 
			{
				ShadowParms retParms               = new ShadowParms();
				// The Back Color combo has no BackColor set in the designer, and ResetShadowParms
				// is not called during start-up, so this reads the control's default background
				// until the user picks a color.
				retParms.BackColor                 = this.comboBoxBackColor.BackColor;
				retParms.BorderColor               = this.comboBoxBorderColor.BackColor;
				// Convert.ToInt32 throws on empty or non-numeric text; the catch below logs it and
				// returns null rather than a partial set of parameters.
				retParms.BorderWidth               = System.Convert.ToInt32(textBoxBorderWidth.Text);
				retParms.Margin                    = System.Convert.ToInt32(this.textBoxShadowMargin.Text);
				retParms.ShadowColor               = this.comboBoxShadowColor.BackColor;
				retParms.ShadowDirection           = this.comboBoxShadowDirection.SelectedIndex;
				// The transparency box keeps the NumericUpDown default range of 0 to 100, matching
				// the percent label next to it.
				retParms.ShadowTransparency        = (double)this.nudTransparency.Value;
				// The designer limits the width box to between 0 and 20, so the cast to int cannot
				// overflow.
				retParms.ShadowWidth               = (int)this.nudShadowWidth.Value;
				retParms.SoftShadow                = this.checkBoxBlureShadow.Checked;
				// Parameters built here are always for the final render, not a preview.
				retParms.Preview                   = false;
				return retParms;
			}
			catch (Exception ex)
			{
				LoggingError("PhotoShadowForm:BuildShadowParms - " + ex.ToString());
				return null;
			}
		}
		
		/// <summary>
		/// Recomputes the layout by hand. It is called from the constructor, the form's Resize
		/// handler, and each splitter's move handler.
		/// </summary>
		private void ResizeControls()
		{
			// The bottom panel is held at 100 pixels tall, and the left group gets whatever height
			// the form has left.
			int height = this.Height - 100;
			this.groupBoxBottom.Height    = 100;
			this.groupBoxLeft.Height      = height;

			// reposition right buttons
			int bPos = this.xpButtonCancel.Location.Y;
			// The Help, Cancel, Ok, Redo and Undo buttons are placed at fixed offsets from the
			// right edge, so they keep the same spacing when the form is resized.
			this.xpButtonHelp.Location    = new System.Drawing.Point(this.groupBoxBottom.Width - 110 , bPos) ;
			// With a bottom panel 768 pixels wide, the buttons land at x = 658 (Help), 558
			// (Cancel), 458 (Ok), 358 (Redo) and 258 (Undo), 100 pixels apart.
			this.xpButtonCancel.Location  = new System.Drawing.Point(this.groupBoxBottom.Width - 165 - 45 , bPos) ;
			this.xpButtonOk.Location      = new System.Drawing.Point(this.groupBoxBottom.Width - 220 - 90 , bPos) ;
			this.xpButtonRedo.Location    = new System.Drawing.Point(this.groupBoxBottom.Width - 275 - 135 , bPos) ;
			this.xpButtonUndo.Location    = new System.Drawing.Point(this.groupBoxBottom.Width - 330 - 180 , bPos) ;

			// before after group boxes
			int w = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width) / 2;
			// Both halves get the same width; for example, a 519-pixel tab control with the
			// 30-pixel splitter gives (519 - 30) / 2 = 244 pixels each.
			this.groupBoxBeforeAfterLeft.Width = w;
			this.groupBoxBeforeAfterRight.Width = w;
		}

		/// <summary>
		/// Syncs the four history-dependent buttons with the command manager; DoEnd, Undo, Redo and
		/// the Load handler call it.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			// Redo is enabled only after an undo, while there is still an undone command to
			// reapply.
			this.xpButtonRedo.Enabled     = commandManager.Redoable;
			this.xpButtonUndo.Enabled     = commandManager.Undoable;
			// Ok and Revert are only offered when there is something to undo, which means at least
			// one completed edit.
			this.xpButtonOk.Enabled       = commandManager.Undoable;
			this.xpButtonRevert.Enabled   = commandManager.Undoable;
		}

		/// <summary>
		/// Passing false enters the running state and true leaves it. The Add Shadow button itself
		/// is never disabled, because it acts as the Cancel button while work runs.
		/// </summary>
		private void ResetButtonStates(bool bEnable)
		{
			// Image indexes 3 and 10 are the same icons the designer gives the Add Shadow and
			// Cancel buttons.
			if ( bEnable )
			{
				this.xpButtonAddShadow.Text         = "Add Shadow";
				this.xpButtonAddShadow.ImageIndex   = 3;
			}
			else
			{
				this.xpButtonAddShadow.Text         = "Cancel";
				this.xpButtonAddShadow.ImageIndex   = 10;
			}
			// Cancel is disabled during the run too, so the dialog cannot be closed from its
			// buttons while the worker is busy.
			this.xpButtonCancel.Enabled         = bEnable;
			this.xpButtonOk.Enabled             = bEnable;
			this.xpButtonRedo.Enabled           = bEnable;
			this.xpButtonRevert.Enabled         = bEnable;
			this.xpButtonRotate.Enabled         = bEnable;
			this.xpButtonUndo.Enabled           = bEnable;
			this.xpButtonZoomFit.Enabled        = bEnable;
			this.xpButtonZoomIn.Enabled         = bEnable;
			this.xpButtonZoomOut.Enabled        = bEnable;
			this.comboBoxZoom.Enabled           = bEnable;
			this.checkBoxUseOriginal.Enabled    = bEnable;
			this.linkLabelUseOriginal.Enabled   = bEnable;
		}

		/// <summary>
		/// Sets Ok, Undo, Redo and Revert from the command history created in the constructor
		/// before the form is first shown.
		/// </summary>
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			// initialize the commands
			this.CheckUndoRedoStatus();
		}

		/// <summary>
		/// The progress controls are placed again after the layout because they depend on the new
		/// status bar panel widths.
		/// </summary>
		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			this.ResizeControls();
			this.InitProgressControls();
		}

		/// <summary>
		/// Runs for both Ok and Cancel, since both buttons close the form through their
		/// DialogResult. The bitmap is taken only when the close goes ahead, but the cleanup below
		/// runs either way.
		/// </summary>
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// extract the bitmap from it
			if ( !e.Cancel && this.AfterPage != null )
			{
				// Layer 0, object 0 is the photo image placed there when the page was built, so
				// the returned bitmap is whatever the shadow work left in that image.
				GraphicLayer glayer    = (GraphicLayer) AfterPage.GetLayerAt(0);
				// Bitmap.Clone makes a separate bitmap, so disposing the After page a few lines
				// below does not affect the copy handed back to the caller.
				GraphicImage gi        = (GraphicImage) glayer.GetObjectAt(0);
				// now get the bitmap out of it
				this.newBitmap = (Bitmap)gi.Bitmap.Clone();
			}
			
			// Pages are disposed through the fields and then nulled, not through the property
			// setters, so a later Dispose call or property access does not dispose them a second
			// time.
			if(this._afterPage != null)
			{
				// After this point the page properties return null.
				this._afterPage.Dispose();
				this._afterPage = null;
			}
			if (this._beforePage != null)
			{
				this._beforePage.Dispose();
				this._beforePage = null;
			}
			if (this._originalPage != null)
			{
				this._originalPage.Dispose();
				this._originalPage = null;
			}
			if (this._savedPage != null)
			{
				this._savedPage.Dispose();
				this._savedPage = null;
			}
			// The managers are disposed but the fields are not cleared, unlike the page fields
			// above.
			if (this.shadowManager != null)
			{
				this.shadowManager.Dispose();
			}
			if (this.commandManager != null)
			{
				this.commandManager.Dispose();
			}
			// The viewers are disposed here directly, and they were bound to pages that were just
			// disposed.
			if (this.photoViewerAfter != null)
			{
				this.photoViewerAfter.Dispose();
			}
			if (this.photoViewerBAAfter != null)
			{
				this.photoViewerBAAfter.Dispose();
			}
			if (this.photoViewerBABefore != null)
			{
				this.photoViewerBABefore.Dispose();
			}
			if (this.photoViewerBefore != null)
			{
				this.photoViewerBefore.Dispose();
			}
			if (this.photoViewerOriginal != null)
			{
				this.photoViewerOriginal.Dispose();
			}
		}

		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// All three splitters recompute the whole layout, including the equal halves of the Before
		/// and After tab.
		/// </summary>
		private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			this.ResizeControls();
		}

		private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			this.ResizeControls();
		}

		private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			this.ResizeControls();
		}

		/// <summary>
		/// The same button starts a shadow run or, while the base class reports a running thread,
		/// aborts it; a click never starts a second run.
		/// </summary>
		private void xpButtonAddShadow_Click(object sender, System.EventArgs e)
		{
			// check to see if the thread is running
			if ( base.IsThreadRunning )
			{
				base.AbortWork();
				return;
			}

			// BuildShadowParms returns null when a width or margin box does not hold an integer,
			// and this value goes to AddShadow unchanged.
			ShadowParms shParms = this.BuildShadowParms();

			// Nothing is written to the pages here; DoEnd records the result once the work
			// finishes.
			this.shadowManager.AddShadow(shParms);
		}

		/// <summary>
		/// All three color pickers share one ColorDialog, so each opens on the last color chosen in
		/// any of them.
		/// </summary>
		private void comboBoxShadowColor_Click(object sender, System.EventArgs e)
		{
			DialogResult result = colorDialogPhotoEdit.ShowDialog();
			if (result == DialogResult.OK)
			{
				comboBoxShadowColor.BackColor = colorDialogPhotoEdit.Color;
			}
		}

		private void comboBoxBorderColor_Click(object sender, System.EventArgs e)
		{
			DialogResult result = colorDialogPhotoEdit.ShowDialog();
			if (result == DialogResult.OK)
			{
				comboBoxBorderColor.BackColor = colorDialogPhotoEdit.Color;
			}
		}

		private void comboBoxBackColor_Click(object sender, System.EventArgs e)
		{
			DialogResult result = colorDialogPhotoEdit.ShowDialog();
			if (result == DialogResult.OK)
			{
				comboBoxBackColor.BackColor = colorDialogPhotoEdit.Color;
			}
		}

		/// <summary>
		/// Stores the title root that UpdateStatusText puts in front of the progress percentage.
		/// </summary>
		protected override void DoSetText(string text)
		{
			// The stored root is used in place of the form caption, and UpdateStatusText adds the
			// percentage to it.
			base.TitleRoot = text;
		}

		protected override void DoShowForm(object doc)
		{
		}

		protected override void DoShowPreview(object doc)
		{
		}

		/// <summary>
		/// The value is used as the new absolute progress position, just as in DoStepTo, not added
		/// to the current one. ProgressBar throws if the value lies outside its Minimum to Maximum
		/// range.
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
		/// The controls are shown and locked first, then the range is set, which also moves the bar
		/// to the minimum.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			this.DoBegin();
			this.DoSetRange(minimum, maximum);
		}
		/// <summary>
		/// While the worker runs, everything except the Add Shadow button is disabled; that
		/// button's label changes to Cancel and a second click aborts the work.
		/// </summary>
		protected override void DoBegin()
		{
			// Shows the progress controls over the status bar.
			this.xpButtonProgressCancel.Visible = true;
			this.progressBarEdit.Visible        = true;
			this.ResetButtonStates(false);
		}

		/// <summary>
		/// Setting Minimum before Maximum assumes the new minimum is not above the old maximum,
		/// since ProgressBar rejects a Minimum greater than its Maximum.
		/// </summary>
		protected override void DoSetRange(int minimum, int maximum)
		{
			this.progressBarEdit.Minimum        = minimum;
			this.progressBarEdit.Maximum        = maximum;
			// Starts the bar at the bottom of the new range, so a previous run's position does not
			// carry over.
			this.progressBarEdit.Value          = minimum;
		}

		/// <summary>
		/// Ends a run, whether it completed or was aborted, and puts the form back into its editing
		/// state.
		/// </summary>
		protected override void DoEnd()
		{
			// turn off the thread
			base.IsThreadRunning = false;

			// Toggle the 2 progress controls off
			this.progressBarEdit.Visible        = false;
			this.xpButtonProgressCancel.Visible = false;
			// Resetting the caption removes the percentage that UpdateStatusText added during the
			// run.
			this.Text                           = "Add Shadow";

			// The command is executed in the manager before SavedPage is replaced, so the history
			// holds the step before the saved state moves on.
			if ( base.EditCommand != null )
			{
				// The finished shadow is recorded here, after the worker ends, so that only
				// completed runs can be undone; an aborted run leaves EditCommand null.
				this.commandManager.ExecuteCommand(base.EditCommand);
				
				// now store the before & after states for the command, i.e. the same state
				this.SavedPage       = (GraphicPage)this.AfterPage.Clone();
			}
			
			// Buttons are enabled as a group first, and then CheckUndoRedoStatus turns off the
			// ones the history does not allow. The order matters; swapping the two calls would
			// leave every button enabled.
			this.ResetButtonStates(true);
			this.CheckUndoRedoStatus();

			// repaint the viewers in case user switches tabs
			this.panelBAAfter.Invalidate(true);
			// The Original and Before tabs are not repainted, because a shadow run changes only
			// the After page.
			this.panelAfter.Invalidate(true);
		}
		protected override void DoPreviewEnd()
		{
		}

		// update the status
		protected override void UpdateStatusText(int count)
		{
			// Gives a whole-number percentage of the full range. For example, with Minimum 0,
			// Maximum 200 and Value 50, it shows 50*100/200 = 25. If Minimum equals Maximum, this
			// divides by zero.
			this.Text          = base.TitleRoot + 
								 String.Format(" - {0}% complete",
												this.progressBarEdit.Value * 100 / 
												( this.progressBarEdit.Maximum - this.progressBarEdit.Minimum ) );
		}

		/// <summary>
		/// Undo hands back the command it stepped over, and its Page is used as the state to return
		/// to.
		/// </summary>
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// perform undo
			UndoableCommand cmd     = (UndoableCommand)this.commandManager.Undo();
			// Null means there was nothing to undo, and the pages and buttons are left as they
			// are.
			if ( cmd != null )
			{
				// possible undo operations - shadow
				if ( cmd is ShadowCommand || cmd is CropCommand )
				{
					// revert to previous state
					this.SavedPage = (GraphicPage)cmd.Page.Clone();         
				}

				// the 'After State' i.e. one for UI
				this.AfterPage = (GraphicPage)cmd.Page.Clone();

				// Repaints both After viewers, because the AfterPage setter has just given them
				// the restored page.
				this.CheckUndoRedoStatus();
				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// Mirrors Undo, except that a redone shadow step also puts its settings back on the panel.
		/// </summary>
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			UndoableCommand cmd     = (UndoableCommand)this.commandManager.Redo();
			// Only ShadowCommand updates SavedPage on redo; any other command type changes only
			// the After page.
			if ( cmd != null )
			{
				// possible redo operations - shadow
				if ( cmd is ShadowCommand )
				{
					// revert to previous state
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
					
					ShadowCommand shCmd = (ShadowCommand)cmd;
					// On redo, the shadow controls are restored from the settings that produced
					// that step, so another Add Shadow repeats them. Undo does not restore them.
					this.ResetShadowParms(shCmd.ShadowParms);
				}
				
				// the 'After State' i.e. one for UI
				this.AfterPage = (GraphicPage)cmd.Page.Clone();

				// Undo becomes available again and Redo stays on only while more undone steps
				// remain.
				this.CheckUndoRedoStatus();
				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
			}
		}

		private void xpButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			// zoom in all modes
			this.ZoomPhotoViewers(true);
		}

		private void xpButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			// zoom out all modes
			this.ZoomPhotoViewers(false);
		}

		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			// rotate all
			this.RotatePhotoViewers();
		}

		/// <summary>
		/// Setting SelectedIndex raises SelectedIndexChanged only when the index actually changes,
		/// so ViewZoom is also called directly to refit when Zoom Fit was already selected.
		/// </summary>
		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			// reset to zoom fit
			this.comboBoxZoom.SelectedIndex = (int)ZoomLevel.ZoomFit;
			this.ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			// revert to the original photo
			this.RevertPhotoViewers();
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// zoom accordingly
			this.ViewZoom();
		}

		/// <summary>
		/// Handles a selection made in the side-by-side After viewer; a deselection is not
		/// mirrored.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			// assign selected object to photoViewerAfter
			if ( e.Selected )
			{
				// A selection in either After viewer is mirrored in the other, because both show
				// the same page.
				this.photoViewerAfter.SelectObject(e.GraphicObject);
				// The other viewer is switched to the single-arrow mouse mode and the selection
				// tool to match the mirrored selection.
				this.photoViewerAfter.MouseMode   = MOUSE_MODE.ArrowSingle;
				this.photoViewerAfter.DrawingTool = DrawingTool.Selection;
				
				// repaint
				this.photoViewerAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			// assign selected object to photoViewerBAAfter
			if ( e.Selected )
			{
				this.photoViewerBAAfter.SelectObject(e.GraphicObject);
				this.photoViewerBAAfter.MouseMode = MOUSE_MODE.ArrowSingle;
				this.photoViewerBAAfter.DrawingTool = DrawingTool.Selection;
				
				// repaint
				this.photoViewerBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// After a move or resize in one After viewer, the other viewer recalculates its selection
		/// frame from the shared page and repaints; the three handlers below follow the same
		/// pattern.
		/// </summary>
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			// reset bounding box on the other
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			// reset bounding box on the other
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			// reset bounding box on the other
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			// reset bounding box on the other
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate(true);
		}

		/// <summary>
		/// Shows help text near the mouse pointer, for a resource id passed in by the link label
		/// handlers.
		/// </summary>
		private void ShowMessageBox( string id )
		{
			try 
			{
				// A new balloon is created on every click, and the help text is looked up by
				// resource id.
				this.tipBalloon = new TipBalloon();

				// A string lookup that fails throws, and the catch logs the error so no balloon
				// appears.
				this.tipBalloon.Message     = StringManager.GetString(id);

				// MousePosition is in screen coordinates, and PointToClient turns it into form
				// coordinates for placing the balloon.
				Point SP                    = new Point(Control.MousePosition.X,Control.MousePosition.Y);
				Point CP                    = this.PointToClient(SP);
				tipBalloon.setBalloonPosition(this,CP);

				// show the balloon
				tipBalloon.Show();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoShadowForm:ShowMessageBox - " + ex.ToString());
			}
		}

		#region Balloon
		/// <summary>
		/// Each link label handler in this region only picks the resource id for its balloon.
		/// </summary>
		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// show the balloon
			this.ShowMessageBox("IDS_EDIT_BRIGHTNESS");
		}

		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// show the balloon
			this.ShowMessageBox("IDS_EDIT_CONTRAST");
		}

		private void linkLabelSharpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// show the balloon
			this.ShowMessageBox("IDS_EDIT_SHARPEN");
		}

		private void linkLabelRed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ShowMessageBox("IDS_EDIT_GAMMARED");
		}

		private void linkLabelGreen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ShowMessageBox("IDS_EDIT_GAMMAGREEN");
		}

		private void linkLabelBlue_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ShowMessageBox("IDS_EDIT_GAMMABLUE");
		}

		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ShowMessageBox("IDS_EDIT_USEORIGINAL");
		}

		/// <summary>
		/// Switching between the original and the before image throws away all edits, like Revert,
		/// because the edit pages are rebuilt from the newly chosen source.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			// reset everything
			try
			{
				// The wait cursor covers the rebuild; the finally block puts the cursor back even
				// if an exception occurs.
				this.Cursor = Cursors.WaitCursor;
				// Changing the source rebuilds every page from the newly chosen image and discards
				// all edits and the undo history.
				useOriginal = checkBoxUseOriginal.Checked;
				// The comparison pane is switched before the rebuild so it shows the same source
				// image the new edit pages come from.
				photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				this.RevertPhotoViewers();
				// Ok is enabled even though nothing has been undone yet, so the user can accept
				// the newly chosen source as it is.
				xpButtonOk.Enabled = true;
			}
			catch (Exception){}
			finally
			{
				// Any exception inside the try is dropped without being logged, and only the
				// cursor is restored.
				this.Cursor = Cursors.Default;
			}
		}


		#endregion
		private void photoViewerBAAfter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void photoViewerAfter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		/// <summary>
		/// Stops the running work through the base class; DoEnd then hides this button again.
		/// </summary>
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			// kill the thread
			base.AbortWork();
		}

		/// <summary>
		/// HelpEventArgs gets the current mouse position, which is in screen coordinates, the same
		/// as for F1 help.
		/// </summary>
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			// The Help button goes through the same handler as F1, using the current mouse
			// position.
			this.PhotoShadowForm_HelpRequested(this, new HelpEventArgs(MousePosition));
		}

		/// <summary>
		/// Both F1 and the Help button open the same help topic for the shadow tool.
		/// </summary>
		private void PhotoShadowForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Utils.OnHelpRequested(this, hlpevent, "ImageShadowTool.htm" );
		}
		
		/// <summary>
		/// Every catch block in this form sends its message through here, prefixed with the name of
		/// the method that failed.
		/// </summary>
		private void LoggingError(string msg)
		{
			Utils.LogginError( msg );
		}


	}
}
