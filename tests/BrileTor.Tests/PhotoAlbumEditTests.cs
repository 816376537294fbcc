using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.PhotoAlbum;
using BrileTor.PhotoBrowser;
using Xunit;
using static BrileTor.Tests.PhotoAlbumTests;
using Action = System.Action;

namespace BrileTor.Tests
{
    /// <summary>
    /// The PhotoAlbum window's Image-menu and photo context-menu edits: the window is built as
    /// AppLoader builds it (its Load, with the licence check, is not run), the edit's 013 dialog
    /// is worked and closed with OK from a timer its modal loop runs, and the window saves the
    /// edited photo. The dialogs whose own Load checks the licence (one-click fix, HSL, basic and
    /// advanced fixes) end the program there and are left out.
    /// </summary>
    public class PhotoAlbumEditTests : IDisposable
    {
        // The photo folder the tests made, deleted after each test.
        public void Dispose() { Directory.Delete(Path.Combine(Path.GetTempPath(), "album-edits"), true); }

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static void Click(PhotoAlbumWindow window, string handler, string menuItem)
        {
            window.GetType().GetMethod(handler, Any).Invoke(window, new object[] { Field<object>(window, menuItem), EventArgs.Empty });
        }

        // A 640x480 photo imported into a fresh window, its folder shown in the list and the
        // preview, the photo selected.
        static PhotoAlbumWindow WindowWithPhoto(string name, out TreeNode photoNode)
        {
            string folder = Path.Combine(Path.GetTempPath(), "album-edits");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            string photo = Path.Combine(folder, name);
            Random random = new Random(3);
            using (Bitmap bitmap = new Bitmap(640, 480))
            {
                for (int y = 0; y < 480; y++)
                    for (int x = 0; x < 640; x++)
                        bitmap.SetPixel(x, y, Color.FromArgb(random.Next(40, 200), random.Next(40, 200), random.Next(40, 200)));
                bitmap.Save(photo, ImageFormat.Jpeg);
            }
            PhotoAlbumWindow window = WindowOn(photo, out photoNode);
            Field<PhotoAlbumBrowser>(window, "photoPreview").SelectImage(0);
            return window;
        }

        // Applies the edit in the dialog, waits for its worker to end (its undo history fills),
        // then presses OK, or the button named.
        static void ApplyAndOk(Form dialog, Action apply)
        {
            ApplyAndPress(dialog, apply, "xpButtonOk");
        }

        static void ApplyAndPress(Form dialog, Action apply, string button)
        {
            apply();
            CommandManager commands = Field<CommandManager>(dialog, "commandManager");
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!commands.Undoable && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Field<Button>(dialog, button).PerformClick();
        }

        static Bitmap Shown(GraphicPage page)
        {
            return ((GraphicImage)page.GetLayerAt(0).GetObjectAt(0)).Bitmap;
        }

        [Fact]
        public void ImageMenuColorBalance_OpensOnThePhoto_AndTheLibraryShowsTheSavedEdit()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("lake.jpg", out photoNode))
            {
                string original = ((PhotoEntry)photoNode.Tag).FileName;
                TreeNode folder = photoNode.Parent;
                string opened = "";
                Color shown = Color.Empty;
                Answering(f =>
                {
                    opened = f.GetType().Name;
                    shown = Shown(((ProgressForm)f).AfterPage).GetPixel(100, 100);
                    ApplyAndOk(f, () => Field<NumericUpDown>(f, "nudRed").Value = 60);
                }, () => Click(window, "ImageMenuHandler", "menuItemImageColorBalance"));
                Assert.Equal("PhotoColorBalanceForm", opened);

                string edited = Path.Combine(Path.GetDirectoryName(original), "lake_Edit.tif");
                using (Bitmap before = new Bitmap(original))
                using (Bitmap after = new Bitmap(edited))
                {
                    Assert.Equal(before.GetPixel(100, 100), shown);
                    Assert.Equal(before.Size, after.Size);
                    Assert.True(after.GetPixel(100, 100).R > before.GetPixel(100, 100).R);
                }
                PhotoEntry entry = (PhotoEntry)folder.Nodes[0].Tag;
                Assert.Equal(edited, entry.FileName);
                Assert.True(entry.Edited);
                Assert.Equal(original, entry.OriginalFileName);
                Assert.Equal(edited, ((PhotoEntry)Field<ListView>(window, "listViewPhotoList").Items[0].Tag).FileName);
                Assert.Equal(edited, Field<PhotoAlbumBrowser>(window, "photoPreview").Album.Images[0].FileName);
            }
        }

        /// A photo edited before: the context menu's own handler opens the dialog with the
        /// original and the edited photo, and its OK writes over the edited file.
        [Fact]
        public void ContextMenuAdjustColor_OnAnEditedPhoto_EditsItAndWritesOverTheEditedFile()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("pier.jpg", out photoNode))
            {
                string original = ((PhotoEntry)photoNode.Tag).FileName;
                TreeNode folder = photoNode.Parent;
                Answering(f => ApplyAndOk(f, () => Field<NumericUpDown>(f, "nudRed").Value = 60),
                    () => Click(window, "ImageMenuHandler", "menuItemImageColorBalance"));
                string edited = ((PhotoEntry)folder.Nodes[0].Tag).FileName;
                Color firstEdit;
                using (Bitmap b = new Bitmap(edited))
                    firstEdit = b.GetPixel(100, 100);

                string opened = "";
                Color originalShown = Color.Empty, editShown = Color.Empty;
                Answering(f =>
                {
                    opened = f.GetType().Name;
                    originalShown = Shown(((BrileTor.PhotoDialog.PhotoColorEditForm)f).OriginalPage).GetPixel(100, 100);
                    editShown = Shown(((ProgressForm)f).AfterPage).GetPixel(100, 100);
                    ApplyAndOk(f, () => Field<Button>(f, "xpButtonGrayScale").PerformClick());
                }, () => Click(window, "menuItemContextMenuAdjustColor_Click", "menuItemContextMenuAdjustColor"));
                Assert.Equal("PhotoColorEditForm", opened);
                using (Bitmap b = new Bitmap(original))
                    Assert.Equal(b.GetPixel(100, 100), originalShown);
                Assert.Equal(firstEdit, editShown);

                PhotoEntry entry = (PhotoEntry)folder.Nodes[0].Tag;
                Assert.Equal(edited, entry.FileName);
                Assert.Equal(original, entry.OriginalFileName);
                using (Bitmap b = new Bitmap(edited))
                {
                    Color gray = b.GetPixel(100, 100);
                    Assert.Equal(gray.R, gray.G);
                    Assert.Equal(gray.G, gray.B);
                }
            }
        }
    
        /// Only OK saves: an applied edit that is cancelled leaves the photo as it was.
        [Fact]
        public void CancelledEdit_SavesNothing()
        {
            TreeNode photoNode;
            using (PhotoAlbumWindow window = WindowWithPhoto("dune.jpg", out photoNode))
            {
                string original = ((PhotoEntry)photoNode.Tag).FileName;
                string opened = "";
                Answering(f =>
                {
                    opened += f.GetType().Name + ";";
                    ApplyAndPress(f, () => Field<NumericUpDown>(f, "nudBrightness").Value = 40, "xpButtonCancel");
                }, () => Click(window, "ImageMenuHandler", "menuItemImageGeneralFix"));

                Assert.Equal("PhotoGeneralFixForm;", opened);
                Assert.Equal(original, ((PhotoEntry)photoNode.Parent.Nodes[0].Tag).FileName);
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(original), "dune_Edit.tif")));
            }
        }
    }
}
