/*
 * Context-menu handlers and helpers for the photo album window, working over a photo preview
 * control, a list view, a folder tree and a recycle-bin node. The selection helpers treat the
 * current photo as the whole selection in the largest view. Edit handlers get before and after
 * bitmaps from GetEditingBitmaps, show a modal effect form and pass its result to SaveEditedPhoto.
 * ExecuteCommand and ClearRedoUndo tie the undo history to a "_Temp" file, which is either renamed
 * to "_Edit.tif" or deleted. Delete, restore and rating handlers branch on focusedControl, usually
 * reset it to None and set bTreeViewModified. Most handlers catch every exception and log it
 * twice: the full text at Debug level and a short marker at Exception level.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using BrileTor.SystemFramework.Logging;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoDialog;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoCalendar;
using BrileTor.PhotoVideo;
using BrileTor.TwainGui;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;

namespace BrileTor.PhotoAlbum
{
	public partial class PhotoAlbumWindow : ProgressForm, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Read-only access to the album document held in photoDoc.
		/// </summary>
		public PhotoAlbumDocument PhotoDocument
		{
			get { return photoDoc; }
		}

		/// <summary>
		/// Replacing the page disposes the one held before, so a caller must not keep using a page
		/// after assigning a new one here; assigning null just releases the current page.
		/// </summary>
		public override BrileTor.GraphicObjects.GraphicPage SavedPage
		{
			get	{ return _savedPage; }
			set
			{
				if (_savedPage != null)
					_savedPage.Dispose();
				_savedPage = value;
			}
		}
		/// <summary>
		/// Same ownership rule as SavedPage: the old after-edit page is disposed when a new one is
		/// stored.
		/// </summary>
		public override BrileTor.GraphicObjects.GraphicPage AfterPage
		{
			get	{ return _afterPage; }
			set
			{
				if (_afterPage != null)
					_afterPage.Dispose();
				_afterPage = value;
			}
		}

		/// <summary>
		/// Commits or discards the temporary edit file before the command history is cleared. If
		/// undo is possible and the entry's file name contains "_Temp" after the first character,
		/// that file is moved next to the original as &lt;text before first dot&gt;_Edit.tif,
		/// replacing any earlier file of that name. Example: original C:\Pics\beach.jpg gives
		/// C:\Pics\beach_Edit.tif.
		/// </summary>
		void ClearRedoUndo()
		{
			if (this.commandManager.Undoable)
			{
				BrileTor.PhotoBrowser.ImageEntry entry = this._newEntry;
				if (entry.FileName.IndexOf("_Temp") > 0)
				{
					System.IO.FileInfo file = new System.IO.FileInfo(entry.OriginalFileName);
					// Only the text before the first dot is kept, so "my.beach.jpg" gives "my" and
					// the edit file becomes my_Edit.tif.
					string[] splitName = file.Name.Split('.');
					string newFilename = file.DirectoryName + @"\" + splitName[0] + "_Edit.tif";
					if (System.IO.File.Exists(newFilename))
						System.IO.File.Delete(newFilename);
					System.IO.File.Move(entry.FileName, newFilename);
					entry.FileName = newFilename;
					entry.Name = splitName[0] + "_Edit.tif";
				}
			}

			// If a redo step exists and the entry still points at a _Temp file, that file is
			// deleted. When the branch above has already renamed it, the name no longer contains
			// _Temp and this step is skipped.
			if (this.commandManager.Redoable && this._newEntry.FileName.IndexOf("_Temp") > 0)
				System.IO.File.Delete(this._newEntry.FileName);
			
			// The history is cleared last because both checks above read Undoable and Redoable
			// first.
			this.commandManager.Clear();
		}

		/// <summary>
		/// Applies an undoable command's page to the selected photo. It takes the first object of
		/// the page's first layer and, if that is an image with a bitmap, saves the bitmap over the
		/// first selected item through SaveEditedPhoto with false as its third argument. Commands
		/// that are not undoable, and pages without a layer or an image, do nothing.
		/// </summary>
		void ExecuteCommand(Command command, bool bOverwirte)
		{
			try
			{
				UndoableCommand undoableCommand = command as UndoableCommand;
				if (undoableCommand != null && undoableCommand.Page != null)
				{
					BrileTor.GraphicObjects.GraphicLayer srcLayer = undoableCommand.Page.GetLayerAt(0);
					if (srcLayer != null)
					{
						BrileTor.GraphicObjects.GraphicImage srcImage = srcLayer.GetObjectAt(0) as BrileTor.GraphicObjects.GraphicImage;
						if (srcImage != null)
						{
							System.Drawing.Bitmap srcBitmap = srcImage.Bitmap;

							ImageEntry selectedImage = this.GetSelectedItem(0);
							if (srcBitmap != null && selectedImage != null)
							{
								this.SaveEditedPhoto(srcBitmap, selectedImage, false);

								// The selection is read again after saving instead of reusing
								// selectedImage, so _newEntry holds the entry selected once the
								// save has finished. ClearRedoUndo later works on this entry's
								// file name.
								this._newEntry = this.GetSelectedItem(0);
								this.ResetStatusBarFilesize();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors stop here: the caller gets no exception and no message box.
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:EditUndo - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:EditUndo - Error");
			}
		}

		// index : 0 based
		int SelectedItemCount()
		{
			// Returns 0 for an empty album and 1 in the largest view, where only the current photo
			// is shown. Otherwise it returns the preview's selection count. Any exception also
			// gives 0.
			try
			{
				if (this.photoPreview.Album.Images.Count == 0)
					return 0;
			
				if (options.ViewSize == BrileTor.PhotoBrowser.ViewSize.Largest)
					return 1;

				return this.photoPreview.SelectedItems.Count;
			}
			catch (Exception ex)
			{}
			return 0;
		}
		/// <summary>
		/// In the largest view the index is ignored and the current photo is returned. Otherwise
		/// the index picks from the preview selection, in the range 0 to SelectedItemCount()-1. An
		/// empty album, or any exception such as an out-of-range index, gives null.
		/// </summary>
		BrileTor.PhotoBrowser.ImageEntry GetSelectedItem(int index)
		{
			try
			{
				if (this.photoPreview.Album.Images.Count == 0)
					return null;
			
				if (options.ViewSize == BrileTor.PhotoBrowser.ViewSize.Largest)
					return this.photoPreview.Album.Images[this.photoPreview.CurrentIndex];
			
				return this.photoPreview.SelectedItems[index];
			}
			catch (Exception ex)
			{}
			return null;
		}
		/// <summary>
		/// Follows the same rules as GetSelectedItem but returns the entry's Tag as a PhotoEntry.
		/// The result is null when the Tag is not a PhotoEntry.
		/// </summary>
		BrileTor.ApplicationFramework.Documents.PhotoEntry GetSelectedPhotoEntry(int index)
		{
			try
			{
				if (this.photoPreview.Album.Images.Count == 0)
					return null;
			
				if (options.ViewSize == BrileTor.PhotoBrowser.ViewSize.Largest)
					return this.photoPreview.Album.Images[this.photoPreview.CurrentIndex].Tag as BrileTor.ApplicationFramework.Documents.PhotoEntry;

				return this.photoPreview.SelectedItems[index].Tag as BrileTor.ApplicationFramework.Documents.PhotoEntry;
			}
			catch (Exception ex)
			{}
			return null;
		}

		/// <summary>
		/// Shared handler for the show-filter menu items. The sender is compared with each item to
		/// choose the ShowType; for example, the 3-star-only item sets Only_3Stars. A sender
		/// matching none leaves the filter unchanged but still refreshes the toolbar and the
		/// preview.
		/// </summary>
		private void menuItemContextShowAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The cast throws if the sender is not a MenuItem; the catch below logs it and
				// nothing changes.
				MenuItem menu = (MenuItem)sender;
				if (sender == this.menuItemContextShowAll)
				{
					this.options.ShowType = ShowType.All;
				}
				else if (sender == this.menuItemContextShow5Stars)
				{
					this.options.ShowType = ShowType.Rating_5Stars;
				}
				else if (sender == this.menuItemContextShow4Stars)
				{
					this.options.ShowType = ShowType.Rating_4Stars;
				}
				else if (sender == this.menuItemContextShow3Stars)
				{
					this.options.ShowType = ShowType.Rating_3Stars;
				}
				else if (sender == this.menuItemContextShow2Stars)
				{
					this.options.ShowType = ShowType.Rating_2Stars;
				}
				else if (sender == this.menuItemContext4StarOnly)
				{
					this.options.ShowType = ShowType.Only_4Stars;
				}
				else if (sender == this.menuItemContext3StarOnly)
				{
					this.options.ShowType = ShowType.Only_3Stars;
				}
				else if (sender == this.menuItemContext2StarOnly)
				{
					this.options.ShowType = ShowType.Only_2Stars;
				}
				else if (sender == this.menuItemContext1StarOnly)
				{
					this.options.ShowType = ShowType.Only_1Stars;
				}
				this.SetToolbarButtonShowAll();

				// Rebuilds the preview from the selected tree folder so the new filter takes
				// effect.
				PopulateListViewPreView(this.treeViewPhotoList.SelectedNode);

				this.focusedControl = FocusedControl.None;

			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemContextChangePhotoRating_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemContextChangePhotoRating_Click - Error");
			}

		}

		private void menuItemContextMenuWallPaper_Click(object sender, System.EventArgs e)
		{
			this.SetWallPaper();
		}

		/// <summary>
		/// Averages the current ratings of the checked list rows or of the selected preview photos,
		/// shows them in ChangeRatingForm, and on OK applies the new rating to the same set.
		/// Example: ratings 5, 4 and 2 give 11/3 = 3 by integer division.
		/// </summary>
		private void menuItemContextChangePhotoRating_Click(object sender, System.EventArgs e)
		{
			try
			{
				int selectedCount = 0;
				int average_rating = 0;
				if (focusedControl == PhotoAlbumWindow.FocusedControl.ListView)
				{
					selectedCount = this.listViewPhotoList.CheckedItems.Count;
					if (selectedCount < 1)
						return;
					for (int i=0; i<this.listViewPhotoList.CheckedItems.Count; i++)
					{
						ListViewItem item = this.listViewPhotoList.CheckedItems[i];

						// In WinForms, SubItems[0] is the row's own Text, and it is read here as
						// the rating. Text that is not numeric makes Convert.ToInt16 throw, which
						// ends the handler in the catch.
						average_rating += Convert.ToInt16(item.SubItems[0].Text);
					}
				}
				else if (focusedControl == PhotoAlbumWindow.FocusedControl.PhotoPreview)
				{
					selectedCount = this.SelectedItemCount();
					if (selectedCount < 1)
						return;
					for (int i=0; i<selectedCount; i++)
					{
						BrileTor.PhotoBrowser.ImageEntry entry = this.GetSelectedItem(i);
						average_rating += entry.Rating;
					}
				}

				// The dialog receives the number of photos and the truncated average.
				ChangeRatingForm ratingForm = new ChangeRatingForm(selectedCount, average_rating/selectedCount);
				DialogResult result = ratingForm.ShowDialog();
				if (result == DialogResult.OK)
				{
					if (focusedControl == PhotoAlbumWindow.FocusedControl.ListView)
					{
						for (int i=0; i<this.listViewPhotoList.CheckedItems.Count; i++)
						{
							// CheckedIndices are walked in the same order as the CheckedItems used
							// for the average.
							ChangeListViewPhotoRating(ratingForm.Rating, this.listViewPhotoList.CheckedIndices[i]);
						}
					}
					else if (focusedControl == PhotoAlbumWindow.FocusedControl.PhotoPreview)
					{
						// In the largest view only the current photo is rated, as it is counted above.
						if (options.ViewSize == BrileTor.PhotoBrowser.ViewSize.Largest)
							ChangePreviewPhotoRating(ratingForm.Rating, this.photoPreview.CurrentIndex);
						else
						for (int i=0; i<this.photoPreview.SelectedIndices.Count; i++)
						{
							ChangePreviewPhotoRating(ratingForm.Rating, this.photoPreview.SelectedIndices[i]);
						}
					}
					// Marks the tree as changed and refreshes the file-size display after ratings
					// change.
					bTreeViewModified = true;
					ResetStatusBarFilesize();
				}
				// Focus tracking is reset whether the dialog was accepted or cancelled. It is not
				// reset when an early return above found no selection.
				focusedControl = PhotoAlbumWindow.FocusedControl.None;
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemContextChangePhotoRating_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemContextChangePhotoRating_Click - Error");
			}
		}

		/// <summary>
		/// Basic and advanced fixes share FixPhotos; the flag is false here and true for the
		/// advanced item.
		/// </summary>
		private void menuItemContextBasicFixes_Click(object sender, System.EventArgs e)
		{
			this.FixPhotos(false);
		}

		private void menuItemContextAdvanceFixes_Click(object sender, System.EventArgs e)
		{
			this.FixPhotos(true);
		}

		/// <summary>
		/// GetEditingBitmaps supplies the entry and the before and after bitmaps, or returns false
		/// to stop. The form gets both bitmaps and the entry's rotation. Its Result is kept in
		/// bitmap so the finally block disposes it after SaveEditedPhoto has run, so
		/// SaveEditedPhoto must not hold on to that bitmap.
		/// </summary>
		private void menuItemContextMenuVariations_Click(object sender, EventArgs e)
		{
			Bitmap bitmap = null;

			try
			{
				Bitmap beforeBitmap, afterBitmap;
				BrileTor.PhotoBrowser.ImageEntry imageEntry;
		
				bool retVal = this.GetEditingBitmaps(out imageEntry, out beforeBitmap, out afterBitmap);
				if (!retVal)
					return;
	
				DialogResult result;
				PhotoVariationForm form = new PhotoVariationForm(beforeBitmap, afterBitmap, imageEntry.Rotation);
				result = form.ShowDialog();
				bitmap = form.Result;

				// The dialog has closed, so its input bitmaps are released before saving.
				if (beforeBitmap != null)
					beforeBitmap.Dispose();
				if (afterBitmap != null)
					afterBitmap.Dispose();

				if (result == DialogResult.OK)
				{
					this.SaveEditedPhoto(bitmap, imageEntry);
				}
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemContextMenuVariations_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemContextMenuVariations_Click - Error");
			}
			finally
			{
				if (bitmap != null)
					bitmap.Dispose();
			}
		}

		/// <summary>
		/// Same flow as the variations handler, using the color editing form.
		/// </summary>
		private void menuItemContextMenuAdjustColor_Click(object sender, EventArgs e)
		{
			Bitmap bitmap = null;

			try
			{
				Bitmap beforeBitmap, afterBitmap;
				BrileTor.PhotoBrowser.ImageEntry imageEntry;
		
				bool retVal = this.GetEditingBitmaps(out imageEntry, out beforeBitmap, out afterBitmap);
				if (!retVal)
					return;
	
				DialogResult result;
				PhotoColorEditForm form = new PhotoColorEditForm(beforeBitmap, afterBitmap, imageEntry.Rotation);
				result = form.ShowDialog();
				bitmap = form.Result;

				if (beforeBitmap != null)
					beforeBitmap.Dispose();
				if (afterBitmap != null)
					afterBitmap.Dispose();

				if (result == DialogResult.OK)
				{
					this.SaveEditedPhoto(bitmap, imageEntry);
				}
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemContextMenuAdjustColor_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemContextMenuAdjustColor_Click - Error");
			}
			finally
			{
				if (bitmap != null)
					bitmap.Dispose();
			}
		}

		
		/// <summary>
		/// Same flow, using the artistic effect form. Here the before and after bitmaps are
		/// declared outside the try and disposed in finally, so they are released even when the
		/// dialog or the save throws.
		/// </summary>
		private void menuItemContextArtisticEffects_Click(object sender, System.EventArgs e)
		{
			Bitmap bitmap = null;
			Bitmap beforeBitmap = null;
			Bitmap afterBitmap = null;

			try
			{
				ImageEntry imageEntry;
		
				bool retVal = this.GetEditingBitmaps(out imageEntry, out beforeBitmap, out afterBitmap);
				if (!retVal)
					return;
	
				DialogResult result;
				PhotoArtisticEffectForm form = new PhotoArtisticEffectForm(beforeBitmap, afterBitmap, imageEntry.Rotation);
				result = form.ShowDialog();
				bitmap = form.Result;

				if (result == DialogResult.OK)
				{
					this.SaveEditedPhoto(bitmap, imageEntry);
				}

			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemContextArtisticEffects_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemContextArtisticEffects_Click - Error");
			}
			finally
			{
				if (bitmap != null)
					bitmap.Dispose();
				if (beforeBitmap != null)
					beforeBitmap.Dispose();
				if (afterBitmap != null)
					afterBitmap.Dispose();
			}
		}
		
		/// <summary>
		/// Removes the selected photos from the preview list without deleting their files (argument
		/// false); the list view branch and the preview branch do the same work. Any other focus
		/// only refreshes the status bar.
		/// </summary>
		private void menuItemDeletePhotoList_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (focusedControl == PhotoAlbumWindow.FocusedControl.ListView)
				{
					this.DeletePhotosFromPreview(false);
					this.focusedControl = FocusedControl.None;
					bTreeViewModified = true;
				}
				else if (focusedControl == FocusedControl.PhotoPreview)
				{
					this.DeletePhotosFromPreview(false);
					this.focusedControl = FocusedControl.None;
					bTreeViewModified = true;
				}
				RefreshStatusBar();
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemDeletePhotoList_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemDeletePhotoList_Click - Error");
			}
		}

		/// <summary>
		/// With list or preview focus, this does the same as removing from the list. With tree
		/// focus, the selected folder node goes into the recycle bin, is taken out of the tree, and
		/// both the list rows and the document's images are cleared.
		/// </summary>
		private void menuItemDeleteFromLibrary_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (focusedControl == PhotoAlbumWindow.FocusedControl.ListView)
				{
					this.DeletePhotosFromPreview(false);
					this.focusedControl = FocusedControl.None;
					bTreeViewModified = true;
				}
				else if (focusedControl == FocusedControl.TreeView)
				{
					// The node is added to the recycle bin before Remove detaches it from the
					// tree.
					this.AddFolderToRecycleBin(this.selectedTreeNode);
					this.selectedTreeNode.Remove();

					this.listViewPhotoList.Items.Clear();
					this.photoDoc.Images.Clear();
					bTreeViewModified = true;
	
					this.focusedControl = FocusedControl.None;
				}
				else if (focusedControl == FocusedControl.PhotoPreview)
				{
					this.DeletePhotosFromPreview(false);
					this.focusedControl = FocusedControl.None;
					bTreeViewModified = true;
				}
				RefreshStatusBar();
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemDeleteFromLibrary_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemDeleteFromLibrary_Click - Error");
			}
		}

		/// <summary>
		/// Tree-only version of the folder branch above. With any other focus nothing happens and
		/// focusedControl is kept.
		/// </summary>
		private void menuItemDeleteFolderFromLibrary_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (focusedControl == PhotoAlbumWindow.FocusedControl.TreeView)
				{
					this.AddFolderToRecycleBin(this.selectedTreeNode);
					this.selectedTreeNode.Remove();

					this.listViewPhotoList.Items.Clear();
					this.photoDoc.Images.Clear();
					bTreeViewModified = true;
					
					RefreshStatusBar();
					this.focusedControl = FocusedControl.None;
				}
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemDeleteFolderFromLibrary_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemDeleteFolderFromLibrary_Click - Error");
			}
		}

		/// <summary>
		/// Permanent deletion: asks for Yes/No confirmation, then calls DeletePhotosFromPreview
		/// with true. Focus resets on both answers, but the tree is marked modified only on Yes.
		/// </summary>
		private void menuItemDeleteFromComputer_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (focusedControl == FocusedControl.ListView)
				{
					DialogResult answer = MessageBox.Show("The file will be deleted from your computer permanantly. Are you sure you want to continue?",
						"Confirm Deleting File",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning);
					if (answer == DialogResult.Yes)
					{
						this.DeletePhotosFromPreview(true);
						bTreeViewModified = true;
					}
					this.focusedControl = FocusedControl.None;
				}
				else if (focusedControl == PhotoAlbumWindow.FocusedControl.PhotoPreview)
				{
					DialogResult answer = MessageBox.Show("The file will be deleted from your computer permanantly. Are you sure you want to continue?",
						"Confirm Deleting File",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning);
					if (answer == DialogResult.Yes)
					{
						this.DeletePhotosFromPreview(true);
						bTreeViewModified = true;
					}
					this.focusedControl = FocusedControl.None;
				}
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemDeleteFromComputer_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemDeleteFromComputer_Click - Error");
			}
		}

		/// <summary>
		/// Empties the recycle bin in the tree: its child nodes are dropped and the list view is
		/// cleared. While the preview is showing, the document images are cleared too. The node's
		/// icon is set to index 14, the same index used below when the bin becomes empty.
		/// </summary>
		private void menuItemEmptyRecycleBin_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode recycleBinNode = this.GetRecyleBinNode();
				recycleBinNode.Nodes.Clear();

				if (this.listViewPhotoList.Items.Count > 0)
				{
					this.listViewPhotoList.Items.Clear();
					RefreshStatusBar();
				}

				// Images are cleared only while the preview is visible, whereas the list view is
				// cleared whenever it has rows.
				if (this.photoPreview.Visible == true && this.photoDoc.Images.Count > 0)
				{
					this.photoDoc.Images.Clear();
				}

				recycleBinNode.ImageIndex = 14;
				recycleBinNode.SelectedImageIndex = 14;

				RefreshStatusBar();
				this.photoPreview.Invalidate(true);

				bTreeViewModified = true;
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemEmptyRecycleBin_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemEmptyRecycleBin_Click - Error");
			}
		}
		
		/// <summary>
		/// When the menu was opened on the preview, the selected photos are restored and then
		/// removed from the document. Otherwise the selected tree node is restored. Both calls pass
		/// true.
		/// </summary>
		private void menuItemRestoreDeleted_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.contextMenuAlbum.SourceControl == this.photoPreview)
				{
					this.RestoreFromRecycleBin(true);
					this.photoDoc.RemoveSelected();
				}
				else
				{
					// treeView
					this.RestoreFromRecycleBin(this.selectedTreeNode, true);
				}
				RefreshStatusBar();
				this.photoPreview.Invalidate(true);

				bTreeViewModified = true;
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemRestoreDeleted_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemRestoreDeleted_Click - Error");
			}
		}

		/// <summary>
		/// Restores every recycle-bin entry, then clears the list rows and, while the preview is
		/// visible, the document images.
		/// </summary>
		private void menuItemRestoreAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.RestoreAllFromRecycleBin();
				if (this.listViewPhotoList.Items.Count > 0)
				{
					this.listViewPhotoList.Items.Clear();
				}

				if (this.photoPreview.Visible == true && this.photoDoc.Images.Count > 0)
				{
					this.photoDoc.Images.Clear();
				}
				RefreshStatusBar();
				this.photoPreview.Invalidate(true);

				bTreeViewModified = true;
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemRestoreAll_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemRestoreAll_Click - Error");
			}
		}
		
		/// <summary>
		/// Permanently drops entries from the recycle-bin node. From the preview, each selected
		/// entry's Tag is removed from the bin node and then the selection is removed from the
		/// document. From the tree, the selected node itself is removed, and a bin left empty gets
		/// icon index 14.
		/// </summary>
		private void menuItemDeleteDeleted_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode recyleBinNode = this.GetRecyleBinNode();

				if (this.contextMenuAlbum.SourceControl == this.photoPreview)
				{
					// RemoveSelected runs only after this loop, so the loop reads the full
					// selection.
					foreach (ImageEntry entry in this.photoPreview.SelectedItems)
					{
						this.RemoveNodeFromFolder(recyleBinNode, entry.Tag, false);
					}
					this.photoDoc.RemoveSelected();
				}
				else
				{
					// treeView
					this.selectedTreeNode.Remove();
					if (recyleBinNode.Nodes.Count == 0)
					{
						recyleBinNode.ImageIndex = 14;
						recyleBinNode.SelectedImageIndex = 14;
					}
				}
				RefreshStatusBar();
				this.photoPreview.Invalidate(true);

				bTreeViewModified = true;
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemDeleteDeleted_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemDeleteDeleted_Click - Error");
			}
		}

		private void menuItemAddNewFolder_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any failure while adding the folder is logged and not shown.
				this.InsertNewFolderToTreeView();
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemAddNewFolder_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemAddNewFolder_Click - Error");
			}
		}

		private void menuItemProperty_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any failure while showing the file properties is logged and not shown.
				this.ShowFileProperty();
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemProperty_Click - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemProperty_Click - Error");
			}
		}

		/// <summary>
		/// Shows the drive search dialog and, on OK, starts a whole-computer search over the chosen
		/// drives, beginning at drive index 0. Nothing starts while m_DirBrowser is set.
		/// </summary>
		void AddPhotosBySearching()
		{
			try
			{
				SearchComputerForm dlg = new SearchComputerForm(this.options);
				DialogResult result = dlg.ShowDialog();

				if (result == DialogResult.OK)
				{
					logicalDrives = dlg.SearchingDrives;
					if (this.m_DirBrowser == null)
					{
						this.buttonCancel.Visible = true;
						this.EnableSearching(true);
						bSearching = true;
						bTreeViewModified = true;
						bSearchComputer = true;
						currentDrive = 0;
						// The search flags and the drive index are set before startDirectorySearch
						// is called with an empty path, so they are already in place when it runs.
						this.startDirectorySearch("");
					}
				}
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:AddPhotosBySearching - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:AddPhotosBySearching - Error");
			}
		}

		/// <summary>
		/// Folder import: clears bSearchComputer, asks for a single folder, and starts the
		/// directory search from it. This happens only when a path came back and m_DirBrowser is
		/// not set; an empty path does nothing.
		/// </summary>
		void AddPhotosFromFolders()
		{
			try
			{
				bSearchComputer = false;
				BrowseForFolderClass	folderDialog = new BrowseForFolderClass();
				string retVal = folderDialog.BrowseForFolder("Select a folder");

				if (retVal.Length > 0 && this.m_DirBrowser == null)
				{	
					this.buttonCancel.Visible = true;
					this.EnableSearching(true);
					bSearching = true;

					this.startDirectorySearch(retVal);
					bTreeViewModified = true;
				}			
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:AddPhotosFromFolders - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:AddPhotosFromFolders - Error");
			}
		}

		void AddPhotoFromScanner()
		{
			try
			{
				BrileTor.TwainGui.PhotoTwainForm dlg = new BrileTor.TwainGui.PhotoTwainForm(this.options);
				DialogResult result = dlg.ShowDialog();

				if (result == DialogResult.OK)
				{
					// Each element is cast to PhotoEntry and placed in the tree. An element of
					// another type throws, which stops the loop and is logged.
					ArrayList photoFiles = dlg.PhotoList;
					for (int i=0; i<photoFiles.Count; i++)
					{
						PhotoEntry photoEntry = (PhotoEntry)photoFiles[i];

						this.GenerateTreeViewAutoNodes(photoEntry);
					}
				}
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:AddPhotoFromScanner - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:AddPhotoFromScanner - Error");
			}
		}

		/// <summary>
		/// Camera import: the shared fileNames list is cleared and then replaced with the camera
		/// dialog's list. The no-argument GenerateTreeViewAutoNodes call comes after this field
		/// update.
		/// </summary>
		void AddPhotoFromCamera()
		{
			try
			{
				PhotoCameraForm camera = new PhotoCameraForm(this.options);
				DialogResult result = camera.ShowDialog();
				if ( result == DialogResult.OK)
				{
					fileNames.Clear();
					fileNames = camera.FileNames;
					this.GenerateTreeViewAutoNodes();
				}
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:AddPhotoFromCamera - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:AddPhotoFromCamera - Error");
			}
		}

		/// <summary>
		/// Maps the stored view size to a preview size and toggles the panels. The small view, and
		/// any unknown value, shows the list view and hides photoTacker; the medium, large and
		/// largest views hide the list and show photoTacker. The info status bar is hidden in every
		/// case.
		/// </summary>
		private void SetPreviewSize()
		{
			try
			{
				switch (options.ViewSize)
				{
					case BrileTor.PhotoBrowser.ViewSize.Small :
						this.photoPreview.PreviewSize = PhotoAlbumWindow.ViewSmall;
						this.listViewPhotoList.Visible = true;
						this.statusBarInfo.Visible = false;
						this.photoTacker.Visible = false;
						break;
					case BrileTor.PhotoBrowser.ViewSize.Medium :
						this.photoPreview.PreviewSize = PhotoAlbumWindow.ViewMedium;
						this.listViewPhotoList.Visible = false;
						this.statusBarInfo.Visible = false;
						this.photoTacker.Visible = true;
						break;
					case BrileTor.PhotoBrowser.ViewSize.Large :
						this.photoPreview.PreviewSize = PhotoAlbumWindow.ViewLarge;
						this.listViewPhotoList.Visible = false;
						this.statusBarInfo.Visible = false;
						this.photoTacker.Visible = true;
						break;
					case BrileTor.PhotoBrowser.ViewSize.Largest :
						this.photoPreview.PreviewSize = PhotoAlbumWindow.ViewLargest;
						this.listViewPhotoList.Visible = false;
						this.statusBarInfo.Visible = false;
						this.photoTacker.Visible = true;
						break;
					default:
						this.photoPreview.PreviewSize = PhotoAlbumWindow.ViewSmall;
						this.listViewPhotoList.Visible = true;
						this.statusBarInfo.Visible = false;
						this.photoTacker.Visible = false;
						break;
				}
			}
			catch (Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SetPreviewSize - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SetPreviewSize - Error");
			}
		}
	}
}
