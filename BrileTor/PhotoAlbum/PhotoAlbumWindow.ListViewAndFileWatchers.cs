/*
 * Keeps the photo list view, the thumbnail preview and the status bar in step with the photo tree
 * and with the photo folders on disk. The populate methods walk a selected tree node, whose photo
 * nodes carry PhotoEntry tags, and check that each file still exists. They filter by rating
 * through ShowPhotoByRating, add one row per photo through AddFileToListview and hand the
 * collected entries to GenerateThumnails. Rating edits update photoDoc and the matching list row
 * by the same index, so the two collections must stay in the same order, as ViewSortPhotos builds
 * them. File watchers are rebuilt from the monitored folders and all their subfolders, and each
 * one reports to FileChangedDetected. Photo properties load on a background thread, and
 * ShowFileProperty refuses to open until the UI thread has set _photoPropsInitialized.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.IO;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.AsyncUtils;
using BrileTor.ApplicationFramework.Documents;

using BrileTor.PhotoBrowser;
using BrileTor.PhotoCalendar;
using BrileTor.PhotoDialog;
using BrileTor.PhotoMedia;
using BrileTor.PhotoVideo;

using JSG.PhotoPropertiesLibrary;



namespace BrileTor.PhotoAlbum 
{
	// PhotoAlbumWindow class derives from progressForm class
	public partial class PhotoAlbumWindow : ApplicationFramework.ProgressForm, IMessageFilter
	{
		/// <summary>
		/// Depth-first search under parent. Nodes with image index 12 or 13 are treated as photo
		/// leaves whose Tag is a PhotoEntry, and every other node is descended into. A leaf matches
		/// on the exact file name or on the edited-scan name, built from everything before the
		/// first dot in the whole path plus "_Edit.tif", for example "C:\scan.tif" gives
		/// "C:\scan_Edit.tif". Any exception ends the whole search with false.
		/// </summary>
		private bool checkForTreeNodes(TreeNode parent, string fileName)
		{
			try
			{
				for (int i = 0; i < parent.Nodes.Count; i++)
				{
					TreeNode treeChildNode = parent.Nodes[i];
					if (treeChildNode.ImageIndex == 12 || treeChildNode.ImageIndex == 13)
					{
						PhotoEntry tag = (PhotoEntry)parent.Nodes[i].Tag;
						string[] tempTwainSavedPath = fileName.Split('.');
						string newTwainFileName = tempTwainSavedPath[0] + "_Edit.tif";

						if (tag.FileName == fileName || tag.FileName == newTwainFileName)
						{
							return( true);
						}
					}
					else if (checkForTreeNodes(treeChildNode, fileName))
						return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:checkForTreeNodes - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:checkForTreeNodes - Error");
				return false;
			}
		}	// checkForTreeNodes

		/// <summary>
		/// Only the five listed image indexes count as automatic nodes. Every other node, whether
		/// root or nested, gives false, and so does null.
		/// </summary>
		private bool isAutoTreeNode(TreeNode node)
		{
			try 
			{
				if (node == null)
					return false;
				if (node.ImageIndex == 9)			// PictorialDraft
					return true;
				if (node.ImageIndex == 10)			// CalendarMonth
					return true;
				if (node.ImageIndex == 46)  	// NewPhotoPak
					return true;
				if (node.ImageIndex == 52)  	// PhotosByRatingImageIndex
					return true;
				if (node.ImageIndex == 16)  	// hold is folder
					return true;
				if (node.Parent == null)			// case RootLevel
					return false;
				return false;  // Not enabled for all other folders
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:isAutoTreeNode - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:isAutoTreeNode - Error");
				return false;
			}
		} // isAutoTreeNode

		/// <summary>
		/// Matches on file name case-insensitively by upper-casing both sides, and removes only the
		/// first matching row. Every row's Tag must be a PhotoEntry: a failed cast is logged and
		/// ends the scan.
		/// </summary>
		private void RemoveItemFromListView(PhotoEntry path)
		{
			try 
			{
				for (int i = 0; i < listViewPhotoList.Items.Count; i++)
				{
					ListViewItem item = listViewPhotoList.Items[i];
					PhotoEntry pe = (PhotoEntry)item.Tag;
					string s1 = pe.FileName.ToUpper();
					string s2 = path.FileName.ToUpper();
					if (s1 == s2)
					{
						item.Remove();
						return;
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:RemoveItemFromListView - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:RemoveItemFromListView - Error");
			}
		}	// RemoveItemFromListView
	
		/// <summary>
		/// Does nothing while the preview group box is hidden. Otherwise it removes the first image
		/// whose PhotoEntry file name matches case-insensitively, then repaints the preview and its
		/// child controls.
		/// </summary>
		private void RemoveFromPreview(PhotoEntry path)
		{
			try 
			{
				if (groupBoxRightBottom.Visible == false) 
					return;
				for (int i = 0; i < photoDoc.Images.Count; i++)
				{
					ImageEntry imageEntry = photoDoc.Images[i];
					PhotoEntry pe = (PhotoEntry)imageEntry.Tag;
					string s1 = pe.FileName.ToUpper();
					string s2 = path.FileName.ToUpper();
					if (s1 == s2)
					{
						photoDoc.Images.Remove(imageEntry);
						photoPreview.Invalidate(true);
						return;
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:RemoveFromPreview - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:RemoveFromPreview - Error");
			}
		}	// RemoveFromPreview

		/// <summary>
		/// The same index addresses both photoDoc.Images and the list view rows, so both must be in
		/// the same order. An index out of range in photoDoc throws before the list row is touched,
		/// and the exception is only logged.
		/// </summary>
		private void ChangePreviewPhotoRating(int rating, int index)
		{
			try	// Modify preivew image rating
			{
				BrileTor.PhotoBrowser.ImageEntry previewItem = photoDoc.Images[index];
				previewItem.Rating = rating;
				// Modify Listview image rating
				ChangeListViewPhotoRating(rating,index);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ChangePreviewPhotoRating - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ChangePreviewPhotoRating - Error");
			}
		}	// ChangePreviewPhotoRating

		/// <summary>
		/// The row layout comes from AddFileToListview: item text is the rating, then sub-items 1
		/// name, 2 extension, 3 size in K, 4 creation time, 5 stars and 6 directory. A rating of 3
		/// gives three star characters. A negative rating makes the string constructor throw, which
		/// is logged and leaves the row unchanged.
		/// </summary>
		private void ChangeListViewPhotoRating(int rating, int index)
		{
			try	// Modify Listview image rating
			{
				// ListViewItem (rating and star)
				int starnum = rating;
				string strBmpStar = new string (Characters.Star(), starnum);
				ListViewItem listItem = listViewPhotoList.Items[index];
				PhotoEntry pPhotoEntry = (PhotoEntry)listItem.Tag;
				pPhotoEntry.Rating = rating;
				listItem.Text       = rating.ToString();
				// items[6] have to keep last
				string oldPath = listItem.SubItems[6].Text;
				listItem.SubItems.RemoveAt(6);
				listItem.SubItems.RemoveAt(5);
				listItem.SubItems.Add(strBmpStar);
				listItem.SubItems.Add(oldPath);
				// Find node in the photoTree
				FindReplaceTreeView(pPhotoEntry, pPhotoEntry);
				listItem.Tag = pPhotoEntry;
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ChangeListViewPhotoRating - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ChangeListViewPhotoRating - Error");
			}
		}	// ChangeListViewPhotoRating

		/// <summary>
		/// Lists the holiday files found in Data\Holidays under the current working directory, not
		/// the startup path. Each entry is the file name before its first dot, so "Easter.txt"
		/// becomes "Easter", and "Important Dates" is left out. Items whose text equals an entry of
		/// options.Holidays are then checked. A missing folder makes GetFiles throw, which is
		/// logged and adds nothing.
		/// </summary>
		private void LoadHolidays()
		{
			try 
			{
				string holidayDir = System.IO.Path.Combine(Environment.CurrentDirectory, "Data\\Holidays");
				string[] fileNames = System.IO.Directory.GetFiles(holidayDir);
				checkedListBoxHolidays.Tag = holidayDir;
				string[] holidayItem = options.Holidays;
				for (int i = 0; i < fileNames.Length; i++)
				{
					System.IO.FileInfo theFileInfo = new System.IO.FileInfo(fileNames[i]);
					string[] strHoliFileName = theFileInfo.Name.Split('.');
					if(strHoliFileName[0] != "Important Dates")
					{
						checkedListBoxHolidays.Items.Add(strHoliFileName[0]);
					}
				}
				for(int j=0; j<checkedListBoxHolidays.Items.Count; j++)
				{
					for(int k=0; k<holidayItem.Length; k++)
					{
						if(holidayItem[k] == checkedListBoxHolidays.Items[j].ToString())
						{
							checkedListBoxHolidays.SetItemChecked(j,true);
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:LoadHolidays - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:LoadHolidays - Error");
			}
		}	// LoadHolidays

		/// <summary>
		/// Builds the seven-column row described at ChangeListViewPhotoRating. FileInfo.Length
		/// throws for a missing file before fileSize is touched, so a failed row adds neither a row
		/// nor any size.
		/// </summary>
		private void AddFileToListview(PhotoEntry tag, ref float fileSize) 
		{
			try 
			{
				int rating = tag.Rating;
				System.IO.FileInfo fi = new System.IO.FileInfo(tag.FileName);
				ListViewItem lvi  = new ListViewItem(rating.ToString()); 
				lvi.Tag = tag;
				lvi.SubItems.Add(fi.Name);
				lvi.SubItems.Add(fi.Extension);
				// File size in K.
				int filesize = (int)(fi.Length/1024.0f);
				lvi.SubItems.Add(String.Format("{0, 10:###,###}", filesize));
				fileSize += fi.Length/1024.0f;
				lvi.SubItems.Add(Convert.ToString(fi.CreationTime)); 
				string strBmpStar = new string (Characters.Star(), rating);
				lvi.SubItems.Add(strBmpStar);
				lvi.SubItems.Add(fi.Directory.ToString());
				this.listViewPhotoList.Items.Add(lvi);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:AddFileToListview - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:AddFileToListview - Error");
			}
		}	// AddFileToListview

		/// <summary>
		/// This overload takes "rating;filename", for example "4;C:\a.jpg" gives rating 4 and file
		/// C:\a.jpg. The raw string becomes the Tag, and the last column holds the given oldPath
		/// instead of the file's directory. A non-numeric rating makes Convert.ToInt16 throw, which
		/// is logged and adds no row.
		/// </summary>
		private void AddFileToListview(string path, string oldPath, ref float fileSize) 
		{
			try 
			{
				string[] strSplitPath = path.Split(';');
				int rating = Convert.ToInt16(strSplitPath[0]);
				System.IO.FileInfo fi = new System.IO.FileInfo(strSplitPath[1]);
				ListViewItem lvi  = new ListViewItem(rating.ToString()); 
				lvi.Tag = path;
				lvi.SubItems.Add(fi.Name);
				lvi.SubItems.Add(fi.Extension);
				// File size in K.
				int filesize = (int)(fi.Length/1024.0f);
				lvi.SubItems.Add(String.Format("{0, 10:###,###}", filesize));
				fileSize += fi.Length/1024.0f;
				lvi.SubItems.Add(Convert.ToString(fi.CreationTime)); 
				string strBmpStar = new string (Characters.Star(), rating);
				lvi.SubItems.Add(strBmpStar);
				lvi.SubItems.Add(oldPath);
				this.listViewPhotoList.Items.Add(lvi);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:AddFileToListview - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:AddFileToListview - Error");
			}
		}	// AddFileToListview

		/// <summary>
		/// The ranged options are lower bounds, not exact sets: SHOW_5_4 passes any rating above 3,
		/// so 5 also passes SHOW_5_4_3. Single-value options need an exact match. Any ShowType not
		/// listed, and any exception, gives false.
		/// </summary>
		private bool ShowPhotoByRating(int rating)
		{
			bool show = false;
			try	// Show based on rating
			{
				switch (options.ShowType)
				{
					case ShowType.SHOW_ALL: 
						show = true;
						break;
					case ShowType.SHOW_5: 
						if (rating == 5)
							show = true;
						break;
					case ShowType.SHOW_5_4: 
						if (rating > 3)
							show = true;
						break;
					case ShowType.SHOW_5_4_3: 
						if (rating > 2)
							show = true;
						break;
					case ShowType.SHOW_5_4_3_2:
						if (rating > 1)
							show = true;
						break;
					case ShowType.SHOW_4: 
						if (rating == 4)
							show = true;
						break;
					case ShowType.SHOW_3: 
						if (rating == 3)
							show = true;
						break;
					case ShowType.SHOW_2: 
						if (rating == 2)
							show = true;
						break;
					case ShowType.SHOW_1: 
						if (rating == 1)
							show = true;
						break;
				}
			
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ShowPhotoByRating - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ShowPhotoByRating - Error");
			}

			return show;
		}	// ShowPhotoByRating
		
		/// <summary>
		/// Sorts photoDoc first and then rebuilds the list from its order, so row i matches
		/// photoDoc.Images[i], the pairing that the rating methods rely on. The summed size is
		/// thrown away here, and the status bar is not updated.
		/// </summary>
		private void ViewSortPhotos()	// Sort photos
		{
			photoDoc.Sort(options.SortedBy,options.ViewAscending);
			// Extract Listview items
			float fileSize = 0;
			listViewPhotoList.Items.Clear();
			// Traverse all photo properties
			foreach (ImageEntry pe in photoDoc.Images)
			{
				AddFileToListview(pe.Tag, ref fileSize);
			}

			// LoadDocument of the preview page 
			photoTacker.LoadDocument(null);	// Recache
			photoTacker.LoadDocument(photoDoc);
			// refresh the listviewPhotoPreview
			photoPreview.Invalidate();
		}	// viewSortPhotos

		/// <summary>
		/// Rebuilds the thumbnails from whatever the list view currently holds, in row order. Rows
		/// whose Tag is not a PhotoEntry are skipped silently by the inner catch. The list view and
		/// the status bar are left untouched.
		/// </summary>
		private void PopulatePreViewFromListView() 
		{
			try 
			{
				ArrayList pathEntries = new ArrayList();
				// The preview is reset only when it holds images; an empty photoDoc is reused as
				// it is.
				if (photoDoc.Images.Count > 0)
				{
					photoDoc.Dispose();
					photoPreview.SelectedIndices.Clear();
					photoPreview.SelectedItems.Clear();
					photoPreview.CurrentIndex = 0;
					photoTacker.LoadDocument(photoDoc);
				}			
				
				foreach (ListViewItem item in listViewPhotoList.Items)
				{
					try 
					{
						PhotoEntry path = (PhotoEntry)item.Tag;
						pathEntries.Add(path);
					} 
					catch (Exception)
					{
					}
				}
				PhotoEntryData photoentryData = new PhotoEntryData(pathEntries);		
				GenerateThumnails(photoentryData);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:PopulatePreViewFromListView - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:PopulatePreViewFromListView - Error");
			}
		}	// PopulatePreViewFromListView

		// Populate Listview and preview
		private void PopulateListViewPreView(TreeNode SelectedNode) 
		{
			try 
			{
				// Resets the preview and clears the list, then fills both from the node's photos.
				// Files that are missing or have a null name are marked not connected and skipped.
				// The per-item catch lets one bad node, such as a tag that is not a PhotoEntry, be
				// skipped without stopping the rest.
				int childrenCount = SelectedNode.GetNodeCount(false);
				float filesize = 0;
				ArrayList pathEntries = new ArrayList();
				if (photoDoc.Images.Count > 0)
				{
					photoDoc.Dispose();
					photoPreview.SelectedIndices.Clear();
					photoPreview.SelectedItems.Clear();
					photoPreview.CurrentIndex = 0;
					photoTacker.LoadDocument(photoDoc);
				}			
				if (listViewPhotoList.Items.Count > 0) 
				{
					listViewPhotoList.Items.Clear();
					RefreshStatusBar();
				}
				// For these two node kinds the photos sit two levels down, under group nodes, so
				// each group's children are walked and rating-filtered. childrenCount is set to 0
				// and is not counted up here.
				if (SelectedNode.ImageIndex == 46 || SelectedNode.ImageIndex == 70)
				{
					childrenCount = 0;
					for (int i=0; i<SelectedNode.Nodes.Count; ++i)
					{
						TreeNode tn = SelectedNode.Nodes[i];
						for (int j=0; j<tn.Nodes.Count; ++j)
						{
							try 
							{
								PhotoEntry tag = (PhotoEntry)tn.Nodes[j].Tag;
								int starnum = tag.Rating;
								// Check to see if the file is valid
								if ( tag.FileName == null || !System.IO.File.Exists(tag.FileName) )
								{
									// File not valid - mark our node invalide
									tag.Connected = false;
									tn.Nodes[j].Tag = tag;
								}
								else
								{
									if (ShowPhotoByRating(starnum))
									{
										pathEntries.Add(tag);
										AddFileToListview(tag, ref filesize);
									}
								}
							}
							catch (Exception)
							{
							}
						}
					}
				} 
				else
				{
					if (childrenCount > 0)
					{
						for (int i=0; i<childrenCount; i++)
						{
							try 
							{
								// Under a node with image index 14 or 15, every direct child is
								// listed whatever its own image index, and no rating filter
								// applies.
								if (SelectedNode.ImageIndex == 14 || SelectedNode.ImageIndex == 15)
								{
									PhotoEntry tag = (PhotoEntry)SelectedNode.Nodes[i].Tag;
									// Check to see if the file is valid
									if ( tag.FileName == null || !System.IO.File.Exists(tag.FileName) )
									{
										// File not valid - mark our node invalide
										tag.Connected = false;
										SelectedNode.Nodes[i].Tag = tag;
									}
									else
									{
										pathEntries.Add(tag);
										AddFileToListview(tag, ref filesize);
									}
								}
								else if (SelectedNode.Nodes[i].ImageIndex == 12)
								{
									PhotoEntry tag = (PhotoEntry)SelectedNode.Nodes[i].Tag;
									// Check to see if the file is valid
									if ( tag.FileName == null || !System.IO.File.Exists(tag.FileName) )
									{
										// File not valid - mark our node invalide
										tag.Connected = false;
										SelectedNode.Nodes[i].Tag = tag;
									}
									else
									{
										if (ShowPhotoByRating(tag.Rating))
										{
											pathEntries.Add(tag);
											AddFileToListview(tag, ref filesize);
										}
									}
								}
							}
							catch (Exception)
							{
							}
						}
					}
				}
				PhotoEntryData photoentryData = new PhotoEntryData(pathEntries);
				// childrenCount still counts every direct child, including those that were
				// skipped, so the status count can exceed the number of rows.
				SetListViewStatus(childrenCount, filesize);
				GenerateThumnails(photoentryData);
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:PopulateListViewPreView - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:PopulateListViewPreView - Error");
			}
		}	// PopulateListViewPreView
	
		/// <summary>
		/// Unlike the one-argument overload, this clears photoDoc.Images instead of disposing the
		/// document. Only image index 46 takes the two-level walk, and children are listed with no
		/// image-index check and no rating filter.
		/// </summary>
		private void PopulateListViewPreView(TreeNode SelectedNode, DateTime start, DateTime end) 
		{
			try 
			{
				int childrenCount = SelectedNode.GetNodeCount(false);
				float filesize = 0;
				ArrayList pathEntries = new ArrayList();
				if (photoDoc.Images.Count > 0)
				{
					photoDoc.Images.Clear();
					photoPreview.CurrentIndex = 0;
				}			
				if (listViewPhotoList.Items.Count > 0) 
				{
					listViewPhotoList.Items.Clear();
					RefreshStatusBar();
				}
				if (SelectedNode.ImageIndex == 46)
				{
					childrenCount = 0;
					for (int i=0; i<SelectedNode.Nodes.Count; ++i)
					{
						TreeNode tn = SelectedNode.Nodes[i];
						for (int j=0; j<tn.Nodes.Count; ++j)
						{
							try 
							{
								PhotoEntry tag = (PhotoEntry)tn.Nodes[j].Tag;
								// Check to see if the file is valid
								if ( tag.FileName == null || !System.IO.File.Exists(tag.FileName) )
								{
									// File not valid - mark our node invalide
									tag.Connected = false;
									tn.Nodes[j].Tag = tag;
								}
								else
								{
									pathEntries.Add(tag);
									AddFileToListview(tag, ref filesize);
								}
							}
							catch (Exception)
							{
							}
						}
					}
				} 
				else
				{
					if (childrenCount > 0)
					{
						for (int i=0; i<childrenCount; i++)
						{
							try 
							{
								PhotoEntry tag = (PhotoEntry)SelectedNode.Nodes[i].Tag;
								// Check to see if the file is valid
								if ( tag.FileName == null || !System.IO.File.Exists(tag.FileName) )
								{
									// File not valid - mark our node invalide
									tag.Connected = false;
									SelectedNode.Nodes[i].Tag = tag;
								}
								else
								{
									pathEntries.Add(tag);
									AddFileToListview(tag, ref filesize);
								}
							}
							catch (Exception)
							{
							}
						}
					}

				}
				PhotoEntryData peData = new PhotoEntryData(pathEntries);
				GenerateThumnails(peData);
				SetListViewStatus(childrenCount, filesize);
				// Runs last, so the list view is rebuilt again from photoDoc in sorted order after
				// the thumbnails are requested.
				ViewSortPhotos();
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:PopulateListViewPreView - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:PopulateListViewPreView - Error");
			}
		}	// PopulateListViewPreView

		/// <summary>
		/// Detailed status is shown only in full-screen view, and back/forward are enabled only
		/// with more than one image. FileSize is shown in KB up to 1000 and above that divided by
		/// 1000 as MB, for example 2500 gives "2.5 MB". Any failure, such as CurrentIndex outside
		/// an empty album, blanks all four panels just as other view sizes do.
		/// </summary>
		private void ResetStatusBarFilesize()
		{
			if (options.ViewSize == ViewSize.SIZE_FULLSCREEN)
			{
				if (photoPreview.Album.Images.Count > 1)
				{
					imageButtonBack.Enabled = true;
					imageButtonForward.Enabled = true;
				}
				else
				{
					imageButtonBack.Enabled = false;
					imageButtonForward.Enabled = false;
				}
				try
				{
					ImageEntry imgEntry = photoPreview.Album.Images[photoPreview.CurrentIndex];
					string tempFileSize = null;
					if (imgEntry.FileSize > 1000.0)
					{
						tempFileSize = String.Format("{0:#.##} MB",imgEntry.FileSize/1000f);
					}
					else 
					{
						tempFileSize = String.Format("{0:#.#} KB",imgEntry.FileSize);
					}
					statusBarPanelToolCombo.Text = "Size: " + tempFileSize + "  " + imgEntry.Width.ToString() + "x" + imgEntry.Height.ToString();
					string strBmpStar = new string (Characters.Star(), imgEntry.Rating); 
					statusBarPanelFilename.Text  = imgEntry.Name as string;
					statusBarPanelStars.Text     = strBmpStar;
					// Camera photos show their taken date; all other photos fall back to the file
					// creation date.
					if (imgEntry.FromCamera)
					{
						statusBarPanelFileSize.Text = "Shot on: " + imgEntry.PictureTakenDate.ToString();
					}
					else
					{
						statusBarPanelFileSize.Text = "Shot on: " + imgEntry.DateCreated.ToString();
					}
				}
				catch
				{
					statusBarPanelFileSize.Text = "";
					statusBarPanelFilename.Text = "";
					statusBarPanelStars.Text = "";
					statusBarPanelToolCombo.Text = "";
				}
			}
			else
			{
				statusBarPanelFileSize.Text = "";
				statusBarPanelFilename.Text = "";
				statusBarPanelStars.Text = "";
				statusBarPanelToolCombo.Text = "";
			}
		}	// resetStatusBarFilesize

		/// <summary>
		/// Recomputes the total size from disk. Each row's Tag, turned into a string, is read as
		/// the file path. Rows whose length can't be read add no size but still count in itemnum.
		/// </summary>
		private void RefreshStatusBar()
		{
			try 
			{
				if (listViewPhotoList.Items.Count == 0)
				{
					SetListViewStatus(0, 0);
				}
				else
				{
					float filesize = 0;
					int itemnum = listViewPhotoList.Items.Count;
					for (int i=0; i<itemnum; i++)
					{
						try 
						{
							System.IO.FileInfo ImageFile = new System.IO.FileInfo(listViewPhotoList.Items[i].Tag.ToString());
							filesize += (ImageFile.Length/1024.0f);
						}
						catch (Exception)
						{
						}
					}
					SetListViewStatus(itemnum, filesize);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:RefreshStatusBar - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:RefreshStatusBar - Error");
			}
		}	// RefreshStatusBar

		// Recursively add all subdirectories to given dir array
		private void AddAllSubdirectories(ArrayList strDirNames, string path)
		{
			// Pre-order: a folder is listed before its subfolders, so A containing B containing C
			// gives A, A\B, A\B\C. Nothing is caught here, so an unreadable or missing folder
			// aborts the whole walk up to the caller.
			strDirNames.Add(path);
			System.IO.DirectoryInfo diTop = new System.IO.DirectoryInfo(path);
			System.IO.DirectoryInfo[] Children = diTop.GetDirectories();
			if( Children.Length > 0)
			{
				foreach(System.IO.DirectoryInfo child in Children)
					AddAllSubdirectories(strDirNames, child.FullName);
			}
		}	// AddAllSubdirectories

		// Check to see if dir name exists in watched array list
		private bool IsDirectoryWatched(string dirName)
		{
			// Exact comparison after upper-casing, with no path normalising, so "C:\Photos\" does
			// not match "C:\Photos".
			string dName = dirName.ToUpper();
			for(int i=0;i<strWatchedDirNames.Count;++i)
			{
				string sName = strWatchedDirNames[i].ToString().ToUpper();
				if (sName == dName)
					return true;
			}
			return false;
		}	// IsDirectoryWatched

		private void StartFileWatchers()
		{
			try 
			{
				// Existing watchers are stopped before the list is rebuilt, so a restart does not
				// leave the previous set running. If the folder walk then throws, the new watchers
				// are not started.
				if (fileWatcher != null && fileWatcher.Length > 0)
					for (int fw=0; fw < fileWatcher.Length; fw++)
						fileWatcher[fw].StopWatcher();

				// Extract photo directories from options
				strWatchedDirNames.Clear();
				// Names are not deduplicated, so a monitored folder nested inside another is
				// listed twice and gets two watchers.
				for (int j=0; j<options.MonitorFolders.Length; j++)
					AddAllSubdirectories(strWatchedDirNames, options.MonitorFolders[j]);
				// Start the watcher
				fileWatcher = new FileWatcher[strWatchedDirNames.Count];
				for (int i=0; i<strWatchedDirNames.Count; ++i)
				{
					fileWatcher[i] = new FileWatcher(strWatchedDirNames[i].ToString());
					fileWatcher[i].Changed += new FileWatcher.ChangedEventHandler(FileChangedDetected);
					fileWatcher[i].StartWatcher();
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:StartFileWatchers - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:StartFileWatchers - Error");
			}
		}	// StartFileWatchers

		/// <summary>
		/// In full-screen view the first selected item is shown without checking the selection
		/// count. Otherwise exactly one preview selection is required. Both paths need
		/// _photoPropsInitialized, which only ContinueLoadingEvent sets.
		/// </summary>
		private void ShowFileProperty() 
		{
			if (options.ViewSize == ViewSize.SIZE_FULLSCREEN)
			{
				if (_photoPropsInitialized)
				{
					ImageEntry pEntry = GetSelectedItem(0);
					PhotoPropertyForm pf = new PhotoPropertyForm(pEntry);
					pf.ShowDialog();
				}
				else
				{
					MessageBox.Show("There is some error happened! Please contact customer support.", 
						"File properties error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			else
			{
				if(photoPreview.SelectedIndices.Count == 1)
				{
					if (_photoPropsInitialized)
					{
						ImageEntry pEntry = GetSelectedItem(0);
						PhotoPropertyForm pf = new PhotoPropertyForm(pEntry);
						pf.ShowDialog();
					}
					else
					{
						MessageBox.Show("There is some error happened! Please contact customer support.", 
							"File properties error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
				else if(photoPreview.SelectedIndices.Count == 0)
				{
					MessageBox.Show("You have to select one file to do this operation!","File properties error",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				else
				{
					MessageBox.Show("You may only select one file to do this operation!","File properties error",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
		}

		private void InitializePhotoProperties()
		{
			// The XML file name comes from the InitializationXmlFile app setting and is resolved
			// under the Data folder beside the executable.
			string xmlPath = ConfigurationSettings.AppSettings["InitializationXmlFile"];
			xmlPath = Application.StartupPath + "\\Data\\" + xmlPath;
			_photoProps = new PhotoProperties();
			// Initialize runs on a thread-pool thread through the delegate's BeginInvoke. The
			// delegate itself is passed as the async state so that the callback can call EndInvoke
			// on it.
			InitializePhotoPropertiesDelegate caller = new InitializePhotoPropertiesDelegate(_photoProps.Initialize);
			AsyncCallback callback = new AsyncCallback(InitializePhotoPropertiesCompleted);
			caller.BeginInvoke(xmlPath, callback, caller);
		}

		/// <summary>
		/// Runs on the pool thread, so every UI action is marshalled with the form's BeginInvoke.
		/// EndInvoke returns Initialize's result and rethrows any exception it raised. On false the
		/// window shows the library's error text, or a generic one when that text is empty, and
		/// then closes.
		/// </summary>
		public void InitializePhotoPropertiesCompleted(IAsyncResult call)
		{
			InitializePhotoPropertiesDelegate caller = (InitializePhotoPropertiesDelegate) call.AsyncState;
			bool ret = caller.EndInvoke(call);
			if(ret == true)
			{
				this.BeginInvoke(new MethodInvoker(ContinueLoadingEvent));
				return;
			}
			string sInitErrorMsg = _photoProps.GetInitializeErrorMessage();
			if(sInitErrorMsg == String.Empty) 
			{
				sInitErrorMsg = "An unknown error occurred.";
			}
			this.BeginInvoke(new MethodInvoker(delegate
			{
				MessageBox.Show(sInitErrorMsg, APPERRORTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}));
		}

		private void ContinueLoadingEvent()
		{
			// Set on the UI thread through BeginInvoke, the same thread on which ShowFileProperty
			// reads it.
			_photoPropsInitialized = true;
		}
	}
}
