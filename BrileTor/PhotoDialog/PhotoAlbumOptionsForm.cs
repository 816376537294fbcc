/*
 * Lets the user view and edit a PhotoAlbumOptions object through seven property panes: General,
 * Files, E-mail, Camera, Scanner, File Types and Alarm Setting. The constructor keeps the caller's
 * options object, and InitControls copies each stored value into its control. Most change handlers
 * then write the new value straight back into that shared object and set bOptionChanged. The
 * minimum file size, the file-type filter, the folder list and the alarm settings are read from
 * the controls only when Ok runs CommitSettings, after which the options are written to the
 * registry. Cancel, and any close other than Ok, reloads the options from the registry to undo the
 * in-place edits, and help requests from the Help button and F1 pass through OnHelpRequested.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ApplicationFramework;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;
using BrileTor.GraphicObjects;
using BrileTor.TimePicker;
using BrileTor.PhotoMessageBox;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for Options.
	/// </summary>
	[System.CLSCompliant(true)]
	public class PhotoAlbumOptionsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private WRM.Windows.Forms.PropertyTree propertyTreeAlbum;
		/// <summary>
		/// Owns the designer components created with it, such as imageListIcons, and Dispose
		/// releases them.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private WRM.Windows.Forms.PropertyPane ppPaneGeneral;
        private WRM.Windows.Forms.PropertyPane ppPaneFiles;
        private WRM.Windows.Forms.PropertyPane ppPaneEmail;
        private WRM.Windows.Forms.PropertyPane ppPaneCamera;
        private WRM.Windows.Forms.PropertyPane ppPaneScanner;
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxPhotoSize;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButtonInches;
		private System.Windows.Forms.RadioButton radioButtonCentermeters;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox4;
		/// <summary>
		/// Its items, in display order, are the source that ChangeOptionsFolders copies into
		/// albumOptions.MonitorFolders.
		/// </summary>
		private System.Windows.Forms.ListBox listBoxMonitorFolders;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelTips;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxEmail;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.ComboBox comboBoxCameras;
		private System.Windows.Forms.CheckBox checkBoxDeletePhotos;
		private System.Windows.Forms.CheckBox checkBoxImportAllPhotos;
		private System.Windows.Forms.CheckBox checkBoxDefaultApp;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.CheckBox checkBoxImportSubFolder;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.CheckBox checkBoxScannerSubFolder;
		private System.Windows.Forms.Label labelScannerFileName;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.ComboBox comboBoxScanners;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox comboBoxScannerFileType;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// The same instance the caller passed in, edited in place by the change handlers.
		/// buttonRestore_Click is the only code that points it at a new object.
		/// </summary>
		private PhotoAlbumOptions albumOptions;
		private System.Windows.Forms.GroupBox groupBox13;
		/// <summary>
		/// Each item's index equals a MimeType value. BuildFileTypeList writes the items in that
		/// order and BuildFormatFilter casts the checked indices back to MimeType.
		/// </summary>
		private System.Windows.Forms.CheckedListBox checkedListBoxFileTypes;
		private System.Windows.Forms.Label labelFileTypes;
        private WRM.Windows.Forms.PropertyPane ppPaneFileTypes;
		private System.Windows.Forms.Label labelEmailFile;
		private System.Windows.Forms.Label labelCameraFileName;
		/// <summary>
		/// Runs from 0 to 100 in the designer. SetQualityLabels maps that range onto its five
		/// quality bands.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarEmailQuality;
		private System.Windows.Forms.ComboBox comboBoxEmailSize;
		private System.Windows.Forms.TrackBar trackBarScannerQuality;
		private System.Windows.Forms.CheckBox checkBoxQuickGuide;
		private System.Windows.Forms.Label labelEmailQuality;
		private System.Windows.Forms.Label labelScannerQuality;
		private System.Windows.Forms.CheckBox checkBoxOnlyPhoto;
		private System.Windows.Forms.LinkLabel linkLabelOnlyDigitalPhotos;
		private BrileTor.ExtendedInterface.XPButton xpButtonRemoveFolder;
		private BrileTor.ExtendedInterface.XPButton xpButtonMonitorFolders;
		private BrileTor.ExtendedInterface.XPButton xpButtonBrowseEmailFile;
		private BrileTor.ExtendedInterface.XPButton xpButtonBrowseCameraFile;
		private BrileTor.ExtendedInterface.XPButton xpButtonBrowseScannerFile;
		private BrileTor.ExtendedInterface.XPButton xpButtonDeselectAll;
		private BrileTor.ExtendedInterface.XPButton xpButtonSelectAll;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private BrileTor.ExtendedInterface.XPButton xpButtonHelp;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private System.Windows.Forms.CheckBox checkBoxUsePreview;
		private System.Windows.Forms.GroupBox groupBoxTipsUsePreview;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox pictureBoxTipsUsePreview;
        private WRM.Windows.Forms.PropertyPane ppPaneAlarmSettings;
		private System.Windows.Forms.RadioButton radioButtonTimerEveryDay;
		private System.Windows.Forms.RadioButton radioButtonTimerWeekDays;
		private System.Windows.Forms.RadioButton radioButtonTimerOnce;
		private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
		private System.Windows.Forms.DateTimePicker dateTimePickerStart;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox checkBoxTimer;
		private BrileTor.ExtendedInterface.XPButton xpButtonRemovePhone;
		/// <summary>
		/// Like the sound and e-mail lists, it starts with one placeholder entry from the designer,
		/// which InitializeAlarmSettings clears before loading the stored list.
		/// </summary>
		private System.Windows.Forms.ListBox listBoxPhones;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddPhone;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckBox checkBoxPhone;
		private BrileTor.ExtendedInterface.XPButton xpButtonRemoveSound;
		private System.Windows.Forms.ListBox listBoxSounds;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddMusic;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.CheckBox checkBoxSound;
		private BrileTor.ExtendedInterface.XPButton xpButtonRemoveEmail;
		private System.Windows.Forms.ListBox listBoxEmails;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddEmail;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.CheckBox checkBoxEmail;
		private BrileTor.TimePicker.TimePicker timePickerStart;
		private BrileTor.TimePicker.TimePicker timePickerEnd;
		private System.Windows.Forms.Panel panelSetTimer;
		private System.Windows.Forms.Panel panelAlarmPhone;
		private System.Windows.Forms.Panel panelAlarmSound;
		private System.Windows.Forms.Panel panelAlarmEmail;
		private System.Windows.Forms.ImageList imageListIcons;
		/// <summary>
		/// Used only to pick alarm sound files. The constructor sets its filter and starting
		/// folder.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.CheckBox checkBoxAutoBackup;
        private System.Windows.Forms.CheckBox checkBoxHideStudio;
        /// <summary>
        /// Limited to 2 through 1000, stepping by 10, and read back only when CommitSettings runs.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudFileSize;
		private System.Windows.Forms.CheckBox checkBoxEnableLogging;
        private CheckBox checkBoxEnableTooltip;
		/// <summary>
		/// Set by almost every change handler, and the code never clears it except after a registry
		/// reload. It decides whether Ok commits and writes to the registry, and whether Cancel or
		/// closing reloads from the registry.
		/// </summary>
		private bool bOptionChanged = false;
		/// <summary>
		/// Replaced by a new balloon on each click of the "only digital photos" link.
		/// </summary>
		private TipBalloon tipBalloon = null;
		
        /// <summary>
        /// The options object must be set before InitControls runs, because every control is filled
        /// from it.
        /// </summary>
        public PhotoAlbumOptionsForm(PhotoAlbumOptions options)
		{
			//
			// Required for Win Form Designer support
			//
			InitializeComponent();

			// The change handlers edit this object in place, so the caller's instance reflects
			// edits before Ok. Cancel restores it from the registry.
			albumOptions = options;
			// Loading the controls raises their change handlers, which is why bOptionChanged can
			// already be true when the form first shows.
			InitControls();
			// Only wave files can be picked as alarm sounds. The picker starts in the Data folder
			// under the application directory.
			openFileDialog.Filter = "Wave files (wav)|*.wav";
			// Path.Combine appends "Data\" to the startup folder, so the dialog opens inside that
			// subfolder.
			openFileDialog.InitialDirectory = Path.Combine(Application.StartupPath, @"Data\");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base form always gets to release its own resources, whichever way disposal was
			// reached.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoAlbumOptionsForm));
			this.propertyTreeAlbum = new WRM.Windows.Forms.PropertyTree();
			this.ppPaneGeneral = new WRM.Windows.Forms.PropertyPane();
			this.checkBoxEnableLogging = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBoxHideStudio = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoBackup = new System.Windows.Forms.CheckBox();
			this.radioButtonCentermeters = new System.Windows.Forms.RadioButton();
			this.radioButtonInches = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxEnableTooltip = new System.Windows.Forms.CheckBox();
            this.groupBoxTipsUsePreview = new System.Windows.Forms.GroupBox();
            this.pictureBoxTipsUsePreview = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxUsePreview = new System.Windows.Forms.CheckBox();
            this.comboBoxPhotoSize = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxQuickGuide = new System.Windows.Forms.CheckBox();
			this.ppPaneFiles = new WRM.Windows.Forms.PropertyPane();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.nudFileSize = new System.Windows.Forms.NumericUpDown();
			this.linkLabelOnlyDigitalPhotos = new System.Windows.Forms.LinkLabel();
			this.checkBoxOnlyPhoto = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.xpButtonMonitorFolders = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.xpButtonRemoveFolder = new BrileTor.ExtendedInterface.XPButton();
			this.listBoxMonitorFolders = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ppPaneEmail = new WRM.Windows.Forms.PropertyPane();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.labelEmailQuality = new System.Windows.Forms.Label();
			this.trackBarEmailQuality = new System.Windows.Forms.TrackBar();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxEmailSize = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.xpButtonBrowseEmailFile = new BrileTor.ExtendedInterface.XPButton();
			this.labelEmailFile = new System.Windows.Forms.Label();
			this.comboBoxEmail = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.labelTips = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ppPaneCamera = new WRM.Windows.Forms.PropertyPane();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.xpButtonBrowseCameraFile = new BrileTor.ExtendedInterface.XPButton();
			this.checkBoxImportSubFolder = new System.Windows.Forms.CheckBox();
			this.labelCameraFileName = new System.Windows.Forms.Label();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.checkBoxDefaultApp = new System.Windows.Forms.CheckBox();
			this.checkBoxImportAllPhotos = new System.Windows.Forms.CheckBox();
			this.checkBoxDeletePhotos = new System.Windows.Forms.CheckBox();
			this.comboBoxCameras = new System.Windows.Forms.ComboBox();
			this.ppPaneScanner = new WRM.Windows.Forms.PropertyPane();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.xpButtonBrowseScannerFile = new BrileTor.ExtendedInterface.XPButton();
			this.checkBoxScannerSubFolder = new System.Windows.Forms.CheckBox();
			this.labelScannerFileName = new System.Windows.Forms.Label();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.labelScannerQuality = new System.Windows.Forms.Label();
			this.trackBarScannerQuality = new System.Windows.Forms.TrackBar();
			this.label13 = new System.Windows.Forms.Label();
			this.comboBoxScannerFileType = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.comboBoxScanners = new System.Windows.Forms.ComboBox();
			this.ppPaneFileTypes = new WRM.Windows.Forms.PropertyPane();
			this.xpButtonSelectAll = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonDeselectAll = new BrileTor.ExtendedInterface.XPButton();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.checkedListBoxFileTypes = new System.Windows.Forms.CheckedListBox();
			this.labelFileTypes = new System.Windows.Forms.Label();
			this.ppPaneAlarmSettings = new WRM.Windows.Forms.PropertyPane();
			this.panelSetTimer = new System.Windows.Forms.Panel();
			this.timePickerEnd = new BrileTor.TimePicker.TimePicker();
			this.timePickerStart = new BrileTor.TimePicker.TimePicker();
			this.radioButtonTimerEveryDay = new System.Windows.Forms.RadioButton();
			this.radioButtonTimerWeekDays = new System.Windows.Forms.RadioButton();
			this.radioButtonTimerOnce = new System.Windows.Forms.RadioButton();
			this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
			this.label12 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.checkBoxTimer = new System.Windows.Forms.CheckBox();
			this.panelAlarmPhone = new System.Windows.Forms.Panel();
			this.xpButtonRemovePhone = new BrileTor.ExtendedInterface.XPButton();
			this.listBoxPhones = new System.Windows.Forms.ListBox();
			this.xpButtonAddPhone = new BrileTor.ExtendedInterface.XPButton();
			this.label17 = new System.Windows.Forms.Label();
			this.checkBoxPhone = new System.Windows.Forms.CheckBox();
			this.panelAlarmSound = new System.Windows.Forms.Panel();
			this.xpButtonRemoveSound = new BrileTor.ExtendedInterface.XPButton();
			this.listBoxSounds = new System.Windows.Forms.ListBox();
			this.xpButtonAddMusic = new BrileTor.ExtendedInterface.XPButton();
			this.label18 = new System.Windows.Forms.Label();
			this.checkBoxSound = new System.Windows.Forms.CheckBox();
			this.panelAlarmEmail = new System.Windows.Forms.Panel();
			this.xpButtonRemoveEmail = new BrileTor.ExtendedInterface.XPButton();
			this.listBoxEmails = new System.Windows.Forms.ListBox();
			this.xpButtonAddEmail = new BrileTor.ExtendedInterface.XPButton();
			this.label19 = new System.Windows.Forms.Label();
			this.checkBoxEmail = new System.Windows.Forms.CheckBox();
			this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.propertyTreeAlbum)).BeginInit();
			this.propertyTreeAlbum.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ppPaneGeneral)).BeginInit();
			this.ppPaneGeneral.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBoxTipsUsePreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ppPaneFiles)).BeginInit();
			this.ppPaneFiles.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudFileSize)).BeginInit();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ppPaneEmail)).BeginInit();
			this.ppPaneEmail.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarEmailQuality)).BeginInit();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ppPaneCamera)).BeginInit();
			this.ppPaneCamera.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ppPaneScanner)).BeginInit();
			this.ppPaneScanner.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarScannerQuality)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ppPaneFileTypes)).BeginInit();
			this.ppPaneFileTypes.SuspendLayout();
			this.groupBox13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ppPaneAlarmSettings)).BeginInit();
			this.ppPaneAlarmSettings.SuspendLayout();
			this.panelSetTimer.SuspendLayout();
			this.panelAlarmPhone.SuspendLayout();
			this.panelAlarmSound.SuspendLayout();
			this.panelAlarmEmail.SuspendLayout();
			this.SuspendLayout();
			// 
			// propertyTreeAlbum
			// 
			this.propertyTreeAlbum.ImageList = null;
			this.propertyTreeAlbum.Indent = 19;
			this.propertyTreeAlbum.Location = new System.Drawing.Point(16, 16);
            this.propertyTreeAlbum.Name = "propertyTreeAlbum";
			this.propertyTreeAlbum.SelectedImageIndex = -1;
			this.propertyTreeAlbum.ShowLines = false;
			this.propertyTreeAlbum.ShowPlusMinus = true;
			this.propertyTreeAlbum.ShowRootLines = false;
			this.propertyTreeAlbum.Size = new System.Drawing.Size(608, 376);
			this.propertyTreeAlbum.SplitterColor = System.Drawing.SystemColors.AppWorkspace;
			this.propertyTreeAlbum.SplitterLeft = 184;
			this.propertyTreeAlbum.TabIndex = 7;
            this.propertyTreeAlbum.PaneNodes.Add(this.ppPaneGeneral, 0, -1, -1);
            this.propertyTreeAlbum.PaneNodes.Add(this.ppPaneFiles, 1, -1, -1);
            this.propertyTreeAlbum.PaneNodes.Add(this.ppPaneEmail, 2, -1, -1);
            this.propertyTreeAlbum.PaneNodes.Add(this.ppPaneCamera, 3, -1, -1);
            this.propertyTreeAlbum.PaneNodes.Add(this.ppPaneScanner, 4, -1, -1);
            this.propertyTreeAlbum.PaneNodes.Add(this.ppPaneFileTypes, 5, -1, -1);
            this.propertyTreeAlbum.PaneNodes.Add(this.ppPaneAlarmSettings, 6, -1, -1);
			// 
			// ppPaneGeneral
			// 
			this.ppPaneGeneral.Controls.Add(this.checkBoxEnableLogging);
            this.ppPaneGeneral.Controls.Add(this.groupBox2);
            this.ppPaneGeneral.Controls.Add(this.groupBox1);
            this.ppPaneGeneral.ImageIndex = -1;
            this.ppPaneGeneral.Name = "ppPaneGeneral";
            this.ppPaneGeneral.SelectedImageIndex = -1;
            this.ppPaneGeneral.Text = "General";
			// 
			// checkBoxEnableLogging
			// 
			this.checkBoxEnableLogging.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxEnableLogging.Location = new System.Drawing.Point(24, 328);
			this.checkBoxEnableLogging.Name = "checkBoxEnableLogging";
			this.checkBoxEnableLogging.Size = new System.Drawing.Size(248, 16);
			this.checkBoxEnableLogging.TabIndex = 4;
			this.checkBoxEnableLogging.Text = "Enable Error Logging";
			this.checkBoxEnableLogging.CheckedChanged += new System.EventHandler(this.checkBoxEnableLogging_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkBoxHideStudio);
			this.groupBox2.Controls.Add(this.checkBoxAutoBackup);
			this.groupBox2.Controls.Add(this.radioButtonCentermeters);
			this.groupBox2.Controls.Add(this.radioButtonInches);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(16, 224);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(392, 88);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Shutdown and Auto Backup";
			// 
			// checkBoxHideStudio
			// 
			this.checkBoxHideStudio.Checked = true;
			this.checkBoxHideStudio.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxHideStudio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxHideStudio.Location = new System.Drawing.Point(32, 24);
			this.checkBoxHideStudio.Name = "checkBoxHideStudio";
			this.checkBoxHideStudio.Size = new System.Drawing.Size(344, 24);
			this.checkBoxHideStudio.TabIndex = 3;
			this.checkBoxHideStudio.Text = "Hide PhotoStudio On Exit To Allow File Watch To Work";
			this.checkBoxHideStudio.CheckedChanged += new System.EventHandler(this.checkBoxHideStudio_CheckedChanged);
			// 
			// checkBoxAutoBackup
			// 
			this.checkBoxAutoBackup.Checked = true;
			this.checkBoxAutoBackup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutoBackup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxAutoBackup.Location = new System.Drawing.Point(32, 56);
			this.checkBoxAutoBackup.Name = "checkBoxAutoBackup";
			this.checkBoxAutoBackup.Size = new System.Drawing.Size(344, 24);
			this.checkBoxAutoBackup.TabIndex = 2;
			this.checkBoxAutoBackup.Text = "Automatically backup PhotoAlbum library daily";
			this.checkBoxAutoBackup.CheckedChanged += new System.EventHandler(this.checkBoxAutoBackup_CheckedChanged);
			// 
			// radioButtonCentermeters
			// 
			this.radioButtonCentermeters.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonCentermeters.Location = new System.Drawing.Point(32, 56);
			this.radioButtonCentermeters.Name = "radioButtonCentermeters";
			this.radioButtonCentermeters.Size = new System.Drawing.Size(160, 24);
			this.radioButtonCentermeters.TabIndex = 1;
			this.radioButtonCentermeters.Text = "Centermeters";
			this.radioButtonCentermeters.Visible = false;
			this.radioButtonCentermeters.CheckedChanged += new System.EventHandler(this.radioButtonCentermeters_CheckedChanged);
			// 
			// radioButtonInches
			// 
			this.radioButtonInches.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonInches.Location = new System.Drawing.Point(32, 24);
			this.radioButtonInches.Name = "radioButtonInches";
			this.radioButtonInches.Size = new System.Drawing.Size(160, 24);
			this.radioButtonInches.TabIndex = 0;
			this.radioButtonInches.Text = "Inches";
			this.radioButtonInches.Visible = false;
			this.radioButtonInches.CheckedChanged += new System.EventHandler(this.radioButtonInches_CheckedChanged);
			// 
			// groupBox1
			// 
            this.groupBox1.Controls.Add(this.checkBoxEnableTooltip);
            this.groupBox1.Controls.Add(this.groupBoxTipsUsePreview);
			this.groupBox1.Controls.Add(this.checkBoxUsePreview);
			this.groupBox1.Controls.Add(this.comboBoxPhotoSize);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.checkBoxQuickGuide);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(392, 208);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Display Options";
			// 
			// checkBoxEnableTooltip
			// 
            this.checkBoxEnableTooltip.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxEnableTooltip.Location = new System.Drawing.Point(24, 48);
            this.checkBoxEnableTooltip.Name = "checkBoxEnableTooltip";
            this.checkBoxEnableTooltip.Size = new System.Drawing.Size(296, 24);
            this.checkBoxEnableTooltip.TabIndex = 5;
            this.checkBoxEnableTooltip.Text = "&Show Photo Count When Mouse Is Over A Folder";
            this.checkBoxEnableTooltip.CheckedChanged += new System.EventHandler(this.checkBoxEnableTooltip_CheckedChanged);
            // 
			// groupBoxTipsUsePreview
			// 
			this.groupBoxTipsUsePreview.Controls.Add(this.pictureBoxTipsUsePreview);
			this.groupBoxTipsUsePreview.Controls.Add(this.label9);
			this.groupBoxTipsUsePreview.Location = new System.Drawing.Point(16, 136);
			this.groupBoxTipsUsePreview.Name = "groupBoxTipsUsePreview";
			this.groupBoxTipsUsePreview.Size = new System.Drawing.Size(360, 64);
			this.groupBoxTipsUsePreview.TabIndex = 4;
			this.groupBoxTipsUsePreview.TabStop = false;
			this.groupBoxTipsUsePreview.Text = "Tips";
			// 
			// pictureBoxTipsUsePreview
			// 
			this.pictureBoxTipsUsePreview.Location = new System.Drawing.Point(16, 32);
			this.pictureBoxTipsUsePreview.Name = "pictureBoxTipsUsePreview";
			this.pictureBoxTipsUsePreview.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxTipsUsePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxTipsUsePreview.TabIndex = 1;
			this.pictureBoxTipsUsePreview.TabStop = false;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(56, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(288, 40);
			this.label9.TabIndex = 0;
			this.label9.Text = "If you select always use preview,  program will run a lot faster, use less memory" +
				", but with poor photo quality when viewing large photos,.";
			// 
			// checkBoxUsePreview
			// 
			this.checkBoxUsePreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxUsePreview.Location = new System.Drawing.Point(24, 112);
			this.checkBoxUsePreview.Name = "checkBoxUsePreview";
			this.checkBoxUsePreview.Size = new System.Drawing.Size(248, 16);
			this.checkBoxUsePreview.TabIndex = 3;
			this.checkBoxUsePreview.Text = "Always Use Preview";
			this.checkBoxUsePreview.CheckedChanged += new System.EventHandler(this.checkBoxUsePreview_CheckedChanged);
			// 
			// comboBoxPhotoSize
			// 
			this.comboBoxPhotoSize.Items.AddRange(new object[] {
																   "Small",
																   "Medium",
																   "Large",
																   "Single Photo"});
			this.comboBoxPhotoSize.Location = new System.Drawing.Point(144, 80);
			this.comboBoxPhotoSize.Name = "comboBoxPhotoSize";
			this.comboBoxPhotoSize.Size = new System.Drawing.Size(121, 21);
			this.comboBoxPhotoSize.TabIndex = 2;
			this.comboBoxPhotoSize.Text = "Small";
			this.comboBoxPhotoSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxPhotoSize_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Default Photo Size:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxQuickGuide
			// 
			this.checkBoxQuickGuide.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxQuickGuide.Location = new System.Drawing.Point(24, 16);
			this.checkBoxQuickGuide.Name = "checkBoxQuickGuide";
			this.checkBoxQuickGuide.Size = new System.Drawing.Size(264, 24);
			this.checkBoxQuickGuide.TabIndex = 0;
			this.checkBoxQuickGuide.Text = "&Show Tips of the Day at Start up";
			this.checkBoxQuickGuide.CheckedChanged += new System.EventHandler(this.checkBoxQuickGuide_CheckedChanged);
			// 
			// ppPaneFiles
			// 
			this.ppPaneFiles.Controls.Add(this.groupBox3);
			this.ppPaneFiles.Controls.Add(this.groupBox4);
			this.ppPaneFiles.ImageIndex = -1;
			this.ppPaneFiles.Name = "ppPaneFiles";
			this.ppPaneFiles.SelectedImageIndex = -1;
			this.ppPaneFiles.Text = "Files";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.nudFileSize);
			this.groupBox3.Controls.Add(this.linkLabelOnlyDigitalPhotos);
			this.groupBox3.Controls.Add(this.checkBoxOnlyPhoto);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(16, 200);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(392, 104);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "File Options";
			// 
			// nudFileSize
			// 
			this.nudFileSize.Increment = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudFileSize.Location = new System.Drawing.Point(200, 28);
			this.nudFileSize.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.nudFileSize.Minimum = new decimal(new int[] {
			2,
			0,
			0,
			0});
			this.nudFileSize.Name = "nudFileSize";
			this.nudFileSize.Size = new System.Drawing.Size(56, 20);
			this.nudFileSize.TabIndex = 5;
			this.nudFileSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudFileSize.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
			// 
			// linkLabelOnlyDigitalPhotos
			// 
			this.linkLabelOnlyDigitalPhotos.Location = new System.Drawing.Point(40, 72);
			this.linkLabelOnlyDigitalPhotos.Name = "linkLabelOnlyDigitalPhotos";
			this.linkLabelOnlyDigitalPhotos.Size = new System.Drawing.Size(208, 23);
			this.linkLabelOnlyDigitalPhotos.TabIndex = 4;
			this.linkLabelOnlyDigitalPhotos.TabStop = true;
			this.linkLabelOnlyDigitalPhotos.Text = "Only add digital camera photo files";
			this.linkLabelOnlyDigitalPhotos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabelOnlyDigitalPhotos.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOnlyDigitalPhotos_LinkClicked);
			// 
			// checkBoxOnlyPhoto
			// 
			this.checkBoxOnlyPhoto.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxOnlyPhoto.Location = new System.Drawing.Point(16, 72);
			this.checkBoxOnlyPhoto.Name = "checkBoxOnlyPhoto";
			this.checkBoxOnlyPhoto.Size = new System.Drawing.Size(16, 24);
			this.checkBoxOnlyPhoto.TabIndex = 3;
			this.checkBoxOnlyPhoto.CheckedChanged += new System.EventHandler(this.checkBoxOnlyPhoto_CheckedChanged);
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(264, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "KB";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 32);
			this.label2.TabIndex = 0;
			this.label2.Text = "When automatically adding files, skip files smaller than: ";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.xpButtonMonitorFolders);
			this.groupBox4.Controls.Add(this.xpButtonRemoveFolder);
			this.groupBox4.Controls.Add(this.listBoxMonitorFolders);
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox4.Location = new System.Drawing.Point(16, 16);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(392, 168);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Monitor Folders";
			// 
			// xpButtonMonitorFolders
			// 
			this.xpButtonMonitorFolders.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonMonitorFolders.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonMonitorFolders.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonMonitorFolders.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonMonitorFolders.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonMonitorFolders.ImageIndex = 3;
			this.xpButtonMonitorFolders.ImageList = this.imageListIcons;
			this.xpButtonMonitorFolders.Location = new System.Drawing.Point(256, 136);
			this.xpButtonMonitorFolders.Name = "xpButtonMonitorFolders";
			this.xpButtonMonitorFolders.Pressed = false;
			this.xpButtonMonitorFolders.Size = new System.Drawing.Size(120, 21);
			this.xpButtonMonitorFolders.TabIndex = 5;
			this.xpButtonMonitorFolders.Text = "&Monitor Folders";
			this.xpButtonMonitorFolders.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonMonitorFolders.Click += new System.EventHandler(this.buttonMonitorFolders_Click);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xpButtonRemoveFolder
			// 
			this.xpButtonRemoveFolder.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRemoveFolder.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRemoveFolder.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRemoveFolder.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonRemoveFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRemoveFolder.ImageIndex = 1;
			this.xpButtonRemoveFolder.ImageList = this.imageListIcons;
			this.xpButtonRemoveFolder.Location = new System.Drawing.Point(136, 136);
			this.xpButtonRemoveFolder.Name = "xpButtonRemoveFolder";
			this.xpButtonRemoveFolder.Pressed = false;
			this.xpButtonRemoveFolder.Size = new System.Drawing.Size(104, 21);
			this.xpButtonRemoveFolder.TabIndex = 4;
			this.xpButtonRemoveFolder.Text = "&Remove Folder";
			this.xpButtonRemoveFolder.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonRemoveFolder.Click += new System.EventHandler(this.buttonRemoveFolder_Click);
			// 
			// listBoxMonitorFolders
			// 
			this.listBoxMonitorFolders.Location = new System.Drawing.Point(8, 56);
			this.listBoxMonitorFolders.Name = "listBoxMonitorFolders";
			this.listBoxMonitorFolders.Size = new System.Drawing.Size(368, 56);
			this.listBoxMonitorFolders.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(360, 32);
			this.label4.TabIndex = 0;
			this.label4.Text = "Folders that are monitored, and any new file will be added to Photo Organizer aut" +
				"omatically:";
			// 
			// ppPaneEmail
			// 
			this.ppPaneEmail.Controls.Add(this.groupBox7);
			this.ppPaneEmail.Controls.Add(this.groupBox5);
			this.ppPaneEmail.Controls.Add(this.groupBox6);
			this.ppPaneEmail.ImageIndex = -1;
			this.ppPaneEmail.Name = "ppPaneEmail";
			this.ppPaneEmail.SelectedImageIndex = -1;
			this.ppPaneEmail.Text = "E-mail";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.groupBox8);
			this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox7.Location = new System.Drawing.Point(16, 192);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(392, 152);
			this.groupBox7.TabIndex = 1;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Settings";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.labelEmailQuality);
			this.groupBox8.Controls.Add(this.trackBarEmailQuality);
			this.groupBox8.Controls.Add(this.label8);
			this.groupBox8.Controls.Add(this.comboBoxEmailSize);
			this.groupBox8.Controls.Add(this.label7);
			this.groupBox8.Location = new System.Drawing.Point(16, 16);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(360, 120);
			this.groupBox8.TabIndex = 5;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Size and Quality";
			// 
			// labelEmailQuality
			// 
			this.labelEmailQuality.Location = new System.Drawing.Point(192, 88);
			this.labelEmailQuality.Name = "labelEmailQuality";
			this.labelEmailQuality.Size = new System.Drawing.Size(72, 23);
			this.labelEmailQuality.TabIndex = 4;
			this.labelEmailQuality.Text = "5 (medium)";
			// 
			// trackBarEmailQuality
			// 
			this.trackBarEmailQuality.LargeChange = 25;
			this.trackBarEmailQuality.Location = new System.Drawing.Point(96, 56);
			this.trackBarEmailQuality.Maximum = 100;
			this.trackBarEmailQuality.Name = "trackBarEmailQuality";
			this.trackBarEmailQuality.Size = new System.Drawing.Size(256, 45);
			this.trackBarEmailQuality.SmallChange = 5;
			this.trackBarEmailQuality.TabIndex = 3;
			this.trackBarEmailQuality.TickFrequency = 5;
			this.trackBarEmailQuality.Value = 50;
			this.trackBarEmailQuality.ValueChanged += new System.EventHandler(this.trackBarEmailQuality_ValueChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(32, 64);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 23);
			this.label8.TabIndex = 2;
			this.label8.Text = "Quality:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxEmailSize
			// 
			this.comboBoxEmailSize.Items.AddRange(new object[] {
																   "320 x 240 pixels",
																   "640 x 480 pixels",
																   "800x 600 pixels",
																   "1024x 768 pixels",
																   "1280x 960 pixels",
																   "Use Original Size"});
			this.comboBoxEmailSize.Location = new System.Drawing.Point(176, 24);
			this.comboBoxEmailSize.Name = "comboBoxEmailSize";
			this.comboBoxEmailSize.Size = new System.Drawing.Size(168, 21);
			this.comboBoxEmailSize.TabIndex = 1;
			this.comboBoxEmailSize.Text = "320 x 240 pixels";
			this.comboBoxEmailSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxEmailSize_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(24, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(136, 23);
			this.label7.TabIndex = 0;
			this.label7.Text = "Maximum Photo Size:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.xpButtonBrowseEmailFile);
			this.groupBox5.Controls.Add(this.labelEmailFile);
			this.groupBox5.Controls.Add(this.comboBoxEmail);
			this.groupBox5.Controls.Add(this.label5);
			this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox5.Location = new System.Drawing.Point(16, 16);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(392, 96);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "E-mail Client";
			// 
			// xpButtonBrowseEmailFile
			// 
			this.xpButtonBrowseEmailFile.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonBrowseEmailFile.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonBrowseEmailFile.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonBrowseEmailFile.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonBrowseEmailFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonBrowseEmailFile.ImageIndex = 4;
			this.xpButtonBrowseEmailFile.ImageList = this.imageListIcons;
			this.xpButtonBrowseEmailFile.Location = new System.Drawing.Point(304, 64);
			this.xpButtonBrowseEmailFile.Name = "xpButtonBrowseEmailFile";
			this.xpButtonBrowseEmailFile.Pressed = false;
			this.xpButtonBrowseEmailFile.Size = new System.Drawing.Size(72, 23);
			this.xpButtonBrowseEmailFile.TabIndex = 5;
			this.xpButtonBrowseEmailFile.Text = "&Browse";
			this.xpButtonBrowseEmailFile.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonBrowseEmailFile.Click += new System.EventHandler(this.buttonBrowseEmailFile_Click);
			// 
			// labelEmailFile
			// 
			this.labelEmailFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelEmailFile.Location = new System.Drawing.Point(16, 24);
			this.labelEmailFile.Name = "labelEmailFile";
			this.labelEmailFile.Size = new System.Drawing.Size(272, 64);
			this.labelEmailFile.TabIndex = 3;
			this.labelEmailFile.Text = "Save Files In:";
			// 
			// comboBoxEmail
			// 
			this.comboBoxEmail.Items.AddRange(new object[] {
															   "Hotmail",
															   "Microsoft Outlook",
															   "Outlook Express",
															   "G-mail",
															   "Other (save to disk)"});
			this.comboBoxEmail.Location = new System.Drawing.Point(152, 24);
			this.comboBoxEmail.Name = "comboBoxEmail";
			this.comboBoxEmail.Size = new System.Drawing.Size(224, 21);
			this.comboBoxEmail.TabIndex = 2;
			this.comboBoxEmail.Text = "Hotmail";
			this.comboBoxEmail.Visible = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 23);
			this.label5.TabIndex = 1;
			this.label5.Text = "Send E-mail Using:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label5.Visible = false;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.labelTips);
			this.groupBox6.Controls.Add(this.pictureBox1);
			this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox6.Location = new System.Drawing.Point(16, 128);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(392, 56);
			this.groupBox6.TabIndex = 0;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Tips";
			// 
			// labelTips
			// 
			this.labelTips.Location = new System.Drawing.Point(56, 16);
			this.labelTips.Name = "labelTips";
			this.labelTips.Size = new System.Drawing.Size(320, 32);
			this.labelTips.TabIndex = 1;
			this.labelTips.Text = "PhotoAlbum converts your photos to the size and quality you set to reduce attachme" +
				"nt file size.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(16, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// ppPaneCamera
			// 
			this.ppPaneCamera.Controls.Add(this.groupBox10);
			this.ppPaneCamera.Controls.Add(this.groupBox9);
			this.ppPaneCamera.ImageIndex = -1;
			this.ppPaneCamera.Name = "ppPaneCamera";
			this.ppPaneCamera.SelectedImageIndex = -1;
			this.ppPaneCamera.Text = "Camera";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.xpButtonBrowseCameraFile);
			this.groupBox10.Controls.Add(this.checkBoxImportSubFolder);
			this.groupBox10.Controls.Add(this.labelCameraFileName);
			this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox10.Location = new System.Drawing.Point(16, 192);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(392, 120);
			this.groupBox10.TabIndex = 1;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "File";
			// 
			// xpButtonBrowseCameraFile
			// 
			this.xpButtonBrowseCameraFile.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonBrowseCameraFile.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonBrowseCameraFile.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonBrowseCameraFile.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonBrowseCameraFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonBrowseCameraFile.ImageIndex = 4;
			this.xpButtonBrowseCameraFile.ImageList = this.imageListIcons;
			this.xpButtonBrowseCameraFile.Location = new System.Drawing.Point(312, 16);
			this.xpButtonBrowseCameraFile.Name = "xpButtonBrowseCameraFile";
			this.xpButtonBrowseCameraFile.Pressed = false;
			this.xpButtonBrowseCameraFile.Size = new System.Drawing.Size(72, 23);
			this.xpButtonBrowseCameraFile.TabIndex = 6;
			this.xpButtonBrowseCameraFile.Text = "&Browse";
			this.xpButtonBrowseCameraFile.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonBrowseCameraFile.Click += new System.EventHandler(this.buttonBrowserCameraFile_Click);
			// 
			// checkBoxImportSubFolder
			// 
			this.checkBoxImportSubFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxImportSubFolder.Location = new System.Drawing.Point(16, 80);
			this.checkBoxImportSubFolder.Name = "checkBoxImportSubFolder";
			this.checkBoxImportSubFolder.Size = new System.Drawing.Size(264, 24);
			this.checkBoxImportSubFolder.TabIndex = 2;
			this.checkBoxImportSubFolder.Text = "Create Subfolder Using Date/Time of Import";
			this.checkBoxImportSubFolder.CheckedChanged += new System.EventHandler(this.checkBoxImportSubFolder_CheckedChanged);
			// 
			// labelCameraFileName
			// 
			this.labelCameraFileName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCameraFileName.Location = new System.Drawing.Point(16, 24);
			this.labelCameraFileName.Name = "labelCameraFileName";
			this.labelCameraFileName.Size = new System.Drawing.Size(280, 48);
			this.labelCameraFileName.TabIndex = 0;
			this.labelCameraFileName.Text = "label10";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.label14);
			this.groupBox9.Controls.Add(this.checkBoxDefaultApp);
			this.groupBox9.Controls.Add(this.checkBoxImportAllPhotos);
			this.groupBox9.Controls.Add(this.checkBoxDeletePhotos);
			this.groupBox9.Controls.Add(this.comboBoxCameras);
			this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox9.Location = new System.Drawing.Point(16, 16);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(392, 152);
			this.groupBox9.TabIndex = 0;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Import";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(16, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(64, 23);
			this.label14.TabIndex = 6;
			this.label14.Text = "Camera:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label14.Visible = false;
			// 
			// checkBoxDefaultApp
			// 
			this.checkBoxDefaultApp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxDefaultApp.Location = new System.Drawing.Point(16, 120);
			this.checkBoxDefaultApp.Name = "checkBoxDefaultApp";
			this.checkBoxDefaultApp.Size = new System.Drawing.Size(328, 24);
			this.checkBoxDefaultApp.TabIndex = 4;
			this.checkBoxDefaultApp.Text = "Always Ask to Become Default App";
			this.checkBoxDefaultApp.CheckedChanged += new System.EventHandler(this.checkBoxDefaultApp_CheckedChanged);
			// 
			// checkBoxImportAllPhotos
			// 
			this.checkBoxImportAllPhotos.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxImportAllPhotos.Location = new System.Drawing.Point(16, 88);
			this.checkBoxImportAllPhotos.Name = "checkBoxImportAllPhotos";
			this.checkBoxImportAllPhotos.Size = new System.Drawing.Size(328, 24);
			this.checkBoxImportAllPhotos.TabIndex = 3;
			this.checkBoxImportAllPhotos.Text = "Import All Photos";
			this.checkBoxImportAllPhotos.CheckedChanged += new System.EventHandler(this.checkBoxImportAllPhotos_CheckedChanged);
			// 
			// checkBoxDeletePhotos
			// 
			this.checkBoxDeletePhotos.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxDeletePhotos.Location = new System.Drawing.Point(16, 56);
			this.checkBoxDeletePhotos.Name = "checkBoxDeletePhotos";
			this.checkBoxDeletePhotos.Size = new System.Drawing.Size(328, 24);
			this.checkBoxDeletePhotos.TabIndex = 2;
			this.checkBoxDeletePhotos.Text = "Delete Photos on Camera or Memory Card After Import";
			this.checkBoxDeletePhotos.CheckedChanged += new System.EventHandler(this.checkBoxDeletePhotos_CheckedChanged);
			// 
			// comboBoxCameras
			// 
			this.comboBoxCameras.Location = new System.Drawing.Point(88, 24);
			this.comboBoxCameras.Name = "comboBoxCameras";
			this.comboBoxCameras.Size = new System.Drawing.Size(208, 21);
			this.comboBoxCameras.TabIndex = 1;
			this.comboBoxCameras.Visible = false;
			// 
			// ppPaneScanner
			// 
			this.ppPaneScanner.Controls.Add(this.groupBox11);
			this.ppPaneScanner.Controls.Add(this.groupBox12);
			this.ppPaneScanner.ImageIndex = -1;
			this.ppPaneScanner.Name = "ppPaneScanner";
			this.ppPaneScanner.SelectedImageIndex = -1;
			this.ppPaneScanner.Text = "Scanner";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.xpButtonBrowseScannerFile);
			this.groupBox11.Controls.Add(this.checkBoxScannerSubFolder);
			this.groupBox11.Controls.Add(this.labelScannerFileName);
			this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox11.Location = new System.Drawing.Point(14, 176);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(392, 136);
			this.groupBox11.TabIndex = 3;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "File";
			// 
			// xpButtonBrowseScannerFile
			// 
			this.xpButtonBrowseScannerFile.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonBrowseScannerFile.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonBrowseScannerFile.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonBrowseScannerFile.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonBrowseScannerFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonBrowseScannerFile.ImageIndex = 4;
			this.xpButtonBrowseScannerFile.ImageList = this.imageListIcons;
			this.xpButtonBrowseScannerFile.Location = new System.Drawing.Point(304, 16);
			this.xpButtonBrowseScannerFile.Name = "xpButtonBrowseScannerFile";
			this.xpButtonBrowseScannerFile.Pressed = false;
			this.xpButtonBrowseScannerFile.Size = new System.Drawing.Size(72, 23);
			this.xpButtonBrowseScannerFile.TabIndex = 7;
			this.xpButtonBrowseScannerFile.Text = "&Browse";
			this.xpButtonBrowseScannerFile.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonBrowseScannerFile.Click += new System.EventHandler(this.buttonBrowseScannerFile_Click);
			// 
			// checkBoxScannerSubFolder
			// 
			this.checkBoxScannerSubFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxScannerSubFolder.Location = new System.Drawing.Point(16, 96);
			this.checkBoxScannerSubFolder.Name = "checkBoxScannerSubFolder";
			this.checkBoxScannerSubFolder.Size = new System.Drawing.Size(264, 24);
			this.checkBoxScannerSubFolder.TabIndex = 2;
			this.checkBoxScannerSubFolder.Text = "Create Subfolder Using Date/Time of Import";
			this.checkBoxScannerSubFolder.CheckedChanged += new System.EventHandler(this.checkBoxScannerSubFolder_CheckedChanged);
			// 
			// labelScannerFileName
			// 
			this.labelScannerFileName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelScannerFileName.Location = new System.Drawing.Point(16, 24);
			this.labelScannerFileName.Name = "labelScannerFileName";
			this.labelScannerFileName.Size = new System.Drawing.Size(280, 56);
			this.labelScannerFileName.TabIndex = 0;
			this.labelScannerFileName.Text = "label10";
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.labelScannerQuality);
			this.groupBox12.Controls.Add(this.trackBarScannerQuality);
			this.groupBox12.Controls.Add(this.label13);
			this.groupBox12.Controls.Add(this.comboBoxScannerFileType);
			this.groupBox12.Controls.Add(this.label11);
			this.groupBox12.Controls.Add(this.label10);
			this.groupBox12.Controls.Add(this.comboBoxScanners);
			this.groupBox12.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox12.Location = new System.Drawing.Point(14, 8);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(392, 152);
			this.groupBox12.TabIndex = 2;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "Import";
			// 
			// labelScannerQuality
			// 
			this.labelScannerQuality.Location = new System.Drawing.Point(160, 120);
			this.labelScannerQuality.Name = "labelScannerQuality";
			this.labelScannerQuality.Size = new System.Drawing.Size(104, 16);
			this.labelScannerQuality.TabIndex = 10;
			this.labelScannerQuality.Text = "5 (medium)";
			this.labelScannerQuality.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackBarScannerQuality
			// 
			this.trackBarScannerQuality.LargeChange = 25;
			this.trackBarScannerQuality.Location = new System.Drawing.Point(80, 80);
			this.trackBarScannerQuality.Maximum = 100;
			this.trackBarScannerQuality.Name = "trackBarScannerQuality";
			this.trackBarScannerQuality.Size = new System.Drawing.Size(256, 45);
			this.trackBarScannerQuality.SmallChange = 5;
			this.trackBarScannerQuality.TabIndex = 9;
			this.trackBarScannerQuality.TickFrequency = 5;
			this.trackBarScannerQuality.Value = 95;
			this.trackBarScannerQuality.ValueChanged += new System.EventHandler(this.trackBarScannerQuality_ValueChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(24, 80);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(56, 23);
			this.label13.TabIndex = 8;
			this.label13.Text = "Quality:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxScannerFileType
			// 
			this.comboBoxScannerFileType.Items.AddRange(new object[] {
																		 "JPEG",
																		 "TIFF"});
			this.comboBoxScannerFileType.Location = new System.Drawing.Point(88, 40);
			this.comboBoxScannerFileType.Name = "comboBoxScannerFileType";
			this.comboBoxScannerFileType.Size = new System.Drawing.Size(121, 21);
			this.comboBoxScannerFileType.TabIndex = 7;
			this.comboBoxScannerFileType.Text = "JPEG";
			this.comboBoxScannerFileType.SelectedIndexChanged += new System.EventHandler(this.comboBoxScannerFileType_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 23);
			this.label11.TabIndex = 6;
			this.label11.Text = "Scanner:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label11.Visible = false;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 40);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(64, 23);
			this.label10.TabIndex = 5;
			this.label10.Text = "Save As:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxScanners
			// 
			this.comboBoxScanners.Location = new System.Drawing.Point(88, 24);
			this.comboBoxScanners.Name = "comboBoxScanners";
			this.comboBoxScanners.Size = new System.Drawing.Size(208, 21);
			this.comboBoxScanners.TabIndex = 1;
			this.comboBoxScanners.Visible = false;
			// 
			// ppPaneFileTypes
			// 
			this.ppPaneFileTypes.Controls.Add(this.xpButtonSelectAll);
			this.ppPaneFileTypes.Controls.Add(this.xpButtonDeselectAll);
			this.ppPaneFileTypes.Controls.Add(this.groupBox13);
			this.ppPaneFileTypes.Controls.Add(this.labelFileTypes);
			this.ppPaneFileTypes.ImageIndex = -1;
			this.ppPaneFileTypes.Name = "ppPaneFileTypes";
			this.ppPaneFileTypes.SelectedImageIndex = -1;
			this.ppPaneFileTypes.Text = "File Types";
			// 
			// xpButtonSelectAll
			// 
			this.xpButtonSelectAll.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSelectAll.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSelectAll.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSelectAll.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.xpButtonSelectAll.Location = new System.Drawing.Point(216, 312);
			this.xpButtonSelectAll.Name = "xpButtonSelectAll";
			this.xpButtonSelectAll.Pressed = false;
			this.xpButtonSelectAll.Size = new System.Drawing.Size(88, 20);
			this.xpButtonSelectAll.TabIndex = 10;
			this.xpButtonSelectAll.Text = "Select &All";
			this.xpButtonSelectAll.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			// 
			// xpButtonDeselectAll
			// 
			this.xpButtonDeselectAll.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonDeselectAll.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonDeselectAll.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonDeselectAll.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonDeselectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.xpButtonDeselectAll.Location = new System.Drawing.Point(320, 312);
			this.xpButtonDeselectAll.Name = "xpButtonDeselectAll";
			this.xpButtonDeselectAll.Pressed = false;
			this.xpButtonDeselectAll.Size = new System.Drawing.Size(88, 20);
			this.xpButtonDeselectAll.TabIndex = 9;
			this.xpButtonDeselectAll.Text = "&Deselect All";
			this.xpButtonDeselectAll.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.checkedListBoxFileTypes);
			this.groupBox13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox13.Location = new System.Drawing.Point(16, 40);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(392, 256);
			this.groupBox13.TabIndex = 6;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "File Types";
			// 
			// checkedListBoxFileTypes
			// 
			this.checkedListBoxFileTypes.Location = new System.Drawing.Point(16, 32);
			this.checkedListBoxFileTypes.Name = "checkedListBoxFileTypes";
			this.checkedListBoxFileTypes.Size = new System.Drawing.Size(360, 214);
			this.checkedListBoxFileTypes.TabIndex = 0;
			// 
			// labelFileTypes
			// 
			this.labelFileTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFileTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelFileTypes.Location = new System.Drawing.Point(16, 16);
			this.labelFileTypes.Name = "labelFileTypes";
			this.labelFileTypes.Size = new System.Drawing.Size(384, 24);
			this.labelFileTypes.TabIndex = 5;
			this.labelFileTypes.Text = "Select the file types you want Photo Organizer to search.";
			// 
			// ppPaneAlarmSettings
			// 
			this.ppPaneAlarmSettings.Controls.Add(this.panelSetTimer);
			this.ppPaneAlarmSettings.Controls.Add(this.panelAlarmPhone);
			this.ppPaneAlarmSettings.Controls.Add(this.panelAlarmSound);
			this.ppPaneAlarmSettings.Controls.Add(this.panelAlarmEmail);
			this.ppPaneAlarmSettings.ImageIndex = -1;
			this.ppPaneAlarmSettings.Name = "ppPaneAlarmSettings";
			this.ppPaneAlarmSettings.SelectedImageIndex = -1;
			this.ppPaneAlarmSettings.Text = "Alarm Setting";
			// 
			// panelSetTimer
			// 
			this.panelSetTimer.Controls.Add(this.timePickerEnd);
			this.panelSetTimer.Controls.Add(this.timePickerStart);
			this.panelSetTimer.Controls.Add(this.radioButtonTimerEveryDay);
			this.panelSetTimer.Controls.Add(this.radioButtonTimerWeekDays);
			this.panelSetTimer.Controls.Add(this.radioButtonTimerOnce);
			this.panelSetTimer.Controls.Add(this.dateTimePickerEnd);
			this.panelSetTimer.Controls.Add(this.dateTimePickerStart);
			this.panelSetTimer.Controls.Add(this.label12);
			this.panelSetTimer.Controls.Add(this.label15);
			this.panelSetTimer.Controls.Add(this.label16);
			this.panelSetTimer.Controls.Add(this.checkBoxTimer);
			this.panelSetTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panelSetTimer.Location = new System.Drawing.Point(8, 8);
			this.panelSetTimer.Name = "panelSetTimer";
			this.panelSetTimer.Size = new System.Drawing.Size(408, 96);
			this.panelSetTimer.TabIndex = 21;
			// 
			// timePickerEnd
			// 
			this.timePickerEnd.ButtonColor = System.Drawing.SystemColors.Control;
			this.timePickerEnd.Format = "hh:MM";
			this.timePickerEnd.Location = new System.Drawing.Point(184, 72);
			this.timePickerEnd.Name = "timePickerEnd";
			this.timePickerEnd.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.timePickerEnd.SelectedColor = System.Drawing.Color.White;
			this.timePickerEnd.SeparatorColor = System.Drawing.Color.RosyBrown;
			this.timePickerEnd.ShowDropDown = false;
			this.timePickerEnd.Size = new System.Drawing.Size(88, 22);
			this.timePickerEnd.TabIndex = 26;
			this.timePickerEnd.Value = System.TimeSpan.Parse("20:23:00");
			this.timePickerEnd.ValueChanged += new System.EventHandler(this.timePickerEnd_ValueChanged);
			// 
			// timePickerStart
			// 
			this.timePickerStart.ButtonColor = System.Drawing.SystemColors.Control;
			this.timePickerStart.Format = "hh:MM";
			this.timePickerStart.Location = new System.Drawing.Point(184, 40);
			this.timePickerStart.Name = "timePickerStart";
			this.timePickerStart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.timePickerStart.SelectedColor = System.Drawing.Color.White;
			this.timePickerStart.SeparatorColor = System.Drawing.Color.RosyBrown;
			this.timePickerStart.ShowDropDown = false;
			this.timePickerStart.Size = new System.Drawing.Size(88, 22);
			this.timePickerStart.TabIndex = 25;
			this.timePickerStart.Value = System.TimeSpan.Parse("20:23:00");
			this.timePickerStart.ValueChanged += new System.EventHandler(this.timePickerStart_ValueChanged);
			// 
			// radioButtonTimerEveryDay
			// 
			this.radioButtonTimerEveryDay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTimerEveryDay.Location = new System.Drawing.Point(296, 72);
			this.radioButtonTimerEveryDay.Name = "radioButtonTimerEveryDay";
			this.radioButtonTimerEveryDay.TabIndex = 24;
			this.radioButtonTimerEveryDay.Text = "Every Day";
			this.radioButtonTimerEveryDay.CheckedChanged += new System.EventHandler(this.radioButtonTimerEveryDay_CheckedChanged);
			// 
			// radioButtonTimerWeekDays
			// 
			this.radioButtonTimerWeekDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTimerWeekDays.Location = new System.Drawing.Point(296, 48);
			this.radioButtonTimerWeekDays.Name = "radioButtonTimerWeekDays";
			this.radioButtonTimerWeekDays.TabIndex = 23;
			this.radioButtonTimerWeekDays.Text = "Week Days";
			this.radioButtonTimerWeekDays.CheckedChanged += new System.EventHandler(this.radioButtonTimerWeekDays_CheckedChanged);
			// 
			// radioButtonTimerOnce
			// 
			this.radioButtonTimerOnce.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTimerOnce.Location = new System.Drawing.Point(296, 24);
			this.radioButtonTimerOnce.Name = "radioButtonTimerOnce";
			this.radioButtonTimerOnce.TabIndex = 22;
			this.radioButtonTimerOnce.Text = "Once";
			this.radioButtonTimerOnce.CheckedChanged += new System.EventHandler(this.radioButtonTimerOnce_CheckedChanged);
			// 
			// dateTimePickerEnd
			// 
			this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerEnd.Location = new System.Drawing.Point(88, 72);
			this.dateTimePickerEnd.Name = "dateTimePickerEnd";
			this.dateTimePickerEnd.Size = new System.Drawing.Size(88, 20);
			this.dateTimePickerEnd.TabIndex = 20;
			this.dateTimePickerEnd.Value = new System.DateTime(2005, 5, 14, 20, 18, 33, 515);
			this.dateTimePickerEnd.ValueChanged += new System.EventHandler(this.dateTimePickerEnd_ValueChanged);
			// 
			// dateTimePickerStart
			// 
			this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerStart.Location = new System.Drawing.Point(88, 40);
			this.dateTimePickerStart.Name = "dateTimePickerStart";
			this.dateTimePickerStart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.dateTimePickerStart.Size = new System.Drawing.Size(88, 20);
			this.dateTimePickerStart.TabIndex = 18;
			this.dateTimePickerStart.Value = new System.DateTime(2005, 5, 14, 20, 18, 33, 515);
			this.dateTimePickerStart.ValueChanged += new System.EventHandler(this.dateTimePickerStart_ValueChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 40);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(64, 23);
			this.label12.TabIndex = 17;
			this.label12.Text = "Start Time:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 72);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(64, 23);
			this.label15.TabIndex = 16;
			this.label15.Text = "End Time:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label16
			// 
			this.label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label16.Location = new System.Drawing.Point(88, 16);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(296, 3);
			this.label16.TabIndex = 1;
			// 
			// checkBoxTimer
			// 
			this.checkBoxTimer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxTimer.Location = new System.Drawing.Point(16, 8);
			this.checkBoxTimer.Name = "checkBoxTimer";
			this.checkBoxTimer.Size = new System.Drawing.Size(72, 24);
			this.checkBoxTimer.TabIndex = 0;
			this.checkBoxTimer.Text = "Set Time";
			this.checkBoxTimer.CheckedChanged += new System.EventHandler(this.checkBoxTimer_CheckedChanged);
			// 
			// panelAlarmPhone
			// 
			this.panelAlarmPhone.Controls.Add(this.xpButtonRemovePhone);
			this.panelAlarmPhone.Controls.Add(this.listBoxPhones);
			this.panelAlarmPhone.Controls.Add(this.xpButtonAddPhone);
			this.panelAlarmPhone.Controls.Add(this.label17);
			this.panelAlarmPhone.Controls.Add(this.checkBoxPhone);
			this.panelAlarmPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panelAlarmPhone.Location = new System.Drawing.Point(8, 192);
			this.panelAlarmPhone.Name = "panelAlarmPhone";
			this.panelAlarmPhone.Size = new System.Drawing.Size(408, 80);
			this.panelAlarmPhone.TabIndex = 19;
			// 
			// xpButtonRemovePhone
			// 
			this.xpButtonRemovePhone.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRemovePhone.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRemovePhone.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRemovePhone.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRemovePhone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRemovePhone.ImageIndex = 1;
			this.xpButtonRemovePhone.ImageList = this.imageListIcons;
			this.xpButtonRemovePhone.Location = new System.Drawing.Point(304, 56);
			this.xpButtonRemovePhone.Name = "xpButtonRemovePhone";
			this.xpButtonRemovePhone.Pressed = false;
			this.xpButtonRemovePhone.Size = new System.Drawing.Size(80, 23);
			this.xpButtonRemovePhone.TabIndex = 14;
			this.xpButtonRemovePhone.Text = "Remove";
			this.xpButtonRemovePhone.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonRemovePhone.Click += new System.EventHandler(this.xpButtonRemovePhone_Click);
			// 
			// listBoxPhones
			// 
			this.listBoxPhones.Items.AddRange(new object[] {
															   "alarm.contact@mailbox.example"});
			this.listBoxPhones.Location = new System.Drawing.Point(40, 40);
			this.listBoxPhones.Name = "listBoxPhones";
			this.listBoxPhones.Size = new System.Drawing.Size(232, 30);
			this.listBoxPhones.TabIndex = 12;
			this.listBoxPhones.SelectedIndexChanged += new System.EventHandler(this.listBoxPhones_SelectedIndexChanged);
			// 
			// xpButtonAddPhone
			// 
			this.xpButtonAddPhone.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAddPhone.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAddPhone.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAddPhone.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAddPhone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAddPhone.ImageIndex = 3;
			this.xpButtonAddPhone.ImageList = this.imageListIcons;
			this.xpButtonAddPhone.Location = new System.Drawing.Point(304, 24);
			this.xpButtonAddPhone.Name = "xpButtonAddPhone";
			this.xpButtonAddPhone.Pressed = false;
			this.xpButtonAddPhone.Size = new System.Drawing.Size(80, 23);
			this.xpButtonAddPhone.TabIndex = 10;
			this.xpButtonAddPhone.Text = "Add";
			this.xpButtonAddPhone.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonAddPhone.Click += new System.EventHandler(this.xpButtonAddPhone_Click);
			// 
			// label17
			// 
			this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label17.Location = new System.Drawing.Point(88, 16);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(296, 3);
			this.label17.TabIndex = 1;
			// 
			// checkBoxPhone
			// 
			this.checkBoxPhone.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPhone.Location = new System.Drawing.Point(16, 8);
			this.checkBoxPhone.Name = "checkBoxPhone";
			this.checkBoxPhone.Size = new System.Drawing.Size(64, 24);
			this.checkBoxPhone.TabIndex = 0;
			this.checkBoxPhone.Text = "Phone";
			this.checkBoxPhone.CheckedChanged += new System.EventHandler(this.checkBoxPhone_CheckedChanged);
			// 
			// panelAlarmSound
			// 
			this.panelAlarmSound.Controls.Add(this.xpButtonRemoveSound);
			this.panelAlarmSound.Controls.Add(this.listBoxSounds);
			this.panelAlarmSound.Controls.Add(this.xpButtonAddMusic);
			this.panelAlarmSound.Controls.Add(this.label18);
			this.panelAlarmSound.Controls.Add(this.checkBoxSound);
			this.panelAlarmSound.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panelAlarmSound.Location = new System.Drawing.Point(8, 104);
			this.panelAlarmSound.Name = "panelAlarmSound";
			this.panelAlarmSound.Size = new System.Drawing.Size(408, 88);
			this.panelAlarmSound.TabIndex = 18;
			// 
			// xpButtonRemoveSound
			// 
			this.xpButtonRemoveSound.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRemoveSound.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRemoveSound.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRemoveSound.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRemoveSound.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRemoveSound.ImageIndex = 1;
			this.xpButtonRemoveSound.ImageList = this.imageListIcons;
			this.xpButtonRemoveSound.Location = new System.Drawing.Point(304, 64);
			this.xpButtonRemoveSound.Name = "xpButtonRemoveSound";
			this.xpButtonRemoveSound.Pressed = false;
			this.xpButtonRemoveSound.Size = new System.Drawing.Size(80, 23);
			this.xpButtonRemoveSound.TabIndex = 13;
			this.xpButtonRemoveSound.Text = "Remove";
			this.xpButtonRemoveSound.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonRemoveSound.Click += new System.EventHandler(this.xpButtonRemoveSound_Click);
			// 
			// listBoxSounds
			// 
			this.listBoxSounds.Items.AddRange(new object[] {
															   "alarm.contact@mailbox.example"});
			this.listBoxSounds.Location = new System.Drawing.Point(40, 40);
			this.listBoxSounds.Name = "listBoxSounds";
			this.listBoxSounds.Size = new System.Drawing.Size(232, 30);
			this.listBoxSounds.TabIndex = 12;
			this.listBoxSounds.SelectedIndexChanged += new System.EventHandler(this.listBoxSounds_SelectedIndexChanged);
			// 
			// xpButtonAddMusic
			// 
			this.xpButtonAddMusic.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAddMusic.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAddMusic.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAddMusic.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAddMusic.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAddMusic.ImageIndex = 3;
			this.xpButtonAddMusic.ImageList = this.imageListIcons;
			this.xpButtonAddMusic.Location = new System.Drawing.Point(304, 28);
			this.xpButtonAddMusic.Name = "xpButtonAddMusic";
			this.xpButtonAddMusic.Pressed = false;
			this.xpButtonAddMusic.Size = new System.Drawing.Size(80, 23);
			this.xpButtonAddMusic.TabIndex = 10;
			this.xpButtonAddMusic.Text = "Add";
			this.xpButtonAddMusic.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonAddMusic.Click += new System.EventHandler(this.xpButtonAddMusic_Click);
			// 
			// label18
			// 
			this.label18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label18.Location = new System.Drawing.Point(88, 16);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(296, 3);
			this.label18.TabIndex = 1;
			// 
			// checkBoxSound
			// 
			this.checkBoxSound.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSound.Location = new System.Drawing.Point(16, 8);
			this.checkBoxSound.Name = "checkBoxSound";
			this.checkBoxSound.Size = new System.Drawing.Size(64, 24);
			this.checkBoxSound.TabIndex = 0;
			this.checkBoxSound.Text = "Sound";
			this.checkBoxSound.CheckedChanged += new System.EventHandler(this.checkBoxSound_CheckedChanged);
			// 
			// panelAlarmEmail
			// 
			this.panelAlarmEmail.Controls.Add(this.xpButtonRemoveEmail);
			this.panelAlarmEmail.Controls.Add(this.listBoxEmails);
			this.panelAlarmEmail.Controls.Add(this.xpButtonAddEmail);
			this.panelAlarmEmail.Controls.Add(this.label19);
			this.panelAlarmEmail.Controls.Add(this.checkBoxEmail);
			this.panelAlarmEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panelAlarmEmail.Location = new System.Drawing.Point(8, 272);
			this.panelAlarmEmail.Name = "panelAlarmEmail";
			this.panelAlarmEmail.Size = new System.Drawing.Size(408, 80);
			this.panelAlarmEmail.TabIndex = 20;
			// 
			// xpButtonRemoveEmail
			// 
			this.xpButtonRemoveEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRemoveEmail.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRemoveEmail.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRemoveEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRemoveEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRemoveEmail.ImageIndex = 1;
			this.xpButtonRemoveEmail.ImageList = this.imageListIcons;
			this.xpButtonRemoveEmail.Location = new System.Drawing.Point(304, 56);
			this.xpButtonRemoveEmail.Name = "xpButtonRemoveEmail";
			this.xpButtonRemoveEmail.Pressed = false;
			this.xpButtonRemoveEmail.Size = new System.Drawing.Size(80, 23);
			this.xpButtonRemoveEmail.TabIndex = 14;
			this.xpButtonRemoveEmail.Text = "Remove";
			this.xpButtonRemoveEmail.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonRemoveEmail.Click += new System.EventHandler(this.xpButtonRemoveEmail_Click);
			// 
			// listBoxEmails
			// 
			this.listBoxEmails.Items.AddRange(new object[] {
															   "alarm.contact@mailbox.example"});
			this.listBoxEmails.Location = new System.Drawing.Point(40, 40);
			this.listBoxEmails.Name = "listBoxEmails";
			this.listBoxEmails.Size = new System.Drawing.Size(232, 30);
			this.listBoxEmails.TabIndex = 11;
			this.listBoxEmails.SelectedIndexChanged += new System.EventHandler(this.listBoxEmails_SelectedIndexChanged);
			// 
			// xpButtonAddEmail
			// 
			this.xpButtonAddEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAddEmail.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAddEmail.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAddEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAddEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAddEmail.ImageIndex = 3;
			this.xpButtonAddEmail.ImageList = this.imageListIcons;
			this.xpButtonAddEmail.Location = new System.Drawing.Point(304, 24);
			this.xpButtonAddEmail.Name = "xpButtonAddEmail";
			this.xpButtonAddEmail.Pressed = false;
			this.xpButtonAddEmail.Size = new System.Drawing.Size(80, 23);
			this.xpButtonAddEmail.TabIndex = 10;
			this.xpButtonAddEmail.Text = "Add";
			this.xpButtonAddEmail.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonAddEmail.Click += new System.EventHandler(this.xpButtonAddEmail_Click);
			// 
			// label19
			// 
			this.label19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label19.Location = new System.Drawing.Point(88, 16);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(296, 3);
			this.label19.TabIndex = 1;
			// 
			// checkBoxEmail
			// 
			this.checkBoxEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxEmail.Location = new System.Drawing.Point(16, 8);
			this.checkBoxEmail.Name = "checkBoxEmail";
			this.checkBoxEmail.Size = new System.Drawing.Size(56, 24);
			this.checkBoxEmail.TabIndex = 0;
			this.checkBoxEmail.Text = "Email";
			this.checkBoxEmail.CheckedChanged += new System.EventHandler(this.checkBoxEmail_CheckedChanged);
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.xpButtonOk.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageIndex = 2;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(376, 408);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 11;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonOk.Click += new System.EventHandler(this.Ok_Click);
			// 
			// xpButtonHelp
			// 
			this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.xpButtonHelp.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 0;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(552, 408);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 14;
			this.xpButtonHelp.Text = "&Help";
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.xpButtonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 1;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(464, 408);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 15;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Button;
			this.xpButtonCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// PhotoAlbumOptionsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
			this.ClientSize = new System.Drawing.Size(640, 446);
			this.Controls.Add(this.xpButtonCancel);
			this.Controls.Add(this.xpButtonHelp);
			this.Controls.Add(this.xpButtonOk);
			this.Controls.Add(this.propertyTreeAlbum);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Navy;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhotoAlbumOptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Preferences";
			this.Load += new System.EventHandler(this.PhotoAlbumOptionsForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PhotoAlbumOptionsForm_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.propertyTreeAlbum)).EndInit();
			this.propertyTreeAlbum.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ppPaneGeneral)).EndInit();
			this.ppPaneGeneral.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBoxTipsUsePreview.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ppPaneFiles)).EndInit();
			this.ppPaneFiles.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudFileSize)).EndInit();
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ppPaneEmail)).EndInit();
			this.ppPaneEmail.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarEmailQuality)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ppPaneCamera)).EndInit();
			this.ppPaneCamera.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ppPaneScanner)).EndInit();
			this.ppPaneScanner.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarScannerQuality)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ppPaneFileTypes)).EndInit();
			this.ppPaneFileTypes.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ppPaneAlarmSettings)).EndInit();
			this.ppPaneAlarmSettings.ResumeLayout(false);
			this.panelSetTimer.ResumeLayout(false);
			this.panelAlarmPhone.ResumeLayout(false);
			this.panelAlarmSound.ResumeLayout(false);
			this.panelAlarmEmail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Called by the constructor and by buttonRestore_Click. It pushes every stored option into
		/// its control, and the controls' handlers echo each value back into albumOptions.
		/// </summary>
		private void InitControls()
		{
			// Any exception ends loading silently. Controls after the failing line keep their
			// designer defaults, and the later list, folder and alarm steps are skipped.
			try
			{
				// Each assignment below raises that control's change handler, which copies the
				// value back into albumOptions and sets bOptionChanged. So the flag can already be
				// true before the user touches anything.
				checkBoxEnableLogging.Checked = albumOptions.EnableLogging;
                checkBoxEnableTooltip.Checked = albumOptions.EnableTooltip;
                // The spin box accepts only 2 to 1000 (KB). A stored size outside that range
                // is shown at the nearest limit.
                nudFileSize.Value = Math.Min(nudFileSize.Maximum, Math.Max(nudFileSize.Minimum, (Decimal) albumOptions.MinimumFileSize));
                checkBoxDefaultApp.Checked = albumOptions.BecomeDefaultApp;
				checkBoxUsePreview.Checked = albumOptions.AlwaysUsePreview;
				checkBoxDeletePhotos.Checked = albumOptions.DeletePhotoFromCamera;
				checkBoxImportAllPhotos.Checked = albumOptions.ImportAllPhoto;
				checkBoxAutoBackup.Checked = albumOptions.AutoBackup;
				checkBoxHideStudio.Checked = albumOptions.HidePhotoStudio;
				checkBoxImportSubFolder.Checked = albumOptions.DateTimeSubfolderCamera;
				checkBoxQuickGuide.Checked = albumOptions.ShowQuickGuid;
				checkBoxScannerSubFolder.Checked = albumOptions.DateTimeSubfolderScanner;
				// After this point every check box matches albumOptions, and each of their
				// CheckedChanged handlers has already stored the same value back.
				checkBoxOnlyPhoto.Checked = albumOptions.AddPhotoOnly;

                // These casts assume each combo's item order matches its enum. That means six
                // e-mail sizes from 320 x 240 up to original size, four view sizes, and JPEG then
                // TIFF for the scanner.
                comboBoxEmailSize.SelectedIndex = (Int32)albumOptions.EmailPhotoSize;
				comboBoxPhotoSize.SelectedIndex = (Int32)albumOptions.ViewSize;
				comboBoxScannerFileType.SelectedIndex = (Int32)albumOptions.FileType;

				// The stored paths are shown as they are. The browse handlers later prefix "Save
				// File In: " when a new folder is picked.
				labelCameraFileName.Text = albumOptions.CameraFilePath;
				labelEmailFile.Text = albumOptions.EmailFilePath;
				labelScannerFileName.Text = albumOptions.ScannerFilePath;
				// Passing true also moves both track bars to the stored qualities. Their
				// ValueChanged handlers see an equal value and leave bOptionChanged alone.
				SetQualityLabels(true);
				// Fills the file-type list and checks the entries named in
				// albumOptions.FileFilters.
				BuildFileTypeList();
				BuildFolderList();
				// The alarm controls are loaded last, so a failure there still leaves the general,
				// file and quality settings shown.
				InitializeAlarmSettings();
			}
			catch (System.Exception)
			{
			}
		}

		private void InitializeAlarmSettings()
		{
			// Sets the same index InitControls already chose, so the view-size selection does not
			// change.
			comboBoxPhotoSize.SelectedIndex = (Int32)albumOptions.ViewSize;
			checkBoxEmail.Checked = albumOptions.AlarmEmail;
			checkBoxPhone.Checked = albumOptions.AlarmPhone;
			checkBoxSound.Checked = albumOptions.AlarmSound;
			// Clearing first removes the placeholder entry each alarm list box gets from the
			// designer.
			listBoxEmails.Items.Clear();
			foreach (string s in albumOptions.AlarmEmailList)
			{
				 listBoxEmails.Items.Add(s);
			}
			listBoxPhones.Items.Clear();
			foreach (string p in albumOptions.AlarmPhoneList)
			{
				listBoxPhones.Items.Add(p);
			}
			listBoxSounds.Items.Clear();
			foreach (string s in albumOptions.AlarmSoundList)
			{
				listBoxSounds.Items.Add(s);
			}

			// Once and WeekDays select their own buttons. Any other stored mode selects Every Day.
			if (albumOptions.AlarmTimerMode == AlarmTimerMode.Once)
			{
				radioButtonTimerOnce.Checked =true;
			}
			else if (albumOptions.AlarmTimerMode == AlarmTimerMode.WeekDays)
			{
				radioButtonTimerWeekDays.Checked =true;
			}
			else
			{
				radioButtonTimerEveryDay.Checked =true;
			}

			// MinValue and TimeSpan.Zero mean "not set". In that case the pickers keep their
			// designer values.
			if ( albumOptions.AlarmStartDate!= DateTime.MinValue)
			{
				dateTimePickerStart.Value = albumOptions.AlarmStartDate;
			}
			if ( albumOptions.AlarmEndDate != DateTime.MinValue)
			{
				dateTimePickerEnd.Value = albumOptions.AlarmEndDate;
			}
			if ( albumOptions.AlarmStartTime != TimeSpan.Zero)
			{
				timePickerStart.Value = albumOptions.AlarmStartTime;
			}
			if ( albumOptions.AlarmEndTime != TimeSpan.Zero)
			{
				timePickerEnd.Value = albumOptions.AlarmEndTime;
			}
			// Set after the dates and times, so the pickers already hold their stored values
			// whatever this check box controls.
			checkBoxTimer.Checked = albumOptions.AlarmTimer;
			// The Remove buttons stay disabled until exactly one list entry is selected. The
			// SelectedIndexChanged handlers enable them.
			xpButtonRemoveEmail.Enabled = false;
			xpButtonRemovePhone.Enabled = false;
			xpButtonRemoveSound.Enabled = false;

		}
		/// <summary>
		/// Runs only from Ok_Click, and only when bOptionChanged is set. The caller then writes
		/// albumOptions to the registry.
		/// </summary>
		private void CommitSettings()
		{
            // The minimum size, file-type filter and folder list are read from the controls here
            // rather than by change handlers. They reach albumOptions only when Ok runs with
            // bOptionChanged set.
            albumOptions.MinimumFileSize = Convert.ToInt32(nudFileSize.Value);
            // Replaces albumOptions.FileFilters with the pipe-separated extension list built from
            // the checked items.
            BuildFormatFilter();
            // Copies the folder list box into albumOptions.MonitorFolders, in display order.
            ChangeOptionsFolders();
			ChangeAlarmSettings();
		}
		/// <summary>
		/// Copies the alarm controls into albumOptions, and only after some change has been
		/// flagged.
		/// </summary>
		private void ChangeAlarmSettings()
		{
			if (bOptionChanged)
			{
				albumOptions.AlarmEmail = checkBoxEmail.Checked;
				albumOptions.AlarmPhone = checkBoxPhone.Checked;
				albumOptions.AlarmSound = checkBoxSound.Checked;

				// Any state other than Once or Week Days is saved as EveryDay, mirroring the
				// fallback used when loading.
				if (radioButtonTimerOnce.Checked)
				{
					albumOptions.AlarmTimerMode = AlarmTimerMode.Once;;
				}
				else if (radioButtonTimerWeekDays.Checked)
				{
					albumOptions.AlarmTimerMode = AlarmTimerMode.WeekDays;;
				}
				else
				{
					albumOptions.AlarmTimerMode = AlarmTimerMode.EveryDay;
				}

				// The dates and times are copied whether or not the timer is checked. Values that
				// were never set are saved as whatever the pickers show.
				albumOptions.AlarmStartDate = dateTimePickerStart.Value;
				albumOptions.AlarmEndDate = dateTimePickerEnd.Value;
				albumOptions.AlarmStartTime = timePickerStart.Value;
				albumOptions.AlarmEndTime = timePickerEnd.Value;
				albumOptions.AlarmTimer= checkBoxTimer.Checked;

				// If every sound has been removed, the stored sound list is left as it was.
				if (listBoxSounds.Items.Count > 0)
				{
					albumOptions.AlarmSoundList.Clear();
					foreach (string s in listBoxSounds.Items)
					{
						albumOptions.AlarmSoundList.Add(s);
					}
				}

				// Unlike the sound list, the e-mail and phone lists are replaced even when empty,
				// so removing every entry clears them.
				albumOptions.AlarmEmailList.Clear();
				foreach (string s in listBoxEmails.Items)
				{
					albumOptions.AlarmEmailList.Add(s);
				}
				albumOptions.AlarmPhoneList.Clear();
				foreach (string p in listBoxPhones.Items)
				{
					albumOptions.AlarmPhoneList.Add(p);
				}
			}

		}

		/// <summary>
		/// Runs after the constructor has filled every control, so only the pane selection is left
		/// to do here.
		/// </summary>
		private void PhotoAlbumOptionsForm_Load(object sender, System.EventArgs e)
		{
			// Opens on the General pane, the first node added to the tree.
			this.propertyTreeAlbum.SelectedPaneNode = this.propertyTreeAlbum.PaneNodes[0];
		}

		private void buttonRemoveFolder_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected.
			if ( listBoxMonitorFolders.SelectedIndex > -1)
			{
				// ChangeOptionsFolders runs straight after the removal, so
				// albumOptions.MonitorFolders matches the list box at once.
				listBoxMonitorFolders.Items.RemoveAt(listBoxMonitorFolders.SelectedIndex);
				ChangeOptionsFolders();
			}
		}

		private void buttonMonitorFolders_Click(object sender, System.EventArgs e)
		{
			// The dialog is created with or without the current folders, depending on whether any
			// are stored.
			MonitorFolderForm dialog;

			// A null folder list opens the dialog empty. Otherwise the dialog starts from the
			// current folders.
			if (albumOptions.MonitorFolders == null )
			{
				dialog = new MonitorFolderForm();
			}
			else
			{
				dialog = new MonitorFolderForm(albumOptions.MonitorFolders);
			}

			// Runs modally. Only OK changes the list, and any other result leaves the folders as
			// they were.
			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				// The dialog's result replaces the whole list, and then the folder array is
				// rebuilt from it.
				listBoxMonitorFolders.Items.Clear();
				// A zero-length result leaves the list empty, and ChangeOptionsFolders then stores
				// a zero-length array.
				if ( dialog.FolderNames.Length > 0)
				{
					listBoxMonitorFolders.Items.AddRange(dialog.FolderNames);
				}
				ChangeOptionsFolders();
			}
		}

		/// <summary>
		/// Fills the list box from albumOptions.MonitorFolders, which ChangeOptionsFolders later
		/// rebuilds from it.
		/// </summary>
		private void BuildFolderList()
		{
			listBoxMonitorFolders.Items.Clear();

			// A null MonitorFolders leaves the list empty.
			if ( albumOptions.MonitorFolders != null && albumOptions.MonitorFolders.Length > 0)
			{
				listBoxMonitorFolders.Items.AddRange(albumOptions.MonitorFolders);
			}
		}
		
		/// <summary>
		/// Callers treat an empty string as no folder chosen and leave the stored path unchanged.
		/// </summary>
		private string BrowseForFolder()
		{
			BrowseForFolderClass browse = new BrowseForFolderClass();
			// Returns the chosen folder path, or an empty string that every caller here treats as
			// no choice.
			string newFolder = browse.BrowseForFolder("Select a folder") ;
			return newFolder;

		}

		/// <summary>
		/// Produces the filter string that BuildFileTypeList parses on the next load, so the two
		/// methods must agree on each token.
		/// </summary>
		private void BuildFormatFilter()
		{
			StringBuilder sb = new StringBuilder();

			// Only the first checked entry omits the leading "|" separator. With BMP, JPEG and GIF
			// checked the result is "BMP|JPG|JPEG|GIF". With nothing checked it is an empty
			// string.
			for ( int i =0; i < checkedListBoxFileTypes.CheckedIndices.Count; i++)
			{
				// CheckedIndices are visited in ascending order and cast straight to MimeType. The
				// item order in BuildFileTypeList must stay in step with the MimeType enum.
				switch ( (MimeType) checkedListBoxFileTypes.CheckedIndices[i])
				{
					// BMP is item 0, so whenever it is checked it is the first entry and needs no
					// separator.
					case MimeType.Bmp:
						sb.Append("BMP");
						break;
					case MimeType.Jpeg:
						if (i == 0)
						{
							// Both spellings are written so that a later load can match either
							// one. BuildFileTypeList maps JPG and JPEG to the same item.
							sb.Append("JPG|JPEG");
						}
						else
						{
							sb.Append("|JPG|JPEG");
						}
						break;
					case MimeType.Png:
						if (i == 0)
						{
							sb.Append("PNG");
						}
						else
						{
							sb.Append("|PNG");
						}
						break;
					case MimeType.Gif:
						if (i == 0)
						{
							sb.Append("GIF");
						}
						else
						{
							sb.Append("|GIF");
						}
						break;
					case MimeType.Tiff:
						if (i == 0)
						{
							// Like JPEG, TIFF is saved under both extensions, and either token
							// checks item 4 when the filter is read back.
							sb.Append("TIF|TIFF");
						}
						else
						{
							sb.Append("|TIF|TIFF");
						}
						break;
					case MimeType.Exif:
						if ( i == 0)
						{
							sb.Append("EXIF");
						}
						else
						{
							sb.Append("|EXIF");
						}
						break;
					case MimeType.Album:
						if ( i == 0)
						{
							sb.Append("ALBUM");
						}
						else
						{
							sb.Append("|ALBUM");
						}
						break;
					case MimeType.Wmf:
						if ( i == 0)
						{
							// EMF and WMF share one item. On reload either token checks item 7.
							sb.Append("EMF|WMF");
						}
						else
						{
							sb.Append("|EMF|WMF");
						}
						break;
					case MimeType.Lco:
						if ( i == 0)
						{
							sb.Append("ICO");
						}
						else
						{
							sb.Append("|ICO");
						}
						break;
					case MimeType.Pcd:
						if ( i == 0)
						{
							sb.Append("PCD");
						}
						else
						{
							sb.Append("|PCD");
						}
						break;
					case MimeType.Psd:
						if ( i == 0)
						{
							sb.Append("PSD");
						}
						else
						{
							sb.Append("|PSD");
						}
						break;
					case MimeType.Cut:
						if ( i == 0)
						{
							sb.Append("CUT");
						}
						else
						{
							sb.Append("|CUT");
						}
						break;
					case MimeType.Iff:
						if ( i == 0)
						{
							// IFF and LBM share one item. On reload either token checks item 12.
							sb.Append("IFF|LBM");
						}
						else
						{
							sb.Append("|IFF|LBM");
						}
						break;
					case MimeType.Koa:
						if ( i == 0)
						{
							sb.Append("KOA");
						}
						else
						{
							sb.Append("|KOA");
						}
						break;
					case MimeType.Mng:
						if ( i == 0)
						{
							sb.Append("MNG");
						}
						else
						{
							sb.Append("|MNG");
						}
						break;
					case MimeType.Pbm:
						if ( i == 0)
						{
							sb.Append("PBM");
						}
						else
						{
							sb.Append("|PBM");
						}
						break;
					case MimeType.Pcx:
						if ( i == 0)
						{
							sb.Append("PCX");
						}
						else
						{
							sb.Append("|PCX");
						}
						break;
					case MimeType.Pgm:
						if ( i == 0)
						{
							sb.Append("PGM");
						}
						else
						{
							sb.Append("|PGM");
						}
						break;
					case MimeType.Ras:
						if ( i == 0)
						{
							sb.Append("RAS");
						}
						else
						{
							sb.Append("|RAS");
						}
						break;
					case MimeType.Tga:
						if ( i == 0)
						{
							sb.Append("TGA");
						}
						else
						{
							sb.Append("|TGA");
						}
						break;
					case MimeType.WBmp:
						if ( i == 0)
						{
							sb.Append("WBMP");
						}
						else
						{
							sb.Append("|WBMP");
						}
						break;
					case MimeType.XBmp:
						if ( i == 0)
						{
							sb.Append("XBM");
						}
						else
						{
							sb.Append("|XBM");
						}
						break;
					case MimeType.XPmp:
						if ( i == 0)
						{
							sb.Append("XPM");
						}
						else
						{
							sb.Append("|XPM");
						}
						break;
					case MimeType.Video:
						if ( i == 0)
						{
							// A checked movie entry adds six extensions. On reload, the AVI token
							// alone is enough to check the movie item again.
							sb.Append("AVI|QT|MOV|MPG|MPEG|M1V");
						}
						else
						{
							sb.Append("|AVI|QT|MOV|MPG|MPEG|M1V");
						}
						break;
					case MimeType.Audio:
						if ( i == 0)
						{
							// A checked audio entry adds eight extensions. On reload, the WAV
							// token alone checks the audio item.
							sb.Append("WAV|MPA|MP2|MP3|AU|AIF|AIFF|SND");
						}
						else
						{
							sb.Append("|WAV|MPA|MP2|MP3|AU|AIF|AIFF|SND");
						}
						break;
					case MimeType.Midi:
						if ( i == 0)
						{
							// A checked MIDI entry adds three extensions. On reload, only the MIDI
							// token is tested, and it checks item 25.
							sb.Append("MID|MIDI|RMI");
						}
						else
						{
							sb.Append("|MID|MIDI|RMI");
						}
						break;
				}
			}
			// Overwrites the stored filter. If nothing is checked, the filter becomes an empty
			// string.
			albumOptions.FileFilters = sb.ToString();
		}


		/// <summary>
		/// The bands are: below 25 Lowest, 25 to 49 Low, 50 to 74 Medium, 75 to 99 High, and 100
		/// Maximum. For example, 60 shows "60 (Medium)". The track bars run from 0 to 100.
		/// </summary>
		private void SetQualityLabels(bool bSet)
		{
			// The label text comes from the stored value, so each ValueChanged handler stores the
			// new value before calling this method.
			string quality = albumOptions.EmailQuality.ToString();
			
			if ( albumOptions.EmailQuality < 25)
			{
				labelEmailQuality.Text = quality + " (Lowest)";
			}
			else if (albumOptions.EmailQuality < 50)
			{
				labelEmailQuality.Text = quality + " (Low)";
			}
			else if (albumOptions.EmailQuality < 75)
			{
				labelEmailQuality.Text = quality + " (Medium)";
			}
			else if (albumOptions.EmailQuality < 100)
			{
				labelEmailQuality.Text = quality + " (High)";
			}
			else 
			{
				labelEmailQuality.Text = quality + " (Maximum)";
			}

			// Only the initial load passes true. The ValueChanged handlers pass false, since
			// setting Value from inside them would raise ValueChanged again.
			if (bSet)
			{
				// The text is turned back into a number, and it must lie within the track bar's 0
				// to 100 range.
				trackBarEmailQuality.Value = Convert.ToInt16(quality);
			}

			// The scanner label follows the same bands as e-mail. For example, 95 shows "95
			// (High)" and 100 shows "100 (Maximum)".
			quality = albumOptions.ScannerQuality.ToString();
			
			if ( albumOptions.ScannerQuality < 25)
			{
				labelScannerQuality.Text = quality + " (Lowest)";
			}
			else if (albumOptions.ScannerQuality < 50)
			{
				labelScannerQuality.Text = quality + " (Low)";
			}
			else if (albumOptions.ScannerQuality < 75)
			{
				labelScannerQuality.Text = quality + " (Medium)";
			}
			else if (albumOptions.ScannerQuality < 100)
			{
				labelScannerQuality.Text = quality + " (High)";
			}
			else 
			{
				labelScannerQuality.Text = quality + " (Maximum)";
			}

			if (bSet)
			{
				trackBarScannerQuality.Value = Convert.ToInt16(quality);
			}
		}

		private void BuildFileTypeList()
		{
            // Every item is added unchecked. Only the stored filter below checks any of them.
            bool c = false;

            // Stops the list from repainting for each added or checked item until EndUpdate runs.
            checkedListBoxFileTypes.BeginUpdate();
			// The order of these items is the index used by SetItemChecked below and the MimeType
			// value read by BuildFormatFilter. Adding or moving one means updating both.
			checkedListBoxFileTypes.Items.Add("Windows or OS/2 Bitmap file (BMP)", c);
			checkedListBoxFileTypes.Items.Add("Joint Photographic Experts Group (JPEG, JPG)", c);
			checkedListBoxFileTypes.Items.Add("Portable Network Graphics (PNG)", c);
			checkedListBoxFileTypes.Items.Add("Graphics Interchange Format (GIF)", c);
			checkedListBoxFileTypes.Items.Add("Tagged-Image File Format (TIFF, TIF)", c);
			checkedListBoxFileTypes.Items.Add("Exchangeable Image File (EXIF)", c);
			checkedListBoxFileTypes.Items.Add("Briletor (ALBUM)", c);
			checkedListBoxFileTypes.Items.Add("Windows Metafile (EMF, WMF)", c);
			checkedListBoxFileTypes.Items.Add("Windows Icon(ICO)", c);
			checkedListBoxFileTypes.Items.Add("Kodak PhotoCD (PCD)", c);
			checkedListBoxFileTypes.Items.Add("Photoshop(PSD)", c);
			checkedListBoxFileTypes.Items.Add("Dr. Halo (CUT)", c);
			checkedListBoxFileTypes.Items.Add("Amiga IFF(IFF, LBM)", c);
			checkedListBoxFileTypes.Items.Add("Commodore 64 Koala format (KOA)", c);
			checkedListBoxFileTypes.Items.Add("Multiple Network Graphics (MNG)", c);
			checkedListBoxFileTypes.Items.Add("Portable Bitmap (PBM)", c);
			checkedListBoxFileTypes.Items.Add("PCX Bitmap format (PCX)", c);
			checkedListBoxFileTypes.Items.Add("Portable Graymap (PGM)", c);
			checkedListBoxFileTypes.Items.Add("Sun Rasterfile (RAS)", c);
			checkedListBoxFileTypes.Items.Add("Targa files (TGA)", c);
			checkedListBoxFileTypes.Items.Add("Wireless Bitmap (WBMP)", c);
			checkedListBoxFileTypes.Items.Add("X11 Bitmap format (XBM)", c);
			checkedListBoxFileTypes.Items.Add("X11 Pixmap format (XPM)", c);
			checkedListBoxFileTypes.Items.Add("Movie file (AVI,QT,MOV,MPG,MPEG,M1V)", c);
			checkedListBoxFileTypes.Items.Add("Audio file (WAV,MPA,MP2,MP3,AU,AIF,AIFF,SND)", c);
			checkedListBoxFileTypes.Items.Add("MIDI file (MID,MIDI,RMI)", c);
		
			char[] delimiterChars = {'|'};
			// An empty filter string splits into one empty token, which matches no case and leaves
			// every type unchecked.
			string[] filters = albumOptions.FileFilters.Split(delimiterChars);
			int i;

			// Tokens are matched case-sensitively, and unknown ones are ignored. For the movie,
			// audio and MIDI groups only AVI, WAV and MIDI are tested. BuildFormatFilter writes
			// each of these into its group, so a saved filter round-trips.
			for (i=0; i< filters.Length; i++)
			{
				switch(filters[i])
				{
					case "BMP":
						// The indices below are fixed positions in the item list added above.
						// Moving an item means changing its number here too.
						checkedListBoxFileTypes.SetItemChecked(0, true);
						break;
					case "JPG":
					case "JPEG":
						checkedListBoxFileTypes.SetItemChecked(1, true);
						break;
					case "PNG":
						checkedListBoxFileTypes.SetItemChecked(2, true) ;
						break;
					case "GIF":
						checkedListBoxFileTypes.SetItemChecked(3, true);
						break;
					case "TIF":
					case "TIFF":
						checkedListBoxFileTypes.SetItemChecked(4, true) ;
						break;
					case "EXIF":
						checkedListBoxFileTypes.SetItemChecked(5, true);
						break;
					case "ALBUM":
						checkedListBoxFileTypes.SetItemChecked(6, true) ;
						break;
					case "EMF":
					case "WMF":
						checkedListBoxFileTypes.SetItemChecked(7, true) ;
						break;
					case "ICO":
						checkedListBoxFileTypes.SetItemChecked(8, true) ;
						break;
					case "PCD":
						checkedListBoxFileTypes.SetItemChecked(9, true) ;
						break;
					case "PSD":
						checkedListBoxFileTypes.SetItemChecked(10, true) ;
						break;
					case "CUT":
						checkedListBoxFileTypes.SetItemChecked(11, true) ;
						break;
					case "IFF":
					case "LBM":
						checkedListBoxFileTypes.SetItemChecked(12, true) ;
						break;
					case "KOA":
						checkedListBoxFileTypes.SetItemChecked(13, true) ;
						break;
					case "MNG":
						checkedListBoxFileTypes.SetItemChecked(14, true) ;
						break;
					case "PBM":
						checkedListBoxFileTypes.SetItemChecked(15, true) ;
						break;
					case "PCX":
						checkedListBoxFileTypes.SetItemChecked(16, true) ;
						break;
					case "PGM":
						checkedListBoxFileTypes.SetItemChecked(17, true) ;
						break;
					case "RAS":
						checkedListBoxFileTypes.SetItemChecked(18, true) ;
						break;
					case "TGA":
						checkedListBoxFileTypes.SetItemChecked(19, true) ;
						break;
					case "WBMP":
						checkedListBoxFileTypes.SetItemChecked(20, true) ;
						break;
					case "XBM":
						checkedListBoxFileTypes.SetItemChecked(21, true) ;
						break;
					case "XPM":
						checkedListBoxFileTypes.SetItemChecked(22, true) ;
						break;
					case "AVI":
						checkedListBoxFileTypes.SetItemChecked(23, true) ;
						break;
					case "WAV":
						checkedListBoxFileTypes.SetItemChecked(24, true) ;
						break;
					case "MIDI":
						checkedListBoxFileTypes.SetItemChecked(25, true) ;
						break;
				}
			}

			// Ends the batch update that BeginUpdate started, so the list repaints once with all
			// its checks.
			checkedListBoxFileTypes.EndUpdate();


		}


		/// <summary>
		/// For example, a list showing two folders gives a two-element array in the same order,
		/// replacing whatever array was stored before.
		/// </summary>
		private void ChangeOptionsFolders()
		{
			// Rebuilds the array in list-box order. An empty list gives a zero-length array, not
			// null.
			albumOptions.MonitorFolders = new string[listBoxMonitorFolders.Items.Count];
			for ( int i=0; i < listBoxMonitorFolders.Items.Count; i++)
			{
				albumOptions.MonitorFolders[i] = (string)listBoxMonitorFolders.Items[i];
			}

		}

		/// <summary>
		/// Runs before the form closes with DialogResult.OK, so OnClosing sees OK and skips the
		/// registry reload.
		/// </summary>
		private void Ok_Click(object sender, System.EventArgs e)
		{
			// The Ok button's DialogResult closes the form after this handler. With no flagged
			// change, nothing is committed or written to the registry.
			if (bOptionChanged)
			{
				// The deferred values are copied first, so the registry write includes them.
				CommitSettings();
				albumOptions.WriteToRegistry();
			}
		}

		/// <summary>
		/// The camera, scanner and e-mail browse handlers all follow the same pattern. An empty
		/// result changes nothing, while a chosen folder updates the label and the stored path and
		/// flags a change.
		/// </summary>
		private void buttonBrowserCameraFile_Click(object sender, System.EventArgs e)
		{
			string newFolder = BrowseForFolder();
			if ( newFolder.Length > 0)
			{
				labelCameraFileName.Text = "Save File In: " + newFolder;
				albumOptions.CameraFilePath =newFolder;
				bOptionChanged = true;
			}
		}
	
		private void buttonBrowseScannerFile_Click(object sender, System.EventArgs e)
		{
			string newFolder = BrowseForFolder();
			if ( newFolder.Length > 0)
			{
				labelScannerFileName.Text = "Save File In: " + newFolder;
				albumOptions.ScannerFilePath =newFolder;
				bOptionChanged = true;
			}
		}

		private void buttonBrowseEmailFile_Click(object sender, System.EventArgs e)
		{
			string newFolder = BrowseForFolder();
			if ( newFolder.Length > 0)
			{
				labelEmailFile.Text = "Save File In: " + newFolder;
				albumOptions.EmailFilePath =newFolder;
				bOptionChanged = true;
			}
		}

		/// <summary>
		/// Runs before the form closes with DialogResult.Cancel. It clears the flag, so OnClosing
		/// does not reload the registry a second time.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			// Most handlers write straight into albumOptions as the user edits. A cancel therefore
			// has to reload the stored values from the registry to undo them. If no change was
			// flagged, nothing was written and the reload is skipped.
			if (bOptionChanged)
			{
				// Reloads into the same albumOptions instance, so the caller's object goes back to
				// the stored values.
				albumOptions.ReadFromRegistry();
				bOptionChanged = false;
			}
		}

		/// <summary>
		/// Catches closes that skip both buttons. DialogResult is not OK then, so edits that were
		/// flagged are reverted.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Closing any way other than Ok, such as the title-bar close box, also undoes the
			// in-place edits.
			if (this.DialogResult != DialogResult.OK && bOptionChanged)
			{
				albumOptions.ReadFromRegistry();
				bOptionChanged = false;
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// Called for the initial value set during loading as well as for user moves.
		/// </summary>
		private void trackBarEmailQuality_ValueChanged(object sender, System.EventArgs e)
		{
			// Comparing first keeps the initial load, which assigns the value already stored, from
			// flagging a change.
			if (albumOptions.EmailQuality != trackBarEmailQuality.Value)
			{
				bOptionChanged = true;
				albumOptions.EmailQuality = trackBarEmailQuality.Value;
			}
			// Passing false refreshes only the labels and does not set the track bar values again.
			SetQualityLabels(false);
		}

		/// <summary>
		/// Applies the same compare-then-store rule to the scanner quality as the e-mail handler
		/// applies to its own.
		/// </summary>
		private void trackBarScannerQuality_ValueChanged(object sender, System.EventArgs e)
		{
			if (albumOptions.ScannerQuality != trackBarScannerQuality.Value)
			{
				bOptionChanged = true;
				albumOptions.ScannerQuality = trackBarScannerQuality.Value;
			}
			SetQualityLabels(false);
		}

		/// <summary>
		/// From here on albumOptions refers to the new defaults object, not the instance the
		/// constructor received.
		/// </summary>
		private void buttonRestore_Click(object sender, System.EventArgs e)
		{
			// Replaces the options with defaults and reloads every control. The flag makes Ok
			// write those defaults.
			albumOptions = (PhotoAlbumOptions) new PhotoAlbumOptions();
			// Reloading the controls raises their handlers, so the defaults are echoed back into
			// the new object.
			InitControls();
			bOptionChanged =true;
		}

		/// <summary>
		/// Like the other simple handlers below, this copies the control's value into albumOptions
		/// at once and flags the change for Ok or for a reload on cancel.
		/// </summary>
		private void checkBoxQuickGuide_CheckedChanged(object sender, System.EventArgs e)
		{
			albumOptions.ShowQuickGuid = checkBoxQuickGuide.Checked;
			bOptionChanged =true;
		}

		private void comboBoxPhotoSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected index is cast straight to ViewSize, so the combo's item order has to
			// match that enum.
			albumOptions.ViewSize = (ViewSize) comboBoxPhotoSize.SelectedIndex;
			bOptionChanged =true;
		}

		/// <summary>
		/// Switching between the two unit buttons raises this handler on both of them. Only the
		/// newly checked button sets Unit, but both set the flag.
		/// </summary>
		private void radioButtonInches_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonInches.Checked)
			{
				albumOptions.Unit = Unit.Inches;
			}
			bOptionChanged =true;
		}

		private void radioButtonCentermeters_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonCentermeters.Checked)
			{
				albumOptions.Unit = Unit.Centermeter;
			}
			bOptionChanged =true;
		}

		private void comboBoxEmailSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index is cast straight to PhotoSize. The six combo items map in order from the
			// smallest size up to "Use Original Size".
			albumOptions.EmailPhotoSize = (PhotoSize) comboBoxEmailSize.SelectedIndex;
			bOptionChanged =true;
		}

		private void checkBoxDeletePhotos_CheckedChanged(object sender, System.EventArgs e)
		{
			albumOptions.DeletePhotoFromCamera = checkBoxDeletePhotos.Checked;
			bOptionChanged =true;
		}

		private void checkBoxImportAllPhotos_CheckedChanged(object sender, System.EventArgs e)
		{
			albumOptions.ImportAllPhoto = checkBoxImportAllPhotos.Checked;
			bOptionChanged =true;
		}

		private void checkBoxDefaultApp_CheckedChanged(object sender, System.EventArgs e)
		{
			albumOptions.BecomeDefaultApp = checkBoxDefaultApp.Checked;
			bOptionChanged =true;
		}

		private void checkBoxImportSubFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			albumOptions.DateTimeSubfolderCamera = checkBoxImportSubFolder.Checked;
			bOptionChanged =true;
		}

		private void comboBoxScannerFileType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index is cast straight to FileType. Index 0 is JPEG and index 1 is TIFF.
			albumOptions.FileType = (FileType) comboBoxScannerFileType.SelectedIndex;
			bOptionChanged =true;
		}

		private void checkBoxScannerSubFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			albumOptions.DateTimeSubfolderScanner = checkBoxScannerSubFolder.Checked;
			bOptionChanged =true;
		}

		private void linkLabelOnlyDigitalPhotos_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Any failure while showing the tip is ignored.
			try
			{
				tipBalloon = new TipBalloon();
                tipBalloon.Message = StringManager.GetString("IDS_OPTION_ONLYPHOTO");
				// PointToClient turns the screen-coordinate mouse position into form coordinates
				// for the balloon.
				Point point = PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
				tipBalloon.setBalloonPosition(this, point);
				tipBalloon.Show();
			}
			catch(System.Exception)
			{
			}
		}

		private void checkBoxOnlyPhoto_CheckedChanged(object sender, System.EventArgs e)
		{
			albumOptions.AddPhotoOnly = checkBoxOnlyPhoto.Checked;
			bOptionChanged =true;
		}

		/// <summary>
		/// Adds the chosen folder only to the list box. albumOptions.MonitorFolders picks it up the
		/// next time ChangeOptionsFolders runs.
		/// </summary>
		private void buttonMonitorFolders_Click_1(object sender, System.EventArgs e)
		{
			string newFolder =BrowseForFolder();
			if ( newFolder.Length > 0)
			{
				listBoxMonitorFolders.Items.Add(newFolder);
			}
			
		}

		private void checkBoxUsePreview_CheckedChanged(object sender, System.EventArgs e)
		{
			albumOptions.AlwaysUsePreview = checkBoxUsePreview.Checked;
			bOptionChanged =true;
		}

		/// <summary>
		/// The chosen file path is kept only in the list box. ChangeAlarmSettings copies the list
		/// into albumOptions when Ok commits.
		/// </summary>
		private void xpButtonAddMusic_Click(object sender, System.EventArgs e)
		{
			DialogResult result = openFileDialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				listBoxSounds.Items.Add(openFileDialog.FileName);
				bOptionChanged =true;
			}
			
		}

		/// <summary>
		/// Only flags a change, and no entry is added to the phone list.
		/// </summary>
		private void xpButtonAddPhone_Click(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void xpButtonAddEmail_Click(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void xpButtonRemoveSound_Click(object sender, System.EventArgs e)
		{
			// The remove handlers change only the list boxes. The stored lists are replaced from
			// them when ChangeAlarmSettings runs on Ok.
			listBoxSounds.Items.Remove(listBoxSounds.SelectedItem);
			bOptionChanged =true;
		}

		private void xpButtonRemovePhone_Click(object sender, System.EventArgs e)
		{
			listBoxPhones.Items.Remove(listBoxPhones.SelectedItem);
			bOptionChanged =true;
		}

		private void xpButtonRemoveEmail_Click(object sender, System.EventArgs e)
		{
			listBoxEmails.Items.Remove(listBoxEmails.SelectedItem);
			bOptionChanged =true;
		}

		private void listBoxSounds_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Enabled only when exactly one entry is selected. The phone and e-mail lists below
			// apply the same rule.
			xpButtonRemoveSound.Enabled = (listBoxSounds.SelectedItems.Count == 1);
		}

		private void listBoxPhones_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			xpButtonRemovePhone.Enabled = (listBoxPhones.SelectedItems.Count == 1);
		}

		private void listBoxEmails_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			xpButtonRemoveEmail.Enabled = (listBoxEmails.SelectedItems.Count == 1);
		}

		/// <summary>
		/// The alarm check boxes, pickers and timer radio buttons below only set the flag.
		/// ChangeAlarmSettings reads their values when Ok commits.
		/// </summary>
		private void checkBoxSound_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void checkBoxPhone_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void checkBoxEmail_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void checkBoxTimer_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void dateTimePickerStart_ValueChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void timePickerStart_ValueChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void dateTimePickerEnd_ValueChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void timePickerEnd_ValueChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void radioButtonTimerOnce_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void radioButtonTimerWeekDays_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void radioButtonTimerEveryDay_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged =true;
		}

		private void checkBoxAutoBackup_CheckedChanged(object sender, System.EventArgs e)
		{
			albumOptions.AutoBackup = checkBoxAutoBackup.Checked;
			bOptionChanged =true;
		}

		private void checkBoxHideStudio_CheckedChanged(object sender, System.EventArgs e)
		{
			albumOptions.HidePhotoStudio = checkBoxHideStudio.Checked;
			bOptionChanged =true;
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
		    // The help file is looked for in the application's startup folder.
		    string chmPath = Path.Combine(Application.StartupPath, "help.chm");
		    if (File.Exists(chmPath))
		    {
		        // A request that is already handled is passed to the base class without opening
		        // help again.
		        if (!hevent.Handled)
		        {
		            // Windows Forms also raises HelpRequested with a plain HelpEventArgs when F1
		            // is pressed, and that one is only marked handled. The HelpEventArgs2 sent
		            // from KeyUp opens the topic, so F1 shows help once.
		            if (hevent is HelpEventArgs2)
		            {
		                // Opens the preferences topic inside the compiled help file.
		                Help.ShowHelp(this, chmPath, "PreferenceOperation.htm");
		            }
		            hevent.Handled = true;                
		        }
		        // The base class is reached only when the help file exists. The web fallback below
		        // returns without calling it.
		        base.OnHelpRequested(hevent);
		    }
		    else
		    {
		        // Without the local help file, help falls back to a web page opened in Internet
		        // Explorer.
		        System.Diagnostics.Process.Start("IExplore.exe", "www.help-portal.example/Help/HelpIndex.aspx");
		    }
		}

        /// <summary>
        /// Sends the marker type so that OnHelpRequested opens the help topic.
        /// </summary>
        private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
            this.OnHelpRequested(new HelpEventArgs2(Control.MousePosition));
		}

		/// <summary>
		/// Handles F1 at form level and sends the marker type, just as the Help button does.
		/// </summary>
		private void PhotoAlbumOptionsForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so this sees F1 even when a child control has focus.
			if (e.KeyData == Keys.F1)
			{
                this.OnHelpRequested(new HelpEventArgs2(Control.MousePosition));
			}
		}

        /// <summary>
        /// Marks help requests raised by this form's Help button or F1 handler, so OnHelpRequested
        /// can tell them apart.
        /// </summary>
        private sealed class HelpEventArgs2 : System.Windows.Forms.HelpEventArgs
        {
            /// <summary>
            /// Adds no members and only passes the mouse position to the base class. Its type alone
            /// marks the request as coming from this form.
            /// </summary>
            public HelpEventArgs2(Point mousePos)
                : base(mousePos)
            {
            }
        }

        /// <summary>
        /// Like the tooltip handler below, it copies the check box into albumOptions at once and
        /// flags the change.
        /// </summary>
        private void checkBoxEnableLogging_CheckedChanged(object sender, EventArgs e)
        {
            albumOptions.EnableLogging = checkBoxEnableLogging.Checked;
            bOptionChanged =true;
        }

        private void checkBoxEnableTooltip_CheckedChanged(object sender, EventArgs e)
        {
            albumOptions.EnableTooltip = checkBoxEnableTooltip.Checked;
            bOptionChanged = true;
        }

	}
}
