/*
 * Lays out photo packages that repeat one source bitmap in several standard print sizes on one
 * sheet, with the first print at the top-left corner and the rest in rows beneath it, columns
 * beside it or a grid. Every method converts inch sizes to pixels, using the destination Graphics'
 * DpiX for widths and DpiY for heights. When the form's bLanscape flag is set, each method swaps
 * width and height of its non-square prints, and it spaces prints by the shared packageOffset gap.
 * With bToPrinter true the prints go straight onto the caller's Graphics and null is returned.
 * Otherwise they go onto a new white 24-bit bitmap the size of PaperSize, which is returned for
 * the caller to own. Exceptions are caught and logged, so a caller can get back null or a partly
 * drawn bitmap instead of an exception.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoDialog
{
	#region PrintAlbumForm
	public partial class PrintDialogForm : System.Windows.Forms.Form
	{
		#region Properties
		//Print Multiple Picture Package
		//1 pic 5x7" + 2 pics 4x6"
		private Bitmap PrintPackage1_5x7_2_4x6in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix m = new Matrix();
			Graphics gTemp = null;
			Bitmap bmTemp = null;

			try
			{
				// Width uses DpiX and height DpiY so each slot stays a true inch size on devices
				// whose horizontal and vertical resolutions differ.
				int w4x6 = Utils.ConvertToPixels(4, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h4x6 = Utils.ConvertToPixels(6, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
				if(bLanscape) 
				{
					w4x6 = Utils.ConvertToPixels(6, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h4x6 = Utils.ConvertToPixels(4, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
				}

				Size s4x6 = new Size(w4x6, h4x6);
				// Only the size of r4x6 is used later; the loop below computes each 4x6 print's
				// own position.
				Rectangle r4x6 = new Rectangle(new Point(packageOffset, packageOffset), s4x6);

				// Unlike the 4x6 slot, this 5x7 slot is 7 inches wide by 5 high when bLanscape is
				// false and 5 wide by 7 high when it is true.
				int w5x7 = Utils.ConvertToPixels(7, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h5x7 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
				if(bLanscape) 
				{
					w5x7 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h5x7 = Utils.ConvertToPixels(7, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
				}

				Size s5x7 = new Size(w5x7, h5x7);
				Rectangle r5x7 = new Rectangle(new Point(packageOffset, packageOffset), s5x7);

				if(bToPrinter) 
				{
					gTemp = gDest;
				}
				else
				{
					// Slot pixel sizes above still come from gDest's DPI on this path, so
					// PaperSize has to be in that same pixel scale for the layout to fit the
					// bitmap.
					bmTemp = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gTemp  = Graphics.FromImage(bmTemp);
					gTemp.SmoothingMode = SmoothingMode.AntiAlias;
					gTemp.InterpolationMode = InterpolationMode.HighQualityBicubic;
					// Clearing gives the gaps and margins a white background rather than the new
					// bitmap's initial pixels.
					gTemp.Clear(Color.White);
				}

				DrawPhoto(gTemp, b, r5x7);

				for(int i=0;i<2;i++) 
				{
					Rectangle r;
					if(bLanscape) 
					{
						// Landscape stacks the 4x6 prints in a column right of the 5x7: with a 5x7
						// slot 1500 wide, 4x6 slots 1200 high and an offset of 30, both sit at x
						// 1560 and their tops land at y 30 and 1260.
						r = new Rectangle(new Point((int)(r5x7.Width + 2*packageOffset), (int)(i*(r4x6.Height + packageOffset) + packageOffset)), r4x6.Size);
					}
					else 
					{
						// Portrait puts them in a row under the 5x7, at the 5x7 height plus two
						// gaps, each one a 4x6 width plus a gap further right.
						r = new Rectangle(new Point((int)(i*(r4x6.Width + packageOffset) + packageOffset), (int)(r5x7.Height + 2*packageOffset)), r4x6.Size);
					}
						
					DrawPhoto(gTemp, b, r);
				}
			}
			catch(Exception xcEx)
			{
				// Full exception text goes to the Debug level and a short marker to the Exception
				// level; execution then falls through and returns whatever bmTemp holds.
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_5x7_2_4x6in - " + xcEx.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_5x7_2_4x6in - Error");
			}
			finally
			{
				if(m != null) 
				{
					m.Dispose();
				}
	
				// Only a Graphics created here is disposed; gDest on the printer path stays open
				// for the caller.
				if(bToPrinter == false)
				{
					if(gTemp != null) 
					{
						gTemp.Dispose();
					}
				}
			}

			return bmTemp;
		}


		//Print Multiple Picture Package
		//1 pic 5x7" + 1 pics 4x6" + 1 pics 3.5x5"
		private Bitmap PrintPackage1_5x7_1_4x6_1_35x5in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix m = new Matrix();
			Graphics gTemp = null;
			Bitmap bmTemp = null;

			try
			{
				// Portrait here means a 7-by-5 inch 5x7 slot, a 4-by-6 inch 4x6 slot and a
				// 3.5-by-5 inch third slot; landscape swaps each pair.
				int w5x7 = Utils.ConvertToPixels(7, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h5x7 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				int w4x6 = Utils.ConvertToPixels(4, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h4x6 = Utils.ConvertToPixels(6, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				int w3x5 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h3x5 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				if(bLanscape) 
				{
					w5x7 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h5x7 = Utils.ConvertToPixels(7, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

					w4x6 = Utils.ConvertToPixels(6, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h4x6 = Utils.ConvertToPixels(4, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

					w3x5 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h3x5 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
				}

				Rectangle r5x7 = new Rectangle(new Point((int)packageOffset, (int)packageOffset), new Size(w5x7, h5x7));

				Rectangle r4x6;
				Rectangle r3x5;

				// Landscape stacks the 4x6 and 3.5x5 in a column right of the 5x7, the 3.5x5 one
				// gap below the 4x6. Portrait sets both in a row below the 5x7, the 3.5x5 one gap
				// right of the 4x6: a 4x6 slot 1200 wide with an offset of 30 puts it at x 1260.
				if(bLanscape) 
				{
					r4x6 = new Rectangle(new Point((int)(2*packageOffset + r5x7.Width), (int)packageOffset), new Size(w4x6, h4x6));
					r3x5 = new Rectangle(new Point((int)(2*packageOffset + r5x7.Width), (int)(2*packageOffset + r4x6.Height)), new Size(w3x5, h3x5));
				}
				else 
				{
					r4x6 = new Rectangle(new Point((int)packageOffset, (int)(2*packageOffset + r5x7.Height)), new Size(w4x6, h4x6));
					r3x5 = new Rectangle(new Point((int)(2*packageOffset + r4x6.Width), (int)(2*packageOffset + r5x7.Height)), new Size(w3x5, h3x5));
				}
				
				if(bToPrinter)
				{
					gTemp = gDest;
				}
				else
				{
					bmTemp = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gTemp  = Graphics.FromImage(bmTemp);
					gTemp.SmoothingMode = SmoothingMode.AntiAlias;
					gTemp.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gTemp.Clear(Color.White);
				}

				DrawPhoto(gTemp, b, r5x7);
				DrawPhoto(gTemp, b, r4x6);
				DrawPhoto(gTemp, b, r3x5);
			}
			catch(Exception xcEx)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_5x7_1_4x6_1_35x5in - " + xcEx.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_5x7_1_4x6_1_35x5in - Error");
			}
			finally
			{
				if(m != null) 
				{
					m.Dispose();
				}
				if(bToPrinter == false)
				{
					if(gTemp != null) 
					{
						gTemp.Dispose();
					}
				}
			}

			return bmTemp;
		}


		//Print Multiple Picture Package
		//1 pic 5x7" + 3 pics 3.5x5"
		private Bitmap PrintPackage1_5x7_3_35x5in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix m = new Matrix();
			Graphics gTemp = null;
			Bitmap bmTemp = null;

			try
			{
				// Portrait gives a 5-wide by 7-high 5x7 slot, a single 3.5x5 slot lying 5 wide by
				// 3.5 high, and two prime slots standing 3.5 wide by 5 high.
				int w5x7 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h5x7 = Utils.ConvertToPixels(7, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				int w3x5 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h3x5 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				int w3x5prime = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h3x5prime = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
				// Landscape swaps all three pairs, so the single slot and the prime slots always
				// have opposite orientations.
				if(bLanscape) 
				{
					w5x7 = Utils.ConvertToPixels(7, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h5x7 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
					w3x5prime = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h3x5prime = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

					w3x5 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h3x5 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
				}

				Rectangle r5x7 = new Rectangle(new Point((int)packageOffset, (int)packageOffset), new Size(w5x7, h5x7));

				Rectangle r3x5;

				// The single 3.5x5 goes right of the 5x7 in landscape and below it in portrait;
				// the two prime slots take the other side.
				if(bLanscape) 
				{
					r3x5 = new Rectangle(new Point((int)(2*packageOffset + w5x7), (int)packageOffset), new Size(w3x5, h3x5));
				}
				else 
				{
					r3x5 = new Rectangle(new Point((int)packageOffset, (int)(2*packageOffset + h5x7)), new Size(w3x5, h3x5));
				}

				if(bToPrinter)
				{
					gTemp = gDest;
				}
				else
				{
					bmTemp = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gTemp  = Graphics.FromImage(bmTemp);
					gTemp.SmoothingMode = SmoothingMode.AntiAlias;
					gTemp.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gTemp.Clear(Color.White);
				}

				DrawPhoto(gTemp, b, r5x7);
				DrawPhoto(gTemp, b, r3x5);

				for(int i=0;i<2;i++) 
				{
					Rectangle r;
					if(bLanscape) 
					{
						// Landscape row beneath the 5x7: with prime slots 1500 wide and an offset
						// of 30, x is 30 for the first and 1500 + 60 = 1560 for the second.
						r = new Rectangle(new Point((int)(i*(w3x5prime) + (i+1)*packageOffset), (int)(r5x7.Height + 2*packageOffset)), new Size(w3x5prime, h3x5prime));
					}
					else 
					{
						// Portrait column right of the 5x7, each prime slot one height plus one
						// gap lower than the previous one.
						r = new Rectangle(new Point((int)(r5x7.Width + 2*packageOffset), (int)(i*(h3x5prime) + (i+1)*packageOffset)), new Size(w3x5prime, h3x5prime));
					}
		
					DrawPhoto(gTemp, b, r);
				}

			}
			catch(Exception xcEx)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_5x7_3_35x5in - " + xcEx.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_5x7_3_35x5in - Error");
			}
			finally
			{
				if(m != null) 
				{
					m.Dispose();
				}

				if(bToPrinter == false)
				{
					if(gTemp != null) 
					{
						gTemp.Dispose();
					}
				}
			}

			return bmTemp;
		}

		//1 pic 5x7" + 6 pics 2.5x3.5"
		private Bitmap PrintPackage1_5x7_6_25x35in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix m = new Matrix();
			Graphics gTemp = null;
			Bitmap bmTemp = null;

			try
			{
				// Two small slot shapes are kept: w2x25/h2x25 is 2.5 wide by 3.5 high in portrait
				// and w3x35/h3x35 is 3.5 by 2.5; landscape swaps both, and the 5x7 slot is 5 by 7
				// in portrait.
				int w5x7 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h5x7 = Utils.ConvertToPixels(7, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				int w2x25 = Utils.ConvertToPixels(2.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h2x25 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				int w3x35 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h3x35 = Utils.ConvertToPixels(2.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				if(bLanscape) 
				{
					w5x7 = Utils.ConvertToPixels(7, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h5x7 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

					w3x35 = Utils.ConvertToPixels(2.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h3x35 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

					w2x25 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h2x25 = Utils.ConvertToPixels(2.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
				}

				Rectangle r5x7 = new Rectangle(new Point((int)packageOffset, (int)packageOffset), new Size(w5x7, h5x7));

				// Declared once and reassigned on every pass of the loops below.
				Rectangle r2x25;
				Rectangle r3x35;

				if(bToPrinter)
				{
					gTemp = gDest;
				}
				else
				{
					bmTemp = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gTemp  = Graphics.FromImage(bmTemp);
					gTemp.SmoothingMode = SmoothingMode.AntiAlias;
					gTemp.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gTemp.Clear(Color.White);
				}

				DrawPhoto(gTemp, b, r5x7);

				// The first two small prints go in a row below the 5x7 in portrait and in a column
				// right of it in landscape.
				for(int i=0;i<2;i++) 
				{
					if(bLanscape) 
					{
						r2x25 = new Rectangle(new Point((int)(2*packageOffset + r5x7.Width), (int)(i*(h2x25) + (i+1)*packageOffset)), new Size(w2x25, h2x25));
					}
					else 
					{
						r2x25 = new Rectangle(new Point((int)(i*(w2x25) + (i+1)*packageOffset), (int)(2*packageOffset + r5x7.Height)), new Size(w2x25, h2x25));
					}
					
					DrawPhoto(gTemp, b, r2x25);
				}

				// The other four go on the remaining side: a column right of the 5x7 in portrait,
				// a row beneath it in landscape, each step adding one small height or width plus a
				// gap.
				for(int i=0;i<4;i++) 
				{
					if(bLanscape) 
					{
						r3x35 = new Rectangle(new Point((int)(i*(w3x35) + (i+1)*packageOffset), (int)(r5x7.Height + 2*packageOffset)), new Size(w3x35, h3x35));
					}
					else
					{
						// For i = 3 with h3x35 of 750 and an offset of 30, the top is 3*750 + 4*30
						// = 2370.
						r3x35 = new Rectangle(new Point((int)(r5x7.Width + 2*packageOffset), (int)(i*(h3x35) + (i+1)*packageOffset)), new Size(w3x35, h3x35));
					}
					DrawPhoto(gTemp, b, r3x35);
				}
			}
			catch(Exception xcEx)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_5x7_6_25x35in - " + xcEx.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_5x7_6_25x35in - Error");
			}
			finally
			{
				if(m != null) 
				{
					m.Dispose();
				}

				if(bToPrinter == false)
				{
					if(gTemp != null) 
					{
						gTemp.Dispose();
					}
				}
			}

			return bmTemp;
		}

		//2 pics 5x5" + 5 pics 2x2"
		private Bitmap PrintPackage2_5x5_5_2x2in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix m = new Matrix();
			Graphics gTemp = null;
			Bitmap bmTemp = null;

			try
			{
				// These are 5 by 5 inches, and the 2x2 slots are square too, so no landscape swap
				// is needed for either size.
				int w5x7 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h5x7 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				int w2x2 = Utils.ConvertToPixels(2, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h2x2 = Utils.ConvertToPixels(2, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				Rectangle r5x7 = new Rectangle(new Point((int)packageOffset, (int)packageOffset), new Size(w5x7, h5x7));			
			
				if(bToPrinter)
				{
					gTemp = gDest;
				}
				else
				{
					bmTemp = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gTemp  = Graphics.FromImage(bmTemp);
					gTemp.SmoothingMode = SmoothingMode.AntiAlias;
					gTemp.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gTemp.Clear(Color.White);
				}

				DrawPhoto(gTemp, b, r5x7);

				Rectangle r2;
				// The second 5x5 sits one gap right of the first in landscape and one gap below it
				// in portrait, reusing the first slot's size.
				if(bLanscape) 
				{
					r2 = new Rectangle(new Point((int)(2*packageOffset + r5x7.Width), (int)packageOffset), new Size(r5x7.Width, r5x7.Height));
				}
				else 
				{
					r2 = new Rectangle(new Point((int)packageOffset, (int)(2*packageOffset + r5x7.Height)), new Size(r5x7.Width, r5x7.Height));
				}
				DrawPhoto(gTemp, b, r2);

				// Five 2x2 squares follow, in a row under the first 5x5 in landscape and a column
				// right of it in portrait; for i = 4 with 600-pixel squares and an offset of 30
				// the step lands at 4*600 + 5*30 = 2550.
				for(int i=0;i<5;i++) 
				{
					Rectangle r;
					if(bLanscape) 
					{
						r = new Rectangle(new Point((int)(i*(w2x2) + (i+1)*packageOffset), (int)(r5x7.Height + 2*packageOffset)), new Size(w2x2, h2x2));
					}
					else 
					{
						r = new Rectangle(new Point((int)(r5x7.Width + 2*packageOffset), (int)(i*(h2x2) + (i+1)*packageOffset)), new Size(w2x2, h2x2));
					}
					
					DrawPhoto(gTemp, b, r);
				}
			}
			catch(Exception xcEx)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_5x5_5_2x2in - " + xcEx.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_5x5_5_2x2in - Error");
			}
			finally
			{
				if(m != null) 
				{
					m.Dispose();
				}

				if(bToPrinter == false)
				{
					if(gTemp != null) 
					{
						gTemp.Dispose();
					}
				}
			}

			return bmTemp;
		}

		//2 pics 4x6" + 2 pics 3.5x5"
		private Bitmap PrintPackage2_4x6_2_35x5in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix m = new Matrix();
			Graphics gTemp = null;
			Bitmap bmTemp = null;

			try
			{
				// Portrait keeps the 4x6 at 4 wide by 6 high and the 3.5x5 at 3.5 by 5; landscape
				// turns both on their side.
				int w4x6 = Utils.ConvertToPixels(4, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h4x6 = Utils.ConvertToPixels(6, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				int w3x5 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h3x5 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				if(bLanscape) 
				{
					w4x6 = Utils.ConvertToPixels(6, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h4x6 = Utils.ConvertToPixels(4, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

					w3x5 = Utils.ConvertToPixels(5, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h3x5 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
				}

				if(bToPrinter)
				{
					gTemp = gDest;
				}
				else
				{
					bmTemp = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gTemp  = Graphics.FromImage(bmTemp);
					gTemp.SmoothingMode = SmoothingMode.AntiAlias;
					gTemp.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gTemp.Clear(Color.White);
				}

				Rectangle r4x6;
				for(int i=0;i<2;i++) 
				{
					// Portrait runs both 4x6 prints across the top in one row; landscape stacks
					// them in a column at the left edge.
					if(bLanscape) 
					{
						// (i+1)*packageOffset + i*h4x6 leaves one gap before each print: with h4x6
						// at 1200 and an offset of 30, the tops are 30 and 1260.
						r4x6 = new Rectangle(new Point((int)packageOffset, (int)((i+1)*packageOffset + i*h4x6)), new Size(w4x6, h4x6));
					}
					else 
					{
						r4x6 = new Rectangle(new Point((int)((i+1)*packageOffset + i*w4x6), (int)packageOffset), new Size(w4x6, h4x6));
					}
					DrawPhoto(gTemp, b, r4x6);
				}

				Rectangle r3x5;
				for(int i=0;i<2;i++) 
				{
					// In portrait the 3.5x5 row starts under the 4x6 row: one 4x6 height plus two
					// gaps from the top. In landscape they form a column right of the 4x6 column.
					if(bLanscape) 
					{
						r3x5 = new Rectangle(new Point((int)(w4x6 + 2*packageOffset), (int)(i*(h3x5) + (i+1)*packageOffset)), new Size(w3x5, h3x5));
					}
					else 
					{
						r3x5 = new Rectangle(new Point((int)(i*(w3x5) + (i+1)*packageOffset), (int)(h4x6 + 2*packageOffset)), new Size(w3x5, h3x5));
					}
					DrawPhoto(gTemp, b, r3x5);
				}
			}
			catch(Exception xcEx)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_4x6_2_35x5in - " + xcEx.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_4x6_2_35x5in - Error");
			}
			finally
			{
				if(m != null) 
				{
					m.Dispose();
				}

				if(bToPrinter == false)
				{
					if(gTemp != null) 
					{
						gTemp.Dispose();
					}
				}
			}

			return bmTemp;
		}

		//2 pics 4x6" + 4 pics 2.5x3.5"
		private Bitmap PrintPackage2_4x6_4_25x35in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix m = new Matrix();
			Graphics gTemp = null;
			Bitmap bmTemp = null;

			try
			{
				int w4x6 = Utils.ConvertToPixels(4, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h4x6 = Utils.ConvertToPixels(6, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				// In portrait the small slots are 3.5 wide by 2.5 high, turned against the 4-by-6
				// large slots; landscape swaps both, giving 6-by-4 large and 2.5-by-3.5 small.
				int w2x25 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
				int h2x25 = Utils.ConvertToPixels(2.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

				if(bLanscape) 
				{
					w4x6 = Utils.ConvertToPixels(6, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h4x6 = Utils.ConvertToPixels(4, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);

					w2x25 = Utils.ConvertToPixels(2.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiX);
					h2x25 = Utils.ConvertToPixels(3.5F, BrileTor.SystemFramework.Unit.Inch, gDest.DpiY);
				}

				if(bToPrinter)
				{
					gTemp = gDest;
				}
				else
				{
					bmTemp = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gTemp  = Graphics.FromImage(bmTemp);
					gTemp.SmoothingMode = SmoothingMode.AntiAlias;
					gTemp.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gTemp.Clear(Color.White);
				}

				Rectangle r4x6;
				// Same placement as the 4x6 pair in PrintPackage2_4x6_2_35x5in: a row across the
				// top in portrait, a column at the left edge in landscape.
				for(int i=0;i<2;i++) 
				{
					if(bLanscape) 
					{
						r4x6 = new Rectangle(new Point((int)packageOffset, (int)((i+1)*packageOffset + i*h4x6)), new Size(w4x6, h4x6));
					}
					else 
					{
						r4x6 = new Rectangle(new Point((int)((i+1)*packageOffset + i*w4x6), (int)packageOffset), new Size(w4x6, h4x6));
					}
					DrawPhoto(gTemp, b, r4x6);
				}

				Rectangle r2x25;
				// Four small prints form a 2-by-2 grid, i picking the row and j the column;
				// portrait puts the grid below the 4x6 row, landscape to the right of the 4x6
				// column.
				for(int i=0;i<2;i++) 
				{
					for(int j=0;j<2;j++) 
					{
						if(bLanscape) 
						{
							// Gaps count from j + 2 because one gap precedes the 4x6 column and
							// one follows it: with w4x6 1800, w2x25 750 and an offset of 30, j = 1
							// lands at 750 + 1800 + 90 = 2640.
							r2x25 = new Rectangle(new Point((int)(j*(w2x25) + w4x6 + (j+2)*packageOffset), (int)(i*(h2x25) + (i+1)*packageOffset)), new Size(w2x25, h2x25));
						}
						else
						{
							// Portrait mirrors this vertically: the grid's first row starts one
							// 4x6 height plus two gaps from the top.
							r2x25 = new Rectangle(new Point((int)(j*(w2x25) + (j+1)*packageOffset), (int)(i*(h2x25) + h4x6 + (i+2)*packageOffset)), new Size(w2x25, h2x25));
						}
						DrawPhoto(gTemp, b, r2x25);
					}
				}
			}
			catch(Exception xcEx)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_4x6_4_25x35in - " + xcEx.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_4x6_4_25x35in - Error");
			}
			finally
			{
				if(m != null) 
				{
					m.Dispose();
				}

				if(bToPrinter == false)
				{
					if(gTemp != null) 
					{
						gTemp.Dispose();
					}
				}
			}

			return bmTemp;
		}
		#endregion
	}
	#endregion
}
