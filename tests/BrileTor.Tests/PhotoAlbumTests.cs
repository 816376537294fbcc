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

        // A photo imported into a fresh window, its folder shown in the list and the preview.
        static PhotoAlbumWindow WindowWithPhoto(string name, out TreeNode photoNode)
        {
            string folder = Path.Combine(Path.GetTempPath(), "album-jobs");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            string photo = Path.Combine(folder, name);
            Random random = new Random(2);
            using (Bitmap bitmap = new Bitmap(640, 480))
            {
                for (int y = 0; y < 480; y++)
                    for (int x = 0; x < 640; x++)
                        bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                bitmap.Save(photo, ImageFormat.Jpeg);
            }
            PhotoAlbumWindow window = NewWindow();
            window.GetType().GetField("photoLibraryFileName", Any).SetValue(window, Path.Combine(folder, "photo.albm"));
            Call(window, "GenerateTreeViewAutoNodes", photo);
            Pump(2);
            photoNode = Find(Field<TreeView>(window, "treeViewPhotoList").Nodes, name);
            Field<TreeView>(window, "treeViewPhotoList").SelectedNode = photoNode.Parent;
            Call(window, "PopulateListViewPreView", photoNode.Parent);
            Pump(2);
            return window;
        }

        static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = node.Text == text ? node : Find(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, Any).SetValue(o, value);
        }

        static void Click(PhotoAlbumWindow window, string handler, string menuItem)
        {
            Call(window, handler, Field<object>(window, menuItem), EventArgs.Empty);
        }

        [Fact]
        public void Rating_ChangesListAndTree_AndTheStarFiltersFollowIt()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("rated.jpg", out photoNode))
            {
                ListView list = Field<ListView>(window, "listViewPhotoList");
                Assert.Equal(1, list.Items.Count);

                // What the change-rating menu applies once its dialog answers OK.
                Call(window, "ChangeListViewPhotoRating", 4, 0);
                Assert.Equal("4", list.Items[0].Text);
                Assert.Equal(4, ((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).Rating);

                Click(window, "menuItemContextShowAll_Click", "menuItemContext2StarOnly");
                Assert.Equal(0, list.Items.Count);
                Click(window, "menuItemContextShowAll_Click", "menuItemContextShow3Stars");
                Assert.Equal(1, list.Items.Count);
                Click(window, "menuItemContextShowAll_Click", "menuItemContextShow5Stars");
                Assert.Equal(0, list.Items.Count);
                Click(window, "menuItemContextShowAll_Click", "menuItemContextShowAll");
                Assert.Equal(1, list.Items.Count);
            }
        }

        [Fact]
        public void DeleteFolder_GoesToTheBin_IsRestored_AndTheBinEmpties()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("binned.jpg", out photoNode))
            {
                TreeView tree = Field<TreeView>(window, "treeViewPhotoList");
                TreeNode bin = (TreeNode)Call(window, "GetRecyleBinNode");
                // A top-level library folder as the new-folder menu makes it, holding the photo.
                TreeNode root = tree.Nodes[0];
                TreeNode folder = new TreeNode("Trip");
                folder.ImageIndex = 11;
                BrileTor.ApplicationFramework.Documents.PhotoEntry folderTag = new BrileTor.ApplicationFramework.Documents.PhotoEntry();
                folderTag.NodePath = root.FullPath;
                folder.Tag = folderTag;
                root.Nodes.Add(folder);
                TreeNode copy = new TreeNode("binned.jpg");
                copy.ImageIndex = photoNode.ImageIndex;
                copy.Tag = photoNode.Tag;
                folder.Nodes.Add(copy);
                string folderPath = folder.FullPath;

                Type focus = window.GetType().GetNestedType("FocusedControl", BindingFlags.NonPublic | BindingFlags.Public);
                SetField(window, "focusedControl", Enum.Parse(focus, "TreeView"));
                SetField(window, "selectedTreeNode", folder);
                Click(window, "menuItemDeleteFolderFromLibrary_Click", "menuItemContextDeletFolder");
                Assert.Null(Find(root.Nodes, "Trip"));
                Assert.Equal(1, bin.Nodes.Count);
                Assert.Equal(15, bin.ImageIndex);

                SetField(window, "selectedTreeNode", bin.Nodes[0]);
                Click(window, "menuItemRestoreDeleted_Click", "menuItemContextRestore");
                Assert.Equal(0, bin.Nodes.Count);
                Assert.Equal(14, bin.ImageIndex);
                TreeNode restored = Find(root.Nodes, "Trip");
                Assert.Equal(folderPath, restored.FullPath);
                Assert.Equal("binned.jpg", restored.Nodes[0].Text);

                SetField(window, "focusedControl", Enum.Parse(focus, "TreeView"));
                SetField(window, "selectedTreeNode", restored);
                Click(window, "menuItemDeleteFolderFromLibrary_Click", "menuItemContextDeletFolder");
                Assert.Equal(1, bin.Nodes.Count);
                Click(window, "menuItemEmptyRecycleBin_Click", "menuItemContextEmptyRecyclebin");
                Assert.Equal(0, bin.Nodes.Count);
                Assert.Null(Find(root.Nodes, "Trip"));
            }
        }

        [Fact]
        public void RenameFolder_OnlyFoldersAndNonEmptyNames()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("named.jpg", out photoNode))
            {
                TreeNode folder = new TreeNode("Holiday");
                folder.ImageIndex = 11;
                photoNode.Parent.Nodes.Add(folder);

                NodeLabelEditEventArgs photoEdit = new NodeLabelEditEventArgs(photoNode);
                Call(window, "treeViewPhotoList_BeforeLabelEdit", window, photoEdit);
                Assert.True(photoEdit.CancelEdit);

                NodeLabelEditEventArgs empty = new NodeLabelEditEventArgs(folder, "");
                Call(window, "treeViewPhotoList_AfterLabelEdit", window, empty);
                Assert.True(empty.CancelEdit);
                Assert.Equal("Holiday", folder.Text);

                NodeLabelEditEventArgs rename = new NodeLabelEditEventArgs(folder, "Summer");
                Call(window, "treeViewPhotoList_BeforeLabelEdit", window, rename);
                Call(window, "treeViewPhotoList_AfterLabelEdit", window, rename);
                Assert.False(rename.CancelEdit);
                Assert.Equal("Summer", folder.Text);
            }
        }

        [Fact]
        public void RotateAndDuplicate_WriteNewFilesAndNodes()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("turn.jpg", out photoNode))
            {
                string folder = Path.GetDirectoryName(((BrileTor.ApplicationFramework.Documents.PhotoEntry)photoNode.Tag).FileName);
                BrileTor.PhotoBrowser.PhotoAlbumBrowser preview = Field<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(window, "photoPreview");
                preview.SelectImage(0);

                Click(window, "ImageMenuHandler", "menuItemImageDuplicate");
                Assert.True(File.Exists(Path.Combine(folder, "turn_Copy.jpg")));
                Assert.Equal(2, photoNode.Parent.Nodes.Count);
                Pump(2);

                preview.SelectImage(0);
                Click(window, "ImageMenuHandler", "menuItemImageRotateRight");
                string edited = Path.Combine(folder, "turn_Edit.tif");
                Assert.True(File.Exists(edited));
                using (Image image = Image.FromFile(edited))
                    Assert.Equal(new Size(480, 640), image.Size);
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
