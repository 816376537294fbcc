/*
 * Exercises the photo album's main window in xUnit tests by driving its private handlers and
 * fields through reflection, without showing the window unless a test needs visible panes.
 * NewWindow, WindowWithPhoto and WindowOn build a window and file a generated photo. Call, Field,
 * SetField and Click reach the window's non-public members. Pump and Answering keep the message
 * loop running so that background workers can report and modal dialogs get answered while a
 * handler blocks. Generated photos go into temporary folders, which Dispose deletes after each
 * test. Describe flattens tree nodes into text for the asserts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.PhotoAlbum;
using Xunit;

namespace BrileTor.Tests
{
    /// <summary>
    /// The PhotoAlbum program's main window, built as AppLoader builds it; its Load (trial
    /// reminder, then the licence check that the stand-in always refuses) is not run, so the
    /// jobs are reached through the window's own methods.
    /// </summary>
    public class PhotoAlbumTests : IDisposable
    {
        // The photo folders the tests made, deleted after each test.
        public void Dispose() { foreach (string d in new[] { "album-import", "album-jobs" }) if (Directory.Exists(Path.Combine(Path.GetTempPath(), d))) Directory.Delete(Path.Combine(Path.GetTempPath(), d), true); }

        /// <summary>
        /// Covers private as well as public instance members, so Call, Field and SetField can reach
        /// the window's handlers, controls and flags.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Finds the method by name and by the runtime type of each argument, then invokes it. An
        /// argument can't be null, because GetType would throw. With no arguments the types array
        /// is empty, so Call(window, "GenerateTreeViewAutoNodes") picks the parameterless overload
        /// rather than the one taking a string. If no signature matches, GetMethod returns null and
        /// the Invoke line throws. An exception inside the invoked method arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        internal static object Call(object o, string name, params object[] args)
        {
            // Collects the runtime type of each argument. The int arguments in Call(window,
            // "ChangeListViewPhotoRating", 4, 0) give two Int32 types here.
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            return o.GetType().GetMethod(name, Any, null, types, null).Invoke(o, args);
        }

        /// <summary>
        /// The field's value is cast to T, so T must be the field's type or a type it converts to.
        /// Field&lt;object&gt; is used where only the reference is needed, such as a menu item
        /// passed on as an event sender.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>
        /// Builds a window in the state the tests rely on: the definitions file sits in Data under
        /// the startup path, no saved photo.albm is there from an earlier test, and the handle
        /// exists. The window is never shown here.
        /// </summary>
        static PhotoAlbumWindow NewWindow()
        {
            // The window reads its photo-properties definitions from Data beside the program.
            string data = Path.Combine(Application.StartupPath, "Data");
            // CreateDirectory does nothing when the folder already exists. It has to run before
            // the copy and the delete, because both fail on a missing folder.
            Directory.CreateDirectory(data);
            // The copy overwrites any earlier copy (the true argument), so repeated test runs
            // don't fail on an existing file.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PhotoProperties.xml"),
                Path.Combine(data, "PhotoProperties.xml"), true);
            File.Delete(Path.Combine(data, "photo.albm"));
            // The constructor runs, but Load does not, because Load only fires when the window is
            // first shown.
            PhotoAlbumWindow window = new PhotoAlbumWindow();
            // Reading Handle forces the native window to be created without showing it. Work
            // posted to the window before its handle exists would have nowhere to go.
            IntPtr handle = window.Handle;  // as shown: its workers' progress waits for the handle
            // One second of message pumping, so that what the background load posts back is
            // handled before a test reads the tree.
            Pump(1);    // the photo-properties definitions load in the background
            return window;
        }

        /// <summary>
        /// Waits a fixed time rather than for a condition. It runs the queued messages about every
        /// 20 ms, roughly fifty passes a second, so work that workers post back to the window gets
        /// done meanwhile. A worker slower than the given seconds makes the following assert see an
        /// unfinished state.
        /// </summary>
        internal static void Pump(int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                // DoEvents handles every message already queued on this thread and then returns.
                // The sleep after it keeps the loop from spinning.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Expects the library tree built by the constructor, with no photo imported: My Photo List
        /// as the first root, Recycle Bin as the last, and a node for the current year as the last
        /// child of the auto photo list.
        /// </summary>
        [Fact]
        public void Start_BuildsTheLibraryTree()
        {
            // The using block disposes the window even when an assert fails, so later tests don't
            // share its state.
            using (PhotoAlbumWindow window = NewWindow())
            {
                TreeView tree = Field<TreeView>(window, "treeViewPhotoList");
                Assert.Equal("My Photo List", tree.Nodes[0].Text);
                Assert.Equal("Recycle Bin", tree.Nodes[tree.Nodes.Count - 1].Text);
                TreeNode auto = (TreeNode)Call(window, "GetAutoPhotoListNode");
                // The auto list's newest year node is the last child, and its text is the plain
                // year number.
                Assert.Equal(DateTime.Now.Year.ToString(), auto.Nodes[auto.Nodes.Count - 1].Text);
            }
        }

        /// <summary>
        /// Imports one photo, then checks three things: it is filed under the year it was created,
        /// the tree is marked modified, and a save followed by a reload gives back the same roots
        /// and the photo.
        /// </summary>
        [Fact]
        public void ImportPhoto_FilesItUnderItsYear_AndTheSavedLibraryReadsBack()
        {
            // This folder is one that Dispose removes after the test.
            string folder = Path.Combine(Path.GetTempPath(), "album-import");
            Directory.CreateDirectory(folder);
            string photo = Path.Combine(folder, "beach.jpg");
            // A real-sized photo: the album skips files under its minimum size.
            Random random = new Random(1);
            // 640 by 480 random-colour pixels keep the JPEG from compressing down to a small file.
            // The fixed seed 1 writes the same bytes on every run.
            using (Bitmap bitmap = new Bitmap(640, 480))
            {
                for (int y = 0; y < 480; y++)
                    for (int x = 0; x < 640; x++)
                        bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                // The bitmap is saved and disposed before the window opens the file.
                bitmap.Save(photo, ImageFormat.Jpeg);
            }

            using (PhotoAlbumWindow window = NewWindow())
            {
                string library = Path.Combine(folder, "photo.albm");
                // Makes sure the save below writes a new file instead of finding one from an
                // earlier run.
                File.Delete(library);
                // Points the window's library file into the temp folder, so the save and reload
                // below don't touch a library beside the program.
                window.GetType().GetField("photoLibraryFileName", Any).SetValue(window, library);

                // A single string argument selects the overload that files that one photo.
                Call(window, "GenerateTreeViewAutoNodes", photo);
                // The new node is shown at once: its thumbnails load on a worker that reports
                // to the window, so the window's messages are run meanwhile.
                Pump(3);
                TreeNode auto = (TreeNode)Call(window, "GetAutoPhotoListNode");
                // The expected year comes from the file's creation time, the same value the
                // import's placement is checked against, so a file made just before the new year
                // still matches.
                DateTime created = File.GetCreationTime(photo);
                // Describe writes each node as its text followed by its children in brackets. The
                // year followed by an opening bracket therefore matches the year node itself, not
                // the year appearing inside a photo's name.
                Assert.Contains(created.Year + "[" , Describe(auto.Nodes));
                Assert.Contains("beach.jpg", Describe(auto.Nodes));

                // What the idle handler does while the window is hidden, and Closed does on exit.
                Assert.True(Field<bool>(window, "bTreeViewModified"));
                Call(window, "SavePhotoLibrary");
                Assert.True(File.Exists(library));

                TreeView tree = Field<TreeView>(window, "treeViewPhotoList");
                // The root count is taken before the tree is cleared, so the reload can be
                // compared against it.
                int roots = tree.Nodes.Count;
                tree.Nodes.Clear();
                Call(window, "LoadPhotoLibrary");
                Assert.Equal(roots, tree.Nodes.Count);
                Assert.Contains("beach.jpg", Describe(tree.Nodes));
            }
        }

        // A photo imported into a fresh window, its folder shown in the list and the preview.
        static PhotoAlbumWindow WindowWithPhoto(string name, out TreeNode photoNode)
        {
            string folder = Path.Combine(Path.GetTempPath(), "album-jobs");
            // A folder left by an earlier test is removed first, so files such as turn_Copy.jpg or
            // moved photos don't carry over.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            string photo = Path.Combine(folder, name);
            Random random = new Random(2);
            using (Bitmap bitmap = new Bitmap(640, 480))
            {
                for (int y = 0; y < 480; y++)
                    for (int x = 0; x < 640; x++)
                        bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                bitmap.Save(photo, ImageFormat.Jpeg);
            }
            return WindowOn(photo, out photoNode);
        }

        // The photo imported into a fresh window, its folder shown in the list and the preview.
        internal static PhotoAlbumWindow WindowOn(string photo, out TreeNode photoNode)
        {
            string folder = Path.GetDirectoryName(photo);
            string name = Path.GetFileName(photo);
            PhotoAlbumWindow window = NewWindow();
            // Keeps the library file in the photo's folder, so Dispose removes it along with the
            // photos.
            window.GetType().GetField("photoLibraryFileName", Any).SetValue(window, Path.Combine(folder, "photo.albm"));
            Call(window, "GenerateTreeViewAutoNodes", photo);
            // Gives the import's thumbnail worker two seconds to report back before the tree is
            // searched.
            Pump(2);
            // A photo can appear in more than one folder of the tree. Find returns the first
            // match, visiting each node before its children, and the tests treat that node's
            // parent as the photo's folder.
            photoNode = Find(Field<TreeView>(window, "treeViewPhotoList").Nodes, name);
            // The tree selection is set before the preview is filled, so handlers that act on the
            // selected node see the same folder.
            Field<TreeView>(window, "treeViewPhotoList").SelectedNode = photoNode.Parent;
            // Fills the list view and the photo preview from the folder. Tests that call
            // SelectImage(0) rely on this photo being the preview's first image.
            Call(window, "PopulateListViewPreView", photoNode.Parent);
            Pump(2);
            return window;
        }

        /// <summary>
        /// Searches depth-first, checking each node before its children, and returns the first node
        /// whose text equals the given text exactly, case included. Returns null when nothing
        /// matches, and for an empty collection.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                // Checks the node itself first and only then searches its subtree, so a folder
                // named like one of its own photos would be found before the photo.
                TreeNode found = node.Text == text ? node : Find(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Writes a private field directly, for example the focused control or the selected tree
        /// node, which the menu handlers read to decide what they act on.
        /// </summary>
        static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, Any).SetValue(o, value);
        }

        /// <summary>
        /// Invokes a menu handler as a click would, with the menu item itself as the sender and
        /// empty event arguments. Several items share a handler (EditMenuHandler, ViewMenuHandler,
        /// menuItemContextShowAll_Click), and the item passed is the only thing telling them apart
        /// here.
        /// </summary>
        static void Click(PhotoAlbumWindow window, string handler, string menuItem)
        {
            Call(window, handler, Field<object>(window, menuItem), EventArgs.Empty);
        }

        /// <summary>
        /// Sets the one photo's rating to 4, then checks that the list text, the tree node's
        /// PhotoEntry and each star filter follow it. The asserts expect the two-star-only filter
        /// to show nothing, the three-star filter to keep the photo, the five-star filter to hide
        /// it, and show-all to bring it back.
        /// </summary>
        [Fact]
        public void Rating_ChangesListAndTree_AndTheStarFiltersFollowIt()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("rated.jpg", out photoNode))
            {
                ListView list = Field<ListView>(window, "listViewPhotoList");
                // The folder holds only the imported photo, so index 0 below is that photo.
                Assert.Equal(1, list.Items.Count);

                // What the change-rating menu applies once its dialog answers OK.
                Call(window, "ChangeListViewPhotoRating", 4, 0);
                // The rating is written into the list item's first column as text.
                Assert.Equal("4", list.Items[0].Text);
                // The rating also reaches the PhotoEntry held in the tree node's Tag, not only the
                // list row.
                Assert.Equal(4, ((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).Rating);

                // Every filter item goes through menuItemContextShowAll_Click, and the sender
                // decides which filter is applied.
                Click(window, "menuItemContextShowAll_Click", "menuItemContext2StarOnly");
                Assert.Equal(0, list.Items.Count);
                Click(window, "menuItemContextShowAll_Click", "menuItemContextShow3Stars");
                Assert.Equal(1, list.Items.Count);
                Click(window, "menuItemContextShowAll_Click", "menuItemContextShow5Stars");
                Assert.Equal(0, list.Items.Count);
                Click(window, "menuItemContextShowAll_Click", "menuItemContextShowAll");
                Assert.Equal(1, list.Items.Count);
            }
        }

        /// <summary>
        /// Deletes a folder to the bin, restores it to its former path, deletes it again and
        /// empties the bin. Along the way it checks that the bin's icon index is 15 while the bin
        /// holds something and 14 when it is empty.
        /// </summary>
        [Fact]
        public void DeleteFolder_GoesToTheBin_IsRestored_AndTheBinEmpties()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("binned.jpg", out photoNode))
            {
                TreeView tree = Field<TreeView>(window, "treeViewPhotoList");
                // The method name is used as spelled, GetRecyleBinNode.
                TreeNode bin = (TreeNode)Call(window, "GetRecyleBinNode");
                // A top-level library folder as the new-folder menu makes it, holding the photo.
                TreeNode root = tree.Nodes[0];
                TreeNode folder = new TreeNode("Trip");
                folder.ImageIndex = 11;
                BrileTor.ApplicationFramework.Documents.PhotoEntry folderTag = new BrileTor.ApplicationFramework.Documents.PhotoEntry();
                folderTag.NodePath = root.FullPath;
                folder.Tag = folderTag;
                root.Nodes.Add(folder);
                TreeNode copy = new TreeNode("binned.jpg");
                copy.ImageIndex = photoNode.ImageIndex;
                // The copy shares the same PhotoEntry object as the original photo node, not a
                // duplicate of it.
                copy.Tag = photoNode.Tag;
                folder.Nodes.Add(copy);
                // The path is taken before the delete, so the restored folder can be compared
                // against where it was.
                string folderPath = folder.FullPath;

                // Both binding flags are passed, so the nested enum is found whichever access it
                // is declared with.
                Type focus = window.GetType().GetNestedType("FocusedControl", BindingFlags.NonPublic | BindingFlags.Public);
                // The delete handler acts on the tree's selected node only when the focused
                // control is the tree. Setting the field stands in for clicking into the tree.
                SetField(window, "focusedControl", Enum.Parse(focus, "TreeView"));
                SetField(window, "selectedTreeNode", folder);
                // The name menuItemContextDeletFolder is used as spelled.
                Click(window, "menuItemDeleteFolderFromLibrary_Click", "menuItemContextDeletFolder");
                Assert.Null(Find(root.Nodes, "Trip"));
                Assert.Equal(1, bin.Nodes.Count);
                // A bin holding something shows icon 15.
                Assert.Equal(15, bin.ImageIndex);

                SetField(window, "selectedTreeNode", bin.Nodes[0]);
                Click(window, "menuItemRestoreDeleted_Click", "menuItemContextRestore");
                Assert.Equal(0, bin.Nodes.Count);
                // Once the restore empties the bin, its icon goes back to 14.
                Assert.Equal(14, bin.ImageIndex);
                TreeNode restored = Find(root.Nodes, "Trip");
                Assert.Equal(folderPath, restored.FullPath);
                Assert.Equal("binned.jpg", restored.Nodes[0].Text);

                // The focus and the selected node are set again before the second delete, in the
                // same way as before the first.
                SetField(window, "focusedControl", Enum.Parse(focus, "TreeView"));
                SetField(window, "selectedTreeNode", restored);
                Click(window, "menuItemDeleteFolderFromLibrary_Click", "menuItemContextDeletFolder");
                Assert.Equal(1, bin.Nodes.Count);
                // Emptying the bin removes the folder for good. Neither the bin nor the library
                // holds it afterwards.
                Click(window, "menuItemEmptyRecycleBin_Click", "menuItemContextEmptyRecyclebin");
                Assert.Equal(0, bin.Nodes.Count);
                Assert.Null(Find(root.Nodes, "Trip"));
            }
        }

        /// <summary>
        /// With two photos in one folder, it deletes, restores, deletes twice and restores all. It
        /// checks the exact order of names in the bin and the folder, and that the imported photo
        /// returns to New Photos.
        /// </summary>
        [Fact]
        public void DeletePhoto_GoesToTheBinOnce_RestoreAndRestoreAllBringItBack()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("gone.jpg", out photoNode))
            {
                // Two photos in their month's folder; the imported one is in New Photos too.
                TreeNode folder = photoNode.Parent;
                // AddTreeNode is given the folder node and a new file's path. MakePhoto writes
                // also.jpg beside the imported photo.
                Call(window, "AddTreeNode", folder, MakePhoto(Path.GetDirectoryName(((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName), "also.jpg"));
                TreeNode bin = (TreeNode)Call(window, "GetRecyleBinNode");
                // Only NonPublic is passed here, so this lookup finds FocusedControl only while
                // the enum is non-public.
                Type focus = window.GetType().GetNestedType("FocusedControl", BindingFlags.NonPublic);
                // Each delete refills the preview from the folder, because its contents change
                // between deletes. It then deletes whatever is the preview's first image and
                // answers the confirmation with Yes.
                Action delete = () =>
                {
                    Call(window, "PopulateListViewPreView", folder);
                    Pump(1);
                    SetField(window, "focusedControl", Enum.Parse(focus, "PhotoPreview"));
                    // SelectImage(0) picks the first image of the preview just refilled. The
                    // folder's current order decides which photo that is.
                    Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview").SelectImage(0);
                    // The confirmation dialog is modal, so it blocks inside the click. Answering's
                    // timer answers it from within that modal loop.
                    Answering(f => f.DialogResult = DialogResult.Yes,
                        () => Click(window, "menuItemDeletePhotoList_Click", "menuItemContextDeleteFromFolder"));
                };

                delete();
                // The asserts expect the preview's first image at this point to be also.jpg,
                // leaving one bin entry with no children.
                Assert.Equal("also.jpg[]", Describe(bin.Nodes));
                SetField(window, "selectedTreeNode", bin.Nodes[0]);
                Click(window, "menuItemRestoreDeleted_Click", "menuItemContextRestore");
                Assert.Equal(0, bin.Nodes.Count);
                // The restored photo comes back after the one still in the folder, as gone.jpg
                // then also.jpg.
                Assert.Equal("gone.jpg[]also.jpg[]", Describe(folder.Nodes));

                delete();
                delete();
                // After the two further deletes, the asserts expect the bin to hold also.jpg and
                // then gone.jpg twice.
                Assert.Equal("also.jpg[]gone.jpg[]gone.jpg[]", Describe(bin.Nodes));
                Click(window, "menuItemRestoreAll_Click", "menuItemContextRestoreALL");
                Assert.Equal(0, bin.Nodes.Count);
                Assert.Equal("also.jpg[]gone.jpg[]", Describe(folder.Nodes));
                // Restore-all puts gone.jpg back into the New Photos folder as well as its own
                // folder.
                Assert.Equal("gone.jpg[]", Describe(Find(Field<TreeView>(window, "treeViewPhotoList").Nodes, "New Photos").Nodes));
            }
        }

        /// <summary>
        /// Deletes a photo and then removes its folder. The asserts expect every restore path (the
        /// selected node, restore-all and the preview selection) to leave the photo in the bin,
        /// with the bin still shown as non-empty.
        /// </summary>
        [Fact]
        public void Restore_OfAPhotoWhoseFolderIsGone_KeepsItInTheBin()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("orphan.jpg", out photoNode))
            {
                TreeNode bin = (TreeNode)Call(window, "GetRecyleBinNode");
                // The photo is deleted, then the folder it was deleted from leaves the album.
                Call(window, "AddToRecycleBin", photoNode);
                // Removing the parent after the delete leaves the bin entry pointing at a folder
                // that no longer exists.
                photoNode.Parent.Remove();

                SetField(window, "selectedTreeNode", bin.Nodes[0]);
                Click(window, "menuItemRestoreDeleted_Click", "menuItemContextRestore");
                Assert.Equal("orphan.jpg[]", Describe(bin.Nodes));
                Click(window, "menuItemRestoreAll_Click", "menuItemContextRestoreALL");
                Assert.Equal("orphan.jpg[]", Describe(bin.Nodes));
                Assert.Equal(15, bin.ImageIndex);
                // The restore of the photos selected in the bin's preview.
                Call(window, "PopulateListViewPreView", bin);
                Pump(1);
                Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview").SelectImage(0);
                // The true argument selects the restore of the photos selected in the bin's
                // preview.
                Call(window, "RestoreFromRecycleBin", true);
                Assert.Equal("orphan.jpg[]", Describe(bin.Nodes));
            }
        }

        /// <summary>
        /// Changing only the month keeps the day and clamps it to the month's length. Month index 3
        /// is April, so a start day of 31 becomes April 30. Index 1 is February, and the end year
        /// is a leap year, so a day of 31 becomes the 29th.
        /// </summary>
        [Fact]
        public void SearchDates_AMonthShorterThanTheDay_TakesItsLastDay_AndARestoredRangeRefillsTheBoxes()
        {
            using (PhotoAlbumWindow window = NewWindow())
            {
                BrileTor.PhotoBrowser.PhotoAlbumOptions options = Field<BrileTor.PhotoBrowser.PhotoAlbumOptions>(window, "options");
                options.SearchStartDate = new DateTime(2023, 1, 31);
                options.SearchEndDate = new DateTime(2024, 3, 31);
                // Setting SelectedIndex raises the combo box's change event at once, which writes
                // the new date into options before the assert.
                Field<ComboBox>(window, "comboBoxFromMonth").SelectedIndex = 3;
                Field<ComboBox>(window, "comboBoxToMonth").SelectedIndex = 1;
                Assert.Equal(new DateTime(2023, 4, 30), options.SearchStartDate);
                Assert.Equal(new DateTime(2024, 2, 29), options.SearchEndDate);

                // Going back to a search view: its saved range goes into options, then the boxes
                // are filled again.
                options.SearchStartDate = new DateTime(2023, 1, 31);
                options.SearchEndDate = new DateTime(2023, 11, 5);
                Call(window, "InitializeSearchControls");
                ComboBox fromDay = Field<ComboBox>(window, "comboBoxFromDay"), toDay = Field<ComboBox>(window, "comboBoxToDay");
                // The month boxes are filled with all twelve months again.
                Assert.Equal(12, Field<ComboBox>(window, "comboBoxFromMonth").Items.Count);
                Assert.Equal("31", fromDay.Text);
                // The to-day box lists the end month's 30 days, with the saved day 5 shown.
                Assert.Equal(30, toDay.Items.Count);
                Assert.Equal("5", toDay.Text);
            }
        }

        [Fact]
        public void RenameFolder_OnlyFoldersAndNonEmptyNames()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("named.jpg", out photoNode))
            {
                TreeNode folder = new TreeNode("Holiday");
                folder.ImageIndex = 11;
                photoNode.Parent.Nodes.Add(folder);

                // Constructed without a label, as the tree raises BeforeLabelEdit before any text
                // is typed.
                NodeLabelEditEventArgs photoEdit = new NodeLabelEditEventArgs(photoNode);
                Call(window, "treeViewPhotoList_BeforeLabelEdit", window, photoEdit);
                Assert.True(photoEdit.CancelEdit);

                // An empty string as the new label, not null. The handler cancels it and leaves
                // the text as Holiday.
                NodeLabelEditEventArgs empty = new NodeLabelEditEventArgs(folder, "");
                Call(window, "treeViewPhotoList_AfterLabelEdit", window, empty);
                Assert.True(empty.CancelEdit);
                Assert.Equal("Holiday", folder.Text);

                NodeLabelEditEventArgs rename = new NodeLabelEditEventArgs(folder, "Summer");
                // The same event arguments pass through both handlers, so a cancel set by
                // BeforeLabelEdit would still be visible after AfterLabelEdit.
                Call(window, "treeViewPhotoList_BeforeLabelEdit", window, rename);
                Call(window, "treeViewPhotoList_AfterLabelEdit", window, rename);
                Assert.False(rename.CancelEdit);
                // No TreeView edit ran, because the handlers were called directly. The new text
                // therefore shows that AfterLabelEdit writes the label onto the node itself.
                Assert.Equal("Summer", folder.Text);
            }
        }

        /// <summary>
        /// Duplicates the photo into a _Copy file with its own tree node, then rotates it right
        /// into a _Edit TIFF whose width and height are swapped.
        /// </summary>
        [Fact]
        public void RotateAndDuplicate_WriteNewFilesAndNodes()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("turn.jpg", out photoNode))
            {
                string folder = Path.GetDirectoryName(((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName);
                BrileTor.PhotoBrowser.PhotoAlbumBrowser preview = Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview");
                // The image menu acts on the preview's selected image. Index 0 is the only photo.
                preview.SelectImage(0);

                Click(window, "ImageMenuHandler", "menuItemImageDuplicate");
                Assert.True(File.Exists(Path.Combine(folder, "turn_Copy.jpg")));
                // The copy gets a node of its own in the same folder, next to the original.
                Assert.Equal(2, photoNode.Parent.Nodes.Count);
                // Lets the duplicate's thumbnail work finish before the next selection.
                Pump(2);

                preview.SelectImage(0);
                Click(window, "ImageMenuHandler", "menuItemImageRotateRight");
                string edited = Path.Combine(folder, "turn_Edit.tif");
                Assert.True(File.Exists(edited));
                // Image.FromFile keeps the file open until the image is disposed. The using block
                // releases it so Dispose can delete the folder.
                using (Image image = Image.FromFile(edited))
                    Assert.Equal(new Size(480, 640), image.Size);
            }
        }

        // Answers each modal dialog that shows while open runs, once; the answer runs off the
        // timer's tick so that a dialog it opens in turn is answered too. A closed modal dialog
        // can stay in OpenForms under Mono: only shown ones are answered.
        internal static void Answering(Action<Form> answer, Action open)
        {
            // Forms that have already been answered, so a dialog still showing on a later tick
            // isn't answered twice.
            var seen = new System.Collections.Generic.List<Form>();
            Timer timer = new Timer();
            // Checks for a shown modal form every 100 ms.
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.Visible && !f.IsDisposed && !seen.Contains(f))
                    {
                        seen.Add(f);
                        f.BeginInvoke(answer, f);
                        // Answers only the first new dialog per tick and leaves any others to
                        // later ticks.
                        return;
                    }
            };
            timer.Start();
            // The finally block disposes, and so stops, the timer even when open or an assert
            // inside it throws. A later test's dialogs are then not answered by this test's
            // action.
            try { open(); }
            finally { timer.Dispose(); }
        }

        /// <summary>
        /// Writes a 320 by 240 noise JPEG and returns its full path. The seed is the name's length,
        /// so names of equal length get identical pixels: also.jpg, gone.jpg, next.jpg and twin.jpg
        /// each have 8 characters.
        /// </summary>
        static string MakePhoto(string folder, string name)
        {
            string photo = Path.Combine(folder, name);
            Random random = new Random(name.Length);
            using (Bitmap bitmap = new Bitmap(320, 240))
            {
                for (int y = 0; y < 240; y++)
                    for (int x = 0; x < 320; x++)
                        bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                bitmap.Save(photo, ImageFormat.Jpeg);
            }
            return photo;
        }

        /// <summary>
        /// Checks that a dropped photo, and a photo that appears in a monitored folder while the
        /// window is hidden, both end up under the auto list.
        /// </summary>
        [Fact]
        public void DroppedAndMonitoredPhotos_AreFiledUnderTheirYear()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("first.jpg", out photoNode))
            {
                string folder = Path.GetDirectoryName(((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName);
                TreeNode auto = (TreeNode)Call(window, "GetAutoPhotoListNode");
                // What PreFilterMessage does with each name DragQueryFile reads from WM_DROPFILES.
                Call(window, "HandleDroppedFiles", MakePhoto(folder, "dropped.jpg"));
                Call(window, "GenerateTreeViewAutoNodes");
                Pump(2);
                Assert.NotNull(Find(auto.Nodes, "dropped.jpg"));

                // A monitored folder: the first new file only arms the reminder; the next is kept
                // while the window is hidden and filed when it shows again.
                string watched = Path.Combine(folder, "watched");
                Directory.CreateDirectory(watched);
                BrileTor.PhotoBrowser.PhotoAlbumOptions options = Field<BrileTor.PhotoBrowser.PhotoAlbumOptions>(window, "options");
                options.MonitorFolders = new string[] { watched };
                options.SavedFiles.Clear();
                Call(window, "StartFileWatchers");
                MakePhoto(watched, "one.jpg");
                // Two seconds for the watcher to see one.jpg before the second file is written.
                Pump(2);
                string two = MakePhoto(watched, "two.jpg");
                Pump(2);
                foreach (BrileTor.ApplicationFramework.AsyncUtils.FileWatcher watcher in Field<BrileTor.ApplicationFramework.AsyncUtils.FileWatcher[]>(window, "fileWatcher"))
                    watcher.StopWatcher();
                Assert.Contains(two, options.SavedFiles.ToArray());
                Call(window, "AddSavedFileToTreeview");
                Pump(2);
                Assert.NotNull(Find(auto.Nodes, "two.jpg"));
                // The first file only armed the reminder, so it was never kept and never filed.
                Assert.Null(Find(auto.Nodes, "one.jpg"));
            }
        }

        /// <summary>
        /// Walks through the library-tree jobs on one photo. A new folder is named through its
        /// dialog, the photo is sent to that folder, then copied and pasted into Favorites. A
        /// confirmed delete finally removes it from both folders and puts it in the bin.
        /// </summary>
        [Fact]
        public void LibraryTree_NewFolder_SendTo_CopyPaste_AndDeleteFromFolder()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("tree.jpg", out photoNode))
            {
                TreeView tree = Field<TreeView>(window, "treeViewPhotoList");
                TreeNode myList = (TreeNode)Call(window, "GetMyPhotoListNode");
                BrileTor.PhotoBrowser.PhotoAlbumBrowser preview = Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview");

                // New folder, named in the folder-name dialog.
                SetField(window, "selectedTreeNode", myList);
                // The folder-name dialog's textBoxName is filled before OK is given, so the dialog
                // returns with the name Trip.
                Answering(f => { ((TextBox)Field<object>(f, "textBoxName")).Text = "Trip"; f.DialogResult = DialogResult.OK; },
                    () => Click(window, "menuItemAddNewFolder_Click", "menuItemContextAddNewFolder"));
                TreeNode trip = Find(myList.Nodes, "Trip");
                Assert.Equal(11, trip.ImageIndex);

                // Send to: the context menu lists my photo lists; the chosen one gets the photo.
                preview.SelectImage(0);
                MenuItem sendTo = Field<MenuItem>(window, "menuItemContextSendTo");
                // The send-to submenu is cleared and rebuilt from my photo lists, so it includes
                // the Trip folder just made.
                sendTo.MenuItems.Clear();
                Call(window, "AddMyPhotoListMenuItems", sendTo);
                MenuItem toTrip = null;
                foreach (MenuItem item in sendTo.MenuItems)
                    if (item.Text == "Trip")
                        toTrip = item;
                // menuItemSendTo_Click gets the chosen item as its sender and sends the preview's
                // selected photo to the folder whose name the item shows.
                Call(window, "menuItemSendTo_Click", toTrip, EventArgs.Empty);
                Assert.Equal("tree.jpg", trip.Nodes[0].Text);

                // Copy the selected photo, paste it into Favorites.
                Click(window, "EditMenuHandler", "menuItemEditCopy");
                TreeNode favorites = Find(myList.Nodes, "Favorites");
                // Paste goes to the tree's selected node, so Favorites is selected first.
                tree.SelectedNode = favorites;
                Click(window, "EditMenuHandler", "menuItemEditPaste");
                Pump(2);
                Assert.Equal("tree.jpg", favorites.Nodes[0].Text);
                // After the paste, the list view holds exactly one photo.
                Assert.Equal(1, Field<ListView>(window, "listViewPhotoList").Items.Count);

                // Delete, confirmed: the photo leaves every folder of the library for the bin.
                Type focus = window.GetType().GetNestedType("FocusedControl", BindingFlags.NonPublic);
                SetField(window, "focusedControl", Enum.Parse(focus, "PhotoPreview"));
                preview.SelectImage(0);
                // Confirmed with Yes. The asserts expect the photo gone from Favorites and from
                // Trip, and present in the bin.
                Answering(f => f.DialogResult = DialogResult.Yes,
                    () => Click(window, "menuItemDeletePhotoList_Click", "menuItemContextDeleteFromFolder"));
                Assert.Equal(0, favorites.Nodes.Count);
                Assert.Equal(0, trip.Nodes.Count);
                Assert.Equal("tree.jpg", ((TreeNode)Call(window, "GetRecyleBinNode")).Nodes[0].Text);
            }
        }

        /// <summary>
        /// Each help item opens a modal dialog. The answer records the form's type name and closes
        /// it, which ends ShowDialog so the click returns.
        /// </summary>
        [Fact]
        public void HelpMenu_OpensAboutAndTipOfTheDay()
        {
            PhotoDialogTests.CopyTips();
            using (PhotoAlbumWindow window = NewWindow())
            {
                string opened = "";
                // Each item gets its own Answering call, so each dialog is answered in turn and
                // opened records them in click order.
                foreach (string item in new string[] { "menuItemHelpAbout", "menuItemHelpTipOftheDay" })
                    Answering(f => { opened += f.GetType().Name + ";"; f.Close(); },
                        () => Click(window, "HelpMenuHandler", item));
                Assert.Equal("AboutForm;TipOftheDayForm;", opened);
            }
        }

        /// <summary>
        /// Backs up a library that was never saved, then clears the tree and restores from the
        /// backup. The photo's node is expected back.
        /// </summary>
        [Fact]
        public void BackupAndRestore_BringTheLibraryBack()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("kept.jpg", out photoNode))
            {
                // Never saved: the backup saves the library, the notes and the photos itself.
                string backup = Path.Combine(Application.CommonAppDataPath, "kept.jpg");
                File.Delete(backup);
                // Every dialog other than the progress window is answered Yes. The progress window
                // is left to close itself.
                Answering(f => { if (!(f is BrileTor.ApplicationFramework.DialogBoxes.ProgressWindow)) f.DialogResult = DialogResult.Yes; },
                    () => Click(window, "FileMenuHandler", "menuItemFileBackup"));
                Assert.True(File.Exists(Path.Combine(Application.CommonAppDataPath, "PhotoTree.data")));
                Assert.True(File.Exists(backup));

                TreeView tree = Field<TreeView>(window, "treeViewPhotoList");
                tree.Nodes.Clear();
                // Restore is answered OK in the same way. The progress window is again left alone.
                Answering(f => { if (!(f is BrileTor.ApplicationFramework.DialogBoxes.ProgressWindow)) f.DialogResult = DialogResult.OK; },
                    () => Click(window, "FileMenuHandler", "menuItemFileRestoreFromFile"));
                Assert.NotNull(Find(tree.Nodes, "kept.jpg"));
            }
        }

        /// <summary>
        /// On a first start with an older version's folder present, the window offers to import
        /// that library. Answering No must still leave the cleared first-start flag saved in the
        /// registry.
        /// </summary>
        [Fact]
        public void FirstStart_OffersTheOldLibrary_AndTheClearedFlagIsSaved()
        {
            using (PhotoAlbumWindow window = NewWindow())
            {
                BrileTor.PhotoBrowser.PhotoAlbumOptions options = Field<BrileTor.PhotoBrowser.PhotoAlbumOptions>(window, "options");
                // FristStart is used as spelled.
                options.FristStart = true;
                string asked = "";
                // An older build's folder beside this build's: the library the question offers.
                string older = Path.Combine(Path.GetDirectoryName(Application.CommonAppDataPath), "0.9.0.0");
                Directory.CreateDirectory(older);
                // The finally block removes the older folder even when the dialog or the call
                // throws.
                try { Answering(f => { asked += f.Text; f.DialogResult = DialogResult.No; }, () => Call(window, "ReinstallPhotoAlbum")); }
                finally { Directory.Delete(older, true); }
                Assert.Equal("Import PhotoAlbum Library", asked);
                // A fresh options object read back from the registry shows what was saved, not
                // what the window holds in memory.
                BrileTor.PhotoBrowser.PhotoAlbumOptions saved = new BrileTor.PhotoBrowser.PhotoAlbumOptions();
                saved.ReadFromRegistry();
                Assert.False(saved.FristStart);
            }
        }

        // The window shown as the program shows it, without its Load (trial reminder and licence
        // check), so that its panes are visible.
        static void Show(PhotoAlbumWindow window)
        {
            // A delegate bound to the same window and method compares equal to the subscribed one,
            // so -= removes it. This must happen before the first Show, because Load fires then.
            window.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), window, "PhotoAlbumWindow_Load");
            window.Show();
            Pump(1);
        }

        /// <summary>
        /// The outer Answering closes any modal dialog and records its title. That covers the
        /// window setup too, and the final assert expects no dialog at all. Inside it, the test
        /// searches by name and by daily note, adds a country's holidays to the calendar, then
        /// steps back and forward through the views.
        /// </summary>
        [Fact]
        public void Views_SearchNamesAndNotes_CalendarHolidays_AndBackForward()
        {
            TreeNode photoNode;
            // A message box (the search's "No match") is closed and noted instead of waiting.
            string dialogs = "";
            Answering(f => { dialogs += f.Text + ";"; f.Close(); }, () => {
            using (PhotoAlbumWindow window = WindowWithPhoto("party.jpg", out photoNode))
            {
                Show(window);
                BrileTor.PhotoBrowser.PhotoAlbumOptions options = Field<BrileTor.PhotoBrowser.PhotoAlbumOptions>(window, "options");
                TreeNode results = (TreeNode)Call(window, "GetSearchNode");

                // Search: by file name in every folder, then by the daily note of the photo's day,
                // up to the end date the date boxes make by default: today at midnight (the
                // registry may hold an older one).
                Click(window, "ViewMenuHandler", "menuItemViewSearch");
                // Choosing the search view pushes its toolbar button.
                Assert.True(Field<ToolBarButton>(window, "toolBarButtonSearch").Pushed);
                options.SearchEndDate = DateTime.Today;
                // Wildcards around part match party.jpg.
                Field<TextBox>(window, "textBoxSearchText").Text = "*part*";
                Call(window, "buttonSearch_Click", window, EventArgs.Empty);
                Assert.Equal("party.jpg", results.Nodes[0].Text);
                // The results are cleared, so the note search must produce the photo again on its
                // own.
                results.Nodes.Clear();
                DateTime taken = ((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileDate;
                BrileTor.PhotoCalendar.PhotoCalendar calendar = Field<BrileTor.PhotoCalendar.PhotoCalendar>(window, "PhotoCalendar");
                // The note key joins year, month and day with commas, from int values without zero
                // padding, so the 3rd of March is written as 3 and 3.
                calendar.DailyNotesHashtable[taken.Year + "," + taken.Month + "," + taken.Day] = "Birthday at the lake";
                // Switches the search from file names to daily notes.
                Field<RadioButton>(window, "radioButtonDailyNodes").Checked = true;
                Field<TextBox>(window, "textBoxSearchText").Text = "lake";
                Call(window, "buttonSearch_Click", window, EventArgs.Empty);
                Assert.Equal("party.jpg", results.Nodes[0].Text);

                // Calendar: the chosen country's holidays, read from Data\Holidays, go to the calendar.
                Click(window, "ViewMenuHandler", "menuItemViewCalendar");
                Assert.True(Field<GroupBox>(window, "groupBoxPhotoCalendar").Visible);
                // The holidays file is copied under the startup path's data folder, where the
                // calendar is expected to read it.
                string holidays = Path.Combine(Application.StartupPath, "data", "Holidays");
                Directory.CreateDirectory(holidays);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Holidays", "United States.xml"),
                    Path.Combine(holidays, "United States.xml"), true);
                CheckedListBox countries = Field<CheckedListBox>(window, "checkedListBoxHolidays");
                // Ticking the country enables the add button, as the next assert checks.
                countries.SetItemChecked(countries.Items.IndexOf("United States"), true);
                Assert.True(Field<Control>(window, "xpButtonAddHolidays").Enabled);
                Call(window, "xpButtonAddHolidays_Click", window, EventArgs.Empty);
                // The added countries are stored in options by name.
                Assert.Equal(new string[] { "United States" }, options.Holidays);
                BrileTor.ApplicationFramework.Documents.HolidayClass[] shown = Field<BrileTor.ApplicationFramework.Documents.HolidayClass[]>(calendar, "m_holidays");
                Assert.NotEmpty(shown[0].Holidays);

                Click(window, "ViewMenuHandler", "menuItemViewContact");
                Assert.True(Field<ToolBarButton>(window, "toolBarButtonContact").Pushed);

                // Back twice to the search view and its results, forward once to the calendar.
                Click(window, "ViewMenuHandler", "menuItemViewGoToBack");
                Assert.True(Field<ToolBarButton>(window, "toolBarButtonCalendar").Pushed);
                // Cleared so that the next step back has to rerun the search to fill the results
                // again.
                results.Nodes.Clear();
                Click(window, "ViewMenuHandler", "menuItemViewGoToBack");
                Assert.True(Field<ToolBarButton>(window, "toolBarButtonSearch").Pushed);
                Assert.Equal("party.jpg", results.Nodes[0].Text);
                Click(window, "ViewMenuHandler", "menuItemViewGoToForward");
                Assert.True(Field<ToolBarButton>(window, "toolBarButtonCalendar").Pushed);
                // Going forward pushes the calendar button and releases the search one.
                Assert.False(Field<ToolBarButton>(window, "toolBarButtonSearch").Pushed);
            }
            });
            Assert.Equal("", dialogs);
        }

        /// <summary>
        /// Runs the photo edit from the Edit menu and waits for its worker. It then checks that a
        /// new _Edit TIFF replaces the photo in the preview and the tree, that undo and redo move
        /// both between the two files, and that revert deletes the edited file.
        /// </summary>
        [Fact]
        public void SmartFix_IsUndone_Redone_AndReverted()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("fix.jpg", out photoNode))
            {
                BrileTor.PhotoBrowser.PhotoAlbumBrowser preview = Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview");
                string original = ((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName;
                preview.SelectImage(0);
                Click(window, "EditMenuHandler", "menuItemEditFixPhoto");
                // The fix runs on a worker that reports its progress on the window's thread.
                DateTime end = DateTime.Now.AddSeconds(60);
                while (preview.Album.Images[0].FileName == original && DateTime.Now < end)
                    Application.DoEvents();
                Pump(1);
                string fixedFile = preview.Album.Images[0].FileName;
                Assert.Equal(Path.Combine(Path.GetDirectoryName(original), "fix_Edit.tif"), fixedFile);
                // Each bitmap keeps its file open until disposed. Comparing one pixel shows that
                // the edit changed the picture.
                using (Bitmap before = new Bitmap(original))
                using (Bitmap after = new Bitmap(fixedFile))
                    Assert.NotEqual(before.GetPixel(10, 10), after.GetPixel(10, 10));
                TreeNode folder = photoNode.Parent;
                // The tree node's PhotoEntry follows the edit, not only the preview.
                Assert.Equal(fixedFile, ((BrileTor.ApplicationFramework.Documents.PhotoEntry)folder.Nodes[0].Tag).FileName);

                Click(window, "EditMenuHandler", "menuItemEditUndo");
                Assert.Equal(original, preview.Album.Images[0].FileName);
                Assert.Equal(original, ((BrileTor.ApplicationFramework.Documents.PhotoEntry)folder.Nodes[0].Tag).FileName);
                Click(window, "EditMenuHandler", "menuItemEditRedo");
                Assert.Equal(fixedFile, preview.Album.Images[0].FileName);

                // Revert: the edited file goes, the tree holds the original again.
                preview.SelectImage(0);
                Click(window, "EditMenuHandler", "menuItemEditRevert");
                Pump(2);
                // Revert deletes the edited file and leaves the tree pointing at the original.
                Assert.False(File.Exists(fixedFile));
                Assert.Equal(original, ((BrileTor.ApplicationFramework.Documents.PhotoEntry)folder.Nodes[0].Tag).FileName);
            }
        }

        /// <summary>
        /// Revert on a photo that was never edited must not delete that photo's file.
        /// </summary>
        [Fact]
        public void Revert_OfAPhotoNeverEdited_KeepsItsFile()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("plain.jpg", out photoNode))
            {
                string file = ((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName;
                // Revert is offered while an edit can be undone, whichever photo is selected.
                Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview").SelectImage(0);
                Click(window, "EditMenuHandler", "menuItemEditRevert");
                Pump(1);
                Assert.True(File.Exists(file));
            }
        }

        /// <summary>
        /// With the preview focused and its image selected, a confirmed delete from the computer
        /// removes the file from disk.
        /// </summary>
        [Fact]
        public void DeleteFromComputer_Confirmed_DeletesThePhotoFile()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("erased.jpg", out photoNode))
            {
                string file = ((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName;
                Type focus = window.GetType().GetNestedType("FocusedControl", BindingFlags.NonPublic);
                SetField(window, "focusedControl", Enum.Parse(focus, "PhotoPreview"));
                Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview").SelectImage(0);
                Answering(f => f.DialogResult = DialogResult.Yes,
                    () => Click(window, "menuItemDeleteFromComputer_Click", "menuItemContextDeleteFromComputer"));
                Assert.False(File.Exists(file));
            }
        }

        /// <summary>
        /// Two photos share the name twin.jpg in different folders. The first is 640 by 480 with
        /// seed 2, the second 320 by 240 with seed 8, so their bytes differ. Each must come back
        /// with its own bytes after backup, deletion and restore.
        /// </summary>
        [Fact]
        public void Backup_OfSameNamedPhotos_RestoresEachOne()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("twin.jpg", out photoNode))
            {
                string first = ((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName;
                // CreateDirectory returns the folder's DirectoryInfo, whose FullName is the folder
                // MakePhoto writes into.
                string second = MakePhoto(Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(first), "other")).FullName, "twin.jpg");
                Call(window, "AddTreeNode", photoNode.Parent, second);
                // Both files are read before the backup, so the restored files can be compared
                // byte for byte.
                byte[] firstBytes = File.ReadAllBytes(first), secondBytes = File.ReadAllBytes(second);
                Answering(f => { if (!(f is BrileTor.ApplicationFramework.DialogBoxes.ProgressWindow)) f.DialogResult = DialogResult.Yes; },
                    () => Click(window, "FileMenuHandler", "menuItemFileBackup"));
                File.Delete(first);
                File.Delete(second);
                Answering(f => { if (!(f is BrileTor.ApplicationFramework.DialogBoxes.ProgressWindow)) f.DialogResult = DialogResult.OK; },
                    () => Click(window, "FileMenuHandler", "menuItemFileRestoreFromFile"));
                Assert.Equal(firstBytes, File.ReadAllBytes(first));
                Assert.Equal(secondBytes, File.ReadAllBytes(second));
            }
        }

        /// <summary>
        /// Drives the tray menu. The show item hides the window and then shows it again, swapping
        /// its own text each time. About opens a modal form. Exit disposes the window and saves the
        /// library.
        /// </summary>
        [Fact]
        public void TrayMenu_HidesAndShows_About_AndExitSavesTheLibrary()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("tray.jpg", out photoNode))
            {
                // The window is shown first, because the show item's action depends on whether the
                // window is visible.
                Show(window);
                MenuItem show = Field<MenuItem>(window, "menuItemNotifyShow");
                Click(window, "menuItemNotifyShow_Click", "menuItemNotifyShow");
                Assert.False(window.Visible);
                Assert.Equal("Restore PhotoAlbum", show.Text);
                Click(window, "menuItemNotifyShow_Click", "menuItemNotifyShow");
                Assert.True(window.Visible);
                Assert.Equal("Hide PhotoAlbum", show.Text);

                string opened = "";
                Answering(f => { opened += f.GetType().Name; f.Close(); },
                    () => Click(window, "menuItemNotifyAbout_Click", "menuItemNotifyAbout"));
                Assert.Equal("AboutForm", opened);

                // Exit closes the window for good; its Closed handler saves the library while
                // the shutdown window runs on a thread of its own.
                string library = Field<string>(window, "photoLibraryFileName");
                File.Delete(library);
                Click(window, "menuItemNotifyExit_Click", "menuItemNotifyExit");
                // Gives the closing work a second before the asserts.
                Pump(1);
                Assert.True(window.IsDisposed);
                Assert.Contains("tray.jpg", File.ReadAllText(library));
            }
        }

        /// <summary>
        /// Calls OnFormClosing directly with the ApplicationExitCall reason, as an application exit
        /// would raise it. The library must still be saved and the shutdown flag set.
        /// </summary>
        [Fact]
        public void ApplicationExit_ClosesTheWindowAsTheTraysExitDoes()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("refused.jpg", out photoNode))
            {
                // A dialog's licence refusal runs Application.Exit; under Mono that raises only the
                // window's closing events, then closes and disposes it without Closed.
                string library = Field<string>(window, "photoLibraryFileName");
                File.Delete(library);
                // OnFormClosing is protected on Form, and the Any flags make it reachable.
                Call(window, "OnFormClosing", new FormClosingEventArgs(CloseReason.ApplicationExitCall, false));
                Pump(1);
                Assert.Contains("refused.jpg", File.ReadAllText(library));
                // bShutdwon is used as spelled.
                Assert.True(Field<bool>(window, "bShutdwon"));  // so its WM_CLOSE is not turned into a hide
            }
        }

        /// <summary>
        /// Mails the selected photo through the attach and send forms. It expects exactly one new
        /// .eml file in the Outbox, holding the subject and the photo as a named attachment.
        /// </summary>
        [Fact]
        public void Email_SendsTheSelectedPhotoToTheOutbox()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("mail.jpg", out photoNode))
            {
                Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview").SelectImage(0);
                string outbox = Path.Combine(Application.StartupPath, "Outbox");
                Directory.CreateDirectory(outbox);
                // Counts the mails already there, so an Outbox left from earlier runs doesn't
                // break the count.
                int before = Directory.GetFiles(outbox, "*.eml").Length;
                string opened = "";
                Answering(f =>
                {
                    opened += f.GetType().Name + ";";
                    if (f is BrileTor.PhotoDialog.AttachEmailForm)
                    {
                        // The mail form stays open when the send window closes without OK.
                        Call(f, "xpButtonOk_Click", f, EventArgs.Empty);
                        f.Close();
                    }
                    else if (f is BrileTor.PhotoDialog.SendEmailForm)
                    {
                        Field<TextBox>(f, "textBoxTo").Text = "ann@mail.example";
                        Field<TextBox>(f, "textBoxSubject").Text = "From the album";
                        Call(f, "xpButtonSend_Click", f, EventArgs.Empty);
                    }
                    else
                    {
                        opened += f.Text + ";";
                        f.Close();
                    }
                }, () => Click(window, "FileMenuHandler", "menuItemFileAttach"));
                Assert.Equal("AttachEmailForm;SendEmailForm;", opened);
                string[] mails = Directory.GetFiles(outbox, "*.eml");
                Assert.Equal(before + 1, mails.Length);
                // Sorted by last-write time, so the last entry is the newest mail, the one just
                // sent.
                Array.Sort(mails, (a, b) => File.GetLastWriteTime(a).CompareTo(File.GetLastWriteTime(b)));
                string mail = File.ReadAllText(mails[mails.Length - 1]);
                Assert.Contains("From the album", mail);
                // Expects the photo's file name in the attachment's filename parameter.
                Assert.Contains("filename=\"mail.jpg\"", mail);
            }
        }

        /// <summary>
        /// With two photos in the folder, opens the slide show and then the full-screen view. The
        /// slide show is given a second to run, and the full-screen form is drawn to a bitmap
        /// before closing. The preview's first image must not be marked as created afterwards.
        /// </summary>
        [Fact]
        public void SlideShowAndFullScreen_ShowTheAlbumsPhotos()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("show.jpg", out photoNode))
            {
                // A show of two photos: the slide show opens on the first and holds the next.
                string second = MakePhoto(Path.GetDirectoryName(((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName), "next.jpg");
                Call(window, "AddTreeNode", photoNode.Parent, second);
                // The preview is refilled so it holds both photos before the shows start.
                Call(window, "PopulateListViewPreView", photoNode.Parent);
                Pump(2);
                BrileTor.PhotoBrowser.PhotoAlbumBrowser preview = Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview");
                preview.SelectImage(0);
                string opened = "";
                // Pump inside the answer runs the slide show's messages for a second while its
                // modal loop is open.
                Answering(f => { opened += f.GetType().Name + ";"; Pump(1); f.Close(); },
                    () => Click(window, "ViewMenuHandler", "menuItemViewSlideShow"));
                Answering(f =>
                {
                    opened += f.GetType().Name + ";";
                    using (Bitmap shot = new Bitmap(f.ClientSize.Width, f.ClientSize.Height))
                    {
                        // DrawToBitmap makes the form paint its photo into an offscreen bitmap,
                        // which goes through the form's drawing code.
                        f.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                    }
                    f.Close();
                }, () => Click(window, "ViewMenuHandler", "menuItemViewFullScreen"));
                Assert.Equal("SliderShowForm;PhotoFullScreenForm;", opened);
                Assert.False(preview.Album.Images[0].PhotoCreated);
            }
        }

        /// <summary>
        /// Saves the library, moves the photo into a subfolder, and reconnects it through the
        /// missing-files dialog. The tree entry, and then the saved library, must point at the new
        /// place.
        /// </summary>
        [Fact]
        public void ReconnectMissingFiles_PointsTheLibraryAtTheMovedPhoto()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("lost.jpg", out photoNode))
            {
                BrileTor.ApplicationFramework.Documents.PhotoEntry entry = (BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag;
                // Saves before the move, so the library records the original place.
                Call(window, "SavePhotoLibrary");
                string moved = Path.Combine(Path.GetDirectoryName(entry.FileName), "moved");
                Directory.CreateDirectory(moved);
                File.Move(entry.FileName, Path.Combine(moved, "lost.jpg"));
                int missing = -1;
                Answering(f =>
                {
                    // Exactly one file, the moved photo, should be listed as missing.
                    missing = Field<CheckedListBox>(f, "listBoxMissingFiles").Items.Count;
                    Field<CheckBox>(f, "checkBoxReconnect").Checked = false;
                    Call(f, "StartSearching", moved);
                    ListView matching = Field<ListView>(f, "listViewMatching");
                    Control commit = Field<Control>(f, "xpButtonCommit");
                    // One 20-second deadline covers both waits below together.
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (matching.Items.Count == 0 && DateTime.Now < end)
                        Application.DoEvents();
                    // Auto-connect pairs the missing file with the match found. The commit button
                    // is enabled once that is done.
                    Call(f, "xpButtonAutoConnect_Click", f, EventArgs.Empty);
                    while (!commit.Enabled && DateTime.Now < end)
                        Application.DoEvents();
                    Call(f, "xpButtonCommit_Click", f, EventArgs.Empty);
                    f.Close();
                }, () => Click(window, "FileMenuHandler", "menuItemFileReconnect"));
                Assert.Equal(1, missing);
                Assert.Equal(Path.Combine(moved, "lost.jpg"), ((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName);
                // What the exit (or the idle handler) saves keeps the reconnected place.
                Call(window, "SavePhotoLibrary");
                // Path.Combine builds the expected fragment with the platform's separator.
                Assert.Contains(Path.Combine("moved", "lost.jpg"), File.ReadAllText(Field<string>(window, "photoLibraryFileName")));
            }
        }

        /// <summary>
        /// Calls act on every control under parent, at any depth, each control before its own
        /// children.
        /// </summary>
        static void Each(Control parent, Action<Control> act)
        {
            foreach (Control c in parent.Controls)
            {
                act(c);
                Each(c, act);
            }
        }

        /// <summary>
        /// Toggles always-use-preview in the preferences dialog, which must reach both the options
        /// and the preview. Then sets landscape with a 25 mm left margin in page setup.
        /// </summary>
        [Fact]
        public void PreferencesAndPageSetup_ChangeTheOptions()
        {
            using (PhotoAlbumWindow window = NewWindow())
            {
                BrileTor.PhotoBrowser.PhotoAlbumOptions options = Field<BrileTor.PhotoBrowser.PhotoAlbumOptions>(window, "options");
                BrileTor.PhotoBrowser.PhotoAlbumBrowser preview = Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview");
                bool usePreview = options.AlwaysUsePreview;
                Answering(f =>
                {
                    CheckBox box = Field<CheckBox>(f, "checkBoxUsePreview");
                    box.Checked = !box.Checked;
                    // The OK handler is called to apply the change, and setting DialogResult then
                    // closes the modal dialog.
                    Call(f, "Ok_Click", f, EventArgs.Empty);
                    f.DialogResult = DialogResult.OK;
                }, () => Click(window, "EditMenuHandler", "menuItemEditPreferences"));
                Assert.Equal(!usePreview, options.AlwaysUsePreview);
                Assert.Equal(options.AlwaysUsePreview, preview.UsePreview);

                // Page setup: landscape with a 25 mm left margin, answered OK in the dialog.
                options.Landscape = false;
                Answering(f =>
                {
                    // Two passes: the values are set on every matching control before OK is
                    // pressed, so the dialog reads the filled-in fields.
                    Each(f, c =>
                    {
                        if (c.Name == "radio_landscape")
                            ((RadioButton)c).Checked = true;
                        else if (c.Name == "textbox_left")
                            c.Text = "25";
                    });
                    Each(f, c =>
                    {
                        if (c.Name == "button_ok")
                            ((Button)c).PerformClick();
                    });
                }, () => Click(window, "FileMenuHandler", "menuItemFilePageSetup"));
                Assert.True(options.Landscape);
                // 25 mm is about 0.984 inch, which is 98.4 hundredths of an inch. The range 97 to
                // 99 allows for rounding.
                Assert.InRange(options.Margin.Left, 97, 99);    // hundredths of an inch
            }
        }

        /// <summary>
        /// Opens the album viewer on the selected photo. The viewer's first document must have one
        /// page whose first layer's first object is the photo's bitmap, with the same size and the
        /// same pixel at 100, 100.
        /// </summary>
        [Fact]
        public void AlbumViewer_OpensTheSelectedPhotoAsItsPage()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("viewer.jpg", out photoNode))
            {
                Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview").SelectImage(0);
                Click(window, "FileMenuHandler", "menuItemFilePhotoAlbumViewer");
                BrileTor.PhotoAlbumViewer.PhotoAlbumForm viewer = null;
                // The viewer is not modal, so it is looked up among the open forms after the click
                // returns.
                foreach (Form f in Application.OpenForms)
                    if (f is BrileTor.PhotoAlbumViewer.PhotoAlbumForm)
                        viewer = (BrileTor.PhotoAlbumViewer.PhotoAlbumForm)f;
                try
                {
                    // The viewer loads the photo on a worker that reports through its status bar.
                    BrileTor.PhotoAlbumViewer.ZenteTixDoc doc = (BrileTor.PhotoAlbumViewer.ZenteTixDoc)viewer.DocumentList[0];
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (doc.PageCount == 0 && DateTime.Now < end)
                        Pump(1);
                    Assert.Equal(1, doc.PageCount);
                    Assert.Equal("viewer.jpg", doc.FileName);
                    Bitmap page = ((BrileTor.GraphicObjects.GraphicImage)doc.GetCurrentPage().GetLayerAt(0).GetObjectAt(0)).Bitmap;
                    // The photo is read from its file separately and compared with the page, then
                    // disposed to release the file.
                    using (Bitmap photo = new Bitmap(((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName))
                    {
                        Assert.Equal(photo.Size, page.Size);
                        Assert.Equal(photo.GetPixel(100, 100), page.GetPixel(100, 100));
                    }
                }
                finally
                {
                    // Closing runs the viewer's Exit, which stops its logger's flushing thread.
                    viewer.Close();
                    // Dispose follows Close so the viewer is released even though it is not owned
                    // by the window's using block.
                    viewer.Dispose();
                }
            }
        }

        /// <summary>
        /// Flattens a node collection into each node's text followed by its children in brackets,
        /// recursively. A folder Trip holding x.jpg gives "Trip[x.jpg[]]", two leaf photos give
        /// "a.jpg[]b.jpg[]", and an empty collection gives an empty string.
        /// </summary>
        static string Describe(TreeNodeCollection nodes)
        {
            string text = "";
            foreach (TreeNode node in nodes)
                text += node.Text + "[" + Describe(node.Nodes) + "]";
            return text;
        }
    }
}
