/*
 * Runs the user events and progress callbacks of a photo editing form that applies shadow, color
 * balance, HSL, despeckle, sharpen and clone edits to an "after" page. Clicks and slider changes
 * build parameter objects from the controls and hand them to manager objects, several of which are
 * created on first use. The managers report back through the overridden Do* progress methods.
 * DoEnd executes the finished EditCommand on the command manager, and the undo and redo handlers
 * rebuild the pages and controls from that history. previousParms and currentParms are shared by
 * the adjustment methods, DoEnd, undo, redo and progress cancel.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ApplicationFramework;
using BrileTor.FilterManager;
using BrileTor.PhotoMessageBox;

namespace BrileTor.PhotoDialog
{
	public partial class PhotoLightingEffectForm : BrileTor.ApplicationFramework.ProgressForm
	{
		
		#region Private methods

		/// <summary>
		/// Populate ShadowParms
		/// </summary>
		private ShadowParms BuildShadowParms()
		{
			// Border width and margin are parsed from free text, so non-numeric input makes
			// Convert throw. The exception is logged and null is returned instead of a partial
			// object.
			try
			{
				ShadowParms shadowParam = new ShadowParms();
				shadowParam.BackColor   = comboBoxBackColor.BackColor;
				shadowParam.BorderColor = comboBoxBorderColor.BackColor;
				shadowParam.BorderWidth = Convert.ToInt32( this.textBoxBorderWidth.Text );
				shadowParam.Margin		= Convert.ToInt32( this.textBoxShadowMargin.Text );
				shadowParam.ShadowColor = comboBoxShadowColor.BackColor;
				// The direction is stored as the combo box position, which is -1 when nothing is
				// selected.
				shadowParam.ShadowDirection		 = this.comboBoxShadowDirection.SelectedIndex;
				shadowParam.ShadowTransparency = Convert.ToDouble( nudTransparency.Value );
				// The cast truncates the decimal value, so 4.9 becomes 4.
				shadowParam.ShadowWidth			 = (int)nudShadowWidth.Value;
				shadowParam.SoftShadow			 = this.checkBoxBlureShadow.Checked;
				shadowParam.Preview = false;

				return shadowParam;
			}
			catch(Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoEditForm:BuildShadowParms - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoEditForm:BuildShadowParms - Error");
				return null;
			}
		}

		/// <summary>
		/// Resize the controls in PhotoEditFrom
		/// </summary>
		private void ResizeControls()
		{
			int	PanelAfterHeight = 0;

			// The bottom group box gets a fixed 100 pixels and the left group box gets the rest,
			// so a 700-pixel form leaves 600.
			PanelAfterHeight = this.Height - 100;
			this.groupBoxBottom.Height = 100;
			this.groupBoxLeft.Height = PanelAfterHeight;

			// The buttons keep their current vertical position and are placed right to left, 100
			// pixels apart. With a bottom box 800 wide, Cancel sits at x 690, Ok at 590, Redo at
			// 490 and Undo at 390.
			int yCoor = this.xpButtonCancel.Location.Y;
			this.xpButtonCancel.Location = new Point(this.groupBoxBottom.Width - 110,yCoor);
			this.xpButtonOk.Location = new Point(this.groupBoxBottom.Width - 110 - 100, yCoor);
			this.xpButtonRedo.Location = new Point(this.groupBoxBottom.Width - 110 - 100 - 100, yCoor);
			this.xpButtonUndo.Location = new Point(this.groupBoxBottom.Width - 110 - 100 - 100 - 100, yCoor);

			// The before and after halves share the tab width minus the splitter. Integer division
			// drops an odd pixel: 806 - 5 = 801, giving 400 each.
			int nWidth = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width) / 2;
			this.groupBoxBeforeAfterLeft.Width = nWidth;
			this.groupBoxBeforeAfterRight.Width = nWidth;
		}

		/// <summary>
		/// Check Undo/Redo list, and enable/disable undo/redo button accordingly
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			xpButtonRedo.Enabled = commandManager.Redoable;
			xpButtonUndo.Enabled = commandManager.Undoable;
			// Ok and Revert follow Undoable, so they are enabled only when the history holds
			// something to undo.
			xpButtonOk.Enabled = commandManager.Undoable;
			xpButtonRevert.Enabled = commandManager.Undoable;
		}

		/// <summary>
		/// Adjust color balance
		/// </summary>
		private void AdjustColorBalance()
		{
			try
			{
				// Locking the form serializes this method with the other adjustment and tool
				// handlers that lock the same object.
				lock(this)
				{
					// currentParms is replaced before the call, while previousParms still holds
					// the last applied setting. DoEnd moves currentParms into previousParms after
					// the command runs, so the manager receives both the old and the new values.
					currentParms = BuildColorBalanceParms();
					if ( cbManager == null )
					{
						cbManager = new ColorBalanceManager(this);
					}
					// If previousParms holds another parameter type, the cast throws, and the
					// catch below only logs it.
					cbManager.ColorBalance((ColorBalanceParam)previousParms, (ColorBalanceParam)currentParms);
				}
			}
			catch(Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoAdvEditForm:AdjustColorBalance - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoAdvEditForm:AdjustColorBalance - Error");
			}
		}

		/// <summary>
		/// Adjust HSL
		/// </summary>
		private void AdjustHSL()
		{
			try
			{
				lock(this)
				{
					// This follows the same old/new parameter handoff as AdjustColorBalance, but
					// with HSL parameters.
					currentParms = BuildHSLParms();
					if ( hslManager == null )
					{
						hslManager = new HSLManager(this);
					}
					hslManager.AdjustHSL((HSLParam)previousParms, (HSLParam)currentParms);
				}
			}
			catch(Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoAdvEditForm:AdjustHSL - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoAdvEditForm:AdjustHSL - Error");
			}
		}

		/// <summary>
		/// Reset button states based on whether the thread is running
		/// </summary>
		/// <param name="bEnable">enable/disable buttons</param>
		private void ResetButtonStates(Boolean bEnable)
		{
			// While work runs (false), the shadow button turns into a Cancel button, which is how
			// xpButtonAddShadow_Click knows to abort. Its image index switches between 3 and 10.
			if ( bEnable)
			{
				xpButtonAddShadow.Text = "Add Shadow";
				xpButtonAddShadow.ImageIndex = 3;;
			}
			else
			{
				xpButtonAddShadow.Text = "Cancel";
				xpButtonAddShadow.ImageIndex = 10;;
			}

			// Undo, Redo and Ok are switched on wholesale here. DoEnd then calls
			// CheckUndoRedoStatus to narrow them back to what the history allows.
			xpButtonCancel.Enabled = bEnable;
			xpButtonOk.Enabled = bEnable;
			xpButtonRedo.Enabled = bEnable;
			xpButtonRevert.Enabled = bEnable;
			xpButtonRotate.Enabled = bEnable;
			xpButtonUndo.Enabled = bEnable;
			xpButtonZoomFit.Enabled = bEnable;
			xpButtonZoomIn.Enabled = bEnable;
			xpButtonZoomOut.Enabled = bEnable;
			comboBoxZoom.Enabled = bEnable;
			checkBoxUseOriginal.Enabled = bEnable;
			linkLabelUseOriginal.Enabled = bEnable;
		}

		/// <summary>
		/// Set clone tool size
		/// </summary>
		private void SetCloneSize()
		{
			SizeF cloneSize;
			// The radio buttons are checked in order: fine, small, medium, large. If none is
			// checked, the size falls back to 100 by 100.
			if (this.radioButtonFine.Checked)
			{
				cloneSize = new SizeF(25, 25);
			}
			else if (this.radioButtonSmall.Checked)
			{
				cloneSize = new SizeF(35, 35);
			}
			else if (this.radioButtonMedium.Checked)
			{
				cloneSize = new SizeF(45,45);
			}
			else if (this.radioButtonLarge.Checked)
			{
				cloneSize = new SizeF(65, 65);
			}
			else
			{
				cloneSize = new SizeF(100,100);
			}

			// Both after viewers get the same size, so cloning looks the same in the single view
			// and the before/after view.
			photoViewerAfter.CloneSize = cloneSize;
			photoViewerBAAfter.CloneSize = cloneSize;
		}

		/// <summary>
		/// Start clone tool
		/// </summary>
		private void StartCloneTool()
		{
			SetCloneSize();
			photoViewerAfter.DrawingTool = DrawingTool.CloneTool;
			photoViewerBAAfter.DrawingTool = DrawingTool.CloneTool;
			// Start stays disabled and Apply enabled until xpButtonApplyClone_Click swaps them
			// back.
			xpButtonStartClone.Enabled = false;
			xpButtonApplyClone.Enabled = true;
		}

		#endregion

		#region Events Handling
		//Event handler when PhotoEditForm starts
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			// Preselecting Small means SetCloneSize reads 35 by 35 unless the user picks another
			// size.
			radioButtonSmall.Checked = true;
			CheckUndoRedoStatus();			
		}

		//Event handler when PhotoEditForm resizes
		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			// The layout is recomputed first, then the progress controls are placed against the
			// new sizes.
			ResizeControls();
			InitProgressControls();
		}

		//Event handler when PhotoEditForm is closing
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The result image is taken only when the close goes ahead. It is the bitmap of the
			// first object on AfterPage's first layer, cloned so newBitmap survives the page
			// disposal below.
			if ( !e.Cancel )
			{
				if ( AfterPage != null )
				{
					GraphicLayer gLayer = AfterPage.GetLayerAt(0);
					GraphicImage gImage = (GraphicImage)gLayer.GetObjectAt(0);
					newBitmap = (Bitmap)gImage.Bitmap.Clone();
				}
			}
			// The clean-up below runs whether or not the close was canceled. Each page is disposed
			// and its field set to null.
			if ( _afterPage != null )
			{
				_afterPage.Dispose();
				_afterPage = null;
			}
			if ( _beforePage != null )
			{
				_beforePage.Dispose();
				_beforePage = null;
			}
			if ( _originalPage != null )
			{
				_originalPage.Dispose();
				_originalPage = null;
			}
			if ( _savedPage != null )
			{
				_savedPage.Dispose();
				_savedPage = null;
			}
			// The managers are disposed here, but their fields keep their references.
			if ( shadowManager != null )
			{
				shadowManager.Dispose();
			}
			if ( commandManager != null )
			{
				commandManager.Dispose();
			}
			if ( unsharpMaskanager != null )
			{
				unsharpMaskanager.Dispose();
			}
			if ( despeckleManager != null )
			{
				despeckleManager.Dispose();
			}
			if ( cbManager != null )
			{
				cbManager.Dispose();
			}
			if ( hslManager != null )
			{
				hslManager.Dispose();
			}
			if ( clManager != null )
			{
				clManager.Dispose();
			}
			
			// The viewers are disposed without a null check.
			photoViewerAfter.Dispose();
			photoViewerBAAfter.Dispose();
			photoViewerBABefore.Dispose();
			photoViewerBefore.Dispose();
			photoViewerOriginal.Dispose();	
		}

		//Event handler when PhotoEditForm is closed
		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
			// The logger is closed in Closed, which fires after Closing, so the Closing handler
			// can still log.
			if ( fileLogger != null )
			{
				fileLogger.Close();
			}
		}

		//Event handler when user moves the horizontal splitter
		private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Every splitter move recomputes the whole layout, not just the area next to the
			// splitter.
			ResizeControls();
		}

		//Event handler when user moves the vertical splitter
		private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}

		//Event handler when user moves the photo splitter
		private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}

		//Add shadow
		private void xpButtonAddShadow_Click(object sender, System.EventArgs e)
		{
			// One button both starts and stops the work. While a thread runs it reads Cancel, and
			// a click aborts.
			if ( this.IsThreadRunning )
			{
				// Stop work
				AbortWork();
			
				return;
			}
			else
			{
				//Start working
				ShadowParms shadowParams = BuildShadowParms();

				// The parameters are read from the controls at click time. BuildShadowParms
				// returns null when a text box does not parse, and that value is passed on as is.
				shadowManager.AddShadow(shadowParams);
			}
		}

		/// <summary>
		/// The three color combo boxes act as swatches. Their BackColor holds the chosen color,
		/// which the parameter builders read back. Canceling the dialog keeps the old color.
		/// </summary>
		private void comboBoxShadowColor_Click(object sender, System.EventArgs e)
		{
			DialogResult result = colorDialogPhotoEdit.ShowDialog();
			if ( result == DialogResult.OK )
			{
				comboBoxShadowColor.BackColor = colorDialogPhotoEdit.Color;
			}
		}

		private void comboBoxBorderColor_Click(object sender, System.EventArgs e)
		{
			DialogResult result = colorDialogPhotoEdit.ShowDialog();
			if ( result == DialogResult.OK )
			{
				comboBoxBorderColor.BackColor = colorDialogPhotoEdit.Color;
			}
		}

		private void comboBoxBackColor_Click(object sender, System.EventArgs e)
		{
			DialogResult result = colorDialogPhotoEdit.ShowDialog();
			if ( result == DialogResult.OK )
			{
				comboBoxBackColor.BackColor = colorDialogPhotoEdit.Color;
			}
		}
		#endregion

		#region Abstract methods
		/// <summary>
		/// Set Text to the progress dialog
		/// </summary>
		/// <param name="text"></param>
		protected override void DoSetText(String text)
		{
			// TitleRoot becomes the prefix that UpdateStatusText adds the percentage to.
			TitleRoot = text;
		}

		/// <summary>
		/// Override this to show the Ok/Cancel dialog window
		/// </summary>
		/// <param name="doc">show the Ok/Cancel dialog window</param>
		protected override void DoShowForm(Object doc)
		{
		}

		//Override this to preview
		protected override void DoShowPreview(Object doc)
		{
		}

		/// <summary>
		/// step to the next iteration
		/// </summary>
		/// <param name="val">next step</param>
		protected override void DoIncrement(int val)
		{
			// The value is taken as an absolute bar position, exactly as in DoStepTo, not added to
			// the current value.
			progressBarEdit.Value = val;
			UpdateStatusText(val);
		}

		/// <summary>
		/// step to the next iteration
		/// </summary>
		/// <param name="val">next step</param>
		protected override void DoStepTo(int val)
		{
			progressBarEdit.Value = val;
			UpdateStatusText(val);
		}

		/// <summary>
		/// Begin progress
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			//First call parent's DoBegin
			this.DoBegin();

			//Now set progress bar range
			this.DoSetRange(minimum, maximum);
		}

		/// <summary>
		/// Begin progress
		/// </summary>
		protected override void DoBegin()
		{
			// The progress controls are shown and every other toolbar control is locked while work
			// runs.
			xpButtonProgressCancel.Visible = true;
			progressBarEdit.Visible = true;
			
			ResetButtonStates(false);
		}

		/// <summary>
		///  Set progress range
		/// </summary>
		/// <param name="minimum">minimum value</param>
		/// <param name="maximum">maximum value</param>
		protected override void DoSetRange(int minimum, int maximum)
		{
			//Now set progress bar range
			progressBarEdit.Minimum = minimum;
			progressBarEdit.Maximum = maximum;
			// The bar is reset to its minimum so each run starts at 0 percent.
			progressBarEdit.Value = minimum;
		}

		/// <summary>
		/// Progress ends
		/// </summary>
		protected override void DoEnd()
		{
			// Clearing the flag first lets the next shadow button click start new work instead of
			// aborting.
			IsThreadRunning = false;

			progressBarEdit.Visible = false;
			
			xpButtonProgressCancel.Visible = false;
			
			// Resetting the title removes the percentage text that UpdateStatusText appended.
			Text = "Advanced Photo Edit";

			// When no command was produced, only the UI is restored and the history is unchanged.
			if (EditCommand != null) 
			{
				commandManager.ExecuteCommand(EditCommand);
				// For parameter-based commands, the applied parameters become the baseline for the
				// next adjustment. For the other commands, a snapshot of AfterPage goes into
				// SavedPage instead.
				if ( EditCommand is HSLCommand || EditCommand is ColorBalanceCommand || EditCommand is ShadowCommand)
				{
					previousParms = currentParms;
				}
				else
				{
					SavedPage = (GraphicPage)AfterPage.Clone();
				}
			}
			// The order matters: enable everything, then let the history disable Undo, Redo, Ok
			// and Revert as needed.
			ResetButtonStates(true);
			CheckUndoRedoStatus();
			
			panelBAAfter.Invalidate(true);
			panelAfter.Invalidate(true);

		}

		/// <summary>
		/// End preview
		/// </summary>
		protected override void DoPreviewEnd()
		{
 		}

		/// <summary>
		/// Update status bar after advance
		/// </summary>
		/// <param name="count">progress bar value</param>
		protected override void UpdateStatusText(int count)
		{
			// The percentage uses integer math over the range width. For example, minimum 0,
			// maximum 200 and value 50 give 5000 / 200 = 25 percent.
			Text = TitleRoot + String.Format(" - {0}% complete", (progressBarEdit.Value * 100 / (progressBarEdit.Maximum - progressBarEdit.Minimum)));
		}
		#endregion

		#region Undo/Redo
		//Undo event handler
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// Undo returns the command that was undone, or null when the history is empty, in
			// which case nothing changes.
			UndoableCommand command = (UndoableCommand)commandManager.Undo();
			if ( command != null )
			{
				// For color balance and HSL, the controls are reset to the parameters that were in
				// effect before that command.
				if ( command is ColorBalanceCommand )
				{
					ColorBalanceCommand cbCommand = (ColorBalanceCommand)command;
					ResetImageParms(cbCommand.PreviousParms);
					SavedPage = (GraphicPage)command.Page.Clone();
				}
				else if ( command is DespeckleCommand )
				{
					// Undoing a despeckle re-enables its button, and redoing it disables the
					// button again.
					xpButtonDespeckle.Enabled = true;
					SavedPage = (GraphicPage)command.Page.Clone();
				}
				else if ( command is HSLCommand )
				{
					HSLCommand hslCommand = (HSLCommand)command;
					ResetImageParms(hslCommand.PreviousParms);
					SavedPage = (GraphicPage)command.Page.Clone();
				}
				else if ( command is ShadowCommand || command is CropCommand )
				{
					SavedPage = (GraphicPage)command.Page.Clone();
				}
				// AfterPage gets its own clone, separate from SavedPage, so edits to one do not
				// touch the other.
				AfterPage = (GraphicPage)command.Page.Clone();
				CheckUndoRedoStatus();
				
				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}

		//Redo event handler
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			UndoableCommand command = (UndoableCommand)commandManager.Redo();
			if ( command != null )
			{
				if ( command is ColorBalanceCommand )
				{
					ColorBalanceCommand cbCommand = (ColorBalanceCommand)command;
					// Redo sets previousParms to the command's before-values and shows its
					// after-values in the controls.
					previousParms = cbCommand.PreviousParms;
					ResetImageParms(cbCommand.CurrentParms);
				}
				else if ( command is DespeckleCommand )
				{
					xpButtonDespeckle.Enabled = false;
					SavedPage = (GraphicPage)command.Page.Clone();
				}
				else if ( command is HSLCommand )
				{
					HSLCommand hslCommand = (HSLCommand)command;
					previousParms = hslCommand.PreviousParms;
					ResetImageParms(hslCommand.CurrentParms);
				}
				else if ( command is ShadowCommand )
				{
					// Redoing a shadow also puts the command's shadow settings back into the
					// controls.
					SavedPage = (GraphicPage)command.Page.Clone();
					ShadowCommand sCommand = (ShadowCommand)command;
					ResetShadowParms(sCommand.ShadowParms);
				}
				else if ( command is CropCommand )
				{
					SavedPage = (GraphicPage)command.Page.Clone();
				}
				AfterPage = (GraphicPage)command.Page.Clone();
				CheckUndoRedoStatus();
				
				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}
		#endregion

		#region Photo viewer
		private void xpButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers(true);
		}

		private void xpButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers(false);
		}

		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			RotatePhotoViewers();
		}

		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			// Setting SelectedIndex raises SelectedIndexChanged only when the index actually
			// changes, so the direct ViewZoom call also covers the case where entry 0 was already
			// selected.
			comboBoxZoom.SelectedIndex = 0;
			ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			RevertPhotoViewers();
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}

		// Event handler when two photoviewers has focus
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			// Only new selections are mirrored to the other after viewer, which is also switched
			// to crop mode with the cursor tool.
			if ( e.Selected )
			{
				photoViewerAfter.SelectObject(e.GraphicObject);
				photoViewerAfter.MouseMode = MOUSE_MODE.CROP;
				photoViewerAfter.DrawingTool = DrawingTool.Cursor;
				photoViewerAfter.Invalidate(true);
			}
		}

		// Event handler when two photoviewers has focus
		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if ( e.Selected )
			{
				photoViewerBAAfter.SelectObject(e.GraphicObject);
				photoViewerBAAfter.MouseMode = MOUSE_MODE.CROP;
				photoViewerBAAfter.DrawingTool = DrawingTool.Cursor;
				photoViewerBAAfter.Invalidate(true);
			}
		}

		// Event handler when two photoviewers has focus
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			// Moving or resizing an object in one after viewer refreshes the selection box in the
			// other, keeping both views in step.
			photoViewerBAAfter.ResetSelectionBoundBox();
			photoViewerBAAfter.Invalidate(true);
		}

		// Event handler when two photoviewers has focus
		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			photoViewerBAAfter.ResetSelectionBoundBox();
			photoViewerBAAfter.Invalidate(true);
		}

		// Event handler when two photoviewers has focus
		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			photoViewerAfter.ResetSelectionBoundBox();
			photoViewerAfter.Invalidate(true);
		}

		// Event handler when two photoviewers has focus
		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			photoViewerAfter.ResetSelectionBoundBox();
			photoViewerAfter.Invalidate(true);
		}

		// Show grid or not
		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			// The grid applies only to the two after viewers.
			Boolean bShowGrid = checkBoxShowGrid.Checked;
			photoViewerAfter.ShowGrid = bShowGrid;
			photoViewerBAAfter.ShowGrid = bShowGrid;
			photoViewerAfter.Invalidate();
			photoViewerBAAfter.Invalidate();
		}

		/// <summary>
		/// Show message box
		/// </summary>
		/// <param name="id">string id</param>
		private void ShowMessageBox(String id)
		{
			try
			{
				// Each call creates a new balloon and stores it in tipBalloon, replacing the
				// earlier reference.
				tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString(id);
				// The screen mouse position is converted to client coordinates so the balloon
				// appears at the cursor. Any exception is logged and swallowed.
				Point p = PointToClient(new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y));
				tipBalloon.setBalloonPosition(this, p);
				tipBalloon.Show();
			}
			catch(Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoEditForm:ShowMessageBox - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoEditForm:ShowMessageBox - Error");
			}
		}

		// Event handler when user clicks on linkLabel of Brightness
		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The link handlers pass resource keys, which StringManager resolves to the displayed
			// text.
			ShowMessageBox("IDS_EDIT_BRIGHTNESS");
		}

		// Event handler when user clicks on linkLabel of Contrast
		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_CONTRAST");
		}

		// Event handler when user clicks on linkLabel of Sharpne
		private void linkLabelSharpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_SHARPEN");
		}

		// Event handler when user clicks on linkLabel of Red
		private void linkLabelRed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMARED");
		}

		// Event handler when user clicks on linkLabel of Green
		private void linkLabelGreen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMAGREEN");
		}

		// Event handler when user clicks on linkLabel of Blue
		private void linkLabelBlue_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMABLUE");
		}

		// Event handler when user clicks on linkLabel of Use Original
		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_USEORIGINAL");
		}

		// Event hnalder when user clicks on check box of Use Original
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			// The before viewer switches between the original page and the current before page,
			// and the after views are reverted. Ok is enabled even with an empty history, because
			// switching the base counts as a change.
			useOriginal = checkBoxUseOriginal.Checked;
			photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
			RevertPhotoViewers();
			xpButtonOk.Enabled = true;
		}

		private void photoViewerBAAfter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void photoViewerAfter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			// Before aborting, the controls are set back to the last applied HSL or color balance
			// values so they match the image. When previousParms is null, neither branch runs.
			if ( previousParms is HSLParam )
			{
				ResetImageParms((HSLParam)previousParms);
			}
			else if ( previousParms is ColorBalanceParam )
			{
				ResetImageParms((ColorBalanceParam)previousParms);
			}
			AbortWork();
		}

		private void xpButtonDespeckle_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock(this)
				{
					if ( despeckleManager == null )
					{
						despeckleManager = new DespeckleManager(this);
					}

					// The despeckle parameters are built from the controls at click time, inside
					// the lock.
					despeckleManager.Despeckle(BuildDespeckleParms());
				}
			}
			catch(Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoAdvEditForm:xpButtonDespeckle_Click - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoAdvEditForm:xpButtonDespeckle_Click - Error");
			}
		}

		private void xpButtonSharpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock(this)
				{
					if ( unsharpMaskanager == null )
					{
						unsharpMaskanager = new UnsharpenMaskManager(this);
					}
					UnsharpMaskParam param = BuildUnsharpMaskParam();
					// The sharpen settings reach the manager through the ImageParam property
					// rather than as an argument.
					ImageParam = (ImageParam)param;
					unsharpMaskanager.UnsharpMask();
				}
			}
			catch(Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoAdvEditForm:xpButtonSharpen_Click - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoAdvEditForm:xpButtonSharpen_Click - Error");
			}
		}

		private void xpButtonApplyClone_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock(this)
				{
					if ( clManager == null )
					{
						clManager = new CloneManager(this);
					}
					// If Clone throws, the two button states below are left unchanged.
					clManager.Clone();
					xpButtonStartClone.Enabled = true;
					xpButtonApplyClone.Enabled = false;
				}
			}
			catch(Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoAdvEditForm:xpButtonApplyClone_Click - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoAdvEditForm:xpButtonApplyClone_Click - Error");
			}
		}

		private void nudRadius_ValueChanged(object sender, System.EventArgs e)
		{
			// The numeric boxes and range sliders are linked by scale factors: radius times 10,
			// amount times 100, threshold times 1. A radius of 1.55 gives 15, because the cast
			// truncates.
			rangeTrackBarRadius.RangeMinimum = (int)(nudRadius.Value *10);
		}

		private void nudAmount_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarAmount.RangeMinimum = (int)(nudAmount.Value*100);
		}

		private void nudThreshold_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarThreshold.RangeMinimum = (int)(nudThreshold.Value);
		}

		private void rangeTrackBarThreshold_RangeChanging(object sender, System.EventArgs e)
		{
			nudThreshold.Value = rangeTrackBarThreshold.RangeMinimum;
		}

		private void rangeTrackBarAmount_RangeChanging(object sender, System.EventArgs e)
		{
			// This is the reverse mapping, so a slider value of 75 gives an amount of 0.75.
			nudAmount.Value = (decimal)(rangeTrackBarAmount.RangeMinimum/100.0);
		}

		private void rangeTrackBarRadius_RangeChanging(object sender, System.EventArgs e)
		{
			nudRadius.Value = (decimal)(rangeTrackBarRadius.RangeMinimum/10.0);
		}

		private void rangeTrackBarHue_RangeChanging(object sender, System.EventArgs e)
		{
			// The flag tells nudHue_ValueChanged that this change came from the slider, so it
			// neither writes back nor applies HSL while dragging. HSL is applied once RangeChanged
			// fires.
			bFromRange = true;
			nudHue.Value = rangeTrackBarHue.RangeMinimum;
		}

		private void rangeTrackBarHue_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustHSL();
		}

		private void nudHue_ValueChanged(object sender, System.EventArgs e)
		{
			// Changes from the slider or from a parameter reset only clear the flag. A user edit
			// moves the slider and applies HSL right away.
			if ( (bFromRange) || (bResetParam) )
			{
				bFromRange = false;
			}
			else
			{
				rangeTrackBarHue.RangeMinimum = (int)nudHue.Value;
				AdjustHSL();
			}
		}

		#endregion
	}
}
