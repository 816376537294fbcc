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
	/// Summary description for OilPaintingEffectManager.
	/// </summary>
	public partial class OilPaintingEffectManager : IDisposable
	{
		/// <summary>
		/// Owner form doubles as the progress callback; Dispose only drops this reference and never
		/// disposes the form.
		/// </summary>
		private ProgressForm		_owner = null;

		public OilPaintingEffectManager(ProgressForm owner)
		{
			_owner = owner;
		}
		
		#region IDiposable interface
		public void Dispose()
		{
			_owner = null;
		}
		#endregion
		
		public void OilPaintingEffect()
		{
			try {
				// The worker runs on a pool thread and receives the owner as its state, so the
				// owner must implement IProgressCallback or the casts in the worker throw.
				ThreadPool.QueueUserWorkItem(new WaitCallback(OilPaintingEffectWorker), _owner);
			} 
			catch (Exception ex) {
				LoggingError("OilPaintingEffectManager:OilPaintingEffect - " + ex.ToString());
			}		
		}
		
		private void OilPaintingEffectWorker(object status)
		{
			// Get the owner parameters
			IProgressCallback	pc = (IProgressCallback)status;			
			ProgressForm		owner = (ProgressForm)status;
			
			owner.EditCommand = null;
		
			FastBitmap			dstBitmap = null;
			FastBitmap			srcBitmap = null;
			// Snapshot of the current preview taken before AfterPage is replaced; it becomes the
			// first page of the undo command.
			GraphicPage			prevPage = (GraphicPage)owner.AfterPage.Clone();
			
			try {
				// Status Text
				pc.SetText("Applying Oil Painting Effect");

				// Get the source bitmap
				GraphicLayer layer			= (GraphicLayer)owner.SavedPage.GetLayerAt(0);
				// Always reads SavedPage, so repeated runs start from the saved image rather than
				// compounding on the previous preview.
				GraphicImage graphic		= (GraphicImage)layer.GetObjectAt(0);
				OilPaintingParams param		= (OilPaintingParams)owner.ImageParam;
				OilPaintingParams prevParam = (OilPaintingParams)owner.PrevImageParam;
				
				srcBitmap       = new FastBitmap(graphic.Bitmap);
				int width		= srcBitmap.Width;
				int height		= srcBitmap.Height;

				dstBitmap		= new FastBitmap(width, height, srcBitmap.PixelFormat);

				// Progress range is in pixels; the apply routines are expected to step within
				// 0..width*height.
				int numPixels  = width * height;
				
				pc.Begin(0, numPixels);
				
				bool result = false;
				
				if (param.useIntensity == true)
					result = ApplyOilEffectIntensity(srcBitmap, dstBitmap, param.maskSize, pc);
				else
					result = ApplyOilEffect(srcBitmap, dstBitmap, param.maskSize, pc);

				// On a false result no page or command is built, so EditCommand stays null as
				// cleared at the top.
				if (result == true) {
					// Setup the preview image as a new raster image object
					GraphicImage newGraphic = new GraphicImage(dstBitmap.Image);

					GraphicLayer newLayer = new GraphicLayer();
					newLayer.AddObject(newGraphic);

					GraphicPage newPage	= new GraphicPage(new PointF(0F, 0F), dstBitmap.Image.Size);
					newPage.AddLayer(newLayer);

					GraphicLayer actLayer = new GraphicLayer();
					actLayer.IsActive = true;					

					newPage.AddLayer(actLayer);
					// Layer 1 is the empty active layer on top of the image layer at index 0.
					newPage.ActiveLayerNumber = 1;
					
			 		owner.AfterPage	= newPage;
			 				 	
			 		// Set the edit command to the owner form which is needed by ImagePerferenceDialog to
			 		// cancel the changes.
	 				owner.EditCommand = new OilPaintingEffectCommand(prevPage,				// 1st page
																  owner.AfterPage,			// 2nd page
															      prevParam,				// 1st param
															      param);					// 2nd param
			    }
				
			} 
			catch (ThreadAbortException ex) {
				// Only abort and interrupt are caught; any other exception escapes the pool thread
				// after the finally runs.
				LoggingError("OilPaintingEffectManager:OilPaintingEffectWorker - " + ex.ToString());
			} 
			catch (ThreadInterruptedException ex) {
				LoggingError("OilPaintingEffectManager:OilPaintingEffectWorker - " + ex.ToString());
			} 
			finally {
				// The finally always disposes dstBitmap, whose Image was handed to the new page,
				// and prevPage, which the command holds.
				if (prevPage != null) 
					prevPage.Dispose();
					
				if (dstBitmap != null) 
					dstBitmap.Dispose();
				
				if (srcBitmap != null) 
					srcBitmap.Dispose();

				if (pc != null)
					pc.End();
			}
		}
		
		/// <summary>
		/// ResetHistogram reset histogram buffer to zero
		/// </summary>
		private void ResetHistogram(int[] Cnt, int[,] histogram)
		{
			// reset
			int i, j;
			// Cnt has four slots and histogram four rows of 256 levels.
			for (i = 0; i < 4; i++) {
				Cnt[i] = 0;
			}

			for (i = 0; i < 4; i++) {
				for (j = 0; j < 256; j++) {
					histogram[i, j] = 0;
				}
			}
		}
		
		/// <summary>
		/// ResetHistogram reset histogram buffer to zero
		/// </summary>
		private void ResetHistogram(int[] histogram)
		{
			// reset
			for (int i = 0; i < 256; i++) {
				histogram[i] = 0;
			}
		}
		
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
	}
}
