/*
 * Lets the user adjust the tonal levels of a photo while comparing the source, any earlier edit
 * and the result in tabbed viewers. The constructor builds the pages: the source and any earlier
 * edit each sit on one inactive image layer, and the saved and after pages are clones of the
 * starting page with an active layer added at index 1. Track bar, up-down and channel handlers
 * keep the markers and number boxes in step. They store per-channel black and white points in a
 * shared LevelParam, which the Adjust Level button passes to a level manager built with this form.
 * When a run ends, DoEnd adds its command to the undo history, rebuilds the histogram from the
 * after page and makes a clone of that page the new saved page; undo, redo and revert also replace
 * the after page through its property. Closing clones the result bitmap from the after page unless
 * the close is cancelled, then disposes the pages, managers, histogram and viewers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using BrileTor.PhotoMessageBox;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;
using BrileTor.GraphicFilters;
using BrileTor.FilterManager;
using ZedGraph;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Level adjustment dialog
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoLevelEditForm : BrileTor.ApplicationFramework.ProgressForm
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
		/// <summary>
		/// Preview rotation in degrees, copied into every viewer. Only the constructor and the
		/// rotate button change it, and it never touches the pages or their bitmaps.
		/// </summary>
		private float rotation = 0;
		private BrileTor.ExtendedInterface.XPButton xpButtonRedo;
		private BrileTor.ExtendedInterface.XPButton xpButtonUndo;
		private BrileTor.ExtendedInterface.XPButton xpButtonRevert;
		private System.Windows.Forms.ToolTip toolTipPhotoEdit;
		private System.Windows.Forms.Splitter splitterBeforeAfter;
		/// <summary>
		/// Undo and redo history. Entries come from DoEnd after a filter run. Undo and Redo hand
		/// back a command whose page becomes the new result.
		/// </summary>
		private BrileTor.ApplicationFramework.Documents.CommandManager commandManager;
		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		private System.Windows.Forms.ComboBox comboBoxZoom;
		/// <summary>
		/// Five viewers: Original, Before, After, and the two halves of Before &amp; After. The two
		/// result viewers always share AfterPage. The left half of Before &amp; After shows either
		/// the source or the earlier edit.
		/// </summary>
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		/// <summary>
		/// Pages owned by the form. Each property setter disposes the page it replaces, and Closing
		/// disposes all four, so none of them may be shared with code outside the form.
		/// </summary>
		private BrileTor.GraphicObjects.GraphicPage _originalPage = null;
		private BrileTor.GraphicObjects.GraphicPage _beforePage = null;
		private BrileTor.GraphicObjects.GraphicPage _afterPage = null;
		/// <summary>
		/// The page the next filter run starts from. DoEnd, undo and redo move it to the current
		/// result, and revert rebuilds it from the starting image.
		/// </summary>
		private BrileTor.GraphicObjects.GraphicPage _savedPage = null;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		private BrileTor.PhotoMessageBox.TipBalloon tipBalloon = null;
		/// <summary>
		/// True when edits start from the source bitmap, false when they start from the earlier
		/// edit. It decides which tabs exist and which page Revert clones.
		/// </summary>
		private bool useOriginal = true;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private BrileTor.ExtendedInterface.XPButton xpButtonProgressCancel;
		/// <summary>
		/// Both filter managers are created on the first click of their button and disposed in
		/// Closing.
		/// </summary>
		private BrileTor.FilterManager.AutoLevelManager autoLevelManager = null;
		private BrileTor.FilterManager.LevelManager levelManager = null;
		private System.Windows.Forms.GroupBox groupBoxRight;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.LinkLabel linkLabel3;
		private System.Windows.Forms.Panel panelLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownGamma;
		private System.Windows.Forms.NumericUpDown numericUpDownWhite;
		private System.Windows.Forms.NumericUpDown numericUpDownBlack;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarInput;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarOutput;
		/// <summary>
		/// Result bitmap handed back through Result. Closing fills it from the after page.
		/// </summary>
		private System.Drawing.Bitmap newBitmap = null;
		/// <summary>
		/// Per-channel level settings. Its arrays are indexed by the channel combo index, so each
		/// channel keeps its own black and white points.
		/// </summary>
		private LevelParam levelParms = null;
		/// <summary>
		/// Histogram of the image being edited. It is replaced after each finished run, undo and
		/// redo, and disposed in Closing.
		/// </summary>
		private Histogram _hist = null;
		private ZedGraph.ZedGraphControl zedGraphControlLevel;
		private System.Windows.Forms.ComboBox comboBoxChannel;
		private System.Windows.Forms.LinkLabel linkLabelChannel;
		/// <summary>
		/// Filled with 0..255 in the constructor and reused for every curve, so only the Y values
		/// are rebuilt when the channel or the image changes.
		/// </summary>
		private double[] xAxisValues = new double[256];
		private System.Windows.Forms.NumericUpDown numericUpDownOutputWhite;
		private System.Windows.Forms.NumericUpDown numericUpDownOutputBlack;
		private BrileTor.ExtendedInterface.XPButton xpButtonAdjustLevel;
		private BrileTor.ExtendedInterface.XPButton xpButtonAutoLevel;
		private BrileTor.ExtendedInterface.XPButton xpButtonHelp;
		public BrileTor.SystemFramework.ShadowParms shadowParms;

		/// <summary>
		/// Builds the dialog from the source bitmap and an optional earlier edit. When before is
		/// given, the earlier edit is the starting point and the "use original" check box lets the
		/// user switch back to the source. rot is the preview rotation in degrees.
		/// </summary>
		public PhotoLevelEditForm(Bitmap original, Bitmap before, int rot)
		{
			// Creates and wires all controls. Every control field used below is null until this
			// has run.
			InitializeComponent();
			if (before != null)
			{
				// The check box starts unchecked, so the earlier edit is what gets adjusted.
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				// The box is already unchecked from the designer, so assigning false raises no
				// CheckedChanged. The revert handler therefore does not run before the pages
				// exist.
				checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				checkBoxUseOriginal.Visible = false;
				linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}
			// Tab pages depend on useOriginal, so this must run after that flag is set.
			InitTabPages();
			// Places the bottom buttons and the Before & After halves for the initial size. Resize
			// and the splitters call it again later.
			ResizeControls();
			// Must exist before the user can act, because Revert, DoEnd, undo and redo all use it.
			this.commandManager = new CommandManager();
			// Set before the viewers are initialized, because InitializePhotoViewers copies this
			// value into every viewer.
			rotation = rot;
			InitializePhotoViewers(original, before);
			// to avoid displaying wrong styles for child controls
			xpButtonProgressCancel.Parent = statusBarEditForm;
			progressBarEdit.Parent = statusBarEditForm;
			// Hidden until DoBegin shows them for a filter run.
			xpButtonProgressCancel.Visible = false;
			progressBarEdit.Visible = false;
			// Sizes and places both controls inside the status bar now that it is their parent.
			InitProgressControls();
			// initialize level panel
			numericUpDownBlack.Value = 0;
			numericUpDownGamma.Value = (decimal)1.00;
			numericUpDownWhite.Value = 255;
			rangeTrackBarInput.RangeMinimum = 0;
			rangeTrackBarInput.RangeMaximum = 255;
			// Places the middle marker for gamma 1.0. With 0..255 that is position 127.
			rangeTrackBarInput.RangeMedian = CalcMedian(0, 255, 1.0);
			// The designer puts the output black marker at 3. These two lines move both output
			// markers to the ends of the full range.
			rangeTrackBarOutput.RangeMinimum = 0;
			rangeTrackBarOutput.RangeMaximum = 255;
			if (before == null)
			{
				// The histogram is taken from the image that will actually be edited: the earlier
				// edit if one was given, otherwise the source.
				_hist = new Histogram(original, 4); // HIST_VALUE_ALL
			}
			else
			{
				_hist = new Histogram(before, 4);
			}
			// Fills the values table that CreateHistogramCurve reads when the form loads.
			_hist.Calculate();
			// Fixed X values 0..255, one per tonal level, shared by every histogram curve.
			for (int i = 0; i < 256; i++)
			{
				xAxisValues[i] = i;
			}
			// Level filter parameters
			levelParms = new LevelParam();
		}

		/// <summary>
		/// Releases the designer container only. Pages, managers, the histogram and the viewers are
		/// released in the Closing handler instead.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout. It also wires every control event handled below, hides the gamma
		/// up-down, and puts all level controls on panelLevel inside the right group box.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoLevelEditForm));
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
			this.xpButtonUndo = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonRedo = new BrileTor.ExtendedInterface.XPButton();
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
			this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
			this.xpButtonAdjustLevel = new BrileTor.ExtendedInterface.XPButton();
			this.numericUpDownOutputWhite = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownOutputBlack = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownGamma = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownWhite = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownBlack = new System.Windows.Forms.NumericUpDown();
			this.xpButtonAutoLevel = new BrileTor.ExtendedInterface.XPButton();
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.panelLevel = new System.Windows.Forms.Panel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.rangeTrackBarInput = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.rangeTrackBarOutput = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.zedGraphControlLevel = new ZedGraph.ZedGraphControl();
			this.comboBoxChannel = new System.Windows.Forms.ComboBox();
			this.linkLabelChannel = new System.Windows.Forms.LinkLabel();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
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
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputWhite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputBlack)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGamma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlack)).BeginInit();
			this.groupBoxRight.SuspendLayout();
			this.panelLevel.SuspendLayout();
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
			this.groupBoxBottom.Controls.Add(this.xpButtonUndo);
			this.groupBoxBottom.Controls.Add(this.xpButtonRedo);
			this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBoxBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBottom.Location = new System.Drawing.Point(0, 570);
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
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 10;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(240, 8);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 16;
			this.xpButtonHelp.Text = "&Help";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonProgressCancel.ImageIndex = 2;
			this.xpButtonProgressCancel.ImageList = this.imageListIcons;
			this.xpButtonProgressCancel.Location = new System.Drawing.Point(512, 56);
			this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
			this.xpButtonProgressCancel.Pressed = false;
			this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
			this.xpButtonProgressCancel.TabIndex = 13;
			this.xpButtonProgressCancel.Text = "Cancel";
			this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonProgressCancel.Click += new System.EventHandler(this.xpButtonProgressCancel_Click);
			// 
			// progressBarEdit
			// 
			this.progressBarEdit.Location = new System.Drawing.Point(240, 64);
			this.progressBarEdit.Name = "progressBarEdit";
			this.progressBarEdit.TabIndex = 12;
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
			this.statusBarEditForm.TabIndex = 11;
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
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonRevert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRevert.ImageIndex = 5;
			this.xpButtonRevert.ImageList = this.imageListIcons;
			this.xpButtonRevert.Location = new System.Drawing.Point(272, 32);
			this.xpButtonRevert.Name = "xpButtonRevert";
			this.xpButtonRevert.Pressed = false;
			this.xpButtonRevert.TabIndex = 6;
			this.xpButtonRevert.Text = "Re&vert";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRevert, "Revert photo to its original");
			this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonRevert.Click += new System.EventHandler(this.xpButtonRevert_Click);
			// 
			// xpButtonZoomFit
			// 
			this.xpButtonZoomFit.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomFit.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomFit.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonZoomFit.ImageIndex = 7;
			this.xpButtonZoomFit.ImageList = this.imageListIcons;
			this.xpButtonZoomFit.Location = new System.Drawing.Point(112, 31);
			this.xpButtonZoomFit.Name = "xpButtonZoomFit";
			this.xpButtonZoomFit.Pressed = false;
			this.xpButtonZoomFit.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomFit.TabIndex = 5;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomFit, "Fit To Page");
			this.xpButtonZoomFit.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonZoomFit.Click += new System.EventHandler(this.xpButtonZoomFit_Click);
			// 
			// xpButtonRotate
			// 
			this.xpButtonRotate.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRotate.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRotate.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonRotate.ImageIndex = 6;
			this.xpButtonRotate.ImageList = this.imageListIcons;
			this.xpButtonRotate.Location = new System.Drawing.Point(152, 31);
			this.xpButtonRotate.Name = "xpButtonRotate";
			this.xpButtonRotate.Pressed = false;
			this.xpButtonRotate.Size = new System.Drawing.Size(24, 24);
			this.xpButtonRotate.TabIndex = 4;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRotate, "Rotate Photo by 90 CW");
			this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonRotate.Click += new System.EventHandler(this.xpButtonRotate_Click);
			// 
			// xpButtonZoomOut
			// 
			this.xpButtonZoomOut.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomOut.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomOut.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonZoomOut.ImageIndex = 1;
			this.xpButtonZoomOut.ImageList = this.imageListIcons;
			this.xpButtonZoomOut.Location = new System.Drawing.Point(72, 31);
			this.xpButtonZoomOut.Name = "xpButtonZoomOut";
			this.xpButtonZoomOut.Pressed = false;
			this.xpButtonZoomOut.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomOut.TabIndex = 3;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomOut, "Zoom Out ");
			this.xpButtonZoomOut.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonZoomOut.Click += new System.EventHandler(this.xpButtonZoomOut_Click);
			// 
			// xpButtonZoomIn
			// 
			this.xpButtonZoomIn.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomIn.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomIn.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonZoomIn.ImageIndex = 0;
			this.xpButtonZoomIn.ImageList = this.imageListIcons;
			this.xpButtonZoomIn.Location = new System.Drawing.Point(32, 31);
			this.xpButtonZoomIn.Name = "xpButtonZoomIn";
			this.xpButtonZoomIn.Pressed = false;
			this.xpButtonZoomIn.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomIn.TabIndex = 2;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomIn, "Zoom In (Enlarge)");
			this.xpButtonZoomIn.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonZoomIn.Click += new System.EventHandler(this.xpButtonZoomIn_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 2;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(664, 32);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 1;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageIndex = 3;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(560, 32);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 0;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			// 
			// xpButtonUndo
			// 
			this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonUndo.ImageIndex = 5;
			this.xpButtonUndo.ImageList = this.imageListIcons;
			this.xpButtonUndo.Location = new System.Drawing.Point(336, 8);
			this.xpButtonUndo.Name = "xpButtonUndo";
			this.xpButtonUndo.Pressed = false;
			this.xpButtonUndo.TabIndex = 2;
			this.xpButtonUndo.Text = "&Undo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonUndo, "Undo last change");
			this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonUndo.Click += new System.EventHandler(this.xpButtonUndo_Click);
			// 
			// xpButtonRedo
			// 
			this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRedo.ImageIndex = 4;
			this.xpButtonRedo.ImageList = this.imageListIcons;
			this.xpButtonRedo.Location = new System.Drawing.Point(432, 8);
			this.xpButtonRedo.Name = "xpButtonRedo";
			this.xpButtonRedo.Pressed = false;
			this.xpButtonRedo.TabIndex = 3;
			this.xpButtonRedo.Text = "&Redo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
			this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
			// 
			// splitterHorizontal
			// 
			this.splitterHorizontal.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterHorizontal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterHorizontal.Location = new System.Drawing.Point(0, 567);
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
			this.groupBoxLeft.Size = new System.Drawing.Size(485, 567);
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
			this.tabControlEditPhoto.Size = new System.Drawing.Size(479, 548);
			this.tabControlEditPhoto.TabIndex = 0;
			// 
			// tabPageOriginal
			// 
			this.tabPageOriginal.Controls.Add(this.panelOriginal);
			this.tabPageOriginal.Location = new System.Drawing.Point(4, 22);
			this.tabPageOriginal.Name = "tabPageOriginal";
			this.tabPageOriginal.Size = new System.Drawing.Size(471, 522);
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
			this.panelOriginal.Size = new System.Drawing.Size(471, 522);
			this.panelOriginal.TabIndex = 1;
			// 
			// photoViewerOriginal
			// 
			this.photoViewerOriginal.AspectRatio = 1F;
			this.photoViewerOriginal.AutoScroll = true;
			this.photoViewerOriginal.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DO_NOTHING;
			this.photoViewerOriginal.mParent = this.panelOriginal;
			this.photoViewerOriginal.Name = "photoViewerOriginal";
			this.photoViewerOriginal.ObjectSelected = false;
			this.photoViewerOriginal.Page = null;
			this.photoViewerOriginal.Rotation = 0F;
			this.photoViewerOriginal.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerOriginal.ShowGrid = false;
			this.photoViewerOriginal.Size = new System.Drawing.Size(471, 522);
			this.photoViewerOriginal.TabIndex = 1;
			this.photoViewerOriginal.ZoomFactor = 1F;
			// 
			// tabPageAfter
			// 
			this.tabPageAfter.Controls.Add(this.panelAfter);
			this.tabPageAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageAfter.Name = "tabPageAfter";
			this.tabPageAfter.Size = new System.Drawing.Size(471, 522);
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
			this.panelAfter.Size = new System.Drawing.Size(471, 522);
			this.panelAfter.TabIndex = 1;
			// 
			// photoViewerAfter
			// 
			this.photoViewerAfter.AspectRatio = 1F;
			this.photoViewerAfter.AutoScroll = true;
			this.photoViewerAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DO_NOTHING;
			this.photoViewerAfter.mParent = this.panelAfter;
			this.photoViewerAfter.Name = "photoViewerAfter";
			this.photoViewerAfter.ObjectSelected = false;
			this.photoViewerAfter.Page = null;
			this.photoViewerAfter.Rotation = 0F;
			this.photoViewerAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerAfter.ShowGrid = false;
			this.photoViewerAfter.Size = new System.Drawing.Size(471, 522);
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
			this.tabPageBefore.Size = new System.Drawing.Size(471, 522);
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
			this.panelBefore.Size = new System.Drawing.Size(471, 522);
			this.panelBefore.TabIndex = 0;
			// 
			// photoViewerBefore
			// 
			this.photoViewerBefore.AspectRatio = 1F;
			this.photoViewerBefore.AutoScroll = true;
			this.photoViewerBefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DO_NOTHING;
			this.photoViewerBefore.mParent = this.panelBefore;
			this.photoViewerBefore.Name = "photoViewerBefore";
			this.photoViewerBefore.ObjectSelected = false;
			this.photoViewerBefore.Page = null;
			this.photoViewerBefore.Rotation = 0F;
			this.photoViewerBefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBefore.ShowGrid = false;
			this.photoViewerBefore.Size = new System.Drawing.Size(471, 522);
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
			this.tabPageBeforeAfter.Size = new System.Drawing.Size(471, 522);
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
			this.groupBoxBeforeAfterRight.Size = new System.Drawing.Size(257, 522);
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
			this.panelBAAfter.Size = new System.Drawing.Size(251, 503);
			this.panelBAAfter.TabIndex = 1;
			// 
			// photoViewerBAAfter
			// 
			this.photoViewerBAAfter.AspectRatio = 1F;
			this.photoViewerBAAfter.AutoScroll = true;
			this.photoViewerBAAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBAAfter.KeepAspectRatio = false;
			this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DO_NOTHING;
			this.photoViewerBAAfter.mParent = this.panelBAAfter;
			this.photoViewerBAAfter.Name = "photoViewerBAAfter";
			this.photoViewerBAAfter.ObjectSelected = false;
			this.photoViewerBAAfter.Page = null;
			this.photoViewerBAAfter.Rotation = 0F;
			this.photoViewerBAAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBAAfter.ShowGrid = false;
			this.photoViewerBAAfter.Size = new System.Drawing.Size(251, 503);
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
			this.splitterBeforeAfter.Size = new System.Drawing.Size(30, 522);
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
			this.groupBoxBeforeAfterLeft.Size = new System.Drawing.Size(184, 522);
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
			this.panelBABefore.Size = new System.Drawing.Size(178, 503);
			this.panelBABefore.TabIndex = 0;
			// 
			// photoViewerBABefore
			// 
			this.photoViewerBABefore.AspectRatio = 1F;
			this.photoViewerBABefore.AutoScroll = true;
			this.photoViewerBABefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBABefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DO_NOTHING;
			this.photoViewerBABefore.mParent = this.panelBABefore;
			this.photoViewerBABefore.Name = "photoViewerBABefore";
			this.photoViewerBABefore.ObjectSelected = false;
			this.photoViewerBABefore.Page = null;
			this.photoViewerBABefore.Rotation = 0F;
			this.photoViewerBABefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBABefore.ShowGrid = false;
			this.photoViewerBABefore.Size = new System.Drawing.Size(178, 503);
			this.photoViewerBABefore.TabIndex = 1;
			this.photoViewerBABefore.ZoomFactor = 1F;
			// 
			// splitterVertical
			// 
			this.splitterVertical.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterVertical.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterVertical.Location = new System.Drawing.Point(485, 0);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(3, 567);
			this.splitterVertical.TabIndex = 8;
			this.splitterVertical.TabStop = false;
			this.splitterVertical.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterVertical_SplitterMoved);
			// 
			// xpButtonAdjustLevel
			// 
			this.xpButtonAdjustLevel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAdjustLevel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAdjustLevel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAdjustLevel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonAdjustLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAdjustLevel.ImageIndex = 9;
			this.xpButtonAdjustLevel.ImageList = this.imageListIcons;
			this.xpButtonAdjustLevel.Location = new System.Drawing.Point(152, 432);
			this.xpButtonAdjustLevel.Name = "xpButtonAdjustLevel";
			this.xpButtonAdjustLevel.Pressed = false;
			this.xpButtonAdjustLevel.Size = new System.Drawing.Size(96, 24);
			this.xpButtonAdjustLevel.TabIndex = 40;
			this.xpButtonAdjustLevel.Text = "Adjust &Level";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAdjustLevel, "Start adding shadow to the photo");
			this.xpButtonAdjustLevel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonAdjustLevel.Click += new System.EventHandler(this.xpButtonAdjustLevel_Click);
			// 
			// numericUpDownOutputWhite
			// 
			this.numericUpDownOutputWhite.Location = new System.Drawing.Point(200, 352);
			this.numericUpDownOutputWhite.Maximum = new System.Decimal(new int[] {
																					 255,
																					 0,
																					 0,
																					 0});
			this.numericUpDownOutputWhite.Name = "numericUpDownOutputWhite";
			this.numericUpDownOutputWhite.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownOutputWhite.TabIndex = 39;
			this.toolTipPhotoEdit.SetToolTip(this.numericUpDownOutputWhite, "Pick white point");
			this.numericUpDownOutputWhite.Value = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownOutputWhite.ValueChanged += new System.EventHandler(this.numericUpDownOutputWhite_ValueChanged);
			// 
			// numericUpDownOutputBlack
			// 
			this.numericUpDownOutputBlack.Location = new System.Drawing.Point(16, 352);
			this.numericUpDownOutputBlack.Maximum = new System.Decimal(new int[] {
																					 255,
																					 0,
																					 0,
																					 0});
			this.numericUpDownOutputBlack.Name = "numericUpDownOutputBlack";
			this.numericUpDownOutputBlack.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownOutputBlack.TabIndex = 38;
			this.toolTipPhotoEdit.SetToolTip(this.numericUpDownOutputBlack, "Pick black point");
			this.numericUpDownOutputBlack.ValueChanged += new System.EventHandler(this.numericUpDownOutputBlack_ValueChanged);
			// 
			// numericUpDownGamma
			// 
			this.numericUpDownGamma.DecimalPlaces = 2;
			this.numericUpDownGamma.Increment = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 131072});
			this.numericUpDownGamma.Location = new System.Drawing.Point(108, 264);
			this.numericUpDownGamma.Maximum = new System.Decimal(new int[] {
																			   10,
																			   0,
																			   0,
																			   0});
			this.numericUpDownGamma.Minimum = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   65536});
			this.numericUpDownGamma.Name = "numericUpDownGamma";
			this.numericUpDownGamma.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownGamma.TabIndex = 36;
			this.toolTipPhotoEdit.SetToolTip(this.numericUpDownGamma, "Gamma");
			this.numericUpDownGamma.Value = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			this.numericUpDownGamma.Visible = false;
			this.numericUpDownGamma.ValueChanged += new System.EventHandler(this.numericUpDownGamma_ValueChanged);
			// 
			// numericUpDownWhite
			// 
			this.numericUpDownWhite.Location = new System.Drawing.Point(200, 264);
			this.numericUpDownWhite.Maximum = new System.Decimal(new int[] {
																			   255,
																			   0,
																			   0,
																			   0});
			this.numericUpDownWhite.Name = "numericUpDownWhite";
			this.numericUpDownWhite.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownWhite.TabIndex = 33;
			this.toolTipPhotoEdit.SetToolTip(this.numericUpDownWhite, "Pick white point");
			this.numericUpDownWhite.Value = new System.Decimal(new int[] {
																			 255,
																			 0,
																			 0,
																			 0});
			this.numericUpDownWhite.ValueChanged += new System.EventHandler(this.numericUpDownWhite_ValueChanged);
			// 
			// numericUpDownBlack
			// 
			this.numericUpDownBlack.Location = new System.Drawing.Point(16, 264);
			this.numericUpDownBlack.Maximum = new System.Decimal(new int[] {
																			   255,
																			   0,
																			   0,
																			   0});
			this.numericUpDownBlack.Name = "numericUpDownBlack";
			this.numericUpDownBlack.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownBlack.TabIndex = 32;
			this.toolTipPhotoEdit.SetToolTip(this.numericUpDownBlack, "Pick black point");
			this.numericUpDownBlack.ValueChanged += new System.EventHandler(this.numericUpDownBlack_ValueChanged);
			// 
			// xpButtonAutoLevel
			// 
			this.xpButtonAutoLevel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoLevel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoLevel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoLevel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resource;
			this.xpButtonAutoLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAutoLevel.ImageIndex = 9;
			this.xpButtonAutoLevel.ImageList = this.imageListIcons;
			this.xpButtonAutoLevel.Location = new System.Drawing.Point(16, 432);
			this.xpButtonAutoLevel.Name = "xpButtonAutoLevel";
			this.xpButtonAutoLevel.Pressed = false;
			this.xpButtonAutoLevel.Size = new System.Drawing.Size(96, 24);
			this.xpButtonAutoLevel.TabIndex = 28;
			this.xpButtonAutoLevel.Text = "&Auto Level";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAutoLevel, "Start adding shadow to the photo");
			this.xpButtonAutoLevel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonAutoLevel.Click += new System.EventHandler(this.xpButtonAutoLevel_Click);
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.panelLevel);
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(488, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(280, 567);
			this.groupBoxRight.TabIndex = 17;
			this.groupBoxRight.TabStop = false;
			// 
			// panelLevel
			// 
			this.panelLevel.Controls.Add(this.xpButtonAdjustLevel);
			this.panelLevel.Controls.Add(this.numericUpDownOutputWhite);
			this.panelLevel.Controls.Add(this.numericUpDownOutputBlack);
			this.panelLevel.Controls.Add(this.linkLabel1);
			this.panelLevel.Controls.Add(this.numericUpDownGamma);
			this.panelLevel.Controls.Add(this.rangeTrackBarInput);
			this.panelLevel.Controls.Add(this.rangeTrackBarOutput);
			this.panelLevel.Controls.Add(this.numericUpDownWhite);
			this.panelLevel.Controls.Add(this.numericUpDownBlack);
			this.panelLevel.Controls.Add(this.zedGraphControlLevel);
			this.panelLevel.Controls.Add(this.comboBoxChannel);
			this.panelLevel.Controls.Add(this.linkLabelChannel);
			this.panelLevel.Controls.Add(this.linkLabel3);
			this.panelLevel.Controls.Add(this.xpButtonAutoLevel);
			this.panelLevel.Location = new System.Drawing.Point(8, 16);
			this.panelLevel.Name = "panelLevel";
			this.panelLevel.Size = new System.Drawing.Size(264, 496);
			this.panelLevel.TabIndex = 14;
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(8, 296);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(88, 23);
			this.linkLabel1.TabIndex = 37;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Output Levels:";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rangeTrackBarInput
			// 
			this.rangeTrackBarInput.DivisionNum = 20;
			this.rangeTrackBarInput.HeightOfBar = 8;
			this.rangeTrackBarInput.HeightOfMark = 24;
			this.rangeTrackBarInput.HeightOfTick = 6;
			this.rangeTrackBarInput.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarInput.LeftColor = System.Drawing.Color.Black;
			this.rangeTrackBarInput.Location = new System.Drawing.Point(8, 224);
			this.rangeTrackBarInput.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.TwoMarkers;
			this.rangeTrackBarInput.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.ArrowMarker;
			this.rangeTrackBarInput.Name = "rangeTrackBarInput";
			this.rangeTrackBarInput.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarInput.RangeMaximum = 255;
			this.rangeTrackBarInput.RangeMedian = 255;
			this.rangeTrackBarInput.RangeMinimum = 0;
			this.rangeTrackBarInput.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarInput.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.OnBottom;
			this.rangeTrackBarInput.Size = new System.Drawing.Size(248, 32);
			this.rangeTrackBarInput.TabIndex = 35;
			this.rangeTrackBarInput.TotalMaximum = 255;
			this.rangeTrackBarInput.TotalMinimum = 0;
			this.rangeTrackBarInput.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarInput_RangeChanging);
			this.rangeTrackBarInput.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarInput_RangeChanged);
			this.rangeTrackBarInput.MedianChanging += new BrileTor.ExtendedInterface.RangeTrackBar.MedianChangedEventHandler(this.rangeTrackBarInput_MedianChanging);
			this.rangeTrackBarInput.MedianChanged += new BrileTor.ExtendedInterface.RangeTrackBar.MedianChangedEventHandler(this.rangeTrackBarInput_MedianChanged);
			// 
			// rangeTrackBarOutput
			// 
			this.rangeTrackBarOutput.DivisionNum = 20;
			this.rangeTrackBarOutput.HeightOfBar = 8;
			this.rangeTrackBarOutput.HeightOfMark = 24;
			this.rangeTrackBarOutput.HeightOfTick = 6;
			this.rangeTrackBarOutput.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarOutput.LeftColor = System.Drawing.Color.Black;
			this.rangeTrackBarOutput.Location = new System.Drawing.Point(8, 312);
			this.rangeTrackBarOutput.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.TwoMarkers;
			this.rangeTrackBarOutput.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.ArrowMarker;
			this.rangeTrackBarOutput.Name = "rangeTrackBarOutput";
			this.rangeTrackBarOutput.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarOutput.RangeMaximum = 255;
			this.rangeTrackBarOutput.RangeMedian = 255;
			this.rangeTrackBarOutput.RangeMinimum = 3;
			this.rangeTrackBarOutput.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarOutput.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.OnBottom;
			this.rangeTrackBarOutput.Size = new System.Drawing.Size(248, 32);
			this.rangeTrackBarOutput.TabIndex = 34;
			this.rangeTrackBarOutput.TotalMaximum = 255;
			this.rangeTrackBarOutput.TotalMinimum = 0;
			this.rangeTrackBarOutput.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarOutput_RangeChanging);
			this.rangeTrackBarOutput.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarOutput_RangeChanged);
			// 
			// zedGraphControlLevel
			// 
			this.zedGraphControlLevel.IsShowPointValues = true;
			this.zedGraphControlLevel.Location = new System.Drawing.Point(8, 64);
			this.zedGraphControlLevel.Name = "zedGraphControlLevel";
			this.zedGraphControlLevel.PointValueFormat = "G";
			this.zedGraphControlLevel.Size = new System.Drawing.Size(248, 160);
			this.zedGraphControlLevel.TabIndex = 31;
			// 
			// comboBoxChannel
			// 
			this.comboBoxChannel.Items.AddRange(new object[] {
																 "Value",
																 "Red",
																 "Green",
																 "Blue"});
			this.comboBoxChannel.Location = new System.Drawing.Point(64, 8);
			this.comboBoxChannel.Name = "comboBoxChannel";
			this.comboBoxChannel.Size = new System.Drawing.Size(88, 21);
			this.comboBoxChannel.TabIndex = 30;
			this.comboBoxChannel.Text = "Value";
			this.comboBoxChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannel_SelectedIndexChanged);
			// 
			// linkLabelChannel
			// 
			this.linkLabelChannel.Location = new System.Drawing.Point(8, 8);
			this.linkLabelChannel.Name = "linkLabelChannel";
			this.linkLabelChannel.Size = new System.Drawing.Size(48, 23);
			this.linkLabelChannel.TabIndex = 29;
			this.linkLabelChannel.TabStop = true;
			this.linkLabelChannel.Text = "Channel";
			this.linkLabelChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// linkLabel3
			// 
			this.linkLabel3.Location = new System.Drawing.Point(8, 40);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(72, 23);
			this.linkLabel3.TabIndex = 7;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Text = "Input Levels:";
			this.linkLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PhotoLevelEditForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(768, 650);
			this.Controls.Add(this.groupBoxLeft);
			this.Controls.Add(this.splitterVertical);
			this.Controls.Add(this.groupBoxRight);
			this.Controls.Add(this.splitterHorizontal);
			this.Controls.Add(this.groupBoxBottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "PhotoLevelEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Level Adjustment";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoLevelEditForm_HelpRequested);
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
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputWhite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputBlack)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGamma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlack)).EndInit();
			this.groupBoxRight.ResumeLayout(false);
			this.panelLevel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Properties

		/// <summary>
		/// Get/Set newBitmap
		/// </summary>
		public System.Drawing.Bitmap Result
		{
			// The form keeps ownership of this bitmap. Assigning a new value disposes the previous
			// one, so a caller must not keep using an old reference after setting it.
			get { return this.newBitmap; }
			set
			{
				if(this.newBitmap != null)
				{
					this.newBitmap.Dispose();
				}
				this.newBitmap = value;                
			}
		}
		/// <summary>
		/// Overrides the base form's property, so code that reaches the form through its base type
		/// reads and replaces this same page.
		/// </summary>
		public override BrileTor.GraphicObjects.GraphicPage SavedPage
		{
			get{ return this._savedPage; }
			// Disposes the page being replaced. The assigned page becomes owned by the form, so
			// callers pass a clone rather than a page held elsewhere.
			set
			{
				if( this._savedPage != null )
				{
					this._savedPage.Dispose();
				}
				this._savedPage = value;
			}
		}
		public override BrileTor.GraphicObjects.GraphicPage AfterPage
		{
			get{ return this._afterPage; }
			// Disposes the page being replaced and rebinds both result viewers to the new page, so
			// the After tab and the right side of Before & After always show the same page.
			set
			{
				if( this._afterPage != null )
				{
					this._afterPage.Dispose();
				}
				this._afterPage = value;
				// setup destination viewer
				this.photoViewerAfter.SetPage( this._afterPage );
				this.photoViewerBAAfter.SetPage( this._afterPage );				
			}
		}
		/// <summary>
		/// Holds the earlier edit and is set only when one was passed in. Otherwise it stays null
		/// and the Before tab is not shown.
		/// </summary>
		public BrileTor.GraphicObjects.GraphicPage BeforePage
		{
			get{ return this._beforePage; }
			set
			{
				if( this._beforePage != null )
				{
					this._beforePage.Dispose();
				}
				this._beforePage = value;				
			}
		}
		/// <summary>
		/// Holds the source bitmap on a single inactive layer. It is shown on the Original tab, and
		/// Revert clones it when useOriginal is true.
		/// </summary>
		public BrileTor.GraphicObjects.GraphicPage OriginalPage
		{
			get{ return this._originalPage; }
			set
			{
				if( this._originalPage != null )
				{
					this._originalPage.Dispose();
				}
				this._originalPage = value;				
			}
		}

		#endregion

		/// <summary>
		/// Called after every finished level run and after each undo or redo, so the chart and the
		/// markers always describe the current result.
		/// </summary>
		private void RegenerateHistogram()
		{
			// Reset histogram values
			if (this._hist != null)
			{
				// The old histogram is released before a new one replaces it.
				this._hist.Dispose();
			}

			// Takes the first object of layer 0 as the image. Every page built in this form keeps
			// the bitmap there and puts the editable layer at index 1.
			GraphicLayer scrLayer = this.AfterPage.GetLayerAt(0);
			// The cast throws if anything other than an image sits first on layer 0.
			GraphicImage scrImage = (GraphicImage)scrLayer.GetObjectAt(0);
			// The histogram is rebuilt from the current result, so after each adjustment the curve
			// shows the adjusted image rather than the source.
			this._hist = new Histogram(scrImage.Bitmap, 4); // calc all
			this._hist.Calculate();
			// Draws the curve for whichever channel the combo currently shows.
			CreateHistogramCurve();
			// Markers and filter parameters go back to the full 0..255 range. The next adjustment
			// starts from the new image, not from the previous settings.
			this.rangeTrackBarInput.RangeMaximum = 255;
			this.rangeTrackBarInput.RangeMinimum = 0;
			this.rangeTrackBarOutput.RangeMaximum = 255;
			this.rangeTrackBarOutput.RangeMinimum = 0;
			// Reset filter parameters
			levelParms.Reset();
		}
		/// <summary>
		/// Draws one filled curve for the selected channel from the current histogram. It then
		/// rescales the chart so the tallest bin reaches the top.
		/// </summary>
		private void CreateHistogramCurve()
		{
			// The channel index selects a row of the histogram values: 0 is value, and 1 to 3 are
			// red, green and blue, in the same order as the channel combo items.
			int index = this.comboBoxChannel.SelectedIndex;
			Color color = Color.DarkGray;
			// Get values before draw symbol
			double maxHistValue = 0.0;
			double[] yAxisValues = new double[256];
			for (int i=0;i<256;i++)
			{
				yAxisValues[i] = this._hist.values[index,i];
				if (yAxisValues[i] > maxHistValue)
				{
					maxHistValue = yAxisValues[i];
				}
			}
			// set axis range
			this.zedGraphControlLevel.GraphPane.YAxis.Scale.Max = maxHistValue;
			// set color for histogram curve
			switch(this.comboBoxChannel.SelectedIndex)
			{
				case 1: // red
					color = Color.Red;
					break;
				case 2: // green
					color = Color.Green;
					break;
				case 3: // blue
					color = Color.Blue;
					break;
				default:
					break;
			}
			// Only one curve is ever shown, so the previous channel's curve is removed first.
			this.zedGraphControlLevel.GraphPane.CurveList.Clear();
			// The empty label keeps any legend entry for the curve free of text.
			LineItem myCurve = this.zedGraphControlLevel.GraphPane.AddCurve( "", 
				this.xAxisValues, yAxisValues, color, SymbolType.Circle );
			myCurve.Line.Width = 1.5F;
			// Gradient fill under the curve, from white to the channel colour at 90 degrees, so
			// the area reads as a histogram.
			myCurve.Line.Fill = new Fill( Color.White, color, 90F);
			myCurve.Line.IsSmooth = true;
			// A tension of 0.6 rounds the steps between neighbouring bins.
			myCurve.Line.SmoothTension = 0.6F;
			myCurve.Symbol.Fill = new Fill(Color.White);
			// Tiny white symbols keep the 256 points from cluttering the filled curve.
			myCurve.Symbol.Size = 1F;
			// AxisChange needs a Graphics object to measure the pane. It is released in the
			// finally block even if the layout throws.
			Graphics g = this.CreateGraphics();
			try
			{
				this.zedGraphControlLevel.GraphPane.AxisChange( g );
			}
			finally
			{
				if( g != null )
				{
					g.Dispose();
				}
			}
			this.zedGraphControlLevel.Invalidate( true );
		}
		/// <summary>
		/// Makes the graph pane fill the control's client area. It is called once, when the form
		/// loads.
		/// </summary>
		private void SetChartPaneSize()
		{
			Rectangle size = zedGraphControlLevel.ClientRectangle;
			this.zedGraphControlLevel.GraphPane.Rect = size;
		}
		/// <summary>
		/// Maps the input track bar's middle marker to a gamma value. The range is (max - min) / 2
		/// and the marker is measured from min. A marker below that half range gives a gamma above 1, rising to 11
		/// at mid 0. A marker above it gives a gamma below 1. For example, with min 0 and max 255
		/// the half range is 127.5. Mid 64 gives 1 + 10 * 63.5 / 127.5 ≈ 5.98, and mid 200 gives
		/// (255 - 200) / 127.5 ≈ 0.43.
		/// </summary>
		private double CalcGamma( int min, int max, int mid )
		{
			double range = max - min;
			// half of the span between min and max
			range /= 2.0;
			double gamma;
			if (mid - min == range)
			{
				gamma = 1;
			}
			if (mid - min < range)
			{
				// Example with min 0 and max 255: mid 10 gives 1 + 10 * 117.5 / 127.5 ≈ 10.2,
				// which the clamp lowers to 10. Every mid less than 12.75 above min therefore
				// shows gamma 10.
				gamma = 1.0 + 10.0 * (range - (mid - min)) / range;
			}
			else
			{
				// Measured from max, not from min, so a marker at max gives 0, and the clamp below
				// raises that to 0.1.
				gamma = (max - mid) / range;
			}			
			// Keeps the result inside the gamma up-down's own range of 0.1 to 10, so assigning it
			// to that control cannot go out of range.
			return Mathematics.Clamp( gamma, 0.1, 10 );
		}
		/// <summary>
		/// Inverse of CalcGamma. It turns a gamma back into a marker position on the input track
		/// bar, using the same half range (max - min) / 2. With min 0 and max 255, gamma 1 gives
		/// 127, gamma 5.98 gives about 64, and gamma 0.43 gives about 200. Integer truncation means
		/// a round trip through CalcGamma can move the marker by one step.
		/// </summary>
		private int CalcMedian( int min, int max, double gamma )
		{
			double range = max - min;
			// half of the span between min and max
			range /= 2.0;
			int mid;
			if (gamma == 1.0)
			{
				// With 0..255 the half range is 127.5, truncated to 127.
				mid = (int)(min + range);
			}
			else if (gamma > 1.0)
			{
				// Gamma 10 with 0..255 gives 127.5 - 9 * 12.75 = 12.75, truncated to 12. That is
				// the lowest position this branch gives within the up-down's range.
				mid = (int)(min + range - (gamma - 1) * range / 10.0);
			}
			else
			{
				// Gamma 0.1 with 0..255 gives 255 - 12.75 = 242.25, truncated to 242.
				mid = (int)(max - gamma * range);
			}			
			// Clamped to 0..255 because the track bar's total range is 0..255.
			return Mathematics.CLAMP0255( mid );
		}
		/// <summary>
		/// Called at construction and on every resize, after the progress bar and its cancel button
		/// have been reparented to the status bar, so the positions are relative to that bar.
		/// </summary>
		private void InitProgressControls()
		{
			// to initialize position of controls
			this.progressBarEdit.Width = this.statusBarPanelProgress.Width;
			this.progressBarEdit.Height = this.statusBarEditForm.Height;
			this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
			// Locate the controls on top of one of the status panel
			this.progressBarEdit.Location = new Point(0, 0);
			// The cancel button starts where the progress panel ends. With the designer sizes that
			// is 3 + 656 = 659 pixels from the bar's left edge, but the spring panel's width
			// changes with the form.
			this.xpButtonProgressCancel.Location = new Point(
				this.statusBarEditForm.Location.X + this.statusBarPanelProgress.Width, 0);
		}
	
		/// <summary>
		/// Builds the page set. The source goes on OriginalPage; the earlier edit, if used, goes on
		/// BeforePage. A clone of the starting page, given an extra active layer at index 1,
		/// becomes SavedPage, and a clone of that becomes AfterPage, which is the page that gets
		/// edited.
		/// </summary>
		private void InitializePhotoViewers(Bitmap originalImage,
			Bitmap beforeImage)
		{
			try
			{
				// set display mode
				this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
				// photoViewerBefore is set up only in the earlier-edit branch below, because its
				// tab exists only then.
				this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
				this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
				this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
				// set preview rotation
				this.photoViewerOriginal.Rotation = this.rotation;
				this.photoViewerBABefore.Rotation = this.rotation;
				this.photoViewerAfter.Rotation = this.rotation;
				this.photoViewerBAAfter.Rotation = this.rotation;
				// Page("Before") object is used for temporary data.
				GraphicPage scrOriginalPage = new GraphicPage( 
					new RectangleF( new PointF(0.0f, 0.0f), 
					new SizeF(originalImage.Width, originalImage.Height) ) );
				GraphicPage scrBeforePage;
				// Wraps the source bitmap. The page built above has the bitmap's pixel width and
				// height, so the image fills it from the origin.
				GraphicImage graphicImage = new GraphicImage( originalImage );
				GraphicLayer scrLayer = new GraphicLayer();
				// The image layer is inactive so the viewers do not let the bitmap itself be
				// selected or moved.
				scrLayer.IsActive = false;
				scrLayer.AddObject( graphicImage );
				scrOriginalPage.AddLayer( scrLayer );
				// Assigning through the property disposes any page held before. On first use there
				// is none.
				this.OriginalPage = scrOriginalPage;
				// update photo viewer
				this.photoViewerOriginal.Page = this.OriginalPage;
				// setup before photo
				if (this.useOriginal == true)
				{
					// The left half of Before & After shows the source page itself, not a copy.
					this.photoViewerBABefore.Page = this.OriginalPage;
					// A clone is used because SavedPage and AfterPage are disposed independently
					// of OriginalPage.
					scrBeforePage = (GraphicPage)this.OriginalPage.Clone();
				}
				else
				{
					// The earlier edit gets its own page built the same way: the size of its
					// bitmap, with one inactive image layer.
					scrBeforePage = new GraphicPage( 
						new RectangleF( new PointF(0.0f, 0.0f), 
						new SizeF(beforeImage.Width, beforeImage.Height) ) );
					graphicImage = new GraphicImage( beforeImage );
					scrLayer = new GraphicLayer();
					scrLayer.IsActive = false;
					scrLayer.AddObject( graphicImage );
					scrBeforePage.AddLayer( scrLayer );
					this.BeforePage = scrBeforePage;
					this.photoViewerBefore.Page = this.BeforePage;
					this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
					this.photoViewerBefore.Rotation = this.rotation;
					this.photoViewerBABefore.Page = this.BeforePage;
					scrBeforePage = (GraphicPage)this.BeforePage.Clone();
				}
				// setup destination viewer				
				scrLayer = new GraphicLayer();
				scrLayer.IsActive = true;
				scrBeforePage.AddLayer( scrLayer );
				// Layer 1 is the empty active layer added just above; layer 0 keeps the image.
				scrBeforePage.ActiveLayerNumber = 1;
				// This is the state the first filter run starts from.
				this.SavedPage = scrBeforePage;
				// AfterPage is a separate clone, so edits to it leave SavedPage unchanged.
				this.AfterPage = (GraphicPage)this.SavedPage.Clone();
			}
			catch(Exception ex)
			{
				// Errors are logged and not rethrown, so the constructor continues.
				this.LoggingError("PhotoLevelEditForm:InitializePhotoViewers - " + ex.ToString());
			}
		}
		/// <summary>
		/// Discards all edits. AfterPage and SavedPage are rebuilt from the current starting image
		/// (the source or the earlier edit, depending on useOriginal), the undo history is cleared,
		/// and the view returns to zoom fit.
		/// </summary>
		private void RevertPhotoViewers()
		{
			try
			{
				GraphicPage scrOriginalPage, scrBeforePage;
				if (this.useOriginal == true)
				{
					this.photoViewerBABefore.Page = this.OriginalPage;
					scrOriginalPage = (GraphicPage)this.OriginalPage.Clone();
					scrBeforePage = (GraphicPage)this.OriginalPage.Clone();
				}
				else
				{
					// Both names end up holding copies of the same starting image. SavedPage and
					// AfterPage each get their own clone so they can be disposed separately.
					this.photoViewerBABefore.Page = this.BeforePage;
					scrOriginalPage = (GraphicPage)this.BeforePage.Clone();
					scrBeforePage = (GraphicPage)this.BeforePage.Clone();
				}
				// setup destination viewer				
				GraphicLayer scrLayer = new GraphicLayer();
				scrLayer.IsActive = true;
				// Each clone gets its own new active layer, because the starting pages carry only
				// the image layer.
				scrOriginalPage.AddLayer( scrLayer );
				scrOriginalPage.ActiveLayerNumber = 1;
				// setup destination viewer				
				scrLayer = new GraphicLayer();
				scrLayer.IsActive = true;
				scrBeforePage.AddLayer( scrLayer );
				scrBeforePage.ActiveLayerNumber = 1;
				// update pages
				this.SavedPage = scrBeforePage;
				// Setting AfterPage disposes the edited page and rebinds both result viewers to
				// the fresh clone.
				this.AfterPage = scrOriginalPage;
				this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
				this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
				this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
				this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
				this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
				// reset buttons
				this.xpButtonOk.Enabled = false;
				this.xpButtonRedo.Enabled = false;
				this.xpButtonRevert.Enabled = false;
				this.xpButtonUndo.Enabled = false;
				// The history is emptied to match the disabled buttons above.
				// checkBoxUseOriginal_CheckedChanged turns OK back on after calling this.
				this.commandManager.Clear();
				this.RefreshActivePanels();
			}
			catch(Exception ex)
			{
				this.LoggingError("PhotoLevelEditForm:RevertPhotoViewers - " + ex.ToString());
			}
		}
		/// <summary>
		/// Applies the zoom combo choice to all five viewers. Every viewer is first set to ZoomBy.
		/// Fit, actual size and stretch then replace that mode, while the percentage entries only
		/// set a factor. The cast relies on ZoomLevel listing the combo items in the same order.
		/// </summary>
		private void ViewZoom()
		{
			try
			{
				this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomBy;
				this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomBy;
				this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomBy;
				this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomBy;
				this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomBy;
				// If the combo has no selected item its index is -1, which matches no case. All
				// viewers then stay in ZoomBy at their current factors.
				switch((ZoomLevel)this.comboBoxZoom.SelectedIndex)
				{
					case ZoomLevel.ZoomFit:
						this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
						this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
						this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
						this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
						this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
						break;
					case ZoomLevel.ActualSize:
						this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ActualSize;
						this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ActualSize;
						this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ActualSize;
						this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ActualSize;
						this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.ActualSize;
						break;
					case ZoomLevel.Stretch:
						this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
						this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
						this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
						this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
						this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
						break;
					// The percentage cases keep the ZoomBy mode set above and change only the
					// factor.
					case ZoomLevel.Zoom_25:
						this.photoViewerAfter.ZoomFactor = (float)0.25;
						this.photoViewerBAAfter.ZoomFactor = (float)0.25;
						this.photoViewerBABefore.ZoomFactor = (float)0.25;
						this.photoViewerBefore.ZoomFactor = (float)0.25;
						this.photoViewerOriginal.ZoomFactor = (float)0.25;
						break;
					case ZoomLevel.Zoom_50:
						this.photoViewerAfter.ZoomFactor = (float)0.5;
						this.photoViewerBAAfter.ZoomFactor = (float)0.5;
						this.photoViewerBABefore.ZoomFactor = (float)0.5;
						this.photoViewerBefore.ZoomFactor = (float)0.5;
						this.photoViewerOriginal.ZoomFactor = (float)0.5;
						break;
					case ZoomLevel.Zoom_100:
						this.photoViewerAfter.ZoomFactor = (float)1.0;
						this.photoViewerBAAfter.ZoomFactor = (float)1.0;
						this.photoViewerBABefore.ZoomFactor = (float)1.0;
						this.photoViewerBefore.ZoomFactor = (float)1.0;
						this.photoViewerOriginal.ZoomFactor = (float)1.0;
						break;
					case ZoomLevel.Zoom_150:
						this.photoViewerAfter.ZoomFactor = (float)1.5;
						this.photoViewerBAAfter.ZoomFactor = (float)1.5;
						this.photoViewerBABefore.ZoomFactor = (float)1.5;
						this.photoViewerBefore.ZoomFactor = (float)1.5;
						this.photoViewerOriginal.ZoomFactor = (float)1.5;
						break;
					case ZoomLevel.Zoom_200:
						this.photoViewerAfter.ZoomFactor = (float)2.0;
						this.photoViewerBAAfter.ZoomFactor = (float)2.0;
						this.photoViewerBABefore.ZoomFactor = (float)2.0;
						this.photoViewerBefore.ZoomFactor = (float)2.0;
						this.photoViewerOriginal.ZoomFactor = (float)2.0;
						break;
					case ZoomLevel.Zoom_300:
						this.photoViewerAfter.ZoomFactor = (float)3.0;
						this.photoViewerBAAfter.ZoomFactor = (float)3.0;
						this.photoViewerBABefore.ZoomFactor = (float)3.0;
						this.photoViewerBefore.ZoomFactor = (float)3.0;
						this.photoViewerOriginal.ZoomFactor = (float)3.0;
						break;
					case ZoomLevel.Zoom_500:
						this.photoViewerAfter.ZoomFactor = (float)5.0;
						this.photoViewerBAAfter.ZoomFactor = (float)5.0;
						this.photoViewerBABefore.ZoomFactor = (float)5.0;
						this.photoViewerBefore.ZoomFactor = (float)5.0;
						this.photoViewerOriginal.ZoomFactor = (float)5.0;
						break;
				}
				this.RefreshActivePanels();
			}
			catch(Exception ex)
			{
				this.LoggingError("PhotoLevelEditForm:ViewZoom - " + ex.ToString());
			}
		}
		/// <summary>
		/// Steps every viewer's zoom factor by 0.1 in ZoomBy mode. For example, 1.0 becomes 1.1
		/// when zooming in and 0.9 when zooming out.
		/// </summary>
		private void ZoomPhotoViewers( bool bZoomIn )
		{
			try
			{
				this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomBy;
				this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomBy;
				this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomBy;
				this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomBy;
				this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomBy;
				// All five viewers move by the same step, so every tab stays at the same scale.
				if( bZoomIn )
				{					
					this.photoViewerAfter.ZoomFactor += (float)0.1;
					this.photoViewerBAAfter.ZoomFactor += (float)0.1;
					this.photoViewerBABefore.ZoomFactor += (float)0.1;
					this.photoViewerBefore.ZoomFactor += (float)0.1;
					this.photoViewerOriginal.ZoomFactor += (float)0.1;
				}
				else
				{					
					this.photoViewerAfter.ZoomFactor -= (float)0.1;
					this.photoViewerBAAfter.ZoomFactor -= (float)0.1;
					this.photoViewerBABefore.ZoomFactor -= (float)0.1;
					this.photoViewerBefore.ZoomFactor -= (float)0.1;
					this.photoViewerOriginal.ZoomFactor -= (float)0.1;
				}
				this.RefreshActivePanels();
			}
			catch(Exception ex)
			{
				this.LoggingError("PhotoLevelEditForm:ZoomPhotoViewers - " + ex.ToString());
			}
		}
		private void RotatePhotoViewers()
		{
			try
			{
				// Turns 90 degrees clockwise per click and wraps, so 270 + 90 becomes 0.
				this.rotation += 90;
				// The constructor's angle is not reduced first, so a starting 450 becomes 540 and
				// then 180 here.
				this.rotation = this.rotation % 360;
				// Only the viewers' Rotation changes. The pages and bitmaps stay as they are.
				this.photoViewerAfter.Rotation = this.rotation;
				this.photoViewerBAAfter.Rotation = this.rotation;
				this.photoViewerBABefore.Rotation = this.rotation;
				this.photoViewerBefore.Rotation = this.rotation;
				this.photoViewerOriginal.Rotation = this.rotation;
				this.RefreshActivePanels();
			}
			catch(Exception ex)
			{
				this.LoggingError("PhotoLevelEditForm:RotatePhotoViewers - " + ex.ToString());
			}
		}
		/// <summary>
		/// Only the visible tab is repainted; hidden tabs repaint when they are selected.
		/// </summary>
		private void RefreshActivePanels()
		{
			// Invalidate active panels to update images
			if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
			{
				this.tabPageAfter.Invalidate( true );
			}
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBefore)
			{
				this.tabPageBefore.Invalidate( true );
			}
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
			{
				this.tabPageBeforeAfter.Invalidate( true );
			}
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageOriginal)
			{
				this.tabPageOriginal.Invalidate( true );
			}
		}


		#region Methods

		private void UpdatePreviewPans()
		{
			try
			{
				lock (this)
				{
					// invalidate whole form
					this.Invalidate( true );
				}
			}
			catch(Exception ex)
			{
				this.LoggingError("PhotoLevelEditForm:UpdatePreviewPans - " + ex.ToString());
			}
		}
		private void UpdatePreviewPans(Rectangle rect)
		{
			try
			{
				lock (this)
				{
					// update changes of pages and repaint form
					this.Invalidate( rect, true );
				}
			}
			catch(Exception ex)
			{
				this.LoggingError("PhotoLevelEditForm:UpdatePreviewPans2 - " + ex.ToString());
			}
		}


		#region Tab page methods

		/// <summary>
		/// The Before tab exists only when an earlier edit was passed in. The dialog opens on
		/// Before &amp; After.
		/// </summary>
		private void InitTabPages()
		{
			// Layout is suspended while the pages are removed and re-added, so the tab control
			// lays out once.
			SuspendLayout();
			// add tab pages
			// clear before
			this.tabControlEditPhoto.TabPages.Clear();
			// add pages in order
			this.tabControlEditPhoto.TabPages.Add( this.tabPageOriginal );
			// The resulting order is Original, Before when present, After, then Before & After.
			// The designer order is different.
			if (!this.useOriginal)
			{
				this.tabControlEditPhoto.TabPages.Add( this.tabPageBefore );
			}
			this.tabControlEditPhoto.TabPages.Add( this.tabPageAfter );
			this.tabControlEditPhoto.TabPages.Add( this.tabPageBeforeAfter );
			this.tabControlEditPhoto.SelectedTab = this.tabPageBeforeAfter;
			ResumeLayout();
		}

		#endregion
		
		/// <summary>
		/// Places the bottom buttons 100 pixels apart, measured from the right edge. Help is at
		/// width - 110, Cancel at width - 210, Ok at width - 310, Redo at width - 410 and Undo at
		/// width - 510. It also splits the Before &amp; After tab into two equal halves around the
		/// splitter.
		/// </summary>
		private void ResizeControls()
		{
			int y;
			// Fix left group height
			y = this.Height - 100;
			// The bottom group is kept at 100 pixels and the left group gets the rest of the form
			// height. With a height of 650, that is 550.
			this.groupBoxBottom.Height = 100;
			this.groupBoxLeft.Height = y;
			// set buttons
			y = this.xpButtonCancel.Location.Y;
			// All the repositioned buttons keep the Cancel button's current row.
			this.xpButtonHelp.Location = new Point(this.groupBoxBottom.Width - 110, y);
			this.xpButtonCancel.Location = new Point(this.groupBoxBottom.Width - 165 - 45, y);
			this.xpButtonOk.Location = new Point(this.groupBoxBottom.Width - 220 - 90, y);
			this.xpButtonRedo.Location = new Point(this.groupBoxBottom.Width - 275 - 135, y);
			this.xpButtonUndo.Location = new Point(this.groupBoxBottom.Width - 330 - 180, y);
			// Resize for before and after
			int w, halfWidth;
			// Example: a tab control 479 wide minus the 30-pixel splitter leaves 449, so each half
			// gets 224.
			w = this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width;
			halfWidth = w/2;
			this.groupBoxBeforeAfterLeft.Width = halfWidth;
			this.groupBoxBeforeAfterRight.Width = halfWidth;
		}
		/// <summary>
		/// OK and Revert follow Undoable. They are enabled only while there is at least one command
		/// that can be undone.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			this.xpButtonRedo.Enabled = this.commandManager.Redoable;
			this.xpButtonUndo.Enabled = this.commandManager.Undoable;
			this.xpButtonOk.Enabled = this.commandManager.Undoable;
			this.xpButtonRevert.Enabled = this.commandManager.Undoable;
		}
		/// <summary>
		/// Turned off while a filter runs in the background and back on when it ends, so the pages
		/// are not changed mid-run.
		/// </summary>
		private void ResetButtonStates( bool bEnable )
		{
			// The Auto Level and Adjust Level buttons, the channel combo, the track bars and the
			// level up-downs are not in this list, so they stay enabled during a run.
			this.xpButtonCancel.Enabled = bEnable;
			this.xpButtonOk.Enabled = bEnable;
			this.xpButtonRedo.Enabled = bEnable;
			this.xpButtonRevert.Enabled = bEnable;
			this.xpButtonRotate.Enabled = bEnable;
			this.xpButtonUndo.Enabled = bEnable;
			this.xpButtonZoomFit.Enabled = bEnable;
			this.xpButtonZoomIn.Enabled = bEnable;
			this.xpButtonZoomOut.Enabled = bEnable;
			this.comboBoxZoom.Enabled = bEnable;
			this.checkBoxUseOriginal.Enabled = bEnable;
			this.linkLabelUseOriginal.Enabled = bEnable;
		}

		#endregion

		#region Form event handlers

		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{			
			// The chart shows only the curve. Grids, axes and titles are hidden.
			this.zedGraphControlLevel.GraphPane.XAxis.MajorGrid.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.YAxis.MajorGrid.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.Y2Axis.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.XAxis.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.YAxis.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.Title.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.XAxis.Title.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.YAxis.Title.IsVisible = false;
			// The X scale is fixed at 0..255 to match xAxisValues. The Y maximum is set for each
			// curve.
			this.zedGraphControlLevel.GraphPane.XAxis.Scale.Min = 0.0;
			this.zedGraphControlLevel.GraphPane.XAxis.Scale.Max = 255;
			this.zedGraphControlLevel.GraphPane.YAxis.Scale.Min = 0.0;
			// The pane is sized before the first curve is drawn, so AxisChange lays out against
			// the real control size.
			SetChartPaneSize();
			CreateHistogramCurve();
			// With an empty history this disables OK, Undo, Redo and Revert until the first edit.
			CheckUndoRedoStatus();
			// The filter's channel follows the combo index, which uses the same order as
			// HistogramChannel.
			levelParms.channel = (HistogramChannel)this.comboBoxChannel.SelectedIndex;
		}
		/// <summary>
		/// Both layouts depend on the current form and status bar sizes, so both are redone on
		/// every resize.
		/// </summary>
		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			ResizeControls();
			InitProgressControls();
		}
		/// <summary>
		/// Copies the result bitmap before the pages are disposed, because that bitmap belongs to
		/// the AfterPage image. The copy is taken only when the close is not cancelled. The
		/// clean-up below runs in either case.
		/// </summary>
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// get result
			if (!e.Cancel)
			{
				// Without an after page, no result is taken and newBitmap stays as it was.
				if (this.AfterPage != null)
				{
					// save result
					GraphicLayer afterLayer = this.AfterPage.GetLayerAt( 0 );
					// The result is the image on layer 0, the same place RegenerateHistogram reads
					// from.
					GraphicImage imgObj = (GraphicImage)afterLayer.GetObjectAt( 0 );
					// Assigned to the field directly, so an earlier Result is not disposed here.
					this.newBitmap = (Bitmap)imgObj.Bitmap.Clone();
				}
			}
			// clean up
			if( this._afterPage != null )
			{
				this._afterPage.Dispose();
				this._afterPage = null;
			}
			if( this._beforePage != null )
			{
				this._beforePage.Dispose();
				this._beforePage = null;
			}
			if( this._originalPage != null )
			{
				this._originalPage.Dispose();
				this._originalPage = null;
			}
			if( this._savedPage != null )
			{
				this._savedPage.Dispose();
				this._savedPage = null;
			}
			// The managers and the history are disposed here, together with the pages they worked
			// on, rather than in Dispose.
			if( this.commandManager != null )
			{
				this.commandManager.Dispose();
			}
			if (this.autoLevelManager != null)
			{
				this.autoLevelManager.Dispose();
			}
			if (this.levelManager != null)
			{
				this.levelManager.Dispose();
			}
			// clean up
			this._hist.Dispose();
			// The viewers are released explicitly, after the pages they displayed.
			this.photoViewerAfter.Dispose();
			this.photoViewerBAAfter.Dispose();
			this.photoViewerBABefore.Dispose();
			this.photoViewerBefore.Dispose();
			this.photoViewerOriginal.Dispose();
		}
		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Control event handlers

		/// <summary>
		/// Every splitter move reruns the full layout, which also sets the Before &amp; After
		/// halves back to equal widths.
		/// </summary>
		private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}
		private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}
		private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();		
		}

		#endregion

		#region Abstract method overrides

		protected override void DoSetText(string text)
		{
			// TitleRoot becomes the prefix that UpdateStatusText puts before the percentage.
			this.TitleRoot = text;
		}
		protected override void DoShowForm(object doc)
		{
		}
		protected override void DoShowPreview(object doc)
		{
		}
		/// <summary>
		/// Progress callbacks from the background filter move the bar and update the title's
		/// percentage.
		/// </summary>
		protected override void DoIncrement(int val)
		{
			// val becomes the new bar position rather than being added to it, the same as in
			// DoStepTo.
			this.progressBarEdit.Value = val;
			this.UpdateStatusText( val );
		}
		protected override void DoStepTo(int val)
		{
			this.progressBarEdit.Value = val;
			this.UpdateStatusText( val );
		}
		protected override void DoBegin(int minimum, int maximum)
		{
			// The controls are shown and locked first, then DoSetRange puts the bar back at its
			// minimum.
			this.DoBegin();
			this.DoSetRange( minimum, maximum );
		}
		/// <summary>
		/// Shows the progress bar and its cancel button, and locks the other controls while work
		/// runs.
		/// </summary>
		protected override void DoBegin()
		{
			this.progressBarEdit.Visible = true;
			this.xpButtonProgressCancel.Visible = true;
			ResetButtonStates( false );
		}
		protected override void DoSetRange(int minimum, int maximum)
		{
			this.progressBarEdit.Minimum = minimum;
			this.progressBarEdit.Maximum = maximum;
			// The bar restarts empty for each run.
			this.progressBarEdit.Value = minimum;
		}
		/// <summary>
		/// Called when a filter run finishes. If the run produced a command, that command goes into
		/// the undo history, and the histogram is rebuilt from the new result. A clone of AfterPage
		/// becomes the new SavedPage, so the next run starts from this result.
		/// </summary>
		protected override void DoEnd()
		{
			// Marks the background run as finished before its result is taken in.
			this.IsThreadRunning = false;
			this.progressBarEdit.Visible = false;
			this.xpButtonProgressCancel.Visible = false;
			// to restore title
			this.Text = "Level Adjustment";
			if (this.EditCommand != null)
			{
				// add to commandManager for undo, redo
				this.commandManager.ExecuteCommand( this.EditCommand );
				// The histogram is read from the image on AfterPage, so it reflects whatever page
				// the run left there.
				this.RegenerateHistogram();
				// save before image
				this.SavedPage = (GraphicPage)this.AfterPage.Clone();
			}
			// All controls are enabled first, then CheckUndoRedoStatus narrows OK, Undo, Redo and
			// Revert to what the history allows. In the reverse order, all of them would stay
			// enabled.
			ResetButtonStates( true );
			this.CheckUndoRedoStatus();
			this.panelBAAfter.Invalidate( true );
			this.panelAfter.Invalidate( true );
		}
		protected override void DoPreviewEnd()
		{
		}
		/// <summary>
		/// Percentage of the bar range. For example, with a range of 0..200 and a value of 50 the
		/// title shows "50 * 100 / 200" = 25% complete.
		/// </summary>
		protected override void UpdateStatusText(int count)
		{
			this.Text = this.TitleRoot + 
				string.Format(" - {0}% complete", 
				(this.progressBarEdit.Value*100)/
				(this.progressBarEdit.Maximum - this.progressBarEdit.Minimum));
		}

		#endregion

		#region Button event handlers

		/// <summary>
		/// The page returned by the command is cloned, because AfterPage and SavedPage dispose
		/// whatever they are given. Only a level command also moves SavedPage.
		/// </summary>
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// Undo returns a command, or null. On null nothing changes.
			UndoableCommand undoCommand = (UndoableCommand)this.commandManager.Undo();
			if (undoCommand != null)
			{
				if (undoCommand is LevelCommand)
				{
					this.SavedPage = (GraphicPage)undoCommand.Page.Clone();
				}				
				this.AfterPage = (GraphicPage)undoCommand.Page.Clone();
				// The histogram and markers are rebuilt from the restored page, and the level
				// parameters are reset.
				this.RegenerateHistogram();
				this.CheckUndoRedoStatus();
				this.panelAfter.Invalidate( true );
				this.panelBAAfter.Invalidate( true );
			}
		}
		/// <summary>
		/// Mirrors undo: the redone command's page becomes the result, and SavedPage follows only
		/// for level commands.
		/// </summary>
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			// Redo returns null when there is nothing to redo, and then nothing changes.
			UndoableCommand undoCommand = (UndoableCommand)this.commandManager.Redo();
			if (undoCommand != null)
			{
				if (undoCommand is LevelCommand)
				{
					this.SavedPage = (GraphicPage)undoCommand.Page.Clone();
				}
				this.AfterPage = (GraphicPage)undoCommand.Page.Clone();
				this.RegenerateHistogram();
				this.CheckUndoRedoStatus();
				this.panelAfter.Invalidate( true );
				this.panelBAAfter.Invalidate( true );
			}
		}
		private void xpButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			this.ZoomPhotoViewers( true );
		}
		private void xpButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			this.ZoomPhotoViewers( false );
		}
		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			this.RotatePhotoViewers();
		}
		/// <summary>
		/// Setting the index raises SelectedIndexChanged, which already calls ViewZoom, so zoom fit
		/// is applied twice.
		/// </summary>
		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			// [0]Zoom Fit
			this.comboBoxZoom.SelectedIndex = 0;
			this.ViewZoom();
		}
		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			this.RevertPhotoViewers();
		}
		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also runs when the Zoom Fit button sets the index.
			ViewZoom();
		}

		#endregion	

		#region PhotoViewer event handlers

		/// <summary>
		/// Mirrors a selection made in the Before &amp; After result viewer into the After viewer,
		/// and switches that viewer to move-and-resize with the selection tool. Both viewers show
		/// the same page, so the same object ends up selected in each.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged( object sender, 
			SelectChangedArgs e)
		{
			// Only a new selection is passed across. Deselection is not mirrored.
			if (e.Selected == true)
			{
				this.photoViewerAfter.SelectObject( e.GraphicObject );
				this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOVE_RESIZE;
				this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectionTool;
				this.photoViewerAfter.Invalidate( true );
			}
		}
		/// <summary>
		/// The same mirroring in the other direction, from the After viewer to the Before &amp;
		/// After result viewer.
		/// </summary>
		private void photoViewerAfter_SelectedObjectChanged( object sender, 
			SelectChangedArgs e)
		{
			if (e.Selected == true)
			{
				this.photoViewerBAAfter.SelectObject( e.GraphicObject );
				this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOVE_RESIZE;
				this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectionTool;
				this.photoViewerBAAfter.Invalidate( true );
			}
		}
		/// <summary>
		/// The moved object belongs to the page both viewers share. The other viewer therefore only
		/// needs its selection box recomputed and a repaint.
		/// </summary>
		private void photoViewerAfter_ObjectPositionChanged(object sender, 
			MovedEventArgs e)
		{
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate( true );
		}
		/// <summary>
		/// The same update after a resize, since size changes also leave the other viewer's
		/// selection box stale.
		/// </summary>
		private void photoViewerAfter_ObjectSizeChanged( object sender, 
			ResizedEventArgs e)
		{
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate( true );
		}
		private void photoViewerBAAfter_ObjectPositionChanged(object sender, 
			MovedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate( true );
		}
		private void photoViewerBAAfter_ObjectSizeChanged( object sender, 
			ResizedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate( true );
		}


		#endregion
	
		#region Additional Image Edit Methods

		/// <summary>
		/// xpButtonCrop_OnClick
		/// </summary>
		private void xpButtonCrop_Click(object sender, System.EventArgs e)
		{			
			// The page before the crop is kept as the undo state of the crop command.
			this.SavedPage = (GraphicPage)this.AfterPage.Clone();
			GraphicPage scrCropPage = 
				this.AfterPage.CropImage(); // gets copy
			if (scrCropPage != null)
			{				
				GraphicLayer scrLayer = new GraphicLayer();
				scrLayer.IsActive = true;
				scrCropPage.AddLayer( scrLayer );
				scrCropPage.ActiveLayerNumber = 1;
				// setup temporary page for undo ( AfterPage will be destroyed in
				// AfterPage property )
				this.AfterPage = scrCropPage;
				GraphicLayer savedLayer = this.SavedPage.GetLayerAt( 1 );				
				// Before viewer doesn't have any graphic objects for this
				savedLayer.RemoveAllObjects();
				// register CropCommand to commandManager
				CropCommand scrCrop = 
					new CropCommand( this.SavedPage,
					this.AfterPage );
				this.commandManager.ExecuteCommand( scrCrop );
				// setup undo and redo buttons				
				this.CheckUndoRedoStatus();
				this.photoViewerAfter.Invalidate( true );
				this.photoViewerBAAfter.Invalidate( true );
			}						
		}

		/// <summary>
		/// xpButtonDelete_OnClick
		/// </summary>
		private void xpButtonDelete_Click(object sender, System.EventArgs e)
		{
			GraphicPage scrPage = this.photoViewerAfter.Page;						
			scrPage.DeleteSelection();
			this.photoViewerAfter.Invalidate( true );
			this.photoViewerBAAfter.Invalidate( true );
		}

		#endregion

		/// <summary>
		/// Show tip balloon with message from resource file
		/// </summary>
		/// <param name="id"></param>
		private void ShowMessageBox(string id)
		{
			// Looks up the message text in the string resources by id. Each call creates a new
			// balloon and replaces the reference to the previous one. Failures are logged.
			try
			{
				this.tipBalloon = new TipBalloon();
				this.tipBalloon.Message = StringManager.GetString(id);
				// Cursor.Position is in screen coordinates. PointToClient turns it into form
				// coordinates for placing the balloon.
				System.Drawing.Point posMouse = this.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
				this.tipBalloon.setBalloonPosition( this , posMouse );
				this.tipBalloon.Show();							
			}
			catch(Exception ex)
			{
				this.LoggingError("PhotoLevelEditForm:ShowMessageBox - " + ex.ToString());
			}
		}
		/// <summary>
		/// Detail explanation for brightness
		/// </summary>
		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Show tip balloon
			this.ShowMessageBox( "IDS_EDIT_BRIGHTNESS" );
		}
		/// <summary>
		/// Detail explanation for contrast
		/// </summary>
		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Show tip balloon
			this.ShowMessageBox( "IDS_EDIT_CONTRAST" );
		}
		/// <summary>
		/// Detail explanation for sharpen
		/// </summary>
		private void linkLabelSharpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Show tip balloon
			this.ShowMessageBox( "IDS_EDIT_SHARPEN" );
		}
		/// <summary>
		/// Detail explanation for red gamma shift
		/// </summary>
		private void linkLabelRed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Show tip balloon
			this.ShowMessageBox( "IDS_EDIT_GAMMARED" );
		}
		/// <summary>
		/// Detail explanation for green gamma shift
		/// </summary>
		private void linkLabelGreen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Show tip balloon
			this.ShowMessageBox( "IDS_EDIT_GAMMAGREEN" );
		}
		/// <summary>
		/// Detail explanation for blue gamma shift
		/// </summary>
		private void linkLabelBlue_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Show tip balloon
			this.ShowMessageBox( "IDS_EDIT_GAMMABLUE" );
		}
		/// <summary>
		/// Detail explanation for Re-init to original
		/// </summary>
		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Show tip balloon
			this.ShowMessageBox( "IDS_EDIT_USEORIGINAL" );
		}

		/// <summary>
		/// CheckBox UseOriginal
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching between the source and the earlier edit discards all edits through a
			// revert. OK is then enabled so the switch alone can be accepted.
			try
			{
				this.Cursor = Cursors.WaitCursor;
				this.useOriginal = this.checkBoxUseOriginal.Checked;
				this.RevertPhotoViewers();
				this.xpButtonOk.Enabled = true;
			}
			catch(Exception)
			{
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Cancel actions in progress.
		/// </summary>
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			// To finish thread
			this.AbortWork();
		}

		/// <summary>
		/// One manager is created on first use and reused for later clicks. It reports back through
		/// this form's progress overrides.
		/// </summary>
		private void xpButtonAutoLevel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The lock is taken on the form itself while the manager is created and started.
				lock( this )
				{
					if (this.autoLevelManager == null)
					{
						this.autoLevelManager = new AutoLevelManager( this );
					}
					this.autoLevelManager.AutoLevel();
				}
			}
			catch(Exception ex)
			{
				this.LoggingError("PhotoLevelEditForm:xpButtonAutoLevel_Click - " + ex.ToString());
			}
		}
		/// <summary>
		/// Stores the black and white input points for the selected channel only, once dragging
		/// ends or a point is typed. The values are read from the up-downs, which RangeChanging
		/// keeps in step with the markers.
		/// </summary>
		private void rangeTrackBarInput_RangeChanged(object sender, System.EventArgs e)
		{
			// Example: with Green selected (index 2), black 20 and white 230 set low_input[2] to
			// 20 and high_input[2] to 230. The other channels keep their values.
			levelParms.low_input[this.comboBoxChannel.SelectedIndex] = (int)this.numericUpDownBlack.Value;
			levelParms.high_input[this.comboBoxChannel.SelectedIndex] = (int)this.numericUpDownWhite.Value;
		}
		/// <summary>
		/// Runs while a marker is dragged. Setting the up-downs raises their ValueChanged handlers,
		/// which write the same values back to the track bar and store them.
		/// </summary>
		private void rangeTrackBarInput_RangeChanging(object sender, System.EventArgs e)
		{
			int min = this.rangeTrackBarInput.RangeMinimum;
			int max = this.rangeTrackBarInput.RangeMaximum;
			// NumericUpDown raises ValueChanged only when the value actually changes, so dragging
			// just the white marker stores the points through the white handler alone.
			this.numericUpDownBlack.Value = min;
			this.numericUpDownWhite.Value = max;            
		}
		/// <summary>
		/// Converts the middle marker to gamma as it moves. The result is always within the
		/// up-down's 0.1..10 range because CalcGamma clamps it.
		/// </summary>
		private void rangeTrackBarInput_MedianChanging(object sender, System.EventArgs e)
		{
			int min = this.rangeTrackBarInput.RangeMinimum;
			int mid = this.rangeTrackBarInput.RangeMedian;
			int max = this.rangeTrackBarInput.RangeMaximum;
			double gamma = this.CalcGamma(min, max, mid);
			this.numericUpDownBlack.Value = min;
			// Assigning the gamma runs numericUpDownGamma_ValueChanged, which sets RangeMedian
			// again from this value while the drag is still in progress.
			this.numericUpDownGamma.Value = (decimal)gamma;
			this.numericUpDownWhite.Value = max;
		}
		private void rangeTrackBarInput_MedianChanged(object sender, System.EventArgs e)
		{
		}
		private void rangeTrackBarOutput_RangeChanging(object sender, System.EventArgs e)
		{
			// As with the input bar, these assignments run the up-down handlers, which move the
			// output markers and store the output points for the selected channel.
			this.numericUpDownOutputBlack.Value = this.rangeTrackBarOutput.RangeMinimum;
			this.numericUpDownOutputWhite.Value = this.rangeTrackBarOutput.RangeMaximum;            
		}
		/// <summary>
		/// Output points are stored per channel, the same way as the input points.
		/// </summary>
		private void rangeTrackBarOutput_RangeChanged(object sender, System.EventArgs e)
		{
			levelParms.low_output[this.comboBoxChannel.SelectedIndex] = (int)this.numericUpDownOutputBlack.Value;
			levelParms.high_output[this.comboBoxChannel.SelectedIndex] = (int)this.numericUpDownOutputWhite.Value;
		}
		/// <summary>
		/// Colours the white end of both track bars to match the channel, and redraws the histogram
		/// for it. Value uses white.
		/// </summary>
		private void comboBoxChannel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Color color = Color.White;
			switch(this.comboBoxChannel.SelectedIndex)
			{
				case 1:
					color = Color.Red;
					break;
				case 2:
					color = Color.Green;
					break;
				case 3:
					color = Color.Blue;
					break;
			}
			this.rangeTrackBarInput.RightColor = color;
			this.rangeTrackBarOutput.RightColor = color;
			// The curve switches to the new channel's row of histogram values. The markers are
			// left where they are.
			this.CreateHistogramCurve();
			// Later marker changes go into this channel's slots, since the handlers index the
			// arrays by the same combo index.
			levelParms.channel = (HistogramChannel)this.comboBoxChannel.SelectedIndex;
		}
		private void numericUpDownBlack_ValueChanged(object sender, System.EventArgs e)
		{
			// Typing a black point moves the left marker and then stores both input points, the
			// same path RangeChanged takes after a drag.
			this.rangeTrackBarInput.RangeMinimum = (int)this.numericUpDownBlack.Value;
			this.rangeTrackBarInput_RangeChanged(sender, e);
		}
		/// <summary>
		/// Moves the middle marker to match a typed gamma, using the current black and white
		/// points.
		/// </summary>
		private void numericUpDownGamma_ValueChanged(object sender, System.EventArgs e)
		{
			// Example: black 20, white 230 and gamma 2 give a half range of 105 and a marker at 20
			// + 105 - 10.5 = 114.5, truncated to 114.
			int min = this.rangeTrackBarInput.RangeMinimum;
			int max = this.rangeTrackBarInput.RangeMaximum;
			this.rangeTrackBarInput.RangeMedian = this.CalcMedian(min, max, (double)this.numericUpDownGamma.Value);
		}
		private void numericUpDownWhite_ValueChanged(object sender, System.EventArgs e)
		{
			// Same as for the black point, but for the right marker.
			this.rangeTrackBarInput.RangeMaximum = (int)this.numericUpDownWhite.Value;
			this.rangeTrackBarInput_RangeChanged(sender, e);
		}
		private void numericUpDownOutputBlack_ValueChanged(object sender, System.EventArgs e)
		{
			// A typed output point moves its marker and is stored for the selected channel, like a
			// dragged one.
			this.rangeTrackBarOutput.RangeMinimum = (int)this.numericUpDownOutputBlack.Value;
			this.rangeTrackBarOutput_RangeChanged(sender, e);
		}
		private void numericUpDownOutputWhite_ValueChanged(object sender, System.EventArgs e)
		{                        
			this.rangeTrackBarOutput.RangeMaximum = (int)this.numericUpDownOutputWhite.Value;
			this.rangeTrackBarOutput_RangeChanged(sender, e);
		}
		/// <summary>
		/// The level manager is created once and reused. It runs with the current per-channel
		/// parameters and reports back through DoBegin, the progress callbacks and DoEnd.
		/// </summary>
		private void xpButtonAdjustLevel_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.levelManager == null)
				{
					this.levelManager = new LevelManager( this );
				}
				// Each click starts a run with the points stored for the channels at that moment.
				this.levelManager.Levels(this.levelParms);
			}
			catch(Exception ex)
			{
				this.LoggingError("PhotoLevelEditForm:xpButtonAdjustLevel_Click - " + ex.ToString());
			}
		}

		/// <summary>
		/// Uses the same path as F1 and passes the current mouse position as the help point.
		/// </summary>
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			// to show help document
			this.PhotoLevelEditForm_HelpRequested(this, new System.Windows.Forms.HelpEventArgs(Control.MousePosition));
		}
		/// <summary>
		/// Opens the level adjustment help topic for both F1 and the Help button.
		/// </summary>
		private void PhotoLevelEditForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Show help file
			Utils.OnHelpRequested( this, hlpevent, "ImageLevels.htm" );
		}
		/// <summary>
		/// The catch blocks above send their messages through here, each prefixed with the form and
		/// method name.
		/// </summary>
		private void LoggingError( string msg )
		{
			Utils.LogginError( msg );
		}

		private enum AspectRatio : int
		{
			NoRestriction = 0,
			AsPhoto = 1,
			DVD_3x4 = 2,
			Landscape_4x6 = 3,
			Landscape_5x7 = 4,
			Landscape_8x10 = 5,
			Portrait_4x6 = 6,
			Portrait_5x7 = 7,
			Portrait_8x10 = 8,
			Square = 9,
		}
		private enum ImageValue : int
		{
			Brightness = 0,
			Contrast = 1,
			Sharpen = 2,
			Red = 3,
			Green = 4,
			Blue = 5,
		}
		/// <summary>
		/// The order must match the items in comboBoxZoom, because ViewZoom casts the selected
		/// index straight to this type.
		/// </summary>
		private enum ZoomLevel : int
		{
			ZoomFit = 0,
			ActualSize = 1,
			Stretch = 2,
			Zoom_25 = 3,
			Zoom_50 = 4,
			Zoom_100 = 5,
			Zoom_150 = 6,
			Zoom_200 = 7,
			Zoom_300 = 8,
			Zoom_500 = 9,
		}
	}
}
