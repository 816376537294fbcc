/*
 * Builds a set of preview thumbnails of one photo, each with a single adjustment applied (colour
 * balance shifts, lighter, darker, blur, sharpen, unsharp mask), on a thread-pool thread. The
 * constructor creates three filter managers that the worker reuses and Dispose releases.
 * GenerateVariations queues the worker with the owner form as its state. The worker reads the
 * settings from that form, writes each result back into one of its properties, and reports
 * progress after each of twelve steps, stopping early when the callback reports an abort.
 */
using System;
using System.Drawing;
using System.Threading;
using BrileTor.ApplicationFramework;
using BrileTor.FilterManager;
using BrileTor.GraphicFilters;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;
namespace BrileTor.PhotoDialog
{
    [CLSCompliant(true)]
    public class VariationManager : IDisposable
    {

        private ProgressForm _owner;
        private ColorBalanceManager cbManager;
        private UnsharpenMaskManager umManager;
        private SharpenManager spManager;
        public VariationManager(ProgressForm owner)
        {
            _owner = owner;
            cbManager = new ColorBalanceManager();
            umManager = new UnsharpenMaskManager();
            spManager = new SharpenManager();
        }

        /// <summary>
        /// Releases only the three filter managers; the bitmaps already handed to the form are not
        /// released here.
        /// </summary>
        public void Dispose()
        {
            if (cbManager != null)
            {
                cbManager.Dispose();
            }
            if (umManager != null)
            {
                umManager.Dispose();
            }
            if (spManager != null)
            {
                spManager.Dispose();
            }
        }

        public void GenerateVariations()
        {
            try
            {
                // The owner is passed as the work item's state so the worker can use it both as
                // progress callback and as settings form. An exception from queuing is swallowed,
                // so then nothing runs and the caller is not told.
                ThreadPool.QueueUserWorkItem(new WaitCallback(GenerateVariationsWorker), _owner);
            }
            catch (System.Exception)
            {
            }
        }
        private void GenerateVariationsWorker(object status)
        {
            IProgressCallback progressCallback = status as IProgressCallback;
            // The owner must also be a PhotoVariationForm; this cast throws before the try block
            // if it is not.
            PhotoVariationForm photoVariationform = (PhotoVariationForm)status;
            try
            {
                progressCallback.SetText("Generating varations");
                // Twelve matches the twelve StepTo calls below, so the progress bar is full
                // exactly when the last variation is stored.
                int TotalPieces = 12;
                int steps = 0;
                progressCallback.Begin(0, TotalPieces);

                GraphicLayer gLayer = photoVariationform.AfterPage.GetLayerAt(0);
                GraphicImage gImage = (GraphicImage)gLayer.GetObjectAt(0);
                Size size = photoVariationform.ThumnailSize;
                // No size asked for: Windows' GDI+ then makes its default 120 x 120 thumbnail; Mono's refuses.
                if (size.IsEmpty) size = new Size(120, 120);
                // Every variation starts from this one thumbnail, so all previews share the same
                // size.
                Bitmap bitmap = (Bitmap)gImage.Bitmap.GetThumbnailImage(size.Width, size.Height, null, System.IntPtr.Zero);

                UnsharpMaskParam umParam = photoVariationform.umParam;
                ColorBalanceParam cbParam = new ColorBalanceParam();
                cbParam.Green = photoVariationform.green;
                photoVariationform.MoreGreen = cbManager.ColorBalance(bitmap, cbParam);
                progressCallback.StepTo(++steps);
                // Throwing a plain Exception on abort jumps to the general catch, which swallows
                // it because IsAborting is then true.
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }

                // Magenta is also written to the Green field, replacing the green value, so this
                // variation uses the form's magenta setting on that one channel.
                cbParam.Green = photoVariationform.magenta;
                photoVariationform.MoreMagenta = cbManager.ColorBalance(bitmap, cbParam);
                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }

                // Green is cleared before Blue is set, so each variation shifts only one channel;
                // Blue is cleared the same way before Red.
                cbParam.Green = 0;
                cbParam.Blue = photoVariationform.blue;
                photoVariationform.MoreBlue = cbManager.ColorBalance(bitmap, cbParam);
                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }

                cbParam.Blue = photoVariationform.yellow;
                photoVariationform.MoreYellow = cbManager.ColorBalance(bitmap, cbParam);
                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }

                cbParam.Blue = 0;
                cbParam.Red = photoVariationform.red;
                photoVariationform.MoreRed = cbManager.ColorBalance(bitmap, cbParam);
                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }

                cbParam.Red = photoVariationform.cyan;
                photoVariationform.MoreCyan = cbManager.ColorBalance(bitmap, cbParam);
                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }

                // Brightness returns nothing and acts on the bitmap it is given, so it works on a
                // clone and the shared thumbnail stays unchanged for the later steps.
                Bitmap moreLighter = (Bitmap)bitmap.Clone();
                BitmapFilter.Brightness(moreLighter, (int)photoVariationform.brightness);
                photoVariationform.MoreLighter = moreLighter;
                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }
                // The unchanged thumbnail itself is stored, not a copy, and the later sharpen and
                // unsharp-mask steps still read from it.
                photoVariationform.MoreNormal = bitmap;
                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }
                Bitmap moreDarker = (Bitmap)bitmap.Clone();
                // Darker uses the same amount negated: a brightness of 20 gives +20 for the
                // lighter preview and -20 here.
                BitmapFilter.Brightness(moreDarker, 0 - (int)photoVariationform.brightness);
                photoVariationform.MoreDarker = moreDarker;
                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }
                Bitmap moreBlure = (Bitmap)bitmap.Clone();
                BitmapFilter.GaussianBlur(moreBlure, photoVariationform.blur);
                photoVariationform.MoreBlure = moreBlure;

                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }
                photoVariationform.MoreSharpen = spManager.Sharpen(bitmap, photoVariationform.sharpen);

                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }
                photoVariationform.MoreUnsharpMask = umManager.UnsharpMask(bitmap, umParam);
                progressCallback.StepTo(++steps);
                if (progressCallback.IsAborting)
                {
                    throw new Exception();
                }
            }
            catch (ThreadAbortException ears)
            {
                // Thread aborts and interrupts are only logged, not passed on.
                LoggingError("PhotoVariationForm:GenerateVariations - " + ears.ToString());
            }
            catch (ThreadInterruptedException eis)
            {
                LoggingError("PhotoVariationForm:GenerateVariations - " + eis.ToString());
            }
            catch (Exception)
            {
                // Any other exception is rethrown on the pool thread unless the user asked to
                // abort.
                if (!progressCallback.IsAborting)
                {
                    throw;
                }
            }
            finally
            {
                // The finally block runs on success, abort and error alike, so EditCommand is
                // always cleared and the progress display always ends.
                photoVariationform.EditCommand = null;
                if (progressCallback != null)
                {
                    progressCallback.End();
                }
            }
        }
        private void LoggingError(string msg)
        {
            Utils.LogginError( msg );
        }
    }
}
