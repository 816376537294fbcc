using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicFilters;
using BrileTor.PhotoAlbum;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;
using BrileTor.PhotoMedia;
using BrileTor.PhotoPackage;
using SpeechLib;
using Xunit;

namespace BrileTor.Tests
{
    public class PhotoAlbumDialogsTests
    {
        static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "album2-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string Picture(string file, Color color)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (Bitmap b = new Bitmap(16, 12))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(color);
                b.Save(file, ImageFormat.Jpeg);
            }
            return file;
        }

        [Fact]
        public void SearchComputerStartsWithTheFixedDrives()
        {
            using (SearchComputerForm form = new SearchComputerForm(new PhotoAlbumOptions()))
            {
                string[] expected = Array.ConvertAll(Array.FindAll(DriveInfo.GetDrives(), d => d.DriveType == DriveType.Fixed), d => d.Name);
                Assert.Equal(expected, form.SearchingDrives);
            }
        }

        [Fact]
        public void CameraImportCopiesCheckedPicturesIntoDatedFolderAndEmptiesCamera()
        {
            string camera = TempDir(), album = TempDir();
            string a = Picture(Path.Combine(camera, "DCIM", "100CAM", "a.jpg"), Color.Red);
            string b = Picture(Path.Combine(camera, "DCIM", "100CAM", "b.JPG"), Color.Blue);
            File.WriteAllText(Path.Combine(camera, "DCIM", "notes.txt"), "x");
            PhotoAlbumOptions opts = new PhotoAlbumOptions();
            opts.CameraFilePath = album;
            opts.DateTimeSubfolderCamera = true;
            opts.DeletePhotoFromCamera = true;
            opts.ImportAllPhoto = false;
            using (PhotoCameraForm form = new PhotoCameraForm(opts))
            {
                form.OpenCamera(camera);
                ListView list = (ListView)Get(form, "listViewPhotos");
                Assert.Equal(2, list.Items.Count);
                foreach (ListViewItem item in list.Items)
                    item.Checked = (string)item.Tag == a;
                form.Import();

                DateTime now = DateTime.Now;
                string copy = Path.Combine(album, now.Month + "-" + now.Day + "-" + now.Year, "a.jpg");
                Assert.Equal(new object[] { copy }, form.FileNames.ToArray());
                Assert.True(File.Exists(copy));
                Assert.False(File.Exists(a));
                Assert.True(File.Exists(b));
            }
        }

        [Fact]
        public void PropertiesShowFileAndExifRows()
        {
            string file = Picture(Path.Combine(TempDir(), "p.jpg"), Color.Green);
            ImageEntry entry = new ImageEntry(file);
            PhotoProperty make = new PhotoProperty();
            make.Category = "Camera";
            make.Name = "Make";
            make.Value = "Canon";
            entry.Tag.AddProperty(make);
            using (PhotoPropertyForm form = new PhotoPropertyForm(entry))
            {
                ListView list = (ListView)Get(form, "listViewProperties");
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "Path" && i.SubItems[2].Text == file);
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.SubItems[0].Text == "Camera" && i.SubItems[2].Text == "Canon");
            }
        }

        [Fact]
        public void HistogramOfRedPhotoHasOneFullRedBar()
        {
            Bitmap photo = new Bitmap(10, 10);
            using (Graphics g = Graphics.FromImage(photo))
                g.Clear(Color.Red);
            using (HistogramForm form = new HistogramForm(photo))
            {
                Bitmap red = form.DrawHistogram(HistogramChannel.HISTOGRAM_RED, new Size(256, 128));
                Assert.Equal(Color.Red.ToArgb(), red.GetPixel(255, 0).ToArgb());
                Assert.Equal(Color.White.ToArgb(), red.GetPixel(100, 127).ToArgb());
                Bitmap green = form.DrawHistogram(HistogramChannel.HISTOGRAM_GREEN, new Size(256, 128));
                Assert.Equal(Color.Green.ToArgb(), green.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void HistoryListsTheEditsOfThePhoto()
        {
            // A new entry starts with its import in the history.
            PhotoEntry entry = new PhotoEntry();
            History edited = new History();
            edited.Action = BrileTor.ApplicationFramework.Documents.Action.Edited;
            entry.AddHistory(edited);
            using (HistoryForm form = new HistoryForm(entry.GetHistory(), entry))
            {
                ListView list = (ListView)Get(form, "listViewHistory");
                Assert.Equal(new[] { "Imported", "Edited" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            }
        }

        [Fact]
        public void MagnifierEnlargesTheScreenUnderThePoint()
        {
            using (Form target = new Form())
            using (MagnifyGlassForm glass = new MagnifyGlassForm())
            {
                target.StartPosition = FormStartPosition.Manual;
                target.SetBounds(50, 50, 200, 200);
                target.BackColor = Color.Lime;
                target.Show();
                Application.DoEvents();
                Point center = target.PointToScreen(new Point(100, 100));
                Bitmap zoomed = glass.Magnify(center);
                Assert.Equal(Color.Lime.ToArgb(), zoomed.GetPixel(zoomed.Width / 2, zoomed.Height / 2).ToArgb());
            }
        }

        [Fact]
        public void DvdPlayerPlaysTheFirstTitle()
        {
            string disc = TempDir();
            Directory.CreateDirectory(Path.Combine(disc, "VIDEO_TS"));
            foreach (string name in new[] { "VTS_02_1.VOB", "VTS_01_0.VOB", "VTS_01_1.VOB" })
                File.WriteAllText(Path.Combine(disc, "VIDEO_TS", name), "");
            using (DVDPlayerForm form = new DVDPlayerForm())
            {
                Assert.False(form.PlayDisc(TempDir()));
                Assert.True(form.PlayDisc(disc));
                Assert.Equal(Path.Combine(disc, "VIDEO_TS", "VTS_01_1.VOB"), ((AxWMPLib.AxWindowsMediaPlayer)Get(form, "axWindowsMediaPlayer")).URL);
            }
        }

        [Fact]
        public void MediaPlayerPlaysTheAlbumEntry()
        {
            PhotoEntry entry = new PhotoEntry();
            entry.FileName = Path.Combine(TempDir(), "clip.wav");
            using (WindowsMediaPlayerForm form = new WindowsMediaPlayerForm(entry))
                Assert.Equal(entry.FileName, ((AxWMPLib.AxWindowsMediaPlayer)Get(form, "axWindowsMediaPlayer")).URL);
        }

        [Fact]
        public void NewFolderNameIsTrimmed()
        {
            using (FolderNameForm form = new FolderNameForm())
            {
                ((TextBox)Get(form, "textBoxName")).Text = "  Holiday 2006 ";
                Assert.Equal("Holiday 2006", form.FolderName);
            }
        }

        [Fact]
        public void PanoramaJoinsPhotosAtTheLowestHeight()
        {
            PhotoAlbumDocument doc = new PhotoAlbumDocument();
            foreach (Color c in new[] { Color.Red, Color.Blue })
            {
                Bitmap b = c == Color.Red ? new Bitmap(40, 30) : new Bitmap(20, 15);
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(c);
                doc.Images.Add(new ImageEntry(b));
            }
            using (PanoramaForm form = new PanoramaForm(doc))
            {
                Bitmap panorama = form.MakePanorama();
                Assert.Equal(new Size(40, 15), panorama.Size);
                Assert.Equal(Color.Red.ToArgb(), panorama.GetPixel(5, 7).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), panorama.GetPixel(35, 7).ToArgb());
            }
        }

        [Fact]
        public void ContactSheetOfPickedPhotosPrintsOnePage()
        {
            string dir = TempDir();
            using (ContactSheetForm form = new ContactSheetForm(new PhotoAlbumOptions()))
            {
                form.AddPhotos(new[] { Picture(Path.Combine(dir, "1.jpg"), Color.Red), Picture(Path.Combine(dir, "2.jpg"), Color.Blue) });
                PreviewPrintController preview = new PreviewPrintController();
                form.Document.PrintController = preview;
                form.Document.Print();
                Assert.Single(preview.GetPreviewPageInfo());
            }
        }

        [Fact]
        public void AddedFavoriteIsListedAndHeard()
        {
            string grammar = Path.Combine(TempDir(), "XMLFavorites.xml");
            frmAddFavorites.AddFavorite(grammar, "notepad");
            frmAddFavorites.AddFavorite(grammar, "calc");
            using (frmFavorites form = new frmFavorites())
            {
                form.Tag = grammar;
                form.Show();
                Assert.Equal(new object[] { "notepad", "calc" }, ((ListBox)Get(form, "listBoxFavorites")).Items.Cast<object>().ToArray());
            }

            SpSharedRecoContext context = new SpSharedRecoContext();
            context.CreateGrammar(0).CmdLoadFromFile(grammar, SpeechLoadOption.SLODynamic);
            string heard = null;
            context.Recognition += (n, p, t, r) => heard = r.PhraseInfo.Rule.Name;
            object none = null;
            context.Recognizer.EmulateRecognition("calc", ref none, 0);
            Assert.Equal("RunProgram", heard);
        }

        [Fact]
        public void AccuracyFormReturnsNewLimitOrMinusOneOnCancel()
        {
            frmAccuracyChange form = new frmAccuracyChange();
            form.Tag = 70;
            form.Show();
            NumericUpDown value = (NumericUpDown)Get(form, "numericAccuracy");
            Assert.Equal(70m, value.Value);
            value.Value = 85;
            ((Button)Get(form, "buttonOK")).PerformClick();
            Assert.Equal(85, form.Tag);

            form = new frmAccuracyChange();
            form.Tag = 70;
            form.Show();
            ((Button)Get(form, "buttonCancel")).PerformClick();
            Assert.Equal(-1, form.Tag);
        }

        [Fact]
        public void ProfileFormShowsAndKeepsTheRecognizerProfile()
        {
            SpSharedRecoContext context = new SpSharedRecoContext();
            ISpeechObjectToken profile = context.Recognizer.Profile;
            frmProfileChange form = new frmProfileChange();
            form.Tag = context;
            form.Show();
            ListBox list = (ListBox)Get(form, "listBoxProfiles");
            Assert.Equal("Default speech profile", list.SelectedItem);
            ((Button)Get(form, "buttonOK")).PerformClick();
            Assert.Same(profile, context.Recognizer.Profile);
        }
    }
}
