/*
 * A photo editing dialog, built on ProgressForm, is set up here from an original bitmap, an
 * optional second "before" bitmap and an integer rotation. The constructor calls
 * InitializeComponent first, then sets the use-original state, then calls InitTabPages and
 * ResizeControls. After that it creates the command manager, stores the rotation and calls
 * InitializePhotoViewers with both bitmaps. It finishes by disabling tools, moving the progress
 * controls into the status bar, selecting a navigation pane, and calling InitProgressControls and
 * InitRedEyeParams. The filter managers, the page fields and the flags declared at the end start
 * empty or false, and the constructor does not assign them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;
using BrileTor.ExtendedInterface;
using BrileTor.FilterManager;
using BrileTor.PhotoMessageBox;
using TD.Eyefinder;

namespace BrileTor.PhotoDialog {
    /// <summary>
    /// Dialog for basic photo editing.
    /// </summary>
    [System.CLSCompliantAttribute(true)]
    public partial class PhotoBasicEditForm : ProgressForm
    {
        #region Designer Code

        #region Declaration Code

        private System.Windows.Forms.GroupBox groupBoxBottom;
        private System.Windows.Forms.GroupBox groupBoxLeft;
        private BrileTor.ExtendedInterface.XPButton xpButtonOk;
        private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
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
		
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomFit;
		private System.Windows.Forms.Panel panelGeneral;
		private BrileTor.ExtendedInterface.XPButton xpButtonRevert;
        private System.Windows.Forms.ToolTip toolTipPhotoEdit;
        private System.Windows.Forms.Splitter splitterBeforeAfter;
		private System.Windows.Forms.Panel panelAddShadow;
		private BrileTor.ApplicationFramework.Documents.CommandManager commandManager;
		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;
		private System.Windows.Forms.Panel panelReShape;
		/// <summary>
		/// Neither parameter set is assigned in the constructor, so both stay null until other code
		/// sets them.
		/// </summary>
		private BrileTor.SystemFramework.ImageParms previousParms;
		private BrileTor.SystemFramework.ImageParms currentParms;
		/// <summary>
		/// This holds the constructor's int rot argument widened to float; the initializer value 0
		/// is replaced before the constructor body ends.
		/// </summary>
		private float rotation = 0;
		private System.Windows.Forms.RadioButton radioButtonRectangle;
		private System.Windows.Forms.RadioButton radioButtonFreeHand;
		private System.Windows.Forms.RadioButton radioButtonEllipse;
		private System.Windows.Forms.ComboBox comboBoxAspectRatio;
		/// <summary>
		/// The balloon starts null, and the constructor does not create one.
		/// </summary>
		private BrileTor.PhotoMessageBox.TipBalloon tipBalloon = null;
        private System.Windows.Forms.ComboBox comboBoxZoom;

        private PhotoViewer photoViewerOriginal;
        private PhotoViewer photoViewerBefore;
        private PhotoViewer photoViewerAfter;
        private PhotoViewer photoViewerBABefore;
        private PhotoViewer photoViewerBAAfter; 
       
        /// <summary>
        /// These four pages start null, and the constructor never sets them directly, so any code
        /// that reads them must allow for null until they are assigned.
        /// </summary>
        private BrileTor.GraphicObjects.GraphicPage _originalPage = null;
        private BrileTor.GraphicObjects.GraphicPage _beforePage = null;
        private BrileTor.GraphicObjects.GraphicPage _afterPage = null;
        private BrileTor.GraphicObjects.GraphicPage _savedPage = null;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
		private System.Windows.Forms.RadioButton radioButtonCircle;
        private System.Windows.Forms.RadioButton radioButtonPolygon;
        private BrileTor.ExtendedInterface.XPButton xpButtonCrop;
        private System.Windows.Forms.RadioButton radioButtonSelect;
        private BrileTor.ExtendedInterface.XPButton xpButtonDelete;
        private System.Windows.Forms.CheckBox checkBoxShowGrid;
        private System.Windows.Forms.LinkLabel linkLabelBrightness;
        private System.Windows.Forms.LinkLabel linkLabelRed;
        private System.Windows.Forms.LinkLabel linkLabelGreen;
        private System.Windows.Forms.LinkLabel linkLabelBlue;
        private System.Windows.Forms.LinkLabel linkLabelSharpen;
        private System.Windows.Forms.LinkLabel linkLabelContrast;
        private System.Windows.Forms.CheckBox checkBoxUseOriginal;
        private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusBar statusBarEditForm;
        private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
        private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
        private System.Windows.Forms.ProgressBar progressBarEdit;
        private BrileTor.ExtendedInterface.XPButton xpButtonProgressCancel;
        private BrileTor.ExtendedInterface.XPButton xpButtonAutoContrast;
        private BrileTor.ExtendedInterface.XPButton xpButtonAutoLevel;
        private BrileTor.ExtendedInterface.XPButton xpButtonAutoColor;
        private BrileTor.ExtendedInterface.XPButton xpButtonNormalize;
        private BrileTor.ExtendedInterface.XPButton xpButtonHSVStretch;
        private BrileTor.ExtendedInterface.XPButton xpButtonSharpen;
        private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarBrightness;
        private System.Windows.Forms.NumericUpDown nudBrightness;
        private System.Windows.Forms.NumericUpDown nudContrast;
        private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarContrast;
        private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarSharpen;
        private System.Windows.Forms.NumericUpDown nudBlue;
        private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarBlue;
        private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarRed;
        private System.Windows.Forms.NumericUpDown nudSharpen;
        private System.Windows.Forms.NumericUpDown nudGreen;
        private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarGreen;
        private System.Windows.Forms.NumericUpDown nudRed;
        private TD.Eyefinder.NavigationBar EyefinderEdit;
        private BrileTor.ExtendedInterface.XPButton xpButtonUndo;
        private BrileTor.ExtendedInterface.XPButton xpButtonRedo;
        private System.Windows.Forms.GroupBox groupBoxRGB;
        private System.Windows.Forms.GroupBox groupBoxHSL;
        private System.Windows.Forms.GroupBox groupBoxSharpen;
        private System.Windows.Forms.GroupBox groupBoxAutoLevel;
        private TD.Eyefinder.NavigationPane navPaneRedEye;
        private TD.Eyefinder.NavigationPane navPaneCrop;
        private TD.Eyefinder.NavigationPane navPaneGeneral;
        private TD.Eyefinder.NavigationPane navPaneAutoFix;
        private System.Windows.Forms.GroupBox groupBoxRight;
        private System.Windows.Forms.Label label1;
        private BrileTor.ExtendedInterface.XPButton xpButtonRedEye;
        private BrileTor.ExtendedInterface.XPButton xpButtonReset;
        private System.Windows.Forms.GroupBox groupBoxPercent;
        private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarPercent;
        private System.Windows.Forms.NumericUpDown nudPercent;
        private System.Windows.Forms.GroupBox groupBoxTolerance;
        private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarTolerance;
        private System.Windows.Forms.NumericUpDown nudTolerance;
        private XPButton xpButtonHelp;

		#endregion Declaration Code

		#endregion Designer Code

        /// <summary>
        /// Passing null for before makes the dialog work from original alone. rot is stored as the
        /// starting rotation.
        /// </summary>
        public PhotoBasicEditForm (Bitmap original, Bitmap before, int rot)
		{
            // This runs before any control field is read or written below, so the later steps can
            // rely on the controls it sets up.
            InitializeComponent();

            // With a before bitmap, the user can choose between the two images, so the
            // use-original controls are shown and start unchecked. Without one, they are hidden
            // and useOriginal is forced to true. For example, new PhotoBasicEditForm(bmp, null,
            // 90) leaves useOriginal true with both controls hidden.
            if (before != null)
            {
                useOriginal = false;
                checkBoxUseOriginal.Visible = true;
                linkLabelUseOriginal.Visible = true;
                // useOriginal is assigned before Checked, so the field and the checkbox already
                // agree if setting Checked raises a change event.
                checkBoxUseOriginal.Checked = useOriginal;
            }
            else
            {
                checkBoxUseOriginal.Visible = false;
                linkLabelUseOriginal.Visible = false;
                useOriginal = true;
            }

            // Tab pages and control sizes are set up before the viewers are given their bitmaps.
            InitTabPages();
            ResizeControls();

			// Each dialog gets its own command manager, so commands recorded here are not shared
			// with other forms.
			commandManager = new BrileTor.ApplicationFramework.Documents.CommandManager();
			rotation = rot;

			// Create properly sized image after rotation for:   
			//  list of before   
			//  after graphics
            InitializePhotoViewers(original,before);

			// Disable buttons
			this.xpButtonCrop.Enabled = false;
			// Crop and Delete start disabled, which matches the unchecked radio buttons below.
			this.xpButtonDelete.Enabled = false;

			// Uncheck all
			UncheckAllRadioButtons();
			// The aspect ratio choice starts disabled together with the shape radio buttons.
			this.comboBoxAspectRatio.Enabled = false;

            // StatusBar Setup
            xpButtonProgressCancel.Parent = statusBarEditForm;
            // Reparenting puts the cancel button and progress bar inside the status bar. Both are
            // then hidden, so they stay out of view until code makes them visible.
            progressBarEdit.Parent        = statusBarEditForm;
            xpButtonProgressCancel.Visible = false;
            progressBarEdit.Visible        = false;

            // The auto-fix pane is the one shown first when the dialog opens.
            EyefinderEdit.SelectedPane = navPaneAutoFix;

            // These two calls come last, after the status bar controls have been reparented and
            // the viewers initialized.
            InitProgressControls();
            InitRedEyeParams();
        }

        /// <summary>
        /// Owned components are released only when disposing is true, meaning an explicit Dispose
        /// call rather than finalization. The base class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                // The container may be null, so it is checked before it is disposed.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both constructor branches overwrite this, so the true initializer only matters before
        /// the constructor body runs.
        /// </summary>
        bool useOriginal = true;
        /// <summary>
        /// This starts null and is not set by the constructor.
        /// </summary>
        Bitmap newBitmap = null;

        /// <summary>
        /// All six filter managers start null and are not created in the constructor, so any code
        /// that uses them must check for null or create them first.
        /// </summary>
        ContrastManager contrastManager = null;
        ColorEnhanceManager colorEnanceManager = null;
        NormalizeManager normalizeManager = null;
        HSVStrectchManager hsvStretchManager = null;
        UnsharpenMaskManager unsharpMaskManager = null;
        AutoLevelManager autoLevelManager = null;

        /// <summary>
        /// This flag starts false, and the constructor does not change it.
        /// </summary>
        bool bResetParam = false;

        // There are conditions where the various events raised
        // by the range track bar and the numeric up down are 
        // repeated where they are better left off. This boolean is 
        // used to determine when it is appropriate to set the 
        // filter values and when it must be left to the immediate
        // event handler at hand
        bool bFromRange = false;

        /// <summary>
        /// This public field is not assigned by the constructor, so it holds the default value for
        /// ShadowParms until a caller sets it.
        /// </summary>
        public ShadowParms shadowParms;
    }
}
