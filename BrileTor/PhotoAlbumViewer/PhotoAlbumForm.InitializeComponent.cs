/*
 * Builds the main editing window. It creates the menus, toolbars, status bar, side panels and
 * preview strip, sends most menu clicks to one shared handler, and makes the form a maximized MDI
 * container.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml.XPath; 
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;
using GlacialComponents.Controls; 
using BrileTor.PhotoBrowser;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.ExtendedMenus;
using BrileTor.SaveFormStates;
using BrileTor.SystemFramework;
using BrileTor.ExtendedPanel;
using BrileTor.ExtendedSplitter;

namespace BrileTor.PhotoAlbumViewer
{
	public partial class PhotoAlbumForm : System.Windows.Forms.Form, IMessageFilter, IProgressCallback
	{
		#region Methods

		/// <summary>
		/// Each container's layout is suspended first and resumed only after all of its children
		/// are added, so sizing runs once.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoAlbumForm));
			GlacialComponents.Controls.GLColumn glColumn1 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn2 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn3 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn4 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn5 = new GlacialComponents.Controls.GLColumn();
			this.officeMenus = new BrileTor.ExtendedMenus.OfficeMenus(this.components);
			this.toolBarButtonOpen = new System.Windows.Forms.ToolBarButton();
			this.printDoc = new System.Drawing.Printing.PrintDocument();
			this.menuItemFileOpen = new System.Windows.Forms.MenuItem();
			this.menuItemFileClose = new System.Windows.Forms.MenuItem();
			this.menuItemView = new System.Windows.Forms.MenuItem();
			this.menuItemViewFit = new System.Windows.Forms.MenuItem();
			this.menuItemViewActualSize = new System.Windows.Forms.MenuItem();
			this.menuItemViewZoom = new System.Windows.Forms.MenuItem();
			this.menuItemViewZoom25 = new System.Windows.Forms.MenuItem();
			this.menuItemViewZoom50 = new System.Windows.Forms.MenuItem();
			this.menuItemViewZoom100 = new System.Windows.Forms.MenuItem();
			this.menuItemViewZoom150 = new System.Windows.Forms.MenuItem();
			this.menuItemViewZoom200 = new System.Windows.Forms.MenuItem();
			this.menuItemViewZoom300 = new System.Windows.Forms.MenuItem();
			this.menuItemViewZoom500 = new System.Windows.Forms.MenuItem();
			this.menuItemViewZoomStretch = new System.Windows.Forms.MenuItem();
			this.menuItemViewRotate = new System.Windows.Forms.MenuItem();
			this.menuItemViewRotate90CCW = new System.Windows.Forms.MenuItem();
			this.menuItemViewRotate90CW = new System.Windows.Forms.MenuItem();
			this.menuItemViewRotate180 = new System.Windows.Forms.MenuItem();
			this.menuItemViewRotatePortrait = new System.Windows.Forms.MenuItem();
			this.menuItemViewRotateLandscape = new System.Windows.Forms.MenuItem();
			this.menuItemViewRotateFree = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator21 = new System.Windows.Forms.MenuItem();
			this.menuItemViewAutoPlay = new System.Windows.Forms.MenuItem();
			this.menuItemViewAutoPlayStart = new System.Windows.Forms.MenuItem();
			this.menuItemViewAutoPlayStop = new System.Windows.Forms.MenuItem();
			this.menuItemViewAnimation = new System.Windows.Forms.MenuItem();
			this.menuItemViewAnimationStart = new System.Windows.Forms.MenuItem();
			this.menuItemViewAnimationStop = new System.Windows.Forms.MenuItem();
			this.menuItemViewWaterEffect = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator22 = new System.Windows.Forms.MenuItem();
			this.menuItemViewGridLine = new System.Windows.Forms.MenuItem();
			this.menuItemViewRuler = new System.Windows.Forms.MenuItem();
			this.menuItemViewMeasurement = new System.Windows.Forms.MenuItem();
			this.menuItemViewMeasPixels = new System.Windows.Forms.MenuItem();
			this.menuItemViewMeasInches = new System.Windows.Forms.MenuItem();
			this.menuItemViewMeasCM = new System.Windows.Forms.MenuItem();
			this.menuItemViewMeasPoints = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator23 = new System.Windows.Forms.MenuItem();
			this.menuItemViewToolbar = new System.Windows.Forms.MenuItem();
			this.menuItemViewStatusbar = new System.Windows.Forms.MenuItem();
			this.menuItemViewPreviewPane = new System.Windows.Forms.MenuItem();
			this.menuItemViewFullScreen = new System.Windows.Forms.MenuItem();
			this.menuItemViewRefresh = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator24 = new System.Windows.Forms.MenuItem();
			this.menuItemViewOptions = new System.Windows.Forms.MenuItem();
			this.menuItemViewReports = new System.Windows.Forms.MenuItem();
			this.toolBarButtonSave = new System.Windows.Forms.ToolBarButton();
			this.contextMenuToolbar = new System.Windows.Forms.ContextMenu();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpTopics = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator27 = new System.Windows.Forms.MenuItem();
			this.menuItemHelpAbout = new System.Windows.Forms.MenuItem();
			this.menuItemFileNew = new System.Windows.Forms.MenuItem();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemFileBrowse = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator1 = new System.Windows.Forms.MenuItem();
			this.menuItemFilePhotoLibrary = new System.Windows.Forms.MenuItem();
			this.menuItemFilePhotoWizard = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemFileDigitalCamera = new System.Windows.Forms.MenuItem();
			this.menuItemFileScanner = new System.Windows.Forms.MenuItem();
			this.menuItemFileCapture = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemFileRevert = new System.Windows.Forms.MenuItem();
			this.menuItemFileSave = new System.Windows.Forms.MenuItem();
			this.menuItemFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItemFileAssociate = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator2 = new System.Windows.Forms.MenuItem();
			this.menuItemFilePrint = new System.Windows.Forms.MenuItem();
			this.menuItemFilePreview = new System.Windows.Forms.MenuItem();
			this.menuItemFilePrintSetup = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator3 = new System.Windows.Forms.MenuItem();
			this.menuItemFileEMailOptions = new System.Windows.Forms.MenuItem();
			this.menuItemFileEMailSend = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator4 = new System.Windows.Forms.MenuItem();
			this.menuItemRecentFiles = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator5 = new System.Windows.Forms.MenuItem();
			this.menuItemFileExit = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator6 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemEditUndo = new System.Windows.Forms.MenuItem();
			this.menuItemEditRedo = new System.Windows.Forms.MenuItem();
			this.menuItemEditCut = new System.Windows.Forms.MenuItem();
			this.menuItemEditCopy = new System.Windows.Forms.MenuItem();
			this.menuItemEditPaste = new System.Windows.Forms.MenuItem();
			this.menuItemEditDelete = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator7 = new System.Windows.Forms.MenuItem();
			this.menuItemEditClearAll = new System.Windows.Forms.MenuItem();
			this.menuItemPage = new System.Windows.Forms.MenuItem();
			this.menuItemPageNewPage = new System.Windows.Forms.MenuItem();
			this.menuItemPageNewPageStart = new System.Windows.Forms.MenuItem();
			this.menuItemPageNewPageBefore = new System.Windows.Forms.MenuItem();
			this.menuItemPageNewPageAfter = new System.Windows.Forms.MenuItem();
			this.menuItemPageNewPageEnd = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator8 = new System.Windows.Forms.MenuItem();
			this.menuItemPageFirst = new System.Windows.Forms.MenuItem();
			this.menuItemPagePrevious = new System.Windows.Forms.MenuItem();
			this.menuItemPageNext = new System.Windows.Forms.MenuItem();
			this.menuItemPageLast = new System.Windows.Forms.MenuItem();
			this.menuItemPageGoTo = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator9 = new System.Windows.Forms.MenuItem();
			this.menuItemPageProperty = new System.Windows.Forms.MenuItem();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolBarButtonNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.magnifyingGlassButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonTools = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonZoom = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonZoomIn = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonZoomOut = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrevPage = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonNextPage = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPreview = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonHelp = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonAudio = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonMic = new System.Windows.Forms.ToolBarButton();
			this.stopPlayButton = new System.Windows.Forms.ToolBarButton();
			this.startPlayButton = new System.Windows.Forms.ToolBarButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.imageListMainToolBar = new System.Windows.Forms.ImageList(this.components);
			this.helpProviderMain = new System.Windows.Forms.HelpProvider();
			this.statusBarMain = new System.Windows.Forms.StatusBar();
			this.statusBarPanelCoord = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelTrackBar = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelTemp = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelCancel = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelProgressBar = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelStatus = new System.Windows.Forms.StatusBarPanel();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemLayer = new System.Windows.Forms.MenuItem();
			this.menuItemLayerNewVectorLayer = new System.Windows.Forms.MenuItem();
			this.menuItemLayerNewFrameLayer = new System.Windows.Forms.MenuItem();
			this.menuItemLayerNewFillLayer = new System.Windows.Forms.MenuItem();
			this.menuItemLayerNewFillLayerSolid = new System.Windows.Forms.MenuItem();
			this.menuItemLayerNewFillLayerPattern = new System.Windows.Forms.MenuItem();
			this.menuItemLayerNewMaskLayer = new System.Windows.Forms.MenuItem();
			this.menuItemLayerNewMaskLayerFit = new System.Windows.Forms.MenuItem();
			this.menuItemLayerNewMaskLayerActual = new System.Windows.Forms.MenuItem();
			this.menuItemLayerNewMarkupLayer = new System.Windows.Forms.MenuItem();
			this.menuItemSepartor10 = new System.Windows.Forms.MenuItem();
			this.menuItemLayerInsertFrame = new System.Windows.Forms.MenuItem();
			this.menuItemLayerInsertWatermark = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator11 = new System.Windows.Forms.MenuItem();
			this.menuItemLayerImport = new System.Windows.Forms.MenuItem();
			this.menuItemLayerExport = new System.Windows.Forms.MenuItem();
			this.menuItemImage = new System.Windows.Forms.MenuItem();
			this.menuItemImageFlip = new System.Windows.Forms.MenuItem();
			this.menuItemImageFlipVertical = new System.Windows.Forms.MenuItem();
			this.menuItemImageFlipHorizontal = new System.Windows.Forms.MenuItem();
			this.menuItemImageFlipBoth = new System.Windows.Forms.MenuItem();
			this.menuItemImageRotate = new System.Windows.Forms.MenuItem();
			this.menuItemImageCrop = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator13 = new System.Windows.Forms.MenuItem();
			this.menuItemImageMonochrome = new System.Windows.Forms.MenuItem();
			this.menuItemImageGrayScale = new System.Windows.Forms.MenuItem();
			this.menuItemImageInvert = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemImageColorBalance = new System.Windows.Forms.MenuItem();
			this.menuItemImageLevels = new System.Windows.Forms.MenuItem();
			this.menuItemImageColorCurve = new System.Windows.Forms.MenuItem();
			this.menuItemColorLUT = new System.Windows.Forms.MenuItem();
			this.menuItemImageHSL = new System.Windows.Forms.MenuItem();
			this.menuItemImageTint = new System.Windows.Forms.MenuItem();
			this.menuItemEffect = new System.Windows.Forms.MenuItem();
			this.menuItemEffectBrightness = new System.Windows.Forms.MenuItem();
			this.menuItemEffectRedEye = new System.Windows.Forms.MenuItem();
			this.menuItemEffectBlur = new System.Windows.Forms.MenuItem();
			this.menuItemEffectSharpen = new System.Windows.Forms.MenuItem();
			this.menuItemEffectSmooth = new System.Windows.Forms.MenuItem();
			this.menuItemEffectGamma = new System.Windows.Forms.MenuItem();
			this.menuItemEffectColor = new System.Windows.Forms.MenuItem();
			this.menuItemEffectMeanRemoval = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator14 = new System.Windows.Forms.MenuItem();
			this.menuItemEffectEmboss = new System.Windows.Forms.MenuItem();
			this.menuItemEffectQuickEdge = new System.Windows.Forms.MenuItem();
			this.menuItemEffectHorizontalEdge = new System.Windows.Forms.MenuItem();
			this.menuItemEffectVerticalEdge = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator15 = new System.Windows.Forms.MenuItem();
			this.menuItemEffectKirshEdge = new System.Windows.Forms.MenuItem();
			this.menuItemEffectSobelEdge = new System.Windows.Forms.MenuItem();
			this.menuItemEffectHomogenityEdge = new System.Windows.Forms.MenuItem();
			this.menuItemEffectPrewittEdge = new System.Windows.Forms.MenuItem();
			this.menuItemEffectDifferenceEdge = new System.Windows.Forms.MenuItem();
			this.menuItemEffectEdgeEnhance = new System.Windows.Forms.MenuItem();
			this.menuItemEffectSphere = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator16 = new System.Windows.Forms.MenuItem();
			this.menuItemEffectRandomJitter = new System.Windows.Forms.MenuItem();
			this.menuItemEffectSwirl = new System.Windows.Forms.MenuItem();
			this.menuItemEffectTimeWarp = new System.Windows.Forms.MenuItem();
			this.menuItemEffectMoire = new System.Windows.Forms.MenuItem();
			this.menuItemEffectWater = new System.Windows.Forms.MenuItem();
			this.menuItemEffectPixelate = new System.Windows.Forms.MenuItem();
			this.menuItemEffectPixelateGrid = new System.Windows.Forms.MenuItem();
			this.menuItemTool = new System.Windows.Forms.MenuItem();
			this.menuItemToolSelect = new System.Windows.Forms.MenuItem();
			this.menuItemToolSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItemToolDeselectAll = new System.Windows.Forms.MenuItem();
			this.menuItemToolResizeRotate = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator17 = new System.Windows.Forms.MenuItem();
			this.menuItemToolLine = new System.Windows.Forms.MenuItem();
			this.menuItemToolSketch = new System.Windows.Forms.MenuItem();
			this.menuItemToolPolyline = new System.Windows.Forms.MenuItem();
			this.menuItemToolArc = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator18 = new System.Windows.Forms.MenuItem();
			this.menuItemToolBox = new System.Windows.Forms.MenuItem();
			this.menuItemToolCircle = new System.Windows.Forms.MenuItem();
			this.menuItemToolEllipse = new System.Windows.Forms.MenuItem();
			this.menuItemToolPolygon = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator19 = new System.Windows.Forms.MenuItem();
			this.menuItemToolText = new System.Windows.Forms.MenuItem();
			this.menuItemToolSpellChecker = new System.Windows.Forms.MenuItem();
			this.menuItemWizards = new System.Windows.Forms.MenuItem();
			this.menuItemWizardsAlbumWizard = new System.Windows.Forms.MenuItem();
			this.menuItemWizardsPhotoWizard = new System.Windows.Forms.MenuItem();
			this.menuItemWizardsSep1 = new System.Windows.Forms.MenuItem();
			this.menuItemWizardsScanWizard = new System.Windows.Forms.MenuItem();
			this.menuItemWizardsPrintWizard = new System.Windows.Forms.MenuItem();
			this.menuItemWizardsMediaCaptureWizard = new System.Windows.Forms.MenuItem();
			this.menuItemWizardsSep2 = new System.Windows.Forms.MenuItem();
			this.menuItemWizardsGreetingCardWizard = new System.Windows.Forms.MenuItem();
			this.menuItemWizardsPhotoOrganizerWizard = new System.Windows.Forms.MenuItem();
			this.menuItemMedia = new System.Windows.Forms.MenuItem();
			this.menuItemMediaDVDPlayer = new System.Windows.Forms.MenuItem();
			this.menuItemMediaMediaPlayer = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator20 = new System.Windows.Forms.MenuItem();
			this.menuItemMediaMediaCapture = new System.Windows.Forms.MenuItem();
			this.menuItemMediaAVI = new System.Windows.Forms.MenuItem();
			this.menuItemWindow = new System.Windows.Forms.MenuItem();
			this.menuItemWindowNewWindow = new System.Windows.Forms.MenuItem();
			this.menuItemWindowCascade = new System.Windows.Forms.MenuItem();
			this.menuItemWindowTileVertical = new System.Windows.Forms.MenuItem();
			this.menuItemWindowTileHorizontal = new System.Windows.Forms.MenuItem();
			this.menuItemWindowArrangeIcons = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator25 = new System.Windows.Forms.MenuItem();
			this.menuItemWindowClose = new System.Windows.Forms.MenuItem();
			this.menuItemWindowCloseAll = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator26 = new System.Windows.Forms.MenuItem();
			this.menuItemWindowOpenedWindows = new System.Windows.Forms.MenuItem();
			this.menuItemToolContextMenu = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSelect = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSep1 = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarLine = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarPolyline = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSketch = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSep2 = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarRectangle = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarPolygon = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarCircle = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarEllipse = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSep3 = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarText = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarFirstPage = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarPreviousPage = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarNextPage = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarLastPage = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarZoomIn = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarZoomOut = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarToFit = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarActualSize = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSep4 = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSep5 = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSep6 = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarPageSetup = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarPrintPreview = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSep7 = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarPrint = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSave = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSep8 = new System.Windows.Forms.MenuItem();
			this.menuItemToolbarSaveAs = new System.Windows.Forms.MenuItem();
			this.mdiClient1 = new System.Windows.Forms.MdiClient();
			this.openFileDialogMain = new System.Windows.Forms.OpenFileDialog();
			this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
			this.imageListMenu = new System.Windows.Forms.ImageList(this.components);
			this.menuItemListen = new System.Windows.Forms.MenuItem();
			this.menuItemSep1 = new System.Windows.Forms.MenuItem();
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
			this.toolBarTools = new System.Windows.Forms.ToolBar();
			this.pointerButton = new System.Windows.Forms.ToolBarButton();
			this.lineButton = new System.Windows.Forms.ToolBarButton();
			this.polylineButton = new System.Windows.Forms.ToolBarButton();
			this.arcButton = new System.Windows.Forms.ToolBarButton();
			this.sketchButton = new System.Windows.Forms.ToolBarButton();
			this.rectangleButton = new System.Windows.Forms.ToolBarButton();
			this.polygonButton = new System.Windows.Forms.ToolBarButton();
			this.circleButton = new System.Windows.Forms.ToolBarButton();
			this.ellipseButton = new System.Windows.Forms.ToolBarButton();
			this.textButton = new System.Windows.Forms.ToolBarButton();
			this.imageListLeft = new System.Windows.Forms.ImageList(this.components);
			this.collapsiblePanelBarMain = new BrileTor.ExtendedPanel.CollapsiblePanelBar();
			this.collapsiblePanelSpeech = new BrileTor.ExtendedPanel.CollapsiblePanel();
			this.tabControlSpeech = new System.Windows.Forms.TabControl();
			this.tabPageAgent = new System.Windows.Forms.TabPage();
			this.textBoxSpeechAccuracy = new System.Windows.Forms.TextBox();
			this.textBoxSpeechText = new System.Windows.Forms.TextBox();
			this.MicVolume = new System.Windows.Forms.ProgressBar();
			this.pictureBoxSpeech = new System.Windows.Forms.PictureBox();
			this.axAgent1 = new AxAgentObjects.AxAgent();
			this.tabPageConfig = new System.Windows.Forms.TabPage();
			this.collapsiblePanelDrawingSettings = new BrileTor.ExtendedPanel.CollapsiblePanel();
			this.tabControlDrawingSettings = new System.Windows.Forms.TabControl();
			this.tabPageInfo = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.labelH = new System.Windows.Forms.Label();
			this.labelW = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.labelY = new System.Windows.Forms.Label();
			this.labelX = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.labelHue = new System.Windows.Forms.Label();
			this.labelBrightness = new System.Windows.Forms.Label();
			this.labelBlue = new System.Windows.Forms.Label();
			this.labelGreen = new System.Windows.Forms.Label();
			this.labelSaturation = new System.Windows.Forms.Label();
			this.labelRed = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tabPageStroke = new System.Windows.Forms.TabPage();
			this.buttonLineTexture = new BrileTor.ApplicationFramework.ImageButton();
			this.labelLineColor2 = new System.Windows.Forms.Label();
			this.labelLineColor1 = new System.Windows.Forms.Label();
			this.labelLineHatch = new System.Windows.Forms.Label();
			this.cmbLineHatch = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();			
			this.cmbAlignment = new System.Windows.Forms.ComboBox();
			this.cmbLineJoin = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();			
			this.cmbEndCap = new System.Windows.Forms.ComboBox();
			this.cmbStartCap = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbDashStyle = new System.Windows.Forms.ComboBox();
			this.cmbLineStyle = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.nudLineWidth = new System.Windows.Forms.NumericUpDown();
			this.buttonLineColor2 = new System.Windows.Forms.Button();
			this.buttonLineColor1 = new System.Windows.Forms.Button();
			this.tabPageFill = new System.Windows.Forms.TabPage();
			this.labelGradientRepeats = new System.Windows.Forms.Label();
			this.textBoxGradientRepeats = new System.Windows.Forms.TextBox();
			this.labelGradientMode = new System.Windows.Forms.Label();
			this.cmbGradientMode = new System.Windows.Forms.ComboBox();
			this.buttonFillTexture = new BrileTor.ApplicationFramework.ImageButton();
			this.labelFillColor2 = new System.Windows.Forms.Label();
			this.labelFillColor1 = new System.Windows.Forms.Label();
			this.labelFillHatch = new System.Windows.Forms.Label();
			this.cmbFillHatch = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cmbFillStyle = new System.Windows.Forms.ComboBox();
			this.buttonFillColor2 = new System.Windows.Forms.Button();
			this.buttonFillColor1 = new System.Windows.Forms.Button();
			this.tabPageText = new System.Windows.Forms.TabPage();
			this.buttonTextTexture = new BrileTor.ApplicationFramework.ImageButton();
			this.labelTextColor2 = new System.Windows.Forms.Label();
			this.labelTextColor1 = new System.Windows.Forms.Label();
			this.buttonFontDialog = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxItalic = new System.Windows.Forms.CheckBox();
			this.checkBoxVerticalText = new System.Windows.Forms.CheckBox();
			this.checkBoxStrikeout = new System.Windows.Forms.CheckBox();
			this.checkBoxUnderline = new System.Windows.Forms.CheckBox();
			this.checkBoxBold = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.nudFontSize = new System.Windows.Forms.NumericUpDown();
			this.labelTextHatch = new System.Windows.Forms.Label();
			this.cmbTextHatch = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();			
			this.cmbFont = new BrileTor.ApplicationFramework.FontComboBox();
			this.cmbTextStyle = new System.Windows.Forms.ComboBox();
			this.buttonTextColor2 = new System.Windows.Forms.Button();
			this.buttonTextColor1 = new System.Windows.Forms.Button();
			this.collapsiblePanelLayer = new BrileTor.ExtendedPanel.CollapsiblePanel();
			this.tabControlProperty = new System.Windows.Forms.TabControl();
			this.tabPageLayer = new System.Windows.Forms.TabPage();
			this.listViewLayerList = new GlacialComponents.Controls.GlacialList();
			this.imageListProperty = new System.Windows.Forms.ImageList(this.components);
			this.tabPagePropPage = new System.Windows.Forms.TabPage();
			this.propertyGridPage = new System.Windows.Forms.PropertyGrid();
			this.tabPagePropLayer = new System.Windows.Forms.TabPage();
			this.propertyGridLayer = new System.Windows.Forms.PropertyGrid();
			this.tabPagePropObject = new System.Windows.Forms.TabPage();
			this.propertyGridObject = new System.Windows.Forms.PropertyGrid();
			this.contextMenuMain = new System.Windows.Forms.ContextMenu();
			this.menuItemHideCharacter = new System.Windows.Forms.MenuItem();
			this.menuItemSep2 = new System.Windows.Forms.MenuItem();
			this.menuItemActivateLayer = new System.Windows.Forms.MenuItem();
			this.menuItemRemoveLayer = new System.Windows.Forms.MenuItem();
			this.menuItemMoveUpLayer = new System.Windows.Forms.MenuItem();
			this.menuItemMoveDownLayer = new System.Windows.Forms.MenuItem();
			this.imageListHatchs = new System.Windows.Forms.ImageList(this.components);
			this.groupBoxProp = new System.Windows.Forms.GroupBox();
			this.splitterProperty = new BrileTor.ExtendedSplitter.CollapsibleSplitter();
			this.formSettings1 = new BrileTor.SaveFormStates.FormSettings(this.components);
			this.collapsibleSplitterPreview = new BrileTor.ExtendedSplitter.CollapsibleSplitter();
			this.groupBoxPreview = new System.Windows.Forms.GroupBox();
			this.m_Preview = new BrileTor.PhotoBrowser.PhotoAlbumBrowser();
			this.trackBarTimer = new System.Windows.Forms.TrackBar();
			this.fontDlg = new System.Windows.Forms.FontDialog();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.cancelButton = new BrileTor.ExtendedInterface.XPButton();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCoord)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTemp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.collapsiblePanelBarMain)).BeginInit();
			this.collapsiblePanelBarMain.SuspendLayout();
			this.collapsiblePanelSpeech.SuspendLayout();
			this.tabControlSpeech.SuspendLayout();
			this.tabPageAgent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axAgent1)).BeginInit();
			this.collapsiblePanelDrawingSettings.SuspendLayout();
			this.tabControlDrawingSettings.SuspendLayout();
			this.tabPageInfo.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPageStroke.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();
			this.tabPageFill.SuspendLayout();
			this.tabPageText.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).BeginInit();
			this.collapsiblePanelLayer.SuspendLayout();
			this.tabControlProperty.SuspendLayout();
			this.tabPageLayer.SuspendLayout();
			this.tabPagePropPage.SuspendLayout();
			this.tabPagePropLayer.SuspendLayout();
			this.tabPagePropObject.SuspendLayout();
			this.groupBoxProp.SuspendLayout();
			this.groupBoxPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// officeMenus
			// 
			this.officeMenus.ImageList = null;
			// 
			// toolBarButtonOpen
			// 
			this.toolBarButtonOpen.ImageIndex = 1;
			this.toolBarButtonOpen.Text = "Open";
			this.toolBarButtonOpen.ToolTipText = "Open";
			// 
			// printDoc
			// 
			this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.ZenteTixPrintPage);
			// 
			// menuItemFileOpen
			// 
			this.menuItemFileOpen.Index = 1;
			this.menuItemFileOpen.OwnerDraw = true;
			this.menuItemFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItemFileOpen.Text = "&Open...";
			this.menuItemFileOpen.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFileClose
			// 
			this.menuItemFileClose.Index = 3;
			this.menuItemFileClose.OwnerDraw = true;
			this.menuItemFileClose.Text = "&Close";
			this.menuItemFileClose.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemView
			// 
			this.menuItemView.Index = 9;
			this.menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemViewFit,
																						 this.menuItemViewActualSize,
																						 this.menuItemViewZoom,
																						 this.menuItemViewRotate,
																						 this.menuItemSeparator21,
																						 this.menuItemViewAutoPlay,
																						 this.menuItemViewAnimation,
																						 this.menuItemViewWaterEffect,
																						 this.menuItemSeparator22,
																						 this.menuItemViewGridLine,
																						 this.menuItemViewRuler,
																						 this.menuItemViewMeasurement,
																						 this.menuItemSeparator23,
																						 this.menuItemViewToolbar,
																						 this.menuItemViewStatusbar,
																						 this.menuItemViewPreviewPane,
																						 this.menuItemViewFullScreen,
																						 this.menuItemViewRefresh,
																						 this.menuItemSeparator24,
																						 this.menuItemViewOptions,
																						 this.menuItemViewReports});
			this.menuItemView.Text = "&View";
			// 
			// menuItemViewFit
			// 
			this.menuItemViewFit.Index = 0;
			this.menuItemViewFit.OwnerDraw = true;
			this.menuItemViewFit.Shortcut = System.Windows.Forms.Shortcut.Ctrl0;
			this.menuItemViewFit.Text = "&Fit on Screen";
			this.menuItemViewFit.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewActualSize
			// 
			this.menuItemViewActualSize.Index = 1;
			this.menuItemViewActualSize.OwnerDraw = true;
			this.menuItemViewActualSize.Shortcut = System.Windows.Forms.Shortcut.CtrlShift0;
			this.menuItemViewActualSize.Text = "&Actual Size";
			this.menuItemViewActualSize.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewZoom
			// 
			this.menuItemViewZoom.Index = 2;
			this.menuItemViewZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.menuItemViewZoom25,
																							  this.menuItemViewZoom50,
																							  this.menuItemViewZoom100,
																							  this.menuItemViewZoom150,
																							  this.menuItemViewZoom200,
																							  this.menuItemViewZoom300,
																							  this.menuItemViewZoom500,
																							  this.menuItemViewZoomStretch});
			this.menuItemViewZoom.OwnerDraw = true;
			this.menuItemViewZoom.Text = "&Zoom";
			// 
			// menuItemViewZoom25
			// 
			this.menuItemViewZoom25.Index = 0;
			this.menuItemViewZoom25.OwnerDraw = true;
			this.menuItemViewZoom25.Text = "25%";
			this.menuItemViewZoom25.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewZoom50
			// 
			this.menuItemViewZoom50.Index = 1;
			this.menuItemViewZoom50.OwnerDraw = true;
			this.menuItemViewZoom50.Text = "50%";
			this.menuItemViewZoom50.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewZoom100
			// 
			this.menuItemViewZoom100.Index = 2;
			this.menuItemViewZoom100.OwnerDraw = true;
			this.menuItemViewZoom100.Text = "100%";
			this.menuItemViewZoom100.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewZoom150
			// 
			this.menuItemViewZoom150.Index = 3;
			this.menuItemViewZoom150.OwnerDraw = true;
			this.menuItemViewZoom150.Text = "150%";
			this.menuItemViewZoom150.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewZoom200
			// 
			this.menuItemViewZoom200.Index = 4;
			this.menuItemViewZoom200.OwnerDraw = true;
			this.menuItemViewZoom200.Text = "200%";
			this.menuItemViewZoom200.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewZoom300
			// 
			this.menuItemViewZoom300.Index = 5;
			this.menuItemViewZoom300.OwnerDraw = true;
			this.menuItemViewZoom300.Text = "300%";
			this.menuItemViewZoom300.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewZoom500
			// 
			this.menuItemViewZoom500.Index = 6;
			this.menuItemViewZoom500.OwnerDraw = true;
			this.menuItemViewZoom500.Text = "500%";
			this.menuItemViewZoom500.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewZoomStretch
			// 
			this.menuItemViewZoomStretch.Index = 7;
			this.menuItemViewZoomStretch.OwnerDraw = true;
			this.menuItemViewZoomStretch.Text = "<||>";
			this.menuItemViewZoomStretch.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewRotate
			// 
			this.menuItemViewRotate.Index = 3;
			this.menuItemViewRotate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.menuItemViewRotate90CCW,
																							   this.menuItemViewRotate90CW,
																							   this.menuItemViewRotate180,
																							   this.menuItemViewRotatePortrait,
																							   this.menuItemViewRotateLandscape,
																							   this.menuItemViewRotateFree});
			this.menuItemViewRotate.OwnerDraw = true;
			this.menuItemViewRotate.Text = "Rotate";
			// 
			// menuItemViewRotate90CCW
			// 
			this.menuItemViewRotate90CCW.Index = 0;
			this.menuItemViewRotate90CCW.OwnerDraw = true;
			this.menuItemViewRotate90CCW.Text = "90 CCW";
			this.menuItemViewRotate90CCW.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewRotate90CW
			// 
			this.menuItemViewRotate90CW.Index = 1;
			this.menuItemViewRotate90CW.OwnerDraw = true;
			this.menuItemViewRotate90CW.Text = "90 CW";
			this.menuItemViewRotate90CW.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewRotate180
			// 
			this.menuItemViewRotate180.Index = 2;
			this.menuItemViewRotate180.OwnerDraw = true;
			this.menuItemViewRotate180.Text = "180";
			this.menuItemViewRotate180.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewRotatePortrait
			// 
			this.menuItemViewRotatePortrait.Index = 3;
			this.menuItemViewRotatePortrait.OwnerDraw = true;
			this.menuItemViewRotatePortrait.Text = "Portrait";
			this.menuItemViewRotatePortrait.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewRotateLandscape
			// 
			this.menuItemViewRotateLandscape.Index = 4;
			this.menuItemViewRotateLandscape.OwnerDraw = true;
			this.menuItemViewRotateLandscape.Text = "Landscape";
			this.menuItemViewRotateLandscape.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewRotateFree
			// 
			this.menuItemViewRotateFree.Index = 5;
			this.menuItemViewRotateFree.OwnerDraw = true;
			this.menuItemViewRotateFree.Text = "Free Rotate";
			this.menuItemViewRotateFree.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator21
			// 
			this.menuItemSeparator21.Index = 4;
			this.menuItemSeparator21.OwnerDraw = true;
			this.menuItemSeparator21.Text = "-";
			// 
			// menuItemViewAutoPlay
			// 
			this.menuItemViewAutoPlay.Index = 5;
			this.menuItemViewAutoPlay.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.menuItemViewAutoPlayStart,
																								 this.menuItemViewAutoPlayStop});
			this.menuItemViewAutoPlay.OwnerDraw = true;
			this.menuItemViewAutoPlay.Text = "Auto Play";
			// 
			// menuItemViewAutoPlayStart
			// 
			this.menuItemViewAutoPlayStart.Index = 0;
			this.menuItemViewAutoPlayStart.OwnerDraw = true;
			this.menuItemViewAutoPlayStart.Text = "Start";
			this.menuItemViewAutoPlayStart.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewAutoPlayStop
			// 
			this.menuItemViewAutoPlayStop.Index = 1;
			this.menuItemViewAutoPlayStop.OwnerDraw = true;
			this.menuItemViewAutoPlayStop.Text = "Stop";
			this.menuItemViewAutoPlayStop.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewAnimation
			// 
			this.menuItemViewAnimation.Index = 6;
			this.menuItemViewAnimation.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.menuItemViewAnimationStart,
																								   this.menuItemViewAnimationStop});
			this.menuItemViewAnimation.OwnerDraw = true;
			this.menuItemViewAnimation.Text = "Animation";
			// 
			// menuItemViewAnimationStart
			// 
			this.menuItemViewAnimationStart.Index = 0;
			this.menuItemViewAnimationStart.OwnerDraw = true;
			this.menuItemViewAnimationStart.Text = "Start";
			this.menuItemViewAnimationStart.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewAnimationStop
			// 
			this.menuItemViewAnimationStop.Index = 1;
			this.menuItemViewAnimationStop.OwnerDraw = true;
			this.menuItemViewAnimationStop.Text = "Stop";
			this.menuItemViewAnimationStop.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewWaterEffect
			// 
			this.menuItemViewWaterEffect.Index = 7;
			this.menuItemViewWaterEffect.OwnerDraw = true;
			this.menuItemViewWaterEffect.Text = "Water Effects";
			this.menuItemViewWaterEffect.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator22
			// 
			this.menuItemSeparator22.Index = 8;
			this.menuItemSeparator22.OwnerDraw = true;
			this.menuItemSeparator22.Text = "-";
			// 
			// menuItemViewGridLine
			// 
			this.menuItemViewGridLine.Index = 9;
			this.menuItemViewGridLine.OwnerDraw = true;
			this.menuItemViewGridLine.Text = "Grid Lines";
			this.menuItemViewGridLine.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewRuler
			// 
			this.menuItemViewRuler.Index = 10;
			this.menuItemViewRuler.OwnerDraw = true;
			this.menuItemViewRuler.Text = "Rulers";
			this.menuItemViewRuler.Visible = false;
			this.menuItemViewRuler.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewMeasurement
			// 
			this.menuItemViewMeasurement.Index = 11;
			this.menuItemViewMeasurement.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this.menuItemViewMeasPixels,
																									 this.menuItemViewMeasInches,
																									 this.menuItemViewMeasCM,
																									 this.menuItemViewMeasPoints});
			this.menuItemViewMeasurement.OwnerDraw = true;
			this.menuItemViewMeasurement.Text = "Measurement";
			this.menuItemViewMeasurement.Visible = false;
			// 
			// menuItemViewMeasPixels
			// 
			this.menuItemViewMeasPixels.Index = 0;
			this.menuItemViewMeasPixels.OwnerDraw = true;
			this.menuItemViewMeasPixels.Text = "pixels";
			this.menuItemViewMeasPixels.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewMeasInches
			// 
			this.menuItemViewMeasInches.Index = 1;
			this.menuItemViewMeasInches.OwnerDraw = true;
			this.menuItemViewMeasInches.Text = "inches";
			this.menuItemViewMeasInches.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewMeasCM
			// 
			this.menuItemViewMeasCM.Index = 2;
			this.menuItemViewMeasCM.OwnerDraw = true;
			this.menuItemViewMeasCM.Text = "cm";
			this.menuItemViewMeasCM.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewMeasPoints
			// 
			this.menuItemViewMeasPoints.Index = 3;
			this.menuItemViewMeasPoints.OwnerDraw = true;
			this.menuItemViewMeasPoints.Text = "points";
			this.menuItemViewMeasPoints.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator23
			// 
			this.menuItemSeparator23.Index = 12;
			this.menuItemSeparator23.OwnerDraw = true;
			this.menuItemSeparator23.Text = "-";
			// 
			// menuItemViewToolbar
			// 
			this.menuItemViewToolbar.Checked = true;
			this.menuItemViewToolbar.Index = 13;
			this.menuItemViewToolbar.OwnerDraw = true;
			this.menuItemViewToolbar.Text = "Toolbar";
			this.menuItemViewToolbar.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewStatusbar
			// 
			this.menuItemViewStatusbar.Checked = true;
			this.menuItemViewStatusbar.Index = 14;
			this.menuItemViewStatusbar.OwnerDraw = true;
			this.menuItemViewStatusbar.Text = "Status Bar";
			this.menuItemViewStatusbar.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewPreviewPane
			// 
			this.menuItemViewPreviewPane.Index = 15;
			this.menuItemViewPreviewPane.OwnerDraw = true;
			this.menuItemViewPreviewPane.Text = "Preview Pane";
			this.menuItemViewPreviewPane.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewFullScreen
			// 
			this.menuItemViewFullScreen.Index = 16;
			this.menuItemViewFullScreen.OwnerDraw = true;
			this.menuItemViewFullScreen.Shortcut = System.Windows.Forms.Shortcut.AltF12;
			this.menuItemViewFullScreen.Text = "Full Screen";
			this.menuItemViewFullScreen.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewRefresh
			// 
			this.menuItemViewRefresh.Index = 17;
			this.menuItemViewRefresh.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.menuItemViewRefresh.Text = "Refresh";
			// 
			// menuItemSeparator24
			// 
			this.menuItemSeparator24.Index = 18;
			this.menuItemSeparator24.OwnerDraw = true;
			this.menuItemSeparator24.Text = "-";
			// 
			// menuItemViewOptions
			// 
			this.menuItemViewOptions.Index = 19;
			this.menuItemViewOptions.OwnerDraw = true;
			this.menuItemViewOptions.Text = "Options...";
			this.menuItemViewOptions.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemViewReports
			// 
			this.menuItemViewReports.Index = 20;
			this.menuItemViewReports.OwnerDraw = true;
			this.menuItemViewReports.Text = "Reports";
			this.menuItemViewReports.Visible = false;
			this.menuItemViewReports.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// toolBarButtonSave
			// 
			this.toolBarButtonSave.DropDownMenu = this.contextMenuToolbar;
			this.toolBarButtonSave.ImageIndex = 29;
			this.toolBarButtonSave.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.toolBarButtonSave.Text = "Save";
			this.toolBarButtonSave.ToolTipText = "Save";
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 11;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemHelpTopics,
																						  this.menuItemSeparator27,
																						  this.menuItemHelpAbout});
			this.menuItemHelp.Text = "&Help";
			// 
			// menuItemHelpTopics
			// 
			this.menuItemHelpTopics.Index = 0;
			this.menuItemHelpTopics.OwnerDraw = true;
			this.menuItemHelpTopics.Text = "Help Topics";
			this.menuItemHelpTopics.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator27
			// 
			this.menuItemSeparator27.Index = 1;
			this.menuItemSeparator27.OwnerDraw = true;
			this.menuItemSeparator27.Text = "-";
			// 
			// menuItemHelpAbout
			// 
			this.menuItemHelpAbout.Index = 2;
			this.menuItemHelpAbout.Text = "About PhotoAlbum";
			this.menuItemHelpAbout.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFileNew
			// 
			this.menuItemFileNew.Index = 0;
			this.menuItemFileNew.OwnerDraw = true;
			this.menuItemFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menuItemFileNew.Text = "&New";
			this.menuItemFileNew.Visible = false;
			this.menuItemFileNew.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemFileNew,
																						 this.menuItemFileOpen,
																						 this.menuItemFileBrowse,
																						 this.menuItemFileClose,
																						 this.menuItemSeparator1,
																						 this.menuItemFilePhotoLibrary,
																						 this.menuItemFilePhotoWizard,
																						 this.menuItem1,
																						 this.menuItemFileDigitalCamera,
																						 this.menuItemFileScanner,
																						 this.menuItemFileCapture,
																						 this.menuItem3,
																						 this.menuItemFileRevert,
																						 this.menuItemFileSave,
																						 this.menuItemFileSaveAs,
																						 this.menuItemFileAssociate,
																						 this.menuItemSeparator2,
																						 this.menuItemFilePrint,
																						 this.menuItemFilePreview,
																						 this.menuItemFilePrintSetup,
																						 this.menuItemSeparator3,
																						 this.menuItemFileEMailOptions,
																						 this.menuItemFileEMailSend,
																						 this.menuItemSeparator4,
																						 this.menuItemRecentFiles,
																						 this.menuItemSeparator5,
																						 this.menuItemFileExit});
			this.menuItemFile.Text = "&File";
			// 
			// menuItemFileBrowse
			// 
			this.menuItemFileBrowse.Index = 2;
			this.menuItemFileBrowse.OwnerDraw = true;
			this.menuItemFileBrowse.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			this.menuItemFileBrowse.Text = "&Browse...";
			this.menuItemFileBrowse.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator1
			// 
			this.menuItemSeparator1.Index = 4;
			this.menuItemSeparator1.OwnerDraw = true;
			this.menuItemSeparator1.Text = "-";
			// 
			// menuItemFilePhotoLibrary
			// 
			this.menuItemFilePhotoLibrary.Index = 5;
			this.menuItemFilePhotoLibrary.Text = "Photo Organizer";
			this.menuItemFilePhotoLibrary.Visible = false;
			this.menuItemFilePhotoLibrary.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFilePhotoWizard
			// 
			this.menuItemFilePhotoWizard.Index = 6;
			this.menuItemFilePhotoWizard.Text = "Photo Wizard";
			this.menuItemFilePhotoWizard.Visible = false;
			this.menuItemFilePhotoWizard.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 7;
			this.menuItem1.Text = "-";
			this.menuItem1.Visible = false;
			// 
			// menuItemFileDigitalCamera
			// 
			this.menuItemFileDigitalCamera.Index = 8;
			this.menuItemFileDigitalCamera.Text = "Digital Camera";
			this.menuItemFileDigitalCamera.Visible = false;
			this.menuItemFileDigitalCamera.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFileScanner
			// 
			this.menuItemFileScanner.Index = 9;
			this.menuItemFileScanner.Text = "Scanner";
			this.menuItemFileScanner.Visible = false;
			this.menuItemFileScanner.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFileCapture
			// 
			this.menuItemFileCapture.Index = 10;
			this.menuItemFileCapture.Text = "Multimedia Capture";
			this.menuItemFileCapture.Visible = false;
			this.menuItemFileCapture.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 11;
			this.menuItem3.Text = "-";
			this.menuItem3.Visible = false;
			// 
			// menuItemFileRevert
			// 
			this.menuItemFileRevert.Index = 12;
			this.menuItemFileRevert.OwnerDraw = true;
			this.menuItemFileRevert.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			this.menuItemFileRevert.Text = "&Revert";
			this.menuItemFileRevert.Visible = false;
			this.menuItemFileRevert.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFileSave
			// 
			this.menuItemFileSave.Index = 13;
			this.menuItemFileSave.OwnerDraw = true;
			this.menuItemFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuItemFileSave.Text = "&Save";
			this.menuItemFileSave.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFileSaveAs
			// 
			this.menuItemFileSaveAs.Index = 14;
			this.menuItemFileSaveAs.OwnerDraw = true;
			this.menuItemFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.menuItemFileSaveAs.Text = "Save &As...";
			this.menuItemFileSaveAs.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFileAssociate
			// 
			this.menuItemFileAssociate.Index = 15;
			this.menuItemFileAssociate.Text = "File Associate";
			this.menuItemFileAssociate.Visible = false;
			this.menuItemFileAssociate.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator2
			// 
			this.menuItemSeparator2.Index = 16;
			this.menuItemSeparator2.OwnerDraw = true;
			this.menuItemSeparator2.Text = "-";
			// 
			// menuItemFilePrint
			// 
			this.menuItemFilePrint.Index = 17;
			this.menuItemFilePrint.OwnerDraw = true;
			this.menuItemFilePrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.menuItemFilePrint.Text = "&Print...";
			this.menuItemFilePrint.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFilePreview
			// 
			this.menuItemFilePreview.Index = 18;
			this.menuItemFilePreview.OwnerDraw = true;
			this.menuItemFilePreview.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftP;
			this.menuItemFilePreview.Text = "&Print Preview";
			this.menuItemFilePreview.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFilePrintSetup
			// 
			this.menuItemFilePrintSetup.Index = 19;
			this.menuItemFilePrintSetup.OwnerDraw = true;
			this.menuItemFilePrintSetup.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
			this.menuItemFilePrintSetup.Text = "Pa&ge Setup...";
			this.menuItemFilePrintSetup.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator3
			// 
			this.menuItemSeparator3.Index = 20;
			this.menuItemSeparator3.OwnerDraw = true;
			this.menuItemSeparator3.Text = "-";
			// 
			// menuItemFileEMailOptions
			// 
			this.menuItemFileEMailOptions.Index = 21;
			this.menuItemFileEMailOptions.OwnerDraw = true;
			this.menuItemFileEMailOptions.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			this.menuItemFileEMailOptions.Text = "Emai&l Options...";
			this.menuItemFileEMailOptions.Visible = false;
			this.menuItemFileEMailOptions.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemFileEMailSend
			// 
			this.menuItemFileEMailSend.Index = 22;
			this.menuItemFileEMailSend.OwnerDraw = true;
			this.menuItemFileEMailSend.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
			this.menuItemFileEMailSend.Text = "Send &mail...";
			this.menuItemFileEMailSend.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator4
			// 
			this.menuItemSeparator4.Index = 23;
			this.menuItemSeparator4.OwnerDraw = true;
			this.menuItemSeparator4.Text = "-";
			// 
			// menuItemRecentFiles
			// 
			this.menuItemRecentFiles.Index = 24;
			this.menuItemRecentFiles.Text = "Recent Files";
			// 
			// menuItemSeparator5
			// 
			this.menuItemSeparator5.Index = 25;
			this.menuItemSeparator5.OwnerDraw = true;
			this.menuItemSeparator5.Text = "-";
			// 
			// menuItemFileExit
			// 
			this.menuItemFileExit.Index = 26;
			this.menuItemFileExit.OwnerDraw = true;
			this.menuItemFileExit.Text = "Exit";
			this.menuItemFileExit.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator6
			// 
			this.menuItemSeparator6.Index = 2;
			this.menuItemSeparator6.OwnerDraw = true;
			this.menuItemSeparator6.Text = "-";
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemEditUndo,
																						  this.menuItemEditRedo,
																						  this.menuItemSeparator6,
																						  this.menuItemEditCut,
																						  this.menuItemEditCopy,
																						  this.menuItemEditPaste,
																						  this.menuItemEditDelete,
																						  this.menuItemSeparator7,
																						  this.menuItemEditClearAll});
			this.menuItemEdit.Text = "&Edit";
			// 
			// menuItemEditUndo
			// 
			this.menuItemEditUndo.Index = 0;
			this.menuItemEditUndo.OwnerDraw = true;
			this.menuItemEditUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.menuItemEditUndo.Text = "&Undo";
			this.menuItemEditUndo.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEditRedo
			// 
			this.menuItemEditRedo.Index = 1;
			this.menuItemEditRedo.OwnerDraw = true;
			this.menuItemEditRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			this.menuItemEditRedo.Text = "&Redo";
			this.menuItemEditRedo.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEditCut
			// 
			this.menuItemEditCut.Index = 3;
			this.menuItemEditCut.OwnerDraw = true;
			this.menuItemEditCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.menuItemEditCut.Text = "Cu&t";
			this.menuItemEditCut.Visible = false;
			this.menuItemEditCut.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEditCopy
			// 
			this.menuItemEditCopy.Index = 4;
			this.menuItemEditCopy.OwnerDraw = true;
			this.menuItemEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.menuItemEditCopy.Text = "&Copy";
			this.menuItemEditCopy.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEditPaste
			// 
			this.menuItemEditPaste.Index = 5;
			this.menuItemEditPaste.OwnerDraw = true;
			this.menuItemEditPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.menuItemEditPaste.Text = "&Paste";
			this.menuItemEditPaste.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEditDelete
			// 
			this.menuItemEditDelete.Index = 6;
			this.menuItemEditDelete.OwnerDraw = true;
			this.menuItemEditDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.menuItemEditDelete.Text = "&Delete";
			this.menuItemEditDelete.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator7
			// 
			this.menuItemSeparator7.Index = 7;
			this.menuItemSeparator7.OwnerDraw = true;
			this.menuItemSeparator7.Text = "-";
			// 
			// menuItemEditClearAll
			// 
			this.menuItemEditClearAll.Index = 8;
			this.menuItemEditClearAll.OwnerDraw = true;
			this.menuItemEditClearAll.Text = "Clear Undo List";
			this.menuItemEditClearAll.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemPage
			// 
			this.menuItemPage.Index = 2;
			this.menuItemPage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemPageNewPage,
																						  this.menuItemSeparator8,
																						  this.menuItemPageFirst,
																						  this.menuItemPagePrevious,
																						  this.menuItemPageNext,
																						  this.menuItemPageLast,
																						  this.menuItemPageGoTo,
																						  this.menuItemSeparator9,
																						  this.menuItemPageProperty});
			this.menuItemPage.Text = "&Page";
			// 
			// menuItemPageNewPage
			// 
			this.menuItemPageNewPage.Index = 0;
			this.menuItemPageNewPage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.menuItemPageNewPageStart,
																								 this.menuItemPageNewPageBefore,
																								 this.menuItemPageNewPageAfter,
																								 this.menuItemPageNewPageEnd});
			this.menuItemPageNewPage.OwnerDraw = true;
			this.menuItemPageNewPage.Text = "New Page";
			this.menuItemPageNewPage.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemPageNewPageStart
			// 
			this.menuItemPageNewPageStart.Index = 0;
			this.menuItemPageNewPageStart.OwnerDraw = true;
			this.menuItemPageNewPageStart.Text = "Start";
			this.menuItemPageNewPageStart.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemPageNewPageBefore
			// 
			this.menuItemPageNewPageBefore.Index = 1;
			this.menuItemPageNewPageBefore.OwnerDraw = true;
			this.menuItemPageNewPageBefore.Text = "Before Current";
			this.menuItemPageNewPageBefore.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemPageNewPageAfter
			// 
			this.menuItemPageNewPageAfter.Index = 2;
			this.menuItemPageNewPageAfter.OwnerDraw = true;
			this.menuItemPageNewPageAfter.Text = "After Current";
			this.menuItemPageNewPageAfter.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemPageNewPageEnd
			// 
			this.menuItemPageNewPageEnd.Index = 3;
			this.menuItemPageNewPageEnd.OwnerDraw = true;
			this.menuItemPageNewPageEnd.Text = "End";
			this.menuItemPageNewPageEnd.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator8
			// 
			this.menuItemSeparator8.Index = 1;
			this.menuItemSeparator8.OwnerDraw = true;
			this.menuItemSeparator8.Text = "-";
			// 
			// menuItemPageFirst
			// 
			this.menuItemPageFirst.Index = 2;
			this.menuItemPageFirst.OwnerDraw = true;
			this.menuItemPageFirst.Text = "First Page...";
			this.menuItemPageFirst.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemPagePrevious
			// 
			this.menuItemPagePrevious.Index = 3;
			this.menuItemPagePrevious.OwnerDraw = true;
			this.menuItemPagePrevious.Text = "Previous Page...";
			this.menuItemPagePrevious.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemPageNext
			// 
			this.menuItemPageNext.Index = 4;
			this.menuItemPageNext.OwnerDraw = true;
			this.menuItemPageNext.Text = "Next Page...";
			this.menuItemPageNext.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemPageLast
			// 
			this.menuItemPageLast.Index = 5;
			this.menuItemPageLast.OwnerDraw = true;
			this.menuItemPageLast.Text = "Last Page...";
			this.menuItemPageLast.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemPageGoTo
			// 
			this.menuItemPageGoTo.Index = 6;
			this.menuItemPageGoTo.OwnerDraw = true;
			this.menuItemPageGoTo.Text = "GoTo...";
			this.menuItemPageGoTo.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator9
			// 
			this.menuItemSeparator9.Index = 7;
			this.menuItemSeparator9.OwnerDraw = true;
			this.menuItemSeparator9.Text = "-";
			this.menuItemSeparator9.Visible = false;
			// 
			// menuItemPageProperty
			// 
			this.menuItemPageProperty.Index = 8;
			this.menuItemPageProperty.OwnerDraw = true;
			this.menuItemPageProperty.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
			this.menuItemPageProperty.Text = "Page Proper&ty...";
			this.menuItemPageProperty.Visible = false;
			this.menuItemPageProperty.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// toolBarButtonPrint
			// 
			this.toolBarButtonPrint.DropDownMenu = this.contextMenuToolbar;
			this.toolBarButtonPrint.ImageIndex = 4;
			this.toolBarButtonPrint.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.toolBarButtonPrint.Text = "Print";
			this.toolBarButtonPrint.ToolTipText = "Print";
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.toolBarButtonNew,
																							this.toolBarButtonOpen,
																							this.toolBarButtonSave,
																							this.toolBarButton1,
																							this.magnifyingGlassButton,
																							this.toolBarButtonTools,
																							this.toolBarButton4,
																							this.toolBarButtonZoom,
																							this.toolBarButtonZoomIn,
																							this.toolBarButtonZoomOut,
																							this.toolBarButton3,
																							this.toolBarButtonPrevPage,
																							this.toolBarButtonNextPage,
																							this.toolBarButton2,
																							this.toolBarButtonPreview,
																							this.toolBarButtonPrint,
																							this.toolBarButtonHelp,
																							this.toolBarButtonAudio,
																							this.toolBarButtonMic,
																							this.stopPlayButton,
																							this.startPlayButton});
			this.toolBarMain.DropDownArrows = true;
			this.toolBarMain.ImageList = this.imageListIcons;
			this.toolBarMain.Location = new System.Drawing.Point(0, 0);
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ShowToolTips = true;
			this.toolBarMain.Size = new System.Drawing.Size(736, 28);
			this.toolBarMain.TabIndex = 10;
			this.toolBarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBarMain.ButtonDropDown += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonDropDown);
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			this.toolBarMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolBarMain_MouseMove);
			// 
			// toolBarButtonNew
			// 
			this.toolBarButtonNew.ImageIndex = 0;
			this.toolBarButtonNew.Text = "New";
			this.toolBarButtonNew.ToolTipText = "New";
			this.toolBarButtonNew.Visible = false;
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// magnifyingGlassButton
			// 
			this.magnifyingGlassButton.ImageIndex = 31;
			this.magnifyingGlassButton.ToolTipText = "Magnifying glass";
			this.magnifyingGlassButton.Visible = false;
			// 
			// toolBarButtonTools
			// 
			this.toolBarButtonTools.DropDownMenu = this.contextMenuToolbar;
			this.toolBarButtonTools.ImageIndex = 36;
			this.toolBarButtonTools.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.toolBarButtonTools.Text = "Select";
			this.toolBarButtonTools.ToolTipText = "Selecting drawing tools";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonZoom
			// 
			this.toolBarButtonZoom.DropDownMenu = this.contextMenuToolbar;
			this.toolBarButtonZoom.ImageIndex = 32;
			this.toolBarButtonZoom.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.toolBarButtonZoom.Text = "Zoom";
			this.toolBarButtonZoom.ToolTipText = "Press button to zoom in or out";
			// 
			// toolBarButtonZoomIn
			// 
			this.toolBarButtonZoomIn.ImageIndex = 32;
			this.toolBarButtonZoomIn.Text = "Zoom In";
			this.toolBarButtonZoomIn.ToolTipText = "Zoom in";
			this.toolBarButtonZoomIn.Visible = false;
			// 
			// toolBarButtonZoomOut
			// 
			this.toolBarButtonZoomOut.ImageIndex = 33;
			this.toolBarButtonZoomOut.Text = "Zoom Out";
			this.toolBarButtonZoomOut.ToolTipText = "Zoom out";
			this.toolBarButtonZoomOut.Visible = false;
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonPrevPage
			// 
			this.toolBarButtonPrevPage.DropDownMenu = this.contextMenuToolbar;
			this.toolBarButtonPrevPage.ImageIndex = 25;
			this.toolBarButtonPrevPage.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.toolBarButtonPrevPage.Text = "Back";
			this.toolBarButtonPrevPage.ToolTipText = "Previous Page";
			// 
			// toolBarButtonNextPage
			// 
			this.toolBarButtonNextPage.DropDownMenu = this.contextMenuToolbar;
			this.toolBarButtonNextPage.ImageIndex = 27;
			this.toolBarButtonNextPage.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.toolBarButtonNextPage.Text = "Forward";
			this.toolBarButtonNextPage.ToolTipText = "Next Page";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonPreview
			// 
			this.toolBarButtonPreview.ImageIndex = 20;
			this.toolBarButtonPreview.Text = "Print Preview";
			this.toolBarButtonPreview.ToolTipText = "Print Preview";
			this.toolBarButtonPreview.Visible = false;
			// 
			// toolBarButtonHelp
			// 
			this.toolBarButtonHelp.ImageIndex = 14;
			this.toolBarButtonHelp.Text = "Help";
			this.toolBarButtonHelp.ToolTipText = "Help";
			// 
			// toolBarButtonAudio
			// 
			this.toolBarButtonAudio.ImageIndex = 17;
			this.toolBarButtonAudio.Visible = false;
			// 
			// toolBarButtonMic
			// 
			this.toolBarButtonMic.ImageIndex = 18;
			this.toolBarButtonMic.Visible = false;
			// 
			// stopPlayButton
			// 
			this.stopPlayButton.ImageIndex = 17;
			this.stopPlayButton.ToolTipText = "Stop AutoPlay";
			this.stopPlayButton.Visible = false;
			// 
			// startPlayButton
			// 
			this.startPlayButton.ImageIndex = 19;
			this.startPlayButton.ToolTipText = "Start AutoPlay";
			this.startPlayButton.Visible = false;
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListMainToolBar
			// 
			this.imageListMainToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListMainToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMainToolBar.ImageStream")));
			this.imageListMainToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// helpProviderMain
			// 
			this.helpProviderMain.HelpNamespace = "..\\..\\Help\\ZenteTix.chm";
			// 
			// statusBarMain
			// 
			this.statusBarMain.Font = new System.Drawing.Font("Arial", 8F);
			this.statusBarMain.Location = new System.Drawing.Point(0, 705);
			this.statusBarMain.Name = "statusBarMain";
			this.statusBarMain.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							  this.statusBarPanelCoord,
																							  this.statusBarPanelTrackBar,
																							  this.statusBarPanelTemp,
																							  this.statusBarPanelCancel,
																							  this.statusBarPanelProgressBar,
																							  this.statusBarPanelStatus});
			this.helpProviderMain.SetShowHelp(this.statusBarMain, true);
			this.statusBarMain.ShowPanels = true;
			this.statusBarMain.Size = new System.Drawing.Size(736, 20);
			this.statusBarMain.TabIndex = 2;
			this.statusBarMain.Text = "For Help,  press F1";
			// 
			// statusBarPanelCoord
			// 
			this.statusBarPanelCoord.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelCoord.MinWidth = 50;
			this.statusBarPanelCoord.Text = "0,0";
			this.statusBarPanelCoord.Width = 50;
			// 
			// statusBarPanelTrackBar
			// 
			this.statusBarPanelTrackBar.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelTrackBar.MinWidth = 200;
			this.statusBarPanelTrackBar.Width = 200;
			// 
			// statusBarPanelTemp
			// 
			this.statusBarPanelTemp.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelTemp.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelTemp.MinWidth = 50;
			this.statusBarPanelTemp.Width = 50;
			// 
			// statusBarPanelCancel
			// 
			this.statusBarPanelCancel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelCancel.MinWidth = 80;
			this.statusBarPanelCancel.Width = 80;
			// 
			// statusBarPanelProgressBar
			// 
			this.statusBarPanelProgressBar.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelProgressBar.MinWidth = 50;
			this.statusBarPanelProgressBar.Width = 200;
			// 
			// statusBarPanelStatus
			// 
			this.statusBarPanelStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelStatus.MinWidth = 250;
			this.statusBarPanelStatus.Text = "Ready";
			this.statusBarPanelStatus.Width = 250;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItemFile,
																					 this.menuItemEdit,
																					 this.menuItemPage,
																					 this.menuItemLayer,
																					 this.menuItemImage,
																					 this.menuItemEffect,
																					 this.menuItemTool,
																					 this.menuItemWizards,
																					 this.menuItemMedia,
																					 this.menuItemView,
																					 this.menuItemWindow,
																					 this.menuItemHelp,
																					 this.menuItemToolContextMenu});
			// 
			// menuItemLayer
			// 
			this.menuItemLayer.Index = 3;
			this.menuItemLayer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItemLayerNewVectorLayer,
																						   this.menuItemLayerNewFrameLayer,
																						   this.menuItemLayerNewFillLayer,
																						   this.menuItemLayerNewMaskLayer,
																						   this.menuItemLayerNewMarkupLayer,
																						   this.menuItemSepartor10,
																						   this.menuItemLayerInsertFrame,
																						   this.menuItemLayerInsertWatermark,
																						   this.menuItemSeparator11,
																						   this.menuItemLayerImport,
																						   this.menuItemLayerExport});
			this.menuItemLayer.Text = "&Layer";
			// 
			// menuItemLayerNewVectorLayer
			// 
			this.menuItemLayerNewVectorLayer.Index = 0;
			this.menuItemLayerNewVectorLayer.OwnerDraw = true;
			this.menuItemLayerNewVectorLayer.Text = "&New Markup Layer";
			this.menuItemLayerNewVectorLayer.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemLayerNewFrameLayer
			// 
			this.menuItemLayerNewFrameLayer.Index = 1;
			this.menuItemLayerNewFrameLayer.Text = "New Frame Layer";
			this.menuItemLayerNewFrameLayer.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemLayerNewFillLayer
			// 
			this.menuItemLayerNewFillLayer.Index = 2;
			this.menuItemLayerNewFillLayer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									   this.menuItemLayerNewFillLayerSolid,
																									   this.menuItemLayerNewFillLayerPattern});
			this.menuItemLayerNewFillLayer.Text = "New Fill Layer";
			// 
			// menuItemLayerNewFillLayerSolid
			// 
			this.menuItemLayerNewFillLayerSolid.Index = 0;
			this.menuItemLayerNewFillLayerSolid.Text = "Solid Color";
			this.menuItemLayerNewFillLayerSolid.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemLayerNewFillLayerPattern
			// 
			this.menuItemLayerNewFillLayerPattern.Index = 1;
			this.menuItemLayerNewFillLayerPattern.Text = "Pattern";
			this.menuItemLayerNewFillLayerPattern.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemLayerNewMaskLayer
			// 
			this.menuItemLayerNewMaskLayer.Index = 3;
			this.menuItemLayerNewMaskLayer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									   this.menuItemLayerNewMaskLayerFit,
																									   this.menuItemLayerNewMaskLayerActual});
			this.menuItemLayerNewMaskLayer.Text = "New Mask Layer";
			// 
			// menuItemLayerNewMaskLayerFit
			// 
			this.menuItemLayerNewMaskLayerFit.Index = 0;
			this.menuItemLayerNewMaskLayerFit.Text = "Fit To Page";
			this.menuItemLayerNewMaskLayerFit.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemLayerNewMaskLayerActual
			// 
			this.menuItemLayerNewMaskLayerActual.Index = 1;
			this.menuItemLayerNewMaskLayerActual.Text = "Actual Size";
			this.menuItemLayerNewMaskLayerActual.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemLayerNewMarkupLayer
			// 
			this.menuItemLayerNewMarkupLayer.Index = 4;
			this.menuItemLayerNewMarkupLayer.Text = "New Markup Layer";
			this.menuItemLayerNewMarkupLayer.Visible = false;
			this.menuItemLayerNewMarkupLayer.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSepartor10
			// 
			this.menuItemSepartor10.Index = 5;
			this.menuItemSepartor10.Text = "-";
			this.menuItemSepartor10.Visible = false;
			// 
			// menuItemLayerInsertFrame
			// 
			this.menuItemLayerInsertFrame.Index = 6;
			this.menuItemLayerInsertFrame.OwnerDraw = true;
			this.menuItemLayerInsertFrame.Text = "Insert Frame";
			this.menuItemLayerInsertFrame.Visible = false;
			this.menuItemLayerInsertFrame.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemLayerInsertWatermark
			// 
			this.menuItemLayerInsertWatermark.Index = 7;
			this.menuItemLayerInsertWatermark.Text = "Insert Watermark";
			this.menuItemLayerInsertWatermark.Visible = false;
			// 
			// menuItemSeparator11
			// 
			this.menuItemSeparator11.Index = 8;
			this.menuItemSeparator11.Text = "-";
			// 
			// menuItemLayerImport
			// 
			this.menuItemLayerImport.Index = 9;
			this.menuItemLayerImport.OwnerDraw = true;
			this.menuItemLayerImport.Text = "Import Layer";
			this.menuItemLayerImport.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemLayerExport
			// 
			this.menuItemLayerExport.Index = 10;
			this.menuItemLayerExport.OwnerDraw = true;
			this.menuItemLayerExport.Text = "Export Layer";
			this.menuItemLayerExport.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemImage
			// 
			this.menuItemImage.Index = 4;
			this.menuItemImage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemImageFlip,
																						  this.menuItemImageRotate,
																						  this.menuItemImageCrop,
																						  this.menuItemSeparator13,
																						  this.menuItemImageMonochrome,
																						  this.menuItemImageGrayScale,
																						  this.menuItemImageInvert,
																						  this.menuItem2,
																						  this.menuItemImageColorBalance,
																						  this.menuItemImageLevels,
																						  this.menuItemImageColorCurve,
																						  this.menuItemColorLUT,
																						  this.menuItemImageHSL,
																						  this.menuItemImageTint});
			this.menuItemImage.Text = "&Image";
			// 
			// menuItemImageFlip
			// 
			this.menuItemImageFlip.Index = 0;
			this.menuItemImageFlip.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.menuItemImageFlipVertical,
																							  this.menuItemImageFlipHorizontal,
																							  this.menuItemImageFlipBoth});
			this.menuItemImageFlip.OwnerDraw = true;
			this.menuItemImageFlip.Text = "&Flip";
			// 
			// menuItemImageFlipVertical
			// 
			this.menuItemImageFlipVertical.Index = 0;
			this.menuItemImageFlipVertical.OwnerDraw = true;
			this.menuItemImageFlipVertical.Text = "Vertical";
			this.menuItemImageFlipVertical.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemImageFlipHorizontal
			// 
			this.menuItemImageFlipHorizontal.Index = 1;
			this.menuItemImageFlipHorizontal.OwnerDraw = true;
			this.menuItemImageFlipHorizontal.Text = "Horizontal";
			this.menuItemImageFlipHorizontal.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemImageFlipBoth
			// 
			this.menuItemImageFlipBoth.Index = 2;
			this.menuItemImageFlipBoth.OwnerDraw = true;
			this.menuItemImageFlipBoth.Text = "Both";
			this.menuItemImageFlipBoth.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemImageRotate
			// 
			this.menuItemImageRotate.Index = 1;
			this.menuItemImageRotate.OwnerDraw = true;
			this.menuItemImageRotate.Text = "Rotate";
			// 
			// menuItemImageCrop
			// 
			this.menuItemImageCrop.Index = 2;
			this.menuItemImageCrop.Text = "Crop";
			this.menuItemImageCrop.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator13
			// 
			this.menuItemSeparator13.Index = 3;
			this.menuItemSeparator13.Text = "-";
			// 
			// menuItemImageMonochrome
			// 
			this.menuItemImageMonochrome.Index = 4;
			this.menuItemImageMonochrome.OwnerDraw = true;
			this.menuItemImageMonochrome.Text = "Monochrome";
			this.menuItemImageMonochrome.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemImageGrayScale
			// 
			this.menuItemImageGrayScale.Index = 5;
			this.menuItemImageGrayScale.OwnerDraw = true;
			this.menuItemImageGrayScale.Text = "Gray Scale";
			this.menuItemImageGrayScale.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemImageInvert
			// 
			this.menuItemImageInvert.Index = 6;
			this.menuItemImageInvert.OwnerDraw = true;
			this.menuItemImageInvert.Text = "Invert";
			this.menuItemImageInvert.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 7;
			this.menuItem2.Text = "-";
			// 
			// menuItemImageColorBalance
			// 
			this.menuItemImageColorBalance.Index = 8;
			this.menuItemImageColorBalance.Text = "Color Balance";
			this.menuItemImageColorBalance.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemImageLevels
			// 
			this.menuItemImageLevels.Index = 9;
			this.menuItemImageLevels.Text = "Levels";
			this.menuItemImageLevels.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemImageColorCurve
			// 
			this.menuItemImageColorCurve.Index = 10;
			this.menuItemImageColorCurve.Text = "Color Curve";
			this.menuItemImageColorCurve.Visible = false;
			this.menuItemImageColorCurve.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemColorLUT
			// 
			this.menuItemColorLUT.Index = 11;
			this.menuItemColorLUT.Text = "Color LUT";
			this.menuItemColorLUT.Visible = false;
			this.menuItemColorLUT.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemImageHSL
			// 
			this.menuItemImageHSL.Index = 12;
			this.menuItemImageHSL.Text = "Hue Saturation Lightness";
			this.menuItemImageHSL.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemImageTint
			// 
			this.menuItemImageTint.Index = 13;
			this.menuItemImageTint.Text = "Tint";
			this.menuItemImageTint.Visible = false;
			this.menuItemImageTint.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffect
			// 
			this.menuItemEffect.Index = 5;
			this.menuItemEffect.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItemEffectBrightness,
																						   this.menuItemEffectRedEye,
																						   this.menuItemEffectBlur,
																						   this.menuItemEffectSharpen,
																						   this.menuItemEffectSmooth,
																						   this.menuItemEffectGamma,
																						   this.menuItemEffectColor,
																						   this.menuItemEffectMeanRemoval,
																						   this.menuItemSeparator14,
																						   this.menuItemEffectEmboss,
																						   this.menuItemEffectQuickEdge,
																						   this.menuItemEffectHorizontalEdge,
																						   this.menuItemEffectVerticalEdge,
																						   this.menuItemSeparator15,
																						   this.menuItemEffectKirshEdge,
																						   this.menuItemEffectSobelEdge,
																						   this.menuItemEffectHomogenityEdge,
																						   this.menuItemEffectPrewittEdge,
																						   this.menuItemEffectDifferenceEdge,
																						   this.menuItemEffectEdgeEnhance,
																						   this.menuItemEffectSphere,
																						   this.menuItemSeparator16,
																						   this.menuItemEffectRandomJitter,
																						   this.menuItemEffectSwirl,
																						   this.menuItemEffectTimeWarp,
																						   this.menuItemEffectMoire,
																						   this.menuItemEffectWater,
																						   this.menuItemEffectPixelate,
																						   this.menuItemEffectPixelateGrid});
			this.menuItemEffect.Text = "Effe&ct";
			// 
			// menuItemEffectBrightness
			// 
			this.menuItemEffectBrightness.Index = 0;
			this.menuItemEffectBrightness.OwnerDraw = true;
			this.menuItemEffectBrightness.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
			this.menuItemEffectBrightness.Text = "Brightness &Contrast";
			this.menuItemEffectBrightness.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectRedEye
			// 
			this.menuItemEffectRedEye.Index = 1;
			this.menuItemEffectRedEye.OwnerDraw = true;
			this.menuItemEffectRedEye.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftR;
			this.menuItemEffectRedEye.Text = "&RedEyeCorrection";
			this.menuItemEffectRedEye.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectBlur
			// 
			this.menuItemEffectBlur.Index = 2;
			this.menuItemEffectBlur.OwnerDraw = true;
			this.menuItemEffectBlur.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftB;
			this.menuItemEffectBlur.Text = "&Blur";
			this.menuItemEffectBlur.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectSharpen
			// 
			this.menuItemEffectSharpen.Index = 3;
			this.menuItemEffectSharpen.OwnerDraw = true;
			this.menuItemEffectSharpen.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftH;
			this.menuItemEffectSharpen.Text = "S&harpen";
			this.menuItemEffectSharpen.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectSmooth
			// 
			this.menuItemEffectSmooth.Index = 4;
			this.menuItemEffectSmooth.OwnerDraw = true;
			this.menuItemEffectSmooth.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftM;
			this.menuItemEffectSmooth.Text = "S&mooth";
			this.menuItemEffectSmooth.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectGamma
			// 
			this.menuItemEffectGamma.Index = 5;
			this.menuItemEffectGamma.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftG;
			this.menuItemEffectGamma.Text = "&Gamma";
			this.menuItemEffectGamma.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectColor
			// 
			this.menuItemEffectColor.Index = 6;
			this.menuItemEffectColor.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
			this.menuItemEffectColor.Text = "&Color";
			this.menuItemEffectColor.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectMeanRemoval
			// 
			this.menuItemEffectMeanRemoval.Index = 7;
			this.menuItemEffectMeanRemoval.OwnerDraw = true;
			this.menuItemEffectMeanRemoval.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftR;
			this.menuItemEffectMeanRemoval.Text = "Mean &Removal...";
			this.menuItemEffectMeanRemoval.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator14
			// 
			this.menuItemSeparator14.Index = 8;
			this.menuItemSeparator14.OwnerDraw = true;
			this.menuItemSeparator14.Text = "-";
			// 
			// menuItemEffectEmboss
			// 
			this.menuItemEffectEmboss.Index = 9;
			this.menuItemEffectEmboss.OwnerDraw = true;
			this.menuItemEffectEmboss.Text = "Emboss...";
			this.menuItemEffectEmboss.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectQuickEdge
			// 
			this.menuItemEffectQuickEdge.Index = 10;
			this.menuItemEffectQuickEdge.OwnerDraw = true;
			this.menuItemEffectQuickEdge.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftG;
			this.menuItemEffectQuickEdge.Text = "Quick Ed&ge Detection";
			this.menuItemEffectQuickEdge.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectHorizontalEdge
			// 
			this.menuItemEffectHorizontalEdge.Index = 11;
			this.menuItemEffectHorizontalEdge.Text = "Horizontal Edge Detection";
			this.menuItemEffectHorizontalEdge.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectVerticalEdge
			// 
			this.menuItemEffectVerticalEdge.Index = 12;
			this.menuItemEffectVerticalEdge.Text = "Vertical Edge Detection";
			this.menuItemEffectVerticalEdge.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator15
			// 
			this.menuItemSeparator15.Index = 13;
			this.menuItemSeparator15.OwnerDraw = true;
			this.menuItemSeparator15.Text = "-";
			// 
			// menuItemEffectKirshEdge
			// 
			this.menuItemEffectKirshEdge.Index = 14;
			this.menuItemEffectKirshEdge.Text = "Kirsh Edge Detection";
			this.menuItemEffectKirshEdge.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectSobelEdge
			// 
			this.menuItemEffectSobelEdge.Index = 15;
			this.menuItemEffectSobelEdge.Text = "Sobel Edge Detection";
			this.menuItemEffectSobelEdge.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectHomogenityEdge
			// 
			this.menuItemEffectHomogenityEdge.Index = 16;
			this.menuItemEffectHomogenityEdge.Text = "Homogenity Edge Detection";
			this.menuItemEffectHomogenityEdge.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectPrewittEdge
			// 
			this.menuItemEffectPrewittEdge.Index = 17;
			this.menuItemEffectPrewittEdge.Text = "Prewitt Edge Detection";
			this.menuItemEffectPrewittEdge.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectDifferenceEdge
			// 
			this.menuItemEffectDifferenceEdge.Index = 18;
			this.menuItemEffectDifferenceEdge.Text = "Difference Edge Detection";
			this.menuItemEffectDifferenceEdge.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectEdgeEnhance
			// 
			this.menuItemEffectEdgeEnhance.Index = 19;
			this.menuItemEffectEdgeEnhance.Text = "Edge Enhance";
			this.menuItemEffectEdgeEnhance.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectSphere
			// 
			this.menuItemEffectSphere.Index = 20;
			this.menuItemEffectSphere.OwnerDraw = true;
			this.menuItemEffectSphere.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftP;
			this.menuItemEffectSphere.Text = "S&phere";
			this.menuItemEffectSphere.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator16
			// 
			this.menuItemSeparator16.Index = 21;
			this.menuItemSeparator16.Text = "-";
			// 
			// menuItemEffectRandomJitter
			// 
			this.menuItemEffectRandomJitter.Index = 22;
			this.menuItemEffectRandomJitter.OwnerDraw = true;
			this.menuItemEffectRandomJitter.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftJ;
			this.menuItemEffectRandomJitter.Text = "Random &Jitter";
			this.menuItemEffectRandomJitter.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectSwirl
			// 
			this.menuItemEffectSwirl.Index = 23;
			this.menuItemEffectSwirl.OwnerDraw = true;
			this.menuItemEffectSwirl.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftI;
			this.menuItemEffectSwirl.Text = "Sw&irl";
			this.menuItemEffectSwirl.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectTimeWarp
			// 
			this.menuItemEffectTimeWarp.Index = 24;
			this.menuItemEffectTimeWarp.OwnerDraw = true;
			this.menuItemEffectTimeWarp.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftT;
			this.menuItemEffectTimeWarp.Text = "&Time Warp";
			this.menuItemEffectTimeWarp.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectMoire
			// 
			this.menuItemEffectMoire.Index = 25;
			this.menuItemEffectMoire.OwnerDraw = true;
			this.menuItemEffectMoire.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftO;
			this.menuItemEffectMoire.Text = "M&oire";
			this.menuItemEffectMoire.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectWater
			// 
			this.menuItemEffectWater.Index = 26;
			this.menuItemEffectWater.OwnerDraw = true;
			this.menuItemEffectWater.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftW;
			this.menuItemEffectWater.Text = "&Water";
			this.menuItemEffectWater.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectPixelate
			// 
			this.menuItemEffectPixelate.Index = 27;
			this.menuItemEffectPixelate.OwnerDraw = true;
			this.menuItemEffectPixelate.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftP;
			this.menuItemEffectPixelate.Text = "&Pixelate";
			this.menuItemEffectPixelate.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemEffectPixelateGrid
			// 
			this.menuItemEffectPixelateGrid.Index = 28;
			this.menuItemEffectPixelateGrid.Text = "Pixelate Grid";
			this.menuItemEffectPixelateGrid.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemTool
			// 
			this.menuItemTool.Index = 6;
			this.menuItemTool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemToolSelect,
																						  this.menuItemToolSelectAll,
																						  this.menuItemToolDeselectAll,
																						  this.menuItemToolResizeRotate,
																						  this.menuItemSeparator17,
																						  this.menuItemToolLine,
																						  this.menuItemToolSketch,
																						  this.menuItemToolPolyline,
																						  this.menuItemToolArc,
																						  this.menuItemSeparator18,
																						  this.menuItemToolBox,
																						  this.menuItemToolCircle,
																						  this.menuItemToolEllipse,
																						  this.menuItemToolPolygon,
																						  this.menuItemSeparator19,
																						  this.menuItemToolText,
																						  this.menuItemToolSpellChecker});
			this.menuItemTool.Text = "&Tool";
			// 
			// menuItemToolSelect
			// 
			this.menuItemToolSelect.Index = 0;
			this.menuItemToolSelect.OwnerDraw = true;
			this.menuItemToolSelect.Text = "Select";
			this.menuItemToolSelect.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemToolSelectAll
			// 
			this.menuItemToolSelectAll.Index = 1;
			this.menuItemToolSelectAll.OwnerDraw = true;
			this.menuItemToolSelectAll.Text = "Select All";
			this.menuItemToolSelectAll.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemToolDeselectAll
			// 
			this.menuItemToolDeselectAll.Index = 2;
			this.menuItemToolDeselectAll.OwnerDraw = true;
			this.menuItemToolDeselectAll.Text = "Deselect All";
			this.menuItemToolDeselectAll.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemToolResizeRotate
			// 
			this.menuItemToolResizeRotate.Index = 3;
			this.menuItemToolResizeRotate.Text = "Resize/Rotate";
			this.menuItemToolResizeRotate.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator17
			// 
			this.menuItemSeparator17.Index = 4;
			this.menuItemSeparator17.OwnerDraw = true;
			this.menuItemSeparator17.Text = "-";
			// 
			// menuItemToolLine
			// 
			this.menuItemToolLine.Index = 5;
			this.menuItemToolLine.OwnerDraw = true;
			this.menuItemToolLine.Text = "Line";
			this.menuItemToolLine.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemToolSketch
			// 
			this.menuItemToolSketch.Index = 6;
			this.menuItemToolSketch.OwnerDraw = true;
			this.menuItemToolSketch.Text = "Sketch";
			this.menuItemToolSketch.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemToolPolyline
			// 
			this.menuItemToolPolyline.Index = 7;
			this.menuItemToolPolyline.OwnerDraw = true;
			this.menuItemToolPolyline.Text = "Polyline";
			this.menuItemToolPolyline.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemToolArc
			// 
			this.menuItemToolArc.Index = 8;
			this.menuItemToolArc.OwnerDraw = true;
			this.menuItemToolArc.Text = "Arc";
			this.menuItemToolArc.Visible = false;
			this.menuItemToolArc.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator18
			// 
			this.menuItemSeparator18.Index = 9;
			this.menuItemSeparator18.OwnerDraw = true;
			this.menuItemSeparator18.Text = "-";
			// 
			// menuItemToolBox
			// 
			this.menuItemToolBox.Index = 10;
			this.menuItemToolBox.OwnerDraw = true;
			this.menuItemToolBox.Text = "Box";
			this.menuItemToolBox.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemToolCircle
			// 
			this.menuItemToolCircle.Index = 11;
			this.menuItemToolCircle.OwnerDraw = true;
			this.menuItemToolCircle.Text = "Circle";
			this.menuItemToolCircle.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemToolEllipse
			// 
			this.menuItemToolEllipse.Index = 12;
			this.menuItemToolEllipse.OwnerDraw = true;
			this.menuItemToolEllipse.Text = "Ellipse";
			this.menuItemToolEllipse.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemToolPolygon
			// 
			this.menuItemToolPolygon.Index = 13;
			this.menuItemToolPolygon.OwnerDraw = true;
			this.menuItemToolPolygon.Text = "Polygon";
			this.menuItemToolPolygon.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator19
			// 
			this.menuItemSeparator19.Index = 14;
			this.menuItemSeparator19.OwnerDraw = true;
			this.menuItemSeparator19.Text = "-";
			// 
			// menuItemToolText
			// 
			this.menuItemToolText.Index = 15;
			this.menuItemToolText.OwnerDraw = true;
			this.menuItemToolText.Text = "Text";
			this.menuItemToolText.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemToolSpellChecker
			// 
			this.menuItemToolSpellChecker.Index = 16;
			this.menuItemToolSpellChecker.OwnerDraw = true;
			this.menuItemToolSpellChecker.Shortcut = System.Windows.Forms.Shortcut.F7;
			this.menuItemToolSpellChecker.Text = "Spell Checker";
			this.menuItemToolSpellChecker.Visible = false;
			this.menuItemToolSpellChecker.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWizards
			// 
			this.menuItemWizards.Index = 7;
			this.menuItemWizards.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemWizardsAlbumWizard,
																							 this.menuItemWizardsPhotoWizard,
																							 this.menuItemWizardsSep1,
																							 this.menuItemWizardsScanWizard,
																							 this.menuItemWizardsPrintWizard,
																							 this.menuItemWizardsMediaCaptureWizard,
																							 this.menuItemWizardsSep2,
																							 this.menuItemWizardsGreetingCardWizard,
																							 this.menuItemWizardsPhotoOrganizerWizard});
			this.menuItemWizards.Text = "Wi&zards";
			this.menuItemWizards.Visible = false;
			// 
			// menuItemWizardsAlbumWizard
			// 
			this.menuItemWizardsAlbumWizard.Index = 0;
			this.menuItemWizardsAlbumWizard.Text = "Album Wizard";
			this.menuItemWizardsAlbumWizard.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWizardsPhotoWizard
			// 
			this.menuItemWizardsPhotoWizard.Index = 1;
			this.menuItemWizardsPhotoWizard.Text = "Photo Wizard";
			this.menuItemWizardsPhotoWizard.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWizardsSep1
			// 
			this.menuItemWizardsSep1.Index = 2;
			this.menuItemWizardsSep1.Text = "-";
			// 
			// menuItemWizardsScanWizard
			// 
			this.menuItemWizardsScanWizard.Index = 3;
			this.menuItemWizardsScanWizard.Text = "Scan Wizard";
			this.menuItemWizardsScanWizard.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWizardsPrintWizard
			// 
			this.menuItemWizardsPrintWizard.Index = 4;
			this.menuItemWizardsPrintWizard.Text = "Print Wizard";
			this.menuItemWizardsPrintWizard.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWizardsMediaCaptureWizard
			// 
			this.menuItemWizardsMediaCaptureWizard.Index = 5;
			this.menuItemWizardsMediaCaptureWizard.Text = "Media Capture Wizard";
			this.menuItemWizardsMediaCaptureWizard.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWizardsSep2
			// 
			this.menuItemWizardsSep2.Index = 6;
			this.menuItemWizardsSep2.Text = "-";
			// 
			// menuItemWizardsGreetingCardWizard
			// 
			this.menuItemWizardsGreetingCardWizard.Index = 7;
			this.menuItemWizardsGreetingCardWizard.Text = "Greeting Card Wizard";
			this.menuItemWizardsGreetingCardWizard.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWizardsPhotoOrganizerWizard
			// 
			this.menuItemWizardsPhotoOrganizerWizard.Index = 8;
			this.menuItemWizardsPhotoOrganizerWizard.Text = "Photo Organizer Wizard";
			this.menuItemWizardsPhotoOrganizerWizard.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemMedia
			// 
			this.menuItemMedia.Index = 8;
			this.menuItemMedia.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItemMediaDVDPlayer,
																						   this.menuItemMediaMediaPlayer,
																						   this.menuItemSeparator20,
																						   this.menuItemMediaMediaCapture,
																						   this.menuItemMediaAVI});
			this.menuItemMedia.Text = "&Media";
			this.menuItemMedia.Visible = false;
			// 
			// menuItemMediaDVDPlayer
			// 
			this.menuItemMediaDVDPlayer.Index = 0;
			this.menuItemMediaDVDPlayer.Text = "DVD Player";
			this.menuItemMediaDVDPlayer.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemMediaMediaPlayer
			// 
			this.menuItemMediaMediaPlayer.Index = 1;
			this.menuItemMediaMediaPlayer.Text = "Media Player";
			this.menuItemMediaMediaPlayer.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator20
			// 
			this.menuItemSeparator20.Index = 2;
			this.menuItemSeparator20.Text = "-";
			// 
			// menuItemMediaMediaCapture
			// 
			this.menuItemMediaMediaCapture.Index = 3;
			this.menuItemMediaMediaCapture.Text = "Media Capture";
			this.menuItemMediaMediaCapture.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemMediaAVI
			// 
			this.menuItemMediaAVI.Index = 4;
			this.menuItemMediaAVI.Text = "AVI";
			this.menuItemMediaAVI.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWindow
			// 
			this.menuItemWindow.Index = 10;
			this.menuItemWindow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemWindowNewWindow,
																							this.menuItemWindowCascade,
																							this.menuItemWindowTileVertical,
																							this.menuItemWindowTileHorizontal,
																							this.menuItemWindowArrangeIcons,
																							this.menuItemSeparator25,
																							this.menuItemWindowClose,
																							this.menuItemWindowCloseAll,
																							this.menuItemSeparator26,
																							this.menuItemWindowOpenedWindows});
			this.menuItemWindow.Text = "&Window";
			// 
			// menuItemWindowNewWindow
			// 
			this.menuItemWindowNewWindow.Index = 0;
			this.menuItemWindowNewWindow.OwnerDraw = true;
			this.menuItemWindowNewWindow.Text = "New Window";
			this.menuItemWindowNewWindow.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWindowCascade
			// 
			this.menuItemWindowCascade.Index = 1;
			this.menuItemWindowCascade.OwnerDraw = true;
			this.menuItemWindowCascade.Text = "Cascade";
			this.menuItemWindowCascade.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWindowTileVertical
			// 
			this.menuItemWindowTileVertical.Index = 2;
			this.menuItemWindowTileVertical.OwnerDraw = true;
			this.menuItemWindowTileVertical.Text = "Tile Vertical";
			this.menuItemWindowTileVertical.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWindowTileHorizontal
			// 
			this.menuItemWindowTileHorizontal.Index = 3;
			this.menuItemWindowTileHorizontal.OwnerDraw = true;
			this.menuItemWindowTileHorizontal.Text = "Tile Horizontal";
			this.menuItemWindowTileHorizontal.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWindowArrangeIcons
			// 
			this.menuItemWindowArrangeIcons.Index = 4;
			this.menuItemWindowArrangeIcons.OwnerDraw = true;
			this.menuItemWindowArrangeIcons.Text = "Arrange Icons";
			this.menuItemWindowArrangeIcons.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator25
			// 
			this.menuItemSeparator25.Index = 5;
			this.menuItemSeparator25.OwnerDraw = true;
			this.menuItemSeparator25.Text = "-";
			// 
			// menuItemWindowClose
			// 
			this.menuItemWindowClose.Index = 6;
			this.menuItemWindowClose.OwnerDraw = true;
			this.menuItemWindowClose.Text = "&Close";
			this.menuItemWindowClose.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemWindowCloseAll
			// 
			this.menuItemWindowCloseAll.Index = 7;
			this.menuItemWindowCloseAll.OwnerDraw = true;
			this.menuItemWindowCloseAll.Text = "Close &All Windows";
			this.menuItemWindowCloseAll.Click += new System.EventHandler(this.MenuItemHandler);
			// 
			// menuItemSeparator26
			// 
			this.menuItemSeparator26.Index = 8;
			this.menuItemSeparator26.OwnerDraw = true;
			this.menuItemSeparator26.Text = "-";
			// 
			// menuItemWindowOpenedWindows
			// 
			this.menuItemWindowOpenedWindows.Index = 9;
			this.menuItemWindowOpenedWindows.MdiList = true;
			this.menuItemWindowOpenedWindows.OwnerDraw = true;
			this.menuItemWindowOpenedWindows.Text = "Windows";
			// 
			// menuItemToolContextMenu
			// 
			this.menuItemToolContextMenu.Index = 12;
			this.menuItemToolContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this.menuItemToolbarSelect,
																									 this.menuItemToolbarSep1,
																									 this.menuItemToolbarLine,
																									 this.menuItemToolbarPolyline,
																									 this.menuItemToolbarSketch,
																									 this.menuItemToolbarSep2,
																									 this.menuItemToolbarRectangle,
																									 this.menuItemToolbarPolygon,
																									 this.menuItemToolbarCircle,
																									 this.menuItemToolbarEllipse,
																									 this.menuItemToolbarSep3,
																									 this.menuItemToolbarText,
																									 this.menuItemToolbarFirstPage,
																									 this.menuItemToolbarPreviousPage,
																									 this.menuItemToolbarNextPage,
																									 this.menuItemToolbarLastPage,
																									 this.menuItemToolbarZoomIn,
																									 this.menuItemToolbarZoomOut,
																									 this.menuItemToolbarToFit,
																									 this.menuItemToolbarActualSize,
																									 this.menuItemToolbarSep4,
																									 this.menuItemToolbarSep5,
																									 this.menuItemToolbarSep6,
																									 this.menuItemToolbarPageSetup,
																									 this.menuItemToolbarPrintPreview,
																									 this.menuItemToolbarSep7,
																									 this.menuItemToolbarPrint,
																									 this.menuItemToolbarSave,
																									 this.menuItemToolbarSep8,
																									 this.menuItemToolbarSaveAs});
			this.menuItemToolContextMenu.Text = "ToolContextMenu";
			this.menuItemToolContextMenu.Visible = false;
			// 
			// menuItemToolbarSelect
			// 
			this.menuItemToolbarSelect.Index = 0;
			this.menuItemToolbarSelect.Text = "Select";
			this.menuItemToolbarSelect.Click += new System.EventHandler(this.menuItemSelectTool_Click);
			// 
			// menuItemToolbarSep1
			// 
			this.menuItemToolbarSep1.Index = 1;
			this.menuItemToolbarSep1.Text = "-";
			// 
			// menuItemToolbarLine
			// 
			this.menuItemToolbarLine.Index = 2;
			this.menuItemToolbarLine.Text = "Line";
			this.menuItemToolbarLine.Click += new System.EventHandler(this.menuItemLineTool_Click);
			// 
			// menuItemToolbarPolyline
			// 
			this.menuItemToolbarPolyline.Index = 3;
			this.menuItemToolbarPolyline.Text = "Polyline";
			this.menuItemToolbarPolyline.Click += new System.EventHandler(this.menuItemPolylineTool_Click);
			// 
			// menuItemToolbarSketch
			// 
			this.menuItemToolbarSketch.Index = 4;
			this.menuItemToolbarSketch.Text = "Sketch";
			this.menuItemToolbarSketch.Click += new System.EventHandler(this.menuItemSketchTool_Click);
			// 
			// menuItemToolbarSep2
			// 
			this.menuItemToolbarSep2.Index = 5;
			this.menuItemToolbarSep2.Text = "-";
			// 
			// menuItemToolbarRectangle
			// 
			this.menuItemToolbarRectangle.Index = 6;
			this.menuItemToolbarRectangle.Text = "Rectangle";
			this.menuItemToolbarRectangle.Click += new System.EventHandler(this.menuItemRectangleTool_Click);
			// 
			// menuItemToolbarPolygon
			// 
			this.menuItemToolbarPolygon.Index = 7;
			this.menuItemToolbarPolygon.Text = "Polygon";
			this.menuItemToolbarPolygon.Click += new System.EventHandler(this.menuItemPolygonTool_Click);
			// 
			// menuItemToolbarCircle
			// 
			this.menuItemToolbarCircle.Index = 8;
			this.menuItemToolbarCircle.Text = "Circle";
			this.menuItemToolbarCircle.Click += new System.EventHandler(this.menuItemCircleTool_Click);
			// 
			// menuItemToolbarEllipse
			// 
			this.menuItemToolbarEllipse.Index = 9;
			this.menuItemToolbarEllipse.Text = "Ellipse";
			this.menuItemToolbarEllipse.Click += new System.EventHandler(this.menuItemEllipseTool_Click);
			// 
			// menuItemToolbarSep3
			// 
			this.menuItemToolbarSep3.Index = 10;
			this.menuItemToolbarSep3.Text = "-";
			// 
			// menuItemToolbarText
			// 
			this.menuItemToolbarText.Index = 11;
			this.menuItemToolbarText.Text = "Text";
			this.menuItemToolbarText.Click += new System.EventHandler(this.menuItemTextTool_Click);
			// 
			// menuItemToolbarFirstPage
			// 
			this.menuItemToolbarFirstPage.Index = 12;
			this.menuItemToolbarFirstPage.Text = "First Page";
			this.menuItemToolbarFirstPage.Click += new System.EventHandler(this.menuItemToolFirstPage_Click);
			// 
			// menuItemToolbarPreviousPage
			// 
			this.menuItemToolbarPreviousPage.Index = 13;
			this.menuItemToolbarPreviousPage.Text = "Previous Page";
			this.menuItemToolbarPreviousPage.Click += new System.EventHandler(this.menuItemToolPreviousPage_Click);
			// 
			// menuItemToolbarNextPage
			// 
			this.menuItemToolbarNextPage.Index = 14;
			this.menuItemToolbarNextPage.Text = "Next Page";
			this.menuItemToolbarNextPage.Click += new System.EventHandler(this.menuItemToolNextPage_Click);
			// 
			// menuItemToolbarLastPage
			// 
			this.menuItemToolbarLastPage.Index = 15;
			this.menuItemToolbarLastPage.Text = "Last Page";
			this.menuItemToolbarLastPage.Click += new System.EventHandler(this.menuItemToolLastPage_Click);
			// 
			// menuItemToolbarZoomIn
			// 
			this.menuItemToolbarZoomIn.Index = 16;
			this.menuItemToolbarZoomIn.Text = "Zoom In";
			this.menuItemToolbarZoomIn.Click += new System.EventHandler(this.menuItemToolZoomIn_Click);
			// 
			// menuItemToolbarZoomOut
			// 
			this.menuItemToolbarZoomOut.Index = 17;
			this.menuItemToolbarZoomOut.Text = "Zoom Out";
			this.menuItemToolbarZoomOut.Click += new System.EventHandler(this.menuItemToolZoomOut_Click);
			// 
			// menuItemToolbarToFit
			// 
			this.menuItemToolbarToFit.Index = 18;
			this.menuItemToolbarToFit.Text = "Zoom To Fit";
			this.menuItemToolbarToFit.Click += new System.EventHandler(this.menuItemToolZoomToFit_Click);
			// 
			// menuItemToolbarActualSize
			// 
			this.menuItemToolbarActualSize.Index = 19;
			this.menuItemToolbarActualSize.Text = "Actual Size";
			this.menuItemToolbarActualSize.Click += new System.EventHandler(this.menuItemToolZoomToActualSize_Click);
			// 
			// menuItemToolbarSep4
			// 
			this.menuItemToolbarSep4.Index = 20;
			this.menuItemToolbarSep4.Text = "-";
			// 
			// menuItemToolbarSep5
			// 
			this.menuItemToolbarSep5.Index = 21;
			this.menuItemToolbarSep5.Text = "-";
			// 
			// menuItemToolbarSep6
			// 
			this.menuItemToolbarSep6.Index = 22;
			this.menuItemToolbarSep6.Text = "-";
			// 
			// menuItemToolbarPageSetup
			// 
			this.menuItemToolbarPageSetup.Index = 23;
			this.menuItemToolbarPageSetup.Text = "Print Setup";
			this.menuItemToolbarPageSetup.Click += new System.EventHandler(this.menuItemToolbarPageSetup_Click);
			// 
			// menuItemToolbarPrintPreview
			// 
			this.menuItemToolbarPrintPreview.Index = 24;
			this.menuItemToolbarPrintPreview.Text = "Print Preview";
			this.menuItemToolbarPrintPreview.Click += new System.EventHandler(this.menuItemToolbarPrintPreview_Click);
			// 
			// menuItemToolbarSep7
			// 
			this.menuItemToolbarSep7.Index = 25;
			this.menuItemToolbarSep7.Text = "-";
			// 
			// menuItemToolbarPrint
			// 
			this.menuItemToolbarPrint.Index = 26;
			this.menuItemToolbarPrint.Text = "Print";
			this.menuItemToolbarPrint.Click += new System.EventHandler(this.menuItemToolbarPrint_Click);
			// 
			// menuItemToolbarSave
			// 
			this.menuItemToolbarSave.Index = 27;
			this.menuItemToolbarSave.Text = "Save";
			this.menuItemToolbarSave.Click += new System.EventHandler(this.menuItemToolbarSave_Click);
			// 
			// menuItemToolbarSep8
			// 
			this.menuItemToolbarSep8.Index = 28;
			this.menuItemToolbarSep8.Text = "-";
			// 
			// menuItemToolbarSaveAs
			// 
			this.menuItemToolbarSaveAs.Index = 29;
			this.menuItemToolbarSaveAs.Text = "Save As";
			this.menuItemToolbarSaveAs.Click += new System.EventHandler(this.menuItemToolbarSaveAs_Click);
			// 
			// mdiClient1
			// 
			this.mdiClient1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mdiClient1.Location = new System.Drawing.Point(93, 56);
			this.mdiClient1.Name = "mdiClient1";
			this.mdiClient1.TabIndex = 0;
			// 
			// openFileDialogMain
			// 
			this.openFileDialogMain.DefaultExt = "Album";
			this.openFileDialogMain.Filter = "All Image Files|*.bmp;*.jpg|Bitmap Files(*.bmp)|*.bmp |All Files(*.*)|*.*";
			this.openFileDialogMain.Multiselect = true;
			this.openFileDialogMain.ShowHelp = true;
			this.openFileDialogMain.Title = "Open Image Files...";
			// 
			// imageListMenu
			// 
			this.imageListMenu.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListMenu.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMenu.ImageStream")));
			this.imageListMenu.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// menuItemListen
			// 
			this.menuItemListen.Index = 0;
			this.menuItemListen.OwnerDraw = true;
			this.menuItemListen.Text = "Stop Listen";
			this.menuItemListen.Click += new System.EventHandler(this.menuItemListen_Click);
			// 
			// menuItemSep1
			// 
			this.menuItemSep1.Index = 1;
			this.menuItemSep1.OwnerDraw = true;
			this.menuItemSep1.Text = "-";
			// 
			// menuItemAddFavorites
			// 
			this.menuItemAddFavorites.Index = 4;
			this.menuItemAddFavorites.OwnerDraw = true;
			this.menuItemAddFavorites.Text = "Add Favorites";
			this.menuItemAddFavorites.Click += new System.EventHandler(this.menuItemAddFavorites_Click);
			// 
			// menuItemChangeCharacter
			// 
			this.menuItemChangeCharacter.Index = 5;
			this.menuItemChangeCharacter.OwnerDraw = true;
			this.menuItemChangeCharacter.Text = "Change Character";
			this.menuItemChangeCharacter.Click += new System.EventHandler(this.menuItemChangeCharacter_Click);
			// 
			// menuItemChangeAccuracy
			// 
			this.menuItemChangeAccuracy.Index = 6;
			this.menuItemChangeAccuracy.OwnerDraw = true;
			this.menuItemChangeAccuracy.Text = "Change Accuracy Limit";
			this.menuItemChangeAccuracy.Click += new System.EventHandler(this.menuItemChangeAccuracy_Click);
			// 
			// menuItemSep3
			// 
			this.menuItemSep3.Index = 7;
			this.menuItemSep3.OwnerDraw = true;
			this.menuItemSep3.Text = "-";
			// 
			// menuItemChangeUserProfile
			// 
			this.menuItemChangeUserProfile.Index = 8;
			this.menuItemChangeUserProfile.OwnerDraw = true;
			this.menuItemChangeUserProfile.Text = "Change User Profile";
			this.menuItemChangeUserProfile.Click += new System.EventHandler(this.menuItemChangeUserProfile_Click);
			// 
			// menuItemMicTrainingWizard
			// 
			this.menuItemMicTrainingWizard.Index = 9;
			this.menuItemMicTrainingWizard.OwnerDraw = true;
			this.menuItemMicTrainingWizard.Text = "Mic Training Wizard...";
			this.menuItemMicTrainingWizard.Click += new System.EventHandler(this.menuItemMicTrainingWizard_Click);
			// 
			// menuItemUserTrainingWizard
			// 
			this.menuItemUserTrainingWizard.Index = 10;
			this.menuItemUserTrainingWizard.OwnerDraw = true;
			this.menuItemUserTrainingWizard.Text = "User Training Wizard...";
			this.menuItemUserTrainingWizard.Click += new System.EventHandler(this.menuItemUserTrainingWizard_Click);
			// 
			// menuItemProfileWizard
			// 
			this.menuItemProfileWizard.Index = 11;
			this.menuItemProfileWizard.OwnerDraw = true;
			this.menuItemProfileWizard.Text = "Profile Proporties Wizard...";
			this.menuItemProfileWizard.Click += new System.EventHandler(this.menuItemProfileWizard_Click);
			// 
			// menuItemSep4
			// 
			this.menuItemSep4.Index = 12;
			this.menuItemSep4.OwnerDraw = true;
			this.menuItemSep4.Text = "-";
			// 
			// menuItemSpeechExit
			// 
			this.menuItemSpeechExit.Index = 13;
			this.menuItemSpeechExit.OwnerDraw = true;
			this.menuItemSpeechExit.Text = "Exit";
			this.menuItemSpeechExit.Click += new System.EventHandler(this.menuItemSpeechExit_Click);
			// 
			// toolBarTools
			// 
			this.toolBarTools.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.pointerButton,
																							this.lineButton,
																							this.polylineButton,
																							this.arcButton,
																							this.sketchButton,
																							this.rectangleButton,
																							this.polygonButton,
																							this.circleButton,
																							this.ellipseButton,
																							this.textButton});
			this.toolBarTools.DropDownArrows = true;
			this.toolBarTools.ImageList = this.imageListLeft;
			this.toolBarTools.Location = new System.Drawing.Point(0, 28);
			this.toolBarTools.Name = "toolBarTools";
			this.toolBarTools.ShowToolTips = true;
			this.toolBarTools.Size = new System.Drawing.Size(736, 28);
			this.toolBarTools.TabIndex = 5;
			this.toolBarTools.Visible = false;
			this.toolBarTools.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarTools_ButtonClick);
			// 
			// pointerButton
			// 
			this.pointerButton.ImageIndex = 5;
			this.pointerButton.ToolTipText = "Select";
			// 
			// lineButton
			// 
			this.lineButton.ImageIndex = 0;
			this.lineButton.ToolTipText = "Draw a line";
			// 
			// polylineButton
			// 
			this.polylineButton.ImageIndex = 7;
			// 
			// arcButton
			// 
			this.arcButton.ImageIndex = 1;
			this.arcButton.ToolTipText = "Draw an arc";
			this.arcButton.Visible = false;
			// 
			// sketchButton
			// 
			this.sketchButton.ImageIndex = 9;
			// 
			// rectangleButton
			// 
			this.rectangleButton.ImageIndex = 2;
			this.rectangleButton.ToolTipText = "Draw a rectangle";
			// 
			// polygonButton
			// 
			this.polygonButton.ImageIndex = 4;
			this.polygonButton.ToolTipText = "Draw a polygon";
			// 
			// circleButton
			// 
			this.circleButton.ImageIndex = 8;
			// 
			// ellipseButton
			// 
			this.ellipseButton.ImageIndex = 3;
			this.ellipseButton.ToolTipText = "Draw an ellipse";
			// 
			// textButton
			// 
			this.textButton.ImageIndex = 6;
			// 
			// imageListLeft
			// 
			this.imageListLeft.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListLeft.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListLeft.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLeft.ImageStream")));
			this.imageListLeft.TransparentColor = System.Drawing.Color.White;
			// 
			// collapsiblePanelBarMain
			// 
			this.collapsiblePanelBarMain.BackColor = System.Drawing.SystemColors.Control;
			this.collapsiblePanelBarMain.Border = 8;
			this.collapsiblePanelBarMain.Controls.Add(this.collapsiblePanelSpeech);
			this.collapsiblePanelBarMain.Controls.Add(this.collapsiblePanelDrawingSettings);
			this.collapsiblePanelBarMain.Controls.Add(this.collapsiblePanelLayer);
			this.collapsiblePanelBarMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collapsiblePanelBarMain.Location = new System.Drawing.Point(3, 16);
			this.collapsiblePanelBarMain.Name = "collapsiblePanelBarMain";
			this.formSettings1.SetRestoreLocation(this.collapsiblePanelBarMain, true);
			this.collapsiblePanelBarMain.Size = new System.Drawing.Size(224, 630);
			this.collapsiblePanelBarMain.Spacing = 8;
			this.collapsiblePanelBarMain.TabIndex = 6;
			// 
			// collapsiblePanelSpeech
			// 
			this.collapsiblePanelSpeech.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.collapsiblePanelSpeech.BackColor = System.Drawing.Color.AliceBlue;
			this.collapsiblePanelSpeech.Controls.Add(this.tabControlSpeech);
			this.collapsiblePanelSpeech.EndColour = System.Drawing.Color.FromArgb(((System.Byte)(199)), ((System.Byte)(212)), ((System.Byte)(247)));
			this.collapsiblePanelSpeech.Image = null;
			this.collapsiblePanelSpeech.Location = new System.Drawing.Point(8, 504);
			this.collapsiblePanelSpeech.Name = "collapsiblePanelSpeech";
			this.collapsiblePanelSpeech.PanelState = BrileTor.ExtendedPanel.PanelState.Expanded;
			this.collapsiblePanelSpeech.Size = new System.Drawing.Size(208, 128);
			this.collapsiblePanelSpeech.StartColour = System.Drawing.Color.White;
			this.collapsiblePanelSpeech.TabIndex = 4;
			this.collapsiblePanelSpeech.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.collapsiblePanelSpeech.TitleFontColour = System.Drawing.Color.Navy;
			this.collapsiblePanelSpeech.TitleText = "Speech";
			this.collapsiblePanelSpeech.Visible = false;
			// 
			// tabControlSpeech
			// 
			this.tabControlSpeech.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControlSpeech.Controls.Add(this.tabPageAgent);
			this.tabControlSpeech.Controls.Add(this.tabPageConfig);
			this.tabControlSpeech.Location = new System.Drawing.Point(8, 24);
			this.tabControlSpeech.Name = "tabControlSpeech";
			this.tabControlSpeech.SelectedIndex = 0;
			this.tabControlSpeech.Size = new System.Drawing.Size(200, 96);
			this.tabControlSpeech.TabIndex = 1;
			// 
			// tabPageAgent
			// 
			this.tabPageAgent.Controls.Add(this.textBoxSpeechAccuracy);
			this.tabPageAgent.Controls.Add(this.textBoxSpeechText);
			this.tabPageAgent.Controls.Add(this.MicVolume);
			this.tabPageAgent.Controls.Add(this.pictureBoxSpeech);
			this.tabPageAgent.Controls.Add(this.axAgent1);
			this.tabPageAgent.Location = new System.Drawing.Point(4, 4);
			this.tabPageAgent.Name = "tabPageAgent";
			this.tabPageAgent.Size = new System.Drawing.Size(192, 70);
			this.tabPageAgent.TabIndex = 0;
			this.tabPageAgent.Text = "Agent";
			// 
			// textBoxSpeechAccuracy
			// 
			this.textBoxSpeechAccuracy.BackColor = System.Drawing.Color.Navy;
			this.textBoxSpeechAccuracy.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxSpeechAccuracy.Enabled = false;
			this.textBoxSpeechAccuracy.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.textBoxSpeechAccuracy.Location = new System.Drawing.Point(16, 48);
			this.textBoxSpeechAccuracy.Name = "textBoxSpeechAccuracy";
			this.textBoxSpeechAccuracy.Size = new System.Drawing.Size(168, 13);
			this.textBoxSpeechAccuracy.TabIndex = 10;
			this.textBoxSpeechAccuracy.Text = "Accuracy 0%";
			// 
			// textBoxSpeechText
			// 
			this.textBoxSpeechText.BackColor = System.Drawing.Color.Navy;
			this.textBoxSpeechText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxSpeechText.Enabled = false;
			this.textBoxSpeechText.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.textBoxSpeechText.Location = new System.Drawing.Point(16, 32);
			this.textBoxSpeechText.Name = "textBoxSpeechText";
			this.textBoxSpeechText.Size = new System.Drawing.Size(168, 13);
			this.textBoxSpeechText.TabIndex = 9;
			this.textBoxSpeechText.Text = "textBoxSpeechText";
			// 
			// MicVolume
			// 
			this.MicVolume.Location = new System.Drawing.Point(16, 8);
			this.MicVolume.Name = "MicVolume";
			this.MicVolume.Size = new System.Drawing.Size(168, 16);
			this.MicVolume.TabIndex = 7;
			// 
			// pictureBoxSpeech
			// 
			this.pictureBoxSpeech.BackColor = System.Drawing.Color.Navy;
			this.pictureBoxSpeech.Location = new System.Drawing.Point(8, 0);
			this.pictureBoxSpeech.Name = "pictureBoxSpeech";
			this.pictureBoxSpeech.Size = new System.Drawing.Size(184, 64);
			this.pictureBoxSpeech.TabIndex = 8;
			this.pictureBoxSpeech.TabStop = false;
			// 
			// axAgent1
			// 
			this.axAgent1.ContainingControl = this;
			this.axAgent1.Enabled = true;
			this.axAgent1.Location = new System.Drawing.Point(152, 16);
			this.axAgent1.Name = "axAgent1";
			this.axAgent1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAgent1.OcxState")));
			this.axAgent1.Size = new System.Drawing.Size(32, 32);
			this.axAgent1.TabIndex = 1;
			this.axAgent1.TabStop = false;
			this.axAgent1.Visible = false;
			this.axAgent1.ClickEvent += new AxAgentObjects._AgentEvents_ClickEventHandler(this.axAgent1_ClickEvent);
			// 
			// tabPageConfig
			// 
			this.tabPageConfig.Location = new System.Drawing.Point(4, 4);
			this.tabPageConfig.Name = "tabPageConfig";
			this.tabPageConfig.Size = new System.Drawing.Size(192, 70);
			this.tabPageConfig.TabIndex = 1;
			this.tabPageConfig.Text = "Config";
			// 
			// collapsiblePanelDrawingSettings
			// 
			this.collapsiblePanelDrawingSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.collapsiblePanelDrawingSettings.BackColor = System.Drawing.Color.AliceBlue;
			this.collapsiblePanelDrawingSettings.Controls.Add(this.tabControlDrawingSettings);
			this.collapsiblePanelDrawingSettings.EndColour = System.Drawing.Color.FromArgb(((System.Byte)(199)), ((System.Byte)(212)), ((System.Byte)(247)));
			this.collapsiblePanelDrawingSettings.Image = null;
			this.collapsiblePanelDrawingSettings.Location = new System.Drawing.Point(8, 192);
			this.collapsiblePanelDrawingSettings.Name = "collapsiblePanelDrawingSettings";
			this.collapsiblePanelDrawingSettings.PanelState = BrileTor.ExtendedPanel.PanelState.Expanded;
			this.collapsiblePanelDrawingSettings.Size = new System.Drawing.Size(208, 304);
			this.collapsiblePanelDrawingSettings.StartColour = System.Drawing.Color.White;
			this.collapsiblePanelDrawingSettings.TabIndex = 3;
			this.collapsiblePanelDrawingSettings.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.collapsiblePanelDrawingSettings.TitleFontColour = System.Drawing.Color.Navy;
			this.collapsiblePanelDrawingSettings.TitleText = "Drawing Settings";
			// 
			// tabControlDrawingSettings
			// 
			this.tabControlDrawingSettings.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControlDrawingSettings.Controls.Add(this.tabPageInfo);
			this.tabControlDrawingSettings.Controls.Add(this.tabPageStroke);
			this.tabControlDrawingSettings.Controls.Add(this.tabPageFill);
			this.tabControlDrawingSettings.Controls.Add(this.tabPageText);
			this.tabControlDrawingSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlDrawingSettings.ImageList = this.imageListIcons;
			this.tabControlDrawingSettings.Location = new System.Drawing.Point(0, 0);
			this.tabControlDrawingSettings.Name = "tabControlDrawingSettings";
			this.tabControlDrawingSettings.Padding = new System.Drawing.Point(3, 6);
			this.tabControlDrawingSettings.SelectedIndex = 0;
			this.tabControlDrawingSettings.Size = new System.Drawing.Size(208, 304);
			this.tabControlDrawingSettings.TabIndex = 1;
			this.tabControlDrawingSettings.SelectedIndexChanged += new System.EventHandler(this.tabControlDrawingSettings_SelectedIndexChanged);
			// 
			// tabPageInfo
			// 
			this.tabPageInfo.Controls.Add(this.groupBox3);
			this.tabPageInfo.Controls.Add(this.groupBox2);
			this.tabPageInfo.ImageIndex = 61;
			this.tabPageInfo.Location = new System.Drawing.Point(4, 4);
			this.tabPageInfo.Name = "tabPageInfo";
			this.tabPageInfo.Size = new System.Drawing.Size(200, 277);
			this.tabPageInfo.TabIndex = 3;
			this.tabPageInfo.Text = "Info";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.labelH);
			this.groupBox3.Controls.Add(this.labelW);
			this.groupBox3.Controls.Add(this.label28);
			this.groupBox3.Controls.Add(this.label29);
			this.groupBox3.Controls.Add(this.labelY);
			this.groupBox3.Controls.Add(this.labelX);
			this.groupBox3.Controls.Add(this.label22);
			this.groupBox3.Controls.Add(this.label25);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(8, 176);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(192, 80);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Position";
			// 
			// labelH
			// 
			this.labelH.Location = new System.Drawing.Point(136, 48);
			this.labelH.Name = "labelH";
			this.labelH.Size = new System.Drawing.Size(32, 23);
			this.labelH.TabIndex = 16;
			// 
			// labelW
			// 
			this.labelW.Location = new System.Drawing.Point(136, 24);
			this.labelW.Name = "labelW";
			this.labelW.Size = new System.Drawing.Size(32, 23);
			this.labelW.TabIndex = 15;
			// 
			// label28
			// 
			this.label28.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label28.Location = new System.Drawing.Point(112, 48);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(16, 23);
			this.label28.TabIndex = 14;
			this.label28.Text = "H:";
			// 
			// label29
			// 
			this.label29.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label29.Location = new System.Drawing.Point(112, 24);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(24, 23);
			this.label29.TabIndex = 13;
			this.label29.Text = "W:";
			// 
			// labelY
			// 
			this.labelY.Location = new System.Drawing.Point(40, 48);
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size(32, 23);
			this.labelY.TabIndex = 12;
			// 
			// labelX
			// 
			this.labelX.Location = new System.Drawing.Point(40, 24);
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size(32, 23);
			this.labelX.TabIndex = 11;
			// 
			// label22
			// 
			this.label22.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label22.Location = new System.Drawing.Point(16, 48);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(16, 23);
			this.label22.TabIndex = 10;
			this.label22.Text = "Y:";
			// 
			// label25
			// 
			this.label25.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label25.Location = new System.Drawing.Point(16, 24);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(16, 23);
			this.label25.TabIndex = 9;
			this.label25.Text = "X:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.labelHue);
			this.groupBox2.Controls.Add(this.labelBrightness);
			this.groupBox2.Controls.Add(this.labelBlue);
			this.groupBox2.Controls.Add(this.labelGreen);
			this.groupBox2.Controls.Add(this.labelSaturation);
			this.groupBox2.Controls.Add(this.labelRed);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(8, 32);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(192, 128);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Color";
			// 
			// labelHue
			// 
			this.labelHue.Location = new System.Drawing.Point(144, 24);
			this.labelHue.Name = "labelHue";
			this.labelHue.Size = new System.Drawing.Size(40, 23);
			this.labelHue.TabIndex = 11;
			// 
			// labelBrightness
			// 
			this.labelBrightness.Location = new System.Drawing.Point(144, 88);
			this.labelBrightness.Name = "labelBrightness";
			this.labelBrightness.Size = new System.Drawing.Size(40, 23);
			this.labelBrightness.TabIndex = 10;
			// 
			// labelBlue
			// 
			this.labelBlue.Location = new System.Drawing.Point(40, 88);
			this.labelBlue.Name = "labelBlue";
			this.labelBlue.Size = new System.Drawing.Size(32, 23);
			this.labelBlue.TabIndex = 9;
			// 
			// labelGreen
			// 
			this.labelGreen.Location = new System.Drawing.Point(40, 56);
			this.labelGreen.Name = "labelGreen";
			this.labelGreen.Size = new System.Drawing.Size(32, 23);
			this.labelGreen.TabIndex = 8;
			// 
			// labelSaturation
			// 
			this.labelSaturation.Location = new System.Drawing.Point(144, 56);
			this.labelSaturation.Name = "labelSaturation";
			this.labelSaturation.Size = new System.Drawing.Size(40, 23);
			this.labelSaturation.TabIndex = 7;
			// 
			// labelRed
			// 
			this.labelRed.Location = new System.Drawing.Point(40, 24);
			this.labelRed.Name = "labelRed";
			this.labelRed.Size = new System.Drawing.Size(32, 23);
			this.labelRed.TabIndex = 6;
			// 
			// label18
			// 
			this.label18.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label18.Location = new System.Drawing.Point(16, 56);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(16, 23);
			this.label18.TabIndex = 5;
			this.label18.Text = "G:";
			// 
			// label17
			// 
			this.label17.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label17.Location = new System.Drawing.Point(16, 88);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(16, 23);
			this.label17.TabIndex = 4;
			this.label17.Text = "B:";
			// 
			// label16
			// 
			this.label16.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label16.Location = new System.Drawing.Point(80, 24);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(32, 23);
			this.label16.TabIndex = 3;
			this.label16.Text = "Hue:";
			// 
			// label11
			// 
			this.label11.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label11.Location = new System.Drawing.Point(80, 88);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 23);
			this.label11.TabIndex = 2;
			this.label11.Text = "Brightness:";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label4.Location = new System.Drawing.Point(80, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 23);
			this.label4.TabIndex = 1;
			this.label4.Text = "Saturation:";
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label3.Location = new System.Drawing.Point(16, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(16, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "R:";
			// 
			// tabPageStroke
			// 
			this.tabPageStroke.Controls.Add(this.buttonLineTexture);
			this.tabPageStroke.Controls.Add(this.labelLineColor2);
			this.tabPageStroke.Controls.Add(this.labelLineColor1);
			this.tabPageStroke.Controls.Add(this.labelLineHatch);
			this.tabPageStroke.Controls.Add(this.cmbLineHatch);
			this.tabPageStroke.Controls.Add(this.label8);
			this.tabPageStroke.Controls.Add(this.label9);
			this.tabPageStroke.Controls.Add(this.cmbAlignment);
			this.tabPageStroke.Controls.Add(this.cmbLineJoin);
			this.tabPageStroke.Controls.Add(this.label6);
			this.tabPageStroke.Controls.Add(this.label7);
			this.tabPageStroke.Controls.Add(this.cmbEndCap);
			this.tabPageStroke.Controls.Add(this.cmbStartCap);
			this.tabPageStroke.Controls.Add(this.label5);
			this.tabPageStroke.Controls.Add(this.label2);
			this.tabPageStroke.Controls.Add(this.cmbDashStyle);
			this.tabPageStroke.Controls.Add(this.cmbLineStyle);
			this.tabPageStroke.Controls.Add(this.label1);
			this.tabPageStroke.Controls.Add(this.nudLineWidth);
			this.tabPageStroke.Controls.Add(this.buttonLineColor2);
			this.tabPageStroke.Controls.Add(this.buttonLineColor1);
			this.tabPageStroke.DockPadding.All = 10;
			this.tabPageStroke.ImageIndex = 48;
			this.tabPageStroke.Location = new System.Drawing.Point(4, 4);
			this.tabPageStroke.Name = "tabPageStroke";
			this.tabPageStroke.Size = new System.Drawing.Size(200, 277);
			this.tabPageStroke.TabIndex = 0;
			this.tabPageStroke.Text = "Stroke";
			// 
			// buttonLineTexture
			// 
			this.buttonLineTexture.BackColor = System.Drawing.SystemColors.Desktop;
			this.buttonLineTexture.ButtonImage = null;
			this.buttonLineTexture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLineTexture.Location = new System.Drawing.Point(8, 48);
			this.buttonLineTexture.Name = "buttonLineTexture";
			this.buttonLineTexture.Size = new System.Drawing.Size(48, 40);
			this.buttonLineTexture.TabIndex = 0;
			this.buttonLineTexture.Click += new System.EventHandler(this.buttonLineTexture_Click);
			// 
			// labelLineColor2
			// 
			this.labelLineColor2.Location = new System.Drawing.Point(72, 24);
			this.labelLineColor2.Name = "labelLineColor2";
			this.labelLineColor2.Size = new System.Drawing.Size(72, 16);
			this.labelLineColor2.TabIndex = 19;
			this.labelLineColor2.Text = "Background";
			// 
			// labelLineColor1
			// 
			this.labelLineColor1.Location = new System.Drawing.Point(8, 24);
			this.labelLineColor1.Name = "labelLineColor1";
			this.labelLineColor1.Size = new System.Drawing.Size(64, 16);
			this.labelLineColor1.TabIndex = 18;
			this.labelLineColor1.Text = "Foreground";
			// 
			// labelLineHatch
			// 
			this.labelLineHatch.Location = new System.Drawing.Point(8, 232);
			this.labelLineHatch.Name = "labelLineHatch";
			this.labelLineHatch.Size = new System.Drawing.Size(96, 16);
			this.labelLineHatch.TabIndex = 17;
			this.labelLineHatch.Text = "Hatch Style";
			// 
			// cmbLineHatch
			// 
			this.cmbLineHatch.Location = new System.Drawing.Point(8, 248);
			this.cmbLineHatch.Name = "cmbLineHatch";
			this.cmbLineHatch.Size = new System.Drawing.Size(192, 21);
			this.cmbLineHatch.TabIndex = 16;
			this.cmbLineHatch.Text = "comboBox1";
			this.cmbLineHatch.SelectedIndexChanged += new System.EventHandler(this.cmbLineHatch_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 192);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 16);
			this.label8.TabIndex = 15;
			this.label8.Text = "Line Join";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(113, 192);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(79, 16);
			this.label9.TabIndex = 14;
			this.label9.Text = "Pen Alignment";
			// 
			// cmbAlignment
			// 
			this.cmbAlignment.Items.AddRange(new object[] {
															  "Center",
															  "Inset",
															  "Left",
															  "Outset",
															  "Right"});
			this.cmbAlignment.Location = new System.Drawing.Point(113, 208);
			this.cmbAlignment.Name = "cmbAlignment";
			this.cmbAlignment.Size = new System.Drawing.Size(88, 21);
			this.cmbAlignment.TabIndex = 13;
			this.cmbAlignment.Text = "Center";
			this.cmbAlignment.SelectedIndexChanged += new System.EventHandler(this.cmbAlignment_SelectedIndexChanged);
			// 
			// cmbLineJoin
			// 
			this.cmbLineJoin.Items.AddRange(new object[] {
															 "Miter",
															 "Bevel",
															 "Round",
															 "MiterClipped"});
			this.cmbLineJoin.Location = new System.Drawing.Point(9, 208);
			this.cmbLineJoin.Name = "cmbLineJoin";
			this.cmbLineJoin.Size = new System.Drawing.Size(88, 21);
			this.cmbLineJoin.TabIndex = 12;
			this.cmbLineJoin.Text = "Miter";
			this.cmbLineJoin.SelectedIndexChanged += new System.EventHandler(this.cmbLineJoin_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 144);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "Start Cap";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(113, 144);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 10;
			this.label7.Text = "End Cap";
			// 
			// cmbEndCap
			// 
			this.cmbEndCap.Items.AddRange(new object[] {
														   "Flat",
														   "Square",
														   "Round",
														   "Triangle"});
			this.cmbEndCap.Location = new System.Drawing.Point(113, 160);
			this.cmbEndCap.Name = "cmbEndCap";
			this.cmbEndCap.Size = new System.Drawing.Size(88, 21);
			this.cmbEndCap.TabIndex = 9;
			this.cmbEndCap.Text = "Round";
			this.cmbEndCap.SelectedIndexChanged += new System.EventHandler(this.cmbEndCap_SelectedIndexChanged);
			// 
			// cmbStartCap
			// 
			this.cmbStartCap.Items.AddRange(new object[] {
															 "Flat",
															 "Square",
															 "Round",
															 "Triangle"});
			this.cmbStartCap.Location = new System.Drawing.Point(9, 160);
			this.cmbStartCap.Name = "cmbStartCap";
			this.cmbStartCap.Size = new System.Drawing.Size(88, 21);
			this.cmbStartCap.TabIndex = 8;
			this.cmbStartCap.Text = "Round";
			this.cmbStartCap.SelectedIndexChanged += new System.EventHandler(this.cmbStartCap_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 96);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 7;
			this.label5.Text = "Line Style";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Dash Style";
			// 
			// cmbDashStyle
			// 
			this.cmbDashStyle.Items.AddRange(new object[] {
															  "Solid",
															  "Dash",
															  "Dot",
															  "DashDot",
															  "DashDotDot",
															  "Custom"});
			this.cmbDashStyle.Location = new System.Drawing.Point(112, 112);
			this.cmbDashStyle.Name = "cmbDashStyle";
			this.cmbDashStyle.Size = new System.Drawing.Size(88, 21);
			this.cmbDashStyle.TabIndex = 5;
			this.cmbDashStyle.Text = "Solid";
			this.cmbDashStyle.SelectedIndexChanged += new System.EventHandler(this.cmbDashStyle_SelectedIndexChanged);
			// 
			// cmbLineStyle
			// 
			this.cmbLineStyle.Items.AddRange(new object[] {
															  "Null",
															  "Solid",
															  "Hatch",
															  "Linear Gradient",
															  "Texture",
															  "Path Gradient"});
			this.cmbLineStyle.Location = new System.Drawing.Point(8, 112);
			this.cmbLineStyle.Name = "cmbLineStyle";
			this.cmbLineStyle.Size = new System.Drawing.Size(88, 21);
			this.cmbLineStyle.TabIndex = 4;
			this.cmbLineStyle.Text = "Solid";
			this.cmbLineStyle.SelectedIndexChanged += new System.EventHandler(this.cmbLineStyle_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(136, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Width";
			// 
			// nudLineWidth
			// 
			this.nudLineWidth.Location = new System.Drawing.Point(136, 64);
			this.nudLineWidth.Name = "nudLineWidth";
			this.nudLineWidth.Size = new System.Drawing.Size(64, 20);
			this.nudLineWidth.TabIndex = 2;
			this.nudLineWidth.Value = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.nudLineWidth.TextChanged += new System.EventHandler(this.nudLineWidth_ValueChanged);
			this.nudLineWidth.ValueChanged += new System.EventHandler(this.nudLineWidth_ValueChanged);
			// 
			// buttonLineColor2
			// 
			this.buttonLineColor2.BackColor = System.Drawing.SystemColors.Desktop;
			this.buttonLineColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLineColor2.Location = new System.Drawing.Point(72, 48);
			this.buttonLineColor2.Name = "buttonLineColor2";
			this.buttonLineColor2.Size = new System.Drawing.Size(48, 40);
			this.buttonLineColor2.TabIndex = 1;
			this.buttonLineColor2.Click += new System.EventHandler(this.buttonLineColor2_Click);
			// 
			// buttonLineColor1
			// 
			this.buttonLineColor1.BackColor = System.Drawing.SystemColors.Desktop;
			this.buttonLineColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLineColor1.Location = new System.Drawing.Point(8, 48);
			this.buttonLineColor1.Name = "buttonLineColor1";
			this.buttonLineColor1.Size = new System.Drawing.Size(48, 40);
			this.buttonLineColor1.TabIndex = 0;
			this.buttonLineColor1.Click += new System.EventHandler(this.buttonLineColor1_Click);
			// 
			// tabPageFill
			// 
			this.tabPageFill.Controls.Add(this.labelGradientRepeats);
			this.tabPageFill.Controls.Add(this.textBoxGradientRepeats);
			this.tabPageFill.Controls.Add(this.labelGradientMode);
			this.tabPageFill.Controls.Add(this.cmbGradientMode);
			this.tabPageFill.Controls.Add(this.buttonFillTexture);
			this.tabPageFill.Controls.Add(this.labelFillColor2);
			this.tabPageFill.Controls.Add(this.labelFillColor1);
			this.tabPageFill.Controls.Add(this.labelFillHatch);
			this.tabPageFill.Controls.Add(this.cmbFillHatch);
			this.tabPageFill.Controls.Add(this.label14);
			this.tabPageFill.Controls.Add(this.cmbFillStyle);
			this.tabPageFill.Controls.Add(this.buttonFillColor2);
			this.tabPageFill.Controls.Add(this.buttonFillColor1);
			this.tabPageFill.DockPadding.All = 10;
			this.tabPageFill.ImageIndex = 49;
			this.tabPageFill.Location = new System.Drawing.Point(4, 4);
			this.tabPageFill.Name = "tabPageFill";
			this.tabPageFill.Size = new System.Drawing.Size(200, 277);
			this.tabPageFill.TabIndex = 1;
			this.tabPageFill.Text = "Fill";
			// 
			// labelGradientRepeats
			// 
			this.labelGradientRepeats.Location = new System.Drawing.Point(8, 144);
			this.labelGradientRepeats.Name = "labelGradientRepeats";
			this.labelGradientRepeats.Size = new System.Drawing.Size(88, 16);
			this.labelGradientRepeats.TabIndex = 29;
			this.labelGradientRepeats.Text = "Repeats";
			// 
			// textBoxGradientRepeats
			// 
			this.textBoxGradientRepeats.AutoSize = false;
			this.textBoxGradientRepeats.Location = new System.Drawing.Point(9, 160);
			this.textBoxGradientRepeats.Name = "textBoxGradientRepeats";
			this.textBoxGradientRepeats.Size = new System.Drawing.Size(88, 21);
			this.textBoxGradientRepeats.TabIndex = 28;
			this.textBoxGradientRepeats.Text = "0";
			this.textBoxGradientRepeats.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxGradientRepeats.TextChanged += new System.EventHandler(this.textBoxGradientRepeats_TextChanged);
			// 
			// labelGradientMode
			// 
			this.labelGradientMode.Location = new System.Drawing.Point(112, 96);
			this.labelGradientMode.Name = "labelGradientMode";
			this.labelGradientMode.Size = new System.Drawing.Size(80, 16);
			this.labelGradientMode.TabIndex = 27;
			this.labelGradientMode.Text = "Gradient Mode";
			// 
			// cmbGradientMode
			// 
			this.cmbGradientMode.Location = new System.Drawing.Point(112, 112);
			this.cmbGradientMode.Name = "cmbGradientMode";
			this.cmbGradientMode.Size = new System.Drawing.Size(88, 21);
			this.cmbGradientMode.TabIndex = 26;
			this.cmbGradientMode.Text = "comboBox1";
			this.cmbGradientMode.SelectedIndexChanged += new System.EventHandler(this.cmbGradientMode_SelectedIndexChanged);
			// 
			// buttonFillTexture
			// 
			this.buttonFillTexture.BackColor = System.Drawing.SystemColors.Desktop;
			this.buttonFillTexture.ButtonImage = null;
			this.buttonFillTexture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonFillTexture.Location = new System.Drawing.Point(8, 48);
			this.buttonFillTexture.Name = "buttonFillTexture";
			this.buttonFillTexture.Size = new System.Drawing.Size(48, 40);
			this.buttonFillTexture.TabIndex = 0;
			this.buttonFillTexture.Click += new System.EventHandler(this.buttonFillTexture_Click);
			// 
			// labelFillColor2
			// 
			this.labelFillColor2.Location = new System.Drawing.Point(72, 24);
			this.labelFillColor2.Name = "labelFillColor2";
			this.labelFillColor2.Size = new System.Drawing.Size(72, 16);
			this.labelFillColor2.TabIndex = 25;
			this.labelFillColor2.Text = "Background";
			// 
			// labelFillColor1
			// 
			this.labelFillColor1.Location = new System.Drawing.Point(8, 24);
			this.labelFillColor1.Name = "labelFillColor1";
			this.labelFillColor1.Size = new System.Drawing.Size(64, 16);
			this.labelFillColor1.TabIndex = 24;
			this.labelFillColor1.Text = "Foreground";
			// 
			// labelFillHatch
			// 
			this.labelFillHatch.Location = new System.Drawing.Point(9, 224);
			this.labelFillHatch.Name = "labelFillHatch";
			this.labelFillHatch.Size = new System.Drawing.Size(96, 16);
			this.labelFillHatch.TabIndex = 23;
			this.labelFillHatch.Text = "Hatch Style";
			// 
			// cmbFillHatch
			// 
			this.cmbFillHatch.Location = new System.Drawing.Point(9, 240);
			this.cmbFillHatch.Name = "cmbFillHatch";
			this.cmbFillHatch.Size = new System.Drawing.Size(192, 21);
			this.cmbFillHatch.TabIndex = 22;
			this.cmbFillHatch.Text = "comboBox1";
			this.cmbFillHatch.SelectedIndexChanged += new System.EventHandler(this.cmbFillHatch_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(9, 96);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(56, 16);
			this.label14.TabIndex = 21;
			this.label14.Text = "Fill Style";
			// 
			// cmbFillStyle
			// 
			this.cmbFillStyle.Items.AddRange(new object[] {
															  "Transparent",
															  "Solid",
															  "Hatch",
															  "LinearGradient",
															  "Texture",
															  "PathGradient"});
			this.cmbFillStyle.Location = new System.Drawing.Point(9, 112);
			this.cmbFillStyle.Name = "cmbFillStyle";
			this.cmbFillStyle.Size = new System.Drawing.Size(88, 21);
			this.cmbFillStyle.TabIndex = 20;
			this.cmbFillStyle.Text = "Solid";
			this.cmbFillStyle.SelectedIndexChanged += new System.EventHandler(this.cmbFillStyle_SelectedIndexChanged);
			// 
			// buttonFillColor2
			// 
			this.buttonFillColor2.BackColor = System.Drawing.SystemColors.Desktop;
			this.buttonFillColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonFillColor2.Location = new System.Drawing.Point(73, 48);
			this.buttonFillColor2.Name = "buttonFillColor2";
			this.buttonFillColor2.Size = new System.Drawing.Size(48, 40);
			this.buttonFillColor2.TabIndex = 19;
			this.buttonFillColor2.Click += new System.EventHandler(this.buttonFillColor2_Click);
			// 
			// buttonFillColor1
			// 
			this.buttonFillColor1.BackColor = System.Drawing.SystemColors.Desktop;
			this.buttonFillColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonFillColor1.Location = new System.Drawing.Point(9, 48);
			this.buttonFillColor1.Name = "buttonFillColor1";
			this.buttonFillColor1.Size = new System.Drawing.Size(48, 40);
			this.buttonFillColor1.TabIndex = 18;
			this.buttonFillColor1.Click += new System.EventHandler(this.buttonFillColor1_Click);
			// 
			// tabPageText
			// 
			this.tabPageText.Controls.Add(this.buttonTextTexture);
			this.tabPageText.Controls.Add(this.labelTextColor2);
			this.tabPageText.Controls.Add(this.labelTextColor1);
			this.tabPageText.Controls.Add(this.buttonFontDialog);
			this.tabPageText.Controls.Add(this.groupBox1);
			this.tabPageText.Controls.Add(this.label10);
			this.tabPageText.Controls.Add(this.label15);
			this.tabPageText.Controls.Add(this.nudFontSize);
			this.tabPageText.Controls.Add(this.labelTextHatch);
			this.tabPageText.Controls.Add(this.cmbTextHatch);
			this.tabPageText.Controls.Add(this.label12);
			this.tabPageText.Controls.Add(this.label13);
			this.tabPageText.Controls.Add(this.cmbFont);
			this.tabPageText.Controls.Add(this.cmbTextStyle);
			this.tabPageText.Controls.Add(this.buttonTextColor2);
			this.tabPageText.Controls.Add(this.buttonTextColor1);
			this.tabPageText.DockPadding.All = 10;
			this.tabPageText.ImageIndex = 44;
			this.tabPageText.Location = new System.Drawing.Point(4, 4);
			this.tabPageText.Name = "tabPageText";
			this.tabPageText.Size = new System.Drawing.Size(200, 277);
			this.tabPageText.TabIndex = 2;
			this.tabPageText.Text = "Text";
			// 
			// buttonTextTexture
			// 
			this.buttonTextTexture.BackColor = System.Drawing.SystemColors.Desktop;
			this.buttonTextTexture.ButtonImage = null;
			this.buttonTextTexture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTextTexture.Location = new System.Drawing.Point(8, 48);
			this.buttonTextTexture.Name = "buttonTextTexture";
			this.buttonTextTexture.Size = new System.Drawing.Size(48, 40);
			this.buttonTextTexture.TabIndex = 0;
			this.buttonTextTexture.Click += new System.EventHandler(this.buttonTextTexture_Click);
			// 
			// labelTextColor2
			// 
			this.labelTextColor2.Location = new System.Drawing.Point(72, 24);
			this.labelTextColor2.Name = "labelTextColor2";
			this.labelTextColor2.Size = new System.Drawing.Size(72, 16);
			this.labelTextColor2.TabIndex = 36;
			this.labelTextColor2.Text = "Background";
			// 
			// labelTextColor1
			// 
			this.labelTextColor1.Location = new System.Drawing.Point(8, 24);
			this.labelTextColor1.Name = "labelTextColor1";
			this.labelTextColor1.Size = new System.Drawing.Size(64, 16);
			this.labelTextColor1.TabIndex = 35;
			this.labelTextColor1.Text = "Foreground";
			// 
			// buttonFontDialog
			// 
			this.buttonFontDialog.Location = new System.Drawing.Point(152, 48);
			this.buttonFontDialog.Name = "buttonFontDialog";
			this.buttonFontDialog.Size = new System.Drawing.Size(48, 40);
			this.buttonFontDialog.TabIndex = 34;
			this.buttonFontDialog.Text = "Font Dialog";
			this.buttonFontDialog.Click += new System.EventHandler(this.buttonFontDialog_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxItalic);
			this.groupBox1.Controls.Add(this.checkBoxVerticalText);
			this.groupBox1.Controls.Add(this.checkBoxStrikeout);
			this.groupBox1.Controls.Add(this.checkBoxUnderline);
			this.groupBox1.Controls.Add(this.checkBoxBold);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 184);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(192, 40);
			this.groupBox1.TabIndex = 33;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Style";
			// 
			// checkBoxItalic
			// 
			this.checkBoxItalic.Location = new System.Drawing.Point(44, 16);
			this.checkBoxItalic.Name = "checkBoxItalic";
			this.checkBoxItalic.Size = new System.Drawing.Size(26, 16);
			this.checkBoxItalic.TabIndex = 4;
			this.checkBoxItalic.Text = "I";
			this.checkBoxItalic.CheckedChanged += new System.EventHandler(this.checkBoxItalic_Click);
			// 
			// checkBoxVerticalText
			// 
			this.checkBoxVerticalText.Location = new System.Drawing.Point(152, 16);
			this.checkBoxVerticalText.Name = "checkBoxVerticalText";
			this.checkBoxVerticalText.Size = new System.Drawing.Size(27, 16);
			this.checkBoxVerticalText.TabIndex = 3;
			this.checkBoxVerticalText.Text = "V";
			this.checkBoxVerticalText.CheckedChanged += new System.EventHandler(this.checkBoxVerticalText_Click);
			// 
			// checkBoxStrikeout
			// 
			this.checkBoxStrikeout.Location = new System.Drawing.Point(116, 16);
			this.checkBoxStrikeout.Name = "checkBoxStrikeout";
			this.checkBoxStrikeout.Size = new System.Drawing.Size(26, 16);
			this.checkBoxStrikeout.TabIndex = 2;
			this.checkBoxStrikeout.Text = "S";
			this.checkBoxStrikeout.CheckedChanged += new System.EventHandler(this.checkBoxStrikeout_Click);
			// 
			// checkBoxUnderline
			// 
			this.checkBoxUnderline.Location = new System.Drawing.Point(80, 16);
			this.checkBoxUnderline.Name = "checkBoxUnderline";
			this.checkBoxUnderline.Size = new System.Drawing.Size(27, 16);
			this.checkBoxUnderline.TabIndex = 1;
			this.checkBoxUnderline.Text = "U";
			this.checkBoxUnderline.CheckedChanged += new System.EventHandler(this.checkBoxUnderline_Click);
			// 
			// checkBoxBold
			// 
			this.checkBoxBold.Location = new System.Drawing.Point(8, 16);
			this.checkBoxBold.Name = "checkBoxBold";
			this.checkBoxBold.Size = new System.Drawing.Size(26, 16);
			this.checkBoxBold.TabIndex = 0;
			this.checkBoxBold.Text = "B";
			this.checkBoxBold.CheckedChanged += new System.EventHandler(this.checkBoxBold_Click);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(9, 136);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(56, 16);
			this.label10.TabIndex = 32;
			this.label10.Text = "Size";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(104, 152);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(72, 16);
			this.label15.TabIndex = 31;
			this.label15.Text = "Points";
			// 
			// nudFontSize
			// 
			this.nudFontSize.Location = new System.Drawing.Point(8, 152);
			this.nudFontSize.Name = "nudFontSize";
			this.nudFontSize.Size = new System.Drawing.Size(88, 20);
			this.nudFontSize.TabIndex = 29;
			this.nudFontSize.Value = new System.Decimal(new int[] {
																	  12,
																	  0,
																	  0,
																	  0});
			this.nudFontSize.ValueChanged += new System.EventHandler(this.nudFontSize_ValueChanged);
			// 
			// labelTextHatch
			// 
			this.labelTextHatch.Location = new System.Drawing.Point(9, 232);
			this.labelTextHatch.Name = "labelTextHatch";
			this.labelTextHatch.Size = new System.Drawing.Size(96, 16);
			this.labelTextHatch.TabIndex = 28;
			this.labelTextHatch.Text = "Hatch Style";
			// 
			// cmbTextHatch
			// 
			this.cmbTextHatch.Location = new System.Drawing.Point(9, 248);
			this.cmbTextHatch.Name = "cmbTextHatch";
			this.cmbTextHatch.Size = new System.Drawing.Size(192, 21);
			this.cmbTextHatch.TabIndex = 27;
			this.cmbTextHatch.Text = "comboBox1";
			this.cmbTextHatch.SelectedIndexChanged += new System.EventHandler(this.cmbTextHatch_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(9, 96);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(56, 16);
			this.label12.TabIndex = 26;
			this.label12.Text = "Text Style";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(113, 96);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(72, 16);
			this.label13.TabIndex = 25;
			this.label13.Text = "Font";
			// 
			// cmbFont
			// 
			this.cmbFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cmbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFont.IntegralHeight = false;
			this.cmbFont.Location = new System.Drawing.Point(113, 112);
			this.cmbFont.MaxDropDownItems = 20;
			this.cmbFont.Name = "cmbFont";
			this.cmbFont.Size = new System.Drawing.Size(88, 21);
			this.cmbFont.TabIndex = 24;
			this.cmbFont.SelectedIndexChanged += new System.EventHandler(this.cmbFont_SelectedIndexChanged);
			// 
			// cmbTextStyle
			// 
			this.cmbTextStyle.Items.AddRange(new object[] {
															  "Null",
															  "Solid",
															  "Hatch",
															  "Linear Gradient",
															  "Texture",
															  "Path Gradient"});
			this.cmbTextStyle.Location = new System.Drawing.Point(9, 112);
			this.cmbTextStyle.Name = "cmbTextStyle";
			this.cmbTextStyle.Size = new System.Drawing.Size(88, 21);
			this.cmbTextStyle.TabIndex = 23;
			this.cmbTextStyle.Text = "Solid";
			this.cmbTextStyle.SelectedIndexChanged += new System.EventHandler(this.cmbTextStyle_SelectedIndexChanged);
			// 
			// buttonTextColor2
			// 
			this.buttonTextColor2.BackColor = System.Drawing.SystemColors.Desktop;
			this.buttonTextColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTextColor2.Location = new System.Drawing.Point(73, 48);
			this.buttonTextColor2.Name = "buttonTextColor2";
			this.buttonTextColor2.Size = new System.Drawing.Size(48, 40);
			this.buttonTextColor2.TabIndex = 19;
			this.buttonTextColor2.Click += new System.EventHandler(this.buttonTextColor2_Click);
			// 
			// buttonTextColor1
			// 
			this.buttonTextColor1.BackColor = System.Drawing.SystemColors.Desktop;
			this.buttonTextColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTextColor1.Location = new System.Drawing.Point(9, 48);
			this.buttonTextColor1.Name = "buttonTextColor1";
			this.buttonTextColor1.Size = new System.Drawing.Size(48, 40);
			this.buttonTextColor1.TabIndex = 18;
			this.buttonTextColor1.Click += new System.EventHandler(this.buttonTextColor1_Click);
			// 
			// collapsiblePanelLayer
			// 
			this.collapsiblePanelLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.collapsiblePanelLayer.BackColor = System.Drawing.Color.AliceBlue;
			this.collapsiblePanelLayer.Controls.Add(this.tabControlProperty);
			this.collapsiblePanelLayer.EndColour = System.Drawing.Color.FromArgb(((System.Byte)(199)), ((System.Byte)(212)), ((System.Byte)(247)));
			this.collapsiblePanelLayer.Image = null;
			this.collapsiblePanelLayer.Location = new System.Drawing.Point(8, 8);
			this.collapsiblePanelLayer.Name = "collapsiblePanelLayer";
			this.collapsiblePanelLayer.PanelState = BrileTor.ExtendedPanel.PanelState.Expanded;
			this.collapsiblePanelLayer.Size = new System.Drawing.Size(208, 176);
			this.collapsiblePanelLayer.StartColour = System.Drawing.Color.White;
			this.collapsiblePanelLayer.TabIndex = 0;
			this.collapsiblePanelLayer.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.collapsiblePanelLayer.TitleFontColour = System.Drawing.Color.Navy;
			this.collapsiblePanelLayer.TitleText = "Properties";
			// 
			// tabControlProperty
			// 
			this.tabControlProperty.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControlProperty.Controls.Add(this.tabPageLayer);
			this.tabControlProperty.Controls.Add(this.tabPagePropPage);
			this.tabControlProperty.Controls.Add(this.tabPagePropLayer);
			this.tabControlProperty.Controls.Add(this.tabPagePropObject);
			this.tabControlProperty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlProperty.Location = new System.Drawing.Point(0, 0);
			this.tabControlProperty.Name = "tabControlProperty";
			this.tabControlProperty.SelectedIndex = 0;
			this.tabControlProperty.Size = new System.Drawing.Size(208, 176);
			this.tabControlProperty.TabIndex = 1;
			this.tabControlProperty.SelectedIndexChanged += new System.EventHandler(this.tabControlProperty_SelectedIndexChanged);
			// 
			// tabPageLayer
			// 
			this.tabPageLayer.Controls.Add(this.listViewLayerList);
			this.tabPageLayer.DockPadding.All = 10;
			this.tabPageLayer.Location = new System.Drawing.Point(4, 4);
			this.tabPageLayer.Name = "tabPageLayer";
			this.tabPageLayer.Size = new System.Drawing.Size(200, 150);
			this.tabPageLayer.TabIndex = 0;
			this.tabPageLayer.Text = "Activate";
			// 
			// listViewLayerList
			// 
			this.listViewLayerList.AllowColumnResize = false;
			this.listViewLayerList.AllowDrop = true;
			this.listViewLayerList.AllowMultiselect = false;
			this.listViewLayerList.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.listViewLayerList.AlternatingColors = false;
			this.listViewLayerList.AutoHeight = true;
			this.listViewLayerList.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.listViewLayerList.BackgroundStretchToFit = true;
			glColumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn1.CheckBoxes = false;
			glColumn1.ImageIndex = -1;
			glColumn1.Name = "Active";
			glColumn1.NumericSort = false;
			glColumn1.Text = "Column";
			glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn1.Width = 25;
			glColumn2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn2.CheckBoxes = false;
			glColumn2.ImageIndex = -1;
			glColumn2.Name = "Visible";
			glColumn2.NumericSort = false;
			glColumn2.Text = "Column";
			glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn2.Width = 25;
			glColumn3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn3.CheckBoxes = false;
			glColumn3.ImageIndex = -1;
			glColumn3.Name = "Locked";
			glColumn3.NumericSort = false;
			glColumn3.Text = "Column";
			glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn3.Width = 25;
			glColumn4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn4.CheckBoxes = false;
			glColumn4.ImageIndex = -1;
			glColumn4.Name = "Linked";
			glColumn4.NumericSort = false;
			glColumn4.Text = "Column";
			glColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn4.Width = 25;
			glColumn5.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn5.CheckBoxes = false;
			glColumn5.ImageIndex = -1;
			glColumn5.Name = "LayerName";
			glColumn5.NumericSort = false;
			glColumn5.Text = "Column";
			glColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn5.Width = 82;
			this.listViewLayerList.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
																								  glColumn1,
																								  glColumn2,
																								  glColumn3,
																								  glColumn4,
																								  glColumn5});
			this.listViewLayerList.ControlStyle = GlacialComponents.Controls.GLControlStyles.Normal;
			this.listViewLayerList.FullRowSelect = true;
			this.listViewLayerList.GridColor = System.Drawing.Color.LightGray;
			this.listViewLayerList.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
			this.listViewLayerList.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
			this.listViewLayerList.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
			this.listViewLayerList.HeaderHeight = 0;
			this.listViewLayerList.HeaderVisible = false;
			this.listViewLayerList.HeaderWordWrap = false;
			this.listViewLayerList.HotColumnTracking = false;
			this.listViewLayerList.HotItemTracking = false;
			this.listViewLayerList.HotTrackingColor = System.Drawing.Color.LightGray;
			this.listViewLayerList.HoverEvents = false;
			this.listViewLayerList.HoverTime = 1;
			this.listViewLayerList.ImageList = this.imageListProperty;
			this.listViewLayerList.ItemHeight = 17;
			this.listViewLayerList.ItemWordWrap = false;
			this.listViewLayerList.Location = new System.Drawing.Point(8, 24);
			this.listViewLayerList.Name = "listViewLayerList";
			this.listViewLayerList.Selectable = true;
			this.listViewLayerList.SelectedTextColor = System.Drawing.SystemColors.ControlText;
			this.listViewLayerList.SelectionColor = System.Drawing.SystemColors.ControlLight;
			this.listViewLayerList.ShowBorder = true;
			this.listViewLayerList.ShowFocusRect = false;
			this.listViewLayerList.Size = new System.Drawing.Size(162, 184);
			this.listViewLayerList.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
			this.listViewLayerList.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.listViewLayerList.TabIndex = 2;
			this.listViewLayerList.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewLayerList_DragEnter);
			this.listViewLayerList.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewLayerList_DragDrop);
			this.listViewLayerList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewLayerList_MouseUp);
			this.listViewLayerList.DragOver += new System.Windows.Forms.DragEventHandler(this.listViewLayerList_DragOver);
			this.listViewLayerList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewLayerList_MouseDown);
			this.listViewLayerList.RowClickedEvent += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.listViewLayerList_ItemClickedEvent);
			// 
			// imageListProperty
			// 
			this.imageListProperty.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListProperty.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListProperty.ImageStream")));
			this.imageListProperty.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tabPagePropPage
			// 
			this.tabPagePropPage.Controls.Add(this.propertyGridPage);
			this.tabPagePropPage.DockPadding.All = 10;
			this.tabPagePropPage.Location = new System.Drawing.Point(4, 4);
			this.tabPagePropPage.Name = "tabPagePropPage";
			this.tabPagePropPage.Size = new System.Drawing.Size(200, 150);
			this.tabPagePropPage.TabIndex = 1;
			this.tabPagePropPage.Text = "Page";
			// 
			// propertyGridPage
			// 
			this.propertyGridPage.CommandsVisibleIfAvailable = true;
			this.propertyGridPage.HelpVisible = false;
			this.propertyGridPage.LargeButtons = false;
			this.propertyGridPage.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridPage.Location = new System.Drawing.Point(0, 24);
			this.propertyGridPage.Name = "propertyGridPage";
			this.propertyGridPage.Size = new System.Drawing.Size(200, 120);
			this.propertyGridPage.TabIndex = 0;
			this.propertyGridPage.Text = "propertyGrid1";
			this.propertyGridPage.ToolbarVisible = false;
			this.propertyGridPage.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridPage.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGridPage.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridPage_PropertyValueChanged);
			// 
			// tabPagePropLayer
			// 
			this.tabPagePropLayer.Controls.Add(this.propertyGridLayer);
			this.tabPagePropLayer.DockPadding.All = 10;
			this.tabPagePropLayer.Location = new System.Drawing.Point(4, 4);
			this.tabPagePropLayer.Name = "tabPagePropLayer";
			this.tabPagePropLayer.Size = new System.Drawing.Size(200, 150);
			this.tabPagePropLayer.TabIndex = 2;
			this.tabPagePropLayer.Text = "Layer";
			// 
			// propertyGridLayer
			// 
			this.propertyGridLayer.CommandsVisibleIfAvailable = true;
			this.propertyGridLayer.HelpVisible = false;
			this.propertyGridLayer.LargeButtons = false;
			this.propertyGridLayer.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridLayer.Location = new System.Drawing.Point(8, 24);
			this.propertyGridLayer.Name = "propertyGridLayer";
			this.propertyGridLayer.Size = new System.Drawing.Size(184, 120);
			this.propertyGridLayer.TabIndex = 0;
			this.propertyGridLayer.Text = "Layer Property";
			this.propertyGridLayer.ToolbarVisible = false;
			this.propertyGridLayer.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridLayer.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGridLayer.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridLayer_PropertyValueChanged);
			// 
			// tabPagePropObject
			// 
			this.tabPagePropObject.Controls.Add(this.propertyGridObject);
			this.tabPagePropObject.Location = new System.Drawing.Point(4, 4);
			this.tabPagePropObject.Name = "tabPagePropObject";
			this.tabPagePropObject.Size = new System.Drawing.Size(200, 150);
			this.tabPagePropObject.TabIndex = 4;
			this.tabPagePropObject.Text = "Object";
			// 
			// propertyGridObject
			// 
			this.propertyGridObject.CommandsVisibleIfAvailable = true;
			this.propertyGridObject.HelpVisible = false;
			this.propertyGridObject.LargeButtons = false;
			this.propertyGridObject.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridObject.Location = new System.Drawing.Point(8, 24);
			this.propertyGridObject.Name = "propertyGridObject";
			this.propertyGridObject.Size = new System.Drawing.Size(168, 120);
			this.propertyGridObject.TabIndex = 0;
			this.propertyGridObject.Text = "Object Property";
			this.propertyGridObject.ToolbarVisible = false;
			this.propertyGridObject.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridObject.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGridObject.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridObject_PropertyValueChanged);
			// 
			// contextMenuMain
			// 
			this.contextMenuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemListen,
																							 this.menuItemSep1,
																							 this.menuItemHideCharacter,
																							 this.menuItemSep2,
																							 this.menuItemAddFavorites,
																							 this.menuItemChangeCharacter,
																							 this.menuItemChangeAccuracy,
																							 this.menuItemSep3,
																							 this.menuItemChangeUserProfile,
																							 this.menuItemMicTrainingWizard,
																							 this.menuItemUserTrainingWizard,
																							 this.menuItemProfileWizard,
																							 this.menuItemSep4,
																							 this.menuItemSpeechExit,
																							 this.menuItemActivateLayer,
																							 this.menuItemRemoveLayer,
																							 this.menuItemMoveUpLayer,
																							 this.menuItemMoveDownLayer});
			this.contextMenuMain.Popup += new System.EventHandler(this.contextMenuMain_Popup);
			// 
			// menuItemHideCharacter
			// 
			this.menuItemHideCharacter.Index = 2;
			this.menuItemHideCharacter.Text = "";
			// 
			// menuItemSep2
			// 
			this.menuItemSep2.Index = 3;
			this.menuItemSep2.Text = "-";
			// 
			// menuItemActivateLayer
			// 
			this.menuItemActivateLayer.Index = 14;
			this.menuItemActivateLayer.Text = "Activate Layer";
			this.menuItemActivateLayer.Click += new System.EventHandler(this.menuItemActivateLayer_Click);
			// 
			// menuItemRemoveLayer
			// 
			this.menuItemRemoveLayer.Index = 15;
			this.menuItemRemoveLayer.Text = "Remove Layer";
			this.menuItemRemoveLayer.Click += new System.EventHandler(this.menuItemRemoveLayer_Click);
			// 
			// menuItemMoveUpLayer
			// 
			this.menuItemMoveUpLayer.Index = 16;
			this.menuItemMoveUpLayer.Text = "Move Up";
			this.menuItemMoveUpLayer.Click += new System.EventHandler(this.menuItemMoveUpLayer_Click);
			// 
			// menuItemMoveDownLayer
			// 
			this.menuItemMoveDownLayer.Index = 17;
			this.menuItemMoveDownLayer.Text = "Move Down";
			this.menuItemMoveDownLayer.Click += new System.EventHandler(this.menuItemMoveDownLayer_Click);
			// 
			// imageListHatchs
			// 
			this.imageListHatchs.ImageSize = new System.Drawing.Size(20, 16);
			this.imageListHatchs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHatchs.ImageStream")));
			this.imageListHatchs.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupBoxProp
			// 
			this.groupBoxProp.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxProp.Controls.Add(this.collapsiblePanelBarMain);
			this.groupBoxProp.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxProp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxProp.Location = new System.Drawing.Point(506, 56);
			this.groupBoxProp.Name = "groupBoxProp";
			this.formSettings1.SetRestoreLocation(this.groupBoxProp, true);
			this.groupBoxProp.Size = new System.Drawing.Size(230, 649);
			this.groupBoxProp.TabIndex = 7;
			this.groupBoxProp.TabStop = false;
			// 
			// splitterProperty
			// 
			this.splitterProperty.AnimationDelay = 20;
			this.splitterProperty.AnimationStep = 20;
			this.splitterProperty.BackColor = System.Drawing.SystemColors.Control;
			this.splitterProperty.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.splitterProperty.ControlToHide = this.groupBoxProp;
			this.splitterProperty.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterProperty.ExpandParentForm = false;
			this.splitterProperty.Location = new System.Drawing.Point(498, 56);
			this.splitterProperty.Name = "splitterProperty";
			this.formSettings1.SetRestoreLocation(this.splitterProperty, true);
			this.splitterProperty.TabIndex = 1;
			this.splitterProperty.TabStop = false;
			this.splitterProperty.UseAnimations = false;
			this.splitterProperty.VisualStyle = BrileTor.ExtendedSplitter.VisualStyles.XP;
			this.splitterProperty.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterProperty_SplitterMoved);
			// 
			// collapsibleSplitterPreview
			// 
			this.collapsibleSplitterPreview.AnimationDelay = 20;
			this.collapsibleSplitterPreview.AnimationStep = 20;
			this.collapsibleSplitterPreview.BackColor = System.Drawing.SystemColors.Control;
			this.collapsibleSplitterPreview.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.collapsibleSplitterPreview.ControlToHide = this.groupBoxPreview;
			this.collapsibleSplitterPreview.ExpandParentForm = false;
			this.collapsibleSplitterPreview.Location = new System.Drawing.Point(85, 56);
			this.collapsibleSplitterPreview.Name = "collapsibleSplitterPreview";
			this.formSettings1.SetRestoreLocation(this.collapsibleSplitterPreview, true);
			this.collapsibleSplitterPreview.TabIndex = 13;
			this.collapsibleSplitterPreview.TabStop = false;
			this.collapsibleSplitterPreview.UseAnimations = false;
			this.collapsibleSplitterPreview.VisualStyle = BrileTor.ExtendedSplitter.VisualStyles.XP;
			this.collapsibleSplitterPreview.Click += new System.EventHandler(this.collapsibleSplitterPreview_Click);
			// 
			// groupBoxPreview
			// 
			this.groupBoxPreview.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxPreview.Controls.Add(this.m_Preview);
			this.groupBoxPreview.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPreview.Location = new System.Drawing.Point(0, 56);
			this.groupBoxPreview.Name = "groupBoxPreview";
			this.groupBoxPreview.Size = new System.Drawing.Size(85, 649);
			this.groupBoxPreview.TabIndex = 12;
			this.groupBoxPreview.TabStop = false;
			// 
			// m_Preview
			// 
			this.m_Preview.Album = null;
			this.m_Preview.BackColor = System.Drawing.SystemColors.Control;
			this.m_Preview.ControlPressed = false;
			this.m_Preview.CurrentIndex = 0;
			this.m_Preview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_Preview.Document = null;
			this.m_Preview.FitToPage = false;
			this.m_Preview.ForeColor = System.Drawing.SystemColors.Control;
			this.m_Preview.Location = new System.Drawing.Point(3, 16);
			this.m_Preview.Name = "m_Preview";
			this.m_Preview.PreviewSize = 75;
			this.m_Preview.ShiftPressed = false;
			this.m_Preview.Size = new System.Drawing.Size(79, 630);
			this.m_Preview.TabIndex = 0;
			this.m_Preview.UsePreview = false;
			this.m_Preview.ViewChanged += new System.EventHandler(this.Preview_ViewChanged);
			this.m_Preview.SelectedImageChanged += new BrileTor.PhotoBrowser.ImageChangedHandler(this.m_Preview_SelectedImageChanged);
			// 
			// trackBarTimer
			// 
			this.trackBarTimer.BackColor = System.Drawing.SystemColors.Control;
			this.trackBarTimer.Location = new System.Drawing.Point(192, 320);
			this.trackBarTimer.Name = "trackBarTimer";
			this.trackBarTimer.Size = new System.Drawing.Size(168, 45);
			this.trackBarTimer.TabIndex = 11;
			this.trackBarTimer.TabStop = false;
			this.trackBarTimer.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarTimer.Value = 5;
			this.trackBarTimer.Scroll += new System.EventHandler(this.trackBarTimer_Scroll);
			// 
			// fontDlg
			// 
			this.fontDlg.ShowColor = true;
			this.fontDlg.ShowHelp = true;
			// 
			// timer2
			// 
			this.timer2.Interval = 500;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Agent *.acs|*.acs";
			// 
			// printDialog1
			// 
			this.printDialog1.AllowSelection = true;
			this.printDialog1.AllowSomePages = true;
			this.printDialog1.PrintToFile = true;
			this.printDialog1.ShowHelp = true;
			// 
			// cancelButton
			// 
			this.cancelButton.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.cancelButton.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.cancelButton.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.cancelButton.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cancelButton.ImageIndex = 8;
			this.cancelButton.ImageList = this.imageListIcons;
			this.cancelButton.Location = new System.Drawing.Point(376, 648);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Pressed = false;
			this.cancelButton.TabIndex = 15;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// PhotoAlbumForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(736, 725);
			this.ContextMenu = this.contextMenuMain;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.collapsibleSplitterPreview);
			this.Controls.Add(this.groupBoxPreview);
			this.Controls.Add(this.trackBarTimer);
			this.Controls.Add(this.splitterProperty);
			this.Controls.Add(this.groupBoxProp);
			this.Controls.Add(this.toolBarTools);
			this.Controls.Add(this.toolBarMain);
			this.Controls.Add(this.statusBarMain);
			this.Controls.Add(this.mdiClient1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.Menu = this.mainMenu;
			this.Name = "PhotoAlbumForm";
			this.formSettings1.SetRestoreLocation(this, true);
			this.helpProviderMain.SetShowHelp(this, true);
			this.Text = "Brightframe PhotoAlbum";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhotoAlbumForm_KeyDown);
			this.Resize += new System.EventHandler(this.PhotoAlbumForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ClosingMainAppHander);
			this.MdiChildActivate += new System.EventHandler(this.OnMdiChildActivate);
			this.Load += new System.EventHandler(this.PhotoAlbumForm_Load);
			this.LocationChanged += new System.EventHandler(this.PhotoAlbumForm_LocationChanged);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCoord)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.collapsiblePanelBarMain)).EndInit();
			this.collapsiblePanelBarMain.ResumeLayout(false);
			this.collapsiblePanelSpeech.ResumeLayout(false);
			this.tabControlSpeech.ResumeLayout(false);
			this.tabPageAgent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axAgent1)).EndInit();
			this.collapsiblePanelDrawingSettings.ResumeLayout(false);
			this.tabControlDrawingSettings.ResumeLayout(false);
			this.tabPageInfo.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tabPageStroke.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();
			this.tabPageFill.ResumeLayout(false);
			this.tabPageText.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).EndInit();
			this.collapsiblePanelLayer.ResumeLayout(false);
			this.tabControlProperty.ResumeLayout(false);
			this.tabPageLayer.ResumeLayout(false);
			this.tabPagePropPage.ResumeLayout(false);
			this.tabPagePropLayer.ResumeLayout(false);
			this.tabPagePropObject.ResumeLayout(false);
			this.groupBoxProp.ResumeLayout(false);
			this.groupBoxPreview.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarTimer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
