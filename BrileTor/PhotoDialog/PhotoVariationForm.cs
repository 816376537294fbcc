/*
 * Runs a photo variations dialog around one image. The constructor wraps the original bitmap, and
 * an optional before bitmap, in GraphicPage objects, then builds a saved page and an editable
 * after page from whichever source is active. The after page is shown in two viewers, and a grid
 * of thumbnail panels previews each possible step. Clicking a panel either filters a clone of the
 * after image on the spot, or hands a parameter to a colour balance, unsharp mask or sharpen
 * manager that reports through the ProgressForm overrides, after which DoEnd rebuilds the
 * thumbnails. Closing copies the final after image into Result before the pages are disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.SystemFramework;
using BrileTor.GraphicFilters;
using BrileTor.GraphicTools;
using BrileTor.GraphicObjects;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.FilterManager;

namespace BrileTor.PhotoDialog
{
	[CLSCompliant(true)]
	public partial class PhotoVariationForm : ProgressForm
	{
		#region private variables

		private XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private StatusBar statusBarEditForm;
		private LinkLabel linkLabelUseOriginal;
		private CheckBox checkBoxUseOriginal;
		private XPButton xpButtonRevert;
		private XPButton xpButtonCancel;
		private XPButton xpButtonOk;
		private StatusBarPanel statusBarPanelProgress;
		private StatusBarPanel statusBarPanelButton;
		private TabControl tabControlEditPhoto;
		private TabPage tabPageOriginal;
		private System.Windows.Forms.Panel panelOriginal;
		private PhotoViewer photoViewerOriginal;
		private TabPage tabPageAfter;
		private System.Windows.Forms.Panel panelAfter;
		private PhotoViewer photoViewerAfter;
		private TabPage tabPageBefore;
		private System.Windows.Forms.Panel panelBefore;
		private PhotoViewer photoViewerBefore;
		private TabPage tabPageBeforeAfter;
		private GroupBox groupBoxBeforeAfterRight;
		private System.Windows.Forms.Panel panelBAAfter;
		private PhotoViewer photoViewerBAAfter;
		private Splitter splitterBeforeAfter;
		private GroupBox groupBoxBeforeAfterLeft;
		private System.Windows.Forms.Panel panelBABefore;
		private PhotoViewer photoViewerBABefore;
		private CommandManager commandManager;
		/// <summary>
		/// Page built from the original bitmap: layer 0 holds the image and is inactive. The setter
		/// or Closing disposes it.
		/// </summary>
		private GraphicPage _originalPage;
		/// <summary>
		/// Built only when a before bitmap is passed. Otherwise it stays null, so readers must
		/// check useOriginal first.
		/// </summary>
		private GraphicPage _beforePage;
		/// <summary>
		/// The page the user edits and the two after viewers display. The click handlers in this
		/// form replace it with a new page instead of changing it in place.
		/// </summary>
		private GraphicPage _afterPage;
		/// <summary>
		/// A clone of the source with an empty active layer 1, built in InitializePhotoViewers and
		/// RevertPhotoViewers. The base class reaches it through the SavedPage override.
		/// </summary>
		private GraphicPage _savedPage;
		/// <summary>
		/// True means the Saved and After pages start from the original bitmap. False means they
		/// start from the before image given to the constructor.
		/// </summary>
		private bool useOriginal = true;
		private GroupBox groupBoxTopRight;
		private RadioButton radioButtonShadows;
		private RadioButton radioButtonHighligts;
		private RadioButton radioButtonMidtons;
		private GroupBox groupBoxVariations;
		private System.Windows.Forms.Panel panelMoreRed;
		private System.Windows.Forms.Panel panelMoreYellow;
		/// <summary>
		/// Filled in Closing from the after image and exposed through Result. It is null before the
		/// form closes.
		/// </summary>
		private System.Drawing.Bitmap newBitmap = null;
		/// <summary>
		/// Thumbnail bitmaps, one per grid panel. Each is null until its More* setter supplies one,
		/// and its Paint handler draws nothing while it is null.
		/// </summary>
		private System.Drawing.Bitmap bitmapGreen = null;
		private System.Drawing.Bitmap bitmapYellow = null;
		private System.Drawing.Bitmap bitmapBlue = null;
		private System.Drawing.Bitmap bitmapMagenta = null;
		private System.Drawing.Bitmap bitmapRed = null;
		private System.Drawing.Bitmap bitmapCyan = null;
		private System.Drawing.Bitmap bitmapLighter = null;
		private System.Drawing.Bitmap bitmapNormal = null;
		private System.Drawing.Bitmap bitmapDarker = null;
		private System.Drawing.Bitmap bitmapBlur = null;
		private System.Drawing.Bitmap bitmapSharpen = null;
		private System.Drawing.Bitmap bitmapUnsharpMask = null;
        public Size ThumnailSize = Size.Empty;

		/// <summary>
		/// Allocated in the constructor, filled by InitParams, and handed to the base class as
		/// ImageParam when the unsharp mask panel is clicked.
		/// </summary>
		public UnsharpMaskParam umParam = null;
		/// <summary>
		/// Replaced with a fresh instance on every colour click, so each click sets exactly one
		/// channel and leaves the others at their defaults.
		/// </summary>
		public ColorBalanceParam cbParam = null;

		/// <summary>
		/// Each manager is constructed with this form and disposed in the Closed handler.
		/// </summary>
		private VariationManager varManager = null;
		private ColorBalanceManager cbManager = null;
		private UnsharpenMaskManager umManager = null;
		private SharpenManager spManager = null;
		private CheckBox checkBoxPreserveLuminosity;
		private Label labelMoreRed;
		private System.Windows.Forms.Panel panelDarker;
		private System.Windows.Forms.Panel panelMoreBlue;
		private System.Windows.Forms.Panel panelNormal;
		private System.Windows.Forms.Panel panelMoreCyan;
		private System.Windows.Forms.Panel panelLighter;
		private System.Windows.Forms.Panel panelMoreGreen;
		private Label labelDarker;
		private Label labelNormal;
		private Label labelLighter;
		private Label labelMoreCyan;
		private Label labelMoreGreen;
		private Label labelMoreBlue;
		private LayoutControl.Controls.TableControl tableControl1;
		private LayoutControl.Controls.RowControl rowControl1;
		private LayoutControl.Controls.RowControl rowControl2;
		private LayoutControl.Controls.RowControl rowControl3;
		private LayoutControl.Controls.RowControl rowControl4;
		private LayoutControl.Controls.RowControl rowControl5;
		private LayoutControl.Controls.RowControl rowControl6;
		private LayoutControl.Controls.ColumnControl columnControl1;
		private LayoutControl.Controls.ColumnControl columnControl2;
		private LayoutControl.Controls.ColumnControl columnControl3;
		private LayoutControl.Controls.ColumnControl columnControl4;
		private LayoutControl.Controls.ColumnControl columnControl5;
		private LayoutControl.Controls.ColumnControl columnControl6;
		private LayoutControl.Controls.ColumnControl columnControl7;
		private LayoutControl.Controls.ColumnControl columnControl8;
		private LayoutControl.Controls.ColumnControl columnControl9;
		private LayoutControl.Controls.ColumnControl columnControl10;
		private LayoutControl.Controls.ColumnControl columnControl11;
		private LayoutControl.Controls.ColumnControl columnControl12;
		private LayoutControl.Controls.ColumnControl columnControl13;
		private LayoutControl.Controls.ColumnControl columnControl14;
		private LayoutControl.Controls.ColumnControl columnControl15;
		private LayoutControl.Controls.ColumnControl columnControl16;
		private LayoutControl.Controls.ColumnControl columnControl17;
		private LayoutControl.Controls.ColumnControl columnControl18;
		private LayoutControl.Controls.ColumnControl columnControl19;
		private LayoutControl.Controls.ColumnControl columnControl20;
		private LayoutControl.Controls.ColumnControl columnControl21;
		private LayoutControl.Controls.ColumnControl columnControl22;
		private LayoutControl.Controls.ColumnControl columnControl23;
		private LayoutControl.Controls.ColumnControl columnControl24;
		private Label labelSharpen;
		private Label labelSharpenMore;
		private LayoutControl.Controls.ColumnControl columnControl25;
		private LayoutControl.Controls.ColumnControl columnControl26;
		private LayoutControl.Controls.ColumnControl columnControl27;
		private LayoutControl.Controls.ColumnControl columnControl28;
		private LayoutControl.Controls.ColumnControl columnControl29;
		private LayoutControl.Controls.ColumnControl columnControl30;
		private System.Windows.Forms.Panel panelBlure;
		private Label labelBlure;
		/// <summary>
		/// These are step sizes for the variation clicks. InitParams overwrites them during
		/// construction.
		/// </summary>
		public int cyan = 0;
		public int red = 0;
		public int magenta = 0;
		public int green = 0;
		public int yellow = 0;
		public int blue = 0;
		public int brightness = 0;
		public int blur = 0;
		public int sharpen = 0;
		private System.Windows.Forms.Panel panelMoreMagenta;
		private Label labelMoreMagenta;
		private Label labelMoreYellow;
		private System.Windows.Forms.Panel panelSharpen;
		private System.Windows.Forms.Panel panelUnsharpMask;
		/// <summary>
		/// Copied into the viewers' Rotation and passed to every thumbnail paint, so previews and
		/// thumbnails turn by the same amount.
		/// </summary>
		private int rotation = 0;
		private System.Windows.Forms.ImageList imageListIcons;
		private XPButton xpButtonHelp;
		private IContainer components;
		#endregion

		#region constructor/deconstructor

		/// <summary>
		/// original must not be null. before may be null, and that choice fixes which tabs exist
		/// and which page the edits start from.
		/// </summary>
		public PhotoVariationForm(System.Drawing.Bitmap original, System.Drawing.Bitmap before,int rot)
		{
			// Every later step touches designer controls, so this must run first.
			InitializeComponent();
			if (before != null)
			{
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				// Checked is false here, which matches the control's default, so this assignment
				// does not raise CheckedChanged during construction.
				checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				// Without a before image there is nothing to switch to, so the use-original
				// controls are hidden and the original stays the only source.
				checkBoxUseOriginal.Visible = false;
				linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}
			
			// InitTabPages reads useOriginal, so it must follow the branch above. The Before tab
			// exists only when a before image was passed.
			InitTabPages();
			// This lays out against the current form size and calls InitProgressControls while the
			// progress controls are still children of the form.
			ResizeControls();
			// Created before any revert can call Clear on it.
			commandManager = new CommandManager();
			// The rotation has to be stored before InitializePhotoViewers, which copies it into
			// every viewer.
			this.rotation = rot;
			InitializePhotoViewers(original, before);
			this.checkBoxPreserveLuminosity.Checked = true;
			this.radioButtonMidtons.Checked = true;
			// Reparenting moves the cancel button and bar into the status bar. Both stay hidden
			// until DoBegin shows them.
			this.xpButtonProgressCancel.Parent = this.statusBarEditForm;
			this.progressBarEdit.Parent  = this.statusBarEditForm;
			this.xpButtonProgressCancel.Visible = false;
			this.progressBarEdit.Visible = false;
			this.umParam = new UnsharpMaskParam();
			this.cbParam = new ColorBalanceParam();
			// Both parameter objects exist before the managers are built, so a manager can reach
			// them through the form.
			this.cbManager = new ColorBalanceManager(this);
			this.umManager = new UnsharpenMaskManager(this);
			this.spManager = new SharpenManager(this);
			this.varManager = new VariationManager(this);
			// InitParams writes into umParam, so it must follow the allocation above.
			this.InitParams();
			// This runs a second time after the reparenting above, so the bar and button are
			// placed in status bar coordinates instead of form coordinates.
			this.InitProgressControls();
		}

		protected override void Dispose( bool disposing )
		{
			// Only the designer components are released here. Pages and viewers are released in
			// the Closing handler, and thumbnails and managers in the Closed handler.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form stuff

		/// <summary>
		/// Builds a tab control with four viewer tabs and a top-right box holding OK, Cancel,
		/// Revert, Help, the tonal radios and the use-original pair. It also builds a six-row table
		/// in which panel rows alternate with label rows, with a 10 pixel spacer column between the
		/// colour columns and the tone columns. All Click, Paint and form event handlers are wired
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoVariationForm));
			this.xpButtonProgressCancel = new XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.progressBarEdit = new System.Windows.Forms.ProgressBar();
			this.statusBarEditForm = new System.Windows.Forms.StatusBar();
			this.statusBarPanelProgress = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelButton = new System.Windows.Forms.StatusBarPanel();
			this.linkLabelUseOriginal = new LinkLabel();
			this.checkBoxUseOriginal = new CheckBox();
			this.xpButtonRevert = new XPButton();
			this.xpButtonCancel = new XPButton();
			this.xpButtonOk = new XPButton();
			this.tabControlEditPhoto = new TabControl();
			this.tabPageOriginal = new TabPage();
			this.panelOriginal = new System.Windows.Forms.Panel();
			this.photoViewerOriginal = new BrileTor.PhotoDialog.PhotoViewer();
			this.tabPageAfter = new TabPage();
			this.panelAfter = new System.Windows.Forms.Panel();
			this.photoViewerAfter = new BrileTor.PhotoDialog.PhotoViewer();
			this.tabPageBefore = new TabPage();
			this.panelBefore = new System.Windows.Forms.Panel();
			this.photoViewerBefore = new BrileTor.PhotoDialog.PhotoViewer();
			this.tabPageBeforeAfter = new TabPage();
			this.groupBoxBeforeAfterRight = new GroupBox();
			this.panelBAAfter = new System.Windows.Forms.Panel();
			this.photoViewerBAAfter = new BrileTor.PhotoDialog.PhotoViewer();
			this.splitterBeforeAfter = new Splitter();
			this.groupBoxBeforeAfterLeft = new GroupBox();
			this.panelBABefore = new System.Windows.Forms.Panel();
			this.photoViewerBABefore = new BrileTor.PhotoDialog.PhotoViewer();

			this.groupBoxTopRight = new GroupBox();
			this.xpButtonHelp = new XPButton();
			this.checkBoxPreserveLuminosity = new CheckBox();
			this.radioButtonMidtons = new RadioButton();
			this.radioButtonHighligts = new RadioButton();
			this.radioButtonShadows = new RadioButton();
			
			this.groupBoxVariations = new GroupBox();
			this.tableControl1 = new LayoutControl.Controls.TableControl();
			this.rowControl1 = new LayoutControl.Controls.RowControl();
			this.columnControl1 = new LayoutControl.Controls.ColumnControl();
			this.panelMoreGreen = new System.Windows.Forms.Panel();
			this.columnControl2 = new LayoutControl.Controls.ColumnControl();
			this.panelMoreMagenta = new System.Windows.Forms.Panel();
			this.columnControl25 = new LayoutControl.Controls.ColumnControl();
			this.columnControl3 = new LayoutControl.Controls.ColumnControl();
			this.panelLighter = new System.Windows.Forms.Panel();
			this.columnControl4 = new LayoutControl.Controls.ColumnControl();
			this.panelBlure = new System.Windows.Forms.Panel();
			this.rowControl2 = new LayoutControl.Controls.RowControl();
			this.columnControl5 = new LayoutControl.Controls.ColumnControl();
			this.labelMoreGreen = new System.Windows.Forms.Label();
			this.columnControl6 = new LayoutControl.Controls.ColumnControl();
			this.labelMoreMagenta = new System.Windows.Forms.Label();
			this.columnControl26 = new LayoutControl.Controls.ColumnControl();
			this.columnControl7 = new LayoutControl.Controls.ColumnControl();
			this.labelLighter = new System.Windows.Forms.Label();
			this.columnControl8 = new LayoutControl.Controls.ColumnControl();
			this.labelBlure = new System.Windows.Forms.Label();
			this.rowControl3 = new LayoutControl.Controls.RowControl();
			this.columnControl9 = new LayoutControl.Controls.ColumnControl();
			this.panelMoreBlue = new System.Windows.Forms.Panel();
			this.columnControl10 = new LayoutControl.Controls.ColumnControl();
			this.panelMoreYellow = new System.Windows.Forms.Panel();
			this.columnControl27 = new LayoutControl.Controls.ColumnControl();
			this.columnControl11 = new LayoutControl.Controls.ColumnControl();
			this.panelNormal = new System.Windows.Forms.Panel();
			this.columnControl12 = new LayoutControl.Controls.ColumnControl();
			this.panelSharpen = new System.Windows.Forms.Panel();
			this.rowControl4 = new LayoutControl.Controls.RowControl();
			this.columnControl13 = new LayoutControl.Controls.ColumnControl();
			this.labelMoreBlue = new System.Windows.Forms.Label();
			this.columnControl14 = new LayoutControl.Controls.ColumnControl();
			this.labelMoreYellow = new System.Windows.Forms.Label();
			this.columnControl28 = new LayoutControl.Controls.ColumnControl();
			this.columnControl15 = new LayoutControl.Controls.ColumnControl();
			this.labelNormal = new System.Windows.Forms.Label();
			this.columnControl16 = new LayoutControl.Controls.ColumnControl();
			this.labelSharpen = new System.Windows.Forms.Label();
			this.rowControl5 = new LayoutControl.Controls.RowControl();
			this.columnControl17 = new LayoutControl.Controls.ColumnControl();
			this.panelMoreRed = new System.Windows.Forms.Panel();
			this.columnControl18 = new LayoutControl.Controls.ColumnControl();
			this.panelMoreCyan = new System.Windows.Forms.Panel();
			this.columnControl29 = new LayoutControl.Controls.ColumnControl();
			this.columnControl19 = new LayoutControl.Controls.ColumnControl();
			this.panelDarker = new System.Windows.Forms.Panel();
			this.columnControl20 = new LayoutControl.Controls.ColumnControl();
			this.panelUnsharpMask = new System.Windows.Forms.Panel();
			this.rowControl6 = new LayoutControl.Controls.RowControl();
			this.columnControl21 = new LayoutControl.Controls.ColumnControl();
			this.labelMoreRed = new System.Windows.Forms.Label();
			this.columnControl22 = new LayoutControl.Controls.ColumnControl();
			this.labelMoreCyan = new System.Windows.Forms.Label();
			this.columnControl30 = new LayoutControl.Controls.ColumnControl();
			this.columnControl23 = new LayoutControl.Controls.ColumnControl();
			this.labelDarker = new System.Windows.Forms.Label();
			this.columnControl24 = new LayoutControl.Controls.ColumnControl();
			this.labelSharpenMore = new System.Windows.Forms.Label();
			

			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelButton)).BeginInit();
			this.tabControlEditPhoto.SuspendLayout();
			this.tabPageOriginal.SuspendLayout();
			this.panelOriginal.SuspendLayout();
			this.tabPageAfter.SuspendLayout();
			this.panelAfter.SuspendLayout();
			this.tabPageBefore.SuspendLayout();
			this.panelBefore.SuspendLayout();
			this.tabPageBeforeAfter.SuspendLayout();
			this.groupBoxBeforeAfterRight.SuspendLayout();
			this.panelBAAfter.SuspendLayout();
			this.groupBoxBeforeAfterLeft.SuspendLayout();
			this.panelBABefore.SuspendLayout();
			this.groupBoxTopRight.SuspendLayout();
			this.groupBoxVariations.SuspendLayout();
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.columnControl4.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl5.SuspendLayout();
			this.columnControl6.SuspendLayout();
			this.columnControl7.SuspendLayout();
			this.columnControl8.SuspendLayout();
			this.rowControl3.SuspendLayout();
			this.columnControl9.SuspendLayout();
			this.columnControl10.SuspendLayout();
			this.columnControl11.SuspendLayout();
			this.columnControl12.SuspendLayout();
			this.rowControl4.SuspendLayout();
			this.columnControl13.SuspendLayout();
			this.columnControl14.SuspendLayout();
			this.columnControl15.SuspendLayout();
			this.columnControl16.SuspendLayout();
			this.rowControl5.SuspendLayout();
			this.columnControl17.SuspendLayout();
			this.columnControl18.SuspendLayout();
			this.columnControl19.SuspendLayout();
			this.columnControl20.SuspendLayout();
			this.rowControl6.SuspendLayout();
			this.columnControl21.SuspendLayout();
			this.columnControl22.SuspendLayout();
			this.columnControl23.SuspendLayout();
			this.columnControl24.SuspendLayout();
			this.SuspendLayout();
			// 
			// xpButtonProgressCancel
			// 
			this.xpButtonProgressCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonProgressCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonProgressCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonProgressCancel.ImageIndex = 0;
			this.xpButtonProgressCancel.ImageList = this.imageListIcons;
			this.xpButtonProgressCancel.Location = new System.Drawing.Point(568, 680);
			this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
			this.xpButtonProgressCancel.Pressed = false;
			this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
			this.xpButtonProgressCancel.TabIndex = 16;
			this.xpButtonProgressCancel.Text = "Cancel";
			this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.OK;
			this.xpButtonProgressCancel.Click += new System.EventHandler(this.xpButtonProgressCancel_Click);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// progressBarEdit
			// 
			this.progressBarEdit.Location = new System.Drawing.Point(376, 680);
			this.progressBarEdit.Name = "progressBarEdit";
			this.progressBarEdit.Size = new System.Drawing.Size(100, 24);
			this.progressBarEdit.TabIndex = 15;
			// 
			// statusBarEditForm
			// 
			this.statusBarEditForm.Location = new System.Drawing.Point(0, 724);
			this.statusBarEditForm.Name = "statusBarEditForm";
			this.statusBarEditForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelProgress,
            this.statusBarPanelButton});
			this.statusBarEditForm.ShowPanels = true;
			this.statusBarEditForm.Size = new System.Drawing.Size(760, 22);
			this.statusBarEditForm.TabIndex = 14;
			// 
			// statusBarPanelProgress
			// 
			this.statusBarPanelProgress.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelProgress.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelProgress.MinWidth = 500;
			this.statusBarPanelProgress.Width = 654;
			// 
			// statusBarPanelButton
			// 
			this.statusBarPanelButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelButton.MinWidth = 90;
			this.statusBarPanelButton.Width = 90;
			// 
			// linkLabelUseOriginal
			// 
			this.linkLabelUseOriginal.Location = new System.Drawing.Point(32, 176);
			this.linkLabelUseOriginal.Name = "linkLabelUseOriginal";
			this.linkLabelUseOriginal.Size = new System.Drawing.Size(72, 24);
			this.linkLabelUseOriginal.TabIndex = 10;
			this.linkLabelUseOriginal.TabStop = true;
			this.linkLabelUseOriginal.Text = "Use Original";
			this.linkLabelUseOriginal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxUseOriginal
			// 
			this.checkBoxUseOriginal.Location = new System.Drawing.Point(16, 176);
			this.checkBoxUseOriginal.Name = "checkBoxUseOriginal";
			this.checkBoxUseOriginal.Size = new System.Drawing.Size(16, 24);
			this.checkBoxUseOriginal.TabIndex = 9;
			this.checkBoxUseOriginal.CheckedChanged += new System.EventHandler(this.checkBoxUseOriginal_CheckedChanged);
			// 
			// xpButtonRevert
			// 
			this.xpButtonRevert.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRevert.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRevert.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonRevert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRevert.ImageIndex = 2;
			this.xpButtonRevert.ImageList = this.imageListIcons;
			this.xpButtonRevert.Location = new System.Drawing.Point(144, 104);
			this.xpButtonRevert.Name = "xpButtonRevert";
			this.xpButtonRevert.Pressed = false;
			this.xpButtonRevert.TabIndex = 6;
			this.xpButtonRevert.Text = "Re&vert";
			this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.OK;
			this.xpButtonRevert.Click += new System.EventHandler(this.xpButtonRevert_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 0;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(144, 64);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 1;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.OK;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageIndex = 1;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(144, 24);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 0;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.OK;
			// 
			// tabControlEditPhoto
			// 
			this.tabControlEditPhoto.Controls.Add(this.tabPageOriginal);
			this.tabControlEditPhoto.Controls.Add(this.tabPageAfter);
			this.tabControlEditPhoto.Controls.Add(this.tabPageBefore);
			this.tabControlEditPhoto.Controls.Add(this.tabPageBeforeAfter);
			this.tabControlEditPhoto.Location = new System.Drawing.Point(8, 8);
			this.tabControlEditPhoto.Name = "tabControlEditPhoto";
			this.tabControlEditPhoto.SelectedIndex = 0;
			this.tabControlEditPhoto.Size = new System.Drawing.Size(480, 232);
			this.tabControlEditPhoto.TabIndex = 7;
			// 
			// tabPageOriginal
			// 
			this.tabPageOriginal.Controls.Add(this.panelOriginal);
			this.tabPageOriginal.Location = new System.Drawing.Point(4, 22);
			this.tabPageOriginal.Name = "tabPageOriginal";
			this.tabPageOriginal.Size = new System.Drawing.Size(472, 206);
			this.tabPageOriginal.TabIndex = 0;
			this.tabPageOriginal.Text = "Original";
			// 
			// panelOriginal
			// 
			this.panelOriginal.Controls.Add(this.photoViewerOriginal);
			this.panelOriginal.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOriginal.Location = new System.Drawing.Point(0, 0);
			this.panelOriginal.Name = "panelOriginal";
			this.panelOriginal.Size = new System.Drawing.Size(472, 206);
			this.panelOriginal.TabIndex = 1;
			// 
			// photoViewerOriginal
			// 
			this.photoViewerOriginal.AspectRatio = 1F;
			this.photoViewerOriginal.AutoScroll = true;
			this.photoViewerOriginal.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MouseNone;
			this.photoViewerOriginal.mParent = this.panelOriginal;
			this.photoViewerOriginal.Name = "photoViewerOriginal";
			this.photoViewerOriginal.ObjectSelected = false;
			this.photoViewerOriginal.Page = null;
			this.photoViewerOriginal.Rotation = 0F;
			this.photoViewerOriginal.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerOriginal.ShowGrid = false;
			this.photoViewerOriginal.Size = new System.Drawing.Size(472, 206);
			this.photoViewerOriginal.TabIndex = 1;
			this.photoViewerOriginal.ZoomFactor = 1F;
			// 
			// tabPageAfter
			// 
			this.tabPageAfter.Controls.Add(this.panelAfter);
			this.tabPageAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageAfter.Name = "tabPageAfter";
			this.tabPageAfter.Size = new System.Drawing.Size(472, 206);
			this.tabPageAfter.TabIndex = 2;
			this.tabPageAfter.Text = "After";
			this.tabPageAfter.Visible = false;
			// 
			// panelAfter
			// 
			this.panelAfter.Controls.Add(this.photoViewerAfter);
			this.panelAfter.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAfter.Location = new System.Drawing.Point(0, 0);
			this.panelAfter.Name = "panelAfter";
			this.panelAfter.Size = new System.Drawing.Size(472, 206);
			this.panelAfter.TabIndex = 1;
			// 
			// photoViewerAfter
			// 
			this.photoViewerAfter.AspectRatio = 1F;
			this.photoViewerAfter.AutoScroll = true;
			this.photoViewerAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MouseNone;
			this.photoViewerAfter.mParent = this.panelAfter;
			this.photoViewerAfter.Name = "photoViewerAfter";
			this.photoViewerAfter.ObjectSelected = false;
			this.photoViewerAfter.Page = null;
			this.photoViewerAfter.Rotation = 0F;
			this.photoViewerAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerAfter.ShowGrid = false;
			this.photoViewerAfter.Size = new System.Drawing.Size(472, 206);
			this.photoViewerAfter.TabIndex = 1;
			this.photoViewerAfter.ZoomFactor = 1F;
			// 
			// tabPageBefore
			// 
			this.tabPageBefore.Controls.Add(this.panelBefore);
			this.tabPageBefore.Location = new System.Drawing.Point(4, 22);
			this.tabPageBefore.Name = "tabPageBefore";
			this.tabPageBefore.Size = new System.Drawing.Size(472, 206);
			this.tabPageBefore.TabIndex = 1;
			this.tabPageBefore.Text = "Before";
			this.tabPageBefore.Visible = false;
			// 
			// panelBefore
			// 
			this.panelBefore.Controls.Add(this.photoViewerBefore);
			this.panelBefore.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBefore.Location = new System.Drawing.Point(0, 0);
			this.panelBefore.Name = "panelBefore";
			this.panelBefore.Size = new System.Drawing.Size(472, 206);
			this.panelBefore.TabIndex = 0;
			// 
			// photoViewerBefore
			// 
			this.photoViewerBefore.AspectRatio = 1F;
			this.photoViewerBefore.AutoScroll = true;
			this.photoViewerBefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MouseNone;
			this.photoViewerBefore.mParent = this.panelBefore;
			this.photoViewerBefore.Name = "photoViewerBefore";
			this.photoViewerBefore.ObjectSelected = false;
			this.photoViewerBefore.Page = null;
			this.photoViewerBefore.Rotation = 0F;
			this.photoViewerBefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBefore.ShowGrid = false;
			this.photoViewerBefore.Size = new System.Drawing.Size(472, 206);
			this.photoViewerBefore.TabIndex = 1;
			this.photoViewerBefore.ZoomFactor = 1F;
			// 
			// tabPageBeforeAfter
			// 
			this.tabPageBeforeAfter.Controls.Add(this.groupBoxBeforeAfterRight);
			this.tabPageBeforeAfter.Controls.Add(this.splitterBeforeAfter);
			this.tabPageBeforeAfter.Controls.Add(this.groupBoxBeforeAfterLeft);
			this.tabPageBeforeAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageBeforeAfter.Name = "tabPageBeforeAfter";
			this.tabPageBeforeAfter.Size = new System.Drawing.Size(472, 206);
			this.tabPageBeforeAfter.TabIndex = 3;
			this.tabPageBeforeAfter.Text = "Before & After";
			this.tabPageBeforeAfter.Visible = false;
			// 
			// groupBoxBeforeAfterRight
			// 
			this.groupBoxBeforeAfterRight.Controls.Add(this.panelBAAfter);
			this.groupBoxBeforeAfterRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxBeforeAfterRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBeforeAfterRight.Location = new System.Drawing.Point(214, 0);
			this.groupBoxBeforeAfterRight.Name = "groupBoxBeforeAfterRight";
			this.groupBoxBeforeAfterRight.Size = new System.Drawing.Size(258, 206);
			this.groupBoxBeforeAfterRight.TabIndex = 4;
			this.groupBoxBeforeAfterRight.TabStop = false;
			// 
			// panelBAAfter
			// 
			this.panelBAAfter.Controls.Add(this.photoViewerBAAfter);
			this.panelBAAfter.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBAAfter.Location = new System.Drawing.Point(3, 16);
			this.panelBAAfter.Name = "panelBAAfter";
			this.panelBAAfter.Size = new System.Drawing.Size(252, 187);
			this.panelBAAfter.TabIndex = 1;
			// 
			// photoViewerBAAfter
			// 
			this.photoViewerBAAfter.AspectRatio = 1F;
			this.photoViewerBAAfter.AutoScroll = true;
			this.photoViewerBAAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBAAfter.KeepAspectRatio = false;
			this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MouseNone;
			this.photoViewerBAAfter.mParent = this.panelBAAfter;
			this.photoViewerBAAfter.Name = "photoViewerBAAfter";
			this.photoViewerBAAfter.ObjectSelected = false;
			this.photoViewerBAAfter.Page = null;
			this.photoViewerBAAfter.Rotation = 0F;
			this.photoViewerBAAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBAAfter.ShowGrid = false;
			this.photoViewerBAAfter.Size = new System.Drawing.Size(252, 187);
			this.photoViewerBAAfter.TabIndex = 1;
			this.photoViewerBAAfter.ZoomFactor = 1F;
			// 
			// splitterBeforeAfter
			// 
			this.splitterBeforeAfter.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterBeforeAfter.Location = new System.Drawing.Point(184, 0);
			this.splitterBeforeAfter.Name = "splitterBeforeAfter";
			this.splitterBeforeAfter.Size = new System.Drawing.Size(30, 206);
			this.splitterBeforeAfter.TabIndex = 3;
			this.splitterBeforeAfter.TabStop = false;
			// 
			// groupBoxBeforeAfterLeft
			// 
			this.groupBoxBeforeAfterLeft.Controls.Add(this.panelBABefore);
			this.groupBoxBeforeAfterLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxBeforeAfterLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBeforeAfterLeft.Location = new System.Drawing.Point(0, 0);
			this.groupBoxBeforeAfterLeft.Name = "groupBoxBeforeAfterLeft";
			this.groupBoxBeforeAfterLeft.Size = new System.Drawing.Size(184, 206);
			this.groupBoxBeforeAfterLeft.TabIndex = 2;
			this.groupBoxBeforeAfterLeft.TabStop = false;
			// 
			// panelBABefore
			// 
			this.panelBABefore.Controls.Add(this.photoViewerBABefore);
			this.panelBABefore.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBABefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBABefore.Location = new System.Drawing.Point(3, 16);
			this.panelBABefore.Name = "panelBABefore";
			this.panelBABefore.Size = new System.Drawing.Size(178, 187);
			this.panelBABefore.TabIndex = 0;
			// 
			// photoViewerBABefore
			// 
			this.photoViewerBABefore.AspectRatio = 1F;
			this.photoViewerBABefore.AutoScroll = true;
			this.photoViewerBABefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBABefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.MouseNone;
			this.photoViewerBABefore.mParent = this.panelBABefore;
			this.photoViewerBABefore.Name = "photoViewerBABefore";
			this.photoViewerBABefore.ObjectSelected = false;
			this.photoViewerBABefore.Page = null;
			this.photoViewerBABefore.Rotation = 0F;
			this.photoViewerBABefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBABefore.ShowGrid = false;
			this.photoViewerBABefore.Size = new System.Drawing.Size(178, 187);
			this.photoViewerBABefore.TabIndex = 1;
			this.photoViewerBABefore.ZoomFactor = 1F;
			// 
			// groupBoxTopRight
			// 
			this.groupBoxTopRight.Controls.Add(this.xpButtonHelp);
			this.groupBoxTopRight.Controls.Add(this.checkBoxPreserveLuminosity);
			this.groupBoxTopRight.Controls.Add(this.radioButtonMidtons);
			this.groupBoxTopRight.Controls.Add(this.radioButtonHighligts);
			this.groupBoxTopRight.Controls.Add(this.radioButtonShadows);
			this.groupBoxTopRight.Controls.Add(this.xpButtonRevert);
			this.groupBoxTopRight.Controls.Add(this.checkBoxUseOriginal);
			this.groupBoxTopRight.Controls.Add(this.xpButtonCancel);
			this.groupBoxTopRight.Controls.Add(this.xpButtonOk);
			this.groupBoxTopRight.Controls.Add(this.linkLabelUseOriginal);
			this.groupBoxTopRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTopRight.Location = new System.Drawing.Point(504, 24);
			this.groupBoxTopRight.Name = "groupBoxTopRight";
			this.groupBoxTopRight.Size = new System.Drawing.Size(240, 216);
			this.groupBoxTopRight.TabIndex = 8;
			this.groupBoxTopRight.TabStop = false;
			// 
			// xpButtonHelp
			// 
			this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 3;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(144, 144);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 12;
			this.xpButtonHelp.Text = "&Help";
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.OK;
			this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
			// 
			// checkBoxPreserveLuminosity
			// 
			this.checkBoxPreserveLuminosity.Checked = true;
			this.checkBoxPreserveLuminosity.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxPreserveLuminosity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPreserveLuminosity.Location = new System.Drawing.Point(16, 128);
			this.checkBoxPreserveLuminosity.Name = "checkBoxPreserveLuminosity";
			this.checkBoxPreserveLuminosity.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPreserveLuminosity.TabIndex = 11;
			this.checkBoxPreserveLuminosity.Text = "Preserve Luminosity";
			// 
			// radioButtonMidtons
			// 
			this.radioButtonMidtons.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonMidtons.Location = new System.Drawing.Point(16, 60);
			this.radioButtonMidtons.Name = "radioButtonMidtons";
			this.radioButtonMidtons.TabIndex = 2;
			this.radioButtonMidtons.Text = "Midtons";
			// 
			// radioButtonHighligts
			// 
			this.radioButtonHighligts.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonHighligts.Location = new System.Drawing.Point(16, 96);
			this.radioButtonHighligts.Name = "radioButtonHighligts";
			this.radioButtonHighligts.TabIndex = 1;
			this.radioButtonHighligts.Text = "Highlights";
			// 
			// radioButtonShadows
			// 
			this.radioButtonShadows.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonShadows.Location = new System.Drawing.Point(16, 24);
			this.radioButtonShadows.Name = "radioButtonShadows";
			this.radioButtonShadows.TabIndex = 0;
			this.radioButtonShadows.Text = "Shadows";
			// 
			// groupBoxVariations
			// 
			this.groupBoxVariations.Controls.Add(this.tableControl1);
			this.groupBoxVariations.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxVariations.Location = new System.Drawing.Point(16, 256);
			this.groupBoxVariations.Name = "groupBoxVariations";
			this.groupBoxVariations.Size = new System.Drawing.Size(728, 408);
			this.groupBoxVariations.TabIndex = 9;
			this.groupBoxVariations.TabStop = false;
			// 
			// tableControl1
			// 
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Controls.Add(this.rowControl2);
			this.tableControl1.Controls.Add(this.rowControl3);
			this.tableControl1.Controls.Add(this.rowControl4);
			this.tableControl1.Controls.Add(this.rowControl5);
			this.tableControl1.Controls.Add(this.rowControl6);
			this.tableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableControl1.Location = new System.Drawing.Point(3, 16);
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Size = new System.Drawing.Size(722, 389);
			this.tableControl1.Space = 0;
			this.tableControl1.TabIndex = 10;
			// 
			// rowControl1
			// 
			this.rowControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl25);
			this.rowControl1.Controls.Add(this.columnControl3);
			this.rowControl1.Controls.Add(this.columnControl4);
			this.rowControl1.HeightPercent = 30;
			this.rowControl1.HeightPixel = 0;
			this.rowControl1.HeightTyp = LayoutControl.Controls.HeightMeasurement.Percentual;
			this.rowControl1.Location = new System.Drawing.Point(0, 0);
			this.rowControl1.Name = "rowControl1";
			this.rowControl1.Size = new System.Drawing.Size(722, 111);
			this.rowControl1.Space = 0;
			this.rowControl1.TabIndex = 0;
			// 
			// columnControl1
			// 
			this.columnControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl1.Controls.Add(this.panelMoreGreen);
			this.columnControl1.Location = new System.Drawing.Point(0, 0);
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.Size = new System.Drawing.Size(178, 111);
			this.columnControl1.Space = 0;
			this.columnControl1.TabIndex = 0;
			this.columnControl1.WidthPercent = 0;
			this.columnControl1.WidthPixel = 0;
			// 
			// panelMoreGreen
			// 
			this.panelMoreGreen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelMoreGreen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMoreGreen.Location = new System.Drawing.Point(0, 0);
			this.panelMoreGreen.Name = "panelMoreGreen";
			this.panelMoreGreen.Size = new System.Drawing.Size(178, 111);
			this.panelMoreGreen.TabIndex = 1;
			this.panelMoreGreen.Click += new System.EventHandler(this.panelMoreGreen_Click);
			this.panelMoreGreen.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMoreGreen_Paint);
			// 
			// columnControl2
			// 
			this.columnControl2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl2.Controls.Add(this.panelMoreMagenta);
			this.columnControl2.Location = new System.Drawing.Point(178, 0);
			this.columnControl2.Name = "columnControl2";
			this.columnControl2.Size = new System.Drawing.Size(178, 111);
			this.columnControl2.Space = 0;
			this.columnControl2.TabIndex = 1;
			this.columnControl2.WidthPercent = 0;
			this.columnControl2.WidthPixel = 0;
			// 
			// panelMoreMagenta
			// 
			this.panelMoreMagenta.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelMoreMagenta.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMoreMagenta.Location = new System.Drawing.Point(0, 0);
			this.panelMoreMagenta.Name = "panelMoreMagenta";
			this.panelMoreMagenta.Size = new System.Drawing.Size(178, 111);
			this.panelMoreMagenta.TabIndex = 1;
			this.panelMoreMagenta.Click += new System.EventHandler(this.panelMoreMagenta_Click);
			this.panelMoreMagenta.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMoreMagenta_Paint);
			// 
			// columnControl25
			// 
			this.columnControl25.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl25.Location = new System.Drawing.Point(356, 0);
			this.columnControl25.Name = "columnControl25";
			this.columnControl25.Size = new System.Drawing.Size(10, 111);
			this.columnControl25.Space = 0;
			this.columnControl25.TabIndex = 4;
			this.columnControl25.WidthPercent = 0;
			this.columnControl25.WidthPixel = 10;
			this.columnControl25.WidthType = LayoutControl.Controls.WidthMeasurement.Pixel;
			// 
			// columnControl3
			// 
			this.columnControl3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl3.Controls.Add(this.panelLighter);
			this.columnControl3.Location = new System.Drawing.Point(366, 0);
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.Size = new System.Drawing.Size(178, 111);
			this.columnControl3.Space = 0;
			this.columnControl3.TabIndex = 2;
			this.columnControl3.WidthPercent = 0;
			this.columnControl3.WidthPixel = 0;
			// 
			// panelLighter
			// 
			this.panelLighter.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelLighter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelLighter.Location = new System.Drawing.Point(0, 0);
			this.panelLighter.Name = "panelLighter";
			this.panelLighter.Size = new System.Drawing.Size(178, 111);
			this.panelLighter.TabIndex = 1;
			this.panelLighter.Click += new System.EventHandler(this.panelLighter_Click);
			this.panelLighter.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLighter_Paint);
			// 
			// columnControl4
			// 
			this.columnControl4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl4.Controls.Add(this.panelBlure);
			this.columnControl4.Location = new System.Drawing.Point(544, 0);
			this.columnControl4.Name = "columnControl4";
			this.columnControl4.Size = new System.Drawing.Size(178, 111);
			this.columnControl4.Space = 0;
			this.columnControl4.TabIndex = 3;
			this.columnControl4.WidthPercent = 0;
			this.columnControl4.WidthPixel = 0;
			// 
			// panelBlure
			// 
			this.panelBlure.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelBlure.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBlure.Location = new System.Drawing.Point(0, 0);
			this.panelBlure.Name = "panelBlure";
			this.panelBlure.Size = new System.Drawing.Size(178, 111);
			this.panelBlure.TabIndex = 2;
			this.panelBlure.Click += new System.EventHandler(this.panelBlure_Click);
			this.panelBlure.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBlure_Paint);
			// 
			// rowControl2
			// 
			this.rowControl2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.rowControl2.Controls.Add(this.columnControl5);
			this.rowControl2.Controls.Add(this.columnControl6);
			this.rowControl2.Controls.Add(this.columnControl26);
			this.rowControl2.Controls.Add(this.columnControl7);
			this.rowControl2.Controls.Add(this.columnControl8);
			this.rowControl2.HeightPercent = 0;
			this.rowControl2.HeightPixel = 18;
			this.rowControl2.HeightTyp = LayoutControl.Controls.HeightMeasurement.Pixel;
			this.rowControl2.Location = new System.Drawing.Point(0, 111);
			this.rowControl2.Name = "rowControl2";
			this.rowControl2.Size = new System.Drawing.Size(722, 18);
			this.rowControl2.Space = 0;
			this.rowControl2.TabIndex = 1;
			// 
			// columnControl5
			// 
			this.columnControl5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl5.Controls.Add(this.labelMoreGreen);
			this.columnControl5.Location = new System.Drawing.Point(0, 0);
			this.columnControl5.Name = "columnControl5";
			this.columnControl5.Size = new System.Drawing.Size(178, 18);
			this.columnControl5.Space = 0;
			this.columnControl5.TabIndex = 0;
			this.columnControl5.WidthPercent = 0;
			this.columnControl5.WidthPixel = 0;
			// 
			// labelMoreGreen
			// 
			this.labelMoreGreen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMoreGreen.Location = new System.Drawing.Point(0, 0);
			this.labelMoreGreen.Name = "labelMoreGreen";
			this.labelMoreGreen.Size = new System.Drawing.Size(178, 18);
			this.labelMoreGreen.TabIndex = 8;
			this.labelMoreGreen.Text = "More Green";
			this.labelMoreGreen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnControl6
			// 
			this.columnControl6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl6.Controls.Add(this.labelMoreMagenta);
			this.columnControl6.Location = new System.Drawing.Point(178, 0);
			this.columnControl6.Name = "columnControl6";
			this.columnControl6.Size = new System.Drawing.Size(178, 18);
			this.columnControl6.Space = 0;
			this.columnControl6.TabIndex = 1;
			this.columnControl6.WidthPercent = 0;
			this.columnControl6.WidthPixel = 0;
			// 
			// labelMoreMagenta
			// 
			this.labelMoreMagenta.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMoreMagenta.Location = new System.Drawing.Point(0, 0);
			this.labelMoreMagenta.Name = "labelMoreMagenta";
			this.labelMoreMagenta.Size = new System.Drawing.Size(178, 18);
			this.labelMoreMagenta.TabIndex = 6;
			this.labelMoreMagenta.Text = "More Magenta";
			this.labelMoreMagenta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnControl26
			// 
			this.columnControl26.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl26.Location = new System.Drawing.Point(356, 0);
			this.columnControl26.Name = "columnControl26";
			this.columnControl26.Size = new System.Drawing.Size(10, 18);
			this.columnControl26.Space = 0;
			this.columnControl26.TabIndex = 4;
			this.columnControl26.WidthPercent = 0;
			this.columnControl26.WidthPixel = 10;
			this.columnControl26.WidthType = LayoutControl.Controls.WidthMeasurement.Pixel;
			// 
			// columnControl7
			// 
			this.columnControl7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl7.Controls.Add(this.labelLighter);
			this.columnControl7.Location = new System.Drawing.Point(366, 0);
			this.columnControl7.Name = "columnControl7";
			this.columnControl7.Size = new System.Drawing.Size(178, 18);
			this.columnControl7.Space = 0;
			this.columnControl7.TabIndex = 2;
			this.columnControl7.WidthPercent = 0;
			this.columnControl7.WidthPixel = 0;
			// 
			// labelLighter
			// 
			this.labelLighter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelLighter.Location = new System.Drawing.Point(0, 0);
			this.labelLighter.Name = "labelLighter";
			this.labelLighter.Size = new System.Drawing.Size(178, 18);
			this.labelLighter.TabIndex = 4;
			this.labelLighter.Text = "Lighter";
			this.labelLighter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnControl8
			// 
			this.columnControl8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl8.Controls.Add(this.labelBlure);
			this.columnControl8.Location = new System.Drawing.Point(544, 0);
			this.columnControl8.Name = "columnControl8";
			this.columnControl8.Size = new System.Drawing.Size(178, 18);
			this.columnControl8.Space = 0;
			this.columnControl8.TabIndex = 3;
			this.columnControl8.WidthPercent = 0;
			this.columnControl8.WidthPixel = 0;
			// 
			// labelBlure
			// 
			this.labelBlure.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelBlure.Location = new System.Drawing.Point(0, 0);
			this.labelBlure.Name = "labelBlure";
			this.labelBlure.Size = new System.Drawing.Size(178, 18);
			this.labelBlure.TabIndex = 3;
			this.labelBlure.Text = "Blur";
			this.labelBlure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rowControl3
			// 
			this.rowControl3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.rowControl3.Controls.Add(this.columnControl9);
			this.rowControl3.Controls.Add(this.columnControl10);
			this.rowControl3.Controls.Add(this.columnControl27);
			this.rowControl3.Controls.Add(this.columnControl11);
			this.rowControl3.Controls.Add(this.columnControl12);
			this.rowControl3.HeightPercent = 30;
			this.rowControl3.HeightPixel = 0;
			this.rowControl3.HeightTyp = LayoutControl.Controls.HeightMeasurement.Percentual;
			this.rowControl3.Location = new System.Drawing.Point(0, 129);
			this.rowControl3.Name = "rowControl3";
			this.rowControl3.Size = new System.Drawing.Size(722, 111);
			this.rowControl3.Space = 0;
			this.rowControl3.TabIndex = 2;
			// 
			// columnControl9
			// 
			this.columnControl9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl9.Controls.Add(this.panelMoreBlue);
			this.columnControl9.Location = new System.Drawing.Point(0, 0);
			this.columnControl9.Name = "columnControl9";
			this.columnControl9.Size = new System.Drawing.Size(178, 111);
			this.columnControl9.Space = 0;
			this.columnControl9.TabIndex = 0;
			this.columnControl9.WidthPercent = 0;
			this.columnControl9.WidthPixel = 0;
			// 
			// panelMoreBlue
			// 
			this.panelMoreBlue.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelMoreBlue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMoreBlue.Location = new System.Drawing.Point(0, 0);
			this.panelMoreBlue.Name = "panelMoreBlue";
			this.panelMoreBlue.Size = new System.Drawing.Size(178, 111);
			this.panelMoreBlue.TabIndex = 1;
			this.panelMoreBlue.Click += new System.EventHandler(this.panelMoreBlue_Click);
			this.panelMoreBlue.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMoreBlue_Paint);
			// 
			// columnControl10
			// 
			this.columnControl10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl10.Controls.Add(this.panelMoreYellow);
			this.columnControl10.Location = new System.Drawing.Point(178, 0);
			this.columnControl10.Name = "columnControl10";
			this.columnControl10.Size = new System.Drawing.Size(178, 111);
			this.columnControl10.Space = 0;
			this.columnControl10.TabIndex = 1;
			this.columnControl10.WidthPercent = 0;
			this.columnControl10.WidthPixel = 0;
			// 
			// panelMoreYellow
			// 
			this.panelMoreYellow.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelMoreYellow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMoreYellow.Location = new System.Drawing.Point(0, 0);
			this.panelMoreYellow.Name = "panelMoreYellow";
			this.panelMoreYellow.Size = new System.Drawing.Size(178, 111);
			this.panelMoreYellow.TabIndex = 1;
			this.panelMoreYellow.Click += new System.EventHandler(this.panelMoreYellow_Click);
			this.panelMoreYellow.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMoreYellow_Paint);
			// 
			// columnControl27
			// 
			this.columnControl27.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl27.Location = new System.Drawing.Point(356, 0);
			this.columnControl27.Name = "columnControl27";
			this.columnControl27.Size = new System.Drawing.Size(10, 111);
			this.columnControl27.Space = 0;
			this.columnControl27.TabIndex = 4;
			this.columnControl27.WidthPercent = 0;
			this.columnControl27.WidthPixel = 10;
			this.columnControl27.WidthType = LayoutControl.Controls.WidthMeasurement.Pixel;
			// 
			// columnControl11
			// 
			this.columnControl11.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl11.Controls.Add(this.panelNormal);
			this.columnControl11.Location = new System.Drawing.Point(366, 0);
			this.columnControl11.Name = "columnControl11";
			this.columnControl11.Size = new System.Drawing.Size(178, 111);
			this.columnControl11.Space = 0;
			this.columnControl11.TabIndex = 2;
			this.columnControl11.WidthPercent = 0;
			this.columnControl11.WidthPixel = 0;
			// 
			// panelNormal
			// 
			this.panelNormal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelNormal.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelNormal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNormal.Location = new System.Drawing.Point(0, 0);
			this.panelNormal.Name = "panelNormal";
			this.panelNormal.Size = new System.Drawing.Size(178, 111);
			this.panelNormal.TabIndex = 1;
			this.panelNormal.Click += new System.EventHandler(this.panelNormal_Click);
			this.panelNormal.Paint += new System.Windows.Forms.PaintEventHandler(this.panelNormal_Paint);
			// 
			// columnControl12
			// 
			this.columnControl12.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl12.Controls.Add(this.panelSharpen);
			this.columnControl12.Location = new System.Drawing.Point(544, 0);
			this.columnControl12.Name = "columnControl12";
			this.columnControl12.Size = new System.Drawing.Size(178, 111);
			this.columnControl12.Space = 0;
			this.columnControl12.TabIndex = 3;
			this.columnControl12.WidthPercent = 0;
			this.columnControl12.WidthPixel = 0;
			// 
			// panelSharpen
			// 
			this.panelSharpen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelSharpen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSharpen.Location = new System.Drawing.Point(0, 0);
			this.panelSharpen.Name = "panelSharpen";
			this.panelSharpen.Size = new System.Drawing.Size(178, 111);
			this.panelSharpen.TabIndex = 2;
			this.panelSharpen.Click += new System.EventHandler(this.panelSharpen_Click);
			this.panelSharpen.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSharpen_Paint);
			// 
			// rowControl4
			// 
			this.rowControl4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.rowControl4.Controls.Add(this.columnControl13);
			this.rowControl4.Controls.Add(this.columnControl14);
			this.rowControl4.Controls.Add(this.columnControl28);
			this.rowControl4.Controls.Add(this.columnControl15);
			this.rowControl4.Controls.Add(this.columnControl16);
			this.rowControl4.HeightPercent = 0;
			this.rowControl4.HeightPixel = 18;
			this.rowControl4.HeightTyp = LayoutControl.Controls.HeightMeasurement.Pixel;
			this.rowControl4.Location = new System.Drawing.Point(0, 240);
			this.rowControl4.Name = "rowControl4";
			this.rowControl4.Size = new System.Drawing.Size(722, 18);
			this.rowControl4.Space = 0;
			this.rowControl4.TabIndex = 3;
			// 
			// columnControl13
			// 
			this.columnControl13.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl13.Controls.Add(this.labelMoreBlue);
			this.columnControl13.Location = new System.Drawing.Point(0, 0);
			this.columnControl13.Name = "columnControl13";
			this.columnControl13.Size = new System.Drawing.Size(178, 18);
			this.columnControl13.Space = 0;
			this.columnControl13.TabIndex = 0;
			this.columnControl13.WidthPercent = 0;
			this.columnControl13.WidthPixel = 0;
			// 
			// labelMoreBlue
			// 
			this.labelMoreBlue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMoreBlue.Location = new System.Drawing.Point(0, 0);
			this.labelMoreBlue.Name = "labelMoreBlue";
			this.labelMoreBlue.Size = new System.Drawing.Size(178, 18);
			this.labelMoreBlue.TabIndex = 9;
			this.labelMoreBlue.Text = "More Blue";
			this.labelMoreBlue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnControl14
			// 
			this.columnControl14.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl14.Controls.Add(this.labelMoreYellow);
			this.columnControl14.Location = new System.Drawing.Point(178, 0);
			this.columnControl14.Name = "columnControl14";
			this.columnControl14.Size = new System.Drawing.Size(178, 18);
			this.columnControl14.Space = 0;
			this.columnControl14.TabIndex = 1;
			this.columnControl14.WidthPercent = 0;
			this.columnControl14.WidthPixel = 0;
			// 
			// labelMoreYellow
			// 
			this.labelMoreYellow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMoreYellow.Location = new System.Drawing.Point(0, 0);
			this.labelMoreYellow.Name = "labelMoreYellow";
			this.labelMoreYellow.Size = new System.Drawing.Size(178, 18);
			this.labelMoreYellow.TabIndex = 5;
			this.labelMoreYellow.Text = "More Yellow";
			this.labelMoreYellow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnControl28
			// 
			this.columnControl28.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl28.Location = new System.Drawing.Point(356, 0);
			this.columnControl28.Name = "columnControl28";
			this.columnControl28.Size = new System.Drawing.Size(10, 18);
			this.columnControl28.Space = 0;
			this.columnControl28.TabIndex = 4;
			this.columnControl28.WidthPercent = 0;
			this.columnControl28.WidthPixel = 10;
			this.columnControl28.WidthType = LayoutControl.Controls.WidthMeasurement.Pixel;
			// 
			// columnControl15
			// 
			this.columnControl15.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl15.Controls.Add(this.labelNormal);
			this.columnControl15.Location = new System.Drawing.Point(366, 0);
			this.columnControl15.Name = "columnControl15";
			this.columnControl15.Size = new System.Drawing.Size(178, 18);
			this.columnControl15.Space = 0;
			this.columnControl15.TabIndex = 2;
			this.columnControl15.WidthPercent = 0;
			this.columnControl15.WidthPixel = 0;
			// 
			// labelNormal
			// 
			this.labelNormal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelNormal.Location = new System.Drawing.Point(0, 0);
			this.labelNormal.Name = "labelNormal";
			this.labelNormal.Size = new System.Drawing.Size(178, 18);
			this.labelNormal.TabIndex = 3;
			this.labelNormal.Text = "Current";
			this.labelNormal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnControl16
			// 
			this.columnControl16.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl16.Controls.Add(this.labelSharpen);
			this.columnControl16.Location = new System.Drawing.Point(544, 0);
			this.columnControl16.Name = "columnControl16";
			this.columnControl16.Size = new System.Drawing.Size(178, 18);
			this.columnControl16.Space = 0;
			this.columnControl16.TabIndex = 3;
			this.columnControl16.WidthPercent = 0;
			this.columnControl16.WidthPixel = 0;
			// 
			// labelSharpen
			// 
			this.labelSharpen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSharpen.Location = new System.Drawing.Point(0, 0);
			this.labelSharpen.Name = "labelSharpen";
			this.labelSharpen.Size = new System.Drawing.Size(178, 18);
			this.labelSharpen.TabIndex = 3;
			this.labelSharpen.Text = "Sharpen";
			this.labelSharpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rowControl5
			// 
			this.rowControl5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.rowControl5.Controls.Add(this.columnControl17);
			this.rowControl5.Controls.Add(this.columnControl18);
			this.rowControl5.Controls.Add(this.columnControl29);
			this.rowControl5.Controls.Add(this.columnControl19);
			this.rowControl5.Controls.Add(this.columnControl20);
			this.rowControl5.HeightPercent = 30;
			this.rowControl5.HeightPixel = 0;
			this.rowControl5.HeightTyp = LayoutControl.Controls.HeightMeasurement.Percentual;
			this.rowControl5.Location = new System.Drawing.Point(0, 258);
			this.rowControl5.Name = "rowControl5";
			this.rowControl5.Size = new System.Drawing.Size(722, 111);
			this.rowControl5.Space = 0;
			this.rowControl5.TabIndex = 4;
			// 
			// columnControl17
			// 
			this.columnControl17.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl17.Controls.Add(this.panelMoreRed);
			this.columnControl17.Location = new System.Drawing.Point(0, 0);
			this.columnControl17.Name = "columnControl17";
			this.columnControl17.Size = new System.Drawing.Size(178, 111);
			this.columnControl17.Space = 0;
			this.columnControl17.TabIndex = 0;
			this.columnControl17.WidthPercent = 0;
			this.columnControl17.WidthPixel = 0;
			// 
			// panelMoreRed
			// 
			this.panelMoreRed.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelMoreRed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMoreRed.Location = new System.Drawing.Point(0, 0);
			this.panelMoreRed.Name = "panelMoreRed";
			this.panelMoreRed.Size = new System.Drawing.Size(178, 111);
			this.panelMoreRed.TabIndex = 0;
			this.panelMoreRed.Click += new System.EventHandler(this.panelMoreRed_Click);
			this.panelMoreRed.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMoreRed_Paint);
			// 
			// columnControl18
			// 
			this.columnControl18.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl18.Controls.Add(this.panelMoreCyan);
			this.columnControl18.Location = new System.Drawing.Point(178, 0);
			this.columnControl18.Name = "columnControl18";
			this.columnControl18.Size = new System.Drawing.Size(178, 111);
			this.columnControl18.Space = 0;
			this.columnControl18.TabIndex = 1;
			this.columnControl18.WidthPercent = 0;
			this.columnControl18.WidthPixel = 0;
			// 
			// panelMoreCyan
			// 
			this.panelMoreCyan.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelMoreCyan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMoreCyan.Location = new System.Drawing.Point(0, 0);
			this.panelMoreCyan.Name = "panelMoreCyan";
			this.panelMoreCyan.Size = new System.Drawing.Size(178, 111);
			this.panelMoreCyan.TabIndex = 1;
			this.panelMoreCyan.Click += new System.EventHandler(this.panelMoreCyan_Click);
			this.panelMoreCyan.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMoreCyan_Paint);
			// 
			// columnControl29
			// 
			this.columnControl29.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl29.Location = new System.Drawing.Point(356, 0);
			this.columnControl29.Name = "columnControl29";
			this.columnControl29.Size = new System.Drawing.Size(10, 111);
			this.columnControl29.Space = 0;
			this.columnControl29.TabIndex = 4;
			this.columnControl29.WidthPercent = 0;
			this.columnControl29.WidthPixel = 10;
			this.columnControl29.WidthType = LayoutControl.Controls.WidthMeasurement.Pixel;
			// 
			// columnControl19
			// 
			this.columnControl19.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl19.Controls.Add(this.panelDarker);
			this.columnControl19.Location = new System.Drawing.Point(366, 0);
			this.columnControl19.Name = "columnControl19";
			this.columnControl19.Size = new System.Drawing.Size(178, 111);
			this.columnControl19.Space = 0;
			this.columnControl19.TabIndex = 2;
			this.columnControl19.WidthPercent = 0;
			this.columnControl19.WidthPixel = 0;
			// 
			// panelDarker
			// 
			this.panelDarker.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelDarker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDarker.Location = new System.Drawing.Point(0, 0);
			this.panelDarker.Name = "panelDarker";
			this.panelDarker.Size = new System.Drawing.Size(178, 111);
			this.panelDarker.TabIndex = 1;
			this.panelDarker.Click += new System.EventHandler(this.panelDarker_Click);
			this.panelDarker.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDarker_Paint);
			// 
			// columnControl20
			// 
			this.columnControl20.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl20.Controls.Add(this.panelUnsharpMask);
			this.columnControl20.Location = new System.Drawing.Point(544, 0);
			this.columnControl20.Name = "columnControl20";
			this.columnControl20.Size = new System.Drawing.Size(178, 111);
			this.columnControl20.Space = 0;
			this.columnControl20.TabIndex = 3;
			this.columnControl20.WidthPercent = 0;
			this.columnControl20.WidthPixel = 0;
			// 
			// panelUnsharpMask
			// 
			this.panelUnsharpMask.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelUnsharpMask.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelUnsharpMask.Location = new System.Drawing.Point(0, 0);
			this.panelUnsharpMask.Name = "panelUnsharpMask";
			this.panelUnsharpMask.Size = new System.Drawing.Size(178, 111);
			this.panelUnsharpMask.TabIndex = 2;
			this.panelUnsharpMask.Click += new System.EventHandler(this.panelUnSharpmask_Click);
			this.panelUnsharpMask.Paint += new System.Windows.Forms.PaintEventHandler(this.panelUnsharpMask_Paint);
			// 
			// rowControl6
			// 
			this.rowControl6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.rowControl6.Controls.Add(this.columnControl21);
			this.rowControl6.Controls.Add(this.columnControl22);
			this.rowControl6.Controls.Add(this.columnControl30);
			this.rowControl6.Controls.Add(this.columnControl23);
			this.rowControl6.Controls.Add(this.columnControl24);
			this.rowControl6.HeightPercent = 0;
			this.rowControl6.HeightPixel = 18;
			this.rowControl6.HeightTyp = LayoutControl.Controls.HeightMeasurement.Pixel;
			this.rowControl6.Location = new System.Drawing.Point(0, 369);
			this.rowControl6.Name = "rowControl6";
			this.rowControl6.Size = new System.Drawing.Size(722, 18);
			this.rowControl6.Space = 0;
			this.rowControl6.TabIndex = 5;
			// 
			// columnControl21
			// 
			this.columnControl21.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl21.Controls.Add(this.labelMoreRed);
			this.columnControl21.Location = new System.Drawing.Point(0, 0);
			this.columnControl21.Name = "columnControl21";
			this.columnControl21.Size = new System.Drawing.Size(178, 18);
			this.columnControl21.Space = 0;
			this.columnControl21.TabIndex = 0;
			this.columnControl21.WidthPercent = 0;
			this.columnControl21.WidthPixel = 0;
			// 
			// labelMoreRed
			// 
			this.labelMoreRed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMoreRed.Location = new System.Drawing.Point(0, 0);
			this.labelMoreRed.Name = "labelMoreRed";
			this.labelMoreRed.Size = new System.Drawing.Size(178, 18);
			this.labelMoreRed.TabIndex = 0;
			this.labelMoreRed.Text = "More Red";
			this.labelMoreRed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnControl22
			// 
			this.columnControl22.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl22.Controls.Add(this.labelMoreCyan);
			this.columnControl22.Location = new System.Drawing.Point(178, 0);
			this.columnControl22.Name = "columnControl22";
			this.columnControl22.Size = new System.Drawing.Size(178, 18);
			this.columnControl22.Space = 0;
			this.columnControl22.TabIndex = 1;
			this.columnControl22.WidthPercent = 0;
			this.columnControl22.WidthPixel = 0;
			// 
			// labelMoreCyan
			// 
			this.labelMoreCyan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMoreCyan.Location = new System.Drawing.Point(0, 0);
			this.labelMoreCyan.Name = "labelMoreCyan";
			this.labelMoreCyan.Size = new System.Drawing.Size(178, 18);
			this.labelMoreCyan.TabIndex = 7;
			this.labelMoreCyan.Text = "More Cyan";
			this.labelMoreCyan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnControl30
			// 
			this.columnControl30.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl30.Location = new System.Drawing.Point(356, 0);
			this.columnControl30.Name = "columnControl30";
			this.columnControl30.Size = new System.Drawing.Size(10, 18);
			this.columnControl30.Space = 0;
			this.columnControl30.TabIndex = 4;
			this.columnControl30.WidthPercent = 0;
			this.columnControl30.WidthPixel = 10;
			this.columnControl30.WidthType = LayoutControl.Controls.WidthMeasurement.Pixel;
			// 
			// columnControl23
			// 
			this.columnControl23.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl23.Controls.Add(this.labelDarker);
			this.columnControl23.Location = new System.Drawing.Point(366, 0);
			this.columnControl23.Name = "columnControl23";
			this.columnControl23.Size = new System.Drawing.Size(178, 18);
			this.columnControl23.Space = 0;
			this.columnControl23.TabIndex = 2;
			this.columnControl23.WidthPercent = 0;
			this.columnControl23.WidthPixel = 0;
			// 
			// labelDarker
			// 
			this.labelDarker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDarker.Location = new System.Drawing.Point(0, 0);
			this.labelDarker.Name = "labelDarker";
			this.labelDarker.Size = new System.Drawing.Size(178, 18);
			this.labelDarker.TabIndex = 2;
			this.labelDarker.Text = "Darker";
			this.labelDarker.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnControl24
			// 
			this.columnControl24.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.columnControl24.Controls.Add(this.labelSharpenMore);
			this.columnControl24.Location = new System.Drawing.Point(544, 0);
			this.columnControl24.Name = "columnControl24";
			this.columnControl24.Size = new System.Drawing.Size(178, 18);
			this.columnControl24.Space = 0;
			this.columnControl24.TabIndex = 3;
			this.columnControl24.WidthPercent = 0;
			this.columnControl24.WidthPixel = 0;
			// 
			// labelSharpenMore
			// 
			this.labelSharpenMore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSharpenMore.Location = new System.Drawing.Point(0, 0);
			this.labelSharpenMore.Name = "labelSharpenMore";
			this.labelSharpenMore.Size = new System.Drawing.Size(178, 18);
			this.labelSharpenMore.TabIndex = 3;
			this.labelSharpenMore.Text = "Unsharp Mask";
			this.labelSharpenMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;


			// 
			// PhotoVariationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(760, 746);
			this.Controls.Add(this.groupBoxVariations);
			this.Controls.Add(this.groupBoxTopRight);
			this.Controls.Add(this.tabControlEditPhoto);
			this.Controls.Add(this.xpButtonProgressCancel);
			this.Controls.Add(this.progressBarEdit);
			this.Controls.Add(this.statusBarEditForm);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "PhotoVariationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Photo Variations";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoVariationForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoVariationForm_Closing);
			this.Load += new System.EventHandler(this.PhotoVariationForm_Load);
			this.Closed += new System.EventHandler(this.PhotoVariationForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoVariationForm_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelButton)).EndInit();
			this.tabControlEditPhoto.ResumeLayout(false);
			this.tabPageOriginal.ResumeLayout(false);
			this.panelOriginal.ResumeLayout(false);
			this.tabPageAfter.ResumeLayout(false);
			this.panelAfter.ResumeLayout(false);
			this.tabPageBefore.ResumeLayout(false);
			this.panelBefore.ResumeLayout(false);
			this.tabPageBeforeAfter.ResumeLayout(false);
			this.groupBoxBeforeAfterRight.ResumeLayout(false);
			this.panelBAAfter.ResumeLayout(false);
			this.groupBoxBeforeAfterLeft.ResumeLayout(false);
			this.panelBABefore.ResumeLayout(false);
			this.groupBoxTopRight.ResumeLayout(false);
			this.groupBoxVariations.ResumeLayout(false);
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl5.ResumeLayout(false);
			this.columnControl6.ResumeLayout(false);
			this.columnControl7.ResumeLayout(false);
			this.columnControl8.ResumeLayout(false);
			this.rowControl3.ResumeLayout(false);
			this.columnControl9.ResumeLayout(false);
			this.columnControl10.ResumeLayout(false);
			this.columnControl11.ResumeLayout(false);
			this.columnControl12.ResumeLayout(false);
			this.rowControl4.ResumeLayout(false);
			this.columnControl13.ResumeLayout(false);
			this.columnControl14.ResumeLayout(false);
			this.columnControl15.ResumeLayout(false);
			this.columnControl16.ResumeLayout(false);
			this.rowControl5.ResumeLayout(false);
			this.columnControl17.ResumeLayout(false);
			this.columnControl18.ResumeLayout(false);
			this.columnControl19.ResumeLayout(false);
			this.columnControl20.ResumeLayout(false);
			this.rowControl6.ResumeLayout(false);
			this.columnControl21.ResumeLayout(false);
			this.columnControl22.ResumeLayout(false);
			this.columnControl23.ResumeLayout(false);
			this.columnControl24.ResumeLayout(false);

			this.ResumeLayout(false);
		}
		#endregion

		#region public properties

		/// <summary>
		/// The caller reads the edited image here after the dialog closes. The form still owns this
		/// bitmap, and assigning a new one disposes it.
		/// </summary>
		public System.Drawing.Bitmap Result
		{
			get { return newBitmap; }
			// The form owns this bitmap. Setting a new one disposes the previous bitmap.
			set
			{
				if (newBitmap != null)
				{
					newBitmap.Dispose();
				}
				newBitmap = value;
			}
		}

		public override GraphicPage SavedPage
		{
			get { return _savedPage; }
			// Assigning a new page disposes the old one, so no caller may keep using the replaced
			// page. Assigning the page already held disposes it before storing it.
			set
			{
				if (_savedPage != null)
				{
					_savedPage.Dispose();
				}
				_savedPage = value;
			}
		}

		/// <summary>
		/// Assigning disposes the page it replaces, so a caller must never store a page here that
		/// something else still uses.
		/// </summary>
		public override GraphicPage AfterPage
		{
			get { return _afterPage; }
			set
			{
				if (_afterPage != null)
				{
					_afterPage.Dispose();
				}
				// The same page goes to both after viewers, so the single and split views always
				// show one instance.
				_afterPage = value;
				photoViewerAfter.SetPage(_afterPage);
				photoViewerBAAfter.SetPage(_afterPage);
			}
		}

		/// <summary>
		/// Set once in InitializePhotoViewers when a before image exists.
		/// </summary>
		public GraphicPage BeforePage
		{
			get { return _beforePage; }
			set
			{
				if (_beforePage != null)
				{
					_beforePage.Dispose();
				}
				_beforePage = value;
			}
		}

		/// <summary>
		/// photoViewerOriginal holds this page, and so does photoViewerBABefore in original mode.
		/// Replacing it disposes the page those viewers still show, so their Page must be
		/// reassigned afterwards.
		/// </summary>
		public GraphicPage OriginalPage
		{
			get { return _originalPage; }
			set
			{
				if (_originalPage != null)
				{
					_originalPage.Dispose();
				}
				_originalPage = value;
			}
		}

		public System.Drawing.Bitmap MoreGreen
		{
			// The form takes ownership of each thumbnail: the old bitmap is disposed and the panel
			// repaints. The other thumbnail setters below follow the same rule.
			set
			{
				if (bitmapGreen != null)
				{
					bitmapGreen.Dispose();
				}
				bitmapGreen = value;
				panelMoreGreen.Invalidate();
			}
		}

		public System.Drawing.Bitmap MoreYellow
		{
			set
			{
				if (bitmapYellow != null)
				{
					bitmapYellow.Dispose();
				}
				bitmapYellow = value;
				panelMoreYellow.Invalidate();
			}
		}

		public System.Drawing.Bitmap MoreBlue
		{
			set
			{
				if (bitmapBlue != null)
				{
					bitmapBlue.Dispose();
				}
				bitmapBlue = value;
				panelMoreBlue.Invalidate();
			}
		}

		public System.Drawing.Bitmap MoreMagenta
		{
			set
			{
				if (bitmapMagenta != null)
				{
					bitmapMagenta.Dispose();
				}
				bitmapMagenta = value;
				panelMoreMagenta.Invalidate();
			}
		}

		public System.Drawing.Bitmap MoreRed
		{
			set
			{
				if (bitmapRed != null)
				{
					bitmapRed.Dispose();
				}
				bitmapRed = value;
				panelMoreRed.Invalidate();
			}
		}

		public System.Drawing.Bitmap MoreCyan
		{
			set
			{
				if (bitmapCyan != null)
				{
					bitmapCyan.Dispose();
				}
				bitmapCyan = value;
				panelMoreCyan.Invalidate();
			}
		}

		public System.Drawing.Bitmap MoreLighter
		{
			set
			{
				if (bitmapLighter != null)
				{
					bitmapLighter.Dispose();
				}
				bitmapLighter = value;
				panelLighter.Invalidate();
			}
		}

		public System.Drawing.Bitmap MoreNormal
		{
			set
			{
				if (bitmapNormal != null)
				{
					bitmapNormal.Dispose();
				}
				bitmapNormal = value;
				panelNormal.Invalidate();
			}
		}

		public System.Drawing.Bitmap MoreDarker
		{
			set
			{
				if (bitmapDarker != null)
				{
					bitmapDarker.Dispose();
				}
				bitmapDarker = value;
				panelDarker.Invalidate();
			}
		}

		public System.Drawing.Bitmap MoreBlure
		{
			set
			{
				if (bitmapBlur != null)
				{
					bitmapBlur.Dispose();
				}
				bitmapBlur = value;
				panelBlure.Invalidate();
			}
		}

        public System.Drawing.Bitmap MoreSharpen
		{
			set
			{
				if (bitmapSharpen != null)
				{
					bitmapSharpen.Dispose();
				}
				bitmapSharpen = value;
				panelSharpen.Invalidate();
			}
		}

		public System.Drawing.Bitmap MoreUnsharpMask
		{
			set
			{
				if (bitmapUnsharpMask != null)
				{
					bitmapUnsharpMask.Dispose();
				}
				bitmapUnsharpMask = value;
				panelUnsharpMask.Invalidate();
			}
		}

		#endregion

		#region Abstract function implementation

		protected override void DoSetText(String text)
		{
			// TitleRoot is the prefix that UpdateStatusText puts before the percentage.
			base.TitleRoot = text;
		}

		/// <summary>
		/// Empty. This form has no separate document form to show.
		/// </summary>
		protected override void DoShowForm(object doc)
		{
		}

		/// <summary>
		/// Empty. Previews appear through the thumbnail grid and the after viewers, not through
		/// this hook.
		/// </summary>
		protected override void DoShowPreview(object doc)
		{
		}

		/// <summary>
		/// val is the absolute bar position, not a step to add, so this does the same as DoStepTo.
		/// </summary>
		protected override void DoIncrement(int val)
		{
			progressBarEdit.Value = val;
			this.UpdateStatusText(val);
		}

		/// <summary>
		/// val must lie between the Minimum and Maximum set by DoSetRange. Otherwise
		/// ProgressBar.Value throws ArgumentOutOfRangeException.
		/// </summary>
		protected override void DoStepTo(int val)
		{
			progressBarEdit.Value = val;
			this.UpdateStatusText(val);
		}

		protected override void DoBegin(int minimum, int maximum)
		{
			// The controls are shown and the buttons disabled before the range is applied.
			this.DoBegin();
			this.DoSetRange(minimum, maximum);
		}

		/// <summary>
		/// OK, Cancel and Revert are disabled while work runs. The dialog cannot be closed or
		/// reverted mid-operation, and the progress cancel button is the only way to stop.
		/// </summary>
		protected override void DoBegin()
		{
			this.xpButtonProgressCancel.Visible = true;
			this.progressBarEdit.Visible = true;
			this.ResetButtonStates(false);
		}

		protected override void DoSetRange(int minimum, int maximum)
		{
			this.progressBarEdit.Minimum = minimum;
			this.progressBarEdit.Maximum = maximum;
			// Value is reset to the new minimum so it always lies inside the range just set.
			this.progressBarEdit.Value = minimum;
		}

		/// <summary>
		/// This runs when managed work finishes or is aborted, and puts the form back into its idle
		/// state.
		/// </summary>
		protected override void DoEnd()
		{
			// The running flag is cleared first, so later steps see the form as idle.
			IsThreadRunning = false;
			this.progressBarEdit.Visible = false;
			this.xpButtonProgressCancel.Visible = false;
			// This restores the plain title and drops the percentage suffix that UpdateStatusText
			// added.
			this.Text = "Photo Variations";
			// OK and Revert become enabled here even when the work was aborted.
			this.ResetButtonStates(true);
			// Invalidating with children included makes the after viewers repaint the page the
			// work produced.
			this.panelBAAfter.Invalidate(true);
			this.panelAfter.Invalidate(true);
			// When a background command has run, it is released here and the thumbnails are
			// rebuilt from the new after page.
			if (EditCommand != null)
			{
				EditCommand.Dispose();
				this.varManager.GenerateVariations();
			}
		}

		protected override void DoPreviewEnd()
		{

		}

		protected override void UpdateStatusText(int count)
		{
			// The percentage is measured from zero, not from Minimum. For example, Value 50 with
			// range 0 to 200 gives 25%. Equal Minimum and Maximum would divide by zero.
			this.Text = TitleRoot + String.Format(" - {0}% complete", (((this.progressBarEdit.Value * 100) / (this.progressBarEdit.Maximum - this.progressBarEdit.Minimum))));
		}
		#endregion

		#region private methods

		/// <summary>
		/// Called once from the constructor. The managers and handlers read the values set here.
		/// </summary>
		private void InitParams()
		{
			// These are signed step sizes for each variation. Lighter applies brightness as given
			// and Darker applies its negation, so 20 gives +20 and -20.
			this.cyan = -20;
			// Each colour pair shares one channel with opposite signs. Red +20 and cyan -20 both
			// go to Red. Green +20 and magenta -20 go to Green. Blue +20 and yellow -20 go to
			// Blue.
			this.red = 20;
			this.magenta = -20;
			this.green = 20;
			this.yellow = -20;
			this.blue = 20;
			this.brightness = 20;
			this.blur = 4;
			this.sharpen = 20;
			// Unsharp mask defaults: amount 0.5, radius 5.0, threshold 0.
			this.umParam.amount = 0.5;
			this.umParam.radius = 5.0;
			this.umParam.threshold = 0;
		}

		/// <summary>
		/// This only repaints the panels with the thumbnails they already hold. It does not
		/// regenerate them.
		/// </summary>
		private void RefreshAllVariations()
		{
			this.panelBlure.Invalidate();
			this.panelDarker.Invalidate();
			this.panelLighter.Invalidate();
			this.panelMoreBlue.Invalidate();
			this.panelMoreCyan.Invalidate();
			this.panelMoreGreen.Invalidate();
			this.panelMoreMagenta.Invalidate();
			this.panelMoreRed.Invalidate();
			this.panelNormal.Invalidate();
			this.panelUnsharpMask.Invalidate();
			this.panelSharpen.Invalidate();
		}

		private void InitProgressControls()
		{
			// The progress bar fills the spring panel and the cancel button sits right after it.
			// Coordinates are relative to the status bar, because both controls are parented
			// there.
			this.progressBarEdit.Width = this.statusBarPanelProgress.Width;
			this.progressBarEdit.Height = this.statusBarEditForm.Height;
			xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
			this.progressBarEdit.Location = new Point(0, 0);
			// The button starts where the spring panel ends. For example, a status bar at X 0 with
			// a 654 wide progress panel puts the button at X 654.
			this.xpButtonProgressCancel.Location = new Point(this.statusBarEditForm.Location.X + this.statusBarPanelProgress.Width, 0);

		}

		/// <summary>
		/// The original, split-before and after viewers are set to Fit and given the stored
		/// rotation before pages are assigned.
		/// </summary>
		private void InitializePhotoViewers(System.Drawing.Bitmap originalImage, System.Drawing.Bitmap beforeImage)
		{
			try
			{
				this.photoViewerOriginal.DisplayMode = DisplayMode.Fit;
				this.photoViewerBABefore.DisplayMode = DisplayMode.Fit;
				this.photoViewerAfter.DisplayMode = DisplayMode.Fit;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.Fit;

				this.photoViewerOriginal.Rotation = (float)this.rotation;
				this.photoViewerBABefore.Rotation = (float)this.rotation;
				this.photoViewerAfter.Rotation = (float)this.rotation;
				this.photoViewerBAAfter.Rotation = (float)this.rotation;

				// The page rectangle matches the bitmap size, starting at 0,0.
				GraphicPage origGPage = new GraphicPage(new RectangleF(new PointF(0, 0), new SizeF(originalImage.Width, originalImage.Height)));
				GraphicPage colorGPage, beforeGPage;
				GraphicImage origImage = new GraphicImage(originalImage);
				GraphicLayer origLayer = new GraphicLayer();
				// Layer 0 is inactive, so drawing and edits never target the image itself.
				origLayer.IsActive = false;
				origLayer.AddObject(origImage);
				origGPage.AddLayer(origLayer);
				// The page goes through the setter, which disposes any page held before.
				this.OriginalPage = origGPage;
				this.photoViewerOriginal.Page = this.OriginalPage;

				if (this.useOriginal == true)
				{
					// In this mode both viewers show the same OriginalPage instance, not a copy.
					this.photoViewerBABefore.Page = this.OriginalPage;
					colorGPage = (GraphicPage)this.OriginalPage.Clone();
				}
				else
				{
					// beforeImage is not null here, because the constructor sets useOriginal to
					// false only when a before bitmap is passed.
					beforeGPage = new GraphicPage(new RectangleF(new PointF(0, 0), new SizeF(beforeImage.Width, beforeImage.Height)));
					origImage = new GraphicImage(beforeImage);
					origLayer = new GraphicLayer();
					origLayer.IsActive = false;
					origLayer.AddObject(origImage);
					beforeGPage.AddLayer(origLayer);
					this.BeforePage = beforeGPage;
					this.photoViewerBefore.Page = this.BeforePage;
					this.photoViewerBefore.DisplayMode = DisplayMode.Fit;

					// The Before viewer is configured only in this branch, because its tab exists
					// only in this mode.
					this.photoViewerBefore.Rotation = (float)this.rotation;
					this.photoViewerBABefore.Page = this.BeforePage;
					colorGPage = (GraphicPage)this.BeforePage.Clone();
				
				}
				origLayer = new GraphicLayer();
				origLayer.IsActive = true;
				// The source page is cloned, then an empty active layer is appended as layer 1.
				// Edits target that layer, and layer 0 keeps the image that the click handlers and
				// Closing read back.
				colorGPage.AddLayer(origLayer);
				colorGPage.ActiveLayerNumber = 1;
				// The saved page keeps this clone. The after page gets a second clone of it.
				this.SavedPage = colorGPage;
				// SavedPage and AfterPage must be separate instances, because each setter disposes
				// the page it replaces.
				this.AfterPage = (GraphicPage)this.SavedPage.Clone();
			}
			catch (Exception ex)
			{
				// A failure is only logged. The form stays open with whatever pages were set
				// before the exception.
				LoggingError("PhotoVariationForm:InitializePhotoViewers - " + ex.ToString());
			}
		}

		/// <summary>
		/// This rebuilds the saved and after pages from the current source. Every change made since
		/// the last rebuild is dropped.
		/// </summary>
		private void RevertPhotoViewers()
		{
			try
			{
				GraphicPage canvasPage;
                GraphicPage varsPage;
                // Both pages are cloned separately from the chosen source, so SavedPage and
                // AfterPage never share an instance.
                if (this.useOriginal == true)
                {
                    canvasPage = (GraphicPage)this.OriginalPage.Clone();
                    varsPage = (GraphicPage)this.OriginalPage.Clone();
                }
                else
                {
                    canvasPage = (GraphicPage)this.BeforePage.Clone();
                    varsPage = (GraphicPage)this.BeforePage.Clone();
                }
				GraphicLayer colorLayer = new GraphicLayer();
				colorLayer.IsActive = true;
                // The reverted pages get the same layout as at construction: the image on layer 0
                // and an empty active layer 1.
                canvasPage.AddLayer(colorLayer);
                canvasPage.ActiveLayerNumber = 1;

				GraphicLayer effectLayer = new GraphicLayer();
				effectLayer.IsActive = true;
				varsPage.AddLayer(effectLayer);
				varsPage.ActiveLayerNumber = 1;

                // The saved page is replaced first. The after page goes last, because its setter
                // also pushes the new page into both after viewers.
                this.SavedPage = varsPage;
                this.AfterPage = canvasPage;

				// Fit is reapplied to every viewer, so each shows the whole image again after the
				// page swap.
				this.photoViewerAfter.DisplayMode = DisplayMode.Fit;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.Fit;
				this.photoViewerBABefore.DisplayMode = DisplayMode.Fit;
				this.photoViewerBefore.DisplayMode = DisplayMode.Fit;
				this.photoViewerOriginal.DisplayMode = DisplayMode.Fit;

				// Nothing has been applied after a revert, so OK and Revert stay disabled until a
				// change is made. The command history is cleared to match.
				this.xpButtonOk.Enabled = false;
				this.xpButtonRevert.Enabled = false;

				// The history is cleared, so no earlier command can act on pages that no longer
				// exist.
				this.commandManager.Clear();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:RevertPhotoViewers - " + ex.ToString());
			}
		}

		private void InitTabPages()
		{
			// Layout is suspended while the tabs are removed and re-added, so the control does not
			// relayout after each change.
			this.SuspendLayout();
			// The tabs are rebuilt in a fixed order, with Before only when a before image exists.
			// The dialog opens on the Before & After tab.
			this.tabControlEditPhoto.TabPages.Clear();
			this.tabControlEditPhoto.TabPages.Add(this.tabPageOriginal);
			if (!this.useOriginal)
			{
				this.tabControlEditPhoto.TabPages.Add(this.tabPageBefore);
			}
			this.tabControlEditPhoto.TabPages.Add(this.tabPageAfter);
			this.tabControlEditPhoto.TabPages.Add(this.tabPageBeforeAfter);
			this.tabControlEditPhoto.SelectedTab = this.tabPageBeforeAfter;
			this.ResumeLayout();
		}

		/// <summary>
		/// Cancel is included, so while work runs the dialog can only be stopped through the
		/// progress cancel button.
		/// </summary>
		private void ResetButtonStates(bool bEnable)
		{
			this.xpButtonCancel.Enabled = bEnable;
			this.xpButtonOk.Enabled = bEnable;
			this.xpButtonRevert.Enabled = bEnable;
		}

		private void ResizeControls()
		{
			// The top box sits 10 pixels from the right edge and 10 from the top, measured on the
			// outer form width, which includes the border.
			this.groupBoxTopRight.Location = new Point(this.Width - this.groupBoxTopRight.Width - 10, 10);
			this.tabControlEditPhoto.Location = new Point(0, 10);
			this.groupBoxVariations.Location = new Point(0, this.groupBoxTopRight.Height + 20);
			// The tabs take the width left of the top box. For example, a 1000 wide form with a
			// 240 wide box gives 750.
			this.tabControlEditPhoto.Width = this.Width - this.groupBoxTopRight.Width - 10;
			// The split view gets two equal halves beside the splitter. For example, a 480 wide
			// tab with a 30 wide splitter gives 225 per side.
			int width = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width) / 2;
			this.groupBoxBeforeAfterLeft.Width = width;
			this.groupBoxBeforeAfterRight.Width = width;

			// The variations box is as wide as the whole form and starts 20 pixels below the top
			// box.
			int varWidth = this.Width;
			// The grid height is what remains under the top box and above the status bar, less an
			// 80 pixel margin. For example, 800 - 216 - 22 - 80 = 482.
			int varHeight = this.Height - this.groupBoxTopRight.Height - this.statusBarEditForm.Height - 80;

			this.groupBoxVariations.Width = varWidth;
			this.groupBoxVariations.Height = varHeight;
			InitProgressControls();
		}

		#endregion

		#region event handlers

		/// <summary>
		/// OK and Revert stay disabled afterwards until a change is made.
		/// </summary>
		private void xpButtonRevert_Click(object sender, EventArgs e)
		{
			// Pages are rebuilt from the current source, then the thumbnails are regenerated from
			// the reverted after page.
			this.RevertPhotoViewers();
			GraphicLayer layer = (GraphicLayer)this.AfterPage.GetLayerAt(0);
			GraphicImage image = (GraphicImage)layer.GetObjectAt(0);
			// The thumbnails are rebuilt from the reverted after page.
			this.varManager.GenerateVariations();
		}

		private void PhotoVariationForm_Resize(object sender, EventArgs e)
		{
			this.ResizeControls();
		}

		private void PhotoVariationForm_Load(object sender, EventArgs e)
		{
			// The thumbnails are first generated when the form loads, not in the constructor.
			this.varManager.GenerateVariations();
		}

		/// <summary>
		/// Closed runs after Closing, so the pages and viewers are gone by the time the thumbnails
		/// and managers are released here.
		/// </summary>
		private void PhotoVariationForm_Closed(object sender, EventArgs e)
		{
			if (this.bitmapGreen != null)
			{
				this.bitmapGreen.Dispose();
			}
			if (this.bitmapYellow != null)
			{
				this.bitmapYellow.Dispose();
			}
			if (this.bitmapBlue != null)
			{
				this.bitmapBlue.Dispose();
			}
			if (this.bitmapMagenta != null)
			{
				this.bitmapMagenta.Dispose();
			}
			if (this.bitmapRed != null)
			{
				this.bitmapRed.Dispose();
			}
			if (this.bitmapCyan != null)
			{
				this.bitmapCyan.Dispose();
			}
			if (this.bitmapLighter != null)
			{
				this.bitmapLighter.Dispose();
			}
			if (this.bitmapNormal != null)
			{
				this.bitmapNormal.Dispose();
			}
			if (this.bitmapDarker != null)
			{
				this.bitmapDarker.Dispose();
			}
			if (this.bitmapBlur != null)
			{
				this.bitmapBlur.Dispose();
			}
			if (this.bitmapSharpen != null)
			{
				this.bitmapSharpen.Dispose();
			}
			// The managers are released last, after the thumbnail bitmaps they may have supplied.
			if (this.varManager != null)
			{
				this.varManager.Dispose();
			}
			if (this.cbManager != null)
			{
				this.cbManager.Dispose();
			}
			if (this.umManager != null)
			{
				this.umManager.Dispose();
			}
			if (this.spManager != null)
			{
				this.spManager.Dispose();
			}
		}

		/// <summary>
		/// Every path that closes the form comes through here, including OK, Cancel and the
		/// window's close box.
		/// </summary>
		private void PhotoVariationForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The image is captured whenever closing is not cancelled, including a close through
			// Cancel. The caller must check DialogResult before using Result.
			if (!e.Cancel)
			{
				if (this.AfterPage != null)
				{
					// The checks only test AfterPage itself. The layer and object indices assume
					// the layout built in InitializePhotoViewers.
					GraphicLayer layer = (GraphicLayer)this.AfterPage.GetLayerAt(0);
					GraphicImage image = (GraphicImage)layer.GetObjectAt(0);
					// Clone the edited image before the pages are disposed below. The first layer
					// of AfterPage always holds the image as object 0, and the caller reads the
					// copy through Result.
					this.newBitmap = (System.Drawing.Bitmap)image.Bitmap.Clone();
				}

			}

			// The fields are disposed and nulled directly, which bypasses the setters, so no page
			// is pushed to the viewers being disposed below.
			if (this._afterPage != null)
			{
				this._afterPage.Dispose();
				this._afterPage = null;
			}
			if (this._beforePage != null)
			{
				this._beforePage.Dispose();
				this._beforePage = null;
			}
			if (this._originalPage != null)
			{
				this._originalPage.Dispose();
				this._originalPage = null;
			}
			if (this._savedPage != null)
			{
				this._savedPage.Dispose();
				this._savedPage = null;
			}
			// The history goes after the pages, and the viewers after that.
			if (this.commandManager != null)
			{
				this.commandManager.Dispose();
			}
			// The viewers are disposed here, before the form's own Dispose runs.
			this.photoViewerAfter.Dispose();
			this.photoViewerBAAfter.Dispose();
			this.photoViewerBABefore.Dispose();
			this.photoViewerBefore.Dispose();
			this.photoViewerOriginal.Dispose();
		}

		/// <summary>
		/// Nothing is drawn until the thumbnail exists. Each thumbnail is painted with the same
		/// rotation as the preview viewers.
		/// </summary>
		private void panelMoreGreen_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapGreen != null)
			{
				Utils.DrawBitmap(e.Graphics, this.bitmapGreen, e.ClipRectangle, this.rotation);
			}
		}

		private void panelMoreYellow_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapYellow != null)
			{
				Utils.DrawBitmap(e.Graphics, this.bitmapYellow, e.ClipRectangle, this.rotation);
			}
		}

		private void panelMoreBlue_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapBlue != null)
			{
				Utils.DrawBitmap(e.Graphics, this.bitmapBlue, e.ClipRectangle, this.rotation);
			}
		}

		private void panelMoreRed_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapRed != null)
			{
				Utils.DrawBitmap(e.Graphics,this.bitmapRed, e.ClipRectangle, this.rotation);
			}
		}

		private void panelMoreCyan_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapCyan != null)
			{
				Utils.DrawBitmap(e.Graphics, this.bitmapCyan, e.ClipRectangle, this.rotation);
			}
		}

		private void panelLighter_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapLighter != null)
			{
				Utils.DrawBitmap(e.Graphics, this.bitmapLighter, e.ClipRectangle, this.rotation);
			}
		}

		private void panelNormal_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapNormal != null)
			{
				Utils.DrawBitmap(e.Graphics, this.bitmapNormal, e.ClipRectangle, this.rotation);
			}
		}

		private void panelDarker_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapDarker != null)
			{
				Utils.DrawBitmap(e.Graphics, this.bitmapDarker, e.ClipRectangle, this.rotation);
			}
		}

		private void panelSharpen_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapSharpen != null)
			{
				Utils.DrawBitmap(e.Graphics, this.bitmapSharpen, e.ClipRectangle, this.rotation);
			}
		}

		private void panelBlure_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapBlur != null)
			{
				Utils.DrawBitmap(e.Graphics, this.bitmapBlur, e.ClipRectangle, this.rotation);
			}
		}

		private void panelMoreMagenta_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapMagenta != null)
			{
				Utils.DrawBitmap(e.Graphics, this.bitmapMagenta, e.ClipRectangle, this.rotation);
			}
		}
		
		private void panelUnsharpMask_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bitmapUnsharpMask != null)
			{
				// Like the other Paint handlers, this draws with the form's rotation so the
				// thumbnail matches the preview.
				Utils.DrawBitmap(e.Graphics, bitmapUnsharpMask, e.ClipRectangle, this.rotation);
			}
		}

		private void panelMoreGreen_Click(object sender, EventArgs e)
		{
			try
			{
				this.cbParam = new ColorBalanceParam();
				this.cbParam.Green = this.green;
				// Both the current and previous parameters refer to the one cbParam instance, so a
				// later change to cbParam shows through either.
				base.ImageParam = this.cbParam;
				base.PrevImageParam = this.cbParam;
				// The colour change runs through cbManager on the after view, as the thumbnail shows
				// it, and reports through the progress overrides above. DoEnd then rebuilds the grid.
				this.cbManager.SmartFix(this.cbParam);
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelMoreGreen_Click - " + ex.ToString());
			}
		}

		private void panelMoreMagenta_Click(object sender, EventArgs e)
		{
			try
			{
				this.cbParam = new ColorBalanceParam();
				// Magenta is applied as a negative Green step, -20 by default, which makes the
				// image less green.
				this.cbParam.Green = this.magenta;
				base.ImageParam = this.cbParam;
				base.PrevImageParam = this.cbParam;
				this.cbManager.SmartFix(this.cbParam);
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelMoreMagenta_Click - " + ex.ToString());
			}
		}

		private void panelMoreBlue_Click(object sender, EventArgs e)
		{
			try
			{
				this.cbParam = new ColorBalanceParam();
				// Blue is applied as a positive Blue step, +20 by default.
				this.cbParam.Blue = this.blue;
				base.ImageParam = this.cbParam;
				base.PrevImageParam = this.cbParam;
				this.cbManager.SmartFix(this.cbParam);
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelMoreBlue_Click - " + ex.ToString());
			}
		}

		private void panelMoreYellow_Click(object sender, EventArgs e)
		{
			try
			{
				this.cbParam = new ColorBalanceParam();
				// Yellow is applied as a negative Blue step, -20 by default.
				this.cbParam.Blue = this.yellow;
				base.ImageParam = this.cbParam;
				base.PrevImageParam = this.cbParam;
				this.cbManager.SmartFix(this.cbParam);
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelMoreYellow_Click - " + ex.ToString());
			}
		}

		private void panelMoreRed_Click(object sender, EventArgs e)
		{
			try
			{
				this.cbParam = new ColorBalanceParam();
				// Red is applied as a positive Red step, +20 by default.
				this.cbParam.Red = this.red;
				base.ImageParam = this.cbParam;
				base.PrevImageParam = this.cbParam;
				this.cbManager.SmartFix(this.cbParam);
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelMoreRed_Click - " + ex.ToString());
			}
		}

		private void panelMoreCyan_Click(object sender, EventArgs e)
		{
			try
			{
				this.cbParam = new ColorBalanceParam();
				// Cyan is applied as a negative Red step, -20 by default.
				this.cbParam.Red = this.cyan;
				base.ImageParam = this.cbParam;
				base.PrevImageParam = this.cbParam;
				this.cbManager.SmartFix(this.cbParam);
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelMoreCyan_Click - " + ex.ToString());
			}
		}

		/// <summary>
		/// Lighter runs synchronously on the after image, with no progress reporting and no manager
		/// involved.
		/// </summary>
		private void panelLighter_Click(object sender, EventArgs e)
		{
			System.Drawing.Bitmap layerBitmap = null;
			try
			{
				GraphicLayer layer = (GraphicLayer)this.AfterPage.GetLayerAt(0);
				GraphicImage image = (GraphicImage)layer.GetObjectAt(0);
				// Each click works on a clone of the current after image, so the filter never
				// touches the page about to be replaced.
				layerBitmap = (Bitmap)image.Bitmap.Clone();
				// Brightness is applied to the clone with the step set in InitParams, +20 by
				// default.
				BitmapFilter.Brightness(layerBitmap, this.brightness);
				GraphicImage curImage = new GraphicImage(layerBitmap);
				GraphicLayer curLayer = new GraphicLayer();
				curLayer.AddObject(curImage);
				// The new page repeats the standard layout: the image on layer 0 and an empty
				// active layer 1.
				GraphicPage newPage = new GraphicPage(new PointF(0, 0), layerBitmap.Size);
				newPage.AddLayer(curLayer);
				GraphicLayer newLayer = new GraphicLayer();
				newLayer.IsActive = true;
				newPage.AddLayer(newLayer);
				newPage.ActiveLayerNumber = 1;
				// The setter disposes the previous after page and hands the new one to both after
				// viewers.
				this.AfterPage = newPage;
				// Both after viewers are repainted, so they show the new page right away.
				this.photoViewerAfter.Invalidate();
				this.photoViewerBAAfter.Invalidate();
				// The thumbnails are rebuilt from the new after page, so the next click previews
				// from the current result.
				this.varManager.GenerateVariations();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelLighter_Click - " + ex.ToString());
			}
			finally
			{
				// The clone is disposed on every path, including when the filter or page building
				// throws.
				if (layerBitmap != null)
				{
					layerBitmap.Dispose();
				}
			}
		}

		private void panelNormal_Click(object sender, EventArgs e)
		{
			
			System.Drawing.Bitmap layerBitmap = null;
			try
			{
				// This reads from the source page, as Revert does, not AfterPage, so it discards
				// every change made in this dialog.
				GraphicLayer layer = (GraphicLayer)(this.useOriginal ? this.OriginalPage : this.BeforePage).GetLayerAt(0);
				GraphicImage image = (GraphicImage)layer.GetObjectAt(0);
				layerBitmap = (Bitmap)image.Bitmap.Clone();
				GraphicImage curImage = new GraphicImage(layerBitmap);
				GraphicLayer curLayer = new GraphicLayer();
				curLayer.AddObject(curImage);
				GraphicPage newPage = new GraphicPage(new PointF(0, 0), layerBitmap.Size);
				newPage.AddLayer(curLayer);
				GraphicLayer newLayer = new GraphicLayer();
				newLayer.IsActive = true;
				newPage.AddLayer(newLayer);
				newPage.ActiveLayerNumber = 1;
				// The new page shows the unedited source, but the saved page is left as it was.
				this.AfterPage = newPage;
				this.photoViewerAfter.Invalidate();
				this.photoViewerBAAfter.Invalidate();
				this.varManager.GenerateVariations();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelNormal_Click - " + ex.ToString());
			}
			finally
			{
				if (layerBitmap != null)
				{
					layerBitmap.Dispose();
				}
			}
		}

		private void panelDarker_Click(object sender, EventArgs e)
		{
			System.Drawing.Bitmap layerBitmap = null;
			try
			{
				GraphicLayer layer = (GraphicLayer)this.AfterPage.GetLayerAt(0);
				GraphicImage image = (GraphicImage)layer.GetObjectAt(0);
				layerBitmap = (Bitmap)image.Bitmap.Clone();
				// Darker is the negation of the brightness step, so the default of 20 is applied
				// as -20.
				BitmapFilter.Brightness(layerBitmap, 0 - this.brightness);
				GraphicImage curImage = new GraphicImage(layerBitmap);
				GraphicLayer curLayer = new GraphicLayer();
				curLayer.AddObject(curImage);
				GraphicPage newPage = new GraphicPage(new PointF(0, 0), layerBitmap.Size);
				newPage.AddLayer(curLayer);
				GraphicLayer newLayer = new GraphicLayer();
				newLayer.IsActive = true;
				newPage.AddLayer(newLayer);
				newPage.ActiveLayerNumber = 1;
				this.AfterPage = newPage;
				this.photoViewerAfter.Invalidate();
				this.photoViewerBAAfter.Invalidate();
				this.varManager.GenerateVariations();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelDarker_Click - " + ex.ToString());
			}
			finally
			{
				if (layerBitmap != null)
				{
					layerBitmap.Dispose();
				}
			}
		}

		private void panelBlure_Click(object sender, EventArgs e)
		{
			System.Drawing.Bitmap layerBitmap = null;
			try
			{
				GraphicLayer layer = (GraphicLayer)this.AfterPage.GetLayerAt(0);
				GraphicImage image = (GraphicImage)layer.GetObjectAt(0);
				layerBitmap = (Bitmap)image.Bitmap.Clone();
				// The blur step set in InitParams, 4 by default, is passed directly to the filter.
				BitmapFilter.GaussianBlur(layerBitmap, this.blur);
				GraphicImage curImage = new GraphicImage(layerBitmap);
				GraphicLayer curLayer = new GraphicLayer();
				curLayer.AddObject(curImage);
				GraphicPage newPage = new GraphicPage(new PointF(0, 0), layerBitmap.Size);
				newPage.AddLayer(curLayer);
				GraphicLayer newLayer = new GraphicLayer();
				newLayer.IsActive = true;
				newPage.AddLayer(newLayer);
				newPage.ActiveLayerNumber = 1;
				// The setter disposes the previous after page, so it can no longer be read once
				// this line has run.
				this.AfterPage = newPage;
				this.photoViewerAfter.Invalidate();
				this.photoViewerBAAfter.Invalidate();
				this.varManager.GenerateVariations();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelBlure_Click - " + ex.ToString());
			}
			finally
			{
				if (layerBitmap != null)
				{
					layerBitmap.Dispose();
				}
			}
		}

		private void panelUnSharpmask_Click(object sender, EventArgs e)
		{
			try
			{
				// This uses the unsharp mask settings from InitParams. Completion is handled in
				// DoEnd, like the colour variations.
				base.ImageParam = this.umParam;
				base.PrevImageParam = this.umParam;
				this.umManager.UnsharpMask();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelUnSharpmask_Click - " + ex.ToString());
			}

		}

		/// <summary>
		/// Sharpen takes its step directly and sets no ImageParam on the base class, unlike the
		/// colour and unsharp mask clicks.
		/// </summary>
		private void panelSharpen_Click(object sender, EventArgs e)
		{
			try
			{
                // The sharpen step is passed as given, 20 by default.
                spManager.Sharpen(sharpen);
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:panelSharpen_Click - " + ex.ToString());
			}

		}

		/// <summary>
		/// The progress cancel button is only visible between DoBegin and DoEnd.
		/// </summary>
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			// This asks the base class to stop the running work. DoEnd still restores the
			// controls.
			this.AbortWork();
		}
		
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			// The Help button goes through the same handler as a help request, using the cursor
			// position.
			PhotoVariationForm_HelpRequested(this, new HelpEventArgs(Control.MousePosition));
		}
		
		/// <summary>
		/// Both F1 and the Help button end here and open the same help topic through Utils.
		/// </summary>
		private void PhotoVariationForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Utils.OnHelpRequested(this, hlpevent,"ImageVariations.htm");
		}

		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Switching the source rebuilds both pages from it and discards earlier edits.
				this.useOriginal = this.checkBoxUseOriginal.Checked;
				// The split view is pointed at the new source before the revert, so the left side
				// shows the source the edits will now start from.
				this.photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				this.RevertPhotoViewers();
				this.varManager.GenerateVariations();
				// This must follow RevertPhotoViewers, which disables OK. Switching the source
				// counts as a change that can be accepted.
				this.xpButtonOk.Enabled = true;
			}
			catch (Exception ex)
			{
				LoggingError("PhotoVariationForm:checkBoxUseOriginal_CheckedChanged - " + ex.ToString());
			}
			finally
			{
				// The wait cursor is reset in finally, so a failure during the rebuild does not
				// leave it showing.
				this.Cursor = Cursors.Default;
			}
			
		}

		#endregion

		#region helper functions

		/// <summary>
		/// Every catch block in the form reports through here, with a message prefixed by the form
		/// and method name.
		/// </summary>
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
		#endregion
	}
}
