/*
 * Creates and lays out the calendar print dialog's controls, then connects their events to the
 * form's handlers.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoBrowser;
#endregion

namespace BrileTor.PhotoDialog
{
    public partial class PrintCalendarForm : Form
    {
        /// <summary>
        /// The margin boxes start at 0.5 and step by 0.1, because 65536 in a decimal's flag bits
        /// sets one decimal place.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintCalendarForm));
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.xpButtonBackward = new BrileTor.ExtendedInterface.XPButton();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.xpButtonPrint = new BrileTor.ExtendedInterface.XPButton();
            this.labelPageCountStatus = new System.Windows.Forms.Label();
            this.tabControlPrintDialog = new System.Windows.Forms.TabControl();
            this.tabPagePrinter = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.linkLabelIndividualPhoto = new System.Windows.Forms.LinkLabel();
            this.linkLabelPhotoPackage = new System.Windows.Forms.LinkLabel();
            this.radioButtonSeparatePaper = new System.Windows.Forms.RadioButton();
            this.radioButtonSamePaper = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxPaperSize = new System.Windows.Forms.ComboBox();
            this.xpButtonPrinter = new BrileTor.ExtendedInterface.XPButton();
            this.radioButtonLandscape = new System.Windows.Forms.RadioButton();
            this.radioButtonPortrait = new System.Windows.Forms.RadioButton();
            this.comboBoxPrinter = new System.Windows.Forms.ComboBox();
            this.groupBoxPrintFormat = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.radioButton8x10 = new System.Windows.Forms.RadioButton();
            this.radioButton4x6borderless = new System.Windows.Forms.RadioButton();
            this.radioButtonFitOnPage = new System.Windows.Forms.RadioButton();
            this.radioButton8x10Broderless = new System.Windows.Forms.RadioButton();
            this.radioButton4_6 = new System.Windows.Forms.RadioButton();
            this.tabPageLayout = new System.Windows.Forms.TabPage();
            this.groupBoxPaperSize = new System.Windows.Forms.GroupBox();
            this.comboBoxResolutions = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.nudCopies = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxMargins = new System.Windows.Forms.GroupBox();
            this.numericUpDownTop = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBottom = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRight = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownLeft = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.photoPreview = new BrileTor.PhotoBrowser.PhotoAlbumBrowser();
            this.xpButtonPageSetup = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonForward = new BrileTor.ExtendedInterface.XPButton();
            this.groupBoxPreview.SuspendLayout();
            this.tabControlPrintDialog.SuspendLayout();
            this.tabPagePrinter.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxPrintFormat.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPageLayout.SuspendLayout();
            this.groupBoxPaperSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopies)).BeginInit();
            this.groupBoxMargins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // xpButtonBackward
            // 
            this.xpButtonBackward.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonBackward.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonBackward.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonBackward.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonBackward.ImageIndex = 3;
            this.xpButtonBackward.ImageList = this.imageListIcons;
            this.xpButtonBackward.Location = new System.Drawing.Point(264, 520);
            this.xpButtonBackward.Name = "xpButtonBackward";
            this.xpButtonBackward.Pressed = false;
            this.xpButtonBackward.Size = new System.Drawing.Size(24, 24);
            this.xpButtonBackward.TabIndex = 20;
            this.xpButtonBackward.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonBackward.Click += new System.EventHandler(this.xpButtonBackward_Click);
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.Controls.Add(this.panelPreview);
            this.groupBoxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPreview.Location = new System.Drawing.Point(136, 16);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(472, 488);
            this.groupBoxPreview.TabIndex = 15;
            this.groupBoxPreview.TabStop = false;
            this.groupBoxPreview.Text = "Preview";
            // 
            // panelPreview
            // 
            this.panelPreview.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelPreview.Location = new System.Drawing.Point(24, 24);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(424, 448);
            this.panelPreview.TabIndex = 0;
            this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
            // 
            // xpButtonPrint
            // 
            this.xpButtonPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonPrint.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonPrint.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonPrint.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.xpButtonPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonPrint.ImageIndex = 0;
            this.xpButtonPrint.ImageList = this.imageListIcons;
            this.xpButtonPrint.Location = new System.Drawing.Point(632, 520);
            this.xpButtonPrint.Name = "xpButtonPrint";
            this.xpButtonPrint.Pressed = false;
            this.xpButtonPrint.Size = new System.Drawing.Size(88, 23);
            this.xpButtonPrint.TabIndex = 17;
            this.xpButtonPrint.Text = "Print";
            this.xpButtonPrint.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonPrint.Click += new System.EventHandler(this.xpButtonPrint_Click);
            // 
            // labelPageCountStatus
            // 
            this.labelPageCountStatus.Location = new System.Drawing.Point(304, 520);
            this.labelPageCountStatus.Name = "labelPageCountStatus";
            this.labelPageCountStatus.Size = new System.Drawing.Size(80, 23);
            this.labelPageCountStatus.TabIndex = 22;
            this.labelPageCountStatus.Text = "Page 2 of 20";
            this.labelPageCountStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControlPrintDialog
            // 
            this.tabControlPrintDialog.Controls.Add(this.tabPagePrinter);
            this.tabControlPrintDialog.Controls.Add(this.tabPageLayout);
            this.tabControlPrintDialog.Location = new System.Drawing.Point(632, 16);
            this.tabControlPrintDialog.Name = "tabControlPrintDialog";
            this.tabControlPrintDialog.SelectedIndex = 0;
            this.tabControlPrintDialog.Size = new System.Drawing.Size(336, 488);
            this.tabControlPrintDialog.TabIndex = 16;
            // 
            // tabPagePrinter
            // 
            this.tabPagePrinter.Controls.Add(this.groupBox4);
            this.tabPagePrinter.Controls.Add(this.groupBox2);
            this.tabPagePrinter.Controls.Add(this.groupBoxPrintFormat);
            this.tabPagePrinter.Location = new System.Drawing.Point(4, 22);
            this.tabPagePrinter.Name = "tabPagePrinter";
            this.tabPagePrinter.Size = new System.Drawing.Size(328, 462);
            this.tabPagePrinter.TabIndex = 0;
            this.tabPagePrinter.Text = "Printer";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.linkLabelIndividualPhoto);
            this.groupBox4.Controls.Add(this.linkLabelPhotoPackage);
            this.groupBox4.Controls.Add(this.radioButtonSeparatePaper);
            this.groupBox4.Controls.Add(this.radioButtonSamePaper);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(8, 144);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(304, 64);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Print Type";
            // 
            // linkLabelIndividualPhoto
            // 
            this.linkLabelIndividualPhoto.Location = new System.Drawing.Point(40, 24);
            this.linkLabelIndividualPhoto.Name = "linkLabelIndividualPhoto";
            this.linkLabelIndividualPhoto.TabIndex = 9;
            this.linkLabelIndividualPhoto.TabStop = true;
            this.linkLabelIndividualPhoto.Text = "On Same Paper";
            this.linkLabelIndividualPhoto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabelPhotoPackage
            // 
            this.linkLabelPhotoPackage.Location = new System.Drawing.Point(184, 24);
            this.linkLabelPhotoPackage.Name = "linkLabelPhotoPackage";
            this.linkLabelPhotoPackage.Size = new System.Drawing.Size(104, 23);
            this.linkLabelPhotoPackage.TabIndex = 8;
            this.linkLabelPhotoPackage.TabStop = true;
            this.linkLabelPhotoPackage.Text = "On Separate Paper";
            this.linkLabelPhotoPackage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButtonSeparatePaper
            // 
            this.radioButtonSeparatePaper.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonSeparatePaper.Location = new System.Drawing.Point(168, 24);
            this.radioButtonSeparatePaper.Name = "radioButtonSeparatePaper";
            this.radioButtonSeparatePaper.Size = new System.Drawing.Size(16, 24);
            this.radioButtonSeparatePaper.TabIndex = 7;
            this.radioButtonSeparatePaper.Click += new System.EventHandler(this.radioButtonPhotoPackage_Click);
            // 
            // radioButtonSamePaper
            // 
            this.radioButtonSamePaper.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonSamePaper.Location = new System.Drawing.Point(24, 24);
            this.radioButtonSamePaper.Name = "radioButtonSamePaper";
            this.radioButtonSamePaper.Size = new System.Drawing.Size(16, 24);
            this.radioButtonSamePaper.TabIndex = 6;
            this.radioButtonSamePaper.Click += new System.EventHandler(this.radioButtonIndividualPhoto_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.comboBoxPaperSize);
            this.groupBox2.Controls.Add(this.xpButtonPrinter);
            this.groupBox2.Controls.Add(this.radioButtonLandscape);
            this.groupBox2.Controls.Add(this.radioButtonPortrait);
            this.groupBox2.Controls.Add(this.comboBoxPrinter);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(304, 128);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Select Printer";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 23);
            this.label2.TabIndex = 11;
            this.label2.Text = "Paper Size:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxPaperSize
            // 
            this.comboBoxPaperSize.Location = new System.Drawing.Point(100, 64);
            this.comboBoxPaperSize.Name = "comboBoxPaperSize";
            this.comboBoxPaperSize.Size = new System.Drawing.Size(196, 21);
            this.comboBoxPaperSize.TabIndex = 10;
            this.comboBoxPaperSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxPaperSize_SelectedIndexChanged);
            // 
            // xpButtonPrinter
            // 
            this.xpButtonPrinter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonPrinter.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonPrinter.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonPrinter.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonPrinter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonPrinter.ImageIndex = 0;
            this.xpButtonPrinter.ImageList = this.imageListIcons;
            this.xpButtonPrinter.Location = new System.Drawing.Point(216, 24);
            this.xpButtonPrinter.Name = "xpButtonPrinter";
            this.xpButtonPrinter.Pressed = false;
            this.xpButtonPrinter.Size = new System.Drawing.Size(80, 23);
            this.xpButtonPrinter.TabIndex = 9;
            this.xpButtonPrinter.Text = "Printer...";
            this.xpButtonPrinter.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonPrinter.Click += new System.EventHandler(this.buttonPrinter_Click);
            // 
            // radioButtonLandscape
            // 
            this.radioButtonLandscape.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonLandscape.Location = new System.Drawing.Point(168, 96);
            this.radioButtonLandscape.Name = "radioButtonLandscape";
            this.radioButtonLandscape.Size = new System.Drawing.Size(88, 24);
            this.radioButtonLandscape.TabIndex = 5;
            this.radioButtonLandscape.Text = "Landscape";
            this.radioButtonLandscape.Click += new System.EventHandler(this.radioButtonLandscape_Click);
            // 
            // radioButtonPortrait
            // 
            this.radioButtonPortrait.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonPortrait.Location = new System.Drawing.Point(24, 96);
            this.radioButtonPortrait.Name = "radioButtonPortrait";
            this.radioButtonPortrait.Size = new System.Drawing.Size(72, 24);
            this.radioButtonPortrait.TabIndex = 4;
            this.radioButtonPortrait.Text = "Portrait";
            this.radioButtonPortrait.Click += new System.EventHandler(this.radioButtonPortrait_Click);
            // 
            // comboBoxPrinter
            // 
            this.comboBoxPrinter.Location = new System.Drawing.Point(16, 24);
            this.comboBoxPrinter.Name = "comboBoxPrinter";
            this.comboBoxPrinter.Size = new System.Drawing.Size(192, 21);
            this.comboBoxPrinter.TabIndex = 0;
            this.comboBoxPrinter.SelectedIndexChanged += new System.EventHandler(this.comboBoxPrinter_SelectedIndexChanged);
            // 
            // groupBoxPrintFormat
            // 
            this.groupBoxPrintFormat.Controls.Add(this.groupBox6);
            this.groupBoxPrintFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPrintFormat.Location = new System.Drawing.Point(8, 224);
            this.groupBoxPrintFormat.Name = "groupBoxPrintFormat";
            this.groupBoxPrintFormat.Size = new System.Drawing.Size(304, 224);
            this.groupBoxPrintFormat.TabIndex = 7;
            this.groupBoxPrintFormat.TabStop = false;
            this.groupBoxPrintFormat.Text = "Print Format";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.radioButton8x10);
            this.groupBox6.Controls.Add(this.radioButton4x6borderless);
            this.groupBox6.Controls.Add(this.radioButtonFitOnPage);
            this.groupBox6.Controls.Add(this.radioButton8x10Broderless);
            this.groupBox6.Controls.Add(this.radioButton4_6);
            this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox6.Location = new System.Drawing.Point(8, 24);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(288, 160);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Print Sizes";
            // 
            // radioButton8x10
            // 
            this.radioButton8x10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton8x10.Location = new System.Drawing.Point(24, 100);
            this.radioButton8x10.Name = "radioButton8x10";
            this.radioButton8x10.Size = new System.Drawing.Size(160, 24);
            this.radioButton8x10.TabIndex = 5;
            this.radioButton8x10.Text = "&Print On 8.5\' x 11\' Paper";
            this.radioButton8x10.Click += new System.EventHandler(this.radioButton8x10_Click);
            // 
            // radioButton4x6borderless
            // 
            this.radioButton4x6borderless.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton4x6borderless.Location = new System.Drawing.Point(24, 72);
            this.radioButton4x6borderless.Name = "radioButton4x6borderless";
            this.radioButton4x6borderless.Size = new System.Drawing.Size(184, 24);
            this.radioButton4x6borderless.TabIndex = 4;
            this.radioButton4x6borderless.Text = "&Print Borderless On 4\'x6\' Paper";
            this.radioButton4x6borderless.Click += new System.EventHandler(this.radioButton4x6borderless_Click);
            // 
            // radioButtonFitOnPage
            // 
            this.radioButtonFitOnPage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonFitOnPage.Location = new System.Drawing.Point(24, 16);
            this.radioButtonFitOnPage.Name = "radioButtonFitOnPage";
            this.radioButtonFitOnPage.Size = new System.Drawing.Size(96, 24);
            this.radioButtonFitOnPage.TabIndex = 2;
            this.radioButtonFitOnPage.Text = "&Fit to Paper";
            this.radioButtonFitOnPage.Click += new System.EventHandler(this.radioButtonFitOnPage_Click);
            // 
            // radioButton8x10Broderless
            // 
            this.radioButton8x10Broderless.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton8x10Broderless.Location = new System.Drawing.Point(24, 128);
            this.radioButton8x10Broderless.Name = "radioButton8x10Broderless";
            this.radioButton8x10Broderless.Size = new System.Drawing.Size(192, 24);
            this.radioButton8x10Broderless.TabIndex = 1;
            this.radioButton8x10Broderless.Text = "&Print Borderless On 8.5\' x 11\' Paper";
            this.radioButton8x10Broderless.Click += new System.EventHandler(this.radioButton8x10Broderless_Click);
            // 
            // radioButton4_6
            // 
            this.radioButton4_6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton4_6.Location = new System.Drawing.Point(24, 44);
            this.radioButton4_6.Name = "radioButton4_6";
            this.radioButton4_6.Size = new System.Drawing.Size(120, 24);
            this.radioButton4_6.TabIndex = 0;
            this.radioButton4_6.Text = "&Print On 4\' x 6\' Paper";
            this.radioButton4_6.Click += new System.EventHandler(this.radioButton4_6_Click);
            // 
            // tabPageLayout
            // 
            this.tabPageLayout.Controls.Add(this.groupBoxPaperSize);
            this.tabPageLayout.Controls.Add(this.groupBoxMargins);
            this.tabPageLayout.Location = new System.Drawing.Point(4, 22);
            this.tabPageLayout.Name = "tabPageLayout";
            this.tabPageLayout.Size = new System.Drawing.Size(328, 462);
            this.tabPageLayout.TabIndex = 1;
            this.tabPageLayout.Text = "Layerout";
            this.tabPageLayout.Visible = false;
            // 
            // groupBoxPaperSize
            // 
            this.groupBoxPaperSize.Controls.Add(this.comboBoxResolutions);
            this.groupBoxPaperSize.Controls.Add(this.label9);
            this.groupBoxPaperSize.Controls.Add(this.nudCopies);
            this.groupBoxPaperSize.Controls.Add(this.label1);
            this.groupBoxPaperSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPaperSize.Location = new System.Drawing.Point(8, 136);
            this.groupBoxPaperSize.Name = "groupBoxPaperSize";
            this.groupBoxPaperSize.Size = new System.Drawing.Size(304, 88);
            this.groupBoxPaperSize.TabIndex = 1;
            this.groupBoxPaperSize.TabStop = false;
            this.groupBoxPaperSize.Text = "Printer Settings";
            // 
            // comboBoxResolutions
            // 
            this.comboBoxResolutions.Location = new System.Drawing.Point(144, 24);
            this.comboBoxResolutions.Name = "comboBoxResolutions";
            this.comboBoxResolutions.Size = new System.Drawing.Size(88, 21);
            this.comboBoxResolutions.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(52, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 23);
            this.label9.TabIndex = 2;
            this.label9.Text = "Resolution:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudCopies
            // 
            this.nudCopies.Location = new System.Drawing.Point(144, 56);
            this.nudCopies.Name = "nudCopies";
            this.nudCopies.Size = new System.Drawing.Size(88, 20);
            this.nudCopies.TabIndex = 5;
            this.nudCopies.ValueChanged += new System.EventHandler(this.nudCopies_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 56);
            this.label1.Name = "label1";
            this.label1.TabIndex = 4;
            this.label1.Text = "Number of Copies:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxMargins
            // 
            this.groupBoxMargins.Controls.Add(this.numericUpDownTop);
            this.groupBoxMargins.Controls.Add(this.numericUpDownBottom);
            this.groupBoxMargins.Controls.Add(this.numericUpDownRight);
            this.groupBoxMargins.Controls.Add(this.label6);
            this.groupBoxMargins.Controls.Add(this.label5);
            this.groupBoxMargins.Controls.Add(this.label4);
            this.groupBoxMargins.Controls.Add(this.label3);
            this.groupBoxMargins.Controls.Add(this.numericUpDownLeft);
            this.groupBoxMargins.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxMargins.Location = new System.Drawing.Point(8, 16);
            this.groupBoxMargins.Name = "groupBoxMargins";
            this.groupBoxMargins.Size = new System.Drawing.Size(304, 104);
            this.groupBoxMargins.TabIndex = 0;
            this.groupBoxMargins.TabStop = false;
            this.groupBoxMargins.Text = "Margins (inches)";
            // 
            // numericUpDownTop
            // 
            this.numericUpDownTop.DecimalPlaces = 1;
            this.numericUpDownTop.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownTop.Location = new System.Drawing.Point(80, 64);
            this.numericUpDownTop.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownTop.Name = "numericUpDownTop";
            this.numericUpDownTop.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownTop.TabIndex = 11;
            this.numericUpDownTop.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownTop.ValueChanged += new System.EventHandler(this.numericUpDownTop_ValueChanged);
            // 
            // numericUpDownBottom
            // 
            this.numericUpDownBottom.DecimalPlaces = 1;
            this.numericUpDownBottom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownBottom.Location = new System.Drawing.Point(232, 64);
            this.numericUpDownBottom.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownBottom.Name = "numericUpDownBottom";
            this.numericUpDownBottom.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownBottom.TabIndex = 10;
            this.numericUpDownBottom.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownBottom.ValueChanged += new System.EventHandler(this.numericUpDownBottom_ValueChanged);
            // 
            // numericUpDownRight
            // 
            this.numericUpDownRight.DecimalPlaces = 1;
            this.numericUpDownRight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRight.Location = new System.Drawing.Point(232, 32);
            this.numericUpDownRight.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownRight.Name = "numericUpDownRight";
            this.numericUpDownRight.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownRight.TabIndex = 9;
            this.numericUpDownRight.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownRight.ValueChanged += new System.EventHandler(this.numericUpDownRight_ValueChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(168, 64);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 16);
            this.label6.TabIndex = 8;
            this.label6.Text = "&Bottom:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "&Top:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(168, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "&Right:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "&Left:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownLeft
            // 
            this.numericUpDownLeft.DecimalPlaces = 1;
            this.numericUpDownLeft.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLeft.Location = new System.Drawing.Point(80, 32);
            this.numericUpDownLeft.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownLeft.Name = "numericUpDownLeft";
            this.numericUpDownLeft.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownLeft.TabIndex = 1;
            this.numericUpDownLeft.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownLeft.ValueChanged += new System.EventHandler(this.numericUpDownLeft_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.photoPreview);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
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
            this.photoPreview.TabIndex = 0;
            this.photoPreview.UsePreview = false;
            this.photoPreview.SelectedImageChanged += new BrileTor.PhotoBrowser.ImageChangedHandler(this.photoPreview_SelectedImageChanged);
            // 
            // xpButtonPageSetup
            // 
            this.xpButtonPageSetup.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonPageSetup.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonPageSetup.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonPageSetup.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonPageSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonPageSetup.ImageIndex = 2;
            this.xpButtonPageSetup.ImageList = this.imageListIcons;
            this.xpButtonPageSetup.Location = new System.Drawing.Point(752, 520);
            this.xpButtonPageSetup.Name = "xpButtonPageSetup";
            this.xpButtonPageSetup.Pressed = false;
            this.xpButtonPageSetup.Size = new System.Drawing.Size(96, 23);
            this.xpButtonPageSetup.TabIndex = 18;
            this.xpButtonPageSetup.Text = "Page Setup...";
            this.xpButtonPageSetup.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonPageSetup.Click += new System.EventHandler(this.buttonPageSetup_Click);
            // 
            // xpButtonCancel
            // 
            this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonCancel.ImageIndex = 1;
            this.xpButtonCancel.ImageList = this.imageListIcons;
            this.xpButtonCancel.Location = new System.Drawing.Point(880, 520);
            this.xpButtonCancel.Name = "xpButtonCancel";
            this.xpButtonCancel.Pressed = false;
            this.xpButtonCancel.Size = new System.Drawing.Size(88, 23);
            this.xpButtonCancel.TabIndex = 19;
            this.xpButtonCancel.Text = "Cancel";
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            // 
            // xpButtonForward
            // 
            this.xpButtonForward.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonForward.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonForward.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonForward.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonForward.ImageIndex = 4;
            this.xpButtonForward.ImageList = this.imageListIcons;
            this.xpButtonForward.Location = new System.Drawing.Point(400, 520);
            this.xpButtonForward.Name = "xpButtonForward";
            this.xpButtonForward.Pressed = false;
            this.xpButtonForward.Size = new System.Drawing.Size(24, 24);
            this.xpButtonForward.TabIndex = 21;
            this.xpButtonForward.Text = "xpButton2";
            this.xpButtonForward.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonForward.Click += new System.EventHandler(this.xpButtonForward_Click);
            // 
            // PrintCalendarForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(976, 582);
            this.Controls.Add(this.tabControlPrintDialog);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.xpButtonPageSetup);
            this.Controls.Add(this.xpButtonCancel);
            this.Controls.Add(this.xpButtonForward);
            this.Controls.Add(this.xpButtonBackward);
            this.Controls.Add(this.groupBoxPreview);
            this.Controls.Add(this.xpButtonPrint);
            this.Controls.Add(this.labelPageCountStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrintCalendarForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print Calendar";
            this.Closed += new System.EventHandler(this.PrintDialogForm_Closed);
            this.groupBoxPreview.ResumeLayout(false);
            this.tabControlPrintDialog.ResumeLayout(false);
            this.tabPagePrinter.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBoxPrintFormat.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.tabPageLayout.ResumeLayout(false);
            this.groupBoxPaperSize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudCopies)).EndInit();
            this.groupBoxMargins.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
