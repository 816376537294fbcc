/*
 * Lets the user pick DirectShow video and audio capture devices, a frame size and an audio source,
 * preview the camera in a panel and record to an AVI file in a dated folder under the
 * application's Data\videos directory. The shared Capture object is disposed and rebuilt whenever
 * a device or checkbox changes. The bInitializing flag stops the change handlers from rebuilding
 * it while code fills the combo boxes. A one-second timer shows elapsed recording time. Playback
 * opens a separate player form, while a second path drives a DirectShow filter graph in the
 * preview panel. The IProgressCallback members marshal calls onto the UI thread through Invoke.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using DirectX.Capture;
using DShowNET;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoMedia;
using BrileTor.ExtendedInterface;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoVideo {
    /// <summary>
    /// Capture dialog that also implements IProgressCallback, so worker code can report through it;
    /// its Do* targets are empty, so those calls only wait for the UI thread.
    /// </summary>
    [CLSCompliant(true)]
    public class WebCamForm : Form, IProgressCallback {
        /// <summary>
        /// Private window message one above WM_APP; PlayClip registers it with the graph's event
        /// interface, and WndProc routes it to OnGraphNotify.
        /// </summary>
        private const int WM_GRAPHNOTIFY = 0x00008001;     // message from graph
        /// <summary>
        /// Combined in PlayClip so the renderer's window becomes a child of panelPreview and does
        /// not paint over sibling or child windows.
        /// </summary>
        private const int WS_CHILD = 0x40000000; 	// attributes for video window
        private const int WS_CLIPCHILDREN = 0x02000000;
        private const int WS_CLIPSIBLINGS = 0x04000000;

        /// <summary>
        /// Set by CheckClipType from which interfaces the rendered graph exposes; Unknown makes
        /// PlayClip give up.
        /// </summary>
        private ClipType clipType;
        /// <summary>
        /// Running or Paused means Stop and Close act on the DirectShow graph (mediaCtrl) instead
        /// of the capture object.
        /// </summary>
        private MediaPlayState playState;
        
        /// <summary>
        /// OpenFileDialog filter syntax: alternating display text and semicolon-separated patterns,
        /// joined by '|'.
        /// </summary>
        private const string clipFileFilters =        
            "Video Files (avi qt mov mpg mpeg m1v)|*.avi;*.qt;*.mov;*.mpg;*.mpeg;*.m1v" +
            "|Audio files (wav mpa mp2 mp3 au aif aiff snd)|*.wav;*.mpa;*.mp2;*.mp3;*.au;*.aif;*.aiff;*.snd" +
            "|MIDI Files (mid midi rmi)|*.mid;*.midi;*.rmi" +
            "|Image Files (jpg bmp gif tga)|*.jpg;*.bmp;*.gif;*.tga" +
            "|All Files (*.*)|*.*";
        /// <summary>
        /// Path that GetInterfaces passes to RenderFile; PlayClip needs it set before it runs.
        /// </summary>
        private string clipFile = null;
        /// <summary>
        /// When true, the Closed handler writes albumOptions back to the registry.
        /// </summary>
        private bool bOptionChanged = false;
        private PhotoAlbumOptions albumOptions;
        /// <summary>
        /// True while code, not the user, changes selections; change handlers check it and return
        /// so programmatic selection does not rebuild the capture. It starts true so events raised
        /// during construction are ignored.
        /// </summary>
        private bool bInitializing = true;
        /// <summary>
        /// Last frame size index that was applied successfully; the size handler restores the combo
        /// to it when a new size fails.
        /// </summary>
        private int nFrameSizeIndex = 0;
        private GroupBox groupBoxPreview;
        private GroupBox groupBoxBottom;
        private Splitter splitterHorizontall;
        private Panel panelPreview;
        private Panel panelPlayControls;
        private ImageList imageListIcons;
        /// <summary>
        /// All DirectShow interfaces below are casts of this one graph object, so CloseInterfaces
        /// clears them together and releases only graphBuilder.
        /// </summary>
        private IGraphBuilder	graphBuilder;     
        private IMediaControl		mediaCtrl;           
        private IMediaEventEx		mediaEvt;            
        private IMediaSeeking		mediaSeek;           
        private IMediaPosition		mediaPos;            
        private IVideoWindow		videoWin;            
        private IBasicVideo2		basicVideo;          
        private IVideoFrameStep	videoStep;
        private IBasicAudio		basicAudio;          

        /// <summary>
        /// Device enumerator; combo item order matches VideoInputDevices and AudioInputDevices
        /// order, so a combo index is used directly as a list index.
        /// </summary>
        private Filters filters = new Filters();
        private XPButton xpButtonPlay;
        private XPButton xpButtonStop;
        private XPButton xpButtonRecord;
        private Panel panel1;
        private CheckBox checkBoxVideo;
        private Label label1;
        private ComboBox comboBoxVideoDevice;
        private Label labelDevice;
        private Panel panel2;
        private Label label7;
        private XPButton xpButtonVideoSetup;
        private XPButton xpButtonAudioSetup;
        private Label labelVideoFrameSize;
        private ComboBox comboBoxVideoFrameSize;
        private Label labelVideoFrameRate;
        private ComboBox comboBoxVideoFrameRate;
        private Label labelAudioSamplingRate;
        private ComboBox comboBoxAudioSamplingRate;
        private Label labelAudioSource;
        private ComboBox comboBoxAudioSource;
        private Label labelAudioDevice;
        private ComboBox comboBoxAudioDevice;
        private CheckBox checkBoxAudio;
        private XPButton xpButtonCancel;
        private IContainer components;
        /// <summary>
        /// Current capture graph. It is disposed and replaced on every device change and may be
        /// null when no device is selected or construction failed.
        /// </summary>
        private Capture capture;
        private Size frameSize;
        /// <summary>
        /// Seconds counted by timerVideo_Tick; PlayClip and OnClipCompleted reset it to zero.
        /// </summary>
        private int duration=0;
        private string _titleRoot = "BrileTor";
        /// <summary>
        /// initEvent is set and then waited on in Begin and SetRange; abortEvent is set by
        /// AbortWork and polled by IsAborting.
        /// </summary>
        private ManualResetEvent initEvent = new ManualResetEvent(false); 
        private ManualResetEvent abortEvent = new ManualResetEvent(false);
        private bool _isThreadRunning = false;
        /// <summary>
        /// Delegate shapes matching the Do* methods, used to marshal IProgressCallback calls
        /// through Invoke.
        /// </summary>
        public delegate void SetTextInvoker(string text);
        public delegate void ShowFormInvoker(object doc);
        public delegate void ShowPreviewInvoker(object doc);
        public delegate void IncrementInvoker(int val);
        public delegate void RangeInvoker(int minimum, int maximum);
        public delegate void StepToInvoker(int val);
        private Panel panel3;
        private XPButton xpButtonBrowse;
        private Label labelFileName;
        private SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Label textBoxTime;
        private GroupBox groupBoxVideoAudio;
        private Label labelPercentage;
        private System.Windows.Forms.Timer timerVideo;
        private XPButton xpButtonHelp;

        /// <summary>
        /// Builds the default output path as StartupPath\Data\videos\day_month_year\ with no zero
        /// padding. It creates the folder if missing and names the file after the number of files
        /// already there.
        /// </summary>
        public WebCamForm(PhotoAlbumOptions opts) {
            InitializeComponent();
            // Double-buffered user painting with redraw on resize, to reduce flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor, true);

            this.albumOptions = opts;
            DateTime d = DateTime.Now;
            string appPath = System.Windows.Forms.Application.StartupPath;
            // The trailing backslash lets the file name below be appended by plain concatenation.
            string path = System.IO.Path.Combine(appPath, "Data\\videos\\" + d.Day.ToString() + "_" + d.Month.ToString() + "_" + d.Year.ToString())+"\\";
            if (!System.IO.Directory.Exists(path)) {
                System.IO.Directory.CreateDirectory( path );
            }
           
            string[] fileList = System.IO.Directory.GetFiles(path);
            string test ;
            // An empty folder gives video.AVI; with 2 files already present the name is
            // video_2.AVI.
            if (fileList.Length == 0) {
                test = "video.AVI";
            } else {
                test = "video_" + fileList.Length.ToString() + ".AVI";
            }
            this.labelFileName.Text = path + test;
            // The save dialog opens in the same dated folder and only offers AVI.
            this.saveFileDialog.InitialDirectory = path;
            this.saveFileDialog.DefaultExt = ".AVI";
            this.saveFileDialog.Filter = "AVI File (AVI)|*.AVI";

            this.textBoxTime.Text = "00 : 00 : 00";
            // No clip is playing, so Stop and Close take the capture branch; the timer stays off
            // until recording starts.
            playState = MediaPlayState.Stopped;
            timerVideo.Enabled = false;
        }

        /// <summary>
        /// Only designer components are disposed here; the capture object is disposed in the Closed
        /// handler.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer-generated layout. The frame rate and sampling rate combos and their labels are
        /// created hidden. Combo item texts are parsed by the handlers: sizes as "W x H", rates as
        /// a number before the first space.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebCamForm));
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.groupBoxBottom = new System.Windows.Forms.GroupBox();
            this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxVideoAudio = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelFileName = new System.Windows.Forms.Label();
            this.xpButtonBrowse = new BrileTor.ExtendedInterface.XPButton();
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
            this.panelPlayControls = new System.Windows.Forms.Panel();
            this.labelPercentage = new System.Windows.Forms.Label();
            this.textBoxTime = new System.Windows.Forms.Label();
            this.xpButtonRecord = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonStop = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonPlay = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
            this.splitterHorizontall = new System.Windows.Forms.Splitter();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.timerVideo = new System.Windows.Forms.Timer(this.components);
            this.groupBoxPreview.SuspendLayout();
            this.groupBoxBottom.SuspendLayout();
            this.groupBoxVideoAudio.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelPlayControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxPreview.Controls.Add(this.panelPreview);
            this.groupBoxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPreview.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(952, 410);
            this.groupBoxPreview.TabIndex = 0;
            this.groupBoxPreview.TabStop = false;
            // 
            // panelPreview
            // 
            this.panelPreview.BackColor = System.Drawing.Color.Black;
            this.panelPreview.DockPadding.Left = 200;
            this.panelPreview.DockPadding.Right = 200;
            this.panelPreview.Location = new System.Drawing.Point(200, 16);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(522, 391);
            this.panelPreview.TabIndex = 0;
            // 
            // groupBoxBottom
            // 
            this.groupBoxBottom.Controls.Add(this.xpButtonHelp);
            this.groupBoxBottom.Controls.Add(this.groupBoxVideoAudio);
            this.groupBoxBottom.Controls.Add(this.panelPlayControls);
            this.groupBoxBottom.Controls.Add(this.xpButtonCancel);
            this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxBottom.Location = new System.Drawing.Point(0, 418);
            this.groupBoxBottom.Name = "groupBoxBottom";
            this.groupBoxBottom.Size = new System.Drawing.Size(952, 280);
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
            this.xpButtonHelp.Location = new System.Drawing.Point(712, 240);
            this.xpButtonHelp.Name = "xpButtonHelp";
            this.xpButtonHelp.Pressed = false;
            this.xpButtonHelp.TabIndex = 11;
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
            // groupBoxVideoAudio
            // 
            this.groupBoxVideoAudio.Controls.Add(this.panel3);
            this.groupBoxVideoAudio.Controls.Add(this.panel1);
            this.groupBoxVideoAudio.Controls.Add(this.panel2);
            this.groupBoxVideoAudio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxVideoAudio.Location = new System.Drawing.Point(8, 48);
            this.groupBoxVideoAudio.Name = "groupBoxVideoAudio";
            this.groupBoxVideoAudio.Size = new System.Drawing.Size(936, 176);
            this.groupBoxVideoAudio.TabIndex = 7;
            this.groupBoxVideoAudio.TabStop = false;
            this.groupBoxVideoAudio.Text = "Video, Audio";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.labelFileName);
            this.panel3.Controls.Add(this.xpButtonBrowse);
            this.panel3.Location = new System.Drawing.Point(8, 24);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(912, 40);
            this.panel3.TabIndex = 5;
            // 
            // labelFileName
            // 
            this.labelFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelFileName.Location = new System.Drawing.Point(8, 8);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(688, 24);
            this.labelFileName.TabIndex = 2;
            // 
            // xpButtonBrowse
            // 
            this.xpButtonBrowse.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonBrowse.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonBrowse.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonBrowse.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonBrowse.ImageIndex = 11;
            this.xpButtonBrowse.ImageList = this.imageListIcons;
            this.xpButtonBrowse.Location = new System.Drawing.Point(808, 8);
            this.xpButtonBrowse.Name = "xpButtonBrowse";
            this.xpButtonBrowse.Pressed = false;
            this.xpButtonBrowse.Size = new System.Drawing.Size(80, 23);
            this.xpButtonBrowse.TabIndex = 1;
            this.xpButtonBrowse.Text = "Browse";
            this.xpButtonBrowse.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonBrowse.Click += new System.EventHandler(this.xpButtonBrowse_Click);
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
            this.panel1.Location = new System.Drawing.Point(8, 72);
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
            this.panel2.Location = new System.Drawing.Point(464, 72);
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
            this.comboBoxAudioDevice.Size = new System.Drawing.Size(176, 21);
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
            // panelPlayControls
            // 
            this.panelPlayControls.Controls.Add(this.labelPercentage);
            this.panelPlayControls.Controls.Add(this.textBoxTime);
            this.panelPlayControls.Controls.Add(this.xpButtonRecord);
            this.panelPlayControls.Controls.Add(this.xpButtonStop);
            this.panelPlayControls.Controls.Add(this.xpButtonPlay);
            this.panelPlayControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPlayControls.Location = new System.Drawing.Point(3, 16);
            this.panelPlayControls.Name = "panelPlayControls";
            this.panelPlayControls.Size = new System.Drawing.Size(946, 24);
            this.panelPlayControls.TabIndex = 0;
            // 
            // labelPercentage
            // 
            this.labelPercentage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPercentage.Location = new System.Drawing.Point(416, 2);
            this.labelPercentage.Name = "labelPercentage";
            this.labelPercentage.Size = new System.Drawing.Size(64, 20);
            this.labelPercentage.TabIndex = 9;
            this.labelPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxTime
            // 
            this.textBoxTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxTime.Location = new System.Drawing.Point(272, 2);
            this.textBoxTime.Name = "textBoxTime";
            this.textBoxTime.Size = new System.Drawing.Size(128, 20);
            this.textBoxTime.TabIndex = 5;
            this.textBoxTime.Text = "label2";
            this.textBoxTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xpButtonRecord
            // 
            this.xpButtonRecord.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRecord.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRecord.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRecord.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonRecord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRecord.ImageIndex = 2;
            this.xpButtonRecord.ImageList = this.imageListIcons;
            this.xpButtonRecord.Location = new System.Drawing.Point(576, 0);
            this.xpButtonRecord.Name = "xpButtonRecord";
            this.xpButtonRecord.Pressed = false;
            this.xpButtonRecord.TabIndex = 3;
            this.xpButtonRecord.Text = "Record";
            this.xpButtonRecord.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonRecord.Click += new System.EventHandler(this.xpButtonRecord_Click);
            // 
            // xpButtonStop
            // 
            this.xpButtonStop.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonStop.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonStop.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonStop.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonStop.ImageIndex = 1;
            this.xpButtonStop.ImageList = this.imageListIcons;
            this.xpButtonStop.Location = new System.Drawing.Point(768, 0);
            this.xpButtonStop.Name = "xpButtonStop";
            this.xpButtonStop.Pressed = false;
            this.xpButtonStop.TabIndex = 2;
            this.xpButtonStop.Text = "Stop";
            this.xpButtonStop.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonStop.Click += new System.EventHandler(this.xpButtonStop_Click);
            // 
            // xpButtonPlay
            // 
            this.xpButtonPlay.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonPlay.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonPlay.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonPlay.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonPlay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonPlay.ImageIndex = 0;
            this.xpButtonPlay.ImageList = this.imageListIcons;
            this.xpButtonPlay.Location = new System.Drawing.Point(672, 1);
            this.xpButtonPlay.Name = "xpButtonPlay";
            this.xpButtonPlay.Pressed = false;
            this.xpButtonPlay.TabIndex = 1;
            this.xpButtonPlay.Text = "Play";
            this.xpButtonPlay.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonPlay.Click += new System.EventHandler(this.xpButtonPlay_Click);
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
            this.xpButtonCancel.Location = new System.Drawing.Point(840, 240);
            this.xpButtonCancel.Name = "xpButtonCancel";
            this.xpButtonCancel.Pressed = false;
            this.xpButtonCancel.TabIndex = 4;
            this.xpButtonCancel.Text = "&Close";
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            // 
            // splitterHorizontall
            // 
            this.splitterHorizontall.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterHorizontall.Location = new System.Drawing.Point(0, 410);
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
            // WebCamForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(952, 698);
            this.Controls.Add(this.groupBoxPreview);
            this.Controls.Add(this.splitterHorizontall);
            this.Controls.Add(this.groupBoxBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebCamForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Web Camera";
            this.Load += new System.EventHandler(this.WebCamForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.WebCamForm_KeyUp);
            this.Closed += new System.EventHandler(this.WebCamForm_Closed);
            this.groupBoxPreview.ResumeLayout(false);
            this.groupBoxBottom.ResumeLayout(false);
            this.groupBoxVideoAudio.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelPlayControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// The path recording writes to and playback reads, as set by the constructor or Browse.
        /// </summary>
        public string FileName {
            get {
                return this.labelFileName.Text;
            }
        }

        /// <summary>
        /// The checkbox itself stays enabled whenever any video device exists, whatever bEnable is,
        /// so the user can turn video back on.
        /// </summary>
        private void EnableVideoDevice(bool bEnable) {
            this.checkBoxVideo.Enabled = (filters.VideoInputDevices.Count > 0);
            // Setting Checked raises CheckedChanged, which rebuilds the capture unless
            // bInitializing is set.
            this.checkBoxVideo.Checked = bEnable;
            this.comboBoxVideoDevice.Enabled = bEnable;
            this.comboBoxVideoFrameRate.Enabled = bEnable;
            this.comboBoxVideoFrameSize.Enabled = bEnable;
            this.xpButtonVideoSetup.Enabled = bEnable;
        }
        /// <summary>
        /// Same as the video version, for audio devices and the audio source combo.
        /// </summary>
        private void EnableAudioDevice(bool bEnable) {
            this.checkBoxAudio.Enabled = (filters.AudioInputDevices.Count > 0);
            this.checkBoxAudio.Checked = bEnable;
            this.comboBoxAudioDevice.Enabled = bEnable;
            this.comboBoxAudioSamplingRate.Enabled = bEnable;
            this.comboBoxAudioSource.Enabled = bEnable;
            this.xpButtonAudioSetup.Enabled = bEnable;
        }

        /// <summary>
        /// Fills the device, source and frame size controls from the enumerated devices and the
        /// current capture. Load calls it with bInitializing true and capture already created, and
        /// capture must be non-null by the compressor lines below.
        /// </summary>
        private void Initialize() {
            Filter f;
            int numVideoDevices = 0, numAudioDevices = 0;

            if (capture != null) {
                Filter df = capture.VideoDevice;
            }

            this.comboBoxVideoDevice.Items.Clear();
            if (filters.VideoInputDevices.Count > 0) {
                for (int i = 0; i < filters.VideoInputDevices.Count; i++) {
                    f = (Filter) filters.VideoInputDevices[i];
                    this.comboBoxVideoDevice.Items.Add(f.Name);
                }
                // Selecting index 0 raises the video device handler, which rebuilds capture with
                // the first video device and the previous audio device before it sees
                // bInitializing and returns.
                this.comboBoxVideoDevice.SelectedIndex = 0;
            }
            EnableVideoDevice(filters.VideoInputDevices.Count > 0);

            if (capture != null) {
                Filter af = capture.AudioDevice;
            }

            this.comboBoxAudioDevice.Items.Clear();
            if (filters.AudioInputDevices.Count > 0) {
                for (int i = 0; i < filters.AudioInputDevices.Count; i++) {
                    f = (Filter)filters.AudioInputDevices[i];
                    string strFName = f.Name.ToUpper();
                    // Any device whose upper-cased name contains MODEM moves the default
                    // selection. A modem at index 2 selects index 1. A modem at index 0 selects
                    // index 1 when there are other devices, and index 0 when it is the only one.
                    if (strFName.IndexOf("MODEM") > 0 || strFName.StartsWith("MODEM")) {
                        if (i == 0)
                            numAudioDevices = filters.AudioInputDevices.Count > 1 ? 1 : 0;
                        else
                            numAudioDevices = i - 1;
                    }
                    this.comboBoxAudioDevice.Items.Add(f.Name);
                }
                // While initializing, the audio device handler returns at once, so the capture is
                // rebuilt here when the selection differs from the device it was created with.
                this.comboBoxAudioDevice.SelectedIndex = numAudioDevices;
                // Index 0 needs no rebuild, because Load already created the capture with the
                // first audio device.
                if (capture != null && numAudioDevices != 0) {
                    Filter vidDevice = capture.VideoDevice;
                    capture.Dispose();
                    capture = new Capture(vidDevice, (Filter)filters.AudioInputDevices[numAudioDevices]);
                    capture.CaptureComplete += new EventHandler(OnCaptureComplete);
                }
            }
            EnableAudioDevice(filters.AudioInputDevices.Count > 0);
            
            capture.AudioCompressor = null;
            capture.VideoCompressor = null;

            // Reused here as the index of the capture's current audio source within AudioSources.
            numVideoDevices = 0;
            
            // Any failure while reading the sources leaves the source combo disabled.
            try {
                Source s0, s1;
                int j = 0;
                s0 = capture.AudioSource;
                this.comboBoxAudioSource.Items.Clear();
                if (capture.AudioSources.Count > 0) {
                    for (int i = 0; i < capture.AudioSources.Count; i++) {
                        s1 = (Source)capture.AudioSources[i];
                        this.comboBoxAudioSource.Items.Add(s1.Name);
                        // Reference comparison; if no entry matches, the selection stays at index
                        // 0.
                        if (s0 == s1)
                            numVideoDevices = j;
                        j++;
                    }
                    this.comboBoxAudioSource.SelectedIndex = numVideoDevices;
                }
                this.comboBoxAudioSource.Enabled = capture.AudioSources.Count > 0;
            } catch {
                this.comboBoxAudioSource.Enabled = false;
            }

            try {
                frameSize = capture.FrameSize;
                // 160x120, 320x240 and 640x480 map to combo indexes 0 to 2, so 640x480 selects
                // index 2. A size not listed keeps the previous nFrameSizeIndex, which starts at
                // 0.
                if (frameSize == new Size(160,120))
                    nFrameSizeIndex = 0; 			
                else if (frameSize == new Size(320,240))
                    nFrameSizeIndex = 1; 			
                else if (frameSize == new Size(640,480))
                    nFrameSizeIndex = 2; 			
                else if (frameSize == new Size(1024,960))
                    nFrameSizeIndex = 3; 			

                this.comboBoxVideoFrameSize.Enabled = true;
                // The selection raises the frame size handler, which returns at once because
                // bInitializing is set.
                this.comboBoxVideoFrameSize.SelectedIndex = nFrameSizeIndex;
            } catch {
                this.comboBoxVideoFrameSize.Enabled = false;
            }
              
            // The preview window is assigned last, after compressors and sizes are settled.
            if (capture != null) {
                // Input
                capture.AudioCompressor = null;
                capture.VideoCompressor = null;
                capture.PreviewWindow = this.panelPreview;
            }
        }
        /// <summary>
        /// Resyncs the frame size combo and reattaches the preview after the capture has changed.
        /// It sets bInitializing itself, so selecting the combo does not re-enter the size handler.
        /// An unlisted size selects index 0; 1280x960 selects index 3.
        /// </summary>
        private void InitializeVideoDevice() {
            bInitializing = true;
            if (capture != null) {
                Filter df = capture.VideoDevice;
            }
            try {
                frameSize = capture.FrameSize;
                int selectIndex = 0;
                if (frameSize == new Size(160, 120))
                    selectIndex = 0;
                else if (frameSize == new Size(320, 240))
                    selectIndex = 1;
                else if (frameSize == new Size(640, 480))
                    selectIndex = 2;
                else if (frameSize == new Size(1280, 960))
                    selectIndex = 3;
                this.comboBoxVideoFrameSize.SelectedIndex = selectIndex;
            } catch {
                this.comboBoxVideoFrameSize.Enabled = false;
            }
            if (capture != null) {
                // Input
                capture.VideoCompressor = null;
                capture.PreviewWindow = this.panelPreview;
            }
            // Cleared here even when called from Load, where Initialize then also clears it.
            bInitializing = false;
        }
        /// <summary>
        /// Audio counterpart of InitializeVideoDevice. numAudioDevices counts sources, and
        /// numVideoDevices first holds the matched source index and is then reused as the frame
        /// size index.
        /// </summary>
        private void InitializeAudioDevice() {
            bInitializing = true;
            if (capture != null) {
                Filter af = capture.AudioDevice;
            }

            int numAudioDevices = 0, numVideoDevices = 0;
            try {
                Source s0, s1;
                s0 = capture.AudioSource;
                this.comboBoxAudioSource.Items.Clear();
                for (int i = 0; i < capture.AudioSources.Count; i++) {
                    s1 = (Source)capture.AudioSources[i];
                    this.comboBoxAudioSource.Items.Add(s1.Name);
                    if (s0 == s1)
                        numVideoDevices = numAudioDevices;
                    numAudioDevices++;
                }
                this.comboBoxAudioSource.Enabled = capture.AudioSources.Count > 0;
                // A source that matches none of the entries selects index 0.
                this.comboBoxAudioSource.SelectedIndex = numVideoDevices;
            } catch {
                this.comboBoxAudioSource.Enabled = false;
            }

            try {
                frameSize = capture.FrameSize;
                // Frame size is resynced here too, because rebuilding the capture for an audio
                // change also rebuilds the video side.
                numVideoDevices = 0;
                if (frameSize == new Size(160, 120))
                    numVideoDevices = 0;
                else if (frameSize == new Size(320, 240))
                    numVideoDevices = 1;
                else if (frameSize == new Size(640, 480))
                    numVideoDevices = 2;
                else if (frameSize == new Size(1280, 960))
                    numVideoDevices = 3;
                this.comboBoxVideoFrameSize.SelectedIndex = numVideoDevices;
            } catch {
                this.comboBoxVideoFrameSize.Enabled = false;
            }

            if (capture != null) {
                // Input
                capture.AudioCompressor = null;
                capture.PreviewWindow = this.panelPreview;
            }
            bInitializing = false;
        }
        /// <summary>
        /// Disposes the current capture, keeping its audio device, and creates a new one with the
        /// selected video device. If construction throws after the dispose, capture stays null and
        /// the error is reported. During initialization it returns before resyncing the controls.
        /// </summary>
        private void comboBoxVideoDevice_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                Filter vidDevice = null;
                Filter audDevice = null;
                if (capture != null) {
                    // Keep previous devices
                    vidDevice = capture.VideoDevice;
                    audDevice = capture.AudioDevice;
                    capture.Dispose();
                    capture = null;
                }

                int nSelectedVideo = this.comboBoxVideoDevice.SelectedIndex;

                // The combo index is used directly as the list index because Initialize filled the
                // combo in list order.
                vidDevice = (Filter)filters.VideoInputDevices[nSelectedVideo];
                if ((vidDevice != null) || (audDevice != null)) {
                    capture = new Capture(vidDevice, audDevice);
                    capture.CaptureComplete += new EventHandler(OnCaptureComplete);
                }
                if (bInitializing) {
                    return;
                }

                InitializeVideoDevice();
            } catch (Exception exc) {
                LoggingError("WebCamForm:comboBoxVideoDevice_SelectedIndexChanged - " + exc.ToString());
                // Reset before the message box so the dialog is not shown with the wait cursor;
                // finally resets it again.
                Cursor = Cursors.Default;
                MessageBox.Show("Video device not supported.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Stops any running capture and detaches the preview before changing the size, then lets
        /// InitializeVideoDevice reattach it. The index is remembered only after the size is
        /// applied.
        /// </summary>
        private void comboBoxVideoFrameSize_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (bInitializing) {
                return;
            }
            if (capture == null)
                return;
            try {
                Cursor = Cursors.WaitCursor;
                if (!capture.Stopped) {
                    capture.Stop();
                }
                capture.PreviewWindow = null;

                // Update capture device
                frameSize = capture.FrameSize;

                // "640 x 480" splits into "640 " and " 480"; Int32.Parse accepts the surrounding
                // spaces, giving 640x480.
                string[] strWidthHeight = (this.comboBoxVideoFrameSize.Text).Split('x');
                Size newFrameSize = new Size(Int32.Parse(strWidthHeight[0]), Int32.Parse(strWidthHeight[1]));
                capture.FrameSize = newFrameSize;
                InitializeVideoDevice();
                nFrameSizeIndex = this.comboBoxVideoFrameSize.SelectedIndex;
            } catch (Exception exc) {
                LoggingError("WebCamForm:comboBoxVideoFrameSize_SelectedIndexChanged - " + exc.ToString());
                MessageBox.Show("Frame size not supported.\n\n", "Webcam Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Reselecting the old index raises this handler again, which reapplies the
                // previous size.
                this.comboBoxVideoFrameSize.SelectedIndex = nFrameSizeIndex;
            } finally {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Applies the first token of the selected text, parsed with the invariant culture so
        /// "29.997" reads the same under any locale. The rate is set even while initializing, and
        /// only the control resync is skipped.
        /// </summary>
        private void comboBoxVideoFrameRate_SelectedIndexChanged(object sender, System.EventArgs e) {
            Cursor = Cursors.WaitCursor;
            double oldFR = capture.FrameRate;
            try {
                string[] strFrameRate = (this.comboBoxVideoFrameRate.Text).Split(' ');
                // For "25 fps (PAL)" the token is "25", and the value assigned is 25 / 1000 =
                // 0.025.
                capture.FrameRate = (double.Parse(strFrameRate[0], System.Globalization.CultureInfo.InvariantCulture)) / 1000.0;
                if (bInitializing) {
                    return;
                }

                InitializeVideoDevice();
            } catch (Exception exc) {
                LoggingError("WebCamForm:comboBoxVideoFrameRate_SelectedIndexChanged - " + exc.ToString());
                Cursor = Cursors.Default;
                MessageBox.Show("Frame rate not supported.\n\n", "Webcam Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // restore the original frame rate
                capture.FrameRate = oldFR;
                InitializeVideoDevice();
            } finally {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Shows the first property page named "Video Capture Device", owned by this form; nothing
        /// happens when none matches.
        /// </summary>
        private void xpButtonVideoSetup_Click(object sender, System.EventArgs e) {
        	for (int i = 0; i < capture.PropertyPages.Count; i++) {
                PropertyPage pp = (PropertyPage)capture.PropertyPages[i];
                if (pp.Name == "Video Capture Device") {
                    pp.Show(this);
                    break;
                }
            }
        }
        /// <summary>
        /// Unlike the video handler, this returns before rebuilding while initializing; Initialize
        /// rebuilds the capture itself for a non-default audio device. The current video device is
        /// kept.
        /// </summary>
        private void comboBoxAudioDevice_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                if (bInitializing) {
                    return;
                }

                Filter vidDevice = null;
                Filter audDevice = null;
                if (capture != null) {
                    // Keep previous devices
                    vidDevice = capture.VideoDevice;
                    audDevice = capture.AudioDevice;
                    capture.Dispose();
                    capture = null;
                }

                int nSelectedAudio = this.comboBoxAudioDevice.SelectedIndex;

                audDevice = (Filter)filters.AudioInputDevices[nSelectedAudio];
                if ((vidDevice != null) || (audDevice != null)) {
                    capture = new Capture(vidDevice, audDevice);
                    capture.CaptureComplete += new EventHandler(OnCaptureComplete);
                }
                    
                InitializeAudioDevice();
            } catch (Exception exc) {
                LoggingError("WebCamForm:comboBoxAudioDevice_SelectedIndexChanged - " + exc.ToString());
                MessageBox.Show("Audio device not supported.\n\n", "Webcam Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void comboBoxAudioSource_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (bInitializing) {
                return;
            }
            try {
                // The combo index maps straight to AudioSources because InitializeAudioDevice
                // filled the combo in that order.
                capture.AudioSource = (Source)capture.AudioSources[this.comboBoxAudioSource.SelectedIndex];
            } catch (Exception exc) {
                LoggingError("WebCamForm:comboBoxAudioSource_SelectedIndexChanged - " + exc.ToString());
                MessageBox.Show("Unable to set audio source. Please submit bug report.\n\n",
                    "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Converts the kHz text to Hz and applies it; failures are only logged.
        /// </summary>
        private void comboBoxAudioSamplingRate_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                string[] strSamplingRate = (this.comboBoxAudioSamplingRate.Text).Split(' ');
                // "44.1 kHz" gives 44.1 * 1000 = 44100, and "8 kHz" gives 8000; the cast truncates
                // any fraction.
                int SamplingRate = (int)((double.Parse(strSamplingRate[0], System.Globalization.CultureInfo.InvariantCulture)) * 1000.0);
                capture.AudioSamplingRate = SamplingRate;
                if (bInitializing) {
                    return;
                }

                InitializeAudioDevice();
            } catch (Exception exc) {
                LoggingError("WebCamForm:comboBoxAudioSamplingRate_SelectedIndexChanged - " + exc.ToString());
            }
        }
        private void xpButtonAudioSetup_Click(object sender, System.EventArgs e) {
        	for (int i = 0; i < capture.PropertyPages.Count; i++) {
                PropertyPage pp = (PropertyPage)capture.PropertyPages[i];
                if (pp.Name == "Audio Capture Device") {
                    pp.Show(this);
                    break;
                }
            }
        }

        /// <summary>
        /// Starts recording to the path in labelFileName. A capture that is already cued keeps its
        /// file name, so the name checks run only otherwise. Device controls are locked until Stop
        /// re-enables them.
        /// </summary>
        private void xpButtonRecord_Click(object sender, System.EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                if (capture == null) 
                    throw new ApplicationException("Please select a video and/or audio device.");
                if (!capture.Cued) {
                    if (this.labelFileName.Text == "") {
                        MessageBox.Show("Please select a file name that you want to record video to.", "Webcam Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Declining the overwrite prompt returns without starting anything.
                    if (System.IO.File.Exists(this.labelFileName.Text)) {
                        DialogResult dr = MessageBox.Show("The file already existed, do you want to overwrite it?", "Webcam Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (dr != DialogResult.OK)
                            return;
                    }

                    capture.Filename = this.labelFileName.Text;
                }
                capture.Start();
                timerVideo.Enabled = true;
               
                this.xpButtonPlay.Enabled = false;
                this.xpButtonRecord.Enabled= false;
                this.xpButtonStop.Enabled = true;
                EnableControls(false);
            } catch (Exception exc) {
                LoggingError("WebCamForm:xpButtonRecord_Click - " + exc.ToString());
                MessageBox.Show("Unable to record video. Please submit a bug report.\n\n", "Webcam Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Reattaches the preview after a failed start so the panel keeps showing the
                // camera.
                if (capture != null)
                    capture.PreviewWindow = this.panelPreview;
            } finally {
                // This finally runs on every path, including the early returns for an empty name
                // or a declined overwrite.
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Stops whichever is active: a playing DirectShow clip, or else the capture. Then it
        /// resets the time display and buttons. EnableControls(true) is in finally, so the controls
        /// unlock even when stopping throws.
        /// </summary>
        private void xpButtonStop_Click(object sender, System.EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;

                // stop the clip and readjust the controls
                if (playState == MediaPlayState.Running || playState == MediaPlayState.Paused) {
                    this.mediaCtrl.Stop();
                    playState = MediaPlayState.Stopped;
                } else {
                    // With no capture the exception is only logged; the finally block still
                    // unlocks the controls.
                    if (capture == null) 
                        throw new ApplicationException("Please select a video and/or audio device.");
                    capture.Stop();
                }
                this.textBoxTime.Text = "00 : 00 : 00";
                timerVideo.Enabled = false;

                this.xpButtonPlay.Enabled = true;
                this.xpButtonRecord.Enabled = true;
                this.xpButtonStop.Enabled = false;
            } catch (Exception exc) {
                LoggingError("WebCamForm:xpButtonStop_Click - " + exc.ToString());
            } finally {
                EnableControls(true);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Cancelling the dialog leaves the current file name unchanged.
        /// </summary>
        private void xpButtonBrowse_Click(object sender, System.EventArgs e) {
            DialogResult ok = this.saveFileDialog.ShowDialog();
            if (ok == DialogResult.OK) {
                this.labelFileName.Text = this.saveFileDialog.FileName;
            }  
        }

        /// <summary>
        /// Saves changed album options, then releases media resources when the form closes.
        /// </summary>
        private void WebCamForm_Closed(object sender, System.EventArgs e) {
        	if (bOptionChanged)	
        		albumOptions.WriteToRegistry ();
       
            // A playing clip is stopped and the method returns at once, so the capture branch runs
            // only when no clip is playing.
            if (playState == MediaPlayState.Running || playState == MediaPlayState.Paused) {
                this.mediaCtrl.Stop();
                return;
            }

            if (capture != null) {
                // A capture still recording is stopped before it is disposed.
                if (capture.Capturing)
                    capture.Stop();
                capture.Dispose();
            }
        }

        /// <summary>
        /// Plays the file in labelFileName in a modal player form; errors from building or showing
        /// it are logged and reported.
        /// </summary>
        private void xpButtonPlay_Click(object sender, System.EventArgs e) {
           
            try {
                WindowsMediaPlayerForm playVideoForm = new WindowsMediaPlayerForm(this.labelFileName.Text);
                playVideoForm.ShowDialog();
            } catch (Exception exc) {
                LoggingError("WebCamForm:xpButtonPlay_Click - " + exc.ToString());
                MessageBox.Show("Unable to play the video clip. Please submit a bug report.\n\n",
                    "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs every 1000 ms while recording or playing. For duration 3725: hours = 1, minutes =
        /// (3725 - 3600) / 60 = 2, seconds = 5, shown as "01 : 02 : 05".
        /// </summary>
        private void timerVideo_Tick(object sender, System.EventArgs e) {
            duration+=1;
            int nHours, nMins, nSecs;
            nHours = duration / (60 * 60);
            nMins = (duration - nHours * 60 * 60) / 60;
            nSecs = (duration - nHours * 60 * 60 - nMins * 60);
            this.textBoxTime.Text = nHours.ToString("D2") + " : " + nMins.ToString("D2") + " : " + nSecs.ToString("D2");
        }
        /// <summary>
        /// Releases any previous graph, builds one for clipFile, classifies it and sends graph
        /// events to this window. For clips with video it puts the renderer inside panelPreview,
        /// then runs the graph. Returns true only when Run succeeds, and returns false on any
        /// exception.
        /// </summary>
        private bool PlayClip() {
            try {
                CloseInterfaces();
                if (!GetInterfaces()) {
                    return false;
                }
                CheckClipType();
                if (clipType == ClipType.Unknown)
                    return false;
                int hr = this.mediaEvt.SetNotifyWindow(this.Handle, WM_GRAPHNOTIFY, IntPtr.Zero); //Handle

                if (clipType == ClipType.Audio ||      // video with audio
                    clipType == ClipType.Video) {      // video only
                    // The renderer window is parented to the panel and sized to fill it from its
                    // top-left corner.
                    videoWin.put_Owner(panelPreview.Handle);
                    videoWin.put_WindowStyle(WS_CHILD | WS_CLIPSIBLINGS | WS_CLIPCHILDREN);
                    videoWin.SetWindowPosition(0, 0, panelPreview.Width, panelPreview.Height);

                    GetFrameStepInterface();
                }
                hr = this.mediaCtrl.Run();
                // Only a successful run sets Running, zeroes the counter and starts the timer.
                if (hr >= 0) {
                    playState = MediaPlayState.Running;
                    duration = 0;
                    timerVideo.Enabled = true; //start the timer
                }
                return (hr >= 0);
            } catch (Exception) {
                return false;
            }
        }
        /// <summary>
        /// Tears down in a fixed order: stop the graph, stop event delivery, hide and unparent the
        /// video window, then release the graph. This keeps the renderer from leaving a window in
        /// the panel. Exceptions are swallowed, so it can be called when nothing is open.
        /// </summary>
        private void CloseInterfaces () {
            try {
                if (this.mediaCtrl != null) {
                    this.mediaCtrl.StopWhenReady();
                    this.mediaCtrl = null;
                }
                this.playState = MediaPlayState.Stopped; 
                if (this.mediaEvt != null) {
                    this.mediaEvt.SetNotifyWindow(IntPtr.Zero, WM_GRAPHNOTIFY, IntPtr.Zero);
                    this.mediaEvt = null;
                }
                if (this.videoWin != null) {
                    this.videoWin.put_Visible(0);
                    this.videoWin.put_Owner(IntPtr.Zero);
                    this.videoWin = null;
                }
                this.mediaSeek = null;
                this.mediaPos = null;
                this.basicVideo = null;
                this.videoStep = null;
                this.basicAudio = null;

                // Only graphBuilder is released, since the other interfaces are casts of the same
                // object.
                if (graphBuilder != null)
                    Marshal.ReleaseComObject(graphBuilder); 
                graphBuilder = null;
                // Final state is None, which overrides the Stopped set above.
                playState = MediaPlayState.None;    // show no player on first view
                timerVideo.Enabled = false;         // stop duration timer
            } catch (Exception ) {
            }
        }

        /// <summary>
        /// Creates a filter graph from its CLSID, renders clipFile into it and casts out the
        /// interfaces. Hard casts are used for control, events and seeking, so a missing one throws
        /// and returns false. Video and audio interfaces use 'as' and may be null.
        /// </summary>
        private bool GetInterfaces() {
            System.Type comtype = null;
            object comobj = null;
            try {
                comtype = System.Type.GetTypeFromCLSID(Clsid.FilterGraph);
                if (comtype == null)
                    throw new NotSupportedException("DirectX (8.1 or higher) not installed?");
                comobj = Activator.CreateInstance(comtype);
                graphBuilder = (IGraphBuilder) comobj; 
                // Nulling comobj after the hand-off keeps finally from releasing the graph now
                // owned by graphBuilder; it only releases an object that was created but not
                // assigned.
                comobj = null;

                int hr = this.graphBuilder.RenderFile(clipFile, null);
                // A negative HRESULT from RenderFile becomes an exception and is logged by the
                // catch.
                if (hr < 0)
                    Marshal.ThrowExceptionForHR(hr);

                mediaCtrl = (IMediaControl) graphBuilder;
                mediaEvt = (IMediaEventEx) graphBuilder;
                mediaSeek = (IMediaSeeking) graphBuilder;
                mediaPos = (IMediaPosition) graphBuilder;

                // Query for video interfaces, which may not be relevant for audio files
                videoWin = graphBuilder as IVideoWindow;
                basicVideo = graphBuilder as IBasicVideo2;

                // Query for audio interfaces, which may not be relevant for video-only files
                basicAudio = graphBuilder as IBasicAudio;

                return true;
            } catch (Exception exc) {
                LoggingError("WebCamForm:GetInterfaces - " + exc.ToString());
                return false;
            } finally {
                if (comobj != null)
                    Marshal.ReleaseComObject(comobj); 
                comobj = null;
            }
        }
        /// <summary>
        /// Keeps videoStep only when the decoder reports S_OK (0) for stepping a frame; S_FALSE or
        /// an error clears it and returns false.
        /// </summary>
        private bool GetFrameStepInterface() {
            videoStep = graphBuilder as IVideoFrameStep; // Query frame step interface
            if (videoStep == null)
                return false; // OK - could just be an audio file

            int hr = videoStep.CanStep(0, null); // Check if this decoder can step
            if (hr != 0) {
                videoStep = null;
                return false; 
            }
            return true;
        }

        /// <summary>
        /// Classifies the clip: no audio interface and no usable video gives Unknown, and audio
        /// without usable video gives Other. A video window whose visibility can be read gives
        /// Audio (video with sound) when an audio interface exists, or Video when it does not.
        /// </summary>
        private void CheckClipType() {
            if (basicAudio == null) {
                clipType = ClipType.Unknown;   // Assume nothing is playable
            } else {
                clipType = ClipType.Other;     // We can play the clip
            }

            if ((videoWin == null) || (basicVideo == null)) {
                return;      // Not playing video, so fall back on audio-only
            }

            int nVisible;
            int hr = videoWin.get_Visible(out nVisible);

            if (hr < 0)
                return;                  // Can't hide video window, so fall back on audio-only

            if (basicAudio == null) {
                clipType = ClipType.Video;   // No audio interface, so video-only
            } else {
                clipType = ClipType.Audio;   // Has audio interface, so video+audio
            }
        }

        /// <summary>
        /// The graph message is consumed here and never reaches the base handler, even when no
        /// graph is open.
        /// </summary>
        protected override void WndProc(ref Message m) { 
            if (m.Msg == WM_GRAPHNOTIFY) {
                if (mediaEvt != null)
                    OnGraphNotify();
                return;
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Drains every queued graph event without waiting; GetEvent fails once the queue is empty,
        /// which ends the loop. Each event's parameters are freed, and the loop goes on while that
        /// returns S_OK.
        /// </summary>
        private void OnGraphNotify() {
            int p1, p2, hr = 0;
            DsEvCode evCode;
            do  {
                hr = mediaEvt.GetEvent(out evCode, out p1, out p2, 0);
                if (hr < 0)
                    return;

                hr = mediaEvt.FreeEventParams(evCode, p1, p2);
                if (evCode == DsEvCode.Complete) {
                    OnClipCompleted();
                }
            } while (hr == 0);
        }
        /// <summary>
        /// Resets the time display and tries to rewind the graph to its start. When SetPositions
        /// returns 0 it returns with the timer off. Otherwise it stops and reruns the graph and
        /// restarts the timer.
        /// </summary>
        private void OnClipCompleted() {
            this.textBoxTime.Text = "00 : 00 : 00";
            duration = 0;
            timerVideo.Enabled = false;

            if ((mediaCtrl == null) || (mediaSeek == null))
                return;
            DsOptInt64 dsStart = new DsOptInt64(0);
            int hr = mediaSeek.SetPositions(dsStart, SeekingFlags.AbsolutePositioning, null, SeekingFlags.NoPositioning);
            if (hr == 0)
                return;
            hr = mediaCtrl.Stop();
            if (hr < 0)
                return;

            hr = mediaCtrl.Run();
            timerVideo.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the capture from the two checkboxes and the current combo selections. An
        /// unchecked kind is passed as null, and with both unchecked capture stays null, so Record
        /// reports that a device must be selected.
        /// </summary>
        private void RestartDevices() {
            bool bVideo = this.checkBoxVideo.Checked;
            bool bAudio = this.checkBoxAudio.Checked;

            Filter vidDevice = null;
            Filter audDevice = null;
            if (capture != null) {
                // Keep previous devices
                vidDevice = capture.VideoDevice;
                audDevice = capture.AudioDevice;
                capture.Dispose();
                capture = null;
            }

            if (bVideo) {
                vidDevice = (Filter)filters.VideoInputDevices[this.comboBoxVideoDevice.SelectedIndex];
            }
            else {
                vidDevice = null;
            }
            if (bAudio) {
                audDevice = (Filter)filters.AudioInputDevices[this.comboBoxAudioDevice.SelectedIndex];
            }
            else {
                audDevice = null;
            }
           
            if ((vidDevice != null) || (audDevice != null)) {
                capture = new Capture(vidDevice, audDevice);
                capture.CaptureComplete += new EventHandler(OnCaptureComplete);
            }
        }
        /// <summary>
        /// Subscribed on every new capture; its body is empty.
        /// </summary>
        private void OnCaptureComplete(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// EnableVideoDevice sets Checked to the value it already has, which raises no second
        /// CheckedChanged, so the capture is rebuilt once.
        /// </summary>
        private void checkBoxVideo_CheckedChanged(object sender, System.EventArgs e) {
            if (bInitializing)
                return;
            EnableVideoDevice(this.checkBoxVideo.Checked);
            RestartDevices();
        }
        private void checkBoxAudio_CheckedChanged(object sender, System.EventArgs e) {
            if (bInitializing)
                return;
            EnableAudioDevice(this.checkBoxAudio.Checked);
            RestartDevices();
        }

        #region IProgressCallback Members

        public string TitleRoot {
            get { return _titleRoot;}
            set { _titleRoot = value;}
        }
        public bool IsThreadRunning {
            get { return _isThreadRunning; }
            set { _isThreadRunning = value; }
        }
        /// <summary>
        /// Clears any pending abort and marks the worker as running. Waiting on initEvent right
        /// after setting it returns at once. Invoke then blocks the caller until DoBegin has run on
        /// the UI thread.
        /// </summary>
        public void Begin(int minimum, int maximum) {
            if (IsAborting) 
                abortEvent.Reset ();
            _isThreadRunning = true;
            initEvent.Set ();    // Unblock next
            initEvent.WaitOne ();

            RangeInvoker showInvoker = new RangeInvoker(DoBegin);
            this.Invoke(showInvoker, new object[] { minimum, maximum });
        }
        /// <summary>
        /// Parameterless version of Begin; same abort reset, running flag and blocking Invoke.
        /// </summary>
        public void Begin() {
            if (IsAborting) 
                abortEvent.Reset ();
            _isThreadRunning = true;
            initEvent.Set ();    // Unblock next
            initEvent.WaitOne ();

            MethodInvoker showInvoker = new MethodInvoker (DoBegin);
            this.Invoke(showInvoker);
        }
        /// <summary>
        /// Marshals the new range to the UI thread, blocking the caller until DoSetRange has run.
        /// </summary>
        public void SetRange(int minimum, int maximum) {
            initEvent.Set ();    // Unblock next
            initEvent.WaitOne ();

            RangeInvoker setRange = new RangeInvoker (DoSetRange);
            this.Invoke(setRange, new object[] { minimum, maximum});
        }
        /// <summary>
        /// Like the other callbacks below, blocks the calling thread until the matching Do* method
        /// has run on the UI thread.
        /// </summary>
        public void SetText(string text) {
            SetTextInvoker setText = new SetTextInvoker (DoSetText);
            this.Invoke (setText, new object[] { text } );
        }
        public void ShowForm(object doc) {
            ShowFormInvoker showForm = new ShowFormInvoker (DoShowForm);
            this.Invoke (showForm, new object[] { doc } );
        }
        public void ShowPreview(object doc) {
            ShowPreviewInvoker showPreview = new ShowPreviewInvoker (DoShowPreview);
            this.Invoke (showPreview, new object[] { doc } );
        }
        public void Increment(int val) {
            IncrementInvoker increment = new IncrementInvoker (DoIncrement);
            this.Invoke (increment, new object[] { val } );
        }
        public void StepTo(int val) {
            StepToInvoker stepTo = new StepToInvoker(DoStepTo);
            this.Invoke(stepTo, new object[] { val });
        }
        /// <summary>
        /// Polls with a zero timeout. It stays true after AbortWork until the next Begin resets the
        /// event.
        /// </summary>
        public bool IsAborting { 
            get { return abortEvent.WaitOne (0, false); }
        }		
        /// <summary>
        /// Invoke blocks the worker until DoEnd has run on the UI thread.
        /// </summary>
        public void End() {
            base.Invoke(new MethodInvoker (DoEnd));
        }
        public void PreviewEnd() {
            base.Invoke(new MethodInvoker(DoPreviewEnd));
        }

        #endregion
        #region Implementation

        /// <summary>
        /// Invoke targets for the callbacks; their bodies are empty, so the callbacks only
        /// synchronize with the UI thread.
        /// </summary>
        protected void DoSetText(string text) {
        }
        protected void DoShowForm(object doc) {
        }
        protected void DoShowPreview(object doc) {
        }
        protected void DoIncrement(int val) {
        }
        protected void DoStepTo(int val) {
        }
        protected void DoBegin(int minimum, int maximum) {
        }
        protected void DoBegin() {
        }
        protected void DoSetRange(int minimum, int maximum) {
        }
        protected void DoEnd() {
        }
        protected void DoPreviewEnd() {
        }
        protected void UpdateStatusText(int count) {
        }
        /// <summary>
        /// Sets the event that IsAborting polls; a worker sees it on its next check.
        /// </summary>
        protected void AbortWork() {
            abortEvent.Set ();
        }
        #endregion
        /// <summary>
        /// Locks or unlocks the device and file controls around recording. The hidden frame rate
        /// and sampling rate combos are not touched.
        /// </summary>
        private void EnableControls(bool b) {
            this.checkBoxAudio.Enabled = b; 
            this.checkBoxVideo.Enabled = b;
            this.comboBoxVideoFrameSize.Enabled = b;
            this.comboBoxVideoDevice.Enabled = b;
            this.comboBoxAudioSource.Enabled = b;
            this.comboBoxAudioDevice.Enabled = b;
            this.labelFileName.Enabled = b;
            this.xpButtonBrowse.Enabled = b;
            this.xpButtonVideoSetup.Enabled = b;
            this.xpButtonAudioSetup.Enabled = b;
        }
        /// <summary>
        /// Opens the webcam help topic at the mouse position; F1 in the KeyUp handler opens the
        /// same topic.
        /// </summary>
        private void xpButtonHelp_Click(object sender, EventArgs e) {
            Utils.OnHelpRequested(this, new HelpEventArgs(Control.MousePosition), "videowebcam.htm");

        }

        private void WebCamForm_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.F1) {
                Utils.OnHelpRequested(this, new HelpEventArgs(Control.MousePosition), "videowebcam.htm");
            }     
        }

        /// <summary>
        /// Passes the message to the shared utility logger.
        /// </summary>
        private void LoggingError(string msg) {
            Utils.LogginError(msg);
        }
        private void WebCamForm_Load(object sender, EventArgs e) {
            try {
                // The first video and audio devices are opened; an empty list gives a null device.
                // On failure the error is logged and reported, and Initialize does not run.
                capture = new Capture(filters.VideoInputDevices.Count > 0 ? filters.VideoInputDevices[0] : null,
                    filters.AudioInputDevices.Count > 0 ? filters.AudioInputDevices[0] : null);
                // Set around Initialize so that filling the combos does not rebuild the capture
                // through the handlers. If Initialize throws, the flag stays true and the change
                // handlers remain inert.
                bInitializing = true;
                Initialize();
                bInitializing = false;
                // Nothing is recording yet, so only Record and Play are usable.
                this.xpButtonStop.Enabled = false;
            } catch (Exception exc) {
                LoggingError("WebCamForm:WebCamForm_Load - " + exc.ToString());
                MessageBox.Show("Unable to open the capture devices.\n\n", "Webcam Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
