/*
 * Lets the user preview and apply a canvas effect to a photo, comparing the result against the
 * original and an optional earlier version. The constructor wraps each bitmap in a page whose
 * single layer holds an inactive image object. It then builds a working copy with an extra active
 * layer, keeps one copy in SavedPage and shows a clone as AfterPage. Apply copies the depth and
 * direction controls into the ProgressForm parameter properties and starts a CanvasEffectManager.
 * The overridden progress hooks show the progress bar, and on DoEnd they run EditCommand through
 * the command manager so Undo, Redo and Revert can move between results. On close, a copy of the
 * after page's image is kept in Result and every page and viewer is disposed.
 */
namespace BrileTor.PhotoDialog {
	using System;
	using System.Drawing;
	using System.Resources;
	using System.Drawing.Printing;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Windows.Forms;
	using BrileTor.PhotoMessageBox;
	using BrileTor.ApplicationFramework;
	using BrileTor.ApplicationFramework.Documents;
	using BrileTor.SystemFramework;
	using BrileTor.ExtendedInterface;
	using BrileTor.GraphicObjects;
	using BrileTor.GraphicTools;
	using BrileTor.FilterManager;

	/// <summary>
	/// Summary description for PhotoCanvasEffectForm.
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoCanvasEffectForm : ProgressForm {
		private System.Windows.Forms.GroupBox groupBoxBottom;
		private System.Windows.Forms.GroupBox groupBoxLeft;
		private XPButton xpButtonOk;
		private XPButton xpButtonCancel;
		private System.Windows.Forms.TabControl tabControlEditPhoto;
		private System.Windows.Forms.TabPage tabPageOriginal;
		private System.Windows.Forms.TabPage tabPageBefore;
		private System.Windows.Forms.TabPage tabPageAfter;
		private System.Windows.Forms.TabPage tabPageBeforeAfter;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.Splitter splitterHorizontal;
		private System.Windows.Forms.Splitter splitterVertical;
		private XPButton xpButtonZoomIn;
		private XPButton xpButtonZoomOut;
		private XPButton xpButtonRotate;
		private System.Windows.Forms.GroupBox groupBoxBeforeAfterLeft;
		private System.Windows.Forms.GroupBox groupBoxBeforeAfterRight;
		private System.Windows.Forms.Panel panelBAAfter;
		private System.Windows.Forms.Panel panelBABefore;
		private System.Windows.Forms.Panel panelBefore;
		private System.Windows.Forms.Panel panelAfter;
		private System.Windows.Forms.Panel panelOriginal;
		private System.ComponentModel.IContainer components;
		private float rotation = 0;
		private XPButton xpButtonZoomFit;
		private XPButton xpButtonRedo;
		private XPButton xpButtonUndo;
		private XPButton xpButtonRevert;
		private System.Windows.Forms.ToolTip toolTipPhotoEdit;
		/// <summary>
		/// Replaced by a new balloon on each ShowMessageBox call.
		/// </summary>
		private TipBalloon tipBalloon = null;
		private System.Windows.Forms.Splitter splitterBeforeAfter;
		/// <summary>
		/// Holds the undoable history of applied effects; its Undoable and Redoable flags drive the
		/// Undo, Redo, Ok and Revert buttons.
		/// </summary>
		private BrileTor.ApplicationFramework.Documents.CommandManager commandManager;
		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		/// <summary>
		/// Settings of the last applied effect, restored to the controls when a running effect is
		/// cancelled and passed to the manager as PrevImageParam.
		/// </summary>
		private ImageParam previousParms;
		/// <summary>
		/// Settings built for the effect currently being applied; DoEnd copies them into
		/// previousParms once a canvas command has run.
		/// </summary>
		private ImageParam currentParms;
		private System.Windows.Forms.ComboBox comboBoxZoom;
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		private GraphicPage _originalPage;
		private GraphicPage _beforePage;
		private GraphicPage _afterPage;
		private GraphicPage _savedPage;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		private XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.GroupBox groupBoxRight;
		private System.Windows.Forms.RadioButton radioButtonTopRight;
		private System.Windows.Forms.RadioButton radioButtonBottomLeft;
		private System.Windows.Forms.RadioButton radioButtonTopLeft;
		private System.Windows.Forms.LinkLabel linkLabelCanvasDirection;
		private System.Windows.Forms.Panel panelCanvasEffect;
		private System.Windows.Forms.RadioButton radioButtonBottomRight;
		private System.Windows.Forms.NumericUpDown nudDepth;
		private System.Windows.Forms.LinkLabel linkLabelCanvasDepth;
		private XPButton xpButtonApplyCanvas;
		private XPButton xpButtonHelp;
		private RangeTrackBar rangeTrackBarCanvasDepth;
		/// <summary>
		/// True when edits start from the original bitmap, false when a separate "before" bitmap
		/// was given to the constructor.
		/// </summary>
		private bool useOriginal = true;
		/// <summary>
		/// Bitmap handed back to the caller through Result; it is filled when the form closes.
		/// </summary>
		private Bitmap newBitmap = null;
		private CanvasEffectManager canvasManager = null;

		/// <summary>
		/// Values match the item positions in comboBoxZoom, so SelectedIndex can be cast straight
		/// to this enum.
		/// </summary>
		private enum ZoomLevel : int {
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

		/// <summary>
		/// The order matters: useOriginal must be set before InitTabPages decides whether to show
		/// the Before tab, and rotation must be set before InitializePhotoViewers copies it into
		/// the viewers. A null before means the user only works from the original, so the Use
		/// Original check box and link are hidden.
		/// </summary>
		public PhotoCanvasEffectForm(Bitmap original, Bitmap before, int rot) {
			InitializeComponent();

			if (before != null) {
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				// useOriginal is false here and the check box starts unchecked, so this assignment
				// does not raise CheckedChanged, and the revert logic does not run before the
				// pages exist.
				checkBoxUseOriginal.Checked = useOriginal;
			} else {
				checkBoxUseOriginal.Visible = false;
				linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}

			InitTabPages();
			ResizeControls();
			commandManager = new BrileTor.ApplicationFramework.Documents.CommandManager();
			rotation = rot;
			InitializePhotoViewers(original, before);

			// The progress bar and its Cancel button are moved onto the status bar and stay hidden
			// until DoBegin shows them.
			xpButtonProgressCancel.Parent = statusBarEditForm;
			progressBarEdit.Parent = statusBarEditForm;
			xpButtonProgressCancel.Visible = false;
			progressBarEdit.Visible = false;

			ResetImageParms();
			InitProgressControls();
			InitImageParameters();
		}

		/// <summary> 
		/// clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoCanvasEffectForm));
			this.groupBoxBottom = new System.Windows.Forms.GroupBox();
			this.xpButtonProgressCancel = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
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
			this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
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
			this.nudDepth = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarCanvasDepth = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.linkLabelCanvasDepth = new System.Windows.Forms.LinkLabel();
			this.radioButtonTopRight = new System.Windows.Forms.RadioButton();
			this.radioButtonBottomLeft = new System.Windows.Forms.RadioButton();
			this.radioButtonTopLeft = new System.Windows.Forms.RadioButton();
			this.linkLabelCanvasDirection = new System.Windows.Forms.LinkLabel();
			this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.panelCanvasEffect = new System.Windows.Forms.Panel();
			this.xpButtonApplyCanvas = new BrileTor.ExtendedInterface.XPButton();
			this.radioButtonBottomRight = new System.Windows.Forms.RadioButton();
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
			((System.ComponentModel.ISupportInitialize)(this.nudDepth)).BeginInit();
			this.groupBoxRight.SuspendLayout();
			this.panelCanvasEffect.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxBottom
			// 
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
			this.groupBoxBottom.Controls.Add(this.xpButtonHelp);
			this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBoxBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBottom.Location = new System.Drawing.Point(0, 606);
			this.groupBoxBottom.Name = "groupBoxBottom";
			this.groupBoxBottom.Size = new System.Drawing.Size(768, 80);
			this.groupBoxBottom.TabIndex = 5;
			this.groupBoxBottom.TabStop = false;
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
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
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
			// xpButtonHelp
			// 
			this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 13;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(304, 8);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 40;
			this.xpButtonHelp.Text = "&Help";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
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
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DEFAULT;
			this.photoViewerOriginal.mParent = this.panelOriginal;
			this.photoViewerOriginal.Name = "photoViewerOriginal";
			this.photoViewerOriginal.ObjectSelected = false;
			this.photoViewerOriginal.Page = null;
			this.photoViewerOriginal.Rotation = ((System.Single)(0));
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
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DEFAULT;
			this.photoViewerAfter.mParent = this.panelAfter;
			this.photoViewerAfter.Name = "photoViewerAfter";
			this.photoViewerAfter.ObjectSelected = false;
			this.photoViewerAfter.Page = null;
			this.photoViewerAfter.Rotation = ((System.Single)(0));
			this.photoViewerAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerAfter.ShowGrid = false;
			this.photoViewerAfter.Size = new System.Drawing.Size(511, 558);
			this.photoViewerAfter.TabIndex = 1;
			this.photoViewerAfter.ZoomFactor = 1F;
			this.photoViewerAfter.SelectedObjectChanged += new BrileTor.SelectChangedHandler(this.photoViewerAfter_SelectedObjectChanged);
			this.photoViewerAfter.ObjectSizeChanged += new BrileTor.ResizedEventHandler(this.photoViewerAfter_ObjectSizeChanged);
			this.photoViewerAfter.ObjectPositionChanged += new BrileTor.MovedEventHandler(this.photoViewerAfter_ObjectPositionChanged);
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
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DEFAULT;
			this.photoViewerBefore.mParent = this.panelBefore;
			this.photoViewerBefore.Name = "photoViewerBefore";
			this.photoViewerBefore.ObjectSelected = false;
			this.photoViewerBefore.Page = null;
			this.photoViewerBefore.Rotation = ((System.Single)(0));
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
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBAAfter.KeepAspectRatio = false;
			this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DEFAULT;
			this.photoViewerBAAfter.mParent = this.panelBAAfter;
			this.photoViewerBAAfter.Name = "photoViewerBAAfter";
			this.photoViewerBAAfter.ObjectSelected = false;
			this.photoViewerBAAfter.Page = null;
			this.photoViewerBAAfter.Rotation = ((System.Single)(0));
			this.photoViewerBAAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBAAfter.ShowGrid = false;
			this.photoViewerBAAfter.Size = new System.Drawing.Size(291, 539);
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
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DEFAULT;
			this.photoViewerBABefore.mParent = this.panelBABefore;
			this.photoViewerBABefore.Name = "photoViewerBABefore";
			this.photoViewerBABefore.ObjectSelected = false;
			this.photoViewerBABefore.Page = null;
			this.photoViewerBABefore.Rotation = ((System.Single)(0));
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
			// nudDepth
			// 
			this.nudDepth.Location = new System.Drawing.Point(168, 248);
			this.nudDepth.Maximum = new System.Decimal(new int[] {
																	 50,
																	 0,
																	 0,
																	 0});
			this.nudDepth.Name = "nudDepth";
			this.nudDepth.Size = new System.Drawing.Size(48, 20);
			this.nudDepth.TabIndex = 37;
			this.nudDepth.ValueChanged += new System.EventHandler(this.nudDepth_ValueChanged);
			// 
			// rangeTrackBarCanvasDepth
			// 
			this.rangeTrackBarCanvasDepth.DivisionNum = 20;
			this.rangeTrackBarCanvasDepth.HeightOfBar = 8;
			this.rangeTrackBarCanvasDepth.HeightOfMark = 24;
			this.rangeTrackBarCanvasDepth.HeightOfTick = 6;
			this.rangeTrackBarCanvasDepth.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarCanvasDepth.LeftColor = System.Drawing.Color.Cyan;
			this.rangeTrackBarCanvasDepth.Location = new System.Drawing.Point(8, 240);
			this.rangeTrackBarCanvasDepth.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Both;
			this.rangeTrackBarCanvasDepth.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Custom;
			this.rangeTrackBarCanvasDepth.Name = "rangeTrackBarCanvasDepth";
			this.rangeTrackBarCanvasDepth.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarCanvasDepth.RangeMaximum = 50;
			this.rangeTrackBarCanvasDepth.RangeMedian = 50;
			this.rangeTrackBarCanvasDepth.RangeMinimum = 4;
			this.rangeTrackBarCanvasDepth.RightColor = System.Drawing.Color.Red;
			this.rangeTrackBarCanvasDepth.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarCanvasDepth.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarCanvasDepth.TabIndex = 36;
			this.rangeTrackBarCanvasDepth.TotalMaximum = 50;
			this.rangeTrackBarCanvasDepth.TotalMinimum = 0;
			this.rangeTrackBarCanvasDepth.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarDepth_RangeChanging);
			// 
			// linkLabelCanvasDepth
			// 
			this.linkLabelCanvasDepth.Location = new System.Drawing.Point(8, 200);
			this.linkLabelCanvasDepth.Name = "linkLabelCanvasDepth";
			this.linkLabelCanvasDepth.Size = new System.Drawing.Size(200, 24);
			this.linkLabelCanvasDepth.TabIndex = 35;
			this.linkLabelCanvasDepth.TabStop = true;
			this.linkLabelCanvasDepth.Text = "Canvas Effect Depth:";
			this.linkLabelCanvasDepth.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// radioButtonTopRight
			// 
			this.radioButtonTopRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTopRight.Location = new System.Drawing.Point(16, 72);
			this.radioButtonTopRight.Name = "radioButtonTopRight";
			this.radioButtonTopRight.TabIndex = 34;
			this.radioButtonTopRight.Text = "Top Right";
			// 
			// radioButtonBottomLeft
			// 
			this.radioButtonBottomLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBottomLeft.Location = new System.Drawing.Point(16, 104);
			this.radioButtonBottomLeft.Name = "radioButtonBottomLeft";
			this.radioButtonBottomLeft.TabIndex = 33;
			this.radioButtonBottomLeft.Text = "Bottom Left";
			// 
			// radioButtonTopLeft
			// 
			this.radioButtonTopLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTopLeft.Location = new System.Drawing.Point(16, 40);
			this.radioButtonTopLeft.Name = "radioButtonTopLeft";
			this.radioButtonTopLeft.TabIndex = 32;
			this.radioButtonTopLeft.Text = "Top Left";
			// 
			// linkLabelCanvasDirection
			// 
			this.linkLabelCanvasDirection.Location = new System.Drawing.Point(8, 16);
			this.linkLabelCanvasDirection.Name = "linkLabelCanvasDirection";
			this.linkLabelCanvasDirection.Size = new System.Drawing.Size(168, 16);
			this.linkLabelCanvasDirection.TabIndex = 28;
			this.linkLabelCanvasDirection.TabStop = true;
			this.linkLabelCanvasDirection.Text = "Select Range to Modify:";
			this.linkLabelCanvasDirection.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.panelCanvasEffect);
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
			this.groupBoxRight.TabIndex = 9;
			this.groupBoxRight.TabStop = false;
			// 
			// panelCanvasEffect
			// 
			this.panelCanvasEffect.Controls.Add(this.xpButtonApplyCanvas);
			this.panelCanvasEffect.Controls.Add(this.radioButtonBottomRight);
			this.panelCanvasEffect.Controls.Add(this.rangeTrackBarCanvasDepth);
			this.panelCanvasEffect.Controls.Add(this.radioButtonBottomLeft);
			this.panelCanvasEffect.Controls.Add(this.linkLabelCanvasDepth);
			this.panelCanvasEffect.Controls.Add(this.radioButtonTopRight);
			this.panelCanvasEffect.Controls.Add(this.radioButtonTopLeft);
			this.panelCanvasEffect.Controls.Add(this.linkLabelCanvasDirection);
			this.panelCanvasEffect.Controls.Add(this.nudDepth);
			this.panelCanvasEffect.Location = new System.Drawing.Point(8, 32);
			this.panelCanvasEffect.Name = "panelCanvasEffect";
			this.panelCanvasEffect.Size = new System.Drawing.Size(224, 344);
			this.panelCanvasEffect.TabIndex = 0;
			// 
			// xpButtonApplyCanvas
			// 
			this.xpButtonApplyCanvas.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonApplyCanvas.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonApplyCanvas.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonApplyCanvas.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonApplyCanvas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonApplyCanvas.ImageIndex = 12;
			this.xpButtonApplyCanvas.ImageList = this.imageListIcons;
			this.xpButtonApplyCanvas.Location = new System.Drawing.Point(120, 312);
			this.xpButtonApplyCanvas.Name = "xpButtonApplyCanvas";
			this.xpButtonApplyCanvas.Pressed = false;
			this.xpButtonApplyCanvas.Size = new System.Drawing.Size(96, 23);
			this.xpButtonApplyCanvas.TabIndex = 39;
			this.xpButtonApplyCanvas.Text = "&Apply Canvas";
			this.xpButtonApplyCanvas.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonApplyCanvas.Click += new System.EventHandler(this.xpButtonApplyCanvas_Click);
			// 
			// radioButtonBottomRight
			// 
			this.radioButtonBottomRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBottomRight.Location = new System.Drawing.Point(16, 136);
			this.radioButtonBottomRight.Name = "radioButtonBottomRight";
			this.radioButtonBottomRight.TabIndex = 38;
			this.radioButtonBottomRight.Text = "Bottom Right";
			// 
			// PhotoCanvasEffectForm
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
			this.Name = "PhotoCanvasEffectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Apply Canvas Effect";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoCanvasEffectForm_HelpRequested);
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
			((System.ComponentModel.ISupportInitialize)(this.nudDepth)).EndInit();
			this.groupBoxRight.ResumeLayout(false);
			this.panelCanvasEffect.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Assigning a new bitmap disposes the one held before, so a caller must not keep using a
		/// bitmap after replacing it here.
		/// </summary>
		public Bitmap Result {
			get { return newBitmap; }
			set {
				if (newBitmap != null) {
					newBitmap.Dispose();
				}
				newBitmap = value;
			}
		}

		/// <summary>
		/// property SavedPage
		/// </summary>
		public override GraphicPage SavedPage {
			get { return _savedPage; }
			// The old page is disposed before being replaced, so callers pass a clone rather than
			// a page that is still in use elsewhere.
			set {
				if (_savedPage != null) {
					_savedPage.Dispose();
				}
				_savedPage = value;
			}
		}

		/// <summary>
		/// property AfterPage
		/// </summary>
		public override GraphicPage AfterPage {
			get { return _afterPage; }
			// Disposes the previous after page, then gives the same new instance to both after
			// viewers, so the After and Before & After tabs always draw one shared page.
			set {
				if (_afterPage != null) {
					_afterPage.Dispose();
				}
				_afterPage = value;
				photoViewerAfter.SetPage(_afterPage);
				photoViewerBAAfter.SetPage(_afterPage);

			}
		}

		/// <summary>
		/// property BeforePage
		/// </summary>
		public GraphicPage BeforePage {
			get { return _beforePage; }
			set {
				if (_beforePage != null) {
					_beforePage.Dispose();
				}
				_beforePage = value;
			}
		}

		/// <summary>
		/// property OriginalPage
		/// </summary>
		public GraphicPage OriginalPage {
			get { return _originalPage; }
			set {
				if (_originalPage != null) {
					_originalPage.Dispose();
				}
				_originalPage = value;
			}
		}

		#region Controls initialization

		/// <summary>
		/// Defaults are a depth of 4 with the Top Left direction. The numeric box and the range bar
		/// are set separately, because their change handlers feed each other.
		/// </summary>
		private void InitImageParameters() {
			nudDepth.Value = 4;
			rangeTrackBarCanvasDepth.RangeMinimum = 4;
			radioButtonTopLeft.Checked = true;
		}

		/// <summary>
		/// Maps the radio buttons to directions: Bottom Left gives Bottom, Bottom Right gives
		/// Right, Top Left gives Left, and anything else, including no button checked, gives Top.
		/// ResetImageParms(CanvasParams) applies the reverse mapping. Any exception is logged and
		/// null is returned.
		/// </summary>
		private CanvasParams BuildCanvasParam() {
			try {
				CanvasParams canvasParams = new CanvasParams();
				canvasParams.depth = (int) nudDepth.Value;
				if (radioButtonBottomLeft.Checked) {
					canvasParams.direction = Directions.Bottom;
				} else if (radioButtonBottomRight.Checked) {
					canvasParams.direction = Directions.Right;
				} else if (radioButtonTopLeft.Checked) {
					canvasParams.direction = Directions.Left;
				} else {
					canvasParams.direction = Directions.Top;
				}
				return canvasParams;
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:BuildCanvasParam - " + err.ToString());
			}
			return null;
		}

		/// <summary>
		/// Sizes the progress bar to fill the spring panel of the status bar. The cancel button
		/// goes just after it, at the status bar's X plus the panel width, both at the full status
		/// bar height.
		/// </summary>
		private void InitProgressControls() {
			int nWidth = 0;

			nWidth = statusBarPanelProgress.Width;
			progressBarEdit.Width = nWidth;
			progressBarEdit.Height = statusBarEditForm.Height;
			xpButtonProgressCancel.Height = statusBarEditForm.Height;

			progressBarEdit.Location = new Point(0, 0);
			xpButtonProgressCancel.Location = new Point(statusBarEditForm.Location.X + statusBarPanelProgress.Width, 0);
		}

		/// <summary>
		/// Each page is sized to its bitmap, and the image sits on layer 0 as an inactive layer.
		/// The working page is a clone of the original or the before page with a new active layer
		/// appended, so ActiveLayerNumber 1 points at that new layer. SavedPage keeps the working
		/// page, and AfterPage gets a further clone, so edits to the after page leave the saved
		/// copy alone. When useOriginal is true the Before viewer is given no page. Exceptions are
		/// only logged.
		/// </summary>
		private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage) {
			try {
				GraphicPage tPage;
				GraphicLayer tLayer;
				GraphicImage tObject;

				photoViewerOriginal.DisplayMode = DisplayMode.Fit_To_Page;
				photoViewerBABefore.DisplayMode = DisplayMode.Fit_To_Page;
				photoViewerAfter.DisplayMode   = DisplayMode.Fit_To_Page;
				photoViewerBAAfter.DisplayMode = DisplayMode.Fit_To_Page;

				photoViewerOriginal.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;

				tPage = new GraphicPage(new RectangleF(new PointF(0, 0), new SizeF(originalImage.Width, originalImage.Height)));
				tObject = new GraphicImage(originalImage);
				tLayer = new GraphicLayer();
				tLayer.IsActive = false;
				tLayer.AddObject(tObject);
				tPage.AddLayer(tLayer);
				OriginalPage = tPage;
				photoViewerOriginal.Page = OriginalPage;

				GraphicPage workingPage;
				if (useOriginal == true) {
					photoViewerBABefore.Page = OriginalPage;
					workingPage = (GraphicPage) OriginalPage.Clone();
				} else {
					tPage = new GraphicPage(new RectangleF(new PointF(0, 0), new SizeF(beforeImage.Width, beforeImage.Height)));
					tObject = new GraphicImage(beforeImage);
					tLayer = new GraphicLayer();
					tLayer.IsActive = false;
					tLayer.AddObject(tObject);
					tPage.AddLayer(tLayer);
					BeforePage = tPage;
					photoViewerBefore.Page = BeforePage;
					photoViewerBefore.DisplayMode = DisplayMode.Fit_To_Page;
					photoViewerBefore.Rotation = rotation;
					photoViewerBABefore.Page = BeforePage;

					workingPage = (GraphicPage) BeforePage.Clone();
				}

				tLayer = new GraphicLayer();
				tLayer.IsActive = true;
				workingPage.AddLayer(tLayer);
				workingPage.ActiveLayerNumber = 1;
				SavedPage = workingPage;
				AfterPage = (GraphicPage) SavedPage.Clone();
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:InitializePhotoViewers - " + err.ToString());
			}			
		}

		/// <summary>
		/// Builds two independent clones of the source page, each with an active layer at index 1.
		/// One becomes SavedPage and the other AfterPage, so the two never share an instance. The
		/// command history is cleared and the controls go back to their defaults, so Undo, Redo,
		/// Revert and Ok are disabled until the next apply.
		/// </summary>
		private void RevertPhotoViewers() {
			try {
				GraphicPage workingPage;
				GraphicPage workingPage2;
				if (useOriginal == true) {
					workingPage = (GraphicPage) OriginalPage.Clone();
					workingPage2 = (GraphicPage) OriginalPage.Clone();
				} else {
					workingPage = (GraphicPage) BeforePage.Clone();
					workingPage2 = (GraphicPage) BeforePage.Clone();
				}
				GraphicLayer tLayer;
				tLayer = new GraphicLayer();
				tLayer.IsActive = true;
				workingPage.AddLayer(tLayer);
				workingPage.ActiveLayerNumber = 1;
				tLayer = new GraphicLayer();
				tLayer.IsActive = true;
				workingPage2.AddLayer(tLayer);
				workingPage2.ActiveLayerNumber = 1;
				SavedPage = workingPage2;
				AfterPage = workingPage;

				photoViewerAfter.DisplayMode = DisplayMode.Fit_To_Page;
				photoViewerBAAfter.DisplayMode = DisplayMode.Fit_To_Page;
				photoViewerBABefore.DisplayMode = DisplayMode.Fit_To_Page;
				photoViewerBefore.DisplayMode = DisplayMode.Fit_To_Page;
				photoViewerOriginal.DisplayMode = DisplayMode.Fit_To_Page;
				xpButtonOk.Enabled = false;
				xpButtonRedo.Enabled = false;
				xpButtonRevert.Enabled = false;
				xpButtonUndo.Enabled = false;
				commandManager.Clear();

				ResetImageParms();

				RefreshActivePanels();
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:RevertPhotoViewers - " + err.ToString());
			}
		}

		#endregion

		#region Control persistence

		/// <summary>
		/// Every viewer is first set to Fixed_Size. The first three cases replace that with a named
		/// display mode, and the percentage cases keep Fixed_Size and only set ZoomFactor. A
		/// SelectedIndex of -1, for example while the box still shows its initial "Fit" text,
		/// matches no case and leaves the viewers at Fixed_Size with their current zoom.
		/// </summary>
		private void ViewZoom() {
			try {
				photoViewerAfter.DisplayMode = DisplayMode.Fixed_Size;
				photoViewerBAAfter.DisplayMode = DisplayMode.Fixed_Size;
				photoViewerBABefore.DisplayMode = DisplayMode.Fixed_Size;
				photoViewerBefore.DisplayMode = DisplayMode.Fixed_Size;
				photoViewerOriginal.DisplayMode = DisplayMode.Fixed_Size;

				switch ((ZoomLevel) comboBoxZoom.SelectedIndex) {
				case ZoomLevel.ZoomFit:
					photoViewerAfter.DisplayMode = DisplayMode.Fit_To_Page;
					photoViewerBAAfter.DisplayMode = DisplayMode.Fit_To_Page;
					photoViewerBABefore.DisplayMode = DisplayMode.Fit_To_Page;
					photoViewerBefore.DisplayMode = DisplayMode.Fit_To_Page;
					photoViewerOriginal.DisplayMode = DisplayMode.Fit_To_Page;
					break;
				case ZoomLevel.ActualSize:
					photoViewerAfter.DisplayMode = DisplayMode.Actual_Size;
					photoViewerBAAfter.DisplayMode = DisplayMode.Actual_Size;
					photoViewerBABefore.DisplayMode = DisplayMode.Actual_Size;
					photoViewerBefore.DisplayMode = DisplayMode.Actual_Size;
					photoViewerOriginal.DisplayMode = DisplayMode.Actual_Size;
					break;
				case ZoomLevel.Stretch:
					photoViewerAfter.DisplayMode = DisplayMode.Stretch_To_Fit;
					photoViewerBAAfter.DisplayMode = DisplayMode.Stretch_To_Fit;
					photoViewerBABefore.DisplayMode = DisplayMode.Stretch_To_Fit;
					photoViewerBefore.DisplayMode = DisplayMode.Stretch_To_Fit;
					photoViewerOriginal.DisplayMode = DisplayMode.Stretch_To_Fit;
					break;
				case ZoomLevel.Zoom_25:
					photoViewerAfter.ZoomFactor = 0.25F;
					photoViewerBAAfter.ZoomFactor = 0.25F;
					photoViewerBABefore.ZoomFactor = 0.25F;
					photoViewerBefore.ZoomFactor = 0.25F;
					photoViewerOriginal.ZoomFactor = 0.25F;
					break;
				case ZoomLevel.Zoom_50:
					photoViewerAfter.ZoomFactor = 0.50F;
					photoViewerBAAfter.ZoomFactor = 0.50F;
					photoViewerBABefore.ZoomFactor = 0.50F;
					photoViewerBefore.ZoomFactor = 0.50F;
					photoViewerOriginal.ZoomFactor = 0.50F;
					break;
				case ZoomLevel.Zoom_100:
					photoViewerAfter.ZoomFactor = 1.00F;
					photoViewerBAAfter.ZoomFactor = 1.00F;
					photoViewerBABefore.ZoomFactor = 1.00F;
					photoViewerBefore.ZoomFactor = 1.00F;
					photoViewerOriginal.ZoomFactor = 1.00F;
					break;
				case ZoomLevel.Zoom_150:
					photoViewerAfter.ZoomFactor = 1.50F;
					photoViewerBAAfter.ZoomFactor = 1.50F;
					photoViewerBABefore.ZoomFactor = 1.50F;
					photoViewerBefore.ZoomFactor = 1.50F;
					photoViewerOriginal.ZoomFactor = 1.50F;
					break;
				case ZoomLevel.Zoom_200:
					photoViewerAfter.ZoomFactor = 2.00F;
					photoViewerBAAfter.ZoomFactor = 2.00F;
					photoViewerBABefore.ZoomFactor = 2.00F;
					photoViewerBefore.ZoomFactor = 2.00F;
					photoViewerOriginal.ZoomFactor = 2.00F;
					break;
				case ZoomLevel.Zoom_300:
					photoViewerAfter.ZoomFactor = 3.00F;
					photoViewerBAAfter.ZoomFactor = 3.00F;
					photoViewerBABefore.ZoomFactor = 3.00F;
					photoViewerBefore.ZoomFactor = 3.00F;
					photoViewerOriginal.ZoomFactor = 3.00F;
					break;
				case ZoomLevel.Zoom_500:
					photoViewerAfter.ZoomFactor = 5.00F;
					photoViewerBAAfter.ZoomFactor = 5.00F;
					photoViewerBABefore.ZoomFactor = 5.00F;
					photoViewerBefore.ZoomFactor = 5.00F;
					photoViewerOriginal.ZoomFactor = 5.00F;
					break;
			}

			RefreshActivePanels();
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:ViewZoom - " + err.ToString());
			}
		}

		/// <summary>
		/// Steps the zoom of all five viewers by 0.1 in fixed-size mode, for example 1.0 to 1.1 on
		/// zoom in, so all tabs stay at the same scale.
		/// </summary>
		private void ZoomPhotoViewers(bool bZoomIn) {
			try {
				photoViewerAfter.DisplayMode = DisplayMode.Fixed_Size;
				photoViewerBAAfter.DisplayMode = DisplayMode.Fixed_Size;
				photoViewerBABefore.DisplayMode = DisplayMode.Fixed_Size;
				photoViewerBefore.DisplayMode = DisplayMode.Fixed_Size;
				photoViewerOriginal.DisplayMode = DisplayMode.Fixed_Size;

				if (bZoomIn == true) {
					photoViewerAfter.ZoomFactor += 0.1F;
					photoViewerBAAfter.ZoomFactor += 0.1F;
					photoViewerBABefore.ZoomFactor += 0.1F;
					photoViewerBefore.ZoomFactor += 0.1F;
					photoViewerOriginal.ZoomFactor += 0.1F;
				} else {
					photoViewerAfter.ZoomFactor -= 0.1F;
					photoViewerBAAfter.ZoomFactor -= 0.1F;
					photoViewerBABefore.ZoomFactor -= 0.1F;
					photoViewerBefore.ZoomFactor -= 0.1F;
					photoViewerOriginal.ZoomFactor -= 0.1F;
				}
				RefreshActivePanels();
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:ZoomPhotoViewers - " + err.ToString());
			}
		}

		/// <summary>
		/// Adds 90 degrees and wraps at 360, so 270 becomes 0 on the next press. All viewers get
		/// the same angle.
		/// </summary>
		private void RotatePhotoViewers() {
			try {
				rotation += System.Convert.ToSingle(90.0);
				rotation = (rotation % 360);
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerBefore.Rotation = rotation;
				photoViewerOriginal.Rotation = rotation;
				RefreshActivePanels();
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:RotatePhotoViewers - " + err.ToString());
			}
		}

		#endregion

		#region Events Handler

		/// <summary>
		/// Only the visible tab is redrawn; the other tabs repaint when they are selected.
		/// </summary>
		private void RefreshActivePanels() {
			if (tabControlEditPhoto.SelectedTab == tabPageAfter) {
				tabPageAfter.Invalidate(true);
			} else if (tabControlEditPhoto.SelectedTab == tabPageBefore) {
				tabPageBefore.Invalidate(true);
			} else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter) {
				tabPageBeforeAfter.Invalidate(true);
			} else if (tabControlEditPhoto.SelectedTab == tabPageOriginal) {
				tabPageOriginal.Invalidate(true);
			}
		}

		private void UpdatePreviewPans() {
			try {
				lock(this) {
					this.Invalidate(true);
				}
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:UpdatePreviewPans - " + err.ToString());
			}
		}

		private void UpdatePreviewPans(Rectangle rect) {
			try {
				lock(this) {
					this.Invalidate(rect, true);
				}
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:UpdatePreviewPans2 - " + err.ToString());
			}
		}

		/// <summary>
		/// The Before tab is only included when a separate before bitmap exists, and Before &amp;
		/// After opens first. BuildCanvasParam runs here before InitImageParameters, so it reads
		/// the designer defaults (no radio checked gives Top). PhotoEditForm_Load builds
		/// previousParms again once the controls hold their defaults.
		/// </summary>
		private void InitTabPages () {
			this.SuspendLayout();			
			tabControlEditPhoto.TabPages.Clear();
			tabControlEditPhoto.TabPages.Add(tabPageOriginal);
			if (!useOriginal) {
				tabControlEditPhoto.TabPages.Add(tabPageBefore);
			}
			tabControlEditPhoto.TabPages.Add(tabPageAfter);
			tabControlEditPhoto.TabPages.Add(tabPageBeforeAfter);
			tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;
			previousParms = BuildCanvasParam();
			this.ResumeLayout();
		}

		private void ResetImageParms() {
			try {
				this.SuspendLayout();
				InitImageParameters();
				this.ResumeLayout();
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:ResetImageParms - " + err.ToString());
			}
		}

		/// <summary>
		/// Shows the given settings in the controls. The range bar is set before the numeric box,
		/// and the sync handlers between the two see equal values.
		/// </summary>
		private void ResetImageParms(CanvasParams parms) {
			try {
				this.SuspendLayout();
				rangeTrackBarCanvasDepth.RangeMinimum = parms.depth;
				nudDepth.Value = parms.depth;
				switch(parms.direction) {
				case Directions.Bottom:
					radioButtonBottomLeft.Checked = true;
					break;
				case Directions.Right:
					radioButtonBottomRight.Checked = true;
					break;
				case Directions.Left:
					radioButtonTopLeft.Checked = true;
					break;
				case Directions.Top:
					radioButtonTopRight.Checked = true;
					break;
				}
				this.ResumeLayout();
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:ResetImageParms2 - " + err.ToString());
			}
		}

		/// <summary>
		/// The bottom strip is fixed at 100 pixels, and the buttons are placed 100 pixels apart
		/// from its right edge. With a width of 768, Help sits at 658, Cancel at 558, Ok at 458,
		/// Redo at 358 and Undo at 258. The two Before &amp; After halves share what is left after
		/// the 30-pixel splitter: (519 - 30) / 2 = 244 each.
		/// </summary>
		private void ResizeControls() {
			int nWidth, nHeight;
			int nPosY;

			nHeight = this.Height - 100;
			groupBoxBottom.Height = 100;
			groupBoxLeft.Height = nHeight;

			nPosY = xpButtonCancel.Location.Y;
			xpButtonHelp.Location   = new Point(groupBoxBottom.Width - 110, nPosY);
            xpButtonCancel.Location = new Point(groupBoxBottom.Width - 165 - 45, nPosY);
            xpButtonOk.Location     = new Point(groupBoxBottom.Width - 220 - 90, nPosY);
            xpButtonRedo.Location   = new Point(groupBoxBottom.Width - 275 - 135, nPosY);
			xpButtonUndo.Location   = new Point(groupBoxBottom.Width - 330 - 180, nPosY);

			nWidth = (tabControlEditPhoto.Width - splitterBeforeAfter.Width) / 2;
			groupBoxBeforeAfterLeft.Width  = nWidth;
			groupBoxBeforeAfterRight.Width = nWidth;
		}

		/// <summary>
		/// Ok and Revert depend on Undoable, so they are only enabled once at least one effect sits
		/// in the history.
		/// </summary>
		private void CheckUndoRedoStatus() {
			xpButtonRedo.Enabled = commandManager.Redoable;
			xpButtonUndo.Enabled = commandManager.Undoable;
			xpButtonOk.Enabled = commandManager.Undoable;
			xpButtonRevert.Enabled = commandManager.Undoable;
		}

		/// <summary>
		/// Locks or unlocks the bottom buttons while an effect runs. The canvas settings panel,
		/// including Apply, and Help are not touched here.
		/// </summary>
		private void ResetButtonStates(bool bEnable) {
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
			checkBoxUseOriginal.Enabled = bEnable;
			linkLabelUseOriginal.Enabled = bEnable;
		}

		#endregion

		#region Main Form Event Handler

		private void PhotoEditForm_Load(object sender, System.EventArgs e) {
			CheckUndoRedoStatus();
			previousParms = BuildCanvasParam();
		}
		
		private void PhotoEditForm_Resize(object sender, System.EventArgs e) {
			ResizeControls();
			InitProgressControls();
		}

		/// <summary>
		/// When the close is not cancelled, the bitmap of the first object on layer 0 of the after
		/// page is cloned into newBitmap. It is assigned to the field directly, not through the
		/// Result setter. Every page, the managers and the viewers are then disposed, and the page
		/// fields are set to null.
		/// </summary>
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if ((e.Cancel == false) && (AfterPage != null)) { // get partial work for apply later
				GraphicLayer tLayer = AfterPage.GetLayerAt(0);
				GraphicImage tObject = (GraphicImage) tLayer.GetObjectAt(0);
				newBitmap = (Bitmap) tObject.Bitmap.Clone();
			}

			if (_afterPage != null) {
				_afterPage.Dispose();
				_afterPage = null;
			}
			if (_beforePage != null) {
				_beforePage.Dispose();
				_beforePage = null;
			}
			if (_originalPage != null) {
				_originalPage.Dispose();
				_originalPage = null;
			}
			if (_savedPage != null) {
				_savedPage.Dispose();
				_savedPage = null;
			}
			if (canvasManager != null) {
				canvasManager.Dispose();
			}
			if (commandManager != null) {
				commandManager.Dispose();
			}

			photoViewerAfter.Dispose();
			photoViewerBAAfter.Dispose();
			photoViewerBABefore.Dispose();
			photoViewerBefore.Dispose();
			photoViewerOriginal.Dispose();
		}
		
		private void PhotoEditForm_Closed(object sender, System.EventArgs e) {
		}

		private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e) {
			ResizeControls();
		}

		private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e) {
			ResizeControls();
		}

		private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e) {
			ResizeControls();
		}

		#endregion

		#region ProgressForm Event Handler

		protected override void DoSetText(string text) {
			TitleRoot = text;
		}

		protected override void DoShowForm(object doc) {
		}

		protected override void DoShowPreview(object doc) {
		}

		/// <summary>
		/// Both increment and step-to set the bar to an absolute value and refresh the percentage
		/// in the title.
		/// </summary>
		protected override void DoIncrement(int val) {
			progressBarEdit.Value = val;
			UpdateStatusText(val);
		}

		protected override void DoStepTo(int val) {
			progressBarEdit.Value = val;
			UpdateStatusText(val);
		}

		/// <summary>
		/// Shows the progress controls and locks the buttons first, then sets the range and moves
		/// the bar to its minimum.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum) {
			DoBegin();
			DoSetRange(minimum, maximum);
		}

		protected override void DoBegin() {
			xpButtonProgressCancel.Visible = true;
			progressBarEdit.Visible = true;
			ResetButtonStates(false);
		}

		protected override void DoSetRange(int minimum, int maximum) {
			progressBarEdit.Minimum = minimum;
			progressBarEdit.Maximum = maximum;
			progressBarEdit.Value   = minimum;
		}

		/// <summary>
		/// Runs the finished EditCommand through the command manager so it joins the undo history.
		/// For a canvas command, the settings just applied become previousParms and SavedPage gets
		/// a fresh clone of the after page. Buttons are re-enabled according to the new undo and
		/// redo state.
		/// </summary>
		protected override void DoEnd() {
			IsThreadRunning = false;
			progressBarEdit.Visible = false;
			xpButtonProgressCancel.Visible = false;
			this.Text = "Apply Canvas Effect";
			if (EditCommand != null) {
				commandManager.ExecuteCommand(EditCommand);
				if (EditCommand is CanvasEffectCommand)
				{
					previousParms = currentParms;
					SavedPage = (GraphicPage) AfterPage.Clone();
				}
			}
			ResetButtonStates(true);
			CheckUndoRedoStatus();
			panelBAAfter.Invalidate(true);
			panelAfter.Invalidate(true);
		}

		protected override void DoPreviewEnd() {
		}

		protected override void UpdateStatusText(int count) {
			// Integer percentage of progress: with a minimum of 0, a maximum of 200 and a value of
			// 50, 50 * 100 / 200 gives " - 25% complete" after TitleRoot.
			this.Text = TitleRoot + String.Format(" - {0}% complete", progressBarEdit.Value * 100 / (progressBarEdit.Maximum - progressBarEdit.Minimum));
		}

		#endregion

		#region Undo/Redo Event Handler

		/// <summary>
		/// The page returned by the command is cloned before being assigned, because the page
		/// setters dispose the page they replace and the command must keep its own copy. For canvas
		/// commands the controls go back to the settings used before that step, and SavedPage moves
		/// to the same state.
		/// </summary>
		private void xpButtonUndo_Click(object sender, System.EventArgs e) {
			UndoableCommand cmd = (UndoableCommand) commandManager.Undo();
			if (cmd != null) {
				if (cmd is CanvasEffectCommand) {
					CanvasEffectCommand sCmd = (CanvasEffectCommand) cmd;
					ResetImageParms(sCmd.PreviousParms);
					SavedPage = (GraphicPage) cmd.Page.Clone();
				}
				AfterPage = (GraphicPage) cmd.Page.Clone();
				CheckUndoRedoStatus();
				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}
		
		/// <summary>
		/// On redo the controls show the settings of the re-applied step, and previousParms takes
		/// that step's earlier settings. The after page again receives a clone of the command's
		/// page.
		/// </summary>
		private void xpButtonRedo_Click(object sender, System.EventArgs e) {
			UndoableCommand cmd = (UndoableCommand) commandManager.Redo();
			if (cmd != null) {
				if (cmd is CanvasEffectCommand) {
					CanvasEffectCommand sCmd = (CanvasEffectCommand) cmd;
					previousParms = sCmd.PreviousParms;
					ResetImageParms(sCmd.CurrentParms);
				}
				AfterPage = (GraphicPage) cmd.Page.Clone();
				CheckUndoRedoStatus();
				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}

		#endregion

		#region Zoom/Rotate Event Handler

		private void xpButtonZoomIn_Click(object sender, System.EventArgs e) {
			ZoomPhotoViewers(true);
		}

		private void xpButtonZoomOut_Click(object sender, System.EventArgs e) {
			ZoomPhotoViewers(false);
		}

		private void xpButtonRotate_Click(object sender, System.EventArgs e) {
			RotatePhotoViewers();
		}

		/// <summary>
		/// Setting the index raises SelectedIndexChanged only when it actually changes, so ViewZoom
		/// is also called directly to apply Fit when index 0 was already selected.
		/// </summary>
		private void xpButtonZoomFit_Click(object sender, System.EventArgs e) {
			comboBoxZoom.SelectedIndex = (int) ZoomLevel.ZoomFit;	
			ViewZoom();
		}

		#endregion

		#region Other Event Handler
		
		private void xpButtonRevert_Click(object sender, System.EventArgs e) {
			RevertPhotoViewers();
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e) {
			ViewZoom();
		}

		/// <summary>
		/// Mirrors a selection made in the Before &amp; After viewer onto the After viewer and puts
		/// that viewer in select mode with the pan tool. The matching handler below does the
		/// reverse.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e) {
			if (e.Selected == true) {
				photoViewerAfter.SelectObject(e.GraphicObject);
				photoViewerAfter.MouseMode = MOUSE_MODE.SELECT;
				photoViewerAfter.DrawingTool = DrawingTool.Pan;
				photoViewerAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e) {
			if (e.Selected == true) {
				photoViewerBAAfter.SelectObject(e.GraphicObject);
				photoViewerBAAfter.MouseMode = MOUSE_MODE.SELECT;
				photoViewerBAAfter.DrawingTool = DrawingTool.Pan;
				photoViewerBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// Both after viewers show the same page, so moving or resizing an object in one only needs
		/// the other to recompute its selection box and redraw.
		/// </summary>
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e) {
			photoViewerBAAfter.ResetSelectionBoundBox();
			photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e) {
			photoViewerBAAfter.ResetSelectionBoundBox();
			photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e) {
			photoViewerAfter.ResetSelectionBoundBox();
			photoViewerAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e) {
			photoViewerAfter.ResetSelectionBoundBox();
			photoViewerAfter.Invalidate(true);
		}

		/// <summary>
		/// Each call creates a new balloon, with text looked up by resource id, positioned at the
		/// current mouse position converted to form coordinates.
		/// </summary>
		private void ShowMessageBox(string id) {
			try {
				tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString(id);
				Point cursorLoc = PointToClient(new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y));
				tipBalloon.setBalloonPosition(this, cursorLoc);
				tipBalloon.Visible = true;
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:ShowMessageBox - " + err.ToString());
			}
		}

		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			ShowMessageBox("IDS_EDIT_BRIGHTNESS");
		}
		
		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			ShowMessageBox("IDS_EDIT_CONTRAST");
		}
		
		private void linkLabelSharpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			ShowMessageBox("IDS_EDIT_SHARPEN");		
		}

		private void linkLabelRed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			ShowMessageBox("IDS_EDIT_GAMMARED");
		}

		private void linkLabelGreen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			ShowMessageBox("IDS_EDIT_GAMMAGREEN");
		}

		private void linkLabelBlue_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			ShowMessageBox("IDS_EDIT_GAMMABLUE");
		}
		
		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			ShowMessageBox("IDS_EDIT_USEORIGINAL");
		}

		/// <summary>
		/// Switches the left Before &amp; After viewer to the chosen source page and rebuilds the
		/// working pages through RevertPhotoViewers. Revert disables Ok, and the line after it
		/// enables Ok again. Exceptions are swallowed, and the cursor is always restored in
		/// finally.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e) {
			try {
				this.Cursor = Cursors.WaitCursor;
				useOriginal = checkBoxUseOriginal.Checked;
				photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				RevertPhotoViewers();
				xpButtonOk.Enabled = true;
			} catch(Exception) {
			} finally {
				this.Cursor = Cursors.Default;
			}
		}

		#endregion

		/// <summary>
		/// The type test also rejects null. The controls go back to the last applied settings
		/// before the running work is aborted.
		/// </summary>
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e) {
			if (previousParms is CanvasParams)
			{
				ResetImageParms((CanvasParams) previousParms);
			}
			AbortWork();
		}

		/// <summary>
		/// Keeps the numeric box and the range bar's lower marker in step. Each handler writes the
		/// other control, and a control set to its current value raises no further change, so the
		/// pair does not loop.
		/// </summary>
		private void rangeTrackBarDepth_RangeChanging(object sender, System.EventArgs e)
		{
			nudDepth.Value = (Decimal) rangeTrackBarCanvasDepth.RangeMinimum;
		}

		private void nudDepth_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarCanvasDepth.RangeMinimum = (int) nudDepth.Value;
		}

		/// <summary>
		/// The current settings become ImageParam and the last applied ones become PrevImageParam
		/// on the ProgressForm base. The manager is created once, on first use, with this form, and
		/// is reused for later applies. It is disposed when the form closes.
		/// </summary>
		private void xpButtonApplyCanvas_Click(object sender, System.EventArgs e) {
			try {
				lock(this) {
					currentParms = BuildCanvasParam();
					ImageParam = currentParms;
					PrevImageParam = previousParms;
					if (canvasManager == null) {
						canvasManager = new CanvasEffectManager(this);
					}
					canvasManager.CanvasEffect();
				}
			} catch(Exception err) {
				LoggingError("PhotoCanvasEffectForm:xpButtonApplyCanvas_Click - " + err.ToString());
			}
		}
	
		/// <summary>
		/// Routes the Help button through the same handler as the F1 HelpRequested event, which
		/// opens the ImageCanvasEffect.htm topic.
		/// </summary>
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			PhotoCanvasEffectForm_HelpRequested(this, new HelpEventArgs(Control.MousePosition));
		}

		private void PhotoCanvasEffectForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Utils.OnHelpRequested(this, hlpevent, "ImageCanvasEffect.htm");
		}

		#region Logging Error
		private void LoggingError(string msg) {
			Utils.LogginError(msg);
		}
		#endregion
	}
}
