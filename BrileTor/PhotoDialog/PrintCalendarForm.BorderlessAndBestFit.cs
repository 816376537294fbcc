/*
 * Lays out photos on printer pages or on page-sized bitmaps for a photo print dialog, and drives
 * the preview panel and the print run. The package methods tile one photo into fixed-size cells
 * measured with Utils.ConvertToPixels at the target's DPI. They draw either straight onto the
 * printer's Graphics or onto a new white 24bpp bitmap of PaperSize. The best-fit and paper methods
 * scale a page or an image to fit inside the paper or its margins, turning it 90 degrees when its
 * shape disagrees with bLanscape. Preview painting renders the current page to a bitmap and maps
 * it onto the panel, while Print resets the page counters, zeroes the margins and applies the
 * chosen paper size and resolution before calling printDoc.Print. Most methods catch their
 * exceptions and log them through fileLogger instead of throwing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.GraphicObjects;
using BrileTor.PhotoBrowser;
using Unit = BrileTor.SystemFramework.Unit;

namespace BrileTor.PhotoDialog
{
	public partial class PrintCalendarForm : Form
	{        
		#region "Methods"
		/// <summary>
		/// Draws nine copies of photo b: three 3x5 cells, one 5x3, four 2x3 and one 2x2, each
		/// measured with Utils.ConvertToPixels at gDest's DPI and separated by packageOffset. With
		/// bToPrinter the cells go straight onto gDest and null is returned. Otherwise they go onto
		/// a new PaperSize bitmap that the caller receives and must dispose. After an exception the
		/// error is logged and whatever was drawn so far is returned.
		/// </summary>
		private Bitmap PrintPackage4_3x5_4_2x3_1_2x2in(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix matrix = new Matrix();
			Graphics gDest2 = null;
			Bitmap bitmap = null;
			try
			{
				// 3x5 
				int nSrcWidth3x5 = Utils.ConvertToPixels(5f, Unit.mm, gDest.DpiX);
				int nSrcHeight3x5 = Utils.ConvertToPixels(3f, Unit.mm, gDest.DpiY);
				// 2x3
				int nSrcWidth2x3 = Utils.ConvertToPixels(3f, Unit.mm, gDest.DpiX);
				int nSrcHeight2x3 = Utils.ConvertToPixels(2f, Unit.mm, gDest.DpiY);
				// 5x3
				int nSrcWidth5x3 = Utils.ConvertToPixels(3f, Unit.mm, gDest.DpiX);
				int nSrcHeight5x3 = Utils.ConvertToPixels(5f, Unit.mm, gDest.DpiY);
				// 2x2
				int nSrcWidth2x2 = Utils.ConvertToPixels(2f, Unit.mm, gDest.DpiX);
				int nSrcHeight2x2 = Utils.ConvertToPixels(2f, Unit.mm, gDest.DpiY);
				// Landscape swaps the width and height of the 3x5, 2x3 and 5x3 cells; the square
				// 2x2 cell needs no swap.
				if (bLanscape)
				{
					nSrcWidth3x5 = Utils.ConvertToPixels(3f, Unit.mm, gDest.DpiX);
					nSrcHeight3x5 = Utils.ConvertToPixels(5f, Unit.mm, gDest.DpiY);
					nSrcWidth2x3 = Utils.ConvertToPixels(2f, Unit.mm, gDest.DpiX);
					nSrcHeight2x3 = Utils.ConvertToPixels(3f, Unit.mm, gDest.DpiY);
					nSrcWidth5x3 = Utils.ConvertToPixels(5f, Unit.mm, gDest.DpiX);
					nSrcHeight5x3 = Utils.ConvertToPixels(3f, Unit.mm, gDest.DpiY);
				}
				// The printer's Graphics belongs to the caller, so it is used as is. The preview
				// bitmap gets its own Graphics, cleared to white so the gaps between cells show as
				// paper.
				if (bToPrinter)
					gDest2 = gDest;
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gDest2 = Graphics.FromImage(bitmap);
					gDest2.SmoothingMode = SmoothingMode.AntiAlias;
					gDest2.InterpolationMode = InterpolationMode.Bicubic;
					gDest2.Clear(Color.White);
				}
				Rectangle r;
				// 3 3x5 
				for (int i = 0; i < 3; ++i)
				{
					// The three 3x5 cells form a row in landscape and a column in portrait, with a
					// packageOffset gap before each. For example, an offset of 10 and a cell width
					// of 300 put cell i = 2 at x = 600 + 30 = 630.
					if (bLanscape)
						r = new Rectangle(new Point(i * nSrcWidth3x5 + (i + 1) * packageOffset, packageOffset), new Size(nSrcWidth3x5, nSrcHeight3x5));
					else
						r = new Rectangle(new Point(packageOffset, i * nSrcHeight3x5 + (i + 1) * packageOffset), new Size(nSrcWidth3x5, nSrcHeight3x5));
					DrawPhoto(gDest2, b, r);
				}
				// 1 5x3
				if (bLanscape)
					r = new Rectangle(new Point(packageOffset, 2 * packageOffset + nSrcHeight3x5), new Size(nSrcWidth5x3, nSrcHeight5x3));
				else
					r = new Rectangle(new Point(2 * packageOffset + nSrcWidth3x5, packageOffset), new Size(nSrcWidth5x3, nSrcHeight5x3));
				// The 5x3 rectangle chosen above sits one gap past the first 3x5 cell: below the
				// row in landscape, to the right of the column in portrait.
				DrawPhoto(gDest2, b, r);
				// 2 2x3 
				for (int i = 0; i < 2; ++i)
				{
					// The two 2x3 cells continue the band that starts with the 5x3 cell. In
					// landscape they follow it along the row under the 3x5 cells; in portrait they
					// stack under it beside the 3x5 column. The (i + 2) gaps count the gap before
					// the 5x3 cell and the gaps between tiles.
					if (bLanscape)
						r = new Rectangle(new Point(i * nSrcWidth2x3 + nSrcWidth5x3 + (i + 2) * packageOffset, nSrcHeight3x5 + 2 * packageOffset), new Size(nSrcWidth2x3, nSrcHeight2x3));
					else
						r = new Rectangle(new Point(nSrcWidth3x5 + 2 * packageOffset, i * nSrcHeight2x3 + nSrcHeight5x3 + (i + 2) * packageOffset), new Size(nSrcWidth2x3, nSrcHeight2x3));
					DrawPhoto(gDest2, b, r);
				}
				// 2 2x3 and 1 2x2
				for (int i = 0; i < 3; ++i)
				{
					// The last band starts after three 3x5 cells and four gaps: a column at the
					// right in landscape, a row at the bottom in portrait, where the step between
					// cells is the 5x3 width. The first two cells are 2x3, and the third (i == 2)
					// takes the 2x2 size at the same computed corner.
					if (bLanscape)
						r = new Rectangle(new Point(3 * nSrcWidth3x5 + 4 * packageOffset, i * nSrcHeight2x3 + (i + 1) * packageOffset), new Size(nSrcWidth2x3, nSrcHeight2x3));
					else
						r = new Rectangle(new Point(i * nSrcWidth5x3 + (i + 1) * packageOffset, 3 * nSrcHeight3x5 + 4 * packageOffset), new Size(nSrcWidth2x3, nSrcHeight2x3));

					if (i == 2)
					{
						if (bLanscape)
							r = new Rectangle(new Point(3 * nSrcWidth3x5 + 4 * packageOffset, i * nSrcHeight2x3 + (i + 1) * packageOffset), new Size(nSrcWidth2x2, nSrcHeight2x2));
						else
							r = new Rectangle(new Point(i * nSrcWidth5x3 + (i + 1) * packageOffset, 3 * nSrcHeight3x5 + 4 * packageOffset), new Size(nSrcWidth2x2, nSrcHeight2x2));
					}
					DrawPhoto(gDest2, b, r);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage4_3x5_4_2x3_1_2x2in - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage4_3x5_4_2x3_1_2x2in - Error");
			}
			finally
			{
				if (matrix != null)
					matrix.Dispose();
				// Only the Graphics created for the bitmap is disposed; when bToPrinter is true,
				// gDest2 is the caller's printer Graphics.
				if (!bToPrinter && gDest2 != null)
					gDest2.Dispose();
			}
			return bitmap;
		}

		/// <summary>
		/// Draws one copy of b in a single cell at the origin, 8.5 by 11 units through
		/// ConvertToPixels, swapped in landscape. The drawing target and the return value follow
		/// the same bToPrinter rules as the package above.
		/// </summary>
		private Bitmap PrintPackage_Borderless_1(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix matrix = new Matrix();
			Graphics gDest2 = null;
			Bitmap bitmap = null;
			// The user's crop setting is saved here and restored in finally, so forcing
			// crop-to-fit for this draw does not outlast the call, even when DrawPhoto throws.
			bool cropToFit = options.PackageCropToFit;
			try
			{
				// 8.5x11
				int nSrcWidth = Utils.ConvertToPixels(8.5f, Unit.mm, gDest.DpiX);
				int nSrcHeight = Utils.ConvertToPixels(11f, Unit.mm, gDest.DpiY);
				if (bLanscape)
				{
					nSrcWidth = Utils.ConvertToPixels(11f, Unit.mm, gDest.DpiX);
					nSrcHeight = Utils.ConvertToPixels(8.5f, Unit.mm, gDest.DpiY);
				}
				if (bToPrinter)
					gDest2 = gDest;
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gDest2 = Graphics.FromImage(bitmap);
					gDest2.SmoothingMode = SmoothingMode.AntiAlias;
					gDest2.InterpolationMode = InterpolationMode.Bicubic;
					gDest2.Clear(Color.White);
				}
				Rectangle r;
				r = new Rectangle(new Point(0, 0), new Size(nSrcWidth, nSrcHeight));
				options.PackageCropToFit = true;
				DrawPhoto(gDest2, b, r);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage_Borderless_1 - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage_Borderless_1 - Error");
			}
			finally
			{
				if (matrix != null)
					matrix.Dispose();
				if (!bToPrinter && gDest2 != null)
					gDest2.Dispose();
				options.PackageCropToFit = cropToFit;
			}
			return bitmap;
		}

		/// <summary>
		/// Draws two copies of b in cells of 8.5 by 5.5 units (5.5 by 8.5 in landscape), touching
		/// with no gap. They are stacked in portrait and side by side in landscape, with the second
		/// cell starting where the first ends. Crop-to-fit is forced and restored as in
		/// PrintPackage_Borderless_1.
		/// </summary>
		private Bitmap PrintPackage_Borderless_2(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix matrix = new Matrix();
			Graphics gDest2 = null;
			Bitmap bitmap = null;
			bool cropToFit = options.PackageCropToFit;
			try
			{
				// 8.5x5.5
				int nSrcWidth = Utils.ConvertToPixels(8.5f, Unit.mm, gDest.DpiX);
				int nSrcHeight = Utils.ConvertToPixels(5.5f, Unit.mm, gDest.DpiY);
				if (bLanscape)
				{
					nSrcWidth = Utils.ConvertToPixels(5.5f, Unit.mm, gDest.DpiX);
					nSrcHeight = Utils.ConvertToPixels(8.5f, Unit.mm, gDest.DpiY);
				}
				if (bToPrinter)
					gDest2 = gDest;
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gDest2 = Graphics.FromImage(bitmap);
					gDest2.SmoothingMode = SmoothingMode.AntiAlias;
					gDest2.InterpolationMode = InterpolationMode.Bicubic;
					gDest2.Clear(Color.White);
				}
				options.PackageCropToFit = true;
				Rectangle r;
				r = new Rectangle(new Point(0, 0), new Size(nSrcWidth, nSrcHeight));
				DrawPhoto(gDest2, b, r);
				if (bLanscape)
					r = new Rectangle(new Point(nSrcWidth, 0), new Size(nSrcWidth, nSrcHeight));
				else
					r = new Rectangle(new Point(0, nSrcHeight), new Size(nSrcWidth, nSrcHeight));
				DrawPhoto(gDest2, b, r);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage_Borderless_1 - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage_Borderless_1 - Error");
			}
			finally
			{
				if (matrix != null)
					matrix.Dispose();
				if (!bToPrinter && gDest2 != null)
					gDest2.Dispose();
				options.PackageCropToFit = cropToFit;
			}
			return bitmap;
		}

		/// <summary>
		/// Fills a 2 by 2 grid of cells, 4.25 by 5.5 units and swapped in landscape, with copies of
		/// b whose edges touch. Crop-to-fit is forced and restored as in the other borderless
		/// methods.
		/// </summary>
		private Bitmap PrintPackage_Borderless_4(Graphics gDest, Bitmap b, bool bToPrinter)
		{
			Matrix matrix = new Matrix();
			Graphics gDest2 = null;
			Bitmap bitmap = null;
			bool cropToFit = options.PackageCropToFit;
			try
			{
				// 4.25x5.5
				int nSrcWidth = Utils.ConvertToPixels(4.25f, Unit.mm, gDest.DpiX);
				int nSrcHeight = Utils.ConvertToPixels(5.5f, Unit.mm, gDest.DpiY);
				if (bLanscape)
				{
					nSrcWidth = Utils.ConvertToPixels(5.5f, Unit.mm, gDest.DpiX);
					nSrcHeight = Utils.ConvertToPixels(4.25f, Unit.mm, gDest.DpiY);
				}
				if (bToPrinter)
					gDest2 = gDest;
				else
				{
					bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					gDest2 = Graphics.FromImage(bitmap);
					gDest2.SmoothingMode = SmoothingMode.AntiAlias;
					gDest2.InterpolationMode = InterpolationMode.Bicubic;
					gDest2.Clear(Color.White);
				}
				options.PackageCropToFit = true;
				Rectangle r;
				for (int i = 0; i < 2; ++i)
				{
					for (int j = 0; j < 2; ++j)
					{
						// In landscape i picks the column and j the row; in portrait it is the
						// reverse. Both orders visit the same four corners: with a width of 400
						// and a height of 500 these are (0,0), (400,0), (0,500) and (400,500).
						if (bLanscape)
							r = new Rectangle(new Point(i * nSrcWidth, j * nSrcHeight), new Size(nSrcWidth, nSrcHeight));
						else
							r = new Rectangle(new Point(j * nSrcWidth, i * nSrcHeight), new Size(nSrcWidth, nSrcHeight));
						DrawPhoto(gDest2, b, r);
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage_Borderless_1 - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage_Borderless_1 - Error");
			}
			finally
			{
				if (matrix != null)
					matrix.Dispose();
				if (!bToPrinter && gDest2 != null)
					gDest2.Dispose();
				options.PackageCropToFit = cropToFit;
			}
			return bitmap;
		}

		/// <summary>
		/// Draws a GraphicPage straight onto g, scaled to fit inside Bounds (or its part within the
		/// margins) and centred. The page is turned 90 degrees when its shape differs from
		/// bLanscape. A null page draws nothing. g's transform is reset in finally, so any
		/// transform g carried on entry is cleared as well.
		/// </summary>
		private void PrintBestFitPage(Graphics g, GraphicPage page, float dipX, float dipY, Rectangle Bounds, bool bBorderless)
		{
			Matrix matrix = new Matrix();
			try
			{
				if (page == null)
					return;
				bool bLandscapeImage = false;
				// bLandscapeDevice ends up true exactly when the page's shape disagrees with
				// bLanscape: a wide page on portrait paper, or a tall page on landscape paper. A
				// square page counts as tall.
				bool bLandscapeDevice = false;
				int sizeMarginLeft = MarginLeft(dipX, dipY);
				int sizeMarginRight = MarginRight(dipX, dipY);
				int sizeMarginTop = MarginTop(dipX, dipY);
				int sizeMarginBottom = MarginBottom(dipX, dipY);

				// Determine Device Orientation
				if (page.Width > page.Height)
				{
					if (!bLanscape)
						bLandscapeDevice = true;
				}
				else
				{
					if (bLanscape)
						bLandscapeDevice = true;
				}

				// Bounds is the paper on g, its corner at minus the printer's hard margin; destRect
				// is the paper, or its part inside the margins, in g's coordinates.
				RectangleF destRect = Bounds;
				// Output with borders shrinks destRect on all four sides. For example, Bounds 850
				// wide with left and right margins of 50 and 40 leaves a width of 760.
				if (!bBorderless)
				{
					destRect = new RectangleF(new PointF(destRect.X + sizeMarginLeft, destRect.Y + sizeMarginTop), new SizeF(destRect.Width - sizeMarginLeft - sizeMarginRight, destRect.Height - sizeMarginTop - sizeMarginBottom));
				}
				// The translation moves the origin to destRect's corner, e.g. a hard margin of 25
				// and a left margin of 50 give -25 + 50 = 25.
				matrix.Translate(destRect.X, destRect.Y);

				// Adjust for Print Image Orientation
				if (bLandscapeDevice)
				{
					// Appending puts the 90-degree turn after the translation, pivoting on
					// destRect's centre as computed in g's coordinates.
					PointF center = new PointF(destRect.X + (destRect.Width / 2), destRect.Y + (destRect.Height / 2));
					matrix.RotateAt(90, center, MatrixOrder.Append);
				}

				SizeF imageSize = page.Position.Size;
				float ratio = 1.0f;
				// bLandscapeImage stays false, so the Min branch runs and the whole page fits
				// inside destRect; when rotated, the page's height is measured against destRect's
				// width. For example, an 800 by 1000 destRect and an unrotated 400 by 600 page
				// give min(2, 1.667) = 1.667, so a drawn size of about 667 by 1000.
				if (bLandscapeImage)
				{
					if (bLandscapeDevice)
						ratio = Math.Max(destRect.Width / imageSize.Height, destRect.Height / imageSize.Width);
					else
						ratio = Math.Max(destRect.Width / imageSize.Width, destRect.Height / imageSize.Height);
				}
				else
				{
					if (bLandscapeDevice)
						ratio = Math.Min(destRect.Width / imageSize.Height, destRect.Height / imageSize.Width);
					else
						ratio = Math.Min(destRect.Width / imageSize.Width, destRect.Height / imageSize.Height);
				}

				// The centring offsets are relative to destRect's corner because the translation
				// already moved the origin there. The example above gives X = (800 - 667) / 2,
				// about 66.7, and Y = 0.
				RectangleF drawRect = new RectangleF(0, 0, imageSize.Width * ratio, imageSize.Height * ratio);
				// Center Photo
				drawRect.X = (destRect.Width - drawRect.Width) / 2;
				drawRect.Y = (destRect.Height - drawRect.Height) / 2;

				// The transform is assigned only when it differs from identity, so an unrotated
				// borderless draw with no hard margin leaves g untouched.
				if (!matrix.IsIdentity)
					g.Transform = matrix;

				// IsPrinting is switched on for this Draw call and back off once it returns
				// normally.
				page.IsPrinting = true;
				page.Draw(g, drawRect);
				page.IsPrinting = false;
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintBestFitPage - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintBestFitPage - Error");
			}
			finally
			{
				g.ResetTransform();
				matrix.Dispose();
			}
		}

		/// <summary>
		/// Renders a GraphicPage into a new white 24bpp bitmap of size CalcPaperSize(g), with the
		/// same fit, centring and rotation rules as the overload above but measured from the
		/// paper's own origin. Returns null for a null page. The caller owns the returned bitmap,
		/// which after an exception holds whatever was drawn before it.
		/// </summary>
		private Bitmap PrintBestFitPage(Graphics g, GraphicPage page, float dipX, float dipY, bool bBorderless)
		{
			Matrix matrix = new Matrix();
			Graphics gDest = null;
			Bitmap bitmap = null;
			try
			{
				if (page == null)
					return null;
				bool bLandscapeImage = false;
				bool bLandscapeDevice = false;
				int sizeMarginLeft = MarginLeft(dipX, dipY);
				int sizeMarginRight = MarginRight(dipX, dipY);
				int sizeMarginTop = MarginTop(dipX, dipY);
				int sizeMarginBottom = MarginBottom(dipX, dipY);

				// Only the paper size is taken from g; nothing is drawn on g itself.
				Size sizePaper = CalcPaperSize(g);
				bitmap = new Bitmap(sizePaper.Width, sizePaper.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				gDest = Graphics.FromImage(bitmap);
				gDest.SmoothingMode = SmoothingMode.AntiAlias;
				gDest.InterpolationMode = InterpolationMode.Bicubic;
				gDest.Clear(Color.White);

				// Determine Device Orientation
				if (page.Width > page.Height)
				{
					if (!bLanscape)
						bLandscapeDevice = true;
				}
				else
				{
					if (bLanscape)
						bLandscapeDevice = true;
				}

				RectangleF destRect = new RectangleF(new PointF(0, 0), sizePaper);
				// Borderless output applies no translation, so with no rotation the matrix stays
				// identity and gDest keeps its default transform.
				if (!bBorderless)
				{
					destRect = new RectangleF(new PointF(sizeMarginLeft, sizeMarginTop), new SizeF(destRect.Width - sizeMarginLeft - sizeMarginRight, destRect.Height - sizeMarginTop - sizeMarginBottom));
					matrix.Translate(sizeMarginLeft, sizeMarginTop);
				}

				// Adjust for Print Image Orientation
				if (bLandscapeDevice)
				{
					PointF center = new PointF(destRect.X + (destRect.Width / 2), destRect.Y + (destRect.Height / 2));
					matrix.RotateAt(90, center, MatrixOrder.Append);
				}

				SizeF imageSize = page.Position.Size;
				float ratio = 1.0f;
				if (bLandscapeImage)
				{
					if (bLandscapeDevice)
						ratio = Math.Max(destRect.Width / imageSize.Height, destRect.Height / imageSize.Width);
					else
						ratio = Math.Max(destRect.Width / imageSize.Width, destRect.Height / imageSize.Height);
				}
				else
				{
					if (bLandscapeDevice)
						ratio = Math.Min(destRect.Width / imageSize.Height, destRect.Height / imageSize.Width);
					else
						ratio = Math.Min(destRect.Width / imageSize.Width, destRect.Height / imageSize.Height);
				}

				RectangleF drawRect = new RectangleF(0, 0, imageSize.Width * ratio, imageSize.Height * ratio);
				// Center Photo
				drawRect.X = (destRect.Width - drawRect.Width) / 2;
				drawRect.Y = (destRect.Height - drawRect.Height) / 2;

				if (!matrix.IsIdentity)
					gDest.Transform = matrix;

				page.IsPrinting = true;
				// As in the overload above, the page is drawn into the centred, scaled rectangle.
				page.Draw(gDest, drawRect);
				page.IsPrinting = false;
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintBestFitPage - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintBestFitPage - Error");
			}
			finally
			{
				matrix.Dispose();
				if (gDest != null)
					gDest.Dispose();
			}
			return bitmap;
		}

		/// <summary>
		/// The image, not a page, decides the orientation. It is drawn onto the new bitmap with the
		/// computed transform.
		/// </summary>
		private Bitmap PrintOn4x6Paper(Graphics g, System.Drawing.Image b, float dipX, float dipY, bool bBorderless)
		{
			// Returns null before allocating when b is null. Otherwise it returns the new
			// paper-sized bitmap, which the caller must dispose.
			Matrix matrix = new Matrix();
			Graphics gDest = null;
			Bitmap bitmap = null;
			try
			{
				if (b == null)
					return null;
				bool bLandscapeImage = false;
				bool bLandscapeDevice = false;
				int sizeMarginLeft = MarginLeft(dipX, dipY);
				int sizeMarginRight = MarginRight(dipX, dipY);
				int sizeMarginTop = MarginTop(dipX, dipY);
				int sizeMarginBottom = MarginBottom(dipX, dipY);

				Size sizePaper = CalcPaperSize(g);
				bitmap = new Bitmap(sizePaper.Width, sizePaper.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				gDest = Graphics.FromImage(bitmap);
				gDest.SmoothingMode = SmoothingMode.AntiAlias;
				gDest.InterpolationMode = InterpolationMode.Bicubic;
				gDest.Clear(Color.White);

				// Determine Image Orientation
				if (b.Width > b.Height)
				{
					// Here bLandscapeDevice compares b's own shape with bLanscape; for example, a
					// 3000 by 2000 photo on portrait paper is turned 90 degrees.
					if (!bLanscape)
						bLandscapeDevice = true;
				}
				else
				{
					if (bLanscape)
						bLandscapeDevice = true;
				}

				RectangleF destRect = new RectangleF(new PointF(0, 0), sizePaper);
				if (!bBorderless)
				{
					destRect = new RectangleF(new PointF(sizeMarginLeft, sizeMarginTop), new SizeF(destRect.Width - sizeMarginLeft - sizeMarginRight, destRect.Height - sizeMarginTop - sizeMarginBottom));
					matrix.Translate(sizeMarginLeft, sizeMarginTop);
				}

				// Adjust for Print Image Orientation
				if (bLandscapeDevice)
				{
					PointF center = new PointF(destRect.X + (destRect.Width / 2), destRect.Y + (destRect.Height / 2));
					matrix.RotateAt(90, center, MatrixOrder.Append);
				}

				// The image size is in b's pixels, so ratio maps image pixels straight to bitmap
				// pixels. For example, a 1200 by 1800 photo fitted into a 1100 by 1700 area gives
				// min(0.917, 0.944) = 0.917.
				SizeF imageSize = b.Size;
				float ratio = 1.0f;
				if (bLandscapeImage)
				{
					if (bLandscapeDevice)
						ratio = Math.Max(destRect.Width / imageSize.Height, destRect.Height / imageSize.Width);
					else
						ratio = Math.Max(destRect.Width / imageSize.Width, destRect.Height / imageSize.Height);
				}
				else
				{
					if (bLandscapeDevice)
						ratio = Math.Min(destRect.Width / imageSize.Height, destRect.Height / imageSize.Width);
					else
						ratio = Math.Min(destRect.Width / imageSize.Width, destRect.Height / imageSize.Height);
				}

				RectangleF drawRect = new RectangleF(0, 0, imageSize.Width * ratio, imageSize.Height * ratio);
				// Center Photo
				drawRect.X = (destRect.Width - drawRect.Width) / 2;
				drawRect.Y = (destRect.Height - drawRect.Height) / 2;

				if (!matrix.IsIdentity)
					gDest.Transform = matrix;

				// DrawImage scales b into drawRect under the transform set above, resampling with
				// the bicubic interpolation chosen for gDest.
				gDest.DrawImage(b, drawRect);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintOn4x6Paper - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintOn4x6Paper - Error");
			}
			finally
			{
				matrix.Dispose();
				if (gDest != null)
					gDest.Dispose();
			}
			return bitmap;
		}

		/// <summary>
		/// Follows the same steps as PrintOn4x6Paper. Nothing inside depends on an 8x10 size,
		/// because the bitmap size comes from CalcPaperSize(g).
		/// </summary>
		private Bitmap PrintOn8x10Paper(Graphics g, System.Drawing.Image b, float dipX, float dipY, bool bBorderless)
		{
			Matrix matrix = new Matrix();
			Graphics gDest = null;
			Bitmap bitmap = null;
			try
			{
				if (b == null)
					return null;
				bool bLandscapeImage = false;
				bool bLandscapeDevice = false;
				int sizeMarginLeft = MarginLeft(dipX, dipY);
				int sizeMarginRight = MarginRight(dipX, dipY);
				int sizeMarginTop = MarginTop(dipX, dipY);
				int sizeMarginBottom = MarginBottom(dipX, dipY);

				Size sizePaper = CalcPaperSize(g);
				bitmap = new Bitmap(sizePaper.Width, sizePaper.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				gDest = Graphics.FromImage(bitmap);
				gDest.SmoothingMode = SmoothingMode.AntiAlias;
				gDest.InterpolationMode = InterpolationMode.Bicubic;
				gDest.Clear(Color.White);

				// Determine Image Orientation
				if (b.Width > b.Height)
				{
					if (!bLanscape)
						bLandscapeDevice = true;
				}
				else
				{
					if (bLanscape)
						bLandscapeDevice = true;
				}

				RectangleF destRect = new RectangleF(new PointF(0, 0), sizePaper);
				if (!bBorderless)
				{
					// For example, left and right margins of 30 and top and bottom margins of 40
					// on a 2400 by 3000 paper put destRect's corner at (30, 40) with a size of
					// 2340 by 2920.
					destRect = new RectangleF(new PointF(sizeMarginLeft, sizeMarginTop), new SizeF(destRect.Width - sizeMarginLeft - sizeMarginRight, destRect.Height - sizeMarginTop - sizeMarginBottom));
					matrix.Translate(sizeMarginLeft, sizeMarginTop);
				}

				// Adjust for Print Image Orientation
				if (bLandscapeDevice)
				{
					PointF center = new PointF(destRect.X + (destRect.Width / 2), destRect.Y + (destRect.Height / 2));
					matrix.RotateAt(90, center, MatrixOrder.Append);
				}

				SizeF imageSize = b.Size;
				float ratio = 1.0f;
				if (bLandscapeImage)
				{
					if (bLandscapeDevice)
						ratio = Math.Max(destRect.Width / imageSize.Height, destRect.Height / imageSize.Width);
					else
						ratio = Math.Max(destRect.Width / imageSize.Width, destRect.Height / imageSize.Height);
				}
				else
				{
					if (bLandscapeDevice)
						ratio = Math.Min(destRect.Width / imageSize.Height, destRect.Height / imageSize.Width);
					else
						ratio = Math.Min(destRect.Width / imageSize.Width, destRect.Height / imageSize.Height);
				}

				RectangleF drawRect = new RectangleF(0, 0, imageSize.Width * ratio, imageSize.Height * ratio);
				// Center Photo
				drawRect.X = (destRect.Width - drawRect.Width) / 2;
				drawRect.Y = (destRect.Height - drawRect.Height) / 2;

				if (!matrix.IsIdentity)
					gDest.Transform = matrix;

				gDest.DrawImage(b, drawRect);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PrintOn8x10Paper - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PrintOn8x10Paper - Error");
			}
			finally
			{
				matrix.Dispose();
				if (gDest != null)
					gDest.Dispose();
			}
			return bitmap;
		}
		#endregion // "Methods"

		#region "Event Handlers and helpers"
		//
		// Event Handlers.
		//
		/// <summary>
		// The Preview Panel must be re-drawn whenever the focus of the control is changed.
		/// </summary>
		private void ReDrawPreviewPanel()
		{
            // Invalidate(true) also invalidates the panel's child controls. The repaint happens
            // later through the paint cycle, not inside this call.
            panelPreview.Invalidate(true);
		}

		//
		// Panel paint handler for preview window.
		//
		private void PaintPrintPreview(Graphics g)
		{
			// Renders the current page to a temporary bitmap and draws it over the panel's client
			// area. The bitmap is disposed in finally, and a current index outside m_pages or a
			// render failure is logged rather than thrown.
			Bitmap bitmap = null;
			try
			{
                GraphicPage page = m_pages[current];

				// lock(this) makes the render and the draw a single step for any code that also
				// locks on this form.
				lock (this)
				{
					bitmap = PrintToBitmap(g, page);
					DrawPhoto(g, bitmap, panelPreview.ClientRectangle);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:PaintPrintPreview - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:PaintPrintPreview - Error");
			}
			finally
			{
				if (bitmap != null)
					bitmap.Dispose();
			}
		}

		/// <summary>
		/// Utility to draw a bitmap to preview panel.
		/// </summary>
		private void DrawPreviewPhoto(Graphics g, Bitmap bitmap)
		{
			// Stretches the whole bitmap onto the panel's client rectangle without keeping its
			// aspect ratio. With a null bitmap the clear has already happened when the exception
			// is logged.
			try
			{
				g.Clear(Color.White);
				g.DrawImage(bitmap, panelPreview.ClientRectangle, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:DrawPreviewPhoto - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:DrawPreviewPhoto - Error");
			}
		}

		//
		// Event Handlers
		//

		/// <summary>
		/// Print button is clicked.
		/// </summary>
		private void xpButtonPrint_Click(object sender, EventArgs e)
		{
            // Prints the pages, then closes the dialog with OK.
            Print();
            // Print logs its own errors rather than throwing, so the dialog closes with OK even
            // when printing failed.
            this.DialogResult = DialogResult.OK;
			Close();
		}

		//
		// Print to printer.
		//
		private void Print()
		{
			try
			{
				// The page counters are reset before each run so printing starts at the first
				// page; when m_pages is empty, endPage becomes -1.
				current = 0;
				startPage = 0;
				endPage = m_pages.Count - 1;
				pageNumber = startPage;

				printDoc.DocumentName = "Selected Photos";
				// All four default margins are zeroed, leaving placement to the drawing methods,
				// which inset by MarginLeft and the others unless they draw borderless.
				printDoc.DefaultPageSettings.Margins.Left = 0;
				printDoc.DefaultPageSettings.Margins.Right = 0;
				printDoc.DefaultPageSettings.Margins.Top = 0;
				printDoc.DefaultPageSettings.Margins.Bottom = 0;

				// Each combo box index is used directly in the printer's collections, so the items
				// must be listed in the same order as PaperSizes and PrinterResolutions. An index
				// of -1 (no selection) keeps the printer's default.
				if (comboBoxPaperSize.SelectedIndex != -1)
					printDoc.DefaultPageSettings.PaperSize = printDoc.PrinterSettings.PaperSizes[comboBoxPaperSize.SelectedIndex];
				if (comboBoxResolutions.SelectedIndex != -1)
					printDoc.DefaultPageSettings.PrinterResolution = printDoc.PrinterSettings.PrinterResolutions[comboBoxResolutions.SelectedIndex];

				// PrintDocument.Print runs the whole job here, raising its page events before it
				// returns.
				printDoc.Print();
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:Print - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:Print - Error");
			}
		}
		#endregion // "Event Handlers and helpers"
	}
}
