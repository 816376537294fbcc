/*
 * Tests that drive the photo album main window's dialogs end to end. Each test builds the window
 * with an empty library, opens a dialog through the window's own menu or context handler, then
 * checks the album tree, the files written, or what the dialog showed. Get, Set, Call and Click
 * reach private fields and handlers by name, TempDir and Picture make throwaway folders and
 * one-colour bitmaps, and Pump runs the message loop for a fixed time so background loads and
 * imports can finish. OnDialog is the core: a 200 ms timer, run by the modal loop that the click
 * starts, finds the wanted form, works it and closes it. The order matters: NewWindow or
 * WindowWith, then selection, then the click, then the waits, then the asserts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.ApplicationFramework.Documents;
using Action = System.Action;
using BrileTor.GraphicFilters;
using BrileTor.PhotoAlbum;
using BrileTor.PhotoBrowser;
using Xunit;

namespace BrileTor.Tests
{
    /// <summary>
    /// The dialogs of the PhotoAlbum main window, each opened through the window's own menu or
    /// context-menu handler on real photos. The window is built as AppLoader builds it; its Load
    /// (trial reminder, then the licence check that the stand-in always refuses) is not run.
    /// A modal dialog is worked and closed from a timer, which its modal loop runs.
    /// </summary>
    public class PhotoAlbumDialogsTests : IDisposable
    {
        // The folders TempDir made, deleted after each test.
        static readonly System.Collections.Generic.List<string> tempDirs = new System.Collections.Generic.List<string>();
        /// <summary>
        /// xUnit disposes the test class instance after each test, so this removes every folder
        /// TempDir made during that test, with its contents. The Exists check skips folders a test
        /// already deleted itself. Clearing the static list keeps the next test from deleting them
        /// again.
        /// </summary>
        public void Dispose() { foreach (string d in tempDirs) if (Directory.Exists(d)) Directory.Delete(d, true); tempDirs.Clear(); }

        /// <summary>
        /// Matches instance members of any visibility, so private fields and handlers resolve by
        /// name; static members are not matched.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static object Get(object target, string field)
        {
            // Looks the field up on the runtime type. A misspelt name makes GetField return null,
            // so the call fails with a NullReferenceException rather than a clear message.
            return target.GetType().GetField(field, Any).GetValue(target);
        }

        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Any).SetValue(target, value);
        }

        static object Call(object target, string method, params object[] args)
        {
            // The parameter types come from each argument's runtime type, so the overload is
            // chosen by exact match. With no arguments the types array is empty and the
            // parameterless method is found, as for GenerateTreeViewAutoNodes. A null argument
            // would fail here on GetType.
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            return target.GetType().GetMethod(method, Any, null, types, null).Invoke(target, args);
        }

        // A click on the window's menu item, as its handler receives it.
        static void Click(PhotoAlbumWindow window, string handler, string menuItem)
        {
            // The handler is found by name alone, and the menu item field itself is passed as
            // sender, so a shared handler that switches on its sender takes the branch for that
            // item.
            window.GetType().GetMethod(handler, Any).Invoke(window, new object[] { Get(window, menuItem), EventArgs.Empty });
        }

        static string TempDir()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call gets a new folder.
            // Registering it in tempDirs hands it to Dispose.
            string dir = Path.Combine(Path.GetTempPath(), "menus-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            tempDirs.Add(dir);
            return dir;
        }

        static string Picture(string file, Color color, int width, int height)
        {
            // Parent folders are created first, so nested paths such as DCIM/100CAM work. Even at
            // three bytes a pixel, a 40 by 30 BMP holds 3,600 bytes of pixels, which is above the
            // size floor that NewWindow sets.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (Bitmap b = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(color);
                b.Save(file, ImageFormat.Bmp);
            }
            return file;
        }

        static void Pump(int seconds)
        {
            // Always waits the full time, with no early exit. DoEvents lets timers, paints and
            // completion callbacks run on this thread, and the 20 ms sleep keeps the loop from
            // spinning.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Depth first: a node's children are searched before its next sibling, and the first node
        /// whose Text matches exactly is returned. Returns null when no node in the whole tree
        /// matches.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = node.Text == text ? node : Find(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        // The main window with an empty library; it keeps photos from 2 KB on.
        static PhotoAlbumWindow NewWindow(string library)
        {
            // The window reads its Data folder beside the running program, not the test folder.
            // The properties definitions are copied in with overwrite, and any library file left
            // by an earlier test is deleted so the window starts empty.
            string data = Path.Combine(Application.StartupPath, "Data");
            Directory.CreateDirectory(data);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PhotoProperties.xml"),
                Path.Combine(data, "PhotoProperties.xml"), true);
            File.Delete(Path.Combine(data, "photo.albm"));
            PhotoAlbumWindow window = new PhotoAlbumWindow();
            // Set after construction, so later saves of the library go into the given folder
            // instead of the shared Data folder.
            Set(window, "photoLibraryFileName", Path.Combine(library, "photo.albm"));
            ((PhotoAlbumOptions)Get(window, "options")).MinimumFileSize = 2;
            // Without this wait, a test could click a menu before the definitions exist.
            Pump(1);    // the photo-properties definitions load in the background
            return window;
        }

        // The window holding these files imported, their folder shown and all of it selected.
        static PhotoAlbumWindow WindowWith(params string[] files)
        {
            // The library lives in the first file's folder, so Dispose removes it with that
            // folder.
            PhotoAlbumWindow window = NewWindow(Path.GetDirectoryName(files[0]));
            // As a drop or a search hands them over: the window's file list, then its import.
            System.Collections.ArrayList list = (System.Collections.ArrayList)Get(window, "fileNames");
            // fileNames is the list the window imports from; GenerateTreeViewAutoNodes turns it
            // into tree nodes, and the pump lets that import finish.
            list.AddRange(files);
            Call(window, "GenerateTreeViewAutoNodes");
            Pump(2);
            TreeView tree = (TreeView)Get(window, "treeViewPhotoList");
            // The first file's node is looked up and its parent taken as the folder, so the
            // callers pass files that share one folder. If the import failed, node is null and the
            // next line throws.
            TreeNode node = Find(tree.Nodes, Path.GetFileName(files[0]));
            TreeNode folder = node.Parent;
            // The selection is set on the tree and also on the window's own selectedTreeNode
            // field, which the handlers read. The preview is then filled from that folder, and
            // SelectAll makes every imported file the target of the menu command.
            tree.SelectedNode = folder;
            Set(window, "selectedTreeNode", folder);
            Call(window, "PopulateListViewPreView", folder);
            Pump(2);
            ((PhotoAlbumBrowser)Get(window, "photoPreview")).SelectAll();
            return window;
        }

        /// <summary>
        /// Runs open (a menu click); when a form passing match shows, runs work on it and closes it
        /// with result. Any other modal form (a message box) is closed with Cancel and noted.
        /// Returns the form matched, null when none showed.
        /// </summary>
        static Form OnDialog(Action open, Func<Form, bool> match, Action<Form> work, DialogResult result, List<string> others = null)
        {
            // seen and error are captured by the timer handler. error carries an exception out of
            // that handler, because one thrown inside a Tick would surface in the message loop
            // instead of in the test.
            Form seen = null;
            Exception error = null;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // The timer stops while it works, so a nested loop started by work (Pump,
                // PerformClick, a print dialog) cannot re-enter this handler. It restarts at the
                // end and keeps ticking until the finally block.
                timer.Stop();
                // Taken as an array first, because closing forms changes OpenForms during the
                // loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!f.Visible || f is PhotoAlbumWindow)
                        continue;
                    // Only the first matching form is worked. On later ticks seen is set, so the
                    // same form falls through both branches and is left alone.
                    if (seen == null && match(f))
                    {
                        seen = f;
                        try
                        {
                            if (work != null)
                                work(f);
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                        }
                        // Setting DialogResult ends a ShowDialog loop with that result but does
                        // not close a modeless form, so modeless forms, and any form when result
                        // is None, are closed outright.
                        if (result == DialogResult.None || !f.Modal)
                            f.Close();
                        else
                            f.DialogResult = result;
                    }
                    else if (f.Modal && f != seen)
                    {
                        // Any other visible modal form is cancelled and its caption recorded, so a
                        // caller can assert that nothing unexpected appeared.
                        if (others != null)
                            others.Add(f.Text);
                        f.DialogResult = DialogResult.Cancel;
                    }
                }
                timer.Start();
            };
            timer.Start();
            try
            {
                // For a modal dialog, open blocks inside that dialog's loop, where the timer does
                // its work, and returns after the dialog closes. For a modeless form, open returns
                // at once and the loop below pumps until the timer finds the form or 10 seconds
                // pass, in which case null is returned.
                open();
                DateTime end = DateTime.Now.AddSeconds(10);
                while (seen == null && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            finally
            {
                // Runs even if open throws, so no timer outlives the call.
                timer.Stop();
                timer.Dispose();
            }
            // error is only assigned after seen, so seen is never null here.
            if (error != null)
                throw new Exception("in " + seen.GetType().Name, error);
            return seen;
        }

        static Form OnDialog<T>(Action open, Action<T> work, DialogResult result) where T : Form
        {
            // Matches by type, subclasses included. A null work only opens the form and closes it
            // with result.
            return OnDialog(open, f => f is T, f => { if (work != null) work((T)f); }, result);
        }

        [Fact]
        public void SearchComputer_ImportsThePhotosOnTheChosenDrives()
        {
            // Two temporary folders are put in the dialog's drive list as drives. The folder named
            // "gone" is deleted while the search runs, to show that a vanishing folder does not
            // stop the search from importing the photos on both drives.
            string first = TempDir(), drive = TempDir();
            Directory.CreateDirectory(Path.Combine(first, "gone"));
            string other = Picture(Path.Combine(first, "other.bmp"), Color.Blue, 40, 30);
            string photo = Picture(Path.Combine(drive, "Pictures", "found.bmp"), Color.Red, 40, 30);
            using (PhotoAlbumWindow window = NewWindow(TempDir()))
            {
                Form form = OnDialog<SearchComputerForm>(() => Click(window, "FileMenuHandler", "menuItemFileGetPhotosBySearching"), f =>
                {
                    // The user picks two drives: the test's folders stand for them.
                    CheckedListBox drives = (CheckedListBox)Get(f, "checkedListBoxDrives");
                    // Every drive checked by default is unchecked, so the search walks only the
                    // two test folders.
                    foreach (int i in drives.CheckedIndices.Cast<int>().ToArray())
                        drives.SetItemChecked(i, false);
                    drives.Items.Add(first, true);
                    drives.Items.Add(drive, true);
                }, DialogResult.OK);
                Assert.NotNull(form);
                // A folder of the first drive vanishes as the search enters it (as under /proc).
                ((BrileTor.ApplicationFramework.DirectoryBrowser)Get(window, "m_DirBrowser")).Dir += d =>
                {
                    if (Path.GetFileName(d) == "gone")
                        Directory.Delete(d);
                };
                // Waits while bSearching stays true, up to 50 one-second pumps, then pumps one
                // more second so the tree can take in the last results.
                for (int i = 0; i < 50 && (bool)Get(window, "bSearching"); i++)
                    Pump(1);
                Pump(1);
                TreeNode found = Find(((TreeView)Get(window, "treeViewPhotoList")).Nodes, "found.bmp");
                Assert.NotNull(found);
                // A tree node's Tag holds the PhotoEntry, whose FileName is the full path of the
                // photo.
                Assert.Equal(photo, ((PhotoEntry)found.Tag).FileName);
                Assert.NotNull(Find(((TreeView)Get(window, "treeViewPhotoList")).Nodes, "other.bmp"));
            }
        }

        [Fact]
        public void CameraImport_CopiesTheCheckedPictureIntoTheAlbum()
        {
            string camera = TempDir(), album = TempDir();
            string a = Picture(Path.Combine(camera, "DCIM", "100CAM", "a.bmp"), Color.Red, 40, 30);
            Picture(Path.Combine(camera, "DCIM", "100CAM", "b.bmp"), Color.Blue, 40, 30);
            using (PhotoAlbumWindow window = NewWindow(album))
            {
                PhotoAlbumOptions opts = (PhotoAlbumOptions)Get(window, "options");
                // The camera options are set so that copies go straight into the camera folder
                // without a date subfolder, the camera file is deleted after its copy, and only
                // checked pictures are imported, not all of them.
                opts.CameraFilePath = new PhotoAlbumOptions().CameraFilePath;   // the default (the registry may hold another)
                opts.DateTimeSubfolderCamera = false;
                opts.DeletePhotoFromCamera = true;
                opts.ImportAllPhoto = false;
                OnDialog<PhotoCameraForm>(() => Click(window, "FileMenuHandler", "menuItemFileGetPhotosFromCameras"), f =>
                {
                    f.OpenCamera(camera);
                    // Each list item's Tag is the full path of the camera file, so only a.bmp is
                    // left checked.
                    foreach (ListViewItem item in ((ListView)Get(f, "listViewPhotos")).Items)
                        item.Checked = (string)item.Tag == a;
                    ((Button)Get(f, "buttonImport")).PerformClick();
                }, DialogResult.OK);
                Pump(2);
                // The copy lands under the shared Data folder, which Dispose does not clean. It is
                // therefore deleted before the tree is checked, so a failing assert cannot leave
                // it behind.
                string copy = Path.Combine(Application.StartupPath, "Data", "Digital Camera Photos", "a.bmp");
                Assert.True(File.Exists(copy));
                Assert.False(File.Exists(a));
                TreeView tree = (TreeView)Get(window, "treeViewPhotoList");
                File.Delete(copy);
                Assert.Equal(copy, ((PhotoEntry)Find(tree.Nodes, "a.bmp").Tag).FileName);
                Assert.Null(Find(tree.Nodes, "b.bmp"));
            }
        }

        [Fact]
        public void Scanner_ImportsTheScannedPageFromTheDefaultFolder()
        {
            using (PhotoAlbumWindow window = NewWindow(TempDir()))
            {
                PhotoAlbumOptions opts = (PhotoAlbumOptions)Get(window, "options");
                opts.ScannerFilePath = new PhotoAlbumOptions().ScannerFilePath;   // the default (the registry may hold another)
                // With the date subfolder on, each scan lands one folder below ScannerFilePath. So
                // for ScannerFilePath/<subfolder>/<page>, taking GetDirectoryName twice gives
                // ScannerFilePath back.
                opts.DateTimeSubfolderScanner = true;
                Form form = OnDialog<BrileTor.TwainGui.PhotoTwainForm>(() => Click(window, "FileMenuHandler", "menuItemFileGetPhotosFromScanners"), f =>
                {
                    // The stand-in scanner delivers one page through the form's message filter.
                    ((Button)Get(f, "xpButtonScan")).PerformClick();
                    Pump(1);
                }, DialogResult.OK);
                Pump(2);
                string scan = ((PhotoEntry)((BrileTor.TwainGui.PhotoTwainForm)form).PhotoList[0]).FileName;
                // That subfolder lies outside the temporary folders, so it is removed with the
                // page before the asserts.
                Directory.Delete(Path.GetDirectoryName(scan), true);
                Assert.Equal(opts.ScannerFilePath, Path.GetDirectoryName(Path.GetDirectoryName(scan)));
                Assert.NotNull(Find(((TreeView)Get(window, "treeViewPhotoList")).Nodes, Path.GetFileName(scan)));
            }
        }

        [Fact]
        public void ContactBook_ListsTheContactsOfTheContactView()
        {
            using (PhotoAlbumWindow window = NewWindow(TempDir()))
            {
                TreeNode ann = new TreeNode("Ann Lee");
                // The contact is added under the first root of the contact tree, with a Contact
                // object as its Tag, the form the dialog reads it in.
                ann.Tag = new Contact { FirstName = "Ann", LastName = "Lee" };
                ((TreeView)Get(window, "treeViewContact")).Nodes[0].Nodes.Add(ann);
                string listed = null;
                Form form = OnDialog<BrileTor.PhotoDialog.PhotoContactForm>(() => Click(window, "ViewMenuHandler", "menuItemViewContactBook"),
                    f => listed = ((GlacialComponents.Controls.GlacialList)Get(f, "glacialListAllContacts")).Items[0].SubItems[2].Text, DialogResult.Cancel);
                Assert.NotNull(form);
                Assert.Equal("Lee, Ann", listed);
            }
        }

        [Fact]
        public void Properties_ShowTheSelectedPhotosFile()
        {
            string photo = Picture(Path.Combine(TempDir(), "p.bmp"), Color.Green, 40, 30);
            using (PhotoAlbumWindow window = WindowWith(photo))
            {
                ListViewItem[] rows = null;
                OnDialog<PhotoPropertyForm>(() => Click(window, "menuItemProperty_Click", "menuItemContextProperties"),
                    f => rows = ((ListView)Get(f, "listViewProperties")).Items.Cast<ListViewItem>().ToArray(), DialogResult.OK);
                Assert.NotNull(rows);
                // The second column holds the property name and the third its value; the Path row
                // must show the full path of the photo.
                Assert.Contains(rows, i => i.SubItems[1].Text == "Path" && i.SubItems[2].Text == photo);
            }
        }

        [Fact]
        public void NewFolder_IsAddedUnderTheSelectedFolderWithTheTrimmedName()
        {
            string photo = Picture(Path.Combine(TempDir(), "p.bmp"), Color.Green, 40, 30);
            using (PhotoAlbumWindow window = WindowWith(photo))
            {
                TreeNode parent = (TreeNode)Get(window, "selectedTreeNode");
                // The child count is taken before the click, because the new folder must be
                // appended as the last child.
                int count = parent.Nodes.Count;
                OnDialog<BrileTor.ApplicationFramework.DialogBoxes.FolderNameForm>(() => Click(window, "menuItemAddNewFolder_Click", "menuItemContextAddNewFolder"),
                    f => ((TextBox)Get(f, "textBoxName")).Text = "  Holiday 2006 ", DialogResult.OK);
                Assert.Equal(count + 1, parent.Nodes.Count);
                TreeNode folder = parent.Nodes[parent.Nodes.Count - 1];
                // The text typed has spaces at both ends, so "  Holiday 2006 " must become
                // "Holiday 2006". The new folder's PhotoEntry records its parent's FullPath as
                // NodePath.
                Assert.Equal("Holiday 2006", folder.Text);
                Assert.Equal(parent.FullPath, ((PhotoEntry)folder.Tag).NodePath);
            }
        }

        [Fact]
        public void ContactSheet_OfPickedPhotosPrintsOnePage()
        {
            string dir = TempDir();
            string[] photos = { Picture(Path.Combine(dir, "1.bmp"), Color.Red, 40, 30), Picture(Path.Combine(dir, "2.bmp"), Color.Blue, 40, 30) };
            int printed = 0, previewed = 0;
            using (PhotoAlbumWindow window = NewWindow(dir))
            {
                Assert.NotNull(OnDialog<BrileTor.PhotoDialog.ContactSheetForm>(() => Click(window, "FileMenuHandler", "menuItemFilePrintContactSheet"), f =>
                {
                    // Every PrintPage call is counted, and IsPreview separates drawing into the
                    // on-screen preview from real printing.
                    f.Document.PrintPage += delegate { if (f.Document.PrintController.IsPreview) previewed++; else printed++; };
                    f.AddPhotos(photos);
                    Pump(1);    // the preview draws its sheet
                    // The form's Print button; its print dialog is answered OK, the pages go to
                    // the default printer (the PDF printer).
                    Timer ok = new Timer();
                    ok.Interval = 300;
                    ok.Tick += delegate
                    {
                        foreach (Form d in Application.OpenForms.Cast<Form>().ToArray())
                            if (d.Modal && d.Visible && d != f)
                                d.DialogResult = DialogResult.OK;
                    };
                    ok.Start();
                    // The button is found by its caption, "Print...".
                    f.Controls.OfType<Button>().First(b => b.Text == "Print...").PerformClick();
                    ok.Dispose();
                    // The preview still draws the sheets afterwards, into itself.
                    previewed = 0;
                    f.AddPhotos(photos);
                    Pump(1);
                }, DialogResult.OK));
                Assert.Equal(1, printed);
                Assert.Equal(1, previewed);
            }
        }

        [Fact]
        public void Panorama_JoinsTheSelectedPhotosAtTheLowestHeight()
        {
            string dir = TempDir();
            string red = Picture(Path.Combine(dir, "1red.bmp"), Color.Red, 80, 60);
            string blue = Picture(Path.Combine(dir, "2blue.bmp"), Color.Blue, 40, 30);
            using (PhotoAlbumWindow window = WindowWith(red, blue))
            {
                Bitmap panorama = null;
                OnDialog<BrileTor.PhotoPackage.PanoramaForm>(() => Click(window, "CreateMenuHandler", "menuItemCreatePanorama"),
                    f => panorama = f.MakePanorama(), DialogResult.OK);
                Assert.NotNull(panorama);
                // The joined height is the lower of the two, 30. The 80 by 60 photo scales to 40
                // by 30, and added to the 40 by 30 one the width is 80.
                Assert.Equal(new Size(80, 30), panorama.Size);
                Color left = panorama.GetPixel(10, 15), right = panorama.GetPixel(70, 15);
                // Points at x 10 and 70 fall in different halves; one must be red and the other
                // blue, in either order.
                Assert.True(left.R > 200 && left.B < 50 || right.R > 200 && right.B < 50);
                Assert.True(left.B > 200 && left.R < 50 || right.B > 200 && right.R < 50);
            }
        }

        [Fact]
        public void Histogram_OfARedPhotoHasOneFullRedBar()
        {
            string photo = Picture(Path.Combine(TempDir(), "red.bmp"), Color.Red, 40, 30);
            using (PhotoAlbumWindow window = WindowWith(photo))
            {
                Bitmap red = null, green = null;
                OnDialog<HistogramForm>(() => Click(window, "ViewMenuHandler", "menuItemViewHistogram"), f =>
                {
                    // Every pixel has red at 255, so the red bar at x 255 reaches the top row,
                    // while the empty area at x 100 stays white at the bottom. Green is 0
                    // everywhere, so the green bar at x 0 is full height.
                    red = f.DrawHistogram(HistogramChannel.HISTOGRAM_RED, new Size(256, 128));
                    green = f.DrawHistogram(HistogramChannel.HISTOGRAM_GREEN, new Size(256, 128));
                }, DialogResult.OK);
                Assert.Equal(Color.Red.ToArgb(), red.GetPixel(255, 0).ToArgb());
                Assert.Equal(Color.White.ToArgb(), red.GetPixel(100, 127).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), green.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void History_ListsTheImportAndTheEditsOfThePhoto()
        {
            string photo = Picture(Path.Combine(TempDir(), "h.bmp"), Color.Green, 40, 30);
            using (PhotoAlbumWindow window = WindowWith(photo))
            {
                PhotoAlbumBrowser preview = (PhotoAlbumBrowser)Get(window, "photoPreview");
                History edited = new History();
                edited.Action = BrileTor.ApplicationFramework.Documents.Action.Edited;
                // The selected item's Tag is the photo's PhotoEntry. The import already added one
                // history record, so the list must read Imported then Edited, in that order.
                preview.SelectedItems[0].Tag.AddHistory(edited);
                string[] rows = null;
                OnDialog<HistoryForm>(() => Click(window, "ViewMenuHandler", "menuItemContextMenuHistory"),
                    f => rows = ((ListView)Get(f, "listViewHistory")).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(), DialogResult.OK);
                Assert.Equal(new[] { "Imported", "Edited" }, rows);
            }
        }

        [Fact]
        public void Magnifier_EnlargesTheScreenUnderThePoint()
        {
            using (PhotoAlbumWindow window = NewWindow(TempDir()))
            using (Form target = new Form())
            {
                // A lime topmost form at a known screen position gives the magnifier a known
                // colour to capture. The point is converted to screen coordinates, which Magnify
                // takes.
                target.StartPosition = FormStartPosition.Manual;
                target.SetBounds(50, 50, 200, 200);
                target.BackColor = Color.Lime;
                target.TopMost = true;
                target.Show();
                Pump(1);
                Point center = target.PointToScreen(new Point(100, 100));
                Bitmap zoomed = null;
                OnDialog(() => Click(window, "ViewMenuHandler", "menuItemViewMagnifyGlass"), f => f is MagnifyGlassForm,
                    f => { f.Location = new Point(400, 400); target.Refresh(); Application.DoEvents(); zoomed = ((MagnifyGlassForm)f).Magnify(center); }, DialogResult.OK);
                Assert.Equal(Color.Lime.ToArgb(), zoomed.GetPixel(zoomed.Width / 2, zoomed.Height / 2).ToArgb());
            }
        }

        [Fact]
        public void PlayVideoAudio_PlaysTheSelectedAudioAndVideoItems()
        {
            string dir = TempDir();
            string clip = Path.Combine(dir, "clip.avi"), song = Path.Combine(dir, "song.wav");
            // Files of 4,096 zero bytes; only the extension and the size matter, and the size
            // clears the import floor so the clip imports.
            File.WriteAllBytes(clip, new byte[4096]);
            File.WriteAllBytes(song, new byte[4096]);
            Func<PhotoAlbumWindow, string> play = window =>
            {
                string url = null;
                OnDialog<BrileTor.PhotoMedia.WindowsMediaPlayerForm>(() => Click(window, "ViewMenuHandler", "menuItemContextMenuPlayVideoAudio"),
                    f => url = ((AxWMPLib.AxWindowsMediaPlayer)Get(f, "axWindowsMediaPlayer")).URL, DialogResult.OK);
                return url;
            };
            using (PhotoAlbumWindow window = WindowWith(clip))
                Assert.Equal(clip, play(window));
            using (PhotoAlbumWindow window = NewWindow(dir))
            {
                // An audio file doesn't import here (ImageEntry's music icon is not embedded), so
                // the item is put into the shown album as an import leaves it.
                ImageEntry item = new ImageEntry(new Bitmap(40, 30));
                item.Tag.FileName = song;
                item.Tag.MediaType = BrileTor.SystemFramework.Utils.GetMediaType(song);
                PhotoAlbumBrowser preview = (PhotoAlbumBrowser)Get(window, "photoPreview");
                preview.Album.Images.Add(item);
                preview.SelectImage(0);
                Assert.Equal(song, play(window));
            }
        }

        [Fact]
        public void DvdPlayer_PlaysTheFirstTitleOfTheDisc()
        {
            string disc = TempDir();
            Directory.CreateDirectory(Path.Combine(disc, "VIDEO_TS"));
            // Files are created out of order, and the player must still pick VTS_01_1 over
            // VTS_01_0 and VTS_02_1.
            foreach (string name in new[] { "VTS_02_1.VOB", "VTS_01_0.VOB", "VTS_01_1.VOB" })
                File.WriteAllText(Path.Combine(disc, "VIDEO_TS", name), "");
            using (PhotoAlbumWindow window = NewWindow(TempDir()))
            {
                string url = null;
                bool empty = true;
                OnDialog<DVDPlayerForm>(() => Click(window, "VideoMenuHandler", "menuItemVideoDVDPlayer"), f =>
                {
                    // A folder without VIDEO_TS must give false from PlayDisc before the real disc
                    // folder is played.
                    empty = f.PlayDisc(TempDir());
                    f.PlayDisc(disc);
                    url = ((AxWMPLib.AxWindowsMediaPlayer)Get(f, "axWindowsMediaPlayer")).URL;
                }, DialogResult.OK);
                Assert.False(empty);
                Assert.Equal(Path.Combine(disc, "VIDEO_TS", "VTS_01_1.VOB"), url);
            }
        }

        [Fact]
        public void VoiceMenu_FormsOpenAndKeepTheirSettings()
        {
            string dir = TempDir();
            using (PhotoAlbumWindow window = NewWindow(dir))
            {
                // The voice menu belongs to the agent, which the start loads when the microphone
                // is on; its grammars are read from appPath.
                Call(window, "initSAPI");
                // appPath is set after initSAPI and ends with a separator, because files are read
                // from and written to appPath joined with a bare file name, as the favorites check
                // below shows.
                Set(window, "appPath", dir + Path.DirectorySeparatorChar);

                // Preset to 70 so the dialog shows that value; after OK the new 85 must be written
                // back to the window.
                Set(window, "accuracyLimit", 70);
                OnDialog<frmAccuracyChange>(() => Click(window, "menuItemChangeAccuracy_Click", "menuItemChangeAccuracy"), f =>
                {
                    Assert.Equal(70m, ((NumericUpDown)Get(f, "numericAccuracy")).Value);
                    ((NumericUpDown)Get(f, "numericAccuracy")).Value = 85;
                    ((Button)Get(f, "buttonOK")).PerformClick();
                }, DialogResult.OK);
                Assert.Equal(85, Get(window, "accuracyLimit"));

                OnDialog<frmAddFavorites>(() => Click(window, "menuItemAddFavorites_Click", "menuItemAddFavorites"), f =>
                {
                    ((TextBox)Get(f, "textBoxProgram")).Text = "notepad";
                    ((Button)Get(f, "buttonAdd")).PerformClick();
                }, DialogResult.OK);
                Assert.Contains("notepad", File.ReadAllText(Path.Combine(dir, "XMLFavorites.xml")));

                SpeechLib.SpSharedRecoContext context = (SpeechLib.SpSharedRecoContext)Get(window, "objRecoContext");
                // The profile object is taken before the dialog, so that pressing OK without a
                // change must leave the same object in place.
                SpeechLib.ISpeechObjectToken profile = context.Recognizer.Profile;
                object selected = null;
                OnDialog<frmProfileChange>(() => Click(window, "menuItemChangeUserProfile_Click", "menuItemChangeUserProfile"), f =>
                {
                    selected = ((ListBox)Get(f, "listBoxProfiles")).SelectedItem;
                    ((Button)Get(f, "buttonOK")).PerformClick();
                }, DialogResult.OK);
                Assert.Equal("Default speech profile", selected);
                Assert.Same(profile, context.Recognizer.Profile);
            }
        }

        [Fact]
        public void VoiceCommands_ShowAboutCommandsAndFavorites()
        {
            // The shipped grammars, beside the program as the start reads them.
            foreach (string grammar in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "XML*.xml"))
                File.Copy(grammar, Path.Combine(Application.StartupPath, Path.GetFileName(grammar)), true);
            using (PhotoAlbumWindow window = NewWindow(TempDir()))
            {
                // What the start does with the microphone on: the agent and speech are loaded.
                Call(window, "agent_Loade");
                SpeechLib.SpSharedRecoContext context = (SpeechLib.SpSharedRecoContext)Get(window, "objRecoContext");
                object none = null;
                Func<string, Func<Form, bool>, Func<Form, object>, object> say = (words, match, read) =>
                {
                    object seen = null;
                    // Each command is preceded by an emulated "activate". The command form is
                    // closed whether or not it is modal, and no other form may appear.
                    context.Recognizer.EmulateRecognition("activate", ref none, 0);
                    List<string> others = new List<string>();
                    OnDialog(() => context.Recognizer.EmulateRecognition(words, ref none, 0), match, f => seen = read(f), DialogResult.None, others);
                    Assert.Empty(others);
                    return seen;
                };

                string about = (string)say("show about", f => f is frmAbout, f => ((Label)Get(f, "labelAbout")).Text);
                // The about text must end with the description of the recognizer's current
                // profile.
                Assert.EndsWith(context.Recognizer.Profile.GetDescription(0), about);
                object[] commands = (object[])say("show commands", f => f is frmCommands, f => ((ListBox)Get(f, "listBoxCommands")).Items.Cast<object>().ToArray());
                Assert.Contains("show favorites", commands);
                Assert.Contains("zoom in", commands);
                object[] favorites = (object[])say("show favorites", f => f is frmFavorites, f => ((ListBox)Get(f, "listBoxFavorites")).Items.Cast<object>().ToArray());
                // The favorites list must contain "notepad" and nothing else.
                Assert.Equal(new object[] { "notepad" }, favorites);
            }
        }

        [Fact]
        public void WebCamAndMotionDetection_OpenTheVideoForms()
        {
            using (PhotoAlbumWindow window = NewWindow(TempDir()))
            {
                // With a null work the forms are only opened and cancelled; a non-null result
                // means each form showed within 10 seconds.
                Assert.NotNull(OnDialog<BrileTor.PhotoVideo.WebCamForm>(() => Click(window, "VideoMenuHandler", "menuItemVideoWebCamera"), null, DialogResult.Cancel));
                Assert.NotNull(OnDialog<BrileTor.PhotoVideo.MotionDetectionForm>(() => Click(window, "VideoMenuHandler", "menuItemVideoMotionDetection"), null, DialogResult.Cancel));
            }
        }

        [Fact]
        public void CreateMenu_OpensThePackageFormsOnTheSelectedPhotos()
        {
            string photo = Picture(Path.Combine(TempDir(), "c.bmp"), Color.Red, 40, 30);
            using (PhotoAlbumWindow window = WindowWith(photo))
            {
                Func<string, Type> opened = item =>
                {
                    // Any form from the PhotoPackage namespace counts, so the asserts show which
                    // one each item opens: album and greeting cards both open the frame form.
                    Form f = OnDialog(() => Click(window, "CreateMenuHandler", item), g => g.GetType().Namespace == "BrileTor.PhotoPackage", null, DialogResult.Cancel);
                    return f == null ? null : f.GetType();
                };
                Assert.Equal(typeof(BrileTor.PhotoPackage.PhotoFrameForm), opened("menuItemContextPhotoAlbum"));
                Assert.Equal(typeof(BrileTor.PhotoPackage.PhotoCalendarForm), opened("menuItemContextPhotoCalendar"));
                Assert.Equal(typeof(BrileTor.PhotoPackage.PhotoFrameForm), opened("menuItemContextGreetingCards"));
            }
        }

        [Fact]
        public void WallPaper_WritesTheSelectedPhotoAsBitmap()
        {
            // The expected name drops everything from the first dot, so "wall.day.bmp" must be
            // written as "wall.bmp". Any earlier copy is deleted first so it cannot pass the test.
            string photo = Picture(Path.Combine(TempDir(), "wall.day.bmp"), Color.Blue, 40, 30);
            string wallpaper = Path.Combine(Application.StartupPath, "Data", "Wall Papers", "wall.bmp");
            File.Delete(wallpaper);
            using (PhotoAlbumWindow window = WindowWith(photo))
            {
                // No dialog is shown, so the file already exists when the click returns.
                Click(window, "CreateMenuHandler", "menuItemCreateWallPaper");
                using (Bitmap written = new Bitmap(wallpaper))
                {
                    Assert.Equal(new Size(40, 30), written.Size);
                    Assert.Equal(Color.Blue.ToArgb(), written.GetPixel(20, 15).ToArgb());
                }
            }
        }

        [Fact]
        public void AddFolderAndAddFile_RunTheImportsTheyName()
        {
            using (PhotoAlbumWindow window = NewWindow(TempDir()))
            {
                // Add Folder is the folder import: it starts by leaving computer-search mode, then
                // asks for the folder (Mono's FolderNameEditor.FolderBrowser is not implemented).
                Set(window, "bSearchComputer", true);
                ((MenuItem)Get(window, "menuItemContextAddFolder")).PerformClick();
                Assert.False((bool)Get(window, "bSearchComputer"));

                // Add File must show the photo browser form, which is then closed outright.
                Assert.NotNull(OnDialog<BrileTor.PhotoDialog.PhotoBrowserForm>(() => ((MenuItem)Get(window, "menuItemContextAddFile")).PerformClick(), null, DialogResult.None));
            }
        }
    }
}
