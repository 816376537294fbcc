using System;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using System.Resources;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoBrowser;
using BrileTor.GraphicObjects;
using BrileTor.FilterManager;
using BrileTor.PhotoCalendar;

namespace BrileTor.PhotoAlbum
{
    public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
    {
        #region Constructor
        /// <summary>
        /// Builds the window and the parts that live with it: options from the registry, the log,
        /// the photo document shown by the preview and the tracker, the managers, the tray icon,
        /// the library and contact trees from their files, holidays and the photo properties.
        /// Settings and the log come first, because handlers run while the controls are built.
        /// </summary>
        public PhotoAlbumWindow()
        {
            options = new PhotoAlbumOptions();
            options.ReadFromRegistry();

            fileLogger = Logger.CreateFileLogger(
                SystemFramework.Utils.GetLogFileFullName(),
                "{ts}{z}  [{ln:1w}]  {msg} \r");
            fileLogger.IsBufferingEnabled = true;
            fileLogger.BufferSize = 1000;
            fileLogger.Level = SystemFramework.Logging.Level.Exception;
            fileLogger.Open();

            InitializeComponent();

            photoDoc = new PhotoAlbumDocument();
            photoPreview.Album = photoDoc;

            docManager = new DocumentManager(this);
            commandManager = new CommandManager();
            listViewManager = new ListViewManager(listViewPhotoList);
            listViewManager.ColumnSorted += new ColumnSortedHandler(listViewManager_ColumnSorted);

            photoTacker = new PhotoTracker(groupBoxRightTop.Width, groupBoxRightTop.Height, 24);
            groupBoxRightTop.Controls.Add(photoTacker);
            photoTacker.Intialize(2, System.Drawing.Color.Blue);
            photoTacker.PhotoChanged += new PhotoChangedHandler(photoTacker_OnPhotoChanged);

            // The library, contact and note files sit together in the Data folder.
            string dataFolder = System.IO.Path.Combine(Application.StartupPath, "Data");
            photoLibraryFileName = System.IO.Path.Combine(dataFolder, "photo.albm");
            photoContactFileName = System.IO.Path.Combine(dataFolder, "photo.contact");
            // Photo files are the names ending in one of the options' extensions, for the folder
            // search and for the monitored folders alike.
            m_RegExp = @".*\.(" + options.FileFilters + @")$";
            searchExpr = new System.Text.RegularExpressions.Regex(m_RegExp, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // The lists the handlers fill: files found or dropped, copied photos, the calendar's
            // monthly photo cache, and the views that back and forward step through.
            fileNames = new System.Collections.ArrayList();
            copiedFiles = new System.Collections.ArrayList();
            cachedPhotoList = new System.Collections.Hashtable();
            undoList = new System.Collections.ArrayList();
            redoList = new System.Collections.ArrayList();

            notifyIcon = new NotifyIcon();
            notifyIcon.Icon = this.Icon;
            notifyIcon.Text = this.Text;
            notifyIcon.ContextMenu = contextMenuNotify;
            notifyIcon.DoubleClick += new System.EventHandler(OnNotifyDoubleClick);
            notifyIcon.Visible = true;

            Application.Idle += new System.EventHandler(this.OnAppIdle);
            // Files dropped from the shell arrive as WM_DROPFILES in PreFilterMessage.
            Application.AddMessageFilter(this);
            try
            {
                DragAcceptFiles(this.Handle, true);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:DragAcceptFiles - " + ex.Message);
            }

            LoadPhotoLibrary();
            LoadPhotoContact();
            IntializeContactControls();
            InitializeSearchControls();
            LoadHolidays();
            _resultOptions = new JSG.PhotoPropertiesLibrary.ResultOptions();
            _resultOptions.XMLNamespace = System.Configuration.ConfigurationSettings.AppSettings["OutputXmlNamespace"];
            _resultOptions.XSLTransform = System.Configuration.ConfigurationSettings.AppSettings["OutputXSLTransform"];
            InitializePhotoProperties();
        }
        #endregion Constructor

        #region Dispose method
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // These steps run whether disposing is true or false, and each null check lets Dispose
            // finish even when a field was never set.
            if (commandManager != null)
            {
                commandManager.Dispose();
            }

            if (this.cbManager != null) 
            {
                cbManager.Dispose();
            }

            if (this.colorEnanceManager != null)
            {
                this.colorEnanceManager.Dispose();
            }

            if (this.autoLevelManager != null)
            {
                this.autoLevelManager.Dispose();
            }

            if (this._afterPage != null)
                this._afterPage.Dispose();
            if (this._savedPage != null)
                this._savedPage.Dispose();

            #region Destroy the Preview module
            if (photoPreview != null)
                this.photoPreview.Dispose();
            #endregion Destroy the Preview module

            #region Dispose document manager
            if (this.docManager != null)
                this.docManager.Dispose();
            #endregion Dispose document manager

            #region Dispose the log
            if (this.fileLogger != null)
            {
                this.fileLogger.Close();
            }
            #endregion Dispose the log

            if (listViewManager != null)
            {
                // A newly built delegate for the same method on this window still removes the
                // existing subscription, because delegate removal matches by target and method.
                listViewManager.ColumnSorted -= new ColumnSortedHandler(listViewManager_ColumnSorted); 
            }

            if (disposing)
            {
                // Application.Idle is static, so the application would keep referencing this
                // window and calling OnAppIdle until the handler is removed.
                Application.Idle -= new System.EventHandler(this.OnAppIdle);

                if (license != null)
                {
                    license.Dispose();
                    // Clearing the field makes any later Dispose call skip the license.
                    license = null;
                }
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // Called last so the form's own resources are released after the parts above.
            base.Dispose(disposing);
        }
        #endregion Dispose method
    }
}
