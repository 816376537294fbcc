/*
 * Prints a photo calendar one page image at a time. Each PrintPage event loads the current page's
 * pre-rendered TIFF from the temp folder under the startup path, advances the page counter and
 * progress bar, and hands the bitmap to PrintPage to draw across the whole sheet. pageNumber
 * selects the file and is advanced here, so it and endPage must be set before printing starts.
 * When printing ends, the controls are re-enabled and the progress bar is hidden.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoPackage
{
    public partial class PhotoCalendarForm : Form
    {
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Bitmap bitmap = null;
            // Pages count from 1 but the temp files count from 0, so page 1 reads Printing0.tiff.
            int imageIndex = this.pageNumber - 1;

            string workDirectory = Path.Combine(Path.Combine(Application.StartupPath, "Data"), "temp");
            string filePath = Path.Combine(workDirectory, "Printing" + imageIndex + ".tiff");

            try
            {
                bitmap = new Bitmap(filePath, true);

                progressBar.Value = this.pageNumber;
                // The post-increment compares before advancing. With endPage 3, page 2 gives 2 <
                // 3, so more pages follow; page 3 gives 3 < 3, which is false, so the job stops
                // after it.
                if (this.pageNumber++ < this.endPage)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    e.HasMorePages = false;
                }

                this.PrintPage(e , bitmap);
            }
            catch (Exception ex)
            {
                LoggingError("PhotoCalendarForm:printDocument_PrintPage - " + ex.ToString());
            }
            finally
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();
                    bitmap = null;
                }

                // The file is deleted even when loading or drawing failed, so each page image is
                // read at most once.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }

        private void PrintPage(PrintPageEventArgs e , Bitmap bitmap)
        {
            try
            {
                IntPtr dc = e.Graphics.GetHdc();
                int hardMarginX = GetDeviceCaps(dc, PHYSICALOFFSETX);
                int hardMarginY = GetDeviceCaps(dc, PHYSICALOFFSETY);
                e.Graphics.ReleaseHdc(dc);

                // PageBounds is in hundredths of an inch: divided by 100 it gives inches, then
                // scaled by the device DPI.
                int width = Utils.ConvertToPixels((float)e.PageBounds.Width / 100, Unit.Inch, e.Graphics.DpiX);
                int height = Utils.ConvertToPixels((float)e.PageBounds.Height / 100, Unit.Inch, e.Graphics.DpiY);

                Rectangle rect = new Rectangle(new Point(0, 0), new Size(width, height));
                // Shifting by the negative physical offsets moves the drawing origin from the
                // corner of the printable area back to the paper edge.
                rect.Offset(0 - hardMarginX, 0 - hardMarginY);

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // Pixel units match the width and height just derived from the device DPI.
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                e.Graphics.DrawImage(bitmap, rect, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {
                LoggingError("PhotoCalendarForm:PrintPage - " + ex.ToString());
            }
            finally
            {
                if(bitmap != null)
                {
                  bitmap.Dispose();
                }
            }
        }


        private void printDocument_EndPrint(object sender, PrintEventArgs e)
		{
			ChangeControlStates(true);
			this.progressBar.Visible = false;
		}
		private int MarginLeft(float dpiX , float dpiY)
		{
			int basy = options.Margin.Left;
			
			// The margin value is divided by 100 and read as millimetres. For example, 1000 gives
			// 10 mm, which is about 118 pixels at 300 DPI.
			return Utils.ConvertToPixels((float)basy / 100, Unit.Millimeter, dpiX);
		}

		private int MarginRight(float dpiX , float dpiY)
		{
			int hoger = options.Margin.Right;
			
			return Utils.ConvertToPixels((float)hoger / 100, Unit.Millimeter, dpiX);
		}
		private int MarginTop(float dpiX , float dpiY)
		{
			int boven = options.Margin.Top;
			
			return Utils.ConvertToPixels((float)boven / 100, Unit.Millimeter, dpiY);
		}


		private int MarginBottom(float dpiX , float dpiY)
		{
			int onder = options.Margin.Bottom;
			
			return Utils.ConvertToPixels((float)onder / 100, Unit.Millimeter, dpiY);
		}

        private void LoggingError(string msg)
        {
            Utils.LogginError(msg);
        }
    }
}
