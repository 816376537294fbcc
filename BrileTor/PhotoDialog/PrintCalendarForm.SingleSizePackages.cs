/*
 * Lays out several copies of one photo on a single page, one method per fixed print package. Each
 * method converts inch sizes to pixels with the destination Graphics' DpiX and DpiY, adjusts sizes
 * or arrangement when the form's bLanscape flag is set, and places rectangles spaced by the
 * packageOffset field before passing each one to DrawPhoto with the same source bitmap. With
 * bToPrinter true it draws straight onto the caller's Graphics and returns null. Otherwise it
 * renders onto a new white 24-bit bitmap of PaperSize, disposes only its own Graphics, and returns
 * that bitmap to the caller. Exceptions are logged through fileLogger and not rethrown, so a
 * failure yields null or a partly drawn bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using System.Windows.Forms.VisualStyles;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoBrowser;
using Unit = BrileTor.SystemFramework.Unit;

namespace BrileTor.PhotoDialog
{
	public partial class PrintCalendarForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Three photos: two of size s side by side or stacked, plus one of the rotated size s2 in
		/// the remaining space. In portrait, s is 4 by 6 inches and s2 is 6 by 4. With s at 1200 by
		/// 1800 pixels and packageOffset 10, the photos land at (10,10) and (1220,10), and the 1800
		/// by 1200 photo lands at (10,1820).
		/// </summary>
		private Bitmap PrintPackage3_4x6in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix mat = new Matrix();
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				// Horizontal sizes use DpiX and vertical sizes use DpiY, so a printer with unequal
				// resolutions still gets the right physical size.
				int width = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
				int height = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiY);
				int width2 = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiX);
				int height2 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);

				// Landscape swaps both sizes, so the pair of s photos is 6 by 4 and the single
				// photo is 4 by 6.
				if (bLanscape)
				{
					width = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiX);
					height = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
					width2 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
					height2 = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiY);
				}

				Size s = new Size(width, height);
				Rectangle target = new Rectangle(new Point(packageOffset, packageOffset), s);


				Size s2 = new Size(width2, height2);
				Rectangle target2 = new Rectangle(new Point(packageOffset, packageOffset), s2);


				// The printer path borrows gDest, so the finally block must not dispose it. The
				// preview path gets its own page-sized surface, cleared to white so unpainted gaps
				// show as paper.
				if (bToPrinter)
				{
					g = gDest;
				}
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(bitmap);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				DrawPhoto(g, b, target);

				// In portrait the second s photo goes to the right of the first, and target2 moves
				// down below the pair. In landscape the second photo goes below the first, and
				// target2 moves right, to X = packageOffset + width + packageOffset.
				if (bLanscape == false)
				{
					target = new Rectangle(new Point(target.Width + 2 * packageOffset, packageOffset), target.Size);
					target2.Y = target2.Y + (target.Height + packageOffset);
				}
				else
				{
					target = new Rectangle(new Point(packageOffset, target.Height + 2 * packageOffset), target.Size);
					target2.X = target2.X + (target.Width + packageOffset);
				}

				DrawPhoto(g, b, target);
				DrawPhoto(g, b, target2);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage3_4x6in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage3_4x6in - Error");
			}
			finally
			{
				// Only a Graphics created here from the bitmap is disposed; on the printer path g
				// is the caller's gDest.
				if (mat != null)
					mat.Dispose();

				if (bToPrinter == false)
				{
					if (g != null)
						g.Dispose();
				}
			}

			// Still null on the printer path or if the bitmap was never created; otherwise the
			// caller owns the returned bitmap.
			return bitmap;
		}

		/// <summary>
		/// Four 4 by 5 inch photos in a two-by-two grid, with sizes swapped to 5 by 4 in landscape.
		/// </summary>
		private Bitmap PrintPackage4_4x5in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix mat = new Matrix();
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				int width = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
				int height = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);

				if (bLanscape)
				{
					width = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
					height = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
				}

				Size s = new Size(width, height);
				Rectangle target = new Rectangle(new Point(packageOffset, packageOffset), s);

				if (bToPrinter)
				{
					g = gDest;
				}
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(bitmap);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				// First column in portrait, first row in landscape. Each cell starts at i * size +
				// (i + 1) * packageOffset, so with a height of 1500 and an offset of 10 the rows
				// start at 10 and 1520, leaving one offset between photos.
				for (int i = 0; i < 2; i++)
				{
					Rectangle r;
					if (bLanscape == false)
						r = new Rectangle(new Point(packageOffset, i * target.Height + (i + 1) * packageOffset), target.Size);
					else
						r = new Rectangle(new Point(i * target.Width + (i + 1) * packageOffset, packageOffset), target.Size);

					DrawPhoto(g, b, r);
				}

				// Second column in portrait, starting at target.Width + 2 * packageOffset, or the
				// second row in landscape, starting at target.Height + 2 * packageOffset.
				for (int i = 0; i < 2; i++)
				{
					Rectangle r;
					if (bLanscape == false)
						r = new Rectangle(new Point(target.Width + 2 * packageOffset, i * target.Height + (i + 1) * packageOffset), target.Size);
					else
						r = new Rectangle(new Point(i * target.Width + (i + 1) * packageOffset, target.Height + 2 * packageOffset), target.Size);

					DrawPhoto(g, b, r);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage4_4x5in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage4_4x5in - Error");
			}
			finally
			{
				if (mat != null)
					mat.Dispose();

				if (bToPrinter == false)
				{
					if (g != null)
						g.Dispose();
				}
			}

			return bitmap;
		}

		/// <summary>
		/// Five photos: three of size target and two of the rotated size target2. In portrait,
		/// target is 5 inches wide by 3.5 tall and target2 is 3.5 by 5; landscape swaps both. The
		/// rectangles start at (0,0) because only their sizes are used by the loops below.
		/// </summary>
		private Bitmap PrintPackage5_35x5in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix mat = new Matrix();
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				int width = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
				int height = Utils.ConvertToPixels((float)3.5, Unit.Inch, gDest.DpiY);
				int width2 = Utils.ConvertToPixels((float)3.5, Unit.Inch, gDest.DpiX);
				int height2 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);

				if (bLanscape)
				{
					width = Utils.ConvertToPixels((float)3.5, Unit.Inch, gDest.DpiX);
					height = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);
					width2 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
					height2 = Utils.ConvertToPixels((float)3.5, Unit.Inch, gDest.DpiY);
				}

				Size s = new Size(width, height);
				Rectangle target = new Rectangle(new Point(0, 0), s);

				Size s2 = new Size(width2, height2);
				Rectangle target2 = new Rectangle(new Point(0, 0), s2);

				if (bToPrinter)
				{
					g = gDest;
				}
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(bitmap);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				// Three target photos in a column at X = packageOffset, or a row in landscape.
				// With a height of 1050 and an offset of 10 they start at Y = 10, 1070 and 2130.
				for (int i = 0; i < 3; i++)
				{
					Rectangle r;
					if (bLanscape == false)
						r = new Rectangle(new Point(packageOffset, i * target.Height + (i + 1) * packageOffset), target.Size);
					else
						r = new Rectangle(new Point(i * target.Width + (i + 1) * packageOffset, packageOffset), target.Size);

					DrawPhoto(g, b, r);
				}

				// The two rotated photos fill a second column, placed after the first column's
				// width, or a second row in landscape. Their step uses target2's size, and their
				// offset from the first column or row uses target's size.
				for (int i = 0; i < 2; i++)
				{
					Rectangle r;
					if (bLanscape == false)
						r = new Rectangle(new Point(target.Width + 2 * packageOffset, i * target2.Height + (i + 1) * packageOffset), target2.Size);
					else
						r = new Rectangle(new Point(i * target2.Width + (i + 1) * packageOffset, target.Height + 2 * packageOffset), target2.Size);

					DrawPhoto(g, b, r);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage5_35x5in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage5_35x5in - Error");
			}
			finally
			{
				if (mat != null)
					mat.Dispose();

				if (bToPrinter == false)
				{
					if (g != null)
						g.Dispose();
				}
			}

			return bitmap;
		}

		/// <summary>
		/// Eight photos as two columns of four, 3.5 inches wide by 2.5 tall in portrait. Landscape
		/// swaps the size to 2.5 by 3.5 and turns the columns into two rows of four.
		/// </summary>
		private Bitmap PrintPackage8_25x35in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix mat = new Matrix();
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				int width = Utils.ConvertToPixels((float)3.5, Unit.Inch, gDest.DpiX);
				int height = Utils.ConvertToPixels((float)2.5, Unit.Inch, gDest.DpiY);

				if (bLanscape)
				{
					width = Utils.ConvertToPixels((float)2.5, Unit.Inch, gDest.DpiX);
					height = Utils.ConvertToPixels((float)3.5, Unit.Inch, gDest.DpiY);
				}

				Size s = new Size(width, height);
				Rectangle target = new Rectangle(new Point(0, 0), s);

				if (bToPrinter)
				{
					g = gDest;
				}
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(bitmap);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				// First column or row: cell i starts at i * size + (i + 1) * packageOffset, so
				// four cells need 4 sizes plus 4 offsets of page length.
				for (int i = 0; i < 4; i++)
				{
					Rectangle r;
					if (bLanscape == false)
						r = new Rectangle(new Point(packageOffset, i * target.Height + (i + 1) * packageOffset), target.Size);
					else
						r = new Rectangle(new Point(i * target.Width + (i + 1) * packageOffset, packageOffset), target.Size);

					DrawPhoto(g, b, r);
				}

				// Second column in portrait at X = target.Width + 2 * packageOffset, or the second
				// row in landscape at Y = target.Height + 2 * packageOffset.
				for (int i = 0; i < 4; i++)
				{
					Rectangle r;
					if (bLanscape == false)
						r = new Rectangle(new Point(target.Width + 2 * packageOffset, i * target.Height + (i + 1) * packageOffset), target.Size);
					else
						r = new Rectangle(new Point(i * target.Width + (i + 1) * packageOffset, target.Height + 2 * packageOffset), target.Size);

					DrawPhoto(g, b, r);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage8_25x35in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage8_25x35in - Error");
			}
			finally
			{
				if (mat != null)
					mat.Dispose();

				if (bToPrinter == false)
				{
					if (g != null)
						g.Dispose();
				}
			}

			return bitmap;
		}

		/// <summary>
		/// Twenty 2 by 2 inch photos in a grid; the square size needs no swap, so orientation only
		/// changes the counts.
		/// </summary>
		private Bitmap PrintPackage20_2x2in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix mat = new Matrix();
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				int numW = 4;
				int numH = 5;

				int width = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);
				int height = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);
				Size s = new Size(width, height);
				Rectangle target = new Rectangle(new Point(0, 0), s);

				// Portrait gives 4 columns by 5 rows, landscape 5 columns by 4 rows; either way
				// numW * numH is 20.
				if (bLanscape)
				{
					numW = 5;
					numH = 4;
				}
	
				if (bToPrinter)
				{
					g = gDest;
				}
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(bitmap);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				// Outer index i picks the column and inner index j the row. Cell (i, j) starts at
				// (i * width + (i + 1) * offset, j * height + (j + 1) * offset); with 600-pixel
				// cells and an offset of 10, cell (1, 2) starts at (620, 1230).
				for (int i = 0; i < numW; i++)
				{
					for (int j = 0; j < numH; j++)
					{
						Rectangle r;
						if (bLanscape == false)
							r = new Rectangle(new Point(i * target.Width + (i + 1) * packageOffset, j * target.Height + (j + 1) * packageOffset), target.Size);
						else
							r = new Rectangle(new Point(i * target.Width + (i + 1) * packageOffset, j * target.Height + (j + 1) * packageOffset), target.Size);
						DrawPhoto(g, b, r);
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage20_2x2in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage20_2x2in - Error");
			}
			finally
			{
				if (mat != null)
					mat.Dispose();

				if (bToPrinter == false)
				{
					if (g != null)
						g.Dispose();
				}
			}

			return bitmap;
		}

		/// <summary>
		/// One 8 by 8 inch photo at the top left plus four 2 by 2 photos. The sizes are square, so
		/// bLanscape only decides where the small photos go.
		/// </summary>
		private Bitmap PrintPackage1_8x8_4_2x2in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix mat = new Matrix();
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				int iW = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);
				int iH = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);
				// The 8-inch size is held as float and cast back to int for s2.
				float i43W = Utils.ConvertToPixels(8, Unit.Inch, gDest.DpiX);
				float i43H = Utils.ConvertToPixels(8, Unit.Inch, gDest.DpiY);

				Size s = new Size(iW, iH);
				Rectangle target = new Rectangle(new Point(packageOffset, packageOffset), s);

				Size s2 = new Size((int)i43W, (int)i43H);
				Rectangle target2 = new Rectangle(new Point(packageOffset, packageOffset), s2);

				if (bToPrinter)
				{
					g = gDest;
				}
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(bitmap);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				// The large photo is drawn first at (packageOffset, packageOffset).
				DrawPhoto(g, b, target2);

				for (int i = 0; i < 4; i++)
				{
					Rectangle r;
					// Landscape stacks the small photos in a column right of the large one, at X =
					// target2.Width + 2 * packageOffset. Portrait lines them up in a row below it.
					// Each step is size + offset, so with 600-pixel squares and an offset of 10
					// they start at 10, 620, 1230 and 1840.
					if (bLanscape)
						r = new Rectangle(new Point(target2.Width + 2 * packageOffset, i * (target.Height + packageOffset) + packageOffset), target.Size);
					else
						r = new Rectangle(new Point(i * (target.Width + packageOffset) + packageOffset, target2.Height + 2 * packageOffset), target.Size);

					DrawPhoto(g, b, r);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_8x8_4_2x2in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_8x8_4_2x2in - Error");
			}
			finally
			{
				if (mat != null)
					mat.Dispose();

				if (bToPrinter == false)
				{
					if (g != null)
						g.Dispose();
				}
			}

			return bitmap;
		}

		/// <summary>
		/// One photo 7 inches wide by 5 tall plus two of 4 by 6 inches in portrait. Landscape turns
		/// these into 5 by 7 and 6 by 4.
		/// </summary>
		private Bitmap PrintPackage1_5x7_2_4x6in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix mat = new Matrix();
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				int iW = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
				int iH = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiY);
				
				if (bLanscape)
				{
					iW = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiX);
					iH = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
				}

				Size s = new Size(iW, iH);
				Rectangle target = new Rectangle(new Point(packageOffset, packageOffset), s);

				int i75W = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiX);
				int i75H = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);

				if (bLanscape)
				{
					i75W = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
					i75H = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiY);
				}

				Size s2 = new Size(i75W, i75H);
				Rectangle target2 = new Rectangle(new Point(packageOffset, packageOffset), s2);

				if (bToPrinter)
				{
					g = gDest;
				}
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(bitmap);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				// The large photo takes the top left corner; the two smaller ones are placed
				// relative to its size.
				DrawPhoto(g, b, target2);

				for (int i = 0; i < 2; i++)
				{
					Rectangle r;
					// Landscape puts the two photos in a column right of the large one. Portrait
					// puts them in a row below it at Y = target2.Height + 2 * packageOffset, with
					// X = packageOffset and then width + 2 * packageOffset.
					if (bLanscape)
						r = new Rectangle(new Point(target2.Width + 2 * packageOffset, i * (target.Height + packageOffset) + packageOffset), target.Size);
					else
						r = new Rectangle(new Point(i * (target.Width + packageOffset) + packageOffset, target2.Height + 2 * packageOffset), target.Size);

					DrawPhoto(g, b, r);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_5x7_2_4x6in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_5x7_2_4x6in - Error");
			}
			finally
			{
				if (mat != null)
					mat.Dispose();

				if (bToPrinter == false)
				{
					if (g != null)
						g.Dispose();
				}
			}

			return bitmap;
		}

		/// <summary>
		/// Three photos of different sizes on one page. In portrait the sizes are 7 wide by 5 tall,
		/// 4 by 6, and 3.5 by 5. Landscape swaps each pair, giving 5 by 7, 6 by 4, and 5 by 3.5.
		/// </summary>
		private Bitmap PrintPackage1_5x7_1_4x6_1_35x5in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix mat = new Matrix();
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				int iW75 = Utils.ConvertToPixels((float)7, Unit.Inch, gDest.DpiX);
				int iH75 = Utils.ConvertToPixels((float)5, Unit.Inch, gDest.DpiY);

				int iW4 = Utils.ConvertToPixels((float)4, Unit.Inch, gDest.DpiX);
				int iH6 = Utils.ConvertToPixels((float)6, Unit.Inch, gDest.DpiY);

				int i35W = Utils.ConvertToPixels((float)3.5, Unit.Inch, gDest.DpiX);
				int i35H = Utils.ConvertToPixels((float)5, Unit.Inch, gDest.DpiY);

				if (bLanscape)
				{
					iW75 = Utils.ConvertToPixels((float)(5), Unit.Inch, gDest.DpiX);
					iH75 = Utils.ConvertToPixels((float)(7), Unit.Inch, gDest.DpiY);
					iW4 = Utils.ConvertToPixels((float)(6), Unit.Inch, gDest.DpiX);
					iH6 = Utils.ConvertToPixels((float)4, Unit.Inch, gDest.DpiY);
					i35W = Utils.ConvertToPixels((float)(5), Unit.Inch, gDest.DpiX);
					i35H = Utils.ConvertToPixels((float)(3.5), Unit.Inch, gDest.DpiY);
				}

				// The largest photo anchors the top left, and the others are positioned from its
				// width or height plus two offsets.
				Rectangle target75 = new Rectangle(new Point(packageOffset, packageOffset), new Size(iW75, iH75));
				Rectangle target46;
				Rectangle target35;

				if (bLanscape)
				{
					// Landscape places the 6 by 4 photo right of the large one and the 5 by 3.5
					// photo directly under it in the same column.
					target46 = new Rectangle(new Point(2 * packageOffset + target75.Width, packageOffset), new Size(iW4, iH6));
					target35 = new Rectangle(new Point(2 * packageOffset + target75.Width, 2 * packageOffset + target46.Height), new Size(i35W, i35H));
				}
				else
				{
					// Portrait places the 4 by 6 photo below the large one and the 3.5 by 5 photo
					// to its right, sharing the same top edge.
					target46 = new Rectangle(new Point(packageOffset, 2 * packageOffset + target75.Height), new Size(iW4, iH6));
					target35 = new Rectangle(new Point(2 * packageOffset + target46.Width, 2 * packageOffset + target75.Height), new Size(i35W, i35H));
				}
				

				if (bToPrinter)
				{
					g = gDest;
				}
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format24bppRgb);
					g = Graphics.FromImage(bitmap);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.Clear(Color.White);
				}

				// Drawing order does not affect placement, because the three rectangles are fixed
				// above.
				DrawPhoto(g, b, target75);
				DrawPhoto(g, b, target46);
				DrawPhoto(g, b, target35);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_5x7_1_4x6_1_35x5in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_5x7_1_4x6_1_35x5in - Error");
			}
			finally
			{
				if (mat != null)
					mat.Dispose();

				if (bToPrinter == false)
				{
					if (g != null)
						g.Dispose();
				}
			}

			return bitmap;
		}
	}
}
