/*
 * Exercises the device-facing forms and wrappers through the real file system: burning and
 * restoring a data disc, saving a chosen folder with its file map, dialling a phone line, scanning
 * into folders, and checking a serial number. The CD and scanner tests reach private fields and
 * handlers through the Call and Get reflection helpers, so renaming one of those private members
 * breaks these tests when they run, not when they compile. Tests that write files create their own
 * folders and delete them after their assertions; a failed assertion skips that cleanup, so the
 * disc tests remove any leftover disc folder before they start.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrileTor.DataCDWriter;
using BrileTor.PhotoSecurity;
using BrileTor.PhotoTAPI;
using Xunit;

namespace BrileTor.Tests
{
    public class DevicesTests
    {
        /// <summary>
        /// Matches both public and non-public instance members, so Call and Get can reach private
        /// fields and handlers; static members are not matched.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Looks the method up on the runtime type and invokes it. An unknown name makes GetMethod
        /// return null, so Invoke throws NullReferenceException; an overloaded name makes GetMethod
        /// throw AmbiguousMatchException; an exception inside the method arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        /// <summary>
        /// Like Call, an unknown field name surfaces as NullReferenceException, and private fields
        /// declared on a base class are not returned by this lookup.
        /// </summary>
        static object Get(object target, string field)
        {
            return target.GetType().GetField(field, Any).GetValue(target);
        }

        [Fact]
        public void BackupBurnsChosenFilesAndTheirMapOntoTheDisc()
        {
            // The full path of "R:" is used as the disc's folder; a leftover from an earlier run
            // is deleted so the assertions see only this burn's output.
            string disc = Path.GetFullPath("R:");
            if (Directory.Exists(disc))
                Directory.Delete(disc, true);
            // Makes sure Temp\Hashtable exists under the startup path before BurnCd runs;
            // CreateDirectory does nothing if the folder is already there.
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Temp", "Hashtable"));
            string photo = Path.Combine(Path.GetTempPath(), "cd-backup-photo.jpg");
            File.WriteAllText(photo, "photo");

            using (DataCDCreatorForm form = new DataCDCreatorForm())
            {
                ListViewItem item = new ListViewItem("cd-backup-photo.jpg");
                // The Tag holds the full source path and the item text holds the bare name, which
                // is the name the burned copy is looked for under at the disc root.
                item.Tag = photo;
                ((ListView)Get(form, "listViewFiles")).Items.Add(item);
                // BurnCd gets its three flags as false, false, true, and is not awaited. The loop
                // below polls burnInProgress every 100 ms for at most 50 rounds, about five
                // seconds, before the form is disposed.
                Call(form, "BurnCd", false, false, true);
                for (int wait = 0; wait < 50 && (bool)Get(form, "burnInProgress"); wait++)
                    Thread.Sleep(100);
            }

            // After the burn, the disc must hold both the photo with its contents intact and the
            // CDHashtable.data map.
            Assert.Equal("photo", File.ReadAllText(Path.Combine(disc, "cd-backup-photo.jpg")));
            Assert.True(File.Exists(Path.Combine(disc, "CDHashtable.data")));
            Directory.Delete(disc, true);
            File.Delete(photo);
        }

        [Fact]
        public void RestoreCopiesTheDiscsFilesAndFoldersIntoTheChosenFolder()
        {
            string disc = Path.GetFullPath("R:");
            if (Directory.Exists(disc))
                Directory.Delete(disc, true);
            // One file at the root and one inside a subfolder, so the restore has to copy folders
            // as well as files.
            Directory.CreateDirectory(Path.Combine(disc, "2005"));
            File.WriteAllText(Path.Combine(disc, "beach.jpg"), "beach");
            File.WriteAllText(Path.Combine(disc, "2005", "home.jpg"), "home");
            // The "N" format gives 32 hex digits with no dashes, so each run gets a new
            // destination that cannot collide with an earlier one.
            string dest = Path.Combine(Path.GetTempPath(), "cd-restore-" + Guid.NewGuid().ToString("N"));

            using (DataCDRestoreForm form = new DataCDRestoreForm())
            {
                ((Label)Get(form, "labelDestFolder")).Text = dest;
                // Calling the Load handler directly fills listViewCDData from the disc. The
                // expected two entries are the root file and the 2005 folder.
                Call(form, "DataCDRestoreForm_Load", form, EventArgs.Empty);
                Assert.Equal(2, ((ListView)Get(form, "listViewCDData")).Items.Count);
                // the copy runs on a pool thread behind a progress window that closes when it ends
                Call(form, "xpButtonRestore_Click", form, EventArgs.Empty);
            }

            // File contents are compared, not just existence, and the subfolder's file must keep
            // its relative path under dest.
            Assert.Equal("beach", File.ReadAllText(Path.Combine(dest, "beach.jpg")));
            Assert.Equal("home", File.ReadAllText(Path.Combine(dest, "2005", "home.jpg")));
            Directory.Delete(disc, true);
            Directory.Delete(dest, true);
        }

        /// A folder saved with its subfolders: the map names each file's copy in its subfolder.
        [Fact]
        public void SaveToAFolderMapsEachFileToItsCopyInItsSubfolder()
        {
            // Two files share the name beach.jpg, one at the root and one in 2005, so the map has
            // to tell them apart by full path. dest is the same path with -saved appended.
            string src = Path.Combine(Path.GetTempPath(), "cd-copy-" + Guid.NewGuid().ToString("N"));
            string dest = src + "-saved";
            Directory.CreateDirectory(Path.Combine(src, "2005"));
            Directory.CreateDirectory(dest);
            File.WriteAllText(Path.Combine(src, "beach.jpg"), "beach");
            File.WriteAllText(Path.Combine(src, "2005", "beach.jpg"), "beach 2005");

            using (DataCDCreatorForm form = new DataCDCreatorForm())
            {
                ListViewItem item = new ListViewItem(Path.GetFileName(src));
                item.Tag = src;
                ((ListView)Get(form, "listViewFiles")).Items.Add(item);
                // CopyFiles is handed only the destination; it copies the listed folder there and
                // writes CDHashtable.data beside the copies.
                Call(form, "CopyFiles", dest);
            }

            Hashtable map;
            // The map is read back with BinaryFormatter as a Hashtable whose keys are source file
            // paths and whose values are the paths of their copies.
            using (FileStream fs = File.OpenRead(Path.Combine(dest, "CDHashtable.data")))
                map = (Hashtable)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(fs);
            // For example, src\2005\beach.jpg must be copied to dest\<name of src>\2005\beach.jpg,
            // with the folder's own name kept as a level between dest and its subfolder.
            string copy = Path.Combine(dest, Path.GetFileName(src), "2005", "beach.jpg");
            Assert.Equal("beach 2005", File.ReadAllText(copy));
            Assert.Equal(copy, map[Path.Combine(src, "2005", "beach.jpg")]);
            Assert.Equal(Path.Combine(dest, Path.GetFileName(src), "beach.jpg"), map[Path.Combine(src, "beach.jpg")]);
            Directory.Delete(src, true);
            Directory.Delete(dest, true);
        }

        [Fact]
        public void PhoneLineDialsConnectsAndHangsUp()
        {
            // Collects the events in the order they fire; the final assertion requires exactly
            // dialling, connected, disconnected, with no repeats.
            ArrayList states = new ArrayList();
            using (TAPIWrapper phone = new TAPIWrapper())
            {
                // Init runs before the handlers are attached and before MakeCall.
                phone.Init();
                phone.OnProgress += delegate { states.Add("dialling"); };
                phone.OnConnect += delegate { states.Add("connected"); };
                phone.OnDisconnect += delegate { states.Add("disconnected"); };

                // m_bConnected is already true when MakeCall returns, so in this test the connect
                // completes before the call comes back; Disconnect must clear the flag.
                Assert.True(phone.MakeCall("5551234"));
                Assert.True(phone.m_bConnected);
                phone.Disconnect();
                Assert.False(phone.m_bConnected);
            }
            // ArrayList.ToArray returns object[], which is why the expected sequence is written as
            // object[].
            Assert.Equal(new object[] { "dialling", "connected", "disconnected" }, states.ToArray());
        }

        [Fact]
        public void ScannerThatCannotStartLeavesTheFormUsable()
        {
            using (BrileTor.TwainGui.PhotoTwainForm form = new BrileTor.TwainGui.PhotoTwainForm(new BrileTor.PhotoBrowser.PhotoAlbumOptions()))
            {
                form.Show();
                // A scanner that fails to start: a source never set up throws from Acquire.
                form.GetType().GetField("tw", Any).SetValue(form, new BrileTor.TwainLib.Twain());
                // The click runs through PhotoAlbumTests.Answering with an action that closes a
                // form. After the failed start, the form must be enabled again and msgfilter must
                // be false.
                PhotoAlbumTests.Answering(f => f.Close(), () => ((Button)Get(form, "xpButtonScan")).PerformClick());
                Assert.True(form.Enabled);
                Assert.False((bool)Get(form, "msgfilter"));
            }
        }

        [Fact]
        public void ScanIntoAFolderWhoseScanWasDeletedKeepsTheOtherScans()
        {
            string folder = Path.Combine(Path.GetTempPath(), "scans-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            DateTime now = DateTime.Now;
            // Today's scans 0 and 1, of which 0 was deleted: the next name counts one file.
            string kept = Path.Combine(folder, "scan_" + now.Month + "-" + now.Day + "-" + now.Year + "_1.jpg");
            File.WriteAllText(kept, "scan 1");
            BrileTor.PhotoBrowser.PhotoAlbumOptions opts = new BrileTor.PhotoBrowser.PhotoAlbumOptions();
            opts.ScannerFilePath = folder;
            // With the dated subfolder off, the new scan goes straight into folder next to the
            // kept file. The kept file must stay unchanged, and there must be exactly two files.
            opts.DateTimeSubfolderScanner = false;
            opts.FileType = BrileTor.PhotoBrowser.FileType.JPEG;
            using (BrileTor.TwainGui.PhotoTwainForm form = new BrileTor.TwainGui.PhotoTwainForm(opts))
            {
                form.Show();
                ((Button)Get(form, "xpButtonScan")).PerformClick();
                // DoEvents lets the form's messages run while the test waits. The wait ends when
                // msgfilter turns false or after 50 rounds of 20 ms, about one second.
                for (int wait = 0; wait < 50 && (bool)Get(form, "msgfilter"); wait++)   // until the scan has ended
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            Assert.Equal("scan 1", File.ReadAllText(kept));
            Assert.Equal(2, Directory.GetFiles(folder).Length);
            Directory.Delete(folder, true);
        }

        /// The pages of one transfer, with the dated subfolder on, all go into one new folder.
        [Fact]
        public void ScanOfSeveralPagesIntoTheDatedSubfolderKeepsThePagesTogether()
        {
            // The folder is not created here; saving has to create it, and with
            // DateTimeSubfolderScanner on, exactly one subfolder inside it.
            string folder = Path.Combine(Path.GetTempPath(), "scans-" + Guid.NewGuid().ToString("N"));
            BrileTor.PhotoBrowser.PhotoAlbumOptions opts = new BrileTor.PhotoBrowser.PhotoAlbumOptions();
            opts.ScannerFilePath = folder;
            opts.DateTimeSubfolderScanner = true;
            using (BrileTor.TwainGui.PhotoTwainForm form = new BrileTor.TwainGui.PhotoTwainForm(opts))
            {
                form.Show();
                BrileTor.TwainLib.Twain tw = (BrileTor.TwainLib.Twain)Get(form, "tw");
                tw.Acquire();
                // The first element of the transfer list is cast to the page handle that
                // SaveScannedImage takes.
                IntPtr page = (IntPtr)tw.TransferPictures()[0];
                // The stand-in hands over one page a transfer; the form saves a transfer's pages in turn.
                Call(form, "SaveScannedImage", page);
                Call(form, "SaveScannedImage", page);
                // After both saves, the test expects a single subfolder holding two files, so the
                // second save must reuse the folder the first save made.
                tw.CloseSrc();
            }
            string[] made = Directory.GetDirectories(folder);
            Assert.Single(made);
            Assert.Equal(2, Directory.GetFiles(made[0]).Length);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PhotoSecureRefusesWithoutAKey()
        {
            // Fails at once if MyKeyFile.dat sits beside the executable, since a key file there
            // would change what validation sees.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "MyKeyFile.dat")));
            PhotoSecure secure = new PhotoSecure();
            // A key by the rule the store once had: the serial's MD5, first 8 hex digits, appended.
            string body = "PHOTO-0000-0000-";
            // The candidate is the body plus the first eight hex digits of its ASCII MD5.
            // BitConverter.ToString writes dash-separated pairs, so the dashes are stripped before
            // taking the substring.
            byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.ASCII.GetBytes(body));
            Assert.False(secure.ValidateSerialNumber(body + BitConverter.ToString(hash).Replace("-", "").Substring(0, 8)));
            // An empty serial and the parameterless overload must both be refused as well.
            Assert.False(secure.ValidateSerialNumber(""));
            Assert.False(secure.ValidateSerialNumber());
        }
    }
}
