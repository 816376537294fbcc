/*
 * Holds the field declarations, constructor and Dispose override of an advanced photo-edit dialog
 * that derives from ProgressForm. The constructor takes an original bitmap, an optional second
 * "before" bitmap and an integer rotation. It builds the designer controls first and then sets up,
 * in a fixed order, the "use original" option, the tab pages, a shadow manager and a command
 * manager, and the photo viewers. It then sets default radio and check states, moves the progress
 * controls into the status bar and sets the track-bar ranges before its final parameter setup.
 * Dispose releases the components container and then defers to the base form.
 */
namespace BrileTor.PhotoDialog 
{
	#region using....
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using BrileTor.SystemFramework;
	using BrileTor.GraphicObjects;
	using BrileTor.ExtendedInterface;
	using BrileTor.ApplicationFramework;
	using BrileTor.ApplicationFramework.Documents;
	using BrileTor.FilterManager;
	using TD.Eyefinder;

	#endregion

	/// <summary>
	/// Summary description for PhotoAdvanceEditForm.
	/// </summary>
	[CLSCompliant(true)]
	public partial class PhotoAdvanceEditForm : ProgressForm
	{
		#region controls, and other private fields...
		private System.Windows.Forms.GroupBox groupBoxBottom;
		private System.Windows.Forms.GroupBox groupBoxLeft;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		/// <summary>
		/// Stored as a float but filled from the integer rot argument in the constructor, before
		/// the photo viewers are initialized.
		/// </summary>
		private float rotation=0;
		private System.Windows.Forms.TabControl tabControlEditPhoto;
		private System.Windows.Forms.TabPage tabPageOriginal;
		private System.Windows.Forms.TabPage tabPageBefore;
		private System.Windows.Forms.TabPage tabPageAfter;
		private System.Windows.Forms.TabPage tabPageBeforeAfter;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.Splitter splitterHorizontal;
		private System.Windows.Forms.Splitter splitterVertical;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomIn;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomOut;
		private BrileTor.ExtendedInterface.XPButton xpButtonRotate;
		private System.Windows.Forms.GroupBox groupBoxBeforeAfterLeft;
		private System.Windows.Forms.GroupBox groupBoxBeforeAfterRight;
		private System.Windows.Forms.Panel panelBAAfter;
		private System.Windows.Forms.Panel panelBABefore;
		private System.Windows.Forms.Panel panelBefore;
		private System.Windows.Forms.Panel panelAfter;
		private System.Windows.Forms.Panel panelOriginal;
		private System.ComponentModel.IContainer components;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomFit;
		private BrileTor.ExtendedInterface.XPButton xpButtonRedo;
		private BrileTor.ExtendedInterface.XPButton xpButtonUndo;
		private BrileTor.ExtendedInterface.XPButton xpButtonRevert;
		private System.Windows.Forms.ToolTip toolTipPhotoEdit;
		private System.Windows.Forms.Splitter splitterBeforeAfter;
		private System.Windows.Forms.Panel panelAddShadow;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown nudTransparency;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox comboBoxShadowDirection;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddShadow;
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
		/// Created in the constructor with this form passed in, so it can reach the dialog that
		/// owns it.
		/// </summary>
		private BrileTor.FilterManager.ShadowManager shadowManager;
		/// <summary>
		/// Created in the constructor right after the shadow manager, and before the photo viewers
		/// are initialized.
		/// </summary>
		private BrileTor.ApplicationFramework.Documents.CommandManager commandManager;
		private System.Windows.Forms.CheckBox checkBoxBlureShadow;
		private System.Windows.Forms.LinkLabel linkLabelBlureShadow;
		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		/// <summary>
		/// Public, unlike the other fields, so code outside this class can read or replace it
		/// directly.
		/// </summary>
		public BrileTor.SystemFramework.ShadowParms shadowParms;
		private System.Windows.Forms.NumericUpDown nudShadowWidth;
		private System.Windows.Forms.Panel panelReShape;
		/// <summary>
		/// Two image-parameter slots held side by side; their values are set by methods this class
		/// calls, such as ResetImageParms and InitImageParameters.
		/// </summary>
		private BrileTor.SystemFramework.ImageParam previousParms;
		private BrileTor.SystemFramework.ImageParam currentParms;
		private System.Windows.Forms.ComboBox comboBoxZoom;
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;
		/// <summary>
		/// Starts as null and is not set anywhere in the constructor.
		/// </summary>
		private BrileTor.PhotoMessageBox.TipBalloon tipBalloon=null;
		private BrileTor.GraphicObjects.GraphicPage _originalPage;
		private BrileTor.GraphicObjects.GraphicPage _beforePage;
		private BrileTor.GraphicObjects.GraphicPage _afterPage;
		/// <summary>
		/// Declared next to the original, before and after pages; nothing in the constructor
		/// assigns it.
		/// </summary>
		private BrileTor.GraphicObjects.GraphicPage _savedPage;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox checkBoxShowGrid;
		private System.Windows.Forms.LinkLabel linkLabelBrightness;
		private System.Windows.Forms.LinkLabel linkLabelRed;
		private System.Windows.Forms.LinkLabel linkLabelGreen;
		private System.Windows.Forms.LinkLabel linkLabelBlue;
		private System.Windows.Forms.LinkLabel linkLabelSharpen;
		private System.Windows.Forms.LinkLabel linkLabelContrast;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		#endregion
		/// <summary>
		/// Defaults to true, and the constructor clears it only when a non-null before bitmap is
		/// supplied. So it is false exactly when there is a second image to choose between.
		/// </summary>
		private bool useOriginal=true;
		/// <summary>
		/// Starts as null; nothing in the constructor assigns it.
		/// </summary>
		private Bitmap newBitmap=null;
		/// <summary>
		/// The filter managers below all start as null, and the constructor creates none of them.
		/// Code that uses them must not assume they exist just because the form was constructed.
		/// </summary>
		private UnsharpenMaskManager unsharpMaskanager=null;
		private DespeckleManager despeckleManager=null;
		private ColorBalanceManager cbManager=null;
		private HSLManager hslManager=null;
		private CloneManager clManager=null;
		private XPButton xpButtonProgressCancel;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.LinkLabel linkLabelMagenta;
		private System.Windows.Forms.LinkLabel linkLabelCyan;
		private System.Windows.Forms.LinkLabel linkLabelYellow;
		private System.Windows.Forms.CheckBox checkBoxPreserveLuminosity;
		private System.Windows.Forms.LinkLabel linkLabelPreserveLuminosity;
		private System.Windows.Forms.Panel panelHSL;
		private System.Windows.Forms.LinkLabel linkLabelBalanceRange;
		private System.Windows.Forms.RadioButton radioButtonShadow;
		private System.Windows.Forms.RadioButton radioButtonHighlights;
		private System.Windows.Forms.RadioButton radioButtonMidtons;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.LinkLabel linkLabel3;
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
			private BrileTor.ExtendedInterface.XPButton xpButtonSharpen;
			private System.Windows.Forms.GroupBox groupBoxUnsharpMask;
			private System.Windows.Forms.CheckBox checkBoxRecursive;
			private System.Windows.Forms.CheckBox checkBoxAdaptive;
			private System.Windows.Forms.NumericUpDown numericUpDownBlackLevel;
			private System.Windows.Forms.NumericUpDown numericUpDownWhiteLevel;
			private System.Windows.Forms.NumericUpDown numericUpDownRadius;
			private System.Windows.Forms.LinkLabel linkLabel4;
			private System.Windows.Forms.LinkLabel linkLabelBlacklevel;
			private System.Windows.Forms.LinkLabel linkLabelWhiteLevel;
			private BrileTor.ExtendedInterface.XPButton xpButtonDespeckle;
			private System.Windows.Forms.Panel panelSharpen;
			private System.Windows.Forms.NumericUpDown nudAmount;
			private System.Windows.Forms.NumericUpDown nudRadius;
			private System.Windows.Forms.NumericUpDown nudThreshold;
			private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarThreshold;
			private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarAmount;
			private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarRadius;
			private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarHue;
			private System.Windows.Forms.NumericUpDown nudHue;
			private System.Windows.Forms.NumericUpDown nudSaturation;
			private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarSaturation;
			private System.Windows.Forms.NumericUpDown nudLightness;
			private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarLightness;
			private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarRed;
			private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarGreen;
			private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarBlue;
			private System.Windows.Forms.NumericUpDown nudRed;
			private System.Windows.Forms.NumericUpDown nudGreen;
			private System.Windows.Forms.NumericUpDown nudBlue;
			private System.Windows.Forms.GroupBox groupBoxDespeckle;
			/// <summary>
			/// Both flags start false and are left unchanged by the constructor.
			/// </summary>
			private bool bResetParam=false;
			private bool bFromRange=false;
			private TD.Eyefinder.NavigationBar EyefinderEdit;
			private TD.Eyefinder.NavigationPane navPaneShadow;
			private TD.Eyefinder.NavigationPane navPaneClone;
			private TD.Eyefinder.NavigationPane navPaneSharpen;
			private TD.Eyefinder.NavigationPane navPaneHSL;
			private TD.Eyefinder.NavigationPane navPaneRGB;
			private System.Windows.Forms.GroupBox groupBoxRight;
			private BrileTor.ExtendedInterface.XPButton xpButtonApplyClone;
			private System.Windows.Forms.LinkLabel linkLabelCloneSize;
			private System.Windows.Forms.RadioButton radioButtonFine;
			private System.Windows.Forms.RadioButton radioButtonExtraLarge;
			private System.Windows.Forms.RadioButton radioButtonLarge;
			private System.Windows.Forms.RadioButton radioButtonMedium;
			private System.Windows.Forms.RadioButton radioButtonSmall;
			private BrileTor.ExtendedInterface.XPButton xpButtonStartClone;
		private BrileTor.ExtendedInterface.XPButton xpButtonHelp;

		#region constructor and destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public PhotoAdvanceEditForm(System.Drawing.Bitmap original,System.Drawing.Bitmap before,int rot)
		{			
			// Runs first, because every later statement reads or sets control fields such as
			// checkBoxUseOriginal and the range track bars.
			InitializeComponent();
			// A non-null before bitmap means the caller has an edited image besides the original.
			// The user is then offered the choice of which one to work from.
			if (before != null)
			{
				this.useOriginal = false;
				this.checkBoxUseOriginal.Visible = true;
				this.linkLabelUseOriginal.Visible = true;
				// useOriginal was just set to false, so the check box opens unchecked and matches
				// the field.
				this.checkBoxUseOriginal.Checked = this.useOriginal;
			}
			else
			{
				// With no before bitmap there is nothing to choose, so both the check box and its
				// label are hidden and the original is used.
				this.checkBoxUseOriginal.Visible = false;
				this.linkLabelUseOriginal.Visible = false;
				this.useOriginal = true;
			}
			// The tab pages are set up before ResizeControls, so that the layout pass sees the
			// pages it must size.
			this.InitTabPages();
			this.ResizeControls();
			this.shadowManager=new ShadowManager(this);
			commandManager=new CommandManager();
			// Assigned before InitializePhotoViewers, so that method sees the caller's rotation
			// rather than the default of 0.
			rotation=rot;
			// Both bitmaps go to the viewer setup unchanged, so before may still be null here.
			InitializePhotoViewers(original,before);

			checkBoxPreserveLuminosity.Checked = true; // current default behavior for hsl sliders is to preserve luminosity.
			// Midtones and the All channel are the starting selections of their radio groups.
			radioButtonMidtons.Checked = true;
			radioButtonAll.Checked = true;

			// The cancel button and the progress bar are reparented into the status bar so they
			// show inside it. They stay hidden until a long operation makes them visible.
			xpButtonProgressCancel.Parent = statusBarEditForm;
			progressBarEdit.Parent = statusBarEditForm;
			xpButtonProgressCancel.Visible = false;
			progressBarEdit.Visible = false;

			// The RGB navigation pane is open when the dialog first appears.
			EyefinderEdit.SelectedPane = this.navPaneRGB;

			//input for photo clone
			radioButtonSmall.Checked = true;
			//input for photo color
			ResetImageParms();
			// The amount bar allows 50 to 500. Its median is set to the maximum, so the median
			// does not split the range. For example, a range of 50 to 500 with median 500 leaves
			// nothing above the median.
			rangeTrackBarAmount.RangeMaximum     = 500;
			rangeTrackBarAmount.RangeMedian      = 500;
			rangeTrackBarAmount.RangeMinimum     = 50;
			// The radius bar follows the same pattern, from 50 to 1200 with the median at the top.
			rangeTrackBarRadius.RangeMaximum     = 1200;
			rangeTrackBarRadius.RangeMedian      = 1200;
			rangeTrackBarRadius.RangeMinimum     = 50;
			// The threshold bar runs from 0 to 255, again with the median equal to the maximum.
			rangeTrackBarThreshold.RangeMaximum  = 255;
			rangeTrackBarThreshold.RangeMedian   = 255;
			rangeTrackBarThreshold.RangeMinimum  = 0;

			// Called after the status-bar controls were reparented and hidden, and after the
			// track-bar ranges were fixed.
			InitProgressControls();
			// Comes last, so the image parameters are set up once every control and range above is
			// in place.
			InitImageParameters();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The disposing flag is true when Dispose is called directly and false when called
			// from a finalizer. Only in the first case may other managed objects, such as the
			// components container, be touched.
			if( disposing )
			{
				// The container may be null if no designer components were added, so it is checked
				// before use.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called whatever the value of disposing, so the base form always releases its own
			// resources.
			base.Dispose( disposing );
		}
		#endregion
	}
}
