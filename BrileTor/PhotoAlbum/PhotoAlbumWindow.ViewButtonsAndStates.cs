/*
 * Handles the album window's view-size buttons, photo stepping, calendar month changes, key
 * presses and pane switching, and keeps a back/forward history of views. The size handlers set
 * options.ViewSize, lay out the controls through OnViewSizeChanged, record a snapshot with
 * SaveOrganizeState, and then point photoPreview and photoTacker at the same photo. The Save*State
 * methods push snapshots onto undoList. GoToPreviousView and GoToNextView move snapshots between
 * undoList and redoList and pass them to RestoreView, while CheckViewState enables the back and
 * forward buttons and menu items. bRestoring skips one save, and bDateSelected and bDateChanged
 * stop the two calendar events from both rebuilding the same month.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;

using TD.Eyefinder;

using BrileTor.ApplicationFramework;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoCalendar;
using BrileTor.PhotoDialog;
using BrileTor.PhotoPackage;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoAlbum
{
	public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
	{
		/// <summary>
		/// Does nothing when the view is already small, so repeated clicks add no history entry.
		/// After the layout change and snapshot, the current photo becomes the first selected
		/// index, or 0 when nothing is selected. The tracker is then moved to that index so both
		/// controls show the same photo.
		/// </summary>
		private void imageButtonSmall_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (options.ViewSize != ViewSize.Small)
				{
					imageButtonSmall.Pressed = true;
					options.ViewSize = ViewSize.Small;
					OnViewSizeChanged();
					SaveOrganizeState();
					if (photoPreview.SelectedIndices.Count > 0)
					{
						photoPreview.CurrentIndex = photoPreview.SelectedIndices[0];
					}
					else
					{
						photoPreview.CurrentIndex = 0;
					}
					photoTacker.SelectImage(photoPreview.CurrentIndex);
					ResetStatusBarFilesize();
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:imageButtonSmall_Click - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:imageButtonSmall_Click - Error");
			}
		}

		/// <summary>
		/// Follows the same steps as the small-size handler, for the medium size.
		/// </summary>
		private void imageButtonMedium_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (options.ViewSize != ViewSize.Medium)
				{
					imageButtonMedium.Pressed = true;
					options.ViewSize = ViewSize.Medium;
					OnViewSizeChanged();
					SaveOrganizeState();
					if (photoPreview.SelectedIndices.Count > 0)
					{
						photoPreview.CurrentIndex = photoPreview.SelectedIndices[0];
					}
					else
					{
						photoPreview.CurrentIndex = 0;
					}
					photoTacker.SelectImage(photoPreview.CurrentIndex);
					ResetStatusBarFilesize();
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:imageButtonMedium_Click - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:imageButtonMedium_Click - Error");
			}
		}

		/// <summary>
		/// Follows the same steps as the other size handlers and then clears the preview selection.
		/// </summary>
		private void imageButtonLarge_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (options.ViewSize != ViewSize.Large)
				{
					options.ViewSize = ViewSize.Large;
					OnViewSizeChanged();
					SaveOrganizeState();
					if (photoPreview.SelectedIndices.Count > 0)
					{
						photoPreview.CurrentIndex = photoPreview.SelectedIndices[0];
					}
					else
					{
						photoPreview.CurrentIndex = 0;
					}
					photoTacker.SelectImage(photoPreview.CurrentIndex);
					// The selection is cleared only after its first index has been taken as the
					// current photo. Clearing it earlier would make the count 0 and send the view
					// to photo 0.
					photoPreview.DeselectAll();
					ResetStatusBarFilesize();
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:imageButtonLarge_Click - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:imageButtonLarge_Click - Error");
			}
		}

		/// <summary>
		/// In list view OnViewSizeChanged makes the box twice photoTrackerHeight, so half its
		/// height is stored as the base. For example, a box 400 high in list view stores 200, and
		/// switching to Small sets the box back to 200. The null check covers size changes raised
		/// before the tracker exists.
		/// </summary>
		private void groupBoxRightTop_SizeChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (options.ViewSize == ViewSize.List)
				{
					photoTrackerHeight = groupBoxRightTop.Height / 2;
				}
				else
				{
					photoTrackerHeight = groupBoxRightTop.Height;
				}
				if (photoTacker != null)
				{
					photoTacker.ResizeMe(groupBoxRightTop.Width, groupBoxRightTop.Height);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:groupBoxRightTop_SizeChanged - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:groupBoxRightTop_SizeChanged - Error");
			}
		}

		/// <summary>
		/// Steps back one photo and wraps from the first photo to the last. With 5 images, index 2
		/// becomes 1 and index 0 becomes 4. The tracker, selection, status bar and redo/undo state
		/// are then updated to match the new photo.
		/// </summary>
		private void imageButtonBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (photoPreview.CurrentIndex > 0)
				{
					photoPreview.CurrentIndex -= 1;
				}
				else
				{
					photoPreview.CurrentIndex = photoDoc.Images.Count - 1;
				}
				photoTacker.SelectImage(photoPreview.CurrentIndex);
				photoPreview.DeselectAll();
				ResetStatusBarFilesize();
				ClearRedoUndo();
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:imageButtonBack_Click - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:imageButtonBack_Click - Error");
			}
		}

		/// <summary>
		/// Steps forward and wraps from the last photo to the first. With 5 images, index 2 becomes
		/// 3 and index 4 becomes 0.
		/// </summary>
		private void imageButtonForward_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (photoPreview.CurrentIndex < photoDoc.Images.Count - 1)
				{
					photoPreview.CurrentIndex += 1;
				}
				else
				{
					photoPreview.CurrentIndex = 0;
				}
				photoTacker.SelectImage(photoPreview.CurrentIndex);
				photoPreview.DeselectAll();
				ResetStatusBarFilesize();
				ClearRedoUndo();
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:imageButtonForward_Click - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:imageButtonForward_Click - Error");
			}
		}

		/// <summary>
		/// Each click subtracts 90 degrees from the first selected entry. The fourth click reaches
		/// -360, which is reset to 0, so a rotation starting at 0 cycles through 0, -90, -180 and
		/// -270. bTreeViewModified marks the change, and Invalidate repaints the preview.
		/// </summary>
		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			try
			{
				ImageEntry entry = GetSelectedItem(0);
				entry.Rotation -= 90;
				if (entry.Rotation == -360) entry.Rotation = 0;
				bTreeViewModified = true;
				photoPreview.Invalidate();
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonRotate_Click - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonRotate_Click - Error");
			}
		}

		/// <summary>
		/// Only the month number of e.Start is compared with savedMonth. For a new month, a set
		/// bDateChanged means calendarAlbum_DateChanged has already rebuilt that month, so the flag
		/// is cleared and the method returns without pushing a second snapshot. Otherwise the month
		/// list is rebuilt and passed to PhotoCalendar, and bDateSelected is set so the matching
		/// DateChanged call is skipped.
		/// </summary>
		private void calendarAlbum_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			try
			{
				if (savedMonth != e.Start.Month)
				{
					if (bDateChanged == true)
					{
						bDateChanged = false;
						return;
					}
					else
					{
						bDateSelected = true;
						savedMonth = e.Start.Month;
						BuildMonthlyPhotoList(e.Start);
						PhotoCalendar.StartDate = e.Start;
						PhotoCalendar.EndDate = e.End;
						PhotoCalendar.PhotoList = monthlyPhotos;
						SaveCalendarState();
					}
				}
				// Runs both after a month rebuild and for a new range inside savedMonth, so
				// PhotoCalendar always receives the latest selection.
				PhotoCalendar.DateSelected(e.Start, e.End);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:calendarAlbum_DateSelected - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:calendarAlbum_DateSelected - Error");
			}
		}

		/// <summary>
		/// This mirrors calendarAlbum_DateSelected with the two flags swapped. A set bDateSelected
		/// makes this call clear it and return, and a new month not yet handled is rebuilt, saved
		/// and forwarded here. A change inside savedMonth does nothing in this handler.
		/// </summary>
		private void calendarAlbum_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			try
			{
				if (savedMonth != e.Start.Month)
				{
					if (bDateSelected == true)
					{
						bDateSelected = false;
						return;
					}
					else
					{
						bDateChanged = true;
						savedMonth = e.Start.Month;
						BuildMonthlyPhotoList(e.Start);
						PhotoCalendar.StartDate = e.Start;
						PhotoCalendar.EndDate = e.End;
						PhotoCalendar.PhotoList = monthlyPhotos;
						SaveCalendarState();
						PhotoCalendar.DateSelected(e.Start, e.End);
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:calendarAlbum_DateChanged - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:calendarAlbum_DateChanged - Error");
			}
		}

		/// <summary>
		/// If both Control and Shift are held, only ControlPressed is set. The flags stay set until
		/// PhotoAlbumWindow_KeyUp clears them. Right, PageDown and BrowserForward scroll forward,
		/// their counterparts scroll back, and Home and End jump to the first and last image of
		/// photoPreview.Album and move the tracker to match.
		/// </summary>
		private void PhotoAlbumWindow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Control)
			{
				photoPreview.ControlPressed = true;
			}
			else if (e.Shift)
			{
				photoPreview.ShiftPressed = true;
			}
			if (e.KeyCode == Keys.Delete)
			{
				DeletePhotosFromPreview(false);
			}
			else if (e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Right || e.KeyCode == Keys.BrowserForward)
			{
				photoPreview.ScrollPhotos(true);
			}
			else if (e.KeyCode == Keys.PageUp || e.KeyCode == Keys.BrowserBack || e.KeyCode == Keys.Left)
			{
				photoPreview.ScrollPhotos(false);
			}
			else if (e.KeyCode == Keys.Home)
			{
				photoPreview.CurrentIndex = 0;
				photoTacker.SelectImage(0);
				this.photoPreview.Invalidate();
			}
			else if (e.KeyCode == Keys.End)
			{
				photoPreview.CurrentIndex = photoPreview.Album.Images.Count - 1;
				photoTacker.SelectImage(photoPreview.CurrentIndex);
				this.photoPreview.Invalidate();
			}
		}

		/// <summary>
		/// Each key release clears at most one flag, and ControlPressed is cleared before
		/// ShiftPressed.
		/// </summary>
		private void PhotoAlbumWindow_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (photoPreview.ControlPressed)
			{
				photoPreview.ControlPressed = false;
			}
			else if (photoPreview.ShiftPressed)
			{
				photoPreview.ShiftPressed = false;
			}
		}

		/// <summary>
		/// The index check makes this do nothing when the tracker reports the photo the preview
		/// already shows. Otherwise the preview follows the tracker, repaints its children, resets
		/// the status bar and clears redo/undo.
		/// </summary>
		private void photoTacker_OnPhotoChanged(object sender, PhotoChangedArgs e)
		{
			try
			{
				if (e.Index != photoPreview.CurrentIndex)
				{
					photoPreview.CurrentIndex = e.Index;
					photoPreview.Invalidate(true);
					ResetStatusBarFilesize();
					ClearRedoUndo();
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:photoTacker_OnPhotoChanged - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:photoTacker_OnPhotoChanged - Error");
			}
		}

		/// <summary>
		/// ViewPaneVisibleChanged first shows the controls for the pane now visible, and then that
		/// pane's snapshot is pushed. For the calendar, savedMonth is updated before the rebuild,
		/// so later calendar events compare against the month now on show.
		/// </summary>
		private void EyefinderAlbum_SelectedPaneChanged(object sender, System.EventArgs e)
		{
			try
			{
				ViewPaneVisibleChanged();
				if (navPaneOrganize.Visible)
				{
					SaveOrganizeState();
				}
				else if (navPaneCalendar.Visible)
				{
					savedMonth = calendarAlbum.SelectionStart.Month;
					BuildMonthlyPhotoList(calendarAlbum.SelectionStart);
					PhotoCalendar.StartDate = calendarAlbum.SelectionStart;
					PhotoCalendar.EndDate = calendarAlbum.SelectionEnd;
					PhotoCalendar.PhotoList = monthlyPhotos;
					SaveCalendarState();
					PhotoCalendar.DateSelected(calendarAlbum.SelectionStart, calendarAlbum.SelectionEnd);
				}
				else if (navPaneSearch.Visible)
				{
					SaveSearchState();
				}
				else if (navPaneContacts.Visible)
				{
					SaveContactState();
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:EyefinderAlbum_SelectedPaneChanged - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:EyefinderAlbum_SelectedPaneChanged - Error");
			}
		}

		/// <summary>
		/// The panes are checked in the order Organize, Calendar, Search, Contacts, and only the
		/// first visible one is applied. Layout is suspended while the controls are toggled.
		/// ResumeLayout is called in the catch as well, so a failure does not leave layout
		/// suspended.
		/// </summary>
		private void ViewPaneVisibleChanged()
		{
			try
			{
				this.SuspendLayout();
				UnpushAllViewButtons();
				if (navPaneOrganize.Visible)
				{
					toolBarButtonOrganize.Pushed = true;
					groupBoxPhotoCalendar.Visible = false;
					groupBoxContact.Visible = false;
					groupBoxRight.Visible = true;
					statusBarTools.Visible = true;
					headerControlMain.Text = navPaneOrganize.Text;
				}
				else if (navPaneCalendar.Visible)
				{
					UnpushAllViewButtons();
					toolBarButtonCalendar.Pushed = true;
					groupBoxPhotoCalendar.Visible = true;
					groupBoxRight.Visible = false;
					groupBoxContact.Visible = false;
					statusBarTools.Visible = false;
					headerControlMain.Text = navPaneCalendar.Text;
				}
				else if (navPaneSearch.Visible)
				{
					// refresh folders
					PopulateSearchFolders();
					toolBarButtonSearch.Pushed = true;
					groupBoxRight.Visible = true;
					statusBarTools.Visible = true;
					groupBoxPhotoCalendar.Visible = false;
					groupBoxContact.Visible = false;
					headerControlMain.Text = navPaneSearch.Text;
					PopulateSearchFolders();
					textBoxSearchText.Focus();
				}
				else if (navPaneContacts.Visible)
				{
					toolBarButtonContact.Pushed = true;
					groupBoxContact.Visible = true;
					groupBoxRight.Visible = false;
					statusBarTools.Visible = true;
					groupBoxPhotoCalendar.Visible = false;
					headerControlMain.Text = navPaneContacts.Text;
					statusBarTools.Visible = false;
					textBoxFindContactName.Focus();
				}
				this.ResumeLayout();
			}
			catch (Exception ex)
			{
				this.ResumeLayout();
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:EyefinderAlbum_SelectedPaneChanged - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:EyefinderAlbum_SelectedPaneChanged - Error");
			}
		}

		/// <summary>
		/// All four size buttons are enabled first, and then only the button for the current size
		/// is disabled. PreviewSize steps up one size per view: List uses ViewSmall, Small uses
		/// ViewMedium and Medium uses ViewLarge. Large uses the shorter side of the bottom box, so
		/// 600x450 gives 450. ResizeControls runs after every case.
		/// </summary>
		private void OnViewSizeChanged()
		{
			imageButtonLarge.Enabled = true;
			imageButtonList.Enabled = true;
			imageButtonMedium.Enabled = true;
			imageButtonSmall.Enabled = true;
			switch (options.ViewSize)
			{
				case ViewSize.List:
					imageButtonBack.Visible = false;
					imageButtonForward.Visible = false;
					imageButtonList.Enabled = false;
					// List view hides the tracker and gives its doubled area to listViewPhotoList.
					groupBoxRightTop.Height = photoTrackerHeight * 2;
					listViewPhotoList.Visible = true;
					statusBarInfo.Visible = false;
					photoTacker.Visible = false;
					photoPreview.FitToPage = false;
					photoDoc.PreviewSize = ViewSmall;
					break;
				case ViewSize.Small:
					imageButtonBack.Visible = false;
					imageButtonForward.Visible = false;
					imageButtonSmall.Enabled = false;
					groupBoxRightTop.Height = photoTrackerHeight;
					listViewPhotoList.Visible = false;
					statusBarInfo.Visible = false;
					photoTacker.Visible = true;
					photoTacker.ResizeMe(groupBoxRightTop.Width, groupBoxRightTop.Height);
					photoPreview.FitToPage = false;
					photoDoc.PreviewSize = ViewMedium;
					break;
				case ViewSize.Medium:
					imageButtonBack.Visible = false;
					imageButtonForward.Visible = false;
					imageButtonMedium.Enabled = false;
					groupBoxRightTop.Height = photoTrackerHeight;
					listViewPhotoList.Visible = false;
					statusBarInfo.Visible = false;
					photoTacker.Visible = true;
					photoTacker.ResizeMe(groupBoxRightTop.Width, groupBoxRightTop.Height);
					photoPreview.FitToPage = false;
					photoDoc.PreviewSize = ViewLarge;
					break;
				case ViewSize.Large:
					imageButtonBack.Visible = true;
					imageButtonForward.Visible = true;
					imageButtonLarge.Enabled = false;
					groupBoxRightTop.Height = photoTrackerHeight;
					listViewPhotoList.Visible = false;
					statusBarInfo.Visible = false;
					photoTacker.Visible = true;
					photoTacker.ResizeMe(groupBoxRightTop.Width, groupBoxRightTop.Height);
					photoPreview.FitToPage = true;
					photoDoc.PreviewSize = Math.Min(groupBoxRightBottom.Width, groupBoxRightBottom.Height);
					break;
			}
			ResizeControls();
		}

		/// <summary>
		/// The last entry in undoList is the current view, so going back needs at least two
		/// entries. Going forward needs only one entry in redoList.
		/// </summary>
		private void CheckViewState()
		{
			try
			{
				if (undoList.Count > 1)
				{
					toolBarButtonBack.Enabled = true;
					menuItemViewGoToBack.Enabled = true;
				}
				else
				{
					toolBarButtonBack.Enabled = false;
					menuItemViewGoToBack.Enabled = false;
				}
				if (redoList.Count > 0)
				{
					toolBarButtonForward.Enabled = true;
					menuItemViewGoToForward.Enabled = true;
				}
				else
				{
					toolBarButtonForward.Enabled = false;
					menuItemViewGoToForward.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:CheckViewState - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:CheckViewState - Error");
			}
		}

		/// <summary>
		/// Restores the entry below the top of undoList and moves the top entry to redoList. For
		/// example, undo [A,B,C] restores B and leaves undo [A,B] and redo [C]. With fewer than two
		/// entries the index throws, the error is logged and nothing is restored.
		/// </summary>
		private void GoToPreviousView()
		{
			try
			{
				PhotoView photoView = (PhotoView)undoList[undoList.Count - 2];
				redoList.Add(undoList[undoList.Count - 1]);
				undoList.RemoveAt(undoList.Count - 1);
				CheckViewState();
				RestoreView(photoView);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GoToPreviousView - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GoToPreviousView - Error");
			}
		}

		/// <summary>
		/// Moves the top of redoList back onto undoList and restores it. For example, undo [A,B]
		/// and redo [C] become undo [A,B,C] and an empty redo, with C restored.
		/// </summary>
		private void GoToNextView()
		{
			try
			{
				PhotoView photoView = (PhotoView)redoList[redoList.Count - 1];
				undoList.Add((object)photoView);
				redoList.RemoveAt(redoList.Count - 1);
				CheckViewState();
				RestoreView(photoView);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GoToNextView - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GoToNextView - Error");
			}
		}

		/// <summary>
		/// A set bRestoring makes this call clear the flag and record nothing, so exactly one save
		/// is skipped. Otherwise the snapshot holds the selected tree node, the view size and the
		/// tracker box height.
		/// </summary>
		private void SaveOrganizeState()
		{
			try
			{
				if (bRestoring)
				{
					bRestoring = false;
					return;
				}
				OrganizeView view = new OrganizeView();
				view.SelectedNode = treeViewPhotoList.SelectedNode;
				view.ViewSize = options.ViewSize;
				view.TrackerHeight = groupBoxRightTop.Height;
				undoList.Add((object)view);
				CheckViewState();
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SaveOrganizeState - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SaveOrganizeState - Error");
			}
		}

		/// <summary>
		/// ArrayList.Clone makes a shallow copy, so later rebuilds of monthlyPhotos leave the
		/// stored list unchanged, although the photo objects are shared. The bRestoring check works
		/// as in SaveOrganizeState.
		/// </summary>
		private void SaveCalendarState()
		{
			try
			{
				if (bRestoring)
				{
					bRestoring = false;
					return;
				}
				CalendarView view = new CalendarView();
				view.SelectiontStart = this.calendarAlbum.SelectionStart;
				view.SelecttionEnd = this.calendarAlbum.SelectionEnd;
				view.PhotoList = (ArrayList)monthlyPhotos.Clone();
				undoList.Add((object)view);
				CheckViewState();
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SaveCalendarState - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SaveCalendarState - Error");
			}
		}

		/// <summary>
		/// Records the search options, the date range, the text and the current result names, after
		/// the same one-time bRestoring skip used by the other save methods.
		/// </summary>
		private void SaveSearchState()
		{
			try
			{
				if (bRestoring)
				{
					bRestoring = false;
					return;
				}
				SearchView view = new SearchView();
				view.ViewSize = options.ViewSize;
				view.TrackerHeight = groupBoxRightTop.Height;
				view.SearchFileNames = radioButtonFileName.Checked;
				view.SearchStart = options.SearchStartDate;
				view.SearchEnd = options.SearchEndDate;
				view.SearchText = textBoxSearchText.Text;
				// Each result's file name is recorded. A null search node throws and only logs.
				TreeNode node = GetSearchNode();
				for (int i = 0; i < node.Nodes.Count; i++)
				{
					// Each result node's Tag must be a PhotoEntry. Any other type throws, and the
					// catch logs it before a snapshot is pushed.
					view.PhotoList.Add(((BrileTor.ApplicationFramework.Documents.PhotoEntry)node.Nodes[i].Tag).FileName);
				}
				// The snapshot is pushed only after every name has been collected, so a failure
				// partway leaves the history unchanged.
				undoList.Add((object)view);
				CheckViewState();
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SaveOrganizeState - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SaveOrganizeState - Error");
			}
		}

		/// <summary>
		/// The contact snapshot carries no data beyond its type. Restoring it can only switch back
		/// to the contacts pane.
		/// </summary>
		private void SaveContactState()
		{
			try
			{
				if (bRestoring)
				{
					bRestoring = false;
					return;
				}
				ContactView view = new ContactView();
				undoList.Add((object)view);
				CheckViewState();
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SaveOrganizeState - " +
					ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SaveOrganizeState - Error");
			}
		}
	}
}
