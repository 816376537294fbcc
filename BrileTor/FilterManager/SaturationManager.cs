/*
 * Scales the HSL saturation of every pixel of the first image on the owner's AfterPage, working on
 * a thread-pool thread. Both Saturation overloads place an HSLParam on owner.ImageParam before
 * queueing the worker; the float overload builds that HSLParam from the factor it is given. The
 * worker backs up AfterPage into SavedPage and locks the source bits for reading and a new bitmap
 * of the same format for writing. It converts each pixel to HSL and back through unsafe pointers,
 * then publishes a two-layer page with a ColorEnhanceCommand holding the before and after pages.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager {

	/// <summary>
	/// Summary description for SaturationManager.
	/// </summary>
	public class SaturationManager : IDisposable
	{
		private ProgressForm		_owner = null;

		public SaturationManager(ProgressForm owner)
		{
			_owner = owner;
		}
		
		#region IDiposable interface
		public void Dispose()
		{
			_owner = null;
		}
		#endregion
		
		/// <summary>
		/// The factor multiplies each pixel's saturation, so 1 keeps it as it is and 0.5 halves it
		/// before the conversion back to RGB.
		/// </summary>
		public void Saturation(float factor)
		{
			try {
			    HSLParam	param	= new HSLParam();
			    param.Saturation	= factor;
			    _owner.ImageParam	= param;
				
				ThreadPool.QueueUserWorkItem(new WaitCallback(SaturationWorker), _owner);
			} 
			catch (Exception ex) {
				LoggingError("SaturationManager:Saturation - " + ex.ToString());
			}
		}

		public void Saturation(HSLParam param)
		{
			try {
			    _owner.ImageParam	= param;
				
				ThreadPool.QueueUserWorkItem(new WaitCallback(SaturationWorker), _owner);
			} 
			catch (Exception ex) {
				LoggingError("SaturationManager:Saturation2 - " + ex.ToString());
			}
		}
		
		unsafe private void SaturationWorker(object status)
		{
			// Get the owner parameters
			IProgressCallback	pc		= (IProgressCallback)status;			
			ProgressForm		owner	= (ProgressForm)status;
			
			owner.EditCommand = null;
			
			Bitmap				orgBitmap = null;
			Bitmap				dstBitmap = null;
			
			try {
				// Status Text
				pc.SetText("Adjusting Saturation");

				// Make the backup
				owner.SavedPage = (GraphicPage)owner.AfterPage.Clone();
				
				GraphicLayer layer		= (GraphicLayer)owner.AfterPage.GetLayerAt(0);
				GraphicImage graphic	= (GraphicImage)layer.GetObjectAt(0);
				orgBitmap = graphic.Bitmap;

				int dstWidth	= orgBitmap.Width;
				int dstHeight	= orgBitmap.Height;
				Rectangle rect	= new Rectangle(0, 0, dstWidth, dstHeight);
								
				// Get the length and offset of the output bitmap
				PixelFormat format = orgBitmap.PixelFormat;
				short bytePerPixel	= 4;
				short blueIndex, greenIndex, redIndex, alphaIdex;
				// For a format without a known channel layout, the image is first copied to 32bpp
				// ARGB so the loop reads four bytes per pixel.
				if (!BitmapFilter.GetIndices(format, out alphaIdex, out blueIndex, out greenIndex, out redIndex, out bytePerPixel)) {
					format		   = PixelFormat.Format32bppArgb;
					orgBitmap = orgBitmap.Clone(rect, format);
				}	
												
				// Apply in-place filter and Fill in our results into dst pixel buffer.
				int numPixels = dstWidth * dstHeight;
				int processPixels = 0;	// Pixel processed
				
				pc.Begin(0, numPixels);
				
				dstBitmap = new Bitmap(dstWidth, dstHeight, format);

				BitmapData orgData = orgBitmap.LockBits(rect, ImageLockMode.ReadOnly, format);
				// Row padding in bytes: at 24bpp and width 3, a row uses 9 bytes of a 12-byte
				// stride, so the offset is 3.
				int orgOffset	= orgData.Stride - rect.Width * bytePerPixel;

				BitmapData dstData = dstBitmap.LockBits(rect, ImageLockMode.WriteOnly, format);
				int dstOffset	= dstData.Stride - rect.Width * bytePerPixel;

				HSLParam	param	= (HSLParam)owner.ImageParam;
				
				byte * ptrOrg = (byte *)orgData.Scan0.ToPointer();
				byte * ptrDst = (byte *)dstData.Scan0.ToPointer();

				for (int y = 0; y < rect.Height; y++) {
					for (int x = 0; x < rect.Width; x++) {
						// Each channel is read at its format-specific byte index inside the
						// current pixel.
						HSL hslColor = HSL.FromRGB(*(ptrOrg + redIndex), *(ptrOrg + greenIndex), *(ptrOrg + blueIndex));
						hslColor.Saturation = hslColor.Saturation * param.Saturation;
						Color color = (Color)hslColor.RGB;
						*(ptrDst + redIndex)	= color.R;
						*(ptrDst + greenIndex)	= color.G;
						*(ptrDst + blueIndex)	= color.B;
						*(ptrDst + alphaIdex)	= color.A;

						ptrOrg += bytePerPixel;
						ptrDst += bytePerPixel;
					}
					// Skips the padding so the pointers start the next row at its first pixel.
					ptrOrg += orgOffset;
					ptrDst += dstOffset;
					processPixels += dstWidth;
					pc.StepTo(processPixels);
					
					// Breaking rather than returning still unlocks both bitmaps and publishes the
					// page; rows not reached keep the new bitmap's initial contents.
					if (pc.IsAborting)
						break;
				}
				
				orgBitmap.UnlockBits(orgData);
				dstBitmap.UnlockBits(dstData);

				// Setup the preview image as a new raster image object
				GraphicImage newGraphic = new GraphicImage(dstBitmap);

				GraphicLayer newLayer = new GraphicLayer();
				newLayer.AddObject(newGraphic);

				GraphicPage newPage	= new GraphicPage(new PointF(0f,0f), dstBitmap.Size);
				newPage.AddLayer(newLayer);
				
				GraphicLayer actLayer = new GraphicLayer();
				actLayer.IsActive = true;					

				newPage.AddLayer(actLayer);
				newPage.ActiveLayerNumber = 1;
				
			 	owner.AfterPage	= newPage;
			 				 	
			 	// Set the edit command to the owner form which is needed by ImagePerferenceDialog to
			 	// cancel the changes.
	 			owner.EditCommand = new ColorEnhanceCommand(owner.SavedPage,				// 1st page
																  owner.AfterPage);		// 2nd page
			      
			} 
			catch (ThreadAbortException ex) {
				LoggingError("SaturationManager:SaturationWorker - " + ex.ToString());
			} 
			catch (ThreadInterruptedException ex) {
				LoggingError("SaturationManager:SaturationWorker - " + ex.ToString());
			} 
			finally {
				// The progress is ended first, then both bitmap references are disposed.
				if (pc != null)
					pc.End();
					
				if (orgBitmap != null) 
					orgBitmap.Dispose();

				if (dstBitmap != null) 
					dstBitmap.Dispose();
			}
		}
		
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}				
	}
}
