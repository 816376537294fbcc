/*
 * Renders photo-package layouts, each placing one or more fixed-size photo slots on a sheet of
 * paper, and shows the chosen one as a preview. PaintPackagePreview reads the package name
 * selected in the combo box, converts the pen width and the shared packageOffset gap from inches
 * to pixels, and calls the matching layout method. Each layout method sizes its slots from inches
 * at the destination DPI, swaps width and height when bLanscape is set, and positions the slots
 * from the top-left corner using packageOffset. It then hands every slot to RenderObjects with a
 * running slot index. With a null page, the layout draws into a new white bitmap the size of the
 * paper and returns it; PaintPackagePreview stretches that bitmap into the client area and then
 * disposes it.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.PhotoBrowser;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using System.Diagnostics;
using Unit = BrileTor.SystemFramework.Unit;

#endregion

namespace BrileTor.PhotoPackage
{
	public partial class PhotoPackageForm : Form
	{
		/// <summary>
		/// Paints a preview of the package chosen in comboBoxPhotoPackage. The matching layout
		/// method builds a paper-sized bitmap, and that bitmap is stretched into ClientRectangle.
		/// Every layout call here passes a null page and false for bNewObj, so each call creates
		/// and returns its own bitmap.
		/// </summary>
		protected void PaintPackagePreview(Graphics g, System.Drawing.Rectangle ClientRectangle)
		{
			// Declared outside the try so the finally block can dispose whatever bitmap the layout
			// method returned, even when drawing it fails.
			Bitmap bitmap = null;

			try
			{
				// Integer overflow in this block's arithmetic throws OverflowException, which the
				// catch below logs, instead of silently wrapping around.
				checked
				{
					// The layout methods size their bitmap to this paper size, and the whole
					// bitmap is later stretched into ClientRectangle.
					Size PaperSize = CalcPaperSize(g);

                    string Item = comboBoxPhotoPackage.Text;

					m_Pen.Width = Utils.ConvertToPixels(previewPenWidth, Unit.Inch, g.DpiX);
                    // packageOffset is a field that every layout method reads for its margins and
                    // gaps, so it must be set here, before any of them runs. It is converted from
                    // the configured inch value at this Graphics' horizontal DPI.
                    packageOffset = Utils.ConvertToPixels(options.PackageOffset, Unit.Inch, g.DpiX);

					// Matching is an exact comparison with the combo text, so each string must
					// equal the displayed package name character for character; a name that
					// matches no branch leaves bitmap null.
					if (Item == "(1)8x10in.")
					{
						bitmap = PrintPackage8x10in(g, null, PaperSize, false);
					}
					else if (Item == "(2)5x7in.")
					{
						bitmap = PrintPackage2_5x7in(g, null, PaperSize, false);
					}
					else if (Item == "(2)4x10in.")
					{
						bitmap = PrintPackage2_4x10in(g, null, PaperSize, false);
					}
					else if (Item == "(3)4x7in.")
					{
						bitmap = PrintPackage3_4x7in(g, null, PaperSize, false);
					}
					else if (Item == "(3)4x6in.")
					{
						bitmap = PrintPackage3_4x6in(g, null, PaperSize, false);
					}
					else if (Item == "(4)4x5in.")
					{
						bitmap = PrintPackage4_4x5in(g, null, PaperSize, false);
					}
					else if (Item == "(5)3.5x5in.")
					{
						bitmap = PrintPackage5_35x5in(g, null, PaperSize, false);
					}
					else if (Item == "(8)2.5x3.5in.")
					{
						bitmap = PrintPackage8_25x35in(g, null, PaperSize, false);
					}
					else if (Item == "(20)2x2in.")
					{
						bitmap = PrintPackage20_2x2in(g, null, PaperSize, false);
					}
					else if (Item == "(1)8x8in.,(4)2x2in.")
					{
						bitmap = PrintPackage1_8x8_4_2x2in(g, null, PaperSize, false);
					}
					else if (Item == "(1)5x7in.,(2)4x6in.")
					{
						bitmap = PrintPackage1_5x7_2_4x6in(g, null, PaperSize, false);
					}
					else if (Item == "(1)5x7in.,(1)4x6in.,(1)3.5x5in.")
					{
						bitmap = PrintPackage1_5x7_1_4x6_1_35x5in(g, null, PaperSize, false);
					}
					else if (Item == "(1)5x7in.,(3)3.5x5in.")
					{
						bitmap = PrintPackage1_5x7_3_35x5in(g, null, PaperSize, false);
					}
					else if (Item == "(1)5x7in.,(6)2.5x3.5in.")
					{
						bitmap = PrintPackage1_5x7_6_25x35in(g, null, PaperSize, false);
					}
					else if (Item == "(2)5x5in.,(5)2x2in.")
					{
						bitmap = PrintPackage2_5x5_5_2x2in(g, null, PaperSize, false);
					}
					else if (Item == "(2)4x6in.,(2)3.5x5in.")
					{
						bitmap = PrintPackage2_4x6_2_35x5in(g, null, PaperSize, false);
					}
					else if (Item == "(2)4x6in.,(4)2.5x3.5in.")
					{
						bitmap = PrintPackage2_4x6_4_25x35in(g, null, PaperSize, false);
					}
					else if (Item == "(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in.")
					{
						bitmap = PrintPackage1_4x6_5_25x35_2_16x2in(g, null, PaperSize, false);
					}
					else if (Item == "(1)4x6in.,(2)3.5x5in.,(4)1.6x2in.")
					{
						bitmap = PrintPackage1_4x6_2_35x5_4_16x2in(g, null, PaperSize, false);
					}
					else if (Item == "(2)4x5in.,(5)2.5x3.5in.")
					{
						bitmap = PrintPackage2_4x5_5_25x35in(g, null, PaperSize, false);
					}
					else if (Item == "(1)4x5in.,(8)2.5x3.5in.")
					{
						bitmap = PrintPackage1_4x5_8_25x35in(g, null, PaperSize, false);
					}
					else if (Item == "(2)4x5in.,(4)2x3in.,(4)1.6x2in.")
					{
						bitmap = PrintPackage2_4x5_4_2x3_4_16_2in(g, null, PaperSize, false);
					}
					else if (Item == "(2)3.5x5in.,(6)2.5x3.5in.")
					{
						bitmap = PrintPackage2_35x5_6_25x35in(g, null, PaperSize, false);
					}
					else if (Item == "(3)3x5in.,(3)2x3in.")
					{
						bitmap = PrintPackage3_3x5_3_2x3in(g, null, PaperSize, false);
					}
					else if (Item == "(4)3x5in.,(4)2x3in.,(1)2x2in.")
					{
						bitmap = PrintPackage4_3x5_4_2x3_1_2x2in(g, null, PaperSize, false);
					}
					else if (Item == "Borderless,(1)photo")
					{
						bitmap = PrintPackage_Borderless_1(g, null, PaperSize, false);
					}
					else if (Item == "Borderless,(2)photos")
					{
						bitmap = PrintPackage_Borderless_2(g, null, PaperSize, false);
					}
					else if (Item == "Borderless,(4)photos")
					{
						bitmap = PrintPackage_Borderless_4(g, null, PaperSize, false);
					}
					// Draws the entire paper bitmap, from pixel (0, 0) to its full size, scaled
					// into ClientRectangle, so the preview shows the whole sheet whatever the
					// control's size.
					g.DrawImage(bitmap, ClientRectangle, 0, 0, bitmap.Width, bitmap.Height,
						GraphicsUnit.Pixel);
				}
			}
			catch (Exception ex)
			{
				// Any failure, whether from a layout method or from drawing, is logged twice: the
				// full exception text at Debug level and a short marker at Exception level.
				// Nothing is rethrown.
				fileLogger.Log(Level.Debug,
					"PhotoFrameForm:PaintPackagePreview - " + ex.ToString() + "");
				fileLogger.Log(Level.Exception,
					"PhotoFrameForm:PaintPackagePreview - Error");
			}
			finally
			{
				// Once the layout method has returned it, the bitmap is owned by this method, so
				// it is released here after drawing.
				if (bitmap != null)
				{
					bitmap.Dispose();
				}
			}
		}

		/// <summary>
		/// Lays out one 8x10 in slot, or 10x8 in when bLanscape is set, centred on the paper. With
		/// a null page, it draws on a new white bitmap of PaperSize and returns it. With a page, no
		/// bitmap or Graphics is created, RenderObjects receives a null Graphics, and null is
		/// returned.
		/// </summary>
		protected Bitmap PrintPackage8x10in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				checked
				{
					// Slot index passed to RenderObjects; it starts at 0 and counts up in drawing
					// order.
					int PageNo = 0;
					// Width uses the destination's horizontal DPI and height its vertical DPI, so
					// each axis follows that device's own resolution.
					int iWidth = Utils.ConvertToPixels(8f, Unit.Inch, gDest.DpiX);
					int iHeight = Utils.ConvertToPixels(10f, Unit.Inch, gDest.DpiY);

                    if (bLanscape)
                    {
                        iWidth  = Utils.ConvertToPixels(10f, Unit.Inch, gDest.DpiX);
						iHeight = Utils.ConvertToPixels(8f, Unit.Inch, gDest.DpiY);
                    }

					Size size1 = new Size(iWidth, iHeight);

					// Used only for previews: the bitmap and its Graphics are created here,
					// anti-aliased and cleared to white, so the unused paper shows as a blank
					// sheet.
					if (page == null)
					{
						//Create a new bitmap
						bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
						g = Graphics.FromImage(bitmap);
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.Clear(Color.White);
					}
					// Centring uses half the leftover space on each axis, truncated by the int
					// cast below. Example: an 850x1100 paper with an 800x1000 slot gives x = 25
					// and y = 50.
					float x = (PaperSize.Width - size1.Width)/2f;
					float y = (PaperSize.Height - size1.Height)/2f;

					System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(new System.Drawing.Point((int)x, (int)y), size1);
					// This single slot is centred and does not use packageOffset, unlike the
					// multi-slot layouts.
					RenderObjects(g, page, destRect, PageNo++, bNewObj);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug,
					"PhotoFrameForm:PrintPackage8x10in - " + ex.ToString() + "");
				fileLogger.Log(Level.Exception,
					"PhotoFrameForm:PrintPackage8x10in - Error");
			}
			finally
			{
				// Only the Graphics is disposed; the bitmap is returned and the caller must
				// dispose it. If an exception occurs after the bitmap is created, that partly
				// drawn bitmap is still returned.
				if (g != null)
				{
					g.Dispose();
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Lays out two 7x5 in slots stacked vertically, or two 5x7 in slots side by side when
		/// bLanscape is set. The first slot sits packageOffset in from the top-left corner, and the
		/// second follows after a further gap of packageOffset.
		/// </summary>
		protected Bitmap PrintPackage2_5x7in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				checked
				{
					int PageNo = 0;
					int iWidth = Utils.ConvertToPixels(7f, Unit.Inch, gDest.DpiX);
					int iHeight = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiY);

                    if (bLanscape)
                    {
                        iWidth = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiX);
                        iHeight = Utils.ConvertToPixels(7f, Unit.Inch, gDest.DpiY);
                    }

					Size size1 = new Size(iWidth, iHeight);
					// The first slot's rectangle; its size is reused for the second slot, and only
					// the position changes.
					System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, packageOffset), size1);

					if (page == null)
					{
						//Create a new bitmap
						bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
						g = Graphics.FromImage(bitmap);
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.Clear(Color.White);
					}
					//Print 1st photo
					RenderObjects(g, page, rectangle, PageNo++, bNewObj);
					//Print 2nd photo
					if (bLanscape)
					{
						// Landscape example: 500x700 slots with packageOffset 10 put the second
						// slot at (520, 10), just right of the first slot, which spans x 10 to
						// 510.
						rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(rectangle.Width + (packageOffset*2), packageOffset), rectangle.Size);
					}
				    else
					{
                        // Example: 700x500 slots with packageOffset 10 put the second slot at (10,
                        // 520), leaving a 10-pixel gap below the first slot, which spans y 10 to
                        // 510.
                        rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, rectangle.Height + (packageOffset * 2)), rectangle.Size);
					}
					RenderObjects(g, page, rectangle, PageNo++, bNewObj);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug,
					"PhotoFrameForm:PrintPackage2_5x7in - " + ex.ToString() + "");
				fileLogger.Log(Level.Exception,
					"PhotoFrameForm:PrintPackage2_5x7in - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Lays out two 4x10 in slots side by side, or two 10x4 in slots stacked when bLanscape is
		/// set. The placement test below is the reverse of PrintPackage2_5x7in's, because here the
		/// unswapped slot is the tall one.
		/// </summary>
		protected Bitmap PrintPackage2_4x10in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				checked
				{
					int PageNo = 0;
					int iWidth = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiX);
					int iHeight = Utils.ConvertToPixels(10f, Unit.Inch, gDest.DpiY);

                    if (bLanscape)
                    {
                        iWidth = Utils.ConvertToPixels(10f, Unit.Inch, gDest.DpiX);
						iHeight = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiY);
                    }

					Size size1 = new Size(iWidth, iHeight);
					System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, packageOffset), size1);

					if (page == null)
					{
						//Create a new bitmap
						bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
						g = Graphics.FromImage(bitmap);
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.Clear(Color.White);
					}
					//Print 1st photo
					RenderObjects(g, page, rectangle, PageNo++, bNewObj);
					//Print 2nd photo
                    if (!bLanscape)
                    {
                        // Example: 400-pixel-wide slots with packageOffset 10 put the second slot
                        // at x = 420.
                        rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(rectangle.Width + (packageOffset*2), packageOffset), rectangle.Size);
					}
				    else
					{
                        // Example: 400-pixel-tall landscape slots with packageOffset 10 put the
                        // second slot at y = 420.
                        rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, rectangle.Height + 2* packageOffset), rectangle.Size);
					}
					RenderObjects(g, page, rectangle, PageNo++, bNewObj);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug,
					"PhotoFrameForm:PrintPackage2_4x10in - " + ex.ToString() + "");
				fileLogger.Log(Level.Exception,
					"PhotoFrameForm:PrintPackage2_4x10in - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Lays out two 4x7 in slots side by side with a 7x4 in slot below them. When bLanscape is
		/// set, the two become 7x4 in slots stacked on the left and the third becomes a 4x7 in slot
		/// to their right.
		/// </summary>
		protected Bitmap PrintPackage3_4x7in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				checked
				{
					int PageNo = 0;
					int iWidth1 = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiX);
					int iHeight1 = Utils.ConvertToPixels(7f, Unit.Inch, gDest.DpiY);

					int iWidth2 = Utils.ConvertToPixels(7f, Unit.Inch, gDest.DpiX);
					int iHeight2 = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiY);

					if (bLanscape)
					{
						iWidth1 = Utils.ConvertToPixels(7f, Unit.Inch, gDest.DpiX);
						iHeight1 = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiY);
						iWidth2 = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiX);
						iHeight2 = Utils.ConvertToPixels(7f, Unit.Inch, gDest.DpiY);
					}

					Size size1 = new Size(iWidth1, iHeight1);
					System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, packageOffset), size1);

					Size size2 = new Size(iWidth2, iHeight2);
					// rectangle1 starts at the same corner as the first slot and is moved below or
					// beside the pair in the branch below, before the third RenderObjects call.
					System.Drawing.Rectangle rectangle1 = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, packageOffset), size2);

					if (page == null)
					{
						//Create a new bitmap
						bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
						g = Graphics.FromImage(bitmap);
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.Clear(Color.White);
					}
					//Print 1st photo
					RenderObjects(g, page, rectangle, PageNo++, bNewObj);
					//Print 2nd photo
                    if (!bLanscape)
                    {
                        rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(rectangle.Width + (2*packageOffset), packageOffset), rectangle.Size);
						// rectangle was just replaced with one of the same size, so its Height is
						// still the pair's height. Example: 400x700 slots with offset 10 place the
						// pair at (10, 10) and (420, 10) and the 700x400 third slot at (10, 720).
						rectangle1.Y = rectangle1.Y + (rectangle.Height + packageOffset);
					}
				    else
					{
                        rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, rectangle.Height + 2 * packageOffset), rectangle.Size);
						// Landscape mirror: the 700x400 pair sits at (10, 10) and (10, 420), and
						// the 400x700 third slot at (720, 10).
						rectangle1.X = rectangle1.X + (rectangle.Width + packageOffset);
					}
					RenderObjects(g, page, rectangle, PageNo++, bNewObj);
					//Print 3nd photo
					RenderObjects(g, page, rectangle1, PageNo++, bNewObj);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug,
					"PhotoFrameForm:PrintPackage3_4x7in - " + ex.ToString() + "");
				fileLogger.Log(Level.Exception,
					"PhotoFrameForm:PrintPackage3_4x7in - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Same arrangement as PrintPackage3_4x7in, using 4x6 in and 6x4 in slots.
		/// </summary>
		protected Bitmap PrintPackage3_4x6in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				checked
				{
					int PageNo = 0;
					int iWidth1 = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiX);
					int iHeight1 = Utils.ConvertToPixels(6f, Unit.Inch, gDest.DpiY);

					int iWidth2 = Utils.ConvertToPixels(6f, Unit.Inch, gDest.DpiX);
					int iHeight2 = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiY);

					if (bLanscape)
					{
						iWidth1 = Utils.ConvertToPixels(6f, Unit.Inch, gDest.DpiX);
						iHeight1 = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiY);
						iWidth2 = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiX);
						iHeight2 = Utils.ConvertToPixels(6f, Unit.Inch, gDest.DpiY);
					}

					Size size1 = new Size(iWidth1, iHeight1);
					System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, packageOffset), size1);

					Size size2 = new Size(iWidth2, iHeight2);
					System.Drawing.Rectangle rectangle1 = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, packageOffset), size2);

					if (page == null)
					{
						//Create a new bitmap
						bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
						g = Graphics.FromImage(bitmap);
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.Clear(Color.White);
					}
					//Print 1st photo
					RenderObjects(g, page, rectangle, PageNo++, bNewObj);
					//Print 2nd photo
                    if (!bLanscape)
                    {
                        rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(rectangle.Width + (2 * packageOffset), packageOffset), rectangle.Size);
						// Example: 400x600 slots with offset 10 place the pair at (10, 10) and
						// (420, 10) and the 600x400 third slot at (10, 620).
						rectangle1.Y = rectangle1.Y + (rectangle.Height + packageOffset);
					}
				    else
					{
                        rectangle = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, rectangle.Height + 2 * packageOffset), rectangle.Size);
						rectangle1.X = rectangle1.X + (rectangle.Width + packageOffset);
					}
					RenderObjects(g, page, rectangle, PageNo++, bNewObj);
					//Print 3nd photo
					RenderObjects(g, page, rectangle1, PageNo++, bNewObj);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug,
					"PhotoFrameForm:PrintPackage3_4x6in - " + ex.ToString() + "");
				fileLogger.Log(Level.Exception,
					"PhotoFrameForm:PrintPackage3_4x6in - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Lays out four 4x5 in slots, or 5x4 in when bLanscape is set, as a two-by-two grid. The
		/// first loop fills the first column (the first row in landscape) and the second loop fills
		/// the other, so slot indices run along one column or row before moving to the next.
		/// </summary>
		protected Bitmap PrintPackage4_4x5in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			Graphics g = null;
			Bitmap bitmap = null;

			try
			{
				checked
				{
					int PageNo = 0;
					int iWidth = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiX);
					int iHeight = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiY);

                    if (bLanscape)
                    {
                       iWidth  = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiX);
						iHeight = Utils.ConvertToPixels(4f, Unit.Inch, gDest.DpiY);
                    }

					Size size1 = new Size(iWidth, iHeight);
					System.Drawing.Rectangle rectangle =
						new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, packageOffset), size1);

					if (page == null)
					{
						//Create a new bitmap
						bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
						g = Graphics.FromImage(bitmap);
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.Clear(Color.White);
					}

					System.Drawing.Rectangle destRect;
					for (int i = 0; i < 2; i++)
					{
                        if (!bLanscape)
                        {
                            // Positions step as i*h + (i+1)*offset: a margin before the first slot
                            // and a gap after each one. Example: 500-pixel-tall slots with offset
                            // 10 give y = 10 for i = 0 and y = 520 for i = 1.
                            destRect = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, (i*rectangle.Height) + ((i + 1)*packageOffset)),  rectangle.Size);
						}
					    else
						{
                            destRect = new System.Drawing.Rectangle(new System.Drawing.Point((i * rectangle.Width) + ((i + 1) * packageOffset), packageOffset), rectangle.Size);
						}
						RenderObjects(g, page, destRect, PageNo++, bNewObj);
					}

					for (int i = 0; i < 2; i++)
					{
                        if (!bLanscape)
                        {
                            // The second column starts one slot width plus two offsets from the
                            // left edge: 400-pixel-wide slots with offset 10 give x = 420.
                            destRect =
	                            new System.Drawing.Rectangle(new System.Drawing.Point(rectangle.Width + (2*packageOffset), (i*rectangle.Height) + ((i + 1)*packageOffset)),  rectangle.Size);
						}
					    else
						{
                            // Landscape: the second row starts at y = slot height + 2*offset, with
                            // x stepping exactly as in the first row.
                            destRect =
	                            new System.Drawing.Rectangle(new System.Drawing.Point((i * rectangle.Width) + ((i + 1) * packageOffset), rectangle.Height + (2 * packageOffset)), rectangle.Size);
						}
						RenderObjects(g, page, destRect, PageNo++, bNewObj);
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug,
					"PhotoFrameForm:PrintPackage4_4x5in - " + ex.ToString() + "");
				fileLogger.Log(Level.Exception,
					"PhotoFrameForm:PrintPackage4_4x5in - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Lays out five 3.5x5 in slots: three in a strip along one edge and two, turned the other
		/// way, in a strip beside them. Without bLanscape, three 5x3.5 in slots are stacked in the
		/// left column and two 3.5x5 in slots are stacked in a second column. With bLanscape, three
		/// 3.5x5 in slots run across the top and two 5x3.5 in slots sit in a row below.
		/// </summary>
		protected Bitmap PrintPackage5_35x5in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			Graphics graphics = null;
			Bitmap bitmap = null;

			try
			{
				checked
				{
					int pageNo = 0;
					int iWidth1 = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiX);
					int iHeight1 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);

					int iWidth2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
					int iHeight2 = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiY);

					if (bLanscape)
					{
						iWidth1 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
						iHeight1 = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiY);
						iWidth2 = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiX);
						iHeight2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
					}

					Size size1 = new Size(iWidth1, iHeight1);
					// Both rectangles sit at the origin and only carry the two slot sizes; every
					// position is computed in the loops below.
					System.Drawing.Rectangle rectangle =
						new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), size1);

					Size size2 = new Size(iWidth2, iHeight2);
					System.Drawing.Rectangle rectangle1 = new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), size2);

					if (page == null)
					{
						//Create a new bitmap
						bitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
						graphics = Graphics.FromImage(bitmap);
						graphics.SmoothingMode = SmoothingMode.AntiAlias;
						graphics.Clear(Color.White);
					}

					System.Drawing.Rectangle destRect;

					for (int i = 0; i < 3; i++)
					{
                        if (!bLanscape)
                        {
                            // Example: 500x350 slots with offset 10 are placed at y = 10, 370 and
                            // 730.
                            destRect = new System.Drawing.Rectangle(new System.Drawing.Point(packageOffset, (i * rectangle.Height) + ((i + 1) * packageOffset)),  rectangle.Size);
						}
					    else
						{
                            destRect = new System.Drawing.Rectangle(new System.Drawing.Point((i * rectangle.Width) + ((i + 1) * packageOffset), packageOffset), rectangle.Size);
						}
						RenderObjects(graphics, page, destRect, pageNo++, bNewObj);
					}
					for (int i = 0; i < 2; i++)
					{
                        if (!bLanscape)
                        {
                            // The second column's x comes from the first strip's width
                            // (rectangle), while its y steps use the second slot size
                            // (rectangle1). Example: 500x350 first-strip slots, 350x500 second
                            // slots and offset 10 give x = 520, with y = 10 and then 520.
                            destRect = new System.Drawing.Rectangle(new System.Drawing.Point(rectangle.Width + (2 * packageOffset), (i * rectangle1.Height) + ((i + 1)*packageOffset)),  rectangle1.Size);
						}
					    else
						{
                            // Landscape: the lower row sits at y = rectangle.Height + 2*offset,
                            // and its x steps by rectangle1.Width.
                            destRect = new System.Drawing.Rectangle(new System.Drawing.Point((i * rectangle1.Width) + ((i + 1) * packageOffset), rectangle.Height + (2 * packageOffset)), rectangle1.Size);
						}
						RenderObjects(graphics, page, destRect,pageNo++, bNewObj);
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug,
					"PhotoFrameForm:PrintPackage5_35x5in - " + ex.ToString() + "");
				fileLogger.Log(Level.Exception,
					"PhotoFrameForm:PrintPackage5_35x5in - Error");
			}
			finally
			{
				// As in the other layouts, only the Graphics is released here; any bitmap goes
				// back to the caller.
				if (graphics != null)
				{
					graphics.Dispose();
				}
			}
			// Null when a page was supplied, since no bitmap is created in that case.
			return bitmap;
		}
	}
}
