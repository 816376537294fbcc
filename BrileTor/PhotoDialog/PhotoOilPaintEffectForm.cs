/*
 * Runs a dialog that previews and applies an oil painting effect to a bitmap. It holds up to four
 * graphic pages: the original image, an optional separate before image, a saved baseline and a
 * working after page, shown across the Original, Before, After and Before & After tabs. The
 * constructor picks the baseline and builds the pages. Clicking apply copies the mask size and
 * intensity controls into parameters and starts an effect manager on this form. The overridden
 * progress methods then drive the status bar and lock the buttons, and DoEnd adds the finished
 * EditCommand to the command manager behind undo and redo. On closing, the photo in the after page
 * is cloned into Result, and every page, viewer and manager the form owns is disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.FilterManager;
using BrileTor.PhotoMessageBox;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Dialog that applies an oil painting effect to a photo.
	/// </summary>
	[CLSCompliant(true)]
	public class PhotoOilPaintEffectForm : ProgressForm
	{
		#region Designer variables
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
		/// <summary>
		/// Undo and redo history of finished commands. It is created in the constructor, filled
		/// only by DoEnd, cleared by RevertPhotoViewers and disposed in the closing handler.
		/// </summary>
		private CommandManager commandManager;

		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		/// <summary>
		/// Parameters of the last committed oil run. They are passed as PrevImageParam on the next
		/// apply and are put back into the controls when a run is cancelled from the progress
		/// button.
		/// </summary>
		private ImageParam previousParms;
		/// <summary>
		/// Parameters captured at the last apply click. DoEnd copies them into previousParms once
		/// an oil command has finished.
		/// </summary>
		private ImageParam currentParms;
		private System.Windows.Forms.ComboBox comboBoxZoom;
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		/// <summary>
		/// Pages owned by the form. Each property setter disposes the page it replaces, and the
		/// closing handler disposes and nulls all four.
		/// </summary>
		private GraphicPage _originalPage;
		private GraphicPage _beforePage;
		private GraphicPage _afterPage;
		private GraphicPage _savedPage;

		/// <summary>
		/// View rotation in degrees, copied to every viewer. It starts at the constructor's value
		/// and moves in steps of 90.
		/// </summary>
		private float rotation = 0;
		private TipBalloon tipBalloon = null;
		/// <summary>
		/// True while the original image is the source the effect starts from. It is false only
		/// when a before bitmap was given and the Use Original box is cleared.
		/// </summary>
		private bool useOriginal = true;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		private XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.GroupBox groupBoxRight;
		private System.Windows.Forms.NumericUpDown nudMaskSize;
		private RangeTrackBar rangeTrackBarOilMasksize;
		private System.Windows.Forms.Panel panelOilEffect;
		private System.Windows.Forms.LinkLabel linkLabelCanvasDirection;
		private System.Windows.Forms.CheckBox checkBoxUseIntensity;

		/// <summary>
		/// Bitmap handed back as Result. The closing handler fills it from the after page.
		/// </summary>
		private Bitmap newBitmap = null;
		/// <summary>
		/// Created on the first apply click and reused by later clicks.
		/// </summary>
		private OilPaintingEffectManager oilManager = null;
		private XPButton xpButtonApplyOilEffect;
		private XPButton xpButtonHelp;
		private System.Windows.Forms.LinkLabel linkLabelOilEffectMaskSize;

		/// <summary>
		/// Control how the image on each of the View is zoomed.
		/// </summary>
		private enum ZoomLevel
		{
			/// <summary>
			/// Zoom Fit is 0 so that the Fit button can select it by setting the combo box index to
			/// 0.
			/// </summary>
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
		#endregion

		#region Constructor
		/// <summary>
		/// Builds the dialog from the original bitmap, an optional before bitmap and a starting
		/// rotation in degrees. The order matters: useOriginal must be decided before InitTabPages
		/// and InitializePhotoViewers read it, and rotation must be stored before the viewers copy
		/// it.
		/// </summary>
		public PhotoOilPaintEffectForm(Bitmap original, Bitmap before, int rot)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// A before bitmap makes effects start from that image and offers the Use Original box
			// to switch back. Without one, the box and its link are hidden and the original is the
			// only source.
			if(before != null)
			{
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				// Checked is already false by default, so this assignment raises no CheckedChanged
				// event and no revert runs before the pages exist.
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

			// Must exist before any handler runs, because RevertPhotoViewers, CheckUndoRedoStatus
			// and DoEnd all use it.
			commandManager = new CommandManager();

			rotation = rot;
			InitializePhotoViewers(original, before);

			// The progress bar and its cancel button move into the status bar and stay hidden
			// until DoBegin shows them.
			xpButtonProgressCancel.Parent = statusBarEditForm;
			progressBarEdit.Parent = statusBarEditForm;
			xpButtonProgressCancel.Visible = false;
			progressBarEdit.Visible = false;
			ResetImageParms();
			// The location of 0,0 set in InitProgressControls is relative to the status bar only
			// because of the reparenting above.
			InitProgressControls();
			InitImageParameters();
		}
		/// <summary>
		/// Only the designer components are released here. Pages, viewers and managers are released
		/// in the closing handler.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoOilPaintEffectForm));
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
			this.nudMaskSize = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarOilMasksize = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.linkLabelOilEffectMaskSize = new System.Windows.Forms.LinkLabel();
			this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.panelOilEffect = new System.Windows.Forms.Panel();
			this.checkBoxUseIntensity = new System.Windows.Forms.CheckBox();
			this.linkLabelCanvasDirection = new System.Windows.Forms.LinkLabel();
			this.xpButtonApplyOilEffect = new BrileTor.ExtendedInterface.XPButton();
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
			((System.ComponentModel.ISupportInitialize)(this.nudMaskSize)).BeginInit();
			this.groupBoxRight.SuspendLayout();
			this.panelOilEffect.SuspendLayout();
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
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 13;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(312, 8);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 41;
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
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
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
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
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
			this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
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
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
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
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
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
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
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
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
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
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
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
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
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
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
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
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NONE;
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
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NONE;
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
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NONE;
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
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBAAfter.KeepAspectRatio = false;
			this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NONE;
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
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NONE;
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
			// rangeTrackBarOilMasksize
			// 
			this.rangeTrackBarOilMasksize.DivisionNum = 20;
			this.rangeTrackBarOilMasksize.HeightOfBar = 8;
			this.rangeTrackBarOilMasksize.HeightOfMark = 24;
			this.rangeTrackBarOilMasksize.HeightOfTick = 6;
			this.rangeTrackBarOilMasksize.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarOilMasksize.LeftColor = System.Drawing.Color.Cyan;
			this.rangeTrackBarOilMasksize.Location = new System.Drawing.Point(8, 176);
			this.rangeTrackBarOilMasksize.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Double;
			this.rangeTrackBarOilMasksize.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Cone;
			this.rangeTrackBarOilMasksize.Name = "rangeTrackBarOilMasksize";
			this.rangeTrackBarOilMasksize.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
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
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.panelOilEffect});
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
			this.groupBoxRight.TabIndex = 9;
			this.groupBoxRight.TabStop = false;
			// 
			// panelOilEffect
			// 
			this.panelOilEffect.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.checkBoxUseIntensity,
																						 this.linkLabelCanvasDirection,
																						 this.xpButtonApplyOilEffect,
																						 this.rangeTrackBarOilMasksize,
																						 this.linkLabelOilEffectMaskSize,
																						 this.nudMaskSize});
			this.panelOilEffect.Location = new System.Drawing.Point(8, 32);
			this.panelOilEffect.Name = "panelOilEffect";
			this.panelOilEffect.Size = new System.Drawing.Size(224, 344);
			this.panelOilEffect.TabIndex = 0;
			// 
			// checkBoxUseIntensity
			// 
			this.checkBoxUseIntensity.Location = new System.Drawing.Point(16, 104);
			this.checkBoxUseIntensity.Name = "checkBoxUseIntensity";
			this.checkBoxUseIntensity.Size = new System.Drawing.Size(16, 24);
			this.checkBoxUseIntensity.TabIndex = 41;
			// 
			// linkLabelCanvasDirection
			// 
			this.linkLabelCanvasDirection.Location = new System.Drawing.Point(40, 112);
			this.linkLabelCanvasDirection.Name = "linkLabelCanvasDirection";
			this.linkLabelCanvasDirection.Size = new System.Drawing.Size(144, 16);
			this.linkLabelCanvasDirection.TabIndex = 40;
			this.linkLabelCanvasDirection.TabStop = true;
			this.linkLabelCanvasDirection.Text = "Use intensity algorithm";
			// 
			// xpButtonApplyOilEffect
			// 
			this.xpButtonApplyOilEffect.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonApplyOilEffect.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonApplyOilEffect.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonApplyOilEffect.BtnStyle = BrileTor.ExtendedInterface.XPStyle.SkinSolutionStyle;
			this.xpButtonApplyOilEffect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonApplyOilEffect.ImageIndex = 12;
			this.xpButtonApplyOilEffect.ImageList = this.imageListIcons;
			this.xpButtonApplyOilEffect.Location = new System.Drawing.Point(104, 312);
			this.xpButtonApplyOilEffect.Name = "xpButtonApplyOilEffect";
			this.xpButtonApplyOilEffect.Pressed = false;
			this.xpButtonApplyOilEffect.Size = new System.Drawing.Size(112, 23);
			this.xpButtonApplyOilEffect.TabIndex = 39;
			this.xpButtonApplyOilEffect.Text = "&Apply Oil Effect";
			this.xpButtonApplyOilEffect.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonApplyOilEffect.Click += new System.EventHandler(this.xpButtonApplyOilPainting_Click);
			// 
			// PhotoOilPaintEffectForm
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
			this.Name = "PhotoOilPaintEffectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Applying Oil Painting Effect";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoOilPaintEffectForm_HelpRequested);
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
			((System.ComponentModel.ISupportInitialize)(this.nudMaskSize)).EndInit();
			this.groupBoxRight.ResumeLayout(false);
			this.panelOilEffect.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
   
		#region Properties
		/// <summary>
		/// Gets or sets the resulting bitmap of this form.
		/// </summary>
		public Bitmap Result 
		{
			// Null until the closing handler or a caller assigns a bitmap.
			get {return newBitmap;}
			set 
			{
				// The setter disposes the bitmap it replaces, so a caller must not keep using a
				// bitmap it previously read from Result.
				if(newBitmap != null)
				{
					newBitmap.Dispose();
				}
				newBitmap = value;
			}
		}
		/// <summary>
		/// Gets or sets the SavedPage (the photo prior to applying filter).
		/// </summary>
		public override GraphicPage SavedPage
		{
			get
			{
				return _savedPage;
			}
			set
			{
				// Assigning any of the page properties disposes the page it replaces, so callers
				// must not keep using the old page.
				if(_savedPage != null)
				{
					_savedPage.Dispose();
				}
				_savedPage = value;
			}
		}
		/// <summary>
		/// Gets or sets the after effects and shows them in the after viewers.
		/// </summary>
		public override GraphicPage AfterPage
		{
			get
			{
				return _afterPage;
			}
			set
			{
				if(_afterPage != null)
				{
					_afterPage.Dispose();
				}
				_afterPage = value;
				// Both after viewers are given the same page instance, so they always show the
				// same after image.
				photoViewerAfter.SetPage(_afterPage);
				photoViewerBAAfter.SetPage(_afterPage);
			}
		}
		/// <summary>
		/// Gets or sets the before effects (prior).
		/// </summary>
		public GraphicPage BeforePage
		{
			get
			{
				return _beforePage;
			}
			set
			{
				if(_beforePage != null)
				{
					_beforePage.Dispose();
				}
				_beforePage = value;
			}
		}


		/// <summary>
		/// Page wrapping the original bitmap. Setting it disposes the page it replaces.
		/// </summary>
		public GraphicPage OriginalPage
		{
			get
			{
				return _originalPage;
			}
			set
			{
				if(_originalPage != null)
				{
					_originalPage.Dispose();
				}
				_originalPage = value;
			}
		}
		#endregion

		#region Private methods 

		/// <summary>
		/// Puts the effect controls back to their defaults: mask size 7 and intensity on. Setting
		/// the numeric box also raises its ValueChanged handler, which updates the track bar too.
		/// </summary>
		private void InitImageParameters()
		{
			// Mask size 7 lies inside the numeric box's allowed range of 3 to 50.
			nudMaskSize.Value = 7;
			// The track bar's minimum marker is what shows the mask size, so it is set to the same
			// value as the numeric box.
			rangeTrackBarOilMasksize.RangeMinimum = 7;
			checkBoxUseIntensity.Checked = true;
		}

		/// <summary>
		/// Builds the oil paint param.
		/// </summary>
		private OilPaintingParams BuildOilPaintingParam()
		{
			// Reads the numeric box, limited to 3 to 50, and the intensity check box into a new
			// parameter object. Any exception is logged and null is returned, and callers store
			// that null as is.
			try
			{
				OilPaintingParams oilParams = new OilPaintingParams();
				// The box shows no decimal places by default, so the cast to int drops nothing for
				// values typed in through it.
				oilParams.maskSize = (int)nudMaskSize.Value;
				oilParams.useIntensity = checkBoxUseIntensity.Checked;
				return oilParams;
			}
			catch(Exception e)
			{
				LoggingError("PhotoOilPaintEffectForm:BuildCanvasParam - " + e.ToString());
			}
			return null;
		}

		private void InitProgressControls()
		{
			// Worked example: with a progress panel 656 wide and a status bar at x 3, the bar is
			// 656 wide at 0,0 and the cancel button starts at x 659.
			progressBarEdit.Width = statusBarPanelProgress.Width;
			progressBarEdit.Height = statusBarEditForm.Height;
			xpButtonProgressCancel.Height = statusBarEditForm.Height;
			progressBarEdit.Location = new Point(0,0);
			// The cancel button sits just right of the progress panel inside the status bar, and
			// the bar fills that panel.
			xpButtonProgressCancel.Location = new Point(statusBarEditForm.Location.X + statusBarPanelProgress.Width, 0);
		}
		/// <summary>
		/// Initializes the photo viewers.
		/// </summary>
		private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
		{
			// Each bitmap is wrapped in a page of its own size with one inactive layer holding one
			// image object. The viewers are set to STRETCH and the current rotation before they
			// are given pages.
			try
			{
				photoViewerOriginal.DisplayMode = DisplayMode.STRETCH;
				photoViewerBABefore.DisplayMode = DisplayMode.STRETCH;
				photoViewerAfter.DisplayMode = DisplayMode.STRETCH;
				photoViewerBAAfter.DisplayMode = DisplayMode.STRETCH;

				photoViewerOriginal.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				
				// Original
				GraphicPage originalPage = new GraphicPage(new RectangleF(new PointF(0,0), new SizeF(originalImage.Width, originalImage.Height)));
				GraphicImage imgObj = new GraphicImage(originalImage);
				GraphicLayer newLayer = new GraphicLayer();
				newLayer.IsActive = false;
				newLayer.AddObject(imgObj);
				originalPage.AddLayer(newLayer);
					
				
				OriginalPage = originalPage;
				// The viewer gets the instance held by the property, which is the same page the
				// closing handler later disposes.
				photoViewerOriginal.Page = OriginalPage;

				GraphicPage savedPage;
				// With no before image passed in, the original doubles as the before view and the
				// Before tab is never added.
				if(useOriginal)
				{
					// Before
					photoViewerBABefore.Page = OriginalPage;
					// The saved page is a clone, so later edits to the after page never touch the
					// original or before page that the other viewers still show.
					savedPage = (GraphicPage)OriginalPage.Clone();
				}			
				else
				{
					// Before
					GraphicPage graPage = new GraphicPage(new RectangleF(new PointF(0,0), new SizeF(beforeImage.Width, beforeImage.Height)));
					imgObj = new GraphicImage(beforeImage);

					newLayer = new GraphicLayer();
					newLayer.IsActive = false;
					newLayer.AddObject(imgObj);
					graPage.AddLayer(newLayer);
					
					BeforePage = graPage;
					photoViewerBefore.Page = BeforePage;
					photoViewerBefore.DisplayMode = DisplayMode.STRETCH;
					photoViewerBefore.Rotation = rotation;
				
					photoViewerBABefore.Page = BeforePage;

					savedPage = (GraphicPage)BeforePage.Clone();
				}

				// Saved and after pages get a second, active layer at index 1, so the image layer
				// at index 0 stays inactive and the closing handler can always read the photo from
				// layer 0.
				newLayer = new GraphicLayer();
				newLayer.IsActive = true;
				savedPage.AddLayer(newLayer);
				savedPage.ActiveLayerNumber = 1;
				SavedPage = savedPage;

				// The after page is a further clone of the saved page; the property setter
				// disposes any earlier after page and pushes the new one to both after viewers.
				AfterPage = (GraphicPage)savedPage.Clone();

			}
			catch(Exception e)
			{
				// Any exception, such as a null original bitmap, is logged and swallowed. The
				// constructor then goes on with only the pages assigned before the failure.
				LoggingError("PhotoOilPaintEffectForm:InitializePhotoViewers - " + e.ToString());
			}
		}
			
		/// <summary>
		/// Revert the photo viewers to their saved page.
		/// </summary>
		private void RevertPhotoViewers()
		{
			// Rebuilds the saved and after pages from the current source, each with an empty
			// active layer at index 1. It then resets the display modes, the button states, the
			// history and the controls.
			try
			{
				GraphicPage afterPage;
				GraphicPage savedPage;
				// Revert rebuilds both pages from the current source, so toggling "use original"
				// switches the baseline the next effect starts from.
				if(useOriginal)
				{
					afterPage = (GraphicPage)OriginalPage.Clone();
					savedPage = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					afterPage = (GraphicPage)BeforePage.Clone();
					savedPage = (GraphicPage)BeforePage.Clone();
				}
				GraphicLayer newLayer = new GraphicLayer();
				newLayer.IsActive = true;
				afterPage.AddLayer(newLayer);
				afterPage.ActiveLayerNumber = 1;

				GraphicLayer newLayer2 = new GraphicLayer();
				newLayer2.IsActive = true;
				savedPage.AddLayer(newLayer2);
				savedPage.ActiveLayerNumber = 1;

				// Each setter disposes the page it replaces. The AfterPage setter also hands the
				// new page to both after viewers.
				SavedPage = savedPage;
				AfterPage = afterPage;

				photoViewerAfter.DisplayMode = DisplayMode.STRETCH;
				photoViewerBAAfter.DisplayMode = DisplayMode.STRETCH;
				photoViewerBABefore.DisplayMode = DisplayMode.STRETCH;
				photoViewerBefore.DisplayMode = DisplayMode.STRETCH;
				photoViewerOriginal.DisplayMode = DisplayMode.STRETCH;
				
				// Ok, Undo, Redo and Revert are disabled because the fresh pages carry no edits
				// yet.
				xpButtonOk.Enabled = false;
				xpButtonRedo.Enabled = false;
				xpButtonRevert.Enabled = false;
				xpButtonUndo.Enabled = false;

				// Clearing history after revert keeps undo from restoring pages built on a
				// baseline that no longer applies.
				commandManager.Clear();
				// The controls go back to mask size 7 with intensity on, while previousParms keeps
				// the last committed run's values.
				ResetImageParms();
				RefreshActivePanels();
			}
			catch(Exception e)
			{
				LoggingError("PhotoOilPaintEffectForm:RevertPhotoViewers - " + e.ToString());
			}
		}

		/// <summary>
		/// Zoom the photo viewers base on the zoomLevel.
		/// </summary>
		private void ViewZoom()
		{
			try
			{
				// ZOOM is the default mode; only Fit, Actual Size and Stretch override it below.
				photoViewerAfter.DisplayMode = DisplayMode.ZOOM;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZOOM;
				photoViewerBABefore.DisplayMode = DisplayMode.ZOOM;
				photoViewerBefore.DisplayMode = DisplayMode.ZOOM;
				photoViewerOriginal.DisplayMode = DisplayMode.ZOOM;

				// The combo box item order must match the ZoomLevel enum order, since the selected
				// index is cast straight to it. An index of -1, meaning no selection, matches no
				// case and leaves every viewer in ZOOM mode.
				switch((ZoomLevel)comboBoxZoom.SelectedIndex)
				{
					// The labels and the viewer modes do not share names: the Zoom Fit item maps
					// to STRETCH and the Stretch item maps to FILL.
					case ZoomLevel.ZoomFit:
						photoViewerAfter.DisplayMode = DisplayMode.STRETCH;
						photoViewerBAAfter.DisplayMode = DisplayMode.STRETCH;
						photoViewerBABefore.DisplayMode = DisplayMode.STRETCH;
						photoViewerBefore.DisplayMode = DisplayMode.STRETCH;
						photoViewerOriginal.DisplayMode = DisplayMode.STRETCH;
						break;
					case ZoomLevel.ActualSize:
						photoViewerAfter.DisplayMode = DisplayMode.FIXED;
						photoViewerBAAfter.DisplayMode = DisplayMode.FIXED;
						photoViewerBABefore.DisplayMode = DisplayMode.FIXED;
						photoViewerBefore.DisplayMode = DisplayMode.FIXED;
						photoViewerOriginal.DisplayMode = DisplayMode.FIXED;
						break;
					case ZoomLevel.Stretch:
						photoViewerAfter.DisplayMode = DisplayMode.FILL;
						photoViewerBAAfter.DisplayMode = DisplayMode.FILL;
						photoViewerBABefore.DisplayMode = DisplayMode.FILL;
						photoViewerBefore.DisplayMode = DisplayMode.FILL;
						photoViewerOriginal.DisplayMode = DisplayMode.FILL;
						break;
					// The percentage items set only ZoomFactor and keep the ZOOM mode set above.
					// That factor is what the zoom buttons later step from.
					case ZoomLevel.Zoom_25:
						photoViewerAfter.ZoomFactor = 0.25F;
						photoViewerBAAfter.ZoomFactor = 0.25F;
						photoViewerBABefore.ZoomFactor = 0.25F;
						photoViewerBefore.ZoomFactor = 0.25F;
						photoViewerOriginal.ZoomFactor = 0.25F;
						break;
					case ZoomLevel.Zoom_50:
						photoViewerAfter.ZoomFactor = 0.5F;
						photoViewerBAAfter.ZoomFactor = 0.5F;
						photoViewerBABefore.ZoomFactor = 0.5F;
						photoViewerBefore.ZoomFactor = 0.5F;
						photoViewerOriginal.ZoomFactor = 0.5F;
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
				RefreshActivePanels();
			}
			catch(Exception e)
			{
				LoggingError("PhotoOilPaintEffectForm:ViewZoom - " + e.ToString());
			}
		}
		/// <summary>
		/// Zoom the photo viewers in or out by one step.
		/// </summary>
		private void ZoomPhotoViewers(bool bZoomIn)
		{
			// Worked example: from a factor of 1.0, two zoom-in clicks give 1.2 and one zoom-out
			// then gives 1.1. Each of the five viewers is stepped on its own factor, so they match
			// only if they started equal.
			try
			{
				// Every zoom step forces ZOOM mode, so stepping from Fit or Actual Size starts
				// from whatever ZoomFactor each viewer already holds.
				photoViewerAfter.DisplayMode = DisplayMode.ZOOM;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZOOM;
				photoViewerBABefore.DisplayMode = DisplayMode.ZOOM;
				photoViewerBefore.DisplayMode = DisplayMode.ZOOM;
				photoViewerOriginal.DisplayMode = DisplayMode.ZOOM;

				if(bZoomIn)
				{
					// Steps are 0.1 and nothing clamps the result, so repeated zoom out can drive
					// ZoomFactor to zero or below.
					photoViewerAfter.ZoomFactor +=  0.1F;
					photoViewerBAAfter.ZoomFactor +=  0.1F;
					photoViewerBABefore.ZoomFactor +=  0.1F;
					photoViewerBefore.ZoomFactor +=  0.1F;
					photoViewerOriginal.ZoomFactor += 0.1F;
				}
				else
				{
					photoViewerAfter.ZoomFactor -=  0.1F;
					photoViewerBAAfter.ZoomFactor -=  0.1F;
					photoViewerBABefore.ZoomFactor -=  0.1F;
					photoViewerBefore.ZoomFactor -=  0.1F;
					photoViewerOriginal.ZoomFactor -= 0.1F;
				}

				RefreshActivePanels();
			}
			catch(Exception e)
			{
				LoggingError("PhotoOilPaintEffectForm:ZoomPhotoViewers - " + e.ToString());
			}
		}
		/// <summary>
		/// Rotate the photo viewers by 90
		/// </summary>
		private void RotatePhotoViewers()
		{
			try
			{
				// Rotate the view by 90
				rotation += 90;
				// Rotation cycles 0, 90, 180, 270 and back to 0, so it never grows without bound.
				rotation = rotation % 360;

				// Worked example: a constructor rotation of 45 cycles through 135, 225, 315 and
				// back to 45, because the modulo keeps any starting offset.
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerBefore.Rotation = rotation;
				photoViewerOriginal.Rotation = rotation;

				RefreshActivePanels();
			}
			catch(Exception e)
			{
				LoggingError("PhotoOilPaintEffectForm:RotatePhotoViewers - " + e.ToString());
			}
		}
		/// <summary>
		/// Refresh the panel that is current active.
		/// </summary>
		private void RefreshActivePanels()
		{
			// Only the selected tab and its children are invalidated. The other tabs paint when
			// they are next shown.
			if(tabControlEditPhoto.SelectedTab == tabPageAfter)
			{
				tabPageAfter.Invalidate(true);
			}
			else if(tabControlEditPhoto.SelectedTab == tabPageBefore)
			{
				tabPageBefore.Invalidate(true);
			}
			else if(tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
			{
				tabPageBeforeAfter.Invalidate(true);
			}
			else if(tabControlEditPhoto.SelectedTab == tabPageOriginal)
			{
				tabPageOriginal.Invalidate(true);
			}
		}
		/// <summary>
		/// Invalidates the whole form and all its children. The lock is taken on the form, the same
		/// object the apply handler locks.
		/// </summary>
		private void UpdatePreviewPans()
		{
			try
			{
				lock(this)
				{
					this.Invalidate(true);
				}
			}
			catch(Exception e)
			{
				LoggingError("PhotoOilPaintEffectForm:UpdatePreviewPans - " + e.ToString());
			}
		}
		/// <summary>
		/// Same as the overload above, but limited to rect in the form's client coordinates.
		/// </summary>
		private void UpdatePreviewPans(Rectangle rect)
		{
			try
			{
				lock(this)
				{
					this.Invalidate(rect, true);
				}
			}
			catch(Exception e)
			{
				LoggingError("PhotoOilPaintEffectForm:UpdatePreviewPans2 - " + e.ToString());
			}
		}
		/// <summary>
		/// Initialize the tab pages according to its current useOriginal property.
		/// </summary>
		private void InitTabPages()
		{
			// Clears and re-adds the pages so the tabs read Original, then Before if present, then
			// After and Before & After. The designer had added After ahead of Before.
			SuspendLayout();
			tabControlEditPhoto.TabPages.Clear();
			tabControlEditPhoto.TabPages.Add(tabPageOriginal);
			// The Before tab exists only when a separate before image was given.
			if(!useOriginal)
			{
				tabControlEditPhoto.TabPages.Add(tabPageBefore);
			}
			tabControlEditPhoto.TabPages.Add(tabPageAfter);
			tabControlEditPhoto.TabPages.Add(tabPageBeforeAfter);
			// The Before & After tab is selected first, so the user opens on the comparison view.
			tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;
			// At this point the intensity box still holds its designer default of unchecked.
			// PhotoEditForm_Load rebuilds this baseline after InitImageParameters has checked it.
			previousParms = BuildOilPaintingParam();
			ResumeLayout();
		}
		/// <summary>
		/// Resets the image parameters that are displayed to the user.
		/// </summary>
		private void ResetImageParms()
		{
			try
			{
				SuspendLayout();
				InitImageParameters();
				ResumeLayout();
			}
			catch(Exception e)
			{
				LoggingError("PhotoOilPaintEffectForm:ResetImageParms - " + e.ToString());
			}
		}

		/// <summary>
		/// Shows the given parameters in the controls. The track bar is set before the numeric box,
		/// so the box's ValueChanged handler writes back the same value. A null parms, or a mask
		/// size outside 3 to 50 that the numeric box rejects, throws and is logged, and the
		/// intensity box is then left unchanged.
		/// </summary>
		private void ResetImageParms(OilPaintingParams parms)
		{
			try
			{
				SuspendLayout();
				rangeTrackBarOilMasksize.RangeMinimum = parms.maskSize;
				nudMaskSize.Value = (decimal)parms.maskSize;
				checkBoxUseIntensity.Checked = parms.useIntensity;
				ResumeLayout();
			}
			catch(Exception e)
			{
				LoggingError("PhotoOilPaintEffectForm:ResetImageParms2 - " + e.ToString());
			}
		}
		/// <summary>
		/// Resize the controls.
		/// </summary>
		private void ResizeControls()
		{
			// Worked example: for a 700 pixel high form, the left group is 600 and the bottom
			// group 100.
			int groupHeight = this.Height - 100;
			groupBoxBottom.Height = 100;
			groupBoxLeft.Height = groupHeight;
			// Every button uses the Cancel button's current y, which is read before Cancel itself
			// is moved.
			int y = xpButtonCancel.Location.Y;
			// Buttons are placed from the right edge so they keep their spacing when the form is
			// resized.
			xpButtonHelp.Location = new Point(groupBoxBottom.Width - 110, y);
			// Worked example: for a bottom group 768 wide, Help lands at 658, Cancel at 558, Ok at
			// 458, Redo at 358 and Undo at 258, each 100 apart.
			xpButtonCancel.Location = new Point(groupBoxBottom.Width - 165 - 45, y);
			xpButtonOk.Location = new Point(groupBoxBottom.Width - 220 - 90, y);
			xpButtonRedo.Location = new Point(groupBoxBottom.Width - 275 - 135, y);
			xpButtonUndo.Location = new Point(groupBoxBottom.Width - 330 - 180, y);
			// Before and after panes split the tab width evenly, less the splitter: (519 - 30) / 2
			// = 244.
			int width = (tabControlEditPhoto.Width - splitterBeforeAfter.Width) / 2;
			groupBoxBeforeAfterLeft.Width = width;
			groupBoxBeforeAfterRight.Width = width;
		}
		/// <summary>
		/// Checks the undo redo status.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			xpButtonRedo.Enabled = commandManager.Redoable;
			xpButtonUndo.Enabled = commandManager.Undoable;
			// Ok and Revert are enabled only while there is something to undo, so accepting an
			// unedited photo is not offered.
			xpButtonOk.Enabled = commandManager.Undoable;
			xpButtonRevert.Enabled = commandManager.Undoable;
		}
		/// <summary>
		/// Enables or disables the controls that change pages, history or view while a run is in
		/// progress. The apply button, the mask controls and Help are not changed here.
		/// </summary>
		private void ResetButtonStates(bool bEnable)
		{
			xpButtonCancel.Enabled = bEnable;
			// Passing true also turns on Ok, Undo, Redo and Revert. DoEnd calls
			// CheckUndoRedoStatus straight after to set them from the history.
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
		// Form events
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			// Load runs after the constructor, so the buttons reflect the history and the baseline
			// reflects the defaults from InitImageParameters, not the designer values.
			CheckUndoRedoStatus();
			// Init the previous oil parameters.
			previousParms = BuildOilPaintingParam();
		}
		/// <summary>
		/// Keeps the right-aligned buttons, the two comparison panes and the status bar progress
		/// controls in step with the new size.
		/// </summary>
		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			ResizeControls();
			InitProgressControls();
		}
		/// <summary>
		/// e.Cancel is set only by a handler that stops the close, not by the Cancel button, so
		/// Result is filled whether the user pressed Ok or Cancel.
		/// </summary>
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The result bitmap is taken from the first object of layer 0 of the after page, which
			// is the photo image placed there when the page was built. It is cloned because the
			// page, and the bitmap it holds, is disposed just below.
			if(!e.Cancel && AfterPage != null)
			{
				// Layer 0 holds the photo; layer 1 is the empty active layer added for edits, so
				// it is not read.
				GraphicLayer layer = AfterPage.GetLayerAt(0);
				// The first object is cast to GraphicImage. Any other object type there throws
				// InvalidCastException.
				GraphicImage graphImg = (GraphicImage)layer.GetObjectAt(0);
				// The field is assigned directly, not through the Result setter, so a bitmap a
				// caller stored through Result beforehand is not disposed here.
				newBitmap = (Bitmap)graphImg.Bitmap.Clone();
			}
			// dispose of the resource held by it.
			if(_afterPage != null)
			{
				_afterPage.Dispose();
				_afterPage = null;
			}
			if(_beforePage!= null)
			{
				_beforePage.Dispose();
				_beforePage = null;
			}
			if(_originalPage != null)
			{
				_originalPage.Dispose();
				_originalPage = null;
			}
			if(_savedPage != null)
			{
				_savedPage.Dispose();
				_savedPage = null;
			}
			// The effect manager is created lazily on the first apply, so it may still be null
			// here.
			if(oilManager != null)
			{
				oilManager.Dispose();
			}

			if(commandManager != null)
			{
				commandManager.Dispose();
			}
			// The viewers are disposed explicitly because the pages they display were disposed
			// just above.
			photoViewerAfter.Dispose();
			photoViewerBAAfter.Dispose();
			photoViewerBABefore.Dispose();
			photoViewerBefore.Dispose();
			photoViewerOriginal.Dispose();
		}
		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
		}
			
		// Splitter events
		private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Each splitter move reruns the layout so the buttons and the two comparison panes fit
			// the new sizes.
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
				

		// ProgressBase Overriden Event Handlers
		protected override void DoSetText(string text)
		{
			// Stores the title prefix that UpdateStatusText puts in front of the percentage.
			TitleRoot = text;
		}
			
		/// <summary>
		/// There is no separate progress window or preview, so these hooks do nothing and progress
		/// shows in this form's status bar.
		/// </summary>
		protected override void DoShowForm(object doc)
		{
		}
			
		protected override void DoShowPreview(object doc)
		{
		}

		/// <summary>
		/// val is taken as the new absolute position, the same as in DoStepTo, not as an amount to
		/// add. A value outside the range set by DoSetRange throws from the progress bar.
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
		/// The progress controls are shown and the buttons locked before the range is set.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			DoBegin();
			DoSetRange(minimum, maximum);
		}
		protected override void DoBegin()
		{
			xpButtonProgressCancel.Visible = true;
			progressBarEdit.Visible = true;
			ResetButtonStates(false);
		}
		/// <summary>
		/// Value restarts at minimum, so for a range of 0 to 100 the title first reads 0% complete.
		/// </summary>
		protected override void DoSetRange(int minimum, int maximum)
		{
			progressBarEdit.Minimum = minimum;
			progressBarEdit.Maximum = maximum;
			progressBarEdit.Value= minimum;
		}
		protected override void DoEnd()
		{
			// Cleared before the command is executed and buttons re-enabled, so handlers fired by
			// those steps see the work as finished.
			IsThreadRunning = false;
			progressBarEdit.Visible = false;
			xpButtonProgressCancel.Visible = false;
			// Replacing the title drops the percentage that UpdateStatusText added during the run.
			Text = "Apply Oil Painting Effect";
			if(EditCommand != null)
			{
				// The finished command enters the undo history only here, after the worker reports
				// completion; a cancelled or failed run that leaves EditCommand null adds nothing
				// to the history.
				commandManager.ExecuteCommand(EditCommand);
				if(EditCommand is OilPaintingEffectCommand)
				{
					// After an oil run the just-used parameters become the baseline for the next
					// run, so the next command records them as its previous parameters.
					previousParms = currentParms;
				}
				else
				{
					// For any other command kind the current result becomes the new saved page,
					// which later commands start from.
					SavedPage = (GraphicPage)AfterPage.Clone();
				}
			}

			ResetButtonStates(true);
			CheckUndoRedoStatus();
			// Only the two after panels are repainted, because the run changed only the after
			// page.
			panelBAAfter.Invalidate(true);
			panelAfter.Invalidate(true);
		}

		protected override void DoPreviewEnd()
		{
		}

		protected override void UpdateStatusText(int count)
		{
			// Percentage is Value*100 over the range width, so a non-zero Minimum skews it: range
			// 10..110 at Value 60 shows 60%, not 50%. A range whose Maximum equals Minimum divides
			// by zero here.
			Text = TitleRoot + string.Format(" - {0}% complete", ((progressBarEdit.Value * 100) / (progressBarEdit.Maximum - progressBarEdit.Minimum)));
		}

		// All XPButton Click Events
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// Undo returns null when there is nothing to undo; the views are then left untouched.
			UndoableCommand cmd = (UndoableCommand)commandManager.Undo();
			if(cmd != null)
			{
				if(cmd is OilPaintingEffectCommand)
				{
					OilPaintingEffectCommand oilCommand = (OilPaintingEffectCommand)cmd;
					// The controls show the parameters in force before the undone run, and
					// previousParms is left as it was.
					ResetImageParms(oilCommand.PreviousParms);
					// Undoing an oil command also resets the saved page to the command's page, so
					// the next run starts from the restored image.
					SavedPage = (GraphicPage)cmd.Page.Clone();
				}
				// A clone is assigned so that the AfterPage setter, which disposes the page it
				// replaces, never disposes the page object the command holds.
				AfterPage = (GraphicPage)cmd.Page.Clone();
				CheckUndoRedoStatus();
				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}
			
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			UndoableCommand cmd = (UndoableCommand)commandManager.Redo();
			if(cmd != null)
			{
				if(cmd is OilPaintingEffectCommand)
				{
					OilPaintingEffectCommand oilCommand = (OilPaintingEffectCommand)cmd;
					// Redo restores the parameters in use before this command as the baseline,
					// then shows the command's own parameters in the controls.
					previousParms = oilCommand.PreviousParms;
					ResetImageParms(oilCommand.CurrentParms);
				}
				// Unlike undo, redo leaves SavedPage unchanged and changes only the after page.
				AfterPage = (GraphicPage)cmd.Page.Clone();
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
			// Setting the index raises SelectedIndexChanged, which calls ViewZoom, only when the
			// index changes. The explicit call covers the case where Fit was already selected.
			comboBoxZoom.SelectedIndex = 0;
			ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			RevertPhotoViewers();
		}

		// ComboBox Event
		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}
		// PhotoViewer event
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			// A selection in the Before & After pane is copied to the After tab viewer and
			// switches that viewer to selection mode. A deselection is not copied.
			if(e.Selected)
			{
				photoViewerAfter.SelectObject(e.GraphicObject);
				photoViewerAfter.MouseMode = MOUSE_MODE.SELECT;
				photoViewerAfter.DrawingTool = DrawingTool.ObjectSelector;
				photoViewerAfter.Invalidate(true);
			}
		}
		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if(e.Selected)
			{
				photoViewerBAAfter.SelectObject(e.GraphicObject);
				photoViewerBAAfter.MouseMode = MOUSE_MODE.SELECT;
				photoViewerBAAfter.DrawingTool = DrawingTool.ObjectSelector;
				photoViewerBAAfter.Invalidate(true);
			}
		}
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			// Both after viewers share one page, so after a move or resize only the other viewer's
			// selection box has to be recomputed.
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

		// Link Labels Events
		private void ShowMessageBox(string id)
		{
			try
			{
				// Each call creates a new balloon and overwrites the field, and the earlier
				// balloon is not closed here. The message is looked up by its string id, and the
				// current mouse position is turned into client coordinates of this form to place
				// the balloon.
				tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString(id);
				Point mousePosition = new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
				Point point = PointToClient(mousePosition);
				tipBalloon.setBalloonPosition(this, point);
				tipBalloon.Show();
			}
			catch(Exception e)
			{
				LoggingError("PhotoOilPaintEffectForm:ShowMessageBox - " + e.ToString());
			}
		}

		/// <summary>
		/// Each link handler shows the tip text stored under its own string id.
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
		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_USEORIGINAL");
		}

		// CheckBox Event
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			// Exceptions here are swallowed without logging, and the finally block puts the cursor
			// back either way.
			try
			{
				Cursor = Cursors.WaitCursor;
				useOriginal = checkBoxUseOriginal.Checked;
				// The left pane of Before & After is switched to the chosen source before the
				// revert rebuilds the saved and after pages from it.
				photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				RevertPhotoViewers();
				// Switching the source counts as a change the user may accept, so Ok is re-enabled
				// even though revert disabled it.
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
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel puts the controls back to the last committed parameters before aborting, so
			// the form does not show values that were never applied.
			if(previousParms is OilPaintingParams)
			{
				ResetImageParms((OilPaintingParams)previousParms);
			}
			AbortWork();   
		}

		private void rangeTrackBarOilMasksize_RangeChanging(object sender, System.EventArgs e)
		{
			// The track bar and the numeric box feed each other; each assignment raises the
			// other's change event. The loop stops because setting an equal value raises no
			// further change.
			nudMaskSize.Value = (decimal)rangeTrackBarOilMasksize.RangeMinimum;
		}

		private void nudOilMasksize_ValueChanged(object sender, System.EventArgs e)
		{
			// The numeric box keeps its value within 3 to 50, so the track bar minimum follows it
			// within that range.
			rangeTrackBarOilMasksize.RangeMinimum = (int)nudMaskSize.Value;
		}

		private void xpButtonApplyOilPainting_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The lock is taken on the form itself, the same object UpdatePreviewPans locks.
				lock(this)
				{
					// Parameters are captured at click time; currentParms becomes the baseline
					// only when the run finishes in DoEnd.
					currentParms = BuildOilPaintingParam();
					// The form's inherited ImageParam and PrevImageParam are set before the
					// manager is started with this form.
					ImageParam = currentParms;
					PrevImageParam = previousParms;
				
					if(oilManager == null)
					{
						// One manager is kept for the life of the form and reused by every apply;
						// the closing handler disposes it.
						oilManager = new OilPaintingEffectManager(this);
					}
					oilManager.OilPaintingEffect();
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoOilPaintEffectForm:xpButtonApplyOilPainting_Click - " + ex.ToString());
			}
		}

		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			// Reuses the HelpRequested handler, so the button and the F1 key, which raises
			// HelpRequested, open the same help page.
			PhotoOilPaintEffectForm_HelpRequested(this, new HelpEventArgs(Control.MousePosition));
		}

		private void PhotoOilPaintEffectForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Utils.OnHelpRequested(this, hlpevent, "ImageOilPaintEffect.htm");
		}
		#endregion

		#region Other Methods
		/// <summary>
		/// The logging catch blocks put the form and method name in front of the exception text
		/// before it reaches this wrapper.
		/// </summary>
		private void LoggingError (string msg) 
		{
			Utils.LogginError(msg);
		}
		#endregion
	}
}
