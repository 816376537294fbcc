/*
 * Runs a webcam motion monitor. The live device preview plays in panelPreview. Once detection is
 * on, timerVideo grabs one frame a second, MotionDetector compares it with the previous frame, and
 * a captioned copy is painted in panelMotionVideo. Frames at 10 percent or more count as motion,
 * and every third one since the last alarm plays the configured sound list, may dial the first
 * alarm number once per run, and saves a JPEG snapshot in the chosen folder. timerAlarm either
 * finishes a delayed manual start or starts and stops detection inside the daily window held in
 * PhotoAlbumOptions. Changing a device, the frame size or an enable checkbox disposes and rebuilds
 * the Capture object, and bInitializing keeps handlers from reacting while combos are filled in
 * code.
 */
using System;
using BrileTor.SystemFramework;
using BrileTor.PhotoMedia;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoTAPI;
using BrileTor.PhotoMotion;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ExtendedInterface;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using DShowNET;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Org.Mentalis.Multimedia;

namespace BrileTor.PhotoVideo
{
	/// <summary>
	/// Besides being the monitor window, the form serves as an IProgressCallback. Each progress
	/// call is marshalled with Invoke onto the UI thread, where the matching Do* handlers have
	/// empty bodies, so those calls only synchronise with the UI thread and return.
	/// </summary>
	[CLSCompliant(true)]
	public class MotionDetectionForm : Form, IProgressCallback
	{
		/// <summary>
		/// WM_APP + 1: the private message DirectShow posts to this window when graph events are
		/// queued.
		/// </summary>
		private const int WM_GRAPHNOTIFY = 0x00008001;	// message from graph
		/// <summary>
		/// Window styles combined in PlayClip so the DirectShow renderer window becomes a child of
		/// panelPreview and does not paint over its siblings or its own children.
		/// </summary>
		private const int WS_CHILD = 0x40000000;	// attributes:child window
		private const int WS_CLIPCHILDREN = 0x02000000;
		private const int WS_CLIPSIBLINGS = 0x04000000;

		/// <summary>
		/// Media path passed to RenderFile by GetInterfaces when PlayClip builds a playback graph.
		/// </summary>
		private string clipFile = null;

		/// <summary>
		/// Set by the Sound, Phone and Email checkbox handlers. Those fire on any real change of
		/// Checked, including the assignments made in the constructor and after the alarm settings
		/// dialog.
		/// </summary>
		private bool bOptionChanged = false;
		private const string clipFileFilters =
			"Video Files (avi qt mov mpg mpeg m1v)|*.avi;*.qt;*.mov;*.mpg;*.mpeg;*.m1v" +
			"|Audio files (wav mpa mp2 mp3 au aif aiff snd)|*.wav;*.mpa;*.mp2;*.mp3;*.au;*.aif;*.aiff;*.snd" +
			"|MIDI Files (mid midi rmi)|*.mid;*.midi;*.rmi" +
			"|Image Files (jpg bmp gif tga)|*.jpg;*.bmp;*.gif;*.tga" +
			"|All Files (*.*)|*.*";

		/// <summary>
		/// Assigned by CheckClipType from which audio and video interfaces the graph exposes, and
		/// PlayClip refuses to run an Unknown clip.
		/// </summary>
		private ClipType clipType;					// current clip media type
		/// <summary>
		/// Becomes Running only when PlayClip's graph runs. The close handler uses it to choose
		/// between stopping that graph and stopping the capture object.
		/// </summary>
		private MediaPlayState playState;			// current play state
		/// <summary>
		/// All of these come from one FilterGraph COM object created in GetInterfaces. The casts
		/// are QueryInterface calls on that object, and CloseInterfaces clears each reference and
		/// releases the builder once.
		/// </summary>
		private IGraphBuilder graphBuilder      = null;
		private IMediaControl mediaCtrl         = null;
		private IMediaEventEx mediaEvt          = null;
		private IMediaSeeking mediaSeek         = null;
		private IMediaPosition mediaPos         = null;
		private IVideoWindow videoWin           = null;
		private IBasicVideo2 basicVideo         = null;
		private IVideoFrameStep videoStep       = null;
		private IBasicAudio basicAudio          = null;

		/// <summary>
		/// Live capture object. It is disposed and rebuilt whenever the video or audio device or an
		/// enable checkbox changes, and it stays null if both devices are switched off.
		/// </summary>
		private DirectX.Capture.Capture capture = null;
		/// <summary>
		/// Enumerates the installed video and audio input devices. The device combos are indexed in
		/// the same order, so a combo index maps straight to a filter.
		/// </summary>
		private DirectX.Capture.Filters filters = new DirectX.Capture.Filters();
		/// <summary>
		/// Starts true so the handlers raised by InitializeComponent and the constructor return
		/// early until Load has opened the capture and filled the combos.
		/// </summary>
		bool bInitializing = true;

		/// <summary>
		/// True while detection runs. Each timerVideo tick then grabs and analyses a frame.
		/// </summary>
		bool bDetection = false;
		MotionDetector detector = new MotionDetector();
		/// <summary>
		/// Last frame size index the device accepted. The frame size handler falls back to it when
		/// a new size is refused.
		/// </summary>
		private int nFrameSizeIndex = 0;
		/// <summary>
		/// MotionReport entries collected while detecting. Each start clears it, the report form
		/// shows it, and Save Report serializes it.
		/// </summary>
		private ArrayList reportList = new ArrayList();
		/// <summary>
		/// With one timerVideo tick per second, a report entry is added on each grab where the
		/// elapsed seconds divide by 5, so at 5, 10, 15 and so on.
		/// </summary>
		private int reportInterval = 5; //secs
		private bool bReportMotion = true;
		/// <summary>
		/// Marks that the next timerAlarm tick completes a Detect click rather than running the
		/// schedule check.
		/// </summary>
		private bool bManualStart = false;

		private System.Windows.Forms.GroupBox groupBoxPreview;	// preview window
		private System.Windows.Forms.GroupBox groupBoxBottom;	// play controls
		private System.Windows.Forms.Splitter splitterHorizontall;
		private System.Windows.Forms.Panel panelPreview;
		private System.Windows.Forms.Panel panelPlayControls;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox checkBoxVideo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxVideoDevice;
		private System.Windows.Forms.Label labelDevice;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label7;
		private XPButton xpButtonVideoSetup;
		private XPButton xpButtonAudioSetup;
		private System.Windows.Forms.Label labelVideoFrameSize;
		private System.Windows.Forms.ComboBox comboBoxVideoFrameSize;
		private System.Windows.Forms.Label labelVideoFrameRate;
		private System.Windows.Forms.ComboBox comboBoxVideoFrameRate;
		private System.Windows.Forms.Label labelAudioSamplingRate;
		private System.Windows.Forms.ComboBox comboBoxAudioSamplingRate;
		private System.Windows.Forms.Label labelAudioSource;
		private System.Windows.Forms.ComboBox comboBoxAudioSource;
		private System.Windows.Forms.Label labelAudioDevice;
		private System.Windows.Forms.ComboBox comboBoxAudioDevice;
		private System.Windows.Forms.CheckBox checkBoxAudio;
		private PhotoAlbumOptions albumOptions;
		private XPButton xpButtonCancel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Timer timerVideo;
		private System.Windows.Forms.Label textBoxTime;
		private System.Windows.Forms.Splitter splitterVertical;
		private Panel panelMotionVideo;
		private GroupBox groupBoxVideoAudio;
		private GroupBox groupBoxMotionDetection;
		private XPButton xpButtonStartDetect;
		private XPButton xpButtonStopDetect;
		private XPButton xpButtonPauseDetect;
		/// <summary>
		/// currentPicture is the captioned copy painted into panelMotionVideo. previousPicture is
		/// an uncaptioned copy of the last frame, kept so the caption never enters the comparison.
		/// </summary>
		private Bitmap currentPicture = null;
		private Bitmap previousPicture = null;
		private Label labelPercentage;
		/// <summary>
		/// Seconds counted by timerVideo. It drives the clock label and the report interval.
		/// </summary>
		private int duration = 0;
		/// <summary>
		/// Motion frames since the last alarm. Quiet frames do not reset it.
		/// </summary>
		private int motionCount = 0;
		private XPButton xpButtonReport;
		/// <summary>
		/// Last frame size read from the device. It selects the caption font size.
		/// </summary>
		private Size frameSize;
		/// <summary>
		/// Toggled by the Stop Alarm button. While true, no alarm sound starts, and player stop
		/// events are ignored.
		/// </summary>
		private bool bAlarmStopped = false;
		private XPButton xpButtonSaveReport;
		/// <summary>
		/// Phone line wrapper used by LineOpen, MakeCall and LineClose. It is created and
		/// initialised in the constructor.
		/// </summary>
		private TAPIWrapper phoneWrapper = null;
		/// <summary>
		/// Limits dialling to one call per detection run. It also tells Stop and Close whether the
		/// line needs closing.
		/// </summary>
		private bool bPhoneDialed = false;

		// The native TAPIWrapper.dll is the Windows twin of 018's TAPIWrapper: its three calls go to phoneWrapper.
		public int LineOpen(int mode, string fileName) { phoneWrapper.SetMode(mode == 1); phoneWrapper.FileName = fileName; return 0; }
		/// <summary>
		/// Maps the wrapper's bool result to 0 for success and -1 for failure.
		/// </summary>
		public int MakeCall(string szAddress) { return phoneWrapper.MakeCall(szAddress) ? 0 : -1; }
		/// <summary>
		/// Disconnects only when the wrapper reports an open connection, so it can be called after
		/// a failed dial.
		/// </summary>
		public int LineClose() { if (phoneWrapper.m_bConnected) phoneWrapper.Disconnect(); return 0; }
		public string FrameFileName;
		public Bitmap FrameBitmap;
		/// <summary>
		/// FrameCaption follows textBoxFrameCaption through its TextChanged handler, although
		/// CaptureDone reads the text box directly.
		/// </summary>
		public string FrameCaption;

		private Panel panel4;
		private Label labelMotionDirectory;
		private XPButton xpButtonMotionDirectory;
		private Label label5;
		private CheckBox checkBoxSendAlarm;
		private Label label9;
		private Label label10;
		private CheckBox checkBoxRecord;
		private CheckBox checkBoxSound;
		private CheckBox checkBoxPhone;
		private CheckBox checkBoxEmail;
		private XPButton xpButtonAlarmSettings;
		private XPButton xpButtonStopAlarm;
		private TextBox textBoxFrameCaption;
		/// <summary>
		/// Saves the alarm snapshots. It is constructed with this form as its owner.
		/// </summary>
		private DocumentManager documentManager;
		/// <summary>
		/// Caption font. It is disposed and recreated each time the frame size is read, so its size
		/// tracks the frame resolution.
		/// </summary>
		private Font m_font = null;
		private StringFormat m_format = null;
		/// <summary>
		/// Caption font size chosen from the frame size: 3 for 160 x 120 and 7.25 for 320 x 240,
		/// rising with the resolution.
		/// </summary>
		private float fntSize;
		private FontFamily fntfm;
		private SolidBrush blackBrush;
		private Panel panelDetectionRecord;
		private Panel panelDetectionAlarm;
		/// <summary>
		/// Hidden Windows Media Player control that plays the alarm sound list. Its stop events
		/// chain the next file.
		/// </summary>
		private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer;
		private XPButton xpButtonRecordSettings;
		private System.Windows.Forms.Timer timerAlarm;
		private XPButton xpButtonHelp;
		private SolidBrush whiteBrush;
		/// <summary>
		/// True while the alarm sound list is playing. MakeAlarmSound will not start it again until
		/// it is cleared.
		/// </summary>
		bool bSoundIsOn = false;
		/// <summary>
		/// Index into AlarmSoundList of the file playing now. It wraps to 0 after the last file.
		/// </summary>
		int currentWave = 0;

		/// <summary>
		/// State for the WaveFile playback path in PlaySound and PlayWaveDone. It is separate from
		/// the Media Player control used by PlayAlarmSound.
		/// </summary>
		private Org.Mentalis.Multimedia.MediaResult m_AsyncResult=null;
		private Org.Mentalis.Multimedia.WaveFile m_wavePlayer = null;



		/// <summary>
		/// Opens no capture device. Load does that, after this constructor has built the controls,
		/// bound the options and armed the schedule timer.
		/// </summary>
		public MotionDetectionForm(PhotoAlbumOptions opts)
		{
			InitializeComponent();
			// Double buffering with user painting keeps the repainted frame from flickering.
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);

			albumOptions = opts;

			DateTime dt = System.DateTime.Now;

			string strAppStartupPath = Application.StartupPath;
			// One folder per day under Data\videos, named from the unpadded day, month and year
			// joined by underscores. The trailing separator is what lets snapshot names be
			// appended directly.
			string path = Path.Combine(strAppStartupPath, "Data\\videos\\" + dt.Day.ToString() + "_" + dt.Month.ToString() + "_" + dt.Year.ToString() + "\\");
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);

			// The label doubles as the snapshot folder. FileName returns it, and CaptureDone
			// appends snapshot names to it.
			this.labelMotionDirectory.Text = path;

			string [] photoList = Directory.GetFiles(path);
			string fileName;
			if(photoList.Length > 0)
				fileName = "video_"+photoList.Length.ToString()+".AVI";

			// Video save defaults. Save Report later overwrites these same dialog settings with
			// its own folder and filter.
			saveFileDialog.InitialDirectory = path;
			this.saveFileDialog.DefaultExt = ".AVI";
			this.saveFileDialog.Filter = "AVI File (AVI)|*.AVI";

			this.textBoxTime.Text ="00 : 00 : 00";
			playState = MediaPlayState.Stopped;


			// Seeds FrameCaption with the designer default, because TextChanged has not fired yet.
			FrameCaption = this.textBoxFrameCaption.Text;
			this.documentManager = new DocumentManager(this);

			// When an option differs from the unchecked default, these assignments fire the
			// checkbox handlers, which write the option back and set bOptionChanged.
			this.checkBoxEmail.Checked = albumOptions.AlarmEmail;
			this.checkBoxPhone.Checked = albumOptions.AlarmPhone;
			this.checkBoxSound.Checked = albumOptions.AlarmSound;
			// Stop Alarm stays disabled until an alarm sound actually starts in MakeAlarmSound.
			xpButtonStopAlarm.Enabled = false;
			// Turning Alarm on fires its handler, which enables the Sound, Phone, Email and
			// Settings controls.
			this.checkBoxSendAlarm.Checked = true;
			this.checkBoxRecord.Checked = true;
			try
			{
				// FontFamily throws when the family is not installed, hence the fallback.
				fntfm = new FontFamily("Courier New");
			}
			catch
			{
				fntfm = new FontFamily("Times New Roman");
			}

			// Initialize the StringFormat of the picture box
			m_format = new StringFormat();
			// The caption is centred horizontally inside the black strip drawn across each frame.
			m_format.Alignment = StringAlignment.Center;

			// Both brushes are kept for the life of the form and disposed in the Closed handler.
			blackBrush = new SolidBrush(Color.Black);
			whiteBrush = new SolidBrush(Color.White);
			// The wrapper is initialised once per form and left in the same mode that LineOpen(1,
			// ...) later sets before dialling.
			phoneWrapper = new TAPIWrapper();
			phoneWrapper.Init();
			phoneWrapper.SetMode(true);

			// Scheduled monitoring runs only if the options enable the timer.
			this.timerAlarm.Enabled = albumOptions.AlarmTimer;

		}

		/// <summary>
		/// Only the designer container is released here. Capture, fonts, brushes, bitmaps and the
		/// sound player are freed in the Closed handler.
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
		/// Besides layout, this wires every event handler, sets timerVideo to 1000 ms and
		/// timerAlarm to 30000 ms, and hides the frame rate, sampling rate, Pause, Email, Phone and
		/// media player controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MotionDetectionForm));
			this.groupBoxPreview = new System.Windows.Forms.GroupBox();
			this.panelMotionVideo = new System.Windows.Forms.Panel();
			this.splitterVertical = new System.Windows.Forms.Splitter();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.groupBoxBottom = new System.Windows.Forms.GroupBox();
			this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.groupBoxMotionDetection = new System.Windows.Forms.GroupBox();
			this.panelDetectionRecord = new System.Windows.Forms.Panel();
			this.textBoxFrameCaption = new System.Windows.Forms.TextBox();
			this.xpButtonRecordSettings = new BrileTor.ExtendedInterface.XPButton();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.checkBoxRecord = new System.Windows.Forms.CheckBox();
			this.axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
			this.panelDetectionAlarm = new System.Windows.Forms.Panel();
			this.xpButtonStopAlarm = new BrileTor.ExtendedInterface.XPButton();
			this.checkBoxEmail = new System.Windows.Forms.CheckBox();
			this.checkBoxPhone = new System.Windows.Forms.CheckBox();
			this.checkBoxSound = new System.Windows.Forms.CheckBox();
			this.xpButtonAlarmSettings = new BrileTor.ExtendedInterface.XPButton();
			this.label5 = new System.Windows.Forms.Label();
			this.checkBoxSendAlarm = new System.Windows.Forms.CheckBox();
			this.groupBoxVideoAudio = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.xpButtonVideoSetup = new BrileTor.ExtendedInterface.XPButton();
			this.labelVideoFrameRate = new System.Windows.Forms.Label();
			this.comboBoxVideoFrameRate = new System.Windows.Forms.ComboBox();
			this.labelVideoFrameSize = new System.Windows.Forms.Label();
			this.comboBoxVideoFrameSize = new System.Windows.Forms.ComboBox();
			this.labelDevice = new System.Windows.Forms.Label();
			this.comboBoxVideoDevice = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxVideo = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.xpButtonAudioSetup = new BrileTor.ExtendedInterface.XPButton();
			this.labelAudioSamplingRate = new System.Windows.Forms.Label();
			this.comboBoxAudioSamplingRate = new System.Windows.Forms.ComboBox();
			this.labelAudioSource = new System.Windows.Forms.Label();
			this.comboBoxAudioSource = new System.Windows.Forms.ComboBox();
			this.labelAudioDevice = new System.Windows.Forms.Label();
			this.comboBoxAudioDevice = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.checkBoxAudio = new System.Windows.Forms.CheckBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.labelMotionDirectory = new System.Windows.Forms.Label();
			this.xpButtonMotionDirectory = new BrileTor.ExtendedInterface.XPButton();
			this.panelPlayControls = new System.Windows.Forms.Panel();
			this.labelPercentage = new System.Windows.Forms.Label();
			this.xpButtonStartDetect = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonStopDetect = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonPauseDetect = new BrileTor.ExtendedInterface.XPButton();
			this.textBoxTime = new System.Windows.Forms.Label();
			this.xpButtonReport = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonSaveReport = new BrileTor.ExtendedInterface.XPButton();
			this.splitterHorizontall = new System.Windows.Forms.Splitter();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.timerVideo = new System.Windows.Forms.Timer(this.components);
			this.timerAlarm = new System.Windows.Forms.Timer(this.components);
			this.groupBoxPreview.SuspendLayout();
			this.groupBoxBottom.SuspendLayout();
			this.groupBoxMotionDetection.SuspendLayout();
			this.panelDetectionRecord.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).BeginInit();
			this.panelDetectionAlarm.SuspendLayout();
			this.groupBoxVideoAudio.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panelPlayControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxPreview
			// 
			this.groupBoxPreview.Controls.Add(this.panelMotionVideo);
			this.groupBoxPreview.Controls.Add(this.splitterVertical);
			this.groupBoxPreview.Controls.Add(this.panelPreview);
			this.groupBoxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPreview.Location = new System.Drawing.Point(0, 0);
			this.groupBoxPreview.Name = "groupBoxPreview";
			this.groupBoxPreview.Size = new System.Drawing.Size(952, 366);
			this.groupBoxPreview.TabIndex = 0;
			this.groupBoxPreview.TabStop = false;
			// 
			// panelMotionVideo
			// 
			this.panelMotionVideo.BackColor = System.Drawing.Color.Black;
			this.panelMotionVideo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMotionVideo.Location = new System.Drawing.Point(443, 16);
			this.panelMotionVideo.Name = "panelMotionVideo";
			this.panelMotionVideo.Size = new System.Drawing.Size(506, 347);
			this.panelMotionVideo.TabIndex = 2;
			this.panelMotionVideo.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMotionVideo_Paint);
			// 
			// splitterVertical
			// 
			this.splitterVertical.Location = new System.Drawing.Point(440, 16);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(3, 347);
			this.splitterVertical.TabIndex = 1;
			this.splitterVertical.TabStop = false;
			// 
			// panelPreview
			// 
			this.panelPreview.BackColor = System.Drawing.Color.Black;
			this.panelPreview.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelPreview.Location = new System.Drawing.Point(3, 16);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(437, 347);
			this.panelPreview.TabIndex = 0;
			// 
			// groupBoxBottom
			// 
			this.groupBoxBottom.Controls.Add(this.xpButtonHelp);
			this.groupBoxBottom.Controls.Add(this.groupBoxMotionDetection);
			this.groupBoxBottom.Controls.Add(this.groupBoxVideoAudio);
			this.groupBoxBottom.Controls.Add(this.panelPlayControls);
			this.groupBoxBottom.Controls.Add(this.xpButtonReport);
			this.groupBoxBottom.Controls.Add(this.xpButtonCancel);
			this.groupBoxBottom.Controls.Add(this.xpButtonSaveReport);
			this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBoxBottom.Location = new System.Drawing.Point(0, 374);
			this.groupBoxBottom.Name = "groupBoxBottom";
			this.groupBoxBottom.Size = new System.Drawing.Size(952, 340);
			this.groupBoxBottom.TabIndex = 1;
			this.groupBoxBottom.TabStop = false;
			// 
			// xpButtonHelp
			// 
			this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 12;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(742, 288);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 10;
			this.xpButtonHelp.Text = "&Help";
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupBoxMotionDetection
			// 
			this.groupBoxMotionDetection.Controls.Add(this.panelDetectionRecord);
			this.groupBoxMotionDetection.Controls.Add(this.panelDetectionAlarm);
			this.groupBoxMotionDetection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxMotionDetection.Location = new System.Drawing.Point(480, 48);
			this.groupBoxMotionDetection.Name = "groupBoxMotionDetection";
			this.groupBoxMotionDetection.Size = new System.Drawing.Size(464, 208);
			this.groupBoxMotionDetection.TabIndex = 8;
			this.groupBoxMotionDetection.TabStop = false;
			this.groupBoxMotionDetection.Text = "Motion Detection";
			// 
			// panelDetectionRecord
			// 
			this.panelDetectionRecord.Controls.Add(this.textBoxFrameCaption);
			this.panelDetectionRecord.Controls.Add(this.xpButtonRecordSettings);
			this.panelDetectionRecord.Controls.Add(this.label9);
			this.panelDetectionRecord.Controls.Add(this.label10);
			this.panelDetectionRecord.Controls.Add(this.checkBoxRecord);
			this.panelDetectionRecord.Controls.Add(this.axWindowsMediaPlayer);
			this.panelDetectionRecord.Location = new System.Drawing.Point(8, 112);
			this.panelDetectionRecord.Name = "panelDetectionRecord";
			this.panelDetectionRecord.Size = new System.Drawing.Size(448, 88);
			this.panelDetectionRecord.TabIndex = 9;
			// 
			// textBoxFrameCaption
			// 
			this.textBoxFrameCaption.Location = new System.Drawing.Point(16, 56);
			this.textBoxFrameCaption.Name = "textBoxFrameCaption";
			this.textBoxFrameCaption.Size = new System.Drawing.Size(232, 20);
			this.textBoxFrameCaption.TabIndex = 12;
			this.textBoxFrameCaption.Text = "Home Office";
			this.textBoxFrameCaption.TextChanged += new System.EventHandler(this.textBoxFrameCaption_TextChanged);
			// 
			// xpButtonRecordSettings
			// 
			this.xpButtonRecordSettings.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRecordSettings.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRecordSettings.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRecordSettings.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonRecordSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRecordSettings.ImageIndex = 8;
			this.xpButtonRecordSettings.ImageList = this.imageListIcons;
			this.xpButtonRecordSettings.Location = new System.Drawing.Point(360, 56);
			this.xpButtonRecordSettings.Name = "xpButtonRecordSettings";
			this.xpButtonRecordSettings.Pressed = false;
			this.xpButtonRecordSettings.Size = new System.Drawing.Size(80, 23);
			this.xpButtonRecordSettings.TabIndex = 11;
			this.xpButtonRecordSettings.Text = "Setting";
			this.xpButtonRecordSettings.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 32);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(96, 16);
			this.label9.TabIndex = 3;
			this.label9.Text = "Frame Caption:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label10
			// 
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label10.Location = new System.Drawing.Point(72, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(360, 3);
			this.label10.TabIndex = 1;
			// 
			// checkBoxRecord
			// 
			this.checkBoxRecord.Location = new System.Drawing.Point(16, 8);
			this.checkBoxRecord.Name = "checkBoxRecord";
			this.checkBoxRecord.Size = new System.Drawing.Size(64, 24);
			this.checkBoxRecord.TabIndex = 0;
			this.checkBoxRecord.Text = "Record";
			// 
			// axWindowsMediaPlayer
			// 
			this.axWindowsMediaPlayer.ContainingControl = this;
			this.axWindowsMediaPlayer.Enabled = true;
			this.axWindowsMediaPlayer.Location = new System.Drawing.Point(272, 24);
			this.axWindowsMediaPlayer.Name = "axWindowsMediaPlayer";
			this.axWindowsMediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer.OcxState")));
			this.axWindowsMediaPlayer.Size = new System.Drawing.Size(168, 32);
			this.axWindowsMediaPlayer.TabIndex = 9;
			this.axWindowsMediaPlayer.TabStop = false;
			this.axWindowsMediaPlayer.Visible = false;
			this.axWindowsMediaPlayer.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.axWindowsMediaPlayer_PlayStateChange);
			// 
			// panelDetectionAlarm
			// 
			this.panelDetectionAlarm.Controls.Add(this.xpButtonStopAlarm);
			this.panelDetectionAlarm.Controls.Add(this.checkBoxEmail);
			this.panelDetectionAlarm.Controls.Add(this.checkBoxPhone);
			this.panelDetectionAlarm.Controls.Add(this.checkBoxSound);
			this.panelDetectionAlarm.Controls.Add(this.xpButtonAlarmSettings);
			this.panelDetectionAlarm.Controls.Add(this.label5);
			this.panelDetectionAlarm.Controls.Add(this.checkBoxSendAlarm);
			this.panelDetectionAlarm.Location = new System.Drawing.Point(8, 24);
			this.panelDetectionAlarm.Name = "panelDetectionAlarm";
			this.panelDetectionAlarm.Size = new System.Drawing.Size(448, 88);
			this.panelDetectionAlarm.TabIndex = 8;
			// 
			// xpButtonStopAlarm
			// 
			this.xpButtonStopAlarm.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonStopAlarm.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonStopAlarm.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonStopAlarm.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonStopAlarm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonStopAlarm.ImageIndex = 1;
			this.xpButtonStopAlarm.ImageList = this.imageListIcons;
			this.xpButtonStopAlarm.Location = new System.Drawing.Point(264, 64);
			this.xpButtonStopAlarm.Name = "xpButtonStopAlarm";
			this.xpButtonStopAlarm.Pressed = false;
			this.xpButtonStopAlarm.Size = new System.Drawing.Size(88, 23);
			this.xpButtonStopAlarm.TabIndex = 14;
			this.xpButtonStopAlarm.Text = "Stop Alarm";
			this.xpButtonStopAlarm.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonStopAlarm.Click += new System.EventHandler(this.xpButtonStopAlarm_Click);
			// 
			// checkBoxEmail
			// 
			this.checkBoxEmail.Location = new System.Drawing.Point(208, 40);
			this.checkBoxEmail.Name = "checkBoxEmail";
			this.checkBoxEmail.Size = new System.Drawing.Size(80, 24);
			this.checkBoxEmail.TabIndex = 13;
			this.checkBoxEmail.Text = "Email";
			this.checkBoxEmail.Visible = false;
			this.checkBoxEmail.CheckedChanged += new System.EventHandler(this.checkBoxEmail_CheckedChanged);
			// 
			// checkBoxPhone
			// 
			this.checkBoxPhone.Location = new System.Drawing.Point(112, 40);
			this.checkBoxPhone.Name = "checkBoxPhone";
			this.checkBoxPhone.Size = new System.Drawing.Size(80, 24);
			this.checkBoxPhone.TabIndex = 12;
			this.checkBoxPhone.Text = "Phone";
			this.checkBoxPhone.Visible = false;
			this.checkBoxPhone.CheckedChanged += new System.EventHandler(this.checkBoxPhone_CheckedChanged);
			// 
			// checkBoxSound
			// 
			this.checkBoxSound.Location = new System.Drawing.Point(16, 40);
			this.checkBoxSound.Name = "checkBoxSound";
			this.checkBoxSound.Size = new System.Drawing.Size(72, 24);
			this.checkBoxSound.TabIndex = 11;
			this.checkBoxSound.Text = "Sound";
			this.checkBoxSound.CheckedChanged += new System.EventHandler(this.checkBoxSound_CheckedChanged);
			// 
			// xpButtonAlarmSettings
			// 
			this.xpButtonAlarmSettings.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAlarmSettings.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAlarmSettings.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAlarmSettings.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonAlarmSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAlarmSettings.ImageIndex = 8;
			this.xpButtonAlarmSettings.ImageList = this.imageListIcons;
			this.xpButtonAlarmSettings.Location = new System.Drawing.Point(360, 64);
			this.xpButtonAlarmSettings.Name = "xpButtonAlarmSettings";
			this.xpButtonAlarmSettings.Pressed = false;
			this.xpButtonAlarmSettings.Size = new System.Drawing.Size(80, 23);
			this.xpButtonAlarmSettings.TabIndex = 10;
			this.xpButtonAlarmSettings.Text = "Setting";
			this.xpButtonAlarmSettings.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonAlarmSettings.Click += new System.EventHandler(this.xpButtonAlarmSettings_Click);
			// 
			// label5
			// 
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5.Location = new System.Drawing.Point(72, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(360, 3);
			this.label5.TabIndex = 1;
			// 
			// checkBoxSendAlarm
			// 
			this.checkBoxSendAlarm.Location = new System.Drawing.Point(16, 8);
			this.checkBoxSendAlarm.Name = "checkBoxSendAlarm";
			this.checkBoxSendAlarm.Size = new System.Drawing.Size(56, 24);
			this.checkBoxSendAlarm.TabIndex = 0;
			this.checkBoxSendAlarm.Text = "Alarm";
			this.checkBoxSendAlarm.CheckedChanged += new System.EventHandler(this.checkBoxSendAlarm_CheckedChanged);
			// 
			// groupBoxVideoAudio
			// 
			this.groupBoxVideoAudio.Controls.Add(this.panel1);
			this.groupBoxVideoAudio.Controls.Add(this.panel2);
			this.groupBoxVideoAudio.Controls.Add(this.panel4);
			this.groupBoxVideoAudio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxVideoAudio.Location = new System.Drawing.Point(8, 48);
			this.groupBoxVideoAudio.Name = "groupBoxVideoAudio";
			this.groupBoxVideoAudio.Size = new System.Drawing.Size(464, 264);
			this.groupBoxVideoAudio.TabIndex = 7;
			this.groupBoxVideoAudio.TabStop = false;
			this.groupBoxVideoAudio.Text = "Video, Audio";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.xpButtonVideoSetup);
			this.panel1.Controls.Add(this.labelVideoFrameRate);
			this.panel1.Controls.Add(this.comboBoxVideoFrameRate);
			this.panel1.Controls.Add(this.labelVideoFrameSize);
			this.panel1.Controls.Add(this.comboBoxVideoFrameSize);
			this.panel1.Controls.Add(this.labelDevice);
			this.panel1.Controls.Add(this.comboBoxVideoDevice);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.checkBoxVideo);
			this.panel1.Location = new System.Drawing.Point(8, 80);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(448, 88);
			this.panel1.TabIndex = 1;
			// 
			// xpButtonVideoSetup
			// 
			this.xpButtonVideoSetup.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonVideoSetup.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonVideoSetup.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonVideoSetup.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonVideoSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonVideoSetup.ImageIndex = 10;
			this.xpButtonVideoSetup.ImageList = this.imageListIcons;
			this.xpButtonVideoSetup.Location = new System.Drawing.Point(360, 56);
			this.xpButtonVideoSetup.Name = "xpButtonVideoSetup";
			this.xpButtonVideoSetup.Pressed = false;
			this.xpButtonVideoSetup.Size = new System.Drawing.Size(80, 23);
			this.xpButtonVideoSetup.TabIndex = 10;
			this.xpButtonVideoSetup.Text = "Setting";
			this.xpButtonVideoSetup.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonVideoSetup.Click += new System.EventHandler(this.xpButtonVideoSetup_Click);
			// 
			// labelVideoFrameRate
			// 
			this.labelVideoFrameRate.Location = new System.Drawing.Point(344, 32);
			this.labelVideoFrameRate.Name = "labelVideoFrameRate";
			this.labelVideoFrameRate.Size = new System.Drawing.Size(64, 16);
			this.labelVideoFrameRate.TabIndex = 7;
			this.labelVideoFrameRate.Text = "Frame Rate";
			this.labelVideoFrameRate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.labelVideoFrameRate.Visible = false;
			// 
			// comboBoxVideoFrameRate
			// 
			this.comboBoxVideoFrameRate.Items.AddRange(new object[] {
            "15 fps",
            "24 fps (Film)",
            "25 fps (PAL)",
            "29.997 fps (NTSC)",
            "30 fps (~NTSC)",
            "59.994 fps (2xNTSC)"});
			this.comboBoxVideoFrameRate.Location = new System.Drawing.Point(344, 56);
			this.comboBoxVideoFrameRate.Name = "comboBoxVideoFrameRate";
			this.comboBoxVideoFrameRate.Size = new System.Drawing.Size(80, 21);
			this.comboBoxVideoFrameRate.TabIndex = 6;
			this.comboBoxVideoFrameRate.Visible = false;
			this.comboBoxVideoFrameRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoFrameRate_SelectedIndexChanged);
			// 
			// labelVideoFrameSize
			// 
			this.labelVideoFrameSize.Location = new System.Drawing.Point(232, 32);
			this.labelVideoFrameSize.Name = "labelVideoFrameSize";
			this.labelVideoFrameSize.Size = new System.Drawing.Size(64, 16);
			this.labelVideoFrameSize.TabIndex = 5;
			this.labelVideoFrameSize.Text = "Frame Size";
			this.labelVideoFrameSize.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// comboBoxVideoFrameSize
			// 
			this.comboBoxVideoFrameSize.Items.AddRange(new object[] {
            "160 x 120",
            "320 x 240",
            "640 x 480",
            "1024 x 768"});
			this.comboBoxVideoFrameSize.Location = new System.Drawing.Point(232, 56);
			this.comboBoxVideoFrameSize.Name = "comboBoxVideoFrameSize";
			this.comboBoxVideoFrameSize.Size = new System.Drawing.Size(96, 21);
			this.comboBoxVideoFrameSize.TabIndex = 4;
			this.comboBoxVideoFrameSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoFrameSize_SelectedIndexChanged);
			// 
			// labelDevice
			// 
			this.labelDevice.Location = new System.Drawing.Point(16, 32);
			this.labelDevice.Name = "labelDevice";
			this.labelDevice.Size = new System.Drawing.Size(64, 16);
			this.labelDevice.TabIndex = 3;
			this.labelDevice.Text = "Device";
			this.labelDevice.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// comboBoxVideoDevice
			// 
			this.comboBoxVideoDevice.Location = new System.Drawing.Point(16, 56);
			this.comboBoxVideoDevice.Name = "comboBoxVideoDevice";
			this.comboBoxVideoDevice.Size = new System.Drawing.Size(168, 21);
			this.comboBoxVideoDevice.TabIndex = 2;
			this.comboBoxVideoDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoDevice_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(72, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(360, 3);
			this.label1.TabIndex = 1;
			// 
			// checkBoxVideo
			// 
			this.checkBoxVideo.Location = new System.Drawing.Point(16, 8);
			this.checkBoxVideo.Name = "checkBoxVideo";
			this.checkBoxVideo.Size = new System.Drawing.Size(56, 24);
			this.checkBoxVideo.TabIndex = 0;
			this.checkBoxVideo.Text = "Video";
			this.checkBoxVideo.CheckedChanged += new System.EventHandler(this.checkBoxVideo_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.xpButtonAudioSetup);
			this.panel2.Controls.Add(this.labelAudioSamplingRate);
			this.panel2.Controls.Add(this.comboBoxAudioSamplingRate);
			this.panel2.Controls.Add(this.labelAudioSource);
			this.panel2.Controls.Add(this.comboBoxAudioSource);
			this.panel2.Controls.Add(this.labelAudioDevice);
			this.panel2.Controls.Add(this.comboBoxAudioDevice);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.checkBoxAudio);
			this.panel2.Location = new System.Drawing.Point(8, 168);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(448, 88);
			this.panel2.TabIndex = 2;
			// 
			// xpButtonAudioSetup
			// 
			this.xpButtonAudioSetup.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAudioSetup.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAudioSetup.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAudioSetup.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonAudioSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAudioSetup.ImageIndex = 11;
			this.xpButtonAudioSetup.ImageList = this.imageListIcons;
			this.xpButtonAudioSetup.Location = new System.Drawing.Point(360, 56);
			this.xpButtonAudioSetup.Name = "xpButtonAudioSetup";
			this.xpButtonAudioSetup.Pressed = false;
			this.xpButtonAudioSetup.Size = new System.Drawing.Size(80, 23);
			this.xpButtonAudioSetup.TabIndex = 11;
			this.xpButtonAudioSetup.Text = "Setting";
			this.xpButtonAudioSetup.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonAudioSetup.Click += new System.EventHandler(this.xpButtonAudioSetup_Click);
			// 
			// labelAudioSamplingRate
			// 
			this.labelAudioSamplingRate.Location = new System.Drawing.Point(344, 32);
			this.labelAudioSamplingRate.Name = "labelAudioSamplingRate";
			this.labelAudioSamplingRate.Size = new System.Drawing.Size(80, 16);
			this.labelAudioSamplingRate.TabIndex = 7;
			this.labelAudioSamplingRate.Text = "Sampling Rate";
			this.labelAudioSamplingRate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.labelAudioSamplingRate.Visible = false;
			// 
			// comboBoxAudioSamplingRate
			// 
			this.comboBoxAudioSamplingRate.Items.AddRange(new object[] {
            "8 kHz",
            "11.025 kHz",
            "22.05 kHz",
            "44.1 kHz"});
			this.comboBoxAudioSamplingRate.Location = new System.Drawing.Point(344, 56);
			this.comboBoxAudioSamplingRate.Name = "comboBoxAudioSamplingRate";
			this.comboBoxAudioSamplingRate.Size = new System.Drawing.Size(80, 21);
			this.comboBoxAudioSamplingRate.TabIndex = 6;
			this.comboBoxAudioSamplingRate.Visible = false;
			this.comboBoxAudioSamplingRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioSamplingRate_SelectedIndexChanged);
			// 
			// labelAudioSource
			// 
			this.labelAudioSource.Location = new System.Drawing.Point(232, 32);
			this.labelAudioSource.Name = "labelAudioSource";
			this.labelAudioSource.Size = new System.Drawing.Size(72, 16);
			this.labelAudioSource.TabIndex = 5;
			this.labelAudioSource.Text = "Audio Source";
			this.labelAudioSource.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// comboBoxAudioSource
			// 
			this.comboBoxAudioSource.Location = new System.Drawing.Point(232, 56);
			this.comboBoxAudioSource.Name = "comboBoxAudioSource";
			this.comboBoxAudioSource.Size = new System.Drawing.Size(96, 21);
			this.comboBoxAudioSource.TabIndex = 4;
			this.comboBoxAudioSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioSource_SelectedIndexChanged);
			// 
			// labelAudioDevice
			// 
			this.labelAudioDevice.Location = new System.Drawing.Point(16, 32);
			this.labelAudioDevice.Name = "labelAudioDevice";
			this.labelAudioDevice.Size = new System.Drawing.Size(64, 16);
			this.labelAudioDevice.TabIndex = 3;
			this.labelAudioDevice.Text = "Device";
			this.labelAudioDevice.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// comboBoxAudioDevice
			// 
			this.comboBoxAudioDevice.Location = new System.Drawing.Point(16, 56);
			this.comboBoxAudioDevice.Name = "comboBoxAudioDevice";
			this.comboBoxAudioDevice.Size = new System.Drawing.Size(168, 21);
			this.comboBoxAudioDevice.TabIndex = 2;
			this.comboBoxAudioDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioDevice_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(72, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(360, 3);
			this.label7.TabIndex = 1;
			// 
			// checkBoxAudio
			// 
			this.checkBoxAudio.Location = new System.Drawing.Point(16, 8);
			this.checkBoxAudio.Name = "checkBoxAudio";
			this.checkBoxAudio.Size = new System.Drawing.Size(56, 24);
			this.checkBoxAudio.TabIndex = 0;
			this.checkBoxAudio.Text = "Audio";
			this.checkBoxAudio.CheckedChanged += new System.EventHandler(this.checkBoxAudio_CheckedChanged);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.labelMotionDirectory);
			this.panel4.Controls.Add(this.xpButtonMotionDirectory);
			this.panel4.Location = new System.Drawing.Point(8, 24);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(448, 56);
			this.panel4.TabIndex = 7;
			// 
			// labelMotionDirectory
			// 
			this.labelMotionDirectory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelMotionDirectory.Location = new System.Drawing.Point(8, 8);
			this.labelMotionDirectory.Name = "labelMotionDirectory";
			this.labelMotionDirectory.Size = new System.Drawing.Size(344, 40);
			this.labelMotionDirectory.TabIndex = 2;
			// 
			// xpButtonMotionDirectory
			// 
			this.xpButtonMotionDirectory.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonMotionDirectory.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonMotionDirectory.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonMotionDirectory.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonMotionDirectory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonMotionDirectory.ImageIndex = 9;
			this.xpButtonMotionDirectory.ImageList = this.imageListIcons;
			this.xpButtonMotionDirectory.Location = new System.Drawing.Point(360, 24);
			this.xpButtonMotionDirectory.Name = "xpButtonMotionDirectory";
			this.xpButtonMotionDirectory.Pressed = false;
			this.xpButtonMotionDirectory.Size = new System.Drawing.Size(80, 23);
			this.xpButtonMotionDirectory.TabIndex = 1;
			this.xpButtonMotionDirectory.Text = "Browse";
			this.xpButtonMotionDirectory.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonMotionDirectory.Click += new System.EventHandler(this.xpButtonMotionDirectory_Click);
			// 
			// panelPlayControls
			// 
			this.panelPlayControls.Controls.Add(this.labelPercentage);
			this.panelPlayControls.Controls.Add(this.xpButtonStartDetect);
			this.panelPlayControls.Controls.Add(this.xpButtonStopDetect);
			this.panelPlayControls.Controls.Add(this.xpButtonPauseDetect);
			this.panelPlayControls.Controls.Add(this.textBoxTime);
			this.panelPlayControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPlayControls.Location = new System.Drawing.Point(3, 16);
			this.panelPlayControls.Name = "panelPlayControls";
			this.panelPlayControls.Size = new System.Drawing.Size(946, 24);
			this.panelPlayControls.TabIndex = 0;
			// 
			// labelPercentage
			// 
			this.labelPercentage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelPercentage.Location = new System.Drawing.Point(576, 2);
			this.labelPercentage.Name = "labelPercentage";
			this.labelPercentage.Size = new System.Drawing.Size(64, 20);
			this.labelPercentage.TabIndex = 9;
			this.labelPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// xpButtonStartDetect
			// 
			this.xpButtonStartDetect.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonStartDetect.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonStartDetect.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonStartDetect.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonStartDetect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonStartDetect.ImageIndex = 2;
			this.xpButtonStartDetect.ImageList = this.imageListIcons;
			this.xpButtonStartDetect.Location = new System.Drawing.Point(696, 0);
			this.xpButtonStartDetect.Name = "xpButtonStartDetect";
			this.xpButtonStartDetect.Pressed = false;
			this.xpButtonStartDetect.TabIndex = 8;
			this.xpButtonStartDetect.Text = "Detect";
			this.xpButtonStartDetect.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonStartDetect.Click += new System.EventHandler(this.xpButtonStartDetect_Click);
			// 
			// xpButtonStopDetect
			// 
			this.xpButtonStopDetect.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonStopDetect.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonStopDetect.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonStopDetect.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonStopDetect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonStopDetect.ImageIndex = 1;
			this.xpButtonStopDetect.ImageList = this.imageListIcons;
			this.xpButtonStopDetect.Location = new System.Drawing.Point(848, 0);
			this.xpButtonStopDetect.Name = "xpButtonStopDetect";
			this.xpButtonStopDetect.Pressed = false;
			this.xpButtonStopDetect.TabIndex = 7;
			this.xpButtonStopDetect.Text = "Stop";
			this.xpButtonStopDetect.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonStopDetect.Click += new System.EventHandler(this.xpButtonStopDetect_Click);
			// 
			// xpButtonPauseDetect
			// 
			this.xpButtonPauseDetect.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonPauseDetect.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonPauseDetect.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonPauseDetect.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonPauseDetect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonPauseDetect.ImageIndex = 5;
			this.xpButtonPauseDetect.ImageList = this.imageListIcons;
			this.xpButtonPauseDetect.Location = new System.Drawing.Point(752, 1);
			this.xpButtonPauseDetect.Name = "xpButtonPauseDetect";
			this.xpButtonPauseDetect.Pressed = false;
			this.xpButtonPauseDetect.TabIndex = 6;
			this.xpButtonPauseDetect.Text = "Pause";
			this.xpButtonPauseDetect.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonPauseDetect.Visible = false;
			this.xpButtonPauseDetect.Click += new System.EventHandler(this.xpButtonPauseDetect_Click);
			// 
			// textBoxTime
			// 
			this.textBoxTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxTime.Location = new System.Drawing.Point(432, 2);
			this.textBoxTime.Name = "textBoxTime";
			this.textBoxTime.Size = new System.Drawing.Size(128, 20);
			this.textBoxTime.TabIndex = 5;
			this.textBoxTime.Text = "label2";
			this.textBoxTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// xpButtonReport
			// 
			this.xpButtonReport.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonReport.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonReport.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonReport.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonReport.ImageIndex = 6;
			this.xpButtonReport.ImageList = this.imageListIcons;
			this.xpButtonReport.Location = new System.Drawing.Point(615, 288);
			this.xpButtonReport.Name = "xpButtonReport";
			this.xpButtonReport.Pressed = false;
			this.xpButtonReport.Size = new System.Drawing.Size(88, 23);
			this.xpButtonReport.TabIndex = 5;
			this.xpButtonReport.Text = "&View Report";
			this.xpButtonReport.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonReport.Click += new System.EventHandler(this.xpButtonReport_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 4;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(856, 288);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 4;
			this.xpButtonCancel.Text = "&Close";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			// 
			// xpButtonSaveReport
			// 
			this.xpButtonSaveReport.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSaveReport.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSaveReport.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSaveReport.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonSaveReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonSaveReport.ImageIndex = 7;
			this.xpButtonSaveReport.ImageList = this.imageListIcons;
			this.xpButtonSaveReport.Location = new System.Drawing.Point(488, 288);
			this.xpButtonSaveReport.Name = "xpButtonSaveReport";
			this.xpButtonSaveReport.Pressed = false;
			this.xpButtonSaveReport.Size = new System.Drawing.Size(88, 23);
			this.xpButtonSaveReport.TabIndex = 6;
			this.xpButtonSaveReport.Text = "&Save Report";
			this.xpButtonSaveReport.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonSaveReport.Click += new System.EventHandler(this.xpButtonSaveReport_Click);
			// 
			// splitterHorizontall
			// 
			this.splitterHorizontall.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterHorizontall.Location = new System.Drawing.Point(0, 366);
			this.splitterHorizontall.Name = "splitterHorizontall";
			this.splitterHorizontall.Size = new System.Drawing.Size(952, 8);
			this.splitterHorizontall.TabIndex = 2;
			this.splitterHorizontall.TabStop = false;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "avi";
			this.saveFileDialog.FileName = "video1";
			// 
			// timerVideo
			// 
			this.timerVideo.Interval = 1000;
			this.timerVideo.Tick += new System.EventHandler(this.timerVideo_Tick);
			// 
			// timerAlarm
			// 
			this.timerAlarm.Interval = 30000;
			this.timerAlarm.Tick += new System.EventHandler(this.timerAlarm_Tick);
			// 
			// MotionDetectionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(952, 714);
			this.Controls.Add(this.groupBoxPreview);
			this.Controls.Add(this.splitterHorizontall);
			this.Controls.Add(this.groupBoxBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MotionDetectionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Motion Detection";
			this.Load += new System.EventHandler(this.MotionDetectionForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MotionDetectionForm_KeyUp);
			this.Closed += new System.EventHandler(this.MotionDetectionForm_Closed);
			this.groupBoxPreview.ResumeLayout(false);
			this.groupBoxBottom.ResumeLayout(false);
			this.groupBoxMotionDetection.ResumeLayout(false);
			this.panelDetectionRecord.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).EndInit();
			this.panelDetectionAlarm.ResumeLayout(false);
			this.groupBoxVideoAudio.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panelPlayControls.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Folder for snapshot files as shown in the label. It always ends with a directory
		/// separator, whether set by the constructor or by Browse.
		/// </summary>
		public string FileName
		{
			get{ return this.labelMotionDirectory.Text;}
		}

		/// <summary>
		/// The checkbox is enabled only when a video device exists. Setting Checked to its current
		/// value raises no event, so the call from checkBoxVideo_CheckedChanged does not recurse.
		/// </summary>
		private void EnableVideoDevice(bool bEnable)
		{
			this.checkBoxVideo.Enabled = (this.filters.VideoInputDevices.Count > 0);
			this.checkBoxVideo.Checked = bEnable;
			this.comboBoxVideoDevice.Enabled = bEnable;
			this.comboBoxVideoFrameRate.Enabled = bEnable;
			this.comboBoxVideoFrameSize.Enabled = bEnable;
			this.xpButtonVideoSetup.Enabled = bEnable;
		}
		/// <summary>
		/// Mirror of EnableVideoDevice for the audio controls, keyed on the audio device count.
		/// </summary>
		private void EnableAudioDevice(bool bEnable)
		{
			this.checkBoxAudio.Enabled = (this.filters.AudioInputDevices.Count > 0);
			this.checkBoxAudio.Checked = bEnable;
			this.comboBoxAudioDevice.Enabled = bEnable;
			this.comboBoxAudioSamplingRate.Enabled = bEnable;
			this.comboBoxAudioSource.Enabled = bEnable;
			this.xpButtonAudioSetup.Enabled = bEnable;
		}

		/// <summary>
		/// Fills the device, audio source and frame size controls from the filters and the open
		/// capture. Load calls it with bInitializing set, so the SelectedIndex assignments do not
		/// rebuild the capture.
		/// </summary>
		private void Initialize()
		{
			DirectX.Capture.Filter f;
			DirectX.Capture.Source cur, source;

			int j=0;
			int selectedIndex=0;
			if(capture != null)
				f = capture.VideoDevice;
			// The list is rebuilt from scratch, so each item index equals the index into
			// filters.VideoInputDevices.
			this.comboBoxVideoDevice.Items.Clear();
			if(this.filters.VideoInputDevices.Count>0)
			{
				for(int i=0;i<this.filters.VideoInputDevices.Count;i++)
				{
					f = this.filters.VideoInputDevices[i];
					this.comboBoxVideoDevice.Items.Add(f.Name);
				}
				// The first device is preselected, the same one Load opened.
				this.comboBoxVideoDevice.SelectedIndex = 0;
			}
			this.EnableVideoDevice(this.filters.VideoInputDevices.Count > 0);


			if(capture != null)
				f = capture.AudioDevice;
			this.comboBoxAudioDevice.Items.Clear();
			if(this.filters.AudioInputDevices.Count>0)
			{
				for(int j2=0;j2<this.filters.AudioInputDevices.Count;j2++)
				{
					f = this.filters.AudioInputDevices[j2];
					string fname=f.Name.ToUpper();
					// A name containing MODEM selects the device listed just before it. If the
					// modem is first, index 1 is selected instead. The last such match wins.
					if(fname.IndexOf("MODEM")>0 || fname.StartsWith("MODEM"))
					{
						if(j2==0)
							selectedIndex = this.filters.AudioInputDevices.Count > 1 ? 1 : 0;
						else
							selectedIndex = j2-1;
					}
					this.comboBoxAudioDevice.Items.Add(f.Name);

				}
				this.comboBoxAudioDevice.SelectedIndex = selectedIndex;
			}
			this.EnableAudioDevice(this.filters.AudioInputDevices.Count > 0);

			// No compressor is set on either stream.
			this.capture.AudioCompressor = null;
			this.capture.VideoCompressor = null;

			try
			{
				// The capture's current source is compared by reference with each listed source to
				// find the entry to preselect.
				cur = this.capture.AudioSource;
				this.comboBoxAudioSource.Items.Clear();
				if(this.capture.AudioSources.Count>0)
				{
					for(int i=0;i<this.capture.AudioSources.Count;i++)
					{
						source = this.capture.AudioSources[i];
						this.comboBoxAudioSource.Items.Add(source.Name);
						if(cur == source)
							selectedIndex = j;
						j++;
					}
					this.comboBoxAudioSource.SelectedIndex = selectedIndex;
				}
				// A device with no sources leaves the combo empty and disabled.
				this.comboBoxAudioSource.Enabled = this.capture.AudioSources.Count > 0;
			}
			catch
			{
				// Reading sources can throw on devices without a crossbar or mixer. The combo is
				// then just disabled.
				this.comboBoxAudioSource.Enabled = false;
			}

			try
			{
				// If reading the size throws, the frame size combo is disabled and the font is
				// left as it was.
				this.frameSize = this.capture.FrameSize;
				// The index follows the item order of comboBoxVideoFrameSize. fntSize scales the
				// caption font to the frame. Any other size keeps the previous index and font
				// size.
				if ( this.frameSize == new Size(160,120) )
				{
					this.nFrameSizeIndex = 0;
					this.fntSize = 3;
				}
				else if ( this.frameSize == new Size(320,240) )
				{
					this.nFrameSizeIndex = 1;
					this.fntSize = 7.25f;
				}
				else if ( this.frameSize == new Size(640,480) )
				{
					this.nFrameSizeIndex = 2;
					this.fntSize = 12.0f;
				}
				else if ( this.frameSize == new Size(1024, 960) )
				{
					this.nFrameSizeIndex = 3;
					this.fntSize = 14.00f;
				}
				// Replace the font rather than leak the GDI handle of the old one.
				if(m_font != null)
					m_font.Dispose();
				this.m_font = new Font( this.fntfm, this.fntSize, FontStyle.Regular );

				// Assigning SelectedIndex here raises the frame size handler, which returns early
				// while bInitializing is set.
				this.comboBoxVideoFrameSize.Enabled = true;
				this.comboBoxVideoFrameSize.SelectedIndex = this.nFrameSizeIndex;
			}
			catch
			{
				this.comboBoxVideoFrameSize.Enabled = false;
			}

			// The preview is attached last, once the compressors are cleared, so the device starts
			// rendering into panelPreview.
			if(capture != null)
			{
				this.capture.AudioCompressor = null;
				this.capture.VideoCompressor = null;
				this.capture.PreviewWindow = this.panelPreview;
			}
		}

		/// <summary>
		/// Re-syncs the frame size combo and caption font with the device after a video device or
		/// size change. bInitializing guards the SelectedIndex assignment against re-entering the
		/// frame size handler.
		/// </summary>
		private void InitializeVideoDevice()
		{
			bInitializing = true;
			int selectedIndex = 0;
			DirectX.Capture.Filter cur;
			if(capture != null)
				cur = capture.VideoDevice;
			try
			{
				this.frameSize = this.capture.FrameSize;
				selectedIndex = 0;
				if ( this.frameSize == new Size(160,120) )
				{
					selectedIndex = 0;
					this.fntSize = 3;
				}
				else if ( this.frameSize == new Size(320,240) )
				{
					selectedIndex = 1;
					this.fntSize = 7.25f;
				}
				else if ( this.frameSize == new Size(640,480) )
				{
					selectedIndex = 2;
					this.fntSize = 12.0f;
				}
				else if ( this.frameSize == new Size(1024, 960) )
				{
					selectedIndex = 3;
					this.fntSize = 14.00f;
				}
				if(m_font != null)
					m_font.Dispose();
				this.m_font = new Font( this.fntfm, this.fntSize, FontStyle.Regular );

				// A size missing from the table leaves selectedIndex at 0, so the combo then shows
				// 160 x 120.
				this.comboBoxVideoFrameSize.SelectedIndex = selectedIndex;
			}
			catch
			{
				this.comboBoxVideoFrameSize.Enabled = false;
			}
			if(capture != null)
			{
				this.capture.VideoCompressor = null;
				this.capture.PreviewWindow = this.panelPreview;
			}

			bInitializing = false;
		}

		/// <summary>
		/// Refills the audio source list for a newly opened audio device. The preview is detached
		/// during the refill and reattached at the end.
		/// </summary>
		private void InitializeAudioDevice()
		{
			bInitializing = true;

			// The preview is detached while audio sources are re-read and attached again at the
			// end.
			if(capture != null)
				this.capture.PreviewWindow = null;
			DirectX.Capture.Filter cur;
			if(capture != null)
				cur = capture.AudioDevice;
			DirectX.Capture.Source source, cur1;
			int j=0;
			int selectedIndex=0;

			try
			{
				cur1 = this.capture.AudioSource;
				this.comboBoxAudioSource.Items.Clear();
				for(int i=0;i<this.capture.AudioSources.Count;i++)
				{
					source = this.capture.AudioSources[i];
					this.comboBoxAudioSource.Items.Add(source.Name);
					if(cur1 == source)
						selectedIndex = j;
					j++;
				}
				this.comboBoxAudioSource.Enabled = this.capture.AudioSources.Count > 0;
				// comboBoxAudioSource_SelectedIndexChanged has no bInitializing check, so this
				// assignment also applies the selected source to the capture.
				this.comboBoxAudioSource.SelectedIndex = selectedIndex;
			}
			catch
			{
				this.comboBoxAudioSource.Enabled = false;
			}

			if(this.capture != null)
			{
				this.capture.AudioCompressor = null;
				this.capture.PreviewWindow = this.panelPreview;
			}
			bInitializing = false;
		}

		/// <summary>
		/// Nothing is drawn before the first grab, so the panel shows its black background until
		/// then.
		/// </summary>
		private void panelMotionVideo_Paint(object sender, PaintEventArgs e)
		{
			if (this.currentPicture != null)
				Utils.DrawBitmap(e.Graphics, this.currentPicture , e.ClipRectangle);

		}

		/// <summary>
		/// Switching video devices keeps the current audio device and builds a new capture around
		/// the newly selected video filter.
		/// </summary>
		private void comboBoxVideoDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DirectX.Capture.Filter video = null;
			DirectX.Capture.Filter audio = null;
			DirectX.Capture.Filter f = null;
			try
			{
				// bInitializing is set while the combos are filled in code, so these handlers
				// ignore those selections.
				if (this.bInitializing == true)
					return;
				// A wait cursor covers the dispose and rebuild. It is restored on both the success
				// and the error path.
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				if(capture != null)
				{
				// The old video filter is read but replaced by the combo's choice below. Only the
				// audio filter carries over.
				video = capture.VideoDevice;
				audio = capture.AudioDevice;

				// A new device means a new capture object built with the chosen video filter and
				// the previous audio device. CaptureComplete must be hooked again on the new
				// object.
				this.capture.Dispose();
				// Clearing the field before rebuilding means a constructor failure leaves capture
				// null rather than pointing at a disposed object.
				this.capture = null;
				}
				int i=this.comboBoxVideoDevice.SelectedIndex;
				// The combo index maps directly into filters.VideoInputDevices, because Initialize
				// filled the combo in that order.
				f = this.filters.VideoInputDevices[i];
				if(f!=null || audio != null)
				{
					capture = new DirectX.Capture.Capture(f, audio);
					this.capture.CaptureComplete += new EventHandler(OnCaptureComplete);
				}
				// Re-reads the new device's frame size and reattaches the preview.
				this.InitializeVideoDevice();

			}
			catch(Exception exc)
			{
				string str = "Video device not supported.\n\n" + exc.Message + "\n\n" + exc.ToString();
				this.LoggingError("MotionDetectionForm:comboBoxVideoDevice_SelectedIndexChanged - " + exc.ToString());
				this.Cursor = System.Windows.Forms.Cursors.Default;
				System.Windows.Forms.MessageBox.Show("Video device not supported.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Applies a frame size chosen in the combo. On failure it reselects the last size the
		/// device accepted.
		/// </summary>
		private void comboBoxVideoFrameSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string [] strList;
			// A null capture means no device is open, so there is nothing to resize.
			if(this.bInitializing == true || this.capture == null)
				return;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				// The frame size can only change on a stopped graph with no preview window
				// attached.
				if( this.capture.Stopped == false )
					this.capture.Stop();
				this.capture.PreviewWindow = null;
				// The current size is read before the change. Only nFrameSizeIndex is used for a
				// rollback.
				this.frameSize = this.capture.FrameSize;
				string str = this.comboBoxVideoFrameSize.Text;
				// "320 x 240" splits into "320 " and " 240"; int.Parse accepts the surrounding
				// spaces.
				strList = str.Split('x');

				Size fSize = new Size(int.Parse(strList[0]), int.Parse(strList[1]));
				// Setting FrameSize throws if the device refuses the size, which jumps to the
				// rollback in the catch block.
				this.capture.FrameSize = fSize;
				// InitializeVideoDevice, called next, reads the size back from the device and
				// rebuilds the font from its own table.
				if ( fSize == new Size(160,120) )
				{
					this.fntSize = 3;
				}
				else if ( fSize == new Size(320,240) )
				{
					this.fntSize = 7.25f;
				}
				else if ( fSize == new Size(640,480) )
				{
					this.fntSize = 14.0f;
				}
				else if ( fSize == new Size(1024, 960) )
				{
					this.fntSize = 18.00f;
				}
				if(m_font != null)
					m_font.Dispose();
				this.m_font = new Font( this.fntfm, this.fntSize, FontStyle.Regular );
				// The index is recorded only after the device accepted the size, so it always
				// names the last working size.
				this.nFrameSizeIndex = this.comboBoxVideoFrameSize.SelectedIndex;

				// Reattaches the preview and syncs the combo and font with what the device
				// actually reports.
				this.InitializeVideoDevice();
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
			catch(Exception exc)
			{
				string str = "Frame size not supported.\n\n" + exc.Message + "\n\n" + exc.ToString();
				this.LoggingError("MotionDetectionForm:comboBoxVideoFrameSize_SelectedIndexChanged - " + exc.ToString());
				System.Windows.Forms.MessageBox.Show("Frame size not supported.\n\n", "Webcam Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Reselecting the previous index raises SelectedIndexChanged again, so the
				// previous size is reapplied through this same handler.
				this.comboBoxVideoFrameSize.SelectedIndex = this.nFrameSizeIndex;
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Applies the frame rate chosen in the combo. A refused rate is reported and the previous
		/// rate restored.
		/// </summary>
		private void comboBoxVideoFrameRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.bInitializing == true)
				return;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// The current rate is kept so a failed assignment can be put back in the catch block.
			double f     = this.capture.FrameRate;
			try
			{
				string str = this.comboBoxVideoFrameRate.Text;
				// "25 fps (PAL)" splits on spaces into "25", "fps" and "(PAL)". Only the first
				// part is parsed, in the invariant culture, so the decimal point reads the same
				// under any locale.
				string [] strList = str.Split(' ');
				this.capture.FrameRate = double.Parse(strList[0], System.Globalization.CultureInfo.InvariantCulture) / 1000.0;
			}
			catch (Exception exc)
			{
				string str = "Frame rate not supported.\n\n" + exc.Message + "\n\n" + exc.ToString();
				this.LoggingError("MotionDetectionForm:comboBoxVideoFrameRate_SelectedIndexChanged - " + exc.ToString());
				this.Cursor = System.Windows.Forms.Cursors.Default;
				System.Windows.Forms.MessageBox.Show("Frame rate not supported.\n\n", "Webcam Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.capture.FrameRate = f;
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Looks the page up by its display name. If no page has that name, the click does nothing.
		/// </summary>
		private void xpButtonVideoSetup_Click(object sender, System.EventArgs e)
		{
			foreach (DirectX.Capture.PropertyPage pp in this.capture.PropertyPages)
			{
				if (pp.Name == "Video Capture Device")
				{
					pp.Show(this);
					return;
				}
			}
		}

		/// <summary>
		/// Switching audio devices keeps the current video filter and builds a new capture with the
		/// chosen audio filter.
		/// </summary>
		private void comboBoxAudioDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DirectX.Capture.Filter video = null;
			DirectX.Capture.Filter audio = null;
			try
			{
				if (this.bInitializing == true)
					return;
				if(capture != null)
				{
					video = capture.VideoDevice;
					audio = capture.AudioDevice;

					this.capture.Dispose();
					this.capture = null;
				}
				int i=this.comboBoxAudioDevice.SelectedIndex;
				// Indexes filters.AudioInputDevices directly, relying on the combo being filled in
				// that order.
				audio = this.filters.AudioInputDevices[i];
				if(video != null || audio != null)
				{
					capture = new DirectX.Capture.Capture(video, audio);
					this.capture.CaptureComplete += new EventHandler(OnCaptureComplete);
				}
				// Refills the source list for the new device and reattaches the preview.
				this.InitializeAudioDevice();
			}
			catch(Exception exc)
			{
				string str = "Audio device not supported.\n\n" + exc.Message + "\n\n" + exc.ToString();
				this.LoggingError("MotionDetectionForm:comboBoxAudioDevice_SelectedIndexChanged - " + exc.ToString());
				System.Windows.Forms.MessageBox.Show("Audio device not supported.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Runs for both user and code-driven selections, because this handler has no bInitializing
		/// check.
		/// </summary>
		private void comboBoxAudioSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Change the audio source
				this.capture.AudioSource = this.capture.AudioSources[this.comboBoxAudioSource.SelectedIndex];
			}
			catch(Exception exc)
			{
				string str = "Unable to set audio source. Please submit bug report.\n\n" + exc.Message + "\n\n" + exc.ToString();
				this.LoggingError("MotionDetectionForm:comboBoxAudioSource_SelectedIndexChanged - " + exc.ToString());
				System.Windows.Forms.MessageBox.Show("Unable to set audio source. Please submit bug report.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Applies the sampling rate chosen in the hidden combo. A failure is only logged, with no
		/// message shown.
		/// </summary>
		private void comboBoxAudioSamplingRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.bInitializing == true)
				return;
			try
			{
				string str = this.comboBoxAudioSamplingRate.Text;
				string [] strList = str.Split(' ');
				// "11.025 kHz" becomes 11.025 × 1000 = 11025 Hz. The cast truncates any fraction.
				int n = (int) (double.Parse(strList[0], System.Globalization.CultureInfo.InvariantCulture)*1000);
				// "44.1 kHz" becomes 44100 Hz and "8 kHz" becomes 8000 Hz before being handed to
				// the capture.
				this.capture.AudioSamplingRate = n;
			}
			catch (Exception exc)
			{
				string str = "Audio sampling rate not supported.\n\n" + exc.Message + "\n\n" + exc.ToString();
				this.LoggingError("MotionDetectionForm:comboBoxAudioSamplingRate_SelectedIndexChanged - " + exc.ToString());
			}
		}

		/// <summary>
		/// Same lookup as the video setup button, using the audio capture page's display name.
		/// </summary>
		private void xpButtonAudioSetup_Click(object sender, System.EventArgs e)
		{
			foreach (DirectX.Capture.PropertyPage pp in this.capture.PropertyPages)
			{
				if (pp.Name == "Audio Capture Device")
				{
					pp.Show(this);
					return;
				}
			}
		}

		/// <summary>
		/// Tears down in order: save options, hang up the phone line, stop timers, stop media,
		/// close the sound player, and dispose the GDI objects and bitmaps.
		/// </summary>
		private void MotionDetectionForm_Closed(object sender, System.EventArgs e)
		{
			// Options reach the registry only if an alarm checkbox changed them.
			if (bOptionChanged)
				albumOptions.WriteToRegistry();

			// The line is closed only if this run dialled, matching the Stop button's check.
			if(bPhoneDialed == true)
				LineClose();
			// Timers go off before capture is disposed, so a pending tick cannot grab from a
			// disposed graph.
			timerAlarm.Enabled = false;
			timerVideo.Enabled = false;
			// When a playback graph is running or paused, that graph is stopped and the capture
			// branch is skipped.
			if (playState == MediaPlayState.Paused || playState == MediaPlayState.Running)
				mediaCtrl.Stop();
			else if(this.capture != null)
			{
				if(this.capture.Capturing == true)
					this.capture.Stop();
				capture.Dispose();
			}
			timerVideo.Enabled = false;
			CloseSound();
			// These GDI objects were created by this form, so they are released here along with
			// the last frame bitmaps.
			if(this.m_font != null)
				this.m_font.Dispose();
			if(this.m_format != null)
				this.m_format.Dispose();
			if(this.blackBrush != null)
				this.blackBrush.Dispose();
			if(this.whiteBrush != null)
				this.whiteBrush.Dispose();
			if(this.previousPicture != null)
				this.previousPicture.Dispose();
			if(this.currentPicture != null)
				this.currentPicture.Dispose();
		}

		/// <summary>
		/// Advances the elapsed-time clock once a second and, while detection is on, grabs the next
		/// frame for analysis.
		/// </summary>
		private void timerVideo_Tick(object sender, System.EventArgs e)
		{

			duration++;
			// duration counts seconds, one per 1000 ms tick: 3725 shows "01 : 02 : 05".
			int h = duration/3600;
			int m = (int)(duration - h*3600)/60;
			int s = (int)(duration - h*3600 - m*60);
			this.textBoxTime.Text = h.ToString("D2") + " : " + m.ToString("D2") + " : " + s.ToString("D2");
			// One grab per tick, so detection samples at most one frame a second whatever the
			// device frame rate.
			if(this.bDetection == true)
				StartCapture();
		}

		//======================================
		//Function Name : playClip                                         
		//Input parameter : None.                                                                         
		//Desc      : This function runs the clip
		//======================================
		private bool PlayClip()
		{
			try
			{   //first close open interfaces
				CloseInterfaces();
				// A false return means the graph could not be built from clipFile, so there is
				// nothing to run.
				if(!GetInterfaces())
				{
					return false;
				}
				// Audio-only clips still play, while Unknown clips are refused before the graph
				// runs.
				CheckClipType();
				if(clipType == ClipType.Unknown)
				{
					return false;
				}

				// Graph events are routed to this window as WM_GRAPHNOTIFY before Run, so a
				// completion is not lost.
				int hr = mediaEvt.SetNotifyWindow( this.Handle, WM_GRAPHNOTIFY, IntPtr.Zero );
				if(clipType == ClipType.VideoAudio || clipType == ClipType.VideoOnly)
				{
					// The renderer window is re-parented into panelPreview and sized to fill it.
					videoWin.put_Owner(panelPreview.Handle);
					videoWin.put_WindowStyle(WS_CHILD | WS_CLIPCHILDREN | WS_CLIPSIBLINGS);
					videoWin.SetWindowPosition (0,0, panelPreview.Width, panelPreview.Height);
					this.GetFrameStepInterface();
				}
				
				hr = mediaCtrl.Run();

				// DirectShow success codes are non-negative, including S_FALSE when the graph is
				// still changing state. Either way the clock restarts from zero.
				if( hr >= 0)
				{
					this.playState = MediaPlayState.Running;
					this.duration = 0;
					timerVideo.Enabled = true;
				}
				return hr >= 0;
			}
			catch(Exception ex){return false;}
		}

		//======================================
		//Function Name : closeInterfaces                                         
		//Input parameter : None.                                                                         
		//Desc      :This function closes all interfaces
		//======================================
		private void CloseInterfaces()
		{
			try
			{
				if (this.mediaCtrl != null)
				{
					// The teardown order matters. Stop the graph, stop event notification to this
					// window, then hide and un-own the video window before the graph is released,
					// so no renderer window is left attached to the preview panel.
					this.mediaCtrl.StopWhenReady();
					this.mediaCtrl = null;
				}
				// The state passes through Stopped and ends at Init once everything is released,
				// which marks that no graph is loaded.
				this.playState = MediaPlayState.Stopped;
				if(mediaEvt != null)
				{
					mediaEvt.SetNotifyWindow(IntPtr.Zero, WM_GRAPHNOTIFY, IntPtr.Zero);
					this.mediaEvt = null;
				}
				if(videoWin != null)
				{
					videoWin.put_Visible(DsHlp.OAFALSE);
					videoWin.put_Owner(IntPtr.Zero);
					this.videoWin = null;
				}
				this.mediaSeek = null;
				this.mediaPos = null;
				this.basicVideo = null;
				this.videoStep  = null;
				this.basicAudio = null;
				// The other interfaces are casts of this same COM object, so releasing it once
				// after clearing them releases the graph.
				if(this.graphBuilder != null)
					Marshal.ReleaseComObject(this.graphBuilder);
				this.graphBuilder = null;
				this.playState = MediaPlayState.Init;
				this.timerVideo.Enabled = false;
			}
			catch(Exception ex){}
		}

		//================================================
		// Function Name : GetInterfaces                                         
		// Input parameter : None.
		// Return Value : true on success, false on error.                                                                           
		// Desc :get the relevant interfaces
		//================================================
		private bool GetInterfaces()
		{   //obtain the relevant interfaces we are interested in,
			//return false if any of the interfaces are not supported and set all interfaces to null
			System.Type comtype = null;
			// Holds the new COM object only until the graph builder takes it over, so the finally
			// block can release it if an exception comes first.
			object comobj = null;
			try
			{
				//create a filter graph object
				comtype = Type.GetTypeFromCLSID(Clsid.FilterGraph);
				if (comtype == null)
					throw new NotSupportedException("DirectX (8.1 or higher) not installed?");
				comobj  = Activator.CreateInstance(comtype);
				// comobj is cleared once the graph builder owns the object, so the finally block
				// does not release it.
				this.graphBuilder = (IGraphBuilder) comobj; comobj = null;

				//have the graph builder construct the appropriate graph automatically
				int hr = graphBuilder.RenderFile(clipFile, null);
				if( hr < 0)
					Marshal.ThrowExceptionForHR(hr);

				//QueryInterface for DirectShow interfaces
				this.mediaCtrl  = (IMediaControl) this.graphBuilder;
				this.mediaEvt   = (IMediaEventEx) this.graphBuilder;
				this.mediaSeek  = (IMediaSeeking) this.graphBuilder;
				this.mediaPos   = (IMediaPosition) this.graphBuilder;

				//Query for video interfaces, which may not be relevant for audio files
				this.videoWin   = this.graphBuilder as IVideoWindow;
				this.basicVideo = this.graphBuilder as IBasicVideo2;
				//Query for audio interfaces, which may not be relevant for video-only files
				this.basicAudio = this.graphBuilder as IBasicAudio;

				return true;
			}
			catch(Exception ex)
			{
				string str = "Could not get interfaces\r\n" + ex.Message;
				this.LoggingError("MotionDetectionForm:xpButtonPlay_Click - " + ex.ToString());

				return false;
			}
			finally
			{
				// Releases the COM object only when the cast to IGraphBuilder never happened.
				if(comobj != null)
					Marshal.ReleaseComObject(comobj);
				comobj = null;
			}
		}

		// Grab the IVideoFrameStep interface 
		private bool GetFrameStepInterface()
		{
			// Called from PlayClip only for clips with video, after the renderer window is set up.
			this.videoStep = this.graphBuilder as IVideoFrameStep;
			if(this.videoStep == null)
				return false;

			// Check if this decoder can step
			int hr = this.videoStep.CanStep(0, null);
			// CanStep(0, null) returns 0 (S_OK) only when a single-frame step is possible. Any
			// other value, including S_FALSE, drops the interface.
			if(hr != 0)
			{
				this.videoStep = null;
				return false;
			}
			return true;
		}

		//======================================
		//Function Name : CheckClipType                                        
		//Input parameter : None.                                                                         
		//Desc      : This function checks the type of the clip
		//clipType = ClipType.Unknown if the clip has no audio and no visible video stream
		//clipType = ClipType.AudioOnly if the clip has an audio stream only
		//clipType = ClipType.VideoOnly if the clip has a video stream without audio
		//clipType = ClipType.VideoAudio if the clip has a video stream and an audio stream
		//======================================
		private void CheckClipType()
		{
			// Audio support sets the starting class, and the checks below upgrade it when a
			// visible video stream is present.
			if(this.basicAudio == null)
				this.clipType = ClipType.Unknown;
			else
				this.clipType = ClipType.AudioOnly;

			if(this.videoWin == null || this.basicVideo == null)
				return;
			int iVisible;
			// get_Visible fails when the graph has no video renderer, leaving the clip classified
			// as audio-only or unknown.
			int hr = this.videoWin.get_Visible(out iVisible);
			if(hr<0)
				return;

			// Video is confirmed, so the audio check picks VideoOnly or VideoAudio.
			if(this.basicAudio == null)
				this.clipType = ClipType.VideoOnly;
			else
				this.clipType = ClipType.VideoAudio;
		}

		//======================================
		//Function Name : WndProc                                         
		//Input parameter : Message m.                                                                         
		//Desc      :This is the main WndProc. After the notification from DirectShow handle it
		//======================================
		protected override void WndProc(ref Message m)
		{
			// Listen for operating system messages
			if (m.Msg == WM_GRAPHNOTIFY) 
			{
				// Did DirectShow tell us something?
				if (this.mediaEvt != null)
				{
					OnGraphNotify();
				}
				// Graph notifications are consumed here and never reach the base handler.
				return;
			}
			base.WndProc(ref m);
		}

		//======================================
		//Function Name : OnGraphNotify
		//Input parameter : None.                                                                         
		//Desc      : Poll for graph events
		//======================================
		private void OnGraphNotify()
		{
			int p1, p2;
			int hr = 0;
			do
			{
				DsEvCode evCode;
				// A zero timeout drains the queue without blocking. Every event fetched must be
				// freed, and the loop stops when no event is left.
				hr = this.mediaEvt.GetEvent( out evCode, out p1, out p2, 0 );
				if (hr < 0) 
					return;
				hr = this.mediaEvt.FreeEventParams( evCode, p1, p2 );
				// The parameters are freed before the completion is acted on. The loop condition
				// then tests the FreeEventParams result.
				if (evCode == DsEvCode.Complete) 
					this.OnClipCompleted();
			} while (hr == 0);
		}

		/// <summary>
		/// Resets the clock on clip completion and tries to rewind the clip to its start.
		/// </summary>
		private void OnClipCompleted()
		{
			this.textBoxTime.Text ="00 : 00 : 00";
			this.duration = 0;
			timerVideo.Enabled = false;
			if(mediaCtrl == null || mediaSeek == null)
				return;
			DsOptInt64 pos=new DsOptInt64(0L);
			// Seeks back to the start of the clip after completion.
			int hr = this.mediaSeek.SetPositions(pos, SeekingFlags.AbsolutePositioning,null, SeekingFlags.NoPositioning);
			// A successful seek returns here, and the Stop and Run below happen only when the seek
			// failed.
			if (hr == 0)
				return;
			// A failed Stop leaves the graph as it is, with the clock timer off.
			hr = this.mediaCtrl.Stop();
			if(hr < 0)
				return;
			hr = this.mediaCtrl.Run();
			timerVideo.Enabled = true;
		}

		// Restart the video and audio devices.  This must be done after devices are unplugged
		// and plugged in, and it must be done after the video and audio input sizes have changed.
		private void RestartDevices()
		{
			// Rebuilds the capture to match the Video and Audio checkboxes and the device combos.
			// Callers must call Initialize or the device initialisers to reattach the preview.
			DirectX.Capture.Filter video = null;
			DirectX.Capture.Filter audio = null;
			bool bVideo = this.checkBoxVideo.Checked;
			bool bAudio = this.checkBoxAudio.Checked;


			if(capture != null)
			{
				video = capture.VideoDevice;
				audio = capture.AudioDevice;

				this.capture.Dispose();
				this.capture = null;
			}
			// Index into the filters through the combo's selection. A checked box relies on that
			// combo holding a valid selection.
			if(bVideo == true)
				video = this.filters.VideoInputDevices[this.comboBoxVideoDevice.SelectedIndex];
			else
				video = null;
			if(bAudio == true)
				audio = this.filters.AudioInputDevices[this.comboBoxAudioDevice.SelectedIndex];
			else
				audio = null;
			// An unchecked box contributes a null filter. With both unchecked, capture stays null.
			if(video != null || audio != null)
			{
				capture = new DirectX.Capture.Capture(video, audio);
				this.capture.CaptureComplete += new EventHandler(OnCaptureComplete);
			}
		}

		private void OnCaptureComplete(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// User toggles only. The handler returns early while the form fills its controls.
		/// </summary>
		private void checkBoxVideo_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.bInitializing == true)
				return;
			this.EnableVideoDevice(this.checkBoxVideo.Checked);
			this.RestartDevices();
		}

		private void checkBoxAudio_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.bInitializing == true)
				return;
			this.EnableAudioDevice(this.checkBoxAudio.Checked);
			this.RestartDevices();

		}

		/// <summary>
		/// Opens the capture on the first devices, fills the controls, and splits the preview area
		/// in half.
		/// </summary>
		private void MotionDetectionForm_Load(object sender, System.EventArgs e)
		{
			// Start with the live preview and the processed frame sharing the width evenly.
			this.splitterVertical.Location = new Point(this.groupBoxPreview.Width/2,0);
			
			try
			{
				DirectX.Capture.Filter f1,f2;
				// Uses the first video and first audio device. Any failure here is reported,
				// leaving the form without a working capture.
				f1= filters.VideoInputDevices[0];
				f2= filters.AudioInputDevices[0];
				this.capture = new DirectX.Capture.Capture(f1,f2);
				// The flag is set explicitly around Initialize so its combo assignments return
				// early instead of rebuilding the capture just created.
				bInitializing = true;
				this.Initialize();
				bInitializing = false;
				// Stop stays disabled until a detection run begins.
				this.xpButtonStopDetect.Enabled = false;
			}
			catch(Exception exc)
			{
				this.LoggingError("MotionDetectionForm:MotionDetectionForm_Load - " + exc.ToString());
				// If the capture was created but Initialize failed, Start and the setup buttons
				// stay usable. If construction itself failed, they are disabled.
				this.xpButtonStartDetect.Enabled = (this.capture != null);
				this.xpButtonStopDetect.Enabled = false;
				this.xpButtonVideoSetup.Enabled = this.xpButtonAudioSetup.Enabled = (this.capture != null);
				System.Windows.Forms.MessageBox.Show("Unable to open the video or audio capture device.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		/// <summary>
		/// Also called by CheckTimeSpan with null arguments, which selects the immediate start path
		/// below.
		/// </summary>
		private void xpButtonStartDetect_Click(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				this.xpButtonStartDetect.Enabled = false;
				this.groupBoxVideoAudio.Enabled = false;
				this.xpButtonStopDetect.Enabled = true;
				this.bAlarmStopped = false;
				bPhoneDialed = false;
				// Capture starts right away, so the preview runs during the 30 s delay of a manual
				// start even though no frames are analysed yet.
				this.capture.Start();

				// A null sender and e mean the call came from CheckTimeSpan, and detection starts
				// at once. A button click instead arms timerAlarm, so detection begins on its next
				// tick, 30000 ms later.
				if(sender != null &&  e != null)
				{
					this.bManualStart = true;
					timerAlarm.Enabled = true;
				}
				else
					StartDetection();
				// Each start discards the motion report from the previous run.
				this.reportList.Clear();
			}
			catch(Exception exc)
			{
				string str = "Unable to start motion detection. Please submit a bug report.\n\n" +  exc.Message + "\n\n" + exc.ToString();
				this.LoggingError("MotionDetectionForm:xpButtonLive_Click - " + exc.ToString());
				this.xpButtonStartDetect.Enabled = true;
				this.groupBoxVideoAudio.Enabled = true;
				System.Windows.Forms.MessageBox.Show("Unable to enable/disable preview. Please submit a bug report.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;

		}

		/// <summary>
		/// Turns on the per-second grab in timerVideo. Both the delayed manual start and the
		/// schedule check reach it.
		/// </summary>
		private void StartDetection()
		{

			// The frame size handler leaves the preview detached, so it is reattached here.
			if(this.capture.PreviewWindow == null)
				this.capture.PreviewWindow = this.panelPreview;
			// The clock continues from the current duration rather than restarting at zero.
			timerVideo.Enabled = true;

			this.bDetection = true;
		}

		/// <summary>
		/// Pausing has an effect only while detection is on.
		/// </summary>
		private void xpButtonPauseDetect_Click(object sender, System.EventArgs e)
		{
			if(this.bDetection == true)
			{
				if(this.timerVideo.Enabled == true)
					this.xpButtonPauseDetect.Text = "Resume";
				else
					this.xpButtonPauseDetect.Text = "Pause";
				// Pausing stops timerVideo, which halts both the clock and the frame grabs.
				// Capture itself keeps running.
				this.timerVideo.Enabled = !this.timerVideo.Enabled;
			}

		}

		/// <summary>
		/// Also called by CheckTimeSpan with null arguments when the schedule window ends.
		/// </summary>
		private void xpButtonStopDetect_Click(object sender, System.EventArgs e)
		{
			if(this.bPhoneDialed == true)
			{
				LineClose();
				bPhoneDialed = false;
			}

			if(this.bSoundIsOn == true)
			{
				// Clearing bAlarmStopped first makes the toggle below flip it to true. That takes
				// the stop branch, which halts the player and clears bSoundIsOn.
				this.bAlarmStopped = false;
				xpButtonStopAlarm_Click(sender, e);
				this.bSoundIsOn = false;
			}
			// Re-enables device settings, which stay locked during a run so the capture is not
			// rebuilt mid-detection.
			this.xpButtonStartDetect.Enabled = true;
			this.groupBoxVideoAudio.Enabled = true;
			this.xpButtonStopAlarm.Text = "Stop Alarm";
			this.xpButtonStopAlarm.ImageIndex = 1;
			this.xpButtonStopAlarm.Enabled = false;
			this.xpButtonStopDetect.Enabled = false;
			this.timerVideo.Enabled = false;
			this.timerAlarm.Enabled = false;
			this.bDetection = false;
			// Stopping the capture also ends the live preview.
			this.capture.Stop();

		}

		/// <summary>
		/// Subscribes CaptureDone and asks for one frame. The handler removes itself when the frame
		/// arrives.
		/// </summary>
		private void StartCapture()
		{
			// A tick arriving before the previous frame is delivered adds a second subscription.
			// Delegate removal takes off only one.
			this.capture.FrameEvent2 += new DirectX.Capture.Capture.HeFrame(this.CaptureDone);
			this.capture.GrapImg();
		}

		/// <summary>
		/// Runs once per grabbed frame. StartCapture subscribes before every grab, so this handler
		/// unsubscribes first to keep only one subscription alive between ticks.
		/// </summary>
		private void CaptureDone(System.Drawing.Bitmap e)
		{
			this.capture.FrameEvent2 -= new DirectX.Capture.Capture.HeFrame(this.CaptureDone);
			//Save this image into memory
			Bitmap copyBitmap = new Bitmap(e.Width, e.Height, e.PixelFormat);
			// This unmarked copy becomes previousPicture. It is taken before ProcessFrame, which
			// receives e by ref and may change or replace it.
			using (Graphics g = Graphics.FromImage(copyBitmap))
			{
				g.DrawImageUnscaled(e, 0, 0, e.Width, e.Height);
			}

			// On the first frame previousPicture is still null, so the detector has nothing to
			// compare against.
			this.detector.ProcessFrame(ref e, this.previousPicture);
			// The older comparison frame is freed before the fresh copy takes its place.
			if (this.previousPicture != null)
				this.previousPicture.Dispose();
			this.previousPicture = copyBitmap;

			// CalculatePercentage gives a fraction, and the int cast truncates: 0.237 becomes 23.
			int percentage = (int) (100*this.detector.CalculatePercentage());
			// If interval rate has reached, generate motion report
			if(bReportMotion == true && duration%this.reportInterval == 0)
			{
				// Each entry holds the integer percentage of the frame in which motion was
				// detected.
				MotionReport report = new MotionReport(percentage);
				this.reportList.Add(report);
			}

			DateTime nowDate = DateTime.Now;
			// A second copy carries the caption, so the comparison copy stays free of text.
			currentPicture = new Bitmap(e.Width, e.Height, e.PixelFormat);
			using (Graphics g = Graphics.FromImage(currentPicture))
			{
				g.DrawImageUnscaled(e, 0, 0, e.Width, e.Height);
				string str = this.textBoxFrameCaption.Text + " at " + Utils.LongTime(nowDate) ;
				
				try
				{
					SizeF stringSize = g.MeasureString(str, this.m_font, this.currentPicture.Size.Width, this.m_format);

					// The caption is drawn white on a black strip across the full frame width. The
					// strip is as tall as the measured text, which wraps at the frame width.
					RectangleF fillRect = new RectangleF(0,  0, (float)this.currentPicture.Size.Width, stringSize.Height);
					g.FillRectangle( this.blackBrush, fillRect );
					g.DrawString(str, this.m_font, this.whiteBrush, fillRect, this.m_format );
				}
				catch{}
			}

			//Draw report info on picturebox
			this.labelPercentage.Text = percentage.ToString();
			// A frame at 10 or above counts as motion. motionCount is reset only after an alarm,
			// not by quieter frames. So the third motion frame since the last alarm triggers
			// sound, dialling and a snapshot, whether or not the motion frames are consecutive.
			if(percentage < 10)
				this.labelPercentage.ForeColor = Color.Black;
			else
			{
				this.labelPercentage.ForeColor = Color.Red;
				this.motionCount++;
				if(this.motionCount > 2)
				{
				    this.MakeAlarmSound();
					this.MakePhoneCall();
					this.motionCount = 0;

					// Capture the image and save the file
					string fileName = this.labelMotionDirectory.Text + nowDate.Month.ToString() + "_" + nowDate.Day.ToString() + "_" + nowDate.Hour.ToString() + "_" + nowDate.Minute.ToString() + "_" + nowDate.Second.ToString() + ".JPG";
					// Month, day, hour, minute and second are unpadded and the year is left out,
					// so two alarms in the same second produce the same name.
					this.documentManager.SaveDocument(this.currentPicture, fileName);

				}
			}

			// Invalidating the panel repaints it with the new captioned frame.
			this.panelMotionVideo.Invalidate();
		}

		/// <summary>
		/// Starts the alarm sound list only when the Alarm box is on, sound is enabled in the
		/// options, nothing is playing and the user has not stopped the alarm.
		/// </summary>
		private void MakeAlarmSound()
		{
			// The phone and snapshot steps in CaptureDone do not check this box. It gates only the
			// sound here.
			if(this.checkBoxSendAlarm.Checked == true)
			{// Send Alarm
				if(this.bSoundIsOn == false)
				{
				    // The option value is used rather than checkBoxSound, which writes into it
				    // through its CheckedChanged handler. Nothing plays while a sound is already
				    // on or the user has stopped the alarm.
				    if(albumOptions.AlarmSound == true && bAlarmStopped == false)
						{
							this.bSoundIsOn = PlayAlarmSound();
							xpButtonStopAlarm.Enabled = this.bSoundIsOn;
						}
				}
				else
					return;
			}
		}
		private void MakeEmailAlarm()
		{
			SendMail("alarm.recipient@mail.example", "Recipient");
		}

		/// <summary>
		/// Sends through System.Web.Mail's SmtpMail using its configured server. Any exception is
		/// shown in a message box and the method returns false.
		/// </summary>
		private bool SendMail(string email, string firstname)
		{
			bool bSent = false;

			try
			{
				System.Web.Mail.MailMessage MyMail = new System.Web.Mail.MailMessage();
				string strSubject = @"Thank you for purchasing from Example Imaging Corporation";
				string strBody = "Dear "+ firstname+ ",\n\t "+
					" Congratulation for choosing your digital photo album application from Example Imaging Corporation.  We are " +
					"sure you will find our product both fun and easy to use. If you have any questions, please do not hesitate " +
					"to write us at cs@imaging.example. We will be glad to anwer all your questions.\n\n\t" +
					" In order to download our product, request a new feature, or log customer issues you need to log in. " +
					"Here is your user name and password: \n\n\t" +
					" Username: "+ email +
					"\n\t Best regards, " +
					"\n\n\t Customer Service Team,"+
					"\n\t Example Imaging Corporation" +
					"\n\t Email: service@imaging.example" +
					"\n\t Websit: http:\\www.imaging.example"
					;

				MyMail.From = @"service@imaging.example";
				MyMail.To = email;
				MyMail.Subject = strSubject;
				MyMail.Body = strBody;

				System.Web.Mail.SmtpMail.Send(MyMail);
				bSent = true;
			}
			catch(Exception exc)
			{
				System.Windows.Forms.MessageBox.Show("Error Sending mail: " + exc.Message);
				bSent = false;
			}

			return bSent;
		}

		/// <summary>
		/// Dials the first alarm number once per detection run, when both the Phone box and the
		/// phone option are on.
		/// </summary>
		private void MakePhoneCall()
		{
			string szAddress;
			string szDson;

			// Unlike the sound alarm, this path does not check the Alarm box.
			if(this.checkBoxPhone.Checked == true)
			{
				// bPhoneDialed limits dialling to once per detection run. Start and Stop both
				// clear it.
				if(this.bPhoneDialed == false && albumOptions.AlarmPhone == true)
				{
					// Both lists must be non-empty. Otherwise no call is placed, bPhoneDialed
					// stays false, and later alarms try again.
					if(albumOptions.AlarmPhoneList.Count > 0 && albumOptions.AlarmSoundList.Count > 0)
					{
						szDson = albumOptions.AlarmSoundList[0].ToString();
						szAddress = albumOptions.AlarmPhoneList[0].ToString();
						// The line is opened with the first alarm sound file before dialling the
						// first number in the phone list.
						int nRet = LineOpen(1,szDson);// play wav file first
						nRet = MakeCall(szAddress);  // then dial
						// Marked as dialled whatever the call returned, so a failed dial is not
						// retried during this run.
						this.bPhoneDialed = true;
					}
				}
			}

		}

		/// <summary>
		/// Shows the live report list modally. It is not copied, so entries added during detection
		/// belong to the same list.
		/// </summary>
		private void xpButtonReport_Click(object sender, System.EventArgs e)
		{
			MotionReportForm reportForm = new MotionReportForm(this.reportList);
			reportForm.ShowDialog();
		}

		/// <summary>
		/// Writes the report list to a file chosen under Data\Reports. Cancelling the dialog writes
		/// nothing.
		/// </summary>
		private void xpButtonSaveReport_Click(object sender, System.EventArgs e)
		{
			string path = Path.Combine(Application.StartupPath, "Data\\Reports");
			saveFileDialog.InitialDirectory = path;
			this.saveFileDialog.DefaultExt = ".mrp";
			this.saveFileDialog.Filter = "Motion Report (mrp)|*.mrp";
			this.saveFileDialog.FileName = "Report1";
			// The dialog is shared with the constructor's video settings, which these assignments
			// overwrite.
			DialogResult result = this.saveFileDialog.ShowDialog();
			if(result == DialogResult.OK)
			{
				// FileMode.Create overwrites an existing report. The list holds MotionReport items
				// and is written with BinaryFormatter.
				Stream stream = File.Open(this.saveFileDialog.FileName, FileMode.Create);
				// BinaryFormatter needs every element to be serializable, so MotionReport must
				// stay marked serializable for this to work.
				BinaryFormatter bf = new BinaryFormatter();
				bf.Serialize(stream, this.reportList);
				stream.Close();
			}

		}


		
		/// <summary>
		/// Delegate types for marshalling IProgressCallback calls through Control.Invoke onto the
		/// UI thread.
		/// </summary>
		public delegate void RangeInvoker(int minimum, int maximum);
		public delegate void IncrementInvoker(int val);
		public delegate void SetTextInvoker(string text);
		public delegate void StepToInvoker( int val );
		public delegate void ShowFormInvoker(object doc);
		public delegate void ShowPreviewInvoker(object doc);

		/// <summary>
		/// Title prefix exposed through TitleRoot. The form itself does not read it.
		/// </summary>
		private string _titleRoot="BrileTor";
		public string TitleRoot
		{
			get { return this._titleRoot; }
			set { this._titleRoot = value; }
		}

		/// <summary>
		/// initEvent is manual-reset and is set before each wait. abortEvent stays set from
		/// AbortWork until the next Begin resets it.
		/// </summary>
		ManualResetEvent initEvent = new ManualResetEvent(false);
		ManualResetEvent abortEvent = new ManualResetEvent(false);
		/// <summary>
		/// Set to true by Begin. The form itself never clears it.
		/// </summary>
		private bool _isThreadRunning=false;
		public bool IsThreadRunning
		{
			set { _isThreadRunning = value; }
			get { return _isThreadRunning; }
		}

		/// <summary>
		/// Starts a progress run for a worker thread. The actual UI work, DoBegin, has an empty
		/// body.
		/// </summary>
		public void Begin(int minimum, int maximum)
		{
			// Clears an abort left set by an earlier run, so the new run is not cancelled at once.
			if(IsAborting)
				abortEvent.Reset();

			this._isThreadRunning = true;
			// The event is manual-reset, so the wait right after Set returns immediately.
			this.initEvent.Set();
			this.initEvent.WaitOne();
			RangeInvoker inv = new RangeInvoker(this.DoBegin);
			// Invoke runs on the UI thread and blocks the worker until it returns.
			this.Invoke(inv, new object[]{minimum, maximum});
		}

		/// <summary>
		/// Overload without a range. Apart from that it follows the same steps.
		/// </summary>
		public void Begin()
		{
			if(IsAborting)
				abortEvent.Reset();
			this._isThreadRunning = true;
			this.initEvent.Set();
			this.initEvent.WaitOne();
			this.Invoke(new MethodInvoker(this.DoBegin));
		}

		/// <summary>
		/// Uses the same set-then-wait pattern on initEvent, which never blocks because the event
		/// is already set.
		/// </summary>
		public void SetRange(int minimum, int maximum)
		{
			this.initEvent.Set();
			this.initEvent.WaitOne();
			RangeInvoker inv = new RangeInvoker(this.DoSetRange);
			this.Invoke(inv, new object[]{minimum, maximum});
		}

		/// <summary>
		/// Each of these calls blocks the calling worker thread until the UI thread has run the
		/// handler.
		/// </summary>
		public void SetText(string text)
		{
			SetTextInvoker inv = new SetTextInvoker(this.DoSetText);
			this.Invoke(inv, new object[]{text});
		}

		public void ShowForm(object doc)
		{
			ShowFormInvoker inv = new ShowFormInvoker(this.DoShowForm);
			this.Invoke(inv, new object[]{doc});
		}

		public void ShowPreview(object doc)
		{
			ShowPreviewInvoker inv = new ShowPreviewInvoker(this.DoShowPreview);
			this.Invoke(inv, new object[]{doc});
		}

		public void Increment(int val)
		{
			IncrementInvoker inv = new IncrementInvoker(this.DoIncrement);
			this.Invoke(inv, new object[]{val});
		}

		public void StepTo(int val)
		{
			StepToInvoker inv = new StepToInvoker(this.DoStepTo);
			this.Invoke(inv, new object[]{val});
		}

		/// <summary>
		/// Workers poll this between steps to see whether AbortWork was called.
		/// </summary>
		public bool IsAborting
		{
			get 
			{
				// A zero timeout polls the abort state without blocking.
				return this.abortEvent.WaitOne(0, false);
			}
		}

		/// <summary>
		/// Like the other progress calls, these block until the UI thread has run the empty
		/// handler.
		/// </summary>
		public void End()
		{
			this.Invoke(new MethodInvoker(this.DoEnd));
		}

		public void PreviewEnd()
		{
			this.Invoke(new MethodInvoker(this.DoPreviewEnd));
		}


		protected void DoSetText(string text)
		{

		}

		protected void DoShowForm(object doc)
		{

		}

		protected void DoShowPreview(object doc)
		{

		}

		protected void DoIncrement(int val)
		{

		}

		protected void DoStepTo(int val)
		{

		}

		protected void DoBegin(int minimum, int maximum)
		{

		}

		protected void DoBegin()
		{

		}

		protected void DoSetRange(int minimum, int maximum)
		{

		}

		protected void DoEnd()
		{

		}

		protected void DoPreviewEnd()
		{

		}

		protected void UpdateStatusText(int count)
		{

		}



		/// <summary>
		/// The flag stays set until the next Begin clears it, so IsAborting keeps returning true
		/// until then.
		/// </summary>
		protected void AbortWork()
		{
			abortEvent.Set();
		}



		/// <summary>
		/// Closes any existing player first, so only one WaveFile is open at a time. A load failure
		/// is shown and leaves the field as before.
		/// </summary>
		private void InitializeSound(string fileName)
		{
			try
			{
				if(this.m_wavePlayer != null)
					CloseSound();

				this.m_wavePlayer = new WaveFile(fileName);
			}
			catch (Exception e)
			{
				MessageBox.Show("InitializeSound(): " + e.Message);
			}
		}

		/// <summary>
		/// Closes the player without clearing the field, so later calls still see an object.
		/// </summary>
		private void CloseSound()
		{
			if(this.m_wavePlayer != null)
			    this.m_wavePlayer.Close();
		}

		private void StopSound()
		{
			if(this.m_wavePlayer != null)
				this.m_wavePlayer.Stop();
		}

		/// <summary>
		/// Completion callback passed to BeginPlay. It chains the next sound file while the alarm
		/// is on.
		/// </summary>
		private void PlayWaveDone(IAsyncResult result)
		{
			try
			{	
				// Once the alarm is off, the finished clip closes its player instead of chaining
				// the next one.
				if(this.bSoundIsOn == false)
				{
					CloseSound();
					return;
				}

				// Advances through the sound list and wraps to the first file. With one file the
				// same player replays.
				if(this.albumOptions.AlarmSoundList.Count > 1)
				{
					if(this.currentWave < this.albumOptions.AlarmSoundList.Count - 1)
						this.currentWave++;
					else
						this.currentWave = 0;
				}

				PlaySound();
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(this, "Could not start clip\r\n" + e.Message, "PlayWaveDone", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Plays the current wave through the WaveFile player and registers PlayWaveDone to chain
		/// the next one.
		/// </summary>
		private void PlaySound()
		{
			try
			{
				// With several files the player is rebuilt for currentWave. With one file the
				// existing player is reused, so it must already have been opened.
				if(this.albumOptions.AlarmSoundList.Count > 1)
					InitializeSound(this.albumOptions.AlarmSoundList[this.currentWave].ToString());
				// The previous async result is passed as the state object of the next play.
				if(this.m_wavePlayer != null)
				    this.m_AsyncResult = (MediaResult) this.m_wavePlayer.BeginPlay(new AsyncCallback(this.PlayWaveDone), this.m_AsyncResult);

			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(this, "Could not start clip\r\n" + e.Message, "PlaySound", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Starts the alarm list in the Media Player control. It returns whether playback began,
		/// and MakeAlarmSound uses that to enable Stop Alarm.
		/// </summary>
		private bool PlayAlarmSound()
		{
			try
			{
				// An empty sound list or a cleared Alarm box means no alarm sound, which keeps
				// Stop Alarm disabled.
				if(this.albumOptions.AlarmSoundList.Count == 0  || this.checkBoxSendAlarm.Checked == false)
					return false;

				// play a list of wav files one by one
				this.currentWave = 0;
				// Assigning URL starts playback when the player's autoStart setting is on. The
				// stopped-state handler then chains the remaining files.
				this.axWindowsMediaPlayer.URL = this.albumOptions.AlarmSoundList[0].ToString();
				// Setting bSoundIsOn here lets the player's stop events advance to the next file.
				this.bSoundIsOn = true;

				return true;
			}
			catch (Exception ex)
			{
				this.bSoundIsOn = false;
				System.Windows.Forms.MessageBox.Show(this, "Could not start clip\r\n" + ex.Message, "PlayAlarmSound", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Lets the user pick the snapshot folder. A trailing separator is added so CaptureDone can
		/// append file names directly.
		/// </summary>
		private void xpButtonMotionDirectory_Click(object sender, System.EventArgs e)
		{
			BrowseForFolderClass myFoldBrowse = new BrowseForFolderClass();
			string str = myFoldBrowse.BrowseForFolder("Select a folder");
			// An empty result keeps the current folder.
			if(str.Length > 0)
				this.labelMotionDirectory.Text = str.EndsWith(Path.DirectorySeparatorChar.ToString()) ? str : str + Path.DirectorySeparatorChar;
		}

		private void xpButtonAlarmSettings_Click(object sender, System.EventArgs e)
		{
			// The schedule is held off while the modal dialog is open and re-armed from the
			// possibly edited option. Setting the checkboxes fires their handlers, which mark the
			// options for saving.
			this.timerAlarm.Enabled = false;
			AlarmSettingsForm alarmDialog = new AlarmSettingsForm(this.albumOptions);
			DialogResult result = alarmDialog.ShowDialog();
			if(result == DialogResult.OK)
			{
				this.checkBoxEmail.Checked = this.albumOptions.AlarmEmail;
				this.checkBoxPhone.Checked = this.albumOptions.AlarmPhone;
				this.checkBoxSound.Checked = this.albumOptions.AlarmSound;
			}
			this.timerAlarm.Enabled = this.albumOptions.AlarmTimer;
		}

		/// <summary>
		/// Also called from Stop with bAlarmStopped cleared first, so that call always takes the
		/// stopping branch.
		/// </summary>
		private void xpButtonStopAlarm_Click(object sender, System.EventArgs e)
		{
			lock(this)
			{
				// A toggle. Stopping halts the player and clears bSoundIsOn, so PlayStateChange
				// will not restart it. Resuming only re-arms; sound returns on the next alarm
				// trigger.
				this.bAlarmStopped = !this.bAlarmStopped;
				if(this.bAlarmStopped == true)
				{
					axWindowsMediaPlayer.Ctlcontrols.stop();
					this.bSoundIsOn = false;
					this.xpButtonStopAlarm.Text = "Resume";
					this.xpButtonStopAlarm.ImageIndex = 5;
				}
				else
				{
					this.xpButtonStopAlarm.Text = "Stop Alarm";
					this.xpButtonStopAlarm.ImageIndex = 1;
				}
			}
		}

		/// <summary>
		/// Only enables or disables the dependent controls and leaves their checked state alone.
		/// MakeAlarmSound and PlayAlarmSound read this box themselves.
		/// </summary>
		private void checkBoxSendAlarm_CheckedChanged(object sender, EventArgs e)
		{
			bool bOn = this.checkBoxSendAlarm.Checked;
			this.checkBoxSound.Enabled = bOn;
			this.checkBoxEmail.Enabled = bOn;
			this.checkBoxPhone.Enabled = bOn;
			this.xpButtonAlarmSettings.Enabled = bOn;
		}

		/// <summary>
		/// The option is written immediately, so MakeAlarmSound sees the change on the next alarm
		/// without any save.
		/// </summary>
		private void checkBoxSound_CheckedChanged(object sender, EventArgs e)
		{
			this.albumOptions.AlarmSound = this.checkBoxSound.Checked;
			this.bOptionChanged = true;
		}

		private void checkBoxPhone_CheckedChanged(object sender, EventArgs e)
		{
			this.albumOptions.AlarmPhone = this.checkBoxPhone.Checked;
			this.bOptionChanged = true;
		}

		private void checkBoxEmail_CheckedChanged(object sender, EventArgs e)
		{
			this.albumOptions.AlarmEmail = this.checkBoxEmail.Checked;
			this.bOptionChanged = true;
		}

		/// <summary>
		/// Keeps the public FrameCaption field in step with the text box.
		/// </summary>
		private void textBoxFrameCaption_TextChanged(object sender, EventArgs e)
		{
			this.FrameCaption = this.textBoxFrameCaption.Text;
		}

		private void axWindowsMediaPlayer_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
		{
			// WMP state 1 means stopped. While the alarm is on, each stop moves to the next file
			// and wraps: with three files the order is 0, 1, 2, 0. A single file is simply
			// replayed.
			if(this.bAlarmStopped == true)
				return;
			if(this.bSoundIsOn == true &&  e.newState == 1  /*wmppsStopped*/)
			{
                if(this.albumOptions.AlarmSoundList.Count > 1)
                {
					if(this.currentWave < this.albumOptions.AlarmSoundList.Count - 1)
						this.currentWave++;
					else
						this.currentWave = 0;

					// autoStart makes assigning URL begin playback, and play is also issued
					// explicitly.
					axWindowsMediaPlayer.settings.autoStart = true;
					this.axWindowsMediaPlayer.URL = this.albumOptions.AlarmSoundList[this.currentWave].ToString();
					axWindowsMediaPlayer.Ctlcontrols.play();
                }
                else
                    axWindowsMediaPlayer.Ctlcontrols.play();
			}

		}

		/// <summary>
		/// Each 30 s tick either finishes a delayed manual start or applies the schedule. The Once
		/// and Work modes filter the day, and any other mode checks the window every day.
		/// </summary>
		private void timerAlarm_Tick(object sender, System.EventArgs e)
		{
			// Completes a manual start. This tick is the delay after the Detect click, and it
			// fires only once.
			if(this.bManualStart == true)
			{
				this.timerAlarm.Enabled = false;
				this.bManualStart = false;
				this.StartDetection();
				return;
			}
			// auto starting -> starting time
			DateTime timeStart = this.albumOptions.AlarmStartDate;
			// Once mode compares full date and time against these bounds, while CheckTimeSpan
			// compares only the time of day.
			DateTime timeEnd = this.albumOptions.AlarmEndDate;
			DateTime timeNow = System.DateTime.Now;

			// Once mode: checks the daily window only between the start and end dates, and shuts
			// the timer off for good after the end date.
			if(this.albumOptions.AlarmTimerMode == AlarmTimerMode.Once)
			{
				// Past the end date the timer switches itself off. Before the start date the tick
				// does nothing and the timer keeps running.
				if(timeNow > timeEnd)
				{
					this.timerAlarm.Enabled = false;
					return;
				}
				else if(timeNow >= timeStart && timeNow <= timeEnd)
				{   // check after span
					this.CheckTimeSpan(timeNow);
				}
			}
			else if(this.albumOptions.AlarmTimerMode == AlarmTimerMode.Work)
			{
				// DayOfWeek values 1 to 5 are Monday to Friday. A weekend tick does nothing, so the
				// timer keeps running for Monday's window.
				if((int)timeNow.DayOfWeek >= 1 && (int)timeNow.DayOfWeek <= 5)
				{
					// check after span
					this.CheckTimeSpan(timeNow);
				}
			}
			else
				this.CheckTimeSpan(timeNow);
		}

		/// <summary>
		/// Starts detection inside the daily window and stops it after the window ends. Before the
		/// start time nothing happens.
		/// </summary>
		private void CheckTimeSpan(DateTime dt)
		{
			// Only the time of day is compared. The bounds are exclusive, so a tick landing
			// exactly on the start time does not start detection. With the 30 s interval, the next
			// tick will.
			TimeSpan tsStart = new TimeSpan(dt.Hour, dt.Minute, dt.Second);
			// With a window from 08:00:00 to 18:00:00, a tick at 12:30:00 starts detection. A tick
			// at exactly 18:00:00 matches neither branch, so the run continues until the next tick
			// at 18:00:30 stops it.
			if(tsStart > this.albumOptions.AlarmStartTime && tsStart < this.albumOptions.AlarmEndTime)
			{   // start the machine
				// Starting only when idle keeps the 30 s ticks inside the window from restarting a
				// run that is already going.
				if(this.bDetection == false)
					xpButtonStartDetect_Click(null, null);
			}
			else if(tsStart > this.albumOptions.AlarmEndTime)
			{
				// Only a running detection is stopped. Ticks after the window when idle do
				// nothing.
				if(this.bDetection == true)
				{
					this.xpButtonStopDetect_Click(null, null);
					// Stopping detection turns the timer off; keep it running for later windows.
					this.timerAlarm.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Opens the same help topic as pressing F1.
		/// </summary>
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			BrileTor.SystemFramework.Utils.OnHelpRequested(this, new HelpEventArgs(MousePosition), "videomotion.htm");
		}

		/// <summary>
		/// KeyPreview is set on the form, so F1 reaches this handler even when a child control has
		/// focus.
		/// </summary>
		private void MotionDetectionForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyData == Keys.F1)
				BrileTor.SystemFramework.Utils.OnHelpRequested(this, new HelpEventArgs(MousePosition), "videomotion.htm");
		}

		/// <summary>
		/// Routes every error report in this form to the shared application log.
		/// </summary>
		private void LoggingError(string msg)
		{
			BrileTor.SystemFramework.Utils.LogginError(msg);
		}



	}

}
