/*
 * Declares the state of the main photo album window. It holds the app constants, the controls of
 * its menus, toolbars, status bars, navigation panes, contact editor and search panel, and the
 * speech recognition and agent objects. It also holds the bookkeeping fields for files, dates,
 * undo/redo and searching, plus Win32 entry points for wallpaper, shell execution, file drops,
 * synthetic keystrokes, device contexts and native menu inspection. The form derives from
 * ProgressForm and implements IMessageFilter, so once added with Application.AddMessageFilter it
 * sees each queued message before dispatch and can stop it by returning true. The LicenseProvider
 * attribute tells LicenseManager to use OpenLicenseProvider whenever this type's license is
 * validated. Every field starts at its default value (null, false or 0) except strWatchedDirNames,
 * the only one given an initializer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Threading;
using System.Security.Cryptography;
using System.Xml.Serialization;

using AgentObjects;
using JSG.PhotoPropertiesLibrary;
using SpeechLib;

using GlacialComponents.Controls;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ApplicationFramework.AsyncUtils;
using BrileTor.ExtendedInterface;
using BrileTor.ExtendedMenus;
using BrileTor.FilterManager;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoBrowser;
using BrileTor.SaveFormStates;
using BrileTor.ExtendedSplitter;

//form header control
using TD.Eyefinder;

using BrileTor.PhotoPackage;
using BrileTor.PhotoAlbumViewer;
using BrileTor.PhotoCalendar;
using OpenLicense;


namespace BrileTor.PhotoAlbum
{
    [LicenseProvider(typeof(OpenLicenseProvider))]
    public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
    {
        //SetDeskTopImage constants
        public const int SPI_SETDESKWALLPAPER = 20;
        /// <summary>
        /// SPIF_SENDCHANGE goes in the fuWinIni argument of SystemParametersInfo and makes Windows
        /// broadcast WM_SETTINGCHANGE, so running programs pick up the new setting.
        /// SPI_SETDESKWALLPAPER above is the action that takes the image path as lpvParam.
        /// </summary>
        public const int SPIF_SENDCHANGE = 0x2;
        private const int SEE_MASK_INVOKELIST = 12;

        //drag event constants
        public const int WM_DROPFILES = 0x233;

        //app constants
        private const string APPTITLE = "PhotoAlbum";
        private const string APPERRORTITLE = "PhotoAlbum Error";
        /// <summary>
        /// View size steps in ascending order: 60, 75, 150 and 180. The menuItemViewSize* items
        /// below carry the same four names.
        /// </summary>
        private const int ViewSmall = 60;
        private const int ViewMedium = 75;
        private const int ViewLarge = 150;
        private const int ViewLargest = 180;

        /// <summary>
        /// The MenuItem fields here and below use the classic MainMenu/ContextMenu model. Each one
        /// is null until assigned, so touching one before the form's controls are built throws
        /// NullReferenceException.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItemContextMenuWallPaper;
        private System.Windows.Forms.MenuItem menuItemContextSeparator6;
        private System.Windows.Forms.MenuItem menuItemCreateSep2;
        private System.Windows.Forms.MenuItem menuItemCreateWallPaper;
        private System.Windows.Forms.MenuItem menuItemImageSep8;
        private System.Windows.Forms.MenuItem menuItemImageRotateLeft;
        private System.Windows.Forms.MenuItem menuItemImageRotateRight;
        private System.Windows.Forms.MenuItem menuItemImageSep9;
        private System.Windows.Forms.MenuItem menuItemImageDuplicate;
        private System.Windows.Forms.MenuItem menuItemVideo;
        private System.Windows.Forms.MenuItem menuItemVideoWebCamera;
        private System.Windows.Forms.MenuItem menuItemVideoMotionDetection;
        private System.Windows.Forms.MenuItem menuItemVideoSep1;
        private System.Windows.Forms.MenuItem menuItemVideoMediaPlayer;
        private System.Windows.Forms.MenuItem menuItemVideoDVDPlayer;
        private System.Windows.Forms.MenuItem menuItemFileBrowse;
        private System.Windows.Forms.MenuItem menuItemFilePrintContactSheet;
        private System.Windows.Forms.MenuItem menuItemViewArrangeBy;
        private System.Windows.Forms.MenuItem menuItemViewArrangeByFilename;
        private System.Windows.Forms.MenuItem menuItemViewArrangeByDate;
        private System.Windows.Forms.MenuItem menuItemViewArrangeByFilesize;
        private System.Windows.Forms.MenuItem menuItemViewArrangeByRating;
        private System.Windows.Forms.MenuItem menuItemViewSep9;
        private System.Windows.Forms.MenuItem menuItemViewArrangeByAscending;
        private System.Windows.Forms.MenuItem menuItemViewArrangeByDescending;
        private System.Windows.Forms.MenuItem menuItemViewSep8;
        private System.Windows.Forms.MenuItem menuItemHelpTopics;
        /// <summary>
        /// ActiveX wrapper built on AxHost. Such controls can only be created on a
        /// single-threaded-apartment thread, so the thread that builds this form must be STA.
        /// </summary>
        private AxAgentObjects.AxAgent axAgent1;
        private System.Windows.Forms.TextBox textBoxSpeechAccuracy;
        private System.Windows.Forms.TextBox textBoxSpeechText;
        /// <summary>
        /// ProgressBar.Value must stay between Minimum and Maximum (0 and 100 by default), or the
        /// setter throws ArgumentOutOfRangeException. Any level shown here has to be clamped to
        /// that range first.
        /// </summary>
        private System.Windows.Forms.ProgressBar MicVolume;
        private System.Windows.Forms.PictureBox pictureBoxSpeech;
        private System.Windows.Forms.MenuItem menuItemFileReconnect;
        private System.Windows.Forms.MenuItem menuItemEditRevert;

        //speech recognition
        private SpSharedRecoContext objRecoContext;
        /// <summary>
        /// In the SAPI automation model, the shared reco context (objRecoContext above) attaches to
        /// the recognizer that other speech programs also use. A grammar is created from that
        /// context and its rules live in the grammar's Rules collection. Rule edits take effect
        /// only after Rules.Commit, and a rule listens only once it is activated with
        /// CmdSetRuleState.
        /// </summary>
        private ISpeechRecoGrammar grammar;
        private ISpeechGrammarRule rule;
        /// <summary>
        /// Flags passed with Voice.Speak. SVSFDefault makes Speak block until the text has been
        /// spoken, while SVSFlagsAsync returns at once and keeps the UI responsive.
        /// </summary>
        private SpeechVoiceSpeakFlags SpFlags;
        private SpVoice Voice;

        /// <summary>
        /// Dialog instances held as fields, null until created. A form shown with Show is disposed
        /// when closed and cannot be shown again. A form shown with ShowDialog is only hidden on
        /// close and stays reusable until disposed.
        /// </summary>
        frmAbout frmAbout1;
        frmCommands frmCommands1;
        frmFavorites frmFavorites1;
        frmAccuracyChange frmAccuracyChange1;
        frmProfileChange frmProfileChange1;

        //speech regognition
        private string appPath;
        /// <summary>
        /// Numeric speech settings that start at 0 and 0.0f, with firstRecognition starting null.
        /// Any comparison made before they are assigned sees those defaults.
        /// </summary>
        private byte keyHolding;
        private int accuracyLimit;
        private float accuracyMax;
        private string firstRecognition;

        //agent speech recognition
        private AgentObjects.IAgentCtlCharacterEx agent1;

        //mouse position
        private Point pntMouse;

        //speech agent
        private bool audioOutputEnabled;
        /// <summary>
        /// All four speech and agent flags start false, so output, microphone input, agent start-up
        /// and character display read as off until code sets them.
        /// </summary>
        private bool micInputEnabled;
        private bool agent1Started;
        private bool showCharacter;

        //speech and command states
        ISpeechGrammarRuleState state;

        //states timer
        private System.Windows.Forms.Timer timer2;

        //context menu
        private System.Windows.Forms.ContextMenu contextMenuMain;
        /// <summary>
        /// Items of contextMenuMain, declared above. A ContextMenu shows its items in the order
        /// they were added to its MenuItems collection, not in declaration order.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItemListen;
        private System.Windows.Forms.MenuItem menuItemSep1;
        private System.Windows.Forms.MenuItem menuItemHideCharacter;
        private System.Windows.Forms.MenuItem menuItemSep2;
        private System.Windows.Forms.MenuItem menuItemAddFavorites;
        private System.Windows.Forms.MenuItem menuItemChangeCharacter;
        private System.Windows.Forms.MenuItem menuItemChangeAccuracy;
        private System.Windows.Forms.MenuItem menuItemSep3;
        private System.Windows.Forms.MenuItem menuItemChangeUserProfile;
        private System.Windows.Forms.MenuItem menuItemMicTrainingWizard;
        private System.Windows.Forms.MenuItem menuItemUserTrainingWizard;
        private System.Windows.Forms.MenuItem menuItemProfileWizard;
        private System.Windows.Forms.MenuItem menuItemSep4;
        private System.Windows.Forms.MenuItem menuItemSpeechExit;

        //open file for character selection 
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        //new added for fix and one click feature
        private System.Windows.Forms.ToolBarButton toolBarButtonFrame;
        /// <summary>
        /// A MenuItem can have only one parent menu at a time, because adding it to another menu
        /// removes it from the first. A command offered in both the Create menu and a context menu
        /// therefore needs two objects, like the menuItemCreate* and menuItemContext* pairs.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItemContextPhotoAlbum;
        private System.Windows.Forms.MenuItem menuItemContextPhotoCalendar;
        private System.Windows.Forms.MenuItem menuItemCreateSep1;
        private System.Windows.Forms.MenuItem menuItemCreatePhotoAlbum;
        private System.Windows.Forms.MenuItem menuItemCreatePhotoCalendar;
        private System.Windows.Forms.MenuItem menuItemCreate;
        private System.Windows.Forms.MenuItem menuItemCreateGreetingCards;
        private System.Windows.Forms.MenuItem menuItemContextGreetingCards;
        private System.Windows.Forms.MenuItem menuItemFilePhotoAlbumViewer;
        private System.Windows.Forms.MenuItem menuItemFileSeparator3;
        private System.Windows.Forms.MenuItem menuItemHelpAbout;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.MenuItem menuItemContextPanorama;
        private System.Windows.Forms.MenuItem menuItemCreatePanorama;
        /// <summary>
        /// ColumnHeaders for a ListView in Details view. Subitem i of each row is shown under
        /// column i, so columns must be added in the same order that subitems are filled.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeaderRating;
        private System.Windows.Forms.ColumnHeader columnHeaderChangeRating;
        private System.Windows.Forms.ColumnHeader columnHeaderPath;
        private System.Windows.Forms.MenuItem menuItemContextChangePhotoRating;
        private System.Windows.Forms.ToolBarButton toolBarButtonShow;
        private System.Windows.Forms.MenuItem menuItemContextShowAll;
        private System.Windows.Forms.MenuItem menuItemContextShow5Stars;
        private System.Windows.Forms.MenuItem menuItemContextShow4Stars;
        private System.Windows.Forms.MenuItem menuItemContextShow3Stars;
        private System.Windows.Forms.MenuItem menuItemContextShow2Stars;
        private System.Windows.Forms.MenuItem menuItemContext4StarOnly;
        private System.Windows.Forms.MenuItem menuItemContext3StarOnly;
        private System.Windows.Forms.MenuItem menuItemContext2StarOnly;
        private System.Windows.Forms.MenuItem menuItemContext1StarOnly;
        private System.Windows.Forms.StatusBarPanel statusBarPanelStars;
        private System.Windows.Forms.MenuItem menuItemContextBasicFixes;
        private System.Windows.Forms.MenuItem menuItemContextAdvanceFixes;
        /// <summary>
        /// A CheckedListBox keeps one check state per index. CheckedItems reflects a change only
        /// after ItemCheck completes, so an ItemCheck handler must read the new state from
        /// e.NewValue.
        /// </summary>
        private System.Windows.Forms.CheckedListBox checkedListBoxHolidays;
        private XPButton xpButtonAddHolidays;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.MenuItem menuItemContextMenuVariations;
        private System.Windows.Forms.ProgressBar progressBarAlbum;
        private XPButton xpButtonCancel;
        private System.Windows.Forms.MenuItem menuItemContextMenuAdjustColor;
        private TD.Eyefinder.HeaderControl headerControlMain;
        private System.Windows.Forms.GroupBox groupBoxLeft;
        private System.Windows.Forms.GroupBox groupBoxRightAll;
        private System.Windows.Forms.MenuItem menuItemViewSep5;
        private System.Windows.Forms.MenuItem menuItemViewHistogram;
        /// <summary>
        /// Menu for the tray icon notifyIcon, declared further down. A NotifyIcon shows whichever
        /// ContextMenu is assigned to its ContextMenu property when right-clicked.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenuNotify;
        private System.Windows.Forms.MenuItem menuItemNotifyShow;
        private System.Windows.Forms.MenuItem menuItemNotifySep;
        private System.Windows.Forms.MenuItem menuItemNotifyExit;
        private System.Windows.Forms.MenuItem menuItemViewSep6;
        private System.Windows.Forms.MenuItem menuItemViewHistory;
        private System.Windows.Forms.MenuItem menuItemContextMenuHistory;
        private System.Windows.Forms.MenuItem menuItemContextSeparator3;
        private System.Windows.Forms.MenuItem menuItemContextSeparator4;
        private System.Windows.Forms.MenuItem menuItemContextMenuPlayVideoAudio;
        private System.Windows.Forms.MenuItem menuItemViewSep7;
        private System.Windows.Forms.MenuItem menuItemViewPlayVideoAudio;
        private System.Windows.Forms.MenuItem menuItemNotifySep1;
        private System.Windows.Forms.MenuItem menuItemNotifyAbout;
        private XPButton xpButtonRotate;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolRotate;
        private System.Windows.Forms.MenuItem menuItemHelpSep;
        private System.Windows.Forms.MenuItem menuItemHelpTipOftheDay;
        /// <summary>
        /// The only public instance field of the window, so other classes can read or replace it
        /// directly. It is null until assigned.
        /// </summary>
        public BrileTor.ApplicationFramework.Documents.PhotoEntryData photoEntryData;
        private System.Windows.Forms.StatusBarPanel statusBarPanelSpring;
        private System.Windows.Forms.MenuItem menuItemContextSeparator5;
        private System.Windows.Forms.MenuItem menuItemContextMenuAlbumViewer;

        /// <summary>
        /// Image-menu items for fixes, colour tools and effects. Each Sep field is a separator,
        /// which WinForms draws for a MenuItem whose Text is "-".
        /// </summary>
        private System.Windows.Forms.MenuItem menuItemImage;
        private System.Windows.Forms.MenuItem menuItemImageOnceClickFix;
        private System.Windows.Forms.MenuItem menuItemImageGeneralFix;
        private System.Windows.Forms.MenuItem menuItemImageSep1;
        private System.Windows.Forms.MenuItem menuItemImageColorBalance;
        private System.Windows.Forms.MenuItem menuItemImageHSL;
        private System.Windows.Forms.MenuItem menuItemImageSep2;
        private System.Windows.Forms.MenuItem menuItemImageSep3;
        private System.Windows.Forms.MenuItem menuItemImageRedEye;
        private System.Windows.Forms.MenuItem menuItemImageLevles;
        private System.Windows.Forms.MenuItem menuItemImageSep4;
        private System.Windows.Forms.MenuItem menuItemImageVariations;
        private System.Windows.Forms.MenuItem menuItemImageUnmaskSharpen;
        private System.Windows.Forms.MenuItem menuItemImageDespckle;
        private System.Windows.Forms.MenuItem menuItemImageSep5;
        private System.Windows.Forms.MenuItem menuItemImageColorTools;
        private System.Windows.Forms.MenuItem menuItemImageSep6;
        private System.Windows.Forms.MenuItem menuItemImageClone;
        private System.Windows.Forms.MenuItem menuItemImageCrop;
        private System.Windows.Forms.MenuItem menuItemImageShadow;
        private System.Windows.Forms.MenuItem menuItemImageSep7;
        private System.Windows.Forms.MenuItem menuItemImageArtistic;
        private System.Windows.Forms.MenuItem menuItemImageCanvasEffect;
        private System.Windows.Forms.MenuItem menuItemImageOilPaintEffect;
        private System.Windows.Forms.MenuItem menuItemContextArtisticEffects;
        private System.Windows.Forms.MenuItem menuItemImageGlowEffect;

        /// <summary>
        /// A MainMenu appears only once assigned to the form's Menu property. WinForms then builds
        /// a native Win32 menu for it, which GetMenu, GetSubMenu, GetMenuString and GetMenuState at
        /// the end of the class can read by handle.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenuAlbum;
        /// <summary>
        /// Toolbar clicks arrive in ButtonClick, where e.Button is compared by reference with the
        /// ToolBarButton fields. Button images come by ImageIndex from the ImageList assigned to
        /// the toolbar.
        /// </summary>
        private System.Windows.Forms.ToolBar toolBarAlbum;
        private System.Windows.Forms.StatusBar statusBarAlbum;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.MenuItem menuItemFileGetPhotos;
        private System.Windows.Forms.MenuItem menuItemFileGetPhotosFromFiles;
        private System.Windows.Forms.MenuItem menuItemFileGetPhotosFromCameras;
        private System.Windows.Forms.MenuItem menuItemFileGetPhotosFromScanners;
        private System.Windows.Forms.MenuItem menuItemFileGetPhotosBySearching;
        private DocumentManager docManager;
        /// <summary>
        /// An ImageList scales every image to its ImageSize and ColorDepth. Images are referenced
        /// by index, so inserting or removing one shifts every ImageIndex that points past it.
        /// </summary>
        private System.Windows.Forms.ImageList imageListIcons;

        //top toolbar buttons added
        private System.Windows.Forms.ToolBarButton toolBarButtonBack;
        private System.Windows.Forms.ToolBarButton toolBarButtonForward;
        private System.Windows.Forms.ToolBarButton toolBarButtonGetPhotos;
        private System.Windows.Forms.ContextMenu contextMenuAlbum;

        /// <summary>
        /// Non-generic ArrayList: elements are stored as object, so each read needs a cast, and a
        /// wrong element type fails only at run time with InvalidCastException.
        /// </summary>
        private System.Collections.ArrayList viewList;
        private OfficeMenus officeMenus;
        private ContextMenuState contextMenuState;

        private System.Windows.Forms.MenuItem menuItemContextFromFiles;
        private System.Windows.Forms.MenuItem menuItemContextFromCameras;
        private System.Windows.Forms.MenuItem menuItemContextFromScanners;
        private System.Windows.Forms.MenuItem menuItemContextBySearching;

        private System.Windows.Forms.MenuItem menuItemViewSep4;

        //added contact edit function
        private System.Windows.Forms.MenuItem menuItemViewContactBook;
        /// <summary>
        /// TreeNode.Tag can carry any object along with a node. Setting SelectedNode from code
        /// raises BeforeSelect and AfterSelect just as a click does.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewContact;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxFindContactName;
        private System.Windows.Forms.GroupBox groupBoxContact;
        private System.Windows.Forms.TabPage tabPagePersonal;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxFirstName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label labelHomePanel;
        private System.Windows.Forms.Label labelCompanyPanel;
        private System.Windows.Forms.Label labelPersonalPanel;
        private System.Windows.Forms.StatusBar statusBarContact;
        private System.Windows.Forms.StatusBarPanel statusBarContactPanelLeft;
        private System.Windows.Forms.StatusBarPanel statusBarContactPanelOK;
        private System.Windows.Forms.StatusBarPanel statusBarContactPanelCancel;
        private System.Windows.Forms.StatusBarPanel statusBarContactPanelRight;
        private XPButton xpButtonAddContact;
        private System.Windows.Forms.StatusBarPanel statusBarContactPanelNew;
        private System.Windows.Forms.TabPage tabPageCompany;
        private System.Windows.Forms.TabPage tabPageGroup;
        private System.Windows.Forms.Label labelGroupPanel;
        /// <summary>
        /// Setting SelectedTab or SelectedIndex from code raises SelectedIndexChanged exactly as a
        /// user click on a tab does.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlContact;
        private TD.Eyefinder.HeaderControl headerControlHome;
        private System.Windows.Forms.PictureBox pictureBoxHome;
        private TD.Eyefinder.HeaderControl headerControlCompany;
        private TD.Eyefinder.HeaderControl headerControlPersonal;
        private TD.Eyefinder.HeaderControl headerControlGroup;
        private System.Windows.Forms.PictureBox pictureBoxGroup;
        private System.Windows.Forms.PictureBox pictureBoxCompany;
        private System.Windows.Forms.PictureBox pictureBoxPersonal;
        private System.Windows.Forms.Label labelGroupName;
        private System.Windows.Forms.Label labelNumberOfMembers;
        private System.Windows.Forms.Label labelGroupTips;
        private System.Windows.Forms.Label label2;
        private XPButton xpButtonGroupSelectMember;
        private XPButton xpButtonGroupProperties;
        private XPButton xpButtonGroupRemove;
        private XPButton xpButtonGroupNewContact;
        private XPButton xpButtonAddEmail;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private XPButton xpButtonSearch;
        private System.Windows.Forms.MenuItem menuItemContextContactNewGroup;
        private System.Windows.Forms.MenuItem menuItemContextContactNewContact;
        private System.Windows.Forms.MenuItem menuItemContextContactDeleteContact;
        private System.Windows.Forms.TextBox textBoxHomeFax;
        private System.Windows.Forms.TextBox textBoxHomeMobilePhone;
        private System.Windows.Forms.TextBox textBoxHomePhone;
        private System.Windows.Forms.TextBox textBoxLastName;
        private System.Windows.Forms.TextBox textBoxMiddleName;
        private System.Windows.Forms.TextBox textBoxCompanyPager;
        private System.Windows.Forms.TextBox textBoxCompanyFax;
        private System.Windows.Forms.TextBox textBoxCompanyMobilePhone;
        private System.Windows.Forms.TextBox textBoxCompanyPhone;
        private System.Windows.Forms.TextBox textBoxCompanyDepartement;
        private System.Windows.Forms.TextBox textBoxCompanyJobTitle;
        private System.Windows.Forms.TextBox textBoxCompanyCountry;
        private System.Windows.Forms.TextBox textBoxCompanyPostalCode;
        private System.Windows.Forms.TextBox textBoxCompanyState;
        private System.Windows.Forms.TextBox textBoxCompanyCity;
        /// <summary>
        /// Declared as a RichTextBox, so its Text separates lines with "\n" alone, where a TextBox
        /// uses "\r\n". Its Rtf property holds the formatted content.
        /// </summary>
        private System.Windows.Forms.RichTextBox textBoxCompanyAddress;
        private System.Windows.Forms.TextBox textBoxCompanyName;
        private GlacialList glacialListHomeEmail;
        private System.Windows.Forms.TextBox textBoxHomeEmailAddress;
        private System.Windows.Forms.TextBox textBoxHomeCountry;
        private System.Windows.Forms.TextBox textBoxHomePostalCode;
        private System.Windows.Forms.TextBox textBoxHomeState;
        private System.Windows.Forms.TextBox textBoxHomeCity;
        private System.Windows.Forms.RichTextBox textBoxHomeAddress;
        private GlacialList glacialListGroupMember;
        private System.Windows.Forms.TextBox textBoxGroupName;
        private XPButton xpButtonEditEmail;
        private XPButton xpButtonRemoveEmail;
        private XPButton xpButtonSetDefaultEmail;
        private GlacialList glacialListSpouseBirthday;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBoxSpouse;
        private System.Windows.Forms.Label label29;
        private GlacialList glacialListBirthday;
        private GlacialList glacialListAnniversary;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private XPButton xpButtonEditChild;
        private XPButton xpButtonRemoveChild;
        private XPButton xpButtonAddChild;
        private System.Windows.Forms.Label label32;
        private GlacialList glacialListChildren;
        private XPButton xpButtonAddNewGroup;
        private XPButton xpButtonAddNewContact;
        private XPButton xpButtonDeleteContact;
        private XPButton xpButtonUpdateContact;
        private XPButton buttonCancel;
        private TD.Eyefinder.HeaderControl headerControl1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.PictureBox pictureBoxAllContacts;
        private System.Windows.Forms.TabPage tabPageAllContacts;
        private System.Windows.Forms.Label label33;
        private GlacialList glacialListAllContacts;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBoxAllContactsSearch;
        private System.Windows.Forms.TabPage tabPageHome;
        private System.Windows.Forms.MenuItem menuItemViewMagnifyGlass;
        private System.Windows.Forms.MenuItem menuItemFileAttach;
        private System.Windows.Forms.MenuItem menuItemFileSep3;
        private BrileTor.PhotoBrowser.PhotoAlbumDocument photoDoc;

        //search files in folders
        private string strAllFormats;
        private BrileTor.ApplicationFramework.DirectoryBrowser m_DirBrowser;
        /// <summary>
        /// m_RegExp keeps a pattern as a string, while searchExpr below holds a Regex object.
        /// Building a Regex from an invalid pattern throws ArgumentException, and
        /// RegexOptions.IgnoreCase makes matching ignore letter case.
        /// </summary>
        private string m_RegExp;

        //back and forward list
        private ArrayList fileNames;
        /// <summary>
        /// logicalDrives is null and currentDrive 0 until assigned. Reading logicalDrives' Length
        /// or any element before it is filled throws NullReferenceException.
        /// </summary>
        private bool bSearching;
        private string[] logicalDrives;
        private int currentDrive;

        //search the whole computer 
        private bool bSearchComputer;

        //tree view has been modified
        private bool bTreeViewModified;
        private string photoLibraryFileName;
        private string photoContactFileName;

        //registry
        private string RegKeyPhotoOrganizer;

        //search text match
        private Regex searchExpr;

        //status bar flag indicating one step at a time
        private bool bFileReminder;

        //configurable prefernce
        private PhotoAlbumOptions options;

        //file watcher 
        private BrileTor.ApplicationFramework.AsyncUtils.FileWatcher[] fileWatcher;

        //logging
        private Logger fileLogger;

        private TD.Eyefinder.NavigationBar EyefinderAlbum;
        private BrileTor.ExtendedSplitter.CollapsibleSplitter splitterVertical;
        /// <summary>
        /// StatusBarPanels are drawn only when the owning StatusBar has ShowPanels set true;
        /// otherwise the bar shows its Text alone.
        /// </summary>
        private System.Windows.Forms.StatusBarPanel statusBarPanelLeft;
        private System.Windows.Forms.StatusBarPanel statusBarPanelRight;
        private System.Windows.Forms.StatusBarPanel statusBarPanelCancel;
        private System.Windows.Forms.TreeView treeViewPhotoList;
        private TD.Eyefinder.NavigationPane navPaneCalendar;
        private TD.Eyefinder.NavigationPane navPaneOrganize;
        private TD.Eyefinder.NavigationPane navPaneContacts;
        private System.Windows.Forms.ToolBarButton toolBarButtonFix;
        private TD.Eyefinder.NavigationPane navPaneSearch;
        private System.Windows.Forms.ImageList imageListToolbar;

        /// <summary>
        /// One ToolTip component serves many controls. Text is attached per control with
        /// SetToolTip, and passing null or an empty string removes that control's tip.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipInfo;
        private System.Windows.Forms.StatusBar statusBarTools;
        private System.Windows.Forms.GroupBox groupBoxRight;
        /// <summary>
        /// A classic Splitter resizes the control docked just before it in z-order. It works only
        /// when that control shares its Dock edge and the z-order places them next to each other.
        /// </summary>
        private System.Windows.Forms.Splitter splitterHorizontal;
        private System.Windows.Forms.GroupBox groupBoxRightBottom;
        private BrileTor.PhotoBrowser.PhotoAlbumBrowser photoPreview;
        private System.Windows.Forms.GroupBox groupBoxRightTop;
        /// <summary>
        /// For bulk changes, wrapping item additions in BeginUpdate and EndUpdate stops the
        /// ListView repainting after every single item.
        /// </summary>
        private System.Windows.Forms.ListView listViewPhotoList;
        private System.Windows.Forms.StatusBar statusBarInfo;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderCreateDate;
        private BrileTor.ApplicationFramework.Documents.ListViewManager listViewManager;

        //context menu on the selected list item
        private System.Windows.Forms.ListViewItem selectedListItem;
        private FocusedControl focusedControl;
        private System.Windows.Forms.StatusBarPanel statusBarPanelInfoLeft;
        private System.Windows.Forms.StatusBarPanel statusBarPanelInfoCenter;
        private System.Windows.Forms.StatusBarPanel statusBarPanelInfoRight;

        //node context menu
        private System.Windows.Forms.MenuItem menuItemContextAddFolder;
        private System.Windows.Forms.MenuItem menuItemContextAddFile;
        private System.Windows.Forms.ImageList imageListButton;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolCombo;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolDetail;
        private System.Windows.Forms.StatusBarPanel statusBarPanelTool1;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolProperty;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolView;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolList;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolSmall;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolMedium;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolLarge;
        private System.Windows.Forms.MenuItem menuItemContextDeleteFromFolder;
        private System.Windows.Forms.MenuItem menuItemContextDeleteFromAlbum;
        private System.Windows.Forms.MenuItem menuItemContextDeletFolder;
        private System.Windows.Forms.MenuItem menuItemContextDeleteFromComputer;
        private System.Windows.Forms.MenuItem menuItemContextAddNewFolder;
        private System.Windows.Forms.MenuItem menuItemContextProperties;
        private System.Windows.Forms.MenuItem menuItemContextEmptyRecyclebin;
        private System.Windows.Forms.MenuItem menuItemContextRestore;
        private System.Windows.Forms.MenuItem menuItemContextRestoreALL;
        private System.Windows.Forms.MenuItem menuItemContextSeparator1;
        private System.Windows.Forms.MenuItem menuItemContextSeparator;
        private System.Windows.Forms.MenuItem menuItemContextEditTreeview;
        private System.Windows.Forms.MenuItem menuItemContextDeleteDeleted;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolBack;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolForward;
        private System.Windows.Forms.StatusBarPanel statusBarPanelToolEmpty;
        private XPButton imageButtonProperty;
        private XPButton imageButtonMedium;
        private XPButton imageButtonSmall;
        private XPButton imageButtonList;
        private XPButton imageButtonForward;
        private XPButton imageButtonBack;
        private XPButton imageButtonLarge;
        /// <summary>
        /// Menu shortcuts set through MenuItem.Shortcut are handled in the form's ProcessCmdKey
        /// before the focused control sees the key. Ctrl+C can therefore reach an Edit menu handler
        /// even while a TextBox has focus.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItemEditPreferences;
        private System.Windows.Forms.MenuItem menuItemEditUndo;
        private System.Windows.Forms.MenuItem menuItemEditRedo;
        private System.Windows.Forms.MenuItem menuItemEditCopy;
        private System.Windows.Forms.MenuItem menuItemEdit;
        private System.Windows.Forms.MenuItem menuItemEditSeparator1;
        private System.Windows.Forms.MenuItem menuItemEditSelectAll;
        private System.Windows.Forms.MenuItem menuItemEditDeselectAll;
        private System.Windows.Forms.MenuItem menuItemEditSeparator2;
        private System.Windows.Forms.MenuItem menuItemEditFixPhoto;
        private System.Windows.Forms.MenuItem menuItemEditSeparator3;
        private System.Windows.Forms.MenuItem menuItemFileSeparator1;
        private System.Windows.Forms.MenuItem menuItemFilePageSetup;
        private System.Windows.Forms.MenuItem menuItemFilePrint;
        private System.Windows.Forms.MenuItem menuItemFileSeparator2;
        private System.Windows.Forms.MenuItem menuItemFileExit;
        /// <summary>
        /// MonthCalendar raises DateChanged whenever the selection moves, including month scrolling
        /// with its arrows. DateSelected fires only when the user explicitly selects a date with
        /// the mouse.
        /// </summary>
        private System.Windows.Forms.MonthCalendar calendarAlbum;
        private System.Collections.ArrayList monthlyPhotos;
        /// <summary>
        /// Hashtable keys are matched by Equals and GetHashCode. Its indexer returns null for a
        /// missing key instead of throwing, so a null result can mean either absent or stored null.
        /// </summary>
        private System.Collections.Hashtable cachedPhotoList;
        /// <summary>
        /// Both lists start null until created. RemoveAt with an index not below Count, for example
        /// 0 on an empty list, throws ArgumentOutOfRangeException, so Count must be checked first.
        /// </summary>
        private ArrayList undoList;
        private ArrayList redoList;
        private int photoTrackerHeight;
        private System.Windows.Forms.GroupBox groupBoxPhotoCalendar;
        /// <summary>
        /// The field shares its name with its type and with the imported BrileTor.PhotoCalendar
        /// namespace. Inside this class the simple name PhotoCalendar resolves to the field, so the
        /// type must be written fully qualified.
        /// </summary>
        private BrileTor.PhotoCalendar.PhotoCalendar PhotoCalendar;
        private System.Windows.Forms.MenuItem menuItemFileBackup;
        
        /// <summary>
        /// PageSetupDialog.ShowDialog throws ArgumentException unless its Document, PageSettings or
        /// PrinterSettings is set first. Changes made in the dialog are written back into that
        /// object.
        /// </summary>
        private PrinterSettings printerSettings;
        private PageSetupDialog pageSetupDialog;
        private PhotoTracker photoTacker;
        private StatusBarPanel statusBarPanelToolPhotoCount;
        private StatusBarPanel statusBarPanelToolPhotoSize;
        private FormSettings formSettings;
        private MenuItem menuItemContextSendTo;
        private MenuItem menuItemContextSeparator2;
        private ToolBarButton toolBarButtonPrint;
        private ToolBarButton toolBarButtonSep1;
        private ToolBarButton toolBarButtonSep2;
        private ToolBarButton toolBarButtonOrganize;
        private ToolBarButton toolBarButtonCalendar;
        private ToolBarButton toolBarButtonSearch;
        private ToolBarButton toolBarButtonContact;
        private MenuItem menuItemFileBackupCD;
        private MenuItem menuItemFileRestoreFromFile;
        private MenuItem menuItemFileRestoreCD;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        /// <summary>
        /// From and To dates arrive as day and month combos plus a free-text year, so the year
        /// needs parsing, where int.TryParse avoids FormatException on empty text. The parts can
        /// also disagree: day 31 with month 2 makes new DateTime(year, 2, 31) throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private ComboBox comboBoxFromDay;
        private ComboBox comboBoxFromMonth;
        private TextBox textBoxFromYear;
        private GroupBox groupBox3;
        private ComboBox comboBoxToDay;
        private ComboBox comboBoxToMonth;
        private TextBox textBoxToYear;
        private GroupBox groupBox4;
        private ImageCheckedListBox checkedListBoxFolders;
        private TextBox textBoxSearchText;
        /// <summary>
        /// RadioButtons in the same container are mutually exclusive automatically. CheckedChanged
        /// fires for both the button turning off and the one turning on.
        /// </summary>
        private RadioButton radioButtonDailyNodes;
        private RadioButton radioButtonFileName;
        private StatusBar statusBarFilename;
        private StatusBarPanel statusBarPanelFilename;
        private StatusBarPanel statusBarPanelFileSize;
        private MenuItem menuItemView;
        private MenuItem menuItemViewSlideShow;
        private MenuItem menuItemViewFullScreen;
        private MenuItem menuItemViewRefresh;
        private MenuItem menuItemViewGoTo;
        private MenuItem menuItemViewGoToBack;
        private MenuItem menuItemViewGoToForward;
        private MenuItem menuItemViewSize;
        private MenuItem menuItemViewSizeSmall;
        private MenuItem menuItemViewSizeMedium;
        private MenuItem menuItemViewSizeLarge;
        private MenuItem menuItemViewSizeLargest;
        private MenuItem menuItemViewOrganize;
        private MenuItem menuItemViewCalendar;
        private MenuItem menuItemViewSearch;
        private MenuItem menuItemViewContact;
        private MenuItem menuItemViewSep1;
        private MenuItem menuItemViewSep2;
        private MenuItem menuItemViewSep3;
        private MenuItem menuItemContextSearch;
        private CheckBox checkBoxCaseSensitive;
        private ProgressBar progressBarSearch;
        private MenuItem menuItemEditPaste;
        private MenuItem menuItemEditSep2;
        private ArrayList copiedFiles;
        /// <summary>
        /// The only field given an initializer. Field initializers run before the base ProgressForm
        /// constructor, so this list is non-null even during base construction, while every other
        /// field is still null, false or 0.
        /// </summary>
        private ArrayList strWatchedDirNames = new ArrayList();

        private JSG.PhotoPropertiesLibrary.PhotoProperties _photoProps;
        private bool _photoPropsInitialized;
        private JSG.PhotoPropertiesLibrary.ResultOptions _resultOptions;
        /// <summary>
        /// A NotifyIcon stays in the notification area until Visible is set false or it is
        /// disposed. Otherwise a stale icon can remain after exit until the mouse passes over it.
        /// </summary>
        private NotifyIcon notifyIcon;
        private bool bShutdwon;
        private BrileTor.ApplicationFramework.Documents.CommandManager commandManager;
        private BrileTor.FilterManager.ColorEnhanceManager colorEnanceManager;
        private BrileTor.FilterManager.AutoLevelManager autoLevelManager;
        private BrileTor.FilterManager.ColorBalanceManager cbManager;
        private BrileTor.GraphicObjects.GraphicPage _afterPage;
        private BrileTor.GraphicObjects.GraphicPage _savedPage;
        private BrileTor.PhotoBrowser.ImageEntry _oldEntry;
        private BrileTor.PhotoBrowser.ImageEntry _newEntry;
        /// <summary>
        /// License implements IDisposable. The License returned by LicenseManager.Validate for this
        /// type comes from the provider named in the LicenseProvider attribute and holds resources
        /// until disposed.
        /// </summary>
        private System.ComponentModel.License license;

        /// <summary>
        /// Components whose constructors take an IContainer register here, so disposing this
        /// container disposes all of them together.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// These flags start false, currentIndex, fileFound and savedMonth start at 0, and the
        /// TreeNode and ArrayList fields start null. A savedMonth of 0 lies outside DateTime's
        /// month range of 1 to 12, so before assignment it never equals a real month.
        /// </summary>
        private bool bSmartFix;
        private bool bRevert;
        private int currentIndex;
        private System.Windows.Forms.TreeNode selectedTreeNode;
        private ArrayList newFileList;
        private int fileFound;
        private bool bMenuSelected;
        private bool bFromListView;
        private bool bIsExpanding;
        private bool bFromPreview;
        private string NodeMap;
        private System.Windows.Forms.TreeNode NodeOver;
        private int savedMonth;
        private bool bDateChanged;
        private bool bDateSelected;
        private bool bRestoring;
        private bool bContactModified;
        private System.Windows.Forms.TreeNode selectedContactNode;

        /// <summary>
        /// Takes SHELLEXECUTEINFO by reference, and the native call reads its cbSize field first,
        /// so that must equal Marshal.SizeOf of the struct. With CharSet.Auto this binds to the
        /// Unicode export on NT-based Windows, so the struct's strings must marshal the same way.
        /// The call returns nonzero on success.
        /// </summary>
        [DllImport("shell32", CharSet=CharSet.Auto)]
        static extern int ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo); 

        /// <summary>
        /// Returns nonzero on success. For SPI_SETDESKWALLPAPER, uParam is unused and lpvParam is
        /// the full image path, which CharSet.Auto passes as UTF-16 to the Unicode export.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern int SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni); 

        /// <summary>
        /// Registers a window handle for shell file drops, after which that window receives
        /// WM_DROPFILES (0x233, declared above) when files are dropped. Registration belongs to the
        /// handle, so it must be repeated if WinForms recreates Handle.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern void DragAcceptFiles(IntPtr hwnd, bool accept);

        /// <summary>
        /// Passing -1 (0xFFFFFFFF) as ifile returns the number of dropped files. An index from 0 to
        /// count-1, with a StringBuilder of capacity fnsize, copies that file's path and returns
        /// its length without the terminating null. For example, with 3 files, ifile -1 returns 3
        /// and the valid indexes are 0, 1 and 2.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int DragQueryFile(IntPtr hdrop, int ifile, StringBuilder fname, int fnsize);

        /// <summary>
        /// Frees the memory behind the drop handle. It must come after the last DragQueryFile call
        /// on that handle, since the handle is invalid afterwards.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern void DragFinish(IntPtr hdrop);

        /// <summary>
        /// Synthesises one key transition for virtual-key code ch: flag 0 presses it and
        /// KEYEVENTF_KEYUP (2) releases it. A full keystroke takes two calls, and a missing release
        /// leaves Windows treating the key as held down.
        /// </summary>
        [DllImport("user32.Dll")]
        public static extern int keybd_event(byte ch, byte scan, int flag, int info);

        /// <summary>
        /// Returns the handle of the window the user is currently working in, which may belong to
        /// another process. It can return zero, for instance while activation is changing.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Returns a device context for the window's client area, or for the whole screen when hwnd
        /// is IntPtr.Zero. Each DC must be handed back through ReleaseDC with the same hwnd, since
        /// common DCs are a limited shared resource.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetDC(IntPtr hwnd);

        /// <summary>
        /// Returns 1 when the DC was released and 0 otherwise. The hwnd must match the one passed
        /// to GetDC.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);

        /// <summary>
        /// Returns the native menu-bar handle of a top-level window, or zero when it has none, for
        /// example before the form's Menu is set.
        /// </summary>
        [DllImport("user32.Dll")]
        public static extern IntPtr GetMenu(IntPtr hwnd);

        /// <summary>
        /// nPos is zero-based, and the call returns zero when the item at that position opens no
        /// drop-down. For a bar laid out as File, Edit, View, nPos 2 gives View's drop-down.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetSubMenu(IntPtr hMnu, int nPos);

        /// <summary>
        /// Counts the items on one menu level only, separators included, and returns -1 on failure.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int GetMenuItemCount(IntPtr hMnu);

        /// <summary>
        /// uFlag MF_BYPOSITION (0x400) makes uIDItem a zero-based position and MF_BYCOMMAND (0) a
        /// command ID. nMaxCount must include room for the terminating null, and the return value
        /// counts the copied characters without it. Mnemonic ampersands come back as written, so
        /// "&amp;File" keeps its '&amp;'.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int GetMenuString(IntPtr hMnu, int uIDItem, StringBuilder text, int nMaxCount, int uFlag); 

        /// <summary>
        /// Fills the cursor position in screen coordinates. System.Drawing.Point has the same
        /// two-int layout as the native POINT, so it marshals directly, and a control's
        /// PointToClient converts the result to client coordinates.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int GetCursorPos(out Point pnt);

        /// <summary>
        /// Returns the item's flags, such as MF_CHECKED (0x8) or MF_GRAYED (0x1), or -1 when the
        /// item does not exist. For an item that opens a submenu, the high byte holds that
        /// submenu's item count. uFlags selects position or command ID as in GetMenuString.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int GetMenuState(IntPtr hMnu, int uIDItem, int uFlags);

    }
}
