/*
 * CloneParams carries a destination rectangle and a mask bitmap, and CloneManager flattens the
 * form's current page into a single image. Clone queues CloneWorker on the thread pool with the
 * owner form. The worker removes the first object of layer 1, rasterizes AfterPage to a 32-bit
 * ARGB bitmap and replaces AfterPage with a new two-layer page. It then stores a CloneCommand that
 * pairs SavedPage with the new page.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;


namespace BrileTor.FilterManager
{
	public class CloneParams : ImageParam
	{
		public Rectangle destRect;
		public Bitmap maskImage;
		public CloneParams()
		{
			// Both fields start empty: the rectangle is Rectangle.Empty and there is no mask.
			destRect = Rectangle.Empty;
			maskImage = null;
		}		
	}


	public class CloneManager : IDisposable
	{
		ProgressForm _owner;
		public CloneManager(ProgressForm owner)
		{
			this._owner = owner;
		}

		public void Dispose()
		{
			this._owner = null;
			return;
		}

		public void Clone()
		{
			try
			{
				ThreadPool.QueueUserWorkItem( new WaitCallback( CloneWorker ), this._owner );
			}
			catch(Exception)
			{
			}
		}

		private void CloneWorker( Object status)
		{
			IProgressCallback OwnerStatus = status as IProgressCallback;
			ProgressForm Caller = (ProgressForm)status;
			Caller.EditCommand = null;

			try
			{
				OwnerStatus.SetText("Clone");
				GraphicLayer gMaskLayer = Caller.AfterPage.GetLayerAt(1);
				// Layer 1 must hold at least one object; its first object is removed before
				// rasterizing, so it does not appear in the result.
				gMaskLayer.RemoveObject(gMaskLayer.GetObjectAt(0));

				int progessTotal = 3;
				// Progress runs in steps from 1 to 3: step 2 after rasterizing and step 3 after
				// building the new page.
				OwnerStatus.Begin( 1, progessTotal );

				Bitmap destImage = Caller.AfterPage.Rasterize(Caller.AfterPage.Width, Caller.AfterPage.Height, PixelFormat.Format32bppArgb);
				OwnerStatus.StepTo(2);

				GraphicImage gDestImage = new GraphicImage(destImage);
				
				GraphicLayer gDestLayer = new GraphicLayer();
				gDestLayer.AddObject(gDestImage);

				GraphicPage gDestPage = 
					new GraphicPage( new PointF(0,0), destImage.Size);
				gDestPage.AddLayer(gDestLayer);

                GraphicLayer newLayer = new GraphicLayer();
                newLayer.IsActive = true;
                gDestPage.AddLayer(newLayer);

                gDestPage.ActiveLayerNumber = 1;

                
				Caller.AfterPage = gDestPage;

				OwnerStatus.StepTo(3);
				
				Caller.EditCommand = new CloneCommand(Caller.SavedPage,Caller.AfterPage);
			}
			catch(System.Threading.ThreadAbortException exc)
			{
				LoggingError("CloneManager:CloneWorker - " 
					+ exc.ToString());
			}
			catch(System.Threading.ThreadInterruptedException exc)
			{
				LoggingError("CloneManager:CloneWorker - " 
					+ exc.ToString());
			}
			finally
			{
				if (OwnerStatus != null) OwnerStatus.End();

			}
		   
		}
		private void LoggingError(String msg)
		{
			Utils.LogginError( msg );
		}

	}
}
