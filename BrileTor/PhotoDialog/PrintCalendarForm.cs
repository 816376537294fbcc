/*
 * A dialog form for printing calendar pages. Its constructor takes the album document, the graphic
 * pages, the print document and the album options. It hooks its own PrintPage handler onto the
 * print document, sets the orientation and paper-placement radio buttons from the options, and
 * fills the printer and paper-size lists. It then sizes the preview panel, counts the pages and
 * shows the page status. The fields below hold the form's controls and the page-tracking state
 * these steps share, and Dispose releases the balloon tip, the file log and the designer
 * components.
 */
namespace BrileTor.PhotoDialog
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;  
	using BrileTor.PhotoMessageBox;
	using BrileTor.PhotoBrowser;
	using BrileTor.ExtendedInterface;
	using BrileTor.SystemFramework;
	using BrileTor.SystemFramework.Logging;
	using BrileTor.GraphicObjects;

	/// <summary>
	/// Summary description for PrintCalendarForm.
	/// </summary>

	public partial class PrintCalendarForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.PrintDialog printDialog;
		private BrileTor.ExtendedInterface.XPButton xpButtonBackward;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private System.Windows.Forms.GroupBox groupBoxPreview;
		private System.Windows.Forms.Panel panelPreview;
		private BrileTor.ExtendedInterface.XPButton xpButtonPrint;
		private System.Windows.Forms.Label labelPageCountStatus;
		private System.Windows.Forms.TabControl tabControlPrintDialog;
		private System.Windows.Forms.TabPage tabPagePrinter;
		private System.Windows.Forms.GroupBox groupBoxPrintFormat;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.RadioButton radioButton8x10;
		private System.Windows.Forms.RadioButton radioButton4x6borderless;
		private System.Windows.Forms.RadioButton radioButtonFitOnPage;
		private System.Windows.Forms.RadioButton radioButton8x10Broderless;
		private System.Windows.Forms.RadioButton radioButton4_6;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.LinkLabel linkLabelIndividualPhoto;
		private System.Windows.Forms.LinkLabel linkLabelPhotoPackage;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxPaperSize;
		private BrileTor.ExtendedInterface.XPButton xpButtonPrinter;
		private System.Windows.Forms.RadioButton radioButtonLandscape;
		private System.Windows.Forms.RadioButton radioButtonPortrait;
		private System.Windows.Forms.ComboBox comboBoxPrinter;
		private System.Windows.Forms.TabPage tabPageLayout;
		private System.Windows.Forms.GroupBox groupBoxPaperSize;
		private System.Windows.Forms.ComboBox comboBoxResolutions;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown nudCopies;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBoxMargins;
		private System.Windows.Forms.NumericUpDown numericUpDownTop;
		private System.Windows.Forms.NumericUpDown numericUpDownBottom;
		private System.Windows.Forms.NumericUpDown numericUpDownRight;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownLeft;
		private System.Windows.Forms.GroupBox groupBox1;
		private BrileTor.ExtendedInterface.XPButton xpButtonPageSetup;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private BrileTor.ExtendedInterface.XPButton xpButtonForward;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButtonSeparatePaper;
		private System.Windows.Forms.RadioButton radioButtonSamePaper;
		private BrileTor.PhotoBrowser.PhotoAlbumBrowser photoPreview;

		/// <summary>
		/// Native GDI query that returns one capability value of a device context, chosen by
		/// capindex.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		private static extern int GetDeviceCaps(IntPtr hdc, int capindex);

		/// <summary>
		/// Seeded from options.Landscape in the constructor, and decides which orientation radio
		/// button starts checked.
		/// </summary>
		private bool bLanscape;	

		private const float margin=0.5f;
		private const float previewPenWidth=0.1f;
		private BrileTor.PhotoBrowser.PhotoAlbumOptions options;
		private Pen m_Pen;
		private SolidBrush m_Brush;
		
		
		private TipBalloon tipBalloon=null;
		private SizeF printerPaperSize=SizeF.Empty;
		private Logger fileLogger = null;
		private GraphicPageCollection m_pages;
		
		/// <summary>
		/// Page cursor for the status display, reset to 0 in the constructor after the page count
		/// is computed.
		/// </summary>
		private int current=0;
		private int packageOffset=0;
		private Size m_paperSize=Size.Empty;
		private System.Drawing.Printing.PrintDocument printDoc;

		private int pagerCount=0;
		/// <summary>
		/// These values match the GDI capability indexes of the same names, so they are suitable as
		/// the capindex argument of GetDeviceCaps.
		/// </summary>
		private const int PHYSICALOFFSETX=112;
		private const int PHYSICALOFFSETY=113;

		private int index4x6 = -1;
		private int index85x11 = -1;  
		
		private int index4x6Borderless= -1;
		private int index85x11Borderless = -1;

		private int pageNumber=0;
		private int startPage=0;
		private int endPage=0;


		/// <summary>
		/// InitializeComponent must run first, because every later step reads or sets controls it
		/// creates. The steps then run in a set order: logger, print hook, preview, radio buttons,
		/// drawing objects, printer and paper lists, settings, preview panel, page count, status.
		/// </summary>
		public PrintCalendarForm(PhotoAlbumDocument doc,GraphicPageCollection pages,PrintDocument printDocument,PhotoAlbumOptions settings)
		{
			//			
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Double buffering with AllPaintingInWmPaint and UserPaint makes the form do its own
			// painting off-screen, and ResizeRedraw repaints it whenever its size changes.
			SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, 
				true);

			// The log buffers up to 1000 entries, uses Level.Exception as its threshold, and is
			// opened here, so Dispose has to close it.
			fileLogger=Logger.CreateFileLogger(Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r");
			fileLogger.IsBufferingEnabled = true; 
			fileLogger.BufferSize = 1000;
			fileLogger.Level = Level.Exception; 
			fileLogger.Open();

			options=settings;
			printDoc=printDocument;
			// Once this handler is added, printing through printDoc calls back into this form for
			// each page.
			printDoc.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
			// The form keeps its own GraphicPageCollection built from pages rather than holding
			// the caller's collection directly.
			m_pages = new GraphicPageCollection(pages);

			photoPreview.Document=doc;
			photoPreview.PreviewSize=75;		

			// Fit-on-page is always the starting print format, whatever the options say.
			radioButtonFitOnPage.Checked=true;
			

			bLanscape=options.Landscape; 

			if (bLanscape)
			{
				radioButtonLandscape.Checked=true;
			}
			else
			{
				radioButtonPortrait.Checked=true;
			}

			if (options.CalendarOnSamePaper)
			{
				radioButtonSamePaper.Checked=true;
			}
			else
			{
				radioButtonSeparatePaper.Checked=true;
			}
			m_Pen=new Pen(Color.DarkGray,1);

			m_Brush=new SolidBrush(Color.Silver);

			PopulatePrinterComboBox();
			PopulatePaperSizeComboBox();
			UpdatePrinterSettings();		
			AdjustPreviewPanel();
			 
			// The page count is computed only after the printer, paper and preview setup above,
			// and current is reset to 0 before the status label is updated.
			CalcPageCount();
			current=0;
			UpdatePageCountStatus();			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The balloon is only disposed when one was created, since the field starts as null.
			if (tipBalloon != null)
			{
				tipBalloon.Dispose();
			}
			// The buffered log keeps a flushing thread running until it is closed.
			if (fileLogger != null)
			{
				// This runs outside the disposing check, so the log is closed on both disposal
				// paths.
				fileLogger.Close();
			}

			if( disposing )
			{
				// Designer components are released only on explicit disposal, and only when the
				// designer created a container.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
