/*
 * Switches the album window between its navigation views, builds the album context menu each time
 * it opens, and carries out File menu and context menu commands. The four toolbar view buttons act
 * as one group: each GoTo method clears all of them, pushes one, and changes the navigation pane
 * only when it differs. The context menu reuses shared menu item fields and chooses its contents
 * from contextMenuState, which is set elsewhere, together with the control that opened it; the
 * state is then reset to MenuStateNone. File and context menu commands share one handler that
 * dispatches by comparing the sender with menu item fields. Many handlers catch every exception
 * and log it twice: the full text at Debug and a short marker at Exception.
 */
namespace BrileTor.PhotoAlbum
{
	using System;
	using System.Drawing.Printing;
	using System.Collections;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;
	using System.Timers;
	
	
	using OpenLicense;
	
	using BrileTor.ApplicationConfiguration;
	using BrileTor.ApplicationFramework;
	using BrileTor.ApplicationFramework.Documents;
	using BrileTor.PhotoBrowser;
	using BrileTor.PhotoDialog;
	using BrileTor.SystemFramework;
	using BrileTor.SystemFramework.Logging;

	public partial class PhotoAlbumWindow: ProgressForm, IMessageFilter
	{
		private void GoToCalendarView()
		{
			try
			{
				// All view buttons are cleared before one is pushed, so only one of them shows as
				// pushed.
				UnpushAllViewButtons();
				toolBarButtonCalendar.Pushed = true;

				if(EyefinderAlbum.SelectedPane != navPaneCalendar)
				{
					// Setting the pane raises SelectedPaneChanged, whose handler saves the view
					// for back and forward once. Reselecting the current pane only updates the
					// toolbar buttons.
					EyefinderAlbum.SelectedPane = navPaneCalendar;
				}
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GoToCalendarView - " + ex.ToString()); 
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GoToCalendarView - Error"); 
			}
		}

		private void GoToSearchView()
		{
			try
			{
				UnpushAllViewButtons();
				toolBarButtonSearch.Pushed = true;
				// The search folders are rebuilt on every call, before the pane check, so they are
				// refreshed even when the search pane is already showing.
				PopulateSearchFolders();
				if(EyefinderAlbum.SelectedPane != navPaneSearch)
				{
					EyefinderAlbum.SelectedPane = navPaneSearch;
				}
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GoToSearchView - " + ex.ToString()); 
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GoToSearchView - Error"); 
			}
		}

		private void GoToContactView()
		{
			try
			{
				UnpushAllViewButtons();
				toolBarButtonContact.Pushed = true;

				if(EyefinderAlbum.SelectedPane != navPaneContacts)
				{
					EyefinderAlbum.SelectedPane = navPaneContacts;
				}
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GoToContactView - " + ex.ToString()); 
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GoToContactView - Error"); 
			}
		}

		/// <summary>
		/// Clears the pushed state of all four view buttons; each GoTo method calls this before
		/// pushing its own button. The Organize button is cleared here, but no method in this file
		/// pushes it.
		/// </summary>
		private void UnpushAllViewButtons()
		{
			toolBarButtonCalendar.Pushed = false;
			toolBarButtonContact.Pushed = false;
			toolBarButtonOrganize.Pushed = false;
			toolBarButtonSearch.Pushed = false;
		}

		/// <summary>
		/// The menu items are fields reused between popups, so the menu is emptied and rebuilt on
		/// every popup. Clearing the Send To item also drops the folder items
		/// AddMyPhotoListMenuItems added last time, so they do not pile up.
		/// </summary>
		private void contextMenuAlbum_Popup(object sender, EventArgs e)
		{
			try 
			{
				this.contextMenuAlbum.MenuItems.Clear();
				this.menuItemContextSendTo.MenuItems.Clear();

				// Each case builds items only when the menu was opened from the control its state
				// belongs to. If the control does not match, the menu stays empty and the state is
				// still reset below.
				switch(contextMenuState)
				{
					case ContextMenuState.MenuStateAddPhoto:
						if(this.contextMenuAlbum.SourceControl == this.toolBarAlbum)
						{
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextFromFiles);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextFromCameras);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextFromScanners);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextBySearching);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextAddFolder);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextAddFile);
							
							contextMenuState = ContextMenuState.MenuStateNone;
						}						
						break;

					case ContextMenuState.MenuStateFixPhotos:
						if(this.contextMenuAlbum.SourceControl == this.toolBarAlbum)
						{
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextBasicFixes);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextAdvanceFixes);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator1);							

							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextMenuAdjustColor);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextMenuVariations);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator2);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextArtisticEffects);

							// The fix items are always added, but they are enabled only when
							// exactly one photo is selected. With no selection or with two or more
							// selected, they appear greyed out.
							if(SelectedItemCount() == 1)
							{
								this.menuItemContextBasicFixes.Enabled = true;
								this.menuItemContextAdvanceFixes.Enabled = true;
								this.menuItemContextMenuAdjustColor.Enabled = true;
								this.menuItemContextMenuVariations.Enabled = true;
								this.menuItemContextArtisticEffects.Enabled = true;
							}
							else
							{
								this.menuItemContextBasicFixes.Enabled = false;
								this.menuItemContextAdvanceFixes.Enabled = false;
								this.menuItemContextMenuAdjustColor.Enabled = false;
								this.menuItemContextMenuVariations.Enabled = false;
								this.menuItemContextArtisticEffects.Enabled = false;
							}
							
							contextMenuState = ContextMenuState.MenuStateNone;
						}						

						break;

					case ContextMenuState.MenuStateShowAll:
						if(this.contextMenuAlbum.SourceControl == this.toolBarAlbum)
						{
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextShowAll);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator1);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextShow5Stars);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextShow4Stars);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextShow3Stars);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextShow2Stars);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator2);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContext4StarOnly);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContext3StarOnly);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContext2StarOnly);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContext1StarOnly);

							contextMenuState = ContextMenuState.MenuStateNone;
						}						
						break;

					case ContextMenuState.MenuStateAddFrame:
						if(this.contextMenuAlbum.SourceControl == this.toolBarAlbum)
						{
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextPanorama);
							contextMenuState = ContextMenuState.MenuStateNone;
						}						
						break;

					case ContextMenuState.MenuStateListView:
						if(this.contextMenuAlbum.SourceControl == this.listViewPhotoList)
						{
							// Recycle bin and deleted-folder nodes get no list view menu. The
							// early return skips the reset at the end, so the state is reset here
							// first.
							if(selectedTreeNode.ImageIndex == (int)NodeImage.RecycleBin ||
								selectedTreeNode.ImageIndex == (int)NodeImage.DeletedPhotoFolder ||
								selectedTreeNode.ImageIndex == (int)NodeImage.DeletedFolder)
							{
								contextMenuState = ContextMenuState.MenuStateNone;
								return;
							}

							// Rating and Send To need at least one selected item; the delete and
							// properties items are added even when nothing is selected.
							if(SelectedItemCount() > 0)
							{
								this.AddMyPhotoListMenuItems(menuItemContextSendTo);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextChangePhotoRating);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSendTo);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator2);
							}

							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextDeleteFromFolder);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextDeleteFromAlbum);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator);
							
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextDeleteFromComputer);							
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator1);							
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextProperties);

							// Properties applies to a single item, so it is greyed out when none
							// or several are selected.
							if(SelectedItemCount() == 1)
							{
								this.menuItemContextProperties.Enabled = true;
							}
							else
							{
								this.menuItemContextProperties.Enabled = false;
							}
						}
						break;

					case ContextMenuState.MenuStateTreeView:
						if(this.contextMenuAlbum.SourceControl == this.treeViewPhotoList)
						{
							// The My Photo root gets New Folder and Search. It is not in the list
							// checked next, so its items are not added twice.
							if(selectedTreeNode.ImageIndex == (int)NodeImage.MyPhoto)
							{
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextAddNewFolder);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator1);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSearch);
							}

							// Folder-like nodes get New Folder, Search, Rename (which starts label
							// editing through FileMenuHandler) and Delete From Album.
							if(selectedTreeNode.ImageIndex == (int)NodeImage.PhotoFolder ||
								selectedTreeNode.ImageIndex == (int)NodeImage.MyAutoPhoto ||
								selectedTreeNode.ImageIndex == (int)NodeImage.SearchFolder || 
								selectedTreeNode.ImageIndex == (int)NodeImage.UserCreatedFolder ||
								selectedTreeNode.ImageIndex == (int)NodeImage.SlideShow ||
								selectedTreeNode.ImageIndex == (int)NodeImage.PhotoAlbumFolder)								
							{								
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextAddNewFolder);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSearch);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextEditTreeview);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator1);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextDeleteFromAlbum);
							}
							else if(selectedTreeNode.ImageIndex == (int)NodeImage.Address ||
								selectedTreeNode.ImageIndex == (int)NodeImage.Calendar || 
								selectedTreeNode.ImageIndex == (int)NodeImage.Faces || 
								selectedTreeNode.ImageIndex == (int)NodeImage.Timeline || 
								selectedTreeNode.ImageIndex == (int)NodeImage.MyTag ||
								selectedTreeNode.ImageIndex == (int)NodeImage.History)								
							{
								// Information nodes such as calendar, faces or history get only
								// Search. Any node type not listed leaves the menu empty.
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSearch);
							}
						}
						break;

					case ContextMenuState.MenuStateRecycleBin:
						if(this.contextMenuAlbum.SourceControl == this.treeViewPhotoList)
						{
							// A deleted item or the deleted bin gets Restore and Delete. Any other
							// node, including the recycle bin root, gets Empty and Restore All
							// instead.
							if(selectedTreeNode.ImageIndex == (int)NodeImage.DeletedFolder ||
								selectedTreeNode.ImageIndex == (int)NodeImage.DeletedBin)
							{
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextRestore);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextDeleteDeleted);
							}
							else
							{
								TreeNode	deletedFolder = GetRecyleBinNode();
								// Empty and Restore All are shown but greyed out when the recycle
								// bin node has no children.
								if(deletedFolder.Nodes.Count == 0)
								{
									this.menuItemContextEmptyRecyclebin.Enabled = false;
									this.menuItemContextRestoreALL.Enabled = false;
								}
								else
								{
									this.menuItemContextEmptyRecyclebin.Enabled = true;
									this.menuItemContextRestoreALL.Enabled = true;
								}

								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextEmptyRecyclebin);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator1);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextRestoreALL);
							}
						}
						break;

					case ContextMenuState.MenuStatePhotoPreview:
						if(this.contextMenuAlbum.SourceControl == this.photoPreview)
						{
							// In deleted areas, the preview offers only Restore and Delete, and
							// only with a selection. The state is reset before the early return
							// because that return skips the reset at the end.
							if(selectedTreeNode.ImageIndex == (int)NodeImage.RecycleBin ||
								selectedTreeNode.ImageIndex == (int)NodeImage.DeletedBin ||
								selectedTreeNode.ImageIndex == (int)NodeImage.DeletedFolder ||
								selectedTreeNode.ImageIndex == (int)NodeImage.DeletedPhotoFolder)
							{
								contextMenuState = ContextMenuState.MenuStateNone;

								if(SelectedItemCount() > 0)
								{
									this.contextMenuAlbum.MenuItems.Add(this.menuItemContextRestore);
									this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator);
									this.contextMenuAlbum.MenuItems.Add(this.menuItemContextDeleteDeleted);
								}
								return;
							}
							
							if(SelectedItemCount() > 0)
							{
								this.AddMyPhotoListMenuItems(menuItemContextSendTo);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextChangePhotoRating);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSendTo);
								this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator);
							}
							
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextDeleteFromFolder);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextDeleteFromAlbum);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator1);								
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextDeleteFromComputer);													
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator2);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextProperties);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator3);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextMenuHistory);							
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator4);							
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextMenuPlayVideoAudio);							
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator5);							
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextMenuWallPaper);			
		
							// Five items start disabled, and the selection count then enables some
							// of them. With nothing selected, all five stay disabled.
							this.menuItemContextMenuPlayVideoAudio.Enabled = false;
							this.menuItemContextMenuAlbumViewer.Enabled = false;
							this.menuItemContextMenuWallPaper.Enabled = false;
							this.menuItemContextProperties.Enabled = false;
							this.menuItemContextMenuHistory.Enabled = false;

							if(SelectedItemCount() == 1)
							{
								this.menuItemContextProperties.Enabled = true;
								this.menuItemContextMenuHistory.Enabled = true;
								this.menuItemContextMenuAlbumViewer.Enabled = true;
								this.menuItemContextMenuWallPaper.Enabled = true;

								// For one selected entry, its media type picks the player or the
								// viewer. For example, one movie enables Play and disables the
								// album viewer, while one photo enables the viewer and leaves Play
								// disabled.
								PhotoEntry	aPhotoEntry = GetSelectedPhotoEntry(0);
                				if(aPhotoEntry.MediaType == MediaType.Movie ||
				                    aPhotoEntry.MediaType == MediaType.Audio)
                				{
									this.menuItemContextMenuPlayVideoAudio.Enabled = true;
									this.menuItemContextMenuAlbumViewer.Enabled = false;
								}
							}
							else if(SelectedItemCount() > 1)
							{
								// With several selected, only the first selected entry (index 0)
								// decides whether the viewer is enabled. Play, Properties, History
								// and Wallpaper stay disabled.
								PhotoEntry	aPhotoEntry = GetSelectedPhotoEntry(0);
								if(aPhotoEntry.MediaType == MediaType.Movie ||
									aPhotoEntry.MediaType == MediaType.Audio)
									this.menuItemContextMenuAlbumViewer.Enabled = false;
								else
									this.menuItemContextMenuAlbumViewer.Enabled = true;
							}

							
						}
						break;

					case ContextMenuState.MenuStateContactView:
						if(this.contextMenuAlbum.SourceControl == this.treeViewContact)
						{
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextContactNewContact);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextSeparator1);
							this.contextMenuAlbum.MenuItems.Add(this.menuItemContextContactDeleteContact);

							// The contact tree node's image index tells a root node, a group node
							// and a contact apart. All three items start disabled and each branch
							// enables only the actions that make sense for that node.
							int	nodeType = this.treeViewContact.SelectedNode.ImageIndex;
							
							this.menuItemContextContactNewGroup.Enabled = false;
							this.menuItemContextContactNewContact.Enabled = false;
							this.menuItemContextContactDeleteContact.Enabled = false;

							// root node
							if(nodeType == (int)NodeImage.Contact)
							{
								this.menuItemContextContactNewGroup.Enabled = true;
								this.menuItemContextContactNewContact.Enabled = true;
							}
							// group node
							else if(nodeType == (int)NodeImage.ContactGroup)
							{								
								this.menuItemContextContactNewContact.Enabled = true;
								this.menuItemContextContactDeleteContact.Enabled = true;
							}
							// contact node
							else
							{
								this.menuItemContextContactDeleteContact.Enabled = true;
							}

						}
						break;
				}

				// Every popup that reaches this point leaves the state at MenuStateNone. A later
				// popup shows an empty menu until some other code sets a new state.
				contextMenuState = ContextMenuState.MenuStateNone;
			}
			catch(Exception ex)
			{
				// The exception text goes to the Debug level and a short marker goes to the
				// Exception level; the same pattern is used throughout this file.
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:contextMenuAlbum_Popup - " + ex.ToString()); 
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:contextMenuAlbum_Popup - Error"); 
			}

		}

		
		/// <summary>
		/// Opens the search dialog for the selected tree node. On OK, the results replace the
		/// children of the search node rather than being added to them.
		/// </summary>
		private void menuItemContextSearch_Click(object sender, EventArgs e)
		{
			try
			{
				PhotoSearchForm		searchForm = new PhotoSearchForm(treeViewPhotoList.SelectedNode, options);
				
				DialogResult		dialogReturn = searchForm.ShowDialog();
				if(dialogReturn == DialogResult.OK)
				{
					ArrayList entries = searchForm.TreeNodeFound;

					TreeNode		searchNode = GetSearchNode();
					// The old results are cleared even when the new search finds nothing, so an
					// empty result leaves an empty search node and the current selection
					// unchanged.
					searchNode.Nodes.Clear();

					if(entries.Count > 0)
					{
						for(int i=0; i<entries.Count; i++)
						{
							AddTreeNodeGivenTag(searchNode, (PhotoEntry)entries[i]);
						}

						// The check is on the node's children rather than on the result list, so
						// the preview, the selection and the saved organize state change only when
						// the tree actually gained nodes.
						if(searchNode.Nodes.Count > 0)
						{
							PopulateListViewPreView(searchNode);
							treeViewPhotoList.SelectedNode = searchNode;
							SaveOrganizeState();
						}
					}
				}
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemContextSearch_Click - " + ex.ToString()); 
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemContextSearch_Click - Error"); 
			}
		}

		/// <summary>
		/// Adds one Send To child for each child of the My Photo list node, attaches that node's
		/// icon, and routes the click to menuItemSendTo_Click. Folders are matched by text, so that
		/// handler finds the target folder from the item's text.
		/// </summary>
		private void AddMyPhotoListMenuItems(MenuItem parent)
		{
			try
			{
				TreeNode				treeNode = GetMyPhotoListNode();

				for(int i=0; i<treeNode.Nodes.Count; i++)
				{
					// Skips the folder whose text equals the selected tree node's text, so photos
					// are not offered to the folder already shown. Because the match is by text,
					// every folder with that same name is skipped.
					if(treeViewPhotoList.SelectedNode.Text != treeNode.Nodes[i].Text)
					{
						MenuItem child = new MenuItem();
						child.Text = treeNode.Nodes[i].Text;
						child.Click +=new EventHandler(this.menuItemSendTo_Click);
						officeMenus.AddPicture(child, treeNode.Nodes[i].ImageIndex);
						parent.MenuItems.Add(child);
					}
				}
				
				// Called after all pictures are registered so that the drawing code knows about
				// every new child.
				officeMenus.Start(this);
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:AddMyPhotoListMenuItems - " + ex.ToString()); 
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:AddMyPhotoListMenuItems - Error"); 
			}

		}

		/// <summary>
		/// Finds the target folder from the clicked item's text and adds each selected preview
		/// image to it by file path.
		/// </summary>
		private void menuItemSendTo_Click(object sender, EventArgs e)
		{
			try
			{
				MenuItem			m_item = (MenuItem)sender; 
				TreeNode			treeNode = GetMyPhotoListChildNode(m_item.Text);
				string				fileName;

				foreach(ImageEntry image in photoPreview.SelectedItems)			
				{
					fileName = image.Path;

					AddTreeNode(treeNode, fileName); 
					// The modified flag is set only inside the loop, so it stays as it was when no
					// images are selected.
					this.bTreeViewModified = true;
				}
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:menuItemSendTo_Click - " + ex.ToString()); 
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:menuItemSendTo_Click - Error"); 
			}
		}

		/// <summary>
		/// The File menu's viewer item is enabled only when at least one item is selected and the
		/// first selected entry is neither a movie nor an audio file.
		/// </summary>
		private void menuItemFile_Popup(object sender, System.EventArgs e)
		{
			menuItemFilePhotoAlbumViewer.Enabled = false;
			if(SelectedItemCount() > 0)
			{
				PhotoEntry	aPhotoEntry = GetSelectedPhotoEntry(0);
				if(aPhotoEntry.MediaType != MediaType.Movie &&
					aPhotoEntry.MediaType != MediaType.Audio)
				{
					menuItemFilePhotoAlbumViewer.Enabled = true;
				}
			}
		}
		/// <summary>
		/// Compares the sender by reference against each menu item field; File menu items and their
		/// context menu twins lead to the same action. A sender that matches no field does nothing,
		/// and a sender that is not a MenuItem throws on the cast and is logged.
		/// </summary>
		private void FileMenuHandler(object sender, System.EventArgs e)
		{
			try
			{
				MenuItem m_item = (MenuItem)sender;

				if(m_item == menuItemFileGetPhotosBySearching ||
					m_item == menuItemContextBySearching)
				{
					AddPhotosBySearching();
				}
				else if(m_item == menuItemFileGetPhotosFromFiles ||
					m_item == menuItemContextFromFiles ||
					m_item == menuItemContextAddFolder)
				{
					AddPhotosFromFolders();
				}
				else if(m_item == menuItemFileGetPhotosFromScanners || 
					m_item == menuItemContextFromScanners)
				{
					AddPhotoFromScanner();
				}
				else if(m_item == menuItemFileGetPhotosFromCameras || 
					m_item == menuItemContextFromCameras)
				{
					AddPhotoFromCamera();
				}

				else if(m_item == menuItemContextEditTreeview)
				{
					// Edits the label of the selectedTreeNode field, the node used to build the
					// context menu.
					selectedTreeNode.BeginEdit();
				}
				else if(m_item == menuItemFileBackup)
				{
					BackupPhotoAlbum();
				}
				else if(m_item == menuItemFileRestoreFromFile)
				{
					RestorePhotoAlbum();
				}
				else if(m_item == menuItemFileBackupCD)
				{
					// Both CD commands only show the same reminder document, which is loaded from
					// the Data folder under the application's startup path.
					ReminderForm aReminderForm = new ReminderForm(options, Path.Combine(Application.StartupPath, "Data\\backup.rtf"));
					aReminderForm.ShowDialog();
				}
				else if(m_item == menuItemFileRestoreCD)
				{
					ReminderForm aReminderForm = new ReminderForm(options, Path.Combine(Application.StartupPath, "Data\\backup.rtf"));
					aReminderForm.ShowDialog();
				}
				else if(m_item == menuItemFilePageSetup)
				{
					PageSetup();
				}
				else if(m_item == menuItemFilePrint)
				{
					PrintPhotos();
				}
				else if(m_item == menuItemFileExit)
				{
					// Exit hides the window rather than closing it.
					HideForm();
				}
				else if(m_item == menuItemFileAttach)
				{
					AttachPhotoToEmail();
				}
				else if(m_item == menuItemFilePhotoAlbumViewer || m_item == menuItemContextMenuAlbumViewer)
				{
					this.PhotoAlbumViewer();
				}
				else if(m_item == menuItemFilePrintContactSheet)
				{
					PhotoContactSheet();
				}
				else if(m_item == menuItemFileBrowse || m_item == menuItemContextAddFile)
				{
					this.PhotoBrowser();
				}
				else if(m_item == menuItemFileReconnect)
				{
					ReconnectMissingFiles();
				}
                
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "PhotoAlbumWindow:FileMenuHandler - " + ex.ToString()); 
				this.fileLogger.Log(Level.Exception, "PhotoAlbumWindow:FileMenuHandler - Error"); 
			}
		}

		private void ReconnectMissingFiles()
		{
			// Reconnection works on the auto photo list node and its entries.
			TreeNode			treeNode = GetAutoPhotoListNode();
			ConnectPhotoForm	aConnectPhotoForm = new ConnectPhotoForm(treeNode, options);
			// OK tells that entries were reconnected: the library is saved with them.
			if (aConnectPhotoForm.ShowDialog() == DialogResult.OK)
				bTreeViewModified = true;
		}

		/// <summary>
		/// Copies the stored margins, orientation and paper size into a new PageSettings object and
		/// shows the dialog on it. The dialog edits that same object, so the values are read back
		/// from it, and only on OK; Cancel leaves the options unchanged.
		/// </summary>
		private void PageSetup()
		{
			try
			{
				PageSettings settings = new PageSettings();
				settings.Margins.Bottom = options.Margin.Bottom;
				settings.Margins.Top = options.Margin.Top;
				settings.Margins.Left = options.Margin.Left;
				settings.Margins.Right = options.Margin.Right;
				settings.Landscape = options.Landscape;
				settings.PaperSize = options.PaperSize;

				pageSetupDialog.PageSettings = settings;

				DialogResult result = pageSetupDialog.ShowDialog();
				if(result == DialogResult.OK)
				{
					// The values are passed in bottom, top, left, right order, the same order in
					// which they were read above.
					Margin margin = new Margin(settings.Margins.Bottom, settings.Margins.Top, settings.Margins.Left, settings.Margins.Right);
					options.Margin = margin;
					options.PaperSize = settings.PaperSize;
					options.Landscape = settings.Landscape;
				}

			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "MainWin:PageSetup - " + ex.ToString()); 
				this.fileLogger.Log(Level.Exception, "MainWin:PageSetup - Error"); 
			}
		}

		/// <summary>
		/// While the browser is open, each AddPhotoEvent adds its entries to the tree at once. A
		/// Yes result adds the browser's PhotoEntries once more when it closes.
		/// </summary>
		private void PhotoBrowser()
		{
			PhotoBrowserForm aPhotoBrowserForm = new PhotoBrowserForm(options);
			aPhotoBrowserForm.AddPhotoEvent +=new AddPhotoHandler(PhotoBrowser_AddPhoto);
			DialogResult result = aPhotoBrowserForm.ShowDialog();
			if(result == DialogResult.Yes)
			{
				GenerateTreeViewAutoNodes(aPhotoBrowserForm.PhotoEntries);
			}
			// Removing a new delegate built from the same target and method removes the one added
			// above, so the closed browser no longer calls this window.
			aPhotoBrowserForm.AddPhotoEvent -=new AddPhotoHandler(PhotoBrowser_AddPhoto);
		}

		private void PhotoBrowser_AddPhoto(object sender, AddPhotoEventArgs e)
		{
			GenerateTreeViewAutoNodes(e.Entries);
		}

		private void PhotoContactSheet()
		{
			ContactSheetForm aContactSheetForm = new ContactSheetForm(options);
			aContactSheetForm.ShowDialog();
		}

		/// <summary>
		/// Opens the viewer without waiting for it to close. One selection opens that file, several
		/// open a list of files, and none opens the viewer with only the contacts.
		/// </summary>
		private void PhotoAlbumViewer()
		{
			PhotoAlbumViewer.PhotoAlbumForm albumForm;
			PhotoContactCollection contacts = this.BuildContacts();

			if(this.SelectedItemCount() == 1)
			{
				PhotoEntry	entry = this.GetSelectedPhotoEntry(0);
				albumForm = new PhotoAlbumViewer.PhotoAlbumForm(entry.FileName, contacts, options);
			}
			else if(this.SelectedItemCount() > 1)
			{
				String[] fileNames = new String[this.SelectedItemCount()];

				int count = 0;
				// The array is filled in reverse selection order: with three selected, the indices
				// run 2, 1, 0, so fileNames holds entries 2, 1 and 0 in that order.
				for(int i=fileNames.Length-1; i>=0;i--)
				{
					PhotoEntry	entry = this.GetSelectedPhotoEntry(i);
					fileNames[count++] = entry.FileName;
				}

				albumForm = new PhotoAlbumViewer.PhotoAlbumForm(fileNames, contacts, options);
			}
			else
			{
				albumForm = new PhotoAlbumViewer.PhotoAlbumForm(contacts, options);
			}
			albumForm.Show();
		}

		private void AttachPhotoToEmail()
		{
			// An empty album stops the command before any question is asked.
			if(this.photoPreview.Album.Images.Count == 0)
			{
				MessageBox.Show("There is no photo to be sent.", 
					"Email Photos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// With nothing selected, every displayed photo is sent, so the user is asked to
			// confirm; answering No ends the command.
			if(SelectedItemCount() == 0)
			{
				DialogResult result = MessageBox.Show("Are you sure you want to send all displayed photos?",
					"Email Photos", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			
				if(result == DialogResult.No)
					return;
			}

			PhotoAlbumDocument	document = CreateDocumentFromSelectedImages();
			// A null document is reported the same way as an empty album, and the email form is
			// not opened.
			if(document == null)
			{
				MessageBox.Show("There is no photo to be sent.", 
					"Email Photos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			PhotoContactCollection	contacts = BuildContacts();
			AttachEmailForm			aAttachEmailForm = new AttachEmailForm(document, options, contacts);
			aAttachEmailForm.ShowDialog();
		}

	}
}
