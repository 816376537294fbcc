namespace BrileTor.PhotoPackage
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing.Printing;
    using System.Drawing.Imaging;
    using BrileTor.ApplicationFramework.Documents;
    using BrileTor.PhotoBrowser;
    using BrileTor.PhotoAlbumViewer;
    using BrileTor.PhotoDialog;
    using BrileTor.PhotoCalendar;
    using BrileTor.GraphicObjects;
    using BrileTor.GraphicTools;

    /// <summary>
    /// Photo calendar creation dialog.
    /// </summary>
    public partial class PhotoCalendarForm : System.Windows.Forms.Form
    {
        #region Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoCalendarForm));
            this.imageListIcons = new System.Windows.Forms.ImageList(components);
            this.saveFileDialogPhoto = new System.Windows.Forms.SaveFileDialog();
            this.xpButtonForward = new BrileTor.ExtendedInterface.XPButton();
            this.labelPageCountStatus = new System.Windows.Forms.Label();
            this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
            this.groupBoxPhotoPackage = new System.Windows.Forms.GroupBox();
            this.groupBoxPackagePreview = new System.Windows.Forms.GroupBox();
            this.panelPackage = new System.Windows.Forms.Panel();
            this.panelPackagePreview = new System.Windows.Forms.Panel();
            this.comboBoxPhotoPackage = new System.Windows.Forms.ComboBox();
            this.linkLabelPackageOffset = new System.Windows.Forms.LinkLabel();
            this.numericUpDownPackageOffset = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxCalendarSize = new System.Windows.Forms.ComboBox();
            this.radioButtonLandscape = new System.Windows.Forms.RadioButton();
            this.radioButtonPortrait = new System.Windows.Forms.RadioButton();
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.panelCalendar = new System.Windows.Forms.Panel();
            this.YearlyCalendarControl = new BrileTor.PhotoCalendar.YearlyCalendarControl();
            this.MonthlyCalendarControl = new BrileTor.PhotoCalendar.MonthlyCalendarControl();
            this.splitterCalendar = new System.Windows.Forms.Splitter();
            this.panelPage = new System.Windows.Forms.Panel();
            this.photoViewerPreview = new PhotoViewer();
            this.xpButtonBackward = new BrileTor.ExtendedInterface.XPButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.photoPreview = new BrileTor.PhotoBrowser.PhotoAlbumBrowser();
            this.xpButtonAddMonth = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonSaveCalendar = new BrileTor.ExtendedInterface.XPButton();
            this.groupBoxRight = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.numericUpDownYear = new System.Windows.Forms.NumericUpDown();
            this.radioButtonMonthly = new System.Windows.Forms.RadioButton();
            this.radioButtonYearly = new System.Windows.Forms.RadioButton();
            this.comboBoxHoliday = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.xpButtonLoadCalendar = new BrileTor.ExtendedInterface.XPButton();
            this.openFileDialogPhoto = new System.Windows.Forms.OpenFileDialog();
            this.xpButtonPrintCalendar = new BrileTor.ExtendedInterface.XPButton();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.groupBoxPhotoPackage.SuspendLayout();
            this.groupBoxPackagePreview.SuspendLayout();
            this.panelPackage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackageOffset)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBoxPreview.SuspendLayout();
            this.panelPreview.SuspendLayout();
            this.panelCalendar.SuspendLayout();
            this.panelPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxRight.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYear)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // saveFileDialogPhoto
            // 
            this.saveFileDialogPhoto.FileName = "Calendar1";
            this.saveFileDialogPhoto.Filter = "Calendar files (*.calendar)|*.calendar";
            this.saveFileDialogPhoto.Title = "Save Photo Packages";
            // 
            // xpButtonForward
            // 
            this.xpButtonForward.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonForward.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonForward.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonForward.BtnStyle = BrileTor.ExtendedInterface.XPStyle.BoxStyle;
            this.xpButtonForward.ImageIndex = 4;
            this.xpButtonForward.ImageList = this.imageListIcons;
            this.xpButtonForward.Location = new System.Drawing.Point(440, 536);
            this.xpButtonForward.Name = "xpButtonForward";
            this.xpButtonForward.Pressed = false;
            this.xpButtonForward.Size = new System.Drawing.Size(24, 24);
            this.xpButtonForward.TabIndex = 31;
            this.xpButtonForward.Text = "xpButton2";
            this.toolTips.SetToolTip(this.xpButtonForward, "Next month");
            this.xpButtonForward.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonForward.Click += new System.EventHandler(this.xpButtonForward_Click);
            // 
            // labelPageCountStatus
            // 
            this.labelPageCountStatus.Location = new System.Drawing.Point(344, 536);
            this.labelPageCountStatus.Name = "labelPageCountStatus";
            this.labelPageCountStatus.Size = new System.Drawing.Size(80, 23);
            this.labelPageCountStatus.TabIndex = 32;
            this.labelPageCountStatus.Text = "January";
            this.labelPageCountStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xpButtonCancel
            // 
            this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.BoxStyle;
            this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonCancel.ImageIndex = 1;
            this.xpButtonCancel.ImageList = this.imageListIcons;
            this.xpButtonCancel.Location = new System.Drawing.Point(872, 584);
            this.xpButtonCancel.Name = "xpButtonCancel";
            this.xpButtonCancel.Pressed = false;
            this.xpButtonCancel.Size = new System.Drawing.Size(88, 23);
            this.xpButtonCancel.TabIndex = 29;
            this.xpButtonCancel.Text = "Cancel";
            this.toolTips.SetToolTip(this.xpButtonCancel, "Close the dialog");
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            // 
            // groupBoxPhotoPackage
            // 
            this.groupBoxPhotoPackage.Controls.Add(this.groupBoxPackagePreview);
            this.groupBoxPhotoPackage.Controls.Add(this.comboBoxPhotoPackage);
            this.groupBoxPhotoPackage.Controls.Add(this.linkLabelPackageOffset);
            this.groupBoxPhotoPackage.Controls.Add(this.numericUpDownPackageOffset);
            this.groupBoxPhotoPackage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPhotoPackage.Location = new System.Drawing.Point(8, 256);
            this.groupBoxPhotoPackage.Name = "groupBoxPhotoPackage";
            this.groupBoxPhotoPackage.Size = new System.Drawing.Size(192, 224);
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
            this.groupBoxPackagePreview.Size = new System.Drawing.Size(160, 120);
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
            this.panelPackage.Size = new System.Drawing.Size(154, 101);
            this.panelPackage.TabIndex = 5;
            // 
            // panelPackagePreview
            // 
            this.panelPackagePreview.BackColor = System.Drawing.Color.LightGray;
            this.panelPackagePreview.Location = new System.Drawing.Point(16, 16);
            this.panelPackagePreview.Name = "panelPackagePreview";
            this.panelPackagePreview.Size = new System.Drawing.Size(PHYSICALOFFSETX, 88);
            this.panelPackagePreview.TabIndex = 4;
            this.panelPackagePreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPackagePreview_Paint);
            // 
            // comboBoxPhotoPackage
            // 
            this.comboBoxPhotoPackage.Location = new System.Drawing.Point(16, 24);
            this.comboBoxPhotoPackage.Name = "comboBoxPhotoPackage";
            this.comboBoxPhotoPackage.Size = new System.Drawing.Size(160, 21);
            this.comboBoxPhotoPackage.TabIndex = 0;
            this.toolTips.SetToolTip(this.comboBoxPhotoPackage, "Choose photo format");
            this.comboBoxPhotoPackage.SelectedIndexChanged += new System.EventHandler(this.comboBoxPhotoPackage_SelectedIndexChanged);
            // 
            // linkLabelPackageOffset
            // 
            this.linkLabelPackageOffset.Location = new System.Drawing.Point(16, 56);
            this.linkLabelPackageOffset.Name = "linkLabelPackageOffset";
            this.linkLabelPackageOffset.Size = new System.Drawing.Size(88, 23);
            this.linkLabelPackageOffset.TabIndex = 13;
            this.linkLabelPackageOffset.TabStop = true;
            this.linkLabelPackageOffset.Text = "Offset (inches):";
            this.linkLabelPackageOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelPackageOffset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPackageOffset_LinkClicked);
            // 
            // numericUpDownPackageOffset
            // 
            this.numericUpDownPackageOffset.DecimalPlaces = 1;
            this.numericUpDownPackageOffset.Increment = new System.Decimal(new int[] {
                                                                                         1,
                                                                                         0,
                                                                                         0,
                                                                                         65536});
            this.numericUpDownPackageOffset.Location = new System.Drawing.Point(PHYSICALOFFSETX, 56);
            this.numericUpDownPackageOffset.Maximum = new System.Decimal(new int[] {
                                                                                       2,
                                                                                       0,
                                                                                       0,
                                                                                       0});
            this.numericUpDownPackageOffset.Name = "numericUpDownPackageOffset";
            this.numericUpDownPackageOffset.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownPackageOffset.TabIndex = 14;
            this.numericUpDownPackageOffset.Value = new System.Decimal(new int[] {
                                                                                     2,
                                                                                     0,
                                                                                     0,
                                                                                     65536});
            this.numericUpDownPackageOffset.ValueChanged += new System.EventHandler(this.numericUpDownPackageOffset_ValueChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.comboBoxCalendarSize);
            this.groupBox2.Controls.Add(this.radioButtonLandscape);
            this.groupBox2.Controls.Add(this.radioButtonPortrait);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 160);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(192, 88);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Calendar Format";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 23);
            this.label3.TabIndex = 7;
            this.label3.Text = "Size:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxCalendarSize
            // 
            this.comboBoxCalendarSize.Items.AddRange(new object[] {
                                                                      "Letter( 8 1/2 x 11 in)",
                                                                      "Legar( 8 1/2 x 14 in)"});
            this.comboBoxCalendarSize.Location = new System.Drawing.Point(56, 24);
            this.comboBoxCalendarSize.Name = "comboBoxCalendarSize";
            this.comboBoxCalendarSize.Size = new System.Drawing.Size(120, 21);
            this.comboBoxCalendarSize.TabIndex = 6;
            this.toolTips.SetToolTip(this.comboBoxCalendarSize, "Choose calendar size");
            this.comboBoxCalendarSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxCalendarSize_SelectedIndexChanged);
            // 
            // radioButtonLandscape
            // 
            this.radioButtonLandscape.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonLandscape.Location = new System.Drawing.Point(88, 56);
            this.radioButtonLandscape.Name = "radioButtonLandscape";
            this.radioButtonLandscape.Size = new System.Drawing.Size(88, 24);
            this.radioButtonLandscape.TabIndex = 5;
            this.radioButtonLandscape.Text = "Landscape";
            this.toolTips.SetToolTip(this.radioButtonLandscape, "Calendar orientation - landscape");
            this.radioButtonLandscape.Click += new System.EventHandler(this.radioButtonLandscape_Click);
            // 
            // radioButtonPortrait
            // 
            this.radioButtonPortrait.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonPortrait.Location = new System.Drawing.Point(16, 56);
            this.radioButtonPortrait.Name = "radioButtonPortrait";
            this.radioButtonPortrait.Size = new System.Drawing.Size(72, 24);
            this.radioButtonPortrait.TabIndex = 4;
            this.radioButtonPortrait.Text = "Portrait";
            this.toolTips.SetToolTip(this.radioButtonPortrait, "Calendar orientation - portrait");
            this.radioButtonPortrait.Click += new System.EventHandler(this.radioButtonPortrait_Click);
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.Controls.Add(this.panelPreview);
            this.groupBoxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPreview.Location = new System.Drawing.Point(128, 16);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(600, 488);
            this.groupBoxPreview.TabIndex = 25;
            this.groupBoxPreview.TabStop = false;
            this.groupBoxPreview.Text = "Preview";
            // 
            // panelPreview
            // 
            this.panelPreview.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelPreview.Controls.Add(this.panelCalendar);
            this.panelPreview.Controls.Add(this.splitterCalendar);
            this.panelPreview.Controls.Add(this.panelPage);
            this.panelPreview.Location = new System.Drawing.Point(24, 24);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(424, 448);
            this.panelPreview.TabIndex = 0;
            // 
            // panelCalendar
            // 
            this.panelCalendar.Controls.Add(this.YearlyCalendarControl);
            this.panelCalendar.Controls.Add(this.MonthlyCalendarControl);
            this.panelCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCalendar.Location = new System.Drawing.Point(0, 152);
            this.panelCalendar.Name = "panelCalendar";
            this.panelCalendar.Size = new System.Drawing.Size(424, 296);
            this.panelCalendar.TabIndex = 4;
            // 
            // YearlyCalendarControl
            // 
            this.YearlyCalendarControl.Landscape = false;
            this.YearlyCalendarControl.Location = new System.Drawing.Point(176, 32);
            this.YearlyCalendarControl.Name = "YearlyCalendarControl";
            this.YearlyCalendarControl.Size = new System.Drawing.Size(544, 392);
            this.YearlyCalendarControl.StartDate = new System.DateTime(2004, 12, 12, 11, 51, 14, 180);
            this.YearlyCalendarControl.TabIndex = 0;
            // 
            // MonthlyCalendarControl
            // 
            this.MonthlyCalendarControl.DockPadding.All = 10;
            this.MonthlyCalendarControl.Location = new System.Drawing.Point(16, 32);
            this.MonthlyCalendarControl.Name = "MonthlyCalendarControl";
            this.MonthlyCalendarControl.Size = new System.Drawing.Size(200, 176);
            this.MonthlyCalendarControl.StartDate = new System.DateTime(2004, 12, 4, 11, 39, 10, 501);
            this.MonthlyCalendarControl.TabIndex = 0;
            // 
            // splitterCalendar
            // 
            this.splitterCalendar.BackColor = System.Drawing.Color.LightGray;
            this.splitterCalendar.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterCalendar.Location = new System.Drawing.Point(0, 144);
            this.splitterCalendar.Name = "splitterCalendar";
            this.splitterCalendar.Size = new System.Drawing.Size(424, 8);
            this.splitterCalendar.TabIndex = 3;
            this.splitterCalendar.TabStop = false;
            // 
            // panelPage
            // 
            this.panelPage.Controls.Add(this.photoViewerPreview);
            this.panelPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPage.Location = new System.Drawing.Point(0, 0);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(424, 144);
            this.panelPage.TabIndex = 2;
            // 
            // photoViewerPreview
            // 
            this.photoViewerPreview.AllowDrop = true;
            this.photoViewerPreview.AspectRatio = 1;
            this.photoViewerPreview.AutoScroll = true;
            this.photoViewerPreview.CloneSize = new System.Drawing.SizeF(45F, 45F);
            this.photoViewerPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.photoViewerPreview.DrawingTool = BrileTor.GraphicTools.DrawingTool.SelectionTool;
            this.photoViewerPreview.KeepAspectRatio = false;
            this.photoViewerPreview.Location = new System.Drawing.Point(0, 0);
            this.photoViewerPreview.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.NULL_MODE;
            this.photoViewerPreview.mParent = this.panelPage;
            this.photoViewerPreview.Name = "photoViewerPreview";
            this.photoViewerPreview.ObjectSelected = false;
            this.photoViewerPreview.Page = null;
            this.photoViewerPreview.Rotation = 0;
            this.photoViewerPreview.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.photoViewerPreview.ShowGrid = false;
            this.photoViewerPreview.Size = new System.Drawing.Size(424, 144);
            this.photoViewerPreview.TabIndex = 0;
            this.photoViewerPreview.ZoomFactor = 1;
            this.photoViewerPreview.DragEnter += new System.Windows.Forms.DragEventHandler(this.photoViewerPreview_DragEnter);
            this.photoViewerPreview.DragDrop += new System.Windows.Forms.DragEventHandler(this.photoViewerPreview_DragDrop);
            this.photoViewerPreview.DragOver += new System.Windows.Forms.DragEventHandler(this.photoViewerPreview_DragOver);
            // 
            // xpButtonBackward
            // 
            this.xpButtonBackward.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonBackward.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonBackward.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonBackward.BtnStyle = BrileTor.ExtendedInterface.XPStyle.BoxStyle;
            this.xpButtonBackward.ImageIndex = 3;
            this.xpButtonBackward.ImageList = this.imageListIcons;
            this.xpButtonBackward.Location = new System.Drawing.Point(304, 536);
            this.xpButtonBackward.Name = "xpButtonBackward";
            this.xpButtonBackward.Pressed = false;
            this.xpButtonBackward.Size = new System.Drawing.Size(24, 24);
            this.xpButtonBackward.TabIndex = 30;
            this.xpButtonBackward.Text = "Previous month";
            this.toolTips.SetToolTip(this.xpButtonBackward, "Previous month");
            this.xpButtonBackward.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonBackward.Click += new System.EventHandler(this.xpButtonBackward_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.photoPreview);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(104, 488);
            this.groupBox1.TabIndex = 24;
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
            // xpButtonAddMonth
            // 
            this.xpButtonAddMonth.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddMonth.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddMonth.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddMonth.BtnStyle = BrileTor.ExtendedInterface.XPStyle.BoxStyle;
            this.xpButtonAddMonth.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddMonth.ImageIndex = 0;
            this.xpButtonAddMonth.ImageList = this.imageListIcons;
            this.xpButtonAddMonth.Location = new System.Drawing.Point(616, 536);
            this.xpButtonAddMonth.Name = "xpButtonAddMonth";
            this.xpButtonAddMonth.Pressed = false;
            this.xpButtonAddMonth.Size = new System.Drawing.Size(104, 23);
            this.xpButtonAddMonth.TabIndex = 27;
            this.xpButtonAddMonth.Text = "Add Month";
            this.toolTips.SetToolTip(this.xpButtonAddMonth, "Add current month");
            this.xpButtonAddMonth.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonAddMonth.Click += new System.EventHandler(this.xpButtonAddPackage_Click);
            // 
            // xpButtonSaveCalendar
            // 
            this.xpButtonSaveCalendar.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonSaveCalendar.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonSaveCalendar.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonSaveCalendar.BtnStyle = BrileTor.ExtendedInterface.XPStyle.BoxStyle;
            this.xpButtonSaveCalendar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonSaveCalendar.ImageIndex = 2;
            this.xpButtonSaveCalendar.ImageList = this.imageListIcons;
            this.xpButtonSaveCalendar.Location = new System.Drawing.Point(744, 584);
            this.xpButtonSaveCalendar.Name = "xpButtonSaveCalendar";
            this.xpButtonSaveCalendar.Pressed = false;
            this.xpButtonSaveCalendar.Size = new System.Drawing.Size(104, 23);
            this.xpButtonSaveCalendar.TabIndex = 28;
            this.xpButtonSaveCalendar.Text = "Save Calendar";
            this.toolTips.SetToolTip(this.xpButtonSaveCalendar, "Save calendar to a file");
            this.xpButtonSaveCalendar.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonSaveCalendar.Click += new System.EventHandler(this.xpButtonSaveCalendar_Click);
            // 
            // groupBoxRight
            // 
            this.groupBoxRight.Controls.Add(this.groupBox4);
            this.groupBoxRight.Controls.Add(this.groupBox2);
            this.groupBoxRight.Controls.Add(this.groupBoxPhotoPackage);
            this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRight.Location = new System.Drawing.Point(752, 16);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.Size = new System.Drawing.Size(208, 488);
            this.groupBoxRight.TabIndex = 34;
            this.groupBoxRight.TabStop = false;
            this.groupBoxRight.Text = "Calendar";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.numericUpDownYear);
            this.groupBox4.Controls.Add(this.radioButtonMonthly);
            this.groupBox4.Controls.Add(this.radioButtonYearly);
            this.groupBox4.Controls.Add(this.comboBoxHoliday);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(8, 24);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(192, 120);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Year, Month";
            // 
            // numericUpDownYear
            // 
            this.numericUpDownYear.Location = new System.Drawing.Point(88, 24);
            this.numericUpDownYear.Maximum = new System.Decimal(new int[] {
                                                                              4000,
                                                                              0,
                                                                              0,
                                                                              0});
            this.numericUpDownYear.Minimum = new System.Decimal(new int[] {
                                                                              1900,
                                                                              0,
                                                                              0,
                                                                              0});
            this.numericUpDownYear.Name = "numericUpDownYear";
            this.numericUpDownYear.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownYear.TabIndex = 8;
            this.toolTips.SetToolTip(this.numericUpDownYear, "Choose a year");
            this.numericUpDownYear.Value = new System.Decimal(new int[] {
                                                                            1900,
                                                                            0,
                                                                            0,
                                                                            0});
            this.numericUpDownYear.ValueChanged += new System.EventHandler(this.numericUpDownYear_ValueChanged);
            // 
            // radioButtonMonthly
            // 
            this.radioButtonMonthly.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonMonthly.Location = new System.Drawing.Point(88, 88);
            this.radioButtonMonthly.Name = "radioButtonMonthly";
            this.radioButtonMonthly.Size = new System.Drawing.Size(88, 24);
            this.radioButtonMonthly.TabIndex = 7;
            this.radioButtonMonthly.Text = "Monthly";
            this.toolTips.SetToolTip(this.radioButtonMonthly, "Create a monthly calendar");
            this.radioButtonMonthly.CheckedChanged += new System.EventHandler(this.radioButtonMonthly_CheckedChanged);
            // 
            // radioButtonYearly
            // 
            this.radioButtonYearly.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonYearly.Location = new System.Drawing.Point(16, 88);
            this.radioButtonYearly.Name = "radioButtonYearly";
            this.radioButtonYearly.Size = new System.Drawing.Size(72, 24);
            this.radioButtonYearly.TabIndex = 6;
            this.radioButtonYearly.Text = "Yearly";
            this.toolTips.SetToolTip(this.radioButtonYearly, "Create a yearly calendar");
            this.radioButtonYearly.CheckedChanged += new System.EventHandler(this.radioButtonYearly_CheckedChanged);
            // 
            // comboBoxHoliday
            // 
            this.comboBoxHoliday.Items.AddRange(new object[] {
                                                                 "None",
                                                                 "U.S.A",
                                                                 "Canada"});
            this.comboBoxHoliday.Location = new System.Drawing.Point(88, 56);
            this.comboBoxHoliday.Name = "comboBoxHoliday";
            this.comboBoxHoliday.Size = new System.Drawing.Size(80, 21);
            this.comboBoxHoliday.TabIndex = 3;
            this.comboBoxHoliday.Text = "None";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Holiday:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = " Year:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // xpButtonLoadCalendar
            // 
            this.xpButtonLoadCalendar.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonLoadCalendar.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonLoadCalendar.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonLoadCalendar.BtnStyle = BrileTor.ExtendedInterface.XPStyle.BoxStyle;
            this.xpButtonLoadCalendar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonLoadCalendar.ImageIndex = 6;
            this.xpButtonLoadCalendar.ImageList = this.imageListIcons;
            this.xpButtonLoadCalendar.Location = new System.Drawing.Point(616, 584);
            this.xpButtonLoadCalendar.Name = "xpButtonLoadCalendar";
            this.xpButtonLoadCalendar.Pressed = false;
            this.xpButtonLoadCalendar.Size = new System.Drawing.Size(104, 23);
            this.xpButtonLoadCalendar.TabIndex = 35;
            this.xpButtonLoadCalendar.Text = "Load Calendar";
            this.toolTips.SetToolTip(this.xpButtonLoadCalendar, "Load calendar from a file");
            this.xpButtonLoadCalendar.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonLoadCalendar.Click += new System.EventHandler(this.xpButtonLoadCalendar_Click);
            // 
            // openFileDialogPhoto
            // 
            this.openFileDialogPhoto.Filter = "Calendar files (*.calendar)|*.calendar";
            // 
            // xpButtonPrintCalendar
            // 
            this.xpButtonPrintCalendar.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonPrintCalendar.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonPrintCalendar.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonPrintCalendar.BtnStyle = BrileTor.ExtendedInterface.XPStyle.BoxStyle;
            this.xpButtonPrintCalendar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonPrintCalendar.ImageIndex = 7;
            this.xpButtonPrintCalendar.ImageList = this.imageListIcons;
            this.xpButtonPrintCalendar.Location = new System.Drawing.Point(744, 536);
            this.xpButtonPrintCalendar.Name = "xpButtonPrintCalendar";
            this.xpButtonPrintCalendar.Pressed = false;
            this.xpButtonPrintCalendar.Size = new System.Drawing.Size(104, 23);
            this.xpButtonPrintCalendar.TabIndex = 36;
            this.xpButtonPrintCalendar.Text = "Print Calendar";
            this.toolTips.SetToolTip(this.xpButtonPrintCalendar, "Send calendar to printer");
            this.xpButtonPrintCalendar.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonPrintCalendar.Click += new System.EventHandler(this.xpButtonPrintCalendar_Click);
            // 
            // printDocument
            // 
            this.printDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_EndPrint);
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 623);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(968, 23);
            this.progressBar.TabIndex = 37;
            // 
            // PhotoCalendarForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(968, 646);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.xpButtonPrintCalendar);
            this.Controls.Add(this.xpButtonLoadCalendar);
            this.Controls.Add(this.groupBoxRight);
            this.Controls.Add(this.xpButtonCancel);
            this.Controls.Add(this.groupBoxPreview);
            this.Controls.Add(this.xpButtonBackward);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.xpButtonAddMonth);
            this.Controls.Add(this.xpButtonSaveCalendar);
            this.Controls.Add(this.xpButtonForward);
            this.Controls.Add(this.labelPageCountStatus);
            this.Name = "PhotoCalendarForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Photo Calendar";
            this.Closed += new System.EventHandler(this.PhotoCalendarForm_Closed);
            this.groupBoxPhotoPackage.ResumeLayout(false);
            this.groupBoxPackagePreview.ResumeLayout(false);
            this.panelPackage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackageOffset)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBoxPreview.ResumeLayout(false);
            this.panelPreview.ResumeLayout(false);
            this.panelCalendar.ResumeLayout(false);
            this.panelPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBoxRight.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYear)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
