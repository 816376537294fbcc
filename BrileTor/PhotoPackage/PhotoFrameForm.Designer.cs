using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BrileTor.PhotoDialog;

namespace BrileTor.PhotoPackage
{
  public partial class PhotoFrameForm
  {
    #region 在线生成的代码

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoFrameForm));
      this.labelPageCountStatus = new System.Windows.Forms.Label();
      this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
      this.xpButtonSavePackage = new BrileTor.ExtendedInterface.XPButton();
      this.tabControlPhotoFrame = new System.Windows.Forms.TabControl();
      this.tabPagePhotoFrame = new System.Windows.Forms.TabPage();
      this.groupBoxPhotoPackage = new System.Windows.Forms.GroupBox();
      this.numericUpDownPackageOffset = new System.Windows.Forms.NumericUpDown();
      this.linkLabelPackageOffset = new System.Windows.Forms.LinkLabel();
      this.groupBoxPackagePreview = new System.Windows.Forms.GroupBox();
      this.panelPackage = new System.Windows.Forms.Panel();
      this.panelPackagePreview = new System.Windows.Forms.Panel();
      this.label8 = new System.Windows.Forms.Label();
      this.comboBoxPhotoPackage = new System.Windows.Forms.ComboBox();
      this.radioButtonLandscape = new System.Windows.Forms.RadioButton();
      this.radioButtonPortrait = new System.Windows.Forms.RadioButton();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.linkLabelAddFrame = new System.Windows.Forms.LinkLabel();
      this.linkLabelBackground = new System.Windows.Forms.LinkLabel();
      this.radioButtonBackground = new System.Windows.Forms.RadioButton();
      this.radioButtonAddFrame = new System.Windows.Forms.RadioButton();
      this.groupBoxPrintFormat = new System.Windows.Forms.GroupBox();
      this.linkLabelPrintSinglePhoto = new System.Windows.Forms.LinkLabel();
      this.linkLabelCropToMatch = new System.Windows.Forms.LinkLabel();
      this.checkBoxCropToMatch = new System.Windows.Forms.CheckBox();
      this.checkBoxSinglePhoto = new System.Windows.Forms.CheckBox();
      this.groupBox6 = new System.Windows.Forms.GroupBox();
      this.radioButton5x7 = new System.Windows.Forms.RadioButton();
      this.radioButton4x6 = new System.Windows.Forms.RadioButton();
      this.radioButton3_5x5 = new System.Windows.Forms.RadioButton();
      this.radioButtonCustomeSize = new System.Windows.Forms.RadioButton();
      this.radioButtonFitOnPage = new System.Windows.Forms.RadioButton();
      this.radioButton8x10 = new System.Windows.Forms.RadioButton();
      this.radioButton2_1x2_8 = new System.Windows.Forms.RadioButton();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.pictureBoxImage = new System.Windows.Forms.PictureBox();
      this.xpButtonOpenFile = new BrileTor.ExtendedInterface.XPButton();
      this.labelFileName = new System.Windows.Forms.Label();
      this.tabPageLayout = new System.Windows.Forms.TabPage();
      this.groupBoxPackagePrintSettings = new System.Windows.Forms.GroupBox();
      this.linkLabelPackageCropToFit = new System.Windows.Forms.LinkLabel();
      this.checkBoxPackagePrintCrop = new System.Windows.Forms.CheckBox();
      this.groupBoxPaperSize = new System.Windows.Forms.GroupBox();
      this.comboBoxPaperSize = new System.Windows.Forms.ComboBox();
      this.groupBoxMargins = new System.Windows.Forms.GroupBox();
      this.xpButtonRemove = new BrileTor.ExtendedInterface.XPButton();
      this.radioButtonDeselect = new System.Windows.Forms.RadioButton();
      this.radioButtonSelect = new System.Windows.Forms.RadioButton();
      this.linkLabelKeepAspectRatio = new System.Windows.Forms.LinkLabel();
      this.checkBoxKeepAspectRatio = new System.Windows.Forms.CheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.photoPreview = new BrileTor.PhotoBrowser.PhotoAlbumBrowser();
      this.xpButtonAddFrame = new BrileTor.ExtendedInterface.XPButton();
      this.xpButtonForward = new BrileTor.ExtendedInterface.XPButton();
      this.xpButtonBackward = new BrileTor.ExtendedInterface.XPButton();
      this.groupBoxPreview = new System.Windows.Forms.GroupBox();
      this.panelPreview = new System.Windows.Forms.Panel();
      this.photoViewerPreview = new PhotoViewer();
      this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
      this.saveFileDialogPhoto = new System.Windows.Forms.SaveFileDialog();
      this.openFileDialogPhoto = new System.Windows.Forms.OpenFileDialog();
      this.xpButtonAddPackage = new BrileTor.ExtendedInterface.XPButton();
      this.xpButtonPrintAlbum = new BrileTor.ExtendedInterface.XPButton();
      this.toolTips = new System.Windows.Forms.ToolTip(this.components);
      this.tabControlPhotoFrame.SuspendLayout();
      this.tabPagePhotoFrame.SuspendLayout();
      this.groupBoxPhotoPackage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackageOffset)).BeginInit();
      this.groupBoxPackagePreview.SuspendLayout();
      this.panelPackage.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.groupBoxPrintFormat.SuspendLayout();
      this.groupBox6.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.tabPageLayout.SuspendLayout();
      this.groupBoxPackagePrintSettings.SuspendLayout();
      this.groupBoxPaperSize.SuspendLayout();
      this.groupBoxMargins.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBoxPreview.SuspendLayout();
      this.panelPreview.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelPageCountStatus
      // 
      this.labelPageCountStatus.Location = new System.Drawing.Point(296, 528);
      this.labelPageCountStatus.Name = "labelPageCountStatus";
      this.labelPageCountStatus.Size = new System.Drawing.Size(80, 23);
      this.labelPageCountStatus.TabIndex = 22;
      this.labelPageCountStatus.Text = "Page 2 of 20";
      this.labelPageCountStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // imageListIcons
      // 
      this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
      this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
      this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // xpButtonSavePackage
      // 
      this.xpButtonSavePackage.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonSavePackage.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonSavePackage.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonSavePackage.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
      this.xpButtonSavePackage.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonSavePackage.Image")));
      this.xpButtonSavePackage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonSavePackage.ImageIndex = 2;
      this.xpButtonSavePackage.ImageList = this.imageListIcons;
      this.xpButtonSavePackage.Location = new System.Drawing.Point(744, 576);
      this.xpButtonSavePackage.Name = "xpButtonSavePackage";
      this.xpButtonSavePackage.Pressed = false;
      this.xpButtonSavePackage.Size = new System.Drawing.Size(104, 23);
      this.xpButtonSavePackage.TabIndex = 18;
      this.xpButtonSavePackage.Text = "Save Album";
      this.toolTips.SetToolTip(this.xpButtonSavePackage, "Save album to file");
      this.xpButtonSavePackage.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      this.xpButtonSavePackage.Click += new System.EventHandler(this.xpButtonSavePackage_Click);
      // 
      // tabControlPhotoFrame
      // 
      this.tabControlPhotoFrame.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabPagePhotoFrame,
            this.tabPageLayout});
      this.tabControlPhotoFrame.Location = new System.Drawing.Point(624, 8);
      this.tabControlPhotoFrame.Name = "tabControlPhotoFrame";
      this.tabControlPhotoFrame.SelectedIndex = 0;
      this.tabControlPhotoFrame.Size = new System.Drawing.Size(336, 488);
      this.tabControlPhotoFrame.TabIndex = 16;
      // 
      // tabPagePhotoFrame
      // 
      this.tabPagePhotoFrame.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBoxPhotoPackage,
            this.groupBox4,
            this.groupBoxPrintFormat,
            this.groupBox2});
      this.tabPagePhotoFrame.Location = new System.Drawing.Point(4, 22);
      this.tabPagePhotoFrame.Name = "tabPagePhotoFrame";
      this.tabPagePhotoFrame.Size = new System.Drawing.Size(328, 462);
      this.tabPagePhotoFrame.TabIndex = 0;
      this.tabPagePhotoFrame.Text = "Frame";
      // 
      // groupBoxPhotoPackage
      // 
      this.groupBoxPhotoPackage.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.numericUpDownPackageOffset,
            this.linkLabelPackageOffset,
            this.groupBoxPackagePreview,
            this.label8,
            this.comboBoxPhotoPackage,
            this.radioButtonLandscape,
            this.radioButtonPortrait});
      this.groupBoxPhotoPackage.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxPhotoPackage.Location = new System.Drawing.Point(8, 176);
      this.groupBoxPhotoPackage.Name = "groupBoxPhotoPackage";
      this.groupBoxPhotoPackage.Size = new System.Drawing.Size(304, 272);
      this.groupBoxPhotoPackage.TabIndex = 9;
      this.groupBoxPhotoPackage.TabStop = false;
      this.groupBoxPhotoPackage.Text = "Photo Package Format";
      // 
      // numericUpDownPackageOffset
      // 
      this.numericUpDownPackageOffset.DecimalPlaces = 1;
      this.numericUpDownPackageOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericUpDownPackageOffset.Location = new System.Drawing.Point(136, 56);
      this.numericUpDownPackageOffset.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
      this.numericUpDownPackageOffset.Name = "numericUpDownPackageOffset";
      this.numericUpDownPackageOffset.Size = new System.Drawing.Size(48, 20);
      this.numericUpDownPackageOffset.TabIndex = 14;
      this.numericUpDownPackageOffset.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
      this.numericUpDownPackageOffset.ValueChanged += new System.EventHandler(this.numericUpDownPackageOffset_ValueChanged);
      // 
      // linkLabelPackageOffset
      // 
      this.linkLabelPackageOffset.Location = new System.Drawing.Point(16, 56);
      this.linkLabelPackageOffset.Name = "linkLabelPackageOffset";
      this.linkLabelPackageOffset.Size = new System.Drawing.Size(112, 23);
      this.linkLabelPackageOffset.TabIndex = 13;
      this.linkLabelPackageOffset.TabStop = true;
      this.linkLabelPackageOffset.Text = "Photo Offset(inches):";
      this.linkLabelPackageOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBoxPackagePreview
      // 
      this.groupBoxPackagePreview.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panelPackage});
      this.groupBoxPackagePreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxPackagePreview.Location = new System.Drawing.Point(16, 120);
      this.groupBoxPackagePreview.Name = "groupBoxPackagePreview";
      this.groupBoxPackagePreview.Size = new System.Drawing.Size(272, 136);
      this.groupBoxPackagePreview.TabIndex = 5;
      this.groupBoxPackagePreview.TabStop = false;
      // 
      // panelPackage
      // 
      this.panelPackage.BackColor = System.Drawing.SystemColors.Control;
      this.panelPackage.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panelPackagePreview});
      this.panelPackage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelPackage.Location = new System.Drawing.Point(3, 16);
      this.panelPackage.Name = "panelPackage";
      this.panelPackage.Size = new System.Drawing.Size(266, 117);
      this.panelPackage.TabIndex = 5;
      // 
      // panelPackagePreview
      // 
      this.panelPackagePreview.BackColor = System.Drawing.Color.LightGray;
      this.panelPackagePreview.Location = new System.Drawing.Point(80, 24);
      this.panelPackagePreview.Name = "panelPackagePreview";
      this.panelPackagePreview.Size = new System.Drawing.Size(96, 88);
      this.panelPackagePreview.TabIndex = 4;
      this.panelPackagePreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPackagePreview_Paint);
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(16, 88);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(80, 23);
      this.label8.TabIndex = 3;
      this.label8.Text = "Page layeout:";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // comboBoxPhotoPackage
      // 
      this.comboBoxPhotoPackage.Location = new System.Drawing.Point(136, 88);
      this.comboBoxPhotoPackage.Name = "comboBoxPhotoPackage";
      this.comboBoxPhotoPackage.Size = new System.Drawing.Size(152, 21);
      this.comboBoxPhotoPackage.TabIndex = 0;
      this.comboBoxPhotoPackage.SelectedIndexChanged += new System.EventHandler(this.comboBoxPhotoPackage_SelectedIndexChanged);
      // 
      // radioButtonLandscape
      // 
      this.radioButtonLandscape.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButtonLandscape.Location = new System.Drawing.Point(128, 24);
      this.radioButtonLandscape.Name = "radioButtonLandscape";
      this.radioButtonLandscape.Size = new System.Drawing.Size(88, 24);
      this.radioButtonLandscape.TabIndex = 5;
      this.radioButtonLandscape.Text = "Landscape";
      this.radioButtonLandscape.Click += new System.EventHandler(this.radioButtonLandscape_Click);
      // 
      // radioButtonPortrait
      // 
      this.radioButtonPortrait.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButtonPortrait.Location = new System.Drawing.Point(24, 24);
      this.radioButtonPortrait.Name = "radioButtonPortrait";
      this.radioButtonPortrait.Size = new System.Drawing.Size(72, 24);
      this.radioButtonPortrait.TabIndex = 4;
      this.radioButtonPortrait.Text = "Portrait";
      this.radioButtonPortrait.Click += new System.EventHandler(this.radioButtonPortrait_Click);
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.linkLabelAddFrame,
            this.linkLabelBackground,
            this.radioButtonBackground,
            this.radioButtonAddFrame});
      this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBox4.Location = new System.Drawing.Point(8, 104);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new System.Drawing.Size(304, 64);
      this.groupBox4.TabIndex = 8;
      this.groupBox4.TabStop = false;
      this.groupBox4.Text = "Add Type";
      // 
      // linkLabelAddFrame
      // 
      this.linkLabelAddFrame.Location = new System.Drawing.Point(40, 24);
      this.linkLabelAddFrame.Name = "linkLabelAddFrame";
      this.linkLabelAddFrame.TabIndex = 9;
      this.linkLabelAddFrame.TabStop = true;
      this.linkLabelAddFrame.Text = "Add Photo Frame";
      this.linkLabelAddFrame.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkLabelAddFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFrame_LinkClicked);
      // 
      // linkLabelBackground
      // 
      this.linkLabelBackground.Location = new System.Drawing.Point(184, 24);
      this.linkLabelBackground.Name = "linkLabelBackground";
      this.linkLabelBackground.Size = new System.Drawing.Size(88, 23);
      this.linkLabelBackground.TabIndex = 8;
      this.linkLabelBackground.TabStop = true;
      this.linkLabelBackground.Text = "Add Background";
      this.linkLabelBackground.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkLabelBackground.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBackground_LinkClicked);
      // 
      // radioButtonBackground
      // 
      this.radioButtonBackground.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButtonBackground.Location = new System.Drawing.Point(168, 24);
      this.radioButtonBackground.Name = "radioButtonBackground";
      this.radioButtonBackground.Size = new System.Drawing.Size(16, 24);
      this.radioButtonBackground.TabIndex = 7;
      this.radioButtonBackground.CheckedChanged += new System.EventHandler(this.radioButtonBackground_CheckedChanged);
      // 
      // radioButtonAddFrame
      // 
      this.radioButtonAddFrame.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButtonAddFrame.Location = new System.Drawing.Point(24, 24);
      this.radioButtonAddFrame.Name = "radioButtonAddFrame";
      this.radioButtonAddFrame.Size = new System.Drawing.Size(16, 24);
      this.radioButtonAddFrame.TabIndex = 6;
      this.radioButtonAddFrame.CheckedChanged += new System.EventHandler(this.radioButtonAddFrame_CheckedChanged);
      // 
      // groupBoxPrintFormat
      // 
      this.groupBoxPrintFormat.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.linkLabelPrintSinglePhoto,
            this.linkLabelCropToMatch,
            this.checkBoxCropToMatch,
            this.checkBoxSinglePhoto,
            this.groupBox6});
      this.groupBoxPrintFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxPrintFormat.Location = new System.Drawing.Point(8, 224);
      this.groupBoxPrintFormat.Name = "groupBoxPrintFormat";
      this.groupBoxPrintFormat.Size = new System.Drawing.Size(304, 224);
      this.groupBoxPrintFormat.TabIndex = 7;
      this.groupBoxPrintFormat.TabStop = false;
      this.groupBoxPrintFormat.Text = "Print Format";
      // 
      // linkLabelPrintSinglePhoto
      // 
      this.linkLabelPrintSinglePhoto.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.linkLabelPrintSinglePhoto.Location = new System.Drawing.Point(32, 160);
      this.linkLabelPrintSinglePhoto.Name = "linkLabelPrintSinglePhoto";
      this.linkLabelPrintSinglePhoto.Size = new System.Drawing.Size(152, 23);
      this.linkLabelPrintSinglePhoto.TabIndex = 4;
      this.linkLabelPrintSinglePhoto.TabStop = true;
      this.linkLabelPrintSinglePhoto.Text = "Print Single Photo Per Page";
      this.linkLabelPrintSinglePhoto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // linkLabelCropToMatch
      // 
      this.linkLabelCropToMatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.linkLabelCropToMatch.Location = new System.Drawing.Point(32, 192);
      this.linkLabelCropToMatch.Name = "linkLabelCropToMatch";
      this.linkLabelCropToMatch.TabIndex = 3;
      this.linkLabelCropToMatch.TabStop = true;
      this.linkLabelCropToMatch.Text = "Crop to Match";
      this.linkLabelCropToMatch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // checkBoxCropToMatch
      // 
      this.checkBoxCropToMatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.checkBoxCropToMatch.Location = new System.Drawing.Point(8, 192);
      this.checkBoxCropToMatch.Name = "checkBoxCropToMatch";
      this.checkBoxCropToMatch.Size = new System.Drawing.Size(16, 24);
      this.checkBoxCropToMatch.TabIndex = 2;
      // 
      // checkBoxSinglePhoto
      // 
      this.checkBoxSinglePhoto.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.checkBoxSinglePhoto.Location = new System.Drawing.Point(8, 160);
      this.checkBoxSinglePhoto.Name = "checkBoxSinglePhoto";
      this.checkBoxSinglePhoto.Size = new System.Drawing.Size(24, 24);
      this.checkBoxSinglePhoto.TabIndex = 1;
      // 
      // groupBox6
      // 
      this.groupBox6.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.radioButton5x7,
            this.radioButton4x6,
            this.radioButton3_5x5,
            this.radioButtonCustomeSize,
            this.radioButtonFitOnPage,
            this.radioButton8x10,
            this.radioButton2_1x2_8});
      this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBox6.Location = new System.Drawing.Point(8, 24);
      this.groupBox6.Name = "groupBox6";
      this.groupBox6.Size = new System.Drawing.Size(288, 128);
      this.groupBox6.TabIndex = 0;
      this.groupBox6.TabStop = false;
      this.groupBox6.Text = "Print Sizes";
      // 
      // radioButton5x7
      // 
      this.radioButton5x7.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButton5x7.Location = new System.Drawing.Point(160, 16);
      this.radioButton5x7.Name = "radioButton5x7";
      this.radioButton5x7.Size = new System.Drawing.Size(80, 24);
      this.radioButton5x7.TabIndex = 6;
      this.radioButton5x7.Text = "&5\' x 7\'";
      // 
      // radioButton4x6
      // 
      this.radioButton4x6.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButton4x6.Location = new System.Drawing.Point(24, 94);
      this.radioButton4x6.Name = "radioButton4x6";
      this.radioButton4x6.Size = new System.Drawing.Size(80, 24);
      this.radioButton4x6.TabIndex = 5;
      this.radioButton4x6.Text = "&4\' x 6\'";
      // 
      // radioButton3_5x5
      // 
      this.radioButton3_5x5.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButton3_5x5.Location = new System.Drawing.Point(24, 68);
      this.radioButton3_5x5.Name = "radioButton3_5x5";
      this.radioButton3_5x5.Size = new System.Drawing.Size(80, 24);
      this.radioButton3_5x5.TabIndex = 4;
      this.radioButton3_5x5.Text = "&3.5\' x 5\'";
      // 
      // radioButtonCustomeSize
      // 
      this.radioButtonCustomeSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButtonCustomeSize.Location = new System.Drawing.Point(160, 68);
      this.radioButtonCustomeSize.Name = "radioButtonCustomeSize";
      this.radioButtonCustomeSize.TabIndex = 3;
      this.radioButtonCustomeSize.Text = "&Custome Size";
      // 
      // radioButtonFitOnPage
      // 
      this.radioButtonFitOnPage.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButtonFitOnPage.Location = new System.Drawing.Point(24, 16);
      this.radioButtonFitOnPage.Name = "radioButtonFitOnPage";
      this.radioButtonFitOnPage.Size = new System.Drawing.Size(96, 24);
      this.radioButtonFitOnPage.TabIndex = 2;
      this.radioButtonFitOnPage.Text = "&Best Fit";
      // 
      // radioButton8x10
      // 
      this.radioButton8x10.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButton8x10.Location = new System.Drawing.Point(160, 42);
      this.radioButton8x10.Name = "radioButton8x10";
      this.radioButton8x10.Size = new System.Drawing.Size(80, 24);
      this.radioButton8x10.TabIndex = 1;
      this.radioButton8x10.Text = "&8\' x 10\'";
      // 
      // radioButton2_1x2_8
      // 
      this.radioButton2_1x2_8.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButton2_1x2_8.Location = new System.Drawing.Point(24, 42);
      this.radioButton2_1x2_8.Name = "radioButton2_1x2_8";
      this.radioButton2_1x2_8.Size = new System.Drawing.Size(80, 24);
      this.radioButton2_1x2_8.TabIndex = 0;
      this.radioButton2_1x2_8.Text = "&2.1\' x 2.8\'";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pictureBoxImage,
            this.xpButtonOpenFile,
            this.labelFileName});
      this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBox2.Location = new System.Drawing.Point(8, 8);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(304, 88);
      this.groupBox2.TabIndex = 2;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Select Image";
      // 
      // pictureBoxImage
      // 
      this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.pictureBoxImage.Location = new System.Drawing.Point(216, 16);
      this.pictureBoxImage.Name = "pictureBoxImage";
      this.pictureBoxImage.Size = new System.Drawing.Size(64, 64);
      this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBoxImage.TabIndex = 10;
      this.pictureBoxImage.TabStop = false;
      // 
      // xpButtonOpenFile
      // 
      this.xpButtonOpenFile.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonOpenFile.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonOpenFile.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonOpenFile.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
      this.xpButtonOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonOpenFile.Image")));
      this.xpButtonOpenFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonOpenFile.ImageIndex = 0;
      this.xpButtonOpenFile.ImageList = this.imageListIcons;
      this.xpButtonOpenFile.Location = new System.Drawing.Point(16, 24);
      this.xpButtonOpenFile.Name = "xpButtonOpenFile";
      this.xpButtonOpenFile.Pressed = false;
      this.xpButtonOpenFile.Size = new System.Drawing.Size(80, 23);
      this.xpButtonOpenFile.TabIndex = 9;
      this.xpButtonOpenFile.Text = "Open...";
      this.toolTips.SetToolTip(this.xpButtonOpenFile, "Open image");
      this.xpButtonOpenFile.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      this.xpButtonOpenFile.Click += new System.EventHandler(this.xpButtonOpenFile_Click);
      // 
      // labelFileName
      // 
      this.labelFileName.Location = new System.Drawing.Point(16, 56);
      this.labelFileName.Name = "labelFileName";
      this.labelFileName.Size = new System.Drawing.Size(176, 23);
      this.labelFileName.TabIndex = 2;
      this.labelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tabPageLayout
      // 
      this.tabPageLayout.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBoxPackagePrintSettings,
            this.groupBoxPaperSize,
            this.groupBoxMargins});
      this.tabPageLayout.Location = new System.Drawing.Point(4, 22);
      this.tabPageLayout.Name = "tabPageLayout";
      this.tabPageLayout.Size = new System.Drawing.Size(328, 462);
      this.tabPageLayout.TabIndex = 1;
      this.tabPageLayout.Text = "Layerout";
      this.tabPageLayout.Visible = false;
      // 
      // groupBoxPackagePrintSettings
      // 
      this.groupBoxPackagePrintSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.linkLabelPackageCropToFit,
            this.checkBoxPackagePrintCrop});
      this.groupBoxPackagePrintSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxPackagePrintSettings.Location = new System.Drawing.Point(8, 272);
      this.groupBoxPackagePrintSettings.Name = "groupBoxPackagePrintSettings";
      this.groupBoxPackagePrintSettings.Size = new System.Drawing.Size(304, 104);
      this.groupBoxPackagePrintSettings.TabIndex = 2;
      this.groupBoxPackagePrintSettings.TabStop = false;
      this.groupBoxPackagePrintSettings.Text = "Package Settings";
      // 
      // linkLabelPackageCropToFit
      // 
      this.linkLabelPackageCropToFit.Location = new System.Drawing.Point(48, 24);
      this.linkLabelPackageCropToFit.Name = "linkLabelPackageCropToFit";
      this.linkLabelPackageCropToFit.TabIndex = 1;
      this.linkLabelPackageCropToFit.TabStop = true;
      this.linkLabelPackageCropToFit.Text = "Crop Photo To Fit";
      this.linkLabelPackageCropToFit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkLabelPackageCropToFit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPackageCropToFit_LinkClicked);
      // 
      // checkBoxPackagePrintCrop
      // 
      this.checkBoxPackagePrintCrop.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.checkBoxPackagePrintCrop.Location = new System.Drawing.Point(24, 24);
      this.checkBoxPackagePrintCrop.Name = "checkBoxPackagePrintCrop";
      this.checkBoxPackagePrintCrop.Size = new System.Drawing.Size(16, 24);
      this.checkBoxPackagePrintCrop.TabIndex = 0;
      this.checkBoxPackagePrintCrop.CheckedChanged += new System.EventHandler(this.checkBoxPackagePrintCrop_CheckedChanged);
      // 
      // groupBoxPaperSize
      // 
      this.groupBoxPaperSize.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.comboBoxPaperSize});
      this.groupBoxPaperSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxPaperSize.Location = new System.Drawing.Point(8, 160);
      this.groupBoxPaperSize.Name = "groupBoxPaperSize";
      this.groupBoxPaperSize.Size = new System.Drawing.Size(304, 88);
      this.groupBoxPaperSize.TabIndex = 1;
      this.groupBoxPaperSize.TabStop = false;
      this.groupBoxPaperSize.Text = "Photo Size";
      // 
      // comboBoxPaperSize
      // 
      this.comboBoxPaperSize.Location = new System.Drawing.Point(32, 40);
      this.comboBoxPaperSize.Name = "comboBoxPaperSize";
      this.comboBoxPaperSize.Size = new System.Drawing.Size(216, 21);
      this.comboBoxPaperSize.TabIndex = 0;
      // 
      // groupBoxMargins
      // 
      this.groupBoxMargins.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.xpButtonRemove,
            this.radioButtonDeselect,
            this.radioButtonSelect,
            this.linkLabelKeepAspectRatio,
            this.checkBoxKeepAspectRatio});
      this.groupBoxMargins.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxMargins.Location = new System.Drawing.Point(8, 16);
      this.groupBoxMargins.Name = "groupBoxMargins";
      this.groupBoxMargins.Size = new System.Drawing.Size(304, 128);
      this.groupBoxMargins.TabIndex = 0;
      this.groupBoxMargins.TabStop = false;
      this.groupBoxMargins.Text = "Resize";
      // 
      // xpButtonRemove
      // 
      this.xpButtonRemove.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonRemove.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonRemove.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonRemove.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
      this.xpButtonRemove.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonRemove.Image")));
      this.xpButtonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonRemove.ImageIndex = 7;
      this.xpButtonRemove.ImageList = this.imageListIcons;
      this.xpButtonRemove.Location = new System.Drawing.Point(128, 56);
      this.xpButtonRemove.Name = "xpButtonRemove";
      this.xpButtonRemove.Pressed = false;
      this.xpButtonRemove.TabIndex = 4;
      this.xpButtonRemove.Text = "Remove";
      this.xpButtonRemove.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      this.xpButtonRemove.Click += new System.EventHandler(this.xpButtonRemove_Click);
      // 
      // radioButtonDeselect
      // 
      this.radioButtonDeselect.Location = new System.Drawing.Point(16, 88);
      this.radioButtonDeselect.Name = "radioButtonDeselect";
      this.radioButtonDeselect.TabIndex = 3;
      this.radioButtonDeselect.Text = "Deselect";
      this.radioButtonDeselect.Click += new System.EventHandler(this.radioButtonDeselect_Click);
      // 
      // radioButtonSelect
      // 
      this.radioButtonSelect.Location = new System.Drawing.Point(16, 56);
      this.radioButtonSelect.Name = "radioButtonSelect";
      this.radioButtonSelect.TabIndex = 2;
      this.radioButtonSelect.Text = "Select";
      this.radioButtonSelect.Click += new System.EventHandler(this.radioButtonSelect_Click);
      // 
      // linkLabelKeepAspectRatio
      // 
      this.linkLabelKeepAspectRatio.Location = new System.Drawing.Point(32, 24);
      this.linkLabelKeepAspectRatio.Name = "linkLabelKeepAspectRatio";
      this.linkLabelKeepAspectRatio.Size = new System.Drawing.Size(208, 24);
      this.linkLabelKeepAspectRatio.TabIndex = 1;
      this.linkLabelKeepAspectRatio.TabStop = true;
      this.linkLabelKeepAspectRatio.Text = "Keep aspect ratio while resizing";
      this.linkLabelKeepAspectRatio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkLabelKeepAspectRatio.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBorderless_LinkClicked);
      // 
      // checkBoxKeepAspectRatio
      // 
      this.checkBoxKeepAspectRatio.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.checkBoxKeepAspectRatio.Location = new System.Drawing.Point(16, 24);
      this.checkBoxKeepAspectRatio.Name = "checkBoxKeepAspectRatio";
      this.checkBoxKeepAspectRatio.Size = new System.Drawing.Size(16, 24);
      this.checkBoxKeepAspectRatio.TabIndex = 0;
      this.checkBoxKeepAspectRatio.CheckedChanged += new System.EventHandler(this.checkBoxKeepAspectRatio_CheckedChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.photoPreview});
      this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBox1.Location = new System.Drawing.Point(8, 8);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(104, 488);
      this.groupBox1.TabIndex = 14;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Photos";
      // 
      // photoPreview
      // 
      this.photoPreview.Album = null;
      this.photoPreview.BackColor = System.Drawing.Color.Silver;
      this.photoPreview.ControlPressed = false;
      this.photoPreview.CurrentIndex = 0;
      this.photoPreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.photoPreview.Document = null;
      this.photoPreview.FitToPage = false;
      this.photoPreview.ForeColor = System.Drawing.SystemColors.ControlText;
      this.photoPreview.Location = new System.Drawing.Point(3, 16);
      this.photoPreview.Name = "photoPreview";
      this.photoPreview.PreviewSize = 75;
      this.photoPreview.ShiftPressed = false;
      this.photoPreview.Size = new System.Drawing.Size(98, 469);
      this.photoPreview.TabIndex = 1;
      this.photoPreview.UsePreview = false;
      this.photoPreview.AfterMouseDown += new System.Windows.Forms.MouseEventHandler(this.photoPreview_AfterMouseDown);
      // 
      // xpButtonAddFrame
      // 
      this.xpButtonAddFrame.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonAddFrame.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonAddFrame.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonAddFrame.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
      this.xpButtonAddFrame.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonAddFrame.Image")));
      this.xpButtonAddFrame.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonAddFrame.ImageIndex = 0;
      this.xpButtonAddFrame.ImageList = this.imageListIcons;
      this.xpButtonAddFrame.Location = new System.Drawing.Point(632, 528);
      this.xpButtonAddFrame.Name = "xpButtonAddFrame";
      this.xpButtonAddFrame.Pressed = false;
      this.xpButtonAddFrame.Size = new System.Drawing.Size(104, 23);
      this.xpButtonAddFrame.TabIndex = 17;
      this.xpButtonAddFrame.Text = "Add Frame";
      this.toolTips.SetToolTip(this.xpButtonAddFrame, "Add Frame/Background");
      this.xpButtonAddFrame.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      this.xpButtonAddFrame.Click += new System.EventHandler(this.xpButtonAddFrame_Click);
      // 
      // xpButtonForward
      // 
      this.xpButtonForward.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonForward.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonForward.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonForward.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
      this.xpButtonForward.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonForward.Image")));
      this.xpButtonForward.ImageIndex = 4;
      this.xpButtonForward.ImageList = this.imageListIcons;
      this.xpButtonForward.Location = new System.Drawing.Point(392, 528);
      this.xpButtonForward.Name = "xpButtonForward";
      this.xpButtonForward.Pressed = false;
      this.xpButtonForward.Size = new System.Drawing.Size(24, 24);
      this.xpButtonForward.TabIndex = 21;
      this.xpButtonForward.Text = "xpButton2";
      this.toolTips.SetToolTip(this.xpButtonForward, "Next page");
      this.xpButtonForward.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      this.xpButtonForward.Click += new System.EventHandler(this.xpButtonForward_Click);
      // 
      // xpButtonBackward
      // 
      this.xpButtonBackward.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonBackward.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonBackward.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonBackward.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
      this.xpButtonBackward.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonBackward.Image")));
      this.xpButtonBackward.ImageIndex = 3;
      this.xpButtonBackward.ImageList = this.imageListIcons;
      this.xpButtonBackward.Location = new System.Drawing.Point(256, 528);
      this.xpButtonBackward.Name = "xpButtonBackward";
      this.xpButtonBackward.Pressed = false;
      this.xpButtonBackward.Size = new System.Drawing.Size(24, 24);
      this.xpButtonBackward.TabIndex = 20;
      this.toolTips.SetToolTip(this.xpButtonBackward, "Previous page");
      this.xpButtonBackward.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      this.xpButtonBackward.Click += new System.EventHandler(this.xpButtonBackward_Click);
      // 
      // groupBoxPreview
      // 
      this.groupBoxPreview.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panelPreview});
      this.groupBoxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxPreview.Location = new System.Drawing.Point(128, 8);
      this.groupBoxPreview.Name = "groupBoxPreview";
      this.groupBoxPreview.Size = new System.Drawing.Size(472, 488);
      this.groupBoxPreview.TabIndex = 15;
      this.groupBoxPreview.TabStop = false;
      this.groupBoxPreview.Text = "Preview";
      // 
      // panelPreview
      // 
      this.panelPreview.BackColor = System.Drawing.Color.WhiteSmoke;
      this.panelPreview.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.photoViewerPreview});
      this.panelPreview.Location = new System.Drawing.Point(24, 24);
      this.panelPreview.Name = "panelPreview";
      this.panelPreview.Size = new System.Drawing.Size(424, 448);
      this.panelPreview.TabIndex = 0;
      // 
      // photoViewerPreview
      // 
      this.photoViewerPreview.AllowDrop = true;
      this.photoViewerPreview.AspectRatio = 1F;
      this.photoViewerPreview.AutoScroll = true;
      this.photoViewerPreview.CloneSize = new System.Drawing.SizeF(45F, 45F);
      this.photoViewerPreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.photoViewerPreview.DrawingTool = BrileTor.GraphicTools.DrawingTool.Pointer;
      this.photoViewerPreview.KeepAspectRatio = false;
      this.photoViewerPreview.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.DRAW;
      this.photoViewerPreview.mParent = this.panelPreview;
      this.photoViewerPreview.Name = "photoViewerPreview";
      this.photoViewerPreview.ObjectSelected = false;
      this.photoViewerPreview.Page = null;
      this.photoViewerPreview.Rotation = 0F;
      this.photoViewerPreview.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.photoViewerPreview.ShowGrid = false;
      this.photoViewerPreview.Size = new System.Drawing.Size(424, 448);
      this.photoViewerPreview.TabIndex = 1;
      this.photoViewerPreview.ZoomFactor = 1F;
      this.photoViewerPreview.DragEnter += new System.Windows.Forms.DragEventHandler(this.photoViewerPreview_DragEnter);
      this.photoViewerPreview.DragDrop += new System.Windows.Forms.DragEventHandler(this.photoViewerPreview_DragDrop);
      this.photoViewerPreview.DragOver += new System.Windows.Forms.DragEventHandler(this.photoViewerPreview_DragOver);
      // 
      // xpButtonCancel
      // 
      this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
      this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.xpButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonCancel.Image")));
      this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonCancel.ImageIndex = 1;
      this.xpButtonCancel.ImageList = this.imageListIcons;
      this.xpButtonCancel.Location = new System.Drawing.Point(872, 576);
      this.xpButtonCancel.Name = "xpButtonCancel";
      this.xpButtonCancel.Pressed = false;
      this.xpButtonCancel.Size = new System.Drawing.Size(88, 23);
      this.xpButtonCancel.TabIndex = 19;
      this.xpButtonCancel.Text = "Cancel";
      this.toolTips.SetToolTip(this.xpButtonCancel, "Close the dialog");
      this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      // 
      // saveFileDialogPhoto
      // 
      this.saveFileDialogPhoto.FileName = "doc1";
      this.saveFileDialogPhoto.Title = "Save Photo Packages";
      // 
      // xpButtonAddPackage
      // 
      this.xpButtonAddPackage.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonAddPackage.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonAddPackage.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonAddPackage.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
      this.xpButtonAddPackage.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonAddPackage.Image")));
      this.xpButtonAddPackage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonAddPackage.ImageIndex = 5;
      this.xpButtonAddPackage.ImageList = this.imageListIcons;
      this.xpButtonAddPackage.Location = new System.Drawing.Point(632, 576);
      this.xpButtonAddPackage.Name = "xpButtonAddPackage";
      this.xpButtonAddPackage.Pressed = false;
      this.xpButtonAddPackage.Size = new System.Drawing.Size(104, 23);
      this.xpButtonAddPackage.TabIndex = 23;
      this.xpButtonAddPackage.Text = "Add Album";
      this.toolTips.SetToolTip(this.xpButtonAddPackage, "Add to album");
      this.xpButtonAddPackage.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      this.xpButtonAddPackage.Click += new System.EventHandler(this.xpButtonAddPackage_Click);
      // 
      // xpButtonPrintAlbum
      // 
      this.xpButtonPrintAlbum.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonPrintAlbum.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonPrintAlbum.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonPrintAlbum.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
      this.xpButtonPrintAlbum.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonPrintAlbum.Image")));
      this.xpButtonPrintAlbum.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonPrintAlbum.ImageIndex = 6;
      this.xpButtonPrintAlbum.ImageList = this.imageListIcons;
      this.xpButtonPrintAlbum.Location = new System.Drawing.Point(744, 528);
      this.xpButtonPrintAlbum.Name = "xpButtonPrintAlbum";
      this.xpButtonPrintAlbum.Pressed = false;
      this.xpButtonPrintAlbum.Size = new System.Drawing.Size(104, 23);
      this.xpButtonPrintAlbum.TabIndex = 24;
      this.xpButtonPrintAlbum.Text = "Print Album";
      this.toolTips.SetToolTip(this.xpButtonPrintAlbum, "Print out album");
      this.xpButtonPrintAlbum.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      this.xpButtonPrintAlbum.Click += new System.EventHandler(this.xpButtonPrintAlbum_Click);
      // 
      // PhotoFrameForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(970, 632);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.xpButtonPrintAlbum,
            this.xpButtonAddPackage,
            this.xpButtonAddFrame,
            this.xpButtonForward,
            this.xpButtonBackward,
            this.groupBoxPreview,
            this.xpButtonCancel,
            this.labelPageCountStatus,
            this.xpButtonSavePackage,
            this.tabControlPhotoFrame,
            this.groupBox1});
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = "PhotoFrameForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Photo Frame";
      this.Closed += new System.EventHandler(this.PhotoFrameForm_Closed);
      this.tabControlPhotoFrame.ResumeLayout(false);
      this.tabPagePhotoFrame.ResumeLayout(false);
      this.groupBoxPhotoPackage.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackageOffset)).EndInit();
      this.groupBoxPackagePreview.ResumeLayout(false);
      this.panelPackage.ResumeLayout(false);
      this.groupBox4.ResumeLayout(false);
      this.groupBoxPrintFormat.ResumeLayout(false);
      this.groupBox6.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.tabPageLayout.ResumeLayout(false);
      this.groupBoxPackagePrintSettings.ResumeLayout(false);
      this.groupBoxPaperSize.ResumeLayout(false);
      this.groupBoxMargins.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBoxPreview.ResumeLayout(false);
      this.panelPreview.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  } // PhotoFrameForm
}
