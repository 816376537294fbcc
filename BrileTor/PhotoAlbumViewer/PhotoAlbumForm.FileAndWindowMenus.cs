using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Text;
using System.Resources;

using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.ApplicationConfiguration;
using BrileTor.ApplicationFramework.DialogBoxes;


using System.Diagnostics;

using AgentObjects;



namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Main Windows Form of the ZenteTix Viewer Programme
	/// </summary>
	/// <remarks>Contain the structure of the main form window</remarks>
	public partial class PhotoAlbumForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter, IProgressCallback
	{
		#region Methods

		#region File Menu
		#region SaveAs
        /// <summary>
        /// Save the current document to a different file 
        /// </summary>
        /// <remarks>Call by SaveAs Menu and Save File Button on the tool bar</remarks>
		public void SaveAs()
		{
            try
            {
                // Speech needs both the user setting and a started agent. With either off, nothing
                // is said and the save goes on.
                if (audioOutputEnabled && agent1Started)
                    agent1.Speak("Saving the photos to a different file", "");

                SaveMode saveMode = FileSaveMode();
                StringBuilder filterText = new StringBuilder();

                // Failed returns before any dialog is shown. The two album modes offer only TIFF
                // and Album, and the picture modes add the single-image formats. Album is the last
                // entry in every list.
                switch(saveMode)
                {
                // save file fails
                    case SaveMode.Failed:
                        MessageBox.Show("The file cannot be saved",
                            "BrileTor",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    return;
                // multi-pages with more than one square pages
                    case SaveMode.AlbumSquare:
                        filterText.Append("TIF Files (*.TIFF;*.TIF)|*.TIFF;*.TIF|");
                        filterText.Append("Photo Album Files (*.Album)|*.Album");
                    break;
                // multi-pages with at least one none square pages
                    case SaveMode.AlbumNoneSquare:
                        // This message is shown before the file dialog, whichever format the user
                        // then picks.
                        MessageBox.Show("If you want to save the file to a tiff file, the pages will be converted to image before saving" +
                            "",
                            "BrinoTo PhotoAlbum",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

                        filterText.Append("TIF Files (*.TIFF;*.TIF)|*.TIFF;*.TIF|");
                        filterText.Append("Photo Album Files (*.Album)|*.Album");
                    break;
                // single page with a image file only
                    case SaveMode.Picture:
                        filterText.Append("Bitmap Files (*.BMP)|*.BMP |JPEG Files (*.JPG;*.JPEG)|*.JPG;*.JPEG|");
                        filterText.Append("PNG Files (*.PNG)|*.PNG |GIF Files (*.GIF)|*.GIF|TIF Files (*.TIFF;*.TIF)|*.TIFF;*.TIF|");
                        filterText.Append("EXIF Files (*.EXIF)|*.EXIF |EMF Files (*.EMF)|*.EMF|WMF Files (*.WMF)|*.WMF|ICON Files (*.ICO)|*.ICO|");
                        filterText.Append("Photo Album Files (*.Album)|*.Album");
                    break;
                // single pages with more than one layers with a combination of active layers (image files, fill layers, solid color) 
                // therefore a picture needs to be created and save under picture files format
                    case SaveMode.AlbumAsPicture:
                        MessageBox.Show("If you want to save the file as an image, the page will be converted to image before saving" +
                            "",
                            "BrinoTo PhotoAlbum",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

                        filterText.Append("Bitmap Files (*.BMP)|*.BMP |JPEG Files (*.JPG;*.JPEG)|*.JPG;*.JPEG|");
                        filterText.Append("PNG Files (*.PNG)|*.PNG |GIF Files (*.GIF)|*.GIF|TIF Files (*.TIFF;*.TIF)|*.TIFF;*.TIF|");
                        filterText.Append("EXIF Files (*.EXIF)|*.EXIF |EMF Files (*.EMF)|*.EMF|WMF Files (*.WMF)|*.WMF|ICON Files (*.ICO)|*.ICO|");
                        filterText.Append("Photo Album Files (*.Album)|*.Album");
                    break;
                }

                ZenteTixDoc pDoc = ActiveDocument();
                string oldFilename = pDoc.FullName;
                FileInfo pInfo;
                string extension = "";
                
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                // When FullName is null, the dialog opens with no suggested name in
                // DefaultDirectory.
                if (oldFilename != null)
                {
                    pInfo = new FileInfo(oldFilename);
                    extension = pInfo.Extension;
                    // The previous path is kept without its extension, e.g. "C:\Albums\trip.Album"
                    // becomes "C:\Albums\trip". A name with no extension is kept whole, because
                    // Extension is then empty.
                    saveFileDialog.FileName = oldFilename.Substring(0, oldFilename.Length - extension.Length);
                }

                saveFileDialog.Filter = filterText.ToString();
                saveFileDialog.DefaultExt = ".Album";
                saveFileDialog.InitialDirectory = m_SettingsManager.AppSettings.DefaultDirectory;
                saveFileDialog.AddExtension = true;
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.Title = "Save Current ZenteTix Document";
                saveFileDialog.RestoreDirectory = true;

                DialogResult result = saveFileDialog.ShowDialog();

                if(result == DialogResult.OK)
                {
                    this.documentManager.SaveDocument(pDoc, saveFileDialog.FileName, saveMode);
                    this.bSavedAs = true;

                    pInfo = new FileInfo(saveFileDialog.FileName);
                    // Only a confirmed save moves DefaultDirectory. Cancelling leaves the next
                    // dialog opening where this one did.
                    m_SettingsManager.AppSettings.DefaultDirectory = pInfo.DirectoryName;

                    PopulateLayerListViewBox();
                }
            }
            catch(Exception ex)
            {
                // Each handler logs twice: the full exception text at Debug and a short marker at
                // Exception level. The exception is not rethrown, so the menu action simply ends.
                this.fileLogger.Log(Level.Debug, "MainWin:SaveAs - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "MainWin:SaveAs - Error");
                MessageBox.Show("The file cannot be saved",
                    "BrileTor",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
		}

        /// <summary>
        ///  Check to see if there is a image file or a probable pdf file on the current photo album layout
        /// </summary>
        /// <returns>
        /// SaveMode.AlbumSquare - save file with the pages converted to image and no conversion is needed for the layers
        /// SaveMode.AlbumNoneSquare - save file with the pages converted to image and some (if needed) layers are converted to image
        /// SaveMode.AlbumAsPicture - save file with all pages and layers combined to one picture
        /// SaveMode.Picture - save file with one page and the layer without change
        /// SaveMode.Failed - save failed, unable to detect the page content during this process
        /// </returns>
        /// <remarks>Call by SaveAs Menu</remarks>
        private SaveMode FileSaveMode()
        {
            // Any exception while inspecting the pages becomes SaveMode.Failed. SaveAs reports
            // that as "cannot be saved" without opening the file dialog.
            try
            {
                ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                // A null ActiveMdiChild casts to null and returns Failed. A child of another form
                // type makes the cast throw, which also ends as Failed through the catch.
                if (activeView == null) return SaveMode.Failed;

                ZenteTixDoc doc = activeView.Document;
                if(doc == null) return SaveMode.Failed;

                GraphicPage page;
                GraphicLayer layer;

                // "Square" here only means that every page holds exactly one layer and that layer
                // is a Picture layer. Page and image sizes are never checked, and one page that
                // fails is enough for AlbumNoneSquare.
                if(doc.PageList.Count > 1) // more than one page
                {
                // check to see there is non-square pages inside the album first
                    bool isSquare = true;
                    for(int i = 0; i < doc.PageList.Count; i ++)
                    {
                        page = doc.GetPageAt(i);
                        if (page.LayerList.Count != 1) // more than a layer (means more than one image in one page)
                        {
                            isSquare = false;
                            break;
                        }

                    // get the layer and check the information within it
                        layer = page.GetCurrentLayer();
                        if(layer.LayerMode == LayerMode.Picture)
                        // Only one layer presented and it's a picture
                            continue;

                    // one layer presented but not a picture, a tiff file is required to hold all the elements within a page
                        isSquare = false;
                        break;
                    }

                    if(isSquare)
                    // all layers are fit to the page and can be save in tifftype
                        return SaveMode.AlbumSquare;

                    // some none-square aspect images presented in the album, a jpegtype file is not longer applicable
                    return SaveMode.AlbumNoneSquare;
                }
                // a single page (but more than one layer, jpeg is not selectable)

                page = doc.GetCurrentPage();
                // This is reached with zero or one page, and only the current page is inspected. A
                // single Picture layer keeps the plain image formats; anything else goes through
                // AlbumAsPicture.
                if(page == null) return SaveMode.Failed;

                if(page.LayerList.Count != 1) 
                    return SaveMode.AlbumAsPicture;
                else
                {
                    layer = page.GetCurrentLayer();
                    if(layer == null || layer.LayerMode != LayerMode.Picture) 
                        return SaveMode.AlbumAsPicture;
                    else
                        return SaveMode.Picture;
                }

            }
            catch(Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "MainWin:FileSaveMode - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "MainWin:FileSaveMode - Error");
                return SaveMode.Failed;
            }
        }
        #endregion SaveAs

        #region New
        /// <summary>
        /// Create a new document and file in associate with it
        /// </summary>
        /// <remarks>Call by New Menu and Start New File Button on the tool bar or when you drop a file into a empty area</remarks>
        private void New()
		{
            try
            {
                if (audioOutputEnabled && agent1Started)
                    agent1.Speak("Creating a new photo", "");

                NewFileForm newFileForm = new NewFileForm();
                newFileForm.FileName = NextNewDocumentName();

                DialogResult result = newFileForm.ShowDialog();
                if(result == DialogResult.OK)
                {
                    ZenteTixDoc doc = this.CreateDocument();

                    // The document is marked dirty at once because it has never been written to a
                    // file.
                    doc.isDirty = true;

                    GraphicLayer layer = new GraphicLayer();
                    // The page starts at the origin with the width and height chosen in the form.
                    GraphicPage page = new GraphicPage(new RectangleF(0, 0, 
                        newFileForm.GetWidth, newFileForm.GetHeight));

                    layer.Title = page.NextVectorLayerName();
         
                    layer.IsActive = true;
                    layer.IsLocked = false;
                    layer.IsVisible = true;
                    layer.LayerMode = LayerMode.Vector; 
                    
                    page.AddLayer(layer);
                    doc.PageList.Add(page);
                    // The page number is read back after the page is in PageList, so GetPageNumber
                    // can find it.
                    doc.CurrentPageNumber = doc.GetPageNumber(page);
                    doc.FileName = newFileForm.FileName;

                    // This relies on CreateDocument having already given the document at least one
                    // view. Index 0 is the view that gets shown.
                    ZenteTixView activeView = (ZenteTixView)doc.ViewList[0];
                    activeView.Show();

                    this.PopulateLayerListViewBox();
                    this.Preview_AddImages(null);
                }
            }
            catch(Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "MainWin:New - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "MainWin:New - Error");
            }
		}
        #endregion new

        #region BrowsePhotos
        /// <summary>
        /// Similar to New Window Option on the Windows Menu provides an alternative way for user to select the photo and open 
        /// them in the viewer , the function is removed by user request (group meeting 17 April 2006)
        /// </summary>
        /// <remarks>Call by new button ToolbarNew Button</remarks>
        private void BrowsePhotos()
        {
            try
            {
                if (audioOutputEnabled && agent1Started)
                    agent1.Speak("Searching for photos in your computer", "");

                DirectoryBrowserForm browserForm = new DirectoryBrowserForm();
                DialogResult result = browserForm.ShowDialog();

                if(result == DialogResult.OK)
                {
                    string[] pageNames = browserForm.FileNames;

                    // There are files selected in the treeview
                    if(pageNames.Length > 0)
                    {
                        // One document is created per selected file when AddToSameAlbum is off,
                        // otherwise a single document. All of them are created before Load is
                        // called with the same flag.
                        if(!browserForm.AddToSameAlbum)
                        {
                            for(int i = 0; i < pageNames.Length; i++)
                            {
                                this.CreateDocument();
                            }
                        }
                        else
                        {
                            this.CreateDocument();
                        }
                        this.documentManager.Load(pageNames, browserForm.AddToSameAlbum);
                    }
                }
            }
            catch(Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "MainWin:BrowsePhotos - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "MainWin:BrowsePhotos - Error");
            }
        }
        #endregion BrowsePhotos
        #endregion File Menu

        #region Window Menu

        #region NewWidnow
        /// <summary>
        /// Create a new window with a new view and activate it 
        /// </summary>
        private void NewWindow()
		{
			try
			{
				ZenteTixView oldActiveView = (ZenteTixView)this.ActiveMdiChild;

                // when a new view is created, the new view is added to the view list maintained by the document
                ZenteTixView newActiveView = new ZenteTixView(oldActiveView.GetDocument(), parentWindow);

                // add the view to the maintained view list under the document associate with the view
                newActiveView.GetDocument().ViewList.Add(newActiveView);
                // ViewId equals the view's position in ViewList after it is added. The first view
                // of a document is 1, this one 2, and so on. Titles append " : ViewId" only above
                // 1.
                newActiveView.ViewId = newActiveView.Document.ViewList.Count;

                newActiveView.Show();
            }
            catch(Exception ex )
            {
                this.fileLogger.Log(Level.Debug, "MainWin:NewWindow - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "MainWin:NewWindow - Error");
            }
        }
        #endregion NewWindow

        #region WindowsMenuHandler
        /// <summary>
        /// Process the Window Menu
        /// </summary>
        /// <remarks>
        /// called by Edit->MenuHandler
        /// </remarks>
        private void WindowsMenuHandler(MenuItem item)
		{
			if(item == this.menuItemWindowCloseAll)
			{
				this.CloseAllViews();
			}
			else if(item == this.menuItemWindowClose)
			{
				this.CloseView();
				// Page menu state is rechecked after a view is closed or opened, because the
				// active child, and so the current document, may change. Layout commands leave the
				// active child as it is.
				this.CheckPageMenuItemState();
			}
			else if(item == this.menuItemWindowTileHorizontal)
			{
				this.TileHorizontal();
			}
			else if(item == this.menuItemWindowTileVertical)
			{
				this.TileVertical();
			}
			else if(item == this.menuItemWindowCascade)
			{
				this.Cascade();
			}
			else if(item == this.menuItemWindowArrangeIcons)
			{
				this.ArrangeIcons();
			}
			else if(item == this.menuItemWindowNewWindow)
			{
				this.NewWindow();
				this.CheckPageMenuItemState();
			}
		}
        #endregion WindowMenuHandler

        #region TileHorizontal
        /// <summary>
        /// Invalidate and repaint on all existing mdi child to remove artefact caused 
        /// by mdi child window's removal, class called by TileHorizontal, TileVertical, 
        /// Cascade, ArrangeIcons
        /// </summary>
        private void UpdateAllMdiChildren()
		{
			// GetLength(0) equals Length for this one-dimensional array.
			int numOfChildren = this.MdiChildren.GetLength(0);
			ZenteTixView child;			
			
			for(int count = 0; count < numOfChildren; count ++)
			{
				// Every MDI child must be a ZenteTixView. Any other form makes this cast
				// throw, and this method has no catch.
				child = (ZenteTixView)this.MdiChildren[count];

                // Invalidate only marks the window; Update then paints it at once. Stale areas
                // from the relayout are therefore not left until the next paint cycle.
                child.Invalidate();
                child.Update();
			}
		}


        /// <summary>
        /// Repark the MDI child window into a Horizontal Layout 
        /// </summary>
        /// <remarks>Called by Window->MenuHandler</remarks>
        private void TileHorizontal()
        {
            // The layout is applied first and the repaint follows, so the children are painted at
            // their new positions.
            this.LayoutMdi(MdiLayout.TileHorizontal);
            this.UpdateAllMdiChildren();
        }
        #endregion TileHorizontal

        #region TileVertical
        /// <summary>
        /// Repark the MDI child window into a Vertical Layout 
        /// </summary>
        /// <remarks>Called by Window->MenuHandler</remarks>
        private void TileVertical()
		{
			this.LayoutMdi(MdiLayout.TileVertical);
            this.UpdateAllMdiChildren();
        }
        #endregion TileVertical

        #region Cascade
        /// <summary>
        /// Repark the Mid Child Window into a Cascade Layout
        /// </summary>
        private void Cascade()
		{
			this.LayoutMdi(MdiLayout.Cascade);
            this.UpdateAllMdiChildren();
        }
        #endregion Cascade

        #region ArrangeIcons
        /// <summary>
        /// Repark the Mid Child Window into a Pre-Arrange Icon Layout
        /// </summary>
        private void ArrangeIcons()
		{
			this.LayoutMdi(MdiLayout.ArrangeIcons);
            this.UpdateAllMdiChildren();
        }
        #endregion ArrangeIcons
        #endregion Window Menu

        #region Edit Menu
        #region Clear
        /// <summary>
		/// Release all the memory occupied by the zentetix document attached 
		/// to the current view
		/// </summary>
		/// <remarks>
		/// 1. Called by MenuHandler
		/// </remarks>
		private void Clear()
		{   
			try
			{
				ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
				
				if(activeView != null)
				{
					ZenteTixDoc doc = activeView.GetDocument();
					// DeleteContents acts on the document, which every view in its ViewList shows.
					doc.DeleteContents();

				}
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "MainWin:Clear - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "MainWin:Clear - Error");
			}
        }
        #endregion Clear
        #endregion Edit Menu

        #region Page Menu
        #region PageMenuHandler
        /// <summary>
        /// Function to handle the Page Menu
        /// </summary>
        /// <param name="item"></param>
        private void PageMenuHandler(MenuItem item)
		{
			if(item == this.menuItemPageNewPageStart)
			{
				this.InsertNewFileToPage(InsertMode.Start);
			}			
			else if(item == this.menuItemPageNewPageAfter)
			{
				this.InsertNewFileToPage(InsertMode.After);
			}
			else if(item == this.menuItemPageNewPageBefore)
			{
				this.InsertNewFileToPage(InsertMode.Before);
			}
			else if(item == this.menuItemPageNewPageEnd)
			{
				this.InsertNewFileToPage(InsertMode.End);
			}
			else if(item == this.menuItemPageFirst)
			{
				this.OnPageFirstPage();
			}
			else if(item == this.menuItemPageNext)
			{
				this.OnPageNextPage();
			}
			else if(item == this.menuItemPagePrevious)
			{
				this.OnPagePreviousPage();
			}
			else if(item == this.menuItemPageLast)
			{
				this.OnPageLastPage();
			}
			else if(item == this.menuItemPageGoTo)
			{
				this.OnPageGoToPage();
			}
			else if(item == this.menuItemPageProperty)
			{
				this.PageProperty();
			}
		}
        #endregion PageMenuHandler

        #region InsertNewFileToPage
        /// <summary>
        /// Import image file into a new page inside the current document and behind the current page 
        /// </summary>
        /// <remarks>
        /// Called by Page Menu (Add New Page Before, Add New Page After)
        /// </remarks>
        private void InsertNewFileToPage(InsertMode pageNum)
		{
            try
            {
                StringBuilder pFilter = new StringBuilder();
                // The first entry lists every format at once, so all supported images can be seen
                // together.
                pFilter.Append("Image Files(*.BMP;*.JPG;*.JPEG;*.PNG;*.GIF;*TIFF;*.TIF;*.EXIF;*.EMF;*.WMF;*.ICO)|*.BMP;*.JPG;*.JPEG;*.PNG;*.GIF;*TIFF;*.TIF;*.EXIF;*.EMF;*.WMF;*.ICO|");
                pFilter.Append("Bitmap Files (*.BMP)|*.BMP |JPEG Files (*.JPG;*.JPEG)|*.JPG;*.JPEG|");
                pFilter.Append("PNG Files (*.PNG)|*.PNG |GIF Files (*.GIF)|*.GIF|TIF Files (*.TIFF;*.TIF)|*.TIFF;*.TIF|");
                pFilter.Append("EXIF Files (*.EXIF)|*.EXIF |META Files (*.EMF;*.WMF)|*.EMF;*.WMF|ICON Files (*.ICO)|*.ICO");

                this.openFileDialogMain.Filter = pFilter.ToString();
                // openFileDialogMain is a shared field, so the previous selection is cleared
                // before each use.
                this.openFileDialogMain.FileName = "";
                this.openFileDialogMain.CheckFileExists = true;
                this.openFileDialogMain.CheckPathExists = true;

                DialogResult pResult = this.openFileDialogMain.ShowDialog();
                if (pResult == DialogResult.OK)
                {
                    ZenteTixDoc pDoc = this.GetCurrentDocument();

                    // With no current document, the file opens in a new one instead of being
                    // dropped.
                    if(pDoc == null) // can't find the zentetix document, create a new one
                        pDoc = this.CreateDocument();

                    // insert a new page to the document 
                    documentManager.OpenDocument(pDoc,
                        this.openFileDialogMain.FileName, pageNum);

                    this.PopulateLayerListViewBox();
                }
            }
            catch(Exception ex )
            {
                this.fileLogger.Log(Level.Debug, "MainWin:InsertNewFileToPage - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "MainWin:InsertNewFileToPage - Error");
            }
        }
        #endregion InserNewFileToPage
        
        #region OnPageFirstPage
        /// <summary>
        /// Move to the first page
        /// </summary>
        private void OnPageFirstPage()
		{
			try
			{
				ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
				
				if(activeView == null)
					return;

                // Page numbers are 1-based: the first is 1 and the last is PageList.Count, as
                // OnPageLastPage sets. CurrentPageNumber belongs to the document, so every view of
                // it moves, but only this view's title is rewritten.
                activeView.Document.CurrentPageNumber = 1;

				// The title format is "<FileName>: Page <n>", with " : <ViewId>" appended for
				// second and later views, e.g. "Trip: Page 3 : 2".
				activeView.Text = activeView.Document.FileName + ": Page "
					+ activeView.Document.CurrentPageNumber;

				// if there are more than one views pointing to the same document
				// adding view number after the view
				if(activeView.ViewId > 1)
					activeView.Text = activeView.Text + " : " + activeView.ViewId;

				this.CheckPageMenuItemState();
				this.PopulateLayerListViewBox();

                // Undo and redo history is cleared on every page move. After a move, nothing done
                // on the earlier page can be undone.
                activeView.Document.ClearRedoUndoList();

                // Passing true also invalidates the view's child controls.
                activeView.Invalidate(true);

			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "MainWin:OnPageFirstPage - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "MainWin:OnPageFirstPage - Error");
			}
        }
        #endregion OnPageFirstPage

        #region OnPageNextPage
        /// <summary>
        /// Move to the next page, if the current page is the last page, do nothing
        /// </summary>
        private void OnPageNextPage()
		{
			try
			{
				ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
				
				if(activeView == null)
                    return;

                int currentPageNumber = activeView.Document.CurrentPageNumber;
				// The page only moves when it is not the last one. With 5 pages, page 5 stays 5
				// and nothing is refreshed.
				if(currentPageNumber < activeView.Document.PageList.Count)
				{
					activeView.Document.CurrentPageNumber = ++ currentPageNumber;
					activeView.Text = activeView.Document.FileName + ": Page "
						+ activeView.Document.CurrentPageNumber;

                    // if there are more than one views pointing to the same document
                    // adding view number after the view
                    if (activeView.ViewId > 1)
                        activeView.Text = activeView.Text + " : " + activeView.ViewId;

					this.CheckPageMenuItemState();
					this.PopulateLayerListViewBox();

                    activeView.Document.ClearRedoUndoList();

                    activeView.Invalidate(true);
                } 
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "MainWin:OnPageNextPage - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "MainWin:OnPageNextPage - Error");
			}
        }
        #endregion OnPageNextPage

        #region OnPagePreviousPage
        /// <summary>
        /// Move to the previous page, if the current page is the firt page, do nothing
        /// </summary>
        private void OnPagePreviousPage()
		{
			try
			{
				ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
				
				if(activeView == null)
					return;
                
				int currentPageNumber = activeView.Document.CurrentPageNumber;
				
				// Page 1 is the floor. On it, nothing changes or repaints.
				if(currentPageNumber > 1)
				{
                    activeView.Document.CurrentPageNumber = -- currentPageNumber;

					activeView.Text = activeView.Document.FileName + ": Page "
						+ activeView.Document.CurrentPageNumber;

                    // if there are more than one views pointing to the same document
                    // adding view number after the view
                    if (activeView.ViewId > 1)
                        activeView.Text = activeView.Text + " : " + activeView.ViewId;
						
					this.CheckPageMenuItemState();
					this.PopulateLayerListViewBox();

                    activeView.Document.ClearRedoUndoList();

                    activeView.Invalidate(true);
				}
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "MainWin:OnPagePreviousPage - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "MainWin:OnPagePreviousPage - Error");
			}
        }
        #endregion OnPagePreviousPage

        #region OnPageLastPage
        /// <summary>
        /// Move to the last page
        /// </summary>
        private void OnPageLastPage()
		{
			try
			{
				ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
				
				if(activeView == null)
					return;
                
                activeView.Document.CurrentPageNumber = activeView.Document.PageList.Count;

				activeView.Text = activeView.Document.FileName + ": Page "
					+ activeView.Document.CurrentPageNumber;

                // if there are more than one views pointing to the same document
                // adding view number after the view
                if (activeView.ViewId > 1)
                    activeView.Text = activeView.Text + " : " + activeView.ViewId;
				this.CheckPageMenuItemState();
				this.PopulateLayerListViewBox();

                activeView.Document.ClearRedoUndoList();

                activeView.Invalidate(true);
            }
            catch(Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "MainWin:OnPageLastPage - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "MainWin:OnPageLastPage - Error");
            }
        }
        #endregion OnPageLastPage

        #region OnPageGotoPage
        /// <summary>
        /// Move to the user-defined page
        /// </summary>
        private void OnPageGoToPage()
		{
			try
			{
				ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
				
				if(activeView == null) return;
				

                CheckPageMenuItemState();
				PopulateLayerListViewBox();

                activeView.Document.ClearRedoUndoList();
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "MainWin:OnPageGoToPage - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "MainWin:OnPageGoToPage - Error");
			}
        }
        #endregion OnPageGotoPage

        #region PageProperty
        /// <summary>
        /// Display the property of the page, i.e, Page Size, DPI, Landscape/Portrait, Aspect Ratio, Orientation
        /// </summary>
        /// <remarks>Allow user change the page orientation by providing a drop down list</remarks>
        private void PageProperty()
		{
            try
            {

                ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;

                if(activeView == null)
                    return;

                GraphicPage page = activeView.Document.GetCurrentPage();
                
                // Show is modeless, so the property grid stays open beside the editor while the
                // page is edited.
                PropertyGridForm pForm = new PropertyGridForm(page);
                pForm.Show();

            }
            catch(Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "MainWin:PageProperty - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "MainWin:PageProperty - Error");
            }
        }
        #endregion
        #endregion PageMenu

        #region Layer Menu

        #region LayerMenuHandler
        /// <summary>
        /// Function to handle the Layers Menu
        /// </summary>
        /// <param name="item"></param>
		private void LayerMenuHandler(MenuItem item)
		{
			if(item == this.menuItemLayerNewVectorLayer)
			{
				this.InsertNewVectorLayer();
			}
			else if(item == this.menuItemLayerImport)
			{
				this.LayerImport();
			}
			else if(item == this.menuItemLayerNewFillLayerPattern)
			{
				this.FillEffectHandler();
			}
			else if(item == this.menuItemLayerNewFillLayerSolid)
			{
				this.LayerInsertSolidLayer();
			}
			else if(item == this.menuItemLayerNewFrameLayer)
			{
				this.LayerInsertFrame(GraphicObjects.StretchMode.Stretched);
			}
			else if(item == this.menuItemLayerNewMaskLayerActual)
			{
				this.LayerInsertMask(GraphicObjects.StretchMode.Stretched);
			}
			else if(item == this.menuItemLayerNewMaskLayerFit)
			{
				this.LayerInsertMask(GraphicObjects.StretchMode.Fit);
			}
        }
        #endregion

        #region LayerInsertSolidLayer
        /// <summary>
        /// Create a layer in solid color
        /// <remarks>call by the pattern at the bottom of the NewLayer Form</remarks> 
        /// </summary>
        private void LayerInsertSolidLayer()
        {
            try
            {
                NewLayerForm layerForm = new NewLayerForm(LayerMode.Solid);
                GraphicPage activePage = this.ActivePage();
                // The suggested name comes from the active page and can still be changed in the
                // form.
                layerForm.LayerName = activePage.NextSolidColorLayerName();

                DialogResult result = layerForm.ShowDialog();

                if(result == DialogResult.OK)
                {
                    BrileTor.SystemFramework.ColorPicker colorPicker = new BrileTor.SystemFramework.ColorPicker();
                    // Opacity is a fraction scaled to an 8-bit alpha, and the cast truncates. For
                    // example, 0.5 gives 127 and 1.0 gives 255.
                    colorPicker.Alpha = (int)(layerForm.LayerOpacity * 255);
                    result = colorPicker.ShowDialog();

                    if(result == DialogResult.OK)
                    {
                        GraphicLayer layer = new GraphicLayer();

                        // make a solid layer, single line in the mode (along) the layer
                        GraphicLayer tempLayer;
                        // de-activate all the layer, but they still retain their former stage
                        for(int counter = 0; counter < activePage.LayerList.Count; counter ++)
                        {
                            tempLayer = activePage.GetLayerAt(counter);
                            tempLayer.IsActive = false;
                        }

                        layer.Title = layerForm.LayerName;
                        layer.IsActive = true;
                        layer.IsLinked = layerForm.IsLinked;
                        layer.CodingColor = layerForm.CodingColor;
                        layer.LayerOpacity = layerForm.LayerOpacity;
                        layer.LayerMode = LayerMode.Solid;
                        layer.StretchMode = GraphicObjects.StretchMode.Fit;
                        // The rectangle spans the page's Position. Line and fill share the chosen
                        // colour, so no separate outline shows.
                        GraphicRectangle graphicRect = new GraphicRectangle(activePage.Position);
                        graphicRect.LineColor = colorPicker.Color;
                        graphicRect.FillColor = colorPicker.Color;
                        layer.AddObject(graphicRect);

                        // InsertMode.End puts the solid layer last in LayerList.
                        activePage.InsertNewLayer(layer, InsertMode.End);

                        PopulateLayerListViewBox();

                        this.GetCurrentDocument().isDirty = true;
                    }
                }
            }
            catch(Exception ex)
            {
                this.fileLogger.Log(Level.Debug, "LayerInsertSolidLayer - " + ex.ToString());
                this.fileLogger.Log(Level.Exception, "LayerInsertSolidLayer - Error");
            }
        }
        #endregion LayerInsertSolidColor

        #region FillEffectHandler
        /// <summary>
        /// Insert a Pattern Layer which effectively fill the whole page up when the layer is activated
        /// </summary>
        private void FillEffectHandler()
        {
            // Unlike the other handlers, this one has no try/catch, so an exception here reaches
            // the caller of LayerMenuHandler.
            NewLayerForm layerForm = new NewLayerForm(LayerMode.Solid);
            GraphicPage activePage = this.ActivePage();
            layerForm.LayerName = activePage.NextPatternLayerName();

            DialogResult result = layerForm.ShowDialog();

            if (result == DialogResult.OK)
            {
                GraphicLayer layer = new GraphicLayer();
                GraphicLayer tempLayer;

                // de-activate all the layer, but they still retain their former stage
                if (activePage.LayerList != null && activePage.LayerList.Count > 0)
                {
                    // de-activate all the layer, but they still retain their former stage
                    for (int counter = 0; counter < activePage.LayerList.Count; counter++)
                    {
                        tempLayer = activePage.GetLayerAt(counter);
                        tempLayer.IsActive = false;
                    }
                }
                layer.Title = layerForm.LayerName;
                layer.IsActive = true;
                layer.IsLinked = layerForm.IsLinked;
                layer.CodingColor = layerForm.CodingColor;
                layer.LayerOpacity = layerForm.LayerOpacity;
                layer.LayerMode = LayerMode.Fill;
                layer.StretchMode = GraphicObjects.StretchMode.Fit;

                // make a solid layer, single line in the mode (along) the layer
                BrileTor.GraphicObjects.GraphicRectangle graphicRect = new BrileTor.GraphicObjects.GraphicRectangle(activePage.Position);
                layer.AddObject(graphicRect);

                activePage.InsertNewLayer(layer, InsertMode.End);

                // The layer is on the page and repainted before the fill effects dialog opens, so
                // it is visible while the dialog runs. Cancelling takes it off again below.
                Invalidate(true);

                // The same fraction-to-alpha scaling is used as for the solid layer, so 0.75 gives
                // 191.
                FillEffectsForm filleffectsform = new FillEffectsForm((int)(layerForm.LayerOpacity * 255));

                filleffectsform.ObjectChanged += new FillEffectEventHandler(this.FillEffectObjectHandler);

                result = filleffectsform.ShowDialog();

                if (result == DialogResult.OK)
                {
                    this.GetCurrentDocument().isDirty = true;
                    PopulateLayerListViewBox();
                }
                else
                {
                    // The new layer is always the last one here, because it was inserted with
                    // InsertMode.End and nothing else can add layers while the modal dialog is
                    // open. Count - 1 therefore removes exactly that layer on cancel.
                    activePage.RemoveLayer(activePage.LayerList.Count - 1);
                }

                // A fresh delegate removes the handler because delegates compare equal by target
                // and method. Without this, the dialog's event keeps a reference to this form.
                filleffectsform.ObjectChanged -= new FillEffectEventHandler(this.FillEffectObjectHandler);
                Invalidate(true);
            }
        }
        #endregion FillEffectHandler

        /// <summary>
        /// Gives the pattern layer (the last one, inserted by FillEffectHandler) the fill chosen
        /// in the fill effects dialog, its gradient running over the whole page.
        /// </summary>
        private void FillEffectObjectHandler(Object sender, FillEffectEventArgs e)
        {
            GraphicFillableShape chosen = e.graphicObject as GraphicFillableShape;
            if (chosen == null)
                return;
            GraphicPage p = ActivePage();
            GraphicFillableShape shape = p.GetLayerAt(p.LayerList.Count - 1).GetObjectAt(0) as GraphicFillableShape;
            if (shape == null)
                return;
            shape.FillStyle = chosen.FillStyle;
            shape.FillColor = chosen.FillColor;
            shape.LineColor = chosen.FillColor;
            shape.FillGradientColorList = chosen.FillGradientColorList;
            shape.FillLinearGradientMode = chosen.FillLinearGradientMode;
            shape.FillGradientPointList = new System.Collections.ArrayList(new PointF[] { p.Position.Location, new PointF(p.Position.Right, p.Position.Bottom) });
            Invalidate(true);
        }
        #endregion Layer Menu
        #endregion Methods
    }
}
