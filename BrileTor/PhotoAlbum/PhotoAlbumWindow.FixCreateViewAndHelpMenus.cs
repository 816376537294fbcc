/*
 * Runs the photo album window's image-editing dialogs, dispatches its Video, Create, View and Help
 * menu commands, and sets the label of the toolbar's rating-filter button. Each edit method
 * follows the same path: GetEditingBitmaps supplies the selected entry with its original and
 * current bitmaps, a modal editor form is built from them and the entry's rotation, an OK result
 * goes to SaveEditedPhoto, and a finally block disposes all three bitmaps. The menu handlers
 * choose an action by comparing the sender against known MenuItem fields, so one handler can serve
 * a main-menu item and its context-menu twin. Popup handlers set Enabled and Checked from the
 * selection count and the shared options object before a menu opens, and several View commands
 * read item 0 of the selection. Handler failures are written to fileLogger twice: the full
 * exception at Debug level and a short tag at Exception level.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoCalendar;
using BrileTor.PhotoAlbumViewer;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoPackage;
using BrileTor.PhotoDialog;
using BrileTor.PhotoMedia;
using BrileTor.PhotoVideo;
using BrileTor.DataCDWriter;
using BrileTor.FilterManager;
using System.Diagnostics;


namespace BrileTor.PhotoAlbum
{
    public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
    {
        #region Image Fix and Enhancement

        /// <summary>
        /// Lets the user crop the selected photo in PhotoCropForm and stores the cropped bitmap
        /// only when the dialog closes with OK. Any other result discards the edit and leaves the
        /// photo as it was.
        /// </summary>
        private void ImageCropTool()
        {
            // Declared outside the try so the finally block can reach them; each stays null until
            // assigned, which is why every disposal below checks for null first.
            Bitmap tempBitmap = null;
            Bitmap original = null;
            Bitmap Current = null;

            try
            {
                ImageEntry imageEntry;

                // Out arguments must be assigned before GetEditingBitmaps returns normally, so
                // these locals hold whatever it handed back even when it returns false, and the
                // finally block still disposes those bitmaps.
                bool ret = GetEditingBitmaps(
                    out imageEntry,
                    out original,
                    out Current);

                // Returning from inside the try still runs the finally block; no editor form is
                // created on this path.
                if (ret == false) return;

                // Create the ImageCrop form
                PhotoCropForm f = new PhotoCropForm(
                    original,
                    Current,
                    imageEntry.Rotation);

                // Show the form            
                DialogResult ret_form = f.ShowDialog();
                // Result is read whatever button closed the dialog, so the finally block disposes
                // it even when the edit is thrown away.
                tempBitmap = f.Result;

                //result is the actual end result you should apply 
                //to your specific photo:
                if (ret_form == DialogResult.OK)
                {
                    // tempBitmap is disposed in the finally block as soon as this call returns, so
                    // SaveEditedPhoto has to finish with the bitmap or keep its own copy, not the
                    // reference.
                    SaveEditedPhoto(
                        tempBitmap,
                        imageEntry);
                }

            }
            catch (Exception ex)
            {
                // The Debug entry carries the full exception text with its stack trace; the
                // Exception-level entry that follows carries only the method tag.
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:ImageCropTool - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:ImageCropTool - Error");

            }
            finally
            {
                // This cleanup runs on success, on cancel, on the early return and after a logged
                // failure alike.
                if (tempBitmap != null)
                    tempBitmap.Dispose();

                if (original != null)
                    original.Dispose();

                if (Current != null)
                    Current.Dispose();
            }
        }

        /// <summary>
        /// Same flow as ImageCropTool, with PhotoShadowForm as the editor; the result is held in
        /// returnBitmap but is owned and disposed in the same way.
        /// </summary>
        private void ImageShadowTool()
        {
            Bitmap returnBitmap = null;
            Bitmap original = null;
            Bitmap Current = null;

            try
            {
                ImageEntry imageEntry;

                bool ret = GetEditingBitmaps(
                    out imageEntry,
                    out original,
                    out Current);

                if (ret == false) return;

                // Starts as None; ShowDialog overwrites it before the OK test, and if the form
                // constructor throws, control jumps to the catch without the value ever being
                // tested.
                DialogResult ret_form = DialogResult.None;

                //Try to apply the ShadowEffect
                PhotoShadowForm f = new PhotoShadowForm(
                    original,
                    Current,
                    imageEntry.Rotation);

                ret_form = f.ShowDialog();
                // Captured before the OK test so a discarded result is still disposed below.
                returnBitmap = f.Result;

                //result is the actual end result you should apply 
                //to your specific photo:
                if (ret_form == DialogResult.OK)
                {
                    // returnBitmap is disposed in the finally block right after this call, so the
                    // save must not rely on it afterwards.
                    SaveEditedPhoto(
                        returnBitmap,
                        imageEntry);
                }

            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:ImageShadowTool - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:ImageShadowTool - Error");
            }
            finally
            {
                // The three disposals run in the same order as in the other edit methods: result
                // first, then original, then current.
                if (returnBitmap != null)
                    returnBitmap.Dispose();

                if (original != null)
                    original.Dispose();

                if (Current != null)
                    Current.Dispose();
            }
        }

        /// <summary>
        /// Runs PhotoAutoFixForm in the same edit flow. An ObjectDisposedException is swallowed
        /// without logging only when this window is already disposed; while the window is still
        /// alive the exception filter fails and the general catch below logs it.
        /// </summary>
        private void ImageOneClickFixes()
        {
            Bitmap tempBitmap = null;
            Bitmap original = null;
            Bitmap Current = null;

            try
            {
                ImageEntry imageEntry;

                bool ret = GetEditingBitmaps(
                    out imageEntry,
                    out original,
                    out Current);

                if (ret == false) return;

                // The form receives both the original and the current bitmap plus the entry's
                // Rotation, the same three arguments every editor here takes.
                PhotoAutoFixForm f = new PhotoAutoFixForm(
                    original,
                    Current,
                    imageEntry.Rotation);

                // Show the form            
                DialogResult ret_form = f.ShowDialog();
                // Read regardless of the dialog result so the finally block can dispose it on
                // cancel too.
                tempBitmap = f.Result;

                //result is the actual end result you should apply 
                //to your specific photo:
                if (ret_form == DialogResult.OK)
                {
                    // Only an OK result reaches the save; the bitmap is disposed in the finally
                    // block afterwards.
                    SaveEditedPhoto(
                        tempBitmap,
                        imageEntry);
                }

            }
            catch (ObjectDisposedException) when (this.IsDisposed)
            {
                // As in PrintPhotos: the editor's licence refusal exited the application.
            }
            catch (Exception ex)
            {
                // Reached for every other exception, including an ObjectDisposedException raised
                // while this window is not yet disposed.
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:ImageOneClickFixes - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:ImageOneClickFixes - Error");
            }
            finally
            {
                // Disposal runs after the filtered catch as well, so bitmaps are released even
                // when the application is exiting.
                if (tempBitmap != null)
                    tempBitmap.Dispose();

                if (original != null)
                    original.Dispose();

                if (Current != null)
                    Current.Dispose();
            }
        }

        /// <summary>
        /// Runs PhotoGeneralFixForm in the same edit flow; no exception type is treated specially
        /// here, so every failure is logged.
        /// </summary>
        private void ImageGeneralFixes()
        {
            Bitmap tempBitmap = null;
            Bitmap original = null;
            Bitmap Current = null;

            try
            {
                ImageEntry imageEntry;

                bool ret = GetEditingBitmaps(
                    out imageEntry,
                    out original,
                    out Current);

                // A false result skips the editor but still disposes any bitmaps returned.
                if (ret == false) return;

                PhotoGeneralFixForm f = new PhotoGeneralFixForm(
                    original,
                    Current,
                    imageEntry.Rotation);

                // Show the form            
                DialogResult ret_form = f.ShowDialog();
                // Captured before the OK test so a cancelled result is still released.
                tempBitmap = f.Result;

                //result is the actual end result you should apply 
                //to your specific photo:
                if (ret_form == DialogResult.OK)
                {
                    // The saved bitmap is disposed in the finally block once this returns.
                    SaveEditedPhoto(
                        tempBitmap,
                        imageEntry);
                }

            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:ImageGeneralFixes - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:ImageGeneralFixes - Error");
            }
            finally
            {
                if (tempBitmap != null)
                    tempBitmap.Dispose();

                if (original != null)
                    original.Dispose();

                if (Current != null)
                    Current.Dispose();
            }
        }

        /// <summary>
        /// Runs PhotoColorBalanceForm in the same edit flow; as with every editor here, the entry's
        /// Rotation is passed along with both bitmaps.
        /// </summary>
        private void ImageColorBalance()
        {
            Bitmap tempBitmap = null;
            Bitmap original = null;
            Bitmap Current = null;

            try
            {
                ImageEntry imageEntry;

                bool ret = GetEditingBitmaps(
                    out imageEntry,
                    out original,
                    out Current);

                // Nothing is shown when no editable bitmaps are available.
                if (ret == false) return;

                PhotoColorBalanceForm f = new PhotoColorBalanceForm(
                    original,
                    Current,
                    imageEntry.Rotation);

                // Show the form            
                DialogResult ret_form = f.ShowDialog();
                tempBitmap = f.Result;

                //result is the actual end result you should apply 
                //to your specific photo:
                if (ret_form == DialogResult.OK)
                {
                    // Only an OK close stores the result.
                    SaveEditedPhoto(
                        tempBitmap,
                        imageEntry);
                }

            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:ImageColorBalance - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:ImageColorBalance - Error");
            }
            finally
            {
                if (tempBitmap != null)
                    tempBitmap.Dispose();

                if (original != null)
                    original.Dispose();

                if (Current != null)
                    Current.Dispose();
            }
        }

        /// <summary>
        /// Runs PhotoHSLEditForm in the same edit flow. Like ImageOneClickFixes, it ignores
        /// ObjectDisposedException once this window is disposed and logs it in every other case.
        /// </summary>
        private void ImageHSL()
        {
            Bitmap tempBitmap = null;
            Bitmap original = null;
            Bitmap Current = null;

            try
            {
                ImageEntry imageEntry;

                bool ret = GetEditingBitmaps(
                    out imageEntry,
                    out original,
                    out Current);

                if (ret == false) return;

                PhotoHSLEditForm f = new PhotoHSLEditForm(
                    original,
                    Current,
                    imageEntry.Rotation);

                // Show the form            
                DialogResult ret_form = f.ShowDialog();
                // Read before the OK test so the finally block also disposes a discarded result.
                tempBitmap = f.Result;

                //result is the actual end result you should apply 
                //to your specific photo:
                if (ret_form == DialogResult.OK)
                {
                    SaveEditedPhoto(
                        tempBitmap,
                        imageEntry);
                }

            }
            catch (ObjectDisposedException) when (this.IsDisposed)
            {
                // As in PrintPhotos: the editor's licence refusal exited the application.
            }
            catch (Exception ex)
            {
                // Also logs an ObjectDisposedException when the window is still undisposed,
                // because the filter above fails in that case.
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:ImageHSL - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:ImageHSL - Error");
            }
            finally
            {
                if (tempBitmap != null)
                    tempBitmap.Dispose();

                if (original != null)
                    original.Dispose();

                if (Current != null)
                    Current.Dispose();
            }
        }

        /// <summary>
        /// Runs PhotoLevelEditForm in the same edit flow; every exception is logged.
        /// </summary>
        private void ImageLevels()
        {
            Bitmap tempBitmap = null;
            Bitmap original = null;
            Bitmap Current = null;

            try
            {
                ImageEntry imageEntry;

                bool ret = GetEditingBitmaps(
                    out imageEntry,
                    out original,
                    out Current);

                if (ret == false) return;

                PhotoLevelEditForm f = new PhotoLevelEditForm(
                    original,
                    Current,
                    imageEntry.Rotation);

                // Show the form            
                DialogResult ret_form = f.ShowDialog();
                // Captured whatever the dialog result, so it is always disposed below.
                tempBitmap = f.Result;

                //result is the actual end result you should apply 
                //to your specific photo:
                if (ret_form == DialogResult.OK)
                {
                    SaveEditedPhoto(
                        tempBitmap,
                        imageEntry);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:ImageLevels - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:ImageLevels - Error");
            }
            finally
            {
                if (tempBitmap != null)
                    tempBitmap.Dispose();

                if (original != null)
                    original.Dispose();

                if (Current != null)
                    Current.Dispose();
            }
        }

        /// <summary>
        /// Runs PhotoRedEyeForm in the same edit flow; every exception is logged.
        /// </summary>
        private void ImageRedEyeRemoval()
        {
            Bitmap tempBitmap = null;
            Bitmap original = null;
            Bitmap Current = null;

            try
            {
                ImageEntry imageEntry;

                bool ret = GetEditingBitmaps(
                    out imageEntry,
                    out original,
                    out Current);

                if (ret == false) return;

                PhotoRedEyeForm f = new PhotoRedEyeForm(
                    original,
                    Current,
                    imageEntry.Rotation);

                // Show the form            
                DialogResult ret_form = f.ShowDialog();
                // Held for disposal in the finally block even when the dialog is cancelled.
                tempBitmap = f.Result;

                //result is the actual end result you should apply 
                //to your specific photo:
                if (ret_form == DialogResult.OK)
                {
                    SaveEditedPhoto(
                        tempBitmap,
                        imageEntry);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:ImageRedEyeRemoval - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:ImageRedEyeRemoval - Error");
            }
            finally
            {
                if (tempBitmap != null)
                    tempBitmap.Dispose();

                if (original != null)
                    original.Dispose();

                if (Current != null)
                    Current.Dispose();
            }
        }

        /// <summary>
        /// Runs PhotoSharpenForm in the same edit flow; every exception is logged.
        /// </summary>
        private void ImageUnmaskSharpen()
        {
            Bitmap tempBitmap = null;
            Bitmap original = null;
            Bitmap Current = null;

            try
            {
                ImageEntry imageEntry;

                bool ret = GetEditingBitmaps(
                    out imageEntry,
                    out original,
                    out Current);

                if (ret == false) return;

                PhotoSharpenForm f = new PhotoSharpenForm(
                    original,
                    Current,
                    imageEntry.Rotation);

                // Show the form            
                DialogResult ret_form = f.ShowDialog();
                // Captured before the OK test so the finally block releases it in every case.
                tempBitmap = f.Result;

                //result is the actual end result you should apply 
                //to your specific photo:
                if (ret_form == DialogResult.OK)
                {
                    SaveEditedPhoto(
                        tempBitmap,
                        imageEntry);
                }

            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:ImageUnmaskSharpen - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:ImageUnmaskSharpen - Error");
            }
            finally
            {
                if (tempBitmap != null)
                    tempBitmap.Dispose();

                if (original != null)
                    original.Dispose();

                if (Current != null)
                    Current.Dispose();
            }
        }

        /// <summary>
        /// Runs PhotoDespeckleForm in the same edit flow, the last of the editor wrappers; every
        /// exception is logged.
        /// </summary>
        private void ImageDespeckle()
        {
            Bitmap tempBitmap = null;
            Bitmap original = null;
            Bitmap Current = null;

            try
            {
                ImageEntry imageEntry;

                bool ret = GetEditingBitmaps(
                    out imageEntry,
                    out original,
                    out Current);

                if (ret == false) return;

                PhotoDespeckleForm f = new PhotoDespeckleForm(
                    original,
                    Current,
                    imageEntry.Rotation);

                // Show the form            
                DialogResult ret_form = f.ShowDialog();
                // Captured before the OK test so the finally block releases it in every case.
                tempBitmap = f.Result;

                //result is the actual end result you should apply 
                //to your specific photo:
                if (ret_form == DialogResult.OK)
                {
                    SaveEditedPhoto(
                        tempBitmap,
                        imageEntry);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:ImageDespeckle - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:ImageDespeckle - Error");
            }
            finally
            {
                if (tempBitmap != null)
                    tempBitmap.Dispose();

                if (original != null)
                    original.Dispose();

                if (Current != null)
                    Current.Dispose();

            }
        }
        #endregion

        #region Create Menu

        /// <summary>
        /// Dispatches Video menu clicks by comparing sender references. A sender that is not a
        /// MenuItem makes the cast throw InvalidCastException, which the catch logs, and an item
        /// matching none of the four does nothing.
        /// </summary>
        private void VideoMenuHandler(
            object sender,
            System.EventArgs e)
        {
            try
            {
                MenuItem menuItem = (MenuItem)sender;

                if (menuItem == menuItemVideoWebCamera)
                {
                    WebCamera();
                }
                else if (menuItem == menuItemVideoMotionDetection)
                {
                    MotionDetection();
                }
                else if (menuItem == menuItemVideoMediaPlayer)
                {
                    // The media player item reuses the View menu's play action, which opens the
                    // first selected entry.
                    WindowsMediaPlayer();
                }
                else if (menuItem == menuItemVideoDVDPlayer)
                {
                    DVDPlayer();
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:VideoMenuHandler - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:VideoMenuHandler - Error");
            }
        }

        /// <summary>
        /// Shared entry point so the Video menu and the View menu open the same player.
        /// </summary>
        private void WindowsMediaPlayer()
        {
            ViewPlayVideoAudio();
        }

        /// <summary>
        /// Shown modally with no arguments, and its dialog result is ignored.
        /// </summary>
        private void DVDPlayer()
        {
            DVDPlayerForm dvd_player = new DVDPlayerForm();

            dvd_player.ShowDialog();
        }

        /// <summary>
        /// Receives the shared options object; the dialog result is not used.
        /// </summary>
        private void MotionDetection()
        {
            MotionDetectionForm mdf = new MotionDetectionForm(
                options);

            mdf.ShowDialog();
        }

        /// <summary>
        /// Only an OK close from the camera form changes anything; cancelling leaves fileNames and
        /// the tree untouched.
        /// </summary>
        private void WebCamera()
        {
            WebCamForm webcam = new WebCamForm(
                options);

            DialogResult dResult = webcam.ShowDialog();
            if (dResult == DialogResult.OK)
            {
                // Cleared first so that fileNames holds exactly one name, the camera's saved file,
                // when GenerateTreeViewAutoNodes is called.
                fileNames.Clear();
                fileNames.Add(webcam.FileName);

                GenerateTreeViewAutoNodes();
            }
        }

        /// <summary>
        /// Runs before the Create menu opens. Wallpaper needs exactly one selected item, so zero or
        /// two or more selections disable it; for example, three selected photos give
        /// SelectedItemCount() == 3 and the item is greyed out.
        /// </summary>
        private void menuItemCreate_Popup(object sender, System.EventArgs e)
        {
            if (SelectedItemCount() == 1)
                menuItemCreateWallPaper.Enabled = true;
            else
                menuItemCreateWallPaper.Enabled = false;
        }

        /// <summary>
        /// Dispatches Create menu and context-menu clicks; each main item and its context twin run
        /// the same action. Wallpaper has no context twin, so it is reached only through the Create
        /// menu, whose popup enables it for a single selection.
        /// </summary>
        private void CreateMenuHandler(
            object sender,
            System.EventArgs e)
        {
            try
            {
                MenuItem menuItem = (MenuItem)sender;

                if (menuItem == menuItemCreatePhotoAlbum ||
                    menuItem == menuItemContextPhotoAlbum)
                {
                    CreatePhotoFrames();
                }
                else if (menuItem == menuItemCreatePhotoCalendar ||
                    menuItem == menuItemContextPhotoCalendar)
                {
                    CreatePhotoCalendar();
                }
                else if (menuItem == menuItemCreateGreetingCards ||
                    menuItem == menuItemContextGreetingCards)
                {
                    CreatePhotoGreetingCards();
                }
                else if (menuItem == menuItemCreatePanorama ||
                    menuItem == menuItemContextPanorama)
                {
                    CreatePanoram();
                }
                else if (menuItem == menuItemCreateWallPaper)
                {
                    SetWallPaper();
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:CreateMenuHandler - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:CreateMenuHandler - Error");
            }
        }
        #endregion

        #region View Menu

        /// <summary>
        /// Dispatches View menu and context-menu clicks through one if/else chain; each item
        /// appears in exactly one branch, so at most one action runs per click, and an unknown item
        /// does nothing.
        /// </summary>
        private void ViewMenuHandler(
            object sender,
            System.EventArgs e)
        {
            try
            {
                MenuItem menuItem = (MenuItem)sender;

                if (menuItem == menuItemViewCalendar)
                {
                    GoToCalendarView();
                }
                else if (menuItem == menuItemViewContact)
                {
                    GoToContactView();
                }
                else if (menuItem == menuItemViewOrganize)
                {
                    GoToOrganizeView();
                }
                else if (menuItem == menuItemViewSearch)
                {
                    GoToSearchView();
                }
                else if (menuItem == menuItemViewGoToBack)
                {
                    GoToPreviousView();
                }
                else if (menuItem == menuItemViewGoToForward)
                {
                    GoToNextView();
                }
                else if (menuItem == menuItemViewRefresh)
                {
                    // Refresh only invalidates the window and all its child controls so they
                    // repaint; no data is reloaded here.
                    this.Invalidate(true);
                }
                else if (menuItem == menuItemViewSizeLarge)
                {
                    // The size items call toolbar image-button click handlers directly, passing
                    // null for both sender and event args.
                    imageButtonMedium_Click(null, null);
                }
                else if (menuItem == menuItemViewSizeLargest)
                {
                    imageButtonLarge_Click(null, null);
                }
                else if (menuItem == menuItemViewSizeMedium)
                {
                    imageButtonSmall_Click(null, null);
                }
                else if (menuItem == menuItemViewSizeSmall)
                {
                    imageButtonList_Click(null, null);
                }
                else if (menuItem == menuItemViewSlideShow)
                {
                    ViewSlideShow();
                }
                else if (menuItem == menuItemViewContactBook)
                {
                    ViewContactBook();
                }
                else if (menuItem == menuItemViewMagnifyGlass)
                {
                    ViewMagnifyGlass();
                }
                else if (menuItem == menuItemViewHistogram)
                {
                    ViewHistogram();
                }
                else if (menuItem == menuItemViewHistory ||
                    menuItem == menuItemContextMenuHistory)
                {
                    ViewHistory();
                }
                else if (menuItem == menuItemViewPlayVideoAudio ||
                    menuItem == menuItemContextMenuPlayVideoAudio)
                {
                    ViewPlayVideoAudio();
                }
                else if (menuItem == menuItemViewFullScreen)
                {
                    ViewFullScreen();
                }
                else if (menuItem == menuItemViewArrangeByAscending)
                {
                    // Changes only the sort direction and keeps options.SortedBy. The option is
                    // written first so that the menu checks are refreshed and the photos re-sorted
                    // after the new value is in place.
                    options.ViewAscending = true;
                    SetViewArrangeByMenuitems();
                    ViewSortPhotos();
                }
                else if (menuItem == menuItemViewArrangeByDescending)
                {
                    options.ViewAscending = false;
                    SetViewArrangeByMenuitems();
                    ViewSortPhotos();

                }
                else if (menuItem == menuItemViewArrangeByDate)
                {
                    // Changes only the sort key and keeps the direction set by the ascending and
                    // descending items.
                    options.SortedBy = SortedBy.SortByDate;
                    SetViewArrangeByMenuitems();
                    ViewSortPhotos();
                }
                else if (menuItem == menuItemViewArrangeByFilename)
                {
                    options.SortedBy = SortedBy.SortByFilename;
                    SetViewArrangeByMenuitems();
                    ViewSortPhotos();
                }
                else if (menuItem == menuItemViewArrangeByFilesize)
                {
                    // Sort key set before the menu checks are refreshed and the photos re-sorted,
                    // the same order as the other arrange items.
                    options.SortedBy = SortedBy.SortByFileSize;

                    SetViewArrangeByMenuitems();
                    ViewSortPhotos();
                }
                else if (menuItem == menuItemViewArrangeByRating)
                {
                    // Rating is the last of the four sort keys; each one re-sorts straight away.
                    options.SortedBy = SortedBy.SortByRating;
                    SetViewArrangeByMenuitems();
                    ViewSortPhotos();
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:EditMenuHandler - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:EditMenuHandler - Error");
            }
        }

        /// <summary>
        /// Runs before the View menu opens. The four view items mirror the toolbar buttons' Pushed
        /// state, so the menu and toolbar agree on which view is active.
        /// </summary>
        private void menuItemView_Popup(object sender, System.EventArgs e)
        {
            menuItemViewCalendar.Checked = toolBarButtonCalendar.Pushed;
            menuItemViewContact.Checked = toolBarButtonContact.Pushed;
            menuItemViewOrganize.Checked = toolBarButtonOrganize.Pushed;
            menuItemViewSearch.Checked = toolBarButtonSearch.Pushed;

            // The comparison already yields a bool. At most one of the four size items is checked,
            // and a ViewSize outside these four leaves all of them unchecked.
            menuItemViewSizeLarge.Checked =
                options.ViewSize == ViewSize.Large ? true : false;
            menuItemViewSizeLargest.Checked =
                options.ViewSize == ViewSize.Largest ? true : false;
            menuItemViewSizeMedium.Checked =
                options.ViewSize == ViewSize.Medium ? true : false;
            menuItemViewSizeSmall.Checked =
                options.ViewSize == ViewSize.Small ? true : false;

            // Disabled first so that both a multiple selection and a single non-media entry leave
            // it off; only a single audio or video entry turns it on below.
            menuItemViewPlayVideoAudio.Enabled = false;
            if (SelectedItemCount() == 1)
            {
                menuItemViewHistogram.Enabled = true;
                menuItemViewHistory.Enabled = true;
                menuItemViewFullScreen.Enabled = true;

                // Index 0 exists because the count is exactly 1 in this branch.
                PhotoEntry p = GetSelectedPhotoEntry(0);
                if (p.MediaType == MediaType.Audio ||
                    p.MediaType == MediaType.Video)
                    menuItemViewPlayVideoAudio.Enabled = true;
            }
            else
            {
                // With zero or several items selected, these single-item commands are unavailable;
                // play was already disabled above.
                menuItemViewHistogram.Enabled = false;
                menuItemViewHistory.Enabled = false;       
                menuItemViewFullScreen.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the first selected ImageEntry; the View popup enables this item only when exactly
        /// one item is selected.
        /// </summary>
        private void ViewFullScreen()
        {
            ImageEntry ie = GetSelectedItem(0);

            ShowImageFullScreen(ie);
        }

        /// <summary>
        /// Reached from the View menu, its context twin and the Video menu's media player; all
        /// three open the first selected entry.
        /// </summary>
        private void ViewPlayVideoAudio()
        {
            WindowsMediaPlayerForm playVideoAudio = 
                new WindowsMediaPlayerForm(GetSelectedPhotoEntry(0));

            playVideoAudio.ShowDialog();
        }

        /// <summary>
        /// The photo is created only when PhotoCreated is false, so a repeated open reuses the
        /// existing one before ie.Photo is handed to HistogramForm.
        /// </summary>
        private void ViewHistogram()
        {
            ImageEntry ie = GetSelectedItem(0);
            if(!ie.PhotoCreated)
                ie.CreatePhoto();

            HistogramForm hf = new HistogramForm(ie.Photo);            
            hf.ShowDialog();            
        }

        private void ViewHistory()
        {
            ImageEntry ie = GetSelectedItem(0);

            // The history array and the tag it came from are both passed to the form.
            History[] history = ie.Tag.GetHistory();

            HistoryForm photoHistory =
                new HistoryForm(history, ie.Tag);

            photoHistory.ShowDialog();
        }

        /// <summary>
        /// Any exception from creating or showing the magnifier is swallowed without logging, so
        /// ViewMenuHandler's catch never sees it.
        /// </summary>
        private void ViewMagnifyGlass()
        {
            try
            {
                MagnifyGlassForm mgf =
                    new MagnifyGlassForm();

                mgf.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        private void ViewContactBook()
        {
            // The contact form receives the result of BuildContacts.
            PhotoContactForm contactForm =
                new PhotoContactForm(BuildContacts());

            contactForm.ShowDialog();
        }

        /// <summary>
        /// Builds the slide list from the child nodes of GetMusicNode's node, in tree order; three
        /// children give an array of length 3 filled at indexes 0 to 2, and no children give an
        /// empty array.
        /// </summary>
        private void ViewSlideShow()
        {
            TreeNode node = GetMusicNode();
            PhotoEntry[] photoEntry = new PhotoEntry[node.Nodes.Count];

            for (int i = 0; i < node.Nodes.Count; i++)
            {
                TreeNode n = node.Nodes[i];

                // A null Tag casts to null and is stored as is; a Tag of any other type throws
                // InvalidCastException, which ViewMenuHandler's catch logs.
                photoEntry[i] = (PhotoEntry)n.Tag;
            }

            // The shared photoDoc goes to the show together with the collected entries.
            SliderShowForm pic = new SliderShowForm(photoDoc, photoEntry);

            pic.ShowDialog();
        }

        #endregion

        #region Help Menu

        /// <summary>
        /// Dispatches Help menu clicks by sender reference, like the other menu handlers; an
        /// unmatched item does nothing.
        /// </summary>
        private void HelpMenuHandler(
            object sender,
            System.EventArgs e)
        {
            try
            {
                MenuItem menuItem = (MenuItem)sender;

                if (menuItem == menuItemHelpAbout)
                {
                    HelpAbout();
                }
                else if (menuItem == menuItemHelpTipOftheDay)
                {
                    // The tip form receives the shared options object.
                    TipOftheDayForm top = new TipOftheDayForm(
                        options);

                    top.ShowDialog();
                }
                else if (menuItem == menuItemHelpTopics)
                {
                    // Control.MousePosition is in screen coordinates. HelpEventArgs2 is passed to
                    // OnHelpRequested, so it must derive from HelpEventArgs.
                    HelpEventArgs2 args2 = new HelpEventArgs2(
                        Control.MousePosition);

                    // OnHelpRequested raises this form's HelpRequested event, so whatever
                    // subscribes to that event handles help topics.
                    this.OnHelpRequested(args2);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(
                    Level.Debug,
                    "PhotoAlbumWindow:HelpMenuHandler - " + ex.ToString());

                fileLogger.Log(
                    Level.Exception,
                    "PhotoAlbumWindow:HelpMenuHandler - Error");
            }
        }

        /// <summary>
        /// Modal about box with no arguments; its result is ignored.
        /// </summary>
        private void HelpAbout()
        {
            AboutForm about = new AboutForm();

            about.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Sets the toolbar show button's text, image and tooltip from options.ShowType. ShowAll
        /// uses image 16 and each of the eight rating filters uses 17. A ShowType with no case
        /// leaves the button as it was.
        /// </summary>
        private void SetToolbarButtonShowAll()
        {
            switch (options.ShowType)
            {
                case ShowType.ShowAll:
                    toolBarButtonShow.Text = "Show All";
                    toolBarButtonShow.ImageIndex = 16;
                    toolBarButtonShow.ToolTipText = "Show all photos";
                    break;
                // The "or more" filters are labelled by their minimum star count; for example,
                // ShowAllThreeOrMoreStars gives the text "3-Star" with image 17.
                case ShowType.ShowAllFiveOrMoreStars:
                    toolBarButtonShow.Text = "5-Stars";
                    toolBarButtonShow.ImageIndex = 17;
                    toolBarButtonShow.ToolTipText = "Show 5 star photos";
                    break;
                case ShowType.ShowAllFourOrMoreStars:
                    toolBarButtonShow.Text = "4-Stars";
                    toolBarButtonShow.ImageIndex = 17;
                    toolBarButtonShow.ToolTipText = "Show 4 star and above photos";
                    break;
                case ShowType.ShowAllThreeOrMoreStars:
                    toolBarButtonShow.Text = "3-Star";
                    toolBarButtonShow.ImageIndex = 17;
                    toolBarButtonShow.ToolTipText = "Show 3 star and above photos";
                    break;
                case ShowType.ShowAllTwoOrMoreStars:
                    toolBarButtonShow.Text = "2-Star";
                    toolBarButtonShow.ImageIndex = 17;
                    toolBarButtonShow.ToolTipText = "Show 2 star and above photos";
                    break;
                // The "Only" filters match a single star count, and their labels end in "Only" to
                // tell them apart from the "or more" filters above.
                case ShowType.ShowAllFourStars:
                    toolBarButtonShow.Text = "4-Star Only";
                    toolBarButtonShow.ImageIndex = 17;
                    toolBarButtonShow.ToolTipText = "Show 4 star photos only";
                    break;
                case ShowType.ShowAllThreeStars:
                    toolBarButtonShow.Text = "3-Star Only";
                    toolBarButtonShow.ImageIndex = 17;
                    toolBarButtonShow.ToolTipText = "Show 3 star photos only";
                    break;
                case ShowType.ShowAllTwoStars:
                    toolBarButtonShow.Text = "2-Star Only";
                    toolBarButtonShow.ImageIndex = 17;
                    toolBarButtonShow.ToolTipText = "Show 2 star photos only";
                    break;
                case ShowType.ShowAllOneStars:
                    toolBarButtonShow.Text = "1-Star Only";
                    toolBarButtonShow.ImageIndex = 17;
                    toolBarButtonShow.ToolTipText = "Show 1 star photos only";
                    break;
            }
        }

    }
}
