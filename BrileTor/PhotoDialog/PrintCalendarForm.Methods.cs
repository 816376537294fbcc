/*
 * Runs the calendar print dialog: the page counter and its navigation buttons, the printer, paper
 * size and resolution lists, syncing controls from the shared options object, sizing the preview
 * panel to the paper, and laying bitmaps out on the page for the printer or for an offscreen
 * bitmap. The options, printDoc, bLanscape and the index4x6/index85x11 fields are shared state.
 * PopulatePaperSizeComboBox fills the paper list from printDoc's PaperSizes and records the
 * positions of the 4x6 and 8.5x11 entries. SetPaperSize and SetPrintSizeOptions then rely on those
 * positions. Preview sizing reads options.PaperSize and bLanscape, so both must be current before
 * AdjustPreviewPanel runs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrileTor.ExtendedInterface;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.GraphicObjects;
using BrileTor.PhotoBrowser;
using Unit = BrileTor.SystemFramework.Unit;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Print dialog for calendar pages.
	/// </summary>
	[CLSCompliant(true)]
	public partial class PrintCalendarForm : System.Windows.Forms.Form
	{
        #region Public Methods

		/// <summary>
		/// Turns the zero-based this.current into the one-based page label and sets the Back and
		/// Forward buttons. In same-paper mode the label reads current+1 of 12. For example,
		/// current 0 gives "Page 1 of 12" and disables Back.
		/// </summary>
		public void UpdatePageCountStatus()
		{
			int current = this.current+1;
			int nMaxPages = 12;
			
			// In separate-paper mode the page is shifted down by 12 and the total is 24. For
			// example, current 14 gives 15-12 = 3, so the label reads "Page 3 of 24".
			if (this.radioButtonSeparatePaper.Checked)
			{
				current = (this.current+1)-12;
				nMaxPages = 24;
			}

			this.labelPageCountStatus.Text = "Page " + current.ToString() + " of " + nMaxPages.ToString();

			// Back is disabled only when the shown page equals exactly 1.
			if (current == 1)
				this.xpButtonBackward.Enabled = false;
			else
				this.xpButtonBackward.Enabled = true;

			// Forward stays enabled while the shown page is below the maximum. At 12 of 12 or 24
			// of 24 it is disabled.
			if (current < nMaxPages)
				this.xpButtonForward.Enabled = true;
			else
				this.xpButtonForward.Enabled = false;
		}
        #endregion

        #region Public Properties
		/// <summary>
		/// Backed by pagerCount, which CalcPageCount sets. The setter writes the field only and
		/// does not refresh the label or buttons.
		/// </summary>
		public int PageCount
		{
			get { return pagerCount; }
			set { pagerCount = value; }
		}

		public void CalcPageCount()
		{
			PhotoAlbumDocument album = (PhotoAlbumDocument)this.photoPreview.Document;

			// Same paper means 12 pages, otherwise 24. The status refresh that follows keeps the
			// label and buttons in step with the new total.
			if (this.radioButtonSamePaper.Checked)
				this.pagerCount = 12;
			else
				this.pagerCount = 24;

			UpdatePageCountStatus();
		}

		/// <summary>
		/// Read-only. The package layout methods use it to size their offscreen bitmap and, in
		/// PrintPackage8x10in, to centre the photo.
		/// </summary>
		public Size PaperSize
		{
			get { return m_paperSize; }
		}

		#endregion

        #region Private Methods

		/// <summary>
		/// Both preview panels are scaled to the paper's aspect ratio and centered in their
		/// containers, as PhotoPackageForm does.
		/// </summary>
		private void AdjustPreviewPanel()
		{
			// The Graphics comes from panelPreview only to supply DPI to CalcPaperSize. It is
			// disposed in finally even if sizing fails.
			Graphics g = panelPreview.CreateGraphics();
			try
			{
				SizeF paperSize = CalcPaperSize(g);
				// Picks the smaller scale so the paper fits both dimensions. For example, a
				// 400x300 group box and an 850x1100 px paper give min(0.47, 0.27) = 0.27. That
				// yields about 232x300, placed at X = 84, Y = 0.
				float ratio = Math.Min((float)(this.groupBoxPreview.Width / paperSize.Width),
					(float)(this.groupBoxPreview.Height / paperSize.Height));
				RectangleF rc = new RectangleF(0, 0, paperSize.Width*ratio, paperSize.Height*ratio);
				rc.X = (this.groupBoxPreview.Width - rc.Width) / 2;
				rc.Y = (this.groupBoxPreview.Height - rc.Height) / 2;
				// Shrinks the rectangle by 10 px on every side. This keeps the panel clear of the
				// group box edge, giving 212x280 at (94,10) in the example.
				rc.Inflate(-10, -10);
				this.panelPreview.Location = Point.Truncate(rc.Location);
				this.panelPreview.Size = Size.Truncate(rc.Size);
				// Passing true also invalidates the child controls, so the preview panel repaints
				// at its new size.
				this.groupBoxPreview.Invalidate(true);
			}
			catch (System.Exception exp)
			{
				fileLogger.Log(Level.Debug, "PrintCalendarForm:AdjustPreviewPanel - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PrintCalendarForm:AdjustPreviewPanel - Error");
			}
			finally
			{
				if (g != null)
					g.Dispose();
			}
		}

        /// <summary>
        /// Maps the paper combo's SelectedIndex to the nth entry of printDoc's PaperSizes. This
        /// works because PopulatePaperSizeComboBox adds combo items in that same order. An index of
        /// -1, an index past the end, or an exception leaves bSet false.
        /// </summary>
        private void SetPaperSize()
        {
            bool bSet = false;
            int n = 0;

            try
            {
                // Get the dimentions of  the selected paper size.
                // The combo box index is the index into the PaperSizes collection.
                foreach (System.Drawing.Printing.PaperSize paperSize in printDoc.PrinterSettings.PaperSizes)
                {
                    if (n == comboBoxPaperSize.SelectedIndex)
                    {
                        options.PaperSize = paperSize;
                        bSet = true;

                        break;
                    }
                    n++;
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:SetPaperSize - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:SetPaperSize - Error");
            }
            finally
            {
                // Runs on any failure path, so options.PaperSize is never left unset by this
                // method. The fallback is 850 x 1100 hundredths of an inch.
                if (!bSet)
                {
                    // Keep the papersize to a reasonable size.
                    // Something is wrong.  Force the option paper size down to 8.5 x 11 inches.
                    options.PaperSize = new PaperSize("letter", 850, 1100);
                }

                // Called on both success and fallback, so the preview always matches the paper
                // just chosen.
                AdjustPreviewPanel();
            }
        }

        /// <summary>
        /// Copies options and printDoc settings into the dialog's controls. bLanscape is assigned
        /// first because CalcPaperSize reads it when SetPaperSize calls AdjustPreviewPanel. Any
        /// exception is logged and skips every later step, including CalcPageCount.
        /// </summary>
        private void UpdatePrinterSettings()
        {
            try
            {
                // Update the printer settings
                bLanscape = options.Landscape;

                if (bLanscape)
                    this.radioButtonLandscape.Checked = true;
                else
                    this.radioButtonPortrait.Checked = true;

                nudCopies.Value = printDoc.PrinterSettings.Copies;

                // Margins are in hundredths of an inch, so 50 becomes 0.50 in the control. A value
                // outside a NumericUpDown's Minimum/Maximum throws and lands in the catch below.
                numericUpDownBottom.Value = (decimal)(float)(options.Margin.Bottom/100f);
                numericUpDownLeft.Value = (decimal)(float)(options.Margin.Left/100f);
                numericUpDownRight.Value = (decimal)(float)(options.Margin.Right/100f);
                numericUpDownTop.Value = (decimal)(float)(options.Margin.Top/100f);

                options.PrinterName = printDoc.PrinterSettings.PrinterName;

                // Exact string match against the listed names. If the printer is not listed, the
                // combo selection is left as it was.
                for(int i=0; i<this.comboBoxPrinter.Items.Count; i++)
                {
                    if (options.PrinterName == this.comboBoxPrinter.Items[i].ToString())
                    {
                        this.comboBoxPrinter.SelectedIndex = i;
                        break;
                    }
                }

                SetPaperSize();
                SetPrintSizeButtons();

                CalcPageCount();
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:UpdatePrinterSettings - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:UpdatePrinterSettings - Error");
            }
        }

        /// <summary>
        /// Fills the printer list and selects an entry. If options.PrinterName is non-null, only
        /// that name is looked for and the system default is ignored. If the wanted name is not
        /// found, n stays 0 and the first printer is selected. With no printers installed, setting
        /// SelectedIndex to 0 on an empty list throws, and the error is logged.
        /// </summary>
        private void PopulatePrinterComboBox()
        {
            try
            {
                int n = 0;
                int nCounter = 0;
                bool bSet = options.PrinterName != null;
                // A new PrinterSettings starts on the system default printer, so its PrinterName
                // is the default's name.
                string defaultPrinter = new PrinterSettings().PrinterName;

                // Add list of installed printers found to the combo box.
                // The printer name will be used to provide the display string.
                foreach (String prninst in PrinterSettings.InstalledPrinters)
                {
                    // Compare if valid printername was pass in.
                    if (bSet)
                    {
                        if (prninst == options.PrinterName)
                            n = nCounter;
                    }
                    // Check for the default printer.
                    else if (prninst == defaultPrinter)
                        n = nCounter;

                    this.comboBoxPrinter.Items.Add(prninst);

                    nCounter++;
                }

                // Selection happens after the whole list is added, since an index can only be set
                // once its item exists.
                this.comboBoxPrinter.SelectedIndex = n;
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:PopulatePrinterComboBox - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PopulatePrinterComboBox - Error");
            }
        }

        /// <summary>
        /// Retargets printDoc at the printer named in the combo and rebuilds the paper list from
        /// that printer's sizes. It also records the first index of plain and borderless 4x6 and
        /// 8.5x11 entries.
        /// </summary>
        private void PopulatePaperSizeComboBox()
        {
            // Populate the paper sizes for the printer.
            printDoc.PrinterSettings.PrinterName = this.comboBoxPrinter.Text;
            this.comboBoxPaperSize.Items.Clear();
            int n=0;

            // Reset to -1 so indices from a previously selected printer never survive a printer
            // change.
            index4x6 = -1;
            index4x6Borderless = -1;
            index85x11 = -1;
            index85x11Borderless = -1;
            
            foreach(System.Drawing.Printing.PaperSize paperSize in printDoc.PrinterSettings.PaperSizes)
            {
                // Determine paper size in inches
                float width = (float)paperSize.Width / 100;
                float height = (float)paperSize.Height / 100;
                // Sizes are hundredths of an inch. For example, 850 x 1100 named Letter becomes
                // "Letter (8.5 x 11.0 in)".
                string item = paperSize.PaperName + " (" + width.ToString(".0") + " x " + height.ToString(".0") + " in)";

                string s = paperSize.PaperName.ToUpper();

                // Exact float comparison, so only sizes of exactly 400x600 or 850x1100 hundredths
                // match. 850/100f is exactly 8.5 in binary floating point.
                if (width == 4 && height == 6)
                {
                    // IndexOf > 0 needs BORDERLESS after the first character. A name starting with
                    // it is counted as plain. Only the first match of each kind is kept.
                    if (s.IndexOf("BORDERLESS") > 0)
                    {
                        if (index4x6Borderless < 0)
                            index4x6Borderless = n;
                    }
                    else
                    {
                        if (index4x6 < 0)
                            index4x6 = n;
                    }
                }
                else if (width == 8.5 && height == 11)
                {
                    if (s.IndexOf("BORDERLESS") > 0)
                    {
                        if (index85x11Borderless < 0)
                            index85x11Borderless = n;
                    }
                    else
                    {
                        if (index85x11 < 0)
                            index85x11 = n;
                    }
                }

                this.comboBoxPaperSize.Items.Add(item);

                n++;
            }

            // Selects the first paper and calls SetPaperSize so options.PaperSize follows the new
            // list.
            this.comboBoxPaperSize.SelectedIndex = 0;

            SetPaperSize();

            // Both borderless buttons are re-enabled first. They are then disabled only when this
            // printer offers no matching borderless paper.
            radioButton4x6borderless.Enabled = true;
            radioButton8x10Broderless.Enabled = true;

            if (index4x6Borderless == -1)
                radioButton4x6borderless.Enabled = false;

            if (index85x11Borderless == -1)
                radioButton8x10Broderless.Enabled = false;

			// Populate printer resolutions
			comboBoxResolutions.Items.Clear();
            
            // Resolutions with X or Y of -1 are listed by their Kind name. Others are shown as,
            // for example, "600 x 600".
            foreach(System.Drawing.Printing.PrinterResolution res in printDoc.PrinterSettings.PrinterResolutions)
			{
                // Note: DPI in combo is display only, and is not used for printing!
				if (res.X == -1 || res.Y == -1)
					comboBoxResolutions.Items.Add(res.Kind.ToString());
				else
				{
					string item = res.X.ToString() + " x " + res.Y.ToString();
					comboBoxResolutions.Items.Add(item);
				}
			}

            this.comboBoxResolutions.SelectedIndex = 0;
        }

        /// <summary>
        /// Checks the radio button that matches options.PrintSize and calls its Click handler
        /// directly with null sender and args. Setting Checked raises CheckedChanged, not Click.
        /// Any PrintSize without a case here, such as PrintPackage, changes no button.
        /// </summary>
        private void SetPrintSizeButtons()
        {
            // Size buttons
			switch (options.PrintSize)
			{
				case PrintSize.FitToPage:
					radioButtonFitOnPage.Checked = true;
                    radioButtonFitOnPage_Click(null, null);
					break;

				case PrintSize.Print4x6in:
					radioButton4_6.Checked = true;
                    radioButton4_6_Click(null, null);
					break;

				case PrintSize.Print4x6inBorderless:
					radioButton4x6borderless.Checked = true;
                    radioButton4x6borderless_Click(null, null);
					break;

				case PrintSize.Print8x10in:
					radioButton8x10.Checked = true;
                    radioButton8x10_Click(null, null);
					break;

				case PrintSize.Print8x10inBorderless:
					radioButton8x10Broderless.Checked = true;
                    radioButton8x10Broderless_Click(null, null);
					break;
			}
        }

        /// <summary>
        /// The reverse of SetPrintSizeButtons: reads the checked size button into
        /// options.PrintSize. For the fixed sizes it also selects the recorded paper index. An
        /// index still at -1 clears the combo selection. FitToPage leaves the paper choice
        /// untouched.
        /// </summary>
        private void SetPrintSizeOptions()
        {
            // Size buttons
			if (radioButtonFitOnPage.Checked)
				options.PrintSize = PrintSize.FitToPage;

			else if (radioButton4_6.Checked)
			{
				this.comboBoxPaperSize.SelectedIndex = index4x6;
				options.PrintSize = PrintSize.Print4x6in;
			}
			else if (radioButton4x6borderless.Checked)
			{
				this.comboBoxPaperSize.SelectedIndex = index4x6Borderless;
				options.PrintSize = PrintSize.Print4x6inBorderless;
			}
			else if (radioButton8x10.Checked)
			{
				this.comboBoxPaperSize.SelectedIndex = index85x11;
				options.PrintSize = PrintSize.Print8x10in;
			}
			else if (radioButton8x10Broderless.Checked)
			{
				this.comboBoxPaperSize.SelectedIndex = index85x11Borderless;
				options.PrintSize = PrintSize.Print8x10inBorderless;
			}

			AdjustPreviewPanel();
        }

		/// <summary>
		/// A null bitmap is drawn as an empty placeholder frame using the form's pen and brush.
		/// </summary>
		private void DrawPhoto(Graphics g, Bitmap b, Rectangle Frame)
		{
			if (b != null)
				DrawBestFitBitmap(g, b, Frame);
			else
				DrawFrame(g, Frame);
		}

		private void DrawFrame(Graphics g, Rectangle frame)
		{
			g.DrawRectangle(m_Pen, frame);
			g.FillRectangle(m_Brush, frame);
		}

		/// <summary>
		/// RotateFlip changes the caller's bitmap in place. The finally block turns it back by 270
		/// degrees, so the bitmap leaves in its original orientation even if drawing throws. Square
		/// images count as portrait and are rotated only into a landscape rectangle.
		/// </summary>
		private void DrawBestFitBitmap(Graphics g, Bitmap b, System.Drawing.RectangleF clientRect)
		{
			bool bRotated = false;

			try
			{
				if (b == null)
					return;

				if (b.Width>b.Height)
				{	// Landspace image
					if (clientRect.Height>clientRect.Width)	// Portrait rect
						bRotated = true;
				}
				else
				{	// Portrait image
					if (clientRect.Width>clientRect.Height)	// Landscape rect
						bRotated = true;
				}

				if (bRotated)
					b.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);

				// The crop takes the largest centred source area with the target's aspect ratio.
				// For example, a 3000x2000 image into a 400x400 rect gives min(7.5, 5) = 5. The
				// source is then 2000x2000 at (500,0), trimming the left and right sides equally.
				if (options.PackageCropToFit)
				{	// Crop
					SizeF imageSize = b.Size;
					// Calc minimal multiplier to fit rect
					float multiplier = (float)System.Math.Min(imageSize.Width/clientRect.Width, imageSize.Height/clientRect.Height);
					RectangleF scr = new RectangleF(0, 0, clientRect.Width * multiplier, clientRect.Height * multiplier);
					
					scr.X = (imageSize.Width - scr.Width) / 2;
					scr.Y = (imageSize.Height - scr.Height) / 2;

					g.DrawImage(b, clientRect, scr, GraphicsUnit.Pixel);
				}
				else
				{	// No crop - may distort
					// Stretches the whole image into the rectangle, so aspect ratios that differ
					// distort it.
					g.DrawImage(b, clientRect);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:DrawBestFitBitmap - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:DrawBestFitBitmap - Error");
			}
			finally
			{
				if (bRotated)
					b.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
			}
		}

		/// <summary>
		/// Paper sizes are in hundredths of an inch: letter (850 x 1100) is 8.5 x 11 inches,
		/// converted to pixels at the device DPI. Width and height are swapped for landscape.
		/// Returns Size.Empty on failure.
		/// </summary>
		private System.Drawing.Size CalcPaperSize(Graphics g)
		{
			try
			{
				int width;
				int height;

				int droppedWidth = options.PaperSize.Width;
				int droppedHeight = options.PaperSize.Height;

				// Landscape swaps width and height before the inch-to-pixel conversion. Letter
				// then becomes 1100 x 850 hundredths.
				if (bLanscape)
				{
					width = droppedHeight;
					height = droppedWidth;
				}
				else
				{
					width = droppedWidth;
					height = droppedHeight;
				}

				// Hundredths become inches before conversion. Horizontal and vertical use their
				// own DPI, since printers can differ per axis.
				width = Utils.ConvertToPixels(width / 100f, Unit.Inch, g.DpiX);
				height = Utils.ConvertToPixels(height / 100f, Unit.Inch, g.DpiY);

				return new System.Drawing.Size(width, height);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:CalcPaperSize - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:CalcPaperSize - Error");

				return Size.Empty;
			}
		}

		/// <summary>
		/// Fixed letter size, independent of options.PaperSize. Only bLanscape and the Graphics DPI
		/// affect the result.
		/// </summary>
		private System.Drawing.Size CalcPaperSize85x11(Graphics g)
		{
			try
			{
				int width;
				int height;

				if (bLanscape)
				{	//11" x 8.5"
					width = Utils.ConvertToPixels(11, Unit.Inch, g.DpiX);
					height = Utils.ConvertToPixels(8.5f, Unit.Inch, g.DpiY);
				}
				else
				{	// 8.5 x 11"
					width = Utils.ConvertToPixels(8.5f, Unit.Inch, g.DpiX);
					height = Utils.ConvertToPixels(11, Unit.Inch, g.DpiY);
				}

				return new System.Drawing.Size(width, height);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:CalcPaperSize85x11 - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:CalcPaperSize85x11 - Error");

				return Size.Empty;
			}
		}

		/// <summary>
		/// Fixed 4x6 inch size with the same orientation swap. It returns Size.Empty if conversion
		/// throws.
		/// </summary>
		private System.Drawing.Size CalcPaperSize4x6(Graphics g)
		{
			try
			{
				int width;
				int height;

				if (bLanscape)
				{	// 6" x 4"
					width = Utils.ConvertToPixels(6, Unit.Inch, g.DpiX);
					height = Utils.ConvertToPixels(4, Unit.Inch, g.DpiY);

				}
				else
				{	// 4" x 6"
					width = Utils.ConvertToPixels(4, Unit.Inch, g.DpiX);
					height = Utils.ConvertToPixels(6, Unit.Inch, g.DpiY);
				}

				return new System.Drawing.Size(width, height);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:CalcPaperSize4x6 - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:CalcPaperSize4x6 - Error");

				return Size.Empty;
			}
		}

		/// <summary>
		/// Draws only when options.IndividualPrints is set. Plain sizes and FitToPage pass false as
		/// the last PrintBestFitPage argument, while borderless sizes and PrintPackage pass true.
		/// Any other PrintSize draws nothing.
		/// </summary>
		private void PrintToPrinter(Graphics g, GraphicPage page, Rectangle Bounds)
		{
			try
			{
				if (options.IndividualPrints)
				{
					switch (options.PrintSize)
					{
						case PrintSize.FitToPage:
						case PrintSize.Print4x6in:
						case PrintSize.Print8x10in:
							PrintBestFitPage(g, page, g.DpiX, g.DpiY, Bounds, false);
							break;
						case PrintSize.Print4x6inBorderless:
						case PrintSize.Print8x10inBorderless:
						case PrintSize.PrintPackage:
							PrintBestFitPage(g, page, g.DpiX, g.DpiY, Bounds, true);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintToPrinter - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintToPrinter - Error");
			}
		}

		/// <summary>
		/// Uses the same dispatch as PrintToPrinter through the overload without bounds. Returns
		/// null when IndividualPrints is off, the size has no case, or an exception is logged, so
		/// callers must handle null.
		/// </summary>
		private Bitmap PrintToBitmap(Graphics g, GraphicPage page)
		{
			Bitmap b = null;

			try
			{
				if (options.IndividualPrints)
				{
					switch (options.PrintSize)
					{
						case PrintSize.FitToPage:
						case PrintSize.Print4x6in:
						case PrintSize.Print8x10in:
							b = PrintBestFitPage(g, page, g.DpiX, g.DpiY, false);
							break;
						case PrintSize.Print4x6inBorderless:
						case PrintSize.Print8x10inBorderless:
						case PrintSize.PrintPackage:
							b = PrintBestFitPage(g, page, g.DpiX, g.DpiY, true);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintToBitmap - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintToBitmap - Error");
			}

			return b;
		}

		/// <summary>
		/// Centres one 8x10 inch (10x8 landscape) rectangle on PaperSize by translation. In bitmap
		/// mode it draws into a new white 24bpp bitmap of PaperSize and returns it for the caller
		/// to own. In printer mode it draws on gDest and returns null.
		/// </summary>
		private Bitmap PrintPackage8x10in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix matrix = new Matrix();

			Graphics g = null;
			Bitmap dest = null;

			try
			{
				int width_02 = Utils.ConvertToPixels(8, Unit.Inch, gDest.DpiX);
				int height_02 = Utils.ConvertToPixels(10, Unit.Inch, gDest.DpiY);

				if (bLanscape)
				{	//10" x 8"
					width_02 = Utils.ConvertToPixels(10, Unit.Inch, gDest.DpiX);
					height_02 = Utils.ConvertToPixels(8, Unit.Inch, gDest.DpiY);
				}

				Size portrait = new Size(width_02, height_02);

				// create this rect out of the size to get location
				Rectangle portRect = new Rectangle(new Point(0,0), portrait);

				if (!bToPrinter)
				{	// Printing to bitmap
					dest = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(dest);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				// Optimal orientation
				float xLocation = (PaperSize.Width - portrait.Width) / 2f;
				float yLocation = (PaperSize.Height - portrait.Height) / 2f;
				
				matrix.Translate(xLocation, yLocation);

				if (!bToPrinter)
				{
					g.Transform = matrix;
					DrawPhoto(g, b, portRect);
				}
				else
				{
					// Replaces gDest's transform and does not restore it, so later drawing on
					// gDest keeps this translation.
					gDest.Transform = matrix;
					DrawPhoto(gDest, b, portRect);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage8x10in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage8x10in - Error");
			}
			finally
			{
				if (matrix != null)
					matrix.Dispose();

				// gDest belongs to the caller, so only the Graphics created here for the offscreen
				// bitmap is disposed.
				if (!bToPrinter && g != null)
					g.Dispose();
			}

			return dest;
		}

		/// <summary>
		/// Lays out two same-size 7x5 rectangles, or 5x7 in landscape, with packageOffset as the
		/// margin and the gap. No transform is applied, so positions are measured from the page
		/// origin. In printer mode g is gDest itself and is not disposed.
		/// </summary>
		private Bitmap PrintPackage2_5x7in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix matrix = new Matrix();

			Graphics g = null;
			Bitmap dest = null;

			try
			{
				int width_02 = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiX);
				int height_02 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);

				if (bLanscape)
				{	//5" x 7"
					width_02 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
					height_02 = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiY);
				}

				Size portrait_02 = new Size(width_02, height_02);

				// create this rect out of the size to get location
				Rectangle portRect_02 = new Rectangle(new Point(packageOffset, packageOffset), portrait_02);

				if (bToPrinter)
					g = gDest;
				else
				{
					dest = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(dest);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				DrawPhoto(g, b, portRect_02);
		
				// The second photo is placed one width plus two offsets from the left, or one
				// height plus two offsets from the top. For example, with a 700x500 rect and an
				// offset of 10, the first sits at (10,10) and the second at (10,520).
				if (bLanscape)
				{	// Second photo to the right
					portRect_02 = new Rectangle(new Point(portRect_02.Width + packageOffset * 2, packageOffset), portRect_02.Size);
				}
				else
				{	// Second photo below
					portRect_02 = new Rectangle(new Point(packageOffset, portRect_02.Height + packageOffset * 2), portRect_02.Size);
				}

				DrawPhoto(g, b, portRect_02);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_5x7in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_5x7in - Error");
			}
			finally
			{
				if (matrix != null)
					matrix.Dispose();

				if (!bToPrinter && g != null)
					g.Dispose();
			}

			return dest;
		}

		/// <summary>
		/// Two 4x10 rectangles side by side, or two 10x4 stacked in landscape. Margins and gaps are
		/// packageOffset, using the same bitmap-or-printer handling as PrintPackage2_5x7in.
		/// </summary>
		private Bitmap PrintPackage2_4x10in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix matrix = new Matrix();

			Graphics g = null;
			Bitmap dest = null;

			try
			{
				int width_02 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
				int height_02 = Utils.ConvertToPixels(10, Unit.Inch, gDest.DpiY);

				if (bLanscape)
				{	//10" x 4"
					width_02 = Utils.ConvertToPixels(10, Unit.Inch, gDest.DpiX);
					height_02 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
				}

				Size portrait_02 = new Size(width_02, height_02);

				// create this rect out of the size to get location
				Rectangle portRect_02 = new Rectangle(new Point(packageOffset, packageOffset), portrait_02);

				if (bToPrinter)
					g = gDest;
				else
				{
					dest = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(dest);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				DrawPhoto(g, b, portRect_02);

				if (!bLanscape)
				{	// 4 x 10"
					portRect_02 = new Rectangle(new Point(portRect_02.Width + packageOffset * 2, packageOffset), portRect_02.Size);
				}
				else
				{	//10" x 4"
					portRect_02 = new Rectangle(new Point(packageOffset, portRect_02.Height + 2 * packageOffset), portRect_02.Size);
				}

				DrawPhoto(g, b, portRect_02);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_4x10in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_4x10in - Error");
			}
			finally
			{
				if (matrix != null)
					matrix.Dispose();

				if (!bToPrinter && g != null)
					g.Dispose();
			}

			return dest;
		}

		/// <summary>
		/// Draws two photos in one orientation plus a third rotated 90 degrees (portRect_04) in the
		/// space beside or below them. In portrait, two 4x7 rects sit side by side and a 7x4 rect
		/// goes beneath them. In landscape, two 7x4 rects are stacked and a 4x7 rect goes to their
		/// right.
		/// </summary>
		private Bitmap PrintPackage3_4x7in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix matrix = new Matrix();

			Graphics g = null;
			Bitmap dest = null;

			try
			{
				int width_02 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
				int height_02 = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiY);

				int width_04 = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiX);
				int height_04 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);

				if (bLanscape)
				{	// 7" x 4"
					width_02 = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiX);
					height_02 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);

					width_04 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
					height_04 = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiY);
				}

				Size portrait_02 = new Size(width_02, height_02);

				// create this rect out of the size to get location
				Rectangle portRect_02 = new Rectangle(new Point(packageOffset, packageOffset), portrait_02);

				Size portrait_04 = new Size(width_04, height_04);

				// create this rect out of the size to get location
				Rectangle portRect_04 = new Rectangle(new Point(packageOffset, packageOffset), portrait_04);

				if (bToPrinter)
					g = gDest;
				else
				{
					dest = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(dest);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				DrawPhoto(g, b, portRect_02);

				if (!bLanscape)
				{	// 4 x 7"
					portRect_02 = new Rectangle(new Point(portRect_02.Width + packageOffset * 2, packageOffset), portRect_02.Size);
					// The reassigned portRect_02 keeps its size, so its Height is still the 7-inch
					// height. For example, 400x700 rects with an offset of 10 put the third rect
					// at (10,720).
					portRect_04.Y = portRect_04.Y + (portRect_02.Height + packageOffset);
				}
				else
				{	// 7" x 4"
					portRect_02 = new Rectangle(new Point(packageOffset, portRect_02.Height + 2 * packageOffset), portRect_02.Size);
					// In landscape the rotated rect moves right by one 7x4 width plus the offset.
					// For example, 700x400 rects with an offset of 10 put it at (720,10).
					portRect_04.X = portRect_04.X + (portRect_02.Width + packageOffset);
				}

				DrawPhoto(g, b, portRect_02);
				DrawPhoto(g, b, portRect_04);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage3_4x7in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage3_4x7in - Error");
			}
			finally
			{
				if (matrix != null)
					matrix.Dispose();

				if (!bToPrinter && g != null)
					g.Dispose();
			}

			return dest;
		}

		#endregion
	}
}
