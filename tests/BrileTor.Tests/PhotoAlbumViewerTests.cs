/*
 * Drives the album main window through reflection, calling its private menu handler with the
 * designer's menu item fields as if each item were clicked. Modal dialogs block that call, so each
 * test first arms a WinForms timer whose tick finds the dialog among the open forms, answers it
 * and presses or sets OK. After the menu call returns, the test inspects the document, page, layer
 * and bitmap the view holds. Most tests start from a 40x30 bitmap, red on the left and blue on the
 * right, so flips, inverts and crops show up as checkable pixel colours. Close clears the
 * documents' dirty flags so no save question blocks, then rethrows any failure a dialog answer
 * caught.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.PhotoAlbumViewer;
using BrileTor.PhotoBrowser;
using Xunit;

namespace BrileTor.Tests
{
    /// <summary>
    /// The album viewer (010) driven through its own menu handler, one test per menu group,
    /// on a photo whose left half is red and right half blue.
    /// </summary>
    public class PhotoAlbumViewerTests : IDisposable
    {
        // The photos and albums the tests wrote, deleted after each test.
        static readonly System.Collections.Generic.List<string> tempFiles = new System.Collections.Generic.List<string>();
        /// <summary>
        /// xUnit builds a new instance of the class for each test and disposes it afterwards, so
        /// every file a test recorded is deleted when that test ends; File.Delete does nothing for
        /// a path that no longer exists.
        /// </summary>
        public void Dispose() { tempFiles.ForEach(File.Delete); tempFiles.Clear(); }

        /// <summary>
        /// Covers private, protected and public instance members, so the tests can reach designer
        /// fields and protected event raisers such as OnMouseDown.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static object Get(object target, string field)
        {
            // Finds only fields declared on the object's runtime type (or public ones it
            // inherits); a private field of a base class yields null here, which FieldOf handles
            // instead.
            return target.GetType().GetField(field, Any).GetValue(target);
        }

        static object Call(object target, string method, params object[] args)
        {
            // The overload is chosen by the runtime types of the arguments, so no argument may be
            // null; for example, passing a FormClosingEventArgs selects the OnFormClosing taking
            // that type.
            return target.GetType().GetMethod(method, Any, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
        }

        static void Menu(PhotoAlbumForm form, string item)
        {
            // The item object itself is the sender, so the handler receives the same arguments a
            // click on that item would give it.
            Call(form, "MenuItemHandler", Get(form, item), EventArgs.Empty);
        }

        /// <summary>
        /// Static, so it survives between timer ticks and the test body: a tick stores the failure,
        /// and the next Close reads it, clears it and throws.
        /// </summary>
        static Exception answerError;

        /// <summary>Answers the next dialog of type T (shown modally) with the action, then OK.</summary>
        static void WhenShown<T>(Action<T> answer) where T : Form
        {
            // A WinForms timer ticks on the UI thread through the message loop, and a modal dialog
            // runs its own loop, so this tick still fires while the menu call is blocked. The
            // timer therefore has to be armed before that call.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Polls every open form every 50 ms; only a visible form of type T is answered, so
                // a dialog that is created but not yet shown is left alone.
                foreach (Form f in Application.OpenForms)
                    if (f is T && f.Visible)
                    {
                        // Stopped before the answer runs, since answers that call WaitFor pump
                        // messages, and a still-running timer would tick again inside the answer
                        // and answer the dialog twice.
                        timer.Stop();
                        try
                        {
                            answer((T)f);
                            // Setting DialogResult on a modal form closes it, and its ShowDialog
                            // returns OK to the code under test.
                            f.DialogResult = DialogResult.OK;
                        }
                        catch (Exception e)
                        {
                            // A failing answer closes the dialog; the test fails on Close.
                            answerError = e;
                            // Cancel still closes the dialog, so the blocked menu call can return
                            // and the test reaches Close, which reports the stored failure.
                            f.DialogResult = DialogResult.Cancel;
                        }
                        return;
                    }
            };
            timer.Start();
        }

        /// <summary>Picks the file in the next open-file dialog (Mono shows it as a CommonDialog form).</summary>
        static void ChooseFile(string file)
        {
            // The path is typed into the dialog's editable combo box before Open is pressed; the
            // timer must be armed before the menu item that opens the dialog.
            Press("CommonDialog", "Open", file);
        }

        /// <summary>Presses the button of the next shown form whose type name holds kind (a file
        /// dialog gets the file name first; look sees its controls a second after it shows).</summary>
        static void Press(string kind, string button, string file, Action<Control[]> look = null)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            // Counts ticks only while a look action is pending; 20 ticks at 50 ms give the dialog
            // about a second before its controls are read.
            int ticks = 0;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && f.GetType().FullName.Contains(kind))
                    {
                        // ticks++ < 20 returns on ticks 0 through 19, so the press comes on the
                        // twenty-first tick that finds the form; without a look action the press
                        // comes on the first.
                        if (look != null && ticks++ < 20)
                            return;    // Mono's dialog lists its folder on a thread: a press before that ends hangs
                        timer.Stop();
                        // Flattened once, so the combo box, list view and buttons can be searched
                        // for however deeply the dialog nests its panels.
                        Control[] all = AllControls(f);
                        // The target is the first enabled, visible combo box that can be typed in;
                        // if none matches, Array.Find returns null and the tick throws.
                        if (file != null)
                            Array.Find(all, c => c is ComboBox && c.Enabled && c.Visible && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        if (look != null)
                            look(all);
                        ((Button)Array.Find(all, c => c is Button && c.Text.Replace("&", "") == button)).PerformClick();
                        return;
                    }
            };
            timer.Start();
        }

        /// <summary>
        /// Pumps messages while waiting, so timers, posted invokes and background completions that
        /// report on this thread can run; gives up after 20 seconds.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            DateTime stop = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < stop)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // The condition is evaluated once more after the loop, so a state reached right at the
            // deadline still passes.
            Assert.True(done(), "timed out");
        }

        /// <summary>
        /// Depth first, each control listed before its own children.
        /// </summary>
        static Control[] AllControls(Control parent)
        {
            System.Collections.Generic.List<Control> list = new System.Collections.Generic.List<Control>();
            foreach (Control c in parent.Controls)
            {
                list.Add(c);
                list.AddRange(AllControls(c));
            }
            return list.ToArray();
        }

        static string Photo()
        {
            // The "N" format gives 32 hex digits without hyphens, so concurrent runs get distinct
            // names; the path is recorded before writing so Dispose removes it even if the save
            // throws.
            string file = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N") + ".bmp");
            tempFiles.Add(file);
            using (Bitmap b = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.Red);
                    // Columns 20 to 39 turn blue, so pixel (0,0) is red and pixel (39,0) is blue;
                    // the other tests' colour checks rely on this split.
                    g.FillRectangle(Brushes.Blue, 20, 0, 20, 30);
                }
                b.Save(file, ImageFormat.Bmp);
            }
            return file;
        }

        static PhotoAlbumForm Open(out ZenteTixView view)
        {
            PhotoAlbumForm form = new PhotoAlbumForm();
            form.Show();
            // The view is read from the MDI children right after the drop, so this relies on the
            // dropped file opening before HandleDroppedFiles returns.
            form.HandleDroppedFiles(Photo());
            // Index 0 is the only child, since the form was created empty just above.
            view = (ZenteTixView)form.MdiChildren[0];
            return form;
        }

        static Bitmap PageImage(ZenteTixView view)
        {
            // The photo is the first object of the first layer of the current page; the cast
            // throws if another kind of object sits there.
            return ((GraphicImage)view.Document.GetCurrentPage().GetLayerAt(0).GetObjectAt(0)).Bitmap;
        }

        static void Close(PhotoAlbumForm form)
        {
            // With no document dirty the close asks no save question, which no timer is armed to
            // answer.
            foreach (ZenteTixDoc doc in form.DocumentList)
                doc.isDirty = false;
            form.Close();
            form.Dispose();
            // Read and reset before throwing, so the stored failure reaches only the test that
            // caused it.
            Exception e = answerError;
            answerError = null;
            if (e != null)
                throw new Exception("the dialog's answer failed", e);
        }

        [Fact]
        public void FileOpensPhotoAsOnePageAlbumAndCloses()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            // A dropped photo becomes an album of one page whose image keeps the photo's 40x30
            // size.
            Assert.Equal(1, view.Document.PageCount);
            Assert.Equal(new Size(40, 30), PageImage(view).Size);
            // Closing the only view leaves the main window with no MDI children but still open.
            Menu(form, "menuItemFileClose");
            Assert.Empty(form.MdiChildren);
            Close(form);
        }

        /// A photo whose name holds braces opens like any other: the name is no format string.
        [Fact]
        public void FileWithBracesInItsNameOpens()
        {
            PhotoAlbumForm form = new PhotoAlbumForm();
            form.Show();
            string photo = Path.Combine(Path.GetTempPath(), "viewer-{0}-" + Guid.NewGuid().ToString("N") + ".bmp");
            // Both the copy and the photo it came from are recorded, so Dispose removes both.
            File.Copy(Photo(), photo);
            tempFiles.Add(photo);
            Call(form, "OpenRecentFile", photo);
            // The test waits for the child to appear and show instead of reading it at once, as
            // Open does after a drop.
            WaitFor(() => form.MdiChildren.Length == 1 && form.MdiChildren[0].Visible);
            Assert.Equal(new Size(40, 30), PageImage((ZenteTixView)form.MdiChildren[0]).Size);
            Close(form);
        }

        [Fact]
        public void FileExitClosesTheWindow()
        {
            PhotoAlbumForm form = new PhotoAlbumForm();
            form.Show();
            // Exit is expected to have closed and disposed the main window by the time the handler
            // returns.
            Menu(form, "menuItemFileExit");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ApplicationExitEndsTheRunOfTheWindow()
        {
            PhotoAlbumForm form = new PhotoAlbumForm();
            // The backstop: after 5 seconds it closes the form, which ends Run but also disposes
            // the form; so if Run ended only through this timer, the IsDisposed check below fails.
            Timer late = new Timer();
            late.Interval = 5000;
            late.Tick += delegate { late.Stop(); form.Close(); };
            // An edit dialog's licence refusal runs Application.Exit, whose own quit Mono loses with
            // the dialog: Run must end on the window's answer to it, before the late close.
            form.Shown += delegate
            {
                // Raises FormClosing with the reason Application.Exit would give and no cancel,
                // without quitting the whole application.
                Call(form, "OnFormClosing", new FormClosingEventArgs(CloseReason.ApplicationExitCall, false));
                late.Start();
            };
            Application.Run(form);
            // Disposed right away so it cannot tick into a later test's message loop.
            late.Dispose();
            Assert.False(form.IsDisposed);
            Close(form);
        }

        [Fact]
        public void FileOpenShowsTheViewInTheDesignersClientArea()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            // view.Parent is the MDI client area; a size over 100 in both directions shows the
            // view was laid out inside it rather than left collapsed.
            Assert.True(view.Parent.Width > 100 && view.Parent.Height > 100, view.Parent.Bounds.ToString());
            Close(form);
        }

        [Fact]
        public void FileOpenListsThePhotoInRecentFilesAlsoAfterARestart()
        {
            PhotoAlbumForm form = new PhotoAlbumForm();
            form.Show();
            // A folder of its own, kept: Mono's file dialogs start in the last one used.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "viewer-open")).FullName;
            string photo = Path.Combine(folder, "red.bmp"), listed = null;
            // Overwrite is true because the reused folder may still hold red.bmp from an earlier
            // run.
            File.Copy(Photo(), photo, true);
            tempFiles.Add(photo);
            form.AppSettings.DefaultDirectory = folder;
            // The look action joins the dialog's list view entries with ";", so exactly "red.bmp"
            // means the dialog opened in the folder and lists that file alone.
            Press("CommonDialog", "Open", photo, all =>    // the dialog lists the lower-case photo
                listed = string.Join(";", ((ListView)Array.Find(all, c => c is ListView)).Items.Cast<ListViewItem>().Select(i => i.Text)));
            Menu(form, "menuItemFileOpen");
            MenuItem recent = (MenuItem)Get(form, "menuItemRecentFiles");
            WaitFor(() => form.Text == "Photo-Essence PhotoAlbum");    // the load's end, after the list is written
            Assert.Equal("red.bmp", listed);
            // Recent entries are numbered from 1 and show the full path.
            Assert.Equal("1. " + photo, recent.MenuItems[0].Text);
            Close(form);
            // A fresh form shows the same first entry, so the recent list was stored on close and
            // read back at start.
            form = new PhotoAlbumForm();
            form.Show();
            Assert.Equal("1. " + photo, ((MenuItem)Get(form, "menuItemRecentFiles")).MenuItems[0].Text);
            Close(form);
        }

        [Fact]
        public void MenuItemsTheDesignerMadeOwnerDrawAreMeasured()
        {
            PhotoAlbumForm form = new PhotoAlbumForm();
            form.Show();
            using (Graphics g = form.CreateGraphics())
            {
                // Index 0 with the form's own Graphics; calling the item's protected OnMeasureItem
                // raises its MeasureItem event, and positive sizes show a handler set them.
                MeasureItemEventArgs e = new MeasureItemEventArgs(g, 0);
                Call(Get(form, "menuItemFileOpen"), "OnMeasureItem", e);
                Assert.True(e.ItemWidth > 0 && e.ItemHeight > 0);
            }
            Close(form);
        }

        [Fact]
        public void FilePageSetupOpensAndKeepsTheMargins()
        {
            PhotoAlbumForm form = new PhotoAlbumForm();
            form.Show();
            // Armed before the menu call; the page setup dialog is accepted unchanged.
            Press("CommonDialog", "OK", null);
            Menu(form, "menuItemFilePrintSetup");    // from the settings' start
            BrileTor.ApplicationConfiguration.Margin first = form.AppSettings.Margin, margin;
            Press("CommonDialog", "OK", null);
            Menu(form, "menuItemFilePrintSetup");    // again, from the margins the first kept
            margin = form.AppSettings.Margin;
            // Each OK stores a new Margin object, while the equal values show the second dialog
            // started from the margins the first one kept.
            Assert.NotSame(first, margin);
            Assert.Equal(new[] { first.Bottom, first.Top, first.Left, first.Right }, new[] { margin.Bottom, margin.Top, margin.Left, margin.Right });
            Close(form);
        }

        [Fact]
        public void ImageFlipIsUndoneByEditUndo()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            Menu(form, "menuItemImageFlipHorizontal");
            // A horizontal flip moves column 39, which is blue, to column 0.
            Assert.Equal(Color.Blue.ToArgb(), PageImage(view).GetPixel(0, 0).ToArgb());
            Menu(form, "menuItemEditUndo");
            Assert.Equal(Color.Red.ToArgb(), PageImage(view).GetPixel(0, 0).ToArgb());
            Menu(form, "menuItemImageInvert");
            // Invert turns red (255,0,0) into (0,255,255), which is cyan, so the undone flip left
            // the red on the left.
            Assert.Equal(Color.Cyan.ToArgb(), PageImage(view).GetPixel(0, 0).ToArgb());
            Close(form);
        }

        [Fact]
        public void EffectPixelateAppliedWithUndoStep()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            int undo = view.Document.UndoList.Count;
            // Blocks of 15: the block 15..29 takes its centre's blue, the red at 16 turns blue.
            WhenShown<BrileTor.ApplicationFramework.DialogBoxes.MonochromeForm>(dlg =>
                ((HScrollBar)Get(dlg, "hScrollBarThreshold")).Value = 15);
            Menu(form, "menuItemEffectPixelate");
            // Exactly one undo step is recorded for the whole effect.
            Assert.Equal(undo + 1, view.Document.UndoList.Count);
            Bitmap b = PageImage(view);
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(16, 0).ToArgb());
            Close(form);
        }

        [Fact]
        public void PageNewAtEndThenFirst()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            // The new-page item asks for a photo in a file dialog, so the choice is armed before
            // the item runs.
            ChooseFile(Photo());
            Menu(form, "menuItemPageNewPageEnd");
            Assert.Equal(2, view.Document.PageCount);
            Menu(form, "menuItemPageFirst");
            // Page numbers start at 1.
            Assert.Equal(1, view.Document.CurrentPageNumber);
            Close(form);
        }

        [Fact]
        public void LayerNewVectorLayerTakesNameFromDialog()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            int layers = view.Document.GetCurrentPage().LayerCount;
            WhenShown<NewLayerForm>(dlg => dlg.LayerName = "Notes");
            Menu(form, "menuItemLayerNewVectorLayer");
            GraphicPage page = view.Document.GetCurrentPage();
            Assert.Equal(layers + 1, page.LayerCount);
            // The layer created from the dialog becomes the page's active layer and carries the
            // typed name.
            Assert.Equal("Notes", page.GetActiveLayer().Title);
            Close(form);
        }

        [Fact]
        public void ToolRectangleDrawsWhereTheMouseDrags()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            Menu(form, "menuItemToolBox");
            Assert.Equal(DrawingTool.Rectangle, view.DrawingTool);
            BrileTor.PhotoAlbumViewer.PhotoAlbumViewer canvas = (BrileTor.PhotoAlbumViewer.PhotoAlbumViewer)Get(view, "panelPhotoViewer");
            // The display mode is set before the page-to-screen matrix is read, so the points
            // computed from it stay valid for the whole drag.
            Menu(form, "menuItemViewActualSize");
            // Page points (5,5) and (15,10) are mapped to screen pixels; the drag between them
            // spans 10 by 5 page units.
            Point a = Point.Round(Transform(canvas, new PointF(5, 5))), b = Point.Round(Transform(canvas, new PointF(15, 10)));
            GraphicPage page = view.Document.GetCurrentPage();
            // Uses the active layer, or the current layer when none is active, to count objects on
            // the layer the tool draws into.
            GraphicLayer layer = page.GetActiveLayer() ?? page.GetCurrentLayer();
            int count = layer.ObjectCount;
            Call(canvas, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, a.X, a.Y, 0));
            Call(canvas, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, b.X, b.Y, 0));
            // Down, move and up with the left button complete one drag, which the rectangle tool
            // turns into one new object.
            Call(canvas, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, b.X, b.Y, 0));
            Assert.Equal(count + 1, layer.ObjectCount);
            RectangleF drawn = layer.GetObjectAt(count).Position;
            // Precision 0 rounds both sides to whole units, so screen rounding of the drag points
            // cannot fail the check.
            Assert.Equal(10, drawn.Width, 0);
            Assert.Equal(5, drawn.Height, 0);
            Close(form);
        }

        static PointF Transform(BrileTor.PhotoAlbumViewer.PhotoAlbumViewer canvas, PointF pagePoint)
        {
            PointF[] pts = { pagePoint };
            // TransformPoints rewrites the array in place, so the single mapped point is read back
            // from it.
            canvas.PageToScreen().TransformPoints(pts);
            return pts[0];
        }

        [Fact]
        public void ViewZoomRotateAndGrid()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            Menu(form, "menuItemViewZoom200");
            Assert.Equal(2.0f, view.ZoomFactor);
            Menu(form, "menuItemViewRotate90CW");
            Assert.Equal(90f, view.Rotation);
            Menu(form, "menuItemViewGridLine");
            Assert.True(view.ShowGrid);
            Close(form);
        }

        [Fact]
        public void WindowNewWindowThenCloseAll()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            // A new window opens a second view on the same document, so the document lists two
            // views; Close All then removes every child.
            Menu(form, "menuItemWindowNewWindow");
            Assert.Equal(2, form.MdiChildren.Length);
            Assert.Equal(2, view.Document.ViewList.Count);
            Menu(form, "menuItemWindowCloseAll");
            Assert.Empty(form.MdiChildren);
            Close(form);
        }

        [Fact]
        public void HelpAboutShowsTheAboutBox()
        {
            PhotoAlbumForm form = new PhotoAlbumForm();
            form.Show();
            bool shown = false;
            // The about box is modal, so the menu call returns only after the answer set the flag
            // and closed it.
            WhenShown<BrileTor.ApplicationFramework.DialogBoxes.AboutForm>(dlg => shown = true);
            Menu(form, "menuItemHelpAbout");
            Assert.True(shown);
            Close(form);
        }

        [Theory]
        [InlineData(".Album")]
        [InlineData(".png")]
        public void FileSaveAsThenSaveReadsBack(string extension)
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            string file = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N") + extension);
            tempFiles.Add(file);
            // Armed before Save As; the typed name fixes both the path and, through its extension,
            // the format written.
            Press("CommonDialog", "Save", file);
            Menu(form, "menuItemFileSaveAs");
            // Waits until the form's bSavedAs flag reads false again.
            WaitFor(() => !(bool)Get(form, "bSavedAs"));
            // After Save As, the document's name is the chosen path.
            Assert.Equal(file, view.Document.FullName);
            Menu(form, "menuItemImageInvert");
            // Invert makes the album dirty, and the Save item's question box is answered Yes.
            Press("MessageBox", "Yes", null);
            Menu(form, "menuItemFileSave");
            WaitFor(() => !(bool)Get(form, "bSaved"));

            // Reopened as a separate view; cyan at (0,0) shows the file holds the inverted image
            // written by Save, not the earlier Save As.
            form.HandleDroppedFiles(file);
            ZenteTixView back = (ZenteTixView)form.MdiChildren[form.MdiChildren.Length - 1];
            Assert.NotSame(view, back);
            Assert.Equal(1, back.Document.PageCount);
            Assert.Equal(Color.Cyan.ToArgb(), PageImage(back).GetPixel(0, 0).ToArgb());
            Close(form);
        }

        /// A save the disk refuses (the album's folder is gone) says so and reports no save.
        [Fact]
        public void FileSaveThatFailsSaysSoAndReportsNoSave()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            string folder = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The album is first saved into a fresh folder, which is then deleted so the later
            // Save has nowhere to write.
            Press("CommonDialog", "Save", Path.Combine(folder, "trip.Album"));
            Menu(form, "menuItemFileSaveAs");
            WaitFor(() => !(bool)Get(form, "bSavedAs"));
            Directory.Delete(folder, true);
            Menu(form, "menuItemImageInvert");
            int reported = 0;
            // Both events count toward one total, which must stay 0 when the save fails.
            form.ImageSavedAs += delegate { reported++; };
            form.ImageSaved += delegate { reported++; };
            string asked = "";
            // The answer records each dialog's caption and replies Yes; the captions show the save
            // question came first and an error box followed.
            PhotoAlbumTests.Answering(f => { asked += f.Text + ";"; f.DialogResult = DialogResult.Yes; }, () =>
            {
                Menu(form, "menuItemFileSave");
                // Waits for both the save flag and the worker flag to drop, so the checks below
                // run after the failed work ended.
                WaitFor(() => !(bool)Get(form, "bSaved") && !(bool)Get(form, "isThreadRunning"));
            });
            // Read before Close, which clears every dirty flag.
            bool unsaved = view.Document.isDirty;
            Close(form);
            Assert.Equal("Save changes to file;BrileTor;", asked);
            Assert.Equal(0, reported);
            Assert.True(unsaved);
        }

        /// A changed album whose save at closing fails stays open, its changes kept.
        [Fact]
        public void ClosingAChangedAlbumWhoseSaveFailsKeepsTheWindow()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            Menu(form, "menuItemImageInvert");
            string asked = "";
            // The path's folder is never created, so the save at closing cannot write.
            Press("CommonDialog", "Save", Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"), "trip.Album"));
            // Closing the view asks the viewer's save question, is told Yes, picks the unwritable
            // path and then shows the error box.
            PhotoAlbumTests.Answering(f => { asked += f.Text + ";"; f.DialogResult = DialogResult.Yes; }, () => view.Close());
            // Read before Close, which would clear the flag and dispose the views.
            bool kept = !view.IsDisposed && view.Document.isDirty;
            Close(form);
            Assert.Equal("PhotoAlbum Viewer;BrileTor;", asked);
            Assert.True(kept);
        }

        /// A save whose work ends after its window was closed, with no window left, still ends
        /// the form's running work.
        [Fact]
        public void FileSaveAsEndingAfterTheWindowClosedLeavesNoWorkRunning()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            string file = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N") + ".png");
            tempFiles.Add(file);
            Press("CommonDialog", "Save", file);
            Menu(form, "menuItemFileSaveAs");
            // The view is closed straight after Save As starts, so the save's work ends with no
            // view left.
            Menu(form, "menuItemFileClose");
            Assert.Empty(form.MdiChildren);
            // Any dialog shown meanwhile is closed, including the failure message of the orphaned
            // save.
            PhotoAlbumTests.Answering(f => f.Close(), () =>    // the save of a window closed under it fails, and says so
            {
                // Waiting first for the flag to rise keeps the second wait from passing before the
                // work has even begun.
                WaitFor(() => (bool)Get(form, "isThreadRunning"));    // the save's work has begun
                WaitFor(() => !(bool)Get(form, "isThreadRunning"));
            });
            Close(form);
        }

        /// A changed album's close: Cancel at the save question keeps the window working; Yes
        /// asks once and writes the file chosen before the documents go.
        [Fact]
        public void ClosingAChangedAlbumCancelKeepsTheWindowAndYesSavesOnce()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            Menu(form, "menuItemImageInvert");
            int asked = 0;
            // The first question gets Cancel; each answer then switches to No, so any later
            // question in the same close is declined.
            DialogResult next = DialogResult.Cancel;
            Timer answer = new Timer();
            answer.Interval = 50;
            answer.Tick += delegate    // next to a close's first question, No to any other
            {
                foreach (Form f in Application.OpenForms)
                    if (f is FileSaveMessageBox && f.Visible && f.DialogResult == DialogResult.None)
                    {
                        asked++;
                        f.DialogResult = next;
                        next = DialogResult.No;
                        return;
                    }
            };
            answer.Start();
            form.Close();
            // One question was asked, and Cancel at it stopped the main window from closing.
            Assert.Equal(1, asked);
            Assert.False(form.IsDisposed);
            Menu(form, "menuItemImageFlipHorizontal");
            // Invert made column 39 yellow (255,255,0) from blue, and the flip moved it to column
            // 0, so the window still edits after the cancelled close.
            Assert.Equal(Color.Yellow.ToArgb(), PageImage(view).GetPixel(0, 0).ToArgb());

            string file = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N") + ".Album");
            tempFiles.Add(file);
            Press("CommonDialog", "Save", file);
            // Yes at the close's question saves into the typed file, after which the window closes
            // and is disposed.
            next = DialogResult.Yes;
            form.Close();
            answer.Dispose();
            Assert.Equal(2, asked);
            Assert.True(form.IsDisposed);
            form = new PhotoAlbumForm();
            form.Show();
            form.HandleDroppedFiles(file);
            // The reopened album shows yellow at (0,0), so the file holds the state from before
            // the close.
            Assert.Equal(Color.Yellow.ToArgb(), PageImage((ZenteTixView)form.MdiChildren[0]).GetPixel(0, 0).ToArgb());
            Close(form);
        }

        [Fact]
        public void LayerListActivateMoveUpDownAndRemove()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            WhenShown<NewLayerForm>(dlg => dlg.LayerName = "Notes");
            Menu(form, "menuItemLayerNewVectorLayer");
            GraphicPage page = view.Document.GetCurrentPage();
            int layers = page.LayerCount, undo = view.Document.UndoList.Count;
            // The layer list handlers act on the index held in LayerNumber; the test sets it by
            // reflection instead of clicking a row.
            FieldInfo number = typeof(PhotoAlbumForm).GetField("LayerNumber", Any);

            MenuItem invert = (MenuItem)Get(form, "menuItemImageInvert");
            // Invert is asserted off while the new vector layer is active and on again once layer
            // 0, the photo's layer, is active.
            Assert.False(invert.Enabled);
            number.SetValue(form, 0);
            Call(form, "menuItemActivateLayer_Click", form, EventArgs.Empty);
            Assert.True(page.GetLayerAt(0).IsActive);
            Assert.False(page.GetLayerAt(layers - 1).IsActive);
            Assert.Same(page.GetLayerAt(0), page.GetCurrentLayer());
            Assert.True(invert.Enabled);

            // Index layers - 1 is the new layer; with two layers, "up" moves it from index 1 to 0,
            // and "down" below moves it back to 1.
            number.SetValue(form, layers - 1);
            Call(form, "menuItemMoveUpLayer_Click", form, EventArgs.Empty);
            Assert.Equal("Notes", page.GetLayerAt(layers - 2).Title);
            number.SetValue(form, layers - 2);
            Call(form, "menuItemMoveDownLayer_Click", form, EventArgs.Empty);
            Assert.Equal("Notes", page.GetLayerAt(layers - 1).Title);

            number.SetValue(form, layers - 1);
            // Yes answers the confirmation that removing a layer asks for.
            Press("MessageBox", "Yes", null);
            Call(form, "menuItemRemoveLayer_Click", form, EventArgs.Empty);
            Assert.Equal(layers - 1, page.LayerCount);
            // Across activate, move up, move down and remove, three undo steps are recorded in
            // all.
            Assert.Equal(undo + 3, view.Document.UndoList.Count);
            Close(form);
        }

        [Fact]
        public void LayerListRightPressOffersTheLayerMenuAndRemoveLayerRemovesIt()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            WhenShown<NewLayerForm>(dlg => dlg.LayerName = "Notes");
            Menu(form, "menuItemLayerNewVectorLayer");
            GraphicPage page = view.Document.GetCurrentPage();
            int layers = page.LayerCount;
            GlacialComponents.Controls.GlacialList list = (GlacialComponents.Controls.GlacialList)Get(form, "listViewLayerList");
            // The y offset aims at row index layers - 1 counted from the list's top, two pixels
            // into that row; with two layers and rows 16 high, y is 18.
            Call(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 100, (layers - 1) * list.ItemHeight + 2, 0));
            ContextMenu menu = (ContextMenu)Get(form, "contextMenuMain");
            // Raised by hand so the context menu builds its items as it would when popping up
            // after a right press.
            Call(menu, "OnPopup", EventArgs.Empty);
            MenuItem remove = (MenuItem)Get(form, "menuItemRemoveLayer");
            Assert.Contains(remove, menu.MenuItems.Cast<MenuItem>());
            // Move Down is disabled for the last row, since no layer lies beyond it.
            Assert.False(((MenuItem)Get(form, "menuItemMoveDownLayer")).Enabled);
            Press("MessageBox", "Yes", null);
            remove.PerformClick();
            Assert.Equal(layers - 1, page.LayerCount);
            Assert.DoesNotContain("Notes", page.LayerList.Cast<GraphicLayer>().Select(l => l.Title));
            Close(form);
        }

        static object FieldOf(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                // DeclaredOnly looks at one type at a time while the loop climbs base types, so
                // private fields of base classes are found; the result is null when no type
                // declares the name.
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null)
                    return f.GetValue(target);
            }
            return null;
        }

        /// The dialog's change (a value, or none for levels) comes back into the page as a new
        /// image with one undo step.
        [Theory]
        [InlineData("menuItemImageColorBalance", "nudRed", 60)]
        [InlineData("menuItemImageLevels", null, 0)]
        public void ImageDialogResultReplacesThePhotoWithUndoStep(string item, string control, int value)
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            int undo = view.Document.UndoList.Count;
            Bitmap before = PageImage(view);
            // Both items show the same dialog type; for levels the answer changes nothing and
            // simply accepts.
            WhenShown<BrileTor.ApplicationFramework.ProgressForm>(dlg =>
            {
                if (control == null)
                    return;
                ((NumericUpDown)FieldOf(dlg, control)).Value = value;
                BrileTor.ApplicationFramework.Documents.CommandManager commands = (BrileTor.ApplicationFramework.Documents.CommandManager)FieldOf(dlg, "commandManager");
                // Waits until the dialog's command manager can undo, so the new value was applied
                // before the dialog is accepted.
                WaitFor(() => commands.Undoable);
            });
            Menu(form, item);
            Assert.Equal(undo + 1, view.Document.UndoList.Count);
            // The page now holds a different bitmap object than before the dialog.
            Assert.NotSame(before, PageImage(view));
            Close(form);
        }

        [Fact]
        public void EditCopyDeletePasteWithToolSelectAllAndClearUndo()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            GraphicPage page = view.Document.GetCurrentPage();
            GraphicLayer layer = page.GetLayerAt(0);
            Menu(form, "menuItemToolSelectAll");
            // Select All selects the single photo object on the page.
            Assert.Equal(1, page.SelectedObjectsCount);
            // Mono's clipboard serializes the copy only when it is read, so paste comes before
            // delete (delete disposes the object's bitmap).
            Menu(form, "menuItemEditCopy");
            Menu(form, "menuItemEditPaste");
            // The pasted copy is added to layer 0 beside the original.
            Assert.Equal(2, layer.ObjectCount);
            Menu(form, "menuItemEditDelete");
            Assert.Equal(1, layer.ObjectCount);
            // After the delete one object remains, and it is still red at (0,0).
            Assert.Equal(Color.Red.ToArgb(), ((GraphicImage)layer.GetObjectAt(0)).Bitmap.GetPixel(0, 0).ToArgb());
            Menu(form, "menuItemToolSelectAll");
            Menu(form, "menuItemToolDeselectAll");
            Assert.Equal(0, page.SelectedObjectsCount);
            Assert.NotEmpty(view.Document.UndoList);
            Menu(form, "menuItemEditClearAll");
            // Clear All empties the undo list that the earlier edits filled.
            Assert.Empty(view.Document.UndoList);
            Close(form);
        }

        [Fact]
        public void PageNextPreviousLastAndProperties()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            // Two more pages after the first give three, numbered 1 to 3.
            for (int i = 0; i < 2; i++)
            {
                ChooseFile(Photo());
                Menu(form, "menuItemPageNewPageEnd");
            }
            Menu(form, "menuItemPageFirst");
            Menu(form, "menuItemPageNext");
            Assert.Equal(2, view.Document.CurrentPageNumber);
            Menu(form, "menuItemPageLast");
            Assert.Equal(3, view.Document.CurrentPageNumber);
            Menu(form, "menuItemPagePrevious");
            Assert.Equal(2, view.Document.CurrentPageNumber);
            Menu(form, "menuItemPageProperty");
            // Found among the open forms after the menu call returned, so the property window is
            // shown modeless and must be closed by hand.
            Form grid = Array.Find(Application.OpenForms.Cast<Form>().ToArray(), f => f is BrileTor.ApplicationFramework.DialogBoxes.PropertyGridForm);
            Assert.NotNull(grid);
            Assert.Same(view.Document.GetCurrentPage(), ((PropertyGrid)FieldOf(grid, "propertyGridObject")).SelectedObject);
            grid.Close();
            Close(form);
        }

        [Fact]
        public void LayerSolidFillTakesTheChosenColour()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            // Two timers are armed: the new-layer dialog is accepted as it is, then the colour
            // picker is set to green.
            WhenShown<NewLayerForm>(dlg => { });
            WhenShown<BrileTor.SystemFramework.ColorPicker>(dlg => dlg.Color = Color.Green);
            Menu(form, "menuItemLayerNewFillLayerSolid");
            GraphicPage page = view.Document.GetCurrentPage();
            GraphicLayer layer = page.GetLayerAt(page.LayerCount - 1);
            Assert.Equal(LayerMode.Solid, layer.LayerMode);
            // OR-ing with 0xFF000000 forces full alpha, so a fill stored with partial alpha still
            // matches green by its RGB; for example, 0x80008000 becomes 0xFF008000.
            Assert.Equal(Color.Green.ToArgb(), ((GraphicRectangle)layer.GetObjectAt(0)).FillColor.ToArgb() | unchecked((int)0xFF000000));
            Close(form);
        }

        [Fact]
        public void LayerPatternFillTakesTheGradientChosen()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            WhenShown<NewLayerForm>(dlg => { });
            // Style index 1 is expected to give a linear gradient fill.
            WhenShown<BrileTor.ApplicationFramework.DialogBoxes.FillEffectsForm>(dlg => ((ComboBox)FieldOf(dlg, "comboBoxStyle")).SelectedIndex = 1);
            Menu(form, "menuItemLayerNewFillLayerPattern");
            GraphicPage page = view.Document.GetCurrentPage();
            GraphicLayer layer = page.GetLayerAt(page.LayerCount - 1);
            Assert.Equal(LayerMode.Fill, layer.LayerMode);
            Assert.Equal(FillStyle.LinearGradientFill, ((GraphicRectangle)layer.GetObjectAt(0)).FillStyle);
            Close(form);
        }

        [Fact]
        public void LayerFrameChosenFromTheTilesLiesOnTop()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            GraphicPage page = view.Document.GetCurrentPage();
            int layers = page.LayerCount;
            // The dialog reads the frames beside the program: the shipped first frame is put
            // beside the test host.
            string art = Path.Combine(Application.StartupPath, "Data", "Frames", "Frame0.png");
            Directory.CreateDirectory(Path.GetDirectoryName(art));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Frames", "Frame0.png"), art, true);
            tempFiles.Add(art);
            WhenShown<NewLayerForm>(dlg => { });
            WhenShown<BrileTor.ApplicationFramework.DialogBoxes.FrameEffectsForm>(dlg =>
            {
                // Clicking the first tile adds its frame as an object to the top layer; the wait
                // holds the dialog open until that object exists.
                Call(dlg, "OnPanelClicked", FieldOf(dlg, "panel0"), EventArgs.Empty);
                WaitFor(() => page.GetLayerAt(page.LayerCount - 1).ObjectCount == 1);
            });
            Menu(form, "menuItemLayerNewFrameLayer");
            Assert.Equal(layers + 1, page.LayerCount);
            GraphicLayer frame = page.GetLayerAt(page.LayerCount - 1);
            Assert.Equal(LayerMode.Frame, frame.LayerMode);
            Assert.IsType<GraphicImage>(frame.GetObjectAt(0));
            Close(form);
        }

        [Fact]
        public void LayerMaskGoesToTheBottomAndImportAddsThePicture()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            GraphicPage page = view.Document.GetCurrentPage();
            int layers = page.LayerCount;
            WhenShown<NewLayerForm>(dlg => { });
            Menu(form, "menuItemLayerNewMaskLayerFit");
            // A mask layer is placed at index 0, under every other layer.
            Assert.Equal(LayerMode.Mask, page.GetLayerAt(0).LayerMode);
            ChooseFile(Photo());
            Menu(form, "menuItemLayerImport");
            // The mask and the imported picture each add a layer, so there are two more than at
            // the start.
            Assert.Equal(layers + 2, page.LayerCount);
            GraphicImage imported = (GraphicImage)page.GetLayerAt(page.LayerCount - 1).GetObjectAt(0);
            // The imported photo's rightmost column is blue, so the picture was added whole.
            Assert.Equal(Color.Blue.ToArgb(), imported.Bitmap.GetPixel(imported.Bitmap.Width - 1, 0).ToArgb());
            Close(form);
        }

        [Fact]
        public void ImageCropToTheDraggedRectangle()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            BrileTor.PhotoAlbumViewer.PhotoAlbumViewer canvas = (BrileTor.PhotoAlbumViewer.PhotoAlbumViewer)Get(view, "panelPhotoViewer");
            Menu(form, "menuItemViewActualSize");
            Menu(form, "menuItemImageCrop");
            // The drag from page (15,5) to (35,15) selects 20 by 10 units; its top-left is page
            // (15,5), which is red, and its pixel (19,9) is page (34,14), which is blue.
            Point a = Point.Round(Transform(canvas, new PointF(15, 5))), b = Point.Round(Transform(canvas, new PointF(35, 15)));
            Call(canvas, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, a.X, a.Y, 0));
            Call(canvas, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, b.X, b.Y, 0));
            Call(canvas, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, b.X, b.Y, 0));
            Bitmap cropped = PageImage(view);
            Assert.Equal(new Size(20, 10), cropped.Size);
            Assert.Equal(Color.Red.ToArgb(), cropped.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), cropped.GetPixel(19, 9).ToArgb());
            Close(form);
        }

        [Fact]
        public void ImageGrayScaleThenMonochrome()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            Menu(form, "menuItemImageGrayScale");
            Color gray = PageImage(view).GetPixel(0, 0);
            // Gray scale makes R, G and B equal, and red maps to a level strictly between black
            // and white.
            Assert.True(gray.R == gray.G && gray.G == gray.B && gray.R > 0 && gray.R < 255, gray.ToString());
            WhenShown<BrileTor.ApplicationFramework.DialogBoxes.MonochromeForm>(dlg => { });
            Menu(form, "menuItemImageMonochrome");
            Color mono = PageImage(view).GetPixel(0, 0);
            // Monochrome leaves only black or white, shown here on the first pixel.
            Assert.True(mono.ToArgb() == Color.Black.ToArgb() || mono.ToArgb() == Color.White.ToArgb(), mono.ToString());
            Close(form);
        }

        [Fact]
        public void EffectBrightnessAndGammaBrightenThePhoto()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            // Brightness 100 raises the blue pixel at (39,0) from red 0 to 100.
            WhenShown<BrileTor.ApplicationFramework.DialogBoxes.BrightnessContrastForm>(dlg => ((ScrollBar)FieldOf(dlg, "hScrollBarBrightness")).Value = 100);
            Menu(form, "menuItemEffectBrightness");
            Color c = PageImage(view).GetPixel(39, 0);
            Assert.Equal(100, c.R);
            int undo = view.Document.UndoList.Count;
            // A gamma value of 200 on the first bar lifts that red channel above 100 and adds one
            // undo step.
            WhenShown<BrileTor.ApplicationFramework.DialogBoxes.GammaForm>(dlg => ((ScrollBar[])FieldOf(dlg, "hScrollBars"))[0].Value = 200);
            Menu(form, "menuItemEffectGamma");
            Assert.True(PageImage(view).GetPixel(39, 0).R > 100);
            Assert.Equal(undo + 1, view.Document.UndoList.Count);
            Close(form);
        }

        [Fact]
        public void ToolResizeRotateTurnsTheSelectedObject()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            GraphicObject photo = view.Document.GetCurrentPage().GetLayerAt(0).GetObjectAt(0);
            Menu(form, "menuItemToolSelectAll");
            // The rotation typed into the dialog is applied to the selected photo object.
            WhenShown<BrileTor.ApplicationFramework.DialogBoxes.ResizeForm>(dlg => ((NumericUpDown)FieldOf(dlg, "numericRotation")).Value = 30);
            Menu(form, "menuItemToolResizeRotate");
            Assert.Equal(30f, photo.Rotation);
            Close(form);
        }

        [Fact]
        public void ViewFitActualSizeBarsPaneAndFullScreen()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            BrileTor.PhotoAlbumViewer.PhotoAlbumViewer canvas = (BrileTor.PhotoAlbumViewer.PhotoAlbumViewer)Get(view, "panelPhotoViewer");
            Menu(form, "menuItemViewActualSize");
            Assert.Equal(BrileTor.SystemFramework.DisplayMode.ActualSize, canvas.DisplayMode);
            Menu(form, "menuItemViewFit");
            Assert.Equal(BrileTor.SystemFramework.DisplayMode.FitToWindow, canvas.DisplayMode);
            Control toolbar = (Control)Get(form, "toolBarMain"), status = (Control)Get(form, "statusBarMain"), preview = (Control)Get(form, "groupBoxPreview");
            // The toolbar's starting state is captured, since the item only toggles it.
            bool bar = toolbar.Visible;
            Menu(form, "menuItemViewToolbar");
            Assert.NotEqual(bar, toolbar.Visible);
            Menu(form, "menuItemViewStatusbar");
            Assert.False(status.Visible);
            // The pane shows at start but its menu item starts unchecked: the first click checks
            // it (and fills the thumbnails), the second hides the pane.
            Menu(form, "menuItemViewPreviewPane");
            Assert.True(((MenuItem)Get(form, "menuItemViewPreviewPane")).Checked);
            Menu(form, "menuItemViewPreviewPane");
            Assert.False(preview.Visible);
            Menu(form, "menuItemViewFullScreen");
            // Full screen drops the border and hides the toolbar; the second call restores the
            // sizable border.
            Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            Assert.False(toolbar.Visible);
            Menu(form, "menuItemViewFullScreen");
            Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
            Close(form);
        }

        [Fact]
        public void ViewAutoPlayTurnsThePages()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            ChooseFile(Photo());
            Menu(form, "menuItemPageNewPageEnd");
            Menu(form, "menuItemPageFirst");
            ((TrackBar)Get(form, "trackBarTimer")).Value = 10;
            Menu(form, "menuItemViewAutoPlayStart");
            WaitFor(() => view.Document.CurrentPageNumber == 2);
            Menu(form, "menuItemViewAutoPlayStop");
            // After Stop, the form's System.Timers clock is disabled.
            Assert.False(((System.Timers.Timer)Get(form, "timerClock")).Enabled);
            Close(form);
        }

        /// <summary>A 1x1 looping GIF of two frames (red, then blue), a tenth of a second each.</summary>
        static string AnimatedGif()
        {
            string file = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N") + ".gif");
            tempFiles.Add(file);
            byte[] frame0 = { 0x21, 0xF9, 4, 0, 10, 0, 0, 0, 0x2C, 0, 0, 0, 0, 1, 0, 1, 0, 0, 2, 2, 0x44, 1, 0 };
            byte[] frame1 = { 0x21, 0xF9, 4, 0, 10, 0, 0, 0, 0x2C, 0, 0, 0, 0, 1, 0, 1, 0, 0, 2, 2, 0x4C, 1, 0 };
            byte[] head = { (byte)'G', (byte)'I', (byte)'F', (byte)'8', (byte)'9', (byte)'a', 1, 0, 1, 0, 0x80, 0, 0, 255, 0, 0, 0, 0, 255 };
            byte[] loop = { 0x21, 0xFF, 11, (byte)'N', (byte)'E', (byte)'T', (byte)'S', (byte)'C', (byte)'A', (byte)'P', (byte)'E', (byte)'2', (byte)'.', (byte)'0', 3, 1, 0, 0, 0 };
            // The blocks are written in the order the arrays are named, and the path was recorded
            // for deletion above.
            File.WriteAllBytes(file, head.Concat(loop).Concat(frame0).Concat(frame1).Concat(new byte[] { 0x3B }).ToArray());
            return file;
        }

        [Fact]
        public void ViewAnimationOfAnImportedGif()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            ChooseFile(AnimatedGif());
            Menu(form, "menuItemLayerImport");
            // Importing the animated file makes the current page able to animate.
            Assert.True(view.Document.GetCurrentPage().CanAnimate);
            BrileTor.PhotoAlbumViewer.PhotoAlbumViewer canvas = (BrileTor.PhotoAlbumViewer.PhotoAlbumViewer)Get(view, "panelPhotoViewer");
            Menu(form, "menuItemViewAnimationStart");
            // While animation runs, the canvas holds the page's animator image; Stop clears that
            // field to null.
            Assert.Same(view.Document.GetCurrentPage().AnimatorImage, FieldOf(canvas, "m_AnimatedImage"));
            Menu(form, "menuItemViewAnimationStop");
            Assert.Null(FieldOf(canvas, "m_AnimatedImage"));
            Close(form);
        }

        [Fact]
        public void ViewWaterEffectsAndOptionsDialogs()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            Bitmap frame = null;
            // The answer waits until the dialog has built its first frame, then keeps it for the
            // check.
            WhenShown<WaterEffectsForm>(dlg => WaitFor(() => (frame = (Bitmap)FieldOf(dlg, "m_Frame")) != null));
            Menu(form, "menuItemViewWaterEffect");
            Assert.NotNull(frame);
            object grid = null;
            WhenShown<OptionsDialog>(dlg => grid = ((PropertyGrid)FieldOf(dlg, "propertyGrid")).SelectedObject);
            Menu(form, "menuItemViewOptions");
            // The options dialog edits the form's own settings object, not a copy.
            Assert.Same(form.AppSettings, grid);
            Close(form);
        }

        [Fact]
        public void FileSendByMailWritesTheMailToTheOutbox()
        {
            Contact ann = new Contact { FirstName = "Ann", LastName = "Lee" };
            ann.EmailAddresses.Add(new EmailAddress("ann@mail.example"));
            PhotoContactCollection contacts = new PhotoContactCollection();
            contacts.Add(ann);
            string photo = Photo();
            // The contacts and the photo go straight to the constructor, and the form opens the
            // photo itself, hence the wait for an active child.
            PhotoAlbumForm form = new PhotoAlbumForm(photo, contacts, null);
            form.Show();
            WaitFor(() => form.ActiveMdiChild != null);
            string outbox = Path.Combine(Application.StartupPath, "Outbox");
            // Counts the mails already in the outbox beside the program, so only this test's new
            // mail is checked.
            int before = Directory.Exists(outbox) ? Directory.GetFiles(outbox, "*.eml").Length : 0;
            WhenShown<BrileTor.PhotoDialog.SendEmailForm>(dlg =>
            {
                ((TextBox)FieldOf(dlg, "textBoxSubject")).Text = "Album";
                Call(dlg, "xpButtonSend_Click", dlg, EventArgs.Empty);
            });
            // Two dialogs follow each other: the send form gets a subject and its send handler,
            // the attach form its OK handler.
            WhenShown<BrileTor.PhotoDialog.AttachEmailForm>(dlg => Call(dlg, "xpButtonOk_Click", dlg, EventArgs.Empty));
            Menu(form, "menuItemFileEMailSend");
            string[] mails = Directory.GetFiles(outbox, "*.eml");
            Assert.Equal(before + 1, mails.Length);
            Array.Sort(mails, StringComparer.Ordinal);
            // The last file in ordinal order is read as the mail to check.
            string mail = File.ReadAllText(mails[mails.Length - 1]);
            Assert.Contains("To: ann@mail.example", mail);
            // The attachment's file name starts with the photo's name.
            Assert.Contains("filename=\"" + Path.GetFileNameWithoutExtension(photo), mail);
            Close(form);
        }

        [Fact]
        public void FilePrintPreviewDrawsEveryPage()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            ChooseFile(Photo());
            Menu(form, "menuItemPageNewPageEnd");
            // The preview is held open until the printing code has reached at least page 2.
            WhenShown<PrintPreviewDialog>(dlg => WaitFor(() => (int)Get(form, "pageNumber") >= 2));
            Menu(form, "menuItemFilePreview");
            Assert.True((int)Get(form, "pageNumber") >= 2);
            Close(form);
        }

        /// File > Print of a three-page album to the PDF printer: All prints pages 1 to 3, the
        /// range 2 to 3 prints those two, and so does 2 to 5.
        [Fact]
        public void FilePrintPrintsEveryPageOrTheRangeChosen()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            for (int i = 0; i < 2; i++)
            {
                ChooseFile(Photo());
                Menu(form, "menuItemPageNewPageEnd");
            }
            Assert.Equal(3, view.Document.PageCount);
            System.Collections.Generic.List<int> printed = new System.Collections.Generic.List<int>();
            ((System.Drawing.Printing.PrintDocument)Get(form, "printDoc")).PrintPage += delegate { printed.Add((int)Get(form, "pageNumber")); };
            // OK with the print dialog's defaults prints pages 1 to 3.
            Press("CommonDialog", "OK", null);
            Menu(form, "menuItemFilePrint");
            Assert.Equal(new[] { 1, 2, 3 }, printed);
            foreach (string last in new[] { "3", "5" })    // a range past the last page ends with it
            {
                printed.Clear();
                // The look action checks the Pages option and fills its two enabled boxes, first
                // "2" and then the last page.
                Press("CommonDialog", "OK", null, all =>
                {
                    ((RadioButton)Array.Find(all, c => c is RadioButton && c.Text.Replace("&", "") == "Pages")).Checked = true;
                    TextBox[] range = Array.ConvertAll(Array.FindAll(all, c => c is TextBox && c.Enabled), c => (TextBox)c);
                    range[0].Text = "2";
                    range[1].Text = last;
                });
                Menu(form, "menuItemFilePrint");
                // With 5 as the last page the range still stops at 3, the album's last page.
                Assert.Equal(new[] { 2, 3 }, printed);
            }
            Close(form);
        }

        [Fact]
        public void FilePrintPageGivesBackThePaperHdcThatGdi32CannotMeasure()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            using (Bitmap paper = new Bitmap(85, 110))
            {
                Graphics g = Graphics.FromImage(paper);
                // The print-page handler is called directly, with a bitmap's Graphics as paper
                // 85x110 and margins of 10 on the left and top.
                Call(form, "ZenteTixPrintPage", form, new System.Drawing.Printing.PrintPageEventArgs(g,
                    new Rectangle(10, 10, 65, 90), new Rectangle(0, 0, 85, 110), new System.Drawing.Printing.PageSettings()));
                g.Dispose();    // ObjectBusy while the HDC is held (and from the finalizer, the end of the process)
            }
            Close(form);
        }

        [Fact]
        public void VoiceActivateThenZoomInThroughTheShippedGrammars()
        {
            // The shipped grammars, beside the program as the start reads them.
            foreach (string grammar in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "XML*.xml"))
                File.Copy(grammar, Path.Combine(Application.StartupPath, Path.GetFileName(grammar)), true);
            File.Delete(Path.Combine(Application.LocalUserAppDataPath, "BrileTor.config"));    // an earlier close's settings would turn it off
            PhotoAlbumForm form = new PhotoAlbumForm();
            ((BrileTor.SystemFramework.SettingsManager)Get(form, "m_SettingsManager")).AppSettings.MicrophoneEnable = true;
            form.Show();    // with the microphone on, the start loads the agent and speech
            form.HandleDroppedFiles(Photo());
            ZenteTixView view = (ZenteTixView)form.MdiChildren[0];
            SpeechLib.SpSharedRecoContext context = (SpeechLib.SpSharedRecoContext)Get(form, "objRecoContext");
            object none = null;
            float zoom = view.ZoomFactor;
            // The audio argument is passed by reference as null; the text alone is recognised.
            context.Recognizer.EmulateRecognition("zoom in", ref none, 0);
            Assert.Equal(zoom, view.ZoomFactor);    // deactivated, only "activate" is heard
            context.Recognizer.EmulateRecognition("activate", ref none, 0);
            context.Recognizer.EmulateRecognition("zoom in", ref none, 0);
            // One "zoom in" multiplies the zoom by 1.1, compared to three decimals.
            Assert.Equal(zoom * 1.1f, view.ZoomFactor, 3);
            Close(form);
        }

        /// Effect > Red Eye on a gray photo with two red spots: the dialog's rectangle (20,15
        /// 20x15) is dragged by 15,15 over the eye at 40,30; Red Eye and OK clear the red there
        /// only.
        [Fact]
        public void EffectRedEyeClearsTheRedInTheRectangleDraggedOverTheEye()
        {
            string file = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N") + ".bmp");
            tempFiles.Add(file);
            using (Bitmap b = new Bitmap(80, 60))
            using (Graphics g = Graphics.FromImage(b))
            using (Brush red = new SolidBrush(Color.FromArgb(220, 30, 30)))
            {
                g.Clear(Color.Gray);
                g.FillRectangle(red, 40, 30, 10, 10);
                // Two 10x10 red spots lie on gray: the eye at (40,30) and a second one at (5,5)
                // that must stay untouched.
                g.FillRectangle(red, 5, 5, 10, 10);
                b.Save(file, ImageFormat.Bmp);
            }
            PhotoAlbumForm form = new PhotoAlbumForm();
            form.Show();
            form.HandleDroppedFiles(file);
            ZenteTixView view = (ZenteTixView)form.MdiChildren[0];
            WhenShown<BrileTor.PhotoDialog.PhotoRedEyeForm>(dlg =>
            {
                BrileTor.PhotoDialog.PhotoViewer viewer = (BrileTor.PhotoDialog.PhotoViewer)FieldOf(dlg, "photoViewerBAAfter");
                // The press at page (30,22) lies inside the dialog's rectangle (20 to 40, 15 to
                // 30); ending at (45,37) moves it by 15,15 to cover 35 to 55 and 30 to 45, over
                // the eye.
                PointF[] pts = { new PointF(30, 22), new PointF(38, 30), new PointF(45, 37), new PointF(45, 37) };
                ((System.Drawing.Drawing2D.Matrix)Call(viewer, "PageTransform")).TransformPoints(pts);
                string[] mouse = { "OnMouseDown", "OnMouseMove", "OnMouseMove", "OnMouseUp" };
                for (int i = 0; i < 4; i++)
                    Call(viewer, mouse[i], new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(pts[i].X), (int)Math.Round(pts[i].Y), 0));
                Call(dlg, "xpButtonRedEye_Click", dlg, EventArgs.Empty);
                // The dialog is accepted only after its command manager can undo, that is, after
                // the red-eye step ran.
                WaitFor(() => ((BrileTor.ApplicationFramework.Documents.CommandManager)FieldOf(dlg, "commandManager")).Undoable);
            });
            Menu(form, "menuItemEffectRedEye");
            Color eye = PageImage(view).GetPixel(45, 35), kept = PageImage(view).GetPixel(10, 10);
            // Pixel (45,35) lies in the eye, where red must drop below 150 while green stays 30;
            // pixel (10,10) in the other spot keeps its exact colour.
            Assert.True(eye.R < 150 && eye.G == 30, "red eye kept: " + eye);
            Assert.Equal(Color.FromArgb(220, 30, 30).ToArgb(), kept.ToArgb());
            Close(form);
        }
    }
}
