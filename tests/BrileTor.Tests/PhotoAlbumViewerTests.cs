using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.PhotoAlbumViewer;
using Xunit;

namespace BrileTor.Tests
{
    /// <summary>
    /// The album viewer (010) driven through its own menu handler, one test per menu group,
    /// on a photo whose left half is red and right half blue.
    /// </summary>
    public class PhotoAlbumViewerTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static object Get(object target, string field)
        {
            return target.GetType().GetField(field, Any).GetValue(target);
        }

        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Any, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
        }

        static void Menu(PhotoAlbumForm form, string item)
        {
            Call(form, "MenuItemHandler", Get(form, item), EventArgs.Empty);
        }

        /// <summary>Answers the next dialog of type T (shown modally) with the action, then OK.</summary>
        static void WhenShown<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T && f.Visible)
                    {
                        timer.Stop();
                        answer((T)f);
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
            };
            timer.Start();
        }

        /// <summary>Picks the file in the next open-file dialog (Mono shows it as a CommonDialog form).</summary>
        static void ChooseFile(string file)
        {
            Press("CommonDialog", "Open", file);
        }

        /// <summary>Presses the button of the next shown form whose type name holds kind (a file
        /// dialog gets the file name first).</summary>
        static void Press(string kind, string button, string file)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && f.GetType().FullName.Contains(kind))
                    {
                        timer.Stop();
                        Control[] all = AllControls(f);
                        if (file != null)
                            Array.Find(all, c => c is ComboBox && c.Enabled && c.Visible && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        ((Button)Array.Find(all, c => c is Button && c.Text.Replace("&", "") == button)).PerformClick();
                        return;
                    }
            };
            timer.Start();
        }

        static void WaitFor(Func<bool> done)
        {
            DateTime stop = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < stop)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done(), "timed out");
        }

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
            string file = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N") + ".bmp");
            using (Bitmap b = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.Red);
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
            form.HandleDroppedFiles(Photo());
            view = (ZenteTixView)form.MdiChildren[0];
            return form;
        }

        static Bitmap PageImage(ZenteTixView view)
        {
            return ((GraphicImage)view.Document.GetCurrentPage().GetLayerAt(0).GetObjectAt(0)).Bitmap;
        }

        static void Close(PhotoAlbumForm form)
        {
            foreach (ZenteTixDoc doc in form.DocumentList)
                doc.isDirty = false;
            form.Close();
            form.Dispose();
        }

        [Fact]
        public void FileOpensPhotoAsOnePageAlbumAndCloses()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            Assert.Equal(1, view.Document.PageCount);
            Assert.Equal(new Size(40, 30), PageImage(view).Size);
            Menu(form, "menuItemFileClose");
            Assert.Empty(form.MdiChildren);
            Close(form);
        }

        [Fact]
        public void ImageFlipIsUndoneByEditUndo()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            Menu(form, "menuItemImageFlipHorizontal");
            Assert.Equal(Color.Blue.ToArgb(), PageImage(view).GetPixel(0, 0).ToArgb());
            Menu(form, "menuItemEditUndo");
            Assert.Equal(Color.Red.ToArgb(), PageImage(view).GetPixel(0, 0).ToArgb());
            Menu(form, "menuItemImageInvert");
            Assert.Equal(Color.Cyan.ToArgb(), PageImage(view).GetPixel(0, 0).ToArgb());
            Close(form);
        }

        [Fact]
        public void EffectPixelateAppliedWithUndoStep()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            int undo = view.Document.UndoList.Count;
            WhenShown<BrileTor.ApplicationFramework.DialogBoxes.MonochromeForm>(dlg => { });
            Menu(form, "menuItemEffectPixelate");
            Assert.Equal(undo + 1, view.Document.UndoList.Count);
            Bitmap b = PageImage(view);
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(39, 29).ToArgb());
            Close(form);
        }

        [Fact]
        public void PageNewAtEndThenFirst()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            ChooseFile(Photo());
            Menu(form, "menuItemPageNewPageEnd");
            Assert.Equal(2, view.Document.PageCount);
            Menu(form, "menuItemPageFirst");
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
            Menu(form, "menuItemViewActualSize");
            Point a = Point.Round(Transform(canvas, new PointF(5, 5))), b = Point.Round(Transform(canvas, new PointF(15, 10)));
            GraphicPage page = view.Document.GetCurrentPage();
            GraphicLayer layer = page.GetActiveLayer() ?? page.GetCurrentLayer();
            int count = layer.ObjectCount;
            Call(canvas, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, a.X, a.Y, 0));
            Call(canvas, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, b.X, b.Y, 0));
            Call(canvas, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, b.X, b.Y, 0));
            Assert.Equal(count + 1, layer.ObjectCount);
            RectangleF drawn = layer.GetObjectAt(count).Position;
            Assert.Equal(10, drawn.Width, 0);
            Assert.Equal(5, drawn.Height, 0);
            Close(form);
        }

        static PointF Transform(BrileTor.PhotoAlbumViewer.PhotoAlbumViewer canvas, PointF pagePoint)
        {
            PointF[] pts = { pagePoint };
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
            Press("CommonDialog", "Save", file);
            Menu(form, "menuItemFileSaveAs");
            WaitFor(() => !(bool)Get(form, "bSavedAs"));
            Assert.Equal(file, view.Document.FullName);
            Menu(form, "menuItemImageInvert");
            Press("MessageBox", "Yes", null);
            Menu(form, "menuItemFileSave");
            WaitFor(() => !(bool)Get(form, "bSaved"));

            form.HandleDroppedFiles(file);
            ZenteTixView back = (ZenteTixView)form.MdiChildren[form.MdiChildren.Length - 1];
            Assert.NotSame(view, back);
            Assert.Equal(1, back.Document.PageCount);
            Assert.Equal(Color.Cyan.ToArgb(), PageImage(back).GetPixel(0, 0).ToArgb());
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
            FieldInfo number = typeof(PhotoAlbumForm).GetField("LayerNumber", Any);

            number.SetValue(form, 0);
            Call(form, "menuItemActivateLayer_Click", form, EventArgs.Empty);
            Assert.True(page.GetLayerAt(0).IsActive);
            Assert.False(page.GetLayerAt(layers - 1).IsActive);

            number.SetValue(form, layers - 1);
            Call(form, "menuItemMoveUpLayer_Click", form, EventArgs.Empty);
            Assert.Equal("Notes", page.GetLayerAt(layers - 2).Title);
            number.SetValue(form, layers - 2);
            Call(form, "menuItemMoveDownLayer_Click", form, EventArgs.Empty);
            Assert.Equal("Notes", page.GetLayerAt(layers - 1).Title);

            number.SetValue(form, layers - 1);
            Press("MessageBox", "Yes", null);
            Call(form, "menuItemRemoveLayer_Click", form, EventArgs.Empty);
            Assert.Equal(layers - 1, page.LayerCount);
            Assert.Equal(undo + 3, view.Document.UndoList.Count);
            Close(form);
        }

        static object FieldOf(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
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
            WhenShown<BrileTor.ApplicationFramework.ProgressForm>(dlg =>
            {
                if (control == null)
                    return;
                ((NumericUpDown)FieldOf(dlg, control)).Value = value;
                BrileTor.ApplicationFramework.Documents.CommandManager commands = (BrileTor.ApplicationFramework.Documents.CommandManager)FieldOf(dlg, "commandManager");
                WaitFor(() => commands.Undoable);
            });
            Menu(form, item);
            Assert.Equal(undo + 1, view.Document.UndoList.Count);
            Assert.NotSame(before, PageImage(view));
            Close(form);
        }

        [Fact]
        public void FilePrintPreviewDrawsEveryPage()
        {
            ZenteTixView view;
            PhotoAlbumForm form = Open(out view);
            ChooseFile(Photo());
            Menu(form, "menuItemPageNewPageEnd");
            WhenShown<PrintPreviewDialog>(dlg => WaitFor(() => (int)Get(form, "pageNumber") >= 2));
            Menu(form, "menuItemFilePreview");
            Assert.True((int)Get(form, "pageNumber") >= 2);
            Close(form);
        }

        [Fact]
        public void VoiceActivateThenZoomInThroughTheShippedGrammars()
        {
            // The shipped grammars, beside the program as the start reads them.
            foreach (string grammar in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "XML*.xml"))
                File.Copy(grammar, Path.Combine(Application.StartupPath, Path.GetFileName(grammar)), true);
            PhotoAlbumForm form = new PhotoAlbumForm();
            ((BrileTor.SystemFramework.SettingsManager)Get(form, "m_SettingsManager")).AppSettings.MicrophoneEnable = true;
            form.Show();    // with the microphone on, the start loads the agent and speech
            form.HandleDroppedFiles(Photo());
            ZenteTixView view = (ZenteTixView)form.MdiChildren[0];
            SpeechLib.SpSharedRecoContext context = (SpeechLib.SpSharedRecoContext)Get(form, "objRecoContext");
            object none = null;
            float zoom = view.ZoomFactor;
            context.Recognizer.EmulateRecognition("zoom in", ref none, 0);
            Assert.Equal(zoom, view.ZoomFactor);    // deactivated, only "activate" is heard
            context.Recognizer.EmulateRecognition("activate", ref none, 0);
            context.Recognizer.EmulateRecognition("zoom in", ref none, 0);
            Assert.Equal(zoom * 1.1f, view.ZoomFactor, 3);
            Close(form);
        }
    }
}
