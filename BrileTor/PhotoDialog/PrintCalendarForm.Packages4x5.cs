/*
 * Each method renders one fixed print package: several copies of a single photo, in a few inch
 * sizes, tiled onto one sheet. Every method works the same way. It converts its inch sizes to
 * pixels at the destination Graphics' DPI and swaps each width and height when the form's
 * bLanscape flag is set. It then either draws straight onto the printer Graphics or onto a new
 * white preview bitmap the size of PaperSize. Each photo goes through DrawPhoto into a rectangle
 * set off by packageOffset gaps, and any exception is logged and swallowed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BrileTor.PhotoDialog;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using Level = BrileTor.SystemFramework.Logging.Level;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using Utils = BrileTor.SystemFramework.Utils;
using Unit = BrileTor.SystemFramework.Unit;

namespace BrileTor.PhotoDialog
{
    public partial class PrintCalendarForm : Form
    {
        #region Getting Package Image
        /// <summary>
        /// Lays out eleven copies of the photo: one large w1 x h1 photo in the top-left corner, a 2
        /// x 2 grid of w2 x h2 photos, and two w3 x h3 photos. In portrait the grid sits under the
        /// large photo and the two w3 photos form a column to its right. In landscape the grid sits
        /// to the right of the large photo and the w3 photos form a row underneath. Returns the
        /// preview bitmap, or null when drawing to the printer.
        /// </summary>
        private Bitmap PrintPackage1_4x6_2_35x5_4_16x2in(Graphics gDest, Bitmap b, bool bToPrinter)
        {

            Matrix matrixTransform = new Matrix();
            Graphics gDisplay = null;
            Bitmap displayBitmap = null;
            try
            {

                // Pixel sizes always come from gDest's DPI, even in preview mode, so the preview
                // uses the same pixel coordinates as the printed page. A null gDest throws here
                // and ends up in the catch block, which makes the method return null.
                int w1 = Utils.ConvertToPixels(4, Unit.Inches, gDest.DpiX);
                int h1 = Utils.ConvertToPixels(6, Unit.Inches, gDest.DpiY);
                int w2 = Utils.ConvertToPixels(2, Unit.Inches, gDest.DpiX);
                int h2 = Utils.ConvertToPixels(1.6f, Unit.Inches, gDest.DpiY);
                int w3 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiX);
                int h3 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiY);

                // Landscape swaps every width and height pair, so a 4 x 6 inch slot becomes 6 x 4.
                // The placement formulas below also switch to the landscape arrangement.
                if (bLanscape)
                {
                    w1 = Utils.ConvertToPixels(6, Unit.Inches, gDest.DpiX);
                    h1 = Utils.ConvertToPixels(4f, Unit.Inches, gDest.DpiY);
                    w2 = Utils.ConvertToPixels(1.6f, Unit.Inches, gDest.DpiX);
                    h2 =Utils.ConvertToPixels(2, Unit.Inches, gDest.DpiY);
                    w3 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiX);
                    h3 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiY);
                }



                // In the printer path the caller's Graphics is used directly and displayBitmap
                // stays null. The method therefore returns null, and the finally block must leave
                // this Graphics undisposed.
                if (bToPrinter)
                {
                    gDisplay = gDest;
                }
                else
                {
                    // Generate a new image. The print package will be rendered on this image.
                    displayBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    // The caller takes ownership of this bitmap once it is returned. Only the
                    // Graphics created here is disposed in this method.
                    gDisplay = Graphics.FromImage(displayBitmap);

                    gDisplay.SmoothingMode = SmoothingMode.AntiAlias;
                    gDisplay.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    // A new 32bpp ARGB bitmap starts out fully transparent. Clearing it to white
                    // makes the gaps between photos look like paper in the preview.
                    gDisplay.Clear(Color.White);
                }

                // Each slot is a rectangle in gDisplay pixels. The first photo is inset by
                // packageOffset from both the top and left edges.
                Rectangle bounds = new Rectangle(new Point(packageOffset, packageOffset), new Size(w1, h1));
                DrawPhoto(gDisplay, b, bounds);

                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (bLanscape)
                        {
                            // Landscape grid to the right of the large photo. With offset o, cell
                            // i=1, j=1 starts at x = w2 + w1 + 3o and y = h2 + 2o, so each
                            // neighbour is spaced one photo plus one offset apart.
                            bounds = new Rectangle(new Point(j * w2 + w1 + (j + 2) * packageOffset, i * h2 + (i + 1) * packageOffset), new Size(w2, h2));
                        }
                        else
                        {
                            // Portrait grid below the large photo. Cell i=0, j=0 starts at x = o
                            // and y = h1 + 2o, exactly one offset below the large photo's bottom
                            // edge at h1 + o.
                            bounds = new Rectangle(new Point(j * w2 + (j + 1) * packageOffset, i * h2 + h1 + (i + 2) * packageOffset), new Size(w2, h2));
                        }
                        DrawPhoto(gDisplay, b, bounds);
                    }
                }

                for (int i = 0; i < 2; i++)
                {
                    if (bLanscape)
                    {
                        // Landscape: the two w3 photos form a row starting at y = h1 + 3o, below
                        // both the large photo and the grid rows.
                        bounds = new Rectangle(new Point(i * w3 + (i + 1) * packageOffset, h1 + 3 * packageOffset), new Size(w3, h3));
                    }
                    else
                    {
                        // Portrait: both w3 photos share x = w1 + 3o, a column right of the large
                        // photo, stacked at y = o and y = h3 + 2o.
                        bounds = new Rectangle(new Point(w1 + 3 * packageOffset, i * h3 + (i + 1) * packageOffset), new Size(w3, h3));
                    }
                    DrawPhoto(gDisplay, b, bounds);

                }
            }
            catch (Exception ex)
            {
                // The exception is logged twice, once in full at Debug level and once as a short
                // line at Exception level, and is not rethrown. In preview mode the caller may
                // then receive a partly drawn bitmap, or null if the bitmap was never created.
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_4x6_2_35x5_4_16x2in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_4x6_2_35x5_4_16x2in - Error");
            }
            finally
            {
                if (matrixTransform != null)
                    matrixTransform.Dispose();
                // The Graphics is disposed only when this method created it over displayBitmap.
                // The printer's Graphics belongs to the caller and must stay usable.
                if (bToPrinter == false && gDisplay != null)
                    gDisplay.Dispose();

            }

            // Null in printer mode or if bitmap creation failed; otherwise the preview image,
            // which the caller must dispose.
            return displayBitmap;
        }

        /// <summary>
        /// Draws seven copies: two w1 x h1 photos, three w2 x h2 photos, and two w3 x h3 photos.
        /// The w3 slots use the w2 inch sizes with width and height swapped, so they print as
        /// rotated copies. Setup, error handling and the return value work as in the first package
        /// method.
        /// </summary>
        private Bitmap PrintPackage2_4x5_5_25x35in(Graphics gDest, Bitmap b, bool bToPrinter)
        {

            Matrix matrixTransform = new Matrix();
            Graphics gDisplay = null;
            Bitmap displayBitmap = null;
            try
            {
                // Portrait sizes are 4 x 5, 2.5 x 3.5 and 3.5 x 2.5 inches. Landscape swaps each
                // pair.
                int w1 = Utils.ConvertToPixels(4, Unit.Inches, gDest.DpiX);
                int h1 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiY);
                int w2 = Utils.ConvertToPixels(2.5f, Unit.Inches, gDest.DpiX);
                int h2 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiY);
                int w3 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiX);
                int h3 = Utils.ConvertToPixels(2.5f, Unit.Inches, gDest.DpiY);

                if (bLanscape)
                {
                    w1 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiX);
                    h1 = Utils.ConvertToPixels(4, Unit.Inches, gDest.DpiY);
                    w2 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiX);
                    h2 = Utils.ConvertToPixels(2.5f, Unit.Inches, gDest.DpiY);
                    w3 = Utils.ConvertToPixels(2.5f, Unit.Inches, gDest.DpiX);
                    h3 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiY);
                }

                if (bToPrinter)
                {
                    gDisplay = gDest;
                }
                else
                {
                    displayBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    gDisplay = Graphics.FromImage(displayBitmap);

                    gDisplay.SmoothingMode = SmoothingMode.AntiAlias;
                    gDisplay.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gDisplay.Clear(Color.White);
                }

                Rectangle bounds;
                for (int i = 0; i < 2; i++)
                {
                    if (bLanscape)
                    {
                        // Landscape stacks the two large photos vertically: the second starts at y
                        // = h1 + 2o.
                        bounds = new Rectangle(new Point(packageOffset, (i + 1) * packageOffset + i * h1), new Size(w1, h1));
                    }
                    else
                    {
                        // Portrait puts the two large photos side by side: the second starts at x
                        // = w1 + 2o.
                        bounds = new Rectangle(new Point((i + 1) * packageOffset + i * w1, packageOffset), new Size(w1, h1));
                    }

                    DrawPhoto(gDisplay, b, bounds);
                }

                for (int i = 0; i < 3; i++)
                {
                    if (bLanscape)
                    {
                        // Landscape: the three w2 photos form a column at x = w1 + 2o, just right
                        // of the stacked large photos.
                        bounds = new Rectangle(new Point(w1 + 2 * packageOffset, i * h2 + (i + 1) * packageOffset), new Size(w2, h2));
                    }
                    else
                    {
                        // Portrait: the three w2 photos form a row at y = h1 + 2o under the large
                        // photos. For i = 2 that gives x = 2 * w2 + 3o.
                        bounds = new Rectangle(new Point(i * w2 + (i + 1) * packageOffset, h1 + 2 * packageOffset), new Size(w2, h2));
                    }
                    DrawPhoto(gDisplay, b, bounds);
                }

                for (int i = 0; i < 2; i++)
                {
                    if (bLanscape)
                    {
                        // Landscape: the w3 column begins after both earlier columns, at x = w1 +
                        // w2 + 3o, with one offset gap after each column.
                        bounds = new Rectangle(new Point(w1 + w2 + 3 * packageOffset, i * h3 + (i + 1) * packageOffset), new Size(w3, h3));
                    }
                    else
                    {
                        // Portrait: the w3 row begins below both earlier rows, at y = h1 + h2 +
                        // 3o.
                        bounds = new Rectangle(new Point(i * w3 + (i + 1) * packageOffset, h1 + h2 + 3 * packageOffset), new Size(w3, h3));
                    }

                    DrawPhoto(gDisplay, b, bounds);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_4x5_5_25x35in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_4x5_5_25x35in - Error");
            }
            finally
            {
                if (matrixTransform != null)
                    matrixTransform.Dispose();
                if (bToPrinter == false && gDisplay != null)
                    gDisplay.Dispose();

            }

            return displayBitmap;
        }

        /// <summary>
        /// Draws nine copies: one w1 x h1 photo, a 2 x 2 grid of w2 x h2 photos, and four w3 x h3
        /// photos. The placement formulas match the first package method, except that the w3 loop
        /// runs four times. Unlike the other methods, portrait mode here starts from a 5 x 4 inch
        /// large slot and landscape from 4 x 5.
        /// </summary>
        private Bitmap PrintPackage1_4x5_8_25x35in(Graphics gDest, Bitmap b, bool bToPrinter)
        {

            Matrix matrixTransform = new Matrix();
            Graphics gDisplay = null;
            Bitmap displayBitmap = null;
            try
            {

                int w1 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiX);
                int h1 = Utils.ConvertToPixels(4, Unit.Inches, gDest.DpiY);
                int w2 = Utils.ConvertToPixels(2.5f, Unit.Inches, gDest.DpiX);
                int h2 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiY);
                int w3 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiX);
                int h3 = Utils.ConvertToPixels(2.5f, Unit.Inches, gDest.DpiY);

                if (bLanscape)
                {
                    // Landscape assigns w1 = 4 and h1 = 5 inches, the reverse of the portrait
                    // values above. The w2 and w3 pairs are swapped in the usual way.
                    w1 = Utils.ConvertToPixels(4, Unit.Inches, gDest.DpiX);
                    h1 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiY);
                    w2 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiX);
                    h2 = Utils.ConvertToPixels(2.5f, Unit.Inches, gDest.DpiY);
                    w3 = Utils.ConvertToPixels(2.5f, Unit.Inches, gDest.DpiX);
                    h3 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiY);
                }

                if (bToPrinter)
                {
                    gDisplay = gDest;
                }
                else
                {
                    displayBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    gDisplay = Graphics.FromImage(displayBitmap);

                    gDisplay.SmoothingMode = SmoothingMode.AntiAlias;
                    gDisplay.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gDisplay.Clear(Color.White);
                }

                //4x5
                Rectangle bounds = new Rectangle(new Point(packageOffset, packageOffset), new Size(w1, h1));
                DrawPhoto(gDisplay, b, bounds);

                //2.5x3.5
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (bLanscape)
                        {
                            // Landscape grid right of the large photo. Cell j=0 starts at x = w1 +
                            // 2o and cell j=1 at x = w1 + w2 + 3o.
                            bounds = new Rectangle(new Point(j * w2 + w1 + (j + 2) * packageOffset, i * h2 + (i + 1) * packageOffset), new Size(w2, h2));
                        }
                        else
                        {
                            // Portrait grid below the large photo, starting at y = h1 + 2o, with
                            // the second row at y = h1 + h2 + 3o.
                            bounds = new Rectangle(new Point(j * w2 + (j + 1) * packageOffset, i * h2 + h1 + (i + 2) * packageOffset), new Size(w2, h2));
                        }
                        DrawPhoto(gDisplay, b, bounds);
                    }
                }

                // Four w3 photos in one line. Landscape runs them across at y = h1 + 3o; portrait
                // stacks them down at x = w1 + 3o. For i = 3, the portrait top edge is y = 3 * h3
                // + 4o.
                for (int i = 0; i < 4; i++)
                {
                    if (bLanscape)
                    {
                        bounds = new Rectangle(new Point(i * w3 + (i + 1) * packageOffset, h1 + 3 * packageOffset), new Size(w3, h3));
                    }
                    else
                    {
                        bounds = new Rectangle(new Point(w1 + 3 * packageOffset, i * h3 + (i + 1) * packageOffset), new Size(w3, h3));
                    }
                    DrawPhoto(gDisplay, b, bounds);

                }
            }
            catch (Exception ex)
            {
                // As in the other package methods, the failure is logged and swallowed, and
                // whatever was drawn so far is returned.
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_4x5_8_25x35in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_4x5_8_25x35in - Error");
            }
            finally
            {
                if (matrixTransform != null)
                    matrixTransform.Dispose();
                if (bToPrinter == false && gDisplay != null)
                    gDisplay.Dispose();

            }

            return displayBitmap;


        }

        /// <summary>
        /// Draws ten copies: two w1 x h1 photos, a 2 x 2 grid of w2 x h2 photos, and a 2 x 2 grid
        /// of w3 x h3 photos. In portrait the large photos are stacked and both grids sit to their
        /// right, one above the other. In landscape the large photos sit side by side and both
        /// grids sit under them, one beside the other.
        /// </summary>
        private Bitmap PrintPackage2_4x5_4_2x3_4_16_2in(Graphics gDest, Bitmap b, bool bToPrinter)
        {

            Matrix matrixTransform = new Matrix();
            Graphics gDisplay = null;
            Bitmap displayBitmap = null;
            try
            {

                // Portrait sizes are 4 x 5, 2 x 3 and 2 x 1.6 inches. Landscape swaps each pair,
                // so the small w3 slot becomes 1.6 x 2.
                int w1 = Utils.ConvertToPixels(4, Unit.Inches, gDest.DpiX);
                int h1 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiY);
                int w2 = Utils.ConvertToPixels(2, Unit.Inches, gDest.DpiX);
                int h2 = Utils.ConvertToPixels(3, Unit.Inches, gDest.DpiY);
                int w3 = Utils.ConvertToPixels(2, Unit.Inches, gDest.DpiX);
                int h3 = Utils.ConvertToPixels(1.6f, Unit.Inches, gDest.DpiY);

                if (bLanscape)
                {
                    w1 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiX);
                    h1 = Utils.ConvertToPixels(4, Unit.Inches, gDest.DpiY);
                    w2 = Utils.ConvertToPixels(3, Unit.Inches, gDest.DpiX);
                    h2 = Utils.ConvertToPixels(2, Unit.Inches, gDest.DpiY);
                    w3 = Utils.ConvertToPixels(1.6f, Unit.Inches, gDest.DpiX);
                    h3 = Utils.ConvertToPixels(2, Unit.Inches, gDest.DpiY);
                }

                if (bToPrinter)
                {
                    gDisplay = gDest;
                }
                else
                {
                    displayBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    gDisplay = Graphics.FromImage(displayBitmap);

                    gDisplay.SmoothingMode = SmoothingMode.AntiAlias;
                    gDisplay.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gDisplay.Clear(Color.White);
                }

                Rectangle bounds;
                for (int i = 0; i < 2; i++)
                {
                    if (bLanscape)
                    {
                        // Landscape places the large photos side by side, which is the reverse of
                        // the package with two 4 x 5 and five 2.5 x 3.5 photos.
                        bounds = new Rectangle(new Point((i + 1) * packageOffset + i * w1, packageOffset), new Size(w1, h1));
                    }
                    else
                    {
                        bounds = new Rectangle(new Point(packageOffset, (i + 1) * packageOffset + i * h1), new Size(w1, h1));
                    }

                    DrawPhoto(gDisplay, b, bounds);
                }

                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (bLanscape)
                        {
                            // Landscape w2 grid under the large photos. Cell i=0, j=0 starts at x
                            // = 2o and y = h1 + 3o, one offset further in and down than the photo
                            // edges might suggest.
                            bounds = new Rectangle(new Point(j * w2 + (j + 2) * packageOffset, i * h2 + h1 + (i + 3) * packageOffset), new Size(w2, h2));
                        }
                        else
                        {
                            // Portrait w2 grid right of the stacked large photos, starting at x =
                            // w1 + 3o and y = 2o.
                            bounds = new Rectangle(new Point(w1 + j * w2 + (j + 3) * packageOffset, i * h2 + (i + 2) * packageOffset), new Size(w2, h2));
                        }

                        DrawPhoto(gDisplay, b, bounds);
                    }
                }

                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (bLanscape)
                        {
                            // Landscape w3 grid placed after the two w2 columns. Cell i=0, j=0
                            // starts at x = 2 * w2 + 4o, one offset past the second w2 column's
                            // right edge at 2 * w2 + 3o.
                            bounds = new Rectangle(new Point(j * w3 + 2 * w2 + (j + 4) * packageOffset, i * h3 + h1 + (i + 3) * packageOffset), new Size(w3, h3));
                        }
                        else
                        {
                            // Portrait w3 grid under the w2 grid and aligned with its left edge.
                            // Cell i=0, j=0 starts at x = w1 + 3o and y = 2 * h2 + 4o, one offset
                            // below the second w2 row, which ends at 2 * h2 + 3o.
                            bounds = new Rectangle(new Point(j * w3 + w1 + (j + 3) * packageOffset, i * h3 + 2 * h2 + (i + 4) * packageOffset), new Size(w3, h3));
                        }

                        DrawPhoto(gDisplay, b, bounds);
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_4x5_4_2x3_4_16_2in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_4x5_4_2x3_4_16_2in - Error");
            }
            finally
            {
                if (matrixTransform != null)
                    matrixTransform.Dispose();
                if (bToPrinter == false && gDisplay != null)
                    gDisplay.Dispose();

            }

            return displayBitmap;
        }

        /// <summary>
        /// Draws eight copies: two w1 x h1 photos and a block of six w2 x h2 photos. In portrait
        /// the large photos are stacked and the block is two columns by three rows to their right.
        /// In landscape the large photos are side by side and the block is three columns by two
        /// rows underneath.
        /// </summary>
        private Bitmap PrintPackage2_35x5_6_25x35in(Graphics gDest, Bitmap b, bool bToPrinter)
        {

            Matrix matrixTransform = new Matrix();
            Graphics gDisplay = null;
            Bitmap displayBitmap = null;
            try
            {

                // Portrait sizes are 3.5 x 5 and 2.5 x 3.5 inches. Landscape swaps each pair.
                int w1 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiX);
                int h1 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiY);
                int w2 = Utils.ConvertToPixels(2.5f, Unit.Inches, gDest.DpiX);
                int h2 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiY);

                if (bLanscape)
                {
                    w1 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiX);
                    h1 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiY);
                    w2 = Utils.ConvertToPixels(3.5f, Unit.Inches, gDest.DpiX);
                    h2 = Utils.ConvertToPixels(2.5f, Unit.Inches, gDest.DpiY);
                }

                if (bToPrinter)
                {
                    gDisplay = gDest;
                }
                else
                {
                    displayBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    gDisplay = Graphics.FromImage(displayBitmap);

                    gDisplay.SmoothingMode = SmoothingMode.AntiAlias;
                    gDisplay.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gDisplay.Clear(Color.White);
                }

                Rectangle bounds;
                for (int i = 0; i < 2; i++)
                {
                    if (bLanscape)
                    {
                        bounds = new Rectangle(new Point((i + 1) * packageOffset + i * w1, packageOffset), new Size(w1, h1));
                    }
                    else
                    {
                        bounds = new Rectangle(new Point(packageOffset, (i + 1) * packageOffset + i * h1), new Size(w1, h1));
                    }

                    DrawPhoto(gDisplay, b, bounds);
                }

                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (bLanscape)
                        {
                            // In landscape, i selects one of three columns and j one of two rows.
                            // Cell i=2, j=1 starts at x = 2 * w2 + 3o and y = h2 + h1 + 3o.
                            bounds = new Rectangle(new Point(i * w2 + (i + 1) * packageOffset, j * h2 + h1 + (j + 2) * packageOffset), new Size(w2, h2));
                        }
                        else
                        {
                            // In portrait the roles flip: j selects one of two columns starting at
                            // x = w1 + 2o, and i selects one of three rows.
                            bounds = new Rectangle(new Point(j * w2 + w1 + (j + 2) * packageOffset, i * h2 + (i + 1) * packageOffset), new Size(w2, h2));
                        }

                        DrawPhoto(gDisplay, b, bounds);
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_35x5_6_25x35in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_35x5_6_25x35in - Error");
            }
            finally
            {
                if (matrixTransform != null)
                    matrixTransform.Dispose();
                if (bToPrinter == false && gDisplay != null)
                    gDisplay.Dispose();

            }

            return displayBitmap;


        }

        /// <summary>
        /// Draws six copies: three w1 x h1 photos and three w2 x h2 photos. Landscape sets them out
        /// as two rows and portrait as two columns.
        /// </summary>
        private Bitmap PrintPackage3_3x5_3_2x3in(Graphics gDest, Bitmap b, bool bToPrinter)
        {

            Matrix matrixTransform = new Matrix();
            Graphics gDisplay = null;
            Bitmap displayBitmap = null;
            try
            {

                // Portrait sizes are 5 x 3 and 2 x 3 inches. Landscape swaps them to 3 x 5 and 3 x
                // 2.
                int w1 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiX);
                int h1 = Utils.ConvertToPixels(3, Unit.Inches, gDest.DpiY);
                int w2 = Utils.ConvertToPixels(2, Unit.Inches, gDest.DpiX);
                int h2 = Utils.ConvertToPixels(3, Unit.Inches, gDest.DpiY);

                if (bLanscape)
                {
                    w1 = Utils.ConvertToPixels(3, Unit.Inches, gDest.DpiX);
                    h1 = Utils.ConvertToPixels(5, Unit.Inches, gDest.DpiY);
                    w2 = Utils.ConvertToPixels(3, Unit.Inches, gDest.DpiX);
                    h2 = Utils.ConvertToPixels(2, Unit.Inches, gDest.DpiY);
                }

                if (bToPrinter)
                {
                    gDisplay = gDest;
                }
                else
                {
                    displayBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    gDisplay = Graphics.FromImage(displayBitmap);

                    gDisplay.SmoothingMode = SmoothingMode.AntiAlias;
                    gDisplay.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gDisplay.Clear(Color.White);
                }

                Rectangle bounds;
                for (int i = 0; i < 3; i++)
                {
                    if (bLanscape)
                    {
                        // Landscape: the three large photos form a row. Photo i starts at x = i *
                        // w1 + (i + 1) * o, so the third begins at 2 * w1 + 3o.
                        bounds = new Rectangle(new Point(i * w1 + (i + 1) * packageOffset, packageOffset), new Size(w1, h1));
                    }
                    else
                    {
                        // Portrait: the three large photos are stacked at the left margin. The
                        // third begins at y = 2 * h1 + 3o.
                        bounds = new Rectangle(new Point(packageOffset, i * h1 + (i + 1) * packageOffset), new Size(w1, h1));
                    }

                    DrawPhoto(gDisplay, b, bounds);
                }

                for (int i = 0; i < 3; i++)
                {
                    if (bLanscape)
                    {
                        // Landscape: the small photos form a second row at y = h1 + 3o, two
                        // offsets below the large row's bottom edge at h1 + o.
                        bounds = new Rectangle(new Point(i * w2 + (i + 1) * packageOffset, h1 + 3 * packageOffset), new Size(w2, h2));
                    }
                    else
                    {
                        // Portrait: the small photos form a column at x = w1 + 2o, one offset
                        // right of the large photos' right edge at w1 + o.
                        bounds = new Rectangle(new Point(w1 + 2 * packageOffset, i * h2 + (i + 1) * packageOffset), new Size(w2, h2));
                    }

                    DrawPhoto(gDisplay, b, bounds);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed here too, so a failed draw cannot stop the
                // caller's print or preview flow.
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage3_3x5_3_2x3in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage3_3x5_3_2x3in - Error");
            }
            finally
            {
                if (matrixTransform != null)
                    matrixTransform.Dispose();
                // The Graphics is disposed only in preview mode, because in printer mode it is the
                // caller's gDest.
                if (bToPrinter == false && gDisplay != null)
                    gDisplay.Dispose();

            }

            // Null for printer output; otherwise the preview bitmap, which now belongs to the
            // caller.
            return displayBitmap;
        }
        #endregion

    }
}
