/*
 * Lays out photos for printing in two ways. The package routines tile one bitmap into cells sized
 * in inches and drawn through DrawPhoto. The best-fit routines rotate, scale and centre a whole
 * GraphicPage or image on the paper. Each routine draws onto the printer Graphics it is given, or
 * renders into a new paper-sized bitmap that it returns to the caller for preview. They share form
 * state: bLanscape for orientation, packageOffset for the gap between package cells,
 * options.PackageCropToFit, the crop-to-match checkbox and the Margin* values. Exceptions inside
 * each try block are logged through fileLogger and are not rethrown.
 */
namespace BrileTor.PhotoDialog
{
    using BrileTor.GraphicObjects;
    using BrileTor.PhotoBrowser;
    using BrileTor.SystemFramework;
    using BrileTor.SystemFramework.Logging;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using Unit = BrileTor.SystemFramework.Unit;

    public partial class PrintDialogForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tiles b into three large cells and three small cells. When bToPrinter is true, the cells
        /// go straight onto gDest and null is returned. Otherwise they go onto a white bitmap of
        /// PaperSize, which is returned and owned by the caller. Cell sizes always use gDest's DPI,
        /// even for preview, so both paths lay out the same pixel geometry.
        /// </summary>
        private Bitmap PrintPackage3_3x5_3_2x3in(System.Drawing.Graphics gDest, System.Drawing.Bitmap b, bool bToPrinter)
        {
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            Graphics g = null;
            System.Drawing.Bitmap cachedBitmap = null;
            try
            {
                // Portrait cells are 5 by 3 inches (large) and 2 by 3 inches (small); landscape
                // swaps these to 3 by 5 and 3 by 2. Each axis converts with its own DPI, so
                // printers with unequal horizontal and vertical resolution still get true inch
                // sizes.
                int largeWidth = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiX);
                int largeHeight = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiY);
                int smallWidth = Utils.ConvertToPixels(2f, Unit.Inch, gDest.DpiX);
                int smallHeight = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiY);
                if (this.bLanscape)
                {
                    largeWidth = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiX);
                    largeHeight = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiY);
                    smallWidth = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiX);
                    smallHeight = Utils.ConvertToPixels(2f, Unit.Inch, gDest.DpiY);
                }
                // On the printer path the caller's Graphics is used as is, and finally does not
                // dispose it. The preview path builds its own Graphics with antialiasing, bicubic
                // scaling and a white background.
                if (bToPrinter)
                {
                    g = gDest;
                }
                else
                {
                    cachedBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(cachedBitmap);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.Clear(Color.White);
                }
                // Portrait stacks the large cells in a column at x = packageOffset, with y =
                // i*largeHeight + (i+1)*packageOffset, so a gap comes before every cell. For
                // example, largeHeight 300 and offset 10 give y = 10, 320, 630. Landscape lays the
                // same sequence along x in a row at y = packageOffset. The checked arithmetic
                // throws OverflowException, which the catch block logs.
                for (int i = 0; i < 3; i = checked(i + 1))
                {
                    Rectangle rect;
                    if (this.bLanscape)
                    {
                        rect = new Rectangle(new Point(checked(i * largeWidth + (i + 1) * this.packageOffset), this.packageOffset), new Size(largeWidth, largeHeight));
                    }
                    else
                    {
                        rect = new Rectangle(new Point(this.packageOffset, checked(i * largeHeight + (i + 1) * this.packageOffset)), new Size(largeWidth, largeHeight));
                    }
                    this.DrawPhoto(g, b, rect);
                }
                // Portrait puts the small cells in a second column at x = largeWidth +
                // 2*packageOffset, one gap past the large column; with largeWidth 500 and offset
                // 10 that is x = 520. Landscape puts them in a row at y = largeHeight +
                // 3*packageOffset.
                for (int i = 0; i < 3; i = checked(i + 1))
                {
                    Rectangle rect;
                    if (this.bLanscape)
                    {
                        rect = new Rectangle(checked(new Point(i * smallWidth + (i + 1) * this.packageOffset, largeHeight + 3 * this.packageOffset)), new Size(smallWidth, smallHeight));
                    }
                    else
                    {
                        rect = new Rectangle(checked(new Point(largeWidth + 2 * this.packageOffset, i * smallHeight + (i + 1) * this.packageOffset)), new Size(smallWidth, smallHeight));
                    }
                    this.DrawPhoto(g, b, rect);
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text goes to the Debug level and a short line to the
                // Exception level. The method then returns whatever was drawn into cachedBitmap,
                // which is null on the printer path.
                this.fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage3_3x5_3_2x3in - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage3_3x5_3_2x3in - Error");
            }
            finally
            {
                if (matrix != null)
                {
                    matrix.Dispose();
                }
                // Only a Graphics created here from cachedBitmap is disposed. Disposing it leaves
                // the bitmap usable by the caller.
                if (!bToPrinter && g != null)
                {
                    g.Dispose();
                }
            }
            return cachedBitmap;
        }

        /// <summary>
        /// Fills one sheet with three large cells, one medium cell, four small cells and one square
        /// cell, all cut from b. It uses the same printer-or-preview split and return rule as the
        /// three-by-three package.
        /// </summary>
        private System.Drawing.Bitmap PrintPackage4_3x5_4_2x3_1_2x2in(System.Drawing.Graphics gDest, System.Drawing.Bitmap b, bool bToPrinter)
        {
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            Graphics g = null;
            System.Drawing.Bitmap cachedBitmap = null;
            try
            {
                // Portrait sizes are large 5 by 3, medium 3 by 5, small 3 by 2 and square 2 by 2
                // inches. Landscape swaps large and medium, turns small to 2 by 3, and leaves the
                // square unchanged.
                int largeWidth = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiX);
                int largeHeight = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiY);
                int mediumWidth = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiX);
                int mediumHeight = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiY);
                int smallWidth = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiX);
                int smallHeight = Utils.ConvertToPixels(2f, Unit.Inch, gDest.DpiY);
                int squareWidth = Utils.ConvertToPixels(2f, Unit.Inch, gDest.DpiX);
                int squareHeight = Utils.ConvertToPixels(2f, Unit.Inch, gDest.DpiY);
                if (this.bLanscape)
                {
                    largeWidth = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiX);
                    largeHeight = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiY);
                    mediumWidth = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiX);
                    mediumHeight = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiY);
                    smallWidth = Utils.ConvertToPixels(2f, Unit.Inch, gDest.DpiX);
                    smallHeight = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiY);
                }
                if (bToPrinter)
                {
                    g = gDest;
                }
                else
                {
                    cachedBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(cachedBitmap);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.Clear(Color.White);
                }
                // These are the same large-cell positions as in the three-large, three-small
                // package.
                for (int i = 0; i < 3; i = checked(i + 1))
                {
                    Rectangle rect;
                    if (this.bLanscape)
                    {
                        rect = new Rectangle(new Point(checked(i * largeWidth + (i + 1) * this.packageOffset), this.packageOffset), new Size(largeWidth, largeHeight));
                    }
                    else
                    {
                        rect = new Rectangle(new Point(this.packageOffset, checked(i * largeHeight + (i + 1) * this.packageOffset)), new Size(largeWidth, largeHeight));
                    }
                    this.DrawPhoto(g, b, rect);
                }
                // In portrait the medium cell sits beside the large column at x = largeWidth +
                // 2*packageOffset, y = packageOffset. In landscape it sits under the large row at
                // y = largeHeight + 2*packageOffset.
                Rectangle rect2;
                if (this.bLanscape)
                {
                    rect2 = new Rectangle(new Point(this.packageOffset, checked(2 * this.packageOffset + largeHeight)), new Size(mediumWidth, mediumHeight));
                }
                else
                {
                    rect2 = new Rectangle(new Point(checked(2 * this.packageOffset + largeWidth), this.packageOffset), new Size(mediumWidth, mediumHeight));
                }
                this.DrawPhoto(g, b, rect2);
                // Two small cells follow the medium cell. In portrait, y = mediumHeight +
                // j*smallHeight + (j+2)*packageOffset; for example, mediumHeight 500, smallHeight
                // 200 and offset 10 give y = 520 and 730. In landscape they step along x after the
                // medium cell's width.
                for (int j = 0; j < 2; j = checked(j + 1))
                {
                    Rectangle rect;
                    if (this.bLanscape)
                    {
                        rect = new Rectangle(checked(new Point(j * smallWidth + mediumWidth + (j + 2) * this.packageOffset, largeHeight + 2 * this.packageOffset)), new Size(smallWidth, smallHeight));
                    }
                    else
                    {
                        rect = new Rectangle(checked(new Point(largeWidth + 2 * this.packageOffset, j * smallHeight + mediumHeight + (j + 2) * this.packageOffset)), new Size(smallWidth, smallHeight));
                    }
                    this.DrawPhoto(g, b, rect);
                }
                // A third strip runs past the large cells. In portrait it is a row at y =
                // 3*largeHeight + 4*packageOffset, so largeHeight 300 and offset 10 give y = 940,
                // with x stepping by mediumWidth. In landscape it is a column at x = 3*largeWidth
                // + 4*packageOffset.
                for (int k = 0; k < 3; k = checked(k + 1))
                {
                    Rectangle rect;
                    if (this.bLanscape)
                    {
                        rect = new Rectangle(checked(new Point(3 * largeWidth + 4 * this.packageOffset, k * smallHeight + (k + 1) * this.packageOffset)), new Size(smallWidth, smallHeight));
                    }
                    else
                    {
                        rect = new Rectangle(checked(new Point(k * mediumWidth + (k + 1) * this.packageOffset, 3 * largeHeight + 4 * this.packageOffset)), new Size(smallWidth, smallHeight));
                    }
                    // The last cell of the strip keeps its position but takes the square size in
                    // place of the small size.
                    if (k == 2)
                    {
                        if (this.bLanscape)
                        {
                            rect = new Rectangle(checked(new Point(3 * largeWidth + 4 * this.packageOffset, k * smallHeight + (k + 1) * this.packageOffset)), new Size(squareWidth, squareHeight));
                        }
                        else
                        {
                            rect = new Rectangle(checked(new Point(k * mediumWidth + (k + 1) * this.packageOffset, 3 * largeHeight + 4 * this.packageOffset)), new Size(squareWidth, squareHeight));
                        }
                    }
                    this.DrawPhoto(g, b, rect);
                }
            }
            catch (System.Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage4_3x5_4_2x3_1_2x2in - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage4_3x5_4_2x3_1_2x2in - Error");
            }
            finally
            {
                if (matrix != null)
                {
                    matrix.Dispose();
                }
                if (!bToPrinter && g != null)
                {
                    g.Dispose();
                }
            }
            return cachedBitmap;
        }

        /// <summary>
        /// Fills the whole sheet with one cell of 8.5 by 11 inches, or 11 by 8.5 in landscape,
        /// starting at the origin with no gaps. The caller's PackageCropToFit is saved before the
        /// try so that finally can put it back.
        /// </summary>
        private Bitmap PrintPackage_Borderless_1(System.Drawing.Graphics gDest, System.Drawing.Bitmap b, bool bToPrinter)
        {
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            Graphics g = null;
            System.Drawing.Bitmap cachedBitmap = null;
            bool packageCropToFit = this.options.PackageCropToFit;
            try
            {
                int cellWidth = Utils.ConvertToPixels(8.5f, Unit.Inch, gDest.DpiX);
                int cellHeight = Utils.ConvertToPixels(11f, Unit.Inch, gDest.DpiY);
                if (this.bLanscape)
                {
                    cellWidth = Utils.ConvertToPixels(11f, Unit.Inch, gDest.DpiX);
                    cellHeight = Utils.ConvertToPixels(8.5f, Unit.Inch, gDest.DpiY);
                }
                if (bToPrinter)
                {
                    g = gDest;
                }
                else
                {
                    cachedBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(cachedBitmap);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.Clear(Color.White);
                }
                Rectangle rect = new Rectangle(new Point(0, 0), new Size(cellWidth, cellHeight));
                // Crop-to-fit is forced on around the DrawPhoto call. The finally block restores
                // the saved value even if drawing throws.
                this.options.PackageCropToFit = true;
                this.DrawPhoto(g, b, rect);
            }
            catch (System.Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage_Borderless_1 - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage_Borderless_1 - Error");
            }
            finally
            {
                if (matrix != null)
                {
                    matrix.Dispose();
                }
                if (!bToPrinter && g != null)
                {
                    g.Dispose();
                }
                this.options.PackageCropToFit = packageCropToFit;
            }
            return cachedBitmap;
        }

        /// <summary>
        /// Splits the sheet into two half-sheet cells with no gap. Portrait cells are 8.5 by 5.5
        /// inches, stacked; landscape cells are 5.5 by 8.5, side by side. PackageCropToFit is
        /// forced on and then restored as in the single-cell version.
        /// </summary>
        private Bitmap PrintPackage_Borderless_2(System.Drawing.Graphics gDest, System.Drawing.Bitmap b, bool bToPrinter)
        {
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            Graphics g = null;
            System.Drawing.Bitmap cachedBitmap = null;
            bool packageCropToFit = this.options.PackageCropToFit;
            try
            {
                int cellWidth = Utils.ConvertToPixels(8.5f, Unit.Inch, gDest.DpiX);
                int cellHeight = Utils.ConvertToPixels(5.5f, Unit.Inch, gDest.DpiY);
                if (this.bLanscape)
                {
                    cellWidth = Utils.ConvertToPixels(5.5f, Unit.Inch, gDest.DpiX);
                    cellHeight = Utils.ConvertToPixels(8.5f, Unit.Inch, gDest.DpiY);
                }
                if (bToPrinter)
                {
                    g = gDest;
                }
                else
                {
                    cachedBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(cachedBitmap);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.Clear(Color.White);
                }
                this.options.PackageCropToFit = true;
                Rectangle rect = new Rectangle(new Point(0, 0), new Size(cellWidth, cellHeight));
                this.DrawPhoto(g, b, rect);
                // The second cell starts exactly where the first ends. For example, a cellHeight
                // of 550 puts it at y = 550 in portrait, and a cellWidth of 550 puts it at x = 550
                // in landscape.
                if (this.bLanscape)
                {
                    rect = new Rectangle(new Point(cellWidth, 0), new Size(cellWidth, cellHeight));
                }
                else
                {
                    rect = new Rectangle(new Point(0, cellHeight), new Size(cellWidth, cellHeight));
                }
                this.DrawPhoto(g, b, rect);
            }
            catch (System.Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage_Borderless_2 - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage_Borderless_2 - Error");
            }
            finally
            {
                if (matrix != null)
                {
                    matrix.Dispose();
                }
                if (!bToPrinter && g != null)
                {
                    g.Dispose();
                }
                this.options.PackageCropToFit = packageCropToFit;
            }
            return cachedBitmap;
        }

        /// <summary>
        /// Splits the sheet into a two-by-two grid of quarter-sheet cells with no gaps. Portrait
        /// cells are 4.25 by 5.5 inches and landscape cells 5.5 by 4.25. PackageCropToFit is forced
        /// on and then restored.
        /// </summary>
        private Bitmap PrintPackage_Borderless_4(System.Drawing.Graphics gDest, System.Drawing.Bitmap b, bool bToPrinter)
        {
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            Graphics g = null;
            System.Drawing.Bitmap cachedBitmap = null;
            bool packageCropToFit = this.options.PackageCropToFit;
            try
            {
                int cellWidth = Utils.ConvertToPixels(4.25f, Unit.Inch, gDest.DpiX);
                int cellHeight = Utils.ConvertToPixels(5.5f, Unit.Inch, gDest.DpiY);
                if (this.bLanscape)
                {
                    cellWidth = Utils.ConvertToPixels(5.5f, Unit.Inch, gDest.DpiX);
                    cellHeight = Utils.ConvertToPixels(4.25f, Unit.Inch, gDest.DpiY);
                }
                if (bToPrinter)
                {
                    g = gDest;
                }
                else
                {
                    cachedBitmap = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(cachedBitmap);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.Clear(Color.White);
                }
                this.options.PackageCropToFit = true;
                // In landscape i steps along x, and in portrait j does. Both cover the same four
                // origins and differ only in drawing order. With cells of 425 by 550 the origins
                // are (0,0), (425,0), (0,550) and (425,550).
                for (int i = 0; i < 2; i = checked(i + 1))
                {
                    for (int j = 0; j < 2; j = checked(j + 1))
                    {
                        Rectangle rect;
                        if (this.bLanscape)
                        {
                            rect = new Rectangle(checked(new Point(i * cellWidth, j * cellHeight)), new Size(cellWidth, cellHeight));
                        }
                        else
                        {
                            rect = new Rectangle(checked(new Point(j * cellWidth, i * cellHeight)), new Size(cellWidth, cellHeight));
                        }
                        this.DrawPhoto(g, b, rect);
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPackage_Borderless_4 - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPackage_Borderless_4 - Error");
            }
            finally
            {
                if (matrix != null)
                {
                    matrix.Dispose();
                }
                if (!bToPrinter && g != null)
                {
                    g.Dispose();
                }
                this.options.PackageCropToFit = packageCropToFit;
            }
            return cachedBitmap;
        }

        /// <summary>
        /// Draws a page straight onto the printer Graphics g. Bounds is the paper on g, its corner
        /// at minus the printer's hard margin. When bBorderless is false, the page is kept inside
        /// the form's margins. The finally block
        /// resets g's transform so later drawing on the same Graphics starts from identity.
        /// </summary>
        private void PrintBestFitPage(System.Drawing.Graphics g, GraphicPage page, float dipX, float dipY, System.Drawing.Rectangle Bounds, bool bBorderless)
        {
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            try
            {
                // A null page returns at once, but finally still resets g's transform and disposes
                // the matrix.
                if (page == null)
                {
                    return;
                }
                // The crop choice is read from the checkbox on every call, and the margins are
                // converted using the dipX and dipY passed in.
                bool cropToMatch = this.checkBoxCropToMatch.Checked;
                bool rotate = false;
                int left = this.MarginLeft(dipX, dipY);
                int right = this.MarginRight(dipX, dipY);
                int top = this.MarginTop(dipX, dipY);
                int bottom = this.MarginBottom(dipX, dipY);
                // Rotation is needed when the page's orientation differs from the paper's: a wider
                // page on portrait paper, or a taller page on landscape paper. A square page
                // counts as tall, so it turns on landscape paper.
                if (page.Width > page.Height)
                {
                    if (!this.bLanscape)
                    {
                        rotate = true;
                    }
                }
                else if (this.bLanscape)
                {
                    rotate = true;
                }
                // r is the paper, or its part inside the margins, in g's coordinates.
                System.Drawing.RectangleF r = (System.Drawing.RectangleF)Bounds;
                if (!bBorderless)
                {
                    r = new System.Drawing.RectangleF(new PointF(r.X + (float)left, r.Y + (float)top), new SizeF(r.Width - (float)left - (float)right, r.Height - (float)top - (float)bottom));
                }
                // The translation moves the origin to r's corner, e.g. a hard margin of 25 and a
                // left margin of 50 give -25 + 50 = 25.
                matrix.Translate(r.X, r.Y);
                // The centre is in g's coordinates, and Append applies the turn after the
                // translation. destRect's centre, (r.Width/2, r.Height/2), translates exactly onto
                // this point, so the 90-degree turn keeps the drawing centred in r.
                if (rotate)
                {
                    System.Drawing.PointF center = new PointF(r.X + r.Width / 2f, r.Y + r.Height / 2f);
                    matrix.RotateAt(90f, center, MatrixOrder.Append);
                }
                System.Drawing.SizeF size = page.Position.Size;
                float scale;
                // Crop uses the larger ratio, so the page covers r and overflows on one axis; fit
                // uses the smaller, so the whole page shows. When rotating, page width is matched
                // against r's height and page height against r's width. For example, r of 800 by
                // 1000 and a page of 1200 by 900 rotate, and fit gives min(800/900, 1000/1200) =
                // 0.833.
                if (cropToMatch)
                {
                    if (rotate)
                    {
                        scale = Math.Max(r.Width / size.Height, r.Height / size.Width);
                    }
                    else
                    {
                        scale = Math.Max(r.Width / size.Width, r.Height / size.Height);
                    }
                }
                else if (rotate)
                {
                    scale = Math.Min(r.Width / size.Height, r.Height / size.Width);
                }
                else
                {
                    scale = Math.Min(r.Width / size.Width, r.Height / size.Height);
                }
                // Centring is done in r's unrotated frame. For the example, destRect is 1000 by
                // 750 at X = (800-1000)/2 = -100 and Y = 125. After the turn about r's centre it
                // covers 750 by 1000, from x = 25 to 775 inside r.
                var destRect = new System.Drawing.RectangleF(0f, 0f, size.Width * scale, size.Height * scale);
                destRect.X = (r.Width - destRect.Width) / 2f;
                destRect.Y = (r.Height - destRect.Height) / 2f;
                // The matrix is the identity only when there is no rotation and r's corner is at
                // the origin; in that case g's transform is left as it is.
                if (!matrix.IsIdentity)
                {
                    g.Transform = matrix;
                }
                // IsPrinting is true only for the duration of this Draw call.
                page.IsPrinting = true;
                page.Draw(g, destRect);
                page.IsPrinting = false;
            }
            catch (System.Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "PrintDialogForm:PrintBestFitPage - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "PrintDialogForm:PrintBestFitPage - Error");
            }
            finally
            {
                g.ResetTransform();
                matrix.Dispose();
            }
        }

        /// <summary>
        /// Renders the page into a new bitmap sized by CalcPaperSize(g) and returns it, or returns
        /// null for a null page. The bitmap's origin is the paper's corner, so no hard-margin
        /// offset applies and the translation is only for the margins. Unlike the package routines,
        /// this one does not clear the bitmap to white.
        /// </summary>
        private System.Drawing.Bitmap PrintBestFitPage(System.Drawing.Graphics g, GraphicPage page, float dipX, float dipY, bool bBorderless)
        {
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            Graphics graphics = null;
            System.Drawing.Bitmap cachedBitmap = null;
            System.Drawing.Bitmap result;
            try
            {
                if (page == null)
                {
                    result = null;
                }
                else
                {
                    bool cropToMatch = this.checkBoxCropToMatch.Checked;
                    bool rotate = false;
                    int left = this.MarginLeft(dipX, dipY);
                    int right = this.MarginRight(dipX, dipY);
                    int top = this.MarginTop(dipX, dipY);
                    int bottom = this.MarginBottom(dipX, dipY);
                    // g supplies only the paper size, and drawing goes to the bitmap's own
                    // Graphics.
                    System.Drawing.Size paperSize = this.CalcPaperSize(g);
                    cachedBitmap = new Bitmap(paperSize.Width, paperSize.Height, PixelFormat.Format32bppArgb);
                    graphics = Graphics.FromImage(cachedBitmap);
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    if (page.Width > page.Height)
                    {
                        if (!this.bLanscape)
                        {
                            rotate = true;
                        }
                    }
                    else if (this.bLanscape)
                    {
                        rotate = true;
                    }
                    // In borderless mode r is the whole bitmap, and the matrix stays the identity
                    // unless rotation is needed.
                    System.Drawing.RectangleF r = new System.Drawing.RectangleF(new PointF(0f, 0f), paperSize);
                    if (!bBorderless)
                    {
                        r = new System.Drawing.RectangleF(new PointF((float)left, (float)top), new SizeF(r.Width - (float)left - (float)right, r.Height - (float)top - (float)bottom));
                        // Translating by left and top matches r's corner. That lets destRect be
                        // computed from r's size alone and still land inside the margins.
                        matrix.Translate((float)left, (float)top);
                    }
                    if (rotate)
                    {
                        System.Drawing.PointF center = new PointF(r.X + r.Width / 2f, r.Y + r.Height / 2f);
                        matrix.RotateAt(90f, center, MatrixOrder.Append);
                    }
                    System.Drawing.SizeF size = page.Position.Size;
                    float scale;
                    if (cropToMatch)
                    {
                        if (rotate)
                        {
                            scale = Math.Max(r.Width / size.Height, r.Height / size.Width);
                        }
                        else
                        {
                            scale = Math.Max(r.Width / size.Width, r.Height / size.Height);
                        }
                    }
                    else if (rotate)
                    {
                        scale = Math.Min(r.Width / size.Height, r.Height / size.Width);
                    }
                    else
                    {
                        scale = Math.Min(r.Width / size.Width, r.Height / size.Height);
                    }
                    // The scale and centring follow the same rules as the printer overload. With
                    // margins of 50 on a 900 by 1100 bitmap, r is 800 by 1000 at (50,50), and the
                    // earlier 1200 by 900 example gives the same destRect.
                    var destRect = new System.Drawing.RectangleF(0f, 0f, size.Width * scale, size.Height * scale);
                    destRect.X = (r.Width - destRect.Width) / 2f;
                    destRect.Y = (r.Height - destRect.Height) / 2f;
                    if (!matrix.IsIdentity)
                    {
                        graphics.Transform = matrix;
                    }
                    page.IsPrinting = true;
                    page.Draw(graphics, destRect);
                    page.IsPrinting = false;
                    result = cachedBitmap;
                }
                return result;
            }
            catch (System.Exception ex)
            {
                // After an exception, control falls through and returns cachedBitmap. That is the
                // partly drawn bitmap, or null if the failure came before it was created.
                this.fileLogger.Log(Level.Debug, "PrintDialogForm:PrintBestFitPage - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "PrintDialogForm:PrintBestFitPage - Error");
            }
            finally
            {
                // Only the Graphics is disposed here; the bitmap passes to the caller, who must
                // dispose it.
                matrix.Dispose();
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            result = cachedBitmap;
            return result;
        }

        /// <summary>
        /// Chooses rotation, fit or crop scaling and centring for an image against the paper size
        /// from CalcPaperSize(g), then draws it into the returned bitmap. It returns null when b is null,
        /// and the returned bitmap belongs to the caller.
        /// </summary>
        private System.Drawing.Bitmap PrintOn4x6Paper(System.Drawing.Graphics g, Image b, float dipX, float dipY, bool bBorderless)
        {
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            Graphics graphics = null;
            System.Drawing.Bitmap cachedBitmap = null;
            System.Drawing.Bitmap result;
            try
            {
                if (b == null)
                {
                    result = null;
                }
                else
                {
                    bool cropToMatch = this.checkBoxCropToMatch.Checked;
                    bool rotate = false;
                    int left = this.MarginLeft(dipX, dipY);
                    int right = this.MarginRight(dipX, dipY);
                    int top = this.MarginTop(dipX, dipY);
                    int bottom = this.MarginBottom(dipX, dipY);
                    System.Drawing.Size paperSize = this.CalcPaperSize(g);
                    cachedBitmap = new Bitmap(paperSize.Width, paperSize.Height, PixelFormat.Format32bppArgb);
                    graphics = Graphics.FromImage(cachedBitmap);
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    // Rotation is decided from the image's pixel width and height against
                    // bLanscape, with a square image treated as tall.
                    if (b.Width > b.Height)
                    {
                        if (!this.bLanscape)
                        {
                            rotate = true;
                        }
                    }
                    else if (this.bLanscape)
                    {
                        rotate = true;
                    }
                    System.Drawing.RectangleF r = new System.Drawing.RectangleF(new PointF(0f, 0f), paperSize);
                    if (!bBorderless)
                    {
                        r = new System.Drawing.RectangleF(new PointF((float)left, (float)top), new SizeF(r.Width - (float)left - (float)right, r.Height - (float)top - (float)bottom));
                        matrix.Translate((float)left, (float)top);
                    }
                    if (rotate)
                    {
                        System.Drawing.PointF center = new PointF(r.X + r.Width / 2f, r.Y + r.Height / 2f);
                        matrix.RotateAt(90f, center, MatrixOrder.Append);
                    }
                    // b.Size is in image pixels, so scale maps image pixels to bitmap pixels. For
                    // example, a borderless 1200 by 1800 bitmap and a 4000 by 3000 image rotate,
                    // and crop gives max(1200/3000, 1800/4000) = 0.45, for a destRect of 1800 by
                    // 1350.
                    System.Drawing.SizeF size = b.Size;
                    float scale;
                    if (cropToMatch)
                    {
                        if (rotate)
                        {
                            scale = Math.Max(r.Width / size.Height, r.Height / size.Width);
                        }
                        else
                        {
                            scale = Math.Max(r.Width / size.Width, r.Height / size.Height);
                        }
                    }
                    else if (rotate)
                    {
                        scale = Math.Min(r.Width / size.Height, r.Height / size.Width);
                    }
                    else
                    {
                        scale = Math.Min(r.Width / size.Width, r.Height / size.Height);
                    }
                    var destRect = new System.Drawing.RectangleF(0f, 0f, size.Width * scale, size.Height * scale);
                    // For that example, X = (1200-1800)/2 = -300 and Y = 225. After the turn the
                    // image covers 1350 by 1800, so 75 pixels fall off each side of the 1200-wide
                    // bitmap.
                    destRect.X = (r.Width - destRect.Width) / 2f;
                    destRect.Y = (r.Height - destRect.Height) / 2f;
                    if (!matrix.IsIdentity)
                    {
                        graphics.Transform = matrix;
                    }
                    // DrawImage scales b into destRect under the current transform, and anything
                    // outside the bitmap is lost.
                    graphics.DrawImage(b, destRect);
                    result = cachedBitmap;
                }
                return result;
            }
            catch (System.Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "PrintDialogForm:PrintOn4x6Paper - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "PrintDialogForm:PrintOn4x6Paper - Error");
            }
            finally
            {
                matrix.Dispose();
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            // Reached only after an exception, returning the partly drawn bitmap or null.
            result = cachedBitmap;
            return result;
        }

        /// <summary>
        /// Uses the same rotation, fit-or-crop and centring logic as PrintOn4x6Paper. The page size
        /// comes from CalcPaperSize(g), not from the method name. A null image gives null, and the
        /// returned bitmap belongs to the caller.
        /// </summary>
        private System.Drawing.Bitmap PrintOn8x10Paper(System.Drawing.Graphics g, Image b, float dipX, float dipY, bool bBorderless)
        {
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            Graphics graphics = null;
            System.Drawing.Bitmap cachedBitmap = null;
            System.Drawing.Bitmap result;
            try
            {
                if (b == null)
                {
                    result = null;
                }
                else
                {
                    bool cropToMatch = this.checkBoxCropToMatch.Checked;
                    bool rotate = false;
                    int left = this.MarginLeft(dipX, dipY);
                    int right = this.MarginRight(dipX, dipY);
                    int top = this.MarginTop(dipX, dipY);
                    int bottom = this.MarginBottom(dipX, dipY);
                    System.Drawing.Size paperSize = this.CalcPaperSize(g);
                    cachedBitmap = new Bitmap(paperSize.Width, paperSize.Height, PixelFormat.Format32bppArgb);
                    graphics = Graphics.FromImage(cachedBitmap);
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    // A wider image turns on portrait paper, and a taller or square image turns on
                    // landscape paper.
                    if (b.Width > b.Height)
                    {
                        if (!this.bLanscape)
                        {
                            rotate = true;
                        }
                    }
                    else if (this.bLanscape)
                    {
                        rotate = true;
                    }
                    System.Drawing.RectangleF r = new System.Drawing.RectangleF(new PointF(0f, 0f), paperSize);
                    if (!bBorderless)
                    {
                        r = new System.Drawing.RectangleF(new PointF((float)left, (float)top), new SizeF(r.Width - (float)left - (float)right, r.Height - (float)top - (float)bottom));
                        matrix.Translate((float)left, (float)top);
                    }
                    if (rotate)
                    {
                        System.Drawing.PointF center = new PointF(r.X + r.Width / 2f, r.Y + r.Height / 2f);
                        matrix.RotateAt(90f, center, MatrixOrder.Append);
                    }
                    System.Drawing.SizeF size = b.Size;
                    float scale;
                    if (cropToMatch)
                    {
                        if (rotate)
                        {
                            scale = Math.Max(r.Width / size.Height, r.Height / size.Width);
                        }
                        else
                        {
                            scale = Math.Max(r.Width / size.Width, r.Height / size.Height);
                        }
                    }
                    else if (rotate)
                    {
                        // For example, margins of 50 on a 900 by 1100 bitmap give r of 800 by 1000
                        // at (50,50). A 3000 by 2000 image then rotates, and fit gives
                        // min(800/2000, 1000/3000) = 0.333, for a destRect of 1000 by 667.
                        scale = Math.Min(r.Width / size.Height, r.Height / size.Width);
                    }
                    else
                    {
                        scale = Math.Min(r.Width / size.Width, r.Height / size.Height);
                    }
                    var destRect = new System.Drawing.RectangleF(0f, 0f, size.Width * scale, size.Height * scale);
                    // For that example, X = (800-1000)/2 = -100 and Y of about 167. The
                    // translation by the left and top margins then moves these r-relative values
                    // onto the bitmap.
                    destRect.X = (r.Width - destRect.Width) / 2f;
                    destRect.Y = (r.Height - destRect.Height) / 2f;
                    if (!matrix.IsIdentity)
                    {
                        graphics.Transform = matrix;
                    }
                    graphics.DrawImage(b, destRect);
                    result = cachedBitmap;
                }
                return result;
            }
            catch (System.Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "PrintDialogForm:PrintOn8x10Paper - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "PrintDialogForm:PrintOn8x10Paper - Error");
            }
            finally
            {
                matrix.Dispose();
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            // Reached only after an exception, returning the partly drawn bitmap or null if the
            // bitmap was never created.
            result = cachedBitmap;
            return result;
        }
    }
}
