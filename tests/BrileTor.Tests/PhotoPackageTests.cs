/*
 * Drives the photo package, frame and calendar forms through their private fields and handlers by
 * reflection, with JPEG photos written to temporary folders. Each test picks a package in the
 * combo box, which builds the current page, and then places album photos with PlacePhoto at frame
 * centres. It then adds, saves, prints or loads pages and rasterizes the result to check colours
 * at those centres. The tests read layer 1 of a page as its print frames and layer 2 as its placed
 * photos. Every folder TempDir makes is recorded in a static list and deleted when xUnit disposes
 * the test instance.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.PhotoAlbumViewer;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoPackage;
using Xunit;

namespace BrileTor.Tests
{
    public class PhotoPackageTests : IDisposable
    {
        // The folders TempDir made, deleted after each test.
        static readonly System.Collections.Generic.List<string> tempDirs = new System.Collections.Generic.List<string>();
        /// <summary>
        /// xUnit disposes each test's instance after the test; the list is static, so it is cleared
        /// here after every recorded folder that still exists is removed with its contents.
        /// </summary>
        public void Dispose() { foreach (string d in tempDirs) if (Directory.Exists(d)) Directory.Delete(d, true); tempDirs.Clear(); }

        /// <summary>
        /// Lets reflection reach the forms' private fields, handlers and helper methods as well as
        /// public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static object Get(object target, string field)
        {
            // Private fields of a base class are not returned through the derived type, so each
            // type up the chain is searched with DeclaredOnly; if none declares the field,
            // MissingFieldException is thrown.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Any | BindingFlags.DeclaredOnly);
                if (f != null)
                    return f.GetValue(target);
            }
            throw new MissingFieldException(field);
        }

        static object Call(object target, string method, params object[] args)
        {
            // Only methods declared on the object's own runtime type with the same number of
            // parameters as arguments qualify; of several such overloads the first listed wins,
            // and if none matches First throws InvalidOperationException.
            MethodInfo m = target.GetType().GetMethods(Any).First(x => x.Name == method && x.DeclaringType == target.GetType() && x.GetParameters().Length == args.Length);
            return m.Invoke(target, args);
        }

        static string TempDir()
        {
            // The GUID in "N" format is 32 hex digits without dashes, so every call gets a new
            // folder.
            string dir = Path.Combine(Path.GetTempPath(), "pkg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            tempDirs.Add(dir);
            return dir;
        }

        /// <summary>A small photo of one colour, saved as JPEG.</summary>
        static string Jpeg(Color color)
        {
            // Each photo gets its own folder, so two photos of the same colour never share a path;
            // the file takes the colour's name, such as Red.jpg.
            string file = Path.Combine(TempDir(), color.Name + ".jpg");
            using (Bitmap b = new Bitmap(60, 40))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(color);
                b.Save(file, ImageFormat.Jpeg);
            }
            return file;
        }

        static PhotoAlbumDocument Album(params Color[] colors)
        {
            PhotoAlbumDocument doc = new PhotoAlbumDocument();
            foreach (Color c in colors)
                doc.Images.Add(new ImageEntry(Jpeg(c)));
            return doc;
        }

        static PointF Center(RectangleF r)
        {
            // For example, the rectangle (10, 20, 100, 50) gives the centre (60, 45).
            return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        static bool Near(Color c, Color expected)
        {
            // Each channel may differ by up to 39 to absorb JPEG and scaling noise; (230, 20, 10)
            // passes as red.
            return Math.Abs(c.R - expected.R) < 40 && Math.Abs(c.G - expected.G) < 40 && Math.Abs(c.B - expected.B) < 40;
        }

        static Color At(Bitmap b, PointF p)
        {
            // GetPixel needs integers; the cast truncates, so 29.9 reads pixel 29.
            return b.GetPixel((int)p.X, (int)p.Y);
        }

        /// <summary>Lays the red and blue photos into the two prints of a "(2)5x7in." package and
        /// adds the page; returns the centres of the prints.</summary>
        static PointF[] TwoPrintPackage(PhotoPackageForm form)
        {
            ((ComboBox)Get(form, "comboBoxPhotoPackage")).SelectedItem = "(2)5x7in.";
            // Choosing "(2)5x7in." above rebuilds the current page, and its layer 1 is expected to
            // hold the two print frames.
            GraphicLayer frames = ((GraphicPage)Get(form, "_currentPage")).GetLayerAt(1);
            Assert.Equal(2, frames.ObjectCount);
            PointF[] centers = { Center(frames.GetObjectAt(0).Position), Center(frames.GetObjectAt(1).Position) };
            // PlacePhoto takes an album index and a page point and returns true when the photo
            // lands in a frame; red goes to the first print, blue to the second.
            Assert.True((bool)Call(form, "PlacePhoto", 0, centers[0]));
            Assert.True((bool)Call(form, "PlacePhoto", 1, centers[1]));
            // Adds the filled page to the form's pages, so the package holds one page when this
            // returns.
            Call(form, "xpButtonAddPackage_Click", null, EventArgs.Empty);
            return centers;
        }

        static void AssertPhotos(Bitmap sheet, PointF[] centers)
        {
            Assert.True(Near(At(sheet, centers[0]), Color.Red), "first print " + At(sheet, centers[0]));
            Assert.True(Near(At(sheet, centers[1]), Color.Blue), "second print " + At(sheet, centers[1]));
        }

        [Fact]
        public void PackageOfTwo5x7PrintsGoesToThePrintFormWithBothPhotos()
        {
            using (PhotoPackageForm form = new PhotoPackageForm(Album(Color.Red, Color.Blue), new PhotoAlbumOptions()))
            {
                PointF[] centers = TwoPrintPackage(form);
                GraphicPageCollection printed = null;
                // The timer ticks on the UI thread while the print form's modal loop runs,
                // checking every 100 ms until a visible PrintCalendarForm appears.
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += delegate
                {
                    Form print = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is BrileTor.PhotoDialog.PrintCalendarForm && f.Visible);
                    if (print == null)
                        return;
                    // Stopping first keeps the handler from running again on later ticks while the
                    // print form closes.
                    answer.Stop();
                    try
                    {
                        printed = (GraphicPageCollection)Get(print, "m_pages");
                    }
                    finally
                    {
                        // Clicking Print in finally closes the modal form even if reading m_pages
                        // throws, so the call below returns instead of waiting forever.
                        Call(print, "xpButtonPrint_Click", null, EventArgs.Empty);
                    }
                };
                answer.Start();
                // Returns only after the print form has been answered, so printed is set by the
                // time the asserts run.
                Call(form, "xpButtonPrintPackage_Click", null, EventArgs.Empty);

                // The package was added once, so exactly one page goes to the print form.
                Assert.Single(printed);
                using (Bitmap sheet = printed[0].Rasterize(printed[0].Width, printed[0].Height, PixelFormat.Format32bppArgb))
                    AssertPhotos(sheet, centers);
            }
        }

        [Fact]
        public void PackageSavedAsTiffAndAsAlbum()
        {
            string dir = TempDir();
            using (PhotoPackageForm form = new PhotoPackageForm(Album(Color.Red, Color.Blue), new PhotoAlbumOptions()))
            {
                PointF[] centers = TwoPrintPackage(form);
                // A second add, after the one in TwoPrintPackage, leaves two pages, which the
                // album check below expects.
                Call(form, "xpButtonAddPackage_Click", null, EventArgs.Empty);
                GraphicPageCollection pages = (GraphicPageCollection)Get(form, "m_pages");
                AlbumDocumentManager manager = (AlbumDocumentManager)Get(form, "manager");
                // The two saves differ only by extension; below, one is read as a TIFF bitmap and
                // the other deserialised with BinaryFormatter as a ZenteTixDoc.
                manager.SavePackage(Path.Combine(dir, "package.tif"), pages);
                manager.SavePackage(Path.Combine(dir, "package.album"), pages);

                // libgdiplus lacks SaveAdd (NotImplemented), so under Mono the TIFF holds page one only.
                using (Bitmap tiff = new Bitmap(Path.Combine(dir, "package.tif")))
                    AssertPhotos(tiff, centers);
                ZenteTixDoc album;
                using (Stream stream = File.OpenRead(Path.Combine(dir, "package.album")))
                    album = (ZenteTixDoc)new BinaryFormatter().Deserialize(stream);
                Assert.Equal(2, album.PageList.Count);
                GraphicPage page = album.PageList[0];
                using (Bitmap sheet = page.Rasterize(page.Width, page.Height, PixelFormat.Format32bppArgb))
                    AssertPhotos(sheet, centers);
            }
        }

        [Fact]
        public void PhotoDroppedBesideThePrintsIsNotPlacedAndLandscapeTurnsThePage()
        {
            using (PhotoPackageForm form = new PhotoPackageForm(Album(Color.Red), new PhotoAlbumOptions()))
            {
                ((ComboBox)Get(form, "comboBoxPhotoPackage")).SelectedItem = "(2)5x7in.";
                GraphicPage page = (GraphicPage)Get(form, "_currentPage");
                // A point five units inside the page's bottom-right corner lies beside both
                // prints, so placement fails and the photo layer stays empty.
                Assert.False((bool)Call(form, "PlacePhoto", 0, new PointF(page.Width - 5, page.Height - 5)));
                Assert.Equal(0, page.GetLayerAt(2).ObjectCount);

                SizeF portrait = page.Position.Size;
                // The form replaces _currentPage when turned, so the page is read again before
                // width and height are compared swapped.
                Call(form, "radioButtonLandscape_Click", null, EventArgs.Empty);
                page = (GraphicPage)Get(form, "_currentPage");
                Assert.Equal(new SizeF(portrait.Height, portrait.Width), page.Position.Size);
                // The new page gets both frames again.
                Assert.Equal(2, page.GetLayerAt(1).ObjectCount);
            }
        }

        [Fact]
        public void ClosedPackageFormStopsItsLogger()
        {
            // As 009 opens it: shown modally and closed, not disposed.
            using (PhotoPackageForm form = new PhotoPackageForm(Album(Color.Red), new PhotoAlbumOptions()))
            {
                // Closes the form 100 ms after ShowDialog starts its loop; ShowDialog then returns
                // with the form closed but still undisposed until the using block ends.
                Timer close = new Timer { Interval = 100 };
                close.Tick += delegate { close.Stop(); form.Close(); };
                close.Start();
                form.ShowDialog();
                Assert.False(((BrileTor.SystemFramework.Logging.Logger)Get(form, "fileLogger")).IsOpen);
            }
        }

        /// <summary>A frame picture: a gold border around a clear middle, saved as PNG.</summary>
        static string FramePicture()
        {
            string file = Path.Combine(TempDir(), "frame.png");
            using (Bitmap b = new Bitmap(200, 200))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.Gold);
                    // With SourceCopy the transparent fill replaces the gold instead of blending
                    // over it, leaving a 3 pixel gold border around a clear 194 by 194 middle.
                    g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    g.FillRectangle(new SolidBrush(Color.Transparent), 3, 3, 194, 194);
                }
                b.Save(file, ImageFormat.Png);
            }
            return file;
        }

        [Fact]
        public void FramePageLaysFrameOverPhotoAndBackgroundUnderIt()
        {
            PhotoAlbumDocument doc = Album(Color.Red);
            using (PhotoFrameForm form = new PhotoFrameForm(doc, new PhotoAlbumOptions()))
            {
                ((ComboBox)Get(form, "comboBoxPhotoPackage")).SelectedItem = "(1)8x10in.";
                GraphicPage page = (GraphicPage)Get(form, "_currentPage");
                RectangleF print = page.GetLayerAt(1).GetObjectAt(0).Position;
                Assert.True((bool)Call(form, "PlacePhoto", 0, Center(print)));

                PictureBox chosen = (PictureBox)Get(form, "pictureBoxImage");
                // With the default choice the picture is added as a frame; after the background
                // radio button is checked, the green photo is added as a background.
                chosen.Image = Image.FromFile(FramePicture());
                Call(form, "xpButtonAddFrame_Click", null, EventArgs.Empty);
                ((RadioButton)Get(form, "radioButtonBackground")).Checked = true;
                chosen.Image = Image.FromFile(Jpeg(Color.Green));
                Call(form, "xpButtonAddFrame_Click", null, EventArgs.Empty);

                using (Bitmap sheet = page.Rasterize(page.Width, page.Height, PixelFormat.Format32bppArgb))
                {
                    // All three samples lie on the page's horizontal middle line.
                    float y = page.Height / 2;
                    Assert.True(Near(At(sheet, Center(print)), Color.Red), "photo");
                    // Pixel 2 is where the frame's gold border is expected; six pixels left of the
                    // print the green background should show, proving the frame lies over the
                    // photo and the background under it.
                    Assert.True(Near(At(sheet, new PointF(2, y)), Color.Gold), "frame");
                    Assert.True(Near(At(sheet, new PointF(print.X - 6, y)), Color.Green), "background " + At(sheet, new PointF(print.X - 6, y)));
                }
            }
        }

        static string Sheet(int index)
        {
            // Index 0 gives Data/temp/Printing0.tiff beside the test executable.
            return Path.Combine(Application.StartupPath, "Data", "temp", "Printing" + index + ".tiff");
        }

        [Fact]
        public void CalendarMonthsPrintTwelveSheetsWithTheirPhotosAboveTheMonth()
        {
            using (PhotoCalendarForm form = new PhotoCalendarForm(Album(Color.Red, Color.Blue), new PhotoAlbumOptions()))
            {
                form.Show();
                GraphicPageCollection months = (GraphicPageCollection)Get(form, "m_pages");
                Assert.Equal(12, months.Count);
                PointF frame = Center(months[0].GetLayerAt(1).GetObjectAt(0).Position);
                Assert.True((bool)Call(form, "PlacePhoto", 0, frame));
                // After the page is added, the same frame point takes the blue photo, which the
                // checks below expect on February's sheet.
                Call(form, "xpButtonAddPackage_Click", null, EventArgs.Empty);
                Assert.True((bool)Call(form, "PlacePhoto", 1, frame));

                PrintDocument document = (PrintDocument)Get(form, "printDocument");
                PreviewPrintController preview = new PreviewPrintController();
                // The preview controller renders the pages in memory, so GetPreviewPageInfo below
                // counts twelve printed pages.
                document.PrintController = preview;
                Color[] tops = new Color[2];
                int[] monthInk = new int[2];
                document.BeginPrint += delegate
                {
                    // The sheets the print handler reads (named as the form names them): photo
                    // page on top, month below.
                    try
                    {
                        for (int i = 0; i < 2; i++)
                            using (Bitmap sheet = new Bitmap(Sheet(i)))
                            {
                                // A quarter of the way down, mid-width, lies in the photo half of
                                // the sheet.
                                tops[i] = sheet.GetPixel(sheet.Width / 2, sheet.Height / 4);
                                // Every fourth pixel of the lower half is sampled; pixels with
                                // brightness below 0.3 count as month ink, and more than 100 are
                                // required.
                                for (int y = sheet.Height / 2; y < sheet.Height; y += 4)
                                    for (int x = 0; x < sheet.Width; x += 4)
                                        if (sheet.GetPixel(x, y).GetBrightness() < 0.3f)
                                            monthInk[i]++;
                            }
                    }
                    catch (ArgumentException)
                    {
                        // A missing sheet leaves its colour empty (thrown on, it would end in the form's message box).
                    }
                };
                Call(form, "xpButtonPrintCalendar_Click", null, EventArgs.Empty);

                Assert.Equal(12, preview.GetPreviewPageInfo().Length);
                Assert.True(Near(tops[0], Color.Red), "January " + tops[0]);
                Assert.True(Near(tops[1], Color.Blue), "February " + tops[1]);
                Assert.True(monthInk[0] > 100 && monthInk[1] > 100, "the month's days are drawn below the photo");
                // The temporary sheet files are expected to be gone once printing ends.
                Assert.False(File.Exists(Sheet(0)));
            }
        }

        [Fact]
        public void CalendarSavedAndLoadedKeepsItsMonthPhotos()
        {
            string file = Path.Combine(TempDir(), "year.calendar");
            using (PhotoCalendarForm form = new PhotoCalendarForm(Album(Color.Red), new PhotoAlbumOptions()))
            {
                GraphicPageCollection months = (GraphicPageCollection)Get(form, "m_pages");
                RectangleF frame = months[0].GetLayerAt(1).GetObjectAt(0).Position;
                Call(form, "PlacePhoto", 0, Center(frame));
                Call(form, "SaveCalendar", file);
            }
            // This album has no photos, so red on the loaded January page can only come from the
            // saved file.
            using (PhotoCalendarForm form = new PhotoCalendarForm(Album(), new PhotoAlbumOptions()))
            {
                Call(form, "LoadCalendar", file);
                GraphicPageCollection months = (GraphicPageCollection)Get(form, "m_pages");
                Assert.Equal(12, months.Count);
                using (Bitmap page = months[0].Rasterize(months[0].Width, months[0].Height, PixelFormat.Format32bppArgb))
                    Assert.True(Near(At(page, new PointF(page.Width / 2, page.Height / 2)), Color.Red));
                // February got no photo, so its photo layer stays empty after loading.
                Assert.Equal(0, months[1].GetLayerAt(2).ObjectCount);
            }
        }
    }
}
