/*
 * Lays out photo print packages on one page: each method computes fixed-inch cell rectangles,
 * converting widths with the target Graphics' DpiX and heights with its DpiY, and passes every
 * rectangle to DrawPhoto with the same source bitmap b. The shared bLanscape field swaps the width
 * and height of every non-square cell and decides which groups form rows and which form columns.
 * The packageOffset field is the gap before the first cell and between neighbouring cells. When
 * bToPrinter is true the cells go straight onto the caller's gDest and null is returned; otherwise
 * the cells are drawn into a white page bitmap the size of PaperSize, which is returned. Each
 * method catches and logs its own errors through fileLogger, then returns whatever printBitmap
 * holds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoDialog
{
    public partial class PrintCalendarForm : Form
    {
        /// <summary>
        /// 1 - 5x7, 3 - 3.5x5
        /// </summary>
        private Bitmap PrintPackage1_5x7_3_35x5in(Graphics gDest, Bitmap b, bool bToPrinter)
        {
            Matrix mtx = new Matrix();
            // gpPrint is either the caller's gDest when printing, or a Graphics over a new page
            // bitmap for preview; the finally block disposes it only in the second case.
            Graphics gpPrint = null;

            // Stays null when drawing to the printer, so the method returns null there. For
            // preview it is the page image, which is returned and not disposed here.
            Bitmap printBitmap = null;
            try
            {
                // Widths use DpiX and heights use DpiY, so a cell keeps its inch size even when
                // the two resolutions differ. In portrait the large cell is 5 in wide by 7 in
                // tall, the single extra cell is 5 by 3.5 and each cell of the pair is 3.5 by 5.
                int width_5x7 = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiX);
                int height_5x7 = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiY);
                int width_3_35x5 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
                int height_3_35x5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);

                int width_3_35x5_2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                int height_3_35x5_2 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);


                // Landscape swaps every width and height: the large cell becomes 7 by 5, the
                // single extra cell 3.5 by 5 and the pair 5 by 3.5, so each group still lines up
                // against the large cell.
                if (bLanscape)
                {
                    width_5x7 = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiX);
                    height_5x7 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);

                    width_3_35x5_2 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
                    height_3_35x5_2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);

                    width_3_35x5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                    height_3_35x5 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);

                }
                // The large cell sits one gap in from the top-left corner, and every other cell is
                // positioned from its width or height.
                Rectangle printRect = new Rectangle(new Point(packageOffset, packageOffset), new Size(width_5x7, height_5x7));
                Rectangle printRect2;
                // The single extra cell goes to the right of the large cell in landscape and below
                // it in portrait, so its offset is the large cell's size plus 2 * packageOffset:
                // the leading gap and the gap between them.
                if (bLanscape)
                {
                    printRect2 = new Rectangle(new Point(2 * packageOffset + width_5x7, packageOffset), new Size(width_3_35x5, height_3_35x5));
                }
                else
                {
                    printRect2 = new Rectangle(new Point(packageOffset, 2 * packageOffset + height_5x7), new Size(width_3_35x5, height_3_35x5));
                }
                // When printing, cells are drawn straight onto gDest. Otherwise a page-sized
                // 32-bit bitmap is created, set to antialiased, bicubic drawing and cleared to
                // white, so areas no cell covers are white rather than transparent.
                if (bToPrinter)
                {
                    gpPrint = gDest;
                }
                else
                {
                    // PaperSize gives the preview page's pixel size, while the cell sizes come
                    // from gDest's DPI.
                    printBitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    gpPrint = Graphics.FromImage(printBitmap);
                    gpPrint.SmoothingMode = SmoothingMode.AntiAlias;
                    gpPrint.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gpPrint.Clear(Color.White);
                }
                DrawPhoto(gpPrint, b, printRect);

                DrawPhoto(gpPrint, b, printRect2);

                Rectangle printRect3;
                // The pair runs along the other side of the large cell: a column to its right in
                // portrait and a row below it in landscape. Cell i starts at i cell lengths plus
                // (i + 1) gaps; with a gap of 10 and a cell height of 500, i = 1 gives y = 500 +
                // 20 = 520, leaving a 10 gap after the first cell.
                for (int i = 0; i < 2; i++)
                {
                    if (bLanscape)
                    {
                        printRect3 = new Rectangle(new Point(i * width_3_35x5_2 + (i + 1) * packageOffset, printRect.Height + 2 * packageOffset), new Size(width_3_35x5_2, height_3_35x5_2));
                    }
                    else
                    {
                        printRect3 = new Rectangle(new Point(printRect.Width + 2 * packageOffset, i * height_3_35x5_2 + (i + 1) * packageOffset), new Size(width_3_35x5_2, height_3_35x5_2));
                    }
                    DrawPhoto(gpPrint, b, printRect3);
                }

            }
            catch (Exception ex)
            {
                // The full exception text is logged at debug level and then a short line at
                // exception level. Nothing is rethrown, so the method still returns printBitmap,
                // which may be null or only partly drawn.
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_5x7_3_35x5in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_5x7_3_35x5in - Error");
            }
            finally
            {
                if (mtx != null)
                    mtx.Dispose();
                // Only the Graphics created here is disposed; gDest belongs to the caller and
                // stays open.
                if (!bToPrinter)
                    if (gpPrint != null)
                        gpPrint.Dispose();
            }
            return printBitmap;
        }
        /// <summary>
        /// 1 - 5x7, 6 - 2.5x3.5
        /// </summary>
        private Bitmap PrintPackage1_5x7_6_25x35in(Graphics gDest, Bitmap b, bool bToPrinter)
        {
            Matrix mtx = new Matrix();
            // Uses the same printer-or-preview split as the package above: gDest is drawn on
            // directly for the printer, otherwise a white page bitmap is created and returned.
            Graphics gpPrint = null;
            Bitmap printBitmap = null;
            try
            {
                // In portrait the large cell is 5 by 7 in. width_3_5x2_5 and height_3_5x2_5 hold
                // 2.5 by 3.5, and width_2_5x3_5 and height_2_5x3_5 hold 3.5 by 2.5.
                int width_5x7 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
                int height_5x7 = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiY);
                int width_3_5x2_5 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
                int height_3_5x2_5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
                int width_2_5x3_5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                int height_2_5x3_5 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);

                // After the swap the large cell is 7 by 5, the pair is 3.5 by 2.5 and the group of
                // four is 2.5 by 3.5. Two 2.5 in heights then match the large cell's 5 in height
                // beside it.
                if (bLanscape)
                {
                    width_5x7 = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiX);
                    height_5x7 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);

                    width_2_5x3_5 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
                    height_2_5x3_5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);

                    width_3_5x2_5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                    height_3_5x2_5 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);
                }

                Rectangle printRect = new Rectangle(new Point(packageOffset, packageOffset), new Size(width_5x7, height_5x7));
                if (bToPrinter)
                {
                    gpPrint = gDest;
                }
                else
                {
                    printBitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    gpPrint = Graphics.FromImage(printBitmap);
                    gpPrint.SmoothingMode = SmoothingMode.AntiAlias;
                    gpPrint.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gpPrint.Clear(Color.White);
                }
                DrawPhoto(gpPrint, b, printRect);
                Rectangle printRect3;
                // The pair goes side by side below the large cell in portrait, where two 2.5 in
                // widths match its 5 in width. In landscape the pair is stacked to its right.
                for (int i = 0; i < 2; i++)
                {
                    if (bLanscape)
                    {
                        printRect3 = new Rectangle(new Point(2 * packageOffset + printRect.Width, i * height_3_5x2_5 + (i + 1) * packageOffset), new Size(width_3_5x2_5, height_3_5x2_5));
                    }
                    else
                    {
                        printRect3 = new Rectangle(new Point(i * width_3_5x2_5 + (i + 1) * packageOffset, 2 * packageOffset + printRect.Height), new Size(width_3_5x2_5, height_3_5x2_5));
                    }
                    DrawPhoto(gpPrint, b, printRect3);
                }
                // The four cells form the long group: a column right of the large cell in
                // portrait, with cell i starting i * 2.5 in plus (i + 1) gaps down, or a row below
                // it in landscape. The group ends four cell lengths plus four gaps from the page
                // edge.
                for (int i = 0; i < 4; i++)
                {
                    if (bLanscape)
                    {
                        printRect3 = new Rectangle(new Point(i * width_2_5x3_5 + (i + 1) * packageOffset, printRect.Height + 2 * packageOffset), new Size(width_2_5x3_5, height_2_5x3_5));
                    }
                    else
                    {
                        printRect3 = new Rectangle(new Point(printRect.Width + 2 * packageOffset, i * height_2_5x3_5 + (i + 1) * packageOffset), new Size(width_2_5x3_5, height_2_5x3_5));
                    }
                    DrawPhoto(gpPrint, b, printRect3);
                }

            }
            catch (Exception ex)
            {
                // Same two-level logging as the other packages; the exception is not rethrown.
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_5x7_6_25x35in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_5x7_6_25x35in - Error");
            }
            finally
            {
                if (mtx != null)
                    mtx.Dispose();
                if (!bToPrinter)
                    if (gpPrint != null)
                        gpPrint.Dispose();
            }
            return printBitmap;
        }
        /// <summary>
        /// Draws two 5 by 5 in cells and five 2 by 2 in cells of the same photo. Square cells need
        /// no landscape swap, so only positions depend on bLanscape. Returns the page bitmap for
        /// preview and null for the printer.
        /// </summary>
        private Bitmap PrintPackage2_5x5_5_2x2in(Graphics gDest, Bitmap b, bool bToPrinter)
        {
            Matrix mtx = new Matrix();
            Graphics gpPrint = null;
            Bitmap printBitmap = null;
            try
            {
                // Both sizes are square in inches, so width and height differ in pixels only when
                // DpiX and DpiY differ.
                int width_5x5 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
                int height_5x5 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);
                int width_2x2 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);
                int height_2x2 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);

                Rectangle printRect = new Rectangle(new Point(packageOffset, packageOffset), new Size(width_5x5, height_5x5));
                if (bToPrinter)
                {
                    gpPrint = gDest;
                }
                else
                {
                    printBitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    gpPrint = Graphics.FromImage(printBitmap);
                    gpPrint.SmoothingMode = SmoothingMode.AntiAlias;
                    gpPrint.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gpPrint.Clear(Color.White);
                }
                DrawPhoto(gpPrint, b, printRect);

                Rectangle printRect2;
                // The second 5 in square reuses the first cell's size and sits to its right in
                // landscape or below it in portrait.
                if (bLanscape)
                {
                    printRect2 = new Rectangle(new Point(2 * packageOffset + printRect.Width, packageOffset), new Size(printRect.Width, printRect.Height));
                }
                else
                {
                    printRect2 = new Rectangle(new Point(packageOffset, 2 * packageOffset + printRect.Height), new Size(printRect.Width, printRect.Height));
                }
                DrawPhoto(gpPrint, b, printRect2);

                Rectangle printRect3;
                // The five 2 in squares run along the other side: a row below the first square in
                // landscape, a column right of it in portrait. The fifth square (i = 4) starts at
                // 4 * 2 in plus 5 gaps, so the strip spans 10 in plus 5 gaps.
                for (int i = 0; i < 5; i++)
                {
                    if (bLanscape)
                    {
                        printRect3 = new Rectangle(new Point(i * width_2x2 + (i + 1) * packageOffset, printRect.Height + 2 * packageOffset), new Size(width_2x2, height_2x2));
                    }
                    else
                    {
                        printRect3 = new Rectangle(new Point(printRect.Width + 2 * packageOffset, i * height_2x2 + (i + 1) * packageOffset), new Size(width_2x2, height_2x2));
                    }
                    DrawPhoto(gpPrint, b, printRect3);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_5x5_5_2x2in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_5x5_5_2x2in - Error");
            }
            finally
            {
                if (mtx != null)
                    mtx.Dispose();
                if (!bToPrinter)
                    if (gpPrint != null)
                        gpPrint.Dispose();
            }
            return printBitmap;
        }
        /// <summary>
        /// 2 - 4x6, 2 - 3.5x5
        /// </summary>
        private Bitmap PrintPackage2_4x6_2_35x5in(Graphics gDest, Bitmap b, bool bToPrinter)
        {
            Matrix mtx = new Matrix();
            Graphics gpPrint = null;
            Bitmap printBitmap = null;
            try
            {
                // Portrait cells are 4 by 6 and 3.5 by 5 in, and landscape swaps them to 6 by 4
                // and 5 by 3.5. Each pair of cells then fits along the long side of the other
                // pair.
                int width_4x6 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
                int height_4x6 = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiY);
                int width_3_5x5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                int height_3_5x5 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);
                if (bLanscape)
                {
                    width_4x6 = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiX);
                    height_4x6 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);

                    width_3_5x5 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
                    height_3_5x5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
                }
                if (bToPrinter)
                {
                    gpPrint = gDest;
                }
                else
                {
                    printBitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    gpPrint = Graphics.FromImage(printBitmap);
                    gpPrint.SmoothingMode = SmoothingMode.AntiAlias;
                    gpPrint.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gpPrint.Clear(Color.White);
                }
                Rectangle printRect;
                // The 4x6 pair is drawn first. The loop after it positions the other pair from
                // width_4x6 or height_4x6, not from these rectangles.
                for (int i = 0; i < 2; i++)
                {
                    // Portrait cells start at (i + 1) gaps plus i widths from the left, like the
                    // other packages; landscape stacks them in a column at the left edge.
                    if (bLanscape)
                        printRect = new Rectangle(new Point(packageOffset, (i + 1) * packageOffset + i * height_4x6), new Size(width_4x6, height_4x6));
                    else
                        printRect = new Rectangle(new Point((i + 1) * packageOffset + i * width_4x6, packageOffset), new Size(width_4x6, height_4x6));
                    DrawPhoto(gpPrint, b, printRect);
                }
                // Portrait example: if the gap is 10, height_4x6 is 600 and width_3_5x5 is 350,
                // the second row's y is 600 + 20 = 620 and cell i = 1 starts at x = 350 + 20 =
                // 370.
                for (int i = 0; i < 2; i++)
                {
                    // In portrait the second row starts one gap below the 4x6 row; in landscape
                    // the column starts one gap right of the 4x6 column.
                    if (bLanscape)
                        printRect = new Rectangle(new Point(width_4x6 + 2 * packageOffset, i * height_3_5x5 + (i + 1) * packageOffset), new Size(width_3_5x5, height_3_5x5));
                    else
                        printRect = new Rectangle(new Point(i * width_3_5x5 + (i + 1) * packageOffset, height_4x6 + 2 * packageOffset), new Size(width_3_5x5, height_3_5x5));
                    DrawPhoto(gpPrint, b, printRect);
                }

            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_4x6_2_35x5in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_4x6_2_35x5in - Error");
            }
            finally
            {
                if (mtx != null)
                    mtx.Dispose();
                if (!bToPrinter)
                    if (gpPrint != null)
                        gpPrint.Dispose();
            }
            return printBitmap;
        }
        /// <summary>
        /// Draws two 4 by 6 in cells and a two-by-two grid of 2.5 by 3.5 in cells. Returns the page
        /// bitmap for preview and null when drawing to the printer.
        /// </summary>
        private Bitmap PrintPackage2_4x6_4_25x35in(Graphics gDest, Bitmap b, bool bToPrinter)
        {
            Matrix mtx = new Matrix();
            Graphics gpPrint = null;
            Bitmap printBitmap = null;
            try
            {
                int width_4x6 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
                int height_4x6 = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiY);
                // In portrait the small cells are 3.5 wide by 2.5 tall, turned against the 4x6
                // cells. Landscape turns both, giving 6 by 4 and 2.5 by 3.5.
                int width_2_5x3_5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                int height_2_5x3_5 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);

                if (bLanscape)
                {
                    width_4x6 = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiX);
                    height_4x6 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
                    width_2_5x3_5 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
                    height_2_5x3_5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
                }
                if (bToPrinter)
                {
                    gpPrint = gDest;
                }
                else
                {
                    printBitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    gpPrint = Graphics.FromImage(printBitmap);
                    gpPrint.SmoothingMode = SmoothingMode.AntiAlias;
                    gpPrint.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gpPrint.Clear(Color.White);
                }
                Rectangle printRect;
                // The 4x6 pair forms a row across the top in portrait and a column at the left in
                // landscape. Each cell is one gap plus one cell length past the previous one.
                for (int i = 0; i < 2; i++)
                {
                    if (bLanscape)
                    {
                        printRect = new Rectangle(new Point(packageOffset, (i + 1) * packageOffset + i * height_4x6), new Size(width_4x6, height_4x6));
                    }
                    else
                    {
                        printRect = new Rectangle(new Point((i + 1) * packageOffset + i * width_4x6, packageOffset), new Size(width_4x6, height_4x6));
                    }
                    DrawPhoto(gpPrint, b, printRect);
                }
                // Grid cell (i, j) is pushed past the 4x6 band, so (i + 2) or (j + 2) gaps are
                // counted: one before the band, one after it and one for each earlier grid cell.
                // Portrait example with a gap of 10, height_4x6 600 and height_2_5x3_5 250: i = 1
                // gives y = 250 + 600 + 30 = 880, which is 10 below the first grid row ending at
                // 870.
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (bLanscape)
                        {
                            printRect = new Rectangle(new Point(j * width_2_5x3_5 + width_4x6 + (j+2) * packageOffset, i * height_2_5x3_5 + (i + 1) * packageOffset), new Size(width_2_5x3_5, height_2_5x3_5));
                        }
                        else
                        {
                            printRect = new Rectangle(new Point(j * width_2_5x3_5 + (j + 1) * packageOffset, i * height_2_5x3_5 + height_4x6 + (i + 2) * packageOffset), new Size(width_2_5x3_5, height_2_5x3_5));
                        }
                        DrawPhoto(gpPrint, b, printRect);
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage2_4x6_4_25x35in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage2_4x6_4_25x35in - Error");
            }
            finally
            {
                if (mtx != null)
                    mtx.Dispose();
                if (!bToPrinter)
                    if (gpPrint != null)
                        gpPrint.Dispose();
            }
            return printBitmap;
        }
        /// <summary>
        /// Draws one 4x6 cell, two 1.6 by 2 in cells, and five 2.5 by 3.5 in cells split into a
        /// group of three and a group of two turned opposite ways. Returns the page bitmap for
        /// preview and null for the printer.
        /// </summary>
        private Bitmap PrintPackage1_4x6_5_25x35_2_16x2in(Graphics gDest, Bitmap b, bool bToPrinter)
        {
            Matrix mtx = new Matrix();
            Graphics gpPrint = null;
            Bitmap printBitmap = null;
            try
            {
                // Unlike the other packages, portrait here gives the large cell its 6 in side as
                // width and 4 in as height, and makes the small cells 2 by 1.6 in. The three-cell
                // group is 2.5 by 3.5 and the two-cell group 3.5 by 2.5, and landscape swaps each
                // of these pairs.
                int width_4x6 = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiX);
                int height_4x6 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
                int width_5x2_16 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);
                int height_5x2_16 = Utils.ConvertToPixels(1.6f, Unit.Inch, gDest.DpiY);
                int width_3_5x2_5 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
                int height_3_5x2_5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
                int width_2_5x3_5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                int height_2_5x3_5 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);

                if (bLanscape)
                {
                    width_4x6 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
                    height_4x6 = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiY);
                    width_5x2_16 = Utils.ConvertToPixels(1.6f, Unit.Inch, gDest.DpiX);
                    height_5x2_16 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);
                    width_3_5x2_5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                    height_3_5x2_5 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);
                    width_2_5x3_5 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
                    height_2_5x3_5 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
                }
                if (bToPrinter)
                {
                    gpPrint = gDest;
                }
                else
                {
                    printBitmap = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    gpPrint = Graphics.FromImage(printBitmap);
                    gpPrint.SmoothingMode = SmoothingMode.AntiAlias;
                    gpPrint.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gpPrint.Clear(Color.White);
                }
                // The large cell is drawn at the corner first. The three groups after it position
                // themselves from width_4x6 and height_4x6.
                Rectangle printRect = new Rectangle(new Point(packageOffset, packageOffset), new Size(width_4x6, height_4x6));
                DrawPhoto(gpPrint, b, printRect);

                // The two smallest cells stack to the right of the large cell in portrait and sit
                // in a row below it in landscape.
                for (int i = 0; i < 2; i++)
                {
                    if (bLanscape)
                    {
                        printRect = new Rectangle(new Point((i + 1) * packageOffset + i * width_5x2_16, 2 * packageOffset + height_4x6), new Size(width_5x2_16, height_5x2_16));
                    }
                    else
                    {
                        printRect = new Rectangle(new Point(2 * packageOffset + width_4x6, (i + 1) * packageOffset + i * height_5x2_16), new Size(width_5x2_16, height_5x2_16));
                    }
                    DrawPhoto(gpPrint, b, printRect);
                }
                // The three-cell group forms a row below the large cell in portrait and a column
                // to its right in landscape, starting one gap past its edge.
                for (int i = 0; i < 3; i++)
                {
                    if (bLanscape)
                    {
                        printRect = new Rectangle(new Point(width_4x6 + 2 * packageOffset, i * height_3_5x2_5 + (i + 1) * packageOffset), new Size(width_3_5x2_5, height_3_5x2_5));
                    }
                    else
                    {
                        printRect = new Rectangle(new Point(i * width_3_5x2_5 + (i + 1) * packageOffset, height_4x6 + 2 * packageOffset), new Size(width_3_5x2_5, height_3_5x2_5));
                    }
                    DrawPhoto(gpPrint, b, printRect);
                }
                // The two-cell group lies beyond both the large cell and the three-cell group, so
                // its offset adds both sizes and three gaps. Portrait example with a gap of 10,
                // height_4x6 400 and height_3_5x2_5 350: y = 400 + 350 + 30 = 780, which is 10
                // below the three-cell row ending at 420 + 350 = 770.
                for (int i = 0; i < 2; i++)
                {
                    if (bLanscape)
                    {
                        printRect = new Rectangle(new Point(width_4x6 + width_3_5x2_5 + 3 * packageOffset, i * height_2_5x3_5 + (i + 1)  * packageOffset), new Size(width_2_5x3_5, height_2_5x3_5));
                    }
                    else
                    {
                        printRect = new Rectangle(new Point(i * width_2_5x3_5 + (i + 1) * packageOffset, height_4x6 + height_3_5x2_5 + 3 * packageOffset), new Size(width_2_5x3_5, height_2_5x3_5));
                    }
                    DrawPhoto(gpPrint, b, printRect);
                }

            }
            catch (Exception ex)
            {
                // Logged at the same two levels as the other packages and not rethrown, so a
                // partly drawn bitmap or null is returned.
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage1_4x6_5_25x35_2_16x2in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage1_4x6_5_25x35_2_16x2in - Error");
            }
            finally
            {
                if (mtx != null)
                    mtx.Dispose();
                if (!bToPrinter)
                    if (gpPrint != null)
                        gpPrint.Dispose();
            }
            return printBitmap;
        }
  
    }
}
