/*
 * Builds and maintains the date-organised photo and audio/video trees of the album window, plus
 * small list-view, status-bar, delete and toolbar helpers. Root nodes are found by their
 * ImageIndex rather than by position or text, and year and month nodes sit beneath them. The
 * GenerateTreeViewAutoNodes overloads take file names or PhotoEntry objects and skip files already
 * in the tree. They create missing year nodes, then hand each entry with its year and month to
 * GenerateTreeViewYearNodes and mirror every placed entry under the GetNewPhotoListNode root.
 * GetPhotoTakenDate supplies each entry's date and filters files out.
 */
namespace BrileTor.PhotoAlbum
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using BrileTor.ApplicationFramework;
	using BrileTor.ApplicationFramework.Documents;
	using BrileTor.ExtendedInterface;
	using BrileTor.PhotoBrowser;
	using BrileTor.PhotoDialog;
	using BrileTor.PhotoPackage;
	using Microsoft.Win32;
	using System.IO;
	using System.Drawing.Imaging;

	using System.Diagnostics;
	using BrileTor.SystemFramework;
	using Logging = BrileTor.SystemFramework.Logging;
	using BrileTor.SystemFramework.Logging;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using BrileTor.PhotoMedia;
	using OpenLicense;
	using BrileTor.PhotoAlbum;



	public partial class PhotoAlbumWindow : BrileTor.ApplicationFramework.ProgressForm, IMessageFilter
	{
		#region Utilities
		/// <summary>
		/// Moves one entry in both the list view and the selected tree node's children, relying on
		/// the two collections holding the same items at the same indices. The item is removed
		/// before it is inserted, so toIndex counts within the shortened collection; for example,
		/// moving 0 to 2 in A,B,C,D gives B,C,A,D. Any exception, such as an index out of range or
		/// no selected node, is logged and swallowed.
		/// </summary>
		private void MoveItemIndex(int fromIndex, int toIndex)
		{
			try
			{
				ListViewItem moveItem = listViewPhotoList.Items[fromIndex];
				listViewPhotoList.Items.RemoveAt(fromIndex);
				listViewPhotoList.Items.Insert(toIndex, moveItem);

				TreeNode tn = selectedTreeNode;
				TreeNode moveNode = tn.Nodes[fromIndex];
				tn.Nodes.RemoveAt(fromIndex);
				tn.Nodes.Insert(toIndex, moveNode);
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:MoveItemIndex - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:MoveItemIndex - Error");
			}
		}

		private void SetListViewStatusNumberItems(int number)
		{
			statusBarPanelToolPhotoCount.Text = string.Format("{0} Items", number);
		}

		/// <summary>
		/// The value is shown as megabytes with up to two decimals when above 1, so 2.456 shows
		/// "2.46 MB", and exactly 0 shows "0.0 MB". Anything else, including exactly 1 and negative
		/// values, is multiplied by 1000 and truncated to whole kilobytes, so 0.25 shows "250 KB"
		/// and 1 shows "1000 KB".
		/// </summary>
		private void SetListViewStatusNumberFileSize(float fileSize)
		{
			if (fileSize > 1)
			{
				statusBarPanelToolPhotoSize.Text = string.Format("{0:#.##} MB", fileSize);
			}
			else if (fileSize == 0)
			{
				statusBarPanelToolPhotoSize.Text = "0.0 MB";
			}
			else
			{
				statusBarPanelToolPhotoSize.Text = string.Format("{0:#.#} KB", (int)(fileSize * 1000));
			}
		}

		/// <summary>
		/// Unlike the single-panel setters, this one first clears the size panel through
		/// ResetStatusBarFilesize and then formats the size with Utils.FormatFileSize; errors are
		/// logged, not thrown.
		/// </summary>
		private void SetListViewStatus(int number, float fileSize)
		{
			try
			{
				ResetStatusBarFilesize();
				statusBarPanelToolPhotoCount.Text = string.Format("{0} Items", number);
				statusBarPanelToolPhotoSize.Text = Utils.FormatFileSize(fileSize);
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SetListViewStatus - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SetListViewStatus - Error");
			}
		}
		#endregion

		#region Delete
		/// <summary>
		/// With bDeleteFile true the files are deleted from disk without asking. With false the
		/// user must confirm, the entries are removed only from the tree and list, and true is
		/// passed as RemoveNodeFromTreeView's second argument. In ViewSize.Off only the entry from
		/// GetSelectedPhotoEntry(0) is handled; otherwise every selected preview image is.
		/// </summary>
		private void DeletePhotosFromPreview(bool bDeleteFile)
		{
			try
			{
				DialogResult result = DialogResult.Yes;

				if(!bDeleteFile)
				{
					string strMessage = "The selected photos will be sent to recycle bin.";
					result = MessageBox.Show(strMessage, "Delete warning", MessageBoxButtons.YesNo,	MessageBoxIcon.Warning);
				}

				// Only an explicit No cancels; when bDeleteFile is set, result stays Yes and no
				// dialog is shown.
				if(result == DialogResult.No)	
				{
					return;
				}

				PhotoEntry photoEntry;
				if(options.ViewSize == ViewSize.Off)
				{
					photoEntry = GetSelectedPhotoEntry(0);
					RemoveNodeFromTreeView(photoEntry, !bDeleteFile);
					RemoveItemFromListView(photoEntry);
					if(bDeleteFile)
					{
						File.Delete(photoEntry.FileName);
					}
				}
				else
				{
					// Each selected image's tree node and list item are removed inside the loop.
					// The images themselves leave the album in one RemoveSelected call after it,
					// so the selection being enumerated is not altered mid-loop.
					foreach(ImageEntry image in photoPreview.SelectedItems)
					{
						photoEntry = image.Tag;
						RemoveNodeFromTreeView(photoEntry, !bDeleteFile);
						RemoveItemFromListView(photoEntry);
						if(bDeleteFile)
						{
							File.Delete(photoEntry.FileName);
						}
					}
					photoPreview.Album.RemoveSelected();
				}
					
				// The item count is refreshed from the album's remaining images; the size panel
				// keeps its previous text.
				SetListViewStatusNumberItems(photoPreview.Album.Images.Count);
				photoPreview.Invalidate(true);
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:DeletePhotosFromPreview - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:DeletePhotosFromPreview - Error");
			}
		}
		#endregion Delete

		#region Document Preview Functions
		/// <summary>
		/// In single-photo view (ViewSize.Off), back, forward, properties and rotate are enabled
		/// only when the document holds more than one image. In preview mode only properties and
		/// rotate change, enabled for exactly one selected item; back and forward keep whatever
		/// state they had.
		/// </summary>
		private void CheckToolBarUpDownState()
		{
			try
			{
				if(this.options.ViewSize == ViewSize.Off)
				{
					if(this.photoDoc.Images.Count > 1)
					{
						imageButtonBack.Enabled = true;
						imageButtonForward.Enabled = true;
						imageButtonProperty.Enabled = true;
						xpButtonRotate.Enabled = true;
					}
					else
					{
						imageButtonBack.Enabled = false;
						imageButtonForward.Enabled = false;
						imageButtonProperty.Enabled = false;
						xpButtonRotate.Enabled = false;
					}
				}
				else
				{
					if(this.photoPreview.SelectedItems.Count == 1)
					{
						imageButtonProperty.Enabled = true;
						xpButtonRotate.Enabled = true;
					}
					else
					{
						imageButtonProperty.Enabled = false;
						xpButtonRotate.Enabled = false;
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,"PhotoAlbumWindow:CheckToolBarUpDownState - " + ex.ToString());
				fileLogger.Log(Level.Exception,"PhotoAlbumWindow:CheckToolBarUpDownState - Error");
			}
		}
		#endregion

		#region Treeview Management
		/// <summary>
		/// Returns the first top-level node whose ImageIndex is 8, or null when there is none. The
		/// sibling finders below use the same linear scan with 9, 69 and 52, so the image index,
		/// not text or position, identifies each root.
		/// </summary>
		private TreeNode GetMyPhotoListNode()
		{
			try
			{
				for(int i = 0; i < this.treeViewPhotoList.Nodes.Count; i++)
				{
					if(this.treeViewPhotoList.Nodes[i].ImageIndex == 8)
					{
						return this.treeViewPhotoList.Nodes[i];
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetMyPhotoListNode - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GetMyPhotoListNode - Error");
			}

			return null;
		}

		/// <summary>
		/// Matches the child's Text exactly and case-sensitively. If the root is missing, the
		/// resulting NullReferenceException is caught and logged and null is returned.
		/// </summary>
		private TreeNode GetMyPhotoListChildNode(string name)
		{
			try
			{
				TreeNode node = GetMyPhotoListNode();
				for(int i = 0; i < node.Nodes.Count; i++)
				{
					if(node.Nodes[i].Text == name)
					{
						return node.Nodes[i];
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetMyPhotoListNode - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GetMyPhotoListNode - Error");
			}

			return null;
		}

		private TreeNode GetAutoPhotoListNode()
		{
			try
			{
				for(int i = 0; i < this.treeViewPhotoList.Nodes.Count; i++)
				{
					if(this.treeViewPhotoList.Nodes[i].ImageIndex == 9)
					{
						return this.treeViewPhotoList.Nodes[i];
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetAutoPhotoListNode - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GetAutoPhotoListNode - Error");
			}

			return null;
		}

		private TreeNode GetAudioVideoNode()
		{
			try
			{
				for(int i = 0; i < this.treeViewPhotoList.Nodes.Count; i++)
				{
					if(this.treeViewPhotoList.Nodes[i].ImageIndex == 69)
					{
						return this.treeViewPhotoList.Nodes[i];
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetMultimediaListNode - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GetMultimediaListNode - Error");
			}

			return null;
		}

		private TreeNode GetNewPhotoListNode()
		{
			try
			{
				for(int i = 0; i < this.treeViewPhotoList.Nodes.Count; i++)
				{
					if(this.treeViewPhotoList.Nodes[i].ImageIndex == 52)
					{
						return this.treeViewPhotoList.Nodes[i];
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetNewPhotoListNode - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GetNewPhotoListNode - Error");
			}

			return null;
		}

		/// <summary>
		/// Adds Favorites, People, Events, Places, Slide Show and Music under whichever node is
		/// first in the tree, not under a root found by image index. It then gives the
		/// GetAutoPhotoListNode and GetAudioVideoNode roots a node for the current year, filled
		/// with month nodes by GenerateTreeViewMonthNodes using image index 10 or 68. A missing
		/// root throws, which skips the remaining steps and is only logged.
		/// </summary>
		private void GenerateAutoListNodes()
		{
			try
			{
				TreeNode autoNode = null;
				TreeNode photoNode = new TreeNode();
				photoNode.ImageIndex = 10;
				photoNode.SelectedImageIndex = 10;

				autoNode = this.treeViewPhotoList.Nodes[0];

				photoNode = new TreeNode();
				photoNode.Text = "Favorites";
				photoNode.ImageIndex = 18;
				photoNode.SelectedImageIndex = 18;
				autoNode.Nodes.Add(photoNode);

				photoNode = new TreeNode();
				photoNode.Text = "People";
				photoNode.ImageIndex = 19;
				photoNode.SelectedImageIndex = 19;
				autoNode.Nodes.Add(photoNode);

				photoNode = new TreeNode();
				photoNode.Text = "Events";
				photoNode.ImageIndex = 21;
				photoNode.SelectedImageIndex = 21;
				autoNode.Nodes.Add(photoNode);

				photoNode = new TreeNode();
				photoNode.Text = "Places";
				photoNode.ImageIndex = 20;
				photoNode.SelectedImageIndex = 20;
				autoNode.Nodes.Add(photoNode);

				TreeNode slideShowNode = new TreeNode();
				slideShowNode.Text = "Slide Show";
				slideShowNode.ImageIndex = 51;
				slideShowNode.SelectedImageIndex = 51;
				autoNode.Nodes.Add(slideShowNode);

				TreeNode musicNode = new TreeNode();
				musicNode.Text = "Music";
				musicNode.ImageIndex = 67;
				musicNode.SelectedImageIndex = 67;
				autoNode.Nodes.Add(musicNode);

				autoNode = this.GetAutoPhotoListNode();
				photoNode = new TreeNode();
				photoNode.Text = System.DateTime.Now.Year.ToString();
				photoNode.ImageIndex = 46;
				photoNode.SelectedImageIndex = 46;
				autoNode.Nodes.Add(photoNode);
				this.GenerateTreeViewMonthNodes(photoNode, 10);

				autoNode = this.GetAudioVideoNode();
				photoNode = new TreeNode();
				photoNode.Text = System.DateTime.Now.Year.ToString();
				photoNode.ImageIndex = 70;
				photoNode.SelectedImageIndex = 70;
				autoNode.Nodes.Add(photoNode);
				this.GenerateTreeViewMonthNodes(photoNode, 68);
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GenerateAutoListNodes - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GenerateAutoListNodes - Error");
			}
		}

		/// <summary>
		/// Finds the year node under the GetAutoPhotoListNode root whose text equals strYear and
		/// sums the direct children of its month nodes; for instance, January with 3 children and
		/// March with 2 gives 5. An unknown year returns 0, and nodes nested below month children
		/// are not counted.
		/// </summary>
		private int CountPhotoInYearFolder(string strYear)
		{
			int yearTotal = 0;
			try
			{
				TreeNode autoNode = this.GetAutoPhotoListNode();
				for(int i = 0; i < autoNode.Nodes.Count; i++)
				{
					TreeNode yearNode = autoNode.Nodes[i];
					if(yearNode.Text == strYear)
					{
						for(int j = 0; j < yearNode.Nodes.Count; j++)
						{
							TreeNode monthNode = yearNode.Nodes[j];
							yearTotal += monthNode.Nodes.Count;
						}

						return yearTotal;
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:CountPhotoInYearFolder - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:CountPhotoInYearFolder - Error");
			}

			return yearTotal;
		}

		/// <summary>
		/// Recursively counts nodes whose ImageIndex is 12 or 13 as items and descends into every
		/// other node, so counted items are never searched for children. The total is added onto
		/// count, so callers must start it at zero; an exception stops the walk but keeps what was
		/// counted so far.
		/// </summary>
		private void CountPhotoInFolder(TreeNode node, ref int count)
		{
			try
			{
				for(int i = 0; i < node.Nodes.Count; i++)
				{
					TreeNode childNode = node.Nodes[i];
					if(childNode.ImageIndex == 12 || childNode.ImageIndex == 13)
					{
						count++;
					}
					else
					{
						CountPhotoInFolder(childNode, ref count);
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:CountPhotoInYearFolder - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:CountPhotoInYearFolder - Error");
			}
		}
   
		/// <summary>
		/// Files every path in fileNames into the photo or audio/video tree in two passes. The
		/// first pass skips files already under their root, loads a PhotoEntry through
		/// GetPhotoTakenDate (null means rejected) and notes years that have no node yet. The
		/// second pass places each accepted entry under its year and month. The cursor, progress
		/// bar and status panels are reset both on success and in the catch block.
		/// </summary>
		private void GenerateTreeViewAutoNodes()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				TreeNode newNode = GetNewPhotoListNode();
				TreeNode autoNode = GetAutoPhotoListNode();
				TreeNode multimediaNode = GetAudioVideoNode();

				// existing year folders
				string[] existYears = new string[autoNode.Nodes.Count];
				ArrayList addYears = new ArrayList();

				// existing year folders
				string[] existMMYears = new string[multimediaNode.Nodes.Count];
				ArrayList addMMYears = new ArrayList();

				//how many year nodes need to be added
				string year;

				// The year texts are copied before any node is added. During the first pass the
				// child counts stay unchanged, so they still match the lengths of existYears and
				// existMMYears that bound the k loops.
				for(int i = 0; i < autoNode.Nodes.Count; i++)
				{
					existYears[i] = autoNode.Nodes[i].Text;
				}

				for(int i = 0; i < multimediaNode.Nodes.Count; i++)
				{
					existMMYears[i] = multimediaNode.Nodes[i].Text;
				}

				this.progressBarSearch.Visible = true;
				this.progressBarSearch.Value = 0;
				this.progressBarSearch.Maximum = this.fileNames.Count;

				ArrayList validelements = new ArrayList();
				for(int i = 0; i < fileNames.Count; i++)
				{
               string fName = fileNames[i].ToString();
					// Any media type other than Photo goes to the audio/video root, both for the
					// duplicate check and for later placement.
					MediaType mediaType = Utils.GetMediaType(fName);
					PhotoEntry tag = null;
					if (mediaType == MediaType.Photo)
					{
						if (checkForDuplicates(autoNode, fName))
						{
							continue;
						}
                  tag = this.GetPhotoTakenDate(fName);
					}
					else
					{
						if (checkForDuplicates(multimediaNode, fName))
						{
							continue;
						}
						tag = this.GetPhotoTakenDate(fName);
					}
					// A null tag means GetPhotoTakenDate filtered the file out or failed, so the
					// file takes no part in either pass and reports no progress.
					if(tag != null)
					{
						validelements.Add(tag);
						// The year is compared as its decimal text against the snapshot; a year
						// not found there is queued for AddYearToTreeView.
						year = tag.FileDate.Year.ToString();

						bool exist = false;
						if (mediaType == MediaType.Photo)
						{
							for (int k = 0; k < autoNode.Nodes.Count; k++)
							{
								if (year == existYears[k])
								{
									exist = true;
									break;
								}
							}

							// add year to add list
							if (!exist)
							{
								addYears.Add(year);
							}
						}
						else
						{
							for (int k = 0; k < multimediaNode.Nodes.Count; k++)
							{
								if (year == existMMYears[k])
								{
									exist = true;
									break;
								}
							}

							// add year to add list
							if (!exist)
							{
								addMMYears.Add(year);
							}
						}

						// progress
						progressBarSearch.Value = i;
						statusBarPanelRight.Text = string.Format("Validating photo files: {0} / {1}", i, this.fileFound);
					}
				}

				// add years
				if(addYears.Count > 0)
				{
					// Year nodes are created before the children snapshots below so the second
					// pass can see them; 10 and 68 are the image indexes passed on for the photo
					// and audio/video trees respectively.
					AddYearToTreeView(autoNode, addYears, 10);
				}
				if (addMMYears.Count > 0)
				{
					AddYearToTreeView(multimediaNode, addMMYears, 68);
				}

				// The children are copied to arrays only after year creation; these arrays are
				// what GenerateTreeViewYearNodes receives.
				TreeNode[] autoNodeChildren = new TreeNode[autoNode.Nodes.Count];
				for(int i = 0; i < autoNodeChildren.Length; i++)
				{
					autoNodeChildren[i] = autoNode.Nodes[i];
				}

				TreeNode[] multimediaNodeChildren = new TreeNode[multimediaNode.Nodes.Count];
				for (int i = 0; i < multimediaNodeChildren.Length; i++)
				{
					multimediaNodeChildren[i] = multimediaNode.Nodes[i];
				}

				// progress
				this.progressBarSearch.Value = 0;
				this.progressBarSearch.Maximum = validelements.Count;

				int addCount = 0;
				for(int i = 0; i < validelements.Count; i++)
				{
					PhotoEntry tag = (PhotoEntry)validelements[i];
					FileInfo fi = new FileInfo(tag.FileName);
					System.DateTime time = tag.FileDate;
					year = time.Year.ToString();
					string month = this.GetMonthString(time);

               bool result = false;
					if (tag.MediaType == MediaType.Photo)
					{
						// The month is the English name from GetMonthString, and fi.Name passes
						// the file name without its directory.
						result = GenerateTreeViewYearNodes(autoNodeChildren, year, month, tag, fi.Name);
					}
					else
					{
						result = GenerateTreeViewYearNodes(multimediaNodeChildren, year, month, tag, fi.Name);
					}
					// Only entries that GenerateTreeViewYearNodes reports as added are mirrored
					// under the GetNewPhotoListNode root by AddTreeNodeUnique and counted in
					// addCount.
					if(result)
					{
						AddTreeNodeUnique(newNode, tag, fi.Name);
						addCount++;
					}

					// progress
					progressBarSearch.Value = i;
					statusBarPanelRight.Text = string.Format("Adding files: {0} / {1}", i, validelements.Count);
				}

				this.progressBarSearch.Visible = false;
				this.statusBarPanelLeft.Text = "";
				this.statusBarPanelRight.Text = string.Format("Total photos added: {0}", addCount);

				// select new added node
				if(addCount > 0)
				{
					// When anything was added, that root is selected and shown. ShowType is forced
					// to Off only while PopulateListViewPreView runs and is then restored, and
					// bTreeViewModified records that the tree changed.
					this.selectedTreeNode = newNode;
					this.treeViewPhotoList.SelectedNode = newNode;
					BrileTor.PhotoBrowser.ShowType showType = this.options.ShowType;
					this.options.ShowType = BrileTor.PhotoBrowser.ShowType.Off;
					this.PopulateListViewPreView(newNode);
					this.options.ShowType = showType;
					this.bTreeViewModified = true;
				}

				this.Cursor = Cursors.Default;
			}
			catch(Exception ex)
			{
				// The UI is reset so the window stays usable after a failure, but nodes added
				// before the exception stay in the tree.
				this.progressBarSearch.Visible = false;
				this.statusBarPanelLeft.Text = "";
				this.Cursor = Cursors.Default;

				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GenerateTreeViewAutoNodes - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GenerateTreeViewAutoNodes - Error");
			}
		}

		/// <summary>
		/// Follows the same two-pass flow as the parameterless overload, but for PhotoEntry objects
		/// that are already built, so GetPhotoTakenDate is not called. Its AddPhotoOnly and
		/// minimum-size filters and its creation-time update do not apply, and each entry's own
		/// FileDate and MediaType decide where it goes.
		/// </summary>
		private void GenerateTreeViewAutoNodes(PhotoEntry[] photoEntries)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				TreeNode newNode = GetNewPhotoListNode();
				TreeNode autoNode = GetAutoPhotoListNode();
				TreeNode multimediaNode = GetAudioVideoNode();

				// existing year folders
				string[] existYears = new string[autoNode.Nodes.Count];
				ArrayList addYears = new ArrayList();

				// existing year folders
				string[] existMMYears = new string[multimediaNode.Nodes.Count];
				ArrayList addMMYears = new ArrayList();

				//how many year folders need to be added
				string year;

				for (int i = 0; i < autoNode.Nodes.Count; i++)
				{
					existYears[i] = autoNode.Nodes[i].Text;
				}

				for (int i = 0; i < multimediaNode.Nodes.Count; i++)
				{
					existMMYears[i] = multimediaNode.Nodes[i].Text;
				}

				this.progressBarSearch.Visible = true;
				this.progressBarSearch.Value = 0;
				// Progress here is measured against photoEntries.Length.
				this.progressBarSearch.Maximum = photoEntries.Length;

				ArrayList validelements = new ArrayList();
				for(int i = 0; i < photoEntries.Length; i++)
				{
					PhotoEntry photoEntry = photoEntries[i];
					if (photoEntry.MediaType == MediaType.Photo)
					{
						if (checkForDuplicates(autoNode, photoEntry.FileName))
						{
							continue;
						}
					}
					else
					{
						if (checkForDuplicates(multimediaNode, photoEntry.FileName))
						{
							continue;
						}
					}
					if(photoEntry != null)
					{
						validelements.Add(photoEntry);
						year = photoEntry.FileDate.Year.ToString();

						bool exist = false;
						if (photoEntry.MediaType == MediaType.Photo)
						{
							for (int k = 0; k < autoNode.Nodes.Count; k++)
							{
								if (year == existYears[k])
								{
									exist = true;
									break;
								}
							}

							// add year to add list
							if (!exist)
							{
								addYears.Add(year);
							}
						}
						else
						{
							for (int k = 0; k < multimediaNode.Nodes.Count; k++)
							{
								if (year == existMMYears[k])
								{
									exist = true;
									break;
								}
							}

							// add year to add list
							if (!exist)
							{
								addMMYears.Add(year);
							}
						}

						// progress
						progressBarSearch.Value = i;
						statusBarPanelRight.Text = string.Format("Validating photo files: {0} / {1}", i, this.fileFound);
					}
				}

				// add years
				if(addYears.Count > 0)
				{
					AddYearToTreeView(autoNode, addYears, 10);
				}
				if (addMMYears.Count > 0)
				{
					AddYearToTreeView(multimediaNode, addMMYears, 68);
				}

				TreeNode[] autoNodeChildren = new TreeNode[autoNode.Nodes.Count];
				for(int i = 0; i < autoNodeChildren.Length; i++)
				{
					autoNodeChildren[i] = autoNode.Nodes[i];
				}

				TreeNode[] multimediaNodeChildren = new TreeNode[multimediaNode.Nodes.Count];
				for (int i = 0; i < multimediaNodeChildren.Length; i++)
				{
					multimediaNodeChildren[i] = multimediaNode.Nodes[i];
				}
				// progress
				this.progressBarSearch.Value = 0;
				this.progressBarSearch.Maximum = validelements.Count;

				int addCount = 0;
				for(int i = 0; i < validelements.Count; i++)
				{
					PhotoEntry tag = (PhotoEntry)validelements[i];
					FileInfo fi = new FileInfo(tag.FileName);
					System.DateTime time = tag.FileDate;
					year = time.Year.ToString();
					string month = this.GetMonthString(time);

					bool result = false;
					if (tag.MediaType == MediaType.Photo)
					{
						result = GenerateTreeViewYearNodes(autoNodeChildren, year, month, tag, fi.Name);
					}
					else
					{
						result = GenerateTreeViewYearNodes(multimediaNodeChildren, year, month, tag, fi.Name);
					}
					if(result)
					{
						AddTreeNodeUnique(newNode, tag, fi.Name);
						addCount++;
					}

					// progress
					progressBarSearch.Value = i;
					statusBarPanelRight.Text = string.Format("Adding files: {0} / {1}", i, validelements.Count);
				}

				this.progressBarSearch.Visible = false;
				this.statusBarPanelLeft.Text = "";
				this.statusBarPanelRight.Text = string.Format("Total photos added: {0}", addCount);

				// select new added node
				if(addCount > 0)
				{
					this.selectedTreeNode = newNode;
					this.treeViewPhotoList.SelectedNode = newNode;
					ShowType showType = this.options.ShowType;
					this.options.ShowType = ShowType.Off;
					this.PopulateListViewPreView(newNode);
					this.options.ShowType = showType;
					this.bTreeViewModified = true;
				}
				
				this.Cursor = Cursors.Default;
			}
			catch(Exception ex)
			{
				this.progressBarSearch.Visible = false;
				this.statusBarPanelLeft.Text = "";
				this.Cursor = Cursors.Default;

				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GenerateTreeViewAutoNodes - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GenerateTreeViewAutoNodes - Error");
			}
		}

		/// <summary>
		/// Handles one file: it is checked for duplicates only under the GetAutoPhotoListNode root
		/// and always placed in that tree, whatever its media type. No year nodes are created here;
		/// only the existing year nodes are passed to GenerateTreeViewYearNodes. On success the
		/// new-items root is selected and shown without changing ShowType.
		/// </summary>
		private void GenerateTreeViewAutoNodes(string fileName)
		{
			try
			{
				TreeNode autoNode = GetAutoPhotoListNode();
				if (checkForDuplicates(autoNode, fileName))
				{
					return;
				}

				TreeNode newNode = GetNewPhotoListNode();

				TreeNode[] autoNodeChildren = new TreeNode[autoNode.Nodes.Count];
				for(int i = 0; i < autoNodeChildren.Length; i++)
				{
					autoNodeChildren[i] = autoNode.Nodes[i];
				}

				PhotoEntry tag = this.GetPhotoTakenDate(fileName);
				if(tag != null)
				{
					FileInfo fi = new FileInfo(fileName);
					string year = tag.FileDate.Year.ToString();
					string month = this.GetMonthString(tag.FileDate);

					bool result = GenerateTreeViewYearNodes(autoNodeChildren, year, month, tag, fi.Name);
					if(result)
					{
						AddTreeNodeUnique(newNode, tag, fi.Name);
						this.selectedTreeNode = newNode;
						this.treeViewPhotoList.SelectedNode = newNode;
						this.PopulateListViewPreView(newNode);
						this.bTreeViewModified = true;
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GenerateTreeViewAutoNodes - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GenerateTreeViewAutoNodes - Error");
			}
		}

		/// <summary>
		/// Same as the file-name overload but takes a ready PhotoEntry, so GetPhotoTakenDate's
		/// filters and creation-time update are skipped.
		/// </summary>
		private void GenerateTreeViewAutoNodes(PhotoEntry tag)
		{
			try
			{
				string fileName = tag.FileName;
				TreeNode autoNode = GetAutoPhotoListNode();
				if (checkForDuplicates(autoNode, fileName))
				{
					return;
				}

				TreeNode newNode = GetNewPhotoListNode();

				TreeNode[] autoNodeChildren = new TreeNode[autoNode.Nodes.Count];
				for(int i = 0; i < autoNodeChildren.Length; i++)
				{
					autoNodeChildren[i] = autoNode.Nodes[i];
				}

				if(tag != null)
				{
					FileInfo fi = new FileInfo(fileName);
					string year = tag.FileDate.Year.ToString();
					string month = this.GetMonthString(tag.FileDate);

					bool result = GenerateTreeViewYearNodes(autoNodeChildren, year, month, tag, fi.Name);
					if(result)
					{
						AddTreeNodeUnique(newNode, tag, fi.Name);
						this.selectedTreeNode = newNode;
						this.treeViewPhotoList.SelectedNode = newNode;
						this.PopulateListViewPreView(newNode);
						this.bTreeViewModified = true;
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GenerateTreeViewAutoNodes - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GenerateTreeViewAutoNodes - Error");
			}
		}

		#region PhotoTakenDate
		/// <summary>
		/// Opens the file as an ImageEntry to choose the date used for tree placement and to filter
		/// files out. The date is PictureTakenDate when FromCamera is set and DateCreated
		/// otherwise; with AddPhotoOnly set, non-camera files are rejected. Files under
		/// MinimumFileSize kilobytes are rejected too; for example, a setting of 50 rejects
		/// anything under 51200 bytes. A null result means the file was rejected or an error was
		/// logged.
		/// </summary>
		private PhotoEntry GetPhotoTakenDate(string fileName)
		{
			try
			{
				ImageEntry im = new ImageEntry(fileName);
				if (im.Tag.MediaType == MediaType.Photo)
				{
					// GenerateProperty runs only for photos; other media reach the FromCamera
					// check below without it.
					GenerateProperty(im);
				}
				if(this.options.AddPhotoOnly && !im.FromCamera)
				{
					im.Dispose();
					return null;
				}


				// The tag and date are read out before the ImageEntry is disposed, and only they
				// are used afterwards.
				PhotoEntry tag = im.Tag;
				DateTime dt = DateTime.Now;

				if (im.FromCamera)
				{
					dt = im.PictureTakenDate;
				}
				else
				{
					dt = im.DateCreated;
				}

				im.Dispose();

				FileInfo fi = new FileInfo(fileName);
				if (fi.Length < this.options.MinimumFileSize * 1024)
				{
					return null;
				}

				// Writes the chosen date back to the file's creation time on disk; this happens
				// only for files that passed every filter.
				if(fi.CreationTime != dt)
				{
					fi.CreationTime = dt;
				}

				return tag;
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetPhotoTakenDate - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GetPhotoTakenDate - Error");

				return null;
			}
		}
		#endregion

		/// <summary>
		/// Returns fixed English month names whatever the current culture; because DateTime.Month
		/// is always 1 to 12, the empty-string fallback is never reached.
		/// </summary>
		private string GetMonthString(DateTime date)
		{
			int month = date.Month;
			switch(month)
			{
				case 1: return "January";
				case 2: return "February";
				case 3: return "March";
				case 4: return "April";
				case 5: return "May";
				case 6: return "June";
				case 7: return "July";
				case 8: return "August";
				case 9: return "September";
				case 10: return "October";
				case 11: return "November";
				case 12: return "December";
			}

			return string.Empty;
		}
		#endregion


	}
}
