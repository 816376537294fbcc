/*
 * Handles the Edit and Image menus of the photo album window. The popup handlers enable items from
 * the selection count, the undo/redo state, the copiedFiles list and the selected tree node's
 * image index, and the click handlers compare the sender with each item to pick a private routine.
 * Copy fills copiedFiles with selected paths and Paste adds them under the selected tree node.
 * Undo, redo, auto-fix and revert share the _oldEntry/_newEntry fields and commandManager. Image
 * tools call GetEditingBitmaps to insist on exactly one selection and get original and before
 * bitmaps, show an effect dialog, save its result through SaveEditedPhoto only on OK, and dispose
 * all three bitmaps in a finally block.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using BrileTor.ApplicationConfiguration;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.GraphicFilters;
using BrileTor.GraphicObjects;
using BrileTor.PhotoAlbumViewer;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;
using BrileTor.PhotoPackage;
using BrileTor.PhotoCalendar;
using BrileTor.PhotoVideo;
using BrileTor.DataCDWriter;
using BrileTor;
using BrileTor.FilterManager;

namespace BrileTor.PhotoAlbum
{
	#region Class PhotoAlbumWindow
	public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
	{
		#region Edit Menu Event Handler

		/// <summary>
		/// Runs each time the Edit menu opens, so item states follow the current selection and
		/// command history. Copy needs at least one selected photo. Fix Photo needs exactly one
		/// selected photo and neither an undo nor a redo pending.
		/// </summary>
		private void menuItemEdit_Popup(object sender, System.EventArgs e)
		{
			menuItemEditCopy.Enabled	= this.SelectedItemCount() > 0;
			menuItemEditRedo.Enabled	= commandManager.Redoable;
			menuItemEditUndo.Enabled	= commandManager.Undoable;
			menuItemEditFixPhoto.Enabled= (this.SelectedItemCount() == 1) && (!commandManager.Redoable && !commandManager.Undoable);
			if(this.SelectedItemCount() == 1)
			{
				ImageEntry entry = this.GetSelectedItem(0);
				// IndexOf > 0 means the marker must appear after the first character, so a name
				// that begins with "_Edit" does not count. Revert is also offered whenever
				// commandManager has an undoable command.
				if(entry.FileName.IndexOf("_Edit")>0 || entry.FileName.IndexOf("_Temp")>0 || commandManager.Undoable)
				{
					menuItemEditRevert.Enabled = true;
				}
				else
				{
					menuItemEditRevert.Enabled = false;
				}
			}
			else
			{
				menuItemEditRevert.Enabled = false;		
			}
			// Select All and Deselect All depend on whether the album holds any images, not on the
			// current selection.
			if(this.photoPreview.Album.Images.Count > 0)
			{
				menuItemEditDeselectAll.Enabled = true;
				menuItemEditSelectAll.Enabled	= true;
			}
			else
			{
				menuItemEditDeselectAll.Enabled = false;
				menuItemEditSelectAll.Enabled	= false;			
			}
			// Paste needs a non-empty copiedFiles list and a selected tree node whose ImageIndex
			// equals one of the listed values, SPI_SETDESKWALLPAPER among them.
			if(copiedFiles.Count > 0)
			{
				TreeNode currentNode	 = this.treeViewPhotoList.SelectedNode;
				if(currentNode.ImageIndex == SPI_SETDESKWALLPAPER
					|| currentNode.ImageIndex == 19
					|| currentNode.ImageIndex == 21
					|| currentNode.ImageIndex == 18
					|| currentNode.ImageIndex == 51
					|| currentNode.ImageIndex == 11)
				{
					menuItemEditPaste.Enabled = true;
				}
				else
				{
					menuItemEditPaste.Enabled = false;
				}
			}
			else
			{
				menuItemEditPaste.Enabled = false;
			}
		}

		/// <summary>
		/// Shared Click handler for the Edit items, which identifies the item by reference
		/// comparison with sender. Any exception from the chosen routine is logged twice, once at
		/// Debug with the full exception text and once at Exception level with a short message, and
		/// no error is shown to the user.
		/// </summary>
		private void EditMenuHandler(object sender, System.EventArgs e)
		{
			try
			{
				MenuItem menuItem = (MenuItem)sender;
				if(menuItem == this.menuItemEditPreferences)
				{
					// The dialog receives this.options itself. Only AlwaysUsePreview is copied
					// back to the preview control, and only when the dialog returns OK.
					PhotoAlbumOptionsForm optionDialog = new PhotoAlbumOptionsForm(this.options);
					DialogResult result = optionDialog.ShowDialog();
					if(result == DialogResult.OK)
					{
						this.photoPreview.UsePreview = this.options.AlwaysUsePreview;
					}
				}
				else if(menuItem == this.menuItemEditCopy)
				{
					this.EditCopy();
				}
				else if(menuItem == this.menuItemEditPaste)
				{
					this.EditPaste();
				}
				else if(menuItem == this.menuItemEditSelectAll)
				{
					this.photoPreview.SelectAll();
					// Invalidate(true) also asks child controls to repaint, so every thumbnail
					// redraws its selection state.
					this.photoPreview.Invalidate(true);
				}
				else if(menuItem == this.menuItemEditDeselectAll)
				{
					this.photoPreview.DeselectAll();
					this.photoPreview.Invalidate(true);
				}
				else if(menuItem == this.menuItemEditUndo)
				{
					this.EditUndo();
				}
				else if(menuItem == this.menuItemEditRedo)
				{
					this.EditRedo();
				}
				else if(menuItem == this.menuItemEditFixPhoto)
				{
					this.EditAutoFix();
				}
				else if(menuItem == this.menuItemEditRevert)
				{
					this.EditRevert();
				}

			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:EditMenuHandler - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:EditMenuHandler - Error");	
			}
		}

		/// <summary>
		/// Replaces rather than extends the copied list with the Path of each selected item, in
		/// selection order. With nothing selected the previous list is kept unchanged.
		/// </summary>
		private void EditCopy()
		{
			if(this.SelectedItemCount() > 0)
			{
				copiedFiles.Clear();
				for(int i = 0; i < this.SelectedItemCount(); i++)
				{
					copiedFiles.Add(this.GetSelectedItem(i).Path);
				}
			}
		}

		/// <summary>
		/// Adds a node for each copied path under the selected tree node, flags the tree as
		/// modified, then rebuilds the preview for that node. The list is not cleared afterwards,
		/// so the same files can be pasted again.
		/// </summary>
		private void EditPaste()
		{
			if(copiedFiles.Count > 0)
			{
				TreeNode currentNode = this.treeViewPhotoList.SelectedNode;
				for(int i = 0; i < copiedFiles.Count; i++)
				{
					this.AddTreeNode(currentNode, copiedFiles[i].ToString());
				}
				this.bTreeViewModified = true;
			
				this.PopulateListViewPreView(currentNode);			
			}
		}

		/// <summary>
		/// Moves forward one step by swapping _oldEntry out for _newEntry in the preview, tree and
		/// list. The entries come from the fields set when the edit was made, not from the returned
		/// command. A null result from Redo leaves the view untouched.
		/// </summary>
		private void EditRedo()
		{
			try
			{
				UndoableCommand command = (UndoableCommand)commandManager.Redo();	
				if(command != null)
				{
					// Read before ReplaceSelected so that the selection flag of the outgoing entry
					// is kept. The incoming entry is then selected only if the outgoing one was.
					bool oldIsSelected = this._oldEntry.Selected;
					this.photoPreview.ReplaceSelected(this._newEntry);
				
					// FindReplaceTreeView and FindReplaceListView each receive the old PhotoEntry
					// tag and then the new one. EditUndo passes them in the reverse order.
					FindReplaceTreeView(this._oldEntry.Tag, this._newEntry.Tag);
					FindReplaceListView(this._oldEntry.Tag, this._newEntry.Tag);

					if (oldIsSelected)
					{
						this.photoPreview.SelectImage(this._newEntry);
					}

					// The entry now shown may refer to a different file, so the status-bar file
					// size is reset.
					this.ResetStatusBarFilesize();
					this.photoPreview.Invalidate();
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:EditRedo - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:EditRedo - Error");	
			}
		}

		/// <summary>
		/// Mirror of EditRedo. After the command manager steps back, _newEntry is swapped out for
		/// _oldEntry in the preview, tree and list.
		/// </summary>
		private void EditUndo()
		{
			try
			{
				UndoableCommand command = (UndoableCommand)commandManager.Undo();	
				if(command != null)
				{
					// The selection flag is read from the entry about to be replaced, as in
					// EditRedo.
					bool newIsSelected = this._newEntry.Selected;
					this.photoPreview.ReplaceSelected(this._oldEntry);

					FindReplaceTreeView(this._newEntry.Tag, this._oldEntry.Tag);
					FindReplaceListView(this._newEntry.Tag, this._oldEntry.Tag);

					if (newIsSelected)
					{
						this.photoPreview.SelectImage(this._oldEntry);
					}

					this.ResetStatusBarFilesize();
					this.photoPreview.Invalidate();
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:EditUndo - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:EditUndo - Error");	
			}
		}

		/// <summary>
		/// One-step fix: clears the undo/redo history, wraps the first selected photo in a
		/// GraphicPage of the photo's size with one inactive layer holding the image, stores that
		/// page in AfterPage, and runs the colour balance manager's SmartFix. bSmartFix is set
		/// first, so it is true while SmartFix runs, and it is cleared again only if an exception
		/// is caught.
		/// </summary>
		private void EditAutoFix()
		{
			try
			{
				this.bSmartFix = true;
				this.ClearRedoUndo();

				// Kept in _oldEntry for EditUndo and EditRedo, which swap it with _newEntry.
				this._oldEntry = this.GetSelectedItem(0);

				// The bitmap is loaded on demand, and CreatePhoto fills Photo so its width and
				// height can be read below.
				if (!this._oldEntry.PhotoCreated)
				{
					this._oldEntry.CreatePhoto();
				}
				GraphicPage colorBalancePage = new GraphicPage(new RectangleF(new PointF(0,0), new SizeF(this._oldEntry.Photo.Width, this._oldEntry.Photo.Height)));
				GraphicImage beforeImage	 = new GraphicImage(this._oldEntry.Photo);
				GraphicLayer layer = new GraphicLayer();
				layer.IsActive = false;
				layer.AddObject(beforeImage);
				colorBalancePage.AddLayer(layer);
				this.AfterPage = colorBalancePage;

				// Red, Green and Blue are each set to 30, with PreserveLuminosity on.
				ColorBalanceParam param = new ColorBalanceParam();
				param.Red	= 30;
				param.Green = 30;
				param.Blue	= 30;
				param.PreserveLuminosity = true;
				
				// Created once with this window as its owner, then reused by later calls.
				if(this.cbManager == null)
				{
					this.cbManager = new ColorBalanceManager(this);
				}
				this.cbManager.SmartFix(param);
			}
			catch(System.Exception ex)
			{
				this.bSmartFix = false;
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:EditAutoFix - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:EditAutoFix - Error");	
			}
		}

		/// <summary>
		/// Builds an ImageEntry from OriginalFileName, gives the tree its tag in place of the
		/// selected entry's tag, deletes the edited file, and repopulates the preview with bRevert
		/// set. currentIndex records the preview position before the list is rebuilt.
		/// </summary>
		private void EditRevert()
		{
			this.currentIndex = this.photoPreview.CurrentIndex;
			ImageEntry selectedEntry = this.GetSelectedItem(0);
			ImageEntry originalEntry = new ImageEntry(selectedEntry.OriginalFileName);

			FindReplaceTreeView(selectedEntry.Tag, originalEntry.Tag);

			// The third argument true makes the comparison case-insensitive, so "A.JPG" and
			// "a.jpg" count as the same file. When FileName already is the original file, it is
			// not deleted here.
			if (File.Exists(selectedEntry.FileName)
				&& String.Compare(selectedEntry.FileName, selectedEntry.OriginalFileName, true) != 0)
			{
				File.Delete(selectedEntry.FileName);
			}
			this.bRevert = true;
			this.PopulateListViewPreView(this.treeViewPhotoList.SelectedNode);
		}

		/// <summary>
		/// Histogram-based fix. For each of three histogram rows it finds the lowest and highest
		/// levels whose count exceeds a threshold, then counts how many of the six bounds moved in
		/// from 0 or 255. Fewer than four moved bounds runs ColorEnhance; four or more runs
		/// AutoLevel.
		/// </summary>
		private void EditAutoFix1()
		{
			try
			{
				this._oldEntry = this.GetSelectedItem(0);

				if (!this._oldEntry.PhotoCreated)
				{
					this._oldEntry.CreatePhoto();
				}

				// Rows 1, 2 and 3 of hist.values are read below as red, green and blue, matching
				// the variable names. Row 0 is not read.
				Histogram hist = new Histogram(this._oldEntry.Photo, 4);
				hist.Calculate();
		
				int minRed 	= 0;
				int maxRed 	= 255;
				int minGreen 	= 0;
				int maxGreen 	= 255;
				int minBlue 	= 0;
				int maxBlue 	= 255;
				int i;
				double maxValue;
				double value;
				int brush = 1;
				
				// The peak is the largest count among levels 1 to 254. Levels 0 and 255 are left
				// out of every scan in this method.
				maxValue = 0;
				for (i = 1; i < 255; i++) 
				{
					value = hist.values[brush, i];
					if (value > maxValue)
					{
						maxValue = value;
					}
				}

				// The threshold is 1% of that peak. For example, a peak of 5000 gives 50, and
				// minRed becomes the first level from 1 upward whose count exceeds 50. If no level
				// passes, minRed stays 0.
				maxValue = 0.01 * maxValue;
				for (i = 1; i < 255; i++) 
				{
					value = hist.values[brush, i];
					if (value > maxValue) 
					{
						minRed = i;
						break;
					}
				}
	
				// Scanning down from 254 sets maxRed to the first level above the threshold. If
				// none passes, maxRed stays 255.
				for (i = 254; i > 0; i--)
				{
					value = hist.values[brush, i];
		
					if (value > maxValue) 
					{
						maxRed = i;
						break;
					}
				}

				// The peak, threshold, low and high scans are repeated on row 2 for green and then
				// on row 3 for blue.
				brush = 2;
				for (i = 1; i < 255; i++) 
				{
					value = hist.values[brush, i];
					if (value > maxValue)
					{
						maxValue = value;
					}
				}

				maxValue = 0.01 * maxValue;
				for (i = 1; i < 255; i++) 
				{
					value = hist.values[brush, i];
					if (value > maxValue)
					{
						minGreen = i;
						break;
					}
				}
		
				for (i = 254; i > 0; i--) 
				{
					value = hist.values[brush, i];
					if (value > maxValue)
					{
						maxGreen = i;
						break;
					}
				}

				brush = 3;
				for (i = 1; i < 255; i++) 
				{
					value = hist.values[brush, i];
					if (value > maxValue)
					{
						maxValue = value;
					}
				}

				maxValue = 0.01 * maxValue;
				for (i = 1; i < 255; i++) 
				{
					value = hist.values[brush, i];
					if (value > maxValue) 
					{
						minBlue = i;
						break;
					}
				}

				for (i = 254; i > 0; i--) 
				{
					value = hist.values[brush, i];
					if (value > maxValue) 
					{
						maxBlue = i;
						break;
					}
				}
				// Counts the bounds that moved in from 0 or 255. For example, minRed 12, maxRed
				// 255, minGreen 8, maxGreen 240, minBlue 0 and maxBlue 255 give a count of 3.
				int countChannelChange = 0;
				if(minRed != 0)
				{
					countChannelChange ++;
				}
				if (maxRed != 255)
				{
					countChannelChange ++;
				}
				if(minGreen != 0)
				{
					countChannelChange ++;
				}
				if (maxGreen != 255)
				{
					countChannelChange ++;
				}
				if (minBlue != 0)
				{
					countChannelChange ++;
				}
				if (maxBlue != 255)
				{
					countChannelChange ++;
				}

				GraphicPage autoLevelPage = new GraphicPage(new RectangleF(new PointF(0,0), new SizeF(this._oldEntry.Photo.Width, this._oldEntry.Photo.Height)));
				GraphicImage beforeImage  = new GraphicImage(this._oldEntry.Photo);
				GraphicLayer layer = new GraphicLayer();
				layer.IsActive = false;
				layer.AddObject(beforeImage);
				autoLevelPage.AddLayer(layer);
				this.AfterPage = autoLevelPage;

				// With the count of 3 from the example above, ColorEnhance runs rather than
				// AutoLevel. Each manager is created once and reused.
				if(countChannelChange < 4)
				{
					if(this.colorEnanceManager == null)
					{
						this.colorEnanceManager = new ColorEnhanceManager(this);
					}
					this.colorEnanceManager.ColorEnhance();
				}
				else
				{
					if(this.autoLevelManager == null)
					{
						this.autoLevelManager = new AutoLevelManager(this);
					}
					this.autoLevelManager.AutoLevel();
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:EditAutoFix - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:EditAutoFix - Error");	
			}
		}
		#endregion

		#region Image Menu Event Handler

		/// <summary>
		/// Every item listed here is enabled only when exactly one photo is selected. With no photo
		/// or several photos selected, all of them are disabled.
		/// </summary>
		private void menuItemImage_Popup(object sender, System.EventArgs e)
		{
			bool enabled = false;
			if(this.SelectedItemCount() == 1)
			{
				enabled = true;
			}
			this.menuItemImageLevles.Enabled		= enabled;
			this.menuItemImageColorBalance.Enabled	= enabled;
			this.menuItemImageGeneralFix.Enabled	= enabled;
			this.menuItemImageHSL.Enabled			= enabled;
			this.menuItemImageOnceClickFix.Enabled	= enabled;
			this.menuItemImageRedEye.Enabled		= enabled;
			this.menuItemImageVariations.Enabled	= enabled;
			this.menuItemImageClone.Enabled			= enabled;
			this.menuItemImageColorTools.Enabled	= enabled;
			this.menuItemImageCrop.Enabled			= enabled;
			this.menuItemImageShadow.Enabled		= enabled;
			this.menuItemImageDespckle.Enabled		= enabled;
			this.menuItemImageUnmaskSharpen.Enabled	= enabled;
			this.menuItemImageArtistic.Enabled		= enabled;
			this.menuItemImageCanvasEffect.Enabled	= enabled;
			this.menuItemImageOilPaintEffect.Enabled= enabled;
			this.menuItemImageRotateLeft.Enabled	= enabled;
			this.menuItemImageRotateRight.Enabled	= enabled;
			this.menuItemImageDuplicate.Enabled		= enabled;
		}

		/// <summary>
		/// Uses the same dispatch and logging pattern as EditMenuHandler. Rotate Left passes 270
		/// and Rotate Right passes 90; GDI+ Rotate90FlipNone turns an image clockwise. Variations
		/// forwards to the context menu's handler with the same sender and arguments.
		/// </summary>
		private void ImageMenuHandler(object sender, System.EventArgs e)
		{
			try
			{
				MenuItem menuItem = (MenuItem)sender;
				if(menuItem == this.menuItemImageOnceClickFix)
				{
					this.ImageOneClickFixes();
				}
				else if(menuItem == this.menuItemImageGeneralFix)
				{
					this.ImageGeneralFixes();
				}
				else if(menuItem == this.menuItemImageColorBalance)
				{
					this.ImageColorBalance();
				}
				else if(menuItem == this.menuItemImageHSL)
				{
					this.ImageHSL();
				}
				else if(menuItem == this.menuItemImageLevles)
				{
					this.ImageLevels();
				}
				else if(menuItem == this.menuItemImageRedEye)
				{
					this.ImageRedEyeRemoval();
				}
				else if(menuItem == this.menuItemImageVariations)
				{
					this.menuItemContextMenuVariations_Click(sender, e);
				}
				else if(menuItem == this.menuItemImageUnmaskSharpen)
				{
					this.ImageUnmaskSharpen();
				}
				else if(menuItem == this.menuItemImageDespckle)
				{
					this.ImageDespeckle();
				}
				else if(menuItem == this.menuItemImageColorTools)
				{
					this.ImageColorTools();
				}
				else if(menuItem == this.menuItemImageClone)
				{
					this.ImageCloneTool();
				}
				else if(menuItem == this.menuItemImageCrop)
				{
					this.ImageCropTool();
				}
				else if(menuItem == this.menuItemImageShadow)
				{
					this.ImageShadowTool();
				}
				else if(menuItem == this.menuItemImageCanvasEffect)
				{
					this.ImageCanvasEffect();
				}
				else if(menuItem == this.menuItemImageOilPaintEffect)
				{
					this.ImageOilPaintEffect();
				}
				else if(menuItem == this.menuItemImageGlowEffect)
				{
					this.ImageGlowEffect();
				}
				else if(menuItem == this.menuItemImageRotateLeft)
				{
					this.ImageRotate(270);
				}
				else if(menuItem == this.menuItemImageRotateRight)
				{
					this.ImageRotate(90);
				}
				else if(menuItem == this.menuItemImageDuplicate)
				{
					this.ImageDuplicate();
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ImageMenuHandler - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ImageMenuHandler - Error");	
			}
		}

		/// <summary>
		/// Shows a warning and returns false unless exactly one photo is selected. For a photo
		/// marked Edited, original is loaded from OriginalFileName and before is a copy of the
		/// current bitmap; if the original file is missing, the user is warned and original is also
		/// a copy of the current bitmap. For an unedited photo, original is a copy of the current
		/// bitmap and before is null. Every bitmap returned is a new object that the caller must
		/// dispose.
		/// </summary>
		private bool GetEditingBitmaps(out ImageEntry entry, out Bitmap original, out Bitmap before)
		{
			entry = null;
			original = null;
			before = null;
			try
			{
				if(this.SelectedItemCount() == 0)
				{
					MessageBox.Show("You have to select one photo for editing.",
						"Photo Edit Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				else if(this.SelectedItemCount() > 1)
				{
					MessageBox.Show("You can only select one photo for editing.",
						"Photo Edit Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				else
				{
					bool editedFlag = false;
					bool bFileExisted = true;
					ImageEntry tempEntry = this.GetSelectedItem(0);
					PhotoEntry photoEntry = tempEntry.Tag;
					String filename = photoEntry.FileName;

					// The Edited flag and both file names come from the PhotoEntry held in the
					// entry's Tag.
					if(photoEntry.Edited == true)
					{
						editedFlag = true;
						if(File.Exists(photoEntry.OriginalFileName)==true)
						{
							original = new Bitmap(photoEntry.OriginalFileName);
						}
						else 
						{
							bFileExisted = false;
							MessageBox.Show("The original photo is missing, the previously edited photo is used in the place of original photo.",
								"Photo Edit Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					
					if(editedFlag==true)
					{
						// Clones are handed out, so the dialogs and the callers' finally blocks
						// never dispose tempEntry.Photo itself.
						if(tempEntry.PhotoCreated)
						{
							before = (Bitmap)tempEntry.Photo.Clone();
							if(bFileExisted==false)
							{
								original = (Bitmap)tempEntry.Photo.Clone();
							}
						}
						else
						{
							tempEntry.CreatePhoto();
							before = (Bitmap)tempEntry.Photo.Clone();
							if(bFileExisted==false)
							{
								original = (Bitmap)tempEntry.Photo.Clone();

							}
						}
					}
					else
					{
						if(tempEntry.PhotoCreated)
						{
							original = (Bitmap)tempEntry.Photo.Clone();
						}
						else
						{
							tempEntry.CreatePhoto();
							original = (Bitmap)tempEntry.Photo.Clone();
						}
						before = null;
					}
					entry = tempEntry;
					return true;
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetEditingBitmaps - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GetEditingBitmaps - Error");	
				// Bitmaps already assigned to the out parameters before the exception still reach
				// the caller, whose finally block disposes them.
				return false;
			}
		}

		/// <summary>
		/// Copies the selected photo's file to a "_Copy" sibling and inserts a tree node for it
		/// right after the source node. The name comes from OriginalFileName when that file exists
		/// and from FileName otherwise; for example, beach.jpg gives beach_Copy.jpg in the same
		/// folder. The bytes copied always come from FileName, and an existing file of the new name
		/// is overwritten.
		/// </summary>
		private void ImageDuplicate()
		{
			try
			{
				string filename;
				PhotoEntry duplicateEntry =this.GetSelectedPhotoEntry(0);

				FileInfo fileInfo;
				if (File.Exists(duplicateEntry.OriginalFileName))
				{
					fileInfo = new FileInfo(duplicateEntry.OriginalFileName);
				}
				else if (File.Exists(duplicateEntry.FileName))
				{
					fileInfo = new FileInfo(duplicateEntry.FileName);
				}
				else
				{
					MessageBox.Show("The photo file is corrupted or removed. Duplicate cannot be performed.",
						"Duplicate Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				filename = Path.Combine(fileInfo.DirectoryName, Path.GetFileNameWithoutExtension(fileInfo.Name) + "_Copy" + fileInfo.Extension);
				File.Copy(duplicateEntry.FileName,filename,true);
	
				TreeNode currentNode = this.treeViewPhotoList.SelectedNode;
				// The source node is found by entry Name under the selected node. Its parent
				// receives the new node, and its Index sets the insert position one place after
				// it.
				TreeNode findNode = this.FindTreeNode(currentNode, duplicateEntry.Name);
				currentNode = findNode.Parent;
				this.currentIndex = findNode.Index;

				// The clone's history is replaced by a single Copy action, and both of its file
				// names are set to the new file.
				duplicateEntry = (PhotoEntry)duplicateEntry.Clone();
				duplicateEntry.Historys.Clear();
				History history = new History();
				history.Action = BrileTor.ApplicationFramework.Documents.Action.Copy;
				duplicateEntry.AddHistory(history);
				
				duplicateEntry.OriginalFileName = filename;
				duplicateEntry.FileName = filename; 
	
				TreeNode newNode = new TreeNode();
				newNode.Tag = duplicateEntry;
				newNode.Text = fileInfo.Name;
				newNode.ImageIndex = SEE_MASK_INVOKELIST;			
				newNode.SelectedImageIndex = SEE_MASK_INVOKELIST;			
				
				currentNode.Nodes.Insert(this.currentIndex+1, newNode);
				// Rebuilds the preview from the selected tree node so the new entry appears, then
				// flags the tree as modified.
				this.PopulateListViewPreView(this.treeViewPhotoList.SelectedNode);
				this.bTreeViewModified = true;
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ImageDuplicate - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ImageDuplicate - Error");	
			}
		}
		
		/// <summary>
		/// Rotates by 90 or 270 degrees, or by 180 when rotation equals ViewLargest. It works on a
		/// clone of before when the photo was already edited and on a clone of original otherwise,
		/// so rotations stack on the current version. Any other rotation value saves an unrotated
		/// copy.
		/// </summary>
		private void ImageRotate(int rotation)
		{
			Bitmap after = null;
			Bitmap original = null;
			Bitmap before = null;
			
			try
			{
				ImageEntry entry;
				if (!this.GetEditingBitmaps(out entry, out original, out before))
				{
					return;
				}

				if(before==null)
				{
					after = (Bitmap)original.Clone();
				}
				else
				{
					after = (Bitmap)before.Clone();
				}

				if(rotation == 90)
				{
					after.RotateFlip(RotateFlipType.Rotate90FlipNone);
				}
				else if(rotation == 270)
				{
					after.RotateFlip(RotateFlipType.Rotate270FlipNone);
				}
				else if(rotation == ViewLargest)
				{
					after.RotateFlip(RotateFlipType.Rotate180FlipNone);
				}

				if(after!=null)
				{
					this.SaveEditedPhoto(after, entry);
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ImageRotate - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ImageRotate - Error");	
			}
			finally
			{
				// Each of these bitmaps is new and owned by this method. The early return after a
				// failed GetEditingBitmaps also passes through this block.
				if ((after != null))
				{
					after.Dispose();
				}
				if ((original != null))
				{
					original.Dispose();
				}
				if ((before != null))
				{
					before.Dispose();
				}
			}
		}

		/// <summary>
		/// Opens the glow dialog with original, before and the entry's Rotation, and saves the
		/// dialog's Result only when it returns OK. The canvas, oil-paint, colour-tools and clone
		/// methods below follow the same flow with their own forms.
		/// </summary>
		private void ImageGlowEffect()
		{
			Bitmap after = null;
			Bitmap original = null;
			Bitmap before = null;
			
			try
			{
				ImageEntry entry;
				if (!this.GetEditingBitmaps(out entry, out original, out before))
				{
					return;
				}
				DialogResult result;
				PhotoGlowEffectForm magicForm = new PhotoGlowEffectForm(original,before,entry.Rotation);
				result = magicForm.ShowDialog();		
				// Result is read before the OK check, so the finally block disposes it even when
				// the dialog is cancelled.
				after = magicForm.Result;
				if(result==DialogResult.OK)
				{
					this.SaveEditedPhoto(after, entry);
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ImageGlowEffect - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ImageGlowEffect - Error");	
			}
			finally
			{
				if ((after != null))
				{
					after.Dispose();
				}
				if ((original != null))
				{
					original.Dispose();
				}
				if ((before != null))
				{
					before.Dispose();
				}
			}
		}

		/// <summary>
		/// Same flow as ImageGlowEffect, using PhotoCanvasEffectForm.
		/// </summary>
		private void ImageCanvasEffect()
		{
			Bitmap after = null;
			Bitmap original = null;
			Bitmap before = null;
			
			try
			{
				ImageEntry entry;
				if (!this.GetEditingBitmaps(out entry, out original, out before))
				{
					return;
				}
				DialogResult result;
				PhotoCanvasEffectForm magicForm = new PhotoCanvasEffectForm(original,before,entry.Rotation);
				result = magicForm.ShowDialog();		
				after = magicForm.Result;
				if(result==DialogResult.OK)
				{
					this.SaveEditedPhoto(after, entry);
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ImageCanvasEffect - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ImageCanvasEffect - Error");	
			}
			finally
			{
				if ((after != null))
				{
					after.Dispose();
				}
				if ((original != null))
				{
					original.Dispose();
				}
				if ((before != null))
				{
					before.Dispose();
				}
			}
		}

		/// <summary>
		/// Same flow as ImageGlowEffect, using PhotoOilPaintEffectForm.
		/// </summary>
		private void ImageOilPaintEffect()
		{
			Bitmap after = null;
			Bitmap original = null;
			Bitmap before = null;
			
			try
			{
				ImageEntry entry;
				if (!this.GetEditingBitmaps(out entry, out original, out before))
				{
					return;
				}
				DialogResult result;
				PhotoOilPaintEffectForm magicForm = new PhotoOilPaintEffectForm(original,before,entry.Rotation);
				result = magicForm.ShowDialog();		
				after = magicForm.Result;
				if(result==DialogResult.OK)
				{
					this.SaveEditedPhoto(after, entry);
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ImageOilPaintEffect - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ImageOilPaintEffect - Error");	
			}
			finally
			{
				if ((after != null))
				{
					after.Dispose();
				}
				if ((original != null))
				{
					original.Dispose();
				}
				if ((before != null))
				{
					before.Dispose();
				}
			}
		}

		/// <summary>
		/// Same flow as ImageGlowEffect, using PhotoColorConvertForm.
		/// </summary>
		private void ImageColorTools()
		{
			Bitmap after = null;
			Bitmap original = null;
			Bitmap before = null;
			try
			{
				ImageEntry entry;
				if (!this.GetEditingBitmaps(out entry, out original, out before))
				{
					return;
				}
				DialogResult result;
				PhotoColorConvertForm convertForm = new PhotoColorConvertForm(original,before,entry.Rotation);
				result = convertForm.ShowDialog();		
				after = convertForm.Result;
				if(result==DialogResult.OK)
				{
					this.SaveEditedPhoto(after, entry);
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ImageColorTools - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ImageColorTools - Error");	
			}
			finally
			{
				if ((after != null))
				{
					after.Dispose();
				}
				if ((original != null))
				{
					original.Dispose();
				}
				if ((before != null))
				{
					before.Dispose();
				}
			}
		}

		/// <summary>
		/// Same flow as ImageGlowEffect, using PhotoCloneForm.
		/// </summary>
		private void ImageCloneTool()
		{
			Bitmap after = null;
			Bitmap original = null;
			Bitmap before = null;
			
			try
			{
				ImageEntry entry;
				if (!this.GetEditingBitmaps(out entry, out original, out before))
				{
					return;
				}

				DialogResult result;
				PhotoCloneForm cloneForm = new PhotoCloneForm(original,before,entry.Rotation);
				result = cloneForm.ShowDialog();		
				after = cloneForm.Result;
				if(result==DialogResult.OK)
				{
					this.SaveEditedPhoto(after, entry);
				}
			}
			catch(System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ImageCloneTool - " + ex.ToString());	
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ImageCloneTool - Error");	
			}
			finally
			{
				if ((after != null))
				{
					after.Dispose();
				}
				if ((original != null))
				{
					original.Dispose();
				}
				if ((before != null))
				{
					before.Dispose();
				}
			}
		}
		#endregion
	}
	#endregion Class PhotoAlbumWindow
}
