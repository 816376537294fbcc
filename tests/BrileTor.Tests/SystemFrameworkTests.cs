using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using Xunit;

namespace BrileTor.Tests
{
    public class SystemFrameworkTests
    {
        [Fact]
        public void PixelsFromEachUnit()
        {
            Assert.Equal(192, Utils.ConvertToPixels(2f, Unit.Inch, 96f));
            Assert.Equal(Utils.ConvertToPixels(3.5f, Unit.Inch, 300f), Utils.ConvertToPixels(3.5f, Unit.Inches, 300f));
            Assert.Equal(300, Utils.ConvertToPixels(25.4f, Unit.mm, 300f));
            Assert.Equal(100, Utils.ConvertToPixels(2.54f, Unit.Centermeter, 100f));
        }

        [Fact]
        public void FileSizeTextPicksTheUnit()
        {
            Assert.Equal("512 KB", Utils.FormatFileSize(512f));
            Assert.Equal("3 MB", Utils.FormatFileSize(3072f));
            Assert.Equal("3 MB (3,072 KB)", Utils.FormatFileSize(3072f, true));
            Assert.Equal("1.5 GB", Utils.FormatFileSize(1.5f * 1024 * 1024));
        }

        [Fact]
        public void MediaTypeAndFormatFromTheFileName()
        {
            Assert.Equal(MediaType.Photo, Utils.GetMediaType(@"C:\Photos\beach.JPG"));
            Assert.Equal(MediaType.Video, Utils.GetMediaType("clip.mpeg"));
            Assert.Equal(MediaType.Audio, Utils.GetMediaType("song.mp3"));
            Assert.Equal(MediaType.Unknown, Utils.GetMediaType("notes.txt"));
            Assert.Equal("JPG Image", Utils.GetMediaFormat("beach.jpg"));
        }

        [Fact]
        public void DateTimeStringsAndSerialLetters()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                DateTime dt = new DateTime(2005, 3, 7, 14, 5, 9);
                Assert.Equal("Mar", Utils.GetShortMonthString(dt));
                Assert.Equal("3/7/2005 2:05 PM", Utils.ShortDateTime(dt));
                Assert.Equal("2:05:09 PM", Utils.LongTime(dt));
                Assert.Equal("Monday, March 7, 2005 2:05:09 PM", Utils.LongDateTime(dt));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
            Assert.Equal("a", Utils.GetSmallCharacter(0));
            Assert.Equal("z", Utils.GetSmallCharacter(25));
            Assert.Equal("aa", Utils.GetSmallCharacter(26));
            Assert.Equal("AB", Utils.GetLargeCharacter(27));
        }

        [Fact]
        public void JpegIsWrittenAtTheAskedSize()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
            try
            {
                using (Bitmap source = new Bitmap(100, 80))
                {
                    Assert.True(BitmapConverter.ResizeSaveBitmapToJpeg(file, source, new Size(40, 30), 75));
                    Assert.False(BitmapConverter.ResizeSaveBitmapToJpeg(Path.Combine(file + ".missing", "x.jpg"), source, new Size(40, 30), 75));
                }
                using (Image saved = Image.FromFile(file))
                {
                    Assert.Equal(new Size(40, 30), saved.Size);
                    Assert.Equal(ImageFormat.Jpeg, saved.RawFormat);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void BitmapIsDrawnFittedAndCentredKeepingItsProportions()
        {
            using (Bitmap photo = new Bitmap(20, 10))
            using (Bitmap canvas = new Bitmap(100, 100))
            using (Graphics g = Graphics.FromImage(canvas))
            {
                using (Graphics p = Graphics.FromImage(photo))
                    p.Clear(Color.Red);

                g.Clear(Color.White);
                Utils.DrawBitmap(g, photo, new Rectangle(0, 0, 100, 100));
                Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel(5, 50).ToArgb());
                Assert.Equal(Color.White.ToArgb(), canvas.GetPixel(50, 10).ToArgb());

                g.Clear(Color.White);
                Utils.DrawBitmap(g, photo, new Rectangle(0, 0, 100, 100), 90);
                Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel(50, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), canvas.GetPixel(10, 50).ToArgb());
            }
        }

        [Fact]
        public void ErrorsAreLoggedInTheUsersApplicationDataFolder()
        {
            string msg = "test error " + Guid.NewGuid();
            Utils.LogginError(msg);

            string log = Utils.GetLogFileFullName();
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), log);
            Assert.Contains(msg, File.ReadAllText(log));
        }

        [Fact]
        public void TabOrderGoesAlongEachRowFirst()
        {
            using (Form form = new Form())
            {
                Button lowerLeft = new Button(), upperRight = new Button(), upperLeft = new Button();
                lowerLeft.Location = new Point(10, 50);
                upperRight.Location = new Point(100, 10);
                upperLeft.Location = new Point(10, 10);
                form.Controls.AddRange(new Control[] { lowerLeft, upperRight, upperLeft });

                new TabOrderManager(form).SetTabOrder(TabOrderManager.TabScheme.AcrossFirst);

                Assert.Equal(new[] { 0, 1, 2 }, new[] { upperLeft.TabIndex, upperRight.TabIndex, lowerLeft.TabIndex });
            }
        }
    }
}
