/*
 * Declares the photo album window's nested types: enums for menu state, focus, view kind and
 * image-list positions, and small view classes that keep each view's selection, search and layout
 * values under a ViewState tag. It also handles the contact-search box, the contact-list
 * double-click, holiday selection, the tray-icon menu, help requests, calendar cell double-clicks
 * and the video menu popup, sharing form fields such as options and fileLogger. Every handler's
 * exceptions go to fileLogger rather than out of the handler. Shutdown shows a form on its own
 * thread and closes it from another.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Diagnostics;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoDialog;
using BrileTor.PhotoBrowser;
using OpenLicense;
using System.Runtime.CompilerServices;
using System.Threading;
using GlacialComponents;
using GlacialComponents.Controls;
using System.Net.Sockets;

namespace BrileTor.PhotoAlbum
{
	public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
	{    
		private struct command 
		{ 
			public String ruleName; 
			public String phrase; 
		} 

		/// <summary>
		/// Values are explicit, 0 through 9, so MenuStateNone is also what an unset field of this
		/// type holds.
		/// </summary>
		private enum ContextMenuState
		{
			MenuStateNone = 0,
			MenuStateAddPhoto  = 1,
			MenuStateRecycleBin  = 2,
			MenuStateTreeView = 3,
			MenuStateListView = 4,
			MenuStatePhotoPreview = 5,
			MenuStateContactView = 6,
			MenuStateAddFrame = 7,
			MenuStateShowAll = 8,
			MenuStateFixPhotos = 9,
		};

		/// <summary>
		/// None is 0, so a field of this type that was never assigned means no control has focus.
		/// </summary>
		private enum FocusedControl
		{
			None = 0,
			TreeView,
			ListView,
			PhotoPreview,
			ContactView,
		}

		/// <summary>
		/// Each PhotoView subclass sets its own member in its constructor, which makes this value
		/// identify the concrete view.
		/// </summary>
		public enum ViewState
		{
			Organize = 0,
			Calendar,
			Search,
			Contacts,
		}

		/// <summary>
		/// Values are implicit and count up from BackView = 0, so MyPhotoListFolder is 8; inserting
		/// or reordering a member shifts every later value, including the ones NodeImage copies.
		/// </summary>
		private enum ImageIndex
		{
			BackView = 0,
			ForwardView,
			View,
			Camera,
			Scanner,
			Folder,
			Search,
			AddPhoto,
			MyPhotoListFolder,
			AutoPhotoListFolder,
			NonEditalbeFolder,
			EditableFolder,
			TreeNodeItem,
			DeletedItem,
			RecycleBinFolder,
			RecycleBinFullFolder,
			SearchResultFolder,
			DeletedFolder,
			Favorite,
			People,
			Places,
			Events,
			Binocula,
			Options,
			PageSetup,
			Print,
			Calendar,
			User,
			Group,
			UserAdd,
			UserDelete,
			UserEdit,
			FixPhoto,
			ShowAll,
			Organize,
			BriefCase,
			Property,
			NewFolder,
			DeleteFolder,
			Cut,
			Delete,
			Copy,
			Paste,
			Undo,
			Redo,
			Exit,
			YearFolder,
			SendToFolder,
			Contacts,
			FullScreen,
			Refresh,
			SlideShow,
			NewPhotoFolder,
			NewUser,
			Email,
			Edit,
			Attach,
			PhotoAlbum,
			PhotoBackground,
			PhotoFrame,
			PhotoCalendar,
			PhotoGreeting,
			BackupToFile,
			RestoreFromFile,
			BackupToCD,
			RestoreFromCD,
			Histogram,
			AudioFolder,
			VideoFolder,
			MultimediaFolder,
			Video,
			Audio,
			History,
			Information,
            Help,
            Explorer,
            Reconnect,
            ColorTools,
            ColorBalance,
            HSL,
            Clone,
            Shadow,
            Crop,
            ContactSheet,
		};

		/// <summary>
		/// Kinds of tree node, told apart by the node's icon (an ImageIndex value).
		/// </summary>
		private enum NodeImage
		{
			/// <summary>
			/// Each member takes its ImageIndex's number, so MyPhoto is 8 and RecycleBin is 14;
			/// TreeNodeItem (12) has no NodeImage member.
			/// </summary>
			MyPhoto = ImageIndex.MyPhotoListFolder,
			MyAutoPhoto = ImageIndex.AutoPhotoListFolder,
			PhotoFolder = ImageIndex.NonEditalbeFolder,
			UserCreatedFolder = ImageIndex.EditableFolder,
			DeletedBin = ImageIndex.DeletedItem,
			RecycleBin = ImageIndex.RecycleBinFolder,
			DeletedPhotoFolder = ImageIndex.RecycleBinFullFolder,
			SearchFolder = ImageIndex.SearchResultFolder,
			DeletedFolder = ImageIndex.DeletedFolder,
			MyTag = ImageIndex.Favorite,
			Faces = ImageIndex.People,
			Address = ImageIndex.Places,
			Timeline = ImageIndex.Events,
			Calendar = ImageIndex.YearFolder,
			History = ImageIndex.History,
			SlideShow = ImageIndex.SlideShow,
			PhotoAlbumFolder = ImageIndex.PhotoAlbum,
			Contact = ImageIndex.Contacts,
			ContactGroup = ImageIndex.Group,
		}

		private delegate bool InitializePhotoPropertiesDelegate(string xmlFileName);

		public struct PhotoStuct
		{
			public int Year;
			public int Month;
			public int Day;
			public string FilePath;
		}

		/// <summary>
		/// Sequential layout keeps the fields in the Win32 SHELLEXECUTEINFO order, and CharSet.Auto
		/// marshals the strings in the platform's native width; cbSize is meant to hold the
		/// marshalled size of this struct.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct SHELLEXECUTEINFO
		{
			public int cbSize;
			public uint fMask;
			public IntPtr hwnd;
			public string lpVerb;
			public string lpFile;
			public string lpParameters;
			public string lpDirectory;
			public int nShow;
			public IntPtr hInstApp;
			public int lpIDList;
			public string lpClass;
			public IntPtr hkeyClass;
			public int dwHotKey;
			public IntPtr hIcon;
			public IntPtr hProcess;
		}

		/// <summary>
		/// Holds only the view tag; subclasses set it in their constructors and add their own
		/// state.
		/// </summary>
		internal abstract class PhotoView
		{
			private ViewState _viewState;

			public PhotoView()
			{
			}

			public ViewState ViewState
			{
				get
				{
					return _viewState;
				}
				set
				{
					_viewState = value;
				}
			}
		}

		/// <summary>
		/// ViewSize starts at ViewSizeNormal and TrackerHeight at 0 until a caller stores other
		/// values.
		/// </summary>
		internal class OrganizeView : PhotoView
		{
			private	TreeNode		_selectedNode;
			private	PhotoAlbumDocument _photoDoc;
			private ViewSize _viewSize = ViewSize.ViewSizeNormal;
			private int _trackerHeight;

			public OrganizeView()
			{
				this.ViewState = ViewState.Organize;
			}

			public ViewSize ViewSize
			{
				get
				{
					return _viewSize;
				}
				set
				{
					_viewSize = value;
				}
			}

			public TreeNode SelectedNode
			{
				get
				{
					return _selectedNode;
				}
				set
				{
					_selectedNode = value;
				}
			}

			public int TrackerHeight
			{
				get
				{
					return _trackerHeight;
				}
				set
				{
					_trackerHeight = value;
				}
			}
				
			public PhotoAlbumDocument PhotoDoc
			{
				get
				{
					return _photoDoc;
				}
				set
				{
					_photoDoc = value;
				}
			}
		}

		internal class CalendarView : PhotoView
		{
			public CalendarView()
			{
				this.ViewState = ViewState.Calendar;
			}

			/// <summary>
			/// Zero ticks is DateTime.MinValue, which is what an unset selection start or end reads
			/// as.
			/// </summary>
			private DateTime _selectionStart = new DateTime(0);
			private DateTime _selectionEnd = new DateTime(0);
			public DateTime SelectiontStart
			{
				get
				{
					return _selectionStart;
				}
				set
				{
					_selectionStart = value;
				}
			}

			public DateTime SelecttionEnd
			{
				get
				{
					return _selectionEnd;
				}
				set
				{
					_selectionEnd = value;
				}
			}

			/// <summary>
			/// Stays null until assigned, unlike SearchView, whose constructor creates an empty
			/// list.
			/// </summary>
			private System.Collections.ArrayList _photoList;
			public System.Collections.ArrayList PhotoList
			{
				get
				{
					return _photoList;
				}
				set
				{
					_photoList = value;
				}
			}
		}

		internal class ContactView : PhotoView
		{
			public ContactView()
			{
				this.ViewState = ViewState.Contacts;
			}
		}
		
		internal class SearchView : PhotoView
		{
			private DateTime _searchStart = new DateTime(0);
			private DateTime _searchEnd = new DateTime(0);
			private System.Collections.ArrayList _photoList;
			private string _searchText;
			private bool _searchFileNames = false;
			private ViewSize _viewSize = ViewSize.ViewSizeNormal;
			private int _trackerHeight;

			public SearchView()
			{
				this.ViewState = ViewState.Search;
				// Creating the list here lets callers read PhotoList.Count before any search has
				// run.
				_photoList = new System.Collections.ArrayList();
			}

			public DateTime SearchStart
			{
				get
				{
					return _searchStart;
				}
				set
				{
					_searchStart = value;
				}
			}

			public DateTime SearchEnd
			{
				get
				{
					return _searchEnd;
				}
				set
				{
					_searchEnd = value;
				}
			}

			public string SearchText
			{
				get
				{
					return _searchText;
				}
				set
				{
					_searchText = value;
				}
			}

			public bool SearchFileNames
			{
				get
				{
					return _searchFileNames;
				}
				set
				{
					_searchFileNames = value;
				}
			}

			public ViewSize ViewSize
			{
				get
				{
					return _viewSize;
				}
				set
				{
					_viewSize = value;
				}
			}

			public int TrackerHeight
			{
				get
				{
					return _trackerHeight;
				}
				set
				{
					_trackerHeight = value;
				}
			}

			public ArrayList PhotoList
			{
				get
				{
					return _photoList;
				}
				set
				{
					_photoList = value;
				}
			}
		}

        /// <summary>
        /// Selects the single contact whose name column (sub-item 1) contains the typed text
        /// nearest its start. For example, typing "an" against "Anna" (match at 0) and "Dan" (match
        /// at 1) selects Anna.
        /// </summary>
        private void textBoxAllContactsSearch_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Returning before the Clear below leaves the previous selection in place when the
				// box is emptied.
				if(textBoxAllContactsSearch.Text.Length == 0)
					return;
				int i=0;

				GlacialComponents.Controls.GLItem wItemSelected = null;
				// Starting at int.MaxValue lets any first match win; a lower IndexOf later
				// replaces it.
				int Weight = int.MaxValue;
                
				glacialListAllContacts.SelectedItems.Clear();

				for(i = 0; i<glacialListAllContacts.Items.Count; i++ )
				{
					GlacialComponents.Controls.GLItem wItem = glacialListAllContacts.Items[i];
					string ListItemName = wItem.SubItems[1].Text;
					string ToFind = textBoxAllContactsSearch.Text;
			
					
					// Upper-casing both strings makes the match ignore case.
					ListItemName = ListItemName.ToUpper();
					ToFind = ToFind.ToUpper();
					int ItemWeight = ListItemName.IndexOf(ToFind);
					// The strict comparison keeps the earlier item on a tie, so with two names
					// both matching at 0 the first in the list wins.
					if(ItemWeight > -1 && Weight > ItemWeight)
					{
						Weight = ItemWeight;
						wItemSelected = wItem;
					}
				}
			
				// If nothing matched, the list is left with no selection because of the Clear
				// above.
				if (wItemSelected != null)
				{
					wItemSelected.Selected = true;
                    glacialListAllContacts.Invalidate(true);
				}
			}
			catch(Exception ex)
			{
                // Full details are logged at Debug and a short line at Exception; the exception is
                // not rethrown.
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:textBoxAllContactsSearch_TextChanged - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:textBoxAllContactsSearch_TextChanged - Error");
			}
		}

		/// <summary>
		/// Acts only when exactly one item is selected; the item's Tag is cast to PhotoContact, and
		/// a failed cast is caught and logged below.
		/// </summary>
		private void glacialListAllContacts_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if (glacialListAllContacts.SelectedItems.Count == 1)
				{	
					GlacialComponents.Controls.GLItem selectedItem = (GlacialComponents.Controls.GLItem) glacialListAllContacts.SelectedItems[0];
					PhotoContact selectContact = (PhotoContact)selectedItem.Tag;
					// Only a contact of type User is shown with the background flag set.
					bool bShowGackGround = false;
					if(selectContact.Type == ContactType.User)
						bShowGackGround = true;
					NewContactForm newContactForm = new NewContactForm(selectContact, bShowGackGround);
					newContactForm.Text = "Show Contacts";
					newContactForm.ShowDialog();
				}
			}
			catch(Exception ex)
			{
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:glacialListAllContacts_DoubleClick - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:glacialListAllContacts_DoubleClick - Error");
			}
		}

        /// <summary>
        /// Copies the checked items' text into options.Holidays, writes options to the registry,
        /// then refreshes the calendar. The button stays disabled until ItemCheck enables it again.
        /// </summary>
        private void xpButtonAddHolidays_Click(object sender, System.EventArgs e)
        {
            int i;
            string[] holidayIds
                = new string[checkedListBoxHolidays.CheckedItems.Count];
            for (i = 0; i < checkedListBoxHolidays.CheckedItems.Count; ++i)
            {
                holidayIds[i] = checkedListBoxHolidays.CheckedItems[i].ToString();
            }
            options.Holidays = holidayIds;
            options.WriteToRegistry();
            xpButtonAddHolidays.Enabled = false;
            SetCalendarHolidays();
        }

        /// <summary>
        /// While an item is being unchecked, CheckedItems still counts it, so Count &gt; 1 means
        /// another stays checked. With two checked and one unchecked, Count is 2 and the button
        /// stays enabled; with one checked and unchecked, Count is 1 and it is disabled.
        /// </summary>
        private void checkedListBoxHolidays_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {

            // ItemCheck comes before the change: the item counts by its new value.
            if (e.NewValue == CheckState.Checked || checkedListBoxHolidays.CheckedItems.Count > 1)
            {
                xpButtonAddHolidays.Enabled = true;
            }
            else
            {
                xpButtonAddHolidays.Enabled = false;
            }
        }

		/// <summary>
		/// Toggles the window from the tray menu; ShowForm and HideForm also flip the menu item's
		/// caption.
		/// </summary>
		private void menuItemNotifyShow_Click(object sender, System.EventArgs e)
		{
			if (this.Visible)
			{
				this.HideForm();
			}
			else
			{
				this.ShowForm();
			}
		}

		private void menuItemNotifyExit_Click(object sender, System.EventArgs e)
		{
			// Set before Close so the flag is already true while Close raises the form's closing
			// events.
			this.bShutdwon = true;
			this.Close();
		}

		private void menuItemNotifyAbout_Click(object sender, System.EventArgs e)
		{
			AboutForm abountForm = new AboutForm();
			abountForm.ShowDialog();
		}

		/// <summary>
		/// A tray-icon double-click takes the same show or hide path as the menu item.
		/// </summary>
		private void OnNotifyDoubleClick(object sender, EventArgs e)
		{
			this.menuItemNotifyShow_Click(sender, e);
		}

		private void ShowForm()
		{
			this.Show();
            // Activate brings the window to the front after Show, which alone may leave it behind
            // other windows.
            this.Activate();

			this.menuItemNotifyShow.Text = "Hide PhotoAlbum";
		}
				
		private void HideForm()
		{
			this.menuItemNotifyShow.Text = "Restore PhotoAlbum";
			this.Hide();
		}

		/// <summary>
		/// Builds automatic tree nodes for each saved file name, then empties options.SavedFiles,
		/// so a second call adds nothing until new names are saved.
		/// </summary>
		private void AddSavedFileToTreeview()
		{
			if  (this.options.SavedFiles.Count > 0)
			{
				for (int i = 0; i < this.options.SavedFiles.Count; i++)
				{
					string fileName = this.options.SavedFiles[i].ToString();
					if (fileName != null)
					{
						this.GenerateTreeViewAutoNodes(fileName);
					}
				}
				this.options.SavedFiles.Clear();
			}
		}
		
		/// <summary>
		/// Shows the photos of a calendar cell in the organize view; an empty list returns with
		/// nothing changed.
		/// </summary>
		private void PhotoCalendar_OnCellDoubleClicked (System.Collections.ArrayList photoList)
		{
			if (photoList.Count == 0)
			{
				return;
			}
			float totalSize = 0;
			int n;
			for (n = 0; n < photoList.Count; n++)
			{
				PhotoEntry  entry = (PhotoEntry)photoList[n];
				FileInfo	finfo = new FileInfo(entry.FileName);
				// Sizes are summed in kilobytes: files of 2048 and 512 bytes give 2.0 + 0.5 = 2.5.
				totalSize = totalSize + (float)finfo.Length / 1024;
			}

			PhotoEntryData data = new PhotoEntryData(photoList);
			this.GenerateThumnails(data);
			this.CheckToolBarUpDownState();
			this.SetListViewStatus(photoList.Count, totalSize);
			photoTacker.LoadDocument(photoDoc);

			this.GoToOrganizeView();
		}

		/// <summary>
		/// Being a separate type lets OnHelpRequested recognise these requests; a plain
		/// HelpEventArgs marks the request handled without showing help.
		/// </summary>
		sealed class HelpEventArgs2 : HelpEventArgs
		{
			public HelpEventArgs2(Point mousePos)
				: base(mousePos)
			{
			}
		}

		/// <summary>
		/// With help.chm beside the program, an unhandled HelpEventArgs2 opens help, every request
		/// is marked handled, and the base method still runs. Without the file, the web help page
		/// opens in Internet Explorer and the base method is skipped.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			string chmFileName = Path.Combine(Application.StartupPath, "help.chm");
			if (File.Exists(chmFileName))
			{
				if (!hevent.Handled)
				{
					if (hevent is HelpEventArgs2)
					{
						PaintDotNet.Utility.ShowHelp(this);
					}
					hevent.Handled = true;
				}
				base.OnHelpRequested(hevent);
			}
			else
			{
				string http = "www.vendor.example/Help/HelpIndex.aspx";
				System.Diagnostics.Process.Start("IExplore.exe",http);
			}
		}

		/// <summary>
		/// Enables the media-player item only when the entry returned by GetSelectedPhotoEntry(0)
		/// is video or audio; no entry, or any other media type, disables it.
		/// </summary>
		private void menuItemVideo_Popup(object sender, System.EventArgs e)
		{
			PhotoEntry photoEntry = this.GetSelectedPhotoEntry(0);
			if (photoEntry != null)
			{
				if (photoEntry.MediaType == MediaType.Video || photoEntry.MediaType == MediaType.Audio)
				{
					this.menuItemVideoMediaPlayer.Enabled = true;
					return;
				}
			}
			this.menuItemVideoMediaPlayer.Enabled = false;
		}
    }

	/// <summary>
	/// Runs ShutdownForm on its own thread with its own message loop, so it can paint while the
	/// calling thread is busy. Show does nothing while a thread is recorded; Close asks the form to
	/// close on its own thread and clears both fields so Show can start a new one.
	/// </summary>
	public class Shutdown
	{
		public Shutdown()
		{
		
		}

		static private ShutdownForm MyShutdownForm = null;
		static private Thread MyShutdownThread = null;
		
		static private void ShowThread()
		{
			// The form belongs to this thread, so other threads must reach it through Invoke.
			MyShutdownForm = new ShutdownForm();
			Application.Run(MyShutdownForm);
		}

		static public void Show()
		{
			if (MyShutdownThread != null)
			{
				// Already up
				return;
			}
			MyShutdownThread = new Thread (new ThreadStart(ShowThread));
			// A background thread does not keep the process alive if Close is never called, and
			// Windows Forms needs the STA apartment.
			MyShutdownThread.IsBackground = true;
			MyShutdownThread.ApartmentState = ApartmentState.STA;
			MyShutdownThread.Start ();
		}
		static public void Close()
		{
			if (MyShutdownThread == null)
			{
				return;
			}
			// The form is created only once the new thread runs, so Close called right after Show
			// can find it null and return with both fields unchanged.
			if (MyShutdownForm == null)
				return;
			try
			{
				// Invoke runs Close on the form's own thread, which ends Application.Run there;
				// any exception from the call is discarded.
				MyShutdownForm.Invoke(new MethodInvoker(MyShutdownForm.Close));
			}
			catch(Exception)
			{
			}
			MyShutdownThread = null;
			MyShutdownForm = null;
		}
	}
}
