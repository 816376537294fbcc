using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;
using Xunit;

namespace BrileTor.Tests
{
    /// <summary>
    /// The print dialogs of 016 on real photos (JPEG files in an album document, as
    /// PhotoAlbumWindow passes them), driven through their handlers behind the licence check
    /// of PrintDialogForm's Load (the forms are never shown). Pages are drawn at 100 dpi, so
    /// an inch is 100 pixels; the printer is CI's PDF printer (no 4x6 paper).
    /// </summary>
    public class PrintDialogTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        readonly string dir = Path.Combine(Path.GetTempPath(), "PrintDialogTests" + Guid.NewGuid().ToString("N"));

        public PrintDialogTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        /// <summary>An album of 120x80 JPEG photos, one of each colour.</summary>
        PhotoAlbumDocument Album(params Color[] colors)
        {
            var doc = new PhotoAlbumDocument();
            for (int i = 0; i < colors.Length; i++)
            {
                string file = Path.Combine(dir, "photo" + i + ".jpg");
                using (var bmp = new Bitmap(120, 80))
                {
                    using (var g = Graphics.FromImage(bmp)) g.Clear(colors[i]);
                    bmp.Save(file, ImageFormat.Jpeg);
                }
                doc.Images.Add(new ImageEntry(file));
            }
            return doc;
        }

        static object Get(object o, string field)
        {
            return o.GetType().GetField(field, Any).GetValue(o);
        }

        static object Call(object o, string method, Type[] types, params object[] args)
        {
            return o.GetType().GetMethod(method, Any, null, types, null).Invoke(o, args);
        }

        /// <summary>Runs a control's handler the way its click or change event does.</summary>
        static void Handler(Form form, string method)
        {
            Call(form, method, new[] { typeof(object), typeof(EventArgs) }, null, EventArgs.Empty);
        }

        /// <summary>Checks a radio button and runs its click handler, as SetPrintSizeButtons does.</summary>
        static void Choose(Form form, string radio)
        {
            ((RadioButton)Get(form, radio)).Checked = true;
            Handler(form, radio + "_Click");
        }

        static Bitmap Photo(PhotoAlbumDocument doc, int index)
        {
            ImageEntry entry = doc.Images[index];
            if (!entry.PhotoCreated)
                entry.CreatePhoto();
            return entry.Photo;
        }

        /// <summary>The page PrintToBitmap makes of the photo (or album page) on a 100 dpi device.</summary>
        static Bitmap Page(Form form, object photo)
        {
            using (var device = new Bitmap(1, 1))
            {
                device.SetResolution(100, 100);
                using (var g = Graphics.FromImage(device))
                    return (Bitmap)Call(form, "PrintToBitmap", new[] { typeof(Graphics), photo.GetType() }, g, photo);
            }
        }

        /// <summary>What the named preview panel shows when it paints.</summary>
        static Bitmap Preview(Form form, string panelName, string handler)
        {
            var panel = (Panel)Get(form, panelName);
            var shown = new Bitmap(panel.Width, panel.Height);
            using (var g = Graphics.FromImage(shown))
            {
                g.Clear(Color.White);
                Call(form, handler, new[] { typeof(object), typeof(PaintEventArgs) }, panel, new PaintEventArgs(g, panel.ClientRectangle));
            }
            return shown;
        }

        static bool Near(Color c, Color want)
        {
            return Math.Abs(c.R - want.R) < 40 && Math.Abs(c.G - want.G) < 40 && Math.Abs(c.B - want.B) < 40;
        }

        static void SelectItem(Form form, string combo, string startsWith)
        {
            var box = (ComboBox)Get(form, combo);
            for (int i = 0; i < box.Items.Count; i++)
                if (box.Items[i].ToString().StartsWith(startsWith))
                {
                    box.SelectedIndex = i;
                    return;
                }
            throw new ArgumentException(startsWith + " is not in " + combo);
        }

        [Fact]
        public void IndividualPrintsFitThePhotoInsideTheMarginsAtEachPrintSize()
        {
            PhotoAlbumDocument doc = Album(Color.Red);
            var options = new PhotoAlbumOptions();
            using (var form = new PrintDialogForm(doc, options))
            {
                // The user unticks "crop to match" and picks letter paper for fit-on-page.
                ((CheckBox)Get(form, "checkBoxCropToMatch")).Checked = false;
                Handler(form, "checkBoxCropToMatch_CheckedChanged");
                foreach (string size in new[] { "radioButtonFitOnPage", "radioButton4_6", "radioButton8x10" })
                {
                    Choose(form, size);
                    if (size == "radioButtonFitOnPage")
                        SelectItem(form, "comboBoxPaperSize", "US Letter");
                    using (Bitmap page = Page(form, Photo(doc, 0)))
                    {
                        // 8.5 x 11 paper (the PDF printer has no 4x6 paper: letter instead), half-inch
                        // margins, the 3:2 photo turned to portrait: 6.67 x 10 in at the centre.
                        Assert.Equal(new Size(850, 1100), page.Size);
                        Assert.True(Near(page.GetPixel(425, 550), Color.Red), size);
                        Assert.True(Near(page.GetPixel(100, 55), Color.Red), size);
                        Assert.True(Near(page.GetPixel(750, 1045), Color.Red), size);
                        Assert.False(Near(page.GetPixel(425, 45), Color.Red), size);
                        Assert.False(Near(page.GetPixel(85, 550), Color.Red), size);
                    }
                    using (Bitmap shown = Preview(form, "panelPreview", "panelPreview_Paint"))
                        Assert.True(Near(shown.GetPixel(shown.Width / 2, shown.Height / 2), Color.Red), size);
                }
                var panel = (Panel)Get(form, "panelPreview");
                Assert.True(panel.Height > panel.Width);

                // Landscape: the page and the preview turn, the photo keeps its way up.
                Choose(form, "radioButtonLandscape");
                Assert.True(panel.Width > panel.Height);
                using (Bitmap page = Page(form, Photo(doc, 0)))
                {
                    Assert.Equal(new Size(1100, 850), page.Size);
                    Assert.True(Near(page.GetPixel(550, 425), Color.Red));
                }
            }
        }

        [Fact]
        public void PhotoPackagesPlaceThePhotoInFramesOfTheirSize()
        {
            PhotoAlbumDocument doc = Album(Color.Blue);
            var options = new PhotoAlbumOptions();
            using (var form = new PrintDialogForm(doc, options))
            {
                Choose(form, "radioButtonPhotoPackage");
                // (2)5x7in.: two 7 x 5 in photos, one above the other, from the paper's corner.
                SelectItem(form, "comboBoxPhotoPackage", "(2)5x7in.");
                using (Bitmap page = Page(form, Photo(doc, 0)))
                {
                    Assert.Equal(new Size(850, 1100), page.Size);
                    Assert.True(Near(page.GetPixel(5, 5), Color.Blue));
                    Assert.True(Near(page.GetPixel(695, 495), Color.Blue));
                    Assert.True(Near(page.GetPixel(350, 750), Color.Blue));
                    Assert.False(Near(page.GetPixel(705, 250), Color.Blue));
                    Assert.False(Near(page.GetPixel(350, 1005), Color.Blue));
                }
                // (20)2x2in. with a 0.1 in package offset: 4 x 5 squares of 2 in, 0.1 in apart.
                SelectItem(form, "comboBoxPhotoPackage", "(20)2x2in.");
                ((NumericUpDown)Get(form, "numericUpDownPackageOffset")).Value = 0.1m;
                Handler(form, "numericUpDownPackageOffset_ValueChanged");
                using (Bitmap page = Page(form, Photo(doc, 0)))
                {
                    Assert.True(Near(page.GetPixel(15, 15), Color.Blue));
                    Assert.True(Near(page.GetPixel(835, 1045), Color.Blue));
                    Assert.False(Near(page.GetPixel(215, 100), Color.Blue));
                    Assert.False(Near(page.GetPixel(100, 215), Color.Blue));
                    Assert.False(Near(page.GetPixel(845, 1055), Color.Blue));
                }
                // The package preview shows the chosen package's empty frames.
                SelectItem(form, "comboBoxPhotoPackage", "(1)8x10in.");
                using (Bitmap shown = Preview(form, "panelPackagePreview", "panelPackagePreview_Paint"))
                    Assert.True(Near(shown.GetPixel(shown.Width / 2, shown.Height / 2), Color.Silver));
                // Landscape (2)4x6in.,(2)3.5x5in.: the 6 x 4 in photos one above the other at the left.
                Choose(form, "radioButtonLandscape");
                SelectItem(form, "comboBoxPhotoPackage", "(2)4x6in.,(2)3.5x5in.");
                using (Bitmap page = Page(form, Photo(doc, 0)))
                    Assert.True(Near(page.GetPixel(300, 780), Color.Blue));
            }
        }

        static void Lpadmin(string arguments)
        {
            var start = new ProcessStartInfo("lpadmin", arguments) { UseShellExecute = false, RedirectStandardError = true };
            using (Process lpadmin = Process.Start(start))
            {
                lpadmin.StandardError.ReadToEnd();
                lpadmin.WaitForExit();
                Assert.Equal(0, lpadmin.ExitCode);
            }
        }

        [Fact]
        public void PrinterListStartsAtTheDefaultPrinterWhenNoneIsSaved()
        {
            // A second queue beside CI's PDF printer (the default), listed after it, for this case only.
            Lpadmin("-p PDF2 -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd");
            try
            {
                using (var form = new PrintDialogForm(Album(Color.Red), new PhotoAlbumOptions()))
                {
                    var box = (ComboBox)Get(form, "comboBoxPrinter");
                    Assert.True(box.Items.Contains("PDF2"));
                    Assert.Equal(new PrinterSettings().PrinterName, box.Text);
                }
            }
            finally
            {
                Lpadmin("-x PDF2");
            }
        }

        /// <summary>A calendar month sheet as the calendar maker renders it (one image on a
        /// letter page, hundredths of an inch): the month's photo on the top half, the month's
        /// grid of 012 below.</summary>
        static GraphicPage MonthPage(Bitmap photo, DateTime month)
        {
            var page = new GraphicPage(new RectangleF(0, 0, 850, 1100));
            var layer = new GraphicLayer();
            using (var sheet = new Bitmap(850, 1100))
            using (var calendar = new BrileTor.PhotoCalendar.MonthlyCalendarControl(month))
            {
                calendar.Size = new Size(850, 550);
                using (var g = Graphics.FromImage(sheet))
                using (var grid = new Bitmap(850, 550))
                {
                    g.DrawImage(photo, new Rectangle(0, 0, 850, 550));
                    calendar.DrawToBitmap(grid, new Rectangle(Point.Empty, grid.Size));
                    // Mono's DrawToBitmap leaves the children out: the month grid is drawn itself.
                    foreach (Control child in calendar.Controls)
                        foreach (Control part in child.Controls)
                            if (part is BrileTor.PhotoCalendar.GridControl)
                                using (var cells = new Bitmap(part.Width, part.Height))
                                {
                                    part.DrawToBitmap(cells, new Rectangle(Point.Empty, cells.Size));
                                    using (var gg = Graphics.FromImage(grid))
                                        gg.DrawImage(cells, child.Left + part.Left, child.Top + part.Top);
                                }
                    g.DrawImage(grid, 0, 550);
                }
                layer.AddObject(new GraphicImage(sheet));
            }
            page.AddLayer(layer);
            return page;
        }

        [Fact]
        public void CalendarMonthsPrintOnePageEachWithTheirPhotos()
        {
            PhotoAlbumDocument doc = Album(Color.Red, Color.Blue);
            var pages = new GraphicPageCollection();
            pages.Add(MonthPage(Photo(doc, 0), new DateTime(2026, 5, 1)));
            pages.Add(MonthPage(Photo(doc, 1), new DateTime(2026, 6, 1)));
            var options = new PhotoAlbumOptions();
            using (var form = new PrintCalendarForm(doc, pages, new PrintDocument(), options))
            {
                SelectItem(form, "comboBoxPaperSize", "US Letter");
                using (Bitmap page = Page(form, pages[0]))
                {
                    // fitted inside the half-inch margins: 7.5 x 9.7 in, photo above the month
                    Assert.Equal(new Size(850, 1100), page.Size);
                    Assert.True(Near(page.GetPixel(425, 300), Color.Red));
                    Assert.True(Near(page.GetPixel(55, 70), Color.Red));
                    Assert.False(Near(page.GetPixel(425, 45), Color.Red));
                    Assert.False(Near(page.GetPixel(45, 300), Color.Red));
                    Assert.True(Near(page.GetPixel(45, 300), Color.White));
                    Assert.False(Near(page.GetPixel(425, 800), Color.Red));
                }
                Assert.Equal("Page 1 of 12", ((Label)Get(form, "labelPageCountStatus")).Text);
                using (Bitmap shown = Preview(form, "panelPreview", "panelPreview_Paint"))
                {
                    Assert.True(Near(shown.GetPixel(shown.Width / 2, shown.Height / 4), Color.Red));
                }
                Handler(form, "xpButtonForward_Click");
                using (Bitmap shown = Preview(form, "panelPreview", "panelPreview_Paint"))
                {
                    Assert.True(Near(shown.GetPixel(shown.Width / 2, shown.Height / 4), Color.Blue));
                    Assert.False(Near(shown.GetPixel(shown.Width / 2, shown.Height * 3 / 4), Color.Blue));
                }
            }
        }

        /// <summary>What a print handler draws on a white 100 dpi letter sheet.</summary>
        static Bitmap Printed(Action<Graphics> print)
        {
            var sheet = new Bitmap(850, 1100);
            sheet.SetResolution(100, 100);
            using (var g = Graphics.FromImage(sheet))
            {
                g.Clear(Color.White);
                print(g);
            }
            return sheet;
        }

        /// On a printer with a quarter-inch hard margin PrintPage hands over the paper at -25,-25:
        /// the photo and the calendar page lie inside the half-inch margins, from 25 on.
        [Fact]
        public void PrintingWithAHardMarginKeepsThePageInsideTheMargins()
        {
            PhotoAlbumDocument doc = Album(Color.Red);
            var paper = new Rectangle(-25, -25, 850, 1100);
            using (var form = new PrintDialogForm(doc, new PhotoAlbumOptions()))
            {
                ((CheckBox)Get(form, "checkBoxCropToMatch")).Checked = false;
                Handler(form, "checkBoxCropToMatch_CheckedChanged");
                using (Bitmap sheet = Printed(g => Call(form, "PrintToPrinter", new[] { typeof(Graphics), typeof(Bitmap), typeof(Rectangle) }, g, Photo(doc, 0), paper)))
                {
                    // the 3:2 photo turned: 6.67 x 10 in from 25 to 1025
                    Assert.True(Near(sheet.GetPixel(400, 30), Color.Red));
                    Assert.False(Near(sheet.GetPixel(400, 1035), Color.Red));
                }
            }
            var pages = new GraphicPageCollection();
            pages.Add(MonthPage(Photo(doc, 0), new DateTime(2026, 5, 1)));
            using (var form = new PrintCalendarForm(doc, pages, new PrintDocument(), new PhotoAlbumOptions()))
            {
                using (Bitmap sheet = Printed(g => Call(form, "PrintToPrinter", new[] { typeof(Graphics), typeof(GraphicPage), typeof(Rectangle) }, g, pages[0], paper)))
                {
                    // the month fitted: 7.5 x 9.7 in from 40, its photo the top half, to 525
                    Assert.True(Near(sheet.GetPixel(400, 45), Color.Red));
                    Assert.False(Near(sheet.GetPixel(400, 560), Color.Red));
                }
            }
        }

        [Fact]
        public void PrintButtonPrintsEveryPageTheFormHolds()
        {
            PhotoAlbumDocument doc = Album(Color.Red, Color.Blue);
            var pages = new GraphicPageCollection();
            pages.Add(MonthPage(Photo(doc, 0), new DateTime(2026, 5, 1)));
            pages.Add(MonthPage(Photo(doc, 1), new DateTime(2026, 6, 1)));
            var preview = new PreviewPrintController();
            var printDoc = new PrintDocument { PrintController = preview };
            using (var form = new PrintCalendarForm(doc, pages, printDoc, new PhotoAlbumOptions()))
            {
                SelectItem(form, "comboBoxPaperSize", "US Letter");
                Handler(form, "xpButtonPrint_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Mono lacks gdi32's GetDeviceCaps: the pages come out, but blank.
                Assert.Equal(2, preview.GetPreviewPageInfo().Length);
            }
        }
        [Fact]
        public void PackageTurnsALandscapePhotoToFillItsPortraitFrame()
        {
            // a landscape photo, red on the left, blue on the right
            string file = Path.Combine(dir, "landscape.jpg");
            using (var bmp = new Bitmap(120, 80))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Blue);
                    g.FillRectangle(Brushes.Red, 0, 0, 60, 80);
                }
                bmp.Save(file, ImageFormat.Jpeg);
            }
            var doc = new PhotoAlbumDocument();
            doc.Images.Add(new ImageEntry(file));
            using (var form = new PrintDialogForm(doc, new PhotoAlbumOptions()))
            {
                Choose(form, "radioButtonPhotoPackage");
                SelectItem(form, "comboBoxPhotoPackage", "(1)8x10in.");
                using (Bitmap page = Page(form, Photo(doc, 0)))
                {
                    // the 8 x 10 in frame at the paper's corner, the photo turned a quarter
                    // clockwise: its left (red) half on top
                    Assert.True(Near(page.GetPixel(200, 250), Color.Red));
                    Assert.True(Near(page.GetPixel(200, 750), Color.Blue));
                    Assert.False(Near(page.GetPixel(825, 500), Color.Blue));
                }
                Assert.Equal(new Size(120, 80), Photo(doc, 0).Size);
            }
        }
    }
}
