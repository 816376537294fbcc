using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoPackage;
using Xunit;

namespace BrileTor.Tests
{
    public class PhotoPackageTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static object Get(object target, string field)
        {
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
            MethodInfo m = target.GetType().GetMethods(Any).First(x => x.Name == method && x.DeclaringType == target.GetType() && x.GetParameters().Length == args.Length);
            return m.Invoke(target, args);
        }

        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pkg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>An album of small JPEG photos, one of each colour.</summary>
        static PhotoAlbumDocument Album(params Color[] colors)
        {
            string dir = TempDir();
            PhotoAlbumDocument doc = new PhotoAlbumDocument();
            for (int i = 0; i < colors.Length; i++)
            {
                string file = Path.Combine(dir, i + ".jpg");
                using (Bitmap b = new Bitmap(60, 40))
                {
                    using (Graphics g = Graphics.FromImage(b))
                        g.Clear(colors[i]);
                    b.Save(file, ImageFormat.Jpeg);
                }
                doc.Images.Add(new ImageEntry(file));
            }
            return doc;
        }

        static PointF Center(RectangleF r)
        {
            return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        static bool Near(Color c, Color expected)
        {
            return Math.Abs(c.R - expected.R) < 40 && Math.Abs(c.G - expected.G) < 40 && Math.Abs(c.B - expected.B) < 40;
        }

        static Color At(Bitmap b, PointF p)
        {
            return b.GetPixel((int)p.X, (int)p.Y);
        }

        [Fact]
        public void PackageOfTwo5x7PrintsHoldsBothPhotos()
        {
            PhotoAlbumDocument doc = Album(Color.Red, Color.Blue);
            using (PhotoPackageForm form = new PhotoPackageForm(doc, new PhotoAlbumOptions()))
            {
                ((ComboBox)Get(form, "comboBoxPhotoPackage")).SelectedItem = "(2)5x7in.";
                GraphicPage page = (GraphicPage)Get(form, "_currentPage");
                GraphicLayer frames = page.GetLayerAt(1);
                Assert.Equal(2, frames.ObjectCount);
                PointF[] centers = { Center(frames.GetObjectAt(0).Position), Center(frames.GetObjectAt(1).Position) };
                Assert.True((bool)Call(form, "PlacePhoto", 0, centers[0]));
                Assert.True((bool)Call(form, "PlacePhoto", 1, centers[1]));
                Call(form, "xpButtonAddPackage_Click", null, EventArgs.Empty);

                GraphicPageCollection pages = (GraphicPageCollection)Get(form, "m_pages");
                Assert.Equal(1, pages.Count);
                using (Bitmap sheet = pages[0].Rasterize(pages[0].Width, pages[0].Height, PixelFormat.Format32bppArgb))
                {
                    Assert.True(Near(At(sheet, centers[0]), Color.Red), At(sheet, centers[0]).ToString());
                    Assert.True(Near(At(sheet, centers[1]), Color.Blue), At(sheet, centers[1]).ToString());
                }
            }
        }
    }
}
