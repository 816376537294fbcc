/*
 * Builds the photo editing dialog's control tree, wires each control's events to handlers, and
 * suspends layout while properties are set, resuming it afterwards.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoCalendar;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.ApplicationFramework;
using TD.Eyefinder;

namespace BrileTor.PhotoDialog
{
	public partial class PhotoBasicEditForm : ProgressForm
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// In each decimal int array, the last element is a flags word: 65536 sets scale 1, so the
		/// red, green and blue spinners range from 0.2 to 5.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoBasicEditForm));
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
			this.panelGeneral = new System.Windows.Forms.Panel();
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
			this.panelAddShadow = new System.Windows.Forms.Panel();
			this.groupBoxAutoLevel = new System.Windows.Forms.GroupBox();
			this.xpButtonAutoLevel = new BrileTor.ExtendedInterface.XPButton();
			this.groupBoxSharpen = new System.Windows.Forms.GroupBox();
			this.xpButtonSharpen = new BrileTor.ExtendedInterface.XPButton();
			this.groupBoxHSL = new System.Windows.Forms.GroupBox();
			this.xpButtonHSVStretch = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonNormalize = new BrileTor.ExtendedInterface.XPButton();
			this.groupBoxRGB = new System.Windows.Forms.GroupBox();
			this.xpButtonAutoColor = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonAutoContrast = new BrileTor.ExtendedInterface.XPButton();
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
			this.EyefinderEdit = new TD.Eyefinder.NavigationBar();
			this.navPaneCrop = new TD.Eyefinder.NavigationPane();
			this.navPaneRedEye = new TD.Eyefinder.NavigationPane();
			this.xpButtonReset = new BrileTor.ExtendedInterface.XPButton();
			this.groupBoxPercent = new System.Windows.Forms.GroupBox();
			this.rangeTrackBarPercent = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudPercent = new System.Windows.Forms.NumericUpDown();
			this.groupBoxTolerance = new System.Windows.Forms.GroupBox();
			this.rangeTrackBarTolerance = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudTolerance = new System.Windows.Forms.NumericUpDown();
			this.xpButtonRedEye = new BrileTor.ExtendedInterface.XPButton();
			this.label1 = new System.Windows.Forms.Label();
			this.navPaneGeneral = new TD.Eyefinder.NavigationPane();
			this.navPaneAutoFix = new TD.Eyefinder.NavigationPane();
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
			this.panelGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSharpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).BeginInit();
			this.panelAddShadow.SuspendLayout();
			this.groupBoxAutoLevel.SuspendLayout();
			this.groupBoxSharpen.SuspendLayout();
			this.groupBoxHSL.SuspendLayout();
			this.groupBoxRGB.SuspendLayout();
			this.panelReShape.SuspendLayout();
			this.EyefinderEdit.SuspendLayout();
			this.navPaneCrop.SuspendLayout();
			this.navPaneRedEye.SuspendLayout();
			this.groupBoxPercent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPercent)).BeginInit();
			this.groupBoxTolerance.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudTolerance)).BeginInit();
			this.navPaneGeneral.SuspendLayout();
			this.navPaneAutoFix.SuspendLayout();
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
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonHelp.ImageIndex = 13;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(344, 16);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 14;
			this.xpButtonHelp.Text = "&Help";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Undo last change");
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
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
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.linkLabelUseOriginal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonRevert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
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
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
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
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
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
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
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
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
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
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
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
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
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
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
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
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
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
			// panelGeneral
			// 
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
			this.panelGeneral.Location = new System.Drawing.Point(8, 8);
			this.panelGeneral.Name = "panelGeneral";
			this.panelGeneral.Size = new System.Drawing.Size(224, 384);
			this.panelGeneral.TabIndex = 6;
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
			this.rangeTrackBarGreen.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.OneMaker;
			this.rangeTrackBarGreen.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.RangeBar;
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
			this.rangeTrackBarBlue.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.OneMaker;
			this.rangeTrackBarBlue.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.RangeBar;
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
			this.rangeTrackBarRed.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.OneMaker;
			this.rangeTrackBarRed.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.RangeBar;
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
			this.rangeTrackBarSharpen.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.OneMaker;
			this.rangeTrackBarSharpen.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.RangeBar;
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
			this.rangeTrackBarContrast.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.OneMaker;
			this.rangeTrackBarContrast.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.RangeBar;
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
			this.linkLabelContrast.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelContrast_LinkClicked);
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
			this.linkLabelSharpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSharpen_LinkClicked);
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
			this.linkLabelBlue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBlue_LinkClicked);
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
			this.linkLabelGreen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGreen_LinkClicked);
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
			this.linkLabelRed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRed_LinkClicked);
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
			this.linkLabelBrightness.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBrightness_LinkClicked);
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
			this.rangeTrackBarBrightness.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.OneMaker;
			this.rangeTrackBarBrightness.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.RangeBar;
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
			// panelAddShadow
			// 
			this.panelAddShadow.Controls.Add(this.groupBoxAutoLevel);
			this.panelAddShadow.Controls.Add(this.groupBoxSharpen);
			this.panelAddShadow.Controls.Add(this.groupBoxHSL);
			this.panelAddShadow.Controls.Add(this.groupBoxRGB);
			this.panelAddShadow.Location = new System.Drawing.Point(8, 8);
			this.panelAddShadow.Name = "panelAddShadow";
			this.panelAddShadow.Size = new System.Drawing.Size(216, 432);
			this.panelAddShadow.TabIndex = 7;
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
			// xpButtonAutoLevel
			// 
			this.xpButtonAutoLevel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoLevel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoLevel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoLevel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonAutoLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			// groupBoxSharpen
			// 
			this.groupBoxSharpen.Controls.Add(this.xpButtonSharpen);
			this.groupBoxSharpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSharpen.Location = new System.Drawing.Point(16, 280);
			this.groupBoxSharpen.Name = "groupBoxSharpen";
			this.groupBoxSharpen.Size = new System.Drawing.Size(192, 72);
			this.groupBoxSharpen.TabIndex = 35;
			this.groupBoxSharpen.TabStop = false;
			this.groupBoxSharpen.Text = "Unmask Sharpen";
			// 
			// xpButtonSharpen
			// 
			this.xpButtonSharpen.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSharpen.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSharpen.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSharpen.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonSharpen.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			// xpButtonHSVStretch
			// 
			this.xpButtonHSVStretch.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHSVStretch.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHSVStretch.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHSVStretch.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonHSVStretch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonHSVStretch.ImageIndex = 3;
			this.xpButtonHSVStretch.ImageList = this.imageListIcons;
			this.xpButtonHSVStretch.Location = new System.Drawing.Point(32, 24);
			this.xpButtonHSVStretch.Name = "xpButtonHSVStretch";
			this.xpButtonHSVStretch.Pressed = false;
			this.xpButtonHSVStretch.Size = new System.Drawing.Size(96, 23);
			this.xpButtonHSVStretch.TabIndex = 31;
			this.xpButtonHSVStretch.Text = "&HSV Stretch";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHSVStretch, "Start adding shadow to the photo");
			this.xpButtonHSVStretch.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonHSVStretch.Click += new System.EventHandler(this.xpButtonHSVStretch_Click);
			// 
			// xpButtonNormalize
			// 
			this.xpButtonNormalize.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonNormalize.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonNormalize.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonNormalize.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonNormalize.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			// xpButtonAutoColor
			// 
			this.xpButtonAutoColor.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoColor.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoColor.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoColor.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonAutoColor.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonAutoColor.ImageIndex = 3;
			this.xpButtonAutoColor.ImageList = this.imageListIcons;
			this.xpButtonAutoColor.Location = new System.Drawing.Point(32, 24);
			this.xpButtonAutoColor.Name = "xpButtonAutoColor";
			this.xpButtonAutoColor.Pressed = false;
			this.xpButtonAutoColor.Size = new System.Drawing.Size(96, 23);
			this.xpButtonAutoColor.TabIndex = 27;
			this.xpButtonAutoColor.Text = "&Auto Color";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAutoColor, "Start adding shadow to the photo");
			this.xpButtonAutoColor.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonAutoColor.Click += new System.EventHandler(this.xpButtonAutoColor_Click);
			// 
			// xpButtonAutoContrast
			// 
			this.xpButtonAutoContrast.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoContrast.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoContrast.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoContrast.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonAutoContrast.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.panelReShape.Location = new System.Drawing.Point(8, 8);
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
			this.xpButtonDelete.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonDelete.ImageIndex = 11;
			this.xpButtonDelete.ImageList = this.imageListIcons;
			this.xpButtonDelete.Location = new System.Drawing.Point(112, 232);
			this.xpButtonDelete.Name = "xpButtonDelete";
			this.xpButtonDelete.Pressed = false;
			this.xpButtonDelete.TabIndex = 16;
			this.xpButtonDelete.Text = "Remove";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonDelete, "Delet all selected cropping shapes");
			this.xpButtonDelete.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonDelete.Click += new System.EventHandler(this.xpButtonDelete_Click);
			// 
			// xpButtonCrop
			// 
			this.xpButtonCrop.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCrop.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCrop.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCrop.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCrop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonCrop.ImageIndex = 1;
			this.xpButtonCrop.ImageList = this.imageListIcons;
			this.xpButtonCrop.Location = new System.Drawing.Point(112, 312);
			this.xpButtonCrop.Name = "xpButtonCrop";
			this.xpButtonCrop.Pressed = false;
			this.xpButtonCrop.TabIndex = 13;
			this.xpButtonCrop.Text = "Crop";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonCrop, "Crop photo with the shape drawn on top of photo");
			this.xpButtonCrop.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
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
			// EyefinderEdit
			// 
			this.EyefinderEdit.Controls.Add(this.navPaneCrop);
			this.EyefinderEdit.Controls.Add(this.navPaneRedEye);
			this.EyefinderEdit.Controls.Add(this.navPaneGeneral);
			this.EyefinderEdit.Controls.Add(this.navPaneAutoFix);
			this.EyefinderEdit.Cursor = System.Windows.Forms.Cursors.Default;
			this.EyefinderEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EyefinderEdit.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EyefinderEdit.Location = new System.Drawing.Point(3, 16);
			this.EyefinderEdit.Name = "EyefinderEdit";
			this.EyefinderEdit.PaneFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.EyefinderEdit.SelectedPane = this.navPaneRedEye;
			this.EyefinderEdit.ShowPanes = 4;
			this.EyefinderEdit.Size = new System.Drawing.Size(234, 584);
			this.EyefinderEdit.TabIndex = 11;
			this.EyefinderEdit.SelectedPaneChanged += new System.EventHandler(this.EyefinderEdit_SelectedPaneChanged);
			// 
			// navPaneCrop
			// 
			this.navPaneCrop.Controls.Add(this.panelReShape);
			this.navPaneCrop.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneCrop.LargeImage")));
			this.navPaneCrop.Location = new System.Drawing.Point(1, 25);
			this.navPaneCrop.Name = "navPaneCrop";
			this.navPaneCrop.Size = new System.Drawing.Size(232, 432);
			this.navPaneCrop.TabIndex = 2;
			this.navPaneCrop.Text = "Crop";
			// 
			// navPaneRedEye
			// 
			this.navPaneRedEye.Controls.Add(this.xpButtonReset);
			this.navPaneRedEye.Controls.Add(this.groupBoxPercent);
			this.navPaneRedEye.Controls.Add(this.groupBoxTolerance);
			this.navPaneRedEye.Controls.Add(this.xpButtonRedEye);
			this.navPaneRedEye.Controls.Add(this.label1);
			this.navPaneRedEye.Cursor = System.Windows.Forms.Cursors.Default;
			this.navPaneRedEye.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneRedEye.LargeImage")));
			this.navPaneRedEye.Location = new System.Drawing.Point(1, 25);
			this.navPaneRedEye.Name = "navPaneRedEye";
			this.navPaneRedEye.Size = new System.Drawing.Size(232, 432);
			this.navPaneRedEye.TabIndex = 1;
			this.navPaneRedEye.Text = "Red Eye";
			// 
			// xpButtonReset
			// 
			this.xpButtonReset.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonReset.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonReset.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonReset.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Blue;
			this.xpButtonReset.Location = new System.Drawing.Point(52, 297);
			this.xpButtonReset.Name = "xpButtonReset";
			this.xpButtonReset.Pressed = false;
			this.xpButtonReset.TabIndex = 24;
			this.xpButtonReset.Text = "Re&set";
			this.xpButtonReset.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonReset.Click += new System.EventHandler(this.xpButtonReset_Click);
			// 
			// groupBoxPercent
			// 
			this.groupBoxPercent.Controls.Add(this.rangeTrackBarPercent);
			this.groupBoxPercent.Controls.Add(this.nudPercent);
			this.groupBoxPercent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPercent.Location = new System.Drawing.Point(4, 201);
			this.groupBoxPercent.Name = "groupBoxPercent";
			this.groupBoxPercent.Size = new System.Drawing.Size(224, 72);
			this.groupBoxPercent.TabIndex = 23;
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
			this.rangeTrackBarPercent.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.OneMaker;
			this.rangeTrackBarPercent.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.RangeBar;
			this.rangeTrackBarPercent.Name = "rangeTrackBarPercent";
			this.rangeTrackBarPercent.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarPercent.RangeMaximum = 100;
			this.rangeTrackBarPercent.RangeMedian = 100;
			this.rangeTrackBarPercent.RangeMinimum = 10;
			this.rangeTrackBarPercent.RightColor = System.Drawing.Color.Red;
			this.rangeTrackBarPercent.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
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
			this.nudPercent.Value = new decimal(new int[] {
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
			this.groupBoxTolerance.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTolerance.Location = new System.Drawing.Point(4, 113);
			this.groupBoxTolerance.Name = "groupBoxTolerance";
			this.groupBoxTolerance.Size = new System.Drawing.Size(224, 72);
			this.groupBoxTolerance.TabIndex = 22;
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
			this.rangeTrackBarTolerance.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.OneMaker;
			this.rangeTrackBarTolerance.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.RangeBar;
			this.rangeTrackBarTolerance.Name = "rangeTrackBarTolerance";
			this.rangeTrackBarTolerance.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarTolerance.RangeMaximum = 100;
			this.rangeTrackBarTolerance.RangeMedian = 100;
			this.rangeTrackBarTolerance.RangeMinimum = 10;
			this.rangeTrackBarTolerance.RightColor = System.Drawing.Color.Red;
			this.rangeTrackBarTolerance.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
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
			this.nudTolerance.Value = new decimal(new int[] {
																70,
																0,
																0,
																0});
			this.nudTolerance.ValueChanged += new System.EventHandler(this.nudTolerance_ValueChanged);
			// 
			// xpButtonRedEye
			// 
			this.xpButtonRedEye.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRedEye.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRedEye.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRedEye.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Blue;
			this.xpButtonRedEye.Location = new System.Drawing.Point(144, 296);
			this.xpButtonRedEye.Name = "xpButtonRedEye";
			this.xpButtonRedEye.Pressed = false;
			this.xpButtonRedEye.TabIndex = 1;
			this.xpButtonRedEye.Text = "&Apply";
			this.xpButtonRedEye.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRedEye.Click += new System.EventHandler(this.xpButtonRedEye_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(24, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 80);
			this.label1.TabIndex = 0;
			this.label1.Text = "To remove red eye, move the rectangle to eye area, so that the rectangle just cov" +
				"er one  or both eyes. Then click on Apply button.";
			// 
			// navPaneGeneral
			// 
			this.navPaneGeneral.Controls.Add(this.panelGeneral);
			this.navPaneGeneral.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneGeneral.LargeImage")));
			this.navPaneGeneral.Location = new System.Drawing.Point(1, 25);
			this.navPaneGeneral.Name = "navPaneGeneral";
			this.navPaneGeneral.Size = new System.Drawing.Size(232, 432);
			this.navPaneGeneral.TabIndex = 3;
			this.navPaneGeneral.Text = "General";
			// 
			// navPaneAutoFix
			// 
			this.navPaneAutoFix.Controls.Add(this.panelAddShadow);
			this.navPaneAutoFix.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneAutoFix.LargeImage")));
			this.navPaneAutoFix.Location = new System.Drawing.Point(1, 25);
			this.navPaneAutoFix.Name = "navPaneAutoFix";
			this.navPaneAutoFix.Size = new System.Drawing.Size(232, 432);
			this.navPaneAutoFix.TabIndex = 4;
			this.navPaneAutoFix.Text = "Auto Fix";
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.EyefinderEdit);
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
			this.groupBoxRight.TabIndex = 12;
			this.groupBoxRight.TabStop = false;
			// 
			// PhotoBasicEditForm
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
			this.Name = "PhotoBasicEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Photo";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoBasicEditForm_HelpRequested);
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
			this.panelGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSharpen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).EndInit();
			this.panelAddShadow.ResumeLayout(false);
			this.groupBoxAutoLevel.ResumeLayout(false);
			this.groupBoxSharpen.ResumeLayout(false);
			this.groupBoxHSL.ResumeLayout(false);
			this.groupBoxRGB.ResumeLayout(false);
			this.panelReShape.ResumeLayout(false);
			this.EyefinderEdit.ResumeLayout(false);
			this.navPaneCrop.ResumeLayout(false);
			this.navPaneRedEye.ResumeLayout(false);
			this.groupBoxPercent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudPercent)).EndInit();
			this.groupBoxTolerance.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudTolerance)).EndInit();
			this.navPaneGeneral.ResumeLayout(false);
			this.navPaneAutoFix.ResumeLayout(false);
			this.groupBoxRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
