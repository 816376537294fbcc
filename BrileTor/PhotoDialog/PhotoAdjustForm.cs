/*
 * A modal dialog that edits a photo: it sets levels, runs an unsharp-mask pass and crops with
 * drawn shapes, and shows the image on Original, optional Before, After and side-by-side Before &
 * After tabs. The constructor wraps the supplied bitmaps in graphic pages with the photo in
 * inactive layer 0 and, for Saved and After, an active drawing layer 1. Cropping, undo, redo and
 * revert replace AfterPage through a setter that disposes the old page and points both After
 * viewers at the new one. A CommandManager keeps crop and background-filter commands so that
 * cloned pages can be restored. Background work runs through the ProgressForm hooks, and on
 * closing the After photo is cloned into Result before all pages, the histogram and the viewers
 * are disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.FilterManager;
using BrileTor.SystemFramework;
using BrileTor.GraphicTools;
using BrileTor.GraphicFilters;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Overrides the ProgressForm hooks and the SavedPage and AfterPage properties. EditCommand,
	/// ImageParam, TitleRoot, IsThreadRunning and AbortWork are used below but not declared in this
	/// class, so they come from ProgressForm.
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoAdjustForm : ProgressForm
	{
		private GroupBox groupBoxBottom;
		private GroupBox groupBoxLeft;
		private GroupBox groupBoxRight;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private TabControl tabControlEditPhoto;
		private TabPage tabPageOriginal;
		private TabPage tabPageBefore;
		private TabPage tabPageAfter;
		private TabPage tabPageBeforeAfter;
		private ToolBar toolBarEditPhoto;
		private ToolBarButton toolBarButtonGeneral;
		private ToolBarButton toolBarButtonCrop;
		private ToolBarButton toolBarButtonRedEye;
		private ImageList imageListIcons;
		private Splitter splitterHorizontal;
		private Splitter splitterVertical;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomIn;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomOut;
		private BrileTor.ExtendedInterface.XPButton xpButtonRotate;
		private GroupBox groupBoxBeforeAfterLeft;
		private GroupBox groupBoxBeforeAfterRight;
		private Panel panelBAAfter;
		private Panel panelBABefore;
		private Panel panelBefore;
		private Panel panelAfter;
		private Panel panelOriginal;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Rotation in degrees that is copied into every viewer. It starts from the constructor
		/// argument, and RotatePhotoViewers adds 90 and reduces it modulo 360.
		/// </summary>
		private float rotation = 0;
		/// <summary>
		/// The most recent help balloon. ShowMessageBox replaces it with a new instance on every
		/// help-link click.
		/// </summary>
		private BrileTor.PhotoMessageBox.TipBalloon tipBalloon = null;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomFit;
		private BrileTor.ExtendedInterface.XPButton xpButtonRedo;
		private BrileTor.ExtendedInterface.XPButton xpButtonUndo;
		private Panel panelGeneral;
		private BrileTor.ExtendedInterface.XPButton xpButtonRevert;
		private ToolTip toolTipPhotoEdit;
		private Splitter splitterBeforeAfter;
		/// <summary>
		/// Undo and redo history of crop and background-filter commands. It is created in the
		/// constructor, read by CheckUndoRedoStatus to enable Undo, Redo and OK, and disposed when
		/// the form closes.
		/// </summary>
		private CommandManager commandManager;
		private ColorDialog colorDialogPhotoEdit;
		private Panel panelReShape;
		private RadioButton radioButtonRectangle;
		private RadioButton radioButtonFreeHand;
		private RadioButton radioButtonEllipse;
		private ComboBox comboBoxAspectRatio;
		private ComboBox comboBoxZoom;
		/// <summary>
		/// Five viewers, one per tab or half-tab. The AfterPage setter points photoViewerAfter and
		/// photoViewerBAAfter at the same page, so a shape drawn or moved in one is on the page the
		/// other shows.
		/// </summary>
		private BrileTor.PhotoDialog.PhotoViewer photoViewerOriginal;
		private BrileTor.PhotoDialog.PhotoViewer photoViewerBefore;
		private BrileTor.PhotoDialog.PhotoViewer photoViewerAfter;
		private BrileTor.PhotoDialog.PhotoViewer photoViewerBABefore;
		private BrileTor.PhotoDialog.PhotoViewer photoViewerBAAfter;
		/// <summary>
		/// Backing fields for the page properties. This form owns them: each setter disposes the
		/// value it replaces, and the Closing handler disposes all four and sets them to null.
		/// </summary>
		private BrileTor.GraphicObjects.GraphicPage _originalPage = null;
		private BrileTor.GraphicObjects.GraphicPage _beforePage = null;
		private BrileTor.GraphicObjects.GraphicPage _afterPage = null;
		private BrileTor.GraphicObjects.GraphicPage _savedPage = null;
		private Label label7;
		private Label label9;
		private Label label11;
		private RadioButton radioButtonCircle;
		private RadioButton radioButtonPolygon;
		private BrileTor.ExtendedInterface.XPButton xpButtonCrop;
		private RadioButton radioButtonSelect;
		private BrileTor.ExtendedInterface.XPButton xpButtonDelete;
		private CheckBox checkBoxShowGrid;
		private Label labelName;
		private NumericUpDown numericUpDownValue;
		private Label label12;
		private LinkLabel linkLabelBrightness;
		private LinkLabel linkLabelRed;
		private LinkLabel linkLabelGreen;
		private LinkLabel linkLabelBlue;
		private LinkLabel linkLabelSharpen;
		private LinkLabel linkLabelContrast;
		private CheckBox checkBoxUseOriginal;
		private LinkLabel linkLabelUseOriginal;
		private StatusBar statusBarEditForm;
		private StatusBarPanel statusBarPanelProgress;
		private StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private BrileTor.ExtendedInterface.XPButton xpButtonProgressCancel;
		/// <summary>
		/// True when editing starts from the original bitmap, false when a separate Before bitmap
		/// is the source. It is decided in the constructor and flipped by the Use Original check
		/// box, and InitTabPages, InitializePhotoViewers and RevertPhotoViewers all branch on it.
		/// </summary>
		private bool useOriginal = true;
		/// <summary>
		/// Holds the edited bitmap handed back through Result. The Closing handler fills it with a
		/// clone of the After page's photo.
		/// </summary>
		private Bitmap newBitmap = null;
		private BrileTor.ExtendedInterface.XPButton xpButtonAutoLevel;
		private LinkLabel linkLabelInputLevel;
		private LinkLabel linkLabelChannel;
		private ComboBox comboBoxChannel;
		private Panel panelLevel;
		private ZedGraph.ZedGraphControl zedGraphControlLevel;
		private NumericUpDown numericUpDownBlack;
		private NumericUpDown numericUpDownWhite;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarOutput;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarInput;
		private NumericUpDown numericUpDownGamma;
		private LinkLabel linkLabelOutputLevel;
		/// <summary>
		/// Histogram of the current source image. It is rebuilt when the source switches, and
		/// CreateHistogramCurve plots one of its channels.
		/// </summary>
		private BrileTor.GraphicFilters.Histogram _hist = null;
		/// <summary>
		/// Per-channel levels settings (gamma, input and output black and white points), indexed by
		/// comboBoxChannel's selected index and filled in by AdjustLevel.
		/// </summary>
		private BrileTor.GraphicFilters.Levels _levels = null;
		/// <summary>
		/// Bin positions for the histogram chart. They are filled once in the constructor and
		/// reused for every curve.
		/// </summary>
		private double[] xAxisValues = new double[256];
		private ToolBarButton toolBarButtonLevels;
		public BrileTor.SystemFramework.ShadowParms shadowParms;
		/// <summary>
		/// NoRestriction is 0 and has no case in CalculateAspectRatio, so it yields -1.
		/// </summary>
		private enum AspectRatio
		{
			NoRestriction = 0,
			AsPhoto,
			DVD_3x4,
			Landscape_4x6,
			Landscape_5x7,
			Landscape_8x10,
			Portrait_4x6,
			Portrait_5x7,
			Portrait_8x10,
			Square
		}
		private enum ImageValue
		{
			Brightness = 0,
			Contrast,
			Sharpen,
			Red,
			Green,
			Blue
		}
		/// <summary>
		/// Zoom_25 through Zoom_500 map to ZoomFactor values 0.25 to 5.0 in ViewZoom. The first
		/// three entries choose a DisplayMode instead of a factor.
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
		private NumericUpDown numericUpDownOutputWhite;
		private NumericUpDown numericUpDownOutputBlack;
		private BrileTor.ExtendedInterface.XPButton xpButtonHelp;

		#region Constructor/Destructor

		/// <summary>
		/// original must not be null, because its size builds the Original page. before may be
		/// null: the original then becomes the editing source and the Use Original controls are
		/// hidden. rot is the starting rotation in degrees for every viewer.
		/// </summary>
		public PhotoAdjustForm(Bitmap original, Bitmap before, int rot)
		{
			// Runs first because every later step reads or sets controls that it creates.
			InitializeComponent();

			// useOriginal must be set before InitTabPages and InitializePhotoViewers, which both
			// branch on it.
			if (before != null)
			{
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				// The designer leaves this box unchecked, so setting false here raises no
				// CheckedChanged before the pages exist.
				checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				checkBoxUseOriginal.Visible = false;
				linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}

			// The tab list depends on useOriginal. ResizeControls then sizes the group boxes from
			// the form and splits the Before & After tab in half.
			InitTabPages();
			ResizeControls();

			// Must exist before the Load handler, which calls CheckUndoRedoStatus and reads
			// Undoable and Redoable from it.
			commandManager = new CommandManager();
			// Set before InitializePhotoViewers, which copies rotation into each viewer's Rotation
			// property.
			rotation = rot;
			// Builds the Original, Before, Saved and After pages. Any exception inside is caught
			// and logged rather than thrown.
			InitializePhotoViewers(original, before);
			// Crop and Remove stay disabled until a shape is selected in one of the After viewers.
			xpButtonCrop.Enabled = false;
			xpButtonDelete.Enabled = false;
			UncheckAllRadioButtons();
			comboBoxAspectRatio.Enabled = false;
			// The progress bar and its cancel button are reparented onto the status bar and hidden
			// until DoBegin shows them.
			xpButtonProgressCancel.Parent = statusBarEditForm;
			progressBarEdit.Parent = statusBarEditForm;
			xpButtonProgressCancel.Visible = false;
			progressBarEdit.Visible = false;
			// Runs after reparenting, because it positions the progress bar at 0,0 and the cancel
			// button after the first panel, both in status-bar coordinates.
			InitProgressControls();

			// Black 0, gamma 1 and white 255 leave every input level unchanged.
			numericUpDownBlack.Value = 0;
			numericUpDownGamma.Value = 1;
			numericUpDownWhite.Value = 255;

			// The full 0..255 input span is set before the median is placed, because CalcMedian
			// works from that span.
			rangeTrackBarInput.RangeMinimum = 0;
			rangeTrackBarInput.RangeMaximum = 255;
			// Places the middle marker for gamma 1 over 0..255, which puts it at 127.
			rangeTrackBarInput.RangeMedian = this.CalcMedian(0, 255, 1);
			// The designer sets the output minimum to 3, so it is reset to 0 here and the output
			// range starts at the full 0..255.
			rangeTrackBarOutput.RangeMinimum = 0;
			rangeTrackBarOutput.RangeMaximum = 255;

			// The histogram comes from the Before image when one is given, otherwise from the
			// original, matching the image that editing starts from.
			if (before == null)
				_hist = new Histogram(original, 4);
			else
				_hist = new Histogram(before, 4);
			// Starts with no channel settings of its own. AdjustLevel fills it when a slider drag
			// ends.
			_levels = new BrileTor.GraphicFilters.Levels();

			// Must run before the Load handler, whose CreateHistogramCurve reads _hist.values.
			_hist.Calculate();

			// X values 0..255, one per histogram bin, shared by every curve drawn in
			// CreateHistogramCurve.
			for (int i = 0; i < 256; i++)
			{
				xAxisValues[i] = i;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Only the designer container is released here. Pages, histogram, levels and viewers
			// are disposed in the Closing handler.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Constructor/Destructor

		#region Initialization
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoAdjustForm));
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
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.panelLevel = new System.Windows.Forms.Panel();
			this.numericUpDownOutputWhite = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownOutputBlack = new System.Windows.Forms.NumericUpDown();
			this.linkLabelOutputLevel = new System.Windows.Forms.LinkLabel();
			this.numericUpDownGamma = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarInput = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.rangeTrackBarOutput = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.numericUpDownWhite = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownBlack = new System.Windows.Forms.NumericUpDown();
			this.zedGraphControlLevel = new ZedGraph.ZedGraphControl();
			this.comboBoxChannel = new System.Windows.Forms.ComboBox();
			this.linkLabelChannel = new System.Windows.Forms.LinkLabel();
			this.linkLabelInputLevel = new System.Windows.Forms.LinkLabel();
			this.xpButtonAutoLevel = new BrileTor.ExtendedInterface.XPButton();
			this.panelGeneral = new System.Windows.Forms.Panel();
			this.linkLabelContrast = new System.Windows.Forms.LinkLabel();
			this.linkLabelSharpen = new System.Windows.Forms.LinkLabel();
			this.linkLabelBlue = new System.Windows.Forms.LinkLabel();
			this.linkLabelGreen = new System.Windows.Forms.LinkLabel();
			this.linkLabelRed = new System.Windows.Forms.LinkLabel();
			this.linkLabelBrightness = new System.Windows.Forms.LinkLabel();
			this.label12 = new System.Windows.Forms.Label();
			this.numericUpDownValue = new System.Windows.Forms.NumericUpDown();
			this.labelName = new System.Windows.Forms.Label();
			this.panelReShape = new System.Windows.Forms.Panel();
			this.checkBoxShowGrid = new System.Windows.Forms.CheckBox();
			this.xpButtonDelete = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCrop = new BrileTor.ExtendedInterface.XPButton();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.radioButtonSelect = new System.Windows.Forms.RadioButton();
			this.radioButtonPolygon = new System.Windows.Forms.RadioButton();
			this.radioButtonCircle = new System.Windows.Forms.RadioButton();
			this.comboBoxAspectRatio = new System.Windows.Forms.ComboBox();
			this.radioButtonEllipse = new System.Windows.Forms.RadioButton();
			this.radioButtonFreeHand = new System.Windows.Forms.RadioButton();
			this.radioButtonRectangle = new System.Windows.Forms.RadioButton();
			this.xpButtonRedo = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonUndo = new BrileTor.ExtendedInterface.XPButton();
			this.toolBarEditPhoto = new System.Windows.Forms.ToolBar();
			this.toolBarButtonLevels = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonGeneral = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCrop = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRedEye = new System.Windows.Forms.ToolBarButton();
			this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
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
			this.groupBoxRight.SuspendLayout();
			this.panelLevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputWhite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputBlack)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGamma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlack)).BeginInit();
			this.panelGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).BeginInit();
			this.panelReShape.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxBottom
			// 
			this.groupBoxBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.xpButtonHelp,
																						 this.xpButtonProgressCancel,
																						 this.progressBarEdit,
																						 this.statusBarEditForm,
																						 this.linkLabelUseOriginal,
																						 this.checkBoxUseOriginal,
																						 this.comboBoxZoom,
																						 this.xpButtonRevert,
																						 this.xpButtonZoomFit,
																						 this.xpButtonRotate,
																						 this.xpButtonZoomOut,
																						 this.xpButtonZoomIn,
																						 this.xpButtonCancel,
																						 this.xpButtonOk});
			this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBoxBottom.FlatStyle = FlatStyle.System;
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
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.ImageIndex = 14;
			this.xpButtonHelp.Location = new System.Drawing.Point(456, 32);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 14;
			this.xpButtonHelp.Text = "&Help";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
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
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonProgressCancel.ImageList = this.imageListIcons;
			this.xpButtonProgressCancel.ImageIndex = 12;
			this.xpButtonProgressCancel.Location = new System.Drawing.Point(512, 56);
			this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
			this.xpButtonProgressCancel.Pressed = false;
			this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
			this.xpButtonProgressCancel.TabIndex = 13;
			this.xpButtonProgressCancel.Text = "Cancel";
			this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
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
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonRevert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRevert.ImageList = this.imageListIcons;
			this.xpButtonRevert.ImageIndex = 8;
			this.xpButtonRevert.Location = new System.Drawing.Point(272, 32);
			this.xpButtonRevert.Name = "xpButtonRevert";
			this.xpButtonRevert.Pressed = false;
			this.xpButtonRevert.TabIndex = 6;
			this.xpButtonRevert.Text = "Re&vert";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRevert, "Revert photo to its original");
			this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			this.xpButtonRevert.Click += new System.EventHandler(this.xpButtonRevert_Click);
			// 
			// xpButtonZoomFit
			// 
			this.xpButtonZoomFit.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomFit.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomFit.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonZoomFit.ImageIndex = 7;
			this.xpButtonZoomFit.ImageList = this.imageListIcons;
			this.xpButtonZoomFit.Location = new System.Drawing.Point(112, 31);
			this.xpButtonZoomFit.Name = "xpButtonZoomFit";
			this.xpButtonZoomFit.Pressed = false;
			this.xpButtonZoomFit.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomFit.TabIndex = 5;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomFit, "Fit To Page");
			this.xpButtonZoomFit.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			this.xpButtonZoomFit.Click += new System.EventHandler(this.xpButtonZoomFit_Click);
			// 
			// xpButtonRotate
			// 
			this.xpButtonRotate.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRotate.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRotate.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonRotate.ImageIndex = 6;
			this.xpButtonRotate.ImageList = this.imageListIcons;
			this.xpButtonRotate.Location = new System.Drawing.Point(152, 31);
			this.xpButtonRotate.Name = "xpButtonRotate";
			this.xpButtonRotate.Pressed = false;
			this.xpButtonRotate.Size = new System.Drawing.Size(24, 24);
			this.xpButtonRotate.TabIndex = 4;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRotate, "Rotate Photo by 90 CW");
			this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			this.xpButtonRotate.Click += new System.EventHandler(this.xpButtonRotate_Click);
			// 
			// xpButtonZoomOut
			// 
			this.xpButtonZoomOut.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomOut.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomOut.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonZoomOut.ImageIndex = 5;
			this.xpButtonZoomOut.ImageList = this.imageListIcons;
			this.xpButtonZoomOut.Location = new System.Drawing.Point(72, 31);
			this.xpButtonZoomOut.Name = "xpButtonZoomOut";
			this.xpButtonZoomOut.Pressed = false;
			this.xpButtonZoomOut.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomOut.TabIndex = 3;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomOut, "Zoom Out ");
			this.xpButtonZoomOut.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			this.xpButtonZoomOut.Click += new System.EventHandler(this.xpButtonZoomOut_Click);
			// 
			// xpButtonZoomIn
			// 
			this.xpButtonZoomIn.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomIn.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomIn.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonZoomIn.ImageIndex = 4;
			this.xpButtonZoomIn.ImageList = this.imageListIcons;
			this.xpButtonZoomIn.Location = new System.Drawing.Point(32, 31);
			this.xpButtonZoomIn.Name = "xpButtonZoomIn";
			this.xpButtonZoomIn.Pressed = false;
			this.xpButtonZoomIn.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomIn.TabIndex = 2;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomIn, "Zoom In (Enlarge)");
			this.xpButtonZoomIn.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			this.xpButtonZoomIn.Click += new System.EventHandler(this.xpButtonZoomIn_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.ImageIndex = 12;
			this.xpButtonCancel.Location = new System.Drawing.Point(664, 32);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 1;
			this.xpButtonCancel.Text = "Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.ImageIndex = 13;
			this.xpButtonOk.Location = new System.Drawing.Point(560, 32);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 0;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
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
			this.groupBoxLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.tabControlEditPhoto});
			this.groupBoxLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxLeft.FlatStyle = FlatStyle.System;
			this.groupBoxLeft.Location = new System.Drawing.Point(0, 0);
			this.groupBoxLeft.Name = "groupBoxLeft";
			this.groupBoxLeft.Size = new System.Drawing.Size(480, 567);
			this.groupBoxLeft.TabIndex = 7;
			this.groupBoxLeft.TabStop = false;
			// 
			// tabControlEditPhoto
			// 
			this.tabControlEditPhoto.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.tabPageOriginal,
																							  this.tabPageAfter,
																							  this.tabPageBefore,
																							  this.tabPageBeforeAfter});
			this.tabControlEditPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlEditPhoto.Location = new System.Drawing.Point(3, 16);
			this.tabControlEditPhoto.Name = "tabControlEditPhoto";
			this.tabControlEditPhoto.SelectedIndex = 0;
			this.tabControlEditPhoto.Size = new System.Drawing.Size(474, 548);
			this.tabControlEditPhoto.TabIndex = 0;
			// 
			// tabPageOriginal
			// 
			this.tabPageOriginal.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.panelOriginal});
			this.tabPageOriginal.Location = new System.Drawing.Point(4, 22);
			this.tabPageOriginal.Name = "tabPageOriginal";
			this.tabPageOriginal.Size = new System.Drawing.Size(466, 522);
			this.tabPageOriginal.TabIndex = 0;
			this.tabPageOriginal.Text = "Original";
			// 
			// panelOriginal
			// 
			this.panelOriginal.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.photoViewerOriginal});
			this.panelOriginal.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOriginal.Location = new System.Drawing.Point(0, 0);
			this.panelOriginal.Name = "panelOriginal";
			this.panelOriginal.Size = new System.Drawing.Size(466, 522);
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
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.None;
			this.photoViewerOriginal.mParent = this.panelOriginal;
			this.photoViewerOriginal.Name = "photoViewerOriginal";
			this.photoViewerOriginal.ObjectSelected = false;
			this.photoViewerOriginal.Page = null;
			this.photoViewerOriginal.Rotation = 0F;
			this.photoViewerOriginal.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerOriginal.ShowGrid = false;
			this.photoViewerOriginal.Size = new System.Drawing.Size(466, 522);
			this.photoViewerOriginal.TabIndex = 1;
			this.photoViewerOriginal.ZoomFactor = 1F;
			// 
			// tabPageAfter
			// 
			this.tabPageAfter.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.panelAfter});
			this.tabPageAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageAfter.Name = "tabPageAfter";
			this.tabPageAfter.Size = new System.Drawing.Size(466, 522);
			this.tabPageAfter.TabIndex = 2;
			this.tabPageAfter.Text = "After";
			// 
			// panelAfter
			// 
			this.panelAfter.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.photoViewerAfter});
			this.panelAfter.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAfter.Location = new System.Drawing.Point(0, 0);
			this.panelAfter.Name = "panelAfter";
			this.panelAfter.Size = new System.Drawing.Size(466, 522);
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
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.None;
			this.photoViewerAfter.mParent = this.panelAfter;
			this.photoViewerAfter.Name = "photoViewerAfter";
			this.photoViewerAfter.ObjectSelected = false;
			this.photoViewerAfter.Page = null;
			this.photoViewerAfter.Rotation = 0F;
			this.photoViewerAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerAfter.ShowGrid = false;
			this.photoViewerAfter.Size = new System.Drawing.Size(466, 522);
			this.photoViewerAfter.TabIndex = 1;
			this.photoViewerAfter.ZoomFactor = 1F;
			this.photoViewerAfter.SelectedObjectChanged += new BrileTor.SelectChangedHandler(this.photoViewerAfter_SelectedObjectChanged);
			this.photoViewerAfter.ObjectSizeChanged += new BrileTor.ResizedEventHandler(this.photoViewerAfter_ObjectSizeChanged);
			this.photoViewerAfter.ObjectPositionChanged += new BrileTor.MovedEventHandler(this.photoViewerAfter_ObjectPositionChanged);
			// 
			// tabPageBefore
			// 
			this.tabPageBefore.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.panelBefore});
			this.tabPageBefore.Location = new System.Drawing.Point(4, 22);
			this.tabPageBefore.Name = "tabPageBefore";
			this.tabPageBefore.Size = new System.Drawing.Size(466, 522);
			this.tabPageBefore.TabIndex = 1;
			this.tabPageBefore.Text = "Before";
			// 
			// panelBefore
			// 
			this.panelBefore.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.photoViewerBefore});
			this.panelBefore.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBefore.Location = new System.Drawing.Point(0, 0);
			this.panelBefore.Name = "panelBefore";
			this.panelBefore.Size = new System.Drawing.Size(466, 522);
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
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.None;
			this.photoViewerBefore.mParent = this.panelBefore;
			this.photoViewerBefore.Name = "photoViewerBefore";
			this.photoViewerBefore.ObjectSelected = false;
			this.photoViewerBefore.Page = null;
			this.photoViewerBefore.Rotation = 0F;
			this.photoViewerBefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBefore.ShowGrid = false;
			this.photoViewerBefore.Size = new System.Drawing.Size(466, 522);
			this.photoViewerBefore.TabIndex = 1;
			this.photoViewerBefore.ZoomFactor = 1F;
			// 
			// tabPageBeforeAfter
			// 
			this.tabPageBeforeAfter.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.groupBoxBeforeAfterRight,
																							 this.splitterBeforeAfter,
																							 this.groupBoxBeforeAfterLeft});
			this.tabPageBeforeAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageBeforeAfter.Name = "tabPageBeforeAfter";
			this.tabPageBeforeAfter.Size = new System.Drawing.Size(466, 522);
			this.tabPageBeforeAfter.TabIndex = 3;
			this.tabPageBeforeAfter.Text = "Before & After";
			// 
			// groupBoxBeforeAfterRight
			// 
			this.groupBoxBeforeAfterRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.panelBAAfter});
			this.groupBoxBeforeAfterRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxBeforeAfterRight.FlatStyle = FlatStyle.System;
			this.groupBoxBeforeAfterRight.Location = new System.Drawing.Point(214, 0);
			this.groupBoxBeforeAfterRight.Name = "groupBoxBeforeAfterRight";
			this.groupBoxBeforeAfterRight.Size = new System.Drawing.Size(252, 522);
			this.groupBoxBeforeAfterRight.TabIndex = 4;
			this.groupBoxBeforeAfterRight.TabStop = false;
			// 
			// panelBAAfter
			// 
			this.panelBAAfter.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.photoViewerBAAfter});
			this.panelBAAfter.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBAAfter.Location = new System.Drawing.Point(3, 16);
			this.panelBAAfter.Name = "panelBAAfter";
			this.panelBAAfter.Size = new System.Drawing.Size(246, 503);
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
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.None;
			this.photoViewerBAAfter.mParent = this.panelBAAfter;
			this.photoViewerBAAfter.Name = "photoViewerBAAfter";
			this.photoViewerBAAfter.ObjectSelected = false;
			this.photoViewerBAAfter.Page = null;
			this.photoViewerBAAfter.Rotation = 0F;
			this.photoViewerBAAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBAAfter.ShowGrid = false;
			this.photoViewerBAAfter.Size = new System.Drawing.Size(246, 503);
			this.photoViewerBAAfter.TabIndex = 1;
			this.photoViewerBAAfter.ZoomFactor = 1F;
			this.photoViewerBAAfter.SelectedObjectChanged += new BrileTor.SelectChangedHandler(this.photoViewerBAAfter_SelectedObjectChanged);
			this.photoViewerBAAfter.ObjectSizeChanged += new BrileTor.ResizedEventHandler(this.photoViewerBAAfter_ObjectSizeChanged);
			this.photoViewerBAAfter.ObjectPositionChanged += new BrileTor.MovedEventHandler(this.photoViewerBAAfter_ObjectPositionChanged);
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
			this.groupBoxBeforeAfterLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.panelBABefore});
			this.groupBoxBeforeAfterLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxBeforeAfterLeft.FlatStyle = FlatStyle.System;
			this.groupBoxBeforeAfterLeft.Location = new System.Drawing.Point(0, 0);
			this.groupBoxBeforeAfterLeft.Name = "groupBoxBeforeAfterLeft";
			this.groupBoxBeforeAfterLeft.Size = new System.Drawing.Size(184, 522);
			this.groupBoxBeforeAfterLeft.TabIndex = 2;
			this.groupBoxBeforeAfterLeft.TabStop = false;
			// 
			// panelBABefore
			// 
			this.panelBABefore.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.photoViewerBABefore});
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
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.None;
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
			this.splitterVertical.Location = new System.Drawing.Point(480, 0);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(3, 567);
			this.splitterVertical.TabIndex = 8;
			this.splitterVertical.TabStop = false;
			this.splitterVertical.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterVertical_SplitterMoved);
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.panelLevel,
																						this.panelGeneral,
																						this.panelReShape,
																						this.xpButtonRedo,
																						this.xpButtonUndo,
																						this.toolBarEditPhoto});
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxRight.FlatStyle = FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(483, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(285, 567);
			this.groupBoxRight.TabIndex = 9;
			this.groupBoxRight.TabStop = false;
			// 
			// panelLevel
			// 
			this.panelLevel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.numericUpDownOutputWhite,
																					 this.numericUpDownOutputBlack,
																					 this.linkLabelOutputLevel,
																					 this.numericUpDownGamma,
																					 this.rangeTrackBarInput,
																					 this.rangeTrackBarOutput,
																					 this.numericUpDownWhite,
																					 this.numericUpDownBlack,
																					 this.zedGraphControlLevel,
																					 this.comboBoxChannel,
																					 this.linkLabelChannel,
																					 this.linkLabelInputLevel,
																					 this.xpButtonAutoLevel});
			this.panelLevel.Location = new System.Drawing.Point(8, 72);
			this.panelLevel.Name = "panelLevel";
			this.panelLevel.Size = new System.Drawing.Size(264, 416);
			this.panelLevel.TabIndex = 7;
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
			// linkLabelOutputLevel
			// 
			this.linkLabelOutputLevel.Location = new System.Drawing.Point(8, 296);
			this.linkLabelOutputLevel.Name = "linkLabelOutputLevel";
			this.linkLabelOutputLevel.Size = new System.Drawing.Size(88, 23);
			this.linkLabelOutputLevel.TabIndex = 37;
			this.linkLabelOutputLevel.TabStop = true;
			this.linkLabelOutputLevel.Text = "Output Levels:";
			this.linkLabelOutputLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.numericUpDownGamma.ValueChanged += new System.EventHandler(this.numericUpDownGamma_ValueChanged);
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
			this.rangeTrackBarInput.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Two;
			this.rangeTrackBarInput.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Graph;
			this.rangeTrackBarInput.Name = "rangeTrackBarInput";
			this.rangeTrackBarInput.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarInput.RangeMaximum = 255;
			this.rangeTrackBarInput.RangeMedian = 255;
			this.rangeTrackBarInput.RangeMinimum = 0;
			this.rangeTrackBarInput.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarInput.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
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
			this.rangeTrackBarOutput.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.One;
			this.rangeTrackBarOutput.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Graph;
			this.rangeTrackBarOutput.Name = "rangeTrackBarOutput";
			this.rangeTrackBarOutput.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarOutput.RangeMaximum = 255;
			this.rangeTrackBarOutput.RangeMedian = 255;
			this.rangeTrackBarOutput.RangeMinimum = 3;
			this.rangeTrackBarOutput.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarOutput.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarOutput.Size = new System.Drawing.Size(248, 32);
			this.rangeTrackBarOutput.TabIndex = 34;
			this.rangeTrackBarOutput.TotalMaximum = 255;
			this.rangeTrackBarOutput.TotalMinimum = 0;
			this.rangeTrackBarOutput.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarOutput_RangeChanging);
			this.rangeTrackBarOutput.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarOutput_RangeChanged);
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
			// zedGraphControlLevel
			// 
			this.zedGraphControlLevel.IsShowPointValues = false;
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
			// linkLabelInputLevel
			// 
			this.linkLabelInputLevel.Location = new System.Drawing.Point(8, 40);
			this.linkLabelInputLevel.Name = "linkLabelInputLevel";
			this.linkLabelInputLevel.Size = new System.Drawing.Size(72, 23);
			this.linkLabelInputLevel.TabIndex = 7;
			this.linkLabelInputLevel.TabStop = true;
			this.linkLabelInputLevel.Text = "Input Levels:";
			this.linkLabelInputLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// xpButtonAutoLevel
			// 
			this.xpButtonAutoLevel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoLevel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoLevel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoLevel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonAutoLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAutoLevel.ImageList = this.imageListIcons;
			this.xpButtonAutoLevel.ImageIndex = 3;
			this.xpButtonAutoLevel.Location = new System.Drawing.Point(184, 392);
			this.xpButtonAutoLevel.Name = "xpButtonAutoLevel";
			this.xpButtonAutoLevel.Pressed = false;
			this.xpButtonAutoLevel.Size = new System.Drawing.Size(72, 24);
			this.xpButtonAutoLevel.TabIndex = 28;
			this.xpButtonAutoLevel.Text = "&Auto";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAutoLevel, "Start adding shadow to the photo");
			this.xpButtonAutoLevel.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			this.xpButtonAutoLevel.Click += new System.EventHandler(this.xpButtonAutoLevel_Click);
			// 
			// panelGeneral
			// 
			this.panelGeneral.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.linkLabelContrast,
																					   this.linkLabelSharpen,
																					   this.linkLabelBlue,
																					   this.linkLabelGreen,
																					   this.linkLabelRed,
																					   this.linkLabelBrightness,
																					   this.label12,
																					   this.numericUpDownValue,
																					   this.labelName});
			this.panelGeneral.Location = new System.Drawing.Point(8, 80);
			this.panelGeneral.Name = "panelGeneral";
			this.panelGeneral.Size = new System.Drawing.Size(216, 344);
			this.panelGeneral.TabIndex = 6;
			// 
			// linkLabelContrast
			// 
			this.linkLabelContrast.Location = new System.Drawing.Point(16, 56);
			this.linkLabelContrast.Name = "linkLabelContrast";
			this.linkLabelContrast.Size = new System.Drawing.Size(100, 16);
			this.linkLabelContrast.TabIndex = 24;
			this.linkLabelContrast.TabStop = true;
			this.linkLabelContrast.Text = "Contrast:";
			this.linkLabelContrast.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelContrast.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelContrast_LinkClicked);
			// 
			// linkLabelSharpen
			// 
			this.linkLabelSharpen.Location = new System.Drawing.Point(16, 104);
			this.linkLabelSharpen.Name = "linkLabelSharpen";
			this.linkLabelSharpen.Size = new System.Drawing.Size(100, 16);
			this.linkLabelSharpen.TabIndex = 23;
			this.linkLabelSharpen.TabStop = true;
			this.linkLabelSharpen.Text = "Sharpen:";
			this.linkLabelSharpen.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelSharpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSharpen_LinkClicked);
			// 
			// linkLabelBlue
			// 
			this.linkLabelBlue.Location = new System.Drawing.Point(16, 256);
			this.linkLabelBlue.Name = "linkLabelBlue";
			this.linkLabelBlue.Size = new System.Drawing.Size(100, 16);
			this.linkLabelBlue.TabIndex = 22;
			this.linkLabelBlue.TabStop = true;
			this.linkLabelBlue.Text = "Blue:";
			this.linkLabelBlue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelBlue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBlue_LinkClicked);
			// 
			// linkLabelGreen
			// 
			this.linkLabelGreen.Location = new System.Drawing.Point(16, 208);
			this.linkLabelGreen.Name = "linkLabelGreen";
			this.linkLabelGreen.Size = new System.Drawing.Size(100, 16);
			this.linkLabelGreen.TabIndex = 21;
			this.linkLabelGreen.TabStop = true;
			this.linkLabelGreen.Text = "Green:";
			this.linkLabelGreen.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelGreen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGreen_LinkClicked);
			// 
			// linkLabelRed
			// 
			this.linkLabelRed.Location = new System.Drawing.Point(16, 160);
			this.linkLabelRed.Name = "linkLabelRed";
			this.linkLabelRed.Size = new System.Drawing.Size(100, 16);
			this.linkLabelRed.TabIndex = 20;
			this.linkLabelRed.TabStop = true;
			this.linkLabelRed.Text = "Red:";
			this.linkLabelRed.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelRed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRed_LinkClicked);
			// 
			// linkLabelBrightness
			// 
			this.linkLabelBrightness.Location = new System.Drawing.Point(16, 8);
			this.linkLabelBrightness.Name = "linkLabelBrightness";
			this.linkLabelBrightness.Size = new System.Drawing.Size(100, 16);
			this.linkLabelBrightness.TabIndex = 19;
			this.linkLabelBrightness.TabStop = true;
			this.linkLabelBrightness.Text = "Brightness:";
			this.linkLabelBrightness.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelBrightness.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBrightness_LinkClicked);
			// 
			// label12
			// 
			this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label12.Location = new System.Drawing.Point(8, 312);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(192, 3);
			this.label12.TabIndex = 18;
			// 
			// numericUpDownValue
			// 
			this.numericUpDownValue.DecimalPlaces = 1;
			this.numericUpDownValue.Increment = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 65536});
			this.numericUpDownValue.Location = new System.Drawing.Point(136, 320);
			this.numericUpDownValue.Maximum = new System.Decimal(new int[] {
																			   255,
																			   0,
																			   0,
																			   0});
			this.numericUpDownValue.Minimum = new System.Decimal(new int[] {
																			   255,
																			   0,
																			   0,
																			   -2147483648});
			this.numericUpDownValue.Name = "numericUpDownValue";
			this.numericUpDownValue.Size = new System.Drawing.Size(64, 20);
			this.numericUpDownValue.TabIndex = 17;
			this.numericUpDownValue.Value = new System.Decimal(new int[] {
																			 254,
																			 0,
																			 0,
																			 -2147483648});
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(48, 320);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(72, 23);
			this.labelName.TabIndex = 16;
			this.labelName.Text = "Brightness:";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelReShape
			// 
			this.panelReShape.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.checkBoxShowGrid,
																					   this.xpButtonDelete,
																					   this.xpButtonCrop,
																					   this.label11,
																					   this.label9,
																					   this.label7,
																					   this.radioButtonSelect,
																					   this.radioButtonPolygon,
																					   this.radioButtonCircle,
																					   this.comboBoxAspectRatio,
																					   this.radioButtonEllipse,
																					   this.radioButtonFreeHand,
																					   this.radioButtonRectangle});
			this.panelReShape.Location = new System.Drawing.Point(8, 80);
			this.panelReShape.Name = "panelReShape";
			this.panelReShape.Size = new System.Drawing.Size(216, 344);
			this.panelReShape.TabIndex = 8;
			// 
			// checkBoxShowGrid
			// 
			this.checkBoxShowGrid.Location = new System.Drawing.Point(16, 264);
			this.checkBoxShowGrid.Name = "checkBoxShowGrid";
			this.checkBoxShowGrid.Size = new System.Drawing.Size(80, 24);
			this.checkBoxShowGrid.TabIndex = 17;
			this.checkBoxShowGrid.Text = "Show Grid";
			this.checkBoxShowGrid.CheckedChanged += new System.EventHandler(this.checkBoxShowGrid_CheckedChanged);
			// 
			// xpButtonDelete
			// 
			this.xpButtonDelete.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonDelete.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonDelete.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonDelete.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonDelete.ImageList = this.imageListIcons;
			this.xpButtonDelete.ImageIndex = 11;
			this.xpButtonDelete.Location = new System.Drawing.Point(112, 232);
			this.xpButtonDelete.Name = "xpButtonDelete";
			this.xpButtonDelete.Pressed = false;
			this.xpButtonDelete.TabIndex = 16;
			this.xpButtonDelete.Text = "Remove";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonDelete, "Delet all selected cropping shapes");
			this.xpButtonDelete.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			this.xpButtonDelete.Click += new System.EventHandler(this.xpButtonDelete_Click);
			// 
			// xpButtonCrop
			// 
			this.xpButtonCrop.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCrop.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCrop.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCrop.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCrop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCrop.ImageList = this.imageListIcons;
			this.xpButtonCrop.ImageIndex = 1;
			this.xpButtonCrop.Location = new System.Drawing.Point(112, 312);
			this.xpButtonCrop.Name = "xpButtonCrop";
			this.xpButtonCrop.Pressed = false;
			this.xpButtonCrop.TabIndex = 13;
			this.xpButtonCrop.Text = "Crop";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonCrop, "Crop photo with the shape drawn on top of photo");
			this.xpButtonCrop.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			this.xpButtonCrop.Click += new System.EventHandler(this.xpButtonCrop_Click);
			// 
			// label11
			// 
			this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label11.Location = new System.Drawing.Point(8, 296);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(192, 3);
			this.label11.TabIndex = 11;
			// 
			// label9
			// 
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label9.Location = new System.Drawing.Point(8, 224);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(192, 3);
			this.label9.TabIndex = 10;
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(8, 112);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(192, 3);
			this.label7.TabIndex = 9;
			// 
			// radioButtonSelect
			// 
			this.radioButtonSelect.Location = new System.Drawing.Point(16, 232);
			this.radioButtonSelect.Name = "radioButtonSelect";
			this.radioButtonSelect.Size = new System.Drawing.Size(72, 24);
			this.radioButtonSelect.TabIndex = 7;
			this.radioButtonSelect.Text = "Select";
			this.radioButtonSelect.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// radioButtonPolygon
			// 
			this.radioButtonPolygon.Location = new System.Drawing.Point(16, 128);
			this.radioButtonPolygon.Name = "radioButtonPolygon";
			this.radioButtonPolygon.Size = new System.Drawing.Size(144, 24);
			this.radioButtonPolygon.TabIndex = 6;
			this.radioButtonPolygon.Text = "Polygon";
			this.radioButtonPolygon.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// radioButtonCircle
			// 
			this.radioButtonCircle.Location = new System.Drawing.Point(16, 160);
			this.radioButtonCircle.Name = "radioButtonCircle";
			this.radioButtonCircle.Size = new System.Drawing.Size(144, 24);
			this.radioButtonCircle.TabIndex = 5;
			this.radioButtonCircle.Text = "Circle";
			this.radioButtonCircle.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// comboBoxAspectRatio
			// 
			this.comboBoxAspectRatio.Items.AddRange(new object[] {
																	 "No Restriction",
																	 "As Photo",
																	 "3 x 4 (DVD)",
																	 "4 X 6 (Landscape)",
																	 "5 x 7 (Landscape)",
																	 "8 x 10 (LandScape)",
																	 "4 X 6 (Portrait)",
																	 "5 x 7  (Portrait)",
																	 "8 x 10  (Portrait)",
																	 "Square"});
			this.comboBoxAspectRatio.Location = new System.Drawing.Point(72, 80);
			this.comboBoxAspectRatio.Name = "comboBoxAspectRatio";
			this.comboBoxAspectRatio.Size = new System.Drawing.Size(96, 21);
			this.comboBoxAspectRatio.TabIndex = 3;
			this.comboBoxAspectRatio.Text = "No Restriction";
			this.comboBoxAspectRatio.SelectedIndexChanged += new System.EventHandler(this.comboBoxAspectRatio_SelectedIndexChanged);
			// 
			// radioButtonEllipse
			// 
			this.radioButtonEllipse.Location = new System.Drawing.Point(16, 48);
			this.radioButtonEllipse.Name = "radioButtonEllipse";
			this.radioButtonEllipse.Size = new System.Drawing.Size(144, 24);
			this.radioButtonEllipse.TabIndex = 2;
			this.radioButtonEllipse.Text = "Ellipse";
			this.radioButtonEllipse.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// radioButtonFreeHand
			// 
			this.radioButtonFreeHand.Location = new System.Drawing.Point(16, 192);
			this.radioButtonFreeHand.Name = "radioButtonFreeHand";
			this.radioButtonFreeHand.Size = new System.Drawing.Size(144, 24);
			this.radioButtonFreeHand.TabIndex = 1;
			this.radioButtonFreeHand.Text = "Free Hand";
			this.radioButtonFreeHand.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// radioButtonRectangle
			// 
			this.radioButtonRectangle.Location = new System.Drawing.Point(16, 16);
			this.radioButtonRectangle.Name = "radioButtonRectangle";
			this.radioButtonRectangle.Size = new System.Drawing.Size(144, 24);
			this.radioButtonRectangle.TabIndex = 0;
			this.radioButtonRectangle.Text = "Rectangle";
			this.radioButtonRectangle.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// xpButtonRedo
			// 
			this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRedo.ImageList = this.imageListIcons;
			this.xpButtonRedo.ImageIndex = 9;
			this.xpButtonRedo.Location = new System.Drawing.Point(128, 512);
			this.xpButtonRedo.Name = "xpButtonRedo";
			this.xpButtonRedo.Pressed = false;
			this.xpButtonRedo.TabIndex = 3;
			this.xpButtonRedo.Text = "&Redo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
			this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
			// 
			// xpButtonUndo
			// 
			this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonUndo.ImageList = this.imageListIcons;
			this.xpButtonUndo.ImageIndex = 8;
			this.xpButtonUndo.Location = new System.Drawing.Point(32, 512);
			this.xpButtonUndo.Name = "xpButtonUndo";
			this.xpButtonUndo.Pressed = false;
			this.xpButtonUndo.TabIndex = 2;
			this.xpButtonUndo.Text = "&Undo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonUndo, "Undo last change");
			this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.DefaultButton;
			this.xpButtonUndo.Click += new System.EventHandler(this.xpButtonUndo_Click);
			// 
			// toolBarEditPhoto
			// 
			this.toolBarEditPhoto.AutoSize = false;
			this.toolBarEditPhoto.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																								this.toolBarButtonLevels,
																								this.toolBarButtonGeneral,
																								this.toolBarButtonCrop,
																								this.toolBarButtonRedEye});
			this.toolBarEditPhoto.DropDownArrows = true;
			this.toolBarEditPhoto.ImageList = this.imageListIcons;
			this.toolBarEditPhoto.Location = new System.Drawing.Point(3, 16);
			this.toolBarEditPhoto.Name = "toolBarEditPhoto";
			this.toolBarEditPhoto.ShowToolTips = true;
			this.toolBarEditPhoto.Size = new System.Drawing.Size(279, 39);
			this.toolBarEditPhoto.TabIndex = 0;
			this.toolBarEditPhoto.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarEditPhoto_ButtonClick);
			// 
			// toolBarButtonLevels
			// 
			this.toolBarButtonLevels.ImageIndex = 3;
			this.toolBarButtonLevels.Text = "Levels";
			this.toolBarButtonLevels.ToolTipText = "Adjusting levels";
			// 
			// toolBarButtonGeneral
			// 
			this.toolBarButtonGeneral.ImageIndex = 0;
			this.toolBarButtonGeneral.Text = "General";
			// 
			// toolBarButtonCrop
			// 
			this.toolBarButtonCrop.ImageIndex = 1;
			this.toolBarButtonCrop.Text = "Crop";
			// 
			// toolBarButtonRedEye
			// 
			this.toolBarButtonRedEye.ImageIndex = 2;
			this.toolBarButtonRedEye.Text = "Red Eye";
			// 
			// PhotoAdjustForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(768, 650);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBoxRight,
																		  this.splitterVertical,
																		  this.groupBoxLeft,
																		  this.splitterHorizontal,
																		  this.groupBoxBottom});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "PhotoAdjustForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Adjust Photo Colors";
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoAdjustForm_HelpRequested);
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
			this.groupBoxRight.ResumeLayout(false);
			this.panelLevel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputWhite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputBlack)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGamma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlack)).EndInit();
			this.panelGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).EndInit();
			this.panelReShape.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		/// <summary>
		/// Assigning a new bitmap disposes the previous one. Callers must not assign the bitmap
		/// that is already held, or it gets disposed while still in use.
		/// </summary>
		public Bitmap Result
		{
			// Null until the Closing handler copies the After photo into newBitmap.
			get { return newBitmap; }
			set
			{
				if (newBitmap != null)
					newBitmap.Dispose();
				newBitmap = value;
			}
		}
		/// <summary>
		/// The page setters below dispose the page they replace. Always assign a clone or a new
		/// page, never the instance that is already held.
		/// </summary>
		public override BrileTor.GraphicObjects.GraphicPage SavedPage
		{
			get { return _savedPage; }
			set
			{
				if (_savedPage != null)
					_savedPage.Dispose();
				_savedPage = value;
			}
		}
		/// <summary>
		/// Both After viewers are re-pointed here, because the page they showed before has just
		/// been disposed.
		/// </summary>
		public override BrileTor.GraphicObjects.GraphicPage AfterPage
		{
			get { return _afterPage; }
			set
			{
				if (_afterPage != null)
					_afterPage.Dispose();
				_afterPage = value;
				photoViewerAfter.SetPage(_afterPage);
				photoViewerBAAfter.SetPage(_afterPage);
			}
		}
		/// <summary>
		/// Disposes the page it replaces, like SavedPage, but updates no viewer, so callers point
		/// photoViewerBefore and photoViewerBABefore at it themselves.
		/// </summary>
		public BrileTor.GraphicObjects.GraphicPage BeforePage
		{
			get { return _beforePage; }
			set
			{
				if (_beforePage != null)
					_beforePage.Dispose();
				_beforePage = value;
			}
		}

		/// <summary>
		/// Disposes the page it replaces and updates no viewer. InitializePhotoViewers assigns
		/// photoViewerOriginal.Page right after setting it.
		/// </summary>
		public BrileTor.GraphicObjects.GraphicPage OriginalPage
		{
			get { return _originalPage; }
			set
			{
				if (_originalPage != null)
					_originalPage.Dispose();
				_originalPage = value;
			}
		}
		#endregion
		#region Private Methods

		/// <summary>
		/// Copies the Levels panel values for the selected channel into _levels and recomputes the
		/// transfer tables. Index 0 of comboBoxChannel is "Value" and 1..3 are red, green and blue,
		/// so c is used both as an array index and as a HistogramChannel. The combo items must keep
		/// that order.
		/// </summary>
		private void AdjustLevel()
		{
			int c = comboBoxChannel.SelectedIndex;
			bool isColorChannel = (c != 0);
			// Values come from the number boxes, not from the sliders. The slider handlers keep
			// the two in step. Selecting Green (index 2) writes gamma[2], low_input[2] and so on,
			// and leaves the other channels' entries as they were.
			_levels.gamma[c] = (double)(double)numericUpDownGamma.Value;
			_levels.low_input[c] = (int)(int)numericUpDownBlack.Value;
			_levels.high_input[c] = (int)(int)numericUpDownWhite.Value;
			_levels.low_output[c] = (int)(int)numericUpDownOutputBlack.Value;
			_levels.high_output[c] = (int)(int)numericUpDownOutputWhite.Value;
			_levels.channel = (HistogramChannel)c;

			// Transfers are recalculated before the lookup table and the stretch, because those
			// two steps read the transfers.
			_levels.CalculateTransfers();
			_levels.LevelsLut(4, c, 4.0f);
			// isColorChannel tells the stretch whether a single colour channel is being adjusted
			// or the combined "Value" channel.
			_levels.LevelsStretch(_hist, isColorChannel);
		}

		/// <summary>
		/// Draws the histogram of the selected channel. Channel 0 ("Value") uses dark grey and 1..3
		/// use red, green and blue. The Y axis top is set to the largest bin.
		/// </summary>
		private void CreateHistogramCurve()
		{
			int c = comboBoxChannel.SelectedIndex;
			Color color = Color.DarkGray;
			double maxValue = 0;
			double[] yAxisvalues = new double[256];

			for (int i = 0; i < 256; i++)
			{
				// _hist.values is indexed [channel, bin], so channel 3 reads the blue counts for
				// bins 0..255.
				yAxisvalues[i] = (double)_hist.values[c, i];
				if (yAxisvalues[i] > maxValue)
					maxValue = yAxisvalues[i];
			}
			// The top of the Y axis is the tallest bin. If the most common level occurs 5200
			// times, the scale runs 0..5200, and that bin touches the top of the chart.
			zedGraphControlLevel.GraphPane.YAxis.Scale.Max = maxValue;
			switch (comboBoxChannel.SelectedIndex)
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
			// Old curves are removed, so only the selected channel is plotted.
			zedGraphControlLevel.GraphPane.CurveList.Clear();
			LineItem piCurve = zedGraphControlLevel.GraphPane.AddCurve("", xAxisValues, yAxisvalues,
				color, SymbolType.Circle);
			piCurve.Line.Width = 1.5f;
			// The area under the curve gets a gradient from white to the channel colour at 90
			// degrees.
			piCurve.Line.Fill = new ZedGraph.Fill(System.Drawing.Color.White, color, 90f);
			piCurve.Line.IsSmooth = true;
			piCurve.Line.SmoothTension = 0.6f;
			piCurve.Symbol.Fill = new ZedGraph.Fill(System.Drawing.Color.White);
			// Symbols are shrunk to size 1, so the 256 points read as a filled line rather than a
			// row of circles.
			piCurve.Symbol.Size = 1f;
			// AxisChange needs a Graphics object to measure with, and it is disposed straight
			// after.
			Graphics g = this.CreateGraphics();
			try
			{
				zedGraphControlLevel.GraphPane.AxisChange(g);
			}
			finally
			{
				g.Dispose();
			}
			// Repaints the chart with the new curve and rescaled axes.
			zedGraphControlLevel.Invalidate(true);
		}
		/// <summary>
		/// Makes the graph pane fill the control's client area. The Load handler calls it once,
		/// before the first curve is drawn.
		/// </summary>
		private void SetChartPaneSize()
		{
			Rectangle rect = zedGraphControlLevel.ClientRectangle;
			zedGraphControlLevel.GraphPane.Rect = rect;
		}

		/// <summary>
		/// Converts the input slider's middle marker back into a gamma value, the inverse of
		/// CalcMedian. low_high is half of the span max - min. With min 0 and max 255, low_high is
		/// 127.5. A marker at 100 gives 1 + 10 * 27.5 / 127.5 ≈ 3.16, and a marker at 200 gives
		/// (255 - 200) / 127.5 ≈ 0.43. The result is clamped to 0.1..10, the same range as
		/// numericUpDownGamma, so writing it into that control stays within its bounds.
		/// </summary>
		private double CalcGamma(int min, int max, int mid)
		{
			double low_high = (max - min);
			low_high /= 2.0;
			double gamma;

			// The exact centre maps to gamma 1. It is reachable only when max - min is even: with
			// 0..254, a marker at 127 gives 1.
			if (mid - min == low_high)
			{
				gamma = 1.0;
			}

			if (mid - min < low_high)
			{
				// Left of centre, gamma rises linearly from 1 towards 11 at min. With 0..255, a
				// marker at 0 gives 1 + 10 * 127.5 / 127.5 = 11, which the clamp turns into 10.
				gamma = 1.0 + 10.0*(low_high - (mid - min))/low_high;
			}
			else
			{
				// Right of centre, gamma falls linearly from 1 to 0 at max. With 0..255, a marker
				// at 255 gives 0, which the clamp raises to 0.1.
				gamma = (max - mid)/low_high;
			}
			return Mathematics.Clamp(gamma, 0.1, 10.0);
		}

		/// <summary>
		/// Places the input slider's middle marker for a given gamma. With min 0 and max 255: gamma
		/// 1 gives 127, gamma 2 gives (int)(127.5 - 12.75) = 114, and gamma 0.5 gives (int)(255 -
		/// 63.75) = 191. A gamma above 1 moves the marker left and a gamma below 1 moves it right.
		/// The result is clamped to 0..255.
		/// </summary>
		private int CalcMedian(int min, int max, double gamma)
		{
			double low_high = max - min;
			low_high /= 2.0;
			int mid;

			// Exact comparison works here because a gamma of 1 entered in the number box converts
			// to exactly 1.0.
			if (gamma == 1.0)
			{
				mid = (int)(min + low_high);
			}
			else
			{
				if (gamma > 1.0)
				{
					// The marker moves left by a tenth of the half-span for each unit above 1.
					// Gamma 10 with 0..255 gives (int)(127.5 - 114.75) = 12.
					mid = (int)(min + low_high - ((gamma - 1)*low_high/10.0));
				}
				else
				{
					// Gamma 0.1 with 0..255 gives (int)(255 - 12.75) = 242. Truncation means
					// CalcGamma of the result does not exactly recover the input.
					mid = (int)(max - gamma*low_high);
				}
			}
			return Mathematics.CLAMP0255(mid);
		}

		/// <summary>
		/// Lays the progress bar over the spring-sized first status panel and the cancel button
		/// over the second. It is rerun on every resize because the spring panel's width changes.
		/// </summary>
		private void InitProgressControls()
		{
			progressBarEdit.Width = statusBarPanelProgress.Width;
			progressBarEdit.Height = statusBarEditForm.Height;
			xpButtonProgressCancel.Height = statusBarEditForm.Height;
			progressBarEdit.Location = new Point(0, 0);
			// The cancel button's X is the status bar's X plus the first panel's width. With the
			// designer values, that is 3 + 656 = 659.
			xpButtonProgressCancel.Location = new Point(statusBarEditForm.Location.X + statusBarPanelProgress.Width, 0);
		}

		/// <summary>
		/// Each button that changes from checked raises radioButtonTool_CheckedChanged. With none
		/// checked, CropShapeChanged only disables the aspect-ratio combo and leaves the viewers'
		/// drawing tools as they were.
		/// </summary>
		private void UncheckAllRadioButtons()
		{
			radioButtonCircle.Checked = false;
			radioButtonEllipse.Checked = false;
			radioButtonFreeHand.Checked = false;
			radioButtonPolygon.Checked = false;
			radioButtonRectangle.Checked = false;
			radioButtonSelect.Checked = false;
		}

		/// <summary>
		/// Requires useOriginal and rotation to be set first. beforeImage is read only when
		/// useOriginal is false.
		/// </summary>
		private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
		{
			try
			{
				// photoViewerBefore is not set here. It gets ZoomFit only in the branch below that
				// creates a Before page.
				photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;

				photoViewerOriginal.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;

				//Required to display original photo properly
				GraphicPage originalPage = new GraphicPage(new RectangleF(new PointF(0, 0), new SizeF(originalImage.Width,
					originalImage.Height)));


				// The photo object goes into its own layer, which becomes layer 0 of the page.
				GraphicImage imgOriginal = new GraphicImage(originalImage);
				GraphicLayer layerOriginal = new GraphicLayer();
				layerOriginal.IsActive = false;
				layerOriginal.AddObject(imgOriginal);
				originalPage.AddLayer(layerOriginal);
				// Assigned through the property, so a page held from an earlier call would be
				// disposed.
				OriginalPage = originalPage;
				photoViewerOriginal.Page = OriginalPage;

				GraphicPage beforePage;
				// With useOriginal set, there is no separate Before page. The side-by-side Before
				// viewer shows the original page itself, and editing starts from a clone of it.
				if (useOriginal)
				{
					photoViewerBABefore.Page = OriginalPage;

					// A clone is taken because the drawing layer added below must not appear on
					// the page that the Original and Before viewers show.
					beforePage = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					BrileTor.GraphicObjects.GraphicPage beforePage1 = new BrileTor.GraphicObjects.GraphicPage(new System.Drawing.RectangleF(new System.Drawing.PointF(0f, 0f), new System.Drawing.SizeF(beforeImage.Width, beforeImage.Height)));
					BrileTor.GraphicObjects.GraphicImage imgBefore = new BrileTor.GraphicObjects.GraphicImage(beforeImage);
					BrileTor.GraphicObjects.GraphicLayer layerBefore = new BrileTor.GraphicObjects.GraphicLayer();
					layerBefore.IsActive = false;
					layerBefore.AddObject(imgBefore);
					beforePage1.AddLayer(layerBefore);
					BeforePage = beforePage1;

					photoViewerBefore.Page = BeforePage;
					photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomFit;
					photoViewerBABefore.Page = BeforePage;
					// Cloned for the same reason as the original branch: the displayed Before page
					// keeps only its photo layer.
					beforePage = (GraphicPage)BeforePage.Clone();
				}

				// Layer 0 holds the photo and stays inactive. Layer 1 is the active layer that
				// receives crop shapes. Closing reads the photo from layer 0, object 0, so this
				// layout must be kept.
				GraphicLayer layer = new GraphicLayer();
				layer.IsActive = true;
				beforePage.AddLayer(layer);
				// Index 1 is the layer just added, because each source page built above holds only
				// the photo layer at index 0.
				beforePage.ActiveLayerNumber = 1;

				// SavedPage and AfterPage start as separate clones, so edits to AfterPage never
				// touch the saved baseline.
				SavedPage = beforePage;
				AfterPage = (GraphicPage)SavedPage.Clone();
			}
			catch (Exception err)
			{
				this.LoggingError("PhotoAdjustForm:InitializePhotoViewers - " + err.ToString());
			}
		}
		/// <summary>
		/// Rebuilds both the After and Saved pages from the current source with fresh drawing
		/// layers, and resets every viewer to fit. OK is disabled because nothing is changed yet.
		/// </summary>
		private void RevertPhotoViewers()
		{
			try
			{
				BrileTor.GraphicObjects.GraphicPage afterPage, savedPage;
				if (useOriginal)
				{
					// Clones come from the source page, which holds only the photo, so the result
					// of any crop and all drawn shapes are discarded. The command history is not
					// cleared.
					afterPage = (GraphicPage)OriginalPage.Clone();
					savedPage = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					afterPage = (GraphicPage)BeforePage.Clone();
					savedPage = (GraphicPage)BeforePage.Clone();
				}

				// Each page needs its own layer instance, so two layers are created.
				GraphicLayer layer = new GraphicLayer();
				layer.IsActive = true;
				afterPage.AddLayer(layer);
				afterPage.ActiveLayerNumber = 1;
				GraphicLayer layer1 = new GraphicLayer();
				layer1.IsActive = true;
				savedPage.AddLayer(layer1);
				savedPage.ActiveLayerNumber = 1;
				// Both setters dispose the pages they replace, and the AfterPage setter also
				// points the two After viewers at the fresh page.
				SavedPage = savedPage;
				AfterPage = afterPage;

				photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
                
				// Stays disabled until CheckUndoRedoStatus or a source switch enables it again.
				xpButtonOk.Enabled = false;
				RefreshActivePanels();
			}
			catch (Exception err)
			{
				this.LoggingError("PhotoAdjustForm:RevertPhotoViewers - " + err.ToString());
			}
		}
		private void ViewZoom()
		{
			try
			{
				// Zoom mode is set first, so that the fixed-percentage cases only need to set the
				// factor. The fit, actual-size and stretch cases override it.
				photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

				// The combo index is cast straight to ZoomLevel, so the comboBoxZoom items must
				// stay in the enum's order.
				switch ((ZoomLevel)comboBoxZoom.SelectedIndex)
				{
					case ZoomLevel.ZoomFit:
						photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
						photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
						photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
						photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
						photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
						break;
					case ZoomLevel.ActualSize:
						photoViewerAfter.DisplayMode = DisplayMode.ActualSize;
						photoViewerBAAfter.DisplayMode = DisplayMode.ActualSize;
						photoViewerBABefore.DisplayMode = DisplayMode.ActualSize;
						photoViewerBefore.DisplayMode = DisplayMode.ActualSize;
						photoViewerOriginal.DisplayMode = DisplayMode.ActualSize;
						break;
					case ZoomLevel.Stretch:
						photoViewerAfter.DisplayMode = DisplayMode.Stretch;
						photoViewerBAAfter.DisplayMode = DisplayMode.Stretch;
						photoViewerBABefore.DisplayMode = DisplayMode.Stretch;
						photoViewerBefore.DisplayMode = DisplayMode.Stretch;
						photoViewerOriginal.DisplayMode = DisplayMode.Stretch;
						break;
					// Fixed factors go to all five viewers, including photoViewerBefore, whose tab
					// is absent when the original is the source.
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
						photoViewerAfter.ZoomFactor = 1f;
						photoViewerBAAfter.ZoomFactor = 1f;
						photoViewerBABefore.ZoomFactor = 1f;
						photoViewerBefore.ZoomFactor = 1f;
						photoViewerOriginal.ZoomFactor = 1f;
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
			catch (Exception err)
			{
				this.LoggingError("PhotoAdjustForm:ViewZoom - " + err.ToString());
			}
		}
		/// <summary>
		/// Each zoom step adds or subtracts 0.1 from every viewer's factor, and switches the
		/// viewers out of fit, stretch or actual-size mode first so that the factor takes effect.
		/// </summary>
		private void ZoomPhotoViewers(bool bZoomIn)
		{
			try
			{
				photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				photoViewerOriginal.DisplayMode = DisplayMode.Zoom;
				if (bZoomIn)
				{
					// Steps add up: from a factor of 1.0, three zoom-ins give 1.3.
					photoViewerAfter.ZoomFactor += 0.1f;
					photoViewerBAAfter.ZoomFactor += 0.1f;
					photoViewerBABefore.ZoomFactor += 0.1f;
					photoViewerBefore.ZoomFactor += 0.1f;
					photoViewerOriginal.ZoomFactor += 0.1f;
				}
				else
				{
					// From a factor of 1.0, three zoom-outs give 0.7.
					photoViewerAfter.ZoomFactor -= 0.1f;
					photoViewerBAAfter.ZoomFactor -= 0.1f;
					photoViewerBABefore.ZoomFactor -= 0.1f;
					photoViewerBefore.ZoomFactor -= 0.1f;
					photoViewerOriginal.ZoomFactor -= 0.1f;
				}
				RefreshActivePanels();
			}
			catch (Exception err)
			{
				this.LoggingError("PhotoAdjustForm:ZoomPhotoViewers - " + err.ToString());
			}
		}
		private void RotatePhotoViewers()
		{
			try
			{
				// Rotation steps 90 degrees clockwise and wraps around: 270 + 90 becomes 0.
				rotation += 90;
				rotation %= 360;
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerBefore.Rotation = rotation;
				photoViewerOriginal.Rotation = rotation;
				RefreshActivePanels();
			}
			catch (Exception err)
			{
				this.LoggingError("PhotoAdjustForm:RotatePhotoViewers - " + err.ToString());
			}
		}
		/// <summary>
		/// Only the selected tab is repainted, because hidden tabs repaint when they are shown.
		/// </summary>
		private void RefreshActivePanels()
		{
			if (tabControlEditPhoto.SelectedTab == tabPageAfter)
				tabPageAfter.Invalidate(true);
			else if (tabControlEditPhoto.SelectedTab == tabPageBefore)
				tabPageBefore.Invalidate(true);
			else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
				tabPageBeforeAfter.Invalidate(true);
			else if (tabControlEditPhoto.SelectedTab == tabPageOriginal)
				tabPageOriginal.Invalidate(true);
		}

		/// <summary>
		/// Both overloads lock on the form instance, the same lock that xpButtonAutoLevel_Click
		/// holds while starting the filter, then invalidate the whole form or one rectangle of it,
		/// children included.
		/// </summary>
		private void UpdatePreviewPans()
		{
			try
			{
				lock (this)
				{
					this.Invalidate(true);
				}
			}
			catch (Exception err)
			{
				this.LoggingError("PhotoAdjustForm:UpdatePreviewPans - " + err.ToString());
			}
		}

		/// <summary>
		/// Invalidates only rect and the child controls inside it, under the same lock.
		/// </summary>
		private void UpdatePreviewPans(Rectangle rect)
		{
			try
			{
				lock (this)
				{
					this.Invalidate(rect, true);
				}
			}
			catch (Exception err)
			{
				this.LoggingError("PhotoAdjustForm:UpdatePreviewPans2 - " + err.ToString());
			}
		}
		/// <summary>
		/// Must run after useOriginal is decided. The Before tab is only added when a separate
		/// Before image was supplied.
		/// </summary>
		private void InitTabPages()
		{
			this.SuspendLayout();
			// All pages are removed so that the order Original, Before, After, Before & After can
			// be rebuilt. This also runs when Use Original is toggled.
			tabControlEditPhoto.TabPages.Clear();
			tabControlEditPhoto.TabPages.Add(tabPageOriginal);
			if (!useOriginal)
				tabControlEditPhoto.TabPages.Add(tabPageBefore);
			tabControlEditPhoto.TabPages.Add(tabPageAfter);
			tabControlEditPhoto.TabPages.Add(tabPageBeforeAfter);
			// Resets the view to the Before & After tab with the General panel showing, whatever
			// was selected before.
			tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;
			panelLevel.Visible = false;
			panelGeneral.Visible = true;
			panelReShape.Visible = false;
			this.ResumeLayout();
		}
		/// <summary>
		/// Docked group boxes are sized from the form. The right panel is fixed at 285 px. The
		/// bottom buttons are placed from the right edge: with a 768 px bottom box, Help goes at
		/// 658, Cancel at 558 and OK at 458.
		/// </summary>
		private void ResizeControls()
		{
			// The bottom box is fixed at 100 px, and both top boxes take the rest of the form
			// height.
			int bottomHeight = 100;
			const int buttonWidth = 55;

			int topHeight = this.Height - bottomHeight;
			groupBoxBottom.Height = bottomHeight;
			groupBoxLeft.Height = topHeight;
			groupBoxRight.Height = topHeight;
			groupBoxLeft.Width = this.Width - 285;
			groupBoxRight.Width = 285;

			// All three buttons keep Cancel's current Y and are placed only horizontally.
			int pointY = this.xpButtonCancel.Location.Y;
			xpButtonHelp.Location = new System.Drawing.Point(groupBoxBottom.Width - buttonWidth * 2, pointY);
			xpButtonCancel.Location = new System.Drawing.Point(groupBoxBottom.Width -
				buttonWidth * 3 - 45, pointY);
			xpButtonOk.Location = new System.Drawing.Point(groupBoxBottom.Width -
				buttonWidth * 4 - 90, pointY);

			// The two Before & After halves split the tab width left over after the splitter
			// equally. Integer division drops an odd pixel.
			int totalWidth = tabControlEditPhoto.Width - splitterBeforeAfter.Width;
			int groupBoxWidth = totalWidth/2;
			groupBoxBeforeAfterLeft.Width = groupBoxWidth;
			groupBoxBeforeAfterRight.Width = groupBoxWidth;
		}
		/// <summary>
		/// OK is enabled only while there is something to undo, so the dialog cannot be confirmed
		/// with no change made.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			xpButtonRedo.Enabled = commandManager.Redoable;
			xpButtonUndo.Enabled = commandManager.Undoable;
			xpButtonOk.Enabled = commandManager.Undoable;
		}
		/// <summary>
		/// Toggles the bottom buttons, the zoom combo, and Undo and Redo together. DoBegin passes
		/// false and DoEnd passes true, and CheckUndoRedoStatus then narrows Undo, Redo and OK
		/// again.
		/// </summary>
		private void ResetButtonStates(bool bEnable)
		{
			xpButtonCancel.Enabled = bEnable;
			xpButtonOk.Enabled = bEnable;
			xpButtonRedo.Enabled = bEnable;
			xpButtonRevert.Enabled = bEnable;
			xpButtonRotate.Enabled = bEnable;
			xpButtonUndo.Enabled = bEnable;
			xpButtonZoomFit.Enabled = bEnable;
			xpButtonZoomIn.Enabled = bEnable;
			xpButtonZoomOut.Enabled = bEnable;
			comboBoxZoom.Enabled = bEnable;
		}
		#endregion
		#region Event Handling

		/// <summary>
		/// Exactly one tool panel is shown. Opening Crop clears any drawing tool choice and
		/// disables the crop controls until a shape is selected.
		/// </summary>
		private void toolBarEditPhoto_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			this.SuspendLayout();
			panelLevel.Visible = false;
			panelGeneral.Visible = false;
			panelReShape.Visible = false;
			if (e.Button == this.toolBarButtonGeneral)
			{
				panelGeneral.Visible = true;
			}
			else if (e.Button == this.toolBarButtonLevels)
			{
				panelLevel.Visible = true;
			}
			else if (e.Button == this.toolBarButtonCrop)
			{
				panelReShape.Visible = true;
				UncheckAllRadioButtons();
				comboBoxAspectRatio.Enabled = false;
				xpButtonCrop.Enabled = false;
				xpButtonDelete.Enabled = false;
			}
			this.ResumeLayout();
		}
		/// <summary>
		/// The chart axes are set up before the first curve is drawn, because the curve code only
		/// sets the Y maximum.
		/// </summary>
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			this.zedGraphControlLevel.GraphPane.XAxis.MajorGrid.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.YAxis.MajorGrid.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.Y2Axis.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.XAxis.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.YAxis.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.Title.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.XAxis.Title.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.YAxis.Title.IsVisible = false;
			this.zedGraphControlLevel.GraphPane.XAxis.Scale.Min = 0;
			this.zedGraphControlLevel.GraphPane.XAxis.Scale.Max = 255;
			this.zedGraphControlLevel.GraphPane.YAxis.Scale.Min = 0;
			SetChartPaneSize();
			CreateHistogramCurve();
			// The command history is empty at this point, so Undo, Redo and OK take its initial
			// state.
			CheckUndoRedoStatus();
		}
		/// <summary>
		/// Re-lays out the group boxes and the status-bar progress controls after every size
		/// change.
		/// </summary>
		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			this.ResizeControls();
			this.InitProgressControls();
		}
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The result bitmap is cloned from layer 0, object 0 before the pages are disposed
			// below. After disposal that bitmap can no longer be used. The result is only taken
			// when closing was not cancelled.
			if (!e.Cancel)
			{
				if (this.AfterPage != null)
				{
					BrileTor.GraphicObjects.GraphicLayer layer = this.AfterPage.GetLayerAt(0);
					BrileTor.GraphicObjects.GraphicImage img = (BrileTor.GraphicObjects.GraphicImage)layer.GetObjectAt(0);
					newBitmap = (Bitmap)img.Bitmap.Clone();
				}
			}

			// The fields are disposed directly rather than through the setters, so the viewers are
			// not re-pointed. Nulling them stops a later setter from disposing them again.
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
			if (commandManager != null)
			{
				commandManager.Dispose();
			}
			_hist.Dispose();
			_levels.Dispose();
			// The viewers are disposed here as well, after the pages they displayed.
			photoViewerAfter.Dispose();
			photoViewerBAAfter.Dispose();
			photoViewerBABefore.Dispose();
			photoViewerBefore.Dispose();
			photoViewerOriginal.Dispose();
		}

		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// All three splitters rerun the full ResizeControls layout.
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
		#region Method Implementation
		/// <summary>
		/// Stores the title text that UpdateStatusText prefixes to the percentage. The window text
		/// itself is not changed here.
		/// </summary>
		protected override void DoSetText(string text)
		{
			TitleRoot = text;
		}

		protected override void DoShowForm(object doc)
		{
		}

		protected override void DoShowPreview(object doc)
		{
		}

		/// <summary>
		/// Sets the bar to val rather than adding to it, the same as DoStepTo. val must lie within
		/// the range set by DoSetRange, or ProgressBar throws.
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
		/// DoBegin() shows the progress controls and disables the buttons before the range is
		/// applied, which also resets the bar to the range minimum.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			this.DoBegin();
			DoSetRange(minimum, maximum);
		}

		/// <summary>
		/// The other buttons are disabled while work runs, so zoom, undo and similar actions cannot
		/// change the pages mid-operation. DoEnd re-enables them.
		/// </summary>
		protected override void DoBegin()
		{
			this.progressBarEdit.Visible = true;
			this.xpButtonProgressCancel.Visible = true;
			this.ResetButtonStates(false);
		}

		/// <summary>
		/// Value is reset to the new minimum, so each run starts at 0%.
		/// </summary>
		protected override void DoSetRange(int minimum, int maximum)
		{
			this.progressBarEdit.Minimum = minimum;
			this.progressBarEdit.Maximum = maximum;
			this.progressBarEdit.Value = minimum;
		}

		protected override void DoEnd()
		{
			this.IsThreadRunning = false;
			this.progressBarEdit.Visible = false;
			this.xpButtonProgressCancel.Visible = false;
			// Replaces the percentage title left by UpdateStatusText with fixed text.
			this.Text = "Edit Photo";
			// The finished background operation is recorded for undo here, on completion. For
			// commands that are not ImageCommand, SavedPage is refreshed from the new After page.
			// ImageCommand results leave SavedPage unchanged.
			if (EditCommand != null)
			{
				commandManager.ExecuteCommand(EditCommand);
				if(!(this.EditCommand is BrileTor.ApplicationFramework.Documents.ImageCommand))
					this.SavedPage = (GraphicPage)this.AfterPage.Clone();
			}
			// ResetButtonStates(true) enables everything first, and CheckUndoRedoStatus then sets
			// Undo, Redo and OK from the history, so this order matters.
			this.ResetButtonStates(true);
			this.CheckUndoRedoStatus();
			this.panelBAAfter.Invalidate(true);
			this.panelAfter.Invalidate(true);
		}

		protected override void DoPreviewEnd()
		{
		}

		/// <summary>
		/// Percentage is Value * 100 / (Maximum - Minimum). For example, value 50 in a 0..200 range
		/// shows "25% complete". Maximum must be greater than Minimum.
		/// </summary>
		protected override void UpdateStatusText(int count)
		{
			this.Text = TitleRoot + String.Format(" - {0}% complete",
				(this.progressBarEdit.Value * 100/(this.progressBarEdit.Maximum - this.progressBarEdit.Minimum)));
		}

		#endregion

		private void xpButtonUndo_Click(object sender, EventArgs e)
		{
			// Undo shows the command's page as a clone, so the command keeps its own copy for a
			// later redo.
			UndoableCommand cmd = (UndoableCommand)commandManager.Undo();
			// Null when there is nothing left to undo. Unlike redo, undo leaves SavedPage as it
			// is.
			if (cmd != null)
			{
				this.AfterPage = (GraphicPage)cmd.Page.Clone();
				this.CheckUndoRedoStatus();
				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
			}
		}

		private void xpButtonRedo_Click(object sender, EventArgs e)
		{
			BrileTor.ApplicationFramework.Documents.UndoableCommand cmd =
				(BrileTor.ApplicationFramework.Documents.UndoableCommand)commandManager.Redo();

			if (cmd != null)
			{
				// Redoing an image or crop command also moves the saved baseline to that state.
				// Other commands only change the After page.
				if (cmd is ImageCommand)
				{
					SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				else if (cmd is CropCommand)
				{
					SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				
				// A clone is shown so that the command keeps its own page for later undo and redo.
				AfterPage = (GraphicPage)cmd.Page.Clone();
				this.CheckUndoRedoStatus();
				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
			}
		}

		private void xpButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers(true);
		}

		private void xpButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers(false);
		}

		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			RotatePhotoViewers();
		}

		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			// Setting index 0 raises comboBoxZoom_SelectedIndexChanged, which calls ViewZoom,
			// unless the index was already 0. The explicit call covers that case.
			comboBoxZoom.SelectedIndex = 0;
			ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			RevertPhotoViewers();
		}

		private float CalculateAspectRatio()
		{
			float fAspectRatio = -1.0f;
			// The combo index is cast straight to AspectRatio, so the items must stay in the
			// enum's order. "No Restriction", or any index with no case, returns -1. The ratio is
			// width over height: 4x6 Landscape is 1.5 and Portrait is about 0.667.
			switch ((AspectRatio)comboBoxAspectRatio.SelectedIndex)
			{
				// A 1600 x 1200 After page gives 1.333, and a 1200 x 1600 page gives 0.75.
				case AspectRatio.AsPhoto:
					// "As Photo" follows the current After page, so it changes after a crop.
					fAspectRatio = ((float)AfterPage.Width) / AfterPage.Height;
					break;
				case AspectRatio.DVD_3x4:
					// The DVD entry is width over height, 4 / 3 ≈ 1.333.
					fAspectRatio = 4.0f / 3.0f;
					break;
				case AspectRatio.Landscape_4x6:
					fAspectRatio = 6.0f / 4.0f;
					break;
				case AspectRatio.Landscape_5x7:
					fAspectRatio = 7.0f / 5.0f;
					break;
				case AspectRatio.Landscape_8x10:
					fAspectRatio = 10.0f / 8.0f;
					break;
				case AspectRatio.Portrait_4x6:
					fAspectRatio = 4.0f / 6.0f;
					break;
				case AspectRatio.Portrait_5x7:
					fAspectRatio = 5.0f / 7.0f;
					break;
				case AspectRatio.Portrait_8x10:
					fAspectRatio = 8.0f / 10.0f;
					break;
				case AspectRatio.Square:
					fAspectRatio = 1.0f;
					break;
			}
			return fAspectRatio;
		}
		/// <summary>
		/// Only rectangle and ellipse use the aspect-ratio restriction. The tool goes to whichever
		/// After viewer is on the visible tab. If another tab is shown, no viewer receives it.
		/// </summary>
		private void CropShapeChanged()
		{
			comboBoxAspectRatio.Enabled = false;

			if (radioButtonRectangle.Checked == true)
			{
				comboBoxAspectRatio.Enabled = true;
				if (tabControlEditPhoto.SelectedTab == tabPageAfter)
				{
					photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Rectangle;
				}
				else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
				{
					photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Rectangle;
				}
				// The ratio goes to both After viewers whichever tab is visible, so switching tabs
				// keeps the restriction.
				photoViewerAfter.AspectRatio = CalculateAspectRatio();
				photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
			}
			else if (radioButtonEllipse.Checked == true)
			{
				comboBoxAspectRatio.Enabled = true;
				if (tabControlEditPhoto.SelectedTab == tabPageAfter)
				{
					photoViewerAfter.DrawingTool = DrawingTool.Ellipse;
				}
				else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
				{
					photoViewerBAAfter.DrawingTool = DrawingTool.Ellipse;
				}
				photoViewerAfter.AspectRatio = CalculateAspectRatio();
				photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
			}
			else if (radioButtonCircle.Checked == true)
			{
				if (tabControlEditPhoto.SelectedTab == tabPageAfter)
				{
					photoViewerAfter.DrawingTool = DrawingTool.Circle;
				}
				else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
				{
					photoViewerBAAfter.DrawingTool = DrawingTool.Circle;
				}
			}
			else if (radioButtonFreeHand.Checked == true)
			{
				if (tabControlEditPhoto.SelectedTab == tabPageAfter)
				{
					photoViewerAfter.DrawingTool = DrawingTool.FreeHand;
				}
				else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
				{
					photoViewerBAAfter.DrawingTool = DrawingTool.FreeHand;
				}
			}
			else if (radioButtonPolygon.Checked == true)
			{
				if (tabControlEditPhoto.SelectedTab == tabPageAfter)
				{
					photoViewerAfter.DrawingTool = DrawingTool.Polygon;
				}
				else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
				{
					photoViewerBAAfter.DrawingTool = DrawingTool.Polygon;
				}
			}
			else if (radioButtonSelect.Checked == true)
			{
				if (tabControlEditPhoto.SelectedTab == tabPageAfter)
				{
					photoViewerAfter.DrawingTool = DrawingTool.Selection;
				}
				else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
				{
					photoViewerBAAfter.DrawingTool = DrawingTool.Selection;
				}
			}
		}

		/// <summary>
		/// Shared by all six tool radio buttons. It fires for both the button being cleared and the
		/// one being checked, and CropShapeChanged reads the current Checked states each time.
		/// </summary>
		private void radioButtonTool_CheckedChanged(object sender, System.EventArgs e)
		{
			CropShapeChanged();
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}

		/// <summary>
		/// A selection in one After viewer is mirrored in the other and switches both to selection
		/// mode, so the two views stay in step. Crop and Remove are enabled only once something is
		/// selected.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, BrileTor.SelectChangedArgs e)
		{
			// Deselection (Selected false) changes nothing, so Crop and Remove keep whatever state
			// they had.
			if (e.Selected)
			{
				photoViewerAfter.SelectObject(e.GraphicObject);
				photoViewerAfter.MouseMode = MOUSE_MODE.Selection;
				photoViewerAfter.DrawingTool = DrawingTool.Selection;
				// Checking Select raises CropShapeChanged, which sets the Selection tool on the
				// After viewer of the visible tab.
				radioButtonSelect.Checked = true;

				xpButtonCrop.Enabled = true;
				xpButtonDelete.Enabled = true;
				photoViewerAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, BrileTor.SelectChangedArgs e)
		{
			if (e.Selected)
			{
				photoViewerBAAfter.SelectObject(e.GraphicObject);
				photoViewerBAAfter.MouseMode = MOUSE_MODE.Selection;
				photoViewerBAAfter.DrawingTool = DrawingTool.Selection;
				radioButtonSelect.Checked = true;

				xpButtonCrop.Enabled = true;
				xpButtonDelete.Enabled = true;
				photoViewerBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// After a shape moves or resizes in one viewer, the other viewer's selection box is
		/// rebuilt, because both show the same page.
		/// </summary>
		private void photoViewerAfter_ObjectPositionChanged(object sender, BrileTor.MovedEventArgs e)
		{
			photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerAfter_ObjectSizeChanged(object sender, BrileTor.ResizedEventArgs e)
		{
			photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectPositionChanged(object sender, BrileTor.MovedEventArgs e)
		{
			photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectSizeChanged(object sender, BrileTor.ResizedEventArgs e)
		{
			photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate(true);
		}

		private void xpButtonCrop_Click(object sender, System.EventArgs e)
		{
			// The page is snapshotted before cropping so that the crop command holds both the
			// pre-crop and post-crop states for undo and redo.
			this.SavedPage = (BrileTor.GraphicObjects.GraphicPage)this.AfterPage.Clone();
			BrileTor.GraphicObjects.GraphicPage newPage = this.AfterPage.CropImage();
			// When CropImage returns null, nothing is pushed to the undo stack, but SavedPage has
			// already been replaced by the snapshot.
			if (newPage != null)
			{
				// A cropped page comes back without a drawing layer. A fresh active layer is added
				// at index 1 so that shapes can be drawn on the new image.
				GraphicLayer layer = new GraphicLayer();
				layer.IsActive = true;
				newPage.AddLayer(layer);
				newPage.ActiveLayerNumber = 1;

				// The setter disposes the uncropped After page, which is why SavedPage holds the
				// separate clone taken above.
				AfterPage = newPage;

				// Layer 1 holds the drawn crop shapes. Clearing it in the saved snapshot keeps
				// undo from bringing the shapes back along with the uncropped image.
				BrileTor.GraphicObjects.GraphicLayer selectedLayerOld = this.SavedPage.GetLayerAt(1);
				selectedLayerOld.RemoveAllObjects();

				// The command gets the pre-crop snapshot and the cropped page. Redo later restores
				// the cropped state into both SavedPage and AfterPage.
				CropCommand cropCmd = new CropCommand(SavedPage, AfterPage);

				commandManager.ExecuteCommand((Command)cropCmd);
				CheckUndoRedoStatus();
				//Refresh the display
				this.photoViewerAfter.Invalidate(true);
				this.photoViewerBAAfter.Invalidate(true);
				// The tool choice is cleared and Crop disabled until a new shape is selected.
				// Remove keeps its state.
				UncheckAllRadioButtons();
				xpButtonCrop.Enabled = false;
			}
		}

		private void xpButtonDelete_Click(object sender, System.EventArgs e)
		{
			// Deletes the selected shapes from the page that both After viewers display.
			BrileTor.GraphicObjects.GraphicPage savedPage = photoViewerAfter.Page;
			// No command is recorded for the deletion, so Undo does not bring the shapes back.
			savedPage.DeleteSelection();

			this.photoViewerAfter.Invalidate(true);
			this.photoViewerBAAfter.Invalidate(true);
		}

		/// <summary>
		/// The grid is shown or hidden only in the two After viewers.
		/// </summary>
		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			bool showGrid = checkBoxShowGrid.Checked;

			photoViewerAfter.ShowGrid = showGrid;
			photoViewerBAAfter.ShowGrid = showGrid;
			photoViewerAfter.Invalidate();
			photoViewerBAAfter.Invalidate();
		}

		/// <summary>
		/// Both After viewers get the new ratio, even while a tool that ignores it is active. No
		/// Restriction sends -1.
		/// </summary>
		private void comboBoxAspectRatio_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			photoViewerAfter.AspectRatio = CalculateAspectRatio();
			photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
		}

		/// <summary>
		/// Looks up the message text by resource id through StringManager and shows a new balloon
		/// near the mouse pointer.
		/// </summary>
		private void ShowMessageBox(string id)
		{
			try
			{
				this.tipBalloon = new BrileTor.PhotoMessageBox.TipBalloon();
				this.tipBalloon.Message = StringManager.GetString(id);
				// MousePosition is in screen coordinates, so it is converted to this form's client
				// coordinates before the balloon is placed.
				Point mousePos = this.PointToClient(new System.Drawing.Point(System.Windows.Forms.Control.MousePosition.X,
					System.Windows.Forms.Control.MousePosition.Y));
				this.tipBalloon.setBalloonPosition(this, mousePos);
				this.tipBalloon.Show();
			}
			catch (System.Exception err)
			{
				this.LoggingError("PhotoAdjustForm:ShowMessageBox - " + err.ToString());
			}
		}

		/// <summary>
		/// Each help link shows its matching resource string in a balloon through ShowMessageBox.
		/// </summary>
		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ShowMessageBox("IDS_EDIT_BRIGHTNESS");
		}

		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ShowMessageBox("IDS_EDIT_CONTRAST");
		}

		private void linkLabelSharpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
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
		/// Switching the source discards all edits through a revert. OK is then enabled so that the
		/// source change alone can be confirmed.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				this.useOriginal = this.checkBoxUseOriginal.Checked;
				GraphicPage sourcePage = useOriginal ? OriginalPage : BeforePage;
				// The side-by-side Before viewer is re-pointed first. RevertPhotoViewers then
				// rebuilds the After and Saved pages from the new source.
				photoViewerBABefore.Page = sourcePage;
				this.RevertPhotoViewers();
				// Adds or removes the Before tab for the new source and resets the selected tab
				// and the visible panel.
				this.InitTabPages();
				_hist.Dispose();
				// Rebuilt from the photo in layer 0, object 0 of the new source, so the chart
				// matches the image that editing now starts from.
				_hist = new Histogram(((GraphicImage)sourcePage.GetLayerAt(0).GetObjectAt(0)).Bitmap, 4);
				_hist.Calculate();
				CreateHistogramCurve();
				// Set after RevertPhotoViewers, which disables OK.
				this.xpButtonOk.Enabled = true;
			}
			catch (System.Exception)
			{
			}
			finally
			{
				// The default cursor is restored even when an exception was caught.
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Passes cancellation to the base class's AbortWork.
		/// </summary>
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			this.AbortWork();
		}

		/// <summary>
		/// The Auto button runs an unsharp mask with threshold 0, amount 0.5 and radius 5, passed
		/// to the filter through ImageParam.
		/// </summary>
		private void xpButtonAutoLevel_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock (this)
				{
					UnsharpenMaskManager filter = new UnsharpenMaskManager(this);

					UnsharpMaskParam param = new UnsharpMaskParam();
					param.threshold = 0;
					param.amount = 0.50;
					param.radius = 5.0;

					// Must be set before UnsharpMask starts, because the parameters reach the
					// filter through this form.
					this.ImageParam = param;

					filter.UnsharpMask();
				}
			}
			catch (System.Exception err)
			{
				LoggingError("PhotoAdjustForm:xpButtonAutoLevel_Click - " + err.ToString());
			}
		}

		/// <summary>
		/// Levels are recomputed only when a drag ends. RangeChanging only syncs the number boxes.
		/// </summary>
		private void rangeTrackBarInput_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustLevel();
		}

		/// <summary>
		/// While the range is being dragged, the black and white boxes follow the markers, and the
		/// middle marker is repositioned to keep the current gamma.
		/// </summary>
		private void rangeTrackBarInput_RangeChanging(object sender, System.EventArgs e)
		{
			int min = rangeTrackBarInput.RangeMinimum;
			double gamma = (double)numericUpDownGamma.Value;
			int max = rangeTrackBarInput.RangeMaximum;
			int med = CalcMedian(min, max, gamma);

			// These assignments raise the boxes' ValueChanged handlers, which write the same min
			// and max back into the slider.
			numericUpDownBlack.Value = (decimal)min;
			numericUpDownWhite.Value = (decimal)max;
			rangeTrackBarInput.RangeMedian = med;
			rangeTrackBarInput.Invalidate(true);
		}

		/// <summary>
		/// Dragging the middle marker rewrites gamma from its position. The levels are only
		/// reapplied when the drag ends.
		/// </summary>
		private void rangeTrackBarInput_MedianChanging(object sender, System.EventArgs e)
		{
			int min = rangeTrackBarInput.RangeMinimum;
			int med = rangeTrackBarInput.RangeMedian;
			int max = rangeTrackBarInput.RangeMaximum;
			double gamma = CalcGamma(min, max, med);

			numericUpDownBlack.Value = (decimal)min;
			// Raises numericUpDownGamma_ValueChanged, which places the median again through
			// CalcMedian.
			numericUpDownGamma.Value = (decimal)gamma;
			numericUpDownWhite.Value = (decimal)max;
		}

		private void rangeTrackBarInput_MedianChanged(object sender, System.EventArgs e)
		{
			AdjustLevel();
		}

		private void rangeTrackBarOutput_RangeChanging(object sender, System.EventArgs e)
		{
			// The ValueChanged handlers of these boxes write the values back into the output
			// slider.
			numericUpDownOutputBlack.Value = (decimal)rangeTrackBarOutput.RangeMinimum;
			numericUpDownOutputWhite.Value = (decimal)rangeTrackBarOutput.RangeMaximum;
		}

		private void rangeTrackBarOutput_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustLevel();
		}

		/// <summary>
		/// Only the right-hand colour of the sliders follows the channel. White is used for
		/// "Value".
		/// </summary>
		private void comboBoxChannel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Color color = Color.White;
			switch (comboBoxChannel.SelectedIndex)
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
			rangeTrackBarInput.RightColor = color;
			rangeTrackBarOutput.RightColor = color;
			// Only the chart is redrawn. The boxes and sliders keep their values, and AdjustLevel
			// writes them to the newly selected channel when the next drag ends.
			CreateHistogramCurve();
		}

		/// <summary>
		/// Typing a value moves the slider marker only. AdjustLevel does not run until a slider
		/// drag ends.
		/// </summary>
		private void numericUpDownBlack_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarInput.RangeMinimum = (int)(int)numericUpDownBlack.Value;
		}

		/// <summary>
		/// Moves the middle marker to match the new gamma within the current input range.
		/// </summary>
		private void numericUpDownGamma_ValueChanged(object sender, System.EventArgs e)
		{
			int min = rangeTrackBarInput.RangeMinimum;
			int max = rangeTrackBarInput.RangeMaximum;
			rangeTrackBarInput.RangeMedian = CalcMedian(min, max, (double)(double)numericUpDownGamma.Value);
		}

		private void numericUpDownWhite_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarInput.RangeMaximum = (int)(int)numericUpDownWhite.Value;
		}

		private void numericUpDownOutputBlack_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarOutput.RangeMinimum = (int)(int)numericUpDownOutputBlack.Value;
		}

		private void numericUpDownOutputWhite_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarOutput.RangeMaximum = (int)(int)numericUpDownOutputWhite.Value;
		}

		/// <summary>
		/// Routes the button to the same handler that F1 raises, passing the current mouse
		/// position.
		/// </summary>
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			this.PhotoAdjustForm_HelpRequested(this, new
				System.Windows.Forms.HelpEventArgs(System.Windows.Forms.Control.MousePosition));
		}

		/// <summary>
		/// Opens the ImageOperations.htm help topic through Utils.OnHelpRequested.
		/// </summary>
		private void PhotoAdjustForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			BrileTor.SystemFramework.Utils.OnHelpRequested(this, hlpevent, "ImageOperations.htm");
		}

		/// <summary>
		/// Forwards to Utils.LogginError. The catch blocks that log in this form call it with the
		/// method name and the exception text.
		/// </summary>
		private void LoggingError(string msg)
		{
			BrileTor.SystemFramework.Utils.LogginError(msg);
		}


	}
}
