/*
 * Lowers the red channel of strongly red, saturated pixels inside a rectangle of the image on the
 * owner's AfterPage, working on a thread-pool thread. RedEyeParams carries the rectangle and
 * thresholds through owner.ImageParam. The worker first backs up AfterPage into SavedPage, then
 * rewrites only the pixels inside the mask through RemoveRed. It then builds a new page whose
 * selection layer outlines the mask with an unfilled rectangle. RemoveRed combines GetSaturation,
 * scaled to 0 to 255, with GetIntensity, a luminance from 0 to 1.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager {
	/// <summary>
	/// Summary description for RedEyeParams.
	/// </summary>
	public class RedEyeParams: ImageParam
	{
		/// <summary>
		/// The minimum amount by which red must exceed the larger of green and blue before a pixel
		/// is changed.
		/// </summary>
		public int			Tolerance;
		/// <summary>
		/// Scale applied to the pixel's intensity to give its new red value.
		/// </summary>
		public double		Percentage;
		/// <summary>
		/// Area to process, in bitmap pixel coordinates; it is expected to lie inside the bitmap.
		/// </summary>
		public Rectangle	mask;

        /// <summary>
        /// Defaults: an empty mask, so no pixels are visited, a tolerance of 70 and a scale of 0.9.
        /// </summary>
        public RedEyeParams()
        {
            mask = Rectangle.Empty;
            Tolerance = 70;
            Percentage = 0.9;
        }
	}
	
	/// <summary>
	/// Summary description for RedEyeRemovaolManager.
	/// </summary>
	public class RedEyeManager: IDisposable
	{
		private ProgressForm		_owner = null;

		public RedEyeManager(ProgressForm owner)
		{
			_owner = owner;
		}
		
		#region IDiposable interface
		public void Dispose()
		{
			_owner = null;
		}
		#endregion
		
		public void RedEyeRemoval()
		{
			try {
				ThreadPool.QueueUserWorkItem(new WaitCallback(RedEyeRemovalWorker), _owner);
			} 
			catch (Exception ex) {
				LoggingError("RedEyeManager:RedEyeRemoval - " + ex.ToString());
			}
		}

		private void RedEyeRemovalWorker(object status)
		{
			
			// Get the owner parameters
			IProgressCallback	pc = (IProgressCallback)status;			
			ProgressForm		owner = (ProgressForm)status;
			
			owner.EditCommand = null;		
			
			FastBitmap			dstBitmap = null;
			FastBitmap			srcBitmap = null;
			
			try {
				// Status Text
				pc.SetText("Red Eye Removal");
				
				// Get the source bitmap
				RedEyeParams param			= (RedEyeParams)owner.ImageParam;
				
				// Make the backup
				owner.SavedPage = (GraphicPage)owner.AfterPage.Clone();
				
				// Read after the backup is made, so SavedPage keeps the untouched image.
				GraphicLayer layer			= (GraphicLayer)owner.AfterPage.GetLayerAt(0);
				GraphicImage graphic		= (GraphicImage)layer.GetObjectAt(0);
				
				Bitmap	srcBMap = graphic.Bitmap;
				srcBitmap       = new FastBitmap(srcBMap);
				// Pixels outside the mask are never written, so they keep whatever dstBitmap
				// starts with.
				dstBitmap		= new FastBitmap(srcBMap);	
				
				Color	sColor,dColor;
				
				// Loop all over the dst bitmap
				int numPixels = param.mask.Width * param.mask.Height;
				int nPixels = 0;
				
				// The range is the mask area, for example 40 for a 10 by 4 mask, and it advances
				// one mask row at a time.
				pc.Begin(0, numPixels);

				srcBitmap.Lock();
				dstBitmap.Lock();

				int x, y;
				// Exclusive bounds: a mask at X 5 with Width 10 visits columns 5 through 14.
				int yMax = param.mask.Y + param.mask.Height;
				int xMax = param.mask.X + param.mask.Width;

				for (y = param.mask.Y; y < yMax; y++) {
					for (x = param.mask.X; x < xMax; x++) {
						sColor = srcBitmap.GetPixel(x, y);
						dColor = RemoveRed(sColor, param);
						dstBitmap.SetPixel(x, y, dColor);
					}

					nPixels += param.mask.Width;
					pc.StepTo(nPixels);
					
					// Both bitmaps are unlocked before throwing, because the code after the loop
					// that unlocks them is skipped.
					if (pc.IsAborting) {
						srcBitmap.Unlock();
						dstBitmap.Unlock();
						// Caught and logged below, so cancelling leaves the pool thread through
						// the finally with EditCommand null.
						throw new Exception();
					}
				}
				
				srcBitmap.Unlock();
				dstBitmap.Unlock();

				Bitmap tgtBMap = dstBitmap.Image;

				// Setup the preview image as a new raster image object
				GraphicImage newGraphic	= new GraphicImage(tgtBMap);
				GraphicLayer backLayer	= new GraphicLayer();
				backLayer.AddObject(newGraphic);

				GraphicPage newPage		= new GraphicPage(new PointF(0f,0f), tgtBMap.Size);
				newPage.AddLayer(backLayer);
				
				GraphicLayer selectLayer	= new GraphicLayer();
				// The selection layer marks the processed area with an outline only, drawn without
				// selection handles.
				GraphicRectangle grect		= new GraphicRectangle(param.mask);
				grect.FillStyle = FillStyle.NotFilled;
				grect.DrawSelection = false;
				selectLayer.AddObject(grect);
				selectLayer.IsActive = true;
				newPage.AddLayer(selectLayer);
				
				newPage.ActiveLayerNumber = 1;
				// SavedPage and this new page become the two states of the RedEyeRemovalCommand.
				owner.AfterPage	= newPage;
			 				 	
			 	// Set the edit command to the owner form which is needed by ImagePerferenceDialog to
			 	// cancel the changes.
	 			owner.EditCommand = new RedEyeRemovalCommand(owner.SavedPage, owner.AfterPage);
			      
			} 
			catch (ThreadAbortException ex) {
				LoggingError("RedEyeManager:RedEyeRemovalWorker - " + ex.ToString());
			} 
			catch (Exception ex) {
				LoggingError("RedEyeManager:RedEyeRemovalWorker - " + ex.ToString());
			} 
			finally {
				if (dstBitmap != null) 
					dstBitmap.Dispose();
				
				if (srcBitmap != null) 
					srcBitmap.Dispose();

				if (pc != null)
					pc.End();
			}
		}
		
		/// <summary>
		/// For example, R 200, G 40, B 30 gives saturation 216 and Delta 160, so both tests pass.
		/// Intensity is about 0.34, so tmp is about 86.7 and the new red is 78, while alpha, green
		/// and blue are kept.
		/// </summary>
		public Color RemoveRed( Color color, RedEyeParams param ) {
			int Saturation = GetSaturation(color);
			int Delta = color.R - Math.Max(color.B, color.G);

           	if (Delta > param.Tolerance && Saturation > 100) {
				double tmp = 255 * GetIntensity(color);
				int value = (int)(tmp*param.Percentage);
                return Color.FromArgb(color.A, value, color.G,color.B);
			}else return color;
		}
		
		private double GetIntensity(Color color)
		{
			// Weighted sum with the 0.299, 0.587 and 0.114 luma coefficients, divided so that the
			// result runs from 0 for black to 1 for white.
			double result = (color.B * 0.114 + color.G * 0.587 + color.R * 0.299) / 255;
			return result;
		}
		
		private int GetSaturation(Color color)
		{
			double minimum,maximum,delta;
			
			double var_R = color.R  / 255.0;
			double var_G = color.G  / 255.0;
			double var_B = color.B /  255.0;
			
			minimum = Math.Min(Math.Min(var_R, var_G), var_B);
			maximum = Math.Max(Math.Max(var_R, var_G), var_B);
			delta = maximum - minimum;
			
			double result ;
			// Black, where the maximum is 0, and greys, where delta is 0, have no saturation,
			// which also avoids dividing by zero.
			if (maximum == 0 || delta == 0) {
				result = 0 ;
			} else {
				result = delta / maximum;
			}
			
			// Truncated to 0 to 255 so it can be compared with the threshold of 100 in RemoveRed.
			return (int)(result*255);
		} 

		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
	}
}
