/*
 * Glow effect dialog: it shows a photo in Original, Before, After and Before & After tabs, lets
 * the user set glow brightness, radius and sharpness with paired spinners and trackbars, and
 * starts a GlowEffectManager that reports progress through the ProgressForm overrides. Four
 * GraphicPage fields hold the state. The original page and the optional before page are source
 * pages, the after page is the working copy shown in both after viewers, and the saved page is a
 * baseline copy that finished commands and glow undo or redo replace. DoEnd records each finished
 * EditCommand in a CommandManager, and Undo and Redo restore clones of the recorded pages and, for
 * glow commands, the parameter controls. The constructor must decide useOriginal before the tabs
 * are built and set rotation before the viewers are, and Closing clones the result bitmap out of
 * the after page before every page is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.FilterManager;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.PhotoMessageBox;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoDialog
{
  /// <summary>
  /// Derives from ProgressForm. The Do* overrides near the end drive the status bar progress
  /// controls and record the finished EditCommand in the undo history.
  /// </summary>
  [CLSCompliant(true)]
  public class PhotoGlowEffectForm : BrileTor.ApplicationFramework.ProgressForm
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
    /// <summary>
    /// Angle in degrees applied to all five viewers. The constructor copies the caller's value
    /// unchanged, and each rotate press adds 90 modulo 360.
    /// </summary>
    private float rotation = 0.0F;
    private BrileTor.ExtendedInterface.XPButton xpButtonZoomFit;
    private BrileTor.ExtendedInterface.XPButton xpButtonRedo;
    private BrileTor.ExtendedInterface.XPButton xpButtonUndo;
    private BrileTor.ExtendedInterface.XPButton xpButtonRevert;
    /// <summary>
    /// Values 0 to 9 follow the order of the zoom combo items, because ViewZoom casts SelectedIndex
    /// straight to this enum.
    /// </summary>
    private enum ZoomLevel
    {
      ZoomFit = 0x00000000,
      ActualSize = 0x00000001,
      Stretch = 0x00000002,
      Zoom_25 = 0x00000003,
      Zoom_50 = 0x00000004,
      Zoom_100 = 0x00000005,
      Zoom_150 = 0x00000006,
      Zoom_200 = 0x00000007,
      Zoom_300 = 0x00000008,
      Zoom_500 = 0x00000009
    }
    private System.Windows.Forms.GroupBox groupBoxBeforeAfterLeft;
    private System.Windows.Forms.GroupBox groupBoxBeforeAfterRight;
    private System.Windows.Forms.Panel panelBAAfter;
    private System.Windows.Forms.Panel panelBABefore;
    private System.Windows.Forms.Panel panelBefore;
    private System.Windows.Forms.Panel panelAfter;
    private System.Windows.Forms.Panel panelOriginal;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Holds only the most recent balloon; each ShowMessageBox call replaces it with a new
    /// instance.
    /// </summary>
    private BrileTor.PhotoMessageBox.TipBalloon tipBalloon = null;
    private System.Windows.Forms.ToolTip toolTipPhotoEdit;
    private System.Windows.Forms.Splitter splitterBeforeAfter;
    /// <summary>
    /// Undo and redo history of finished edit commands. DoEnd adds to it, and the Undo and Redo
    /// buttons read it; its Undoable and Redoable flags decide which bottom buttons are enabled.
    /// </summary>
    private BrileTor.ApplicationFramework.Documents.CommandManager commandManager;
    private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
    /// <summary>
    /// True when edits start from the original photo, and false when a before image was passed in
    /// and the Use Original box is clear. It decides whether the Before tab exists, what the split
    /// view's before side shows, and which page a revert copies.
    /// </summary>
    private bool useOriginal = true;
    /// <summary>
    /// Backing field for Result. The Closing handler fills it straight from the after page rather
    /// than through the setter.
    /// </summary>
    private System.Drawing.Bitmap newBitmap = null;
    /// <summary>
    /// Parameters of the last applied glow. They are passed to the manager as PrevImageParam, and
    /// the progress Cancel button restores them. A glow redo also sets them.
    /// </summary>
    private BrileTor.SystemFramework.ImageParam previousParms;
    /// <summary>
    /// Built fresh on each Apply click; for HSL, colour balance and shadow commands DoEnd copies it
    /// into previousParms.
    /// </summary>
    private BrileTor.SystemFramework.ImageParam currentParms;
    /// <summary>
    /// Created on the first Apply click and reused for every later run. It is disposed when the
    /// form closes.
    /// </summary>
    private BrileTor.FilterManager.GlowEffectManager glowManager = null;
    private System.Windows.Forms.ComboBox comboBoxZoom;
    private PhotoViewer photoViewerOriginal;
    private PhotoViewer photoViewerBefore;
    private PhotoViewer photoViewerAfter;
    private PhotoViewer photoViewerBABefore;
    private PhotoViewer photoViewerBAAfter;

    /// <summary>
    /// Page built from the original bitmap; the Original tab and, when useOriginal is set, the
    /// split view's before side display it.
    /// </summary>
    private BrileTor.GraphicObjects.GraphicPage _originalPage;
    /// <summary>
    /// Built only when a before image was supplied; otherwise it stays null.
    /// </summary>
    private BrileTor.GraphicObjects.GraphicPage _beforePage;
    /// <summary>
    /// Working page that edits change, and the result is read from its layer 0 when the form
    /// closes.
    /// </summary>
    private BrileTor.GraphicObjects.GraphicPage _afterPage;
    /// <summary>
    /// Baseline copy of the after page. RevertPhotoViewers, DoEnd and glow undo or redo replace it.
    /// </summary>
    private BrileTor.GraphicObjects.GraphicPage _savedPage;
    private System.Windows.Forms.CheckBox checkBoxUseOriginal;
    private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
    private BrileTor.ExtendedInterface.XPButton xpButtonProgressCancel;
    private System.Windows.Forms.ProgressBar progressBarEdit;
    private System.Windows.Forms.StatusBar statusBarEditForm;
    private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
    private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
    private System.Windows.Forms.GroupBox groupBoxRight;
    private System.Windows.Forms.NumericUpDown nudSharpenness;
    private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarSharpeness;
    private System.Windows.Forms.LinkLabel linkLabelGlowSharpeness;
    private BrileTor.ExtendedInterface.XPButton xpButtonApplyGlowEffect;
    private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarRadius;
    private System.Windows.Forms.LinkLabel linkLabelGlowRadius;
    private System.Windows.Forms.NumericUpDown nudRadius;
    private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarBrightness;
    private System.Windows.Forms.LinkLabel linkLabelGlowBrightness;
    private System.Windows.Forms.NumericUpDown nudBrightness;
    private System.Windows.Forms.Panel panelCanvasEffect;
    /// <summary>
    /// File logger opened in the constructor and closed in the Closed handler; every catch block in
    /// the form writes two entries to it.
    /// </summary>
    private BrileTor.SystemFramework.Logging.Logger fileLogger;

    /// <summary>
    /// original supplies the Original tab and must not be null. before is an earlier edited image,
    /// or null when there is none. rot is the starting rotation in degrees.
    /// </summary>
    public PhotoGlowEffectForm(Bitmap original, Bitmap before, int rot)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // Buffered logger writing to the application's log file. Its level is set to Exception
      // before it is opened.
      fileLogger = Logger.CreateFileLogger( Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r" );
      fileLogger.IsBufferingEnabled = true;
      fileLogger.BufferSize = 1000;
      fileLogger.Level = Level.Exception;
      fileLogger.Open();

      // A supplied before image makes editing start from it, with the Use Original box shown and
      // cleared. Without one the box and its link are hidden and the original is the source.
      if( before != null )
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
      // Tab setup reads useOriginal, so it has to run after the branch above decides it.
      InitTabPages();
      // Sizes the bottom bar, the left box and the split view halves to the form's current size.
      ResizeControls();
      // The command manager must exist before Load, because the Load handler reads its Undoable
      // and Redoable flags.
      commandManager = new CommandManager();
      
      // The rotation is stored before the viewers are set up, because that setup applies this
      // angle to each viewer.
      rotation = rot;
      InitializePhotoViewers( original, before );
      // The progress bar and its cancel button live on the status bar and stay hidden until a job
      // begins.
      this.xpButtonProgressCancel.Parent = this.statusBarEditForm;
      this.progressBarEdit.Parent = this.statusBarEditForm;
    
      this.xpButtonProgressCancel.Visible = false;
      this.progressBarEdit.Visible = false;
    
      // Puts the spinners and trackbars at their default glow values while layout is suspended.
      ResetImageParms();
      // Now that the progress bar and its cancel button belong to the status bar, they are sized
      // and placed relative to it.
      InitProgressControls();
      InitImageParameters();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only the component container is released here. The pages, viewers and managers are
      // disposed in the Closing handler.
      if( disposing )
      {
        if ( components != null ) 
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoGlowEffectForm));
      this.groupBoxBottom = new System.Windows.Forms.GroupBox();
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
      this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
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
      this.nudSharpenness = new System.Windows.Forms.NumericUpDown();
      this.rangeTrackBarSharpeness = new BrileTor.ExtendedInterface.RangeTrackBar();
      this.linkLabelGlowSharpeness = new System.Windows.Forms.LinkLabel();
      this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
      this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
      this.groupBoxRight = new System.Windows.Forms.GroupBox();
      this.panelCanvasEffect = new System.Windows.Forms.Panel();
      this.rangeTrackBarBrightness = new BrileTor.ExtendedInterface.RangeTrackBar();
      this.linkLabelGlowBrightness = new System.Windows.Forms.LinkLabel();
      this.nudBrightness = new System.Windows.Forms.NumericUpDown();
      this.rangeTrackBarRadius = new BrileTor.ExtendedInterface.RangeTrackBar();
      this.linkLabelGlowRadius = new System.Windows.Forms.LinkLabel();
      this.nudRadius = new System.Windows.Forms.NumericUpDown();
      this.xpButtonApplyGlowEffect = new BrileTor.ExtendedInterface.XPButton();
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
      ((System.ComponentModel.ISupportInitialize)(this.nudSharpenness)).BeginInit();
      this.groupBoxRight.SuspendLayout();
      this.panelCanvasEffect.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudRadius)).BeginInit();
      this.SuspendLayout();
      // 
      // groupBoxBottom
      // 
      this.groupBoxBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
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
      // xpButtonProgressCancel
      // 
      this.xpButtonProgressCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonProgressCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonProgressCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonProgressCancel.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonProgressCancel.Image")));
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
      this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonRevert.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonRevert.Image")));
      this.xpButtonRevert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonRevert.ImageIndex = 8;
      this.xpButtonRevert.ImageList = this.imageListIcons;
      this.xpButtonRevert.Location = new System.Drawing.Point(272, 32);
      this.xpButtonRevert.Name = "xpButtonRevert";
      this.xpButtonRevert.Pressed = false;
      this.xpButtonRevert.TabIndex = 6;
      this.xpButtonRevert.Text = "Revert";
      this.toolTipPhotoEdit.SetToolTip(this.xpButtonRevert, "Revert photo to its original");
      this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.Push;
      this.xpButtonRevert.Click += new System.EventHandler(this.xpButtonRevert_Click);
      // 
      // xpButtonZoomFit
      // 
      this.xpButtonZoomFit.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonZoomFit.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonZoomFit.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonZoomFit.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonZoomFit.Image")));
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
      this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonRotate.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonRotate.Image")));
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
      this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonZoomOut.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonZoomOut.Image")));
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
      this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonZoomIn.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonZoomIn.Image")));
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
      this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.xpButtonCancel.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonCancel.Image")));
      this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonCancel.ImageIndex = 10;
      this.xpButtonCancel.ImageList = this.imageListIcons;
      this.xpButtonCancel.Location = new System.Drawing.Point(664, 32);
      this.xpButtonCancel.Name = "xpButtonCancel";
      this.xpButtonCancel.Pressed = false;
      this.xpButtonCancel.TabIndex = 1;
      this.xpButtonCancel.Text = "Cancel";
      this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
      // 
      // xpButtonOk
      // 
      this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.xpButtonOk.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonOk.Image")));
      this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonOk.ImageIndex = 12;
      this.xpButtonOk.ImageList = this.imageListIcons;
      this.xpButtonOk.Location = new System.Drawing.Point(560, 32);
      this.xpButtonOk.Name = "xpButtonOk";
      this.xpButtonOk.Pressed = false;
      this.xpButtonOk.TabIndex = 0;
      this.xpButtonOk.Text = "Ok";
      this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Push;
      // 
      // xpButtonRedo
      // 
      this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonRedo.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonRedo.Image")));
      this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonRedo.ImageIndex = 9;
      this.xpButtonRedo.ImageList = this.imageListIcons;
      this.xpButtonRedo.Location = new System.Drawing.Point(496, 8);
      this.xpButtonRedo.Name = "xpButtonRedo";
      this.xpButtonRedo.Pressed = false;
      this.xpButtonRedo.TabIndex = 3;
      this.xpButtonRedo.Text = "Redo";
      this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
      this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.Push;
      this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
      // 
      // xpButtonUndo
      // 
      this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonUndo.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonUndo.Image")));
      this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonUndo.ImageIndex = 8;
      this.xpButtonUndo.ImageList = this.imageListIcons;
      this.xpButtonUndo.Location = new System.Drawing.Point(400, 8);
      this.xpButtonUndo.Name = "xpButtonUndo";
      this.xpButtonUndo.Pressed = false;
      this.xpButtonUndo.TabIndex = 2;
      this.xpButtonUndo.Text = "Undo";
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
      this.groupBoxLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                               this.tabControlEditPhoto});
      this.groupBoxLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
      this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
      this.photoViewerOriginal.KeepAspectRatio = false;
      this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_DRAWING;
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
      this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
      this.photoViewerAfter.KeepAspectRatio = false;
      this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_DRAWING;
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
      this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
      this.photoViewerBefore.KeepAspectRatio = false;
      this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_DRAWING;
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
      this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
      this.photoViewerBAAfter.KeepAspectRatio = false;
      this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_DRAWING;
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
      this.groupBoxBeforeAfterLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.panelBABefore});
      this.groupBoxBeforeAfterLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.groupBoxBeforeAfterLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
      this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
      this.photoViewerBABefore.KeepAspectRatio = false;
      this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_DRAWING;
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
      // nudSharpenness
      // 
      this.nudSharpenness.DecimalPlaces = 2;
      this.nudSharpenness.Increment = new System.Decimal(new int[] {
                                                                     1,
                                                                     0,
                                                                     0,
                                                                     131072});
      this.nudSharpenness.Location = new System.Drawing.Point(168, 248);
      this.nudSharpenness.Maximum = new System.Decimal(new int[] {
                                                                   1,
                                                                   0,
                                                                   0,
                                                                   0});
      this.nudSharpenness.Name = "nudSharpenness";
      this.nudSharpenness.Size = new System.Drawing.Size(48, 20);
      this.nudSharpenness.TabIndex = 37;
      this.nudSharpenness.Value = new System.Decimal(new int[] {
                                                                 85,
                                                                 0,
                                                                 0,
                                                                 131072});
      this.nudSharpenness.ValueChanged += new System.EventHandler(this.nudSharpenness_ValueChanged);
      // 
      // rangeTrackBarSharpeness
      // 
      this.rangeTrackBarSharpeness.DivisionNum = 20;
      this.rangeTrackBarSharpeness.HeightOfBar = 8;
      this.rangeTrackBarSharpeness.HeightOfMark = 24;
      this.rangeTrackBarSharpeness.HeightOfTick = 6;
      this.rangeTrackBarSharpeness.InnerColor = System.Drawing.SystemColors.Control;
      this.rangeTrackBarSharpeness.LeftColor = System.Drawing.Color.Cyan;
      this.rangeTrackBarSharpeness.Location = new System.Drawing.Point(8, 240);
      this.rangeTrackBarSharpeness.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
      this.rangeTrackBarSharpeness.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
      this.rangeTrackBarSharpeness.Name = "rangeTrackBarSharpeness";
      this.rangeTrackBarSharpeness.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
      this.rangeTrackBarSharpeness.RangeMaximum = 100;
      this.rangeTrackBarSharpeness.RangeMedian = 100;
      this.rangeTrackBarSharpeness.RangeMinimum = 10;
      this.rangeTrackBarSharpeness.RightColor = System.Drawing.Color.Red;
      this.rangeTrackBarSharpeness.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
      this.rangeTrackBarSharpeness.Size = new System.Drawing.Size(152, 24);
      this.rangeTrackBarSharpeness.TabIndex = 36;
      this.rangeTrackBarSharpeness.TotalMaximum = 100;
      this.rangeTrackBarSharpeness.TotalMinimum = 0;
      this.rangeTrackBarSharpeness.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarSharpeness_RangeChanging);
      // 
      // linkLabelGlowSharpeness
      // 
      this.linkLabelGlowSharpeness.Location = new System.Drawing.Point(8, 200);
      this.linkLabelGlowSharpeness.Name = "linkLabelGlowSharpeness";
      this.linkLabelGlowSharpeness.Size = new System.Drawing.Size(200, 24);
      this.linkLabelGlowSharpeness.TabIndex = 35;
      this.linkLabelGlowSharpeness.TabStop = true;
      this.linkLabelGlowSharpeness.Text = "Glow Sharpeness:";
      this.linkLabelGlowSharpeness.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // groupBoxRight
      // 
      this.groupBoxRight.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                this.panelCanvasEffect});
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
      this.panelCanvasEffect.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.rangeTrackBarBrightness,
                                                                                   this.linkLabelGlowBrightness,
                                                                                   this.nudBrightness,
                                                                                   this.rangeTrackBarRadius,
                                                                                   this.linkLabelGlowRadius,
                                                                                   this.nudRadius,
                                                                                   this.xpButtonApplyGlowEffect,
                                                                                   this.rangeTrackBarSharpeness,
                                                                                   this.linkLabelGlowSharpeness,
                                                                                   this.nudSharpenness});
      this.panelCanvasEffect.Location = new System.Drawing.Point(8, 32);
      this.panelCanvasEffect.Name = "panelCanvasEffect";
      this.panelCanvasEffect.Size = new System.Drawing.Size(224, 344);
      this.panelCanvasEffect.TabIndex = 0;
      // 
      // rangeTrackBarBrightness
      // 
      this.rangeTrackBarBrightness.DivisionNum = 20;
      this.rangeTrackBarBrightness.HeightOfBar = 8;
      this.rangeTrackBarBrightness.HeightOfMark = 24;
      this.rangeTrackBarBrightness.HeightOfTick = 6;
      this.rangeTrackBarBrightness.InnerColor = System.Drawing.SystemColors.Control;
      this.rangeTrackBarBrightness.LeftColor = System.Drawing.Color.Cyan;
      this.rangeTrackBarBrightness.Location = new System.Drawing.Point(8, 152);
      this.rangeTrackBarBrightness.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
      this.rangeTrackBarBrightness.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
      this.rangeTrackBarBrightness.Name = "rangeTrackBarBrightness";
      this.rangeTrackBarBrightness.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
      this.rangeTrackBarBrightness.RangeMaximum = 100;
      this.rangeTrackBarBrightness.RangeMedian = 100;
      this.rangeTrackBarBrightness.RangeMinimum = 10;
      this.rangeTrackBarBrightness.RightColor = System.Drawing.Color.Red;
      this.rangeTrackBarBrightness.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
      this.rangeTrackBarBrightness.Size = new System.Drawing.Size(152, 24);
      this.rangeTrackBarBrightness.TabIndex = 44;
      this.rangeTrackBarBrightness.TotalMaximum = 100;
      this.rangeTrackBarBrightness.TotalMinimum = 0;
      this.rangeTrackBarBrightness.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBrightness_RangeChanging);
      // 
      // linkLabelGlowBrightness
      // 
      this.linkLabelGlowBrightness.Location = new System.Drawing.Point(8, 112);
      this.linkLabelGlowBrightness.Name = "linkLabelGlowBrightness";
      this.linkLabelGlowBrightness.Size = new System.Drawing.Size(200, 24);
      this.linkLabelGlowBrightness.TabIndex = 43;
      this.linkLabelGlowBrightness.TabStop = true;
      this.linkLabelGlowBrightness.Text = "Glow Brightness:";
      this.linkLabelGlowBrightness.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // nudBrightness
      // 
      this.nudBrightness.DecimalPlaces = 2;
      this.nudBrightness.Increment = new System.Decimal(new int[] {
                                                                    1,
                                                                    0,
                                                                    0,
                                                                    131072});
      this.nudBrightness.Location = new System.Drawing.Point(168, 160);
      this.nudBrightness.Maximum = new System.Decimal(new int[] {
                                                                  1,
                                                                  0,
                                                                  0,
                                                                  0});
      this.nudBrightness.Name = "nudBrightness";
      this.nudBrightness.Size = new System.Drawing.Size(48, 20);
      this.nudBrightness.TabIndex = 45;
      this.nudBrightness.Value = new System.Decimal(new int[] {
                                                                75,
                                                                0,
                                                                0,
                                                                131072});
      this.nudBrightness.ValueChanged += new System.EventHandler(this.nudBrightness_ValueChanged);
      // 
      // rangeTrackBarRadius
      // 
      this.rangeTrackBarRadius.DivisionNum = 20;
      this.rangeTrackBarRadius.HeightOfBar = 8;
      this.rangeTrackBarRadius.HeightOfMark = 24;
      this.rangeTrackBarRadius.HeightOfTick = 6;
      this.rangeTrackBarRadius.InnerColor = System.Drawing.SystemColors.Control;
      this.rangeTrackBarRadius.LeftColor = System.Drawing.Color.Cyan;
      this.rangeTrackBarRadius.Location = new System.Drawing.Point(8, 64);
      this.rangeTrackBarRadius.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
      this.rangeTrackBarRadius.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
      this.rangeTrackBarRadius.Name = "rangeTrackBarRadius";
      this.rangeTrackBarRadius.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
      this.rangeTrackBarRadius.RangeMaximum = 50;
      this.rangeTrackBarRadius.RangeMedian = 50;
      this.rangeTrackBarRadius.RangeMinimum = 10;
      this.rangeTrackBarRadius.RightColor = System.Drawing.Color.Red;
      this.rangeTrackBarRadius.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
      this.rangeTrackBarRadius.Size = new System.Drawing.Size(152, 24);
      this.rangeTrackBarRadius.TabIndex = 41;
      this.rangeTrackBarRadius.TotalMaximum = 50;
      this.rangeTrackBarRadius.TotalMinimum = 0;
      this.rangeTrackBarRadius.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRadius_RangeChanging);
      // 
      // linkLabelGlowRadius
      // 
      this.linkLabelGlowRadius.Location = new System.Drawing.Point(8, 24);
      this.linkLabelGlowRadius.Name = "linkLabelGlowRadius";
      this.linkLabelGlowRadius.Size = new System.Drawing.Size(200, 24);
      this.linkLabelGlowRadius.TabIndex = 40;
      this.linkLabelGlowRadius.TabStop = true;
      this.linkLabelGlowRadius.Text = "Glow Radius:";
      this.linkLabelGlowRadius.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // nudRadius
      // 
      this.nudRadius.Location = new System.Drawing.Point(168, 72);
      this.nudRadius.Maximum = new System.Decimal(new int[] {
                                                               50,
                                                               0,
                                                               0,
                                                               0});
      this.nudRadius.Name = "nudRadius";
      this.nudRadius.Size = new System.Drawing.Size(48, 20);
      this.nudRadius.TabIndex = 42;
      this.nudRadius.Value = new System.Decimal(new int[] {
                                                            10,
                                                            0,
                                                            0,
                                                            0});
      this.nudRadius.ValueChanged += new System.EventHandler(this.nudRadius_ValueChanged);
      // 
      // xpButtonApplyGlowEffect
      // 
      this.xpButtonApplyGlowEffect.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonApplyGlowEffect.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonApplyGlowEffect.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonApplyGlowEffect.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Silver;
      this.xpButtonApplyGlowEffect.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonApplyGlowEffect.Image")));
      this.xpButtonApplyGlowEffect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonApplyGlowEffect.ImageIndex = 12;
      this.xpButtonApplyGlowEffect.ImageList = this.imageListIcons;
      this.xpButtonApplyGlowEffect.Location = new System.Drawing.Point(104, 312);
      this.xpButtonApplyGlowEffect.Name = "xpButtonApplyGlowEffect";
      this.xpButtonApplyGlowEffect.Pressed = false;
      this.xpButtonApplyGlowEffect.Size = new System.Drawing.Size(112, 23);
      this.xpButtonApplyGlowEffect.TabIndex = 39;
      this.xpButtonApplyGlowEffect.Text = "Apply Glow Effect";
      this.xpButtonApplyGlowEffect.Type = BrileTor.ExtendedInterface.ButtonType.Push;
      this.xpButtonApplyGlowEffect.Click += new System.EventHandler(this.xpButtonApplyGlowEffect_Click);
      // 
      // PhotoGlowEffectForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(768, 686);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.groupBoxLeft,
                                                                  this.splitterVertical,
                                                                  this.groupBoxRight,
                                                                  this.splitterHorizontal,
                                                                  this.groupBoxBottom});
      this.Name = "PhotoGlowEffectForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Advanced Photo Fixes";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
      this.Load += new System.EventHandler(this.PhotoEditForm_Load);
      this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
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
      ((System.ComponentModel.ISupportInitialize)(this.nudSharpenness)).EndInit();
      this.groupBoxRight.ResumeLayout(false);
      this.panelCanvasEffect.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudRadius)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Result bitmap cloned from layer 0 of the after page when the form closes. It is null before
    /// that, and also when the close was cancelled or no after page existed.
    /// </summary>
    public Bitmap Result
    {
      get
      {
        return newBitmap;
      }
      set
      {
        // Replacing the result disposes the previous bitmap. Closing writes the field directly and
        // bypasses this setter.
        if( newBitmap != null ) newBitmap.Dispose();
        newBitmap = value;
      }
    }
    /// <summary>
    /// Baseline page. The setter disposes the page it replaces, so a page given here must not also
    /// be held by another page property or a command.
    /// </summary>
    public override  BrileTor.GraphicObjects.GraphicPage SavedPage
    {
      get
      {
        return _savedPage;
      }
      set
      {
        if( _savedPage != null ) _savedPage.Dispose();
        _savedPage = value;
      }
    }
    /// <summary>
    /// Working page. The setter disposes the previous after page and hands the new one to both the
    /// After viewer and the split view's after viewer.
    /// </summary>
    public override  BrileTor.GraphicObjects.GraphicPage AfterPage
    {
      get
      {
        return _afterPage;
      }
      set
      {
        if( _afterPage != null ) _afterPage.Dispose();
        _afterPage = value;
        // Both after views display the same page instance.
        photoViewerAfter.SetPage( _afterPage);
        photoViewerBAAfter.SetPage( _afterPage );
      }
    }
    /// <summary>
    /// The setter disposes the page it replaces. Viewers that showed the old page are not given the
    /// new one here.
    /// </summary>
    public BrileTor.GraphicObjects.GraphicPage BeforePage
    {
      get
      {
        return _beforePage;
      }
      set
      {
        if( _beforePage != null ) _beforePage.Dispose();
        _beforePage = value;
      }
    }
    /// <summary>
    /// Built once in InitializePhotoViewers. Revert and Use Original read it as a source and clone
    /// it.
    /// </summary>
    public BrileTor.GraphicObjects.GraphicPage OriginalPage
    {
      get
      {
        return _originalPage;
      }
      set
      {
        if( _originalPage != null ) _originalPage.Dispose();
        _originalPage = value;
      }
    }
    #region Init Controls Panels
    /// <summary>
    /// Sets both the spinners and the trackbar markers to the defaults. The constructor and
    /// ResetImageParms call it.
    /// </summary>
    private void   InitImageParameters()
    {
      // Defaults are 0.75 brightness, 10 radius and 0.85 sharpness. They must match the trackbar
      // markers set below, which use the hundredths scale (75, 10, 85).
      this.nudBrightness.Value        = ((decimal)75)/100;
      this.nudRadius.Value            = 10;
      this.nudSharpenness.Value       = ((decimal)85)/100;

      // Throughout this form each trackbar's RangeMinimum serves as its single marker value.
      // Setting a spinner above already writes the same marker through its ValueChanged handler if
      // the value changed.
      this.rangeTrackBarBrightness.RangeMinimum = 75;
      this.rangeTrackBarRadius.RangeMinimum     = 10;
      this.rangeTrackBarSharpeness.RangeMinimum = 85;
    }
    /// <summary>
    /// Converts the three decimal spinner values to doubles in a new GlowParams. Callers store the
    /// result as an ImageParam.
    /// </summary>
    private GlowParams BuildGlowParam()
    {
      try
      {
        GlowParams glowparam = new GlowParams();
        glowparam.brightness  = (double)this.nudBrightness.Value;
        glowparam.radius      = (double)this.nudRadius.Value;
        glowparam.sharpness   = (double)this.nudSharpenness.Value;
        return glowparam;
      }
      catch(System.Exception ex)
      {
        // Each failure writes the full exception text as a Debug entry and a short marker as an
        // Exception entry.
        fileLogger.Log( Level.Debug , "PhotoGlowEffectForm:BuildGlowParam - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoGlowEffectForm:BuildGlowParam - Error" );
      }
      return null;
    }
    /// <summary>
    /// Runs from the constructor and on every resize, so the bar keeps following the spring panel's
    /// width.
    /// </summary>
    private void   InitProgressControls()
    {
      // The progress bar fills the spring status panel, and the cancel button sits just to the
      // right of it. Both are reparented to the status bar in the constructor, so these
      // coordinates are relative to the status bar.
      progressBarEdit.Width       = statusBarPanelProgress.Width;
      progressBarEdit.Height      = this.statusBarEditForm.Height;
      
      this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
      progressBarEdit.Location   = new System.Drawing.Point(0,0);
      // With the designer values the status bar sits at X 3 and the progress panel is 656 wide, so
      // the button starts at 3 + 656 = 659.
      this.xpButtonProgressCancel.Location = 
        new System.Drawing.Point(this.statusBarEditForm.Location.X+this.statusBarPanelProgress.Width,0);
      
    }
    /// <summary>
    /// Builds the original page, the optional before page and the saved and after editing pages,
    /// and assigns them to the viewers. originalImage is dereferenced, and so is beforeImage when
    /// useOriginal is false. A failure is logged, and the pages built up to that point stay
    /// assigned.
    /// </summary>
    private void   InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
    {
      try
      {
        // The Before viewer is configured only in the branch below, because it is used only when a
        // before page exists.
        this.photoViewerOriginal.DisplayMode      = DisplayMode.DISPLAY_FIT;
        this.photoViewerBABefore.DisplayMode      = DisplayMode.DISPLAY_FIT;
        this.photoViewerAfter.DisplayMode         = DisplayMode.DISPLAY_FIT;
        this.photoViewerBAAfter.DisplayMode       = DisplayMode.DISPLAY_FIT;

        this.photoViewerOriginal.Rotation         = rotation;
        this.photoViewerBABefore.Rotation         = rotation;
        this.photoViewerAfter.Rotation            = rotation;
        this.photoViewerBAAfter.Rotation          = rotation;

        // The original page is sized to the bitmap, so page coordinates are image pixels from the
        // top left corner.
        BrileTor.GraphicObjects.GraphicPage graphicPage = 
          new BrileTor.GraphicObjects.GraphicPage( new RectangleF( new PointF( 0, 0 ),
          new SizeF( (float)originalImage.Width, (float)originalImage.Height ) ) );

        BrileTor.GraphicObjects.GraphicPage graphicPage0, graphicPage1;

        // The source bitmap is wrapped as the page's single image object.
        BrileTor.GraphicObjects.GraphicImage graphicImage = new BrileTor.GraphicObjects.GraphicImage( originalImage );
        BrileTor.GraphicObjects.GraphicLayer iLayer = new BrileTor.GraphicObjects.GraphicLayer();
        // The image layer is inactive; the active layer for drawing is the empty layer 1 added
        // later to the editing page.
        iLayer.IsActive = false;
        iLayer.AddObject( graphicImage );
        graphicPage.AddLayer( iLayer );
        // Assigned through the property, so any earlier original page is disposed first.
        OriginalPage = graphicPage;
      
        this.photoViewerOriginal.Page = OriginalPage;

        // The before/after split view compares against the original photo when no earlier edit was
        // passed in, and against the before photo otherwise.
        if( useOriginal)
        {
          photoViewerBABefore.Page = OriginalPage;
          // The editing copy is a clone, so edits never change the page shown on the Original tab.
          graphicPage0          = (GraphicPage)OriginalPage.Clone();
        }
        else
        {
          graphicPage1 = new BrileTor.GraphicObjects.GraphicPage( new RectangleF( new PointF( 0, 0 ),
            new SizeF( (float)beforeImage.Width, (float)beforeImage.Height ) ) );

          graphicImage = new BrileTor.GraphicObjects.GraphicImage( beforeImage );
          iLayer = new BrileTor.GraphicObjects.GraphicLayer();
          iLayer.IsActive = false;
          iLayer.AddObject( graphicImage );
          graphicPage1.AddLayer( iLayer );
          BeforePage = graphicPage1;
          photoViewerBefore.Page = BeforePage;
          photoViewerBefore.DisplayMode = DisplayMode.DISPLAY_FIT;
          photoViewerBefore.Rotation    = rotation;
          photoViewerBABefore.Page = BeforePage;

          graphicPage0 = (GraphicPage)BeforePage.Clone();
        }

        // The edit page is the source image on layer 0, inactive, plus an empty active layer 1.
        // Closing reads the result from layer 0, object 0, so this layout must be kept.
        iLayer = new BrileTor.GraphicObjects.GraphicLayer();
        iLayer.IsActive = true;

        graphicPage0.AddLayer( iLayer );
        graphicPage0.ActiveLayerNumber = 1;
        // SavedPage and AfterPage each take their own clone. The property setters dispose whatever
        // page they replace, so the two must never share one instance.
        this.SavedPage = graphicPage0;
        this.AfterPage = (GraphicPage)this.SavedPage.Clone();
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoEditForm:InitializePhotoViewers - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoEditForm:InitializePhotoViewers - Error" );
      }
    }
    /// <summary>
    /// Rebuilds the saved and after pages from whichever source useOriginal selects, each with an
    /// empty active layer 1, then returns every viewer to fit mode and the controls to the
    /// defaults. A failure is logged and leaves the views as they were at that point.
    /// </summary>
    private void   RevertPhotoViewers()
    {
      try
      {
        GraphicPage page0, page1;
        if( useOriginal)
        {
          // Two separate clones are made because SavedPage and AfterPage are disposed
          // independently by their setters.
          page0         = (GraphicPage)OriginalPage.Clone();
          page1         = (GraphicPage)OriginalPage.Clone();
        }
        else
        {
          page0         = (GraphicPage)BeforePage.Clone();
          page1         = (GraphicPage)BeforePage.Clone();
        }
        BrileTor.GraphicObjects.GraphicLayer iLayer = new BrileTor.GraphicObjects.GraphicLayer();
        iLayer.IsActive = true;
        page0.AddLayer( iLayer );
        page0.ActiveLayerNumber = 1;

        BrileTor.GraphicObjects.GraphicLayer layer = new BrileTor.GraphicObjects.GraphicLayer();
        layer.IsActive = true;
        page1.AddLayer( layer );
        page1.ActiveLayerNumber = 1;

        // The two pages have the same content. Separate instances are needed because each property
        // setter disposes its own old page.
        SavedPage = page1;
        AfterPage = page0;
        
        photoViewerAfter.DisplayMode = DisplayMode.DISPLAY_FIT;
        photoViewerBAAfter.DisplayMode = DisplayMode.DISPLAY_FIT;
        photoViewerBABefore.DisplayMode = DisplayMode.DISPLAY_FIT;
        photoViewerBefore.DisplayMode = DisplayMode.DISPLAY_FIT;
        photoViewerOriginal.DisplayMode = DisplayMode.DISPLAY_FIT;

        // Ok stays off after a revert until another change is made. Toggling Use Original turns it
        // back on afterwards.
        xpButtonOk.Enabled = false;
        // Puts the spinners and trackbars back at the defaults of 0.75, 10 and 0.85.
        ResetImageParms();
        RefreshActivePanels();
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoEditForm:RevertPhotoViewers - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoEditForm:RevertPhotoViewers - Error" );
      }
    }
    /// <summary>
    /// Applies the zoom combo's selection to all five viewers, so every tab shows the same scale.
    /// </summary>
    private void   ViewZoom()
    {
      try
      {
        // Zoom mode is set first. The fit, actual size and stretch cases then override it, while
        // the percentage cases only change the factor.
        this.photoViewerAfter.DisplayMode = DisplayMode.DISPLAY_ZOOM;
        this.photoViewerBAAfter.DisplayMode = DisplayMode.DISPLAY_ZOOM;
        this.photoViewerBABefore.DisplayMode = DisplayMode.DISPLAY_ZOOM;
        this.photoViewerBefore.DisplayMode = DisplayMode.DISPLAY_ZOOM;
        this.photoViewerOriginal.DisplayMode = DisplayMode.DISPLAY_ZOOM;

        // The combo's index is cast straight to ZoomLevel, so the order of the combo items must
        // match the enum order. An index of -1 (nothing selected) matches no case and leaves every
        // viewer in zoom mode.
        switch( (ZoomLevel)this.comboBoxZoom.SelectedIndex )
        {
          case ZoomLevel.ZoomFit:
            this.photoViewerAfter.DisplayMode = DisplayMode.DISPLAY_FIT;
            this.photoViewerBAAfter.DisplayMode = DisplayMode.DISPLAY_FIT;
            this.photoViewerBABefore.DisplayMode = DisplayMode.DISPLAY_FIT;
            this.photoViewerBefore.DisplayMode = DisplayMode.DISPLAY_FIT;
            this.photoViewerOriginal.DisplayMode = DisplayMode.DISPLAY_FIT;
            break;
          case ZoomLevel.ActualSize:
            this.photoViewerAfter.DisplayMode = DisplayMode.DISPLAY_ACTUAL_SIZE;
            this.photoViewerBAAfter.DisplayMode = DisplayMode.DISPLAY_ACTUAL_SIZE;
            this.photoViewerBABefore.DisplayMode = DisplayMode.DISPLAY_ACTUAL_SIZE;
            this.photoViewerBefore.DisplayMode = DisplayMode.DISPLAY_ACTUAL_SIZE;
            this.photoViewerOriginal.DisplayMode = DisplayMode.DISPLAY_ACTUAL_SIZE;
            break;
          case ZoomLevel.Stretch:
            this.photoViewerAfter.DisplayMode = DisplayMode.DISPLAY_STRETCH;
            this.photoViewerBAAfter.DisplayMode = DisplayMode.DISPLAY_STRETCH;
            this.photoViewerBABefore.DisplayMode = DisplayMode.DISPLAY_STRETCH;
            this.photoViewerBefore.DisplayMode = DisplayMode.DISPLAY_STRETCH;
            this.photoViewerOriginal.DisplayMode = DisplayMode.DISPLAY_STRETCH;
            break;
          // Each percentage item becomes a factor of the percentage divided by 100: 25% gives 0.25
          // and 500% gives 5.
          case ZoomLevel.Zoom_25:
            this.photoViewerAfter.ZoomFactor = .25f;
            this.photoViewerBAAfter.ZoomFactor = .25f;
            this.photoViewerBABefore.ZoomFactor = .25f;
            this.photoViewerBefore.ZoomFactor = .25f;
            this.photoViewerOriginal.ZoomFactor = .25f;
            break;
          case ZoomLevel.Zoom_50:
            this.photoViewerAfter.ZoomFactor = .5f;
            this.photoViewerBAAfter.ZoomFactor = .5f;
            this.photoViewerBABefore.ZoomFactor = .5f;
            this.photoViewerBefore.ZoomFactor = .5f;
            this.photoViewerOriginal.ZoomFactor = .5f;
            break;
          case ZoomLevel.Zoom_100:
            this.photoViewerAfter.ZoomFactor = 1f;
            this.photoViewerBAAfter.ZoomFactor = 1f;
            this.photoViewerBABefore.ZoomFactor = 1f;
            this.photoViewerBefore.ZoomFactor = 1f;
            this.photoViewerOriginal.ZoomFactor = 1f;
            break;
          case ZoomLevel.Zoom_150:
            this.photoViewerAfter.ZoomFactor = 1.5f;
            this.photoViewerBAAfter.ZoomFactor = 1.5f;
            this.photoViewerBABefore.ZoomFactor = 1.5f;
            this.photoViewerBefore.ZoomFactor = 1.5f;
            this.photoViewerOriginal.ZoomFactor = 1.5f;
            break;
          case ZoomLevel.Zoom_200:
            this.photoViewerAfter.ZoomFactor = 2.0f;
            this.photoViewerBAAfter.ZoomFactor = 2.0f;
            this.photoViewerBABefore.ZoomFactor = 2.0f;
            this.photoViewerBefore.ZoomFactor = 2.0f;
            this.photoViewerOriginal.ZoomFactor = 2.0f;
            break;
          case ZoomLevel.Zoom_300:
            this.photoViewerAfter.ZoomFactor = 3f;
            this.photoViewerBAAfter.ZoomFactor = 3f;
            this.photoViewerBABefore.ZoomFactor = 3f;
            this.photoViewerBefore.ZoomFactor = 3f;
            this.photoViewerOriginal.ZoomFactor = 3f;
            break;
          case ZoomLevel.Zoom_500:
            this.photoViewerAfter.ZoomFactor = 5f;
            this.photoViewerBAAfter.ZoomFactor = 5f;
            this.photoViewerBABefore.ZoomFactor = 5f;
            this.photoViewerBefore.ZoomFactor = 5f;
            this.photoViewerOriginal.ZoomFactor = 5f;
            break;
        }
        // Only the visible tab is repainted; the other tabs repaint when they are shown.
        RefreshActivePanels();
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoEditForm:ViewZoom - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoEditForm:ViewZoom - Error" );
      }
    }
    /// <summary>
    /// Moves every viewer into zoom mode so the step changes its current factor; one zoom in from
    /// 1.0 gives 1.1. The combo's selection is left unchanged.
    /// </summary>
    private void   ZoomPhotoViewers(bool bZoomIn)
    {
      try
      {
        this.photoViewerAfter.DisplayMode             = DisplayMode.DISPLAY_ZOOM;
        this.photoViewerBAAfter.DisplayMode           = DisplayMode.DISPLAY_ZOOM;
        this.photoViewerBABefore.DisplayMode          = DisplayMode.DISPLAY_ZOOM;
        this.photoViewerBefore.DisplayMode            = DisplayMode.DISPLAY_ZOOM;
        this.photoViewerOriginal.DisplayMode          = DisplayMode.DISPLAY_ZOOM;

        if( bZoomIn )
        {
          // Every step adds or subtracts 0.1 from each viewer's own factor without any bound.
          // Nothing here stops zoom out at zero, so that limit is left to the viewer.
          this.photoViewerAfter.ZoomFactor            = photoViewerAfter.ZoomFactor + .1f;
          this.photoViewerBAAfter.ZoomFactor          = photoViewerBAAfter.ZoomFactor + .1f;
          this.photoViewerBABefore.ZoomFactor         = photoViewerBABefore.ZoomFactor + .1f;
          this.photoViewerBefore.ZoomFactor           = photoViewerBefore.ZoomFactor + .1f;
          this.photoViewerOriginal.ZoomFactor         = photoViewerOriginal.ZoomFactor + .1f;
        }
        else
        {
          this.photoViewerAfter.ZoomFactor            = photoViewerAfter.ZoomFactor - .1f;
          this.photoViewerBAAfter.ZoomFactor          = photoViewerBAAfter.ZoomFactor - .1f;
          this.photoViewerBABefore.ZoomFactor         = photoViewerBABefore.ZoomFactor - .1f;
          this.photoViewerBefore.ZoomFactor           = photoViewerBefore.ZoomFactor - .1f;
          this.photoViewerOriginal.ZoomFactor         = photoViewerOriginal.ZoomFactor - .1f;
        }
        RefreshActivePanels();
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoEditForm:ZoomPhotoViewers - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoEditForm:ZoomPhotoViewers - Error" );
      }
    }
    /// <summary>
    /// Turns all five viewers together. A starting angle that is not a multiple of 90 keeps its
    /// offset: 45 becomes 135.
    /// </summary>
    private void   RotatePhotoViewers()
    {
      try
      {
        rotation += 90f;            
        // Keeps rotation in quarter turns within 0 to 270; four presses give 360 % 360 = 0.
        rotation %= 360;
        this.photoViewerAfter.Rotation                = rotation;
        this.photoViewerBAAfter.Rotation              = rotation;
        this.photoViewerBABefore.Rotation             = rotation;
        this.photoViewerBefore.Rotation               = rotation;
        this.photoViewerOriginal.Rotation             = rotation;

        RefreshActivePanels();
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoEditForm:RotatePhotoViewers - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoEditForm:RotatePhotoViewers - Error" );
      }
    }
    /// <summary>
    /// Invalidates the selected tab page and its children. At most one branch runs.
    /// </summary>
    private void   RefreshActivePanels()
    {
      if( tabControlEditPhoto.SelectedTab == tabPageAfter )       this.tabPageAfter.Invalidate(true);
      else if( tabControlEditPhoto.SelectedTab == tabPageBefore ) this.tabPageBefore.Invalidate(true);
      else if( tabControlEditPhoto.SelectedTab == tabPageBeforeAfter ) this.tabPageBeforeAfter.Invalidate(true);
      else if( tabControlEditPhoto.SelectedTab == tabPageOriginal ) this.tabPageOriginal.Invalidate(true);
    }
    /// <summary>
    /// Repaints the whole form and its children while holding the form's own lock, the same lock
    /// the Apply click takes.
    /// </summary>
    private void   UpdatePreviewPans()
    {
      try
      {
        lock(this)
        {
          Invalidate(true);
        }
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoEditForm:UpdatePreviewPans - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoEditForm:UpdatePreviewPans - Error" );
      }
    }
    /// <summary>
    /// Same as the overload above, but limited to a rectangle in the form's client coordinates.
    /// </summary>
    private void   UpdatePreviewPans(Rectangle rect)
    {
      try
      {
        lock(this)
        {
          Invalidate(rect, true);
        }
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoEditForm:UpdatePreviewPans - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoEditForm:UpdatePreviewPans - Error" );
      }
    }
    /// <summary>
    /// Rebuilds the tab list from useOriginal and stores the current spinner values as the previous
    /// glow parameters.
    /// </summary>
    private void   InitTabPages()
    {
      this.SuspendLayout();
      // Pages are rebuilt so that the Before tab exists only when an earlier edited image was
      // supplied. The view opens on Before & After.
      this.tabControlEditPhoto.TabPages.Clear();
      this.tabControlEditPhoto.TabPages.Add( this.tabPageOriginal );
      if( !useOriginal) this.tabControlEditPhoto.TabPages.Add( this.tabPageBefore );
      this.tabControlEditPhoto.TabPages.Add( this.tabPageAfter );
      this.tabControlEditPhoto.TabPages.Add( this.tabPageBeforeAfter );
      this.tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;
      // At this point the spinners still hold their designer values 0.75, 10 and 0.85, which equal
      // the defaults, so the first previous parameter set is the default set.
      previousParms = this.BuildGlowParam();
      this.ResumeLayout();
    }
    /// <summary>
    /// Restores the default glow parameters, logging any failure.
    /// </summary>
    private void   ResetImageParms()
    {
      try
      {
        this.SuspendLayout();
        this.InitImageParameters();
        this.ResumeLayout();
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoAdvEditForm:ResetImageParms - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoAdvEditForm:ResetImageParms - Error" );
      }
    }
    /// <summary>
    /// Loads a stored parameter set into the controls; parms must not be null. A value outside a
    /// spinner's range (0 to 1, or 0 to 50 for radius) makes the spinner throw, the error is
    /// logged, and the controls after it are not set.
    /// </summary>
    private void   ResetImageParms(GlowParams parms)
    {
      try
      {
        this.SuspendLayout();
        this.nudBrightness.Value          = (decimal)parms.brightness;
        this.nudRadius.Value              = (decimal)parms.radius;
        this.nudSharpenness.Value         = (decimal)parms.sharpness;

        // Trackbars hold hundredths as integers while the spinners hold decimals, so brightness
        // and sharpness are scaled by 100 here; for example a brightness of 0.75 puts the trackbar
        // marker at 75. Radius is not scaled, because its spinner and trackbar both count whole
        // units from 0 to 50.
        this.rangeTrackBarBrightness.RangeMinimum = (int)(parms.brightness*100);
        this.rangeTrackBarRadius.RangeMinimum     = (int)parms.radius;
        this.rangeTrackBarSharpeness.RangeMinimum = (int)(parms.sharpness*100);
        this.ResumeLayout();
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoAdvEditForm:ResetImageParms - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoAdvEditForm:ResetImageParms - Error" );
      }
    }
    #endregion
    #region Common UI Updating Logic
    /// <summary>
    /// Called from the constructor, on form resize and after each splitter move.
    /// </summary>
    private void   ResizeControls()
    {
      // The bottom box takes a fixed 100 pixels and the left box takes the rest of the form
      // height.
      int h = this.Height - 100;

      groupBoxBottom.Height         = 100;
      groupBoxLeft.Height           = h;

      // All four buttons are given the Cancel button's current row, so Undo and Redo leave their
      // designer row and line up with Ok and Cancel.
      int y = this.xpButtonCancel.Location.Y;

      // The buttons are placed by offsets from the right edge of the bottom box, so they follow
      // its width. Their vertical position stays as it was.
      this.xpButtonCancel.Location  = new  System.Drawing.Point(
                                      this.groupBoxBottom.Width-110,y);

      // For a bottom box 768 wide, Cancel lands at 658, Ok at 768 - 210 = 558, Redo at 768 - 310 =
      // 458 and Undo at 768 - 410 = 358.
      this.xpButtonOk.Location      = new  System.Drawing.Point(
                                      this.groupBoxBottom.Width-165-45,y);

      this.xpButtonRedo.Location    = new  System.Drawing.Point(
                                      this.groupBoxBottom.Width-220-90,y);

      this.xpButtonUndo.Location    = new  System.Drawing.Point(
                                      this.groupBoxBottom.Width-275-135,y);
    
      // The tab width less the splitter is split evenly; for example (519 - 30) / 2 = 244 for each
      // side.
      int bothwidth = ( tabControlEditPhoto.Width - splitterBeforeAfter.Width)/2;
      // Setting both halves overrides any width chosen by dragging the split view's splitter.
      this.groupBoxBeforeAfterLeft.Width    = bothwidth;
      this.groupBoxBeforeAfterRight.Width   = bothwidth;

    }
    /// <summary>
    /// Called on Load, at the end of a job and after each undo or redo, so the buttons follow the
    /// history.
    /// </summary>
    private void   CheckUndoRedoStatus()
    {
      this.xpButtonRedo.Enabled       = commandManager.Redoable;
      this.xpButtonUndo.Enabled       = commandManager.Undoable;
      // Ok and Revert are enabled only when there is something to undo.
      this.xpButtonOk.Enabled         = commandManager.Undoable;
      this.xpButtonRevert.Enabled     = commandManager.Undoable;
    }
    /// <summary>
    /// Turns the bottom bar controls on or off together; DoBegin passes false and DoEnd passes
    /// true.
    /// </summary>
    private void   ResetButtonStates( bool bEnable )
    {
      this.xpButtonCancel.Enabled       = bEnable;
      this.xpButtonOk.Enabled           = bEnable;
      this.xpButtonRedo.Enabled         = bEnable;
      this.xpButtonRevert.Enabled       = bEnable;
      this.xpButtonRotate.Enabled       = bEnable;
      this.xpButtonUndo.Enabled         = bEnable;
      this.xpButtonZoomFit.Enabled      = bEnable;
      this.xpButtonZoomIn.Enabled       = bEnable;
      this.xpButtonZoomOut.Enabled      = bEnable;
      this.comboBoxZoom.Enabled         = bEnable;
      this.checkBoxUseOriginal.Enabled  = bEnable;
      this.linkLabelUseOriginal.Enabled = bEnable;
    }
    #endregion
    #region Form Events
    /// <summary>
    /// The form opens with Undo, Redo, Ok and Revert disabled, because the new command manager has
    /// no history.
    /// </summary>
    private void PhotoEditForm_Load(object sender, System.EventArgs e)
    {
      CheckUndoRedoStatus();
    }

    /// <summary>
    /// Both layouts depend on the form size, so both are recomputed.
    /// </summary>
    private void PhotoEditForm_Resize(object sender, System.EventArgs e)
    {
      ResizeControls(); 
      InitProgressControls();
    }

    private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The result bitmap is cloned out of layer 0 before the pages are disposed below; taking it
      // after the dispose would read a released image. A close that is cancelled does not take a
      // result.
      if( !e.Cancel && AfterPage != null )
      {
        // Layer 0 holds the source image, so object 0 there is cast to GraphicImage; any other
        // object there would make the cast throw.
        BrileTor.GraphicObjects.GraphicLayer layer = AfterPage.GetLayerAt(0);
        BrileTor.GraphicObjects.GraphicImage gImage = (BrileTor.GraphicObjects.GraphicImage)layer.GetObjectAt( 0 );
        newBitmap =(Bitmap)gImage.Bitmap.Clone();
      }
      if( _afterPage != null ) { _afterPage.Dispose(); _afterPage = null; }
      if( _beforePage != null ) { _beforePage.Dispose(); _beforePage = null; }
      if( _originalPage != null ) { _originalPage.Dispose(); _originalPage = null; }
      if( _savedPage != null ) { _savedPage.Dispose(); _savedPage = null; }
      // The glow manager and the command history are released with the pages. The viewers are
      // disposed next, and they are the only objects here that are not set to null.
      if( glowManager != null ) glowManager.Dispose();
      if( commandManager != null )  commandManager.Dispose();

      photoViewerAfter.Dispose();
      photoViewerBAAfter.Dispose();
      photoViewerBABefore.Dispose();
      photoViewerBefore.Dispose();
      photoViewerOriginal.Dispose();
    }
    /// <summary>
    /// Closed follows Closing, so the logger stays open through the clean-up in the Closing
    /// handler.
    /// </summary>
    private void PhotoEditForm_Closed(object sender, System.EventArgs e)
    {
      if( fileLogger != null ) fileLogger.Close();
      
    }

    /// <summary>
    /// Moving any of the three splitters reruns the same layout pass.
    /// </summary>
    private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
    {
      ResizeControls();
    }

    private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
    {
      ResizeControls();
    }

    /// <summary>
    /// Because ResizeControls resets both halves to an even split, a dragged position in the Before
    /// &amp; After tab does not persist.
    /// </summary>
    private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
    {
      ResizeControls();
    }

    #endregion
    #region ProgressForm Overrides
      /// <summary>
      /// TitleRoot is the prefix that UpdateStatusText puts before the percentage in the window
      /// title.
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
      /// The value is applied as an absolute position, just as in DoStepTo. A value outside the
      /// bar's range makes ProgressBar throw.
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
        // Shows the progress controls first, then sets the range, which also resets the position
        // to the minimum.
        this.DoBegin();
        this.DoSetRange(minimum, maximum);
      }

      protected override void DoBegin()
      {
        // While a job runs, the dialog buttons are turned off; DoEnd turns them back on.
        this.xpButtonProgressCancel.Visible = true;
        this.progressBarEdit.Visible = true;
        ResetButtonStates( false );
      }

      /// <summary>
      /// Setting Value last puts the bar back at the start of the new range.
      /// </summary>
      protected override void DoSetRange(int minimum, int maximum)
      {
        progressBarEdit.Minimum = minimum;
        progressBarEdit.Maximum = maximum;
        progressBarEdit.Value = minimum;
      }

      protected override void DoEnd()
      {
        // Clearing the running flag before the command is recorded lets the form treat the job as
        // finished.
        this.IsThreadRunning = false;
        progressBarEdit.Visible = false;
        this.xpButtonProgressCancel.Visible = false;
        // The fixed title replaces the percentage text written during the run.
        Text = "Advanced Photo Edit";
        // A finished command goes into the undo history. For HSL, colour balance and shadow
        // commands, only the parameters are carried forward as the new previous values. Every
        // other command, including the glow, saves the current after page as the new baseline
        // instead.
        if( this.EditCommand != null )
        {
          commandManager.ExecuteCommand( this.EditCommand );
          if( this.EditCommand is HSLCommand ||
              this.EditCommand is ColorBalanceCommand ||
              this.EditCommand is ShadowCommand )
          {
            this.previousParms   = currentParms;
          }
          else
            this.SavedPage = (GraphicPage)AfterPage.Clone();
        }
        ResetButtonStates( true );
        CheckUndoRedoStatus();
        // Both after panels are repainted because they share the page that the command changed.
        this.panelBAAfter.Invalidate( true );
        this.panelAfter.Invalidate( true );
      }

      protected override void DoPreviewEnd()
      {
      }

      protected override void UpdateStatusText(int count)
      {
        // Percent is the position divided by the span, taken as integers. For a range of 0 to 200
        // at position 50 this gives 50*100/200 = 25. A range whose minimum equals its maximum
        // divides by zero, and a nonzero minimum leaves the value unshifted, so the text only
        // reads true for ranges that start at 0.
        Text = TitleRoot + String.Format(" - {0}% complete", progressBarEdit.Value*100/(progressBarEdit.Maximum - progressBarEdit.Minimum ) );
      }
    #endregion

    #region UI Events
    /// <summary>
    /// Undo returns the command it stepped back over, or null when there is nothing to undo. Its
    /// page is cloned because the AfterPage setter disposes the page it replaces, and the command
    /// must keep its own page for a later redo.
    /// </summary>
    private void   xpButtonUndo_Click(object sender, System.EventArgs e)
    {
      UndoableCommand command = (UndoableCommand)commandManager.Undo();
      if( command != null )
      {
        if( command is GlowEffectCommand )
        {
          GlowEffectCommand cmd = (GlowEffectCommand)command;
          // Undoing a glow puts the controls back to the parameters from before that run and also
          // moves the saved baseline back.
          ResetImageParms(cmd.PreviousParms);
          this.SavedPage = (GraphicPage)command.Page.Clone();
        }
        // For every kind of command, the after views show the recorded page. Non-glow commands
        // leave the parameters and the baseline untouched.
        this.AfterPage = (GraphicPage)command.Page.Clone();
        
        CheckUndoRedoStatus();
        this.panelAfter.Invalidate( true );
        this.panelBAAfter.Invalidate( true );
      }
    }

    /// <summary>
    /// Mirror of Undo. A null return means there is nothing to redo, and the recorded page is
    /// cloned for the same ownership reason.
    /// </summary>
    private void   xpButtonRedo_Click(object sender, System.EventArgs e)
    {
      UndoableCommand command = (UndoableCommand)commandManager.Redo();
      if( command != null )
      {
        if( command is GlowEffectCommand )
        {
          GlowEffectCommand cmd = (GlowEffectCommand)command;
          // Redoing a glow restores both the previous parameter set and the current parameter set,
          // so a later cancel reverts to the right values.
          previousParms = cmd.PreviousParms;
          ResetImageParms(cmd.CurrentParms);
          this.SavedPage = (GraphicPage)command.Page.Clone();
        }
        // All command types restore the after page from the clone; only glow commands also move
        // the baseline and parameters.
        this.AfterPage = (GraphicPage)command.Page.Clone();
        
        CheckUndoRedoStatus();
        this.panelAfter.Invalidate( true );
        this.panelBAAfter.Invalidate( true );
      }
    }

    private void   xpButtonZoomIn_Click(object sender, System.EventArgs e)
    {
     this.ZoomPhotoViewers(true);
    }

    private void   xpButtonZoomOut_Click(object sender, System.EventArgs e)
    {
      this.ZoomPhotoViewers(false);
    }

    /// <summary>
    /// Each press turns all viewers a further 90 degrees.
    /// </summary>
    private void   xpButtonRotate_Click(object sender, System.EventArgs e)
    {
      this.RotatePhotoViewers();
    }

    private void   xpButtonZoomFit_Click(object sender, System.EventArgs e)
    {
      // Setting the index raises SelectedIndexChanged, which already runs ViewZoom, so the
      // explicit call below applies the fit a second time.
      this.comboBoxZoom.SelectedIndex = 0;
      this.ViewZoom();
    }

    private void   xpButtonRevert_Click(object sender, System.EventArgs e)
    {
      this.RevertPhotoViewers();
    }

    /// <summary>
    /// This also fires when the index is set in code, for example by the Zoom Fit button.
    /// </summary>
    private void   comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.ViewZoom();
    }

    #endregion
    #region SelectedEvent Handlers

    private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
    {
      if( e.Selected )
      {
        // Keeps the selection in sync between the two after viewers.
        this.photoViewerAfter.SelectObject( e.GraphicObject );
        this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_SELECTION;
        this.photoViewerAfter.DrawingTool = DrawingTool.Selector;
        this.photoViewerAfter.Invalidate(true);
      }
    }

    /// <summary>
    /// Mirror of the handler above. Only a selection is copied across; a deselection in one viewer
    /// is not passed to the other.
    /// </summary>
    private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
    {
      if( e.Selected )
      {
        this.photoViewerBAAfter.SelectObject( e.GraphicObject );
        this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MOUSE_SELECTION;
        this.photoViewerBAAfter.DrawingTool = DrawingTool.Selector;
        this.photoViewerBAAfter.Invalidate(true);
      }
    }

    #endregion
    #region Move and Resize Event Handlers

    private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
    {
      // A move or resize in one after viewer redraws the other's selection box so both outlines
      // match.
      this.photoViewerBAAfter.ResetSelectionBoundBox();
      this.photoViewerBAAfter.Invalidate(true);
    }

    /// <summary>
    /// A resize is mirrored the same way as a move.
    /// </summary>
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
    #endregion
    /// <summary>
    /// Looks up the resource text for id, places a new balloon at the mouse position in client
    /// coordinates and shows it. A failure is logged and no balloon appears.
    /// </summary>
    private void ShowMessageBox( string id )
    {
      try
      {
        tipBalloon              = new TipBalloon();
        tipBalloon.Message      = StringManager.GetString(id);
        Point ptStart           = this.PointToClient(new Point(Cursor.Position.X,Cursor.Position.Y));
        tipBalloon.setBalloonPosition( this, ptStart );          
        tipBalloon.Show();
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoEditForm:ShowMessageBox - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoEditForm:ShowMessageBox - Error" );
      }
    }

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

    /// <summary>
    /// Shows the help text for the Use Original option beside its check box.
    /// </summary>
    private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      this.ShowMessageBox("IDS_EDIT_USEORIGINAL");
    }

    private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
    {
      // Changing the source discards the current edits by reverting all views to the newly chosen
      // base image.
      useOriginal = checkBoxUseOriginal.Checked;
      // The split view's before side changes first, so the revert that follows compares against
      // the newly chosen source.
      photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
      RevertPhotoViewers();
      this.xpButtonOk.Enabled = true;
    }

    private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
    {
      // The controls are put back to the last applied glow parameters before the running job is
      // aborted. A previous value that is not a GlowParams leaves the controls as they are.
      if( previousParms is GlowParams ) ResetImageParms( (GlowParams)previousParms );
      // AbortWork comes from the progress base and stops the running job.
      AbortWork();
    }

    private void rangeTrackBarRadius_RangeChanging(object sender, EventArgs e)
    {
      // The radius spinner and trackbar share one integer scale of 0 to 50, so the marker position
      // is copied across unchanged.
      nudRadius.Value = (decimal)this.rangeTrackBarRadius.RangeMinimum;
    }

    /// <summary>
    /// The radius spinner has no decimal places, so the int cast keeps its whole value; a spinner
    /// at 25 puts the marker at 25.
    /// </summary>
    private void nudRadius_ValueChanged(object sender, EventArgs e)
    {
      rangeTrackBarRadius.RangeMinimum =(int)nudRadius.Value;
    }

    private void rangeTrackBarBrightness_RangeChanging(object sender, EventArgs e)
    {
      // The trackbar's integer marker is turned back into hundredths for the spinner: a marker at
      // 85 gives 0.85. The spinner's maximum of 1 bounds this, so a marker above 100 would be
      // rejected by the spinner.
      nudBrightness.Value = (decimal)(this.rangeTrackBarBrightness.RangeMinimum/100.0);
    }

    private void nudBrightness_ValueChanged(object sender, EventArgs e)
    {
      // Feeds the spinner value back into the trackbar as hundredths. The trackbar handler and
      // this handler call each other, and the exchange stops once the spinner is set to the value
      // it already holds, since NumericUpDown raises ValueChanged only when the value actually
      // changes.
      rangeTrackBarBrightness.RangeMinimum =(int)(nudBrightness.Value* 100);
    }

    /// <summary>
    /// Uses the same hundredths conversion as brightness, mapping the trackbar's 0 to 100 onto the
    /// spinner's 0 to 1.
    /// </summary>
    private void rangeTrackBarSharpeness_RangeChanging(object sender, EventArgs e)
    {
      nudSharpenness.Value = (decimal)(this.rangeTrackBarSharpeness.RangeMinimum/100.0);
    }

    /// <summary>
    /// A spinner value of 0.85 becomes a marker at 85.
    /// </summary>
    private void nudSharpenness_ValueChanged(object sender, EventArgs e)
    {
      rangeTrackBarSharpeness.RangeMinimum =(int)(nudSharpenness.Value* 100);
    }

    /// <summary>
    /// Starts one glow run with the current spinner values. Any error is logged, and the form stays
    /// open.
    /// </summary>
    private void xpButtonApplyGlowEffect_Click(object sender, System.EventArgs e)
    {
      try
      {
        lock( this )
        {
          // Current and previous parameters are handed to the progress base before the manager
          // starts, and the manager is created once and reused for later runs. BuildGlowParam
          // returns null when building fails.
          currentParms = BuildGlowParam();
          // ImageParam and PrevImageParam are properties of the progress base, through which the
          // manager receives the current and previous parameter sets.
          ImageParam       = currentParms;
          PrevImageParam   = previousParms;
          if( glowManager == null ) glowManager = new GlowEffectManager( this );
          // Each click starts another run on the same manager instance.
          glowManager.Glow();
        }
      }
      catch(System.Exception ex)
      {
        fileLogger.Log( Level.Debug , "PhotoGlowEffectForm:xpButtonApplyGlowEffect_Click - " + ex.ToString());
        fileLogger.Log( Level.Exception , "PhotoGlowEffectForm:xpButtonApplyGlowEffect_Click - Error" );
      }
    }
  }
}
