/*
 * Shows a source photo in tabbed viewers and applies sepia, gray scale or monochrome darkness
 * conversions to an editable copy, with undo, redo and revert. The constructor builds the pages.
 * OriginalPage always comes from the first bitmap; BeforePage is built only when a second bitmap
 * is given. The after page is a clone of whichever is the base, plus an empty active layer.
 * Buttons and the darkness controls hand work to lazily created manager objects. The progress
 * overrides disable the controls while work runs, and DoEnd pushes the finished EditCommand into
 * the command history. Undo and redo swap clones of a command's page back into AfterPage. On
 * closing, the bitmap on layer 0 of the after page is cloned into Result, and every page, manager
 * and viewer is disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Runtime.InteropServices; 

using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents; 
using BrileTor.ExtendedInterface;
using BrileTor.FilterManager;
using BrileTor.PhotoDialog;
using BrileTor.PhotoMessageBox;
using BrileTor.GraphicTools;

namespace BrileTor.PhotoDialog
{
	#region sub classes

	/// <summary>
	/// Form for doing color conversion tools
	/// </summary>
	[System.CLSCompliant(true)]	
	public class PhotoColorConvertForm : ProgressForm
	{
		#region Enums Aspect Ratio
		private enum AspectRatio
		{
			NoRestriction,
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
		#endregion

		#region Enums Zoom Level
		/// <summary>
		/// Member order must match the items added to comboBoxZoom, because ViewZoom casts the
		/// combo's SelectedIndex straight to this enum; index 3 is "25%" and maps to Zoom_25.
		/// </summary>
		private enum ZoomLevel
		{
			ZoomFit,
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

		#region Enums ImageValue
		private enum ImageValue
		{
			Brightness,
			Contrast,
			Sharpen,
			Red,
			Green,
			Blue
		}

		#endregion

		#endregion
		#region controls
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
		/// Degrees applied to every viewer, seeded from the constructor argument and kept within 0
		/// to 359 by RotatePhotoViewers.
		/// </summary>
		private float rotation = 0.0f;

		private TipBalloon tipBalloon = null;
		/// <summary>
		/// When true, the original photo is the base that edits start from and the Before tab is
		/// left out; when false, the second bitmap given to the constructor is the base.
		/// </summary>
		private bool useOriginal = true;
		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		private System.Windows.Forms.ComboBox comboBoxZoom;
		private System.Windows.Forms.GroupBox groupBoxRight;
		private BrileTor.PhotoDialog.PhotoViewer photoViewerOriginal;
		private BrileTor.PhotoDialog.PhotoViewer photoViewerBefore;
		private BrileTor.PhotoDialog.PhotoViewer photoViewerAfter;
		private BrileTor.PhotoDialog.PhotoViewer photoViewerBABefore;
		private BrileTor.PhotoDialog.PhotoViewer photoViewerBAAfter;
		/// <summary>
		/// Each of the four pages below is owned by this form: its property setter disposes the
		/// previous page, and the closing handler disposes what remains.
		/// </summary>
		private GraphicPage _originalPage;
		private GraphicPage _beforePage;
		private GraphicPage _afterPage;
		/// <summary>
		/// Holds a separate clone of the current edited state, refreshed after sepia, gray scale,
		/// undo and redo, so it never shares an instance with the after page.
		/// </summary>
		private GraphicPage _savedPage;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private XPButton xpButtonProgressCancel;
		private XPButton xpButtonSepia;
		private GroupBox groupBoxSepia;
		private GroupBox groupBoxGrayScale;
		private XPButton xpButtonGrayScale;
		#endregion
	
		/// <summary>
		/// Order matters here: useOriginal must be settled before InitTabPages and
		/// InitializePhotoViewers read it. Rotation must be stored before InitializePhotoViewers
		/// copies it into each viewer.
		/// </summary>
		public PhotoColorConvertForm(Bitmap original, Bitmap before, int rot)
		{
			InitializeComponent();
			// A non-null second bitmap makes it the editing base and shows the check box that lets
			// the user switch back to the original.
			if (before != null)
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
			InitTabPages();
			ResizeControls();
	
			commandManager = new CommandManager();
			// Assigned before InitializePhotoViewers, because that method copies this value into
			// all viewers.
			this.rotation = rot;
			InitializePhotoViewers(original,before);
			//this is to make the controls on the progressbar easier
			xpButtonProgressCancel.Parent = statusBarEditForm;
			// The progress bar and its cancel button are reparented into the status bar, so
			// InitProgressControls can place them at status-bar coordinates starting at (0,0).
			progressBarEdit.Parent = statusBarEditForm;
			xpButtonProgressCancel.Visible = false;
			progressBarEdit.Visible = false;
			InitProgressControls();
			// Starts the darkness history; the Load handler later sets its Darkness to the initial
			// marker value.
			prevParam = new MonochromeParam();
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoColorConvertForm));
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
			this.xpButtonSepia = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonGrayScale = new BrileTor.ExtendedInterface.XPButton();
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
			this.groupBoxGrayScale = new System.Windows.Forms.GroupBox();
			this.groupBoxSepia = new System.Windows.Forms.GroupBox();
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rangeTrackBarDarkness = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.linkLabelBrightness = new System.Windows.Forms.LinkLabel();
			this.nudDarkness = new System.Windows.Forms.NumericUpDown();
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
			this.groupBoxGrayScale.SuspendLayout();
			this.groupBoxSepia.SuspendLayout();
			this.groupBoxRight.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudDarkness)).BeginInit();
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
			this.groupBoxBottom.Location = new System.Drawing.Point(0, 570);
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
			this.xpButtonHelp.ImageIndex = 10;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(240, 8);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 42;
			this.xpButtonHelp.Text = "&Help";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
			this.xpButtonProgressCancel.ImageIndex = 2;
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
			this.xpButtonRevert.ImageIndex = 5;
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
			this.xpButtonZoomOut.ImageIndex = 1;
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
			this.xpButtonZoomIn.ImageIndex = 0;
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
			this.xpButtonCancel.ImageIndex = 2;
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
			this.xpButtonOk.ImageIndex = 3;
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
			this.xpButtonUndo.ImageIndex = 5;
			this.xpButtonUndo.ImageList = this.imageListIcons;
			this.xpButtonUndo.Location = new System.Drawing.Point(336, 8);
			this.xpButtonUndo.Name = "xpButtonUndo";
			this.xpButtonUndo.Pressed = false;
			this.xpButtonUndo.TabIndex = 2;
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
			this.xpButtonRedo.ImageIndex = 4;
			this.xpButtonRedo.ImageList = this.imageListIcons;
			this.xpButtonRedo.Location = new System.Drawing.Point(432, 8);
			this.xpButtonRedo.Name = "xpButtonRedo";
			this.xpButtonRedo.Pressed = false;
			this.xpButtonRedo.TabIndex = 3;
			this.xpButtonRedo.Text = "&Redo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
			this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
			// 
			// splitterHorizontal
			// 
			this.splitterHorizontal.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterHorizontal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterHorizontal.Location = new System.Drawing.Point(0, 567);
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
			this.groupBoxLeft.Size = new System.Drawing.Size(509, 567);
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
			this.tabControlEditPhoto.Size = new System.Drawing.Size(503, 548);
			this.tabControlEditPhoto.TabIndex = 0;
			// 
			// tabPageOriginal
			// 
			this.tabPageOriginal.Controls.Add(this.panelOriginal);
			this.tabPageOriginal.Location = new System.Drawing.Point(4, 22);
			this.tabPageOriginal.Name = "tabPageOriginal";
			this.tabPageOriginal.Size = new System.Drawing.Size(495, 522);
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
			this.panelOriginal.Size = new System.Drawing.Size(495, 522);
			this.panelOriginal.TabIndex = 1;
			// 
			// photoViewerOriginal
			// 
			this.photoViewerOriginal.AspectRatio = 1F;
			this.photoViewerOriginal.AutoScroll = true;
			this.photoViewerOriginal.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pan;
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
			this.photoViewerOriginal.Size = new System.Drawing.Size(495, 522);
			this.photoViewerOriginal.TabIndex = 1;
			this.photoViewerOriginal.ZoomFactor = 1F;
			// 
			// tabPageAfter
			// 
			this.tabPageAfter.Controls.Add(this.panelAfter);
			this.tabPageAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageAfter.Name = "tabPageAfter";
			this.tabPageAfter.Size = new System.Drawing.Size(495, 522);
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
			this.panelAfter.Size = new System.Drawing.Size(495, 522);
			this.panelAfter.TabIndex = 1;
			// 
			// photoViewerAfter
			// 
			this.photoViewerAfter.AspectRatio = 1F;
			this.photoViewerAfter.AutoScroll = true;
			this.photoViewerAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pan;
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
			this.photoViewerAfter.Size = new System.Drawing.Size(495, 522);
			this.photoViewerAfter.TabIndex = 1;
			this.photoViewerAfter.ZoomFactor = 1F;
			this.photoViewerAfter.SelectedObjectChanged += new SelectChangedHandler(photoViewerAfter_SelectedObjectChanged);
			this.photoViewerAfter.ObjectSizeChanged += new BrileTor.ResizedEventHandler(this.photoViewerAfter_ObjectSizeChanged);
			this.photoViewerAfter.ObjectPositionChanged += new BrileTor.MovedEventHandler(this.photoViewerAfter_ObjectPositionChanged);
			// 
			// tabPageBefore
			// 
			this.tabPageBefore.Controls.Add(this.panelBefore);
			this.tabPageBefore.Location = new System.Drawing.Point(4, 22);
			this.tabPageBefore.Name = "tabPageBefore";
			this.tabPageBefore.Size = new System.Drawing.Size(495, 522);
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
			this.panelBefore.Size = new System.Drawing.Size(495, 522);
			this.panelBefore.TabIndex = 0;
			// 
			// photoViewerBefore
			// 
			this.photoViewerBefore.AspectRatio = 1F;
			this.photoViewerBefore.AutoScroll = true;
			this.photoViewerBefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pan;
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
			this.photoViewerBefore.Size = new System.Drawing.Size(495, 522);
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
			this.tabPageBeforeAfter.Size = new System.Drawing.Size(495, 522);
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
			this.groupBoxBeforeAfterRight.Size = new System.Drawing.Size(281, 522);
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
			this.panelBAAfter.Size = new System.Drawing.Size(275, 503);
			this.panelBAAfter.TabIndex = 1;
			// 
			// photoViewerBAAfter
			// 
			this.photoViewerBAAfter.AspectRatio = 1F;
			this.photoViewerBAAfter.AutoScroll = true;
			this.photoViewerBAAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pan;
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
			this.photoViewerBAAfter.Size = new System.Drawing.Size(275, 503);
			this.photoViewerBAAfter.TabIndex = 1;
			this.photoViewerBAAfter.ZoomFactor = 1F;
			this.photoViewerBAAfter.SelectedObjectChanged += new SelectChangedHandler(photoViewerBAAfter_SelectedObjectChanged);
			this.photoViewerBAAfter.ObjectSizeChanged += new BrileTor.ResizedEventHandler(this.photoViewerBAAfter_ObjectSizeChanged);
			this.photoViewerBAAfter.ObjectPositionChanged += new BrileTor.MovedEventHandler(this.photoViewerBAAfter_ObjectPositionChanged);
			// 
			// splitterBeforeAfter
			// 
			this.splitterBeforeAfter.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterBeforeAfter.Location = new System.Drawing.Point(184, 0);
			this.splitterBeforeAfter.Name = "splitterBeforeAfter";
			this.splitterBeforeAfter.Size = new System.Drawing.Size(30, 522);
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
			this.groupBoxBeforeAfterLeft.Size = new System.Drawing.Size(184, 522);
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
			this.panelBABefore.Size = new System.Drawing.Size(178, 503);
			this.panelBABefore.TabIndex = 0;
			// 
			// photoViewerBABefore
			// 
			this.photoViewerBABefore.AspectRatio = 1F;
			this.photoViewerBABefore.AutoScroll = true;
			this.photoViewerBABefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBABefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pan;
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
			this.photoViewerBABefore.Size = new System.Drawing.Size(178, 503);
			this.photoViewerBABefore.TabIndex = 1;
			this.photoViewerBABefore.ZoomFactor = 1F;
			// 
			// splitterVertical
			// 
			this.splitterVertical.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterVertical.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterVertical.Location = new System.Drawing.Point(509, 0);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(3, 567);
			this.splitterVertical.TabIndex = 8;
			this.splitterVertical.TabStop = false;
			this.splitterVertical.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterVertical_SplitterMoved);
			// 
			// xpButtonSepia
			// 
			this.xpButtonSepia.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSepia.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSepia.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSepia.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonSepia.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonSepia.ImageIndex = 8;
			this.xpButtonSepia.ImageList = this.imageListIcons;
			this.xpButtonSepia.Location = new System.Drawing.Point(48, 32);
			this.xpButtonSepia.Name = "xpButtonSepia";
			this.xpButtonSepia.Pressed = false;
			this.xpButtonSepia.Size = new System.Drawing.Size(96, 23);
			this.xpButtonSepia.TabIndex = 32;
			this.xpButtonSepia.Text = "&Sepia";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonSepia, "Start adding shadow to the photo");
			this.xpButtonSepia.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonSepia.Click += new System.EventHandler(this.xpButtonSepia_Click);
			// 
			// xpButtonGrayScale
			// 
			this.xpButtonGrayScale.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonGrayScale.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonGrayScale.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonGrayScale.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonGrayScale.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonGrayScale.ImageIndex = 8;
			this.xpButtonGrayScale.ImageList = this.imageListIcons;
			this.xpButtonGrayScale.Location = new System.Drawing.Point(48, 32);
			this.xpButtonGrayScale.Name = "xpButtonGrayScale";
			this.xpButtonGrayScale.Pressed = false;
			this.xpButtonGrayScale.Size = new System.Drawing.Size(96, 23);
			this.xpButtonGrayScale.TabIndex = 32;
			this.xpButtonGrayScale.Text = "&Gray Scale";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonGrayScale, "Start adding shadow to the photo");
			this.xpButtonGrayScale.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonGrayScale.Click += new System.EventHandler(this.xpButtonGrayScale_Click);
			// 
			// groupBoxGrayScale
			// 
			this.groupBoxGrayScale.Controls.Add(this.xpButtonGrayScale);
			this.groupBoxGrayScale.Location = new System.Drawing.Point(16, 192);
			this.groupBoxGrayScale.Name = "groupBoxGrayScale";
			this.groupBoxGrayScale.Size = new System.Drawing.Size(232, 72);
			this.groupBoxGrayScale.TabIndex = 39;
			this.groupBoxGrayScale.TabStop = false;
			this.groupBoxGrayScale.Text = "Gray Scale";
			// 
			// groupBoxSepia
			// 
			this.groupBoxSepia.Controls.Add(this.xpButtonSepia);
			this.groupBoxSepia.Location = new System.Drawing.Point(16, 296);
			this.groupBoxSepia.Name = "groupBoxSepia";
			this.groupBoxSepia.Size = new System.Drawing.Size(232, 72);
			this.groupBoxSepia.TabIndex = 38;
			this.groupBoxSepia.TabStop = false;
			this.groupBoxSepia.Text = "Sepia";
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.groupBox1);
			this.groupBoxRight.Controls.Add(this.groupBoxSepia);
			this.groupBoxRight.Controls.Add(this.groupBoxGrayScale);
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(512, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(256, 567);
			this.groupBoxRight.TabIndex = 17;
			this.groupBoxRight.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rangeTrackBarDarkness);
			this.groupBox1.Controls.Add(this.linkLabelBrightness);
			this.groupBox1.Controls.Add(this.nudDarkness);
			this.groupBox1.Location = new System.Drawing.Point(16, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(232, 128);
			this.groupBox1.TabIndex = 40;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Monochrome";
			// 
			// rangeTrackBarDarkness
			// 
			this.rangeTrackBarDarkness.DivisionNum = 20;
			this.rangeTrackBarDarkness.HeightOfBar = 8;
			this.rangeTrackBarDarkness.HeightOfMark = 24;
			this.rangeTrackBarDarkness.HeightOfTick = 6;
			this.rangeTrackBarDarkness.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarDarkness.LeftColor = System.Drawing.Color.White;
			this.rangeTrackBarDarkness.Location = new System.Drawing.Point(8, 72);
			this.rangeTrackBarDarkness.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.One;
			this.rangeTrackBarDarkness.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
			this.rangeTrackBarDarkness.Name = "rangeTrackBarDarkness";
			this.rangeTrackBarDarkness.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarDarkness.RangeMaximum = 100;
			this.rangeTrackBarDarkness.RangeMedian = 100;
			this.rangeTrackBarDarkness.RangeMinimum = 10;
			this.rangeTrackBarDarkness.RightColor = System.Drawing.Color.Gray;
			this.rangeTrackBarDarkness.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarDarkness.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarDarkness.TabIndex = 26;
			this.rangeTrackBarDarkness.TotalMaximum = 100;
			this.rangeTrackBarDarkness.TotalMinimum = 0;
			this.rangeTrackBarDarkness.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarDarkness_RangeChanging);
			this.rangeTrackBarDarkness.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarDarkness_RangeChanged);
			// 
			// linkLabelBrightness
			// 
			this.linkLabelBrightness.Location = new System.Drawing.Point(8, 32);
			this.linkLabelBrightness.Name = "linkLabelBrightness";
			this.linkLabelBrightness.Size = new System.Drawing.Size(100, 16);
			this.linkLabelBrightness.TabIndex = 27;
			this.linkLabelBrightness.TabStop = true;
			this.linkLabelBrightness.Text = "Darkness:";
			this.linkLabelBrightness.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// nudDarkness
			// 
			this.nudDarkness.Location = new System.Drawing.Point(168, 72);
			this.nudDarkness.Name = "nudDarkness";
			this.nudDarkness.Size = new System.Drawing.Size(48, 20);
			this.nudDarkness.TabIndex = 28;
			this.nudDarkness.Value = new System.Decimal(new int[] {
																	  50,
																	  0,
																	  0,
																	  0});
			this.nudDarkness.ValueChanged += new System.EventHandler(this.numericUpDownDarkness_ValueChanged);
			// 
			// PhotoColorConvertForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(768, 650);
			this.Controls.Add(this.groupBoxLeft);
			this.Controls.Add(this.splitterVertical);
			this.Controls.Add(this.groupBoxRight);
			this.Controls.Add(this.splitterHorizontal);
			this.Controls.Add(this.groupBoxBottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "PhotoColorConvertForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Color Tools";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoColorConvertForm_HelpRequested);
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
			this.groupBoxGrayScale.ResumeLayout(false);
			this.groupBoxSepia.ResumeLayout(false);
			this.groupBoxRight.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudDarkness)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region properties
		
		/// <summary>
		/// The getter returns the bitmap captured when the form closes. The setter disposes any
		/// bitmap held before storing the new one.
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
		/// the last change made to the image
		/// </summary>
		public override GraphicPage SavedPage
		{
			get
			{
				return _savedPage;
			}
			// The old page is disposed before the new one is stored, so callers always pass a
			// fresh clone, never the page already held, which would be disposed in place.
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
		/// the image after change is made
		/// </summary>		
		public override GraphicPage AfterPage
		{
			get
			{
				return _afterPage;
			}
			// Besides disposing the old page, this hands the same new page instance to both after
			// viewers, so they always show, select and edit one shared page.
			set
			{
				if (_afterPage != null)
				{
					_afterPage.Dispose();
				}
				_afterPage = value;

				this.photoViewerAfter.SetPage(_afterPage);
				this.photoViewerBAAfter.SetPage(_afterPage);
			}
		}
		/// <summary>
		/// the base image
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
		/// <summary>
		/// the original image
		/// </summary>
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

		#endregion
		#region public methods
		#endregion

		#region private methods

		/// <summary>
		/// Sizes the bar to the spring panel and puts the cancel button just past it; with the
		/// panel at 656 wide and the status bar at X 3, the button lands at X 659.
		/// </summary>
		private void InitProgressControls()
		{
			this.progressBarEdit.Width = this.statusBarPanelProgress.Width;
			this.progressBarEdit.Height = this.statusBarEditForm.Height;
			this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
			this.progressBarEdit.Location = new Point(0,0);
			this.xpButtonProgressCancel.Location = new Point(this.statusBarEditForm.Location.X + this.statusBarPanelProgress.Width ,0);
		}
		/// <summary>
		/// set up the initial state of the photo viewers
		/// </summary>
		/// <param name="originalImage">bitmap of the original image</param>
		/// <param name="beforeImage">bitmap of the image to be edited, or null to use the original</param>
		private void InitializePhotoViewers (Bitmap originalImage, Bitmap beforeImage)
		{	
			// Wraps each bitmap in a page sized to that bitmap, holding one inactive layer with
			// the image. The after page is a clone of the chosen base plus an empty active layer
			// at index 1. Any exception is logged, and the dialog keeps whatever was assigned
			// before the failure.
			try
			{
				this.photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				
				//these two refer to same object
				this.photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;

				this.photoViewerOriginal.Rotation = rotation;
				this.photoViewerBABefore.Rotation = rotation;
				this.photoViewerAfter.Rotation = rotation;
				this.photoViewerBAAfter.Rotation = rotation;
			
				// The page rectangle starts at the origin and takes the bitmap's pixel size; an
				// 800x600 image gives (0,0,800,600).
				GraphicPage gp1 = new GraphicPage (new RectangleF(new PointF(0,0),new SizeF(originalImage.Width,originalImage.Height)));
				
				//only two cases, thus this if then no need for switch
				GraphicPage gp2;
				GraphicPage afterPage;

				GraphicImage gi = new GraphicImage(originalImage);
				
				GraphicLayer gl = new GraphicLayer();
				gl.IsActive = false;
				gl.AddObject(gi);
				gp1.AddLayer(gl);
				
				OriginalPage = gp1;

				this.photoViewerOriginal.Page = OriginalPage;
				
				//if user checks to use original, then the before cell is not shown.
				if (useOriginal)
				{
					// With the original as base, the before/after split view shows OriginalPage on
					// its left side, and BeforePage stays unset.
					this.photoViewerBABefore.Page = OriginalPage;
					afterPage = (GraphicPage) OriginalPage.Clone();
				}
				else
				{
					gp2 = new GraphicPage (new RectangleF(new PointF(0,0),new SizeF(beforeImage.Width,beforeImage.Height)));
					gi = new GraphicImage(beforeImage);
					gl = new GraphicLayer();
					gl.IsActive = false;
					gl.AddObject(gi);
					gp2.AddLayer(gl);

					BeforePage = gp2;
					this.photoViewerBefore.Page = BeforePage;
					this.photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
					this.photoViewerBefore.Rotation = rotation;

					this.photoViewerBABefore.Page = BeforePage;
					afterPage = (GraphicPage) (BeforePage.Clone());
				}
				//create a empty layer and set it as the active layer
				GraphicLayer activeGraphicLayer = new GraphicLayer ();
				activeGraphicLayer.IsActive = true;

				afterPage.AddLayer (activeGraphicLayer);
				// The cloned base has one layer at index 0, so the new empty layer lands at index
				// 1 and becomes the active one.
				afterPage.ActiveLayerNumber = 1;

				// SavedPage keeps this page and AfterPage gets a clone, so the two properties
				// never hold the same instance. Otherwise one setter could dispose a page the
				// other still uses.
				SavedPage = afterPage;
				AfterPage = (GraphicPage) SavedPage.Clone();

			}
			catch(Exception ex)
			{
				LoggingError("PhotoColorConvertForm:InitializePhotoViewers - " + ex.ToString());
			}
		}
		/// <summary>
		/// reset the initial states of the photoViewers
		/// </summary>
		private void RevertPhotoViewers()
		{
			// Rebuilds the edit state from the current base, discarding every applied conversion.
			// It resets all viewers to zoom fit, re-enables the sepia and gray scale buttons,
			// disables the history buttons and clears the command history.
			try
			{
				GraphicPage afterPage;
				GraphicPage savedPage;
				if (useOriginal)
				{
					// Two separate clones are taken because SavedPage and AfterPage dispose their
					// values independently.
					afterPage = (GraphicPage) OriginalPage.Clone();
					savedPage = (GraphicPage) OriginalPage.Clone();
				}
				else
				{
					afterPage = (GraphicPage) BeforePage.Clone();
					savedPage = (GraphicPage) BeforePage.Clone();
				}

				GraphicLayer gl = new GraphicLayer ();
				gl.IsActive = true;

				afterPage.AddLayer (gl);
				afterPage.ActiveLayerNumber = 1;

				GraphicLayer gl2 = new GraphicLayer();
				gl2.IsActive = true;

				savedPage.AddLayer (gl2);
				savedPage.ActiveLayerNumber = 1;

				SavedPage = savedPage;
				AfterPage = afterPage;

				this.photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
				this.photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;

				//kind of a hack
				this.xpButtonOk.Enabled = false;
				this.xpButtonSepia.Enabled = true;
				this.xpButtonGrayScale.Enabled = true;
				this.xpButtonRedo.Enabled = false;
				this.xpButtonRevert.Enabled = false;
				this.xpButtonUndo.Enabled = false;

				// Clearing the history after the pages are replaced keeps undo from bringing back
				// a page built on the discarded state.
				this.commandManager.Clear();

				RefreshActivePanels();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoColorConvertForm:RevertPhotoViewers - " + ex.ToString());
			}
		}
		/// <summary>
		/// update the zoom factor for photo viewers
		/// </summary>
		private void ViewZoom ()
		{
			// Every viewer is first set to Zoom mode, then the switch overrides the mode for fit,
			// actual size and stretch. The percentage cases only set ZoomFactor and rely on that
			// Zoom mode. A SelectedIndex of -1, such as typed text with no selection, matches no
			// case and leaves Zoom mode with the current factors.
			try
			{
				this.photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				this.photoViewerOriginal.DisplayMode = DisplayMode.Zoom;
				
				switch ((ZoomLevel) this.comboBoxZoom.SelectedIndex)
				{
					case ZoomLevel.ZoomFit:
						this.photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
						this.photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
						this.photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
						this.photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
						this.photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
						break;
				
					case ZoomLevel.ActualSize:
						this.photoViewerAfter.DisplayMode = DisplayMode.ActualSize;
						this.photoViewerBAAfter.DisplayMode = DisplayMode.ActualSize;
						this.photoViewerBABefore.DisplayMode = DisplayMode.ActualSize;
						this.photoViewerBefore.DisplayMode = DisplayMode.ActualSize;
						this.photoViewerOriginal.DisplayMode = DisplayMode.ActualSize;
						break;
				
					case ZoomLevel.Stretch:
						this.photoViewerAfter.DisplayMode = DisplayMode.Stretch;
						this.photoViewerBAAfter.DisplayMode = DisplayMode.Stretch;
						this.photoViewerBABefore.DisplayMode = DisplayMode.Stretch;
						this.photoViewerBefore.DisplayMode = DisplayMode.Stretch;
						this.photoViewerOriginal.DisplayMode = DisplayMode.Stretch;
						break;
				
					case ZoomLevel.Zoom_25:
						this.photoViewerAfter.ZoomFactor = 0.25f;
						this.photoViewerBAAfter.ZoomFactor = 0.25f;
						this.photoViewerBABefore.ZoomFactor = 0.25f;
						this.photoViewerBefore.ZoomFactor = 0.25f;
						this.photoViewerOriginal.ZoomFactor = 0.25f;
						break;
				
					case ZoomLevel.Zoom_50:
						this.photoViewerAfter.ZoomFactor = 0.5f;
						this.photoViewerBAAfter.ZoomFactor = 0.5f;
						this.photoViewerBABefore.ZoomFactor = 0.5f;
						this.photoViewerBefore.ZoomFactor = 0.5f;
						this.photoViewerOriginal.ZoomFactor = 0.5f;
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
						this.photoViewerAfter.ZoomFactor = 2f;
						this.photoViewerBAAfter.ZoomFactor = 2f;
						this.photoViewerBABefore.ZoomFactor = 2f;
						this.photoViewerBefore.ZoomFactor = 2f;
						this.photoViewerOriginal.ZoomFactor = 2f;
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

				RefreshActivePanels();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoColorConvertForm:ViewZoom - " + ex.ToString());
			}
		}

		/// <summary>
		/// Each viewer steps its own current factor by 0.1, so zooming in from 0.5 gives 0.6.
		/// Viewers holding different factors stay apart by the same offset.
		/// </summary>
		private void ZoomPhotoViewers (bool bZoomIn)
		{
			try
			{
				this.photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				this.photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				this.photoViewerOriginal.DisplayMode = DisplayMode.Zoom;
	
				if (bZoomIn)
				{
					this.photoViewerAfter.ZoomFactor += 0.1f;
					this.photoViewerBAAfter.ZoomFactor += 0.1f;
					this.photoViewerBABefore.ZoomFactor += 0.1f;
					this.photoViewerBefore.ZoomFactor += 0.1f;
					this.photoViewerOriginal.ZoomFactor += 0.1f;
				}
				else
				{
					this.photoViewerAfter.ZoomFactor -= 0.1f;
					this.photoViewerBAAfter.ZoomFactor -= 0.1f;
					this.photoViewerBABefore.ZoomFactor -= 0.1f;
					this.photoViewerBefore.ZoomFactor -= 0.1f;
					this.photoViewerOriginal.ZoomFactor -= 0.1f;
				}

				RefreshActivePanels();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoColorConvertForm:ZoomPhotoViewers - " + ex.ToString());
			}
		}

		private void RotatePhotoViewers()
		{
			try
			{
				rotation += 90;
				// The modulo keeps the angle cycling through 0, 90, 180 and 270; 270 plus 90 gives
				// 360, which wraps to 0.
				rotation = rotation % 360;

				this.photoViewerAfter.Rotation = rotation;
				this.photoViewerBAAfter.Rotation = rotation;
				this.photoViewerBABefore.Rotation = rotation;
				this.photoViewerBefore.Rotation = rotation;
				this.photoViewerOriginal.Rotation = rotation;

				RefreshActivePanels();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoColorConvertForm:RotatePhotoViewers - " + ex.ToString());
			}
		}

		/// <summary>
		/// Only the visible tab is repainted; hidden tabs are painted anyway when they are next
		/// selected.
		/// </summary>
		private void RefreshActivePanels()
		{
			if (this.tabControlEditPhoto.SelectedTab == tabPageAfter)
			{
				this.tabPageAfter.Invalidate(true);
			}
			else if (this.tabControlEditPhoto.SelectedTab == tabPageBefore)
			{
				this.tabPageBefore.Invalidate(true);
			}
			else if (this.tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
			{
				this.tabPageBeforeAfter.Invalidate(true);
			}
			else if (this.tabControlEditPhoto.SelectedTab == tabPageOriginal)
			{
				this.tabPageOriginal.Invalidate(true);
			}


		}

		/// <summary>
		/// Update Preview Pans
		/// </summary>
		private void UpdatePreviewPans()
		{
			try 
			{
				// Holds the form's own monitor, the same lock the filter and darkness handlers
				// take before starting work.
				lock (this) 
				{
					this.Invalidate(true);
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoColorConvertForm:UpdatePreviewPans - " + ex.ToString());
			}
		}

		/// <summary>
		/// Update Preview Pans by rectangle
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
			catch(Exception ex)
			{
				LoggingError("PhotoColorConvertForm:UpdatePreviewPans2 - " + ex.ToString());
			}
		}

		/// <summary>
		/// Rebuilds the tab list so the Before tab exists only when a separate base image is in
		/// use. The order is Original, Before, After, then Before &amp; After, and the split view
		/// is selected.
		/// </summary>
		private void InitTabPages()
		{
			SuspendLayout();
			this.tabControlEditPhoto.TabPages.Clear();
			this.tabControlEditPhoto.TabPages.Add(this.tabPageOriginal);
			if (!this.useOriginal)
			{
				this.tabControlEditPhoto.TabPages.Add(this.tabPageBefore);
			}
			this.tabControlEditPhoto.TabPages.Add(this.tabPageAfter);
			this.tabControlEditPhoto.TabPages.Add(this.tabPageBeforeAfter);
			this.tabControlEditPhoto.SelectedTab = this.tabPageBeforeAfter;
			ResumeLayout();
		}

		/// <summary>
		/// Pins the bottom strip to 100 pixels and lays the buttons out from its right edge. With a
		/// width of 768, Help lands at 658, Cancel at 558, Ok at 458, Redo at 358 and Undo at 258,
		/// all at the Cancel button's current Y.
		/// </summary>
		private void ResizeControls()
		{
			int controlHeight = this.Height - 100;
			int controlLocation = this.xpButtonCancel.Location.Y;
			
			this.groupBoxBottom.Height = 100;
			this.groupBoxLeft.Height = controlHeight;

			this.xpButtonHelp.Location = new Point (this.groupBoxBottom.Width - 110, controlLocation);
			this.xpButtonCancel.Location = new Point (this.groupBoxBottom.Width - 165 - 45, controlLocation);
			this.xpButtonOk.Location = new Point (this.groupBoxBottom.Width - 220 - 90, controlLocation);
			this.xpButtonRedo.Location = new Point (this.groupBoxBottom.Width - 275 - 135, controlLocation);
			this.xpButtonUndo.Location = new Point (this.groupBoxBottom.Width - 330 - 180, controlLocation);
			
			// The split view gets two equal halves after the splitter is removed; a 503-pixel tab
			// control and a 30-pixel splitter give (503-30)/2 = 236 each, using integer division.
			int controlWidth = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width) / 2;
			this.groupBoxBeforeAfterLeft.Width = controlWidth;
			this.groupBoxBeforeAfterRight.Width = controlWidth;
		}

		/// <summary>
		/// Ok and Revert follow Undoable, so they are enabled only after at least one conversion
		/// has been applied and not undone.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			this.xpButtonRedo.Enabled = this.commandManager.Redoable;
			this.xpButtonUndo.Enabled = this.commandManager.Undoable;
			this.xpButtonOk.Enabled = commandManager.Undoable;
			this.xpButtonRevert.Enabled = commandManager.Undoable;
		}

		/// <summary>
		/// Toggles the controls that must not be used while a conversion runs. The sepia and gray
		/// scale buttons are not included. After re-enabling, DoEnd calls CheckUndoRedoStatus to
		/// narrow the history buttons again.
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
		#region events

		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			CheckUndoRedoStatus();
			// The marker starts at 50, and prevParam records the same value, so the first
			// monochrome command has 50 as its previous darkness.
			rangeTrackBarDarkness.RangeMinimum = 50;
			prevParam.Darkness = rangeTrackBarDarkness.RangeMinimum;
		}

		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			ResizeControls();
			InitProgressControls();
		}

		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Result is filled whenever the close goes ahead, including when the Cancel button
			// closed the dialog, so callers decide by DialogResult. Object 0 of layer 0 is the
			// image placed there by InitializePhotoViewers.
			if (!e.Cancel)
			{
				if (AfterPage != null)
				{
					GraphicLayer gl = AfterPage.GetLayerAt(0);
					GraphicImage gi = (GraphicImage) gl.GetObjectAt(0);
					newBitmap = (Bitmap) gi.Bitmap.Clone();
				}
			}
			// Cleanup runs whether or not the close was cancelled. The backing fields are disposed
			// and nulled directly, bypassing the property setters.
			if (_afterPage != null)
			{
				this._afterPage.Dispose();
				this._afterPage = null;
			}
			if (_beforePage != null)
			{
				this._beforePage.Dispose();
				this._beforePage = null;
			}
			if (_originalPage != null)
			{
				this._originalPage.Dispose();
				this._originalPage = null;
			}
			if (_savedPage != null)
			{
				this._savedPage.Dispose();
				this._savedPage = null;
			}
			if (commandManager != null)
			{
				this.commandManager.Dispose();
			}
			if (sepiaManager != null)
			{
				sepiaManager.Dispose();
			}
			if (grayScaleManager != null)
			{
				grayScaleManager.Dispose();
			}
			if (monoManager != null)
			{
				monoManager.Dispose();
			}
			this.photoViewerAfter.Dispose();
			this.photoViewerBAAfter.Dispose();
			this.photoViewerBABefore.Dispose();
			this.photoViewerBefore.Dispose();
			this.photoViewerOriginal.Dispose();
		}

		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
		}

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
			// ResizeControls sets both halves back to equal widths, so the split view returns to
			// an even split after the splitter is dragged.
			ResizeControls();
		}

		protected override void DoSetText(string text)
		{
			// Stores the title prefix that UpdateStatusText appends its percentage to.
			this.TitleRoot = text;

		}
		protected override void DoShowForm(object doc)
		{

		}
		
		protected override void DoShowPreview(object doc)
		{
		}
		protected override void DoIncrement(int val)
		{
			// Sets the bar to an absolute value rather than adding to it, the same as DoStepTo.
			this.progressBarEdit.Value = val;
			this.UpdateStatusText(val);
		
		}
		protected override void DoStepTo(int val)
		{
			this.progressBarEdit.Value = val;
			this.UpdateStatusText(val);

		}
		protected override void DoBegin(int minimum, int maximum)
		{
			// Shows the progress controls and locks the buttons first, then sets the range, which
			// also resets the bar to its minimum.
			this.DoBegin();
			this.DoSetRange(minimum,maximum);
		}
		
		protected override void DoBegin()
		{
			this.progressBarEdit.Visible = true;
			this.xpButtonProgressCancel.Visible = true;

			this.ResetButtonStates(false);
		}
		
		protected override void DoSetRange(int minimum,int maximum)
		{
			this.progressBarEdit.Minimum = minimum;
			this.progressBarEdit.Maximum = maximum;
			this.progressBarEdit.Value = minimum;
		}
		
		/// <summary>
		/// Runs when a conversion finishes. It hides the progress controls and restores the title.
		/// If a command was produced, it is recorded in the history and the per-filter follow-up is
		/// applied. Then the buttons are unlocked, the undo state is rechecked and both after views
		/// are repainted.
		/// </summary>
		protected override void DoEnd()
		{

			IsThreadRunning = false;
			this.progressBarEdit.Visible = false;
			this.xpButtonProgressCancel.Visible = false;
			this.Text = "Color Tools";
			if (EditCommand != null)
			{
				this.commandManager.ExecuteCommand(this.EditCommand);
				//this logic is necessary to prevent users from applying the same 
				//filter over and over again.
				if (EditCommand is SepiaCommand)
				{
					SavedPage = (GraphicPage) AfterPage.Clone();
					this.xpButtonSepia.Enabled = false;
				}
				else if (EditCommand is GrayScaleCommand)
				{
					SavedPage = (GraphicPage) AfterPage.Clone();
					this.xpButtonGrayScale.Enabled = false;
				}
				else if (EditCommand is MonochromeCommand)
				{
					// A new object is created instead of changing the old one, which was handed to
					// PrevImageParam. The next monochrome run will record this darkness as its
					// previous value.
					prevParam = new MonochromeParam();
					prevParam.Darkness = currentParam.Darkness;
				}
			}
			this.ResetButtonStates(true);
			CheckUndoRedoStatus();

			this.panelBAAfter.Invalidate(true);
			this.panelAfter.Invalidate(true);
		}
		
		protected override void DoPreviewEnd()
		{
		}

		protected override void UpdateStatusText(int count)
		{
			// Percent is value*100/(max-min) in integer arithmetic; a value of 50 with a range of
			// 0 to 200 shows " - 25% complete".
			this.Text = TitleRoot + string.Format(" - {0}% complete", (this.progressBarEdit.Value * 100/(this.progressBarEdit.Maximum - this.progressBarEdit.Minimum)));
		}

		/// <summary>
		/// Handles undo
		/// </summary>
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// Undo returns the command just reversed, and that command's Page becomes the
			// displayed state. Every page is assigned as a fresh clone, because the property
			// setters dispose what they replace.
			UndoableCommand undoableCommand = (UndoableCommand) commandManager.Undo(); 
			if (undoableCommand!=null)
			{
				if (undoableCommand is LevelCommand)
				{
					SavedPage = (GraphicPage) undoableCommand.Page.Clone();
				}
				else if (undoableCommand is SepiaCommand)
				{
					this.xpButtonSepia.Enabled = true;
					SavedPage = (GraphicPage) undoableCommand.Page.Clone();
				}
				else if (undoableCommand is GrayScaleCommand)
				{
					this.xpButtonGrayScale.Enabled = true;
					SavedPage = (GraphicPage) undoableCommand.Page.Clone();
				}
				else if (undoableCommand is MonochromeCommand)
				{
					MonochromeCommand monoCmd = (MonochromeCommand) undoableCommand;
					prevParam = monoCmd.PreviousParms;
					currentParam = monoCmd.CurrentParms;
					// While the flag is set, the spin box handler skips ConvertToMonochrome, so
					// restoring the controls to the previous darkness does not start a new
					// conversion.
					blnResetParam = true;
					rangeTrackBarDarkness.RangeMinimum = prevParam.Darkness;
					nudDarkness.Value = (decimal) prevParam.Darkness;
					blnResetParam = false;

				}
				AfterPage = (GraphicPage) undoableCommand.Page.Clone();

				CheckUndoRedoStatus();
				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
		
			}
		}
		/// <summary>
		/// Handles redo
		/// </summary>
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			// Redo shows the page of the command it reapplies. Sepia and gray scale are disabled
			// again, and monochrome puts the controls back to that command's darkness under the
			// same suppression flag.
			UndoableCommand undoableCommand = (UndoableCommand) commandManager.Redo(); 
			if (undoableCommand!=null)
			{
				if (undoableCommand is SepiaCommand)
				{
					this.xpButtonSepia.Enabled = false;
				}
				else if (undoableCommand is GrayScaleCommand)
				{
					this.xpButtonGrayScale.Enabled = false;
				}
				else if (undoableCommand is MonochromeCommand)
				{
					MonochromeCommand monoCmd = (MonochromeCommand) undoableCommand;
					prevParam = monoCmd.PreviousParms;
					currentParam = monoCmd.CurrentParms;
					blnResetParam = true;
					rangeTrackBarDarkness.RangeMinimum = currentParam.Darkness;
					nudDarkness.Value = (decimal) currentParam.Darkness;
					blnResetParam = false;

				}

				// Two separate clones keep SavedPage and AfterPage from sharing an instance.
				SavedPage = (GraphicPage) undoableCommand.Page.Clone();
				AfterPage = (GraphicPage) undoableCommand.Page.Clone();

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

		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			// 0 = ZoomFit
			this.comboBoxZoom.SelectedIndex = 0;
			// Setting SelectedIndex raises SelectedIndexChanged only when the index actually
			// changes. This explicit call also applies zoom fit when the combo already showed
			// index 0.
			ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			// The darkness controls go back to 50 under the suppression flag, so no monochrome
			// conversion runs before the pages are rebuilt.
			blnResetParam = true;
			rangeTrackBarDarkness.RangeMinimum = 50;
			nudDarkness.Value = new Decimal(50);
			blnResetParam = false;

			RevertPhotoViewers();
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}

		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			// Both after viewers share one page, so a selection made in one is mirrored in the
			// other; only selections are mirrored, not deselections.
			if (e.Selected == true)
			{
				this.photoViewerAfter.SelectObject(e.GraphicObject);
				this.photoViewerAfter.MouseMode = MOUSE_MODE.SELECT;
				this.photoViewerAfter.DrawingTool = DrawingTool.Selection;

				this.photoViewerAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected == true)
			{
				this.photoViewerBAAfter.SelectObject(e.GraphicObject);
				this.photoViewerBAAfter.MouseMode = MOUSE_MODE.SELECT;
				this.photoViewerBAAfter.DrawingTool = DrawingTool.Selection;

				this.photoViewerBAAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			// The other after viewer shows the same object, so its selection box is recomputed
			// when the object moves or is resized here.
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

		private void xpButtonDelete_Click(object sender, System.EventArgs e)
		{
			// Deletes the selection on the page shared by both after viewers, then repaints both.
			GraphicPage gp = this.photoViewerAfter.Page;
			gp.DeleteSelection();

			this.photoViewerAfter.Invalidate(true);
			this.photoViewerBAAfter.Invalidate(true);
		}

		private void ShowMessageBox (string id)
		{
			try
			{
				// Each call creates a new balloon with text looked up by string id. The balloon is
				// placed at the mouse position converted to form client coordinates.
				tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString(id);
				Point pt = this.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
				tipBalloon.setBalloonPosition (this, pt);
				tipBalloon.Show();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoColorConvertForm:ShowMessageBox - " + ex.ToString());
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

		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Switching the base rebuilds the tabs and pages from the chosen image and clears
				// the history, so all edits made so far are dropped. Ok is then enabled even
				// though nothing is left to undo.
				useOriginal = this.checkBoxUseOriginal.Checked;
				this.photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				InitTabPages();
				RevertPhotoViewers();
				this.xpButtonOk.Enabled = true;
			}
			catch(Exception)
			{
			}
			finally
			{
				// The wait cursor is always cleared, even though any exception above is silently
				// ignored.
				this.Cursor = Cursors.Default;
			}
		}

		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			this.AbortWork();
		}

		#region Monochrome methods
		/// <summary>
		/// Builds the new darkness from the spin box and hands both the previous and the new
		/// parameters to the base form before running. For example, prev 50 and a spin value of 70
		/// give PrevImageParam 50 and ImageParam 70. The manager is created once and reused.
		/// </summary>
		private void ConvertToMonochrome()
		{
			currentParam = new MonochromeParam();
			currentParam.Darkness = (int) nudDarkness.Value;
			this.PrevImageParam = prevParam;
			this.ImageParam = currentParam;
			if (monoManager == null)
			{
				monoManager = new MonochromeManager (this);
			}
			monoManager.Monochrome();

		}
		#endregion

		#region variables
		/// <summary>
		/// History of applied conversions; its Undoable and Redoable flags drive the Ok, Revert,
		/// Undo and Redo buttons.
		/// </summary>
		private CommandManager commandManager;
		private MonochromeParam prevParam;
		private MonochromeParam currentParam;
		private System.Drawing.Bitmap newBitmap = null;
		/// <summary>
		/// Set by code that writes the darkness controls directly, so the spin box handler does not
		/// start a conversion.
		/// </summary>
		private bool blnResetParam = false;
		/// <summary>
		/// One-shot flag set while the trackbar pushes its value into the spin box; the spin box
		/// handler clears it.
		/// </summary>
		private bool blnFromTrackerbar = false;
		private SepiaManager sepiaManager = null;
		private GrayScaleManager grayScaleManager = null;
		private MonochromeManager monoManager = null;
		#endregion
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.NumericUpDown nudDarkness;
		private RangeTrackBar rangeTrackBarDarkness;
		private XPButton xpButtonHelp;
		private System.Windows.Forms.LinkLabel linkLabelBrightness;
		#endregion
		private void rangeTrackBarDarkness_RangeChanging(object sender, System.EventArgs e)
		{
			// While dragging, the marker value is only mirrored into the spin box; the flag stops
			// that write from converting. The conversion runs once, in RangeChanged.
			blnFromTrackerbar = true;
			nudDarkness.Value = (decimal) rangeTrackBarDarkness.RangeMinimum;
		}

		private void rangeTrackBarDarkness_RangeChanged(object sender, System.EventArgs e)
		{
			try
			{
				lock (this)
				{
					ConvertToMonochrome();
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorConvertForm:rangeTrackBarDarkness_RangeChanged - " + ex.ToString());
			}

		}

		private void numericUpDownDarkness_ValueChanged(object sender, System.EventArgs e)
		{
			// A change from the trackbar or from a reset only clears the trackbar flag; the reset
			// flag is cleared by the code that set it.
			if (blnFromTrackerbar || blnResetParam)
			{
				blnFromTrackerbar = false;
			}
			else
			{
				// A value typed into the spin box is pushed to the marker first, so both controls
				// agree before the conversion starts.
				rangeTrackBarDarkness.RangeMinimum = (int) nudDarkness.Value; 
				ConvertToMonochrome();
			}
		}

		private void xpButtonSepia_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock (this)
				{
					// The manager is created on first use and kept until the form closes. If
					// starting the work throws, the button is re-enabled so the filter can be
					// tried again.
					if (sepiaManager == null)
					{
						sepiaManager = new SepiaManager (this);
					}
					sepiaManager.Sepia();
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoColorConvertForm:xpButtonSepia_Click - " + ex.ToString());
				this.xpButtonSepia.Enabled = true;
			}
		}

		private void xpButtonGrayScale_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock (this)
				{
					// Same lazy creation and re-enable on failure as sepia, for the gray scale
					// manager.
					if (grayScaleManager == null)
					{
						grayScaleManager = new GrayScaleManager (this);
					}
					grayScaleManager.GrayScale();
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorConvertForm:xpButtonGrayScale_Click - " + ex.ToString());
				this.xpButtonGrayScale.Enabled = true;
			}
		}

		#region Help Handler
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			// Routes the button through the same handler as the form's help request, using the
			// current mouse position.
			PhotoColorConvertForm_HelpRequested(this, new HelpEventArgs(Control.MousePosition));
		}

		private void PhotoColorConvertForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Utils.OnHelpRequested(this, hlpevent, "ImageColorTools.htm");
		}
		#endregion


		private void LoggingError(string msg)
		{
			// Every catch block in this form reports through this single wrapper.
			Utils.LogginError(msg);
		}
	}
}
