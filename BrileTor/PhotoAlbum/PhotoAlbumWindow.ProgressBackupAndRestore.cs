/*
 * Supports the photo album window with image property extraction, progress display, file backup
 * and restore, and directory searching. Image properties come from analyzing a file, writing the
 * results to XML and reading each tagDatum element back into a PhotoProperty on the entry's tag.
 * The Do* overrides drive a progress bar and cancel button in the status bar for background work,
 * and DoEnd either replays a pending edit command or refreshes the preview and tracker. Backup
 * writes notes, a tree file and two binary path tables under the common application data folder,
 * then copies the files on pool threads behind modal ProgressWindow dialogs; restore reads the
 * same files back the other way. Directory searches run one DirectoryBrowser at a time and chain
 * across logical drives through the completion handler.
 */
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.AsyncUtils;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.DataCDWriter;
using BrileTor.PhotoBrowser;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace BrileTor.PhotoAlbum
{
    public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
    {
        /// <summary>
        /// Reads the properties gathered by the last analysis in _photoProps and adds one
        /// PhotoProperty per tagDatum element with a non-empty id to entry.Tag, so it must follow a
        /// successful AnalyzeImageFile call, as GenerateProperty arranges. A missing id or category
        /// attribute makes the attribute lookup throw, which leaves earlier properties already
        /// added and is reported by GenerateProperty's catch.
        /// </summary>
        private void SetProperty(ImageEntry entry)
        {
            // XSLT inclusion is switched off on the shared _resultOptions before writing, and the
            // change stays on that object for any later use.
            _resultOptions.IncludeXSLT = false;
            MemoryStream memoryStream = new MemoryStream();
            _photoProps.WriteXml(memoryStream, _resultOptions);
            // If WriteXml left the stream unreadable, its bytes are copied into a fresh stream;
            // MemoryStream.ToArray still returns the contents after the stream is closed.
            if (!memoryStream.CanRead)
            {
                byte[] buffer = memoryStream.ToArray();
                memoryStream = new MemoryStream(buffer);
            }

            XmlDocument document = new XmlDocument();
            // With no resolver on either the document or the reader, external DTDs or entities
            // referenced in the XML are not fetched.
            document.XmlResolver = null;
            // Whitespace inside the child elements is kept, so the InnerXml values read below come
            // through unchanged.
            document.PreserveWhitespace = true;
            XmlTextReader reader = new XmlTextReader(memoryStream);
            reader.XmlResolver = null;
            document.Load(reader);
            XmlNodeList tagNodes = document.GetElementsByTagName("tagDatum");
            for (int i = 0; i < tagNodes.Count; i++)
            {
                BrileTor.ApplicationFramework.Documents.PhotoProperty property = new BrileTor.ApplicationFramework.Documents.PhotoProperty();
                XmlNode tagNode = tagNodes[i];
                XmlAttributeCollection attributes = tagNode.Attributes;
                string id = attributes["id"].Value;
                // An element with an empty id adds no property at all.
                if (!(id == null || id.Length == 0))
                {
                    string category = attributes["category"].Value;
                    string name = null;
                    string value = null;
                    string description = null;
                    string prettyPrintValue = null;
                    // Only first-level children named name, description, value and
                    // prettyPrintValue are read; others are ignored, and a repeated element
                    // overwrites the earlier one.
                    for (int j = 0; j < tagNode.ChildNodes.Count; j++)
                    {
                        switch (tagNode.ChildNodes[j].Name)
                        {
                            case "name":
                                // InnerXml keeps markup and escaped characters, so "&amp;" stays
                                // as written rather than becoming "&".
                                name = tagNode.ChildNodes[j].InnerXml;
                                break;
                            case "description":
                                description = tagNode.ChildNodes[j].InnerXml;
                                break;
                            case "value":
                                value = tagNode.ChildNodes[j].InnerXml;
                                break;
                            case "prettyPrintValue":
                                prettyPrintValue = tagNode.ChildNodes[j].InnerXml;
                                break;
                        }
                    }

                    // An empty category is replaced by "-".
                    if (category != null && category != string.Empty)
                    {
                        property.Category = category;
                    }
                    else
                    {
                        property.Category = "-";
                    }

                    property.Description = description;
                    // Without a name element the Name stays at the PhotoProperty default.
                    if (name != null)
                    {
                        property.Name = name;
                    }

                    // The shown value prefers prettyPrintValue, then value, then "-"; a tag with
                    // value 72 and prettyPrintValue "72 dpi" shows "72 dpi".
                    if (prettyPrintValue != null)
                    {
                        property.Value = prettyPrintValue;
                    }
                    else if (value != null)
                    {
                        property.Value = value;
                    }
                    else
                    {
                        property.Value = "-";
                    }

                    entry.Tag.AddProperty(property);
                }
            }
        }

        /// <summary>
        /// Returns true only when _photoProps.Analyze completes. An InvalidOperationException is
        /// shown in a message box and yields false; any other exception passes to the caller.
        /// </summary>
        private bool AnalyzeImageFile(string fileName)
        {
            bool result = false;
            try
            {
                _photoProps.Analyze(fileName);
                result = true;
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message, "Analyze Image Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// Analyzes the entry's file and fills its properties only on success. An exception from
        /// either step is shown in a message box rather than rethrown, and the cursor goes back to
        /// the default in every case, so a caller may set a wait cursor before calling.
        /// </summary>
        private void GenerateProperty(ImageEntry entry)
        {
            try
            {
                try
                {
                    if (AnalyzeImageFile(entry.FileName))
                    {
                        SetProperty(entry);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Analyze Image Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lays the progress bar and cancel button over the status bar in one row. For a status bar
        /// 400 wide and a button 80 wide, the bar is 300 wide at x 0 and the button sits at x 315,
        /// leaving 5 pixels on the right.
        /// </summary>
        private void InitProgressControls()
        {
            progressBarAlbum.Width = statusBarAlbum.Width - xpButtonCancel.Width - 20;
            progressBarAlbum.Height = statusBarAlbum.Height;
            xpButtonCancel.Height = statusBarAlbum.Height;
            progressBarAlbum.Location = new Point(0, 0);
            xpButtonCancel.Location = new Point(progressBarAlbum.Location.X + progressBarAlbum.Width + 15, 0);
        }

        /// <summary>
        /// The text becomes the title root, to which UpdateStatusText appends the percentage.
        /// </summary>
        protected override void DoSetText(string text)
        {
            base.TitleRoot = text;
        }

        protected override void DoShowForm(object doc)
        {
        }

        protected override void DoShowPreview(object doc)
        {
        }

        /// <summary>
        /// DoIncrement and DoStepTo both set the bar to an absolute value rather than adding to it;
        /// a value outside the bar's Minimum to Maximum makes ProgressBar.Value throw.
        /// </summary>
        protected override void DoIncrement(int val)
        {
            progressBarAlbum.Value = val;
            UpdateStatusText(val);
        }

        protected override void DoStepTo(int val)
        {
            progressBarAlbum.Value = val;
            UpdateStatusText(val);
        }

        /// <summary>
        /// The controls are shown first, and setting the range also moves the bar back to its
        /// minimum.
        /// </summary>
        protected override void DoBegin(int minimum, int maximum)
        {
            DoBegin();
            DoSetRange(minimum, maximum);
        }

        /// <summary>
        /// Clearing EditCommand here means DoEnd takes its refresh path unless a command is
        /// assigned while the work runs.
        /// </summary>
        protected override void DoBegin()
        {
            xpButtonCancel.Visible = true;
            progressBarAlbum.Visible = true;
            EditCommand = null;
        }

        protected override void DoSetRange(int minimum, int maximum)
        {
            progressBarAlbum.Minimum = minimum;
            progressBarAlbum.Maximum = maximum;
            progressBarAlbum.Value = minimum;
        }

        /// <summary>
        /// Hides the progress controls, restores the window title and then either replays a pending
        /// edit command or refreshes the views. The command path runs the command through
        /// commandManager and then through ExecuteCommand with the negated bSmartFix flag, and
        /// clears bSmartFix afterwards so it applies to one command only.
        /// </summary>
        protected override void DoEnd()
        {
            base.IsThreadRunning = false;
            progressBarAlbum.Visible = false;
            xpButtonCancel.Visible = false;
            this.Text = "Photo-Essence PhotoAlbum";
            CheckToolBarUpDownState();
            if (base.EditCommand != null)
            {
                commandManager.ExecuteCommand(base.EditCommand);
                ExecuteCommand(base.EditCommand, !bSmartFix);
                bSmartFix = false;
            }
            else
            {
                // Without a pending command the photos are re-sorted and the selection restored; a
                // currentIndex of 0 means nothing to restore, and a nonzero one is applied to the
                // preview and then reset to 0 so it is used once.
                ViewSortPhotos();
                if (options.ViewSize != ViewSize.Details)
                {
                    if (currentIndex != 0)
                    {
                        photoPreview.SelectImage(currentIndex);
                    }
                }
                else
                {
                    // In the details view the selection is dropped and the file size in the status
                    // bar cleared instead of selecting the saved index.
                    photoPreview.DeselectAll();
                    ResetStatusBarFilesize();
                }

                SetListViewStatusNumberItems(photoDoc.Images.Count);
                photoTacker.LoadDocument(photoDoc);
                if (currentIndex != 0)
                {
                    photoPreview.CurrentIndex = currentIndex;
                    currentIndex = 0;
                }

                // The tracker is reloaded with the document before selecting, so it picks from the
                // current image list.
                photoTacker.SelectImage(photoPreview.CurrentIndex);
            }
        }

        protected override void DoPreviewEnd()
        {
        }

        /// <summary>
        /// Computes a whole percentage by integer division from the bar's value and range: Minimum
        /// 0, Maximum 200 and Value 50 give 50*100/200 = 25 and a title of the root plus " - 25%
        /// complete". The checked context turns an overflowing product into an OverflowException,
        /// and Minimum equal to Maximum throws DivideByZeroException.
        /// </summary>
        protected override void UpdateStatusText(int count)
        {
            this.Text = base.TitleRoot + string.Format(" - {0}% complete", checked(progressBarAlbum.Value * 100 / (progressBarAlbum.Maximum - progressBarAlbum.Minimum)));
        }

        private void xpButtonCancel_Click(object sender, EventArgs e)
        {
            AbortWork();
        }

        /// <summary>
        /// A null argument does nothing. Otherwise the data is kept in photoEntryData and the image
        /// list emptied before the document manager regenerates thumbnails, so no old entries
        /// remain; failures are logged, not shown.
        /// </summary>
        private void GenerateThumnails(PhotoEntryData data)
        {
            try
            {
                if (data == null)
                {
                    return;
                }

                statusBarPanelRight.Text = "";
                photoEntryData = data;
                photoDoc.Images.Clear();
                docManager.GenerateThumnails();
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GenerateThumnails - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GenerateThumnails - Error");
            }
        }

        /// <summary>
        /// Copies files on a pool thread while a modal ProgressWindow is shown, so the call returns
        /// only after that dialog closes. fileNames[0] must be the destination folder with a
        /// trailing backslash and the remaining slots the source paths, as BackupPhotoWorker reads
        /// them.
        /// </summary>
        private void BackupPhotos(string[] fileNames)
        {
            try
            {
                ProgressWindow progressWindow = new ProgressWindow();
                progressWindow.Text = "Backing up photos";
                progressWindow.fileNames = fileNames;
                // The worker is queued before ShowDialog because ShowDialog blocks this thread
                // until the dialog closes.
                ThreadPool.QueueUserWorkItem(BackupPhotoWorker, progressWindow);
                progressWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:BackupPhotos - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:BackupPhotos - Error");
            }
        }

        /// <summary>
        /// Runs on a pool thread with the ProgressWindow as its state, used both as the progress
        /// callback and as the holder of the file list. A copy failure is swallowed so the
        /// remaining files are still tried, and End runs from the finally block whenever the
        /// callback is present.
        /// </summary>
        private void BackupPhotoWorker(object status)
        {
            IProgressCallback callback = status as IProgressCallback;
            ProgressWindow progressWindow = (ProgressWindow)status;
            try
            {
                string[] files = progressWindow.fileNames;
                int count = files.Length;
                // The first slot holds the destination folder, ending in a backslash, rather than
                // a photo, so copying starts at index 1 and each target is folder + backup name.
                string destinationFolder = files[0];
                Hashtable backupNames = new Hashtable(StringComparer.OrdinalIgnoreCase);
                // The range runs from 1 to the slot count, matching the loop that skips slot 0;
                // with three photos the array has four slots and StepTo moves through 1, 2 and 3.
                callback.Begin(1, count);
                for (int i = 1; i < count; i++)
                {
                    try
                    {
                        callback.SetText(string.Format("Backing up photo: {0} of {1}", i + 1, count));
                        callback.StepTo(i);
                        // Abort is checked before the copy and again after it, so a cancel stops
                        // the loop at the next check without copying further files.
                        if (callback.IsAborting)
                        {
                            break;
                        }

                        if (files[i] != null)
                        {
                            try
                            {
                                FileInfo fileInfo = new FileInfo(files[i]);
                                // Overwrite is on, so a copy from an earlier backup is replaced.
                                // The name comes from the same GetBackupName sequence that
                                // BackupPhotoAlbum used for its path table, and both walk the
                                // files in the same order, so each copy lands at the path recorded
                                // in PhotoHash.data or AvHash.data.
                                File.Copy(fileInfo.FullName, destinationFolder + GetBackupName(backupNames, fileInfo.FullName), true);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    if (callback.IsAborting)
                    {
                        break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (ThreadInterruptedException)
            {
            }
            finally
            {
                if (callback != null)
                {
                    callback.End();
                }
            }
        }

        /// <summary>
        /// Returns the file's name, prefixed with a counter when that name is already in usedNames,
        /// and records the result. With a.jpg already used, the next a.jpg gives 1_a.jpg and the
        /// one after 2_a.jpg. Matching follows the table's comparer, so the callers'
        /// OrdinalIgnoreCase tables treat A.JPG and a.jpg as the same name.
        /// </summary>
        private static string GetBackupName(Hashtable usedNames, string fileName)
        {
            string name = Path.GetFileName(fileName);
            string candidate = name;
            for (int n = 1; usedNames.ContainsKey(candidate); n++)
            {
                candidate = n + "_" + name;
            }

            usedNames[candidate] = candidate;
            return candidate;
        }

        /// <summary>
        /// Works like BackupPhotos, but each source is copied to the destination at the same index,
        /// so both arrays must share length and order.
        /// </summary>
        private void RestorePhotoFiles(string[] srcfileNames, string[] destfileNames)
        {
            try
            {
                ProgressWindow progressWindow = new ProgressWindow();
                progressWindow.Text = "Restoring photos";
                progressWindow.fileNames = srcfileNames;
                progressWindow.destFileNames = destfileNames;
                ThreadPool.QueueUserWorkItem(RestorePhotoWorker, progressWindow);
                progressWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:RestorePhotoFiles - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:RestorePhotoFiles - Error");
            }
        }

        /// <summary>
        /// Copies sources[i] to destinations[i] on a pool thread, skipping slots where either path
        /// is null or the source file does not exist, such as a backup copy that was never made. An
        /// error on one file is swallowed so the rest continue, and End runs from the finally
        /// block.
        /// </summary>
        private void RestorePhotoWorker(object status)
        {
            IProgressCallback callback = status as IProgressCallback;
            ProgressWindow progressWindow = (ProgressWindow)status;
            try
            {
                string[] sources = progressWindow.fileNames;
                string[] destinations = progressWindow.destFileNames;
                int count = sources.Length;
                // Every slot here is a file, so unlike the backup worker the range starts at 0.
                callback.Begin(0, count);
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        callback.SetText(string.Format("Restoring photo: {0} of {1}", i + 1, count));
                        callback.StepTo(i);
                        if (callback.IsAborting)
                        {
                            break;
                        }

                        if (sources[i] != null && destinations[i] != null && File.Exists(sources[i]))
                        {
                            try
                            {
                                File.Copy(sources[i], destinations[i], true);
                            }
                            catch (DirectoryNotFoundException)
                            {
                                FileInfo fileInfo = new FileInfo(destinations[i]);
                                DirectoryInfo directory = fileInfo.Directory;
                                ValidateOriginalPath(directory);
                                File.Copy(sources[i], destinations[i], true);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    if (callback.IsAborting)
                    {
                        break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (ThreadInterruptedException)
            {
            }
            finally
            {
                if (callback != null)
                {
                    callback.End();
                }
            }
        }

        /// <summary>
        /// Creates the folder when it does not exist; a DirectoryNotFoundException during creation
        /// is ignored, and the caller's retried copy then fails instead.
        /// </summary>
        private void ValidateOriginalPath(DirectoryInfo dirInfo)
        {
            if (!Directory.Exists(dirInfo.FullName))
            {
                try
                {
                    Directory.CreateDirectory(dirInfo.FullName);
                }
                catch (DirectoryNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// Walks the tree depth first, adding the FileName of each node with ImageIndex 12 whose
        /// file exists and searching every other node's children. The Tag of such a node must be a
        /// PhotoEntry; a failed cast or other error skips only that child, and files missing on
        /// disk are left out of the list.
        /// </summary>
        private void GetAllFileNames(ref ArrayList fileNames, TreeNode node)
        {
            try
            {
                TreeNodeCollection nodes = node.Nodes;
                for (int i = 0; i < nodes.Count; i++)
                {
                    try
                    {
                        TreeNode child = nodes[i];
                        if (child.ImageIndex != 12)
                        {
                            GetAllFileNames(ref fileNames, child);
                        }
                        else
                        {
                            PhotoEntry photoEntry = (PhotoEntry)child.Tag;
                            if (File.Exists(photoEntry.FileName))
                            {
                                fileNames.Add(photoEntry.FileName);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetAllFileNames - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GetAllFileNames - Error");
            }
        }

        /// <summary>
        /// Both CD forms are shown modally, so the caller waits until the form closes.
        /// </summary>
        private void BackupPhotoAlbumCD()
        {
            DataCDCreatorForm creatorForm = new DataCDCreatorForm();
            creatorForm.ShowDialog();
        }

        private void RestorePhotoAlbumCD()
        {
            DataCDRestoreForm restoreForm = new DataCDRestoreForm();
            restoreForm.ShowDialog();
        }

        /// <summary>
        /// Saves the library if changed, then writes the notes, the photo path table, the audio and
        /// video path table and the tree into the common application data folder, and only then
        /// copies the files. Each table maps an original full path to its backup copy path for
        /// RestorePhotoAlbum. Any exception ends the backup and is logged without a message.
        /// </summary>
        private void BackupPhotoAlbum()
        {
            try
            {
                if (bTreeViewModified)
                {
                    SavePhotoLibrary();
                }

                string commonAppDataPath = Application.CommonAppDataPath;
                string text = commonAppDataPath + "\\PhotoNotes.data";
                DialogResult result;
                // Only a Yes answer overwrites an existing notes backup; No and Cancel both keep
                // the old file, and the rest of the backup still runs.
                if (File.Exists(text))
                {
                    result = MessageBox.Show("There is an old version of daily notes backup file. Do you want to override it?", "Photo Album Backup Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        PhotoCalendar.BackupDailyNotes(text);
                    }
                }
                else
                {
                    PhotoCalendar.BackupDailyNotes(text);
                }

                TreeNode autoPhotoListNode = GetAutoPhotoListNode();
                ArrayList photoFiles = new ArrayList();
                GetAllFileNames(ref photoFiles, autoPhotoListNode);
                // Slot 0 holds the destination folder, so the array is one longer than the file
                // list.
                string[] srcfileNames = new string[photoFiles.Count + 1];
                srcfileNames[0] = commonAppDataPath + "\\";
                Hashtable backup = new Hashtable();
                Hashtable backupNames = new Hashtable(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < photoFiles.Count; i++)
                {
                    FileInfo fileInfo = new FileInfo(photoFiles[i].ToString());
                    srcfileNames[i + 1] = fileInfo.FullName;
                    // Add throws on a path already present, which ends the whole backup in the
                    // catch below. Files with the same name from different folders get distinct
                    // copy paths.
                    backup.Add(fileInfo.FullName, commonAppDataPath + "\\" + GetBackupName(backupNames, fileInfo.FullName));
                }

                text = commonAppDataPath + "\\PhotoHash.data";
                // The table is written before any file is copied, so an aborted copy can leave
                // entries whose backup file is missing; the restore worker skips those since it
                // checks that each source exists.
                BackupPhotoHashtable(backup, text);
                Hashtable backup2 = new Hashtable();
                Hashtable mediaBackupNames = new Hashtable(StringComparer.OrdinalIgnoreCase);
                TreeNode audioVideoNode = GetAudioVideoNode();
                ArrayList mediaFiles = new ArrayList();
                GetAllFileNames(ref mediaFiles, audioVideoNode);
                string[] mediaFileNames = new string[mediaFiles.Count + 1];
                mediaFileNames[0] = commonAppDataPath + "\\";
                for (int i = 0; i < mediaFiles.Count; i++)
                {
                    FileInfo fileInfo = new FileInfo(mediaFiles[i].ToString());
                    mediaFileNames[i + 1] = fileInfo.FullName;
                    backup2.Add(fileInfo.FullName, commonAppDataPath + "\\" + GetBackupName(mediaBackupNames, fileInfo.FullName));
                }

                text = commonAppDataPath + "\\AvHash.data";
                BackupPhotoHashtable(backup2, text);
                text = commonAppDataPath + "\\PhotoTree.data";
                TreeViewManager.SaveTreeView(treeViewPhotoList, text);
                // The two copy runs happen one after the other, since each BackupPhotos call waits
                // for its dialog to close.
                BackupPhotos(srcfileNames);
                BackupPhotos(mediaFileNames);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:BackupPhotoAlbum - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:BackupPhotoAlbum - Error");
            }
        }

        /// <summary>
        /// Restores notes, the tree and then the photo and the audio and video files from the
        /// common application data folder. A missing notes file only warns and a missing tree file
        /// is skipped, but a missing table file throws from RestorePhotoHashtable, which ends the
        /// restore and is logged, so a missing PhotoHash.data also skips the media files.
        /// </summary>
        private void RestorePhotoAlbum()
        {
            try
            {
                string commonAppDataPath = Application.CommonAppDataPath;
                string path = commonAppDataPath + "\\PhotoNotes.data";
                if (File.Exists(path))
                {
                    PhotoCalendar.RestoreDailyNotes(path);
                }
                else
                {
                    MessageBox.Show("The daily notes backup file is not found, cannot restore dailynotes!", "Photo Album Backup Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                path = commonAppDataPath + "\\PhotoTree.data";
                if (File.Exists(path))
                {
                    // The current nodes are cleared only when a tree file exists, so without one
                    // the current tree stays.
                    treeViewPhotoList.Nodes.Clear();
                    TreeViewManager.LoadTreeView(treeViewPhotoList, path);
                }

                path = commonAppDataPath + "\\PhotoHash.data";
                Hashtable backup = RestorePhotoHashtable(path);
                RestorePhotos(backup);
                path = commonAppDataPath + "\\AvHash.data";
                Hashtable backup2 = RestorePhotoHashtable(path);
                RestorePhotos(backup2);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:RestorePhotoAlbum - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:RestorePhotoAlbum - Error");
            }
        }

        /// <summary>
        /// Copies the library and contact files and writes the daily notes into the common
        /// application data folder under the names RestorePhotoAlbumLibrary looks for. Source files
        /// that do not exist are skipped; errors are logged, not shown.
        /// </summary>
        private void BackupPhotoAlbumLibrary()
        {
            try
            {
                string commonAppDataPath = Application.CommonAppDataPath;
                string text = commonAppDataPath + "\\photo.albm";
                if (File.Exists(photoLibraryFileName))
                {
                    File.Copy(photoLibraryFileName, text, true);
                }

                text = commonAppDataPath + "\\photo.contact";
                if (File.Exists(photoContactFileName))
                {
                    File.Copy(photoContactFileName, text, true);
                }

                text = commonAppDataPath + "\\Photo.note";
                PhotoCalendar.BackupDailyNotes(text);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:BackupPhotoAlbum - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:BackupPhotoAlbum - Error");
            }
        }

        private void RestorePhotoAlbumLibrary()
        {
            RestorePhotoAlbumLibrary(Application.CommonAppDataPath);
        }

        /// <summary>
        /// Copies the library, contacts and notes found under roots back into place, each only if
        /// present. After each copy the matching modified flag is set and the data reloaded; the
        /// notes file is restored through PhotoCalendar and also copied into the data folder under
        /// the startup path.
        /// </summary>
        private void RestorePhotoAlbumLibrary(string roots)
        {
            try
            {
                var commonAppDataPath = roots + "\\photo.albm";
                if (File.Exists(commonAppDataPath))
                {
                    File.Copy(commonAppDataPath, photoLibraryFileName, true);
                    bTreeViewModified = true;
                    LoadPhotoLibrary();
                }

                commonAppDataPath = roots + "\\photo.contact";
                if (File.Exists(commonAppDataPath))
                {
                    File.Copy(commonAppDataPath, photoContactFileName, true);
                    bContactModified = true;
                    LoadPhotoContact();
                }

                commonAppDataPath = roots + "\\Photo.note";
                if (File.Exists(commonAppDataPath))
                {
                    string destFileName = Path.Combine(Application.StartupPath, "data\\Photo.note");
                    PhotoCalendar.RestoreDailyNotes(commonAppDataPath);
                    File.Copy(commonAppDataPath, destFileName, true);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:RestorePhotoAlbum - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:RestorePhotoAlbum - Error");
            }
        }

        /// <summary>
        /// Runs only while options.FristStart is set. When the parent of the common application
        /// data folder has more than one subfolder and the user agrees, the library is imported
        /// from the most recently created sibling folder. The flag is then cleared and saved
        /// whatever the answer, so the question comes once; an exception before that leaves the
        /// flag set.
        /// </summary>
        private void ReinstallPhotoAlbum()
        {
            try
            {
                if (options.FristStart)
                {
                    string commonAppDataPath = Application.CommonAppDataPath;
                    char[] separators = new char[2] { '\\', Path.DirectorySeparatorChar };
                    // Cuts the last path segment, so a data path ending in \Root\Current gives
                    // \Root; both separator characters are searched.
                    int startIndex = commonAppDataPath.LastIndexOfAny(separators);
                    int length = commonAppDataPath.Length;
                    string text = commonAppDataPath.Remove(startIndex, length - startIndex);
                    if (Directory.Exists(text))
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(text);
                        DirectoryInfo[] directories = directoryInfo.GetDirectories();
                        if (directories.Length > 1)
                        {
                            DialogResult result = MessageBox.Show("PhotoAlbum found a library might be created by older versions of PhotoAlbum. It is recommended that you import this  libary so you don't loss it. Do you want to import the library now? ", "Import PhotoAlbum Library", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                DirectoryInfo newestDirectory = null;
                                DateTime dateTime = DateTime.MinValue;
                                foreach (DirectoryInfo directory in directories)
                                {
                                    // The current folder is excluded by a case-insensitive compare
                                    // and the latest CreationTime wins; because the test is
                                    // strict, on equal times the first folder met is kept.
                                    if (string.Compare(directory.FullName, commonAppDataPath, true) != 0 && dateTime < directory.CreationTime)
                                    {
                                        dateTime = directory.CreationTime;
                                        newestDirectory = directory;
                                    }
                                }

                                if (newestDirectory != null)
                                {
                                    RestorePhotoAlbumLibrary(newestDirectory.FullName);
                                }
                            }
                        }
                    }

                    options.FristStart = false;
                    options.WriteToRegistry();
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ReinstallPhotoAlbum - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ReinstallPhotoAlbum - Error");
            }
        }

        /// <summary>
        /// Turns a path table into parallel arrays for RestorePhotoFiles. Each key, the original
        /// path, becomes the destination and each value, the backup copy path, becomes the source,
        /// so files go from the backup back to where they were. A pair that fails to convert is
        /// left out and its unused slot stays null, which the worker skips.
        /// </summary>
        private void RestorePhotos(Hashtable backup)
        {
            int index = 0;
            string[] sources = new string[backup.Count];
            string[] destinations = new string[backup.Count];
            IDictionaryEnumerator enumerator = (IDictionaryEnumerator)backup.Keys.GetEnumerator();
            while (enumerator.MoveNext())
            {
                try
                {
                    destinations[index] = enumerator.Key.ToString();
                    sources[index++] = enumerator.Value.ToString();
                }
                catch (Exception)
                {
                }
            }

            RestorePhotoFiles(sources, destinations);
        }

        /// <summary>
        /// Writes the table as an Int32 count followed by each key and value as length-prefixed
        /// BinaryWriter strings, replacing any existing file; RestorePhotoHashtable reads the same
        /// layout. The writer is flushed before the stream is closed in the finally block.
        /// </summary>
        private void BackupPhotoHashtable(Hashtable backup, string fileName)
        {
            FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            try
            {
                BinaryWriter writer = new BinaryWriter(fileStream);
                writer.Write(backup.Count);
                foreach (DictionaryEntry item in backup)
                {
                    writer.Write(item.Key.ToString());
                    writer.Write(item.Value.ToString());
                }

                writer.Flush();
            }
            finally
            {
                fileStream.Close();
            }
        }

        /// <summary>
        /// Reads the layout BackupPhotoHashtable writes: a count, then that many key and value
        /// string pairs. A missing file throws from the FileStream constructor and a file shorter
        /// than its count throws EndOfStreamException, both reaching the caller; a repeated key
        /// keeps the last value.
        /// </summary>
        private Hashtable RestorePhotoHashtable(string fileName)
        {
            Hashtable result = null;
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                BinaryReader reader = new BinaryReader(fileStream);
                int count = reader.ReadInt32();
                result = new Hashtable();
                for (int i = 0; i < count; i++)
                {
                    string key = reader.ReadString();
                    result[key] = reader.ReadString();
                }
            }
            finally
            {
                fileStream.Close();
            }

            return result;
        }

        /// <summary>
        /// Cancels a running directory search and waits for it on the UI thread with a wait cursor
        /// shown; nothing happens when no browser exists.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (m_DirBrowser != null)
            {
                statusBarPanelRight.Text = "Cancelling...";
                Cursor = Cursors.WaitCursor;
                m_DirBrowser.CancelAndWait();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles created files only. The first such event just sets bFileReminder and is
        /// otherwise ignored; later names matching searchExpr add tree nodes at once while the
        /// window is visible, or are queued in options.SavedFiles while it is hidden, and the
        /// balloon appears in both cases.
        /// </summary>
        private void FileChangedDetected(object source, FileWatcherEventArgs e)
        {
            if (e.ChangeType == FileWatcher.fileWatcherChangeType.Created)
            {
                if (!bFileReminder)
                {
                    bFileReminder = true;
                    return;
                }

                if (bFileReminder && searchExpr.IsMatch(e.FileName))
                {
                    if (base.Visible)
                    {
                        GenerateTreeViewAutoNodes(e.Path);
                    }
                    else
                    {
                        options.SavedFiles.Add(e.Path);
                    }

                    notifyIcon.ShowBalloon("File Watch Notification", "New photo(s) were added to your photo library.", NotifyIcon.NotifyInfoFlags.Info, 10);
                }
            }
        }

        private void EnableSearching(bool bEnable)
        {
            buttonCancel.Visible = bEnable;
        }

        /// <summary>
        /// Starts one DirectoryBrowser over myPath, or over the current logical drive when the
        /// whole computer is searched, in which case myPath is ignored. Search_Finished calls back
        /// here for each next drive, and results are cleared only at drive 0 of such a search.
        /// </summary>
        private void startDirectorySearch(string myPath)
        {
            try
            {
                statusBarPanelLeft.Text = "";
                // The drives of a whole-computer search gather their files into one list.
                if (!bSearchComputer || currentDrive == 0)
                {
                    fileFound = 0;
                    fileNames.Clear();
                }
                if (bSearchComputer)
                {
                    string text = logicalDrives[currentDrive];
                    DirectoryInfo directoryInfo = new DirectoryInfo(text);
                    if (directoryInfo.Exists)
                    {
                        m_DirBrowser = new DirectoryBrowser(this, text, m_RegExp);
                    }
                    else
                    {
                        // Drives whose root does not exist are skipped; if none remain, the search
                        // ends as it does after the last drive.
                        do
                        {
                            currentDrive++;
                            if (currentDrive == logicalDrives.Length)
                            {
                                ResetCtls();
                                buttonCancel.Visible = false;
                                GenerateTreeViewAutoNodes();
                                bSearching = false;
                                return;
                            }

                            text = logicalDrives[currentDrive];
                            directoryInfo = new DirectoryInfo(text);
                        }
                        while (!directoryInfo.Exists);

                        m_DirBrowser = new DirectoryBrowser(this, text, m_RegExp);
                    }
                }
                else
                {
                    m_DirBrowser = new DirectoryBrowser(this, myPath, m_RegExp);
                }

                // Each new browser gets its own handlers; Completed leads to Search_Finished,
                // which moves on to the next drive.
                m_DirBrowser.Completed += new EventHandler(Search_Finished);
                m_DirBrowser.Cancelled += new EventHandler(Search_Cancelled);
                m_DirBrowser.Match += new DirectoryBrowser.MatchEvent(Search_Result);
                m_DirBrowser.Dir += new DirectoryBrowser.MatchEvent(Search_Dir);
                m_DirBrowser.Failed += new ThreadExceptionEventHandler(Search_Failed);
                statusBarPanelLeft.Text = "Searching...";
                Cursor = Cursors.AppStarting;
                m_DirBrowser.Start();
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:startDirectorySearch - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:startDirectorySearch - Error");
            }
        }

        /// <summary>
        /// After a drive of a whole-computer search the next drive starts through
        /// startDirectorySearch, which skips missing drives; after the last drive, or after a
        /// single-folder search, the controls are reset, the cancel button hidden, the automatic
        /// tree nodes rebuilt and bSearching cleared. startDirectorySearch repeats these closing
        /// steps when it runs out of drives, so the two places must be kept alike.
        /// </summary>
        private void Search_Finished(object sender, EventArgs e)
        {
            try
            {
                if (bSearchComputer)
                {
                    currentDrive++;
                    if (currentDrive < logicalDrives.Length)
                    {
                        startDirectorySearch("");
                    }
                    else
                    {
                        ResetCtls();
                        buttonCancel.Visible = false;
                        GenerateTreeViewAutoNodes();
                        bSearching = false;
                    }
                }
                else
                {
                    ResetCtls();
                    buttonCancel.Visible = false;
                    GenerateTreeViewAutoNodes();
                    bSearching = false;
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:Search_Finished - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:Search_Finished - Error");
            }
        }
    }
}
