/*
 * Handles the advanced photo edit dialog's events. Tool panes, sliders and buttons build parameter
 * objects and pass them to filter managers that are created on first use with this form. The
 * ProgressForm overrides run the progress bar and, in DoEnd, hand the finished EditCommand to
 * commandManager. Each slider and numeric box pair mirrors its values through the bFromRange and
 * bResetParam flags, so only finished changes start an adjustment. previousParms holds the last
 * applied colour values and currentParms the newly built ones. Undo, redo, pane changes and DoEnd
 * move previousParms and replace AfterPage, SavedPage and the controls to match.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms; 
using System.IO;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.FilterManager;
using BrileTor.SystemFramework;
using BrileTor.PhotoBrowser;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.PhotoValidating;
using BrileTor.PhotoMessageBox;

namespace BrileTor.PhotoDialog
{
	public partial class PhotoAdvanceEditForm : ProgressForm
	{		
		#region Methods
		/// <summary>
		/// Builds colour balance values from the controls into currentParms and passes them to the
		/// manager together with previousParms. The manager is created on first use. previousParms
		/// moves forward only in DoEnd, pane changes and redo, so repeated slider moves keep the
		/// same starting values until one of those runs. Errors are logged, not rethrown.
		/// </summary>
		private void AdjustColorBalance()
		{
			try
			{
				// Locks on the form while the shared parameter fields and the manager field are
				// read and set.
				lock (this)
				{
					// Get current parameter
					currentParms = BuildColorBalanceParms();

					if (cbManager == null)
					{
						cbManager = new ColorBalanceManager(this);
					}

					// The casts throw if previousParms holds another kind of parameter, and that
					// exception is logged below. Selecting the RGB pane sets previousParms to
					// colour balance values.
					cbManager.ColorBalance((ColorBalanceParam) previousParms, (ColorBalanceParam) currentParms);
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoAdvanceEditForm:AdjustColorBalance - " + ex.ToString());
			}
		}

		/// <summary>
		/// Same flow as AdjustColorBalance, but it uses HSL values and an HSLManager.
		/// </summary>
		private void AdjustHSL()
		{
			try
			{
				lock (this)
				{
					// Get current parameter
					currentParms = BuildHSLParms();

					if (hslManager == null)
					{
						hslManager = new HSLManager(this);
					}

					hslManager.AdjustHSL((HSLParam) previousParms, (HSLParam) currentParms);
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoAdvanceEditForm:AdjustHSL - " + ex.ToString());
			}
		}

		/// <summary>
		/// Passing false puts the form in its busy state: the shadow button turns into Cancel with
		/// image index 10, and the view, zoom, undo/redo and OK/Cancel controls are disabled.
		/// Passing true restores the Add Shadow label with image index 3. DoBegin and DoEnd call it
		/// in that order.
		/// </summary>
		private void ResetButtonStates(bool bEnable)
		{
			if (bEnable)
			{
				xpButtonAddShadow.Text = "Add Shadow";
				xpButtonAddShadow.ImageIndex = 3;
			}
			else
			{
				xpButtonAddShadow.Text = "Cancel";
				xpButtonAddShadow.ImageIndex = 10;
			}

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
		/// Maps the checked size radio button to a square clone brush for both after viewers: Fine
		/// gives 25, Small 35, Medium 45 and Large 65. When none of these four is checked the brush
		/// is 100. Load checks Small, so the first brush is 35 by 35.
		/// </summary>
		private void SetCloneSize()
		{
			SizeF sf;

			if (radioButtonFine.Checked)
			{
				sf = new SizeF(25, 25);
			}
			else
				if (radioButtonSmall.Checked)
			{
				sf = new SizeF(35, 35);
			}
			else
				if (radioButtonMedium.Checked)
			{
				sf = new SizeF(45, 45);
			}
			else
				if (radioButtonLarge.Checked)
			{
				sf = new SizeF(65, 65);
			}
			else
			{
				sf = new SizeF(100, 100);
			}

			photoViewerAfter.CloneSize = sf;
			photoViewerBAAfter.CloneSize = sf;
		}

		/// <summary>
		/// Puts both after viewers into clone drawing with the current brush size. It enables Apply
		/// and disables Start until xpButtonApplyClone_Click swaps them back.
		/// </summary>
		private void StartCloneTool()
		{
			SetCloneSize();

			photoViewerAfter.DrawingTool = DrawingTool.Clone;
			photoViewerBAAfter.DrawingTool = DrawingTool.Clone;

			xpButtonStartClone.Enabled = false;
			xpButtonApplyClone.Enabled = true;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Reads License.xml from the application folder before the form is used. When it is not
		/// valid, a message is shown and Application.Exit is called. It then selects the Small
		/// clone size and sets the undo/redo button state.
		/// </summary>
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			PhotoValidate pv = new PhotoValidate(Path.Combine(Application.StartupPath, "License.xml"));

			if (pv.IsValid == false)
			{
				MessageBox.Show("You don't have a valid license to run. Please contact BrinoTo Corporation.", "License Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// Application.Exit returns normally, so the two lines below still run.
				Application.Exit();
			}

			radioButtonSmall.Checked = true;
			CheckUndoRedoStatus();
		}

		/// <summary>
		/// Reflows the panes and places the progress controls again for the new size.
		/// </summary>
		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			ResizeControls();
			InitProgressControls();
		}

		/// <summary>
		/// Copies the result image, then disposes the pages, managers and viewers the form holds.
		/// </summary>
		private void PhotoEditForm_Closing(object sender, CancelEventArgs e)
		{
			// The bitmap is taken only when the close is not cancelled. It comes from the first
			// object of the first layer of AfterPage. It is cloned before the pages are disposed
			// below, so newBitmap does not depend on them.
			if ((e.Cancel == false) && (AfterPage != null))
			{
				GraphicLayer layer = AfterPage.GetLayerAt(0);
				GraphicImage gi = (GraphicImage) layer.GetObjectAt(0);

				newBitmap = (Bitmap) gi.Bitmap.Clone();
			}

			// Each page field is set to null after it is disposed, so later null checks skip it.
			if (_afterPage != null)
			{
				_afterPage.Dispose();
				_afterPage = null;
			}

			if (_beforePage != null)
			{
				_beforePage.Dispose();
				_beforePage = null;
			}

			if (_originalPage != null)
			{
				_originalPage.Dispose();
				_originalPage = null;
			}

			if (_savedPage != null)
			{
				_savedPage.Dispose();
				_savedPage = null;
			}

			if (shadowManager != null)
			{
				shadowManager.Dispose();
			}

			if (commandManager != null)
			{
				commandManager.Dispose();
			}

			if (unsharpMaskanager != null)
			{
				unsharpMaskanager.Dispose();
			}

			if (despeckleManager != null)
			{
				despeckleManager.Dispose();
			}

			if (cbManager != null)
			{
				cbManager.Dispose();
			}

			if (hslManager != null)
			{
				hslManager.Dispose();
			}

			if (clManager != null)
			{
				clManager.Dispose();
			}

			// The viewers are disposed without null checks, so they must exist whenever this
			// handler runs.
			photoViewerAfter.Dispose();
			photoViewerBAAfter.Dispose();
			photoViewerBABefore.Dispose();
			photoViewerBefore.Dispose();
			photoViewerOriginal.Dispose();
		}

		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// All three splitters reflow the layout in the same way.
		/// </summary>
		private void splitterHorizontal_SplitterMoved(object sender, SplitterEventArgs e)
		{
			ResizeControls();
		}

		private void splitterVertical_SplitterMoved(object sender, SplitterEventArgs e)
		{
			ResizeControls();
		}

		private void splitterBeforeAfter_SplitterMoved(object sender, SplitterEventArgs e)
		{
			ResizeControls();
		}

		/// <summary>
		/// One button both starts a shadow and cancels it. While work is running, ResetButtonStates
		/// has relabelled it Cancel and IsThreadRunning routes the click to AbortWork.
		/// shadowManager is not created here, so it must already exist before the first click.
		/// </summary>
		private void xpButtonAddShadow_Click(object sender, System.EventArgs e)
		{
			if (IsThreadRunning)
			{
				AbortWork();
			}
			else
			{
				ShadowParms sp = BuildShadowParms();
				shadowManager.AddShadow(sp);
			}
		}

		/// <summary>
		/// Each colour box opens the shared colour dialog and stores a confirmed pick as its
		/// BackColor. A cancelled dialog leaves the colour unchanged.
		/// </summary>
		private void comboBoxShadowColor_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = colorDialogPhotoEdit.ShowDialog();

			if ( dr == DialogResult.OK )
			{
				comboBoxShadowColor.BackColor = colorDialogPhotoEdit.Color;
			}
		}

		private void comboBoxBorderColor_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = colorDialogPhotoEdit.ShowDialog();

			if ( dr == DialogResult.OK )
			{
				comboBoxBorderColor.BackColor = colorDialogPhotoEdit.Color;
			}
		}

		private void comboBoxBackColor_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = colorDialogPhotoEdit.ShowDialog();

			if ( dr == DialogResult.OK )
			{
				comboBoxBackColor.BackColor = colorDialogPhotoEdit.Color;
			}
		}

		#endregion

		#region Overriden

		/// <summary>
		/// Stores the text as TitleRoot, which UpdateStatusText puts in front of the percentage.
		/// </summary>
		protected override void  DoSetText(string text)
		{
 			base.TitleRoot = text;
		}

		protected override void  DoShowForm(object doc)
		{
		}

		protected override void  DoShowPreview(object doc)
		{
		}
		
		/// <summary>
		/// Sets the bar to the given value rather than adding to it, the same as DoStepTo.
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
		/// DoSetRange starts the bar at minimum.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			DoBegin();
			DoSetRange(minimum, maximum);
		}

		protected override void  DoBegin()
		{
			xpButtonProgressCancel.Visible = true;
			progressBarEdit.Visible = true;

			ResetButtonStates(false);
		}

		protected override void DoSetRange(int minimum, int maximum)
		{
			progressBarEdit.Minimum = minimum;
			progressBarEdit.Maximum = maximum;
			progressBarEdit.Value = minimum;
		}

		/// <summary>
		/// Runs when a work item ends. It hides the progress controls, restores the plain title and
		/// records the command the run produced.
		/// </summary>
		protected override void  DoEnd()
		{
			// Set the thread is off, which will prevent cancel button to abortworking
			IsThreadRunning = false;
			progressBarEdit.Visible = false;
			xpButtonProgressCancel.Visible = false;
			this.Text = "Advanced Photo Edit";

			// Executing the command through commandManager makes it available to undo. Colour and
			// shadow commands move previousParms to the values just applied, so the next
			// adjustment starts from them. Other commands instead take a snapshot of AfterPage
			// into SavedPage.
			if (EditCommand != null)
			{
				commandManager.ExecuteCommand(EditCommand);

				if (( EditCommand is HSLCommand ) ||
					( EditCommand is ColorBalanceCommand ) ||
					( EditCommand is ShadowCommand ))
				{
					previousParms =  currentParms;
				}
				else
				{
					SavedPage = (GraphicPage) AfterPage.Clone();
				}
			}

			// Re-enables the buttons and repaints both after panels to show the result.
			ResetButtonStates(true);
			CheckUndoRedoStatus();
			panelBAAfter.Invalidate(true);
			panelAfter.Invalidate(true);
		}

		protected override void  DoPreviewEnd()
		{
		}

		/// <summary>
		/// Multiplies Value by 100 and divides by the range width, then appends the result to
		/// TitleRoot. With Minimum 0, Maximum 200 and Value 50 this gives 5000 / 200 = 25, and the
		/// title ends in " - 25% complete". The checked context turns an overflowing product into
		/// an OverflowException.
		/// </summary>
		protected override void UpdateStatusText(int count)
		{
			int percentComplete = checked((progressBarEdit.Value * 100)/(progressBarEdit.Maximum-progressBarEdit.Minimum));
			this.Text = TitleRoot+String.Format(" - {0}% complete", percentComplete);
		}
		#endregion

		#region Submitted Events
		/// <summary>
		/// Undo returns the command being undone; null means nothing changed and the form is left
		/// alone. Colour commands load their starting values back into the controls, and despeckle
		/// is allowed again. For these commands and for shadow or crop, SavedPage is set from a
		/// clone of the command's page. AfterPage is then set from another clone of it.
		/// </summary>
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			UndoableCommand uc = (UndoableCommand) commandManager.Undo();

			if ( uc != null )
			{
				if ( uc is ColorBalanceCommand )
				{
					ColorBalanceCommand cbc = (ColorBalanceCommand) uc;
					
					ResetImageParms(cbc.PreviousParms); 
					SavedPage = (GraphicPage) uc.Page.Clone();
				}
				else if ( uc is DespeckleCommand )
				{
					xpButtonDespeckle.Enabled = true;
					SavedPage = (GraphicPage) uc.Page.Clone();
				}
				else if ( uc is HSLCommand )
				{
					HSLCommand hslc = (HSLCommand) uc;
					
					ResetImageParms(hslc.PreviousParms); 
					SavedPage = (GraphicPage) uc.Page.Clone();
				}
				else if ( ( uc is ShadowCommand ) ||
					( uc is CropCommand ) )
				{
					SavedPage = (GraphicPage) uc.Page.Clone();
				}

				AfterPage =  (GraphicPage) uc.Page.Clone();

				CheckUndoRedoStatus();

				// When the clone pane is open, clone mode is started again so the viewers and the
				// Start/Apply buttons are ready for clone editing on the restored page.
				if ( ( EyefinderEdit.SelectedPane == navPaneClone ) )
				{
					StartCloneTool();	
				}

				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// Redo moves previousParms to the command's resulting values and shows those values.
		/// Despeckle is disabled again because the despeckle edit is back in place.
		/// </summary>
		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			// Redo returns the command being applied again, or null when there is none.
			UndoableCommand uc = (UndoableCommand) commandManager.Redo();

			if ( uc != null )
			{
				if ( uc is ColorBalanceCommand )
				{
					ColorBalanceCommand cbc = (ColorBalanceCommand) uc;
				
					previousParms = cbc.CurrentParms;
					ResetImageParms(cbc.CurrentParms); 
				}
				else if ( uc is DespeckleCommand )
				{
					xpButtonDespeckle.Enabled = false;
					SavedPage = (GraphicPage) uc.Page.Clone();
				}
				else if ( uc is HSLCommand )
				{
					HSLCommand hslc = (HSLCommand) uc;
					
					previousParms = hslc.CurrentParms;
					ResetImageParms(hslc.CurrentParms); 
				}
				else if ( uc is ShadowCommand )
				{
					SavedPage = (GraphicPage) uc.Page.Clone();

					// Redoing a shadow also loads the shadow controls from the command's
					// parameters.
					ShadowCommand sc = (ShadowCommand) uc;
					ResetShadowParms(sc.ShadowParms);
				}
				else if (uc is CropCommand )
				{
					SavedPage = (GraphicPage) uc.Page.Clone();
				}
					
				AfterPage =  (GraphicPage) uc.Page.Clone();
				CheckUndoRedoStatus();

				if ( ( EyefinderEdit.SelectedPane == navPaneClone ) )
				{
					StartCloneTool();	
				}

				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}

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

		/// <summary>
		/// Selects the first zoom entry and applies it with ViewZoom. If the index actually
		/// changes, comboBoxZoom_SelectedIndexChanged also calls ViewZoom.
		/// </summary>
		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			comboBoxZoom.SelectedIndex = 0;
			ViewZoom();
		}

		/// <summary>
		/// After the viewers are reverted, clone mode is started again if the clone pane is
		/// showing.
		/// </summary>
		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			RevertPhotoViewers();

			if ( ( EyefinderEdit.SelectedPane == navPaneClone ) )
			{
				StartCloneTool();	
			}
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}

		/// <summary>
		/// The two after views mirror each other's selection. Selecting an object in one selects it
		/// in the other and switches that view to move mode with the arrow tool. Deselection is not
		/// mirrored.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if ( e.Selected )
			{
				// Sync the afterview 
				photoViewerAfter.SelectObject(e.GraphicObject);
				photoViewerAfter.MouseMode = MOUSE_MODE.MOVE;
				photoViewerAfter.DrawingTool = DrawingTool.Arrow;
				photoViewerAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if ( e.Selected )
			{
				// Sync the before and after view 
				photoViewerBAAfter.SelectObject(e.GraphicObject);
				photoViewerBAAfter.MouseMode = MOUSE_MODE.MOVE;
				photoViewerBAAfter.DrawingTool = DrawingTool.Arrow;
				photoViewerBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// Moving or resizing an object in one after view recomputes the selection box in the other
		/// view and repaints it.
		/// </summary>
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			photoViewerBAAfter.ResetSelectionBoundBox(); 
			photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			photoViewerBAAfter.ResetSelectionBoundBox(); 
			photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			photoViewerAfter.ResetSelectionBoundBox(); 
			photoViewerAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			photoViewerAfter.ResetSelectionBoundBox(); 
			photoViewerAfter.Invalidate(true);
		}

		/// <summary>
		/// The grid setting is applied to both after views so they look the same.
		/// </summary>
		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			bool show = checkBoxShowGrid.Checked;
			photoViewerAfter.ShowGrid = show;
			photoViewerBAAfter.ShowGrid = show;

			photoViewerAfter.Invalidate();
			photoViewerBAAfter.Invalidate();
		}

		/// <summary>
		/// Looks up the text for the resource id and shows it in a new tip balloon. The balloon is
		/// placed at the mouse position, converted to form client coordinates. Each call assigns a
		/// new balloon to tipBalloon. Errors are logged.
		/// </summary>
		private void ShowMessageBox(string id)
		{
			try
			{
				tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString(id);
				Point pt = PointToClient(new Point(MousePosition.X, MousePosition.Y));
				tipBalloon.setBalloonPosition(this, pt);
				tipBalloon.Show();	
			}
			catch(Exception ex)
			{
				LoggingError("PhotoAdvanceEditForm:ShowMessageBox - " + ex.ToString());
			}		
		}

		/// <summary>
		/// Each help link shows its own resource string in a tip balloon.
		/// </summary>
		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_BRIGHTNESS");
		}

		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_CONTRAST");
		}

		private void linkLabelSharpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_SHARPEN");
		}

		private void linkLabelRed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMARED");
		}

		private void linkLabelGreen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMAGREEN");
		}

		private void linkLabelBlue_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMABLUE");
		}

		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_USEORIGINAL");
		}

		/// <summary>
		/// Switches the before view of the before/after pair between OriginalPage and BeforePage,
		/// reverts the edits and enables OK. Any exception is swallowed, and the finally block
		/// restores the default cursor in every case.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				useOriginal = checkBoxUseOriginal.Checked;
				photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;

				RevertPhotoViewers();
				xpButtonOk.Enabled = true;
			}
			catch(Exception)
			{
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void photoViewerBAAfter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void photoViewerAfter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// When previousParms holds HSL or colour balance values, they are loaded back into the
		/// controls before the work is aborted. This way a cancelled adjustment leaves the sliders
		/// at the last applied values.
		/// </summary>
		private void xpButtonProgressCancel_Click(object sender, EventArgs e)
		{
			// restore it back to the previous parms
			if (previousParms is HSLParam)
			{
				ResetImageParms((HSLParam) previousParms);
			}
			else if (previousParms is ColorBalanceParam)
			{
				ResetImageParms((ColorBalanceParam) previousParms);
			}

			AbortWork();
		}

		/// <summary>
		/// Creates the manager on first use and starts a despeckle with the current control values.
		/// Redo disables this button and undo enables it again.
		/// </summary>
		private void xpButtonDespeckle_Click(object sender, EventArgs e)
		{
			try
			{
				lock (this)
				{
					if (despeckleManager == null)
					{
						despeckleManager = new DespeckleManager(this);
					}

					despeckleManager.Despeckle(BuildDespeckleParms());
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoAdvanceEditForm:xpButtonDespeckle_Click - " + ex.ToString());
			}
		}

		/// <summary>
		/// The unsharp mask values go through the form's ImageParam property rather than an
		/// argument, so ImageParam must be set before UnsharpMask is called.
		/// </summary>
		private void xpButtonSharpen_Click(object sender, EventArgs e)
		{
			try
			{
				lock (this)
				{
					if (unsharpMaskanager == null)
					{
						unsharpMaskanager = new UnsharpenMaskManager(this);
					}

					UnsharpMaskParam unsharpMaskParm  = BuildUnsharpMaskParam();

					ImageParam = (ImageParam) unsharpMaskParm;
					unsharpMaskanager.UnsharpMask();
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoAdvanceEditForm:xpButtonSharpen_Click - " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Applies the clone strokes and swaps the Start/Apply buttons back. If Clone throws,
		/// control jumps to the catch and the swap is skipped.
		/// </summary>
		private void xpButtonApplyClone_Click(object sender, EventArgs e)
		{
			try
			{
				lock(this)
				{
					if (clManager == null)
					{
						clManager = new CloneManager(this);
					}

					clManager.Clone();

					xpButtonStartClone.Enabled = true;
					xpButtonApplyClone.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				LoggingError("PhotoAdvanceEditForm:xpButtonApplyClone_Click - " + ex.ToString());
			}
		}

		/// <summary>
		/// Numeric boxes and track bars share values on fixed scales: radius times 10 (1.5 gives
		/// 15), amount times 100 (0.75 gives 75), and threshold unscaled. The RangeChanging
		/// handlers below divide back, so 15 gives 1.5.
		/// </summary>
		private void nudRadius_ValueChanged(object sender, EventArgs e)
		{
			rangeTrackBarRadius.RangeMinimum = (int) (nudRadius.Value * 10);
		}

		private void nudAmount_ValueChanged(object sender, EventArgs e)
		{
			rangeTrackBarAmount.RangeMinimum = (int) (nudAmount.Value * 100);
		}

		private void nudThreshold_ValueChanged(object sender, EventArgs e)
		{
			rangeTrackBarThreshold.RangeMinimum = (int) nudThreshold.Value;
		}

		private void rangeTrackBarThreshold_RangeChanging(object sender, EventArgs e)
		{
			nudThreshold.Value = rangeTrackBarThreshold.RangeMinimum;
		}

		private void rangeTrackBarAmount_RangeChanging(object sender, EventArgs e)
		{
			nudAmount.Value = (decimal) (rangeTrackBarAmount.RangeMinimum/100.0);
		}

		private void rangeTrackBarRadius_RangeChanging(object sender, EventArgs e)
		{
			nudRadius.Value = (decimal) (rangeTrackBarRadius.RangeMinimum/10.0);
		}
		#endregion

		#region HSLPanel

		/// <summary>
		/// While the bar is dragged, bFromRange is set before the numeric box is updated, so
		/// nudHue_ValueChanged returns without adjusting. The adjustment runs once, in
		/// RangeChanged.
		/// </summary>
		private void rangeTrackBarHue_RangeChanging(object sender, EventArgs e)
		{
			bFromRange = true;
			nudHue.Value = rangeTrackBarHue.RangeMinimum;
		}

		private void rangeTrackBarHue_RangeChanged(object sender, EventArgs e)
		{
			AdjustHSL(); 
		}

		/// <summary>
		/// A typed value moves the track bar and adjusts at once. The handler returns early when
		/// the change came from the track bar or while bResetParam is set. It clears bFromRange in
		/// both cases so the next typed change is handled.
		/// </summary>
		private void nudHue_ValueChanged(object sender, EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			
			rangeTrackBarHue.RangeMinimum = (int) nudHue.Value;
			AdjustHSL(); 
		}

		/// <summary>
		/// Saturation uses the same handshake as hue.
		/// </summary>
		private void rangeTrackBarSaturation_RangeChanging(object sender, EventArgs e)
		{
			bFromRange = true;
			nudSaturation.Value = (decimal) rangeTrackBarSaturation.RangeMinimum;
		}

		private void rangeTrackBarSaturation_RangeChanged(object sender, EventArgs e)
		{
			AdjustHSL(); 
		}

		private void nudSaturation_ValueChanged(object sender, EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			
			rangeTrackBarSaturation.RangeMinimum = (int) nudSaturation.Value;
			AdjustHSL(); 
		}

		/// <summary>
		/// Lightness uses the same handshake as hue.
		/// </summary>
		private void rangeTrackBarLightness_RangeChanging(object sender, EventArgs e)
		{
			bFromRange = true;
			nudLightness.Value = (decimal) rangeTrackBarLightness.RangeMinimum;
		}

		private void rangeTrackBarLightness_RangeChanged(object sender, EventArgs e)
		{
			AdjustHSL(); 
		}

		private void nudLightness_ValueChanged(object sender, EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			
			rangeTrackBarLightness.RangeMinimum = (int) nudLightness.Value;
			AdjustHSL(); 
		}

		#endregion

		#region RGBBalance
		/// <summary>
		/// Red, green and blue use the same track bar and numeric box handshake as the HSL
		/// controls, but call AdjustColorBalance.
		/// </summary>
		private void rangeTrackBarRed_RangeChanging(object sender, EventArgs e)
		{
			bFromRange = true;
			nudRed.Value = (decimal) rangeTrackBarRed.RangeMinimum;
		}

		private void rangeTrackBarRed_RangeChanged(object sender, EventArgs e)
		{
			AdjustColorBalance(); 
		}

		private void nudRed_ValueChanged(object sender, EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			
			rangeTrackBarRed.RangeMinimum = (int) nudRed.Value;
			AdjustColorBalance(); 
		}

		private void rangeTrackBarGreen_RangeChanging(object sender, EventArgs e)
		{
			bFromRange = true;
			nudGreen.Value = (decimal) rangeTrackBarGreen.RangeMinimum;
		}

		private void rangeTrackBarGreen_RangeChanged(object sender, EventArgs e)
		{
			AdjustColorBalance(); 
		}

		private void nudGreen_ValueChanged(object sender, EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			
			rangeTrackBarGreen.RangeMinimum = (int) nudGreen.Value;
			AdjustColorBalance(); 
		}

		private void rangeTrackBarBlue_RangeChanging(object sender, EventArgs e)
		{
			bFromRange = true;
			nudBlue.Value = (decimal) rangeTrackBarBlue.RangeMinimum;
		}

		private void rangeTrackBarBlue_RangeChanged(object sender, EventArgs e)
		{
			AdjustColorBalance(); 
		}

		private void nudBlue_ValueChanged(object sender, EventArgs e)
		{
			if (bFromRange || bResetParam)
			{
				bFromRange = false;
				return;
			}
			
			rangeTrackBarBlue.RangeMinimum = (int) nudBlue.Value;
			AdjustColorBalance(); 
		}
		#endregion

		/// <summary>
		/// Switching panes deletes the selected object in both after views. For the RGB or HSL pane
		/// it seeds previousParms from the current controls, so the first adjustment there starts
		/// from the values shown. The clone pane starts clone mode. Other panes leave previousParms
		/// unchanged.
		/// </summary>
		private void EyefinderEdit_SelectedPaneChanged(object sender, EventArgs e)
		{
			photoViewerAfter.DeleteSelectedObject();
			photoViewerBAAfter.DeleteSelectedObject();

			if ( EyefinderEdit.SelectedPane == navPaneRGB )
			{
				previousParms = BuildColorBalanceParms();
			}
			else if ( EyefinderEdit.SelectedPane == navPaneHSL )
			{
				previousParms = BuildHSLParms();
			}
			else if ( EyefinderEdit.SelectedPane == navPaneClone )
			{
				StartCloneTool();
			}
		}
	}
}
