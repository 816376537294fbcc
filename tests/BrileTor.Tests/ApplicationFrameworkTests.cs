/*
 * Unit tests for the application framework's commands, documents, folder search, file watching,
 * progress, dialog boxes, menus, timing, strings and settings. Each test builds the piece it
 * needs, drives it as a user or caller would, and asserts the result. Tests that touch disk get a
 * fresh folder from TempDir, which Dispose deletes after each test. Work that runs on other
 * threads is awaited with wait handles. Forms that update through the message loop are awaited
 * with Pump, which keeps processing Windows messages until a condition holds.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrileTor.ApplicationConfiguration;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.AsyncUtils;
using BrileTor.ApplicationFramework.CodeTimer;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using Xunit;

namespace BrileTor.Tests
{
    /// <summary>
    /// A minimal document type for the document tests. Its attributes give it a MIME type, the
    /// .tnote extension and XML storage, so DocumentManager can save it and read it back.
    /// </summary>
    [MimeType("Test note", MimeType = "text/x-note", Extension = ".tnote")]
    [DocumentStorageType(DocumentStorageType.Xml)]
    public class NoteDocument : Document
    {
        public string Body;
        /// <summary>
        /// The edit runs between BeginUpdate and EndUpdate so that setting Body and the
        /// RequiresSave flag counts as one change. The document test expects exactly one
        /// DocumentChanged event per Edit.
        /// </summary>
        public void Edit(string body) { BeginUpdate(); Body = body; InternalState |= DocumentState.RequiresSave; EndUpdate(false); }
    }

    public class ApplicationFrameworkTests : IDisposable
    {
        // The folders TempDir made, deleted after each test.
        static readonly System.Collections.Generic.List<string> tempDirs = new System.Collections.Generic.List<string>();
        /// <summary>
        /// xUnit disposes the test class after each test, so every folder from TempDir is removed
        /// even when an assertion failed. Folders already gone are skipped.
        /// </summary>
        public void Dispose() { foreach (string d in tempDirs) if (Directory.Exists(d)) Directory.Delete(d, true); tempDirs.Clear(); }

        static string TempDir()
        {
            // A GUID in the name keeps each test's folder apart from every other folder in the
            // temp directory.
            string dir = Path.Combine(Path.GetTempPath(), "fw" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            tempDirs.Add(dir);
            return dir;
        }

        static void Pump(Func<bool> done)
        {
            // Gives up after 500 rounds of about 10 ms, roughly five seconds, without failing. The
            // caller's own assertion then reports the timeout.
            for (int i = 0; i < 500 && !done(); i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        [Fact]
        public void CommandsUndoAndRedoThroughCommandManager()
        {
            // Cropping a 100 by 80 page to 60 by 40 gives two sizes that are easy to tell apart
            // after each undo and redo.
            GraphicPage before = new GraphicPage(new PointF(0, 0), new SizeF(100, 80));
            GraphicPage after = new GraphicPage(new PointF(0, 0), new SizeF(60, 40));
            CommandManager manager = new CommandManager();
            manager.ExecuteCommand(new CropCommand(before, after));
            Assert.True(manager.Undoable);
            Assert.False(manager.Redoable);

            // Undo hands back the command it undid, and its Page is the page before the crop.
            UndoableCommand undone = (UndoableCommand)manager.Undo();
            Assert.Equal(new SizeF(100, 80), undone.Page.Size);
            Assert.True(manager.Redoable);
            Assert.Equal(new SizeF(60, 40), ((UndoableCommand)manager.Redo()).Page.Size);
            // The single command has been redone, so nothing is left to redo and Redo returns
            // null.
            Assert.Null(manager.Redo());

            manager.Undo();
            // A new command after an undo is expected to drop the redo history, so Redoable turns
            // false.
            manager.ExecuteCommand(new CropCommand(after, before));
            Assert.False(manager.Redoable);
            manager.Clear();
            Assert.False(manager.Undoable);
            // Undo on an empty history returns null rather than throwing.
            Assert.Null(manager.Undo());
        }

        [Fact]
        public void DocumentSavesAndOpensAndReportsChangesOnce()
        {
            string file = Path.Combine(TempDir(), "a.tnote");
            NoteDocument doc = new NoteDocument();
            int changes = 0;
            doc.DocumentChanged += delegate { changes++; };
            doc.Edit("hello");
            Assert.Equal(1, changes);
            Assert.True((doc.State & DocumentState.RequiresSave) != 0);

            DocumentManager.Save(doc, file);
            Assert.Equal("a.tnote", doc.Name);
            // Saving must clear both Modified and RequiresSave, and must name the document after
            // the file it was written to.
            Assert.Equal((DocumentState)0, doc.State & (DocumentState.Modified | DocumentState.RequiresSave));

            Assert.Contains(typeof(NoteDocument), DocumentManager.DocumentTypes.Cast<Type>());
            // Load is given the type to create, so it reads back through the same XML storage the
            // save used.
            NoteDocument read = (NoteDocument)DocumentManager.Load(file, typeof(NoteDocument));
            Assert.Equal("hello", read.Body);
            Assert.Equal(file, read.FullPath);
            Assert.True((read.State & DocumentState.Loaded) != 0);
        }

        [Fact]
        public void FolderSearchFindsFilesByPatternInSubfolders()
        {
            string dir = TempDir();
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.jpg"), "");
            File.WriteAllText(Path.Combine(dir, "b.txt"), "");
            // The upper-case extension under a subfolder checks two things: the pattern matches
            // regardless of case, and the search goes into subfolders.
            File.WriteAllText(Path.Combine(dir, "sub", "c.JPG"), "");
            ArrayList found = new ArrayList();
            ManualResetEvent done = new ManualResetEvent(false);
            DirectoryBrowser browser = new DirectoryBrowser(null, dir, @".*\.(jpg)$");
            // Match is raised on the browser's own thread, so the list is locked while adding to
            // it.
            browser.Match += delegate (string name) { lock (found) found.Add(Path.GetFileName(name)); };
            browser.Completed += delegate { done.Set(); };
            browser.Start();
            Assert.True(done.WaitOne(5000));
            // The names are sorted before comparing because the order of the matches isn't fixed.
            Assert.Equal(new[] { "a.jpg", "c.JPG" }, found.Cast<string>().OrderBy(s => s.ToLowerInvariant()).ToArray());

            found.Clear();
            done.Reset();
            browser.SearchSubdirectory = false;
            // Calling Start while the previous thread is still alive would throw
            // AlreadyRunningException, as the cancel test shows.
            Assert.True(SpinWait.SpinUntil(() => !browser.IsRunning, 5000));    // Completed comes just before the thread's end
            browser.Start();
            Assert.True(done.WaitOne(5000));
            Assert.Equal(new[] { "a.jpg" }, found.Cast<string>().ToArray());
        }

        [Fact]
        public void FolderSearchCanBeCancelled()
        {
            string dir = TempDir();
            for (int i = 0; i < 40; i++)
                File.WriteAllText(Path.Combine(dir, i + ".jpg"), "");
            int matches = 0;
            bool cancelled = false, completed = false;
            ManualResetEvent first = new ManualResetEvent(false);
            // The pattern "$" matches every name, so all 40 files are candidates for a match.
            DirectoryBrowser browser = new DirectoryBrowser(null, dir, "$");
            // Each match sleeps 20 ms, which keeps the search running long enough for
            // CancelAndWait to stop it partway.
            browser.Match += delegate { Interlocked.Increment(ref matches); first.Set(); Thread.Sleep(20); };
            browser.Cancelled += delegate { cancelled = true; };
            browser.Completed += delegate { completed = true; };
            browser.Start();
            // A second Start while the search runs must throw.
            Assert.Throws<AlreadyRunningException>(() => browser.Start());
            Assert.True(first.WaitOne(5000));
            browser.CancelAndWait();
            Assert.True(cancelled);
            Assert.False(completed);
            // Fewer than 40 matches shows the search stopped early instead of running to the end.
            Assert.True(matches < 40);
        }

        [Fact]
        public void FileWatcherReportsANewFile()
        {
            string dir = TempDir();
            FileWatcher watcher = new FileWatcher(dir);
            FileWatcherEventArgs created = null;
            ManualResetEvent seen = new ManualResetEvent(false);
            watcher.Changed += delegate (object s, FileWatcherEventArgs e)
            {
                // Only Created is taken, because writing the file can also raise other change
                // types for the same name.
                if (e.ChangeType == FileWatcher.fileWatcherChangeType.Created) { created = e; seen.Set(); }
            };
            watcher.StartWatcher();
            File.WriteAllText(Path.Combine(dir, "new.jpg"), "x");
            // Allows up to ten seconds, since file system notifications can arrive late.
            Assert.True(seen.WaitOne(10000));
            watcher.StopWatcher();
            Assert.Equal("new.jpg", created.FileName);
            Assert.Equal(Path.Combine(dir, "new.jpg"), created.Path);
        }

        class CountingProgress : ProgressForm
        {
            public int Total, Min, Max;
            public bool Ended;
            /// <summary>
            /// Exposes the protected AbortWork so that the worker thread can abort partway through.
            /// </summary>
            public void Abort() { AbortWork(); }
            protected override void DoBegin(int minimum, int maximum) { Min = minimum; Max = maximum; }
            protected override void DoIncrement(int val) { Total += val; }
            protected override void DoEnd() { Ended = true; }
        }

        [Fact]
        public void ProgressFormRunsWorkWithProgressAndAbort()
        {
            using (CountingProgress form = new CountingProgress())
            {
                // Reading Handle creates the form's window on the test thread before the worker
                // starts calling into the form.
                IntPtr handle = form.Handle;
                int steps = 0;
                Thread worker = new Thread(delegate ()
                {
                    form.Begin(0, 100);
                    for (int i = 0; i < 100 && !form.IsAborting; i++)
                    {
                        form.Increment(1);
                        // Aborting after the fifth increment should end the loop through
                        // IsAborting, so Total comes to 5 and not 100.
                        if (++steps == 5) form.Abort();
                    }
                    form.End();
                });
                worker.Start();
                // The test thread pumps messages while the worker runs, so any calls the form
                // passes to its own thread can be handled.
                Pump(() => !worker.IsAlive);
                Assert.False(worker.IsAlive);
                Assert.Equal(100, form.Max);
                Assert.Equal(5, form.Total);
                Assert.True(form.Ended);
                Assert.True(form.IsAborting);
            }
        }

        class MonochromeProbe : MonochromeForm
        {
            public MonochromeProbe(FilterMode mode) : base(mode) { }
            public Bitmap Preview { get { return m_PreviewImage; } }
        }

        static Bitmap Sample()
        {
            Bitmap bmp = new Bitmap(8, 8);
            for (int x = 0; x < 8; x++)
                for (int y = 0; y < 8; y++)
                    bmp.SetPixel(x, y, Color.FromArgb(x * 30, 100, 200 - y * 20));
            return bmp;
        }

        [Fact]
        public void MonochromeFormPreviewsEveryFilterModeAndReturnsItsValue()
        {
            foreach (FilterMode mode in new[] { FilterMode.Threshold, FilterMode.GaussianBlur, FilterMode.MeanRemoval,
                FilterMode.Sharpen, FilterMode.Smooth, FilterMode.EdgeDetectDifference, FilterMode.EdgeDetectHomogenity,
                FilterMode.EdgeDetectKirsh, FilterMode.EdgeDetectPrewitt, FilterMode.EdgeDetectSobel, FilterMode.EdgeDetectEnhance,
                FilterMode.RandomJitter, FilterMode.Swirl, FilterMode.TimeWarp, FilterMode.Moire, FilterMode.Water,
                FilterMode.Pixelate, FilterMode.PixelateGrid })
            {
                using (MonochromeProbe form = new MonochromeProbe(mode))
                {
                    form.OriginalImage = Sample();
                    Assert.NotNull(form.Preview);
                    // Monochrome isn't in the list, so only Swirl reports its default as 0.5.
                    // Every other mode reports 50.
                    float expected = mode == FilterMode.Monochrome || mode == FilterMode.Swirl ? 0.5f : 50f;
                    Assert.Equal(expected, form.Value);
                    Assert.Equal(DialogResult.OK, form.Controls.OfType<Button>().First(b => b.Text == "OK").DialogResult);
                }
            }
        }

        [Fact]
        public void MonochromeThresholdTypedWithoutPercentIsTakenWhole()
        {
            using (MonochromeProbe form = new MonochromeProbe(FilterMode.Monochrome))
            {
                form.OriginalImage = Sample();
                ((TextBox)Find(form, "textBoxThreshold")).Text = "30";
                Assert.Equal(0.3f, form.Value);
            }
        }

        class BrightnessContrastProbe : BrightnessContrastForm
        {
            public Bitmap Preview { get { return m_PreviewImage; } }
        }

        [Fact]
        public void BrightnessContrastPreviewKeepsTheBrightnessWhenContrastMoves()
        {
            using (BrightnessContrastProbe form = new BrightnessContrastProbe())
            {
                form.OriginalImage = Sample();
                ((HScrollBar)Find(form, "hScrollBarBrightness")).Value = 100;
                ((HScrollBar)Find(form, "hScrollBarContrast")).Value = 5;
                // Pixel (0,7) starts with green 100. With brightness at 100, the test expects
                // green above 150 even after the contrast bar moves afterwards.
                Assert.True(form.Preview.GetPixel(0, 7).G > 150);
            }
        }

        [Fact]
        public void TreeViewLoadPutsEachNodeUnderItsOwnParent()
        {
            string file = Path.Combine(TempDir(), "tree.dat");
            using (TreeView tree = new TreeView())
            {
                tree.Nodes.Add("Jan");
                // Two nodes share the text "Jan", one at the top level and one under another node.
                // The load must put "photo" under the nested one and not under the first one
                // found.
                tree.Nodes.Add("2024").Nodes.Add("Jan").Nodes.Add("photo");
                // Both SaveTreeView and LoadTreeView are expected to return 0 on success.
                Assert.Equal(0, TreeViewManager.SaveTreeView(tree, file));
            }
            using (TreeView tree = new TreeView())
            {
                Assert.Equal(0, TreeViewManager.LoadTreeView(tree, file));
                Assert.Empty(tree.Nodes[0].Nodes);
                Assert.Equal("photo", tree.Nodes[1].Nodes[0].Nodes[0].Text);
            }
        }

        [Fact]
        public void GammaAndColourDialogsPreviewAndReturnTheirLevels()
        {
            using (GammaForm form = new GammaForm(FilterMode.RGB))
            {
                Assert.Equal(1.0, form.Red);
                // In RGB mode the first scroll bar sets Red, and a value of 250 reads back as 2.5.
                // The other channels stay at their default of 1.0.
                form.Controls.OfType<HScrollBar>().First().Value = 250;
                Assert.Equal(2.5, form.Red);
                Assert.Equal(1.0, form.Blue);
            }
            using (GammaForm form = new GammaForm(FilterMode.Color))
            {
                form.OriginalImage = Sample();
                // In Color mode the last scroll bar sets Blue, read as is (-40). Red stays 0.
                form.Controls.OfType<HScrollBar>().Last().Value = -40;
                Assert.Equal(-40.0, form.Blue);
                Assert.Equal(0.0, form.Red);
            }
            using (RedGreenBlueForm rgb = new RedGreenBlueForm())
            using (BrightnessContrastForm bc = new BrightnessContrastForm())
            {
                Assert.Equal(0, rgb.Red);
                Assert.Equal(0, bc.Brightness);
                Assert.Equal(0, bc.Contrast);
            }
        }

        [Fact]
        public void FillEffectsReportAShapeWithTheChosenFillAndOpacity()
        {
            // The constructor's 128 is the opacity. It should appear as the alpha of the gradient
            // colour and of the solid fill colour.
            using (FillEffectsForm form = new FillEffectsForm(128))
            {
                GraphicRectangle shape = null;
                form.ObjectChanged += delegate (object s, FillEffectEventArgs e) { shape = (GraphicRectangle)e.graphicObject; };
                ComboBox style = form.Controls.OfType<ComboBox>().First();
                // Choosing "Vertical" should raise ObjectChanged with a shape that has a vertical
                // linear gradient.
                style.SelectedItem = "Vertical";
                Assert.Equal(FillStyle.LinearGradientFill, shape.FillStyle);
                Assert.Equal(System.Drawing.Drawing2D.LinearGradientMode.Vertical, shape.FillLinearGradientMode);
                Assert.Equal(128, ((Color)shape.FillGradientColorList[1]).A);
                style.SelectedIndex = 0;
                Assert.Equal(FillStyle.SolidFill, shape.FillStyle);
                Assert.Equal(Color.FromArgb(128, Color.White), shape.FillColor);
            }
        }

        [Fact]
        public void ResizeFormResizesRotatesAndCancelPutsTheObjectBack()
        {
            GraphicRectangle rect = new GraphicRectangle(new RectangleF(10, 10, 200, 100));
            using (ResizeForm form = new ResizeForm(rect))
            {
                form.Show();
                int changes = 0;
                form.ObjectChanged += delegate (object s, ResizeRotateEventArgs e) { changes++; Assert.Same(rect, e.SelectObject); };
                NumericUpDown[] fields = form.Controls.OfType<NumericUpDown>().ToArray();
                // The first field is 50 and the rectangle goes from 200 by 100 to 100 by 100. That
                // fits the first field being a width percentage with the height left alone.
                fields[0].Value = 50;
                fields[2].Value = 30;
                Assert.Equal(new SizeF(100, 100), rect.Size);
                Assert.Equal(30f, rect.Rotation);
                form.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
                Assert.Equal(new SizeF(200, 100), rect.Size);
                Assert.Equal(0f, rect.Rotation);
                // Three ObjectChanged events are expected in all: the two field edits plus the
                // restore done by Cancel.
                Assert.Equal(3, changes);
            }
        }

        static Control Find(Control parent, string name)
        {
            // Searches all levels of child controls and takes the first control with that name. It
            // throws if none is found.
            return parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void TrialReminderCountsDaysFromTheInstallDate()
        {
            // The extra hour keeps the elapsed time clearly past 27 whole days, and the form is
            // expected to call that day 28 of 30. It also shows the text in red.
            using (BrileTor.ApplicationFramework.DialogBoxes.ReminderForm form = new BrileTor.ApplicationFramework.DialogBoxes.ReminderForm(DateTime.Now.AddDays(-27).AddHours(-1)))
            {
                form.Show();
                Label day = (Label)Find(form, "labelReminder");
                Assert.Equal("You are on day 28 of your 30-day trial period.", day.Text);
                Assert.Equal(Color.Red, day.ForeColor);
                ((Button)Find(form, "xpButtonContinue")).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // Forty-one days is past the 30-day trial, so Continue is expected to close the form
            // with Cancel.
            using (BrileTor.ApplicationFramework.DialogBoxes.ReminderForm form = new BrileTor.ApplicationFramework.DialogBoxes.ReminderForm(DateTime.Now.AddDays(-41).AddHours(-1)))
            {
                form.Show();
                Assert.Contains("evaluation period is over", Find(form, "labelRegReminder").Text);
                ((Button)Find(form, "xpButtonContinue")).PerformClick();
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }

        class WindowMenuItem : UserMenuItem
        {
            /// <summary>
            /// Exposes the protected OnPopup so the test can build the Window menu without opening
            /// it on screen.
            /// </summary>
            public void Popup() { OnPopup(EventArgs.Empty); }
        }

        [Fact]
        public void WindowMenuListsTheOpenFormsAndChecksTheActiveOne()
        {
            // A UserApplicationContext is created first so that the forms shown below are tracked
            // in UserApplicationContext.Forms.
            new UserApplicationContext();
            UserForm main = new UserForm();
            UserForm other = new UserForm();
            main.Text = "Main";
            other.Text = "Other";
            WindowMenuItem window = new WindowMenuItem();
            window.Text = "&Window";
            window.DynamicMenuItems = DynamicMenuItems.FormsCollection;
            window.MenuItems.Add("Cascade");
            main.Menu = new MainMenu(new MenuItem[] { window });
            main.Show();
            other.Show();
            try
            {
                window.Popup();
                string[] texts = window.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
                // The fixed item comes first, then a separator, then one numbered entry for each
                // open form in the order they were shown.
                Assert.Equal(new[] { "Cascade", "-", "&1 Main", "&2 Other" }, texts);
                Assert.True(window.MenuItems[2].Checked);
                window.Popup();
                // A second Popup still leaves four items, so the form entries are rebuilt rather
                // than added again.
                Assert.Equal(4, window.MenuItems.Count);
            }
            finally
            {
                // The forms are closed in finally so that a failed assertion doesn't leave them
                // registered for later tests.
                other.Close();
                main.Close();
            }
            Assert.Empty(UserApplicationContext.Forms);
        }

        [Fact]
        public void PropertyGridListsTheObjectsAndShowsTheFirst()
        {
            GraphicRectangle first = new GraphicRectangle(new RectangleF(0, 0, 10, 10));
            GraphicRectangle second = new GraphicRectangle(new RectangleF(5, 5, 20, 20));
            using (PropertyGridForm form = new PropertyGridForm(new ArrayList(new[] { first, second })))
            {
                ListView list = (ListView)Find(form, "listViewObjects");
                PropertyGrid grid = (PropertyGrid)Find(form, "propertyGridObject");
                Assert.Equal(2, list.Items.Count);
                Assert.Same(first, grid.SelectedObject);
                // Each list item carries its object in Tag, and the property grid shows the first
                // object from the start.
                Assert.Same(second, list.Items[1].Tag);
            }
        }

        [Fact]
        public void TextInputTakesTheSettingsColourAndReturnsTheText()
        {
            ApplicationSettings settings = new ApplicationSettings();
            settings.TextColor = Color.Navy;
            using (TextInputForm form = new TextInputForm(settings))
            {
                RichTextBox box = (RichTextBox)Find(form, "richTextBox");
                Assert.Equal(Color.Navy, box.ForeColor);
                box.Text = "Happy birthday";
                Assert.Equal("Happy birthday", form.GetText());
            }
        }

        [Fact]
        public void FrameEffectsPreviewReportsNoFrameWhenTheArtIsMissing()
        {
            using (FrameEffectsForm form = new FrameEffectsForm(Sample(), new SizeF(8, 8)))
            {
                bool raised = false;
                // The starting value isn't null, so the Assert.Null below proves the handler set
                // it to null.
                GraphicObject chosen = new GraphicRectangle(RectangleF.Empty);
                form.ObjectChanged += delegate (object s, FrameEffectEventArgs e) { raised = true; chosen = e.graphicObject; };
                form.Show();
                // The event comes after the form is shown, so the test pumps messages until it is
                // raised or about five seconds pass.
                Pump(() => raised);
                Assert.True(raised);
                Assert.Null(chosen);
                Assert.Null(form.GraphicImage);
            }
        }

        [Fact]
        public void CodeTimerReportListsTimedFunctions()
        {
            CodeTime.Start("LoadAlbum");
            CodeTime.End("LoadAlbum");
            using (Report report = new Report())
            {
                ListView list = report.Controls.OfType<ListView>().First();
                ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.Text == "LoadAlbum");
                // After one Start and End pair, the fourth column of that function's row is
                // expected to read 1. The report also lists a "Time Not Monitored" row.
                Assert.Equal("1", item.SubItems[3].Text);
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "Time Not Monitored");
            }
        }

        [Fact]
        public void StringTableGivesTheBalloonTexts()
        {
            Assert.Contains("Sharpen", StringManager.GetString("IDS_EDIT_SHARPEN"));
            Assert.NotEmpty(StringManager.GetString("IDS_PRINT_PHOTOPACKAGE_CROPFIT"));
        }

        [Fact]
        public void SettingsAndRecentFilesAreSavedAndReadBack()
        {
            ApplicationSettings settings = new ApplicationSettings();
            settings.MRUList = new ArrayList(new[] { "b.album", "c.album" });
            settings.ItemsInMRUList = 4;
            settings.AddFileToMRUList("a.album");
            // Adding c.album again moves it to the front without duplicating it. That gives the
            // order c, a, b seen in the check below.
            settings.AddFileToMRUList("c.album");
            settings.DefaultDirectory = "/photos";
            settings.WindowLocation = new Point(12, 34);
            settings.Margin = new Margin(1, 2, 3, 4);
            settings.AccuracyLimit = 40;
            Assert.True(settings.SaveAppSettings());

            ApplicationSettings read = new ApplicationSettings();
            Assert.True(read.LoadAppSettings());
            Assert.Equal(new[] { "c.album", "a.album", "b.album" }, read.MRUList.Cast<string>().ToArray());
            // GetFileNameAt counts from zero. An index beyond the list, such as 5 here, returns
            // null.
            Assert.Equal("a.album", read.GetFileNameAt(1));
            Assert.Null(read.GetFileNameAt(5));
            Assert.Equal("/photos", read.DefaultDirectory);
            Assert.Equal(new Point(12, 34), read.WindowLocation);
            Assert.Equal(4, read.Margin.Right);
            Assert.Equal(40, read.AccuracyLimit);
        }
    }
}
