/*
 * Shows a photo-editing dialog, built on ProgressForm, with tabbed viewers for the original image
 * and an optional "before" bitmap and navigation panes for shadow, clone, sharpen, HSL and RGB
 * adjustments. The constructor builds the designer controls first and then opens a buffered file
 * logger. It decides from the before bitmap whether the original is the working source, lays out
 * tab pages, and creates the shadow filter manager and a command manager. Only after that does it
 * load the viewers, then set default selections, progress controls and slider ranges. Dispose
 * releases the designer component container before handing off to the base form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TD.Eyefinder;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.GraphicObjects;

namespace BrileTor.PhotoDialog 
{
	public partial class PhotoLightingEffectForm : ApplicationFramework.ProgressForm 	{

		private System.Windows.Forms.GroupBox groupBoxBottom;
		private System.Windows.Forms.GroupBox groupBoxLeft;
		private XPButton xpButtonOk;
		private XPButton xpButtonCancel;
		private System.Windows.Forms.TabControl tabControlEditPhoto;
		private System.Windows.Forms.TabPage tabPageOriginal;
		private System.Windows.Forms.TabPage tabPageBefore;
		private System.Windows.Forms.TabPage tabPageAfter;
		private System.Windows.Forms.TabPage tabPageBeforeAfter;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.Splitter splitterHorizontal;
		private System.Windows.Forms.Splitter splitterVertical;
		private XPButton xpButtonZoomIn;
		private XPButton xpButtonZoomOut;
		private XPButton xpButtonRotate;
		private System.Windows.Forms.GroupBox groupBoxBeforeAfterLeft;
		private System.Windows.Forms.GroupBox groupBoxBeforeAfterRight;
		private System.Windows.Forms.Panel panelBAAfter;
		private System.Windows.Forms.Panel panelBABefore;
		private System.Windows.Forms.Panel panelBefore;
		private System.Windows.Forms.Panel panelAfter;
		private System.Windows.Forms.Panel panelOriginal;
		private System.ComponentModel.IContainer components;
		private XPButton xpButtonZoomFit;
		private XPButton xpButtonRedo;
		private XPButton xpButtonUndo;
		private XPButton xpButtonRevert;
		private System.Windows.Forms.ToolTip toolTipPhotoEdit;
		private System.Windows.Forms.Splitter splitterBeforeAfter;
		private System.Windows.Forms.Panel panelAddShadow;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown nudTransparency;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox comboBoxShadowDirection;
		private XPButton xpButtonAddShadow;
		private System.Windows.Forms.ComboBox comboBoxBorderColor;
		private System.Windows.Forms.LinkLabel linkLabelBorder;
		private System.Windows.Forms.ComboBox comboBoxBackColor;
		private System.Windows.Forms.LinkLabel linkLabelBackColor;
		private System.Windows.Forms.ComboBox comboBoxShadowColor;
		private System.Windows.Forms.LinkLabel linkLabelShadowColor;
		private System.Windows.Forms.LinkLabel linkLabelShadowDirection;
		private System.Windows.Forms.LinkLabel linkLabelShadowTransparency;
		private System.Windows.Forms.LinkLabel linkLabelShadowMargin;
		private System.Windows.Forms.LinkLabel linkLabelBorderWidth;
		private System.Windows.Forms.LinkLabel linkLabelShadowWidth;
		private System.Windows.Forms.TextBox textBoxShadowMargin;
		private System.Windows.Forms.TextBox textBoxBorderWidth;
		/// <summary>
		/// Created in the constructor with this form passed in; the other filter manager fields
		/// below start null and the constructor does not create them.
		/// </summary>
		private FilterManager.ShadowManager shadowManager;
		private CommandManager commandManager;

		private System.Windows.Forms.CheckBox checkBoxBlureShadow;
		private System.Windows.Forms.LinkLabel linkLabelBlureShadow;
		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		private System.Windows.Forms.NumericUpDown nudShadowWidth;
		private System.Windows.Forms.Panel panelReShape;

		public ShadowParms shadowParms;
		private ImageParam previousParms, currentParms;
		/// <summary>
		/// Overwritten in the constructor by the int rot argument, widened to float, before
		/// InitializePhotoViewers runs, so the viewers see the caller's rotation rather than zero.
		/// </summary>
		private float rotation = 0.0f;
		private Logger fileLogger;
		private System.Windows.Forms.ComboBox comboBoxZoom;

		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;

		private GraphicPage _originalPage; 
		private GraphicPage _beforePage;
		private GraphicPage _afterPage; 
		private GraphicPage _savedPage;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox checkBoxShowGrid;

		private PhotoMessageBox.TipBalloon tipBalloon				= null;
		/// <summary>
		/// Defaults to true; the constructor sets it false when a before bitmap is supplied and
		/// true when it is null, and mirrors it into checkBoxUseOriginal only in the first case.
		/// </summary>
		private bool useOriginal			= true;
		private System.Windows.Forms.LinkLabel linkLabelBrightness;
		private System.Windows.Forms.LinkLabel linkLabelRed;
		private System.Windows.Forms.LinkLabel linkLabelGreen;
		private System.Windows.Forms.LinkLabel linkLabelBlue;
		private System.Windows.Forms.LinkLabel linkLabelSharpen;
		private System.Windows.Forms.LinkLabel linkLabelContrast;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		private Bitmap newBitmap					= null;
		private XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;

		private FilterManager.UnsharpenMaskManager unsharpMaskanager = null;
		private FilterManager.DespeckleManager despeckleManager = null;
		private System.Windows.Forms.LinkLabel linkLabelMagenta;
		private System.Windows.Forms.LinkLabel linkLabelCyan;
		private System.Windows.Forms.LinkLabel linkLabelYellow;
		private System.Windows.Forms.CheckBox checkBoxPreserveLuminosity;
		private System.Windows.Forms.LinkLabel linkLabelPreserveLuminosity;
		private FilterManager.ColorBalanceManager cbManager	= null;

		private System.Windows.Forms.Panel panelHSL;
		private System.Windows.Forms.LinkLabel linkLabelBalanceRange;
		private System.Windows.Forms.RadioButton radioButtonShadow;
		private System.Windows.Forms.RadioButton radioButtonHighlights;
		private System.Windows.Forms.RadioButton radioButtonMidtons;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.LinkLabel linkLabel3;

		private FilterManager.HSLManager hslManager			= null;
		private System.Windows.Forms.Panel panelRed;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.RadioButton radioButtonRed;
		private System.Windows.Forms.RadioButton radioButtonAll;
		private System.Windows.Forms.RadioButton radioButtonGreen;
		private System.Windows.Forms.RadioButton radioButtonBlue;
		private System.Windows.Forms.RadioButton radioButtonMagenta;
		private System.Windows.Forms.RadioButton radioButtonCyan;
		private System.Windows.Forms.RadioButton radioButtonYellow;
		private System.Windows.Forms.Panel panelRGB;
		private System.Windows.Forms.LinkLabel linkLabelRadius;
		private System.Windows.Forms.LinkLabel linkLabelAmount;
		private System.Windows.Forms.LinkLabel linkLabelThreshold;
		private XPButton xpButtonSharpen;
		private System.Windows.Forms.GroupBox groupBoxUnsharpMask;
		private System.Windows.Forms.CheckBox checkBoxRecursive;
		private System.Windows.Forms.CheckBox checkBoxAdaptive;
		private System.Windows.Forms.NumericUpDown numericUpDownBlackLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownWhiteLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownRadius;
		private System.Windows.Forms.LinkLabel linkLabel4;
		private System.Windows.Forms.LinkLabel linkLabelBlacklevel;
		private System.Windows.Forms.LinkLabel linkLabelWhiteLevel;
		private XPButton xpButtonDespeckle;
		private System.Windows.Forms.Panel panelSharpen;
		private System.Windows.Forms.NumericUpDown nudAmount;
		private System.Windows.Forms.NumericUpDown nudRadius;
		private System.Windows.Forms.NumericUpDown nudThreshold;
		private RangeTrackBar rangeTrackBarThreshold;
		private RangeTrackBar rangeTrackBarAmount;
		private RangeTrackBar rangeTrackBarRadius;
		private RangeTrackBar rangeTrackBarHue;
		private NumericUpDown nudHue;
		private NumericUpDown nudSaturation;
		private RangeTrackBar rangeTrackBarSaturation;
		private NumericUpDown nudLightness;
		private RangeTrackBar rangeTrackBarLightness;
		private RangeTrackBar rangeTrackBarRed;
		private RangeTrackBar rangeTrackBarGreen;
		private RangeTrackBar rangeTrackBarBlue;
		private NumericUpDown nudRed;
		private NumericUpDown nudGreen;
		private NumericUpDown nudBlue;
		private GroupBox groupBoxDespeckle;
		private NavigationBar EyefinderEdit;
		private NavigationPane navPaneShadow;
		private NavigationPane navPaneClone;
		private NavigationPane navPaneSharpen;
		private NavigationPane navPaneHSL;
		private NavigationPane navPaneRGB;
		private GroupBox groupBoxRight;
		private XPButton xpButtonApplyClone;
		private LinkLabel linkLabelCloneSize;
		private RadioButton radioButtonFine;
		private RadioButton radioButtonExtraLarge;
		private RadioButton radioButtonLarge;
		private RadioButton radioButtonMedium;
		private RadioButton radioButtonSmall;
		private XPButton xpButtonStartClone;
		private FilterManager.CloneManager clManager = null;
		/// <summary>
		/// Both flags start false and the constructor leaves them unchanged.
		/// </summary>
		private bool bResetParam = false;
		private bool bFromRange = false;

		/// <summary>
		/// Takes the original bitmap, an optional before bitmap that may be null, and an integer
		/// rotation; the order of steps matters because later calls depend on controls and state
		/// set by earlier ones.
		/// </summary>
		public PhotoLightingEffectForm(Bitmap original, Bitmap before, int rot) 		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The logger is opened here with buffering enabled and its level set to Exception, so
			// only entries at that level are written, in the given timestamp/level/message
			// template, to the application's log file.
			fileLogger				= Logger.CreateFileLogger(Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r");
			fileLogger.IsBufferingEnabled = true;
			fileLogger.BufferSize = 1000;
			fileLogger.Level = Level.Exception;
			fileLogger.Open();

			// With a before bitmap the user can choose between it and the original, so the toggle
			// is shown and starts unchecked. Without one there is nothing to choose, so the toggle
			// is hidden and the original is used.
			if (before != null)
			{
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				// Set after useOriginal is assigned, so the checkbox starts unchecked to match it.
				checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				checkBoxUseOriginal.Visible = false;
				linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}

			// Tab pages are set up and controls resized before the viewers receive bitmaps in
			// InitializePhotoViewers.
			InitTabPages();
			ResizeControls();

			// The manager gets a reference to this form; it is created before
			// InitializePhotoViewers and the parameter setup below.
			shadowManager = new FilterManager.ShadowManager(this);
			commandManager = new CommandManager();

			// initiate from constructor argument
			rotation				= rot;

			// Receives the before bitmap as given, which may be null, together with the original.
			InitializePhotoViewers(original, before);

			// Default selections set in code: preserve luminosity on, the midtones radio button
			// and the All radio button checked.
			checkBoxPreserveLuminosity.Checked = true;
			radioButtonMidtons.Checked = true;
			radioButtonAll.Checked = true;

			// Reparenting moves the cancel button and progress bar into the status bar so they
			// draw inside it; both are hidden right after.
			xpButtonProgressCancel.Parent = statusBarEditForm;
			progressBarEdit.Parent = statusBarEditForm;

			xpButtonProgressCancel.Visible = false;
			progressBarEdit.Visible = false;

			// The dialog opens on the RGB pane of the navigation bar.
			EyefinderEdit.SelectedPane = navPaneRGB;

			// The Small radio button is the default clone-size choice, set before ResetImageParms
			// is called.
			radioButtonSmall.Checked = true;
			ResetImageParms();

			// Each slider gets its minimum and a median equal to its maximum: Amount spans 50 to
			// 500, Radius 50 to 1200, and Threshold 0 to 255, the range of an 8-bit channel value.
			rangeTrackBarAmount.RangeMaximum	= 500;
			rangeTrackBarAmount.RangeMedian		= 500;
			rangeTrackBarAmount.RangeMinimum	= 50;
			
			rangeTrackBarRadius.RangeMaximum	= 1200;
			rangeTrackBarRadius.RangeMedian		= 1200;
			rangeTrackBarRadius.RangeMinimum	= 50;
			
			rangeTrackBarThreshold.RangeMaximum	= 255;
			rangeTrackBarThreshold.RangeMedian	= 255;
			rangeTrackBarThreshold.RangeMinimum	= 0;

			// Progress controls and image parameters are initialized last, after the slider ranges
			// above have been assigned.
			InitProgressControls();
			InitImageParameters();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			// When disposing is false, as from a finalizer, the managed component container is
			// left alone and only the base class cleanup runs; base.Dispose is called in both
			// cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
