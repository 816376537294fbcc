/*
 * Wires the clone-tool and help controls of the advanced photo edit form to shared handlers, sends
 * error logging through Utils, declares the zoom levels and can switch the navigation bar to the
 * HSL pane. The five clone-size radio buttons all call SetCloneSize on any checked change. The
 * help button and the form's HelpRequested event both open the same help topic.
 */
using System;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for PhotoAdvanceEditForm.
	/// </summary>
	public partial class PhotoAdvanceEditForm : ProgressForm
	{
        # region event

        private void xpButtonStartClone_Click(object sender, EventArgs e)
        {
            StartCloneTool();
        }

        private void radioButtonFine_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being cleared as well as the one being checked,
            // so one size change can call SetCloneSize twice.
            SetCloneSize();
        }

        private void radioButtonSmall_CheckedChanged(object sender, EventArgs e)
        {
            SetCloneSize();
        }

        private void radioButtonMedium_CheckedChanged(object sender, EventArgs e)
        {
            SetCloneSize();
        }

        private void radioButtonLarge_CheckedChanged(object sender, EventArgs e)
        {
            SetCloneSize();
        }

        private void radioButtonExtraLarge_CheckedChanged(object sender, EventArgs e)
        {
            SetCloneSize();
        }

        private void xpButtonHelp_Click(object sender, EventArgs e)
        {
            // The help button reuses the F1 handler, passing the current mouse position as the
            // help point.
            PhotoAdvanceEditForm_HelpRequested(this, new System.Windows.Forms.HelpEventArgs(Control.MousePosition));
        }

        private void PhotoAdvanceEditForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Utils.OnHelpRequested(this, hlpevent, "ImageOperations.htm");
        }

        # endregion

        # region Logging

        /// <summary>
        /// Error messages from this form all go through Utils, so logging is handled in one place.
        /// </summary>
        private void LoggingError(string msg)
        {
            Utils.LogginError(msg);
        }

        # endregion

        # region Zoom Settings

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
            Zoom_500
        }

        #endregion

        /// <summary>
        /// Turns the navigation bar to the Hue Saturation Lightness pane; PhotoHSLEditForm opens
        /// on it.
        /// </summary>
        protected void SelectHSLPane()
        {
            EyefinderEdit.SelectedPane = this.navPaneHSL;
        }
    }
}
