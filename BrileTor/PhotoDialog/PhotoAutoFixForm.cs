/*
 * A dialog that runs one-click photo fixes (auto contrast, auto color, normalize, HSV stretch,
 * auto level and a fixed unsharp-mask sharpen) and shows the photo in Original, Before, After and
 * Before & After tabs. The constructor builds GraphicPage objects from the supplied bitmaps.
 * AfterPage is the page both After viewers display, and SavedPage is a separate clone kept beside
 * it. Each fix button starts a lazily created manager that has the form as its progress host. The
 * progress hooks (DoBegin, DoIncrement, DoStepTo and DoEnd) drive the status-bar progress bar, and
 * DoEnd pushes the finished command onto the CommandManager for undo and redo. On closing, the
 * photo layer of AfterPage is cloned into Result, and the pages, managers and viewers are
 * disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.FilterManager;
using BrileTor.SystemFramework;
using BrileTor.GraphicTools;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoValidating;
using BrileTor.PhotoMessageBox;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for PhotoAutoFixForm.
	/// </summary>
	[CLSCompliantAttribute(true)]
	public class PhotoAutoFixForm : ProgressForm
	{
		/// <summary>
		/// Ten zoom choices numbered 0 to 9. The zoom-fit button writes ZoomFit's value back into
		/// the combo box's SelectedIndex, so the numbering is shared with the combo list.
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

		#region Variables and Properties
		private GroupBox groupBoxBottom;
		private GroupBox groupBoxLeft;
		private ExtendedInterface.XPButton xpButtonOk;
		private ExtendedInterface.XPButton xpButtonCancel;
		private TabControl tabControlEditPhoto;
		private TabPage tabPageOriginal;
		private TabPage tabPageBefore;
		private TabPage tabPageAfter;
		private TabPage tabPageBeforeAfter;
		private ImageList imageListIcons;
		private Splitter splitterHorizontal;
		private Splitter splitterVertical;
		private ExtendedInterface.XPButton xpButtonZoomIn;
		private ExtendedInterface.XPButton xpButtonZoomOut;
		private ExtendedInterface.XPButton xpButtonRotate;
		private GroupBox groupBoxBeforeAfterLeft;
		private GroupBox groupBoxBeforeAfterRight;
		private Panel panelBAAfter;
		private Panel panelBABefore;
		private Panel panelBefore;
		private Panel panelAfter;
		private Panel panelOriginal;
		private System.ComponentModel.IContainer components;
		private ExtendedInterface.XPButton xpButtonZoomFit;
		private ExtendedInterface.XPButton xpButtonRevert;
		private ToolTip toolTipPhotoEdit;
		private Splitter splitterBeforeAfter;
		/// <summary>
		/// Display rotation in degrees, applied to every viewer. It starts from the constructor's
		/// rot argument without being wrapped, and RotatePhotoViewers wraps it on the first turn.
		/// For example, a starting value of 270 becomes 360 % 360 = 0 after one rotate.
		/// </summary>
		private float rotation = 0;
		/// <summary>
		/// Undo and redo stack of the fixes applied in this dialog. It is created in the
		/// constructor, cleared by a revert and disposed in the Closing handler.
		/// </summary>
		private CommandManager commandManager;
		private ColorDialog colorDialogPhotoEdit;
		private ComboBox comboBoxZoom;
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		private GraphicPage _originalPage;	// original page in frame after the command has been added.
		private GraphicPage _beforePage;		// Save page ^THE PAGE BEFORE THE PHOTO WAS EDITED.
		private GraphicPage _afterPage;		// After page in frame after the command has been added.
		private GraphicPage _savedPage;		// Savewd page for undoing classes
		private CheckBox checkBoxUseOriginal;
		/// <summary>
		/// Each ShowMessageBox call overwrites this with a newly created balloon.
		/// </summary>
		private PhotoMessageBox.TipBalloon tipBalloon = null;
		private LinkLabel linkLabelUseOriginal;
		private StatusBar statusBarEditForm;
		private StatusBarPanel statusBarPanelProgress;
		private StatusBarPanel statusBarPanelButton;
		private ProgressBar progressBarEdit;
		private ExtendedInterface.XPButton xpButtonProgressCancel;
		private ContrastManager contrastManager;
		private ColorEnhanceManager colorEnanceManager;
		private NormalizeManager normalizeManager;
		private HSVStrectchManager hsvStretchManager;
		private UnsharpenMaskManager unsharpMaskManager;
		private AutoLevelManager autoLevelManager;
		private ExtendedInterface.XPButton xpButtonUndo;
		private ExtendedInterface.XPButton xpButtonRedo;
		private GroupBox groupBoxRight;
		private Panel panelAutoFixes;
		private GroupBox groupBoxAutoLevel;
		private ExtendedInterface.XPButton xpButtonAutoLevel;
		private GroupBox groupBoxSharpen;
		private ExtendedInterface.XPButton xpButtonSharpen;
		private GroupBox groupBoxHSL;
		private ExtendedInterface.XPButton xpButtonHSVStretch;
		private ExtendedInterface.XPButton xpButtonNormalize;
		private GroupBox groupBoxRGB;
		private ExtendedInterface.XPButton xpButtonAutoColor;
		private ExtendedInterface.XPButton xpButtonAutoContrast;
		private ExtendedInterface.XPButton xpButtonHelp;
		private CheckBox checkBoxShowGrid;
		/// <summary>
		/// Holds the edited bitmap that the caller reads after the dialog closes. It stays null
		/// until the Closing handler stores a clone of the After photo.
		/// </summary>
		private Bitmap newBitmap = null;
		/// <summary>
		/// The form owns the stored bitmap: setting a new value disposes the previous one first.
		/// Setting null clears the field after disposing whatever was there.
		/// </summary>
		public Bitmap Result
		{
			set
			{
				if (newBitmap != null)
					newBitmap.Dispose();
				newBitmap = value;
			}
			get
			{
				return newBitmap;
			}
		}
		/// <summary>
		/// The setter disposes the page it replaces. Every assignment in this form therefore passes
		/// a fresh Clone, so no other field or command still holds the page that gets disposed.
		/// </summary>
		public override GraphicPage SavedPage
		{
			set
			{
				if (_savedPage != null)
					_savedPage.Dispose();
				_savedPage = value;
			}
			get
			{
				return _savedPage;
			}
		}
		/// <summary>
		/// Besides disposing the old page, the setter hands the new page to both the After and the
		/// Before &amp; After right-hand viewers. Both therefore display, and edit, the same page
		/// object.
		/// </summary>
		public override GraphicPage AfterPage
		{
			set
			{
				if (_afterPage != null)
					_afterPage.Dispose();
				_afterPage = value;
				this.photoViewerAfter.SetPage(_afterPage);
				this.photoViewerBAAfter.SetPage(_afterPage);
			}
			get
			{
				return _afterPage;
			}
		}

		/// <summary>
		/// Stays null when the constructor gets no before image. Only InitializePhotoViewers
		/// assigns it.
		/// </summary>
		public GraphicPage BeforePage
		{
			set
			{
				if (_beforePage != null)
					_beforePage.Dispose();
				_beforePage = value;
			}
			get
			{
				return _beforePage;
			}
		}
		/// <summary>
		/// Page built from the original bitmap and shown by the Original viewer. When useOriginal
		/// is true it is also the base that After and revert are cloned from.
		/// </summary>
		public GraphicPage OriginalPage
		{
			set
			{
				if (_originalPage != null)
					_originalPage.Dispose();
				_originalPage = value;
			}
			get
			{
				return _originalPage;
			}
		}
		/// <summary>
		/// Chooses the base image: true means the original bitmap, false means the before bitmap.
		/// It is fixed to true when no before image is given, and otherwise it follows the Use
		/// Original checkbox.
		/// </summary>
		private bool	useOriginal = true;

		#endregion

		/// <summary>
		/// The order of the steps matters. useOriginal must be set before InitTabPages, which
		/// decides from it whether the Before tab exists. rotation must be set before
		/// InitializePhotoViewers, which copies it into the viewers. If original is null,
		/// InitializePhotoViewers only logs the failure, and the pages stay null.
		/// </summary>
		public PhotoAutoFixForm(Bitmap original, Bitmap before, int rot)
		{
			// WinForm Control
			InitializeComponent();

			// A before image means a choice between the original and the before image. The default
			// is the before image, and the choice controls are shown.
			if (before != null)
			{
				useOriginal = false;
				this.checkBoxUseOriginal.Visible = true;
				this.linkLabelUseOriginal.Visible = true;
				// The designer never sets Checked, so it is already false here and this assignment
				// raises no CheckedChanged event. That keeps RevertPhotoViewers from running
				// before any page exists.
				this.checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				this.checkBoxUseOriginal.Visible = false;
				this.linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}

			InitTabPages();
			// This first layout pass uses the size set by the designer. The Resize handler runs it
			// again when the form is maximized or resized.
			ResizeControls();

			// Intialize Command Manger.
			commandManager = new CommandManager();
			rotation = rot;

			InitializePhotoViewers(original,before);

			// The progress bar and its Cancel button are moved into the status bar and hidden.
			// DoBegin shows them while a fix is running.
			this.xpButtonProgressCancel.Parent = this.statusBarEditForm;
			this.progressBarEdit.Parent = this.statusBarEditForm;
			this.xpButtonProgressCancel.Visible = false;
			this.progressBarEdit.Visible = false;
			// Must run after the reparenting above, because the positions it sets are relative to
			// the status bar.
			InitProgressControls();
		}
		/// <summary>
		/// Releases only the designer's component container. The pages, managers and photo viewers
		/// are disposed in the Closing handler instead.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoAutoFixForm));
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
			this.xpButtonAutoLevel = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonSharpen = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonHSVStretch = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonNormalize = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonAutoColor = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonAutoContrast = new BrileTor.ExtendedInterface.XPButton();
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.panelAutoFixes = new System.Windows.Forms.Panel();
			this.checkBoxShowGrid = new System.Windows.Forms.CheckBox();
			this.groupBoxAutoLevel = new System.Windows.Forms.GroupBox();
			this.groupBoxSharpen = new System.Windows.Forms.GroupBox();
			this.groupBoxHSL = new System.Windows.Forms.GroupBox();
			this.groupBoxRGB = new System.Windows.Forms.GroupBox();
			this.groupBoxBottom.SuspendLayout();
			this.statusBarPanelProgress.BeginInit();
			this.statusBarPanelButton.BeginInit();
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
			this.panelAutoFixes.SuspendLayout();
			this.groupBoxAutoLevel.SuspendLayout();
			this.groupBoxSharpen.SuspendLayout();
			this.groupBoxHSL.SuspendLayout();
			this.groupBoxRGB.SuspendLayout();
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
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
			this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonProgressCancel.ImageIndex = 10;
			this.xpButtonProgressCancel.ImageList = this.imageListIcons;
			this.xpButtonProgressCancel.Location = new System.Drawing.Point(512, 56);
			this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
			this.xpButtonProgressCancel.Pressed = false;
			this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
			this.xpButtonProgressCancel.TabIndex = 13;
			this.xpButtonProgressCancel.Text = "Cancel";
			this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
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
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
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
			this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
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
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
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
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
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
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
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
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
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
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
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
			// xpButtonUndo
			// 
			this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
			this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonUndo.ImageIndex = 8;
			this.xpButtonUndo.ImageList = this.imageListIcons;
			this.xpButtonUndo.Location = new System.Drawing.Point(440, 16);
			this.xpButtonUndo.Name = "xpButtonUndo";
			this.xpButtonUndo.Pressed = false;
			this.xpButtonUndo.TabIndex = 8;
			this.xpButtonUndo.Text = "&Undo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonUndo, "Undo last change");
			this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonUndo.Click += new System.EventHandler(this.xpButtonUndo_Click);
			// 
			// xpButtonRedo
			// 
			this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
			this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRedo.ImageIndex = 9;
			this.xpButtonRedo.ImageList = this.imageListIcons;
			this.xpButtonRedo.Location = new System.Drawing.Point(536, 16);
			this.xpButtonRedo.Name = "xpButtonRedo";
			this.xpButtonRedo.Pressed = false;
			this.xpButtonRedo.TabIndex = 9;
			this.xpButtonRedo.Text = "&Redo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
			this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
			// 
			// xpButtonHelp
			// 
			this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 13;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(328, 8);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 33;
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
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Normal;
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
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Normal;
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
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Normal;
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
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Normal;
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
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Normal;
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
			// xpButtonAutoLevel
			// 
			this.xpButtonAutoLevel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoLevel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoLevel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoLevel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
			this.xpButtonAutoLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAutoLevel.ImageIndex = 3;
			this.xpButtonAutoLevel.ImageList = this.imageListIcons;
			this.xpButtonAutoLevel.Location = new System.Drawing.Point(32, 32);
			this.xpButtonAutoLevel.Name = "xpButtonAutoLevel";
			this.xpButtonAutoLevel.Pressed = false;
			this.xpButtonAutoLevel.Size = new System.Drawing.Size(96, 23);
			this.xpButtonAutoLevel.TabIndex = 28;
			this.xpButtonAutoLevel.Text = "Auto &Level";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAutoLevel, "Start adding shadow to the photo");
			this.xpButtonAutoLevel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonAutoLevel.Click += new System.EventHandler(this.xpButtonAutoLevel_Click);
			// 
			// xpButtonSharpen
			// 
			this.xpButtonSharpen.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSharpen.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSharpen.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSharpen.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
			this.xpButtonSharpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonSharpen.ImageIndex = 3;
			this.xpButtonSharpen.ImageList = this.imageListIcons;
			this.xpButtonSharpen.Location = new System.Drawing.Point(32, 32);
			this.xpButtonSharpen.Name = "xpButtonSharpen";
			this.xpButtonSharpen.Pressed = false;
			this.xpButtonSharpen.Size = new System.Drawing.Size(96, 23);
			this.xpButtonSharpen.TabIndex = 32;
			this.xpButtonSharpen.Text = "&Sharpen";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonSharpen, "Start adding shadow to the photo");
			this.xpButtonSharpen.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonSharpen.Click += new System.EventHandler(this.xpButtonSharpen_Click);
			// 
			// xpButtonHSVStretch
			// 
			this.xpButtonHSVStretch.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHSVStretch.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHSVStretch.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHSVStretch.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
			this.xpButtonHSVStretch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHSVStretch.ImageIndex = 3;
			this.xpButtonHSVStretch.ImageList = this.imageListIcons;
			this.xpButtonHSVStretch.Location = new System.Drawing.Point(32, 24);
			this.xpButtonHSVStretch.Name = "xpButtonHSVStretch";
			this.xpButtonHSVStretch.Pressed = false;
			this.xpButtonHSVStretch.Size = new System.Drawing.Size(96, 23);
			this.xpButtonHSVStretch.TabIndex = 31;
			this.xpButtonHSVStretch.Text = "HSV S&tretch";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHSVStretch, "Start adding shadow to the photo");
			this.xpButtonHSVStretch.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonHSVStretch.Click += new System.EventHandler(this.xpButtonHSVStretch_Click);
			// 
			// xpButtonNormalize
			// 
			this.xpButtonNormalize.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonNormalize.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonNormalize.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonNormalize.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
			this.xpButtonNormalize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonNormalize.ImageIndex = 3;
			this.xpButtonNormalize.ImageList = this.imageListIcons;
			this.xpButtonNormalize.Location = new System.Drawing.Point(32, 56);
			this.xpButtonNormalize.Name = "xpButtonNormalize";
			this.xpButtonNormalize.Pressed = false;
			this.xpButtonNormalize.Size = new System.Drawing.Size(96, 23);
			this.xpButtonNormalize.TabIndex = 30;
			this.xpButtonNormalize.Text = "&Normalize";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonNormalize, "Start adding shadow to the photo");
			this.xpButtonNormalize.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonNormalize.Click += new System.EventHandler(this.xpButtonNormalize_Click);
			// 
			// xpButtonAutoColor
			// 
			this.xpButtonAutoColor.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoColor.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoColor.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoColor.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
			this.xpButtonAutoColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAutoColor.ImageIndex = 3;
			this.xpButtonAutoColor.ImageList = this.imageListIcons;
			this.xpButtonAutoColor.Location = new System.Drawing.Point(32, 24);
			this.xpButtonAutoColor.Name = "xpButtonAutoColor";
			this.xpButtonAutoColor.Pressed = false;
			this.xpButtonAutoColor.Size = new System.Drawing.Size(96, 23);
			this.xpButtonAutoColor.TabIndex = 27;
			this.xpButtonAutoColor.Text = "&Auto Color";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAutoColor, "Make photo more colorful");
			this.xpButtonAutoColor.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonAutoColor.Click += new System.EventHandler(this.xpButtonAutoColor_Click);
			// 
			// xpButtonAutoContrast
			// 
			this.xpButtonAutoContrast.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoContrast.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoContrast.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoContrast.BtnStyle = BrileTor.ExtendedInterface.XPStyle.VS2003;
			this.xpButtonAutoContrast.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAutoContrast.ImageIndex = 3;
			this.xpButtonAutoContrast.ImageList = this.imageListIcons;
			this.xpButtonAutoContrast.Location = new System.Drawing.Point(32, 56);
			this.xpButtonAutoContrast.Name = "xpButtonAutoContrast";
			this.xpButtonAutoContrast.Pressed = false;
			this.xpButtonAutoContrast.Size = new System.Drawing.Size(96, 23);
			this.xpButtonAutoContrast.TabIndex = 29;
			this.xpButtonAutoContrast.Text = "Auto &Contrast";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAutoContrast, "Start adding shadow to the photo");
			this.xpButtonAutoContrast.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonAutoContrast.Click += new System.EventHandler(this.xpButtonAutoContrast_Click);
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.panelAutoFixes);
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
			this.groupBoxRight.TabIndex = 12;
			this.groupBoxRight.TabStop = false;
			// 
			// panelAutoFixes
			// 
			this.panelAutoFixes.Controls.Add(this.checkBoxShowGrid);
			this.panelAutoFixes.Controls.Add(this.groupBoxAutoLevel);
			this.panelAutoFixes.Controls.Add(this.groupBoxSharpen);
			this.panelAutoFixes.Controls.Add(this.groupBoxHSL);
			this.panelAutoFixes.Controls.Add(this.groupBoxRGB);
			this.panelAutoFixes.Location = new System.Drawing.Point(16, 24);
			this.panelAutoFixes.Name = "panelAutoFixes";
			this.panelAutoFixes.Size = new System.Drawing.Size(216, 432);
			this.panelAutoFixes.TabIndex = 8;
			// 
			// checkBoxShowGrid
			// 
			this.checkBoxShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxShowGrid.Location = new System.Drawing.Point(24, 392);
			this.checkBoxShowGrid.Name = "checkBoxShowGrid";
			this.checkBoxShowGrid.Size = new System.Drawing.Size(80, 24);
			this.checkBoxShowGrid.TabIndex = 37;
			this.checkBoxShowGrid.Text = "Show Grid";
			this.checkBoxShowGrid.CheckedChanged += new System.EventHandler(this.checkBoxShowGrid_CheckedChanged);
			// 
			// groupBoxAutoLevel
			// 
			this.groupBoxAutoLevel.Controls.Add(this.xpButtonAutoLevel);
			this.groupBoxAutoLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxAutoLevel.Location = new System.Drawing.Point(16, 200);
			this.groupBoxAutoLevel.Name = "groupBoxAutoLevel";
			this.groupBoxAutoLevel.Size = new System.Drawing.Size(192, 72);
			this.groupBoxAutoLevel.TabIndex = 36;
			this.groupBoxAutoLevel.TabStop = false;
			this.groupBoxAutoLevel.Text = "Auto Level";
			// 
			// groupBoxSharpen
			// 
			this.groupBoxSharpen.Controls.Add(this.xpButtonSharpen);
			this.groupBoxSharpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSharpen.Location = new System.Drawing.Point(16, 280);
			this.groupBoxSharpen.Name = "groupBoxSharpen";
			this.groupBoxSharpen.Size = new System.Drawing.Size(192, 72);
			this.groupBoxSharpen.TabIndex = 35;
			this.groupBoxSharpen.TabStop = false;
			this.groupBoxSharpen.Text = "Unsharp Mask Sharpen";
			// 
			// groupBoxHSL
			// 
			this.groupBoxHSL.Controls.Add(this.xpButtonHSVStretch);
			this.groupBoxHSL.Controls.Add(this.xpButtonNormalize);
			this.groupBoxHSL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxHSL.Location = new System.Drawing.Point(16, 96);
			this.groupBoxHSL.Name = "groupBoxHSL";
			this.groupBoxHSL.Size = new System.Drawing.Size(192, 96);
			this.groupBoxHSL.TabIndex = 34;
			this.groupBoxHSL.TabStop = false;
			this.groupBoxHSL.Text = "H-S-L";
			// 
			// groupBoxRGB
			// 
			this.groupBoxRGB.Controls.Add(this.xpButtonAutoColor);
			this.groupBoxRGB.Controls.Add(this.xpButtonAutoContrast);
			this.groupBoxRGB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRGB.Location = new System.Drawing.Point(16, 0);
			this.groupBoxRGB.Name = "groupBoxRGB";
			this.groupBoxRGB.Size = new System.Drawing.Size(192, 88);
			this.groupBoxRGB.TabIndex = 33;
			this.groupBoxRGB.TabStop = false;
			this.groupBoxRGB.Text = "R-G-B";
			// 
			// PhotoAutoFixForm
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
			this.Name = "PhotoAutoFixForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "One Click Fixes";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoAutoFixForm_HelpRequested);
			this.groupBoxBottom.ResumeLayout(false);
			this.statusBarPanelProgress.EndInit();
			this.statusBarPanelButton.EndInit();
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
			this.panelAutoFixes.ResumeLayout(false);
			this.groupBoxAutoLevel.ResumeLayout(false);
			this.groupBoxSharpen.ResumeLayout(false);
			this.groupBoxHSL.ResumeLayout(false);
			this.groupBoxRGB.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Utility functions
		/// <summary>
		/// The progress bar is given the width of the first status panel and the full status-bar
		/// height, at the bar's top-left corner. The cancel button sits right after it. For
		/// example, with the status bar at X 3 and a panel width of 656, the button goes to X 659.
		/// </summary>
		private void InitProgressControls()
		{
			this.progressBarEdit.Width = statusBarPanelProgress.Width;
			this.progressBarEdit.Height = this.statusBarEditForm.Height;
			this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
			this.progressBarEdit.Location = new Point(0,0);
			this.xpButtonProgressCancel.Location = new Point(
				this.statusBarEditForm.Location.X + statusBarPanelProgress.Width,0);
		}
		/// <summary>
		/// Every page built here has the same layout: layer 0 holds the photo, and the working page
		/// gets an empty, active layer 1 on top. Any exception is logged and not rethrown, so a
		/// failure part way through leaves the pages assigned so far in place.
		/// </summary>
		private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
		{
			GraphicLayer layer;
			GraphicPage page;
			try 
			{
				// Initialize Photo Viewers.
				this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
				this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
				this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
				this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
				this.photoViewerOriginal.Rotation = rotation;
				this.photoViewerBABefore.Rotation = rotation;
				this.photoViewerAfter.Rotation = rotation;
				this.photoViewerBAAfter.Rotation = rotation;
			
				//Original Page
				Size size = new System.Drawing.Size(originalImage.Width , originalImage.Height);
				// The property setters dispose the page they replace, so every page assigned here
				// and later is owned by the form and must not be disposed by the caller.
				this.OriginalPage = new GraphicPage(new RectangleF(new PointF(0,0),size));
				
				GraphicImage image = new GraphicImage(originalImage);
				// The photo sits alone on an inactive layer 0. The Closing handler later reads the
				// result from this layer's first object.
				layer = new GraphicLayer(); layer.IsActive = false; 
				layer.AddObject(image);
				this.OriginalPage.AddLayer(layer);
				this.photoViewerOriginal.Page = OriginalPage;				
				
				if (useOriginal)
				{
					this.photoViewerBABefore.Page = OriginalPage;
					// The After page is a clone, so edits never touch OriginalPage, which the
					// Original and Before & After viewers still show.
					page = (GraphicPage)this.OriginalPage.Clone();
				}
				else
				{
					// The before image can differ in size from the original, so its page is sized
					// from its own width and height.
					Size size2 = new System.Drawing.Size(beforeImage.Width , beforeImage.Height);
					RectangleF rect= new RectangleF(new PointF(0,0),size2);
					this.BeforePage = new GraphicPage(rect);
					image = new GraphicImage(beforeImage);
					layer = new GraphicLayer(); layer.IsActive = false; 
					layer.AddObject(image);
					this.BeforePage.AddLayer(layer);
					this.photoViewerBefore.Page = BeforePage;
					this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
					this.photoViewerBefore.Rotation = rotation;					
					// The Before & After left-hand viewer shows the before image, while the
					// Original viewer keeps showing the original.
					this.photoViewerBABefore.Page = BeforePage;

					page = (GraphicPage)this.BeforePage.Clone();
				}
				// Layer
				layer = new GraphicLayer(); layer.IsActive = true;			
				page.AddLayer(layer);
				// Index 1 is the layer just added, since the clone carries the single photo layer
				// at index 0.
				page.ActiveLayerNumber = 1;		//Set layer for change

				// The clone is handed over directly, without copying, so from here on SavedPage
				// owns it.
				this.SavedPage = page;
				// AfterPage gets its own clone of SavedPage, so edits to the shown page leave
				// SavedPage unchanged as the starting point for the next fix.
				this.AfterPage = (GraphicPage)this.SavedPage.Clone();
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:InitializePhotoViewers - "+ex.ToString());
			}
		}
		/// <summary>
		/// Rebuilds the After and Saved pages from the original or before image, depending on the
		/// use-original choice. The undo history is then cleared, so a revert cannot be undone.
		/// </summary>
		private void RevertPhotoViewers()
		{
			GraphicPage beforePage;
			GraphicPage afterPage;
			GraphicLayer layer;
			try 
			{
				if (useOriginal)
				{
					beforePage = (GraphicPage)this.OriginalPage.Clone();
					afterPage = (GraphicPage)this.OriginalPage.Clone();
				}
				else
				{
					beforePage = (GraphicPage)this.BeforePage.Clone();
					afterPage = (GraphicPage)this.BeforePage.Clone();
				}

				// Layer
				layer = new GraphicLayer(); layer.IsActive = true;			
				beforePage.AddLayer(layer);
				beforePage.ActiveLayerNumber = 1;		//Set layer for change
		
				layer = new GraphicLayer(); layer.IsActive = true;			
				afterPage.AddLayer(layer);
				afterPage.ActiveLayerNumber = 1;		//Set layer for change

				this.SavedPage = afterPage;
				// AfterPage and SavedPage are set to two separate clones, so changing one never
				// changes the other.
				this.AfterPage = beforePage;
				this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
				this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
				this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
				this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
				this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
				// Ok stays disabled until a fix is applied. The use-original handler turns it back
				// on after calling this method.
				this.xpButtonOk.Enabled = false;
				this.xpButtonRedo.Enabled = false;
				this.xpButtonRevert.Enabled = false;
				this.xpButtonUndo.Enabled = false;
				this.commandManager.Clear();
				// Re-enables the five fix buttons that DoEnd may have disabled. Sharpen is not
				// listed because DoEnd never disables it.
				this.xpButtonAutoColor.Enabled = true;
				this.xpButtonHSVStretch.Enabled = true;
				this.xpButtonNormalize.Enabled = true;
				this.xpButtonAutoContrast.Enabled = true;
				this.xpButtonAutoLevel.Enabled = true;
				// Only the selected tab is repainted. The other tabs repaint when the user shows
				// them.
				RefreshActivePanels();
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:RevertPhotoViewers - "+ex.ToString());
			}
		}
		/// <summary>
		/// All five viewers always get the same zoom. Every viewer is first switched to
		/// SpecifiedZoom so that the percentage cases take effect, and the fit, actual-size and
		/// stretch cases then replace that mode. For example, index 4 maps to Zoom_50, which sets
		/// ZoomFactor 0.5 in SpecifiedZoom mode.
		/// </summary>
		private void ViewZoom()
		{
			try
			{
				this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.SpecifiedZoom;
				this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.SpecifiedZoom;
				this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.SpecifiedZoom;
				this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.SpecifiedZoom;
				this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.SpecifiedZoom;
				// The combo box index is cast to ZoomLevel, so the order of the enum must match
				// the order of the combo items. An index of -1 matches no case, and then only the
				// display mode changes.
				switch ((ZoomLevel)this.comboBoxZoom.SelectedIndex)
				{
					case ZoomLevel.ZoomFit:
						this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
						this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
						this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
						this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
						this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.ZoomToFit;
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
					case ZoomLevel.Zoom_25:
						this.photoViewerAfter.ZoomFactor = 0.25F;
						this.photoViewerBAAfter.ZoomFactor = 0.25F;
						this.photoViewerBABefore.ZoomFactor = 0.25F;
						this.photoViewerBefore.ZoomFactor = 0.25F;
						this.photoViewerOriginal.ZoomFactor = 0.25F;
						break;
					case ZoomLevel.Zoom_50:
						this.photoViewerAfter.ZoomFactor = 0.50F;
						this.photoViewerBAAfter.ZoomFactor = 0.50F;
						this.photoViewerBABefore.ZoomFactor = 0.50F;
						this.photoViewerBefore.ZoomFactor = 0.50F;
						this.photoViewerOriginal.ZoomFactor = 0.50F;
						break;
					case ZoomLevel.Zoom_100:
						this.photoViewerAfter.ZoomFactor = 1F;
						this.photoViewerBAAfter.ZoomFactor = 1F;
						this.photoViewerBABefore.ZoomFactor = 1F;
						this.photoViewerBefore.ZoomFactor = 1F;
						this.photoViewerOriginal.ZoomFactor = 1F;
						break;
					case ZoomLevel.Zoom_150:
						this.photoViewerAfter.ZoomFactor = 1.5F;
						this.photoViewerBAAfter.ZoomFactor = 1.5F;
						this.photoViewerBABefore.ZoomFactor = 1.5F;
						this.photoViewerBefore.ZoomFactor = 1.5F;
						this.photoViewerOriginal.ZoomFactor = 1.5F;
						break;
					case ZoomLevel.Zoom_200:
						this.photoViewerAfter.ZoomFactor = 2F;
						this.photoViewerBAAfter.ZoomFactor = 2F;
						this.photoViewerBABefore.ZoomFactor = 2F;
						this.photoViewerBefore.ZoomFactor = 2F;
						this.photoViewerOriginal.ZoomFactor = 2F;
						break;
					case ZoomLevel.Zoom_300:
						this.photoViewerAfter.ZoomFactor = 3F;
						this.photoViewerBAAfter.ZoomFactor = 3F;
						this.photoViewerBABefore.ZoomFactor = 3F;
						this.photoViewerBefore.ZoomFactor = 3F;
						this.photoViewerOriginal.ZoomFactor = 3F;
						break;
					case ZoomLevel.Zoom_500:
						this.photoViewerAfter.ZoomFactor = 5F;
						this.photoViewerBAAfter.ZoomFactor = 5F;
						this.photoViewerBABefore.ZoomFactor = 5F;
						this.photoViewerBefore.ZoomFactor = 5F;
						this.photoViewerOriginal.ZoomFactor = 5F;
						break;
				}
				RefreshActivePanels();
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:ViewZoom - "+ex.ToString());
			}
		}
		/// <summary>
		/// The step is added to whatever ZoomFactor each viewer already holds, and the combo box
		/// text is left as it was. For example, after choosing 50%, one zoom-in gives 0.6 on every
		/// viewer.
		/// </summary>
		private void ZoomPhotoViewers(bool bZoomIn)
		{
			
			try
			{

				this.photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.SpecifiedZoom;
				this.photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.SpecifiedZoom;
				this.photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.SpecifiedZoom;
				this.photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.SpecifiedZoom;
				this.photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.SpecifiedZoom;
				// Zoom moves in steps of 0.1 from whatever the current factor is, in SpecifiedZoom
				// mode. Nothing here sets a lower limit, so repeated zoom-out can reach zero or a
				// negative factor.
				if (bZoomIn)
				{
					this.photoViewerAfter.ZoomFactor += 0.1F;
					this.photoViewerBAAfter.ZoomFactor += 0.1F;
					this.photoViewerBABefore.ZoomFactor += 0.1F;
					this.photoViewerBefore.ZoomFactor += 0.1F;
					this.photoViewerOriginal.ZoomFactor += 0.1F;
				}
				else
				{
					this.photoViewerAfter.ZoomFactor -= 0.1F;
					this.photoViewerBAAfter.ZoomFactor -= 0.1F;
					this.photoViewerBABefore.ZoomFactor -= 0.1F;
					this.photoViewerBefore.ZoomFactor -= 0.1F;
					this.photoViewerOriginal.ZoomFactor -= 0.1F;
				}

				RefreshActivePanels();

			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:ZoomPhotoViewers - "+ex.ToString());
			}
		}

		/// <summary>
		/// Only the viewers' Rotation property changes. No page is modified, so the bitmap stored
		/// in the Closing handler is not rotated by this.
		/// </summary>
		private void RotatePhotoViewers()
		{
			try
			{
				// Rotation moves 90 degrees clockwise at a time and wraps at 360, so the values
				// are 0, 90, 180 and 270.
				rotation += 90.0F;
				rotation %= 360.0F;
				this.photoViewerAfter.Rotation = rotation;
				this.photoViewerBAAfter.Rotation = rotation;
				this.photoViewerBABefore.Rotation = rotation;
				this.photoViewerBefore.Rotation = rotation;
				this.photoViewerOriginal.Rotation = rotation;

				RefreshActivePanels();

			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:RotatePhotoViewers - "+ex.ToString());
			}

		}

		/// <summary>
		/// Invalidate(true) also repaints the tab's child controls, which includes the viewers
		/// inside it. If none of the four pages is selected, nothing is invalidated.
		/// </summary>
		private void RefreshActivePanels()
		{
			if (tabControlEditPhoto.SelectedTab == this.tabPageAfter)
			{
				this.tabPageAfter.Invalidate(true);	
			}
			else if (tabControlEditPhoto.SelectedTab == this.tabPageBefore)
			{
				this.tabPageBefore.Invalidate(true);	
			}
			else if (tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
			{
				this.tabPageBeforeAfter.Invalidate(true);	
			}
			else if (tabControlEditPhoto.SelectedTab == this.tabPageOriginal)
			{
				this.tabPageOriginal.Invalidate(true);	
			}
		}
		/// <summary>
		/// Repaints the whole form and its children. It takes the same lock on the form that the
		/// fix button handlers hold while they start a manager.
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
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:UpdatePreviewPans - "+ex.ToString());
			}
		}

		/// <summary>
		/// Same as the overload above, but only the given rectangle, in form client coordinates, is
		/// invalidated.
		/// </summary>
		private void UpdatePreviewPans(Rectangle rect)
		{
			try
			{
				lock (this)
				{
					this.Invalidate(rect,true);
				}
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:UpdatePreviewPans2 - "+ex.ToString());
			}
		}

		/// <summary>
		/// Clearing the tabs and adding them back gives the order Original, Before (only when there
		/// is a before image), After, Before &amp; After. This differs from the designer order.
		/// Before &amp; After is selected first.
		/// </summary>
		private void InitTabPages()
		{
			this.SuspendLayout();
			tabControlEditPhoto.TabPages.Clear();
			this.tabControlEditPhoto.TabPages.Add(this.tabPageOriginal);
			// The Before tab is shown only when a separate before image was supplied.
			if (!useOriginal)
				this.tabControlEditPhoto.TabPages.Add(this.tabPageBefore);
			this.tabControlEditPhoto.TabPages.Add(this.tabPageAfter);
			this.tabControlEditPhoto.TabPages.Add(this.tabPageBeforeAfter);
			this.tabControlEditPhoto.SelectedTab = this.tabPageBeforeAfter;
			this.ResumeLayout();
			
		}

		/// <summary>
		/// Runs on construction, on every resize and on every splitter move. For example, a form
		/// 720 pixels high gives the left group box a height of 620.
		/// </summary>
		private void ResizeControls()
		{
			// The bottom group box is fixed at 100 pixels, and the left group box takes the rest
			// of the form height.
			int divider = this.Height - 100;	// height of groupBoxBottom = 100, divider is the height of groupBoxLeft
			this.groupBoxBottom.Height = 100;
			this.groupBoxLeft.Height = divider;

			int ypos = this.xpButtonCancel.Location.Y;
			// The bottom-right buttons are placed from the right edge of the bottom group box. The
			// X offsets go 110, 210, 310, 410 and 510 from the right, which keeps the same gap
			// between each pair of buttons.
			this.xpButtonHelp.Location = new Point(groupBoxBottom.Width-110, ypos);
			this.xpButtonCancel.Location = new Point(groupBoxBottom.Width-165-45, ypos);
			this.xpButtonOk.Location = new Point(groupBoxBottom.Width-220-90, ypos);
			this.xpButtonRedo.Location = new Point(groupBoxBottom.Width-275-135, ypos);
			this.xpButtonUndo.Location = new Point(groupBoxBottom.Width-330-180, ypos);
			// The Before & After tab is split evenly around the splitter. For example, a tab 519
			// wide with a 30-wide splitter gives 244 pixels to each side.
			int leftSize = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width)/2;
			this.groupBoxBeforeAfterLeft.Width = leftSize;
			this.groupBoxBeforeAfterRight.Width = leftSize;
		}

		/// <summary>
		/// The commands on the stack decide these buttons. With an empty stack, Undo, Redo, Ok and
		/// Revert are all disabled.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			this.xpButtonRedo.Enabled = commandManager.Redoable;
			this.xpButtonUndo.Enabled = commandManager.Undoable;
			// Ok and Revert are allowed only when at least one command can be undone, that is,
			// after a change.
			this.xpButtonOk.Enabled = commandManager.Undoable;
			this.xpButtonRevert.Enabled = commandManager.Undoable;
		}

		/// <summary>
		/// The fix buttons are not in this list, so their enabled state is set only by DoEnd, undo,
		/// redo and revert. Cancel and Ok are included, so the dialog cannot be closed by its
		/// buttons while a fix runs.
		/// </summary>
		private void ResetButtonStates(bool bEnable)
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
		#endregion

		#region Event Handler for control
		// Load and Closing event
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			// Validate Form
			PhotoValidate license = new PhotoValidate(System.IO.Path.Combine(Application.StartupPath, "License.xml"));

			// Without a valid license the whole application is closed, not only this dialog.
			if (license.IsValid==false)
			{
				MessageBox.Show("You don't have a valid license to run. Please contact Northwind Imaging Ltd.", "License Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
			}

			// The command manager is still empty at load time, so Ok, Undo, Redo and Revert start
			// disabled.
			CheckUndoRedoStatus();			
		}

		// Save page to member before form dispose.
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The form stays open while a fix is still running in the background.
			if (base.IsThreadRunning)
			{
				e.Cancel = true;
				return;
			}
			// Save page to member variable.
			if (!e.Cancel && this.AfterPage != null)
			{
				// The result is the first object on layer 0, which is the photo layer added in
				// InitializePhotoViewers. The active edit layer is layer 1 and is not read here.
				// The bitmap is cloned because the page is disposed a few lines below.
				GraphicLayer layer = this.AfterPage.GetLayerAt(0);
				GraphicImage image = (GraphicImage)layer.GetObjectAt(0);
				// Assigns the field directly and not through Result, so a bitmap stored earlier is
				// replaced without being disposed.
				newBitmap = (Bitmap) image.Bitmap.Clone();
			}	

			// Clean up all objects
			if (_afterPage != null)
			{
				// The fields are disposed and nulled directly rather than through the property
				// setters, so the viewers are not handed new pages while the form closes.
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
			// A manager whose button was never clicked is still null and is skipped.
			if (commandManager != null)
				commandManager.Dispose();
			if (contrastManager != null)
				contrastManager.Dispose();
			if (normalizeManager != null)
				normalizeManager.Dispose();
			if (colorEnanceManager != null)
				colorEnanceManager.Dispose();
			if (hsvStretchManager != null)
				hsvStretchManager.Dispose();
			if (unsharpMaskManager != null)
				unsharpMaskManager.Dispose();
			if (autoLevelManager != null)
				autoLevelManager.Dispose();
			// The viewers are disposed after the pages they displayed.
			this.photoViewerAfter.Dispose();
			this.photoViewerBAAfter.Dispose();
			this.photoViewerBABefore.Dispose();
			this.photoViewerBefore.Dispose();
			this.photoViewerOriginal.Dispose();
		}

		/// <summary>
		/// All cleanup happens in the Closing handler, so nothing is left to do here.
		/// </summary>
		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Both layouts are redone because the first status panel springs with the form width, and
		/// the progress bar takes its width from that panel.
		/// </summary>
		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			ResizeControls();
			InitProgressControls();
		}

		/// <summary>
		/// Each splitter move reruns the fixed layout of ResizeControls.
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

		#region UI States

		/// <summary>
		/// Stores the title prefix that UpdateStatusText puts in front of the percentage. The
		/// window caption itself is not changed here.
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
		/// Sets Value to val rather than adding to it, the same as DoStepTo. ProgressBar throws
		/// ArgumentOutOfRangeException for a value outside Minimum to Maximum.
		/// </summary>
		protected override void DoIncrement(int val)
		{
			this.progressBarEdit.Value = val;
			UpdateStatusText(val);
		}

		protected override void DoStepTo(int val)
		{
			this.progressBarEdit.Value = val;
			UpdateStatusText(val);
		}

		/// <summary>
		/// The progress controls are shown first, and then the range is set. The bar starts at the
		/// minimum.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			DoBegin();
			DoSetRange(minimum,maximum);
		}
		/// <summary>
		/// Shows the progress bar and its Cancel button in the status bar and disables the controls
		/// listed in ResetButtonStates.
		/// </summary>
		protected override void DoBegin()
		{
			this.progressBarEdit.Visible = true;
			this.xpButtonProgressCancel.Visible = true;
			ResetButtonStates(false);
		}

		protected override void DoSetRange(int minimum, int maximum)
		{
			this.progressBarEdit.Minimum = minimum;
			this.progressBarEdit.Maximum = maximum;
			// Resets the bar to the start so that a second fix does not begin from where the last
			// one ended.
			this.progressBarEdit.Value = minimum;				
		}

		/// <summary>
		/// Runs when a background fix ends. A non-null EditCommand is pushed onto the undo stack
		/// and its button is disabled, so each fix except sharpen can be applied only once until it
		/// is undone. Sharpen has no branch here, so its button stays enabled.
		/// </summary>
		protected override void DoEnd()
		{
			// The running flag is cleared first, so the Closing handler lets the form close again.
			// The title reset removes the percentage text.
			base.IsThreadRunning = false;
			this.progressBarEdit.Visible = false;
			this.xpButtonProgressCancel.Visible = false;
			this.Text = "One Click Fixes";

			if (base.EditCommand != null)
			{
				// The command goes onto the undo stack, which makes Undo, Ok and Revert available
				// through CheckUndoRedoStatus below.
				this.commandManager.ExecuteCommand(base.EditCommand);
				// SavedPage is refreshed from the edited AfterPage, so the next fix starts from
				// the result of this one and not from the page as it was before it.
				this.SavedPage = (GraphicPage)this.AfterPage.Clone();
				if (base.EditCommand is HSVStretchCommand)
				{
					this.xpButtonHSVStretch.Enabled = false;
				}
				else if (base.EditCommand is AutoContrastCommand)
				{
					this.xpButtonAutoContrast.Enabled = false;
				}
				else if (base.EditCommand is ColorEnhanceCommand)
				{
					this.xpButtonAutoColor.Enabled = false;
				}
				else if (base.EditCommand is NormalizeCommand)
				{
					this.xpButtonNormalize.Enabled = false;
				}
				else if (base.EditCommand is LevelCommand)
				{
					this.xpButtonAutoLevel.Enabled = false;
				}
			}

			// Re-enables every control disabled in DoBegin. CheckUndoRedoStatus then switches Ok,
			// Undo, Redo and Revert back off when the command stack does not allow them.
			ResetButtonStates(true);
			CheckUndoRedoStatus();
			// Only the two After panels are repainted, since they are the only viewers showing the
			// edited page.
			this.panelBAAfter.Invalidate(true);
			this.panelAfter.Invalidate(true);
		}

		protected override void DoPreviewEnd()
		{
		}

		protected override void UpdateStatusText(int count)
		{
			// Percent of the range covered, taking Value as if the range started at zero. With
			// Minimum 0 and Maximum 200, a Value of 50 shows "25% complete". If Minimum equals
			// Maximum the division throws a DivideByZeroException.
			this.Text = base.TitleRoot + String.Format(" - {0}% complete", this.progressBarEdit.Value*100/(this.progressBarEdit.Maximum-this.progressBarEdit.Minimum));
		}
		#endregion

		#region Events Handling

		/// <summary>
		/// SavedPage and AfterPage each get their own clone, so cmd.Page stays intact for a later
		/// redo of the same command.
		/// </summary>
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// Undo gives back the command that was undone. Its Page is taken as the state to
			// restore, and the fix's button is enabled again so that fix can be run once more.
			UndoableCommand cmd = (UndoableCommand)commandManager.Undo();
			if (cmd != null)
			{
				if (cmd is ColorEnhanceCommand)
				{
					this.xpButtonAutoColor.Enabled = true;
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				else if (cmd is HSVStretchCommand)
				{
					this.xpButtonHSVStretch.Enabled = true;
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				else if (cmd is NormalizeCommand)
				{
					this.xpButtonNormalize.Enabled = true;
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				else if (cmd is AutoContrastCommand)
				{
					this.xpButtonAutoContrast.Enabled = true;
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				else if (cmd is LevelCommand)
				{
					this.xpButtonAutoLevel.Enabled = true;
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				// The After view and SavedPage are always reset from the command's page.
				this.SavedPage = (GraphicPage)cmd.Page.Clone();
				this.AfterPage = (GraphicPage)cmd.Page.Clone();
				// Runs after Undo has moved the command, so the buttons reflect the new stack
				// state.
				CheckUndoRedoStatus();
				this.panelAfter.Invalidate(true);	
				this.panelBAAfter.Invalidate(true);	
			}
		}

		/// <summary>
		/// For a command of none of the listed types, only AfterPage is reset from the command's
		/// page, and SavedPage is left as it was.
		/// </summary>
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			// Redo mirrors undo: the fix's button is disabled again, because that fix is applied
			// once more.
			UndoableCommand cmd = (UndoableCommand)commandManager.Redo();
			if (cmd != null)
			{
				if (cmd is ColorEnhanceCommand)
				{
					this.xpButtonAutoColor.Enabled = false;
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				else if (cmd is HSVStretchCommand)
				{
					this.xpButtonHSVStretch.Enabled = false;
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				else if (cmd is NormalizeCommand)
				{
					this.xpButtonNormalize.Enabled = false;
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				else if (cmd is AutoContrastCommand)
				{
					this.xpButtonAutoContrast.Enabled = false;
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				else if (cmd is LevelCommand)
				{
					this.xpButtonAutoLevel.Enabled = false;
					this.SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				this.AfterPage = (GraphicPage)cmd.Page.Clone();
				CheckUndoRedoStatus();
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

		/// <summary>
		/// Setting SelectedIndex raises SelectedIndexChanged only when the index actually changes.
		/// The explicit ViewZoom call covers the case where Zoom Fit was already selected.
		/// </summary>
		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			comboBoxZoom.SelectedIndex = (int)ZoomLevel.ZoomFit;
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
		/// Selecting an object in one After viewer selects it in the other and puts that viewer
		/// into sizing and select mode. Deselection is not passed across.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected)
			{
				this.photoViewerAfter.SelectObject(e.GraphicObject);
				this.photoViewerAfter.MouseMode = MOUSE_MODE.Sizing;
				this.photoViewerAfter.DrawingTool = DrawingTool.Select;
				this.photoViewerAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected)
			{
				this.photoViewerBAAfter.SelectObject(e.GraphicObject);
				this.photoViewerBAAfter.MouseMode = MOUSE_MODE.Sizing;
				this.photoViewerBAAfter.DrawingTool = DrawingTool.Select;
				this.photoViewerBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// Both After viewers share the same page object, so the object has already moved in the
		/// other viewer. That viewer only needs its selection box recomputed and a repaint.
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
		/// Deletes the selection from the page shown in the After viewer. The Before &amp; After
		/// right-hand viewer shows the same page, so it is repainted too.
		/// </summary>
		private void xpButtonDelete_Click(object sender, System.EventArgs e)
		{
			GraphicPage page = this.photoViewerAfter.Page;
			page.DeleteSelection();
			this.photoViewerAfter.Invalidate(true);
			this.photoViewerBAAfter.Invalidate(true);	
		}

		#endregion

		// Show grid when true
		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			// The grid is shown only on the two After viewers, not on the Original or Before
			// views.
			bool bShow = this.checkBoxShowGrid.Checked;
			this.photoViewerAfter.ShowGrid = bShow;
			this.photoViewerBAAfter.ShowGrid = bShow;
			this.photoViewerAfter.Invalidate();
			this.photoViewerBAAfter.Invalidate();
		}
		/// <summary>
		/// Looks up the message text by resource id and places the balloon at the mouse pointer,
		/// converted to this form's client coordinates. Any failure is logged and no balloon
		/// appears.
		/// </summary>
		private void ShowMessageBox(string id)
		{
			try 
			{
				tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString(id);
				System.Drawing.Point MousePosition = new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y);
				MousePosition = this.PointToClient(MousePosition);
				tipBalloon.setBalloonPosition(this,MousePosition);	
				tipBalloon.Show();
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:ShowMessageBox - "+ex.ToString());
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
		/// The checkbox is visible only when a before image exists, so BeforePage is set whenever
		/// useOriginal becomes false here. Exceptions are swallowed, and the finally block always
		/// restores the cursor.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try 
			{
				this.Cursor = Cursors.WaitCursor;
				// Changing the base image throws away all edits and the undo history, and starts
				// again from the chosen image.
				this.useOriginal = this.checkBoxUseOriginal.Checked;
				// Switches the Before & After left-hand viewer to the newly chosen base image
				// before the After side is rebuilt from it.
				this.photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				this.RevertPhotoViewers();
				// Ok is enabled even though nothing is on the undo stack, so switching the base
				// image alone counts as a result.
				this.xpButtonOk.Enabled = true;

			} 
			catch (Exception)
			{
			} 
			finally
			{
				this.Cursor = Cursors.Default;
			}

		}

		private void xpButtonAutoContrast_Click(object sender, System.EventArgs e)
		{
			try 
			{
				lock (this)
				{
					if (this.contrastManager == null)
					{
						// Each manager is created lazily on the first click, with the form as its
						// progress host, and is reused for later clicks. All of them are disposed
						// in the Closing handler.
						this.contrastManager = new ContrastManager(this);
					}
					// The manager takes over from here. Progress and the finished command come
					// back through the DoBegin and DoEnd overrides.
					contrastManager.AutoContrast();
				}
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:xpButtonAutoContrast_Click - "+ex.ToString());
			}	
		}

		private void xpButtonAutoColor_Click(object sender, System.EventArgs e)
		{
			try 
			{
				lock (this)
				{
					if (this.colorEnanceManager == null)
					{
						this.colorEnanceManager = new ColorEnhanceManager(this);
					}
					colorEnanceManager.ColorEnhance();
				}
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:xpButtonAutoColor_Click - "+ex.ToString());
				// If the fix fails to start, its button is enabled again so the user can retry.
				this.xpButtonAutoColor.Enabled = true;
			}	

		}

		private void xpButtonNormalize_Click(object sender, System.EventArgs e)
		{
			try 
			{
				lock (this)
				{
					if (this.normalizeManager == null)
					{
						this.normalizeManager = new NormalizeManager(this);
					}
					normalizeManager.Normalize();
				}
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:xpButtonNormalize_Click - "+ex.ToString());
				this.xpButtonNormalize.Enabled = true;
			}	
		}

		private void xpButtonHSVStretch_Click(object sender, System.EventArgs e)
		{
			try 
			{
				lock (this)
				{
					if (this.hsvStretchManager == null)
					{
						this.hsvStretchManager = new HSVStrectchManager(this);
					}
					hsvStretchManager.HSVAutoStrecth();
				}
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:xpButtonHSVStretch_Click - "+ex.ToString());
				this.xpButtonHSVStretch.Enabled = true;
			}	
		}

		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			// Asks the progress base class to stop the running fix.
			AbortWork();
		}

		private void xpButtonAutoLevel_Click(object sender, System.EventArgs e)
		{
			try 
			{
				lock (this)
				{
					if (this.autoLevelManager == null)
					{
						this.autoLevelManager = new AutoLevelManager(this);
					}
					autoLevelManager.AutoLevel();
				}
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:xpButtonAutoLevel_Click - "+ex.ToString());
				this.xpButtonAutoLevel.Enabled = true;
			}	
		}

		private void xpButtonSharpen_Click(object sender, System.EventArgs e)
		{
			try 
			{
				lock (this)
				{
					if (this.unsharpMaskManager == null)
					{
						this.unsharpMaskManager = new UnsharpenMaskManager(this);
					}
					// Sharpen always uses fixed settings. The parameters are given to the form
					// through ImageParam before the manager runs.
					UnsharpMaskParam param = new UnsharpMaskParam();
					param.threshold = 0;
					param.amount=0.5;
					param.radius=5;
					// The parameters are set on every click, so each sharpen uses the same fixed
					// values.
					this.ImageParam = param;
					unsharpMaskManager.UnsharpMask();
				}
			} 
			catch (Exception ex)
			{
				LoggingError("PhotoAutoFixForm:xpButtonSharpen_Click - "+ex.ToString());
			}	
		}


		private void xpButtonHelp_Click(object sender, EventArgs e)
		{
			// The Help button builds help arguments at the current mouse position and goes through
			// the same handler as the form's own help request.
			PhotoAutoFixForm_HelpRequested(this, new HelpEventArgs(System.Windows.Forms.Control.MousePosition ));		
		}

		private void PhotoAutoFixForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Every help request from this form opens the one-click-fix help topic.
			Utils.OnHelpRequested(this,hlpevent,"ImageOneClickFix.htm");
		}
		#region Error Handling 
		// No UI will be raised by Error Handling module.
		private void LoggingError(string msg)
		{
			// Every error in this form is passed to the shared logging helper instead of being
			// shown to the user.
			Utils.LogginError(msg);
		}
		#endregion
	}
}
