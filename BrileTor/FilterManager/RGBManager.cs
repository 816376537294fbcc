/*
 * Applies brightness, contrast, sharpen and per-channel gamma adjustments to the first image on
 * the owner's saved page, working on a thread-pool thread. RGB stores both parameter sets on the
 * ProgressForm and passes that form as the work-item state; the worker casts it both to
 * IProgressCallback, for progress and abort checks, and to ProgressForm, for the pages and
 * parameters. The worker copies the bitmap, applies only the adjustments that differ from their
 * neutral values in a fixed order, then publishes the result as AfterPage together with an
 * ImageCommand that can restore the earlier page and parameters.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;

using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager {
	/// <summary>
	/// Summary description for RGBManager.
	/// </summary>
	public class RGBManager : IDisposable
	{
		private ProgressForm		_owner = null;

		public RGBManager(ProgressForm owner)
		{
			_owner = owner;
		}
		
		#region IDiposable interface
		public void Dispose()
		{
			_owner = null;
		}
		#endregion
		
		public void RGB(ImageParms param, ImageParms prevParam)
		{
			try {
				_owner.ImageParam		= param;
				_owner.PrevImageParam	= prevParam;
				ThreadPool.QueueUserWorkItem(new WaitCallback(RGBWorker), _owner);
			} 
			catch (Exception ex) {
				LoggingError("RGBManager:RGB - " + ex.ToString());
			}
		}
		
		private void RGBWorker(object status)
		{
			// Get the owner parameters
			IProgressCallback	pc			= (IProgressCallback)status;			
			ProgressForm		owner		= (ProgressForm)status;
			Bitmap				orgBitmap	= null;
			Bitmap				newBitmap	= null;
			// Cloned before AfterPage is replaced, so the command built at the end receives the
			// page as it stood before this run.
			GraphicPage			prevPage	= (GraphicPage)owner.AfterPage.Clone();
			
			owner.EditCommand = null;		
			
			try {
				// Status Text
				pc.SetText("Adjusting Photo");

				// It works only for the preview mode
				GraphicLayer layer		= (GraphicLayer)owner.SavedPage.LayerList[0];
				GraphicImage graphic	= (GraphicImage)layer.GetObjectAt(0);
				
				int srcWidth	= graphic.Bitmap.Width;
				int srcHeight	= graphic.Bitmap.Height;
				Rectangle rect	= new Rectangle(0, 0, srcWidth, srcHeight);

				short bytePerPixel	= 4;
				short blueIndex, greenIndex, redIndex, alphaIdex;
				
				// Get the length and offset of the output bitmap
				PixelFormat	format = graphic.Bitmap.PixelFormat;

				// When GetIndices reports no channel layout for the source format, the working
				// copy is converted to 32bpp ARGB instead.
				if (!BitmapFilter.GetIndices(format, out alphaIdex, out blueIndex, out greenIndex, out redIndex, out bytePerPixel)) {
					format		   = PixelFormat.Format32bppArgb;
				}	
												
				// Creat the apply filter.
				newBitmap		= graphic.Bitmap.Clone(rect, format);

				// Only non-neutral values count: Brightness 0, Contrast 100, Sharpen 0 and gamma 1
				// per channel. For example, Brightness 10 with Red 1.2 gives nApply 2 and a
				// progress range of 0 to 2.
				int nApply = 0;	// Number af filter to apply
				int nCompleted = 0;
				
				ImageParms	param		= (ImageParms)owner.ImageParam;
				ImageParms	prevParam	= (ImageParms)owner.PrevImageParam;
				
				if (param.Brightness != 0) {
					nApply++;
				}

				if (param.Contrast != 100) {
					nApply++;
				}

				if (param.Sharpen != 0) {
					nApply++;
				}
				
				if (param.Red != 1 || param.Green != 1 || param.Blue != 1) {
					nApply++;
				}
				
				// When every value is neutral the range is 0 to 0, and the page is still rebuilt
				// from the unchanged copy.
				pc.Begin(0, nApply);

				if (param.Brightness != 0) {
					BitmapFilter.Brightness(newBitmap, param.Brightness);
					nCompleted++;
					pc.StepTo(nCompleted);
					
					// Returning here skips building the new page; the finally block still ends the
					// progress, and EditCommand stays null from the reset above.
					if (pc.IsAborting)
						return;
				}

				if (param.Contrast != 100) {
					// In the default unchecked context the sbyte cast keeps only the low byte, so
					// Contrast arrives unchanged only within -128 to 127.
					BitmapFilter.Contrast(newBitmap, (sbyte)param.Contrast);
					nCompleted++;
					pc.StepTo(nCompleted);

					if (pc.IsAborting)
						return;
				}

				if (param.Sharpen != 0) {
					// Sharpen returns a new bitmap, so the reference is replaced; the other
					// filters change newBitmap in place.
					newBitmap = BitmapFilter.Sharpen(newBitmap, param.Sharpen);
					nCompleted++;
					pc.StepTo(nCompleted);

					if (pc.IsAborting)
						return;
				}
				
				if (param.Red != 1 || param.Green != 1 || param.Blue != 1) {
					BitmapFilter.Gamma(newBitmap, param.Red, param.Green, param.Blue);
					nCompleted++;
					pc.StepTo(nCompleted);
					
					if (pc.IsAborting)
						return;
				}

				// Create a new graphic image
				GraphicImage newGraphic		= new GraphicImage(newBitmap);
				GraphicLayer backLayer		= new GraphicLayer();
				backLayer.AddObject(newGraphic);

				// Layer 0 holds the image and layer 1 is an empty active layer, which becomes the
				// active layer number 1.
				GraphicPage newPage		= new GraphicPage(new PointF(0f,0f), newBitmap.Size);
				newPage.AddLayer(backLayer);
				
				GraphicLayer selectLayer	= new GraphicLayer();
				selectLayer.IsActive = true;
				newPage.AddLayer(selectLayer);
				
				newPage.ActiveLayerNumber = 1;
				
				owner.AfterPage	= newPage;
			 	
			 	// Set the edit command to the owner form which is needed by ImagePerferenceDialog to
			 	// cancel the changes.
	 			owner.EditCommand = new ImageCommand(prevPage, owner.AfterPage, prevParam, param);
			      
			} 
			catch (ThreadAbortException ex) {
				// Only abort and interrupt exceptions are caught here; any other exception leaves
				// the worker.
				LoggingError("RGBManager:RGBWorker - " + ex.ToString());
			} 
			catch (ThreadInterruptedException ex) {
				LoggingError("RGBManager:RGBWorker - " + ex.ToString());
			} 
			finally {
				// The finally block runs on normal completion, on an early return and on a caught
				// exception, and it always ends the progress last.
				if (prevPage != null)
					prevPage.Dispose();
					
				if (orgBitmap != null)
					orgBitmap.Dispose();

				if (newBitmap != null)
					newBitmap.Dispose();

				if (pc != null)
					pc.End();
			}
		}
		
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
		
	}	
}
