/*
 * Handles the album window's startup, resizing, showing, closing and file drops, and routes
 * toolbar clicks to view changes, dropdown menus and the photo-task dialogs. The Load handler runs
 * a fixed setup sequence: it registers menu pictures, sizes the views, applies saved options and
 * then checks the reminder and licence, either of which can shut the window down. The bShutdwon
 * flag is shared by WndProc, the message filter, Load and OnFormClosing; while it is false, a
 * close request only hides the window. Most photo tasks follow one pattern: refuse when nothing is
 * shown, confirm when nothing is selected, build a document from the chosen images, then show a
 * modal dialog on it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

using BrileTor.ApplicationFramework;

namespace BrileTor.PhotoAlbum
{
	public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
	{
		/// <summary>
		/// Runs once when the form first loads. Layout is suspended from the menu setup until after
		/// the tree nodes are expanded, so controls are not laid out again after each step. Any
		/// exception in the outer block skips every remaining step and is only logged.
		/// </summary>
		private void PhotoAlbumWindow_Load(object sender, System.EventArgs e)
		{
			// A failure at any step is written to the log at two levels: the full exception text
			// at Debug and a short tag at Exception level.
			try
			{
				///
				/// Activate this form.
				///
				this.Activate();
				// Matched by ResumeLayout further down, after the tree nodes are expanded; the two
				// calls must stay paired.
				this.SuspendLayout();
				// Each menu item is paired with a number handed to officeMenus.AddPicture; several
				// items share a value. All pairs must be added before officeMenus.Start below.
				officeMenus.AddPicture(menuItemFileGetPhotos, 7);
				officeMenus.AddPicture(menuItemFileGetPhotosFromFiles, 5);
				officeMenus.AddPicture(menuItemFileGetPhotosFromCameras, 3);
				officeMenus.AddPicture(menuItemFileGetPhotosBySearching, 6);
				officeMenus.AddPicture(menuItemFileGetPhotosFromScanners, 4);
				officeMenus.AddPicture(menuItemFileExit, 45);
				officeMenus.AddPicture(menuItemFilePageSetup, 24);
				officeMenus.AddPicture(menuItemFilePrint, 25);
				officeMenus.AddPicture(menuItemFileAttach, 56);
				officeMenus.AddPicture(menuItemFilePrintContactSheet, 83);
				officeMenus.AddPicture(menuItemFileBackup, 62);
				officeMenus.AddPicture(menuItemFileRestoreFromFile, 63);
				officeMenus.AddPicture(menuItemFileBackupCD, 64);
				officeMenus.AddPicture(menuItemFileRestoreCD, 65);
				// ViewMedium, and ViewSmall further down, are passed here in place of a literal
				// number.
				officeMenus.AddPicture(menuItemFileBrowse, ViewMedium);
				officeMenus.AddPicture(menuItemFileReconnect, 76);
				officeMenus.AddPicture(menuItemEditCopy, 41);
				officeMenus.AddPicture(menuItemEditFixPhoto, 32);
				officeMenus.AddPicture(menuItemEditPreferences, 23);
				officeMenus.AddPicture(menuItemEditRedo, 44);
				officeMenus.AddPicture(menuItemEditUndo, 43);
				officeMenus.AddPicture(menuItemEditPaste, 42);
				officeMenus.AddPicture(menuItemEditRevert, 43);
				officeMenus.AddPicture(menuItemImageLevles, 66);
				officeMenus.AddPicture(menuItemImageColorBalance, 78);
				officeMenus.AddPicture(menuItemImageColorTools, 77);
				officeMenus.AddPicture(menuItemImageHSL, 79);
				officeMenus.AddPicture(menuItemImageClone, 80);
				officeMenus.AddPicture(menuItemImageShadow, 81);
				officeMenus.AddPicture(menuItemImageCrop, 82);
				officeMenus.AddPicture(menuItemViewGoToBack, 0);
				officeMenus.AddPicture(menuItemViewGoToForward, 1);
				officeMenus.AddPicture(menuItemViewFullScreen, 49);
				officeMenus.AddPicture(menuItemViewRefresh, 50);
				officeMenus.AddPicture(menuItemViewSlideShow, 51);
				officeMenus.AddPicture(menuItemViewContactBook, 48);
				officeMenus.AddPicture(menuItemViewHistogram, 66);
				officeMenus.AddPicture(menuItemViewHistory, 72);
				officeMenus.AddPicture(menuItemViewPlayVideoAudio, 70);
				officeMenus.AddPicture(menuItemHelpTopics, 74);
				officeMenus.AddPicture(menuItemHelpAbout, 74);
				officeMenus.AddPicture(menuItemHelpTipOftheDay, 73);

				// Context-menu items receive the same numbers as their main-menu counterparts, for
				// example the file and context "from files" entries both use 5.
				officeMenus.AddPicture(menuItemContextFromFiles, 5);
				officeMenus.AddPicture(menuItemContextFromCameras, 3);
				officeMenus.AddPicture(menuItemContextFromScanners, 4);
				officeMenus.AddPicture(menuItemContextBySearching, 6);
				officeMenus.AddPicture(menuItemContextSendTo, 47);
				officeMenus.AddPicture(menuItemContextAddNewFolder, 37);
				officeMenus.AddPicture(menuItemContextProperties, 36);
				officeMenus.AddPicture(menuItemContextChangePhotoRating, 18);
				officeMenus.AddPicture(menuItemContextDeleteDeleted, 40);
				officeMenus.AddPicture(menuItemContextEmptyRecyclebin, 14);
				officeMenus.AddPicture(menuItemContextDeleteFromComputer, 40);
				officeMenus.AddPicture(menuItemContextDeleteFromAlbum, 39);
				officeMenus.AddPicture(menuItemContextDeleteFromFolder, 39);
				officeMenus.AddPicture(menuItemContextDeletFolder, 39);
				officeMenus.AddPicture(menuItemContextSearch, 6);
				officeMenus.AddPicture(menuItemContextContactDeleteContact, 30);
				officeMenus.AddPicture(menuItemContextContactNewContact, 29);
				officeMenus.AddPicture(menuItemContextPhotoAlbum, 57);
				officeMenus.AddPicture(menuItemContextPhotoCalendar, ViewSmall);
				officeMenus.AddPicture(menuItemContextGreetingCards, 61);
				officeMenus.AddPicture(menuItemContextMenuHistory, 72);
				officeMenus.AddPicture(menuItemContextMenuPlayVideoAudio, 70);

				// The Create items repeat the values used by the matching context-menu entries.
				officeMenus.AddPicture(menuItemCreatePhotoAlbum, 57);
				officeMenus.AddPicture(menuItemCreatePhotoCalendar, ViewSmall);
				officeMenus.AddPicture(menuItemCreateGreetingCards, 61);

				///
				/// Start office menu system.
				///
				officeMenus.Start(this);
				///
				/// Setup the thumbnail's size.
				///
				SetPreviewSize();
				///
				/// Setup photo tracker's height.
				///
				if ( options.ViewSize == BrileTor.PhotoBrowser.ViewSize.Large )
				{
					// With the large view size the photo tracker takes half of the top-right group
					// box, for example 120 of a 240-pixel-high box; otherwise it takes the full
					// height.
					photoTrackerHeight = groupBoxRightTop.Height / 2;
				}
				else
				{
					photoTrackerHeight = groupBoxRightTop.Height;
				}
				// The tab pages and view size are set up before the tracker is resized to the
				// group box, so the tracker uses the height chosen above.
				ResetTabControlPages();
				OnViewSizeChanged();
				photoTacker.ResizeMe(groupBoxRightTop.Width, groupBoxRightTop.Height);
				///
				/// Reset the selection count.
				///
				ResetStatusBarFilesize();
				ViewPaneVisibleChanged();
				///
				/// Reinstall PhotoAlbum.
				///
				ReinstallPhotoAlbum();
				// The three top-level tree nodes are expanded after the library is set up, so they
				// open with their children already in place.
				GetAutoPhotoListNode().Expand();
				GetMyPhotoListNode().Expand();
				GetAudioVideoNode().Expand();
				this.ResumeLayout(); 
				// Cleared only here, after setup has expanded nodes; handlers that test
				// bIsExpanding see true until this point.
				bIsExpanding = false;
				// Saved options are copied into fields here, so later code reads these fields
				// rather than the options object.
				accuracyLimit = options.AccuracyLimit;
				audioOutputEnabled = options.AudioEnable;
				micInputEnabled = options.MicrophoneEnable;
				showCharacter = options.ShowCharacter;
				// The menu text offers the opposite of the current state: "Hide Character" while
				// the character is shown.
				if ( showCharacter == true )
				{
					menuItemHideCharacter.Text = "Hide Character";
				}
				else
				{
					menuItemHideCharacter.Text = "Show Character";	
				}
				if ( options.MicrophoneEnable == true )
				{
					// Runs only when the microphone option is on.
					agent_Loade();
				}			
				///
				/// Start monitoring the folders in the list, if any.
				///
				if ( options.MonitorFolders != null && options.MonitorFolders.Length > 0 )
				{
					StartFileWatchers();
				}
				// These run after the saved options have been copied above, and before the tree is
				// topped up with saved files.
				SetViewArrangeByMenuitems();
				SetCalendarHolidays();
				InitProgressControls();
				ResizeControls();
				///
				/// Adds the new files saved into the treeview.
				///
				AddSavedFileToTreeview();
                // Cancelling the reminder sets bShutdwon before Close. Form.Close raises WM_CLOSE,
                // and without the flag WndProc would only hide the window.
                PhotoDialog.ReminderForm dlgReminder = new PhotoDialog.ReminderForm(options);
                if ( dlgReminder.ShowDialog() == DialogResult.Cancel )
                {
                    bShutdwon = true;
                    this.Close();
                }
				///
				/// Initialize the license file.
				///
				try
				{
					// LicenseManager.IsValid returns the licence through the out parameter. A null
					// licence, or a licence whose FailureReason is non-empty, is turned into an
					// exception so both cases reach the catch below.
					LicenseManager.IsValid(typeof(PhotoAlbumWindow), this, out license);
					if ( license == null )
					{
						throw new ApplicationException("The license file cannot be located. Please contact customer service.");
					}
					else if ( ((OpenLicense.OpenLicenseFile)license).FailureReason != String.Empty )
					{
						throw new ApplicationException(((OpenLicense.OpenLicenseFile)license).FailureReason);
					}
				}
                catch ( Exception exc )
				{
                    // On any licence failure the reminder is shown again. Both outcomes close the
                    // window with bShutdwon set; the OK path shows the failure message first.
                    dlgReminder = new PhotoDialog.ReminderForm(options);
                    if ( dlgReminder.ShowDialog() == DialogResult.Cancel )
                    {
                        bShutdwon = true;
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show(exc.Message, "Invalid License", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        bShutdwon = true;
                        this.Close();
                    }
				}				
			}
			catch(Exception exc)
			{
				// The full exception text goes to the Debug level, and a short tag to the
				// Exception level.
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:PhotoAlbumWindow_Load - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:PhotoAlbumWindow_Load - Error");
			}
		}

		/// <summary>
		/// Clears all four sort items and then checks only the one matching options.SortedBy, so at
		/// most one is checked; any other value leaves all four clear. Ascending and descending are
		/// always set to opposite states.
		/// </summary>
		private void SetViewArrangeByMenuitems()
		{
			menuItemViewArrangeByDate.Checked = false;
			menuItemViewArrangeByFilename.Checked = false;
			menuItemViewArrangeByFilesize.Checked = false;
			menuItemViewArrangeByRating.Checked = false;
			menuItemViewArrangeByAscending.Checked = options.ViewAscending;
			menuItemViewArrangeByDescending.Checked = !options.ViewAscending;
			switch ( options.SortedBy )
			{
				case BrileTor.PhotoBrowser.SortedBy.Date :
					menuItemViewArrangeByDate.Checked = true;
					break;
				case BrileTor.PhotoBrowser.SortedBy.Filename :
					menuItemViewArrangeByFilename.Checked = true;
					break;
				case BrileTor.PhotoBrowser.SortedBy.Filesize :
					menuItemViewArrangeByFilesize.Checked = true;
					break;
				case BrileTor.PhotoBrowser.SortedBy.Rating :
					menuItemViewArrangeByRating.Checked = true;
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Controls are repositioned first, so the progress controls are set up against the new
		/// layout.
		/// </summary>
		private void PhotoAlbumWindow_SizeChanged(object sender, System.EventArgs e)
		{
			ResizeControls();
			InitProgressControls();
		}

		/// <summary>
		/// Reacts only when the window becomes visible, for example when it is shown again after
		/// HideForm, so files saved while it was hidden reach the tree.
		/// </summary>
		private void PhotoAlbumWindow_VisibleChanged(object sender, System.EventArgs e)
		{
			if ( Visible == true )
			{
				/// 
				/// Adds the new files saved into the treeview.
				///
				AddSavedFileToTreeview();
			}
		}

		/// <summary>
		/// While bShutdwon is false, WM_CLOSE hides the window and returns without calling the
		/// base, so the window is not destroyed. Once bShutdwon is true, every message, including
		/// WM_CLOSE, goes to the base handler.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if ( bShutdwon == false )
			{
				switch ( m.Msg)
				{
					case 0x10: // WM_CLOSE
						HideForm();
						return;
					default:
						break;
				}
			}
			base.WndProc (ref m);
		}

		/// <summary>
		/// Application.Exit (a dialog's licence refusal) closes the window as the tray's Quit does.
		/// Under Mono it only raises the closing events and then disposes the window, so the
		/// Closed work (saving the library) is run here.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The base call runs first, so any FormClosing handler can set Cancel before the check
			// below.
			base.OnFormClosing (e);
			if ( e.CloseReason == CloseReason.ApplicationExitCall && e.Cancel == false )
			{
				// Set before OnClosed, so any close message that arrives later passes through
				// WndProc instead of hiding the window.
				bShutdwon = true;
				OnClosed(e);
			}
		}

		/// <summary>
		/// As an IMessageFilter, returning true stops the message from being sent on to its window,
		/// and returning false lets it continue. It consumes file drops and WM_CLOSE (0x10); unlike
		/// WndProc, the close branch does not look at bShutdwon.
		/// </summary>
		public bool PreFilterMessage(ref Message m) 
		{
			try
			{
				if ( m.Msg == WM_DROPFILES )
				{
					// Passing -1 as the index makes DragQueryFile return the number of dropped
					// files instead of copying a name.
					int NoOfFiles = DragQueryFile(m.WParam, -1, null, 0);
					for (int i = 0; i < NoOfFiles; ++i)
					{
						///
						/// Get the filename
						///
						StringBuilder sb = new StringBuilder(256);
						// Copies the i-th dropped path into the builder, with 256 passed as the
						// buffer limit.
						DragQueryFile(m.WParam, i, sb, 256);
						///
						/// Handle the file droped.
						///
						HandleDroppedFiles(sb.ToString());
					}
					// Releases the drop handle once all names have been read; the handle is not
					// used after this call.
					DragFinish(m.WParam);

					// The automatic tree nodes are rebuilt once after the whole drop, not once for
					// each file.
					GenerateTreeViewAutoNodes();
					return true;
				}
				else if( m.Msg == 0x10 )
				{
					HideForm();
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:PreFilterMessage - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:PreFilterMessage - Error");
				return false;
			}
		}

		/// <summary>
		/// Only appends the path to fileNames. No duplicate or existence check is made here, so
		/// dropping the same file twice adds it twice.
		/// </summary>
		public void HandleDroppedFiles(string file)
		{
			try
			{
				///
				/// Add the file droped to the collection.
				///
				fileNames.Add(file);
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:HandleDroppedFiles - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:HandleDroppedFiles - Error");
			}
		}

		/// <summary>
		/// Dispatches on which toolbar button raised the click; a button not listed here does
		/// nothing. The four dropdown buttons set contextMenuState before showing the shared
		/// context menu, so code that reads the state while the menu opens sees the new value.
		/// </summary>
		private void toolBarAlbum_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// The menu is shown at the button's lower-left corner in toolbar coordinates; a
				// button at X 80, Y 2 and height 40 opens it at (80, 42).
				if ( e.Button == toolBarButtonGetPhotos )
				{
					///
					/// Create menuitems in the get photos button.
					///
					contextMenuState = ContextMenuState.MenuStateAddPhoto;
					///
					/// Show dropdown menu.
					///
					contextMenuAlbum.Show(toolBarAlbum, new Point(toolBarButtonGetPhotos.Rectangle.X,toolBarButtonGetPhotos.Rectangle.Y + toolBarButtonGetPhotos.Rectangle.Height));
				}
				else if ( e.Button == toolBarButtonShow )
				{
					///
					/// Create menuitems in the show button.
					///
					contextMenuState = ContextMenuState.MenuStateShowAll;
					///
					/// Show dropdown menu.
					///
					contextMenuAlbum.Show(toolBarAlbum, new Point(toolBarButtonShow.Rectangle.X, toolBarButtonShow.Rectangle.Y + toolBarButtonShow.Rectangle.Height));
				}
				else if ( e.Button == toolBarButtonBack )
				{
					GoToPreviousView();
				}
				else if ( e.Button == toolBarButtonForward )
				{
					GoToNextView();
				}
				else if ( e.Button == toolBarButtonOrganize )
				{
					GoToOrganizeView();
				}
				else if ( e.Button == toolBarButtonCalendar )
				{
					GoToCalendarView();
				}
				else if ( e.Button == toolBarButtonContact )
				{
					GoToContactView();
				}
				else if ( e.Button == toolBarButtonSearch )
				{
					GoToSearchView();
				}
				else if ( e.Button == toolBarButtonPrint )
				{
					PrintPhotos();
				}
				else if ( e.Button == toolBarButtonFix )
				{						
					contextMenuState = ContextMenuState.MenuStateFixPhotos;
					///
					/// Show dropdown menu.
					///
					contextMenuAlbum.Show(toolBarAlbum, new Point(toolBarButtonFix.Rectangle.X, toolBarButtonFix.Rectangle.Y + toolBarButtonFix.Rectangle.Height));
				}
				else if ( e.Button == toolBarButtonFrame )
				{
					///
					/// Create menuitems in the add photo button.
					///
					contextMenuState = ContextMenuState.MenuStateAddFrame;
					///
					/// Show dropdown menu.
					///
					contextMenuAlbum.Show(toolBarAlbum, new Point(toolBarButtonFrame.Rectangle.X, toolBarButtonFrame.Rectangle.Y + toolBarButtonFrame.Rectangle.Height));
				}
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:toolBarAlbum_ButtonClick - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:toolBarAlbum_ButtonClick - Error");
			}
		}
		
		/// <summary>
		/// Refuses when no photos are displayed. With none selected it asks before acting on every
		/// displayed photo, and a No answer returns. A null document means the selected images
		/// could not be turned into a document, so an error is shown instead of the dialog. The
		/// dialog is modal and is disposed after it closes.
		/// </summary>
		private void CreatePhotoBackground()
		{
			try
			{
				if ( photoPreview.Album.Images.Count == 0 )
				{
					MessageBox.Show("There is no photo to add background to.", "Add Background to Photos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				else
				{
					if ( SelectedItemCount() == 0 )
					{
						///
						/// Have the user confirm framing all displayed photos.
						///
						DialogResult DlgResult = MessageBox.Show("Are you sure you want to add background to all displayed photos?",
							"Add Background to Photos", 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question);

						if ( DlgResult == DialogResult.No )
						{
							return;
						}
					}
					// The dialog gets the document built here, not the live album.
					PhotoBrowser.PhotoAlbumDocument photoDoc = CreateDocumentFromSelectedImages();
					if ( photoDoc == null )
					{
						MessageBox.Show("Error occured trying to add background to photos. Please check log file for details.", 
							"Add Background to Photos", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						PhotoPackage.PhotoFrameForm dlg = new PhotoPackage.PhotoFrameForm(photoDoc, options);
						dlg.ShowDialog();
						dlg.Dispose();
					}
				}
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:CreatePhotoBackground - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:CreatePhotoBackground - Error");
			}
		}


		/// <summary>
		/// Returns the value from SystemParametersInfo, which is nonzero when Windows accepts the
		/// wallpaper, or 0 if any step throws. Only the first selected photo is used.
		/// </summary>
		private int SetWallPaper() 
		{
			int nRet = 0;
			try
			{
				BrileTor.ApplicationFramework.Documents.PhotoEntry selectedPhoto = GetSelectedPhotoEntry(0);
				string filename = selectedPhoto.FileName;
				// The BMP copy is written under the application's startup folder in Data\Wall
				// Papers, which is created on first use.
				string WallPaperPath = Path.Combine(Application.StartupPath, "Data", "Wall Papers" );
				///
				/// Create the wall paper folder if not existing.
				///
				if ( Directory.Exists(WallPaperPath) == false )
				{
					Directory.CreateDirectory(WallPaperPath);
				}

				///
				/// Loads the selected bitmap in the data folder.
				///
				Bitmap bmp = new Bitmap(filename);
				// Stored rotations are negative degrees and map to the opposite clockwise turn:
				// -270 becomes 90, -90 becomes 270, and -180 becomes 180. Any other value leaves
				// the image as loaded.
				if ( selectedPhoto.Rotation != 0 )
				{
					if ( selectedPhoto.Rotation == -270 )
					{
						bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
					}
					else if ( selectedPhoto.Rotation == -180 )
					{
						bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
					}
					else if ( selectedPhoto.Rotation == -90)
					{					
						bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
					}
				}
				FileInfo file = new FileInfo(filename);
				// Only the text before the first dot is kept, so "beach.day.jpg" becomes
				// "beach.bmp". Photos with the same leading name write to the same file, and the
				// last save wins.
				string[] names = file.Name.Split(new char[] {'.'});
				filename = Path.Combine(WallPaperPath, names[0] + ".bmp");
				bmp.Save(filename, ImageFormat.Bmp);
				// Disposing releases the bitmap, and with it the source file it was loaded from,
				// before Windows is asked to use the saved copy.
				bmp.Dispose();
				// The flag 2 asks Windows to broadcast the setting change to other programs.
				nRet = SystemParametersInfo(SPI_SETDESKWALLPAPER, 1, filename, 0x00000002);
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:SetWallPaper - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:SetWallPaper - Error");
			}
			return nRet;
		}		

		/// <summary>
		/// Refuses when no photos are displayed. Unlike the other photo tasks it asks no
		/// confirmation when nothing is selected and goes straight to building the document.
		/// </summary>
		private void CreatePhotoCalendar()
		{
			try
			{
				if ( photoPreview.Album.Images.Count == 0 )
				{
					MessageBox.Show("There is no photo to be used to create photo calendar.", 
						"Create Photo Calendar", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
					
					return;
				}
				else
				{
					PhotoBrowser.PhotoAlbumDocument photoDoc = CreateDocumentFromSelectedImages();
					if ( photoDoc == null )
					{
						MessageBox.Show("Error occured trying to frame photos. Please check log file for details.", 
							"Create Photo Calendar", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						// The calendar dialog receives both the document and the options.
						PhotoPackage.PhotoCalendarForm dlg = new PhotoPackage.PhotoCalendarForm(photoDoc,options);
						dlg.ShowDialog();
						dlg.Dispose();
					}
				}
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:CreatePhotoCalendar - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:CreatePhotoCalendar - Error");
			}
		}

		/// <summary>
		/// Follows the same check, confirm, build and show steps as CreatePhotoFrames, but shows
		/// PanoramaForm, which is given only the document and not the options.
		/// </summary>
		private void CreatePanoram()
		{
			try
			{
				if ( photoPreview.Album.Images.Count == 0 )
				{
					MessageBox.Show("There is no photo to be framed.", "Framing Photos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				else
				{
					if ( SelectedItemCount() == 0 )
					{
						///
						/// Have the user confirm framing all displayed photos.
						///
						DialogResult DlgResult = 
							MessageBox.Show("Are you sure you want to frame all displayed photos?", 
							"Framing Photos", 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question);

						if ( DlgResult == DialogResult.No )
						{
							return;
						}
					}
					PhotoBrowser.PhotoAlbumDocument photoDoc = CreateDocumentFromSelectedImages();
					if ( photoDoc == null )
					{
						MessageBox.Show("Error occured trying to frame photos. Please check log file for details.", 
							"Framing Photos", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						PhotoPackage.PanoramaForm dlg = new PhotoPackage.PanoramaForm(photoDoc);
						dlg.ShowDialog();
						dlg.Dispose();
					}
				}
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:CreatePhotoGreetingCards - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:CreatePhotoGreetingCards - Error");
			}	
		}

		/// <summary>
		/// Follows the same steps as CreatePhotoFrames and shows the same PhotoFrameForm with the
		/// same arguments.
		/// </summary>
		private void CreatePhotoGreetingCards()
		{
			try
			{
				if ( photoPreview.Album.Images.Count == 0 )
				{
					MessageBox.Show("There is no photo to be framed.", "Framing Photos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				else
				{
					if ( SelectedItemCount() == 0 )
					{
						///
						/// Have the user confirm framing all displayed photos.
						///
						DialogResult DlgResult = 
							MessageBox.Show("Are you sure you want to frame all displayed photos?", 
							"Framing Photos", 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question);

						if ( DlgResult == DialogResult.No )
						{
							return;
						}
					}
					PhotoBrowser.PhotoAlbumDocument photoDoc = CreateDocumentFromSelectedImages();
					if ( photoDoc == null )
					{
						MessageBox.Show("Error occured trying to frame photos. Please check log file for details.", 
							"Framing Photos", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						PhotoPackage.PhotoFrameForm dlg = new PhotoPackage.PhotoFrameForm(photoDoc,options);
						dlg.ShowDialog();
						dlg.Dispose();
					}
				}
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:CreatePhotoGreetingCards - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:CreatePhotoGreetingCards - Error");
			}	
		}

		/// <summary>
		/// Refuses when no photos are displayed, and with none selected asks before framing all
		/// displayed photos. A null document from CreateDocumentFromSelectedImages gives an error
		/// message instead of the frame dialog.
		/// </summary>
		private void CreatePhotoFrames()
		{
			try
			{
				if ( photoPreview.Album.Images.Count == 0 )
				{
					MessageBox.Show("There is no photo to be framed.", "Framing Photos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				else
				{
					if ( SelectedItemCount() == 0 )
					{
						///
						/// Have the user confirm framing all displayed photos.
						///
						DialogResult DlgResult = 
							MessageBox.Show("Are you sure you want to frame all displayed photos?", 
							"Framing Photos", 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question);

						if ( DlgResult == DialogResult.No )
						{
							return;
						}
					}
					PhotoBrowser.PhotoAlbumDocument photoDoc = CreateDocumentFromSelectedImages();
					if ( photoDoc == null )
					{
						MessageBox.Show("Error occured trying to frame photos. Please check log file for details.", 
							"Framing Photos", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						PhotoPackage.PhotoFrameForm dlg = new PhotoPackage.PhotoFrameForm(photoDoc, options);
						dlg.ShowDialog();
						dlg.Dispose();
					}
				}
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:CreatePhotoFrames - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:CreatePhotoFrames - Error");
			}
		}		

		/// <summary>
		/// Uses the same steps and messages as the framing task, but opens PhotoPackageForm on the
		/// document.
		/// </summary>
		private void CreatePhotoPackages()
		{
			try
			{
				if ( photoPreview.Album.Images.Count == 0 )
				{
					MessageBox.Show("There is no photo to be framed.", "Framing Photos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				else
				{
					if ( SelectedItemCount() == 0 )
					{
						///
						/// Have the user confirm framing all displayed photos.
						///
						DialogResult DlgResult = 
							MessageBox.Show("Are you sure you want to frame all displayed photos?", 
							"Framing Photos", 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question);

						if ( DlgResult == DialogResult.No )
						{
							return;
						}
					}
					PhotoBrowser.PhotoAlbumDocument photoDoc = CreateDocumentFromSelectedImages();
					if ( photoDoc == null )
					{
						MessageBox.Show("Error occured trying to frame photos. Please check log file for details.", 
							"Framing Photos", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						PhotoPackage.PhotoPackageForm dlg = new PhotoPackage.PhotoPackageForm(photoDoc,options);
						dlg.ShowDialog();
						dlg.Dispose();
					}
				}
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:CreatePhotoPackages - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:CreatePhotoPackages - Error");
			}
		}

		/// <summary>
		/// Called from the toolbar's Print button. It refuses when nothing is displayed, confirms
		/// when nothing is selected, and then shows the print dialog on a document built from the
		/// chosen images.
		/// </summary>
		private void PrintPhotos()
		{
			try
			{
				if ( photoPreview.Album.Images.Count == 0 )
				{
					MessageBox.Show("There is no photo to be printed.", "Printing Photos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				else
				{
					if ( SelectedItemCount() == 0 )
					{
						///
						/// Have the user confirm printing all displayed photos.
						///
						DialogResult DlgResult = 
							MessageBox.Show("Are you sure you want to print all displayed photos?", 
							"Printing Photos", 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question);

						if ( DlgResult == DialogResult.No )
						{
							return;
						}
					}
					PhotoBrowser.PhotoAlbumDocument photoDoc = CreateDocumentFromSelectedImages();
					if ( photoDoc == null )
					{
						MessageBox.Show("Error occured trying to print photos. Please check log file for details.", 
							"Printing Photos", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						// The dialog receives the built document together with the options.
						PhotoDialog.PrintDialogForm dlg = new PhotoDialog.PrintDialogForm(photoDoc, options);
						dlg.ShowDialog();
					}
				}				
			}
			catch(ObjectDisposedException) when (this.IsDisposed)
			{
				// The dialog's licence refusal ran Application.Exit, which under Mono disposes the
				// dialog (so ShowDialog throws) and this window with its logger.
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:PrintPhotos - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:PrintPhotos - Error");
			}
		}

		/// <summary>
		/// Opens either the advanced editor (bAdv true) or the basic editor on the bitmaps from
		/// GetEditingBitmaps, and saves the result only when the editor returns OK.
		/// </summary>
		private void FixPhotos(bool bAdv)
		{
			Bitmap newBmp = null;
			try
			{				
				///
				/// Get the bitmap needed for editing
				///
				Bitmap srcBmp, backBmp;
				PhotoBrowser.ImageEntry imageEntry;
				// A false result means there is nothing to edit, so the method returns without
				// opening an editor.
				bool bret = GetEditingBitmaps(out imageEntry, out srcBmp, out backBmp);
				if ( bret == false )
				{
					return;
				}
				DialogResult dlgResult;
				if ( bAdv == true )
				{
					// The editor receives the source and back bitmaps with the entry's rotation,
					// and its Result is read whatever way the dialog closed.
					PhotoDialog.PhotoAdvanceEditForm dlg = new 
						PhotoDialog.PhotoAdvanceEditForm(srcBmp, backBmp, imageEntry.Rotation);
					dlgResult = dlg.ShowDialog();
					newBmp = dlg.Result;
				}
				else
				{
					PhotoDialog.PhotoBasicEditForm dlg = new 
						PhotoDialog.PhotoBasicEditForm(srcBmp, backBmp, imageEntry.Rotation);
					dlgResult = dlg.ShowDialog();
					newBmp = dlg.Result;
				}				
				// The two input bitmaps are disposed once the editor has closed, whether or not
				// the edit was accepted.
				if ( srcBmp != null )
				{
					srcBmp.Dispose();
				}
				if ( backBmp != null )
				{
					backBmp.Dispose();
				}

				if ( dlgResult == DialogResult.OK )
				{
					// newBmp is disposed in the finally block right after this call, so
					// SaveEditedPhoto must finish using the bitmap before it returns.
					SaveEditedPhoto(newBmp, imageEntry);
				}
			}
			catch(ObjectDisposedException) when (this.IsDisposed)
			{
				// As in PrintPhotos: the editor's licence refusal exited the application.
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:FixPhoto - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:FixPhoto - Error");
			}
			finally
			{
				// Runs on every path, including cancel and exceptions, so the editor's result
				// bitmap is always released here.
				if ( newBmp != null )
				{
					newBmp.Dispose();
				}
			}
		}

		/// <summary>
		/// Clears every view button and then pushes Organize, so only one view button stays pushed.
		/// The pane is assigned only when it differs, so choosing the current view raises no change
		/// event and records no extra back or forward step.
		/// </summary>
		private void GoToOrganizeView()
		{
			try
			{
				///
				/// Unpushed all view tool bar buttons
				///
				UnpushAllViewButtons();
				toolBarButtonOrganize.Pushed = true;
				if ( EyefinderAlbum.SelectedPane != navPaneOrganize )
				{
					// Setting the pane raises SelectedPaneChanged, whose handler saves the view
					// for back and forward once.
					EyefinderAlbum.SelectedPane = navPaneOrganize;
				}
			}
			catch(Exception exc)
			{
				fileLogger.Log(SystemFramework.Logging.Level.Debug, "PhotoAlbumWindow:GoToOrganizeView - " + exc.ToString());
				fileLogger.Log(SystemFramework.Logging.Level.Exception, "PhotoAlbumWindow:GoToOrganizeView - Error");
			}
		}

	} // endof class
}
