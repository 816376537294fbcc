/*
 * Adds a repeating texture to the saved image by offsetting each pixel's red, green and blue
 * values by an entry from a fixed table. The constructor loads that table as comma-separated
 * 16-bit integers from data\Predefined\canvas.txt under the application folder. CanvasEffect
 * queues CanvasEffectWorker on the thread pool only if the load succeeded. The worker reads the
 * image from SavedPage, takes depth and direction from the form's CanvasParams, writes a new
 * bitmap and replaces AfterPage with a two-layer page. It then stores a CanvasEffectCommand
 * holding a clone of the previous AfterPage, the new page, and the previous and current
 * parameters.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;


namespace BrileTor.FilterManager
{
	/// <summary>
	/// Applies a canvas texture effect to the image.
	/// </summary>
	public class CanvasEffectManager : IDisposable
	{
		/// <summary>
		/// The worker reads these texture values as a 128 by 128 grid; its indices reach 16383, so
		/// the file is expected to hold at least 16384 entries.
		/// </summary>
		short[] fixeddata;
		ProgressForm _owner;
		/// <summary>
		/// Records whether the table loaded, and gates whether CanvasEffect queues any work.
		/// </summary>
		bool bInitialized;
		public CanvasEffectManager(ProgressForm owner)
		{
			this._owner = owner;
			this.bInitialized = ReadFixedData();
		}

		public void Dispose()
		{
			this._owner = null;
		}

		private bool ReadFixedData()
		{
			bool success = false;
			try
			{
				String filePath = Path.Combine(Application.StartupPath, @"data\Predefined\canvas.txt");
				StreamReader sr = File.OpenText(filePath); 
				String inputData = sr.ReadToEnd();
				sr.Close();
				// An entry that is not a valid Int16, including an empty one left by a trailing
				// comma, makes Convert.ToInt16 throw, and the whole load then reports failure.
				String[] temp = inputData.Split( new Char [] {','} );
				fixeddata = new short[temp.Length];
				for( int i = 0; i < temp.Length; i++)
				{
					fixeddata[i] = Convert.ToInt16(temp[i]);
				}
				success = true;
			}
			catch(Exception exc)
			{
				LoggingError("CanvasEffectManager:ReadFixedData - " 
					+ exc.ToString());
				success = false;
			}
			return success;
		}

		public void CanvasEffect()
		{
			try
			{
				if(this.bInitialized)
				{
					ThreadPool.QueueUserWorkItem( new WaitCallback( this.CanvasEffectWorker ), this._owner );
				}
				else
				{
					MessageBox.Show(
						"The Canvas Effect Manager was not initiliazed properly. This is a fatal error. Please contact technical support for help.",
						"Canvas Effect Manager Warning", MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
			catch(Exception exc)
			{
				LoggingError("CanvasEffectManager:CanvasEffect - " 
					+ exc.ToString());
			}
		}

		private void CanvasEffectWorker( Object status)
		{
			IProgressCallback OwnerStatus = status as IProgressCallback;
			ProgressForm Caller = (ProgressForm)status;
			Caller.EditCommand = null;
			FastBitmap fSrc = null;
			FastBitmap fDst = null;
			// Taken before the work starts, so the command records the page as it was before this
			// run.
			GraphicPage tPage = (GraphicPage)Caller.AfterPage.Clone();
			try
			{
				OwnerStatus.SetText("Applying Canvas Effect");
				// The input is the first object of SavedPage's layer 0, not the current AfterPage.
				GraphicLayer layer = Caller.SavedPage.GetLayerAt(0);
				GraphicImage gImage = (GraphicImage) layer.GetObjectAt( 0);
				System.Drawing.Bitmap image = gImage.Bitmap;
				Color color = new Color();
				CanvasParams gCanvasParam = (CanvasParams)Caller.ImageParam;
				CanvasParams gCanvasPrevParam = (CanvasParams)Caller.PrevImageParam;
				// Example: a depth of 4 gives a factor of 1.0, so a table value of -20 lowers each
				// channel by 20.
				float depth = gCanvasParam.depth * 0.25f;
			
				int fixedIxStepping;
				int fixedIyStepping;
				int fixedStartingIndex;
				int x,y;
				// Direction sets how the two counters walk the table: Up reads each row forward,
				// Down reads each row backward from 127, and Left and Right swap the two roles so
				// the table is read transposed, with Right also running from 127. Any other value
				// falls back to Up.
				switch(gCanvasParam.direction)
				{
					case Directions.Up:
						fixedIxStepping = 1;
						fixedIyStepping = 128;
						fixedStartingIndex = 0;
						break;
					case Directions.Down:
						fixedIxStepping = -1;
						fixedIyStepping = 128;
						fixedStartingIndex = 127;
						break;
					case Directions.Left:
						fixedIxStepping = 128;
						fixedIyStepping = 1;
						fixedStartingIndex = 0;
						break;
					case Directions.Right:
						fixedIxStepping = 128;
						fixedIyStepping = -1;
						fixedStartingIndex = 127;
						break;
					default:
						fixedIxStepping = 1;
						fixedIyStepping = 128;
						fixedStartingIndex = 0;
						break;
				}

				fDst = new FastBitmap(image);
				int width = fDst.Width;
				int height = fDst.Height;
				fSrc = new FastBitmap(width, height, fDst.PixelFormat);
				
				int progessTotal = width * height;
				int progessCnt = 0;
				OwnerStatus.Begin( 0, progessTotal );
                fDst.Lock();
                fSrc.Lock();
                // curFixedIdx advances once per pixel down a column and wraps at 128 without
                // resetting between columns; fixedY advances once per column and also wraps at
                // 128.
                int curFixedIdx = 0;
                int fixedY = 0;
                float alteredVal;
                int iRed;
                int iGreen;
                int iBlue;

                for (x = 0; x < width; x++)
				{
					for( y = 0; y < height; y++)
					{
						color = fDst.GetPixel(x,y);

						// The same table value is added to all three channels, and each sum goes
						// through Mathematics.CLAMP0255 before it is used as a channel value.
						alteredVal = color.R + depth * fixeddata[curFixedIdx * fixedIxStepping + fixedY*fixedIyStepping + fixedStartingIndex];
						iRed = Mathematics.CLAMP0255(alteredVal);

						alteredVal = color.G + depth * fixeddata[curFixedIdx * fixedIxStepping + fixedY*fixedIyStepping + fixedStartingIndex];
						iGreen = Mathematics.CLAMP0255(alteredVal);

						alteredVal = color.B + depth * fixeddata[curFixedIdx * fixedIxStepping + fixedY*fixedIyStepping + fixedStartingIndex];
						iBlue = Mathematics.CLAMP0255(alteredVal);

						curFixedIdx++;
						if (curFixedIdx == 128)
							curFixedIdx = 0;

                        fSrc.SetPixel(x, y, Color.FromArgb(color.A, iRed, iGreen, iBlue));
					}
					fixedY++;
					if (fixedY == 128)
						fixedY = 0;

					// Progress and the abort flag are checked per column; an abort unlocks both
					// bitmaps and throws, so the catch logs it and AfterPage is left as it was.
					progessCnt += height;
					OwnerStatus.StepTo(progessCnt);
					if ( OwnerStatus.IsAborting )
					{
                        fDst.Unlock();
					    fSrc.Unlock();
						throw new Exception();
					}
				}
                fDst.Unlock();
                fSrc.Unlock();

                GraphicImage gDestImage = new GraphicImage(fSrc.Image);

				GraphicLayer gDestLayer = new GraphicLayer();
				gDestLayer.AddObject(gDestImage);

				// Same layout as the other filters: the image in layer 0 and an empty active layer
				// 1.
				GraphicPage gDestPage = 
					new GraphicPage( new PointF(0,0), fSrc.Image.Size);
				gDestPage.AddLayer(gDestLayer);

                GraphicLayer newLayer = new GraphicLayer();
                newLayer.IsActive = true;
                gDestPage.AddLayer(newLayer);

                gDestPage.ActiveLayerNumber = 1;

                Caller.AfterPage = gDestPage;
				Caller.EditCommand = new CanvasEffectCommand(tPage, Caller.AfterPage,gCanvasPrevParam,gCanvasParam );
			}
			catch(System.Threading.ThreadAbortException exc)
			{
				LoggingError("CanvasEffectManager:CanvasEffectWorker - " 
					+ exc.ToString());
			}
			catch(Exception exc)
			{
				LoggingError("CanvasEffectManager:CanvasEffectWorker - " 
					+ exc.ToString());
			}
			finally
			{
				if (tPage != null) tPage.Dispose();
				if (fSrc != null) fSrc.Dispose();
				if (fDst != null) fDst.Dispose();
				if (OwnerStatus != null) OwnerStatus.End();
			}
		   
		}

		/// <summary>
		/// Calls Utility class to log error.
		/// </summary>
		/// <param name="msg">Error message</param>
		private void LoggingError(String msg)
		{
			Utils.LogginError( msg );
		}


	}
}
