/*
 * Loads an album's photo entries into its document on a thread-pool thread while driving a
 * progress display, and keeps a buffered file logger for errors. The constructor opens the logger,
 * and GenerateThumnails queues the worker with the owner form as its state. The worker wraps each
 * non-null entry of the owner's list in an ImageEntry and adds it to the owner's document,
 * stopping early when the progress callback reports an abort. Dispose drops the owner and closes
 * the logger.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.PhotoBrowser;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoAlbum
{
    public class DocumentManager : IDisposable
    {
        /// <summary>
        /// Form handed to the worker as its state; it must be a PhotoAlbumWindow that also
        /// implements IProgressCallback, since the worker casts it to both.
        /// </summary>
        private ProgressForm _owner;
        private Logger fileLogger;

        public DocumentManager(ProgressForm owner)
        {
            _owner = owner;

            fileLogger = Logger.CreateFileLogger(
                Utils.GetLogFileFullName(),
                "{ts}{z}  [{ln:1w}]  {msg} \r");

            fileLogger.IsBufferingEnabled = true;
            fileLogger.BufferSize = 1000;
            fileLogger.Level = SystemFramework.Logging.Level.Exception;

            // The logger is opened here and closed only by Dispose, so each DocumentManager should
            // be disposed when it is no longer needed.
            fileLogger.Open();
        }

        #region IDisposable Members

        public void Dispose()
        {
            _owner = null;

            if (fileLogger != null)
            {
                fileLogger.Close();
            }
        }

        #endregion

        #region Thumnail Generation

        public void GenerateThumnails()
        {
            try
            {
                // Only the queuing is inside this try; errors raised while loading photos happen
                // on the pool thread and never reach these handlers.
                ThreadPool.QueueUserWorkItem(new WaitCallback(GenerateThumnailWorker), _owner);
            }

            catch (Exception exp)
            {
                // The full exception text goes out at Debug level, and a short message goes out at
                // Exception level.
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GenerateThumnails - " + exp);
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GenerateThumnails - Error");
            }
        }

        private void GenerateThumnailWorker(object status)
        {
            // The same state object serves both as the progress callback and as the window holding
            // the photo data and document.
            IProgressCallback progress = status as IProgressCallback;
            PhotoAlbumWindow owner = (PhotoAlbumWindow) status;            

            try
            {
                var photoData = owner.photoEntryData;
                int totalPhotos = photoData.PhotoEntryList.Count;
                var document = owner.PhotoDocument;

                // The progress range runs from 0 to the entry count.
                progress.Begin(0, totalPhotos);

                for (int index = 0; index < photoData.PhotoEntryList.Count; ++index)
                {
                    try
                    {
                        // With 3 entries the first pass shows "Loading photo: 1 of 3" while StepTo
                        // moves the bar to 0, so the bar trails the text by one and ends at 2.
                        progress.SetText(string.Format("Loading photo: {0} of {1}", index + 1, totalPhotos));
                       
                        progress.StepTo(index);

                        if (progress.IsAborting)
                        {
                            break;
                        }

                        BrileTor.ApplicationFramework.Documents.PhotoEntry photoEntry =
                            (BrileTor.ApplicationFramework.Documents.PhotoEntry)photoData.PhotoEntryList[index];

                        // Null entries are skipped, and any exception for one entry is swallowed
                        // below so the remaining entries still load.
                        if (photoEntry != null)
                        {
                            ImageEntry imageEntry = new ImageEntry(photoEntry);
                            document.Images.Add(imageEntry);
                        }
                    }

                    catch (Exception)
                    {
                    }

                    // Abort is checked again outside the try, so the loop also stops when a
                    // request arrived while an entry was loading or after its exception was
                    // swallowed.
                    if (progress.IsAborting)
                    {
                        break;
                    }
                }
            }

            catch (ThreadAbortException)
            {
                // ignore
            }

            catch (ThreadInterruptedException)
            {
                // ignore
            }

            finally
            {

                // End runs whether the loop finished, broke on abort or was interrupted.
                if (progress != null)
                {
                    progress.End();
                }
            }            
        }
       
        #endregion
    }
}
