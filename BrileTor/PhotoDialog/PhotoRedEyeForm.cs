/*
 * Runs a red eye removal dialog over a photo. The constructor builds a GraphicPage from the
 * original bitmap and, when one is given, from an earlier edited "before" bitmap. It shows these
 * pages in five PhotoViewer controls spread over tabs, and the after page gets a second, active
 * layer that holds a movable selection rectangle. Apply passes that rectangle, a tolerance and a
 * saturation percent to RedEyeManager, and the Do* progress overrides then drive the progress bar.
 * DoEnd records EditCommand in a CommandManager that backs Undo, Redo and Revert. When the form
 * closes, the corrected image is cloned into Result and every page and viewer is disposed.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;

using BrileTor.SystemFramework;

using BrileTor.ExtendedInterface;
using BrileTor.GraphicTools;
using BrileTor.GraphicObjects;
using BrileTor.PhotoMessageBox;

namespace BrileTor.PhotoDialog
{
    /// <summary>
    /// Summary description for PhotoRedEyeForm.
    /// </summary>
    [CLSCompliant(true)]
    public partial class PhotoRedEyeForm : ProgressForm
    {
        
        #region Data Members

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
        private XPButton xpButtonZoomFit;
        private XPButton xpButtonRevert;

        private ToolTip toolTipPhotoEdit;
        
        private Splitter splitterBeforeAfter;

        /// <summary>
        /// Rotation in degrees applied to every viewer. It starts from the constructor's rot
        /// argument and RotatePhotoViewers keeps it a multiple of 90 below 360.
        /// </summary>
        private float rotation = 0f;
        /// <summary>
        /// Undo and redo history of finished edit commands. It is created in the constructor,
        /// cleared on revert and disposed in the Closing handler.
        /// </summary>
        private CommandManager commandManager;
        private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;

        private System.Windows.Forms.ComboBox comboBoxZoom;
        private BrileTor.PhotoDialog.PhotoViewer photoViewerOriginal;
        private BrileTor.PhotoDialog.PhotoViewer photoViewerBefore;
        private BrileTor.PhotoDialog.PhotoViewer photoViewerAfter;

        private BrileTor.PhotoDialog.PhotoViewer photoViewerBABefore;
        private BrileTor.PhotoDialog.PhotoViewer photoViewerBAAfter;


        /// <summary>
        /// The four pages are owned by the form. Each property setter disposes the page it
        /// replaces, and the Closing handler disposes whatever is left.
        /// </summary>
        private GraphicPage _originalPage;
        private GraphicPage _beforePage;
        private GraphicPage _afterPage;
        /// <summary>
        /// Spare clone of the after page, kept next to AfterPage by Undo, Redo, Revert and
        /// initialization.
        /// </summary>
        private GraphicPage _savedPage;

        private System.Windows.Forms.CheckBox checkBoxUseOriginal;
        private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
        private System.Windows.Forms.StatusBar statusBarEditForm;
        private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
        private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
        private System.Windows.Forms.ProgressBar progressBarEdit;
        private XPButton xpButtonProgressCancel;
        private XPButton xpButtonUndo;
        private XPButton xpButtonRedo;
        private System.Windows.Forms.GroupBox groupBoxRight;
        private XPButton xpButtonRedEye;
        private System.Windows.Forms.CheckBox checkBoxShowGrid;
        private System.Windows.Forms.GroupBox groupBoxTolerance;
        private RangeTrackBar rangeTrackBarTolerance;
        private System.Windows.Forms.NumericUpDown nudTolerance;
        private XPButton xpButtonReset;
        private System.Windows.Forms.GroupBox groupBoxPercent;
        private RangeTrackBar rangeTrackBarPercent;
        private System.Windows.Forms.NumericUpDown nudPercent;
        private XPButton xpButtonHelp;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// The balloon most recently created by ShowMessageBox; each call replaces it with a new
        /// one.
        /// </summary>
        private TipBalloon tipBalloon = null;
        /// <summary>
        /// True when the pages are built from the original bitmap, false when they are built from
        /// the before bitmap. It decides which page RevertPhotoViewers clones and what the Before
        /// &amp; After tab shows on its left.
        /// </summary>
        private bool useOriginal = true;
        /// <summary>
        /// Corrected bitmap handed back to the caller. It stays null until the Closing handler
        /// fills it.
        /// </summary>
        private Bitmap newBitmap = null;
        
        #endregion

        #region Construction

        /// <summary>
        /// The order of the steps matters: useOriginal must be settled before InitTabPages reads
        /// it, and rotation must be stored before InitializePhotoViewers applies it to the viewers.
        /// </summary>
        public PhotoRedEyeForm( Bitmap original, Bitmap before, int rot )
            : base()
        {
            // Every control used below is created here, so this call comes first.
            InitializeComponent();
            // A non-null before bitmap makes the edited photo the default source and offers a
            // checkbox to switch back to the original.
            if( before != null )
            {
                this.useOriginal = false;
                
                this.checkBoxUseOriginal.Visible = true;
                this.linkLabelUseOriginal.Visible = true;

                // A CheckBox starts unchecked, so assigning false raises no CheckedChanged event
                // and does not rebuild pages that do not exist yet.
                this.checkBoxUseOriginal.Checked = this.useOriginal;
            }
            else
            {
                this.checkBoxUseOriginal.Visible = false;
                this.linkLabelUseOriginal.Visible = false;

                this.useOriginal = true;
            }
            // Tab order and the selected tab depend on useOriginal, which is why this runs after
            // the branch above.
            InitTabPages();

            ResizeControls();

            commandManager = new CommandManager();
            // The int argument is stored as a float. InitializePhotoViewers, the next call, copies
            // it into each viewer.
            this.rotation = rot;

            InitializePhotoViewers( original, before );

            // The progress bar and its cancel button are moved into the status bar so they cover
            // its panels. They stay hidden until DoBegin shows them.
            this.xpButtonProgressCancel.Parent = this.statusBarEditForm;
            this.progressBarEdit.Parent = this.statusBarEditForm;
            this.xpButtonProgressCancel.Visible = false;
            this.progressBarEdit.Visible = false;

            // Positions are computed only after the reparenting, because the new locations are
            // relative to the status bar.
            InitProgressControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoRedEyeForm));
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
            this.xpButtonReset = new BrileTor.ExtendedInterface.XPButton();
            this.groupBoxPercent = new System.Windows.Forms.GroupBox();
            this.rangeTrackBarPercent = new BrileTor.ExtendedInterface.RangeTrackBar();
            this.nudPercent = new System.Windows.Forms.NumericUpDown();
            this.groupBoxTolerance = new System.Windows.Forms.GroupBox();
            this.rangeTrackBarTolerance = new BrileTor.ExtendedInterface.RangeTrackBar();
            this.nudTolerance = new System.Windows.Forms.NumericUpDown();
            this.checkBoxShowGrid = new System.Windows.Forms.CheckBox();
            this.xpButtonRedEye = new BrileTor.ExtendedInterface.XPButton();
            this.label1 = new System.Windows.Forms.Label();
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
            this.groupBoxPercent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPercent)).BeginInit();
            this.groupBoxTolerance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTolerance)).BeginInit();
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
            this.xpButtonHelp.Location = new System.Drawing.Point(347, 29);
            this.xpButtonHelp.Name = "xpButtonHelp";
            this.xpButtonHelp.Pressed = false;
            this.xpButtonHelp.TabIndex = 23;
            this.xpButtonHelp.Text = "&Help";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
            this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
            // 
            // imageListIcons
            // 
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
            this.xpButtonProgressCancel.Location = new System.Drawing.Point(512, 56);
            this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
            this.xpButtonProgressCancel.Pressed = false;
            this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
            this.xpButtonProgressCancel.TabIndex = 13;
            this.xpButtonProgressCancel.Text = "Cancel";
            this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
            this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
            this.xpButtonZoomFit.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
            this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
            this.xpButtonZoomOut.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
            this.xpButtonZoomIn.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
            this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
            this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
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
            this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_NONE;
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
            this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_NONE;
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
            this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selector;
            this.photoViewerBefore.KeepAspectRatio = false;
            this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
            this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_NONE;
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
            this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_NONE;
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
            this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Selector;
            this.photoViewerBABefore.KeepAspectRatio = false;
            this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
            this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_NONE;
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
            this.groupBoxRight.Controls.Add(this.xpButtonReset);
            this.groupBoxRight.Controls.Add(this.groupBoxPercent);
            this.groupBoxRight.Controls.Add(this.groupBoxTolerance);
            this.groupBoxRight.Controls.Add(this.checkBoxShowGrid);
            this.groupBoxRight.Controls.Add(this.xpButtonRedEye);
            this.groupBoxRight.Controls.Add(this.label1);
            this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
            this.groupBoxRight.TabIndex = 12;
            this.groupBoxRight.TabStop = false;
            // 
            // xpButtonReset
            // 
            this.xpButtonReset.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonReset.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonReset.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonReset.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonReset.Location = new System.Drawing.Point(56, 336);
            this.xpButtonReset.Name = "xpButtonReset";
            this.xpButtonReset.Pressed = false;
            this.xpButtonReset.TabIndex = 21;
            this.xpButtonReset.Text = "Re&set";
            this.xpButtonReset.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonReset.Click += new System.EventHandler(this.xpButtonReset_Click);
            // 
            // groupBoxPercent
            // 
            this.groupBoxPercent.Controls.Add(this.rangeTrackBarPercent);
            this.groupBoxPercent.Controls.Add(this.nudPercent);
            this.groupBoxPercent.Location = new System.Drawing.Point(8, 240);
            this.groupBoxPercent.Name = "groupBoxPercent";
            this.groupBoxPercent.Size = new System.Drawing.Size(224, 72);
            this.groupBoxPercent.TabIndex = 20;
            this.groupBoxPercent.TabStop = false;
            this.groupBoxPercent.Text = "Percent Saturation";
            // 
            // rangeTrackBarPercent
            // 
            this.rangeTrackBarPercent.DivisionNum = 20;
            this.rangeTrackBarPercent.HeightOfBar = 8;
            this.rangeTrackBarPercent.HeightOfMark = 24;
            this.rangeTrackBarPercent.HeightOfTick = 6;
            this.rangeTrackBarPercent.InnerColor = System.Drawing.SystemColors.Control;
            this.rangeTrackBarPercent.LeftColor = System.Drawing.Color.Cyan;
            this.rangeTrackBarPercent.Location = new System.Drawing.Point(8, 22);
            this.rangeTrackBarPercent.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.TwoMarkers;
            this.rangeTrackBarPercent.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.TopLeft;
            this.rangeTrackBarPercent.Name = "rangeTrackBarPercent";
            this.rangeTrackBarPercent.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
            this.rangeTrackBarPercent.RangeMaximum = 100;
            this.rangeTrackBarPercent.RangeMedian = 100;
            this.rangeTrackBarPercent.RangeMinimum = 10;
            this.rangeTrackBarPercent.RightColor = System.Drawing.Color.Red;
            this.rangeTrackBarPercent.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Top;
            this.rangeTrackBarPercent.Size = new System.Drawing.Size(152, 24);
            this.rangeTrackBarPercent.TabIndex = 38;
            this.rangeTrackBarPercent.TotalMaximum = 100;
            this.rangeTrackBarPercent.TotalMinimum = 0;
            this.rangeTrackBarPercent.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarPercent_RangeChanged);
            // 
            // nudPercent
            // 
            this.nudPercent.Location = new System.Drawing.Point(160, 30);
            this.nudPercent.Name = "nudPercent";
            this.nudPercent.Size = new System.Drawing.Size(48, 20);
            this.nudPercent.TabIndex = 39;
            this.nudPercent.Value = new System.Decimal(new int[] {
									  90,
									  0,
									  0,
									  0});
            this.nudPercent.ValueChanged += new System.EventHandler(this.nudPercent_ValueChanged);
            // 
            // groupBoxTolerance
            // 
            this.groupBoxTolerance.Controls.Add(this.rangeTrackBarTolerance);
            this.groupBoxTolerance.Controls.Add(this.nudTolerance);
            this.groupBoxTolerance.Location = new System.Drawing.Point(8, 152);
            this.groupBoxTolerance.Name = "groupBoxTolerance";
            this.groupBoxTolerance.Size = new System.Drawing.Size(224, 72);
            this.groupBoxTolerance.TabIndex = 19;
            this.groupBoxTolerance.TabStop = false;
            this.groupBoxTolerance.Text = "Tolerance";
            // 
            // rangeTrackBarTolerance
            // 
            this.rangeTrackBarTolerance.DivisionNum = 20;
            this.rangeTrackBarTolerance.HeightOfBar = 8;
            this.rangeTrackBarTolerance.HeightOfMark = 24;
            this.rangeTrackBarTolerance.HeightOfTick = 6;
            this.rangeTrackBarTolerance.InnerColor = System.Drawing.SystemColors.Control;
            this.rangeTrackBarTolerance.LeftColor = System.Drawing.Color.Cyan;
            this.rangeTrackBarTolerance.Location = new System.Drawing.Point(8, 22);
            this.rangeTrackBarTolerance.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.TwoMarkers;
            this.rangeTrackBarTolerance.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.TopLeft;
            this.rangeTrackBarTolerance.Name = "rangeTrackBarTolerance";
            this.rangeTrackBarTolerance.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
            this.rangeTrackBarTolerance.RangeMaximum = 100;
            this.rangeTrackBarTolerance.RangeMedian = 100;
            this.rangeTrackBarTolerance.RangeMinimum = 10;
            this.rangeTrackBarTolerance.RightColor = System.Drawing.Color.Red;
            this.rangeTrackBarTolerance.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Top;
            this.rangeTrackBarTolerance.Size = new System.Drawing.Size(152, 24);
            this.rangeTrackBarTolerance.TabIndex = 38;
            this.rangeTrackBarTolerance.TotalMaximum = 100;
            this.rangeTrackBarTolerance.TotalMinimum = 0;
            this.rangeTrackBarTolerance.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarTolerance_RangeChanged);
            // 
            // nudTolerance
            // 
            this.nudTolerance.Location = new System.Drawing.Point(160, 30);
            this.nudTolerance.Name = "nudTolerance";
            this.nudTolerance.Size = new System.Drawing.Size(48, 20);
            this.nudTolerance.TabIndex = 39;
            this.nudTolerance.Value = new System.Decimal(new int[] {
									   70,
									   0,
									   0,
									   0});
            this.nudTolerance.ValueChanged += new System.EventHandler(this.nudTolerance_ValueChanged);
            // 
            // checkBoxShowGrid
            // 
            this.checkBoxShowGrid.Location = new System.Drawing.Point(16, 408);
            this.checkBoxShowGrid.Name = "checkBoxShowGrid";
            this.checkBoxShowGrid.Size = new System.Drawing.Size(80, 24);
            this.checkBoxShowGrid.TabIndex = 18;
            this.checkBoxShowGrid.Text = "Show Grid";
            this.checkBoxShowGrid.CheckedChanged += new System.EventHandler(this.checkBoxShowGrid_CheckedChanged);
            // 
            // xpButtonRedEye
            // 
            this.xpButtonRedEye.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRedEye.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRedEye.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRedEye.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonRedEye.Location = new System.Drawing.Point(152, 336);
            this.xpButtonRedEye.Name = "xpButtonRedEye";
            this.xpButtonRedEye.Pressed = false;
            this.xpButtonRedEye.TabIndex = 3;
            this.xpButtonRedEye.Text = "&Apply";
            this.xpButtonRedEye.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonRedEye.Click += new System.EventHandler(this.xpButtonRedEye_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 104);
            this.label1.TabIndex = 2;
            this.label1.Text = "To remove red eye, move the rectangle to eye area, so that the rectangle just cov" +
				"er one  or both eyes. Then click on Apply button.";
            // 
            // PhotoRedEyeForm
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
            this.Name = "PhotoRedEyeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Red Eye Removal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
            this.Load += new System.EventHandler(this.PhotoEditForm_Load);
            this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoRedEyeForm_HelpRequested);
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
            this.groupBoxPercent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudPercent)).EndInit();
            this.groupBoxTolerance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTolerance)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
		
		#endregion

        #region Properties
		
		/// <summary>
		/// Read by the caller after the dialog closes. It returns null if the Closing handler found
		/// no after page.
		/// </summary>
		public Bitmap Result
		{
			get
			{
				return this.newBitmap;
			}
			set
			{
				// Assigning a new bitmap disposes the one held before, so a caller must not keep
				// using an old Result after setting it.
				if( this.newBitmap != null )
					this.newBitmap.Dispose();
				this.newBitmap = value;
			}
		}

        public override GraphicPage SavedPage
        {
            get
            {
                return _savedPage;
            }
            set
            {
                if( _savedPage != null )
                    _savedPage.Dispose();

                _savedPage = value; 
            }
        }

        /// <summary>
        /// Besides disposing the old page, the setter hands the new one to both after viewers, so
        /// the After and Before &amp; After tabs always share one page object. Every caller passes
        /// a fresh clone, because assigning the current page again would dispose it.
        /// </summary>
        public override GraphicPage AfterPage
        {
            get
            {
                return _afterPage;
            }
            set
            {
                if( _afterPage != null )
                    _afterPage.Dispose();

                _afterPage = value;

                photoViewerAfter.SetPage( _afterPage );
                photoViewerBAAfter.SetPage( _afterPage );                
            }
        }
		
		/// <summary>
		/// Stays null when no before bitmap was given, so code that reads it runs only when
		/// useOriginal is false.
		/// </summary>
		public GraphicPage BeforePage
        {
            get
            {
                return _beforePage;
            }
            set
            {
                if( _beforePage != null )
                    _beforePage.Dispose();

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
                if( _originalPage != null )
                    _originalPage.Dispose();
                
                _originalPage = value; 
            }
        }
		
		#endregion

        #region Methods
		
		/// <summary>
		/// Sizes the progress bar to the progress panel and gives the cancel button the status
		/// bar's height. Resize calls this again because the spring panel's width follows the form.
		/// </summary>
		private void InitProgressControls()
		{
			this.progressBarEdit.Width = this.statusBarPanelProgress.Width;
			this.progressBarEdit.Height = this.statusBarEditForm.Height;
			this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;

			this.progressBarEdit.Location = new Point( 0, 0 );
			// The cancel button starts where the progress panel ends, for example x 3 + 656 = 659
			// with the designer sizes.
			this.xpButtonProgressCancel.Location = new Point( this.statusBarEditForm.Location.X + this.statusBarPanelProgress.Width, 0 );
				
		}

        private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage) 
        {
            try 
            {
                // Display mode and rotation are set before any page is attached, so every viewer
                // draws its first page already fitted and rotated.
                photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
                photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;

				photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;

                photoViewerOriginal.Rotation = rotation; 
				photoViewerBABefore.Rotation = rotation; 
                photoViewerAfter.Rotation = rotation; 
				photoViewerBAAfter.Rotation = rotation; 

				// Pages are sized from the bitmap itself, so originalImage must not be null; a
				// null throws here and is only logged, leaving every viewer without a page.
				GraphicPage originalPage = new GraphicPage( new RectangleF(new PointF(0, 0), new SizeF((float)originalImage.Width, (float)originalImage.Height)));
				GraphicPage beforePage;
				GraphicPage afterPage;

				GraphicImage graphicImage = new GraphicImage(originalImage);
				GraphicLayer graphicLayer = new GraphicLayer();
				
				// The image layer is left inactive so that drawing goes to the layer that is added
				// later for the rectangle.
				graphicLayer.IsActive = false;
				graphicLayer.AddObject(graphicImage);

				originalPage.AddLayer(graphicLayer);
				// Viewers receive the page through the property, which disposes any page set
				// earlier.
				OriginalPage = originalPage;
				photoViewerOriginal.Page = OriginalPage;
				
				if( useOriginal ) 
				{
					photoViewerBABefore.Page = OriginalPage;

					// When no earlier edit exists, the after page starts as a clone of the
					// original, so corrections never touch the page shown on the Original tab.
					afterPage = (GraphicPage)originalPage.Clone();
				}
				else 
				{
					// This branch runs only when a before bitmap was passed to the constructor,
					// since useOriginal starts false only in that case.
					beforePage = new GraphicPage( new RectangleF(new PointF(0, 0), new SizeF((float)beforeImage.Width, (float)beforeImage.Height)));
					graphicImage = new GraphicImage(beforeImage);
					graphicLayer = new GraphicLayer();
					graphicLayer.IsActive = false;
					graphicLayer.AddObject(graphicImage);
					beforePage.AddLayer(graphicLayer);
					BeforePage = beforePage;
					photoViewerBefore.Page = BeforePage;
					photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
					photoViewerBefore.Rotation = rotation; 
					
					photoViewerBABefore.Page = BeforePage;

					afterPage = (GraphicPage)BeforePage.Clone();
				}
				
				// The after page gets a second, active layer above the inactive image layer.
				// ActivateRedEyeTool reads LayerList[1] and the Closing handler reads layer 0,
				// object 0, so this layer order must be kept.
				GraphicLayer myLayer = new GraphicLayer();
				myLayer.IsActive = true;
				afterPage.AddLayer(myLayer);
				afterPage.ActiveLayerNumber = 1;
				// SavedPage and AfterPage are separate clones, so changes drawn on the after page
				// do not reach the saved copy until it is replaced.
				SavedPage = afterPage;
				AfterPage = (GraphicPage)SavedPage.Clone();
            }
            catch( Exception ex ) 
            {
                // Errors are logged and swallowed, so the constructor still returns even if some
                // pages were never built.
                this.LoggingError("PhotoRedEyeForm:InitializePhotoViewers - " + ex.ToString());
            }
        }
		
		/// <summary>
		/// Rebuilds both pages from the original or the before page, whichever useOriginal selects,
		/// and clears the undo history, so nothing done before a revert can be undone.
		/// </summary>
		private void RevertPhotoViewers() 
		{
			try 
			{
				GraphicPage newPage;
				GraphicPage newSavedPage;
				if( useOriginal ) 
				{
					// Each clone holds only the image layer, so the layer added below becomes
					// index 1, where ActivateRedEyeTool looks for it.
					newPage = (GraphicPage)OriginalPage.Clone();
					newSavedPage = (GraphicPage)OriginalPage.Clone();
				}
				else 
				{
					newPage = (GraphicPage)BeforePage.Clone();
					newSavedPage = (GraphicPage)BeforePage.Clone();
				}

				// Each page needs its own new layer; sharing one layer object between the saved
				// and after pages would let edits on one show on the other.
				GraphicLayer myLayer = new GraphicLayer();
				myLayer.IsActive = true;
				newPage.AddLayer(myLayer);
				newPage.ActiveLayerNumber = 1;

				myLayer = new GraphicLayer();
				myLayer.IsActive = true;
				newSavedPage.AddLayer(myLayer);
				newSavedPage.ActiveLayerNumber = 1;

				// SavedPage is set before AfterPage because the AfterPage setter also hands the
				// page to both after viewers.
				SavedPage = newSavedPage;
				AfterPage = newPage;

				// Every viewer is reset to fit the page, whatever zoom was chosen before.
				photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;

				// With the history cleared there is nothing to accept, undo or redo, so these
				// buttons stay off until a new command runs.
				xpButtonOk.Enabled = false;
				xpButtonRedo.Enabled = false;
				xpButtonRevert.Enabled = false;
				xpButtonUndo.Enabled = false;

				commandManager.Clear();
				
				RefreshActivePanels();
				
				// A new selection rectangle is placed on the freshly built after page.
				ActivateRedEyeTool();
			}
			catch( Exception ex ) 
			{
				LoggingError("PhotoRedEyeForm:RevertPhotoViewers - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Applies the zoom chosen in comboBoxZoom to all five viewers at once, so every tab shows
		/// the same scale.
		/// </summary>
		private void ViewZoom() 
		{
            try 
            {							
                // Every viewer is first put in Zoom mode so the fixed-percent cases only need to
                // set ZoomFactor; the first three cases then override the mode.
                photoViewerAfter.DisplayMode = DisplayMode.Zoom;
                photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
                photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
                photoViewerBefore.DisplayMode = DisplayMode.Zoom;
                photoViewerOriginal.DisplayMode = DisplayMode.Zoom;
                
                // The combo index is cast straight to ZoomLevel, so the item order in comboBoxZoom
                // must match the enum values. An index of -1 (no selection) matches no case and
                // keeps Zoom mode with the current factors.
                switch( (ZoomLevel)this.comboBoxZoom.SelectedIndex ) 
                {
                    case ZoomLevel.ZoomFit: 
					{
						photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
						photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
						photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
						photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
						photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
					}
						break;
					case ZoomLevel.ActualSize: 
					{
						photoViewerAfter.DisplayMode = DisplayMode.Original;
						photoViewerBAAfter.DisplayMode = DisplayMode.Original;
						photoViewerBABefore.DisplayMode = DisplayMode.Original;
						photoViewerBefore.DisplayMode = DisplayMode.Original;
						photoViewerOriginal.DisplayMode = DisplayMode.Original;
                    }
						break;
					case ZoomLevel.Stretch: 
					{
						photoViewerAfter.DisplayMode = DisplayMode.Stretch;
						photoViewerBAAfter.DisplayMode = DisplayMode.Stretch;
						photoViewerBABefore.DisplayMode = DisplayMode.Stretch;
						photoViewerBefore.DisplayMode = DisplayMode.Stretch;
						photoViewerOriginal.DisplayMode = DisplayMode.Stretch;
					}
						break;
					case ZoomLevel.Zoom_25: 
					{
						photoViewerAfter.ZoomFactor = 0.25f;
						photoViewerBAAfter.ZoomFactor = 0.25f;
						photoViewerBABefore.ZoomFactor = 0.25f;
						photoViewerBefore.ZoomFactor = 0.25f;
						photoViewerOriginal.ZoomFactor = 0.25f;
					}
						break;
					case ZoomLevel.Zoom_50: 
					{
						photoViewerAfter.ZoomFactor = 0.5f;
						photoViewerBAAfter.ZoomFactor = 0.5f;
						photoViewerBABefore.ZoomFactor = 0.5f;
						photoViewerBefore.ZoomFactor = 0.5f;
						photoViewerOriginal.ZoomFactor = 0.5f;
                    }
						break;
					case ZoomLevel.Zoom_100: 
					{
						photoViewerAfter.ZoomFactor = 1.0f;
						photoViewerBAAfter.ZoomFactor = 1.0f;
						photoViewerBABefore.ZoomFactor = 1.0f;
						photoViewerBefore.ZoomFactor = 1.0f;
						photoViewerOriginal.ZoomFactor = 1.0f;
					}
						break;
					case ZoomLevel.Zoom_150: 
					{
						photoViewerAfter.ZoomFactor = 1.5f;
						photoViewerBAAfter.ZoomFactor = 1.5f;
						photoViewerBABefore.ZoomFactor = 1.5f;
						photoViewerBefore.ZoomFactor = 1.5f;
						photoViewerOriginal.ZoomFactor = 1.5f;
					}
						break;
					case ZoomLevel.Zoom_200: 
					{
						photoViewerAfter.ZoomFactor = 2.0f;
						photoViewerBAAfter.ZoomFactor = 2.0f;
						photoViewerBABefore.ZoomFactor = 2.0f;
						photoViewerBefore.ZoomFactor = 2.0f;
						photoViewerOriginal.ZoomFactor = 2.0f;
					}
						break;
					case ZoomLevel.Zoom_300: 
					{
						photoViewerAfter.ZoomFactor = 3.0f;
						photoViewerBAAfter.ZoomFactor = 3.0f;
						photoViewerBABefore.ZoomFactor = 3.0f;
						photoViewerBefore.ZoomFactor = 3.0f;
						photoViewerOriginal.ZoomFactor = 3.0f;
					}
						break;
					case ZoomLevel.Zoom_500: 
					{
						photoViewerAfter.ZoomFactor = 5.0f;
						photoViewerBAAfter.ZoomFactor = 5.0f;
						photoViewerBABefore.ZoomFactor = 5.0f;
						photoViewerBefore.ZoomFactor = 5.0f;
						photoViewerOriginal.ZoomFactor = 5.0f;
                    }
						break;
                }
                
                // Only the visible tab is redrawn now; the other tabs repaint when they are shown.
                RefreshActivePanels();
            }
            catch( Exception ex ) 
            {
                LoggingError("PhotoRedEyeForm:ViewZoom - " + ex.ToString());
            }
		}
		
		/// <summary>
		/// Nudges the zoom of all five viewers by one step. Each viewer is first switched to Zoom
		/// mode so its ZoomFactor takes effect even if it was fitted or stretched.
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
                
                if( bZoomIn ) 
				{
					// Steps are additive, 0.1 per click, so from 1.0 three zoom-outs give about
					// 0.7. No lower bound is applied here, so repeated clicks can take the factor
					// to zero or below.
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
				LoggingError("PhotoRedEyeForm:ZoomPhotoViewers - " + ex.ToString());
			}
		}
		
		private void RotatePhotoViewers() 
		{
			try 
			{
				// Rotation is kept in the range 0 to 270 in 90 degree steps, for example 270 + 90
				// = 360, and 360 % 360 = 0.
				this.rotation += 90f;
				this.rotation = this.rotation % 360f;
				
				// The same angle goes to all five viewers so the tabs stay in line with each
				// other.
				photoViewerAfter.Rotation = this.rotation; 
				photoViewerBAAfter.Rotation = this.rotation; 
				photoViewerBABefore.Rotation = this.rotation; 
				photoViewerBefore.Rotation = this.rotation; 
				photoViewerOriginal.Rotation = this.rotation; 
				
				RefreshActivePanels();
			}
			catch( Exception ex ) 
			{
				LoggingError("PhotoRedEyeForm:RotatePhotoViewers - " + ex.ToString());
			}
		}
		
		private void RefreshActivePanels()
		{
			// Only the visible tab is redrawn; the other tabs repaint when they are selected.
			if( this.tabControlEditPhoto.SelectedTab == this.tabPageAfter )
				this.tabPageAfter.Invalidate( true );
			else if( this.tabControlEditPhoto.SelectedTab == this.tabPageBefore )
				this.tabPageBefore.Invalidate( true );
			else if( this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter )
				this.tabPageBeforeAfter.Invalidate( true );
			else if( this.tabControlEditPhoto.SelectedTab == this.tabPageOriginal )
				this.tabPageOriginal.Invalidate( true );		
		}
				
		/// <summary>
		/// Invalidates the whole form with all its children, holding the form's lock while doing
		/// so.
		/// </summary>
		private void UpdatePreviewPans()
		{
			try
			{
				lock(this)
				{
					Invalidate( true );
				}
			}
			catch( Exception ex ) 
			{
				LoggingError("PhotoRedEyeForm:UpdatePreviewPans - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Invalidates only rect, given in this form's client coordinates, together with the
		/// children under it.
		/// </summary>
		private void UpdatePreviewPans( Rectangle rect )
		{
			try
			{
				lock(this)
				{
					Invalidate( rect, true );
				}
			}
			catch( Exception ex ) 
			{
				LoggingError("PhotoRedEyeForm:UpdatePreviewPans2 - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Re-adds the tabs in the order Original, Before (when present), After, Before &amp;
		/// After, which differs from the designer order.
		/// </summary>
		private void InitTabPages()
		{
			SuspendLayout();
			
			this.tabControlEditPhoto.TabPages.Clear();
			this.tabControlEditPhoto.TabPages.Add( this.tabPageOriginal );
			// The Before tab is listed only when there is an earlier edited photo to show. This
			// runs in the constructor before the pages exist, so it depends only on useOriginal.
			if( !useOriginal )
				this.tabControlEditPhoto.TabPages.Add( this.tabPageBefore );
			this.tabControlEditPhoto.TabPages.Add( this.tabPageAfter );
			this.tabControlEditPhoto.TabPages.Add( this.tabPageBeforeAfter );
			// The Before & After tab opens first, and ActivateRedEyeTool uses the selected tab to
			// decide which viewer gets the rectangle tool.
			this.tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;
			
			ResumeLayout();
		}
		
		private void ResizeControls()
		{
			// The bottom box takes a fixed 100 pixels, and the left box gets the rest of the form
			// height.
			int ctlHeight = Height - 100;
			groupBoxBottom.Height = 100;
			groupBoxLeft.Height = ctlHeight;
			
			// Cancel's row is read before anything moves, and Cancel's Y is never changed here, so
			// all five buttons end up on the same row.
			int yPos = xpButtonCancel.Location.Y;
			// Bottom buttons are placed from the right edge of the box, for example a 768 wide box
			// puts Help at 658, Cancel at 558 and Ok at 458.
			xpButtonHelp.Location = new Point( groupBoxBottom.Width - 110, yPos );
			xpButtonCancel.Location = new Point( groupBoxBottom.Width - 165 - 45, yPos ); 
			xpButtonOk.Location = new Point( groupBoxBottom.Width - 220 - 90, yPos );
			// Continuing the 768 wide example, Redo goes to 358 and Undo to 258, each 100 pixels
			// left of the next button.
			xpButtonRedo.Location = new Point( groupBoxBottom.Width - 275 - 45 - 90, yPos );
			xpButtonUndo.Location = new Point( groupBoxBottom.Width - 330 - 45 - 90 - 45, yPos );
			
			// Both halves of the Before & After tab get the same width, for example (519 - 30) / 2
			// = 244, so any odd pixel is left over.
			int iSplit = (tabControlEditPhoto.Width - splitterBeforeAfter.Width) / 2;
			groupBoxBeforeAfterLeft.Width = iSplit;
			groupBoxBeforeAfterRight.Width = iSplit;
		}

		/// <summary>
		/// Sets the bottom buttons from the command history. It is called after every change to
		/// that history.
		/// </summary>
		private void CheckUndoRedoStatus() 
		{
			xpButtonRedo.Enabled = commandManager.Redoable;
			xpButtonUndo.Enabled = commandManager.Undoable;
			// Ok and Revert are enabled only when there is something to undo, meaning at least one
			// correction has been applied.
			xpButtonOk.Enabled = commandManager.Undoable;
			xpButtonRevert.Enabled = commandManager.Undoable;
		}
        
		/// <summary>
		/// Used to lock the dialog while a job runs and unlock it when the job ends. The Apply
		/// button is not in this list.
		/// </summary>
		private void ResetButtonStates( bool bEnable ) 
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
			// Enabling with true also turns on Ok, Undo, Redo and Revert unconditionally, which is
			// why DoEnd calls CheckUndoRedoStatus right after.
			checkBoxUseOriginal.Enabled = bEnable;
			linkLabelUseOriginal.Enabled = bEnable;
		}
        
		#endregion

        #region Events

        private void PhotoEditForm_Load(object sender, System.EventArgs e)
        {
			// The rectangle is added on load, by which time the pages exist and the Before & After
			// tab is selected.
			ActivateRedEyeTool();
			
			CheckUndoRedoStatus();
			
			//Init Red Eye Removal params
			InitRedEyeParams();
		}

        /// <summary>
        /// Both the button layout and the progress controls depend on the current form width.
        /// </summary>
        private void PhotoEditForm_Resize(object sender, System.EventArgs e)
        {
			ResizeControls();
			InitProgressControls();
        }

		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The result bitmap is copied only when the close is not cancelled. It is taken from
			// the first object of layer 0, the image layer, so the rectangle on layer 1 is never
			// part of it.
			if( !e.Cancel ) 
			{
				if( AfterPage != null )
				{
					// The cast assumes object 0 of layer 0 is the GraphicImage that
					// InitializePhotoViewers placed there.
					GraphicLayer layer = AfterPage.GetLayerAt(0);
					GraphicImage orgImage = (GraphicImage)layer.GetObjectAt(0);
					// The bitmap is cloned because the page that owns it is disposed a few lines
					// below.
					newBitmap = (Bitmap)orgImage.Bitmap.Clone();
				}
			}
			
			// All pages and the viewers are disposed here whether or not the close goes ahead.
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
				commandManager.Dispose();
				
			// The viewers are disposed here, before the form itself, since their pages have just
			// been released.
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
        /// Dragging any splitter re-runs the layout, so the bottom buttons and the Before &amp;
        /// After halves keep their rules.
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
		/// Keeps the text as TitleRoot, the prefix that UpdateStatusText puts before the percent.
		/// </summary>
		protected override void DoSetText( string text ) 
	    {
		    base.TitleRoot = text;
	    }

	    protected override void DoShowForm( object doc ) 
	    {
	    }

	    protected override void DoShowPreview( object doc ) 
	    {
	    }

	    /// <summary>
	    /// The value is used as an absolute bar position, the same as in DoStepTo, not added to the
	    /// current value. ProgressBar.Value throws if val is outside Minimum to Maximum.
	    /// </summary>
	    protected override void DoIncrement( int val ) 
	    {
		    progressBarEdit.Value = val;
		    UpdateStatusText( val );
	    }

	    protected override void DoStepTo( int val ) 
	    {
		    progressBarEdit.Value = val;
		    UpdateStatusText( val );
	    }

	    /// <summary>
	    /// Shows the progress controls and locks the buttons first, then sets the range and puts
	    /// the bar at minimum.
	    /// </summary>
	    protected override void DoBegin( int minimum, int maximum ) 
	    {
		    DoBegin();
		    DoSetRange( minimum, maximum );
	    }

	    protected override void DoBegin() 
	    {
		    progressBarEdit.Visible = true;
		    xpButtonProgressCancel.Visible = true;
            
			ResetButtonStates( false );
	    }

	    protected override void DoSetRange( int minimum, int maximum ) 
	    {
		    progressBarEdit.Minimum = minimum;
		    progressBarEdit.Maximum = maximum;
		    // Starting at minimum keeps the bar's value inside the new range.
		    progressBarEdit.Value = minimum;
	    }

	    protected override void DoEnd() 
	    {
		    // Runs when a background job finishes. The finished EditCommand is put into the undo
		    // history here, after the job, not when it starts.
		    this.IsThreadRunning = false;

		    progressBarEdit.Visible = false;
		    xpButtonProgressCancel.Visible = false;

		    // Restores the plain title, dropping the percent suffix that UpdateStatusText added.
		    this.Text = "Red Eye Removal";

		    if( EditCommand != null ) 
		    {
				commandManager.ExecuteCommand( EditCommand );

				// The red eye command replaces the after page contents, so a new selection
				// rectangle is added for the next pass.
				if( EditCommand is RedEyeRemovalCommand )
					ActivateRedEyeTool();
		    }
		    
		    // ResetButtonStates turns everything back on, and CheckUndoRedoStatus then narrows Ok,
		    // Undo, Redo and Revert to what the history allows.
		    ResetButtonStates( true );
		    
		    CheckUndoRedoStatus();

			// Only the two after panels change when a job ends, so only they are redrawn.
			this.panelBAAfter.Invalidate( true );
			this.panelAfter.Invalidate( true );		    
	    }
	    
	    protected override void DoPreviewEnd() 
	    {
	    }
	    
	    protected override void UpdateStatusText( int count ) 
	    {
		    // The percent is value * 100 / (maximum - minimum) in integer math, for example 45 of
		    // 0 to 90 gives 50. It does not subtract the minimum from the value, and an equal
		    // minimum and maximum divides by zero.
		    this.Text = base.TitleRoot + string.Format(" - {0}% complete", (progressBarEdit.Value * 100) / (progressBarEdit.Maximum - progressBarEdit.Minimum ) );
	    }
	    
	    private void xpButtonUndo_Click(object sender, System.EventArgs e)
        {
			// Undo hands back the command that now holds the current state, or null when there is
			// nothing to undo, in which case nothing changes.
			UndoableCommand command = (UndoableCommand)commandManager.Undo();
			if( command != null ) 
			{
                // The page stored in the command is cloned twice so that the saved page, the after
                // page and the command each hold their own copy, since the setters dispose the
                // page they replace.
                SavedPage = (GraphicPage)command.Page.Clone();
				AfterPage = (GraphicPage)command.Page.Clone();

				CheckUndoRedoStatus();

				// The page restored from the command gets a fresh selection rectangle on layer 1.
				ActivateRedEyeTool();
				
				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
				
				ActivateRedEyeTool();
			}
        }

        /// <summary>
        /// Mirrors Undo, taking its page from the command that Redo returns.
        /// </summary>
        private void xpButtonRedo_Click(object sender, System.EventArgs e)
        {
            UndoableCommand command = (UndoableCommand)commandManager.Redo();
			if( command != null ) 
			{
                SavedPage = (GraphicPage)command.Page.Clone();
				AfterPage = (GraphicPage)command.Page.Clone();
				
				CheckUndoRedoStatus();

				ActivateRedEyeTool();	
				
				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
				ActivateRedEyeTool();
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
			// Setting the index raises SelectedIndexChanged, which also calls ViewZoom, but only
			// when the index actually changes. The direct call covers the case where Zoom Fit is
			// already selected.
			this.comboBoxZoom.SelectedIndex = (int)ZoomLevel.ZoomFit;
			ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			// Rebuilds the pages from the selected source and clears the history before adding the
			// rectangle.
			RevertPhotoViewers();
			ActivateRedEyeTool();
		}

		/// <summary>
		/// Saturation goes back to 90 and tolerance to 70, the same values set in the designer, on
		/// both the number box and the track bar.
		/// </summary>
		private void InitRedEyeParams()
		{
			nudPercent.Value = new Decimal(90);
			rangeTrackBarPercent.RangeMinimum = 90;
			nudTolerance.Value = new Decimal(70);
			rangeTrackBarTolerance.RangeMinimum = 70;
		}
		
		/// <summary>
		/// Adds a new selection rectangle to layer 1 of the after page, a quarter of the page in
		/// size and placed a quarter of the way in. For an 800 by 600 page it is at 200,150 with
		/// size 200 by 150. AfterPage must have at least two layers.
		/// </summary>
		private void ActivateRedEyeTool()
		{
			// Initialize bounding rectangle
			RectangleF aRect = new RectangleF(
				new PointF(AfterPage.Width/4, AfterPage.Height/4),
				new SizeF(AfterPage.Width/4, AfterPage.Height/4));
                   
			// Create rectangle and init properties.
			GraphicRectangle aGRect = new GraphicRectangle( aRect );
			// With no fill the rectangle is drawn as an outline only, so the eyes under it stay
			// visible.
			aGRect.FillStyle = FillStyle.None;
			aGRect.DrawSelection = false;

			// Get the active layer and add rectangle.
			GraphicLayer aLayer = (GraphicLayer)AfterPage.LayerList[1];
			// Deselecting first keeps only the new rectangle selected, since earlier rectangles
			// stay on the layer.
			aLayer.DeselectAllObjects();
			aLayer.IsActive = true;
			aLayer.AddObject(aGRect);

			// Make rect the selected object.
			photoViewerAfter.SelectObject(aGRect);
			photoViewerBAAfter.SelectObject(aGRect);
			
			// Only the viewer on the visible tab gets the rectangle tool; the other one switches
			// when its selection event fires.
			if( tabControlEditPhoto.SelectedTab == tabPageAfter)
                photoViewerAfter.DrawingTool = DrawingTool.Rectangle;
			else if( tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
                photoViewerBAAfter.DrawingTool = DrawingTool.Rectangle;
		}
		
		/// <summary>
		/// Puts the viewer on the visible tab back to the plain selector tool and redraws it.
		/// </summary>
		private void DeactivateRedEyeTool()
		{
			if( tabControlEditPhoto.SelectedTab == tabPageAfter)
			{
                photoViewerAfter.DrawingTool = DrawingTool.Selector;
				photoViewerAfter.Invalidate(true);
			}
			else if( tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
			{
                photoViewerBAAfter.DrawingTool = DrawingTool.Selector;
				photoViewerBAAfter.Invalidate(true);
			}
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}

		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			// Selection is mirrored between the two after viewers so that moving the rectangle in
			// one tab keeps the other in step. Only selections are mirrored; deselections are
			// ignored.
			if (e.Selected == true)
			{
				photoViewerAfter.SelectObject(e.GraphicObject);
				// The mirrored viewer is put into object-modify mode, so the user can drag or
				// resize the rectangle there straight away.
				photoViewerAfter.MouseMode = MOUSE_MODE.MOUSE_MODIFY_OBJECT;
				photoViewerAfter.DrawingTool = DrawingTool.Rectangle;
				photoViewerAfter.Invalidate( true );
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected == true)
			{
				photoViewerBAAfter.SelectObject(e.GraphicObject);
				photoViewerBAAfter.MouseMode = MOUSE_MODE.MOUSE_MODIFY_OBJECT;
				photoViewerBAAfter.DrawingTool = DrawingTool.Rectangle;
				photoViewerBAAfter.Invalidate( true );
			}
		}
		
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			// Both viewers show the same page, so the other viewer only needs its selection bounds
			// rebuilt and a redraw.
			photoViewerBAAfter.ResetSelectionBoundBox();
			photoViewerBAAfter.Invalidate(true);
		}

		/// <summary>
		/// Handles a resize in the same way as a move.
		/// </summary>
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
		/// Deletes the selected objects from the after page. Both after viewers are redrawn because
		/// they share that page.
		/// </summary>
		private void xpButtonDelete_Click(object sender, System.EventArgs e)
		{
			GraphicPage aPage = photoViewerAfter.Page;
			aPage.DeleteSelection();
			photoViewerAfter.Invalidate(true);
			photoViewerBAAfter.Invalidate(true);
		}
		
		/// <summary>
		/// Only the two after viewers follow the grid checkbox; the original and before views never
		/// show the grid.
		/// </summary>
		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			bool showGrid = this.checkBoxShowGrid.Checked;

			photoViewerAfter.ShowGrid = showGrid;
			photoViewerBAAfter.ShowGrid = showGrid;

			photoViewerAfter.Invalidate();
			photoViewerBAAfter.Invalidate();
		}
		
		#region Message Box
		/// <summary>
		/// Shows the localized text found under id in a new balloon at the mouse position. Errors
		/// are only logged.
		/// </summary>
		private void ShowMessageBox( string id ) 
		{
			try 
			{
				tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString( id );

				// The tip balloon opens at the mouse position, turned into client coordinates of
				// this form.
				Point pos = PointToClient( new Point( Cursor.Position.X, Cursor.Position.Y ));
				tipBalloon.setBalloonPosition(this, pos);
						    	
				tipBalloon.Show();
			}
			catch( Exception ex ) 
			{
				LoggingError("PhotoRedEyeForm:ShowMessageBox - " + ex.ToString());
			}
		}
		#endregion
		
		#region Message Box Events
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

		/// <summary>
		/// Explains the Use Original option by showing its localized text in a balloon.
		/// </summary>
		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox( "IDS_EDIT_USEORIGINAL" );
		}

		/// <summary>
		/// Switching the source photo rebuilds the pages and clears the undo history. Ok is then
		/// enabled so the change can be accepted without an edit, which CheckUndoRedoStatus would
		/// not allow. Any error here is ignored.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{	
            try 
            {
                this.Cursor = Cursors.WaitCursor;

                useOriginal = checkBoxUseOriginal.Checked;
                // The left half of Before & After is switched first, so it shows the chosen source
                // while the other pages are rebuilt.
                photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
                RevertPhotoViewers();
                ActivateRedEyeTool();
                this.xpButtonOk.Enabled = true;

            } 
            catch( Exception ) 
            {
            } 
            finally 
            {
                this.Cursor = Cursors.Default;
            }
		}
		#endregion
		
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			// The base form's AbortWork stops the running job; DoEnd then restores the buttons.
			AbortWork();
		}

		private void xpButtonReset_Click(object sender, System.EventArgs e)
		{
			// Puts both parameters back to their start values of 90 and 70.
			InitRedEyeParams();
		}

		/// <summary>
		/// The track bar's lower marker and the number box are kept equal. Each handler sets the
		/// other, so a change comes back once and then stops because the value no longer changes.
		/// </summary>
		private void rangeTrackBarTolerance_RangeChanged(object sender, System.EventArgs e)
		{
			nudTolerance.Value = rangeTrackBarTolerance.RangeMinimum;
		}

		/// <summary>
		/// Removes red eye inside the selected rectangle of layer 1 (the last one drawn when none
		/// is selected), with the tolerance and percent chosen, through RedEyeManager.
		/// </summary>
		private void xpButtonRedEye_Click(object sender, System.EventArgs e)
		{
			try
			{
				GraphicLayer layer = AfterPage.GetLayerAt(1);
				// A selected object is used first. If none is selected, the last object added to
				// layer 1 is used, which is normally the latest rectangle from ActivateRedEyeTool.
				GraphicObject obj = AfterPage.SelectedObjectsCount > 0 ? (GraphicObject)AfterPage.SelectedObjects[0]
					: (layer.ObjectCount > 0 ? layer.GetObjectAt(layer.ObjectCount - 1) : null);
				if (obj == null)
					return;
				BrileTor.FilterManager.RedEyeParams param = new BrileTor.FilterManager.RedEyeParams();
				// The rectangle is rounded and clipped to the page. For example, (-20, 10, 100,
				// 50) on an 800 by 600 page becomes (0, 10, 80, 50), and a rectangle wholly
				// outside the page gives Rectangle.Empty.
				param.mask = Rectangle.Intersect(Rectangle.Round(obj.Position), new Rectangle(0, 0, (int)AfterPage.Width, (int)AfterPage.Height));
				param.Tolerance = (int)nudTolerance.Value;
				// The percent box value is turned into a fraction, so 90 becomes 0.9.
				param.Percentage = (double)nudPercent.Value / 100.0;
				// ImageParam is set before the manager is created, since the manager is given only
				// this form.
				ImageParam = param;
				new BrileTor.FilterManager.RedEyeManager(this).RedEyeRemoval();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoRedEyeForm:xpButtonRedEye_Click - " + ex.ToString());
			}
		}

		private void nudTolerance_ValueChanged(object sender, System.EventArgs e)
		{
			// A NumericUpDown's range defaults to 0 to 100, which matches the track bar's 0 to 100
			// total range. Its whole-number value converts to int without loss.
			rangeTrackBarTolerance.RangeMinimum = (int)nudTolerance.Value;
		}

		private void rangeTrackBarPercent_RangeChanged(object sender, System.EventArgs e)
		{
			// Same pairing as for tolerance, here for the saturation percent.
			nudPercent.Value = rangeTrackBarPercent.RangeMinimum;
		}

		private void nudPercent_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarPercent.RangeMinimum = (int)nudPercent.Value;
		}

		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			// The Help button uses the same help page as the F1 key, placed at the current mouse
			// position.
			PhotoRedEyeForm_HelpRequested( this, new HelpEventArgs(Control.MousePosition) );
		}

		private void PhotoRedEyeForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Opens the red eye help topic for this form. Both F1 and the Help button end up here.
			Utils.OnHelpRequested( this, hlpevent, "ImageRedEye.htm");
		}
		
        private void LoggingError( string msg ) 
        {
            // All error paths in this form go through here to Utils.LogginError.
            Utils.LogginError(msg);
        }
		#endregion

        /// <summary>
        /// Each value matches an item index in comboBoxZoom. For example, "150%" is item 6, so it
        /// maps to Zoom_150 = 6.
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
            Zoom_500 = 9
        }
    }
}
