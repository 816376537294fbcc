/*
 * Drives the program's dialogs without showing them. Each test builds a form, sets its private
 * controls and calls its private event handlers through reflection with Field and Call, then
 * checks the form's public results or the files and registry values it leaves behind. Photos are
 * small solid-colour JPEGs written into a folder that belongs to one instance and is removed by
 * Dispose. Tests that write the registry first read the user's values and write them back in
 * finally. Forms that work on another thread are waited for with Pump, which runs the message loop
 * until a condition holds.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;
using Xunit;

namespace BrileTor.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so the constructor and Dispose give every test its
    /// own empty folder.
    /// </summary>
    public class PhotoDialogTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so two instances never share a
        /// folder. This is why the batch rename test can list the whole folder and find only its
        /// own files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "PhotoDialogTests" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The folder must exist before MakeJpeg writes into it.
        /// </summary>
        public PhotoDialogTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// Deletes recursively and swallows any exception, so a file that cannot be removed never
        /// fails the test.
        /// </summary>
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        /// <summary>
        /// Writes a 64x48 bitmap filled with one colour as a JPEG in the instance folder and
        /// returns its full path. The browser test reads the 64 back as the width in the property
        /// list.
        /// </summary>
        string MakeJpeg(string name, Color color)
        {
            string file = Path.Combine(dir, name);
            using (var bmp = new Bitmap(64, 48))
            {
                // The Graphics is disposed before Save, so the fill is finished when the file is
                // written.
                using (var g = Graphics.FromImage(bmp)) g.Clear(color);
                bmp.Save(file, ImageFormat.Jpeg);
            }
            return file;
        }

        /// <summary>
        /// Looks only on the runtime type, so private fields declared by a base class are not
        /// found. The result is null-checked nowhere: a wrong name fails with an exception.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// A handler that throws surfaces as a TargetInvocationException wrapping its exception. An
        /// overloaded name makes GetMethod throw an ambiguity error.
        /// </summary>
        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        [Fact]
        public void ChangeRatingFormReturnsTheChosenRating()
        {
            // Only the second constructor argument is checked here: it becomes the starting
            // Rating.
            using (var form = new ChangeRatingForm(3, 2))
            {
                Assert.Equal(2, form.Rating);
                ((NumericUpDown)Field(form, "numericUpDownRating")).Value = 5;
                Assert.Equal(5, form.Rating);
            }
        }

        [Fact]
        public void ChangeFileNameFormRenamesTheFile()
        {
            string file = MakeJpeg("IMG_01.jpg", Color.Red);
            // The ImageEntry wraps the PhotoEntry, and its Tag is that entry, which is read back
            // after the rename.
            var entry = new ImageEntry(new PhotoEntry { FileName = file });
            using (var form = new ChangeFileNameForm(entry))
            {
                ((TextBox)Field(form, "textBoxNewFilename")).Text = "Beach";
                Call(form, "xpButtonOk_Click", form, EventArgs.Empty);
            }
            // The old path must be gone, so the file is moved rather than copied.
            Assert.False(File.Exists(file));
            Assert.True(File.Exists(Path.Combine(dir, "Beach.jpg")));
            // Backslashes are turned into forward slashes first, so the check holds whichever
            // separator the entry stores.
            Assert.Equal(Path.Combine(dir, "Beach.jpg"), entry.Tag.FileName.Replace('\\', '/'));
        }

        [Fact]
        public void BatchRenameFormNumbersTheFilesInTheSameFolder()
        {
            // Unlike the rename test, these entries are built straight from a path string.
            var images = new PhotoAlbumDocument().Images;
            for (int i = 0; i < 3; i++)
                images.Add(new ImageEntry(MakeJpeg("p" + i + ".jpg", Color.Blue)));
            using (var form = new BatchRenameForm(images))
            {
                ((RadioButton)Field(form, "radioButtonSameFolder")).Checked = true;
                ((ComboBox)Field(form, "comboBoxDocumentName")).Text = "Trip";
                ((ComboBox)Field(form, "comboBoxIncrement")).SelectedIndex = 1; // two digits
                // The example label is recomputed as the controls change, so it already shows the
                // result before OK.
                Assert.Equal("Trip 01.JPG", ((Label)Field(form, "labelExample")).Text);
                Call(form, "xpButtonOk_Click", form, EventArgs.Empty);
            }
            // Directory.GetFiles promises no order, so the names are sorted ordinally before
            // comparing.
            string[] names = Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName);
            Array.Sort(names, StringComparer.Ordinal);
            Assert.Equal(new[] { "Trip 01.jpg", "Trip 02.jpg", "Trip 03.jpg" }, names);
            // The entries are renamed in list order, so the third image gets the counter 03 and
            // its Tag points at the new file.
            Assert.EndsWith("Trip 03.jpg", images[2].Tag.FileName);
        }

        [Fact]
        public void PhotoSearchFormFindsPhotosByTextWithinTheDates()
        {
            // The tree is built by hand: an unnamed root, a folder node, and photo nodes whose Tag
            // holds the PhotoEntry the search reads.
            var root = new TreeNode();
            var folder = root.Nodes.Add("2005");
            foreach (string name in new[] { "Beach 1.jpg", "beach 2.jpg", "Home.jpg" })
                folder.Nodes.Add(new TreeNode(name) { ImageIndex = 12, Tag = new PhotoEntry { FileName = MakeJpeg(name, Color.Green) } });
            // The range runs from 2000 to tomorrow, so files made moments ago fall inside it.
            var options = new PhotoAlbumOptions { SearchStartDate = new DateTime(2000, 1, 1), SearchEndDate = DateTime.Now.AddDays(1) };
            using (var form = new PhotoSearchForm(root, options))
            {
                ((TextBox)Field(form, "textBoxFromYear")).Text = "2001";
                // Typing the from-year writes straight into the options: "2001" becomes January 1,
                // 2001.
                Assert.Equal(new DateTime(2001, 1, 1), options.SearchStartDate);
                ((TextBox)Field(form, "textBoxSearchText")).Text = "BEACH";
                // The match ignores case. "BEACH" finds "Beach 1.jpg" and "beach 2.jpg" but not
                // "Home.jpg", hence a count of 2.
                Call(form, "buttonSearch_Click", form, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(2, form.TreeNodeFound.Count);

                // a range that ends before the files were made finds nothing
                form.TreeNodeFound.Clear();
                // Results add up in TreeNodeFound, so the list is cleared before this second
                // search. The 2001 to 2002 range ends years before the files were made.
                Call(form, "SearchTreeView", root, "Beach", new DateTime(2001, 1, 1), new DateTime(2002, 1, 1), false);
                Assert.Empty(form.TreeNodeFound);
            }
        }

        [Fact]
        public void PhotoSearchFormFindsPhotosMadeOnTheEndDay()
        {
            var root = new TreeNode();
            root.Nodes.Add(new TreeNode("Beach.jpg") { ImageIndex = 12, Tag = new PhotoEntry { FileName = MakeJpeg("Beach.jpg", Color.Green) } });
            using (var form = new PhotoSearchForm(root, new PhotoAlbumOptions()))
            {
                // the day lists give the end date at midnight
                Call(form, "SearchTreeView", root, "Beach", new DateTime(2000, 1, 1), DateTime.Today, false);
                // Today is midnight at the start of the day, yet a file made later today still
                // counts. The whole end day is therefore inside the range.
                Assert.Equal(1, form.TreeNodeFound.Count);
            }
        }

        // the form reads Data/tips beside the program; under the test host that is its own folder
        internal static string CopyTips()
        {
            // The tips go to the startup path, where the form looks, and are copied from the test
            // assembly's own Data/tips.
            string tips = Path.Combine(Application.StartupPath, "Data", "tips");
            Directory.CreateDirectory(tips);
            // Overwrite is on, so runs after the first replace the copies instead of failing on
            // them.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "tips")))
                File.Copy(file, Path.Combine(tips, Path.GetFileName(file)), true);
            // Returns the folder so callers compare against the very files the form reads.
            return tips;
        }

        [Fact]
        public void TipOftheDayFormShowsATipAndTheNextOne()
        {
            string tips = CopyTips();
            var options = new PhotoAlbumOptions { TipNumber = 1 };
            using (var form = new TipOftheDayForm(options))
            {
                var text = (RichTextBox)Field(form, "richTextBoxTip");
                // Trim removes only leading and trailing whitespace differences between the file
                // and the box.
                Assert.Equal(File.ReadAllText(Path.Combine(tips, "1.txt")).Trim(), text.Text.Trim());
                Call(form, "xpButtonNextTip_Click", form, EventArgs.Empty);
                // Next Tip increments TipNumber in the shared options and loads the matching
                // numbered file.
                Assert.Equal(2, options.TipNumber);
                Assert.Equal(File.ReadAllText(Path.Combine(tips, "2.txt")).Trim(), text.Text.Trim());
            }
        }

        [Fact]
        public void AboutFormShowsTheProductAndVersion()
        {
            using (var form = new AboutForm())
            {
                // Both texts are compared exactly, so any change to the shown title or version
                // string must be repeated here.
                Assert.Equal("About PhotoStudio", form.Text);
                Assert.Equal("Version 2.1.0.1089", ((Label)Field(form, "lblApplicationVersion")).Text);
            }
        }

        [Fact]
        public void PhotoFullScreenFormFillsTheScreenWithThePhoto()
        {
            using (var photo = new Bitmap(40, 20))
            {
                using (var g = Graphics.FromImage(photo)) g.Clear(Color.Red);
                using (var form = new PhotoFullScreenForm(photo, 0))
                {
                    // The size is set before Load, and Paint later draws into a bitmap of the same
                    // 200x100.
                    form.Size = new Size(200, 100);
                    // Load turns the form borderless and maximized, which is checked next.
                    Call(form, "PhotoFullScreenForm_Load", form, EventArgs.Empty);
                    Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                    Assert.Equal(FormWindowState.Maximized, form.WindowState);
                    using (var screen = new Bitmap(200, 100))
                    {
                        using (var g = Graphics.FromImage(screen))
                            Call(form, "PhotoFullScreenForm_Paint", form, new PaintEventArgs(g, new Rectangle(0, 0, 200, 100)));
                        // The 40x20 photo is scaled to the window, so the centre pixel (100, 50)
                        // must be the photo's red.
                        Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(100, 50).ToArgb());
                    }
                    // Escape is sent last to run the key-up path; nothing is checked after it.
                    Call(form, "PhotoFullScreenForm_KeyUp", form, new KeyEventArgs(Keys.Escape));
                }
            }
        }

        [Fact]
        public void PreferencesAreSavedToTheRegistryAndCancelReadsThemBack()
        {
            var options = new PhotoAlbumOptions();
            // The user's current value is read first so finally can put it back.
            options.ReadFromRegistry();
            int saved = options.EmailQuality;
            try
            {
                using (var form = new PhotoAlbumOptionsForm(options))
                {
                    ((TrackBar)Field(form, "trackBarEmailQuality")).Value = saved == 60 ? 70 : 60;
                    // Ok writes the options to the registry, and a fresh object reads them back
                    // below.
                    Call(form, "Ok_Click", form, EventArgs.Empty);
                }
                var back = new PhotoAlbumOptions();
                back.ReadFromRegistry();
                Assert.Equal(saved == 60 ? 70 : 60, back.EmailQuality);

                using (var form = new PhotoAlbumOptionsForm(back))
                {
                    ((TrackBar)Field(form, "trackBarEmailQuality")).Value = 90;
                    // The trackbar changes the options object at once, before OK or Cancel.
                    Assert.Equal(90, back.EmailQuality);
                    // Cancel reads the registry back into the object, undoing the unsaved 90.
                    Call(form, "Cancel_Click", form, EventArgs.Empty);
                }
                Assert.Equal(saved == 60 ? 70 : 60, back.EmailQuality);
            }
            finally
            {
                // Runs even when an assertion fails, so the user's setting is restored.
                options.EmailQuality = saved;
                options.WriteToRegistry();
            }
        }

        [Fact]
        public void PhotosAreAttachedAsResizedJpegsAndMailedToTheCheckedContacts()
        {
            var doc = new PhotoAlbumDocument();
            doc.Images.Add(new ImageEntry(MakeJpeg("beach.jpg", Color.Yellow)));
            doc.Images.Add(new ImageEntry(MakeJpeg("home.jpg", Color.Gray)));
            var ann = new Contact { FirstName = "Ann", LastName = "Lee" };
            ann.EmailAddresses.Add(new EmailAddress("ann@mail.example"));
            var contacts = new PhotoContactCollection();
            contacts.Add(ann);
            // Resized copies go into an "out" subfolder. PhotoSize.Size320 turns the 64x48 photo
            // into 320x240, keeping its 4:3 shape.
            var options = new PhotoAlbumOptions { EmailFilePath = Path.Combine(dir, "out"), EmailPhotoSize = PhotoSize.Size320 };
            string[] attaches;
            string to;
            using (var form = new AttachEmailForm(doc, options, contacts))
            {
                // Load is run by hand because the form is never shown.
                Call(form, "AttachEmailForm_Load", form, EventArgs.Empty);
                var build = form.GetType().GetMethod("BuildAttchments", BindingFlags.NonPublic | BindingFlags.Instance);
                attaches = (string[])build.Invoke(form, null);
                // The address string puts a semicolon after each address, including the last.
                to = (string)form.GetType().GetMethod("BuildAddressString", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            }
            Assert.Equal(2, attaches.Length);
            // Backslashes are normalised before the resized copy is opened; the bitmap is disposed
            // right after the size check.
            using (var jpeg = new Bitmap(attaches[0].Replace('\\', '/')))
                Assert.Equal(new Size(320, 240), jpeg.Size);
            Assert.Equal("ann@mail.example;", to);

            string outbox = Path.Combine(Application.StartupPath, "Outbox");
            // Mails left by earlier runs are counted first, so only the new one is checked.
            int before = Directory.Exists(outbox) ? Directory.GetFiles(outbox).Length : 0;
            using (var send = new SendEmailForm(attaches, to))
            {
                Call(send, "SendEmailForm_Load", send, EventArgs.Empty);
                ((TextBox)Field(send, "textBoxSubject")).Text = "Holiday";
                // Sending writes an .eml file into the Outbox under the startup path.
                Call(send, "xpButtonSend_Click", send, EventArgs.Empty);
            }
            string[] mails = Directory.GetFiles(outbox, "*.eml");
            Assert.Equal(before + 1, mails.Length);
            // After an ordinal sort, the last file is read as the newest mail.
            Array.Sort(mails, StringComparer.Ordinal);
            string mail = File.ReadAllText(mails[mails.Length - 1]);
            Assert.Contains("To: ann@mail.example", mail);
            // The attachments keep their original file names, though the files sent are the
            // resized copies.
            Assert.Contains("filename=\"beach.jpg\"", mail);
            Assert.Contains("filename=\"home.jpg\"", mail);
        }

        /// <summary>
        /// Casts to TextBoxBase, so the helper fills both TextBox and RichTextBox fields.
        /// </summary>
        static void Type(Form form, string box, string text)
        {
            ((TextBoxBase)Field(form, box)).Text = text;
        }

        [Fact]
        public void ContactsAreAddedEditedAndChosenForAGroup()
        {
            Contact ann;
            // The flag is true in every contact test here and false in the group test.
            using (var form = new NewContactForm(true))
            {
                Type(form, "textBoxFirstName", "Ann");
                Type(form, "textBoxLastName", "Lee");
                Type(form, "textBoxHomeAddress", "1 Main St");
                Type(form, "textBoxHomeCity", "Springfield");
                Type(form, "textBoxHomePhone", "555-0100");
                Type(form, "textBoxHomeEmailAddress", "ann@mail.example");
                // The typed address goes into the email list by its own button. Add then builds
                // the contact exposed as PhotoContact.
                Call(form, "xpButtonAddEmail_Click", form, EventArgs.Empty);
                Call(form, "xpButtonAdd_Click", form, EventArgs.Empty);
                ann = (Contact)form.PhotoContact;
            }
            Assert.Equal("Ann", ann.FirstName);
            Assert.Equal("ann@mail.example", ((EmailAddress)ann.EmailAddresses[0]).Address);

            // Opening the form on an existing contact fills the boxes from it. Add writes the
            // changes back into that same object, as the City check shows.
            using (var form = new NewContactForm(ann, true))
            {
                Assert.Equal("Springfield", ((TextBox)Field(form, "textBoxHomeCity")).Text);
                Type(form, "textBoxHomeCity", "Shelbyville");
                Call(form, "xpButtonAdd_Click", form, EventArgs.Empty);
            }
            Assert.Equal("Shelbyville", ann.City);

            var bob = new Contact { FirstName = "Bob", LastName = "Ray" };
            var contacts = new PhotoContactCollection();
            contacts.Add(bob);
            contacts.Add(ann);
            using (var form = new SelectMemberForm(contacts, new Group()))
            {
                // The lowercase "lee" matches only one of the two contacts, and Members holds that
                // very instance, not a copy.
                Type(form, "textBoxName", "lee");
                Call(form, "xpButtonAdd_Click", form, EventArgs.Empty);
                Assert.Equal(1, form.Members.Count);
                Assert.Same(ann, form.Members[0]);
            }
        }

        /// The home state, postal code and country are kept each from its own box, and shown again
        /// in their boxes when the contact is edited.
        [Fact]
        public void ContactKeepsHomeStatePostalCodeAndCountry()
        {
            var ann = new Contact { FirstName = "Ann", LastName = "Lee", StreetAddress = "1 Main St", City = "Springfield", HomePhoneNumber = "555-0100" };
            using (var form = new NewContactForm(ann, true))
            {
                Type(form, "textBoxHomeState", "IL");
                Type(form, "textBoxHomePostalCode", "62701");
                Type(form, "textBoxHomeCountry", "USA");
                Call(form, "xpButtonAdd_Click", form, EventArgs.Empty);
            }
            // Each value must come from its own box; comparing the three together shows any swap
            // between them.
            Assert.Equal(new[] { "IL", "62701", "USA" }, new[] { ann.State, ann.PostalCode, ann.Country });
            // A second form on the same contact must show the saved values again in their boxes.
            using (var form = new NewContactForm(ann, true))
            {
                Assert.Equal("IL", ((TextBox)Field(form, "textBoxHomeState")).Text);
                Assert.Equal("62701", ((TextBox)Field(form, "textBoxHomePostalCode")).Text);
                Assert.Equal("USA", ((TextBox)Field(form, "textBoxHomeCountry")).Text);
            }
        }

        [Fact]
        public void GroupFormSavesTheGroupName()
        {
            var group = new Group { GroupName = "Family" };
            using (var form = new NewContactForm(group, false))
            {
                Type(form, "textBoxGroupName", "Friends");
                // In group mode, Add writes the typed name back into the same Group object.
                Call(form, "xpButtonAdd_Click", form, EventArgs.Empty);
            }
            Assert.Equal("Friends", group.GroupName);
        }

        [Fact]
        public void ContactFormMailsATickedGroupsMembersOnce()
        {
            var ann = new Contact { FirstName = "Ann", LastName = "Lee" };
            ann.EmailAddresses.Add(new EmailAddress("ann@mail.example"));
            var friends = new Group { GroupName = "Friends" };
            friends.AddItem(ann);
            var contacts = new PhotoContactCollection();
            contacts.Add(friends);
            using (var form = new PhotoContactForm(contacts))
            {
                // The list's rows carry embedded controls; row 0's first subitem holds the
                // CheckBox that ticks the group.
                var list = (GlacialComponents.Controls.GlacialList)Field(form, "glacialListAllContacts");
                ((CheckBox)list.Items[0].SubItems[0].Control).Checked = true;
                Call(form, "xpButtonOk_Click", form, EventArgs.Empty);
                // Ticking the group yields its member's address, followed by one semicolon.
                Assert.Equal("ann@mail.example;", form.Emails);
            }
        }

        static void Pump(Func<bool> done)
        {
            // Runs at most 1000 rounds of 10 ms, about ten seconds, then returns without failing;
            // the caller's next assertion reports the timeout. DoEvents lets calls posted back to
            // the form from its worker run on this thread.
            for (int i = 0; i < 1000 && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        /// DocumentManager reads its EXIF tag list from Data beside the program (the test host here).
        static void CopyPhotoProperties()
        {
            string data = Path.Combine(Application.StartupPath, "Data");
            Directory.CreateDirectory(data);
            // Overwrite is on, so repeated runs replace the copy.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PhotoProperties.xml"), Path.Combine(data, "PhotoProperties.xml"), true);
        }

        [Fact]
        public void PhotoBrowserFindsPhotosShowsTheirPropertiesAndHandsThemToTheAlbum()
        {
            MakeJpeg("a.jpg", Color.Red);
            MakeJpeg("b.jpg", Color.Blue);
            // The text file does not match the "jpg" filter, so only the two photos should be
            // found.
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a photo");
            CopyPhotoProperties();
            var options = new PhotoAlbumOptions { FileFilters = "jpg" };
            using (var form = new PhotoBrowserForm(options))
            {
                // Reading Handle creates the window without showing it, so calls made back onto
                // the form from its worker have a window to reach.
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                ((Label)Field(form, "labelDirectory")).Text = dir;
                Call(form, "xpButtonGetPhotos_Click", form, EventArgs.Empty);
                var cancel = (Control)Field(form, "xpButtonCancel");
                // The cancel button's text turning to "Import" is taken as the sign that the scan
                // has ended.
                Pump(() => cancel.Text == "Import");
                var album = (PhotoAlbumDocument)Field(form, "photoDoc");
                Assert.Equal(2, album.Images.Count);
                Assert.NotNull(album.Images[0].Tag.Thumnail);

                // Fills the property list for the second photo: row 0 holds its file name, row 4
                // the width 64 set by MakeJpeg.
                Call(form, "ViewReport", album.Images[1].Tag);
                var props = (ListView)Field(form, "listViewProperty");
                Assert.Equal("b.jpg", props.Items[0].SubItems[1].Text);
                Assert.Equal("64", props.Items[4].SubItems[1].Text);

                // In its Import state this button closes with DialogResult.Yes and exposes the
                // photos found, in folder order.
                Call(form, "buttonCancel_Click", form, EventArgs.Empty);
                Assert.Equal(DialogResult.Yes, form.DialogResult);
                Assert.Equal(new[] { "a.jpg", "b.jpg" }, Array.ConvertAll(form.PhotoEntries, p => Path.GetFileName(p.FileName)));
            }
        }
    
        [Fact]
        public void ConnectPhotoFormReconnectsAMovedPhotoFoundInAFolder()
        {
            // The clone is a PhotoEntry apart from the ImageEntry's; only the clone goes into the
            // tree and is later checked.
            var entry = (PhotoEntry)new ImageEntry(MakeJpeg("beach.jpg", Color.Red)).Tag.Clone();
            string moved = Path.Combine(dir, "moved");
            Directory.CreateDirectory(moved);
            // After the move, the entry's path points at a file that no longer exists.
            File.Move(entry.FileName, Path.Combine(moved, "beach.jpg"));
            // A second photo in the same folder gives the search a candidate that must not be
            // connected.
            File.Move(MakeJpeg("home.jpg", Color.Blue), Path.Combine(moved, "home.jpg"));
            var root = new TreeNode();
            root.Nodes.Add("2005").Nodes.Add(new TreeNode("beach.jpg") { ImageIndex = 12, Tag = entry });
            CopyPhotoProperties();
            using (var form = new ConnectPhotoForm(root, new PhotoAlbumOptions { FileFilters = "jpg" }))
            {
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                ((CheckBox)Field(form, "checkBoxReconnect")).Checked = false; // commit by hand, no message box
                // Load lists the entries whose files are missing: just the one photo.
                Call(form, "ConnectPhotoForm_Load", form, EventArgs.Empty);
                var missing = (CheckedListBox)Field(form, "listBoxMissingFiles");
                Assert.Equal(1, missing.Items.Count);

                // Scans the folder on a worker, and Pump waits until both photos are listed.
                Call(form, "StartSearching", moved);
                var matching = (ListView)Field(form, "listViewMatching");
                Pump(() => matching.Items.Count == 2);
                // Auto-connect keeps only the match for the missing photo; Commit is enabled once
                // it ends.
                Call(form, "xpButtonAutoConnect_Click", form, EventArgs.Empty);
                var commit = (Control)Field(form, "xpButtonCommit");
                Pump(() => commit.Enabled);
                Assert.Equal(1, matching.Items.Count);
                // Committing rewrites the entry's path and removes it from the missing list.
                Call(form, "xpButtonCommit_Click", form, EventArgs.Empty);
                Assert.Equal(0, missing.Items.Count);
            }
            // The node's own entry object now holds the new path.
            Assert.Equal(Path.Combine(moved, "beach.jpg"), entry.FileName);
        }

        [Fact]
        public void SlideShowStepsThroughThePhotosAndGoesOnWithoutMusicWhenDirectShowFails()
        {
            var doc = new PhotoAlbumDocument();
            foreach (Color c in new[] { Color.Red, Color.Lime, Color.Blue })
                doc.Images.Add(new ImageEntry(MakeJpeg(c.Name + ".jpg", c)));
            // No file is written at this path, so opening the music fails.
            var music = new PhotoEntry { FileName = Path.Combine(dir, "song.mp3") };
            string message = null;
            using (var form = new SliderShowForm(doc, new[] { music }))
            {
                form.ClientSize = new Size(200, 100);
                // The error window that appears during Load is answered by recording its caption
                // and closing it.
                PhotoAlbumTests.Answering(f => { message = f.Text; f.Close(); },
                    () => Call(form, "SliderShowForm_Load", form, EventArgs.Empty));
                Assert.Equal("DirectShow.NET", message); // "Could not get interfaces"
                // With no music, the media timer stays off and the show goes on without it.
                Assert.False(((Timer)Field(form, "timerMedia")).Enabled);

                // Fade ticks are sent until the index leaves 0, at most ten times.
                for (int tick = 0; tick < 10 && (int)Field(form, "currentIndex") == 0; tick++)
                    Call(form, "fadeTimer_Tick", form, EventArgs.Empty);
                Assert.Equal(1, (int)Field(form, "currentIndex"));
                // After one step the red photo is left: index 1 (lime) is shown and index 2 (blue)
                // is next.
                Assert.Equal(2, (int)Field(form, "nextIndex"));
                using (var screen = new Bitmap(200, 100))
                {
                    using (var g = Graphics.FromImage(screen))
                        Call(form, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 200, 100)));
                    Color shown = screen.GetPixel(100, 50);
                    // Thresholds rather than exact values are used because JPEG compression shifts
                    // colours slightly.
                    Assert.True(shown.G > 200 && shown.R < 50 && shown.B < 50, shown.ToString());
                }
                // Closed is called by hand so the form stops its timers before it is disposed.
                Call(form, "SliderShowForm_Closed", form, EventArgs.Empty);
            }
        }
    
        [Fact]
        public void OrganizerOptionsEditTheMonitoredFoldersAndFileTypesAndSaveThem()
        {
            var options = new PhotoAlbumOptions();
            // All three values touched here are saved first and restored in finally.
            options.ReadFromRegistry();
            string filters = options.FileFilters;
            string[] folders = options.MonitorFolders;
            int size = options.MinimumFileSize;
            try
            {
                options.FileFilters = "JPG|JPEG";
                options.MonitorFolders = new[] { "/photos/a", "/photos/b" };
                using (var form = new PhotoSearchOptionsForm(options))
                {
                    var types = (CheckedListBox)Field(form, "checkedListBoxFileTypes");
                    // With "JPG|JPEG" set, the list starts with just index 1 checked.
                    Assert.Equal(new[] { 1 }, new ArrayList(types.CheckedIndices).ToArray(typeof(int)));

                    // The monitor folder dialog is answered by removing the first folder and
                    // pressing OK.
                    PhotoAlbumTests.Answering(f =>
                    {
                        Assert.IsType<MonitorFolderForm>(f);
                        ((ListBox)Field(f, "listBoxFolders")).SelectedIndex = 0;
                        Call(f, "buttonRemove_Click", f, EventArgs.Empty);
                        f.DialogResult = DialogResult.OK;
                    }, () => Call(form, "buttonMonitorFolders_Click", form, EventArgs.Empty));
                    // The options change as soon as that dialog returns, before this form's OK.
                    Assert.Equal(new[] { "/photos/b" }, options.MonitorFolders);

                    types.SetItemChecked(0, true);
                    ((TextBox)Field(form, "textBoxFileSize")).Text = "20";
                    // With index 0 now checked too, OK saves "BMP|JPG|JPEG" and the file size 20.
                    Call(form, "Ok_Click", form, EventArgs.Empty);
                }
                var back = new PhotoAlbumOptions();
                back.ReadFromRegistry();
                Assert.Equal("BMP|JPG|JPEG", back.FileFilters);
                Assert.Equal(20, back.MinimumFileSize);
                Assert.Equal(new[] { "/photos/b" }, back.MonitorFolders);
            }
            finally
            {
                // Runs even when an assertion fails, so the user's organizer settings are
                // restored.
                options.FileFilters = filters;
                options.MonitorFolders = folders;
                options.MinimumFileSize = size;
                options.WriteToRegistry();
            }
        }

        [Fact]
        public void YearCalendarPrintsItselfToATifFile()
        {
            string tif = Path.Combine(Application.StartupPath, "Form.tif");
            // Any old file is removed first, so only this run's print can pass the checks.
            File.Delete(tif);
            string message = null;
            using (var form = new YearCalendarForm())
            {
                PhotoAlbumTests.Answering(f => { message = f.Text; f.Close(); },
                    () => Call(form, "toolBar1_ButtonClick", form, null));
                // The cursor must be back to Default once printing ends.
                Assert.Equal(Cursors.Default, form.Cursor);
                using (var page = new Bitmap(tif))
                    Assert.Equal(new Size(form.Width, form.Height + 30), page.Size); // the form and its page number
            }
            Assert.NotNull(message);
            // The printed file is removed so later runs start clean.
            File.Delete(tif);
        }

        [Fact]
        public void VariationManagerMakesRedderLighterAndDarkerVariationsOfThePhoto()
        {
            using (var photo = new Bitmap(60, 40))
            {
                using (var g = Graphics.FromImage(photo)) g.Clear(Color.Gray);
                using (var form = new PhotoVariationForm(photo, null, 0))
                {
                    Assert.NotEqual(IntPtr.Zero, form.Handle);
                    // Load starts making the variation thumbnails on another thread.
                    Call(form, "PhotoVariationForm_Load", form, EventArgs.Empty);
                    // The unsharp mask bitmap being set is taken as the sign that the others are
                    // ready too.
                    Pump(() => Field(form, "bitmapUnsharpMask") != null);
                    Color normal = ((Bitmap)Field(form, "bitmapNormal")).GetPixel(5, 5);
                    // Pixel (5, 5) of each variation is compared with the normal one: the red
                    // variation has more red, lighter is brighter, and darker is dimmer.
                    Assert.True(((Bitmap)Field(form, "bitmapRed")).GetPixel(5, 5).R > normal.R);
                    Assert.True(((Bitmap)Field(form, "bitmapLighter")).GetPixel(5, 5).GetBrightness() > normal.GetBrightness());
                    Assert.True(((Bitmap)Field(form, "bitmapDarker")).GetPixel(5, 5).GetBrightness() < normal.GetBrightness());
                }
            }
        }
}
}
