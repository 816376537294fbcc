/*
 * Sharpens a bitmap with a 3x3 kernel: each channel of the centre pixel is weighted up and its
 * eight neighbours are subtracted, using two lookup tables built from a percent. Rows stream
 * through a four-slot ring of one-row bitmaps and a matching table of precomputed neighbour terms,
 * so each output row can read the rows above, at and below it. Sharpen(Bitmap, int) runs this on
 * the calling thread and returns a copy. Sharpen(int) stores the percent on a ProgressForm and
 * queues SharpenWorker, which reads the form's page, reports progress, checks for abort and writes
 * a new page and command back to that form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;


using BrileTor.GraphicObjects;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework;
using BrileTor.GraphicFilters;

namespace BrileTor.FilterManager
{
    public class SharpenManager : IDisposable
    {
		/// <summary>
		/// Form that SharpenWorker reads from and writes to; it stays null after the parameterless
		/// constructor.
		/// </summary>
		private ProgressForm _owner;

	public SharpenManager(){
		_owner = null;
	}

	public SharpenManager(ProgressForm owner)
	{
		_owner = owner;
	}

	/// <summary>
	/// Only drops the reference; the form itself is not disposed here.
	/// </summary>
	public void Dispose(){
		_owner = null;
	}

	/// <summary>
	/// Returns a new bitmap with the source's size and pixel format, cloned before the working
	/// bitmaps are disposed in finally. Only thread abort and interrupt are caught and logged;
	/// other exceptions, such as OverflowException from the checked arithmetic, propagate.
	/// </summary>
	public Bitmap Sharpen(Bitmap source, int percent)
	{
		FastBitmap src = null;
		FastBitmap fbSrc = null;
		FastBitmap[] src_rows = null;
		FastBitmap dst_row = null;
		Bitmap filteredBitmap = null;
		
		try{
			fbSrc = new FastBitmap(source);
			PixelFormat pf	= fbSrc.PixelFormat;
			Color col;
			int width		= fbSrc.Width;
			int height		= fbSrc.Height;

			src = new FastBitmap(fbSrc.Width, fbSrc.Height, pf);

			SharpenParams sharpenParams = new SharpenParams();
			sharpenParams.percent = percent;

			// Create the lookup tables
			int[] pos_lut, neg_lut;
			// Percent 0 gives v=100, pos_lut[i]=8i and neg_lut[i]=0, so the output equals the
			// input; percent 50 gives pos_lut[100]=1600 and neg_lut[100]=100.
			GenerateLookupTable(out pos_lut, out neg_lut, sharpenParams.percent);


			const int BITS_PER_PIXEL = 3;

			// One column per ring slot, holding neg_lut of every R, G and B byte of that slot's
			// row at index 3*x+channel; column k always describes src_rows[k].
			int[,] temp = new int[checked(BITS_PER_PIXEL*width), 4];
			
			// A temporary Bitmap row to store the new RGBs.
			src_rows = new FastBitmap[4];
			dst_row = new FastBitmap(width, 1, pf);

			for (int i=0; i < 4; i = checked(i+1))
			{
				src_rows[i] = new FastBitmap(width, 1, pf);
			}
			
			LockBitmaps(fbSrc, src, dst_row, src_rows, true);

			// Primes slot 0 with row 0; the loop's first pass fills slot 1 with row 1.
			BitmapFilter.GetBitmapRow(fbSrc, src_rows[0], 0, 0, width);
			int[] val = new int[3];
			int jindex = 0;
			for (int x=0; x<width; x = checked(x+1))
			{
				col = src_rows[0].GetPixel(x, 0);
				val[0] = col.R;
				val[1] = col.G;
				val[2] = col.B;
				for(int ii=0; ii < 3; ii = checked(ii+1)){
				  temp[jindex++,0] = neg_lut[val[ii]];
				}
			}

			// k is the next slot to fill and row_num counts buffered rows, capped at 3; row r
			// always lands in slot r&3.
			int k = 1;
			int row_num = 1;
			for (int y=0;y<height;y++)
			{
				// Reads one row ahead. For example, y=0 loads row 1 (row_num 2, row 0 copied) and
				// y=1 loads row 2 (row_num 3, k=3), so row 1 is filtered from slots 0, 1 and 2.
				if (checked(y+1) < height)
				{
					// Keeps row_num at 3 in the steady state, because one row enters the window as
					// one leaves.
					if (row_num >= 3) row_num = checked(row_num-1);
					BitmapFilter.GetBitmapRow(fbSrc, src_rows[k], 0, checked(y+1), width);

					jindex = 0;
					for (int x=0; x<width; x = checked(x+1))
					{
						col = src_rows[k].GetPixel(x, 0);
						val[0] = col.R;
						val[1] = col.G;
						val[2] = col.B;
						for(int ii=0; ii < 3; ii = checked(ii+1)){
							temp[jindex++,k] = neg_lut[val[ii]];
						}
					}
					row_num = checked(row_num+1);
					k = checked(k+1) & 3;
				} 
				else row_num = checked(row_num-1);
				
				// With k one past the newest slot, (k+1)&3, (k+2)&3 and (k+3)&3 hold rows y-1, y
				// and y+1; for example, y=2 with k=0 uses slots 1, 2 and 3.
				if (row_num == 3)
				{
					// These are copied out because RGB_Filter takes one flat array per row.
					int[] prev2 = new int[checked(BITS_PER_PIXEL*width)];
					int[] prev  = new int[checked(BITS_PER_PIXEL*width)];
					int[] curr = new int[checked(BITS_PER_PIXEL*width)];

					for (int x=0; x<checked(BITS_PER_PIXEL*width); x = checked(x+1))
					{
						prev2[x] = temp[x, checked(k+1)&3];
						prev[x ] = temp[x, checked(k+2)&3];
						curr[x ] = temp[x, checked(k+3)&3];
					}
						
					RGB_Filter(width, src_rows[checked(k+2)&3], dst_row, prev2, prev, curr, pos_lut);
					BitmapFilter.SetBitmapRow(dst_row, src, 0, y, width);
				}

				else if (row_num == 2)
				{
					// row_num is 2 at y=0 and, when there are three or more rows, at the last row;
					// those edge rows are copied unfiltered, and the last row sits in slot
					// (height-1)&3.
					if (y==0) BitmapFilter.SetBitmapRow(src_rows[0], src, 0, y, width);
					else BitmapFilter.SetBitmapRow(src_rows[checked(height-1)&3], src, 0, y, width);
				}
		      
			} // for y...
			
			// Unlocked before Image is cloned.
			LockBitmaps(fbSrc, src, dst_row, src_rows, false);
			filteredBitmap = (Bitmap) src.Image.Clone(); 	
		} 
                catch(System.Threading.ThreadAbortException e){
                    LoggingError("SharpenManager:Sharpen - " + e.ToString());
		} 
                catch(System.Threading.ThreadInterruptedException e){
                    LoggingError("SharpenManager:Sharpen - " + e.ToString());
		} 
                finally{
                    if(src != null) src.Dispose();
                    if(fbSrc != null) fbSrc.Dispose();
                    if(src_rows != null)
                        for(int ii=0; ii < 4; ii = checked(ii+1))
                            if(src_rows[ii] != null) src_rows[ii].Dispose();
                    if(dst_row != null) dst_row.Dispose();
		}

		return filteredBitmap;
	}

	/// <summary>
	/// Returns at once; the result arrives later in the owner's AfterPage and EditCommand. Setup
	/// errors are logged, not rethrown.
	/// </summary>
	public void Sharpen(int percent)
	{
        try{
            SharpenParams para = new SharpenParams();
            para.percent = percent;
            _owner.ImageParam = (ImageParam)para;
            ThreadPool.QueueUserWorkItem(new WaitCallback(SharpenWorker), (object)_owner);
        } 
        catch(Exception e){
            LoggingError("SharpenManager:Sharpen2 - " + e.ToString());
        }
    }

	private void SharpenWorker(object status)
	{
		// status must be the ProgressForm. callback is that same object through IProgressCallback,
		// and it is null if the object does not implement that interface.
		IProgressCallback callback = status as IProgressCallback;
		ProgressForm owner = (ProgressForm)status;		

		// Cleared first, so it is set again only when the whole run succeeds; an abort or error
		// leaves it null.
		owner.EditCommand = null;
		FastBitmap src = null;
		FastBitmap fbSrc = null;
		FastBitmap[] src_rows = null;
		FastBitmap dst_row = null;
		
		try{
			callback.SetText("Sharpen");
			// A copy of the page before sharpening, later handed to SharpenCommand together with
			// the new page.
			owner.SavedPage	= (GraphicPage)owner.AfterPage.Clone();
			GraphicLayer layer 	= owner.AfterPage.GetLayerAt(0);
			GraphicImage obj 	= (GraphicImage) layer.GetObjectAt(0);
			Bitmap myBarBitmap 	= obj.Bitmap;  

			fbSrc           = new FastBitmap(myBarBitmap);
			PixelFormat pf 		= fbSrc.PixelFormat;
			Color col;
			int width		= fbSrc.Width;
			int height		= fbSrc.Height;

			src             = new FastBitmap(fbSrc.Width, fbSrc.Height, pf);
			int y; 
			// Progress runs from 0 to width*height, advancing by width per row.
			int size   = width*height;
			int pos   = 0;
			callback.Begin(0, size);

			SharpenParams sharpenParams = (SharpenParams) owner.ImageParam;

			// Create the lookup tables
			int[] pos_lut, neg_lut;
			GenerateLookupTable(out pos_lut, out neg_lut, sharpenParams.percent);


			const int BITS_PER_PIXEL = 3;

			int[,] temp = new int[checked(BITS_PER_PIXEL*width),4];
			
			// A temporary Bitmap row to store the new RGBs.
			src_rows = new FastBitmap[4];
			dst_row = new FastBitmap(width, 1, pf);

			for (int i=0; i < 4; i = checked(i+1))
			{
				src_rows[i] = new FastBitmap(width, 1, pf);
			}
			
			LockBitmaps(fbSrc, src, dst_row, src_rows, true);

			BitmapFilter.GetBitmapRow(fbSrc, src_rows[0], 0, 0, width);
			int[] val = new int[3];
			int jindex = 0;
			for (int x=0; x<width; x = checked(x+1))
			{
				col = src_rows[0].GetPixel(x, 0);
				val[0] = col.R;
				val[1] = col.G;
				val[2] = col.B;
				for(int ii=0; ii < 3; ii = checked(ii+1)){
				  temp[jindex++,0] = neg_lut[val[ii]];
				}
			}

			int k = 1;
			int row_num = 1;
			for (y=0;y<height;y++)
			{
				if (checked(y+1) < height)
				{
					if (row_num >= 3) row_num = checked(row_num-1);
					BitmapFilter.GetBitmapRow(fbSrc, src_rows[k], 0, checked(y+1), width);

					jindex = 0;
					for (int x=0; x<width; x = checked(x+1))
					{
						col = src_rows[k].GetPixel(x, 0);
						val[0] = col.R;
						val[1] = col.G;
						val[2] = col.B;
						for(int ii=0; ii < 3; ii = checked(ii+1)){
							temp[jindex++,k] = neg_lut[val[ii]];
						}
					}
					row_num = checked(row_num+1);
					k = checked(k+1) & 3;
				} else row_num = checked(row_num-1);
				
				if (row_num == 3)
				{
					int[] prev2 = new int[checked(BITS_PER_PIXEL*width)];
					int[] prev  = new int[checked(BITS_PER_PIXEL*width)];
					int[] curr = new int[checked(BITS_PER_PIXEL*width)];

					for (int x=0; x<checked(BITS_PER_PIXEL*width); x = checked(x+1))
					{
						prev2[x] = temp[x, checked(k+1)&3];
						prev[x ] = temp[x, checked(k+2)&3];
						curr[x ] = temp[x, checked(k+3)&3];
					}
						
					RGB_Filter(width, src_rows[checked(k+2)&3], dst_row, prev2, prev, curr, pos_lut);
					BitmapFilter.SetBitmapRow(dst_row, src, 0, y, width);
				}

				else if (row_num == 2)
				{
					if ( y == 0 ) BitmapFilter.SetBitmapRow(src_rows[0],   src, 0, y, width);
					else BitmapFilter.SetBitmapRow(src_rows[checked(height-1)&3], src, 0, y, width);
				}
		      
		      
				pos = checked(pos + width);
				// Skips StepTo on the final row, where pos reaches size.
				if( pos < size){
					callback.StepTo(pos);
				}
				// Checked once per row. The bitmaps are unlocked, then the throw lands in the
				// generic catch, so nothing is written back to the owner.
				if(callback.IsAborting){
					LockBitmaps(fbSrc, src, dst_row, src_rows, false);
					throw new Exception();
				}
			} // for y...
			
			LockBitmaps(fbSrc, src, dst_row, src_rows, false);
			Bitmap bmp 			= src.Image;
			GraphicImage image	= new GraphicImage((Bitmap)bmp);

			GraphicLayer fg	= new GraphicLayer();
			Size sz			= bmp.Size;
			fg.AddObject(image);
 			// The new page has layer 0 holding the image and an empty layer 1 that is marked
 			// active.
 			GraphicPage result	= new GraphicPage(new PointF(0,0), sz);
			result.AddLayer(fg);
			GraphicLayer base1	= new GraphicLayer();
			base1.IsActive		= true;
			result.AddLayer(base1);
			result.ActiveLayerNumber	= 1;

			owner.AfterPage 	= result;
			owner.EditCommand	= new SharpenCommand(owner.SavedPage, owner.AfterPage);
		} 
                catch(System.Threading.ThreadAbortException e){
                    LoggingError("SharpenManager:SharpenWorker - " + e.ToString());
		} 
                catch(Exception e){
                    LoggingError("SharpenManager:SharpenWorker - " + e.ToString());
		} 
                finally{
                    if(src != null) src.Dispose();
                    if(fbSrc != null) fbSrc.Dispose();
                    if(src_rows != null)
                        for(int ii=0; ii < 4; ii = checked(ii+1))
                            if(src_rows[ii] != null) src_rows[ii].Dispose();
                    if(dst_row != null) dst_row.Dispose();
                    
                    // Runs on success, error and abort alike.
                    if(callback != null) callback.End();
		}
	}
	
private void LockBitmaps(FastBitmap src, FastBitmap dest, FastBitmap dst_row, FastBitmap[] src_rows, bool bLock)
{
	if(bLock){
		for (int i=0; i < 4; i = checked(i+1))
		{
			src_rows[i].Lock();
		}
		src.Lock();
		dest.Lock();
		dst_row.Lock();
	}
	else{
		for (int i=0; i < 4; i = checked(i+1))
		{
			src_rows[i].Unlock();
		}
		src.Unlock();
		dest.Unlock();
		dst_row.Unlock();
	}
}
	
/// <summary>
/// pos_lut is 8*i scaled by 100/v, and neg_lut is (pos_lut-8i)/8 rounded: the share each neighbour
/// subtracts. On a flat area of value p the nine terms net to 8p, so p comes back unchanged.
/// Percent 99 or more clamps v to 1; a negative percent gives v above 100 and negative neg_lut
/// entries, so neighbours are added.
/// </summary>
private void GenerateLookupTable(out int[] pos_lut, out int[] neg_lut, int sharpen_percent)
{
	pos_lut = new int[256];
	neg_lut = new int[256];

	int i;
	int v = checked(100-sharpen_percent);
	if (v < 1) v = 1;
	for (i = 0; i < 256; i = checked(i+1))  
	{
		pos_lut[i] = checked(800 * i) / v;
		neg_lut[i] = checked(4 + pos_lut[i] - (i << 3)) >> 3;
	}
}

/// <summary>
/// j equals 3*x, the R index of pixel x in the flat rows: offsets of plus or minus 3 reach the
/// neighbours, and the G and B lines shift the same offsets by 1 and 2. Pixels 0 and width-1 are
/// copied unchanged, and alpha is kept from the source.
/// </summary>
private void RGB_Filter(int width, FastBitmap src, FastBitmap dst, int[] neg0, int[] neg1, int[] neg2, int[] pos_lut)
{
	int i;
	int[] val = new int[3];
	int[] result = new int[3];
	Color col;
	
	int j = 3;
	dst.SetPixel(0, 0, src.GetPixel(0, 0));
	for (int x=1; x < checked(width-1); x = checked(x+1))
	{
	i =  pos_lut [ (val[0] = (col=src.GetPixel(x,0)).R) ]
	  - neg0     [ j-3 ]
	  - neg0     [ j   ]
	  - neg0     [ j+3 ]
	  - neg1     [ j-3 ]
	  - neg1     [ j+3 ]
	  - neg2     [ j-3 ]
	  - neg2     [ j   ]
	  - neg2     [ j+3 ];

	// Adding 4 before the shift divides by 8 with rounding. For example, a flat 100 at percent 50
	// gives 1600-8*100=800, and (804)>>3 is 100, which is then clamped to 0..255.
	i = checked(i+4) >> 3;
	result[0] = Mathematics.CLAMP0255(i);

	i =  pos_lut [ (val[1] = col.G) ]
	  - neg0     [ j-2 ]
	  - neg0     [ j+1 ]
	  - neg0     [ j+4 ]
	  - neg1     [ j-2 ]
	  - neg1     [ j+4 ]
	  - neg2     [ j-2 ]
	  - neg2     [ j+1 ]
	  - neg2     [ j+4 ];
	  
	i = checked(i+4) >> 3;
	result[1] = Mathematics.CLAMP0255(i);

	i =  pos_lut [ (val[2] = col.B) ]
	  - neg0     [ j-1 ]
	  - neg0     [ j+2 ]
	  - neg0     [ j+5 ]
	  - neg1     [ j-1 ]
	  - neg1     [ j+5 ]
	  - neg2     [ j-1 ]
	  - neg2     [ j+2 ]
	  - neg2     [ j+5 ];
	  
	i = checked(i+4) >> 3;
	result[2] = Mathematics.CLAMP0255(i);

	j = checked(j+3);
	dst.SetPixel(x, 0, Color.FromArgb(col.A, result[0], result[1], result[2]));
	}
	dst.SetPixel(checked(width-1), 0, src.GetPixel(checked(width-1), 0));

}

        /// <summary>
        /// Forwards to Utils.LogginError.
        /// </summary>
        private void LoggingError(string msg)
        {
            Utils.LogginError(msg);
        }

    }
}
