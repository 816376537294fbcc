/*
 * Builds fixed photo-package layouts for one sheet. Each method converts the package's print sizes
 * from inches to pixels using the DPI of gDest, places one rectangle per slot with packageOffset
 * as both the outer margin and the gap, and passes each rectangle to RenderObjects with a running
 * slot index. Setting bLanscape swaps width and height for non-square sizes and changes where the
 * slots are placed. When page is null, the method creates a white 32-bit ARGB bitmap of PaperSize
 * pixels to draw into and returns it. Otherwise it passes a null Graphics with the page and
 * returns null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoPackage
{
	public partial class PhotoPackageForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Lays out eight 3.5 x 2.5 inch slots as two strips of four. The slots are columns by
        /// default and rows when bLanscape is set. gDest is only read for its DPI, so PaperSize
        /// must be in pixels at that same resolution for the slots to fit.
        /// </summary>
        protected Bitmap PrintPackage8_25x35in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
        {

            // g stays null when a page is supplied, so RenderObjects then gets null and must work
            // from the page instead.
            Graphics g = null;
            Size photoSize;
            Rectangle rectDest;
            // The bitmap goes to the caller undisposed, so the caller owns it.
            Bitmap bmp = null;
            try
            {
                // Slot index passed to RenderObjects, counting up in the order the slots are
                // visited, here 0 to 7.
                int i = 0;

                // X and Y are converted with their own DPI, so non-square device resolutions still
                // give true inch sizes.
                int nWidth = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                int nHeight = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);

                // When the flag is set, the slot becomes 2.5 inches wide and 3.5 tall, and the
                // loops below also switch from stacking vertically to stacking horizontally.
                if (bLanscape)
                {
                    nWidth = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
                    nHeight = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
                }

                photoSize = new Size(nWidth, nHeight);

                // Only the size of this origin rectangle matters: each loop iteration replaces its
                // position and reads the unchanged Height or Width back.
                rectDest = new Rectangle(new Point(0, 0), photoSize);

                // A page-less call renders onto a fresh bitmap; the white clear keeps margins and
                // gaps white instead of the new bitmap's transparent pixels.
                if (page == null)
                {
                    bmp = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(bmp);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                }

                // First strip at the left or top edge. For example, with a 750-pixel slot height
                // and packageOffset 10, y runs 10, 770, 1530, 2290.
                for (int j = 0; j < 4; j++)
                {
                    if (!bLanscape)
                    {
                        rectDest = new Rectangle(
                            new Point(packageOffset, j * rectDest.Height + (j + 1) * packageOffset),
                            rectDest.Size);
                    }
                    else
                    {
                        rectDest = new Rectangle(
                            new Point(j * rectDest.Width + (j + 1) * packageOffset, packageOffset),
                            rectDest.Size);

                    }
                    // Slots 0 to 3.
                    RenderObjects(g, page, rectDest, i++, bNewObj);
                }

                // Second strip, shifted past the first by one slot plus two offsets: the outer
                // margin and the gap between strips.
                for (int j = 0; j < 4; j++)
                {
                    if (!bLanscape)
                    {
                        rectDest = new Rectangle(
                            new Point(rectDest.Width + 2 * packageOffset, j * rectDest.Height + (j + 1) * packageOffset),
                            rectDest.Size);
                    }
                    else
                    {
                        rectDest = new Rectangle(
                            new Point(j * rectDest.Width + (j + 1) * packageOffset, rectDest.Height + 2 * packageOffset),
                            rectDest.Size);
                    }
                    // Slots 4 to 7.
                    RenderObjects(g, page, rectDest, i++, bNewObj);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged (full text at Debug, a short line at Exception) and not
                // rethrown, so the caller may receive a partly drawn bitmap or null.
                fileLogger.Log(Level.Debug, "PhotoFrameForm:PrintPackage8_25x35in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoFrameForm:PrintPackage8_25x35in - Error");
            }
            finally
            {
                // Only the Graphics created here is disposed; the returned bitmap stays alive.
                if (g != null)
                {
                    g.Dispose();
                }
            }

            return bmp;
        }

        /// <summary>
        /// Lays out twenty 2-inch squares in a 4 x 5 or 5 x 4 grid.
        /// </summary>
        protected Bitmap PrintPackage20_2x2in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
        {

            Graphics g = null;
            Size photoSize;
            Rectangle rectDest;
            Bitmap bmp = null;

            try
            {
                int i = 0;

                // nRow sets how many positions run horizontally (outer j drives x), and nColumn
                // how many run vertically (inner k drives y).
                int nRow = 4;
                int nColumn = 5;

                // The slot is square, so bLanscape changes only the grid counts, not the slot
                // size.
                int nWidth = Utils.ConvertToPixels(2.0f, Unit.Inch, gDest.DpiX);
                int nHeight = Utils.ConvertToPixels(2.0f, Unit.Inch, gDest.DpiY);

                photoSize = new Size(nWidth, nHeight);

                rectDest = new Rectangle(
                    new Point(0, 0),
                    photoSize);
                // Landscape gives five horizontal positions by four vertical; the total stays 20.
                if (bLanscape)
                {
                    nRow = 5;
                    nColumn = 4;
                }

                if (page == null)
                {
                    bmp = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(bmp);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                }
                                
                // Slots fill each vertical strip top to bottom before moving right. With 600-pixel
                // squares and offset 10, slot 6 (j = 1, k = 1 when nColumn is 5) lands at (620,
                // 620).
                for (int j = 0; j < nRow; j++)
                {
                    for (int k = 0; k < nColumn; k++)
                    {
                        rectDest = new Rectangle(
                            new Point(j * rectDest.Width + (j + 1) * packageOffset, k * rectDest.Height + (k + 1) * packageOffset),
                            rectDest.Size);
                        // Slots 0 to 19.
                        RenderObjects(g, page, rectDest, i++, bNewObj);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed like the other layouts; bmp is returned as it stands.
                fileLogger.Log(Level.Debug, "PhotoFrameForm:PrintPackage20_2x2in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoFrameForm:PrintPackage20_2x2in - Error");
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }

            return bmp;

        }

        /// <summary>
        /// Lays out one 8-inch square with four 2-inch squares beside it or below it.
        /// </summary>
        protected Bitmap PrintPackage1_8x8_4_2x2in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
        {
            Graphics g = null;
            Size photoSize1, photoSize2;
            Rectangle rectDest1, rectDest2;
            Bitmap bmp = null;
            try
            {
                int i = 0;
                // Both sizes are square, so bLanscape only moves the small slots and never swaps
                // dimensions.
                int nWidth1 = Utils.ConvertToPixels(2.0f, Unit.Inch, gDest.DpiX);
                int nHeight1 = Utils.ConvertToPixels(2.0f, Unit.Inch, gDest.DpiY);

                photoSize1 = new Size(nWidth1, nHeight1);

                // The loop overwrites this position; only the 2-inch size carries through.
                rectDest1 = new Rectangle(new Point(packageOffset, packageOffset), photoSize1);

                int nWidth2 = Utils.ConvertToPixels(8.0f, Unit.Inch, gDest.DpiX);
                int nHeight2 = Utils.ConvertToPixels(8.0f, Unit.Inch, gDest.DpiY);

                photoSize2 = new Size(nWidth2, nHeight2);

                rectDest2 = new Rectangle(new Point(packageOffset, packageOffset), photoSize2);

                if (page == null)
                {
                    bmp = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(bmp);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                }
                // The large square is slot 0, at the top-left margin.
                RenderObjects(g, page, rectDest2, i++, bNewObj);

                for (int j = 0; j < 4; j++)
                {
                    // Landscape puts the small squares in a column right of the large one;
                    // otherwise they form a row under it. The step j*(size + offset) + offset
                    // starts at the margin and leaves one offset between neighbours.
                    if (bLanscape)
                    {
                        rectDest1 = new Rectangle(new Point(rectDest2.Width + 2 * packageOffset, j * (rectDest1.Height + packageOffset) + packageOffset), rectDest1.Size);
                    }
                    else
                    {
                        rectDest1 = new Rectangle(new Point(j * (rectDest1.Width + packageOffset) + packageOffset, rectDest2.Height + 2 * packageOffset), rectDest1.Size);
                    }
                    // Slots 1 to 4.
                    RenderObjects(g, page, rectDest1, i++, bNewObj);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoFrameForm:PrintPackage1_8x8_4_2x2in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoFrameForm:PrintPackage1_8x8_4_2x2in - Error");
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }
            return bmp;

        }

        /// <summary>
        /// Lays out one 5 x 7 inch print with two 4 x 6 inch prints beside it or below it.
        /// </summary>
        protected Bitmap PrintPackage1_5x7_2_4x6in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
        {

            Graphics g = null;
            Size photoSize1, photoSize2;
            Rectangle rectDest1, rectDest2;
            Bitmap bmp = null;

            try
            {
                int i = 0;
                // Small slot is 4 wide by 6 tall by default and 6 by 4 when bLanscape is set.
                int nWidth1 = Utils.ConvertToPixels(4.0f, Unit.Inch, gDest.DpiX);
                int nHeight1 = Utils.ConvertToPixels(6.0f, Unit.Inch, gDest.DpiY);

                if (bLanscape)
                {
                    nWidth1 = Utils.ConvertToPixels(6.0f, Unit.Inch, gDest.DpiX);
                    nHeight1 = Utils.ConvertToPixels(4.0f, Unit.Inch, gDest.DpiY);
                }

                photoSize1 = new Size(nWidth1, nHeight1);

                rectDest1 = new Rectangle(new Point(packageOffset, packageOffset), photoSize1);

                // Large slot is 7 wide by 5 tall by default and 5 by 7 when bLanscape is set, so
                // the pair grows along the axis where the small prints are placed.
                int nWidth2 = Utils.ConvertToPixels(7.0f, Unit.Inch, gDest.DpiX);
                int nHeight2 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiY);
                if (bLanscape)
                {
                    nWidth2 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiX);
                    nHeight2 = Utils.ConvertToPixels(7.0f, Unit.Inch, gDest.DpiY);
                }

                photoSize2 = new Size(nWidth2, nHeight2);

                rectDest2 = new Rectangle(new Point(packageOffset, packageOffset), photoSize2);

                if (page == null)
                {
                    bmp = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(bmp);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                }
                // Large print is slot 0 at the margin.
                RenderObjects(g, page, rectDest2, i++, bNewObj);

                // The two small prints go under the large one by default, or in a column to its
                // right when bLanscape is set. For example, with a 1200-pixel wide small slot and
                // offset 10, the default x values are 10 and 1220.
                for (int j = 0; j < 2; j++)
                {
                    if (bLanscape)
                    {
                        rectDest1 = new Rectangle(new Point(rectDest2.Width + 2 * packageOffset, j * (rectDest1.Height + packageOffset) + packageOffset), rectDest1.Size);
                    }
                    else
                    {
                        rectDest1 = new Rectangle(new Point(j * (rectDest1.Width + packageOffset) + packageOffset, rectDest2.Height + 2 * packageOffset), rectDest1.Size);
                    }
                    // Slots 1 and 2.
                    RenderObjects(g, page, rectDest1, i++, bNewObj);
                }


            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoFrameForm:PrintPackage1_5x7_2_4x6in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoFrameForm:PrintPackage1_5x7_2_4x6in - Error");
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }
            return bmp;

        }

        /// <summary>
        /// Lays out three prints of different sizes: 7 x 5, 4 x 6 and 3.5 x 5 inches. Each is
        /// turned a quarter when bLanscape is set.
        /// </summary>
        protected Bitmap PrintPackage1_5x7_1_4x6_1_35x5in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
        {
            Graphics g = null;
            Size photoSize1, photoSize2, photoSize3;
            Rectangle rectDest1, rectDest2, rectDest3;
            Bitmap bmp = null;
            try
            {
                int i = 0;

                // Default sizes: slot 0 is 7 x 5, slot 1 is 4 x 6, slot 2 is 3.5 x 5, given as
                // width by height.
                int nWidth1 = Utils.ConvertToPixels(7.0f, Unit.Inch, gDest.DpiX);
                int nHeight1 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiY);

                int nWidth2 = Utils.ConvertToPixels(4.0f, Unit.Inch, gDest.DpiX);
                int nHeight2 = Utils.ConvertToPixels(6.0f, Unit.Inch, gDest.DpiY);

                int nWidth3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                int nHeight3 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiY);


                // Every size swaps width and height here, so each print keeps its area but changes
                // orientation.
                if (bLanscape)
                {
                    nWidth1 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiX);
                    nHeight1 = Utils.ConvertToPixels(7.0f, Unit.Inch, gDest.DpiY);
                    nWidth2 = Utils.ConvertToPixels(6.0f, Unit.Inch, gDest.DpiX);
                    nHeight2 = Utils.ConvertToPixels(4.0f, Unit.Inch, gDest.DpiY);

                    nWidth3 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiX);
                    nHeight3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);

                    }
                photoSize1 = new Size(nWidth1, nHeight1);
                rectDest1 = new Rectangle(new Point(packageOffset, packageOffset), photoSize1);
                photoSize2 = new Size(nWidth2, nHeight2);
                photoSize3 = new Size(nWidth3, nHeight3);
                // Landscape stacks slots 1 and 2 in a column right of slot 0, with slot 2 under
                // slot 1 and one offset between them.
                if (bLanscape)
                {
                    rectDest2 = new Rectangle(new Point(rectDest1.Width + 2 * packageOffset, packageOffset), photoSize2);
                    rectDest3 = new Rectangle(new Point(2*packageOffset + rectDest1.Width, 2 * packageOffset + rectDest2.Height), photoSize3);
                }
                else
                {
                    // By default slots 1 and 2 share a row under slot 0, with slot 2 one offset
                    // right of slot 1.
                    rectDest2 = new Rectangle(new Point(packageOffset, 2 * packageOffset + rectDest1.Height), photoSize2);
                    rectDest3 = new Rectangle(new Point(2 * packageOffset + rectDest2.Width, 2 * packageOffset + rectDest1.Height), photoSize3);
                }

                // Rectangles are computed before the bitmap exists because they depend only on DPI
                // and packageOffset.
                if (page == null)
                {
                    bmp = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(bmp);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                }

                // Fixed order: slot 0 is the largest print, slot 1 the 4 x 6 and slot 2 the 3.5 x
                // 5.
                RenderObjects(g, page, rectDest1, i++, bNewObj);
                RenderObjects(g, page, rectDest2, i++, bNewObj);
                RenderObjects(g, page, rectDest3, i++, bNewObj);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoFrameForm:PrintPackage1_5x7_1_4x6_1_35x5in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoFrameForm:PrintPackage1_5x7_1_4x6_1_35x5in - Error");
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }
            return bmp;

        }

        /// <summary>
        /// Lays out one 5 x 7 inch print, one 5 x 3.5 inch print and two 3.5 x 5 inch prints,
        /// turned a quarter when bLanscape is set.
        /// </summary>
        protected Bitmap PrintPackage1_5x7_3_35x5in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
        {
            Graphics g = null;
            Size photoSize1, photoSize2, photoSize3;
            Rectangle rectDest1, rectDest2, rectDest3;
            Bitmap bmp = null;
            try
            {
                int i = 0;

                int nWidth1 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiX);
                int nHeight1 = Utils.ConvertToPixels(7.0f, Unit.Inch, gDest.DpiY);

                // The x pair feeds photoSize2 and the "2" pair feeds photoSize3. A change to
                // either size must follow that mapping, not the variable suffixes.
                int nWidthx = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiX);
                int nHeightx = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);

                int nWidth2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                int nHeight2 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiY);


                // All three sizes swap width and height when landscape.
                if (bLanscape)
                {
                    nWidth1 = Utils.ConvertToPixels(7.0f, Unit.Inch, gDest.DpiX);
                    nHeight1 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiY);

                    nWidthx = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                    nHeightx = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiY);

                    nWidth2 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiX);
                    nHeight2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);

                }
                photoSize1 = new Size(nWidth1, nHeight1);
                rectDest1 = new Rectangle(new Point(packageOffset, packageOffset), photoSize1);
                photoSize2 = new Size(nWidthx, nHeightx);
                photoSize3 = new Size(nWidth2, nHeight2);
                // Slot 1 sits right of slot 0 in landscape and under it by default. Its offset
                // uses nWidth1 and nHeight1, which equal slot 0's size.
                if (bLanscape)
                {
                    rectDest2 = new Rectangle(new Point (2* packageOffset + nWidth1,packageOffset), photoSize2);
                }
                else
                {
                    rectDest2 = new Rectangle(new Point (packageOffset,2* packageOffset + nHeight1), photoSize2);
                }
                if (page == null)
                {
                    bmp = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(bmp);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                }
                // Slots 0 and 1 are drawn before the pair of 3.5 x 5 prints.
                RenderObjects(g, page, rectDest1, i++, bNewObj);
                RenderObjects(g, page, rectDest2, i++, bNewObj);
                // The two photoSize3 slots (2 and 3) go in a row under slot 0 in landscape, and in
                // a column right of slot 0 by default. Each steps one slot plus one offset from
                // the margin.
                for (int j = 0; j < 2; j++)
                {
                    if (bLanscape)
                    {
                        rectDest3 = new Rectangle(new Point(j * photoSize3.Width + packageOffset * (j + 1), rectDest1.Height + 2* packageOffset), photoSize3);
                    }
                    else
                    {
                        rectDest3 = new Rectangle(new Point(rectDest1.Width + 2 * packageOffset, j * photoSize3.Height + packageOffset * (j + 1)), photoSize3);
                    }
                    RenderObjects(g, page, rectDest3, i++, bNewObj);
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; bmp is returned whether or not all four slots were
                // rendered.
                fileLogger.Log(Level.Debug, "PhotoFrameForm:PrintPackage1_5x7_3_35x5in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoFrameForm:PrintPackage1_5x7_3_35x5in - Error");
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }
            return bmp;
        }

        /// <summary>
        /// Lays out one 5 x 7 inch print, two 2.5 x 3.5 inch prints and four 3.5 x 2.5 inch prints,
        /// seven slots in all. Every size is turned a quarter when bLanscape is set.
        /// </summary>
        protected Bitmap PrintPackage1_5x7_6_25x35in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
        {
            Graphics g = null;
            Size photoSize1, photoSize2, photoSize3;
            Rectangle rectDest1, rectDest2, rectDest3;
            Bitmap bmp = null;
            try
            {
                int i = 0;

                // Default sizes: slot 0 is 5 x 7, the pair is 2.5 x 3.5 and the group of four is
                // 3.5 x 2.5, all given as width by height.
                int nWidth1 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiX);
                int nHeight1 = Utils.ConvertToPixels(7.0f, Unit.Inch, gDest.DpiY);

                int nWidth2 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
                int nHeight2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
                int nWidth3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                int nHeight3 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);

                // Landscape swaps all three, so the pair becomes 3.5 x 2.5 and the four become 2.5
                // x 3.5.
                if (bLanscape)
                {
                    nWidth1 = Utils.ConvertToPixels(7.0f, Unit.Inch, gDest.DpiX);
                    nHeight1 = Utils.ConvertToPixels(5.0f, Unit.Inch, gDest.DpiY);
                    nWidth2 =Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
                    nHeight2 =Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);

                    nWidth3 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
                    nHeight3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);

                }
                photoSize1 = new Size(nWidth1, nHeight1);
                rectDest1 = new Rectangle(new Point(packageOffset, packageOffset), photoSize1);
                photoSize2 = new Size(nWidth2, nHeight2);
                photoSize3 = new Size(nWidth3, nHeight3);
                if (page == null)
                {
                    bmp = new Bitmap(PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
                    g = Graphics.FromImage(bmp);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                }
                // Largest print is slot 0 at the margin.
                RenderObjects(g, page, rectDest1, i++, bNewObj);

                // Slots 1 and 2 sit in a row under slot 0 by default, or in a column to its right
                // in landscape.
                for (int j = 0; j < 2; j++)
                {
                    if (bLanscape)
                    {
                        rectDest2 = new Rectangle(new Point(2* packageOffset + rectDest1.Width,j* photoSize2.Height+packageOffset* (j + 1)), photoSize2);

                    }
                    else
                    {
                        rectDest2 = new Rectangle(new Point(j* photoSize2.Width+packageOffset* (j + 1), 2* packageOffset + rectDest1.Height), photoSize2);
                    }
                    RenderObjects(g, page, rectDest2, i++, bNewObj);
                }
                // Slots 3 to 6 go to the opposite side from the pair: a column right of slot 0 by
                // default, a row under it in landscape. For example, with a 750-pixel height and
                // offset 10, the default y of slot 6 is 3*750 + 4*10 = 2290.
                for (int j = 0; j < 4; j++)
                {
                    if (bLanscape)
                    {
                        rectDest3 = new Rectangle(new Point(j * photoSize3.Width + packageOffset * (j + 1), rectDest1.Height + 2 * packageOffset), photoSize3);
                    }
                    else
                    {
                        rectDest3 = new Rectangle(new Point(rectDest1.Width + 2 * packageOffset, j * photoSize3.Height + packageOffset * (j + 1)), photoSize3);
                    }
                    RenderObjects(g, page, rectDest3, i++,bNewObj);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoFrameForm:PrintPackage1_5x7_6_25x35in - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoFrameForm:PrintPackage1_5x7_6_25x35in - Error");
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }
            // Null when a page was supplied; otherwise the caller must dispose the bitmap.
            return bmp;
        }
    }
}
