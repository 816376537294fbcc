/*
 * Event handlers for the photo edit dialog. They finish background edit runs, drive undo and redo
 * through commandManager, and pick the drawing tool for cropping and red-eye selection. They also
 * keep the "after" viewer and the before/after viewer's "after" side in step, and show help
 * balloons. AfterPage is the working page, and SavedPage holds a Clone() snapshot. Layer 1 of a
 * page is used as the tool layer for the selection rectangle. Each auto-adjust button is disabled
 * when its command is applied or redone and enabled again when it is undone.
 */
namespace BrileTor.PhotoDialog
{
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using BrileTor.ApplicationFramework;
    using BrileTor.ApplicationFramework.Documents;
    using BrileTor.FilterManager;
    using BrileTor.GraphicObjects;
    using BrileTor.GraphicTools;
    using BrileTor.PhotoMessageBox;

	public partial class PhotoBasicEditForm : ProgressForm
	{
		/// <summary>
		/// Hides the progress UI and executes EditCommand through commandManager, the same manager
		/// whose Undo and Redo the buttons below call. It then updates form state according to the
		/// command's type.
		/// </summary>
		protected override void DoEnd()
		{
			this.IsThreadRunning = false;
			this.progressBarEdit.Visible = false;
			this.xpButtonProgressCancel.Visible = false;
			this.Text = "Edit Photo";

			if(this.EditCommand != null)
			{
				commandManager.ExecuteCommand (this.EditCommand);

				if(this.EditCommand is ImageCommand)
				{
					// The parameters just applied become the baseline that
					// xpButtonProgressCancel_Click restores on a later cancel.
					this.previousParms = this.currentParms;
				}
				else if(this.EditCommand is ApplicationFramework.Documents.RedEyeRemovalCommand)
				{
					//When a red eye removal command is executed, reselect the red eye fixing tool
					GraphicLayer toolLayer = this.AfterPage.GetLayerAt(1);
					// Layer 1 is the tool layer, and its first object is taken to be the red-eye
					// rectangle added by ActivateRedEyeTool. The cast throws if that object is not
					// a GraphicRectangle.
					GraphicRectangle deleteRectangle = (GraphicRectangle) toolLayer.GetObjectAt(0);

					// Both viewers select the same object, so the rectangle stays selected
					// whichever tab is shown.
					this.photoViewerAfter.SelectObject(deleteRectangle);
					this.photoViewerBAAfter.SelectObject(deleteRectangle);

					if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
					{
						this.photoViewerAfter.DrawingTool = DrawingTool.RectangleSelection;
					}
					else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
					{
						this.photoViewerBAAfter.DrawingTool = DrawingTool.RectangleSelection;
					}
				}
				else
				{
					// Other commands snapshot the result into SavedPage and disable the button
					// that started them. Undo enables it again.
					this.SavedPage = (GraphicPage) this.AfterPage.Clone();
					if(this.EditCommand is HSVStretchCommand)
					{
						this.xpButtonHSVStretch.Enabled = false;
					}
					else if(this.EditCommand is AutoContrastCommand)
					{
						this.xpButtonAutoContrast.Enabled = false;
					}
					else if(this.EditCommand is ColorEnhanceCommand)
					{
						this.xpButtonAutoColor.Enabled = false;
					}
					else if(this.EditCommand is NormalizeCommand)
					{
						this.xpButtonNormalize.Enabled = false;
					}
					else if(this.EditCommand is LevelCommand)
					{
						this.xpButtonAutoLevel.Enabled = false;
					}
				}
			}

			// This runs on every finish, with or without a command, so button and undo/redo states
			// match the new page.
			ResetButtonStates(true);
			CheckUndoRedoStatus();

			this.panelBAAfter.Invalidate (true);
			this.panelAfter.Invalidate (true);
		}

		protected override void DoPreviewEnd()
		{
			//Not supported
		}

		protected override void UpdateStatusText(int count)
		{
			// Percentage of the progress bar's span. For example, Value 30 with Minimum 0 and
			// Maximum 120 gives 3000/120 = 25, shown as " - 25% complete". A zero span throws
			// DivideByZeroException.
			this.Text = this.TitleRoot + String.Format (" - {0}% complete", checked((this.progressBarEdit.Value*100)/(this.progressBarEdit.Maximum - this.progressBarEdit.Minimum)));
		}

		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// A null result is checked below and leaves the form untouched.
			UndoableCommand command = (UndoableCommand) commandManager.Undo();

			if(command != null)
			{
				if(command is ImageCommand)
				{
					ImageCommand imageCommand = (ImageCommand) command;
					// Image parameter commands put their before-values back into the controls
					// through ResetImageParms.
					this.ResetImageParms (imageCommand.PreviousParms);
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is CropCommand)
				{
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is ColorEnhanceCommand)
				{
					// The auto color effect has been undone, so its button is enabled again.
					this.xpButtonAutoColor.Enabled = true;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is HSVStretchCommand)
				{
					this.xpButtonHSVStretch.Enabled = true;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is NormalizeCommand)
				{
					this.xpButtonNormalize.Enabled = true;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is AutoContrastCommand)
				{
					this.xpButtonAutoContrast.Enabled = true;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is LevelCommand)
				{
					this.xpButtonAutoLevel.Enabled = true;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else
				{
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}

				// AfterPage and SavedPage each get their own Clone() of the command's page.
				this.AfterPage = (GraphicPage) command.Page.Clone();

				this.CheckUndoRedoStatus();

				this.panelAfter.Invalidate (true);
				this.panelBAAfter.Invalidate (true);

				// AfterPage was just replaced, so the red-eye rectangle is added again to the new
				// page while the red-eye pane is open.
				if (this.EyefinderEdit.SelectedPane == this.navPaneRedEye)
				{
					this.ActivateRedEyeTool ();
				}
			}
		}

		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			UndoableCommand command = (UndoableCommand) commandManager.Redo();

			if(command != null)
			{
				if(command is ImageCommand)
				{
					ImageCommand imageCommand = (ImageCommand) command;
					// Redo mirrors undo. previousParms takes the command's before-values so Cancel
					// can return to them, and the controls show its CurrentParms.
					this.previousParms = imageCommand.PreviousParms;
					this.ResetImageParms (imageCommand.CurrentParms);
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is CropCommand)
				{
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is ColorEnhanceCommand)
				{
					// Redo applies the auto adjustment again, so its button is disabled as in
					// DoEnd.
					this.xpButtonAutoColor.Enabled = false;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is HSVStretchCommand)
				{
					this.xpButtonHSVStretch.Enabled = false;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is NormalizeCommand)
				{
					this.xpButtonNormalize.Enabled = false;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is AutoContrastCommand)
				{
					this.xpButtonAutoContrast.Enabled = false;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if(command is LevelCommand)
				{
					this.xpButtonAutoLevel.Enabled = false;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else
				{
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}

				this.AfterPage = (GraphicPage) command.Page.Clone();

				this.CheckUndoRedoStatus();

				this.panelAfter.Invalidate (true);
				this.panelBAAfter.Invalidate (true);

				if (this.EyefinderEdit.SelectedPane == this.navPaneRedEye)
				{
					this.ActivateRedEyeTool ();
				}
			}
		}

		private void xpButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			this.ZoomPhotoViewers (true);
		}

		private void xpButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			this.ZoomPhotoViewers (false);
		}

		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			this.RotatePhotoViewers ();
		}

		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			// If the index was not already 0, setting it also raises
			// comboBoxZoom_SelectedIndexChanged, which calls ViewZoom too. The direct call covers
			// the case where it was already 0.
			this.comboBoxZoom.SelectedIndex = 0;
			this.ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			this.RevertPhotoViewers ();
			// RevertPhotoViewers resets the after view, so the red-eye rectangle is recreated
			// while that pane is open.
			if (this.EyefinderEdit.SelectedPane == this.navPaneRedEye)
			{
				this.ActivateRedEyeTool ();
			}
		}

		/// <summary>
		/// Casts comboBoxAspectRatio's index to AspectRatio, so the combo's items must be in the
		/// enum's order. An index that matches no case, such as -1 with nothing selected, returns
		/// -1.
		/// </summary>
		private float CalculateAspectRatio()
		{
			float ar = -1;

			switch((AspectRatio)this.comboBoxAspectRatio.SelectedIndex)
			{
				case AspectRatio.AsPhoto:
					// This uses the current AfterPage. For example, 3000x2000 gives 1.5.
					ar = ((float) AfterPage.Width)/((float) AfterPage.Height);
				break;

				case AspectRatio.DVD_3x4:
					// Ratios are width over height. Landscape entries give long/short (6/4 = 1.5,
					// 7/5 = 1.4, 10/8 = 1.25), portrait entries give short/long (4/6, 5/7, 8/10),
					// and DVD_3x4 gives 4/3.
					ar = 1.3333334f;
				break;

				case AspectRatio.Landscape_4x6:
					ar = 1.5f;
				break;

				case AspectRatio.Landscape_5x7:
					ar = 1.4f;
				break;

				case AspectRatio.Landscape_8x10:
					ar = 1.25f;
				break;

				case AspectRatio.Portrait_4x6:
					ar = 0.6666667f;
				break;

				case AspectRatio.Portrait_5x7:
					ar = 0.71428573f;
				break;

				case AspectRatio.Portrait_8x10:
					ar = 0.8f;
				break;

				case AspectRatio.Square:
					ar = 1.0f;
				break;
			}

			return ar;
		}

		/// <summary>
		/// Sets the tool only on the viewer of the selected tab. The aspect ratio combo is enabled
		/// only for rectangle and ellipse, which push the ratio to both viewers. With no radio
		/// button checked, the combo stays disabled and no tool changes.
		/// </summary>
		private void CropShapeChanged()
		{
			this.comboBoxAspectRatio.Enabled = false;

			if (this.radioButtonRectangle.Checked)
			{
				this.comboBoxAspectRatio.Enabled = true;
				if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
				{
					this.photoViewerAfter.DrawingTool = DrawingTool.Rectangle;
				}
				else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
				{
					this.photoViewerBAAfter.DrawingTool = DrawingTool.Rectangle;
				}
				this.photoViewerAfter.AspectRatio = CalculateAspectRatio();
				this.photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
			}
			else if (this.radioButtonEllipse.Checked)
			{
				this.comboBoxAspectRatio.Enabled = true;
				if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
				{
					this.photoViewerAfter.DrawingTool = DrawingTool.Ellipse;
				}
				else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
				{
					this.photoViewerBAAfter.DrawingTool = DrawingTool.Ellipse;
				}
				this.photoViewerAfter.AspectRatio = CalculateAspectRatio();
				this.photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
			}
			else if (this.radioButtonCircle.Checked)
			{
				if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
				{
					this.photoViewerAfter.DrawingTool = DrawingTool.Circle;
				}
				else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
				{
					this.photoViewerBAAfter.DrawingTool = DrawingTool.Circle;
				}
			}
			else if (this.radioButtonFreeHand.Checked)
			{
				if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
				{
					this.photoViewerAfter.DrawingTool =  DrawingTool.FreeHandDrawing;
				}
				else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
				{
					this.photoViewerBAAfter.DrawingTool =  DrawingTool.FreeHandDrawing;
				}
			}
			else if (this.radioButtonPolygon.Checked)
			{
				if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
				{
					this.photoViewerAfter.DrawingTool = DrawingTool.Polygon;
				}
				else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
				{
					this.photoViewerBAAfter.DrawingTool = DrawingTool.Polygon;
				}
			}
			else if (this.radioButtonSelect.Checked)
			{
				if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
				{
					this.photoViewerAfter.DrawingTool = DrawingTool.RectangleSelection;
				}
				else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
				{
					this.photoViewerBAAfter.DrawingTool = DrawingTool.RectangleSelection;
				}
			}
		}

		/// <summary>
		/// CheckedChanged is raised both for the button being unchecked and for the one being
		/// checked. CropShapeChanged reads the current radio states, so running it twice gives the
		/// same result.
		/// </summary>
		private void radioButtonTool_CheckedChanged(object sender, System.EventArgs e)
		{
			this.CropShapeChanged();
		}

		/// <summary>
		/// Sets the percent and tolerance controls to their starting values and sets each range
		/// track bar's RangeMinimum to match.
		/// </summary>
		private void InitRedEyeParams ()
		{
			//Initialize red eye tool parameters
			this.nudPercent.Value = 90;
			this.rangeTrackBarPercent.RangeMinimum = 90;
			this.nudTolerance.Value = 70;
			this.rangeTrackBarTolerance.RangeMinimum = 70;
		}

		private void ActivateRedEyeTool ()
		{
			//Create a rectangle selection object in the image and set drawing tool to rect selection
			RectangleF rect = new RectangleF (new PointF (AfterPage.Width/4f, AfterPage.Height/4f), new SizeF (AfterPage.Width/4f, AfterPage.Height/4f));
			GraphicRectangle rectangle = new GraphicRectangle (rect);
			rectangle.FillStyle = BrileTor.GraphicObjects.FillStyle.Transparent;
			// The rectangle is transparent and drawn without a selection outline.
			rectangle.DrawSelection = false;

			// Earlier objects on the tool layer are deselected but not removed, so the new
			// rectangle is the only selected one.
			GraphicLayer toolLayer = (GraphicLayer) AfterPage.LayerList[1];
			toolLayer.DeselectAllObjects();
			toolLayer.IsActive = true;
			toolLayer.AddObject (rectangle);

			this.photoViewerAfter.SelectObject (rectangle);
			this.photoViewerBAAfter.SelectObject (rectangle);
			if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
			{
				this.photoViewerAfter.DrawingTool = DrawingTool.RectangleSelection;
			}
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
			{
				this.photoViewerBAAfter.DrawingTool = DrawingTool.RectangleSelection;
			}
		}

		/// <summary>
		/// Clears the drawing tool and repaints only the viewer on the selected tab.
		/// </summary>
		private void DeactivateRedEyeTool ()
		{
			if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
			{
				this.photoViewerAfter.DrawingTool = DrawingTool.None;
				this.photoViewerAfter.Invalidate (true);
			}
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
			{
				this.photoViewerBAAfter.DrawingTool = DrawingTool.None;
				this.photoViewerBAAfter.Invalidate (true);
			}
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.ViewZoom();
		}

		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			// Only a new selection is copied to the other viewer. A deselection is not mirrored.
			// Checking radioButtonSelect switches the crop tools to selection mode, and Crop and
			// Delete become available.
			if (e.Selected == true)
			{
				this.photoViewerAfter.SelectObject (e.GraphicObject);
				this.photoViewerAfter.MouseMode = MOUSE_MODE.rubber_band_select;
				this.photoViewerAfter.DrawingTool = DrawingTool.RectangleSelection;

				this.radioButtonSelect.Checked = true;
				this.xpButtonCrop.Enabled = true;
				this.xpButtonDelete.Enabled = true;
				this.photoViewerAfter.Invalidate (true);
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected == true)
			{
				this.photoViewerBAAfter.SelectObject (e.GraphicObject);
				this.photoViewerBAAfter.MouseMode = MOUSE_MODE.rubber_band_select;
				this.photoViewerBAAfter.DrawingTool = DrawingTool.RectangleSelection;

				this.radioButtonSelect.Checked = true;
				this.xpButtonCrop.Enabled = true;
				this.xpButtonDelete.Enabled = true;
				this.photoViewerBAAfter.Invalidate (true);
			}
		}

		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			// A move in one viewer makes the other recompute its selection bounds and redraw, so
			// both outlines match.
			this.photoViewerBAAfter.ResetSelectionBoundBox ();
			this.photoViewerBAAfter.Invalidate (true);
		}

		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			this.photoViewerBAAfter.ResetSelectionBoundBox ();
			this.photoViewerBAAfter.Invalidate (true);
		}

		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox ();
			this.photoViewerAfter.Invalidate (true);
		}

		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox ();
			this.photoViewerAfter.Invalidate (true);
		}

		private void xpButtonCrop_Click(object sender, System.EventArgs e)
		{
			// SavedPage is overwritten before cropping. If CropImage returns null, nothing else
			// changes, but the snapshot stays replaced.
			this.SavedPage = (GraphicPage) this.AfterPage.Clone();
			GraphicPage newPage = this.AfterPage.CropImage ();
			if (newPage != null)
			{
				//Add a tool layer
				GraphicLayer l = new GraphicLayer ();
				l.IsActive = true;
				newPage.AddLayer (l);
				newPage.ActiveLayerNumber = 1;
				this.AfterPage = newPage;

				//Clear the selection tool
				GraphicLayer toolLayer = this.SavedPage.GetLayerAt(1);
				// The selection rectangle is removed from the pre-crop copy, so the page stored as
				// the crop's before-state carries no rectangle.
				toolLayer.RemoveAllObjects ();

				//Create a crop command
				CropCommand command = new CropCommand (this.SavedPage, this.AfterPage);
				// The crop runs in this handler, so it is recorded through commandManager here
				// instead of in DoEnd.
				commandManager.ExecuteCommand (command);
				this.CheckUndoRedoStatus();

				this.photoViewerAfter.Invalidate (true);
				this.photoViewerBAAfter.Invalidate (true);
				UncheckAllRadioButtons ();
				this.xpButtonCrop.Enabled = false;
			}
		}

		private void xpButtonDelete_Click(object sender, System.EventArgs e)
		{
			// Deletes the selection from the page shown in photoViewerAfter and repaints both
			// viewers.
			GraphicPage gp = this.photoViewerAfter.Page;
			gp.DeleteSelection();
			this.photoViewerAfter.Invalidate (true);
			this.photoViewerBAAfter.Invalidate (true);
		}

		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			bool show = this.checkBoxShowGrid.Checked;

			// Both viewers share the grid setting.
			this.photoViewerAfter.ShowGrid = show;
			this.photoViewerBAAfter.ShowGrid = show;

			this.photoViewerAfter.Invalidate ();
			this.photoViewerBAAfter.Invalidate ();
		}

		private void comboBoxAspectRatio_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Both viewers get the same ratio so a new shape is constrained identically in either
			// tab.
			this.photoViewerAfter.AspectRatio = CalculateAspectRatio();
			this.photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
		}


		/// <summary>
		/// Builds a new TipBalloon on each call, with text looked up by id. It is placed at the
		/// mouse position converted to form client coordinates. Any exception is logged, not
		/// rethrown.
		/// </summary>
		private void ShowMessageBox (string id)
		{
			try
			{
				this.tipBalloon = new TipBalloon ();
				this.tipBalloon.Message = StringManager.GetString (id);
				Point clientPoint = this.PointToClient (new Point (Control.MousePosition.X, Control.MousePosition.Y));
				this.tipBalloon.setBalloonPosition(this, clientPoint);
				this.tipBalloon.Show ();
			}
			catch (Exception exc)
			{
				LoggingError(@"PhotoBasicEditForm:ShowMessageBox - " + exc.ToString());
			}
		}

		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox ("IDS_EDIT_BRIGHTNESS");
		}

		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox ("IDS_EDIT_CONTRAST");
		}

		private void linkLabelSharpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox ("IDS_EDIT_SHARPEN");
		}

		private void linkLabelRed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox ("IDS_EDIT_GAMMARED");
		}

		private void linkLabelGreen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox ("IDS_EDIT_GAMMAGREEN");
		}

		private void linkLabelBlue_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox ("IDS_EDIT_GAMMABLUE");
		}

		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox ("IDS_EDIT_USEORIGINAL");
		}

		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Switches the before image between OriginalPage and BeforePage, resets the after
				// view, and enables OK. Exceptions are swallowed, and the finally block always
				// restores the cursor.
				this.Cursor = Cursors.WaitCursor;
				this.useOriginal = this.checkBoxUseOriginal.Checked;
				this.photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				this.RevertPhotoViewers ();
				if (this.EyefinderEdit.SelectedPane == this.navPaneRedEye)
				{
					this.ActivateRedEyeTool ();
				}
				this.xpButtonOk.Enabled = true;
			}
			catch (Exception)
			{
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}


		private void xpButtonAutoContrast_Click(object sender, System.EventArgs e)
		{
			// lock(this) serializes these handlers with any other code that locks the form. Each
			// manager is created on first use and reused after that.
			lock(this)
			{
				try
				{
					if(this.contrastManager == null)
					{
						this.contrastManager = new ContrastManager(this);
					}
					this.contrastManager.AutoContrast();
				}
				catch(Exception exc)
				{
					LoggingError("PhotoBasicEditForm:xpButtonAutoContrast_Click - " + exc.ToString());
				}
			}
		}

		private void xpButtonAutoColor_Click(object sender, System.EventArgs e)
		{
			lock(this)
			{
				try
				{
					if(this.colorEnanceManager == null)
					{
						this.colorEnanceManager = new ColorEnhanceManager(this);
					}
					this.colorEnanceManager.ColorEnhance();
				}
				catch(Exception exc)
				{
					LoggingError ("PhotoBasicEditForm:xpButtonAutoColor_Click - " + exc.ToString());
					// On failure the auto color button is set enabled again.
					this.xpButtonAutoColor.Enabled = true;
				}
			}
		}

		private void xpButtonNormalize_Click(object sender, System.EventArgs e)
		{
			lock(this)
			{
				try
				{
					if(this.normalizeManager == null)
					{
						this.normalizeManager = new NormalizeManager (this);
					}
					this.normalizeManager.Normalize ();
				}
				catch(Exception exc)
				{
					LoggingError ("PhotoBasicEditForm:xpButtonNormalize_Click - " + exc.ToString());
					this.xpButtonNormalize.Enabled = true;
				}
			}
		}

		private void xpButtonHSVStretch_Click(object sender, System.EventArgs e)
		{
			lock(this)
			{
				try
				{
					if(this.hsvStretchManager == null)
					{
						this.hsvStretchManager = new HSVStrectchManager(this);
					}
					this.hsvStretchManager.HSVAutoStrecth();
				}
				catch(Exception exc)
				{
					LoggingError ("PhotoBasicEditForm:xpButtonHSVStretch_Click - " + exc.ToString());
					this.xpButtonHSVStretch.Enabled = true;
				}
			}
		}

		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			//reset to the image parm to the state before execution
            this.ResetImageParms (this.previousParms);
			// Parameters are restored to previousParms before AbortWork stops the run.
			base.AbortWork();
		}

		private void xpButtonAutoLevel_Click(object sender, System.EventArgs e)
		{
			lock(this)
			{
				try
				{
					if(this.autoLevelManager == null)
					{
						this.autoLevelManager = new AutoLevelManager(this);
					}
					// The auto level manager is created on first click and reused. On failure its
					// button is set enabled again.
					this.autoLevelManager.AutoLevel();
				}
				catch(Exception exc)
				{
					LoggingError ("PhotoBasicEditForm:xpButtonAutoLevel_Click - " + exc.ToString());
					this.xpButtonAutoLevel.Enabled = true;
				}
			}
		}
	}
}
