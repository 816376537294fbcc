/*
 * Holds the state of the main application window: a Windows Forms form that also implements
 * IMessageFilter, so once registered with Application.AddMessageFilter it sees this thread's
 * messages before they are dispatched, and IProgressCallback. Win32 imports cover shell file
 * drag-and-drop, synthetic keystrokes, foreground-window and cursor queries, walking a window
 * menu's items, text and state, and device capability queries. Most fields are menus, toolbar
 * buttons, panels, property grids and drawing-setting controls. The rest hold speech recognition
 * and synthesis objects, an agent character, the document list with the current document id,
 * recent-file registry keys, and flags for saving, printing, paging and dragging. The static
 * members parentWindow and documentCount are shared by every instance of the form.
 */
namespace BrileTor.PhotoAlbumViewer
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
    using System.Windows.Forms;

    using AxAgentObjects;
    using AgentObjects;
    using BrileTor.ApplicationConfiguration;
    using BrileTor.ApplicationFramework;
    using BrileTor.ApplicationFramework.DialogBoxes;
    using BrileTor.SystemFramework.Logging;
    using BrileTor.ExtendedMenus;
    using BrileTor.ExtendedPanel;
    using BrileTor.ExtendedSplitter;
    using BrileTor.GraphicObjects;
    using BrileTor.PhotoBrowser;
    using BrileTor.SaveFormStates;
    using BrileTor.SystemFramework;
    using BrileTor.ExtendedInterface;
    using BrileTor.ApplicationFramework.RulerControl;
    

	public partial class PhotoAlbumForm : System.Windows.Forms.Form, IMessageFilter, IProgressCallback
	{
		#region Variable Declarations

        /// <summary>
        /// The Win32 WM_DROPFILES message id, 0x0233 in hex. The shell posts it to a window only
        /// after that window has called DragAcceptFiles with accept set to true. A message filter
        /// can spot it by comparing Message.Msg with this constant; the drop handle then arrives in
        /// WParam.
        /// </summary>
        public const int WM_DROPFILES = 563;

        /// <summary>
        /// Turns shell file dropping on or off for the given window handle. With accept set to
        /// false, files dragged from the shell are refused and no WM_DROPFILES arrives.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll")]

        public static extern void DragAcceptFiles(IntPtr hwnd, bool accept);

        /// <summary>
        /// Reads the drop handle taken from WM_DROPFILES. Passing -1 (0xFFFFFFFF) as ifile returns
        /// the number of dropped files. Passing an index from 0 to count-1 copies that file's path
        /// into fname and returns its length in characters, so fname needs a capacity of at least
        /// fnsize.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll")]

        public static extern int DragQueryFile(IntPtr hdrop, int ifile, System.Text.StringBuilder fname, int fnsize);

        /// <summary>
        /// Frees the memory behind a drop handle. It belongs after all paths have been read with
        /// DragQueryFile, because the handle cannot be queried once it is released.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll")]

        public static extern void DragFinish(IntPtr hdrop);

        /// <summary>
        /// Inserts a synthetic key press or release into the system input stream. The key goes to
        /// whichever window has the keyboard focus, not to a window chosen by handle. A flag value
        /// of 0 presses the key and 2 (KEYEVENTF_KEYUP) releases it, so each press needs a matching
        /// release.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.Dll")]

        public static extern int keybd_event(byte ch, byte scan, int flag, int info);

        /// <summary>
        /// Returns the handle of the window the user is currently working in. It may belong to
        /// another process, and it can be zero while focus is changing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]

        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Returns the menu bar handle of a top-level window, or zero when the window has no menu
        /// bar. GetSubMenu, GetMenuItemCount, GetMenuString and GetMenuState all work on the
        /// handles it yields.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.Dll")]

        public static extern IntPtr GetMenu(IntPtr hwnd);

        /// <summary>
        /// Returns the drop-down menu opened by the item at zero-based position nPos. The result is
        /// zero when that item opens no submenu.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]

        private static extern IntPtr GetSubMenu(IntPtr hMnu, int nPos);

        /// <summary>
        /// Returns the number of items in a menu, separators included, or -1 on failure. A loop
        /// over positions should check for -1 before it runs.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]

        private static extern int GetMenuItemCount(IntPtr hMnu);

        /// <summary>
        /// Copies an item's text into text, at most nMaxCount characters including the terminating
        /// null, and returns the number of characters copied. uFlag chooses how uIDItem is read: 0
        /// (MF_BYCOMMAND) treats it as a command id, and 0x400 (MF_BYPOSITION) as a zero-based
        /// position.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]

        private static extern int GetMenuString(IntPtr hMnu, int uIDItem, System.Text.StringBuilder text, int nMaxCount, int uFlag);

        /// <summary>
        /// Fills pnt with the cursor position in screen coordinates. System.Drawing.Point has the
        /// same two 32-bit fields as the native POINT, which lets it be passed directly. Converting
        /// to a control's coordinates needs PointToClient. A nonzero return means success.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]

        private static extern int GetCursorPos(out Point pnt);

        /// <summary>
        /// Returns the flag bits of a menu item, such as checked or grayed, using the same uFlags
        /// convention as GetMenuString. It returns -1 when the item does not exist.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]

        private static extern int GetMenuState(IntPtr hMnu, int uIDItem, int uFlags);

        /// <summary>
        /// Reads one capability of a device context, chosen by capindex. An HDC taken from
        /// Graphics.GetHdc must be handed back with ReleaseHdc before that Graphics is drawn on
        /// again.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]

        private static extern int GetDeviceCaps(IntPtr hdc, int capindex);

		private MenuItem menuItemLayerNewFillLayer;

		private MenuItem menuItemLayerNewFillLayerSolid;

		private MenuItem menuItemLayerNewFillLayerPattern;

		private MenuItem menuItemLayerNewMaskLayer;

		private MenuItem menuItemLayerNewMaskLayerActual;


		private System.Windows.Forms.MenuItem menuItemLayerNewFrameLayer;

		private MenuItem menuItemLayerNewMaskLayerFit;

		private MenuItem menuItemSeparator21;
		private MenuItem menuItemSeparator22;
		private MenuItem menuItemSeparator23;
		private MenuItem menuItemSeparator24;
		private MenuItem menuItemSeparator27;
		private MenuItem menuItemSeparator1;
		private MenuItem menuItemSeparator2;
		private MenuItem menuItemSeparator3;
		private MenuItem menuItemSeparator4;

		private MenuItem menuItemSeparator5;
		private MenuItem menuItemSeparator6;
		private MenuItem menuItemSeparator7;
		private MenuItem menuItemSeparator8;
		private MenuItem menuItemSeparator9;
		private MenuItem menuItemSeparator13;
		private MenuItem menuItemSeparator14;
		private MenuItem menuItemSeparator15;
		private MenuItem menuItemSeparator16;
		private MenuItem menuItemSeparator17;
		private MenuItem menuItemSeparator18;
		private MenuItem menuItemSeparator19;
		private MenuItem menuItemSeparator20;
		private MenuItem menuItemSeparator25;
		private MenuItem menuItemSeparator26;
		private MenuItem menuItemSeparator11;
		private MenuItem menuItemSepartor10;
		private System.Windows.Forms.MenuItem menuItemFilePhotoWizard;
		private System.Windows.Forms.MenuItem menuItem1;
		private TabPage tabPageInfo;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private Label label3;
		private Label label4;
		private Label label11;
		private Label label16;
		private Label label17;
		private Label label18;
		private Label labelRed;
		private Label labelGreen;
		private Label labelBlue;
		private Label label22;
		private Label label25;
		private Label label28;
		private Label label29;
		private Label labelSaturation;
		private Label labelBrightness;
		private Label labelHue;
		private Label labelY;
		private Label labelX;
		private Label labelH;
		private Label labelW;
        private MenuItem menuItemFilePhotoLibrary;
        private ContextMenu contextMenuMain;
        private ToolBarButton toolBarButtonZoom;
        private ToolBarButton toolBarButtonTools;
        private HelpProvider helpProviderMain;

		/// <summary>
		/// These two values match the GDI GetDeviceCaps indices for the printer's physical offset,
		/// the distance from the paper's edge to the printable area, in device units.
		/// </summary>
		private const int PHYSICALOFFSETX =  112;  
		private const int PHYSICALOFFSETY =  113; 
        private ToolBarButton toolBarButtonOpen;
        private ToolBarButton toolBarButtonSave;
        private ToolBarButton toolBarButtonPrint;
        private ToolBarButton toolBarButtonNew;
        private ToolBarButton toolBarButtonPreview;
        private ToolBarButton toolBarButtonHelp;
        private MenuItem menuItemToolContextMenu;
        private MenuItem menuItemToolbarSelect;
        private MenuItem menuItemToolbarSep1;
        private MenuItem menuItemToolbarLine;
        private MenuItem menuItemToolbarPolyline;
        private MenuItem menuItemToolbarSketch;
        private MenuItem menuItemToolbarSep2;
        private MenuItem menuItemToolbarRectangle;
        private MenuItem menuItemToolbarPolygon;
        private MenuItem menuItemToolbarCircle;
        private MenuItem menuItemToolbarEllipse;
        private MenuItem menuItemToolbarSep3;
        private MenuItem menuItemToolbarText;
        private MenuItem menuItemToolbarFirstPage;
        private MenuItem menuItemToolbarPreviousPage;
        private MenuItem menuItemToolbarNextPage;
        private MenuItem menuItemToolbarLastPage;
        private MenuItem menuItemToolbarZoomIn;
        private MenuItem menuItemToolbarZoomOut;
        private MenuItem menuItemToolbarToFit;
        private MenuItem menuItemToolbarActualSize;
        private MenuItem menuItemToolbarSep4;
        private MenuItem menuItemToolbarSep5;
        private MenuItem menuItemToolbarSep6;
        private MenuItem menuItemToolbarPageSetup;
        private MenuItem menuItemToolbarPrintPreview;
        private MenuItem menuItemToolbarPrint;
        private MenuItem menuItemToolbarSep7;
        private MenuItem menuItemViewRefresh;
        private ContextMenu contextMenuToolbar;
        private MenuItem menuItemToolbarSave;
        private MenuItem menuItemToolbarSep8;
        private MenuItem menuItemToolbarSaveAs;
        private MenuItem menuItemImageCrop;
        private MenuItem menuItem2;
        private MenuItem menuItemLayerNewMarkupLayer;
        private MenuItem menuItemLayerInsertWatermark;
        private MenuItem menuItemLayerNewVectorLayer;
        private MenuItem menuItemSep1;
        private MenuItem menuItemSep3;
        private MenuItem menuItemSep4;
        private MenuItem menuItemSep2;

        private MenuItem menuItemActivateLayer;
        private MenuItem menuItemRemoveLayer;
        private MenuItem menuItemMoveUpLayer;
        private MenuItem menuItemMoveDownLayer;
		private MenuItem menuItemFileScanner;
        private MenuItem menuItemFileDigitalCamera;
        private MenuItem menuItem3;
        private MenuItem menuItemFileCapture;
        private MenuItem menuItemFileAssociate;
        private MenuItem menuItemMediaDVDPlayer;
        private MenuItem menuItemMediaMediaPlayer;
        private MenuItem menuItemMediaMediaCapture;
        private MenuItem menuItemMedia;
        private MenuItem menuItemWizardsPhotoWizard;
        private MenuItem menuItemWizardsScanWizard;
        private MenuItem menuItemWizardsGreetingCardWizard;
        private MenuItem menuItemWizardsPrintWizard;
        private MenuItem menuItemWizardsAlbumWizard;
        private MenuItem menuItemWizardsPhotoOrganizerWizard;
        private MenuItem menuItemWizardsSep1;
        private MenuItem menuItemWizardsSep2;
        private MenuItem menuItemWizards;
        private MenuItem menuItemWizardsMediaCaptureWizard;
        private MenuItem menuItemToolResizeRotate;
        private MenuItem menuItemMediaAVI;
 
        private XPButton cancelButton;

		/// <summary>
		/// Starts false. Nothing can be pasted until this flag is set.
		/// </summary>
		bool bPasteAvailable = false;
		bool bLayerProperty = false;

		/// <summary>
		/// LayerNumber starts at 0 and bLastLayer starts false, from default field initialization.
		/// </summary>
		int LayerNumber;
		bool bLastLayer;

		/// <summary>
		/// Field initializers run before any constructor body, so contacts and options already
		/// exist when constructor code first uses them.
		/// </summary>
		PhotoContactCollection contacts = new PhotoContactCollection();
		PhotoAlbumOptions options = new PhotoAlbumOptions();

		#region Voice Command parameters
		// set up the Speech Object
        private SpeechLib.SpSharedRecoContext objRecoContext;
        /// <summary>
        /// In SAPI, the grammar is created from the recognition context and the rule is added to
        /// that grammar. That fixes the creation order as context, then grammar, then rule.
        /// </summary>
        private SpeechLib.ISpeechRecoGrammar grammar;
        private SpeechLib.ISpeechGrammarRule rule;

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch controls
        /// directly without Invoke.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// This is a second open-file dialog, kept apart from openFileDialogMain.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private MenuItem menuItemListen;

		// These are the menus that we will need to modify frequently.
        private MenuItem menuItemAddFavorites;
        private MenuItem menuItemChangeCharacter;
        private MenuItem menuItemChangeAccuracy;
        private MenuItem menuItemChangeUserProfile;
        private MenuItem menuItemMicTrainingWizard;
        private MenuItem menuItemUserTrainingWizard;
        private MenuItem menuItemProfileWizard;
        private MenuItem menuItemSpeechExit;

        private MenuItem menuItemLayer;
        private MenuItem menuItemImage;
        private MenuItem menuItemEffect;
        private MenuItem menuItemTool;
        private ToolBarButton toolBarButtonAudio;
        private ToolBarButton toolBarButtonMic;
        
        private TextBox textBoxSpeechAccuracy;
        private TextBox textBoxSpeechText;
        private PictureBox pictureBoxSpeech;
        private MenuItem menuItemViewZoom;
        private MenuItem menuItemViewRotate;
        private MenuItem menuItemViewAutoPlay;
        private MenuItem menuItemViewAnimation;
        private MenuItem menuItemViewWaterEffect;
        private MenuItem menuItemViewMeasurement;
        private MenuItem menuItemViewToolbar;
        private MenuItem menuItemViewStatusbar;
        private MenuItem menuItemViewOptions;
        private MenuItem menuItemFileOpen;
        private MenuItem menuItemFileClose;
        private MenuItem menuItemFileNew;
        private MenuItem menuItemFileBrowse;
        private MenuItem menuItemFileSave;
        private MenuItem menuItemFileSaveAs;
        private MenuItem menuItemFilePrint;
        private MenuItem menuItemFilePreview;
        private MenuItem menuItemFilePrintSetup;
        private MenuItem menuItemFileEMailOptions;
        private MenuItem menuItemFileEMailSend;
        private MenuItem menuItemFileExit;
        private MenuItem menuItemEffectSmooth;
        private MenuItem menuItemEffectMeanRemoval;
        private MenuItem menuItemEffectEmboss;
        private MenuItem menuItemEffectRandomJitter;
        private MenuItem menuItemEffectSwirl;
        private MenuItem menuItemEffectSphere;
        private MenuItem menuItemEffectTimeWarp;
        private MenuItem menuItemEffectMoire;
        private MenuItem menuItemEffectWater;
        private MenuItem menuItemEffectPixelate;
        private MenuItem menuItemToolSpellChecker;
        private MenuItem menuItemWindowNewWindow;
        private MenuItem menuItemWindowCascade;
        private MenuItem menuItemWindowTileHorizontal;
        private MenuItem menuItemWindowTileVertical;
        private MenuItem menuItemWindowArrangeIcons;
        private MenuItem menuItemWindowOpenedWindows;
        private ImageList imageListIcons;
        private MenuItem menuItemRecentFiles;
        private MenuItem menuItemPageNewPageStart;
        private MenuItem menuItemPageNewPageBefore;
        private MenuItem menuItemPageNewPageAfter;
        private MenuItem menuItemPageNewPageEnd;
        /// <summary>
        /// The fixed zoom steps are 25, 50, 100, 150, 200, 300 and 500 percent.
        /// menuItemViewZoomStretch is declared separately, as are fit and actual size.
        /// </summary>
        private MenuItem menuItemViewZoom25;
        private MenuItem menuItemViewZoom50;
        private MenuItem menuItemViewZoom100;
        private MenuItem menuItemViewZoom150;
        private MenuItem menuItemViewZoom200;
        private MenuItem menuItemViewZoom300;
        private MenuItem menuItemViewZoom500;
        private MenuItem menuItemViewAutoPlayStart;
        private MenuItem menuItemViewAutoPlayStop;
        private MenuItem menuItemViewAnimationStart;
        private MenuItem menuItemViewAnimationStop;
        private MenuItem menuItemViewRotate90CCW;
        private MenuItem menuItemViewRotate90CW;
        private MenuItem menuItemViewRotate180;
        private MenuItem menuItemViewRotatePortrait;
        private MenuItem menuItemViewRotateLandscape;
        private MenuItem menuItemViewRotateFree;
        private MenuItem menuItemViewMeasPixels;
        private MenuItem menuItemViewMeasInches;
        private MenuItem menuItemViewMeasCM;
        private MenuItem menuItemViewMeasPoints;
        private MenuItem menuItemHelpAbout;
        private MenuItem menuItemEditClearAll;
        private MenuItem menuItemPageNewPage;
        private MenuItem menuItemImageMonochrome;
        private MenuItem menuItemEffectGamma;
        private MenuItem menuItemEffectColor;
        private MenuItem menuItemEffectQuickEdge;
        private MenuItem menuItemEffectHorizontalEdge;
        private MenuItem menuItemEffectVerticalEdge;
        private MenuItem menuItemEffectKirshEdge;
        private MenuItem menuItemEffectPrewittEdge;
        private MenuItem menuItemEffectSobelEdge;
        private MenuItem menuItemEffectHomogenityEdge;
        private MenuItem menuItemEffectDifferenceEdge;
        private MenuItem menuItemEffectEdgeEnhance;
        private MenuItem menuItemImageRotate;
        private MenuItem menuItemImageColorBalance;
        private MenuItem menuItemImageLevels;
        private MenuItem menuItemImageColorCurve;
        private MenuItem menuItemColorLUT;
        private MenuItem menuItemImageHSL;
        private MenuItem menuItemImageTint;
        private MenuItem menuItemImageFlip;
        private MenuItem menuItemImageFlipVertical;
        private MenuItem menuItemImageFlipHorizontal;
        private MenuItem menuItemImageFlipBoth;
        private MenuItem menuItemEffectPixelateGrid;
        private StatusBarPanel statusBarPanelCancel;
        /// <summary>
        /// PrintDialog and PageSetupDialog throw ArgumentException from ShowDialog if no Document
        /// or PrinterSettings has been assigned. Binding them to printDoc is what lets them show.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDoc;
        private PrintDialog printDialog1;
        private MenuItem menuItemLayerInsertFrame;
        private MenuItem menuItemViewZoomStretch;
        private System.Windows.Forms.MenuItem menuItemHideCharacter;
        /// <summary>
        /// A rule state belongs to a rule, so it can exist only after grammar and rule have been
        /// created.
        /// </summary>
        private SpeechLib.ISpeechGrammarRuleState state;

        /// <summary>
        /// Starts false, from its initializer.
        /// </summary>
        bool isThreadRunning = false;
		
		string titleRoot = "";

		/// <summary>
		/// A ManualResetEvent stays signaled after Set until Reset is called, so it releases every
		/// waiting thread, not just one. Both events are null until they are assigned.
		/// </summary>
		private System.Threading.ManualResetEvent initEvent;
		private System.Threading.ManualResetEvent abortEvent;
		#endregion

        /// <summary>
        /// A single static slot shared across all PhotoAlbumForm instances. Whichever instance
        /// assigns it last is the one it refers to.
        /// </summary>
        static public PhotoAlbumForm  parentWindow;

        #region Form Designer Variables

		/// <summary>
		/// The magnifier starts switched off, and its form stays null until one is created.
		/// </summary>
		private bool m_isMagnifyingGlassOn = false;

		private MagnifyingGlassForm m_MagnifyingGlass = null;
		
		/// <summary>
		/// The ruler starts in inches and shown, and the grid starts hidden.
		/// </summary>
		private enumScaleMode m_RulerScaleMode = enumScaleMode.inches;
        
        private bool m_ShowRuler = true;
		private bool m_ShowGrid = false;

        private System.Windows.Forms.MenuItem menuItemHelpTopics;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.MenuItem menuItemWindow;
        private System.Windows.Forms.MenuItem menuItemView;
        private System.Windows.Forms.MenuItem menuItemEdit;
        private System.Windows.Forms.MenuItem menuItemFile;
		/// <summary>
		/// Hosts the MDI child windows inside this form's client area.
		/// </summary>
		private System.Windows.Forms.MdiClient mdiClient1;
		private OpenFileDialog openFileDialogMain;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The document list is null until it is created. The current id starts at -1, which no
        /// ArrayList index can equal, so it matches no entry at first.
        /// </summary>
        private ArrayList m_DocumentList = null;
		private int m_CurrentDocumentId = -1;
        private MenuItem menuItemPage;
        private MenuItem menuItemPageFirst;
        private MenuItem menuItemPageNext;
        private MenuItem menuItemPagePrevious;
        private MenuItem menuItemPageLast;
        private MenuItem menuItemPageGoTo;
        private MenuItem menuItemFileRevert;
        private ToolBarButton magnifyingGlassButton;
        private PageSetupDialog pageSetupDialog;
        private MenuItem menuItemImageGrayScale;
        private MenuItem menuItemImageInvert;
        private MenuItem menuItemEffectBlur;
        private MenuItem menuItemEffectBrightness;
        private MenuItem menuItemEffectRedEye;
        private MenuItem menuItemEffectSharpen;
        private ImageList imageListMenu;
        private MenuItem menuItemViewFit;
        private MenuItem menuItemViewActualSize;
        private MenuItem menuItemEditUndo;
        private MenuItem menuItemEditRedo;
        private MenuItem menuItemEditCut;
        private MenuItem menuItemEditCopy;
        private MenuItem menuItemEditPaste;
        private MenuItem menuItemEditDelete;
        private ToolBarButton toolBarButtonZoomIn;
        private ToolBarButton toolBarButtonZoomOut;
        private ToolBarButton toolBarButton1;
        private ToolBarButton toolBarButton2;
        private ToolBar toolBarMain;
        private StatusBar statusBarMain;
        private MainMenu mainMenu;
        /// <summary>
        /// Defaults to DateTime.MinValue until it is assigned.
        /// </summary>
        private System.DateTime m_dt;
        private System.Windows.Forms.ToolBar toolBarTools;
        private System.Windows.Forms.ImageList imageListLeft;
        private System.Windows.Forms.ProgressBar m_ProgressBar;
        private System.Windows.Forms.ToolBarButton lineButton;
        private System.Windows.Forms.ToolBarButton arcButton;
        private System.Windows.Forms.ToolBarButton rectangleButton;
        private System.Windows.Forms.ToolBarButton polygonButton;
        private System.Windows.Forms.ToolBarButton ellipseButton;
        private System.Windows.Forms.MenuItem menuItemViewGridLine;
        private System.Windows.Forms.MenuItem menuItemViewRuler;
        private System.Windows.Forms.ToolBarButton pointerButton;
        private System.Windows.Forms.ToolBarButton textButton;
        private System.Windows.Forms.MenuItem menuItemPageProperty;
        private System.Windows.Forms.MenuItem menuItemLayerImport;
        private System.Windows.Forms.MenuItem menuItemLayerExport;
        /// <summary>
        /// Public, unlike the other status bar panels declared here, so code outside this class can
        /// reach it.
        /// </summary>
        public System.Windows.Forms.StatusBarPanel statusBarPanelCoord;
        private System.Windows.Forms.StatusBarPanel statusBarPanelProgressBar;
        private System.Windows.Forms.StatusBarPanel statusBarPanelStatus;
        private System.Windows.Forms.StatusBarPanel statusBarPanelTemp;
        private System.Windows.Forms.MenuItem menuItemToolLine;
        private System.Windows.Forms.MenuItem menuItemToolSketch;
        private System.Windows.Forms.MenuItem menuItemToolPolyline;
        private System.Windows.Forms.MenuItem menuItemToolArc;
        private System.Windows.Forms.MenuItem menuItemToolBox;
        private System.Windows.Forms.MenuItem menuItemToolCircle;
        private System.Windows.Forms.MenuItem menuItemToolEllipse;
        private System.Windows.Forms.MenuItem menuItemToolPolygon;
        private System.Windows.Forms.MenuItem menuItemToolText;
        private System.Windows.Forms.MenuItem menuItemToolSelect;
        private System.Windows.Forms.MenuItem menuItemToolSelectAll;
        private System.Windows.Forms.MenuItem menuItemToolDeselectAll;
		private CollapsiblePanelBar collapsiblePanelBarMain;
		private CollapsiblePanel collapsiblePanelLayer;
		private GroupBox groupBoxProp;
		private CollapsibleSplitter splitterProperty;

        /// <summary>
        /// These default to Point.Empty and Size.Empty until they are assigned.
        /// </summary>
        private System.Drawing.Point m_SplitterLocation;
        private System.Drawing.Size m_SplitterSize;
		private FormSettings formSettings1;
		private SettingsManager m_SettingsManager;
		private MenuItem menuItemWindowClose;
		private MenuItem menuItemWindowCloseAll;
		private ToolBarButton toolBarButtonPrevPage;
		private ToolBarButton toolBarButtonNextPage;
		private TrackBar trackBarTimer;
		private StatusBarPanel statusBarPanelTrackBar;

		private OfficeMenus officeMenus;

		/// <summary>
		/// Null until the constructor makes its 8 slots and loads the list from the registry.
		/// </summary>
		private string[] arrayRecentFiles = null;
		/// <summary>
		/// The @ prefix keeps each backslash literal, so these subkey paths reach the registry API
		/// with a single separator. They are relative paths, not full registry keys.
		/// </summary>
		private string RegKeyMRUList = @"Settings\RecentFiles";
		private string RegKeyFormSetting = @"Settings\Form";

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject is
		/// set. Code run from Elapsed must therefore marshal onto the UI thread, for example with
		/// Invoke, before it touches controls.
		/// </summary>
		private System.Timers.Timer timerClock;
		private ToolBarButton toolBarButton3;
		private MenuItem menuItemViewFullScreen;
        private ImageList imageListProperty;
        private GlacialComponents.Controls.GlacialList listViewLayerList;
        private ImageList imageListMainToolBar;
        private ToolBarButton startPlayButton;
        private ToolBarButton stopPlayButton;
        private ToolBarButton toolBarButton4;
        private GroupBox groupBoxPreview;
        private CollapsibleSplitter collapsibleSplitterPreview;
        private PhotoAlbumBrowser m_Preview;
        private MenuItem menuItemViewPreviewPane;
        private MenuItem menuItemViewReports;
        private ImageList imageListHatchs;
        private FontDialog fontDlg;
		private CollapsiblePanel collapsiblePanelDrawingSettings;
		private TabControl tabControlDrawingSettings;
		private TabPage tabPageStroke;
		private TabPage tabPageFill;
		private TabPage tabPageText;
		private Button buttonLineColor1;
		private Button buttonLineColor2;
		private BrileTor.ApplicationFramework.ImageButton buttonLineTexture;
		private BrileTor.ApplicationFramework.ImageButton buttonFillTexture;
		private BrileTor.ApplicationFramework.ImageButton buttonTextTexture;
		/// <summary>
		/// A NumericUpDown holds a decimal Value that is clamped to its Minimum and Maximum. Any
		/// use as a float pen width or font size needs a conversion.
		/// </summary>
		private NumericUpDown nudLineWidth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbLineStyle;
		private System.Windows.Forms.ComboBox cmbDashStyle;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cmbEndCap;
		private System.Windows.Forms.ComboBox cmbStartCap;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cmbAlignment;
		private System.Windows.Forms.ComboBox cmbLineJoin;
		private System.Windows.Forms.Label labelLineHatch;
		private System.Windows.Forms.ComboBox cmbLineHatch;
		private System.Windows.Forms.Label labelTextHatch;
		private System.Windows.Forms.ComboBox cmbTextHatch;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private FontComboBox cmbFont;
		private System.Windows.Forms.ComboBox cmbTextStyle;
		private System.Windows.Forms.Button buttonTextColor2;
		private System.Windows.Forms.Button buttonTextColor1;
		private Label label10;
		private Label label15;
		private GroupBox groupBox1;
		private Button buttonFontDialog;
		private NumericUpDown nudFontSize;
		private Label labelFillHatch;
		private ComboBox cmbFillHatch;
		private Label label14;
		private ComboBox cmbFillStyle;
		private Button buttonFillColor2;
		private Button buttonFillColor1;
		private CheckBox checkBoxBold;
		private CheckBox checkBoxUnderline;
		private CheckBox checkBoxStrikeout;
		private CheckBox checkBoxVerticalText;
		private CheckBox checkBoxItalic;
		private TabControl tabControlProperty;
		private TabPage tabPageLayer;
		private TabPage tabPagePropPage;
		private TabPage tabPagePropLayer;
		private TabPage tabPagePropObject;
		private PropertyGrid propertyGridPage;
		private PropertyGrid propertyGridLayer;
		private PropertyGrid propertyGridObject;
		private Label labelLineColor1;
		private Label labelLineColor2;
		private Label labelFillColor2;
		private Label labelFillColor1;
		private Label labelTextColor2;
		private Label labelTextColor1;
		private ComboBox cmbGradientMode;
		private Label labelGradientMode;
		/// <summary>
		/// The gradient repeat count is entered in a plain TextBox. Its Text can hold non-numeric
		/// input and has to be parsed before use.
		/// </summary>
		private TextBox textBoxGradientRepeats;
		private Label labelGradientRepeats;

        #endregion

        private ToolBarButton polylineButton;
        private ToolBarButton circleButton;
        private ToolBarButton sketchButton;
        
        /// <summary>
        /// A SpeechVoiceSpeakFlags left at its zero default is SVSFDefault. With that value, Speak
        /// blocks until the text has been spoken, whereas SVSFlagsAsync returns at once.
        /// </summary>
        private SpeechLib.SpeechVoiceSpeakFlags SpFlags;
        private SpeechLib.SpVoice Voice;
		private CollapsiblePanel collapsiblePanelSpeech;
        private TabControl tabControlSpeech;
        private TabPage tabPageAgent;
        private TabPage tabPageConfig;
        private frmAbout frmAbout1;
        private frmCommands frmCommands1;
        private frmFavorites frmFavorites1;
        private frmAccuracyChange frmAccuracyChange1;
        private frmProfileChange frmProfileChange1;

        string appPath;
        /// <summary>
        /// Declared as a byte, the same type keybd_event takes for its key code.
        /// </summary>
        byte keyHolding;
        int accuracyLimit;
        /// <summary>
        /// accuracyMax starts at 0 and firstRecognition starts empty.
        /// </summary>
        float accuracyMax = 0;
        string firstRecognition = "";

        #region /* For Agent */
        /// <summary>
        /// agent1 is the character interface, and axAgent1 is the ActiveX control that hosts the
        /// agent.
        /// </summary>
        private AgentObjects.IAgentCtlCharacterEx agent1;
        Point pntMouse;
        /// <summary>
        /// audioOutputEnabled, micInputEnabled and agent1Started start false. showCharacter starts
        /// true.
        /// </summary>
        bool audioOutputEnabled;
        bool micInputEnabled;
        bool agent1Started;
        bool showCharacter = true;
        
        private AxAgentObjects.AxAgent axAgent1;
        private ProgressBar MicVolume;
        #endregion

        /// <summary>
        /// Both start null and must be assigned before any use.
        /// </summary>
        private DocumentManager documentManager = null;
		private Logger fileLogger = null;

	    #endregion

		#region Public Variables
		/// <summary>
		/// Static, so one count is shared by every PhotoAlbumForm instead of each form keeping its
		/// own.
		/// </summary>
		public static int  documentCount = 0;

		/// <summary>
		/// fileName holds a single path, and fileNames holds several.
		/// </summary>
		public string fileName;
		public string[] fileNames;

		public SaveMode	saveMode;
		public bool bAddToAlbum;

		public InsertMode pagePosition;

		/// <summary>
		/// Public fields, so other classes can read and replace the current documents directly.
		/// </summary>
		public ZenteTixDoc Doc;
		public PhotoAlbumDocument photoDoc;
		#endregion

		#region Private Variables

		/// <summary>
		/// Printing and paging state: pageNumber starts at 0, startPage at 1 and endPage at 0.
		/// </summary>
		bool bShowContextMenu = false;
		int pageNumber = 0;
		int startPage = 1;
		int endPage = 0;
		/// <summary>
		/// bSavedAs is internal, so other types in this assembly can read or set it. bSaved stays
		/// private.
		/// </summary>
		internal bool bSavedAs = false;
		bool bSaved = false;
		bool bPrintPreview = false;
		bool bInitToolSettingPanels = false;

		// to manage drag / drop
		bool bMouseDown = false;
		bool m_bLastState = false;

		/// <summary>
		/// bMenuSelected and bAgentClicked start false by default.
		/// </summary>
		bool bMenuSelected;
		bool bAgentClicked;
		#endregion
		
		#region Delegates
		/// <summary>
		/// Delegate fields stay null until a handler is added. Invoking a null delegate throws
		/// NullReferenceException, and a multicast delegate calls its handlers in the order they
		/// were added.
		/// </summary>
		private ImageSavedHandler imageSavedCallbacks;
		private ImageSavedAsHandler imageSavedAsCallbacks;
		#endregion		
	}
}
