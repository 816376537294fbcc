/*
 * Turns the first image on the progress form's current page into a sepia copy on a thread-pool
 * thread, so Sepia returns at once. The owner form serves two roles: as ProgressForm it holds the
 * pages and the result, and as IProgressCallback it receives progress text, steps and the abort
 * flag. The worker first saves a clone of AfterPage into SavedPage. It then recolours the pixels
 * into a new bitmap, replaces AfterPage with a page built around that bitmap, and finally stores a
 * SepiaCommand pairing the saved and new pages.
 */
using System;
using System.Drawing;
using System.Threading;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;

namespace BrileTor.FilterManager {
    public class SepiaManager : IDisposable 
    {
        /// <summary>
        /// Form handed to the worker as its state object; Sepia reads it at call time and Dispose
        /// clears it.
        /// </summary>
        private ProgressForm _owner;

        public SepiaManager(ProgressForm owner) 
        {
            this._owner = owner;
        }

        public void Dispose()
        {
            this._owner = null;
        }

        public void Sepia() 
        {
            try 
            {
                // Only queueing happens here, so an exception from this call is about queueing;
                // errors inside the worker are caught and logged by SepiaWorker itself.
                ThreadPool.QueueUserWorkItem(new WaitCallback(SepiaWorker), _owner);
            }
            catch (Exception ex) 
            {
                LoggingError("SepiaManager:Sepia - " + ex.ToString());
            }
        }

        
        private void SepiaWorker(object status)
        {
            // The same object is cast twice; if it is not an IProgressCallback, ipc is null and
            // the first call on it throws into the general catch.
            IProgressCallback ipc = status as IProgressCallback;
            ProgressForm progressForm = (ProgressForm)status;
            // Cleared before any work, so an aborted or failed run leaves no command behind for
            // the caller to use.
            progressForm.EditCommand = null;
            FastBitmap dest_fb1 = null, source_fb1 = null;


            try
            {
                ipc.SetText("Generating Sepia Photo...");
                // save the page
                progressForm.SavedPage = (GraphicPage)progressForm.AfterPage.Clone();

                // get the source Image 
                GraphicLayer source_layer = progressForm.AfterPage.GetLayerAt(0);
                // Only the first object of layer 0 is read; if it is not a GraphicImage the cast
                // throws and the run is only logged.
                GraphicImage gi_s = (GraphicImage)source_layer.GetObjectAt(0);
                Bitmap bmp_s = gi_s.Bitmap;

                source_fb1 = new FastBitmap(bmp_s);
                System.Drawing.Imaging.PixelFormat pf = source_fb1.PixelFormat;

                Color ptr_s;

                // copy the bitmap
                int Width1 = source_fb1.Width;  // image width
                int Height1 = source_fb1.Height; // image height
                // get the dest_fb1 bitmap
                dest_fb1 = new FastBitmap(Width1, Height1, source_fb1.PixelFormat);

                int i1, j1;
                int Total1 = Width1 * Height1;
                int count = 0;

                // The progress range is the pixel count; each finished column adds Height1, so
                // after the last column count equals Total1 exactly.
                ipc.Begin(0, Total1);

                pf = source_fb1.PixelFormat;

                // Both bitmaps stay locked for the whole loop and are unlocked on both the abort
                // path and the normal path.
                source_fb1.Lock();
                dest_fb1.Lock();

                byte r, g, b;
                Color dest_color;
                byte bits;

                // compute column by column
                for (i1 = 0; i1 < Width1; i1++)
                {
                    for (j1 = 0; j1 < Height1; j1++)
                    {
                        ptr_s = source_fb1.GetPixel(i1, j1);
                        
                       
                        // Luma weighting, truncated to a byte: R=200, G=150, B=100 gives 59.8 +
                        // 88.05 + 11.4 = 159.25, so bits = 159.
                        bits = (byte)(0.299 * ptr_s.R + 0.587 * ptr_s.G + 0.114 * ptr_s.B);

                        // Red is lifted by 49 and capped, green lowered by 14, blue by 56, each
                        // floored at 0; for bits 159 the result is (208, 145, 103).
                        r = (byte)(((bits > 255 - 49) ? 255 : bits + 49));
                        g = (byte)(((bits < 14) ? 0 : bits - 14));
                        b = (byte)(((bits < 56) ? 0 : bits - 56));

                        // The source alpha is carried over unchanged, so transparent areas stay
                        // transparent.
                        dest_color = Color.FromArgb(ptr_s.A, r, g, b);

                        // set the color for main bitmap                        
                        dest_fb1.SetPixel(i1, j1, dest_color);
                    }

                    count += Height1;
                    ipc.StepTo(count);
                                    
                    // Abort is checked once per column; returning here leaves AfterPage and
                    // EditCommand untouched, and the finally block still calls End.
                    if (ipc.IsAborting) 
                    { 
                        source_fb1.Unlock();
                        dest_fb1.Unlock(); 
                        return;
                    }
                }


                source_fb1.Unlock();
                dest_fb1.Unlock();


                Bitmap bmp_d = dest_fb1.Image;

                GraphicImage graphicImage1 = new GraphicImage(bmp_d);
                
                GraphicLayer glayer1 = new GraphicLayer();
                glayer1.AddObject(graphicImage1);

                // The result page is sized to the new bitmap, with the image in layer 0 and an
                // empty active layer 1 on top.
                GraphicPage graphicPage1 = new GraphicPage(new PointF(0, 0), bmp_d.Size);
                graphicPage1.AddLayer(glayer1);

                GraphicLayer layer1 = new GraphicLayer();
                layer1.IsActive = true;
                graphicPage1.AddLayer(layer1);
                graphicPage1.ActiveLayerNumber = 1;

                progressForm.AfterPage = graphicPage1;

                progressForm.EditCommand = new ApplicationFramework.Documents.SepiaCommand(
                        progressForm.SavedPage, progressForm.AfterPage);

            }
            catch (ThreadAbortException ex)
            {
                LoggingError("SepiaManager:SepiaWorker - " + ex.ToString());
            }
            catch (Exception ex1)
            {
                LoggingError("SepiaManager:SepiaWorker - " + ex1.ToString());
            }
            finally
            {
                // End runs on every path, whether the run completed, aborted or failed.
                if (ipc != null) ipc.End();
            }
        }

        private void LoggingError(string msg)
        {
            BrileTor.SystemFramework.Utils.LogginError(msg);
        }

    }
}
