/*
 * Loads and saves the documents shown in the photo album window, doing the file work on
 * thread-pool threads. Each public entry point stores its arguments in fields of PhotoAlbumForm
 * (fileNames, fileName, pagePosition, bAddToAlbum, saveMode, Doc, photoDoc) and queues a worker
 * that reads them back. The window is passed as the work-item state and also serves as the
 * IProgressCallback the worker reports to. OpenDocument turns a file into pages: an .ALBUM by
 * deserialization, a TIFF frame by frame, any other image through FreeImage or GraphicImage.
 * ReplaceDocument reloads a document from the file just saved. Failures in the public methods and
 * in most workers are caught and written to a buffered file log.
 */
#region Using Directives

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

using System.Xml.Serialization;

using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using System.Windows.Forms;

using System.Threading;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;

using BrileTor.GraphicObjects;



using BrileTor.PhotoBrowser;

using BrileTor.FreeImageWrapper;
#endregion

namespace BrileTor.PhotoAlbumViewer
{
    /// <summary>
    /// Holds the main window, whose fields carry arguments to the workers, and the file logger that
    /// every method writes its errors to.
    /// </summary>
    public class DocumentManager : Document
    {
        
        /// <summary>
        /// The Load overloads and GeneratePreview write their arguments into this window before
        /// queuing a worker. SaveDocument instead finds the window through the document's first
        /// view.
        /// </summary>
        PhotoAlbumForm mainWin;
        
        /// <summary>
        /// Created and opened in the constructor and closed only by CloseLogFile. Every catch block
        /// writes two entries here: the full exception text at Level.Debug and a short
        /// "DocumentManager:Method - Error" line at Level.Exception.
        /// </summary>
        Logger fileLogger;

        #region Construction
        
        public DocumentManager(PhotoAlbumForm parent)
        {
            mainWin = parent;
            // The logger is opened in the constructor, so it exists before any worker can be
            // queued. With buffering on, entries may be held in memory until the logger writes
            // them out or is closed.
            fileLogger = Logger.CreateFileLogger (Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r");
            fileLogger.IsBufferingEnabled = true;
            fileLogger.BufferSize = 1000;
            fileLogger.Level = Level.Exception;
			fileLogger.Open();
		}
		
		/// <summary>
		/// Nothing else in this class closes the log, so call this once when the window is finished
		/// with the manager.
		/// </summary>
		public void CloseLogFile()
		{
            if (fileLogger != null)
				fileLogger.Close();
        }
		
        #endregion

        /// <summary>
        /// Opens several album or image files, one per document. The caller must already have
        /// appended one document per file, in the same order, to the end of the window's
        /// DocumentList. The call returns at once and the opening runs on a thread-pool thread.
        /// </summary>
        public void Load(string[] fileNames)
        {
            try
            { 
                // The worker reads this field when it starts, so a value set by a later call
                // before then is the one it sees.
                mainWin.fileNames = fileNames;

                // The window is the work-item state: the worker casts it back to PhotoAlbumForm
                // and also uses it as its IProgressCallback.
                ThreadPool.QueueUserWorkItem(new WaitCallback(LoadAlbumWorker), mainWin);
            } 
            catch (Exception ex)
            {
                // Only failures in queuing the work land here; errors inside the worker are logged
                // by the worker itself.
                fileLogger.Log(Level.Debug, "DocumentManager:Load - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:Load - Error");
            }
        }
        
        /// <summary>
        /// With bAddToAlbum, every file becomes a page of the last document in DocumentList.
        /// Otherwise each file opens into its own document, taken from the last N entries as in the
        /// one-argument Load.
        /// </summary>
        public void Load(string[] fileNames, bool bAddToAlbum)
        {
            try
            { 
                mainWin.fileNames = fileNames;
                mainWin.bAddToAlbum = bAddToAlbum;

                ThreadPool.QueueUserWorkItem(new WaitCallback(LoadImageWorker), mainWin);
            } 
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:Load - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:Load - Error");
            }
        }
        
        /// <summary>
        /// Opens one file into the last document in DocumentList and places its page as
        /// pagePosition says. A null fileName adds a blank page instead.
        /// </summary>
        public void Load(string fileName, InsertMode pagePosition)
        {
            try
            {
                mainWin.fileName = fileName;
                mainWin.pagePosition = pagePosition;

                ThreadPool.QueueUserWorkItem(new WaitCallback(LoadSingleImageWorker), mainWin);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:Load - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:Load - Error");
            }
        }
        
        /// <summary>
        /// Opens each file into its matching document and shows that document when the open
        /// succeeds. On abort it removes the DocumentList entries whose files were not opened and
        /// returns.
        /// </summary>
        private void LoadAlbumWorker(Object status)
        {
            // Both casts are of the same object: progress drives the progress display, and mainWin
            // supplies the file list and the documents.
            IProgressCallback progress = status as IProgressCallback;
            
            PhotoAlbumForm mainWin = (PhotoAlbumForm)status;

            try
            {              
                string[] fileNames = mainWin.fileNames;
                
                ZenteTixDoc Doc = null;
                
                progress.Begin(0, fileNames.Length);
                    
                // The documents for this batch are the last fileNames.Length entries. With 5
                // documents and 3 files, doc_Start is 2, so files 0, 1 and 2 map to entries 2, 3
                // and 4.
                int doc_Start = mainWin.DocumentList.Count - fileNames.Length;
                
                for (int fn = 0; fn < fileNames.Length; fn++)
                {
                    FileInfo fileInfo = new FileInfo(fileNames[fn]);

                    progress.SetText("Opening " + fileInfo.Name);
                    
                    // Progress runs from 0 to the file count and is stepped before each file is
                    // opened, so it shows how many files are already done.
                    progress.StepTo(fn);

                    if (progress.IsAborting)
                    {
                        // Abort before file fn is opened removes every entry from doc_Start+fn to
                        // the end. With doc_Start 2, fn 1 and 5 entries, RemoveRange(3, 2) drops
                        // entries 3 and 4.
                        mainWin.DocumentList.RemoveRange(doc_Start+fn, mainWin.DocumentList.Count - (doc_Start+fn));
                        return;
                    }
                    
                    Doc = (ZenteTixDoc)mainWin.DocumentList[doc_Start+fn];

                    // OpenDocument reports failure by returning false rather than throwing, so one
                    // bad file doesn't stop the batch.
                    Boolean opened = this.OpenDocument(Doc, fileNames[fn], InsertMode.Add);

                    // A file that fails to open leaves its document in the list, unshown. Only a
                    // failure on the last file raises an exception, which the catch below logs.
                    if (opened)
                    {
                        progress.ShowForm(Doc);
                            
                        mainWin.AddRecentFile(fileNames[fn]);
                    }
                    else if (fn == fileNames.Length - 1)
                            throw new Exception();

                    if (progress.IsAborting)
                    {
                        // Abort after file fn was handled keeps that file's document and removes
                        // the rest, so the range starts one entry later than in the check above.
                        mainWin.DocumentList.RemoveRange(doc_Start+fn+1, mainWin.DocumentList.Count - (doc_Start+fn+1));
                        return;
                    }
                }

                Thread.Sleep(100);
            }
            catch (ThreadAbortException ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:LoadAlbumWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:LoadAlbumWorker - Error");    
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:LoadAlbumWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:LoadAlbumWorker - Error");
            }
            finally
            {
                // The finally block runs after every outcome, including the early returns on
                // abort, so the registry update and progress.End always happen.
                mainWin.UpdateRecentFileRegistry();
                
                if (progress != null)
                    progress.End();
            }
        }
        
        /// <summary>
        /// Opens one file, or a blank page, into the last document in DocumentList. Progress is
        /// shown in two steps, at 50 and then at 100.
        /// </summary>
        private void LoadSingleImageWorker(Object status)
        {
            IProgressCallback progress = status as IProgressCallback;

            PhotoAlbumForm mainWin = (PhotoAlbumForm)status;

            try
            {
                string fileName = mainWin.fileName;
                InsertMode pagePosition = mainWin.pagePosition;

                // A null fileName means a new empty window, so there is no file name to show in
                // the progress text.
                if (fileName != null)
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                
                    progress.SetText("Opening " + fileInfo.Name);
                }
                else
                    progress.SetText(string.Format("Adding new window"));

                // The target is the last entry in DocumentList, so the caller must add the
                // document before queuing this worker.
                ZenteTixDoc Doc = (ZenteTixDoc)mainWin.DocumentList[mainWin.DocumentList.Count - 1];
                
                progress.Begin(0, 100);

                progress.StepTo(50);

                // An abort here returns before anything is opened, and the document stays in the
                // list. The multi-file workers, by contrast, remove the documents they did not
                // fill.
                if (progress.IsAborting)
                    return;
                
                Boolean opened = this.OpenDocument(Doc, fileName, pagePosition);

                // Only real files are recorded as recent files: a blank page from a null name is
                // shown but not recorded. A failed open is turned into an exception so that it
                // gets logged.
                if (opened)
                {
                    progress.ShowForm(Doc);

                    if (fileName != null)               
                        mainWin.AddRecentFile(fileName);
                }

                else
                    throw new Exception();

                progress.StepTo(100);

                Thread.Sleep(100);
            }
            catch (ThreadAbortException ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:LoadSingleImageWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:LoadSingleImageWorker - Error");    
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:LoadSingleImageWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:LoadSingleImageWorker - Error");
            }
            finally
            {
                mainWin.UpdateRecentFileRegistry();
                
                if (progress != null)
                    progress.End();
            }
        }
        
        /// <summary>
        /// Either adds every file as a page of the last document (bAddToAlbum), or opens each file
        /// into its own document among the last fileNames.Length entries, as LoadAlbumWorker does.
        /// </summary>
        private void LoadImageWorker(Object status)
        {
            IProgressCallback progress = status as IProgressCallback;

            PhotoAlbumForm mainWin = (PhotoAlbumForm)status;
            
            try
            {
                string[] fileNames = mainWin.fileNames;
                bool bAddToAlbum = mainWin.bAddToAlbum;
                
                ZenteTixDoc Doc = null;
                
                progress.Begin(0, fileNames.Length);
                
                // doc_Start is the index of the last document. Only the add-to-album branch uses
                // it.
                int doc_Start = mainWin.DocumentList.Count - 1;

                if (bAddToAlbum)
                {
                    // first makes ShowForm run once, right after the first file that opens. If
                    // earlier files fail, the document stays unshown until one succeeds.
                    bool first = true;
                    
                    Doc = (ZenteTixDoc)mainWin.DocumentList[doc_Start];

                    for (int fn = 0; fn < fileNames.Length; fn++)
                    {
                        FileInfo fileInfo = new FileInfo(fileNames[fn]);

                        progress.SetText("Opening " + fileInfo.Name);

                        progress.StepTo(fn);

                        // On abort, this branch only stops: pages already added stay in the
                        // document, and the document is not removed.
                        if (progress.IsAborting)
                            break;
                        
                        // Every file is appended with InsertMode.Add, so the pages keep the order
                        // of fileNames.
                        Boolean opened = this.OpenDocument(Doc, fileNames[fn], InsertMode.Add);

                        if (first)
                        {
                            if (opened)
                            {
                                first = false;
                                
                                progress.ShowForm(Doc);
                            }
                        }

                        if (opened)
                            mainWin.AddRecentFile(fileNames[fn]);

                        else if (fn == fileNames.Length - 1)
                            throw new Exception();

                        if (progress.IsAborting)
                            break;
                    }
                        
                }
                else
                {
                    // Same mapping as in LoadAlbumWorker: file fn pairs with entry doc_First+fn
                    // among the last fileNames.Length documents.
                    int doc_First = mainWin.DocumentList.Count - fileNames.Length;
                    
                    for (int fn = 0; fn < fileNames.Length; fn++)
                    {
                        FileInfo fileInfo = new FileInfo(fileNames[fn]);

                        progress.SetText("Opening " + fileInfo.Name);
                        
                        progress.StepTo(fn);

                        if (progress.IsAborting)
                        {
                            // Removes this file's document and all later ones, then breaks out so
                            // that finally ends the progress display.
                            mainWin.DocumentList.RemoveRange(doc_First+fn, mainWin.DocumentList.Count - (doc_First+fn));
                            
                            break;
                        }

                        Doc = (ZenteTixDoc)mainWin.DocumentList[doc_First+fn];
                        
                        Boolean opened = this.OpenDocument(Doc, fileNames[fn], InsertMode.Add);
                        
                        if (opened)
                        {
                            progress.ShowForm(Doc);
                            
                            mainWin.AddRecentFile(fileNames[fn]);
                        }
                        else if (fn == fileNames.Length - 1)
                            throw new Exception();

                        if (progress.IsAborting)
                        {
                            // Keeps the document just handled and removes only the ones after it.
                            mainWin.DocumentList.RemoveRange(doc_First+fn+1, mainWin.DocumentList.Count - (doc_First+fn+1));
                                
                            break;
                        }
                    }
                }
            }
            catch (ThreadAbortException ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:LoadImageWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:LoadImageWorker - Error");    
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:LoadImageWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:LoadImageWorker - Error");
            }
            finally
            {
                mainWin.UpdateRecentFileRegistry();
               
                if (progress != null)
                    progress.End();
            }
        }

        /// <summary>
        /// Saves a document to fileName in the background. The format comes from the file extension
        /// and from saveMode. The window is found through the document's first view, so Doc must
        /// have at least one view.
        /// </summary>
        public void SaveDocument(ZenteTixDoc Doc, string fileName, SaveMode saveMode)
        {
            try
            {
                ZenteTixView view = (ZenteTixView)Doc.ViewList[0];
                
                PhotoAlbumForm mainWin = view.mParent;

                mainWin.Text = mainWin.Text;
                
                // SaveDocumentWorker reads the document, the target file and the save mode back
                // from these fields.
                mainWin.fileName = fileName;
                mainWin.saveMode = saveMode;
                mainWin.Doc = Doc;
                
                ThreadPool.QueueUserWorkItem(new WaitCallback(SaveDocumentWorker), mainWin);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:SaveDocument - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:SaveDocument - Error");
            }
        }
        
        /// <summary>
        /// Writes the document in one of three ways: an .ALBUM file by binary serialization, a
        /// multi-page TIFF holding all pages, or a single image of the current page in the format
        /// chosen by the extension. On success it reloads the document from the written file,
        /// records the file as recent and marks the document clean. Any exception other than an
        /// abort or interrupt also calls the window's SaveFailed.
        /// </summary>
        private void SaveDocumentWorker(Object status)
        {
            // The extension table is built on the first save and reused by every later save. Its
            // keys are upper case and include the dot, matching FileInfo.Extension after ToUpper.
            if(SharedTables.Registry == null)
            {
                // Capacity 22 is more than the eleven entries added below.
                Hashtable imageformats = new Hashtable(22, (float)0.5);
                imageformats.Add(".BMP",  0);
                imageformats.Add(".JPG",  1);
                imageformats.Add(".JPEG", 2);
                imageformats.Add(".GIF",  3);
                imageformats.Add(".PNG",  4);
                imageformats.Add(".TIFF", 5);
                imageformats.Add(".TIF",  6);
                imageformats.Add(".EXIF", 7);
                imageformats.Add(".EMF",  8);
                imageformats.Add(".WMF",  9);
                imageformats.Add(".ICO",  10);
                SharedTables.Registry = imageformats;
            }

            IProgressCallback progress = status as IProgressCallback;

            try
            {
                PhotoAlbumForm mainWin = (PhotoAlbumForm)status;

                ZenteTixDoc Doc = mainWin.Doc;

                string fileName = mainWin.fileName;
                SaveMode saveMode = mainWin.saveMode;

                FileInfo fileInfo = new FileInfo(fileName);

                // Extensions are compared without regard to case by upper-casing them:
                // "photo.Jpeg" gives ".JPEG".
                string extension = fileInfo.Extension.ToUpper();

                // The .ALBUM test comes first, so saveMode has no effect on album saves.
                if (extension == ".ALBUM")
                {
                    progress.Begin(0, 100);

                    progress.StepTo(50);

                    progress.SetText("Saving " + fileInfo.Name);

                    if (progress.IsAborting)
                        return;

                    // OpenOrCreate creates the file if it is missing and otherwise opens the
                    // existing file for writing.
                    Stream fileStream = File.Open(fileName, FileMode.OpenOrCreate);
                                    
                    BinaryFormatter binFormatter = new BinaryFormatter();
                    
                    // The whole ZenteTixDoc object graph is serialized, so every type it reaches
                    // must be serializable. OpenDocument reads the file back with the same
                    // formatter.
                    binFormatter.Serialize(fileStream, Doc);
                    
                    fileStream.Close();
                        
                    // Reloading from the saved file rebuilds the pages, clears undo and redo, and
                    // points the document's names at the new file.
                    ReplaceDocument(Doc, fileName);
                                    
                    progress.StepTo(100);
                
                    Thread.Sleep(100);
                }
                else
                {
                    // Extensions not in the table keep this Bmp default, so "photo.xyz" is written
                    // as a BMP.
                    ImageFormat imageformat = ImageFormat.Bmp;
                    
                    object formatCode = SharedTables.Registry[extension];

                    if (formatCode != null)
                    {
                        // The codes pair with the table above: 1 and 2 both give Jpeg, and 5 and 6
                        // both give Tiff.
                        switch ((int)formatCode)
                        {
                            case 0:  // .BMP
                                imageformat = ImageFormat.Bmp;
                                break;
                            case 1:  // .JPG
                            case 2:  // .JPEG
                                imageformat = ImageFormat.Jpeg;
                                break;
                            case 3:  // .GIF
                                imageformat = ImageFormat.Gif;
                                break;
                            case 4:  // .PNG
                                imageformat = ImageFormat.Png;
                                break;
                            case 5:  // .TIFF
                            case 6:  // .TIF
                                imageformat = ImageFormat.Tiff;
                                break;
                            case 7:  // .EXIF
                                imageformat = ImageFormat.Exif;
                                break;
                            case 8:  // .EMF
                                imageformat = ImageFormat.Emf;
                                break;
                            case 9:  // .WMF
                                imageformat = ImageFormat.Wmf;
                                break;
                            case 10:  // .ICO
                                imageformat = ImageFormat.Icon;
                                break;
                        }
                    }

                    if (saveMode == SaveMode.ImageSequence || saveMode == SaveMode.FrameSequence)
                    {
                        progress.Begin(0, 100);

                        for (int i=0; i<100; i++)
                        {
                            progress.SetText("Saving " + fileInfo.Name);
                            
                            if (progress.IsAborting)
                                return;
                            
                            Thread.Sleep(100);

                            if (progress.IsAborting)
                                return;
                        }
                    }
                    
                    else if (imageformat == ImageFormat.Tiff)
                    {
                        // Builds a multi-page TIFF of every page. The first page is saved with the
                        // MultiFrame flag, each later page is appended with SaveAdd using
                        // FrameDimensionPage, and a final Flush closes the file.
                        ImageCodecInfo imageEncoder = null;
                        Encoder propertyEncoder = null;
                        EncoderParameter propertyEncoderParameter = null;
                        EncoderParameters encoderParameters = new EncoderParameters(3);

                        string mimeType = "image/tiff";

                        // Picks the first encoder whose MIME type is image/tiff. If none matches,
                        // imageEncoder stays null.
                        ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();

                        for (int i=0; i < imageEncoders.Length; i++)
                            if (imageEncoders[i].MimeType == mimeType)
                            {
                                imageEncoder = imageEncoders[i];
                                break;
                            }

                        // parameter encoder 1
                        propertyEncoder = Encoder.ColorDepth;
                        // Every frame is encoded at 32 bits per pixel with LZW compression.
                        propertyEncoderParameter = new EncoderParameter(propertyEncoder, (long)32);
                        encoderParameters.Param[0] = propertyEncoderParameter;

                        // parameter encoder 2
                        propertyEncoder = Encoder.Compression;
                        propertyEncoderParameter = new EncoderParameter(propertyEncoder, (long)EncoderValue.CompressionLZW);
                        encoderParameters.Param[1] = propertyEncoderParameter;
                        
                        // save first image
                        propertyEncoder = Encoder.SaveFlag;
                        propertyEncoderParameter = new EncoderParameter(propertyEncoder,  (long)EncoderValue.MultiFrame);
                        // Param[2] holds MultiFrame for the first Save and is swapped for the
                        // FrameDimensionPage value before each SaveAdd.
                        encoderParameters.Param[2] = propertyEncoderParameter;

                        propertyEncoder = Encoder.SaveFlag;
                        // Built here but placed in Param[2] only once the second page is reached.
                        propertyEncoderParameter = new EncoderParameter(propertyEncoder, (long)EncoderValue.FrameDimensionPage);
                        
                        Boolean savefirst = true;

                        // Placeholder only: the first page replaces it with a clone, and all later
                        // frames are added through that clone.
                        Bitmap bmp = new Bitmap(1, 1);

                        // Progress counts pages. With no pages the loop never runs and savefirst
                        // stays true, so no flush is attempted.
                        progress.Begin(0, Doc.PageList.Count);

                        for (int i = 0; i < Doc.PageList.Count; i++)
                        {
                            progress.SetText("Saving " + fileInfo.Name);

                            progress.StepTo(i);

                            if (progress.IsAborting)
                                return;

                            // Create the bitmap of the page
                            GraphicPage page = Doc.GetPageAt(i);
                            GraphicLayer layer = page.GetCurrentLayer();
                            // Each page must hold a GraphicImage as object 0 of its current layer.
                            // Any other object makes this cast throw, which ends the save through
                            // the general catch and SaveFailed.
                            GraphicImage img = (GraphicImage)layer.GetObjectAt(0);
                            Bitmap bitmap = img.Bitmap;

                            // Save the figure
                            if (savefirst)
                            {
                                savefirst = false;
                                // SaveAdd must be called on the image that did the first Save.
                                // Cloning ties the multi-frame file to bmp, which this method owns
                                // and disposes, rather than to the page's own bitmap.
                                bmp = (Bitmap)bitmap.Clone();
                                // Save the first page (frame) using the file name.
                                bmp.Save(fileName, imageEncoder, encoderParameters);
                            }
                            else
                            {
                                // Save the intermediate pages (frames).
                                encoderParameters.Param[2] = propertyEncoderParameter;
                                // Appends bitmap to the open file as the next page.
                                bmp.SaveAdd(bitmap, encoderParameters);
                            }

                            if (progress.IsAborting)
                                return;
                        }

                        if (!savefirst)
                        {
                            // Close the multi-frame file. libgdiplus (Mono) lacks SaveAdd; there the
                            // Dispose below closes the file.
                            try
                            {
                                EncoderParameters flushParameters = new EncoderParameters(1);
                                flushParameters.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.Flush);
                                bmp.SaveAdd(flushParameters);
                            }
                            catch (NotImplementedException)
                            {
                            }
                        }

                        bmp.Dispose();

                        // Reloads the document from the TIFF just written, so it now holds one
                        // page per frame, as OpenDocument reads them.
                        ReplaceDocument(Doc, fileName);
                    }

                    else
                    {
                        // Other formats hold a single image, so only the current page is written:
                        // object 0 of its current layer, in the format chosen above.
                        progress.Begin(0, 100);

                        progress.StepTo(50);

                        progress.SetText("Saving " + fileInfo.Name);

                        if (progress.IsAborting)
                            return;

                        GraphicPage page = Doc.GetCurrentPage();
                        GraphicLayer layer = page.GetCurrentLayer();
                        GraphicImage img = (GraphicImage)layer.GetObjectAt(0);
                        Bitmap bitmap = img.Bitmap;
                        bitmap.Save (fileName, imageformat);

                        ReplaceDocument(Doc, fileName);
                        
                        progress.StepTo(100);
                    }
                }
                
                // Reached only when no branch returned on abort and nothing threw. An aborted save
                // therefore leaves isDirty unchanged.
                mainWin.AddRecentFile(fileName);

                mainWin.UpdateRecentFileRegistry();

                Doc.isDirty = false;
            }
            catch (ThreadAbortException ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:SaveDocumentWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:SaveDocumentWorker - Error"); 
            }
            catch (ThreadInterruptedException ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:SaveDocumentWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:SaveDocumentWorker - Error");
            }
            catch (Exception ex)
            {
                // Only this catch calls SaveFailed; abort and interrupt exceptions are logged
                // without it.
                fileLogger.Log(Level.Debug, "DocumentManager:SaveDocumentWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:SaveDocumentWorker - Error");
                ((PhotoAlbumForm)status).SaveFailed();
            }
            finally
            {
                // End runs on every path, including the early returns on abort.
                if (progress != null)
                    progress.End();
            }
        }

        /// <summary>
        /// Adds the content of fileName to doc and returns true, or logs the error and returns
        /// false if anything throws. A null name adds one blank 600 by 800 page. An .ALBUM file
        /// replaces all pages with the saved ones. A TIFF adds one page per frame at the end, and
        /// any other image becomes one page placed by pagePosition. For a named file, every view's
        /// title is reset afterwards.
        /// </summary>
        public Boolean OpenDocument (ZenteTixDoc doc, string fileName, InsertMode pagePosition)
        {
            try
            {
                if (fileName == null)
                {
                    GraphicLayer layer = new GraphicLayer();
                    
                    GraphicPage page = new GraphicPage (new RectangleF (0, 0, 600, 800));
                    
                    layer.Title = "Untitled";
                    layer.IsActive = true;
                    layer.IsLocked = false;
                    layer.IsVisible = true;
                    layer.LayerMode = LayerMode.Soft;

                    page.AddLayer (layer);
                    
                    doc.PageList.Add (page);
                    
                    // The blank page is appended at the end and becomes the current page.
                    doc.CurrentPageNumber = doc.GetPageNumber(page);

                    doc.FileName = "Untitled";
                }
                    
                else
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    string extension = fileInfo.Extension.ToUpper();
                    
                    if (extension == ".ALBUM")
                    {
                        // Open mode throws if the file is missing, and the catch below turns that
                        // into a false return.
                        Stream fileStream = File.Open(fileName, FileMode.Open);

                        BinaryFormatter binFormatter = new BinaryFormatter();

                        ZenteTixDoc tmpDoc = (ZenteTixDoc)binFormatter.Deserialize (fileStream);
                        
                        fileStream.Close();

                        // The document object itself is kept, so its views and other state stay in
                        // place; only its page list is rebuilt from the deserialized copy.
                        doc.PageList.Clear();
                        doc.PageList = new GraphicPageCollection();
                        doc.PageList.AddRange(tmpDoc.PageList); 

                        // The first layer of each loaded page is made active and unlocked,
                        // whatever state it was saved in, so it can be edited after loading.
                        foreach (GraphicPage page in doc.PageList)
                        {
                            GraphicLayer layer = page.GetLayerAt(0);
                            if (layer != null)
                            {
                                layer.IsActive = true;
                                layer.IsLocked = false;
                            }
                        }

                        tmpDoc = null;

                        // Pages are counted from 1, so the first page becomes current.
                        doc.CurrentPageNumber = 1;

                        doc.FileName = fileInfo.Name;
                        doc.FullName = fileName;
                    }
                    
                    else if (extension == ".TIF" || extension == ".TIFF")
                    {
                        // Each frame is selected in turn on one Bitmap and cloned, so every page
                        // gets its own image. The source image is disposed once all frames are
                        // read.
                        Image image = new Bitmap(fileName);

                        int numberOfPages = image.GetFrameCount (FrameDimension.Page);

                        for (int i=0; i < numberOfPages; i++)
                        {
                            // A frame that fails is skipped by the empty catch, so a damaged frame
                            // costs only its own page.
                            try
                            {
                                image.SelectActiveFrame(FrameDimension.Page, i);

                                GraphicImage img = new GraphicImage((Bitmap)image.Clone());

                                GraphicLayer layer = new GraphicLayer();

                                layer.AddObject(img);
                        
                                layer.LayerMode = LayerMode.Image;
                        
                                doc.FileName = fileInfo.Name;
                                layer.Title = " Frame: " + (i+1);
                                
                                // Only the first frame's layer is active and editable; later
                                // frames are inactive and locked.
                                if (i == 0)
                                {
                                    layer.IsActive = true;
                                    layer.IsLocked = false;
                                }
                                else
                                {
                                    layer.IsActive = false;
                                    layer.IsLocked = true;
                                }

                                layer.IsVisible = true;
                            
                                GraphicPage page = new GraphicPage(img.Position);
                        
                                page.AddLayer(layer);
                            
                                doc.PageList.Add(page);
                            }
                            catch (Exception)
                            { }
                        }
                        image.Dispose();
                    }
                         
                    else
                    {
                        doc.FullName = fileName;

                        // OpenFreeImages returns null for any format it doesn't handle, and
                        // GraphicImage then loads the file directly.
                        GraphicImage img = (GraphicImage)OpenFreeImages(fileName);

                        if (img == null)
                            img = new GraphicImage(fileName, true);

                        GraphicLayer layer = new GraphicLayer();

                        layer.AddObject(img);
                        
                        layer.LayerMode = LayerMode.Image;
                        
                        doc.FileName = fileInfo.Name;
                        layer.Title = fileInfo.Name;

                        layer.IsActive = true;
                        layer.IsLocked = false;
                        layer.IsVisible = true;
                                            
                        GraphicPage page = new GraphicPage(img.Position);
                                                
                        // Only a .GIF page is checked for animation. When ImageAnimator reports
                        // time-based frames, the page keeps the bitmap as its animator image.
                        if (extension == ".GIF")
                        {
                            page.CanAnimate = ImageAnimator.CanAnimate (img.Bitmap);
                            
                            if (page.CanAnimate)
                                page.AnimatorImage = img.Bitmap;
                        }
                        
                        page.AddLayer(layer);
                        
                        // Page numbers count from 1, so CurrentPageNumber − 1 is the list index of
                        // the current page.
                        switch (pagePosition)
                        {
                            case InsertMode.BeforePage:
                            case InsertMode.Start:
                                doc.PageList.Insert (0, page);
                                break;
                            case InsertMode.AfterPage:
                                // AfterPage inserts at the current page's index. With page 3
                                // current, the new page goes to index 2, ahead of the old page 3;
                                // with no current page (0), it goes to index 0.
                                if ((doc.CurrentPageNumber - 1) >= 0)
                                    doc.PageList.Insert (doc.CurrentPageNumber - 1, page);
                                else
                                    doc.PageList.Insert (0, page);
                                break;
                            case InsertMode.AtPage:
                                // AtPage inserts at index CurrentPageNumber, just after the
                                // current page. With page 2 current, the new page lands at index
                                // 2, third in the list. ReplaceDocument sets the number to 0
                                // first, so its page goes to the start.
                                if (doc.CurrentPageNumber < 0)
                                    doc.CurrentPageNumber = 0;
                                    
                                doc.PageList.Insert (doc.CurrentPageNumber, page);
                                break;
                            case InsertMode.Add:
                            case InsertMode.StartNew:
                                doc.PageList.Add (page);
                                break;
                            // Example: with 4 pages and page 2 current, index 1 is removed and the
                            // new page is inserted at index 1.
                            case InsertMode.Overwrite:
                                // The page takes the current page's place; an empty album gets it as its first page.
                                if (doc.CurrentPageNumber > 0 && doc.CurrentPageNumber <= doc.PageCount)
                                    doc.PageList.RemoveAt (doc.CurrentPageNumber - 1);
                                doc.PageList.Insert (Math.Max (doc.CurrentPageNumber - 1, 0), page);
                                break;
                        }

                        // Whatever the mode, the inserted page becomes the current page.
                        doc.CurrentPageNumber = doc.GetPageNumber(page);
                    }

                    // Titles read "name: Page n". Views after the first get ":" plus v + 1
                    // appended, so view index 1 ends in ":2" and view index 2 in ":3".
                    for (int v = 0; v < doc.ViewList.Count; v++)
                    {
                        ZenteTixView view = (ZenteTixView)doc.ViewList[v];

                        view.Text = doc.FileName + ": Page " + doc.CurrentPageNumber.ToString();

                        if (v > 0)
                        {
                            int plus = v + 1;
                            view.Text = view.Text + ":" + plus.ToString();  
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:OpenDocument - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:OpenDocument - Error");

                doc = null;
                
                return false;
            }
        }
        
        /// <summary>
        /// Detects the file's format from its content, then from its name, and loads only the
        /// listed formats through FreeImage. Each loaded image is saved as a temporary BMP beside
        /// the executable, read into a GraphicImage, and the temporary file is deleted. Unknown or
        /// unlisted formats and any error return null, which sends OpenDocument to its plain
        /// GraphicImage path.
        /// </summary>
        private GraphicObject OpenFreeImages(string fileName)
        {
            try
            {
                GraphicImage img = null;

                string ExePath = System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
                
                // CodeBase is a file URI, so the directory begins with the scheme prefix. Dropping
                // the first six characters leaves a plain directory path.
                ExePath = ExePath.Substring(6);
                
                // A fixed temporary name, deleted again once the image has been read.
                string rndOut = ExePath + @"\temp0000.bmp";

                FIF fif = FreeImage.FreeImage_GetFileType(fileName, 0);

                // The content check runs first; the extension is tried only when that check gives
                // FIF_UNKNOWN.
                if (fif == FIF.FIF_UNKNOWN)
                    fif = FreeImage.FreeImage_GetFIFFromFilename(fileName);

                if (fif == FIF.FIF_UNKNOWN)
                    return null;

                int bitmap = 0;
                
                switch (fif)
                {
                    case FIF.FIF_KOALA:
                    case FIF.FIF_LBM:
                    case FIF.FIF_MNG:
                    case FIF.FIF_PBM:
                    case FIF.FIF_PBMRAW:
                    case FIF.FIF_PCD:
                    case FIF.FIF_PCX:
                    case FIF.FIF_PGM:
                    case FIF.FIF_PGMRAW:
                    case FIF.FIF_PPM:
                    case FIF.FIF_PPMRAW:
                    case FIF.FIF_RAS:
                    case FIF.FIF_TARGA:
                    case FIF.FIF_WBMP:
                    case FIF.FIF_PSD:
                    case FIF.FIF_CUT:
                    case FIF.FIF_XBM:
                    case FIF.FIF_XPM:
                        bitmap = FreeImage.FreeImage_Load(fif, fileName, 0);
                        break;
                    
                    default:
                        return null;
                }
                
                // GraphicImage is built from a path, so the picture goes through a BMP file. The
                // FreeImage bitmap is unloaded right after it has been written.
                FreeImage.FreeImage_Save(FIF.FIF_BMP, bitmap, rndOut, 0);

                FreeImage.FreeImage_Unload(bitmap);
                
                img = new GraphicImage(rndOut, true, true);

                System.IO.File.Delete(rndOut);

                return img;
            }
 
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:OpenFreeImages - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:OpenFreeImages - Error");

                return null;
            }
        }

        /// <summary>
        /// Rebuilds doc from fileName after a save. It points the document's names at the file,
        /// disposes and clears every page, empties undo and redo, and sets CurrentPageNumber to 0.
        /// It then reopens the file with AtPage, which inserts at index 0, and refreshes all views.
        /// Errors are logged and not rethrown.
        /// </summary>
        public void ReplaceDocument (ZenteTixDoc doc, string fileName)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(fileName);
            
                doc.FileName = fileInfo.Name;
                doc.FullName = fileName;
                
                for (int pg=0; pg < doc.PageList.Count; pg++)
                {
                    GraphicPage page = doc.PageList[pg];
                    
                    // Clear alone would not call Dispose on the pages, so each page is disposed
                    // first.
                    if (page != null)
                        page.Dispose();
                }
            
                doc.PageList.Clear();

                doc.RedoList.Clear();
                doc.UndoList.Clear();

                doc.CurrentPageNumber = 0;

                this.OpenDocument(doc, fileName, InsertMode.AtPage);

                doc.UpdateAllViews (null, null);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:ReplaceDocument - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:ReplaceDocument - Error");
            }
        }

        /// <summary>
        /// Fills photoDoc in the background with one preview image per page of doc. The worker
        /// hands photoDoc to the progress callback when it finishes.
        /// </summary>
        public void GeneratePreview(PhotoAlbumDocument photoDoc, ZenteTixDoc doc)
        {
            try
            {	
                mainWin.photoDoc = photoDoc;
                mainWin.Doc = doc;

                ThreadPool.QueueUserWorkItem(new WaitCallback(GeneratePreviewWorker), mainWin);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:GeneratePreview - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:GeneratePreview - Error");
            }
        }
        
        /// <summary>
        /// Rasterizes each page at its own size into a 32-bit ARGB bitmap, wraps it in an
        /// ImageEntry added to photoDoc.Images, then disposes the bitmap. The finally block shows
        /// the preview and ends it on every exit, so an abort still shows the pages made so far.
        /// </summary>
        private void GeneratePreviewWorker(Object status)
        {
            IProgressCallback progress = status as IProgressCallback;

            PhotoAlbumForm mainWin = (PhotoAlbumForm)status;

            // Declared outside the try block so that finally can pass it to ShowPreview.
            PhotoAlbumDocument photoDoc = null;
                
            try
            {
                photoDoc = mainWin.photoDoc;
            
                ZenteTixDoc doc = mainWin.Doc;

                progress.Begin(0, doc.PageList.Count);
                
                GraphicPage page = null;

                for (int pg=0; pg < doc.PageList.Count; pg++)
                {
                    // The text counts from 1, so the first of four pages reads "Generating preview
                    // image: 1 of 4".
                    progress.SetText(string.Format("Generating preview image: {0} of {1}", (pg+1), doc.PageList.Count));

                    progress.StepTo(pg);

                    if (progress.IsAborting)
                        return;

                    page = doc.GetPageAt(pg);

                    if (page != null)
                    {
                        // Width and height are truncated to whole pixels: a 600.7 by 800.2 page
                        // gives a 600 by 800 bitmap.
                        Bitmap tmp = page.Rasterize((int)page.Size.Width, (int)page.Size.Height, PixelFormat.Format32bppArgb);
                    
                        ImageEntry img = new ImageEntry(tmp);
                    
                        photoDoc.Images.Add(img);
                    
                        tmp.Dispose();
                    }
                }

                if (progress.IsAborting)
                    return;
            }
            catch (ThreadAbortException ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:GeneratePreviewWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:GeneratePreviewWorker - Error");  
            }
            catch (ThreadInterruptedException ex)
            {
                fileLogger.Log(Level.Debug, "DocumentManager:GeneratePreviewWorker - " + ex.ToString());
                fileLogger.Log(Level.Exception, "DocumentManager:GeneratePreviewWorker - Error");
            }
            finally
            {
                if (progress != null)
                {
                    progress.ShowPreview(photoDoc);

                    progress.PreviewEnd();
                }
            }
        }
    }
}
