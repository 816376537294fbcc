/*
 * Stretches each color channel of the progress form's first image so that the occupied part of its
 * histogram fills the full 0 to 255 scale. AutoLevel queues AutoLevelWorker on the thread pool and
 * passes the owner form, which holds the pages and also acts as the IProgressCallback for status
 * text, progress and abort checks. The worker stores a Clone of AfterPage in SavedPage and derives
 * low and high input bounds per channel from a Histogram. It then remaps every pixel linearly into
 * a new bitmap and replaces AfterPage with a new two-layer page. On success EditCommand holds a
 * LevelCommand built from the saved and new pages; on abort or error it stays null and the failure
 * is logged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;

using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;

namespace BrileTor.FilterManager
{
	/// <summary>
	/// Handles auto level adjustment.
	/// </summary>
	public class AutoLevelManager : IDisposable
	{
		/// <summary>
		/// Progress form holding this manager.
		/// </summary>
		private ProgressForm _owner;

		/// <summary>
		/// Initiazed a new instance of AutoLevelManager class with an owner
		/// </summary>
		/// <param name="owner">Progress form holding this manager.</param>
		public AutoLevelManager(ProgressForm owner)
		{
			this._owner = owner;
		}

		/// <summary>
		/// Disposes AutoLevelManager class.
		/// </summary>
		public void Dispose()
		{
			this._owner = null;
		}

		/// <summary>
		/// Sets up worker thread and threadpool to perform auto level adjustment.
		/// </summary>
		public void AutoLevel()
		{
			try
			{
				// Runs the work off the calling thread; the owner form is the callback state and
				// becomes the worker's status argument.
				ThreadPool.QueueUserWorkItem( new WaitCallback( AutoLevelWorker ), this._owner );
			}
			catch(Exception exc)
			{
				LoggingError("AutoLevelManager:AutoLevel - " 
					+ exc.ToString());
			}
		}


		/// <summary>
		/// Auto levels the original image.
		/// </summary>
		/// <param name="status">Progress form holding this manager.</param>
		private void AutoLevelWorker(Object status)
		{
			// The same object is used twice, as IProgressCallback for reporting and as
			// ProgressForm for the pages; EditCommand is cleared first so a run that fails leaves
			// no command behind.
			IProgressCallback OwnerStatus = status as IProgressCallback;
			ProgressForm Caller = (ProgressForm)status;
			Caller.EditCommand = null;

			FastBitmap fSrc = null;
			FastBitmap fDst = null;
			try
			{
				OwnerStatus.SetText("Adjusting Levels...");
				
				// The pre-edit page is kept before anything changes; LevelCommand later pairs it
				// with the new page.
				Caller.SavedPage = (GraphicPage) Caller.AfterPage.Clone();
				GraphicLayer layer = Caller.AfterPage.GetLayerAt(0);
				GraphicImage gImage = (GraphicImage) layer.GetObjectAt( 0);
				System.Drawing.Bitmap image = gImage.Bitmap;

				// fDst wraps the existing image and is only read from, while fSrc is a new bitmap
				// of the same size and pixel format that receives the output.
				fDst = new FastBitmap(image);
				PixelFormat format = fDst.PixelFormat;
				Color pixel;
				int width = fDst.Width;
				int height = fDst.Height;
				fSrc = new FastBitmap(width, height, fDst.PixelFormat);
				// Levels 0 and 255 are left out of the peak search, and AREA_CUTOFF is the
				// fraction of the peak count that a level must exceed to count as occupied.
				const int DOWN_CUTOFF = 1;
				const int UP_CUTOFF  = 255;
				const double AREA_CUTOFF = 0.005;
				int x,y;
				// Progress is counted in pixels: each finished column adds height, so the last
				// column reaches width * height.
				int progessTotal = width * height;
				int progessCnt = 0;
				OwnerStatus.Begin( 0, progessTotal );

				// Input bounds start at the full 0 to 255 range and output bounds stay fixed at 0
				// and 255; a bound keeps its default if no level passes the threshold.
				int red_int_1 = 0;
				int red_int_2 = 255;
				int green_int_1 = 0;
				int green_int_2 = 255;
				int blue_int_1 = 0;
				int blue_int_2 = 255;
				int red_out_1 = 0;
				int red_out_2 = 255;
				int green_out_1 = 0;
				int green_out_2 = 255;
				int blue_out_1 = 0;
				int blue_out_2 = 255;
				Histogram histogram = new Histogram(image, 4);
				histogram.Calculate();
				int level;
				double max = 0;
				double value;
				int channel = 1;
				// Finds the largest histogram count for channel 1 over levels 1 to 254.
				for(level = DOWN_CUTOFF; level < UP_CUTOFF; level++)
				{
					value = histogram.values[channel,level];
					if (value > max)
						max = value;
				}
				// Example: a peak of 10000 pixels gives a threshold of 50, so tail levels holding
				// 50 pixels or fewer are treated as empty.
				max = AREA_CUTOFF  * max;

				// The first level above the threshold, scanning up from 1, becomes the low input
				// bound.
				for(level = DOWN_CUTOFF; level < UP_CUTOFF; level++)
				{
					value = histogram.values[channel,level];
					if (value > max)
					{
						red_int_1 = level;
						break;
					}
				}
				// Scanning down from 254, the first level above the threshold becomes the high
				// input bound.
				for(level = UP_CUTOFF-1; level > 0; level--)
				{
					value = histogram.values[channel,level];
					if (value > max)
					{
						red_int_2 = level;
						break;
					}
				}

				// Channel 2 runs the same three loops and feeds the green bounds; channel 3 below
				// feeds the blue bounds.
				channel = 2;
				for(level = DOWN_CUTOFF; level < UP_CUTOFF; level++)
				{
					value = histogram.values[channel,level];
					if (value > max)
						max = value;
				}
				max = AREA_CUTOFF  * max;

				for(level = DOWN_CUTOFF; level < UP_CUTOFF; level++)
				{
					value = histogram.values[channel,level];
					if (value > max)
					{
						green_int_1 = level;
						break;
					}
				}
				for(level = UP_CUTOFF-1; level > 0; level--)
				{
					value = histogram.values[channel,level];
					if (value > max)
					{
						green_int_2 = level;
						break;
					}
				}

				channel = 3;
				for(level = DOWN_CUTOFF; level < UP_CUTOFF; level++)
				{
					value = histogram.values[channel,level];
					if (value > max)
						max = value;
				}
				max = AREA_CUTOFF  * max;

				for(level = DOWN_CUTOFF; level < UP_CUTOFF; level++)
				{
					value = histogram.values[channel,level];
					if (value > max)
					{
						blue_int_1 = level;
						break;
					}
				}
				for(level = UP_CUTOFF-1; level > 0; level--)
				{
					value = histogram.values[channel,level];
					if (value > max)
					{
						blue_int_2 = level;
						break;
					}
				}
				// A channel is remapped only if one of its bounds moved from the default; because
				// the high scan starts at 254, finding any level there already sets the flag.
				bool red_auto = ( red_int_1 != 0 || red_int_2 != 255 || red_out_1 != 0 || red_out_2 != 255 );
				bool green_auto = ( green_int_1 != 0 || green_int_2 != 255 || green_out_1 != 0 || green_out_2 != 255 );
				bool blue_auto = ( blue_int_1 != 0 || blue_int_2 != 255 || blue_out_1 != 0 || blue_out_2 != 255 );


				double red_low_in  = 0;
				double red_low_out  = 0;
				double green_low_in  = 0;
				double green_low_out  = 0;
				double blue_low_in  = 0;
				double blue_low_out  = 0;

				// Slope and offset of the line through (low in, 0) and (high in, 255). Example:
				// bounds 20 and 220 give slope 1.275 and offset -25.5, so an input of 120 maps to
				// 127.5, which is cast to 127. With equal bounds both stay 0, and every value then
				// falls into one of the two clamp branches.
				if ( red_int_2 != red_int_1 )
				{
					red_low_in = ((double)(red_out_2 - red_out_1)) / (red_int_2 - red_int_1);
					red_low_out = (red_out_1 - ( red_low_in * red_int_1 ));
				}
				if ( green_int_2 != green_int_1 )
				{
					green_low_in = ((double)(green_out_2 - green_out_1)) / (green_int_2 - green_int_1);
					green_low_out = (green_out_1 - ( green_low_in * green_int_1 ));
				}
				if ( blue_int_2 != blue_int_1 )
				{
					blue_low_in = ((double)(blue_out_2 - blue_out_1)) / (blue_int_2 - blue_int_1);
					blue_low_out = (blue_out_1 - ( blue_low_in * blue_int_1 ));
				}

                // Both bitmaps stay locked for the whole pixel loop and are unlocked on both the
                // abort path and the normal path.
                fDst.Lock();
                fSrc.Lock();
				int r, g, b;
				for ( x = 0; x < width; x++)
				{
					for( y = 0; y < height; y++)
					{
						pixel = fDst.GetPixel(x,y);
						r = pixel.R;
						if ( red_auto )
						{
							// Values at or above the high bound go to 255, values at or below the
							// low bound go to 0, and the rest follow the line.
							if (r >= red_int_2)
								r = red_out_2;
							else if (r <= red_int_1)
								r = red_out_1;
							else
								r = (byte) ( red_low_in * r + red_low_out);
						}
						
						g = pixel.G;
						if ( green_auto )
						{
							if (g >= green_int_2)
								g = green_out_2;
							else if (g <= green_int_1)
								g = green_out_1;
							else
								g= (byte) ( green_low_in * g + green_low_out);
						}

						b = pixel.B;
						if ( blue_auto )
						{
							if (b >= blue_int_2)
								b = blue_out_2;
							else if (b <= blue_int_1)
								b = blue_out_1;
							else
								b = (byte) ( blue_low_in * b + blue_low_out);
						}

						// Alpha is copied unchanged; only the color channels are remapped.
						Color nc = Color.FromArgb(pixel.A,r,g,b);
                        fSrc.SetPixel(x, y, nc);
					}
					// Progress and the abort flag are checked once per column; an abort unlocks
					// both bitmaps and throws, so the general catch logs it and AfterPage is not
					// replaced.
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
                Bitmap destImage = fSrc.Image;
				GraphicImage gDestImage = new GraphicImage(destImage);

				GraphicLayer gDestLayer = new GraphicLayer();
				gDestLayer.AddObject(gDestImage);

				// The result page holds the image in layer 0 and an empty active layer 1 above it.
				GraphicPage gDestPage = 
					new GraphicPage( new PointF(0,0), destImage.Size);
				gDestPage.AddLayer(gDestLayer);

                GraphicLayer newLayer = new GraphicLayer();
                newLayer.IsActive = true;
                gDestPage.AddLayer(newLayer);

                gDestPage.ActiveLayerNumber = 1;


                Caller.AfterPage = gDestPage;
				
				// This is set last, so EditCommand is non-null only after a complete run.
				Caller.EditCommand = new LevelCommand(Caller.SavedPage,Caller.AfterPage);
			}
			catch(System.Threading.ThreadAbortException exc)
			{
				LoggingError("AutoLevelManager:AutoLevelWorker - " 
					+ exc.ToString());
			}
			catch(Exception exc)
			{
				LoggingError("AutoLevelManager:AutoLevelWorker - " 
					+ exc.ToString());
			}
			finally
			{
				// End is called on success, abort and error alike.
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
