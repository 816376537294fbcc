using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.PhotoAlbum;
using Xunit;

namespace BrileTor.Tests
{
    /// <summary>
    /// The PhotoAlbum program's main window, built as AppLoader builds it; its Load (trial
    /// reminder, then the licence check that the stand-in always refuses) is not run, so the
    /// jobs are reached through the window's own methods.
    /// </summary>
    public class PhotoAlbumTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static object Call(object o, string name, params object[] args)
        {
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            return o.GetType().GetMethod(name, Any, null, types, null).Invoke(o, args);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        static PhotoAlbumWindow NewWindow()
        {
            // The window reads its photo-properties definitions from Data beside the program.
            string data = Path.Combine(Application.StartupPath, "Data");
            Directory.CreateDirectory(data);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PhotoProperties.xml"),
                Path.Combine(data, "PhotoProperties.xml"), true);
            File.Delete(Path.Combine(data, "photo.albm"));
            PhotoAlbumWindow window = new PhotoAlbumWindow();
            Pump(1);    // the photo-properties definitions load in the background
            return window;
        }

        static void Pump(int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void Start_BuildsTheLibraryTreeAndTheLicenceIsRefused()
        {
            using (PhotoAlbumWindow window = NewWindow())
            {
                TreeView tree = Field<TreeView>(window, "treeViewPhotoList");
                Assert.Equal("My Photo List", tree.Nodes[0].Text);
                Assert.Equal("Recycle Bin", tree.Nodes[tree.Nodes.Count - 1].Text);
                TreeNode auto = (TreeNode)Call(window, "GetAutoPhotoListNode");
                Assert.Equal(DateTime.Now.Year.ToString(), auto.Nodes[auto.Nodes.Count - 1].Text);

                // The check PhotoAlbumWindow_Load makes: a licence with a failure reason ends the start.
                License license;
                LicenseManager.IsValid(typeof(PhotoAlbumWindow), window, out license);
                Assert.NotEqual("", ((OpenLicense.OpenLicenseFile)license).FailureReason);
            }
        }

        [Fact]
        public void ImportPhoto_FilesItUnderItsYear_AndTheSavedLibraryReadsBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), "album-import");
            Directory.CreateDirectory(folder);
            string photo = Path.Combine(folder, "beach.jpg");
            // A real-sized photo: the album skips files under its minimum size.
            Random random = new Random(1);
            using (Bitmap bitmap = new Bitmap(640, 480))
            {
                for (int y = 0; y < 480; y++)
                    for (int x = 0; x < 640; x++)
                        bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                bitmap.Save(photo, ImageFormat.Jpeg);
            }

            using (PhotoAlbumWindow window = NewWindow())
            {
                string library = Path.Combine(folder, "photo.albm");
                File.Delete(library);
                window.GetType().GetField("photoLibraryFileName", Any).SetValue(window, library);

                Call(window, "GenerateTreeViewAutoNodes", photo);
                // The new node is shown at once: its thumbnails load on a worker that reports
                // to the window, so the window's messages are run meanwhile.
                Pump(3);
                TreeNode auto = (TreeNode)Call(window, "GetAutoPhotoListNode");
                DateTime created = File.GetCreationTime(photo);
                Assert.Contains(created.Year + "[" , Describe(auto.Nodes));
                Assert.Contains("beach.jpg", Describe(auto.Nodes));

                // What the idle handler does while the window is hidden, and Closed does on exit.
                Assert.True(Field<bool>(window, "bTreeViewModified"));
                Call(window, "SavePhotoLibrary");
                Assert.True(File.Exists(library));

                TreeView tree = Field<TreeView>(window, "treeViewPhotoList");
                int roots = tree.Nodes.Count;
                tree.Nodes.Clear();
                Call(window, "LoadPhotoLibrary");
                Assert.Equal(roots, tree.Nodes.Count);
                Assert.Contains("beach.jpg", Describe(tree.Nodes));
            }
        }

        static string Describe(TreeNodeCollection nodes)
        {
            string text = "";
            foreach (TreeNode node in nodes)
                text += node.Text + "[" + Describe(node.Nodes) + "]";
            return text;
        }
    }
}
