/*
 * Builds a form that previews an album document's photos as printable package pages. The public
 * constructor runs the designer setup, opens an exception-level file logger, binds the document to
 * the photo browser, resets the package combo box and calls the three package-adding methods
 * before selecting the first entry. It then creates the drawing pen, brush and page collection,
 * generates the page and shows the page count. The protected constructor only opens a logger,
 * leaving controls and drawing state to the subclass. Dispose closes the logger only on the
 * disposing path.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.ExtendedInterface;
using BrileTor.GraphicObjects;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;
using BrileTor.PhotoCalendar;
using BrileTor.PhotoAlbumViewer;

namespace BrileTor.PhotoPackage
{
	/// <summary>
	/// Summary description for PhotoPackageForm.
	/// </summary>
	[CLSCompliant(true)]
	public partial class PhotoPackageForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Settings passed to the public constructor; the protected constructor leaves this null.
		/// </summary>
		protected PhotoAlbumOptions options;
		
		private System.Windows.Forms.Label labelPageCountStatus;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.GroupBox groupBoxPhotoPackage;
		private System.Windows.Forms.GroupBox groupBoxPackagePreview;
		private System.Windows.Forms.Panel panelPackage;
		private System.Windows.Forms.Panel panelPackagePreview;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxPageLayeoutType;
		protected System.Windows.Forms.ComboBox comboBoxPhotoPackage;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBoxPrintFormat;
		private System.Windows.Forms.LinkLabel linkLabelPrintSinglePhoto;
		private System.Windows.Forms.LinkLabel linkLabelCropToMatch;
		private System.Windows.Forms.CheckBox checkBoxCropToMatch;
		private System.Windows.Forms.CheckBox checkBoxSinglePhoto;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.RadioButton radioButton5x7;
		private System.Windows.Forms.RadioButton radioButton4x6;
		private System.Windows.Forms.RadioButton radioButton3_5x5;
		private System.Windows.Forms.RadioButton radioButtonCustomeSize;
		private System.Windows.Forms.RadioButton radioButtonFitOnPage;
		private System.Windows.Forms.RadioButton radioButton8x10;
		private System.Windows.Forms.RadioButton radioButton2_1x2_8;
		private System.Windows.Forms.GroupBox groupBox2;
		private ExtendedInterface.XPButton xpButtonPrinter;
		private System.Windows.Forms.RadioButton radioButtonLandscape;
		private System.Windows.Forms.RadioButton radioButtonPortrait;
		private System.Windows.Forms.NumericUpDown nudCopies;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxPrinter;
		private System.Windows.Forms.TabPage tabPageLayout;
		private System.Windows.Forms.GroupBox groupBoxPackagePrintSettings;
		private System.Windows.Forms.NumericUpDown numericUpDownPackageOffset;
		private System.Windows.Forms.LinkLabel linkLabelPackageOffset;
		private System.Windows.Forms.LinkLabel linkLabelPackageCropToFit;
		private System.Windows.Forms.CheckBox checkBoxPackagePrintCrop;
		private System.Windows.Forms.GroupBox groupBoxPaperSize;
		private System.Windows.Forms.ComboBox comboBoxPaperSize;
		private System.Windows.Forms.GroupBox groupBoxMargins;
		private System.Windows.Forms.NumericUpDown numericUpDownTop;
		private System.Windows.Forms.NumericUpDown numericUpDownBottom;
		private System.Windows.Forms.NumericUpDown numericUpDownRight;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel linkLabelPrintBorderless;
		private System.Windows.Forms.CheckBox checkBoxBorderless;
		private System.Windows.Forms.NumericUpDown numericUpDownLeft;
		private System.Windows.Forms.GroupBox groupBox1;
		private ExtendedInterface.XPButton xpButtonForward;
		private ExtendedInterface.XPButton xpButtonBackward;
		private System.Windows.Forms.GroupBox groupBoxPreview;
		private System.Windows.Forms.Panel panelPreview;
		private ExtendedInterface.XPButton xpButtonCancel;
		private System.Windows.Forms.LinkLabel linkLabelAddFrame;
		private System.Windows.Forms.LinkLabel linkLabelBackground;
		private System.Windows.Forms.RadioButton radioButtonBackground;
		private System.Windows.Forms.RadioButton radioButtonAddFrame;
		private System.ComponentModel.IContainer components;

		protected System.Drawing.Pen m_Pen;
		private System.Drawing.SolidBrush m_Brush;
		/// <summary>
		/// Read once by the constructor to choose which orientation radio button starts checked; as
		/// a field it starts false, which selects portrait unless something assigns it earlier.
		/// </summary>
		protected bool bLanscape;
		private const float margin = 0.50f;
		protected const float previewPenWidth = 0.1f;
		private GraphicPage _currentPage;
		/// <summary>
		/// Holds the generated pages; created in the public constructor just before the first
		/// GeneratePage call.
		/// </summary>
		private GraphicPageCollection m_pages; 
		private PhotoViewer photoViewerPreview;
		/// <summary>
		/// Index of the page shown in the preview, reset to 0 after the first page is generated so
		/// the count status starts at the first page.
		/// </summary>
		private int current = 0;
		protected int packageOffset = 0; 
		private Size m_paperSize = Size.Empty;
		private BrileTor.PhotoMessageBox.TipBalloon tipBalloon = null;
		private TabControl tabControlPhotoFrame;
		private TabPage tabPagePhotoFrame;
		private PhotoAlbumBrowser photoPreview;
		private SaveFileDialog saveFileDialogPhoto;
		private ExtendedInterface.XPButton xpButtonSavePackage;
		private ExtendedInterface.XPButton xpButtonAddPackage;
		private ExtendedInterface.XPButton xpButtonSaveCurrent;
		private ExtendedInterface.XPButton xpButtonPrintPackage;
		private bool bFrameBestFit = false;
		private bool bFrameCropToFit = true;
		protected Logger fileLogger = null;
		private ToolTip toolTips;
		/// <summary>
		/// Created with the form itself, so both constructors get one.
		/// </summary>
		private AlbumDocumentManager manager = new AlbumDocumentManager();

		#region Constructor
        public PhotoPackageForm(PhotoAlbumDocument doc, PhotoAlbumOptions settings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// AllPaintingInWmPaint and UserPaint together with DoubleBuffer make the form paint
			// itself off screen and skip the separate background erase, which avoids flicker;
			// ResizeRedraw forces a full repaint whenever the form is resized.
			SetStyle (ControlStyles.AllPaintingInWmPaint | 
			          ControlStyles.UserPaint | 
			          ControlStyles.DoubleBuffer | 
			          ControlStyles.ResizeRedraw | 
			          ControlStyles.SupportsTransparentBackColor, true);
			
			// Each log line carries a timestamp, time zone, level and message, ended by a carriage
			// return.
			fileLogger = Logger.CreateFileLogger (Utils.GetLogFileFullName (), 
			                                      "{ts}{z}  [{ln:1w}]  {msg} \r");
			// Buffering holds up to 1000 entries before writing, and the Exception level limits
			// output to exception entries; Open must follow the settings so the logger starts with
			// them.
			fileLogger.IsBufferingEnabled = true;
			fileLogger.BufferSize         = 1000;
			fileLogger.Level              = Level.Exception;
			fileLogger.Open ();

			options						  = settings;
			// The document goes to the browser before the packages and pages are built, with a
			// preview size of 75.
			photoPreview.Document         = doc;
			photoPreview.PreviewSize	  = 75;
			radioButtonAddFrame.Checked   = true;
			radioButtonLandscape.Checked  = bLanscape;
			radioButtonPortrait.Checked	  = !bLanscape;
			checkBoxCropToMatch.Checked	  = true;
			checkBoxSinglePhoto.Checked   = false;
			// Index 0 must exist among the designer-supplied layout items, or the assignment
			// throws ArgumentOutOfRangeException.
			comboBoxPageLayeoutType.SelectedIndex = 0;
			// The combo box is cleared so the three calls below fill it from scratch.
			comboBoxPhotoPackage.Items.Clear ();
			
			this.AddPhotoPackages ();
			this.AddBorderlessPackages ();
			this.AddGreetingCardPackages ();
			
			// If the three calls above add no items, this throws ArgumentOutOfRangeException.
			comboBoxPhotoPackage.SelectedIndex  = 0;
			
			m_Pen			 = new Pen (Color.DarkGray, 1);
			m_Brush			 = new SolidBrush (Color.Silver);

			m_pages			 = new GraphicPageCollection ();
			// The preview viewer is put in maximize mode before the first page is generated.
			photoViewerPreview.DisplayMode = DisplayMode.Maximize;
			GeneratePage ();
			current = 0;
			UpdatePageCountStatus ();			
		}        

		/// <summary>
		/// For PhotoFrameForm, which builds its own controls and draws its pages with this form's
		/// package layouts (PhotoPackageForm.4-.7), paper orientation, offset and logger.
		/// </summary>
		protected PhotoPackageForm()
		{
			// No buffering is set on this path, so the logger keeps its default buffering while
			// still recording only exceptions.
			fileLogger = Logger.CreateFileLogger (Utils.GetLogFileFullName (), 
			                                      "{ts}{z}  [{ln:1w}]  {msg} \r");
			fileLogger.Level = Level.Exception;
			fileLogger.Open ();
		}

        /// <summary>
        /// The tip balloon is released on both the disposing path and the finalizer path, unlike
        /// the designer components, which are released only when disposing is true. The logger is
        /// closed here: its flushing thread keeps the process alive until it is. The pen and brush
        /// are not released here.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Runs whether or not disposing is true, so the balloon is released even when called
			// from the finalizer.
			if (tipBalloon != null)
				tipBalloon.Dispose ();
			
			if( disposing )
			{
				// The null check matters for the protected constructor, which never calls
				// InitializeComponent, so components stays null unless a subclass sets it.
				if(components != null)
				{
					components.Dispose();
				}
				if (fileLogger != null)
					fileLogger.Close ();
			}
			// Called last so the form's own resources are released before the base Form tears down
			// its handle and child controls.
			base.Dispose( disposing );
		}
		
		#endregion		
	}
}
