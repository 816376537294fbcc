/*
 * Positions the window's status-bar buttons and list columns, gathers file paths from the photo
 * list and tree, marks photo dates and holidays on the calendar, caches per-month photo lists, and
 * writes edited bitmaps to disk. The calendar work starts at the node from GetAutoPhotoListNode:
 * SetBoldDates walks it three levels deep, while BuildMonthlyPhotoList finds one year-then-month
 * node through GetMonthNode and stores its photos in cachedPhotoList under a year,month key.
 * Saving runs from SaveEditedPhoto through SaveDocumentWorker, which picks an image format from
 * the file extension. FindReplaceTreeView and FindReplaceListView then swap the old PhotoEntry for
 * the new one in both views. Most methods catch every exception, log the full text at Debug level
 * and a short tagged line at Exception level, and return a default instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using SystemFramework = BrileTor.SystemFramework;
using ApplicationFramework = BrileTor.ApplicationFramework;
using PhotoBrowser = BrileTor.PhotoBrowser;

namespace BrileTor.PhotoAlbum
{
    public partial class PhotoAlbumWindow : BrileTor.ApplicationFramework.ProgressForm, IMessageFilter
    {
        /// <summary>
        /// Lays out the controls that float over status-bar panels by setting each one's location
        /// to the summed widths of the panels to its left, then sizes the contact labels, header
        /// controls and photo list columns. It relies on the panels already having their widths;
        /// any exception, such as a missing column, stops the remaining steps and is only logged.
        /// </summary>
        private void ResizeControls()
        {
            try
            {
                // status bar contains status bar tools and status bar make new album
                this.statusBarTools.Invalidate(true);
                // The cancel button and the progress bar sit side by side over statusBarAlbum,
                // both as tall as that bar: the button starts after statusBarPanelLeft, and the
                // progress bar starts after both statusBarPanelLeft and statusBarPanelCancel.
                this.buttonCancel.Width = this.statusBarPanelCancel.Width;
                this.buttonCancel.Height = this.statusBarAlbum.Height;
                this.buttonCancel.Location = new Point(this.statusBarPanelLeft.Width, 0);

                this.progressBarSearch.Height = this.statusBarAlbum.Height;
                this.progressBarSearch.Location = new Point(this.statusBarPanelLeft.Width + this.statusBarPanelCancel.Width, 0);


                // The contact labels get groupBoxContact's width less 30 pixels; the header
                // controls below get ViewSmall pixels less than that again.
                int thisWidth = this.groupBoxContact.Width - 30;

                // Status Panel Controls Width
                this.labelCompanyPanel.Width = thisWidth;
                this.labelPersonalPanel.Width = thisWidth;
                this.labelHomePanel.Width = thisWidth;
                this.labelGroupPanel.Width = thisWidth;

                // Status Panel header control width resized based on vertical scroll bar
                thisWidth = thisWidth - ViewSmall;
                this.headerControlCompany.Width = thisWidth;
                this.headerControlGroup.Width = thisWidth;
                this.headerControlHome.Width = thisWidth;
                this.headerControlPersonal.Width = thisWidth;
                

                // The add and update contact buttons sit over the contact status bar's panels,
                // with the update button starting where statusBarContactPanelNew ends.
                this.xpButtonAddContact.Location = new Point(this.statusBarContactPanelLeft.Width, 0);
                this.xpButtonUpdateContact.Location = new Point(this.statusBarContactPanelLeft.Width + this.statusBarContactPanelNew.Width, 0);

                //Status Bar Tools Location
                int lCount = 0;

                // left spring (do nothing)
                lCount = lCount + this.statusBarPanelToolCombo.Width;
                // lCount is a running x-offset. Each button is placed at the current total, and
                // then the widths of the panels it covers are added, so the next button starts
                // right after them.
                lCount = lCount + this.statusBarPanelToolDetail.Width + this.statusBarPanelTool1.Width;

                // Property Button Location
                this.imageButtonProperty.Location = new Point(lCount, 0);
                lCount = lCount + this.statusBarPanelToolProperty.Width + this.statusBarPanelToolEmpty.Width;

                // Rotate Button Location
                this.xpButtonRotate.Location = new Point(lCount, 0);
                lCount = lCount + this.statusBarPanelToolRotate.Width;

                // Back Button Location
                this.imageButtonBack.Location = new Point(lCount, 0);
                lCount = lCount + this.statusBarPanelToolBack.Width;

                // Forward Button Location
                this.imageButtonForward.Location = new Point(lCount, 0);
                // The step after the forward button skips several panels at once, plus the forward
                // button's own width and SPI_SETDESKWALLPAPER, so the list button lands after
                // statusBarPanelSpring.
                lCount = lCount + this.statusBarPanelToolView.Width + this.imageButtonForward.Width + SPI_SETDESKWALLPAPER + this.statusBarPanelToolPhotoSize.Width + this.statusBarPanelToolPhotoCount.Width + this.statusBarPanelSpring.Width;

                // Photo List Button Location
                this.imageButtonList.Location = new Point(lCount, 0);
                lCount = lCount + this.statusBarPanelToolList.Width;

                // Small Photo Button Location
                this.imageButtonSmall.Location = new Point(lCount, 0);
                // The small and medium buttons also advance by statusBarPanelToolList's width, so
                // the four view buttons are spaced evenly at that one width.
                lCount = lCount + this.statusBarPanelToolList.Width;

                // Medium Photo Button Location
                this.imageButtonMedium.Location = new Point(lCount, 0);
                lCount = lCount + this.statusBarPanelToolList.Width;

                // Large Photo Button Location
                this.imageButtonLarge.Location = new Point(lCount, 0);

                // Resize Photo List Columns
                this.listViewPhotoList.Height = this.groupBoxRightTop.Height - this.statusBarInfo.Height - SPI_SETDESKWALLPAPER;

                // These seven columns match the seven fields FindReplaceListView writes for each
                // row. Six get fixed widths (50, 160, ViewSmall, 80, 160, ViewMedium), and the
                // last takes groupBoxRightTop's width less 360; a 1000-pixel group box gives it
                // 640.
                this.listViewPhotoList.Columns[0].Width = 50;
                this.listViewPhotoList.Columns[1].Width = 160;
                this.listViewPhotoList.Columns[2].Width = ViewSmall;
                this.listViewPhotoList.Columns[3].Width = 80;
                this.listViewPhotoList.Columns[4].Width = 160;
                this.listViewPhotoList.Columns[5].Width = ViewMedium;
                this.listViewPhotoList.Columns[6].Width = this.groupBoxRightTop.Width - 360;
            }
            catch (Exception e)
            {
                // The full exception text goes to the Debug level and a short tagged line to the
                // Exception level; every handler in this class follows this pattern.
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:ResizeControls - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:ResizeControls - Error");
            }
        }

        /// <summary>
        /// Returns the Tag of each checked row, cast to string, in CheckedItems order. With no
        /// checked rows it returns null rather than an empty array, so callers must test for null.
        /// </summary>
        private string[] FilesFromListView()
        {
            if (this.listViewPhotoList.CheckedItems.Count == 0)
            {
                return null;
            }
            else
            {
                string[] selectedFiles = new string[this.listViewPhotoList.CheckedItems.Count];
                for (int i = 0; i < this.listViewPhotoList.CheckedItems.Count; i++)
                {
                    // A row whose Tag is not a string makes this cast throw, and nothing in this
                    // method catches it.
                    selectedFiles[i] = (string) this.listViewPhotoList.CheckedItems[i].Tag;
                }
                return selectedFiles;
            }
        }

        /// <summary>
        /// Returns the string Tags of the direct children of selectedTreeNode only, not of deeper
        /// descendants. It returns null when no node is selected and an empty array when that node
        /// has no children; a child whose Tag is not a string makes the cast throw uncaught.
        /// </summary>
        private string[] FilesFromTreeView()
        {
            TreeNode node = this.selectedTreeNode;
            if (node != null)
            {
                string[] selectedFiles = new string[node.Nodes.Count];
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    selectedFiles[i] = (string) node.Nodes[i].Tag;
                }
                return selectedFiles;
            }
            return null;
        }


        /// <summary>
        /// Rebuilds the calendar's bold dates from the tree under GetAutoPhotoListNode, which this
        /// walks as three levels: top children, their children, and leaves whose Tags are
        /// PhotoEntry objects. The FileDate of every leaf reached is bolded.
        /// </summary>
        private void SetBoldDates()
        {
            try
            {
                TreeNode node = GetAutoPhotoListNode();

                // Clearing first means dates of photos no longer in the tree stop showing bold;
                // without it, bold dates would only accumulate across calls.
                this.calendarAlbum.RemoveAllBoldedDates();

                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    // Pick Tree Node
                    TreeNode nd = node.Nodes[i];

                    // A leaf whose Tag is not a PhotoEntry throws on the cast. This inner catch
                    // silently drops the rest of that top-level branch and moves on to the next
                    // one. A failure outside it, such as a null auto node, is logged by the outer
                    // catch.
                    try
                    {
                        for (int j = 0; j < nd.Nodes.Count; j++)
                        {
                            // Take each elements of the sub tree
                            TreeNode nd2 = nd.Nodes[j];
                            for (int k = 0; k < nd2.Nodes.Count; k++)
                            {
                                //Selection of the element of tree
                                object obj = nd2.Nodes[k].Tag;
                                ApplicationFramework.Documents.PhotoEntry photo = (ApplicationFramework.Documents.PhotoEntry) obj;
                                SetBoldDateForFile(photo);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:SetBoldDates - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:SetBoldDates - Error");
                return;
            }
        }

        private void SetBoldDateForFile(ApplicationFramework.Documents.PhotoEntry tag)
        {
            try
            {
                // A null entry throws on the property read, and only that one date is skipped
                // after logging; dates already added stay bold.
                this.calendarAlbum.AddBoldedDate(tag.FileDate);
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:SetBoldDateForFile - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:SetBoldDateForFile - Error");
            }
        }



        /// <summary>
        /// Looks up the cached photo list for the year and month of dt, ignoring the day, so any
        /// two dates in the same month share one entry. Returns null on a miss or if the lookup
        /// throws.
        /// </summary>
        private ArrayList GetFromCache(DateTime dt)
        {
            ArrayList list = null;
            try
            {
                // The key is the year and month as plain numbers joined by a comma, with no zero
                // padding: month 3 of year Y gives "Y,3", and month 11 gives "Y,11".
                string key = dt.Year.ToString() + "," + dt.Month.ToString();
                if (this.cachedPhotoList.ContainsKey(key))
                {
                    list = (ArrayList) this.cachedPhotoList[key];
                    return list;
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:GetFromCache - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:GetFromCache - Error");
            }
            return null;
        }

        /// <summary>
        /// Stores list under the same year,month key that GetFromCache reads. An existing key is
        /// kept, so the first list cached for a month wins and later calls for that month do
        /// nothing.
        /// </summary>
        private void AddToCache(ArrayList list, DateTime dt)
        {
            try
            {
                string key = dt.Year.ToString() + "," + dt.Month.ToString();
                if (!this.cachedPhotoList.ContainsKey(key))
                {
                    this.cachedPhotoList.Add(key, list);
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:AddToCache - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:AddToCache - Error");
            }
        }

        /// <summary>
        /// Returns true when any string in options.Holidays first occurs in country at an index
        /// above zero. No match, a match found only at the very start, or any exception (for
        /// example a null entry) gives false.
        /// </summary>
        private bool CountryNameExists(string country)
        {
            try
            {
                foreach (string str in options.Holidays)
                {
                    if (country.IndexOf(str) > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads holiday files from the data\Holidays folder under the startup path and hands them
        /// to PhotoCalendar. Each file whose path contains a name from options.Holidays is read
        /// with HolidayManager.ReadHoliday. An "Important Dates.XML" file, if present, is read last
        /// into one extra slot.
        /// </summary>
        private void SetCalendarHolidays()
        {
            try
            {
                string appPath = Path.Combine(Application.StartupPath, "data\\Holidays");
                string importDates = appPath + "\\Important Dates.XML";
                bool bImportantDate = false;
                ApplicationFramework.Documents.HolidayClass[] holidayList = null;
                if (File.Exists(importDates))
                {
                    // The array has one slot per options.Holidays entry, plus one when the
                    // important-dates file exists, and slots with no matching file stay null. If
                    // more files match than there are entries, the store past the end throws, the
                    // catch logs it, and Holidays is not assigned.
                    holidayList = new ApplicationFramework.Documents.HolidayClass[options.Holidays.Length + 1];
                    bImportantDate = true;
                }
                else
                {
                    holidayList = new ApplicationFramework.Documents.HolidayClass[options.Holidays.Length];
                }
                // If the Holidays folder is missing, GetFiles throws and the catch logs it, so
                // PhotoCalendar.Holidays keeps its previous value.
                string[] fileList = Directory.GetFiles(appPath);
                int i = 0;
                if (fileList.Length > 0)
                {
                    foreach (string fileName in fileList)
                    {
                        // Each file that passes fills the next free slot, in the order GetFiles
                        // listed them.
                        if (File.Exists(fileName) && CountryNameExists(fileName))
                        {
                            ApplicationFramework.Documents.HolidayClass hcTemp = ApplicationFramework.Documents.HolidayManager.ReadHoliday(fileName);
                            holidayList[i++] = hcTemp;
                        }
                    }
                }
                if (bImportantDate)
                {
                    // i now points just past the last country slot filled, so the important dates
                    // follow the country holidays with no gap; any unfilled slots stay null after
                    // it.
                    holidayList[i] = ApplicationFramework.Documents.HolidayManager.ReadHoliday(importDates);
                }
                // The whole array replaces PhotoCalendar.Holidays, null slots included, so
                // holidays set by an earlier call are dropped.
                this.PhotoCalendar.Holidays = holidayList;
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:SetCalendarHolidays - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:SetCalendarHolidays - Error");
            }
        }
        
        /// <summary>
        /// Finds the node for theDate's month. Among the children of the auto photo-list node it
        /// takes any whose Text is the year number, then that node's child whose Text equals
        /// GetMonthString(theDate). It returns null when either level has no match or a lookup
        /// throws.
        /// </summary>
        private TreeNode GetMonthNode(DateTime theDate)
        {
            try
            {
                // month of tree list,week of tree node
                TreeNode groupNode = GetAutoPhotoListNode();

                TreeNode monthNode = null;
                //determine month and year
                string monthString = GetMonthString(theDate);
                //searching...
                for (int i = 0; i < groupNode.Nodes.Count; i++)
                {
                    monthNode = groupNode.Nodes[i];
                    // The scan does not stop at the first year match: if several nodes carry the
                    // same year text, each is searched in turn until a month node is found.
                    if (monthNode.Text == theDate.Year.ToString())
                    {
                        for (int k = 0; k < monthNode.Nodes.Count; k++)
                        {
                            TreeNode weekNode = monthNode.Nodes[k];
                            if (weekNode.Text == monthString)
                            {
                                return weekNode;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:GetMonthNode - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:GetMonthNode - Error");
            }
            return null;
        }



        /// <summary>
        /// Fills the monthlyPhotos field with the PhotoEntry objects for theDate's month. It takes
        /// them from cachedPhotoList when present, and otherwise from the direct children of
        /// GetMonthNode's result. A freshly built list is cached, so later calls for the same month
        /// reuse it without rereading the tree.
        /// </summary>
        private void BuildMonthlyPhotoList(DateTime theDate)
        {
            try
            {
                // On a cache hit, monthlyPhotos is the same ArrayList object that the cache holds,
                // so changing it changes the cached entry too.
                monthlyPhotos = GetFromCache(theDate);
                if (monthlyPhotos == null)
                {
                    monthlyPhotos = new ArrayList();

                    // If no month node exists, node is null and the loop throws. The outer catch
                    // logs it, leaving monthlyPhotos as an empty list that is not cached, so the
                    // next call searches the tree again.
                    TreeNode node = GetMonthNode(theDate);
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        TreeNode photoNode = node.Nodes[i];
                        ApplicationFramework.Documents.PhotoEntry photo = (ApplicationFramework.Documents.PhotoEntry) photoNode.Tag;
                        // Only the month number is compared here; the year was already matched by
                        // GetMonthNode.
                        if (photo.FileDate.Month == theDate.Month)
                        {
                            try
                            {
                                monthlyPhotos.Add(photo);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    
                    // The list is cached even when it is empty, so a month whose node holds no
                    // matching photos is not rescanned on later calls.
                    AddToCache(monthlyPhotos, theDate);
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:BuildMonthlyPhotoList - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:BuildMonthlyPhotoList - Error");
            }
        }

        /// <summary>
        /// Builds a new album document from cloned entries: the selected preview images, or every
        /// image in photoDoc when nothing is selected. In both cases only entries that
        /// ShowPhotoByRating accepts are kept. If an exception occurs part-way, it is logged and
        /// the entries added so far are returned.
        /// </summary>
        private PhotoBrowser.PhotoAlbumDocument CreateDocumentFromSelectedImages()
        {
            PhotoBrowser.PhotoAlbumDocument doc = new PhotoBrowser.PhotoAlbumDocument();
            try
            {
                if (this.photoPreview.SelectedItems.Count == 0)
                {
                    foreach (PhotoBrowser.ImageEntry entry in this.photoDoc.Images)
                    {
                        if (ShowPhotoByRating(entry.Rating))
                        {
                            doc.Images.Add((PhotoBrowser.ImageEntry) entry.Clone());
                        }
                    }
                }
                else
                {
                    foreach (PhotoBrowser.ImageEntry entry in this.photoPreview.SelectedItems)
                    {
                        if (ShowPhotoByRating(entry.Rating))
                        {
                            doc.Images.Add((PhotoBrowser.ImageEntry) entry.Clone());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:CreateDocumentFromSelectedImages - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:CreateDocumentFromSelectedImages - Error");
            }
            return doc;
        }

        /// <summary>
        /// Writes bitmap to fileName in the format chosen by its extension and returns true on
        /// success, or false after logging any exception. A ".ALBUM" name gets an empty file
        /// created or truncated and no image data at all, yet still counts as success.
        /// </summary>
        private bool SaveDocumentWorker(Bitmap bitmap, string fileName)
        {
            // The extension-to-index table is built on first use and kept in
            // TableHolder.PrimaryTable, so later calls reuse it. Its keys are upper case because
            // the extension is upper-cased before lookup: "photo.Jpg" yields ".JPG" and index 1.
            if (TableHolder.PrimaryTable == null)
            {
                Hashtable formats = new Hashtable(22, (float) 0.5);
                formats.Add(".BMP", 0);
                formats.Add(".JPG", 1);
                formats.Add(".JPEG", 2);
                formats.Add(".GIF", 3);
                formats.Add(".PNG", 4);
                formats.Add(".TIFF", 5);
                formats.Add(".TIF", 6);
                formats.Add(".EXIF", 7);
                formats.Add(".EMF", 8);
                formats.Add(".WMF", 9);
                formats.Add(".ICO", 10);
                TableHolder.PrimaryTable = formats;
            }
            bool retValue = false;
            try
            {
                FileInfo fi = new FileInfo(fileName);
                string extension = fi.Extension.ToUpper();
                if (extension == ".ALBUM")
                {
                    Stream s = File.Open(fileName, FileMode.Create);
                    s.Close();
                }
                else
                {
                    
                    // Bmp is the default, so an extension missing from the table, or no extension
                    // at all, writes a BMP image under the given name.
                    System.Drawing.Imaging.ImageFormat format = System.Drawing.Imaging.ImageFormat.Bmp;
                    string mimeType = "image/bmp";
                    object formatIndex = TableHolder.PrimaryTable[extension];
                    if (formatIndex != null)
                    {
                        // Some extensions share a format: .JPG and .JPEG both give JPEG, and .TIF
                        // and .TIFF both give TIFF. The mimeType set here matters only for those
                        // two formats, since only they look up an encoder.
                        switch ((int) formatIndex)
                        {
                            case 0:
                                format = System.Drawing.Imaging.ImageFormat.Bmp;
                                break;
                            case 1:
                                format = System.Drawing.Imaging.ImageFormat.Jpeg;
                                mimeType = "image/jpeg";
                                break;
                            case 2:
                                format = System.Drawing.Imaging.ImageFormat.Jpeg;
                                mimeType = "image/jpeg";
                                break;
                            case 3:
                                format = System.Drawing.Imaging.ImageFormat.Gif;
                                mimeType = "image/gif";
                                break;
                            case 4:
                                format = System.Drawing.Imaging.ImageFormat.Png;
                                mimeType = "image/png";
                                break;
                            case 5:
                                format = System.Drawing.Imaging.ImageFormat.Tiff;
                                mimeType = "image/tiff";
                                break;
                            case 6:
                                format = System.Drawing.Imaging.ImageFormat.Tiff;
                                mimeType = "image/tiff";
                                break;
                            case 7:
                                format = System.Drawing.Imaging.ImageFormat.Exif;
                                mimeType = "image/exif";
                                break;
                            case 8:
                                format = System.Drawing.Imaging.ImageFormat.Emf;
                                mimeType = "image/emf";
                                break;
                            case 9:
                                format = System.Drawing.Imaging.ImageFormat.Wmf;
                                mimeType = "image/wmf";
                                break;
                            case 10:
                                format = System.Drawing.Imaging.ImageFormat.Icon;
                                mimeType = "image/icon";
                                break;
                        }
                    }

                    // The comparison goes through object, so it is by reference and succeeds only
                    // when format holds the same instance that the ImageFormat property returns.
                    if(format == (object)System.Drawing.Imaging.ImageFormat.Jpeg)
                    {
                        // Get an ImageCodecInfo object that represents the JPEG codec.
                        System.Drawing.Imaging.ImageCodecInfo myImageCodecInfo = GetEncoderInfo(mimeType);

                        // Create an Encoder object based on the GUID 
                        // for the Quality parameter category.
                        System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;

                        // Create an EncoderParameters object. 
                        // An EncoderParameters object has an array of EncoderParameter 
                        // objects. In this case, there is only one 
                        // EncoderParameter object in the array.
                        System.Drawing.Imaging.EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                        // The quality parameter is 100L, the top of the JPEG quality scale.
                        System.Drawing.Imaging.EncoderParameter myEncoderParameter = new System.Drawing.Imaging.EncoderParameter(myEncoder, 100L);

                        myEncoderParameters.Param[0] = myEncoderParameter;
                        bitmap.Save(fileName, myImageCodecInfo, myEncoderParameters);
                    }
                    else if (format == (object)System.Drawing.Imaging.ImageFormat.Tiff)
                    {
                        
                        // Get an ImageCodecInfo object that represents the TIFF codec.
                        System.Drawing.Imaging.ImageCodecInfo myImageCodecInfo = GetEncoderInfo(mimeType);

                        // Create an Encoder object based on the GUID 
                        // for the Compression parameter category.
                        System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Compression;

                        // Create an EncoderParameters object. 
                        // An EncoderParameters object has an array of EncoderParameter 
                        // objects. In this case, there is only one 
                        // EncoderParameter object in the array.
                        System.Drawing.Imaging.EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                        // TIFF files get this one Compression parameter with the value 2L and
                        // nothing else. Every photo that SaveEditedPhoto saves under a .tif name
                        // passes through this branch.
                        System.Drawing.Imaging.EncoderParameter myEncoderParameter = new System.Drawing.Imaging.EncoderParameter(myEncoder, 2L);

                        myEncoderParameters.Param[0] = myEncoderParameter;
                        bitmap.Save(fileName, myImageCodecInfo, myEncoderParameters);
                    }
                    else
                    {
                        // Every other format is saved with that format's default encoder settings.
                        bitmap.Save(fileName, format);
                    }
                }
                // This line is reached after any path that did not throw, so the .ALBUM branch
                // also reports success.
                retValue = true;
            }
            catch (Exception e)
            {
                retValue = false;
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:SaveDocumentWorker - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:SaveDocumentWorker - Error");
            }
            return retValue;
        }

        /// <summary>
        /// Scans the installed GDI+ encoders and returns the first one whose MimeType equals
        /// mimeType exactly, case included. It returns null when none matches, and the callers
        /// above pass that result on to Bitmap.Save unchecked.
        /// </summary>
        private System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            // Get image codecs for all image formats 
            System.Drawing.Imaging.ImageCodecInfo[] codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();

            // Find the codec for the given mime type
            for (int i = 0 ; i < codecs.Length ; i++)
            {
                if(codecs[i].MimeType == mimeType)
                    return codecs[i];
            }
            return null;     
        }

        /// <summary>
        /// Saves an edited bitmap for entry and swaps the new file into the preview, tree and list.
        /// A photo already marked as edited is rewritten under its own path. Any other photo gets a
        /// sibling file named from the part of its name before the first dot plus "_Edit.tif", so
        /// "beach.jpg" becomes "beach_Edit.tif" and "a.b.jpg" becomes "a_Edit.tif".
        /// </summary>
        private void SaveEditedPhoto(Bitmap newBitmap, PhotoBrowser.ImageEntry entry)
        {
            // new name of the photo
            string newFileName = null;
            // The selection state is read before anything changes, so the new entry can be
            // reselected at the end.
            bool selected = entry.Selected;
            // if has been edited, use the same name
            if (entry.Tag.Edited)
            {
                newFileName = entry.Path;
                if (File.Exists(newFileName))
                {
                    // hard file can not be deleted
                    FileAttributes attr = File.GetAttributes(newFileName);
                    // Only a file with the Archive attribute has that attribute cleared and is
                    // deleted here; a file without it is left in place, and the save then targets
                    // the same path.
                    if ((attr & FileAttributes.Archive) == FileAttributes.Archive)
                    {
                        // edit attributes move position,change into Temporarily property
                        attr = attr & ~FileAttributes.Archive;
                        File.SetAttributes(newFileName, attr);
                        // delete
                        File.Delete(newFileName);
                    }
                }
            }
            else
            {
                // else we generate a new file name for it
                FileInfo fi = new FileInfo(entry.Path);
                string[] names = fi.Name.Split('.');
                newFileName = Path.Combine(fi.DirectoryName, names[0] + "_Edit.tif");
            }
            FileInfo fiNew = new FileInfo(newFileName);
            // When the target folder is watched, bFileReminder is cleared before the file is
            // written.
            if (IsDirectoryWatched(fiNew.DirectoryName))
            {
                this.bFileReminder = false;
            }
            //save
            bool res = SaveDocumentWorker(newBitmap, newFileName);
            // Nothing after this runs when the save fails, so the views keep showing the old
            // entry.
            if (res)
            {
                //rediscour change ImageEntry message
                PhotoBrowser.ImageEntry newEntry = new PhotoBrowser.ImageEntry(newFileName);
                // The new entry carries over the original's tag data, but ModifiedDate is set to
                // now. A ModifiedPhoto history record with that same timestamp is appended, so
                // each successful save adds one history entry.
                newEntry.Edited = true;
                newEntry.Tag.Historys = entry.Tag.Historys;
                // keep all other information of original photo
                newEntry.Tag.Properties = entry.Tag.Properties;
                newEntry.Tag.FileDate = entry.Tag.FileDate;
                newEntry.Tag.FromCamera = entry.Tag.FromCamera;
                newEntry.Tag.Rating = entry.Tag.Rating;
                newEntry.Tag.Rotation = entry.Tag.Rotation;
                newEntry.Tag.OriginalFileName = entry.Tag.OriginalFileName;
                newEntry.Tag.ModifiedDate = DateTime.Now;
                ApplicationFramework.Documents.History history = new ApplicationFramework.Documents.History();
                history.Action = ApplicationFramework.Documents.Action.ModifiedPhoto;
                history.ActionDate = newEntry.Tag.ModifiedDate;
                newEntry.Tag.AddHistory(history);

                // The tree and list lookups match rows by the old tag's file name, so they must be
                // given entry.Tag, not the new tag, to find the rows to replace.
                this.photoPreview.ReplaceSelected(newEntry);
                // find the corresponding node of treeView
                this.FindReplaceTreeView(entry.Tag, newEntry.Tag);
                this.FindReplaceListView(entry.Tag, newEntry.Tag);

                // This overload repaints the whole preview, child controls included, after the
                // swap.
                this.photoPreview.Invalidate(true);

                //right side can't erase picture
                if (selected)
                {
                    this.photoPreview.SelectImage(newEntry);
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the two-argument overload, except when the photo is already
        /// edited and its file exists. With bOverwrite true, the file is deleted as before. With
        /// bOverwrite false, the bitmap goes to a new file named from entry.OriginalFileName's part
        /// before the first dot plus "_Temp.tif", in that file's folder.
        /// </summary>
        private void SaveEditedPhoto(Bitmap newBitmap, PhotoBrowser.ImageEntry entry,bool bOverwrite)
        {
            // new name of the photo
            string newFileName = null;
            bool bSelected = entry.Selected;
            
            //determine overwrite or new file
            if (entry.Tag.Edited)
            {
                //overwrite
                newFileName = entry.Path;
                // If the edited file no longer exists, its path is reused as it is and bOverwrite
                // plays no part.
                if (File.Exists(newFileName))
                {
                    if(bOverwrite == true)
                    {

                    // hard file can not be deleted
                    FileAttributes attr = File.GetAttributes(newFileName);
                    if ((attr & FileAttributes.Archive) == FileAttributes.Archive)
                    {
                        // edit attributes move position,change into Temporarily property
                        attr = attr & ~FileAttributes.Archive;
                        File.SetAttributes(newFileName, attr);
                        // delete
                        File.Delete(newFileName);
                    }
                    }
                    else
                    {
                        //Save as temporary file
                        FileInfo fi = new FileInfo(entry.OriginalFileName);
                        string[] names = fi.Name.Split('.');
                        // For example, an OriginalFileName of "beach.jpg" gives "beach_Temp.tif"
                        // in the same folder, and repeated non-overwriting saves target that same
                        // name each time.
                        newFileName = Path.Combine(fi.DirectoryName, names[0] + "_Temp.tif");
                    }
                }
            }
            else
            {
                // else we generate a new file name for it
                FileInfo fi = new FileInfo(entry.Path);
                string[] names = fi.Name.Split('.');
                newFileName = Path.Combine(fi.DirectoryName, names[0] + "_Edit.tif");
            }
            //save
            FileInfo fiNew = new FileInfo(newFileName);
            if (IsDirectoryWatched(fiNew.DirectoryName))
            {
                bFileReminder = false;
            }
            bool res = SaveDocumentWorker(newBitmap, newFileName);
            if (res)
            {
                //rediscour change ImageEntry message
                PhotoBrowser.ImageEntry newEntry = new PhotoBrowser.ImageEntry(newFileName);
                newEntry.Edited = true;
                newEntry.Tag.Historys = entry.Tag.Historys;
                // keep all other information of original photo
                newEntry.Tag.Properties = entry.Tag.Properties;
                newEntry.Tag.FileDate = entry.Tag.FileDate;
                newEntry.Tag.FromCamera = entry.Tag.FromCamera;
                newEntry.Tag.Rating = entry.Tag.Rating;
                newEntry.Tag.Rotation = entry.Tag.Rotation;
                newEntry.Tag.OriginalFileName = entry.Tag.OriginalFileName;
                newEntry.Tag.ModifiedDate = DateTime.Now;
                ApplicationFramework.Documents.History history = new ApplicationFramework.Documents.History();
                history.Action = ApplicationFramework.Documents.Action.ModifiedPhoto;
                history.ActionDate = newEntry.Tag.ModifiedDate;
                newEntry.Tag.AddHistory(history);

                // Unlike the two-argument overload, this one does not invalidate the preview after
                // the swap.
                this.photoPreview.ReplaceSelected(newEntry);
                    // find the corresponding node of treeView
                    this.FindReplaceTreeView(entry.Tag, newEntry.Tag);
                    this.FindReplaceListView(entry.Tag, newEntry.Tag);

                // The caller reads the edited entry back from the selection.
                if (bSelected)
                {
                    this.photoPreview.SelectImage(newEntry);
                }
            }
        }

        /// <summary>
        /// Finds the first list row whose PhotoEntry has the same file name as oldTag, compared
        /// case-insensitively through ToUpper, and rebuilds that row from newTag and the file on
        /// disk. Later rows with the same name are left as they were. Any error, such as a row Tag
        /// that is not a PhotoEntry or a missing new file, is logged and ends the search.
        /// </summary>
        private void FindReplaceListView(BrileTor.ApplicationFramework.Documents.PhotoEntry oldTag, BrileTor.ApplicationFramework.Documents.PhotoEntry newTag)
        {
            try
            {
                string oldFileName = oldTag.FileName.ToUpper();

                for (int i = 0; i < this.listViewPhotoList.Items.Count; i++)
                {
                    ListViewItem item = this.listViewPhotoList.Items[i];
                    BrileTor.ApplicationFramework.Documents.PhotoEntry photo = (BrileTor.ApplicationFramework.Documents.PhotoEntry) item.Tag;
                    string photoName = photo.FileName.ToUpper();

                    if (oldFileName == photoName)
                    {
                        FileInfo f = new FileInfo(newTag.FileName);
                        item.Tag = newTag;
                        // The row is rewritten from scratch in the column order sized by
                        // ResizeControls: Text holds the rating number, followed by the name,
                        // extension, size in KB, creation time, a run of star characters as long
                        // as newTag.Rating, and the directory.
                        item.SubItems.Clear();
                        // The rating number comes from the old tag and the stars from the new one;
                        // SaveEditedPhoto copies Rating across, so the two agree for its calls.
                        item.Text = photo.Rating.ToString();
                        item.SubItems.Add(f.Name);
                        item.SubItems.Add(f.Extension);
                        // Integer division drops the remainder: 1,536,000 bytes gives 1500, and
                        // 1023 bytes gives 0. The format right-aligns the value in 10 characters
                        // with group separators, so 1500 shows as "1,500" padded on the left,
                        // while 0 shows as blanks because '#' prints no zero digits.
                        int kb = (int) (f.Length/1024);
                        item.SubItems.Add(string.Format("{0, 10:###,###}", kb));
                        item.SubItems.Add(Convert.ToString(f.CreationTime));
                        string s = new string(BrileTor.ApplicationFramework.Characters.Star(), newTag.Rating);
                        item.SubItems.Add(s);
                        item.SubItems.Add(f.Directory.ToString());
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:FindReplaceListView - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:FindReplaceListView - Error");
            }
        }

        /// <summary>
        /// Searches every root of treeViewPhotoList for leaves tagged with oldTag's file name and
        /// gives them newTag. The finally block sets bTreeViewModified even when nothing matched or
        /// an exception was logged.
        /// </summary>
        private void FindReplaceTreeView(ApplicationFramework.Documents.PhotoEntry oldTag, ApplicationFramework.Documents.PhotoEntry newTag)
        {
            try
            {
                for (int i = 0; i < this.treeViewPhotoList.Nodes.Count; i++)
                {
                    TreeNode rootNode = this.treeViewPhotoList.Nodes[i];
                    FindReplaceTreeNode(rootNode, oldTag, newTag);
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:FindReplaceTreeView - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:FindReplaceTreeView - Error");
            }
            finally
            {
                bTreeViewModified = true;
            }
        }
        
        /// <summary>
        /// Walks node recursively. A node whose ImageIndex equals SEE_MASK_INVOKELIST counts as a
        /// leaf, and its PhotoEntry Tag is compared with oldTag by upper-cased file name; any other
        /// node just has its children visited. Every matching leaf is replaced, not only the first.
        /// Because each call has its own catch, an error in one subtree is logged and the parent's
        /// loop moves on to the next sibling.
        /// </summary>
        private void FindReplaceTreeNode(TreeNode node, ApplicationFramework.Documents.PhotoEntry oldTag, ApplicationFramework.Documents.PhotoEntry newTag)
        {
            try
            {
                // if not a leaf node, browse its children nodes
                if (node.ImageIndex != SEE_MASK_INVOKELIST)
                {
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        TreeNode subNode = node.Nodes[i];
                        FindReplaceTreeNode(subNode, oldTag, newTag);
                    }
                }
                else
                {
                    ApplicationFramework.Documents.PhotoEntry tag = (ApplicationFramework.Documents.PhotoEntry) node.Tag;
                    string tagName = tag.FileName.ToUpper();
                    string oldName = oldTag.FileName.ToUpper();
                    if (tagName == oldName)
                    {
                        node.Tag = newTag;
                    }
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:FindReplaceTreeNode - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:FindReplaceTreeNode - Error");
            }
        }

        /// <summary>
        /// Asks for a folder name in a dialog. On OK with a non-empty name, it adds a child node
        /// under selectedTreeNode whose tag is a new PhotoEntry with NodePath set to the parent's
        /// FullPath, and marks the tree as modified. With no selected node the add throws and is
        /// only logged; Cancel or an empty name changes nothing.
        /// </summary>
        private void InsertNewFolderToTreeView()
        {
            try
            {
                ApplicationFramework.DialogBoxes.FolderNameForm f = new BrileTor.ApplicationFramework.DialogBoxes.FolderNameForm();
                DialogResult r = f.ShowDialog();
                if (r == DialogResult.OK)
                {
                    if (f.FolderName != "")
                    {
                        TreeNode node = new TreeNode();
                        node.Text = f.FolderName;
                        ApplicationFramework.Documents.PhotoEntry tag = new ApplicationFramework.Documents.PhotoEntry();
                        tag.NodePath = this.selectedTreeNode.FullPath;
                        node.Tag = tag;
                        // Both image indexes are set to 11, so the node shows the same icon
                        // whether or not it is selected.
                        node.ImageIndex = 11;
                        node.SelectedImageIndex = 11;
                        this.selectedTreeNode.Nodes.Add(node);
                        bTreeViewModified = true;
                    }
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:InsertNewFolderToTreeView - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:InsertNewFolderToTreeView - Error");
            }
        }

        /// <summary>
        /// Returns the first top-level node of treeViewPhotoList whose ImageIndex is 16, or null;
        /// nested nodes are not searched.
        /// </summary>
        private TreeNode GetSearchNode()
        {
            try
            {
                for (int i = 0; i < treeViewPhotoList.Nodes.Count; i++)
                {
                    if (treeViewPhotoList.Nodes[i].ImageIndex == 16)
                    {
                        return treeViewPhotoList.Nodes[i];
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:GetSearchNode - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:GetSearchNode - Error");
                return null;
            }
        }

        /// <summary>
        /// Returns the first direct child of GetMyPhotoListNode whose ImageIndex is 67, or null
        /// when there is none or the parent lookup throws; deeper descendants are not searched.
        /// </summary>
        private TreeNode GetMusicNode()
        {
            try
            {
                // photo of the node
                TreeNode node = GetMyPhotoListNode();
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    // month of node
                    TreeNode mnode = node.Nodes[i];
                    if (mnode.ImageIndex == 67)
                    {
                        return mnode;
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:GetSearchNode - " + e.ToString());
                fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:GetSearchNode - Error");
                return null;
            }
        }



    }

}
