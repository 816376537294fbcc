/*
 * Sets up and tears down the print dialog. The constructor opens a buffered file logger, stores
 * the album options and a new page collection built from the supplied pages, and sets default
 * choices for fit, photo mode, orientation, cropping and layout. It then fills the package,
 * printer and paper lists and works out the preview and page count. The two-argument constructor
 * passes an empty page collection to the three-argument one. Dispose releases the tip balloon and
 * closes the logger before it disposes the designer components.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;

using BrileTor.SystemFramework.Logging;
using BrileTor.ApplicationConfiguration;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.GraphicObjects;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoMessageBox;
using BrileTor.PhotoCalendar;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for PrintAlbumForm.
	/// </summary>
	[CLSCompliant(true)]
	public partial class PrintDialogForm : Form
	{
        private const float margin = 0.5f;
        private const float previewPenWidth = 0.1f;


        /// <summary>
        /// GDI capability query. With the two index constants below, it asks a printer device
        /// context for the physical offset of the printable area from the paper edge, in device
        /// units.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int capindex);

        private const int PHYSICALOFFSETX = 112;

        private const int PHYSICALOFFSETY = 113;


        // It true,landscape,portrait.
        private bool bLanscape;

        private BrileTor.PhotoBrowser.PhotoAlbumOptions options;

        private Pen m_Pen;
        private SolidBrush m_Brush;

        private BrileTor.SystemFramework.Logging.Logger fileLogger;

        private GraphicPageCollection m_pages;

        private BrileTor.PhotoMessageBox.TipBalloon tipBalloon = null;

        private SizeF printerPaperSize = SizeF.Empty;
        private int current = 0;
        private int packageOffset = 0;
        private Size m_paperSize = Size.Empty;
        private int pagerCount = 0;
        private int index4x6 = -1;
        private int index85x11 = -1;
        private int index4x6Borderless = -1;
        private int index85x11Borderless = -1;
        private int pageNumber = 0;
        private int startPage = 0;
        private int endPage = 0;

        #region Main
        /// <summary>
        /// Prints the album's photos (PhotoAlbumWindow's Print Photos); no album pages.
        /// </summary>
        public PrintDialogForm(PhotoAlbumDocument doc, PhotoAlbumOptions settings) : this(doc, new GraphicPageCollection(), settings)
        {
        }

        public PrintDialogForm(PhotoAlbumDocument doc, GraphicPageCollection pages,PhotoAlbumOptions settings)
		{
			InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            // Logger setup: with the level set to Exception, only exception-level entries are
            // written, and they are held in a 1000-entry buffer until the logger flushes them.
            fileLogger = BrileTor.SystemFramework.Logging.Logger.CreateFileLogger(BrileTor.SystemFramework.Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r");
            fileLogger.IsBufferingEnabled = true;
            fileLogger.BufferSize = 1000;
            fileLogger.Level = BrileTor.SystemFramework.Logging.Level.Exception;
            fileLogger.Open();
            this.options = settings;
            this.m_pages = new GraphicPageCollection(pages);
            this.photoPreview.Document = doc;
            this.photoPreview.PreviewSize = 75;
            this.radioButtonFitOnPage.Checked = true;

            this.radioButtonIndividualPhoto.Checked = true;
            // Orientation starts from the saved album option, and the matching radio button is
            // checked to agree with it.
            this.bLanscape = this.options.Landscape;
            if (this.bLanscape)
            {
                this.radioButtonLandscape.Checked = true;
            }
            else
            {
                this.radioButtonPortrait.Checked = true;
            }       
            this.checkBoxCropToMatch.Checked = true;
            this.comboBoxPageLayeoutType.SelectedIndex = 0;
            // The package list is cleared so that the three Add calls below fill it from empty.
            // Setting SelectedIndex to 0 afterwards needs at least one package to have been added.
            this.comboBoxPhotoPackage.Items.Clear();
            this.AddPhotoPackages();
            this.AddBorderlessPackages();
            this.AddGreetingCardPackages();
            this.comboBoxPhotoPackage.SelectedIndex = 0;
            m_Pen = new Pen(Color.DarkGray,1);
            m_Brush = new SolidBrush(Color.Silver);
			// Order matters here: printers are listed before paper sizes, and the printer settings
			// are applied before the preview panel is sized and the page count is calculated. The
			// current page is reset to 0 before the status shows the count.
			this.PopulatePrinterComboBox();
            this.PopulatePaperSizeComboBox();
            this.UpdatePrinterSettings();
            this.AdjustPreviewPanel();
            this.CalcPageCount();
            this.current = 0;
            this.UpdatePageCountStatus();
        }

		protected override void Dispose( bool disposing )
		{
            // The balloon and the logger are released whatever the value of disposing, so the
            // logger is closed even on the finalizer path.
            if (this.tipBalloon != null)
            {
                this.tipBalloon.Dispose();
            }
            // The buffered log keeps a flushing thread running until it is closed.
            if (this.fileLogger != null)
            {
                this.fileLogger.Close();
            }

            if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#endregion
    }
}
