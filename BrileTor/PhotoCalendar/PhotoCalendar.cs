/*
 * Shows one month as a calendar grid whose body cells carry their DateTime in Tag. It marks each
 * day with a thumbnail, photo count, holiday text and tooltip taken from a list of PhotoEntry
 * objects, and plays the photos of the chosen day or range as a timed slideshow in a preview pane.
 * startDate and endDate are the shared state: SetCalendarBody reads startDate to lay out the
 * month, GeneratePhotoDocument reads both to pick photos, and the notes box is saved under
 * startDate before either changes. LoadGridControl must build the grid before SetCalendarBody
 * fills the Tags, and the Tags must be filled before PopulateCalendarBody, DateSelected or the
 * cell handlers cast them. Daily notes live in a Hashtable keyed by "year,month,day"; they are
 * written to a binary file on save and copied into the registry when read back.
 */
namespace BrileTor.PhotoCalendar {
	
	using System;
	using System.IO;
	using System.Timers;
	using System.Diagnostics;
	using System.Drawing;
	using System.Resources;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    using BrileTor.SystemFramework;
    using BrileTor.SystemFramework.Logging;
    using BrileTor.ApplicationFramework.Documents;
    using BrileTor.ApplicationFramework.DialogBoxes;
    using BrileTor.ExtendedInterface;
    using BrileTor.PhotoBrowser;
    using BrileTor.ModifyRegistrys;

	/// <summary>
	/// User control pairing a month grid on the left with a photo preview, slideshow buttons, a
	/// speed slider and a daily-notes box on the right. Callers feed it PhotoList, Holidays and
	/// StartDate or DateSelected, and listen to OnCellDoubleClicked.
	/// </summary>
	[ToolboxItem(true)]
	[Designer(typeof(PhotoCalendarDesigner))]
    public class PhotoCalendar : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Receives the PhotoEntry objects whose file date has the same month and day as the
        /// double-clicked cell, from any year.
        /// </summary>
        public delegate void CellDoubleDelegate(ArrayList photoList);

        /// <summary>
        /// Every element is cast to PhotoEntry by the date lookups; a different element type throws
        /// there, and the surrounding catch blocks log it.
        /// </summary>
        private ArrayList photoList = new ArrayList();
        /// <summary>
        /// Raised by gridControl_OnCellDoubleClicked, even when the day has no photos, in which
        /// case the list is empty.
        /// </summary>
        public event CellDoubleDelegate OnCellDoubleClicked;
        private StatusBar   statusBarPhotoCalendar;
        private Splitter splitterVertical;
        private StatusBar statusBarPhotos;
        private Splitter splitterHorizontal;
        private StatusBar statusBarDailyNotes;
        private StatusBarPanel statusBarPanel4;
        private StatusBarPanel statusBarPanel5;
        private RichTextBox richTextBoxPhotos;
        private GridControl gridControl;
        private StatusBar statusBarCalendar;
        /// <summary>
        /// Drives the slideshow through OnTimer. It is created disabled; PlayPhotos starts it, and
        /// stop, document rebuilds and errors turn it off.
        /// </summary>
        private System.Timers.Timer timerClock = new System.Timers.Timer();
        /// <summary>
        /// Start of the selected range. It also picks the month SetCalendarBody lays out and the
        /// day under which the notes box is stored.
        /// </summary>
        private DateTime    startDate;
        /// <summary>
        /// End of the selected range; SetCalendarBody ignores it, while GeneratePhotoDocument uses
        /// it as the upper bound.
        /// </summary>
        private DateTime    endDate;
        private System.Windows.Forms.GroupBox groupBoxLeft;
        private System.Windows.Forms.GroupBox groupBoxRight;
        private System.Windows.Forms.GroupBox groupBoxRightBottom;
        private System.Windows.Forms.GroupBox groupBoxRightTop;
        /// <summary>
        /// Maps keys such as "2004,3,7" (no zero padding) to note text. The same key format is
        /// built in GetDailyNotes and AddDailyNotes, so the two must stay in step.
        /// </summary>
        private Hashtable   dailyNotesTable;
        /// <summary>
        /// Album of the photos in the current range, shown by photoPreview. Each rebuild disposes
        /// the previous one before creating the next.
        /// </summary>
        private PhotoAlbumDocument m_document;
        private PhotoAlbumBrowser photoPreview;
        private Logger fileLogger;
        /// <summary>
        /// Set by every TextChanged of the notes box and never cleared in this class; when set,
        /// Dispose saves the notes.
        /// </summary>
        private bool bDailyNotesChanged = false;
        /// <summary>
        /// Each HolidayClass holds a Holidays collection that HolidayOnDate scans for every body
        /// cell.
        /// </summary>
        private HolidayClass[] m_holidays;
        private StatusBarPanel statusBarPhotoPanel1;
        private StatusBarPanel statusBarPhotoPanelGo;
        private StatusBarPanel statusBarPhotoPanelPlay;
        private XPButton xpButtonStartPlay;
        private XPButton xpButtonNext;
        private XPButton xpButtonStopPlay;
        private XPButton xpButtonBack;
        private StatusBarPanel statusBarPhotoPanelSpring;
        /// <summary>
        /// Base registry path; "\\DailyNotes" is appended to form the subkey that holds one value
        /// per note.
        /// </summary>
        private string RegistryKey;
        private BrileTor.ExtendedInterface.ColorTrackBar colorTrackBarSpeed;
        private System.Windows.Forms.ToolTip toolTipInfo;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds the child controls and opens the logger, and leaves the grid empty;
		/// PhotoCalendar_Load builds it because it finds no rows.
		/// </summary>
		public PhotoCalendar() 
		{
            // This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // The logger buffers up to 1000 entries, is opened here and is closed in Dispose.
            fileLogger = Logger.CreateFileLogger(Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r");
            fileLogger.IsBufferingEnabled = true;
            fileLogger.BufferSize = 1000;
            fileLogger.Level = Level.Exception;
            fileLogger.Open();
            // Both ends start at the current moment, so the first SetCalendarBody lays out the
            // current month.
            startDate = System.DateTime.Now;
            endDate = System.DateTime.Now;
            dailyNotesTable = new Hashtable();
            m_document = new PhotoAlbumDocument();
            photoPreview.FitToPage = true;
            photoPreview.UsePreview = true;
            // The 1000 ms interval matches the track bar's initial Value of 5 in the
            // ChangeTimerInterval table.
            timerClock.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimer);
            timerClock.Interval = 1000;
            timerClock.Enabled = false;
            // Moves the playback buttons onto the photo status bar and disables them until photos
            // are loaded.
            InitXPButtons();
            // Only this constructor sets RegistryKey; WriteToRegistry and ReadFromRegistry append
            // to it.
            RegistryKey = Utils.GetRegKeyPhotoOrganizer();
		}

        /// <summary>
        /// Unlike the default constructor, this one builds the grid and fills dates immediately.
        /// The Load handler builds the grid only when it has no rows yet, and RegistryKey is never set here.
        /// </summary>
        public PhotoCalendar(System.DateTime date) 
		{
            // This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Same logger setup as the default constructor; it must come before LoadGridControl,
            // whose catch block logs through it.
            fileLogger = Logger.CreateFileLogger(Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r");
            fileLogger.IsBufferingEnabled = true;
            fileLogger.BufferSize = 1000;
            fileLogger.Level = Level.Exception;
            fileLogger.Open();
            LoadGridControl();
            startDate = date;
            // Runs after startDate holds the given date, so the grid shows that date's month.
            SetCalendarBody();
            dailyNotesTable = new Hashtable();
            m_document = new PhotoAlbumDocument();
            photoPreview.FitToPage = true;
            photoPreview.UsePreview = true;
            timerClock.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimer);
            timerClock.Interval = 1000;
            timerClock.Enabled = false;
            InitXPButtons();
		}

        /// <summary>
        /// Saves pending notes first, while the logger is still open, because SaveDailNotes reports
        /// its failures through it. The save runs whether disposing is true or false.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (bDailyNotesChanged)
            {
                SaveDailNotes();
            }
            if (fileLogger != null)
            {
                fileLogger.Close();
            }
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // Base disposal comes last, after the notes and logger are handled.
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		/// 
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoCalendar));
            this.statusBarPhotoCalendar = new System.Windows.Forms.StatusBar();
            this.groupBoxLeft = new System.Windows.Forms.GroupBox();
            this.statusBarCalendar = new System.Windows.Forms.StatusBar();
            this.gridControl = new BrileTor.PhotoCalendar.GridControl();
            this.splitterVertical = new System.Windows.Forms.Splitter();
            this.groupBoxRight = new System.Windows.Forms.GroupBox();
            this.colorTrackBarSpeed = new BrileTor.ExtendedInterface.ColorTrackBar();
            this.xpButtonBack = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonStopPlay = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonNext = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonStartPlay = new BrileTor.ExtendedInterface.XPButton();
            this.groupBoxRightBottom = new System.Windows.Forms.GroupBox();
            this.richTextBoxPhotos = new System.Windows.Forms.RichTextBox();
            this.statusBarDailyNotes = new System.Windows.Forms.StatusBar();
            this.statusBarPanel4 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel5 = new System.Windows.Forms.StatusBarPanel();
            this.splitterHorizontal = new System.Windows.Forms.Splitter();
            this.statusBarPhotos = new System.Windows.Forms.StatusBar();
            this.statusBarPhotoPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPhotoPanelGo = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPhotoPanelPlay = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPhotoPanelSpring = new System.Windows.Forms.StatusBarPanel();
            this.groupBoxRightTop = new System.Windows.Forms.GroupBox();
            this.photoPreview = new BrileTor.PhotoBrowser.PhotoAlbumBrowser();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxLeft.SuspendLayout();
            this.groupBoxRight.SuspendLayout();
            this.groupBoxRightBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPhotoPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPhotoPanelGo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPhotoPanelPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPhotoPanelSpring)).BeginInit();
            this.groupBoxRightTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBarPhotoCalendar
            // 
            this.statusBarPhotoCalendar.Location = new System.Drawing.Point(0, 370);
            this.statusBarPhotoCalendar.Name = "statusBarPhotoCalendar";
            this.statusBarPhotoCalendar.Size = new System.Drawing.Size(664, 22);
            this.statusBarPhotoCalendar.TabIndex = 0;
            // 
            // groupBoxLeft
            // 
            this.groupBoxLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.statusBarCalendar,
            this.gridControl});
            this.groupBoxLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxLeft.Name = "groupBoxLeft";
            this.groupBoxLeft.Size = new System.Drawing.Size(200, 370);
            this.groupBoxLeft.TabIndex = 1;
            this.groupBoxLeft.TabStop = false;
            // 
            // statusBarCalendar
            // 
            this.statusBarCalendar.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusBarCalendar.Location = new System.Drawing.Point(3, 16);
            this.statusBarCalendar.Name = "statusBarCalendar";
            this.statusBarCalendar.Size = new System.Drawing.Size(194, 22);
            this.statusBarCalendar.TabIndex = 1;
            this.statusBarCalendar.Visible = false;
            // 
            // gridControl
            // 
            this.gridControl.AllowDrop = true;
            this.gridControl.BackColor = System.Drawing.SystemColors.Window;
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridControl.DockPadding.Top = 10;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.EditMode = true;
            this.gridControl.GridLine = BrileTor.PhotoCalendar.GridControl.GridLineStyle.Both;
            this.gridControl.GridLineColor = System.Drawing.SystemColors.Highlight;
            this.gridControl.GridOpacity = 100;
            this.gridControl.Image = null;
            this.gridControl.ImageStyle = BrileTor.PhotoCalendar.GridControl.ImageStyleType.Stretch;
            this.gridControl.Location = new System.Drawing.Point(3, 16);
            this.gridControl.LockUpdates = false;
            this.gridControl.Name = "gridControl";
            this.gridControl.SelectionMode = BrileTor.PhotoCalendar.GridControl.SelectionModeType.CellSelect;
            this.gridControl.Size = new System.Drawing.Size(194, 351);
            this.gridControl.TabIndex = 0;
            this.gridControl.ToolTips = true;
            this.gridControl.OnCellDoubleClicked += new BrileTor.PhotoCalendar.GridControl.CellDoubleDelegate(this.gridControl_OnCellDoubleClicked);
            this.gridControl.OnCellSelect += new BrileTor.PhotoCalendar.GridControl.CellSelectDelegate(this.gridControl_OnCellSelect);
            // 
            // splitterVertical
            // 
            this.splitterVertical.Location = new System.Drawing.Point(200, 0);
            this.splitterVertical.Name = "splitterVertical";
            this.splitterVertical.Size = new System.Drawing.Size(3, 370);
            this.splitterVertical.TabIndex = 2;
            this.splitterVertical.TabStop = false;
            this.splitterVertical.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterVertical_SplitterMoved);
            // 
            // groupBoxRight
            // 
            this.groupBoxRight.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.colorTrackBarSpeed,
            this.xpButtonBack,
            this.xpButtonStopPlay,
            this.xpButtonNext,
            this.xpButtonStartPlay,
            this.groupBoxRightBottom,
            this.splitterHorizontal,
            this.statusBarPhotos,
            this.groupBoxRightTop});
            this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRight.Location = new System.Drawing.Point(203, 0);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.Size = new System.Drawing.Size(461, 370);
            this.groupBoxRight.TabIndex = 3;
            this.groupBoxRight.TabStop = false;
            // 
            // colorTrackBarSpeed
            // 
            this.colorTrackBarSpeed.BarBorderColor = System.Drawing.Color.Silver;
            this.colorTrackBarSpeed.BarColor = System.Drawing.Color.White;
            this.colorTrackBarSpeed.BarOrientation = BrileTor.ExtendedInterface.Orientations.Horizontal;
            this.colorTrackBarSpeed.ControlCornerStyle = BrileTor.ExtendedInterface.CornerStyles.Rounded;
            this.colorTrackBarSpeed.Location = new System.Drawing.Point(256, 112);
            this.colorTrackBarSpeed.Maximum = 10;
            this.colorTrackBarSpeed.MaximumValueSide = BrileTor.ExtendedInterface.Poles.East;
            this.colorTrackBarSpeed.Minimum = 1;
            this.colorTrackBarSpeed.Name = "colorTrackBarSpeed";
            this.colorTrackBarSpeed.Size = new System.Drawing.Size(150, 25);
            this.colorTrackBarSpeed.TabIndex = 4;
            this.toolTipInfo.SetToolTip(this.colorTrackBarSpeed, "Adjusing playing speed");
            this.colorTrackBarSpeed.TrackerBorderColor = System.Drawing.Color.Black;
            this.colorTrackBarSpeed.TrackerColor = System.Drawing.Color.DarkGray;
            this.colorTrackBarSpeed.TrackerSize = 10;
            this.colorTrackBarSpeed.Value = 5;
            this.colorTrackBarSpeed.ValueChanged += new BrileTor.ExtendedInterface.ColorTrackBar.ValueChangedEventHandler(this.colorTrackBarSpeed_ValueChanged);
            this.colorTrackBarSpeed.MouseMove += new System.Windows.Forms.MouseEventHandler(this.colorTrackBarSpeed_MouseMove);
            this.colorTrackBarSpeed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorTrackBarSpeed_MouseDown);
            // 
            // xpButtonBack
            // 
            this.xpButtonBack.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonBack.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonBack.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonBack.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Tile;
            this.xpButtonBack.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonBack.Image")));
            this.xpButtonBack.Location = new System.Drawing.Point(88, 112);
            this.xpButtonBack.Name = "xpButtonBack";
            this.xpButtonBack.Pressed = false;
            this.xpButtonBack.Size = new System.Drawing.Size(32, 23);
            this.xpButtonBack.TabIndex = 0;
            this.toolTipInfo.SetToolTip(this.xpButtonBack, "Previous");
            this.xpButtonBack.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonBack.Click += new System.EventHandler(this.xpButtonBack_Click);
            // 
            // xpButtonStopPlay
            // 
            this.xpButtonStopPlay.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonStopPlay.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonStopPlay.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonStopPlay.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Tile;
            this.xpButtonStopPlay.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonStopPlay.Image")));
            this.xpButtonStopPlay.Location = new System.Drawing.Point(136, 112);
            this.xpButtonStopPlay.Name = "xpButtonStopPlay";
            this.xpButtonStopPlay.Pressed = false;
            this.xpButtonStopPlay.Size = new System.Drawing.Size(32, 23);
            this.xpButtonStopPlay.TabIndex = 1;
            this.toolTipInfo.SetToolTip(this.xpButtonStopPlay, "Stop playing");
            this.xpButtonStopPlay.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonStopPlay.Click += new System.EventHandler(this.xpButtonStopPlay_Click);
            // 
            // xpButtonNext
            // 
            this.xpButtonNext.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonNext.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonNext.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonNext.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Tile;
            this.xpButtonNext.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonNext.Image")));
            this.xpButtonNext.Location = new System.Drawing.Point(32, 112);
            this.xpButtonNext.Name = "xpButtonNext";
            this.xpButtonNext.Pressed = false;
            this.xpButtonNext.Size = new System.Drawing.Size(40, 23);
            this.xpButtonNext.TabIndex = 2;
            this.toolTipInfo.SetToolTip(this.xpButtonNext, "Next");
            this.xpButtonNext.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonNext.Click += new System.EventHandler(this.xpButtonNext_Click);
            // 
            // xpButtonStartPlay
            // 
            this.xpButtonStartPlay.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonStartPlay.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonStartPlay.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonStartPlay.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Tile;
            this.xpButtonStartPlay.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonStartPlay.Image")));
            this.xpButtonStartPlay.Location = new System.Drawing.Point(184, 112);
            this.xpButtonStartPlay.Name = "xpButtonStartPlay";
            this.xpButtonStartPlay.Pressed = false;
            this.xpButtonStartPlay.Size = new System.Drawing.Size(32, 23);
            this.xpButtonStartPlay.TabIndex = 3;
            this.toolTipInfo.SetToolTip(this.xpButtonStartPlay, "Start playing");
            this.xpButtonStartPlay.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonStartPlay.Click += new System.EventHandler(this.xpButtonStartPlay_Click);
            // 
            // groupBoxRightBottom
            // 
            this.groupBoxRightBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.richTextBoxPhotos,
            this.statusBarDailyNotes});
            this.groupBoxRightBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRightBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRightBottom.Location = new System.Drawing.Point(3, 188);
            this.groupBoxRightBottom.Name = "groupBoxRightBottom";
            this.groupBoxRightBottom.Size = new System.Drawing.Size(455, 179);
            this.groupBoxRightBottom.TabIndex = 3;
            this.groupBoxRightBottom.TabStop = false;
            // 
            // richTextBoxPhotos
            // 
            this.richTextBoxPhotos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxPhotos.Location = new System.Drawing.Point(3, 38);
            this.richTextBoxPhotos.Name = "richTextBoxPhotos";
            this.richTextBoxPhotos.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBoxPhotos.Size = new System.Drawing.Size(449, 138);
            this.richTextBoxPhotos.TabIndex = 1;
            this.richTextBoxPhotos.Text = "";
            this.toolTipInfo.SetToolTip(this.richTextBoxPhotos, "Enter or edit daily notes");
            this.richTextBoxPhotos.TextChanged += new System.EventHandler(this.richTextBoxPhotos_TextChanged);
            // 
            // statusBarDailyNotes
            // 
            this.statusBarDailyNotes.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusBarDailyNotes.Location = new System.Drawing.Point(3, 16);
            this.statusBarDailyNotes.Name = "statusBarDailyNotes";
            this.statusBarDailyNotes.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel4,
            this.statusBarPanel5});
            this.statusBarDailyNotes.ShowPanels = true;
            this.statusBarDailyNotes.Size = new System.Drawing.Size(449, 22);
            this.statusBarDailyNotes.TabIndex = 0;
            // 
            // statusBarPanel4
            // 
            this.statusBarPanel4.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanel4.Width = 10;
            // 
            // statusBarPanel5
            // 
            this.statusBarPanel5.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanel5.Text = "Daily Notes:";
            // 
            // splitterHorizontal
            // 
            this.splitterHorizontal.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterHorizontal.Location = new System.Drawing.Point(3, 185);
            this.splitterHorizontal.Name = "splitterHorizontal";
            this.splitterHorizontal.Size = new System.Drawing.Size(455, 3);
            this.splitterHorizontal.TabIndex = 2;
            this.splitterHorizontal.TabStop = false;
            this.splitterHorizontal.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterHorizontal_SplitterMoved);
            // 
            // statusBarPhotos
            // 
            this.statusBarPhotos.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusBarPhotos.Location = new System.Drawing.Point(3, 160);
            this.statusBarPhotos.Name = "statusBarPhotos";
            this.statusBarPhotos.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPhotoPanel1,
            this.statusBarPhotoPanelGo,
            this.statusBarPhotoPanelPlay,
            this.statusBarPhotoPanelSpring});
            this.statusBarPhotos.ShowPanels = true;
            this.statusBarPhotos.Size = new System.Drawing.Size(455, 25);
            this.statusBarPhotos.TabIndex = 1;
            // 
            // statusBarPhotoPanel1
            // 
            this.statusBarPhotoPanel1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPhotoPanel1.Width = 10;
            // 
            // statusBarPhotoPanelGo
            // 
            this.statusBarPhotoPanelGo.MinWidth = 60;
            this.statusBarPhotoPanelGo.Width = 60;
            // 
            // statusBarPhotoPanelPlay
            // 
            this.statusBarPhotoPanelPlay.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPhotoPanelPlay.MinWidth = 60;
            this.statusBarPhotoPanelPlay.Width = 60;
            // 
            // statusBarPhotoPanelSpring
            // 
            this.statusBarPhotoPanelSpring.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPhotoPanelSpring.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPhotoPanelSpring.Width = 309;
            // 
            // groupBoxRightTop
            // 
            this.groupBoxRightTop.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.photoPreview});
            this.groupBoxRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxRightTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRightTop.Location = new System.Drawing.Point(3, 16);
            this.groupBoxRightTop.Name = "groupBoxRightTop";
            this.groupBoxRightTop.Size = new System.Drawing.Size(455, 144);
            this.groupBoxRightTop.TabIndex = 0;
            this.groupBoxRightTop.TabStop = false;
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
            this.photoPreview.Size = new System.Drawing.Size(449, 125);
            this.photoPreview.TabIndex = 0;
            this.photoPreview.UsePreview = false;
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.ShowAlways = true;
            // 
            // PhotoCalendar
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBoxRight,
            this.splitterVertical,
            this.groupBoxLeft,
            this.statusBarPhotoCalendar});
            this.Name = "PhotoCalendar";
            this.Size = new System.Drawing.Size(664, 392);
            this.Load += new System.EventHandler(this.PhotoCalendar_Load);
            this.SizeChanged += new System.EventHandler(this.PhotoCalendar_SizeChanged);
            this.groupBoxLeft.ResumeLayout(false);
            this.groupBoxRight.ResumeLayout(false);
            this.groupBoxRightBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPhotoPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPhotoPanelGo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPhotoPanelPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPhotoPanelSpring)).EndInit();
            this.groupBoxRightTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The setter replaces the list reference and repopulates every body cell and the preview
        /// for the current range; the getter returns the same list object.
        /// </summary>
        public ArrayList PhotoList
        {
            set
            {
                photoList = value;
                // Returns early from cell painting if the grid is not built yet, though the photo
                // document is still rebuilt first.
                PopulateCalendarBody();
            }

            get
            {
                return photoList;
            }
        }

        /// <summary>
        /// Write-only; assigning holidays repopulates the grid so each cell's Holiday text is
        /// recomputed.
        /// </summary>
        public HolidayClass[] Holidays
        {
            set
            {
                m_holidays = value;
                PopulateCalendarBody();
            }
        }

        /// <summary>
        /// Lays out the month of the new value before populating, because PopulateCalendarBody
        /// reads the DateTime Tags that SetCalendarBody writes.
        /// </summary>
        public DateTime StartDate
        {
            set
            {
                startDate = value;
                SetCalendarBody();
                PopulateCalendarBody();
            }

            get
            {
                return startDate;
            }
        }

        /// <summary>
        /// Changing only the end leaves the month layout unchanged, since SetCalendarBody reads
        /// startDate; the new end takes effect at the next photo document rebuild.
        /// </summary>
        public DateTime EndDate
        {
            set
            {
                endDate = value;
                SetCalendarBody();
            }

            get
            {
                return endDate;
            }
        }

        /// <summary>
        /// True once the notes box has raised TextChanged at any time since construction.
        /// </summary>
        public bool DailyNotesChanged
        {
            get
            {
                return bDailyNotesChanged;
            }
        }

        /// <summary>
        /// Returns the live table, not a copy. RestoreDailyNotes replaces the reference, so a table
        /// obtained before a restore no longer reflects stored notes.
        /// </summary>
        public Hashtable DailyNotesHashtable
        {
            get
            {
                return dailyNotesTable;
            }
        }

        /// <summary>
        /// Keeps fixed proportions: for a 664 x 392 control the left group becomes 498 wide and the
        /// preview group 176 high. The cells and buttons are then re-laid out to match.
        /// </summary>
        private void PhotoCalendar_SizeChanged(object sender, System.EventArgs e)
        {
            splitterHorizontal.Left = (int)(this.Width * 0.75);
            groupBoxLeft.Width = (int)(this.Width * 0.75);
            groupBoxRightTop.Height = (int)(this.Height * 0.45);
            ResizeCalendarCells();
            SetPlayButtonPosition();
        }

        /// <summary>
        /// Builds a 7 x 7 grid: row 0 holds weekday names and rows 1 to 6 hold 42 day cells.
        /// Calling it again would append another seven rows and columns, which is why the Load
        /// handler calls it only when the grid has no rows.
        /// </summary>
        public void LoadGridControl()
        {
            try
            {
                int headerRowHeight = 20;
                int tileHeight;
                int tileWidth;

                tileWidth = gridControl.Width / 7;
                tileHeight = (gridControl.Height - headerRowHeight) / 6;
                if (tileHeight == 0)
                {
                    tileHeight = 14;
                }

                if (tileWidth == 0)
                {
                    tileWidth = 14;
                }

                gridControl.LockUpdates = true;
                for (int i = 0; i < 7; i++)
                {
                    gridControl.AddRow();
                }

                for (int i = 0; i < 7; i++)
                {
                    gridControl.AddColumn();
                }

                // Fixed row and column sizes; ResizeCalendarCells alone sets them.
                for (int i = 0; i < 7; i++)
                {
                    gridControl.GetRow(i).CanResize = false;
                }

                for (int i = 0; i < 7; i++)
                {
                    gridControl.GetColumn(i).CanResize = false;
                }

                // resize the cell
                ResizeCalendarCells();


                // Assign colors to cells to create a shaded look
                int rowIndex = 255;
                int colorStep = 10;
                // Shading per body row: the green and blue channels restart at 255 and drop 10 per
                // column, giving 245 in column 0 down to 185 in column 6, with alpha 75.
                for (int row=1; row<gridControl.rowList.Count; ++row) 
                {
                    rowIndex = 255;
                    for (int col=0; col<gridControl.colList.Count; ++col)
                    {
                        rowIndex -= colorStep;
                        // With seven columns the value never drops below 185, so this clamp only
                        // matters if more columns are added.
                        if (rowIndex < 0)
                        {
                            rowIndex = 0;
                        }
                        gridControl.GetCell(row,col).BackColor = Color.FromArgb(75,rowIndex,rowIndex,255);
                    }
                }
                // Fills the DateTime Tag of every body cell, which later code casts without a type
                // check.
                SetCalendarBody();

                gridControl.GetColumn(0).Header = false;
                gridControl.GetRow(0).Header = false;

                for (int i = 0; i < gridControl.colList.Count; ++i)
                {
                    gridControl.GetCell(0, i).HorizontalAlignment = Cell.HorizontalAlignmentType.Center;
                    gridControl.GetCell(0, i).TextColor = Color.Blue;
                    gridControl.GetCell(0, i).FontName = "Arial";
                    gridControl.GetCell(0, i).FontStyle = FontStyle.Bold;
                    gridControl.GetCell(0, i).TextHeight = 11;
                    gridControl.GetCell(0, i).VerticalAlignment = Cell.VerticalAlignmentType.Center;
                    gridControl.GetCell(0, i).CanEdit = false;
                }

                // Column index equals the DayOfWeek number (Sunday is 0). SetCalendarBody relies
                // on this when it places day 1 in column (int)DayOfWeek.
                gridControl.GetCell(0, 0).Value = DayOfWeek.Sunday.ToString();
                gridControl.GetCell(0, 1).Value = DayOfWeek.Monday.ToString();
                gridControl.GetCell(0, 2).Value = DayOfWeek.Tuesday.ToString();
                gridControl.GetCell(0, 3).Value = DayOfWeek.Wednesday.ToString();
                gridControl.GetCell(0, 4).Value = DayOfWeek.Thursday.ToString();
                gridControl.GetCell(0, 5).Value = DayOfWeek.Friday.ToString();
                gridControl.GetCell(0, 6).Value = DayOfWeek.Saturday.ToString();

                // Body cells are read-only, with the day number at top-left and any thumbnail
                // stretched to fill the cell.
                for (int row=1; row<gridControl.rowList.Count; ++row) 
                {
                    for (int col=0; col<gridControl.colList.Count; ++col)
                    {
                        gridControl.GetCell(row,col).HorizontalAlignment = Cell.HorizontalAlignmentType.Left; 
                        gridControl.GetCell(row,col).VerticalAlignment = Cell.VerticalAlignmentType.Top; 
                        gridControl.GetCell(row,col).TextHeight = 11;
                        gridControl.GetCell(row,col).FontStyle = FontStyle.Bold; 
                        gridControl.GetCell(row,col).FontName = "Arial" ;
                        gridControl.GetCell(row,col).CanEdit = false;
                        gridControl.GetCell(row,col).ImageAlignment = Cell.ImageAlignmentType.Stretch;
                    }
                }

                gridControl.LockUpdates = false;
                gridControl.AdjustScrollbars();
            }
            catch (Exception excp)
            {
                // The full exception goes to the log at Debug level, followed by a short
                // Exception-level entry.
                fileLogger.Log(Level.Debug, "PhotoCalendar:LoadGridControl - " + excp.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:LoadGridControl - Error");
            }
        }

        /// <summary>
        /// Lays out 42 dates across rows 1 to 6: leading days of the previous month in gray, the
        /// whole month in black, then next-month days in gray. Example for March 2004, which starts
        /// on Monday: row 1 is Feb 29, then Mar 1 to 6; rows 2 to 6 hold Mar 7 to 31 and Apr 1 to
        /// 10.
        /// </summary>
        private void SetCalendarBody()
        {
            try
            {
                DateTime startDay;
                int totalDays;
                int columns;
                DayOfWeek sSunday;

                // Only the year and month of startDate matter here; the day of the first of the
                // month gives the column where the month begins.
                startDay = new System.DateTime(startDate.Year, startDate.Month, 1);
                sSunday = startDay.DayOfWeek;

                columns = (int)sSunday;
                totalDays = System.DateTime.DaysInMonth(startDate.Year, startDate.Month);

                int daysLastMonth, lastmonth, nextmonth, lastyear, nextyear;
            
                // A January grid takes its leading days from December of the previous year, and a
                // December grid gives its trailing cells January dates of the next year.
                if (startDate.Month == 1)
                {
                    lastmonth = 12;
                    lastyear = startDate.Year - 1;
                    daysLastMonth = System.DateTime.DaysInMonth(startDate.Year, 12);
                }
                else
                {
                    lastmonth = startDate.Month-1;
                    lastyear = startDate.Year;
                    daysLastMonth = System.DateTime.DaysInMonth(startDate.Year, startDate.Month-1);
                }

                if (startDate.Month == 12)
                {
                    nextmonth = 1;
                    nextyear = startDate.Year + 1;
                }
                else
                {
                    nextmonth = startDate.Month+1;
                    nextyear = startDate.Year;
                }

                // Column of the first day of the month; 0 means the month starts on Sunday.
                int index = (int)sSunday;
                for (int row=1; row<gridControl.rowList.Count; ++row) 
                {
                    for (int col=0; col<gridControl.colList.Count; ++col)
                    {
                        gridControl.GetCell(row,col).Value = "";
                    }
                }

                // First previous-month date shown. For March 2004, 29 - 1 + 1 gives Feb 29 in
                // column 0.
                int day = daysLastMonth - columns + 1;
                int counter = 1;
                int counter2 = 1;

                // A Sunday start fills all of row 1 with the last seven days of the previous
                // month. For February 2004 that is Jan 25 to 31, with Feb 1 moving to row 2.
                if (index == 0)
                {
                    day = daysLastMonth - 6;
                }

                for (int row=1; row<gridControl.rowList.Count; ++row) 
                {
                    for (int col=0; col<gridControl.colList.Count; ++col)
                    {
                        if (row == 1)
                        {
                            if (index == 0)
                            {
                                gridControl.GetCell(row,col).Tag = new DateTime(lastyear, lastmonth, day);
                                gridControl.GetCell(row,col).Value = day++;
                                gridControl.GetCell(row,col).TextColor = Color.Gray;
                            }
                            else
                            {
                                if (col >= index)
                                {
                                    gridControl.GetCell(row,col).Tag = new DateTime(startDate.Year, startDate.Month, counter);
                                    gridControl.GetCell(row,col).Value = counter++;
                                    gridControl.GetCell(row,col).TextColor = Color.Black;
                                }
                                else
                                {
                                    gridControl.GetCell(row,col).Tag = new DateTime(lastyear, lastmonth, day);
                                    gridControl.GetCell(row,col).Value = day++;
                                    gridControl.GetCell(row,col).TextColor = Color.Gray;
                                }
                            }  
                        }
                        else
                        {
                            // Rows 2 onward continue the month's counter; once it passes the
                            // month's length, counter2 numbers next month's days from 1.
                            if (counter <= totalDays)
                            {
                                gridControl.GetCell(row,col).Tag = new DateTime(startDate.Year, startDate.Month, counter);
                                gridControl.GetCell(row,col).Value = counter++;
                                gridControl.GetCell(row,col).TextColor = Color.Black;
                            }
                            else
                            {
                                gridControl.GetCell(row,col).Tag = new DateTime(nextyear, nextmonth, counter2);
                                gridControl.GetCell(row,col).TextColor = Color.Gray;
                                gridControl.GetCell(row,col).Value = counter2++;
                            }
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:SetCalendarBody - " + excp.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:SetCalendarBody - Error");
            }
        }

        /// <summary>
        /// Matches photos by month and day only, so photos of the same calendar day from any year
        /// share a cell. Returns the first match's thumbnail and reports the number of matches
        /// through caption; three matches give caption 3.
        /// </summary>
        private Bitmap ImageOnDate(DateTime dt, out int caption)
        {
            int count = 0;
            Bitmap bmp = null;
            for (int i=0; i<photoList.Count; ++i)
            {
                PhotoEntry pe = (PhotoEntry) photoList[i];
                if (dt.Month == pe.FileDate.Month)
                {
                    if (dt.Day == pe.FileDate.Day)
                    {
                        // If reading a thumbnail throws, that photo is not counted, and the next
                        // match is tried for the image.
                        try
                        {
                            if (count == 0)
                            {
                                bmp = pe.Thumnail;
                            }
                            ++count;
                        }
                        catch (Exception ex)
                        {
                            ex.ToString();
                        }
                    }
                }
            }
            caption = count;
            return bmp;
        }
        
        /// <summary>
        /// Uses the same month-and-day match as ImageOnDate, year ignored. Returns an empty list,
        /// not null, when nothing matches.
        /// </summary>
        private ArrayList PhotoEntryOnDate(DateTime dt)
        {
            ArrayList entryGroup = new ArrayList();
            for (int i=0; i<photoList.Count; ++i)
            {
                PhotoEntry pe = (PhotoEntry) photoList[i];
                if (dt.Month == pe.FileDate.Month)
                {
                    if (dt.Day == pe.FileDate.Day)
                    {
                        entryGroup.Add(pe);
                    }
                }
            }
            return entryGroup;
        }

        /// <summary>
        /// Returns "" when there are no holidays or no match. Later matches overwrite earlier ones,
        /// except that an "Important Dates" entry is appended after existing text with ", ". For
        /// example, a country holiday followed by an Important Dates entry gives "Holiday, Entry",
        /// while the reverse order keeps only the country holiday.
        /// </summary>
        private string HolidayOnDate(DateTime dt)
        {
            string holidayInfo = "";
            try
            {
                if (m_holidays == null)
                    return holidayInfo;
            
                foreach (HolidayClass holidayclass in m_holidays)
                {
                    foreach (Holiday holiday in holidayclass.Holidays)
                    {
                        // Called with the cell's year before Day and Month are compared, so the
                        // comparison uses that year's dates.
                        holiday.CalcDay(dt.Year);
                        if ((holiday.Day == dt.Day) && (holiday.Month == dt.Month))
                        {
                            if ((holidayInfo.Length>1) && (holidayclass.CountryName == "Important Dates"))
                            {
                                holidayInfo = holidayInfo + ", " + holiday.Description;
                            }
                            else
                            {
                                holidayInfo = holiday.Description;
                            }
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:HolidayOnDate - " + excp.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:HolidayOnDate - Error");
            }
            return holidayInfo;
        }

        /// <summary>
        /// Clears the old marks, rebuilds the preview document for startDate through endDate, then
        /// marks each body cell. Cells get a thumbnail, count caption and tooltip only when a photo
        /// matches; a day with notes but no photos gets no tooltip.
        /// </summary>
        private void PopulateCalendarBody()
        {
            try
            {
                int caption;
                string notes;
                Bitmap bmp;
                ClearAllImages();
                // Must follow ClearAllImages, which may leave m_document null;
                // GeneratePhotoDocument creates the new one.
                GeneratePhotoDocument();
                // Returns before touching cells when the grid has not been built, for example when
                // PhotoList is set before Load.
                if ((gridControl.colList == null) || (gridControl.rowList == null) || (gridControl.colList.Count == 0) || (gridControl.rowList.Count == 0)) 
                    return;
            
                int row_width = gridControl.GetRow(1).Size;
                int col_width = gridControl.GetColumn(1).Size;
            
                for (int r=1; r<gridControl.rowList.Count; ++r) 
                {
                    for (int c=0; c<gridControl.colList.Count; ++c)
                    {
                        Cell cell = gridControl.GetCell(r,c);
                        DateTime date = (DateTime) cell.Tag;
                        notes = GetDailyNotes(date);
                        cell.Holiday = HolidayOnDate(date);
                        bmp = ImageOnDate(date, out caption);
                        if (bmp != null)
                        {
                            cell.Image = bmp;
                            if (caption > 0)
                            {
                                // Tooltip example: two photos and a stored note "Beach" give "2
                                // photos\n Beach".
                                cell.Caption = caption.ToString();
                                cell.TipText = caption.ToString();
                                if (caption == 1)
                                    cell.TipText += " photo";
                                else
                                    cell.TipText += " photos";
                                if (notes != null)
                                {
                                    cell.TipText += "\n ";
                                    cell.TipText += notes;
                                }
                            }
                            if (cell.Image != null)
                            {
                                gridControl.InvalidateCell(cell,true);
                            }
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:PopulateCalendarBody - " + excp.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:PopulateCalendarBody - Error");
            }
        }

        /// <summary>
        /// Disposes the album only when it holds images and then leaves m_document null. The
        /// slideshow stops and its buttons are disabled if the timer was running. Every body cell
        /// loses its tip, caption, holiday text and image; the header row is left alone.
        /// </summary>
        private void ClearAllImages()
        {
            if (m_document.Images.Count > 0)
            {
                m_document.Dispose();
                m_document = null;
                if (timerClock.Enabled == true)
                {
                    timerClock.Enabled = false;
                    xpButtonBack.Enabled = false;
                    xpButtonNext.Enabled = false;
                    xpButtonStartPlay.Enabled = false;
                    xpButtonStopPlay.Enabled = false;
                }
            }

            
            for (int r=1; r<gridControl.rowList.Count; ++r) 
            {
                for (int c=0; c<gridControl.colList.Count; ++c)
                {
                    gridControl.GetCell(r,c).TipText = "";
                    gridControl.GetCell(r,c).Caption = "";
                    gridControl.GetCell(r,c).Holiday = "";
                    if (gridControl.GetCell(r,c).Image != null)
                    {
                        gridControl.GetCell(r,c).Image = null;
                    }
                }
            }
        }

        /// <summary>
        /// Unselects body cells only, leaving the weekday header row untouched.
        /// </summary>
        private void ClearAllSelections()
        {
            for (int r=1; r<gridControl.rowList.Count; ++r) 
            {
                for (int c=0; c<gridControl.colList.Count; ++c)
                {
                    gridControl.GetCell(r,c).Selected = false;
                }
            }
        }

        /// <summary>
        /// Selects a range from outside the control, without changing which month is shown, so only
        /// dates visible in the grid get highlighted. A range equal to the current one by month and
        /// day is ignored, even when the years differ.
        /// </summary>
        public void DateSelected(DateTime start, DateTime end)
        {
            try
            {

                if ((startDate.Month == start.Month) && (startDate.Day == start.Day) &&
                    (endDate.Month == end.Month) && (endDate.Day == end.Day))
                    return;
            
                // Notes are loaded only for a single-day pick, whatever year the two ends carry;
                // for a real range the previous notes are saved and the box is cleared.
                if ((start.Month == end.Month) && (start.Day == end.Day))
                {
                    // Saves the box under the previous startDate only when it has text or the user
                    // edited it. An emptied box thus deletes the old note, while an untouched
                    // empty box changes nothing.
                    if (richTextBoxPhotos.Text.Length > 0 || richTextBoxPhotos.Modified)
                    {
                        // save the previous notes first...
                        AddDailyNotes(richTextBoxPhotos.Text.ToString(), startDate);
                        richTextBoxPhotos.Clear();
                    }
                
                    // Display daily notes 
                    richTextBoxPhotos.Text = GetDailyNotes(start);
                }
                else if (richTextBoxPhotos.Text.Length > 0 || richTextBoxPhotos.Modified)
                {
                    AddDailyNotes(richTextBoxPhotos.Text.ToString(), startDate);
                    richTextBoxPhotos.Clear();
                }
                // The new ends are set only after the notes were saved under the old startDate;
                // reversing this order would file the text under the new day.
                startDate = start;
                endDate = end;
                ClearAllSelections();
                for (int r=1; r<gridControl.rowList.Count; ++r) 
                {
                    for (int c=0; c<gridControl.colList.Count; ++c)
                    {
                        DateTime date = (DateTime) gridControl.GetCell(r,c).Tag;
                        // Compares full DateTime values, year included, unlike the month-and-day
                        // checks above.
                        if ((date >= start) && (date <= end))
                        {
                            gridControl.GetCell(r,c).Selected = true;
                        }
                    }
                }
                // Rebuilds the preview album for the new range, which also stops any running
                // slideshow.
                GeneratePhotoDocument();
            }
            catch (Exception excp)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:DateSelected - " + excp.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:DateSelected - Error");
            }
        }

        /// <summary>
        /// Sets a 20 px header row and splits the rest of the height evenly over six body rows and
        /// the width over seven columns, using integer division. For a 194 x 351 grid, columns are
        /// 27 wide and body rows 55 high, leaving a few pixels unused.
        /// </summary>
        private void ResizeCalendarCells()
        {
            try
            {
                int headerRowHeight = 20;
                int tileHeight;
                int tileWidth;

                tileWidth = gridControl.Width / 7;

                // Returns early before the grid exists, because the constructor's layout events
                // can arrive first.
                if ((gridControl.rowList == null) || (gridControl.rowList.Count == 0) || (gridControl.colList == null) || (gridControl.colList.Count == 0))
                    return;

                tileHeight = (gridControl.Height - headerRowHeight) / 6;
                
                gridControl.GetRow(0).Size = headerRowHeight;
                for (int rowIndex=1; rowIndex<gridControl.rowList.Count; ++rowIndex)
                {
                    gridControl.GetRow(rowIndex).Size = tileHeight;
                }

                for (int colIndex=0; colIndex<gridControl.colList.Count; ++colIndex)
                {
                    gridControl.GetColumn(colIndex).Size = tileWidth;
                }
            }
            catch (Exception excp)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:ResizeCalendarCells - " + excp.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:ResizeCalendarCells - Error");
            }
        }

        /// <summary>
        /// Applies the same proportions as the size handler, builds the grid if a constructor has
        /// not, lays out the current month and reads the notes file. Photos appear in cells only
        /// after PhotoList, Holidays or StartDate is set while the grid exists.
        /// </summary>
        private void PhotoCalendar_Load(object sender, System.EventArgs e)
        {
            try
            {
                splitterHorizontal.Left = (int)(this.Width * 0.75);
                groupBoxLeft.Width = (int)(this.Width * 0.75);
                groupBoxRightTop.Height = (int)(this.Height * 0.45);
                if ((gridControl.rowList == null) || (gridControl.rowList.Count == 0))
                {
                    LoadGridControl();
                }
                SetCalendarBody();
                // Reading the file also replaces the notes table and mirrors it into the registry.
                OpenDailNotes();
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:PhotoCalendar_Load - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:PhotoCalendar_Load - Error");
            }
        }

        /// <summary>
        /// Moving the vertical splitter changes the grid's width, so the cell sizes and button
        /// positions are recomputed.
        /// </summary>
        private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            ResizeCalendarCells();
            SetPlayButtonPosition();
        }
      
        private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {

        }
        
        /// <summary>
        /// Adds one ImageEntry per file name to m_document on a thread-pool worker while a modal
        /// progress window is shown. The work item is queued before ShowDialog because ShowDialog
        /// blocks this thread. Afterwards the playback buttons are set the same way as in
        /// GeneratePhotoDocument.
        /// </summary>
        private void GenerateThumnails(string[] fileNames)
        {
            try
            {
                // bring up progress window while image resizing
                ProgressWindow progressWindow = new ProgressWindow();
                progressWindow.Text = "Generating images";
                progressWindow.fileNames = fileNames;
                // The worker adds images to this same album object, so it must not be replaced
                // while the dialog is open.
                progressWindow.photoDoc = m_document;
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(GenerateThumnailWorker), progressWindow);
                progressWindow.ShowDialog();

                if (m_document.Images.Count > 0) {
                    this.photoPreview.Document = m_document;
                    this.photoPreview.CurrentIndex = 0;
                    if (m_document.Images.Count > 1)
                    {
                        EnablePlayButton(true);
                    }
                    else
                    {
                        EnablePlayButton(false);
                        xpButtonStopPlay.Enabled = false;
                    }
                }
                else
                {
                    EnablePlayButton(false);
                    xpButtonStopPlay.Enabled = false;
                }
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:GenerateThumnails - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:GenerateThumnails - Error");
            }
        }

        /// <summary>
        /// Reports steps 0 to count-1 with text such as "Generating image: 2 of 3" and checks for
        /// abort before and after each file. It skips null names and swallows per-file errors so
        /// one bad file does not stop the rest. End is called in the finally block whenever a
        /// progress object exists.
        /// </summary>
        private void GenerateThumnailWorker(object status)
        {
            // The same object is read twice, once as the progress interface and once as the window
            // holding the file list, so the window passed in must implement IProgressCallback.
            IProgressCallback progress = status as IProgressCallback;
            ProgressWindow progressWindow = (ProgressWindow) status;
            try
            {
                string[] fileNames = progressWindow.fileNames;
                int count = fileNames.Length;
                PhotoAlbumDocument photoDoc = (PhotoAlbumDocument) progressWindow.photoDoc;
                // perform the progress task
                progress.Begin(0, count);
                for (int i=0; i<count; ++i)
                {
                    try
                    {
                        progress.SetText(string.Format("Generating image: {0} of {1}", i + 1, count));
                        progress.StepTo(i);
                        if (progress.IsAborting)
                            return;
                        if(fileNames[i]!=null)
                        {
                            BrileTor.PhotoBrowser.ImageEntry imgEntry = new BrileTor.PhotoBrowser.ImageEntry(fileNames[i]);
                            photoDoc.Images.Add(imgEntry);
                        }
                    }
                    catch (Exception excpsrc)
                    {
                        excpsrc.ToString();
                    }
                    if (progress.IsAborting)
                        return;
                }
            }
            catch(System.Threading.ThreadAbortException)
            {
                // do nothing, we want to exit
            }
            catch(System.Threading.ThreadInterruptedException)
            {
                // do nothing, we want to exit
            }
            finally
            {
                if (progress != null)
                    progress.End();
            }
        }

        /// <summary>
        /// Builds a new album of the photos whose month and day fall between startDate and endDate.
        /// Preview thumbnails are sized to the smaller side of the preview group, for example 144
        /// for a 455 x 144 group.
        /// </summary>
        private void GeneratePhotoDocument()
        {
            try
            {
                // The slideshow stops first, because the album it steps through is about to be
                // disposed.
                timerClock.Enabled = false;
                if (m_document != null)
                {
                    m_document.Dispose();
                }
                m_document = new PhotoAlbumDocument();
                m_document.PreviewSize = Math.Min(groupBoxRightTop.Width, groupBoxRightTop.Height);
                for (int i=0; i<photoList.Count; ++i)
                {
                    try
                    {
                        PhotoEntry photoentry = (PhotoEntry) photoList[i];
                        // Year is not checked; month and day are compared as one number, and a
                        // range whose end lies in a later year wraps past 31 December.
                        int photoDay = photoentry.FileDate.Month * 100 + photoentry.FileDate.Day;
                        int firstDay = startDate.Month * 100 + startDate.Day;
                        int lastDay = endDate.Month * 100 + endDate.Day;
                        // Examples: Dec 20, 2003 to Jan 5, 2004 gives 1220 and 105, so Dec 25
                        // (1225) and Jan 3 (103) are in and Jun 1 (601) is out. Mar 5 to Mar 9 of
                        // one year accepts 305 to 309.
                        bool inRange = (endDate.Year > startDate.Year) ? ((photoDay >= firstDay) || (photoDay <= lastDay)) : ((photoDay >= firstDay) && (photoDay <= lastDay));
                        if (inRange)
                        {
                            BrileTor.PhotoBrowser.ImageEntry imgEntry = new BrileTor.PhotoBrowser.ImageEntry(photoentry);
                            m_document.Images.Add(imgEntry);
                        }
                    }
                    catch (Exception excpsrc)
                    {
                        excpsrc.ToString();
                    }
                }

                // Two or more photos enable back, next and play with stop off. One photo or none
                // leaves all four buttons disabled: EnablePlayButton(false) turns stop on, and the
                // next line turns it off again.
                if (m_document.Images.Count > 0)
                {
                    this.photoPreview.Document = m_document;
                    this.photoPreview.CurrentIndex = 0;
                    if (m_document.Images.Count > 1)
                    {
                        EnablePlayButton(true);
                    }
                    else
                    {
                        EnablePlayButton(false);
                        xpButtonStopPlay.Enabled = false;
                    }
                }
                else
                {
                    EnablePlayButton(false);
                    xpButtonStopPlay.Enabled = false;
                }
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:GeneratePhotoDocument - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:GeneratePhotoDocument - Error");
            }
        }

        /// <summary>
        /// Filters using startDate and endDate, which gridControl_OnCellSelect sets to the clicked
        /// date just before calling. The month must equal startDate's month and the day must lie
        /// between the two days, so only that calendar day matches, in any year.
        /// </summary>
        private void GeneratePhotoDocument(DateTime dt)
        {
            try
            {
                timerClock.Enabled = false;
                if (m_document != null)
                {
                    m_document.Dispose();
                }
                m_document = new PhotoAlbumDocument();
                m_document.PreviewSize = Math.Min(groupBoxRightTop.Width, groupBoxRightTop.Height);
                for (int i=0; i<photoList.Count; ++i)
                {
                    try
                    {
                        PhotoEntry photoentry = (PhotoEntry) photoList[i];
                        if (startDate.Month == photoentry.FileDate.Month)
                        {
                            if (photoentry.FileDate.Day >= startDate.Day)
                            {
                                if (photoentry.FileDate.Day <= endDate.Day)
                                {
                                    BrileTor.PhotoBrowser.ImageEntry imgEntry = new BrileTor.PhotoBrowser.ImageEntry(photoentry);
                                    m_document.Images.Add(imgEntry);
                                }
                            }
                        }
                    }
                    catch (Exception excpsrc)
                    {
                        excpsrc.ToString();
                    }
                }

                if (m_document.Images.Count > 0)
                {
                    this.photoPreview.Document = m_document;
                    this.photoPreview.CurrentIndex = 0;
                    if (m_document.Images.Count > 1)
                    {
                        EnablePlayButton(true);
                    }
                    else
                    {
                        EnablePlayButton(false);
                        xpButtonStopPlay.Enabled = false;
                    }
                }
                else
                {
                    EnablePlayButton(false);
                    xpButtonStopPlay.Enabled = false;
                }
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:GeneratePhotoDocument - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:GeneratePhotoDocument - Error");
            }
        }

        /// <summary>
        /// Returns the stored note for the date's day, or null when none is stored or the lookup
        /// fails.
        /// </summary>
        private string GetDailyNotes(System.DateTime dt)
        {
            try
            {
                // Builds the same unpadded key as AddDailyNotes, for example "2004,3,7".
                string dateKey = dt.Year + "," + dt.Month + "," + dt.Day;
                if (dailyNotesTable.ContainsKey(dateKey))
                {
                    return (string) dailyNotesTable[dateKey];
                }
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:GetDailyNotes - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:GetDailyNotes - Error");
            }
            return null;
        }

        /// <summary>
        /// Stores, replaces or, with empty text, removes the note for the date's day. The time of
        /// day in dt does not affect the key.
        /// </summary>
        private void AddDailyNotes(string notes, DateTime dt)
        {
            try
            {
                string dateKey = dt.Year + "," + dt.Month + "," + dt.Day;
                // Remove then Add is a plain overwrite; the same key never appears twice. An empty
                // note removes the day's note.
                if (! dailyNotesTable.ContainsKey(dateKey) && notes.Length > 0)
                {
                    dailyNotesTable.Add(dateKey, notes);
                }
                else
                {
                    dailyNotesTable.Remove(dateKey);
                    if (notes.Length > 0)
                        dailyNotesTable.Add(dateKey, notes);
                }
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:AddDailyNotes - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:AddDailyNotes - Error");
            }
        }

        /// <summary>
        /// The text box is stored under startDate, the day it was last loaded for, before the whole
        /// table is written to the notes file. An empty box is saved only when the user emptied it,
        /// which deletes the stored note.
        /// </summary>
        public void SaveDailNotes()
        {
            try
            {
                // Modified covers a box the user emptied, so its deletion is recorded.
                if (richTextBoxPhotos.Text.Length > 0 || richTextBoxPhotos.Modified)
                {
                    AddDailyNotes(richTextBoxPhotos.Text.ToString(), startDate);
                }

                // Writes the entire table, replacing the file. The registry copy is refreshed only
                // when RestoreDailyNotes next reads the file back.
                BackupDailyNotes(Utils.GetDailyNoteFileName());
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:SaveDailNotes - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:SaveDailNotes - Error");
            }
        }

        /// <summary>
        /// A missing or unreadable notes file is caught and logged here, and the current table is
        /// kept.
        /// </summary>
        public void OpenDailNotes()
        {
            try
            {
                RestoreDailyNotes(Utils.GetDailyNoteFileName());
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:SaveDailNotes - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:SaveDailNotes - Error");
            }
        }

        /// <summary>
        /// Rebuilds the table from the registry's DailyNotes subkey, one value per date key. The
        /// table is cleared first, so a failure part-way leaves only the values read so far.
        /// </summary>
        private void ReadFromRegistry()
        {
            try
            {
                ModifyRegistry myRegistry = new ModifyRegistry();
                myRegistry.ShowError = true; // Display a MessageBox indicating any errors
                
                // Clearing before adding prevents duplicate-key errors from Hashtable.Add for
                // notes that are already loaded.
                dailyNotesTable.Clear();
                myRegistry.SubKey = RegistryKey + "\\DailyNotes";
                int valueCount = myRegistry.ValueCount();
                string[] valueNames = myRegistry.ValueNames();
                for (int i=0; i<valueCount; ++i)
                {
                    dailyNotesTable.Add(valueNames[i], myRegistry.Read(valueNames[i]).ToString());
                }
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:ReadFromRegistry - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:ReadFromRegistry - Error");
            }
        }

        /// <summary>
        /// Replaces the registry copy with the current table. The subtree is deleted first so that
        /// notes removed from the table also disappear from the registry; a failure during writing
        /// leaves only the entries written so far.
        /// </summary>
        private void WriteToRegistry()
        {
            try
            {
                ModifyRegistry myRegistry = new ModifyRegistry();
                myRegistry.ShowError = true; // Display a MessageBox indicating any errors

                myRegistry.SubKey = RegistryKey + "\\DailyNotes";
                myRegistry.DeleteSubKeyTree();
                
                // Write a bunch of values to the key
                IDictionaryEnumerator dictEnum = (IDictionaryEnumerator) dailyNotesTable.Keys.GetEnumerator();
                // Each entry is written with its date key as the value name and its note text as
                // the value.
                while (dictEnum.MoveNext())
                {
                    string keyName = dictEnum.Key.ToString();
                    if (keyName != null)
                    {
                        myRegistry.Write(keyName, dictEnum.Value);
                    }
                }
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:WriteToRegistry - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:WriteToRegistry - Error");
            }
        }

        /// <summary>
        /// Opens with FileMode.Create, so an existing file is truncated and rewritten. Errors
        /// propagate to the caller; the finally block closes the stream whether serialization
        /// succeeds or throws.
        /// </summary>
        public void BackupDailyNotes(string fileName)
        {
            FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
            
                // Serialize the hashtable into the file, savin the type information too
                bf.Serialize(fs, dailyNotesTable);
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Opening with FileMode.Open throws before the try when the file is missing, so no stream
        /// needs closing in that case.
        /// </summary>
        public void RestoreDailyNotes(string fileName)
        {
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                    BinaryFormatter bf = new BinaryFormatter();
                    // Only the hashtable of note strings may be read back
                    bf.Binder = new DailyNotesBinder();
                    // Deserialize the hashtable from the file 
                    // and assign the reference to our local variable.
                    dailyNotesTable = (Hashtable)bf.Deserialize(fs);
                    // Mirrors the freshly read notes into the registry.
                    WriteToRegistry();
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Restricts deserialization to types named exactly like Hashtable or string, ignoring the
        /// assembly name. Any other type name raises SerializationException out of Deserialize.
        /// </summary>
        private sealed class DailyNotesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Hashtable).FullName)
                {
                    return typeof(Hashtable);
                }
                if (typeName == typeof(string).FullName)
                {
                    return typeof(string);
                }
                throw new SerializationException("Unexpected type in daily notes file: " + typeName);
            }
        }

        /// <summary>
        /// Clicking the day already at startDate, by month and day, does nothing. Otherwise the box
        /// is saved under the old day, both ends become the clicked date, and its note and photos
        /// are loaded. A gray cell from a neighbouring month moves startDate into that month
        /// without re-laying out the grid.
        /// </summary>
        private void gridControl_OnCellSelect(Cell cell)
        {
            try
            {
                DateTime date = (DateTime) cell.Tag;
                if ((startDate.Month == date.Month) && (startDate.Day == date.Day))
                    return;
            
                if (richTextBoxPhotos.Text.Length > 0 || richTextBoxPhotos.Modified)
                {
                    // save the previous notes first...
                    AddDailyNotes(richTextBoxPhotos.Text.ToString(), startDate);
                    richTextBoxPhotos.Clear();
                }
                startDate = date;
                endDate = date;
                // Display daily notes 
                richTextBoxPhotos.Text = GetDailyNotes(date);
                GeneratePhotoDocument(date);
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:gridControl_OnCellSelect - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:gridControl_OnCellSelect - Error");
            }
        }

        /// <summary>
        /// Maps slider values 1 to 10 to intervals of 5000, 4000, 3000, 2000, 1000, 800, 700, 500,
        /// 300 and 100 ms. The timer is not started here, so a slider move changes the pace of a
        /// running show and only presets it otherwise. Values outside 1 to 10 leave the interval
        /// unchanged.
        /// </summary>
        private void ChangeTimerInterval()
        {
            try
            {
                int speed;
                speed = colorTrackBarSpeed.Value;
                switch (speed)
                {
                    case 1:
                        timerClock.Interval = 5000;  // 5 second
                        break;
                    case 2:
                        timerClock.Interval = 4000;  // 4 second
                        break;
                    case 3:
                        timerClock.Interval = 3000;  // 3 second
                        break;
                    case 4:
                        timerClock.Interval = 2000;  // 2 second
                        break;
                    case 5:
                        timerClock.Interval = 1000;  // 1 second
                        break;
                    case 6:
                        timerClock.Interval = 800;  // 0.8 second
                        break;
                    case 7:
                        timerClock.Interval = 700;  // 0.7 second
                        break;
                    case 8:
                        timerClock.Interval = 500;  // 0.5 second
                        break;
                    case 9:
                        timerClock.Interval = 300;  // 0.3 second
                        break;
                    case 10:
                        timerClock.Interval = 100;  // 0.1 second
                        break;
                    default:
                        break;
                }
            }
            catch (Exception excpsrc)
            {
                // Stop play if has any erros...
                timerClock.Enabled = false; 
                fileLogger.Log(Level.Debug, "PhotoCalendar:ChangeTimerInterval - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:ChangeTimerInterval - Error");
            }

        }

        /// <summary>
        /// Applies the same value-to-interval table as ChangeTimerInterval and also starts the
        /// timer. A slider value outside 1 to 10 starts nothing.
        /// </summary>
        private void PlayPhotos()
        {
            try
            {
                int speed;
                speed = colorTrackBarSpeed.Value;
                switch (speed)
                {
                    case 1:
                        timerClock.Interval = 5000;  // 5 second
                        timerClock.Enabled = true;
                        break;
                    case 2:
                        timerClock.Interval = 4000;  // 4 second
                        timerClock.Enabled = true;
                        break;
                    case 3:
                        timerClock.Interval = 3000;  // 3 second
                        timerClock.Enabled = true;
                        break;
                    case 4:
                        timerClock.Interval = 2000;  // 2 second
                        timerClock.Enabled = true;
                        break;
                    case 5:
                        timerClock.Interval = 1000;  // 1 second
                        timerClock.Enabled = true;
                        break;
                    case 6:
                        timerClock.Interval = 800;  // 0.8 second
                        timerClock.Enabled = true;
                        break;
                    case 7:
                        timerClock.Interval = 700;  // 0.7 second
                        timerClock.Enabled = true;
                        break;
                    case 8:
                        timerClock.Interval = 500;  // 0.5 second
                        timerClock.Enabled = true;
                        break;
                    case 9:
                        timerClock.Interval = 300;  // 0.3 second
                        timerClock.Enabled = true;
                        break;
                    case 10:
                        timerClock.Interval = 100;  // 0.1 second
                        timerClock.Enabled = true;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception excpsrc)
            {
                // Stop play if has any erros...
                timerClock.Enabled = false; 
                fileLogger.Log(Level.Debug, "PhotoCalendar:PlayPhotos - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:PlayPhotos - Error");
            }

        }

		/// <summary>
		/// Advances the preview one photo per tick and wraps after the last; with three photos the
		/// index runs 0, 1, 2, 0. Playback stops when the album has no images.
		/// </summary>
		public void OnTimer(Object source, ElapsedEventArgs e)
		{
            try
            {
                if (photoPreview.Album.Images.Count == 0)
                {
                    timerClock.Enabled = false;
                    return;
                }
                if (photoPreview.CurrentIndex < (photoPreview.Album.Images.Count - 1))
                {
                    ++photoPreview.CurrentIndex;
                }
                else
                {
                    photoPreview.CurrentIndex = 0;
                }
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:OnTimer - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:OnTimer - Error");
            }
		}
        
        /// <summary>
        /// Reparents the buttons and slider onto the photo status bar so they sit over its panels,
        /// then gives the buttons a 25 x 25 size before positioning them.
        /// </summary>
        private void InitXPButtons()
        {
            this.xpButtonBack.Parent = statusBarPhotos;
            this.xpButtonNext.Parent = statusBarPhotos;
            this.xpButtonStartPlay.Parent = statusBarPhotos;
            this.xpButtonStopPlay.Parent = statusBarPhotos;
            this.colorTrackBarSpeed.Parent = statusBarPhotos;

            Size btnSize = new Size(25,25);

            this.xpButtonBack.Size = btnSize;
            this.xpButtonNext.Size = btnSize;
            this.xpButtonStartPlay.Size = btnSize;
            this.xpButtonStopPlay.Size = btnSize;
            // Must follow the resizing above, because the positions are computed from the buttons'
            // widths.
            SetPlayButtonPosition();

            // All buttons stay disabled until a photo document with photos exists.
            this.xpButtonBack.Enabled = false;
            this.xpButtonNext.Enabled = false;
            this.xpButtonStartPlay.Enabled = false;
            this.xpButtonStopPlay.Enabled = false;
        }

        /// <summary>
        /// Positions come from the status bar panel widths. With panels of 10, 60 and 60 and
        /// 25-wide buttons: back at 10, next at 38, stop at 70, start at 98, and the slider at 130,
        /// as wide as the spring panel.
        /// </summary>
        private void SetPlayButtonPosition()
        {
            this.xpButtonBack.Location = new Point(statusBarPhotoPanel1.Width, 0);
            this.xpButtonNext.Location = new Point((statusBarPhotoPanel1.Width + xpButtonBack.Width + 3), 0);
            this.xpButtonStopPlay.Location = new Point((statusBarPhotoPanel1.Width + statusBarPhotoPanelGo.Width), 0);
            this.xpButtonStartPlay.Location = new Point((statusBarPhotoPanel1.Width + statusBarPhotoPanelGo.Width + xpButtonStopPlay.Width + 3), 0);
            this.colorTrackBarSpeed.Location = new Point((statusBarPhotoPanel1.Width + statusBarPhotoPanelGo.Width + statusBarPhotoPanelPlay.Width), 0);
            this.colorTrackBarSpeed.Width = statusBarPhotoPanelSpring.Width;
        }

        /// <summary>
        /// Stop is always set opposite to the other three: true is the idle state with photos,
        /// false is the playing state.
        /// </summary>
        private void EnablePlayButton(bool bEnable)
        {
            this.xpButtonBack.Enabled = bEnable;
            this.xpButtonNext.Enabled = bEnable;
            this.xpButtonStartPlay.Enabled = bEnable;
            this.xpButtonStopPlay.Enabled = !bEnable;
        }

        /// <summary>
        /// Steps back one photo, wrapping from the first to the last; with four photos index 0 goes
        /// to 3.
        /// </summary>
        private void xpButtonBack_Click(object sender, System.EventArgs e)
        {
            if (photoPreview.CurrentIndex == 0)
            {
                photoPreview.CurrentIndex = photoPreview.Album.Images.Count - 1;
            }
            else
            {
                --photoPreview.CurrentIndex;
            }
        }

        /// <summary>
        /// Steps forward one photo, wrapping from the last back to index 0.
        /// </summary>
        private void xpButtonNext_Click(object sender, System.EventArgs e)
        {
            if (photoPreview.CurrentIndex < (photoPreview.Album.Images.Count - 1))
            {
                ++photoPreview.CurrentIndex;
            }
            else
            {
                photoPreview.CurrentIndex = 0;
            }
        }

        /// <summary>
        /// Stops the slideshow and returns the buttons to the idle state.
        /// </summary>
        private void xpButtonStopPlay_Click(object sender, System.EventArgs e)
        {
            timerClock.Enabled = false;
            EnablePlayButton(true);
        }

        /// <summary>
        /// Switches the buttons to the playing state before starting the timer; an exception
        /// reaching this catch restores the idle state.
        /// </summary>
        private void xpButtonStartPlay_Click(object sender, System.EventArgs e)
        {
            try
            {
                EnablePlayButton(false);
                PlayPhotos();
            }
            catch (Exception excpsrc)
            {
                excpsrc.ToString();
                EnablePlayButton(true);
            }
        }

        /// <summary>
        /// Programmatic changes to the box, such as loading a day's note, also set the flag.
        /// </summary>
        private void richTextBoxPhotos_TextChanged(object sender, System.EventArgs e)
        {
            bDailyNotesChanged = true;
        }

        /// <summary>
        /// Applies the new speed immediately, without starting or stopping playback.
        /// </summary>
        private void colorTrackBarSpeed_ValueChanged(object sender, EventArgs e)
        {
            ChangeTimerInterval();
        }

        private void colorTrackBarSpeed_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DisplayTrackerBarToolTips();
        }
        
        /// <summary>
        /// Sets the tooltip on the whole control from the slider value; values 4 to 7 all read
        /// "Medium", and a value outside 1 to 10 gives an empty tip.
        /// </summary>
        private void DisplayTrackerBarToolTips()
        {
            try
            {
                string message = "";
                int speed;
                speed = colorTrackBarSpeed.Value;
                switch (speed)
                {
                    case 1:
                        message = "1 - Slowest";  
                        break;
                    case 2:
                        message = "2 - Slower";  
                        break;
                    case 3:
                        message = "3 - Slow";  
                        break;
                    case 4:
                        message = "4 - Medium";  
                        break;
                    case 5:
                        message = "5 - Medium";  
                        break;
                    case 6:
                        message = "6 - Medium";  
                        break;
                    case 7:
                        message = "7 - Medium";  
                        break;
                    case 8:
                        message = "8 - Fast";  
                        break;
                    case 9:
                        message = "9 - Faster";  
                        break;
                    case 10:
                        message = "10 - Fastest";  
                        break;
                    default:
                        break;
                }
                toolTipInfo.SetToolTip(this, message);
            }
            catch (Exception excpsrc)
            {
                fileLogger.Log(Level.Debug, "PhotoCalendar:ChangeTimerInterval - " + excpsrc.ToString());
                fileLogger.Log(Level.Exception, "PhotoCalendar:ChangeTimerInterval - Error");
            }
        }
  
        private void colorTrackBarSpeed_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DisplayTrackerBarToolTips();
        }

        /// <summary>
        /// Collects the photos whose month and day match the cell's Tag date, in any year, and
        /// passes them to subscribers, if any, even when the list is empty.
        /// </summary>
        private void gridControl_OnCellDoubleClicked(Cell cell)
        {
			DateTime date = (DateTime) cell.Tag;
            ArrayList entryGroup = PhotoEntryOnDate(date);
            if (OnCellDoubleClicked != null)
            {
                OnCellDoubleClicked.Invoke(entryGroup);
            }
        }
	}
}
