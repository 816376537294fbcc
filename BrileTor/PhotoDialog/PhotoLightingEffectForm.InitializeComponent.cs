/*
 * Builds the photo adjustment dialog, with viewer tabs on the left, five tool panes on the right,
 * and zoom, undo and OK/Cancel controls along the bottom, each wired to its handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;

using BrileTor;
using BrileTor.ApplicationFramework;
using BrileTor.ExtendedInterface;
using BrileTor.GraphicTools;
using BrileTor.GraphicObjects;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for PhotoLightingEffectForm.
	/// </summary>
	public partial class PhotoLightingEffectForm : BrileTor.ApplicationFramework.ProgressForm
	{
		/// <summary>
		/// Layout stays suspended and the numeric boxes stay in BeginInit until every property is
		/// set, so docking and value checks run once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoAdvanceEditForm));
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
			this.panelRGB = new System.Windows.Forms.Panel();
			this.nudBlue = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarBlue = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudGreen = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarGreen = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudRed = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarRed = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.radioButtonMidtons = new System.Windows.Forms.RadioButton();
			this.radioButtonHighlights = new System.Windows.Forms.RadioButton();
			this.radioButtonShadow = new System.Windows.Forms.RadioButton();
			this.linkLabelPreserveLuminosity = new System.Windows.Forms.LinkLabel();
			this.checkBoxPreserveLuminosity = new System.Windows.Forms.CheckBox();
			this.linkLabelBalanceRange = new System.Windows.Forms.LinkLabel();
			this.linkLabelYellow = new System.Windows.Forms.LinkLabel();
			this.linkLabelCyan = new System.Windows.Forms.LinkLabel();
			this.linkLabelMagenta = new System.Windows.Forms.LinkLabel();
			this.linkLabelBlue = new System.Windows.Forms.LinkLabel();
			this.linkLabelGreen = new System.Windows.Forms.LinkLabel();
			this.linkLabelRed = new System.Windows.Forms.LinkLabel();
			this.panelHSL = new System.Windows.Forms.Panel();
			this.nudLightness = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarLightness = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudSaturation = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarSaturation = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudHue = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarHue = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.radioButtonYellow = new System.Windows.Forms.RadioButton();
			this.radioButtonCyan = new System.Windows.Forms.RadioButton();
			this.radioButtonMagenta = new System.Windows.Forms.RadioButton();
			this.radioButtonBlue = new System.Windows.Forms.RadioButton();
			this.radioButtonGreen = new System.Windows.Forms.RadioButton();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.radioButtonRed = new System.Windows.Forms.RadioButton();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelRed = new System.Windows.Forms.Panel();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.linkLabelBrightness = new System.Windows.Forms.LinkLabel();
			this.linkLabelContrast = new System.Windows.Forms.LinkLabel();
			this.linkLabelSharpen = new System.Windows.Forms.LinkLabel();
			this.panelSharpen = new System.Windows.Forms.Panel();
			this.groupBoxDespeckle = new System.Windows.Forms.GroupBox();
			this.checkBoxRecursive = new System.Windows.Forms.CheckBox();
			this.checkBoxAdaptive = new System.Windows.Forms.CheckBox();
			this.numericUpDownBlackLevel = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownWhiteLevel = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownRadius = new System.Windows.Forms.NumericUpDown();
			this.linkLabel4 = new System.Windows.Forms.LinkLabel();
			this.linkLabelBlacklevel = new System.Windows.Forms.LinkLabel();
			this.linkLabelWhiteLevel = new System.Windows.Forms.LinkLabel();
			this.xpButtonDespeckle = new BrileTor.ExtendedInterface.XPButton();
			this.groupBoxUnsharpMask = new System.Windows.Forms.GroupBox();
			this.rangeTrackBarRadius = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.rangeTrackBarAmount = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.rangeTrackBarThreshold = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudThreshold = new System.Windows.Forms.NumericUpDown();
			this.xpButtonSharpen = new BrileTor.ExtendedInterface.XPButton();
			this.linkLabelAmount = new System.Windows.Forms.LinkLabel();
			this.linkLabelRadius = new System.Windows.Forms.LinkLabel();
			this.nudRadius = new System.Windows.Forms.NumericUpDown();
			this.linkLabelThreshold = new System.Windows.Forms.LinkLabel();
			this.nudAmount = new System.Windows.Forms.NumericUpDown();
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
			this.panelAddShadow = new System.Windows.Forms.Panel();
			this.nudShadowWidth = new System.Windows.Forms.NumericUpDown();
			this.linkLabelBlureShadow = new System.Windows.Forms.LinkLabel();
			this.checkBoxBlureShadow = new System.Windows.Forms.CheckBox();
			this.xpButtonAddShadow = new BrileTor.ExtendedInterface.XPButton();
			this.comboBoxBorderColor = new System.Windows.Forms.ComboBox();
			this.linkLabelBorder = new System.Windows.Forms.LinkLabel();
			this.comboBoxBackColor = new System.Windows.Forms.ComboBox();
			this.linkLabelBackColor = new System.Windows.Forms.LinkLabel();
			this.comboBoxShadowColor = new System.Windows.Forms.ComboBox();
			this.linkLabelShadowColor = new System.Windows.Forms.LinkLabel();
			this.comboBoxShadowDirection = new System.Windows.Forms.ComboBox();
			this.linkLabelShadowDirection = new System.Windows.Forms.LinkLabel();
			this.label10 = new System.Windows.Forms.Label();
			this.nudTransparency = new System.Windows.Forms.NumericUpDown();
			this.linkLabelShadowTransparency = new System.Windows.Forms.LinkLabel();
			this.linkLabelShadowMargin = new System.Windows.Forms.LinkLabel();
			this.textBoxShadowMargin = new System.Windows.Forms.TextBox();
			this.linkLabelBorderWidth = new System.Windows.Forms.LinkLabel();
			this.textBoxBorderWidth = new System.Windows.Forms.TextBox();
			this.linkLabelShadowWidth = new System.Windows.Forms.LinkLabel();
			this.label8 = new System.Windows.Forms.Label();
			this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
			this.EyefinderEdit = new TD.Eyefinder.NavigationBar();
			this.navPaneSharpen = new TD.Eyefinder.NavigationPane();
			this.navPaneClone = new TD.Eyefinder.NavigationPane();
			this.navPaneHSL = new TD.Eyefinder.NavigationPane();
			this.navPaneShadow = new TD.Eyefinder.NavigationPane();
			this.navPaneRGB = new TD.Eyefinder.NavigationPane();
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
			this.panelRGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRed)).BeginInit();
			this.panelHSL.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudLightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSaturation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHue)).BeginInit();
			this.panelSharpen.SuspendLayout();
			this.groupBoxDespeckle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRadius)).BeginInit();
			this.groupBoxUnsharpMask.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRadius)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAmount)).BeginInit();
			this.panelReShape.SuspendLayout();
			this.panelAddShadow.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudShadowWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTransparency)).BeginInit();
			this.EyefinderEdit.SuspendLayout();
			this.navPaneSharpen.SuspendLayout();
			this.navPaneClone.SuspendLayout();
			this.navPaneHSL.SuspendLayout();
			this.navPaneShadow.SuspendLayout();
			this.navPaneRGB.SuspendLayout();
			this.groupBoxRight.SuspendLayout();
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
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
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
			this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.Button;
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
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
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
			this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonRevert.Click += new System.EventHandler(this.xpButtonRevert_Click);
			// 
			// xpButtonZoomFit
			// 
			this.xpButtonZoomFit.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomFit.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomFit.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomFit.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonZoomFit.Image")));
			this.xpButtonZoomFit.ImageIndex = 7;
			this.xpButtonZoomFit.ImageList = this.imageListIcons;
			this.xpButtonZoomFit.Location = new System.Drawing.Point(112, 31);
			this.xpButtonZoomFit.Name = "xpButtonZoomFit";
			this.xpButtonZoomFit.Pressed = false;
			this.xpButtonZoomFit.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomFit.TabIndex = 5;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomFit, "Fit To Page");
			this.xpButtonZoomFit.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonZoomFit.Click += new System.EventHandler(this.xpButtonZoomFit_Click);
			// 
			// xpButtonRotate
			// 
			this.xpButtonRotate.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRotate.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRotate.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRotate.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonRotate.Image")));
			this.xpButtonRotate.ImageIndex = 6;
			this.xpButtonRotate.ImageList = this.imageListIcons;
			this.xpButtonRotate.Location = new System.Drawing.Point(152, 31);
			this.xpButtonRotate.Name = "xpButtonRotate";
			this.xpButtonRotate.Pressed = false;
			this.xpButtonRotate.Size = new System.Drawing.Size(24, 24);
			this.xpButtonRotate.TabIndex = 4;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRotate, "Rotate Photo by 90 CW");
			this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonRotate.Click += new System.EventHandler(this.xpButtonRotate_Click);
			// 
			// xpButtonZoomOut
			// 
			this.xpButtonZoomOut.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomOut.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomOut.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomOut.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonZoomOut.Image")));
			this.xpButtonZoomOut.ImageIndex = 5;
			this.xpButtonZoomOut.ImageList = this.imageListIcons;
			this.xpButtonZoomOut.Location = new System.Drawing.Point(72, 31);
			this.xpButtonZoomOut.Name = "xpButtonZoomOut";
			this.xpButtonZoomOut.Pressed = false;
			this.xpButtonZoomOut.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomOut.TabIndex = 3;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomOut, "Zoom Out ");
			this.xpButtonZoomOut.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonZoomOut.Click += new System.EventHandler(this.xpButtonZoomOut_Click);
			// 
			// xpButtonZoomIn
			// 
			this.xpButtonZoomIn.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomIn.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomIn.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomIn.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonZoomIn.Image")));
			this.xpButtonZoomIn.ImageIndex = 4;
			this.xpButtonZoomIn.ImageList = this.imageListIcons;
			this.xpButtonZoomIn.Location = new System.Drawing.Point(32, 31);
			this.xpButtonZoomIn.Name = "xpButtonZoomIn";
			this.xpButtonZoomIn.Pressed = false;
			this.xpButtonZoomIn.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomIn.TabIndex = 2;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomIn, "Zoom In (Enlarge)");
			this.xpButtonZoomIn.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonZoomIn.Click += new System.EventHandler(this.xpButtonZoomIn_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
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
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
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
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			// 
			// xpButtonRedo
			// 
			this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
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
			this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
			// 
			// xpButtonUndo
			// 
			this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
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
			this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.Button;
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
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Select;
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
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Select;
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
			this.photoViewerAfter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.photoViewerAfter_MouseMove);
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
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Select;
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
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Select;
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
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.Select;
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
			// panelRGB
			// 
			this.panelRGB.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.nudBlue,
																				   this.rangeTrackBarBlue,
																				   this.nudGreen,
																				   this.rangeTrackBarGreen,
																				   this.nudRed,
																				   this.rangeTrackBarRed,
																				   this.linkLabel1,
																				   this.radioButtonMidtons,
																				   this.radioButtonHighlights,
																				   this.radioButtonShadow,
																				   this.linkLabelPreserveLuminosity,
																				   this.checkBoxPreserveLuminosity,
																				   this.linkLabelBalanceRange,
																				   this.linkLabelYellow,
																				   this.linkLabelCyan,
																				   this.linkLabelMagenta,
																				   this.linkLabelBlue,
																				   this.linkLabelGreen,
																				   this.linkLabelRed});
			this.panelRGB.Location = new System.Drawing.Point(8, 8);
			this.panelRGB.Name = "panelRGB";
			this.panelRGB.Size = new System.Drawing.Size(216, 416);
			this.panelRGB.TabIndex = 6;
			// 
			// nudBlue
			// 
			this.nudBlue.Location = new System.Drawing.Point(168, 344);
			this.nudBlue.Minimum = new System.Decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.nudBlue.Name = "nudBlue";
			this.nudBlue.Size = new System.Drawing.Size(48, 20);
			this.nudBlue.TabIndex = 41;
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
			this.rangeTrackBarBlue.Location = new System.Drawing.Point(8, 344);
			this.rangeTrackBarBlue.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
			this.rangeTrackBarBlue.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
			this.rangeTrackBarBlue.Name = "rangeTrackBarBlue";
			this.rangeTrackBarBlue.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarBlue.RangeMaximum = 100;
			this.rangeTrackBarBlue.RangeMedian = 100;
			this.rangeTrackBarBlue.RangeMinimum = 0;
			this.rangeTrackBarBlue.RightColor = System.Drawing.Color.Blue;
			this.rangeTrackBarBlue.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarBlue.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarBlue.TabIndex = 40;
			this.rangeTrackBarBlue.TotalMaximum = 100;
			this.rangeTrackBarBlue.TotalMinimum = -100;
			this.rangeTrackBarBlue.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBlue_RangeChanging);
			this.rangeTrackBarBlue.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBlue_RangeChanged);
			// 
			// nudGreen
			// 
			this.nudGreen.Location = new System.Drawing.Point(168, 272);
			this.nudGreen.Minimum = new System.Decimal(new int[] {
																	 100,
																	 0,
																	 0,
																	 -2147483648});
			this.nudGreen.Name = "nudGreen";
			this.nudGreen.Size = new System.Drawing.Size(48, 20);
			this.nudGreen.TabIndex = 39;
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
			this.rangeTrackBarGreen.Location = new System.Drawing.Point(8, 272);
			this.rangeTrackBarGreen.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
			this.rangeTrackBarGreen.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
			this.rangeTrackBarGreen.Name = "rangeTrackBarGreen";
			this.rangeTrackBarGreen.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarGreen.RangeMaximum = 100;
			this.rangeTrackBarGreen.RangeMedian = 100;
			this.rangeTrackBarGreen.RangeMinimum = 0;
			this.rangeTrackBarGreen.RightColor = System.Drawing.Color.Green;
			this.rangeTrackBarGreen.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarGreen.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarGreen.TabIndex = 38;
			this.rangeTrackBarGreen.TotalMaximum = 100;
			this.rangeTrackBarGreen.TotalMinimum = -100;
			this.rangeTrackBarGreen.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarGreen_RangeChanging);
			this.rangeTrackBarGreen.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarGreen_RangeChanged);
			// 
			// nudRed
			// 
			this.nudRed.Location = new System.Drawing.Point(168, 200);
			this.nudRed.Minimum = new System.Decimal(new int[] {
																   100,
																   0,
																   0,
																   -2147483648});
			this.nudRed.Name = "nudRed";
			this.nudRed.Size = new System.Drawing.Size(48, 20);
			this.nudRed.TabIndex = 37;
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
			this.rangeTrackBarRed.Location = new System.Drawing.Point(8, 200);
			this.rangeTrackBarRed.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
			this.rangeTrackBarRed.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
			this.rangeTrackBarRed.Name = "rangeTrackBarRed";
			this.rangeTrackBarRed.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarRed.RangeMaximum = 100;
			this.rangeTrackBarRed.RangeMedian = 100;
			this.rangeTrackBarRed.RangeMinimum = 0;
			this.rangeTrackBarRed.RightColor = System.Drawing.Color.Red;
			this.rangeTrackBarRed.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarRed.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarRed.TabIndex = 36;
			this.rangeTrackBarRed.TotalMaximum = 100;
			this.rangeTrackBarRed.TotalMinimum = -100;
			this.rangeTrackBarRed.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRed_RangeChanging);
			this.rangeTrackBarRed.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRed_RangeChanged);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(8, 136);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(200, 24);
			this.linkLabel1.TabIndex = 35;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Modify Color Level for Selected Range:";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// radioButtonMidtons
			// 
			this.radioButtonMidtons.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonMidtons.Location = new System.Drawing.Point(16, 64);
			this.radioButtonMidtons.Name = "radioButtonMidtons";
			this.radioButtonMidtons.TabIndex = 34;
			this.radioButtonMidtons.Text = "Midtones";
			// 
			// radioButtonHighlights
			// 
			this.radioButtonHighlights.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonHighlights.Location = new System.Drawing.Point(16, 96);
			this.radioButtonHighlights.Name = "radioButtonHighlights";
			this.radioButtonHighlights.TabIndex = 33;
			this.radioButtonHighlights.Text = "Highlights";
			// 
			// radioButtonShadow
			// 
			this.radioButtonShadow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonShadow.Location = new System.Drawing.Point(16, 32);
			this.radioButtonShadow.Name = "radioButtonShadow";
			this.radioButtonShadow.TabIndex = 32;
			this.radioButtonShadow.Text = "Shadow";
			// 
			// linkLabelPreserveLuminosity
			// 
			this.linkLabelPreserveLuminosity.Location = new System.Drawing.Point(48, 384);
			this.linkLabelPreserveLuminosity.Name = "linkLabelPreserveLuminosity";
			this.linkLabelPreserveLuminosity.Size = new System.Drawing.Size(128, 16);
			this.linkLabelPreserveLuminosity.TabIndex = 31;
			this.linkLabelPreserveLuminosity.TabStop = true;
			this.linkLabelPreserveLuminosity.Text = "Preserve Luminosity";
			this.linkLabelPreserveLuminosity.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// checkBoxPreserveLuminosity
			// 
			this.checkBoxPreserveLuminosity.Location = new System.Drawing.Point(24, 384);
			this.checkBoxPreserveLuminosity.Name = "checkBoxPreserveLuminosity";
			this.checkBoxPreserveLuminosity.Size = new System.Drawing.Size(16, 24);
			this.checkBoxPreserveLuminosity.TabIndex = 30;
			this.toolTipPhotoEdit.SetToolTip(this.checkBoxPreserveLuminosity, "Keep Luminosity");
			// 
			// linkLabelBalanceRange
			// 
			this.linkLabelBalanceRange.Location = new System.Drawing.Point(8, 8);
			this.linkLabelBalanceRange.Name = "linkLabelBalanceRange";
			this.linkLabelBalanceRange.Size = new System.Drawing.Size(168, 16);
			this.linkLabelBalanceRange.TabIndex = 28;
			this.linkLabelBalanceRange.TabStop = true;
			this.linkLabelBalanceRange.Text = "Select Range to Modify:";
			this.linkLabelBalanceRange.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelYellow
			// 
			this.linkLabelYellow.Location = new System.Drawing.Point(16, 320);
			this.linkLabelYellow.Name = "linkLabelYellow";
			this.linkLabelYellow.Size = new System.Drawing.Size(72, 16);
			this.linkLabelYellow.TabIndex = 27;
			this.linkLabelYellow.TabStop = true;
			this.linkLabelYellow.Text = "Yellow:";
			this.linkLabelYellow.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelCyan
			// 
			this.linkLabelCyan.Location = new System.Drawing.Point(16, 176);
			this.linkLabelCyan.Name = "linkLabelCyan";
			this.linkLabelCyan.Size = new System.Drawing.Size(64, 16);
			this.linkLabelCyan.TabIndex = 26;
			this.linkLabelCyan.TabStop = true;
			this.linkLabelCyan.Text = "Cyan:";
			this.linkLabelCyan.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelMagenta
			// 
			this.linkLabelMagenta.Location = new System.Drawing.Point(16, 248);
			this.linkLabelMagenta.Name = "linkLabelMagenta";
			this.linkLabelMagenta.Size = new System.Drawing.Size(80, 16);
			this.linkLabelMagenta.TabIndex = 25;
			this.linkLabelMagenta.TabStop = true;
			this.linkLabelMagenta.Text = "Magenta:";
			this.linkLabelMagenta.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelBlue
			// 
			this.linkLabelBlue.Location = new System.Drawing.Point(72, 320);
			this.linkLabelBlue.Name = "linkLabelBlue";
			this.linkLabelBlue.Size = new System.Drawing.Size(72, 16);
			this.linkLabelBlue.TabIndex = 22;
			this.linkLabelBlue.TabStop = true;
			this.linkLabelBlue.Text = "Blue:";
			this.linkLabelBlue.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.linkLabelBlue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBlue_LinkClicked);
			// 
			// linkLabelGreen
			// 
			this.linkLabelGreen.Location = new System.Drawing.Point(64, 248);
			this.linkLabelGreen.Name = "linkLabelGreen";
			this.linkLabelGreen.Size = new System.Drawing.Size(80, 16);
			this.linkLabelGreen.TabIndex = 21;
			this.linkLabelGreen.TabStop = true;
			this.linkLabelGreen.Text = "Green:";
			this.linkLabelGreen.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.linkLabelGreen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGreen_LinkClicked);
			// 
			// linkLabelRed
			// 
			this.linkLabelRed.Location = new System.Drawing.Point(104, 176);
			this.linkLabelRed.Name = "linkLabelRed";
			this.linkLabelRed.Size = new System.Drawing.Size(40, 16);
			this.linkLabelRed.TabIndex = 20;
			this.linkLabelRed.TabStop = true;
			this.linkLabelRed.Text = "Red:";
			this.linkLabelRed.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.linkLabelRed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRed_LinkClicked);
			// 
			// panelHSL
			// 
			this.panelHSL.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.nudLightness,
																				   this.rangeTrackBarLightness,
																				   this.nudSaturation,
																				   this.rangeTrackBarSaturation,
																				   this.nudHue,
																				   this.rangeTrackBarHue,
																				   this.radioButtonYellow,
																				   this.radioButtonCyan,
																				   this.radioButtonMagenta,
																				   this.radioButtonBlue,
																				   this.radioButtonGreen,
																				   this.radioButtonAll,
																				   this.radioButtonRed,
																				   this.panel5,
																				   this.panel4,
																				   this.panel3,
																				   this.panel2,
																				   this.panel1,
																				   this.panelRed,
																				   this.linkLabel3,
																				   this.linkLabel2,
																				   this.linkLabelBrightness,
																				   this.linkLabelContrast,
																				   this.linkLabelSharpen});
			this.panelHSL.Location = new System.Drawing.Point(8, 8);
			this.panelHSL.Name = "panelHSL";
			this.panelHSL.Size = new System.Drawing.Size(216, 416);
			this.panelHSL.TabIndex = 9;
			// 
			// nudLightness
			// 
			this.nudLightness.Location = new System.Drawing.Point(168, 360);
			this.nudLightness.Minimum = new System.Decimal(new int[] {
																		 100,
																		 0,
																		 0,
																		 -2147483648});
			this.nudLightness.Name = "nudLightness";
			this.nudLightness.Size = new System.Drawing.Size(48, 20);
			this.nudLightness.TabIndex = 50;
			this.nudLightness.ValueChanged += new System.EventHandler(this.nudLightness_ValueChanged);
			// 
			// rangeTrackBarLightness
			// 
			this.rangeTrackBarLightness.DivisionNum = 20;
			this.rangeTrackBarLightness.HeightOfBar = 8;
			this.rangeTrackBarLightness.HeightOfMark = 24;
			this.rangeTrackBarLightness.HeightOfTick = 6;
			this.rangeTrackBarLightness.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarLightness.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarLightness.Location = new System.Drawing.Point(8, 360);
			this.rangeTrackBarLightness.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
			this.rangeTrackBarLightness.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
			this.rangeTrackBarLightness.Name = "rangeTrackBarLightness";
			this.rangeTrackBarLightness.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarLightness.RangeMaximum = 100;
			this.rangeTrackBarLightness.RangeMedian = 100;
			this.rangeTrackBarLightness.RangeMinimum = 0;
			this.rangeTrackBarLightness.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarLightness.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarLightness.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarLightness.TabIndex = 49;
			this.rangeTrackBarLightness.TotalMaximum = 100;
			this.rangeTrackBarLightness.TotalMinimum = -100;
			this.rangeTrackBarLightness.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarLightness_RangeChanging);
			this.rangeTrackBarLightness.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarLightness_RangeChanged);
			// 
			// nudSaturation
			// 
			this.nudSaturation.Location = new System.Drawing.Point(168, 296);
			this.nudSaturation.Minimum = new System.Decimal(new int[] {
																		  100,
																		  0,
																		  0,
																		  -2147483648});
			this.nudSaturation.Name = "nudSaturation";
			this.nudSaturation.Size = new System.Drawing.Size(48, 20);
			this.nudSaturation.TabIndex = 48;
			this.nudSaturation.ValueChanged += new System.EventHandler(this.nudSaturation_ValueChanged);
			// 
			// rangeTrackBarSaturation
			// 
			this.rangeTrackBarSaturation.DivisionNum = 20;
			this.rangeTrackBarSaturation.HeightOfBar = 8;
			this.rangeTrackBarSaturation.HeightOfMark = 24;
			this.rangeTrackBarSaturation.HeightOfTick = 6;
			this.rangeTrackBarSaturation.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarSaturation.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarSaturation.Location = new System.Drawing.Point(8, 296);
			this.rangeTrackBarSaturation.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
			this.rangeTrackBarSaturation.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
			this.rangeTrackBarSaturation.Name = "rangeTrackBarSaturation";
			this.rangeTrackBarSaturation.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarSaturation.RangeMaximum = 100;
			this.rangeTrackBarSaturation.RangeMedian = 100;
			this.rangeTrackBarSaturation.RangeMinimum = 0;
			this.rangeTrackBarSaturation.RightColor = System.Drawing.Color.OrangeRed;
			this.rangeTrackBarSaturation.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarSaturation.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarSaturation.TabIndex = 47;
			this.rangeTrackBarSaturation.TotalMaximum = 100;
			this.rangeTrackBarSaturation.TotalMinimum = -100;
			this.rangeTrackBarSaturation.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarSaturation_RangeChanging);
			this.rangeTrackBarSaturation.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarSaturation_RangeChanged);
			// 
			// nudHue
			// 
			this.nudHue.Location = new System.Drawing.Point(168, 240);
			this.nudHue.Maximum = new System.Decimal(new int[] {
																   180,
																   0,
																   0,
																   0});
			this.nudHue.Minimum = new System.Decimal(new int[] {
																   180,
																   0,
																   0,
																   -2147483648});
			this.nudHue.Name = "nudHue";
			this.nudHue.Size = new System.Drawing.Size(48, 20);
			this.nudHue.TabIndex = 46;
			this.nudHue.ValueChanged += new System.EventHandler(this.nudHue_ValueChanged);
			// 
			// rangeTrackBarHue
			// 
			this.rangeTrackBarHue.DivisionNum = 20;
			this.rangeTrackBarHue.HeightOfBar = 8;
			this.rangeTrackBarHue.HeightOfMark = 24;
			this.rangeTrackBarHue.HeightOfTick = 6;
			this.rangeTrackBarHue.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarHue.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarHue.Location = new System.Drawing.Point(8, 240);
			this.rangeTrackBarHue.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
			this.rangeTrackBarHue.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
			this.rangeTrackBarHue.Name = "rangeTrackBarHue";
			this.rangeTrackBarHue.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarHue.RangeMaximum = 180;
			this.rangeTrackBarHue.RangeMedian = 180;
			this.rangeTrackBarHue.RangeMinimum = 0;
			this.rangeTrackBarHue.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarHue.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarHue.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarHue.TabIndex = 45;
			this.rangeTrackBarHue.TotalMaximum = 180;
			this.rangeTrackBarHue.TotalMinimum = -180;
			this.rangeTrackBarHue.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarHue_RangeChanging);
			this.rangeTrackBarHue.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarHue_RangeChanged);
			// 
			// radioButtonYellow
			// 
			this.radioButtonYellow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonYellow.Location = new System.Drawing.Point(40, 80);
			this.radioButtonYellow.Name = "radioButtonYellow";
			this.radioButtonYellow.Size = new System.Drawing.Size(32, 16);
			this.radioButtonYellow.TabIndex = 44;
			this.radioButtonYellow.Text = "&Y";
			// 
			// radioButtonCyan
			// 
			this.radioButtonCyan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonCyan.Location = new System.Drawing.Point(40, 128);
			this.radioButtonCyan.Name = "radioButtonCyan";
			this.radioButtonCyan.Size = new System.Drawing.Size(32, 16);
			this.radioButtonCyan.TabIndex = 43;
			this.radioButtonCyan.Text = "&C";
			// 
			// radioButtonMagenta
			// 
			this.radioButtonMagenta.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonMagenta.Location = new System.Drawing.Point(88, 136);
			this.radioButtonMagenta.Name = "radioButtonMagenta";
			this.radioButtonMagenta.Size = new System.Drawing.Size(32, 16);
			this.radioButtonMagenta.TabIndex = 42;
			this.radioButtonMagenta.Text = "&M";
			// 
			// radioButtonBlue
			// 
			this.radioButtonBlue.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonBlue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBlue.Location = new System.Drawing.Point(144, 128);
			this.radioButtonBlue.Name = "radioButtonBlue";
			this.radioButtonBlue.Size = new System.Drawing.Size(32, 16);
			this.radioButtonBlue.TabIndex = 41;
			this.radioButtonBlue.Text = "&B";
			// 
			// radioButtonGreen
			// 
			this.radioButtonGreen.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonGreen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGreen.Location = new System.Drawing.Point(144, 80);
			this.radioButtonGreen.Name = "radioButtonGreen";
			this.radioButtonGreen.Size = new System.Drawing.Size(32, 16);
			this.radioButtonGreen.TabIndex = 40;
			this.radioButtonGreen.Text = "&G";
			// 
			// radioButtonAll
			// 
			this.radioButtonAll.Checked = true;
			this.radioButtonAll.Location = new System.Drawing.Point(88, 96);
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.Size = new System.Drawing.Size(40, 16);
			this.radioButtonAll.TabIndex = 39;
			this.radioButtonAll.TabStop = true;
			this.radioButtonAll.Text = "&All";
			// 
			// radioButtonRed
			// 
			this.radioButtonRed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonRed.Location = new System.Drawing.Point(88, 56);
			this.radioButtonRed.Name = "radioButtonRed";
			this.radioButtonRed.Size = new System.Drawing.Size(32, 16);
			this.radioButtonRed.TabIndex = 38;
			this.radioButtonRed.Text = "&R";
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.Magenta;
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel5.Location = new System.Drawing.Point(88, 152);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(32, 32);
			this.panel5.TabIndex = 37;
			this.toolTipPhotoEdit.SetToolTip(this.panel5, "Select magenta color to modify");
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.Blue;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel4.Location = new System.Drawing.Point(176, 120);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(32, 32);
			this.panel4.TabIndex = 36;
			this.toolTipPhotoEdit.SetToolTip(this.panel4, "Select blue color to modify");
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.Green;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Location = new System.Drawing.Point(176, 72);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(32, 32);
			this.panel3.TabIndex = 35;
			this.toolTipPhotoEdit.SetToolTip(this.panel3, "Select green color to modify");
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Cyan;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Location = new System.Drawing.Point(8, 120);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(32, 32);
			this.panel2.TabIndex = 34;
			this.toolTipPhotoEdit.SetToolTip(this.panel2, "Select cyan color to modify");
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Yellow;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(8, 72);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(32, 32);
			this.panel1.TabIndex = 33;
			this.toolTipPhotoEdit.SetToolTip(this.panel1, "Select yellow color to modify");
			// 
			// panelRed
			// 
			this.panelRed.BackColor = System.Drawing.Color.Red;
			this.panelRed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelRed.Location = new System.Drawing.Point(88, 32);
			this.panelRed.Name = "panelRed";
			this.panelRed.Size = new System.Drawing.Size(32, 32);
			this.panelRed.TabIndex = 32;
			this.toolTipPhotoEdit.SetToolTip(this.panelRed, "Select red color to modify");
			// 
			// linkLabel3
			// 
			this.linkLabel3.Location = new System.Drawing.Point(16, 192);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(168, 16);
			this.linkLabel3.TabIndex = 31;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Text = "Modify Color:";
			this.linkLabel3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabel2
			// 
			this.linkLabel2.Location = new System.Drawing.Point(8, 8);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(168, 16);
			this.linkLabel2.TabIndex = 30;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "Select Primary Color to Modify:";
			this.linkLabel2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelBrightness
			// 
			this.linkLabelBrightness.Location = new System.Drawing.Point(16, 216);
			this.linkLabelBrightness.Name = "linkLabelBrightness";
			this.linkLabelBrightness.Size = new System.Drawing.Size(100, 16);
			this.linkLabelBrightness.TabIndex = 19;
			this.linkLabelBrightness.TabStop = true;
			this.linkLabelBrightness.Text = "Hue:";
			this.linkLabelBrightness.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelBrightness.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBrightness_LinkClicked);
			// 
			// linkLabelContrast
			// 
			this.linkLabelContrast.Location = new System.Drawing.Point(16, 272);
			this.linkLabelContrast.Name = "linkLabelContrast";
			this.linkLabelContrast.Size = new System.Drawing.Size(100, 16);
			this.linkLabelContrast.TabIndex = 24;
			this.linkLabelContrast.TabStop = true;
			this.linkLabelContrast.Text = "Saturation:";
			this.linkLabelContrast.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelContrast.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelContrast_LinkClicked);
			// 
			// linkLabelSharpen
			// 
			this.linkLabelSharpen.Location = new System.Drawing.Point(16, 336);
			this.linkLabelSharpen.Name = "linkLabelSharpen";
			this.linkLabelSharpen.Size = new System.Drawing.Size(100, 16);
			this.linkLabelSharpen.TabIndex = 23;
			this.linkLabelSharpen.TabStop = true;
			this.linkLabelSharpen.Text = "Lightness:";
			this.linkLabelSharpen.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelSharpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSharpen_LinkClicked);
			// 
			// panelSharpen
			// 
			this.panelSharpen.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.groupBoxDespeckle,
																					   this.groupBoxUnsharpMask});
			this.panelSharpen.Location = new System.Drawing.Point(8, 8);
			this.panelSharpen.Name = "panelSharpen";
			this.panelSharpen.Size = new System.Drawing.Size(216, 416);
			this.panelSharpen.TabIndex = 10;
			// 
			// groupBoxDespeckle
			// 
			this.groupBoxDespeckle.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.checkBoxRecursive,
																							this.checkBoxAdaptive,
																							this.numericUpDownBlackLevel,
																							this.numericUpDownWhiteLevel,
																							this.numericUpDownRadius,
																							this.linkLabel4,
																							this.linkLabelBlacklevel,
																							this.linkLabelWhiteLevel,
																							this.xpButtonDespeckle});
			this.groupBoxDespeckle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxDespeckle.Location = new System.Drawing.Point(0, 216);
			this.groupBoxDespeckle.Name = "groupBoxDespeckle";
			this.groupBoxDespeckle.Size = new System.Drawing.Size(216, 200);
			this.groupBoxDespeckle.TabIndex = 41;
			this.groupBoxDespeckle.TabStop = false;
			this.groupBoxDespeckle.Text = "Despeckle";
			// 
			// checkBoxRecursive
			// 
			this.checkBoxRecursive.Location = new System.Drawing.Point(112, 120);
			this.checkBoxRecursive.Name = "checkBoxRecursive";
			this.checkBoxRecursive.Size = new System.Drawing.Size(80, 24);
			this.checkBoxRecursive.TabIndex = 30;
			this.checkBoxRecursive.Text = "Recursive";
			// 
			// checkBoxAdaptive
			// 
			this.checkBoxAdaptive.Location = new System.Drawing.Point(16, 120);
			this.checkBoxAdaptive.Name = "checkBoxAdaptive";
			this.checkBoxAdaptive.Size = new System.Drawing.Size(72, 24);
			this.checkBoxAdaptive.TabIndex = 29;
			this.checkBoxAdaptive.Text = "Adaptive";
			// 
			// numericUpDownBlackLevel
			// 
			this.numericUpDownBlackLevel.Location = new System.Drawing.Point(112, 56);
			this.numericUpDownBlackLevel.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownBlackLevel.Minimum = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					-2147483648});
			this.numericUpDownBlackLevel.Name = "numericUpDownBlackLevel";
			this.numericUpDownBlackLevel.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownBlackLevel.TabIndex = 28;
			this.numericUpDownBlackLevel.Value = new System.Decimal(new int[] {
																				  7,
																				  0,
																				  0,
																				  0});
			// 
			// numericUpDownWhiteLevel
			// 
			this.numericUpDownWhiteLevel.Location = new System.Drawing.Point(112, 88);
			this.numericUpDownWhiteLevel.Maximum = new System.Decimal(new int[] {
																					256,
																					0,
																					0,
																					0});
			this.numericUpDownWhiteLevel.Name = "numericUpDownWhiteLevel";
			this.numericUpDownWhiteLevel.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownWhiteLevel.TabIndex = 27;
			this.numericUpDownWhiteLevel.Value = new System.Decimal(new int[] {
																				  248,
																				  0,
																				  0,
																				  0});
			// 
			// numericUpDownRadius
			// 
			this.numericUpDownRadius.Location = new System.Drawing.Point(112, 24);
			this.numericUpDownRadius.Maximum = new System.Decimal(new int[] {
																				20,
																				0,
																				0,
																				0});
			this.numericUpDownRadius.Name = "numericUpDownRadius";
			this.numericUpDownRadius.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownRadius.TabIndex = 26;
			this.numericUpDownRadius.Value = new System.Decimal(new int[] {
																			  3,
																			  0,
																			  0,
																			  0});
			// 
			// linkLabel4
			// 
			this.linkLabel4.Location = new System.Drawing.Point(24, 24);
			this.linkLabel4.Name = "linkLabel4";
			this.linkLabel4.Size = new System.Drawing.Size(48, 23);
			this.linkLabel4.TabIndex = 7;
			this.linkLabel4.TabStop = true;
			this.linkLabel4.Text = "Radius:";
			this.linkLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// linkLabelBlacklevel
			// 
			this.linkLabelBlacklevel.Location = new System.Drawing.Point(8, 56);
			this.linkLabelBlacklevel.Name = "linkLabelBlacklevel";
			this.linkLabelBlacklevel.Size = new System.Drawing.Size(64, 23);
			this.linkLabelBlacklevel.TabIndex = 9;
			this.linkLabelBlacklevel.TabStop = true;
			this.linkLabelBlacklevel.Text = "Black level:";
			this.linkLabelBlacklevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// linkLabelWhiteLevel
			// 
			this.linkLabelWhiteLevel.Location = new System.Drawing.Point(8, 88);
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
			this.xpButtonDespeckle.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonDespeckle.Image")));
			this.xpButtonDespeckle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonDespeckle.ImageIndex = 3;
			this.xpButtonDespeckle.ImageList = this.imageListIcons;
			this.xpButtonDespeckle.Location = new System.Drawing.Point(80, 160);
			this.xpButtonDespeckle.Name = "xpButtonDespeckle";
			this.xpButtonDespeckle.Pressed = false;
			this.xpButtonDespeckle.Size = new System.Drawing.Size(96, 23);
			this.xpButtonDespeckle.TabIndex = 25;
			this.xpButtonDespeckle.Text = "&Despeckle";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonDespeckle, "Start adding shadow to the photo");
			this.xpButtonDespeckle.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonDespeckle.Click += new System.EventHandler(this.xpButtonDespeckle_Click);
			// 
			// groupBoxUnsharpMask
			// 
			this.groupBoxUnsharpMask.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.rangeTrackBarRadius,
																							  this.rangeTrackBarAmount,
																							  this.rangeTrackBarThreshold,
																							  this.nudThreshold,
																							  this.xpButtonSharpen,
																							  this.linkLabelAmount,
																							  this.linkLabelRadius,
																							  this.nudRadius,
																							  this.linkLabelThreshold,
																							  this.nudAmount});
			this.groupBoxUnsharpMask.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxUnsharpMask.Name = "groupBoxUnsharpMask";
			this.groupBoxUnsharpMask.Size = new System.Drawing.Size(216, 200);
			this.groupBoxUnsharpMask.TabIndex = 40;
			this.groupBoxUnsharpMask.TabStop = false;
			this.groupBoxUnsharpMask.Text = "Unsharp Mask";
			// 
			// rangeTrackBarRadius
			// 
			this.rangeTrackBarRadius.DivisionNum = 20;
			this.rangeTrackBarRadius.HeightOfBar = 8;
			this.rangeTrackBarRadius.HeightOfMark = 24;
			this.rangeTrackBarRadius.HeightOfTick = 6;
			this.rangeTrackBarRadius.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarRadius.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarRadius.Location = new System.Drawing.Point(4, 32);
			this.rangeTrackBarRadius.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
			this.rangeTrackBarRadius.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
			this.rangeTrackBarRadius.Name = "rangeTrackBarRadius";
			this.rangeTrackBarRadius.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarRadius.RangeMaximum = 1200;
			this.rangeTrackBarRadius.RangeMedian = 1200;
			this.rangeTrackBarRadius.RangeMinimum = 10;
			this.rangeTrackBarRadius.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarRadius.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarRadius.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarRadius.TabIndex = 42;
			this.rangeTrackBarRadius.TotalMaximum = 1200;
			this.rangeTrackBarRadius.TotalMinimum = 1;
			this.rangeTrackBarRadius.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRadius_RangeChanging);
			// 
			// rangeTrackBarAmount
			// 
			this.rangeTrackBarAmount.DivisionNum = 20;
			this.rangeTrackBarAmount.HeightOfBar = 8;
			this.rangeTrackBarAmount.HeightOfMark = 24;
			this.rangeTrackBarAmount.HeightOfTick = 6;
			this.rangeTrackBarAmount.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarAmount.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarAmount.Location = new System.Drawing.Point(4, 80);
			this.rangeTrackBarAmount.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
			this.rangeTrackBarAmount.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
			this.rangeTrackBarAmount.Name = "rangeTrackBarAmount";
			this.rangeTrackBarAmount.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarAmount.RangeMaximum = 500;
			this.rangeTrackBarAmount.RangeMedian = 500;
			this.rangeTrackBarAmount.RangeMinimum = 10;
			this.rangeTrackBarAmount.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarAmount.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarAmount.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarAmount.TabIndex = 41;
			this.rangeTrackBarAmount.TotalMaximum = 500;
			this.rangeTrackBarAmount.TotalMinimum = 0;
			this.rangeTrackBarAmount.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarAmount_RangeChanging);
			// 
			// rangeTrackBarThreshold
			// 
			this.rangeTrackBarThreshold.DivisionNum = 20;
			this.rangeTrackBarThreshold.HeightOfBar = 8;
			this.rangeTrackBarThreshold.HeightOfMark = 24;
			this.rangeTrackBarThreshold.HeightOfTick = 6;
			this.rangeTrackBarThreshold.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarThreshold.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarThreshold.Location = new System.Drawing.Point(4, 128);
			this.rangeTrackBarThreshold.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Single;
			this.rangeTrackBarThreshold.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Triangle;
			this.rangeTrackBarThreshold.Name = "rangeTrackBarThreshold";
			this.rangeTrackBarThreshold.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarThreshold.RangeMaximum = 255;
			this.rangeTrackBarThreshold.RangeMedian = 255;
			this.rangeTrackBarThreshold.RangeMinimum = 0;
			this.rangeTrackBarThreshold.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarThreshold.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarThreshold.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarThreshold.TabIndex = 40;
			this.rangeTrackBarThreshold.TotalMaximum = 255;
			this.rangeTrackBarThreshold.TotalMinimum = 0;
			this.rangeTrackBarThreshold.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarThreshold_RangeChanging);
			// 
			// nudThreshold
			// 
			this.nudThreshold.Location = new System.Drawing.Point(164, 128);
			this.nudThreshold.Maximum = new System.Decimal(new int[] {
																		 255,
																		 0,
																		 0,
																		 0});
			this.nudThreshold.Name = "nudThreshold";
			this.nudThreshold.Size = new System.Drawing.Size(48, 20);
			this.nudThreshold.TabIndex = 35;
			this.nudThreshold.ValueChanged += new System.EventHandler(this.nudThreshold_ValueChanged);
			// 
			// xpButtonSharpen
			// 
			this.xpButtonSharpen.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSharpen.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSharpen.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSharpen.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonSharpen.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonSharpen.Image")));
			this.xpButtonSharpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonSharpen.ImageIndex = 3;
			this.xpButtonSharpen.ImageList = this.imageListIcons;
			this.xpButtonSharpen.Location = new System.Drawing.Point(96, 168);
			this.xpButtonSharpen.Name = "xpButtonSharpen";
			this.xpButtonSharpen.Pressed = false;
			this.xpButtonSharpen.Size = new System.Drawing.Size(96, 23);
			this.xpButtonSharpen.TabIndex = 39;
			this.xpButtonSharpen.Text = "Unsharp Mask";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonSharpen, "Perform Unsharp Mask");
			this.xpButtonSharpen.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonSharpen.Click += new System.EventHandler(this.xpButtonSharpen_Click);
			// 
			// linkLabelAmount
			// 
			this.linkLabelAmount.Location = new System.Drawing.Point(16, 64);
			this.linkLabelAmount.Name = "linkLabelAmount";
			this.linkLabelAmount.Size = new System.Drawing.Size(100, 16);
			this.linkLabelAmount.TabIndex = 33;
			this.linkLabelAmount.TabStop = true;
			this.linkLabelAmount.Text = "Amount:";
			this.linkLabelAmount.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// linkLabelRadius
			// 
			this.linkLabelRadius.Location = new System.Drawing.Point(16, 16);
			this.linkLabelRadius.Name = "linkLabelRadius";
			this.linkLabelRadius.Size = new System.Drawing.Size(100, 16);
			this.linkLabelRadius.TabIndex = 31;
			this.linkLabelRadius.TabStop = true;
			this.linkLabelRadius.Text = "Radius:";
			this.linkLabelRadius.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// nudRadius
			// 
			this.nudRadius.DecimalPlaces = 1;
			this.nudRadius.Increment = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		65536});
			this.nudRadius.Location = new System.Drawing.Point(164, 40);
			this.nudRadius.Maximum = new System.Decimal(new int[] {
																	  120,
																	  0,
																	  0,
																	  0});
			this.nudRadius.Minimum = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  65536});
			this.nudRadius.Name = "nudRadius";
			this.nudRadius.Size = new System.Drawing.Size(48, 20);
			this.nudRadius.TabIndex = 37;
			this.nudRadius.Value = new System.Decimal(new int[] {
																	5,
																	0,
																	0,
																	0});
			this.nudRadius.ValueChanged += new System.EventHandler(this.nudRadius_ValueChanged);
			// 
			// linkLabelThreshold
			// 
			this.linkLabelThreshold.Location = new System.Drawing.Point(16, 112);
			this.linkLabelThreshold.Name = "linkLabelThreshold";
			this.linkLabelThreshold.Size = new System.Drawing.Size(100, 16);
			this.linkLabelThreshold.TabIndex = 32;
			this.linkLabelThreshold.TabStop = true;
			this.linkLabelThreshold.Text = "Threshold:";
			this.linkLabelThreshold.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// nudAmount
			// 
			this.nudAmount.DecimalPlaces = 2;
			this.nudAmount.Increment = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		131072});
			this.nudAmount.Location = new System.Drawing.Point(164, 88);
			this.nudAmount.Maximum = new System.Decimal(new int[] {
																	  5,
																	  0,
																	  0,
																	  0});
			this.nudAmount.Name = "nudAmount";
			this.nudAmount.Size = new System.Drawing.Size(48, 20);
			this.nudAmount.TabIndex = 38;
			this.nudAmount.Value = new System.Decimal(new int[] {
																	5,
																	0,
																	0,
																	65536});
			this.nudAmount.ValueChanged += new System.EventHandler(this.nudAmount_ValueChanged);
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
			this.panelReShape.Location = new System.Drawing.Point(8, 8);
			this.panelReShape.Name = "panelReShape";
			this.panelReShape.Size = new System.Drawing.Size(216, 352);
			this.panelReShape.TabIndex = 8;
			// 
			// xpButtonStartClone
			// 
			this.xpButtonStartClone.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonStartClone.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonStartClone.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonStartClone.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonStartClone.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonStartClone.Image")));
			this.xpButtonStartClone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonStartClone.ImageIndex = 1;
			this.xpButtonStartClone.ImageList = this.imageListIcons;
			this.xpButtonStartClone.Location = new System.Drawing.Point(16, 312);
			this.xpButtonStartClone.Name = "xpButtonStartClone";
			this.xpButtonStartClone.Pressed = false;
			this.xpButtonStartClone.TabIndex = 25;
			this.xpButtonStartClone.Text = "Start";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonStartClone, "Clone selected region with the selected texture");
			this.xpButtonStartClone.Type = BrileTor.ExtendedInterface.ButtonType.Button;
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
			this.xpButtonApplyClone.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonApplyClone.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonApplyClone.Image")));
			this.xpButtonApplyClone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonApplyClone.ImageIndex = 1;
			this.xpButtonApplyClone.ImageList = this.imageListIcons;
			this.xpButtonApplyClone.Location = new System.Drawing.Point(128, 312);
			this.xpButtonApplyClone.Name = "xpButtonApplyClone";
			this.xpButtonApplyClone.Pressed = false;
			this.xpButtonApplyClone.TabIndex = 18;
			this.xpButtonApplyClone.Text = "Apply";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonApplyClone, "Clone selected region with the selected texture");
			this.xpButtonApplyClone.Type = BrileTor.ExtendedInterface.ButtonType.Button;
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
			// panelAddShadow
			// 
			this.panelAddShadow.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.nudShadowWidth,
																						 this.linkLabelBlureShadow,
																						 this.checkBoxBlureShadow,
																						 this.xpButtonAddShadow,
																						 this.comboBoxBorderColor,
																						 this.linkLabelBorder,
																						 this.comboBoxBackColor,
																						 this.linkLabelBackColor,
																						 this.comboBoxShadowColor,
																						 this.linkLabelShadowColor,
																						 this.comboBoxShadowDirection,
																						 this.linkLabelShadowDirection,
																						 this.label10,
																						 this.nudTransparency,
																						 this.linkLabelShadowTransparency,
																						 this.linkLabelShadowMargin,
																						 this.textBoxShadowMargin,
																						 this.linkLabelBorderWidth,
																						 this.textBoxBorderWidth,
																						 this.linkLabelShadowWidth,
																						 this.label8});
			this.panelAddShadow.Location = new System.Drawing.Point(8, 8);
			this.panelAddShadow.Name = "panelAddShadow";
			this.panelAddShadow.Size = new System.Drawing.Size(216, 344);
			this.panelAddShadow.TabIndex = 7;
			// 
			// nudShadowWidth
			// 
			this.nudShadowWidth.Location = new System.Drawing.Point(120, 16);
			this.nudShadowWidth.Maximum = new System.Decimal(new int[] {
																		   20,
																		   0,
																		   0,
																		   0});
			this.nudShadowWidth.Name = "nudShadowWidth";
			this.nudShadowWidth.Size = new System.Drawing.Size(56, 20);
			this.nudShadowWidth.TabIndex = 28;
			this.nudShadowWidth.Value = new System.Decimal(new int[] {
																		 3,
																		 0,
																		 0,
																		 0});
			// 
			// linkLabelBlureShadow
			// 
			this.linkLabelBlureShadow.Location = new System.Drawing.Point(112, 272);
			this.linkLabelBlureShadow.Name = "linkLabelBlureShadow";
			this.linkLabelBlureShadow.Size = new System.Drawing.Size(96, 23);
			this.linkLabelBlureShadow.TabIndex = 27;
			this.linkLabelBlureShadow.TabStop = true;
			this.linkLabelBlureShadow.Text = "Soft shadow";
			this.linkLabelBlureShadow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxBlureShadow
			// 
			this.checkBoxBlureShadow.Checked = true;
			this.checkBoxBlureShadow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxBlureShadow.Location = new System.Drawing.Point(96, 272);
			this.checkBoxBlureShadow.Name = "checkBoxBlureShadow";
			this.checkBoxBlureShadow.Size = new System.Drawing.Size(16, 24);
			this.checkBoxBlureShadow.TabIndex = 26;
			// 
			// xpButtonAddShadow
			// 
			this.xpButtonAddShadow.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAddShadow.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAddShadow.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAddShadow.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAddShadow.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonAddShadow.Image")));
			this.xpButtonAddShadow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAddShadow.ImageIndex = 3;
			this.xpButtonAddShadow.ImageList = this.imageListIcons;
			this.xpButtonAddShadow.Location = new System.Drawing.Point(96, 312);
			this.xpButtonAddShadow.Name = "xpButtonAddShadow";
			this.xpButtonAddShadow.Pressed = false;
			this.xpButtonAddShadow.Size = new System.Drawing.Size(96, 23);
			this.xpButtonAddShadow.TabIndex = 25;
			this.xpButtonAddShadow.Text = "Add Shadow";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAddShadow, "Start adding shadow to the photo");
			this.xpButtonAddShadow.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonAddShadow.Click += new System.EventHandler(this.xpButtonAddShadow_Click);
			// 
			// comboBoxBorderColor
			// 
			this.comboBoxBorderColor.BackColor = System.Drawing.Color.Black;
			this.comboBoxBorderColor.Location = new System.Drawing.Point(120, 208);
			this.comboBoxBorderColor.Name = "comboBoxBorderColor";
			this.comboBoxBorderColor.Size = new System.Drawing.Size(88, 21);
			this.comboBoxBorderColor.TabIndex = 24;
			this.toolTipPhotoEdit.SetToolTip(this.comboBoxBorderColor, "Set border color for the shadow");
			this.comboBoxBorderColor.Click += new System.EventHandler(this.comboBoxBorderColor_Click);
			// 
			// linkLabelBorder
			// 
			this.linkLabelBorder.Location = new System.Drawing.Point(16, 208);
			this.linkLabelBorder.Name = "linkLabelBorder";
			this.linkLabelBorder.Size = new System.Drawing.Size(88, 23);
			this.linkLabelBorder.TabIndex = 23;
			this.linkLabelBorder.TabStop = true;
			this.linkLabelBorder.Text = "Border Color:";
			this.linkLabelBorder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxBackColor
			// 
			this.comboBoxBackColor.ItemHeight = 13;
			this.comboBoxBackColor.Location = new System.Drawing.Point(120, 240);
			this.comboBoxBackColor.MaxDropDownItems = 1;
			this.comboBoxBackColor.Name = "comboBoxBackColor";
			this.comboBoxBackColor.Size = new System.Drawing.Size(88, 21);
			this.comboBoxBackColor.TabIndex = 22;
			this.toolTipPhotoEdit.SetToolTip(this.comboBoxBackColor, "Set background color for shadow");
			this.comboBoxBackColor.Click += new System.EventHandler(this.comboBoxBackColor_Click);
			// 
			// linkLabelBackColor
			// 
			this.linkLabelBackColor.Location = new System.Drawing.Point(16, 240);
			this.linkLabelBackColor.Name = "linkLabelBackColor";
			this.linkLabelBackColor.Size = new System.Drawing.Size(88, 23);
			this.linkLabelBackColor.TabIndex = 21;
			this.linkLabelBackColor.TabStop = true;
			this.linkLabelBackColor.Text = "Back Color:";
			this.linkLabelBackColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxShadowColor
			// 
			this.comboBoxShadowColor.BackColor = System.Drawing.Color.Black;
			this.comboBoxShadowColor.Location = new System.Drawing.Point(120, 176);
			this.comboBoxShadowColor.Name = "comboBoxShadowColor";
			this.comboBoxShadowColor.Size = new System.Drawing.Size(88, 21);
			this.comboBoxShadowColor.TabIndex = 20;
			this.toolTipPhotoEdit.SetToolTip(this.comboBoxShadowColor, "Set shadow color");
			this.comboBoxShadowColor.Click += new System.EventHandler(this.comboBoxShadowColor_Click);
			// 
			// linkLabelShadowColor
			// 
			this.linkLabelShadowColor.Location = new System.Drawing.Point(16, 176);
			this.linkLabelShadowColor.Name = "linkLabelShadowColor";
			this.linkLabelShadowColor.Size = new System.Drawing.Size(88, 23);
			this.linkLabelShadowColor.TabIndex = 19;
			this.linkLabelShadowColor.TabStop = true;
			this.linkLabelShadowColor.Text = "Shadow Color:";
			this.linkLabelShadowColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxShadowDirection
			// 
			this.comboBoxShadowDirection.Items.AddRange(new object[] {
																		 "Bottom Right",
																		 "Bottom Left",
																		 "Top Left",
																		 "Top Right"});
			this.comboBoxShadowDirection.Location = new System.Drawing.Point(120, 144);
			this.comboBoxShadowDirection.Name = "comboBoxShadowDirection";
			this.comboBoxShadowDirection.Size = new System.Drawing.Size(88, 21);
			this.comboBoxShadowDirection.TabIndex = 18;
			this.comboBoxShadowDirection.Text = "Bottom Right";
			// 
			// linkLabelShadowDirection
			// 
			this.linkLabelShadowDirection.Location = new System.Drawing.Point(8, 144);
			this.linkLabelShadowDirection.Name = "linkLabelShadowDirection";
			this.linkLabelShadowDirection.Size = new System.Drawing.Size(96, 23);
			this.linkLabelShadowDirection.TabIndex = 17;
			this.linkLabelShadowDirection.TabStop = true;
			this.linkLabelShadowDirection.Text = "Shadow Direction:";
			this.linkLabelShadowDirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(184, 112);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(16, 23);
			this.label10.TabIndex = 16;
			this.label10.Text = "%";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudTransparency
			// 
			this.nudTransparency.Location = new System.Drawing.Point(120, 112);
			this.nudTransparency.Name = "nudTransparency";
			this.nudTransparency.Size = new System.Drawing.Size(56, 20);
			this.nudTransparency.TabIndex = 15;
			this.nudTransparency.Value = new System.Decimal(new int[] {
																		  100,
																		  0,
																		  0,
																		  0});
			// 
			// linkLabelShadowTransparency
			// 
			this.linkLabelShadowTransparency.Location = new System.Drawing.Point(16, 112);
			this.linkLabelShadowTransparency.Name = "linkLabelShadowTransparency";
			this.linkLabelShadowTransparency.Size = new System.Drawing.Size(88, 23);
			this.linkLabelShadowTransparency.TabIndex = 14;
			this.linkLabelShadowTransparency.TabStop = true;
			this.linkLabelShadowTransparency.Text = "Shadow Transparency:";
			this.linkLabelShadowTransparency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// linkLabelShadowMargin
			// 
			this.linkLabelShadowMargin.Location = new System.Drawing.Point(16, 80);
			this.linkLabelShadowMargin.Name = "linkLabelShadowMargin";
			this.linkLabelShadowMargin.Size = new System.Drawing.Size(88, 23);
			this.linkLabelShadowMargin.TabIndex = 11;
			this.linkLabelShadowMargin.TabStop = true;
			this.linkLabelShadowMargin.Text = "Shadow Margin:";
			this.linkLabelShadowMargin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxShadowMargin
			// 
			this.textBoxShadowMargin.Location = new System.Drawing.Point(120, 80);
			this.textBoxShadowMargin.Name = "textBoxShadowMargin";
			this.textBoxShadowMargin.Size = new System.Drawing.Size(56, 20);
			this.textBoxShadowMargin.TabIndex = 10;
			this.textBoxShadowMargin.Text = "0";
			// 
			// linkLabelBorderWidth
			// 
			this.linkLabelBorderWidth.Location = new System.Drawing.Point(24, 48);
			this.linkLabelBorderWidth.Name = "linkLabelBorderWidth";
			this.linkLabelBorderWidth.Size = new System.Drawing.Size(80, 23);
			this.linkLabelBorderWidth.TabIndex = 9;
			this.linkLabelBorderWidth.TabStop = true;
			this.linkLabelBorderWidth.Text = "Border Width:";
			this.linkLabelBorderWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxBorderWidth
			// 
			this.textBoxBorderWidth.Location = new System.Drawing.Point(120, 48);
			this.textBoxBorderWidth.Name = "textBoxBorderWidth";
			this.textBoxBorderWidth.Size = new System.Drawing.Size(56, 20);
			this.textBoxBorderWidth.TabIndex = 8;
			this.textBoxBorderWidth.Text = "0";
			// 
			// linkLabelShadowWidth
			// 
			this.linkLabelShadowWidth.Location = new System.Drawing.Point(24, 16);
			this.linkLabelShadowWidth.Name = "linkLabelShadowWidth";
			this.linkLabelShadowWidth.Size = new System.Drawing.Size(80, 23);
			this.linkLabelShadowWidth.TabIndex = 7;
			this.linkLabelShadowWidth.TabStop = true;
			this.linkLabelShadowWidth.Text = "Shadow Width:";
			this.linkLabelShadowWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(184, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(16, 23);
			this.label8.TabIndex = 6;
			this.label8.Text = "%";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// EyefinderEdit
			// 
			this.EyefinderEdit.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.navPaneSharpen,
																						this.navPaneClone,
																						this.navPaneHSL,
																						this.navPaneShadow,
																						this.navPaneRGB});
			this.EyefinderEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EyefinderEdit.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EyefinderEdit.Location = new System.Drawing.Point(3, 16);
			this.EyefinderEdit.Name = "EyefinderEdit";
			this.EyefinderEdit.PaneFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.EyefinderEdit.SelectedPane = this.navPaneRGB;
			this.EyefinderEdit.ShowPanes = 5;
			this.EyefinderEdit.Size = new System.Drawing.Size(234, 584);
			this.EyefinderEdit.TabIndex = 0;
			this.EyefinderEdit.SelectedPaneChanged += new System.EventHandler(this.EyefinderEdit_SelectedPaneChanged);
			// 
			// navPaneSharpen
			// 
			this.navPaneSharpen.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.panelSharpen});
			this.navPaneSharpen.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneSharpen.LargeImage")));
			this.navPaneSharpen.Location = new System.Drawing.Point(1, 25);
			this.navPaneSharpen.Name = "navPaneSharpen";
			this.navPaneSharpen.Size = new System.Drawing.Size(232, 408);
			this.navPaneSharpen.SmallImage = null;
			this.navPaneSharpen.TabIndex = 2;
			this.navPaneSharpen.Text = "Sharpen, Despeckle";
			// 
			// navPaneClone
			// 
			this.navPaneClone.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.panelReShape});
			this.navPaneClone.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneClone.LargeImage")));
			this.navPaneClone.Location = new System.Drawing.Point(1, 25);
			this.navPaneClone.Name = "navPaneClone";
			this.navPaneClone.Size = new System.Drawing.Size(232, 408);
			this.navPaneClone.SmallImage = null;
			this.navPaneClone.TabIndex = 1;
			this.navPaneClone.Text = "Clone";
			// 
			// navPaneHSL
			// 
			this.navPaneHSL.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.panelHSL});
			this.navPaneHSL.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneHSL.LargeImage")));
			this.navPaneHSL.Location = new System.Drawing.Point(1, 25);
			this.navPaneHSL.Name = "navPaneHSL";
			this.navPaneHSL.Size = new System.Drawing.Size(232, 408);
			this.navPaneHSL.SmallImage = null;
			this.navPaneHSL.TabIndex = 3;
			this.navPaneHSL.Text = "Hue Saturation Lightness";
			// 
			// navPaneShadow
			// 
			this.navPaneShadow.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.panelAddShadow});
			this.navPaneShadow.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneShadow.LargeImage")));
			this.navPaneShadow.Location = new System.Drawing.Point(1, 25);
			this.navPaneShadow.Name = "navPaneShadow";
			this.navPaneShadow.Size = new System.Drawing.Size(232, 408);
			this.navPaneShadow.SmallImage = null;
			this.navPaneShadow.TabIndex = 0;
			this.navPaneShadow.Text = "Add Shadow";
			// 
			// navPaneRGB
			// 
			this.navPaneRGB.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.panelRGB});
			this.navPaneRGB.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneRGB.LargeImage")));
			this.navPaneRGB.Location = new System.Drawing.Point(1, 25);
			this.navPaneRGB.Name = "navPaneRGB";
			this.navPaneRGB.Size = new System.Drawing.Size(232, 408);
			this.navPaneRGB.SmallImage = null;
			this.navPaneRGB.TabIndex = 4;
			this.navPaneRGB.Text = "Red Green Blue";
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.EyefinderEdit});
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(528, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(240, 603);
			this.groupBoxRight.TabIndex = 9;
			this.groupBoxRight.TabStop = false;
			// 
			// PhotoLightingEffectForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(768, 686);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBoxLeft,
																		  this.splitterVertical,
																		  this.groupBoxRight,
																		  this.splitterHorizontal,
																		  this.groupBoxBottom});
			this.Name = "PhotoAdvanceEditForm";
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
			this.panelRGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRed)).EndInit();
			this.panelHSL.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudLightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSaturation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHue)).EndInit();
			this.panelSharpen.ResumeLayout(false);
			this.groupBoxDespeckle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRadius)).EndInit();
			this.groupBoxUnsharpMask.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRadius)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAmount)).EndInit();
			this.panelReShape.ResumeLayout(false);
			this.panelAddShadow.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudShadowWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTransparency)).EndInit();
			this.EyefinderEdit.ResumeLayout(false);
			this.navPaneSharpen.ResumeLayout(false);
			this.navPaneClone.ResumeLayout(false);
			this.navPaneHSL.ResumeLayout(false);
			this.navPaneShadow.ResumeLayout(false);
			this.navPaneRGB.ResumeLayout(false);
			this.groupBoxRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
