/*
 * Part of the photo editing form that holds the graphic pages shown in the original, before, after
 * and before/after viewers, keeps those viewers on one zoom and rotation, and copies filter
 * settings between dialog controls and parameter objects. InitializePhotoViewers builds the pages
 * from the supplied bitmaps, and RevertPhotoViewers rebuilds the edited pages from OriginalPage or
 * BeforePage, chosen by useOriginal. Each page property disposes the page it held before taking a
 * new one, so a page passed in belongs to the form. The Build methods read the controls into a new
 * parameter object and return null after logging if anything throws. The Reset methods write
 * values back to the controls, and the color ones raise bResetParam while they do so.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using ZedGraph;
using BrileTor.ApplicationFramework;
using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;

namespace BrileTor.PhotoDialog
{
	public partial class PhotoAdvanceEditForm : BrileTor.ApplicationFramework.ProgressForm
	{

		/// <summary>
		/// Result bitmap. The setter disposes the bitmap it held before storing the new one, so a
		/// caller must not go on using a bitmap once it has been replaced here.
		/// </summary>
		public Bitmap Result
		{
			get
			{
				return newBitmap;
			}
			set
			{
				if (newBitmap != null)
				{
					newBitmap.Dispose();
				}
				newBitmap = value;
			}
		} // Result

		/// <summary>
		/// Page that the after view is rebuilt from. Assigning a new page disposes the old one, so
		/// it must not be shared with another property.
		/// </summary>
		public override BrileTor.GraphicObjects.GraphicPage SavedPage
		{
			get
			{
				return _savedPage;
			}
			set
			{
				if (_savedPage != null)
				{
					_savedPage.Dispose();
				}
				_savedPage = value;
			}
		} // SavedPage

		/// <summary>
		/// Page shown in the after viewers. Besides disposing the previous page, the setter points
		/// both after viewers at the new page.
		/// </summary>
		public override BrileTor.GraphicObjects.GraphicPage AfterPage
		{
			get
			{
				return _afterPage;
			}
			set
			{
				if (_afterPage != null)
				{
					_afterPage.Dispose();
				}
				_afterPage = value;
				// Both after viewers are repointed here because the previous page has just been
				// disposed and they would otherwise keep drawing it.
				this.photoViewerAfter.SetPage(_afterPage);
				this.photoViewerBAAfter.SetPage(_afterPage);
			}
		} // AfterPage

		/// <summary>
		/// Page built from the before bitmap; it is only set when useOriginal is false. Assigning a
		/// new page disposes the old one.
		/// </summary>
		public BrileTor.GraphicObjects.GraphicPage BeforePage
		{
			get
			{
				return _beforePage;
			}
			set
			{
				if (_beforePage != null)
				{
					_beforePage.Dispose();
				}
				_beforePage = value;
			}
		} // BeforePage

		/// <summary>
		/// Page holding the original bitmap, used as the edit source when useOriginal is true.
		/// Assigning a new page disposes the old one.
		/// </summary>
		public BrileTor.GraphicObjects.GraphicPage OriginalPage
		{
			get
			{
				return _originalPage;
			}
			set
			{
				if (_originalPage != null)
				{
					_originalPage.Dispose();
				}
				_originalPage = value;
			}
		} // OriginalPage

		#region Misc Methods

		/// <summary>
		/// Puts the default values into the unsharp mask controls (amount 0.5, threshold 0, radius
		/// 5) and the despeckle controls (adaptive on, black level 7, radius 3, white level 248).
		/// </summary>
		private void InitImageParameters()
		{
			this.nudAmount.Value = 0.5M;
			this.nudThreshold.Value = 0.0M;
			this.nudRadius.Value = 5.0M;

			this.checkBoxAdaptive.Checked = true;
			this.numericUpDownBlackLevel.Value = 7;
			this.numericUpDownRadius.Value = 3;
			this.numericUpDownWhiteLevel.Value = 248;
		} // InitImageParameters

		/// <summary>
		/// Reads the unsharp mask controls into a new parameter object. The decimal threshold is
		/// cast to int, which truncates: 2.7 becomes 2. Returns null after logging if reading
		/// fails.
		/// </summary>
		UnsharpMaskParam BuildUnsharpMaskParam()
		{
			try
			{
				UnsharpMaskParam parms = new UnsharpMaskParam();
				parms.amount = (double)this.nudAmount.Value;
				parms.radius = (double)this.nudRadius.Value;
				parms.threshold = (int)this.nudThreshold.Value;
				return parms;
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:BuildUnsharpMaskParam - " + e.ToString());
			}

			return null;
		} // BuildUnsharpMaskParam			

		/// <summary>
		/// Reads the despeckle controls into a new parameter object, casting the numeric values to
		/// int. Returns null after logging if reading fails.
		/// </summary>
		DespeckleParms BuildDespeckleParms()
		{
			try
			{
				DespeckleParms parms = new DespeckleParms();
				parms.BlackLevel = (int)this.numericUpDownBlackLevel.Value;
				parms.Adaptive = this.checkBoxAdaptive.Checked;
				parms.Recursive = this.checkBoxRecursive.Checked;
				parms.Radius = (int)this.numericUpDownRadius.Value;
				parms.WhiteLevel = (int)this.numericUpDownWhiteLevel.Value;
				return parms;
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:BuildDespeckleParms - " + e.ToString());
			}

			return null;
		} // BuildDespeckleParms

		#endregion // Misc Method

		#region Methods to Initial the base class

		void InitProgressControls()
		{
			// The progress bar fills the progress panel's width and the status bar's height and
			// sits at the left. The cancel button starts where the panel ends, at the status bar's
			// X plus the panel width.
			this.progressBarEdit.Width = this.statusBarPanelProgress.Width;
			this.progressBarEdit.Height = this.statusBarEditForm.Height;
			this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;
			this.progressBarEdit.Location = new Point(0, 0);
			this.xpButtonProgressCancel.Location = new Point(this.statusBarEditForm.Location.X + this.statusBarPanelProgress.Width, 0);
		} // InitProgressControls

		#endregion // Methods to initial the base class
		#region Methods for PhotoViewers

		/// <summary>
		/// Builds the pages for every viewer. Each source bitmap goes into its own page, sized to
		/// the bitmap, with one inactive layer holding the image. When useOriginal is true the
		/// before/after viewer shows the original page. Otherwise a separate before page is built
		/// from beforeImage. The result page is a clone of whichever source was used, with an empty
		/// active layer added on top. SavedPage keeps that page, and AfterPage gets a second clone
		/// so that each property owns and disposes its own page.
		/// </summary>
		void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
		{
			try
			{
				// Set display mode
				this.photoViewerOriginal.DisplayMode = DisplayMode.Fit;
				// Fit mode and the current rotation are set before any page is attached, so the
				// first paint already uses them.
				this.photoViewerBABefore.DisplayMode = DisplayMode.Fit;
				this.photoViewerAfter.DisplayMode = DisplayMode.Fit;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.Fit;

				this.photoViewerOriginal.Rotation = rotation;
				this.photoViewerBABefore.Rotation = rotation;
				this.photoViewerAfter.Rotation = rotation;
				this.photoViewerBAAfter.Rotation = rotation;

				// ORiginal Page
				GraphicPage oriPage = new GraphicPage(new RectangleF(new PointF(0.0f, 0.0f), new SizeF(originalImage.Width, originalImage.Height)));
				GraphicImage photoOriginalImage = new GraphicImage(originalImage);
				GraphicLayer oriLayer = new GraphicLayer();
				oriLayer.IsActive = false;
				oriLayer.AddObject(photoOriginalImage);
				oriPage.AddLayer(oriLayer);
				// Going through the property disposes any original page left from an earlier call.
				this.OriginalPage = oriPage;
				this.photoViewerOriginal.Page = this.OriginalPage;

				// Result Page
				GraphicPage resultPage;
				// The viewer pages and tabs differ by source: with useOriginal no before page is
				// built, which matches InitTabPages leaving out the Before tab.
				if (useOriginal)
				{
					this.photoViewerBABefore.Page = this.OriginalPage;
					resultPage = (GraphicPage)this.OriginalPage.Clone();
				}
				else
				{
					GraphicPage originalPage = new GraphicPage(new RectangleF(new PointF(0.0f, 0.0f), new SizeF(beforeImage.Width, beforeImage.Height)));
					// Reuses the image and layer variables from the original page to build the
					// before page. The original page keeps the objects it was given.
					photoOriginalImage = new GraphicImage(beforeImage);
					oriLayer = new GraphicLayer();
					oriLayer.IsActive = false;
					oriLayer.AddObject(photoOriginalImage);
					originalPage.AddLayer(oriLayer);
					this.BeforePage = originalPage;

					this.photoViewerBefore.Page = this.BeforePage;
					this.photoViewerBefore.DisplayMode = DisplayMode.Fit;
					this.photoViewerBefore.Rotation = rotation;
					this.photoViewerBABefore.Page = this.BeforePage;
					resultPage = (GraphicPage)this.BeforePage.Clone();
				}

				// Situity Layer
				GraphicLayer situityLayer = new GraphicLayer();
				// An empty active layer is added above the image layer so that edits go onto a
				// separate layer and the image layer stays inactive.
				situityLayer.IsActive = true;
				resultPage.AddLayer(situityLayer);
				// Layer 1 is the layer just added; the cloned page already holds the image layer
				// before it.
				resultPage.ActiveLayerNumber = 1;
				this.SavedPage = resultPage;
				this.AfterPage = (GraphicPage)this.SavedPage.Clone();
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:InitializePhotoViewers - " + e.ToString());
			}
		} // InitializePhotoViewers

		/// <summary>
		/// Throws away all edits. Fresh SavedPage and AfterPage pages are built from the unedited
		/// source page, each with its own new active layer, and the property setters dispose the
		/// edited pages. OK is disabled and the color controls return to their defaults. The clone
		/// tool is restarted if its pane is showing, and then the visible tab is repainted.
		/// </summary>
		void RevertPhotoViewers()
		{
			try
			{
				GraphicPage blankPage, resultPage;

				if (useOriginal)
				{
					// Two separate clones are made because SavedPage and AfterPage each dispose
					// the page they hold when it is replaced.
					blankPage = (GraphicPage)this.OriginalPage.Clone();
					resultPage = (GraphicPage)this.OriginalPage.Clone();
				}
				else
				{
					blankPage = (GraphicPage)this.BeforePage.Clone();
					resultPage = (GraphicPage)this.BeforePage.Clone();
				}

				GraphicLayer situityLayer = new GraphicLayer();
				situityLayer.IsActive = true;
				blankPage.AddLayer(situityLayer);
				blankPage.ActiveLayerNumber = 1;

				GraphicLayer situityLayer1 = new GraphicLayer();
				situityLayer1.IsActive = true;
				resultPage.AddLayer(situityLayer1);
				resultPage.ActiveLayerNumber = 1;


				this.SavedPage = resultPage;
				this.AfterPage = blankPage;

				this.photoViewerAfter.DisplayMode = DisplayMode.Fit;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.Fit;
				this.photoViewerBABefore.DisplayMode = DisplayMode.Fit;
				this.photoViewerBefore.DisplayMode = DisplayMode.Fit;
				this.photoViewerOriginal.DisplayMode = DisplayMode.Fit;

				// OK is disabled because after a revert there is no edit to accept.
				this.xpButtonOk.Enabled = false;
				ResetImageParms();
				if (EyefinderEdit.SelectedPane == this.navPaneClone)
				{
					this.StartCloneTool();
				}
				this.RefreshActivePanels();
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:RevertPhotoViewers - " + e.ToString());
			}
		} // RevertPhotoViewers

		/// <summary>
		/// Applies the zoom chosen in the combo box to all five viewers. The selected index is cast
		/// straight to ZoomLevel, so the combo items must be in the same order as the enum. Every
		/// viewer is first put in NoFit; the fit, actual size and stretch choices then change the
		/// mode, while the percentage choices keep NoFit and only set the factor. For example,
		/// Zoom_150 leaves NoFit with a factor of 1.5.
		/// </summary>
		void ViewZoom()
		{
			try
			{
				this.photoViewerAfter.DisplayMode = DisplayMode.NoFit;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.NoFit;
				this.photoViewerBABefore.DisplayMode = DisplayMode.NoFit;
				this.photoViewerBefore.DisplayMode = DisplayMode.NoFit;
				this.photoViewerOriginal.DisplayMode = DisplayMode.NoFit;

				switch ((ZoomLevel)this.comboBoxZoom.SelectedIndex)
				{
					case ZoomLevel.ZoomFit:
						this.photoViewerAfter.DisplayMode = DisplayMode.Fit;
						this.photoViewerBAAfter.DisplayMode = DisplayMode.Fit;
						this.photoViewerBABefore.DisplayMode = DisplayMode.Fit;
						this.photoViewerBefore.DisplayMode = DisplayMode.Fit;
						this.photoViewerOriginal.DisplayMode = DisplayMode.Fit;
						break;

					// ActualSize sets each viewer's factor to 1.0 and switches to ZoomFactor mode.
					case ZoomLevel.ActualSize:
						this.photoViewerAfter.ZoomFactor = 1.0f;
						this.photoViewerBAAfter.ZoomFactor = 1.0f;
						this.photoViewerBABefore.ZoomFactor = 1.0f;
						this.photoViewerBefore.ZoomFactor = 1.0f;
						this.photoViewerOriginal.ZoomFactor = 1.0f;
						this.photoViewerAfter.DisplayMode = DisplayMode.ZoomFactor;
						this.photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFactor;
						this.photoViewerBABefore.DisplayMode = DisplayMode.ZoomFactor;
						this.photoViewerBefore.DisplayMode = DisplayMode.ZoomFactor;
						this.photoViewerOriginal.DisplayMode = DisplayMode.ZoomFactor;
						break;

					case ZoomLevel.Stretch:
						this.photoViewerAfter.DisplayMode = DisplayMode.Stretch;
						this.photoViewerBAAfter.DisplayMode = DisplayMode.Stretch;
						this.photoViewerBABefore.DisplayMode = DisplayMode.Stretch;
						this.photoViewerBefore.DisplayMode = DisplayMode.Stretch;
						this.photoViewerOriginal.DisplayMode = DisplayMode.Stretch;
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
						this.photoViewerAfter.ZoomFactor = 1.0f;
						this.photoViewerBAAfter.ZoomFactor = 1.0f;
						this.photoViewerBABefore.ZoomFactor = 1.0f;
						this.photoViewerBefore.ZoomFactor = 1.0f;
						this.photoViewerOriginal.ZoomFactor = 1.0f;
						break;

					case ZoomLevel.Zoom_150:
						this.photoViewerAfter.ZoomFactor = 1.5f;
						this.photoViewerBAAfter.ZoomFactor = 1.5f;
						this.photoViewerBABefore.ZoomFactor = 1.5f;
						this.photoViewerBefore.ZoomFactor = 1.5f;
						this.photoViewerOriginal.ZoomFactor = 1.5f;
						break;

					case ZoomLevel.Zoom_200:
						this.photoViewerAfter.ZoomFactor = 2.0f;
						this.photoViewerBAAfter.ZoomFactor = 2.0f;
						this.photoViewerBABefore.ZoomFactor = 2.0f;
						this.photoViewerBefore.ZoomFactor = 2.0f;
						this.photoViewerOriginal.ZoomFactor = 2.0f;
						break;

					case ZoomLevel.Zoom_300:
						this.photoViewerAfter.ZoomFactor = 3.0f;
						this.photoViewerBAAfter.ZoomFactor = 3.0f;
						this.photoViewerBABefore.ZoomFactor = 3.0f;
						this.photoViewerBefore.ZoomFactor = 3.0f;
						this.photoViewerOriginal.ZoomFactor = 3.0f;
						break;

					case ZoomLevel.Zoom_500:
						this.photoViewerAfter.ZoomFactor = 5.0f;
						this.photoViewerBAAfter.ZoomFactor = 5.0f;
						this.photoViewerBABefore.ZoomFactor = 5.0f;
						this.photoViewerBefore.ZoomFactor = 5.0f;
						this.photoViewerOriginal.ZoomFactor = 5.0f;
						break;
				}
				this.RefreshActivePanels();
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:ViewZoom - " + e.ToString());
			}
		} // ViewZoom

		/// <summary>
		/// Steps each viewer's own zoom factor by 0.1 in NoFit mode. From 1.0, two zoom-ins give
		/// 1.2. Because each factor is stepped separately, viewers whose factors differed keep that
		/// difference.
		/// </summary>
		void ZoomPhotoViewers(bool bZoomIn)
		{
			try
			{
				this.photoViewerAfter.DisplayMode = DisplayMode.NoFit;
				this.photoViewerBAAfter.DisplayMode = DisplayMode.NoFit;
				this.photoViewerBABefore.DisplayMode = DisplayMode.NoFit;
				this.photoViewerBefore.DisplayMode = DisplayMode.NoFit;
				this.photoViewerOriginal.DisplayMode = DisplayMode.NoFit;

				if (bZoomIn)
				{
					this.photoViewerAfter.ZoomFactor = this.photoViewerAfter.ZoomFactor + 0.1f;
					this.photoViewerBAAfter.ZoomFactor = this.photoViewerBAAfter.ZoomFactor + 0.1f;
					this.photoViewerBABefore.ZoomFactor = this.photoViewerBABefore.ZoomFactor + 0.1f;
					this.photoViewerBefore.ZoomFactor = this.photoViewerBefore.ZoomFactor + 0.1f;
					this.photoViewerOriginal.ZoomFactor = this.photoViewerOriginal.ZoomFactor + 0.1f;
				}
				else
				{
					this.photoViewerAfter.ZoomFactor = this.photoViewerAfter.ZoomFactor - 0.1f;
					this.photoViewerBAAfter.ZoomFactor = this.photoViewerBAAfter.ZoomFactor - 0.1f;
					this.photoViewerBABefore.ZoomFactor = this.photoViewerBABefore.ZoomFactor - 0.1f;
					this.photoViewerBefore.ZoomFactor = this.photoViewerBefore.ZoomFactor - 0.1f;
					this.photoViewerOriginal.ZoomFactor = this.photoViewerOriginal.ZoomFactor - 0.1f;
				}
				this.RefreshActivePanels();
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:ZoomPhotoViewers - " + e.ToString());
			}
		} // ZoomPhotoViewers

		/// <summary>
		/// Turns all viewers a further 90 degrees. The modulo keeps the angle in 0 to 270: 270 + 90
		/// = 360 wraps to 0.
		/// </summary>
		void RotatePhotoViewers()
		{
			try
			{
				rotation += 90.0f; // rotate view 90 degree
				rotation = rotation % 360.0f;
				this.photoViewerAfter.Rotation = rotation;
				this.photoViewerBAAfter.Rotation = rotation;
				this.photoViewerBABefore.Rotation = rotation;
				this.photoViewerBefore.Rotation = rotation;
				this.photoViewerOriginal.Rotation = rotation;
				this.RefreshActivePanels();
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:RotatePhotoViewers - " + e.ToString());
			}

		} // RotatePhotoViewers

		/// <summary>
		/// Repaints only the selected tab page and its children. The other tabs are left alone
		/// until they are shown.
		/// </summary>
		void RefreshActivePanels()
		{
			if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
			{
				this.tabPageAfter.Invalidate(true);
			}
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBefore)
			{
				this.tabPageBefore.Invalidate(true);
			}
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
			{
				this.tabPageBeforeAfter.Invalidate(true);
			}
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageOriginal)
			{
				this.tabPageOriginal.Invalidate(true);
			}

		} // RefreshActivePanels


		/// <summary>
		/// Invalidates the whole form and its children while holding the form's lock, so this call
		/// is serialised with any other code that locks on the form.
		/// </summary>
		void UpdatePreviewPans()
		{
			try
			{
				lock (this)
				{
					this.Invalidate(true);
				}
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:UpdatePreviewPans - " + e.ToString());
			}
		} // UpdatePreviewPans

		/// <summary>
		/// Same as the overload above, but only the given rectangle is invalidated.
		/// </summary>
		void UpdatePreviewPans(Rectangle rect)
		{
			try
			{
				lock (this)
				{
					this.Invalidate(rect, true);
				}
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:UpdatePreviewPans2 - " + e.ToString());
			}
		} // UpdatePreviewPans

		/// <summary>
		/// Rebuilds the tab list in a fixed order (Original, Before, After, Before/After) and
		/// selects Before/After. The Before tab is added only when a separate before image is used.
		/// The current color balance settings are stored in previousParms as the starting snapshot.
		/// </summary>
		void InitTabPages()
		{
			this.SuspendLayout();
			this.tabControlEditPhoto.TabPages.Clear();
			this.tabControlEditPhoto.TabPages.Add(this.tabPageOriginal);
			if (!useOriginal)
			{
				this.tabControlEditPhoto.TabPages.Add(this.tabPageBefore);
			}
			this.tabControlEditPhoto.TabPages.Add(this.tabPageAfter);
			this.tabControlEditPhoto.TabPages.Add(this.tabPageBeforeAfter);
			this.tabControlEditPhoto.SelectedTab = this.tabPageBeforeAfter;
			this.previousParms = this.BuildColorBalanceParms();
			this.ResumeLayout();

		} // InitTabPages
		#endregion // Methods for PhotoViewers

		#region Methods for Color Balance Control

		/// <summary>
		/// Sets the HSL and color balance controls to their defaults while bResetParam is raised.
		/// Each slider's value is carried in RangeMinimum, which the Build methods read, so every
		/// slider starts at 0. Hue runs to 180 and the others to 100. Hue range is set to All,
		/// transfer mode to Midtones and preserve luminosity is checked.
		/// </summary>
		void ResetImageParms()
		{
			try
			{
				this.SuspendLayout();
				this.bResetParam = true;
				this.rangeTrackBarHue.RangeMinimum = 0;
				this.rangeTrackBarHue.RangeMaximum = 180;
				this.rangeTrackBarHue.RangeMedian = 180;

				this.rangeTrackBarSaturation.RangeMinimum = 0;
				this.rangeTrackBarSaturation.RangeMaximum = 100;
				this.rangeTrackBarSaturation.RangeMedian = 100;

				this.rangeTrackBarLightness.RangeMinimum = 0;
				this.rangeTrackBarLightness.RangeMaximum = 100;
				this.rangeTrackBarLightness.RangeMedian = 100;

				this.radioButtonAll.Checked = true;

				this.rangeTrackBarRed.RangeMinimum = 0;
				this.rangeTrackBarRed.RangeMaximum = 100;
				this.rangeTrackBarRed.RangeMedian = 100;

				this.rangeTrackBarGreen.RangeMinimum = 0;
				this.rangeTrackBarGreen.RangeMaximum = 100;
				this.rangeTrackBarGreen.RangeMedian = 100;

				this.rangeTrackBarBlue.RangeMinimum = 0;
				this.rangeTrackBarBlue.RangeMaximum = 100;
				this.rangeTrackBarBlue.RangeMedian = 100;

				this.radioButtonMidtons.Checked = true;
				this.checkBoxPreserveLuminosity.Checked = true;

				// bResetParam is only cleared here when nothing above throws; after an exception
				// it stays set.
				this.bResetParam = false;
				this.ResumeLayout();
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:ResetImageParms - " + e.ToString());
			}
		} // ResetImageParms

		/// <summary>
		/// Puts a stored HSL setting back into the controls. Only RangeMinimum, which is the value,
		/// is written; the maxima set by the default reset stay as they were. A hue range that
		/// matches no case leaves the radio buttons unchanged.
		/// </summary>
		void ResetImageParms(HSLParam parms)
		{
			try
			{
				this.SuspendLayout();
				this.bResetParam = true;
				this.rangeTrackBarHue.RangeMinimum = (int)parms.Hue;
				this.rangeTrackBarSaturation.RangeMinimum = (int)parms.Saturation;
				this.rangeTrackBarLightness.RangeMinimum = (int)parms.Luminance;
				switch (parms.hueRange)
				{
					case HueRange.All:
						this.radioButtonAll.Checked = true;
						break;

					case HueRange.Blue:
						this.radioButtonBlue.Checked = true;
						break;

					case HueRange.Cyan:
						this.radioButtonCyan.Checked = true;
						break;

					case HueRange.Green:
						this.radioButtonGreen.Checked = true;
						break;

					case HueRange.Magenta:
						this.radioButtonMagenta.Checked = true;
						break;

					case HueRange.Red:
						this.radioButtonRed.Checked = true;
						break;

					case HueRange.Yellow:
						this.radioButtonYellow.Checked = true;
						break;
				}
				this.ResumeLayout();
				this.bResetParam = false;
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:ResetImageParms2 - " + e.ToString());
			}
		} // ResetImageParms

		/// <summary>
		/// Puts a stored color balance setting back into the red, green and blue values, the
		/// transfer mode radio buttons and preserve luminosity, with bResetParam raised during the
		/// writes.
		/// </summary>
		void ResetImageParms(ColorBalanceParam parms)
		{
			try
			{
				this.bResetParam = true;
				this.SuspendLayout();
				this.rangeTrackBarRed.RangeMinimum = (int)parms.Red;
				this.rangeTrackBarGreen.RangeMinimum = (int)parms.Green;
				this.rangeTrackBarBlue.RangeMinimum = (int)parms.Blue;
				switch (parms.TransferMode)
				{
					case TransferMode.Highlights:
						this.radioButtonHighlights.Checked = true;
						break;

					case TransferMode.Midtones:
						this.radioButtonMidtons.Checked = true;
						break;

					case TransferMode.Shadow:
						this.radioButtonShadow.Checked = true;
						break;
				}
				this.checkBoxPreserveLuminosity.Checked = parms.PreserveLuminosity;
				this.ResumeLayout();
				this.bResetParam = false;
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:ResetImageParms3 - " + e.ToString());
			}

		} // ResetImageParms

		/// <summary>
		/// Reads the HSL sliders and the checked hue range radio button into a new parameter. The
		/// buttons are tested in a fixed order and the first checked one wins. If none is checked,
		/// hueRange keeps whatever value a new HSLParam starts with.
		/// </summary>
		HSLParam BuildHSLParms()
		{
			try
			{
				HSLParam parms = new HSLParam();

				parms.Hue = (int)this.rangeTrackBarHue.RangeMinimum;
				parms.Saturation = (int)this.rangeTrackBarSaturation.RangeMinimum;
				parms.Luminance = (int)this.rangeTrackBarLightness.RangeMinimum;

				if (this.radioButtonAll.Checked)
				{
					parms.hueRange = HueRange.All;
				}
				else if (this.radioButtonBlue.Checked)
				{
					parms.hueRange = HueRange.Blue;
				}
				else if (this.radioButtonCyan.Checked)
				{
					parms.hueRange = HueRange.Cyan;
				}
				else if (this.radioButtonGreen.Checked)
				{
					parms.hueRange = HueRange.Green;
				}
				else if (this.radioButtonMagenta.Checked)
				{
					parms.hueRange = HueRange.Magenta;
				}
				else if (this.radioButtonRed.Checked)
				{
					parms.hueRange = HueRange.Red;
				}
				else if (this.radioButtonYellow.Checked)
				{
					parms.hueRange = HueRange.Yellow;
				}
				return parms;
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:BuildHSLParms - " + e.ToString());
			}
			return null;
		} // BuildHSLParms

		/// <summary>
		/// Reads the color balance sliders, preserve luminosity and the transfer mode into a new
		/// parameter. Shadow is tested first, then Highlights, then Midtones. If none is checked,
		/// TransferMode keeps the value it has in a new ColorBalanceParam.
		/// </summary>
		ColorBalanceParam BuildColorBalanceParms()
		{

			try
			{
				ColorBalanceParam parms = new ColorBalanceParam();
				parms.Red = (int)this.rangeTrackBarRed.RangeMinimum;
				parms.Green = (int)this.rangeTrackBarGreen.RangeMinimum;
				parms.Blue = (int)this.rangeTrackBarBlue.RangeMinimum;
				parms.PreserveLuminosity = this.checkBoxPreserveLuminosity.Checked;

				if (this.radioButtonShadow.Checked)
				{
					parms.TransferMode = TransferMode.Shadow;
				}
				else if (this.radioButtonHighlights.Checked)
				{
					parms.TransferMode = TransferMode.Highlights;
				}
				else if (this.radioButtonMidtons.Checked)
				{
					parms.TransferMode = TransferMode.Midtones;
				}
				return parms;
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:BuildColorBalanceParms - " + e.ToString());
			}
			return null;
		} // BuildColorBalanceParms

		#endregion // Methods for Color Balance Control

		#region Methods for Shadow Control

		/// <summary>
		/// Puts the default shadow settings into the controls. The chosen colors are stored as the
		/// color combo boxes' BackColor, which BuildShadowParms reads back.
		/// </summary>
		void ResetShadowParms()
		{
			try
			{
				this.SuspendLayout();
				this.comboBoxBackColor.BackColor = Color.White;
				this.comboBoxBorderColor.BackColor = Color.Black;
				this.textBoxBorderWidth.Text = "0";
				this.textBoxShadowMargin.Text = "0";
				this.comboBoxShadowColor.BackColor = Color.Black;
				this.comboBoxShadowDirection.SelectedIndex = 0;
				this.nudTransparency.Value = 100;
				this.nudShadowWidth.Value = 3;
				this.checkBoxBlureShadow.Checked = true;
				this.ResumeLayout();
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:ResetShadowParms - " + e.ToString());
			}
		} // ResetShadowParms

		/// <summary>
		/// Puts a stored shadow setting into the controls. A direction outside the combo's item
		/// range, or a transparency or width outside the numeric boxes' limits, throws
		/// ArgumentOutOfRangeException. The exception is logged, and the controls after it are left
		/// unchanged.
		/// </summary>
		void ResetShadowParms(ShadowParms parms)
		{
			try
			{
				this.SuspendLayout();
				this.comboBoxBackColor.BackColor = parms.BackColor;
				this.comboBoxBorderColor.BackColor = parms.BorderColor;
				this.textBoxBorderWidth.Text = parms.BorderWidth.ToString();
				this.textBoxShadowMargin.Text = parms.Margin.ToString();
				this.comboBoxShadowColor.BackColor = parms.ShadowColor;
				this.comboBoxShadowDirection.SelectedIndex = parms.ShadowDirection;
				this.nudTransparency.Value = (decimal)parms.ShadowTransparency;
				this.nudShadowWidth.Value = (decimal)parms.ShadowWidth;
				this.checkBoxBlureShadow.Checked = parms.SoftShadow;
				this.ResumeLayout();
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:ResetShadowParms2 - " + e.ToString());
			}
		} // ResetShadowParms

		/// <summary>
		/// Reads the shadow controls into a new parameter, taking colors from the combo boxes'
		/// BackColor. The border width and margin text boxes are parsed with Convert.ToInt32, so
		/// text that is not a whole number throws, the error is logged and null is returned.
		/// Preview is always cleared.
		/// </summary>
		ShadowParms BuildShadowParms()
		{
			try
			{
				ShadowParms parms = new ShadowParms();
				parms.BackColor = this.comboBoxBackColor.BackColor;
				parms.BorderColor = this.comboBoxBorderColor.BackColor;
				parms.BorderWidth = Convert.ToInt32(this.textBoxBorderWidth.Text);
				parms.Margin = Convert.ToInt32(this.textBoxShadowMargin.Text);
				parms.ShadowColor = this.comboBoxShadowColor.BackColor;
				parms.ShadowDirection = this.comboBoxShadowDirection.SelectedIndex;
				parms.ShadowTransparency = (double)this.nudTransparency.Value;
				parms.ShadowWidth = (int)this.nudShadowWidth.Value;
				parms.SoftShadow = this.checkBoxBlureShadow.Checked;
				parms.Preview = false;
				return parms;
			}
			catch (Exception e)
			{
				LoggingError("PhotoAdvanceEditForm:BuildShadowParms - " + e.ToString());
				return null;
			}
		} // BuildShadowParms

		#endregion // Methods for Shadow Control

		/// <summary>
		/// Lays out the form after a resize. The bottom group stays 100 high and the left group
		/// takes the remaining height. The buttons are placed from the bottom group's right edge in
		/// 100-pixel steps: with a width of 800, Help is at 690, Cancel 590, OK 490, Redo 390 and
		/// Undo 290.
		/// </summary>
		void ResizeControls()
		{
			// adjust Height
			int newHeight = this.Height - 100;
			this.groupBoxBottom.Height = 100;
			this.groupBoxLeft.Height = newHeight;
			// adjust xpButton Position
			int y = this.xpButtonCancel.Location.Y;
			this.xpButtonHelp.Location = new Point(this.groupBoxBottom.Width - 110, y);
			this.xpButtonCancel.Location = new Point(this.groupBoxBottom.Width - 165 - 45, y);
			this.xpButtonOk.Location = new Point(this.groupBoxBottom.Width - 220 - 90, y);
			this.xpButtonRedo.Location = new Point(this.groupBoxBottom.Width - 275 - 135, y);
			this.xpButtonUndo.Location = new Point(this.groupBoxBottom.Width - 330 - 180, y);
			// adjust group box before & after size
			int newWitdth = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width) / 2;
			this.groupBoxBeforeAfterLeft.Width = newWitdth;
			this.groupBoxBeforeAfterRight.Width = newWitdth;
		} // ResizeControls

		/// <summary>
		/// Sets the Redo button from the command manager's redo state. Undo, OK and Revert are
		/// enabled only while there is an edit to undo.
		/// </summary>
		void CheckUndoRedoStatus()
		{
			// decide the button - redo, undo - status
			this.xpButtonRedo.Enabled = this.commandManager.Redoable;
			this.xpButtonUndo.Enabled = this.commandManager.Undoable;
			this.xpButtonOk.Enabled = this.commandManager.Undoable;
			this.xpButtonRevert.Enabled = this.commandManager.Undoable;
		} // CheckUndoRedoStatus

	} // class PhotoAdvanceEditForm




}
