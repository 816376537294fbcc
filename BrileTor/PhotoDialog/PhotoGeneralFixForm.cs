/*
 * Runs a dialog that adjusts a photo's brightness, contrast, sharpening and red, green and blue
 * gamma, and shows the original, the optional before image and the result in tabs and side by
 * side. The constructor wraps each input bitmap in a GraphicPage. It then builds a saved page and
 * an after page, each a clone of the chosen base with an extra active layer. Each slider is paired
 * with a spin box; the two mirror each other through the bFromRange and bResetParam flags, and a
 * committed change calls AdjustImage. AdjustImage passes the current and previous ImageParms to
 * RGBManager. The progress overrides from ProgressForm drive the status-bar progress bar, and
 * DoEnd records EditCommand in the CommandManager for undo and redo. Closing copies the after
 * image into Result and then disposes every page and viewer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using BrileTor.PhotoMessageBox;
using BrileTor.SystemFramework;
using BrileTor.ExtendedInterface;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.FilterManager;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Edit dialog whose image work is done by filter managers that take the form itself as their
	/// host, and which report back through the Do* progress overrides.
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoGeneralFixForm : ProgressForm
	{
		private GroupBox groupBoxBottom;
		private GroupBox groupBoxLeft;
		private XPButton xpButtonOk;
		private XPButton xpButtonCancel;
		private TabControl tabControlEditPhoto;
		private TabPage tabPageOriginal;
		private TabPage tabPageBefore;
		private TabPage tabPageAfter;
		private TabPage tabPageBeforeAfter;
		private ImageList imageListIcons;
		private System.Windows.Forms.Splitter splitterHorizontal;
		private Splitter splitterVertical;
		private XPButton xpButtonZoomIn;
		private XPButton xpButtonZoomOut;
		private XPButton xpButtonRotate;
		private GroupBox groupBoxBeforeAfterLeft;
		private GroupBox groupBoxBeforeAfterRight;
		private Panel panelBAAfter;
		private Panel panelBABefore;
		private Panel panelBefore;
		private Panel panelAfter;
		private Panel panelOriginal;
		private System.ComponentModel.IContainer components;
		private XPButton xpButtonZoomFit;
		private XPButton xpButtonRevert;
		private ToolTip toolTipPhotoEdit;
		private Splitter splitterBeforeAfter;
		private CommandManager commandManager;
		private ColorDialog colorDialogPhotoEdit;
		/// <summary>
		/// Parameter set that the next adjustment starts from; AdjustImage passes it to RGBManager
		/// alongside currentParms, and DoEnd replaces it with currentParms after an ImageCommand
		/// runs.
		/// </summary>
		private ImageParms previousParms;
		/// <summary>
		/// Parameters read from the spin boxes by the latest AdjustImage call; DoEnd promotes them
		/// to previousParms.
		/// </summary>
		private ImageParms currentParms;
		private ComboBox comboBoxZoom;
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		/// <summary>
		/// Page holding the input bitmap in a single inactive layer; it is the base for the after
		/// page when useOriginal is true.
		/// </summary>
		private GraphicPage _originalPage;
		private GraphicPage _beforePage;
		private GraphicPage _afterPage;
		/// <summary>
		/// Clone of the base page plus an active layer, kept separate from _afterPage; undo and
		/// redo of image commands refresh it from the command's page.
		/// </summary>
		private GraphicPage _savedPage;
		private CheckBox checkBoxUseOriginal;
		private LinkLabel linkLabelUseOriginal;
		private StatusBar statusBarEditForm;
		private StatusBarPanel statusBarPanelProgress;
		private StatusBarPanel statusBarPanelButton;
		private ProgressBar progressBarEdit;
		private XPButton xpButtonProgressCancel;
		private XPButton xpButtonUndo;
		private XPButton xpButtonRedo;
		/// <summary>
		/// Rotation in degrees applied to every viewer; starts from the constructor argument and
		/// then advances in steps of 90 modulo 360.
		/// </summary>
		private float rotation = 0.0f;
		private TipBalloon tipBalloon = null;
		/// <summary>
		/// Chooses the base for saved and after pages: true uses the original bitmap, false uses
		/// the before bitmap. It is forced to true when no before bitmap is given.
		/// </summary>
		private bool useOriginal = true;
		/// <summary>
		/// Bitmap returned by Result; Closing fills it with a copy of the after image.
		/// </summary>
		private Bitmap newBitmap = null;
		
		private GroupBox groupBoxRight;
		private Panel panelGeneral;
		private LinkLabel linkLabelContrast;
		private LinkLabel linkLabelSharpen;
		private LinkLabel linkLabelBlue;
		private LinkLabel linkLabelGreen;
		private LinkLabel linkLabelRed;
		private LinkLabel linkLabelBrightness;
		private NumericUpDown nudGreen;
		private RangeTrackBar rangeTrackBarGreen;
		private NumericUpDown nudBlue;
		private RangeTrackBar rangeTrackBarBlue;
		private NumericUpDown nudRed;
		private RangeTrackBar rangeTrackBarRed;
		private NumericUpDown nudSharpen;
		private RangeTrackBar rangeTrackBarSharpen;
		private NumericUpDown nudContrast;
		private RangeTrackBar rangeTrackBarContrast;
		private NumericUpDown nudBrightness;
		private RangeTrackBar rangeTrackBarBrightness;
		/// <summary>
		/// Created on first use in xpButtonSharpen_Click and disposed in Closing.
		/// </summary>
		private UnsharpenMaskManager unsharpMaskManager = null;
		/// <summary>
		/// Set while ResetImageParms writes to the controls, so the spin box handlers neither write
		/// back to the sliders nor start an adjustment.
		/// </summary>
		private bool bResetParam = false;
		/// <summary>
		/// Set by a RangeChanging handler just before it writes its spin box. The spin box handler
		/// clears it and returns, so the value is not echoed back to the slider. If the value
		/// written equals the current one, no ValueChanged is raised. The flag then stays set until
		/// the next ValueChanged from any of the six spin boxes.
		/// </summary>
		private bool bFromRange = false;
		private XPButton xpButtonHelp;
		private CheckBox checkBoxShowGrid;

		/// <summary>
		/// Values match the order of comboBoxZoom's items, because ViewZoom casts SelectedIndex
		/// straight to this enum.
		/// </summary>
		enum ZoomLevel 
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
			Zoom_500 = 9
			
		}

		/// <summary>
		/// Order matters. useOriginal must be decided before InitTabPages, which adds the Before
		/// tab only when it is false. rotation must be set before InitializePhotoViewers, which
		/// applies it to each viewer.
		/// </summary>
		public PhotoGeneralFixForm
			(
			Bitmap original,
			Bitmap before,
			int rot
			)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // A before bitmap enables the Use Original choice and starts editing from that bitmap.
            if (before != null)
			{
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				// Checked is already false by default, so this assignment raises no CheckedChanged
				// and does not run RevertPhotoViewers before any page exists.
				checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				checkBoxUseOriginal.Visible = false;
				linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}

            InitTabPages();
			ResizeControls();
			commandManager = new CommandManager();
			rotation = (float)rot;
			InitializePhotoViewers(original, before);

			// Reparents the progress bar and its cancel button onto the status bar. They stay
			// hidden until DoBegin shows them.
			this.xpButtonProgressCancel.Parent = statusBarEditForm;
			this.progressBarEdit.Parent = statusBarEditForm;
			this.xpButtonProgressCancel.Visible = false;
			this.progressBarEdit.Visible = false;
			InitProgressControls();
		}
		
		/// <summary>
		/// Disposes the designer container; the pages and viewers are released in the Closing
		/// handler instead.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoGeneralFixForm));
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
            this.xpButtonUndo = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonRedo = new BrileTor.ExtendedInterface.XPButton();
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
            this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
            this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
            this.groupBoxRight = new System.Windows.Forms.GroupBox();
            this.panelGeneral = new System.Windows.Forms.Panel();
            this.checkBoxShowGrid = new System.Windows.Forms.CheckBox();
            this.nudGreen = new System.Windows.Forms.NumericUpDown();
            this.rangeTrackBarGreen = new BrileTor.ExtendedInterface.RangeTrackBar();
            this.nudBlue = new System.Windows.Forms.NumericUpDown();
            this.rangeTrackBarBlue = new BrileTor.ExtendedInterface.RangeTrackBar();
            this.nudRed = new System.Windows.Forms.NumericUpDown();
            this.rangeTrackBarRed = new BrileTor.ExtendedInterface.RangeTrackBar();
            this.nudSharpen = new System.Windows.Forms.NumericUpDown();
            this.rangeTrackBarSharpen = new BrileTor.ExtendedInterface.RangeTrackBar();
            this.nudContrast = new System.Windows.Forms.NumericUpDown();
            this.rangeTrackBarContrast = new BrileTor.ExtendedInterface.RangeTrackBar();
            this.nudBrightness = new System.Windows.Forms.NumericUpDown();
            this.linkLabelContrast = new System.Windows.Forms.LinkLabel();
            this.linkLabelSharpen = new System.Windows.Forms.LinkLabel();
            this.linkLabelBlue = new System.Windows.Forms.LinkLabel();
            this.linkLabelGreen = new System.Windows.Forms.LinkLabel();
            this.linkLabelRed = new System.Windows.Forms.LinkLabel();
            this.linkLabelBrightness = new System.Windows.Forms.LinkLabel();
            this.rangeTrackBarBrightness = new BrileTor.ExtendedInterface.RangeTrackBar();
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
            this.panelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSharpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).BeginInit();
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
            this.groupBoxBottom.Controls.Add(this.xpButtonUndo);
            this.groupBoxBottom.Controls.Add(this.xpButtonRedo);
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
            this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
            this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonProgressCancel.ImageIndex = 10;
            this.xpButtonProgressCancel.ImageList = this.imageListIcons;
            this.xpButtonProgressCancel.Location = new System.Drawing.Point(512, 56);
            this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
            this.xpButtonProgressCancel.Pressed = false;
            this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
            this.xpButtonProgressCancel.TabIndex = 13;
            this.xpButtonProgressCancel.Text = "Cancel";
            this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonProgressCancel.Click += new System.EventHandler(this.xpButtonProgressCancel_Click);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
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
            this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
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
            this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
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
            this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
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
            this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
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
            this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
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
            this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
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
            this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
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
            // xpButtonUndo
            // 
            this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
            this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonUndo.ImageIndex = 8;
            this.xpButtonUndo.ImageList = this.imageListIcons;
            this.xpButtonUndo.Location = new System.Drawing.Point(440, 16);
            this.xpButtonUndo.Name = "xpButtonUndo";
            this.xpButtonUndo.Pressed = false;
            this.xpButtonUndo.TabIndex = 8;
            this.xpButtonUndo.Text = "&Undo";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonUndo, "Undo last change");
            this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonUndo.Click += new System.EventHandler(this.xpButtonUndo_Click);
            // 
            // xpButtonRedo
            // 
            this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
            this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRedo.ImageIndex = 9;
            this.xpButtonRedo.ImageList = this.imageListIcons;
            this.xpButtonRedo.Location = new System.Drawing.Point(536, 16);
            this.xpButtonRedo.Name = "xpButtonRedo";
            this.xpButtonRedo.Pressed = false;
            this.xpButtonRedo.TabIndex = 9;
            this.xpButtonRedo.Text = "&Redo";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
            this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
            // 
            // xpButtonHelp
            // 
            this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Bounce;
            this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonHelp.ImageIndex = 13;
            this.xpButtonHelp.ImageList = this.imageListIcons;
            this.xpButtonHelp.Location = new System.Drawing.Point(352, 8);
            this.xpButtonHelp.Name = "xpButtonHelp";
            this.xpButtonHelp.Pressed = false;
            this.xpButtonHelp.TabIndex = 9;
            this.xpButtonHelp.Text = "&Help";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
            this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
            this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Default;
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
            this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
            this.photoViewerAfter.KeepAspectRatio = false;
            this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
            this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Default;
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
            this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
            this.photoViewerBefore.KeepAspectRatio = false;
            this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
            this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Default;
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
            this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
            this.photoViewerBAAfter.KeepAspectRatio = false;
            this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
            this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Default;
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
            this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
            this.photoViewerBABefore.KeepAspectRatio = false;
            this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
            this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Default;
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
            // groupBoxRight
            // 
            this.groupBoxRight.Controls.Add(this.panelGeneral);
            this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
            this.groupBoxRight.TabIndex = 12;
            this.groupBoxRight.TabStop = false;
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.checkBoxShowGrid);
            this.panelGeneral.Controls.Add(this.nudGreen);
            this.panelGeneral.Controls.Add(this.rangeTrackBarGreen);
            this.panelGeneral.Controls.Add(this.nudBlue);
            this.panelGeneral.Controls.Add(this.rangeTrackBarBlue);
            this.panelGeneral.Controls.Add(this.nudRed);
            this.panelGeneral.Controls.Add(this.rangeTrackBarRed);
            this.panelGeneral.Controls.Add(this.nudSharpen);
            this.panelGeneral.Controls.Add(this.rangeTrackBarSharpen);
            this.panelGeneral.Controls.Add(this.nudContrast);
            this.panelGeneral.Controls.Add(this.rangeTrackBarContrast);
            this.panelGeneral.Controls.Add(this.nudBrightness);
            this.panelGeneral.Controls.Add(this.linkLabelContrast);
            this.panelGeneral.Controls.Add(this.linkLabelSharpen);
            this.panelGeneral.Controls.Add(this.linkLabelBlue);
            this.panelGeneral.Controls.Add(this.linkLabelGreen);
            this.panelGeneral.Controls.Add(this.linkLabelRed);
            this.panelGeneral.Controls.Add(this.linkLabelBrightness);
            this.panelGeneral.Controls.Add(this.rangeTrackBarBrightness);
            this.panelGeneral.Location = new System.Drawing.Point(8, 24);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(224, 472);
            this.panelGeneral.TabIndex = 7;
            // 
            // checkBoxShowGrid
            // 
            this.checkBoxShowGrid.Location = new System.Drawing.Point(16, 432);
            this.checkBoxShowGrid.Name = "checkBoxShowGrid";
            this.checkBoxShowGrid.Size = new System.Drawing.Size(80, 24);
            this.checkBoxShowGrid.TabIndex = 36;
            this.checkBoxShowGrid.Text = "Show Grid";
            this.checkBoxShowGrid.CheckedChanged += new System.EventHandler(this.checkBoxShowGrid_CheckedChanged);
            // 
            // nudGreen
            // 
            this.nudGreen.DecimalPlaces = 1;
            this.nudGreen.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudGreen.Location = new System.Drawing.Point(168, 280);
            this.nudGreen.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudGreen.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.nudGreen.Name = "nudGreen";
            this.nudGreen.Size = new System.Drawing.Size(48, 20);
            this.nudGreen.TabIndex = 35;
            this.nudGreen.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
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
            this.rangeTrackBarGreen.Location = new System.Drawing.Point(8, 280);
            this.rangeTrackBarGreen.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Custom;
            this.rangeTrackBarGreen.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
            this.rangeTrackBarGreen.Name = "rangeTrackBarGreen";
            this.rangeTrackBarGreen.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
            this.rangeTrackBarGreen.RangeMaximum = 50;
            this.rangeTrackBarGreen.RangeMedian = 50;
            this.rangeTrackBarGreen.RangeMinimum = 10;
            this.rangeTrackBarGreen.RightColor = System.Drawing.Color.Green;
            this.rangeTrackBarGreen.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
            this.rangeTrackBarGreen.Size = new System.Drawing.Size(152, 24);
            this.rangeTrackBarGreen.TabIndex = 34;
            this.rangeTrackBarGreen.TotalMaximum = 50;
            this.rangeTrackBarGreen.TotalMinimum = 2;
            this.rangeTrackBarGreen.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarGreen_RangeChanging);
            this.rangeTrackBarGreen.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarGreen_RangeChanged);
            // 
            // nudBlue
            // 
            this.nudBlue.DecimalPlaces = 1;
            this.nudBlue.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudBlue.Location = new System.Drawing.Point(168, 342);
            this.nudBlue.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudBlue.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.nudBlue.Name = "nudBlue";
            this.nudBlue.Size = new System.Drawing.Size(48, 20);
            this.nudBlue.TabIndex = 33;
            this.nudBlue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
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
            this.rangeTrackBarBlue.Location = new System.Drawing.Point(8, 342);
            this.rangeTrackBarBlue.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Custom;
            this.rangeTrackBarBlue.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
            this.rangeTrackBarBlue.Name = "rangeTrackBarBlue";
            this.rangeTrackBarBlue.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
            this.rangeTrackBarBlue.RangeMaximum = 50;
            this.rangeTrackBarBlue.RangeMedian = 50;
            this.rangeTrackBarBlue.RangeMinimum = 10;
            this.rangeTrackBarBlue.RightColor = System.Drawing.Color.Blue;
            this.rangeTrackBarBlue.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
            this.rangeTrackBarBlue.Size = new System.Drawing.Size(152, 24);
            this.rangeTrackBarBlue.TabIndex = 32;
            this.rangeTrackBarBlue.TotalMaximum = 50;
            this.rangeTrackBarBlue.TotalMinimum = 2;
            this.rangeTrackBarBlue.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBlue_RangeChanging);
            this.rangeTrackBarBlue.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBlue_RangeChanged);
            // 
            // nudRed
            // 
            this.nudRed.DecimalPlaces = 1;
            this.nudRed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudRed.Location = new System.Drawing.Point(168, 218);
            this.nudRed.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudRed.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.nudRed.Name = "nudRed";
            this.nudRed.Size = new System.Drawing.Size(48, 20);
            this.nudRed.TabIndex = 31;
            this.nudRed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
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
            this.rangeTrackBarRed.Location = new System.Drawing.Point(8, 218);
            this.rangeTrackBarRed.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Custom;
            this.rangeTrackBarRed.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
            this.rangeTrackBarRed.Name = "rangeTrackBarRed";
            this.rangeTrackBarRed.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
            this.rangeTrackBarRed.RangeMaximum = 50;
            this.rangeTrackBarRed.RangeMedian = 50;
            this.rangeTrackBarRed.RangeMinimum = 10;
            this.rangeTrackBarRed.RightColor = System.Drawing.Color.Red;
            this.rangeTrackBarRed.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
            this.rangeTrackBarRed.Size = new System.Drawing.Size(152, 24);
            this.rangeTrackBarRed.TabIndex = 30;
            this.rangeTrackBarRed.TotalMaximum = 50;
            this.rangeTrackBarRed.TotalMinimum = 2;
            this.rangeTrackBarRed.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRed_RangeChanging);
            this.rangeTrackBarRed.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRed_RangeChanged);
            // 
            // nudSharpen
            // 
            this.nudSharpen.Location = new System.Drawing.Point(168, 156);
            this.nudSharpen.Name = "nudSharpen";
            this.nudSharpen.Size = new System.Drawing.Size(48, 20);
            this.nudSharpen.TabIndex = 29;
            this.nudSharpen.ValueChanged += new System.EventHandler(this.nudSharpen_ValueChanged);
            // 
            // rangeTrackBarSharpen
            // 
            this.rangeTrackBarSharpen.DivisionNum = 20;
            this.rangeTrackBarSharpen.HeightOfBar = 8;
            this.rangeTrackBarSharpen.HeightOfMark = 24;
            this.rangeTrackBarSharpen.HeightOfTick = 6;
            this.rangeTrackBarSharpen.InnerColor = System.Drawing.SystemColors.Control;
            this.rangeTrackBarSharpen.LeftColor = System.Drawing.Color.Gray;
            this.rangeTrackBarSharpen.Location = new System.Drawing.Point(8, 156);
            this.rangeTrackBarSharpen.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Custom;
            this.rangeTrackBarSharpen.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
            this.rangeTrackBarSharpen.Name = "rangeTrackBarSharpen";
            this.rangeTrackBarSharpen.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
            this.rangeTrackBarSharpen.RangeMaximum = 100;
            this.rangeTrackBarSharpen.RangeMedian = 100;
            this.rangeTrackBarSharpen.RangeMinimum = 0;
            this.rangeTrackBarSharpen.RightColor = System.Drawing.Color.White;
            this.rangeTrackBarSharpen.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
            this.rangeTrackBarSharpen.Size = new System.Drawing.Size(152, 24);
            this.rangeTrackBarSharpen.TabIndex = 28;
            this.rangeTrackBarSharpen.TotalMaximum = 100;
            this.rangeTrackBarSharpen.TotalMinimum = 0;
            this.rangeTrackBarSharpen.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarSharpen_RangeChanging);
            this.rangeTrackBarSharpen.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarSharpen_RangeChanged);
            // 
            // nudContrast
            // 
            this.nudContrast.Location = new System.Drawing.Point(168, 94);
            this.nudContrast.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudContrast.Name = "nudContrast";
            this.nudContrast.Size = new System.Drawing.Size(48, 20);
            this.nudContrast.TabIndex = 27;
            this.nudContrast.ValueChanged += new System.EventHandler(this.nudContrast_ValueChanged);
            // 
            // rangeTrackBarContrast
            // 
            this.rangeTrackBarContrast.DivisionNum = 20;
            this.rangeTrackBarContrast.HeightOfBar = 8;
            this.rangeTrackBarContrast.HeightOfMark = 24;
            this.rangeTrackBarContrast.HeightOfTick = 6;
            this.rangeTrackBarContrast.InnerColor = System.Drawing.SystemColors.Control;
            this.rangeTrackBarContrast.LeftColor = System.Drawing.Color.Gray;
            this.rangeTrackBarContrast.Location = new System.Drawing.Point(8, 94);
            this.rangeTrackBarContrast.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Custom;
            this.rangeTrackBarContrast.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
            this.rangeTrackBarContrast.Name = "rangeTrackBarContrast";
            this.rangeTrackBarContrast.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
            this.rangeTrackBarContrast.RangeMaximum = 100;
            this.rangeTrackBarContrast.RangeMedian = 100;
            this.rangeTrackBarContrast.RangeMinimum = 3;
            this.rangeTrackBarContrast.RightColor = System.Drawing.Color.White;
            this.rangeTrackBarContrast.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
            this.rangeTrackBarContrast.Size = new System.Drawing.Size(152, 24);
            this.rangeTrackBarContrast.TabIndex = 26;
            this.rangeTrackBarContrast.TotalMaximum = 100;
            this.rangeTrackBarContrast.TotalMinimum = -100;
            this.rangeTrackBarContrast.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarContrast_RangeChanging);
            this.rangeTrackBarContrast.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarContrast_RangeChanged);
            // 
            // nudBrightness
            // 
            this.nudBrightness.Location = new System.Drawing.Point(168, 32);
            this.nudBrightness.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudBrightness.Minimum = new decimal(new int[] {
            255,
            0,
            0,
            -2147483648});
            this.nudBrightness.Name = "nudBrightness";
            this.nudBrightness.Size = new System.Drawing.Size(48, 20);
            this.nudBrightness.TabIndex = 25;
            this.nudBrightness.ValueChanged += new System.EventHandler(this.nudBrightness_ValueChanged);
            // 
            // linkLabelContrast
            // 
            this.linkLabelContrast.Location = new System.Drawing.Point(16, 70);
            this.linkLabelContrast.Name = "linkLabelContrast";
            this.linkLabelContrast.Size = new System.Drawing.Size(100, 16);
            this.linkLabelContrast.TabIndex = 24;
            this.linkLabelContrast.TabStop = true;
            this.linkLabelContrast.Text = "Contrast:";
            this.linkLabelContrast.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // linkLabelSharpen
            // 
            this.linkLabelSharpen.Location = new System.Drawing.Point(16, 132);
            this.linkLabelSharpen.Name = "linkLabelSharpen";
            this.linkLabelSharpen.Size = new System.Drawing.Size(100, 16);
            this.linkLabelSharpen.TabIndex = 23;
            this.linkLabelSharpen.TabStop = true;
            this.linkLabelSharpen.Text = "Sharpen:";
            this.linkLabelSharpen.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // linkLabelBlue
            // 
            this.linkLabelBlue.Location = new System.Drawing.Point(16, 318);
            this.linkLabelBlue.Name = "linkLabelBlue";
            this.linkLabelBlue.Size = new System.Drawing.Size(100, 16);
            this.linkLabelBlue.TabIndex = 22;
            this.linkLabelBlue.TabStop = true;
            this.linkLabelBlue.Text = "Blue:";
            this.linkLabelBlue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // linkLabelGreen
            // 
            this.linkLabelGreen.Location = new System.Drawing.Point(16, 256);
            this.linkLabelGreen.Name = "linkLabelGreen";
            this.linkLabelGreen.Size = new System.Drawing.Size(100, 16);
            this.linkLabelGreen.TabIndex = 21;
            this.linkLabelGreen.TabStop = true;
            this.linkLabelGreen.Text = "Green:";
            this.linkLabelGreen.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // linkLabelRed
            // 
            this.linkLabelRed.Location = new System.Drawing.Point(16, 194);
            this.linkLabelRed.Name = "linkLabelRed";
            this.linkLabelRed.Size = new System.Drawing.Size(100, 16);
            this.linkLabelRed.TabIndex = 20;
            this.linkLabelRed.TabStop = true;
            this.linkLabelRed.Text = "Red:";
            this.linkLabelRed.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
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
            // 
            // rangeTrackBarBrightness
            // 
            this.rangeTrackBarBrightness.DivisionNum = 20;
            this.rangeTrackBarBrightness.HeightOfBar = 8;
            this.rangeTrackBarBrightness.HeightOfMark = 24;
            this.rangeTrackBarBrightness.HeightOfTick = 6;
            this.rangeTrackBarBrightness.InnerColor = System.Drawing.SystemColors.Control;
            this.rangeTrackBarBrightness.LeftColor = System.Drawing.Color.Gray;
            this.rangeTrackBarBrightness.Location = new System.Drawing.Point(8, 32);
            this.rangeTrackBarBrightness.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Custom;
            this.rangeTrackBarBrightness.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
            this.rangeTrackBarBrightness.Name = "rangeTrackBarBrightness";
            this.rangeTrackBarBrightness.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
            this.rangeTrackBarBrightness.RangeMaximum = 255;
            this.rangeTrackBarBrightness.RangeMedian = 255;
            this.rangeTrackBarBrightness.RangeMinimum = 3;
            this.rangeTrackBarBrightness.RightColor = System.Drawing.Color.White;
            this.rangeTrackBarBrightness.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
            this.rangeTrackBarBrightness.Size = new System.Drawing.Size(152, 24);
            this.rangeTrackBarBrightness.TabIndex = 9;
            this.rangeTrackBarBrightness.TotalMaximum = 255;
            this.rangeTrackBarBrightness.TotalMinimum = -255;
            this.rangeTrackBarBrightness.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBrightness_RangeChanging);
            this.rangeTrackBarBrightness.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBrightness_RangeChanged);
            // 
            // PhotoGeneralFixForm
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
            this.Name = "PhotoGeneralFixForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "General Fixes";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
            this.Load += new System.EventHandler(this.PhotoEditForm_Load);
            this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoGeneralFixForm_HelpRequested);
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
            this.panelGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudGreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSharpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting a new value disposes the bitmap held before. Closing writes the field directly,
		/// so it does not go through this disposal.
		/// </summary>
		public Bitmap Result 
		{
			get 
			{
				return newBitmap;
			}
			set 
			{
				if (newBitmap != null)
				{
					newBitmap.Dispose();
				}
				newBitmap = value;
			}
		}

		/// <summary>
		/// The page assigned here is owned by the form. The previous page is disposed, so the same
		/// instance must not also be held by AfterPage.
		/// </summary>
		public override GraphicPage SavedPage 
		{
			get 
			{
				return _savedPage;
			}
			set 
			{
				if (_savedPage != null)
				{
					_savedPage.Dispose();
				}
				_savedPage = value;
			}
		}
	
		/// <summary>
		/// Disposes the old page and hands the new one to both after viewers.
		/// </summary>
		public override GraphicPage AfterPage 
		{
			get 
			{
				return _afterPage;
			}
			set 
			{
				if (_afterPage != null)
				{
					_afterPage.Dispose();
				}
				_afterPage = value;
				// Both viewers show the same instance, so a selection or deletion in one is
				// reflected in the other.
				photoViewerAfter.SetPage(_afterPage);
				photoViewerBAAfter.SetPage(_afterPage);
			}
		}

		/// <summary>
		/// Unlike AfterPage, this setter does not update any viewer; callers assign the viewer
		/// pages themselves.
		/// </summary>
		public GraphicPage BeforePage 
		{
			get 
			{
				return _beforePage;
			}
			set 
			{
				if (_beforePage != null)
				{
					_beforePage.Dispose();
				}
				_beforePage = value;
			}
		}
	
		public GraphicPage OriginalPage 
		{
			get 
			{
				return _originalPage;
			}
			set 
			{
				if (_originalPage != null)
				{
					_originalPage.Dispose();
				}
				_originalPage = value;
			}
		}
		/// <summary>
		/// Stretches the progress bar over the progress panel and puts the cancel button just to
		/// its right. For example, a status bar at X 3 with a 656-wide panel places the button at X
		/// 659. Resize calls this again.
		/// </summary>
		private void InitProgressControls()
		{
			this.progressBarEdit.Width = statusBarPanelProgress.Width;
			this.progressBarEdit.Height = this.statusBarEditForm.Height;
			this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
			this.progressBarEdit.Location =  new Point(0, 0);
			this.xpButtonProgressCancel.Location = new Point(this.statusBarEditForm.Location.X + statusBarPanelProgress.Width, 0);
		}

		/// <summary>
		/// Builds the original page and, when a before bitmap is used, the before page. It then
		/// derives the saved and after pages from the chosen base. Each page is sized to its bitmap
		/// and keeps the image as the only object of an inactive layer 0.
		/// </summary>
		private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
		{
			try
			{
				DisplayMode relativeMode = DisplayMode.Relative;
				photoViewerOriginal.DisplayMode = relativeMode;
				photoViewerBABefore.DisplayMode = relativeMode;
				photoViewerAfter.DisplayMode = relativeMode;
				photoViewerBAAfter.DisplayMode = relativeMode;
				photoViewerOriginal.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				GraphicPage originalPage1 = new GraphicPage(new
					RectangleF(new PointF(0, 0), new SizeF(originalImage.Width, originalImage.Height)));
				GraphicPage originalPage2;
				GraphicPage beforePage;
				GraphicImage image = new GraphicImage(originalImage);
				GraphicLayer gLayer = new GraphicLayer();
				gLayer.IsActive = false;
				gLayer.AddObject(image);
				originalPage1.AddLayer(gLayer);
				this.OriginalPage = originalPage1;
				photoViewerOriginal.Page = OriginalPage;
				// With no separate before image, the Before side of the split view shows the
				// original page itself.
				if (useOriginal)
				{
					photoViewerBABefore.Page = OriginalPage;
					originalPage2 = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					beforePage = new GraphicPage(new
						RectangleF(new PointF(0, 0), new SizeF(beforeImage.Width, beforeImage.Height)));
					image = new GraphicImage(beforeImage);
					gLayer = new GraphicLayer();
					gLayer.IsActive = false;
					gLayer.AddObject(image);
					beforePage.AddLayer(gLayer);
					BeforePage = beforePage;
					photoViewerBefore.Page = BeforePage;
					photoViewerBefore.DisplayMode = relativeMode;
					photoViewerBefore.Rotation = rotation;
					// The Before side of the split view shows the before page, which is also the
					// clone source for the editable pages.
					photoViewerBABefore.Page = BeforePage;	
					originalPage2 = (GraphicPage)BeforePage.Clone();
				}
				// An active layer is appended at index 1 so that any drawing goes there; the image
				// stays as object 0 of layer 0, where Closing reads it.
				gLayer = new GraphicLayer();
				gLayer.IsActive = true;
				originalPage2.AddLayer(gLayer);
				originalPage2.ActiveLayerNumber = 1;
				this.SavedPage = originalPage2;
				// AfterPage gets its own clone, because the two setters each dispose the page they
				// replace and must never share one.
				this.AfterPage = (GraphicPage) this.SavedPage.Clone();
			}
			catch(Exception err)
			{
				// Errors are logged and swallowed, so the pages that had not yet been assigned
				// stay null.
				LoggingError("PhotoGeneralFixForm:InitializePhotoViewers - " + err.ToString());
			}
		}

		/// <summary>
		/// Rebuilds the saved and after pages as two separate clones of the current base, each with
		/// a new active layer 1. It restores relative display, clears the history and resets all
		/// sliders to their defaults.
		/// </summary>
		private void RevertPhotoViewers()
		{
			try
			{
				GraphicPage aPage1;
				GraphicPage aPage2;
				if (useOriginal)
				{
					aPage1 = (GraphicPage)OriginalPage.Clone();
					aPage2 = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					aPage1 = (GraphicPage)BeforePage.Clone();
					aPage2 = (GraphicPage)BeforePage.Clone();
				}
				GraphicLayer gLayer = new GraphicLayer();
				gLayer.IsActive = true;
				aPage1.AddLayer(gLayer);
				aPage1.ActiveLayerNumber = 1;
				GraphicLayer gLayer2 = new GraphicLayer();
				gLayer2.IsActive = true;
				aPage2.AddLayer(gLayer2);
				aPage2.ActiveLayerNumber = 1;
				this.SavedPage = aPage2;
				this.AfterPage = aPage1;
				
				photoViewerAfter.DisplayMode = DisplayMode.Relative;
				photoViewerBAAfter.DisplayMode = DisplayMode.Relative;
				photoViewerBABefore.DisplayMode = DisplayMode.Relative;
				photoViewerBefore.DisplayMode = DisplayMode.Relative;
				photoViewerOriginal.DisplayMode = DisplayMode.Relative;
				
				xpButtonOk.Enabled = false;
				xpButtonRedo.Enabled = false;
				xpButtonRevert.Enabled = false;
				xpButtonUndo.Enabled = false;
				// Clearing the history means no undo can bring back pages from before the revert;
				// CheckUndoRedoStatus would then keep Ok, Undo, Redo and Revert disabled.
				this.commandManager.Clear();
				// The reset runs with bResetParam set, so moving the controls back to defaults
				// does not start an adjustment.
				this.ResetImageParms();
				this.RefreshActivePanels();
			}
			catch(Exception err)
			{
				LoggingError("PhotoGeneralFixForm:RevertPhotoViewers - " + err.ToString());
			}
		}

		/// <summary>
		/// Every viewer is switched to Zoom first. The three named modes then override it, and the
		/// percentage cases keep Zoom with a fixed factor. When the user types text instead of
		/// choosing an item, SelectedIndex is -1, no case matches, and the viewers stay in Zoom
		/// with their current factors.
		/// </summary>
		private void ViewZoom() 
		{
			try 
			{
				photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				photoViewerOriginal.DisplayMode = DisplayMode.Zoom;
			
				switch ((ZoomLevel) comboBoxZoom.SelectedIndex) 
				{
					case ZoomLevel.ZoomFit:
						photoViewerAfter.DisplayMode = DisplayMode.Relative;
						photoViewerBAAfter.DisplayMode = DisplayMode.Relative;
						photoViewerBABefore.DisplayMode = DisplayMode.Relative;
						photoViewerBefore.DisplayMode = DisplayMode.Relative;
						photoViewerOriginal.DisplayMode = DisplayMode.Relative;
						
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
				this.RefreshActivePanels();
      		} 
			catch (Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:ViewZoom - " + err.ToString());
			}
		}

		
		
		/// <summary>
		/// Changes each viewer's own factor by 0.1, for example from 1.0 to 1.1. The viewers stay
		/// in step only if they started at the same factor, and the combo box text is not updated.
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
				this.RefreshActivePanels();
			} 
			catch (Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:ZoomPhotoViewers - " + err.ToString());
			}
		}

		private void RotatePhotoViewers() 
		{
			try 
			{
				// Example: 270 + 90 = 360, and 360 % 360 = 0, so the viewers return to upright.
				rotation += 90;
				rotation %= 360;
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerBefore.Rotation = rotation;
				photoViewerOriginal.Rotation = rotation;
				this.RefreshActivePanels();
			}
			catch (Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:RotatePhotoViewers - " + err.ToString());
			}
		}

		/// <summary>
		/// Only the visible tab is repainted; the other tabs repaint when they are selected.
		/// </summary>
		private void RefreshActivePanels()
		{
			if( tabControlEditPhoto.SelectedTab == tabPageAfter )
			{
				tabPageAfter.Invalidate(true);
			}
			else if( tabControlEditPhoto.SelectedTab == tabPageBefore )
			{
                tabPageBefore.Invalidate(true);
			}
			else if( tabControlEditPhoto.SelectedTab == tabPageBeforeAfter )
			{
				tabPageBeforeAfter.Invalidate(true);
			}
			else if( tabControlEditPhoto.SelectedTab == tabPageOriginal )
			{
				tabPageOriginal.Invalidate(true);
			}
		}
		private void UpdatePreviewPans()
		{
			try 
			{
				// Takes the same monitor on the form as AdjustImage and xpButtonSharpen_Click.
				lock(this)
				{
					this.Invalidate(true);
				}
			}
			catch(Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:UpdatePreviewPans - " + err.ToString());
			}
		}
		private void UpdatePreviewPans(Rectangle rect)
		{
			try 
			{
				lock(this)
				{
					this.Invalidate(rect, true);
				}
			}
			catch(Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:UpdatePreviewPans2 - " + err.ToString());
			}
		}

		
		
		/// <summary>
		/// Rebuilds the tab list in a fixed order (Original, optional Before, After, Before &amp;
		/// After) and opens on the side-by-side tab.
		/// </summary>
		private void InitTabPages()
		{
			this.SuspendLayout();
			this.tabControlEditPhoto.TabPages.Clear();
			this.tabControlEditPhoto.TabPages.Add(this.tabPageOriginal); 
			if (!useOriginal)
			{
				this.tabControlEditPhoto.TabPages.Add(this.tabPageBefore);
			}
			this.tabControlEditPhoto.TabPages.Add(this.tabPageAfter);
			this.tabControlEditPhoto.TabPages.Add(this.tabPageBeforeAfter);
			this.tabControlEditPhoto.SelectedTab = this.tabPageBeforeAfter;
			this.ResumeLayout();
		}

		/// <summary>
		/// Restores neutral settings: brightness, contrast and sharpen 0, and each gamma 1.0. The
		/// gamma sliders work in tenths, so 1.0 is written as 10. Every slider keeps its value in
		/// RangeMinimum.
		/// </summary>
		private void ResetImageParms()
		{
			try
			{
                this.SuspendLayout();
				bResetParam = true;
                nudBrightness.Value = 0;
                rangeTrackBarBrightness.RangeMinimum = 0;
                nudContrast.Value = 0;
                rangeTrackBarContrast.RangeMinimum = 0;
                nudSharpen.Value = 0;
                rangeTrackBarSharpen.RangeMinimum = 0;
				nudRed.Value = 1;
				rangeTrackBarRed.RangeMinimum = 10;
				nudGreen.Value = 1;
				rangeTrackBarGreen.RangeMinimum = 10;
				nudBlue.Value = 1;
				rangeTrackBarBlue.RangeMinimum = 10;
				bResetParam = false;
                this.ResumeLayout();
			}
			catch(Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:ResetImageParms - " + err.ToString());
			}
		}

		/// <summary>
		/// Moves the controls to the given parameters without triggering an adjustment. The gamma
		/// sliders take tenths, so Red 1.5 becomes 15. previousParms is first captured from what
		/// the controls held on entry.
		/// </summary>
		private void ResetImageParms(ImageParms parms)
		{
			try
			{
                this.SuspendLayout();
				bResetParam = true;
				this.previousParms = this.BuildImageParms();
				this.rangeTrackBarBrightness.RangeMinimum = parms.Brightness;
				this.rangeTrackBarContrast.RangeMinimum = parms.Contrast;
				this.rangeTrackBarSharpen.RangeMinimum = parms.Sharpen;
				this.rangeTrackBarRed.RangeMinimum = (int)(parms.Red * 10);
				this.rangeTrackBarGreen.RangeMinimum = (int)(parms.Green * 10);
				this.rangeTrackBarBlue.RangeMinimum = (int)(parms.Blue * 10);
                this.nudBrightness.Value = parms.Brightness;
                this.nudContrast.Value = parms.Contrast;
                this.nudSharpen.Value = parms.Sharpen;
				this.nudRed.Value = (decimal)parms.Red;
				this.nudGreen.Value = (decimal)parms.Green;
                this.nudBlue.Value = (decimal)parms.Blue;
				bResetParam = false;
                this.ResumeLayout();
			}
			catch(Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:ResetImageParms2 - " + err.ToString());
			}
		}

		/// <summary>
		/// Reads only the spin boxes, never the sliders. The integer settings are truncated by the
		/// casts, and the gamma values keep their one decimal place. It returns null if reading
		/// fails.
		/// </summary>
		private ImageParms BuildImageParms()
		{
			try
			{
				ImageParms parms = new ImageParms();
				parms.Brightness = (int)this.nudBrightness.Value;
				parms.Contrast = (int)this.nudContrast.Value;
				parms.Sharpen = (int)this.nudSharpen.Value;
				parms.Red = (double)this.nudRed.Value;
				parms.Green = (double)this.nudGreen.Value;
				parms.Blue = (double)this.nudBlue.Value;
				
		
				return parms;
			}
			catch (Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:BuildImageParms - " + err.ToString());
			}
			return null;
		}
	
		/// <summary>
		/// Keeps the bottom strip at 100 pixels and right-aligns the action buttons 100 pixels
		/// apart. With a 768-wide strip, Help lands at 658, Cancel at 558, Ok at 458, Redo at 358
		/// and Undo at 258. The split view gets two equal halves: (519 - 30) / 2 = 244 each, using
		/// integer division.
		/// </summary>
		private void ResizeControls() 
		{
			int iEditHeight = this.Height - 100;
			this.groupBoxBottom.Height = 100;
			this.groupBoxLeft.Height = iEditHeight;
			int yBottom = this.xpButtonCancel.Location.Y;
			this.xpButtonHelp.Location = new Point(this.groupBoxBottom.Width - 110, yBottom);
			this.xpButtonCancel.Location = new Point(this.groupBoxBottom.Width - 165 - 45, yBottom);
			this.xpButtonOk.Location = new Point(this.groupBoxBottom.Width - 220 - 90, yBottom);
			this.xpButtonRedo.Location = new Point(this.groupBoxBottom.Width - 275 - 135, yBottom);
			this.xpButtonUndo.Location = new Point(this.groupBoxBottom.Width - 330 - 180, yBottom);
			int PanelWith = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width) / 2 ;
			this.groupBoxBeforeAfterLeft.Width = PanelWith;
			this.groupBoxBeforeAfterRight.Width = PanelWith;
		}
		
		/// <summary>
		/// Ok and Revert follow Undo, so the dialog can be confirmed only after at least one
		/// recorded change.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			xpButtonRedo.Enabled = commandManager.Redoable;
			xpButtonUndo.Enabled = commandManager.Undoable;
			xpButtonOk.Enabled = commandManager.Undoable;
			xpButtonRevert.Enabled = commandManager.Undoable;
		}

		/// <summary>
		/// Takes the current parameters from the spin boxes and gives them to a new RGBManager
		/// hosted by this form, together with the last applied set. The manager is disposed in
		/// finally whether or not the call throws.
		/// </summary>
		private void AdjustImage() 
		{
			FilterManager.RGBManager rManager = null;
			try 
			{
				lock (this)
				{
					this.currentParms = BuildImageParms();
					rManager = new FilterManager.RGBManager(this);
					rManager.RGB(this.currentParms, this.previousParms);
				}
			}
			catch(Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:AdjustImage - " + err.ToString());
			}
			finally
			{
				if (rManager != null)
				{
					rManager.Dispose();
				}
			}
		}
		/// <summary>
		/// Disables the editing buttons while work runs. Help and the progress cancel button are
		/// not included, so the work can still be aborted.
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
			checkBoxUseOriginal.Enabled = bEnable;
			linkLabelUseOriginal.Enabled = bEnable;
		}

		/// <summary>
		/// Records the designer defaults (0, 0, 0 and gammas of 1) as the baseline the first
		/// adjustment starts from.
		/// </summary>
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			this.previousParms = BuildImageParms();
			CheckUndoRedoStatus();
		}

		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			ResizeControls();
			InitProgressControls();
		}
		
		/// <summary>
		/// On a close that is not cancelled, the result is object 0 of layer 0 of the after page,
		/// so only the image layer is returned. Every page, manager and viewer is then disposed.
		/// </summary>
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!e.Cancel && AfterPage != null) 
			{
				GraphicLayer gLayer = this.AfterPage.GetLayerAt(0);
				GraphicImage gImage = (GraphicImage)gLayer.GetObjectAt(0);
				// Cloning gives a bitmap that stays valid after the after page is disposed below.
				newBitmap = gImage.Bitmap.Clone() as Bitmap;
			}
			// Fields are nulled after disposal so the property getters no longer hand out disposed
			// pages.
			if( _afterPage != null )
			{
				_afterPage.Dispose();
				_afterPage = null;
			}
			if( _beforePage != null )
			{
				_beforePage.Dispose();
				_beforePage = null;
			}
			if( _originalPage != null )
			{
				_originalPage.Dispose();
				_originalPage = null;
			}
			if( _savedPage != null )
			{
				_savedPage.Dispose();
				_savedPage = null;
			}
			if( commandManager != null )
			{
				commandManager.Dispose();
			}
			if( unsharpMaskManager != null )
			{
				unsharpMaskManager.Dispose();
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

		/// <summary>
		/// Any splitter move recomputes the bottom strip, the button positions and the two
		/// split-view halves.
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

		/// <summary>
		/// Stores the base title that UpdateStatusText prefixes to the percentage.
		/// </summary>
		protected override void DoSetText(string text)
		{
			this.TitleRoot = text;
		}

		protected override void DoShowForm(object doc)
		{

		}

		protected override void DoShowPreview(object doc)
		{
	
		}

		/// <summary>
		/// Like DoStepTo, this sets the bar to val instead of adding val to the current position.
		/// </summary>
		protected override void DoIncrement(int val)
		{
			progressBarEdit.Value = val;
			UpdateStatusText(val);
		}

		protected override void DoStepTo(int val)
		{
			progressBarEdit.Value = val;
			UpdateStatusText(val);
		}

		/// <summary>
		/// Shows the progress controls first, then sets the range and moves the bar to the minimum.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			DoBegin();
			DoSetRange(minimum,maximum);
		}

		protected override void DoBegin()
		{
			progressBarEdit.Visible = true;
			xpButtonProgressCancel.Visible = true;
			ResetButtonStates(false);
		}

		protected override void DoSetRange(int minimum, int maximum)
		{
			progressBarEdit.Minimum = minimum;
			progressBarEdit.Maximum = maximum;
			progressBarEdit.Value = minimum;
		}

		/// <summary>
		/// Called when work finishes. It records EditCommand in the command manager so the change
		/// can be undone. For an image command, the parameters just applied become the baseline for
		/// the next adjustment. It then restores the title, the buttons and both after views.
		/// </summary>
		protected override void DoEnd()
		{
			IsThreadRunning = false;
			progressBarEdit.Visible = false;
			xpButtonProgressCancel.Visible = false;
            this.Text = "General Fixes";
			if (this.EditCommand != null)
			{
				this.commandManager.ExecuteCommand(this.EditCommand);
				if (this.EditCommand is ImageCommand)
				{
					previousParms = currentParms;
				}
			}
			ResetButtonStates(true);
			CheckUndoRedoStatus();
			panelBAAfter.Invalidate(true);
			panelAfter.Invalidate(true);
		}

		protected override void DoPreviewEnd()
		{
		
		}

		/// <summary>
		/// The percentage comes from the bar's own value and range using integer maths: with range
		/// 0 to 200 and value 50, the title shows 25% complete.
		/// </summary>
		protected override void UpdateStatusText(int count)
		{
			this.Text = this.TitleRoot + string.Format(" - {0}% complete",( (progressBarEdit.Value * 100)/(progressBarEdit.Maximum - progressBarEdit.Minimum) ) );
		}

		/// <summary>
		/// Steps back one command. For an image command, the controls return to the parameters it
		/// started from and the saved page is refreshed. The command's page is cloned separately
		/// for SavedPage and AfterPage, because each setter disposes the page it replaces.
		/// </summary>
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			UndoableCommand cmd = commandManager.Undo() as UndoableCommand;
			if (cmd != null)
			{
				if (cmd is ImageCommand)
				{
					ImageCommand imageCmd = (ImageCommand)cmd;
					ResetImageParms(imageCmd.PreviousParms);
					this.SavedPage = cmd.Page.Clone() as GraphicPage;
				}
				this.AfterPage = cmd.Page.Clone() as GraphicPage;
				this.CheckUndoRedoStatus();
				this.panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// Mirror of undo: an image command puts the controls back to the parameters it applied,
		/// and the command's page is cloned separately for the saved and after pages.
		/// </summary>
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			UndoableCommand cmd = commandManager.Redo() as UndoableCommand;
			if (cmd != null)
			{
				if (cmd is ImageCommand)
				{
					ImageCommand imageCmd = (ImageCommand)cmd;
					this.previousParms = imageCmd.PreviousParms;
					ResetImageParms(imageCmd.CurrentParms);
					this.SavedPage = cmd.Page.Clone() as GraphicPage;
				}
				this.AfterPage = cmd.Page.Clone() as GraphicPage;
				this.CheckUndoRedoStatus();
				this.panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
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

		/// <summary>
		/// Setting index 0 raises SelectedIndexChanged only when the index actually changes, so
		/// ViewZoom is also called directly to cover the case where it was already 0.
		/// </summary>
		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			comboBoxZoom.SelectedIndex = 0;
			ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			RevertPhotoViewers();
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.ViewZoom();
		}

		/// <summary>
		/// Mirrors a new selection into the single After tab viewer; deselection is not mirrored.
		/// Both viewers show the same page, so the same object is selected.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected)
			{
				this.photoViewerAfter.SelectObject(e.GraphicObject);
				this.photoViewerAfter.MouseMode = MOUSE_MODE.Select;
				this.photoViewerAfter.DrawingTool = DrawingTool.Select;
				this.photoViewerAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// Mirrors a selection from the After tab into the split view's after viewer and switches
		/// it to select mode.
		/// </summary>
		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected)
			{
				this.photoViewerBAAfter.SelectObject(e.GraphicObject);
				this.photoViewerBAAfter.MouseMode = MOUSE_MODE.Select;
				this.photoViewerBAAfter.DrawingTool = DrawingTool.Select;
				this.photoViewerBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// A move in one after viewer changes the shared page, so the other viewer only needs its
		/// selection box recomputed and a repaint.
		/// </summary>
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate(true);
		}

		/// <summary>
		/// Deletes from the page shared by both after viewers, so both are repainted.
		/// </summary>
		private void xpButtonDelete_Click(object sender, System.EventArgs e)
		{
			GraphicPage page = this.photoViewerAfter.Page;
			page.DeleteSelection();
			this.photoViewerAfter.Invalidate(true);
			this.photoViewerBAAfter.Invalidate(true);
		}

		/// <summary>
		/// The grid is shown only on the two after viewers; the original and before viewers are
		/// left unchanged.
		/// </summary>
		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			bool bShowGrid = checkBoxShowGrid.Checked;
			photoViewerAfter.ShowGrid = bShowGrid;
			photoViewerBAAfter.ShowGrid = bShowGrid;
			photoViewerAfter.Invalidate();
			photoViewerBAAfter.Invalidate();
		}

		/// <summary>
		/// Shows a balloon at the mouse position, converted to form client coordinates, with text
		/// looked up by resource id. Each call creates a new balloon and replaces the field
		/// reference.
		/// </summary>
		private void ShowMessageBox(string id)
		{
			try 
			{
				tipBalloon = new TipBalloon();
				tipBalloon.Message =  StringManager.GetString(id);
				Point caption = base.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
				tipBalloon.setBalloonPosition(this, caption); 
				tipBalloon.Show();
			}
			catch (Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:ShowMessageBox - " + err.ToString());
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
			ShowMessageBox("IDS_EDIT_USEORIGINAL");
		}

		/// <summary>
		/// Switches the base image. The split view's Before side is repointed, then
		/// RevertPhotoViewers rebuilds both editable pages and clears the history. Ok is enabled
		/// again afterwards so that the switch alone can be confirmed. Any exception is swallowed,
		/// and the cursor is restored in finally.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				useOriginal = checkBoxUseOriginal.Checked;
				photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				RevertPhotoViewers();
				xpButtonOk.Enabled = true;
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
		/// Puts the controls back to the last applied parameters before asking the base form to
		/// stop the running work.
		/// </summary>
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			this.ResetImageParms(this.previousParms);
			AbortWork();
		}

		/// <summary>
		/// Creates the unsharp-mask manager on first use. It then runs it with fixed settings
		/// (threshold 0, amount 0.5, radius 5), handed over through the base form's ImageParam.
		/// </summary>
		private void xpButtonSharpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock(this)
				{
					if(this.unsharpMaskManager == null)
					{
						this.unsharpMaskManager = new UnsharpenMaskManager(this);
					}
					
					UnsharpMaskParam param = new UnsharpMaskParam();

					param.threshold = 0;
					param.amount = 0.5;
					param.radius = 5;

					base.ImageParam = param;
					this.unsharpMaskManager.UnsharpMask();
				}
			} 
			catch(Exception err) 
			{
				LoggingError("PhotoGeneralFixForm:xpButtonSharpen_Click - " + err.ToString());
			}
		}

		#region rangeTrackBar and numUpDown controls
		/// <summary>
		/// While the slider moves, its RangeMinimum is copied into the spin box; bFromRange stops
		/// the spin box handler from writing it back or starting an adjustment.
		/// </summary>
		private void rangeTrackBarBrightness_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;
			nudBrightness.Value = this.rangeTrackBarBrightness.RangeMinimum;
		}

		/// <summary>
		/// Only RangeChanged starts image processing; RangeChanging merely keeps the spin box in
		/// step.
		/// </summary>
		private void rangeTrackBarBrightness_RangeChanged(object sender, System.EventArgs e)
		{
			this.AdjustImage();
		}

		/// <summary>
		/// A direct spin box edit updates the slider and applies the change at once. Writes from
		/// the slider or from ResetImageParms return early.
		/// </summary>
		private void nudBrightness_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			this.rangeTrackBarBrightness.RangeMinimum = (int)this.nudBrightness.Value;
			this.AdjustImage();
		}

		private void rangeTrackBarContrast_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;
			nudContrast.Value = this.rangeTrackBarContrast.RangeMinimum;
		}

		private void rangeTrackBarContrast_RangeChanged(object sender, System.EventArgs e)
		{
			this.AdjustImage();
		}

		private void nudContrast_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			this.rangeTrackBarContrast.RangeMinimum = (int)this.nudContrast.Value;
			this.AdjustImage();
		}

		private void rangeTrackBarSharpen_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;
			nudSharpen.Value = this.rangeTrackBarSharpen.RangeMinimum;
		}

		private void rangeTrackBarSharpen_RangeChanged(object sender, System.EventArgs e)
		{
			this.AdjustImage();
		}

		private void nudSharpen_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			this.rangeTrackBarSharpen.RangeMinimum = (int)this.nudSharpen.Value;
			this.AdjustImage();
		}

		/// <summary>
		/// The gamma sliders run from 2 to 50 in tenths, so a slider value of 15 shows as 1.5. The
		/// full slider range matches the spin box range of 0.2 to 5.0.
		/// </summary>
		private void rangeTrackBarRed_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;
			nudRed.Value = (decimal)((double)this.rangeTrackBarRed.RangeMinimum / 10);
		}

		private void rangeTrackBarRed_RangeChanged(object sender, System.EventArgs e)
		{
			this.AdjustImage();
		}

		private void nudRed_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			// Converts back to tenths for the slider: 1.3 becomes 13.
			this.rangeTrackBarRed.RangeMinimum = (int)(this.nudRed.Value * 10);
			this.AdjustImage();
		}

		private void rangeTrackBarGreen_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;
			nudGreen.Value = (decimal)((double)this.rangeTrackBarGreen.RangeMinimum / 10);
		}

		private void rangeTrackBarGreen_RangeChanged(object sender, System.EventArgs e)
		{
			this.AdjustImage();
		}

		private void nudGreen_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			this.rangeTrackBarGreen.RangeMinimum = (int)(this.nudGreen.Value * 10);
			this.AdjustImage();
		}

		private void rangeTrackBarBlue_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;
			nudBlue.Value = (decimal)((double)this.rangeTrackBarBlue.RangeMinimum / 10);
		}

		private void rangeTrackBarBlue_RangeChanged(object sender, System.EventArgs e)
		{
			this.AdjustImage();
		}

		private void nudBlue_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			this.rangeTrackBarBlue.RangeMinimum = (int)(this.nudBlue.Value * 10);
			this.AdjustImage();
		}
		#endregion

		/// <summary>
		/// Routes the button through the same handler as the F1 help request, positioned at the
		/// mouse.
		/// </summary>
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			this.PhotoGeneralFixForm_HelpRequested(this, new HelpEventArgs(Control.MousePosition));
		}

		private void PhotoGeneralFixForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) 
		{
			// Opens the help topic for this dialog through the shared helper.
			Utils.OnHelpRequested(this, hlpevent, "ImageGeneralFix.htm");
		}

		/// <summary>
		/// Hands every caught exception message to the shared error logger.
		/// </summary>
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}

	}
}
