/*
 * Shows a modal dialog for an alarm's time window, sound files, phone numbers and email addresses,
 * taken from the PhotoAlbumOptions passed to the constructor. The constructor builds the controls,
 * then InitializeValues copies the alarm fields into them. After that, every edit handler only
 * changes controls and sets bOptionChanged; the add buttons open an OpenFileDialog,
 * PhoneNumberForm or EmailAddressForm and append the result to a list box. When that flag is set,
 * the OK handler copies every control back into options and calls WriteToRegistry, while the
 * Cancel button has no handler here.
 */
using System;
using System.IO;

using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using BrileTor.ExtendedInterface;
using BrileTor.PhotoBrowser;
using BrileTor.TimePicker;

namespace BrileTor.PhotoVideo
{
	/// <summary>
	/// Dialog that edits the alarm fields of a PhotoAlbumOptions in place; the options object is
	/// changed and persisted only from the OK handler.
	/// </summary>
	public class AlarmSettingsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// OpenFileDialog filter: the description, a '|', then ';'-separated patterns.
		/// </summary>
		const string clipFileFilters = "Audio files (wav mpa mp2 mp3 au aif aiff snd)|*.wav;*.mpa;*.mp2;*.mp3;*.au;*.aif;*.aiff;*.snd";

		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBoxSound;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;

		private BrileTor.ExtendedInterface.XPButton xpButtonAddMusic;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddPhone;
		private System.Windows.Forms.CheckBox checkBoxPhone;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddEmail;
		private System.Windows.Forms.CheckBox checkBoxEmail;

		private BrileTor.ExtendedInterface.XPButton xpButtonOK;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;

		private System.Windows.Forms.ImageList imageListIcons;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeValues reads this and only xpButtonOK_Click writes it, so it must be non-null
		/// by the time the constructor calls InitializeValues.
		/// </summary>
		private BrileTor.PhotoBrowser.PhotoAlbumOptions options;

		private System.Windows.Forms.ListBox listBoxEmails;
		private BrileTor.ExtendedInterface.XPButton xpButtonRemoveSound;

		private System.Windows.Forms.ListBox listBoxPhones;
		private System.Windows.Forms.ListBox listBoxSounds;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private BrileTor.ExtendedInterface.XPButton xpButtonRemovePhone;
		private BrileTor.ExtendedInterface.XPButton xpButtonRemoveEmail;
		
		/// <summary>
		/// Set by every edit handler. The OK handler uses it to decide whether to save.
		/// </summary>
		bool bOptionChanged;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBoxTimer;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DateTimePicker dateTimePickerStart;
		private BrileTor.TimePicker.TimePicker timePickerStart;
		private BrileTor.TimePicker.TimePicker timePickerEnd;
		private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
		private System.Windows.Forms.RadioButton radioButtonTimerOnce;
		private System.Windows.Forms.RadioButton radioButtonTimerWeekDays;
		private System.Windows.Forms.RadioButton radioButtonTimerEveryDay;

		public AlarmSettingsForm(BrileTor.PhotoBrowser.PhotoAlbumOptions ops)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must be assigned before InitializeValues runs, because that method reads every alarm
			// field from it.
			options = ops;
			
			bOptionChanged = false;

			// This one dialog instance is reused by every click of the sound Add button, so the
			// filter and start folder are set once here.
			openFileDialog.Filter = AlarmSettingsForm.clipFileFilters;
			// The dialog starts in the Data folder under the executable's directory.
			openFileDialog.InitialDirectory = Path.Combine(Application.StartupPath, "Data\\");

			// Runs after InitializeComponent because it writes into the controls that method
			// creates, and it replaces the sample entries the designer puts in the three list
			// boxes.
			InitializeValues();
		}
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases components, the container that owns imageListIcons.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AlarmSettingsForm));
            this.panel5 = new System.Windows.Forms.Panel();
            this.xpButtonRemoveSound = new BrileTor.ExtendedInterface.XPButton();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.listBoxSounds = new System.Windows.Forms.ListBox();
            this.xpButtonAddMusic = new BrileTor.ExtendedInterface.XPButton();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxSound = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.xpButtonRemovePhone = new BrileTor.ExtendedInterface.XPButton();
            this.listBoxPhones = new System.Windows.Forms.ListBox();
            this.xpButtonAddPhone = new BrileTor.ExtendedInterface.XPButton();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxPhone = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.xpButtonRemoveEmail = new BrileTor.ExtendedInterface.XPButton();
            this.listBoxEmails = new System.Windows.Forms.ListBox();
            this.xpButtonAddEmail = new BrileTor.ExtendedInterface.XPButton();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxEmail = new System.Windows.Forms.CheckBox();
            this.xpButtonOK = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButtonTimerEveryDay = new System.Windows.Forms.RadioButton();
            this.radioButtonTimerWeekDays = new System.Windows.Forms.RadioButton();
            this.radioButtonTimerOnce = new System.Windows.Forms.RadioButton();
            this.timePickerEnd = new BrileTor.TimePicker.TimePicker();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.timePickerStart = new BrileTor.TimePicker.TimePicker();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxTimer = new System.Windows.Forms.CheckBox();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.xpButtonRemoveSound);
            this.panel5.Controls.Add(this.listBoxSounds);
            this.panel5.Controls.Add(this.xpButtonAddMusic);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.checkBoxSound);
            this.panel5.Location = new System.Drawing.Point(8, 112);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(544, 120);
            this.panel5.TabIndex = 9;
            // 
            // xpButtonRemoveSound
            // 
            this.xpButtonRemoveSound.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRemoveSound.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRemoveSound.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRemoveSound.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonRemoveSound.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRemoveSound.ImageIndex = 0;
            this.xpButtonRemoveSound.ImageList = this.imageListIcons;
            this.xpButtonRemoveSound.Location = new System.Drawing.Point(448, 48);
            this.xpButtonRemoveSound.Name = "xpButtonRemoveSound";
            this.xpButtonRemoveSound.Pressed = false;
            this.xpButtonRemoveSound.Size = new System.Drawing.Size(80, 23);
            this.xpButtonRemoveSound.TabIndex = 13;
            this.xpButtonRemoveSound.Text = "Remove";
            this.xpButtonRemoveSound.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonRemoveSound.Click += new System.EventHandler(this.xpButtonRemoveSound_Click);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // listBoxSounds
            // 
            this.listBoxSounds.Items.AddRange(new object[] {
                                                               "alarm.user@mail.example"});
            this.listBoxSounds.Location = new System.Drawing.Point(72, 40);
            this.listBoxSounds.Name = "listBoxSounds";
            this.listBoxSounds.Size = new System.Drawing.Size(360, 69);
            this.listBoxSounds.TabIndex = 12;
            this.listBoxSounds.SelectedIndexChanged += new System.EventHandler(this.listBoxSounds_SelectedIndexChanged);
            // 
            // xpButtonAddMusic
            // 
            this.xpButtonAddMusic.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddMusic.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddMusic.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddMusic.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonAddMusic.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddMusic.ImageIndex = 3;
            this.xpButtonAddMusic.ImageList = this.imageListIcons;
            this.xpButtonAddMusic.Location = new System.Drawing.Point(448, 88);
            this.xpButtonAddMusic.Name = "xpButtonAddMusic";
            this.xpButtonAddMusic.Pressed = false;
            this.xpButtonAddMusic.Size = new System.Drawing.Size(80, 23);
            this.xpButtonAddMusic.TabIndex = 10;
            this.xpButtonAddMusic.Text = "Add";
            this.xpButtonAddMusic.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonAddMusic.Click += new System.EventHandler(this.xpButtonAddMusic_Click);
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(72, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(448, 3);
            this.label5.TabIndex = 1;
            // 
            // checkBoxSound
            // 
            this.checkBoxSound.Location = new System.Drawing.Point(16, 8);
            this.checkBoxSound.Name = "checkBoxSound";
            this.checkBoxSound.Size = new System.Drawing.Size(56, 24);
            this.checkBoxSound.TabIndex = 0;
            this.checkBoxSound.Text = "Sound";
            this.checkBoxSound.CheckedChanged += new System.EventHandler(this.checkBoxSound_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.xpButtonRemovePhone);
            this.panel1.Controls.Add(this.listBoxPhones);
            this.panel1.Controls.Add(this.xpButtonAddPhone);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.checkBoxPhone);
            this.panel1.Location = new System.Drawing.Point(8, 232);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 120);
            this.panel1.TabIndex = 10;
            // 
            // xpButtonRemovePhone
            // 
            this.xpButtonRemovePhone.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRemovePhone.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRemovePhone.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRemovePhone.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonRemovePhone.Enabled = false;
            this.xpButtonRemovePhone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRemovePhone.ImageIndex = 0;
            this.xpButtonRemovePhone.ImageList = this.imageListIcons;
            this.xpButtonRemovePhone.Location = new System.Drawing.Point(448, 48);
            this.xpButtonRemovePhone.Name = "xpButtonRemovePhone";
            this.xpButtonRemovePhone.Pressed = false;
            this.xpButtonRemovePhone.Size = new System.Drawing.Size(80, 23);
            this.xpButtonRemovePhone.TabIndex = 14;
            this.xpButtonRemovePhone.Text = "Remove";
            this.xpButtonRemovePhone.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonRemovePhone.Click += new System.EventHandler(this.xpButtonRemovePhone_Click);
            // 
            // listBoxPhones
            // 
            this.listBoxPhones.Enabled = false;
            this.listBoxPhones.Items.AddRange(new object[] {
                                                               "alarm.user@mail.example"});
            this.listBoxPhones.Location = new System.Drawing.Point(72, 40);
            this.listBoxPhones.Name = "listBoxPhones";
            this.listBoxPhones.Size = new System.Drawing.Size(360, 69);
            this.listBoxPhones.TabIndex = 12;
            this.listBoxPhones.SelectedIndexChanged += new System.EventHandler(this.listBoxPhones_SelectedIndexChanged);
            // 
            // xpButtonAddPhone
            // 
            this.xpButtonAddPhone.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddPhone.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddPhone.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddPhone.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonAddPhone.Enabled = false;
            this.xpButtonAddPhone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddPhone.ImageIndex = 2;
            this.xpButtonAddPhone.ImageList = this.imageListIcons;
            this.xpButtonAddPhone.Location = new System.Drawing.Point(448, 88);
            this.xpButtonAddPhone.Name = "xpButtonAddPhone";
            this.xpButtonAddPhone.Pressed = false;
            this.xpButtonAddPhone.Size = new System.Drawing.Size(80, 23);
            this.xpButtonAddPhone.TabIndex = 10;
            this.xpButtonAddPhone.Text = "Add";
            this.xpButtonAddPhone.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonAddPhone.Click += new System.EventHandler(this.xpButtonAddPhone_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(72, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(448, 3);
            this.label1.TabIndex = 1;
            // 
            // checkBoxPhone
            // 
            this.checkBoxPhone.Enabled = false;
            this.checkBoxPhone.Location = new System.Drawing.Point(16, 8);
            this.checkBoxPhone.Name = "checkBoxPhone";
            this.checkBoxPhone.Size = new System.Drawing.Size(56, 24);
            this.checkBoxPhone.TabIndex = 0;
            this.checkBoxPhone.Text = "Phone";
            this.checkBoxPhone.CheckedChanged += new System.EventHandler(this.checkBoxPhone_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.xpButtonRemoveEmail);
            this.panel2.Controls.Add(this.listBoxEmails);
            this.panel2.Controls.Add(this.xpButtonAddEmail);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.checkBoxEmail);
            this.panel2.Location = new System.Drawing.Point(8, 352);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(544, 120);
            this.panel2.TabIndex = 14;
            // 
            // xpButtonRemoveEmail
            // 
            this.xpButtonRemoveEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRemoveEmail.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRemoveEmail.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRemoveEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonRemoveEmail.Enabled = false;
            this.xpButtonRemoveEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRemoveEmail.ImageIndex = 0;
            this.xpButtonRemoveEmail.ImageList = this.imageListIcons;
            this.xpButtonRemoveEmail.Location = new System.Drawing.Point(448, 48);
            this.xpButtonRemoveEmail.Name = "xpButtonRemoveEmail";
            this.xpButtonRemoveEmail.Pressed = false;
            this.xpButtonRemoveEmail.Size = new System.Drawing.Size(80, 23);
            this.xpButtonRemoveEmail.TabIndex = 14;
            this.xpButtonRemoveEmail.Text = "Remove";
            this.xpButtonRemoveEmail.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonRemoveEmail.Click += new System.EventHandler(this.xpButtonRemoveEmail_Click);
            // 
            // listBoxEmails
            // 
            this.listBoxEmails.Enabled = false;
            this.listBoxEmails.Items.AddRange(new object[] {
                                                               "alarm.user@mail.example"});
            this.listBoxEmails.Location = new System.Drawing.Point(72, 40);
            this.listBoxEmails.Name = "listBoxEmails";
            this.listBoxEmails.Size = new System.Drawing.Size(360, 69);
            this.listBoxEmails.TabIndex = 11;
            this.listBoxEmails.SelectedIndexChanged += new System.EventHandler(this.listBoxEmails_SelectedIndexChanged);
            // 
            // xpButtonAddEmail
            // 
            this.xpButtonAddEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddEmail.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddEmail.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonAddEmail.Enabled = false;
            this.xpButtonAddEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddEmail.ImageIndex = 4;
            this.xpButtonAddEmail.ImageList = this.imageListIcons;
            this.xpButtonAddEmail.Location = new System.Drawing.Point(448, 88);
            this.xpButtonAddEmail.Name = "xpButtonAddEmail";
            this.xpButtonAddEmail.Pressed = false;
            this.xpButtonAddEmail.Size = new System.Drawing.Size(80, 23);
            this.xpButtonAddEmail.TabIndex = 10;
            this.xpButtonAddEmail.Text = "Add";
            this.xpButtonAddEmail.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonAddEmail.Click += new System.EventHandler(this.xpButtonAddEmail_Click);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(72, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(448, 3);
            this.label2.TabIndex = 1;
            // 
            // checkBoxEmail
            // 
            this.checkBoxEmail.Enabled = false;
            this.checkBoxEmail.Location = new System.Drawing.Point(16, 8);
            this.checkBoxEmail.Name = "checkBoxEmail";
            this.checkBoxEmail.Size = new System.Drawing.Size(56, 24);
            this.checkBoxEmail.TabIndex = 0;
            this.checkBoxEmail.Text = "Email";
            this.checkBoxEmail.CheckedChanged += new System.EventHandler(this.checkBoxEmail_CheckedChanged);
            // 
            // xpButtonOK
            // 
            this.xpButtonOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonOK.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonOK.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonOK.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.xpButtonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonOK.ImageIndex = 1;
            this.xpButtonOK.ImageList = this.imageListIcons;
            this.xpButtonOK.Location = new System.Drawing.Point(336, 504);
            this.xpButtonOK.Name = "xpButtonOK";
            this.xpButtonOK.Pressed = false;
            this.xpButtonOK.Size = new System.Drawing.Size(80, 23);
            this.xpButtonOK.TabIndex = 15;
            this.xpButtonOK.Text = "&Ok";
            this.xpButtonOK.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonOK.Click += new System.EventHandler(this.xpButtonOK_Click);
            // 
            // xpButtonCancel
            // 
            this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonCancel.ImageIndex = 0;
            this.xpButtonCancel.ImageList = this.imageListIcons;
            this.xpButtonCancel.Location = new System.Drawing.Point(472, 504);
            this.xpButtonCancel.Name = "xpButtonCancel";
            this.xpButtonCancel.Pressed = false;
            this.xpButtonCancel.Size = new System.Drawing.Size(80, 23);
            this.xpButtonCancel.TabIndex = 16;
            this.xpButtonCancel.Text = "Cancel";
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radioButtonTimerEveryDay);
            this.panel3.Controls.Add(this.radioButtonTimerWeekDays);
            this.panel3.Controls.Add(this.radioButtonTimerOnce);
            this.panel3.Controls.Add(this.timePickerEnd);
            this.panel3.Controls.Add(this.dateTimePickerEnd);
            this.panel3.Controls.Add(this.timePickerStart);
            this.panel3.Controls.Add(this.dateTimePickerStart);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.checkBoxTimer);
            this.panel3.Location = new System.Drawing.Point(8, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(544, 104);
            this.panel3.TabIndex = 17;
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
            this.radioButtonTimerWeekDays.Location = new System.Drawing.Point(160, 72);
            this.radioButtonTimerWeekDays.Name = "radioButtonTimerWeekDays";
            this.radioButtonTimerWeekDays.TabIndex = 23;
            this.radioButtonTimerWeekDays.Text = "Week Days";
            this.radioButtonTimerWeekDays.CheckedChanged += new System.EventHandler(this.radioButtonTimerWeekDays_CheckedChanged);
            // 
            // radioButtonTimerOnce
            // 
            this.radioButtonTimerOnce.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonTimerOnce.Location = new System.Drawing.Point(32, 72);
            this.radioButtonTimerOnce.Name = "radioButtonTimerOnce";
            this.radioButtonTimerOnce.TabIndex = 22;
            this.radioButtonTimerOnce.Text = "Once";
            this.radioButtonTimerOnce.CheckedChanged += new System.EventHandler(this.radioButtonTimerOnce_CheckedChanged);
            // 
            // timePickerEnd
            // 
            this.timePickerEnd.ButtonColor = System.Drawing.SystemColors.Control;
            this.timePickerEnd.Format = "hh:MM";
            this.timePickerEnd.Location = new System.Drawing.Point(440, 40);
            this.timePickerEnd.Name = "timePickerEnd";
            this.timePickerEnd.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.timePickerEnd.SelectedColor = System.Drawing.Color.White;
            this.timePickerEnd.SeparatorColor = System.Drawing.Color.RosyBrown;
            this.timePickerEnd.Size = new System.Drawing.Size(88, 22);
            this.timePickerEnd.TabIndex = 21;
            this.timePickerEnd.Value = System.TimeSpan.Parse("20:23:00");
            this.timePickerEnd.ValueChanged += new System.EventHandler(this.timePickerEnd_ValueChanged);
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(344, 40);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(88, 20);
            this.dateTimePickerEnd.TabIndex = 20;
            this.dateTimePickerEnd.Value = new System.DateTime(2005, 5, 14, 20, 18, 33, 515);
            this.dateTimePickerEnd.ValueChanged += new System.EventHandler(this.dateTimePickerEnd_ValueChanged);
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
            this.timePickerStart.Size = new System.Drawing.Size(88, 22);
            this.timePickerStart.TabIndex = 19;
            this.timePickerStart.Value = System.TimeSpan.Parse("20:23:00");
            this.timePickerStart.ValueChanged += new System.EventHandler(this.timePickerStart_ValueChanged);
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerStart.Location = new System.Drawing.Point(88, 40);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(88, 20);
            this.dateTimePickerStart.TabIndex = 18;
            this.dateTimePickerStart.Value = new System.DateTime(2005, 5, 14, 20, 18, 33, 515);
            this.dateTimePickerStart.ValueChanged += new System.EventHandler(this.dateTimePickerStart_ValueChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 23);
            this.label6.TabIndex = 17;
            this.label6.Text = "Start Time:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(280, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 23);
            this.label4.TabIndex = 16;
            this.label4.Text = "End Time:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(96, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(424, 3);
            this.label3.TabIndex = 1;
            // 
            // checkBoxTimer
            // 
            this.checkBoxTimer.Location = new System.Drawing.Point(16, 8);
            this.checkBoxTimer.Name = "checkBoxTimer";
            this.checkBoxTimer.Size = new System.Drawing.Size(72, 24);
            this.checkBoxTimer.TabIndex = 0;
            this.checkBoxTimer.Text = "Set Time";
            this.checkBoxTimer.CheckedChanged += new System.EventHandler(this.checkBoxTimer_CheckedChanged);
            // 
            // AlarmSettingsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(568, 550);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.xpButtonCancel);
            this.Controls.Add(this.xpButtonOK);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlarmSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alarm Settings";
            this.panel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		/// <summary>
		/// Copies each alarm field of options into its control. Each list box is cleared first so
		/// no designer entries remain next to the stored ones.
		/// </summary>
		private void InitializeValues()
		{
			checkBoxEmail.Checked = options.AlarmEmail;
			checkBoxPhone.Checked = options.AlarmPhone;
			checkBoxSound.Checked = options.AlarmSound;

			listBoxEmails.Items.Clear();
			// Entries are added in their stored order, with no check for duplicates or empty
			// strings.
			foreach(string sEmail in options.AlarmEmailList)
			{
				listBoxEmails.Items.Add(sEmail);
			}

			listBoxPhones.Items.Clear();
			foreach(string sPhone in options.AlarmPhoneList)
			{
				listBoxPhones.Items.Add(sPhone);
			}
			listBoxSounds.Items.Clear();
			foreach(string sSound in options.AlarmSoundList)
			{
				listBoxSounds.Items.Add(sSound);
			}

			// Any mode other than Onetime or Weekdays shows as Every Day.
			if(options.AlarmTimerMode == AlarmTimerMode.Onetime)
			{
				radioButtonTimerOnce.Checked = true;
			}
			else if(options.AlarmTimerMode == AlarmTimerMode.Weekdays)
			{
				radioButtonTimerWeekDays.Checked = true;
			}
			else
			{
				radioButtonTimerEveryDay.Checked = true;
			}

			// DateTime.MinValue counts as "not stored", and the picker then keeps its designer
			// value.
			if(options.AlarmStartDate != DateTime.MinValue)
				dateTimePickerStart.Value = options.AlarmStartDate;
			if(options.AlarmEndDate != DateTime.MinValue)
				dateTimePickerEnd.Value = options.AlarmEndDate;

			// TimeSpan.Zero counts as "not stored", so a saved time of exactly 00:00 leaves the
			// picker at its designer value.
			if(options.AlarmStartTime != TimeSpan.Zero)
				timePickerStart.Value = options.AlarmStartTime;
			if(options.AlarmEndTime != TimeSpan.Zero)
				timePickerEnd.Value = options.AlarmEndTime;

			// The enabled state is also set directly. Assigning a Checked value equal to the
			// current one raises no CheckedChanged, so the handler that normally syncs the time
			// controls would not run. For example, a stored false on an unchecked box would leave
			// the pickers enabled.
			checkBoxTimer.Checked = options.AlarmTimer;
			SetTimerControlState(options.AlarmTimer);

			// The remove buttons stay disabled until the user selects an entry.
			xpButtonRemoveEmail.Enabled = false;
			xpButtonRemovePhone.Enabled = false;
			xpButtonRemoveSound.Enabled = false;
		}

		/// <summary>
		/// Enables or disables the time-window controls; checkBoxTimer itself is left enabled so
		/// the window can be switched back on.
		/// </summary>
		private void SetTimerControlState(bool b)
		{
			dateTimePickerEnd.Enabled			= b;
			dateTimePickerStart.Enabled			= b;
			timePickerEnd.Enabled					= b;
			timePickerStart.Enabled					= b;
			radioButtonTimerEveryDay.Enabled		= b;
			radioButtonTimerOnce.Enabled			= b;
			radioButtonTimerWeekDays.Enabled		= b;
		}

		/// <summary>
		/// Copies every control back in one pass. Once any single control has changed, all alarm
		/// fields are overwritten from the dialog, including ones the user never touched.
		/// </summary>
		private void xpButtonOK_Click(object sender, System.EventArgs e)
		{
			// Nothing is written unless some handler set the flag. The OK button's DialogResult
			// closes the dialog either way.
			if(bOptionChanged)
			{
				// These flags are stored as shown even when the list they go with is empty.
				options.AlarmEmail = checkBoxEmail.Checked;
				options.AlarmPhone = checkBoxPhone.Checked;
				options.AlarmSound = checkBoxSound.Checked;

				// The three radio buttons share panel3, so at most one is checked. If none is,
				// Everyday is stored.
				if(radioButtonTimerOnce.Checked)
					options.AlarmTimerMode = AlarmTimerMode.Onetime;
				else if(radioButtonTimerWeekDays.Checked)
					options.AlarmTimerMode = AlarmTimerMode.Weekdays;
				else
					options.AlarmTimerMode = AlarmTimerMode.Everyday;

				// Dates are stretched to whole days and the picker's time of day is dropped. For
				// example, a start of the 14th becomes the 14th at 00:00:01, and an end of the
				// 20th becomes the 20th at 23:59:59.
				options.AlarmStartDate = new DateTime(
					dateTimePickerStart.Value.Year, dateTimePickerStart.Value.Month, dateTimePickerStart.Value.Day, 0, 0, 1);
				options.AlarmEndDate = new DateTime(
					dateTimePickerEnd.Value.Year, dateTimePickerEnd.Value.Month, dateTimePickerEnd.Value.Day, 23, 59, 59);
				// The times come from the separate TimePicker controls as TimeSpans and are stored
				// unchanged, apart from the date pickers.
				options.AlarmStartTime = timePickerStart.Value;
				options.AlarmEndTime = timePickerEnd.Value;
				// The dates, times and mode are stored even while checkBoxTimer is unchecked. The
				// next InitializeValues loads them back, so they return when the timer is switched
				// on again.
				options.AlarmTimer = checkBoxTimer.Checked;

				// Each list is cleared and rebuilt from the list box, so entries removed in the
				// dialog disappear from the options. An empty list box leaves an empty list.
				options.AlarmSoundList.Clear();
				if(listBoxSounds.Items.Count > 0)
				{
					foreach(string sSound in listBoxSounds.Items)
					{
						options.AlarmSoundList.Add(sSound);
					}
				}

				options.AlarmPhoneList.Clear();
				if(listBoxPhones.Items.Count > 0)
				{
					foreach(string sPhone in listBoxPhones.Items)
					{
						options.AlarmPhoneList.Add(sPhone);
					}
				}

				options.AlarmEmailList.Clear();
				if(listBoxEmails.Items.Count > 0)
				{
					foreach(string sEmail in listBoxEmails.Items)
					{
						options.AlarmEmailList.Add(sEmail);
					}
				}
				
				// Persists every alarm field, not only the edited ones.
				options.WriteToRegistry();
			}
		}

		/// <summary>
		/// If the file dialog is cancelled, neither the list nor the change flag is touched.
		/// </summary>
		private void xpButtonAddMusic_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = openFileDialog.ShowDialog();
			if(dr == DialogResult.OK)
			{
				// The full path is stored, and the same file can be added more than once.
				listBoxSounds.Items.Add(openFileDialog.FileName);
				bOptionChanged = true;
			}
		}

		private void xpButtonAddPhone_Click(object sender, System.EventArgs e)
		{
			// A new PhoneNumberForm is created on each click, and its PhoneNumber is read only
			// after OK. It is appended with no duplicate check.
			PhoneNumberForm ef = new PhoneNumberForm();
			
			if(ef.ShowDialog()==DialogResult.OK)
			{
				listBoxPhones.Items.Add(ef.PhoneNumber);
				bOptionChanged = true;
			}

		}
		private void xpButtonAddEmail_Click(object sender, System.EventArgs e)
		{
			// Works like the phone handler: a new EmailAddressForm per click, read only on OK, and
			// appended as returned.
			EmailAddressForm ef = new EmailAddressForm();
			
			if(ef.ShowDialog()==DialogResult.OK)
			{
				listBoxEmails.Items.Add(ef.EmailAddress);
				bOptionChanged = true;
			}
		}

		private void xpButtonRemoveSound_Click(object sender, System.EventArgs e)
		{
			// With duplicate strings, Remove drops the first equal entry, which may not be the
			// highlighted one.
			listBoxSounds.Items.Remove(listBoxSounds.SelectedItem);
			bOptionChanged = true;
		}
		private void xpButtonRemovePhone_Click(object sender, System.EventArgs e)
		{
			// The list box is changed but options is not; the removal reaches the options only
			// when OK rebuilds AlarmPhoneList.
			listBoxPhones.Items.Remove(listBoxPhones.SelectedItem);
			bOptionChanged = true;
		}
		private void xpButtonRemoveEmail_Click(object sender, System.EventArgs e)
		{
			// Like the phone and sound removals, this stays local to the list box until OK clears
			// and rebuilds AlarmEmailList.
			listBoxEmails.Items.Remove(listBoxEmails.SelectedItem);
			bOptionChanged = true;
		}

		private void listBoxSounds_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Remove is offered only while exactly one entry is selected.
			xpButtonRemoveSound.Enabled	= (listBoxSounds.SelectedItems.Count == 1);
		}
		private void listBoxPhones_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same rule as for sounds: exactly one selected entry enables the Remove button, and
			// zero disables it.
			xpButtonRemovePhone.Enabled	= (listBoxPhones.SelectedItems.Count == 1);
		}

		private void listBoxEmails_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			xpButtonRemoveEmail.Enabled	= (listBoxEmails.SelectedItems.Count == 1);
		}

		/// <summary>
		/// Any toggle counts as a change, even one undone before OK, so checking and unchecking a
		/// box still makes OK rewrite all alarm fields.
		/// </summary>
		private void checkBoxSound_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}

		private void checkBoxPhone_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}

		private void checkBoxEmail_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}
		private void checkBoxTimer_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
			// Keeps the time-window controls in step with the checkbox.
			SetTimerControlState(checkBoxTimer.Checked);
		}

		/// <summary>
		/// Any value change only sets the flag. The picker values are read just once, in
		/// xpButtonOK_Click.
		/// </summary>
		private void dateTimePickerStart_ValueChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}

		private void timePickerStart_ValueChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}

		private void dateTimePickerEnd_ValueChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}

		private void timePickerEnd_ValueChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}

		/// <summary>
		/// Checking one radio button in panel3 unchecks its sibling, so one click can raise two of
		/// these handlers. Each of them only sets the flag.
		/// </summary>
		private void radioButtonTimerOnce_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}

		private void radioButtonTimerWeekDays_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}

		private void radioButtonTimerEveryDay_CheckedChanged(object sender, System.EventArgs e)
		{
			bOptionChanged = true;
		}
	}
}
