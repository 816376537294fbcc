/*
 * Moves selected photo entries from the preview or the list view into the album tree view by drag
 * and drop, with the clipboard carrying the actual data. A drag puts a PhotoEntryData on the
 * clipboard and then starts a drag whose only payload is the text "Copied". The tree view's
 * DragOver handler stores the node under the cursor in NodeOver, builds an insertion path in
 * NodeMap and draws a marker. DragDrop reads NodeOver and NodeMap as the last DragOver left them,
 * reads the entries back from the clipboard, and then either removes them or adds new tree nodes.
 * The file also holds splitter, idle, close and toolbar handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Data;
using System.Timers;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;
using OpenLicense;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoCalendar;
using BrileTor.PhotoVideo;  // For Video of Preview itself
using BrileTor.PhotoMedia;
using BrileTor.PhotoDialog;
using BrileTor.PhotoPackage;  
      
using BrileTor.PhotoAlbumViewer;
using BrileTor.SystemFramework.Logging;


namespace BrileTor.PhotoAlbum
{
	public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
	{
        #region Local File Management
        
		/// <summary>
		/// Returns the PhotoEntryData stored under its own clipboard format name. Returns null when
		/// that format is absent, when the stored object is of another type (because of the as
		/// cast), or when clipboard access throws; any exception is logged.
		/// </summary>
		private PhotoEntryData GetClipboardData()
		{
			try
			{
				IDataObject iData = Clipboard.GetDataObject();
				if (iData.GetDataPresent(PhotoEntryData.Format.Name))
				{
					PhotoEntryData pd = iData.GetData(PhotoEntryData.Format.Name) as PhotoEntryData;
					return pd;
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetClipboardData " + ex.ToString());
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetClipboardData - Error");
			}
			return null;
		}

		/// <summary>
		/// A null argument is ignored. Passing true to SetDataObject keeps the data on the
		/// clipboard after the application exits, so a later clipboard change by anything else also
		/// changes what a drop in the tree view receives.
		/// </summary>
		private void SaveToClipboard(PhotoEntryData pd)
		{
			try
			{
				if (pd != null)
				{
					IDataObject iData = new DataObject();
					iData.SetData(PhotoEntryData.Format.Name, true, pd);
					Clipboard.SetDataObject(iData, true);
				}    
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug,  "PhotoAlbumWindow:SaveToClipboard " + ex.ToString());
				fileLogger.Log(Level.Debug,  "PhotoAlbumWindow:SaveToClipboard - Error");
			}
		}

		private void listViewPhotoList_MouseDown(object sender, MouseEventArgs e)
		{
			// Records in the shared focusedControl field that the list view was the last control
			// clicked.
			this.focusedControl = FocusedControl.ListView;
		}

		private void photoPreview_AfterMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// The focus is recorded for any mouse button, but only a left-button press starts
				// a drag.
				this.focusedControl = FocusedControl.PhotoPreview;			
			
				if (e.Button == MouseButtons.Left)
				{
					ArrayList selPhotoEntryList = new ArrayList();

					// In the 2x2 channel view, only entry 0 from GetSelectedPhotoEntry is taken,
					// and it is added even if it is null. DragDrop skips null entries later.
					if (options.ViewSize == ViewSize.Channel2x2)
						selPhotoEntryList.Add(this.GetSelectedPhotoEntry(0));
					else
					{
						if (this.photoPreview.SelectedItems.Count > 0 )
						{
							foreach (ImageEntry ie in this.photoPreview.SelectedItems)
							{
								// Each selected preview item carries its photo entry in Tag.
								selPhotoEntryList.Add(ie.Tag as Object);
							}
						}
					}

					if (selPhotoEntryList.Count > 0 )
					{
						PhotoEntryData pd = new PhotoEntryData(selPhotoEntryList);
						this.SaveToClipboard(pd);

						// The drag payload is only the marker string. The tree view accepts any
						// text on DragEnter, but DragDrop rejects strings other than "Copied" and
						// takes the entries from the clipboard.
						photoPreview.DoDragDrop("Copied", DragDropEffects.Copy);
					}
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:photoPreview_AfterMouseDown - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:photoPreview_AfterMouseDown - Error");
			}
		}

		private void listViewPhotoList_ItemDrag(object sender, ItemDragEventArgs e)
		{
			try
			{
				// No drag starts when the tree node selected at the time has image index 14 or 15.
				// A null selectedTreeNode throws here, and the exception is logged.
				if (selectedTreeNode.ImageIndex == 14 ||
					selectedTreeNode.ImageIndex == 15)
					return;		//if FolderNode is selected

				if (listViewPhotoList.SelectedItems.Count > 0 )
				{
					ArrayList PhotoEntryList = new ArrayList();

					// Tags are collected in the order of the selected items.
					for (int lv = 0; lv < listViewPhotoList.SelectedItems.Count ;lv ++)
						PhotoEntryList.Add(listViewPhotoList.SelectedItems[lv].Tag);
				
					PhotoEntryData pd = new PhotoEntryData(PhotoEntryList);

					this.SaveToClipboard(pd);

					listViewPhotoList.DoDragDrop("Copied", DragDropEffects.Copy);
				}
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:listViewPhotoList_ItemDrag - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:listViewPhotoList_ItemDrag - Error");
			}
		}

		private void treeViewPhotoList_DragEnter( object sender, DragEventArgs e )
		{
			try
			{
				// Any text data gets the Copy effect, including text from other applications;
				// DragDrop filters it out later.
				if (e.Data.GetDataPresent(DataFormats.Text))
					e.Effect = DragDropEffects.Copy;
				else
					e.Effect = DragDropEffects.None;
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:treeViewPhotoList_DragEnter - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:treeViewPhotoList_DragEnter - Error");
			}
		}

		private void treeViewPhotoList_DragOver( object sender, DragEventArgs e )
		{
			try
			{
				// NodeOver is a shared field read by DragDrop, and it is null when the cursor is
				// over empty space. The drags above carry only text, so no TreeNode is present,
				// GetData returns null, and the ancestor checks below find no match.
				NodeOver = treeViewPhotoList.GetNodeAt(treeViewPhotoList.PointToClient(Cursor.Position));
				TreeNode NodeMoving = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

				// Targets for which isAutoTreeNode returns true refuse the drop by setting the
				// effect to None.
				if (isAutoTreeNode(NodeOver))
				{
					e.Effect = DragDropEffects.None;
					return;
				}

				e.Effect = DragDropEffects.Copy;

				if( NodeOver != null )
				{
					// Marking is skipped when the target is the moving node itself, unless that
					// node is the last child of its parent.
					if( NodeOver != NodeMoving ||
						(NodeOver.Parent != null && NodeOver.Index == NodeOver.Parent.Nodes.Count-1) )
					{
						// OffsetY is the cursor's distance below the node's top edge. The icon
						// width plus 8 pixels puts the marker's start left of the node's icon.
						int OffsetY = treeViewPhotoList.PointToClient(Cursor.Position).Y - NodeOver.Bounds.Top;
						int NodeOverImageWidth = treeViewPhotoList.ImageList.Images[NodeOver.ImageIndex].Size.Width + 8;
						Graphics g = treeViewPhotoList.CreateGraphics();

						// For image index 12 or 13, the upper half of the row marks a position
						// before the node and the lower half a position after it. With a 16-pixel
						// row, an OffsetY of 5 is below 8 and so marks before the node.
						if( NodeOver.ImageIndex == 12 || 
						    NodeOver.ImageIndex == 13)
						{
							if( OffsetY < NodeOver.Bounds.Height/2 )
							{
								//mark as child
								for( TreeNode tn = NodeOver; tn.Parent != null; tn = tn.Parent )
									if( tn.Parent == NodeMoving )
									{
										// Clearing NodeMap blocks the drop, because DragDrop
										// requires a non-empty NodeMap. This happens when the
										// target lies inside the moving node.
										NodeMap = "";
										return;
									}

								TreeNode tnParent1 = NodeOver;
								// Builds the path of node indexes from the root down, joined by
								// "|". A node at index 2 under the root node at index 0 gives
								// "0|2".
								string _NodeMap1 = NodeOver.Index.ToString();
								while( tnParent1.Parent != null )
								{
									tnParent1 = tnParent1.Parent;
									_NodeMap1 = tnParent1.Index + "|" + _NodeMap1;
								}

								// When the path has not changed since the last DragOver, the
								// method returns early so the marker is not erased and redrawn on
								// every mouse move.
								if( _NodeMap1 == NodeMap )
									return;
								else
									NodeMap = _NodeMap1;

								// Refresh erases the previous marker before the new one is drawn
								// on the Graphics created above.
								this.Refresh();
								int NodeOverImageLeft = NodeOver.Bounds.Left - NodeOverImageWidth;
								int NodeOverImageRight = treeViewPhotoList.Width-4;
								// Five points form a small arrowhead at the left end of the line
								// along the node's top edge. A mirrored arrowhead is drawn at the
								// control width minus 4.
								Point[] LeftTrianglePoints =
									new Point[] { new Point(NodeOverImageLeft, NodeOver.Bounds.Top-4),
												new Point(NodeOverImageLeft, NodeOver.Bounds.Top+4),
												new Point(NodeOverImageLeft+4, NodeOver.Bounds.Top),
												new Point(NodeOverImageLeft+4, NodeOver.Bounds.Top-1),
												new Point(NodeOverImageLeft, NodeOver.Bounds.Top-5)};
								Point[] RightTrianglePoints =
									new Point[] { new Point(NodeOverImageRight, NodeOver.Bounds.Top-4),
												new Point(NodeOverImageRight, NodeOver.Bounds.Top+4),
												new Point(NodeOverImageRight-4, NodeOver.Bounds.Top),
												new Point(NodeOverImageRight-4, NodeOver.Bounds.Top-1),
												new Point(NodeOverImageRight, NodeOver.Bounds.Top-5)};

								g.FillPolygon(Brushes.Black, LeftTrianglePoints);
								g.FillPolygon(Brushes.Black, RightTrianglePoints);
								g.DrawLine(new Pen(System.Drawing.Color.Black, 2), new Point(NodeOverImageLeft, NodeOver.Bounds.Top), new Point(NodeOverImageRight, NodeOver.Bounds.Top));
							}
							else 
							{
								//mark as sibling
								for( TreeNode tn = NodeOver; tn.Parent != null; tn = tn.Parent )
									if( tn.Parent == NodeMoving )
									{
										NodeMap = "";
										return;
									}

								TreeNode tnRight = null;
								// When the node is the last child and the cursor is left of the
								// node's text, the code climbs the ancestors while the cursor
								// stays left of each ancestor's icon. The sibling position is then
								// taken at that outer level.
								if( NodeOver.Parent != null && NodeOver.Index == NodeOver.Parent.Nodes.Count-1 )
								{
									int OffsetX = treeViewPhotoList.PointToClient(Cursor.Position).X;
									if( OffsetX < NodeOver.Bounds.Left )
									{
										tnRight = NodeOver.Parent;
										while( OffsetX <= (tnRight.Bounds.Left - treeViewPhotoList.ImageList.Images[tnRight.ImageIndex].Size.Width) && tnRight.Parent != null)
											tnRight = tnRight.Parent;
									}
								}

								TreeNode tnParent2 = tnRight != null ? tnRight : NodeOver;
								// Index plus 1 marks the position after the node. For a last child
								// at "1|4" with the cursor left of it, tnRight becomes the
								// top-level node at index 1, and the path is "2".
								string _NodeMap2 = (tnParent2.Index + 1).ToString();
								while( tnParent2.Parent != null )
								{
									tnParent2 = tnParent2.Parent;
									_NodeMap2 = tnParent2.Index + "|" + _NodeMap2;
								}
								if( _NodeMap2 == NodeMap )
									return;
								else
									NodeMap = _NodeMap2;

								this.Refresh();
								// NodeOverImageWidth is reused here as the left x coordinate of
								// the line drawn at the bottom edge.
								if( tnRight != null )
									NodeOverImageWidth = tnRight.Bounds.Left - treeViewPhotoList.ImageList.Images[tnRight.ImageIndex].Size.Width - 8;
								else
									NodeOverImageWidth = NodeOver.Bounds.Left - NodeOverImageWidth;
								int NodeOverImageRight = treeViewPhotoList.Width-4;
								Point[] LeftTrianglePoints =
									new Point[] { new Point(NodeOverImageWidth, NodeOver.Bounds.Bottom-4),
												new Point(NodeOverImageWidth, NodeOver.Bounds.Bottom+4),
												new Point(NodeOverImageWidth+4, NodeOver.Bounds.Bottom),
												new Point(NodeOverImageWidth+4, NodeOver.Bounds.Bottom-1),
												new Point(NodeOverImageWidth, NodeOver.Bounds.Bottom-5)};
								Point[] RightTrianglePoints =
									new Point[] { new Point(NodeOverImageRight, NodeOver.Bounds.Bottom-4),
												new Point(NodeOverImageRight, NodeOver.Bounds.Bottom+4),
												new Point(NodeOverImageRight-4, NodeOver.Bounds.Bottom),
												new Point(NodeOverImageRight-4, NodeOver.Bounds.Bottom-1),
												new Point(NodeOverImageRight, NodeOver.Bounds.Bottom-5)};

								g.FillPolygon(Brushes.Black, LeftTrianglePoints);
								g.FillPolygon(Brushes.Black, RightTrianglePoints);
								g.DrawLine(new Pen(System.Drawing.Color.Black, 2), new Point(NodeOverImageWidth, NodeOver.Bounds.Bottom), new Point(NodeOverImageRight, NodeOver.Bounds.Bottom));
							}
						}
						else
						{
							// For other image indexes, the top third of the row sets NodeMap to
							// the node's own path.
							if( OffsetY < NodeOver.Bounds.Height/3 )
							{
								for( TreeNode tn = NodeOver; tn.Parent != null; tn = tn.Parent )
									if( tn.Parent == NodeMoving )
									{
										NodeMap = "";
										return;
									}

								TreeNode tnParent1 = NodeOver;
								string _NodeMap1 = NodeOver.Index.ToString();
								while( tnParent1.Parent != null )
								{
									tnParent1 = tnParent1.Parent;
									_NodeMap1 = tnParent1.Index + "|" + _NodeMap1;
								}
								if( _NodeMap1 == NodeMap )
									return;
								else
									NodeMap = _NodeMap1;

								this.Refresh();
								if (NodeOver.ImageIndex == 13)
								{
									int NodeOverImageLeft = NodeOver.Bounds.Left - NodeOverImageWidth;
									int NodeOverImageRight = treeViewPhotoList.Width-4;
									Point[] LeftTrianglePoints =
										new Point[] { new Point(NodeOverImageLeft, NodeOver.Bounds.Top-4),
													new Point(NodeOverImageLeft, NodeOver.Bounds.Top+4),
													new Point(NodeOverImageLeft+4, NodeOver.Bounds.Top),
													new Point(NodeOverImageLeft+4, NodeOver.Bounds.Top-1),
													new Point(NodeOverImageLeft, NodeOver.Bounds.Top-5)};
									Point[] RightTrianglePoints =
										new Point[] { new Point(NodeOverImageRight, NodeOver.Bounds.Top-4),
													new Point(NodeOverImageRight, NodeOver.Bounds.Top+4),
													new Point(NodeOverImageRight-4, NodeOver.Bounds.Top),
													new Point(NodeOverImageRight-4, NodeOver.Bounds.Top-1),
													new Point(NodeOverImageRight, NodeOver.Bounds.Top-5)};
									g.FillPolygon(Brushes.Black, LeftTrianglePoints);
									g.FillPolygon(Brushes.Black, RightTrianglePoints);
									g.DrawLine(new Pen(System.Drawing.Color.Black, 2), new Point(NodeOverImageLeft, NodeOver.Bounds.Top), new Point(NodeOverImageRight, NodeOver.Bounds.Top));
								}
							}
							else
							{
								// A first child with the cursor in the bottom third of its row
								// marks the position after it. With an 18-pixel row, OffsetY must
								// exceed 12. This case only refreshes and draws no marker.
								if (NodeOver.Parent != null && 
									NodeOver.Index == 0 && 
									OffsetY > NodeOver.Bounds.Height-NodeOver.Bounds.Height/3)
								{
									//insert in parent node level
									for( TreeNode tn = NodeOver; tn.Parent != null; tn = tn.Parent )
										if( tn.Parent == NodeMoving )
										{
											NodeMap = "";
											return;
										}

									TreeNode tnParent = NodeOver;
									string _NodeMap = (NodeOver.Index + 1).ToString();
									while( tnParent.Parent != null )
									{
										tnParent = tnParent.Parent;
										_NodeMap = tnParent.Index + "|" + _NodeMap;
									}

									if( _NodeMap == NodeMap )
										return;
									else
										NodeMap = _NodeMap;

									this.Refresh();
								}
								else
								{
									//mark as child node
									if( NodeMoving == NodeOver )
										return;

									for( TreeNode tn = NodeOver; tn.Parent != null; tn = tn.Parent )
										if( tn.Parent == NodeMoving )
										{
											NodeMap = "";
											return;
										}						

									TreeNode tnParent = NodeOver;
									string _NodeMap = NodeOver.Index.ToString();
									while( tnParent.Parent != null )
									{
										tnParent = tnParent.Parent;
										_NodeMap = tnParent.Index + "|" + _NodeMap;
									}
									
									// Appending "|0" marks the first child position inside the
									// node, so "0|2" becomes "0|2|0".
									_NodeMap = _NodeMap + "|0";
									
									if( _NodeMap == NodeMap )
										return;
									else
										NodeMap = _NodeMap;

									this.Refresh();

									// The arrowhead sits 6 pixels right of the node's label, at
									// the middle of the row.
									int NodeOverImageRight = NodeOver.Bounds.Right+6;
									Point[] RightTrianglePoints = 
											new Point[] { new Point(NodeOverImageRight, NodeOver.Bounds.Y+NodeOver.Bounds.Height/2 + 4),
														new Point(NodeOverImageRight, NodeOver.Bounds.Y+NodeOver.Bounds.Height/2 + 4),
														new Point(NodeOverImageRight-4, NodeOver.Bounds.Y+NodeOver.Bounds.Height/2),
														new Point(NodeOverImageRight-4, NodeOver.Bounds.Y+NodeOver.Bounds.Height/2 - 1),
														new Point(NodeOverImageRight, NodeOver.Bounds.Y+NodeOver.Bounds.Height/2 - 5)};

									this.Refresh();
									g.FillPolygon(Brushes.Black, RightTrianglePoints);
								}
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:treeViewPhotoList_DragOver - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:treeViewPhotoList_DragOver - Error");
			}
		}


		/// <summary>
		/// Relies on NodeOver and NodeMap as the last DragOver left them. NodeMap is checked only
		/// for being non-empty; the position comes from NodeOver.
		/// </summary>
		private void treeViewPhotoList_DragDrop( object sender, DragEventArgs e )
		{
			try
			{
				if (e.Effect == DragDropEffects.None)
					return;

				if (e.Data.GetDataPresent(DataFormats.Text) && NodeMap != "")
				{
					string _str = (string)e.Data.GetData(DataFormats.Text);
					if (_str != "Copied")
						return;
				
					// If the clipboard holds no PhotoEntryData, pd is null, the next line throws,
					// and the exception is logged without any change to the tree.
					PhotoEntryData pd = this.GetClipboardData();
					ArrayList PhotoEntryDataList = pd.PhotoEntryList;

					// Dropping on a node with image index 13, 14 or 15 removes each entry from the
					// selected folder node, the preview and the list view, and then removes the
					// preview album's selection.
					if (NodeOver.ImageIndex == 13 || 
					    NodeOver.ImageIndex == 14 || 
						NodeOver.ImageIndex == 15)
					{
						//Remove PhotoData from PhotoAlbum
						for (int i = 0; i < PhotoEntryDataList.Count; i++)
						{
							PhotoEntry entryData = (PhotoEntry)PhotoEntryDataList[i];
							if (entryData == null)
								continue;
						
							RemoveNodeFromFolder(selectedTreeNode, entryData, true);							
							RemoveFromPreview(entryData);
							RemoveItemFromListView(entryData);
						}

						photoPreview.Album.RemoveSelected();
					}
					else
					{
						TreeNode parentNode;
						// New nodes belong to the target's parent when the target has image index
						// 12; otherwise they belong to the target itself.
						if (NodeOver.ImageIndex == 12)			
							parentNode = NodeOver.Parent;
						else
							parentNode = NodeOver;

						//At ParentNode
						if (NodeOver.Parent != null && NodeOver.ImageIndex == 12)
						{
							// Entries are inserted right after NodeOver, and the incremented index
							// keeps them in drag order. A target at index 3 with two entries
							// places them at indexes 4 and 5.
							int insertLocation = NodeOver.Index + 1;
							for (int i = 0; i < PhotoEntryDataList.Count; i++)
							{
								PhotoEntry photoEntry = (PhotoEntry)PhotoEntryDataList[i];
								// An entry is skipped when it is null or when checkForDuplicates
								// reports its file name under parentNode.
								if (photoEntry == null || checkForDuplicates(parentNode, photoEntry.FileName))
									continue;

								// FileInfo.Name gives the file name without its directory as the
								// node text.
								FileInfo fileInfo = new FileInfo(photoEntry.FileName);
								TreeNode newNode = new TreeNode();
								newNode.Tag = photoEntry;
								newNode.Text = fileInfo.Name;
								newNode.ImageIndex = 12;
								newNode.SelectedImageIndex = 12;
								parentNode.Nodes.Insert(insertLocation++, newNode);
							}
						}
						else
						{
							for (int i = 0; i < PhotoEntryDataList.Count; i++)
							{
								PhotoEntry photoEntry = (PhotoEntry)PhotoEntryDataList[i];
								if (photoEntry == null || checkForDuplicates(parentNode, photoEntry.FileName))
									continue;

								FileInfo fileInfo = new FileInfo(photoEntry.FileName);
								TreeNode newNode = new TreeNode();
								newNode.Tag = photoEntry;
								newNode.Text = fileInfo.Name;
								newNode.ImageIndex = 12;
								newNode.SelectedImageIndex = 12;
								// Entries are appended as children of NodeOver.
								NodeOver.Nodes.Add(newNode);
							}
						}
					}

					// This flag is read on close to decide whether the shutdown display is shown.
					bTreeViewModified = true;
					RefreshStatusBar();
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:treeViewPhotoList_DragDrop - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:treeViewPhotoList_DragDrop - Error");
			}
		}

		#endregion

		#region Worker Form
		/// <summary>
		/// Any splitter move or click lays the controls out again.
		/// </summary>
		private void splitterVertical_SplitterMoved(object sender, SplitterEventArgs e)
		{
			ResizeControls();
		}

		private void splitterVertical_Click(object sender, EventArgs e)
		{
			ResizeControls();
		}

		private void splitterHorizontal_SplitterMoved(object sender, SplitterEventArgs e)
		{
			ResizeControls();
		}

        /// <summary>
        /// Saves the library and contacts only while the window is hidden, and does so on every
        /// idle event in that state.
        /// </summary>
        private void OnAppIdle(object sender, EventArgs e)
        {
            if( !Visible )   // background
            {
                SavePhotoLibrary();
                SavePhotoContact();
            }
        }

		/// <summary>
		/// Backs up the library when the option is on, then saves and disposes the components,
		/// waits for the directory browser to cancel, and removes the tray icon. The shutdown
		/// display is shown only when the tree was modified and the window is visible.
		/// </summary>
		private void PhotoAlbumWindow_Closed(object sender, EventArgs e)
		{
			if (options.AutoBackup)
				BackupPhotoAlbumLibrary();
			
			// The flag is captured once so that the same condition decides both showing and
			// closing the shutdown display.
			bool bShutDownDisplay = this.bTreeViewModified;
			if (bShutDownDisplay && this.Visible)
				Shutdown.Show();

			SavePhotoLibrary();
			SavePhotoContact();

			PhotoCalendar.Dispose();
			photoTacker.Dispose();
            
            if (m_DirBrowser != null)
                m_DirBrowser.CancelAndWait();

			// The options are written to the registry before they are disposed.
			options.WriteToRegistry();
			options.Dispose();

            if (notifyIcon != null)
            {
                notifyIcon.Remove();
                notifyIcon.Dispose();
            }

			if (bShutDownDisplay)
				Shutdown.Close();
		}
		#endregion

		#region Menu handlers
		
		//Handle Buttons 
		private void imageButtonProperty_Click(object sender, EventArgs e)
		{
			try
			{
				// Exceptions raised by the property display are logged and do not propagate.
				ShowFileProperty();
			}
			catch (System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:imageButtonProperty_Click - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:imageButtonProperty_Click - Error");
			}
		}
		private void imageButtonList_Click(object sender, EventArgs e)
		{
			try
			{
				// Runs only when the view is not already the single list, so repeated clicks do
				// nothing.
				if (options.ViewSize != ViewSize.SingleList)
				{
					options.ViewSize = ViewSize.SingleList;
					OnViewSizeChanged();
					SaveOrganizeState();

					if (this.photoPreview.SelectedIndices.Count > 0 )
					{
						// The first selected preview item becomes current; with no selection,
						// index 0 is used. The tacker then selects the same index.
						this.photoPreview.CurrentIndex = this.photoPreview.SelectedIndices[0];
					}
					else 
					{
						this.photoPreview.CurrentIndex = 0;
					}

					this.photoTacker.SelectImage(this.photoPreview.CurrentIndex);
					ResetStatusBarFilesize();
				}
			}
			catch (System.Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:imageButtonList_Click - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:imageButtonList_Click - Error");
			}
		}
        #endregion
	}
}
