using System;
using System.Collections;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Constructors and Dispose of the album viewer's main window.
	/// </summary>
	public partial class PhotoAlbumForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter, BrileTor.SystemFramework.IProgressCallback
	{
		/// <summary>
		/// Photos or albums opened once the window has loaded.
		/// </summary>
		private string[] startFileNames;

		public PhotoAlbumForm()
		{
			// The settings and the log are used by handlers that already run inside InitializeComponent.
			m_SettingsManager = new SettingsManager();
			fileLogger = Logger.CreateFileLogger(Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r");
			fileLogger.Level = Level.Exception;
			fileLogger.Open();
			m_DocumentList = new ArrayList();
			// The status bar's progress bar (placed on it by AdjustStatusbarPanels, from Resize too).
			m_ProgressBar = new ProgressBar();

			InitializeComponent();
			// Mono makes its own MDI client for IsMdiContainer and puts the views there; it takes the designer's place.
			Controls.Remove(mdiClient1);

			parentWindow = this;
			titleRoot = this.Text;
			documentManager = new DocumentManager(this);
			initEvent = new System.Threading.ManualResetEvent(false);
			abortEvent = new System.Threading.ManualResetEvent(false);
			m_MagnifyingGlass = new MagnifyingGlassForm();
			// The recent-file list (8 slots, as AddRecentFile keeps it) and its menu, from the registry.
			arrayRecentFiles = new string[8];
			UpdateRecentFileMenu();

			// The auto play slide show: one page further at each tick, on this window's thread.
			timerClock = new System.Timers.Timer(5000);
			timerClock.SynchronizingObject = this;
			timerClock.Elapsed += new System.Timers.ElapsedEventHandler(OnTimer);

			Application.AddMessageFilter(this);
			this.HandleCreated += new EventHandler(PhotoAlbumForm_HandleCreated);
			this.Load += new EventHandler(PhotoAlbumForm_OpenStartFiles);
		}

		/// <summary>
		/// Opens one photo or album (from 009's library).
		/// </summary>
		public PhotoAlbumForm(string fileName, PhotoContactCollection contacts, PhotoAlbumOptions options)
			: this(new string[] { fileName }, contacts, options)
		{
		}

		/// <summary>
		/// Opens several photos into one album.
		/// </summary>
		public PhotoAlbumForm(string[] fileNames, PhotoContactCollection contacts, PhotoAlbumOptions options)
			: this(contacts, options)
		{
			startFileNames = fileNames;
		}

		public PhotoAlbumForm(PhotoContactCollection contacts, PhotoAlbumOptions options) : this()
		{
			this.contacts = contacts;
			this.options = options;
		}

		/// <summary>
		/// Registers the window for files dropped from the shell (see WM_DROPFILES); again
		/// whenever the handle is made anew. Without shell32 (Mono) nothing is dropped.
		/// </summary>
		private void PhotoAlbumForm_HandleCreated(object sender, EventArgs e)
		{
			try
			{
				DragAcceptFiles(this.Handle, true);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "MainWin:DragAcceptFiles - " + ex.Message);
			}
		}

		private void PhotoAlbumForm_OpenStartFiles(object sender, EventArgs e)
		{
			if (startFileNames != null && startFileNames.Length > 0)
				LoadFilesIntoAlbum(startFileNames, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Application.RemoveMessageFilter(this);
				timerClock.Dispose();
				m_MagnifyingGlass.Dispose();
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
