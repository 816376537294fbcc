/*
 * Renders one photo either straight to a printer graphics context or into a bitmap, choosing
 * between a single best-fit print and a multi-photo package layout. PrintToPrinter and
 * PrintToBitmap follow the same decision path. When options.IndividualPrints is set, the photo is
 * wrapped in a one-image GraphicPage by PhotoPage and handed to PrintBestFitPage, with true as the
 * last argument only for the borderless sizes and PackageFourAtFourBySix. Otherwise the shared
 * packageOffset and m_paperSize fields are refreshed from the context's DPI before the layout
 * method matching the package combo box text is called. Failures are logged rather than thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoBrowser;
using BrileTor.GraphicObjects;
using Unit = BrileTor.SystemFramework.Unit;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for PrintDialogForm.
	/// </summary>
	public partial class PrintDialogForm : Form
	{
        #region Public Methods
        #endregion

        #region Getters & Setters

		/// <summary>
		/// A page holding the photo alone, the way the page layouts print a page.
		/// </summary>
		private GraphicPage PhotoPage(Bitmap b)
		{
			// The page rectangle starts at the origin and takes the bitmap's pixel size, so a
			// 1200x1800 bitmap gives a 1200x1800 page that the best-fit code then scales.
			GraphicPage page = new GraphicPage(new RectangleF(new PointF(0, 0), new SizeF(b.Width, b.Height)));
			GraphicLayer layer = new GraphicLayer();
			// The single layer holds only the image, so the page carries nothing else to draw.
			layer.AddObject(new GraphicImage(b));
			page.AddLayer(layer);
			return page;
		}

		/// <summary>
		/// Print the image to the printer device
		/// </summary>
		/// <param name="g">printer graphics context</param>
		/// <param name="b">image</param>
		/// <param name="Bounds">bounds in pixels on the printer device</param>
		private void PrintToPrinter( Graphics g, Bitmap b, Rectangle Bounds)
		{
			// Any exception from layout or drawing is logged below and swallowed, so no exception
			// from printing reaches the caller.
			try
			{
                // The else branch depends on the combo box text matching one of the listed package
                // strings exactly; any other text, including an empty one, draws nothing. It also
                // overwrites packageOffset and m_paperSize from this context before any layout
                // method runs, so those methods see values for the current device DPI.
                if (options.IndividualPrints)
                {
                    // A PrintSize outside both case groups matches no case, so nothing is drawn
                    // and nothing is logged.
                    switch (options.PrintSize)
                    {
                        // These three sizes share the call that passes false as the last argument;
                        // Bounds limits the fit to the printer's pixel area.
                        case PrintSize.FullPage:
                        case PrintSize.FourBySix:
                        case PrintSize.EightByTen:
                            // print best fit page, no rotation
                            PrintBestFitPage(g, PhotoPage(b), g.DpiX, g.DpiY, Bounds, false);
                            // The value from PrintBestFitPage, if any, is not kept on the printer
                            // path.
                            break;
                        // These sizes pass true as the last argument, the only difference from the
                        // group above.
                        case PrintSize.FourBySixBorderless:
                        case PrintSize.EightByTenBorderless:
                        case PrintSize.PackageFourAtFourBySix:
                            // print best fit page, rotation
                            PrintBestFitPage(g, PhotoPage(b), g.DpiX, g.DpiY, Bounds, true);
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
				// The message is prefixed with the method name, and ex.ToString() adds the
				// exception type, message and stack trace.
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
			// Starts as null so that an unmatched print size, an unmatched package text or a
			// thrown exception all return null; callers must handle that.
			Bitmap r_Bitmap = null;
			try
			{
				// Same choice as in PrintToPrinter, but this PrintBestFitPage overload takes no
				// Bounds and its returned bitmap becomes the result.
				if( options.IndividualPrints )
				{
					// As on the printer path, an unlisted PrintSize leaves r_Bitmap null.
					switch( options.PrintSize )
					{
						// No rotation flag for the sized and full-page prints, matching the
						// printer path so a bitmap and a printed page come out the same.
						case PrintSize.FullPage:
						case PrintSize.FourBySix:
						case PrintSize.EightByTen:
							// print best fit page, no rotation
							r_Bitmap = PrintBestFitPage( g, PhotoPage(b), g.DpiX, g.DpiY, false );
							break;
						// Rotation flag set for the borderless sizes and the four-at-4x6 package,
						// again matching the printer path.
						case PrintSize.FourBySixBorderless:
						case PrintSize.EightByTenBorderless:
						case PrintSize.PackageFourAtFourBySix:
							// print best fit page, rotation
							r_Bitmap = PrintBestFitPage( g, PhotoPage(b), g.DpiX, g.DpiY, true );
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
				// Each assignment to r_Bitmap is the last step of its branch, so a failure inside
				// a print call leaves it null.
				LoggingError("PrintDialogForm:PrintToBitmap - " + ex.ToString() );
			}

			// Either the rendered bitmap or null; on the package path the bitmap is whatever the
			// chosen layout method returned with false as its last argument.
			return( r_Bitmap );
		}
		#endregion
	}
}
