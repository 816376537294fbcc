namespace BrileTor.PhotoPackage
{
	using System;
	using System.Resources;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;

	using BrileTor.SystemFramework;
	using BrileTor.SystemFramework.Logging;
	using BrileTor.GraphicObjects;
	
	public partial class PhotoPackageForm : Form
	{
		#region Member Functions
		/// <summary>
		/// 2x5x5in, 5x2x2in Package layout
		/// XxX.. means Portrait. if oreintation is set to Lanscape then 
		/// these objects are rotated
		///   x2 5x5in 
		///   x5 2x2in
		/// </summary>
		/// <date>2004-04-01</date>
		/// <param name="gDest">Dest image device</param>
		/// <param name="page">Page</param>
		/// <param name="PaperSize">Paper Size</param>
		/// <param name="bNewObj">True if any object is to be recreated</param>
		/// <return>Return a bitmap page if page is null</return>
		protected Bitmap PrintPackage2_5x5_5_2x2in( Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj )
		{
			// Stays null when a page is supplied, so RenderObjects gets a null Graphics and draws
			// through the page instead.
			Graphics gResult = null;
			// The caller owns this bitmap. It stays null, and null is returned, whenever a page is
			// supplied.
			Bitmap bmp = null;

			try
			{					
				int i = 0;

				// gDest is used only for its resolution. Widths convert with DpiX and heights with
				// DpiY, so non-square DPI still gives true inches. For example, 5 inches at 300
				// DPI is 1500 pixels.
				int tmp5in = Utils.ConvertToPixels( 5F, Unit.Inch, gDest.DpiX );
				int tmp5_5in = Utils.ConvertToPixels( 5F, Unit.Inch, gDest.DpiY );
				int tmp2in = Utils.ConvertToPixels( 2F, Unit.Inch, gDest.DpiX );
				int tmp2_5in = Utils.ConvertToPixels( 2F, Unit.Inch, gDest.DpiY );

				// packageOffset is the margin from the page edge and also the gap between prints.
				// With offset 20 at 300 DPI this first print spans x = 20 to 1520.
				Rectangle rect = new Rectangle( new Point(packageOffset,packageOffset), new Size(tmp5in,tmp5_5in) );
				if ( page == null )
				{
					// The bitmap is sized from PaperSize in pixels, not from the layout. Prints
					// that fall past the edge are clipped.
					bmp = new Bitmap( PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
					gResult = Graphics.FromImage(bmp);
					// Set anti-aliasing
					gResult.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					// A new 32bpp ARGB bitmap starts fully transparent, so it is cleared to white
					// to look like paper.
					gResult.Clear(Color.White);
				}
				Rectangle rcResult;
				// The index i names the slot. Each call takes the next number, so the order of
				// these calls fixes which slot number lands at which position.
				RenderObjects( gResult, page, rect, i++, bNewObj );

				// Landscape puts the second large print to the right of the first; portrait puts
				// it below.
				if ( bLanscape )
					rcResult = new Rectangle( new Point(2*packageOffset + rect.Width,packageOffset), new Size(rect.Width,rect.Height));
				else
					rcResult = new Rectangle( new Point(packageOffset,2*packageOffset+rect.Height), new Size(rect.Width,rect.Height));			
				RenderObjects( gResult, page, rcResult, i++, bNewObj );
				
				// Five small prints in one strip, each advancing by one print plus one gap. The
				// k-th starts at k*size + (k+1)*packageOffset, so k = 2 with size 600 and offset
				// 20 starts at 1260.
				for ( int k = 0; k < 5; k++ )
				{
					if ( bLanscape )
						rcResult = new Rectangle( new Point(k*tmp2in + (k+1)*packageOffset,rect.Height + 2*packageOffset), new Size(tmp2in,tmp2_5in));
					else
						rcResult = new Rectangle( new Point(rect.Width + 2*packageOffset,k*tmp2_5in + (k+1)*packageOffset), new Size(tmp2in,tmp2_5in));
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
			}
			catch( Exception e )
			{
				// The full exception goes to the debug level and a short marker to the exception
				// level. The error is not rethrown, so the caller may get a partly drawn bitmap or
				// null.
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Debug, 
					"PhotoFrameForm:PrintPackage2_5x5_5_2x2in - " + e.ToString() );
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Exception, 
					"PhotoFrameForm:PrintPackage2_5x5_5_2x2in - Error" );
			}
			finally
			{
				// Only the Graphics this method created is disposed. The bitmap is returned to the
				// caller undisposed.
				if ( gResult != null )
					gResult.Dispose();
			}
			return bmp;
		}

		/// <summary>
		/// 2x4_6in, 2x3.5x5in Package layout
		/// 2xPortrait
		/// 2xLanscape
		/// XxX.. means Portrait. if oreintation is set to Lanscape then 
		/// these objects are rotated
		///   x2 4x6in (Formatted and Fit) 
		///   x2 3.5x5in
		/// </summary>
		/// <date>2004-04-01</date>
		/// <param name="gDest">Dest image device</param>
		/// <param name="page">Page</param>
		/// <param name="PaperSize">Paper Size</param>
		/// <param name="bNewObj">True if any object is to be recreated</param>
		/// <return>Return a bitmap page if page is null</return>
		protected Bitmap PrintPackage2_4x6_2_35x5in( Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj )
		{
			Graphics gResult = null;
			Bitmap bmp = null;

			try
			{
				int i = 0;

				int tmp4in = Utils.ConvertToPixels( 4F, Unit.Inch, gDest.DpiX );
				int tmp6in = Utils.ConvertToPixels( 6F, Unit.Inch, gDest.DpiY );
				int tmp3_5in = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiX );
				int tmp5in = Utils.ConvertToPixels( 5.0F, Unit.Inch, gDest.DpiY );
				
				// In landscape each print is rotated by swapping inches between the DpiX and DpiY
				// conversions. The variables keep their portrait names but then hold the rotated
				// sizes.
				if ( bLanscape )
				{
					tmp4in = Utils.ConvertToPixels( 6F, Unit.Inch, gDest.DpiX );
					tmp6in = Utils.ConvertToPixels( 4F, Unit.Inch, gDest.DpiY );
					tmp3_5in = Utils.ConvertToPixels( 5F, Unit.Inch, gDest.DpiX );
					tmp5in = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiY );
				}
				
				if ( page == null )
				{
					bmp = new Bitmap( PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
					gResult = Graphics.FromImage(bmp);
					// Set anti-aliasing
					gResult.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					gResult.Clear(Color.White);
				}
				Rectangle rcResult;
				// Two large prints side by side on the top row in portrait, or stacked down the
				// left side in landscape. In portrait the second starts at
				// 2*packageOffset + width, for example 40 + 1200 = 1240 at 300 DPI with offset 20.
				for ( int k = 0; k < 2; k++ )
				{
					if ( bLanscape )
						rcResult = new Rectangle( new Point(packageOffset,(k+1)*packageOffset + k*tmp6in), new Size(tmp4in,tmp6in) );
					else
						rcResult = new Rectangle( new Point((k+1)*packageOffset + k*tmp4in,packageOffset), new Size(tmp4in,tmp6in) );
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
				for ( int k = 0; k < 2; k++ )
				{
					// In portrait the second row starts one gap below the large prints, at
					// tmp6in + 2*packageOffset. In landscape the column starts one gap to the
					// right of them, at tmp4in + 2*packageOffset.
					if ( bLanscape )
						rcResult = new Rectangle( new Point(tmp4in + 2*packageOffset,k*tmp5in + (k+1)*packageOffset), new Size(tmp3_5in,tmp5in));
					else
						rcResult = new Rectangle( new Point(k*tmp3_5in + (k+1)*packageOffset,tmp6in + 2*packageOffset), new Size(tmp3_5in,tmp5in));
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
			}
			catch( Exception e )
			{
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Debug, 
					"PhotoFrameForm:PrintPackage2_4x6_2_35x5in - " + e.ToString() );
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Exception, 
					"PhotoFrameForm:PrintPackage2_4x6_2_35x5in - Error" );
			}
			finally
			{
				if ( gResult != null )
					gResult.Dispose();
			}
			return bmp;
		}
		
		/// <summary>
		/// 2x4_6in, 2.5x3_5in Package layout
		/// 2xPortrait of 4x6in
		/// 2x2Landscape2.5x3_5in
		/// XxX.. means Portrait. if oreintation is set to Lanscape then 
		/// these objects are rotated
		///   x2 4x6in (Formatted and Fit) 
		///   x4 2.5x3_5in
		/// </summary>
		/// <date>2004-04-01</date>
		/// <param name="gDest">Dest image device</param>
		/// <param name="page">Page</param>
		/// <param name="PaperSize">Paper Size</param>
		/// <param name="bNewObj">True if any object is to be recreated</param>
		/// <return>Return a bitmap page if page is null</return>
		protected Bitmap PrintPackage2_4x6_4_25x35in( Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj )
		{
			Graphics gResult = null;
			Bitmap bmp = null;
			
			try
			{						
				int i = 0;
		
				int tmp4in = Utils.ConvertToPixels( 4F, Unit.Inch, gDest.DpiX );
				int tmp6in = Utils.ConvertToPixels( 6F, Unit.Inch, gDest.DpiY );
				int tmp3_5in = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiX );
				int tmp2_5in = Utils.ConvertToPixels( 2.5F, Unit.Inch, gDest.DpiY );
				
				// Sizes are swapped for landscape here, and the loops below also change direction,
				// so both must change together.
				if ( bLanscape )
				{
					tmp4in = Utils.ConvertToPixels( 6F, Unit.Inch, gDest.DpiX );
					tmp6in = Utils.ConvertToPixels( 4F, Unit.Inch, gDest.DpiY );
					tmp3_5in = Utils.ConvertToPixels( 2.5F, Unit.Inch, gDest.DpiX );
					tmp2_5in = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiY );
				}

				if ( page == null )
				{
					bmp = new Bitmap( PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
					gResult = Graphics.FromImage(bmp);
					// Set anti-aliasing
					gResult.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					gResult.Clear(Color.White);
				}
				Rectangle rcResult;
				for ( int k = 0; k < 2; k++ )
				{
					// Landscape stacks the two large prints down the left side; portrait places
					// them side by side across the top.
					if ( bLanscape )
						rcResult = new Rectangle( new Point(packageOffset,(k+1)*packageOffset + k*tmp6in), new Size(tmp4in,tmp6in) );
					else
						rcResult = new Rectangle( new Point((k+1)*packageOffset + k*tmp4in,packageOffset), new Size(tmp4in,tmp6in) );
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
				// A 2x2 grid with m as row and n as column. Slot numbers run row by row.
				for ( int m = 0; m < 2; m++ )
				{
					for ( int n = 0; n < 2; n++ )
					{
						// In landscape the grid sits to the right of the large prints, so x adds
						// tmp4in and one extra gap, making (n+2) gaps in all.
						if ( bLanscape )
							rcResult = new Rectangle( new Point(n*tmp3_5in + tmp4in+(n+2)*packageOffset, m*tmp2_5in + (m+1)*packageOffset), new Size(tmp3_5in,tmp2_5in));
						else
							rcResult = new Rectangle( new Point(n*tmp3_5in + (n+1)*packageOffset, m*tmp2_5in + tmp6in + (m+2)*packageOffset), new Size(tmp3_5in,tmp2_5in));
						RenderObjects( gResult, page, rcResult, i++, bNewObj );
					}
				}
			}
			catch( Exception e )
			{
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Debug, 
					"PhotoFrameForm:PrintPackage2_4x6_4_25x35in - " + e.ToString() );
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Exception, 
					"PhotoFrameForm:PrintPackage2_4x6_4_25x35in - Error" );
			}
			finally
			{
				if ( gResult != null )
					gResult.Dispose();
			}
			return bmp;
		}	
		
		/// <summary>
		/// 1x4_6in, 2x2x1_6in, 3x2.5x3_5in, 2x3.5x2.5in Package layout
		/// XxX.. means Portrait. if oreintation is set to Lanscape then 
		/// these objects are rotated
		/// 1xPortrait4x6in, 2U-Landscape2x16in, 3xPortrait2.5x3_5in, 2xLandscape3_5x2.5in
		/// 1Xxxxxx
		/// 2XXXXXx
		/// 3XXXXX
		/// 4xxXxXx
		///  xxXxXxX
		///   x1 4x6in (Formatted and Fit) 
		///   x2 2x1.6in
		///   x3 2.5x3_5in
		///   x2 3.5x2.5in
		/// </summary>
		/// <date>2004-04-01</date>
		/// <param name="gDest">Dest image device</param>
		/// <param name="page">Page</param>
		/// <param name="PaperSize">Paper Size</param>
		/// <param name="bNewObj">True if any object is to be recreated</param>
		/// <return>Return a bitmap page if page is null</return>
		protected Bitmap PrintPackage1_4x6_5_25x35_2_16x2in( Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj )
		{
			Graphics gResult = null;
			Bitmap bmp = null;

			try
			{				
				int i = 0;

				int tmp4in = Utils.ConvertToPixels( 6F, Unit.Inch, gDest.DpiX );
				int tmp6in = Utils.ConvertToPixels( 4F, Unit.Inch, gDest.DpiY );
				int tmp1_6in = Utils.ConvertToPixels( 2F, Unit.Inch, gDest.DpiX );
				int tmp2in = Utils.ConvertToPixels( 1.6F, Unit.Inch, gDest.DpiY );
				int tmp2_5in = Utils.ConvertToPixels( 2.5F, Unit.Inch, gDest.DpiX );
				int tmp3_5in = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiY );
				// These "ing" sizes are kept apart from tmp2_5in and tmp3_5in because the last
				// group is placed with the other print orientation.
				int tmp3_5ing = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiX );
				int tmp2_5ing = Utils.ConvertToPixels( 2.5F, Unit.Inch, gDest.DpiY );
				
				if ( bLanscape )
				{
					tmp4in = Utils.ConvertToPixels( 4F, Unit.Inch, gDest.DpiX );
					tmp6in = Utils.ConvertToPixels( 6F, Unit.Inch, gDest.DpiY );
					tmp1_6in = Utils.ConvertToPixels( 1.6F, Unit.Inch, gDest.DpiX );
					tmp2in = Utils.ConvertToPixels( 2F, Unit.Inch, gDest.DpiY );
					tmp2_5in = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiX );
					tmp3_5in = Utils.ConvertToPixels( 2.5F, Unit.Inch, gDest.DpiY );
					tmp3_5ing = Utils.ConvertToPixels( 2.5F, Unit.Inch, gDest.DpiX );
					tmp2_5ing = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiY );
				}
				
				if ( page == null )
				{
					bmp = new Bitmap( PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
					gResult = Graphics.FromImage(bmp);
					// Set anti-aliasing
					gResult.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					gResult.Clear(Color.White);
				}
				// The large print is always slot 0 at the top-left margin, and the smaller groups
				// are placed relative to its size.
				Rectangle rcResult = new Rectangle( new Point(packageOffset,packageOffset), new Size(tmp4in,tmp6in) );
				RenderObjects( gResult, page, rcResult, i++, bNewObj );
				for ( int k = 0; k < 2; k++ )
				{
					if ( bLanscape )
						rcResult = new Rectangle( new Point((k+1)*packageOffset + k*tmp1_6in,2*packageOffset + tmp6in), new Size(tmp1_6in,tmp2in));
					else
						rcResult = new Rectangle( new Point(2*packageOffset + tmp4in, (k+1)*packageOffset + k*tmp2in), new Size(tmp1_6in,tmp2in));
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
				// Three prints in a line beside the large print in landscape, or below it in
				// portrait.
				for ( int m = 0; m < 3; m++ )
				{
					if ( bLanscape )
						rcResult = new Rectangle( new Point(tmp4in+2*packageOffset, m*tmp3_5in + (m+1)*packageOffset), new Size(tmp2_5in,tmp3_5in));
					else
						rcResult = new Rectangle( new Point(m*tmp2_5in + (m+1)*packageOffset, tmp6in + 2*packageOffset), new Size(tmp2_5in,tmp3_5in));
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
				// The last pair sits past both earlier blocks, so the offset adds both of their
				// sizes and three gaps.
				for ( int n = 0; n < 2; n++ )
				{
					if ( bLanscape )
						rcResult = new Rectangle( new Point(tmp4in + tmp2_5in+3*packageOffset, n*tmp2_5ing + (n+1)*packageOffset), new Size(tmp3_5ing,tmp2_5ing));
					else
						rcResult = new Rectangle( new Point(n*tmp3_5ing + (n+1)*packageOffset, tmp6in + tmp3_5in + 3*packageOffset), new Size(tmp3_5ing,tmp2_5ing));
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
			}
			catch( Exception e )
			{
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Debug, 
					"PhotoFrameForm:PrintPackage1_4x6_5_25x35_2_16x2in - " + e.ToString() );
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Exception, 
					"PhotoFrameForm:PrintPackage1_4x6_5_25x35_2_16x2in - Error" );
			}
			finally
			{
				if ( gResult != null )
					gResult.Dispose();
			}
			return bmp;
		}
		
		/// <summary>
		/// 1x4_6in, 4x2x1_6in, 2x3_5x5in Package layout
		/// 1Xxxxxx
		/// 2XXXXXx
		/// 3XXXXX
		/// 4xxXxXx
		///  ddddddd
		///   x1 4x6in (Formatted and Fit) 
		///   x4 2x1.6in
		///   x2 3.5x5in
		/// </summary>
		/// <date>2004-04-01</date>
		/// <date>2004-08-26</date>
		/// <param name="gDest">Dest image device</param>
		/// <param name="page">Page</param>
		/// <param name="PaperSize">Paper Size</param>
		/// <param name="bNewObj">True if any object is to be recreated</param>
		/// <return>Return a bitmap page if page is null</return>
		protected Bitmap PrintPackage1_4x6_2_35x5_4_16x2in( Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj )
		{
			Graphics gResult = null;
			Bitmap bmp = null;
					
			try
			{		
				int i = 0;
				
				int tmp4in = Utils.ConvertToPixels( 4F, Unit.Inch, gDest.DpiX );
				int tmp6in = Utils.ConvertToPixels( 6F, Unit.Inch, gDest.DpiY );
				int tmp1_6in = Utils.ConvertToPixels( 2F, Unit.Inch, gDest.DpiX );
				int tmp2in = Utils.ConvertToPixels( 1.6F, Unit.Inch, gDest.DpiY );
				int tmp3_5in = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiX );
				int tmp5in = Utils.ConvertToPixels( 5F, Unit.Inch, gDest.DpiY );
				
				if ( bLanscape )
				{
					tmp4in = Utils.ConvertToPixels( 6F, Unit.Inch, gDest.DpiX );
					tmp6in = Utils.ConvertToPixels( 4F, Unit.Inch, gDest.DpiY );
					tmp1_6in = Utils.ConvertToPixels( 1.6F, Unit.Inch, gDest.DpiX );
					tmp2in = Utils.ConvertToPixels( 2F, Unit.Inch, gDest.DpiY );
					tmp3_5in = Utils.ConvertToPixels( 5F, Unit.Inch, gDest.DpiX );
					tmp5in = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiY );
				}
				
				if ( page == null )
				{
					bmp = new Bitmap( PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
					gResult = Graphics.FromImage(bmp);
					// Set anti-aliasing
					gResult.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					gResult.Clear(Color.White);
				}
				// The large print is slot 0. Slots 1 to 4 are the small grid and slots 5 and 6 the
				// pair.
				Rectangle rcResult = new Rectangle( new Point(packageOffset,packageOffset), new Size(tmp4in,tmp6in) );
				RenderObjects( gResult, page, rcResult, i++, bNewObj );
				// A 2x2 grid of small prints beside the large print in landscape, or below it in
				// portrait, with slot numbers running row by row.
				for ( int m = 0; m < 2; m++ )
				{
					for ( int n = 0; n < 2; n++ )
					{
						if ( bLanscape )
							rcResult = new Rectangle( new Point(n*tmp1_6in + tmp4in+(n+2)*packageOffset,m*tmp2in + (m+1)*packageOffset), new Size(tmp1_6in,tmp2in));
						else
							rcResult = new Rectangle( new Point(n*tmp1_6in + (n+1)*packageOffset, m*tmp2in + tmp6in+(m+2)*packageOffset), new Size(tmp1_6in,tmp2in));
						RenderObjects( gResult, page, rcResult, i++, bNewObj );
					}
				}
				// The pair is placed past the large print and the grid, so it adds three gaps: in
				// y for landscape, in x for portrait.
				for ( int k = 0; k < 2; k++ )
				{
					if ( bLanscape )
						rcResult = new Rectangle( new Point(k*tmp3_5in + (k+1)*packageOffset,tmp6in + 3*packageOffset), new Size(tmp3_5in,tmp5in));
					else
						rcResult = new Rectangle( new Point(tmp4in + 3*packageOffset, k*tmp5in + (k+1)*packageOffset), new Size(tmp3_5in,tmp5in));
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
			}
			catch( Exception e )
			{
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Debug, 
					"PhotoFrameForm:PrintPackage1_4x6_2_35x5_4_16x2in - " + e.ToString() );
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Exception, 
					"PhotoFrameForm:PrintPackage1_4x6_2_35x5_4_16x2in - Error" );
			}
			finally
			{
				if ( gResult != null )
					gResult.Dispose();
			}
			return bmp;
		}

		/// <summary>
		/// 2x4_5in, 2.5x3_5in Package layout
		/// XxX.. means Portrait. if oreintation is set to Lanscape then 
		/// these objects are rotated
		/// 1Xxxxxx
		/// 2XXXXXx
		/// 3XXXXX
		/// 4xxXxXx
		///  ddddddd
		///   x2 4x5in (Formatted and Fit) 
		///   x3 2.5x3_5in
		///   x2 3.5x2.5in
		/// </summary>
		/// <date>2004-08-26</date>
		/// <param name="gDest">Dest image device</param>
		/// <param name="page">Page</param>
		/// <param name="PaperSize">Paper Size</param>
		/// <param name="bNewObj">True if any object is to be recreated</param>
		/// <return>Return a bitmap page if page is null</return>
		protected Bitmap PrintPackage2_4x5_5_25x35in( Graphics gDest, GraphicPage page, Size PaperSize, bool bNewObj )
		{
			Graphics gResult = null;
			Bitmap bmp = null;
			
			try
			{						
				int i = 0;
				
				int tmp4in = Utils.ConvertToPixels( 4F, Unit.Inch, gDest.DpiX );
				int tmp5in = Utils.ConvertToPixels( 5F, Unit.Inch, gDest.DpiY );
				int tmp2_5in = Utils.ConvertToPixels( 2.5F, Unit.Inch, gDest.DpiX );
				int tmp3_5in = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiY );
				int tmp3_5ing = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiX );
				int tmp2_5ing = Utils.ConvertToPixels( 2.5F, Unit.Inch, gDest.DpiY );
				
				if ( bLanscape )
				{
					tmp4in = Utils.ConvertToPixels( 5F, Unit.Inch, gDest.DpiX );
					tmp5in = Utils.ConvertToPixels( 4F, Unit.Inch, gDest.DpiY );
					tmp2_5in = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiX );
					tmp3_5in = Utils.ConvertToPixels( 2.5F, Unit.Inch, gDest.DpiY );
					tmp3_5ing = Utils.ConvertToPixels( 2.5F, Unit.Inch, gDest.DpiX );
					tmp2_5ing = Utils.ConvertToPixels( 3.5F, Unit.Inch, gDest.DpiY );
				}

				if ( page == null )
				{
					bmp = new Bitmap( PaperSize.Width, PaperSize.Height, PixelFormat.Format32bppArgb);
					gResult = Graphics.FromImage(bmp);
					// Set anti-aliasing
					gResult.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					gResult.Clear(Color.White);
				}
				Rectangle rcResult;
				// Same arrangement as the 4x6 package: a vertical stack in landscape and a
				// horizontal row in portrait, each step being one print plus one gap.
				for ( int k = 0; k < 2; k++ )
				{
					if ( bLanscape )
						rcResult = new Rectangle( new Point(packageOffset,(k+1)*packageOffset + k*tmp5in), new Size(tmp4in,tmp5in) );
					else
						rcResult = new Rectangle( new Point((k+1)*packageOffset + k*tmp4in,packageOffset), new Size(tmp4in,tmp5in) );
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
				for ( int m = 0; m < 3; m++ )
				{
					if ( bLanscape )
						rcResult = new Rectangle( new Point(tmp4in+ 2*packageOffset, m*tmp3_5in + (m+1)*packageOffset), new Size(tmp2_5in,tmp3_5in));
					else
						rcResult = new Rectangle( new Point(m*tmp2_5in + (m+1)*packageOffset, tmp5in + 2*packageOffset), new Size(tmp2_5in,tmp3_5in));
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
				// The third group lies past both blocks, so tmp4in or tmp5in is added to the
				// middle row's size plus 3*packageOffset.
				for ( int n = 0; n < 2; n++ )
				{
					if ( bLanscape )
						rcResult = new Rectangle( new Point(tmp4in + tmp2_5in + 3*packageOffset, n*tmp2_5ing + (n+1)*packageOffset), new Size(tmp3_5ing,tmp2_5ing));
					else
						rcResult = new Rectangle( new Point(n*tmp3_5ing + (n+1)*packageOffset, tmp5in + tmp3_5in + 3*packageOffset), new Size(tmp3_5ing,tmp2_5ing));
					RenderObjects( gResult, page, rcResult, i++, bNewObj );
				}
			}
			catch( Exception e )
			{
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Debug, 
					"PhotoFrameForm:PrintPackage2_4x5_5_25x35in - " + e.ToString() );
				fileLogger.Log( BrileTor.SystemFramework.Logging.Level.Exception, 
					"PhotoFrameForm:PrintPackage2_4x5_5_25x35in - Error" );
			}
			finally
			{
				if ( gResult != null )
					gResult.Dispose();
			}
			return bmp;
		}		
		#endregion
	}
}
