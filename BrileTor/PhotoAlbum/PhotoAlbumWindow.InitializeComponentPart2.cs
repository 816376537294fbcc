/*
 * Continues the form's layout setup: View and Help menus, toolbar, context menu, status bars and
 * four navigation panes, with their events wired to handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationConfiguration;
using BrileTor.PhotoCalendar;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// Summary description for PhotoAlbumWindow.
	/// </summary>
	public partial class PhotoAlbumWindow : BrileTor.ApplicationFramework.ProgressForm, IMessageFilter
	{
        /// <summary>
        /// Image lists, pane images and the ActiveX state are read from the form's resources.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.Resources.ResourceManager resources = new global::System.Resources.ResourceManager(typeof(PhotoAlbumWindow));

            // 
            // menuItemViewSizeLargest
            // 
            this.menuItemViewSizeLargest.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSep3
            // 
            this.menuItemViewSep3.Index = 10;
            this.menuItemViewSep3.Text = "-";
            // 
            // menuItemViewOrganize
            // 
            this.menuItemViewOrganize.Index = 11;
            this.menuItemViewOrganize.Shortcut = System.Windows.Forms.Shortcut.ShiftF1;
            this.menuItemViewOrganize.Text = "Organize";
            this.menuItemViewOrganize.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewCalendar
            // 
            this.menuItemViewCalendar.Index = 12;
            this.menuItemViewCalendar.Shortcut = System.Windows.Forms.Shortcut.ShiftF2;
            this.menuItemViewCalendar.Text = "Ca&lendar";
            this.menuItemViewCalendar.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSearch
            // 
            this.menuItemViewSearch.Index = 13;
            this.menuItemViewSearch.Shortcut = System.Windows.Forms.Shortcut.ShiftF3;
            this.menuItemViewSearch.Text = "Search";
            this.menuItemViewSearch.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewContact
            // 
            this.menuItemViewContact.Index = 14;
            this.menuItemViewContact.Shortcut = System.Windows.Forms.Shortcut.ShiftF4;
            this.menuItemViewContact.Text = "Contact";
            this.menuItemViewContact.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSep4
            // 
            this.menuItemViewSep4.Index = 15;
            this.menuItemViewSep4.Text = "-";
            // 
            // menuItemViewContactBook
            // 
            this.menuItemViewContactBook.Index = 16;
            this.menuItemViewContactBook.Text = "Contact Book";
            this.menuItemViewContactBook.Visible = false;
            this.menuItemViewContactBook.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSep5
            // 
            this.menuItemViewSep5.Index = 17;
            this.menuItemViewSep5.Text = "-";
            this.menuItemViewSep5.Visible = false;
            // 
            // menuItemViewHistogram
            // 
            this.menuItemViewHistogram.Index = 18;
            this.menuItemViewHistogram.Text = "&Histogram";
            this.menuItemViewHistogram.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSep6
            // 
            this.menuItemViewSep6.Index = 19;
            this.menuItemViewSep6.Text = "-";
            // 
            // menuItemViewHistory
            // 
            this.menuItemViewHistory.Index = 20;
            this.menuItemViewHistory.Text = "History";
            this.menuItemViewHistory.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemViewSep7
            // 
            this.menuItemViewSep7.Index = 21;
            this.menuItemViewSep7.Text = "-";
            // 
            // menuItemViewPlayVideoAudio
            // 
            this.menuItemViewPlayVideoAudio.Index = 22;
            this.menuItemViewPlayVideoAudio.Text = "Play Video or Audio";
            this.menuItemViewPlayVideoAudio.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Index = 6;
            this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                          this.menuItemHelpTopics,
                                                                                          this.menuItemHelpAbout,
                                                                                          this.menuItemHelpSep,
                                                                                          this.menuItemHelpTipOftheDay});
            this.menuItemHelp.Text = "&Help";
            // 
            // menuItemHelpTopics
            // 
            this.menuItemHelpTopics.Index = 0;
            this.menuItemHelpTopics.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.menuItemHelpTopics.Text = "Help Topics";
            this.menuItemHelpTopics.Click += new System.EventHandler(this.HelpMenuHandler);
            // 
            // menuItemHelpAbout
            // 
            this.menuItemHelpAbout.Index = 1;
            this.menuItemHelpAbout.Text = "About Photo Album";
            this.menuItemHelpAbout.Click += new System.EventHandler(this.HelpMenuHandler);
            // 
            // menuItemHelpSep
            // 
            this.menuItemHelpSep.Index = 2;
            this.menuItemHelpSep.Text = "-";
            // 
            // menuItemHelpTipOftheDay
            // 
            this.menuItemHelpTipOftheDay.Index = 3;
            this.menuItemHelpTipOftheDay.Text = "Tip of the Day";
            this.menuItemHelpTipOftheDay.Click += new System.EventHandler(this.HelpMenuHandler);
            // 
            // toolBarAlbum
            // 
            this.toolBarAlbum.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarAlbum.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                             this.toolBarButtonBack,
                                                                                             this.toolBarButtonForward,
                                                                                             this.toolBarButtonSep1,
                                                                                             this.toolBarButtonShow,
                                                                                             this.toolBarButtonGetPhotos,
                                                                                             this.toolBarButtonFix,
                                                                                             this.toolBarButtonFrame,
                                                                                             this.toolBarButtonPrint,
                                                                                             this.toolBarButtonSep2,
                                                                                             this.toolBarButtonOrganize,
                                                                                             this.toolBarButtonCalendar,
                                                                                             this.toolBarButtonSearch,
                                                                                             this.toolBarButtonContact});
            this.toolBarAlbum.ButtonSize = new System.Drawing.Size(65, 22);
            this.toolBarAlbum.ContextMenu = this.contextMenuAlbum;
            this.toolBarAlbum.Divider = false;
            this.toolBarAlbum.DropDownArrows = true;
            this.toolBarAlbum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.toolBarAlbum.ImageList = this.imageListToolbar;
            this.toolBarAlbum.Location = new System.Drawing.Point(0, 0);
            this.toolBarAlbum.Name = "toolBarAlbum";
            this.toolBarAlbum.ShowToolTips = true;
            this.toolBarAlbum.Size = new System.Drawing.Size(896, 70);
            this.toolBarAlbum.TabIndex = 0;
            this.toolBarAlbum.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBarAlbum.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarAlbum_ButtonClick);
            // 
            // toolBarButtonBack
            // 
            this.toolBarButtonBack.ImageIndex = 0;
            this.toolBarButtonBack.Text = "Back";
            this.toolBarButtonBack.ToolTipText = "Go back to previous view";
            // 
            // toolBarButtonForward
            // 
            this.toolBarButtonForward.ImageIndex = 1;
            this.toolBarButtonForward.Text = "Forward";
            this.toolBarButtonForward.ToolTipText = "Forward to next view";
            // 
            // toolBarButtonSep1
            // 
            this.toolBarButtonSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonShow
            // 
            this.toolBarButtonShow.ImageIndex = 2;
            this.toolBarButtonShow.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButtonShow.Text = "Show All";
            this.toolBarButtonShow.ToolTipText = "Select photos to be shown by their rating";
            // 
            // toolBarButtonGetPhotos
            // 
            this.toolBarButtonGetPhotos.ImageIndex = 3;
            this.toolBarButtonGetPhotos.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButtonGetPhotos.Text = "Get Photos";
            this.toolBarButtonGetPhotos.ToolTipText = "Get Photos";
            // 
            // toolBarButtonFix
            // 
            this.toolBarButtonFix.ImageIndex = 4;
            this.toolBarButtonFix.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButtonFix.Text = "Fix";
            this.toolBarButtonFix.ToolTipText = "Fix Photos";
            // 
            // toolBarButtonFrame
            // 
            this.toolBarButtonFrame.DropDownMenu = this.contextMenuAlbum;
            this.toolBarButtonFrame.ImageIndex = 15;
            this.toolBarButtonFrame.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButtonFrame.Text = "Create";
            this.toolBarButtonFrame.ToolTipText = "Add frame or background to photos";
            // 
            // contextMenuAlbum
            // 
            this.contextMenuAlbum.Popup += new System.EventHandler(this.contextMenuAlbum_Popup);
            this.contextMenuAlbum.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                              this.menuItemContextFromFiles,
                                                                                              this.menuItemContextFromCameras,
                                                                                              this.menuItemContextFromScanners,
                                                                                              this.menuItemContextBySearching,
                                                                                              this.menuItemContextAddFolder,
                                                                                              this.menuItemContextAddFile,
                                                                                              this.menuItemContextDeleteFromFolder,
                                                                                              this.menuItemContextDeleteFromAlbum,
                                                                                              this.menuItemContextDeletFolder,
                                                                                              this.menuItemContextSeparator,
                                                                                              this.menuItemContextDeleteFromComputer,
                                                                                              this.menuItemContextAddNewFolder,
                                                                                              this.menuItemContextProperties,
                                                                                              this.menuItemContextEmptyRecyclebin,
                                                                                              this.menuItemContextRestore,
                                                                                              this.menuItemContextRestoreALL,
                                                                                              this.menuItemContextDeleteDeleted,
                                                                                              this.menuItemContextSeparator1,
                                                                                              this.menuItemContextEditTreeview,
                                                                                              this.menuItemContextSendTo,
                                                                                              this.menuItemContextSeparator2,
                                                                                              this.menuItemContextSearch,
                                                                                              this.menuItemContextContactNewGroup,
                                                                                              this.menuItemContextContactNewContact,
                                                                                              this.menuItemContextContactDeleteContact,
                                                                                              this.menuItemContextPhotoAlbum,
                                                                                              this.menuItemContextPhotoCalendar,
                                                                                              this.menuItemContextGreetingCards,
                                                                                              this.menuItemContextPanorama,
                                                                                              this.menuItemContextChangePhotoRating,
                                                                                              this.menuItemContextShowAll,
                                                                                              this.menuItemContextShow5Stars,
                                                                                              this.menuItemContextShow4Stars,
                                                                                              this.menuItemContextShow3Stars,
                                                                                              this.menuItemContextShow2Stars,
                                                                                              this.menuItemContext4StarOnly,
                                                                                              this.menuItemContext3StarOnly,
                                                                                              this.menuItemContext2StarOnly,
                                                                                              this.menuItemContext1StarOnly,
                                                                                              this.menuItemContextBasicFixes,
                                                                                              this.menuItemContextAdvanceFixes,
                                                                                              this.menuItemContextMenuVariations,
                                                                                              this.menuItemContextMenuAdjustColor,
                                                                                              this.menuItemContextMenuHistory,
                                                                                              this.menuItemContextSeparator3,
                                                                                              this.menuItemContextSeparator4,
                                                                                              this.menuItemContextMenuPlayVideoAudio,
                                                                                              this.menuItemContextSeparator5,
                                                                                              this.menuItemContextMenuAlbumViewer,
                                                                                              this.menuItemContextArtisticEffects,
                                                                                              this.menuItemContextMenuWallPaper,
                                                                                              this.menuItemContextSeparator6});

            // 
            // menuItemContextFromFiles
            // 
            this.menuItemContextFromFiles.Index = 0;
            this.menuItemContextFromFiles.Text = "From Directories";
            this.menuItemContextFromFiles.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemContextFromCameras
            // 
            this.menuItemContextFromCameras.Index = 1;
            this.menuItemContextFromCameras.Text = "From Cameras";
            this.menuItemContextFromCameras.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemContextFromScanners
            // 
            this.menuItemContextFromScanners.Index = 2;
            this.menuItemContextFromScanners.Text = "From Scanners";
            this.menuItemContextFromScanners.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemContextBySearching
            // 
            this.menuItemContextBySearching.Index = 3;
            this.menuItemContextBySearching.Text = "By Searching Computer...";
            this.menuItemContextBySearching.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemContextAddFolder
            // 
            this.menuItemContextAddFolder.Index = 4;
            this.menuItemContextAddFolder.Text = "Add Folder";
            this.menuItemContextAddFolder.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemContextAddFile
            // 
            this.menuItemContextAddFile.Index = 5;
            this.menuItemContextAddFile.Text = "Add File";
            this.menuItemContextAddFile.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemContextDeleteFromFolder
            // 
            this.menuItemContextDeleteFromFolder.Index = 6;
            this.menuItemContextDeleteFromFolder.Text = "Delete From Folder";
            this.menuItemContextDeleteFromFolder.Click += new System.EventHandler(this.menuItemDeletePhotoList_Click);
            // 
            // menuItemContextDeleteFromAlbum
            // 
            this.menuItemContextDeleteFromAlbum.Index = 7;
            this.menuItemContextDeleteFromAlbum.Text = "Delete From Album";
            this.menuItemContextDeleteFromAlbum.Click += new System.EventHandler(this.menuItemDeleteFromLibrary_Click);
            // 
            // menuItemContextDeletFolder
            // 
            this.menuItemContextDeletFolder.Index = 8;
            this.menuItemContextDeletFolder.Text = "Delete Folder";
            this.menuItemContextDeletFolder.Click += new System.EventHandler(this.menuItemDeleteFolderFromLibrary_Click);
            // 
            // menuItemContextSeparator
            // 
            this.menuItemContextSeparator.Index = 9;
            this.menuItemContextSeparator.Text = "-";
            // 
            // menuItemContextDeleteFromComputer
            // 
            this.menuItemContextDeleteFromComputer.Index = 10;
            this.menuItemContextDeleteFromComputer.Text = "Delete From Computer";
            this.menuItemContextDeleteFromComputer.Click += new System.EventHandler(this.menuItemDeleteFromComputer_Click);
            // 
            // menuItemContextAddNewFolder
            // 
            this.menuItemContextAddNewFolder.Index = 11;
            this.menuItemContextAddNewFolder.Text = "Add New Folder";
            this.menuItemContextAddNewFolder.Click += new System.EventHandler(this.menuItemAddNewFolder_Click);
            // 
            // menuItemContextProperties
            // 
            this.menuItemContextProperties.Index = 12;
            this.menuItemContextProperties.Text = "Properties";
            this.menuItemContextProperties.Click += new System.EventHandler(this.menuItemProperty_Click);
            // 
            // menuItemContextEmptyRecyclebin
            // 
            this.menuItemContextEmptyRecyclebin.Index = 13;
            this.menuItemContextEmptyRecyclebin.Text = "Empty Recyclebin";
            this.menuItemContextEmptyRecyclebin.Click += new System.EventHandler(this.menuItemEmptyRecycleBin_Click);
            // 
            // menuItemContextRestore
            // 
            this.menuItemContextRestore.Index = 14;
            this.menuItemContextRestore.Text = "Restore";
            this.menuItemContextRestore.Click += new System.EventHandler(this.menuItemRestoreDeleted_Click);
            // 
            // menuItemContextRestoreALL
            // 
            this.menuItemContextRestoreALL.Index = 15;
            this.menuItemContextRestoreALL.Text = "Restore All";
            this.menuItemContextRestoreALL.Click += new System.EventHandler(this.menuItemRestoreAll_Click);
            // 
            // menuItemContextDeleteDeleted
            // 
            this.menuItemContextDeleteDeleted.Index = 16;
            this.menuItemContextDeleteDeleted.Text = "Delete";
            this.menuItemContextDeleteDeleted.Click += new System.EventHandler(this.menuItemDeleteDeleted_Click);
            // 
            // menuItemContextSeparator1
            // 
            this.menuItemContextSeparator1.Index = 17;
            this.menuItemContextSeparator1.Text = "-";
            // 
            // menuItemContextEditTreeview
            // 
            this.menuItemContextEditTreeview.Index = 18;
            this.menuItemContextEditTreeview.Text = "Rename";
            this.menuItemContextEditTreeview.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemContextSendTo
            // 
            this.menuItemContextSendTo.Index = 19;
            this.menuItemContextSendTo.Text = "Send To Folder";
            // 
            // menuItemContextSeparator2
            // 
            this.menuItemContextSeparator2.Index = 20;
            this.menuItemContextSeparator2.Text = "-";
            // 
            // menuItemContextSearch
            // 
            this.menuItemContextSearch.Index = 21;
            this.menuItemContextSearch.Text = "Search";
            this.menuItemContextSearch.Click += new System.EventHandler(this.menuItemContextSearch_Click);
            // 
            // menuItemContextContactNewGroup
            // 
            this.menuItemContextContactNewGroup.Index = 22;
            this.menuItemContextContactNewGroup.Text = "Add New Group";
            this.menuItemContextContactNewGroup.Click += new System.EventHandler(this.menuItemContextContactNewGroup_Click);
            // 
            // menuItemContextContactNewContact
            // 
            this.menuItemContextContactNewContact.Index = 23;
            this.menuItemContextContactNewContact.Text = "Add New Contact";
            this.menuItemContextContactNewContact.Click += new System.EventHandler(this.menuItemContextContactNewContact_Click);
            // 
            // menuItemContextContactDeleteContact
            // 
            this.menuItemContextContactDeleteContact.Index = 24;
            this.menuItemContextContactDeleteContact.Text = "Delete Contact";
            this.menuItemContextContactDeleteContact.Click += new System.EventHandler(this.menuItemContextContactDeleteContact_Click);
            // 
            // menuItemContextPhotoAlbum
            // 
            this.menuItemContextPhotoAlbum.Index = 25;
            this.menuItemContextPhotoAlbum.Text = "Create Photo  Album";
            this.menuItemContextPhotoAlbum.Click += new System.EventHandler(this.CreateMenuHandler);
            // 
            // menuItemContextPhotoCalendar
            // 
            this.menuItemContextPhotoCalendar.Index = 26;
            this.menuItemContextPhotoCalendar.Text = "Create Photo Calendar";
            this.menuItemContextPhotoCalendar.Click += new System.EventHandler(this.CreateMenuHandler);
            // 
            // menuItemContextGreetingCards
            // 
            this.menuItemContextGreetingCards.Index = 27;
            this.menuItemContextGreetingCards.Text = "Create Greeting Cards";
            this.menuItemContextGreetingCards.Click += new System.EventHandler(this.CreateMenuHandler);
            // 
            // menuItemContextPanorama
            // 
            this.menuItemContextPanorama.Index = 28;
            this.menuItemContextPanorama.Text = "Create Panorama";
            this.menuItemContextPanorama.Click += new System.EventHandler(this.CreateMenuHandler);
            // 
            // menuItemContextChangePhotoRating
            // 
            this.menuItemContextChangePhotoRating.Index = 29;
            this.menuItemContextChangePhotoRating.Text = "Change Photo Rating";
            this.menuItemContextChangePhotoRating.Click += new System.EventHandler(this.menuItemContextChangePhotoRating_Click);
            // 
            // menuItemContextShowAll
            // 
            this.menuItemContextShowAll.Index = 30;
            this.menuItemContextShowAll.Text = "Show All";
            this.menuItemContextShowAll.Click += new System.EventHandler(this.menuItemContextShowAll_Click);
            // 
            // menuItemContextShow5Stars
            // 
            this.menuItemContextShow5Stars.Index = 31;
            this.menuItemContextShow5Stars.Text = "Show 5 Star Photos";
            this.menuItemContextShow5Stars.Click += new System.EventHandler(this.menuItemContextShowAll_Click);
            // 
            // menuItemContextShow4Stars
            // 
            this.menuItemContextShow4Stars.Index = 32;
            this.menuItemContextShow4Stars.Text = "Show 4 and Above";
            this.menuItemContextShow4Stars.Click += new System.EventHandler(this.menuItemContextShowAll_Click);
            // 
            // menuItemContextShow3Stars
            // 
            this.menuItemContextShow3Stars.Index = 33;
            this.menuItemContextShow3Stars.Text = "Show 3 and Above";
            this.menuItemContextShow3Stars.Click += new System.EventHandler(this.menuItemContextShowAll_Click);
            // 
            // menuItemContextShow2Stars
            // 
            this.menuItemContextShow2Stars.Index = 34;
            this.menuItemContextShow2Stars.Text = "Show 2 and Above";
            this.menuItemContextShow2Stars.Click += new System.EventHandler(this.menuItemContextShowAll_Click);
            // 
            // menuItemContext4StarOnly
            // 
            this.menuItemContext4StarOnly.Index = 35;
            this.menuItemContext4StarOnly.Text = "Show 4 Star Only";
            this.menuItemContext4StarOnly.Click += new System.EventHandler(this.menuItemContextShowAll_Click);
            // 
            // menuItemContext3StarOnly
            // 
            this.menuItemContext3StarOnly.Index = 36;
            this.menuItemContext3StarOnly.Text = "Show 3 Star Only";
            this.menuItemContext3StarOnly.Click += new System.EventHandler(this.menuItemContextShowAll_Click);
            // 
            // menuItemContext2StarOnly
            // 
            this.menuItemContext2StarOnly.Index = 37;
            this.menuItemContext2StarOnly.Text = "Show 2 Star Only";
            this.menuItemContext2StarOnly.Click += new System.EventHandler(this.menuItemContextShowAll_Click);
            // 
            // menuItemContext1StarOnly
            // 
            this.menuItemContext1StarOnly.Index = 38;
            this.menuItemContext1StarOnly.Text = "Show 1 Star Only";
            this.menuItemContext1StarOnly.Click += new System.EventHandler(this.menuItemContextShowAll_Click);
            // 
            // menuItemContextBasicFixes
            // 
            this.menuItemContextBasicFixes.Index = 39;
            this.menuItemContextBasicFixes.Text = "Basic Fixes";
            this.menuItemContextBasicFixes.Click += new System.EventHandler(this.menuItemContextBasicFixes_Click);
            // 
            // menuItemContextAdvanceFixes
            // 
            this.menuItemContextAdvanceFixes.Index = 40;
            this.menuItemContextAdvanceFixes.Text = "Advance Fixes";
            this.menuItemContextAdvanceFixes.Click += new System.EventHandler(this.menuItemContextAdvanceFixes_Click);
            // 
            // menuItemContextMenuVariations
            // 
            this.menuItemContextMenuVariations.Index = 41;
            this.menuItemContextMenuVariations.Text = "Variations";
            this.menuItemContextMenuVariations.Click += new System.EventHandler(this.menuItemContextMenuVariations_Click);
            // 
            // menuItemContextMenuAdjustColor
            // 
            this.menuItemContextMenuAdjustColor.Index = 42;
            this.menuItemContextMenuAdjustColor.Text = "Adjust Color";
            this.menuItemContextMenuAdjustColor.Click += new System.EventHandler(this.menuItemContextMenuAdjustColor_Click);
            // 
            // menuItemContextMenuHistory
            // 
            this.menuItemContextMenuHistory.Index = 43;
            this.menuItemContextMenuHistory.Text = "&History";
            this.menuItemContextMenuHistory.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemContextSeparator3
            // 
            this.menuItemContextSeparator3.Index = 44;
            this.menuItemContextSeparator3.Text = "-";
            // 
            // menuItemContextSeparator4
            // 
            this.menuItemContextSeparator4.Index = 45;
            this.menuItemContextSeparator4.Text = "-";
            // 
            // menuItemContextMenuPlayVideoAudio
            // 
            this.menuItemContextMenuPlayVideoAudio.Index = 46;
            this.menuItemContextMenuPlayVideoAudio.Text = "Play Video or Audio";
            this.menuItemContextMenuPlayVideoAudio.Click += new System.EventHandler(this.ViewMenuHandler);
            // 
            // menuItemContextSeparator5
            // 
            this.menuItemContextSeparator5.Index = 47;
            this.menuItemContextSeparator5.Text = "-";
            // 
            // menuItemContextMenuAlbumViewer
            // 
            this.menuItemContextMenuAlbumViewer.Index = 48;
            this.menuItemContextMenuAlbumViewer.Text = "&Open in Album Viewer";
            this.menuItemContextMenuAlbumViewer.Click += new System.EventHandler(this.FileMenuHandler);
            // 
            // menuItemContextArtisticEffects
            // 
            this.menuItemContextArtisticEffects.Index = 49;
            this.menuItemContextArtisticEffects.Text = "Artistic Effects";
            this.menuItemContextArtisticEffects.Click += new System.EventHandler(this.menuItemContextArtisticEffects_Click);
            // 
            // menuItemContextMenuWallPaper
            // 
            this.menuItemContextMenuWallPaper.Index = 50;
            this.menuItemContextMenuWallPaper.Text = "Set as Desktop Wallpaper";
            this.menuItemContextMenuWallPaper.Click += new System.EventHandler(this.menuItemContextMenuWallPaper_Click);
            // 
            // menuItemContextSeparator6
            // 
            this.menuItemContextSeparator6.Index = 51;
            this.menuItemContextSeparator6.Text = "-";
            // 
            // toolBarButtonPrint
            // 
            this.toolBarButtonPrint.ImageIndex = 13;
            this.toolBarButtonPrint.Text = "Print";
            this.toolBarButtonPrint.ToolTipText = "Print";
            // 
            // toolBarButtonSep2
            // 
            this.toolBarButtonSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonOrganize
            // 
            this.toolBarButtonOrganize.ImageIndex = 12;
            this.toolBarButtonOrganize.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButtonOrganize.Text = "Organize";
            this.toolBarButtonOrganize.ToolTipText = "Go to organize view";
            // 
            // toolBarButtonCalendar
            // 
            this.toolBarButtonCalendar.ImageIndex = 6;
            this.toolBarButtonCalendar.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButtonCalendar.Text = "Calendar";
            this.toolBarButtonCalendar.ToolTipText = "Go to calendar view";
            // 
            // toolBarButtonSearch
            // 
            this.toolBarButtonSearch.ImageIndex = 7;
            this.toolBarButtonSearch.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButtonSearch.Text = "Search";
            this.toolBarButtonSearch.ToolTipText = "Go to search view";
            // 
            // toolBarButtonContact
            // 
            this.toolBarButtonContact.ImageIndex = 14;
            this.toolBarButtonContact.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButtonContact.Text = "Contact";
            this.toolBarButtonContact.ToolTipText = "Go to contact view";
            // 
            // imageListToolbar
            // 
            this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
            this.imageListToolbar.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // statusBarAlbum
            // 
            this.statusBarAlbum.Location = new System.Drawing.Point(0, 699);
            this.statusBarAlbum.Name = "statusBarAlbum";
            this.statusBarAlbum.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                               this.statusBarPanelLeft,
                                                                                               this.statusBarPanelCancel,
                                                                                               this.statusBarPanelRight});
            this.statusBarAlbum.ShowPanels = true;
            this.statusBarAlbum.Size = new System.Drawing.Size(896, 22);
            this.statusBarAlbum.TabIndex = 1;
            // 
            // statusBarPanelLeft
            // 
            this.statusBarPanelLeft.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelLeft.Width = 200;
            // 
            // statusBarPanelCancel
            // 
            this.statusBarPanelCancel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelCancel.MinWidth = ViewMedium;
            this.statusBarPanelCancel.Width = ViewMedium;
            // 
            // statusBarPanelRight
            // 
            this.statusBarPanelRight.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusBarPanelRight.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelRight.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelRight.Width = 605;
            // 
            // officeMenus
            // 
 
            this.officeMenus.ImageList = null;
            // 
            // EyefinderAlbum
            // 
            this.EyefinderAlbum.Controls.Add(this.navPaneContacts);
            this.EyefinderAlbum.Controls.Add(this.navPaneSearch);
            this.EyefinderAlbum.Controls.Add(this.navPaneCalendar);
            this.EyefinderAlbum.Controls.Add(this.navPaneOrganize);
            this.EyefinderAlbum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EyefinderAlbum.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.EyefinderAlbum.Location = new System.Drawing.Point(3, 16);
            this.EyefinderAlbum.Name = "EyefinderAlbum";
            this.EyefinderAlbum.PaneFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.EyefinderAlbum.SelectedPane = this.navPaneOrganize;
            this.EyefinderAlbum.ShowPanes = 4;
            this.EyefinderAlbum.Size = new System.Drawing.Size(194, 610);
            this.EyefinderAlbum.TabIndex = 0;
            this.EyefinderAlbum.SelectedPaneChanged += new System.EventHandler(this.EyefinderAlbum_SelectedPaneChanged);
            // 
            // navPaneContacts
            // 
            this.navPaneContacts.Controls.Add(this.textBoxSpeechAccuracy);
            this.navPaneContacts.Controls.Add(this.textBoxSpeechText);
            this.navPaneContacts.Controls.Add(this.MicVolume);
            this.navPaneContacts.Controls.Add(this.pictureBoxSpeech);
            this.navPaneContacts.Controls.Add(this.axAgent1);
            this.navPaneContacts.Controls.Add(this.xpButtonDeleteContact);
            this.navPaneContacts.Controls.Add(this.xpButtonAddNewContact);
            this.navPaneContacts.Controls.Add(this.xpButtonAddNewGroup);
            this.navPaneContacts.Controls.Add(this.textBoxFindContactName);
            this.navPaneContacts.Controls.Add(this.label1);
            this.navPaneContacts.Controls.Add(this.treeViewContact);
            this.navPaneContacts.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneContacts.LargeImage")));
            this.navPaneContacts.Location = new System.Drawing.Point(1, 25);
            this.navPaneContacts.Name = "navPaneContacts";
            this.navPaneContacts.Size = new System.Drawing.Size(192, 458);
            this.navPaneContacts.SmallImage = ((System.Drawing.Image)(resources.GetObject("navPaneContacts.SmallImage")));
            this.navPaneContacts.TabIndex = 3;
            this.navPaneContacts.Text = "Contacts";
            this.toolTipInfo.SetToolTip(this.navPaneContacts, "Contact View");
            // 
            // textBoxSpeechAccuracy
            // 
            this.textBoxSpeechAccuracy.BackColor = System.Drawing.Color.Navy;
            this.textBoxSpeechAccuracy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxSpeechAccuracy.Enabled = false;
            this.textBoxSpeechAccuracy.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.textBoxSpeechAccuracy.Location = new System.Drawing.Point(16, 250);
            this.textBoxSpeechAccuracy.Name = "textBoxSpeechAccuracy";
            this.textBoxSpeechAccuracy.Size = new System.Drawing.Size(168, 13);
            this.textBoxSpeechAccuracy.TabIndex = 44;
            this.textBoxSpeechAccuracy.Text = "Accuracy 0%";
            this.textBoxSpeechAccuracy.Visible = false;
            // 
            // textBoxSpeechText
            // 
            this.textBoxSpeechText.BackColor = System.Drawing.Color.Navy;
            this.textBoxSpeechText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxSpeechText.Enabled = false;
            this.textBoxSpeechText.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.textBoxSpeechText.Location = new System.Drawing.Point(16, 234);
            this.textBoxSpeechText.Name = "textBoxSpeechText";
            this.textBoxSpeechText.Size = new System.Drawing.Size(168, 13);
            this.textBoxSpeechText.TabIndex = 43;
            this.textBoxSpeechText.Text = "textBoxSpeechText";
            this.textBoxSpeechText.Visible = false;
            // 
            // MicVolume
            // 
            this.MicVolume.Enabled = false;
            this.MicVolume.Location = new System.Drawing.Point(16, 210);
            this.MicVolume.Name = "MicVolume";
            this.MicVolume.Size = new System.Drawing.Size(168, 16);
            this.MicVolume.TabIndex = 41;
            this.MicVolume.Visible = false;
            // 
            // pictureBoxSpeech
            // 
            this.pictureBoxSpeech.BackColor = System.Drawing.Color.Navy;
            this.pictureBoxSpeech.Enabled = false;
            this.pictureBoxSpeech.Location = new System.Drawing.Point(4, 194);
            this.pictureBoxSpeech.Name = "pictureBoxSpeech";
            this.pictureBoxSpeech.Size = new System.Drawing.Size(184, 72);
            this.pictureBoxSpeech.TabIndex = 42;
            this.pictureBoxSpeech.TabStop = false;
            this.pictureBoxSpeech.Visible = false;
            // 
            // axAgent1
            // 
            this.axAgent1.ContainingControl = this;
            this.axAgent1.Enabled = true;
            this.axAgent1.Location = new System.Drawing.Point(144, 304);
            this.axAgent1.Name = "axAgent1";
            this.axAgent1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAgent1.OcxState")));
            this.axAgent1.Size = new System.Drawing.Size(32, 32);
            this.axAgent1.TabIndex = 40;
            this.axAgent1.TabStop = false;
            this.axAgent1.Visible = false;
            // 
            // xpButtonDeleteContact
            // 
            this.xpButtonDeleteContact.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonDeleteContact.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonDeleteContact.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonDeleteContact.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resizable;
            this.xpButtonDeleteContact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonDeleteContact.ImageIndex = 30;
            this.xpButtonDeleteContact.ImageList = this.imageListIcons;
            this.xpButtonDeleteContact.Location = new System.Drawing.Point(24, 352);
            this.xpButtonDeleteContact.Name = "xpButtonDeleteContact";
            this.xpButtonDeleteContact.Pressed = false;
            this.xpButtonDeleteContact.Size = new System.Drawing.Size(112, 23);
            this.xpButtonDeleteContact.TabIndex = 39;
            this.xpButtonDeleteContact.Text = "Delete Contact";
            this.xpButtonDeleteContact.Type = BrileTor.ExtendedInterface.ButtonType.ResizeButton;
            this.xpButtonDeleteContact.Click += new System.EventHandler(this.xpButtonDeleteContact_Click);
            // 
            // xpButtonAddNewContact
            // 
            this.xpButtonAddNewContact.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddNewContact.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddNewContact.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddNewContact.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resizable;
            this.xpButtonAddNewContact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddNewContact.ImageIndex = 27;
            this.xpButtonAddNewContact.ImageList = this.imageListIcons;
            this.xpButtonAddNewContact.Location = new System.Drawing.Point(24, 320);
            this.xpButtonAddNewContact.Name = "xpButtonAddNewContact";
            this.xpButtonAddNewContact.Pressed = false;
            this.xpButtonAddNewContact.Size = new System.Drawing.Size(112, 23);
            this.xpButtonAddNewContact.TabIndex = 7;
            this.xpButtonAddNewContact.Text = "Add New Contact";
            this.xpButtonAddNewContact.Type = BrileTor.ExtendedInterface.ButtonType.ResizeButton;
            this.xpButtonAddNewContact.Click += new System.EventHandler(this.xpButtonAddNewContact_Click);
            // 
            // xpButtonAddNewGroup
            // 
            this.xpButtonAddNewGroup.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddNewGroup.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddNewGroup.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddNewGroup.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resizable;
            this.xpButtonAddNewGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddNewGroup.ImageIndex = 28;
            this.xpButtonAddNewGroup.ImageList = this.imageListIcons;
            this.xpButtonAddNewGroup.Location = new System.Drawing.Point(24, 288);
            this.xpButtonAddNewGroup.Name = "xpButtonAddNewGroup";
            this.xpButtonAddNewGroup.Pressed = false;
            this.xpButtonAddNewGroup.Size = new System.Drawing.Size(112, 23);
            this.xpButtonAddNewGroup.TabIndex = 6;
            this.xpButtonAddNewGroup.Text = "Add New Group";
            this.xpButtonAddNewGroup.Type = BrileTor.ExtendedInterface.ButtonType.ResizeButton;
            this.xpButtonAddNewGroup.Visible = false;
            this.xpButtonAddNewGroup.Click += new System.EventHandler(this.xpButtonAddNewGroup_Click);
            // 
            // textBoxFindContactName
            // 
            this.textBoxFindContactName.Location = new System.Drawing.Point(8, 416);
            this.textBoxFindContactName.Name = "textBoxFindContactName";
            this.textBoxFindContactName.Size = new System.Drawing.Size(152, 20);
            this.textBoxFindContactName.TabIndex = 5;
            this.textBoxFindContactName.Text = "";
            this.textBoxFindContactName.TextChanged += new System.EventHandler(this.textBoxFindContactName_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 392);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "Type name or select from list:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // treeViewContact
            // 
            this.treeViewContact.AllowDrop = true;
            this.treeViewContact.BackColor = System.Drawing.SystemColors.Control;
            this.treeViewContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeViewContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.treeViewContact.ForeColor = System.Drawing.Color.Navy;
            this.treeViewContact.FullRowSelect = true;
            this.treeViewContact.HideSelection = false;
            this.treeViewContact.HotTracking = true;
            this.treeViewContact.ImageList = this.imageListIcons;
            this.treeViewContact.LabelEdit = true;
            this.treeViewContact.Location = new System.Drawing.Point(0, 0);
            this.treeViewContact.Name = "treeViewContact";
            this.treeViewContact.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                                                                                         new System.Windows.Forms.TreeNode("Contact List", 48, 48)});
            this.treeViewContact.Size = new System.Drawing.Size(192, 280);
            this.treeViewContact.TabIndex = 3;
            this.treeViewContact.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewContact_AfterSelect);
            // 
            // navPaneSearch
            // 
            this.navPaneSearch.Controls.Add(this.buttonCancel);
            this.navPaneSearch.Controls.Add(this.xpButtonSearch);
            this.navPaneSearch.Controls.Add(this.checkBoxCaseSensitive);
            this.navPaneSearch.Controls.Add(this.textBoxSearchText);
            this.navPaneSearch.Controls.Add(this.groupBox4);
            this.navPaneSearch.Controls.Add(this.groupBox3);
            this.navPaneSearch.Controls.Add(this.groupBox2);
            this.navPaneSearch.Controls.Add(this.groupBox1);
            this.navPaneSearch.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneSearch.LargeImage")));
            this.navPaneSearch.Location = new System.Drawing.Point(1, 25);
            this.navPaneSearch.Name = "navPaneSearch";
            this.navPaneSearch.Size = new System.Drawing.Size(192, 458);
            this.navPaneSearch.SmallImage = ((System.Drawing.Image)(resources.GetObject("navPaneSearch.SmallImage")));
            this.navPaneSearch.TabIndex = 4;
            this.navPaneSearch.Text = "Search";
            this.toolTipInfo.SetToolTip(this.navPaneSearch, "Search View");
            // 
            // buttonCancel
            // 
            this.buttonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.buttonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.buttonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.buttonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resizable;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.ImageIndex = 8;
            this.buttonCancel.ImageList = this.imageListButton;
            this.buttonCancel.Location = new System.Drawing.Point(80, 448);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Pressed = false;
            this.buttonCancel.TabIndex = 27;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Type = BrileTor.ExtendedInterface.ButtonType.ResizeButton;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // imageListButton
            // 
            this.imageListButton.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // xpButtonSearch
            // 
            this.xpButtonSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonSearch.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonSearch.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonSearch.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resizable;
            this.xpButtonSearch.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.xpButtonSearch.ImageIndex = 6;
            this.xpButtonSearch.ImageList = this.imageListIcons;
            this.xpButtonSearch.Location = new System.Drawing.Point(88, 416);
            this.xpButtonSearch.Name = "xpButtonSearch";
            this.xpButtonSearch.Pressed = false;
            this.xpButtonSearch.TabIndex = 26;
            this.xpButtonSearch.Text = "Search";
            this.xpButtonSearch.Type = BrileTor.ExtendedInterface.ButtonType.ResizeButton;
            this.xpButtonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // checkBoxCaseSensitive
            // 
            this.checkBoxCaseSensitive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxCaseSensitive.Location = new System.Drawing.Point(8, 352);
            this.checkBoxCaseSensitive.Name = "checkBoxCaseSensitive";
            this.checkBoxCaseSensitive.TabIndex = 25;
            this.checkBoxCaseSensitive.Text = "Case Sensitive";
            this.checkBoxCaseSensitive.CheckedChanged += new System.EventHandler(this.checkBoxCaseSensitive_CheckedChanged);
            // 
            // textBoxSearchText
            // 
            this.textBoxSearchText.Location = new System.Drawing.Point(8, 384);
            this.textBoxSearchText.Name = "textBoxSearchText";
            this.textBoxSearchText.Size = new System.Drawing.Size(160, 20);
            this.textBoxSearchText.TabIndex = 24;
            this.textBoxSearchText.Text = "search text";
            this.textBoxSearchText.TextChanged += new System.EventHandler(this.textBoxSearchText_TextChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkedListBoxFolders);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(8, 208);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(160, 136);
            this.groupBox4.TabIndex = 19;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Search In";
            // 
            // checkedListBoxFolders
            // 
            this.checkedListBoxFolders.CheckOnClick = true;
            this.checkedListBoxFolders.ImageList = this.imageListIcons;
            this.checkedListBoxFolders.Location = new System.Drawing.Point(8, 24);
            this.checkedListBoxFolders.Name = "checkedListBoxFolders";
            this.checkedListBoxFolders.Size = new System.Drawing.Size(144, 94);
            this.checkedListBoxFolders.TabIndex = 16;
            this.checkedListBoxFolders.ThreeDCheckBoxes = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBoxToDay);
            this.groupBox3.Controls.Add(this.comboBoxToMonth);
            this.groupBox3.Controls.Add(this.textBoxToYear);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(8, 64);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(160, 48);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "End Date";
            // 
            // comboBoxToDay
            // 
            this.comboBoxToDay.Location = new System.Drawing.Point(112, 16);
            this.comboBoxToDay.Name = "comboBoxToDay";
            this.comboBoxToDay.Size = new System.Drawing.Size(40, 21);
            this.comboBoxToDay.TabIndex = 8;
            this.comboBoxToDay.Text = "31";
            this.comboBoxToDay.SelectedIndexChanged += new System.EventHandler(this.comboBoxToDay_SelectedIndexChanged);
            // 
            // comboBoxToMonth
            // 
            this.comboBoxToMonth.Location = new System.Drawing.Point(56, 16);
            this.comboBoxToMonth.Name = "comboBoxToMonth";
            this.comboBoxToMonth.Size = new System.Drawing.Size(48, 21);
            this.comboBoxToMonth.TabIndex = 7;
            this.comboBoxToMonth.Text = "Jan";
            this.comboBoxToMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxToMonth_SelectedIndexChanged);
            // 
            // textBoxToYear
            // 
            this.textBoxToYear.Location = new System.Drawing.Point(8, 16);
            this.textBoxToYear.Name = "textBoxToYear";
            this.textBoxToYear.Size = new System.Drawing.Size(40, 20);
            this.textBoxToYear.TabIndex = 6;
            this.textBoxToYear.Text = "2004";
            this.textBoxToYear.TextChanged += new System.EventHandler(this.textBoxToYear_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBoxFromDay);
            this.groupBox2.Controls.Add(this.comboBoxFromMonth);
            this.groupBox2.Controls.Add(this.textBoxFromYear);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(160, 48);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Start Date";
            // 
            // comboBoxFromDay
            // 
            this.comboBoxFromDay.Location = new System.Drawing.Point(112, 16);
            this.comboBoxFromDay.Name = "comboBoxFromDay";
            this.comboBoxFromDay.Size = new System.Drawing.Size(40, 21);
            this.comboBoxFromDay.TabIndex = 8;
            this.comboBoxFromDay.Text = "31";
            this.comboBoxFromDay.SelectedIndexChanged += new System.EventHandler(this.comboBoxFromDay_SelectedIndexChanged);
            // 
            // comboBoxFromMonth
            // 
            this.comboBoxFromMonth.Location = new System.Drawing.Point(56, 16);
            this.comboBoxFromMonth.Name = "comboBoxFromMonth";
            this.comboBoxFromMonth.Size = new System.Drawing.Size(48, 21);
            this.comboBoxFromMonth.TabIndex = 7;
            this.comboBoxFromMonth.Text = "Jan";
            this.comboBoxFromMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxFromMonth_SelectedIndexChanged);
            // 
            // textBoxFromYear
            // 
            this.textBoxFromYear.Location = new System.Drawing.Point(8, 16);
            this.textBoxFromYear.Name = "textBoxFromYear";
            this.textBoxFromYear.Size = new System.Drawing.Size(40, 20);
            this.textBoxFromYear.TabIndex = 6;
            this.textBoxFromYear.Text = "2004";
            this.textBoxFromYear.TextChanged += new System.EventHandler(this.textBoxFromYear_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonDailyNodes);
            this.groupBox1.Controls.Add(this.radioButtonFileName);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 120);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(160, 80);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search By";
            // 
            // radioButtonDailyNodes
            // 
            this.radioButtonDailyNodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonDailyNodes.Location = new System.Drawing.Point(16, 48);
            this.radioButtonDailyNodes.Name = "radioButtonDailyNodes";
            this.radioButtonDailyNodes.TabIndex = 1;
            this.radioButtonDailyNodes.Text = "Daily Notes";
            // 
            // radioButtonFileName
            // 
            this.radioButtonFileName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonFileName.Location = new System.Drawing.Point(16, 16);
            this.radioButtonFileName.Name = "radioButtonFileName";
            this.radioButtonFileName.TabIndex = 0;
            this.radioButtonFileName.Text = "Filename";
            // 
            // navPaneCalendar
            // 
            this.navPaneCalendar.Controls.Add(this.label35);
            this.navPaneCalendar.Controls.Add(this.xpButtonAddHolidays);
            this.navPaneCalendar.Controls.Add(this.checkedListBoxHolidays);
            this.navPaneCalendar.Controls.Add(this.calendarAlbum);
            this.navPaneCalendar.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneCalendar.LargeImage")));
            this.navPaneCalendar.Location = new System.Drawing.Point(1, 25);
            this.navPaneCalendar.Name = "navPaneCalendar";
            this.navPaneCalendar.Size = new System.Drawing.Size(192, 458);
            this.navPaneCalendar.SmallImage = ((System.Drawing.Image)(resources.GetObject("navPaneCalendar.SmallImage")));
            this.navPaneCalendar.TabIndex = 5;
            this.navPaneCalendar.Text = "Calendar";
            this.toolTipInfo.SetToolTip(this.navPaneCalendar, "Calendar View");
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(8, 312);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(160, 32);
            this.label35.TabIndex = 3;
            this.label35.Text = "Select locations whose holidays you would like to add";
            // 
            // xpButtonAddHolidays
            // 
            this.xpButtonAddHolidays.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddHolidays.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddHolidays.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddHolidays.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resizable;
            this.xpButtonAddHolidays.Location = new System.Drawing.Point(40, 432);
            this.xpButtonAddHolidays.Name = "xpButtonAddHolidays";
            this.xpButtonAddHolidays.Pressed = false;
            this.xpButtonAddHolidays.Size = new System.Drawing.Size(88, 23);
            this.xpButtonAddHolidays.TabIndex = 2;
            this.xpButtonAddHolidays.Text = "&Import Holidays";
            this.xpButtonAddHolidays.Type = BrileTor.ExtendedInterface.ButtonType.ResizeButton;
            this.xpButtonAddHolidays.Click += new System.EventHandler(this.xpButtonAddHolidays_Click);
            // 
            // checkedListBoxHolidays
            // 
            this.checkedListBoxHolidays.Location = new System.Drawing.Point(8, 344);
            this.checkedListBoxHolidays.Name = "checkedListBoxHolidays";
            this.checkedListBoxHolidays.Size = new System.Drawing.Size(152, 79);
            this.checkedListBoxHolidays.TabIndex = 1;
            this.checkedListBoxHolidays.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHolidays_ItemCheck);
            // 
            // calendarAlbum
            // 
            this.calendarAlbum.CalendarDimensions = new System.Drawing.Size(1, 2);
            this.calendarAlbum.Dock = System.Windows.Forms.DockStyle.Top;
            this.calendarAlbum.Location = new System.Drawing.Point(0, 0);
            this.calendarAlbum.Name = "calendarAlbum";
            this.calendarAlbum.ScrollChange = 1;
            this.calendarAlbum.TabIndex = 0;
            this.calendarAlbum.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.calendarAlbum_DateSelected);
            this.calendarAlbum.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.calendarAlbum_DateChanged);
            // 
            // navPaneOrganize
            // 
            this.navPaneOrganize.Controls.Add(this.treeViewPhotoList);
            this.navPaneOrganize.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneOrganize.LargeImage")));
            this.navPaneOrganize.Location = new System.Drawing.Point(1, 25);
            this.navPaneOrganize.Name = "navPaneOrganize";
            this.navPaneOrganize.Size = new System.Drawing.Size(192, 458);
            this.navPaneOrganize.SmallImage = ((System.Drawing.Image)(resources.GetObject("navPaneOrganize.SmallImage")));
            this.navPaneOrganize.TabIndex = 6;
            this.navPaneOrganize.Text = "Organize";
            this.toolTipInfo.SetToolTip(this.navPaneOrganize, "Organize View");
            // 
            // treeViewPhotoList
            // 
            this.treeViewPhotoList.AllowDrop = true;
            this.treeViewPhotoList.BackColor = System.Drawing.SystemColors.Control;
            this.treeViewPhotoList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.treeViewPhotoList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPhotoList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.treeViewPhotoList.ForeColor = System.Drawing.Color.Navy;
            this.treeViewPhotoList.HotTracking = true;
            this.treeViewPhotoList.ImageList = this.imageListIcons;
            this.treeViewPhotoList.LabelEdit = true;
            this.treeViewPhotoList.Location = new System.Drawing.Point(0, 0);
            this.treeViewPhotoList.Name = "treeViewPhotoList";
            this.treeViewPhotoList.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                                                                                          new System.Windows.Forms.TreeNode("My Photo List", 8, 8),
                                                                                          new System.Windows.Forms.TreeNode("Auto Photo List", 9, 9),
                                                                                          new System.Windows.Forms.TreeNode("Audio Video", 69, 69),
                                                                                          new System.Windows.Forms.TreeNode("New Photos", 52, 52),
                                                                                          new System.Windows.Forms.TreeNode("Search Results", 16, 16),
                                                                                          new System.Windows.Forms.TreeNode("Recycle Bin", 14, 14)});
            this.treeViewPhotoList.ShowLines = false;
            this.treeViewPhotoList.Size = new System.Drawing.Size(192, 458);
            this.treeViewPhotoList.TabIndex = 2;
            this.treeViewPhotoList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewPhotoList_MouseDown);
            this.treeViewPhotoList.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewPhotoList_AfterExpand);
            this.treeViewPhotoList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewPhotoList_MouseUp);
            this.treeViewPhotoList.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewPhotoList_DragOver);
            this.treeViewPhotoList.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewPhotoList_AfterLabelEdit);
            this.treeViewPhotoList.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewPhotoList_DragEnter);
            this.treeViewPhotoList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeViewPhotoList_MouseMove);
            this.treeViewPhotoList.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewPhotoList_BeforeLabelEdit);
            this.treeViewPhotoList.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewPhotoList_DragDrop);
            // 
            // splitterVertical
            // 
            this.splitterVertical.AnimationDelay = 20;
            this.splitterVertical.AnimationStep = 20;
            this.splitterVertical.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.splitterVertical.ControlToHide = this.groupBoxLeft;
            this.splitterVertical.ExpandParentForm = false;
            this.splitterVertical.Location = new System.Drawing.Point(200, 70);
            this.splitterVertical.Name = "splitterVertical";
            this.splitterVertical.TabIndex = 11;
            this.splitterVertical.TabStop = false;
            this.splitterVertical.UseAnimations = false;
            this.splitterVertical.VisualStyle = BrileTor.ExtendedSplitter.VisualStyles.XP;
            this.splitterVertical.Click += new System.EventHandler(this.splitterVertical_Click);
            this.splitterVertical.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterVertical_SplitterMoved);
            // 
            // groupBoxLeft
            // 
            this.groupBoxLeft.Controls.Add(this.EyefinderAlbum);
            this.groupBoxLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxLeft.Location = new System.Drawing.Point(0, 70);
            this.groupBoxLeft.Name = "groupBoxLeft";
            this.groupBoxLeft.Size = new System.Drawing.Size(200, 629);
            this.groupBoxLeft.TabIndex = ViewSmall;
            this.groupBoxLeft.TabStop = false;
            // 
            // statusBarFilename
            // 
            this.statusBarFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.statusBarFilename.Location = new System.Drawing.Point(3, 168);
            this.statusBarFilename.Name = "statusBarFilename";
            this.statusBarFilename.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                                  this.statusBarPanelFilename,
                                                                                                  this.statusBarPanelStars,
                                                                                                  this.statusBarPanelFileSize});
            this.statusBarFilename.ShowPanels = true;
            this.statusBarFilename.Size = new System.Drawing.Size(644, 22);
            this.statusBarFilename.TabIndex = 6;
            this.toolTipInfo.SetToolTip(this.statusBarFilename, "Full photo file name");
            // 
            // statusBarPanelFilename
            // 
            this.statusBarPanelFilename.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelFilename.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelFilename.MinWidth = 80;
            this.statusBarPanelFilename.ToolTipText = "Full file name";
            this.statusBarPanelFilename.Width = 358;
            // 
            // statusBarPanelStars
            // 
            this.statusBarPanelStars.MinWidth = 70;
            this.statusBarPanelStars.Width = 70;
            // 
            // statusBarPanelFileSize
            // 
            this.statusBarPanelFileSize.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
        }
    }
}
