/*
 * Builds the photo album window's controls, fills the main menu and routes its item clicks to one
 * shared handler per menu, then continues setup through four further initialisation methods.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using Microsoft.Win32;

using OpenLicense;

using BrileTor.PhotoBrowser; //PhotoBrowser.dll
using BrileTor.PhotoVideo; //PhotoVideo.dll
using AlbumPackage =  BrileTor.PhotoPackage;  //PhotoPackage.dll 

using AxAgentObjects; //AxInterop.AgentObjects.dll 
using Agent=AgentObjects; //Interop.AgentObjects.dll  



namespace BrileTor.PhotoAlbum
{
	public partial class PhotoAlbumWindow : BrileTor.ApplicationFramework.ProgressForm, IMessageFilter
	{

        /// <summary>
        /// Every control is created, and layout suspended, before any property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenuAlbum = new System.Windows.Forms.MainMenu();
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemFileGetPhotos = new System.Windows.Forms.MenuItem();
            this.menuItemFileGetPhotosFromFiles = new System.Windows.Forms.MenuItem();
            this.menuItemFileGetPhotosFromCameras = new System.Windows.Forms.MenuItem();
            this.menuItemFileGetPhotosFromScanners = new System.Windows.Forms.MenuItem();
            this.menuItemFileGetPhotosBySearching = new System.Windows.Forms.MenuItem();
            this.menuItemFileBrowse = new System.Windows.Forms.MenuItem();
            this.menuItemFileBackup = new System.Windows.Forms.MenuItem();
            this.menuItemFileRestoreFromFile = new System.Windows.Forms.MenuItem();
            this.menuItemFileBackupCD = new System.Windows.Forms.MenuItem();
            this.menuItemFileRestoreCD = new System.Windows.Forms.MenuItem();
            this.menuItemFileSeparator3 = new System.Windows.Forms.MenuItem();
            this.menuItemFilePhotoAlbumViewer = new System.Windows.Forms.MenuItem();
            this.menuItemFileSeparator1 = new System.Windows.Forms.MenuItem();
            this.menuItemFileReconnect = new System.Windows.Forms.MenuItem();
            this.menuItemFileAttach = new System.Windows.Forms.MenuItem();
            this.menuItemFileSep3 = new System.Windows.Forms.MenuItem();
            this.menuItemFilePageSetup = new System.Windows.Forms.MenuItem();
            this.menuItemFilePrint = new System.Windows.Forms.MenuItem();
            this.menuItemFilePrintContactSheet = new System.Windows.Forms.MenuItem();
            this.menuItemFileSeparator2 = new System.Windows.Forms.MenuItem();
            this.menuItemFileExit = new System.Windows.Forms.MenuItem();
            this.menuItemEdit = new System.Windows.Forms.MenuItem();
            this.menuItemEditUndo = new System.Windows.Forms.MenuItem();
            this.menuItemEditRedo = new System.Windows.Forms.MenuItem();
            this.menuItemEditSeparator1 = new System.Windows.Forms.MenuItem();
            this.menuItemEditCopy = new System.Windows.Forms.MenuItem();
            this.menuItemEditPaste = new System.Windows.Forms.MenuItem();
            this.menuItemEditSep2 = new System.Windows.Forms.MenuItem();
            this.menuItemEditSelectAll = new System.Windows.Forms.MenuItem();
            this.menuItemEditDeselectAll = new System.Windows.Forms.MenuItem();
            this.menuItemEditSeparator2 = new System.Windows.Forms.MenuItem();
            this.menuItemEditFixPhoto = new System.Windows.Forms.MenuItem();
            this.menuItemEditRevert = new System.Windows.Forms.MenuItem();
            this.menuItemEditSeparator3 = new System.Windows.Forms.MenuItem();
            this.menuItemEditPreferences = new System.Windows.Forms.MenuItem();
            this.menuItemImage = new System.Windows.Forms.MenuItem();
            this.menuItemImageOnceClickFix = new System.Windows.Forms.MenuItem();
            this.menuItemImageGeneralFix = new System.Windows.Forms.MenuItem();
            this.menuItemImageColorTools = new System.Windows.Forms.MenuItem();
            this.menuItemImageSep1 = new System.Windows.Forms.MenuItem();
            this.menuItemImageColorBalance = new System.Windows.Forms.MenuItem();
            this.menuItemImageHSL = new System.Windows.Forms.MenuItem();
            this.menuItemImageSep2 = new System.Windows.Forms.MenuItem();
            this.menuItemImageLevles = new System.Windows.Forms.MenuItem();
            this.menuItemImageSep3 = new System.Windows.Forms.MenuItem();
            this.menuItemImageRedEye = new System.Windows.Forms.MenuItem();
            this.menuItemImageSep4 = new System.Windows.Forms.MenuItem();
            this.menuItemImageVariations = new System.Windows.Forms.MenuItem();
            this.menuItemImageSep8 = new System.Windows.Forms.MenuItem();
            this.menuItemImageRotateLeft = new System.Windows.Forms.MenuItem();
            this.menuItemImageRotateRight = new System.Windows.Forms.MenuItem();
            this.menuItemImageSep5 = new System.Windows.Forms.MenuItem();
            this.menuItemImageDuplicate = new System.Windows.Forms.MenuItem();
            this.menuItemImageSep9 = new System.Windows.Forms.MenuItem();
            this.menuItemImageUnmaskSharpen = new System.Windows.Forms.MenuItem();
            this.menuItemImageDespckle = new System.Windows.Forms.MenuItem();
            this.menuItemImageSep6 = new System.Windows.Forms.MenuItem();
            this.menuItemImageClone = new System.Windows.Forms.MenuItem();
            this.menuItemImageCrop = new System.Windows.Forms.MenuItem();
            this.menuItemImageShadow = new System.Windows.Forms.MenuItem();
            this.menuItemImageSep7 = new System.Windows.Forms.MenuItem();
            this.menuItemImageArtistic = new System.Windows.Forms.MenuItem();
            this.menuItemImageCanvasEffect = new System.Windows.Forms.MenuItem();
            this.menuItemImageOilPaintEffect = new System.Windows.Forms.MenuItem();
            this.menuItemImageGlowEffect = new System.Windows.Forms.MenuItem();
            this.menuItemVideo = new System.Windows.Forms.MenuItem();
            this.menuItemVideoWebCamera = new System.Windows.Forms.MenuItem();
            this.menuItemVideoMotionDetection = new System.Windows.Forms.MenuItem();
            this.menuItemVideoSep1 = new System.Windows.Forms.MenuItem();
            this.menuItemVideoMediaPlayer = new System.Windows.Forms.MenuItem();
            this.menuItemVideoDVDPlayer = new System.Windows.Forms.MenuItem();
            this.menuItemCreate = new System.Windows.Forms.MenuItem();
            this.menuItemCreatePhotoAlbum = new System.Windows.Forms.MenuItem();
            this.menuItemCreateSep1 = new System.Windows.Forms.MenuItem();
            this.menuItemCreatePhotoCalendar = new System.Windows.Forms.MenuItem();
            this.menuItemCreateGreetingCards = new System.Windows.Forms.MenuItem();
            this.menuItemCreatePanorama = new System.Windows.Forms.MenuItem();
            this.menuItemCreateSep2 = new System.Windows.Forms.MenuItem();
            this.menuItemCreateWallPaper = new System.Windows.Forms.MenuItem();
            this.menuItemView = new System.Windows.Forms.MenuItem();
            this.menuItemViewArrangeBy = new System.Windows.Forms.MenuItem();
            this.menuItemViewArrangeByFilename = new System.Windows.Forms.MenuItem();
            this.menuItemViewArrangeByDate = new System.Windows.Forms.MenuItem();
            this.menuItemViewArrangeByFilesize = new System.Windows.Forms.MenuItem();
            this.menuItemViewArrangeByRating = new System.Windows.Forms.MenuItem();
            this.menuItemViewSep9 = new System.Windows.Forms.MenuItem();
            this.menuItemViewArrangeByAscending = new System.Windows.Forms.MenuItem();
            this.menuItemViewArrangeByDescending = new System.Windows.Forms.MenuItem();
            this.menuItemViewSep8 = new System.Windows.Forms.MenuItem();
            this.menuItemViewSlideShow = new System.Windows.Forms.MenuItem();
            this.menuItemViewFullScreen = new System.Windows.Forms.MenuItem();
            this.menuItemViewMagnifyGlass = new System.Windows.Forms.MenuItem();
            this.menuItemViewSep1 = new System.Windows.Forms.MenuItem();
            this.menuItemViewRefresh = new System.Windows.Forms.MenuItem();
            this.menuItemViewGoTo = new System.Windows.Forms.MenuItem();
            this.menuItemViewGoToBack = new System.Windows.Forms.MenuItem();
            this.menuItemViewGoToForward = new System.Windows.Forms.MenuItem();
            this.menuItemViewSep2 = new System.Windows.Forms.MenuItem();
            this.menuItemViewSize = new System.Windows.Forms.MenuItem();
            this.menuItemViewSizeSmall = new System.Windows.Forms.MenuItem();
            this.menuItemViewSizeMedium = new System.Windows.Forms.MenuItem();
            this.menuItemViewSizeLarge = new System.Windows.Forms.MenuItem();
            this.menuItemViewSizeLargest = new System.Windows.Forms.MenuItem();
            this.menuItemViewSep3 = new System.Windows.Forms.MenuItem();
            this.menuItemViewOrganize = new System.Windows.Forms.MenuItem();
            this.menuItemViewCalendar = new System.Windows.Forms.MenuItem();
            this.menuItemViewSearch = new System.Windows.Forms.MenuItem();
            this.menuItemViewContact = new System.Windows.Forms.MenuItem();
            this.menuItemViewSep4 = new System.Windows.Forms.MenuItem();
            this.menuItemViewContactBook = new System.Windows.Forms.MenuItem();
            this.menuItemViewSep5 = new System.Windows.Forms.MenuItem();
            this.menuItemViewHistogram = new System.Windows.Forms.MenuItem();
            this.menuItemViewSep6 = new System.Windows.Forms.MenuItem();
            this.menuItemViewHistory = new System.Windows.Forms.MenuItem();
            this.menuItemViewSep7 = new System.Windows.Forms.MenuItem();
            this.menuItemViewPlayVideoAudio = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemHelpTopics = new System.Windows.Forms.MenuItem();
            this.menuItemHelpAbout = new System.Windows.Forms.MenuItem();
            this.menuItemHelpSep = new System.Windows.Forms.MenuItem();
            this.menuItemHelpTipOftheDay = new System.Windows.Forms.MenuItem();
            this.toolBarAlbum = new System.Windows.Forms.ToolBar();
            this.toolBarButtonBack = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonForward = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSep1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonShow = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonGetPhotos = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFix = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFrame = new System.Windows.Forms.ToolBarButton();
            this.contextMenuAlbum = new System.Windows.Forms.ContextMenu();
            this.menuItemContextFromFiles = new System.Windows.Forms.MenuItem();
            this.menuItemContextFromCameras = new System.Windows.Forms.MenuItem();
            this.menuItemContextFromScanners = new System.Windows.Forms.MenuItem();
            this.menuItemContextBySearching = new System.Windows.Forms.MenuItem();
            this.menuItemContextAddFolder = new System.Windows.Forms.MenuItem();
            this.menuItemContextAddFile = new System.Windows.Forms.MenuItem();
            this.menuItemContextDeleteFromFolder = new System.Windows.Forms.MenuItem();
            this.menuItemContextDeleteFromAlbum = new System.Windows.Forms.MenuItem();
            this.menuItemContextDeletFolder = new System.Windows.Forms.MenuItem();
            this.menuItemContextSeparator = new System.Windows.Forms.MenuItem();
            this.menuItemContextDeleteFromComputer = new System.Windows.Forms.MenuItem();
            this.menuItemContextAddNewFolder = new System.Windows.Forms.MenuItem();
            this.menuItemContextProperties = new System.Windows.Forms.MenuItem();
            this.menuItemContextEmptyRecyclebin = new System.Windows.Forms.MenuItem();
            this.menuItemContextRestore = new System.Windows.Forms.MenuItem();
            this.menuItemContextRestoreALL = new System.Windows.Forms.MenuItem();
            this.menuItemContextDeleteDeleted = new System.Windows.Forms.MenuItem();
            this.menuItemContextSeparator1 = new System.Windows.Forms.MenuItem();
            this.menuItemContextEditTreeview = new System.Windows.Forms.MenuItem();
            this.menuItemContextSendTo = new System.Windows.Forms.MenuItem();
            this.menuItemContextSeparator2 = new System.Windows.Forms.MenuItem();
            this.menuItemContextSearch = new System.Windows.Forms.MenuItem();
            this.menuItemContextContactNewGroup = new System.Windows.Forms.MenuItem();
            this.menuItemContextContactNewContact = new System.Windows.Forms.MenuItem();
            this.menuItemContextContactDeleteContact = new System.Windows.Forms.MenuItem();
            this.menuItemContextPhotoAlbum = new System.Windows.Forms.MenuItem();
            this.menuItemContextPhotoCalendar = new System.Windows.Forms.MenuItem();
            this.menuItemContextGreetingCards = new System.Windows.Forms.MenuItem();
            this.menuItemContextPanorama = new System.Windows.Forms.MenuItem();
            this.menuItemContextChangePhotoRating = new System.Windows.Forms.MenuItem();
            this.menuItemContextShowAll = new System.Windows.Forms.MenuItem();
            this.menuItemContextShow5Stars = new System.Windows.Forms.MenuItem();
            this.menuItemContextShow4Stars = new System.Windows.Forms.MenuItem();
            this.menuItemContextShow3Stars = new System.Windows.Forms.MenuItem();
            this.menuItemContextShow2Stars = new System.Windows.Forms.MenuItem();
            this.menuItemContext4StarOnly = new System.Windows.Forms.MenuItem();
            this.menuItemContext3StarOnly = new System.Windows.Forms.MenuItem();
            this.menuItemContext2StarOnly = new System.Windows.Forms.MenuItem();
            this.menuItemContext1StarOnly = new System.Windows.Forms.MenuItem();
            this.menuItemContextBasicFixes = new System.Windows.Forms.MenuItem();
            this.menuItemContextAdvanceFixes = new System.Windows.Forms.MenuItem();
            this.menuItemContextMenuVariations = new System.Windows.Forms.MenuItem();
            this.menuItemContextMenuAdjustColor = new System.Windows.Forms.MenuItem();
            this.menuItemContextMenuHistory = new System.Windows.Forms.MenuItem();
            this.menuItemContextSeparator3 = new System.Windows.Forms.MenuItem();
            this.menuItemContextSeparator4 = new System.Windows.Forms.MenuItem();
            this.menuItemContextMenuPlayVideoAudio = new System.Windows.Forms.MenuItem();
            this.menuItemContextSeparator5 = new System.Windows.Forms.MenuItem();
            this.menuItemContextMenuAlbumViewer = new System.Windows.Forms.MenuItem();
            this.menuItemContextArtisticEffects = new System.Windows.Forms.MenuItem();
            this.menuItemContextMenuWallPaper = new System.Windows.Forms.MenuItem();
            this.menuItemContextSeparator6 = new System.Windows.Forms.MenuItem();
            this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSep2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonOrganize = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCalendar = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSearch = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonContact = new System.Windows.Forms.ToolBarButton();
            this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.statusBarAlbum = new System.Windows.Forms.StatusBar();
            this.statusBarPanelLeft = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelCancel = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelRight = new System.Windows.Forms.StatusBarPanel();
            this.officeMenus = new BrileTor.ExtendedMenus.OfficeMenus(this.components);
            this.EyefinderAlbum = new TD.Eyefinder.NavigationBar();
            this.navPaneContacts = new TD.Eyefinder.NavigationPane();
            this.textBoxSpeechAccuracy = new System.Windows.Forms.TextBox();
            this.textBoxSpeechText = new System.Windows.Forms.TextBox();
            this.MicVolume = new System.Windows.Forms.ProgressBar();
            this.pictureBoxSpeech = new System.Windows.Forms.PictureBox();
            this.axAgent1 = new AxAgentObjects.AxAgent();
            this.xpButtonDeleteContact = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonAddNewContact = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonAddNewGroup = new BrileTor.ExtendedInterface.XPButton();
            this.textBoxFindContactName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.treeViewContact = new System.Windows.Forms.TreeView();
            this.navPaneSearch = new TD.Eyefinder.NavigationPane();
            this.buttonCancel = new BrileTor.ExtendedInterface.XPButton();
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.xpButtonSearch = new BrileTor.ExtendedInterface.XPButton();
            this.checkBoxCaseSensitive = new System.Windows.Forms.CheckBox();
            this.textBoxSearchText = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkedListBoxFolders = new BrileTor.ExtendedInterface.ImageCheckedListBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboBoxToDay = new System.Windows.Forms.ComboBox();
            this.comboBoxToMonth = new System.Windows.Forms.ComboBox();
            this.textBoxToYear = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxFromDay = new System.Windows.Forms.ComboBox();
            this.comboBoxFromMonth = new System.Windows.Forms.ComboBox();
            this.textBoxFromYear = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonDailyNodes = new System.Windows.Forms.RadioButton();
            this.radioButtonFileName = new System.Windows.Forms.RadioButton();
            this.navPaneCalendar = new TD.Eyefinder.NavigationPane();
            this.label35 = new System.Windows.Forms.Label();
            this.xpButtonAddHolidays = new BrileTor.ExtendedInterface.XPButton();
            this.checkedListBoxHolidays = new System.Windows.Forms.CheckedListBox();
            this.calendarAlbum = new System.Windows.Forms.MonthCalendar();
            this.navPaneOrganize = new TD.Eyefinder.NavigationPane();
            this.treeViewPhotoList = new System.Windows.Forms.TreeView();
            this.splitterVertical = new BrileTor.ExtendedSplitter.CollapsibleSplitter();
            this.groupBoxLeft = new System.Windows.Forms.GroupBox();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.statusBarFilename = new System.Windows.Forms.StatusBar();
            this.statusBarPanelFilename = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelStars = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelFileSize = new System.Windows.Forms.StatusBarPanel();
            this.imageButtonProperty = new BrileTor.ExtendedInterface.XPButton();
            this.imageButtonLarge = new BrileTor.ExtendedInterface.XPButton();
            this.imageButtonMedium = new BrileTor.ExtendedInterface.XPButton();
            this.imageButtonSmall = new BrileTor.ExtendedInterface.XPButton();
            this.imageButtonList = new BrileTor.ExtendedInterface.XPButton();
            this.imageButtonBack = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonRotate = new BrileTor.ExtendedInterface.XPButton();
            this.imageButtonForward = new BrileTor.ExtendedInterface.XPButton();
            this.statusBarTools = new System.Windows.Forms.StatusBar();
            this.statusBarPanelToolCombo = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolDetail = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelTool1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolProperty = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolEmpty = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolRotate = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolBack = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolForward = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolPhotoCount = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolPhotoSize = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelSpring = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolView = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolList = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolSmall = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolMedium = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelToolLarge = new System.Windows.Forms.StatusBarPanel();
            this.groupBoxRight = new System.Windows.Forms.GroupBox();
            this.splitterHorizontal = new System.Windows.Forms.Splitter();
            this.groupBoxRightBottom = new System.Windows.Forms.GroupBox();
            this.photoPreview = new BrileTor.PhotoBrowser.PhotoAlbumBrowser();
            this.groupBoxRightTop = new System.Windows.Forms.GroupBox();
            this.listViewPhotoList = new System.Windows.Forms.ListView();
            this.columnHeaderChangeRating = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCreateDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderRating = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
            this.statusBarInfo = new System.Windows.Forms.StatusBar();
            this.statusBarPanelInfoLeft = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelInfoCenter = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelInfoRight = new System.Windows.Forms.StatusBarPanel();
            this.PhotoCalendar = new BrileTor.PhotoCalendar.PhotoCalendar();
            this.groupBoxPhotoCalendar = new System.Windows.Forms.GroupBox();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.formSettings = new BrileTor.SaveFormStates.FormSettings(this.components);
            this.progressBarSearch = new System.Windows.Forms.ProgressBar();
            this.tabControlContact = new System.Windows.Forms.TabControl();
            this.tabPageGroup = new System.Windows.Forms.TabPage();
            this.xpButtonGroupNewContact = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonGroupRemove = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonGroupProperties = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonGroupSelectMember = new BrileTor.ExtendedInterface.XPButton();
            this.glacialListGroupMember = new GlacialComponents.Controls.GlacialList();
            this.label2 = new System.Windows.Forms.Label();
            this.labelGroupTips = new System.Windows.Forms.Label();
            this.labelNumberOfMembers = new System.Windows.Forms.Label();
            this.textBoxGroupName = new System.Windows.Forms.TextBox();
            this.labelGroupName = new System.Windows.Forms.Label();
            this.headerControlGroup = new TD.Eyefinder.HeaderControl();
            this.labelGroupPanel = new System.Windows.Forms.Label();
            this.pictureBoxGroup = new System.Windows.Forms.PictureBox();
            this.tabPageCompany = new System.Windows.Forms.TabPage();
            this.textBoxCompanyPager = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxCompanyFax = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxCompanyMobilePhone = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxCompanyPhone = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxCompanyDepartement = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxCompanyJobTitle = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxCompanyCountry = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxCompanyPostalCode = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxCompanyState = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxCompanyCity = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxCompanyAddress = new System.Windows.Forms.RichTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxCompanyName = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.headerControlCompany = new TD.Eyefinder.HeaderControl();
            this.labelCompanyPanel = new System.Windows.Forms.Label();
            this.pictureBoxCompany = new System.Windows.Forms.PictureBox();
            this.tabPageHome = new System.Windows.Forms.TabPage();
            this.xpButtonEditEmail = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonRemoveEmail = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonSetDefaultEmail = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonAddEmail = new BrileTor.ExtendedInterface.XPButton();
            this.glacialListHomeEmail = new GlacialComponents.Controls.GlacialList();
            this.headerControlHome = new TD.Eyefinder.HeaderControl();
            this.textBoxHomeEmailAddress = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxHomeFax = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxHomeMobilePhone = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxHomePhone = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxHomeCountry = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxHomePostalCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxHomeState = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxHomeCity = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxHomeAddress = new System.Windows.Forms.RichTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxMiddleName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxFirstName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.labelHomePanel = new System.Windows.Forms.Label();
            this.pictureBoxHome = new System.Windows.Forms.PictureBox();
            this.tabPagePersonal = new System.Windows.Forms.TabPage();
            this.glacialListChildren = new GlacialComponents.Controls.GlacialList();
            this.glacialListBirthday = new GlacialComponents.Controls.GlacialList();
            this.glacialListAnniversary = new GlacialComponents.Controls.GlacialList();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.xpButtonEditChild = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonRemoveChild = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonAddChild = new BrileTor.ExtendedInterface.XPButton();
            this.label32 = new System.Windows.Forms.Label();
            this.glacialListSpouseBirthday = new GlacialComponents.Controls.GlacialList();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxSpouse = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.headerControlPersonal = new TD.Eyefinder.HeaderControl();
            this.labelPersonalPanel = new System.Windows.Forms.Label();
            this.pictureBoxPersonal = new System.Windows.Forms.PictureBox();
            this.tabPageAllContacts = new System.Windows.Forms.TabPage();
            this.textBoxAllContactsSearch = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.glacialListAllContacts = new GlacialComponents.Controls.GlacialList();
            this.label33 = new System.Windows.Forms.Label();
            this.headerControl1 = new TD.Eyefinder.HeaderControl();
            this.label41 = new System.Windows.Forms.Label();
            this.pictureBoxAllContacts = new System.Windows.Forms.PictureBox();
            this.xpButtonAddContact = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonUpdateContact = new BrileTor.ExtendedInterface.XPButton();
            this.groupBoxContact = new System.Windows.Forms.GroupBox();
            this.statusBarContact = new System.Windows.Forms.StatusBar();
            this.statusBarContactPanelLeft = new System.Windows.Forms.StatusBarPanel();
            this.statusBarContactPanelNew = new System.Windows.Forms.StatusBarPanel();
            this.statusBarContactPanelOK = new System.Windows.Forms.StatusBarPanel();
            this.statusBarContactPanelCancel = new System.Windows.Forms.StatusBarPanel();
            this.statusBarContactPanelRight = new System.Windows.Forms.StatusBarPanel();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuMain = new System.Windows.Forms.ContextMenu();
            this.menuItemListen = new System.Windows.Forms.MenuItem();
            this.menuItemSep1 = new System.Windows.Forms.MenuItem();
            this.menuItemHideCharacter = new System.Windows.Forms.MenuItem();
            this.menuItemSep2 = new System.Windows.Forms.MenuItem();
            this.menuItemAddFavorites = new System.Windows.Forms.MenuItem();
            this.menuItemChangeCharacter = new System.Windows.Forms.MenuItem();
            this.menuItemChangeAccuracy = new System.Windows.Forms.MenuItem();
            this.menuItemSep3 = new System.Windows.Forms.MenuItem();
            this.menuItemChangeUserProfile = new System.Windows.Forms.MenuItem();
            this.menuItemMicTrainingWizard = new System.Windows.Forms.MenuItem();
            this.menuItemUserTrainingWizard = new System.Windows.Forms.MenuItem();
            this.menuItemProfileWizard = new System.Windows.Forms.MenuItem();
            this.menuItemSep4 = new System.Windows.Forms.MenuItem();
            this.menuItemSpeechExit = new System.Windows.Forms.MenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.progressBarAlbum = new System.Windows.Forms.ProgressBar();
            this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
            this.headerControlMain = new TD.Eyefinder.HeaderControl();
            this.groupBoxRightAll = new System.Windows.Forms.GroupBox();
            this.contextMenuNotify = new System.Windows.Forms.ContextMenu();
            this.menuItemNotifyShow = new System.Windows.Forms.MenuItem();
            this.menuItemNotifySep = new System.Windows.Forms.MenuItem();
            this.menuItemNotifyAbout = new System.Windows.Forms.MenuItem();
            this.menuItemNotifySep1 = new System.Windows.Forms.MenuItem();
            this.menuItemNotifyExit = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelRight)).BeginInit();
            this.EyefinderAlbum.SuspendLayout();
            this.navPaneContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axAgent1)).BeginInit();
            this.navPaneSearch.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.navPaneCalendar.SuspendLayout();
            this.navPaneOrganize.SuspendLayout();
            this.groupBoxLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFilename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelStars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTool1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolRotate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolPhotoCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolPhotoSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelSpring)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolLarge)).BeginInit();
            this.groupBoxRight.SuspendLayout();
            this.groupBoxRightBottom.SuspendLayout();
            this.groupBoxRightTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfoLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfoCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfoRight)).BeginInit();
            this.groupBoxPhotoCalendar.SuspendLayout();
            this.tabControlContact.SuspendLayout();
            this.tabPageGroup.SuspendLayout();
            this.tabPageCompany.SuspendLayout();
            this.tabPageHome.SuspendLayout();
            this.tabPagePersonal.SuspendLayout();
            this.tabPageAllContacts.SuspendLayout();
            this.groupBoxContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarContactPanelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarContactPanelNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarContactPanelOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarContactPanelCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarContactPanelRight)).BeginInit();
            this.headerControlMain.SuspendLayout();
            this.groupBoxRightAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuAlbum
            // 
            this.mainMenuAlbum.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemImage,
            this.menuItemVideo,
            this.menuItemCreate,
            this.menuItemView,
            this.menuItemHelp});
            // 
            // menuItemFile
            // 
            this.menuItemFile.Index = 0;
            this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFileGetPhotos,
            this.menuItemFileBrowse,
            this.menuItemFileBackup,
            this.menuItemFileRestoreFromFile,
            this.menuItemFileBackupCD,
            this.menuItemFileRestoreCD,
            this.menuItemFileSeparator3,
            this.menuItemFilePhotoAlbumViewer,
            this.menuItemFileSeparator1,
            this.menuItemFileReconnect,
            this.menuItemFileAttach,
            this.menuItemFileSep3,
            this.menuItemFilePageSetup,
            this.menuItemFilePrint,
            this.menuItemFilePrintContactSheet,
            this.menuItemFileSeparator2,
            this.menuItemFileExit});
            this.menuItemFile.Text = "&File";
            this.menuItemFile.Popup += new System.EventHandler(this.menuItemFile_Popup);
            // 
            // menuItemFileGetPhotos
            // 
            this.menuItemFileGetPhotos.Index = 0;
            this.menuItemFileGetPhotos.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFileGetPhotosFromFiles,
            this.menuItemFileGetPhotosFromCameras,
            this.menuItemFileGetPhotosFromScanners,
            this.menuItemFileGetPhotosBySearching});
            this.menuItemFileGetPhotos.Text = "Get Photos";
            // 
            // menuItemFileGetPhotosFromFiles
            // 
            this.menuItemFileGetPhotosFromFiles.Index = 0;
            this.menuItemFileGetPhotosFromFiles.Text = "From Directories";
            this.menuItemFileGetPhotosFromFiles.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileGetPhotosFromCameras
            // 
            this.menuItemFileGetPhotosFromCameras.Index = 1;
            this.menuItemFileGetPhotosFromCameras.Text = "From Cameras";
            this.menuItemFileGetPhotosFromCameras.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileGetPhotosFromScanners
            // 
            this.menuItemFileGetPhotosFromScanners.Index = 2;
            this.menuItemFileGetPhotosFromScanners.Text = "From Scanners";
            this.menuItemFileGetPhotosFromScanners.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileGetPhotosBySearching
            // 
            this.menuItemFileGetPhotosBySearching.Index = 3;
            this.menuItemFileGetPhotosBySearching.Text = "By Searching Computer...";
            this.menuItemFileGetPhotosBySearching.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileBrowse
            // 
            this.menuItemFileBrowse.Index = 1;
            this.menuItemFileBrowse.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftO;
            this.menuItemFileBrowse.Text = "Br&owse...";
            this.menuItemFileBrowse.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileBackup
            // 
            this.menuItemFileBackup.Index = 2;
            this.menuItemFileBackup.Text = "Backup PhotoAlbum";
            this.menuItemFileBackup.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileRestoreFromFile
            // 
            this.menuItemFileRestoreFromFile.Index = 3;
            this.menuItemFileRestoreFromFile.Text = "Restore PhotoAlbum";
            this.menuItemFileRestoreFromFile.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileBackupCD
            // 
            this.menuItemFileBackupCD.Index = 4;
            this.menuItemFileBackupCD.Text = "Backup to CD...";
            this.menuItemFileBackupCD.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileRestoreCD
            // 
            this.menuItemFileRestoreCD.Index = 5;
            this.menuItemFileRestoreCD.Text = "Restore from CD...";
            this.menuItemFileRestoreCD.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileSeparator3
            // 
            this.menuItemFileSeparator3.Index = 6;
            this.menuItemFileSeparator3.Text = "-";
            // 
            // menuItemFilePhotoAlbumViewer
            // 
            this.menuItemFilePhotoAlbumViewer.Index = 7;
            this.menuItemFilePhotoAlbumViewer.Text = "PhotoAlbum Viewer";
            this.menuItemFilePhotoAlbumViewer.Visible = false;
            this.menuItemFilePhotoAlbumViewer.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileSeparator1
            // 
            this.menuItemFileSeparator1.Index = 8;
            this.menuItemFileSeparator1.Text = "-";
            this.menuItemFileSeparator1.Visible = false;
            // 
            // menuItemFileReconnect
            // 
            this.menuItemFileReconnect.Index = 9;
            this.menuItemFileReconnect.Text = "Reconnect Missing Files...";
            this.menuItemFileReconnect.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileAttach
            // 
            this.menuItemFileAttach.Index = 10;
            this.menuItemFileAttach.Shortcut = System.Windows.Forms.Shortcut.None;
            this.menuItemFileAttach.Text = "&Attach Photo To Email...";
            this.menuItemFileAttach.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileSep3
            // 
            this.menuItemFileSep3.Index = 11;
            this.menuItemFileSep3.Text = "-";
            // 
            // menuItemFilePageSetup
            // 
            this.menuItemFilePageSetup.Index = 12;
            this.menuItemFilePageSetup.Text = "Page Setup...";
            this.menuItemFilePageSetup.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFilePrint
            // 
            this.menuItemFilePrint.Index = 13;
            this.menuItemFilePrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.menuItemFilePrint.Text = "&Print...";
            this.menuItemFilePrint.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFilePrintContactSheet
            // 
            this.menuItemFilePrintContactSheet.Index = 14;
            this.menuItemFilePrintContactSheet.Text = "Print Contact Sheet...";
            this.menuItemFilePrintContactSheet.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemFileSeparator2
            // 
            this.menuItemFileSeparator2.Index = 15;
            this.menuItemFileSeparator2.Text = "-";
            // 
            // menuItemFileExit
            // 
            this.menuItemFileExit.Index = 16;
            this.menuItemFileExit.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.menuItemFileExit.Text = "E&xit";
            this.menuItemFileExit.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.Index = 1;
            this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemEditUndo,
            this.menuItemEditRedo,
            this.menuItemEditSeparator1,
            this.menuItemEditCopy,
            this.menuItemEditPaste,
            this.menuItemEditSep2,
            this.menuItemEditSelectAll,
            this.menuItemEditDeselectAll,
            this.menuItemEditSeparator2,
            this.menuItemEditFixPhoto,
            this.menuItemEditRevert,
            this.menuItemEditSeparator3,
            this.menuItemEditPreferences});
            this.menuItemEdit.Text = "&Edit";
            this.menuItemEdit.Popup += new System.EventHandler(this.menuItemEdit_Popup);
            // 
            // menuItemEditUndo
            // 
            this.menuItemEditUndo.Index = 0;
            this.menuItemEditUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.menuItemEditUndo.Text = "&Undo";
            this.menuItemEditUndo.Click += new System.EventHandler(this.EditMenuHandler);
            // 
            // menuItemEditRedo
            // 
            this.menuItemEditRedo.Index = 1;
            this.menuItemEditRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.menuItemEditRedo.Text = "&Redo";
            this.menuItemEditRedo.Click += new System.EventHandler(this.EditMenuHandler);
            // 
            // menuItemEditSeparator1
            // 
            this.menuItemEditSeparator1.Index = 2;
            this.menuItemEditSeparator1.Text = "-";
            // 
            // menuItemEditCopy
            // 
            this.menuItemEditCopy.Index = 3;
            this.menuItemEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.menuItemEditCopy.Text = "&Copy";
            this.menuItemEditCopy.Click += new System.EventHandler(this.EditMenuHandler);
            // 
            // menuItemEditPaste
            // 
            this.menuItemEditPaste.Index = 4;
            this.menuItemEditPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.menuItemEditPaste.Text = "&Paste";
            this.menuItemEditPaste.Click += new System.EventHandler(this.EditMenuHandler);
            // 
            // menuItemEditSep2
            // 
            this.menuItemEditSep2.Index = 5;
            this.menuItemEditSep2.Text = "-";
            // 
            // menuItemEditSelectAll
            // 
            this.menuItemEditSelectAll.Index = 6;
            this.menuItemEditSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.menuItemEditSelectAll.Text = "Select &All";
            this.menuItemEditSelectAll.Click += new System.EventHandler(this.EditMenuHandler);
            // 
            // menuItemEditDeselectAll
            // 
            this.menuItemEditDeselectAll.Index = 7;
            this.menuItemEditDeselectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftA;
            this.menuItemEditDeselectAll.Text = "Deselect All";
            this.menuItemEditDeselectAll.Click += new System.EventHandler(this.EditMenuHandler);
            // 
            // menuItemEditSeparator2
            // 
            this.menuItemEditSeparator2.Index = 8;
            this.menuItemEditSeparator2.Text = "-";
            // 
            // menuItemEditFixPhoto
            // 
            this.menuItemEditFixPhoto.Index = 9;
            this.menuItemEditFixPhoto.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.menuItemEditFixPhoto.Text = "Smart Auto Fix";
            this.menuItemEditFixPhoto.Click += new System.EventHandler(this.EditMenuHandler);
            // 
            // menuItemEditRevert
            // 
            this.menuItemEditRevert.Index = 10;
            this.menuItemEditRevert.Text = "Revert";
            this.menuItemEditRevert.Click += new System.EventHandler(this.EditMenuHandler);
            // 
            // menuItemEditSeparator3
            // 
            this.menuItemEditSeparator3.Index = 11;
            this.menuItemEditSeparator3.Text = "-";
            // 
            // menuItemEditPreferences
            // 
            this.menuItemEditPreferences.Index = 12;
            this.menuItemEditPreferences.Shortcut = System.Windows.Forms.Shortcut.CtrlK;
            this.menuItemEditPreferences.Text = "&Preferences...";
            this.menuItemEditPreferences.Click += new System.EventHandler(this.EditMenuHandler);
            // 
            // menuItemImage
            // 
            this.menuItemImage.Index = 2;
            this.menuItemImage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemImageOnceClickFix,
            this.menuItemImageGeneralFix,
            this.menuItemImageColorTools,
            this.menuItemImageSep1,
            this.menuItemImageColorBalance,
            this.menuItemImageHSL,
            this.menuItemImageSep2,
            this.menuItemImageLevles,
            this.menuItemImageSep3,
            this.menuItemImageRedEye,
            this.menuItemImageSep4,
            this.menuItemImageVariations,
            this.menuItemImageSep8,
            this.menuItemImageRotateLeft,
            this.menuItemImageRotateRight,
            this.menuItemImageSep5,
            this.menuItemImageDuplicate,
            this.menuItemImageSep9,
            this.menuItemImageUnmaskSharpen,
            this.menuItemImageDespckle,
            this.menuItemImageSep6,
            this.menuItemImageClone,
            this.menuItemImageCrop,
            this.menuItemImageShadow,
            this.menuItemImageSep7,
            this.menuItemImageArtistic});
            this.menuItemImage.Text = "&Image";
            this.menuItemImage.Popup += new System.EventHandler(this.menuItemImage_Popup);
            // 
            // menuItemImageOnceClickFix
            // 
            this.menuItemImageOnceClickFix.Index = 0;
            this.menuItemImageOnceClickFix.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.menuItemImageOnceClickFix.Text = "&One Click Fixes";
            this.menuItemImageOnceClickFix.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageGeneralFix
            // 
            this.menuItemImageGeneralFix.Index = 1;
            this.menuItemImageGeneralFix.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
            this.menuItemImageGeneralFix.Text = "&General Fixes";
            this.menuItemImageGeneralFix.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageColorTools
            // 
            this.menuItemImageColorTools.Index = 2;
            this.menuItemImageColorTools.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            this.menuItemImageColorTools.Text = "Color &Tools";
            this.menuItemImageColorTools.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageSep1
            // 
            this.menuItemImageSep1.Index = 3;
            this.menuItemImageSep1.Text = "-";
            // 
            // menuItemImageColorBalance
            // 
            this.menuItemImageColorBalance.Index = 4;
            this.menuItemImageColorBalance.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            this.menuItemImageColorBalance.Text = "Color &Balance";
            this.menuItemImageColorBalance.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageHSL
            // 
            this.menuItemImageHSL.Index = 5;
            this.menuItemImageHSL.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
            this.menuItemImageHSL.Text = "&Hue Saturation Lightness";
            this.menuItemImageHSL.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageSep2
            // 
            this.menuItemImageSep2.Index = 6;
            this.menuItemImageSep2.Text = "-";
            // 
            // menuItemImageLevles
            // 
            this.menuItemImageLevles.Index = 7;
            this.menuItemImageLevles.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            this.menuItemImageLevles.Text = "&Levels";
            this.menuItemImageLevles.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageSep3
            // 
            this.menuItemImageSep3.Index = 8;
            this.menuItemImageSep3.Text = "-";
            // 
            // menuItemImageRedEye
            // 
            this.menuItemImageRedEye.Index = 9;
            this.menuItemImageRedEye.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            this.menuItemImageRedEye.Text = "Red &Eye Removal";
            this.menuItemImageRedEye.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageSep4
            // 
            this.menuItemImageSep4.Index = 10;
            this.menuItemImageSep4.Text = "-";
            // 
            // menuItemImageVariations
            // 
            this.menuItemImageVariations.Index = 11;
            this.menuItemImageVariations.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.menuItemImageVariations.Text = "&Variations";
            this.menuItemImageVariations.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageSep8
            // 
            this.menuItemImageSep8.Index = 12;
            this.menuItemImageSep8.Text = "-";
            // 
            // menuItemImageRotateLeft
            // 
            this.menuItemImageRotateLeft.Index = 13;
            this.menuItemImageRotateLeft.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            this.menuItemImageRotateLeft.Text = "Rotate &Left";
            this.menuItemImageRotateLeft.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageRotateRight
            // 
            this.menuItemImageRotateRight.Index = 14;
            this.menuItemImageRotateRight.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            this.menuItemImageRotateRight.Text = "Rotate &Right";
            this.menuItemImageRotateRight.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageSep5
            // 
            this.menuItemImageSep5.Index = 15;
            this.menuItemImageSep5.Text = "-";
            // 
            // menuItemImageDuplicate
            // 
            this.menuItemImageDuplicate.Index = 16;
            this.menuItemImageDuplicate.Text = "Duplicate";
            this.menuItemImageDuplicate.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageSep9
            // 
            this.menuItemImageSep9.Index = 17;
            this.menuItemImageSep9.Text = "-";
            // 
            // menuItemImageUnmaskSharpen
            // 
            this.menuItemImageUnmaskSharpen.Index = 18;
            this.menuItemImageUnmaskSharpen.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.menuItemImageUnmaskSharpen.Text = "&Sharpen";
            this.menuItemImageUnmaskSharpen.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageDespckle
            // 
            this.menuItemImageDespckle.Index = 19;
            this.menuItemImageDespckle.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.menuItemImageDespckle.Text = "&Despeckle";
            this.menuItemImageDespckle.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageSep6
            // 
            this.menuItemImageSep6.Index = 20;
            this.menuItemImageSep6.Text = "-";
            // 
            // menuItemImageClone
            // 
            this.menuItemImageClone.Index = 21;
            this.menuItemImageClone.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            this.menuItemImageClone.Text = "C&lone Tool";
            this.menuItemImageClone.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageCrop
            // 
            this.menuItemImageCrop.Index = 22;
            this.menuItemImageCrop.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.menuItemImageCrop.Text = "Cro&p Tool";
            this.menuItemImageCrop.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageShadow
            // 
            this.menuItemImageShadow.Index = 23;
            this.menuItemImageShadow.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
            this.menuItemImageShadow.Text = "Shado&w Tool";
            this.menuItemImageShadow.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageSep7
            // 
            this.menuItemImageSep7.Index = 24;
            this.menuItemImageSep7.Text = "-";
            // 
            // menuItemImageArtistic
            // 
            this.menuItemImageArtistic.Index = 25;
            this.menuItemImageArtistic.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemImageCanvasEffect,
            this.menuItemImageOilPaintEffect,
            this.menuItemImageGlowEffect});
            this.menuItemImageArtistic.Text = "Artistic";
            // 
            // menuItemImageCanvasEffect
            // 
            this.menuItemImageCanvasEffect.Index = 0;
            this.menuItemImageCanvasEffect.Text = "Canvas Effect";
            this.menuItemImageCanvasEffect.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageOilPaintEffect
            // 
            this.menuItemImageOilPaintEffect.Index = 1;
            this.menuItemImageOilPaintEffect.Text = "Oil Paint Effect";
            this.menuItemImageOilPaintEffect.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemImageGlowEffect
            // 
            this.menuItemImageGlowEffect.Index = 2;
            this.menuItemImageGlowEffect.Text = "Soft Glow Effect";
            this.menuItemImageGlowEffect.Visible = false;
            this.menuItemImageGlowEffect.Click += new System.EventHandler(this.ImageMenuHandler);
            // 
            // menuItemVideo
            // 
            this.menuItemVideo.Index = 3;
            this.menuItemVideo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemVideoWebCamera,
            this.menuItemVideoMotionDetection,
            this.menuItemVideoSep1,
            this.menuItemVideoMediaPlayer,
            this.menuItemVideoDVDPlayer});
            this.menuItemVideo.Text = "&Video";
            this.menuItemVideo.Popup += new System.EventHandler(this.menuItemVideo_Popup);
            // 
            // menuItemVideoWebCamera
            // 
            this.menuItemVideoWebCamera.Index = 0;
            this.menuItemVideoWebCamera.Text = "Web Camera";
            this.menuItemVideoWebCamera.Click += new System.EventHandler(this.VideoMenuHandler);
            // 
            // menuItemVideoMotionDetection
            // 
            this.menuItemVideoMotionDetection.Index = 1;
            this.menuItemVideoMotionDetection.Text = "Motion Detection";
            this.menuItemVideoMotionDetection.Click += new System.EventHandler(this.VideoMenuHandler);
            // 
            // menuItemVideoSep1
            // 
            this.menuItemVideoSep1.Index = 2;
            this.menuItemVideoSep1.Text = "-";
            // 
            // menuItemVideoMediaPlayer
            // 
            this.menuItemVideoMediaPlayer.Index = 3;
            this.menuItemVideoMediaPlayer.Text = "Media Player";
            this.menuItemVideoMediaPlayer.Click += new System.EventHandler(this.VideoMenuHandler);
            // 
            // menuItemVideoDVDPlayer
            // 
            this.menuItemVideoDVDPlayer.Index = 4;
            this.menuItemVideoDVDPlayer.Text = "DVD Player";
            this.menuItemVideoDVDPlayer.Click += new System.EventHandler(this.VideoMenuHandler);
            // 
            // menuItemCreate
            // 
            this.menuItemCreate.Index = 4;
            this.menuItemCreate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCreatePhotoAlbum,
            this.menuItemCreateSep1,
            this.menuItemCreatePhotoCalendar,
            this.menuItemCreateGreetingCards,
            this.menuItemCreatePanorama,
            this.menuItemCreateSep2,
            this.menuItemCreateWallPaper});
            this.menuItemCreate.Text = "&Tools";
            this.menuItemCreate.Popup += new System.EventHandler(this.menuItemCreate_Popup);
            // 
            // menuItemCreatePhotoAlbum
            // 
            this.menuItemCreatePhotoAlbum.Index = 0;
            this.menuItemCreatePhotoAlbum.Text = "Create Photo Album";
            this.menuItemCreatePhotoAlbum.Visible = false;
            this.menuItemCreatePhotoAlbum.Click += new System.EventHandler(this.CreateMenuHandler);
            // 
            // menuItemCreateSep1
            // 
            this.menuItemCreateSep1.Index = 1;
            this.menuItemCreateSep1.Text = "-";
            this.menuItemCreateSep1.Visible = false;
            // 
            // menuItemCreatePhotoCalendar
            // 
            this.menuItemCreatePhotoCalendar.Index = 2;
            this.menuItemCreatePhotoCalendar.Text = "Create Photo Calendar";
            this.menuItemCreatePhotoCalendar.Visible = false;
            this.menuItemCreatePhotoCalendar.Click += new System.EventHandler(this.CreateMenuHandler);
            // 
            // menuItemCreateGreetingCards
            // 
            this.menuItemCreateGreetingCards.Index = 3;
            this.menuItemCreateGreetingCards.Text = "Create Greeting Cards";
            this.menuItemCreateGreetingCards.Visible = false;
            this.menuItemCreateGreetingCards.Click += new System.EventHandler(this.CreateMenuHandler);
            // 
            // menuItemCreatePanorama
            // 
            this.menuItemCreatePanorama.Index = 4;
            this.menuItemCreatePanorama.Text = "Create Panorama";
            this.menuItemCreatePanorama.Click += new System.EventHandler(this.CreateMenuHandler);
            // 
            // menuItemCreateSep2
            // 
            this.menuItemCreateSep2.Index = 5;
            this.menuItemCreateSep2.Text = "-";
            // 
            // menuItemCreateWallPaper
            // 
            this.menuItemCreateWallPaper.Index = 6;
            this.menuItemCreateWallPaper.Text = "Set as Desktop Wall Paper";
            this.menuItemCreateWallPaper.Click += new System.EventHandler(this.CreateMenuHandler);
            // 
            // menuItemView
            // 
            this.menuItemView.Index = 5;
            this.menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemViewArrangeBy,
            this.menuItemViewSep8,
            this.menuItemViewSlideShow,
            this.menuItemViewFullScreen,
            this.menuItemViewMagnifyGlass,
            this.menuItemViewSep1,
            this.menuItemViewRefresh,
            this.menuItemViewGoTo,
            this.menuItemViewSep2,
            this.menuItemViewSize,
            this.menuItemViewSep3,
            this.menuItemViewOrganize,
            this.menuItemViewCalendar,
            this.menuItemViewSearch,
            this.menuItemViewContact,
            this.menuItemViewSep4,
            this.menuItemViewContactBook,
            this.menuItemViewSep5,
            this.menuItemViewHistogram,
            this.menuItemViewSep6,
            this.menuItemViewHistory,
            this.menuItemViewSep7,
            this.menuItemViewPlayVideoAudio});
            this.menuItemView.Text = "&View";
            this.menuItemView.Popup += new System.EventHandler(this.menuItemView_Popup);
            // 
            // menuItemViewArrangeBy
            // 
            this.menuItemViewArrangeBy.Index = 0;
            this.menuItemViewArrangeBy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemViewArrangeByFilename,
            this.menuItemViewArrangeByDate,
            this.menuItemViewArrangeByFilesize,
            this.menuItemViewArrangeByRating,
            this.menuItemViewSep9,
            this.menuItemViewArrangeByAscending,
            this.menuItemViewArrangeByDescending});
            this.menuItemViewArrangeBy.Text = "Arrange By";
            // 
            // menuItemViewArrangeByFilename
            // 
            this.menuItemViewArrangeByFilename.Index = 0;
            this.menuItemViewArrangeByFilename.Text = "Filename";
            this.menuItemViewArrangeByFilename.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewArrangeByDate
            // 
            this.menuItemViewArrangeByDate.Index = 1;
            this.menuItemViewArrangeByDate.Text = "Date";
            this.menuItemViewArrangeByDate.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewArrangeByFilesize
            // 
            this.menuItemViewArrangeByFilesize.Index = 2;
            this.menuItemViewArrangeByFilesize.Text = "File size";
            this.menuItemViewArrangeByFilesize.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewArrangeByRating
            // 
            this.menuItemViewArrangeByRating.Index = 3;
            this.menuItemViewArrangeByRating.Text = "Rating";
            this.menuItemViewArrangeByRating.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSep9
            // 
            this.menuItemViewSep9.Index = 4;
            this.menuItemViewSep9.Text = "-";
            // 
            // menuItemViewArrangeByAscending
            // 
            this.menuItemViewArrangeByAscending.Index = 5;
            this.menuItemViewArrangeByAscending.Text = "Ascending";
            this.menuItemViewArrangeByAscending.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewArrangeByDescending
            // 
            this.menuItemViewArrangeByDescending.Index = 6;
            this.menuItemViewArrangeByDescending.Text = "Descending";
            this.menuItemViewArrangeByDescending.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSep8
            // 
            this.menuItemViewSep8.Index = 1;
            this.menuItemViewSep8.Text = "-";
            // 
            // menuItemViewSlideShow
            // 
            this.menuItemViewSlideShow.Index = 2;
            this.menuItemViewSlideShow.Text = "Slide Show";
            this.menuItemViewSlideShow.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewFullScreen
            // 
            this.menuItemViewFullScreen.Index = 3;
            this.menuItemViewFullScreen.Shortcut = System.Windows.Forms.Shortcut.F11;
            this.menuItemViewFullScreen.Text = "Full Screen";
            this.menuItemViewFullScreen.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewMagnifyGlass
            // 
            this.menuItemViewMagnifyGlass.Index = 4;
            this.menuItemViewMagnifyGlass.Text = "Magnify Glass";
            this.menuItemViewMagnifyGlass.Visible = false;
            this.menuItemViewMagnifyGlass.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSep1
            // 
            this.menuItemViewSep1.Index = 5;
            this.menuItemViewSep1.Text = "-";
            // 
            // menuItemViewRefresh
            // 
            this.menuItemViewRefresh.Index = 6;
            this.menuItemViewRefresh.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.menuItemViewRefresh.Text = "Refresh";
            this.menuItemViewRefresh.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewGoTo
            // 
            this.menuItemViewGoTo.Index = 7;
            this.menuItemViewGoTo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemViewGoToBack,
            this.menuItemViewGoToForward});
            this.menuItemViewGoTo.Text = "GoTo";
            // 
            // menuItemViewGoToBack
            // 
            this.menuItemViewGoToBack.Index = 0;
            this.menuItemViewGoToBack.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftL;
            this.menuItemViewGoToBack.Text = "Back";
            this.menuItemViewGoToBack.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewGoToForward
            // 
            this.menuItemViewGoToForward.Index = 1;
            this.menuItemViewGoToForward.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftR;
            this.menuItemViewGoToForward.Text = "Forward";
            this.menuItemViewGoToForward.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSep2
            // 
            this.menuItemViewSep2.Index = 8;
            this.menuItemViewSep2.Text = "-";
            // 
            // menuItemViewSize
            // 
            this.menuItemViewSize.Index = 9;
            this.menuItemViewSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemViewSizeSmall,
            this.menuItemViewSizeMedium,
            this.menuItemViewSizeLarge,
            this.menuItemViewSizeLargest});
            this.menuItemViewSize.Text = "View Size";

            this.menuItemViewSizeSmall.Index = 0;
            this.menuItemViewSizeSmall.Shortcut = System.Windows.Forms.Shortcut.CtrlShift1;
            this.menuItemViewSizeSmall.Text = "Small Thumbnail";
            this.menuItemViewSizeSmall.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSizeMedium
            // 
            this.menuItemViewSizeMedium.Index = 1;
            this.menuItemViewSizeMedium.Shortcut = System.Windows.Forms.Shortcut.CtrlShift2;
            this.menuItemViewSizeMedium.Text = "Medium Thumbnail";
            this.menuItemViewSizeMedium.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSizeLarge
            // 
            this.menuItemViewSizeLarge.Index = 2;
            this.menuItemViewSizeLarge.Shortcut = System.Windows.Forms.Shortcut.CtrlShift3;
            this.menuItemViewSizeLarge.Text = "Large Thumbnail";
            this.menuItemViewSizeLarge.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSizeLargest
            // 
            this.menuItemViewSizeLargest.Index = 3;
            this.menuItemViewSizeLargest.Shortcut = System.Windows.Forms.Shortcut.CtrlShift4;
            this.menuItemViewSizeLargest.Text = "Singel Photo";
           
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
