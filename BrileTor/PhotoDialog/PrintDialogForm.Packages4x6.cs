/*
 * Lays out fixed multi-photo print packages, each repeating one source bitmap at several sizes
 * given in inches. Every method follows the same path. It converts each tile size to pixels using
 * the destination Graphics' DPI, and swaps width and height of every size when the shared
 * bLanscape flag is set. It then picks a drawing surface and places each tile with DrawPhoto, at
 * positions built from the tile sizes and the shared packageOffset gap. When bToPrinter is true,
 * tiles go straight onto the caller's Graphics and null is returned; otherwise they go onto a new
 * white PaperSize bitmap that the caller receives and owns. Exceptions raised during layout or
 * drawing are logged through fileLogger and not rethrown.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Text;
using System.Drawing.Printing;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoDialog
{
	public partial class PrintDialogForm : System.Windows.Forms.Form
	{
        #region PrintPackage1_4x6_5_25x35_2_16x2in
        /// <summary>
        /// Draws an eight-tile package of one image: one Grid1 tile, two Grid2, three Grid3 and two
        /// Grid4. Returns the rendered bitmap, or null when drawing straight to the printer.
        /// </summary>
        private Bitmap PrintPackage1_4x6_5_25x35_2_16x2in(Graphics gDest,Bitmap b,bool bToPrinter)
		{
			System.Drawing.Drawing2D.Matrix myMatrix = new System.Drawing.Drawing2D.Matrix();
			Graphics graphics = null;
			Bitmap bitmapGraphics = null;

			// The DPI lookups and every DrawPhoto call sit inside the try, so a failure at any
			// step only logs, and the method still returns whatever bitmapGraphics holds at that
			// point.
			try
			{
				//横型
				int widthGrid1 = Utils.ConvertToPixels(6,Unit.Inch, gDest.DpiX);
				int heightGrid1 = Utils.ConvertToPixels(4,Unit.Inch, gDest.DpiY);
				int widthGrid2 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);
				int heightGrid2 = Utils.ConvertToPixels(1.6f, Unit.Inch, gDest.DpiY);
				int widthGrid3 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
				int heightGrid3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
				int widthGrid4 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
				int heightGrid4 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);

				// Pixel sizes use gDest's DPI in both modes, so gDest must be non-null even when
				// rendering into a bitmap. With bLanscape set, every tile swaps width and height,
				// and the loops below also switch which side of Grid1 each group goes on.
				if (bLanscape==true)
				{
					//縦型
					widthGrid1 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
					heightGrid1 = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiY);
					widthGrid2 = Utils.ConvertToPixels(1.6f, Unit.Inch, gDest.DpiX);
					heightGrid2 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);
					widthGrid3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
					heightGrid3 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);
					widthGrid4 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
					heightGrid4 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
				}

				// In printer mode the caller's Graphics is drawn on directly and bitmapGraphics
				// stays null, so the return value is null.
				if(bToPrinter==true)
				{
					graphics = gDest;
				}
				else
				{
					// Off-screen mode builds a PaperSize-sized ARGB bitmap with smoothing and
					// bicubic scaling, and clears it to white so the gaps between tiles come out
					// white instead of transparent.
					bitmapGraphics=new Bitmap(PaperSize.Width,PaperSize.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					graphics=Graphics.FromImage(bitmapGraphics);
					graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					graphics.Clear(Color.White);
				}
			
				Rectangle rect;
			
				// Grid1 sits at the top-left, inset by one packageOffset on both axes; every other
				// tile position is measured from it.
				rect = new Rectangle(new Point(packageOffset,packageOffset), new Size(widthGrid1, heightGrid1));
				DrawPhoto(graphics,b,rect);
			
				// Two Grid2 tiles. By default they form a column right of Grid1 at x = widthGrid1
				// + 2·offset, with one offset above each; with bLanscape they form a row under
				// Grid1. Example: default j=1, offset 10, heightGrid2 480 gives y = 480 + 20 =
				// 500.
				for (int j=0; j<2;j++)
				{
					if (bLanscape==true)
					{
						rect = new Rectangle(new Point((j+1)*packageOffset+j*widthGrid2,2*packageOffset+heightGrid1), new Size(widthGrid2, heightGrid2));
					}
					else
					{
						rect = new Rectangle(new Point(2*packageOffset+widthGrid1, (j+1)*packageOffset+j*heightGrid2), new Size(widthGrid2, heightGrid2));
					}
					DrawPhoto(graphics,b,rect);
				}

				// Three Grid3 tiles. By default they form a row beneath Grid1 at y = heightGrid1 +
				// 2·offset; with bLanscape, a column right of Grid1. The (j+1)·offset term puts
				// one gap before each tile. Example: j=2, widthGrid3 750, offset 10 gives x = 1500
				// + 30 = 1530.
				for (int j=0; j<3;j++)
				{
					if (bLanscape==true)
					{
						rect = new Rectangle(new Point(widthGrid1+2*packageOffset, j*heightGrid3+(j+1)*packageOffset), new Size(widthGrid3, heightGrid3));
					}
					else
					{
						rect = new Rectangle(new Point(j*widthGrid3+(j+1)*packageOffset, heightGrid1+2*packageOffset), new Size(widthGrid3, heightGrid3));
					}
					DrawPhoto(graphics,b,rect);
				}

				// Two Grid4 tiles come after the Grid3 group. By default they go in a row below
				// it, with y adding heightGrid3 and a third offset; with bLanscape, in a column to
				// its right, with x adding widthGrid3 and a third offset.
				for (int j=0; j<2;j++)
					{
					if (bLanscape==true)
					{
						rect = new Rectangle(new Point(widthGrid1+widthGrid3+3*packageOffset, j*heightGrid4+(j+1)*packageOffset), new Size(widthGrid4, heightGrid4));
					}
					else
					{
						rect = new Rectangle(new Point(j*widthGrid4+(j+1)*packageOffset, heightGrid1+heightGrid3+3*packageOffset), new Size(widthGrid4, heightGrid4));
					}
					DrawPhoto(graphics,b,rect);
				}
							
			}
			catch(Exception ex)
			{
				// The full exception goes to Debug and a short marker to the Exception level. In
				// bitmap mode the caller may then get a partly drawn image.
				fileLogger.Log(Level.Debug,"PrintDialogForm:PrintPackage1_4x6_5_25x35_2_16x2in - " + ex.ToString());
				fileLogger.Log(Level.Exception,"PrintDialogForm:PrintPackage1_4x6_5_25x35_2_16x2in - Error");
			}
			finally
			{
				if (myMatrix!=null) myMatrix.Dispose();
				// Only the Graphics created from the bitmap is disposed; in printer mode gDest
				// belongs to the caller and stays open.
				if (bToPrinter==false) if (graphics!=null) graphics.Dispose();
			}

			// The caller owns a non-null result and must dispose it.
			return bitmapGraphics;
		}
		#endregion
        #region PrintPackage1_4x6_2_35x5_4_16x2in
        /// <summary>
        /// Draws a seven-tile package: one Grid1, a 2×2 block of Grid2 and two Grid3. Surface
        /// choice, disposal and the return value match the other package methods.
        /// </summary>
        Bitmap PrintPackage1_4x6_2_35x5_4_16x2in(Graphics gDest,Bitmap b,bool bToPrinter)
		{
			System.Drawing.Drawing2D.Matrix myMatrix = new System.Drawing.Drawing2D.Matrix();
			Graphics graphics = null;
			Bitmap bitmapGraphics = null;
			try
			{
				//横型
				int widthGrid1 = Utils.ConvertToPixels(4,Unit.Inch, gDest.DpiX);
				int heightGrid1 = Utils.ConvertToPixels(6,Unit.Inch, gDest.DpiY);
				int widthGrid2 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);
				int heightGrid2 = Utils.ConvertToPixels(1.6f, Unit.Inch, gDest.DpiY);
				int widthGrid3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
				int heightGrid3 = Utils.ConvertToPixels(5f, Unit.Inch, gDest.DpiY);

				// All three sizes swap width and height here, which also flips where the Grid2
				// block and the Grid3 pair go.
				if (bLanscape==true)
				{
					//縦型
					widthGrid1 = Utils.ConvertToPixels(6, Unit.Inch, gDest.DpiX);
					heightGrid1 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
					widthGrid2 = Utils.ConvertToPixels(1.6f, Unit.Inch, gDest.DpiX);
					heightGrid2 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);
					widthGrid3 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
					heightGrid3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
				}

				if(bToPrinter==true)
				{
					graphics = gDest;
				}
				else
				{
					bitmapGraphics=new Bitmap(PaperSize.Width,PaperSize.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					graphics=Graphics.FromImage(bitmapGraphics);
					graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					graphics.Clear(Color.White);
				}
			
				Rectangle rect;
			
				rect = new Rectangle(new Point(packageOffset,packageOffset), new Size(widthGrid1, heightGrid1));
				DrawPhoto(graphics,b,rect);
			
				// The 2×2 Grid2 block, with i picking the row and j the column. By default it sits
				// below Grid1, starting at y = heightGrid1 + 2·offset; with bLanscape it sits
				// right of Grid1, starting at x = widthGrid1 + 2·offset. Example: default i=1,
				// j=1, w2 600, h2 480, h1 1800, offset 10 gives x = 600 + 20 = 620 and y = 480 +
				// 1800 + 30 = 2310.
				for (int i=0; i<2;i++)
				{
					for (int j=0; j<2;j++)
					{
						if (bLanscape==true)
						{
							rect = new Rectangle(new Point(j*widthGrid2+widthGrid1+(j+2)*packageOffset,i*heightGrid2+(i+1)*packageOffset), new Size(widthGrid2, heightGrid2));
						}
						else
						{
							rect = new Rectangle(new Point(j*widthGrid2+(j+1)*packageOffset,i*heightGrid2+heightGrid1+(i+2)*packageOffset), new Size(widthGrid2, heightGrid2));
						}
						DrawPhoto(graphics,b,rect);
					}
				}
			
				// Two Grid3 tiles, placed one offset further out than the Grid2 group's start. By
				// default they form a column at x = widthGrid1 + 3·offset; with bLanscape, a row
				// at y = heightGrid1 + 3·offset.
				for (int j=0; j<2;j++)
				{

					if (bLanscape==true)
					{
						rect = new Rectangle(new Point(j*widthGrid3+(j+1)*packageOffset, heightGrid1+3*packageOffset), new Size(widthGrid3, heightGrid3));
					}
					else
					{
						rect = new Rectangle(new Point(widthGrid1+3*packageOffset, j*heightGrid3+(j+1)*packageOffset), new Size(widthGrid3, heightGrid3));
					}
					DrawPhoto(graphics,b,rect);
				}
							
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PrintDialogForm:PrintPackage1_4x6_2_35x5_4_16x2in - " + ex.ToString());
				fileLogger.Log(Level.Exception,"PrintDialogForm:PrintPackage1_4x6_2_35x5_4_16x2in - Error");
			}
			finally
			{
				if (myMatrix!=null) myMatrix.Dispose();
				if (bToPrinter==false) if (graphics!=null) graphics.Dispose();
			}

			return bitmapGraphics;
		}
		#endregion
        #region PrintPackage2_4x5_5_25x35in
		/// <summary>
		/// Draws a seven-tile package with two equal Grid1 tiles instead of one lead tile, followed
		/// by three Grid2 and two Grid3.
		/// </summary>
		private Bitmap PrintPackage2_4x5_5_25x35in(Graphics gDest,Bitmap b,bool bToPrinter)
		{
			System.Drawing.Drawing2D.Matrix myMatrix = new System.Drawing.Drawing2D.Matrix();
			Graphics graphics = null;
			Bitmap bitmapGraphics = null;
			try
			{
				//横型
				int widthGrid1 = Utils.ConvertToPixels(4,Unit.Inch, gDest.DpiX);
				int heightGrid1 = Utils.ConvertToPixels(5,Unit.Inch, gDest.DpiY);
				int widthGrid2 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
				int heightGrid2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
				int widthGrid3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
				int heightGrid3 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);

				if (bLanscape==true)
				{
					//縦型
					widthGrid1 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
					heightGrid1 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
					widthGrid2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
					heightGrid2 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);
					widthGrid3 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
					heightGrid3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
				}

				if(bToPrinter==true)
				{
					graphics = gDest;
				}
				else
				{
					bitmapGraphics=new Bitmap(PaperSize.Width,PaperSize.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					graphics=Graphics.FromImage(bitmapGraphics);
					graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					graphics.Clear(Color.White);
				}
			
				Rectangle rect;
			
				// The Grid1 pair sits side by side along the top by default, and stacks down the
				// left edge with bLanscape. Each step adds one tile size and one offset.
				for (int i=0; i<2;i++)
				{
					if (bLanscape==true)
					{
						rect = new Rectangle(new Point(packageOffset,(i+1)*packageOffset+i*heightGrid1), new Size(widthGrid1, heightGrid1));
					}
					else
					{
						rect = new Rectangle(new Point((i+1)*packageOffset+i*widthGrid1, packageOffset), new Size(widthGrid1, heightGrid1));
					}
					DrawPhoto(graphics,b,rect);
				}

				// Three Grid2 tiles. By default they form a row under the Grid1 pair at y =
				// heightGrid1 + 2·offset; with bLanscape, a column at x = widthGrid1 + 2·offset.
				for (int j=0; j<3;j++)
				{
					if (bLanscape==true)
					{
						rect = new Rectangle(new Point(widthGrid1+2*packageOffset, j*heightGrid2+(j+1)*packageOffset), new Size(widthGrid2, heightGrid2));
					}
					else
					{
						rect = new Rectangle(new Point(j*widthGrid2+(j+1)*packageOffset, heightGrid1+2*packageOffset), new Size(widthGrid2, heightGrid2));
					}
					DrawPhoto(graphics,b,rect);
				}

				// Two Grid3 tiles follow past the Grid2 group, adding its size and a third offset.
				// Example: default h1 1500, h2 1050, offset 10 gives y = 1500 + 1050 + 30 = 2580.
				for (int j=0; j<2;j++)
				{
					if (bLanscape==true)
					{
						rect = new Rectangle(new Point(widthGrid1+widthGrid2+3*packageOffset, j*heightGrid3+(j+1)*packageOffset), new Size(widthGrid3, heightGrid3));
					}
					else
					{
						rect = new Rectangle(new Point(j*widthGrid3+(j+1)*packageOffset, heightGrid1+heightGrid2+3*packageOffset), new Size(widthGrid3, heightGrid3));
					}
					DrawPhoto(graphics,b,rect);
				}
							
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PrintDialogForm:PrintPackage2_4x5_5_25x35in - " + ex.ToString());
				fileLogger.Log(Level.Exception,"PrintDialogForm:PrintPackage2_4x5_5_25x35in - Error");
			}
			finally
			{
				if (myMatrix!=null) myMatrix.Dispose();
				if (bToPrinter==false) if (graphics!=null) graphics.Dispose();
			}

			// Null in printer mode; otherwise a bitmap the caller must dispose.
			return bitmapGraphics;
		}
		#endregion
        #region PrintPackage1_4x5_8_25x35in
        /// <summary>
        /// Draws a nine-tile package: one Grid1, a 2×2 Grid2 block and four Grid3 in a line.
        /// </summary>
        private Bitmap PrintPackage1_4x5_8_25x35in(Graphics gDest,Bitmap b,bool bToPrinter)
		{
			System.Drawing.Drawing2D.Matrix myMatrix = new System.Drawing.Drawing2D.Matrix();
			Graphics graphics = null;
			Bitmap bitmapGraphics = null;
			try
			{
				//横型
				int widthGrid1 = Utils.ConvertToPixels(5,Unit.Inch, gDest.DpiX);
				int heightGrid1 = Utils.ConvertToPixels(4,Unit.Inch, gDest.DpiY);
				int widthGrid2 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
				int heightGrid2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
				int widthGrid3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
				int heightGrid3 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);

				if (bLanscape==true)
				{
					//縦型
					widthGrid1 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);
					heightGrid1 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);
					widthGrid2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
					heightGrid2 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);
					widthGrid3 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
					heightGrid3 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
				}

				if(bToPrinter==true)
				{
					graphics = gDest;
				}
				else
				{
					bitmapGraphics=new Bitmap(PaperSize.Width,PaperSize.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					graphics=Graphics.FromImage(bitmapGraphics);
					graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					graphics.Clear(Color.White);
				}
			
				Rectangle rect;
			
				rect = new Rectangle(new Point(packageOffset,packageOffset), new Size(widthGrid1, heightGrid1));
				DrawPhoto(graphics,b,rect);
			
				// Same 2×2 placement rule as the seven-tile single-Grid1 package: below Grid1 by
				// default, right of it with bLanscape.
				for (int i=0; i<2;i++)
				{
					for (int j=0; j<2;j++)
					{
						if (bLanscape==true)
						{
							rect = new Rectangle(new Point(j*widthGrid2+widthGrid1+(j+2)*packageOffset,i*heightGrid2+(i+1)*packageOffset), new Size(widthGrid2, heightGrid2));
						}
						else
						{
							rect = new Rectangle(new Point(j*widthGrid2+(j+1)*packageOffset,i*heightGrid2+heightGrid1+(i+2)*packageOffset), new Size(widthGrid2, heightGrid2));
						}
						DrawPhoto(graphics,b,rect);
					}
				}
			
				// Four Grid3 tiles. By default they form a column at x = widthGrid1 + 3·offset;
				// with bLanscape, a row at y = heightGrid1 + 3·offset. Example: bLanscape j=3,
				// widthGrid3 750, offset 10 gives x = 2250 + 40 = 2290.
				for (int j=0; j<4;j++)
				{
					if (bLanscape==true)
					{
						rect = new Rectangle(new Point(j*widthGrid3+(j+1)*packageOffset, heightGrid1+3*packageOffset), new Size(widthGrid3, heightGrid3));
					}
					else
					{
						rect = new Rectangle(new Point(widthGrid1+3*packageOffset, j*heightGrid3+(j+1)*packageOffset), new Size(widthGrid3, heightGrid3));
					}
					DrawPhoto(graphics,b,rect);
				}
							
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PrintDialogForm:PrintPackage1_4x5_8_25x35in - " + ex.ToString());
				fileLogger.Log(Level.Exception,"PrintDialogForm:PrintPackage1_4x5_8_25x35in - Error");
			}
			finally
			{
				if (myMatrix!=null) myMatrix.Dispose();
				if (bToPrinter==false) if (graphics!=null) graphics.Dispose();
			}

			// Null in printer mode; otherwise a bitmap the caller must dispose.
			return bitmapGraphics;
		}
		#endregion
        #region PrintPackage2_4x5_4_2x3_4_16_2in
        /// <summary>
        /// Draws a ten-tile package: two Grid1, a 2×2 Grid2 block and a 2×2 Grid3 block.
        /// </summary>
        private Bitmap PrintPackage2_4x5_4_2x3_4_16_2in(Graphics gDest,Bitmap b,bool bToPrinter)
		{
			System.Drawing.Drawing2D.Matrix myMatrix = new System.Drawing.Drawing2D.Matrix();
			Graphics graphics = null;
			Bitmap bitmapGraphics = null;
			try
			{
				//横型
				int widthGrid1 = Utils.ConvertToPixels(4,Unit.Inch, gDest.DpiX);
				int heightGrid1 = Utils.ConvertToPixels(5,Unit.Inch, gDest.DpiY);
				int widthGrid2 = Utils.ConvertToPixels(2f, Unit.Inch, gDest.DpiX);
				int heightGrid2 = Utils.ConvertToPixels(3f, Unit.Inch, gDest.DpiY);
				int widthGrid3 = Utils.ConvertToPixels(2f, Unit.Inch, gDest.DpiX);
				int heightGrid3 = Utils.ConvertToPixels(1.6f, Unit.Inch, gDest.DpiY);

				if (bLanscape==true)
				{
					//縦型
					widthGrid1 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
					heightGrid1 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);
					widthGrid2 =  Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiX);
					heightGrid2 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);
					widthGrid3 =  Utils.ConvertToPixels(1.6f, Unit.Inch, gDest.DpiX);
					heightGrid3 =  Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);
				}

				if(bToPrinter==true)
				{
					graphics = gDest;
				}
				else
				{
					bitmapGraphics=new Bitmap(PaperSize.Width,PaperSize.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					graphics=Graphics.FromImage(bitmapGraphics);
					graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					graphics.Clear(Color.White);
				}
			
				Rectangle rect;
			
				// Here bLanscape puts the Grid1 pair side by side at the top, and the default
				// stacks it down the left edge. This is the reverse of the two-Grid1 loop in the
				// seven-tile package.
				for (int i=0; i<2;i++)
				{
					if (bLanscape==true)
					{
						rect = new Rectangle(new Point((i+1)*packageOffset+i*widthGrid1,packageOffset), new Size(widthGrid1, heightGrid1));
					}
					else
					{
						rect = new Rectangle(new Point(packageOffset,(i+1)*packageOffset+i*heightGrid1), new Size(widthGrid1, heightGrid1));
					}
					DrawPhoto(graphics,b,rect);
				}
			
				// The Grid2 block. By default it sits right of the Grid1 stack at x = widthGrid1 +
				// (j+3)·offset, starting at y = 2·offset. With bLanscape it sits below at y =
				// heightGrid1 + (i+3)·offset, starting at x = 2·offset. Example: default i=0, j=1,
				// w1 1200, w2 600, offset 10 gives x = 1200 + 600 + 40 = 1840 and y = 20.
				for (int i=0; i<2;i++)
				{
					for(int j=0;j<2;j++)
					{
						if (bLanscape==true)
						{
							rect = new Rectangle(new Point(j*widthGrid2+(j+2)*packageOffset,i*heightGrid2+heightGrid1+(i+3)*packageOffset), new Size(widthGrid2, heightGrid2));
						}
						else
						{
							rect = new Rectangle(new Point(widthGrid1+j*widthGrid2+(j+3)*packageOffset, i*heightGrid2+(i+2)*packageOffset), new Size(widthGrid2, heightGrid2));
						}
						DrawPhoto(graphics,b,rect);
					}
				}
			
				// The Grid3 block continues past Grid2. By default it starts at the same x as
				// Grid2 but below two Grid2 heights, at y = 2·heightGrid2 + (i+4)·offset. With
				// bLanscape it starts at the same y but to the right of two Grid2 widths, at x =
				// 2·widthGrid2 + (j+4)·offset.
				for (int i=0; i<2;i++)
				{
					for(int j=0;j<2;j++)
					{
						if (bLanscape==true)
						{
							rect = new Rectangle(new Point(j*widthGrid3+2*widthGrid2+(j+4)*packageOffset,i*heightGrid3+heightGrid1+(i+3)*packageOffset), new Size(widthGrid3, heightGrid3));
						}
						else
						{
							rect = new Rectangle(new Point(j*widthGrid3+widthGrid1+(j+3)*packageOffset, i*heightGrid3+2*heightGrid2+(i+4)*packageOffset), new Size(widthGrid3, heightGrid3));
						}
						DrawPhoto(graphics,b,rect);
					}
				}
							
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PrintDialogForm:PrintPackage2_4x5_4_2x3_4_16_2in - " + ex.ToString());
				fileLogger.Log(Level.Exception,"PrintDialogForm:PrintPackage2_4x5_4_2x3_4_16_2in - Error");
			}
			finally
			{
				if (myMatrix!=null) myMatrix.Dispose();
				if (bToPrinter==false) if (graphics!=null) graphics.Dispose();
			}

			// Null in printer mode; otherwise a bitmap the caller must dispose.
			return bitmapGraphics;
		}
		#endregion
        #region PrintPackage2_35x5_6_25x35in
        /// <summary>
        /// Draws an eight-tile package: two Grid1 and a block of six Grid2.
        /// </summary>
        private Bitmap PrintPackage2_35x5_6_25x35in(Graphics gDest,Bitmap b,bool bToPrinter)
		{
			System.Drawing.Drawing2D.Matrix myMatrix = new System.Drawing.Drawing2D.Matrix();
			Graphics graphics = null;
			Bitmap bitmapGraphics = null;
			try
			{
				//横型
				int widthGrid1 = Utils.ConvertToPixels(3.5f,Unit.Inch, gDest.DpiX);
				int heightGrid1 = Utils.ConvertToPixels(5,Unit.Inch, gDest.DpiY);
				int widthGrid2 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);
				int heightGrid2 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);

				if (bLanscape==true)
				{
					//縦型
					widthGrid1 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);
					heightGrid1 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);
					widthGrid2 =  Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);
					heightGrid2 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);
				}

				if(bToPrinter==true)
				{
					graphics = gDest;
				}
				else
				{
					bitmapGraphics=new Bitmap(PaperSize.Width,PaperSize.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					graphics=Graphics.FromImage(bitmapGraphics);
					graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					graphics.Clear(Color.White);
				}
			
				Rectangle rect;
			
				// The Grid1 pair goes side by side at the top with bLanscape, and is stacked down
				// the left edge by default.
				for (int i=0; i<2;i++)
				{
					if (bLanscape==true)
					{
						rect = new Rectangle(new Point((i+1)*packageOffset+i*widthGrid1,packageOffset), new Size(widthGrid1, heightGrid1));
					}
					else
					{
						rect = new Rectangle(new Point(packageOffset,(i+1)*packageOffset+i*heightGrid1), new Size(widthGrid1, heightGrid1));
					}
					DrawPhoto(graphics,b,rect);
				}
			
				// Six Grid2 tiles: i counts three along one axis and j two along the other. By
				// default they form two columns right of the Grid1 stack, at x = widthGrid1 +
				// j·widthGrid2 + (j+2)·offset, with three rows. With bLanscape they form three
				// columns and two rows under the Grid1 pair. Example: default i=2, j=1, w1 1050,
				// w2 750, h2 1050, offset 10 gives x = 1830 and y = 2130.
				for (int i=0; i<3;i++)
				{
					for(int j=0;j<2;j++)
					{
						if (bLanscape==true)
						{
							rect = new Rectangle(new Point(i*widthGrid2+(i+1)*packageOffset,j*heightGrid2+heightGrid1+(j+2)*packageOffset), new Size(widthGrid2, heightGrid2));
						}
						else
						{
							rect = new Rectangle(new Point(widthGrid1+j*widthGrid2+(j+2)*packageOffset, i*heightGrid2+(i+1)*packageOffset), new Size(widthGrid2, heightGrid2));
						}
						DrawPhoto(graphics,b,rect);
					}
				}
							
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PrintDialogForm:PrintPackage2_35x5_6_25x35in - " + ex.ToString());
				fileLogger.Log(Level.Exception,"PrintDialogForm:PrintPackage2_35x5_6_25x35in - Error");
			}
			finally
			{
				if (myMatrix!=null) myMatrix.Dispose();
				if (bToPrinter==false) if (graphics!=null) graphics.Dispose();
			}

			// Null in printer mode; otherwise a bitmap the caller must dispose.
			return bitmapGraphics;
		}
		#endregion
    }
}
