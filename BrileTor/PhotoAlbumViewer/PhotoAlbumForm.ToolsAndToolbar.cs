/*
 * Connects the photo album form's main toolbar, drawing-tool toolbar and tool menus to the active
 * ZenteTixView, and also holds helpers for creating documents, handling dropped files, zooming,
 * undo lists and the clipboard. Drop-down toolbar buttons work in two steps: a drop-down menu item
 * stores the chosen action in the button's Text and ImageIndex, and a later click on the button
 * reads ImageIndex to run that action. Drawing tools are switched through the Tool* methods, which
 * uncheck all tool menus before setting the view's DrawingTool. Many methods get the view by
 * casting ActiveMdiChild each time they run. Several catch exceptions and log them to fileLogger
 * instead of rethrowing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoDialog;

using System.Diagnostics;

using BrileTor.PhotoAlbumViewer;

namespace BrileTor.PhotoAlbumViewer
{ 
    public partial class PhotoAlbumForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter, IProgressCallback
    {
        
        /// <summary>
        /// Expects ActiveMdiChild to be a ZenteTixView. All tool menus are unchecked first, so
        /// at most one stays checked. Switching the tool off leaves every menu unchecked. The other
        /// tool methods below follow the same pattern.
        /// </summary>
        private void ToolArc(bool bPushed)
        {
            // The explicit cast throws InvalidCastException if the active MDI child is some other
            // form type. It yields null when no child is active, and the DrawingTool assignment
            // then throws.
            ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;
            // The uncheck runs before the branch. Without it, the menu item of the previously
            // chosen tool would stay checked next to the new one.
            UncheckAllToolMenus();
            if(bPushed)
            {
                currentView.DrawingTool = DrawingTool.Arc;
                menuItemToolArc.Checked = true;
            }
            else
            {
                currentView.DrawingTool = DrawingTool.None;
            }

        }

        private void ToolSketch(bool bPushed)
        {
            ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;
            UncheckAllToolMenus();

            if(bPushed)
            {
                currentView.DrawingTool = DrawingTool.Sketch;
                menuItemToolSketch.Checked = true;
            }
            else
            {
                currentView.DrawingTool = DrawingTool.None;
            }
        }

        private void ToolRectangle(bool bPushed)
        {
            ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;  
            UncheckAllToolMenus();
            
            if(bPushed)
            {
                currentView.DrawingTool = DrawingTool.Rectangle;
                menuItemToolBox.Checked = true;
            }
            else
            {
                currentView.DrawingTool = DrawingTool.None;
            }
        }

        private void ToolPolygon(bool bPushed)
        {
            ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;
            UncheckAllToolMenus();
            
            if(bPushed)
            {
                currentView.DrawingTool = DrawingTool.Polygon;
                menuItemToolPolygon.Checked = true;
            }
            else
            {
                currentView.DrawingTool = DrawingTool.None;
            }
        }
        
        private void ToolCircle(bool bPushed)
        {
            
            ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;
            UncheckAllToolMenus();
            
            if(bPushed)
            {
                currentView.DrawingTool = DrawingTool.Circle;
                menuItemToolCircle.Checked = true;
            }
            else
            {
                currentView.DrawingTool = DrawingTool.None;
            }
        }

        private void ToolEllipse(bool bPushed)
        {
            ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;
            UncheckAllToolMenus();
            
            if(bPushed)
            {
                currentView.DrawingTool = DrawingTool.Ellipse;
                menuItemToolEllipse.Checked = true;
            }
            else
            {
                currentView.DrawingTool = DrawingTool.None;
            }
        }

        private void ToolText(bool bPushed)
        {
            ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;
            UncheckAllToolMenus();
            
            if(bPushed)
            {
                currentView.DrawingTool = DrawingTool.Text;
                menuItemToolText.Checked = true;
            }
            else
            {
                currentView.DrawingTool = DrawingTool.None;
            }
        }

        /// <summary>
        /// Opens the resize/rotate dialog only when exactly one object is selected. With zero or
        /// several selected, the method does nothing.
        /// </summary>
        private void ToolResizeRotate()
        {
            ArrayList list = ActiveObjects();
            if(list.Count == 1)
            {
                GraphicObject graphic = (GraphicObject)list[0];
                
                // The dialog gets the selected graphic itself. Its ObjectChanged event reports
                // edits back through ResizeRotateObjectHandler while the dialog is open.
                ResizeForm dialogResizeForm = new ResizeForm(graphic);
                dialogResizeForm.ObjectChanged +=new ResizeRotateEventHandler(ResizeRotateObjectHandler);

                // ShowDialog blocks until the dialog closes, so the handler is attached only while
                // the dialog is showing.
                dialogResizeForm.ShowDialog();

                // Detaching the handler after the modal call stops later events from this dialog
                // instance from reaching the form.
                dialogResizeForm.ObjectChanged -= new ResizeRotateEventHandler(ResizeRotateObjectHandler);
            }
        }
        private void ResizeRotateObjectHandler(object sender, ResizeRotateEventArgs args)
        {
            // Refreshes the selection only when the dialog reports a real change and names the
            // changed object.
            if(args.ObjectChanged && args.SelectObject != null)
            {
                GraphicPage currentPage = ActivePage();
                // Rectangle.Ceiling rounds each float component up to the next integer. For
                // example, a position of (10.2, 5.7, 30.1, 20.0) becomes (11, 6, 31, 20), so the
                // integer box fully covers the object's float bounds.
                currentPage.SelectedBoundBox = Rectangle.Ceiling(args.SelectObject.Position);
                ZenteTixView currentView = ActiveView();
                // The view's selection rectangle is copied from the page so the view and the page
                // agree on the selected box.
                currentView.SelectionRectangle = currentPage.SelectedBoundBox;
                // Invalidating with true also repaints the child controls that overlap the box,
                // which includes the MDI view.
                Invalidate( currentPage.SelectedBoundBox, true);
            }
        }

        /// <summary>
        /// Rebuilds the shared drop-down context menu for whichever toolbar button was opened.
        /// Buttons not listed below get an empty menu.
        /// </summary>
        private void toolBarMain_ButtonDropDown(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            SuspendLayout();

            // The menu is cleared first because one context menu serves every drop-down button.
            // Without the clear, items from the last opened button would pile up.
            contextMenuToolbar.MenuItems.Clear();
            if (e.Button == toolBarButtonZoom)
            {
                contextMenuToolbar.MenuItems.Add(menuItemToolbarZoomIn);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarZoomOut);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSep6);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarToFit);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarActualSize);
            }
            if (e.Button == toolBarButtonSave)
            {
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSave);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSep8);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSaveAs);
            }
            if (e.Button == toolBarButtonNextPage)
            {
                contextMenuToolbar.MenuItems.Add(menuItemToolbarNextPage);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSep5);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarLastPage);
            }
            if (e.Button == toolBarButtonPrevPage)
            {
                contextMenuToolbar.MenuItems.Add(menuItemToolbarFirstPage);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSep4);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarPreviousPage);
            }
            if (e.Button == toolBarButtonPrint)
            {
                contextMenuToolbar.MenuItems.Add(menuItemToolbarPageSetup);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarPrintPreview);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSep7);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarPrint);
            }
            if (e.Button == toolBarButtonTools)
            {
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSelect);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSep1);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarLine);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarPolyline);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSketch);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSep2);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarRectangle);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarPolygon);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarCircle);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarEllipse);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarSep3);
                contextMenuToolbar.MenuItems.Add(menuItemToolbarText);
            }

            ResumeLayout();
        }

        /// <summary>
        /// Dispatches main toolbar clicks. For drop-down buttons (Save, Zoom, Tools), the action is
        /// chosen by the ImageIndex that the matching drop-down menu handler last set.
        /// </summary>
        private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button == toolBarButtonNew)
            {
                New();
            }
            else if (e.Button == toolBarButtonOpen)
            {
                Open();
            }
            else if (e.Button == toolBarButtonSave)
            {
                // The Save button runs Save or SaveAs depending on its image. Any other image
                // index makes the click do nothing.
                if (e.Button.ImageIndex == (int)ImageIndex.Save)
                    Save();
                else if (e.Button.ImageIndex == (int)ImageIndex.DocumentSaveAs)
                    SaveAs();
            }
            else if (e.Button == toolBarButtonNextPage)
            {
                OnPageNextPage();
            }
            else if (e.Button == toolBarButtonPrevPage)
            {
                OnPagePreviousPage();
            }
            else if (e.Button == toolBarButtonPrint)
            {
                Print();
            }
            else if (e.Button == toolBarButtonHelp)
            {
                ShowHelpTopics();
            }
            else if (e.Button == toolBarButtonZoom)
            {
                // Any image other than ZoomIn, including the initial one, makes the click zoom
                // out.
                if (e.Button.ImageIndex == (int)ImageIndex.ZoomIn)
                    OnZoomIn();
                else
                    OnZoomOut();
            }
            else if (e.Button == toolBarButtonTools)
            {                
                SuspendLayout();

                // The Tools button's pushed state is flipped here by hand. SetToolbarTools then
                // reads it to decide whether the tool is switched on or off.
                e.Button.Pushed = !e.Button.Pushed;
                
                ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;
                // Without an open view there is nothing to apply the tool to. ResumeLayout is
                // still called before returning, so the earlier SuspendLayout stays balanced.
                if(currentView == null)
                {
                    ResumeLayout();
                    return;
                }
                else
                {
                    SetToolbarTools();
                }

                ResumeLayout();
            }
        }

        /// <summary>
        /// Shows the text of the toolbar button under the mouse in the status bar. When the pointer
        /// is over no button, the previous text stays.
        /// </summary>
        private void toolBarMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            foreach (ToolBarButton button in toolBarMain.Buttons)
                if (button.Rectangle.Contains(new Point (e.X, e.Y)))
                {
                    // button name 
                    statusBarPanelStatus.Text = button.Text;
                    break; // don't bother checking other buttons
                }
        }
        /// <summary>
        /// Applies the tool shown on the Tools drop-down button, using its ImageIndex to pick the
        /// tool and its Pushed state as the on/off flag. ToolPointer and ToolSelect both map to the
        /// select tool. An image index not listed leaves everything unchanged.
        /// </summary>
        public void SetToolbarTools()
        {
            bool bPushed = toolBarButtonTools.Pushed;

            switch ((ImageIndex)toolBarButtonTools.ImageIndex)
            {
                case ImageIndex.ToolSelect:
                    ToolSelect(bPushed);
                    break;
                case ImageIndex.ToolCircle:
                    ToolCircle(bPushed);
                    break;
                case ImageIndex.ToolEllipse:
                    ToolEllipse(bPushed);
                    break;
                case ImageIndex.ToolLine:
                    ToolLine(bPushed);
                    break;
                case ImageIndex.ToolPointer:
                    ToolSelect(bPushed);
                    break;
                case ImageIndex.ToolPolygon:
                    ToolPolygon(bPushed);
                    break;
                case ImageIndex.ToolPolyline:
                    ToolPolyline(bPushed);
                    break;
                case ImageIndex.ToolRectangle:
                    ToolRectangle(bPushed);
                    break;
                case ImageIndex.ToolSketch:
                    ToolSketch(bPushed);
                    break;
                case ImageIndex.ToolText:
                    ToolText(bPushed);
                    break;
            }
        }

        private void menuItemToolFirstPage_Click(object sender, System.EventArgs e)
        {
            OnPageFirstPage();
        }

        private void menuItemToolPreviousPage_Click(object sender, System.EventArgs e)
        {
            OnPagePreviousPage();
        }

        private void menuItemToolNextPage_Click(object sender, System.EventArgs e)
        {
            OnPageNextPage();
        }

        private void menuItemToolLastPage_Click(object sender, System.EventArgs e)
        {
            OnPageLastPage();
        }

        private void menuItemToolZoomToFit_Click(object sender, System.EventArgs e)
        {
            ViewFit();
        }

        private void menuItemToolZoomToActualSize_Click(object sender, System.EventArgs e)
        {
            ViewActualSize();
        }

        /// <summary>
        /// Only changes the Zoom button's image. The zoom itself happens on the next click of that
        /// button, through OnZoomIn.
        /// </summary>
        private void menuItemToolZoomIn_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();
            toolBarButtonZoom.ImageIndex = (int)ImageIndex.ZoomIn;
            ResumeLayout();
        }

        private void menuItemToolZoomOut_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();
            toolBarButtonZoom.ImageIndex = (int)ImageIndex.ZoomOut;
            ResumeLayout();
        }

        /// <summary>
        /// Each call raises m_ZoomFactor by 0.1, first resetting it to 1.0 if the last step was a
        /// zoom out. It then multiplies the view's own ZoomFactor by it, so the steps compound.
        /// Starting from a view zoom of 1.0 and m_ZoomFactor of 1.0, two calls give 1.0 × 1.1 = 1.1
        /// and then 1.1 × 1.2 = 1.32.
        /// </summary>
        public void OnZoomIn()
        {
            try
            {
                ZenteTixView view = (ZenteTixView)ActiveMdiChild;

                if (view != null)
                {
                    if (m_ZoomFactor < 1.0f)
                    {
                        m_ZoomFactor = 1.0f;
                    }
                    m_ZoomFactor += (float)0.1;
                    // The display mode is set before the multiply, so the new factor is applied to
                    // whatever ZoomFactor the view reports in Fit mode.
                    view.DisplayMode = DisplayMode.Fit;
                    view.ZoomFactor *= m_ZoomFactor;
                    view.Invalidate(true);
                }
            }
            catch (Exception err)
            {
                // Any exception is logged twice, once in full at Debug level and once as a short
                // error, and then swallowed.
                fileLogger.Log(Level.Debug, "MainWin:OnZoomIn - " + err.ToString());
                fileLogger.Log(Level.Exception, "MainWin:OnZoomIn - Error");
            }
        }

        /// <summary>
        /// Mirrors OnZoomIn. A value above 1.0 is reset to 1.0 and then lowered by 0.1 per call,
        /// giving roughly 0.9, 0.8, 0.7, 0.6 and then 0.5 for every later call. The view's
        /// ZoomFactor is multiplied by that value, so repeated zoom-outs keep shrinking the view.
        /// </summary>
        public void OnZoomOut()
        {
            try
            {
                ZenteTixView view = (ZenteTixView)ActiveMdiChild;
                if (view != null)
                {
                    if (m_ZoomFactor > 1.0f)
                    {
                        m_ZoomFactor = 1.0f;
                    }

                    m_ZoomFactor -= (float)0.1;
                    // This clamp keeps the per-call multiplier at 0.5 or more. Floating-point
                    // rounding can leave a value just under 0.5, and that value is clamped too.
                    if(m_ZoomFactor <= 0.5)
                        m_ZoomFactor=(float) 0.5;

                    view.DisplayMode = DisplayMode.Fit;
                    view.ZoomFactor *= m_ZoomFactor;
                    view.Invalidate(true);
                }
            }
            catch (Exception err)
            {
                fileLogger.Log(Level.Debug, "MainWin:OnZoomOut - " + err.ToString());
                fileLogger.Log(Level.Exception, "MainWin:OnZoomOut - Error");
            }
        }

        /// <summary>
        /// Toggles the magnifying glass on each call, using m_isMagnifyingGlassOn to track
        /// visibility. The scale factor of 5 is applied again every time the glass is shown.
        /// </summary>
        private void ShowMagnifyingGlass()
        {
            try
            {
                float scle = (float)5.0;

                if (m_isMagnifyingGlassOn == true)
                {
                    m_MagnifyingGlass.Hide();
                    m_isMagnifyingGlassOn = false;
                }
                else
                {
                    m_MagnifyingGlass.ScaleFactor = (double)scle;
                    m_MagnifyingGlass.Show();
                    m_isMagnifyingGlassOn = true;
                }
            }
            catch (Exception err)
            {
                fileLogger.Log(Level.Debug, "MainWin:ShowMagnifyingGlass - " + err.ToString());
                fileLogger.Log(Level.Exception, "MainWin:ShowMagnifyingGlass - Error");
            }
        }

        /// <summary>
        /// Each tool menu handler copies its text and image onto the Tools drop-down button. A
        /// later click on that button then reselects the same tool through SetToolbarTools. The
        /// handler also marks the button pushed and turns the tool on straight away.
        /// </summary>
        private void menuItemSelectTool_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonTools.Text = menuItemToolbarSelect.Text;
            toolBarButtonTools.ImageIndex = (int)ImageIndex.ToolSelect;
            toolBarButtonTools.Pushed = true;
            ToolSelect(true);

            ResumeLayout();
        }

        private void menuItemLineTool_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonTools.Text = menuItemToolbarLine.Text;
            toolBarButtonTools.ImageIndex = (int)ImageIndex.ToolLine;
            toolBarButtonTools.Pushed = true;
            ToolLine(true);

            ResumeLayout();
        }

        private void menuItemPolylineTool_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonTools.Text = menuItemToolbarPolyline.Text;
            toolBarButtonTools.ImageIndex = (int)ImageIndex.ToolPolyline;
            toolBarButtonTools.Pushed = true;
            ToolPolyline(true);

            ResumeLayout();
        }

        private void menuItemSketchTool_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonTools.Text = menuItemToolbarSketch.Text;
            toolBarButtonTools.ImageIndex = (int)ImageIndex.ToolSketch;
            toolBarButtonTools.Pushed = true;
            ToolSketch(true);

            ResumeLayout();
        }

        private void menuItemRectangleTool_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonTools.Text = menuItemToolbarRectangle.Text;
            toolBarButtonTools.ImageIndex = (int)ImageIndex.ToolRectangle;
            toolBarButtonTools.Pushed = true;
            ToolRectangle(true);

            ResumeLayout();
        }

        private void menuItemPolygonTool_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonTools.Text = menuItemToolbarPolygon.Text;
            toolBarButtonTools.ImageIndex = (int)ImageIndex.ToolPolygon;
            toolBarButtonTools.Pushed = true;
            ToolPolygon(true);

            ResumeLayout();        
        }

        private void menuItemCircleTool_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonTools.Text = menuItemToolbarCircle.Text;
            toolBarButtonTools.ImageIndex = (int)ImageIndex.ToolCircle;
            toolBarButtonTools.Pushed = true;
            ToolCircle(true);

            ResumeLayout();        
        }

        private void menuItemEllipseTool_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonTools.Text = menuItemToolbarEllipse.Text;
            toolBarButtonTools.ImageIndex = (int)ImageIndex.ToolEllipse;
            toolBarButtonTools.Pushed = true;
            ToolEllipse(true);

            ResumeLayout();        
        }

        private void menuItemTextTool_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonTools.Text = menuItemToolbarText.Text;
            toolBarButtonTools.ImageIndex = (int)ImageIndex.ToolText;
            toolBarButtonTools.Pushed = true;
            ToolText(true);

            ResumeLayout();
        }
        /// <summary>
        /// Only sets the Save button's text and image. The save runs when the button itself is
        /// clicked, in toolBarMain_ButtonClick.
        /// </summary>
        private void menuItemToolbarSave_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonSave.Text = menuItemToolbarSave.Text;
            toolBarButtonSave.ImageIndex = (int)ImageIndex.Save;
            
            ResumeLayout();
        }

        private void menuItemToolbarSaveAs_Click(object sender, System.EventArgs e)
        {
            SuspendLayout();

            toolBarButtonSave.Text = menuItemToolbarSaveAs.Text;
            toolBarButtonSave.ImageIndex = (int)ImageIndex.DocumentSaveAs;
            
            ResumeLayout();
        }

        private void menuItemToolbarPageSetup_Click(object sender, System.EventArgs e)
        {
            PageSetup();
        }

        private void menuItemToolbarPrintPreview_Click(object sender, System.EventArgs e)
        {
            PrintPreview();
        }

        private void menuItemToolbarPrint_Click(object sender, System.EventArgs e)
        {
            Print();
        }

        /// <summary>
        /// Disables the whole tools toolbar rather than its buttons one at a time.
        /// </summary>
        private void DisableAllToolButtons()
        {
            toolBarTools.Enabled = false;
        }

        /// <summary>
        /// Clears the Pushed state of every button on the tools toolbar.
        /// </summary>
        private void UnpushAllToolButtons()
        {
            SuspendLayout();
            for (int i = 0; i < toolBarTools.Buttons.Count; i++)
            {
                toolBarTools.Buttons[i].Pushed = false;
            }
            // ResumeLayout(false) ends the suspension without forcing an immediate layout pass.
            ResumeLayout(false);
        }

        /// <summary>
        /// Handles the separate tools toolbar. Each button maps to one Tool* method, and a click on
        /// any other button does nothing.
        /// </summary>
        private void toolBarTools_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;

            // The new on/off state passed to the tool method is the opposite of the button's
            // current Pushed value.
            bool bPushed = e.Button.Pushed ? false : true;

            // The check comes after bPushed is computed but before any tool method runs, since
            // those methods use the active view.
            if(currentView == null)
                return;

            if (e.Button == pointerButton)
            {
                ToolSelect(bPushed);
            }
            else if (e.Button == lineButton)
            {
                ToolLine(bPushed);
            }
            else if (e.Button == polylineButton)
            {
                ToolPolyline(bPushed);
            }
            else if (e.Button == arcButton)
            {
                ToolArc(bPushed);
            }
            else if (e.Button == sketchButton)
            {
                ToolSketch(bPushed);
            }
            else if (e.Button == rectangleButton)
            {
                ToolRectangle(bPushed);
            }
            else if (e.Button == polygonButton)
            {
                ToolPolygon(bPushed);
            }
            else if (e.Button == circleButton)
            {
                ToolCircle(bPushed);
            }
            else if (e.Button == ellipseButton)
            {
                ToolEllipse(bPushed);
            }
            else if (e.Button == textButton)
            {
                ToolText(bPushed);
            }
        }
        /// <summary>
        /// Owner-draws a layer menu item. It fills the item light gray and draws every layer title
        /// of the current page in blue, right-aligned and vertically centered.
        /// </summary>
        private void menuItemLayerItems_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            ZenteTixView pView = (ZenteTixView)ActiveMdiChild;
            // A null page leaves nCount at 0, so only the gray background is drawn.
            GraphicPage page = pView.Document.GetCurrentPage();

            int nCount = 0;
            if(page != null)
                nCount = page.LayerList.Count;

            Rectangle itemRect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

            e.Graphics.FillRectangle(new SolidBrush(Color.LightGray), itemRect);
            
            MenuItem item = (MenuItem)sender;
            
            String layerTitle;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            Rectangle rect = itemRect;
            // Narrowing the text rectangle by 5 pixels leaves a right margin for the far-aligned
            // titles.
            rect.Width -= 5;

            for (int nIndex = 0; nIndex < nCount; ++nIndex)
            {
                layerTitle = page.GetLayerAt(nIndex).Title;

                e.Graphics.DrawString(layerTitle, new Font("Veranda", 10), new SolidBrush(Color.Blue), rect, format);
        
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.LightGray)), itemRect);
            }
        }

        private void menuItemLayerItems_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
            // Every layer item gets a fixed size of 75 by 15 pixels, whatever its text.
            e.ItemWidth = 75;
            e.ItemHeight = 15;
        }

        /// <summary>
        /// Creates a document for parentWindow, appends it to m_DocumentList, makes it current and
        /// counts it. On any exception it logs and returns null.
        /// </summary>
        public ZenteTixDoc CreateDocument()
        {
            try
            {
                // construct ZenteTixDoc object
                ZenteTixDoc document = new ZenteTixDoc(parentWindow);
                
                // add new ZenteTixDoc to document list
                m_DocumentList.Add(document);
                
                // set current document index
                m_CurrentDocumentId = m_DocumentList.IndexOf(document);
                
                // increase opened documents count
                ++(documentCount);
                
                // return new document
                return document;
            }
            catch (Exception err)
            {
                fileLogger.Log(Level.Debug, "MainWin:CreateDocument - " + err.ToString());
                fileLogger.Log(Level.Exception, "MainWin:CreateDocument - Error");
                return null;
            }
        }

        /// <summary>
        /// Builds a default album name from the count of open documents whose FileName starts with
        /// "New Album ". For example, with two such documents open the result is "New Album 3". The
        /// name comes from that count, not from the numbers already in use.
        /// </summary>
        private string NextNewDocumentName()
        {
            string newName = "New Album ";
            int counter = 1;

            for (int i = 0; i < DocumentList.Count; i++)
            {
                ZenteTixDoc doc = (ZenteTixDoc)DocumentList[i];
                if (doc.FileName.StartsWith(newName))
                {
                    ++(counter);
                }
            }

            return newName + counter.ToString();
        }

        /// <summary>
        /// Scales the bitmap to fit a 200 × 180 box while keeping its aspect ratio. On error it
        /// logs and returns null.
        /// </summary>
        private Bitmap GetBestFitThumnail(Bitmap originalThumnail)
        {
            try
            {
                SizeF originalSize = originalThumnail.Size;
                RectangleF boxSize = new RectangleF(0, 0, 200, 180);
                IntPtr temp = new IntPtr(1);
                // The smaller of the two ratios makes the limiting side fill the box. For example,
                // 800 × 600 gives min(0.25, 0.3) = 0.25, which yields 200 × 150. A 100 × 90 image
                // gives min(2, 2) = 2 and is enlarged to 200 × 180.
                float scaleRatio = Math.Min(boxSize.Width / originalSize.Width, boxSize.Height / originalSize.Height);

                int newWidth = (int)(originalSize.Width * scaleRatio);
                int newHeight = (int)(originalSize.Height * scaleRatio);

                RectangleF resultSize = new RectangleF(0, 0, (int)(originalSize.Width * scaleRatio), (int)(originalSize.Height * scaleRatio));
                resultSize.X = (boxSize.Width - resultSize.Width) / 2;
                resultSize.Y = (boxSize.Height - resultSize.Height) / 2;

                return (Bitmap)(originalThumnail.GetThumbnailImage(newWidth, newHeight, null, temp));
            }
            catch (Exception err)
            {
                fileLogger.Log(Level.Debug, "MainWin:GetBestFitThumnail - " + err.ToString());
                fileLogger.Log(Level.Exception, "MainWin:GetBestFitThumnail - Error");
                return null;
            }
        }
        
        /// <summary>
        /// Message filter that intercepts WM_DROPFILES before normal dispatch. It opens each
        /// dropped path through HandleDroppedFiles. Returning true marks the drop message as
        /// handled, and false lets every other message pass on.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            try
            {
                if (m.Msg == WM_DROPFILES)
                {
                    // Passing -1 as the index makes DragQueryFile return the number of dropped
                    // files instead of copying a name.
                    int count = DragQueryFile(m.WParam, -1, null, 0);

                    for (int i = 0; i < count; i++)
                    {
                        StringBuilder sb = new StringBuilder(256);
                        // Each path is read into a 256-character buffer, so a longer path is cut
                        // off at the buffer size.
                        DragQueryFile(m.WParam, i, sb, 256);
                        HandleDroppedFiles(sb.ToString());
                    }

                    // DragFinish releases the drop handle after every name has been read. It must
                    // come after the loop, since the handle is no longer valid afterwards.
                    DragFinish(m.WParam);
                    return true;
                }
                return false;
            }
            catch (Exception err)
            {
                fileLogger.Log(Level.Debug, "MainWin:PreFilterMessage - " + err.ToString());
                fileLogger.Log(Level.Exception, "MainWin:PreFilterMessage - Error");
                return false;
            }
        }

        /// <summary>
        /// Opens one file into a newly created document, overwriting its contents. The first view
        /// in the document's ViewList is shown only when OpenDocument reports success.
        /// </summary>
        public void HandleDroppedFiles(string file)
        {
            try
            {
                // CreateDocument has already added the document to m_DocumentList before the open
                // is tried.
                ZenteTixDoc document = CreateDocument();

                if (documentManager.OpenDocument(document, file, InsertMode.Overwrite))
                {
                    ZenteTixView view = (ZenteTixView)document.ViewList[0];
                    view.Show();
                }
            }
            catch (Exception err)
            {
                fileLogger.Log(Level.Debug, "MainWin:HandleDroppedFiles - " + err.ToString());
                fileLogger.Log(Level.Exception, "MainWin:HandleDroppedFiles - Error");
            }
        }

        /// <summary>
        /// Disposes every page held in each document's undo and redo lists, empties both lists,
        /// then refreshes the main menu so undo/redo commands reflect the empty lists.
        /// </summary>
        private void ClearAllUndoList()
        {
            for (int nIndex = 0; nIndex < m_DocumentList.Count; ++nIndex)
            {
                ZenteTixDoc doc = (ZenteTixDoc)m_DocumentList[nIndex];
                if (doc.UndoList.Count > 0)
                {
                    for (int nItem = 0; nItem < doc.UndoList.Count; ++nItem)
                    {
                        GraphicPage graphicPage = (GraphicPage)doc.UndoList[nItem];
                        graphicPage.Dispose();
                    }
                }
                if (doc.RedoList.Count > 0)
                {
                    for (int nItem = 0; nItem < doc.RedoList.Count; ++nItem)
                    {
                        GraphicPage graphicPage = (GraphicPage)doc.RedoList[nItem];
                        graphicPage.Dispose();
                    }
                }
                // The lists are cleared only after their pages are disposed, because after Clear
                // the page references are gone.
                doc.UndoList.Clear();
                doc.RedoList.Clear();
            }

            Menu_UpdateMainMenu();
        }

        /// <summary>
        /// Selects or deselects all objects in the active view. After deselecting, SetToolbarTools
        /// re-applies the tool shown on the Tools button. Does nothing when no view is active.
        /// </summary>
        public void ToolSelectAll(bool bSelect)
        {
            ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;
            if(currentView != null)
            {
                if (bSelect)
                {
                    currentView.ToolSelectAll();
                }
                else  
                {
                    currentView.ToolDeselectAll();
                    SetToolbarTools();
                }
                Menu_UpdateMainMenu();
                currentView.Invalidate(true);
            }
        }
        /// <summary>
        /// Stores what page.Clone returns, not the page passed in, on the active document's undo
        /// list. It also marks the document dirty and refreshes the menu. A null page, view or
        /// document makes it do nothing.
        /// </summary>
        public void SaveToUndoList(GraphicPage page)
        {
            try
            {
                if (page != null)
                {
                    ZenteTixView currentView = (ZenteTixView)ActiveMdiChild;
                    if(currentView != null)
                    {
                        ZenteTixDoc currentDoc = currentView.Document;
                        if (currentDoc != null)
                        {
                            GraphicPage undoPage = (GraphicPage)page.Clone();
                            currentDoc.UndoList.Add(undoPage);
                            currentDoc.isDirty = true;
                            Menu_UpdateMainMenu();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                fileLogger.Log(Level.Debug, "Main:SaveToUndoList " + err.ToString());
                fileLogger.Log(Level.Debug, "Main:SaveToUndoList - Error");
            }
        }
        /// <summary>
        /// Puts the active page's selected objects on the clipboard under GraphicData's format
        /// name. It then sets bPasteAvailable so paste can be offered. With no selection, the
        /// clipboard and the flag are left as they were.
        /// </summary>
        private void SaveSelectedObjectToClipboard(GraphicPage activePage)
        {
            try
            {
                if (activePage.SelectedObjectsCount > 0)
                {
                    IDataObject clip = new DataObject();
                    GraphicData graphicData = new GraphicData(activePage.SelectedObjects);
                    // The true argument lets the data be converted to other compatible formats on
                    // request.
                    clip.SetData(GraphicData.Format.Name, true, graphicData);
                    // Passing true asks the clipboard to keep the data after the application
                    // exits.
                    Clipboard.SetDataObject(clip, true);
                    bPasteAvailable = true;
                }
            }
            catch (Exception err)
            {
                fileLogger.Log(Level.Debug, "Main:SaveSelectedObjectToClipboard " + err.ToString());
                fileLogger.Log(Level.Debug, "Main:SaveSelectedObjectToClipboard - Error");
            }

        }

        /// <summary>
        /// Returns the active MDI child as a ZenteTixView. It returns null when there is none, and
        /// also when the child is another form type, because the cast exception is caught and
        /// logged.
        /// </summary>
        private ZenteTixView ActiveView()
        {
            try
            {
                ZenteTixView activeView;
                activeView = (ZenteTixView)ActiveMdiChild;
                return activeView;
            }
            catch (Exception err)
            {
                fileLogger.Log(Level.Debug, "Main:ActiveView " + err.ToString());
                fileLogger.Log(Level.Debug, "Main:ActiveView - Error");
                return null;
            }
        }

        private ZenteTixDoc ActiveDocument()
        {
            try
            {
                ZenteTixView activeView = ActiveView();
                // Null when there is no active ZenteTixView.
                if (activeView == null)
                    return null;
                return activeView.Document;
            }
            catch (Exception err)
            {
                fileLogger.Log(Level.Debug, "Main:ActiveDocument " + err.ToString());
                fileLogger.Log(Level.Debug, "Main:ActiveDocument - Error");
                return null;
            }
        }
    }
}
