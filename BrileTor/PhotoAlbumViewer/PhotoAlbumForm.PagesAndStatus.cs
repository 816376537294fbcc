/*
 * Keeps the main window's side panels, status bar and slideshow in step with whichever MDI child
 * view is active. Helper lookups go from the active document to its current page, active layer and
 * selected objects, and any exception on the way is logged and returned as null. Preview thumbnail
 * clicks, timer ticks and property grid edits all read the active ZenteTixView. They either change
 * its document's current page or show that page's data, then repaint the view and rebuild the
 * layer list. The Load handler assigns menu pictures, applies stored settings and places the
 * controls hosted on the status bar. The same settings fill the tool setting panels through
 * DrawingSettings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;
using BrileTor.ApplicationConfiguration;
using Microsoft.Win32;
using System.Diagnostics;


using System.Runtime.CompilerServices;

namespace BrileTor.PhotoAlbumViewer
{
	public partial class PhotoAlbumForm : System.Windows.Forms.Form, IMessageFilter, IProgressCallback
	{
        /// <summary>
        /// Returns the current page of the active document, or null when there is no document. Any
        /// exception is logged twice at Debug level and also becomes null, so callers cannot tell a
        /// failure from an empty state.
        /// </summary>
        private GraphicPage ActivePage()
        {
            try
            {
                ZenteTixDoc doc = ActiveDocument();
                if (doc == null) return null;
                return doc.GetCurrentPage();
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "Main:ActivePage " + ex.ToString());
                fileLogger.Log(Level.Debug, "Main:ActivePage - Error");
                return null;
            }
        }

        /// <summary>
        /// Asks the active page for its active layer. When ActivePage returns null, the exception
        /// from the call is caught here, logged, and turned into a null return.
        /// </summary>
        private GraphicLayer ActiveLayer()
        {
            try
            {
                return ActivePage().GetActiveLayer();
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "Main:ActiveLayer " + ex.ToString());
                fileLogger.Log(Level.Debug, "Main:ActiveLayer - Error");
                return null;
            }
        }

        /// <summary>
        /// Returns the active page's selection list, or null when there is no page or when the
        /// lookup throws.
        /// </summary>
        private ArrayList ActiveObjects()
        {
            try
            {
                GraphicPage page = ActivePage();
                if (page == null) return null;
                return page.SelectedObjects;
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "Main:ActiveObjects " + ex.ToString());
                fileLogger.Log(Level.Debug, "Main:ActiveObjects - Error");
                return null;
            }
        }

        /// <summary>
        /// Fills the info tab for one sampled pixel. The position goes to the status bar and to the
        /// X/Y labels, the color to the RGB and HSB labels, and the size to the W/H labels. Hue,
        /// which GetHue gives in degrees from 0 to 360, gets one decimal. Saturation and
        /// brightness, each between 0 and 1, get three. A pure red pixel shows 255, 0, 0, hue 0.0,
        /// saturation 1.000 and brightness 0.500.
        /// </summary>
        public void SetInfoPage(Color color, Point pt, System.Drawing.Size size)
        {
            string coord = pt.X.ToString() + ", " + pt.Y.ToString();
            SetStatusBarCoord(coord);

            labelX.Text = pt.X.ToString();
            labelY.Text = pt.Y.ToString();
            labelRed.Text = color.R.ToString("0");
            labelGreen.Text = color.G.ToString("0");
            labelBlue.Text = color.B.ToString("0");
            labelHue.Text = color.GetHue().ToString("0.0");
            labelSaturation.Text = color.GetSaturation().ToString("0.000");
            labelBrightness.Text = color.GetBrightness().ToString("0.000");
            // Size.Empty is 0 by 0, so a zero size blanks the W and H labels instead of showing
            // zeros.
            if (size != Size.Empty)
            {
                labelW.Text = size.Width.ToString();
                labelH.Text = size.Height.ToString();
            }
            else
            {
                labelW.Text = "";
                labelH.Text = "";
            }
            // Invalidates the tab page together with its child controls so every label repaints
            // with the new values.
            tabPageInfo.Invalidate(true);
        }

        /// <summary>
        /// The status bar is invalidated after the panel text changes so the new text is painted.
        /// </summary>
        public void SetStatusText(string text)
        {
            statusBarPanelStatus.Text = text;
            statusBarMain.Invalidate();
        }

        /// <summary>
        /// Ctrl with the main keyboard's plus or minus key zooms in or out. Other keys, and these
        /// keys without Ctrl, are ignored here.
        /// </summary>
        private void PhotoAlbumForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.Oemplus)
                {
                    OnZoomIn();
                }
                else if (e.KeyCode == Keys.OemMinus)
                {
                    OnZoomOut();
                }
            }
        }

        /// <summary>
        /// SetInfoPage sends this panel text in the form "X, Y", for example "120, 45".
        /// </summary>
        public void SetStatusBarCoord(string coordinate)
        {
            statusBarPanelCoord.Text = coordinate;
            statusBarMain.Invalidate();
        }

        /// <summary>
        /// Each resize reruns the status bar layout. That also hides the slideshow slider and the
        /// cancel button and resets the progress bar to 0.
        /// </summary>
        private void PhotoAlbumForm_Resize(object sender, System.EventArgs e)
        {
            AdjustStatusbarPanels();
        }

        /// <summary>
        /// The tool settings panel is resized only while the property splitter is not collapsed.
        /// </summary>
        private void splitterProperty_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (!splitterProperty.IsCollapsed)
                AdjustToolSettingPanelSize();
        }

        /// <summary>
        /// Runs once when the main window loads, with its steps in order: menu pictures, stored
        /// settings, status bar and tool panel setup, toolbar states, style handlers, then
        /// Activate. An exception stops all remaining steps, including Activate, and is logged.
        /// </summary>
        private void PhotoAlbumForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Initialize Office Menus
                officeMenus.AddPicture(menuItemFileNew, 0);
                officeMenus.AddPicture(menuItemFileOpen, 1);
                officeMenus.AddPicture(menuItemFileClose, 2);
                officeMenus.AddPicture(menuItemFileSave, 29);
                officeMenus.AddPicture(menuItemFilePrint, 4);
                officeMenus.AddPicture(menuItemFilePreview, 20);
                officeMenus.AddPicture(menuItemFilePrintSetup, 45);
                officeMenus.AddPicture(menuItemFileExit, 13);
                officeMenus.AddPicture(menuItemFileEMailSend, 21);
                officeMenus.AddPicture(menuItemFileEMailOptions, 24);
                officeMenus.AddPicture(menuItemFileBrowse, 23);
                officeMenus.AddPicture(menuItemFileSaveAs, 3);
                officeMenus.AddPicture(menuItemFileRevert, 30);
                officeMenus.AddPicture(menuItemFilePhotoWizard, 47);
                officeMenus.AddPicture(menuItemFilePhotoLibrary, 73);
                officeMenus.AddPicture(menuItemFileDigitalCamera, 96);
                officeMenus.AddPicture(menuItemFileScanner, 97);
                officeMenus.AddPicture(menuItemFileCapture, 72);

                // Each AddPicture pairs a menu item with a picture index, and one index can serve
                // several items. For example, 57 is used for both image rotate and view rotate,
                // and 2 for both file close and window close.
                officeMenus.AddPicture(menuItemEditUndo, 11);
                officeMenus.AddPicture(menuItemEditRedo, 12);
                officeMenus.AddPicture(menuItemEditCut, 7);
                officeMenus.AddPicture(menuItemEditCopy, 5);
                officeMenus.AddPicture(menuItemEditPaste, 6);
                officeMenus.AddPicture(menuItemEditDelete, 8);

                officeMenus.AddPicture(menuItemPageNewPage, 67);
                officeMenus.AddPicture(menuItemPageFirst, 63);
                officeMenus.AddPicture(menuItemPagePrevious, 64);
                officeMenus.AddPicture(menuItemPageNext, 65);
                officeMenus.AddPicture(menuItemPageLast, 66);

                officeMenus.AddPicture(menuItemLayerNewVectorLayer, 88);
                officeMenus.AddPicture(menuItemLayerNewFrameLayer, 85);
                officeMenus.AddPicture(menuItemLayerNewFillLayer, 84);
                officeMenus.AddPicture(menuItemLayerNewMaskLayer, 86);
                officeMenus.AddPicture(menuItemLayerNewMarkupLayer, 91);
                officeMenus.AddPicture(menuItemLayerImport, 92);

                officeMenus.AddPicture(menuItemImageGrayScale, 50);
                officeMenus.AddPicture(menuItemEffectBrightness, 55);
                officeMenus.AddPicture(menuItemImageCrop, 76);
                officeMenus.AddPicture(menuItemImageRotate, 57);

                officeMenus.AddPicture(menuItemViewZoom, 31);
                officeMenus.AddPicture(menuItemViewFit, 34);
                officeMenus.AddPicture(menuItemViewRefresh, 46);
                officeMenus.AddPicture(menuItemViewRotate, 57);
                officeMenus.AddPicture(menuItemViewFullScreen, 60);
                officeMenus.AddPicture(menuItemViewOptions, 58);
                officeMenus.AddPicture(menuItemViewReports, 62);
                officeMenus.AddPicture(menuItemViewAnimationStart, 77);
                officeMenus.AddPicture(menuItemViewAnimationStop, 78);
                officeMenus.AddPicture(menuItemViewAutoPlayStart, 77);
                officeMenus.AddPicture(menuItemViewAutoPlayStop, 78);
                officeMenus.AddPicture(menuItemViewMeasurement, 56);

                officeMenus.AddPicture(menuItemToolSelect, 36);
                officeMenus.AddPicture(menuItemToolBox, 40);
                officeMenus.AddPicture(menuItemToolCircle, 42);
                officeMenus.AddPicture(menuItemToolEllipse, 43);
                officeMenus.AddPicture(menuItemToolLine, 37);
                officeMenus.AddPicture(menuItemToolPolygon, 41);
                officeMenus.AddPicture(menuItemToolPolyline, 38);
                officeMenus.AddPicture(menuItemToolSketch, 39);
                officeMenus.AddPicture(menuItemToolText, 44);
                officeMenus.AddPicture(menuItemToolSpellChecker, 75);
                officeMenus.AddPicture(menuItemMediaMediaCapture, 72);

                officeMenus.AddPicture(menuItemWindowCascade, 52);
                officeMenus.AddPicture(menuItemWindowNewWindow, 51);
                officeMenus.AddPicture(menuItemWindowTileHorizontal, 53);
                officeMenus.AddPicture(menuItemWindowTileVertical, 54);
                officeMenus.AddPicture(menuItemWindowArrangeIcons, 15);
                officeMenus.AddPicture(menuItemWindowClose, 2);

                officeMenus.AddPicture(menuItemHelp, 14);
                officeMenus.AddPicture(menuItemHelpTopics, 14);
                officeMenus.AddPicture(menuItemListen, 17);
                officeMenus.AddPicture(menuItemAddFavorites, 10);
                officeMenus.AddPicture(menuItemMicTrainingWizard, 18);
                officeMenus.AddPicture(menuItemSpeechExit, 13);
                officeMenus.AddPicture(menuItemUserTrainingWizard, 74);

                officeMenus.AddPicture(menuItemActivateLayer, 81);
                officeMenus.AddPicture(menuItemRemoveLayer, 8);
                officeMenus.AddPicture(menuItemMoveDownLayer, 95);
                officeMenus.AddPicture(menuItemMoveUpLayer, 94);

                officeMenus.AddPicture(menuItemToolbarSelect, 36);
                officeMenus.AddPicture(menuItemToolbarRectangle, 40);
                officeMenus.AddPicture(menuItemToolbarCircle, 42);
                officeMenus.AddPicture(menuItemToolbarEllipse, 43);
                officeMenus.AddPicture(menuItemToolbarLine, 37);
                officeMenus.AddPicture(menuItemToolbarPolygon, 41);
                officeMenus.AddPicture(menuItemToolbarPolyline, 38);
                officeMenus.AddPicture(menuItemToolbarSketch, 39);
                officeMenus.AddPicture(menuItemToolbarText, 44);
                officeMenus.AddPicture(menuItemToolbarActualSize, 35);
                officeMenus.AddPicture(menuItemToolbarToFit, 34);
                officeMenus.AddPicture(menuItemToolbarZoomIn, 32);
                officeMenus.AddPicture(menuItemToolbarZoomOut, 33);
                officeMenus.AddPicture(menuItemToolbarPageSetup, 45);
                officeMenus.AddPicture(menuItemToolbarPrint, 4);
                officeMenus.AddPicture(menuItemToolbarPrintPreview, 20);
                officeMenus.AddPicture(menuItemToolbarFirstPage, 63);
                officeMenus.AddPicture(menuItemToolbarPreviousPage, 64);
                officeMenus.AddPicture(menuItemToolbarNextPage, 65);
                officeMenus.AddPicture(menuItemToolbarLastPage, 66);
                officeMenus.AddPicture(menuItemToolbarSave, 29);
                officeMenus.AddPicture(menuItemToolbarSaveAs, 3);

                // Start is handed the form only after every picture above has been added.
                officeMenus.Start(this);

                // Load window background color and location
                if (m_SettingsManager.LoadAppSettings())
                {
                    this.BackColor = m_SettingsManager.AppSettings.BackColor;
                    this.Location = m_SettingsManager.AppSettings.WindowLocation;
                }

                // These four values are read from AppSettings whether or not LoadAppSettings
                // succeeded. The back color and window location above are applied only when it
                // returns true.
                accuracyLimit = m_SettingsManager.AppSettings.AccuracyLimit;
                audioOutputEnabled = m_SettingsManager.AppSettings.AudioEnable;
                micInputEnabled = m_SettingsManager.AppSettings.MicrophoneEnable;
                showCharacter = m_SettingsManager.AppSettings.ShowCharacter;

                // The status bar controls are laid out first. The tool panels are then sized and
                // loaded with saving turned off, and the tools toolbar starts disabled.
                AdjustStatusbarPanels();
                AdjustToolSettingPanelSize();
                InitializeToolSettingPanels();
                toolBarTools.Enabled = false;

                // The audio and microphone buttons show their stored on/off state. The character
                // menu item offers the opposite of the current showCharacter value.
                toolBarButtonAudio.Pushed = audioOutputEnabled;
                toolBarButtonMic.Pushed = micInputEnabled;
                if (!showCharacter)
                    menuItemHideCharacter.Text = "Show Character";
                else
                    menuItemHideCharacter.Text = "Hide Character";
                // The agent and speech are loaded only when the microphone option is on.
                if (micInputEnabled)
                    agent_Loade();

                // Runs the three style combo handlers once with null sender and arguments, taking
                // the same path as a user selection, so each starts from the current combo values.
                cmbLineStyle_SelectedIndexChanged(null, null);
                cmbFillStyle_SelectedIndexChanged(null, null);
                cmbTextStyle_SelectedIndexChanged(null, null);

                Activate();
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:PhotoAlbumForm_Load - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:PhotoAlbumForm_Load - Error");
            }
        }

        /// <summary>
        /// Copies every new window position into the in-memory AppSettings, so WindowLocation
        /// always matches the form whenever the settings are read.
        /// </summary>
        private void PhotoAlbumForm_LocationChanged(object sender,System.EventArgs e)
        {
            m_SettingsManager.AppSettings.WindowLocation = this.Location;
        }

        /// <summary>
        /// Maps the slider position to a timer interval and enables the timer. Position 1 gives
        /// 5000, and each step up to 5 takes 1000 off. Positions 6 to 10 give 800, 700, 500, 300
        /// and 100, so a higher value means faster page changes. A value outside 1 to 10 matches no
        /// case and leaves the timer as it was. If setting the timer throws, both the timer and the
        /// slider are disabled.
        /// </summary>
        private void Show_speed()
        {
            try
            {
                int speed = trackBarTimer.Value;
                switch (speed)
                {
                    case 1:
                        timerClock.Interval = 5000F;
                        timerClock.Enabled = true;
                        break;
                    case 2:
                        timerClock.Interval = 4000F;
                        timerClock.Enabled = true;
                        break;
                    case 3:
                        timerClock.Interval = 3000F;
                        timerClock.Enabled = true;
                        break;
                    case 4:
                        timerClock.Interval = 2000F;
                        timerClock.Enabled = true;
                        break;
                    case 5:
                        timerClock.Interval = 1000F;
                        timerClock.Enabled = true;
                        break;
                    case 6:
                        timerClock.Interval = 800F;
                        timerClock.Enabled = true;
                        break;
                    case 7:
                        timerClock.Interval = 700F;
                        timerClock.Enabled = true;
                        break;
                    case 8:
                        timerClock.Interval = 500F;
                        timerClock.Enabled = true;
                        break;
                    case 9:
                        timerClock.Interval = 300F;
                        timerClock.Enabled = true;
                        break;
                    case 10:
                        timerClock.Interval = 100F;
                        timerClock.Enabled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                timerClock.Enabled = false;
                trackBarTimer.Enabled = false;
                fileLogger.Log(Level.Debug, "MainWin:Show_speed - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:Show_speed - Error");
            }
        }

        /// <summary>
        /// Each slider move reapplies the speed, which also re-enables the timer.
        /// </summary>
        private void trackBarTimer_Scroll(object sender, System.EventArgs e)
        {
            Show_speed();
        }

        /// <summary>
        /// Advances the active view's document by one page on each timer tick.
        /// </summary>
        public void OnTimer(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                ZenteTixView view = (ZenteTixView)ActiveMdiChild;
                // When no view is active, the slideshow stops and its slider is hidden. An active
                // child that is not a ZenteTixView fails the cast above and only gets logged.
                if (view is null)
                {
                    timerClock.Enabled = false;
                    trackBarTimer.Visible = false;
                    return;
                }
                ZenteTixDoc doc = view.Document;
                // Pages are numbered from 1, and the last page wraps back to the first: with 3
                // pages the order is 1, 2, 3, 1. A current number above the page count also goes
                // back to 1.
                if (doc.CurrentPageNumber < doc.PageCount)
                    doc.CurrentPageNumber = doc.CurrentPageNumber + 1;
                else
                    doc.CurrentPageNumber = 1;
                // The document updates this view after the page change.
                doc.UpdateView(view, null);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:OnTimer - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:OnTimer - Error");
            }
        }

        /// <summary>
        /// Places the progress bar, slideshow slider and cancel button on the status bar at fixed x
        /// offsets built from panel widths. Take widths of 100 for coordinates, 50 for temp, 120
        /// for the slider and 60 for cancel. The slider then starts at x 100, the cancel button at
        /// 270 and the progress bar at 330.
        /// </summary>
        private void AdjustStatusbarPanels()
        {
            try
            {
                // Every call resets the progress bar to 0 and hides the slider and the cancel
                // button.
                m_ProgressBar.Value = 0;
                m_ProgressBar.Parent = statusBarMain;
                m_ProgressBar.Width = statusBarPanelProgressBar.Width;
                m_ProgressBar.Location = new System.Drawing.Point(
                    statusBarPanelCoord.Width +
                    statusBarPanelTemp.Width +
                    statusBarPanelTrackBar.Width +
                    statusBarPanelCancel.Width, 0);
                trackBarTimer.Parent = statusBarMain;
                trackBarTimer.Location = new System.Drawing.Point(statusBarPanelCoord.Width, 0);
                trackBarTimer.Width = statusBarPanelTrackBar.Width;
                trackBarTimer.Visible = false;
                cancelButton.Parent = statusBarMain;
                // Only the cancel button is stretched to the full status bar height.
                cancelButton.Height = statusBarMain.Height;
                cancelButton.Width = statusBarPanelCancel.Width;
                cancelButton.Location = new System.Drawing.Point(
                    statusBarPanelCoord.Width +
                    statusBarPanelTemp.Width +
                    statusBarPanelTrackBar.Width, 0);
                cancelButton.Visible = false;
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:AdjustStatusbarPanels - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:AdjustStatusbarPanels - Error");
            }
        }

        /// <summary>
        /// Scales the image to fit the given box while keeping its aspect ratio. The smaller of the
        /// two ratios is used for both sides, fractions are dropped, and each side is at least 1.
        /// An 800 by 600 image in 200 by 200 gives ratios 0.25 and 0.333, so the result is 200 by
        /// 150. A 4000 by 10 image in 100 by 100 gives 100 by 0.25, which becomes 100 by 1.
        /// </summary>
        Size BestFitSize(Image image, int width, int height)
        {
            Size size = image.Size;
            float f1 = (float)width / (float)size.Width;
            float f2 = (float)height / (float)size.Height;
            float factor = Math.Min(f1, f2);
            width = (int)Math.Max(size.Width * factor, 1.0F);
            height = (int)Math.Max(size.Height * factor, 1.0F);
            return new Size(width, height);
        }

        /// <summary>
        /// Rebuilds the preview thumbnails for a document, and does nothing while the preview pane
        /// menu item is unchecked. Otherwise every existing ImageEntry is disposed before the list
        /// is cleared, so old thumbnails are released even when no new ones follow.
        /// </summary>
        public void Preview_AddImages(ZenteTixDoc doc)
        {
            try
            {
                if (!menuItemViewPreviewPane.Checked)
                    return;
                PhotoAlbumDocument images = (PhotoAlbumDocument)m_Preview.Document;
                if (images.Images.Count > 0)
                {
                    foreach (ImageEntry entry in images.Images)
                    {
                        entry.Dispose();
                    }
                    images.Images.Clear();
                }
                // A null document or a collapsed preview splitter leaves the list empty and only
                // repaints the preview. Otherwise the document manager fills the same
                // PhotoAlbumDocument with new entries.
                if (doc is null || collapsibleSplitterPreview.IsCollapsed)
                {
                    m_Preview.Invalidate();
                    return;
                }

                documentManager.GeneratePreview(images, doc);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:Preview_AddImages - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:Preview_AddImages - Error");
            }
        }

        private void Preview_ViewChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Keeps a single thumbnail selected and shows its page in the active view.
        /// </summary>
        private void m_Preview_SelectedImageChanged(object sender, ImageChangedArgs e)
        {
            try
            {
                int selectedIndex = e.Index;
                // When several thumbnails are selected, every index other than the one in the
                // event is deselected.
                if (m_Preview.SelectedIndices.Count > 1)
                {
                    for (int i = 0; i < m_Preview.SelectedIndices.Count; i++)
                    {
                        int index = m_Preview.SelectedIndices[i];
                        if (selectedIndex != index)
                            m_Preview.DeselectImage(index);
                    }
                }

                // A null active child skips the page change. A child of another type fails the
                // cast and is only logged.
                ZenteTixView view = (ZenteTixView)(this.ActiveMdiChild);
                if (view != null)
                {
                    // Update the information of the previewed view
                    ZenteTixDoc doc = view.Document;
                    if (doc != null)
                    {
                        // Thumbnail indexes start at 0 and page numbers at 1, so index 2 selects
                        // page 3. An index outside the document's pages changes nothing.
                        if (selectedIndex >= 0 && selectedIndex < doc.PageCount)
                        {
                            doc.CurrentPageNumber = selectedIndex + 1;
                            // The layer list and page menu states are refreshed from the new page
                            // before the view is redrawn.
                            PopulateLayerListViewBox();
                            CheckPageMenuItemState();
                            doc.UpdateView(view, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:m_Preview_SelectedImageChanged - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:m_Preview_SelectedImageChanged - Error");
            }
        }

        private void tabControlProperty_SelectedIndexChanged(
            object sender, System.EventArgs e)
        {

            // Only the tab that becomes visible is refreshed: 0 is the layer list, 1 the page
            // grid, 2 the layer grid and 3 the object grid. Any other index does nothing.
            switch (tabControlProperty.SelectedIndex)
            {
                case 0:
                    PopulateLayerListViewBox();
                    break;
                case 1:
                    PopulatePropertyGridPage();
                    break;
                case 2:
                    PopulatePropertyGridLayer();
                    break;
                case 3:
                    PopulatePropertyGridObjects();
                    break;
            }
        }

        private void propertyGridObject_PropertyValueChanged(
            object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                // An object property edit only needs the active view repainted.
                ZenteTixView view = (ZenteTixView)(this.ActiveMdiChild);
                if (view != null)
                    view.Invalidate(true);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:propertyGridObject_PropertyValueChanged - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:propertyGridObject_PropertyValueChanged - Error");
            }
        }

        private void propertyGridLayer_PropertyValueChanged(
            object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                ZenteTixView view = (ZenteTixView)(this.ActiveMdiChild);
                if (view != null)
                {
                    // After the repaint, the layer list is rebuilt as well, since it is built from
                    // layer data.
                    view.Invalidate(true);
                    this.PopulateLayerListViewBox();
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:propertyGridLayer_PropertyValueChanged - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:propertyGridLayer_PropertyValueChanged - Error");
            }
        }

        private void propertyGridPage_PropertyValueChanged(
            object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                ZenteTixView view = (ZenteTixView)(this.ActiveMdiChild);
                if (view != null)
                {
                    // Page edits are handled like layer edits: the view is repainted, then the
                    // layer list is rebuilt from the current page.
                    view.Invalidate(true);
                    this.PopulateLayerListViewBox();
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:propertyGridPage_PropertyValueChanged - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:propertyGridPage_PropertyValueChanged - Error");
            }
        }

        public void ClearListViewBox()
        {
            // Empties the layer list without touching any of the property grids.
            this.listViewLayerList.Items.Clear();
            this.listViewLayerList.Invalidate();
        }

        /// <summary>
        /// Refreshes the layer list and then all three property grids from the active view's
        /// current page.
        /// </summary>
        private void PopulatePropertyGrids()
        {
            this.PopulateLayerListViewBox();
            this.PopulatePropertyGridPage();
            this.PopulatePropertyGridLayer();
            this.PopulatePropertyGridObjects();
        }

        /// <summary>
        /// Rebuilds the layer list with one row per layer, in the page's LayerList order. The list
        /// is cleared first, so it stays empty when there is no active view, page or layer list.
        /// </summary>
        private void PopulateLayerListViewBox()
        {
            try
            {
                ZenteTixView view = (ZenteTixView)(this.ActiveMdiChild);
                this.listViewLayerList.Items.Clear();
                if (view != null)
                {
                    GraphicPage page = view.GetDocument().GetCurrentPage();
                    if (page != null)
                    {
                        if (page.LayerList != null)
                        {
                            for (int n = 0; n < page.LayerList.Count; n++)
                            {
                                GraphicLayer layer = (GraphicLayer)page.LayerList[n];
                                GlacialComponents.Controls.GLItem item = listViewLayerList.Items.Add(layer.Title);

                                // Icons come in pairs: active is 0 or 1, visible 2 or 3, and
                                // linked 4 or 5. Column 3 shows the layer mode with an icon from 6
                                // to 11.
                                if (layer.IsActive)
                                    item.SubItems[0].ImageIndex = 0;
                                else
                                    item.SubItems[0].ImageIndex = 1;

                                if (layer.IsVisible)
                                    item.SubItems[1].ImageIndex = 2;
                                else
                                    item.SubItems[1].ImageIndex = 3;

                                if (layer.IsLinked)
                                    item.SubItems[2].ImageIndex = 4;
                                else
                                    item.SubItems[2].ImageIndex = 5;

                                // A LayerMode with no case here gets no image index set for column
                                // 3 by this code.
                                switch (layer.LayerMode)
                                {
                                    case LayerMode.Normal:
                                        item.SubItems[3].ImageIndex = 6;
                                        break;
                                    case LayerMode.Mask:
                                        item.SubItems[3].ImageIndex = 7;
                                        break;
                                    case LayerMode.SelectionMask:
                                        item.SubItems[3].ImageIndex = 11;
                                        break;
                                    case LayerMode.Frame:
                                        item.SubItems[3].ImageIndex = 9;
                                        break;
                                    case LayerMode.Fill:
                                        item.SubItems[3].ImageIndex = 10;
                                        break;
                                    case LayerMode.Markup:
                                        item.SubItems[3].ImageIndex = 8;
                                        break;
                                }

                                // A coding color other than white tints all five cells of the row.
                                if (layer.CodingColor != Color.White)
                                {
                                    item.SubItems[0].BackColor = layer.CodingColor;
                                    item.SubItems[1].BackColor = layer.CodingColor;
                                    item.SubItems[2].BackColor = layer.CodingColor;
                                    item.SubItems[3].BackColor = layer.CodingColor;
                                    item.SubItems[4].BackColor = layer.CodingColor;
                                }
                                else
                                    this.listViewLayerList.BackColor = Color.White;

                                // The fifth column shows the layer title as text, with ForceText
                                // set before the text is assigned.
                                item.SubItems[4].ForceText = true;
                                item.SubItems[4].Text = layer.Title;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:PopulateLayerListViewBox - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:PopulateLayerListViewBox - Error");
            }
        }

        /// <summary>
        /// Shows the current page in the page grid. With no view or page, the grid keeps whatever
        /// it showed before.
        /// </summary>
        private void PopulatePropertyGridPage()
        {
            try
            {
                ZenteTixView view = (ZenteTixView)(this.ActiveMdiChild);
                if (view != null)
                {
                    GraphicPage page = view.GetDocument().GetCurrentPage();
                    if (page != null)
                    {
                        this.propertyGridPage.SelectedObject = page;
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:PopulatePropertyGridPage - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:PopulatePropertyGridPage - Error");
            }
        }

        /// <summary>
        /// Puts the active layer in the layer grid. The loop does not stop at the first match, so
        /// if several layers report IsActive the last one is shown. If none does, the grid keeps
        /// its old object.
        /// </summary>
        private void PopulatePropertyGridLayer()
        {
            try
            {
                ZenteTixView view = (ZenteTixView)(this.ActiveMdiChild);
                if (view != null)
                {
                    GraphicPage page = view.GetDocument().GetCurrentPage();
                    if (page != null)
                    {
                        if (page.LayerList != null)
                        {
                            for (int n = 0; n < page.LayerList.Count; n++)
                            {
                                GraphicLayer layer = (GraphicLayer)page.LayerList[n];
                                if (layer.IsActive)
                                {
                                    this.propertyGridLayer.SelectedObject = layer;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:PopulatePropertyGridLayer - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:PopulatePropertyGridLayer - Error");
            }
        }

        /// <summary>
        /// Hands all selected objects to the object grid at once, so it edits the properties they
        /// share. With an empty selection the grid keeps its previous objects.
        /// </summary>
        private void PopulatePropertyGridObjects()
        {
            try
            {
                ZenteTixView view = (ZenteTixView)(this.ActiveMdiChild);
                if (view != null)
                {
                    GraphicPage page = view.GetDocument().GetCurrentPage();
                    if (page != null)
                    {
                        if (page.SelectedObjectsCount > 0)
                        {
                            // The array is sized from SelectedObjectsCount and each item is cast
                            // to GraphicObject. An item of another type throws, and the exception
                            // is logged.
                            GraphicObject[] objects = new GraphicObject[page.SelectedObjectsCount];
                            for (int i = 0; i < page.SelectedObjectsCount; i++)
                            {
                                objects[i] = (GraphicObject)page.SelectedObjects[i];
                            }
                            this.propertyGridObject.SelectedObjects = objects;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:PopulatePropertyGridObjects - " + ex.ToString());
                fileLogger.Log(Level.Exception, "MainWin:PopulatePropertyGridObjects - Error");
            }
        }

        /// <summary>
        /// bInitToolSettingPanels is true only while DrawingSettings(false) fills the panels here,
        /// and is cleared right after.
        /// </summary>
        private void InitializeToolSettingPanels()
        {
            bInitToolSettingPanels = true;
            DrawingSettings(false);
            bInitToolSettingPanels = false;
        }

        /// <summary>
        /// Passes bSave on to the line, fill and text settings, in that order, with the same
        /// ApplicationSettings object. InitializeToolSettingPanels calls it with false. Nothing
        /// runs when AppSettings is null.
        /// </summary>
        private void DrawingSettings(bool bSave)
        {
            ApplicationSettings settings = m_SettingsManager.AppSettings;
            if (settings is null) return;

            LineSettings(settings, bSave);
            FillSettings(settings, bSave);
            TextSettings(settings, bSave);
        }
    }
}
