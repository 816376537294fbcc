/*
 * Runs a dialog that despeckles a photo and lets the user compare the result with its source. The
 * constructor wraps the original bitmap, and an optional already-edited one, into GraphicPage
 * objects shown by five PhotoViewer controls. SavedPage and AfterPage are clones of the chosen
 * source with an extra active layer, and both After viewers display AfterPage. The Despeckle
 * button hands parameters read from the side panel to a DespeckleManager created on first use. The
 * ProgressForm overrides drive the status-bar progress bar and, in DoEnd, record the edit with the
 * CommandManager for undo and redo. On closing, the image in layer 0 of AfterPage is cloned into
 * Result before every page is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;


using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.FilterManager;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.PhotoMessageBox; 
using BrileTor.SystemFramework;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Form that applies the despeckle filter to a photo.
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoDespeckleForm : ProgressForm
	{
		#region Private members

		private GroupBox			groupBoxBottom;
		private GroupBox			groupBoxLeft;
		private TabControl			tabControlEditPhoto;
		private TabPage				tabPageOriginal;
		private TabPage				tabPageBefore;
		private TabPage				tabPageAfter;
		private TabPage				tabPageBeforeAfter;
		private ImageList			imageListIcons;
		private Splitter			splitterHorizontal;
		private Splitter			splitterVertical;
		private BrileTor.ExtendedInterface.XPButton	xpButtonZoomIn;
		private BrileTor.ExtendedInterface.XPButton	xpButtonZoomOut;
		private BrileTor.ExtendedInterface.XPButton	xpButtonRotate;
		private GroupBox			groupBoxBeforeAfterLeft;
		private GroupBox			groupBoxBeforeAfterRight;
		private System.Windows.Forms.Panel panelBAAfter;
		private System.Windows.Forms.Panel panelBABefore;
		private System.Windows.Forms.Panel panelBefore;
		private System.Windows.Forms.Panel panelAfter;
		private System.Windows.Forms.Panel panelOriginal;
		private System.ComponentModel.IContainer components;
		private BrileTor.ExtendedInterface.XPButton	xpButtonZoomFit;
		private BrileTor.ExtendedInterface.XPButton	xpButtonRedo;
		private BrileTor.ExtendedInterface.XPButton	xpButtonUndo;
		private BrileTor.ExtendedInterface.XPButton	xpButtonRevert;
		private ToolTip	toolTipPhotoEdit;
		private Splitter splitterBeforeAfter;
		private CommandManager commandManager;
		private ColorDialog colorDialogPhotoEdit;
		private ComboBox comboBoxZoom;
		/// <summary>
		/// Angle in degrees applied to every viewer; seeded from the constructor's rot argument,
		/// then advanced by 90 and reduced modulo 360 by RotatePhotoViewers.
		/// </summary>
		private float rotation				= 0;
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		/// <summary>
		/// The page setters below dispose the page they replace, so each of these fields owns its
		/// page and is only ever given a freshly built page or a clone.
		/// </summary>
		GraphicPage			_originalPage;
		GraphicPage			_beforePage;
		GraphicPage			_afterPage;
		/// <summary>
		/// A clone of the source plus an active empty layer; replaced by a copy of AfterPage after
		/// each completed command and by the command's page on undo or redo of a DespeckleCommand.
		/// </summary>
		GraphicPage			_savedPage;
		private TipBalloon	tipBalloon			= null;
		private CheckBox checkBoxUseOriginal;
		private LinkLabel linkLabelUseOriginal;
		/// <summary>
		/// True when the original image is the source of the edit; false only when a before bitmap
		/// was passed and the Use Original box is unchecked.
		/// </summary>
		private bool		useOriginal			= true;
		private BrileTor.ExtendedInterface.XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private CheckBox checkBoxRecursive;
		private CheckBox checkBoxAdaptive;
		private NumericUpDown numericUpDownBlackLevel;
		private NumericUpDown numericUpDownWhiteLevel;
		private NumericUpDown numericUpDownRadius;
		private LinkLabel linkLabel4;
		private LinkLabel linkLabelBlacklevel;
		private LinkLabel linkLabelWhiteLevel;
		private BrileTor.ExtendedInterface.XPButton xpButtonDespeckle;
		private GroupBox groupBoxRight;
		/// <summary>
		/// Bitmap handed back through Result; the Closing handler fills it with a clone so it
		/// outlives the pages disposed there.
		/// </summary>
		private System.Drawing.Bitmap		newBitmap			= null;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private BrileTor.ExtendedInterface.XPButton xpButtonHelp;
		private CheckBox checkBoxShowGrid;


		/// <summary>
		/// Created on the first Despeckle click, reused for later clicks and disposed in the
		/// Closing handler.
		/// </summary>
		private DespeckleManager despeckleManager       = null;

		#endregion

		#region Constructors and dispose
		public PhotoDespeckleForm(Bitmap original, Bitmap before, int rot)
		{
			#region Windows Form Designer

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();	

			#region BeforeAfter controls

			// A non-null before bitmap means the user may choose between it and the original.
			// useOriginal must be settled here, because InitTabPages and InitializePhotoViewers
			// both read it.
			if (null != before)
			{
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				checkBoxUseOriginal.Visible = false;
				linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}


			#endregion


			InitTabPages();
			ResizeControls();

			//Instantiate new Edit manger
			commandManager  = new CommandManager();
			// rotation must be set before InitializePhotoViewers, which applies it to every
			// viewer.
			rotation        = rot;

			//calls the methods and properties related to the Photoviewer Controls
			InitializePhotoViewers(original, before);

			//progress controls for filters implemented here
			xpButtonProgressCancel.Parent   = statusBarEditForm;
			// Parenting these to the status bar makes their coordinates relative to it, which
			// InitProgressControls relies on; both stay hidden until DoBegin.
			progressBarEdit.Parent          = statusBarEditForm;
			xpButtonProgressCancel.Visible  = false;
			progressBarEdit.Visible         = false;
			InitProgressControls(); 

			// Re-applies the designer's numeric defaults and also checks Adaptive, which the
			// designer leaves unchecked.
			InitImageParameters();

			#endregion
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns the image list and the tooltip created in
			// InitializeComponent.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoDespeckleForm));
            this.components = new System.ComponentModel.Container();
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
            this.checkBoxRecursive = new System.Windows.Forms.CheckBox();
            this.checkBoxAdaptive = new System.Windows.Forms.CheckBox();
            this.numericUpDownBlackLevel = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownWhiteLevel = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRadius = new System.Windows.Forms.NumericUpDown();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.linkLabelBlacklevel = new System.Windows.Forms.LinkLabel();
            this.linkLabelWhiteLevel = new System.Windows.Forms.LinkLabel();
            this.xpButtonDespeckle = new BrileTor.ExtendedInterface.XPButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRadius)).BeginInit();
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
            this.xpButtonHelp.Location = new System.Drawing.Point(296, 8);
            this.xpButtonHelp.Name = "xpButtonHelp";
            this.xpButtonHelp.Pressed = false;
            this.xpButtonHelp.TabIndex = 44;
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
            this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
            this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
            this.xpButtonZoomFit.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
            this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
            this.xpButtonZoomOut.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
            this.xpButtonZoomIn.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
            this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
            this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
            this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
            this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selector;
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
            this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selector;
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
            this.photoViewerAfter.ZoomFactor = 1F;
            this.photoViewerAfter.SelectedObjectChanged += new BrileTor.SelectChangedHandler(this.photoViewerAfter_SelectedObjectChanged);
            this.photoViewerAfter.ObjectSizeChanged += new BrileTor.ResizedEventHandler(this.photoViewerAfter_ObjectSizeChanged);
            this.photoViewerAfter.ObjectPositionChanged += new BrileTor.MovedEventHandler(this.photoViewerAfter_ObjectPositionChanged);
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
            this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selector;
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
            this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selector;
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
            this.photoViewerBAAfter.ZoomFactor = 1F;
            this.photoViewerBAAfter.SelectedObjectChanged += new BrileTor.SelectChangedHandler(this.photoViewerBAAfter_SelectedObjectChanged);
            this.photoViewerBAAfter.ObjectSizeChanged += new BrileTor.ResizedEventHandler(this.photoViewerBAAfter_ObjectSizeChanged);
            this.photoViewerBAAfter.ObjectPositionChanged += new BrileTor.MovedEventHandler(this.photoViewerBAAfter_ObjectPositionChanged);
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
            this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selector;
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
            // checkBoxRecursive
            // 
            this.checkBoxRecursive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxRecursive.Location = new System.Drawing.Point(144, 208);
            this.checkBoxRecursive.Name = "checkBoxRecursive";
            this.checkBoxRecursive.Size = new System.Drawing.Size(80, 24);
            this.checkBoxRecursive.TabIndex = 30;
            this.checkBoxRecursive.Text = "Recursive";
            // 
            // checkBoxAdaptive
            // 
            this.checkBoxAdaptive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAdaptive.Location = new System.Drawing.Point(48, 208);
            this.checkBoxAdaptive.Name = "checkBoxAdaptive";
            this.checkBoxAdaptive.Size = new System.Drawing.Size(72, 24);
            this.checkBoxAdaptive.TabIndex = 29;
            this.checkBoxAdaptive.Text = "Adaptive";
            // 
            // numericUpDownBlackLevel
            // 
            this.numericUpDownBlackLevel.Location = new System.Drawing.Point(144, 128);
            this.numericUpDownBlackLevel.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownBlackLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numericUpDownBlackLevel.Name = "numericUpDownBlackLevel";
            this.numericUpDownBlackLevel.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownBlackLevel.TabIndex = 28;
            this.numericUpDownBlackLevel.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // numericUpDownWhiteLevel
            // 
            this.numericUpDownWhiteLevel.Location = new System.Drawing.Point(144, 168);
            this.numericUpDownWhiteLevel.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numericUpDownWhiteLevel.Name = "numericUpDownWhiteLevel";
            this.numericUpDownWhiteLevel.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownWhiteLevel.TabIndex = 27;
            this.numericUpDownWhiteLevel.Value = new decimal(new int[] {
            248,
            0,
            0,
            0});
            // 
            // numericUpDownRadius
            // 
            this.numericUpDownRadius.Location = new System.Drawing.Point(144, 88);
            this.numericUpDownRadius.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownRadius.Name = "numericUpDownRadius";
            this.numericUpDownRadius.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownRadius.TabIndex = 26;
            this.numericUpDownRadius.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // linkLabel4
            // 
            this.linkLabel4.Location = new System.Drawing.Point(56, 88);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(48, 23);
            this.linkLabel4.TabIndex = 7;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "Radius:";
            this.linkLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // linkLabelBlacklevel
            // 
            this.linkLabelBlacklevel.Location = new System.Drawing.Point(40, 128);
            this.linkLabelBlacklevel.Name = "linkLabelBlacklevel";
            this.linkLabelBlacklevel.Size = new System.Drawing.Size(64, 23);
            this.linkLabelBlacklevel.TabIndex = 9;
            this.linkLabelBlacklevel.TabStop = true;
            this.linkLabelBlacklevel.Text = "Black level:";
            this.linkLabelBlacklevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // linkLabelWhiteLevel
            // 
            this.linkLabelWhiteLevel.Location = new System.Drawing.Point(40, 168);
            this.linkLabelWhiteLevel.Name = "linkLabelWhiteLevel";
            this.linkLabelWhiteLevel.Size = new System.Drawing.Size(64, 23);
            this.linkLabelWhiteLevel.TabIndex = 11;
            this.linkLabelWhiteLevel.TabStop = true;
            this.linkLabelWhiteLevel.Text = "White level:";
            this.linkLabelWhiteLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // xpButtonDespeckle
            // 
            this.xpButtonDespeckle.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonDespeckle.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonDespeckle.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonDespeckle.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonDespeckle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonDespeckle.ImageIndex = 3;
            this.xpButtonDespeckle.ImageList = this.imageListIcons;
            this.xpButtonDespeckle.Location = new System.Drawing.Point(112, 272);
            this.xpButtonDespeckle.Name = "xpButtonDespeckle";
            this.xpButtonDespeckle.Pressed = false;
            this.xpButtonDespeckle.Size = new System.Drawing.Size(96, 23);
            this.xpButtonDespeckle.TabIndex = 25;
            this.xpButtonDespeckle.Text = "&Despeckle";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonDespeckle, "Start adding shadow to the photo");
            this.xpButtonDespeckle.Type = BrileTor.ExtendedInterface.ButtonType.Push;
            this.xpButtonDespeckle.Click += new System.EventHandler(this.xpButtonDespeckle_Click);
            // 
            // checkBoxShowGrid
            // 
            this.checkBoxShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxShowGrid.Location = new System.Drawing.Point(56, 328);
            this.checkBoxShowGrid.Name = "checkBoxShowGrid";
            this.checkBoxShowGrid.Size = new System.Drawing.Size(80, 24);
            this.checkBoxShowGrid.TabIndex = 42;
            this.checkBoxShowGrid.Text = "Show Grid";
            this.checkBoxShowGrid.CheckedChanged += new System.EventHandler(this.checkBoxShowGrid_CheckedChanged);
            // 
            // groupBoxRight
            // 
            this.groupBoxRight.Controls.Add(this.linkLabelWhiteLevel);
            this.groupBoxRight.Controls.Add(this.xpButtonDespeckle);
            this.groupBoxRight.Controls.Add(this.checkBoxShowGrid);
            this.groupBoxRight.Controls.Add(this.checkBoxRecursive);
            this.groupBoxRight.Controls.Add(this.checkBoxAdaptive);
            this.groupBoxRight.Controls.Add(this.numericUpDownBlackLevel);
            this.groupBoxRight.Controls.Add(this.numericUpDownWhiteLevel);
            this.groupBoxRight.Controls.Add(this.numericUpDownRadius);
            this.groupBoxRight.Controls.Add(this.linkLabel4);
            this.groupBoxRight.Controls.Add(this.linkLabelBlacklevel);
            this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
            this.groupBoxRight.TabIndex = 9;
            this.groupBoxRight.TabStop = false;
            // 
            // PhotoDespeckleForm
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
            this.Name = "PhotoDespeckleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Despeckle";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
            this.Load += new System.EventHandler(this.PhotoEditForm_Load);
            this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoDespeckleForm_HelpRequested);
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
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRadius)).EndInit();
            this.groupBoxRight.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion	

		#region Properties
		public Bitmap Result
		{
			get
			{
				return newBitmap;
			}
			// Disposes the bitmap being replaced before storing the new one, so the setter takes
			// ownership of whatever is assigned.
			set
			{
				if (null != newBitmap)
				{
					newBitmap.Dispose();
				}

				newBitmap = value;
			}
		}

		//Properties to dispose of
		public override GraphicPage SavedPage
		{
			get
			{
				return _savedPage;
			}
			set
			{
				if (null != _savedPage)
				{
					_savedPage.Dispose();
				}

				_savedPage = value;
			}
		}
		public override GraphicPage AfterPage
		{
			get
			{
				return _afterPage;
			}
			// Besides disposing the old page, hands the new one to both After viewers so they show
			// the same object; the selection-sync handlers below depend on this shared page.
			set
			{
				if (null != _afterPage)
				{
					_afterPage.Dispose();
				}

				_afterPage = value;
				photoViewerAfter.SetPage(_afterPage);
				photoViewerBAAfter.SetPage(_afterPage);
			}
		}
		public GraphicPage BeforePage
		{
			get
			{
				return _beforePage;
			}
			set
			{
				if (null != _beforePage)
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
				if (null != _originalPage)
				{
					_originalPage.Dispose();
				}

				_originalPage = value;
			}
		}
		#endregion

		#region Private functions

		private void InitImageParameters()
		{
			checkBoxAdaptive.Checked = true;
			numericUpDownBlackLevel.Value = 7; 
			numericUpDownRadius.Value = 3; 
			numericUpDownWhiteLevel.Value = 248; 
		}

		/// <summary>
		/// Copies the side-panel settings into a DespeckleParms, truncating each decimal control
		/// value to int. On any exception it logs and returns null, and that null is passed to
		/// Despeckle as is by the click handler.
		/// </summary>
		private DespeckleParms BuildDespeckleParms()
		{
			try
			{
				DespeckleParms despeckleParms = new DespeckleParms();
				despeckleParms.BlackLevel = (int)numericUpDownBlackLevel.Value;
				despeckleParms.Adaptive = checkBoxAdaptive.Checked;
				despeckleParms.Recursive = checkBoxRecursive.Checked;
				despeckleParms.Radius = (int)numericUpDownRadius.Value;
				despeckleParms.WhiteLevel = (int)numericUpDownWhiteLevel.Value;
				return despeckleParms;
			}
			catch(Exception error)
			{
				LoggingError("PhotoDespeckleForm:BuildDespeckleParms - " + error.ToString());
			}
			return null;
		}

		/// <summary>
		/// Sizes the progress bar to the spring panel and places the cancel button right after it,
		/// in status-bar coordinates. With the designer values, status bar X 3 plus panel width 656
		/// puts the button at X 659.
		/// </summary>
		private void InitProgressControls()
		{
			progressBarEdit.Width = statusBarPanelProgress.Width;
			progressBarEdit.Height = statusBarEditForm.Height;
			xpButtonProgressCancel.Height = statusBarEditForm.Height;
			progressBarEdit.Location = new System.Drawing.Point(0, 0);
			xpButtonProgressCancel.Location = new System.Drawing.Point(statusBarEditForm.Location.X + statusBarPanelProgress.Width, 0);
		}

		/// <summary>
		/// Builds OriginalPage from the original bitmap and, when a before bitmap is in use,
		/// BeforePage too. SavedPage is then derived from whichever is the source, and AfterPage is
		/// a clone of SavedPage.
		/// </summary>
		private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
		{
			try
			{

				//set display modes
				photoViewerOriginal.DisplayMode = DisplayMode.Fit;
				photoViewerBABefore.DisplayMode = DisplayMode.Fit;
				photoViewerAfter.DisplayMode = DisplayMode.Fit;
				photoViewerBAAfter.DisplayMode = DisplayMode.Fit;

				//set rotations
				photoViewerOriginal.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;

				//Create original page
				GraphicPage originalPage =
					new GraphicPage(new RectangleF(new PointF(0F, 0F),
					new SizeF(originalImage.Width, originalImage.Height)));
				GraphicImage graphicObject =
					new GraphicImage(originalImage);
				GraphicLayer layer = new GraphicLayer();
				// Layer 0 holds the image and is left inactive; the Closing handler reads the
				// result from layer 0, object 0, so this layout has to be kept.
				layer.IsActive = false;
				layer.AddObject(graphicObject);
				originalPage.AddLayer(layer);
				OriginalPage = originalPage;
				photoViewerOriginal.Page = OriginalPage;

				GraphicPage savedPage;
				//Create before page, if exists
				if (useOriginal)
				{
					// Without a before bitmap, the left Before & After pane reuses OriginalPage
					// itself. The Before tab is not added in this case, so photoViewerBefore gets
					// no page.
					photoViewerBABefore.Page = OriginalPage;
					savedPage = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					GraphicPage beforePage =
						new GraphicPage(new RectangleF(new PointF(0F, 0F),
						new SizeF(beforeImage.Width, beforeImage.Height)));
					graphicObject =
						new GraphicImage(beforeImage);
					layer = new GraphicLayer();
					layer.IsActive = false;
					layer.AddObject(graphicObject);
					beforePage.AddLayer(layer);
					BeforePage = beforePage;
					photoViewerBefore.Page = BeforePage;
					photoViewerBefore.DisplayMode = DisplayMode.Fit;
					photoViewerBefore.Rotation = rotation;
					photoViewerBABefore.Page = BeforePage;
					savedPage = (GraphicPage)BeforePage.Clone();
				}

				//create after page

				layer = new GraphicLayer();
				layer.IsActive = true;
				savedPage.AddLayer(layer);
				// Index 1 selects the layer just added, since index 0 is the image layer.
				savedPage.ActiveLayerNumber = 1;
				SavedPage = savedPage;

				// Because AfterPage is a clone, changes shown in the After viewers leave SavedPage
				// untouched.
				AfterPage = (GraphicPage)SavedPage.Clone();
			}
			catch(Exception error)
			{
				// A failure partway leaves whatever pages were already assigned, and the form
				// carries on without rethrowing.
				LoggingError("PhotoDespeckleForm:InitializePhotoViewers - " + error.ToString());
			}
		}

		/// <summary>
		/// Discards all edits by rebuilding SavedPage and AfterPage from fresh clones of the
		/// current source, each with its own new active layer. It then resets fit mode, clears the
		/// undo history and leaves Despeckle as the only enabled button among those it sets.
		/// </summary>
		private void RevertPhotoViewers()
		{
			try
			{
				GraphicPage afterPage;
				GraphicPage savedPage;

				if (useOriginal)
				{
					// Two separate clones are needed because each property's setter takes
					// ownership and later disposes what it holds.
					afterPage = (GraphicPage)OriginalPage.Clone();
					savedPage = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					afterPage = (GraphicPage)BeforePage.Clone();
					savedPage = (GraphicPage)BeforePage.Clone();
				}
				
				//Create after pages
				GraphicLayer layer = new GraphicLayer();
				layer.IsActive = true;
				afterPage.AddLayer(layer);
				afterPage.ActiveLayerNumber = 1;

				GraphicLayer layer2 = new GraphicLayer();
				layer2.IsActive = true;
				savedPage.AddLayer(layer2);
				savedPage.ActiveLayerNumber = 1;

				SavedPage = savedPage;
				AfterPage = afterPage;

				//set display modes
				photoViewerAfter.DisplayMode = DisplayMode.Fit;
				photoViewerBAAfter.DisplayMode = DisplayMode.Fit;
				photoViewerBABefore.DisplayMode = DisplayMode.Fit;
				photoViewerBefore.DisplayMode = DisplayMode.Fit;
				photoViewerOriginal.DisplayMode = DisplayMode.Fit;

				//reset button states
				xpButtonDespeckle.Enabled = true;
				xpButtonOk.Enabled = false;
				xpButtonRedo.Enabled = false;
				xpButtonRevert.Enabled = false;
				xpButtonUndo.Enabled = false;

				//clear undo/redo manafer
				commandManager.Clear();

				RefreshActivePanels();
			}
			catch(Exception error)
			{
				LoggingError("PhotoDespeckleForm:RevertPhotoViewers - " + error.ToString());
			}
		}

		/// <summary>
		/// Every viewer is first put in Zoom mode, then the switch either overrides the mode or
		/// sets a factor. SelectedIndex maps straight onto ZoomLevel because the enum follows the
		/// combo item order; for example, index 4 ("50%") gives Zoom_50 and a factor of 0.5. An
		/// index outside 0 to 9 matches no case and leaves the viewers in Zoom mode with their
		/// current factors.
		/// </summary>
		private void ViewZoom()
		{
			try
			{
				//reset the display modes to Zoom
				photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

				switch ((ZoomLevel)comboBoxZoom.SelectedIndex)
				{
					case ZoomLevel.ZoomFit:
						photoViewerAfter.DisplayMode = DisplayMode.Fit;
						photoViewerBAAfter.DisplayMode = DisplayMode.Fit;
						photoViewerBABefore.DisplayMode = DisplayMode.Fit;
						photoViewerBefore.DisplayMode = DisplayMode.Fit;
						photoViewerOriginal.DisplayMode = DisplayMode.Fit;
						break;
					case ZoomLevel.ActualSize:
						photoViewerAfter.DisplayMode = DisplayMode.Actual;
						photoViewerBAAfter.DisplayMode = DisplayMode.Actual;
						photoViewerBABefore.DisplayMode = DisplayMode.Actual;
						photoViewerBefore.DisplayMode = DisplayMode.Actual;
						photoViewerOriginal.DisplayMode = DisplayMode.Actual;
						break;
					case ZoomLevel.Stretch:
						photoViewerAfter.DisplayMode = DisplayMode.Preview;
						photoViewerBAAfter.DisplayMode = DisplayMode.Preview;
						photoViewerBABefore.DisplayMode = DisplayMode.Preview;
						photoViewerBefore.DisplayMode = DisplayMode.Preview;
						photoViewerOriginal.DisplayMode = DisplayMode.Preview;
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
			catch(Exception error)
			{
				LoggingError("PhotoDespeckleForm:ViewZoom - " + error.ToString());
			}
		}

		/// <summary>
		/// Steps every viewer's factor by a fixed 0.1 in Zoom mode, so from 1.0 two zoom-ins give
		/// 1.2. This method sets no bound on the factor and does not update the combo text.
		/// </summary>
		private void ZoomPhotoViewers(bool bZoomIn)
		{
			try
			{
				//reset the display mode to Zoom
				photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

				//apply the zoom
				if(bZoomIn)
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
			catch(Exception error)
			{
				LoggingError("PhotoDespeckleForm:ZoomPhotoViewers - " + error.ToString());
			}
		}

		private void RotatePhotoViewers()
		{ 
			try
			{
				//get the rotation values
				rotation += 90;
				rotation %= 360;

				//actually rotate the images
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerBefore.Rotation = rotation;
				photoViewerOriginal.Rotation = rotation;
				RefreshActivePanels();
			}
			catch(Exception error)
			{
				LoggingError("PhotoDespeckleForm:RotatePhotoViewers - " + error.ToString());
			}
		} 

		/// <summary>
		/// Repaints only the visible tab and its child controls; the other tabs are painted when
		/// they are shown.
		/// </summary>
		private void RefreshActivePanels()
		{
			if (tabControlEditPhoto.SelectedTab == tabPageAfter)
			{
				tabPageAfter.Invalidate(true);
			}
			else if (tabControlEditPhoto.SelectedTab == tabPageBefore)
			{
				tabPageBefore.Invalidate(true);
			}
			else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
			{
				tabPageBeforeAfter.Invalidate(true);
			}
			else if (tabControlEditPhoto.SelectedTab == tabPageOriginal)
			{
				tabPageOriginal.Invalidate(true);
			}
		}

		/// <summary>
		/// Repaints the whole form and its children while holding the form's monitor; the overload
		/// below limits this to one rectangle.
		/// </summary>
		private void UpdatePreviewPans()
		{
			try
			{
				lock(this)
				{
					Invalidate(true);
				}
			}
			catch(Exception error)
			{
				LoggingError("PhotoDespeckleForm:UpdatePreviewPans - " + error.ToString());
			}
		}

		private void UpdatePreviewPans(System.Drawing.Rectangle rect)
		{
			try
			{
				lock(this)
				{
					Invalidate(rect, true);
				}
			}
			catch(Exception error)
			{
				LoggingError("PhotoDespeckleForm:UpdatePreviewPans2 - " + error.ToString());
			}
		}

		/// <summary>
		/// Rebuilds the tabs in the order Original, Before, After, Before &amp; After, replacing
		/// the designer order, and opens on the side-by-side view.
		/// </summary>
		private void InitTabPages()
		{
			this.SuspendLayout();

			tabControlEditPhoto.TabPages.Clear();

			tabControlEditPhoto.TabPages.Add(tabPageOriginal);

			// only show the Before tab if the image has not 
			// been modified in the editor
			if (!useOriginal)
			{
				tabControlEditPhoto.TabPages.Add(tabPageBefore);
			}

			tabControlEditPhoto.TabPages.Add(tabPageAfter);
			tabControlEditPhoto.TabPages.Add(tabPageBeforeAfter);
			tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;
			this.ResumeLayout();
		}

		/// <summary>
		/// The bottom strip is fixed at 100 pixels, and the left area gets the rest of the form
		/// height. Buttons are placed leftward from the strip's right edge, 100 pixels apart; with
		/// width 768 that gives Help 658, Cancel 558, Ok 458, Redo 358 and Undo 258. The two
		/// comparison panes split what the splitter leaves of the tab width, for example (519 - 30)
		/// / 2 = 244 each.
		/// </summary>
		private void ResizeControls()
		{
			// set the width and height
			int height = Height - 100;
			groupBoxBottom.Height = 100;
			groupBoxLeft.Height = height;

			int Y = xpButtonCancel.Location.Y;

			// reposition the cancel and ok buttons
			xpButtonHelp.Location = new Point(groupBoxBottom.Width - 110, Y);
			xpButtonCancel.Location = new Point(groupBoxBottom.Width - 165 - 45, Y);
			xpButtonOk.Location = new Point(groupBoxBottom.Width - 220 - 90, Y);
			xpButtonRedo.Location = new Point(groupBoxBottom.Width - 275 - 135, Y);
			xpButtonUndo.Location = new Point(groupBoxBottom.Width - 330 - 180, Y);

			// set the width of the before and after group boxes
			int width = (tabControlEditPhoto.Width - splitterBeforeAfter.Width) / 2;
			groupBoxBeforeAfterLeft.Width = width;
			groupBoxBeforeAfterRight.Width = width;
		}

		/// <summary>
		/// Ok and Revert follow Undo, so the dialog can be accepted or reverted only once there is
		/// an edit to undo.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			xpButtonRedo.Enabled = commandManager.Redoable;
			xpButtonUndo.Enabled = commandManager.Undoable;
			xpButtonOk.Enabled = commandManager.Undoable;
			xpButtonRevert.Enabled = commandManager.Undoable;
		}

		/// <summary>
		/// Toggles the controls that could change state during a run; the Despeckle and Help
		/// buttons are not touched.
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
		
		#endregion

		#region Event handlers
		/// <summary>
		/// The CommandManager created in the constructor has nothing to undo yet, so this check
		/// sets Ok, Undo, Redo and Revert from its empty state.
		/// </summary>
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			//Checks whether Undo or Redo are enabled or not
			CheckUndoRedoStatus();
		}

		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			//Controls are positioned as required
			ResizeControls();
			InitProgressControls();
		}

		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// e.Cancel tells whether the close is being vetoed, not which button closed the
			// dialog, so the result bitmap is captured after both Ok and Cancel. It is cloned
			// because the page holding it is disposed just below.
			if (!e.Cancel)
			{
				if(null != AfterPage)
				{
					GraphicLayer layer = AfterPage.GetLayerAt(0);
					GraphicImage obj = (GraphicImage)layer.GetObjectAt(0);
					newBitmap = (Bitmap)obj.Bitmap.Clone();
				}
			}

			#region Dispose

			// Pages, managers and viewers are released here in the handler, regardless of the
			// branch above.
			if (null != _afterPage)
			{
				_afterPage.Dispose();
				_afterPage = null;
			}
			if (null != _beforePage)
			{
				_beforePage.Dispose();
				_beforePage = null;
			}
			if (null != _originalPage)
			{
				_originalPage.Dispose();
				_originalPage = null;
			}
			if (null != _savedPage)
			{
				_savedPage.Dispose();
				_savedPage = null;
			}

			// some cleanup
			if (null != commandManager)
			{
				commandManager.Dispose();
			}
			if (null != despeckleManager)
			{
				despeckleManager.Dispose();
			}

			photoViewerAfter.Dispose();
			photoViewerBAAfter.Dispose();
			photoViewerBABefore.Dispose();
			photoViewerBefore.Dispose();
			photoViewerOriginal.Dispose();
			#endregion
		}

		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Moving any of the three splitters reruns the layout in ResizeControls.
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

		#region Progess handling
		/// <summary>
		/// Stores the base title; UpdateStatusText appends the percentage to it.
		/// </summary>
		protected override void DoSetText(string text)
		{
			base.TitleRoot = text;
		}
		protected override void DoShowForm(object doc)
		{
		}
		protected override void DoShowPreview(object doc)
		{
		}
		/// <summary>
		/// Increment and step-to both set the bar to the absolute value they receive.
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
		protected override void DoBegin(int minimum, int maximum)
		{
			DoBegin();
			DoSetRange(minimum, maximum);
		}
		/// <summary>
		/// Shows the progress controls and locks the other buttons while the filter runs.
		/// </summary>
		protected override void DoBegin()
		{
				xpButtonProgressCancel.Visible = true;
				progressBarEdit.Visible = true;
				ResetButtonStates(false);
		}
		protected override void DoSetRange(int minimum, int maximum)
		{
				progressBarEdit.Minimum = minimum;
				progressBarEdit.Maximum = maximum;
				progressBarEdit.Value = minimum;
		}
		/// <summary>
		/// Clears the running flag, hides the progress controls and restores the title. A non-null
		/// EditCommand is recorded in the command manager, and SavedPage becomes a copy of the new
		/// AfterPage so that it tracks the latest result.
		/// </summary>
		protected override void DoEnd()
		{
				// indicate that processing is over
				IsThreadRunning = false;
				progressBarEdit.Visible = false;
				xpButtonProgressCancel.Visible = false;
				this.Text = "Despeckle";

				// Add the edit command to the command manager
				if (null != EditCommand)
				{
						commandManager.ExecuteCommand(EditCommand);
						SavedPage = (GraphicPage)AfterPage.Clone();
				}
				// ResetButtonStates(true) enables Ok and Redo unconditionally, and
				// CheckUndoRedoStatus right after corrects them from the undo state, so this order
				// matters.
				ResetButtonStates(true);
				CheckUndoRedoStatus();
				panelBAAfter.Invalidate(true);
				panelAfter.Invalidate(true);
		
		}
		protected override void DoPreviewEnd()
		{
		}
		protected override void UpdateStatusText(int count)
		{
			// The percentage is the bar value times 100 over the range width, using integer
			// division: with a range of 0 to 200 and a value of 50, 5000 / 200 gives " - 25%
			// complete".
			Text = TitleRoot + string.Format(" - {0}% complete", progressBarEdit.Value * 100 / (progressBarEdit.Maximum - progressBarEdit.Minimum));
		}
		#endregion

		#region Button handlers (except Ok and Cancel buttons)
		/// <summary>
		/// Undo returns the command being undone, and the page it carries becomes the displayed
		/// AfterPage. Undoing a despeckle step also re-enables Despeckle and resets SavedPage to
		/// that page. Clones are taken so the command's page never reaches a setter that later
		/// disposes it.
		/// </summary>
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			//Undoing last operation
			UndoableCommand command = (UndoableCommand)commandManager.Undo();

			if (command != null)
			{
				if(command is DespeckleCommand)
				{
					xpButtonDespeckle.Enabled = true;
					SavedPage = (GraphicPage)command.Page.Clone();
				}

				AfterPage = (GraphicPage)command.Page.Clone();
				CheckUndoRedoStatus();
				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// Mirrors Undo, except that redoing a despeckle step disables Despeckle again.
		/// </summary>
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			UndoableCommand command = (UndoableCommand)commandManager.Redo();

			if (command != null)
			{
				if(command is DespeckleCommand)
				{
					xpButtonDespeckle.Enabled = false;
					SavedPage = (GraphicPage)command.Page.Clone();
				}

				AfterPage = (GraphicPage)command.Page.Clone();
				CheckUndoRedoStatus();
				panelAfter.Invalidate(true);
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

		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			// Setting the index raises SelectedIndexChanged only when it actually changes; the
			// explicit ViewZoom call covers the case where Zoom Fit was already selected.
			comboBoxZoom.SelectedIndex = 0;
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
		/// Both After viewers show the same AfterPage, so a selection in one is mirrored in the
		/// other, which also switches to object mode with the resize-drag tool.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected)
			{
				photoViewerAfter.SelectObject(e.GraphicObject);
				photoViewerAfter.MouseMode = MOUSE_MODE.OBJECT;
				photoViewerAfter.DrawingTool = DrawingTool.ResizeDrag;
				photoViewerAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			
			if (e.Selected)
			{
				photoViewerBAAfter.SelectObject(e.GraphicObject);
				photoViewerBAAfter.MouseMode = MOUSE_MODE.OBJECT;
				photoViewerBAAfter.DrawingTool = DrawingTool.ResizeDrag;
				photoViewerBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// The object is shared, so a move or resize in one After viewer only needs the other
		/// viewer's selection box recomputed and repainted.
		/// </summary>
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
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

		/// <summary>
		/// The grid applies only to the two After viewers.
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
		/// Shows a balloon with the localized string for the given ID at the mouse position,
		/// converted to client coordinates; each call replaces the tipBalloon reference.
		/// </summary>
		private void ShowMessageBox(string id)
		{
			try
			{
				tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString(id);
				Point lp = PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
				tipBalloon.setBalloonPosition(this, lp);
				tipBalloon.Show();
			}
			catch(Exception error)
			{
				LoggingError("PhotoDespeckleForm:ShowMessageBox - " + error.ToString());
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
		/// Switching the source discards every edit through RevertPhotoViewers and then re-enables
		/// Ok, which the revert had disabled, so the switch alone can be accepted. Any exception is
		/// swallowed, and the finally block always restores the cursor.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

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
				Cursor = Cursors.Default;
			}
		}

		private void photoViewerBAAfter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void photoViewerAfter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
				AbortWork();
		}               

			
		#endregion

		#region Button handlers related to complex filters

		/// <summary>
		/// The manager is created once with this form and reused across clicks, while the
		/// parameters are read fresh on each click. Exceptions are logged rather than shown.
		/// </summary>
		private void xpButtonDespeckle_Click(object sender, System.EventArgs e)
		{
			try
			{
			lock (this)
			{
						if(null ==despeckleManager  )
					{
						despeckleManager  = new DespeckleManager(this);
					}
					despeckleManager.Despeckle(BuildDespeckleParms());

			}
			}
			catch(Exception error)
			{
					LoggingError("PhotoDespeckleForm:xpButtonDespeckle_Click - " + error.ToString());
			}
		}
		#endregion
		private void xpButtonHelp_Click(object sender, EventArgs e)
		{
			// Routes the button through the same handler as F1, using the mouse position as the
			// help location.
			PhotoDespeckleForm_HelpRequested(this, new HelpEventArgs(Control.MousePosition));
		}
		private void PhotoDespeckleForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Utils.OnHelpRequested(this, hlpevent, "ImageDespeckle.htm");

		}
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}

		/// <summary>
		/// The values match the comboBoxZoom item indices, which ViewZoom casts directly, so
		/// reordering either the items or the enum breaks that mapping.
		/// </summary>
		private enum ZoomLevel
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
		}
}
