/*
 * Exercises the photo album library end to end: reading JPEG size, thumbnail and EXIF data into
 * entries, cloning entries, editing, sorting, saving and reloading albums, round-tripping options
 * through the registry, mouse selection and drawing in the browser control, the tracker's buttons
 * and drag, and audio entries. Each test instance gets its own temporary folder, created in the
 * constructor and deleted in Dispose. Fixture JPEGs are written there by MakeJpeg. MakeJpeg can
 * splice in a hand-built EXIF block so that camera details can be checked without sample files.
 * Browser clicks go through a subclass that turns an index into the mouse position of that
 * thumbnail.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BrileTor.PhotoBrowser;
using Xunit;

namespace BrileTor.Tests
{
    public class PhotoBrowserTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance keeps parallel or repeated runs from sharing files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "PhotoBrowserTests" + Guid.NewGuid().ToString("N"));

        public PhotoBrowserTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// Cleanup failures are swallowed, so a file still held open cannot fail a test that
        /// already passed.
        /// </summary>
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        /// <summary>
        /// A 64x48 JPEG of one colour; with a model, it carries an EXIF block (Model, DateTimeOriginal).
        /// </summary>
        string MakeJpeg(string name, Color color, string model)
        {
            string file = Path.Combine(dir, name);
            // A 64x48 bitmap gives a 4:3 source, so the tests can check that the thumbnail size
            // keeps that ratio.
            using (var bmp = new Bitmap(64, 48))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(color);
                bmp.Save(file, ImageFormat.Jpeg);
            }
            // Without a model the plain encoder output is returned, with no EXIF block at all.
            if (model == null) return file;
            byte[] jpg = File.ReadAllBytes(file);
            var t = new List<byte>();
            // These helpers write little-endian values, matching the "II" byte order declared in
            // the TIFF header.
            Action<int> u16 = v => { t.Add((byte)v); t.Add((byte)(v >> 8)); };
            Action<int> u32 = v => { u16(v & 0xFFFF); u16((v >> 16) & 0xFFFF); };
            byte[] m = Encoding.ASCII.GetBytes(model + "\0"), d = Encoding.ASCII.GetBytes("2004:05:06 07:08:09\0");
            // The offsets are counted from the TIFF header. It is 8 bytes, and IFD0 with two
            // entries is 2+2*12+4 = 30 bytes. The one-entry Exif IFD is 2+12+4 = 18 bytes. For
            // "TestCam" plus its terminator (8 bytes), this gives modelOff 38, exifOff 46 and
            // dateOff 64.
            int modelOff = 8 + 30, exifOff = modelOff + m.Length, dateOff = exifOff + 18;
            t.AddRange(new byte[] { 0x49, 0x49 }); u16(42); u32(8);
            // IFD0 holds two entries: the ASCII Model string at modelOff, and a LONG pointer to
            // the Exif IFD. It ends with a zero next-IFD offset.
            u16(2); u16(0x110); u16(2); u32(m.Length); u32(modelOff); u16(0x8769); u16(4); u32(1); u32(exifOff); u32(0);
            t.AddRange(m);
            // The Exif IFD holds a single ASCII entry for DateTimeOriginal, 20 bytes including its
            // terminator.
            u16(1); u16(0x9003); u16(2); u32(d.Length); u32(dateOff); u32(0);
            t.AddRange(d);
            var app1 = new List<byte>(Encoding.ASCII.GetBytes("Exif\0\0")); app1.AddRange(t);
            // The APP1 length is big-endian and counts its own two bytes but not the marker. The
            // segment follows a new SOI.
            var o = new List<byte> { 0xFF, 0xD8, 0xFF, 0xE1, (byte)((app1.Count + 2) >> 8), (byte)(app1.Count + 2) };
            o.AddRange(app1);
            // The copy starts at index 2 to drop the encoder's own SOI, so the file keeps exactly
            // one start marker ahead of APP1.
            for (int i = 2; i < jpg.Length; i++) o.Add(jpg[i]);
            File.WriteAllBytes(file, o.ToArray());
            return file;
        }

        /// <summary>
        /// Builds entries from in-memory bitmaps, so tests that only need a count of photos touch
        /// no files.
        /// </summary>
        static PhotoAlbumDocument AlbumOf(int count)
        {
            var doc = new PhotoAlbumDocument();
            for (int i = 0; i < count; i++)
                using (var bmp = new Bitmap(40, 30)) doc.Images.Add(new ImageEntry(bmp));
            return doc;
        }

        class TestBrowser : PhotoAlbumBrowser
        {
            public void Click(int index, MouseButtons button = MouseButtons.Left)
            {
                // The click position assumes each thumbnail cell is PreviewSize plus 8 pixels
                // wide, after an 8 pixel margin. With PreviewSize 50, index 3 lands at x = 8 +
                // 3*58 + 5 = 187, five pixels inside that cell.
                int cell = PreviewSize + 8;
                // OnMouseDown is called directly, so no window or message loop is needed.
                OnMouseDown(new MouseEventArgs(button, 1, 8 + index * cell + 5, 8 + 5, 0));
            }
        }

        [Fact]
        public void ImageEntryReadsThumbnailAndExifFromAJpeg()
        {
            var entry = new ImageEntry(MakeJpeg("cam.jpg", Color.Red, "TestCam"));
            Assert.Equal(new Size(64, 48), entry.ImageSize);
            // The preview is 180x135: the 64x48 source is scaled up to a 180 pixel width with its
            // 4:3 ratio kept.
            Assert.Equal(new Size(180, 135), entry.Preview.Size);
            Assert.Equal("TestCam", entry.Model);
            Assert.Equal(new DateTime(2004, 5, 6, 7, 8, 9), entry.PictureTakenDate);
            Assert.True(entry.FromCamera);

            var plain = new ImageEntry(MakeJpeg("plain.jpg", Color.Blue, null));
            // A JPEG without EXIF gives an empty Model rather than null, and is not treated as
            // coming from a camera.
            Assert.Equal("", plain.Model);
            Assert.False(plain.FromCamera);
        }

        [Fact]
        public void EntryEditedFlagIsClearedAndItsThumbnailRebuiltToASize()
        {
            var entry = new ImageEntry(MakeJpeg("e.jpg", Color.Red, null));
            entry.Edited = true;
            entry.Edited = false;
            Assert.False(entry.Edited);

            entry.PopulatePreview(32, 32);
            // Fitting 64x48 into a 32x32 box keeps the aspect ratio, so the height becomes 24.
            // Rebuilding the preview also clears PreviewDirty.
            Assert.Equal(new Size(32, 24), entry.Preview.Size);
            Assert.False(entry.PreviewDirty);
        }

        [Fact]
        public void ClonedEntryKeepsItsOwnDetailsAndThumbnail()
        {
            var entry = new ImageEntry(MakeJpeg("c.jpg", Color.Red, null));
            var copy = (ImageEntry)entry.Clone();
            copy.Rating = 5;
            copy.ClearPreview();
            // The original keeps the default rating of 3 and its full preview, so the clone must
            // own separate copies of both.
            Assert.Equal(3, entry.Rating);
            Assert.Equal(new Size(180, 135), entry.Preview.Size);

            // An entry read back without a thumbnail is copied too.
            Assert.NotNull(new ImageEntry(new BrileTor.ApplicationFramework.Documents.PhotoEntry()).Clone());
        }

        [Fact]
        public void AlbumAddsRemovesSavesAndOpensItsPhotos()
        {
            var doc = new PhotoAlbumDocument();
            int changes = 0;
            doc.ImagesChanged += (s, e) => changes++;
            doc.Images.Add(new ImageEntry(MakeJpeg("b.jpg", Color.Red, "TestCam")));
            doc.Images.Add(new ImageEntry(MakeJpeg("a.jpg", Color.Green, null)));
            doc.Images.Add(new ImageEntry(MakeJpeg("c.jpg", Color.Blue, null)));
            // The count is a lower bound, so the test does not depend on how many events one Add
            // raises.
            Assert.True(changes >= 3);

            doc.Sort(SortedBy.Filename, true);
            Assert.Equal("a.jpg", doc.Images[0].Name);

            // After the ascending filename sort the order is a, b, c, so Images[2] is c.jpg.
            doc.SelectedItems.Add(doc.Images[2]);
            doc.RemoveSelected();
            Assert.Equal(2, doc.Images.Count);
            Assert.Empty(doc.SelectedItems);

            var stream = new MemoryStream();
            doc.Save(stream);
            stream.Position = 0;
            var back = new PhotoAlbumDocument();
            back.Load(stream);
            Assert.Equal(2, back.Images.Count);
            // b.jpg is the only camera file. After reload, its full path, thumbnail size and EXIF
            // capture date (exposed as DateCreated) must all survive.
            Assert.Equal("b.jpg", back.Images[1].Name);
            Assert.Equal(Path.Combine(dir, "b.jpg"), back.Images[1].FileName);
            Assert.Equal(doc.Images[1].Preview.Size, back.Images[1].Preview.Size);
            Assert.Equal(new DateTime(2004, 5, 6, 7, 8, 9), back.Images[1].DateCreated);
        }

        [Fact]
        public void OptionsWrittenToTheRegistryAreReadBack()
        {
            var options = new PhotoAlbumOptions();
            options.PaperSize = new System.Drawing.Printing.PaperSize("A4", 827, 1169);
            options.MonitorFolders = new[] { "/photos/one", null, "/photos/three" };
            options.Holidays = new[] { "Christmas" };
            options.EmailQuality = 77;
            options.ViewSize = ViewSize.Largest;
            options.ShowType = ShowType.Only_3Stars;
            options.AlwaysUsePreview = true;
            options.AlarmStartTime = new TimeSpan(7, 30, 0);
            options.SavedFiles.Add("saved.album");
            // This writes to the real registry, so the read below sees whatever this call stored.
            options.WriteToRegistry();

            var back = new PhotoAlbumOptions();
            back.ReadFromRegistry();
            Assert.Equal(77, back.EmailQuality);
            Assert.Equal(ViewSize.Largest, back.ViewSize);
            // The value set as Only_3Stars is expected to read back as ThreeStarOnly.
            Assert.Equal(ShowType.ThreeStarOnly, back.ShowType);
            Assert.True(back.AlwaysUsePreview);
            Assert.Equal(new TimeSpan(7, 30, 0), back.AlarmStartTime);
            // The null folder entry is dropped on the way back, leaving only the two real paths.
            Assert.Equal(new[] { "/photos/one", "/photos/three" }, back.MonitorFolders);
            Assert.Equal(new[] { "Christmas" }, back.Holidays);
            Assert.Equal("A4", back.PaperSize.PaperName);
            Assert.Equal(1169, back.PaperSize.Height);
            Assert.Equal("saved.album", back.SavedFiles[0]);

            // Options whose folders and holidays were never assigned save their lists too.
            var fresh = new PhotoAlbumOptions();
            fresh.SavedFiles.Add("fresh.album");
            fresh.WriteToRegistry();
            back = new PhotoAlbumOptions();
            back.ReadFromRegistry();
            // Folders that were never set still come back as an empty list, not null.
            Assert.Empty(back.MonitorFolders);
            Assert.Equal("fresh.album", back.SavedFiles[0]);
        }

        [Fact]
        public void BrowserSelectsByClickControlClickShiftClickAndSelectAll()
        {
            using (var browser = new TestBrowser())
            {
                browser.Size = new Size(400, 200);
                browser.PreviewSize = 50;
                browser.Document = AlbumOf(5);
                var events = new List<string>();
                // Each selection change is logged as "+index" or "-index" and each current-index
                // change as "@index", so the order of events can be compared as strings.
                browser.SelectedImageChanged += (s, e) => events.Add((e.Selected ? "+" : "-") + e.Index);
                browser.ImageIndexChanged += (s, e) => events.Add("@" + e.Index);
                int afterDown = 0;
                browser.AfterMouseDown += (s, e) => afterDown++;

                browser.Click(1);
                // A plain click on an empty selection raises the selection event before the
                // current-index event.
                Assert.Equal(new[] { "+1", "@1" }, events);
                Assert.Equal(1, browser.CurrentIndex);

                browser.ControlPressed = true;
                browser.Click(3);
                browser.ControlPressed = false;
                Assert.Equal(new[] { 1, 3 }, Indices(browser));

                browser.ShiftPressed = true;
                browser.Click(0);
                browser.ShiftPressed = false;
                // The shift-click range runs from the last clicked photo (3) back to the one
                // clicked (0), so index 2 is selected too.
                Assert.Equal(new[] { 0, 1, 2, 3 }, Indices(browser));

                browser.Click(4);
                // A plain click drops the whole previous selection, both in the browser's list and
                // in each entry's Selected flag.
                Assert.Equal(new[] { 4 }, Indices(browser));
                Assert.True(browser.Album.Images[4].Selected);
                Assert.False(browser.Album.Images[0].Selected);
                // AfterMouseDown fires once per click, whatever the modifier keys.
                Assert.Equal(4, afterDown);

                browser.SelectAll();
                Assert.Equal(5, browser.SelectedItems.Count);
                browser.DeselectAll();
                Assert.Empty(browser.SelectedIndices);
            }
        }

        /// <summary>
        /// The indices are sorted because the browser's order of SelectedIndices is not fixed by
        /// these tests.
        /// </summary>
        static int[] Indices(PhotoAlbumBrowser browser)
        {
            var list = new List<int>();
            foreach (int i in browser.SelectedIndices) list.Add(i);
            list.Sort();
            return list.ToArray();
        }

        [Fact]
        public void BrowserDrawsThumbnailsAndFitsTheCurrentPhotoToThePage()
        {
            var doc = new PhotoAlbumDocument();
            doc.Images.Add(new ImageEntry(MakeJpeg("r.jpg", Color.Red, null)));
            doc.Images.Add(new ImageEntry(MakeJpeg("b.jpg", Color.Blue, null)));
            using (var browser = new PhotoAlbumBrowser())
            using (var bmp = new Bitmap(300, 200))
            {
                browser.BackColor = Color.White;
                browser.Size = new Size(300, 200);
                browser.UsePreview = true;
                browser.PreviewSize = 60;
                browser.Album = doc;
                browser.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 200));
                // With PreviewSize 60 each cell is 68 pixels wide after an 8 pixel margin.
                // Sampling 30 pixels in reaches the middle of the first and second thumbnails.
                AssertNear(Color.Red, bmp.GetPixel(8 + 30, 8 + 30));
                AssertNear(Color.Blue, bmp.GetPixel(8 + 68 + 30, 8 + 30));

                browser.FitToPage = true;
                // Scrolling forward from the first photo makes index 1 current. In fit-to-page
                // mode that photo fills the view, so the centre pixel is blue.
                browser.ScrollPhotos(true);
                Assert.Equal(1, browser.CurrentIndex);
                browser.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 200));
                AssertNear(Color.Blue, bmp.GetPixel(150, 100));
            }
        }

        static void AssertNear(Color expected, Color actual)
        {
            // A tolerance of 40 per channel absorbs JPEG compression and scaling changes to the
            // pure colours.
            Assert.True(Math.Abs(expected.R - actual.R) < 40 && Math.Abs(expected.G - actual.G) < 40 && Math.Abs(expected.B - actual.B) < 40,
                expected + " expected, got " + actual);
        }

        [Fact]
        public void ReplaceSelectedPutsTheNewEntryInTheSelectedSlot()
        {
            using (var browser = new PhotoAlbumBrowser())
            {
                browser.Album = AlbumOf(3);
                browser.SelectImage(2);
                ImageEntry edited;
                using (var bmp = new Bitmap(10, 10)) edited = new ImageEntry(bmp);
                browser.ReplaceSelected(edited);
                Assert.Same(edited, browser.Album.Images[2]);
                // Replacing the selected entry also clears the selection.
                Assert.Empty(browser.SelectedItems);
            }
        }

        [Fact]
        public void TrackerStepsThroughTheAlbumWithItsButtons()
        {
            using (var tracker = new PhotoTracker(300, 60, 16))
            {
                // The tracker's content area is its first child control. Inside it, the left
                // button is child 0 and the right button is child 1. The click handler is reached
                // by reflection.
                tracker.Intialize(2, Color.Black);
                tracker.LoadDocument(AlbumOf(3));
                int changed = -1;
                tracker.PhotoChanged += (s, e) => changed = e.Index;
                Control area = tracker.Controls[0];
                MethodInfo click = area.GetType().GetMethod("OnButtonClickEvent");
                Control right = area.Controls[1], left = area.Controls[0];

                click.Invoke(area, new object[] { right, EventArgs.Empty });
                Assert.Equal(1, changed);
                click.Invoke(area, new object[] { left, EventArgs.Empty });
                Assert.Equal(0, changed);
                changed = -1;
                // Stepping left from the first photo raises no PhotoChanged, so the -1 marker
                // stays untouched.
                click.Invoke(area, new object[] { left, EventArgs.Empty });
                Assert.Equal(-1, changed);
            }
        }

        /// More photos than pixels (a step of 0 between them): dragging the thumbnail to the right
        /// end shows the last photo.
        [Fact]
        public void TrackerDraggedToTheEndShowsTheLastOfManyPhotos()
        {
            // 100 photos on a 100 pixel track leave no whole pixel between neighbours. Dragging to
            // the far end must still reach index 99.
            using (var tracker = new PhotoTracker(100, 20, 16))
            {
                tracker.Intialize(2, Color.Black);
                tracker.LoadDocument(AlbumOf(100));
                int changed = -1;
                tracker.PhotoChanged += (s, e) => changed = e.Index;
                Control area = tracker.Controls[0];
                Action<string, int> mouse = (name, x) => area.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(area, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
                // The drag starts on the thumbnail so the move and release that follow are treated
                // as a drag.
                mouse("OnMouseDown", 19);    // the thumbnail's right edge
                mouse("OnMouseMove", 99);
                mouse("OnMouseUp", 99);
                Assert.Equal(99, changed);
            }
        }

        [Fact]
        public void AudioFileImportedIntoTheAlbumShowsTheMusicThumbnail()
        {
            string wav = Path.Combine(dir, "tone.wav");
            using (var w = new BinaryWriter(File.Create(wav)))
            {
                // The header describes 16-bit mono PCM at 8000 Hz: a byte rate of 16000, a block
                // align of 2, and a data chunk of 1600 bytes. The RIFF size is the 36 header bytes
                // after the size field plus the data.
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + 1600); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(1600);
                // 800 samples at 2 bytes each fill the declared 1600 byte data chunk.
                for (int i = 0; i < 800; i++) w.Write((short)(8000 * Math.Sin(i * 0.3)));
            }
            var doc = new PhotoAlbumDocument();
            doc.Images.Add(new ImageEntry(wav));
            Assert.Equal(BrileTor.SystemFramework.MediaType.Audio, doc.Images[0].Tag.MediaType);
            using (var icon = new Bitmap(typeof(ImageEntry).Assembly.GetManifestResourceStream("BrileTor.PhotoBrowser.music.ico")))
            {
                // Audio entries get a square 180x180 preview. The test expects its centre pixel to
                // match the embedded music icon's pixel at (16,16).
                Assert.Equal(new Size(180, 180), doc.Images[0].Preview.Size);
                Assert.Equal(icon.GetPixel(16, 16).ToArgb(), doc.Images[0].Preview.GetPixel(90, 90).ToArgb());
            }
        }
    }
}
