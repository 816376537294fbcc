/*
 * Lets the user apply an unsharp mask to a photo and compare the result with the source. The
 * constructor wraps the original bitmap, and an optional earlier version, in GraphicPage objects.
 * It then derives a saved page and an after page, each with the image on inactive layer 0 and an
 * empty active layer 1. Sharpen reads radius, amount and threshold from the numeric controls and
 * passes them through ImageParam to UnsharpenMaskManager. The ProgressForm hooks further down show
 * progress during the run; at the end they record EditCommand in commandManager and refresh
 * SavedPage. Undo and Redo copy a command's page back into both pages. Closing clones the result
 * bitmap from the after page and then releases every page, manager and viewer.
 */
#region	Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework;
using BrileTor.FilterManager;
using BrileTor.GraphicTools;
using BrileTor.ExtendedInterface;
using BrileTor.GraphicObjects;
using BrileTor.PhotoMessageBox;

#endregion

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// The class derives from ProgressForm, and the overridden Do hooks in the Overrides region are
	/// how a sharpen run reports its start, progress and end back to this form.
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoSharpenForm : BrileTor.ApplicationFramework.ProgressForm
	{
		#region Designer Declarations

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
		private XPButton xpButtonZoomFit;
		private XPButton xpButtonRedo;
		private XPButton xpButtonUndo;
		private XPButton xpButtonRevert;
		private System.Windows.Forms.ToolTip toolTipPhotoEdit;
		private System.Windows.Forms.Splitter splitterBeforeAfter;
		/// <summary>
		/// With the new modifier, references in this class resolve to this field, which the
		/// constructor creates and which holds the undo and redo history of sharpen commands.
		/// </summary>
		private new CommandManager commandManager;
		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		private System.Windows.Forms.ComboBox comboBoxZoom;
		/// <summary>
		/// The viewers come in two groups: Original and Before each show one source page, while
		/// After and BAAfter both show the single AfterPage instance. BABefore shows whichever
		/// source page useOriginal selects.
		/// </summary>
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		
		/// <summary>
		/// Each page is owned by this form. Its property setter disposes the page it replaces, and
		/// the Closing handler disposes whatever is left.
		/// </summary>
		private GraphicPage _originalPage	= null;
		private GraphicPage _beforePage		= null;
		private GraphicPage _afterPage		= null;
		/// <summary>
		/// Holds a clone of the after page taken after each completed edit, undo or redo. No viewer
		/// displays it.
		/// </summary>
		private GraphicPage _savedPage		= null;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		private BrileTor.ExtendedInterface.XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.LinkLabel linkLabelRadius;
		private System.Windows.Forms.LinkLabel linkLabelAmount;
		private System.Windows.Forms.LinkLabel linkLabelThreshold;
		private BrileTor.ExtendedInterface.XPButton xpButtonSharpen;
		private System.Windows.Forms.GroupBox groupBoxUnsharpMask;
		/// <summary>
		/// Each NumericUpDown is paired with a RangeTrackBar whose minimum marker carries the same
		/// value in integer units: radius in tenths, amount in hundredths, threshold unscaled. The
		/// ValueChanged and RangeChanging handlers copy the value in each direction.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudAmount;
		private System.Windows.Forms.NumericUpDown nudRadius;
		private System.Windows.Forms.NumericUpDown nudThreshold;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarThreshold;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarAmount;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarRadius;
        private System.Windows.Forms.GroupBox groupBoxRight;
		private BrileTor.ExtendedInterface.XPButton xpButtonHelp;
		private System.Windows.Forms.CheckBox checkBoxShowGrid;

		#endregion

		#region Field Declarations

		/// <summary>
		/// Values run 0 to 9 in the same order as the ten items added to comboBoxZoom. For example,
		/// index 4, the "50%" item, maps to Zoom_50.
		/// </summary>
		private enum ZoomLevel: int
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
		/// Replaced by a new balloon on every ShowMessageBox call, so only the most recent one is
		/// referenced.
		/// </summary>
		private BrileTor.PhotoMessageBox.TipBalloon	tipBalloon	= null;

		/// <summary>
		/// Receives the sharpened bitmap when the form closes, and can also be assigned through
		/// Result.
		/// </summary>
		private Bitmap		newBitmap	= null;
		/// <summary>
		/// Angle in degrees applied to every viewer. It starts from the constructor's rot and
		/// advances in RotatePhotoViewers.
		/// </summary>
		private float		rotation	= 0;

		/// <summary>
		/// True when edits start from the original page, false when they start from the earlier
		/// version. InitTabPages, InitializePhotoViewers and RevertPhotoViewers all branch on it,
		/// and the Use Original checkbox changes it.
		/// </summary>
		private bool useOriginal = true;

		/// <summary>
		/// Created on the first Sharpen click with this form as its owner, then reused for later
		/// runs.
		/// </summary>
		UnsharpenMaskManager						unsharpMaskanager	= null;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// original sets the size of the original page, before may be null, and rot is the starting
		/// angle for all viewers. If original is null, the Width read in InitializePhotoViewers
		/// throws; that exception is caught and logged, and no pages are built.
		/// </summary>
		public PhotoSharpenForm(Bitmap original, Bitmap before, int rot)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// A non-null earlier version turns on the Use Original option, which starts unchecked
			// so the earlier version is what gets sharpened.
			if(before!=null)
			{
				useOriginal = false;
				this.checkBoxUseOriginal.Visible = true;
				this.linkLabelUseOriginal.Visible = true;

				// Checked is already false by default, so this assignment raises no
				// CheckedChanged. As a result checkBoxUseOriginal_CheckedChanged does not run
				// RevertPhotoViewers before any page exists.
				checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				this.checkBoxUseOriginal.Visible = false;
				this.linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}

			// The tabs depend on useOriginal, so they must be built after it has been set above.
			InitTabPages();						// initializing tabPages

			// This first layout uses the designer sizes. The Resize handler runs ResizeControls
			// again once the form is maximized.
			ResizeControls();

			// The manager must exist before the checkbox can fire, because RevertPhotoViewers
			// clears it.
			commandManager		= new CommandManager();
			rotation			= rot;

			// The viewers take their rotation from the field, so rotation must be assigned first.
			InitializePhotoViewers(original, before);

			// Both controls are moved into the status bar so they can overlay its two panels. They
			// stay hidden until DoBegin shows them.
			xpButtonProgressCancel.Parent	= statusBarEditForm;
			progressBarEdit.Parent			= statusBarEditForm;
			xpButtonProgressCancel.Visible	= false;
			progressBarEdit.Visible			= false;

			// These ranges replace the designer values; the minimum marker is what carries the
			// parameter, and the median and maximum are pinned at the top of the scale.
			rangeTrackBarAmount.RangeMaximum = 500;
			rangeTrackBarAmount.RangeMedian = 500;
			rangeTrackBarAmount.RangeMinimum = 50;

			rangeTrackBarRadius.RangeMaximum = 1200;
			rangeTrackBarRadius.RangeMedian = 1200;
			rangeTrackBarRadius.RangeMinimum = 50;

			rangeTrackBarThreshold.RangeMaximum = 255;
			rangeTrackBarThreshold.RangeMedian = 255;
			rangeTrackBarThreshold.RangeMinimum = 0;
		
			InitProgressControls();
			// The defaults 0.5, 0 and 5 correspond to the marker values 50, 0 and 50 set above, in
			// hundredths, units and tenths respectively.
			InitImageParameters();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the image list and tooltip, which were created with it as their
				// container. The viewers and pages are released in the Closing handler instead.
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoSharpenForm));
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
			this.photoViewerOriginal = new PhotoViewer();
			this.tabPageAfter = new System.Windows.Forms.TabPage();
			this.panelAfter = new System.Windows.Forms.Panel();
			this.photoViewerAfter = new PhotoViewer();
			this.tabPageBefore = new System.Windows.Forms.TabPage();
			this.panelBefore = new System.Windows.Forms.Panel();
			this.photoViewerBefore = new PhotoViewer();
			this.tabPageBeforeAfter = new System.Windows.Forms.TabPage();
			this.groupBoxBeforeAfterRight = new System.Windows.Forms.GroupBox();
			this.panelBAAfter = new System.Windows.Forms.Panel();
			this.photoViewerBAAfter = new PhotoViewer();
			this.splitterBeforeAfter = new System.Windows.Forms.Splitter();
			this.groupBoxBeforeAfterLeft = new System.Windows.Forms.GroupBox();
			this.panelBABefore = new System.Windows.Forms.Panel();
			this.photoViewerBABefore = new PhotoViewer();
			this.splitterVertical = new System.Windows.Forms.Splitter();
			this.groupBoxUnsharpMask = new System.Windows.Forms.GroupBox();
			this.rangeTrackBarRadius = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.rangeTrackBarAmount = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.rangeTrackBarThreshold = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudThreshold = new System.Windows.Forms.NumericUpDown();
			this.xpButtonSharpen = new BrileTor.ExtendedInterface.XPButton();
			this.linkLabelAmount = new System.Windows.Forms.LinkLabel();
			this.linkLabelRadius = new System.Windows.Forms.LinkLabel();
			this.nudRadius = new System.Windows.Forms.NumericUpDown();
			this.linkLabelThreshold = new System.Windows.Forms.LinkLabel();
			this.nudAmount = new System.Windows.Forms.NumericUpDown();
			this.checkBoxShowGrid = new System.Windows.Forms.CheckBox();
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
			this.groupBoxUnsharpMask.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRadius)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAmount)).BeginInit();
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
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 13;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(320, 8);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 42;
			this.xpButtonHelp.Text = "&Help";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonProgressCancel.ImageIndex = 10;
			this.xpButtonProgressCancel.ImageList = this.imageListIcons;
			this.xpButtonProgressCancel.Location = new System.Drawing.Point(520, 48);
			this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
			this.xpButtonProgressCancel.Pressed = false;
			this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
			this.xpButtonProgressCancel.TabIndex = 16;
			this.xpButtonProgressCancel.Text = "Cancel";
			this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
			this.checkBoxUseOriginal.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonRevert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRevert.ImageIndex = 8;
			this.xpButtonRevert.ImageList = this.imageListIcons;
			this.xpButtonRevert.Location = new System.Drawing.Point(272, 32);
			this.xpButtonRevert.Name = "xpButtonRevert";
			this.xpButtonRevert.Pressed = false;
			this.xpButtonRevert.TabIndex = 6;
			this.xpButtonRevert.Text = "Re&vert";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRevert, "Revert photo to its original");
			this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonRevert.Click += new System.EventHandler(this.xpButtonRevert_Click);
			// 
			// xpButtonZoomFit
			// 
			this.xpButtonZoomFit.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomFit.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomFit.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonZoomFit.ImageIndex = 7;
			this.xpButtonZoomFit.ImageList = this.imageListIcons;
			this.xpButtonZoomFit.Location = new System.Drawing.Point(112, 31);
			this.xpButtonZoomFit.Name = "xpButtonZoomFit";
			this.xpButtonZoomFit.Pressed = false;
			this.xpButtonZoomFit.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomFit.TabIndex = 5;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomFit, "Fit To Page");
			this.xpButtonZoomFit.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonZoomFit.Click += new System.EventHandler(this.xpButtonZoomFit_Click);
			// 
			// xpButtonRotate
			// 
			this.xpButtonRotate.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRotate.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRotate.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonRotate.ImageIndex = 6;
			this.xpButtonRotate.ImageList = this.imageListIcons;
			this.xpButtonRotate.Location = new System.Drawing.Point(152, 31);
			this.xpButtonRotate.Name = "xpButtonRotate";
			this.xpButtonRotate.Pressed = false;
			this.xpButtonRotate.Size = new System.Drawing.Size(24, 24);
			this.xpButtonRotate.TabIndex = 4;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRotate, "Rotate Photo by 90 CW");
			this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonRotate.Click += new System.EventHandler(this.xpButtonRotate_Click);
			// 
			// xpButtonZoomOut
			// 
			this.xpButtonZoomOut.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomOut.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomOut.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonZoomOut.ImageIndex = 5;
			this.xpButtonZoomOut.ImageList = this.imageListIcons;
			this.xpButtonZoomOut.Location = new System.Drawing.Point(72, 31);
			this.xpButtonZoomOut.Name = "xpButtonZoomOut";
			this.xpButtonZoomOut.Pressed = false;
			this.xpButtonZoomOut.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomOut.TabIndex = 3;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomOut, "Zoom Out ");
			this.xpButtonZoomOut.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonZoomOut.Click += new System.EventHandler(this.xpButtonZoomOut_Click);
			// 
			// xpButtonZoomIn
			// 
			this.xpButtonZoomIn.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomIn.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomIn.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonZoomIn.ImageIndex = 4;
			this.xpButtonZoomIn.ImageList = this.imageListIcons;
			this.xpButtonZoomIn.Location = new System.Drawing.Point(32, 31);
			this.xpButtonZoomIn.Name = "xpButtonZoomIn";
			this.xpButtonZoomIn.Pressed = false;
			this.xpButtonZoomIn.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomIn.TabIndex = 2;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomIn, "Zoom In (Enlarge)");
			this.xpButtonZoomIn.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonZoomIn.Click += new System.EventHandler(this.xpButtonZoomIn_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 10;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(664, 32);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 1;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageIndex = 12;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(560, 32);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 0;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			// 
			// xpButtonRedo
			// 
			this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRedo.ImageIndex = 9;
			this.xpButtonRedo.ImageList = this.imageListIcons;
			this.xpButtonRedo.Location = new System.Drawing.Point(496, 8);
			this.xpButtonRedo.Name = "xpButtonRedo";
			this.xpButtonRedo.Pressed = false;
			this.xpButtonRedo.TabIndex = 3;
			this.xpButtonRedo.Text = "&Redo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
			this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
			// 
			// xpButtonUndo
			// 
			this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonUndo.ImageIndex = 8;
			this.xpButtonUndo.ImageList = this.imageListIcons;
			this.xpButtonUndo.Location = new System.Drawing.Point(400, 8);
			this.xpButtonUndo.Name = "xpButtonUndo";
			this.xpButtonUndo.Pressed = false;
			this.xpButtonUndo.TabIndex = 2;
			this.xpButtonUndo.Text = "&Undo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonUndo, "Undo last change");
			this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selection;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.SCROLL;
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
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selection;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.SCROLL;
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
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selection;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.SCROLL;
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
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selection;
			this.photoViewerBAAfter.KeepAspectRatio = false;
			this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.SCROLL;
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
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selection;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.SCROLL;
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
			// groupBoxUnsharpMask
			// 
			this.groupBoxUnsharpMask.Controls.Add(this.rangeTrackBarRadius);
			this.groupBoxUnsharpMask.Controls.Add(this.rangeTrackBarAmount);
			this.groupBoxUnsharpMask.Controls.Add(this.rangeTrackBarThreshold);
			this.groupBoxUnsharpMask.Controls.Add(this.nudThreshold);
			this.groupBoxUnsharpMask.Controls.Add(this.xpButtonSharpen);
			this.groupBoxUnsharpMask.Controls.Add(this.linkLabelAmount);
			this.groupBoxUnsharpMask.Controls.Add(this.linkLabelRadius);
			this.groupBoxUnsharpMask.Controls.Add(this.nudRadius);
			this.groupBoxUnsharpMask.Controls.Add(this.linkLabelThreshold);
			this.groupBoxUnsharpMask.Controls.Add(this.nudAmount);
			this.groupBoxUnsharpMask.Controls.Add(this.checkBoxShowGrid);
			this.groupBoxUnsharpMask.Location = new System.Drawing.Point(16, 32);
			this.groupBoxUnsharpMask.Name = "groupBoxUnsharpMask";
			this.groupBoxUnsharpMask.Size = new System.Drawing.Size(216, 344);
			this.groupBoxUnsharpMask.TabIndex = 40;
			this.groupBoxUnsharpMask.TabStop = false;
			this.groupBoxUnsharpMask.Text = "Unsharp Mask";
			// 
			// rangeTrackBarRadius
			// 
			this.rangeTrackBarRadius.DivisionNum = 20;
			this.rangeTrackBarRadius.HeightOfBar = 8;
			this.rangeTrackBarRadius.HeightOfMark = 24;
			this.rangeTrackBarRadius.HeightOfTick = 6;
			this.rangeTrackBarRadius.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarRadius.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarRadius.Location = new System.Drawing.Point(4, 48);
			this.rangeTrackBarRadius.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Two;
			this.rangeTrackBarRadius.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Rectangle;
			this.rangeTrackBarRadius.Name = "rangeTrackBarRadius";
			this.rangeTrackBarRadius.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarRadius.RangeMaximum = 1200;
			this.rangeTrackBarRadius.RangeMedian = 1200;
			this.rangeTrackBarRadius.RangeMinimum = 10;
			this.rangeTrackBarRadius.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarRadius.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarRadius.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarRadius.TabIndex = 42;
			this.rangeTrackBarRadius.TotalMaximum = 1200;
			this.rangeTrackBarRadius.TotalMinimum = 1;
			this.rangeTrackBarRadius.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRadius_RangeChanging);
			// 
			// rangeTrackBarAmount
			// 
			this.rangeTrackBarAmount.DivisionNum = 20;
			this.rangeTrackBarAmount.HeightOfBar = 8;
			this.rangeTrackBarAmount.HeightOfMark = 24;
			this.rangeTrackBarAmount.HeightOfTick = 6;
			this.rangeTrackBarAmount.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarAmount.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarAmount.Location = new System.Drawing.Point(4, 112);
			this.rangeTrackBarAmount.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Two;
			this.rangeTrackBarAmount.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Rectangle;
			this.rangeTrackBarAmount.Name = "rangeTrackBarAmount";
			this.rangeTrackBarAmount.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarAmount.RangeMaximum = 500;
			this.rangeTrackBarAmount.RangeMedian = 500;
			this.rangeTrackBarAmount.RangeMinimum = 10;
			this.rangeTrackBarAmount.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarAmount.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarAmount.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarAmount.TabIndex = 41;
			this.rangeTrackBarAmount.TotalMaximum = 500;
			this.rangeTrackBarAmount.TotalMinimum = 0;
			this.rangeTrackBarAmount.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarAmount_RangeChanging);
			// 
			// rangeTrackBarThreshold
			// 
			this.rangeTrackBarThreshold.DivisionNum = 20;
			this.rangeTrackBarThreshold.HeightOfBar = 8;
			this.rangeTrackBarThreshold.HeightOfMark = 24;
			this.rangeTrackBarThreshold.HeightOfTick = 6;
			this.rangeTrackBarThreshold.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarThreshold.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarThreshold.Location = new System.Drawing.Point(4, 176);
			this.rangeTrackBarThreshold.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Two;
			this.rangeTrackBarThreshold.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Rectangle;
			this.rangeTrackBarThreshold.Name = "rangeTrackBarThreshold";
			this.rangeTrackBarThreshold.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarThreshold.RangeMaximum = 255;
			this.rangeTrackBarThreshold.RangeMedian = 255;
			this.rangeTrackBarThreshold.RangeMinimum = 0;
			this.rangeTrackBarThreshold.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarThreshold.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarThreshold.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarThreshold.TabIndex = 40;
			this.rangeTrackBarThreshold.TotalMaximum = 255;
			this.rangeTrackBarThreshold.TotalMinimum = 0;
			this.rangeTrackBarThreshold.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarThreshold_RangeChanging);
			// 
			// nudThreshold
			// 
			this.nudThreshold.Location = new System.Drawing.Point(164, 176);
			this.nudThreshold.Maximum = new System.Decimal(new int[] {
																		 255,
																		 0,
																		 0,
																		 0});
			this.nudThreshold.Name = "nudThreshold";
			this.nudThreshold.Size = new System.Drawing.Size(48, 20);
			this.nudThreshold.TabIndex = 35;
			this.nudThreshold.ValueChanged += new System.EventHandler(this.nudThreshold_ValueChanged);
			// 
			// xpButtonSharpen
			// 
			this.xpButtonSharpen.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSharpen.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSharpen.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSharpen.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Opaque;
			this.xpButtonSharpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonSharpen.ImageIndex = 3;
			this.xpButtonSharpen.ImageList = this.imageListIcons;
			this.xpButtonSharpen.Location = new System.Drawing.Point(96, 256);
			this.xpButtonSharpen.Name = "xpButtonSharpen";
			this.xpButtonSharpen.Pressed = false;
			this.xpButtonSharpen.Size = new System.Drawing.Size(96, 23);
			this.xpButtonSharpen.TabIndex = 39;
			this.xpButtonSharpen.Text = "&Sharpen";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonSharpen, "Perform Unsharp Mask");
			this.xpButtonSharpen.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonSharpen.Click += new System.EventHandler(this.xpButtonSharpen_Click);
			// 
			// linkLabelAmount
			// 
			this.linkLabelAmount.Location = new System.Drawing.Point(16, 96);
			this.linkLabelAmount.Name = "linkLabelAmount";
			this.linkLabelAmount.Size = new System.Drawing.Size(100, 16);
			this.linkLabelAmount.TabIndex = 33;
			this.linkLabelAmount.TabStop = true;
			this.linkLabelAmount.Text = "Amount:";
			this.linkLabelAmount.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelRadius
			// 
			this.linkLabelRadius.Location = new System.Drawing.Point(16, 32);
			this.linkLabelRadius.Name = "linkLabelRadius";
			this.linkLabelRadius.Size = new System.Drawing.Size(100, 16);
			this.linkLabelRadius.TabIndex = 31;
			this.linkLabelRadius.TabStop = true;
			this.linkLabelRadius.Text = "Radius:";
			this.linkLabelRadius.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// nudRadius
			// 
			this.nudRadius.DecimalPlaces = 1;
			this.nudRadius.Increment = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		65536});
			this.nudRadius.Location = new System.Drawing.Point(164, 56);
			this.nudRadius.Maximum = new System.Decimal(new int[] {
																	  120,
																	  0,
																	  0,
																	  0});
			this.nudRadius.Minimum = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  65536});
			this.nudRadius.Name = "nudRadius";
			this.nudRadius.Size = new System.Drawing.Size(48, 20);
			this.nudRadius.TabIndex = 37;
			this.nudRadius.Value = new System.Decimal(new int[] {
																	5,
																	0,
																	0,
																	0});
			this.nudRadius.ValueChanged += new System.EventHandler(this.nudRadius_ValueChanged);
			// 
			// linkLabelThreshold
			// 
			this.linkLabelThreshold.Location = new System.Drawing.Point(16, 160);
			this.linkLabelThreshold.Name = "linkLabelThreshold";
			this.linkLabelThreshold.Size = new System.Drawing.Size(100, 16);
			this.linkLabelThreshold.TabIndex = 32;
			this.linkLabelThreshold.TabStop = true;
			this.linkLabelThreshold.Text = "Threshold:";
			this.linkLabelThreshold.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// nudAmount
			// 
			this.nudAmount.DecimalPlaces = 2;
			this.nudAmount.Increment = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		131072});
			this.nudAmount.Location = new System.Drawing.Point(164, 120);
			this.nudAmount.Maximum = new System.Decimal(new int[] {
																	  5,
																	  0,
																	  0,
																	  0});
			this.nudAmount.Name = "nudAmount";
			this.nudAmount.Size = new System.Drawing.Size(48, 20);
			this.nudAmount.TabIndex = 38;
			this.nudAmount.Value = new System.Decimal(new int[] {
																	5,
																	0,
																	0,
																	65536});
			this.nudAmount.ValueChanged += new System.EventHandler(this.nudAmount_ValueChanged);
			// 
			// checkBoxShowGrid
			// 
			this.checkBoxShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxShowGrid.Location = new System.Drawing.Point(16, 304);
			this.checkBoxShowGrid.Name = "checkBoxShowGrid";
			this.checkBoxShowGrid.Size = new System.Drawing.Size(80, 24);
			this.checkBoxShowGrid.TabIndex = 43;
			this.checkBoxShowGrid.Text = "Show Grid";
			this.checkBoxShowGrid.CheckedChanged += new System.EventHandler(this.checkBoxShowGrid_CheckedChanged);
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.groupBoxUnsharpMask);
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
			this.groupBoxRight.TabIndex = 9;
			this.groupBoxRight.TabStop = false;
			// 
			// PhotoSharpenForm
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
			this.Name = "PhotoSharpenForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sharpen";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoSharpenForm_HelpRequested);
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
			this.groupBoxUnsharpMask.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRadius)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAmount)).EndInit();
            this.groupBoxRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		/// <summary>
		/// The getter hands back the field itself. After the form closes, the caller therefore
		/// receives the clone made in PhotoEditForm_Closing.
		/// </summary>
		public Bitmap Result
		{
			set
			{
				// The setter disposes the bitmap it replaces, so a caller must not keep using an
				// earlier Result after assigning a new one.
				if ( newBitmap != null )
				{
					newBitmap.Dispose();
				}
				newBitmap = value;
			}
			get
			{
				return newBitmap;
			}
		}

		/// <summary>
		/// Because this is an override, reads through the base type also reach this page. Each
		/// assignment disposes the previous page, so the same instance must never also be held by
		/// AfterPage.
		/// </summary>
		public override GraphicPage SavedPage
		{
			set
			{
				if ( _savedPage != null )
				{
					_savedPage.Dispose();
				}
				_savedPage = value;
			}
			get
			{
				return _savedPage;
			}
		}

		public override GraphicPage AfterPage
		{
			set
			{
				if ( _afterPage != null )
				{
					_afterPage.Dispose();
				}
				_afterPage = value;
				// Both after viewers get the same instance. That is why selection, move and resize
				// events are mirrored between them in the handlers below.
				photoViewerAfter.SetPage(_afterPage);
				photoViewerBAAfter.SetPage(_afterPage);
			}
			get
			{
				return _afterPage;
			}
		}

		/// <summary>
		/// Assigned only when an earlier version was passed in, and otherwise stays null. The code
		/// here reads it only on paths where useOriginal is false.
		/// </summary>
		public GraphicPage BeforePage
		{
			set
			{
				if ( _beforePage != null )
				{
					_beforePage.Dispose();
				}
				_beforePage = value;
			}
			get
			{
				return _beforePage;
			}
		}

		/// <summary>
		/// Built once in InitializePhotoViewers. RevertPhotoViewers and the checkbox handler clone
		/// it or show it, but never replace it.
		/// </summary>
		public GraphicPage OriginalPage
		{
			set
			{
				if ( _originalPage != null )
				{
					_originalPage.Dispose();
				}
				_originalPage = value;
			}
			get
			{
				return _originalPage;
			}
		}
#endregion

		#region Public Methods
		private void InitImageParameters()
		{
			// The designer already sets these defaults, but setting them again here runs the
			// ValueChanged handlers, which moves the track bar markers into step.
			nudAmount.Value = new decimal(0.5);
			nudThreshold.Value = 0;
			nudRadius.Value = new decimal(5);
		}

		/// <summary>
		/// On an exception this returns null, and that null is then assigned to ImageParam.
		/// </summary>
		private UnsharpMaskParam BuildUnsharpMaskParam()
		{
			try
			{
				UnsharpMaskParam param = new UnsharpMaskParam();

				// With the defaults this gives amount 0.5, radius 5.0 and threshold 0.
				param.amount = (double)nudAmount.Value;
				param.radius = (double)nudRadius.Value;
				// The threshold is truncated to an int; nudThreshold has no decimal places, so
				// nothing is lost.
				param.threshold = (int)nudThreshold.Value;
				
				return param;
			}
			catch(Exception exc)
			{
				LoggingError("PhotoSharpenForm:BuildUnsharpMaskParam - " + exc.ToString());
			}
			return null;
		}

		/// <summary>
		/// The bar is sized to the progress panel's current width and the status bar height, so
		/// this runs again on every resize. With the designer values the bar is 656 wide and the
		/// cancel button sits at X = 3 + 656 = 659.
		/// </summary>
		private void InitProgressControls()
		{
			progressBarEdit.Width		= statusBarPanelProgress.Width;
			progressBarEdit.Height		= statusBarEditForm.Height;
			xpButtonProgressCancel.Height = statusBarEditForm.Height;
			progressBarEdit.Location = new Point(0, 0);
			// The cancel button sits just to the right of the progress panel, inside the status
			// bar it was reparented to.
			xpButtonProgressCancel.Location = new Point(statusBarEditForm.Location.X + statusBarPanelProgress.Width, 0);
		}

		private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
		{
			try
			{
				photoViewerOriginal.DisplayMode	= DisplayMode.STRETCH;
				photoViewerBABefore.DisplayMode	= DisplayMode.STRETCH;
				photoViewerAfter.DisplayMode	= DisplayMode.STRETCH;
				photoViewerBAAfter.DisplayMode	= DisplayMode.STRETCH;

				photoViewerOriginal.Rotation	= rotation;
				photoViewerBABefore.Rotation	= rotation;
				photoViewerAfter.Rotation		= rotation;
				photoViewerBAAfter.Rotation		= rotation;
			
				// Each page is sized to its bitmap, with the image as the only object on an
				// inactive layer 0. For example, a 640 by 480 bitmap gives a page rectangle of 640
				// by 480 starting at (0,0).
				GraphicPage gp = new GraphicPage(new RectangleF(new PointF(0, 0), new SizeF(originalImage.Width, originalImage.Height)));
				GraphicImage gi = new GraphicImage(originalImage);
                GraphicPage gp1 = null;
                GraphicImage gi1 = null;
				GraphicLayer gl = new GraphicLayer();
				GraphicPage savedPage=null;
				gl.IsActive = false;
				gl.AddObject(gi);
				gp.AddLayer(gl);
				OriginalPage = gp;
				photoViewerOriginal.Page = OriginalPage;
				// With no earlier version, the Before & After view compares against the original
				// page itself and the Before tab is never added.
				if( useOriginal == true )
				{
					photoViewerBABefore.Page = OriginalPage;
					// The saved page is a clone, so the layer added below never changes the page
					// shown in the original viewer.
					savedPage = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					gp1 = new GraphicPage(new RectangleF(new PointF(0, 0), new SizeF(beforeImage.Width, beforeImage.Height)));
					gi1 = new GraphicImage(beforeImage);
					gl = new GraphicLayer();
					gl.IsActive = false;
					gl.AddObject(gi1);
					gp1.AddLayer(gl);
					BeforePage = gp1;
					photoViewerBefore.Page = BeforePage;
					// photoViewerBefore is not part of the block above, so its stretch mode and
					// rotation are set here, and only when the Before tab exists.
					photoViewerBefore.DisplayMode = DisplayMode.STRETCH;
					photoViewerBefore.Rotation = rotation;
					photoViewerBABefore.Page = BeforePage;
					savedPage = (GraphicPage)BeforePage.Clone();
				}
				
				gl = new GraphicLayer();
				gl.IsActive = true;
				savedPage.AddLayer(gl);
				// Layer 0 holds the image and stays inactive; the new layer at index 1 is made
				// active so edits land above the image and leave the base layer untouched.
				savedPage.ActiveLayerNumber = 1;
				SavedPage= savedPage;
				// The after page starts as a copy of the saved page, so the two never share one
				// instance; the AfterPage setter disposes its old page and repoints both after
				// viewers.
				AfterPage = (GraphicPage)SavedPage.Clone();

			}
			catch(Exception exc)
			{
				LoggingError("PhotoSharpenForm:InitializePhotoViewers - " + exc.ToString());
			}
		}

		/// <summary>
		/// Rebuilds the saved and after pages from fresh clones of the source page that useOriginal
		/// selects. Each clone gets a new active layer 1 at index 1, and every viewer goes back to
		/// stretch mode.
		/// </summary>
		private void RevertPhotoViewers()
		{
			try
			{
				GraphicPage gp,gp1;
				if(useOriginal)
				{
					gp=(GraphicPage)OriginalPage.Clone();
					gp1=(GraphicPage)OriginalPage.Clone();
				}
				else
				{
					gp=(GraphicPage)BeforePage.Clone();
					gp1=(GraphicPage)BeforePage.Clone();
				}
				GraphicLayer gl = new GraphicLayer();
				gl.IsActive = true;
				gp.AddLayer(gl);
				gp.ActiveLayerNumber = 1;

				GraphicLayer gl1 = new GraphicLayer();
				gl1.IsActive = true;
				gp1.AddLayer(gl1);
				gp1.ActiveLayerNumber = 1;

				// Two separate clones are made so SavedPage and AfterPage never refer to the same
				// page; each setter disposes its previous value, and a shared instance would be
				// disposed twice.
				SavedPage = (GraphicPage)gp1;
				AfterPage = gp;

				photoViewerAfter.DisplayMode = DisplayMode.STRETCH;
				
				photoViewerBAAfter.DisplayMode = DisplayMode.STRETCH;
				photoViewerBABefore.DisplayMode = DisplayMode.STRETCH;
				photoViewerBefore.DisplayMode = DisplayMode.STRETCH;
				photoViewerOriginal.DisplayMode = DisplayMode.STRETCH;

				xpButtonOk.Enabled		= false;
				xpButtonRedo.Enabled	= false;
				xpButtonRevert.Enabled	= false;
				xpButtonUndo.Enabled	= false;
				// Reverting discards the whole undo history, which is why Ok, Undo, Redo and
				// Revert are all switched off before it.
				commandManager.Clear();
				// Only the tab in view is invalidated, but all five viewers already carry the new
				// display mode.
				RefreshActivePanels();
			}
			catch(Exception exc)
			{
				LoggingError("PhotoSharpenForm:RevertPhotoViewers - " + exc.ToString());
			}
		}

		private void ViewZoom()
		{
			try
			{
				// Every viewer is set to ZOOM first, so the percentage cases only need to set the
				// factor, while the named modes override the display mode.
				photoViewerAfter.DisplayMode = DisplayMode.ZOOM;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZOOM;
				photoViewerBABefore.DisplayMode = DisplayMode.ZOOM;
				photoViewerBefore.DisplayMode = DisplayMode.ZOOM;
				photoViewerOriginal.DisplayMode = DisplayMode.ZOOM;

				// The combo index is cast straight to ZoomLevel, so the item order in comboBoxZoom
				// must match the enum order. An index of -1, meaning nothing is selected, matches
				// no case and leaves every viewer in ZOOM mode with its current factor.
				switch((ZoomLevel)comboBoxZoom.SelectedIndex)
				{
					case ZoomLevel.ZoomFit:
						photoViewerAfter.DisplayMode = DisplayMode.STRETCH;
						photoViewerBAAfter.DisplayMode = DisplayMode.STRETCH;
						photoViewerBABefore.DisplayMode = DisplayMode.STRETCH;
						photoViewerBefore.DisplayMode = DisplayMode.STRETCH;
						photoViewerOriginal.DisplayMode = DisplayMode.STRETCH;
						break;

					case ZoomLevel.ActualSize:
						photoViewerAfter.DisplayMode = DisplayMode.ACTUAL;
						photoViewerBAAfter.DisplayMode = DisplayMode.ACTUAL;
						photoViewerBABefore.DisplayMode = DisplayMode.ACTUAL;
						photoViewerBefore.DisplayMode = DisplayMode.ACTUAL;
						photoViewerOriginal.DisplayMode = DisplayMode.ACTUAL;
						break;
				
					// The item labelled Stretch selects DisplayMode.NONE, while Zoom Fit selects
					// STRETCH.
					case ZoomLevel.Stretch:
						photoViewerAfter.DisplayMode = DisplayMode.NONE;
						photoViewerBAAfter.DisplayMode = DisplayMode.NONE;
						photoViewerBABefore.DisplayMode = DisplayMode.NONE;
						photoViewerBefore.DisplayMode = DisplayMode.NONE;
						photoViewerOriginal.DisplayMode = DisplayMode.NONE;
						break;

					// Each percentage item sets the factor to the percentage divided by 100; for
					// example, 150% gives 1.5 and 500% gives 5.0.
					case ZoomLevel.Zoom_25:
						photoViewerAfter.ZoomFactor = 0.25f;
						photoViewerBAAfter.ZoomFactor = 0.25f;
						photoViewerBABefore.ZoomFactor = 0.25f;
						photoViewerBefore.ZoomFactor = 0.25f;
						photoViewerOriginal.ZoomFactor = 0.25f;

						break;

					case ZoomLevel.Zoom_50:
						photoViewerAfter.ZoomFactor = 0.5f;
						photoViewerBAAfter.ZoomFactor = 0.5f;
						photoViewerBABefore.ZoomFactor = 0.5f;
						photoViewerBefore.ZoomFactor = 0.5f;
						photoViewerOriginal.ZoomFactor = 0.5f;
						break;
				
					case ZoomLevel.Zoom_100:
						photoViewerAfter.ZoomFactor = 1.0f;
						photoViewerBAAfter.ZoomFactor = 1.0f;
						photoViewerBABefore.ZoomFactor = 1.0f;
						photoViewerBefore.ZoomFactor = 1.0f;
						photoViewerOriginal.ZoomFactor = 1.0f;
						break;

					case ZoomLevel.Zoom_150:
						photoViewerAfter.ZoomFactor = 1.5f;
						photoViewerBAAfter.ZoomFactor = 1.5f;
						photoViewerBABefore.ZoomFactor = 1.5f;
						photoViewerBefore.ZoomFactor = 1.5f;
						photoViewerOriginal.ZoomFactor = 1.5f;
						break;
				
					case ZoomLevel.Zoom_200:
						photoViewerAfter.ZoomFactor = 2.0f;
						photoViewerBAAfter.ZoomFactor = 2.0f;
						photoViewerBABefore.ZoomFactor = 2.0f;
						photoViewerBefore.ZoomFactor = 2.0f;
						photoViewerOriginal.ZoomFactor = 2.0f;
						break;

					case ZoomLevel.Zoom_300:
						photoViewerAfter.ZoomFactor = 3.0f;
						photoViewerBAAfter.ZoomFactor = 3.0f;
						photoViewerBABefore.ZoomFactor = 3.0f;
						photoViewerBefore.ZoomFactor = 3.0f;
						photoViewerOriginal.ZoomFactor = 3.0f;
						break;
				
					case ZoomLevel.Zoom_500:
						photoViewerAfter.ZoomFactor = 5.0f;
						photoViewerBAAfter.ZoomFactor = 5.0f;
						photoViewerBABefore.ZoomFactor = 5.0f;
						photoViewerBefore.ZoomFactor = 5.0f;
						photoViewerOriginal.ZoomFactor = 5.0f;
						break;
				}
				RefreshActivePanels();
			}
			catch(Exception exc)
			{
				LoggingError("PhotoSharpenForm:ViewZoom - " + exc.ToString());
			}
		}

		private void ZoomPhotoViewers(bool bZoomIn)
		{
			try
			{
				photoViewerAfter.DisplayMode = DisplayMode.ZOOM;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZOOM;
				photoViewerBABefore.DisplayMode = DisplayMode.ZOOM;
				photoViewerBefore.DisplayMode = DisplayMode.ZOOM;
				photoViewerOriginal.DisplayMode = DisplayMode.ZOOM;

				// Each click moves 0.1 from the factor each viewer already holds. For example,
				// after choosing 50%, one zoom-in gives 0.6 everywhere.
				if (bZoomIn)
				{
					// All five viewers change by the same step so they stay at one scale; no lower
					// bound is applied, so repeated zoom-out can drive the factor to zero or
					// below.
					photoViewerAfter.ZoomFactor += 0.1F;
					photoViewerBAAfter.ZoomFactor += 0.1F;
					photoViewerBABefore.ZoomFactor += 0.1F;
					photoViewerBefore.ZoomFactor += 0.1F;
					photoViewerOriginal.ZoomFactor += 0.1F;
				}
				else
				{
					photoViewerAfter.ZoomFactor -= 0.1F;
					photoViewerBAAfter.ZoomFactor -= 0.1F;
					photoViewerBABefore.ZoomFactor -= 0.1F;
					photoViewerBefore.ZoomFactor -= 0.1F;
					photoViewerOriginal.ZoomFactor -= 0.1F;
				}
				RefreshActivePanels();
			}
			catch(Exception exc)
			{
				LoggingError("PhotoSharpenForm:ZoomPhotoViewers - " + exc.ToString());
			}
		}

		private void RotatePhotoViewers()
		{
			try
			{
				rotation += 90;
				// Rotation cycles 0, 90, 180, 270 and back to 0; a starting value passed in as rot
				// that is not a multiple of 90 keeps its offset.
				rotation %= 360;

				// The hidden Before viewer gets the angle too, so switching tabs shows the same
				// orientation.
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerBefore.Rotation = rotation;
				photoViewerOriginal.Rotation = rotation;

				RefreshActivePanels();
			}
			catch(Exception exc)
			{
				LoggingError("PhotoSharpenForm:RotatePhotoViewers - " + exc.ToString());
			}
		}

		private void RefreshActivePanels()
		{
			// Only the visible tab is repainted, because hidden viewers repaint themselves when
			// their tab is shown.
			if (tabControlEditPhoto.SelectedTab == tabPageAfter)
				tabPageAfter.Invalidate(true);
			else if (tabControlEditPhoto.SelectedTab == tabPageBefore)
				tabPageBefore.Invalidate(true);
			else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
				tabPageBeforeAfter.Invalidate(true);
			else if (tabControlEditPhoto.SelectedTab == tabPageOriginal)
				tabPageOriginal.Invalidate(true);
		}

		private void UpdatePreviewPans()
		{
			try
			{
				// This takes the same lock on the form that xpButtonSharpen_Click holds while it
				// starts a run. Passing true also invalidates every child control.
				lock(this)
				{
					this.Invalidate(true);
				}
			}
			catch(Exception exc)
			{
				LoggingError("PhotoSharpenForm:UpdatePreviewPans - " + exc.ToString());
			}
		}

		private void UpdatePreviewPans(Rectangle rect)
		{
			try
			{
				lock(this)
				{
					// rect is in the form's client coordinates, and only that area of the form and
					// its children is marked for repaint.
					this.Invalidate(rect, true);
				}
			}
			catch(Exception exc)
			{
				LoggingError("PhotoSharpenForm:UpdatePreviewPans2 - " + exc.ToString());
			}
		}

		private void InitTabPages()
		{
			this.SuspendLayout();

			// Clearing and re-adding lets the tab list follow useOriginal. With an earlier version
			// the order is Original, Before, After, Before & After; otherwise it is Original,
			// After, Before & After.
			tabControlEditPhoto.TabPages.Clear();
			tabControlEditPhoto.TabPages.Add(tabPageOriginal);
			// The Before tab is shown only when an earlier version was passed in, so the tab order
			// depends on that.
			if(useOriginal==false)
				tabControlEditPhoto.TabPages.Add(tabPageBefore);
			tabControlEditPhoto.TabPages.Add(tabPageAfter);
			tabControlEditPhoto.TabPages.Add(tabPageBeforeAfter);

			// The dialog opens on the Before & After tab; ViewZoom and the rotate and zoom buttons
			// update every viewer, including those on hidden tabs.
			tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;

			this.ResumeLayout();
		}

		private void ResizeControls()
		{
			// The bottom area is fixed at 100 pixels, and the left area takes the rest of the form
			// height.
			int tempHeight = this.Height - 100;

			groupBoxBottom.Height = 100;
			groupBoxLeft.Height = tempHeight;

			// The row is read from Cancel before Cancel moves, and Cancel's Y is never changed
			// here, so all five buttons stay on one row at the designer's Y of 32.
			int buttonTop = xpButtonCancel.Location.Y;
			// With the 768-pixel designer width, Help lands at 658, Cancel at 558, Ok at 458, Redo
			// at 358 and Undo at 258, each 100 pixels apart from Cancel leftward.
			xpButtonHelp.Location = new Point(groupBoxBottom.Width - 110, buttonTop);
			xpButtonCancel.Location = new Point(groupBoxBottom.Width - 165 - 45, buttonTop);
			xpButtonOk.Location = new Point(groupBoxBottom.Width - 220 - 90, buttonTop);
			xpButtonRedo.Location = new Point(groupBoxBottom.Width - 275 - 135, buttonTop);
			xpButtonUndo.Location = new Point(groupBoxBottom.Width - 330 - 180, buttonTop);

			// The Before & After area is split evenly; example: a width of 519 with the 30-pixel
			// splitter gives 244 pixels for each side.
			int dividenum = (tabControlEditPhoto.Width - splitterBeforeAfter.Width) / 2;
			groupBoxBeforeAfterLeft.Width = dividenum;
			groupBoxBeforeAfterRight.Width = dividenum;

		}

		private void CheckUndoRedoStatus()
		{
			xpButtonRedo.Enabled	= commandManager.Redoable;
			xpButtonUndo.Enabled	= commandManager.Undoable;
			// Ok and Revert depend on Undoable, so they stay off until at least one sharpen has
			// been applied.
			xpButtonOk.Enabled		= commandManager.Undoable;
			xpButtonRevert.Enabled	= commandManager.Undoable;
		}

		/// <summary>
		/// Passing true turns Ok, Undo, Redo and Revert on regardless of history. DoEnd therefore
		/// follows it with CheckUndoRedoStatus to set those four from the command manager.
		/// </summary>
		private void ResetButtonStates(bool bEnable)
		{
			xpButtonCancel.Enabled			= bEnable;
			xpButtonOk.Enabled				= bEnable;
			xpButtonRedo.Enabled			= bEnable;
			xpButtonRevert.Enabled			= bEnable;
			xpButtonRotate.Enabled			= bEnable;
			xpButtonUndo.Enabled			= bEnable;
			xpButtonZoomFit.Enabled			= bEnable;
			xpButtonZoomIn.Enabled			= bEnable;
			xpButtonZoomOut.Enabled			= bEnable;
			comboBoxZoom.Enabled			= bEnable;
			checkBoxUseOriginal.Enabled		= bEnable;
			linkLabelUseOriginal.Enabled	= bEnable;
		}

		#endregion

		#region Event Handlers

		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			// Runs before the form is first shown, so Ok, Undo, Redo and Revert start out matching
			// the fresh command manager.
			CheckUndoRedoStatus();

		}

		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			// The progress layout depends on the status bar panel width, which changes with the
			// form, so it is recomputed after the main layout.
			ResizeControls();
			InitProgressControls();
		}

		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A cancelled close keeps the dialog open, so no result is captured then; the pages
			// are still disposed further down.
			if ((!e.Cancel) && (AfterPage != null))
			{
				// Only layer 0 is read, so nothing drawn on the active layer 1 becomes part of the
				// result.
				GraphicLayer gl = AfterPage.GetLayerAt(0);
				GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
				// The result is cloned from the first object of layer 0 of the after page, so that
				// layer must always hold the GraphicImage; the clone is taken before the pages are
				// disposed below because the page owns the source bitmap.
				newBitmap = (Bitmap)gi.Bitmap.Clone();
			}

			// The fields are disposed and nulled directly rather than through the setters. Any
			// later read of AfterPage, BeforePage, OriginalPage or SavedPage therefore returns
			// null.
			if (_afterPage != null)
			{
				_afterPage.Dispose();
				_afterPage = null;
			}
			if (_beforePage != null)
			{
				_beforePage.Dispose();
				_beforePage = null;
			}
			if (_originalPage != null)
			{
				_originalPage.Dispose();
				_originalPage = null;
			}
			if (_savedPage != null)
			{
				_savedPage.Dispose();
				_savedPage = null;
			}
			if ( commandManager != null )
			{
				// This form owns the manager, so it is disposed here even when the dialog ends
				// with Cancel.
				commandManager.Dispose();
			}
			if ( unsharpMaskanager != null )
			{
				unsharpMaskanager.Dispose();
			}

			photoViewerAfter.Dispose();
			photoViewerBAAfter.Dispose();
			photoViewerBABefore.Dispose();
			photoViewerBefore.Dispose();
			photoViewerOriginal.Dispose();
		}

		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
		}

		private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}

		private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}

		/// <summary>
		/// ResizeControls sets both halves back to half the tab width, so a moved Before &amp;
		/// After splitter ends with the two sides equal again.
		/// </summary>
		private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}

		#endregion

		#region Overrides from ProgressForm

		protected override void DoSetText(string text)
		{
			// TitleRoot is the prefix UpdateStatusText puts before the percentage in the title
			// bar.
			TitleRoot = text;
		}

		protected override void DoShowForm(object doc)
		{
		}

		protected override void DoShowPreview(object doc)
		{
		}

		protected override void DoIncrement(int val)
		{
			// val is treated as an absolute position, the same as in DoStepTo. A value outside the
			// range set by DoSetRange makes ProgressBar throw ArgumentOutOfRangeException.
			progressBarEdit.Value = val;
			UpdateStatusText(val);
		}

		protected override void DoStepTo(int val)
		{
			progressBarEdit.Value = val;
			UpdateStatusText(val);
		}

		protected override void DoBegin(int minimum, int maximum)
		{
			// The controls are shown and the buttons disabled before the range is applied.
			DoBegin();
			DoSetRange(minimum, maximum);
		}

		protected override void DoBegin()
		{
			xpButtonProgressCancel.Visible	= true;
			progressBarEdit.Visible			= true;
			
			// All navigation and editing buttons stay disabled while the sharpen runs, so the
			// pages cannot be swapped under the worker; DoEnd enables them again.
			ResetButtonStates(false);
		}

		protected override void DoSetRange(int minimum, int maximum)
		{
			progressBarEdit.Minimum = minimum;
			progressBarEdit.Maximum = maximum;
			// Resetting to the minimum means a second run starts from an empty bar.
			progressBarEdit.Value = minimum;
		}

		protected override void DoEnd()
		{
			// The running flag is cleared first so that the button states restored below reflect
			// an idle form.
			IsThreadRunning					= false;

			progressBarEdit.Visible			= false;
			xpButtonProgressCancel.Visible	= false;
			// This replaces the percentage text left by UpdateStatusText with the plain title.
			this.Text						= "Sharpen";
			if (EditCommand != null)
			{
				commandManager.ExecuteCommand(EditCommand);
				// The saved page is refreshed only after the command runs, so it always mirrors
				// the after page of the last completed edit; a cancelled or failed run leaves
				// EditCommand null and changes nothing.
				SavedPage = (GraphicPage)AfterPage.Clone();
			}
			ResetButtonStates(true);
			CheckUndoRedoStatus();
			// Both after panels are repainted because they display AfterPage, which the recorded
			// command and its clone refer to.
			panelBAAfter.Invalidate(true);
			panelAfter.Invalidate(true);
		}

		protected override void DoPreviewEnd() {}

		protected override void UpdateStatusText( int count)
		{
			// The percentage divides by the span of the range; if Maximum equals Minimum this
			// divides by zero. Example: range 0 to 200 at value 50 shows "25% complete".
			this.Text = this.TitleRoot +
				String.Format(" - {0}% complete", progressBarEdit.Value * 100 / 
				(progressBarEdit.Maximum - progressBarEdit.Minimum));
		}

		#endregion
		
		#region UI Event Handlers
		private void xpButtonUndo_Click(object sender, EventArgs e)
		{
			UndoableCommand	cmd	= (UndoableCommand)commandManager.Undo();
			// A null return leaves the pages, buttons and viewers unchanged.
			if (cmd != null)
			{
				// Each page gets its own clone of the command's page, because the setters dispose
				// the pages they replace and the command must keep its page for later undo or
				// redo.
				SavedPage = (GraphicPage)cmd.Page.Clone();
				AfterPage = (GraphicPage)cmd.Page.Clone();
				CheckUndoRedoStatus();
				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}

		private void xpButtonRedo_Click(object sender, EventArgs e)
		{
			// This mirrors the undo path: the redone command's page is cloned separately into
			// SavedPage and AfterPage, so the command keeps its own copy.
			UndoableCommand	cmd	= (UndoableCommand)commandManager.Redo();
			if (cmd != null)
			{
				SavedPage = (GraphicPage)cmd.Page.Clone();
				AfterPage = (GraphicPage)cmd.Page.Clone();

				CheckUndoRedoStatus();
				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}

		private void xpButtonZoomIn_Click(object sender, EventArgs e)
		{
			ZoomPhotoViewers(true);
		}

		private void xpButtonZoomOut_Click(object sender, EventArgs e)
		{
			ZoomPhotoViewers(false);
		}

		private void xpButtonRotate_Click(object sender, EventArgs e)
		{
			RotatePhotoViewers();
		}

		private void xpButtonZoomFit_Click(object sender, EventArgs e)
		{
			// Setting the index already raises SelectedIndexChanged, which calls ViewZoom. The
			// explicit call covers the case where ZoomFit was already selected and no event fires.
			comboBoxZoom.SelectedIndex = (int)ZoomLevel.ZoomFit;
			ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, EventArgs e)
		{
			RevertPhotoViewers();
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}

		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected)
			{
				// Selection is mirrored between the two after viewers because both show the same
				// page; the handler on the other viewer mirrors it back.
				photoViewerAfter.SelectObject(e.GraphicObject);
				// Only a selection is mirrored, not a deselection. The other viewer switches to
				// move mode with the FreeHand tool.
				photoViewerAfter.MouseMode = MOUSE_MODE.MOVEOBJECT;
				photoViewerAfter.DrawingTool = DrawingTool.FreeHand;
				photoViewerAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected)
			{
				photoViewerBAAfter.SelectObject(e.GraphicObject);
				photoViewerBAAfter.MouseMode = MOUSE_MODE.MOVEOBJECT;
				photoViewerBAAfter.DrawingTool = DrawingTool.FreeHand;
				photoViewerBAAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			// Both viewers show the same AfterPage, so the other viewer only resets its selection
			// box and repaints.
			photoViewerBAAfter.ResetSelectionBoundBox();
			photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			photoViewerBAAfter.ResetSelectionBoundBox();
			photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			photoViewerAfter.ResetSelectionBoundBox();
			photoViewerAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			photoViewerAfter.ResetSelectionBoundBox();
			photoViewerAfter.Invalidate(true);
		}

		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			bool showGrid = checkBoxShowGrid.Checked;

			// The grid setting reaches only the two after viewers; the source viewers never show
			// it.
			photoViewerAfter.ShowGrid = showGrid;
			photoViewerBAAfter.ShowGrid = showGrid;
			photoViewerAfter.Invalidate();
			photoViewerBAAfter.Invalidate();
		}

		private void ShowMessageBox(string id)
		{
			try
			{
				// The message is looked up by id through StringManager. The balloon is placed at
				// the mouse position, converted from screen to form client coordinates.
				tipBalloon = new BrileTor.PhotoMessageBox.TipBalloon();
				tipBalloon.Message =  StringManager.GetString(id);
				Point mousePos = PointToClient(new Point(MousePosition.X, MousePosition.Y));
				tipBalloon.setBalloonPosition(this, mousePos);
				tipBalloon.Show();
			}
			catch(Exception exc)
			{
				LoggingError("PhotoSharpenForm:ShowMessageBox - " + exc.ToString());
			}
		}

		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_BRIGHTNESS");
		}

		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_CONTRAST");
		}

		private void linkLabelSharpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_SHARPEN");
		}

		private void linkLabelRed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMARED");
		}

		private void linkLabelGreen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMAGREEN");
		}

		private void linkLabelBlue_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMABLUE");
		}

		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Clicking the Use Original label only shows a tip. It does not toggle the checkbox.
			ShowMessageBox("IDS_EDIT_USEORIGINAL");
		}

		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor	= Cursors.WaitCursor;
				useOriginal = checkBoxUseOriginal.Checked;
				// The left side of Before & After switches to the chosen source, while the Before
				// tab keeps showing BeforePage either way.
				photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				// Changing the source rebuilds the after and saved pages from the chosen page and
				// clears all undo history.
				RevertPhotoViewers();
				// Ok is enabled after the revert, which had disabled it, so switching the source
				// alone can be confirmed.
				xpButtonOk.Enabled = true;
			}
			catch(Exception)
			{
			}
			finally
			{
				this.Cursor	= Cursors.Default;
			}

		}

		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			// AbortWork stops the run in progress. DoEnd then restores the buttons, and it records
			// a command only if EditCommand was set.
			AbortWork();
		}

		private void xpButtonSharpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock(this)
				{
					// The manager is created once and reused for later sharpen runs; it is
					// disposed when the form closes.
					if ( unsharpMaskanager == null )
					{
						unsharpMaskanager = new UnsharpenMaskManager(this);
					}
					UnsharpMaskParam param = BuildUnsharpMaskParam();
					// The parameters are handed over through the form's ImageParam before the run
					// starts, so they must be set first.
					ImageParam	= param;
					unsharpMaskanager.UnsharpMask();
				}
			}
			catch(Exception exc)
			{
				LoggingError("PhotoSharpenForm:xpButtonSharpen_Click - " + exc.ToString());
			}
		}

		private void nudRadius_ValueChanged(object sender, System.EventArgs e)
		{
			// The track bar stores the radius in tenths, so a radius of 5.0 becomes 50; its range
			// of 1 to 1200 matches nudRadius at 0.1 to 120.
			rangeTrackBarRadius.RangeMinimum = (int)(nudRadius.Value * 10m);
		}

		private void nudAmount_ValueChanged(object sender, System.EventArgs e)
		{
			// The track bar stores the amount in hundredths, so 0.5 becomes 50 and the maximum of
			// 5 becomes 500.
			rangeTrackBarAmount.RangeMinimum = (int)(nudAmount.Value * 100m);
		}

		private void nudThreshold_ValueChanged(object sender, System.EventArgs e)
		{
			// The threshold has no decimal places, so the cast loses nothing; for example, 128
			// moves the marker to 128.
			rangeTrackBarThreshold.RangeMinimum = (int)nudThreshold.Value;
		}

		private void rangeTrackBarThreshold_RangeChanging(object sender, System.EventArgs e)
		{
			// The threshold uses the same 0 to 255 scale on both controls, so no conversion is
			// needed.
			nudThreshold.Value = (decimal)rangeTrackBarThreshold.RangeMinimum;
		}

		private void rangeTrackBarAmount_RangeChanging(object sender, System.EventArgs e)
		{
			// This converts back from hundredths, so 125 becomes 1.25; setting the value raises
			// nudAmount_ValueChanged, which writes the same minimum back.
			nudAmount.Value = (decimal)((double)rangeTrackBarAmount.RangeMinimum/100);
		}

		private void rangeTrackBarRadius_RangeChanging(object sender, System.EventArgs e)
		{
			// This converts back from tenths, so 37 becomes 3.7, matching the one decimal place of
			// nudRadius.
			nudRadius.Value = (decimal)((double)rangeTrackBarRadius.RangeMinimum/10);
		}

		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			// The Help button goes through the same handler as the F1 key, using the mouse
			// position.
			PhotoSharpenForm_HelpRequested(this, new HelpEventArgs(MousePosition));
		}

		private void PhotoSharpenForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// The topic name is fixed, so every help request from this form opens the same page.
			Utils.OnHelpRequested(this, hlpevent,"ImageSharpen.htm");
		}
		
		#endregion 
		#region Logging

		private void LoggingError(string msg)
		{
			// Every catch block here except the one in checkBoxUseOriginal_CheckedChanged routes
			// through this method. Each message is prefixed with the form and method name,
			// followed by the exception text.
			Utils.LogginError(msg);
		}
		#endregion
	}
}
