/*
 * Event handlers for the photo edit form's adjustment panel, where each slider is paired with a
 * numeric box. Moving a slider copies its value into the box, and the shared bFromRange flag stops
 * that box's ValueChanged handler from writing back or adjusting. AdjustImage runs once the slider
 * finishes moving or the user edits the box directly. The sharpen and red-eye buttons each fill
 * ImageParam and then call a filter manager, which reads it. The red-eye settings only mirror
 * their controls, and nothing is processed until that button is pressed.
 */
using System;
using System.Windows.Forms;

using BrileTor.ApplicationFramework;
using BrileTor.FilterManager;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoDialog
{
	public partial class PhotoBasicEditForm  : ProgressForm
	{
		/// <summary>
		/// Values run from 0 in declaration order, NoRestriction = 0 up to Square = 9.
		/// </summary>
		private enum AspectRatio {
			NoRestriction = 0, 
			AsPhoto, 
			DVD_3x4, 
			Landscape_4x6, 
			Landscape_5x7, 
			Landscape_8x10, 
			Portrait_4x6, 
			Portrait_5x7, 
			Portrait_8x10, 
			Square

		};
        
		/// <summary>
		/// Values run from 0 in declaration order, ZoomFit = 0 up to Zoom_500 = 9.
		/// </summary>
		private enum ZoomLevel {
			ZoomFit = 0, 
			ActualSize, 
			Stretch,  
			Zoom_25,
			Zoom_50, 
			Zoom_100, 
			Zoom_150, 
			Zoom_200, 
			Zoom_300, 
			Zoom_500
		};

		private void xpButtonSharpen_Click(object sender, System.EventArgs e)
		{
			try {
				// The lock serializes the lazy creation of the manager and the write to ImageParam
				// that it reads.
				lock (this) {
					if (unsharpMaskManager == null)
						unsharpMaskManager = new UnsharpenMaskManager(this);
				
					// The sharpen button uses fixed settings (threshold 0, amount 0.5, radius 5),
					// not the sharpen slider.
					UnsharpMaskParam unsharpParam = new UnsharpMaskParam();

					unsharpParam.threshold = 0;
					unsharpParam.amount = 0.5;
					unsharpParam.radius = 5;
					// ImageParam must be set before UnsharpMask is called.
					ImageParam = unsharpParam;
					unsharpMaskManager.UnsharpMask();
				}
			}
			catch (Exception ex) {
                LoggingError("PhotoBasicEditForm:xpButtonSharpen_Click - " + ex.ToString());
			}
		}

		private void rangeTrackBarBrightness_RangeChanging(object sender, System.EventArgs e)
		{
			// Set before the box changes, so the ValueChanged handler this triggers sees the flag,
			// clears it and returns without moving the slider back or processing the image
			// mid-drag.
			bFromRange = true;
			nudBrightness.Value = rangeTrackBarBrightness.RangeMinimum;
		}

		private void rangeTrackBarBrightness_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage();
		}

		private void nudBrightness_ValueChanged(object sender, System.EventArgs e)
		{
			// While bResetParam is set, edits only change the controls and trigger no image
			// adjustment.
			if (bFromRange || bResetParam)  {
				bFromRange = false;
				return;
			}
			rangeTrackBarBrightness.RangeMinimum = (int) nudBrightness.Value;

			AdjustImage();
		}

		private void rangeTrackBarContrast_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;
			nudContrast.Value = rangeTrackBarContrast.RangeMinimum;
		}

		private void rangeTrackBarContrast_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage();
		}

		private void nudContrast_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam) {
				bFromRange = false;
				return;
			}
			rangeTrackBarContrast.RangeMinimum = (int) nudContrast.Value;

			AdjustImage();
		}

		private void rangeTrackBarSharpen_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;
			nudSharpen.Value = rangeTrackBarSharpen.RangeMinimum;		
		}

		private void rangeTrackBarSharpen_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage();
		}

		private void nudSharpen_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam) {
				bFromRange = false;
				return;
			}
			rangeTrackBarSharpen.RangeMinimum = (int) nudSharpen.Value;

			AdjustImage();
		}

		private void rangeTrackBarRed_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;
			// The colour slider holds ten times the box value, so slider 15 shows 1.5 in the box.
			nudRed.Value = (decimal) rangeTrackBarRed.RangeMinimum / 10;
		}

		private void rangeTrackBarRed_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage();

		}

		private void nudRed_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam) {
				bFromRange = false;
				return;
			}
			// Going back, the box value is multiplied by 10 and truncated, so 1.57 becomes 15.
			rangeTrackBarRed.RangeMinimum = (int) (nudRed.Value * 10) ;

			AdjustImage();
		}

		private void rangeTrackBarGreen_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;

			nudGreen.Value = (decimal) rangeTrackBarGreen.RangeMinimum / 10;		
		}

		private void rangeTrackBarGreen_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage();

		}

		private void nudGreen_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam) {
				bFromRange = false;
				return;
			}
			rangeTrackBarGreen.RangeMinimum = (int) (nudGreen.Value * 10);

		
			AdjustImage();
		}

		private void rangeTrackBarBlue_RangeChanging(object sender, System.EventArgs e)
		{
			bFromRange = true;
			nudBlue.Value = (decimal) rangeTrackBarBlue.RangeMinimum / 10;
		}

		private void rangeTrackBarBlue_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage();
		}


		private void nudBlue_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromRange || bResetParam) {
				bFromRange = false;
				return;
			}

			rangeTrackBarBlue.RangeMinimum = (int) (nudBlue.Value*10) ;

			AdjustImage();
		}


		private void EyefinderEdit_SelectedPaneChanged(object sender, System.EventArgs e)
		{
			// Any selection on either after-viewer is removed before the pane switch, so it does
			// not carry over between tools.
			photoViewerAfter.DeleteSelectedObject();
			photoViewerBAAfter.DeleteSelectedObject();

			if (EyefinderEdit.SelectedPane == navPaneRedEye)
				ActivateRedEyeTool();

			else DeactivateRedEyeTool();
		}

		private void xpButtonReset_Click(object sender, System.EventArgs e)
		{
			InitRedEyeParams();
		}

		private void rangeTrackBarTolerance_RangeChanged(object sender, System.EventArgs e)
		{
			// Tolerance and percent only mirror each other, with no flag and no AdjustImage call.
			nudTolerance.Value = rangeTrackBarTolerance.RangeMinimum;
		}

		private void nudTolerance_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarTolerance.RangeMinimum = (int) nudTolerance.Value;
		}

		private void rangeTrackBarPercent_RangeChanged(object sender, System.EventArgs e)
		{
			nudPercent.Value = rangeTrackBarPercent.RangeMinimum;	
		}

		private void nudPercent_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarPercent.RangeMinimum = (int) nudPercent.Value;	
		}


		/// <summary>
		/// Removes red eye inside the selected rectangle of the tool layer (the last one drawn when
		/// none is selected), with the tolerance and percent chosen, through RedEyeManager.
		/// </summary>
		private void xpButtonRedEye_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Layer 1 of the after page holds the rectangles drawn for red-eye removal.
				BrileTor.GraphicObjects.GraphicLayer layer = AfterPage.GetLayerAt(1);
				BrileTor.GraphicObjects.GraphicObject obj = AfterPage.SelectedObjectsCount > 0 ? (BrileTor.GraphicObjects.GraphicObject)AfterPage.SelectedObjects[0]
					: (layer.ObjectCount > 0 ? layer.GetObjectAt(layer.ObjectCount - 1) : null);
				if (obj == null)
					return;
				RedEyeParams param = new RedEyeParams();
				// The rectangle is rounded and clipped to the page, so a position of (-5, 10, 50,
				// 50) on a 100 by 100 page gives a mask of (0, 10, 45, 50).
				param.mask = System.Drawing.Rectangle.Intersect(System.Drawing.Rectangle.Round(obj.Position), new System.Drawing.Rectangle(0, 0, (int)AfterPage.Width, (int)AfterPage.Height));
				param.Tolerance = (int)nudTolerance.Value;
				// Percent is sent as a fraction, so 40 in the box becomes 0.4.
				param.Percentage = (double)nudPercent.Value / 100.0;
				ImageParam = param;
				new RedEyeManager(this).RedEyeRemoval();
			}
			catch(Exception ex)
			{
				LoggingError("PhotoBasicEditForm:xpButtonRedEye_Click - " + ex.ToString());
			}
		}

		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			// The button reuses the F1 help path and passes the current mouse position.
			PhotoBasicEditForm_HelpRequested(sender, new HelpEventArgs(Control.MousePosition));
		}

		private void PhotoBasicEditForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Utils.OnHelpRequested(this, hlpevent, "ImageOperations.htm");
		}

		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}

	}
}
