/*
 * Hosts a maximized dialog that applies a canvas or oil painting effect to a photo and lets the
 * user compare the result with its source before accepting it. The constructor turns the given
 * bitmaps into GraphicPage objects: an Original page, an optional Before page, and a Saved and
 * After pair that add an empty active layer above the base image. The apply handlers pass the
 * current and previous settings to the base form and to an effect manager built on this form. The
 * progress overrides show a bar in the status bar, and DoEnd runs any pending EditCommand through
 * a CommandManager whose history backs Undo, Redo and Revert. Zoom and rotation are applied to all
 * five viewers together, and the two After viewers show one page and mirror each other's
 * selection. On closing, the After image is copied into Result and every page, manager and viewer
 * that exists is disposed.
 */
namespace BrileTor.PhotoDialog {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using BrileTor.ApplicationFramework;
    using BrileTor.ApplicationFramework.Documents;
    using BrileTor.SystemFramework;
    using BrileTor.FilterManager;
    using BrileTor.GraphicTools;
    using BrileTor.GraphicObjects;
    using BrileTor.ExtendedInterface;
    using BrileTor.PhotoMessageBox;
    using TD.Eyefinder;
    
    /// <summary>
    /// Members used here but not declared in the class, such as EditCommand, IsThreadRunning,
    /// TitleRoot, ImageParam, PrevImageParam and AbortWork, are inherited from ProgressForm, and
    /// the Do overrides are its progress callbacks.
    /// </summary>
    [CLSCompliant(true)]
    public class PhotoArtisticEffectForm : ProgressForm {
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
        private XPButton xpButtonRedo;
        private XPButton xpButtonUndo;
        private XPButton xpButtonRevert;
        private System.Windows.Forms.ToolTip toolTipPhotoEdit;
        private System.Windows.Forms.Splitter splitterBeforeAfter;
        private CommandManager commandManager;
        private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
        /// <summary>
        /// Settings of the last completed effect. DoEnd promotes currentParms into this field, and
        /// the progress cancel button restores the controls from it.
        /// </summary>
        private ImageParam previousParms;
        /// <summary>
        /// Settings of the effect being applied, built when an apply button is clicked.
        /// </summary>
        private ImageParam currentParms;
        private System.Windows.Forms.ComboBox comboBoxZoom;
        private PhotoViewer photoViewerOriginal;
        private PhotoViewer photoViewerBefore;
        private PhotoViewer photoViewerAfter;
        private PhotoViewer photoViewerBABefore;
        private PhotoViewer photoViewerBAAfter;      
        /// <summary>
        /// Pages owned by this form; each is disposed when replaced through its property and again
        /// when the form closes.
        /// </summary>
        private GraphicPage _originalPage;
        private GraphicPage _beforePage;
        private GraphicPage _afterPage;
        private GraphicPage _savedPage;
        /// <summary>
        /// Current view angle in degrees, shared by all viewers; after a rotate it stays below 360.
        /// </summary>
        private float rotation = 0;
        private PhotoMessageBox.TipBalloon tipBalloon = null;
        /// <summary>
        /// True when the original bitmap is the base for effects, false while a separate before
        /// image is used.
        /// </summary>
        private bool useOriginal = true;
        private System.Windows.Forms.CheckBox checkBoxUseOriginal;
        private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
        private XPButton xpButtonProgressCancel;
        private System.Windows.Forms.ProgressBar progressBarEdit;
        private System.Windows.Forms.StatusBar statusBarEditForm;
        private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
        private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
        private NavigationBar EyefinderEdit;
        private System.Windows.Forms.GroupBox groupBoxRight;
        /// <summary>
        /// The bitmap returned by Result, filled when the form closes.
        /// </summary>
        private Bitmap newBitmap = null;
        private NavigationPane navPaneCanvas;
        private System.Windows.Forms.Panel panelCanvasEffect;
        private XPButton xpButtonApplyCanvas;
        private System.Windows.Forms.RadioButton radioButtonBottomRight;
        private RangeTrackBar rangeTrackBarCanvasDepth;
        private System.Windows.Forms.RadioButton radioButtonBottomLeft;
        private System.Windows.Forms.LinkLabel linkLabelCanvasDepth;
        private System.Windows.Forms.RadioButton radioButtonTopRight;
        private System.Windows.Forms.RadioButton radioButtonTopLeft;
        private System.Windows.Forms.LinkLabel linkLabelCanvasDirection;
        /// <summary>
        /// Created on the first canvas apply and disposed at closing; oilManager below follows the
        /// same rule for the oil effect.
        /// </summary>
        private CanvasEffectManager canvasManager = null;
        private NavigationPane navPaneOilPaitingEffect;
        private System.Windows.Forms.Panel panelOilEffect;
        private System.Windows.Forms.CheckBox checkBoxUseIntensity;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private RangeTrackBar rangeTrackBarOilMasksize;
        private System.Windows.Forms.LinkLabel linkLabelOilEffectMaskSize;
        private System.Windows.Forms.NumericUpDown nudMaskSize;
        private XPButton xpButtonApplyOilEffect;
        private OilPaintingEffectManager oilManager = null;
        private XPButton xpButtonHelp;
        private System.Windows.Forms.NumericUpDown nudDepth;

        /// <summary>
        /// The steps run in a fixed order. useOriginal must be settled before InitTabPages decides
        /// whether to show the Before tab, and rotation must be stored before
        /// InitializePhotoViewers copies it to the viewers. A null before means the original also
        /// serves as the before image.
        /// </summary>
        public PhotoArtisticEffectForm(Bitmap original, Bitmap before, int rot) {            
            InitializeComponent();
            if(before != null) {
                useOriginal = false;
                checkBoxUseOriginal.Visible = true;
                linkLabelUseOriginal.Visible = true;
                // The designer leaves the check box unchecked, so assigning false matches its
                // state. If the user checks it later, checkBoxUseOriginal_CheckedChanged switches
                // the base to the original.
                this.checkBoxUseOriginal.Checked = this.useOriginal;
            } else {
                checkBoxUseOriginal.Visible = false;
                linkLabelUseOriginal.Visible = false;
                this.useOriginal = true;
            }
            // Update Tab Pages
            this.InitTabPages();
            // Init Control sizes
            this.ResizeControls();
            // Init CommandManager
            this.commandManager = new CommandManager();

            rotation = rot;
            this.InitializePhotoViewers(original, before);
            // The progress bar and its cancel button move into the status bar and stay hidden
            // until DoBegin shows them. InitProgressControls then places them in status bar
            // coordinates.
            this.xpButtonProgressCancel.Parent = this.statusBarEditForm;
            this.progressBarEdit.Parent = this.statusBarEditForm;
            this.xpButtonProgressCancel.Visible = false;
            this.progressBarEdit.Visible = false;
            // Opens on the canvas pane, although the designer selected the oil pane.
            EyefinderEdit.SelectedPane = this.navPaneCanvas;
            this.InitProgressControls();
            // Runs last, after InitTabPages has already captured previousParms from the designer
            // values of the canvas controls. These defaults reach previousParms only when
            // ResetPrevParms or DoEnd updates it.
            this.InitImageParameters();
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only components held in the container are released here; the pages, managers and
            // viewers are disposed in PhotoEditForm_Closing.
            if (disposing) {
                if(components != null) {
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoArtisticEffectForm));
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
            this.EyefinderEdit = new TD.Eyefinder.NavigationBar();
            this.navPaneOilPaitingEffect = new TD.Eyefinder.NavigationPane();
            this.panelOilEffect = new System.Windows.Forms.Panel();
            this.checkBoxUseIntensity = new System.Windows.Forms.CheckBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.xpButtonApplyOilEffect = new BrileTor.ExtendedInterface.XPButton();
            this.rangeTrackBarOilMasksize = new BrileTor.ExtendedInterface.RangeTrackBar();
            this.linkLabelOilEffectMaskSize = new System.Windows.Forms.LinkLabel();
            this.nudMaskSize = new System.Windows.Forms.NumericUpDown();
            this.navPaneCanvas = new TD.Eyefinder.NavigationPane();
            this.panelCanvasEffect = new System.Windows.Forms.Panel();
            this.xpButtonApplyCanvas = new BrileTor.ExtendedInterface.XPButton();
            this.radioButtonBottomRight = new System.Windows.Forms.RadioButton();
            this.rangeTrackBarCanvasDepth = new BrileTor.ExtendedInterface.RangeTrackBar();
            this.radioButtonBottomLeft = new System.Windows.Forms.RadioButton();
            this.linkLabelCanvasDepth = new System.Windows.Forms.LinkLabel();
            this.radioButtonTopRight = new System.Windows.Forms.RadioButton();
            this.radioButtonTopLeft = new System.Windows.Forms.RadioButton();
            this.linkLabelCanvasDirection = new System.Windows.Forms.LinkLabel();
            this.nudDepth = new System.Windows.Forms.NumericUpDown();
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
            this.EyefinderEdit.SuspendLayout();
            this.navPaneOilPaitingEffect.SuspendLayout();
            this.panelOilEffect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaskSize)).BeginInit();
            this.navPaneCanvas.SuspendLayout();
            this.panelCanvasEffect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDepth)).BeginInit();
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
            this.xpButtonHelp.Location = new System.Drawing.Point(347, 29);
            this.xpButtonHelp.Name = "xpButtonHelp";
            this.xpButtonHelp.Pressed = false;
            this.xpButtonHelp.TabIndex = 17;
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
            this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectionTool;
            this.photoViewerOriginal.KeepAspectRatio = false;
            this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
            this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.STATIC_MOUSE_MODE;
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
            this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectionTool;
            this.photoViewerAfter.KeepAspectRatio = false;
            this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
            this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.STATIC_MOUSE_MODE;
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
            this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectionTool;
            this.photoViewerBefore.KeepAspectRatio = false;
            this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
            this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.STATIC_MOUSE_MODE;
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
            this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectionTool;
            this.photoViewerBAAfter.KeepAspectRatio = false;
            this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
            this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.STATIC_MOUSE_MODE;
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
            this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectionTool;
            this.photoViewerBABefore.KeepAspectRatio = false;
            this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
            this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.STATIC_MOUSE_MODE;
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
            // EyefinderEdit
            // 
            this.EyefinderEdit.Controls.Add(this.navPaneOilPaitingEffect);
            this.EyefinderEdit.Controls.Add(this.navPaneCanvas);
            this.EyefinderEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EyefinderEdit.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.EyefinderEdit.Location = new System.Drawing.Point(3, 16);
            this.EyefinderEdit.Name = "EyefinderEdit";
            this.EyefinderEdit.PaneFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.EyefinderEdit.SelectedPane = this.navPaneOilPaitingEffect;
            this.EyefinderEdit.ShowPanes = 2;
            this.EyefinderEdit.Size = new System.Drawing.Size(234, 584);
            this.EyefinderEdit.TabIndex = 0;
            this.EyefinderEdit.SelectedPaneChanged += new System.EventHandler(this.EyefinderEdit_SelectedPaneChanged);
            // 
            // navPaneOilPaitingEffect
            // 
            this.navPaneOilPaitingEffect.Controls.Add(this.panelOilEffect);
            this.navPaneOilPaitingEffect.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneOilPaitingEffect.LargeImage")));
            this.navPaneOilPaitingEffect.Location = new System.Drawing.Point(1, 25);
            this.navPaneOilPaitingEffect.Name = "navPaneOilPaitingEffect";
            this.navPaneOilPaitingEffect.Size = new System.Drawing.Size(232, 480);
            this.navPaneOilPaitingEffect.TabIndex = 3;
            this.navPaneOilPaitingEffect.Text = "Oil Painting Effect";
            // 
            // panelOilEffect
            // 
            this.panelOilEffect.Controls.Add(this.checkBoxUseIntensity);
            this.panelOilEffect.Controls.Add(this.linkLabel1);
            this.panelOilEffect.Controls.Add(this.xpButtonApplyOilEffect);
            this.panelOilEffect.Controls.Add(this.rangeTrackBarOilMasksize);
            this.panelOilEffect.Controls.Add(this.linkLabelOilEffectMaskSize);
            this.panelOilEffect.Controls.Add(this.nudMaskSize);
            this.panelOilEffect.Location = new System.Drawing.Point(4, 44);
            this.panelOilEffect.Name = "panelOilEffect";
            this.panelOilEffect.Size = new System.Drawing.Size(224, 344);
            this.panelOilEffect.TabIndex = 1;
            // 
            // checkBoxUseIntensity
            // 
            this.checkBoxUseIntensity.Location = new System.Drawing.Point(16, 104);
            this.checkBoxUseIntensity.Name = "checkBoxUseIntensity";
            this.checkBoxUseIntensity.Size = new System.Drawing.Size(16, 24);
            this.checkBoxUseIntensity.TabIndex = 41;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(40, 112);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(144, 16);
            this.linkLabel1.TabIndex = 40;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Use intensity algorithm";
            // 
            // xpButtonApplyOilEffect
            // 
            this.xpButtonApplyOilEffect.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonApplyOilEffect.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonApplyOilEffect.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonApplyOilEffect.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonApplyOilEffect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonApplyOilEffect.ImageIndex = 12;
            this.xpButtonApplyOilEffect.ImageList = this.imageListIcons;
            this.xpButtonApplyOilEffect.Location = new System.Drawing.Point(104, 312);
            this.xpButtonApplyOilEffect.Name = "xpButtonApplyOilEffect";
            this.xpButtonApplyOilEffect.Pressed = false;
            this.xpButtonApplyOilEffect.Size = new System.Drawing.Size(112, 23);
            this.xpButtonApplyOilEffect.TabIndex = 39;
            this.xpButtonApplyOilEffect.Text = "Apply Oil Effect";
            this.xpButtonApplyOilEffect.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonApplyOilEffect.Click += new System.EventHandler(this.xpButtonApplyOilPainting_Click);
            // 
            // rangeTrackBarOilMasksize
            // 
            this.rangeTrackBarOilMasksize.DivisionNum = 20;
            this.rangeTrackBarOilMasksize.HeightOfBar = 8;
            this.rangeTrackBarOilMasksize.HeightOfMark = 24;
            this.rangeTrackBarOilMasksize.HeightOfTick = 6;
            this.rangeTrackBarOilMasksize.InnerColor = System.Drawing.SystemColors.Control;
            this.rangeTrackBarOilMasksize.LeftColor = System.Drawing.Color.Cyan;
            this.rangeTrackBarOilMasksize.Location = new System.Drawing.Point(8, 176);
            this.rangeTrackBarOilMasksize.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.One;
            this.rangeTrackBarOilMasksize.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Plus;
            this.rangeTrackBarOilMasksize.Name = "rangeTrackBarOilMasksize";
            this.rangeTrackBarOilMasksize.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Normal;
            this.rangeTrackBarOilMasksize.RangeMaximum = 50;
            this.rangeTrackBarOilMasksize.RangeMedian = 50;
            this.rangeTrackBarOilMasksize.RangeMinimum = 4;
            this.rangeTrackBarOilMasksize.RightColor = System.Drawing.Color.Red;
            this.rangeTrackBarOilMasksize.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
            this.rangeTrackBarOilMasksize.Size = new System.Drawing.Size(152, 24);
            this.rangeTrackBarOilMasksize.TabIndex = 36;
            this.rangeTrackBarOilMasksize.TotalMaximum = 50;
            this.rangeTrackBarOilMasksize.TotalMinimum = 3;
            this.rangeTrackBarOilMasksize.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarOilMasksize_RangeChanging);
            // 
            // linkLabelOilEffectMaskSize
            // 
            this.linkLabelOilEffectMaskSize.Location = new System.Drawing.Point(16, 136);
            this.linkLabelOilEffectMaskSize.Name = "linkLabelOilEffectMaskSize";
            this.linkLabelOilEffectMaskSize.Size = new System.Drawing.Size(176, 24);
            this.linkLabelOilEffectMaskSize.TabIndex = 35;
            this.linkLabelOilEffectMaskSize.TabStop = true;
            this.linkLabelOilEffectMaskSize.Text = "Oil Painting Effect Mask Size:";
            this.linkLabelOilEffectMaskSize.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // nudMaskSize
            // 
            this.nudMaskSize.Location = new System.Drawing.Point(168, 184);
            this.nudMaskSize.Maximum = new System.Decimal(new int[] {
                                                                        50,
                                                                        0,
                                                                        0,
                                                                        0});
            this.nudMaskSize.Minimum = new System.Decimal(new int[] {
                                                                        3,
                                                                        0,
                                                                        0,
                                                                        0});
            this.nudMaskSize.Name = "nudMaskSize";
            this.nudMaskSize.Size = new System.Drawing.Size(48, 20);
            this.nudMaskSize.TabIndex = 37;
            this.nudMaskSize.Value = new System.Decimal(new int[] {
                                                                      7,
                                                                      0,
                                                                      0,
                                                                      0});
            this.nudMaskSize.ValueChanged += new System.EventHandler(this.nudOilMasksize_ValueChanged);
            // 
            // navPaneCanvas
            // 
            this.navPaneCanvas.Controls.Add(this.panelCanvasEffect);
            this.navPaneCanvas.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneCanvas.LargeImage")));
            this.navPaneCanvas.Location = new System.Drawing.Point(1, 25);
            this.navPaneCanvas.Name = "navPaneCanvas";
            this.navPaneCanvas.Size = new System.Drawing.Size(232, 480);
            this.navPaneCanvas.TabIndex = 4;
            this.navPaneCanvas.Text = "Canvas Effect";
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
            this.panelCanvasEffect.Location = new System.Drawing.Point(4, 16);
            this.panelCanvasEffect.Name = "panelCanvasEffect";
            this.panelCanvasEffect.Size = new System.Drawing.Size(224, 344);
            this.panelCanvasEffect.TabIndex = 1;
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
            this.xpButtonApplyCanvas.Text = "Apply Canvas";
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
            // rangeTrackBarCanvasDepth
            // 
            this.rangeTrackBarCanvasDepth.DivisionNum = 20;
            this.rangeTrackBarCanvasDepth.HeightOfBar = 8;
            this.rangeTrackBarCanvasDepth.HeightOfMark = 24;
            this.rangeTrackBarCanvasDepth.HeightOfTick = 6;
            this.rangeTrackBarCanvasDepth.InnerColor = System.Drawing.SystemColors.Control;
            this.rangeTrackBarCanvasDepth.LeftColor = System.Drawing.Color.Cyan;
            this.rangeTrackBarCanvasDepth.Location = new System.Drawing.Point(8, 240);
            this.rangeTrackBarCanvasDepth.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.One;
            this.rangeTrackBarCanvasDepth.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Plus;
            this.rangeTrackBarCanvasDepth.Name = "rangeTrackBarCanvasDepth";
            this.rangeTrackBarCanvasDepth.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Normal;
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
            // radioButtonBottomLeft
            // 
            this.radioButtonBottomLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonBottomLeft.Location = new System.Drawing.Point(16, 104);
            this.radioButtonBottomLeft.Name = "radioButtonBottomLeft";
            this.radioButtonBottomLeft.TabIndex = 33;
            this.radioButtonBottomLeft.Text = "Bottom Left";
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
            // groupBoxRight
            // 
            this.groupBoxRight.Controls.Add(this.EyefinderEdit);
            this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
            this.groupBoxRight.TabIndex = 9;
            this.groupBoxRight.TabStop = false;
            // 
            // PhotoArtisticEffectForm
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
            this.Name = "PhotoArtisticEffectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Apply Artistic Effects";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
            this.Load += new System.EventHandler(this.PhotoEditForm_Load);
            this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoArtisticEffectForm_HelpRequested);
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
            this.EyefinderEdit.ResumeLayout(false);
            this.navPaneOilPaitingEffect.ResumeLayout(false);
            this.panelOilEffect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaskSize)).EndInit();
            this.navPaneCanvas.ResumeLayout(false);
            this.panelCanvasEffect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudDepth)).EndInit();
            this.groupBoxRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// Holds the bitmap copied from the After page at closing. Assigning a new value disposes
        /// the bitmap held before, so a caller that keeps the old one must clone it first.
        /// </summary>
        public Bitmap Result {
            get {
                return newBitmap;
            }
            set {
                if(newBitmap != null) 
                    newBitmap.Dispose();
                newBitmap = value;
            }
        }

        /// <summary>
        /// Assigning disposes the previous page, so every assignment in this class passes a clone
        /// or a freshly built page, never a page that another property still uses.
        /// </summary>
        public override GraphicPage SavedPage {
            get {
                return _savedPage;
            }
            set {
                if(_savedPage != null)
                    _savedPage.Dispose();
                _savedPage = value;
            }
        }
        
        /// <summary>
        /// Assigning disposes the previous After page and hands the new one to both the After tab
        /// viewer and the right half of the Before &amp; After tab, so both show the same object.
        /// </summary>
        public override GraphicPage AfterPage {
            get {
                return _afterPage;
            }
            set {
                if(_afterPage != null)
                    _afterPage.Dispose();
                _afterPage = value;
                photoViewerAfter.SetPage(_afterPage);
                photoViewerBAAfter.SetPage(_afterPage);
            }
        }

        public GraphicPage BeforePage {
            get {
                return _beforePage;
            }
            set {
                if(_beforePage != null)
                    _beforePage.Dispose();
                _beforePage = value;
            }
        }
        /// <summary>
        /// Like the other page properties, assigning disposes the old page. photoViewerBABefore may
        /// show OriginalPage directly rather than a copy.
        /// </summary>
        public GraphicPage OriginalPage {
            get {
                return _originalPage;
            }
            set {
                if(_originalPage != null)
                    _originalPage.Dispose();
                _originalPage = value;
            }
        }
        
        #endregion
        
        #region Common Progress Methods
        
        /// <summary>
        /// Stores the text in TitleRoot, which UpdateStatusText puts before the percentage in the
        /// window title.
        /// </summary>
        protected override void DoSetText(string text) {
            this.TitleRoot = text;
        }

        /// <summary>
        /// Left empty: this dialog opens no other form or preview for the document.
        /// </summary>
        protected override void DoShowForm(object doc) {
        }

        protected override void DoShowPreview(object doc) {
        }

        /// <summary>
        /// Shows the progress controls and disables the buttons before setting the range, so the
        /// bar starts at the minimum.
        /// </summary>
        protected override void DoBegin(int minimum, int maximum) {
            DoBegin();
            DoSetRange(minimum, maximum);
        }

        /// <summary>
        /// The apply buttons and the parameter controls are not part of ResetButtonStates, so they
        /// stay enabled while work runs.
        /// </summary>
        protected override void DoBegin() {
            xpButtonProgressCancel.Visible = true;
            progressBarEdit.Visible = true;
            ResetButtonStates(false);
        }

        /// <summary>
        /// Treats val as the new absolute position, as DoStepTo does, not as an amount to add.
        /// ProgressBar throws ArgumentOutOfRangeException if val lies outside the range set by
        /// DoSetRange.
        /// </summary>
        protected override void DoIncrement(int val) {
            progressBarEdit.Value = val;
            UpdateStatusText(val);
        }

        protected override void DoStepTo(int val) {
            progressBarEdit.Value = val;
            UpdateStatusText(val);
        }

        protected override void DoSetRange(int minimum, int maximum) {
            progressBarEdit.Minimum = minimum;
            progressBarEdit.Maximum = maximum;
            progressBarEdit.Value = minimum;
        }

        /// <summary>
        /// Finishes a run. The pending EditCommand is executed through commandManager so that it
        /// enters the undo history. For a canvas or oil command, currentParms becomes
        /// previousParms, so the next apply records these settings as its starting point. Any other
        /// command instead snapshots the After page into SavedPage. ResetButtonStates(true) enables
        /// all buttons first, and CheckUndoRedoStatus then narrows Ok, Undo, Redo and Revert to the
        /// history, so this order must be kept.
        /// </summary>
        protected override void DoEnd() {
            IsThreadRunning = false;
            progressBarEdit.Visible = false;
            xpButtonProgressCancel.Visible = false;
            this.Text = "Apply Artistic Effects";
            if (EditCommand != null) {
                commandManager.ExecuteCommand (EditCommand) ;
                if((EditCommand is CanvasEffectCommand) || (EditCommand is OilPaintingEffectCommand)) 
                    previousParms = currentParms;
                else
                    SavedPage = (GraphicPage)AfterPage.Clone();
            }
            ResetButtonStates(true);
            CheckUndoRedoStatus();
            // Both After panels repaint to show the page as it stands after the command.
            panelBAAfter.Invalidate(true);
            panelAfter.Invalidate(true);
        }

        protected override void DoPreviewEnd() {
        }

        /// <summary>
        /// The percentage is Value * 100 / (Maximum - Minimum) in integer arithmetic. With a range
        /// of 0..200 and a Value of 50, the title reads TitleRoot followed by " - 25% complete".
        /// Maximum must differ from Minimum, because equal bounds make the division divide by zero.
        /// </summary>
        protected override void UpdateStatusText(int count) {
            this.Text = TitleRoot + String.Format(" - {0}% complete",((progressBarEdit.Value * 100) /(progressBarEdit.Maximum - progressBarEdit.Minimum)));
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Restores the effect controls to their defaults: depth 4 with the top-left direction for
        /// the canvas, and mask size 7 with the intensity algorithm for the oil effect. Each track
        /// bar is also set directly, which covers the case where its spin box already held the
        /// value and raised no ValueChanged.
        /// </summary>
        private void InitImageParameters() {
            nudDepth.Value = 4;
            rangeTrackBarCanvasDepth.RangeMinimum = 4;
            radioButtonTopLeft.Checked = true;
            nudMaskSize.Value = 7;
            rangeTrackBarOilMasksize.RangeMinimum = 7;
            checkBoxUseIntensity.Checked = true;
        }

        /// <summary>
        /// Reads depth and direction from the canvas controls. The mapping from radio buttons to
        /// directions must stay the inverse of ResetImageParms(CanvasParams): Bottom Right yields
        /// TopRightToBottomLeft, and Top Right, or no radio checked, falls through to
        /// BottomRightToTopLeft. On an exception the error is logged and null is returned.
        /// </summary>
        private CanvasParams BuildCanvasParam() {
            try{
                CanvasParams parms = new CanvasParams();
                parms.depth = (int)nudDepth.Value;
                if(radioButtonBottomLeft.Checked) {
                    parms.direction = Directions.BottomLeftToTopRight;
                } else if(radioButtonBottomRight.Checked) {
                    parms.direction = Directions.TopRightToBottomLeft;
                } else if(radioButtonTopLeft.Checked) {
                    parms.direction = Directions.TopLeftToBottomRight;
                } else {
                    parms.direction = Directions.BottomRightToTopLeft;
                }
                return parms;
            }catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:BuildCanvasParam - " + exp.ToString());
            }
            return null;
        }

        /// <summary>
        /// Reads the mask size, held to 3 to 50 by the spin box range, and the intensity flag. On
        /// an exception the error is logged and null is returned.
        /// </summary>
        private OilPaintingParams BuildOilPaintingParam() {
            try {
                OilPaintingParams parms = new OilPaintingParams();
                parms.maskSize = (int)nudMaskSize.Value;
                parms.useIntensity = checkBoxUseIntensity.Checked;
                return parms;
            }catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:BuildCanvasParam - " + exp.ToString());
            }
            return null;
        }

        /// <summary>
        /// Fits the progress bar to the first status panel and puts the cancel button just to its
        /// right, both at full status bar height. With the designer values, a status bar X of 3 and
        /// a panel width of 656, the button lands at X 659. It is called again on each resize
        /// because that panel springs with the form width.
        /// </summary>
        private void InitProgressControls() {
            progressBarEdit.Width = statusBarPanelProgress.Width;
            progressBarEdit.Height = statusBarEditForm.Height;
            xpButtonProgressCancel.Height = statusBarEditForm.Height;
            progressBarEdit.Location = new Point(0, 0);
            xpButtonProgressCancel.Location = new Point(statusBarEditForm.Location.X + statusBarPanelProgress.Width, 0);
        }

        /// <summary>
        /// Builds the pages that every viewer shows. Each base page is sized to its bitmap and
        /// holds one inactive layer with the image, so object 0 of layer 0 is the picture that
        /// PhotoEditForm_Closing reads back. SavedPage clones whichever base is in use and gains an
        /// empty active layer 1, and AfterPage clones SavedPage, so the two start equal but are
        /// separate page objects. Any exception is logged, which can leave some pages null.
        /// </summary>
        private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage) {
            try {                
                photoViewerOriginal.DisplayMode = DisplayMode.ZOOM;
                photoViewerBABefore.DisplayMode = DisplayMode.ZOOM;
                photoViewerAfter.DisplayMode = DisplayMode.ZOOM;
                photoViewerBAAfter.DisplayMode = DisplayMode.ZOOM;

                photoViewerOriginal.Rotation = rotation;
                photoViewerBABefore.Rotation = rotation;
                photoViewerAfter.Rotation = rotation;
                photoViewerBAAfter.Rotation = rotation;
                GraphicPage tempPage = new GraphicPage(new RectangleF(new PointF(0, 0), 
                    new SizeF(originalImage.Width, originalImage.Height)));
                GraphicImage image = new GraphicImage(originalImage);
                GraphicLayer tempLayer = new GraphicLayer();
                tempLayer.IsActive = false;
                tempLayer.AddObject(image);
                tempPage.AddLayer(tempLayer);
                OriginalPage = tempPage;
                photoViewerOriginal.Page = OriginalPage;
                if(useOriginal) {
                    // With no separate before image, the left pane of the Before & After tab shows
                    // OriginalPage itself, not a copy. photoViewerBefore gets no page, since its
                    // tab is not shown.
                    photoViewerBABefore.Page = (GraphicPage)OriginalPage;
                    SavedPage = (GraphicPage)OriginalPage.Clone();
                } else {
                    GraphicPage tempPage2 = new GraphicPage(new RectangleF(new PointF(0, 0), 
                        new SizeF(beforeImage.Width, beforeImage.Height)));
                    image = new GraphicImage(beforeImage);
                    tempLayer = new GraphicLayer();
                    tempLayer.IsActive = false;
                    tempLayer.AddObject(image);
                    tempPage2.AddLayer(tempLayer);
                    BeforePage = tempPage2;
                    photoViewerBefore.Page = BeforePage;
                    photoViewerBefore.DisplayMode = DisplayMode.ZOOM;
                    photoViewerBefore.Rotation = rotation;
                    photoViewerBABefore.Page = (GraphicPage)BeforePage;
                    SavedPage = (GraphicPage)BeforePage.Clone();
                }
                // The empty active layer at index 1 sits above the image layer on SavedPage.
                tempLayer = new GraphicLayer();
                tempLayer.IsActive = true;
                SavedPage.AddLayer(tempLayer);
                SavedPage.ActiveLayerNumber = 1;
                AfterPage = (GraphicPage)SavedPage.Clone();
            }catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:InitializePhotoViewers - " + exp.ToString());
            }
        }

        /// <summary>
        /// Discards every edit. SavedPage and AfterPage are rebuilt from two separate clones of the
        /// current base page, each with a fresh empty active layer at index 1, so replacing one
        /// later through its setter does not dispose the other. It also returns the viewers to fit
        /// mode, disables Ok, Redo, Revert and Undo, clears the command history and resets the
        /// effect controls to their defaults. The zoom combo box keeps its selection.
        /// </summary>
        private void RevertPhotoViewers() {
            try {
                GraphicPage tempPage;
                GraphicPage tempPage2;
                if(useOriginal) {
                    tempPage = (GraphicPage)OriginalPage.Clone();
                    tempPage2 = (GraphicPage)OriginalPage.Clone();
                    photoViewerBABefore.Page = OriginalPage;
                } else {
                    tempPage = (GraphicPage)BeforePage.Clone();
                    tempPage2 = (GraphicPage)BeforePage.Clone();
                    photoViewerBABefore.Page = BeforePage;
                }
                GraphicLayer tempLayer = new GraphicLayer();
                tempLayer.IsActive = true;
                tempPage.AddLayer(tempLayer);
                tempPage.ActiveLayerNumber = 1;
                GraphicLayer tempLayer2 = new GraphicLayer();
                tempLayer2.IsActive = true;
                tempPage2.AddLayer(tempLayer2);
                tempPage2.ActiveLayerNumber = 1;
                SavedPage = tempPage2;
                AfterPage = tempPage;
                photoViewerAfter.DisplayMode = DisplayMode.ZOOM;        
                photoViewerBAAfter.DisplayMode = DisplayMode.ZOOM;
                photoViewerBABefore.DisplayMode = DisplayMode.ZOOM;
                photoViewerBefore.DisplayMode = DisplayMode.ZOOM;
                photoViewerOriginal.DisplayMode = DisplayMode.ZOOM;
                xpButtonOk.Enabled = false;
                xpButtonRedo.Enabled = false;
                xpButtonRevert.Enabled=false;
                xpButtonUndo.Enabled=false;
                commandManager.Clear();
                ResetImageParms();
                RefreshActivePanels();
            } catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:RevertPhotoViewers - " + exp.ToString());
            }
        }

        /// <summary>
        /// Applies the zoom combo choice to all five viewers. Each viewer starts in NORMAL. The
        /// first three entries switch to a display mode, while the percentage entries keep NORMAL
        /// and set ZoomFactor; for example, index 4, "50%", gives 0.5. If SelectedIndex is -1, as
        /// after typing text, no case matches and the viewers stay in NORMAL at their current
        /// factors.
        /// </summary>
        private void ViewZoom() {
            try {
                photoViewerAfter.DisplayMode = DisplayMode.NORMAL;
                photoViewerBAAfter.DisplayMode = DisplayMode.NORMAL;
                photoViewerBABefore.DisplayMode = DisplayMode.NORMAL;
                photoViewerBefore.DisplayMode = DisplayMode.NORMAL;
                photoViewerOriginal.DisplayMode = DisplayMode.NORMAL;
                switch((ZoomLevel)comboBoxZoom.SelectedIndex) {
                    case ZoomLevel.ZoomFit: {
                        photoViewerAfter.DisplayMode = DisplayMode.ZOOM;        
                        photoViewerBAAfter.DisplayMode = DisplayMode.ZOOM;
                        photoViewerBABefore.DisplayMode = DisplayMode.ZOOM;
                        photoViewerBefore.DisplayMode = DisplayMode.ZOOM;
                        photoViewerOriginal.DisplayMode = DisplayMode.ZOOM;
                    }
                        break;
                    case ZoomLevel.ActualSize: {
                        photoViewerAfter.DisplayMode = DisplayMode.ACTUAL;        
                        photoViewerBAAfter.DisplayMode = DisplayMode.ACTUAL;
                        photoViewerBABefore.DisplayMode = DisplayMode.ACTUAL;
                        photoViewerBefore.DisplayMode = DisplayMode.ACTUAL;
                        photoViewerOriginal.DisplayMode = DisplayMode.ACTUAL;
                    }
                        break;
                    case ZoomLevel.Stretch: {
                        photoViewerAfter.DisplayMode = DisplayMode.STRETCH;        
                        photoViewerBAAfter.DisplayMode = DisplayMode.STRETCH;
                        photoViewerBABefore.DisplayMode = DisplayMode.STRETCH;
                        photoViewerBefore.DisplayMode = DisplayMode.STRETCH;
                        photoViewerOriginal.DisplayMode = DisplayMode.STRETCH;
                    }
                        break;
                    case ZoomLevel.Zoom_25: {
                        photoViewerAfter.ZoomFactor = 0.25F;        
                        photoViewerBAAfter.ZoomFactor = 0.25F;
                        photoViewerBABefore.ZoomFactor = 0.25F;
                        photoViewerBefore.ZoomFactor = 0.25F;
                        photoViewerOriginal.ZoomFactor = 0.25F;
                    }
                        break;
                    case ZoomLevel.Zoom_50: {
                        photoViewerAfter.ZoomFactor = .5F;        
                        photoViewerBAAfter.ZoomFactor = .5F;
                        photoViewerBABefore.ZoomFactor = .5F;
                        photoViewerBefore.ZoomFactor = .5F;
                        photoViewerOriginal.ZoomFactor = .5F;
                    }
                        break;
                    case ZoomLevel.Zoom_100: { 
                        photoViewerAfter.ZoomFactor = 1F;        
                        photoViewerBAAfter.ZoomFactor = 1F;
                        photoViewerBABefore.ZoomFactor = 1F;
                        photoViewerBefore.ZoomFactor = 1F;
                        photoViewerOriginal.ZoomFactor = 1F;
                    }
                        break;
                    case ZoomLevel.Zoom_150: {
                        photoViewerAfter.ZoomFactor = 1.5F;        
                        photoViewerBAAfter.ZoomFactor = 1.5F;
                        photoViewerBABefore.ZoomFactor = 1.5F;
                        photoViewerBefore.ZoomFactor = 1.5F;
                        photoViewerOriginal.ZoomFactor = 1.5F;
                    }
                        break;
                    case ZoomLevel.Zoom_200: {
                        photoViewerAfter.ZoomFactor = 2F;        
                        photoViewerBAAfter.ZoomFactor = 2F;
                        photoViewerBABefore.ZoomFactor = 2F;
                        photoViewerBefore.ZoomFactor = 2F;
                        photoViewerOriginal.ZoomFactor = 2F;
                    }
                        break;
                    case ZoomLevel.Zoom_300: {
                        photoViewerAfter.ZoomFactor = 3F;        
                        photoViewerBAAfter.ZoomFactor = 3F;
                        photoViewerBABefore.ZoomFactor = 3F;
                        photoViewerBefore.ZoomFactor = 3F;
                        photoViewerOriginal.ZoomFactor = 3F;
                    }
                        break;
                    case ZoomLevel.Zoom_500: {
                        photoViewerAfter.ZoomFactor = 5F;        
                        photoViewerBAAfter.ZoomFactor = 5F;
                        photoViewerBABefore.ZoomFactor = 5F;
                        photoViewerBefore.ZoomFactor = 5F;
                        photoViewerOriginal.ZoomFactor = 5F;
                    }
                        break;
                }       
                RefreshActivePanels();
            }catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:ViewZoom - " + exp.ToString());
            }
        }

        /// <summary>
        /// Steps the zoom of all five viewers by 0.1 together. PhotoViewer keeps each factor at
        /// 0.01 or more, so repeated zoom-out stops there.
        /// </summary>
        private void ZoomPhotoViewers(bool bZoomIn) {
            try {
                // Switches every viewer to NORMAL first, matching how ViewZoom applies the
                // percentage levels. From a factor of 1, one zoom-in gives 1.1 and three zoom-outs
                // give about 0.7.
                photoViewerAfter.DisplayMode = DisplayMode.NORMAL;
                photoViewerBAAfter.DisplayMode = DisplayMode.NORMAL;
                photoViewerBABefore.DisplayMode = DisplayMode.NORMAL;
                photoViewerBefore.DisplayMode = DisplayMode.NORMAL;
                photoViewerOriginal.DisplayMode = DisplayMode.NORMAL;
                if(bZoomIn) {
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
            }catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:ZoomPhotoViewers - " + exp.ToString());
            }
        }

        /// <summary>
        /// Adds a quarter turn and wraps with the float remainder, so 270 becomes 360 and then 0.
        /// The same angle goes to all five viewers, starting from the rot given to the constructor.
        /// </summary>
        private void RotatePhotoViewers() {
            try {
                rotation += 90;
                rotation %= 360.0F;
                photoViewerAfter.Rotation = rotation;
                photoViewerBAAfter.Rotation = rotation;
                photoViewerBABefore.Rotation = rotation;
                photoViewerBefore.Rotation = rotation;
                photoViewerOriginal.Rotation = rotation;
                RefreshActivePanels();
            } catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:RotatePhotoViewers - " + exp.ToString());
            }
        }

        /// <summary>
        /// Repaints only the selected tab and its children; the other tabs paint their current
        /// state when they are selected.
        /// </summary>
        private void RefreshActivePanels() {
            if(tabControlEditPhoto.SelectedTab == tabPageAfter) {
                tabPageAfter.Invalidate(true);
            } else if(tabControlEditPhoto.SelectedTab == tabPageBefore) {
                tabPageBefore.Invalidate(true);
            } else if(tabControlEditPhoto.SelectedTab == tabPageBeforeAfter) {
                tabPageBeforeAfter.Invalidate(true);
            } else if(tabControlEditPhoto.SelectedTab == tabPageOriginal) {
                tabPageOriginal.Invalidate(true);
            }
        }

        /// <summary>
        /// Repaints the whole form under a lock on this form, the same object the apply handlers
        /// lock while starting an effect.
        /// </summary>
        private void UpdatePreviewPans() {
            try {
                lock(this) {
                    Invalidate(true);
                }
            } catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:UpdatePreviewPans - " + exp.ToString());
            }
        }

        /// <summary>
        /// Same as the overload above, limited to rect in form client coordinates.
        /// </summary>
        private void UpdatePreviewPans(Rectangle rect) {
            try {
                lock(this) {
                    Invalidate(rect, true);
                }
            } catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:UpdatePreviewPans2 - " + exp.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the tab list in the display order Original, Before (only when a separate before
        /// image is in use), After, Before &amp; After, replacing the designer order, and opens on
        /// Before &amp; After. It also seeds previousParms from the canvas controls as they stand
        /// at this point. Layout is suspended so the tabs are rearranged in one pass.
        /// </summary>
        private void InitTabPages() {
            this.SuspendLayout();
            tabControlEditPhoto.TabPages.Clear();
            tabControlEditPhoto.TabPages.Add(tabPageOriginal);
            if(!useOriginal) {
                tabControlEditPhoto.TabPages.Add(tabPageBefore);
            }
            tabControlEditPhoto.TabPages.Add(tabPageAfter);
            tabControlEditPhoto.TabPages.Add(tabPageBeforeAfter);
            tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;
            this.previousParms = this.BuildCanvasParam();
            this.ResumeLayout();
        }
        
        /// <summary>
        /// Resets the effect controls to their defaults with layout suspended; errors are logged.
        /// </summary>
        private void ResetImageParms() {
            try {
                this.SuspendLayout();
                this.InitImageParameters();
                this.ResumeLayout();
            } catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:ResetImageParms - " + exp.ToString());
            }
        }

        /// <summary>
        /// Loads saved canvas settings into the controls. The direction switch is the inverse of
        /// BuildCanvasParam; for example, TopRightToBottomLeft checks Bottom Right. A null parms
        /// raises an exception that is logged, leaving the controls as they were.
        /// </summary>
        private void ResetImageParms(CanvasParams parms) {
            try {
                this.SuspendLayout();
                rangeTrackBarCanvasDepth.RangeMinimum = parms.depth;
                nudDepth.Value = parms.depth;
                switch(parms.direction) {
					case Directions.BottomLeftToTopRight:
						radioButtonBottomLeft.Checked = true;
						break;
					case Directions.TopRightToBottomLeft:
						radioButtonBottomRight.Checked = true;
						break;
					case Directions.TopLeftToBottomRight:
						radioButtonTopLeft.Checked = true;
						break;
					case Directions.BottomRightToTopLeft:
                        radioButtonTopRight.Checked = true;
                        break;
                }
                this.ResumeLayout();
            }catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:ResetImageParms2 - " + exp.ToString());
            }
        }

        /// <summary>
        /// Loads saved oil settings into both the track bar and the spin box so they agree. A mask
        /// size outside 3 to 50 makes the spin box throw, and the exception is logged.
        /// </summary>
        private void ResetImageParms(OilPaintingParams parms) {
            try {
                this.SuspendLayout();
                rangeTrackBarOilMasksize.RangeMinimum = parms.maskSize;
                nudMaskSize.Value = parms.maskSize;
                checkBoxUseIntensity.Checked = parms.useIntensity;
                this.ResumeLayout();
            } catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:ResetImageParms3 - " + exp.ToString());
            }
        }

        /// <summary>
        /// Lays out the bottom row from the right edge of groupBoxBottom in 100-pixel steps: Help
        /// at width - 110, then Cancel, Ok, Redo and Undo at width - 210, - 310, - 410 and - 510,
        /// all on Cancel's current row. A width of 768 gives 658, 558, 458, 358 and 258. The Before
        /// &amp; After halves then split the tab width, less the splitter, evenly; for example,
        /// (519 - 30) / 2 = 244 in integer division.
        /// </summary>
        private void ResizeControls() {
            int height = this.Height-100;
            this.groupBoxBottom.Height = 100;
            this.groupBoxLeft.Height = height;
            int yLoc = xpButtonCancel.Location.Y;
            xpButtonHelp.Location = new Point(groupBoxBottom.Width - 110, yLoc);
            xpButtonCancel.Location = new Point(groupBoxBottom.Width - 165 - 30 - 15, yLoc);
            xpButtonOk.Location = new Point(groupBoxBottom.Width - 220 - 60 - 30, yLoc);
            xpButtonRedo.Location = new Point(groupBoxBottom.Width - 275 - 90 - 45, yLoc);
            xpButtonUndo.Location = new Point(groupBoxBottom.Width - 330 - 120 - 60, yLoc);
            int groupBoxWidth = (tabControlEditPhoto.Width - splitterBeforeAfter.Width)/2;
            groupBoxBeforeAfterLeft.Width = groupBoxWidth;
            groupBoxBeforeAfterRight.Width = groupBoxWidth;
        }

        /// <summary>
        /// Ok and Revert are enabled exactly when there is something to undo.
        /// checkBoxUseOriginal_CheckedChanged is the one place that enables Ok otherwise.
        /// </summary>
        private void CheckUndoRedoStatus() {
            xpButtonRedo.Enabled = commandManager.Redoable;
            xpButtonUndo.Enabled = commandManager.Undoable;
            xpButtonOk.Enabled = commandManager.Undoable;
            xpButtonRevert.Enabled=commandManager.Undoable;
        }

        /// <summary>
        /// Toggles every dialog button except Help and the progress cancel button, plus the zoom
        /// combo and the use-original controls; the effect panes are not included.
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

        #region Event Handlers
        /// <summary>
        /// Sets the first button states: with an empty history, Ok, Undo, Redo and Revert start
        /// disabled.
        /// </summary>
        private void PhotoEditForm_Load(object sender, System.EventArgs e) {
            CheckUndoRedoStatus();
        }
        
        /// <summary>
        /// Besides the layout, a resize rebuilds previousParms from the selected pane's controls,
        /// replacing whatever DoEnd or a redo stored there.
        /// </summary>
        private void PhotoEditForm_Resize(object sender, System.EventArgs e) {
            ResizeControls();
            InitProgressControls();
            ResetPrevParms();
        }

        /// <summary>
        /// Any pane other than the canvas pane is treated as the oil pane.
        /// </summary>
        private void ResetPrevParms() {
            if(EyefinderEdit.SelectedPane == navPaneCanvas)
                previousParms = this.BuildCanvasParam();
            else
                previousParms = this.BuildOilPaintingParam();
        }

        /// <summary>
        /// Copies the picture out before anything is disposed. The image is object 0 of layer 0 of
        /// AfterPage, and cloning its bitmap keeps Result valid after the page is released. The
        /// pages are then released through their fields and set to null, followed by the command
        /// manager, any effect manager created by an apply, and all five viewers.
        /// </summary>
        private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            if(!e.Cancel && AfterPage != null) {
                GraphicLayer layer = AfterPage.GetLayerAt(0);
                GraphicImage img = (GraphicImage)layer.GetObjectAt(0);
                this.newBitmap = (Bitmap)img.Bitmap.Clone(); 
            }
            if(_afterPage != null) {
                _afterPage.Dispose();
                _afterPage = null;
            }
            if(_beforePage != null) {
                _beforePage.Dispose();
                _beforePage = null;
            }
            if(_originalPage != null) {
                _originalPage.Dispose();
                _originalPage = null;
            }
            if(_savedPage != null) {
                _savedPage.Dispose();
                _savedPage = null;
            }
            if(commandManager != null) commandManager.Dispose();
			if (canvasManager != null) canvasManager.Dispose();
			if (oilManager != null) oilManager.Dispose();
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

        /// <summary>
        /// Undo returns the command just undone, or null when there is none, in which case nothing
        /// changes. For an effect command, the controls go back to its PreviousParms and SavedPage
        /// takes a copy of the command's page; for any command, AfterPage shows a copy. Copies are
        /// used because the page setters dispose whatever they replace, so the command's own page
        /// is never handed to a setter.
        /// </summary>
        private void xpButtonUndo_Click(object sender, System.EventArgs e) {
            UndoableCommand command = (UndoableCommand)commandManager.Undo();
            if(command != null) {
                if(command is CanvasEffectCommand) {
                    CanvasEffectCommand canvasCommand = (CanvasEffectCommand)command;
                    this.ResetImageParms(canvasCommand.PreviousParms);
                    SavedPage = (GraphicPage)command.Page.Clone();
                } else if(command is OilPaintingEffectCommand) {
                    OilPaintingEffectCommand oilCommand = (OilPaintingEffectCommand)command;
                    this.ResetImageParms(oilCommand.PreviousParms);
                    SavedPage = (GraphicPage)command.Page.Clone();
                }
                AfterPage = (GraphicPage)command.Page.Clone();
                CheckUndoRedoStatus();
                panelAfter.Invalidate(true);
                panelBAAfter.Invalidate(true);
            }
        }
        
        /// <summary>
        /// Redo mirrors Undo. previousParms takes the command's PreviousParms and the controls show
        /// its CurrentParms, so a later progress cancel restores the redone command's starting
        /// settings. Unlike Undo, it leaves SavedPage as it was.
        /// </summary>
        private void xpButtonRedo_Click(object sender, System.EventArgs e) {
            UndoableCommand command = (UndoableCommand)commandManager.Redo();
            if (command!=null) {
                if(command is CanvasEffectCommand) {
                    CanvasEffectCommand canvasCommand = (CanvasEffectCommand)command;
                    previousParms = canvasCommand.PreviousParms;
                    this.ResetImageParms(canvasCommand.CurrentParms);
                } else if(command is OilPaintingEffectCommand) {
                    OilPaintingEffectCommand oilCommand = (OilPaintingEffectCommand)command;
                    previousParms = oilCommand.PreviousParms;
                    this.ResetImageParms(oilCommand.CurrentParms);
                }
                AfterPage = (GraphicPage)command.Page.Clone();
                CheckUndoRedoStatus();
                panelAfter.Invalidate(true);
                panelBAAfter.Invalidate(true);
            }
        }
        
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
        /// Setting SelectedIndex raises SelectedIndexChanged, and so runs ViewZoom, only when the
        /// index changes. The explicit call covers the case where Zoom Fit was already selected;
        /// otherwise ViewZoom runs twice with the same result.
        /// </summary>
        private void xpButtonZoomFit_Click(object sender, System.EventArgs e) {
            comboBoxZoom.SelectedIndex = 0;
            ViewZoom();
        }

        private void xpButtonRevert_Click(object sender, System.EventArgs e) {
            RevertPhotoViewers();
        }

        private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e) {
            ViewZoom();
        }
        
        /// <summary>
        /// Both After viewers show the same page object, so selecting an object in one selects that
        /// same object in the other and puts it in selection mode. Deselection is not mirrored.
        /// </summary>
        private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e) {
            if(e.Selected) {
                photoViewerAfter.SelectObject(e.GraphicObject);
                photoViewerAfter.MouseMode = MOUSE_MODE.SELECTION_MOUSE_MODE;
                photoViewerAfter.DrawingTool = DrawingTool.SelectionTool;
                photoViewerAfter.Invalidate(true);
            }
        }
        
        /// <summary>
        /// The reverse direction of photoViewerBAAfter_SelectedObjectChanged.
        /// </summary>
        private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e) {
            if(e.Selected) {
                photoViewerBAAfter.SelectObject(e.GraphicObject);
                photoViewerBAAfter.MouseMode = MOUSE_MODE.SELECTION_MOUSE_MODE;
                photoViewerBAAfter.DrawingTool = DrawingTool.SelectionTool;
                photoViewerBAAfter.Invalidate(true);
            }
        }

        /// <summary>
        /// Moving or resizing in one After viewer changes the shared object, so the other viewer
        /// recomputes its selection box and repaints. The three handlers that follow do the same in
        /// each direction.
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
        /// Shows a balloon at the mouse pointer with the localized text for id, looked up through
        /// StringManager, after converting the mouse position to form client coordinates. Each call
        /// creates a new TipBalloon and stores it in tipBalloon. Errors are logged.
        /// </summary>
        private void ShowMessageBox(string id) {
            try {
                tipBalloon = new TipBalloon();
                tipBalloon.Message = ApplicationFramework.StringManager.GetString(id);
                Point point = PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
                tipBalloon.setBalloonPosition(this, point);
                tipBalloon.Show();
            } catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:ShowMessageBox - " + exp.ToString());
            }
        }

        /// <summary>
        /// Each link handler here shows the help balloon for its own string id.
        /// </summary>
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
        /// Switching the base resets all work through RevertPhotoViewers, which clears the history
        /// and disables Ok. Ok is then re-enabled so that the change of base alone can be accepted.
        /// Any exception is ignored, and the finally block restores the cursor either way.
        /// </summary>
        private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                this.useOriginal = this.checkBoxUseOriginal.Checked;
                this.RevertPhotoViewers();
                xpButtonOk.Enabled = true;
            } catch(Exception) {
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Puts the controls back to the settings of the last completed effect, choosing the
        /// overload by the runtime type of previousParms, and then asks the base to abort. A null
        /// previousParms matches neither branch.
        /// </summary>
        private void xpButtonProgressCancel_Click(object sender, System.EventArgs e) {
            if(previousParms is CanvasParams) {
                ResetImageParms((CanvasParams)this.previousParms);
            } else if(previousParms is OilPaintingParams){
                ResetImageParms((OilPaintingParams)this.previousParms);
            }
            AbortWork();
        }

        /// <summary>
        /// Changing panes clears any selection in both After viewers and reseeds previousParms from
        /// the newly shown pane.
        /// </summary>
        private void EyefinderEdit_SelectedPaneChanged(object sender, System.EventArgs e) {
            photoViewerAfter.DeleteSelectedObject();
            photoViewerBAAfter.DeleteSelectedObject();
            ResetPrevParms();
        }

        /// <summary>
        /// The track bar and spin box keep each other in step over depths 0 to 50. NumericUpDown
        /// raises ValueChanged only when its value really changes, so an update coming back from
        /// the other control ends the round trip.
        /// </summary>
        private void rangeTrackBarDepth_RangeChanging(object sender, System.EventArgs e) {
            nudDepth.Value = rangeTrackBarCanvasDepth.RangeMinimum;
        }

        private void nudDepth_ValueChanged(object sender, System.EventArgs e) {
            rangeTrackBarCanvasDepth.RangeMinimum = (int)nudDepth.Value;
        }

        /// <summary>
        /// Starts a canvas effect. The current settings and those of the last completed effect go
        /// to the base form, and one CanvasEffectManager, created with this form on the first
        /// click, is reused on later clicks. The lock is on this form, as in UpdatePreviewPans.
        /// Errors are logged.
        /// </summary>
        private void xpButtonApplyCanvas_Click(object sender, System.EventArgs e) {
            try {
                lock(this) {
                    currentParms = this.BuildCanvasParam();
                    base.ImageParam = this.currentParms;
                    base.PrevImageParam = this.previousParms;
                    if(canvasManager == null) {
                        canvasManager = new CanvasEffectManager(this);
                    }
                    canvasManager.CanvasEffect();
                }
            } catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:xpButtonApplyCanvas_Click - " + exp.ToString());
            }
        }

        /// <summary>
        /// The same two-way sync as for depth, over mask sizes 3 to 50.
        /// </summary>
        private void rangeTrackBarOilMasksize_RangeChanging(object sender, System.EventArgs e) {
            nudMaskSize.Value = rangeTrackBarOilMasksize.RangeMinimum;
        }

        private void nudOilMasksize_ValueChanged(object sender, System.EventArgs e) {
            rangeTrackBarOilMasksize.RangeMinimum = (int)nudMaskSize.Value;
        }

        /// <summary>
        /// Same flow as xpButtonApplyCanvas_Click, using the oil painting settings and a lazily
        /// created OilPaintingEffectManager.
        /// </summary>
        private void xpButtonApplyOilPainting_Click(object sender, System.EventArgs e) {
            try {
                lock(this) {
                    currentParms = this.BuildOilPaintingParam();
                    base.ImageParam = this.currentParms;
                    base.PrevImageParam = this.previousParms;
                    if(oilManager == null) {
                        oilManager = new OilPaintingEffectManager(this);
                    }
                    oilManager.OilPaintingEffect();
                }
            } catch(Exception exp) {
                LoggingError("PhotoArtisticEffectForm:xpButtonApplyOilPainting_Click - " + exp.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Routes the Help button through the same handler that F1 raises, passing the current
        /// mouse position.
        /// </summary>
        private void xpButtonHelp_Click(object sender, System.EventArgs e) {
            this.PhotoArtisticEffectForm_HelpRequested(this, 
                new System.Windows.Forms.HelpEventArgs(System.Windows.Forms.Control.MousePosition));
        }

        /// <summary>
        /// Opens the ImageOperations.htm help topic through Utils.
        /// </summary>
        private void PhotoArtisticEffectForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
            SystemFramework.Utils.OnHelpRequested(this, hlpevent, "ImageOperations.htm");
        }

        private void LoggingError(string msg) {
            SystemFramework.Utils.LogginError(msg);
        }

        /// <summary>
        /// The indexes mirror the items of comboBoxZoom in order, from "Zoom Fit" at 0 to "500%" at
        /// 9. ViewZoom casts SelectedIndex to this type, so the two lists must change together.
        /// </summary>
        private enum ZoomLevel {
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
    }
}
