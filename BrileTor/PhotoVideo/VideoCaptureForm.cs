/*
 * Lets the user pick video and audio capture devices and their settings, watch a live preview,
 * record to a chosen file and then play that file back in the same preview panel. Capture runs
 * through a DirectX.Capture.Capture object that is disposed and rebuilt whenever a device changes.
 * Playback builds a separate DirectShow filter graph from the path held in labelFileName.
 * Initialize fills the combo boxes at load, and InitializeVideoDevice or InitializeAudioDevice
 * refresh them after a change; bInitializing makes the handlers that check it ignore these
 * programmatic selections. A one-second timer shows elapsed time, and graph events arriving as
 * WM_GRAPHNOTIFY rewind a clip when it ends.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DShowNET;

using BrileTor.PhotoMedia;
using BrileTor.PhotoBrowser;
using BrileTor.ExtendedInterface;

namespace BrileTor.PhotoVideo
{
    /// <summary>
    /// The OK and Cancel buttons carry DialogResult values, so they close the form when it is shown
    /// as a dialog; the caller then reads the recording path through FileName.
    /// </summary>
    [CLSCompliant(true)]
    public class VideoCaptureForm : System.Windows.Forms.Form
    {
        #region Constants
        /// <summary>
        /// Application-range window message (WM_APP + 1) that the playback graph posts to this
        /// form's handle whenever it queues events; WndProc sends it to OnGraphNotify.
        /// </summary>
        private const int WM_GRAPHNOTIFY = 0x8001;

        /// <summary>
        /// Window style bits passed to put_WindowStyle so the playback video window becomes a child
        /// of panelPreview that clips its children and siblings.
        /// </summary>
        private const int WS_CHILD = 0x40000000;
        private const int WS_CLIPCHILDREN = 0x02000000;
        private const int WS_CLIPSIBLINGS = 0x04000000;

        private const string clipFileFilters =
                "Video Files (avi qt mov mpg mpeg m1v)|*.avi;*.qt;*.mov;*.mpg;*.mpeg;*.m1v" +
                "|Audio files (wav mpa mp2 mp3 au aif aiff snd)|*.wav;*.mpa;*.mp2;*.mp3;*.au;*.aif;*.aiff;*.snd" +
                "|MIDI Files (mid midi rmi)|*.mid;*.midi;*.rmi" +
                "|Image Files (jpg bmp gif tga)|*.jpg;*.bmp;*.gif;*.tga" +
                "|All Files (*.*)|*.*";
        #endregion

        #region Data members
        /// <summary>
        /// Path given to RenderFile; xpButtonPlay_Click copies it from labelFileName before each
        /// playback.
        /// </summary>
        private string clipFile;
        /// <summary>
        /// Set by CheckClipType from the interfaces the playback graph answers to; None makes
        /// PlayClip return false before running anything.
        /// </summary>
        private BrileTor.PhotoMedia.ClipType clipType;
        /// <summary>
        /// Becomes Running only after Run succeeds in PlayClip; xpButtonStop_Click reads it to
        /// choose between stopping the playback graph and stopping the capture.
        /// </summary>
        private BrileTor.PhotoMedia.MediaPlayState playState;

        /// <summary>
        /// The playback graph; every other DirectShow field below is a cast of this same COM
        /// object, which is why CloseInterfaces nulls them and releases only this one.
        /// </summary>
        private IGraphBuilder graphBuilder;
        private IMediaControl mediaCtrl;
        private IMediaEventEx mediaEvt;
        private IMediaSeeking mediaSeek;
        private IMediaPosition mediaPos;
        private IVideoWindow videoWin;
        private IBasicVideo2 basicVideo;
        private IVideoFrameStep videoStep;
        private IBasicAudio basicAudio;

        private System.Windows.Forms.GroupBox groupBoxPreview;
        private System.Windows.Forms.GroupBox groupBoxBottom;
        private System.Windows.Forms.Splitter splitterHorizontall;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.Panel panelPlayControls;
        private System.Windows.Forms.ImageList imageListIcons;
        private XPButton xpButtonLive;
        private XPButton xpButtonPlay;
        private XPButton xpButtonStop;
        private XPButton xpButtonRecord;
        private Panel panel1;
        private CheckBox checkBoxVideo;
        private Label label1;
        private ComboBox comboBoxVideoDevice;
        private Label labelDevice;
        private Label labelCompressor;
        private ComboBox comboBoxVideoCompressor;
        private Panel panel2;
        private Label label7;
        private XPButton xpButtonVideoSetup;
        private XPButton xpButtonAudioSetup;
        private Label labelVideoFrameSize;
        private ComboBox comboBoxVideoFrameSize;
        private Label labelVideoFrameRate;
        private ComboBox comboBoxVideoFrameRate;
        private Label labelAudioCompressor;
        private ComboBox comboBoxAudioCompressor;
        private Label labelAudioSamplingRate;
        private ComboBox comboBoxAudioSamplingRate;
        private Label labelAudioSource;
        private ComboBox comboBoxAudioSource;
        private Label labelAudioDevice;
        private ComboBox comboBoxAudioDevice;
        private CheckBox checkBoxAudio;
        private XPButton xpButtonOk;
        private XPButton xpButtonCancel;
        private System.ComponentModel.IContainer components;
        private PhotoAlbumOptions albumOptions;
        #endregion

        #region capture data members
        /// <summary>
        /// While true, the device, frame size, frame rate and check box handlers return at once, so
        /// that filling and selecting combo items in code does not rebuild the capture or change
        /// its settings.
        /// </summary>
        private bool bInitializing = false;
        /// <summary>
        /// The live capture object; it stays null when no device could be opened, and it is
        /// replaced, not modified, when a device is switched.
        /// </summary>
        private DirectX.Capture.Capture capture = null;

        private System.Windows.Forms.Panel panel3;
        private XPButton xpButtonBrowse;
        private Label labelFileName;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private Label textBoxTime;
        private System.Windows.Forms.Timer timerVideo;

        /// <summary>
        /// Device and compressor lists built once in the constructor; every device and compressor
        /// combo is filled in this order, so a combo index maps straight back into these
        /// collections.
        /// </summary>
        private DirectX.Capture.Filters filters;
        /// <summary>
        /// Last frame size read from the capture; the frame size handler restores it when the newly
        /// chosen size is refused.
        /// </summary>
        private System.Drawing.Size frameSize;
        /// <summary>
        /// Seconds counted by timerVideo since recording or playback started; reset to 0 on each
        /// start and on clip completion.
        /// </summary>
        private int duration = 0;
        #endregion

        /// <summary>
        /// The filter lists must exist before the Load event, which opens the first video device
        /// from them.
        /// </summary>
        public VideoCaptureForm()
        {
            InitializeComponent();
            filters = new DirectX.Capture.Filters();
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing){
                if (components != null){
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the preview group fills the top, a splitter sits above the bottom
        /// group, which holds the play controls, the file chooser, the video and audio panels, and
        /// OK and Cancel. The frame size, frame rate and sampling rate items are text that the
        /// selection handlers parse back into numbers, so they must keep the forms "W x H", "rate
        /// fps ..." and "rate kHz".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VideoCaptureForm));
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.groupBoxBottom = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelFileName = new System.Windows.Forms.Label();
            this.xpButtonBrowse = new BrileTor.ExtendedInterface.XPButton();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.xpButtonAudioSetup = new BrileTor.ExtendedInterface.XPButton();
            this.labelAudioCompressor = new System.Windows.Forms.Label();
            this.comboBoxAudioCompressor = new System.Windows.Forms.ComboBox();
            this.labelAudioSamplingRate = new System.Windows.Forms.Label();
            this.comboBoxAudioSamplingRate = new System.Windows.Forms.ComboBox();
            this.labelAudioSource = new System.Windows.Forms.Label();
            this.comboBoxAudioSource = new System.Windows.Forms.ComboBox();
            this.labelAudioDevice = new System.Windows.Forms.Label();
            this.comboBoxAudioDevice = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxAudio = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.xpButtonVideoSetup = new BrileTor.ExtendedInterface.XPButton();
            this.labelCompressor = new System.Windows.Forms.Label();
            this.comboBoxVideoCompressor = new System.Windows.Forms.ComboBox();
            this.labelVideoFrameRate = new System.Windows.Forms.Label();
            this.comboBoxVideoFrameRate = new System.Windows.Forms.ComboBox();
            this.labelVideoFrameSize = new System.Windows.Forms.Label();
            this.comboBoxVideoFrameSize = new System.Windows.Forms.ComboBox();
            this.labelDevice = new System.Windows.Forms.Label();
            this.comboBoxVideoDevice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxVideo = new System.Windows.Forms.CheckBox();
            this.panelPlayControls = new System.Windows.Forms.Panel();
            this.textBoxTime = new System.Windows.Forms.Label();
            this.xpButtonRecord = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonStop = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonPlay = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonLive = new BrileTor.ExtendedInterface.XPButton();
            this.splitterHorizontall = new System.Windows.Forms.Splitter();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.timerVideo = new System.Windows.Forms.Timer(this.components);
            this.groupBoxPreview.SuspendLayout();
            this.groupBoxBottom.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelPlayControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxPreview.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panelPreview});
            this.groupBoxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(584, 358);
            this.groupBoxPreview.TabIndex = 0;
            this.groupBoxPreview.TabStop = false;
            // 
            // panelPreview
            // 
            this.panelPreview.BackColor = System.Drawing.Color.Black;
            this.panelPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreview.Location = new System.Drawing.Point(3, 16);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(578, 339);
            this.panelPreview.TabIndex = 0;
            // 
            // groupBoxBottom
            // 
            this.groupBoxBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel3,
            this.xpButtonCancel,
            this.xpButtonOk,
            this.panel2,
            this.panel1,
            this.panelPlayControls});
            this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxBottom.Location = new System.Drawing.Point(0, 366);
            this.groupBoxBottom.Name = "groupBoxBottom";
            this.groupBoxBottom.Size = new System.Drawing.Size(584, 320);
            this.groupBoxBottom.TabIndex = 1;
            this.groupBoxBottom.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelFileName,
            this.xpButtonBrowse});
            this.panel3.Location = new System.Drawing.Point(0, 48);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(592, 56);
            this.panel3.TabIndex = 5;
            // 
            // labelFileName
            // 
            this.labelFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelFileName.Location = new System.Drawing.Point(8, 8);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(480, 40);
            this.labelFileName.TabIndex = 2;
            // 
            // xpButtonBrowse
            // 
            this.xpButtonBrowse.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonBrowse.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonBrowse.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonBrowse.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonBrowse.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonBrowse.Image")));
            this.xpButtonBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonBrowse.ImageIndex = 5;
            this.xpButtonBrowse.ImageList = this.imageListIcons;
            this.xpButtonBrowse.Location = new System.Drawing.Point(496, 24);
            this.xpButtonBrowse.Name = "xpButtonBrowse";
            this.xpButtonBrowse.Pressed = false;
            this.xpButtonBrowse.Size = new System.Drawing.Size(80, 23);
            this.xpButtonBrowse.TabIndex = 1;
            this.xpButtonBrowse.Text = "Browse";
            this.xpButtonBrowse.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonBrowse.Click += new System.EventHandler(this.xpButtonBrowse_Click);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // xpButtonCancel
            // 
            this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xpButtonCancel.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonCancel.Image")));
            this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonCancel.ImageIndex = 4;
            this.xpButtonCancel.ImageList = this.imageListIcons;
            this.xpButtonCancel.Location = new System.Drawing.Point(448, 288);
            this.xpButtonCancel.Name = "xpButtonCancel";
            this.xpButtonCancel.Pressed = false;
            this.xpButtonCancel.TabIndex = 4;
            this.xpButtonCancel.Text = "Cancel";
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            // 
            // xpButtonOk
            // 
            this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.xpButtonOk.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonOk.Image")));
            this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonOk.ImageIndex = 3;
            this.xpButtonOk.ImageList = this.imageListIcons;
            this.xpButtonOk.Location = new System.Drawing.Point(328, 288);
            this.xpButtonOk.Name = "xpButtonOk";
            this.xpButtonOk.Pressed = false;
            this.xpButtonOk.TabIndex = 3;
            this.xpButtonOk.Text = "Ok";
            this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            // 
            // panel2
            // 
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.xpButtonAudioSetup,
            this.labelAudioCompressor,
            this.comboBoxAudioCompressor,
            this.labelAudioSamplingRate,
            this.comboBoxAudioSamplingRate,
            this.labelAudioSource,
            this.comboBoxAudioSource,
            this.labelAudioDevice,
            this.comboBoxAudioDevice,
            this.label7,
            this.checkBoxAudio});
            this.panel2.Location = new System.Drawing.Point(0, 192);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(576, 88);
            this.panel2.TabIndex = 2;
            // 
            // xpButtonAudioSetup
            // 
            this.xpButtonAudioSetup.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAudioSetup.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAudioSetup.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAudioSetup.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonAudioSetup.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonAudioSetup.Image")));
            this.xpButtonAudioSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAudioSetup.ImageIndex = 6;
            this.xpButtonAudioSetup.ImageList = this.imageListIcons;
            this.xpButtonAudioSetup.Location = new System.Drawing.Point(176, 56);
            this.xpButtonAudioSetup.Name = "xpButtonAudioSetup";
            this.xpButtonAudioSetup.Pressed = false;
            this.xpButtonAudioSetup.Size = new System.Drawing.Size(64, 23);
            this.xpButtonAudioSetup.TabIndex = 11;
            this.xpButtonAudioSetup.Text = "Setting";
            this.xpButtonAudioSetup.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonAudioSetup.Click += new System.EventHandler(this.xpButtonAudioSetup_Click);
            // 
            // labelAudioCompressor
            // 
            this.labelAudioCompressor.Location = new System.Drawing.Point(440, 32);
            this.labelAudioCompressor.Name = "labelAudioCompressor";
            this.labelAudioCompressor.Size = new System.Drawing.Size(80, 16);
            this.labelAudioCompressor.TabIndex = 9;
            this.labelAudioCompressor.Text = "Compressor";
            this.labelAudioCompressor.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // comboBoxAudioCompressor
            // 
            this.comboBoxAudioCompressor.Location = new System.Drawing.Point(440, 56);
            this.comboBoxAudioCompressor.Name = "comboBoxAudioCompressor";
            this.comboBoxAudioCompressor.Size = new System.Drawing.Size(128, 21);
            this.comboBoxAudioCompressor.TabIndex = 8;
            this.comboBoxAudioCompressor.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioCompressor_SelectedIndexChanged);
            // 
            // labelAudioSamplingRate
            // 
            this.labelAudioSamplingRate.Location = new System.Drawing.Point(344, 32);
            this.labelAudioSamplingRate.Name = "labelAudioSamplingRate";
            this.labelAudioSamplingRate.Size = new System.Drawing.Size(80, 16);
            this.labelAudioSamplingRate.TabIndex = 7;
            this.labelAudioSamplingRate.Text = "Sampling Rate";
            this.labelAudioSamplingRate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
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
            this.comboBoxAudioSamplingRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioSamplingRate_SelectedIndexChanged);
            // 
            // labelAudioSource
            // 
            this.labelAudioSource.Location = new System.Drawing.Point(248, 32);
            this.labelAudioSource.Name = "labelAudioSource";
            this.labelAudioSource.Size = new System.Drawing.Size(72, 16);
            this.labelAudioSource.TabIndex = 5;
            this.labelAudioSource.Text = "Audio Source";
            this.labelAudioSource.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // comboBoxAudioSource
            // 
            this.comboBoxAudioSource.Location = new System.Drawing.Point(248, 56);
            this.comboBoxAudioSource.Name = "comboBoxAudioSource";
            this.comboBoxAudioSource.Size = new System.Drawing.Size(80, 21);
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
            this.comboBoxAudioDevice.Size = new System.Drawing.Size(160, 21);
            this.comboBoxAudioDevice.TabIndex = 2;
            this.comboBoxAudioDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioDevice_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(72, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(488, 3);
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
            // panel1
            // 
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.xpButtonVideoSetup,
            this.labelCompressor,
            this.comboBoxVideoCompressor,
            this.labelVideoFrameRate,
            this.comboBoxVideoFrameRate,
            this.labelVideoFrameSize,
            this.comboBoxVideoFrameSize,
            this.labelDevice,
            this.comboBoxVideoDevice,
            this.label1,
            this.checkBoxVideo});
            this.panel1.Location = new System.Drawing.Point(0, 104);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(576, 88);
            this.panel1.TabIndex = 1;
            // 
            // xpButtonVideoSetup
            // 
            this.xpButtonVideoSetup.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonVideoSetup.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonVideoSetup.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonVideoSetup.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonVideoSetup.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonVideoSetup.Image")));
            this.xpButtonVideoSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonVideoSetup.ImageIndex = 7;
            this.xpButtonVideoSetup.ImageList = this.imageListIcons;
            this.xpButtonVideoSetup.Location = new System.Drawing.Point(176, 56);
            this.xpButtonVideoSetup.Name = "xpButtonVideoSetup";
            this.xpButtonVideoSetup.Pressed = false;
            this.xpButtonVideoSetup.Size = new System.Drawing.Size(64, 23);
            this.xpButtonVideoSetup.TabIndex = 10;
            this.xpButtonVideoSetup.Text = "Setting";
            this.xpButtonVideoSetup.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonVideoSetup.Click += new System.EventHandler(this.xpButtonVideoSetup_Click);
            // 
            // labelCompressor
            // 
            this.labelCompressor.Location = new System.Drawing.Point(440, 32);
            this.labelCompressor.Name = "labelCompressor";
            this.labelCompressor.Size = new System.Drawing.Size(80, 16);
            this.labelCompressor.TabIndex = 9;
            this.labelCompressor.Text = "Compressor";
            this.labelCompressor.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // comboBoxVideoCompressor
            // 
            this.comboBoxVideoCompressor.Location = new System.Drawing.Point(440, 56);
            this.comboBoxVideoCompressor.Name = "comboBoxVideoCompressor";
            this.comboBoxVideoCompressor.Size = new System.Drawing.Size(128, 21);
            this.comboBoxVideoCompressor.TabIndex = 8;
            this.comboBoxVideoCompressor.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoCompressor_SelectedIndexChanged);
            // 
            // labelVideoFrameRate
            // 
            this.labelVideoFrameRate.Location = new System.Drawing.Point(344, 32);
            this.labelVideoFrameRate.Name = "labelVideoFrameRate";
            this.labelVideoFrameRate.Size = new System.Drawing.Size(64, 16);
            this.labelVideoFrameRate.TabIndex = 7;
            this.labelVideoFrameRate.Text = "Frame Rate";
            this.labelVideoFrameRate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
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
            this.comboBoxVideoFrameRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoFrameRate_SelectedIndexChanged);
            // 
            // labelVideoFrameSize
            // 
            this.labelVideoFrameSize.Location = new System.Drawing.Point(248, 32);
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
            this.comboBoxVideoFrameSize.Location = new System.Drawing.Point(248, 56);
            this.comboBoxVideoFrameSize.Name = "comboBoxVideoFrameSize";
            this.comboBoxVideoFrameSize.Size = new System.Drawing.Size(80, 21);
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
            this.comboBoxVideoDevice.Size = new System.Drawing.Size(160, 21);
            this.comboBoxVideoDevice.TabIndex = 2;
            this.comboBoxVideoDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoDevice_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(72, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(488, 3);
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
            // panelPlayControls
            // 
            this.panelPlayControls.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.textBoxTime,
            this.xpButtonRecord,
            this.xpButtonStop,
            this.xpButtonPlay,
            this.xpButtonLive});
            this.panelPlayControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPlayControls.Location = new System.Drawing.Point(3, 16);
            this.panelPlayControls.Name = "panelPlayControls";
            this.panelPlayControls.Size = new System.Drawing.Size(578, 24);
            this.panelPlayControls.TabIndex = 0;
            // 
            // textBoxTime
            // 
            this.textBoxTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxTime.Location = new System.Drawing.Point(432, 0);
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
            this.xpButtonRecord.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonRecord.Image")));
            this.xpButtonRecord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRecord.ImageIndex = 2;
            this.xpButtonRecord.ImageList = this.imageListIcons;
            this.xpButtonRecord.Location = new System.Drawing.Point(136, 0);
            this.xpButtonRecord.Name = "xpButtonRecord";
            this.xpButtonRecord.Pressed = false;
            this.xpButtonRecord.TabIndex = 3;
            this.xpButtonRecord.Text = "Record";
            this.xpButtonRecord.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonRecord.Click += new System.EventHandler(this.xpButtonRecord_Click);
            // 
            // xpButtonStop
            // 
            this.xpButtonStop.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonStop.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonStop.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonStop.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonStop.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonStop.Image")));
            this.xpButtonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonStop.ImageIndex = 1;
            this.xpButtonStop.ImageList = this.imageListIcons;
            this.xpButtonStop.Location = new System.Drawing.Point(328, 0);
            this.xpButtonStop.Name = "xpButtonStop";
            this.xpButtonStop.Pressed = false;
            this.xpButtonStop.TabIndex = 2;
            this.xpButtonStop.Text = "Stop";
            this.xpButtonStop.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonStop.Click += new System.EventHandler(this.xpButtonStop_Click);
            // 
            // xpButtonPlay
            // 
            this.xpButtonPlay.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonPlay.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonPlay.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonPlay.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonPlay.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonPlay.Image")));
            this.xpButtonPlay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonPlay.ImageIndex = 0;
            this.xpButtonPlay.ImageList = this.imageListIcons;
            this.xpButtonPlay.Location = new System.Drawing.Point(232, 1);
            this.xpButtonPlay.Name = "xpButtonPlay";
            this.xpButtonPlay.Pressed = false;
            this.xpButtonPlay.TabIndex = 1;
            this.xpButtonPlay.Text = "Play";
            this.xpButtonPlay.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonPlay.Click += new System.EventHandler(this.xpButtonPlay_Click);
            // 
            // xpButtonLive
            // 
            this.xpButtonLive.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonLive.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonLive.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonLive.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonLive.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonLive.Image")));
            this.xpButtonLive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonLive.ImageIndex = 7;
            this.xpButtonLive.ImageList = this.imageListIcons;
            this.xpButtonLive.Location = new System.Drawing.Point(32, 0);
            this.xpButtonLive.Name = "xpButtonLive";
            this.xpButtonLive.Pressed = false;
            this.xpButtonLive.TabIndex = 0;
            this.xpButtonLive.Text = "Live";
            this.xpButtonLive.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonLive.Click += new System.EventHandler(this.xpButtonLive_Click);
            // 
            // splitterHorizontall
            // 
            this.splitterHorizontall.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterHorizontall.Location = new System.Drawing.Point(0, 358);
            this.splitterHorizontall.Name = "splitterHorizontall";
            this.splitterHorizontall.Size = new System.Drawing.Size(584, 8);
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
            // VideoCaptureForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(584, 686);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBoxPreview,
            this.splitterHorizontall,
            this.groupBoxBottom});
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VideoCaptureForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Video Capture";
            this.Load += new System.EventHandler(this.VideoCaptureForm_Load);
            this.Closed += new System.EventHandler(this.VideoCaptureForm_Closed);
            this.groupBoxPreview.ResumeLayout(false);
            this.groupBoxBottom.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelPlayControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The path chosen with Browse; it stays empty if the user never confirmed the save dialog.
        /// </summary>
        public string FileName
        {
            get { return labelFileName.Text; }
        }

        #region Local methods
        /// <summary>
        /// The check box is enabled only when at least one video device exists, whatever bEnable
        /// says; bEnable sets the box's checked state and enables the controls that depend on it. A
        /// Checked change here reaches checkBoxVideo_CheckedChanged, which does nothing while
        /// bInitializing is set.
        /// </summary>
        private void EnableVideoDevice(bool bEnable)
        {
            checkBoxVideo.Enabled = (filters.VideoInputDevices.Count > 0);
            checkBoxVideo.Checked = bEnable;
            comboBoxVideoCompressor.Enabled = bEnable;
            comboBoxVideoDevice.Enabled = bEnable;
            comboBoxVideoFrameRate.Enabled = bEnable;
            comboBoxVideoFrameSize.Enabled = bEnable;
            xpButtonVideoSetup.Enabled = bEnable;
        }

        /// <summary>
        /// Audio counterpart of EnableVideoDevice: the box is enabled only when an audio input
        /// exists, and bEnable drives its checked state and the audio controls.
        /// </summary>
        private void EnableAudioDevice(bool bEnable)
        {
            checkBoxAudio.Enabled = (filters.AudioInputDevices.Count > 0);
            checkBoxAudio.Checked = bEnable;
            comboBoxAudioCompressor.Enabled = bEnable;
            comboBoxAudioDevice.Enabled = bEnable;
            comboBoxAudioSamplingRate.Enabled = bEnable;
            comboBoxAudioSource.Enabled = bEnable;
            xpButtonAudioSetup.Enabled = bEnable;
        }

        /// <summary>
        /// Fills every combo from filters and from the current capture settings, then selects the
        /// entry that matches each setting. Load calls it with bInitializing set, so the
        /// SelectedIndex assignments here do not feed back into the device, frame size or frame
        /// rate handlers. The preview is detached at the start and reattached at the end, after
        /// ResizeVideoWindow has refitted the panel.
        /// </summary>
        private void Initialize()
        {
            DirectX.Capture.Filter f;
            DirectX.Capture.Source s, enabledSource;
            System.Windows.Forms.Control previewWindow = null;
            int i;

            #region VideoInputDevices
            // The current preview target is saved so the same window can be given back once the
            // lists are rebuilt.
            if (capture != null){
                previewWindow = capture.PreviewWindow;
                capture.PreviewWindow = null;
            }

            if (capture != null){
                DirectX.Capture.Filter videoDevice = capture.VideoDevice;
            }

            comboBoxVideoDevice.Items.Clear();

            // The items follow filters.VideoInputDevices order, so
            // comboBoxVideoDevice_SelectedIndexChanged can use SelectedIndex as an index into that
            // collection.
            if (filters.VideoInputDevices.Count > 0){
                for (i = 0; i < filters.VideoInputDevices.Count; i++){
                    f = filters.VideoInputDevices[i];
                    comboBoxVideoDevice.Items.Add(f.Name);
                }

                comboBoxVideoDevice.SelectedIndex = 0;
            }

            // With at least one device this checks the Video box and enables its controls; with
            // none the whole video section is left disabled and unchecked.
            EnableVideoDevice(filters.VideoInputDevices.Count > 0);

            #endregion

            #region AudioInputDevices
            if (capture != null){
                DirectX.Capture.Filter audioDevice = capture.AudioDevice;
            }

            comboBoxAudioDevice.Items.Clear();

            if (filters.AudioInputDevices.Count > 0){
                for (i = 0; i < filters.AudioInputDevices.Count; i++){
                    f = filters.AudioInputDevices[i];
                    comboBoxAudioDevice.Items.Add(f.Name);
                }

                comboBoxAudioDevice.SelectedIndex = 0;
            }

            EnableAudioDevice(filters.AudioInputDevices.Count > 0);
            #endregion

            //updating void, audio compressors to None.
            capture.AudioCompressor = null;
            capture.VideoCompressor = null;

            #region Compressors
            // Compressors
            int s_idx = 0, s_idx1 = 0;

            // Entry 0 is always "None" and entry i + 1 is filters.VideoCompressors[i], so the
            // handler subtracts 1; for example the third compressor sits at entry 3. Because both
            // compressors were just set to null, s_idx1 stays 0 and "None" is selected.
            try{
                comboBoxVideoCompressor.Items.Clear();
                comboBoxVideoCompressor.Items.Add("None");
                if (capture.VideoCompressor == null){
                    s_idx1 = 0;
                }

                for (i = 0; i < filters.VideoCompressors.Count; i++){
                    f = filters.VideoCompressors[i];
                    comboBoxVideoCompressor.Items.Add(f.Name);
                    if (capture.VideoCompressor == f){
                        s_idx1 = i + 1;
                    }
                }
                comboBoxVideoCompressor.Enabled = ((capture.VideoDevice != null) && (filters.VideoCompressors.Count > 0));
            } catch{
                comboBoxVideoCompressor.Enabled = false;
            }
            comboBoxVideoCompressor.SelectedIndex = s_idx1;


            // s_idx1 is reused for each list below and has to be reset before every match search.
            s_idx1 = 0;

            try{
                comboBoxAudioCompressor.Items.Clear();
                comboBoxAudioCompressor.Items.Add("None");
                if (capture.AudioCompressor == null){
                    s_idx1 = 0;
                }

                for (i = 0; i < filters.AudioCompressors.Count; i++){
                    f = filters.AudioCompressors[i];
                    comboBoxAudioCompressor.Items.Add(f.Name);
                    if (capture.AudioCompressor == f){
                        s_idx1 = i + 1;
                    }
                }
                comboBoxAudioCompressor.Enabled = ((capture.VideoDevice != null) && (filters.VideoCompressors.Count > 0));
            } catch{
                comboBoxAudioCompressor.Enabled = false;
            }
            comboBoxAudioCompressor.SelectedIndex = s_idx1;
            #endregion

            #region Sources
            // s_idx counts the position in capture.AudioSources, and s_idx1 takes that position
            // when the entry is the source now in use; with no match the first source is selected.
            s_idx1 = 0;

            try{
                enabledSource = capture.AudioSource;

                comboBoxAudioSource.Items.Clear();
                if (capture.AudioSources.Count > 0){
                    for (i = 0; i < capture.AudioSources.Count; i++){
                        s = capture.AudioSources[i];
                        comboBoxAudioSource.Items.Add(s.Name);

                        if (enabledSource == s){
                            s_idx1 = s_idx;
                        }

                        s_idx++; // count num of audio sources
                    }

                    comboBoxAudioSource.SelectedIndex = s_idx1;
                }

                // A capture with no audio sources, or a failure while reading them, leaves the
                // source combo disabled.
                comboBoxAudioSource.Enabled = (capture.AudioSources.Count > 0);
            } catch{
                comboBoxAudioSource.Enabled = false;
            }
            #endregion

            #region VideoFrameRate
            // VideoFrameRate
            try{
                // The rate is scaled by 1000 and truncated to match the combo items exactly: 25.0
                // fps gives 25000 and selects index 2, 30.0 gives 30000 and selects index 4. Any
                // value not in the list selects index 0, the 15 fps entry.
                int xx = (int)(capture.FrameRate * 1000);

                s_idx1 = 0;
                if (xx == 15000){
                    s_idx1 = 0;
                } else if (xx == 24000){
                    s_idx1 = 1;
                } else if (xx == 25000){
                    s_idx1 = 2;
                } else if (xx == 29997){
                    s_idx1 = 3;
                } else if (xx == 30000){
                    s_idx1 = 4;
                } else if (xx == 59994){
                    s_idx1 = 5;
                }

                comboBoxVideoFrameRate.Enabled = true;
                comboBoxVideoFrameRate.SelectedIndex = s_idx1;
            } catch{
                comboBoxVideoFrameRate.Enabled = false;
            }
            #endregion

            #region VideoFrameSize
            // VideoFrameSize
            try{
                // Only the four listed sizes match; any other capture size selects the first
                // entry, 160 x 120, without changing the capture.
                frameSize = capture.FrameSize;

                s_idx1 = 0;
                if (frameSize == new Size(160, 120)){
                    s_idx1 = 0;
                } else if (frameSize == new Size(320, 240)){
                    s_idx1 = 1;
                } else if (frameSize == new Size(640, 480)){
                    s_idx1 = 2;
                } else if (frameSize == new Size(1024, 768)){
                    s_idx1 = 3;
                }

                comboBoxVideoFrameSize.Enabled = true;
                comboBoxVideoFrameSize.SelectedIndex = s_idx1;
            } catch{
                comboBoxVideoFrameSize.Enabled = false;
            }
            #endregion

            #region AudioSamplingRate
            // AudioSamplingRate
            try{
                // The capture reports the rate in hertz, so 22050 selects "22.05 kHz" at index 2;
                // any other rate selects 8 kHz at index 0.
                int xx = capture.AudioSamplingRate;

                s_idx1 = 0;
                if (xx == 8000){
                    s_idx1 = 0;
                } else if (xx == 11025){
                    s_idx1 = 1;
                } else if (xx == 22050){
                    s_idx1 = 2;
                } else if (xx == 44100){
                    s_idx1 = 3;
                }

                comboBoxAudioSamplingRate.Enabled = true;
                comboBoxAudioSamplingRate.SelectedIndex = s_idx1;
            } catch{
                comboBoxAudioSamplingRate.Enabled = false;
            }
            #endregion

            // Both compressors are reset to None again, the preview panel is refitted to the
            // current frame size, and the saved preview window is reattached.
            if (capture != null){
                // updating void, audio compressors to None.
                capture.AudioCompressor = null;
                capture.VideoCompressor = null;

                ResizeVideoWindow();
                capture.PreviewWindow = previewWindow;
            }
        }

        /// <summary>
        /// Refreshes only the video compressor, frame rate and frame size combos after the video
        /// device or a video setting has changed. It sets bInitializing for its whole run so that
        /// its own SelectedIndex assignments do not call the frame size and frame rate handlers
        /// again, which would recurse through this method.
        /// </summary>
        private void InitializeVideoDevice()
        {
            bInitializing = true;
            DirectX.Capture.Filter f;
            System.Windows.Forms.Control previewWindow = null;
            int i = 0;

            #region VideoInputDevices
            if (capture != null){
                previewWindow = capture.PreviewWindow;
                capture.PreviewWindow = null;
            }

            // The preview is detached before any setting is read and handed back at the end.
            if (capture != null){
                DirectX.Capture.Filter videoDevice = capture.VideoDevice;
            }
            #endregion

            // Compressors
            int s_idx1 = 0;

            // VideoCompressor and VideoFrameRate
            try{
                s_idx1 = 0;

                try{
                    comboBoxVideoCompressor.Items.Clear();
                    comboBoxVideoCompressor.Items.Add("None");
                    if (capture.VideoCompressor == null){
                        s_idx1 = 0;
                    }

                    for (i = 0; i < filters.VideoCompressors.Count; i++){
                        f = filters.VideoCompressors[i];
                        comboBoxVideoCompressor.Items.Add(f.Name);
                        if (capture.VideoCompressor == f){
                            s_idx1 = i + 1;
                        }
                    }
                    comboBoxVideoCompressor.Enabled = ((capture.VideoDevice != null) && (filters.VideoCompressors.Count > 0));
                } catch{
                    comboBoxVideoCompressor.Enabled = false;
                }
                comboBoxVideoCompressor.SelectedIndex = s_idx1;

                // Same rate-to-index mapping as in Initialize, e.g. 24.0 fps gives 24000 and
                // selects index 1. Unlike Initialize, this method never sets Enabled to true, so a
                // combo disabled by an earlier failure stays disabled.
                int xx = (int)(capture.FrameRate * 1000);

                s_idx1 = 0;
                if (xx == 15000){
                    s_idx1 = 0;
                } else if (xx == 24000){
                    s_idx1 = 1;
                } else if (xx == 25000){
                    s_idx1 = 2;
                } else if (xx == 29997){
                    s_idx1 = 3;
                } else if (xx == 30000){
                    s_idx1 = 4;
                } else if (xx == 59994){
                    s_idx1 = 5;
                }
                comboBoxVideoFrameRate.SelectedIndex = s_idx1;
            } catch{
                comboBoxVideoFrameRate.Enabled = false;
            }

            // VideoFrameSize
            try{
                // An exact size match picks the item; any other size falls back to index 0.
                frameSize = capture.FrameSize;

                s_idx1 = 0;
                if (frameSize == new Size(160, 120)){
                    s_idx1 = 0;
                } else if (frameSize == new Size(320, 240)){
                    s_idx1 = 1;
                } else if (frameSize == new Size(640, 480)){
                    s_idx1 = 2;
                } else if (frameSize == new Size(1024, 768)){
                    s_idx1 = 3;
                }
                comboBoxVideoFrameSize.SelectedIndex = s_idx1;
            } catch{
                comboBoxVideoFrameSize.Enabled = false;
            }

            if (capture != null){
                // update window size
                ResizeVideoWindow();
                capture.PreviewWindow = previewWindow;
            }

            // Cleared last so the handlers react again only once all the selections above are in
            // place.
            bInitializing = false;
        }

        /// <summary>
        /// Audio counterpart of InitializeVideoDevice: rebuilds the audio compressor and source
        /// lists and reselects the sampling rate for the new capture, with bInitializing set for
        /// the whole run.
        /// </summary>
        private void InitializeAudioDevice()
        {
            bInitializing = true;
            DirectX.Capture.Filter f;
            DirectX.Capture.Source s, enabledSource;
            System.Windows.Forms.Control previewWindow = null;
            int s_idx = 0;
            int s_idx1 = 0;
            int i;

            #region AudioInputDevices
            if (capture != null){
                previewWindow = capture.PreviewWindow;
                capture.PreviewWindow = null;
            }

            if (capture != null){
                DirectX.Capture.Filter audioDevice = capture.AudioDevice;
            }
            #endregion

            #region Compressors
            // Compressors
            s_idx1 = 0;

            try{
                comboBoxAudioCompressor.Items.Clear();
                comboBoxAudioCompressor.Items.Add("None");
                if (capture.AudioCompressor == null){
                    s_idx1 = 0;
                }

                for (i = 0; i < filters.AudioCompressors.Count; i++){
                    f = filters.AudioCompressors[i];
                    comboBoxAudioCompressor.Items.Add(f.Name);
                    if (capture.AudioCompressor == f){
                        s_idx1 = i + 1;
                    }
                }
                comboBoxAudioCompressor.Enabled = ((capture.VideoDevice != null) && (filters.VideoCompressors.Count > 0));
            } catch{
                comboBoxAudioCompressor.Enabled = false;
            }
            comboBoxAudioCompressor.SelectedIndex = s_idx1;
            #endregion

            #region Sources
            s_idx1 = 0;

            try{
                enabledSource = capture.AudioSource;
                comboBoxAudioSource.Items.Clear();

                // There is no count check here: with zero sources, SelectedIndex = 0 on the empty
                // combo throws, and the catch leaves the combo disabled.
                for (i = 0; i < capture.AudioSources.Count; i++){
                    s = capture.AudioSources[i];
                    comboBoxAudioSource.Items.Add(s.Name);

                    if (enabledSource == s){
                        s_idx1 = s_idx;
                    }

                    s_idx++;
                }

                comboBoxAudioSource.Enabled = (capture.AudioSources.Count > 0);
                comboBoxAudioSource.SelectedIndex = s_idx1;
            } catch{
                comboBoxAudioSource.Enabled = false;
            }
            #endregion

            #region AudioSamplingRate
            // AudioSamplingRate
            try{
                int xx = capture.AudioSamplingRate;

                s_idx1 = 0;
                if (xx == 8000){
                    s_idx1 = 0;
                } else if (xx == 11025){
                    s_idx1 = 1;
                } else if (xx == 22050){
                    s_idx1 = 2;
                } else if (xx == 44100){
                    s_idx1 = 3;
                }

                comboBoxAudioSamplingRate.Enabled = true;
                comboBoxAudioSamplingRate.SelectedIndex = s_idx1;
            } catch{
                comboBoxAudioSamplingRate.Enabled = false;
            }
            #endregion

            if (capture != null){
                // update window size
                ResizeVideoWindow();
                capture.PreviewWindow = previewWindow;
            }

            bInitializing = false;
        }

        /// <summary>
        /// Attached to CaptureComplete whenever the capture is built by Load or by the video device
        /// handler; it takes no action.
        /// </summary>
        private void OnCaptureComplete(object sender, EventArgs e)
        {
        }

        private void CaptureDone(Bitmap e)
        {
        }
        #endregion

        #region capture interaface methods
        /// <summary>
        /// Replaces the capture with a new one built from the newly selected video device and the
        /// audio device the old capture was using, then refreshes the video settings. Any failure
        /// is logged and reported as an unsupported device, and capture can be left null if it
        /// happened after the dispose.
        /// </summary>
        private void comboBoxVideoDevice_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try{
                if (bInitializing){
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                DirectX.Capture.Filter videoDevice = null;
                DirectX.Capture.Filter audioDevice = null;

                if (capture != null){
                    videoDevice = capture.VideoDevice;
                    audioDevice = capture.AudioDevice;

                    // The old capture is disposed and cleared before the new one is built, so at
                    // no point do two capture objects exist for this form.
                    capture.Dispose();
                    capture = null;
                }

                // The items follow filters.VideoInputDevices order, so the selected index picks
                // the matching filter directly.
                int idx = comboBoxVideoDevice.SelectedIndex;
                videoDevice = filters.VideoInputDevices[idx];

                if ((videoDevice != null) || (audioDevice != null)){
                    capture = new DirectX.Capture.Capture(videoDevice, audioDevice);
                    capture.CaptureComplete += new EventHandler(this.OnCaptureComplete);
                }

                InitializeVideoDevice();
            } catch (Exception ex){
                string errmsg = "Video device not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:comboBoxVideoDevice_SelectedIndexChanged - " + ex.ToString());
                this.Cursor = Cursors.Default;
                MessageBox.Show("Video device not supported.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Applies the chosen frame size: "640 x 480" splits on 'x' into "640 " and " 480", and
        /// int.Parse accepts the surrounding spaces, giving 640 by 480. The preview is detached
        /// during the change and reattached only if it had been shown. On failure the size saved in
        /// frameSize is put back and the lists are refreshed.
        /// </summary>
        private void comboBoxVideoFrameSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (bInitializing){
                return;
            }

            if (capture == null){
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            bool isPreviewShown = (capture.PreviewWindow != null);
            Control prevWindow = capture.PreviewWindow;

            try{
                capture.PreviewWindow = null;

                // remember the current frame size and set the selected one
                frameSize = capture.FrameSize;

                string[] parts = comboBoxVideoFrameSize.Text.Split('x');
                Size sz = new Size(int.Parse(parts[0]), int.Parse(parts[1]));
                capture.FrameSize = sz;

                InitializeVideoDevice();
                capture.PreviewWindow = isPreviewShown ? prevWindow : null;
            } catch (Exception ex){
                string errmsg = "Frame size not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:comboBoxVideoFrameSize_SelectedIndexChanged - " + ex.ToString());

                MessageBox.Show("Frame size not supported.\n\n", "Webcam Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                capture.FrameSize = frameSize;
                InitializeVideoDevice();
                capture.PreviewWindow = isPreviewShown ? prevWindow : null;
            }

            this.Cursor = Cursors.Default;
        }

        private void comboBoxVideoFrameRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (bInitializing){
                return;
            }

            if (capture == null){
                return;
            }

            // Nothing is changed when no capture exists or while bInitializing is set.
            this.Cursor = Cursors.WaitCursor;

            double oldFrameRate = capture.FrameRate;

            try{
                // set the selected frame rate
                string[] parts = comboBoxVideoFrameRate.Text.Split(' ');
                // "29.997 fps (NTSC)" splits on spaces into "29.997", "fps" and "(NTSC)". Parsing
                // with the invariant culture reads the dot as a decimal separator whatever the
                // user's locale, giving 29.997.
                capture.FrameRate = double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
                InitializeVideoDevice();
            } catch (Exception ex){
                string errmsg = "Frame rate not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:comboBoxVideoFrameRate_SelectedIndexChanged - " + ex.ToString());
                this.Cursor = Cursors.Default;
                MessageBox.Show("Frame rate not supported.\n\n", "Webcam Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The rate read before the change is restored, and the combo is refreshed to match
                // it.
                capture.FrameRate = oldFrameRate;
                InitializeVideoDevice();
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Index 0 ("None") clears the compressor; any other index n selects
        /// filters.VideoCompressors[n - 1]. This handler does not check bInitializing, so
        /// programmatic selections also pass through it. Failures are only logged.
        /// </summary>
        private void comboBoxVideoCompressor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try{
                int idx = comboBoxVideoCompressor.SelectedIndex;
                if (idx == 0){
                    capture.VideoCompressor = null;
                } else{                    
                    capture.VideoCompressor = filters.VideoCompressors[idx - 1];
                }
            } catch (Exception ex){
                string errmsg = "Video compressor not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:comboBoxVideoCompressor_SelectedIndexChanged - " + ex.ToString());
            }
        }

        /// <summary>
        /// Looks through the capture's property pages for the one named "Video Capture Device" and
        /// shows the first match, owned by this form; if no page has that name, nothing happens.
        /// </summary>
        private void xpButtonVideoSetup_Click(object sender, System.EventArgs e)
        {
            if (capture == null){
                return;
            }

            foreach (DirectX.Capture.PropertyPage ppg in capture.PropertyPages){
                if (ppg.Name == "Video Capture Device"){
                    ppg.Show(this);
                    break;
                }
            }
        }

        /// <summary>
        /// Mirror of the video device handler: it keeps the old capture's video device, takes the
        /// selected audio device, rebuilds the capture and refreshes the audio settings.
        /// </summary>
        private void comboBoxAudioDevice_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try{
                if (bInitializing){
                    return;
                }

                DirectX.Capture.Filter videoDevice = null;
                DirectX.Capture.Filter audioDevice = null;

                if (capture != null){
                    videoDevice = capture.VideoDevice;
                    audioDevice = capture.AudioDevice;

                    capture.Dispose();
                    capture = null;
                }

                int idx = comboBoxAudioDevice.SelectedIndex;
                // Combo order matches filters.AudioInputDevices, so the index maps directly onto
                // that collection.
                audioDevice = filters.AudioInputDevices[idx];

                if ((videoDevice != null) || (audioDevice != null)){
                    capture = new DirectX.Capture.Capture(videoDevice, audioDevice);
                }
                InitializeAudioDevice();
            } catch (Exception ex){
                string errmsg = "Audio device not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:comboBoxAudioDevice_SelectedIndexChanged - " + ex.ToString());
                MessageBox.Show("Audio device not supported.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The source combo is filled in capture.AudioSources order, so its index selects the same
        /// entry in that list.
        /// </summary>
        private void comboBoxAudioSource_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try{
                capture.AudioSource = capture.AudioSources[comboBoxAudioSource.SelectedIndex];
            } catch (Exception ex){
                string errmsg = "Unable to set audio source. Please submit bug report.\n\n" + ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:comboBoxAudioSource_SelectedIndexChanged - " + ex.ToString());
                MessageBox.Show("Unable to set audio source. Please submit bug report.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboBoxAudioSamplingRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try{
                // set the selected audio sampling rate
                string[] parts = comboBoxAudioSamplingRate.Text.Split(' ');
                // "22.05 kHz" yields "22.05", and multiplying by 1000 and truncating gives 22050
                // Hz; "8 kHz" gives 8000.
                int toSet = (int)(double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture) * (double)1000);
                capture.AudioSamplingRate = toSet;
            } catch (Exception ex){
                string errmsg = "Audio sampling rate not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:comboBoxAudioSamplingRate_SelectedIndexChanged - " + ex.ToString());
            }
        }

        /// <summary>
        /// Index 0 ("None") clears the audio compressor; index n selects filters.AudioCompressors[n
        /// - 1]. Failures are only logged.
        /// </summary>
        private void comboBoxAudioCompressor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try{
                int idx = comboBoxAudioCompressor.SelectedIndex;
                if (idx == 0){
                    capture.AudioCompressor = null;
                } else{
                    capture.AudioCompressor = filters.AudioCompressors[idx - 1];
                }
            } catch (Exception ex){
                string errmsg = "Audio compressor not supported.\n\n" + ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:comboBoxAudioCompressor_SelectedIndexChanged - " + ex.ToString());
            }
        }

        /// <summary>
        /// Shows the first property page named "Audio Capture Device", owned by this form.
        /// </summary>
        private void xpButtonAudioSetup_Click(object sender, System.EventArgs e)
        {
            foreach (DirectX.Capture.PropertyPage ppg in capture.PropertyPages){
                if (ppg.Name == "Audio Capture Device"){
                    ppg.Show(this);
                    break;
                }
            }
        }

        /// <summary>
        /// Starts recording. An uncued capture first needs a file name from Browse, which becomes
        /// capture.Filename; a cued capture starts without it. After Start, the elapsed time
        /// restarts at 0 and Live, Play and Record stay disabled until Stop enables them again.
        /// </summary>
        private void xpButtonRecord_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            try {
                if (capture == null){
                    // Thrown so that the missing capture goes through the same logging and error
                    // box as any failure from Start.
                    throw (new ApplicationException("Please select a video and/or audio device."));
                }

                if (!capture.Cued){
                    if (labelFileName.Text == ""){
                        MessageBox.Show("Please select a file name that you want to record video to.", "Webcam Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    capture.Filename = labelFileName.Text;
                }
                capture.Start();

                duration = 0;
                timerVideo.Enabled = true;
                xpButtonLive.Enabled = false;
                xpButtonPlay.Enabled = false;
                xpButtonRecord.Enabled = false;

            } catch (Exception ex){
                string errmsg = ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:xpButtonRecord_Click - " + ex.ToString());
                this.Cursor = Cursors.Default;
                MessageBox.Show("Unable to record video. Please submit a bug report.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Stops whichever activity is running: the playback graph if playState is Paused or
        /// Running, otherwise the capture. It then clears the time display and re-enables Live,
        /// Play and Record. Errors are only logged, because the Closed handler also calls this
        /// method and must not show a message.
        /// </summary>
        private void xpButtonStop_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            try{
                // stopping the clip
                if ((playState == MediaPlayState.Paused) || (playState == MediaPlayState.Running)){
                    mediaCtrl.Stop();
                    playState = MediaPlayState.Stopped;
                } else{
                    if (capture == null){
                        throw (new ApplicationException("Please select a video and/or audio device."));
                    }

                    capture.Stop();
                }

                timerVideo.Enabled = false;
                // Same "hh : mm : ss" layout that timerVideo_Tick writes.
                textBoxTime.Text = "00 : 00 : 00";
                xpButtonLive.Enabled = true;
                xpButtonPlay.Enabled = true;
                xpButtonRecord.Enabled = true;

            } catch (Exception ex){
                string errmsg = ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:xpButtonStop_Click - " + ex.ToString());
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The dialog proposes "video1" with the avi extension; only OK replaces the path, which is
        /// at once the recording target, the playback source and the value of FileName.
        /// </summary>
        private void xpButtonBrowse_Click(object sender, System.EventArgs e)
        {
            DialogResult result = saveFileDialog.ShowDialog();

            if (result == DialogResult.OK){
                labelFileName.Text = saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Toggles the live preview by giving panelPreview to the capture or taking it away, and
        /// sets the button's Pressed look to match. With no capture, the property access throws and
        /// the error box is shown.
        /// </summary>
        private void xpButtonLive_Click(object sender, System.EventArgs e)
        {
            try{
                this.Cursor = Cursors.WaitCursor;
                if (capture.PreviewWindow == null){
                    capture.PreviewWindow = panelPreview;
                    xpButtonLive.Pressed = true;
                } else{
                    capture.PreviewWindow = null;
                    xpButtonLive.Pressed = false;
                }
            } catch (Exception ex){
                string errmsg = "Unable to enable/disable preview. Please submit a bug report.\n\n" + ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:xpButtonLive_Click - " + ex.ToString());
                this.Cursor = Cursors.Default;
                MessageBox.Show("Unable to enable/disable preview. Please submit a bug report.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs the Stop handler so that a playback or recording in progress is ended, then
        /// releases the playback graph and disposes the capture.
        /// </summary>
        private void VideoCaptureForm_Closed(object sender, System.EventArgs e)
        {
            this.xpButtonStop_Click(sender, e);
            CloseInterfaces();
            if (capture != null){
                capture.Dispose();
                capture = null;
            }
        }

        /// <summary>
        /// Runs every 1000 ms while recording or playing and turns duration into hours, minutes and
        /// seconds: 3725 gives 1 h, (3725 - 3600) / 60 = 2 min and 125 - 120 = 5 s, shown as "01 :
        /// 02 : 05".
        /// </summary>
        private void timerVideo_Tick(object sender, EventArgs e)
        {
            duration++;

            int hrs = (int)duration / 3600;
            int mins = (int)(duration - hrs * 3600) / 60;
            int secs = (int)(duration - hrs * 3600 - mins * 60);

            textBoxTime.Text = hrs.ToString("D2") + " : " + mins.ToString("D2") + " : " + secs.ToString("D2");
        }
        #endregion

        /// <summary>
        /// Stops a running capture first, then plays the file named in labelFileName through
        /// PlayClip. A false result from PlayClip is not reported; only exceptions reach the
        /// message box.
        /// </summary>
        private void xpButtonPlay_Click(object sender, System.EventArgs e)
        {
            try {
                if ((capture != null) && (!capture.Stopped)){
                    capture.Stop();
                }

                // This preset is overwritten by CheckClipType inside PlayClip once the graph has
                // been built.
                clipType = BrileTor.PhotoMedia.ClipType.Media;
                clipFile = labelFileName.Text;

                PlayClip();
            } catch(Exception ex){
                string errmsg = "Unable to play the video clip. Please submit a bug report.\n\n" + ex.Message + "\n\n" + ex.ToString();
                LoggingError("VideoCaptureForm:xpButtonPlay_Click - " + ex.ToString());
                MessageBox.Show("Unable to play the video clip. Please submit a bug report.\n\n", "Webcam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Drops any earlier playback graph, builds a new one for clipFile and classifies it, then
        /// routes its events to this form. For clips with video, the video is rendered inside
        /// panelPreview. The graph is then run, and only if Run succeeds do playState and the
        /// elapsed-time timer start. Returns false on any failed step or exception.
        /// </summary>
        private bool PlayClip()
        {
            int hr;

            try{
                CloseInterfaces();
                if (!GetInterfaces()){
                    return false;
                }

                CheckClipType();
                if (clipType == BrileTor.PhotoMedia.ClipType.None){
                    return false;
                }

                // From here on the graph posts WM_GRAPHNOTIFY to this form's handle, and WndProc
                // drains the queued events through OnGraphNotify.
                hr = mediaEvt.SetNotifyWindow(Handle, WM_GRAPHNOTIFY, IntPtr.Zero);

                if ((clipType == BrileTor.PhotoMedia.ClipType.Media) || (clipType == BrileTor.PhotoMedia.ClipType.Video)){
                    // Making panelPreview the owner, with child styles, draws the video inside the
                    // preview panel instead of in a separate top-level window.
                    hr = videoWin.put_Owner(panelPreview.Handle);
                    hr = videoWin.put_WindowStyle((WS_CHILD | WS_CLIPCHILDREN | WS_CLIPSIBLINGS));
                    // The result is not checked; videoStep is simply left null when the decoder
                    // cannot step frames.
                    GetFrameStepInterface();
                }

                hr = mediaCtrl.Run();
                // Any non-negative HRESULT counts as success, including S_FALSE, which Run returns
                // when the state change has not yet finished.
                if (hr >= 0){
                    playState = BrileTor.PhotoMedia.MediaPlayState.Running;

                    duration = 0;
                    timerVideo.Enabled = true;
                }

                return (hr >= 0);
            } catch(Exception){
                return false;
            }
        }

        /// <summary>
        /// Tears down the playback graph in an order that keeps the window safe: it stops, detaches
        /// the event window so no more notifications arrive, hides and unparents the video window
        /// from panelPreview, drops the interface fields, then releases the graph. It ends with
        /// playState Closed, so a later Stop click goes to the capture branch. Exceptions are
        /// swallowed so that closing never fails.
        /// </summary>
        private void CloseInterfaces()
        {
            try{
                if (mediaCtrl != null){
                    mediaCtrl.StopWhenReady();
                    mediaCtrl = null;
                }

                playState = MediaPlayState.Stopped;

                if (mediaEvt != null){
                    // Cleared before the graph is released, so no WM_GRAPHNOTIFY can reach
                    // OnGraphNotify for a released graph.
                    mediaEvt.SetNotifyWindow(IntPtr.Zero, WM_GRAPHNOTIFY, IntPtr.Zero);
                    mediaEvt = null;
                }

                if (videoWin != null){
                    videoWin.put_Visible(DsHlp.OAFALSE);
                    videoWin.put_Owner(IntPtr.Zero);
                    videoWin = null;
                }

                mediaSeek = null;
                mediaPos = null;
                basicVideo = null;
                videoStep = null;
                basicAudio = null;

                if (graphBuilder != null){
                    // The interface fields were casts of the same runtime callable wrapper, so
                    // this one release covers all of them.
                    Marshal.ReleaseComObject(graphBuilder);
                }
                graphBuilder = null;

                playState = MediaPlayState.Closed;
                timerVideo.Enabled = false;
            } catch(Exception){
            }
        }

        /// <summary>
        /// Creates a DirectShow filter graph through COM, lets RenderFile build the whole chain for
        /// clipFile, and obtains the control interfaces from the graph. Direct casts are used for
        /// interfaces every graph needs, while video and audio ones use "as" and may be null. Any
        /// failure is logged and gives false.
        /// </summary>
        private bool GetInterfaces()
        {
            Type comtype = null;
            object comobj = null;

            try {
                comtype = Type.GetTypeFromCLSID(Clsid.FilterGraph);
                if (comtype == null){
                    // A null type means the filter graph class is not registered on this machine.
                    throw new NotSupportedException("DirectX (8.1 or higher) not installed?");
                }

                comobj = Activator.CreateInstance(comtype);
                // comobj is cleared as soon as the cast succeeds, so the finally block releases
                // the object only when the cast to IGraphBuilder failed.
                graphBuilder = (IGraphBuilder)comobj; comobj = null;

                // RenderFile picks source, decoder and renderer filters for the file itself; a
                // negative HRESULT is turned into an exception that the catch below handles.
                int hr = graphBuilder.RenderFile(clipFile, null);
                if (hr < 0){
                    Marshal.ThrowExceptionForHR(hr);
                }

                mediaCtrl = (IMediaControl)graphBuilder;
                mediaEvt = (IMediaEventEx)graphBuilder;
                mediaSeek = (IMediaSeeking)graphBuilder;
                mediaPos = (IMediaPosition)graphBuilder;

                // Query for video interfaces, which may not be relevant for audio files
                videoWin = graphBuilder as IVideoWindow;
                basicVideo = graphBuilder as IBasicVideo2;

                // Query for audio interfaces, which may not be relevant for video-only files
                basicAudio = graphBuilder as IBasicAudio;

                return true;
            } catch (Exception ex){
                string errmsg = "Could not get interfaces\r\n" + ex.Message;
                LoggingError("VideoCaptureForm:GetInterfaces - " + ex.ToString());

                return false;
            } finally {
                if (comobj != null){
                    Marshal.ReleaseComObject(comobj);
                }
                comobj = null;
            }
        }

        /// <summary>
        /// Keeps IVideoFrameStep only when CanStep(0, null) returns S_OK (0), meaning the decoder
        /// can step one frame; any other result clears videoStep and returns false.
        /// </summary>
        private bool GetFrameStepInterface()
        {
            videoStep = graphBuilder as IVideoFrameStep;
            if (videoStep == null){
                return false;
            }

            // Check if this decoder can step
            int hr = videoStep.CanStep(0, null);
            if (hr != 0){
                videoStep = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Classifies the graph: no audio and no usable video gives None, audio only gives Audio,
        /// video without audio gives Video, and both give Media. Video counts only when
        /// IVideoWindow and IBasicVideo2 exist and get_Visible succeeds, because a graph with no
        /// video renderer fails that call.
        /// </summary>
        private void CheckClipType()
        {
            if (basicAudio == null){
                clipType = BrileTor.PhotoMedia.ClipType.None;
            } else{
                clipType = BrileTor.PhotoMedia.ClipType.Audio;
            }

            if ((videoWin == null) || (basicVideo == null)){
                return;
            }

            int hr, lVisible;

            hr = videoWin.get_Visible(out lVisible);
            if (hr < 0){
                // no video window. must be audio (or other media?)
                return;
            }

            // There is a video window, but is there any video
            if (basicAudio == null){
                clipType = BrileTor.PhotoMedia.ClipType.Video;
            } else{
                clipType = BrileTor.PhotoMedia.ClipType.Media;
            }
        }

        /// <summary>
        /// The graph message is handled here and never passed to the base class; it is acted on
        /// only while mediaEvt exists, i.e. while a playback graph is open. Every other message
        /// goes to the normal form handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_GRAPHNOTIFY){
                if (mediaEvt != null){
                    OnGraphNotify();
                }
            } else{
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Drains the graph's event queue with a timeout of 0. GetEvent fails once the queue is
        /// empty, which ends the loop, and the loop also stops if FreeEventParams returns nonzero.
        /// Each event's parameters are freed, and a Complete event triggers OnClipCompleted.
        /// </summary>
        private void OnGraphNotify()
        {
            int p1, p2;
            int errorCode = 0;

            do{
                DsEvCode code;

                errorCode = mediaEvt.GetEvent(out code, out p1, out p2, 0);
                if (errorCode < 0){
                    return;
                }

                errorCode = mediaEvt.FreeEventParams(code, p1, p2);

                if (code == DsEvCode.Complete){
                    OnClipCompleted();
                }
            } while(errorCode == 0);
        }

        /// <summary>
        /// Handles the end of a clip: clears the time display and stops the timer, then seeks back
        /// to the start. When the seek returns S_OK the method returns with the timer still off.
        /// Otherwise the graph is stopped and run again and the timer restarts.
        /// </summary>
        private void OnClipCompleted()
        {
            textBoxTime.Text = "00 : 00 : 00";

            duration = 0;
            timerVideo.Enabled = false;

            if ((mediaCtrl == null) || (mediaSeek == null)){
                return;
            }

            // Position 0 is the start of the clip in DirectShow's 100-nanosecond units;
            // NoPositioning for the stop value leaves the end point unchanged.
            DsOptInt64 startPosition = new DsOptInt64(0);

            // Seeking to the position 0
            int errorCode = mediaSeek.SetPositions(startPosition, SeekingFlags.AbsolutePositioning, null, SeekingFlags.NoPositioning);

            if (errorCode == DsHlp.S_OK){
                return;
            }

            // Stopping
            errorCode = mediaCtrl.Stop();
            if (errorCode < 0){
                return;
            }

            errorCode = mediaCtrl.Run();

            timerVideo.Enabled = true;
        }

        /// <summary>
        /// Fits the frame into the preview group while keeping its aspect ratio, centres it, and
        /// tells the capture where to draw. For a 584 x 358 group and a 640 x 480 frame, the scale
        /// is min(0.9125, 0.7458) = 0.7458, giving 477 x 358 at X = 53, Y = 0. Returns false
        /// without a capture.
        /// </summary>
        private bool ResizeVideoWindow()
        {
            if (capture == null){
                return false;
            }

            // Get the size of the area that the capture is drawn on
            SizeF rectPanel = (SizeF)this.groupBoxPreview.Size;

            // Get frame aspect ratio
            SizeF areaCapture = (SizeF)capture.FrameSize;

            // Compute scaling factor relative to Width and Height of rectCapture
            float ScaleFactor = Math.Min((float)rectPanel.Width / (float)areaCapture.Width, (float)rectPanel.Height / (float)areaCapture.Height);

            // Best fit the capture to the desired draw area
            RectangleF rectCaptureBestFit = new RectangleF(0, 0, areaCapture.Width * ScaleFactor, areaCapture.Height * ScaleFactor);

            // Centre the capture within the panel
            rectCaptureBestFit.X = (rectPanel.Width - rectCaptureBestFit.Width) / 2.0f;
            rectCaptureBestFit.Y = (rectPanel.Height - rectCaptureBestFit.Height) / 2.0f;

            // size and position the capture window
            panelPreview.Parent = groupBoxPreview;
            panelPreview.Location = new Point((int)rectCaptureBestFit.X + this.groupBoxPreview.Location.X, (int)rectCaptureBestFit.Y + this.groupBoxPreview.Location.Y);

            panelPreview.Size = new Size((int)rectCaptureBestFit.Width, (int)rectCaptureBestFit.Height);

            // Hands the capture the same rectangle that was just given to panelPreview.
            capture.SetWindowPosition(panelPreview.Location.X, panelPreview.Location.Y, panelPreview.Width, panelPreview.Height);
            return true;
        }

        /// <summary>
        /// Disposes the current capture and builds a new one from the check boxes and the selected
        /// device entries. An unchecked section contributes a null device, and with both unchecked
        /// capture stays null. The first flag holds the video check box and gates the video device;
        /// the second holds the audio check box and gates the audio device.
        /// </summary>
        private void RestartDevices()
        {
            bool isAudioChecked = checkBoxVideo.Checked;
            bool isVideoChecked = checkBoxAudio.Checked;

            DirectX.Capture.Filter videoDevice = null;
            DirectX.Capture.Filter audioDevice = null;

            if (capture != null){
                videoDevice = capture.VideoDevice;
                audioDevice = capture.AudioDevice;

                capture.Dispose();
                capture = null;
            }

            if (isAudioChecked){
                int idx = comboBoxVideoDevice.SelectedIndex;
                videoDevice = filters.VideoInputDevices[idx];
            } else{
                videoDevice = null;
            }

            if (isVideoChecked){
                int idx = comboBoxAudioDevice.SelectedIndex;
                audioDevice = filters.AudioInputDevices[idx];
            } else{
                audioDevice = null;
            }

            if ((videoDevice != null) || (audioDevice != null)){
                capture = new DirectX.Capture.Capture(videoDevice, audioDevice);
            }
        }

        /// <summary>
        /// Enables or disables the video controls to match the box, then rebuilds the capture so
        /// the video device is added or dropped.
        /// </summary>
        private void checkBoxVideo_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bInitializing){
                return;
            }

            EnableVideoDevice(checkBoxVideo.Checked);
            RestartDevices();
        }

        /// <summary>
        /// Same as the video box handler, but it adds or drops the audio device.
        /// </summary>
        private void checkBoxAudio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bInitializing){
                return;
            }

            EnableAudioDevice(checkBoxAudio.Checked);
            RestartDevices();
        }

        /// <summary>
        /// Opens the default devices, fills the settings with bInitializing set so that the
        /// selections do not rebuild the capture, and only then attaches the preview to
        /// panelPreview.
        /// </summary>
        private void VideoCaptureForm_Load(object sender, System.EventArgs e)
        {
            try{
                // Opens the first video device and, if there is one, the first audio device. If
                // the video list is empty, the index throws, the exception is swallowed, and
                // capture stays null.
                capture = new DirectX.Capture.Capture(this.filters.VideoInputDevices[0], (this.filters.AudioInputDevices.Count > 0) ? this.filters.AudioInputDevices[0] : null);
                capture.CaptureComplete += new EventHandler(this.OnCaptureComplete);

                bInitializing = true;
                this.Initialize();
                bInitializing = false;

                capture.PreviewWindow = panelPreview;
            } catch(Exception){}
        }

        /// <summary>
        /// Forwards the message to SystemFramework.Utils.LogginError, the form's single logging
        /// point for all handlers.
        /// </summary>
        private void LoggingError(string msg)
        {
            SystemFramework.Utils.LogginError(msg);
        }
    }
}
