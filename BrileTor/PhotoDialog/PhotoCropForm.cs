/*
 * Lets the user draw crop shapes over a photo, crop it, undo or redo each crop and hand the
 * cropped bitmap back through Result. Four pages hold the state. OriginalPage and the optional
 * BeforePage keep the source images, AfterPage is the page being cropped, and SavedPage is the
 * undo snapshot. Each page's setter disposes the page it replaces, so every assignment must be a
 * distinct clone. Both after viewers show the same AfterPage, so a selection, move or resize in
 * one is mirrored into the other. Crops and finished progress jobs are recorded in the command
 * manager, and its Undoable state drives OK, Undo and Revert.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoMessageBox;

namespace BrileTor.PhotoDialog
{
    [CLSCompliant(true)]
    public class PhotoCropForm : ProgressForm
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
		private System.Windows.Forms.ImageList imageListIcons;
        private Splitter splitterHorizontal;
        private Splitter splitterVertical;
        private XPButton xpButtonZoomIn;
        private XPButton xpButtonZoomOut;
        private XPButton xpButtonRotate;
        /// <summary>
        /// View angle in degrees, shared by all five viewers. It starts from the constructor's rot
        /// and RotatePhotoViewers steps it by 90.
        /// </summary>
        private float			   rotation = 0;
        private XPButton xpButtonZoomFit;
        private XPButton xpButtonRevert;
        private ToolTip toolTipPhotoEdit;
        private Splitter splitterBeforeAfter;
        /// <summary>
        /// History of recorded crops and progress-job commands. Its Undoable flag also decides
        /// whether OK and Revert are enabled.
        /// </summary>
        private CommandManager commandManager;
        private ColorDialog colorDialogPhotoEdit;
        private GroupBox groupBoxBeforeAfterLeft;
        private GroupBox groupBoxBeforeAfterRight;
        /// <summary>
        /// Replaced by a new balloon each time ShowMessageBox runs.
        /// </summary>
        private TipBalloon tipBalloon = null;
        private Panel panelReShape;
        private Panel panelBAAfter;
        private Panel panelBABefore;
        private Panel panelBefore;
        private Panel panelAfter;
        private Panel panelOriginal;
        private RadioButton radioButtonRectangle;
        private RadioButton radioButtonFreeHand;
        private RadioButton radioButtonEllipse;
        private ComboBox comboBoxAspectRatio;
        private ComboBox comboBoxZoom;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Values must stay in the same order as the comboBoxAspectRatio items, because
        /// CalculateAspectRatio casts the selected index straight to this enum.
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
        /// <summary>
        /// Values must stay in the same order as the comboBoxZoom items, because ViewZoom casts the
        /// selected index to this enum. For example "Stretch" is item 2, and 2 is Stretch.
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
        private PhotoViewer photoViewerOriginal;
        private PhotoViewer photoViewerBefore;
        private PhotoViewer photoViewerAfter;
        private PhotoViewer photoViewerBABefore;
        private PhotoViewer photoViewerBAAfter;
        /// <summary>
        /// Backing fields for the four page properties. Closing disposes them directly and nulls
        /// them, without going through the setters.
        /// </summary>
        private GraphicPage _originalPage = null, _beforePage = null, _afterPage = null, _savedPage = null;
        private Label label7;
        private Label label9;
        private Label label11;
        private RadioButton radioButtonCircle;
        private RadioButton radioButtonPolygon;
        private XPButton xpButtonCrop;
        private RadioButton radioButtonSelect;
        private XPButton xpButtonDelete;
        private CheckBox checkBoxShowGrid;
        private CheckBox checkBoxUseOriginal;
        private LinkLabel linkLabelUseOriginal;
        private StatusBar statusBarEditForm;
        private StatusBarPanel statusBarPanelProgress;
        private StatusBarPanel statusBarPanelButton;
        private ProgressBar progressBarEdit;
        private XPButton xpButtonProgressCancel;
        private XPButton xpButtonUndo;
        private XPButton xpButtonRedo;
        private XPButton xpButtonHelp;
        /// <summary>
        /// True when editing starts from the original image. It is false only while a before image
        /// exists and the Use Original box is unchecked.
        /// </summary>
        private bool useOriginal = true;
        /// <summary>
        /// Backing field of Result. Closing writes it directly with a clone of the after image.
        /// </summary>
        private Bitmap newBitmap = null;
        private GroupBox groupBoxRight;
        /// <summary>
        /// A non-null before image switches the form to editing the earlier result, and shows the
        /// Use Original option so the user can start from the original instead. The rot argument is
        /// the starting rotation applied to every viewer.
        /// </summary>
        public PhotoCropForm(Bitmap original, Bitmap before, int rot)
        {
            // Creates every control and wires its handlers, so all control fields are non-null
            // from here on.
            InitializeComponent();

            // useOriginal has to be decided here, before InitTabPages and InitializePhotoViewers.
            // Both of them branch on it.
            if (before != null)
            {
                useOriginal = false;
                checkBoxUseOriginal.Visible = true;
                linkLabelUseOriginal.Visible = true;
                // A new check box starts unchecked and useOriginal is false here, so this
                // assignment changes nothing. It raises no CheckedChanged, and RevertPhotoViewers
                // therefore does not run before any page exists.
                checkBoxUseOriginal.Checked = useOriginal;
            }
            else
            {
                checkBoxUseOriginal.Visible = false;
                linkLabelUseOriginal.Visible = false;
                // Without a before image the check box stays hidden, so useOriginal cannot change
                // later.
                useOriginal = true;
            }

            // Besides building the tab list, this selects the Before & After tab. The tools chosen
            // later therefore go to photoViewerBAAfter until the user switches tabs.
            InitTabPages();

            //Need to resize control to fit different system resolution
            ResizeControls();

            // Created before Load runs, because PhotoEditForm_Load reads its Undoable and Redoable
            // flags.
            commandManager = new CommandManager();

            //Initialize from photo edit command
            rotation = rot;
            // Exceptions are logged inside InitializePhotoViewers and not rethrown, so the form
            // still opens. Pages that were not yet assigned then stay null.
            InitializePhotoViewers(original, before);

            // Crop and Remove stay disabled until a shape is selected in one of the after viewers.
            // The aspect list stays disabled until Rectangle or Ellipse is chosen.
            this.xpButtonCrop.Enabled = false;
            this.xpButtonDelete.Enabled = false;
            // No tool is chosen at start, so both after viewers keep the DrawingTool.None set in
            // the designer.
            UncheckAllRadioButtons();
            this.comboBoxAspectRatio.Enabled = false;

            // The progress bar and its cancel button are moved onto the status bar. They stay
            // hidden until DoBegin.
            this.xpButtonProgressCancel.Parent = this.statusBarEditForm;
            this.progressBarEdit.Parent = this.statusBarEditForm;
            this.xpButtonProgressCancel.Visible = false;
            this.progressBarEdit.Visible = false;
            // Sizes the bar to the current first panel. Resize calls this again later.
            InitProgressControls();
        }

        protected override void  Dispose(bool disposing)
        {
            if( disposing )
            {
                // components owns the image list and the tool tip, both created with it as
                // container.
                if(components != null)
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
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoCropForm));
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
            this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonHelp.ImageIndex = 13;
            this.xpButtonHelp.ImageList = this.imageListIcons;
            this.xpButtonHelp.Location = new System.Drawing.Point(344, 16);
            this.xpButtonHelp.Name = "xpButtonHelp";
            this.xpButtonHelp.Pressed = false;
            this.xpButtonHelp.TabIndex = 15;
            this.xpButtonHelp.Text = "&Help";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
            this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.Default;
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
            this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonProgressCancel.ImageIndex = 10;
            this.xpButtonProgressCancel.ImageList = this.imageListIcons;
            this.xpButtonProgressCancel.Location = new System.Drawing.Point(512, 56);
            this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
            this.xpButtonProgressCancel.Pressed = false;
            this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
            this.xpButtonProgressCancel.TabIndex = 13;
            this.xpButtonProgressCancel.Text = "Cancel";
            this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.Default;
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
            this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonRevert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRevert.ImageIndex = 8;
            this.xpButtonRevert.ImageList = this.imageListIcons;
            this.xpButtonRevert.Location = new System.Drawing.Point(272, 32);
            this.xpButtonRevert.Name = "xpButtonRevert";
            this.xpButtonRevert.Pressed = false;
            this.xpButtonRevert.TabIndex = 6;
            this.xpButtonRevert.Text = "Re&vert";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonRevert, "Revert photo to its original");
            this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.Default;
            this.xpButtonRevert.Click += new System.EventHandler(this.xpButtonRevert_Click);
            // 
            // xpButtonZoomFit
            // 
            this.xpButtonZoomFit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonZoomFit.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonZoomFit.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonZoomFit.ImageIndex = 7;
            this.xpButtonZoomFit.ImageList = this.imageListIcons;
            this.xpButtonZoomFit.Location = new System.Drawing.Point(112, 31);
            this.xpButtonZoomFit.Name = "xpButtonZoomFit";
            this.xpButtonZoomFit.Pressed = false;
            this.xpButtonZoomFit.Size = new System.Drawing.Size(24, 24);
            this.xpButtonZoomFit.TabIndex = 5;
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomFit, "Fit To Page");
            this.xpButtonZoomFit.Type = BrileTor.ExtendedInterface.ButtonType.Default;
            this.xpButtonZoomFit.Click += new System.EventHandler(this.xpButtonZoomFit_Click);
            // 
            // xpButtonRotate
            // 
            this.xpButtonRotate.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRotate.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRotate.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonRotate.ImageIndex = 6;
            this.xpButtonRotate.ImageList = this.imageListIcons;
            this.xpButtonRotate.Location = new System.Drawing.Point(152, 31);
            this.xpButtonRotate.Name = "xpButtonRotate";
            this.xpButtonRotate.Pressed = false;
            this.xpButtonRotate.Size = new System.Drawing.Size(24, 24);
            this.xpButtonRotate.TabIndex = 4;
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonRotate, "Rotate Photo by 90 CW");
            this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.Default;
            this.xpButtonRotate.Click += new System.EventHandler(this.xpButtonRotate_Click);
            // 
            // xpButtonZoomOut
            // 
            this.xpButtonZoomOut.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonZoomOut.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonZoomOut.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonZoomOut.ImageIndex = 5;
            this.xpButtonZoomOut.ImageList = this.imageListIcons;
            this.xpButtonZoomOut.Location = new System.Drawing.Point(72, 31);
            this.xpButtonZoomOut.Name = "xpButtonZoomOut";
            this.xpButtonZoomOut.Pressed = false;
            this.xpButtonZoomOut.Size = new System.Drawing.Size(24, 24);
            this.xpButtonZoomOut.TabIndex = 3;
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomOut, "Zoom Out ");
            this.xpButtonZoomOut.Type = BrileTor.ExtendedInterface.ButtonType.Default;
            this.xpButtonZoomOut.Click += new System.EventHandler(this.xpButtonZoomOut_Click);
            // 
            // xpButtonZoomIn
            // 
            this.xpButtonZoomIn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonZoomIn.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonZoomIn.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonZoomIn.ImageIndex = 4;
            this.xpButtonZoomIn.ImageList = this.imageListIcons;
            this.xpButtonZoomIn.Location = new System.Drawing.Point(32, 31);
            this.xpButtonZoomIn.Name = "xpButtonZoomIn";
            this.xpButtonZoomIn.Pressed = false;
            this.xpButtonZoomIn.Size = new System.Drawing.Size(24, 24);
            this.xpButtonZoomIn.TabIndex = 2;
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomIn, "Zoom In (Enlarge)");
            this.xpButtonZoomIn.Type = BrileTor.ExtendedInterface.ButtonType.Default;
            this.xpButtonZoomIn.Click += new System.EventHandler(this.xpButtonZoomIn_Click);
            // 
            // xpButtonCancel
            // 
            this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonCancel.ImageIndex = 10;
            this.xpButtonCancel.ImageList = this.imageListIcons;
            this.xpButtonCancel.Location = new System.Drawing.Point(664, 32);
            this.xpButtonCancel.Name = "xpButtonCancel";
            this.xpButtonCancel.Pressed = false;
            this.xpButtonCancel.TabIndex = 1;
            this.xpButtonCancel.Text = "&Cancel";
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Default;
            // 
            // xpButtonOk
            // 
            this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonOk.ImageIndex = 12;
            this.xpButtonOk.ImageList = this.imageListIcons;
            this.xpButtonOk.Location = new System.Drawing.Point(560, 32);
            this.xpButtonOk.Name = "xpButtonOk";
            this.xpButtonOk.Pressed = false;
            this.xpButtonOk.TabIndex = 0;
            this.xpButtonOk.Text = "&Ok";
            this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Default;
            // 
            // xpButtonUndo
            // 
            this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonUndo.ImageIndex = 8;
            this.xpButtonUndo.ImageList = this.imageListIcons;
            this.xpButtonUndo.Location = new System.Drawing.Point(440, 16);
            this.xpButtonUndo.Name = "xpButtonUndo";
            this.xpButtonUndo.Pressed = false;
            this.xpButtonUndo.TabIndex = 8;
            this.xpButtonUndo.Text = "&Undo";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonUndo, "Undo last change");
            this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.Default;
            this.xpButtonUndo.Click += new System.EventHandler(this.xpButtonUndo_Click);
            // 
            // xpButtonRedo
            // 
            this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRedo.ImageIndex = 9;
            this.xpButtonRedo.ImageList = this.imageListIcons;
            this.xpButtonRedo.Location = new System.Drawing.Point(536, 16);
            this.xpButtonRedo.Name = "xpButtonRedo";
            this.xpButtonRedo.Pressed = false;
            this.xpButtonRedo.TabIndex = 9;
            this.xpButtonRedo.Text = "&Redo";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
            this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.Default;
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
            this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
            this.photoViewerOriginal.KeepAspectRatio = false;
            this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
            this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MM_NONE;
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
            this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MM_NONE;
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
            this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MM_NONE;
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
            this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MM_NONE;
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
            this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MM_NONE;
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
            this.panelReShape.Controls.Add(this.checkBoxShowGrid);
            this.panelReShape.Controls.Add(this.xpButtonDelete);
            this.panelReShape.Controls.Add(this.xpButtonCrop);
            this.panelReShape.Controls.Add(this.label11);
            this.panelReShape.Controls.Add(this.label9);
            this.panelReShape.Controls.Add(this.label7);
            this.panelReShape.Controls.Add(this.radioButtonSelect);
            this.panelReShape.Controls.Add(this.radioButtonPolygon);
            this.panelReShape.Controls.Add(this.radioButtonCircle);
            this.panelReShape.Controls.Add(this.comboBoxAspectRatio);
            this.panelReShape.Controls.Add(this.radioButtonEllipse);
            this.panelReShape.Controls.Add(this.radioButtonFreeHand);
            this.panelReShape.Controls.Add(this.radioButtonRectangle);
            this.panelReShape.Location = new System.Drawing.Point(16, 40);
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
            this.xpButtonDelete.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonDelete.ImageIndex = 11;
            this.xpButtonDelete.ImageList = this.imageListIcons;
            this.xpButtonDelete.Location = new System.Drawing.Point(112, 232);
            this.xpButtonDelete.Name = "xpButtonDelete";
            this.xpButtonDelete.Pressed = false;
            this.xpButtonDelete.TabIndex = 16;
            this.xpButtonDelete.Text = "Re&move";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonDelete, "Delet all selected cropping shapes");
            this.xpButtonDelete.Type = BrileTor.ExtendedInterface.ButtonType.Default;
            this.xpButtonDelete.Click += new System.EventHandler(this.xpButtonDelete_Click);
            // 
            // xpButtonCrop
            // 
            this.xpButtonCrop.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonCrop.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonCrop.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonCrop.BtnStyle = BrileTor.ExtendedInterface.XPStyle.XP;
            this.xpButtonCrop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonCrop.ImageIndex = 1;
            this.xpButtonCrop.ImageList = this.imageListIcons;
            this.xpButtonCrop.Location = new System.Drawing.Point(112, 312);
            this.xpButtonCrop.Name = "xpButtonCrop";
            this.xpButtonCrop.Pressed = false;
            this.xpButtonCrop.TabIndex = 13;
            this.xpButtonCrop.Text = "&Crop";
            this.toolTipPhotoEdit.SetToolTip(this.xpButtonCrop, "Crop photo with the shape drawn on top of photo");
            this.xpButtonCrop.Type = BrileTor.ExtendedInterface.ButtonType.Default;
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
            // groupBoxRight
            // 
            this.groupBoxRight.Controls.Add(this.panelReShape);
            this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
            this.groupBoxRight.TabIndex = 12;
            this.groupBoxRight.TabStop = false;
            // 
            // PhotoCropForm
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
            this.Name = "PhotoCropForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Photo Cropping";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
            this.Load += new System.EventHandler(this.PhotoEditForm_Load);
            this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoCropForm_HelpRequested);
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
        /// The cropped bitmap handed back to the caller. It is filled when the form closes without
        /// being cancelled. Assigning a new value disposes the bitmap held before, so a caller must
        /// not keep using an old Result after setting another one.
        /// </summary>
        public Bitmap Result
        {
            get
            {
                // Null until Closing has copied the after image out.
                return newBitmap;
            }
            set
            {
                if (newBitmap != null)
                    newBitmap.Dispose();
                // Null is accepted and clears the result after the old bitmap has been disposed.
                newBitmap = value;
            }
        }
		#region GetClone
		/// <summary>
		/// Page kept as the undo snapshot of the after page. The setter disposes the previous page,
		/// so the value assigned must be a separate instance. Never assign AfterPage itself or a
		/// page still owned by a command; clone it first.
		/// </summary>
		public override GraphicPage SavedPage 
		{ 
			get
			{
				 // After Closing this returns null, since the backing field is cleared there.
				 return _savedPage;
			}
			set
			{
				if (_savedPage != null)
					_savedPage.Dispose();
				// xpButtonCrop_Click reads this snapshot after cropping, to clear its shape layer
				// and to build the CropCommand.
				_savedPage = value;
			}
		}

        /// <summary>
        /// Page being edited and cropped. The setter disposes the previous page and hands the new
        /// one to both after viewers. The After tab and the Before &amp; After tab therefore always
        /// share this one instance and its shapes.
        /// </summary>
        public override GraphicPage AfterPage
        {
            get
            {
                // Null before InitializePhotoViewers has succeeded and after Closing.
                // CalculateAspectRatio, ActivateRedEyeTool and the crop code dereference it.
                return _afterPage;
            }
			set
			{
				if (_afterPage != null)
					_afterPage.Dispose();
				// The old page is disposed before the viewers get the new one. Nothing between
				// these two steps repaints.
				_afterPage = value;

				//Set page for photo viewers after cropping
				this.photoViewerAfter.SetPage(_afterPage);
                this.photoViewerBAAfter.SetPage(_afterPage);
			}
		}

		/// <summary>
		/// Page built from the earlier edit. It is only set when a before image was passed in. The
		/// setter disposes whatever it replaces.
		/// </summary>
		public GraphicPage BeforePage 
		{ 
			get
			{
				// Null whenever no before image was passed in. RevertPhotoViewers and the Use
				// Original box read it only while useOriginal is false.
				return _beforePage;
			}
			set
			{
				if (_beforePage != null)
					_beforePage.Dispose();
				_beforePage = value;
			}
		}

		/// <summary>
		/// Page built from the untouched original image. The setter disposes whatever it replaces,
		/// so revert and clone operations read from this page but never assign over it.
		/// </summary>
		public GraphicPage OriginalPage 
		{ 
			get
			{
				// Shown by the Original tab. It also fills the left half of Before & After while
				// useOriginal is true.
				return _originalPage;
			}
			set
			{
				if (_originalPage != null)
					_originalPage.Dispose();
				_originalPage = value;
			}
		}
        #endregion

        #region GetClone
        /// <summary>
        /// Lays the progress bar over the first status panel. The cancel button goes directly to
        /// its right, in the second panel. This is called again on every resize because the first
        /// panel springs to fill the width.
        /// </summary>
        private void InitProgressControls()
        {
            // The bar takes the width of the spring panel and the height of the status bar. With
            // the designer sizes that is 656 by 22.
            this.progressBarEdit.Width = this.statusBarPanelProgress.Width;
            this.progressBarEdit.Height = statusBarEditForm.Height;
            this.xpButtonProgressCancel.Height = statusBarEditForm.Height;
            // Coordinates are relative to the status bar, which became the parent in the
            // constructor.
            this.progressBarEdit.Location = new Point(0, 0);
            // X is the status bar's left offset plus the first panel's width. With the designer
            // values that is 3 + 656 = 659.
            this.xpButtonProgressCancel.Location = new Point(statusBarEditForm.Location.X + statusBarPanelProgress.Width, 0);
        }

        /// <summary>
        /// Each button that goes from checked to unchecked raises radioButtonTool_CheckedChanged.
        /// CropShapeChanged then finds none checked and only disables the aspect list, leaving the
        /// viewers' drawing tools as they were.
        /// </summary>
        private void UncheckAllRadioButtons()
        {
            this.radioButtonCircle.Checked = false;
            this.radioButtonEllipse.Checked = false;
            this.radioButtonFreeHand.Checked = false;
            this.radioButtonPolygon.Checked = false;
            this.radioButtonRectangle.Checked = false;
            this.radioButtonSelect.Checked = false;
        }

        /// <summary>
        /// Builds the page structure that the rest of the form relies on. Layer 0 holds the image
        /// and is inactive. Layer 1 is an empty, active layer for crop shapes. The Closing handler,
        /// the crop code and ActivateRedEyeTool all read layers by these indexes.
        /// </summary>
        private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
        {
            // Any exception is logged and swallowed. Pages already assigned before the failure
            // stay in place.
            try
            {
                //Initialize photo viewers
                this.photoViewerOriginal.DisplayMode = DisplayMode.Fit;
                this.photoViewerBABefore.DisplayMode = DisplayMode.Fit;
                this.photoViewerAfter.DisplayMode = DisplayMode.Fit;
                this.photoViewerBAAfter.DisplayMode = DisplayMode.Fit;
                // All viewers start at the rotation passed to the constructor, so the photo can
                // open already turned.
                this.photoViewerOriginal.Rotation = rotation;
                this.photoViewerBABefore.Rotation = rotation;
                this.photoViewerAfter.Rotation = rotation;
                this.photoViewerBAAfter.Rotation = rotation;
                // Page bounds equal the bitmap's pixel size. For example a 1024 x 768 image gives
                // a page rectangle of (0, 0, 1024, 768).
                GraphicPage page = new GraphicPage(new RectangleF(new PointF(0, 0), new SizeF(originalImage.Width, originalImage.Height)));
                GraphicPage page1;
                GraphicImage gImage = new GraphicImage(originalImage);
                GraphicLayer layer = new GraphicLayer();
                layer.IsActive = false;
                // Object 0 of this layer is what Closing later reads as the result image.
                layer.AddObject(gImage);
                page.AddLayer(layer);
                // The property takes ownership. This page is disposed in Closing or when
                // OriginalPage is assigned again.
                OriginalPage = page;
                photoViewerOriginal.Page = OriginalPage;

                // Without an earlier edit, the Before & After view shows the original page
                // directly. The editable copy is then cloned from the original.
                if (useOriginal)
                {
                    //Set page to before photo viewers
                    photoViewerBABefore.Page = OriginalPage;
                    // The editable copy is a clone, so crops never touch OriginalPage. Revert and
                    // the Use Original switch read that page again later.
                    page1 = (GraphicPage)OriginalPage.Clone();
                }
                else
                {
                    // The before page is sized to the before image. That image may differ in size
                    // from the original if it was cropped earlier.
                    GraphicPage beforePage = new GraphicPage(new RectangleF(new PointF(0, 0), new SizeF(beforeImage.Width, beforeImage.Height)));
                    // gImage and layer are reused variables. The original page keeps its own
                    // references to the objects created for it above.
                    gImage = new GraphicImage(beforeImage);
                    layer = new GraphicLayer();
                    layer.IsActive = false;
                    layer.AddObject(gImage);
                    beforePage.AddLayer(layer);
                    BeforePage = beforePage;
                    photoViewerBefore.Page = BeforePage;
                    // photoViewerBefore is set up only here, because the Before tab exists only in
                    // this branch.
                    photoViewerBefore.DisplayMode = DisplayMode.Fit;
                    photoViewerBefore.Rotation = rotation;

                    // Set page to photo viewers before cropping
                    photoViewerBABefore.Page = BeforePage;
                    // Crops again work on a clone, so BeforePage stays untouched for Revert.
                    page1 = (GraphicPage)BeforePage.Clone();
                }
                
                //Create a new layer for drawing temporary object
                layer = new GraphicLayer();
                layer.IsActive = true;
                // page1 now has the image at layer index 0 and the empty shape layer at index 1.
                page1.AddLayer(layer);
				// The shape layer must be the active one, so that drawn shapes land on layer 1 and
				// not on the image layer.
				page1.ActiveLayerNumber = 1;

                //Save a copy of before page for undo purpose
                this.SavedPage = page1;

                //Create page to hold graphic images after crop
                //Copy before page graphic objects into after page for actual cropping
                this.AfterPage = (GraphicPage)this.SavedPage.Clone();
            }
            catch (Exception ex)
            {
                // The message names the method, so the log shows where the setup stopped.
                LoggingError("PhotoCropForm:InitializePhotoViewers - " + ex.ToString());
            }
        }

        /// <summary>
        /// Discards every crop and rebuilds the after page from the original or before page,
        /// according to useOriginal. The undo history is cleared as well. Two independent clones
        /// are made because SavedPage and AfterPage each dispose their own page when replaced.
        /// </summary>
        private void RevertPhotoViewers()
        {
            try
            {
                GraphicPage page1, page2;
                // Create copness of original page to reload 
                if (this.useOriginal)
                {
                    // The source pages hold only the image layer, so the clones carry no old
                    // shapes. A fresh shape layer is added to each below.
                    page1 = (GraphicPage)OriginalPage.Clone();
                    page2 = (GraphicPage)OriginalPage.Clone();
                }
                else
                {
                    page1 = (GraphicPage)BeforePage.Clone();
                    page2 = (GraphicPage)BeforePage.Clone();
                }

                //Create a new layer for drawing cropping shapes
                GraphicLayer layer = new GraphicLayer();
                layer.IsActive = true;
                page1.AddLayer(layer);
                // Index 1 is the layer just added after the single image layer.
                page1.ActiveLayerNumber = 1;
                GraphicLayer layer1 = new GraphicLayer();
                layer1.IsActive = true;
                page2.AddLayer(layer1);
                page2.ActiveLayerNumber = 1;

                //Save a copy of before page for undo purpose
                SavedPage = page2;

                //Recreate the after page
                AfterPage = page1;

                //Reset photo viewers
                photoViewerAfter.DisplayMode = DisplayMode.Fit;
                photoViewerBAAfter.DisplayMode = DisplayMode.Fit;
                photoViewerBABefore.DisplayMode = DisplayMode.Fit;
                photoViewerBefore.DisplayMode = DisplayMode.Fit;
                photoViewerOriginal.DisplayMode = DisplayMode.Fit;

                // Reset button states
                xpButtonOk.Enabled = false;
                xpButtonRedo.Enabled = false;
                xpButtonRevert.Enabled = false;
                xpButtonUndo.Enabled = false;
                // Clearing the history means Undo cannot bring back crops made before the revert.
                commandManager.Clear();

                // Only the visible tab is repainted. The other tabs show the new pages when they
                // are selected.
                this.RefreshActivePanels();
            }
            catch (Exception ex)
            {
                LoggingError("PhotoCropForm:RevertPhotoViewers - " + ex.ToString());
            }
        }

        /// <summary>
        /// Applies the zoom list choice to all five viewers. Zoom mode is set first and only Fit,
        /// Actual and Stretch override it. The list items must stay in the same order as ZoomLevel,
        /// because the selected index is cast straight to that enum. An index of -1 matches no case
        /// and leaves the viewers in Zoom mode.
        /// </summary>
        private void ViewZoom()
        {
            try
            {
                // Zoom mode is set first so that the ZoomFactor cases below take effect.
                photoViewerAfter.DisplayMode = DisplayMode.Zoom;
                photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
                photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
                photoViewerBefore.DisplayMode = DisplayMode.Zoom;
                photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

                // For example choosing "150%" gives index 6, which casts to Zoom_150 and sets the
                // factor 1.5 on all five viewers.
                switch ((ZoomLevel)this.comboBoxZoom.SelectedIndex)
                {
                    case ZoomLevel.ZoomFit:
                        // Fit, Actual and Stretch set no ZoomFactor here. A later zoom in or out
                        // steps from each viewer's current factor.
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
                        photoViewerAfter.DisplayMode = DisplayMode.Stretch;
                        photoViewerBAAfter.DisplayMode = DisplayMode.Stretch;
                        photoViewerBABefore.DisplayMode = DisplayMode.Stretch;
                        photoViewerBefore.DisplayMode = DisplayMode.Stretch;
                        photoViewerOriginal.DisplayMode = DisplayMode.Stretch;
                        break;
                    case ZoomLevel.Zoom_25:
                        photoViewerAfter.ZoomFactor = .25F;
                        photoViewerBAAfter.ZoomFactor = .25F;
                        photoViewerBABefore.ZoomFactor = .25F;
                        photoViewerBefore.ZoomFactor = .25F;
                        photoViewerOriginal.ZoomFactor = .25F;
                        break;
                    case ZoomLevel.Zoom_50:
                        photoViewerAfter.ZoomFactor = .5F;
                        photoViewerBAAfter.ZoomFactor = .5F;
                        photoViewerBABefore.ZoomFactor = .5F;
                        photoViewerBefore.ZoomFactor = .5F;
                        photoViewerOriginal.ZoomFactor = .5F;
                        break;
                    case ZoomLevel.Zoom_100:
                        photoViewerAfter.ZoomFactor = 1F;
                        photoViewerBAAfter.ZoomFactor = 1F;
                        photoViewerBABefore.ZoomFactor = 1F;
                        photoViewerBefore.ZoomFactor = 1F;
                        photoViewerOriginal.ZoomFactor = 1F;
                        break;
                    case ZoomLevel.Zoom_150:
                        photoViewerAfter.ZoomFactor = 1.5F;
                        photoViewerBAAfter.ZoomFactor = 1.5F;
                        photoViewerBABefore.ZoomFactor = 1.5F;
                        photoViewerBefore.ZoomFactor = 1.5F;
                        photoViewerOriginal.ZoomFactor = 1.5F;
                        break;
                    case ZoomLevel.Zoom_200:
                        photoViewerAfter.ZoomFactor = 2F;
                        photoViewerBAAfter.ZoomFactor = 2F;
                        photoViewerBABefore.ZoomFactor = 2F;
                        photoViewerBefore.ZoomFactor = 2F;
                        photoViewerOriginal.ZoomFactor = 2F;
                        break;
                    case ZoomLevel.Zoom_300:
                        photoViewerAfter.ZoomFactor = 3F;
                        photoViewerBAAfter.ZoomFactor = 3F;
                        photoViewerBABefore.ZoomFactor = 3F;
                        photoViewerBefore.ZoomFactor = 3F;
                        photoViewerOriginal.ZoomFactor = 3F;
                        break;
                    case ZoomLevel.Zoom_500:
                        photoViewerAfter.ZoomFactor = 5F;
                        photoViewerBAAfter.ZoomFactor = 5F;
                        photoViewerBABefore.ZoomFactor = 5F;
                        photoViewerBefore.ZoomFactor = 5F;
                        photoViewerOriginal.ZoomFactor = 5F;
                        break;
                }
                // The repaint is limited to the visible tab, although all five viewers were
                // changed.
                RefreshActivePanels();
            }
            catch (Exception ex)
            {
                LoggingError("PhotoCropForm:ViewZoom - " + ex.ToString());
            }
        }

        /// <summary>
        /// Steps the zoom factor by 0.1 on every viewer and forces Zoom mode. For example, 1.0
        /// becomes 1.1 on zoom in and 0.9 on zoom out. Keeping all viewers on the same factor keeps
        /// the before and after views comparable.
        /// </summary>
        private void ZoomPhotoViewers(bool bZoomIn)
        {
            try
            {
                // A click made while in Fit or Stretch switches the viewers to Zoom mode at their
                // current factor plus or minus 0.1.
                photoViewerAfter.DisplayMode = DisplayMode.Zoom;
                photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
                photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
                photoViewerBefore.DisplayMode = DisplayMode.Zoom;
                photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

                if (bZoomIn)
                {
                    // Each viewer steps from its own factor. They stay equal only if they were
                    // equal before, which ViewZoom ensures when it sets them together.
                    photoViewerAfter.ZoomFactor += .1F;
                    photoViewerBAAfter.ZoomFactor += .1F;
                    photoViewerBABefore.ZoomFactor += .1F;
                    photoViewerBefore.ZoomFactor += .1F;
                    photoViewerOriginal.ZoomFactor += .1F;
                }
                else
                {
                    photoViewerAfter.ZoomFactor -= .1F;
                    photoViewerBAAfter.ZoomFactor -= .1F;
                    photoViewerBABefore.ZoomFactor -= .1F;
                    photoViewerBefore.ZoomFactor -= .1F;
                    photoViewerOriginal.ZoomFactor -= .1F;
                }
                this.RefreshActivePanels();
            }
            catch (Exception ex)
            {
                LoggingError("PhotoCropForm:ZoomPhotoViewers - " + ex.ToString());
            }
        }

        /// <summary>
        /// Turns the view clockwise in 90 degree steps. The modulo keeps the angle in the range 0
        /// to 270, for example 270 + 90 = 360, which wraps to 0. Only the viewers are rotated; the
        /// page content is not changed.
        /// </summary>
        private void RotatePhotoViewers()
        {
            try
            {
                rotation += 90.0F;
                // A starting rot outside 0 to 270 is brought into range on the first click. For
                // example 450 + 90 = 540, and 540 % 360 = 180.
                rotation = rotation % 360.0F;
                photoViewerAfter.Rotation = rotation;
                photoViewerBAAfter.Rotation = rotation;
                photoViewerBABefore.Rotation = rotation;
                photoViewerBefore.Rotation = rotation;
                photoViewerOriginal.Rotation = rotation;
                // The angle is stored in the viewers only. The Result bitmap taken in Closing
                // comes from the page, so it does not include this rotation.
                this.RefreshActivePanels();
            }
            catch (Exception ex)
            {
                LoggingError("PhotoCropForm:RotatePhotoViewers - " + ex.ToString());
            }
        }

        /// <summary>
        /// Repaints only the tab being shown. Hidden tabs repaint when they are selected.
        /// </summary>
        private void RefreshActivePanels()
        {
            if (tabControlEditPhoto.SelectedTab == tabPageAfter)
            {
                // Invalidate(true) also invalidates the child controls, which reaches the panel
                // and the viewer inside the tab.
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

        private void UpdatePreviewPans()
        {
            try
            {
                // Locks the form instance around the invalidate. Any other code that also locks
                // this form waits until the repaint request is done.
                lock (this)
                {
                    // Invalidate(true) marks the whole form and every child control for
                    // repainting.
                    base.Invalidate(true);
                }
            }
            catch (Exception ex)
            {
                this.LoggingError("PhotoCropForm:UpdatePreviewPans - " + ex.ToString());
            }
        }

        private void UpdatePreviewPans(Rectangle rect)
        {
            try
            {
                lock (this)
                {
                    // Same as above, but only rect is marked, in the form's client coordinates,
                    // again with child controls included.
                    base.Invalidate(rect, true);
                }
            }
            catch (Exception ex)
            {
                this.LoggingError("PhotoCropForm:UpdatePreviewPans2 - " + ex.ToString());
            }
        }

        /// <summary>
        /// The Before tab is only added when a separate before image exists. Clearing first makes
        /// the tab order Original, Before, After, Before &amp; After. The form opens on the
        /// side-by-side tab.
        /// </summary>
        private void InitTabPages()
        {
            // Layout is suspended so that the clear and the four adds cause a single layout pass.
            SuspendLayout();

            // Clearing drops the designer order of Original, After, Before, Before & After, so the
            // list can be rebuilt in the wanted order.
            this.tabControlEditPhoto.TabPages.Clear();
            tabControlEditPhoto.TabPages.Add(tabPageOriginal);
            if (!useOriginal)
                tabControlEditPhoto.TabPages.Add(tabPageBefore);
            tabControlEditPhoto.TabPages.Add(tabPageAfter);
            tabControlEditPhoto.TabPages.Add(tabPageBeforeAfter);

            // The side-by-side tab is selected, so CropShapeChanged targets photoViewerBAAfter
            // until the user changes tabs.
            this.tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;

            ResumeLayout();
        }

        /// <summary>
        /// Places the bottom-row buttons from the right edge of the bottom group box, 100 pixels
        /// apart. With a width of 768, Help lands at 658, Cancel at 558, Ok at 458, Redo at 358 and
        /// Undo at 258. The two halves of the Before &amp; After tab share the space left beside
        /// the splitter equally.
        /// </summary>
        private void ResizeControls()
        {
            // need to resize control to fit different system resolution
            int iHeight = this.Height - 100;

            // set Bottom Group Box Size
            this.groupBoxBottom.Height = 100;

            // set left group box size
            this.groupBoxLeft.Height = iHeight;

            // set Help, Cancel, Ok, Redo, and Undo button positions
            Point point = this.xpButtonCancel.Location;

            // All five buttons take the Y of Cancel read above. They end up on one row, even
            // though the designer put Help, Undo and Redo at Y 16 and Ok and Cancel at Y 32.
            this.xpButtonHelp.Location = new Point(this.groupBoxBottom.Width - 110, point.Y);
            // Each offset is a step of 55 plus 45: 165 + 45 = 210, 220 + 90 = 310, 275 + 135 = 410
            // and 330 + 180 = 510. Neighbours are therefore exactly 100 pixels apart.
            this.xpButtonCancel.Location = new Point(this.groupBoxBottom.Width - 165 - 45, point.Y);
            this.xpButtonOk.Location = new Point(this.groupBoxBottom.Width - 220 - 90, point.Y);
            this.xpButtonRedo.Location = new Point(this.groupBoxBottom.Width - 275 - 135, point.Y);
            this.xpButtonUndo.Location = new Point(this.groupBoxBottom.Width - 330 - 180, point.Y);

            // set before and after panel sizes
            int iWidth = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width) / 2;
            // Integer division rounds down. With the designer's 519-pixel tab control and 30-pixel
            // splitter, (519 - 30) / 2 = 244. The left box is docked Left, so this width also
            // decides where the splitter sits.
            this.groupBoxBeforeAfterLeft.Width = iWidth;
            this.groupBoxBeforeAfterRight.Width = iWidth;

        }

        /// <summary>
        /// OK and Revert follow Undoable. The dialog can only be accepted, or reverted, after at
        /// least one crop is recorded.
        /// </summary>
        private void CheckUndoRedoStatus()
        {
            // Called on Load and after each recorded crop, undo, redo and finished job.
            // RevertPhotoViewers sets these buttons directly instead.
            xpButtonRedo.Enabled = commandManager.Redoable;
            xpButtonUndo.Enabled = commandManager.Undoable;
            xpButtonOk.Enabled = commandManager.Undoable;
            xpButtonRevert.Enabled = commandManager.Undoable;
        }

        /// <summary>
        /// Turns the main controls off while a progress job runs and back on when it ends. The
        /// drawing tools on the right are not affected.
        /// </summary>
        private void ResetButtonStates(bool bEnable)
        {
            // Passing true switches Undo, Redo, OK and Revert on without checking the history.
            // DoEnd follows with CheckUndoRedoStatus to restore their real state.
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
            // The Use Original controls are locked during a job, because changing the source would
            // rebuild the pages the job is working on.
            this.checkBoxUseOriginal.Enabled = bEnable;
            this.linkLabelUseOriginal.Enabled = bEnable;
        }
        #endregion

        #region event handler
        private void PhotoEditForm_Load(object sender, System.EventArgs e)
        {
            // Runs after the constructor, so the command manager exists. OK, Undo and Revert
            // follow its Undoable flag from the first paint.
            CheckUndoRedoStatus();
        }

        /// <summary>
        /// The form opens maximized, so this handler also lays the controls out for the actual
        /// screen size.
        /// </summary>
        private void PhotoEditForm_Resize(object sender, System.EventArgs e)
        {
            //Resize control locations
            ResizeControls();

            //Resize progress bar and cancel button
            InitProgressControls();
        }

        /// <summary>
        /// The result has to be copied out before the pages are disposed below. It always reads
        /// object 0 of layer 0, which is the image layer set up in InitializePhotoViewers. Cloning
        /// keeps the bitmap valid after the page that owns it is gone.
        /// </summary>
        private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Store the cropped image
            if (!e.Cancel && this.AfterPage != null)
            {
                // e.Cancel is the close event's flag, not the Cancel button. Pressing Cancel
                // closes without setting it, so the bitmap is copied in that case too.
                GraphicLayer layer = AfterPage.GetLayerAt(0);
                GraphicImage gImage = (GraphicImage)layer.GetObjectAt(0);
                // Writing the field directly bypasses the Result setter, so no earlier bitmap is
                // disposed here.
                newBitmap = (Bitmap)gImage.Bitmap.Clone();
            }

            // The backing fields are disposed directly and then set to null. Going through the
            // property setters would attach the disposed page to the viewers again.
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

            // Commands recorded by crops hold page references, so the manager is disposed along
            // with the form's own pages.
            if (commandManager != null)
                commandManager.Dispose();

            // The viewers are disposed here in Closing, before the form's own Dispose runs.
            photoViewerAfter.Dispose();
            photoViewerBAAfter.Dispose();
            photoViewerBABefore.Dispose();
            photoViewerBefore.Dispose();
            photoViewerOriginal.Dispose();
        }

        /// <summary>
        /// Nothing is left to do after close, because all cleanup runs in Closing.
        /// </summary>
        private void PhotoEditForm_Closed(object sender, System.EventArgs e)
        {

        }

        private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // Each splitter reruns the full layout through ResizeControls.
            this.ResizeControls();
        }

        private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            this.ResizeControls();
        }

        private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // ResizeControls splits the Before & After halves equally again, so a drag of this
            // splitter ends with the halves back at equal width.
            this.ResizeControls();
        }
        #endregion

        #region ProgressForm
        protected override void DoSetText(string text)
        {
            // TitleRoot is the prefix that UpdateStatusText puts in front of the percentage in the
            // title bar.
            base.TitleRoot = text;
        }

        protected override void DoShowForm(object doc)
        {
        }

        protected override void DoShowPreview(object doc)
        {
        }

        protected override void DoIncrement(int val)
        {
            // Both DoIncrement and DoStepTo assign val as the absolute value; it is not added to
            // the current value.
            progressBarEdit.Value = val;
            this.UpdateStatusText(val);
        }

        protected override void DoStepTo(int val)
        {
            progressBarEdit.Value = val;
            this.UpdateStatusText(val);
        }

        protected override void DoBegin(int minimum, int maximum)
        {
            // The controls are shown before the range is set. DoSetRange also resets Value to the
            // minimum.
            this.DoBegin();
            this.DoSetRange(minimum, maximum);
        }

        /// <summary>
        /// Starts a progress job by showing the bar and its cancel button and disabling the main
        /// controls. ResetButtonStates(true) in DoEnd restores them.
        /// </summary>
        protected override void DoBegin()
        {
            //Show progress bar and turn off cancel button
            progressBarEdit.Visible = true;
            xpButtonProgressCancel.Visible = true;
            ResetButtonStates(false);
        }

        protected override void DoSetRange(int minimum, int maximum)
        {
            progressBarEdit.Minimum = minimum;
            progressBarEdit.Maximum = maximum;
            // Resetting Value to the minimum makes a second job start from an empty bar.
            progressBarEdit.Value = minimum;
        }

        /// <summary>
        /// When the background job finishes, its command is recorded for undo. The after page is
        /// snapshotted into SavedPage as a clone, so the two pages stay separate.
        /// </summary>
        protected override void DoEnd()
        {
            this.IsThreadRunning = false;
            progressBarEdit.Visible = false;
            xpButtonProgressCancel.Visible = false;
            // The title is set without TitleRoot, which replaces the percentage text that
            // UpdateStatusText left behind.
            this.Text = "Cropping Photo";

            // EditCommand is null when no command was set for the job. In that case the history
            // and the snapshot are left unchanged.
            if (this.EditCommand != null)
            {
                commandManager.ExecuteCommand(this.EditCommand);
                // The snapshot matches the state just recorded, under the same cloning rule that
                // undo and redo use.
                this.SavedPage = (GraphicPage)this.AfterPage.Clone();
            }

            ResetButtonStates(true);
            this.CheckUndoRedoStatus();
            // Only the two after panels show the edited page, so only they are repainted.
            this.panelBAAfter.Invalidate(true);
            this.panelAfter.Invalidate(true);
        }

        protected override void DoPreviewEnd()
        {
        }

        /// <summary>
        /// Shows the percentage of the range covered. For example, Value 50 with Minimum 0 and
        /// Maximum 200 gives 50 * 100 / 200 = 25 percent.
        /// </summary>
        protected override void UpdateStatusText(int count)
        {
            // Integer division truncates. For example Value 1 in a range of 0 to 3 shows 1 * 100 /
            // 3 = 33 percent.
            this.Text = base.TitleRoot + string.Format(" - {0}% complete", (progressBarEdit.Value*100)/(progressBarEdit.Maximum-progressBarEdit.Minimum));
        }
        #endregion

        /// <summary>
        /// The command's page is cloned twice. SavedPage and AfterPage each own and dispose their
        /// own copy, and the command keeps its original for later redo.
        /// </summary>
        private void xpButtonUndo_Click(object sender, System.EventArgs e)
        {
            // The page shown after undo is whatever command.Page holds for the command that Undo
            // returns.
            UndoableCommand command = (UndoableCommand)commandManager.Undo();
            // Null means nothing was undone, and the pages and buttons stay as they are.
            if (command != null)
            {
                this.SavedPage = (GraphicPage)command.Page.Clone();
                this.AfterPage = (GraphicPage)command.Page.Clone();
                CheckUndoRedoStatus();
                // As in DoEnd, only the panels showing AfterPage need a repaint.
                panelAfter.Invalidate(true);
                panelBAAfter.Invalidate(true);
            }
       }

        private void xpButtonRedo_Click(object sender, System.EventArgs e)
        {
            // Mirrors undo. The returned command's Page is cloned separately into SavedPage and
            // AfterPage.
            UndoableCommand command = (UndoableCommand)commandManager.Redo();
            if (command != null)
            {
                this.SavedPage = (GraphicPage)command.Page.Clone();
                this.AfterPage = (GraphicPage)command.Page.Clone();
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

        /// <summary>
        /// Setting the index already raises SelectedIndexChanged, which calls ViewZoom. The
        /// explicit call covers the case where the index was already 0 and no event fires.
        /// </summary>
        private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
        {
            this.comboBoxZoom.SelectedIndex = 0;
            ViewZoom();
        }

        private void xpButtonRevert_Click(object sender, System.EventArgs e)
        {
            // A revert keeps the current rotation. Only the display modes are reset to Fit.
            RevertPhotoViewers();
        }

		/// <summary>
		/// Returns width divided by height for the chosen print size. For example, Landscape 4x6
		/// gives 6 / 4 = 1.5 and Portrait 4x6 gives 4 / 6 ≈ 0.667. It returns -1 for No
		/// Restriction, and also when nothing is selected, which gives index -1. The list items
		/// must stay in the same order as the AspectRatio enum. As Photo uses the current after
		/// page, so after a crop it follows the cropped size.
		/// </summary>
		private float CalculateAspectRatio()
		{
			// -1 is the value the viewers receive when the shape's proportions are not
			// constrained.
			float ar = -1;

			switch((AspectRatio)this.comboBoxAspectRatio.SelectedIndex)
			{
				case AspectRatio.AsPhoto:
					// Uses page units. An 800 x 600 after page gives 800 / 600 ≈ 1.333.
					ar = (float)this.AfterPage.Width/(float)this.AfterPage.Height;
					break;
				case AspectRatio.DVD_3x4:
					// Like the landscape sizes, the larger number is the width: 4 / 3 ≈ 1.333.
					ar = 4.0F/3.0F;
					break;
				case AspectRatio.Landscape_4x6:
					ar = 6.0F/4.0F;
					break;
				case AspectRatio.Landscape_5x7:
					ar = 7.0F/5.0F;
					break;
				case AspectRatio.Landscape_8x10:
					ar = (float)10.0F/(float)8.0F;
					break;
				case AspectRatio.Portrait_4x6:
					ar = 4.0F/6.0F;
					break;
				case AspectRatio.Portrait_5x7:
					ar = 5.0F/7.0F;
					break;
				case AspectRatio.Portrait_8x10:
					// 8 / 10 = 0.8, so a shape drawn with this ratio is taller than it is wide.
					ar = 8.0F/10.0F;
					break;
				case AspectRatio.Square:
					ar = 1.0F;
					break;
			}
			return ar;
		}

		/// <summary>
		/// Adds a hollow rectangle on the shape layer, which is LayerList[1]. It is a quarter of
		/// the page in each direction and offset by a quarter. For an 800 x 600 page it sits at
		/// (200, 150) with size 200 x 150. The shape is selected in both after viewers so either
		/// can move it.
		/// </summary>
		private void ActivateRedEyeTool()
		{
			RectangleF redeyeRect = new RectangleF(new PointF(this.AfterPage.Width/4.0F, this.AfterPage.Height/4.0F), new SizeF(this.AfterPage.Width/4.0F, this.AfterPage.Height/4.0F));
			GraphicRectangle gRectangle = new GraphicRectangle(redeyeRect);
			gRectangle.FillStyle = FillStyle.Hollow;
			gRectangle.DrawSelection = false;
			// Index 1 relies on the two-layer layout built in InitializePhotoViewers,
			// RevertPhotoViewers and the crop handler.
			GraphicLayer layer = (GraphicLayer)this.AfterPage.LayerList[1];
			layer.IsActive = true;
			layer.AddObject(gRectangle);
			// Selecting the shape in both viewers keeps them in step, the same way the
			// SelectedObjectChanged handlers mirror user selections.
			photoViewerAfter.SelectObject(gRectangle);
            photoViewerBAAfter.SelectObject(gRectangle);

            // Only the viewer on the visible tab gets the Select tool. On the Original or Before
            // tab neither after viewer changes.
            if (tabControlEditPhoto.SelectedTab == tabPageAfter)
            {
                photoViewerAfter.DrawingTool = DrawingTool.Select;
            }
            else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
            {
                photoViewerBAAfter.DrawingTool = DrawingTool.Select;
            }
		}

		private void DeactivateRedEyeTool()
		{
            // As in the activate method, only the visible tab's viewer is reset, and other tabs
            // leave both after viewers alone.
            if (tabControlEditPhoto.SelectedTab == tabPageAfter)
            {
                photoViewerAfter.DrawingTool = DrawingTool.None;
                photoViewerAfter.Invalidate(true);
            }
            else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
            {
                photoViewerBAAfter.DrawingTool = DrawingTool.None;
                photoViewerBAAfter.Invalidate(true);
            }
		}

        /// <summary>
        /// Sets the drawing tool only on the after viewer whose tab is visible. The aspect list is
        /// enabled only for Rectangle and Ellipse, and the current ratio is pushed to both viewers
        /// so the constraint matches either tab.
        /// </summary>
        private void CropShapeChanged()
        {
            // Disabled first, so the list stays off for Circle, Free Hand, Polygon, Select and
            // when no button is checked.
            this.comboBoxAspectRatio.Enabled = false;
            if (radioButtonRectangle.Checked)
            {
                comboBoxAspectRatio.Enabled = true;
                // On the Original or Before tab neither after viewer receives the tool.
                if (tabControlEditPhoto.SelectedTab == this.tabPageAfter)
                {
                    photoViewerAfter.DrawingTool = DrawingTool.Rectangle;
                }
                else if (tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
                {
                    photoViewerBAAfter.DrawingTool = DrawingTool.Rectangle;
                }
                // The same ratio is computed for each viewer. For example Landscape 4x6 gives both
                // of them 1.5.
                photoViewerAfter.AspectRatio = CalculateAspectRatio();
                photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
            }
            else if (radioButtonEllipse.Checked)
            {
                comboBoxAspectRatio.Enabled = true;
                if (tabControlEditPhoto.SelectedTab == this.tabPageAfter)
                {
                    photoViewerAfter.DrawingTool = DrawingTool.Ellipse;
                }
                else if (tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
                {
                    photoViewerBAAfter.DrawingTool = DrawingTool.Ellipse;
                }
                photoViewerAfter.AspectRatio = CalculateAspectRatio();
                photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
            }
            else if (radioButtonCircle.Checked)
            {
                // Circle, Free Hand, Polygon and Select leave the viewers' AspectRatio at whatever
                // was last set.
                if (tabControlEditPhoto.SelectedTab == this.tabPageAfter)
                {
                    photoViewerAfter.DrawingTool = DrawingTool.Circle;
                }
                else if (tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
                {
                    photoViewerBAAfter.DrawingTool = DrawingTool.Circle;
                }
            }
            else if (radioButtonFreeHand.Checked)
            {
                if (tabControlEditPhoto.SelectedTab == this.tabPageAfter)
                {
                    photoViewerAfter.DrawingTool = DrawingTool.AutoDots;
                }
                else if (tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
                {
                    photoViewerBAAfter.DrawingTool = DrawingTool.AutoDots;
                }
            }
            else if (radioButtonPolygon.Checked)
            {
                if (tabControlEditPhoto.SelectedTab == this.tabPageAfter)
                {
                    photoViewerAfter.DrawingTool = DrawingTool.AutoPolygon;
                }
                else if (tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
                {
                    photoViewerBAAfter.DrawingTool = DrawingTool.AutoPolygon;
                }
            }
            else if (radioButtonSelect.Checked)
            {
                if (tabControlEditPhoto.SelectedTab == this.tabPageAfter)
                {
                    photoViewerAfter.DrawingTool = DrawingTool.Select;
                }
                else if (tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
                {
                    photoViewerBAAfter.DrawingTool = DrawingTool.Select;
                }
            }
        }

        private void radioButtonTool_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs for each radio button whose state changes. CropShapeChanged reads all the
            // buttons, so the outcome depends only on which one ends up checked.
            CropShapeChanged();
        }

        private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Also raised when xpButtonZoomFit changes the index to 0.
            this.ViewZoom();
        } 

        /// <summary>
        /// Mirrors a selection made in the side-by-side after viewer into the After tab viewer.
        /// Both show the same page, so the same object is selected in each. Selecting also switches
        /// to the Select tool and enables Crop and Remove.
        /// </summary>
        private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
        {
            // Only a selection is mirrored. A deselection leaves the other viewer's selection and
            // the Crop and Remove buttons unchanged.
            if (e.Selected)
            {
                photoViewerAfter.SelectObject(e.GraphicObject);
                photoViewerAfter.MouseMode = MOUSE_MODE.MM_OBJECT;
                photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Select;
                // Checking Select also runs CropShapeChanged, which gives the Select tool to the
                // viewer on the visible tab.
                this.radioButtonSelect.Checked = true;
                this.xpButtonCrop.Enabled = true;
                this.xpButtonDelete.Enabled = true;
                photoViewerAfter.Invalidate(true);
            }
        }

        private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
        {
            if (e.Selected)
            {
                // Same mirroring in the other direction, from the After tab viewer to the
                // side-by-side one.
                photoViewerBAAfter.SelectObject(e.GraphicObject);
                photoViewerBAAfter.MouseMode = MOUSE_MODE.MM_OBJECT;
                photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Select;
                this.radioButtonSelect.Checked = true;
                this.xpButtonCrop.Enabled = true;
                this.xpButtonDelete.Enabled = true;
                photoViewerBAAfter.Invalidate(true);
            }
        }

        /// <summary>
        /// A move or resize in one after viewer changes the shared object. The other viewer
        /// recomputes its selection box so its handles follow the object.
        /// </summary>
        private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
        {
            // Each of the four handlers resets the partner viewer's bound box and repaints it.
            // None of them touches the sender.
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
        /// The snapshot is taken before CropImage so undo can return to the uncropped page. When
        /// CropImage returns null, nothing else changes, though SavedPage has already been
        /// replaced.
        /// </summary>
        private void xpButtonCrop_Click(object sender, System.EventArgs e)
        {
            // Save a copy before cropping for undo purpose
            SavedPage = (GraphicPage)this.AfterPage.Clone();

            // Do actual cropping of the image
            GraphicPage croppedPage = this.AfterPage.CropImage();
            // CropImage may return null, and the button then does nothing further.
            if (croppedPage != null)
            {
                // Setup the GraphicPage
                GraphicLayer layer = new GraphicLayer();
                // A fresh shape layer gives the cropped page the image at index 0 and shapes at
                // index 1, which ActiveLayerNumber 1 expects.
                layer.IsActive = true;
                croppedPage.AddLayer(layer);
                croppedPage.ActiveLayerNumber = 1;

                // Reset page after cropping
                this.AfterPage = croppedPage;

                // Clear the selection layer of the before page because it is used as selection layer for the after page
                GraphicLayer layer1 = SavedPage.GetLayerAt(1);
                // SavedPage is the clone taken before cropping, so its shape layer still holds the
                // crop shape. Clearing it means an undo brings back the uncropped image without
                // that shape.
                layer1.RemoveAllObjects();

                // Save page to redo or undo
                CropCommand cropCommand = new CropCommand(SavedPage, AfterPage);
                // The pages from before and after the crop are recorded as one command.
                // CheckUndoRedoStatus then enables OK, Undo and Revert according to the history.
                this.commandManager.ExecuteCommand(cropCommand);
                this.CheckUndoRedoStatus();

                // Refresh views
                photoViewerAfter.Invalidate(true);
                photoViewerBAAfter.Invalidate(true);
                // After a crop, no tool stays active and Crop is disabled until a new shape is
                // selected.
                this.UncheckAllRadioButtons();
                xpButtonCrop.Enabled = false;
            }
        }

        private void xpButtonDelete_Click(object sender, System.EventArgs e)
        {
            // The page is shared by both after viewers, so deleting the selection here removes it
            // from both views.
            GraphicPage page = photoViewerAfter.Page;
            // The deletion affects the page's selected objects. Crop and Remove stay enabled
            // afterwards.
            page.DeleteSelection();
            photoViewerAfter.Invalidate(true);
            photoViewerBAAfter.Invalidate(true);
        }

        private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
        {
            // The grid is applied only to the two after viewers, where the shapes are drawn.
            bool bShow = this.checkBoxShowGrid.Checked;
            photoViewerAfter.ShowGrid = bShow;
            photoViewerBAAfter.ShowGrid = bShow;
            // Invalidate without arguments repaints the viewer itself but not its child controls.
            photoViewerAfter.Invalidate();
            photoViewerBAAfter.Invalidate();
        }

        private void comboBoxAspectRatio_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The new ratio applies to shapes drawn from now on. As Photo reads the AfterPage size
            // at this moment.
            photoViewerAfter.AspectRatio = CalculateAspectRatio();
            photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
        }

        private void ShowMessageBox(string id)
        {
            try
            {
                //Show a tip for the label and link label which activate the action when clicked
                tipBalloon = new TipBalloon();
                // id is a resource key that StringManager resolves to the message text.
                tipBalloon.Message = StringManager.GetString(id);

                // The balloon is positioned at the mouse, converted to form client coordinates.
                Point relativePoint = this.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
                tipBalloon.setBalloonPosition(this, relativePoint);
                // Each call builds a new balloon, and the field keeps only the latest one.
                tipBalloon.Show();
            }
            catch (Exception ex)
            {
                LoggingError("PhotoCropForm:ShowMessageBox - " + ex.ToString());
            }

        }

        private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The link handlers differ only in the string key they pass to ShowMessageBox.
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
            // The link only shows the tip. The source is actually switched by the check box beside
            // it.
            ShowMessageBox("IDS_EDIT_USEORIGINAL");
        }

        /// <summary>
        /// Switching the source discards all crops and clears the undo history through
        /// RevertPhotoViewers. OK is then enabled explicitly, because a revert disables it and the
        /// change of source is itself a result worth accepting.
        /// </summary>
        private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor covers the page clones made by RevertPhotoViewers. The finally
                // block restores it even if they throw.
                this.Cursor = Cursors.WaitCursor;
                useOriginal = checkBoxUseOriginal.Checked;
                // The left half of Before & After switches before the revert, so the comparison
                // shows the new source straight away.
                photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;

                RevertPhotoViewers();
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

        private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
        {
            // AbortWork belongs to the ProgressForm base. This button is visible only between
            // DoBegin and DoEnd.
            base.AbortWork();
        }

        private void xpButtonHelp_Click(object sender, System.EventArgs e)
        {
            // Builds HelpEventArgs at the mouse position, so the button and F1 share one handler.
            this.PhotoCropForm_HelpRequested(this, new HelpEventArgs(Control.MousePosition)); 
        }

        private void PhotoCropForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Opens the crop tool help topic through Utils, using this form as the owner.
            Utils.OnHelpRequested(this, hlpevent, "ImageCropTool.htm"); 
        }

		private void LoggingError(string msg)
		{
			// Every catch block in the form reports through here, with the method name put in
			// front of the exception text.
			Utils.LogginError(msg);
		}
    }
}
