using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for PrintDialogForm.
	/// </summary>
	public partial class PrintDialogForm : Form
	{
        #region Public Methods
        /// <summary>
        /// Update the page count status on the ui.
        /// </summary>
        public void UpdatePageCountStatus()
        {
            // The current index is 0-based and the label is 1-based, so index 0 shows "Page 1 of
            // N".
            int nLastImage = checked(current + 1);
            PhotoAlbumDocument pad = (PhotoAlbumDocument)photoPreview.Document;
            labelPageCountStatus.Text = "Page " + nLastImage.ToString() + " of " +  pad.Images.Count.ToString();

            if( current == 0 )
            {
                xpButtonBackward.Enabled = false;
            }
            else
            {
                xpButtonBackward.Enabled = true;
            }

            // With an empty album, Count - 1 is -1, so Forward is disabled. Back is still disabled
            // only when current is 0.
            if( checked( current < pad.Images.Count - 1) )
            {
                xpButtonForward.Enabled = true;
            }
            else
            {
                xpButtonForward.Enabled = false;
            }
        }
        #endregion

        #region Getters & Setters
        /// <summary>
        /// Get the size of the paper that is going to be
        /// printed on.
        /// </summary>
        public Size PaperSize
        {
            get { return m_paperSize; }
        }

		/// <summary>
		/// Set the paper size to be printed on.
		/// </summary>
		private void SetPaperSize()
		{
			bool bFoundMatch = false;

			try
			{
				int nSize = 0;
				foreach( PaperSize size in printDocument.PrinterSettings.PaperSizes )
				{
					// Finds the printer's paper size whose position in PaperSizes matches the
					// combo selection. This only works while the combo lists the sizes in the same
					// order as PopulatePaperSizeComboBox added them.
					if( checked(nSize++) == comboBoxPaperSize.SelectedIndex )
					{
						options.PaperSize = size;
						bFoundMatch = true;
						break;
					}
				}
			}
			catch( Exception ex )
			{
				LoggingError( "PrintDialogForm:SetPaperSize - " + ex.ToString() );
			}
			finally
			{
				// This also runs when the selected index is -1 or past the end, or when reading
				// PaperSizes threw. In those cases letter is used, given in hundredths of an inch:
				// 850 x 1100.
				if( ! bFoundMatch )
				{
					// if there are no matches, set the paper
					// size to letter
					options.PaperSize = new PaperSize("letter", (int)(8.5 * 100),(int)(11.0 * 100) );
				}

				// Adjust the photo preview panel to
				// mimic the print boundaries
				AdjustPreviewPanel();
			}
		}

		/// <summary>
		/// Update photo package states on the ui.
		/// </summary>
		private void UpdatePhotoPackageStates()
		{
			// if we are not individual printing, then
			// we are printing photo packages
			groupBoxPhotoPackage.Visible = ! options.IndividualPrints;

			// if we are individual printing, then show
			// print format group box 
			groupBoxPrintFormat.Visible = options.IndividualPrints;
			// Margins and paper size apply only to individual prints. Package layouts use a fixed
			// 8.5x11 sheet.
			numericUpDownBottom.Enabled = options.IndividualPrints;
			numericUpDownLeft.Enabled = options.IndividualPrints;
			numericUpDownRight.Enabled = options.IndividualPrints;
			numericUpDownTop.Enabled = options.IndividualPrints;
			comboBoxPaperSize.Enabled = options.IndividualPrints;

			// show group box package print settings
			// if we are not individual printing
			groupBoxPackagePrintSettings.Visible = ! options.IndividualPrints;
		}

		/// <summary>
		/// Update the printer settings on the ui.
		/// </summary>
		private void UpdatePrinterSettings()
		{
			try
			{
				// get landscape settings from options
				this.bLanscape = options.Landscape;
				if( this.bLanscape )
					this.radioButtonLandscape.Checked = true;
				else
					this.radioButtonPortrait.Checked = true;

				// get copies from print document's printer settings
				this.nudCopies.Value = printDocument.PrinterSettings.Copies;

				// initalize margins
				this.numericUpDownBottom.Value = (decimal)(((float)options.Margin.Bottom/100f));
				this.numericUpDownLeft.Value = (decimal)(((float)options.Margin.Left/100f));
				this.numericUpDownRight.Value = (decimal)(((float)options.Margin.Right/100f));
				this.numericUpDownTop.Value = (decimal)(((float)options.Margin.Top/100f));

				// package settings
				this.checkBoxCropToMatch.Checked = options.CropToMatch;
				this.checkBoxPackagePrintCrop.Checked = options.PackageCropToFit;
				// The package offset is shown in inches. It is later converted to printer pixels
				// with the X DPI only.
				this.numericUpDownPackageOffset.Value = (decimal)options.PackageOffset;

				// set the option for individual prints
				if( options.IndividualPrints )
					this.radioButtonIndividualPhoto.Checked = true;
				else
					this.radioButtonPhotoPackage.Checked = true;

				// set the printer name, once the document has been initialized
				options.PrinterName = printDocument.PrinterSettings.PrinterName;

				// iterate through the installed printers and look for our match
				for( int nIndex = 0; nIndex < this.comboBoxPrinter.Items.Count; nIndex = checked(nIndex + 1) )
				{
					// An exact, case-sensitive string compare against the combo items. If nothing
					// matches, the combo selection is left as it was.
					if( options.PrinterName == comboBoxPrinter.Items[nIndex].ToString() )
					{	
						comboBoxPrinter.SelectedIndex = nIndex;
						break;
					}
				}
				
				// Package states are set before paper size and print-size buttons, because the
				// radio click handlers and SetPaperSize read options and combo state set here.
				UpdatePhotoPackageStates();

				// initalize the paper size settings
				SetPaperSize();

				// set the print size button
                SetPrintSizeButtons();
				
				// update the page count
				UpdatePageCountStatus();
			}
			catch( Exception ex )
			{
				LoggingError("PrintDialogForm:UpdatePrinterSettings - " + ex.ToString() );
			}
		}

		/// <summary>
		/// Populate the printer combo box with the
		/// list of available printers.
		/// </summary>
		private void PopulatePrinterComboBox()
		{
			try
			{
				// initalize printer index for the combo box
				int nPrinterIndex = 0;
				int nCurrentPrinterIndex = 0;

				// see if the options has a printer name
				// If so, then find the match, else,
				// just grab the default printer
				bool bIsMatch = options.PrinterName != null;

				// iterate through list of installed printers
				foreach( string printerName in PrinterSettings.InstalledPrinters )
				{
					if( bIsMatch )
					{
						// see of our saved printer name matches with 
						// the installed printer
						if( printerName == options.PrinterName )
						{
							// If the same name appeared twice, the last match would win. If there
							// is no match, index 0 is kept.
							nPrinterIndex = nCurrentPrinterIndex;
						}
					}
					else
					{
						// this is the default printer, we always
						// print to the printer first
						if( printDocument.PrinterSettings.IsDefaultPrinter )
						{
							nPrinterIndex = nCurrentPrinterIndex;
						}
					}
				
					// add the printer to the list
					comboBoxPrinter.Items.Add( printerName );
					nCurrentPrinterIndex = checked(nCurrentPrinterIndex + 1);
				}
				
				// default select the first printer
				comboBoxPrinter.SelectedIndex = nPrinterIndex;
			}
			catch( Exception ex )
			{
				LoggingError("PrintDialogForm:PopulatePrinterComboBox - " + ex.ToString() );
			}
		}

		/// <summary>
		/// Populate the paper size combo with the list of
		/// available paper sizes. We have to find the first instance of
		/// the paper size that is needed for the different print sizes.
		/// </summary>
		private void PopulatePaperSizeComboBox()
		{
			// The printer has to be switched before reading PaperSizes and PrinterResolutions,
			// because both come from the currently named printer.
			printDocument.PrinterSettings.PrinterName = comboBoxPrinter.Text;

			// clear the paper size combo box
			comboBoxPaperSize.Items.Clear();

			int nCount = 0;

			// initalize the index values
			index4x6 = -1;
			index4x6Borderless = -1;
			index85x11 = -1;
			index85x11Borderless = -1;

			// itereate through list of paper sizes
			foreach( PaperSize size in printDocument.PrinterSettings.PaperSizes )
			{
				// PaperSize dimensions are in hundredths of an inch, so 400 x 600 becomes 4.0 x
				// 6.0 in. The exact float compare only matches sizes whose hundredths are exactly
				// 400/600 or 850/1100.
				float fWidth	= size.Width / 100.0F;
				float fHeight	= size.Height / 100.0F;

				string s1		= size.PaperName + " (" + fWidth.ToString(".0") + " x " + fHeight.ToString(".0") + " in)";
				string sPaper	= size.PaperName.ToUpper();
				
				// find the paper size
				if( fWidth == 4 && fHeight == 6 )
				{
					// see if we have a borderless case
					if( sPaper.IndexOf("BORDERLESS") > 0 )
					{
						// Only the first matching entry of each kind is kept. An index left at -1
						// means the printer has no such paper.
						if( index4x6Borderless == -1 )
						{
							index4x6Borderless = nCount;
						}
					}
					else if( index4x6 == -1 )
					{
						// we found just "4x6"
						index4x6 = nCount;
					}
				}
				else if( fWidth == 8.5 && fHeight == 11 )
				{
					// see if we have a borderless case
					if( sPaper.IndexOf("BORDERLESS") > 0 )
					{
						if( index85x11Borderless == -1 )
						{
							index85x11Borderless = nCount;
						}
					}
					else if( index85x11 == -1 )
					{
						// we found just "8.5x11"
						index85x11 = nCount;
					}
				}

				// add the paper list to the paper size combo box
				comboBoxPaperSize.Items.Add( s1 );
				nCount = checked(nCount + 1);
			}

			// default select the first paper size.
			// even if -1 was assigned to the variables,
			// we will default to 0 index.
			comboBoxPaperSize.SelectedIndex = 0;

			// set the paper size now
			SetPaperSize();

			// enable/disable the borderless options
			radioButton4x6borderless.Enabled = true;
			radioButton8x10Broderless.Enabled = true;

			// The borderless radio buttons stay enabled only when a matching borderless paper was
			// found. SetPrintSizeOptions would otherwise put -1 into the paper combo.
			if( index4x6Borderless == -1 )
				radioButton4x6borderless.Enabled = false;

			if( index85x11Borderless == -1 )
				radioButton8x10Broderless.Enabled = false;

			// clear the list of resolutions
			comboBoxResolutions.Items.Clear();

			// print the list of resolutions
			foreach( PrinterResolution res in printDocument.PrinterSettings.PrinterResolutions )
			{
				// A value of -1 on either axis marks a named quality setting rather than a
				// measured DPI, so its Kind is shown instead.
				if( res.X == -1 || res.Y == -1 )
				{
					// we found a special resolution, use the kind setting
					comboBoxResolutions.Items.Add( res.Kind.ToString() );
				}
				else
				{
					// print out the x & y resolution
					string sRes = res.X.ToString() + " x " + res.Y.ToString();
					comboBoxResolutions.Items.Add( sRes );
				}
			}

			// default to the first resolution
			comboBoxResolutions.SelectedIndex = 0;
		}

        /// <summary>
        /// Sets the print size buttons based upon the settings in the options structure.
        /// </summary>
        private void SetPrintSizeButtons()
        {
		    switch( options.PrintSize )
		    {
			    case PrintSize.FullPage:
                    radioButtonFitOnPage.Checked = true;
							
				    // set the paper size combo box
                    // usually, we want to disable this
                    // menu for this mode
				    radioButtonFitOnPage_Click( null, null );
				    break;
			    case PrintSize.FourBySix:
				    radioButton4_6.Checked = true;
							
				    // set the paper size combo box
				    radioButton4_6_Click( null, null );
				    break;
			    case PrintSize.FourBySixBorderless:
				    radioButton4x6borderless.Checked = true;

				    // set the paper size combo box
				    radioButton4x6borderless_Click( null, null );
				    break;
			    case PrintSize.EightByTen:
				    radioButton8x10.Checked = true;
				
				    // set the paper size combo box
				    radioButton8x10_Click( null, null );
				    break;
			    case PrintSize.EightByTenBorderless:
				    radioButton8x10Broderless.Checked = true;

				    // set the paper size combo box
				    radioButton8x10Broderless_Click( null, null );
				    break;
		    }
        }

		/// <summary>
		/// Set the print size options.
		/// </summary>
		private void SetPrintSizeOptions()
		{
		    if ( radioButtonFitOnPage.Checked )
			    options.PrintSize = PrintSize.FullPage;
		    else if ( radioButton4_6.Checked ) 
		    {
			    // Sets an index of -1 when that paper was not found, which clears the combo
			    // selection. SetPaperSize then falls back to letter.
			    comboBoxPaperSize.SelectedIndex = index4x6;
			    options.PrintSize = PrintSize.FourBySix;
		    }
		    else if ( radioButton4x6borderless.Checked ) 
		    {
			    comboBoxPaperSize.SelectedIndex = index4x6Borderless;
			    options.PrintSize = PrintSize.FourBySixBorderless;
		    }
		    else if ( radioButton8x10.Checked ) 
		    {
			    comboBoxPaperSize.SelectedIndex = index85x11;
			    options.PrintSize = PrintSize.EightByTen;
		    }
		    else if ( radioButton8x10Broderless.Checked ) 
		    {
			    comboBoxPaperSize.SelectedIndex = index85x11Borderless;
			    options.PrintSize = PrintSize.EightByTenBorderless;
		    }

			// adjust the preview to the print boundaries
			AdjustPreviewPanel();
		}

		/// <summary>
		/// Add photo package list.
		/// </summary>
		private void AddPhotoPackages()
		{
			comboBoxPhotoPackage.Items.AddRange(new Object[]
													{
														// photo packages
														// (1)8x10
														"(1)8x10in.",
														// (2)5x7
														"(2)5x7in.",
														// (2)4x10
														"(2)4x10in.",
														// (3)4x7
														"(3)4x7in.",
														// (3)4x6
														"(3)4x6in.",
														// (4)4x5
														"(4)4x5in.",
														// (5)3.5x5
														"(5)3.5x5in.",
														// (8)2.5x3.5
														"(8)2.5x3.5in.",
														// (20)2x2
														"(20)2x2in.",
														// (1)8x8in.,(4)2x2in.
														"(1)8x8in.,(4)2x2in.",
														// (1)5x7in.,(2)4x6in.
														"(1)5x7in.,(2)4x6in.",
														// (1)5x7in.,(1)4x6in.,(1)3.5x5in.
														"(1)5x7in.,(1)4x6in.,(1)3.5x5in.",
														// (1)5x7in.,(3)3.5x5in.
														"(1)5x7in.,(3)3.5x5in.",
														// (1)5x7in.,(6)2.5x3.5in.
														"(1)5x7in.,(6)2.5x3.5in.",
														// (2)5x5in.,(5)2x2in.
														"(2)5x5in.,(5)2x2in.",
														// (2)4x6in.,(2)3.5x5in.
														"(2)4x6in.,(2)3.5x5in.",
														// (2)4x6in.,(4)2.5x3.5in.
														"(2)4x6in.,(4)2.5x3.5in.",
														// (1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in.
														"(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in.",
														// (1)4x6in.,(2)3.5x5in.,(4)1.6x2in.
														"(1)4x6in.,(2)3.5x5in.,(4)1.6x2in.",
														// (2)4x5in.,(5)2.5x3.5in.
														"(2)4x5in.,(5)2.5x3.5in.",
														// (1)4x5in.,(8)2.5x3.5in.
														"(1)4x5in.,(8)2.5x3.5in.",
														// (2)4x5in.,(4)2x3in.,(4)1.6x2in.
														"(2)4x5in.,(4)2x3in.,(4)1.6x2in.",
														// (2)3.5x5in.,(6)2.5x3.5in.
														"(2)3.5x5in.,(6)2.5x3.5in.",
														// (3)3x5in.,(3)2x3in.
														"(3)3x5in.,(3)2x3in.",
														// (4)3x5in.,(4)2x3in.,(1)2x2in.
														"(4)3x5in.,(4)2x3in.,(1)2x2in."
	  												});
		}

		/// <summary>
		/// Add borderless packages
		/// </summary>
		private void AddBorderlessPackages()
		{
			comboBoxPhotoPackage.Items.AddRange(new Object[]
													{
														"Borderless,(1)photo",
														"Borderless,(2)photos",
														"Borderless,(4)photos"
													});
		}

		/// <summary>
		/// Add greeting card packages
		/// </summary>
		private void AddGreetingCardPackages()
		{
			comboBoxPhotoPackage.Items.AddRange(new Object[]
													{
														// greeting cards
														// half fold, print outside pic
														"Half fold card, outside 1",
														// half fold, print outside duplicate pic
														"Half fold card, outside 2",
														// half fold, print inside pic
														"Half fold card, inside 1",
														// half fold, print inside pic again
														"Half fold card, inside 2"
													});
		}

		/// <summary>
		/// Draw the photo image onto the graphics context and scale accordingly.
		/// </summary>
		/// <param name="g">context of the PrintPage event</param>
		/// <param name="b">bitmap to be drawn</param>
		/// <param name="Frame">rectangle for printing on the page</param>
		private void DrawPhoto( Graphics g, Bitmap b, Rectangle Frame )
		{
			if ( b == null ) 
				DrawFrame( g, Frame );
			else
				// draw the bitmap onto the Frame
				DrawBestFitBitmap( g, b, Frame );
		}

		/// <summary>
		/// We didn't found our bitmap to draw, so just draw
		/// a frame.
		/// </summary>
		/// <param name="g">context of the graphics picture</param>
		/// <param name="frame">frame area</param>
		private void DrawFrame( Graphics g, Rectangle frame )
		{
			// The outline is drawn before the fill, so the brush covers the inner half of the pen
			// line.
			g.DrawRectangle(m_Pen, frame);
			g.FillRectangle(m_Brush, frame ); 
		}

		/// <summary>
		/// Used to draw a best fit bitmap.
		/// This method takes into account cropping. If
		/// cropping is selected, then the bitmap will
		/// be scaled to fit the clientRect. If no cropping
		/// is selected, then the entire bitmap will be
		/// drawn onto the client rect.
		/// </summary>
		/// <param name="g">context of the print page event</param>
		/// <param name="b">bitmap to be drawn</param>
		/// <param name="clientRect">client rectangle where the bitmap will be placed in</param>
		private void DrawBestFitBitmap( Graphics g, Bitmap b, RectangleF clientRect )
		{
			bool bRotate = false;

			try
			{
				// need to take this into account when calculating the best fit!
				if( b == null )
				{
					// this is normal because, just print a frame... do not do anything
					return;
				}
			
				// check to see if the rotation is necessary to draw
				if( b.Width > b.Height )
				{
					if( clientRect.Height > clientRect.Width )
						bRotate = true;
				}
				else
				{
					if( clientRect.Width > clientRect.Height )
						bRotate = true;
				}

				// should we rotate?
				if( bRotate )
					b.RotateFlip( RotateFlipType.Rotate90FlipNone );

				// should we crop?
				if( options.PackageCropToFit )
				{
					// if we are cropping, then draw the the entire
					// image to fit the client rectangle, but scale by
					// the ratio between the bitmap dimensions and the
					// client dimensions.
					// preserve aspect ratio

					SizeF sourceSize = new SizeF( b.Size );
					// Picks the smaller of the two bitmap-to-frame ratios so the sampled source
					// rectangle keeps the frame's aspect ratio and still fits inside the bitmap.
					// For a 3000x2000 bitmap and a 600x500 frame, the ratios are 5 and 4, so 4 is
					// used and the source is 2400x2000.
					float ratio = Math.Min(((float)sourceSize.Width)/((float)(clientRect.Width)),((float)sourceSize.Height)/((float)(clientRect.Height)));
					RectangleF source = new RectangleF(0, 0, clientRect.Width * ratio, clientRect.Height * ratio);
					// Centres the source rectangle so the crop trims both sides equally. In the
					// 2400x2000 example, X is (3000 - 2400) / 2 = 300 and Y is 0.
					source.X = (sourceSize.Width - source.Width)/2;
					source.Y = (sourceSize.Height - source.Height)/2;

					// GraphicsUnit.Pixel makes the source rectangle be read in bitmap pixels,
					// which is how it was computed.
					g.DrawImage(b, clientRect, source, GraphicsUnit.Pixel );
				}
				else
				{
					// Without cropping, the whole bitmap is stretched into the frame, so its
					// aspect ratio is not kept.
					g.DrawImage( b, clientRect );
				}
			}
			catch( Exception ex )
			{
				LoggingError("PrintDialogForm:DrawBestFitBitmap - " + ex.ToString() );
			}
			finally
			{
				// Undoes the earlier 90-degree turn on the caller's bitmap, even if the drawing
				// threw. Without this, the shared bitmap would stay rotated for the next frame or
				// page. If the bitmap is null, bRotate is still false here.
				if( bRotate )
					b.RotateFlip( RotateFlipType.Rotate270FlipNone );
			}
		}

		/// <summary>
		/// Calculate the paper size in pixels
		/// </summary>
		/// <param name="g"></param>
		/// <returns></returns>
		private Size CalcPaperSize( Graphics g )
		{
			try
			{
				// retrieve the paper width & height
				int nPaperWidth = options.PaperSize.Width/100;
				int nPaperHeight = options.PaperSize.Height/100;

				// switch the width and height
				int nWidth,nHeight;
				// In landscape the page dimensions are swapped, so 8 x 11 becomes 11 wide by 8
				// tall.
				if( bLanscape )
				{
					nWidth = nPaperHeight;
					nHeight = nPaperWidth;
				}
				else
				{
					nWidth = nPaperWidth;
					nHeight = nPaperHeight;
				}

				// convert to pixels
				nWidth = Utils.ConvertToPixels( nWidth, Unit.Inch, g.DpiX );
				nHeight = Utils.ConvertToPixels( nHeight, Unit.Inch, g.DpiY );

				// return the size converted
				return( new Size( nWidth, nHeight ) );
			}
			catch( Exception ex )
			{
				LoggingError("PrintDialogForm:CalcPaperSize - " + ex.ToString() );
				// Returns Size.Empty on any failure, so callers get a 0x0 page instead of an
				// exception.
				return( Size.Empty );
			}
		}
		
		/// <summary>
		/// Calculate the paper size in pixels,
		/// return an 8.5x11 paper size.
		/// </summary>
		/// <param name="g"></param>
		/// <returns></returns>
		private Size CalcPaperSize85x11( Graphics g )
		{
			try
			{
				// retrieve the paper width & height
				int nWidth,nHeight;
				if( bLanscape )
				{
					// The fixed 8.5x11 sheet is what every package layout uses, whatever paper is
					// selected. Each axis uses its own DPI.
					nWidth = Utils.ConvertToPixels( (float)11, Unit.Inch, g.DpiX );
					nHeight = Utils.ConvertToPixels( (float)8.5, Unit.Inch, g.DpiY );
				}
				else
				{
					nWidth = Utils.ConvertToPixels( (float)8.5, Unit.Inch, g.DpiX );
					nHeight = Utils.ConvertToPixels( (float)11, Unit.Inch, g.DpiY );
				}

				// return the size converted
				return( new Size( nWidth, nHeight ) );
			}
			catch( Exception ex )
			{
				LoggingError("PrintDialogForm:CalcPaperSize85x11 - " + ex.ToString() );
				return( Size.Empty );
			}
		}

		/// <summary>
		/// Calculate the paper size in pixels
		/// return a 4x6 paper size.
		/// </summary>
		/// <param name="g"></param>
		/// <returns></returns>
		private Size CalcPaperSize4x6( Graphics g )
		{
			try
			{
				// retrieve the paper width & height
				int nWidth,nHeight;
				if( bLanscape )
				{
					nWidth = Utils.ConvertToPixels( (float)6, Unit.Inch, g.DpiX );
					nHeight = Utils.ConvertToPixels( (float)4, Unit.Inch, g.DpiY );
				}
				else
				{
					nWidth = Utils.ConvertToPixels( (float)4, Unit.Inch, g.DpiX );
					nHeight = Utils.ConvertToPixels( (float)6, Unit.Inch, g.DpiY );
				}

				// return the size converted
				return( new Size( nWidth, nHeight ) );
			}
			catch( Exception ex )
			{
				LoggingError("PrintDialogForm:CalcPaperSize4x6 - " + ex.ToString() );
				return( Size.Empty );
			}
		}

		/// <summary>
		/// Print the image to the printer device
		/// </summary>
		/// <param name="g">printer graphics context</param>
		/// <param name="b">image</param>
		/// <param name="Bounds">bounds in pixels on the printer device</param>
		private void PrintToPrinter( Graphics g, Bitmap b, Rectangle Bounds)
		{
			try
			{
                if (options.IndividualPrints)
                {
                    switch (options.PrintSize)
                    {
                        case PrintSize.FullPage:
                        case PrintSize.FourBySix:
                        case PrintSize.EightByTen:
                            // print best fit page, no rotation
                            PrintBestFitPage(g, b, g.DpiX, g.DpiY, Bounds, false);
                            break;
                        case PrintSize.FourBySixBorderless:
                        case PrintSize.EightByTenBorderless:
                        // PackageFourAtFourBySix is handled as an individual print size with
                        // rotation. Any other print size draws nothing.
                        case PrintSize.PackageFourAtFourBySix:
                            // print best fit page, rotation
                            PrintBestFitPage(g, b, g.DpiX, g.DpiY, Bounds, true);
                            break;
					}
				}
                else
                {
					// retrieve the package selected to print
					string sPackage = this.comboBoxPhotoPackage.Text;

					// convert the package offset from inches to pixels
					this.packageOffset = Utils.ConvertToPixels( options.PackageOffset, Unit.Inch, g.DpiX );

					// update the paper size in pixels
					this.m_paperSize = this.CalcPaperSize85x11( g );

					// print to printer
					if( sPackage == "(1)8x10in." )
						PrintPackage8x10in( g, b, true );
					else if( sPackage == "(2)5x7in." )
						PrintPackage2_5x7in( g, b, true );
					else if( sPackage == "(2)4x10in." )
						PrintPackage2_4x10in( g, b, true );
					else if( sPackage == "(3)4x7in." )
						PrintPackage3_4x7in( g, b, true );
					else if( sPackage == "(3)4x6in." )
						PrintPackage3_4x6in( g, b, true );
					else if( sPackage == "(4)4x5in." )
						PrintPackage4_4x5in( g, b, true );
					else if( sPackage == "(5)3.5x5in." )
						PrintPackage5_35x5in( g, b, true );
					else if( sPackage == "(8)2.5x3.5in." )
						PrintPackage8_25x35in( g, b, true );
					else if( sPackage == "(20)2x2in." )
						PrintPackage20_2x2in( g, b, true );
					else if( sPackage == "(1)8x8in.,(4)2x2in." )
						PrintPackage1_8x8_4_2x2in( g, b, true );
					else if( sPackage == "(1)5x7in.,(2)4x6in." )
						PrintPackage1_5x7_2_4x6in( g, b, true );
					else if( sPackage == "(1)5x7in.,(1)4x6in.,(1)3.5x5in." )
						PrintPackage1_5x7_1_4x6_1_35x5in( g, b, true );
					else if( sPackage == "(1)5x7in.,(3)3.5x5in." )
						PrintPackage1_5x7_3_35x5in( g, b, true );
					else if( sPackage == "(1)5x7in.,(6)2.5x3.5in." )
						PrintPackage1_5x7_6_25x35in( g, b, true );
					else if( sPackage == "(2)5x5in.,(5)2x2in." )
						PrintPackage2_5x5_5_2x2in( g, b, true );
					else if( sPackage == "(2)4x6in.,(2)3.5x5in." )
						PrintPackage2_4x6_2_35x5in( g, b, true );
					else if( sPackage == "(2)4x6in.,(4)2.5x3.5in." )
						PrintPackage2_4x6_4_25x35in( g, b, true );
					else if( sPackage == "(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in." )
						PrintPackage1_4x6_5_25x35_2_16x2in( g, b, true );
					else if( sPackage == "(1)4x6in.,(2)3.5x5in.,(4)1.6x2in." )
						PrintPackage1_4x6_2_35x5_4_16x2in( g, b, true );
					else if( sPackage == "(2)4x5in.,(5)2.5x3.5in." )
						PrintPackage2_4x5_5_25x35in( g, b, true );
					else if( sPackage == "(1)4x5in.,(8)2.5x3.5in." )
						PrintPackage1_4x5_8_25x35in( g, b, true );
					else if( sPackage == "(2)4x5in.,(4)2x3in.,(4)1.6x2in." )
						PrintPackage2_4x5_4_2x3_4_16_2in( g, b, true );
					else if( sPackage == "(2)3.5x5in.,(6)2.5x3.5in." )
						PrintPackage2_35x5_6_25x35in( g, b, true );
					else if( sPackage == "(3)3x5in.,(3)2x3in." )
						PrintPackage3_3x5_3_2x3in( g, b, true );
					else if( sPackage == "(4)3x5in.,(4)2x3in.,(1)2x2in." )
						PrintPackage4_3x5_4_2x3_1_2x2in( g, b, true );
					else if( sPackage == "Borderless,(1)photo" )
						PrintPackage_Borderless_1( g, b, true );
					else if( sPackage == "Borderless,(2)photos" )
						PrintPackage_Borderless_2( g, b, true );
					else if( sPackage == "Borderless,(4)photos" )
						PrintPackage_Borderless_4( g, b, true );
				}
			}
			catch( Exception ex )
			{
				LoggingError("PrintDialogForm:PrintToPrinter - " + ex.ToString() );
			}
		}

		/// <summary>
		/// Print to a bitmap file.
		/// </summary>
		/// <param name="g">graphics context to print to</param>
		/// <param name="b">picture to be printed</param>
		private Bitmap PrintToBitmap( Graphics g, Bitmap b )
		{
			Bitmap r_Bitmap = null;
			try
			{
				// Same routing as PrintToPrinter, except the layouts are rendered into a new
				// bitmap that is returned. It returns null when nothing matches or when drawing
				// throws.
				if( options.IndividualPrints )
				{
					switch( options.PrintSize )
					{
						case PrintSize.FullPage:
						case PrintSize.FourBySix:
						case PrintSize.EightByTen:
							// print best fit page, no rotation
							r_Bitmap = PrintBestFitPage( g, b, g.DpiX, g.DpiY, false );
							break;
						case PrintSize.FourBySixBorderless:
						case PrintSize.EightByTenBorderless:
						case PrintSize.PackageFourAtFourBySix:
							// print best fit page, rotation
							r_Bitmap = PrintBestFitPage( g, b, g.DpiX, g.DpiY, true );
							break;
					}
				}
				else
				{
					// retrieve the package selected to print
					string sPackage = comboBoxPhotoPackage.Text;
					
					// convert package offset from inches to pixels
					packageOffset = Utils.ConvertToPixels( options.PackageOffset, Unit.Inch, g.DpiX );

					// update the paper size in pixels
					m_paperSize = CalcPaperSize85x11( g );

					// print to a bitmap
					if( sPackage == "(1)8x10in." )
						r_Bitmap = PrintPackage8x10in( g, b, false );
					else if( sPackage == "(2)5x7in." )
						r_Bitmap = PrintPackage2_5x7in( g, b, false );
					else if( sPackage == "(2)4x10in." )
						r_Bitmap = PrintPackage2_4x10in( g, b, false );
					else if( sPackage == "(3)4x7in." )
						r_Bitmap = PrintPackage3_4x7in( g, b, false );
					else if( sPackage == "(3)4x6in." )
						r_Bitmap = PrintPackage3_4x6in( g, b, false );
					else if( sPackage == "(4)4x5in." )
						r_Bitmap = PrintPackage4_4x5in( g, b, false );
					else if( sPackage == "(5)3.5x5in." )
						r_Bitmap = PrintPackage5_35x5in( g, b, false );
					else if( sPackage == "(8)2.5x3.5in." )
						r_Bitmap = PrintPackage8_25x35in( g, b, false );
					else if( sPackage == "(20)2x2in." )
						r_Bitmap = PrintPackage20_2x2in( g, b, false );
					else if( sPackage == "(1)8x8in.,(4)2x2in." )
						r_Bitmap = PrintPackage1_8x8_4_2x2in( g, b, false );
					else if( sPackage == "(1)5x7in.,(2)4x6in." )
						r_Bitmap = PrintPackage1_5x7_2_4x6in( g, b, false );
					else if( sPackage == "(1)5x7in.,(1)4x6in.,(1)3.5x5in." )
						r_Bitmap = PrintPackage1_5x7_1_4x6_1_35x5in( g, b, false );
					else if( sPackage == "(1)5x7in.,(3)3.5x5in." )
						r_Bitmap = PrintPackage1_5x7_3_35x5in( g, b, false );
					else if( sPackage == "(1)5x7in.,(6)2.5x3.5in." )
						r_Bitmap = PrintPackage1_5x7_6_25x35in( g, b, false );
					else if( sPackage == "(2)5x5in.,(5)2x2in." )
						r_Bitmap = PrintPackage2_5x5_5_2x2in( g, b, false );
					else if( sPackage == "(2)4x6in.,(2)3.5x5in." )
						r_Bitmap = PrintPackage2_4x6_2_35x5in( g, b, false );
					else if( sPackage == "(2)4x6in.,(4)2.5x3.5in." )
						r_Bitmap = PrintPackage2_4x6_4_25x35in( g, b, false );
					else if( sPackage == "(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in." )
						r_Bitmap = PrintPackage1_4x6_5_25x35_2_16x2in( g, b, false );
					else if( sPackage == "(1)4x6in.,(2)3.5x5in.,(4)1.6x2in." )
						r_Bitmap = PrintPackage1_4x6_2_35x5_4_16x2in( g, b, false );
					else if( sPackage == "(2)4x5in.,(5)2.5x3.5in." )
						r_Bitmap = PrintPackage2_4x5_5_25x35in( g, b, false );
					else if( sPackage == "(1)4x5in.,(8)2.5x3.5in." )
						r_Bitmap = PrintPackage1_4x5_8_25x35in( g, b, false );
					else if( sPackage == "(2)4x5in.,(4)2x3in.,(4)1.6x2in." )
						r_Bitmap = PrintPackage2_4x5_4_2x3_4_16_2in( g, b, false );
					else if( sPackage == "(2)3.5x5in.,(6)2.5x3.5in." )
						r_Bitmap = PrintPackage2_35x5_6_25x35in( g, b, false );
					else if( sPackage == "(3)3x5in.,(3)2x3in." )
						r_Bitmap = PrintPackage3_3x5_3_2x3in( g, b, false );
					else if( sPackage == "(4)3x5in.,(4)2x3in.,(1)2x2in." )
						r_Bitmap = PrintPackage4_3x5_4_2x3_1_2x2in( g, b, false );
					else if( sPackage == "Borderless,(1)photo" )
						r_Bitmap = PrintPackage_Borderless_1( g, b, false );
					else if( sPackage == "Borderless,(2)photos" )
						r_Bitmap = PrintPackage_Borderless_2( g, b, false );
					else if( sPackage == "Borderless,(4)photos" )
						r_Bitmap = PrintPackage_Borderless_4( g, b, false );
				}
			}
			catch( Exception ex )
			{
				LoggingError("PrintDialogForm:PrintToBitmap - " + ex.ToString() );
			}

			return( r_Bitmap );
		}
		#endregion
	}
}
