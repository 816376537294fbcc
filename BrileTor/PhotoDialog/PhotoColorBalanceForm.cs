/*
 * Runs a colour-balance dialog over a bitmap. The source image, an optional separate before image,
 * the edited after image and a side-by-side before/after view are each shown in PhotoViewer
 * controls bound to GraphicPage objects. Moving a red, green or blue slider, or typing in its box,
 * builds a ColorBalanceParam and passes it, with the last applied set, to a ColorBalanceManager
 * created with this form. The ProgressForm overrides show progress and lock the controls. On
 * completion they push the finished command onto a CommandManager that drives undo, redo and
 * revert. The constructor must settle the edit source before the viewers and tabs are built.
 * Closing copies the after image into Result before the pages are disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.FilterManager;
using BrileTor.PhotoMessageBox;
using BrileTor.SystemFramework;
using BrileTor.ExtendedInterface;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for PhotoColorBalanceForm.
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoColorBalanceForm : BrileTor.ApplicationFramework.ProgressForm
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
		/// <summary>
		/// Holds the undo/redo history of applied commands. It is created in the constructor,
		/// filled in DoEnd, emptied by RevertPhotoViewers and disposed when the form closes.
		/// </summary>
		private BrileTor.ApplicationFramework.Documents.CommandManager commandManager = null;
		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		// EditParms
		private ImageParam previousParms = null;
		/// <summary>
		/// currentParms is the parameter set of the run in progress, captured in
		/// AdjustColorBalance. DoEnd promotes it to previousParms once a colour-balance or HSL
		/// command finishes. Until then, previousParms still describes the image on screen.
		/// </summary>
		private ImageParam currentParms = null;
		/// <summary>
		/// Display rotation in degrees, shared by all five viewers. It is seeded from the
		/// constructor argument and stepped by 90 on each rotate click.
		/// </summary>
		private float rotation = 0.0f;

		/// <summary>
		/// Replaced by a new balloon on every ShowMessageBox call.
		/// </summary>
		private BrileTor.PhotoMessageBox.TipBalloon tipBalloon = null;

		private System.Windows.Forms.ComboBox comboBoxZoom;

		/// <summary>
		/// Each value's position equals a combo box item index, so the selected index can be cast
		/// directly. For example, picking "150%" gives index 6, which is Zoom_150.
		/// </summary>
		private enum ZoomLevel
		{
			ZoomFit,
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

		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		/// <summary>
		/// The original page always holds the supplied original bitmap. The before page exists only
		/// when a separate before bitmap was given. The after page is what both after viewers
		/// display. The saved page is the working copy exposed to the base class through the
		/// SavedPage override.
		/// </summary>
		private GraphicPage _originalPage = null;
		private GraphicPage _beforePage = null;
		private GraphicPage _afterPage = null;
		private GraphicPage _savedPage = null;
		/// <summary>
		/// True while edits start from the original page rather than the before page. The
		/// constructor decides it, and the use-original check box flips it.
		/// </summary>
		private bool useOriginal = true;
		/// <summary>
		/// The bitmap handed back to the caller. It is filled only in PhotoEditForm_Closing.
		/// </summary>
		private System.Drawing.Bitmap newBitmap = null;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		private BrileTor.ExtendedInterface.XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		/// <summary>
		/// Created on the first adjustment and kept for the life of the form. It is disposed when
		/// the form closes.
		/// </summary>
		private ColorBalanceManager cbManager = null;

		public PhotoColorBalanceForm(Bitmap original, Bitmap before, int rot)
		{
			// Designer setup must come first, because every later step reads or writes the
			// designer controls.
			InitializeComponent();

			// useOriginal must be decided here, because InitializePhotoViewers and InitTabPages
			// both branch on it. The use-original option appears only when a separate before image
			// was supplied.
			if( before != null )
			{
				useOriginal = false;
				this.checkBoxUseOriginal.Visible = true;
				this.linkLabelUseOriginal.Visible = true;
				// CheckBox starts unchecked, so assigning false does not raise CheckedChanged, and
				// no revert runs during construction.
				this.checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				this.checkBoxUseOriginal.Visible = false;
				this.linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}
			// Positions the bottom buttons and splits the before/after halves from the initial
			// form size.
			ResizeControls();

			commandManager = new CommandManager();
			// The rotation must be stored before InitializePhotoViewers, which copies it into each
			// viewer.
			this.rotation = rot;

			this.InitializePhotoViewers(original, before);

			// These are set before ResetImageParms and InitTabPages, so the first parameter
			// snapshot sees Midtones with luminosity preserved.
			this.checkBoxPreserveLuminosity.Checked = true;
			this.radioButtonMidtons.Checked = true;
			
			// The progress bar and its cancel button are re-parented onto the status bar and
			// hidden until DoBegin shows them.
			this.xpButtonProgressCancel.Parent = this.statusBarEditForm;
			this.progressBarEdit.Parent = this.statusBarEditForm;
			this.xpButtonProgressCancel.Visible = false;
			this.progressBarEdit.Visible = false;

			// Brings the sliders to the neutral state with bResetParam raised, so no
			// colour-balance run starts while the form is still being built.
			ResetImageParms();
			
			// Sizes the progress bar and its cancel button to the status bar, now that they sit on
			// it.
			InitProgressControls();
			// Runs last, because it snapshots previousParms from the controls that were just
			// reset.
			InitTabPages();
		}

		/// <summary>
		/// components owns the image list and the tool tip created in InitializeComponent.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Code

		private System.Windows.Forms.GroupBox groupBoxRight;
		private System.Windows.Forms.Panel panelRGB;
		private System.Windows.Forms.NumericUpDown nudBlue;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarBlue;
		private System.Windows.Forms.NumericUpDown nudGreen;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarGreen;
		private System.Windows.Forms.NumericUpDown nudRed;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarRed;
		private System.Windows.Forms.LinkLabel linkLabel1;
		/// <summary>
		/// The three range buttons are read only by BuildColorBalanceParms to choose the
		/// TransferMode.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonMidtons;
		private System.Windows.Forms.RadioButton radioButtonHighlights;
		private System.Windows.Forms.RadioButton radioButtonShadow;
		private System.Windows.Forms.LinkLabel linkLabelPreserveLuminosity;
		private System.Windows.Forms.CheckBox checkBoxPreserveLuminosity;
		private System.Windows.Forms.LinkLabel linkLabelBalanceRange;
		private System.Windows.Forms.LinkLabel linkLabelYellow;
		private System.Windows.Forms.LinkLabel linkLabelCyan;
		private System.Windows.Forms.LinkLabel linkLabelMagenta;
		private System.Windows.Forms.LinkLabel linkLabelBlue;
		private System.Windows.Forms.LinkLabel linkLabelGreen;
		/// <summary>
		/// Toggles the grid on the after viewers through checkBoxShowGrid_CheckedChanged.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxShowGrid;
		private BrileTor.ExtendedInterface.XPButton xpButtonHelp;
		private System.Windows.Forms.LinkLabel linkLabelRed;

		/// <summary>
		/// The sliders span -100 to 100 and start at 0. The numeric boxes take the same range,
		/// their minimum being the decimal -100 and their maximum the control's default of 100. The
		/// range buttons and the luminosity box get no handlers here, so their state takes effect
		/// only when a later slider or box change builds the next parameter set.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoColorBalanceForm));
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
			this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
			this.checkBoxPreserveLuminosity = new System.Windows.Forms.CheckBox();
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.panelRGB = new System.Windows.Forms.Panel();
			this.nudBlue = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarBlue = new RangeTrackBar();
			this.nudGreen = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarGreen = new RangeTrackBar();
			this.nudRed = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarRed = new RangeTrackBar();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.radioButtonMidtons = new System.Windows.Forms.RadioButton();
			this.radioButtonHighlights = new System.Windows.Forms.RadioButton();
			this.radioButtonShadow = new System.Windows.Forms.RadioButton();
			this.linkLabelPreserveLuminosity = new System.Windows.Forms.LinkLabel();
			this.linkLabelBalanceRange = new System.Windows.Forms.LinkLabel();
			this.linkLabelYellow = new System.Windows.Forms.LinkLabel();
			this.linkLabelCyan = new System.Windows.Forms.LinkLabel();
			this.linkLabelMagenta = new System.Windows.Forms.LinkLabel();
			this.linkLabelBlue = new System.Windows.Forms.LinkLabel();
			this.linkLabelGreen = new System.Windows.Forms.LinkLabel();
			this.linkLabelRed = new System.Windows.Forms.LinkLabel();
			this.checkBoxShowGrid = new System.Windows.Forms.CheckBox();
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
			this.panelRGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRed)).BeginInit();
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
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 13;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(304, 8);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 54;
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
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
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
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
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
			this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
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
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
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
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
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
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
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
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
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
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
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
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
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
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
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
			this.photoViewerOriginal.AspectRatio = ((System.Single)(1));
			this.photoViewerOriginal.AutoScroll = true;
			this.photoViewerOriginal.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.Normal;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NORMAL;
			this.photoViewerOriginal.mParent = this.panelOriginal;
			this.photoViewerOriginal.Name = "photoViewerOriginal";
			this.photoViewerOriginal.ObjectSelected = false;
			this.photoViewerOriginal.Page = null;
			this.photoViewerOriginal.Rotation = 0F;
			this.photoViewerOriginal.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerOriginal.ShowGrid = false;
			this.photoViewerOriginal.Size = new System.Drawing.Size(511, 558);
			this.photoViewerOriginal.TabIndex = 1;
			this.photoViewerOriginal.ZoomFactor = ((System.Single)(1));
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
			this.photoViewerAfter.AspectRatio = ((System.Single)(1));
			this.photoViewerAfter.AutoScroll = true;
			this.photoViewerAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Normal;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NORMAL;
			this.photoViewerAfter.mParent = this.panelAfter;
			this.photoViewerAfter.Name = "photoViewerAfter";
			this.photoViewerAfter.ObjectSelected = false;
			this.photoViewerAfter.Page = null;
			this.photoViewerAfter.Rotation = 0F;
			this.photoViewerAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerAfter.ShowGrid = false;
			this.photoViewerAfter.Size = new System.Drawing.Size(511, 558);
			this.photoViewerAfter.TabIndex = 1;
			this.photoViewerAfter.ZoomFactor = ((System.Single)(1));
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
			this.photoViewerBefore.AspectRatio = ((System.Single)(1));
			this.photoViewerBefore.AutoScroll = true;
			this.photoViewerBefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Normal;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NORMAL;
			this.photoViewerBefore.mParent = this.panelBefore;
			this.photoViewerBefore.Name = "photoViewerBefore";
			this.photoViewerBefore.ObjectSelected = false;
			this.photoViewerBefore.Page = null;
			this.photoViewerBefore.Rotation = 0F;
			this.photoViewerBefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBefore.ShowGrid = false;
			this.photoViewerBefore.Size = new System.Drawing.Size(511, 558);
			this.photoViewerBefore.TabIndex = 1;
			this.photoViewerBefore.ZoomFactor = ((System.Single)(1));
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
			this.photoViewerBAAfter.AspectRatio = ((System.Single)(1));
			this.photoViewerBAAfter.AutoScroll = true;
			this.photoViewerBAAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Normal;
			this.photoViewerBAAfter.KeepAspectRatio = false;
			this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NORMAL;
			this.photoViewerBAAfter.mParent = this.panelBAAfter;
			this.photoViewerBAAfter.Name = "photoViewerBAAfter";
			this.photoViewerBAAfter.ObjectSelected = false;
			this.photoViewerBAAfter.Page = null;
			this.photoViewerBAAfter.Rotation = 0F;
			this.photoViewerBAAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBAAfter.ShowGrid = false;
			this.photoViewerBAAfter.Size = new System.Drawing.Size(291, 539);
			this.photoViewerBAAfter.TabIndex = 1;
			this.photoViewerBAAfter.ZoomFactor = ((System.Single)(1));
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
			this.photoViewerBABefore.AspectRatio = ((System.Single)(1));
			this.photoViewerBABefore.AutoScroll = true;
			this.photoViewerBABefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBABefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Normal;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NORMAL;
			this.photoViewerBABefore.mParent = this.panelBABefore;
			this.photoViewerBABefore.Name = "photoViewerBABefore";
			this.photoViewerBABefore.ObjectSelected = false;
			this.photoViewerBABefore.Page = null;
			this.photoViewerBABefore.Rotation = 0F;
			this.photoViewerBABefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBABefore.ShowGrid = false;
			this.photoViewerBABefore.Size = new System.Drawing.Size(178, 539);
			this.photoViewerBABefore.TabIndex = 1;
			this.photoViewerBABefore.ZoomFactor = ((System.Single)(1));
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
			// checkBoxPreserveLuminosity
			// 
			this.checkBoxPreserveLuminosity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPreserveLuminosity.Location = new System.Drawing.Point(24, 384);
			this.checkBoxPreserveLuminosity.Name = "checkBoxPreserveLuminosity";
			this.checkBoxPreserveLuminosity.Size = new System.Drawing.Size(16, 24);
			this.checkBoxPreserveLuminosity.TabIndex = 30;
			this.toolTipPhotoEdit.SetToolTip(this.checkBoxPreserveLuminosity, "Keep Luminosity");
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.panelRGB);
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
			this.groupBoxRight.TabIndex = 9;
			this.groupBoxRight.TabStop = false;
			// 
			// panelRGB
			// 
			this.panelRGB.Controls.Add(this.nudBlue);
			this.panelRGB.Controls.Add(this.rangeTrackBarBlue);
			this.panelRGB.Controls.Add(this.nudGreen);
			this.panelRGB.Controls.Add(this.rangeTrackBarGreen);
			this.panelRGB.Controls.Add(this.nudRed);
			this.panelRGB.Controls.Add(this.rangeTrackBarRed);
			this.panelRGB.Controls.Add(this.linkLabel1);
			this.panelRGB.Controls.Add(this.radioButtonMidtons);
			this.panelRGB.Controls.Add(this.radioButtonHighlights);
			this.panelRGB.Controls.Add(this.radioButtonShadow);
			this.panelRGB.Controls.Add(this.linkLabelPreserveLuminosity);
			this.panelRGB.Controls.Add(this.checkBoxPreserveLuminosity);
			this.panelRGB.Controls.Add(this.linkLabelBalanceRange);
			this.panelRGB.Controls.Add(this.linkLabelYellow);
			this.panelRGB.Controls.Add(this.linkLabelCyan);
			this.panelRGB.Controls.Add(this.linkLabelMagenta);
			this.panelRGB.Controls.Add(this.linkLabelBlue);
			this.panelRGB.Controls.Add(this.linkLabelGreen);
			this.panelRGB.Controls.Add(this.linkLabelRed);
			this.panelRGB.Controls.Add(this.checkBoxShowGrid);
			this.panelRGB.Location = new System.Drawing.Point(12, 16);
			this.panelRGB.Name = "panelRGB";
			this.panelRGB.Size = new System.Drawing.Size(216, 536);
			this.panelRGB.TabIndex = 18;
			// 
			// nudBlue
			// 
			this.nudBlue.Location = new System.Drawing.Point(168, 344);
			this.nudBlue.Minimum = new System.Decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.nudBlue.Name = "nudBlue";
			this.nudBlue.Size = new System.Drawing.Size(48, 20);
			this.nudBlue.TabIndex = 41;
			this.nudBlue.ValueChanged += new System.EventHandler(this.nudBlue_ValueChanged);
			// 
			// rangeTrackBarBlue
			// 
			this.rangeTrackBarBlue.DivisionNum = 20;
			this.rangeTrackBarBlue.HeightOfBar = 8;
			this.rangeTrackBarBlue.HeightOfMark = 24;
			this.rangeTrackBarBlue.HeightOfTick = 6;
			this.rangeTrackBarBlue.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarBlue.LeftColor = System.Drawing.Color.Yellow;
			this.rangeTrackBarBlue.Location = new System.Drawing.Point(8, 344);
			this.rangeTrackBarBlue.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.One;
			this.rangeTrackBarBlue.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Wedge;
			this.rangeTrackBarBlue.Name = "rangeTrackBarBlue";
			this.rangeTrackBarBlue.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarBlue.RangeMaximum = 100;
			this.rangeTrackBarBlue.RangeMedian = 100;
			this.rangeTrackBarBlue.RangeMinimum = 0;
			this.rangeTrackBarBlue.RightColor = System.Drawing.Color.Blue;
			this.rangeTrackBarBlue.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarBlue.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarBlue.TabIndex = 40;
			this.rangeTrackBarBlue.TotalMaximum = 100;
			this.rangeTrackBarBlue.TotalMinimum = -100;
			this.rangeTrackBarBlue.RangeChanging += new RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBlue_RangeChanging);
			this.rangeTrackBarBlue.RangeChanged += new RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBlue_RangeChanged);
			// 
			// nudGreen
			// 
			this.nudGreen.Location = new System.Drawing.Point(168, 272);
			this.nudGreen.Minimum = new System.Decimal(new int[] {
																	 100,
																	 0,
																	 0,
																	 -2147483648});
			this.nudGreen.Name = "nudGreen";
			this.nudGreen.Size = new System.Drawing.Size(48, 20);
			this.nudGreen.TabIndex = 39;
			this.nudGreen.ValueChanged += new System.EventHandler(this.nudGreen_ValueChanged);
			// 
			// rangeTrackBarGreen
			// 
			this.rangeTrackBarGreen.DivisionNum = 20;
			this.rangeTrackBarGreen.HeightOfBar = 8;
			this.rangeTrackBarGreen.HeightOfMark = 24;
			this.rangeTrackBarGreen.HeightOfTick = 6;
			this.rangeTrackBarGreen.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarGreen.LeftColor = System.Drawing.Color.Magenta;
			this.rangeTrackBarGreen.Location = new System.Drawing.Point(8, 272);
			this.rangeTrackBarGreen.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.One;
			this.rangeTrackBarGreen.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Wedge;
			this.rangeTrackBarGreen.Name = "rangeTrackBarGreen";
			this.rangeTrackBarGreen.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarGreen.RangeMaximum = 100;
			this.rangeTrackBarGreen.RangeMedian = 100;
			this.rangeTrackBarGreen.RangeMinimum = 0;
			this.rangeTrackBarGreen.RightColor = System.Drawing.Color.Green;
			this.rangeTrackBarGreen.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarGreen.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarGreen.TabIndex = 38;
			this.rangeTrackBarGreen.TotalMaximum = 100;
			this.rangeTrackBarGreen.TotalMinimum = -100;
			this.rangeTrackBarGreen.RangeChanging += new RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarGreen_RangeChanging);
			this.rangeTrackBarGreen.RangeChanged += new RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarGreen_RangeChanged);
			// 
			// nudRed
			// 
			this.nudRed.Location = new System.Drawing.Point(168, 200);
			this.nudRed.Minimum = new System.Decimal(new int[] {
																   100,
																   0,
																   0,
																   -2147483648});
			this.nudRed.Name = "nudRed";
			this.nudRed.Size = new System.Drawing.Size(48, 20);
			this.nudRed.TabIndex = 37;
			this.nudRed.ValueChanged += new System.EventHandler(this.nudRed_ValueChanged);
			// 
			// rangeTrackBarRed
			// 
			this.rangeTrackBarRed.DivisionNum = 20;
			this.rangeTrackBarRed.HeightOfBar = 8;
			this.rangeTrackBarRed.HeightOfMark = 24;
			this.rangeTrackBarRed.HeightOfTick = 6;
			this.rangeTrackBarRed.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarRed.LeftColor = System.Drawing.Color.Cyan;
			this.rangeTrackBarRed.Location = new System.Drawing.Point(8, 200);
			this.rangeTrackBarRed.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.One;
			this.rangeTrackBarRed.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Wedge;
			this.rangeTrackBarRed.Name = "rangeTrackBarRed";
			this.rangeTrackBarRed.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarRed.RangeMaximum = 100;
			this.rangeTrackBarRed.RangeMedian = 100;
			this.rangeTrackBarRed.RangeMinimum = 0;
			this.rangeTrackBarRed.RightColor = System.Drawing.Color.Red;
			this.rangeTrackBarRed.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarRed.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarRed.TabIndex = 36;
			this.rangeTrackBarRed.TotalMaximum = 100;
			this.rangeTrackBarRed.TotalMinimum = -100;
			this.rangeTrackBarRed.RangeChanging += new RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRed_RangeChanging);
			this.rangeTrackBarRed.RangeChanged += new RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRed_RangeChanged);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(8, 136);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(200, 24);
			this.linkLabel1.TabIndex = 35;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Modify Color Level for Selected Range:";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// radioButtonMidtons
			// 
			this.radioButtonMidtons.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonMidtons.Location = new System.Drawing.Point(16, 64);
			this.radioButtonMidtons.Name = "radioButtonMidtons";
			this.radioButtonMidtons.TabIndex = 34;
			this.radioButtonMidtons.Text = "Midtones";
			// 
			// radioButtonHighlights
			// 
			this.radioButtonHighlights.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonHighlights.Location = new System.Drawing.Point(16, 96);
			this.radioButtonHighlights.Name = "radioButtonHighlights";
			this.radioButtonHighlights.TabIndex = 33;
			this.radioButtonHighlights.Text = "Highlights";
			// 
			// radioButtonShadow
			// 
			this.radioButtonShadow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonShadow.Location = new System.Drawing.Point(16, 32);
			this.radioButtonShadow.Name = "radioButtonShadow";
			this.radioButtonShadow.TabIndex = 32;
			this.radioButtonShadow.Text = "Shadow";
			// 
			// linkLabelPreserveLuminosity
			// 
			this.linkLabelPreserveLuminosity.Location = new System.Drawing.Point(48, 384);
			this.linkLabelPreserveLuminosity.Name = "linkLabelPreserveLuminosity";
			this.linkLabelPreserveLuminosity.Size = new System.Drawing.Size(128, 16);
			this.linkLabelPreserveLuminosity.TabIndex = 31;
			this.linkLabelPreserveLuminosity.TabStop = true;
			this.linkLabelPreserveLuminosity.Text = "Preserve Luminosity";
			this.linkLabelPreserveLuminosity.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelBalanceRange
			// 
			this.linkLabelBalanceRange.Location = new System.Drawing.Point(8, 8);
			this.linkLabelBalanceRange.Name = "linkLabelBalanceRange";
			this.linkLabelBalanceRange.Size = new System.Drawing.Size(168, 16);
			this.linkLabelBalanceRange.TabIndex = 28;
			this.linkLabelBalanceRange.TabStop = true;
			this.linkLabelBalanceRange.Text = "Select Range to Modify:";
			this.linkLabelBalanceRange.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelYellow
			// 
			this.linkLabelYellow.Location = new System.Drawing.Point(16, 320);
			this.linkLabelYellow.Name = "linkLabelYellow";
			this.linkLabelYellow.Size = new System.Drawing.Size(72, 16);
			this.linkLabelYellow.TabIndex = 27;
			this.linkLabelYellow.TabStop = true;
			this.linkLabelYellow.Text = "Yellow:";
			this.linkLabelYellow.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelCyan
			// 
			this.linkLabelCyan.Location = new System.Drawing.Point(16, 176);
			this.linkLabelCyan.Name = "linkLabelCyan";
			this.linkLabelCyan.Size = new System.Drawing.Size(64, 16);
			this.linkLabelCyan.TabIndex = 26;
			this.linkLabelCyan.TabStop = true;
			this.linkLabelCyan.Text = "Cyan:";
			this.linkLabelCyan.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelMagenta
			// 
			this.linkLabelMagenta.Location = new System.Drawing.Point(16, 248);
			this.linkLabelMagenta.Name = "linkLabelMagenta";
			this.linkLabelMagenta.Size = new System.Drawing.Size(80, 16);
			this.linkLabelMagenta.TabIndex = 25;
			this.linkLabelMagenta.TabStop = true;
			this.linkLabelMagenta.Text = "Magenta:";
			this.linkLabelMagenta.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelBlue
			// 
			this.linkLabelBlue.Location = new System.Drawing.Point(72, 320);
			this.linkLabelBlue.Name = "linkLabelBlue";
			this.linkLabelBlue.Size = new System.Drawing.Size(72, 16);
			this.linkLabelBlue.TabIndex = 22;
			this.linkLabelBlue.TabStop = true;
			this.linkLabelBlue.Text = "Blue:";
			this.linkLabelBlue.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// linkLabelGreen
			// 
			this.linkLabelGreen.Location = new System.Drawing.Point(64, 248);
			this.linkLabelGreen.Name = "linkLabelGreen";
			this.linkLabelGreen.Size = new System.Drawing.Size(80, 16);
			this.linkLabelGreen.TabIndex = 21;
			this.linkLabelGreen.TabStop = true;
			this.linkLabelGreen.Text = "Green:";
			this.linkLabelGreen.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// linkLabelRed
			// 
			this.linkLabelRed.Location = new System.Drawing.Point(104, 176);
			this.linkLabelRed.Name = "linkLabelRed";
			this.linkLabelRed.Size = new System.Drawing.Size(40, 16);
			this.linkLabelRed.TabIndex = 20;
			this.linkLabelRed.TabStop = true;
			this.linkLabelRed.Text = "Red:";
			this.linkLabelRed.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// checkBoxShowGrid
			// 
			this.checkBoxShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxShowGrid.Location = new System.Drawing.Point(24, 432);
			this.checkBoxShowGrid.Name = "checkBoxShowGrid";
			this.checkBoxShowGrid.Size = new System.Drawing.Size(80, 24);
			this.checkBoxShowGrid.TabIndex = 52;
			this.checkBoxShowGrid.Text = "Show Grid";
			this.checkBoxShowGrid.CheckedChanged += new System.EventHandler(this.checkBoxShowGrid_CheckedChanged);
			// 
			// PhotoColorBalanceForm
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
			this.Name = "PhotoColorBalanceForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Color Balance";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoColorBalanceForm_HelpRequested);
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
			this.panelRGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRed)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region publis properties
		/// <summary>
		/// Setting a new result disposes the previous bitmap, so a caller must not keep using a
		/// bitmap after replacing it.
		/// </summary>
		public System.Drawing.Bitmap Result
		{
			// Stays null until the form closes without the close being cancelled.
			get
			{
				return this.newBitmap;
			}
			set
			{
				if( this.newBitmap != null )
				{
					this.newBitmap.Dispose();
				}
				this.newBitmap = value;
			}
		}
		/// <summary>
		/// Ownership passes to the form. A replaced page is disposed, and the held page is disposed
		/// when the form closes.
		/// </summary>
		public override BrileTor.GraphicObjects.GraphicPage SavedPage
		{
			get
			{
				return this._savedPage;
			}
			set
			{
				if( this._savedPage != null )
				{
					this._savedPage.Dispose();
				}
				this._savedPage = value;
			}
		}
		/// <summary>
		/// Replacing the after page disposes the old one and rebinds both after viewers, so neither
		/// keeps drawing a disposed page.
		/// </summary>
		public override BrileTor.GraphicObjects.GraphicPage AfterPage
		{
			get
			{
				return this._afterPage;
			}
			set
			{
				if( this._afterPage != null )
				{
					this._afterPage.Dispose();
				}
				this._afterPage = value;
				photoViewerAfter.SetPage( this._afterPage );
				photoViewerBAAfter.SetPage( this._afterPage );
			}
		}
		/// <summary>
		/// Stays null when the constructor was given no before bitmap.
		/// </summary>
		public GraphicPage BeforePage
		{
			get
			{
				return this._beforePage;
			}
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
		/// Disposes any page it replaces.
		/// </summary>
		public GraphicPage OriginalPage
		{
			get
			{
				return this._originalPage;
			}
			set
			{
				if( this._originalPage != null )
				{
					this._originalPage.Dispose();
				}
				this._originalPage = value;
			}
		}
		/// <summary>
		/// Lays the progress bar over the spring panel and the cancel button just after it. The
		/// height follows the status bar. It is called again on resize because the spring panel's
		/// width changes.
		/// </summary>
		private void InitProgressControls()
		{
			this.progressBarEdit.Width = this.statusBarPanelProgress.Width;
			this.progressBarEdit.Height = this.statusBarEditForm.Height;
			this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
			this.progressBarEdit.Location = new Point(0, 0);
			// The button sits just right of the spring panel. For example, a status bar at X 3
			// with a panel width of 656 places it at 659.
			this.xpButtonProgressCancel.Location = new Point( this.statusBarEditForm.Location.X + this.statusBarPanelProgress.Width, 0 );
		}
		#endregion
		#region private methods
		/// <summary>
		/// Builds the pages. Layer 0 holds the image and is inactive. The working (saved) page is a
		/// clone of the before image, or of the original when there is none. A new active layer is
		/// added as layer 1 so edits never land on the image layer. AfterPage starts as a separate
		/// clone, so the two pages can be disposed independently.
		/// </summary>
		private void InitializePhotoViewers( System.Drawing.Bitmap originalImage, System.Drawing.Bitmap beforeImage )
		{
			try
			{
				// All four of these viewers start fitted to their window. The Before viewer is
				// configured only in the branch that gives it a page.
				photoViewerOriginal.DisplayMode = DisplayMode.FitToWindow;
				photoViewerBABefore.DisplayMode = DisplayMode.FitToWindow;
				photoViewerAfter.DisplayMode = DisplayMode.FitToWindow;
				photoViewerBAAfter.DisplayMode = DisplayMode.FitToWindow;
				photoViewerOriginal.Rotation = this.rotation;
				photoViewerBABefore.Rotation = this.rotation;
				photoViewerAfter.Rotation = this.rotation;
				photoViewerBAAfter.Rotation = this.rotation;
				// Setup Original photoviewer
				GraphicPage originalGraphicPage = new GraphicPage( new RectangleF( new Point(0, 0),
					new Size(originalImage.Width, originalImage.Height) ) );
				// The page rectangle built just above matches the bitmap's pixel size, so a 1600 x
				// 1200 image gives a 1600 x 1200 page.
				GraphicImage grapImage = new GraphicImage( originalImage );
				GraphicLayer layer = new GraphicLayer();
				layer.IsActive = false;
				layer.AddObject( grapImage );
				originalGraphicPage.AddLayer( layer );
				this.OriginalPage = originalGraphicPage;
				photoViewerOriginal.Page = this.OriginalPage;
				
				GraphicPage clonePage;
				if( useOriginal )
				{
					// In this mode the before half of the side-by-side view shows the original
					// page itself, not a copy, and the Before viewer gets no page.
					photoViewerBABefore.Page = OriginalPage;
					clonePage = (GraphicPage) this.OriginalPage.Clone();
				}
				else
				{
					// Setup Before Photoviewer
					GraphicPage beforeGraphicPage = new GraphicPage( new RectangleF( new Point(0, 0),
						new Size(beforeImage.Width, beforeImage.Height) ) );
					grapImage = new GraphicImage( beforeImage );
					layer = new GraphicLayer();
					layer.IsActive = false;
					layer.AddObject( grapImage );
					beforeGraphicPage.AddLayer( layer );
					this.BeforePage = beforeGraphicPage;
					photoViewerBefore.Page = this.BeforePage;
					photoViewerBefore.DisplayMode = DisplayMode.FitToWindow;
					photoViewerBefore.Rotation = this.rotation;
					photoViewerBABefore.Page = this.BeforePage;
					clonePage = (GraphicPage) this.BeforePage.Clone();
				}
				// create a new layer a initialize the saved page
				layer = new GraphicLayer();
				layer.IsActive = true;
				clonePage.AddLayer( layer );
                // Index 1 is the layer just added, because the cloned page carries only the image
                // layer at index 0.
                clonePage.ActiveLayerNumber = 1;
				this.SavedPage = clonePage;
				// Assigning through the property also binds both after viewers to the new page.
				this.AfterPage = (GraphicPage) this.SavedPage.Clone();
			}
			catch( Exception ex )
			{
				// Failures are logged and swallowed, so the form can still open with empty
				// viewers.
				this.LoggingError( "PhotoColorBalanceForm:InitializePhotoViewers - " + ex.ToString() );
			}
		}

		/// <summary>
		/// Discards all edits. Both the saved and after pages are rebuilt from the current source
		/// with a fresh active layer 1. History is cleared, the parameters are reset, and Ok, Undo,
		/// Redo and Revert are disabled until a new change is made.
		/// </summary>
		private void RevertPhotoViewers()
		{
			try
			{
				GraphicPage afterPage;
				GraphicPage beforePage;
				if( this.useOriginal )
				{
					// Two separate clones are taken, so the saved and after pages never share an
					// instance. This matters because each one is disposed on its own.
					afterPage = (GraphicPage) this.OriginalPage.Clone();
					beforePage = (GraphicPage) this.OriginalPage.Clone();
				}
				else
				{
					afterPage = (GraphicPage) this.BeforePage.Clone();
					beforePage = (GraphicPage) this.BeforePage.Clone();
				}
				GraphicLayer layer = new GraphicLayer();
				layer.IsActive = true;
				afterPage.AddLayer( layer );
                afterPage.ActiveLayerNumber = 1;
				GraphicLayer layer2 = new GraphicLayer();
				layer2.IsActive = true;
				beforePage.AddLayer( layer2 );
                beforePage.ActiveLayerNumber = 1;

				// The property setters dispose the pages being replaced and rebind both after
				// viewers.
				this.SavedPage = beforePage;
				this.AfterPage = afterPage;
				this.photoViewerAfter.DisplayMode = DisplayMode.FitToWindow;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.FitToWindow;
				this.photoViewerBABefore.DisplayMode = DisplayMode.FitToWindow;
				this.photoViewerBefore.DisplayMode = DisplayMode.FitToWindow;
				this.photoViewerOriginal.DisplayMode = DisplayMode.FitToWindow;
				this.xpButtonOk.Enabled = false;
				this.xpButtonRedo.Enabled = false;
				this.xpButtonRevert.Enabled = false;
				this.xpButtonUndo.Enabled = false;
				// The order matters: history is cleared, the sliders return to neutral, and only
				// then is the new baseline captured from them.
				this.commandManager.Clear();
				this.ResetImageParms();
				this.previousParms = BuildColorBalanceParms();
				// Only the visible tab is repainted.
				RefreshActivePanels();
			}
			catch( Exception ex )
			{
				this.LoggingError( "PhotoColorBalanceForm:RevertPhotoViewers - " + ex.ToString() );
			}
		}

		private void ViewZoom()
		{
			try
			{
				photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				photoViewerOriginal.DisplayMode = DisplayMode.Zoom;
				// The cases rely on ZoomLevel matching the order of the combo box items, because
				// the selected index is cast straight to the enum. All viewers are first set to
				// Zoom mode so the percentage cases take effect. Fit, actual size and stretch then
				// override that mode.
				switch( (ZoomLevel) comboBoxZoom.SelectedIndex )
				{
					// Fit, actual size and stretch replace the Zoom mode set above, while the
					// percentage cases keep it and set a fixed factor.
					case ZoomLevel.ZoomFit:
						photoViewerAfter.DisplayMode = DisplayMode.FitToWindow;
						photoViewerBAAfter.DisplayMode = DisplayMode.FitToWindow;
						photoViewerBABefore.DisplayMode = DisplayMode.FitToWindow;
						photoViewerBefore.DisplayMode = DisplayMode.FitToWindow;
						photoViewerOriginal.DisplayMode = DisplayMode.FitToWindow;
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

					case ZoomLevel.Zoom_25:
						photoViewerAfter.ZoomFactor = 0.25f;
						photoViewerBAAfter.ZoomFactor = 0.25f;
						photoViewerBABefore.ZoomFactor = 0.25f;
						photoViewerBefore.ZoomFactor = 0.25f;
						photoViewerOriginal.ZoomFactor = 0.25f;
						break;

					case ZoomLevel.Zoom_50:
						photoViewerAfter.ZoomFactor = 0.50f;
						photoViewerBAAfter.ZoomFactor = 0.50f;
						photoViewerBABefore.ZoomFactor = 0.50f;
						photoViewerBefore.ZoomFactor = 0.50f;
						photoViewerOriginal.ZoomFactor = 0.50f;
						break;
					
					case ZoomLevel.Zoom_100:
						photoViewerAfter.ZoomFactor = 1.00f;
						photoViewerBAAfter.ZoomFactor = 1.00f;
						photoViewerBABefore.ZoomFactor = 1.00f;
						photoViewerBefore.ZoomFactor = 1.00f;
						photoViewerOriginal.ZoomFactor = 1.00f;
						break;

					case ZoomLevel.Zoom_150:
						photoViewerAfter.ZoomFactor = 1.50f;
						photoViewerBAAfter.ZoomFactor = 1.50f;
						photoViewerBABefore.ZoomFactor = 1.50f;
						photoViewerBefore.ZoomFactor = 1.50f;
						photoViewerOriginal.ZoomFactor = 1.50f;
						break;

					case ZoomLevel.Zoom_200:
						photoViewerAfter.ZoomFactor = 2.00f;
						photoViewerBAAfter.ZoomFactor = 2.00f;
						photoViewerBABefore.ZoomFactor = 2.00f;
						photoViewerBefore.ZoomFactor = 2.00f;
						photoViewerOriginal.ZoomFactor = 2.00f;
						break;

					case ZoomLevel.Zoom_300:
						photoViewerAfter.ZoomFactor = 3.00f;
						photoViewerBAAfter.ZoomFactor = 3.00f;
						photoViewerBABefore.ZoomFactor = 3.00f;
						photoViewerBefore.ZoomFactor = 3.00f;
						photoViewerOriginal.ZoomFactor = 3.00f;
						break;

					case ZoomLevel.Zoom_500:
						photoViewerAfter.ZoomFactor = 5.00f;
						photoViewerBAAfter.ZoomFactor = 5.00f;
						photoViewerBABefore.ZoomFactor = 5.00f;
						photoViewerBefore.ZoomFactor = 5.00f;
						photoViewerOriginal.ZoomFactor = 5.00f;
						break;
				}
				// Hidden tabs repaint when they are next shown, so only the selected one is
				// invalidated.
				RefreshActivePanels();
			}
			catch( Exception ex )
			{
				this.LoggingError( "PhotoColorBalanceForm:ViewZoom - " + ex.ToString() );
			}
		}

		/// <summary>
		/// Zoom changes by a fixed 0.1 step. Example: a factor of 1.0 becomes 1.1 after zooming in
		/// or 0.9 after zooming out.
		/// </summary>
		private void ZoomPhotoViewers( bool bZoomIn )
		{
			try
			{
				// Each viewer's own factor is stepped, so the viewers stay level only if they
				// started from the same factor, as they do after a combo box choice.
				photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBAAfter.DisplayMode  = DisplayMode.Zoom;
				photoViewerBABefore.DisplayMode  = DisplayMode.Zoom;
				photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				photoViewerOriginal.DisplayMode = DisplayMode.Zoom;
				if( bZoomIn )
				{
					photoViewerAfter.ZoomFactor += 0.1f;
					photoViewerBAAfter.ZoomFactor += 0.1f;
					photoViewerBABefore.ZoomFactor += 0.1f;
					photoViewerBefore.ZoomFactor += 0.1f;
					photoViewerOriginal.ZoomFactor += 0.1f;
				}
				else
				{
					photoViewerAfter.ZoomFactor -= 0.1f;
					photoViewerBAAfter.ZoomFactor -= 0.1f;
					photoViewerBABefore.ZoomFactor -= 0.1f;
					photoViewerBefore.ZoomFactor -= 0.1f;
					photoViewerOriginal.ZoomFactor -= 0.1f;
				}
				RefreshActivePanels();
			}
			catch( Exception ex )
			{ 
				this.LoggingError( "PhotoColorBalanceForm:ZoomPhotoViewers - " + ex.ToString() );
			}
		}

		private void RotatePhotoViewers()
		{
			try
			{
				// The angle stays in 0 to 359 degrees. Example: 270 + 90 = 360, which wraps to 0.
				rotation += 90.0f;
				rotation %= 360.0f;
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerBefore.Rotation = rotation;
				photoViewerOriginal.Rotation = rotation;
				RefreshActivePanels();
			}
			catch( Exception ex )
			{
				this.LoggingError( "PhotoColorBalanceForm:RotatePhotoViewers - " + ex.ToString() );
			}
		}
		
		/// <summary>
		/// Invalidates the selected tab page together with its children, which repaints its
		/// viewers.
		/// </summary>
		private void RefreshActivePanels()
		{
			if( this.tabControlEditPhoto.SelectedTab == this.tabPageAfter )
			{
				this.tabPageAfter.Invalidate( true );
			}
			else if( this.tabControlEditPhoto.SelectedTab == this.tabPageBefore )
			{
				this.tabPageBefore.Invalidate( true );
			}
			else if( this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter )
			{
				this.tabPageBeforeAfter.Invalidate( true );
			}
			else if( this.tabControlEditPhoto.SelectedTab == this.tabPageOriginal )
			{
				this.tabPageOriginal.Invalidate( true );
			}
		}
		/// <summary>
		/// Invalidation runs under the same lock as AdjustColorBalance.
		/// </summary>
		private void UpdatePreviewPans()
		{
			try
			{
				lock( this )
				{
					base.Invalidate( true );
				}
			}
			catch( Exception ex )
			{
				this.LoggingError( "PhotoColorBalanceForm:UpdatePreviewPans - " + ex.ToString() );
			}
		}
		/// <summary>
		/// Repaints only the given rectangle, in form client coordinates, together with the
		/// children it covers.
		/// </summary>
		private void UpdatePreviewPans( Rectangle rect )
		{
			try
			{
				lock( this )
				{
					base.Invalidate( rect, true );
				}
			}
			catch( Exception ex )
			{
				this.LoggingError( "PhotoColorBalanceForm:UpdatePreviewPans2 - " + ex.ToString() );
			}
		}
		/// <summary>
		/// The Before tab is present only when a separate before image exists. previousParms is
		/// captured here as the baseline that the first adjustment is measured from.
		/// </summary>
		private void InitTabPages()
		{
			this.SuspendLayout();
			// The pages are cleared and re-added so the order is Original, Before, After, Before &
			// After. The designer adds After ahead of Before.
			this.tabControlEditPhoto.TabPages.Clear();
			this.tabControlEditPhoto.TabPages.Add( this.tabPageOriginal );
			if( !this.useOriginal )
			{
				this.tabControlEditPhoto.TabPages.Add( this.tabPageBefore );
			}
			this.tabControlEditPhoto.TabPages.Add( this.tabPageAfter );
			this.tabControlEditPhoto.TabPages.Add( this.tabPageBeforeAfter );
			// The side-by-side view is the one shown first.
			tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;
			previousParms = BuildColorBalanceParms();
			this.ResumeLayout();
		}
		#endregion
		#region private image parms methods
		/// <summary>
		/// Restores the neutral slider state. RangeMinimum is the value the colour balance reads.
		/// bResetParam keeps the handlers from starting an adjustment during the reset.
		/// </summary>
		private void ResetImageParms()
		{
			try
			{
				this.SuspendLayout();


				// The flag is raised before any control changes and lowered only after the last
				// one.
				bResetParam = true;

				// RangeMinimum 0 is the neutral value for each colour. The numeric boxes are not
				// written here.
				this.rangeTrackBarRed.RangeMinimum = 0;
				this.rangeTrackBarRed.RangeMaximum = 100;
				this.rangeTrackBarRed.RangeMedian = 100;
				this.rangeTrackBarGreen.RangeMinimum = 0;
				this.rangeTrackBarGreen.RangeMaximum = 100;
				this.rangeTrackBarGreen.RangeMedian = 100;
				this.rangeTrackBarBlue.RangeMinimum = 0;
				this.rangeTrackBarBlue.RangeMaximum = 100;
				this.rangeTrackBarBlue.RangeMedian = 100;
				this.radioButtonMidtons.Checked = true;
				this.checkBoxPreserveLuminosity.Checked = true;

				bResetParam = false;

				this.ResumeLayout();
			}
			catch( Exception ex )
			{
				this.LoggingError( "PhotoColorBalanceForm:ResetImageParms - " + ex.ToString() );
			}
		}
		/// <summary>
		/// Loads a stored parameter set into the controls, as undo or an aborted run needs.
		/// bResetParam is raised first so the value-changed handlers fired by these assignments
		/// return early. Without it each assignment would start a new colour-balance run.
		/// </summary>
		private void ResetImageParms( ColorBalanceParam parms )
		{
			try
			{
				bResetParam = true;

				this.SuspendLayout();
				// Each slider is set before its box. While bResetParam is raised, the box handlers
				// return at once, and each one also clears bFromRange.
				this.rangeTrackBarRed.RangeMinimum = parms.Red;
				this.nudRed.Value = parms.Red;
				this.rangeTrackBarGreen.RangeMinimum = parms.Green;
				this.nudGreen.Value = parms.Green;
				this.rangeTrackBarBlue.RangeMinimum = parms.Blue;
				this.nudBlue.Value = parms.Blue;
				// A mode that matches no case leaves the range buttons as they were.
				switch( parms.TransferMode )
				{
					case TransferMode.Highlights:
						this.radioButtonHighlights.Checked = true;
						break;
					case TransferMode.Midtones:
						this.radioButtonMidtons.Checked = true;
						break;
					case TransferMode.Shadows:
						this.radioButtonShadow.Checked = true;
						break;
				}
				this.checkBoxPreserveLuminosity.Checked = parms.PreserveLuminosity;
				this.ResumeLayout();

				bResetParam = false;
			}
			catch( Exception ex )
			{
				this.LoggingError( "PhotoColorBalanceForm:ResetImageParms2 - " + ex.ToString() );
			}
		}

		/// <summary>
		/// The slider values are read from RangeMinimum. If no range button is checked,
		/// TransferMode keeps the default of ColorBalanceParam. On an exception, null is returned
		/// after logging.
		/// </summary>
		private ColorBalanceParam BuildColorBalanceParms()
		{
			try
			{
				// A fresh object is built on every call, so a stored snapshot is never changed by
				// later slider moves.
				ColorBalanceParam parms = new ColorBalanceParam();
				parms.Red = rangeTrackBarRed.RangeMinimum;
				parms.Green = this.rangeTrackBarGreen.RangeMinimum;
				parms.Blue = this.rangeTrackBarBlue.RangeMinimum;
				parms.PreserveLuminosity = this.checkBoxPreserveLuminosity.Checked;
				if( this.radioButtonShadow.Checked )
				{
					parms.TransferMode = TransferMode.Shadows;
				}
				else if( this.radioButtonHighlights.Checked )
				{
					parms.TransferMode = TransferMode.Highlights;;
				}
				else if( this.radioButtonMidtons.Checked )
				{
					parms.TransferMode = TransferMode.Midtones;;
				}
				return parms;
			}
			catch( Exception ex )
			{
				this.LoggingError( "PhotoColorBalanceForm:BuildColorBalanceParms - " + ex.ToString() );
			}
			// A caller can receive null here, for example InitTabPages storing it as the baseline.
			return null;
		}
		#endregion

		/// <summary>
		/// The bottom buttons are placed from the right edge, 100 pixels apart. Example: a group
		/// width of 768 puts Help at 658, Cancel at 558, Ok at 458, Redo at 358 and Undo at 258.
		/// The two before/after halves share the tab width minus the splitter. Example: (519 - 30)
		/// / 2 = 244 each.
		/// </summary>
		private void ResizeControls()
		{
			// The bottom group keeps a fixed 100-pixel height, and the left group takes the rest
			// of the form height. For example, a form height of 720 leaves 620.
			int maxHeight = this.Height - 100;
			this.groupBoxBottom.Height = 100;
			this.groupBoxLeft.Height = maxHeight;
			// startLeft holds Cancel's Y coordinate, so all five buttons stay on one row.
			int startLeft = this.xpButtonCancel.Location.Y;
			this.xpButtonHelp.Location = new Point( groupBoxBottom.Width - 110, startLeft );
			this.xpButtonCancel.Location = new Point( groupBoxBottom.Width - 165 - 45, startLeft );
			this.xpButtonOk.Location = new Point( groupBoxBottom.Width - 220 - 90, startLeft );
			this.xpButtonRedo.Location = new Point( groupBoxBottom.Width - 275 - 135, startLeft );
			this.xpButtonUndo.Location = new Point( groupBoxBottom.Width - 330 - 180, startLeft );
			int width = ( this.tabControlEditPhoto.Width - splitterBeforeAfter.Width ) / 2;
			this.groupBoxBeforeAfterLeft.Width = width;
			this.groupBoxBeforeAfterRight.Width = width;
		}
		/// <summary>
		/// Ok and Revert are tied to Undoable, so they are enabled only once there is an applied
		/// change.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			this.xpButtonRedo.Enabled = commandManager.Redoable;
			this.xpButtonUndo.Enabled = commandManager.Undoable;
			this.xpButtonOk.Enabled = commandManager.Undoable;
			this.xpButtonRevert.Enabled = commandManager.Undoable;
		}

		/// <summary>
		/// Both the last applied parameters and the new ones go to the manager. The manager is
		/// created on first use and kept, because it runs the work with this form as its progress
		/// target. The lock serialises this with the invalidation helpers.
		/// </summary>
		private void AdjustColorBalance()
		{
			try
			{
				lock( this )
				{
					// Kept in the field so DoEnd can promote it to previousParms once the run
					// finishes.
					currentParms = BuildColorBalanceParms();
					if( this.cbManager == null )
					{
						cbManager = new ColorBalanceManager( this );
					}
					// Both fields are declared as ImageParam and are cast to the colour-balance
					// type the manager takes.
					cbManager.ColorBalance( (ColorBalanceParam) previousParms, (ColorBalanceParam) currentParms );
				}
			}
			catch( Exception ex )
			{
				this.LoggingError( "PhotoColorBalanceForm:AdjustColorBalance - " + ex.ToString() );
			}
		}

		/// <summary>
		/// Disables the view and dialog controls while background work runs, so nothing changes the
		/// pages under it. DoEnd re-enables them.
		/// </summary>
		private void ResetButtonStates( bool bEnable )
		{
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
		#region event handlers
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			// Sets the Ok, Undo, Redo and Revert buttons from the history before the form is first
			// shown.
			CheckUndoRedoStatus();
		}

		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			// The layout is recomputed first, because InitProgressControls reads the spring panel
			// width that results from it.
			ResizeControls();
			InitProgressControls();
		}

		/// <summary>
		/// The result bitmap is taken only when the close was not cancelled. It is read from the
		/// first object of layer 0, which InitializePhotoViewers fills with the image. It is cloned
		/// because every page, including the after page, is disposed right after.
		/// </summary>
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if( !e.Cancel )
			{
				if( this.AfterPage != null )
				{
					GraphicLayer layer = this.AfterPage.GetLayerAt( 0 );
					GraphicImage gm = (GraphicImage) layer.GetObjectAt( 0 );
					this.newBitmap = (Bitmap) gm.Bitmap.Clone();
				}
			}
			// The pages are disposed whether or not the close was cancelled. The fields are
			// cleared so nothing still refers to the disposed pages.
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
			if( this.commandManager != null )
			{
				commandManager.Dispose();
			}
			if( this.cbManager != null )
			{
				cbManager.Dispose();
			}
			this.photoViewerAfter.Dispose();
			this.photoViewerBAAfter.Dispose();
			this.photoViewerBABefore.Dispose();
			this.photoViewerBefore.Dispose();
			this.photoViewerOriginal.Dispose();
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
		/// ResizeControls sets both halves back to equal widths after the move.
		/// </summary>
		private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}

		protected override void DoSetText(string text)
		{
			// TitleRoot becomes the prefix of the percentage text that UpdateStatusText writes
			// into the caption.
			base.TitleRoot = text;
		}
		protected override void DoShowForm(object doc)
		{
		}
		protected override void DoShowPreview(object doc)
		{
		}

		/// <summary>
		/// Like DoStepTo, val is written as the bar position itself, and then the caption
		/// percentage is refreshed.
		/// </summary>
		protected override void DoIncrement(int val)
		{
			this.progressBarEdit.Value = val;
			base.UpdateStatusText( val );
		}
		protected override void DoStepTo(int val)
		{
			this.progressBarEdit.Value = val;
			base.UpdateStatusText( val );
		}
		protected override void DoBegin(int minimum, int maximum)
		{
			// The controls are shown and locked before the range is set, and the range sets the
			// bar to its minimum.
			DoBegin();
			DoSetRange( minimum, maximum );
		}
		/// <summary>
		/// DoBegin shows the progress controls and locks the other buttons until DoEnd runs.
		/// </summary>
		protected override void DoBegin()
		{
			this.xpButtonProgressCancel.Visible = true;
			this.progressBarEdit.Visible = true;
			this.ResetButtonStates( false );
		}
		/// <summary>
		/// The bar starts at the minimum, so the percentage starts at 0.
		/// </summary>
		protected override void DoSetRange(int minimum, int maximum)
		{
			this.progressBarEdit.Minimum = minimum;
			this.progressBarEdit.Maximum = maximum;
			this.progressBarEdit.Value = minimum;
		}
		/// <summary>
		/// Runs when background work finishes. The finished command goes onto the undo stack. A
		/// colour-balance or HSL command advances previousParms, so the next adjustment is computed
		/// from what was just applied. Any other command resyncs SavedPage from the after page
		/// instead.
		/// </summary>
		protected override void DoEnd()
		{
			// Clears the base class's running flag before the results are applied.
			base.IsThreadRunning = false;
			this.progressBarEdit.Visible = false;
			this.xpButtonProgressCancel.Visible = false;
			// Removes the percentage suffix that UpdateStatusText added to the caption.
			this.Text = "Color Balance";
			if( base.EditCommand != null )
			{
				commandManager.ExecuteCommand( base.EditCommand );
				if( base.EditCommand is HSLCommand || base.EditCommand is ColorBalanceCommand )
				{
					this.previousParms = currentParms;
				}
				else
				{
					this.SavedPage = (GraphicPage) this.AfterPage.Clone();
				}
			}
			// All controls are enabled first. CheckUndoRedoStatus then narrows Ok, Undo, Redo and
			// Revert to what the history allows.
			ResetButtonStates( true );
			CheckUndoRedoStatus();
			this.panelBAAfter.Invalidate( true );
			this.panelAfter.Invalidate( true );
		}
		protected override void DoPreviewEnd()
		{
		}

		protected override void UpdateStatusText(int count)
		{
			// Percentage of the progress range done. Example: Value 50 with Minimum 0 and Maximum
			// 200 gives 50 * 100 / 200 = 25, shown as "25% complete". The integer division
			// truncates.
			this.Text = TitleRoot + String.Format( " - {0}% complete", this.progressBarEdit.Value * 100 / ( this.progressBarEdit.Maximum - this.progressBarEdit.Minimum ) );
		}

		/// <summary>
		/// For a colour-balance command, undo restores the sliders to the parameters in force
		/// before it and resets SavedPage to the command's page. AfterPage is cloned from the
		/// command's page for every command, so the page the stack holds is never shown or disposed
		/// directly.
		/// </summary>
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// The result is null when there is nothing to undo, and then nothing on screen
			// changes.
			UndoableCommand command = (UndoableCommand) commandManager.Undo();
			if( command != null )
			{
				if( command is ColorBalanceCommand )
				{
					ColorBalanceCommand cbCommand = ( ColorBalanceCommand) command;
					// The sliders are loaded with bResetParam raised, so restoring them does not
					// start a new run.
					this.ResetImageParms( cbCommand.PreviousParms );
					this.SavedPage = (GraphicPage)command.Page.Clone();
				}
				this.AfterPage = (GraphicPage)command.Page.Clone();
				CheckUndoRedoStatus();
				this.panelAfter.Invalidate( true );
				this.panelBAAfter.Invalidate( true );
			}
		}

		/// <summary>
		/// Redo advances previousParms to the command's applied result and shows its resulting
		/// parameters. This keeps the next adjustment chained from the right baseline.
		/// </summary>
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			UndoableCommand command = (UndoableCommand) commandManager.Redo();
			if( command != null )
			{
				if( command is ColorBalanceCommand )
				{
					ColorBalanceCommand cbCommand = ( ColorBalanceCommand) command;
					// The redone command's result becomes the baseline for the next adjustment.
					this.previousParms = cbCommand.CurrentParms;
					this.ResetImageParms( cbCommand.CurrentParms );
				}
				this.AfterPage = (GraphicPage)command.Page.Clone();
				CheckUndoRedoStatus();
				this.panelAfter.Invalidate( true );
				this.panelBAAfter.Invalidate( true );
			}
		}

		private void xpButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers( true );
		}

		private void xpButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers( false );		
		}

		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			RotatePhotoViewers();
		}

		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			// If the combo already shows Zoom Fit, the index does not change and no event fires,
			// so ViewZoom is called directly. Otherwise it runs twice, and the second call sets
			// the same modes again.
			this.comboBoxZoom.SelectedIndex = (int) ZoomLevel.ZoomFit;
			ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			RevertPhotoViewers();
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}

		/// <summary>
		/// A selection made in either after viewer is mirrored into the other. Both show the same
		/// after page.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			// Only a selection is mirrored; a deselection is ignored. The other viewer is switched
			// to transform mode with the pen tool, so the mirrored object can be handled there
			// too.
			if( e.Selected )
			{
				this.photoViewerAfter.SelectObject( e.GraphicObject );
				this.photoViewerAfter.MouseMode = MOUSE_MODE.TRANSFORM;
				this.photoViewerAfter.DrawingTool  = BrileTor.GraphicTools.DrawingTool.Pen;
				this.photoViewerAfter.Invalidate( true );
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if( e.Selected )
			{
				this.photoViewerBAAfter.SelectObject( e.GraphicObject );
				this.photoViewerBAAfter.MouseMode = MOUSE_MODE.TRANSFORM;
				this.photoViewerBAAfter.DrawingTool  = BrileTor.GraphicTools.DrawingTool.Pen;
				this.photoViewerBAAfter.Invalidate( true );
			}
		}

		/// <summary>
		/// A move or resize in one after viewer only refreshes the other viewer's selection box.
		/// The object itself is shared through the page.
		/// </summary>
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate( true );
		}

		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate( true );
		}

		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate( true );
		}

		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate( true );
		}

		/// <summary>
		/// The grid is shown only on the two after viewers.
		/// </summary>
		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			// The grid shows only on the two after viewers.
			bool b = this.checkBoxShowGrid.Checked;
			this.photoViewerAfter.ShowGrid = b;
			this.photoViewerBAAfter.ShowGrid = b;
			this.photoViewerAfter.Invalidate();
			this.photoViewerBAAfter.Invalidate();
		}
		#endregion

		#region mouse event handlers
		/// <summary>
		/// The mouse position is in screen coordinates and is converted to client coordinates for
		/// placing the balloon. The message text is looked up from the resource id.
		/// </summary>
		private void ShowMessageBox( string id )
		{
			try
			{
				// Each call builds a new balloon and stores it in the field, replacing the one
				// shown before.
				tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString( id );
				Point mousePos = base.PointToClient( new Point( Control.MousePosition.X, Control.MousePosition.Y ) );
				tipBalloon.setBalloonPosition( this, mousePos ); 
				tipBalloon.Show();
			}
			catch( Exception ex )
			{
				this.LoggingError( "PhotoColorBalanceForm:ShowMessageBox - " + ex.ToString() );
			}
		}

		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox( "IDS_EDIT_BRIGHTNESS" );
		}

		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox( "IDS_EDIT_CONTRAST" );
		}

		private void linkLabelSharpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox( "IDS_EDIT_SHARPEN" );
		}

		private void linkLabelRed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox( "IDS_EDIT_GAMMARED" );
		}
		private void linkLabelGreen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox( "IDS_EDIT_GAMMAGREEN" );
		}

		private void linkLabelBlue_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox( "IDS_EDIT_GAMMABLUE" );
		}

		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Shows the resource text for the use-original option at the mouse position.
			ShowMessageBox( "IDS_EDIT_USEORIGINAL" );
		}

		/// <summary>
		/// Switching the source discards all history via RevertPhotoViewers. Ok is then enabled
		/// even though there is nothing to undo, so the new source can be accepted as it is.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				this.useOriginal = this.checkBoxUseOriginal.Checked;
				// The before half is pointed at the chosen source before RevertPhotoViewers
				// rebuilds the saved and after pages from it.
				this.photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				RevertPhotoViewers();
				this.xpButtonOk.Enabled = true;
			}
			catch( Exception ex )
			{
				// An exception here is dropped without logging, and the finally block restores the
				// cursor in every case.
				ex.ToString();
			}
			finally
			{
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
		/// Before aborting, the sliders go back to the last applied parameters, so the controls
		/// match the image that stays on screen.
		/// </summary>
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			if( this.previousParms is ColorBalanceParam )
			{
				ResetImageParms( (ColorBalanceParam) previousParms );
			}
			// The base class stops the background work after the sliders are restored.
			base.AbortWork();
		}

		#region Color Balance Event Handlers
		/// <summary>
		/// Raised by both ResetImageParms overloads. While it is set, the numeric box handlers
		/// return without adjusting.
		/// </summary>
		bool bResetParam = false;
		/// <summary>
		/// Set by a RangeChanging handler just before it writes the matching numeric box, and
		/// consumed by that box's ValueChanged handler.
		/// </summary>
		bool bFromRange = false;

		/// <summary>
		/// RangeChanging fires while the marker moves, so it only mirrors the value into the box.
		/// The image is adjusted once, in RangeChanged.
		/// </summary>
		private void rangeTrackBarRed_RangeChanging(object sender,System.EventArgs e)
		{
			bFromRange = true;
			// The int slider value is written into the decimal box, which raises
			// nudRed_ValueChanged with bFromRange set.
			nudRed.Value = rangeTrackBarRed.RangeMinimum;
		}

		private void rangeTrackBarRed_RangeChanged(object sender, System.EventArgs e)
		{
			// Fires once the marker is released, and runs a single adjustment for the new value.
			AdjustColorBalance();		
		}

		/// <summary>
		/// The numeric box and the track bar mirror each other. A drag sets bFromRange before
		/// writing the box, so this handler only clears the flag and returns instead of pushing the
		/// value back and adjusting twice. The flag is cleared only here, so it is one-shot. A
		/// typed value goes to the bar's RangeMinimum and triggers an adjustment.
		/// </summary>
		private void nudRed_ValueChanged(object sender, System.EventArgs e)
		{
			if( bFromRange || bResetParam )
			{
				bFromRange = false;
				return;
			}
			// The box shows whole numbers by default, so the cast keeps the value. For example,
			// typing -25 sets RangeMinimum to -25 before the run starts.
			rangeTrackBarRed.RangeMinimum = (int) nudRed.Value;
			AdjustColorBalance();		
		}

		/// <summary>
		/// Green uses the same mirroring as the red slider and box.
		/// </summary>
		private void rangeTrackBarGreen_RangeChanging(object sender,System.EventArgs e)
		{
			bFromRange = true;
			nudGreen.Value = rangeTrackBarGreen.RangeMinimum;
		}

		private void rangeTrackBarGreen_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustColorBalance();		
		}

		/// <summary>
		/// Same guard and hand-off as nudRed_ValueChanged, for the green pair.
		/// </summary>
		private void nudGreen_ValueChanged(object sender, System.EventArgs e)
		{
			if( bFromRange || bResetParam )
			{
				bFromRange = false;
				return;
			}
			rangeTrackBarGreen.RangeMinimum =  (int) nudGreen.Value;
			AdjustColorBalance();		
		}

		/// <summary>
		/// Blue uses the same mirroring as the red slider and box.
		/// </summary>
		private void rangeTrackBarBlue_RangeChanging(object sender,System.EventArgs e)
		{
			bFromRange = true;
			nudBlue.Value = rangeTrackBarBlue.RangeMinimum;
		}

		private void rangeTrackBarBlue_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustColorBalance();		
		}

		/// <summary>
		/// Same guard and hand-off as nudRed_ValueChanged, for the blue pair.
		/// </summary>
		private void nudBlue_ValueChanged(object sender, System.EventArgs e)
		{
			if( bFromRange || bResetParam )
			{
				bFromRange = false;
				return;
			}
			rangeTrackBarBlue.RangeMinimum = (int) nudBlue.Value;
			AdjustColorBalance();		
		}
		#endregion

		/// <summary>
		/// The button reuses the F1 help path, passing the current mouse position.
		/// </summary>
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			PhotoColorBalanceForm_HelpRequested( this, new HelpEventArgs( Control.MousePosition ) );
		}

		private void PhotoColorBalanceForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Both F1 and the Help button open the colour-balance help topic through the shared
			// utility.
			Utils.OnHelpRequested( this, hlpevent,	"ImageColorBalance.htm" );
		}

		private void LoggingError( string msg )
		{
			// Every caught exception in this form is routed here, tagged with the method name.
			Utils.LogginError( msg );
		}
	}
}
