using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

using BrileTor.ApplicationFramework;
using BrileTor.ExtendedInterface;
using BrileTor.SystemFramework;

using TD.Eyefinder;

namespace BrileTor.PhotoDialog
{
    /// <summary>
    /// Photo Dialog that provide control of the lighting aspects of the photo image.
    /// This form deal with certain concepts like RGB Balancing and HSL Adjusting
    /// and Red eye removal.
    /// </summary>
    public partial class PhotoLightingEffectForm : ProgressForm
    {
        /// <summary>
        /// Zoom choices for the photo view. ZoomFit, ActualSize and Stretch are modes, and the
        /// Zoom_ values are fixed percentages.
        /// </summary>
        private enum ZoomLevel
        {
            ZoomFit,
            ActualSize,
            Stretch,
            Zoom_25,
            Zoom_50,
            Zoom_100,
            Zoom_150,
            Zoom_200,
            Zoom_300,
            Zoom_500,
        }

        /// <summary>
        /// When user changes the saturation level, display on the actual text box and
        /// possibly change the slider so that it shows the actual text box value.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void rangeTrackBarSaturation_RangeChanging(object sender, EventArgs e)
        {
            // Setting the number box below raises its ValueChanged event. This flag makes that
            // handler skip, so the slider is not written back and the image is not redrawn on
            // every drag step. The handler clears the flag again.
            bFromRange = true;

            //	...Update the text boxes
            nudSaturation.Value = (decimal)rangeTrackBarSaturation.RangeMinimum;
        }
        /// <summary>
        /// When user releases a change to the saturation level, do the actual adjustment
        /// on the actual image.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void rangeTrackBarSaturation_RangeChanged(object sender, EventArgs e)
        {
            // The HSL adjustment runs only when the drag is released, not during RangeChanging.
            // This keeps the image work to once per gesture.
            AdjustHSL();
        }

        /// <summary>
        /// When user changes the saturation level, display on the slider and
        /// possibly show the actual raw change to the image.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void nudSaturation_ValueChanged(object sender, EventArgs e)
        {
            // Both guards stop a circular update. bFromRange means the slider has just written
            // this value. bResetParam suppresses adjustment while parameters are being reset. Only
            // bFromRange is cleared here, so it covers exactly one ValueChanged.
            if (bFromRange || bResetParam)
            {
                //	...It's already changed.
                bFromRange = false;
                // The image is not adjusted on this path. For slider edits, the adjustment runs
                // once in RangeChanged when the drag is released.
                return;
            }

            // The number box is the source of this change. Setting RangeMinimum brings the slider
            // into step. AdjustHSL is then called directly, because it is not known from this code
            // whether the assignment raises RangeChanged.
            rangeTrackBarSaturation.RangeMinimum = (int)nudSaturation.Value;
            AdjustHSL();
        }

        /// <summary>
        /// When user changes the lightness level, display on the last textbox and
        /// possibly change the slider so that it shows the text box value.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void rangeTrackBarLightness_RangeChanging(object sender, EventArgs e)
        {
            // Same rule as the saturation slider. Mark the number box update as coming from the
            // slider, so nudLightness_ValueChanged neither feeds it back nor redraws.
            bFromRange = true;

            nudLightness.Value = (decimal)rangeTrackBarLightness.RangeMinimum;
        }
        /// <summary>
        /// When user releases the change of lightness level, do the actual adjustment
        /// on the image.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void rangeTrackBarLightness_RangeChanged(object sender, EventArgs e)
        {
            AdjustHSL();
        }

        /// <summary>
        /// When user changes the lightness level textbox, display on the slider and
        /// possibly change the image to reflex the change. (this is because the
        /// update form the textbox does not
        /// have a range.)
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void nudLightness_ValueChanged(object sender, EventArgs e)
        {
            // Skip if the slider caused this change or a reset is in progress. Clearing bFromRange
            // here consumes the one-shot flag set by the slider.
            if (bFromRange || bResetParam)
            {
                //	...It's already changed.
                bFromRange = false;
                return;
            }

            // A typed value has no drag and release, so the slider is synced and the HSL
            // adjustment runs straight away.
            rangeTrackBarLightness.RangeMinimum = (int)nudLightness.Value;
            AdjustHSL();
        }

        /// <summary>
        /// When user changes the balance in red area, display on the textbox.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void rangeTrackBarRed_RangeChanging(object sender, EventArgs e)
        {
            // Flag that the next nudRed change comes from this slider. This stops
            // nudRed_ValueChanged from writing back to the slider and redrawing during the drag.
            bFromRange = true;

            //	...Update the text boxes
            nudRed.Value = (decimal)rangeTrackBarRed.RangeMinimum;
        }
        /// <summary>
        /// When user releases the change of red channel, do the actual adjustment
        /// on the image.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void rangeTrackBarRed_RangeChanged(object sender, EventArgs e)
        {
            AdjustColorBalance();
        }

        /// <summary>
        /// When user changes the red channel value, display on the slider and
        /// possibly update the image.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void nudRed_ValueChanged(object sender, EventArgs e)
        {
            // Guard against the loop between slider and number box. bFromRange is one-shot and is
            // cleared on the first ValueChanged that sees it.
            if (bFromRange || bResetParam)
            {
                //	...It's already changed.
                bFromRange = false;
                return;
            }

            // Sync the slider from the typed value, then apply the colour balance at once, since a
            // number box edit has no release event.
            rangeTrackBarRed.RangeMinimum = (int)nudRed.Value;
            AdjustColorBalance();
        }

        /// <summary>
        /// When user changes the value in green area, display on the textbox and
        /// possibly change the slider.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void rangeTrackBarGreen_RangeChanging(object sender, EventArgs e)
        {
            // One-shot flag so nudGreen_ValueChanged ignores this programmatic update.
            bFromRange = true;

            //	...Update the text boxes
            nudGreen.Value = (decimal)rangeTrackBarGreen.RangeMinimum;
        }
        /// <summary>
        /// When the value of the green channel has been actually changed.
        /// Do the color modification on the image.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void rangeTrackBarGreen_RangeChanged(object sender, EventArgs e)
        {
            AdjustColorBalance();
        }

        /// <summary>
        /// When user changes the value in the green area, display on the slider as
        /// well as update the image to reflex the change.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void nudGreen_ValueChanged(object sender, EventArgs e)
        {
            // Skip when the slider set the value or parameters are being reset. Only the slider
            // flag is cleared here.
            if (bFromRange || bResetParam)
            {
                //	...It's already changed.
                bFromRange = false;
                return;
            }

            // Mirror the typed value onto the slider and apply the balance immediately.
            rangeTrackBarGreen.RangeMinimum = (int)nudGreen.Value;
            AdjustColorBalance();
        }

        /// <summary>
        /// When user changes the value in blue area, display on the textbox and
        /// possibly change the slider.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void rangeTrackBarBlue_RangeChanging(object sender, EventArgs e)
        {
            // One-shot flag so nudBlue_ValueChanged ignores this programmatic update.
            bFromRange = true;


            //	...Update the text boxes
            nudBlue.Value = (decimal)rangeTrackBarBlue.RangeMinimum;
        }
        /// <summary>
        /// When the user releases the change in Blue channel, update the image, so
        /// that it reflex the change.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void rangeTrackBarBlue_RangeChanged(object sender, EventArgs e)
        {
            AdjustColorBalance();
        }

        /// <summary>
        /// When user changes the value in blue area, display on the slider and
        /// possibly change the image.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void nudBlue_ValueChanged(object sender, EventArgs e)
        {
            // Skip when the slider set the value or parameters are being reset. Only the slider
            // flag is cleared here.
            if (bFromRange || bResetParam)
            {
                //	...It's already changed.
                bFromRange = false;
                return;
            }

            // Mirror the typed value onto the slider and apply the balance immediately.
            rangeTrackBarBlue.RangeMinimum = (int)nudBlue.Value;
            AdjustColorBalance();
        }

        /// <summary>
        /// When user selects the navigation pane, make sure the right action from
        /// users point of view.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void EyefinderEdit_SelectedPaneChanged(object sender, EventArgs e)
        {
            // Any selected object on either after view is removed before the pane switch. This way
            // nothing selected in one mode carries into the next.
            photoViewerAfter.DeleteSelectedObject();
            photoViewerBAAfter.DeleteSelectedObject();
            if (EyefinderEdit.SelectedPane == navPaneRGB)
            {
                // Entering the RGB pane records the current colour balance parameters as
                // previousParms. It acts as the reference state for this mode.
                previousParms = BuildColorBalanceParms();
            }
            else if (EyefinderEdit.SelectedPane == navPaneHSL)
            {
                // Entering the HSL pane records the HSL parameters as the reference instead.
                // previousParms only ever holds the parameters of the last entered RGB or HSL
                // pane.
                previousParms = BuildHSLParms();
            }
            else if (EyefinderEdit.SelectedPane == navPaneClone)
            {
                // Entering the clone pane starts the clone tool at once. The button handler below
                // gives the same action on demand. previousParms is left unchanged here.
                StartCloneTool();
            }
        }

        /// <summary>
        /// When user press the clone button, do it.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void xpButtonStartClone_Click(object sender, EventArgs e)
        {
            StartCloneTool();
        }

        /// <summary>
        /// When the radio button is selected make the cloning tool size reflective.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void radioButtonFine_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the radio button being unchecked and the one being
            // checked. So SetCloneSize may run twice per selection and must read the current
            // state, not the sender.
            SetCloneSize();
        }
        /// <summary>
        /// When the radio button is selected make the cloning tool size reflective.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void radioButtonSmall_CheckedChanged(object sender, EventArgs e)
        {
            SetCloneSize();
        }
        /// <summary>
        /// When the radio button is selected make the cloning tool size reflective.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void radioButtonMedium_CheckedChanged(object sender, EventArgs e)
        {
            SetCloneSize();
        }
        /// <summary>
        /// When the radio button is selected make the cloning tool size reflective.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void radioButtonLarge_CheckedChanged(object sender, EventArgs e)
        {
            SetCloneSize();
        }
        /// <summary>
        /// When the radio button is selected make the cloning tool size reflective.
        /// </summary>
        /// <param name="sender">The sender is the object that triggers this event.</param>
        /// <param name="e">The argument includes the data associated with this event.
        /// Usually is an empty property.</param>
        private void radioButtonExtraLarge_CheckedChanged(object sender, EventArgs e)
        {
            SetCloneSize();
        }
    }
}
