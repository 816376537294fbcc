/*
 * Builds the print dialog's control tree. A photo list sits on the left, and a preview panel sits
 * in the middle with backward and forward buttons around a page-count label. A two-tab settings
 * area is on the right. InitializeComponent creates the controls and suspends layout on each
 * container (BeginInit on each spinner). It then sets properties, nests the children and resumes
 * layout in matching order. Control events are wired to handlers in the class's other part, and
 * the icon strip and form icon are loaded from the form's resources.
 */
#region Using Directives
	
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using BrileTor.ApplicationFramework;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoCalendar;
		
#endregion
		
namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for PrintAlbumForm.
	/// </summary>
	public partial class PrintDialogForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds 16x16, 32-bit icons that buttons pick by ImageIndex: 0 for Print and Printer..., 1
		/// for Cancel, 2 for Page Setup, 3 for backward and 4 for forward.
		/// </summary>
		private System.Windows.Forms.ImageList imageListIcons;
		/// <summary>
		/// Owns the image list, so disposing this container also disposes the list.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PrintDialog printDialog;
		private BrileTor.ExtendedInterface.XPButton xpButtonBackward;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private System.Windows.Forms.GroupBox groupBoxPreview;
		/// <summary>
		/// Has no child controls; its content comes from the panelPreview_Paint handler.
		/// </summary>
		private System.Windows.Forms.Panel panelPreview;
		private BrileTor.ExtendedInterface.XPButton xpButtonPrint;
		private System.Windows.Forms.Label labelPageCountStatus;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.TabControl tabControlPrintDialog;
		private System.Windows.Forms.TabPage tabPagePrinter;
		/// <summary>
		/// Placed at (8,216), which overlaps groupBoxPrintFormat at (8,224) on the same tab.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxPhotoPackage;
		private System.Windows.Forms.GroupBox groupBoxPackagePreview;
		private System.Windows.Forms.Panel panelPackage;
		private System.Windows.Forms.Panel panelPackagePreview;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Holds three fixed items, while its initial Text "All" is not one of them.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxPageLayeoutType;
		private System.Windows.Forms.ComboBox comboBoxPhotoPackage;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.LinkLabel linkLabelIndividualPhoto;
		private System.Windows.Forms.LinkLabel linkLabelPhotoPackage;
		/// <summary>
		/// Is 16 pixels wide with no text; the link label beside it carries the caption.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonPhotoPackage;
		private System.Windows.Forms.RadioButton radioButtonIndividualPhoto;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxPaperSize;
		private BrileTor.ExtendedInterface.XPButton xpButtonPrinter;
		private System.Windows.Forms.RadioButton radioButtonLandscape;
		private System.Windows.Forms.RadioButton radioButtonPortrait;
		private System.Windows.Forms.ComboBox comboBoxPrinter;
		private System.Windows.Forms.GroupBox groupBoxPrintFormat;
		private System.Windows.Forms.LinkLabel linkLabelCropToMatch;
		private System.Windows.Forms.CheckBox checkBoxCropToMatch;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.RadioButton radioButton8x10;
		private System.Windows.Forms.RadioButton radioButton4x6borderless;
		private System.Windows.Forms.RadioButton radioButtonFitOnPage;
		private System.Windows.Forms.RadioButton radioButton8x10Broderless;
		private System.Windows.Forms.RadioButton radioButton4_6;
		/// <summary>
		/// Starts with Visible set to false and is the second tab.
		/// </summary>
		private System.Windows.Forms.TabPage tabPageLayout;
		private System.Windows.Forms.GroupBox groupBoxPackagePrintSettings;
		/// <summary>
		/// The decimal arrays put the scale in the fourth int: 65536 means one decimal place. That
		/// gives a step of 0.1, a maximum of 2 and a starting value of 0.2.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownPackageOffset;
		private System.Windows.Forms.LinkLabel linkLabelPackageOffset;
		private System.Windows.Forms.LinkLabel linkLabelPackageCropToFit;
		private System.Windows.Forms.CheckBox checkBoxPackagePrintCrop;
		private System.Windows.Forms.GroupBox groupBoxPaperSize;
		private System.Windows.Forms.ComboBox comboBoxResolutions;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Gets no range here, so NumericUpDown's default range of 0 to 100 applies.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudCopies;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBoxMargins;
		/// <summary>
		/// Like the other three margin spinners, it steps by 0.1 up to 10 and starts at 0.5.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownTop;
		private System.Windows.Forms.NumericUpDown numericUpDownBottom;
		private System.Windows.Forms.NumericUpDown numericUpDownRight;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownLeft;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Starts with a null Album and Document and fills groupBox1; selection changes go to
		/// photoPreview_SelectedImageChanged.
		/// </summary>
		private BrileTor.PhotoBrowser.PhotoAlbumBrowser photoPreview;
		private BrileTor.ExtendedInterface.XPButton xpButtonPageSetup;
		/// <summary>
		/// Has no Click handler and closes the form only through its DialogResult of Cancel.
		/// </summary>
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private BrileTor.ExtendedInterface.XPButton xpButtonForward;

		/// <summary>
		/// Method that initializes the controls in the form
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintDialogForm));
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.xpButtonBackward = new BrileTor.ExtendedInterface.XPButton();
			this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
			this.groupBoxPreview = new System.Windows.Forms.GroupBox();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.xpButtonPrint = new BrileTor.ExtendedInterface.XPButton();
			this.labelPageCountStatus = new System.Windows.Forms.Label();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.tabControlPrintDialog = new System.Windows.Forms.TabControl();
			this.tabPagePrinter = new System.Windows.Forms.TabPage();
			this.groupBoxPhotoPackage = new System.Windows.Forms.GroupBox();
			this.groupBoxPackagePreview = new System.Windows.Forms.GroupBox();
			this.panelPackage = new System.Windows.Forms.Panel();
			this.panelPackagePreview = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxPageLayeoutType = new System.Windows.Forms.ComboBox();
			this.comboBoxPhotoPackage = new System.Windows.Forms.ComboBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.linkLabelIndividualPhoto = new System.Windows.Forms.LinkLabel();
			this.linkLabelPhotoPackage = new System.Windows.Forms.LinkLabel();
			this.radioButtonPhotoPackage = new System.Windows.Forms.RadioButton();
			this.radioButtonIndividualPhoto = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxPaperSize = new System.Windows.Forms.ComboBox();
			this.xpButtonPrinter = new BrileTor.ExtendedInterface.XPButton();
			this.radioButtonLandscape = new System.Windows.Forms.RadioButton();
			this.radioButtonPortrait = new System.Windows.Forms.RadioButton();
			this.comboBoxPrinter = new System.Windows.Forms.ComboBox();
			this.groupBoxPrintFormat = new System.Windows.Forms.GroupBox();
			this.linkLabelCropToMatch = new System.Windows.Forms.LinkLabel();
			this.checkBoxCropToMatch = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.radioButton8x10 = new System.Windows.Forms.RadioButton();
			this.radioButton4x6borderless = new System.Windows.Forms.RadioButton();
			this.radioButtonFitOnPage = new System.Windows.Forms.RadioButton();
			this.radioButton8x10Broderless = new System.Windows.Forms.RadioButton();
			this.radioButton4_6 = new System.Windows.Forms.RadioButton();
			this.tabPageLayout = new System.Windows.Forms.TabPage();
			this.groupBoxPackagePrintSettings = new System.Windows.Forms.GroupBox();
			this.numericUpDownPackageOffset = new System.Windows.Forms.NumericUpDown();
			this.linkLabelPackageOffset = new System.Windows.Forms.LinkLabel();
			this.linkLabelPackageCropToFit = new System.Windows.Forms.LinkLabel();
			this.checkBoxPackagePrintCrop = new System.Windows.Forms.CheckBox();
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
			this.groupBoxPhotoPackage.SuspendLayout();
			this.groupBoxPackagePreview.SuspendLayout();
			this.panelPackage.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBoxPrintFormat.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabPageLayout.SuspendLayout();
			this.groupBoxPackagePrintSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackageOffset)).BeginInit();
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
			this.xpButtonBackward.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
			this.xpButtonPrint.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
			this.tabPagePrinter.Controls.Add(this.groupBoxPhotoPackage);
			this.tabPagePrinter.Controls.Add(this.groupBox4);
			this.tabPagePrinter.Controls.Add(this.groupBox2);
			this.tabPagePrinter.Controls.Add(this.groupBoxPrintFormat);
			this.tabPagePrinter.Location = new System.Drawing.Point(4, 22);
			this.tabPagePrinter.Name = "tabPagePrinter";
			this.tabPagePrinter.Size = new System.Drawing.Size(328, 462);
			this.tabPagePrinter.TabIndex = 0;
			this.tabPagePrinter.Text = "Printer";
			// 
			// groupBoxPhotoPackage
			// 
			this.groupBoxPhotoPackage.Controls.Add(this.groupBoxPackagePreview);
			this.groupBoxPhotoPackage.Controls.Add(this.label8);
			this.groupBoxPhotoPackage.Controls.Add(this.label7);
			this.groupBoxPhotoPackage.Controls.Add(this.comboBoxPageLayeoutType);
			this.groupBoxPhotoPackage.Controls.Add(this.comboBoxPhotoPackage);
			this.groupBoxPhotoPackage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPhotoPackage.Location = new System.Drawing.Point(8, 216);
			this.groupBoxPhotoPackage.Name = "groupBoxPhotoPackage";
			this.groupBoxPhotoPackage.Size = new System.Drawing.Size(304, 232);
			this.groupBoxPhotoPackage.TabIndex = 9;
			this.groupBoxPhotoPackage.TabStop = false;
			this.groupBoxPhotoPackage.Text = "Photo Package Format";
			// 
			// groupBoxPackagePreview
			// 
			this.groupBoxPackagePreview.Controls.Add(this.panelPackage);
			this.groupBoxPackagePreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPackagePreview.Location = new System.Drawing.Point(16, 88);
			this.groupBoxPackagePreview.Name = "groupBoxPackagePreview";
			this.groupBoxPackagePreview.Size = new System.Drawing.Size(272, 136);
			this.groupBoxPackagePreview.TabIndex = 5;
			this.groupBoxPackagePreview.TabStop = false;
			// 
			// panelPackage
			// 
			this.panelPackage.BackColor = System.Drawing.SystemColors.Control;
			this.panelPackage.Controls.Add(this.panelPackagePreview);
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
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 56);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(96, 23);
			this.label8.TabIndex = 3;
			this.label8.Text = "Page layeout:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(32, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 23);
			this.label7.TabIndex = 2;
			this.label7.Text = "Package type:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxPageLayeoutType
			// 
			this.comboBoxPageLayeoutType.Items.AddRange(new object[] {
																		 "Photo Packages",
																		 "Borderless",
																		 "Greeting Cards"});
			this.comboBoxPageLayeoutType.Location = new System.Drawing.Point(136, 24);
			this.comboBoxPageLayeoutType.Name = "comboBoxPageLayeoutType";
			this.comboBoxPageLayeoutType.Size = new System.Drawing.Size(152, 21);
			this.comboBoxPageLayeoutType.TabIndex = 1;
			this.comboBoxPageLayeoutType.Text = "All";
			this.comboBoxPageLayeoutType.SelectedIndexChanged += new System.EventHandler(this.comboBoxPageLayeoutType_SelectedIndexChanged);
			// 
			// comboBoxPhotoPackage
			// 
			this.comboBoxPhotoPackage.Location = new System.Drawing.Point(136, 56);
			this.comboBoxPhotoPackage.Name = "comboBoxPhotoPackage";
			this.comboBoxPhotoPackage.Size = new System.Drawing.Size(152, 21);
			this.comboBoxPhotoPackage.TabIndex = 0;
			this.comboBoxPhotoPackage.SelectedIndexChanged += new System.EventHandler(this.comboBoxPhotoPackage_SelectedIndexChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.linkLabelIndividualPhoto);
			this.groupBox4.Controls.Add(this.linkLabelPhotoPackage);
			this.groupBox4.Controls.Add(this.radioButtonPhotoPackage);
			this.groupBox4.Controls.Add(this.radioButtonIndividualPhoto);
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
			this.linkLabelIndividualPhoto.Text = "Individual Photo";
			this.linkLabelIndividualPhoto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// linkLabelPhotoPackage
			// 
			this.linkLabelPhotoPackage.Location = new System.Drawing.Point(184, 24);
			this.linkLabelPhotoPackage.Name = "linkLabelPhotoPackage";
			this.linkLabelPhotoPackage.Size = new System.Drawing.Size(88, 23);
			this.linkLabelPhotoPackage.TabIndex = 8;
			this.linkLabelPhotoPackage.TabStop = true;
			this.linkLabelPhotoPackage.Text = "Photo Package";
			this.linkLabelPhotoPackage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioButtonPhotoPackage
			// 
			this.radioButtonPhotoPackage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonPhotoPackage.Location = new System.Drawing.Point(168, 24);
			this.radioButtonPhotoPackage.Name = "radioButtonPhotoPackage";
			this.radioButtonPhotoPackage.Size = new System.Drawing.Size(16, 24);
			this.radioButtonPhotoPackage.TabIndex = 7;
			this.radioButtonPhotoPackage.Click += new System.EventHandler(this.radioButtonPhotoPackage_Click);
			// 
			// radioButtonIndividualPhoto
			// 
			this.radioButtonIndividualPhoto.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonIndividualPhoto.Location = new System.Drawing.Point(24, 24);
			this.radioButtonIndividualPhoto.Name = "radioButtonIndividualPhoto";
			this.radioButtonIndividualPhoto.Size = new System.Drawing.Size(16, 24);
			this.radioButtonIndividualPhoto.TabIndex = 6;
			this.radioButtonIndividualPhoto.Click += new System.EventHandler(this.radioButtonIndividualPhoto_Click);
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
			this.xpButtonPrinter.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
			this.groupBoxPrintFormat.Controls.Add(this.linkLabelCropToMatch);
			this.groupBoxPrintFormat.Controls.Add(this.checkBoxCropToMatch);
			this.groupBoxPrintFormat.Controls.Add(this.groupBox6);
			this.groupBoxPrintFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPrintFormat.Location = new System.Drawing.Point(8, 224);
			this.groupBoxPrintFormat.Name = "groupBoxPrintFormat";
			this.groupBoxPrintFormat.Size = new System.Drawing.Size(304, 224);
			this.groupBoxPrintFormat.TabIndex = 7;
			this.groupBoxPrintFormat.TabStop = false;
			this.groupBoxPrintFormat.Text = "Print Format";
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
			this.checkBoxCropToMatch.Click += new System.EventHandler(this.checkBoxCropToMatch_CheckedChanged);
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
			this.tabPageLayout.Controls.Add(this.groupBoxPackagePrintSettings);
			this.tabPageLayout.Controls.Add(this.groupBoxPaperSize);
			this.tabPageLayout.Controls.Add(this.groupBoxMargins);
			this.tabPageLayout.Location = new System.Drawing.Point(4, 22);
			this.tabPageLayout.Name = "tabPageLayout";
			this.tabPageLayout.Size = new System.Drawing.Size(328, 462);
			this.tabPageLayout.TabIndex = 1;
			this.tabPageLayout.Text = "Layerout";
			this.tabPageLayout.Visible = false;
			// 
			// groupBoxPackagePrintSettings
			// 
			this.groupBoxPackagePrintSettings.Controls.Add(this.numericUpDownPackageOffset);
			this.groupBoxPackagePrintSettings.Controls.Add(this.linkLabelPackageOffset);
			this.groupBoxPackagePrintSettings.Controls.Add(this.linkLabelPackageCropToFit);
			this.groupBoxPackagePrintSettings.Controls.Add(this.checkBoxPackagePrintCrop);
			this.groupBoxPackagePrintSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPackagePrintSettings.Location = new System.Drawing.Point(8, 240);
			this.groupBoxPackagePrintSettings.Name = "groupBoxPackagePrintSettings";
			this.groupBoxPackagePrintSettings.Size = new System.Drawing.Size(304, 104);
			this.groupBoxPackagePrintSettings.TabIndex = 2;
			this.groupBoxPackagePrintSettings.TabStop = false;
			this.groupBoxPackagePrintSettings.Text = "Package Print";
			// 
			// numericUpDownPackageOffset
			// 
			this.numericUpDownPackageOffset.DecimalPlaces = 1;
			this.numericUpDownPackageOffset.Increment = new System.Decimal(new int[] {
																						 1,
																						 0,
																						 0,
																						 65536});
			this.numericUpDownPackageOffset.Location = new System.Drawing.Point(136, 64);
			this.numericUpDownPackageOffset.Maximum = new System.Decimal(new int[] {
																					   2,
																					   0,
																					   0,
																					   0});
			this.numericUpDownPackageOffset.Name = "numericUpDownPackageOffset";
			this.numericUpDownPackageOffset.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownPackageOffset.TabIndex = 12;
			this.numericUpDownPackageOffset.Value = new System.Decimal(new int[] {
																					 2,
																					 0,
																					 0,
																					 65536});
			this.numericUpDownPackageOffset.ValueChanged += new System.EventHandler(this.numericUpDownPackageOffset_ValueChanged);
			// 
			// linkLabelPackageOffset
			// 
			this.linkLabelPackageOffset.Location = new System.Drawing.Point(16, 64);
			this.linkLabelPackageOffset.Name = "linkLabelPackageOffset";
			this.linkLabelPackageOffset.Size = new System.Drawing.Size(104, 23);
			this.linkLabelPackageOffset.TabIndex = 2;
			this.linkLabelPackageOffset.TabStop = true;
			this.linkLabelPackageOffset.Text = "Print Offset(inches):";
			this.linkLabelPackageOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// linkLabelPackageCropToFit
			// 
			this.linkLabelPackageCropToFit.Location = new System.Drawing.Point(48, 24);
			this.linkLabelPackageCropToFit.Name = "linkLabelPackageCropToFit";
			this.linkLabelPackageCropToFit.TabIndex = 1;
			this.linkLabelPackageCropToFit.TabStop = true;
			this.linkLabelPackageCropToFit.Text = "Crop Photo To Fit";
			this.linkLabelPackageCropToFit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.numericUpDownTop.Increment = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   65536});
			this.numericUpDownTop.Location = new System.Drawing.Point(80, 64);
			this.numericUpDownTop.Maximum = new System.Decimal(new int[] {
																			 10,
																			 0,
																			 0,
																			 0});
			this.numericUpDownTop.Name = "numericUpDownTop";
			this.numericUpDownTop.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownTop.TabIndex = 11;
			this.numericUpDownTop.Value = new System.Decimal(new int[] {
																		   5,
																		   0,
																		   0,
																		   65536});
			this.numericUpDownTop.ValueChanged += new System.EventHandler(this.numericUpDownTop_ValueChanged);
			// 
			// numericUpDownBottom
			// 
			this.numericUpDownBottom.DecimalPlaces = 1;
			this.numericUpDownBottom.Increment = new System.Decimal(new int[] {
																				  1,
																				  0,
																				  0,
																				  65536});
			this.numericUpDownBottom.Location = new System.Drawing.Point(232, 64);
			this.numericUpDownBottom.Maximum = new System.Decimal(new int[] {
																				10,
																				0,
																				0,
																				0});
			this.numericUpDownBottom.Name = "numericUpDownBottom";
			this.numericUpDownBottom.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownBottom.TabIndex = 10;
			this.numericUpDownBottom.Value = new System.Decimal(new int[] {
																			  5,
																			  0,
																			  0,
																			  65536});
			this.numericUpDownBottom.ValueChanged += new System.EventHandler(this.numericUpDownBottom_ValueChanged);
			// 
			// numericUpDownRight
			// 
			this.numericUpDownRight.DecimalPlaces = 1;
			this.numericUpDownRight.Increment = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 65536});
			this.numericUpDownRight.Location = new System.Drawing.Point(232, 32);
			this.numericUpDownRight.Maximum = new System.Decimal(new int[] {
																			   10,
																			   0,
																			   0,
																			   0});
			this.numericUpDownRight.Name = "numericUpDownRight";
			this.numericUpDownRight.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownRight.TabIndex = 9;
			this.numericUpDownRight.Value = new System.Decimal(new int[] {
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
			this.numericUpDownLeft.Increment = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				65536});
			this.numericUpDownLeft.Location = new System.Drawing.Point(80, 32);
			this.numericUpDownLeft.Maximum = new System.Decimal(new int[] {
																			  10,
																			  0,
																			  0,
																			  0});
			this.numericUpDownLeft.Name = "numericUpDownLeft";
			this.numericUpDownLeft.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownLeft.TabIndex = 1;
			this.numericUpDownLeft.Value = new System.Decimal(new int[] {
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
			this.xpButtonPageSetup.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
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
			this.xpButtonForward.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonForward.Click += new System.EventHandler(this.xpButtonForward_Click);
			// 
			// PrintAlbumForm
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
			this.Name = "PrintAlbumForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Print Photos";
			this.Closed += new System.EventHandler(this.PrintDialogForm_Closed);
			this.Load += new System.EventHandler(this.PrintDialogForm_Load);
			this.groupBoxPreview.ResumeLayout(false);
			this.tabControlPrintDialog.ResumeLayout(false);
			this.tabPagePrinter.ResumeLayout(false);
			this.groupBoxPhotoPackage.ResumeLayout(false);
			this.groupBoxPackagePreview.ResumeLayout(false);
			this.panelPackage.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBoxPrintFormat.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.tabPageLayout.ResumeLayout(false);
			this.groupBoxPackagePrintSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackageOffset)).EndInit();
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
