/*
 * Previews a webcam through DirectX.Capture, lets the user choose video and audio devices, a frame
 * size and caption options, and saves JPEG snapshots into a folder for the current day. The shared
 * Filters object supplies the device lists. Changing a device disposes the current Capture and
 * builds a new one; the Initialize* methods then refill the dependent combo boxes while
 * bInitializing makes their change handlers skip device work. The Capture button starts the device
 * and a one-second timer, and on every tick whose count is a multiple of captureInterval the form
 * subscribes CaptureDone to FrameEvent2 and calls GrapImg. CaptureDone may stamp a caption on the
 * frame, hands it to DocumentManager to save, and shows it in the right-hand panel. A separate
 * DirectShow graph path (PlayClip and its helpers) renders clipFile into panelPreview and receives
 * graph events through a private window message, and the IProgressCallback members pass worker
 * calls to the UI thread with Invoke.
 */
#region Using Directives

using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoMedia;
using BrileTor.SystemFramework;

using DirectX.Capture;
using DShowNET;


#endregion Using Directives

namespace BrileTor.PhotoVideo
{
	#region CaptureForm

	/// <summary>
	/// Summary description for CaptureForm.
	/// </summary>
	[CLSCompliant(true)]
	public class CaptureForm : System.Windows.Forms.Form, BrileTor.SystemFramework.IProgressCallback
	{
		#region declarations
		private BrileTor.ExtendedInterface.XPButton xpButtonVideoSetup;
		private System.Windows.Forms.Label labelVideoFrameSize;
		private System.Windows.Forms.ComboBox comboBoxVideoFrameSize;

        /// <summary>
        /// A single Filters instance enumerates the input devices. Combo box indices index straight
        /// into VideoInputDevices and AudioInputDevices, so the lists must keep the order in which
        /// they were shown.
        /// </summary>
        private DirectX.Capture.Filters filters = new DirectX.Capture.Filters();
        /// <summary>
        /// Options handed in by the caller; they are written to the registry in CaptureForm_Closed
        /// only when bOptionChanged is true.
        /// </summary>
        private BrileTor.PhotoBrowser.PhotoAlbumOptions albumOptions;
		private bool bOptionChanged = false;
		/// <summary>
		/// True while device lists and selections are being filled by code. The checkbox handlers
		/// and most combo handlers return early while it is set, so programmatic selection does not
		/// rebuild devices or re-run the Initialize* methods. It starts true so that nothing reacts
		/// before Load has finished.
		/// </summary>
		private bool bInitializing = true;

		#region variables declareation

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components; 

		/// <summary>
		/// 0x8001 is WM_APP + 1, a private message that SetNotifyWindow asks the DirectShow graph
		/// to post to this form; WndProc intercepts it.
		/// </summary>
		private const int WM_GRAPHNOTIFY	= 0x8001;					// video window notifications
		private const string clipFileFilters =
									"Video Files (avi qt mov mpg mpeg m1v)|*.avi;*.qt;*.mov;*.mpg;*.mpeg;*.m1v|" +
									"Audio files (wav mpa mp2 mp3 au aif aiff snd)|*.wav;*.mpa;*.mp2;*.mp3;*.au;*.aif;*.aiff;*.snd|" +
									"MIDI Files (mid midi rmi)|" + "*.mid;*.midi;*.rmi|" +
									"Image Files (jpg bmp gif tga)|" + "*.jpg;*.bmp;*.gif;*.tga|" +
									"All Files (*.*)|*.*";

		/// <summary>
		/// Style bits for the DirectShow video window, so that it becomes a child of panelPreview
		/// and does not paint over sibling or child windows.
		/// </summary>
		private const int WS_CHILD			= 0x40000000;	// attributes for video window
		private const int WS_CLIPCHILDREN	= 0x02000000;
		private const int WS_CLIPSIBLINGS	= 0x04000000;
		
		/// <summary>
		/// Path that GetInterfaces passes to RenderFile; it stays null until something assigns it.
		/// </summary>
		private string clipFile = null;
		private ClipType clipType;							// audio or video or both
		private MediaPlayState playState;					// play state of video clip

		/// <summary>
		/// The DirectShow graph built in GetInterfaces. The media interfaces below are casts of
		/// this one COM object and are cleared together in CloseInterfaces.
		/// </summary>
		private IGraphBuilder graphBuilder;
		private IMediaControl mediaCtrl;
		private IMediaEventEx mediaEvt;
		private IMediaSeeking mediaSeek;
		private IMediaPosition mediaPos;
		private IVideoWindow	  videoWin;
		private IBasicVideo2 basicVideo;
		private IVideoFrameStep videoStep;
		private IBasicAudio basicAudio;

		String _titleRoot = "BrileTor" ;
		/// <summary>
		/// Snapshots received since the last Capture click; the start handler resets it to 0 and it
		/// is shown in labelPercentage.
		/// </summary>
		private int captureCount;

        private System.Windows.Forms.GroupBox groupBoxPreview;
        private System.Windows.Forms.GroupBox groupBoxBottom;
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
		private System.Windows.Forms.Label labelVideoFrameRate;
		private System.Windows.Forms.ComboBox comboBoxVideoFrameRate;
		private System.Windows.Forms.Label labelAudioSamplingRate;
		private System.Windows.Forms.ComboBox comboBoxAudioSamplingRate;
		private System.Windows.Forms.Label labelAudioSource;
		private System.Windows.Forms.ComboBox comboBoxAudioSource;
		private System.Windows.Forms.Label labelAudioDevice;
		private System.Windows.Forms.ComboBox comboBoxAudioDevice;
		private System.Windows.Forms.CheckBox checkBoxAudio;
		private BrileTor.ExtendedInterface.XPButton xpButtonAudioSetup;
		private DirectX.Capture.Capture capture = null;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Timer timerVideo;
		private System.Windows.Forms.Label textBoxTime;
		private System.Windows.Forms.Splitter splitterVertical;
		private System.Windows.Forms.Panel panelMotionVideo;
		private System.Windows.Forms.GroupBox groupBoxVideoAudio;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private System.Windows.Forms.Label labelPercentage;
		/// <summary>
		/// Snapshot period in whole seconds, copied from numericUpDownInterval. That control's
		/// minimum of 1 keeps the modulo in timerVideo_Tick from dividing by zero.
		/// </summary>
		private int captureInterval;
		/// <summary>
		/// Set when capture starts; while it is true, timer ticks that fall on the interval request
		/// a frame.
		/// </summary>
		private bool bCapturing = false;
		/// <summary>
		/// Seconds counter advanced by each timer tick. PlayClip and OnClipCompleted reset it to 0;
		/// the capture buttons do not.
		/// </summary>
		private int duration;
		/// <summary>
		/// Last frame-size index the device accepted. The frame-size handler falls back to it when
		/// a new size throws.
		/// </summary>
		private int nFrameSizeIndex = 0;
		/// <summary>
		/// Most recent snapshot, owned by this form. CaptureDone disposes it before replacing it,
		/// panelMotionVideo_Paint draws it, and the close handler disposes it.
		/// </summary>
		private Bitmap currentPicture = null;
		private System.Drawing.Size frameSize;

		// Example
		/// <summary>
		/// Frame file name
		/// </summary>
		public string FrameFileName;
		/// <summary>
		/// Frame bitmap
		/// </summary>
		public Bitmap FrameBitmap;
		/// <summary>
		/// Frame Caption
		/// </summary>
		public string FrameCaption;

		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label labelMotionDirectory;
	    private System.Windows.Forms.Panel panel5;
	    private System.Windows.Forms.Label label5;
	    private System.Windows.Forms.Label label10;
	    private System.Windows.Forms.CheckBox checkBoxRecord;
	    private System.Windows.Forms.TextBox textBoxFrameCaption;
	    /// <summary>
	    /// Saves each captured bitmap; it is created with this form as its owner.
	    /// </summary>
	    private DocumentManager documentManager;

	    /// <summary>
	    /// Caption drawing resources. m_font is rebuilt from fntfm at fntSize whenever the frame
	    /// size is read, m_format centres the text, and the two brushes paint a black band with
	    /// white text on it.
	    /// </summary>
	    private System.Drawing.Font m_font;
	    private System.Drawing.StringFormat m_format;
	    private float fntSize;
		private System.Drawing.FontFamily fntfm;
		private SolidBrush blackBrush;
		private System.Windows.Forms.GroupBox groupBoxImageCapture;
		private BrileTor.ExtendedInterface.XPButton xpButtonStartCapture;
		private BrileTor.ExtendedInterface.XPButton xpButtonStopCapture;
		private BrileTor.ExtendedInterface.XPButton xpButtonPauseCapture;
        private System.Windows.Forms.CheckBox checkBoxCaptureCaption;
        private System.Windows.Forms.RadioButton radioButtonCaptionTop;
        private System.Windows.Forms.RadioButton radioButtonCaptureBottom;
        private System.Windows.Forms.RadioButton radioButtonCaptureOnce;
        private System.Windows.Forms.RadioButton radioButtonCaptureMore;
        private System.Windows.Forms.NumericUpDown numericUpDownInterval;
        private System.Windows.Forms.Label labelIntervalUnit;
        private System.Windows.Forms.Label labelCaptionText;
        private System.Windows.Forms.Label labelCaptionPosition;
        private System.Windows.Forms.CheckBox checkBoxCaptionDateTime;
        private System.Windows.Forms.Panel panelCapture;
        private BrileTor.ExtendedInterface.XPButton xpButtonCaptureDirectory;
        private System.Windows.Forms.Panel panelVideo;
        private System.Windows.Forms.Panel panelAudio;
        private BrileTor.ExtendedInterface.XPButton xpButtonHelp;
        private SolidBrush whiteBrush;

		#endregion variables declareation
		#endregion declarations
		#region Construct/Dispose
		/// <summary>
		/// Builds the controls and creates the folder for the current day. It also sets the default
		/// caption and capture options and creates the caption drawing resources; no device is
		/// opened until Load.
		/// </summary>
		public CaptureForm(BrileTor.PhotoBrowser.PhotoAlbumOptions opts)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Double-buffered user painting avoids flicker when the form repaints.
			SetStyle( ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);

			albumOptions = opts;

			#region Motion Directory
			string strMotionDirectory;
            DateTime dateTime = DateTime.Now;
			string strPath = Application.StartupPath;

			// The folder is Data\videos\<day>_<month>_<year>\ under the application folder, with
			// no zero padding. The trailing separator matters because CaptureDone appends file
			// names straight onto labelMotionDirectory.Text.
			strMotionDirectory = System.IO.Path.Combine(strPath, "Data\\videos\\" + dateTime.Day.ToString()+ "_" +dateTime.Month.ToString()+ "_" +dateTime.Year.ToString()+ "\\");
			if(!System.IO.Directory.Exists(strMotionDirectory))
			{
				System.IO.Directory.CreateDirectory(strMotionDirectory);
			}
			labelMotionDirectory.Text = strMotionDirectory;
			string [] files = System.IO.Directory.GetFiles(strMotionDirectory);

			string strFileName;
			if(files.Length == 0)
			{
				strFileName = "video_1.AVI";
			}
			else
			{
				strFileName = "video_" + files.Length.ToString() + ".AVI";
			}

			// The save dialog opens in the folder for the current day and offers only AVI files.
			saveFileDialog.InitialDirectory = strMotionDirectory;
			saveFileDialog.DefaultExt = ".AVI";
			saveFileDialog.Filter = "AVI File (AVI)|*.AVI";
			#endregion

			textBoxTime.Text = "00 : 00 : 00";
			playState = MediaPlayState.Stopped;

			// Example
			FrameCaption = textBoxFrameCaption.Text;
			// Document Maanger
			documentManager = new DocumentManager(this);

		    // The caption box starts unchecked, so its inputs are disabled to match. The capture
		    // inputs start enabled.
		    checkBoxCaptureCaption.Checked = false;
			checkBoxRecord.Checked = true;
		    EnableCaption(false);
		    EnableCapture(true);

		    // Defaults are a caption at the top and repeated capture, not a single shot.
		    radioButtonCaptionTop.Checked = true;
		    radioButtonCaptureMore.Checked = true;
		    // The FontFamily constructor throws when the family is not installed, so Times New
		    // Roman is the fallback.
		    try
		    {
		        fntfm = new System.Drawing.FontFamily("Courier New");
		    }
		    catch
		    {
		        fntfm = new System.Drawing.FontFamily("Times New Roman");
		    }
		    m_format = new StringFormat();
		    m_format.Alignment = StringAlignment.Center;
		    blackBrush = new SolidBrush(Color.Black);
		    whiteBrush = new SolidBrush(Color.White);

		    // Reads the designer value of 1 now, because the ValueChanged handler only runs when
		    // the user changes the control.
		    captureInterval = (int)numericUpDownInterval.Value;
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Dispose
		#endregion Construct/Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CaptureForm));
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.panelMotionVideo = new System.Windows.Forms.Panel();
            this.splitterVertical = new System.Windows.Forms.Splitter();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.groupBoxBottom = new System.Windows.Forms.GroupBox();
            this.groupBoxImageCapture = new System.Windows.Forms.GroupBox();
            this.panelCapture = new System.Windows.Forms.Panel();
            this.labelIntervalUnit = new System.Windows.Forms.Label();
            this.numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
            this.radioButtonCaptureMore = new System.Windows.Forms.RadioButton();
            this.radioButtonCaptureOnce = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBoxRecord = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.checkBoxCaptionDateTime = new System.Windows.Forms.CheckBox();
            this.radioButtonCaptureBottom = new System.Windows.Forms.RadioButton();
            this.labelCaptionPosition = new System.Windows.Forms.Label();
            this.radioButtonCaptionTop = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxCaptureCaption = new System.Windows.Forms.CheckBox();
            this.labelCaptionText = new System.Windows.Forms.Label();
            this.textBoxFrameCaption = new System.Windows.Forms.TextBox();
            this.groupBoxVideoAudio = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.xpButtonVideoSetup = new BrileTor.ExtendedInterface.XPButton();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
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
            this.xpButtonCaptureDirectory = new BrileTor.ExtendedInterface.XPButton();
            this.panelPlayControls = new System.Windows.Forms.Panel();
            this.labelPercentage = new System.Windows.Forms.Label();
            this.xpButtonStartCapture = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonStopCapture = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonPauseCapture = new BrileTor.ExtendedInterface.XPButton();
            this.textBoxTime = new System.Windows.Forms.Label();
            this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
            this.splitterHorizontall = new System.Windows.Forms.Splitter();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.timerVideo = new System.Windows.Forms.Timer(this.components);
            this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
            this.groupBoxPreview.SuspendLayout();
            this.groupBoxBottom.SuspendLayout();
            this.groupBoxImageCapture.SuspendLayout();
            this.panelCapture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
            this.panel5.SuspendLayout();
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
            this.groupBoxPreview.Size = new System.Drawing.Size(952, 354);
            this.groupBoxPreview.TabIndex = 0;
            this.groupBoxPreview.TabStop = false;
            // 
            // panelMotionVideo
            // 
            this.panelMotionVideo.BackColor = System.Drawing.Color.Black;
            this.panelMotionVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMotionVideo.Location = new System.Drawing.Point(443, 16);
            this.panelMotionVideo.Name = "panelMotionVideo";
            this.panelMotionVideo.Size = new System.Drawing.Size(506, 335);
            this.panelMotionVideo.TabIndex = 2;
            this.panelMotionVideo.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMotionVideo_Paint);
            // 
            // splitterVertical
            // 
            this.splitterVertical.Location = new System.Drawing.Point(440, 16);
            this.splitterVertical.Name = "splitterVertical";
            this.splitterVertical.Size = new System.Drawing.Size(3, 335);
            this.splitterVertical.TabIndex = 1;
            this.splitterVertical.TabStop = false;
            // 
            // panelPreview
            // 
            this.panelPreview.BackColor = System.Drawing.Color.Black;
            this.panelPreview.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelPreview.Location = new System.Drawing.Point(3, 16);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(437, 335);
            this.panelPreview.TabIndex = 0;
            // 
            // groupBoxBottom
            // 
            this.groupBoxBottom.Controls.Add(this.xpButtonHelp);
            this.groupBoxBottom.Controls.Add(this.groupBoxImageCapture);
            this.groupBoxBottom.Controls.Add(this.groupBoxVideoAudio);
            this.groupBoxBottom.Controls.Add(this.panelPlayControls);
            this.groupBoxBottom.Controls.Add(this.xpButtonCancel);
            this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxBottom.Location = new System.Drawing.Point(0, 362);
            this.groupBoxBottom.Name = "groupBoxBottom";
            this.groupBoxBottom.Size = new System.Drawing.Size(952, 336);
            this.groupBoxBottom.TabIndex = 1;
            this.groupBoxBottom.TabStop = false;
            // 
            // groupBoxImageCapture
            // 
            this.groupBoxImageCapture.Controls.Add(this.panelCapture);
            this.groupBoxImageCapture.Controls.Add(this.panel5);
            this.groupBoxImageCapture.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxImageCapture.Location = new System.Drawing.Point(480, 48);
            this.groupBoxImageCapture.Name = "groupBoxImageCapture";
            this.groupBoxImageCapture.Size = new System.Drawing.Size(464, 232);
            this.groupBoxImageCapture.TabIndex = 8;
            this.groupBoxImageCapture.TabStop = false;
            this.groupBoxImageCapture.Text = "Image Capture";
            // 
            // panelCapture
            // 
            this.panelCapture.Controls.Add(this.labelIntervalUnit);
            this.panelCapture.Controls.Add(this.numericUpDownInterval);
            this.panelCapture.Controls.Add(this.radioButtonCaptureMore);
            this.panelCapture.Controls.Add(this.radioButtonCaptureOnce);
            this.panelCapture.Controls.Add(this.label10);
            this.panelCapture.Controls.Add(this.checkBoxRecord);
            this.panelCapture.Location = new System.Drawing.Point(8, 120);
            this.panelCapture.Name = "panelCapture";
            this.panelCapture.Size = new System.Drawing.Size(448, 88);
            this.panelCapture.TabIndex = 9;
            // 
            // labelIntervalUnit
            // 
            this.labelIntervalUnit.Location = new System.Drawing.Point(352, 48);
            this.labelIntervalUnit.Name = "labelIntervalUnit";
            this.labelIntervalUnit.Size = new System.Drawing.Size(64, 23);
            this.labelIntervalUnit.TabIndex = 5;
            this.labelIntervalUnit.Text = "Second(s)";
            this.labelIntervalUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownInterval
            // 
            this.numericUpDownInterval.Location = new System.Drawing.Point(288, 51);
            this.numericUpDownInterval.Minimum = new decimal(new int[] {
                                                                           1,
                                                                           0,
                                                                           0,
                                                                           0});
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            this.numericUpDownInterval.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownInterval.TabIndex = 4;
            this.numericUpDownInterval.Value = new decimal(new int[] {
                                                                         1,
                                                                         0,
                                                                         0,
                                                                         0});
            this.numericUpDownInterval.ValueChanged += new System.EventHandler(this.numericUpDownInterval_ValueChanged);
            // 
            // radioButtonCaptureMore
            // 
            this.radioButtonCaptureMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCaptureMore.Location = new System.Drawing.Point(176, 47);
            this.radioButtonCaptureMore.Name = "radioButtonCaptureMore";
            this.radioButtonCaptureMore.Size = new System.Drawing.Size(96, 24);
            this.radioButtonCaptureMore.TabIndex = 3;
            this.radioButtonCaptureMore.Text = "Capture Every";
            // 
            // radioButtonCaptureOnce
            // 
            this.radioButtonCaptureOnce.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCaptureOnce.Location = new System.Drawing.Point(32, 47);
            this.radioButtonCaptureOnce.Name = "radioButtonCaptureOnce";
            this.radioButtonCaptureOnce.TabIndex = 2;
            this.radioButtonCaptureOnce.Text = "Capture Once";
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
            this.checkBoxRecord.Text = "Capture";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.checkBoxCaptionDateTime);
            this.panel5.Controls.Add(this.radioButtonCaptureBottom);
            this.panel5.Controls.Add(this.labelCaptionPosition);
            this.panel5.Controls.Add(this.radioButtonCaptionTop);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.checkBoxCaptureCaption);
            this.panel5.Controls.Add(this.labelCaptionText);
            this.panel5.Controls.Add(this.textBoxFrameCaption);
            this.panel5.Location = new System.Drawing.Point(8, 32);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(448, 88);
            this.panel5.TabIndex = 8;
            // 
            // checkBoxCaptionDateTime
            // 
            this.checkBoxCaptionDateTime.Location = new System.Drawing.Point(200, 56);
            this.checkBoxCaptionDateTime.Name = "checkBoxCaptionDateTime";
            this.checkBoxCaptionDateTime.Size = new System.Drawing.Size(80, 24);
            this.checkBoxCaptionDateTime.TabIndex = 16;
            this.checkBoxCaptionDateTime.Text = " Date Time";
            // 
            // radioButtonCaptureBottom
            // 
            this.radioButtonCaptureBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCaptureBottom.Location = new System.Drawing.Point(360, 56);
            this.radioButtonCaptureBottom.Name = "radioButtonCaptureBottom";
            this.radioButtonCaptureBottom.Size = new System.Drawing.Size(72, 24);
            this.radioButtonCaptureBottom.TabIndex = 15;
            this.radioButtonCaptureBottom.Text = "Bottom";
            // 
            // labelCaptionPosition
            // 
            this.labelCaptionPosition.Location = new System.Drawing.Point(288, 32);
            this.labelCaptionPosition.Name = "labelCaptionPosition";
            this.labelCaptionPosition.Size = new System.Drawing.Size(96, 16);
            this.labelCaptionPosition.TabIndex = 14;
            this.labelCaptionPosition.Text = "Caption Position:";
            this.labelCaptionPosition.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // radioButtonCaptionTop
            // 
            this.radioButtonCaptionTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCaptionTop.Location = new System.Drawing.Point(296, 56);
            this.radioButtonCaptionTop.Name = "radioButtonCaptionTop";
            this.radioButtonCaptionTop.Size = new System.Drawing.Size(56, 24);
            this.radioButtonCaptionTop.TabIndex = 13;
            this.radioButtonCaptionTop.Text = "Top";
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(72, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(360, 3);
            this.label5.TabIndex = 1;
            // 
            // checkBoxCaptureCaption
            // 
            this.checkBoxCaptureCaption.Location = new System.Drawing.Point(16, 8);
            this.checkBoxCaptureCaption.Name = "checkBoxCaptureCaption";
            this.checkBoxCaptureCaption.Size = new System.Drawing.Size(64, 24);
            this.checkBoxCaptureCaption.TabIndex = 0;
            this.checkBoxCaptureCaption.Text = "Caption";
            this.checkBoxCaptureCaption.CheckedChanged += new System.EventHandler(this.checkBoxCaptureCaption_CheckedChanged);
            // 
            // labelCaptionText
            // 
            this.labelCaptionText.Location = new System.Drawing.Point(32, 32);
            this.labelCaptionText.Name = "labelCaptionText";
            this.labelCaptionText.Size = new System.Drawing.Size(96, 16);
            this.labelCaptionText.TabIndex = 3;
            this.labelCaptionText.Text = "Caption:";
            this.labelCaptionText.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBoxFrameCaption
            // 
            this.textBoxFrameCaption.Location = new System.Drawing.Point(32, 56);
            this.textBoxFrameCaption.Name = "textBoxFrameCaption";
            this.textBoxFrameCaption.Size = new System.Drawing.Size(152, 20);
            this.textBoxFrameCaption.TabIndex = 12;
            this.textBoxFrameCaption.Text = "Home Office";
            this.textBoxFrameCaption.TextChanged += new System.EventHandler(this.textBoxFrameCaption_TextChanged);
            // 
            // groupBoxVideoAudio
            // 
            this.groupBoxVideoAudio.Controls.Add(this.panel1);
            this.groupBoxVideoAudio.Controls.Add(this.panel2);
            this.groupBoxVideoAudio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxVideoAudio.Location = new System.Drawing.Point(8, 48);
            this.groupBoxVideoAudio.Name = "groupBoxVideoAudio";
            this.groupBoxVideoAudio.Size = new System.Drawing.Size(464, 232);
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
            this.panel1.Location = new System.Drawing.Point(8, 16);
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
            this.xpButtonVideoSetup.ImageIndex = 9;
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
            // imageListIcons
            // 
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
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
            this.comboBoxVideoDevice.Size = new System.Drawing.Size(176, 21);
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
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Location = new System.Drawing.Point(8, 104);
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
            this.xpButtonAudioSetup.ImageIndex = 10;
            this.xpButtonAudioSetup.ImageList = this.imageListIcons;
            this.xpButtonAudioSetup.Location = new System.Drawing.Point(360, 56);
            this.xpButtonAudioSetup.Name = "xpButtonAudioSetup";
            this.xpButtonAudioSetup.Pressed = false;
            this.xpButtonAudioSetup.Size = new System.Drawing.Size(80, 23);
            this.xpButtonAudioSetup.TabIndex = 11;
            this.xpButtonAudioSetup.Text = "Setting";
            this.xpButtonAudioSetup.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonAudioSetup.Visible = false;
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
            this.labelAudioSource.Visible = false;
            // 
            // comboBoxAudioSource
            // 
            this.comboBoxAudioSource.Location = new System.Drawing.Point(232, 56);
            this.comboBoxAudioSource.Name = "comboBoxAudioSource";
            this.comboBoxAudioSource.Size = new System.Drawing.Size(96, 21);
            this.comboBoxAudioSource.TabIndex = 4;
            this.comboBoxAudioSource.Visible = false;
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
            this.labelAudioDevice.Visible = false;
            // 
            // comboBoxAudioDevice
            // 
            this.comboBoxAudioDevice.Location = new System.Drawing.Point(16, 56);
            this.comboBoxAudioDevice.Name = "comboBoxAudioDevice";
            this.comboBoxAudioDevice.Size = new System.Drawing.Size(176, 21);
            this.comboBoxAudioDevice.TabIndex = 2;
            this.comboBoxAudioDevice.Visible = false;
            this.comboBoxAudioDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioDevice_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(72, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(360, 3);
            this.label7.TabIndex = 1;
            this.label7.Visible = false;
            // 
            // checkBoxAudio
            // 
            this.checkBoxAudio.Location = new System.Drawing.Point(16, 8);
            this.checkBoxAudio.Name = "checkBoxAudio";
            this.checkBoxAudio.Size = new System.Drawing.Size(56, 24);
            this.checkBoxAudio.TabIndex = 0;
            this.checkBoxAudio.Text = "Audio";
            this.checkBoxAudio.Visible = false;
            this.checkBoxAudio.CheckedChanged += new System.EventHandler(this.checkBoxAudio_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.labelMotionDirectory);
            this.panel4.Controls.Add(this.xpButtonCaptureDirectory);
            this.panel4.Location = new System.Drawing.Point(0, 16);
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
            // xpButtonCaptureDirectory
            // 
            this.xpButtonCaptureDirectory.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonCaptureDirectory.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonCaptureDirectory.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonCaptureDirectory.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonCaptureDirectory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonCaptureDirectory.ImageIndex = 11;
            this.xpButtonCaptureDirectory.ImageList = this.imageListIcons;
            this.xpButtonCaptureDirectory.Location = new System.Drawing.Point(360, 24);
            this.xpButtonCaptureDirectory.Name = "xpButtonCaptureDirectory";
            this.xpButtonCaptureDirectory.Pressed = false;
            this.xpButtonCaptureDirectory.Size = new System.Drawing.Size(80, 23);
            this.xpButtonCaptureDirectory.TabIndex = 1;
            this.xpButtonCaptureDirectory.Text = "Browse";
            this.xpButtonCaptureDirectory.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonCaptureDirectory.Click += new System.EventHandler(this.xpButtonCaptureDirectory_Click);
            // 
            // panelPlayControls
            // 
            this.panelPlayControls.Controls.Add(this.labelPercentage);
            this.panelPlayControls.Controls.Add(this.xpButtonStartCapture);
            this.panelPlayControls.Controls.Add(this.xpButtonStopCapture);
            this.panelPlayControls.Controls.Add(this.xpButtonPauseCapture);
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
            this.labelPercentage.Location = new System.Drawing.Point(400, 2);
            this.labelPercentage.Name = "labelPercentage";
            this.labelPercentage.Size = new System.Drawing.Size(64, 20);
            this.labelPercentage.TabIndex = 9;
            this.labelPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xpButtonStartCapture
            // 
            this.xpButtonStartCapture.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonStartCapture.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonStartCapture.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonStartCapture.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonStartCapture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonStartCapture.ImageIndex = 2;
            this.xpButtonStartCapture.ImageList = this.imageListIcons;
            this.xpButtonStartCapture.Location = new System.Drawing.Point(616, 0);
            this.xpButtonStartCapture.Name = "xpButtonStartCapture";
            this.xpButtonStartCapture.Pressed = false;
            this.xpButtonStartCapture.TabIndex = 8;
            this.xpButtonStartCapture.Text = "Capture";
            this.xpButtonStartCapture.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonStartCapture.Click += new System.EventHandler(this.xpButtonStartCapture_Click);
            // 
            // xpButtonStopCapture
            // 
            this.xpButtonStopCapture.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonStopCapture.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonStopCapture.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonStopCapture.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonStopCapture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonStopCapture.ImageIndex = 1;
            this.xpButtonStopCapture.ImageList = this.imageListIcons;
            this.xpButtonStopCapture.Location = new System.Drawing.Point(768, 0);
            this.xpButtonStopCapture.Name = "xpButtonStopCapture";
            this.xpButtonStopCapture.Pressed = false;
            this.xpButtonStopCapture.TabIndex = 7;
            this.xpButtonStopCapture.Text = "Stop";
            this.xpButtonStopCapture.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonStopCapture.Click += new System.EventHandler(this.xpButtonStopCapture_Click);
            // 
            // xpButtonPauseCapture
            // 
            this.xpButtonPauseCapture.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonPauseCapture.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonPauseCapture.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonPauseCapture.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonPauseCapture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonPauseCapture.ImageIndex = 5;
            this.xpButtonPauseCapture.ImageList = this.imageListIcons;
            this.xpButtonPauseCapture.Location = new System.Drawing.Point(480, 0);
            this.xpButtonPauseCapture.Name = "xpButtonPauseCapture";
            this.xpButtonPauseCapture.Pressed = false;
            this.xpButtonPauseCapture.TabIndex = 6;
            this.xpButtonPauseCapture.Text = "Pause";
            this.xpButtonPauseCapture.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonPauseCapture.Visible = false;
            // 
            // textBoxTime
            // 
            this.textBoxTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxTime.Location = new System.Drawing.Point(256, 2);
            this.textBoxTime.Name = "textBoxTime";
            this.textBoxTime.Size = new System.Drawing.Size(128, 20);
            this.textBoxTime.TabIndex = 5;
            this.textBoxTime.Text = "label2";
            this.textBoxTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.xpButtonCancel.Location = new System.Drawing.Point(840, 296);
            this.xpButtonCancel.Name = "xpButtonCancel";
            this.xpButtonCancel.Pressed = false;
            this.xpButtonCancel.TabIndex = 4;
            this.xpButtonCancel.Text = "&Close";
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            // 
            // splitterHorizontall
            // 
            this.splitterHorizontall.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterHorizontall.Location = new System.Drawing.Point(0, 354);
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
            // xpButtonHelp
            // 
            this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonHelp.ImageIndex = 12;
            this.xpButtonHelp.ImageList = this.imageListIcons;
            this.xpButtonHelp.Location = new System.Drawing.Point(728, 296);
            this.xpButtonHelp.Name = "xpButtonHelp";
            this.xpButtonHelp.Pressed = false;
            this.xpButtonHelp.TabIndex = 9;
            this.xpButtonHelp.Text = "&Help";
            this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
            // 
            // CaptureForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(952, 698);
            this.Controls.Add(this.groupBoxPreview);
            this.Controls.Add(this.splitterHorizontall);
            this.Controls.Add(this.groupBoxBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CaptureForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Web Camera Capture";
            this.Load += new System.EventHandler(this.CaptureForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CaptureForm_KeyUp);
            this.Closed += new System.EventHandler(this.CaptureForm_Closed);
            this.groupBoxPreview.ResumeLayout(false);
            this.groupBoxBottom.ResumeLayout(false);
            this.groupBoxImageCapture.ResumeLayout(false);
            this.panelCapture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
            this.panel5.ResumeLayout(false);
            this.groupBoxVideoAudio.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelPlayControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion Windows Form Designer generated code

		#region EnableControl
		/// <summary>
		/// Sets the enabled state of every video control and also sets checkBoxVideo.Checked to the
		/// same value. Changing Checked raises CheckedChanged, so callers either hold bInitializing
		/// true or, like checkBoxVideo_CheckedChanged, pass the checkbox's current value, which
		/// causes no further change.
		/// </summary>
		void EnableVideoDevice(bool bEnable)
		{
			checkBoxVideo.Enabled = bEnable;
			checkBoxVideo.Checked = bEnable;
			comboBoxVideoDevice.Enabled = bEnable;
			comboBoxVideoFrameRate.Enabled = bEnable;
			comboBoxVideoFrameSize.Enabled = bEnable;
			xpButtonVideoSetup.Enabled = bEnable;
		}
		/// <summary>
		/// The audio counterpart of EnableVideoDevice, with the same CheckedChanged side effect on
		/// checkBoxAudio.
		/// </summary>
		void EnableAudioDevice(bool bEnable)
		{
			checkBoxAudio.Enabled = bEnable;
			checkBoxAudio.Checked = bEnable;
			comboBoxAudioDevice.Enabled = bEnable;
			comboBoxAudioSamplingRate.Enabled = bEnable;
			comboBoxAudioSource.Enabled = bEnable;
			xpButtonAudioSetup.Enabled = bEnable;
		}

	    /// <summary>
	    /// Enables the once/every choice and the interval input together.
	    /// </summary>
	    void EnableCapture(bool b)
	    {
	        radioButtonCaptureMore.Enabled = b;
	        radioButtonCaptureOnce.Enabled = b;
	        numericUpDownInterval.Enabled = b;
	        labelIntervalUnit.Enabled = b;
	    }

	    /// <summary>
	    /// Enables the caption text, position, date-time option and their labels together.
	    /// </summary>
	    void EnableCaption(bool b)
	    {
	        radioButtonCaptionTop.Enabled = b;
	        radioButtonCaptureBottom.Enabled = b;
	        textBoxFrameCaption.Enabled = b;
	        labelCaptionPosition.Enabled = b;
	        labelCaptionText.Enabled = b;
	        checkBoxCaptionDateTime.Enabled = b;
	    }

		#endregion EnableControl
		#region Initialize

		/// <summary>
		/// Called from CaptureForm_Load with bInitializing set and capture already built from the
		/// first devices. It fills the device lists, picks a default audio device, clears the
		/// compressors, fills the audio sources, reads the frame size to choose a font, and
		/// attaches the preview.
		/// </summary>
		void Initialize()
		{
			DirectX.Capture.Filter f;
			DirectX.Capture.Source s, source;

			int nIndex = 0;
			int i = 0;

			if (capture != null)
			{
				Filter currentVideoDevice = capture.VideoDevice;
			}
			comboBoxVideoDevice.Items.Clear();
			if(filters.VideoInputDevices.Count > 0)
			{
				for (int x = 0; x < filters.VideoInputDevices.Count; x++)
				{
					f = filters.VideoInputDevices[x];
					comboBoxVideoDevice.Items.Add(f.Name);
				}
				// Because Items.Clear left the index at -1, this raises
				// comboBoxVideoDevice_SelectedIndexChanged. That handler disposes the current
				// Capture and builds a new one for this device, keeping the audio device, and then
				// stops before InitializeVideoDevice because bInitializing is set.
				comboBoxVideoDevice.SelectedIndex = 0;
			}
			// With no video devices the video controls are disabled and the video checkbox is
			// cleared.
			EnableVideoDevice((filters.VideoInputDevices.Count > 0));
			//
			// Audio
			//
			if (capture != null)
			{
				Filter currentAudioDevice = capture.AudioDevice;
			}
			comboBoxAudioDevice.Items.Clear();
			if(filters.AudioInputDevices.Count > 0)
			{
				for (int x = 0; x < filters.AudioInputDevices.Count; x++)
				{
					f = filters.AudioInputDevices[x];
					string strName = f.Name.ToUpper();
					// Any name containing MODEM, in any case, moves the default to a neighbouring
					// entry: the previous one, or entry 1 when the modem is first. For example
					// [Mic, Modem] selects index 0 and [Modem, Mic] selects index 1. With several
					// modems the last match decides, and with none the index stays 0.
					if(strName.IndexOf("MODEM") > 0 || strName.StartsWith("MODEM"))
					{
						if(x == 0)
						{
							nIndex = filters.AudioInputDevices.Count > 1 ? 1 : 0;
						}
						else
						{
							nIndex = x -1;
						}
					}
					comboBoxAudioDevice.Items.Add(f.Name);
				}
				// This raises comboBoxAudioDevice_SelectedIndexChanged, which returns at once
				// because bInitializing is set, so the Capture built above is kept.
				comboBoxAudioDevice.SelectedIndex = nIndex;
			}
			EnableAudioDevice((filters.AudioInputDevices.Count > 0));

			//
			// disable Audio and Video compression
			//
			capture.AudioCompressor = null;
			// Both compressors are cleared on the capture object so it is given no audio or video
			// compressor.
			capture.VideoCompressor = null;

			// audio sources
			//
			nIndex = 0;
			i = 0;
			// The current AudioSource is matched by reference against the list to preselect it; i
			// always equals x here. Any exception while reading sources disables the combo box
			// instead of failing Load.
			try
			{
				source = capture.AudioSource;
				comboBoxAudioSource.Items.Clear();
				if(capture.AudioSources.Count>0)
				{
					for (int x = 0; x < capture.AudioSources.Count; x++)
					{
						s = capture.AudioSources[x];
						comboBoxAudioSource.Items.Add(s.Name);
						if (source == s)
						{
							nIndex = i;
						}
						i++;
					}
					comboBoxAudioSource.SelectedIndex =  nIndex;
				}
				comboBoxAudioSource.Enabled = (capture.AudioSources.Count > 0);
			}
			catch
			{
				comboBoxAudioSource.Enabled = false;
			}

			// frame size
			//
			try
			{
				// Maps the device's frame size to a combo index and a caption font size: 160x120
				// gives 3, 320x240 gives 7.25, 640x480 gives 12 and 1024x768 gives 14 points. Any
				// other size keeps the previous index and font size.
				frameSize = capture.FrameSize;
				if(frameSize == new System.Drawing.Size(160, 120))
				{
					nFrameSizeIndex = 0;
					fntSize = 3.0f;
				}
				else if(frameSize == new System.Drawing.Size(320, 240))
				{
					nFrameSizeIndex = 1;
					fntSize = 7.25f;
				}
				else if(frameSize == new System.Drawing.Size(640, 480))
				{
					nFrameSizeIndex = 2;
					fntSize = 12.0f;
				}
				else if(frameSize == new System.Drawing.Size(1024, 768))
				{
					nFrameSizeIndex = 3;
					fntSize = 14.0f;
				}
			    // The old font is disposed before it is replaced, because each Font holds a GDI
			    // handle.
			    if(m_font != null)
			    {
                    m_font.Dispose();
			    }
                m_font = new Font(fntfm, fntSize, System.Drawing.FontStyle.Regular);
				comboBoxVideoFrameSize.Enabled = true;
				// Raises the frame-size handler, which returns because bInitializing is set, so
				// the device is not stopped and resized here.
				comboBoxVideoFrameSize.SelectedIndex = nFrameSizeIndex;
			}
			catch
			{
				comboBoxVideoFrameSize.Enabled = false;
			}
	
			//
			if (capture != null)
			{
				capture.AudioCompressor = null;
				capture.VideoCompressor = null;
				// Assigning PreviewWindow directs the live preview into panelPreview.
				capture.PreviewWindow = panelPreview;
			}
		}
		#endregion Initialize

		#region InitializeVideoDevice

		/// <summary>
		/// Runs after a video device, frame size or frame rate change has been applied. It re-reads
		/// the frame size, updates the combo index and caption font, and reattaches the preview.
		/// bInitializing stays true throughout, so the SelectedIndex assignment below does not
		/// re-enter comboBoxVideoFrameSize_SelectedIndexChanged.
		/// </summary>
		void InitializeVideoDevice()
		{
			bInitializing = true;
			if (capture != null)
			{
				Filter currentVideoDevice = capture.VideoDevice;
			}

			// frame size
			//
			int index = 0;
			try
			{
				// index is reset to 0, so an unrecognised size selects the first entry while
				// fntSize keeps its previous value. The table is 3, 7.25, 12 and 14 points, the
				// same as in Initialize.
				frameSize = capture.FrameSize;
				index = 0;
				if(frameSize == new System.Drawing.Size(160, 120))
				{
					index = 0;
					fntSize = 3.0f;
				}
				else if(frameSize == new System.Drawing.Size(320, 240))
				{
					index = 1;
					fntSize = 7.25f;
				}
				else if(frameSize == new System.Drawing.Size(640, 480))
				{
					index = 2;
					fntSize = 12.0f;
				}
				else if(frameSize == new System.Drawing.Size(1024, 768))
				{
					index = 3;
					fntSize = 14.0f;
				}
                if(m_font != null)
				{
                    m_font.Dispose();
				}
                m_font = new Font(fntfm, fntSize, System.Drawing.FontStyle.Regular);
				comboBoxVideoFrameSize.SelectedIndex = index;
			}
			catch
			{
				comboBoxVideoFrameSize.Enabled = false;
			}
			//
			if (capture != null)
			{
				capture.VideoCompressor = null;
				capture.PreviewWindow = panelPreview;
			}
			bInitializing = false;
		}

		#endregion InitializeVideoDevice

		#region InitializeAudioDevice

		/// <summary>
		/// Runs after the audio device changes. It refills the audio sources for the new Capture,
		/// re-reads the frame size with its own font table of 4, 6, 8.25 and 10 points, and
		/// reattaches the preview, holding bInitializing the whole time.
		/// </summary>
		void InitializeAudioDevice()
		{
			bInitializing = true;
			if (capture != null)
			{
				Filter currentAudioDevice = capture.AudioDevice;
			}

			// 
			// audio sources
			//
			DirectX.Capture.Source s;
			DirectX.Capture.Source source;

			int nIndex = 0;
			int i = 0;
			try
			{
				source = capture.AudioSource;
				comboBoxAudioSource.Items.Clear();
				// Unlike Initialize, this sets SelectedIndex even when the list is empty; index 0
				// on an empty ComboBox throws, and the catch then disables the combo box.
				for (int x = 0; x < capture.AudioSources.Count; x++)
				{
					s = capture.AudioSources[x];
					comboBoxAudioSource.Items.Add(s.Name);
					if (source == s)
					{
						nIndex = i;
					}
					i++;
				}
				comboBoxAudioSource.Enabled = (capture.AudioSources.Count > 0);
				comboBoxAudioSource.SelectedIndex = nIndex;
			}
			catch
			{
				comboBoxAudioSource.Enabled = false;
			}

			// frame size
			//
			frameSize = capture.FrameSize;
			// An unrecognised size selects index 0 and keeps the previous font size.
			nIndex = 0;
			if(frameSize == new System.Drawing.Size(160, 120))
			{
				nIndex = 0;
				fntSize = 4.0f;
			}
			else if(frameSize == new System.Drawing.Size(320, 240))
			{
				nIndex = 1;
				fntSize = 6.0f;
			}
			else if(frameSize == new System.Drawing.Size(640, 480))
			{
				nIndex = 2;
				fntSize = 8.25f;
			}
			else if(frameSize == new System.Drawing.Size(1024, 768))
			{
				nIndex = 3;
				fntSize = 10.0f;
			}
            if(m_font != null)
			{
                m_font.Dispose();
			}
            m_font = new Font(fntfm, fntSize, System.Drawing.FontStyle.Regular);
			comboBoxVideoFrameSize.SelectedIndex = nIndex;

			//
			if (capture != null)
			{
				capture.AudioCompressor = null;
				capture.PreviewWindow = panelPreview;
			}
			bInitializing = false;
		}

		#endregion InitializeAudioDevice

		#region panelMotionVideo_Paint

		/// <summary>
		/// Draws the last saved snapshot into the dirty region via Utils.DrawBitmap. Before the
		/// first capture nothing is drawn and the panel keeps its black background.
		/// </summary>
		private void panelMotionVideo_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(currentPicture != null)
			{
				Utils.DrawBitmap(e.Graphics, currentPicture, e.ClipRectangle);
			}
		}

		#endregion panelMotionVideo_Paint

		#region combo_box handler

		/// <summary>
		/// Rebuilds the Capture for the chosen video device, keeping the current audio device, and
		/// subscribes OnCaptureComplete on the new instance. During initialization it stops after
		/// the rebuild; otherwise InitializeVideoDevice refreshes the dependent controls. If
		/// Dispose succeeded and the constructor then throws, capture is left null and the error is
		/// logged and shown.
		/// </summary>
		private void comboBoxVideoDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				DirectX.Capture.Filter vDevice = null;
				DirectX.Capture.Filter aDevice = null;

				if (capture != null)
				{
					vDevice = capture.VideoDevice;
					aDevice = capture.AudioDevice;
					capture.Dispose();
					capture = null;
				}

				int nIndex = comboBoxVideoDevice.SelectedIndex;
				vDevice = filters.VideoInputDevices[nIndex];

				// vDevice comes from the list just above, so a new Capture is built unless that
				// lookup returned null.
				if (vDevice != null || aDevice != null)
				{
					capture = new DirectX.Capture.Capture( vDevice, aDevice );
					capture.CaptureComplete += new System.EventHandler(this.OnCaptureComplete);
				}
				if (bInitializing)
				{
					return;
				}
				InitializeVideoDevice();
			}
			catch (Exception ex)
			{
				string msg = "Video device not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
				LoggingError("CaptureForm:comboBoxVideoDevice_SelectedIndexChanged - " + ex.ToString());
				this.Cursor = Cursors.Default;
				MessageBox.Show("Video device not supported.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}


		/// <summary>
		/// Ignored during initialization or when there is no device. It stops the device, detaches
		/// the preview, parses the chosen entry and applies it; on success it remembers the index
		/// and lets InitializeVideoDevice reattach the preview.
		/// </summary>
		private void comboBoxVideoFrameSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (bInitializing)
			return;
			
			if (capture == null)
				return;
			
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// The device is stopped and the preview detached before FrameSize is assigned, so
				// the new size is applied while nothing is running.
				if (!capture.Stopped)
					capture.Stop();

				capture.PreviewWindow = null;
	
				string size = comboBoxVideoFrameSize.Text;
				frameSize = capture.FrameSize;

				// "640 x 480" splits on 'x' into "640 " and " 480"; int.Parse accepts the
				// surrounding white space, giving a Size of 640 by 480.
				string[] words = size.Split('x');
				System.Drawing.Size nSize = new System.Drawing.Size(int.Parse(words[0]), int.Parse(words[1]));
				capture.FrameSize = nSize;

				// This table gives 3, 7.25, 14 and 18 points. InitializeVideoDevice, called below,
				// then rebuilds m_font from its own table, so its sizes are the ones in effect
				// afterwards.
				if(nSize == new System.Drawing.Size(160, 120))
				{
					fntSize = 3.0f;

				}
				else if(nSize == new System.Drawing.Size(320, 240))
				{
					fntSize = 7.25f;
				}
				else if(nSize == new System.Drawing.Size(640, 480))
				{
					fntSize = 14.0f;
				}
				else if(nSize == new System.Drawing.Size(1024, 768))
				{
					fntSize = 18.0f;
				}

                if(m_font != null)
				{
                    m_font.Dispose();
				}
                m_font = new Font(fntfm, fntSize, System.Drawing.FontStyle.Regular);

				// The index is recorded only after the device accepted the size, so the catch can
				// restore the last good value.
				nFrameSizeIndex = comboBoxVideoFrameSize.SelectedIndex;

				InitializeVideoDevice();

			}
			catch (Exception ex)
			{
				string msg = "Frame size not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
				LoggingError("CaptureForm:comboBoxVideoFrameSize_SelectedIndexChanged - " + ex.ToString());
				MessageBox.Show("Frame size not supported.\n\n", "Webcam Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Restoring the index raises this handler again with bInitializing false, so the
				// old size is re-applied to the device through the same path.
				comboBoxVideoFrameSize.SelectedIndex = nFrameSizeIndex;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Saves the current rate first so a rejected value can be written back, then refreshes the
		/// video controls through InitializeVideoDevice in both the success and the failure path.
		/// </summary>
		private void comboBoxVideoFrameRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			double old = capture.FrameRate;
			try
			{
				string rate = comboBoxVideoFrameRate.Text;
				string[] words = rate.Split(' ');
				// The first word of the entry is parsed; "25 fps (PAL)" gives 25, then 0.025.
				capture.FrameRate = double.Parse(words[0], System.Globalization.CultureInfo.InvariantCulture) / 1000.0;
				// The rate is already applied when this check returns, so during initialization
				// only the control refresh is skipped; the finally block still restores the
				// cursor.
				if(bInitializing)
					return;
				InitializeVideoDevice();
			}
			catch(Exception ex)
			{
				string msg = "Frame rate not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
				LoggingError("CaptureForm:comboBoxVideoFrameRate_SelectedIndexChanged - " + ex.ToString());
				this.Cursor = Cursors.Default;
				MessageBox.Show("Frame rate not supported.\n\n", "Webcam Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				capture.FrameRate = old;
				InitializeVideoDevice();
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the first property page named "Video Capture Device"; nothing happens when no page
		/// has that name.
		/// </summary>
		private void xpButtonVideoSetup_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			for (; i < capture.PropertyPages.Count; i++)
			{
				DirectX.Capture.PropertyPage pPage = capture.PropertyPages[i];
				if (pPage.Name == "Video Capture Device")
				{
					pPage.Show(this);
					break;
				}
			}
		}


		/// <summary>
		/// Unlike the video handler, this returns during initialization before touching the
		/// capture. Otherwise it rebuilds Capture with the current video device and the chosen
		/// audio device, then InitializeAudioDevice refreshes the sources and the font.
		/// </summary>
		private void comboBoxAudioDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (bInitializing)
					return;
				DirectX.Capture.Filter vDevice = null;
				DirectX.Capture.Filter aDevice = null;

				if (capture != null)
				{
					vDevice = capture.VideoDevice;
					aDevice = capture.AudioDevice;
					capture.Dispose();
					capture = null;
				}

				int nIndex = comboBoxAudioDevice.SelectedIndex;
				aDevice = filters.AudioInputDevices[nIndex];

				if (vDevice != null || aDevice != null)
				{
					capture = new DirectX.Capture.Capture( vDevice, aDevice );
					capture.CaptureComplete += new System.EventHandler(this.OnCaptureComplete);
				}
				InitializeAudioDevice();
			}
			catch (Exception ex)
			{
				string msg = "Audio device not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
				LoggingError("CaptureForm:comboBoxAudioDevice_SelectedIndexChanged - " + ex.ToString());
				MessageBox.Show("Audio device not supported.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void comboBoxAudioSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (bInitializing)
				return;
			try
			{
				// The combo index maps straight onto capture.AudioSources, because the Initialize*
				// methods filled the list in that order.
				capture.AudioSource = capture.AudioSources[comboBoxAudioSource.SelectedIndex];
			}
			catch (Exception ex)
			{
				string msg = "Unable to set audio source. Please submit bug report.\n\n" + ex.Message + "\n\n" + ex.ToString();
				LoggingError("CaptureForm:comboBoxAudioSource_SelectedIndexChanged - " + ex.ToString());
				MessageBox.Show("Unable to set audio source. Please submit bug report.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Takes the first word of the entry and converts kHz to Hz: "44.1 kHz" gives 44100 and
		/// "11.025 kHz" gives 11025. Invariant-culture parsing reads the decimal point the same way
		/// under any locale. Failures are only logged.
		/// </summary>
		private void comboBoxAudioSamplingRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				string rate = comboBoxAudioSamplingRate.Text;
				string[] words = rate.Split(' ');
				int nrate = (int)(double.Parse(words[0], System.Globalization.CultureInfo.InvariantCulture) * 1000);
				capture.AudioSamplingRate = nrate;
				if(bInitializing)
					return;
				InitializeAudioDevice();
			}
			catch(Exception ex)
			{
				string msg = "Audio sampling rate not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
				LoggingError("CaptureForm:comboBoxAudioSamplingRate_SelectedIndexChanged - " + ex.ToString());
			}
		}

		/// <summary>
		/// Opens the first property page named "Audio Capture Device"; nothing happens when no page
		/// has that name.
		/// </summary>
		private void xpButtonAudioSetup_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			for (; i < capture.PropertyPages.Count; i++)
			{
				DirectX.Capture.PropertyPage pPage = capture.PropertyPages[i];
				if (pPage.Name == "Audio Capture Device")
				{
					pPage.Show(this);
					break;
				}
			}
		}

		/// <summary>
		/// On close it saves the options if flagged and stops either the clip graph, when it is
		/// running or paused, or the capture device. It then stops the timer and disposes the font,
		/// format, brushes and last snapshot.
		/// </summary>
		private void CaptureForm_Closed(object sender, System.EventArgs e)
		{
			if (bOptionChanged) {
				albumOptions.WriteToRegistry();
			}

			// The two stop paths are exclusive: when a clip graph is running or paused, the
			// capture branch is not entered.
			if ((playState == BrileTor.PhotoMedia.MediaPlayState.Paused) || (playState == BrileTor.PhotoMedia.MediaPlayState.Running))
			{
				mediaCtrl.Stop();
			}
			else if (capture != null)
			{
				// Stop is sent only while the device is capturing; Dispose follows either way.
				if (capture.Capturing)
					capture.Stop();

				capture.Dispose();
			}
			
			timerVideo.Enabled = false;
            if(m_font != null)
			{
                m_font.Dispose();
			}
            if(m_format != null)
			{
                m_format.Dispose();
			}
            if(blackBrush != null)
			{
                blackBrush.Dispose();
			}
            if(whiteBrush != null)
			{
                whiteBrush.Dispose();
			}
            if(currentPicture != null)
			{
                currentPicture.Dispose();
			}
		}



		/// <summary>
		/// Runs once per second on the UI thread and turns duration into hours, minutes and
		/// seconds.
		/// </summary>
		private void timerVideo_Tick(object sender, System.EventArgs e)
		{

			duration++;
			// Example: 3725 seconds gives h = 1, m = (3725 - 3600) / 60 = 2 and s = 3725 - 3600 -
			// 120 = 5, shown as "01 : 02 : 05".
			int h = duration / (60 * 60);
			int m = (duration - h * 60 * 60) / 60;
			int s = duration - h * 60 * 60 - m * 60;
			textBoxTime.Text = h.ToString("D2") + " : "+ m.ToString("D2")+ " : "+ s.ToString("D2"); 

            // With an interval of 5, a frame is requested whenever duration reaches a multiple of
            // 5 while bCapturing is true. duration is not reset when capture starts, so the first
            // request comes at the next such multiple.
            if (bCapturing && duration % captureInterval == 0)
			{
				StartCapture();
			}

	        // With Capture Once checked, bCapturing is cleared at the end of the tick that takes the
	        // snapshot, so no later tick calls StartCapture.
	        if (radioButtonCaptureOnce.Checked && duration % captureInterval == 0)
	        {
	            bCapturing = false;
	        }
		}

		#endregion combo_box handler		
		#region media controls
		
		/// <summary>
		/// Releases any previous graph and builds one for clipFile, returning false when the graph
		/// has neither audio nor video. Graph events are routed to this form as WM_GRAPHNOTIFY. For
		/// video, the renderer window becomes a child of panelPreview that fills its client area.
		/// Returns true only when Run gives a non-negative HRESULT, and false on any exception.
		/// </summary>
		private bool PlayClip()
		{
			try
			{
				CloseInterfaces();
				if( !GetInterfaces() )
					return false;
			
				CheckClipType();
				if(clipType == ClipType.None)
					return false;

				int hr = mediaEvt.SetNotifyWindow(Handle, WM_GRAPHNOTIFY, IntPtr.Zero);
				if ( clipType == ClipType.Both || clipType == ClipType.VideoOnly )
				{
					videoWin.put_Owner(panelPreview.Handle);

					videoWin.put_WindowStyle( WS_CHILD | WS_CLIPSIBLINGS | WS_CLIPCHILDREN );
					videoWin.SetWindowPosition( 0, 0, panelPreview.Width, panelPreview.Height);

					// videoStep is left set only when the graph can step frames; the result is
					// otherwise not used here.
					GetFrameStepInterface();
				}
			

				// run clip
				hr = mediaCtrl.Run();
				// A successful Run sets the Running state, zeroes the counter and starts the clock
				// shown in textBoxTime.
				if( hr >= 0 )
				{
					playState = MediaPlayState.Running;
					duration = 0;
					timerVideo.Enabled = true;
				}
				return (hr >= 0);
			}
			catch(Exception ex)
			{
				return false;
			}
		}


		/// <summary>
		/// Tears down the clip graph in dependent order: stop playback, unhook the event window,
		/// hide and detach the video window, drop the interface references, then release the COM
		/// object. It ends in the Init state with the timer off. An exception is caught and
		/// ignored, and any steps after the failing one are skipped.
		/// </summary>
		private void CloseInterfaces()
		{
			// Stop media playback
			//
			// Free DirectShow interfaces
			// Clear file name
			//
			try
			{
				if(mediaCtrl != null)
				{
					mediaCtrl.StopWhenReady();
					mediaCtrl = null;
				}

				playState = MediaPlayState.Stopped;
									
				if( mediaEvt != null )
				{
					// Passing a zero window stops the graph from posting further WM_GRAPHNOTIFY
					// messages to this form.
					mediaEvt.SetNotifyWindow( IntPtr.Zero, WM_GRAPHNOTIFY, IntPtr.Zero);
					mediaEvt = null ;
				}

				if( videoWin != null )
				{
					// Hiding the video window and clearing its owner first keeps it from staying
					// attached to panelPreview after release.
					videoWin.put_Visible( DsHlp.OAFALSE );
					videoWin.put_Owner( IntPtr.Zero );
					videoWin = null;
				}

				mediaSeek = null;
				mediaPos = null;
				basicVideo = null;
				videoStep = null;
				basicAudio = null;

				// Only graphBuilder is released: the other fields are casts of the same runtime
				// callable wrapper, so one ReleaseComObject call covers them.
				if( graphBuilder != null )
					Marshal.ReleaseComObject(graphBuilder);
				graphBuilder = null;

				playState = MediaPlayState.Init;
				timerVideo.Enabled = false;
			}
			catch(Exception ex)
			{
			}
		}

		/// <summary>
		/// Creates the DirectShow FilterGraph by CLSID and lets RenderFile build the decoding chain
		/// for clipFile. The first four casts throw if an interface is missing, while the video and
		/// audio ones use 'as' and may leave null. Any failure is logged and gives false.
		/// </summary>
		private bool GetInterfaces()
		{
			Type comType = null;
			object comObj = null;

			try
			{
				comType = Type.GetTypeFromCLSID(Clsid.FilterGraph);
				if (comType == null)
					throw new NotSupportedException( "DirectX (8.1 or higher) not installed?" );

				comObj = Activator.CreateInstance( comType );
				// comObj is cleared right after the cast, so the finally block does not release
				// the graph that graphBuilder now refers to.
				graphBuilder = (IGraphBuilder) comObj; comObj = null;

				// A negative HRESULT is turned into an exception, which the catch below logs.
				int hr = graphBuilder.RenderFile( clipFile, null );
				if( hr < 0 )
					Marshal.ThrowExceptionForHR( hr );

                mediaCtrl = (IMediaControl)   graphBuilder;
				mediaEvt  = (IMediaEventEx)   graphBuilder;
				mediaSeek = (IMediaSeeking)   graphBuilder;
				mediaPos  = (IMediaPosition)  graphBuilder;
				videoWin  = graphBuilder as IVideoWindow;
				basicVideo = graphBuilder as IBasicVideo2;
				basicAudio = graphBuilder as IBasicAudio;
				
				return true;
			}
			catch(Exception ex)
			{
				LoggingError("CaptureForm:xpButtonPlay_Click - " + ex.ToString());
				return false;
			}
			finally
			{
				if (comObj != null)
					Marshal.ReleaseComObject(comObj);
				comObj = null;
			}
		}
		

		private bool GetFrameStepInterface()
		{
			videoStep = graphBuilder as IVideoFrameStep;
			if (videoStep == null)
				return false;

			// Check if this decoder can step
			int hr = videoStep.CanStep(0, null);
			// CanStep(0, null) returns S_OK (0) only when a single frame step is possible; any
			// other result clears videoStep.
			if (hr != 0)
			{
				videoStep = null;
				return false;
			}

			return true;
		}

		
		private void CheckClipType()
		{
			// determine clip type / capabilities

			if ( basicAudio == null )
				clipType = ClipType.None;
			else
				clipType = ClipType.AudioOnly;
            
            // Without the video interfaces the result stays None or AudioOnly. Otherwise a
            // successful get_Visible upgrades it, so a file with sound and picture gives Both and
            // a silent video gives VideoOnly.
            if(videoWin == null || basicVideo == null)
				return;

            int mode;
			int hr = videoWin.get_Visible(out mode);
			if(hr < 0)		// method exists if it is a video file
				return;

            if (basicAudio == null)
				clipType = ClipType.VideoOnly;
            else
				clipType = ClipType.Both;
		}


		/// <summary>
		/// WM_GRAPHNOTIFY is handled here and never passed to the base class. Events are drained
		/// only while mediaEvt is set, since CloseInterfaces may have cleared it after the message
		/// was posted.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if(m.Msg == WM_GRAPHNOTIFY)
			{
				if(mediaEvt != null)
					OnGraphNotify();
				return;
			}

			// let parent handle all other messages
			base.WndProc (ref m);
		}


		private void OnGraphNotify()
		{
			// process events until no more
			int p1, p2, hr=0;
	        DsEvCode evCode;
			do
			{
				// A zero timeout makes GetEvent return a negative HRESULT once the queue is empty,
				// which ends the loop.
				hr = mediaEvt.GetEvent(out evCode, out p1, out p2, 0);
				if(hr < 0)
					return;

				hr = mediaEvt.FreeEventParams(evCode, p1, p2);
			
				// Each event's parameters are freed before it is acted on; only completion is
				// handled, and the loop continues while FreeEventParams returns S_OK.
				if(evCode == DsEvCode.Complete)
					OnClipCompleted();

			} while(hr == 0);
		}


		/// <summary>
		/// Resets the clock and timer, then seeks back to position 0. If the seek returns S_OK it
		/// stops there; otherwise it stops and reruns the graph and restarts the timer.
		/// </summary>
		private void OnClipCompleted()
		{
			textBoxTime.Text = "00 : 00 : 00";
			duration = 0;
			timerVideo.Enabled = false;
			if( mediaCtrl == null || mediaSeek == null)
				return;
		
			DsOptInt64 pos = new DsOptInt64( 0 );
			int hr = mediaSeek.SetPositions( pos , SeekingFlags.AbsolutePositioning, null , SeekingFlags.NoPositioning );
			if( hr == 0 )
				return;
		
			hr = mediaCtrl.Stop();
			if( hr < 0 )
				return;
			
			hr = mediaCtrl.Run();
			timerVideo.Enabled = true;
		}

		#endregion media controls
		#region capture

		/// <summary>Restart the video and audio devices.</summary>
		/// <remarks>
		/// </remarks>
		private void RestartDevices()
		{
			// get states of checkboxes
			bool usevideo = checkBoxVideo.Checked;
			bool useaudio = checkBoxAudio.Checked;

								
			// Both checkbox states are read before the old Capture is disposed. A new Capture is
			// then built from the selected combo entries, leaving out any device whose checkbox is
			// cleared.
			DirectX.Capture.Filter videodev  = null;
			DirectX.Capture.Filter audiodev  = null;

			// save old devices
			if ( capture != null )
			{
				// save current video and audio devices
				videodev = capture.VideoDevice;
				audiodev = capture.AudioDevice;

				// dispose of old capture object
				capture.Dispose();
				capture = null;
			}

			// get new ones
			if ( usevideo )
				videodev = filters.VideoInputDevices[ comboBoxVideoDevice.SelectedIndex ];
			else
				videodev = null;

			if ( useaudio )
				audiodev = filters.AudioInputDevices[ comboBoxAudioDevice.SelectedIndex ];
			else
				audiodev = null;
                
			// When both checkboxes are cleared, no new Capture is built and capture stays null.
			if ( videodev != null || audiodev != null )
			{
				// create new capture
				capture = new DirectX.Capture.Capture( videodev, audiodev );
	            // Each new Capture gets its own CaptureComplete subscription, because the old
	            // handler was attached to the disposed instance.
	            capture.CaptureComplete += new System.EventHandler(this.OnCaptureComplete);
            }
		}

		private void OnCaptureComplete(object sender, EventArgs e)
		{
		}
		#endregion Control Handlers
		
		/// <summary>
		/// Ignored while lists are being filled; otherwise it applies the checkbox to the video
		/// controls and rebuilds the devices.
		/// </summary>
		private void checkBoxVideo_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bInitializing)
				return;
            
			EnableVideoDevice(checkBoxVideo.Checked);
			// EnableVideoDevice(false) also disables the checkbox itself, so it is re-enabled here
			// to let the user turn video back on.
			checkBoxVideo.Enabled = true;

			// restart codecs and devices
			RestartDevices();
		}

		private void checkBoxAudio_CheckedChanged(object sender, System.EventArgs e)
		{
            if (bInitializing)
                return;
            
			EnableAudioDevice(checkBoxAudio.Checked);
            
			// restart codecs and devices
			RestartDevices();
		}


		private void CaptureForm_Load(object sender, System.EventArgs e)
		{
			// Half the preview group's width divides it between the live preview and the last
			// snapshot.
			splitterVertical.Location = new System.Drawing.Point(groupBoxPreview.Width/2, 0);

			try
			{
				// Uses the first video device and the first audio device, if any. If the video
				// list is empty this throws; the catch leaves capture null and the device controls
				// unfilled.
				capture = new DirectX.Capture.Capture(filters.VideoInputDevices[0], filters.AudioInputDevices.Count > 0 ? filters.AudioInputDevices[0] : null);
				// bInitializing is held around Initialize so that handlers raised while filling
				// lists skip their device work.
				bInitializing = true;
				Initialize();
				bInitializing = false;
				// Stop stays disabled until a capture has been started.
				xpButtonStopCapture.Enabled = false;
			}
			catch(Exception ex)
			{
			}
		}
		/// <summary>Take a picture (a frame/snapshot) from the WebCam.</summary>
		/// <remarks>
		/// </remarks>
		private void xpButtonStartCapture_Click(object sender, System.EventArgs e)
		{
			// Locks the settings and starts the device before the timer, so the first tick finds
			// it running. On failure the settings are unlocked, bCapturing is cleared and an error
			// box is shown.
			this.Cursor = Cursors.WaitCursor;

			try
			{

				xpButtonStartCapture.Enabled = false;
				xpButtonCaptureDirectory.Enabled = false;
				groupBoxVideoAudio.Enabled = false;
				panelCapture.Enabled = false;
				
				xpButtonStopCapture.Enabled = true;
				capture.Start();
				timerVideo.Enabled = true;

				bCapturing = true;
				// The snapshot counter restarts at 0; duration is left as it was.
				captureCount = 0;
				labelPercentage.Text = captureCount.ToString();
			}
			catch (Exception ex)
			{
				string msg = "Unable to start webcam capture. Please submit a bug report.\n\n" + ex.Message + "\n\n" + ex.ToString();
				LoggingError("CaptureForm:xpButtonLive_Click - " + ex.ToString());

				xpButtonStartCapture.Enabled = true;
				xpButtonCaptureDirectory.Enabled = true;
				groupBoxVideoAudio.Enabled = true;
				panelCapture.Enabled = true;

				// With bCapturing false, no later tick requests a frame.
				bCapturing = false;
				MessageBox.Show("Unable to enable/disable preview. Please submit a bug report.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Unlocks the settings and turns the timer off before stopping the device, so no further
		/// tick can request a frame.
		/// </summary>
		private void xpButtonStopCapture_Click(object sender, System.EventArgs e)
		{
			xpButtonStartCapture.Enabled = true;
			xpButtonCaptureDirectory.Enabled = true;
			groupBoxVideoAudio.Enabled = true;
			panelCapture.Enabled = true;
				
			xpButtonStopCapture.Enabled = false;
			timerVideo.Enabled = false;
			if (capture != null)
				capture.Stop();
		}

		#region Start and Test capture

		private void StartCapture()
		{
			try
			{
				// One subscription is added per request, and CaptureDone removes one each time it
				// runs. Errors are shown to the user rather than logged.
				capture.FrameEvent2 += new DirectX.Capture.Capture.HeFrame(this.CaptureDone);
				capture.GrapImg();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error in StartCapture: " + ex.Message);
			}
		}

		// Example - CaptureDone
		//
		private void CaptureDone(System.Drawing.Bitmap e)
		{
			// prevent multiple calls
			lock(this)
			{
				// Counts the frames received and shows the total in labelPercentage.
				captureCount++;
				labelPercentage.Text = captureCount.ToString();

				// Removing with a new delegate works because delegate equality compares the target
				// and the method, so this cancels the subscription made in StartCapture.
				capture.FrameEvent2 -= new DirectX.Capture.Capture.HeFrame(CaptureDone);

				// 現在の時刻
				System.DateTime dateTime = System.DateTime.Now;
				System.String str = FrameCaption;

				// The previous snapshot is disposed first. currentPicture then owns either a new
				// captioned copy or the received bitmap itself.
				if(currentPicture != null)
				{
					currentPicture.Dispose();
				}

				if(checkBoxCaptureCaption.Checked == true)
				{
					// Copy image to currentPicture
					currentPicture = new Bitmap(e.Width, e.Height, e.PixelFormat); // Example
					// The frame is drawn unscaled into a new bitmap of the same size and format. A
					// black band as tall as the measured caption is then filled at the top or
					// bottom, and the white text is drawn centred in it.
					System.Drawing.Graphics gr = Graphics.FromImage(currentPicture);
					try
					{
						if(checkBoxCaptionDateTime.Checked == true)
						{
							str = str + " On " + Utils.LongTime(dateTime);
						}
						try
						{
							// Measuring at the image width wraps a long caption onto more lines,
							// which makes the band taller; any drawing error is caught and
							// ignored, leaving whatever was drawn so far.
							SizeF size = gr.MeasureString(str, m_font, currentPicture.Size.Width, m_format); // Example

							//DrawString
							RectangleF rectangle;
							if(radioButtonCaptionTop.Checked == true)
							{
								rectangle =  new RectangleF(0,0, currentPicture.Size.Width, size.Height);
							}
							else
							{
								// Bottom placement: for a 240-pixel frame and a 14-pixel caption,
								// the band starts at y = 226.
								rectangle =  new RectangleF(0,currentPicture.Size.Height - size.Height, currentPicture.Size.Width, size.Height);
							}
							gr.DrawImageUnscaled(e,0,0,e.Width, e.Height);
							gr.FillRectangle(blackBrush, rectangle);
							gr.DrawString(str, m_font, whiteBrush, rectangle, m_format);
						}
						catch
						{
						}
					}
					finally
					{
						if (gr != null)
							gr.Dispose();
					}
					// The received bitmap is disposed once it has been copied. In the no-caption
					// branch it becomes currentPicture instead and must stay alive.
					e.Dispose();
				}
				else
				{
					currentPicture = e;
				}

				// The name is month_day_hour_minute_second.JPG with no padding and no year, for
				// example month 3, day 5 at 14:07:09 gives 3_5_14_7_9.JPG. It is appended straight
				// onto the folder text, and two snapshots in the same second get the same name.
				System.String pictureFileName = labelMotionDirectory.Text + dateTime.Month.ToString()+ "_" +dateTime.Day.ToString()+ "_" +dateTime.Hour.ToString()+ "_" + dateTime.Minute.ToString()+ "_" + dateTime.Second.ToString()+ ".JPG";

				documentManager.SaveDocument2(currentPicture, pictureFileName);

				// Invalidating the panel repaints it through panelMotionVideo_Paint, which shows
				// the new snapshot.
				panelMotionVideo.Invalidate();
			}
		}
		#endregion
		/// <summary>
		/// 
		/// </summary>
		public string TitleRoot
		{
			get { return _titleRoot; }
			set { _titleRoot = value; }
		}
		#region IProgressCallback members

		/// <summary>
		/// Set by both Begin overloads and exposed through IsThreadRunning.
		/// </summary>
		private bool _isThreadRunning = false;
		/// <summary>
		/// 
		/// </summary>
		public bool IsThreadRunning
		{
			get { return _isThreadRunning; }
			set { _isThreadRunning = value; }
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="minimum"></param>
		/// <param name="maximum"></param>
		public void Begin(int minimum, int maximum)
		{
			if (IsAborting)
			{
				// This condition happens if Abort() was called while
				// the processing task was between calls, (i.e. not
				// running when we were just waiting.)  We need to reset
				// the abort event.
				//
				abortEvent.Reset();
			}

			// Some windows functions such as SetTimer () may not be
			// safely called from the worker thread. Thus, we need
			// to have UI objects constructed and initialized qhile 
			// running in the context of the main thread. 
			//

			// Indicate that the thread is in a running state
			_isThreadRunning = true;

			// Now tell the main thread that it is OK to create the
			// Windows elements.

			// This will now wake up main thread process
			initEvent.Set();

			// Now we wait until our UI has been created...
			initEvent.WaitOne();


			// Now we use the form's function to create a thread safe
			// rendezvous for this worker thread

			// This is ProgressForm's function
			RangeInvoker d = new RangeInvoker(DoBegin);

			// Here we are actually calling the form
			object[] args = {minimum, maximum};
			// Invoke blocks the worker until DoBegin has run on the thread that owns the form's
			// window handle.
			Invoke(d, args);
		}
		/// <summary>
		/// 
		/// </summary>
		public void Begin()
		{
			if (IsAborting)
			{
				// This condition happens if Abort() was called while
				// the processing task was between calls, (i.e. not
				// running when we were just waiting.)  We need to reset
				// the abort event.
				//
				abortEvent.Reset();
			}

			// Some windows functions such as SetTimer () may not be
			// safely called from the worker thread. Thus, we need
			// to have UI objects constructed and initialized qhile 
			// running in the context of the main thread. 
			//

			// Indicate that the thread is in a running state
			_isThreadRunning = true;

			// Now tell the main thread that it is OK to create the
			// Windows elements.

			// This will now wake up main thread process
			initEvent.Set();

			// Now we wait until our UI has been created...
			initEvent.WaitOne();


			// Now we use the form's function to create a thread safe
			// rendezvous for this worker thread

			// This is ProgressForm's function
			Invoke(new MethodInvoker(DoBegin));
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="minimum"></param>
		/// <param name="maximum"></param>
		public void SetRange(int minimum, int maximum)
		{
			// In order to make this extensible, the work thread should
			// use loose synchronization through a thread safe call.
			//
			initEvent.Set();
			// initEvent is a manual-reset event that has just been set, so this wait returns at
			// once.
			initEvent.WaitOne();

			// Now tell the winform to do its thing

			// First we create a prototype similar to the form's function
			RangeInvoker d = new RangeInvoker(DoSetRange);

			// Now we call the form's Invoke method with prototype and parameters
			object[] args = {minimum, maximum};
			Invoke(d, args);
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="text"></param>
		public void SetText(string text)
		{

			// First we create a prototype similar to the form's function
			SetTextInvoker d = new SetTextInvoker(DoSetText);

			// Now we call the form's Invoke method with prototype and parameters
			object[] args = {text};
			// Each wrapper packs its arguments into an object array that matches its delegate and
			// calls Invoke, which runs the Do* method on the UI thread and waits for it to return.
			Invoke(d, args);

		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="doc"></param>
		public void ShowForm(object doc)
		{

			// First we create a prototype similar to the form's function
			ShowFormInvoker d = new ShowFormInvoker(DoShowForm);

			// Now we call the form's Invoke method with prototype and parameters
			object[] args = {doc};
			Invoke(d, args);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="doc"></param>
		public void ShowPreview(object doc)
		{

			// First we create a prototype similar to the form's function
			ShowPreviewInvoker d = new ShowPreviewInvoker(DoShowPreview);

			// Now we call the form's Invoke method with prototype and parameters
			object[] args = {doc};
			Invoke(d, args);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="val"></param>
		public void Increment(int val)
		{
			// First we create a prototype similar to the form's function
			IncrementInvoker d = new IncrementInvoker(DoIncrement);

			// Now we call the form's Invoke method with prototype and parameters
			object[] args = {val};
			Invoke(d, args);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="val"></param>
		public void StepTo(int val)
		{
			// First we create a prototype similar to the form's function
			StepToInvoker d = new StepToInvoker(DoStepTo);

			// Now we call the form's Invoke method with prototype and parameters
			object[] args = {val};
			Invoke(d, args);
		}
		/// <summary>
		/// 
		/// </summary>
		public bool IsAborting
		{
			// A zero timeout polls the event without blocking: it reads true once AbortWork has
			// set it, until Begin resets it.
			get { return abortEvent.WaitOne(0, false);  }
		}

		/// <summary>
		/// initEvent is set by Begin and SetRange; abortEvent carries the abort request. Both start
		/// unsignalled.
		/// </summary>
		private ManualResetEvent initEvent = new ManualResetEvent(false);
		private ManualResetEvent abortEvent = new ManualResetEvent(false);

		/// <summary>
		/// 
		/// </summary>
		public delegate void SetTextInvoker(string text);
		/// <summary>
		/// 
		/// </summary>
		public delegate void ShowFormInvoker(object doc);
		/// <summary>
		/// 
		/// </summary>
		public delegate void ShowPreviewInvoker(object doc);
		/// <summary>
		/// 
		/// </summary>
		public delegate void IncrementInvoker(int val);
		/// <summary>
		/// 
		/// </summary>
		public delegate void StepToInvoker(int val);

		/// <summary>
		/// 
		/// </summary>
		/// <param name="minimum"></param>
		/// <param name="maximum"></param>
		public delegate void RangeInvoker(int minimum, int maximum);

		/// <summary>
		/// 
		/// </summary>
		public void End()
		{
			// Runs DoEnd synchronously on the UI thread.
			Invoke(new MethodInvoker(DoEnd));
		}

		/// <summary>
		/// 
		/// </summary>
		public void PreviewEnd()
		{
			Invoke(new MethodInvoker(DoPreviewEnd));
		}
		#region Invoked functions

		/// <summary>
		/// 
		/// </summary>
		/// <param name="text"></param>
		protected void DoSetText(string text)
		{

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="doc"></param>
		protected void DoShowForm(object doc)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="doc"></param>
		protected void DoShowPreview(object doc)
		{

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="val"></param>
		protected void DoIncrement(int val)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="val"></param>
		protected void DoStepTo(int val)
		{
		}
		/// <summary>
		/// 
		/// </summary>
		protected void DoBegin(int minimum, int maximum)
		{
		}
		/// <summary>
		/// 
		/// </summary>
		protected void DoBegin()
		{

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="minimum"></param>
		/// <param name="maximum"></param>
		protected void DoSetRange(int minimum, int maximum)
		{

		}
		/// <summary>
		/// 
		/// </summary>
		protected void DoEnd()
		{

		}

		/// <summary>
		/// 
		/// </summary>
		protected void DoPreviewEnd()
		{
		}
		#endregion Invoked functions

		/// <summary>
		/// 
		/// </summary>
		/// <param name="count"></param>
		protected void UpdateStatusText(int count)
		{
		}
		/// <summary>
		/// 
		/// </summary>
		protected void AbortWork()
		{
			// This signals the worker thread to stop.
			//
			abortEvent.Set();
		}
		#endregion IProgressCallback members
		#region event handler (CaptureForm)

		private void xpButtonMotionDirectory_Click(object sender, System.EventArgs e)
		{
			BrowseForFolderClass browse = new BrowseForFolderClass();
			string strFolder = browse.BrowseForFolder("Select a folder");

			if(strFolder.Length > 0)
			{
				labelMotionDirectory.Text = strFolder;
			}
		}	

		/// <summary>
		/// The caption inputs follow this checkbox, and CaptureDone reads the same checkbox to
		/// decide whether to stamp the frame.
		/// </summary>
		private void checkBoxCaptureCaption_CheckedChanged(object sender, System.EventArgs e)
		{
		    EnableCaption(checkBoxCaptureCaption.Checked);
		}

		/// <summary>
		/// FrameCaption tracks the text box so that CaptureDone can read the caption from a field
		/// instead of the control.
		/// </summary>
		private void textBoxFrameCaption_TextChanged(object sender, System.EventArgs e)
		{
			FrameCaption = textBoxFrameCaption.Text;
		}

		private void checkBoxRecord_CheckedChanged(object sender, System.EventArgs e)
		{
		    EnableCapture(checkBoxRecord.Checked);
		}

        /// <summary>
        /// The decimal value is cast to int; with the control's default of no decimal places, it
        /// already holds whole seconds.
        /// </summary>
        private void numericUpDownInterval_ValueChanged(object sender, System.EventArgs e)
        {
            captureInterval = (int) numericUpDownInterval.Value;
        }

		private void xpButtonCaptureDirectory_Click(object sender, System.EventArgs e)
		{
			BrowseForFolderClass browse = new BrowseForFolderClass();
			string strFolder = browse.BrowseForFolder("Select a folder");

			if(strFolder.Length > 0)
			{
				// Adds a trailing separator when it is missing, because CaptureDone builds file
				// paths by plain concatenation with this text; an empty result leaves the folder
				// unchanged.
				labelMotionDirectory.Text = strFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? strFolder : strFolder + System.IO.Path.DirectorySeparatorChar;
			}		
		}

		#endregion event handler (CaptureForm)
        /// <summary>
        /// The Help button and F1 open the same help topic through Utils.OnHelpRequested.
        /// </summary>
        private void xpButtonHelp_Click(object sender, EventArgs e)
        {
            Utils.OnHelpRequested(this, new HelpEventArgs(MousePosition), "videowebcam.htm");
        }

        private void CaptureForm_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so F1 reaches this handler even when a child control
            // has focus.
            if (e.KeyData == Keys.F1)
                Utils.OnHelpRequested(this, new HelpEventArgs(MousePosition), "videowebcam.htm");
        }
		#region Common utility

		private void LoggingError(String msg)
		{
			Utils.LogginError(msg);
		}
		#endregion Common utility

	}
	#endregion CaptureForm
}
