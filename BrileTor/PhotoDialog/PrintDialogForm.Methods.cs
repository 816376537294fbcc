/*
 * Drives the print dialog's state and its preview drawing. It fills the printer, paper-size,
 * resolution and package combo boxes, copies the saved print options into the controls, sizes the
 * preview panels to the paper's shape and renders package layouts. The chosen printer feeds
 * PopulatePaperSizeComboBox, whose item order SetPaperSize relies on when it picks
 * options.PaperSize; CalcPaperSize and AdjustPreviewPanel then read that size. Shared fields such
 * as bLanscape, m_paperSize, m_Pen and the index4x6-style paper indices carry state between these
 * steps, so they must be set before the sizing and package methods read them. Many methods log
 * failures through fileLogger and return rather than throw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.ExtendedInterface;
using BrileTor.GraphicObjects;
using BrileTor.PhotoBrowser;
using BrileTor.ApplicationFramework.Documents;
using Unit = BrileTor.SystemFramework.Unit;

namespace BrileTor.PhotoDialog
{
    public partial class PrintDialogForm : Form
    {
		/// <summary>
		/// Refreshes the page label and the navigation buttons from the zero-based current index.
		/// For example, current = 0 and PageCount = 3 gives "Page 1 of 3", with Backward disabled
		/// and Forward enabled. With PageCount = 0 the label reads "Page 1 of 0" and both buttons
		/// are disabled, because 0 &gt;= -1.
		/// </summary>
		public void UpdatePageCountStatus()
		{
			labelPageCountStatus.Text = "Page " + (current + 1) + " of " + PageCount;
			if( current == 0 )
			{
				xpButtonBackward.Enabled	= false;
			}
			else
			{
				xpButtonBackward.Enabled	= true;
			}
			// The last page is index PageCount - 1, so Forward stays enabled only while a later
			// page exists.
			if( current >= (PageCount - 1) )
			{
				xpButtonForward.Enabled		= false;
			}
			else
			{
				xpButtonForward.Enabled		= true;
			}
		}

		public int PageCount
		{
			get { return pagerCount; }
			set { pagerCount = value; }
		}

		/// <summary>
		/// Sets the page count to one page per album image, then refreshes the status label.
		/// </summary>
		public void CalcPageCount()
		{
			PhotoAlbumDocument doc = (PhotoAlbumDocument)(photoPreview.Document);

			// In individual-print mode the count is set only when SinglePhotoPerPage is on.
			// Otherwise pagerCount keeps whatever value it already had.
			if ( options.IndividualPrints == true )
			{
				if( options.SinglePhotoPerPage == true)
				{
					pagerCount = doc.Images.Count;				
				}
			}
			else
			{
				pagerCount = doc.Images.Count;				
			}

			UpdatePageCountStatus();
		}

		public Size PaperSize
		{
			get { return m_paperSize; }
		}

		/// <summary>
		/// Both preview panels are scaled to the paper's aspect ratio and centered in their
		/// containers, as PhotoPackageForm does.
		/// </summary>
		private void AdjustPreviewPanel()
		{
			// A Graphics object is created from the panel only so that CalcPaperSize can read the
			// screen DPI; the finally block disposes it.
			Graphics g = panelPreview.CreateGraphics();
			try
			{
				SizeF paperSize = CalcPaperSize(g);
				// paperSize is a SizeF, so the int widths divide as floats. The smaller ratio
				// makes the whole page fit. For example, a 400x300 group box and an 816x1056 page
				// give ratio = min(0.49, 0.284) = 0.284 and a rectangle of about 232x300.
				float ratio = Math.Min((float)(this.groupBoxPreview.Width / paperSize.Width),
					(float)(this.groupBoxPreview.Height / paperSize.Height));
				RectangleF rc = new RectangleF(0, 0, paperSize.Width*ratio, paperSize.Height*ratio);
				// Centers the scaled page: in the example X = (400 - 232) / 2 = 84 and Y = 0.
				rc.X = (this.groupBoxPreview.Width - rc.Width) / 2;
				rc.Y = (this.groupBoxPreview.Height - rc.Height) / 2;
				// Shrinks the rectangle by 10 pixels on every side, so the preview panel keeps a
				// margin inside the group box. In the example this gives about 94,10 with a size
				// of 212x280.
				rc.Inflate(-10, -10);
				this.panelPreview.Location = Point.Truncate(rc.Location);
				this.panelPreview.Size = Size.Truncate(rc.Size);
				this.groupBoxPreview.Invalidate(true);

				// The package preview goes through the same fit-and-center steps inside
				// panelPackage, but without the 10-pixel inset, so it touches the container's
				// limiting edges.
				ratio = Math.Min((float)(this.panelPackage.Width / paperSize.Width),
					(float)(this.panelPackage.Height / paperSize.Height));
				rc = new RectangleF(0, 0, paperSize.Width*ratio, paperSize.Height*ratio);
				rc.X = (this.panelPackage.Width - rc.Width) / 2;
				rc.Y = (this.panelPackage.Height - rc.Height) / 2;
				this.panelPackagePreview.Location = Point.Truncate(rc.Location);
				this.panelPackagePreview.Size = Size.Truncate(rc.Size);
				this.groupBoxPackagePreview.Invalidate(true);
			}
			catch (System.Exception exp)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:AdjustPreviewPanel - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:AdjustPreviewPanel - Error");
			}
			finally
			{
				if (g != null)
					g.Dispose();
			}
		}

		/// <summary>
		/// Copies the printer paper size at the combo's selected position into options.PaperSize.
		/// This relies on PopulatePaperSizeComboBox having added exactly one item per PaperSizes
		/// entry, in the same order.
		/// </summary>
		private void SetPaperSize()
		{
			bool bOK = false;
			try
			{
				int i = 0;
				// Walks the collection with a counter because the combo stores only display
				// strings, not the PaperSize objects.
				foreach (PaperSize size in printDocument.PrinterSettings.PaperSizes)
				{
					if (i == comboBoxPaperSize.SelectedIndex)
					{
						// save the current size
						options.PaperSize = size;
						bOK = true;
						break;
					}
					++i;
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:SetPaperSize - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:SetPaperSize - Error");
			}
			finally
			{
				// When no entry matched, for example when SelectedIndex is -1 or past the end, or
				// when enumeration threw, a letter size of 850x1100 hundredths of an inch is used
				// instead.
				if( bOK == false )
				{
					options.PaperSize = new PaperSize("letter", 850, 1100);
				}

				// Runs even after a failure, so the preview panels always follow the paper size
				// just stored.
				AdjustPreviewPanel();
			}
		}

		/// <summary>
		/// Switches the form between two modes. In individual-print mode the print-format group,
		/// margins and paper combo are active; in package mode the package groups are shown and
		/// those controls are disabled.
		/// </summary>
		void UpdatePhotoPackageStates()
		{
			groupBoxPhotoPackage.Visible				= !options.IndividualPrints;
			groupBoxPrintFormat.Visible					= options.IndividualPrints;

			numericUpDownBottom.Enabled					= options.IndividualPrints;
			numericUpDownLeft.Enabled					= options.IndividualPrints;
			numericUpDownRight.Enabled					= options.IndividualPrints;
			numericUpDownTop.Enabled					= options.IndividualPrints;
			comboBoxPaperSize.Enabled					= options.IndividualPrints;
			groupBoxPackagePrintSettings.Visible		= !options.IndividualPrints;
		}

		/// <summary>
		/// Pushes the saved options and the print document's settings into the controls. Any
		/// exception, for example a value outside a NumericUpDown's Minimum or Maximum, skips all
		/// remaining steps and is only logged.
		/// </summary>
		void UpdatePrinterSettings()
		{
			try
			{
				// bLanscape must be set before SetPaperSize below, because AdjustPreviewPanel
				// reads it through CalcPaperSize to swap width and height.
				bLanscape						= options.Landscape;
				if ( bLanscape == true )
				{
					radioButtonLandscape.Checked= true;
				}
				else
				{
					radioButtonPortrait.Checked	= true;
				}

				nudCopies.Value					= (Decimal)printDocument.PrinterSettings.Copies;
				// Margins are stored in hundredths of an inch and shown in inches, so a bottom
				// margin of 50 appears as 0.5.
				numericUpDownBottom.Value		= (Decimal)((float)options.Margin.Bottom / 100f);
				numericUpDownLeft.Value			= (Decimal)((float)options.Margin.Left / 100f);
				numericUpDownRight.Value		= (Decimal)((float)options.Margin.Right / 100f);
				numericUpDownTop.Value			= (Decimal)((float)options.Margin.Top / 100f);
				checkBoxCropToMatch.Checked		= (bool)options.CropToMatch;
				checkBoxPackagePrintCrop.Checked= (bool)options.PackageCropToFit;
				numericUpDownPackageOffset.Value= (Decimal)(float)options.PackageOffset;
				
				if ( options.IndividualPrints )
				{
					radioButtonIndividualPhoto.Checked	= true;
				}
				else
				{
					radioButtonPhotoPackage.Checked		= true;
				}
				
				// options.PrinterName is overwritten with the document's current printer before
				// the combo search, so the selection follows printDocument rather than any earlier
				// saved name.
				options.PrinterName	= printDocument.PrinterSettings.PrinterName;

				for (int i = 0; i < comboBoxPrinter.Items.Count; ++i)
				{
					if (options.PrinterName == comboBoxPrinter.Items[i].ToString())
					{
						comboBoxPrinter.SelectedIndex = i;
						break;
					}
				}

				// The order matters: mode states first, then the paper size and preview layout,
				// then the print-size buttons, whose click handlers may change the paper combo,
				// and finally the page count.
				UpdatePhotoPackageStates();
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
		/// Appends every installed printer to the combo without clearing it first, then selects
		/// one. If options.PrinterName is set, that printer is selected; otherwise the print
		/// document's current printer is. If neither name matches, index 0 is selected.
		/// </summary>
		void PopulatePrinterComboBox()
		{

			try
			{

				int PrinterIndex = 0;
				int count = 0;
				// A non-null saved name takes priority even if no installed printer has that name,
				// in which case PrinterIndex stays 0.
				bool bFound = (options.PrinterName != null);
				
				foreach (string printer in PrinterSettings.InstalledPrinters)
				{
					if ( bFound == true )
					{
						if( printer == options.PrinterName )
						{
							PrinterIndex = count;
						}
					}
					else
					{
						if( printer == printDocument.PrinterSettings.PrinterName )
						{
							PrinterIndex = count;
						}
					}

					comboBoxPrinter.Items.Add(printer);
					++count;
				}

				// With no installed printers this assignment throws ArgumentOutOfRangeException;
				// the catch below logs it.
				comboBoxPrinter.SelectedIndex = PrinterIndex;
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PopulatePrinterComboBox - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PopulatePrinterComboBox - Error");
			}
		}

		/// <summary>
		/// Rebuilds the paper-size and resolution lists for the printer named in the printer combo.
		/// Along the way it records the first 4x6 and 8.5x11 entries, with and without borders, for
		/// the print-size radio buttons.
		/// </summary>
		void PopulatePaperSizeComboBox()
		{
			// The printer name is assigned first, so PaperSizes and PrinterResolutions below are
			// read from the newly chosen printer.
			printDocument.PrinterSettings.PrinterName = comboBoxPrinter.Text;

			comboBoxPaperSize.Items.Clear();

			int i = 0;

			// The indices are reset to -1 before the scan. -1 means no matching paper, and it
			// later disables the borderless buttons.
			index4x6						= -1;
			index4x6Borderless				= -1;
			index85x11						= -1;
			index85x11Borderless			= -1;

			foreach (PaperSize paperSize in printDocument.PrinterSettings.PaperSizes)
			{
				// PaperSize dimensions are in hundredths of an inch, so 850 becomes 8.5. The ".0"
				// format shows 11 as "11.0" and 8.5 as "8.5", giving labels like "Letter (8.5 x
				// 11.0 in)".
				float width				= (float)(paperSize.Width) / 100f;
				float height			= (float)(paperSize.Height) / 100f;
				string str				= paperSize.PaperName + " (" + width.ToString(".0") + " x " + height.ToString(".0") + " in)";
				string paperName		= paperSize.PaperName.ToUpper();

				// Exact float comparison works here because 400/100f, 600/100f, 850/100f and
				// 1100/100f give exactly 4, 6, 8.5 and 11.
				if( ( width == 4 && height == 6 )	)
				{
					// The test is > 0 rather than >= 0, so a name that begins with "BORDERLESS" is
					// counted as bordered. Only the first match of each kind is kept.
					if( paperName.IndexOf("BORDERLESS") > 0 )
					{
						if( index4x6Borderless < 0 )
						{
							index4x6Borderless	= i;
						}
					}
					else
					{
						if( index4x6 < 0 )
						{
							index4x6			= i;
						}
					}
				}
				else if( width == 8.5 && height == 11 )
				{
					if( paperName.IndexOf("BORDERLESS") > 0 )
					{
						if( index85x11Borderless < 0 )
						{
							index85x11Borderless	= i;
						}
					}
					else
					{
						if( index85x11 < 0 )
						{
							index85x11				= i;
						}
					}
				}

				comboBoxPaperSize.Items.Add(str);
				++i;
			}

			// Selects the first paper in the list and stores it through SetPaperSize. A print size
			// set later may move the selection to a recorded index.
			comboBoxPaperSize.SelectedIndex = 0;

			SetPaperSize();

			// The borderless buttons are re-enabled first, so a previous printer's state does not
			// carry over. They are then disabled again if the new printer has no such paper.
			radioButton4x6borderless.Enabled		= true;
			radioButton8x10Broderless.Enabled		= true;

			if( index4x6Borderless == -1 )
			{
				radioButton4x6borderless.Enabled	= false;
			}
			if( index85x11Borderless == -1 )
			{
				radioButton8x10Broderless.Enabled	= false;
			}

			//
			// Populate the resolution
			//
			comboBoxResolutions.Items.Clear();

			foreach (PrinterResolution res in printDocument.PrinterSettings.PrinterResolutions)
			{
				// Resolutions with -1 coordinates have no explicit DPI, so they are listed by
				// their Kind name; the others appear as "X x Y".
				if( res.X == -1 || res.Y == -1 )
				{
					comboBoxResolutions.Items.Add(res.Kind.ToString());
				}
				else
				{
					string str = res.X.ToString() + " x " + res.Y.ToString();
					comboBoxResolutions.Items.Add(str);
				}
			}

			comboBoxResolutions.SelectedIndex = 0;
		}

		/// <summary>
		/// Checks the radio button for the saved print size and calls its click handler directly,
		/// so the handler's work also runs when Checked is set in code. Values with no case here,
		/// such as FitToPageBorderless, change no button.
		/// </summary>
		void SetPrintSizeButtons()
		{
			switch( options.PrintSize )
			{
				case PrintSize.FitToPage:
					radioButtonFitOnPage.Checked		= true;
					radioButtonFitOnPage_Click(null, null);
					break;
				case PrintSize.FourByFiveIn:
					radioButton4_6.Checked				= true;
					radioButton4_6_Click(null, null);
					break;
				case PrintSize.FourByFiveInBorderless:
					radioButton4x6borderless.Checked	= true;
					radioButton4x6borderless_Click(null, null);
					break;
				case PrintSize.EightByTenIn:
					radioButton8x10.Checked				= true;
					radioButton8x10_Click(null, null);
					break;
				case PrintSize.EightByTenInBorderless:
					radioButton8x10Broderless.Checked	= true;
					radioButton8x10Broderless_Click(null, null);
					break;
			}
		}

		/// <summary>
		/// Reads the checked print-size button back into options.PrintSize. For the fixed sizes it
		/// also moves the paper combo to the recorded paper index. The 4x6 buttons select the 4x6
		/// paper and the 8x10 buttons select 8.5x11 paper.
		/// </summary>
		void SetPrintSizeOptions()
		{
			if( radioButtonFitOnPage.Checked )
			{
				options.PrintSize					= PrintSize.FitToPage;
			}
			else if( radioButton4_6.Checked )
			{
				// If no such paper was found the index is -1, which clears the combo's selection
				// instead of choosing a paper.
				comboBoxPaperSize.SelectedIndex		= index4x6;
				options.PrintSize					= PrintSize.FourByFiveIn;
			}
			else if( radioButton4x6borderless.Checked )
			{
				comboBoxPaperSize.SelectedIndex		= index4x6Borderless;
				options.PrintSize					= PrintSize.FourByFiveInBorderless;
			}
			else if( radioButton8x10.Checked )
			{
				comboBoxPaperSize.SelectedIndex		= index85x11;
				options.PrintSize					= PrintSize.EightByTenIn;
			}
			else if( radioButton8x10Broderless.Checked )
			{
				comboBoxPaperSize.SelectedIndex		= index85x11Borderless;
				options.PrintSize					= PrintSize.EightByTenInBorderless;
			}

			// Re-fits the preview panels after the print size, and possibly the paper selection,
			// has changed.
			AdjustPreviewPanel();
		}

		/// <summary>
		/// Adds the package labels to the package combo. Each string must match exactly one branch
		/// in PaintPackagePreview, which compares the combo text to choose the layout routine. The
		/// trailing numbers are the positions these items take when the combo starts empty.
		/// </summary>
		void AddPhotoPackages()
		{
			string[] sizes = {
								 "(1)8x10in.",                                                       // 0
								 "(2)5x7in.",                                                        // 1
								 "(2)4x10in.",                                                       // 2
								 "(3)4x7in.",                                                        // 3
								 "(3)4x6in.",                                                        // 4
								 "(4)4x5in.",                                                        // 5
								 "(5)3.5x5in.",                                                      // 6
								 "(8)2.5x3.5in.",                                                    // 7
								 "(20)2x2in.",                                                       // 8
								 "(1)8x8in.,(4)2x2in.",                                              // 9
								 "(1)5x7in.,(2)4x6in.",                                              // 10
								 "(1)5x7in.,(1)4x6in.,(1)3.5x5in.",                                  // 11
								 "(1)5x7in.,(3)3.5x5in.",                                            // 12
								 "(1)5x7in.,(6)2.5x3.5in.",                                          // 13
								 "(2)5x5in.,(5)2x2in.",                                              // 14
								 "(2)4x6in.,(2)3.5x5in.",                                            // 15
								 "(2)4x6in.,(4)2.5x3.5in.",                                          // 16
								 "(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in.",                              // 17
								 "(1)4x6in.,(2)3.5x5in.,(4)1.6x2in.",                                // 18
								 "(2)4x5in.,(5)2.5x3.5in.",                                          // 19
								 "(1)4x5in.,(8)2.5x3.5in.",                                          // 20
								 "(2)4x5in.,(4)2x3in.,(4)1.6x2in.",                                  // 21
								 "(2)3.5x5in.,(6)2.5x3.5in.",                                        // 22
								 "(3)3x5in.,(3)2x3in.",                                              // 23
								 "(4)3x5in.,(4)2x3in.,(1)2x2in."                                     // 24
							 };

			comboBoxPhotoPackage.Items.AddRange(sizes);
		}

		/// <summary>
		/// Appends the borderless labels after whatever the combo already holds, so their positions
		/// depend on the order in which the Add methods are called.
		/// </summary>
		void AddBorderlessPackages()
		{
			string[] sizes = {
								 "Borderless,(1)photo", 
								 "Borderless,(2)photos",
								 "Borderless,(4)photos"
							 };
			
			comboBoxPhotoPackage.Items.AddRange(sizes);
		}

		/// <summary>
		/// Appends the greeting-card labels to the same package combo.
		/// </summary>
		void AddGreetingCardPackages()
		{
			string[] sizes = {
								 "Half fold card, outside 1",
								 "Half fold card, outside 2",
								 "Half fold card, inside 1",
								 "Half fold card, inside 2"
							 };
			
			comboBoxPhotoPackage.Items.AddRange(sizes);
		}

		/// <summary>
		/// Draws the photo fitted into the frame when a bitmap is given, or only an empty frame
		/// when b is null. The preview path passes null, so the preview shows frames only.
		/// </summary>
		void DrawPhoto(Graphics g, Bitmap b, Rectangle Frame)
		{
			if (b != null)
			{
				DrawBestFitBitmap(g, b, Frame);
			}
			else
			{
				DrawFrame(g, Frame);
			}
		}

		/// <summary>
		/// Uses the shared m_Pen, whose width PaintPackagePreview sets, and the shared m_Brush.
		/// </summary>
		void DrawFrame(Graphics g, Rectangle frame)
		{
			g.DrawRectangle(m_Pen, frame);				// draw frame
			g.FillRectangle(m_Brush, frame);			// fill frame
		}

		/// <summary>
		/// Draws b into clientRect, turning it 90 degrees when its orientation differs from the
		/// frame's. The bitmap is rotated in place and turned back in finally, so the caller's
		/// bitmap ends in its original orientation.
		/// </summary>
		void DrawBestFitBitmap(Graphics g, Bitmap b, RectangleF clientRect)
		{
			bool bRotated = false;

			try
			{
				if (b == null)
					return;

				// A square bitmap takes the else branch, so it is rotated only when the frame is
				// wider than it is tall.
				if (b.Width > b.Height)
				{
					if (clientRect.Height > clientRect.Width)
						bRotated = true;
				}
				else
				{
					if (clientRect.Width > clientRect.Height)
						bRotated = true;
				}
                if (bRotated)
                    b.RotateFlip(RotateFlipType.Rotate90FlipNone);

                // Crop-to-fit takes the largest centered region of the bitmap that has the frame's
                // aspect ratio. For example, a 3000x2000 bitmap in a 600x300 frame gives scale =
                // min(5, 6.67) = 5 and a source of 3000x1500 at Y = 250. Without cropping, the
                // whole bitmap is stretched to the frame.
                if (options.PackageCropToFit == true)
                {
                    SizeF size = b.Size;
                    float scale = Math.Min(size.Width / clientRect.Width, size.Height / clientRect.Height);
                    RectangleF src = new RectangleF(0, 0, clientRect.Width * scale, clientRect.Height * scale);
                    src.X = (size.Width - src.Width) / 2;
                    src.Y = (size.Height - src.Height) / 2;
                    g.DrawImage(b, clientRect, src, GraphicsUnit.Pixel);
                }
                else
                {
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
					b.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}
		}

		/// <summary>
		/// Returns the selected paper size in device pixels for g's DPI, with width and height
		/// swapped in landscape. If it fails it returns Size.Empty.
		/// </summary>
		Size CalcPaperSize(Graphics g)
		{
			try
			{
                int PaperWidth;
                int PaperHeight;

                // PaperSize is in hundredths of an inch, e.g. 850 x 1100 for 8.5 x 11 inches.
                int tempWidth = options.PaperSize.Width;
                int tempHeight = options.PaperSize.Height;

                if (bLanscape == true)
                {
                    // landscape
                    PaperWidth = tempHeight;
                    PaperHeight = tempWidth;
                }
                else
                {
                    // portrait
                    PaperWidth = tempWidth;
                    PaperHeight = tempHeight;
                }
                
				// The dimensions are converted from hundredths of an inch to inches before
				// conversion to pixels. Letter at 96 DPI would give 816x1056 if ConvertToPixels
				// multiplies inches by DPI.
				PaperWidth			= Utils.ConvertToPixels(PaperWidth / 100f, Unit.Inch, g.DpiX);
				PaperHeight			= Utils.ConvertToPixels(PaperHeight / 100f, Unit.Inch, g.DpiY);

				return new Size(PaperWidth, PaperHeight);
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:CalcPaperSize - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:CalcPaperSize - Error");
				return Size.Empty;
			}
		}

		/// <summary>
		/// Same conversion for a fixed 8.5x11 inch page, ignoring options.PaperSize. The package
		/// preview uses this as its canvas size.
		/// </summary>
		Size CalcPaperSize85x11(Graphics g)
		{
			try
			{
				int PaperWidth;
				int PaperHeight;
				
				if ( bLanscape == true )
				{
					// landscape
					PaperWidth	= Utils.ConvertToPixels(11f,   Unit.Inch, g.DpiX);
					PaperHeight	= Utils.ConvertToPixels(8.5f,  Unit.Inch, g.DpiY);
				}
				else
				{
					// portrait
					PaperWidth	= Utils.ConvertToPixels(8.5f,  Unit.Inch, g.DpiX);
					PaperHeight	= Utils.ConvertToPixels(11f,   Unit.Inch, g.DpiY);
				}

				return new Size(PaperWidth, PaperHeight);
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:CalcPaperSize85x11 - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:CalcPaperSize85x11 - Error");
				return Size.Empty;
			}
		}

		/// <summary>
		/// Same conversion for a fixed 4x6 inch page, with the sides swapped in landscape.
		/// </summary>
		Size CalcPaperSize4x6(Graphics g)
		{
			try
			{
				int PaperWidth;
				int PaperHeight;
				
				if ( bLanscape == true )
				{
					// landscape
					PaperWidth	= Utils.ConvertToPixels(6f,   Unit.Inch, g.DpiX);
					PaperHeight	= Utils.ConvertToPixels(4f,  Unit.Inch, g.DpiY);
				}
				else
				{
					// portrait
					PaperWidth	= Utils.ConvertToPixels(4f,  Unit.Inch, g.DpiX);
					PaperHeight	= Utils.ConvertToPixels(6f,   Unit.Inch, g.DpiY);
				}

				return new Size(PaperWidth, PaperHeight);
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:CalcPaperSize4x6 - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:CalcPaperSize4x6 - Error");
				return Size.Empty;
			}
		}

		/// <summary>
		/// Prints one page directly onto the printer's Graphics, in individual-print mode only.
		/// Package mode and PrintSize values without a case draw nothing here. The last argument to
		/// PrintBestFitPage is true for the borderless sizes.
		/// </summary>
		private void PrintToPrinter(Graphics g, GraphicPage page, Rectangle Bounds)
		{
			try
			{
				if ( options.IndividualPrints == true )
				{
					switch( options.PrintSize )
					{
						case PrintSize.FitToPage:
						case PrintSize.FourByFiveIn:
						case PrintSize.EightByTenIn:
							PrintBestFitPage(g, page, g.DpiX, g.DpiY, Bounds, false);
							break;
						case PrintSize.FitToPageBorderless:
						case PrintSize.FourByFiveInBorderless:
						case PrintSize.EightByTenInBorderless:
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
        /// Same dispatch as PrintToPrinter, but it returns the rendered page as a bitmap, which the
        /// caller then owns. It returns null in package mode, for PrintSize values without a case,
        /// or after a logged exception.
        /// </summary>
        private Bitmap PrintToBitmap(Graphics g, GraphicPage page)
        {
            Bitmap printImage = null;

            try
            {
                if (options.IndividualPrints == true)
                {
                    switch (options.PrintSize)
                    {
                        case PrintSize.FitToPage:
                        case PrintSize.FourByFiveIn:
                        case PrintSize.EightByTenIn:
                            printImage = PrintBestFitPage(g, page, g.DpiX, g.DpiY, false);
                            break;
                        case PrintSize.FitToPageBorderless:
                        case PrintSize.FourByFiveInBorderless:
                        case PrintSize.EightByTenInBorderless:
                            printImage = PrintBestFitPage(g, page, g.DpiX, g.DpiY, true);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintToBitmap - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintToBitmap - Error");
            }
            return printImage;
        }

		/// <summary>
		/// Renders the selected package layout into an off-screen bitmap and scales that bitmap
		/// onto ClientRectangle. Each layout routine receives a null photo and false, so it draws
		/// empty frames into a new bitmap instead of printing.
		/// </summary>
		private void PaintPackagePreview(Graphics g, Rectangle ClientRectangle)
		{
			Bitmap printImage = null;
			
			try
			{
				string sPackage	= comboBoxPhotoPackage.Text;

				// save the stuff needed for printing
				m_Pen.Width		= Utils.ConvertToPixels(previewPenWidth, Unit.Inch, g.DpiX);

				packageOffset	= Utils.ConvertToPixels(options.PackageOffset, Unit.Inch, g.DpiX);
                // m_paperSize must be set before any layout routine runs, because those routines
                // size their bitmap and center their content from the PaperSize property.
                m_paperSize     = CalcPaperSize85x11(g);

				// The text is compared against the labels added by AddPhotoPackages and
				// AddBorderlessPackages. A label with no branch leaves printImage null, so the
				// DrawImage call below throws and the exception is only logged.
				if( sPackage == "(1)8x10in.")
				{
					printImage	= PrintPackage8x10in(g, null, false);
				}
				else if( sPackage == "(2)5x7in.")
				{
					printImage	= PrintPackage2_5x7in(g, null, false);
				}
				else if( sPackage == "(2)4x10in.")
				{
					printImage	= PrintPackage2_4x10in(g, null, false);
				}
				else if( sPackage == "(3)4x7in.")
				{
					printImage	= PrintPackage3_4x7in(g, null, false);
				}
				else if( sPackage == "(3)4x6in.")
				{
					printImage	= PrintPackage3_4x6in(g, null, false);
				}
				else if( sPackage == "(4)4x5in.")
				{
					printImage	= PrintPackage4_4x5in(g, null, false);
				}
				else if( sPackage == "(5)3.5x5in.")
				{
					printImage	= PrintPackage5_35x5in(g, null, false);
				}
				else if( sPackage == "(8)2.5x3.5in.")
				{
					printImage	= PrintPackage8_25x35in(g, null, false);
				}
				else if( sPackage == "(20)2x2in.")
				{
					printImage	= PrintPackage20_2x2in(g, null, false);
				}
				else if( sPackage == "(1)8x8in.,(4)2x2in.")
				{
					printImage	= PrintPackage1_8x8_4_2x2in(g, null, false);
				}
				else if( sPackage == "(1)5x7in.,(2)4x6in.")
				{
					printImage  = PrintPackage1_5x7_2_4x6in(g, null, false);
				}
				else if( sPackage == "(1)5x7in.,(1)4x6in.,(1)3.5x5in.")
				{
					printImage	= PrintPackage1_5x7_1_4x6_1_35x5in(g, null, false);
				}
				else if( sPackage == "(1)5x7in.,(3)3.5x5in.")
				{
					printImage	= PrintPackage1_5x7_3_35x5in(g, null, false);
				}
				else if( sPackage == "(1)5x7in.,(6)2.5x3.5in.")
				{
					printImage	= PrintPackage1_5x7_6_25x35in(g, null, false);
				}
				else if( sPackage == "(2)5x5in.,(5)2x2in.")
				{
					printImage	= PrintPackage2_5x5_5_2x2in(g, null, false);
				}
				else if( sPackage == "(2)4x6in.,(2)3.5x5in.")
				{
					printImage	= PrintPackage2_4x6_2_35x5in(g, null, false);
				}
				else if( sPackage == "(2)4x6in.,(4)2.5x3.5in.")
				{
					printImage	= PrintPackage2_4x6_4_25x35in(g, null, false);
				}
				else if( sPackage == "(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in.")
				{
					printImage	= PrintPackage1_4x6_5_25x35_2_16x2in(g, null, false);
				}
				else if( sPackage == "(1)4x6in.,(2)3.5x5in.,(4)1.6x2in.")
				{
					printImage	= PrintPackage1_4x6_2_35x5_4_16x2in(g, null, false);
				}
				else if( sPackage == "(2)4x5in.,(5)2.5x3.5in.")
				{
					printImage	= PrintPackage2_4x5_5_25x35in(g, null, false);
				}
				else if( sPackage == "(1)4x5in.,(8)2.5x3.5in.")
				{
					printImage	= PrintPackage1_4x5_8_25x35in(g, null, false);
				}
				else if( sPackage == "(2)4x5in.,(4)2x3in.,(4)1.6x2in.")
				{
					printImage	= PrintPackage2_4x5_4_2x3_4_16_2in(g, null, false);
				}
				else if( sPackage == "(2)3.5x5in.,(6)2.5x3.5in.")
				{
					printImage	= PrintPackage2_35x5_6_25x35in(g, null, false);
				}
				else if( sPackage == "(3)3x5in.,(3)2x3in.")
				{
					printImage	= PrintPackage3_3x5_3_2x3in(g, null, false);
				}
				else if( sPackage == "(4)3x5in.,(4)2x3in.,(1)2x2in.")
				{
					printImage	= PrintPackage4_3x5_4_2x3_1_2x2in(g, null, false);
				}
				else if( sPackage == "Borderless,(1)photo")
				{
					printImage	= PrintPackage_Borderless_1(g, null, false);
				}
				else if( sPackage == "Borderless,(2)photos")
				{
					printImage	= PrintPackage_Borderless_2(g, null, false);
				}
				else if( sPackage == "Borderless,(4)photos")
				{
					printImage	= PrintPackage_Borderless_4(g, null, false);
				}
				
				// draw the result bitmap
				g.DrawImage(printImage, ClientRectangle, 0, 0, printImage.Width, printImage.Height, GraphicsUnit.Pixel);	
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PaintPackagePreview - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PaintPackagePreview - Error");
			}
			finally
			{
				// The bitmap belongs to this method once a layout routine returns it, so it is
				// disposed even when drawing fails.
				if( printImage != null )
				{
					printImage.Dispose();	
				}
			}
		}


        /// <summary>
        /// Lays out one 8x10 inch frame, or 10x8 in landscape, centered on PaperSize. With
        /// bToPrinter false it draws into a new white bitmap of PaperSize and returns it; with
        /// bToPrinter true it draws directly on gDest and returns null.
        /// </summary>
        private Bitmap PrintPackage8x10in(Graphics gDest, Bitmap b, bool bToPrinter)
        {
            Matrix matrix = new Matrix();
            Graphics g = null;
            Bitmap printImage = null;

            try
            {
                Rectangle printBounds;

                int x = Utils.ConvertToPixels(8, Unit.Inch, gDest.DpiX);
                int y = Utils.ConvertToPixels(10, Unit.Inch, gDest.DpiY);

                if (bLanscape == true)
                {
                    x = Utils.ConvertToPixels(10, Unit.Inch, gDest.DpiX);
                    y = Utils.ConvertToPixels(8, Unit.Inch, gDest.DpiY);
                }

                Size printSize = new Size(x, y);
                printBounds = new Rectangle(new Point(0, 0), printSize);
                
                if (bToPrinter == false)
                {
                    // PaperSize returns m_paperSize, so this bitmap is only as large as the size
                    // last stored there, for example by PaintPackagePreview.
                    printImage = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(printImage);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.Clear(Color.White);
                }

                // Centers the frame on the page. For example, with an 816x1056 page and a 768x960
                // frame the offsets are 24 and 48.
                float DeltaX = (PaperSize.Width - printSize.Width) / 2f;
                float DeltaY = (PaperSize.Height - printSize.Height) / 2f;

                matrix.Translate(DeltaX, DeltaY);

                if (bToPrinter == false )
                {
                    g.Transform = matrix;
                    DrawPhoto(g, b, printBounds);
                }
                else
                {
                    gDest.Transform = matrix;
                    DrawPhoto(gDest, b, printBounds);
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
                {
                    matrix.Dispose();
                }

                // Only the Graphics created here for the bitmap is disposed. gDest belongs to the
                // caller.
                if (bToPrinter == false)
                {
                    if (g != null)
                    {
                        g.Dispose();
                    }
                }
            }
            return printImage;
        }
    }
}
