/*
 * A clone-tool dialog for a photo. The constructor turns the original bitmap, and an optional
 * before bitmap, into GraphicPages whose layer 0 holds the image. It adds an active edit layer 1
 * and shows the pages in five PhotoViewers spread over four tabs. The two After viewers share one
 * page, so selection, moves and resizes in one are mirrored in the other. Apply hands the form to
 * a CloneManager, and the ProgressForm overrides show progress; DoEnd pushes base.EditCommand onto
 * the CommandManager, and undo and redo swap in clones of a command's page. When the form closes,
 * AfterPage is rasterized into the bitmap that Result returns, and every page and viewer is
 * disposed.
 */
namespace BrileTor.PhotoDialog
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Resources;
	using BrileTor.GraphicObjects;
	using BrileTor.ApplicationFramework;
	using BrileTor.ApplicationFramework.Documents;
	using BrileTor.ExtendedInterface;
	using BrileTor.GraphicTools;
	using BrileTor.FilterManager;
	using BrileTor.PhotoMessageBox;
	using BrileTor.SystemFramework;

	/// <summary>
	/// The form derives from ProgressForm and overrides its Do* callbacks, so a background clone
	/// run reports progress through the status bar built below.
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoCloneForm : ProgressForm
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
		/// Holds the undo and redo history of committed clone edits; its Undoable flag also decides
		/// whether Ok and Revert are enabled.
		/// </summary>
		private BrileTor.ApplicationFramework.Documents.CommandManager commandManager;
		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		private System.Windows.Forms.Panel panelReShape;
		private System.Windows.Forms.ComboBox comboBoxZoom;
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		/// <summary>
		/// Page built from the original bitmap; it is shown by photoViewerOriginal and is the reset
		/// source while useOriginal is true.
		/// </summary>
		private GraphicPage _originalPage;
		/// <summary>
		/// Page built from the before bitmap; it stays null when the constructor got no before
		/// bitmap.
		/// </summary>
		private GraphicPage _beforePage;
		/// <summary>
		/// Page being edited; the After and Before &amp; After viewers both draw this same
		/// instance.
		/// </summary>
		private GraphicPage _afterPage;
		/// <summary>
		/// Separate copy of the last committed state, refreshed after each finished run and on
		/// undo, redo and revert.
		/// </summary>
		private GraphicPage _savedPage;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox checkBoxShowGrid;
		/// <summary>
		/// Rotation in degrees applied to every viewer; it starts from the constructor's rot and
		/// RotatePhotoViewers advances it in 90 degree steps.
		/// </summary>
		private float rotation = 0.0f;
		/// <summary>
		/// Replaced by a new balloon on each ShowMessageBox call.
		/// </summary>
		private TipBalloon tipBalloon = null;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		private XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.GroupBox groupBoxRight;

		/// <summary>
		/// True when edits start from the original page and false when they start from the before
		/// page; the constructor and the Use Original check box set it.
		/// </summary>
		private bool useOriginal = true;
		/// <summary>
		/// Bitmap built from AfterPage when the form closes and returned by Result.
		/// </summary>
		private Bitmap newBitmap = null;
		private XPButton xpButtonApplyClone;
		/// <summary>
		/// Created on the first Apply and reused after that; PhotoEditForm_Closing disposes it.
		/// </summary>
		private CloneManager clManager = null;
		private System.Windows.Forms.LinkLabel linkLabelCloneSize;
		private System.Windows.Forms.RadioButton radioButtonFine;
		private System.Windows.Forms.RadioButton radioButtonExtraLarge;
		private System.Windows.Forms.RadioButton radioButtonLarge;
		private System.Windows.Forms.RadioButton radioButtonMedium;
		private System.Windows.Forms.RadioButton radioButtonSmall;
		private XPButton xpButtonHelp;
		private XPButton xpButtonStartClone;
	
		/// <summary>
		/// The steps run in a fixed order: useOriginal is set before InitTabPages reads it, and
		/// rotation is set before InitializePhotoViewers applies it to the viewers.
		/// </summary>
		public PhotoCloneForm(Bitmap original, Bitmap before, int rot)
		{
			InitializeComponent();
			
			// A before bitmap means earlier edits exist, so the user gets the choice to start
			// again from the original.
			if (before != null)
			{
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				// The check box starts unchecked and useOriginal is false here, so this assignment
				// changes nothing and raises no CheckedChanged; the revert handler therefore
				// cannot run before any page exists.
				checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				checkBoxUseOriginal.Visible = false;
				linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}
			
			// The tab set depends on useOriginal, so this call must come after the branch above.
			InitTabPages();
			ResizeControls();
			
			// The command manager must exist before the Load handler calls CheckUndoRedoStatus.
			commandManager = new CommandManager();
			rotation = rot;
			InitializePhotoViewers(original, before);

			// The progress bar and its cancel button are moved into the status bar and hidden
			// until a background run begins.
			xpButtonProgressCancel.Parent = statusBarEditForm;
			progressBarEdit.Parent = statusBarEditForm;
			xpButtonProgressCancel.Visible = false;
			progressBarEdit.Visible = false;
			// The progress controls are sized only after they have been moved into the status bar,
			// because their positions are taken from its panels.
			InitProgressControls();
		}

		/// <summary>
		/// Only the designer container is disposed here; pages, viewers and the clone manager are
		/// released in PhotoEditForm_Closing.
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

		#region Windows Form Designer Generated Code
		/// <summary>
		/// Designer-built layout: a bottom box with zoom, rotate, undo, redo, Ok and Cancel, a left
		/// tab control with one viewer per tab, and a right box with clone sizes and Start and
		/// Apply. It also wires every event handler used below.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoCloneForm));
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
			this.panelReShape = new System.Windows.Forms.Panel();
			this.xpButtonStartClone = new BrileTor.ExtendedInterface.XPButton();
			this.radioButtonSmall = new System.Windows.Forms.RadioButton();
			this.radioButtonMedium = new System.Windows.Forms.RadioButton();
			this.radioButtonLarge = new System.Windows.Forms.RadioButton();
			this.radioButtonExtraLarge = new System.Windows.Forms.RadioButton();
			this.radioButtonFine = new System.Windows.Forms.RadioButton();
			this.linkLabelCloneSize = new System.Windows.Forms.LinkLabel();
			this.xpButtonApplyClone = new BrileTor.ExtendedInterface.XPButton();
			this.checkBoxShowGrid = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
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
			this.panelReShape.SuspendLayout();
			this.groupBoxRight.SuspendLayout();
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
					this.xpButtonOk,
					this.xpButtonRedo,
					this.xpButtonUndo});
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
			this.xpButtonHelp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 13;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(312, 8);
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
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonProgressCancel.DialogResult = System.Windows.Forms.DialogResult.None;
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
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonRevert.DialogResult = System.Windows.Forms.DialogResult.None;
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
			this.xpButtonZoomFit.DialogResult = System.Windows.Forms.DialogResult.None;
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
			this.xpButtonRotate.DialogResult = System.Windows.Forms.DialogResult.None;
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
			this.xpButtonZoomOut.DialogResult = System.Windows.Forms.DialogResult.None;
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
			this.xpButtonZoomIn.DialogResult = System.Windows.Forms.DialogResult.None;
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
			this.xpButtonRedo.DialogResult = System.Windows.Forms.DialogResult.None;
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
			this.xpButtonUndo.DialogResult = System.Windows.Forms.DialogResult.None;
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
			this.groupBoxLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.tabControlEditPhoto});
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
			this.tabControlEditPhoto.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.tabPageOriginal,
																							  this.tabPageAfter,
																							  this.tabPageBefore,
																							  this.tabPageBeforeAfter});
			this.tabControlEditPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlEditPhoto.Location = new System.Drawing.Point(3, 16);
			this.tabControlEditPhoto.Name = "tabControlEditPhoto";
			this.tabControlEditPhoto.SelectedIndex = 0;
			this.tabControlEditPhoto.Size = new System.Drawing.Size(519, 584);
			this.tabControlEditPhoto.TabIndex = 0;
			// 
			// tabPageOriginal
			// 
			this.tabPageOriginal.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.panelOriginal});
			this.tabPageOriginal.Location = new System.Drawing.Point(4, 22);
			this.tabPageOriginal.Name = "tabPageOriginal";
			this.tabPageOriginal.Size = new System.Drawing.Size(511, 558);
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
			this.panelOriginal.Size = new System.Drawing.Size(511, 558);
			this.panelOriginal.TabIndex = 1;
			// 
			// photoViewerOriginal
			// 
			this.photoViewerOriginal.AspectRatio = 1F;
			this.photoViewerOriginal.AutoScroll = true;
			this.photoViewerOriginal.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectObject;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_MODE_UP;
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
			this.tabPageAfter.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.panelAfter});
			this.tabPageAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageAfter.Name = "tabPageAfter";
			this.tabPageAfter.Size = new System.Drawing.Size(511, 558);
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
			this.panelAfter.Size = new System.Drawing.Size(511, 558);
			this.panelAfter.TabIndex = 1;
			// 
			// photoViewerAfter
			// 
			this.photoViewerAfter.AspectRatio = 1F;
			this.photoViewerAfter.AutoScroll = true;
			this.photoViewerAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectObject;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_MODE_UP;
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
			this.tabPageBefore.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.panelBefore});
			this.tabPageBefore.Location = new System.Drawing.Point(4, 22);
			this.tabPageBefore.Name = "tabPageBefore";
			this.tabPageBefore.Size = new System.Drawing.Size(511, 558);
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
			this.panelBefore.Size = new System.Drawing.Size(511, 558);
			this.panelBefore.TabIndex = 0;
			// 
			// photoViewerBefore
			// 
			this.photoViewerBefore.AspectRatio = 1F;
			this.photoViewerBefore.AutoScroll = true;
			this.photoViewerBefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectObject;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_MODE_UP;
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
			this.tabPageBeforeAfter.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.groupBoxBeforeAfterRight,
																							 this.splitterBeforeAfter,
																							 this.groupBoxBeforeAfterLeft});
			this.tabPageBeforeAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageBeforeAfter.Name = "tabPageBeforeAfter";
			this.tabPageBeforeAfter.Size = new System.Drawing.Size(511, 558);
			this.tabPageBeforeAfter.TabIndex = 3;
			this.tabPageBeforeAfter.Text = "Before & After";
			// 
			// groupBoxBeforeAfterRight
			// 
			this.groupBoxBeforeAfterRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.panelBAAfter});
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
			this.panelBAAfter.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.photoViewerBAAfter});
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
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectObject;
			this.photoViewerBAAfter.KeepAspectRatio = false;
			this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_MODE_UP;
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
			this.groupBoxBeforeAfterLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.panelBABefore});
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
			this.panelBABefore.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.photoViewerBABefore});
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
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectObject;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_MODE_UP;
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
			// panelReShape
			// 
			this.panelReShape.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.xpButtonStartClone,
																					   this.radioButtonSmall,
																					   this.radioButtonMedium,
																					   this.radioButtonLarge,
																					   this.radioButtonExtraLarge,
																					   this.radioButtonFine,
																					   this.linkLabelCloneSize,
																					   this.xpButtonApplyClone,
																					   this.checkBoxShowGrid,
																					   this.label11,
																					   this.label9});
			this.panelReShape.Location = new System.Drawing.Point(16, 40);
			this.panelReShape.Name = "panelReShape";
			this.panelReShape.Size = new System.Drawing.Size(216, 352);
			this.panelReShape.TabIndex = 8;
			// 
			// xpButtonStartClone
			// 
			this.xpButtonStartClone.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonStartClone.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonStartClone.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonStartClone.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonStartClone.DialogResult = System.Windows.Forms.DialogResult.None;
			this.xpButtonStartClone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonStartClone.ImageIndex = 1;
			this.xpButtonStartClone.ImageList = this.imageListIcons;
			this.xpButtonStartClone.Location = new System.Drawing.Point(16, 312);
			this.xpButtonStartClone.Name = "xpButtonStartClone";
			this.xpButtonStartClone.Pressed = false;
			this.xpButtonStartClone.TabIndex = 25;
			this.xpButtonStartClone.Text = "&Start";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonStartClone, "Clone selected region with the selected texture");
			this.xpButtonStartClone.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonStartClone.Click += new System.EventHandler(this.xpButtonStartClone_Click);
			// 
			// radioButtonSmall
			// 
			this.radioButtonSmall.Location = new System.Drawing.Point(16, 76);
			this.radioButtonSmall.Name = "radioButtonSmall";
			this.radioButtonSmall.Size = new System.Drawing.Size(152, 24);
			this.radioButtonSmall.TabIndex = 24;
			this.radioButtonSmall.Text = "Small (35 pixels)";
			this.radioButtonSmall.CheckedChanged += new System.EventHandler(this.radioButtonSmall_CheckedChanged);
			// 
			// radioButtonMedium
			// 
			this.radioButtonMedium.Location = new System.Drawing.Point(16, 112);
			this.radioButtonMedium.Name = "radioButtonMedium";
			this.radioButtonMedium.Size = new System.Drawing.Size(152, 24);
			this.radioButtonMedium.TabIndex = 23;
			this.radioButtonMedium.Text = "Medium (45 pixels)";
			this.radioButtonMedium.CheckedChanged += new System.EventHandler(this.radioButtonMedium_CheckedChanged);
			// 
			// radioButtonLarge
			// 
			this.radioButtonLarge.Location = new System.Drawing.Point(16, 148);
			this.radioButtonLarge.Name = "radioButtonLarge";
			this.radioButtonLarge.Size = new System.Drawing.Size(152, 24);
			this.radioButtonLarge.TabIndex = 22;
			this.radioButtonLarge.Text = "Large (65 pixels)";
			this.radioButtonLarge.CheckedChanged += new System.EventHandler(this.radioButtonLarge_CheckedChanged);
			// 
			// radioButtonExtraLarge
			// 
			this.radioButtonExtraLarge.Location = new System.Drawing.Point(16, 184);
			this.radioButtonExtraLarge.Name = "radioButtonExtraLarge";
			this.radioButtonExtraLarge.Size = new System.Drawing.Size(152, 24);
			this.radioButtonExtraLarge.TabIndex = 21;
			this.radioButtonExtraLarge.Text = "Extra Large (100 pixels)";
			this.radioButtonExtraLarge.CheckedChanged += new System.EventHandler(this.radioButtonExtraLarge_CheckedChanged);
			// 
			// radioButtonFine
			// 
			this.radioButtonFine.Location = new System.Drawing.Point(16, 40);
			this.radioButtonFine.Name = "radioButtonFine";
			this.radioButtonFine.Size = new System.Drawing.Size(136, 24);
			this.radioButtonFine.TabIndex = 20;
			this.radioButtonFine.Text = "Fine (25 pixels)";
			this.radioButtonFine.CheckedChanged += new System.EventHandler(this.radioButtonFine_CheckedChanged);
			// 
			// linkLabelCloneSize
			// 
			this.linkLabelCloneSize.Location = new System.Drawing.Point(8, 16);
			this.linkLabelCloneSize.Name = "linkLabelCloneSize";
			this.linkLabelCloneSize.Size = new System.Drawing.Size(176, 16);
			this.linkLabelCloneSize.TabIndex = 19;
			this.linkLabelCloneSize.TabStop = true;
			this.linkLabelCloneSize.Text = "Clone Target Size";
			// 
			// xpButtonApplyClone
			// 
			this.xpButtonApplyClone.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonApplyClone.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonApplyClone.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonApplyClone.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonApplyClone.DialogResult = System.Windows.Forms.DialogResult.None;
			this.xpButtonApplyClone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonApplyClone.ImageIndex = 1;
			this.xpButtonApplyClone.ImageList = this.imageListIcons;
			this.xpButtonApplyClone.Location = new System.Drawing.Point(128, 312);
			this.xpButtonApplyClone.Name = "xpButtonApplyClone";
			this.xpButtonApplyClone.Pressed = false;
			this.xpButtonApplyClone.TabIndex = 18;
			this.xpButtonApplyClone.Text = "&Apply";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonApplyClone, "Clone selected region with the selected texture");
			this.xpButtonApplyClone.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonApplyClone.Click += new System.EventHandler(this.xpButtonApplyClone_Click);
			// 
			// checkBoxShowGrid
			// 
			this.checkBoxShowGrid.Location = new System.Drawing.Point(16, 256);
			this.checkBoxShowGrid.Name = "checkBoxShowGrid";
			this.checkBoxShowGrid.Size = new System.Drawing.Size(80, 24);
			this.checkBoxShowGrid.TabIndex = 17;
			this.checkBoxShowGrid.Text = "Show Grid";
			this.checkBoxShowGrid.CheckedChanged += new System.EventHandler(this.checkBoxShowGrid_CheckedChanged);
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
			this.label9.Location = new System.Drawing.Point(8, 232);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(192, 3);
			this.label9.TabIndex = 10;
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.panelReShape});
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
			this.groupBoxRight.TabIndex = 9;
			this.groupBoxRight.TabStop = false;
			// 
			// PhotoCloneForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(768, 686);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBoxLeft,
																		  this.splitterVertical,
																		  this.groupBoxRight,
																		  this.splitterHorizontal,
																		  this.groupBoxBottom});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "PhotoCloneForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Clone Tool";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoCloneForm_HelpRequested);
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
			this.panelReShape.ResumeLayout(false);
			this.groupBoxRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Holds null until the form closes without being cancelled; the closing handler then fills
		/// it with the rasterized AfterPage.
		/// </summary>
		public Bitmap Result
		{
			get
			{
				return this.newBitmap;
			}
			set
			{
				// Setting Result disposes the bitmap held before, so a caller keeping the old
				// bitmap must copy it first.
				if (this.newBitmap != null)
					this.newBitmap.Dispose();
				this.newBitmap = value;
			}
		}
		/// <summary>
		/// Overrides the ProgressForm property; DoEnd, undo, redo and revert replace it, and each
		/// replacement disposes the previous page.
		/// </summary>
		public override GraphicPage SavedPage
		{
			get
			{
				return this._savedPage;
			}
			set
			{
				// Each page setter disposes the page it replaces, so a page assigned here must not
				// also be held or disposed somewhere else.
				if (this._savedPage != null)
				{
					this._savedPage.Dispose();
				}
				this._savedPage = value;			
			}
		}
		/// <summary>
		/// Overrides the ProgressForm property; assigning it also hands the new page to both After
		/// viewers.
		/// </summary>
		public override GraphicPage AfterPage
		{
			get
			{
				return this._afterPage;
			}
			set
			{
				if (this._afterPage != null)
				{
					this._afterPage.Dispose();
				}
				this._afterPage = value;				
				// Both After viewers are given the same page, so an edit in one shows up in the
				// other.
				this.photoViewerAfter.SetPage(this._afterPage);
				this.photoViewerBAAfter.SetPage(this._afterPage);
			}
		}
		/// <summary>
		/// Unlike AfterPage, this setter does not update any viewer, so the caller must assign the
		/// viewer pages itself.
		/// </summary>
		public GraphicPage BeforePage
		{
			get
			{
				return this._beforePage;
			}
			set
			{
				if (this._beforePage != null)
				{
					this._beforePage.Dispose();
				}
				this._beforePage = value;			
			}
		}
		/// <summary>
		/// Setting a new page disposes the old one even while a viewer still shows it, so the
		/// viewer pages must be reassigned straight after.
		/// </summary>
		public GraphicPage OriginalPage
		{
			get
			{
				return this._originalPage;
			}
			set
			{
				if (this._originalPage != null)
				{
					this._originalPage.Dispose();
				}
				this._originalPage = value;			
			}
		}
		

		#region Private Methods
		/// <summary>
		/// Makes the progress bar fill the progress panel and match the status bar height; it runs
		/// again on every form resize so the controls follow the panel width.
		/// </summary>
		private void InitProgressControls()
		{
			this.progressBarEdit.Width = this.statusBarPanelProgress.Width;
			this.progressBarEdit.Height = this.statusBarEditForm.Height;
			this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
			this.progressBarEdit.Location = new Point(0, 0);
			// The cancel button sits just right of the progress panel, e.g. at x 3 + 656 = 659
			// with the designer widths.
			this.xpButtonProgressCancel.Location = new Point(this.statusBarEditForm.Location.X + this.statusBarPanelProgress.Width, 0);			
		}
		/// <summary>
		/// Builds every page from the two bitmaps and assigns them to the viewers; originalImage
		/// must not be null, and beforeImage is read only when useOriginal is false.
		/// </summary>
		private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
		{
			try
			{
				// Default display mode and rotation for the viewers
				this.photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerOriginal.Rotation = rotation;
				this.photoViewerBABefore.Rotation = rotation;
				this.photoViewerAfter.Rotation = rotation;
				this.photoViewerBAAfter.Rotation = rotation;							
			
				// The original photo becomes a page of its own size holding one inactive layer
				// with the image, so the image is always layer 0 of every page built from it.
				GraphicPage op = new GraphicPage(new RectangleF(new PointF(0,0), new SizeF(originalImage.Width, originalImage.Height)));
				// np is used only in the before-image branch; pg receives whichever page the
				// editable pages are cloned from.
				GraphicPage np, pg;
				
				GraphicImage oImage = new GraphicImage(originalImage);
				GraphicLayer oLayer = new GraphicLayer();		
				oLayer.IsActive = false;
				oLayer.AddObject(oImage);
				op.AddLayer(oLayer);
				// On this first call the setter has no earlier page to dispose.
				OriginalPage = op;

				this.photoViewerOriginal.Page = OriginalPage;

				// With useOriginal set, the Before & After view shows the original page and no
				// Before page is built, so BeforePage stays null in this mode.
				if (useOriginal)
				{
					this.photoViewerBABefore.Page = OriginalPage;
					// The editable page is a clone, so the extra layer added below never lands on
					// OriginalPage itself.
					pg = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					np = new GraphicPage(new RectangleF(new PointF(0,0), new SizeF(beforeImage.Width, beforeImage.Height)));					
						
					GraphicImage nImage = new GraphicImage(beforeImage);					
					GraphicLayer nLayer = new GraphicLayer();		
					nLayer.IsActive = false;
					nLayer.AddObject(nImage);
					np.AddLayer(nLayer);
					BeforePage = np;
				
					this.photoViewerBefore.Page = BeforePage;
					// The Before viewer is set up only in this branch, because its tab is added
					// only when useOriginal is false.
					this.photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
					this.photoViewerBefore.Rotation = rotation;
					this.photoViewerBABefore.Page = BeforePage;
		
					pg = (GraphicPage)BeforePage.Clone();
				}

				// Each editable page gets a second, active layer above the image and
				// ActiveLayerNumber 1 points at it, so clone edits land in layer 1 and never touch
				// layer 0.
				GraphicLayer layer = new GraphicLayer();
				layer.IsActive = true;
				pg.AddLayer(layer);
				pg.ActiveLayerNumber = 1;			
				// SavedPage and AfterPage start as separate clones of the same page, so the
				// viewers can edit AfterPage while SavedPage keeps the last committed state.
				SavedPage = pg;
				AfterPage = (GraphicPage)SavedPage.Clone();
			}
			catch(Exception ex)
			{
				// A failure here is only logged, so the dialog can open with null pages; later
				// code that clones OriginalPage or BeforePage then throws and logs again.
				LoggingError("PhotoCloneForm:InitializePhotoViewers - " + ex.ToString());
			}
		}		
		/// <summary>
		/// Resets editing to a clean copy of the current source page; the Revert button and the Use
		/// Original check box both call it, followed by StartCloneTool.
		/// </summary>
		private void RevertPhotoViewers()
		{
			try
			{
				GraphicPage an, sn;
				
				// The reset source follows useOriginal; with it false, BeforePage must exist,
				// which holds only when a before bitmap was passed to the constructor.
				if (useOriginal)
				{
					// Each setter owns and later disposes its page, so AfterPage and SavedPage
					// receive two separate clones and never share one instance.
					an = (GraphicPage)OriginalPage.Clone();
					sn = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					an = (GraphicPage)BeforePage.Clone();
					sn = (GraphicPage)BeforePage.Clone();
				}

				// Two separate extra layers are built because AfterPage and SavedPage must not
				// share a layer object; each setter disposes the page it replaces.
				GraphicLayer layer = new GraphicLayer();
				layer.IsActive = true;
				an.AddLayer(layer);
				an.ActiveLayerNumber = 1;

				GraphicLayer nLayer = new GraphicLayer();
				nLayer.IsActive = true;
				sn.AddLayer(nLayer);
				sn.ActiveLayerNumber = 1;

				SavedPage = sn;
				AfterPage = an;
				// Every viewer is put back to ZoomFit, although comboBoxZoom keeps whatever item
				// it showed.
				this.photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
				// After a revert there is nothing to undo, so Ok, Redo, Revert and Undo are
				// disabled until a new edit enables them.
				this.xpButtonOk.Enabled = false;
				this.xpButtonRedo.Enabled = false;
				this.xpButtonRevert.Enabled = false;
				this.xpButtonUndo.Enabled = false;
			
				// The undo history is cleared because its pages belong to the state just thrown
				// away.
				commandManager.Clear();
				RefreshActivePanels();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoCloneForm:RevertPhotoViewers - " + ex.ToString());
			}
		}		
		/// <summary>
		/// Every viewer is first put in Zoom mode, so the percentage cases only need to set
		/// ZoomFactor, while the first three cases replace the mode.
		/// </summary>
		private void ViewZoom()
		{
			try
			{
				this.photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				this.photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

				// The combo index is cast straight to ZoomLevel, so each item must sit at its enum
				// value; index -1, a typed entry, matches no case and leaves the viewers in plain
				// Zoom mode.
				switch((ZoomLevel)this.comboBoxZoom.SelectedIndex)
				{
					case (ZoomLevel.ZoomFit):
						this.photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
						this.photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
						this.photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
						this.photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
						this.photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
						break;
					case (ZoomLevel.ActualSize):
						this.photoViewerAfter.DisplayMode = DisplayMode.ActualSize;
						this.photoViewerBAAfter.DisplayMode = DisplayMode.ActualSize;
						this.photoViewerBABefore.DisplayMode = DisplayMode.ActualSize;
						this.photoViewerBefore.DisplayMode = DisplayMode.ActualSize;
						this.photoViewerOriginal.DisplayMode = DisplayMode.ActualSize;
						break;
					case (ZoomLevel.Stretch):
						this.photoViewerAfter.DisplayMode = DisplayMode.Stretch;
						this.photoViewerBAAfter.DisplayMode = DisplayMode.Stretch;
						this.photoViewerBABefore.DisplayMode = DisplayMode.Stretch;
						this.photoViewerBefore.DisplayMode = DisplayMode.Stretch;
						this.photoViewerOriginal.DisplayMode = DisplayMode.Stretch;
						break;
					case(ZoomLevel.Zoom_25):
						this.photoViewerAfter.ZoomFactor = 0.25F;
						this.photoViewerBAAfter.ZoomFactor = 0.25F;
						this.photoViewerBABefore.ZoomFactor = 0.25F;
						this.photoViewerBefore.ZoomFactor = 0.25F;			
						this.photoViewerOriginal.ZoomFactor = 0.25F;			
						break;
					case(ZoomLevel.Zoom_50):					
						this.photoViewerAfter.ZoomFactor = 0.50F;
						this.photoViewerBAAfter.ZoomFactor = 0.50F;
						this.photoViewerBABefore.ZoomFactor = 0.50F;
						this.photoViewerBefore.ZoomFactor = 0.50F;			
						this.photoViewerOriginal.ZoomFactor = 0.50F;			
						break;
					case(ZoomLevel.Zoom_100):					
						this.photoViewerAfter.ZoomFactor = 1.00F;
						this.photoViewerBAAfter.ZoomFactor = 1.00F;
						this.photoViewerBABefore.ZoomFactor = 1.00F;
						this.photoViewerBefore.ZoomFactor = 1.00F;			
						this.photoViewerOriginal.ZoomFactor = 1.00F;			
						break;
					case(ZoomLevel.Zoom_150):
						this.photoViewerAfter.ZoomFactor = 1.50F;
						this.photoViewerBAAfter.ZoomFactor = 1.50F;
						this.photoViewerBABefore.ZoomFactor = 1.50F;
						this.photoViewerBefore.ZoomFactor = 1.50F;			
						this.photoViewerOriginal.ZoomFactor = 1.50F;			
						break;
					case(ZoomLevel.Zoom_200):							
						this.photoViewerAfter.ZoomFactor = 2.00F;
						this.photoViewerBAAfter.ZoomFactor = 2.00F;
						this.photoViewerBABefore.ZoomFactor = 2.00F;
						this.photoViewerBefore.ZoomFactor = 2.00F;			
						this.photoViewerOriginal.ZoomFactor = 2.00F;			
						break;
					case(ZoomLevel.Zoom_300):
						this.photoViewerAfter.ZoomFactor = 3.00F;
						this.photoViewerBAAfter.ZoomFactor = 3.00F;
						this.photoViewerBABefore.ZoomFactor = 3.00F;
						this.photoViewerBefore.ZoomFactor = 3.00F;			
						this.photoViewerOriginal.ZoomFactor = 3.00F;			
						break;
					case(ZoomLevel.Zoom_500):
						this.photoViewerAfter.ZoomFactor = 5.00F;
						this.photoViewerBAAfter.ZoomFactor = 5.00F;
						this.photoViewerBABefore.ZoomFactor = 5.00F;
						this.photoViewerBefore.ZoomFactor = 5.00F;			
						this.photoViewerOriginal.ZoomFactor = 5.00F;			
						break;
					default:						
						break;
				}

				// Only the visible tab is redrawn; the other tabs pick up the new mode when they
				// are shown.
				RefreshActivePanels();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoCloneForm:ViewZoom - " + ex.ToString());
			}
		}		
		/// <summary>
		/// Each viewer keeps its own factor, so viewers whose factors differ stay apart by the same
		/// amount after a step.
		/// </summary>
		private void ZoomPhotoViewers(bool bZoomIn)
		{
			try
			{
				// Steps add or subtract 0.10 from each viewer's own factor, e.g. 1.00 becomes
				// 1.10; nothing here stops the factor from reaching zero or going below it.
				this.photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				this.photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

				// Any zoom step leaves fit and stretch modes, since Zoom mode was set above first.
				if (bZoomIn)
				{
					this.photoViewerAfter.ZoomFactor =  this.photoViewerAfter.ZoomFactor + 0.10F;
					this.photoViewerBAAfter.ZoomFactor =  this.photoViewerBAAfter.ZoomFactor + 0.10F;
					this.photoViewerBABefore.ZoomFactor =  this.photoViewerBABefore.ZoomFactor + 0.10F;
					this.photoViewerBefore.ZoomFactor =  this.photoViewerBefore.ZoomFactor + 0.10F;
					this.photoViewerOriginal.ZoomFactor =  this.photoViewerOriginal.ZoomFactor + 0.10F;
				}
				else
				{
					this.photoViewerAfter.ZoomFactor =  this.photoViewerAfter.ZoomFactor - 0.10F;
					this.photoViewerBAAfter.ZoomFactor =  this.photoViewerBAAfter.ZoomFactor - 0.10F;
					this.photoViewerBABefore.ZoomFactor =  this.photoViewerBABefore.ZoomFactor - 0.10F;
					this.photoViewerBefore.ZoomFactor =  this.photoViewerBefore.ZoomFactor - 0.10F;
					this.photoViewerOriginal.ZoomFactor =  this.photoViewerOriginal.ZoomFactor - 0.10F;
				}
					
				RefreshActivePanels();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoCloneForm:ZoomPhotoViewers - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Advances the shared rotation field rather than reading a viewer, so all viewers rotate
		/// in step from the constructor's starting angle.
		/// </summary>
		private void RotatePhotoViewers()
		{
			try
			{
				// Rotation turns 90 degrees clockwise and wraps at 360, e.g. 270 becomes 0; all
				// five viewers get the same value so the views stay aligned.
				this.rotation = this.rotation + 90.0F;
				this.rotation = this.rotation % 360.0F;

				this.photoViewerAfter.Rotation = this.rotation;
				this.photoViewerBAAfter.Rotation = this.rotation;
				this.photoViewerBABefore.Rotation = this.rotation;
				this.photoViewerBefore.Rotation = this.rotation;
				this.photoViewerOriginal.Rotation = this.rotation;							
				
				RefreshActivePanels();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoCloneForm:RotatePhotoViewers - " + ex.ToString());
			}
		}
		
		private void RefreshActivePanels()
		{
			// Only the visible tab is redrawn; other tabs repaint when they are selected.
			if(this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
			{
				// Invalidate(true) also invalidates child controls, so the panel and the
				// PhotoViewer inside the tab repaint.
				this.tabPageAfter.Invalidate(true);
			}
			else if(this.tabControlEditPhoto.SelectedTab == this.tabPageBefore)
			{
				this.tabPageBefore.Invalidate(true);
			}
			else if(this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
			{
				this.tabPageBeforeAfter.Invalidate(true);
			}
			else if(this.tabControlEditPhoto.SelectedTab == this.tabPageOriginal)
			{
				this.tabPageOriginal.Invalidate(true);
			}					
		}
		
		/// <summary>
		/// Invalidates the whole form and all its children while holding a lock on the form
		/// instance.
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
			catch(Exception ex)
			{
				LoggingError("PhotoCloneForm:UpdatePreviewPans - " + ex.ToString());
			}
		}

		/// <summary>
		/// Like the overload above, but limits the repaint to rect, given in the form's client
		/// coordinates.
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
			catch(Exception ex)
			{
				LoggingError("PhotoCloneForm:UpdatePreviewPans2 - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Rebuilds the tab list from useOriginal; the result is Original, then Before when it is
		/// needed, then After, then Before &amp; After.
		/// </summary>
		private void InitTabPages()
		{
			// Tabs are removed and added again so the Before tab appears only when a separate
			// before image exists, and Before & After opens as the first view.
			this.SuspendLayout();
			
			// Clear All
			this.tabControlEditPhoto.TabPages.Clear();

			// Add Original Page
			this.tabControlEditPhoto.TabPages.Add(this.tabPageOriginal);
			
			// Add Before Page If necessary
			if (!this.useOriginal) 
			{
				// Only added when a before bitmap was given, the only case where photoViewerBefore
				// gets a page.
				this.tabControlEditPhoto.TabPages.Add(this.tabPageBefore);
			}
			
			// Add After Page
			this.tabControlEditPhoto.TabPages.Add(this.tabPageAfter);
			
			// Add Before and After Page
			this.tabControlEditPhoto.TabPages.Add(this.tabPageBeforeAfter);

			// Select Before and After Page By Default
			this.tabControlEditPhoto.SelectedTab = this.tabPageBeforeAfter;

			// Balances the SuspendLayout at the start so the layout runs once, after all tabs are
			// in place.
			this.ResumeLayout();
		}

		/// <summary>
		/// Lays out the bottom buttons from the right edge and halves the Before &amp; After tab;
		/// the form's Resize and all three splitters call it.
		/// </summary>
		private void ResizeControls()
		{
			// The bottom box is fixed at 100 pixels high and the left box takes the rest of the
			// form height.
			int bbHeight = this.Height - 100;
			this.groupBoxBottom.Height = 100;
			this.groupBoxLeft.Height = bbHeight;
			
			// Every button is put at Cancel's height; with a bottom box 768 wide, Help goes to x
			// 658, Cancel to 558, Ok to 458, Redo to 358 and Undo to 258.
			int offset = this.xpButtonCancel.Location.Y;
			// Help Button
			this.xpButtonHelp.Location = new Point(this.groupBoxBottom.Width - 110, offset);

			// Cancel Button
			this.xpButtonCancel.Location = new Point(this.groupBoxBottom.Width - 165 - 30 - 15, offset);

			// Ok Button
			this.xpButtonOk.Location = new Point(this.groupBoxBottom.Width - 220 - 90, offset);

			// Redo Button
			this.xpButtonRedo.Location = new Point(this.groupBoxBottom.Width - 275 - 135, offset);

			// Undo Button
			this.xpButtonUndo.Location = new Point(this.groupBoxBottom.Width - 330 - 180, offset);

			// Both halves of the Before & After tab get the tab width minus the splitter, split
			// equally, e.g. (519 - 30) / 2 = 244.
			int tabPageWidth = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width) / 2;
			this.groupBoxBeforeAfterLeft.Width = tabPageWidth;
			this.groupBoxBeforeAfterRight.Width = tabPageWidth;
		}

		/// <summary>
		/// Enables Undo and Redo from the command manager's flags; with an empty history, as at
		/// Load, all four buttons end up disabled.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			this.xpButtonRedo.Enabled = this.commandManager.Redoable;
			this.xpButtonUndo.Enabled = this.commandManager.Undoable;
			// Ok and Revert follow Undoable, so the dialog can only be confirmed once at least one
			// edit is on the undo stack.
			this.xpButtonOk.Enabled = this.commandManager.Undoable;
			this.xpButtonRevert.Enabled = this.commandManager.Undoable;
		}

		/// <summary>
		/// DoBegin passes false and DoEnd passes true. The Start and Apply buttons are not in this
		/// list, so a run leaves them as they were.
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
			// During a background run these controls are disabled so the pages cannot be replaced
			// while the run works on them.
			this.checkBoxUseOriginal.Enabled = bEnable;		
			this.linkLabelUseOriginal.Enabled = bEnable;		
		}

		/// <summary>
		/// Reads all five radio buttons rather than the sender; for example, Large checked gives 65
		/// by 65, which matches the text on that radio button.
		/// </summary>
		private void SetCloneSize()
		{
			// Only one size radio button is checked at a time; if none of the first four is
			// checked, Extra Large at 100 by 100 is used.
			SizeF cloneSize;

			if(radioButtonFine.Checked)
			{
				cloneSize = new SizeF(25.0F, 25.0F);
			}
			else if(radioButtonSmall.Checked)
			{
				cloneSize = new SizeF(35.0F, 35.0F);
			}
			else if(radioButtonMedium.Checked)
			{
				cloneSize = new SizeF(45.0F, 45.0F);
			}
			else if(radioButtonLarge.Checked)
			{
				cloneSize = new SizeF(65.0F, 65.0F);
			}
			else
			{
				cloneSize = new SizeF(100.0F, 100.0F);
			}

			// Only the two After viewers get a clone size, as these are the only views where
			// cloning is done.
			this.photoViewerAfter.CloneSize = cloneSize;
			this.photoViewerBAAfter.CloneSize = cloneSize;
		}

		/// <summary>
		/// Sets the clone size and puts both After viewers into clone mode; Load, Start, Revert,
		/// Undo, Redo and the Use Original switch all call it.
		/// </summary>
		private void StartCloneTool()
		{
			SetCloneSize();
			this.photoViewerAfter.DrawingTool = DrawingTool.CloneTool;
			this.photoViewerBAAfter.DrawingTool = DrawingTool.CloneTool;			
			// Start and Apply swap enabled states, so exactly one of them is available while the
			// tool is idle or active.
			this.xpButtonStartClone.Enabled = false;
			this.xpButtonApplyClone.Enabled = true;
		}			
		#endregion
		
		#region Event Handlers
		/// <summary>
		/// Runs after the constructor has built the pages, so the viewers already have pages when
		/// the clone tool is set.
		/// </summary>
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			// Checking Small fires its handler and sets the clone size before the tool is started.
			this.radioButtonSmall.Checked = true;			
			// The history is empty at this point, so Ok, Revert, Undo and Redo all start disabled.
			this.CheckUndoRedoStatus();
			StartCloneTool();
		}
		
		/// <summary>
		/// Both the button layout and the progress controls depend on the form size, so both are
		/// recomputed.
		/// </summary>
		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			this.ResizeControls();
			this.InitProgressControls();
		}
		
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The result is built only when closing goes ahead, whether by Ok or Cancel, so Result
			// holds a bitmap after any close that is not cancelled.
			if(this.AfterPage != null && !e.Cancel)
			{
				// Layer 0 holds the base image, and its width, height and pixel format fix the
				// size and format of the returned bitmap.
				GraphicLayer layer = this.AfterPage.GetLayerAt(0);
				// The cast relies on layer 0 holding a GraphicImage as its first object, which is
				// how InitializePhotoViewers and RevertPhotoViewers build every page.
				GraphicImage oImage = (GraphicImage)layer.GetObjectAt(0);
				
				int w = oImage.Bitmap.Width;
				int h = oImage.Bitmap.Height;
				System.Drawing.Imaging.PixelFormat pf = oImage.Bitmap.PixelFormat;
				
				// The edit layer at index 1 is disposed and removed before rasterizing, so only
				// what has been merged into the page is drawn into the result.
				GraphicLayer nLayer = this.AfterPage.GetLayerAt(1);
				if (nLayer != null)
				{
					nLayer.Dispose();
					this.AfterPage.RemoveLayer(1);
				}	
				
				// This assigns the field directly, so an earlier Result bitmap is replaced without
				// being disposed.
				newBitmap = this.AfterPage.Rasterize(w, h, pf);
			}
		
			// All pages, managers and viewers are disposed here instead of in Dispose, so the form
			// must not be shown again after it closes.
			if(this._afterPage != null)
			{
				this._afterPage.Dispose();
				this._afterPage = null;
			}

			if(this._beforePage != null)
			{
				this._beforePage.Dispose();
				this._beforePage = null;
			}

			if(this._originalPage != null)
			{
				this._originalPage.Dispose();
				this._originalPage = null;
			}
			
			if(this._savedPage != null)
			{
				this._savedPage.Dispose();
				this._savedPage = null;
			}
			
			// The manager is disposed here but the field keeps its reference.
			if(this.commandManager != null)
			{
				this.commandManager.Dispose();
			}

			if(this.clManager != null)
			{
				this.clManager.Dispose();
			}

			// The viewers are disposed while closing and not when the form is disposed, so they
			// are released even if the caller keeps the form alive to read Result.
			this.photoViewerAfter.Dispose();
			this.photoViewerBAAfter.Dispose();
			this.photoViewerBABefore.Dispose();
			this.photoViewerBefore.Dispose();
			this.photoViewerOriginal.Dispose();
		}
				
		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// All three splitter handlers recompute the same layout through ResizeControls.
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
		/// The text becomes TitleRoot, which UpdateStatusText puts in front of the percent shown in
		/// the title.
		/// </summary>
		protected override void DoSetText(string text)
		{
			base.TitleRoot = text;
		}

		/// <summary>
		/// This dialog does not use the base class's request to show a document form.
		/// </summary>
		protected override void DoShowForm(object doc)
		{
			// do nothing
		}
		
		/// <summary>
		/// The dialog has no preview step, so this callback does nothing.
		/// </summary>
		protected override void DoShowPreview(object doc)
		{
			// do nothing
		}
		
		/// <summary>
		/// Despite its name, this sets an absolute value rather than adding one; a value outside
		/// the range given to DoSetRange makes ProgressBar.Value throw.
		/// </summary>
		protected override void DoIncrement(int val)
		{
			this.progressBarEdit.Value = val;
			this.UpdateStatusText(val);
		}
		
		/// <summary>
		/// Same as DoIncrement: the bar jumps to val and the title shows the new percent.
		/// </summary>
		protected override void DoStepTo(int val)
		{
			this.progressBarEdit.Value = val;			
			this.UpdateStatusText(val);
		}
		
		/// <summary>
		/// The controls are shown and the buttons disabled first, then the range is set and the bar
		/// is reset to the minimum.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			this.DoBegin();
			this.DoSetRange(minimum, maximum);
		}
		
		/// <summary>
		/// Shows the progress bar and its cancel button in the status bar and locks the dialog's
		/// buttons for the length of the run.
		/// </summary>
		protected override void DoBegin()
		{
			this.xpButtonProgressCancel.Visible = true;
			this.progressBarEdit.Visible = true;
			ResetButtonStates(false);
		}
		
		/// <summary>
		/// Value is reset to the minimum so a new run starts from an empty bar.
		/// </summary>
		protected override void DoSetRange(int minimum, int maximum)
		{
			this.progressBarEdit.Minimum = minimum;
			this.progressBarEdit.Maximum = maximum;
			this.progressBarEdit.Value = minimum;
		}
		
		protected override void DoEnd()
		{
			// DoEnd finishes a background clone: progress controls are hidden, and if the run
			// produced an EditCommand it goes onto the undo stack before the buttons are enabled
			// again.
			this.IsThreadRunning = false;			
			this.progressBarEdit.Visible = false;
			this.xpButtonProgressCancel.Visible = false;
			// Resetting the title removes the percent that UpdateStatusText added during the run.
			this.Text = "Clone Tool";

			if (base.EditCommand != null)
			{
				// Executing the command puts it on the undo stack, which makes Undoable true and
				// so enables Ok and Revert in CheckUndoRedoStatus below.
				this.commandManager.ExecuteCommand(base.EditCommand);
				// SavedPage is refreshed from the edited AfterPage so a later undo or revert
				// starts from this committed state.
				this.SavedPage = (GraphicPage)this.AfterPage.Clone();
			}
			ResetButtonStates(true);
			this.CheckUndoRedoStatus();		
			// Only the two panels that show AfterPage are redrawn, because only that page changes
			// during a run.
			this.panelBAAfter.Invalidate(true);		
			this.panelAfter.Invalidate(true);		
		}

		/// <summary>
		/// The dialog has no preview step, so nothing needs to happen when a preview ends.
		/// </summary>
		protected override void DoPreviewEnd()
		{
			// do nothing
		}

		/// <summary>
		/// The count argument is not read; the percent comes from the progress bar itself.
		/// </summary>
		protected override void UpdateStatusText(int count)
		{
			// The percent is the value times 100 over the range width, e.g. value 30 in 0 to 60
			// gives 50%; it assumes Minimum is 0 and divides by zero when Minimum equals Maximum.
			this.Text = base.TitleRoot + string.Format(" - {0}% complete", (this.progressBarEdit.Value * 100)/(this.progressBarEdit.Maximum - this.progressBarEdit.Minimum));
		}

		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// Undo returns the command whose page becomes the current state; both pages are cloned
			// from it so disposing them later leaves the command's own page intact.
			UndoableCommand command = (UndoableCommand)this.commandManager.Undo();	
			
			if(command != null)				
			{
				this.SavedPage = (GraphicPage)command.Page.Clone();
				this.AfterPage = (GraphicPage)command.Page.Clone();			
				CheckUndoRedoStatus();
				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
				// The clone tool is set again because replacing the pages does not keep the
				// viewers in clone mode.
				StartCloneTool();
			}
		}

		/// <summary>
		/// Mirrors the undo handler: the redone command's page is cloned twice so SavedPage and
		/// AfterPage each own a copy.
		/// </summary>
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			UndoableCommand command = (UndoableCommand)this.commandManager.Redo();		
					
			if(command != null)				
			{
				this.SavedPage = (GraphicPage)command.Page.Clone();
				this.AfterPage = (GraphicPage)command.Page.Clone();				
				CheckUndoRedoStatus();
				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
				StartCloneTool();
			}
		}
		
		/// <summary>
		/// Steps every viewer's zoom up by 0.10 through ZoomPhotoViewers.
		/// </summary>
		private void xpButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers(true);
		}

		/// <summary>
		/// Steps every viewer's zoom down by 0.10 through ZoomPhotoViewers.
		/// </summary>
		private void xpButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers(false);
		}

		/// <summary>
		/// Turns every viewer 90 degrees clockwise.
		/// </summary>
		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			RotatePhotoViewers();
		}

		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			// Index 0 is ZoomLevel.ZoomFit; the combo items must stay in the same order as the
			// ZoomLevel enum.
			this.comboBoxZoom.SelectedIndex = 0;
			ViewZoom();
		}

		/// <summary>
		/// Revert leaves the tool state undefined after the new pages are assigned, so the clone
		/// tool is started again straight after.
		/// </summary>
		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			RevertPhotoViewers();			
			StartCloneTool();
		}
				
		/// <summary>
		/// Every change of the zoom item, whether by the user or by the Fit button, is applied to
		/// all viewers through ViewZoom.
		/// </summary>
		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}
		
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if(e.Selected)
			{
				// A selection in one After viewer is copied to the other, so both views of the
				// edited page show the same object in move mode.
				this.photoViewerAfter.SelectObject(e.GraphicObject);
				this.photoViewerAfter.MouseMode = MOUSE_MODE.MOUSE_MODE_DOWN;
				this.photoViewerAfter.DrawingTool = DrawingTool.MoveObject;
				this.photoViewerAfter.Invalidate(true);
			}
		}
		
		/// <summary>
		/// Mirror of the handler above: a selection in the After tab is copied to the Before &amp;
		/// After viewer and puts it in move mode.
		/// </summary>
		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if(e.Selected)
			{
				this.photoViewerBAAfter.SelectObject(e.GraphicObject);
				this.photoViewerBAAfter.MouseMode = MOUSE_MODE.MOUSE_MODE_DOWN;
				this.photoViewerBAAfter.DrawingTool = DrawingTool.MoveObject;
				this.photoViewerBAAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			// After a move or resize in one After viewer, the other one rebuilds its selection
			// box, since both show the same page.
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate(true);
		}
		
		/// <summary>
		/// A resize is handled the same way as a move, by rebuilding the other After viewer's
		/// selection box.
		/// </summary>
		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate(true);
		}
		
		/// <summary>
		/// Mirror of the After handlers: a move in the Before &amp; After viewer refreshes the
		/// selection box of the After tab viewer.
		/// </summary>
		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate(true);
		}
		
		/// <summary>
		/// Mirror of photoViewerAfter_ObjectSizeChanged for a resize made in the Before &amp; After
		/// viewer.
		/// </summary>
		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate(true);
		}
		
		/// <summary>
		/// The grid is shown only on the two After viewers; the original and before views never
		/// show it.
		/// </summary>
		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			bool show = this.checkBoxShowGrid.Checked;
			this.photoViewerAfter.ShowGrid = show;
			this.photoViewerBAAfter.ShowGrid = show;
			this.photoViewerAfter.Invalidate();
			this.photoViewerBAAfter.Invalidate();
		}

		/// <summary>
		/// Shows the text stored under id in a balloon at the mouse position, turned into client
		/// coordinates of this form; any failure is logged and no balloon appears.
		/// </summary>
		private void ShowMessageBox(string id)
		{
			try
			{
				this.tipBalloon = new TipBalloon();
				this.tipBalloon.Message = StringManager.GetString(id);			
				Point pt = this.PointToClient(new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y));
				this.tipBalloon.setBalloonPosition(this, pt);				
				this.tipBalloon.Show();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoCloneForm:ShowMessageBox - " + ex.ToString());
			}
		}

		/// <summary>
		/// Each of these link handlers shows the balloon text stored under its own string id.
		/// </summary>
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

		/// <summary>
		/// Explains the Use Original option in a balloon without changing the check box.
		/// </summary>
		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_USEORIGINAL");
		}
		
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Switching the source throws away all edits and the undo history; Ok is enabled
				// afterwards so the switch can be confirmed without a further edit.
				useOriginal = this.checkBoxUseOriginal.Checked;
				// The Before & After viewer switches to the newly chosen source; BeforePage exists
				// only when a before bitmap was given, which is also the only case where this
				// check box is visible.
				photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				RevertPhotoViewers();			
				StartCloneTool();				
				this.xpButtonOk.Enabled = true;				
			}
			catch(Exception)
			{
			}
			finally
			{
				// The wait cursor is cleared even when the switch throws, since the catch block
				// above ignores the exception.
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Passes the cancel request to the ProgressForm base; the progress controls are hidden
		/// later by DoEnd.
		/// </summary>
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			base.AbortWork();			
		}
		
		private void xpButtonApplyClone_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock (this)
				{
					// The CloneManager is made on first Apply and reused afterwards; the form
					// disposes it when it closes.
					if(this.clManager == null)
					{
						this.clManager = new CloneManager(this);
					}
					// The CloneManager receives the form itself, so the run works on this form's
					// pages and reports back through the Do* overrides.
					this.clManager.Clone();
					this.xpButtonStartClone.Enabled = true;
					this.xpButtonApplyClone.Enabled = false;					
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoCloneForm:xpButtonApplyClone_Click - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Sets the clone size and tool again, which swaps Start off and Apply on for the next
		/// region.
		/// </summary>
		private void xpButtonStartClone_Click(object sender, System.EventArgs e)
		{
			StartCloneTool();
		}
		
		/// <summary>
		/// Every radio handler calls the same SetCloneSize, which reads all the buttons, so it does
		/// not matter which handler fires.
		/// </summary>
		private void radioButtonFine_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCloneSize();
		}

		private void radioButtonSmall_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCloneSize();
		}

		private void radioButtonMedium_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCloneSize();
		}

		private void radioButtonLarge_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCloneSize();
		}

		private void radioButtonExtraLarge_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCloneSize();
		}

		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			// The Help button goes through the same handler as F1, using the current mouse
			// position.
			PhotoCloneForm_HelpRequested(this, new HelpEventArgs(Control.MousePosition));
		}

		/// <summary>
		/// Opens the help topic for this tool through Utils, for both F1 and the Help button.
		/// </summary>
		private void PhotoCloneForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Utils.OnHelpRequested(this, hlpevent, "ImageCloneTool.htm");
		}

		#endregion

		#region Error Logging
		/// <summary>
		/// Every catch block in this form reports through this method, with the method name as
		/// prefix.
		/// </summary>
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
		#endregion

		/// <summary>
		/// Each value equals the index of its item in comboBoxZoom; for example, index 3 is the
		/// item 25% and casts to Zoom_25, which ViewZoom turns into a factor of 0.25.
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
