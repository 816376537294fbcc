/*
 * Manages the photo album window's open documents, its context menu, its layer commands and the
 * enabled state of its main menu, always acting through the active MDI child, which is cast to
 * ZenteTixView. A right-click on the layer list records the row and its position in fields, and
 * contextMenuMain_Popup reads those fields once to build the menu. The layer handlers then apply
 * to the current page of the active document. Remove, move-up and move-down push a clone of the
 * page onto the document's UndoList before changing it, and the undo and redo handlers later swap
 * a popped page back in. MenuItemHandler routes each main-menu click by its parent menu and then
 * calls Menu_UpdateMainMenu, which recomputes every menu group from the active view, document,
 * page and layer.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using Agent = AgentObjects;

using BrileTor.SystemFramework ;
using BrileTor.SystemFramework.Logging ;
using BrileTor.ApplicationFramework ;

using BrileTor.GraphicObjects;


namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Main window of the photo album viewer.
	/// </summary>
	public partial class PhotoAlbumForm : System.Windows.Forms.Form, IMessageFilter, IProgressCallback
	{
        /// <summary>
        /// Reads and writes are locked on the form instance, the same lock used by FileLogger,
        /// DocumentList and PasteAvailable. The value is used by GetCurrentDocument as a zero-based
        /// position in m_DocumentList.
        /// </summary>
        public int CurrentDocumentId
        {
            get 
            {
                lock(this)
                {
                    return m_CurrentDocumentId; 
                }
            }

            set 
            { 
                lock(this)
                {
                    m_CurrentDocumentId = value; 
                }
            }
        }

        /// <summary>
        /// Returns the logger under the form lock. Every layer and edit handler below writes to it
        /// through the fileLogger field when it catches an exception.
        /// </summary>
        public Logger FileLogger 
        { 
            get 
            { 
                lock(this)
                {
                    return fileLogger; 
                }
            } 
        }

        public bool ShowGrid
        {
            get { return m_ShowGrid; } 
            set { m_ShowGrid = value; }
        }

        public bool ShowRuler
        {
            get { return m_ShowRuler; } 
            set { m_ShowRuler = value; }
        }

        /// <summary>
        /// Only underlying enum values 0 through 3 are stored. For example, setting
        /// (enumScaleMode)4 throws ArgumentOutOfRangeException and leaves the previous mode in
        /// place.
        /// </summary>
        public BrileTor.ApplicationFramework.RulerControl.enumScaleMode RulerScaleMode
        {
            get { return m_RulerScaleMode; } 
            set 
            { 
                // The check uses the integer value, so a cast from any number outside 0 to 3 is
                // rejected even though C# allows the cast itself.
                if (((int)value <= 3) && ((int)value >= 0))
                {
                    m_RulerScaleMode = value; 
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                } 
            }
        }

        /// <summary>
        /// The lock only guards the read of the field. Callers get the live ArrayList itself, so
        /// anything they do to it afterwards happens outside the lock.
        /// </summary>
        public ArrayList DocumentList
        {
            get
            {
                lock(this)
                {
                    return m_DocumentList;
                }
            }
        }

        public bool PasteAvailable
        {
            get 
            {
                lock(this)
                {
                    return bPasteAvailable;
                }
            }
        }


        /// <summary>
        /// Returns the zero-based position of doc as found by ArrayList.IndexOf, which compares
        /// with Equals. A document that is not in the list gives -1. If an exception is thrown, its
        /// text is shown in a message box and 0 is returned.
        /// </summary>
        public int GetDocumentId(ZenteTixDoc doc)
        {
            int i; 
            try
            {
                i = m_DocumentList.IndexOf(doc);

                return i;
            }
            catch(System.Exception e)
            {
                MessageBox.Show(e.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Walks the list with an enumerator and counts positions until the count equals index. An
        /// index that is negative or not below the count never matches, so null comes back. For
        /// example, with two documents, index 2 compares against 0 and 1, the loop ends, and doc
        /// stays null.
        /// </summary>
        public ZenteTixDoc GetDocumentAt(int index)
        {   
            ZenteTixDoc doc = null;
            try
            {
               
                IEnumerator enumer;
                enumer = m_DocumentList.GetEnumerator();
                int docid = 0;
                while(enumer.MoveNext())
                {
                    // The post-increment compares before counting, so the first element is tested
                    // as position 0.
                    if(docid++ == index)
                    {
                        doc = (ZenteTixDoc)enumer.Current;
                        break;
                    }
                }

            }
            catch(System.Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            // An exception, such as the list being changed during enumeration, is shown in a
            // message box, and doc is still null at this point.
            return doc;
        }

        /// <summary>
        /// m_CurrentDocumentId is passed as a zero-based index. GetDocumentAt already catches its
        /// own errors and returns null for an out-of-range id, so this catch only covers failures
        /// outside that call.
        /// </summary>
        public ZenteTixDoc GetCurrentDocument()
        {
            try
            {
                return GetDocumentAt(m_CurrentDocumentId);
            }
            catch(System.Exception e)
            {
                MessageBox.Show(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the shared context menu from scratch on every popup. The flags set by the mouse
        /// handlers are consumed here and reset to false, so a later popup with no new right-click
        /// shows an empty menu. The layer branch is checked first, so it wins when both flags are
        /// set.
        /// </summary>
        private void contextMenuMain_Popup(object sender, System.EventArgs e)
        {
            contextMenuMain.MenuItems.Clear();
            if(bLayerProperty == true)
            {
                bLayerProperty = false;
                // bShowContextMenu is false when the right-click found no selected layer row. The
                // menu then stays empty even though the layer flag was set.
                if(bShowContextMenu == true)
                {   
                    contextMenuMain.MenuItems.Add(menuItemActivateLayer);
                    
                    contextMenuMain.MenuItems.Add(menuItemSep1);
                    contextMenuMain.MenuItems.Add(menuItemRemoveLayer);

                    contextMenuMain.MenuItems.Add(menuItemSep2);
                    contextMenuMain.MenuItems.Add(menuItemMoveUpLayer);
                    contextMenuMain.MenuItems.Add(menuItemMoveDownLayer);

                    // Row 0 is the top layer and has nowhere to move up to, which keeps
                    // menuItemMoveUpLayer_Click from asking MoveLayerTo for position -1.
                    if(LayerNumber == 0)
                        menuItemMoveUpLayer.Enabled = false;
                    else
                        menuItemMoveUpLayer.Enabled = true;
                    
                    // bLastLayer comes from listViewLayerList_MouseDown and keeps Move Down from
                    // targeting a position past the last row.
                    if(bLastLayer == true)
                        menuItemMoveDownLayer.Enabled = false;
                    else
                        menuItemMoveDownLayer.Enabled = true;

                }
            }
            else if(bAgentClicked == true)
            {
                bAgentClicked = false;
                contextMenuMain.MenuItems.Add(menuItemListen);
                contextMenuMain.MenuItems.Add(menuItemSep1);
                contextMenuMain.MenuItems.Add(menuItemHideCharacter);
                contextMenuMain.MenuItems.Add(menuItemSep2);
                contextMenuMain.MenuItems.Add(menuItemAddFavorites);
                contextMenuMain.MenuItems.Add(menuItemChangeAccuracy);
                contextMenuMain.MenuItems.Add(menuItemChangeCharacter);
                contextMenuMain.MenuItems.Add(menuItemSep3);
                contextMenuMain.MenuItems.Add(menuItemChangeUserProfile);
                contextMenuMain.MenuItems.Add(menuItemMicTrainingWizard);
                contextMenuMain.MenuItems.Add(menuItemUserTrainingWizard);
                contextMenuMain.MenuItems.Add(menuItemProfileWizard);

                contextMenuMain.MenuItems.Add(menuItemSep4);
                contextMenuMain.MenuItems.Add(menuItemSpeechExit);
            }
        }

        /// <summary>
        /// Makes the right-clicked layer the page's only active layer. A non-ZenteTixView child
        /// fails the cast, and that error, like any other, is logged in the catch below. Unlike
        /// remove and move, this handler pushes nothing to the undo list and does not set isDirty.
        /// </summary>
        private void menuItemActivateLayer_Click(object sender, System.EventArgs e)
        {
            try
            {
                ZenteTixView pv;
                pv = (ZenteTixView) this.ActiveMdiChild;
                if(pv != null)
                {
                    BrileTor.GraphicObjects.GraphicPage cp = pv.GetDocument().GetCurrentPage();
                    GraphicLayer layer = null;
                    if(cp != null)
                    {
                        if(cp.LayerList != null)
                        {
                            // Every layer is cleared first so that after the next step exactly one
                            // layer has IsActive set.
                            for(int i = 0; i < cp.LayerCount; i++)
                            {
                                layer = (GraphicLayer) cp.LayerList[i];
                                layer.IsActive = false;
                            }
                            layer = (GraphicLayer) cp.LayerList[this.LayerNumber];
                            layer.IsActive = true;
                            // As the row's left click: the edits use the page's active layer.
                            cp.ActiveLayerNumber = this.LayerNumber;
                            // The edit, tool, image and effect menus all depend on the active
                            // layer, so their enabled state is recomputed before the list and the
                            // window are redrawn.
                            this.Menu_UpdateMainMenu();
                            
                            // Rebuilds the layer list rows so they show the new active layer.
                            // Invalidate(true) then repaints the form and its child controls.
                            PopulateLayerListViewBox();
                            
                            this.Invalidate(true);
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                // Each handler logs the full exception text at Debug level, followed by a short
                // message at Exception level.
                fileLogger.Log(Level.Debug, "MainWin:menuItemActivateLayer_Click - " 
                    + ex.ToString());
                fileLogger.Log(Level.Exception,
                    "MainWin:menuItemActivateLayer_Click - Error");
            }
        }

        /// <summary>
        /// Removes the right-clicked layer only after a Yes answer. Each step checks for a null
        /// view, document, page or layer list and stops quietly when one is missing.
        /// </summary>
        private void menuItemRemoveLayer_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult answer; 
                answer = MessageBox.Show("Are you sure you want to remove the layer from page?", 
                    "Confirm Layer Removal", MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question);
                if(answer == DialogResult.Yes)
                {
                    ZenteTixView pv = (ZenteTixView)this.ActiveMdiChild;
                    if(pv != null)
                    {
                        ZenteTixDoc doc = pv.GetDocument();
                        if(doc != null)
                        {
                            GraphicPage cp = doc.GetCurrentPage();
                            if(cp != null)
                            {
                                if(cp.LayerList != null)
                                {
                                    // The clone is taken before RemoveLayer so the undo list holds
                                    // the page as it was, which EditUndo later puts back with
                                    // ReplacePageAt.
                                    GraphicPage redoCp = (GraphicPage)cp.Clone();
                                    doc.UndoList.Add(redoCp);
                                    cp.RemoveLayer(this.LayerNumber);
                                    // Marking the document dirty lets UpdateFileMenu enable Save
                                    // and Revert the next time the main menu is refreshed.
                                    doc.isDirty = true;

                                    PopulateLayerListViewBox();
                                    this.Invalidate(true);
                                }
                            }
                        }
                    }

                }   

            }
            catch(System.Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:menuItemRemoveLayer_Click - " 
                    + ex.ToString());
                fileLogger.Log(Level.Exception,
                    "MainWin:menuItemRemoveLayer_Click - Error");
            }
        }

        /// <summary>
        /// Moves the right-clicked layer one row up, snapshotting the page for undo first, just as
        /// removal does.
        /// </summary>
        private void menuItemMoveUpLayer_Click(object sender, System.EventArgs e)
        {
            try
            {
                ZenteTixView pv;
                pv = (ZenteTixView) this.ActiveMdiChild;
                if(pv != null)
                {
                    ZenteTixDoc doc = pv.GetDocument();
                    if(doc != null)
                    {
                        GraphicPage cp = doc.GetCurrentPage();
                        if(cp != null)
                        {
                            if(cp.LayerList != null)
                            {
                                GraphicPage redoCp = (GraphicPage)cp.Clone();
                                doc.UndoList.Add(redoCp);
                                // For example, the layer at row 2 moves to row 1. The popup
                                // disables this item when LayerNumber is 0.
                                cp.MoveLayerTo(this.LayerNumber, this.LayerNumber - 1);
                                doc.isDirty = true;

                                PopulateLayerListViewBox();
                                this.Invalidate(true);
                            }
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:menuItemMoveUpLayer_Click - " 
                    + ex.ToString());
                fileLogger.Log(Level.Exception,
                    "MainWin:menuItemMoveUpLayer_Click - Error");
            }
        }

        /// <summary>
        /// Moves the right-clicked layer one row down, with the same snapshot, dirty flag and
        /// refresh steps as moving up.
        /// </summary>
        private void menuItemMoveDownLayer_Click(object sender, System.EventArgs e)
        {
            try
            {
                ZenteTixView pv;
                pv = (ZenteTixView) this.ActiveMdiChild;
                if(pv != null)
                {
                    ZenteTixDoc doc = pv.GetDocument();
                    if(doc != null)
                    {
                        GraphicPage cp = doc.GetCurrentPage();
                        if(cp != null)
                        {
                            if(cp.LayerList != null)
                            {
                                GraphicPage redoCp = (GraphicPage)cp.Clone();
                                doc.UndoList.Add(redoCp);
                                // For example, the layer at row 1 moves to row 2. The popup
                                // disables this item for the last row, using bLastLayer.
                                cp.MoveLayerTo(this.LayerNumber, this.LayerNumber + 1);
                                doc.isDirty = true;

                                PopulateLayerListViewBox();
                                this.Invalidate(true);
                            }
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                fileLogger.Log(Level.Debug, "MainWin:menuItemMoveDownLayer_Click - " 
                    + ex.ToString());
                fileLogger.Log(Level.Exception,
                    "MainWin:menuItemMoveDownLayer_Click - Error");
            }
        }

        /// <summary>
        /// Records the state that contextMenuMain_Popup reads, so it has to run before the menu
        /// pops up. Only the right button changes anything.
        /// </summary>
        private void listViewLayerList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                this.bLayerProperty = true;
                // With no row selected, LayerNumber falls back to 0 and the layer menu is
                // suppressed. bLayerProperty is still set, so the popup builds no agent menu on
                // this click.
                if(this.listViewLayerList.SelectedIndicies.Count == 0)
                {
                    this.LayerNumber = 0;
                    this.bShowContextMenu = false;
                    return;
                }
                this.LayerNumber = (int) this.listViewLayerList.SelectedIndicies[0];
                // For example, with three rows and row 2 selected, bLastLayer is true and Move
                // Down will be disabled.
                this.bLastLayer = (this.LayerNumber == this.listViewLayerList.Items.Count-1);
                this.bShowContextMenu = true;
            }
        }

        /// <summary>
        /// Shared click handler for the main menu. It picks a sub-handler by the clicked item's
        /// parent menu, so items in nested submenus such as New Page, the new-layer kinds, Flip,
        /// Rotate and Zoom reach the same handler as their top-level menu. Every exception,
        /// including a failed cast when the parent is not a MenuItem, is shown in a message box.
        /// </summary>
        private void MenuItemHandler(object sender, System.EventArgs e)
        {
            try
            {
                MenuItem item = (MenuItem) sender;
                MenuItem pitem = (MenuItem) item.Parent;
                if(pitem == menuItemRecentFiles)
                {
                    Char ch;
                    // An item with empty text makes Substring throw, and the catch below shows
                    // that exception.
                    ch = Convert.ToChar(item.Text.Substring(0, 1));
                    // Only items whose text starts with a digit from 1 to 8 open a file. The path
                    // is taken from the fourth character on, so "1. album.alb" opens "album.alb".
                    if(( ch >= '1')&&
                        (ch <= '8'))
                    {
                        OpenRecentFile(item.Text.Substring(3));
                    }
                    // The recent-files branch returns early and skips the Menu_UpdateMainMenu call
                    // at the end. Opening a file therefore has to refresh the menus by some other
                    // route.
                    return;

                }
                else if(pitem == menuItemFile)
                {
                    FileMenuHandler(item);
                }
                else if(pitem == menuItemEdit)
                {
                    EditMenuHandler(item);
                }
                else if((pitem == menuItemPage) ||
                    (pitem == menuItemPageNewPage))
                {
                    PageMenuHandler(item);
                }
                else if((pitem == menuItemLayer) ||
                    (pitem == menuItemLayerNewVectorLayer) ||
                    (pitem == menuItemLayerNewFillLayer) ||
                    (pitem == menuItemLayerNewFrameLayer) ||
                    (pitem == menuItemLayerNewMaskLayer))
                {
                    LayerMenuHandler(item);
                }
                else if((pitem == menuItemImage) ||
                    (pitem == menuItemImageFlip))
                {   
                    ImageMenuHandler(item);
                }
                else if(pitem == menuItemEffect)
                {   
                    EffectMenuHandler(item);
                }
                else if(pitem == menuItemTool)
                {   
                    ToolMenuHandler(item);
                }
                else if((pitem == menuItemView) ||
                    (pitem == menuItemViewRotate)||
                    (pitem == menuItemViewZoom)||
                    (pitem == menuItemViewAnimation)||
                    (pitem == menuItemViewAutoPlay)||
                    (pitem == menuItemViewMeasurement)
                    )
                {   
                    ViewMenuHandler(item);
                }
                else if(pitem == menuItemWindow)
                {   
                    WindowsMenuHandler(item);
                }
                else if(pitem == menuItemHelp)
                {   
                    HelpMenuHandler(item);
                }
                
                // Runs after every routed command, and also when the parent matched no branch, so
                // the enabled state reflects whatever the command changed.
                Menu_UpdateMainMenu();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }


        }

        /// <summary>
        /// Each Update method reads the active MDI child on its own and sets its menu group. The
        /// calls do not depend on one another, and the Help menu is left out. ResumeLayout(false)
        /// ends the suspension without forcing an immediate layout pass.
        /// </summary>
        public void Menu_UpdateMainMenu()
        {
            this.SuspendLayout();
            
            UpdateFileMenu();
            UpdateEditMenu();
            UpdatePageMenu();
            UpdateLayerMenu();
            UpdateImageMenu();
            UpdateEffectMenu();
            UpdateToolMenu();
            UpdateViewMenu();
            UpdateWindowMenu();
            
            this.ResumeLayout(false);
            
        }

        /// <summary>
        /// Disables every group except Help. File only touches its document-related items, so
        /// commands such as New or Open, if present, stay usable.
        /// </summary>
        public void Menu_DisableMainMenu()
        {
            this.SuspendLayout();

            ChangeAllEditMenuItems(false);
            ChangeAllEffectMenuItems(false);
            ChangeAllFileMenuItems(false);
            ChangeAllImageMenuItems(false);
            ChangeAllLayerMenuItems(false);
            ChangeAllPageMenuItems(false);
            ChangeAllToolMenuItems(false);
            ChangeAllViewMenuItems(false);
            ChangeAllWindowMenuItems(false);

            this.ResumeLayout(false);
            
        }


        /// <summary>
        /// Sets every child of the Image menu, including submenu parents such as Flip, so a
        /// disabled submenu cannot be opened.
        /// </summary>
        private void ChangeAllImageMenuItems(bool bEnable)
        {
            for(int i = 0; i < this.menuItemImage.MenuItems.Count; i++)
            {
                this.menuItemImage.MenuItems[i].Enabled = bEnable;
            }
        }

        private void ChangeAllEffectMenuItems(bool bEnable)
        {
            for(int i = 0; i < this.menuItemEffect.MenuItems.Count; i++)
            {
                this.menuItemEffect.MenuItems[i].Enabled = bEnable;
            }
        }

        /// <summary>
        /// When disabling, this also puts the form cursor back to the default and un-presses the
        /// Tools toolbar button, so no tool looks selected while the menu is off.
        /// </summary>
        private void ChangeAllToolMenuItems(bool bEnable)
        {
            for(int i = 0; i < this.menuItemTool.MenuItems.Count; i++)
            {
                this.menuItemTool.MenuItems[i].Enabled = bEnable;
            }
            toolBarButtonTools.Enabled = bEnable;

            if(!bEnable)
            {
                this.Cursor = Cursors.Default;
                toolBarButtonTools.Pushed = false;
            }
        }

        /// <summary>
        /// Names the document-dependent items one by one instead of looping, which leaves the rest
        /// of the File menu alone. The Print and Save toolbar buttons follow the same state.
        /// </summary>
        private void ChangeAllFileMenuItems(bool bEnable)
        {
            menuItemFileRevert.Enabled = bEnable;
            menuItemFileEMailSend.Enabled = bEnable;
            menuItemFileEMailOptions.Enabled = bEnable;
            menuItemFilePreview.Enabled = bEnable;
            menuItemFilePrintSetup.Enabled = bEnable;
            menuItemFilePrint.Enabled = bEnable;
            menuItemFileSave.Enabled = bEnable;
            menuItemFileSaveAs.Enabled = bEnable;
            toolBarButtonPrint.Enabled = bEnable;
            toolBarButtonSave.Enabled = bEnable;
        }

        /// <summary>
        /// Enables or disables the whole Page menu and both page-navigation toolbar buttons.
        /// UpdatePageMenu narrows them again afterwards.
        /// </summary>
        private void ChangeAllPageMenuItems(bool bEnable)
        {
            for(int i = 0; i < menuItemPage.MenuItems.Count; i++)
            {
                menuItemPage.MenuItems[i].Enabled = bEnable;
            }
            toolBarButtonNextPage.Enabled = bEnable;
            toolBarButtonPrevPage.Enabled = bEnable;

        }

        /// <summary>
        /// CurrentPageNumber is one-based. Page 1 disables First and Previous, and the last page,
        /// where the number equals PageList.Count, disables Last and Next. For example, with 3
        /// pages, page 2 enables all four, while a single-page album disables all four. Unlike the
        /// Update methods, this does not check for a null document; UpdatePageMenu calls it only
        /// after that check.
        /// </summary>
        private void CheckPageMenuItemState()
        {
            ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
            if(view == null) return;
            ZenteTixDoc doc = view.Document;
            if(doc.CurrentPageNumber == 1)
            {
                this.menuItemPageFirst.Enabled = false;
                this.menuItemPagePrevious.Enabled = false;

                this.toolBarButtonPrevPage.Enabled = false;
            }
            else
            {
                this.menuItemPageFirst.Enabled = true;
                this.menuItemPagePrevious.Enabled = true;
                this.toolBarButtonPrevPage.Enabled = true;
            }

            if(doc.CurrentPageNumber == doc.PageList.Count)
            {
                this.menuItemPageLast.Enabled = false;
                this.menuItemPageNext.Enabled = false;

                this.toolBarButtonNextPage.Enabled = false;
            }
            else
            {
                this.menuItemPageLast.Enabled = true;
                this.menuItemPageNext.Enabled = true;
                this.toolBarButtonNextPage.Enabled = true;
            }
        }

        private void ChangeAllEditMenuItems(bool bEnable)
        {
            for(int i = 0; i < menuItemEdit.MenuItems.Count; i++)
            {
                menuItemEdit.MenuItems[i].Enabled = bEnable;
            }
        }

        private void ChangeAllLayerMenuItems(bool bEnable)
        {
            for(int i = 0; i < menuItemLayer.MenuItems.Count; i++)
            {
                menuItemLayer.MenuItems[i].Enabled = bEnable;
            }
        }

        /// <summary>
        /// Lists the View items one by one, plus the Zoom toolbar button. UpdateViewMenu then
        /// narrows Auto Play and Animation.
        /// </summary>
        private void ChangeAllViewMenuItems(bool bEnable)
        {
            menuItemViewActualSize.Enabled = bEnable;
            menuItemViewFit.Enabled = bEnable;
            menuItemViewGridLine.Enabled = bEnable;
            menuItemViewRuler.Enabled = bEnable;
            menuItemViewWaterEffect.Enabled = bEnable;
            menuItemViewZoom.Enabled = bEnable;
            menuItemViewRotate.Enabled = bEnable;
            menuItemViewMeasurement.Enabled = bEnable;
            menuItemViewAutoPlay.Enabled = bEnable;
            menuItemViewAnimation.Enabled = bEnable;
            menuItemViewRefresh.Enabled = bEnable;

            toolBarButtonZoom.Enabled = bEnable;
        }

        private void ChangeAllWindowMenuItems(bool bEnable)
        {
            for(int i = 0; i < menuItemWindow.MenuItems.Count; i++)
            {
                menuItemWindow.MenuItems[i].Enabled = bEnable;
            }

        }

        /// <summary>
        /// Image commands need an active raster layer on the current page. Any missing view,
        /// document or page disables the whole menu.
        /// </summary>
        private void UpdateImageMenu()
        {
            ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
            if(view == null)
            {
                ChangeAllImageMenuItems(false);
                return;
            }

            ZenteTixDoc doc = (ZenteTixDoc) view.Document;
            if(doc == null)
            {
                ChangeAllImageMenuItems(false);
                return;
            }
            GraphicPage cp = doc.GetCurrentPage();
            if(cp == null)
            {
                ChangeAllImageMenuItems(false);
                return;
            }

            ChangeAllImageMenuItems(cp.HasActiveRasterLayer());

        }

        /// <summary>
        /// Uses the same rule as the Image menu: effects are enabled only when the current page has
        /// an active raster layer.
        /// </summary>
        private void UpdateEffectMenu()
        {
            ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
            if(view == null)
            {
                ChangeAllEffectMenuItems(false);
                return;
            }

            ZenteTixDoc doc = (ZenteTixDoc) view.Document;
            if(doc == null)
            {
                ChangeAllEffectMenuItems(false);
                return;
            }
            GraphicPage cp = doc.GetCurrentPage();
            if(cp == null)
            {
                ChangeAllEffectMenuItems(false);
                return;
            }

            ChangeAllEffectMenuItems(cp.HasActiveRasterLayer());

        }

        /// <summary>
        /// Tools follow whether the page has any active layer, whatever its kind.
        /// </summary>
        private void UpdateToolMenu()
        {
            ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
            if(view == null)
            {
                ChangeAllToolMenuItems(false);
                return;
            }

            ZenteTixDoc doc = (ZenteTixDoc) view.Document;
            if(doc == null)
            {
                ChangeAllToolMenuItems(false);
                return;
            }
            GraphicPage cp = doc.GetCurrentPage();
            if(cp == null)
            {
                ChangeAllToolMenuItems(false);
                return;
            }

            ChangeAllToolMenuItems(cp.HasActiveLayer());

            // This runs after the group update, so Resize/Rotate depends only on exactly one
            // object being selected. It can therefore be enabled even when the rest of the Tool
            // menu was just disabled.
            if(cp.SelectedObjectsCount == 1)
                menuItemToolResizeRotate.Enabled = true;
            else
                menuItemToolResizeRotate.Enabled = false;
        }

        /// <summary>
        /// A view alone enables all of the document items. Save, Revert and the Save toolbar button
        /// then follow isDirty, while Save As, Print and e-mail stay enabled for an unchanged
        /// document. The document is not checked for null here.
        /// </summary>
        private void UpdateFileMenu()
        {
            ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
            if(view == null)
            {
                ChangeAllFileMenuItems(false);
                return;
            }
            ChangeAllFileMenuItems(true);
            
            ZenteTixDoc doc = view.Document;
            if(doc.isDirty)
            {
                menuItemFileSave.Enabled = true;
                menuItemFileRevert.Enabled = true;
                
                toolBarButtonSave.Enabled = true;
            }
            else
            {
                this.menuItemFileSave.Enabled = false;
                this.menuItemFileRevert.Enabled = false;

                this.toolBarButtonSave.Enabled = false;
            }
        }

        /// <summary>
        /// The whole Edit menu is enabled when at least one layer on the current page has IsActive
        /// set. The scan stops at the first active layer found.
        /// </summary>
        private void UpdateEditMenu()
        {
            ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
            if(view == null)
            {
                ChangeAllEditMenuItems(false);
                return;
            }
            
            ZenteTixDoc doc = view.Document;
            if(doc == null)
            {
                ChangeAllEditMenuItems(false);
                return;
            }
            BrileTor.GraphicObjects.GraphicPage page = doc.GetCurrentPage();
            if(page == null)
            {
                ChangeAllEditMenuItems(false);
                return;
            }
            bool bActive = false; 
            for(int i = 0; i < page.LayerList.Count; i++)
            {
                GraphicLayer aGraphicLayer = page.GetLayerAt(i);
                if(aGraphicLayer.IsActive == true)
                {
                    bActive = true; 
                    break;
                }
            }
            if(bActive) 
            {
                ChangeAllEditMenuItems(true);
            }
            else
            {
                ChangeAllEditMenuItems(false);
            }

            // Undo and Redo are set last, from UndoIndex and RedoIndex, and so override the group
            // state. Undo can be available even when no layer is active.
            if(doc.UndoIndex() > 0)
                menuItemEditUndo.Enabled = true;
            else
                menuItemEditUndo.Enabled = false;
            if(doc.RedoIndex() > 0)
                menuItemEditRedo.Enabled = true;
            else
                menuItemEditRedo.Enabled = false;
        }

        /// <summary>
        /// The Layer menu only needs a current page. All its items are enabled whatever the state
        /// of the layers.
        /// </summary>
        private void UpdateLayerMenu()
        {
            ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
            if(view == null)
            {
                ChangeAllLayerMenuItems(false);
                return;
            }
            
            ZenteTixDoc doc = view.Document;
            if(doc == null)
            {
                ChangeAllLayerMenuItems(false);
                return;
            }
            BrileTor.GraphicObjects.GraphicPage page = doc.GetCurrentPage();
            if(page == null)
            {
                ChangeAllLayerMenuItems(false);
                return;
            }
       
            ChangeAllLayerMenuItems(true);
        }


        private void UpdateViewMenu()
        {
            ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
            if(view == null)
            {
                ChangeAllViewMenuItems(false);
                return;
            }
            ZenteTixDoc doc = view.Document;
            if(doc == null)
            {
                ChangeAllViewMenuItems(false);
                return;
            }
            BrileTor.GraphicObjects.GraphicPage page = doc.GetCurrentPage();
            if(page == null)
            {
                ChangeAllViewMenuItems(false);
                return;
            }
            ChangeAllViewMenuItems(true);

            // Auto Play needs at least two pages. Animation needs a page that reports CanAnimate.
            // Both override the blanket enable just above.
            if(doc.PageList.Count > 1)
                menuItemViewAutoPlay.Enabled = true;
            else
                menuItemViewAutoPlay.Enabled = false;

            if(page.CanAnimate == true)
                menuItemViewAnimation.Enabled = true;
            else
                menuItemViewAnimation.Enabled = false;

        }

        /// <summary>
        /// Window commands depend only on whether any view is active.
        /// </summary>
        private void UpdateWindowMenu()
        {
            ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
            if(view == null)
            {
                ChangeAllWindowMenuItems(false);
                return;
            }
            ChangeAllWindowMenuItems(true);
        }

		/// <summary>
		/// The order matters: the whole group is enabled first, then CheckPageMenuItemState
		/// disables the navigation items that do not apply. The reverse order would undo that
		/// narrowing.
		/// </summary>
		private void UpdatePageMenu()
		{
            ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
            if(view == null)
            {
                ChangeAllPageMenuItems(false);
                return;
            }
            ZenteTixDoc doc = view.Document;
            if(doc == null)
            {
                ChangeAllPageMenuItems(false);
                return;
            }
            BrileTor.GraphicObjects.GraphicPage page = doc.GetCurrentPage();
            if(page == null)
            {
                ChangeAllPageMenuItems(false);
                return;
            }
            ChangeAllPageMenuItems(true);
            CheckPageMenuItemState();
		}

        /// <summary>
        /// Invalidate marks each view for repaint, and Update paints it at once, so the new scale
        /// shows before control returns. The cast expects every MDI child to be a ZenteTixView and
        /// throws for any other form.
        /// </summary>
        private void ReloadAllChildFormsForScaleMode()
        {
            for(int i = 0; i < this.MdiChildren.Length; i++)
            {
                ZenteTixView view;
                view = (ZenteTixView) this.MdiChildren[i];
                view.Invalidate();
                view.Update();
            }

        }

        /// <summary>
        /// Repaints each child view at once, in the same way as ReloadAllChildFormsForScaleMode,
        /// and with the same cast requirement on every child.
        /// </summary>
        private void ReloadAllChildForms()
        {
            for(int i = 0; i < this.MdiChildren.Length; i++)
            {
                ZenteTixView view;
                view = (ZenteTixView) this.MdiChildren[i];
                view.Invalidate();
                view.Update();
            }
        }

        #region Edit Menu Handler

        /// <summary>
        /// Dispatches by the clicked item's identity. An item that matches no branch does nothing
        /// here, though MenuItemHandler still refreshes the menus afterwards.
        /// </summary>
        private void EditMenuHandler(MenuItem item)
        {
            if(item == menuItemEditRedo)
            {
                EditRedo();
            }
            else if(item == menuItemEditUndo)
            {
                EditUndo();
            }
            else if(item == menuItemEditCopy)
            {
                EditCopy();
            }
            else if(item == menuItemEditPaste)
            {
                EditPaste();
            }
            else if(item == menuItemEditDelete)
            {
                EditDelete();
            }
            else if(item == menuItemEditClearAll)
            {
                ClearAllUndoList();
            }
        }

        /// <summary>
        /// Replaces the current page with the page popped from the document's undo list.
        /// CurrentPageNumber is one-based, so page 3 goes to list index 2. Both log lines use Debug
        /// level, unlike the layer handlers.
        /// </summary>
        private void EditUndo()
        {
            try
            {
                    ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
                    if(view == null) return;

                    ZenteTixDoc doc = view.Document;
                    if(doc == null) return;
                    
                    BrileTor.GraphicObjects.GraphicPage oldPage = doc.PopUndoList();
                    doc.ReplacePageAt(oldPage, (doc.CurrentPageNumber - 1));
                    // Passing nulls asks the document to refresh all of its views, not only the
                    // active one.
                    doc.UpdateAllViews(null, null);
            }
            catch (System.Exception ex)
            {
                fileLogger.Log(Level.Debug ,"Main:EditUndo " 
                    + ex.ToString());
                fileLogger.Log(Level.Debug, 
                    "Main:EditUndo - Error");
            }

        }

        /// <summary>
        /// Mirrors EditUndo but pops from the redo list, placing the page at the same zero-based
        /// index.
        /// </summary>
        private void EditRedo()
        {
            try
            {
                ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
                if(view == null) return;

                ZenteTixDoc doc = view.Document;
                if(doc == null) return;
                    
                BrileTor.GraphicObjects.GraphicPage oldPage = doc.PopRedoList();
                doc.ReplacePageAt(oldPage, (doc.CurrentPageNumber - 1));
                doc.UpdateAllViews(null, null);
            }
            catch (System.Exception ex)
            {
                fileLogger.Log(Level.Debug ,"Main:EditRedo " 
                    + ex.ToString());
                fileLogger.Log(Level.Debug, 
                    "Main:EditRedo - Error");
            }
        }

        /// <summary>
        /// Copies from the current page of the active document. The choice of objects and the
        /// clipboard format are left to SaveSelectedObjectToClipboard.
        /// </summary>
        public void EditCopy()
        {
            try
            {
                ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
                if(view != null) 
                {
                    ZenteTixDoc doc = view.Document;
                    if(doc != null) 
                    {
                        BrileTor.GraphicObjects.GraphicPage cp = doc.GetCurrentPage();
                        if( cp != null)
                        {
                            this.SaveSelectedObjectToClipboard(cp);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                fileLogger.Log(Level.Debug ,"Main:EditCopy " 
                    + ex.ToString());
                fileLogger.Log(Level.Debug, 
                    "Main:EditCopy - Error");
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds the GraphicData format. A null data object, or data
        /// that the as-cast turns into null, throws, and the catch logs it.
        /// </summary>
        public void EditPaste()
        {
            try
            {
                // Get the data.
                IDataObject aIDataObject = Clipboard.GetDataObject();

                if(aIDataObject.GetDataPresent(GraphicData.Format.Name))
                {
                    GraphicData aGraphicData = 
                        aIDataObject.GetData(GraphicData.Format.Name) as GraphicData;

                    ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
                    if(view != null) 
                    {
                        ZenteTixDoc doc = view.Document;
                        if(doc != null ) 
                        {
                            BrileTor.GraphicObjects.GraphicPage cp = doc.GetCurrentPage();
                            if(cp != null)
                            {
                                // The page is snapshotted for undo before any object is added.
                                // This happens even when there is no current layer and nothing
                                // ends up pasted.
                                this.SaveToUndoList(cp);
                                GraphicLayer cl = cp.GetCurrentLayer();
                                if( cl != null)
                                {   
                                    for (int i = 0; i < aGraphicData.ObjectList.Count; i++)
                                    {
                                        GraphicObject go = (GraphicObject) aGraphicData.ObjectList[i];
                                        // Pasted objects are added with IsActive cleared, so they
                                        // arrive in the current layer unselected.
                                        go.IsActive = false;
                                        cl.AddObject(go);
                                    }
                                }
                                // Only the active view is repainted here, unlike undo and redo,
                                // which refresh every view of the document.
                                view.Invalidate(true);
                            }
                        }
                    }   
                }
            }
            catch (System.Exception ex)
            {
                fileLogger.Log(Level.Debug ,"Main:EditPaste " 
                    + ex.ToString());
                fileLogger.Log(Level.Debug, 
                    "Main:EditPaste - Error");
            }
        }

        #endregion Edit Menu Handler
    }
}
