/*
 * Holds the behaviour behind the photo edit dialog. It builds a graphic page for the original
 * image and, unless useOriginal is set, a separate before page, then derives a saved page and an
 * after page that carry an extra active layer on top of the image layer. The page properties own
 * what is assigned to them and dispose the page they replace, and the after page is also pushed
 * into both after viewers. Zoom and rotation are applied to all five viewers at once, and only the
 * visible tab is repainted. Numeric controls are read into ImageParms for RGB adjustment, the
 * progress overrides lock the buttons while work runs, and closing copies the after image into
 * newBitmap before disposing pages, managers and viewers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

using BrileTor.ApplicationFramework;
using BrileTor.GraphicObjects;
using BrileTor.FilterManager;
using BrileTor.SystemFramework;
using BrileTor.PhotoValidating;

using ZedGraph;

namespace BrileTor.PhotoDialog
{
  public partial class PhotoBasicEditForm : ProgressForm
  {
    /// <summary>
    /// Bitmap handed out once the dialog closes; Closing fills the backing field with a copy of the
    /// after image. Assigning a new value disposes the bitmap held before, so a caller that kept
    /// the old bitmap must not use it after reassigning.
    /// </summary>
    public System.Drawing.Bitmap Result
    {
      get
      {
        return newBitmap;
      }

      set
      {
        if( newBitmap != null )
          newBitmap.Dispose();

        newBitmap = value;
      }
    }

    #region Properties
    
    /// <summary>
    /// The page setters share one rule: the property owns its page, so assigning disposes the
    /// previous page first. Assigning the instance it already holds would dispose that page, so
    /// pass a fresh page or a clone.
    /// </summary>
    public override GraphicPage SavedPage
    {
      get
      {
        return this._savedPage;
      }

      set
      {
        if( this._savedPage != null )
          this._savedPage.Dispose();

        this._savedPage = value;
      }
    }

    /// <summary>
    /// Besides replacing and disposing, the new page is handed to photoViewerAfter and
    /// photoViewerBAAfter, so both after views show whatever page was last assigned.
    /// </summary>
    public override GraphicPage AfterPage
    {
      get
      {
        return this._afterPage;
      }

      set
      {
        if( this._afterPage != null )
          this._afterPage.Dispose();

        this._afterPage = value;
        photoViewerAfter.SetPage( this._afterPage );
        photoViewerBAAfter.SetPage( this._afterPage );
      }
    }

    /// <summary>
    /// InitializePhotoViewers fills this only when useOriginal is false.
    /// </summary>
    public GraphicPage BeforePage
    {
      get
      {
        return this._beforePage;
      }

      set
      {
        if( this._beforePage != null )
          this._beforePage.Dispose();

        this._beforePage = value;
      }
    }

    public GraphicPage OriginalPage
    {
      get
      {
        return this._originalPage;
      }

      set
      {
        if( this._originalPage != null )
          this._originalPage.Dispose();

        this._originalPage = value;
      }
    }

    #endregion

    #region ProgBar/Status Control Methods

    /// <summary>
    /// Sizes the progress bar to the progress panel and the status bar height, then places the
    /// cancel button right after the panel: with the status bar at x 0 and a 200 px panel, the
    /// button lands at x 200.
    /// </summary>
    private void InitProgressControls()
    {
      this.progressBarEdit.Width = this.statusBarPanelProgress.Width;
      this.progressBarEdit.Height = this.statusBarEditForm.Height;
      this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
      this.progressBarEdit.Location = new Point(0,0);
      this.xpButtonProgressCancel.Location = new Point(this.statusBarEditForm.Location.X + this.statusBarPanelProgress.Width,0);
    }

    #endregion

    #region RadioButton Control Methods

    /// <summary>
    /// Clears all six tool radio buttons so none is left checked.
    /// </summary>
    private void UncheckAllRadioButtons()
    {
      this.radioButtonCircle.Checked = false;
      this.radioButtonEllipse.Checked = false;
      this.radioButtonFreeHand.Checked = false;
      this.radioButtonPolygon.Checked = false;
      this.radioButtonRectangle.Checked = false;
      this.radioButtonSelect.Checked = false;
    }

    #endregion

    #region Photoviewer Controls Methods

    /// <summary>
    /// Builds the pages the viewers show. The original bitmap goes onto one inactive layer in a
    /// page sized to the bitmap and becomes OriginalPage. The source for editing is that page when
    /// useOriginal is set, else a second page built the same way from beforeImage. A clone of the
    /// source gets a new active layer at index 1 and becomes SavedPage, and AfterPage is a further
    /// clone of it. Any exception is logged and setup stops where it failed.
    /// </summary>
    private void InitializePhotoViewers( System.Drawing.Bitmap originalImage, System.Drawing.Bitmap beforeImage )
    {
      try
      {
        // Initialize before viewer
        this.photoViewerOriginal.DisplayMode = DisplayMode.Stretch;
        this.photoViewerBABefore.DisplayMode = DisplayMode.Stretch;
        this.photoViewerAfter.DisplayMode = DisplayMode.Stretch;
        this.photoViewerBAAfter.DisplayMode = DisplayMode.Stretch;

        this.photoViewerOriginal.Rotation = rotation;
        this.photoViewerBABefore.Rotation = rotation;
        this.photoViewerAfter.Rotation = rotation;
        this.photoViewerBAAfter.Rotation = rotation;

        // Page bounds start at 0,0 and match the bitmap in pixels, e.g. a 1600x1200 image gives a
        // 1600x1200 page.
        GraphicPage beforepage = new GraphicPage( new RectangleF(new PointF(0,0),new SizeF( originalImage.Width, originalImage.Height )) );

        // Initialize GraphicObject
        GraphicImage beforeImg = new GraphicImage(originalImage);
        GraphicLayer beforeLayer = new GraphicLayer();
        // The image layer is left inactive; the active layer is the one added at index 1 further
        // down.
        beforeLayer.IsActive = false;
        beforeLayer.AddObject(beforeImg);
        beforepage.AddLayer(beforeLayer);

        OriginalPage = beforepage;
        this.photoViewerOriginal.Page = OriginalPage;
        
        GraphicPage oldPage;

        // With useOriginal set there is no separate before page: the before half of the
        // before/after tab reuses OriginalPage, photoViewerBefore is not touched here, and
        // InitTabPages leaves its tab out.
        if( useOriginal )
        {
          this.photoViewerBABefore.Page = OriginalPage;  
          // The working page is a clone, so adding a layer to it below does not alter
          // OriginalPage.
          oldPage = (GraphicPage)OriginalPage.Clone();
        }
        else
        {
          GraphicPage originalpage = new GraphicPage( new RectangleF(new PointF(0,0),new SizeF( beforeImage.Width, beforeImage.Height )) );

          // Initialize GraphicObject
          beforeImg = new GraphicImage(beforeImage);
          beforeLayer = new GraphicLayer();
          beforeLayer.IsActive = false;
          beforeLayer.AddObject(beforeImg);
          originalpage.AddLayer(beforeLayer);

          BeforePage = originalpage;
          this.photoViewerBefore.Page = BeforePage;
          this.photoViewerBefore.DisplayMode = DisplayMode.Stretch;
          this.photoViewerBefore.Rotation = rotation;
          this.photoViewerBABefore.Page = BeforePage;

          oldPage = (GraphicPage)BeforePage.Clone();
        }

        // Adds an empty active layer on top of the image layer; ActiveLayerNumber 1 points at it
        // because the image layer is index 0.
        GraphicLayer oldLayer = new GraphicLayer();
        oldLayer.IsActive = true;
        oldPage.AddLayer(oldLayer);
        oldPage.ActiveLayerNumber = 1;

        this.SavedPage = oldPage;
        // AfterPage gets its own clone rather than SavedPage itself, because each property
        // disposes its own page and one shared instance would be disposed twice.
        this.AfterPage = (GraphicPage)this.SavedPage.Clone();
      }
      catch(Exception ex)
      {
        LoggingError("PhotoBasicEditForm:InitializePhotoViewers - " + ex.ToString());
      }
    }

    /// <summary>
    /// Drops all edits by rebuilding SavedPage and AfterPage from fresh clones of the source page
    /// (original or before, by useOriginal), each with a new active layer at index 1 as in
    /// InitializePhotoViewers. Viewers go back to stretch, the command history is cleared and the
    /// numeric controls return to neutral values.
    /// </summary>
    private void RevertPhotoViewers()
    {
      try
      {
        GraphicPage afterPage;
        GraphicPage oldPage;

        if( useOriginal )
        {
          afterPage = (GraphicPage)OriginalPage.Clone();
          oldPage = (GraphicPage)OriginalPage.Clone();
        }
        else
        {
          afterPage = (GraphicPage)BeforePage.Clone();
          oldPage = (GraphicPage)BeforePage.Clone();
        }

        GraphicLayer afterLayer = new GraphicLayer();
        afterLayer.IsActive = true;
        afterPage.AddLayer( afterLayer );
        afterPage.ActiveLayerNumber = 1;

        GraphicLayer oldLayer = new GraphicLayer();
        oldLayer.IsActive = true;
        oldPage.AddLayer( oldLayer );
        oldPage.ActiveLayerNumber = 1;

        // The setters dispose the edited pages being replaced, so the old after image is released
        // by these two assignments.
        this.SavedPage = oldPage;
        this.AfterPage = afterPage;

        this.photoViewerAfter.DisplayMode = DisplayMode.Stretch;
        this.photoViewerBAAfter.DisplayMode = DisplayMode.Stretch;

        this.photoViewerBABefore.DisplayMode = DisplayMode.Stretch;
        this.photoViewerBefore.DisplayMode = DisplayMode.Stretch;
        this.photoViewerOriginal.DisplayMode = DisplayMode.Stretch;

        // With the history about to be cleared there is nothing to undo, redo, accept or revert,
        // so these are turned off; CheckUndoRedoStatus sets them again from the command manager.
        // The automatic filter buttons are switched back on.
        this.xpButtonOk.Enabled = false;
        this.xpButtonUndo.Enabled = false;
        this.xpButtonRedo.Enabled = false;
        this.xpButtonRevert.Enabled = false;

        this.xpButtonAutoColor.Enabled = true;
        this.xpButtonAutoContrast.Enabled = true;
        this.xpButtonAutoLevel.Enabled = true;
        this.xpButtonHSVStretch.Enabled = true;
        this.xpButtonNormalize.Enabled = true;
        this.xpButtonSharpen.Enabled = true;

        this.commandManager.Clear();

        // Resets brightness, contrast and sharpen to 0 and each color to 1, then repaints the
        // visible tab.
        ResetImageParms();
        RefreshActivePanels();
      }
      catch(Exception ex)
      {
        LoggingError("PhotoBasicEditForm:RevertPhotoViewers - " + ex.ToString());
      }
    }

    /// <summary>
    /// Applies the zoom combo choice to all five viewers. SelectedIndex is cast straight to
    /// ZoomLevel, so the combo items must be in the enum's order. Every viewer is first put in Zoom
    /// mode; the fit, actual size and stretch entries then override the mode, while the percentage
    /// entries keep Zoom and set ZoomFactor, e.g. the 150 entry gives 1.5. With no selection (index
    /// -1) no case matches and the viewers stay in Zoom mode at their current factor.
    /// </summary>
    private void ViewZoom()
    {
      try
      {
        this.photoViewerAfter.DisplayMode = DisplayMode.Zoom;
        this.photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;

        this.photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
        this.photoViewerBefore.DisplayMode = DisplayMode.Zoom;
        this.photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

        switch( (ZoomLevel)this.comboBoxZoom.SelectedIndex )
        {
          case ZoomLevel.ZoomFit:
            this.photoViewerAfter.DisplayMode = DisplayMode.Stretch;
            this.photoViewerBAAfter.DisplayMode = DisplayMode.Stretch;
            this.photoViewerBABefore.DisplayMode = DisplayMode.Stretch;
            this.photoViewerBefore.DisplayMode = DisplayMode.Stretch;
            this.photoViewerOriginal.DisplayMode = DisplayMode.Stretch;
            break;
          case ZoomLevel.ActualSize:
            this.photoViewerAfter.DisplayMode = DisplayMode.Normal;
            this.photoViewerBAAfter.DisplayMode = DisplayMode.Normal;
            this.photoViewerBABefore.DisplayMode = DisplayMode.Normal;
            this.photoViewerBefore.DisplayMode = DisplayMode.Normal;
            this.photoViewerOriginal.DisplayMode = DisplayMode.Normal;
            break;
          case ZoomLevel.Stretch:
            this.photoViewerAfter.DisplayMode = DisplayMode.None;
            this.photoViewerBAAfter.DisplayMode = DisplayMode.None;
            this.photoViewerBABefore.DisplayMode = DisplayMode.None;
            this.photoViewerBefore.DisplayMode = DisplayMode.None;
            this.photoViewerOriginal.DisplayMode = DisplayMode.None;
            break;
          case ZoomLevel.Zoom_25:
            this.photoViewerAfter.ZoomFactor = 0.25f;
            this.photoViewerBAAfter.ZoomFactor = 0.25f;
            this.photoViewerBABefore.ZoomFactor = 0.25f;
            this.photoViewerBefore.ZoomFactor = 0.25f;
            this.photoViewerOriginal.ZoomFactor = 0.25f;
            break;
          case ZoomLevel.Zoom_50:
            this.photoViewerAfter.ZoomFactor = 0.5f;
            this.photoViewerBAAfter.ZoomFactor = 0.5f;
            this.photoViewerBABefore.ZoomFactor = 0.5f;
            this.photoViewerBefore.ZoomFactor = 0.5f;
            this.photoViewerOriginal.ZoomFactor = 0.5f;
            break;
          case ZoomLevel.Zoom_100:
            this.photoViewerAfter.ZoomFactor = 1f;
            this.photoViewerBAAfter.ZoomFactor = 1f;
            this.photoViewerBABefore.ZoomFactor = 1f;
            this.photoViewerBefore.ZoomFactor = 1f;
            this.photoViewerOriginal.ZoomFactor = 1f;
            break;
          case ZoomLevel.Zoom_150:
            this.photoViewerAfter.ZoomFactor = 1.5f;
            this.photoViewerBAAfter.ZoomFactor = 1.5f;
            this.photoViewerBABefore.ZoomFactor = 1.5f;
            this.photoViewerBefore.ZoomFactor = 1.5f;
            this.photoViewerOriginal.ZoomFactor = 1.5f;
            break;
          case ZoomLevel.Zoom_200:
            this.photoViewerAfter.ZoomFactor = 2f;
            this.photoViewerBAAfter.ZoomFactor = 2f;
            this.photoViewerBABefore.ZoomFactor = 2f;
            this.photoViewerBefore.ZoomFactor = 2f;
            this.photoViewerOriginal.ZoomFactor = 2f;
            break;
          case ZoomLevel.Zoom_300:
            this.photoViewerAfter.ZoomFactor = 3f;
            this.photoViewerBAAfter.ZoomFactor = 3f;
            this.photoViewerBABefore.ZoomFactor = 3f;
            this.photoViewerBefore.ZoomFactor = 3f;
            this.photoViewerOriginal.ZoomFactor = 3f;
            break;
          case ZoomLevel.Zoom_500:
            this.photoViewerAfter.ZoomFactor = 5f;
            this.photoViewerBAAfter.ZoomFactor = 5f;
            this.photoViewerBABefore.ZoomFactor = 5f;
            this.photoViewerBefore.ZoomFactor = 5f;
            this.photoViewerOriginal.ZoomFactor = 5f;
            break;
        }
        RefreshActivePanels();
      }
      catch(Exception ex)
      {
        LoggingError("PhotoBasicEditForm:ViewZoom - " + ex.ToString());
      }
    }
    
    /// <summary>
    /// Switches all five viewers to Zoom mode and steps each one's current factor by 0.10, e.g. 1.0
    /// becomes 1.1 when zooming in or 0.9 when zooming out. Each viewer is stepped from its own
    /// value, so viewers that started at different factors keep the same gap.
    /// </summary>
    private void ZoomPhotoViewers( bool bZoomIn )
    {
      try
      {
        this.photoViewerAfter.DisplayMode = DisplayMode.Zoom;
        this.photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;

        this.photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
        this.photoViewerBefore.DisplayMode = DisplayMode.Zoom;
        this.photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

        if( bZoomIn )
        {
          this.photoViewerAfter.ZoomFactor += 0.10f;
          this.photoViewerBAAfter.ZoomFactor += 0.10f;
          this.photoViewerBABefore.ZoomFactor += 0.10f;
          this.photoViewerBefore.ZoomFactor += 0.10f;
          this.photoViewerOriginal.ZoomFactor += 0.10f;
        }
        else
        {
          this.photoViewerAfter.ZoomFactor -= 0.10f;
          this.photoViewerBAAfter.ZoomFactor -= 0.10f;
          this.photoViewerBABefore.ZoomFactor -= 0.10f;
          this.photoViewerBefore.ZoomFactor -= 0.10f;
          this.photoViewerOriginal.ZoomFactor -= 0.10f;
        }
        RefreshActivePanels();
      }
      catch(Exception ex)
      {
        LoggingError("PhotoBasicEditForm:ZoomPhotoViewers - " + ex.ToString());
      }
    }

    /// <summary>
    /// Turns all five viewers a further quarter turn; the remainder keeps rotation below 360, so
    /// from 270 adding 90 gives 360, which becomes 0.
    /// </summary>
    private void RotatePhotoViewers()
    {
      try
      {
        // Rotate
        rotation += 90;
        rotation %= 360;

        this.photoViewerAfter.Rotation = rotation;
        this.photoViewerBAAfter.Rotation = rotation;

        this.photoViewerBABefore.Rotation = rotation;
        this.photoViewerBefore.Rotation = rotation;
        this.photoViewerOriginal.Rotation = rotation;
        RefreshActivePanels();
      }
      catch(Exception ex)
      {
        LoggingError("PhotoBasicEditForm:RotatePhotoViewers - " + ex.ToString());
      }
    }

    /// <summary>
    /// Repaints only the selected tab page; Invalidate(true) includes child controls, so the
    /// viewers on that page redraw too. Other tabs are left alone, and if none of the four pages is
    /// selected nothing is invalidated.
    /// </summary>
    private void RefreshActivePanels()
    {
      if( this.tabControlEditPhoto.SelectedTab == tabPageAfter )
      {
        this.tabPageAfter.Invalidate( true );
      }
      else
      if( this.tabControlEditPhoto.SelectedTab == tabPageBefore )
      {
        this.tabPageBefore.Invalidate( true );
      }
      else
      if( this.tabControlEditPhoto.SelectedTab == tabPageBeforeAfter )
      {
        this.tabPageBeforeAfter.Invalidate( true );
      }
      else
      if( this.tabControlEditPhoto.SelectedTab == tabPageOriginal )
      {
        this.tabPageOriginal.Invalidate( true );
      }
    }

    #endregion

    #region Update Preview Image Pan Methods

    /// <summary>
    /// Invalidates the whole form with its children under a lock on the form; the rectangle
    /// overload below limits the repaint to that region of the client area.
    /// </summary>
    private void UpdatePreviewPans()
    {
      try
      {
        lock(this)
        {
          this.Invalidate( true );
        }
      }
      catch( Exception ex )
      {
        LoggingError("PhotoBasicEditForm:UpdatePreviewPans - " + ex.ToString() );
      }        
    }
    
    private void UpdatePreviewPans( System.Drawing.Rectangle rect )
    {
      try
      {
        lock(this)
        {
          this.Invalidate( rect, true );
        }
      }
      catch( Exception ex )
      {
        LoggingError("PhotoBasicEditForm:UpdatePreviewPans2 - " + ex.ToString() );
      }        
    }

    #endregion

    #region Tab Preview Controls Methods

    /// <summary>
    /// Rebuilds the tab set in a fixed order: Original, Before (only when a separate before image
    /// is used), After, Before/After, then selects Before/After. Layout is suspended so the clear
    /// and re-add settle in one layout pass.
    /// </summary>
    private void InitTabPages()
    {
      this.SuspendLayout();
      this.tabControlEditPhoto.TabPages.Clear();
      this.tabControlEditPhoto.TabPages.Add( this.tabPageOriginal );

      if( !useOriginal )
        this.tabControlEditPhoto.TabPages.Add( this.tabPageBefore );

      this.tabControlEditPhoto.TabPages.Add( this.tabPageAfter );
      this.tabControlEditPhoto.TabPages.Add( this.tabPageBeforeAfter );
      this.tabControlEditPhoto.SelectedTab = this.tabPageBeforeAfter;
      this.ResumeLayout();
    }

    #endregion

    #region Parameter Controls Methods
    
    /// <summary>
    /// Puts the adjustment controls back to neutral: 0 for brightness, contrast and sharpen, 1 for
    /// each color factor. The color track bars work in tenths, so a factor of 1 is 10 on the bar.
    /// </summary>
    private void ResetImageParms()
    {
      try
      {
        this.SuspendLayout();

        // bResetParam is true only while the controls are changed here, so code that reads the
        // flag can tell these changes from user input.
        bResetParam = true;

        nudBrightness.Value = 0;
        rangeTrackBarBrightness.RangeMinimum = 0;
        nudContrast.Value = 0;
        rangeTrackBarContrast.RangeMinimum = 0;
        nudSharpen.Value = 0;
        rangeTrackBarSharpen.RangeMinimum = 0;
        nudRed.Value = 1;
        rangeTrackBarRed.RangeMinimum = 10;
        nudGreen.Value = 1;
        rangeTrackBarGreen.RangeMinimum = 10;
        nudBlue.Value = 1;
        rangeTrackBarBlue.RangeMinimum = 10;

        bResetParam = false;
        this.ResumeLayout();
      }
      catch( Exception ex )
      {
        LoggingError("PhotoBasicEditForm:ResetImageParms - " + ex.ToString() );
      }        
    }

    /// <summary>
    /// Loads the given parameters into the controls. The values shown before are first saved as
    /// previousParms, so the next AdjustImage call gets both the new and the former settings. Color
    /// factors are scaled by 10 and cast to int for the track bars, so 1.25 becomes 12 on the bar
    /// and stays 1.25 in the numeric box.
    /// </summary>
    private void ResetImageParms( BrileTor.SystemFramework.ImageParms parms )
    {
      try
      {
        this.SuspendLayout();

        bResetParam = true;

        this.previousParms = this.BuildImageParms();

        // Track bars are set before the numeric boxes, all while bResetParam is raised.
        rangeTrackBarBrightness.RangeMinimum = parms.Brightness;
        rangeTrackBarContrast.RangeMinimum = parms.Contrast;
        rangeTrackBarSharpen.RangeMinimum = parms.Sharpen;
        rangeTrackBarRed.RangeMinimum = (int)( parms.Red * 10 );
        rangeTrackBarGreen.RangeMinimum = (int)( parms.Green * 10 );
        rangeTrackBarBlue.RangeMinimum = (int)( parms.Blue * 10 );

        nudBrightness.Value = (decimal)parms.Brightness;
        nudContrast.Value = (decimal)parms.Contrast;
        nudSharpen.Value = (decimal)parms.Sharpen;
        nudRed.Value = (decimal)parms.Red;
        nudGreen.Value = (decimal)parms.Green;
        nudBlue.Value = (decimal)parms.Blue;

        bResetParam = false;
        this.ResumeLayout();
      }
      catch( Exception ex )
      {
        LoggingError("PhotoBasicEditForm:ResetImageParms2 - " + ex.ToString() );
      }        
    }

    /// <summary>
    /// Reads the six numeric boxes into a new ImageParms. Brightness, contrast and sharpen are cast
    /// to int, which drops any fraction toward zero (2.7 gives 2); colors keep their decimal value
    /// as double. On an exception the error is logged and null is returned instead of a partial
    /// object.
    /// </summary>
    private BrileTor.SystemFramework.ImageParms BuildImageParms()
    {
      try
      {
        ImageParms parms = new ImageParms();

        parms.Brightness = (int)nudBrightness.Value;
        parms.Contrast = (int)nudContrast.Value;
        parms.Sharpen = (int)nudSharpen.Value;
        parms.Red = (double)nudRed.Value;
        parms.Green = (double)nudGreen.Value;
        parms.Blue = (double)nudBlue.Value;

        return parms;
      }
      catch( Exception exp )
      {
        LoggingError("PhotoBasicEditForm:BuildImageParms - " + exp.ToString() );
      }        
      return null;
    }

    #endregion

    #region Resize Controls

    /// <summary>
    /// Lays out the dialog from its current size: the bottom group box is fixed at 100 px and the
    /// left group box gets the height minus 100. Buttons keep their Y and are placed from the
    /// bottom box's right edge, 100 px apart; with a width of 800, Help is at 690, Cancel 590, Ok
    /// 490, Redo 390 and Undo 290. The two before/after boxes split what the splitter leaves of the
    /// tab width, e.g. 600 minus 4 gives 298 each.
    /// </summary>
    private void ResizeControls()
    {
      // Adjust size of bottom/left groupbox
      int unit = this.Height - 100; //100 pixels from bottom
      this.groupBoxBottom.Height = 100;
      this.groupBoxLeft.Height = unit;

      // Move all the buttons to the right
      int height = this.xpButtonCancel.Location.Y;
      this.xpButtonHelp.Location = new Point(this.groupBoxBottom.Width-110, height);
      this.xpButtonCancel.Location = new Point(this.groupBoxBottom.Width-165-45, height);
      this.xpButtonOk.Location = new Point(this.groupBoxBottom.Width-220-90, height);
      this.xpButtonRedo.Location = new Point(this.groupBoxBottom.Width-275-135, height);
      this.xpButtonUndo.Location = new Point(this.groupBoxBottom.Width-330-180, height);
      
      // center Splitter
      int hSpace = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width)/2;
      this.groupBoxBeforeAfterLeft.Width = hSpace;
      this.groupBoxBeforeAfterRight.Width = hSpace;
    }
    #endregion
    #region Command Enable/Disable Functions

    /// <summary>
    /// Syncs the history buttons with the command manager. Ok and Revert follow Undoable, so they
    /// are on only when at least one command can be undone.
    /// </summary>
    private void CheckUndoRedoStatus()
    {
      this.xpButtonRedo.Enabled = commandManager.Redoable;
      this.xpButtonUndo.Enabled = commandManager.Undoable;
      this.xpButtonOk.Enabled = commandManager.Undoable;
      this.xpButtonRevert.Enabled = commandManager.Undoable;
    }
    #endregion

    #region Adjust PHotoViewers

    /// <summary>
    /// Applies the current adjustment settings: takes a fresh ImageParms from the controls as
    /// currentParms and hands it, with previousParms, to an RGBManager bound to this form. The
    /// manager is disposed in finally, also when RGB throws; errors are logged. previousParms is
    /// not changed here, so it keeps the value set at load or by the last ResetImageParms call with
    /// parameters.
    /// </summary>
    private void AdjustImage()
    {
      RGBManager rgbManager = null;

      try
      {
        lock(this)
        {
          // Save the advanced color parms for undo
          this.currentParms = this.BuildImageParms();

          rgbManager = new RGBManager( this );
          rgbManager.RGB( currentParms, previousParms );
        }
      }
      catch( Exception ex )
      {
        LoggingError("PhotoBasicEditForm:AdjustImage - " + ex.ToString() );
      }        
      finally
      {
        if( rgbManager != null ) rgbManager.Dispose();
      }
    }
    #endregion
    #region Central command control

    /// <summary>
    /// Turns the main buttons, zoom controls and use-original controls on or off together; DoBegin
    /// calls it with false while progress runs.
    /// </summary>
    private void ResetButtonStates( bool bEnable )
    {
      this.xpButtonCancel.Enabled = bEnable;
      this.xpButtonOk.Enabled = bEnable;
      this.xpButtonRedo.Enabled = bEnable;
      this.xpButtonRevert.Enabled = bEnable;
      this.xpButtonRotate.Enabled = bEnable;
      this.xpButtonUndo.Enabled = bEnable;
      this.xpButtonZoomFit.Enabled = bEnable;
      this.xpButtonZoomIn.Enabled = bEnable;
      this.xpButtonZoomOut.Enabled = bEnable;
      this.comboBoxZoom.Enabled = bEnable;

      this.checkBoxUseOriginal.Enabled = bEnable;
      this.linkLabelUseOriginal.Enabled = bEnable;
    }
    #endregion

    #region Event handlers

    #region Form Load/Close Events
    
    /// <summary>
    /// Checks the license file in the startup folder and, when it is not valid, shows an error and
    /// asks the application to exit. Then takes the control values as the first previousParms and
    /// sets the history buttons from the command manager.
    /// </summary>
    private void PhotoEditForm_Load(object sender, System.EventArgs e)
    {
      PhotoValidate photoValidate = new PhotoValidate( Path.Combine(Application.StartupPath,"License.xml" ));
      if( !photoValidate.IsValid )
      {
        System.Windows.Forms.MessageBox.Show("You don't have a valid license to run. Please contact Fabrikam Imaging.", "License Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        Application.Exit();
      }

      this.previousParms = BuildImageParms();
      this.CheckUndoRedoStatus();
    }

    /// <summary>
    /// Re-lays out the dialog and the progress controls on every resize.
    /// </summary>
    private void PhotoEditForm_Resize(object sender, System.EventArgs e)
    {
      // Initialize Control Sizes
      this.ResizeControls();
      this.InitProgressControls();
    }

    /// <summary>
    /// When the close goes ahead and an after page exists, copies the bitmap of the after page's
    /// first object on its first layer into newBitmap. The copy is needed because the page holding
    /// that bitmap is disposed right after. Then all pages, the command and filter managers and the
    /// five viewers are disposed; page fields are set to null directly so the property setters do
    /// not run.
    /// </summary>
    private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if( !e.Cancel && this.AfterPage != null )
      {
        // Layer 0 holds the GraphicImage placed by InitializePhotoViewers; the cast fails if
        // another kind of object is first.
        GraphicLayer afterlayer = this.AfterPage.GetLayerAt( 0 );
        GraphicImage image = (GraphicImage)afterlayer.GetObjectAt(0);
        this.newBitmap = (Bitmap)image.Bitmap.Clone();
      }

      // Garbage Collect UE's
      if( this._afterPage != null )
      {
        this._afterPage.Dispose();
        this._afterPage = null;
      }
      if( this._beforePage != null )
      {
        this._beforePage.Dispose();
        this._beforePage = null;
      }
      if( this._originalPage != null )
      {
        this._originalPage.Dispose();
        this._originalPage = null;
      }
      if( this._savedPage != null )
      {
        this._savedPage.Dispose();
        this._savedPage = null;
      }
      if( commandManager != null )
      {
        this.commandManager.Dispose();
      }
      if( contrastManager != null )
      {
        this.contrastManager.Dispose();
      }
      if( normalizeManager != null )
      {
        this.normalizeManager.Dispose();
      }
      if( colorEnanceManager != null )
      {
        this.colorEnanceManager.Dispose();
      }
      if( hsvStretchManager != null )
      {
        this.hsvStretchManager.Dispose();        
      }
      if( unsharpMaskManager != null )
      {
        this.unsharpMaskManager.Dispose();
      }
      if( autoLevelManager != null )
      {
        this.autoLevelManager.Dispose();
      }
      this.photoViewerAfter.Dispose();
      this.photoViewerBAAfter.Dispose();
      this.photoViewerBABefore.Dispose();
      this.photoViewerBefore.Dispose();
      this.photoViewerOriginal.Dispose();
    }

    private void PhotoEditForm_Closed(object sender, System.EventArgs e)
    {
    }

    #endregion
    #region Resize Events

    /// <summary>
    /// Each splitter move redoes the layout so the buttons and before/after boxes follow the new
    /// sizes.
    /// </summary>
    private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
    {
      this.ResizeControls();
    }

    private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
    {
      this.ResizeControls();
    }

    private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
    {
      this.ResizeControls();
    }

    #endregion

    #endregion
    #region GUI inherited funcs
    /// <summary>
    /// Keeps the given text as TitleRoot.
    /// </summary>
    protected override void DoSetText(string text)
    {
      TitleRoot = text;
    }
    protected override void DoShowForm(object doc)
    {
    }
    protected override void DoShowPreview(object doc)
    {
    }

    /// <summary>
    /// Both progress callbacks set the bar to the given absolute value and update the status text
    /// with the same value.
    /// </summary>
    protected override void DoIncrement(int val)
    {
      progressBarEdit.Value = val;
      UpdateStatusText(val);
    }

    protected override void DoStepTo(int val)
    {
      progressBarEdit.Value = val;
      UpdateStatusText(val);
    }

    /// <summary>
    /// Shows the progress controls and disables the buttons first, then sets the range.
    /// </summary>
    protected override void DoBegin(int minimum, int maximum)
    {
      DoBegin();
      DoSetRange(minimum, maximum);
    }

    protected override void DoBegin()
    {
      this.progressBarEdit.Visible = true;
      this.xpButtonProgressCancel.Visible = true;
      ResetButtonStates( false );
    }

    /// <summary>
    /// Sets the bar range and moves the bar back to its start, e.g. a range of 0 to 100 leaves the
    /// bar at 0.
    /// </summary>
    protected override void DoSetRange(int minimum, int maximum)
    {
      this.progressBarEdit.Minimum = minimum;
      this.progressBarEdit.Maximum = maximum;
      this.progressBarEdit.Value = minimum;
    }
    #endregion
  }
}
