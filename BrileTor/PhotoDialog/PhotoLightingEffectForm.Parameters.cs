/*
 * Builds and keeps the page sets shown by a photo edit dialog's original, before, after and
 * before/after viewers, keeps those viewers in step for zoom and rotation, and moves values
 * between the parameter controls and parameter objects. InitializePhotoViewers must run first,
 * because RevertPhotoViewers clones OriginalPage or BeforePage. The page and bitmap properties
 * dispose whatever they held before, so the form owns each value assigned to them. The Build
 * methods read control values into new parameter objects, and the ResetImageParms and
 * ResetShadowParms overloads write values back into the controls. Failures are logged through
 * fileLogger and not rethrown, so a Build method then returns null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.GraphicObjects;

namespace BrileTor.PhotoDialog
{
		[CLSCompliantAttribute(true)]
		public partial class PhotoLightingEffectForm : ProgressForm
		{
  		//Property to return the result of the edit.
			public Bitmap Result {
				get {
					return newBitmap;
				}
				// The bitmap held before is disposed before the new one is stored, so a caller
				// must not keep using a bitmap after replacing it here.
				set { 
					if (newBitmap != null)
						newBitmap.Dispose();
					newBitmap = value; 
				}
			}

			//Property to return the result of the edit.
			public override GraphicPage SavedPage {
				get {
					return _savedPage;
				}
				// Same ownership rule as Result: the old saved page is disposed when a new one is
				// assigned.
				set { 
					if (_savedPage != null)
						_savedPage.Dispose();
					_savedPage = value; 
				}
			}

			//Property to return the result of the edit.
			public override GraphicPage AfterPage {
				
				get {
					return _afterPage;
				}
				// Besides disposing the old page, the setter gives the new page to both after
				// viewers, so they always show the same instance as this property.
				set { 
					if (_afterPage != null)
						_afterPage.Dispose();
					_afterPage = value; 
					photoViewerAfter.SetPage(_afterPage);
					photoViewerBAAfter.SetPage(_afterPage);
				}
			}

			public GraphicPage BeforePage {
				get {
					return _beforePage;
				}
				// Disposes the previous before page on replacement; only InitializePhotoViewers
				// assigns it, and only when useOriginal is false.
				set { 
					if (_beforePage != null)
						_beforePage.Dispose();
					_beforePage = value; 
				}
			}

			public GraphicPage OriginalPage {
				get {
					return _originalPage;
				}
				// Disposes the previous original page on replacement, so viewers still showing the
				// old page must be given the new one.
				set { 
					if (_originalPage != null)
						_originalPage.Dispose();
					_originalPage = value; 
				}
			}

			/// <summary>
			/// Puts the unsharp-mask and despeckle controls at their starting values; the decimal
			/// casts are needed because NumericUpDown.Value is decimal. checkBoxRecursive is not
			/// touched here.
			/// </summary>
			private void InitImageParameters() 
			{
				nudAmount.Value = (decimal).5;
				nudThreshold.Value = (decimal)0;
				nudRadius.Value = (decimal)5;
				checkBoxAdaptive.Checked = true;
				numericUpDownBlackLevel.Value = (decimal)7;
				numericUpDownRadius.Value = (decimal)3;
				numericUpDownWhiteLevel.Value = (decimal)248;
      }

			/// <summary>
			/// Copies the amount, radius and threshold controls into a new UnsharpMaskParam. The
			/// int cast truncates, so a threshold of 2.7 becomes 2. If anything throws, the error
			/// is logged and null is returned, so callers must check the result.
			/// </summary>
			private UnsharpMaskParam BuildUnsharpMaskParam()
			{
				try
				{
					UnsharpMaskParam reply = new UnsharpMaskParam();
					reply.amount = (double)nudAmount.Value;
					reply.radius = (double)nudRadius.Value;
					reply.threshold = (int)nudThreshold.Value;
					return (reply);
				}
				catch(Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoEditForm:BuildDespeckleParms - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:BuildDespeckleParms - Error");
				}
				return (null);
			}

			/// <summary>
			/// Copies the black level, white level, radius and the two check boxes into a new
			/// DespeckleParms, truncating the numeric values to int; returns null after logging on
			/// failure.
			/// </summary>
			private DespeckleParms BuildDespeckleParms()
			{
				try
				{
					DespeckleParms reply = new DespeckleParms();
					reply.BlackLevel = (int)numericUpDownBlackLevel.Value;
					reply.Adaptive = checkBoxAdaptive.Checked;
					reply.Recursive = checkBoxRecursive.Checked;
					reply.Radius = (int)numericUpDownRadius.Value;
					reply.WhiteLevel = (int)numericUpDownWhiteLevel.Value;
					return (reply);
				}
				catch(Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoEditForm:BuildDespeckleParms - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:BuildDespeckleParms - Error");
				}
				return (null);
			}

			/// <summary>
			/// Lays the progress bar over the status bar panel and puts the cancel button right
			/// after it, both at status bar height. With the status bar at X = 0 and a panel 200
			/// pixels wide, the button lands at X = 200.
			/// </summary>
			private void InitProgressControls()
			{
				progressBarEdit.Width = statusBarPanelProgress.Width;
				progressBarEdit.Height = statusBarEditForm.Height;
				xpButtonProgressCancel.Height = statusBarEditForm.Height;
				progressBarEdit.Location = new Point(0, 0);
				xpButtonProgressCancel.Location = new Point(statusBarEditForm.Location.X + statusBarPanelProgress.Width, 0);
			}

			/// <summary>
			/// Wraps the original bitmap in a page with one inactive image layer and shows it in
			/// the original viewer. When useOriginal is false, builds BeforePage the same way from
			/// beforeImage; otherwise beforeImage is not read. The before content is then cloned,
			/// given an empty active layer for editing, and stored as SavedPage, and AfterPage
			/// becomes a clone of that.
			/// </summary>
			private void InitializePhotoViewers (Bitmap originalImage, Bitmap beforeImage)
			{
				try
				{
					photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
					photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
					photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
					photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;

					// Every viewer takes the shared rotation field, so pages keep the orientation
					// chosen before they were rebuilt.
					photoViewerOriginal.Rotation = rotation;
					photoViewerBABefore.Rotation = rotation;
					photoViewerAfter.Rotation = rotation;
					photoViewerBAAfter.Rotation = rotation;

					// The page rectangle starts at the origin and has the bitmap's size, so a 640
					// x 480 image gives a page of (0, 0, 640, 480).
					GraphicPage originalPage = new GraphicPage (new RectangleF (new PointF (0F, 0F), new SizeF (originalImage.Width, originalImage.Height)));
					GraphicImage origImage = new GraphicImage (originalImage);
					GraphicLayer objLayer = new GraphicLayer ();
					objLayer.IsActive = false;
					objLayer.AddObject (origImage);
					originalPage.AddLayer (objLayer);
					OriginalPage = originalPage;
					photoViewerOriginal.Page = OriginalPage;

					GraphicPage beforePage = null;
					// With useOriginal set, photoViewerBefore is left unconfigured and BeforePage
					// stays unset, which matches InitTabPages leaving out the before tab.
					if (useOriginal)
					{
						photoViewerBABefore.Page = OriginalPage;
						// Cloned so the edit layer added below does not change OriginalPage, which
						// the original and before/after viewers still show.
						beforePage = (GraphicPage)OriginalPage.Clone();
					}
					else
					{
						beforePage = new GraphicPage (new RectangleF (new PointF (0F, 0F), new SizeF (beforeImage.Width, beforeImage.Height)));

						origImage = new GraphicImage (beforeImage);
						objLayer = new GraphicLayer ();
						objLayer.IsActive = false;
						objLayer.AddObject (origImage);
						beforePage.AddLayer (objLayer);
						BeforePage = beforePage;
						
						photoViewerBefore.Page = BeforePage;
						photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
						photoViewerBefore.Rotation = rotation;

						photoViewerBABefore.Page = BeforePage;
						// Cloned for the same reason: BeforePage stays as shown in the before
						// viewers while the clone gets the edit layer.
						beforePage = (GraphicPage)BeforePage.Clone();
					}
					// The page now ends up with two layers, the inactive image layer and this
					// active one, and ActiveLayerNumber is set to 1 to select it.
					objLayer = new GraphicLayer ();
					objLayer.IsActive = true;
					beforePage.AddLayer (objLayer);
					beforePage.ActiveLayerNumber = 1;
					SavedPage = beforePage;
					// A clone, so edits made on the after page leave SavedPage untouched; the
					// AfterPage setter also hands it to both after viewers.
					AfterPage = (GraphicPage)SavedPage . Clone ( ) ;
				}
				catch (Exception ex)
				{
					// The exception is swallowed, so a failure partway through leaves only some of
					// the pages and viewers set.
					fileLogger.Log(Level.Debug, "PhotoEditForm:InitializePhotoViewers - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:InitializePhotoViewers - Error");
				}
			}
			
			/// <summary>
			/// Throws away the current edits by rebuilding SavedPage and AfterPage from fresh
			/// clones of the original or before page, each with its own new active layer. Two
			/// separate clones are made so the saved and after pages share no layers. The old pages
			/// are disposed by the property setters.
			/// </summary>
			private void RevertPhotoViewers()
			{
				try
				{
					GraphicPage revertPage = null, revertSavedPage = null;
					if (useOriginal)
					{
						revertPage = (GraphicPage)OriginalPage.Clone();
						revertSavedPage = (GraphicPage)OriginalPage.Clone();
					}
					else
					{
						// BeforePage is only set when useOriginal is false, which is exactly when
						// this branch runs.
						revertPage = (GraphicPage)BeforePage.Clone();
						revertSavedPage = (GraphicPage)BeforePage.Clone();
					}

					GraphicLayer editLayer = new GraphicLayer();
					editLayer.IsActive = true;
					revertPage.AddLayer(editLayer);
					revertPage.ActiveLayerNumber = 1;
					
					GraphicLayer revertLayer = new GraphicLayer();
					revertLayer.IsActive = true;
					revertSavedPage.AddLayer(revertLayer);
					revertSavedPage.ActiveLayerNumber = 1;

					SavedPage = revertSavedPage;
					AfterPage = revertPage ;

					// Display modes go back to Stretch, but rotation and the zoom combo box are
					// not reset.
					photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
					photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
					photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
					photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
					photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;

					// OK is disabled because no edit is pending after a revert; the HSL and color
					// balance controls are then put back to their defaults.
					xpButtonOk.Enabled = false;
					ResetImageParms();
					RefreshActivePanels();
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoEditForm:RevertPhotoViewers - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:RevertPhotoViewers - Error");
				}
			}

			/// <summary>
			/// Applies the zoom combo box choice to all five viewers. Each viewer is first put in
			/// Zoom mode; the fit, actual size and stretch cases then replace that mode, while the
			/// percentage cases keep Zoom and set the factor. The selected index is cast straight
			/// to ZoomLevel, so the combo items must follow the enum order.
			/// </summary>
			private void ViewZoom()
			{
				try
				{
					photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Zoom;
					photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Zoom;
					photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Zoom;
					photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Zoom;
					photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.Zoom;

					// An index matching no case, such as -1 when nothing is selected, leaves every
					// viewer in Zoom mode with its factor unchanged.
					switch((ZoomLevel)comboBoxZoom.SelectedIndex)
					{
						case ZoomLevel.ZoomFit:
							photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
							photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
							photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
							photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
							photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.Stretch;
							break;
						case ZoomLevel.ActualSize:
							photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.DirectZoom;
							photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.DirectZoom;
							photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.DirectZoom;
							photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.DirectZoom;
							photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.DirectZoom;
							break;
						case ZoomLevel.Stretch:
							photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.DirectStretch;
							photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.DirectStretch;
							photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.DirectStretch;
							photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.DirectStretch;
							photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.DirectStretch;
							break;
						case ZoomLevel.Zoom_25:
							photoViewerAfter.ZoomFactor = .25F;
							photoViewerBAAfter.ZoomFactor = .25F;
							photoViewerBABefore.ZoomFactor = .25F;
							photoViewerBefore.ZoomFactor = .25F;
							photoViewerOriginal.ZoomFactor = .25F;
							break;
						case ZoomLevel.Zoom_50:
							photoViewerAfter.ZoomFactor = .50F;
							photoViewerBAAfter.ZoomFactor = .50F;
							photoViewerBABefore.ZoomFactor = .50F;
							photoViewerBefore.ZoomFactor = .50F;
							photoViewerOriginal.ZoomFactor = .50F;
							break;
						case ZoomLevel.Zoom_100:
							photoViewerAfter.ZoomFactor = 1.00F;
							photoViewerBAAfter.ZoomFactor = 1.00F;
							photoViewerBABefore.ZoomFactor = 1.00F;
							photoViewerBefore.ZoomFactor = 1.00F;
							photoViewerOriginal.ZoomFactor = 1.00F;
							break;
						case ZoomLevel.Zoom_150:
							photoViewerAfter.ZoomFactor = 1.50F;
							photoViewerBAAfter.ZoomFactor = 1.50F;
							photoViewerBABefore.ZoomFactor = 1.50F;
							photoViewerBefore.ZoomFactor = 1.50F;
							photoViewerOriginal.ZoomFactor = 1.50F;
							break;
						case ZoomLevel.Zoom_200:
							photoViewerAfter.ZoomFactor = 2.00F;
							photoViewerBAAfter.ZoomFactor = 2.00F;
							photoViewerBABefore.ZoomFactor = 2.00F;
							photoViewerBefore.ZoomFactor = 2.00F;
							photoViewerOriginal.ZoomFactor = 2.00F;
							break;
						case ZoomLevel.Zoom_300:
							photoViewerAfter.ZoomFactor = 3.00F;
							photoViewerBAAfter.ZoomFactor = 3.00F;
							photoViewerBABefore.ZoomFactor = 3.00F;
							photoViewerBefore.ZoomFactor = 3.00F;
							photoViewerOriginal.ZoomFactor = 3.00F;
							break;
						case ZoomLevel.Zoom_500:
							photoViewerAfter.ZoomFactor = 5.00F;
							photoViewerBAAfter.ZoomFactor = 5.00F;
							photoViewerBABefore.ZoomFactor = 5.00F;
							photoViewerBefore.ZoomFactor = 5.00F;
							photoViewerOriginal.ZoomFactor = 5.00F;
							break;
					}
					RefreshActivePanels();
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoEditForm:ViewZoom - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:ViewZoom - Error");
				}
			}

			/// <summary>
			/// Steps each viewer's own zoom factor by 0.1, so viewers whose factors differ stay
			/// apart by the same amount; 1.0 becomes 1.1 on zoom in.
			/// </summary>
			private void ZoomPhotoViewers(bool bZoomIn)
			{
				try
				{
					photoViewerAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Zoom;
					photoViewerBAAfter.DisplayMode = BrileTor.SystemFramework.DisplayMode.Zoom;
					photoViewerBABefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Zoom;
					photoViewerBefore.DisplayMode = BrileTor.SystemFramework.DisplayMode.Zoom;
					photoViewerOriginal.DisplayMode = BrileTor.SystemFramework.DisplayMode.Zoom;

					if (bZoomIn)
					{
						photoViewerAfter.ZoomFactor += .1F;
						photoViewerBAAfter.ZoomFactor += .1F;
						photoViewerBABefore.ZoomFactor += .1F;
						photoViewerBefore.ZoomFactor += .1F;
						photoViewerOriginal.ZoomFactor += .1F;
					}
					else
					{
						// Nothing here bounds the factor: from 0.25, two zoom-outs give about 0.05
						// and a third goes below zero.
						photoViewerAfter.ZoomFactor -= .1F;
						photoViewerBAAfter.ZoomFactor -= .1F;
						photoViewerBABefore.ZoomFactor -= .1F;
						photoViewerBefore.ZoomFactor -= .1F;
						photoViewerOriginal.ZoomFactor -= .1F;
					}
					RefreshActivePanels();
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoEditForm:ZoomPhotoViewers - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:ZoomPhotoViewers - Error");
				}
			}

			/// <summary>
			/// Turns every viewer a further quarter turn; the modulo wraps 270 + 90 = 360 back to
			/// 0, keeping rotation within 0 to 270.
			/// </summary>
			private void RotatePhotoViewers()
			{
				try
				{
					rotation += 90F;
					rotation %= 360F;
					photoViewerAfter.Rotation = rotation;
					photoViewerBAAfter.Rotation = rotation;
					photoViewerBABefore.Rotation = rotation;
					photoViewerBefore.Rotation = rotation;
					photoViewerOriginal.Rotation = rotation;
					RefreshActivePanels();
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoEditForm:RotatePhotoViewers - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:RotatePhotoViewers - Error");
				}
			}

			/// <summary>
			/// Repaints only the selected tab page and its child controls, so hidden tabs are not
			/// redrawn; if no listed tab is selected nothing is invalidated.
			/// </summary>
			private void RefreshActivePanels()
			{
				if (tabControlEditPhoto.SelectedTab == tabPageAfter)
					tabPageAfter.Invalidate(true);
				else if (tabControlEditPhoto.SelectedTab == tabPageBefore)
					tabPageBefore.Invalidate(true);
				else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
					tabPageBeforeAfter.Invalidate(true);
				else if (tabControlEditPhoto.SelectedTab == tabPageOriginal)
					tabPageOriginal.Invalidate(true);
			}

			/// <summary>
			/// Marks the whole form and its children for repainting while holding a lock on the
			/// form, so this runs in turn with any other code that locks the form.
			/// </summary>
			private void UpdatePreviewPans()
			{
				try
				{
					lock (this)
					{
						this.Invalidate(true);
					}
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoEditForm:UpdatePreviewPans - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:UpdatePreviewPans - Error");
				}
			}

			/// <summary>
			/// Same as the overload above, but only the given rectangle, in form client
			/// coordinates, is marked for repainting.
			/// </summary>
			private void UpdatePreviewPans(Rectangle rect)
			{
				try
				{
					lock (this)
					{
						this.Invalidate(rect, true);
					}
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoEditForm:UpdatePreviewPans - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:UpdatePreviewPans - Error");
				}
			}

			/// <summary>
			/// Rebuilds the tab list in the order original, before, after, before/after, leaving
			/// out the before tab when useOriginal is set, and opens on the before/after tab.
			/// </summary>
			private void InitTabPages()
			{
				this.SuspendLayout();
				tabControlEditPhoto.TabPages.Clear();
				tabControlEditPhoto.TabPages.Add(tabPageOriginal);
				if (!useOriginal)
					tabControlEditPhoto.TabPages.Add(tabPageBefore);
				tabControlEditPhoto.TabPages.Add(tabPageAfter);
				tabControlEditPhoto.TabPages.Add(tabPageBeforeAfter);
				tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;
				// Records the current color balance control values in previousParms, so the
				// controls must already hold their starting values when this runs.
				previousParms = BuildColorBalanceParms();
				this.ResumeLayout();
			}

			/// <summary>
			/// Puts the hue, saturation, lightness and color balance controls back to defaults:
			/// each range starts at 0, hue goes up to 180 and the others to 100, with the median at
			/// the maximum. bResetParam is true only while these writes happen.
			/// </summary>
			private void ResetImageParms()
			{
				try
				{
					this.SuspendLayout();
					bResetParam = true;
					rangeTrackBarHue.RangeMinimum = 0;
					rangeTrackBarHue.RangeMaximum = 180;
					rangeTrackBarHue.RangeMedian = 180;
					rangeTrackBarSaturation.RangeMinimum = 0;
					rangeTrackBarSaturation.RangeMaximum = 100;
					rangeTrackBarSaturation.RangeMedian = 100;
					rangeTrackBarLightness.RangeMinimum = 0;
					rangeTrackBarLightness.RangeMaximum = 100;
					rangeTrackBarLightness.RangeMedian = 100;
					radioButtonAll.Checked = true;

					rangeTrackBarRed.RangeMinimum = 0;
					rangeTrackBarRed.RangeMaximum = 100;
					rangeTrackBarRed.RangeMedian = 100;
					rangeTrackBarGreen.RangeMinimum = 0;
					rangeTrackBarGreen.RangeMaximum = 100;
					rangeTrackBarGreen.RangeMedian = 100;
					rangeTrackBarBlue.RangeMinimum = 0;
					rangeTrackBarBlue.RangeMaximum = 100;
					rangeTrackBarBlue.RangeMedian = 100;
					radioButtonMidtons.Checked = true;
					checkBoxPreserveLuminosity.Checked = true;

					bResetParam = false;
					// If a write above throws, the catch does not clear bResetParam or resume
					// layout.
					this.ResumeLayout();
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoAdvEditForm:ResetImageParms - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoAdvEditForm:ResetImageParms - Error");
				}
			}

			/// <summary>
			/// Writes an HSLParam back into the controls, setting only the RangeMinimum of each
			/// bar; the int cast truncates any fraction. This is the inverse of BuildHSLParms.
			/// </summary>
			private void ResetImageParms(HSLParam parms)
			{
				try
				{
					this.SuspendLayout();
					bResetParam = true;
					rangeTrackBarHue.RangeMinimum = (int)parms.Hue;
					rangeTrackBarSaturation.RangeMinimum = (int)parms.Saturation;
					rangeTrackBarLightness.RangeMinimum = (int)parms.Luminance;
					// A hue range with no case leaves the radio buttons as they were.
					switch(parms.hueRange)
					{
						case HueRange.All:
							radioButtonAll.Checked = true;
							break;
						case HueRange.Blue:
							radioButtonBlue.Checked = true;
							break;
						case HueRange.Cyan:
							radioButtonCyan.Checked = true;
							break;
						case HueRange.Green:
							radioButtonGreen.Checked = true;
							break;
						case HueRange.Magenta:
							radioButtonMagenta.Checked = true;
							break;
						case HueRange.Red:
							radioButtonRed.Checked = true;
							break;
						case HueRange.Yellow:
							radioButtonYellow.Checked = true;
							break;
					}
					this.ResumeLayout();
					bResetParam = false;
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoAdvEditForm:ResetImageParms - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoAdvEditForm:ResetImageParms - Error");
				}
			}

			/// <summary>
			/// Writes a ColorBalanceParam back into the controls, the inverse of
			/// BuildColorBalanceParms; here bResetParam is raised before layout is suspended.
			/// </summary>
			private void ResetImageParms(ColorBalanceParam parms)
			{
				try
				{
					bResetParam = true;
					this.SuspendLayout();
					rangeTrackBarRed.RangeMinimum = parms.Red;
					rangeTrackBarGreen.RangeMinimum = parms.Green;
					rangeTrackBarBlue.RangeMinimum = parms.Blue;
					// A transfer mode with no case leaves the mode radio buttons unchanged.
					switch(parms.TransferMode)
					{
						case TransferMode.Highlights:
							radioButtonHighlights.Checked = true;
							break;
						case TransferMode.Midtones:
							radioButtonMidtons.Checked = true;
							break;
						case TransferMode.Shadow:
							radioButtonShadow.Checked = true;
							break;
					}
					checkBoxPreserveLuminosity.Checked = parms.PreserveLuminosity;
					this.ResumeLayout();
					bResetParam = false;
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoAdvEditForm:ResetImageParms - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoAdvEditForm:ResetImageParms - Error");
				}
			}

			/// <summary>
			/// Reads the RangeMinimum of the hue, saturation and lightness bars into a new
			/// HSLParam. The first checked radio button in the order tested sets hueRange; if none
			/// is checked, hueRange keeps the value the constructor gave it.
			/// </summary>
			private HSLParam BuildHSLParms()
			{
				try
				{
					HSLParam replyParam = new HSLParam();
					replyParam.Hue = rangeTrackBarHue.RangeMinimum;
					replyParam.Saturation = rangeTrackBarSaturation.RangeMinimum;
					replyParam.Luminance = rangeTrackBarLightness.RangeMinimum;
					if (radioButtonAll.Checked)
						replyParam.hueRange = HueRange.All;
					else if (radioButtonBlue.Checked)
						replyParam.hueRange = HueRange.Blue;
					else if (radioButtonCyan.Checked)
						replyParam.hueRange = HueRange.Cyan;
					else if (radioButtonGreen.Checked)
						replyParam.hueRange = HueRange.Green;
					else if (radioButtonMagenta.Checked)
						replyParam.hueRange = HueRange.Magenta;
					else if (radioButtonRed.Checked)
						replyParam.hueRange = HueRange.Red;
					else if (radioButtonYellow.Checked)
						replyParam.hueRange = HueRange.Yellow;
					return (replyParam);
				}
				catch(Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoAdvEditForm:BuildHSLParms - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoAdvEditForm:BuildHSLParms - Error");
				}
				return (null);
			}

			/// <summary>
			/// Reads the red, green and blue RangeMinimum values, the luminosity check box and the
			/// transfer mode into a new ColorBalanceParam; Shadow is tested before Highlights and
			/// Midtones, and if none is checked the mode is left as constructed.
			/// </summary>
			private ColorBalanceParam BuildColorBalanceParms()
			{
				try
				{
					ColorBalanceParam replyParam = new ColorBalanceParam();
					replyParam.Red = rangeTrackBarRed.RangeMinimum;
					replyParam.Green = rangeTrackBarGreen.RangeMinimum;
					replyParam.Blue = rangeTrackBarBlue.RangeMinimum;
					replyParam.PreserveLuminosity = checkBoxPreserveLuminosity.Checked;
					if (radioButtonShadow.Checked)
						replyParam.TransferMode = TransferMode.Shadow;
					else if (radioButtonHighlights.Checked)
						replyParam.TransferMode = TransferMode.Highlights;
					else if (radioButtonMidtons.Checked)
						replyParam.TransferMode = TransferMode.Midtones;
					return (replyParam);
				}
				catch(Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoAdvEditForm:BuildColorBalanceParms - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoAdvEditForm:BuildColorBalanceParms - Error");
				}
				return (null);
			}

			/// <summary>
			/// Puts the shadow and border controls at their defaults. The chosen colors are held in
			/// the combo boxes' BackColor, which is where they are written.
			/// </summary>
			private void ResetShadowParms()
			{
				try
				{
					this.SuspendLayout();
					comboBoxBackColor.BackColor = System.Drawing.Color.White;
					comboBoxBorderColor.BackColor = System.Drawing.Color.Black;
					textBoxBorderWidth.Text = "0";
					textBoxShadowMargin.Text = "0";
					comboBoxShadowColor.BackColor = System.Drawing.Color.Black;
					// Index 0 is the first item in the direction list, so the list must hold at
					// least one item.
					comboBoxShadowDirection.SelectedIndex = 0;
					nudTransparency.Value = (decimal)100;
					nudShadowWidth.Value = (decimal)3;
					checkBoxBlureShadow.Checked = true;
					this.ResumeLayout();
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoEditForm:ResetShadowParms - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:ResetShadowParms - Error");
				}
			}

			/// <summary>
			/// Writes a ShadowParms back into the controls. ShadowDirection is cast to a combo
			/// index, so the list must follow the enum order.
			/// </summary>
			private void ResetShadowParms(ShadowParms parms)
			{
				try
				{
					this.SuspendLayout();
					comboBoxBackColor.BackColor = parms.BackColor;
					comboBoxBorderColor.BackColor = parms.BorderColor;
					textBoxBorderWidth.Text = parms.BorderWidth.ToString();
					textBoxShadowMargin.Text = parms.Margin.ToString();
					comboBoxShadowColor.BackColor = parms.ShadowColor;
					comboBoxShadowDirection.SelectedIndex = (int)parms.ShadowDirection;
					// NumericUpDown.Value throws ArgumentOutOfRangeException outside the control's
					// Minimum and Maximum. The catch then logs it, leaving the remaining controls
					// unset and layout suspended.
					nudTransparency.Value = (decimal)parms.ShadowTransparency;
					nudShadowWidth.Value = (decimal)parms.ShadowWidth;
					checkBoxBlureShadow.Checked = parms.SoftShadow;
					this.ResumeLayout();
				}
				catch (Exception ex)
				{
					fileLogger.Log(Level.Debug, "PhotoEditForm:ResetShadowParms - " + ex.ToString());
					fileLogger.Log(Level.Exception, "PhotoEditForm:ResetShadowParms - Error");
				}
			}
		}
}
