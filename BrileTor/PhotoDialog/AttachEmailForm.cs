/*
 * The dialog converts every image of the document shown in the preview into a resized JPEG in an
 * attachment folder, then passes those files and a semicolon-joined address string to
 * SendEmailForm. The constructor takes size and quality from the options, or uses defaults, makes
 * sure the folder exists and ends in a backslash, and then estimates the size of one attachment.
 * Changing the size combo or the quality track bar runs EstimateFileSize again. Load fills the
 * recipient list with rows whose check boxes start checked, and Send reads those check boxes. On
 * close, the options are written back when the quality was changed, and the list and preview are
 * disposed.
 */
namespace BrileTor.PhotoDialog
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;
	using System.Text;
	using System.IO;

	using BrileTor.ApplicationFramework;
	using BrileTor.ApplicationFramework.Documents;
	using BrileTor.ExtendedInterface;
	using BrileTor.GraphicFilters;
	using BrileTor.PhotoMessageBox;
	using BrileTor.PhotoBrowser;
	using BrileTor.SystemFramework;

	/// <summary>
	/// Attach currently selected photo to email
	/// </summary>
	[System.CLSCompliant(true)]
	public class AttachEmailForm : System.Windows.Forms.Form
	{

		private System.Windows.Forms.GroupBox groupBox1;
		private PhotoAlbumBrowser photoPreview;
		private GlacialComponents.Controls.GlacialList glacialListContacts;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxPhotoSize;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddRecipient;
		private XPButton xpButtonContactBook;
		private XPButton xpButtonOk;
		private XPButton xpButtonCancel;
		private ImageList imageListIcons;
		private IContainer components;
		
		private PhotoAlbumOptions options;
		private PhotoContactCollection contacts;
		private TrackBar trackBarQuality;
		private LinkLabel linkLabel1;
		private GroupBox groupBoxRight;
		private string attchmentPath;
		private LinkLabel linkLabelEstimateSize;
		private TextBox textBoxEstimatedSize;
		private ToolTip toolTips;
		private XPButton xpButtonHelp;
		private Label labelQuality;
		private bool bOptionModified;

		/// <summary>
		/// Indices into imageListIcons. User and Group are stored in column 1 of each recipient
		/// row, and BuildAddressString uses that value to decide whether the row's Tag is a Contact
		/// or a Group.
		/// </summary>
		private enum ImageIndex
		{
			User = 0,
			Group = 1,
			AddUser = 2,
			Contacts = 3,
			Send = 4,
		}

		public AttachEmailForm(PhotoAlbumDocument doc, PhotoAlbumOptions settings, PhotoContactCollection conts)
		{
			InitializeComponent();
			// The document is assigned before the combo and track bar are set, because their
			// change events call EstimateFileSize, which reads photoPreview.Document.
			photoPreview.Document = doc;
			photoPreview.PreviewSize = 140;

			options = settings;
			contacts = conts;

			if( options != null )
			{
				// The stored PhotoSize value is used directly as the combo index, so the enum
				// order must match the order of the combo items.
				comboBoxPhotoSize.SelectedIndex = (int)options.EmailPhotoSize;
				trackBarQuality.Value = options.EmailQuality;
				if( options.EmailFilePath != "" )
					attchmentPath = options.EmailFilePath;
				else
					attchmentPath = Path.Combine(Application.StartupPath, "Data\\EmailAttachments");
			}
			else
			{
				attchmentPath = Path.Combine(Application.StartupPath, "Data\\EmailAttachments");
				comboBoxPhotoSize.SelectedIndex = 1;	// medium size
				trackBarQuality.Value = 50;	// medium quality
			}

			if( !Directory.Exists(attchmentPath) )
				Directory.CreateDirectory(attchmentPath);
			// Attachment paths are built by plain string concatenation, such as attchmentPath +
			// "temp0000.jpg", so the folder path must end with the separator.
			if( !attchmentPath.EndsWith("\\") )
				attchmentPath += "\\";

			// call trackBarQuality_ValueChanged() event handler to update display
			trackBarQuality_ValueChanged(null, null);

			// The explicit handler call above sets the flag to true, so it is reset here; only
			// changes made by the user cause a registry write on close.
			bOptionModified = false;

			// estimate email size
			EstimateFileSize();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new ResourceManager(typeof(AttachEmailForm));
			GlacialComponents.Controls.GLColumn glColumn1 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn2 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn3 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn4 = new GlacialComponents.Controls.GLColumn();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.photoPreview = new BrileTor.PhotoBrowser.PhotoAlbumBrowser();
			this.xpButtonAddRecipient = new XPButton();
			this.imageListIcons = new ImageList(this.components);
			this.xpButtonContactBook = new XPButton();
			this.glacialListContacts = new GlacialComponents.Controls.GlacialList();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.xpButtonOk = new XPButton();
			this.xpButtonCancel = new XPButton();
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.textBoxEstimatedSize = new System.Windows.Forms.TextBox();
			this.linkLabelEstimateSize = new System.Windows.Forms.LinkLabel();
			this.labelQuality = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.trackBarQuality = new System.Windows.Forms.TrackBar();
			this.comboBoxPhotoSize = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTips = new System.Windows.Forms.ToolTip(this.components);
			this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBoxRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarQuality)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.photoPreview);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(160, 320);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Attachments";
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
			this.photoPreview.Size = new System.Drawing.Size(154, 301);
			this.photoPreview.TabIndex = 0;
			this.photoPreview.UsePreview = false;
			// 
			// xpButtonAddRecipient
			// 
			this.xpButtonAddRecipient.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAddRecipient.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAddRecipient.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAddRecipient.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonAddRecipient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAddRecipient.ImageIndex = 2;
			this.xpButtonAddRecipient.ImageList = this.imageListIcons;
			this.xpButtonAddRecipient.Location = new System.Drawing.Point(224, 344);
			this.xpButtonAddRecipient.Name = "xpButtonAddRecipient";
			this.xpButtonAddRecipient.Pressed = false;
			this.xpButtonAddRecipient.Size = new System.Drawing.Size(104, 23);
			this.xpButtonAddRecipient.TabIndex = 2;
			this.xpButtonAddRecipient.Text = "Add Recipient...";
			this.toolTips.SetToolTip(this.xpButtonAddRecipient, "Add email recipient");
			this.xpButtonAddRecipient.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonAddRecipient.Visible = false;
			this.xpButtonAddRecipient.Click += new System.EventHandler(this.xpButtonAddRecipient_Click);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xpButtonContactBook
			// 
			this.xpButtonContactBook.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonContactBook.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonContactBook.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonContactBook.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonContactBook.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonContactBook.ImageIndex = 3;
			this.xpButtonContactBook.ImageList = this.imageListIcons;
			this.xpButtonContactBook.Location = new System.Drawing.Point(344, 344);
			this.xpButtonContactBook.Name = "xpButtonContactBook";
			this.xpButtonContactBook.Pressed = false;
			this.xpButtonContactBook.Size = new System.Drawing.Size(104, 23);
			this.xpButtonContactBook.TabIndex = 3;
			this.xpButtonContactBook.Text = "Contact Book...";
			this.toolTips.SetToolTip(this.xpButtonContactBook, "Show contact book");
			this.xpButtonContactBook.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonContactBook.Visible = false;
			this.xpButtonContactBook.Click += new System.EventHandler(this.xpButtonContactBook_Click);
			// 
			// glacialListContacts
			// 
			this.glacialListContacts.AllowColumnResize = true;
			this.glacialListContacts.AllowMultiselect = false;
			this.glacialListContacts.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.glacialListContacts.AlternatingColors = false;
			this.glacialListContacts.AutoHeight = true;
			this.glacialListContacts.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glacialListContacts.BackgroundStretchToFit = true;
			glColumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn1.CheckBoxes = false;
			glColumn1.ImageIndex = -1;
			glColumn1.Name = "ColumnCheck";
			glColumn1.NumericSort = false;
			glColumn1.Text = "";
			glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn1.Width = 20;
			glColumn2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn2.CheckBoxes = false;
			glColumn2.ImageIndex = -1;
			glColumn2.Name = "ColumnType";
			glColumn2.NumericSort = false;
			glColumn2.Text = "";
			glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn2.Width = 20;
			glColumn3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.TextBox;
			glColumn3.CheckBoxes = false;
			glColumn3.ImageIndex = -1;
			glColumn3.Name = "ColumnName";
			glColumn3.NumericSort = false;
			glColumn3.Text = "Name";
			glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn3.Width = 120;
			glColumn4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.TextBox;
			glColumn4.CheckBoxes = false;
			glColumn4.ImageIndex = -1;
			glColumn4.Name = "ColumnEmail";
			glColumn4.NumericSort = false;
			glColumn4.Text = "Address";
			glColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn4.Width = 160;
			this.glacialListContacts.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
																									 glColumn1,
																									 glColumn2,
																									 glColumn3,
																									 glColumn4});
			this.glacialListContacts.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
			this.glacialListContacts.FullRowSelect = true;
			this.glacialListContacts.GridColor = System.Drawing.Color.LightGray;
			this.glacialListContacts.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
			this.glacialListContacts.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
			this.glacialListContacts.GridTypes = GlacialComponents.Controls.GLGridTypes.gridNormal;
			this.glacialListContacts.HeaderHeight = 22;
			this.glacialListContacts.HeaderVisible = true;
			this.glacialListContacts.HeaderWordWrap = false;
			this.glacialListContacts.HotColumnTracking = false;
			this.glacialListContacts.HotItemTracking = false;
			this.glacialListContacts.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glacialListContacts.HoverEvents = false;
			this.glacialListContacts.HoverTime = 1;
			this.glacialListContacts.ImageList = this.imageListIcons;
			this.glacialListContacts.ItemHeight = 17;
			this.glacialListContacts.ItemWordWrap = false;
			this.glacialListContacts.Location = new System.Drawing.Point(16, 24);
			this.glacialListContacts.Name = "glacialListContacts";
			this.glacialListContacts.Selectable = true;
			this.glacialListContacts.SelectedTextColor = System.Drawing.Color.White;
			this.glacialListContacts.SelectionColor = System.Drawing.Color.DarkBlue;
			this.glacialListContacts.ShowBorder = true;
			this.glacialListContacts.ShowFocusRect = false;
			this.glacialListContacts.Size = new System.Drawing.Size(272, 280);
			this.glacialListContacts.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
			this.glacialListContacts.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glacialListContacts.TabIndex = 4;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.glacialListContacts);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(184, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(304, 320);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Select Recipients";
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageIndex = 4;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(480, 360);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 6;
			this.xpButtonOk.Text = "&Send";
			this.toolTips.SetToolTip(this.xpButtonOk, "Sent email");
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonOk.Click += new System.EventHandler(this.xpButtonOk_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 6;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(584, 360);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 7;
			this.xpButtonCancel.Text = "&Close";
			this.toolTips.SetToolTip(this.xpButtonCancel, "Close dialog");
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.textBoxEstimatedSize);
			this.groupBoxRight.Controls.Add(this.linkLabelEstimateSize);
			this.groupBoxRight.Controls.Add(this.labelQuality);
			this.groupBoxRight.Controls.Add(this.linkLabel1);
			this.groupBoxRight.Controls.Add(this.trackBarQuality);
			this.groupBoxRight.Controls.Add(this.comboBoxPhotoSize);
			this.groupBoxRight.Controls.Add(this.label1);
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(504, 16);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(160, 320);
			this.groupBoxRight.TabIndex = 8;
			this.groupBoxRight.TabStop = false;
			this.groupBoxRight.Text = "Size and Quality";
			// 
			// textBoxEstimatedSize
			// 
			this.textBoxEstimatedSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxEstimatedSize.Location = new System.Drawing.Point(16, 242);
			this.textBoxEstimatedSize.Name = "textBoxEstimatedSize";
			this.textBoxEstimatedSize.ReadOnly = true;
			this.textBoxEstimatedSize.Size = new System.Drawing.Size(72, 13);
			this.textBoxEstimatedSize.TabIndex = 11;
			this.textBoxEstimatedSize.Text = "10";
			this.textBoxEstimatedSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// linkLabelEstimateSize
			// 
			this.linkLabelEstimateSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabelEstimateSize.Location = new System.Drawing.Point(16, 208);
			this.linkLabelEstimateSize.Name = "linkLabelEstimateSize";
			this.linkLabelEstimateSize.Size = new System.Drawing.Size(120, 23);
			this.linkLabelEstimateSize.TabIndex = 10;
			this.linkLabelEstimateSize.TabStop = true;
			this.linkLabelEstimateSize.Text = "Estimated File Size";
			this.linkLabelEstimateSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelQuality
			// 
			this.labelQuality.Location = new System.Drawing.Point(32, 176);
			this.labelQuality.Name = "labelQuality";
			this.labelQuality.TabIndex = 8;
			this.labelQuality.Text = "6 (medium)";
			this.labelQuality.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// linkLabel1
			// 
			this.linkLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabel1.Location = new System.Drawing.Point(16, 104);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.TabIndex = 7;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Image quality";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// trackBarQuality
			// 
			this.trackBarQuality.LargeChange = 25;
			this.trackBarQuality.Location = new System.Drawing.Point(16, 136);
			this.trackBarQuality.Maximum = 100;
			this.trackBarQuality.Name = "trackBarQuality";
			this.trackBarQuality.Size = new System.Drawing.Size(136, 45);
			this.trackBarQuality.SmallChange = 5;
			this.trackBarQuality.TabIndex = 6;
			this.trackBarQuality.TickFrequency = 5;
			this.toolTips.SetToolTip(this.trackBarQuality, "Image quality");
			this.trackBarQuality.ValueChanged += new System.EventHandler(this.trackBarQuality_ValueChanged);
			// 
			// comboBoxPhotoSize
			// 
			this.comboBoxPhotoSize.Items.AddRange(new object[] {
																   "320 x 240 pixels",
																   "640 x 480 pixels",
																   "800x 600 pixels",
																   "1024x 768 pixels",
																   "1280x 960 pixels",
																   "Use Original Size"});
			this.comboBoxPhotoSize.Location = new System.Drawing.Point(16, 64);
			this.comboBoxPhotoSize.Name = "comboBoxPhotoSize";
			this.comboBoxPhotoSize.Size = new System.Drawing.Size(128, 21);
			this.comboBoxPhotoSize.TabIndex = 1;
			this.comboBoxPhotoSize.Text = "Medium (640x480)";
			this.toolTips.SetToolTip(this.comboBoxPhotoSize, "Photo size");
			this.comboBoxPhotoSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxPhotoSize_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Size:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// xpButtonHelp
			// 
			this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 7;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(376, 360);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 9;
			this.xpButtonHelp.Text = "&Help";
			this.toolTips.SetToolTip(this.xpButtonHelp, "Sent email");
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
			// 
			// AttachEmailForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(690, 400);
			this.Controls.Add(this.xpButtonHelp);
			this.Controls.Add(this.groupBoxRight);
			this.Controls.Add(this.xpButtonOk);
			this.Controls.Add(this.xpButtonCancel);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.xpButtonAddRecipient);
			this.Controls.Add(this.xpButtonContactBook);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "AttachEmailForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Attach Selected Photo to Email";
			this.Load += new System.EventHandler(this.AttachEmailForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AttachEmailForm_KeyUp);
			this.Closed += new System.EventHandler(this.AttachEmailForm_Closed);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBoxRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarQuality)).EndInit();
			this.ResumeLayout(false);

		}

		#region Event handlers

		/// <summary>
		/// Estimate attachment email file size by create a dummy attachment
		/// creation based on current settings (size, quality)
		/// </summary>
		private void EstimateFileSize()
		{
			PhotoAlbumDocument doc = (PhotoAlbumDocument)photoPreview.Document;
			// Only the first image is used for the estimate, so this assumes the document holds at
			// least one image.
			ImageEntry entry = doc.Images[0];
			string dummyfile = attchmentPath + "temp0000.jpg";
			if( !entry.PhotoCreated )
				entry.CreatePhoto();

			// The file is written, measured and then deleted. For example, a 51200-byte JPEG
			// passes 50.0 to FormatFileSize. If the file is missing after the save, the displayed
			// text is left unchanged.
			BitmapConverter.ResizeSaveBitmapToJpeg(dummyfile, entry.Photo, GetSize(entry.Photo), trackBarQuality.Value);
			if( File.Exists(dummyfile) )
			{
				FileInfo fileInfo = new FileInfo(dummyfile);
				textBoxEstimatedSize.Text = Utils.FormatFileSize(fileInfo.Length / 1024f);
				File.Delete(dummyfile);
			}
		}

		private System.Drawing.Size GetSize(Bitmap bitmap)
		{
			// The combo index is cast to PhotoSize. Any value without a case, such as no
			// selection, falls through to 640 x 480.
			PhotoSize selectedSize = (PhotoSize) comboBoxPhotoSize.SelectedIndex;
			switch( selectedSize )
			{
				case PhotoSize.Size320:
					return new Size(320, 240);
				case PhotoSize.Size640:
					return new Size(640, 480);
				case PhotoSize.Size800:
					return new Size(800, 600);
				case PhotoSize.Size1024:
					return new Size(1024, 768);
				case PhotoSize.Size1280:
					return new Size(1280, 960);
				case PhotoSize.OriginalSize:
					// Use Original Size keeps the bitmap's own dimensions, so the JPEG is
					// re-encoded at the chosen quality but not scaled.
					return new Size(bitmap.Width, bitmap.Height);
				default:
					return new Size(640, 480);
			}
		}
		
		private string[] BuildAttchments()
		{
			// build attachment file array for all selected images
			PhotoAlbumDocument doc = (PhotoAlbumDocument)photoPreview.Document;
			// The array is sized for every image, but only successful conversions are stored,
			// packed at the front by iFileCount.
			string[] attaches = new string[doc.Images.Count];
			int iFileCount = 0;

			for( int i = 0; i < doc.Images.Count; ++i)
			{
				ImageEntry entry = doc.Images[i];
				FileInfo fileInfo = new FileInfo(entry.FileName);
				// Only the text before the first dot is kept. For example, "beach.day.png" becomes
				// attchmentPath + "beach.jpg".
				string[] s = fileInfo.Name.Split('.');

				string newFilename = attchmentPath + s[0] + ".jpg";
				if( !entry.PhotoCreated )
					entry.CreatePhoto();

				if( BitmapConverter.ResizeSaveBitmapToJpeg(newFilename, entry.Photo, GetSize(entry.Photo), trackBarQuality.Value) )
				{
					attaches[iFileCount++] = newFilename;
				}

			}

			// If every conversion succeeded, the full array is returned. Otherwise the first
			// iFileCount entries are copied; for example, 3 images with 1 failure gives a
			// 2-element array.
			if( iFileCount == doc.Images.Count )
				return attaches;

			string[] tmpValidAttaches = new string[iFileCount];
			for( int i = 0; i < iFileCount; ++i )
				tmpValidAttaches[i] = attaches[i];
			return tmpValidAttaches;
		}

		/// <summary>
		/// Construct selected recipients emails
		/// </summary>
		private string BuildAddressString()
		{
			StringBuilder sb = new StringBuilder();
			try
			{

				// Each row holds a CheckBox in sub-item 0 and a type icon in sub-item 1. Only
				// checked rows add addresses, and every address is followed by ";", for example
				// "a@x;b@y;".
				foreach( GlacialComponents.Controls.GLItem item in glacialListContacts.Items )
				{
					CheckBox cbox = (CheckBox)item.SubItems[0].Control;
					if( cbox.Checked )
					{
						if( item.SubItems[1].ImageIndex == (int)ImageIndex.User )
						{
							// this is an pErsonal contact
							Contact cont = (Contact)item.Tag;
							for( int i = 0; i < cont.EmailAddresses.Count; ++i )
							{
								EmailAddress email = (EmailAddress)cont.EmailAddresses[i];
								sb.Append(email.Address).Append(";");
							}
						}
						else
						{
							Group group = (Group)item.Tag;

							// this is a group
							foreach( PhotoContact contact in group.Items )
							{
								// Every member of a group is cast to Contact, so a group must
								// contain only personal contacts.
								Contact cont = (Contact)contact;
								for( int i = 0; i < cont.EmailAddresses.Count; ++i )
								{
									EmailAddress addr = (EmailAddress)cont.EmailAddresses[i];
									sb.Append(addr.Address).Append(";");
								}
							}

						}
					}
				}
			}
			catch(Exception e)
			{
				// Any exception is logged, and the addresses appended before it are still
				// returned.
				LoggingError("AttachEmailForm:BuildAddressString - " + e.ToString());
			}

			return sb.ToString();
		}

		/// <summary>
		/// Save settings to registry, dispose controls.
		/// This is necessary to free up all gdi objects 
		/// </summary>
		private void AttachEmailForm_Closed(object sender, System.EventArgs e)
		{
			// options is non-null here whenever the flag is set, because the flag is only set
			// inside the options != null branch of trackBarQuality_ValueChanged.
			if( bOptionModified )
				options.WriteToRegistry();

			// free up gdi objects
			this.glacialListContacts.Dispose();
			this.photoPreview.Dispose();
		}

		private void AttachEmailForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// populate contacts
				foreach( PhotoContact photocontact in contacts )
				{
					GlacialComponents.Controls.GLItem item = glacialListContacts.Items.Add("");
					CheckBox cb = new CheckBox();
					// Every recipient starts checked, so by default the email goes to all contacts
					// and groups.
					cb.Checked = true;
					if( photocontact.Type == ContactType.Personal )
					{
						// personal contact
						Contact contact = (Contact)photocontact;
						item.SubItems[0].Control = cb;
					
						item.SubItems[1].ImageIndex = (int)ImageIndex.User;
						item.SubItems[2].Text = contact.FullName();
						// Group rows set no address text; their addresses are gathered from the
						// members when the email is built.
						item.SubItems[3].Text = contact.Address();
						item.Tag = contact;
					}
					else
					{
						// contact group
						Group grp = (Group)photocontact;
						item.SubItems[0].Control = cb;
						item.SubItems[1].ImageIndex = (int)ImageIndex.Group;
						item.SubItems[2].Text = grp.FullName();
						item.Tag = grp;
					}
				}
			}
			catch(Exception e2)
			{
				LoggingError("AttachEmailForm:AttachEmailForm_Load - " + e2.ToString());
			}
		}

		private void linkLabelKeepRatio_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// popup aspect ratio information
				TipBalloon tip = new TipBalloon();
				tip.Message = StringManager.GetString("IDS_ATTACH_ASPECTRATIO");
				// MousePosition is in screen coordinates, so it is converted to client coordinates
				// before the balloon is placed.
				System.Drawing.Point pos = this.PointToClient(new Point(MousePosition.X, MousePosition.Y));
				tip.setBalloonPosition(this, pos);
				tip.Show();
			}
			catch(Exception e2)
			{
				LoggingError("AttachEmailForm:linkLabelKeepRatio_LinkClicked - " + e2.ToString());
			}
		}

		private void xpButtonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Attachments are built before the send dialog opens, so the JPEGs already exist
				// on disk when SendEmailForm receives their paths.
				string[] attaches = BuildAttchments();

				// send email
				SendEmailForm email = new SendEmailForm(attaches, BuildAddressString());
				DialogResult result = email.ShowDialog();
				// This dialog closes only when the send dialog returns OK. Any other result leaves
				// it open so the recipients or settings can be changed.
				if( result == DialogResult.OK )
				{
					this.Close();
				}
			}
			catch(Exception e2)
			{
				LoggingError("AttachEmailForm:xpButtonOk_Click - " + e2.ToString());
			}
		}

		private void xpButtonAddRecipient_Click(object sender, System.EventArgs e)
		{
			try
			{
				NewContactForm newC = new NewContactForm(true);
				DialogResult result = newC.ShowDialog();
				if( result == DialogResult.OK )
				{
					// add to list
					Contact cont = (Contact)newC.PhotoContact;
					GlacialComponents.Controls.GLItem item = glacialListContacts.Items.Add("");
					item.SubItems[0].ImageIndex = (int)ImageIndex.User;
					item.SubItems[1].Text = cont.FullName();
					item.SubItems[2].Text = cont.Address();
					item.Tag = cont;
					glacialListContacts.Invalidate(true);	// update selection status
				}
			}
			catch(Exception e2)
			{
				LoggingError("AttachEmailForm:xpButtonAddRecipient_Click - " + e2.ToString());
			}
		}

		private void xpButtonContactBook_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The contact book edits the shared contacts collection; the rows of this dialog
				// are built only in Load.
				PhotoContactForm contactBook = new PhotoContactForm(contacts);
				DialogResult result = contactBook.ShowDialog();
			}
			catch(Exception e2)
			{
				LoggingError("AttachEmailForm:xpButtonContactBook_Click - " + e2.ToString());
			}

		}

		private void trackBarQuality_ValueChanged(object sender, System.EventArgs e)
		{
			string v = trackBarQuality.Value.ToString();
			if( options != null )
			{
				// Quality changes are written straight into the shared options, and the flag
				// records that they must be saved when the dialog closes.
				bOptionModified = true;
				options.EmailQuality = this.trackBarQuality.Value;
			}

			// The value falls into bands of 25. For example, 60 shows "60 (Medium)", 99 shows "99
			// (Hight)" and only 100 shows "(Maximum)".
			if( trackBarQuality.Value < 25 )
				labelQuality.Text = v + " (Lowest)";
			else if( trackBarQuality.Value < 50 )
				labelQuality.Text = v + " (Low)";
			else if( trackBarQuality.Value < 75 )
				labelQuality.Text = v + " (Medium)";
			else if( trackBarQuality.Value < 100 )
				labelQuality.Text = v + " (Hight)";
			else
				labelQuality.Text = v + " (Maximum)";
			// estimate email size
			EstimateFileSize();
		}

		private void comboBoxPhotoSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// estimate email size
			EstimateFileSize();
		}

		private void AttachEmailForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is enabled in InitializeComponent, so F1 reaches this handler even when a
			// child control has focus.
			if( e.KeyData == Keys.F1 )
			{
				Utils.OnHelpRequested(this, new HelpEventArgs(MousePosition), @"AttachPhotoToEmail.htm");
			}
		}

		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			Utils.OnHelpRequested(this, new HelpEventArgs(MousePosition), @"AttachPhotoToEmail.htm");
		}
		#endregion

		private void LoggingError(string msg)
		{
			// All errors from this dialog go through this one method to the shared logger.
			Utils.LogginError(msg);	// logging route
		}
	}
}
