/*
 * Lays out photo-package sheets. Each formatter converts fixed print sizes in inches to pixels
 * with the DPI of gDest, swaps width and height when bLanscape is set, and walks a fixed set of
 * cells, passing each rectangle to RenderObjects with bNewObj and a running object number. When
 * page is null, a white bitmap of PaperSize is created and drawn through its own Graphics, which
 * finally disposes, and the bitmap is returned; with a page, no bitmap is made and null is
 * returned. Ordinary layouts keep packageOffset pixels between cells and from the top-left edges,
 * while borderless ones tile cells edge to edge from (0,0) with options.PackageCropToFit forced on
 * and restored afterwards. Exceptions are logged, and the method then returns whatever bitmap it
 * had, possibly partly drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoPackage
{

	public partial class PhotoPackageForm : Form
	{
		#region Photo Package Formatters

		/**********************************************
			# 1 Package: 9 prints as below
			Package option #1
			4 prints 2-1/2 X 3-1/2 inch				
			--------------------
			| 					|
			|	| 5x4 |			|
			|	|_____|			|
			|					|
			|	|2.5x3.5|		|
			|	|_______|  ____	|
			|	|2.5x3.5|	| 5	|
			|	|_______|_|__x2|
			|	|5x4 |	|_|	|
			|	|___ |  |	|
			|		   |  |	|
			--------------------
		**********************************************/
		protected Bitmap PrintPackage1_4x5_8_25x35in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			// Nine cells: one 5x4 in. print at the top left, a 2x2 grid of 2.5x3.5 in. prints
			// under it and a column of four 3.5x2.5 in. prints to the right. Landscape turns every
			// size, moves the grid to the right of the 4x5 print and runs the four-print strip
			// along the bottom. Numbers are 0 for the large print, 1 to 4 for the grid row by row
			// and 5 to 8 for the strip.
			Graphics g = null;
			Bitmap ret = null;
			try
			{
				// Post-incremented at each RenderObjects call, so every cell gets a distinct
				// number from 0 upward in placement order.
				int iNoObjects = 0;
				// 4x5 inch
				int iWidth45 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);	
				int iHeight45 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);	
				// 2.5" X 3.5"
				int iWidth35 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);	
				int iHeight35 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);	
				// 3.5X2.5"
				int iWidth352 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);	
				int iHeight352 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);	

				// Landscape changes only the sizes here; the positions below choose their own
				// formula per orientation, so a size edit has to be matched in both branches.
				if (bLanscape)
				{
					// 4x5" inch
					iWidth45 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);	
					iHeight45 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);	
					// 3.5"X2.5"
					iWidth35 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);	
					iHeight35 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);	
					// 2.5x3.5"
					iWidth352 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);	
					iHeight352 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);	
				}

				// With a page, g stays null and RenderObjects gets the page instead of a new
				// bitmap, so ret stays null.
				if (page == null)
				{
					// Sized by PaperSize directly; gDest is consulted only for its DPI.
					ret = new Bitmap(PaperSize.Width, PaperSize.Height);
					g = Graphics.FromImage(ret);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					// White fill so the gaps between cells and any uncovered area come out blank.
					g.Clear(Color.White);
				}

				// 4x5
				var rectSize = new Rectangle(new Point(packageOffset, packageOffset), new Size(iWidth45, iHeight45));
				RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
				for( int i=0; i < 2; i++)
				{
					for (int j=0; j< 2; j++)
					{
						if (bLanscape)
						{
							// The grid starts two gaps after the 4x5 print. With iWidth45=400,
							// iWidth35=350 and packageOffset=10, column 0 sits at x=420 and ends
							// at 770, and column 1 sits at 350+400+30 = 780, one gap later.
							rectSize = new Rectangle(new Point(j*iWidth35+iWidth45+(j+2)*packageOffset, i*iHeight35 + (i+1)*packageOffset), new Size(iWidth35, iHeight35));	
						}
						else
						{
							// The portrait grid sits under the 5x4 print. Row 0 is at y =
							// iHeight45 + 2*packageOffset, one gap below that print, which starts
							// at packageOffset.
							rectSize = new Rectangle(new Point(j*iWidth35 + (j+1)*packageOffset, i*iHeight35 + iHeight45+(i+2)*packageOffset), new Size(iWidth35, iHeight35));	
						}
						RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
					}
				}
				for (int i=0; i < 4; i++)
				{
					if (bLanscape)
					{
						// The strip starts at y = iHeight45 + 3*packageOffset, below the 4x5 print
						// and below the two 2.5 in. grid rows, which together are also 5 in. tall.
						rectSize = new Rectangle(new Point(i*iWidth352 + (i+1)*packageOffset, iHeight45+3*packageOffset), new Size(iWidth352, iHeight352));	
					}
					else
					{
						// The column starts at x = iWidth45 + 3*packageOffset. The grid under the
						// 5x4 print is two 2.5 in. cells wide, the same 5 in., so the column
						// clears both.
						rectSize = new Rectangle(new Point(iWidth45+3*packageOffset, i*iHeight352 + (i+1)*packageOffset), new Size(iWidth352, iHeight352));	
					}
					RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PhotoFrameForm:PrintPackage1_4x5_8_25x35in - "+ex.ToString());
				fileLogger.Log(Level.Exception,"PhotoFrameForm:PrintPackage1_4x5_8_25x35in - Error");
			}
			finally
			{
				// g is set only in the page == null branch, so only the Graphics made here is
				// disposed; gDest stays with the caller.
				if (g != null)
				{
					g.Dispose();
				}
			}
			// Returned after finally has released g, so the caller receives a bitmap with no open
			// drawing surface and owns its disposal.
			return ret;
		}

		/**********************************************
		// Package option #2
		// 10 prints: 2 - 4x5in; 4 - 2x3in; 4 - 1.6x2in

		Package option #2 - 10 prints
		--------------------
		|	--------	   |
		|	| 4x5  |       |
		|   |	   |		|
		|   | 9x7  |       |
		|	|	   |       |
		|f1 ---------      |
		|						
		|F2 ----	  ------
		|	| 2x3|     |24x35|
		|   |    |     |     |      
		|   |9x7 |     |     |     
		|	-----       -------
		|  ----  ----  ----- -----
		|f3| f4 || f5 || f6| |f7 |
		| -----  ----  -----------
		--------------------
		**********************************************/
		protected Bitmap PrintPackage2_4x5_4_2x3_4_16_2in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			// Ten cells: two 4x5 in. prints stacked down the left edge, a 2x2 grid of 2x3 in.
			// prints to their right and a 2x2 grid of 2x1.6 in. prints under that grid. Landscape
			// turns every size, puts the large prints side by side along the top and both small
			// grids below, with the 1.6x2 grid right of the 3x2 grid. Numbers are 0-1 for the
			// large prints, then 2-5 and 6-9.
			Graphics g = null;
			Bitmap ret = null;
			try
			{
				int iNoObjects = 0;
				// 4x5 inch
				int iWidth45 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiX);	
				int iHeight45 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);	
				// 2x3 inch
				int iWidth452 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);	
				int iHeight452 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiY);	
				// 2x1.6 inch
				int iWidth23 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);	
				int iHeight23 = Utils.ConvertToPixels(1.6f, Unit.Inch, gDest.DpiY);	

				if (bLanscape)
				{
					// 5x4 inch
					iWidth45 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);	
					iHeight45 = Utils.ConvertToPixels(4, Unit.Inch, gDest.DpiY);	
					// 3x2 inch
					iWidth452 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiX);	
					iHeight452 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);	
					// 1.6x2 inch
					iWidth23 = Utils.ConvertToPixels(1.6f, Unit.Inch, gDest.DpiX);	
					iHeight23 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);	
				}

				if (page == null)
				{
					ret = new Bitmap(PaperSize.Width, PaperSize.Height);
					g = Graphics.FromImage(ret);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.Clear(Color.White);
				}

				// 4x5
				Rectangle rectSize;
				for (int i=0; i < 2; i++)
				{
					if (bLanscape)
					{
						rectSize = new Rectangle(new Point((i+1)*packageOffset + i*iWidth45, packageOffset), new Size(iWidth45, iHeight45));
					}
					else
					{
						rectSize = new Rectangle(new Point(packageOffset, (i+1)*packageOffset + i*iHeight45), new Size(iWidth45, iHeight45));
					}
					RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
				}
				for (int i=0; i < 2; i++)
				{
					for (int j=0; j < 2; j++)
					{
						if (bLanscape)
						{
							// Landscape rows start at iHeight45 + 3*packageOffset, two gaps under
							// the large prints, which end at iHeight45 + packageOffset.
							rectSize = new Rectangle(new Point(j*iWidth452 + (j+2)*packageOffset, i*iHeight452+iHeight45+(i+3)*packageOffset), new Size(iWidth452, iHeight452));
						}
						else
						{
							// Portrait columns start two gaps right of the large prints. With
							// iWidth45=400, iWidth452=200 and packageOffset=10, column 1 is at x =
							// 400+200+40 = 640.
							rectSize = new Rectangle(new Point(iWidth45+j*iWidth452+(j+3)*packageOffset, i*iHeight452+(i+2)*packageOffset), new Size(iWidth452, iHeight452));
						}
						RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
					}
				}
				for (int i=0; i < 2; i++)
				{
					for (int j=0; j < 2; j++)
					{
						if (bLanscape)
						{						
							// The 3x2 grid ends at 2*iWidth452 + 3*packageOffset, so this grid,
							// starting at 2*iWidth452 + 4*packageOffset, leaves one gap and shares
							// its row positions.
							rectSize = new Rectangle(new Point(j*iWidth23 + (j+4)*packageOffset+2*iWidth452, i*iHeight23+iHeight45+(i+3)*packageOffset), new Size(iWidth23, iHeight23));
						}
						else
						{
							// Same x formula as the 2x3 grid, and both are 2 in. wide in portrait,
							// so the columns line up. Rows start one gap below the 2x3 grid's
							// bottom at 2*iHeight452 + 3*packageOffset.
							rectSize = new Rectangle(new Point(j*iWidth23+iWidth45+(j+3)*packageOffset, i*iHeight23+2*iHeight452+(i+4)*packageOffset), new Size(iWidth23, iHeight23));
						}
						RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PhotoFrameForm:PrintPackage2_4x5_4_2x3_4_16_2in - "+ex.ToString());
				fileLogger.Log(Level.Exception,"PhotoFrameForm:PrintPackage2_4x5_4_2x3_4_16_2in - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}
			return ret;
		}

		/**********************************************
		Option#3 - 8 prints - 2 x 3.5x5; 6 x 24x35
		Package option #3
		--------------------
		|	----- -----	   |
		|	|3.5|2|3.5|     |
		|	|x5 | |x5 |     |
		|	---- ------------ 2      
		|    | 2.5 x 3.5   | |  
		|    | 2.5 x 3.5   | |       
		|	 -------------------
		|	| 2.5 x 3.5   	 |    
		|	| 2.5 x 3.5   	 |
		|	------------------	    
		--------------------
		**********************************************/
		protected Bitmap PrintPackage2_35x5_6_25x35in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			// Eight cells: two 3.5x5 in. prints stacked down the left edge and six 2.5x3.5 in.
			// prints in three rows of two to their right. Landscape turns the sizes, places the
			// large prints side by side on top and the six below in two rows of three.
			Graphics g = null;
			Bitmap ret = null;
			try
			{
				int iNoObjects = 0;
				// 3.5x5 inch
				int iWidth35 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);	
				int iHeight35 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);	
				// 2.5x3.5 inch
				int iWidth25 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiX);	
				int iHeight25 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);	

				if (bLanscape)
				{
					// 5x3.5 inch
					iWidth35 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);	
					iHeight35 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiY);	
					// 3.5x2.5 inch
					iWidth25 = Utils.ConvertToPixels(3.5f, Unit.Inch, gDest.DpiX);	
					iHeight25 = Utils.ConvertToPixels(2.5f, Unit.Inch, gDest.DpiY);	
				}

				if (page == null)
				{
					ret = new Bitmap(PaperSize.Width, PaperSize.Height);
					g = Graphics.FromImage(ret);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.Clear(Color.White);
				}

				// 3.5x5
				Rectangle rectSize;
				for (int i=0; i < 2; i++)
				{
					if (bLanscape)
					{
						rectSize = new Rectangle(new Point((i+1)*packageOffset + i*iWidth35, packageOffset), new Size(iWidth35, iHeight35));
					}
					else
					{
						rectSize = new Rectangle(new Point(packageOffset, (i+1)*packageOffset + i*iHeight35), new Size(iWidth35, iHeight35));
					}
					RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
				}
				// Outer i is the row in portrait but the column in landscape. Numbers 2 to 7
				// therefore run across rows in portrait and down columns in landscape.
				for( int i=0; i < 3; i++)
				{
					for (int j=0; j< 2; j++)
					{
						if (bLanscape)
						{
							// Landscape rows start at iHeight35 + 2*packageOffset, one gap under
							// the large prints.
							rectSize = new Rectangle(new Point(i*iWidth25 + (i+1)*packageOffset, j*iHeight25+iHeight35+(j+2)*packageOffset), new Size(iWidth25, iHeight25));	
						}
						else
						{
							// One gap right of the large prints. With iWidth35=350, iWidth25=250
							// and packageOffset=10, column 1 is at x = 250+350+30 = 630.
							rectSize = new Rectangle(new Point(j*iWidth25+iWidth35+(j+2)*packageOffset, i*iHeight25+(i+1)*packageOffset), new Size(iWidth25, iHeight25));	
						}
						RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PhotoFrameForm:PrintPackage2_35x5_6_25x35in - "+ex.ToString());
				fileLogger.Log(Level.Exception,"PhotoFrameForm:PrintPackage2_35x5_6_25x35in - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}
			return ret;
		}


		/**********************************************
		Option#4 - 6 prints - 3 x 3x5; 3 x 2x3in
		--------------------
		|	-------------  |
		|	| 3 x 5     |	 |
		|	-------------  |
		|	-------------  |    
		|	| 3 x 5     |	 |    
		|	-------------  |       
		|	-------------  |     
		|	| 3 x 5     |  |
		|	------------   |  
		|------ ------ -----    
		|| 2   | 2   | 2   |
		|| x3  |  x3  | x3 |   
		|------ ------ ------   
		--------------------
		Special note: In this case, all the prints on 4x6 paper that are specified
		for 3x5 inch paper are cropped to fit.  But the shape of image is changed.

		**********************************************/
		protected Bitmap PrintPackage3_3x5_3_2x3in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			// Six cells: three 5x3 in. prints stacked down the left edge and three 2x3 in. prints
			// stacked beside them. Landscape turns the sizes, putting three 3x5 prints side by
			// side on top and the three 3x2 prints in a row below. Numbers 0-2 are the large
			// prints and 3-5 the small ones.
			Graphics g = null;
			Bitmap ret = null;
			try
			{
				int iNoObjects = 0;
				// 5x3 inch
				int iWidth53 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);	
				int iHeight53 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiY);	
				// 2x3 inch
				int iWidth32 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);	
				int iHeight32 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiY);	

				if (bLanscape)
				{
					// 3x5 inch
					iWidth53 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiX);	
					iHeight53 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);	
					// 3x2 inch
					iWidth32 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiX);	
					iHeight32 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);	
				}

				if (page == null)
				{
					ret = new Bitmap(PaperSize.Width, PaperSize.Height);
					g = Graphics.FromImage(ret);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.Clear(Color.White);
				}

				// 5x3
				Rectangle rectSize;
				for( int i=0; i < 3; i++)
				{
					if (bLanscape)
					{
						rectSize = new Rectangle(new Point(i*iWidth53 + (i+1)*packageOffset, packageOffset), new Size(iWidth53, iHeight53));	
					}
					else
					{
						rectSize = new Rectangle(new Point(packageOffset, i*iHeight53 + (i+1)*packageOffset), new Size(iWidth53, iHeight53));	
					}
					RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
				}
				// 2x3
				for (int i=0; i < 3; i++)
				{
					if (bLanscape)
					{
						// The landscape row is at iHeight53 + 3*packageOffset, two gaps under the
						// large prints, which end at iHeight53 + packageOffset.
						rectSize = new Rectangle(new Point(i*iWidth32 + (i+1)*packageOffset, iHeight53+3*packageOffset), new Size(iWidth32, iHeight32));	
					}
					else
					{
						// The portrait column is at iWidth53 + 2*packageOffset, one gap right of
						// the large prints.
						rectSize = new Rectangle(new Point(iWidth53+2*packageOffset, i*iHeight32 + (i+1)*packageOffset), new Size(iWidth32, iHeight32));	
					}
					RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PhotoFrameForm:PrintPackage3_3x5_3_2x3in - "+ex.ToString());
				fileLogger.Log(Level.Exception,"PhotoFrameForm:PrintPackage3_3x5_3_2x3in - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}
			return ret;
		}



		/**********************************************
		Option#5 - 9 prints - 4 x 3x5; 4 x 2x3; 1 x 2x2 

		Package option #5
		--------------------
		| ------  ------ | 
		| | 3x5| | 3x5 |	 |
		| |    | |     | |
		| |    | |     |f5
		| ------ -------||
		|		  5x3_______
		|f1 		|   |   |
		|f2 		|   |   |
		|f3 	    |f4 |f6 |
		|			|___|___|
		|	     ---- ----- ----
	    |		 |f6| | f7| |f8|
	    --------------------
		**********************************************/
		protected Bitmap PrintPackage4_3x5_4_2x3_1_2x2in(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			// Nine cells: three 5x3 in. prints stacked on the left, one 3x5 in. print to their
			// right and two 3x2 in. prints under it. A bottom row holds two 3x2 prints and one 2x2
			// print. Landscape turns all but the square, so the three large prints sit side by
			// side on top, the 5x3 and two 2x3 prints share the row below, and the last three
			// stack down the right. Numbers run 0-2, 3, 4-5 and 6-8.
			Graphics g = null;
			Bitmap ret = null;
			try
			{
				int iNoObjects = 0;
				// 5x3 inch
				int iWidth64 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);	
				int iHeight64 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiY);	
				// 3x5 inch
				int iWidth32 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiX);	
				int iHeight32 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);	
				// 3x2 inch
				int iWidth212 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiX);	
				int iHeight212 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);	
				// 2x2 inch
				int iWidth22 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);	
				int iHeight22 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiY);	

				// iWidth22 and iHeight22 are not swapped because that cell is square.
				if (bLanscape)
				{
					// 3x5 inch
					iWidth64 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiX);	
					iHeight64 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiY);	
					// 5x3 inch
					iWidth32 = Utils.ConvertToPixels(5, Unit.Inch, gDest.DpiX);	
					iHeight32 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiY);	
					// 2x3 inch
					iWidth212 = Utils.ConvertToPixels(2, Unit.Inch, gDest.DpiX);	
					iHeight212 = Utils.ConvertToPixels(3, Unit.Inch, gDest.DpiY);	
				}

				if (page == null)
				{
					ret = new Bitmap(PaperSize.Width, PaperSize.Height);
					g = Graphics.FromImage(ret);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.Clear(Color.White);
				}

				Rectangle rectSize;
				for (int i=0; i < 3; i++)
				{
					// 5x3 
					if (bLanscape)
					{
						rectSize = new Rectangle(new Point(i*iWidth64 + (i+1)*packageOffset, packageOffset), new Size(iWidth64, iHeight64));
					}
					else
					{
						rectSize = new Rectangle(new Point(packageOffset, i*iHeight64 + (i+1)*packageOffset), new Size(iWidth64, iHeight64));
					}
					RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
				}
				// 3x5
				if (bLanscape)
				{
					// Landscape puts the 5x3 print at the left edge, one gap under the top row.
					// Portrait puts the 3x5 print at the top, one gap right of the stack.
					rectSize = new Rectangle(new Point(packageOffset, 2*packageOffset+iHeight64), new Size(iWidth32, iHeight32));
				}
				else
				{
					rectSize = new Rectangle(new Point(2*packageOffset+iWidth64, packageOffset), new Size(iWidth32, iHeight32));
				}
				RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
				// 3x2
				for (int i=0; i < 2; i++)
				{
					if (bLanscape)
					{
						// One gap right of the 5x3 print, which ends at packageOffset + iWidth32,
						// and on the same row, since both use y = iHeight64 + 2*packageOffset.
						rectSize = new Rectangle(new Point(i*iWidth212+iWidth32+(i+2)*packageOffset, iHeight64+2*packageOffset), new Size(iWidth212, iHeight212));
					}
					else
					{
						// Starts one gap below the 3x5 print, which ends at packageOffset +
						// iHeight32.
						rectSize = new Rectangle(new Point(iWidth64+2*packageOffset, i*iHeight212+iHeight32+(i+2)*packageOffset), new Size(iWidth212, iHeight212));
					}
					RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
				}
				for (int i=0; i < 3; i++)
				{
					if (bLanscape)
					{	
						// One gap right of the three side-by-side 3x5 prints, which end at
						// 3*iWidth64 + 3*packageOffset.
						rectSize = new Rectangle(new Point(3*iWidth64+4*packageOffset, i*iHeight212 + (i+1)*packageOffset), new Size(iWidth212, iHeight212));
					}
					else
					{
						// Steps by iWidth32, 3 in. in portrait and the width of the 3x2 cells, and
						// starts one gap under the three stacked 5x3 prints.
						rectSize = new Rectangle(new Point(i*iWidth32+(i+1)*packageOffset, 3*iHeight64+4*packageOffset), new Size(iWidth212, iHeight212));
					}
					// The third cell keeps the position just computed for a 3x2 slot and only
					// takes the 2x2 size.
					if (i==2)
					{
						if (bLanscape)
						{	
							rectSize = new Rectangle(new Point(3*iWidth64+4*packageOffset, i*iHeight212 + (i+1)*packageOffset), new Size(iWidth22, iHeight22));
						}
						else
						{
							rectSize = new Rectangle(new Point(i*iWidth32+(i+1)*packageOffset, 3*iHeight64+4*packageOffset), new Size(iWidth22, iHeight22));
						}
					}
					RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PhotoFrameForm:PrintPackage4_3x5_4_2x3_1_2x2in - "+ex.ToString());
				fileLogger.Log(Level.Exception,"PhotoFrameForm:PrintPackage4_3x5_4_2x3_1_2x2in - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}
			return ret;
		}



		/**********************************************
		Borderless 8.5x11 1 package as below

		Package option  - 8.5x11 -  1 print
		--------------------
		|					|
		|					|
		|					|						
		|			(8.5x11)|      
		|					|	
		|f1 				|						
		|					|
		|					|
		|f2 				|
		|					|
		|					|
		--------------------
		**********************************************/
		protected Bitmap PrintPackage_Borderless_1(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			// One cell covering an 8.5x11 in. sheet, or 11x8.5 in. in landscape, placed at (0,0)
			// with no packageOffset margin and drawn with cropping forced on.
			Graphics g = null;
			Bitmap ret = null;
			// Saved before try so finally can restore the caller's setting even when rendering
			// throws; without the restore, later packages would keep cropping.
			bool bTmpCrop = options.PackageCropToFit;
			try
			{
				int iNoObjects = 0;
				// 8.5x11 inch
				int iWidth85 = Utils.ConvertToPixels(8.5f, Unit.Inch, gDest.DpiX);	
				int iHeight85 = Utils.ConvertToPixels(11, Unit.Inch, gDest.DpiY);	

				if (bLanscape)
				{
					// 11x8.5 inch
					iWidth85 = Utils.ConvertToPixels(11, Unit.Inch, gDest.DpiX);	
					iHeight85 = Utils.ConvertToPixels(8.5f, Unit.Inch, gDest.DpiY);	
				}

				if (page == null)
				{
					ret = new Bitmap(PaperSize.Width, PaperSize.Height);
					g = Graphics.FromImage(ret);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.Clear(Color.White);
				}

				// 8.5x11
				Rectangle rectSize = new Rectangle(new Point(0,0), new Size(iWidth85, iHeight85));
				options.PackageCropToFit = true;
				RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PhotoFrameForm:PrintPackage_Borderless_1 - "+ex.ToString());
				fileLogger.Log(Level.Exception,"PhotoFrameForm:PrintPackage_Borderless_1 - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
				options.PackageCropToFit = bTmpCrop;
			}
			return ret;
		}

		/**********************************************
		Borderless, two 8.5x5.5in. halves of the sheet (side by side when landscape)
		**********************************************/
		protected Bitmap PrintPackage_Borderless_2(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			// Portrait gives one column of two 8.5x5.5 in. cells at (0,0) and (0, iHeight).
			// Landscape swaps both counts and sizes into two 5.5x8.5 in. cells side by side.
			return PrintPackage_Borderless(gDest, page, PaperSize, bNewObj, 1, 2, 8.5f, 5.5f);
		}

		/**********************************************
		Borderless, four 4.25x5.5in. quarters of the sheet
		**********************************************/
		protected Bitmap PrintPackage_Borderless_4(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj)
		{
			// A 2x2 grid of 4.25x5.5 in. cells filling 8.5x11 in. in portrait; landscape keeps two
			// by two with 5.5x4.25 in. cells.
			return PrintPackage_Borderless(gDest, page, PaperSize, bNewObj, 2, 2, 4.25f, 5.5f);
		}

		/// <summary>
		/// Fills the sheet with columns x rows cells of w x h inches (turned for landscape), each
		/// cropped to fit, as Borderless_1 does for the whole sheet.
		/// </summary>
		protected Bitmap PrintPackage_Borderless(Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj, int columns, int rows, float w, float h)
		{
			// Cells touch with no gap or margin, and numbers run row by row. If columns or rows is
			// zero or less, no cell is rendered and the result is a blank white bitmap, or null
			// when a page is given.
			Graphics g = null;
			Bitmap ret = null;
			bool bTmpCrop = options.PackageCropToFit;
			try
			{
				int iNoObjects = 0;
				// Swapping counts as well as sizes turns the whole grid: columns=1, rows=2, w=8.5,
				// h=5.5 becomes columns=2, rows=1, w=5.5, h=8.5, two cells side by side.
				if (bLanscape)
				{
					int t = columns; columns = rows; rows = t;
					float f = w; w = h; h = f;
				}
				// Converted after the swap, so the turned width is measured with DpiX and the
				// turned height with DpiY.
				int iWidth = Utils.ConvertToPixels(w, Unit.Inch, gDest.DpiX);
				int iHeight = Utils.ConvertToPixels(h, Unit.Inch, gDest.DpiY);

				if (page == null)
				{
					ret = new Bitmap(PaperSize.Width, PaperSize.Height);
					g = Graphics.FromImage(ret);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.Clear(Color.White);
				}

				// Forced on only for this loop; finally puts back bTmpCrop as
				// PrintPackage_Borderless_1 does.
				options.PackageCropToFit = true;
				for (int row = 0; row < rows; row++)
				{
					for (int col = 0; col < columns; col++)
					{
						// Cell (row, col) starts at (col*iWidth, row*iHeight). With iWidth=425 and
						// iHeight=550, row 1, column 1 starts at (425, 550) and gets number 3.
						Rectangle rectSize = new Rectangle(new Point(col * iWidth, row * iHeight), new Size(iWidth, iHeight));
						RenderObjects(g, page, rectSize, iNoObjects++, bNewObj);
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PhotoFrameForm:PrintPackage_Borderless - "+ex.ToString());
				fileLogger.Log(Level.Exception,"PhotoFrameForm:PrintPackage_Borderless - Error");
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
				options.PackageCropToFit = bTmpCrop;
			}
			return ret;
		}
		#endregion
	}
}
