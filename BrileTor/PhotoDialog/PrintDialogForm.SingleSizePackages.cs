/*
 * Lays out several copies of one source bitmap on a single page in fixed photo-size arrangements.
 * Each package method turns inch sizes into pixels using the DPI of the Graphics it is given. It
 * then either draws straight onto that printer Graphics or onto a new white page-sized bitmap,
 * which it returns. Every method reads the shared fields packageOffset, used as both page margin
 * and gap between photos, and bLanscape, which swaps each photo's width and height and picks
 * whether the next photo goes right or below. Any exception is logged and swallowed, so the caller
 * gets null or a partly drawn bitmap rather than an error.
 */
namespace BrileTor.PhotoDialog
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using Microsoft.Win32;
    using BrileTor.SystemFramework;
    using System.Drawing.Imaging;

  /// <summary>
  /// Summary description for PrintAlbumForm.
  /// </summary>
  public partial class PrintDialogForm : System.Windows.Forms.Form
  {
    #region Print Packages
    /// <summary>
    /// Draws two copies of b. When bLanscape is false each copy is 7 in wide by 5 in high and the
    /// two are stacked vertically; when it is true each is 5 by 7 and they sit side by side. With
    /// bToPrinter true it draws onto gDest and returns null; otherwise it returns a page bitmap
    /// that the caller then owns.
    /// </summary>
    private Bitmap PrintPackage2_5x7in(Graphics gDest, Bitmap b, bool bToPrinter)
    {
      Matrix m = new Matrix();
      Graphics printGraphics = null;
      Bitmap download_b = null;
      // packageOffset is both the margin before the first photo and the gap between neighbouring
      // photos in every package method here.
      int iModValue = packageOffset;
      try
      {
        // Pixel sizes always come from gDest's DPI, even when drawing onto the bitmap. gDest must
        // therefore be non-null in both modes; if it is null the exception is caught and the
        // method returns null.
        int width = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiX);
        int height = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);
        if (bLanscape == true)
        {
          width = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
          height = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiY);
        }

        Size printPhotoSize = new Size(width, height);
        Rectangle destRectangle = new Rectangle(new System.Drawing.Point(iModValue, iModValue), printPhotoSize);

        // In printer mode gDest belongs to the caller and is not disposed here. In bitmap mode a
        // temporary Graphics is made over the new bitmap and disposed in the finally block.
        if (bToPrinter == true)
          printGraphics = gDest;
        else
        {
          // The bitmap is sized from this.PaperSize and cleared to white, so any area that no
          // photo covers is white rather than transparent.
          download_b = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
          printGraphics = Graphics.FromImage(download_b);
          printGraphics.SmoothingMode = SmoothingMode.AntiAlias;
          printGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          printGraphics.Clear(System.Drawing.Color.White);
        }
        this.DrawPhoto(printGraphics, b, destRectangle);

        // The second photo keeps the same size and moves past the first plus two offsets. For
        // example, if the 5 in height converts to 1500 px and the offset is 30, the first photo
        // spans y 30 to 1530 and the second starts at y 1560, leaving a 30 px gap.
        if (bLanscape == true)
          destRectangle = new Rectangle(new System.Drawing.Point((checked(destRectangle.Width + (int)(iModValue * 2))), iModValue), destRectangle.Size);
        else
          destRectangle = new Rectangle(new System.Drawing.Point(iModValue, (checked(destRectangle.Height + (int)(iModValue * 2)))), destRectangle.Size);

        this.DrawPhoto(printGraphics, b, destRectangle);
      }
      catch (System.Exception ex)
      {
        // Both log calls record the same failure, the first with the full exception text and the
        // second at the exception level. The exception is not rethrown.
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "PrintDialogForm:PrintPackage2_5x7in - " + ex.ToString());
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "PrintDialogForm:PrintPackage2_5x7in - Error");
      }
      finally
      {
        if (m != null)
          m.Dispose();
        // Only the Graphics this method created is disposed. The caller's printer Graphics stays
        // open for more drawing.
        if (bToPrinter == false && printGraphics != null)
          printGraphics.Dispose();
      }
      // This is null in printer mode. In bitmap mode it is the page, partly drawn if an exception
      // stopped drawing early.
      return download_b;
    }

    /// <summary>
    /// Draws two copies of b at 4 by 10 in, side by side when bLanscape is false. When it is true
    /// they are 10 by 4 and stacked. The orientation test is the reverse of the one in
    /// PrintPackage2_5x7in, because here the default photo is tall rather than wide.
    /// </summary>
    private Bitmap PrintPackage2_4x10in(Graphics gDest, Bitmap b, bool bToPrinter)
    {
      Matrix m = new Matrix();
      Graphics printGraphics = null;
      Bitmap download_b = null;
      int iModValue = packageOffset;

      try
      {
        int width = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
        int height = Utils.ConvertToPixels(10, Unit.Inch, gDest.DpiY);
        if (bLanscape == true)
        {
          width = Utils.ConvertToPixels(10, Unit.Inch, gDest.DpiX);
          height = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
        }

        Size printPhotoSize = new Size(width, height);
        Rectangle destRectangle = new Rectangle(new System.Drawing.Point(iModValue, iModValue), printPhotoSize);

        if (bToPrinter == true)
          printGraphics = gDest;
        else
        {
          download_b = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
          printGraphics = Graphics.FromImage(download_b);
          printGraphics.SmoothingMode = SmoothingMode.AntiAlias;
          printGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          printGraphics.Clear(System.Drawing.Color.White);
        }
        this.DrawPhoto(printGraphics, b, destRectangle);

        // The second copy moves right by the width plus two offsets when bLanscape is false, and
        // down by the height plus two offsets when it is true.
        if (bLanscape == false)
          destRectangle = new Rectangle(new System.Drawing.Point((checked(destRectangle.Width + (int)(iModValue * 2))), iModValue), destRectangle.Size);
        else
          destRectangle = new Rectangle(new System.Drawing.Point(iModValue, (checked(destRectangle.Height + (int)(2 * iModValue)))), destRectangle.Size);

        this.DrawPhoto(printGraphics, b, destRectangle);
      }
      catch (System.Exception ex)
      {
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "PrintDialogForm:PrintPackage2_4x10in - " + ex.ToString());
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "PrintDialogForm:PrintPackage2_4x10in - Error");
      }
      finally
      {
        if (m != null)
          m.Dispose();
        if (bToPrinter == false && printGraphics != null)
          printGraphics.Dispose();
      }
      return download_b;
    }

    /// <summary>
    /// Draws two 4 by 7 in copies side by side and one rotated 7 by 4 copy below them when
    /// bLanscape is false. When it is true, two 7 by 4 copies are stacked and a 4 by 7 copy sits to
    /// their right.
    /// </summary>
    private Bitmap PrintPackage3_4x7in(Graphics gDest, Bitmap b, bool bToPrinter)
    {
      Matrix m = new Matrix();
      Graphics printGraphics = null;
      Bitmap download_b = null;
      int iModValue = packageOffset;
      try
      {
        int width = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
        int height = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiY);
        // The _s size always has the main size's sides swapped, so the third copy is turned
        // relative to the other two.
        int width_s = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiX);
        int height_s = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
        if (bLanscape == true)
        {
          width = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiX);
          height = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
          width_s = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
          height_s = Utils.ConvertToPixels(7, Unit.Inch, gDest.DpiY);
        }

        Size printPhotoSize = new Size(width, height);
        Rectangle destRectangle = new Rectangle(new System.Drawing.Point(iModValue, iModValue), printPhotoSize);
        Size printPhotoSize_s = new Size(width_s, height_s);
        // The third rectangle starts at the margin. Only one coordinate is moved later, so it
        // stays aligned with the first photo on the other axis.
        Rectangle destRectangle_s = new Rectangle(new System.Drawing.Point(iModValue, iModValue), printPhotoSize_s);

        if (bToPrinter == true)
          printGraphics = gDest;
        else
        {
          download_b = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
          printGraphics = Graphics.FromImage(download_b);
          printGraphics.SmoothingMode = SmoothingMode.AntiAlias;
          printGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          printGraphics.Clear(System.Drawing.Color.White);
        }
        this.DrawPhoto(printGraphics, b, destRectangle);

        // The main size is unchanged when destRectangle is rebuilt, so it is still safe to read
        // its Height here. For example, with a height of 2100 px and an offset of 30, the small
        // photo moves from y 30 to 30 + 2100 + 30 = 2160, one gap below the pair.
        if (bLanscape == false)
        {
          destRectangle = new Rectangle(new System.Drawing.Point((checked(destRectangle.Width + (int)(2 * iModValue))), iModValue), destRectangle.Size);
          destRectangle_s.Y = checked(destRectangle_s.Y + (int)(destRectangle.Height + iModValue));
        }
        else
        {
          destRectangle = new Rectangle(new System.Drawing.Point(iModValue, (checked(destRectangle.Height + (int)(2 * iModValue)))), destRectangle.Size);
          destRectangle_s.X = checked(destRectangle_s.X + (int)(destRectangle.Width + iModValue));
        }

        this.DrawPhoto(printGraphics, b, destRectangle);
        this.DrawPhoto(printGraphics, b, destRectangle_s);
      }
      catch (System.Exception ex)
      {
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "PrintDialogForm:PrintPackage3_4x7in - " + ex.ToString());
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "PrintDialogForm:PrintPackage3_4x7in - Error");
      }
      finally
      {
        if (m != null)
          m.Dispose();
        if (bToPrinter == false && printGraphics != null)
          printGraphics.Dispose();
      }
      return download_b;
    }

    /// <summary>
    /// Uses the same three-photo layout as PrintPackage3_4x7in, with 6 in in place of 7 in: two 4
    /// by 6 copies and one 6 by 4 copy, or the swapped sizes when bLanscape is true.
    /// </summary>
    private Bitmap PrintPackage3_4x6in(Graphics gDest, Bitmap b, bool bToPrinter)
    {
      Matrix m = new Matrix();
      Graphics printGraphics = null;
      Bitmap download_b = null;
      int iModValue = packageOffset;
      try
      {
        int width = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
        int height = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiY);
        int width_s = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiX);
        int height_s = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
        if (bLanscape == true)
        {
          width = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiX);
          height = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
          width_s = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
          height_s = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiY);
        }

        Size printPhotoSize = new Size(width, height);
        Rectangle destRectangle = new Rectangle(new System.Drawing.Point(iModValue, iModValue), printPhotoSize);
        Size printPhotoSize_s = new Size(width_s, height_s);
        Rectangle destRectangle_s = new Rectangle(new System.Drawing.Point(iModValue, iModValue), printPhotoSize_s);

        if (bToPrinter == true)
          printGraphics = gDest;
        else
        {
          download_b = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
          printGraphics = Graphics.FromImage(download_b);
          printGraphics.SmoothingMode = SmoothingMode.AntiAlias;
          printGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          printGraphics.Clear(System.Drawing.Color.White);
        }
        this.DrawPhoto(printGraphics, b, destRectangle);

        // When bLanscape is false, the second main photo goes right and the small one goes below.
        // When it is true, the second main photo goes below and the small one goes to the right.
        if (bLanscape == false)
        {
          destRectangle = new Rectangle(new System.Drawing.Point((checked(destRectangle.Width + (int)(2 * iModValue))), iModValue), destRectangle.Size);
          destRectangle_s.Y = checked(destRectangle_s.Y + (int)(destRectangle.Height + iModValue));
        }
        else
        {
          destRectangle = new Rectangle(new System.Drawing.Point(iModValue, (checked(destRectangle.Height + (int)(2 * iModValue)))), destRectangle.Size);
          destRectangle_s.X = checked(destRectangle_s.X + (int)(destRectangle.Width + iModValue));
        }

        this.DrawPhoto(printGraphics, b, destRectangle);
        this.DrawPhoto(printGraphics, b, destRectangle_s);
      }
      catch (System.Exception ex)
      {
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "PrintDialogForm:PrintPackage3_4x6in - " + ex.ToString());
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "PrintDialogForm:PrintPackage3_4x6in - Error");
      }
      finally
      {
        if (m != null)
          m.Dispose();
        if (bToPrinter == false && printGraphics != null)
          printGraphics.Dispose();
      }
      return download_b;
    }

    /// <summary>
    /// Draws four 4 by 5 in copies, or 5 by 4 when bLanscape is true, in a two by two grid. The
    /// first loop fills one column (or row) and the second loop fills the next one.
    /// </summary>
    private Bitmap PrintPackage4_4x5in(Graphics gDest, Bitmap b, bool bToPrinter)
    {
      Matrix m = new Matrix();
      Graphics printGraphics = null;
      Bitmap download_b = null;
      int iModValue = packageOffset;

      try
      {
        int width = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
        int height = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);
        if (bLanscape == true)
        {
          width = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
          height = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
        }

        Size printPhotoSize = new Size(width, height);
        // Only the Size of this rectangle is used below; every drawn rectangle gets its own
        // position.
        Rectangle destRectangle = new Rectangle(new System.Drawing.Point(iModValue, iModValue), printPhotoSize);

        if (bToPrinter == true)
          printGraphics = gDest;
        else
        {
          download_b = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
          printGraphics = Graphics.FromImage(download_b);
          printGraphics.SmoothingMode = SmoothingMode.AntiAlias;
          printGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          printGraphics.Clear(System.Drawing.Color.White);
        }
        Rectangle destRectangleNew = new Rectangle();
        // Position along the stacking axis is i * size + (i + 1) * offset. With a size of 1500 and
        // an offset of 30 this gives 30 for i = 0 and 1560 for i = 1, so each photo is one offset
        // from the previous one.
        for (int i = 0; i < 2; i++)
        {
          if (bLanscape == false)
            destRectangleNew = new Rectangle(new System.Drawing.Point(iModValue, (checked((int)(i * destRectangle.Height) + (int)(i + 1) * iModValue))), destRectangle.Size);
          else
            destRectangleNew = new Rectangle(new System.Drawing.Point((checked((int)(i * destRectangle.Width) + (int)(i + 1) * iModValue)), iModValue), destRectangle.Size);
          this.DrawPhoto(printGraphics, b, destRectangleNew);
        }
        // The second column starts at width + 2 * offset when bLanscape is false. When it is true,
        // the second row starts at height + 2 * offset. Positions along the other axis repeat
        // those of the first loop.
        for (int i = 0; i < 2; i++)
        {
          if (bLanscape == false)
            destRectangleNew = new Rectangle(checked(new System.Drawing.Point((int)(destRectangle.Width) + (int)(2 * iModValue), (int)((i * destRectangle.Height) + (i + 1) * iModValue))), destRectangle.Size);
          else
            destRectangleNew = new Rectangle(checked(new System.Drawing.Point((int)((i * destRectangle.Width) + ((i + 1) * iModValue)), (int)((iModValue * 2) + destRectangle.Height))), destRectangle.Size);
          this.DrawPhoto(printGraphics, b, destRectangleNew);
        }
      }
      catch (System.Exception ex)
      {
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "PrintDialogForm:PrintPackage4_4x5in - " + ex.ToString());
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "PrintDialogForm:PrintPackage4_4x5in - Error");
      }
      finally
      {
        if (m != null)
          m.Dispose();
        if (bToPrinter == false && printGraphics != null)
          printGraphics.Dispose();
      }
      return download_b;
    }

    /// <summary>
    /// Draws three 5 by 3.5 in copies in a column and two 3.5 by 5 in copies in a second column
    /// when bLanscape is false. When it is true, the sizes swap and the groups become two rows:
    /// three across on top and two below.
    /// </summary>
    private Bitmap PrintPackage5_35x5in(Graphics gDest, Bitmap b, bool bToPrinter)
    {
      Matrix m = new Matrix();
      Graphics printGraphics = null;
      Bitmap download_b = null;
      int iModValue = packageOffset;

      try
      {
        int width = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
        int height = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
        int width_s = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
        int height_s = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);
        if (bLanscape == true)
        {
          width = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
          height = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);
          width_s = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
          height_s = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
        }
        Size printPhotoSize = new Size(width, height);
        // Both rectangles start at 0,0 because only their sizes are read; the loops compute every
        // position themselves.
        Rectangle destRectangle = new Rectangle(new System.Drawing.Point(0, 0), printPhotoSize);
        Size printPhotoSize_s = new Size(width_s, height_s);
        Rectangle destRectangle_s = new Rectangle(new System.Drawing.Point(0, 0), printPhotoSize_s);

        if (bToPrinter == true)
          printGraphics = gDest;
        else
        {
          download_b = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
          printGraphics = Graphics.FromImage(download_b);
          printGraphics.SmoothingMode = SmoothingMode.AntiAlias;
          printGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          printGraphics.Clear(System.Drawing.Color.White);
        }
        Rectangle destRectangleNew = new Rectangle();
        for (int i = 0; i < 3; i++)
        {
          if (bLanscape == false)
            destRectangleNew = new Rectangle(new System.Drawing.Point(iModValue, (checked((int)(i * destRectangle.Height) + (int)(i + 1) * iModValue))), destRectangle.Size);
          else
            destRectangleNew = new Rectangle(new System.Drawing.Point((checked((int)(i * destRectangle.Width) + (int)(i + 1) * iModValue)), iModValue), destRectangle.Size);
          this.DrawPhoto(printGraphics, b, destRectangleNew);
        }
        // The second group is offset from the first using the main photo's width or height, but it
        // is stepped and sized with the _s rectangle. Each of its positions therefore depends on
        // the rotated size, not the main one.
        for (int i = 0; i < 2; i++)
        {
          if (bLanscape == false)
            destRectangleNew = new Rectangle(checked(new System.Drawing.Point((int)(destRectangle.Width) + (int)(2 * iModValue), (int)((i * destRectangle_s.Height) + (i + 1) * iModValue))), destRectangle_s.Size);
          else
            destRectangleNew = new Rectangle(checked(new System.Drawing.Point((int)((i * destRectangle_s.Width) + ((i + 1) * iModValue)), (int)((iModValue * 2) + destRectangle.Height))), destRectangle_s.Size);
          this.DrawPhoto(printGraphics, b, destRectangleNew);
        }
      }
      catch (System.Exception ex)
      {
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "PrintDialogForm:PrintPackage5_35x5in - " + ex.ToString());
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "PrintDialogForm:PrintPackage5_35x5in - Error");
      }
      finally
      {
        if (m != null)
          m.Dispose();
        if (bToPrinter == false && printGraphics != null)
          printGraphics.Dispose();
      }
      return download_b;
    }

    /// <summary>
    /// Draws eight copies of 3.5 by 2.5 in, or 2.5 by 3.5 in when bLanscape is true, as two columns
    /// of four or two rows of four.
    /// </summary>
    private Bitmap PrintPackage8_25x35in(Graphics gDest, Bitmap b, bool bToPrinter)
    {
      Matrix m = new Matrix();
      Graphics printGraphics = null;
      Bitmap download_b = null;
      int iModValue = packageOffset;

      try
      {
        int width = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
        int height = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);
        if (bLanscape == true)
        {
          width = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
          height = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
        }

        Size printPhotoSize = new Size(width, height);
        Rectangle destRectangle = new Rectangle(new System.Drawing.Point(0, 0), printPhotoSize);

        if (bToPrinter == true)
          printGraphics = gDest;
        else
        {
          download_b = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
          printGraphics = Graphics.FromImage(download_b);
          printGraphics.SmoothingMode = SmoothingMode.AntiAlias;
          printGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          printGraphics.Clear(System.Drawing.Color.White);
        }
        Rectangle destRectangleNew = new Rectangle();
        // First group of four: a column at x = offset, or a row at y = offset in landscape. Each
        // step adds one photo size plus one offset.
        for (int i = 0; i < 4; i++)
        {
          if (bLanscape == false)
            destRectangleNew = new Rectangle(new System.Drawing.Point(iModValue, (checked((int)(i * destRectangle.Height) + (int)(i + 1) * iModValue))), destRectangle.Size);
          else
            destRectangleNew = new Rectangle(new System.Drawing.Point((checked((int)(i * destRectangle.Width) + (int)(i + 1) * iModValue)), iModValue), destRectangle.Size);
          this.DrawPhoto(printGraphics, b, destRectangleNew);
        }
        // Second group of four: placed one photo width (or height) plus two offsets from the page
        // edge, with the same steps as the first group.
        for (int i = 0; i < 4; i++)
        {
          if (bLanscape == false)
            destRectangleNew = new Rectangle(checked(new System.Drawing.Point((int)(destRectangle.Width) + (int)(2 * iModValue), (int)((i * destRectangle.Height) + (i + 1) * iModValue))), destRectangle.Size);
          else
            destRectangleNew = new Rectangle(checked(new System.Drawing.Point((int)((i * destRectangle.Width) + ((i + 1) * iModValue)), (int)((iModValue * 2) + destRectangle.Height))), destRectangle.Size);
          this.DrawPhoto(printGraphics, b, destRectangleNew);
        }
      }
      catch (System.Exception ex)
      {
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "PrintDialogForm:PrintPackage8_25x35in - " + ex.ToString());
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "PrintDialogForm:PrintPackage8_25x35in - Error");
      }
      finally
      {
        if (m != null)
          m.Dispose();
        if (bToPrinter == false && printGraphics != null)
          printGraphics.Dispose();
      }
      return download_b;
    }

    /// <summary>
    /// Draws twenty 2 by 2 in squares in a grid. Since the squares do not change shape, bLanscape
    /// only swaps the grid from 4 columns by 5 rows to 5 columns by 4 rows.
    /// </summary>
    private Bitmap PrintPackage20_2x2in(Graphics gDest, Bitmap b, bool bToPrinter)
    {
      Matrix m = new Matrix();
      Graphics printGraphics = null;
      Bitmap download_b = null;
      int iModValue = packageOffset;

      try
      {
        // i walks blockSizeX columns along x and j walks blockSizeYLandscape rows along y, so the
        // product is 20 in both orientations.
        int blockSizeX = 4;
        int blockSizeYLandscape = 5;

        int width = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);
        int height = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);
        Size printPhotoSize = new Size(width, height);
        Rectangle destRectangle = new Rectangle(new System.Drawing.Point(0, 0), printPhotoSize);
        if (bLanscape == true)
        {
          blockSizeX = 5;
          blockSizeYLandscape = 4;
        }
        if (bToPrinter == true)
          printGraphics = gDest;
        else
        {
          download_b = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
          printGraphics = Graphics.FromImage(download_b);
          printGraphics.SmoothingMode = SmoothingMode.AntiAlias;
          printGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          printGraphics.Clear(System.Drawing.Color.White);
        }
        Rectangle destRectangleNew;
        for (int i = 0; i < blockSizeX; i++)
        {
          for (int j = 0; j < blockSizeYLandscape; j++)
          {
            // x = i * width + (i + 1) * offset and y = j * height + (j + 1) * offset. With a 600
            // px square and a 20 px offset, the cell at i = 2, j = 1 starts at 1240, 640. Overflow
            // in this checked arithmetic throws and is caught below.
            destRectangleNew = new Rectangle(checked(new System.Drawing.Point((int)((i * destRectangle.Width) + ((i + 1) * iModValue)), (int)((j * destRectangle.Height) + ((j + 1) * iModValue)))), destRectangle.Size);
            this.DrawPhoto(printGraphics, b, destRectangleNew);
          }
        }
      }
      catch (System.Exception ex)
      {
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "PrintDialogForm:PrintPackage20_2x2in - " + ex.ToString());
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "PrintDialogForm:PrintPackage20_2x2in - Error");
      }
      finally
      {
        if (m != null)
          m.Dispose();
        if (bToPrinter == false && printGraphics != null)
          printGraphics.Dispose();
      }
      return download_b;
    }

    /// <summary>
    /// Draws one 8 by 8 in copy at the margin and four 2 by 2 in copies beside it. They form a
    /// column to its right when bLanscape is true and a row below it when false. All sizes are
    /// square, so the flag changes only placement, not size.
    /// </summary>
    private Bitmap PrintPackage1_8x8_4_2x2in(Graphics gDest, Bitmap b, bool bToPrinter)
    {
      Matrix m = new Matrix();
      Graphics printGraphics = null;
      Bitmap download_b = null;
      int iModValue = packageOffset;

      try
      {
        int width = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);
        int height = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);
        Size printPhotoSize = new Size(width, height);
        Rectangle destRectangle = new Rectangle(new System.Drawing.Point(iModValue, iModValue), printPhotoSize);
        int width8 = Utils.ConvertToPixels(8, Unit.Inch, gDest.DpiX);
        int height8 = Utils.ConvertToPixels(8, Unit.Inch, gDest.DpiY);
        Size printPhotoSize_8 = new Size(width8, height8);
        Rectangle destRectangle_8 = new Rectangle(new System.Drawing.Point(iModValue, iModValue), printPhotoSize_8);

        if (bToPrinter == true)
          printGraphics = gDest;
        else
        {
          download_b = new Bitmap(this.PaperSize.Width, this.PaperSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
          printGraphics = Graphics.FromImage(download_b);
          printGraphics.SmoothingMode = SmoothingMode.AntiAlias;
          printGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          printGraphics.Clear(System.Drawing.Color.White);
        }

        // The large square is drawn first, and its size fixes where the strip of small squares
        // begins.
        this.DrawPhoto(printGraphics, b, destRectangle_8);

        Rectangle destRectangleNew;
        for (int i = 0; i < 4; i++)
        {
          // The strip starts one large square plus two offsets from the margin. Each small square
          // steps by its own size plus one offset, so with a 600 px square and a 20 px offset the
          // four start at 20, 640, 1260 and 1880.
          if (bLanscape == true)
            destRectangleNew = new Rectangle(checked(new System.Drawing.Point((int)((destRectangle_8.Width) + ((2) * iModValue)), (int)((i * (destRectangle.Height + iModValue)) + iModValue))), destRectangle.Size);
          else
            destRectangleNew = new Rectangle(checked(new System.Drawing.Point((int)((i * (destRectangle.Width + iModValue)) + iModValue), (int)((destRectangle_8.Height) + ((2) * iModValue)))), destRectangle.Size);
          this.DrawPhoto(printGraphics, b, destRectangleNew);
        }
      }
      catch (System.Exception ex)
      {
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "PrintDialogForm:PrintPackage1_8x8_4_2x2in - " + ex.ToString());
        this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "PrintDialogForm:PrintPackage1_8x8_4_2x2in - Error");
      }
      finally
      {
        if (m != null)
          m.Dispose();
        if (bToPrinter == false && printGraphics != null)
          printGraphics.Dispose();
      }
      return download_b;
    }
    #endregion
  }
}
