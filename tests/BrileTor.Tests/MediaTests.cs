/*
 * Tests the media windows by driving them like a user would, calling their private event handlers
 * and reading their private fields through reflection. Call, Get and Set reach these members, Pump
 * runs the message loop so the forms' timers fire, and Frame builds small two-colour bitmaps with
 * a known changed region. Each form test calls its Load handler first, then the handlers of the
 * buttons in the order a user would press them. It then checks the files, labels or fields left
 * behind and deletes any file it wrote.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrileTor.AviFile;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoMedia;
using BrileTor.PhotoMotion;
using BrileTor.PhotoTAPI;
using BrileTor.PhotoVideo;
using Xunit;

namespace BrileTor.Tests
{
    public class MediaTests
    {
        /// <summary>
        /// The flags include NonPublic so private handlers and designer fields are found, but not
        /// Static, so a static member is not found and the helpers fail with a
        /// NullReferenceException.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static object Call(object target, string method, params object[] args)
        {
            // Looks the method up by name alone, so an overloaded name raises
            // AmbiguousMatchException, and an exception thrown by the handler arrives wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        static object Get(object target, string field)
        {
            // GetType() gives the runtime type, and a private field declared only on a base class
            // is not returned by this lookup.
            return target.GetType().GetField(field, Any).GetValue(target);
        }

        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Any).SetValue(target, value);
        }

        /// Lets the timers of the stand-in camera tick for about that long.
        static void Pump(int milliseconds)
        {
            // Uses the wall clock, so the time actually pumped can run past the requested span by
            // up to one sleep.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                // Windows Forms timer ticks are delivered as messages on this thread, so without
                // DoEvents no capture or save timer would run while the test waits.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static Bitmap Frame(Color left, Color right)
        {
            // The split is at x = 20, so sampling x = 10 reads the left colour and x = 30 reads
            // the right colour; the tests rely on this.
            Bitmap b = new Bitmap(40, 30);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.FillRectangle(new SolidBrush(left), 0, 0, 20, 30);
                g.FillRectangle(new SolidBrush(right), 20, 0, 20, 30);
            }
            return b;
        }

        [Fact]
        public void WebCamRecordsAClipIntoTheAlbumFolder()
        {
            using (WebCamForm form = new WebCamForm(new PhotoAlbumOptions()))
            {
                Call(form, "WebCamForm_Load", form, EventArgs.Empty);
                string file = form.FileName;
                // Backslashes are normalised to the platform separator so that the Data/videos
                // check passes whichever separator the form used.
                Assert.Contains(Path.Combine("Data", "videos"), file.Replace('\\', Path.DirectorySeparatorChar));
                Call(form, "xpButtonRecord_Click", form, EventArgs.Empty);
                // About half a second of recording, which the test expects to yield at least two
                // frames.
                Pump(500);
                Call(form, "xpButtonStop_Click", form, EventArgs.Empty);

                AviManager avi = new AviManager(file, true);
                Assert.True(avi.GetVideoStream().CountFrames >= 2);
                avi.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void MotionDetectorMarksAndMeasuresTheChangedPart()
        {
            MotionDetector detector = new MotionDetector();
            Bitmap previous = Frame(Color.Black, Color.Black);
            Bitmap current = Frame(Color.Black, Color.Black);
            detector.ProcessFrame(ref current, null);
            // With no previous frame there is nothing to compare against, so the changed share is
            // zero.
            Assert.Equal(0.0, detector.CalculatePercentage());

            current = Frame(Color.Black, Color.White);
            detector.ProcessFrame(ref current, previous);
            // The right half, 20 of 40 columns, turned from black to white, so 600 of 1200 pixels
            // changed, giving 0.5.
            Assert.Equal(0.5, detector.CalculatePercentage());
            // Changed pixels are painted pure red in the frame passed by ref, while unchanged ones
            // keep their colour.
            Assert.Equal(Color.FromArgb(255, 0, 0), current.GetPixel(30, 10));
            Assert.Equal(Color.FromArgb(0, 0, 0), current.GetPixel(10, 10));
        }

        [Fact]
        public void ThirdMotionFrameRaisesSoundPhoneAndSnapshot()
        {
            PhotoAlbumOptions opts = new PhotoAlbumOptions();
            opts.AlarmSound = true;
            opts.AlarmPhone = true;
            // The lists are cleared so that each holds exactly the one entry this test adds.
            opts.AlarmSoundList.Clear();
            opts.AlarmSoundList.Add(Path.Combine(Path.GetTempPath(), "alarm.wav"));
            opts.AlarmPhoneList.Clear();
            opts.AlarmPhoneList.Add("5551234");
            using (MotionDetectionForm form = new MotionDetectionForm(opts))
            {
                Call(form, "MotionDetectionForm_Load", form, EventArgs.Empty);
                string folder = ((Label)Get(form, "labelMotionDirectory")).Text;

                // An all-black baseline frame; the motion count starts from the frames after it.
                Call(form, "CaptureDone", Frame(Color.Black, Color.Black));
                // For i = 0 the left half turns white and for i = 1 it turns back to black, so
                // each frame differs from the one before by half its pixels, yet two such frames
                // are not enough to start the alarm.
                for (int i = 0; i < 2; i++)
                {
                    Call(form, "CaptureDone", Frame(i % 2 == 0 ? Color.White : Color.Black, Color.Black));
                    Assert.False((bool)Get(form, "bSoundIsOn"));
                }
                Assert.Equal("50", ((Label)Get(form, "labelPercentage")).Text);
                // The third changed frame in a row, with the left half white again after black,
                // raises the sound, the phone call and the snapshot together.
                Call(form, "CaptureDone", Frame(Color.White, Color.Black));

                Assert.True((bool)Get(form, "bSoundIsOn"));
                Assert.True((bool)Get(form, "bPhoneDialed"));
                Assert.True(((TAPIWrapper)Get(form, "phoneWrapper")).m_bConnected);
                // The snapshot is handed to the document manager to be saved as a JPEG in the folder.
                Assert.StartsWith(folder, form.FrameFileName);
                Assert.EndsWith(".JPG", form.FrameFileName);
                Assert.Equal(new Size(40, 30), form.FrameBitmap.Size);
                // Closes the phone line the alarm opened before the form is disposed.
                Call(form, "LineClose");
            }
        }

        [Fact]
        public void SnapshotsSavedInQuickSuccessionKeepTheirOwnFrameAndName()
        {
            // The even frames have a white left half and the odd frames a black one, so each saved
            // file can be told apart by the pixel at (10, 10).
            string[] files = new string[4];
            Bitmap[] frames = new Bitmap[4];
            for (int i = 0; i < 4; i++)
            {
                files[i] = Path.Combine(Path.GetTempPath(), "motion-snapshot-" + i + ".JPG");
                // Removes leftovers from an earlier run; File.Delete does nothing when the file is
                // absent.
                File.Delete(files[i]);
                frames[i] = Frame(i % 2 == 0 ? Color.White : Color.Black, Color.Black);
            }
            using (MotionDetectionForm form = new MotionDetectionForm(new PhotoAlbumOptions()))
            {
                DocumentManager manager = new DocumentManager(form);
                for (int i = 0; i < 4; i++)
                    manager.SaveDocument(frames[i], files[i]);
                // The saves run on the message loop, so the files only appear while it is pumped.
                Pump(1000);
            }
            for (int i = 0; i < 4; i++)
            {
                Assert.True(File.Exists(files[i]), files[i]);
                using (Bitmap saved = new Bitmap(files[i]))
                    Assert.Equal(i % 2 == 0, saved.GetPixel(10, 10).R > 128);
                File.Delete(files[i]);
            }
        }

        [Fact]
        public void AviFormStepsThroughFramesAndWrapsAtTheEnd()
        {
            string file = Path.Combine(Path.GetTempPath(), "aviform-test.avi");
            DirectX.Capture.Filters filters = new DirectX.Capture.Filters();
            // Records one second from the first video input device straight to a file, giving the
            // AVI that the form steps through.
            DirectX.Capture.Capture capture = new DirectX.Capture.Capture(filters.VideoInputDevices[0], null);
            capture.Filename = file;
            capture.Start();
            Pump(1000);
            capture.Stop();
            capture.Dispose();

            using (AVIForm form = new AVIForm())
            {
                AviManager avi = new AviManager(file, true);
                int frames = avi.GetVideoStream().CountFrames;
                Assert.True(frames >= 2);
                // Injects the opened AVI and its last frame index directly, bypassing the form's
                // own open path.
                Set(form, "aviManager", avi);
                Set(form, "maximumFrame", frames - 1);
                ToolBarButton next = (ToolBarButton)Get(form, "toolBarButtonNext");
                // Pressing Next from frame 0 moves to frame 1 and loads that frame into the
                // picture box.
                Call(form, "toolBarAvi_ButtonClick", form, new ToolBarButtonClickEventArgs(next));
                Assert.Equal(1, (int)Get(form, "currentFrame"));
                Assert.NotNull(((PictureBox)Get(form, "pictureBoxAvi")).Image);

                // At the last frame, for example 24 of 25 frames, Next wraps back to frame 0.
                Set(form, "currentFrame", frames - 1);
                Call(form, "toolBarAvi_ButtonClick", form, new ToolBarButtonClickEventArgs(next));
                Assert.Equal(0, (int)Get(form, "currentFrame"));
                avi.Close();
            }
            File.Delete(file);
        }
            [Fact]
        public void CaptureFormSavesACaptionedSnapshotIntoTheVideoFolder()
        {
            using (CaptureForm form = new CaptureForm(new PhotoAlbumOptions()))
            {
                Call(form, "CaptureForm_Load", form, EventArgs.Empty);
                ((CheckBox)Get(form, "checkBoxCaptureCaption")).Checked = true;
                ((TextBox)Get(form, "textBoxFrameCaption")).Text = "Door";
                Call(form, "xpButtonStartCapture_Click", form, EventArgs.Empty);
                // The next clock tick is a multiple of the interval, so it takes a snapshot.
                Set(form, "duration", (int)Get(form, "captureInterval") - 1);
                Call(form, "timerVideo_Tick", form, EventArgs.Empty);
                Call(form, "xpButtonStopCapture_Click", form, EventArgs.Empty);

                string file = form.FrameFileName;
                Assert.StartsWith(((Label)Get(form, "labelMotionDirectory")).Text, file);
                // The percentage label counts the snapshots taken, one here.
                Assert.Equal("1", ((Label)Get(form, "labelPercentage")).Text);
                Pump(1000);
                // Reading through a stream that is then disposed keeps the file from staying
                // locked, so the later delete succeeds.
                using (FileStream stream = File.OpenRead(file))
                using (Bitmap saved = new Bitmap(stream))
                {
                    // The caption band is black over the camera's sky at the top.
                    Color corner = saved.GetPixel(0, 0);
                    Assert.True(corner.R + corner.G + corner.B < 60);
                    // The saved snapshot is 320 by 240.
                    Assert.Equal(new Size(320, 240), saved.Size);
                }
                // Runs the close handler so the capture is released before the file is deleted.
                Call(form, "CaptureForm_Closed", form, EventArgs.Empty);
                File.Delete(file);
            }
        }

        [Fact]
        public void CaptureOnceTakesOneSnapshotAtTheInterval()
        {
            using (CaptureForm form = new CaptureForm(new PhotoAlbumOptions()))
            {
                Call(form, "CaptureForm_Load", form, EventArgs.Empty);
                ((RadioButton)Get(form, "radioButtonCaptureOnce")).Checked = true;
                ((NumericUpDown)Get(form, "numericUpDownInterval")).Value = 3;
                Call(form, "xpButtonStartCapture_Click", form, EventArgs.Empty);
                // Six ticks cover two intervals of three, yet the single-capture mode must stop
                // after its first snapshot.
                for (int i = 0; i < 6; i++)
                    Call(form, "timerVideo_Tick", form, EventArgs.Empty);
                Call(form, "xpButtonStopCapture_Click", form, EventArgs.Empty);
                Assert.Equal("1", ((Label)Get(form, "labelPercentage")).Text);
                Pump(1000);
                Call(form, "CaptureForm_Closed", form, EventArgs.Empty);
                File.Delete(form.FrameFileName);
            }
        }

        [Fact]
        public void VideoCaptureFormRecordsIntoTheChosenFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "videocapture-test.avi");
            using (VideoCaptureForm form = new VideoCaptureForm())
            {
                Call(form, "VideoCaptureForm_Load", form, EventArgs.Empty);
                ((Label)Get(form, "labelFileName")).Text = file;
                Call(form, "xpButtonRecord_Click", form, EventArgs.Empty);
                Pump(500);
                Call(form, "xpButtonStop_Click", form, EventArgs.Empty);
            }
            // The AVI is opened only after the form is disposed, once recording has ended and the
            // file is complete.
            AviManager avi = new AviManager(file, true);
            Assert.True(avi.GetVideoStream().CountFrames >= 2);
            avi.Close();
            File.Delete(file);
        }

        [Fact]
        public void AlarmSettingsAreSavedAndShownAgain()
        {
            PhotoAlbumOptions opts = new PhotoAlbumOptions();
            opts.PaperSize = new System.Drawing.Printing.PaperSize("Letter", 850, 1100);
            opts.MonitorFolders = new string[0];
            opts.Holidays = new string[0];
            using (AlarmSettingsForm form = new AlarmSettingsForm(opts))
            {
                ((CheckBox)Get(form, "checkBoxPhone")).Checked = true;
                ((ListBox)Get(form, "listBoxPhones")).Items.Add("555-123-4567");
                ((RadioButton)Get(form, "radioButtonTimerWeekDays")).Checked = true;
                // OK stores the options in the registry; this state is shared across runs and
                // tests.
                Call(form, "xpButtonOK_Click", form, EventArgs.Empty);
            }

            PhotoAlbumOptions back = new PhotoAlbumOptions();
            // A fresh options object read back from the registry proves that the settings were
            // written and not just kept in memory.
            back.ReadFromRegistry();
            Assert.True(back.AlarmPhone);
            using (AlarmSettingsForm form = new AlarmSettingsForm(back))
            {
                // Exactly one phone entry must come back, so a duplicated or lost entry fails the
                // test.
                Assert.Equal(new object[] { "555-123-4567" }, ((ListBox)Get(form, "listBoxPhones")).Items.Cast<object>().ToArray());
                Assert.True(((RadioButton)Get(form, "radioButtonTimerWeekDays")).Checked);
                Assert.True(((CheckBox)Get(form, "checkBoxPhone")).Checked);
            }
        }

        [Fact]
        public void MotionReportPlotsEachPercentAgainstItsIndex()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.Add(new MotionReport(0));
            list.Add(new MotionReport(50));
            list.Add(new MotionReport(50));
            using (MotionReportForm form = new MotionReportForm(list))
            {
                Call(form, "MotionReportForm_Load", form, EventArgs.Empty);
                ZedGraph.ZedGraphControl chart = (ZedGraph.ZedGraphControl)Get(form, "zedGraphControlLevel");
                ZedGraph.IPointList points = chart.GraphPane.CurveList[0].Points;
                Assert.Equal(3, points.Count);
                // X is the entry's position in the list and Y its percent, so the third entry
                // plots at (2, 50).
                Assert.Equal(2.0, points[2].X);
                Assert.Equal(50.0, points[2].Y);
                Assert.Equal(1.5, (double)Get(form, "mean"));
                // The standard deviation is compared to six decimal places to absorb
                // floating-point rounding.
                Assert.Equal(0.5, (double)Get(form, "stdDev"), 6);
            }
        }

        static string ErrorShown(Form form, string validator, string box)
        {
            // Goes through the form's validator object to its private ErrorProvider; GetError
            // returns an empty string when the control has no error set.
            ErrorProvider errors = (ErrorProvider)Get(Get(form, validator), "errorProvider");
            return errors.GetError((Control)Get(form, box));
        }

        [Fact]
        public void PhoneAndEmailFormsMarkBadInputAndClearTheMarkForGood()
        {
            using (PhoneNumberForm phone = new PhoneNumberForm())
            using (EmailAddressForm email = new EmailAddressForm())
            {
                TextBox phoneBox = (TextBox)Get(phone, "textBoxPhoneNumber");
                // Setting Text alone must trigger validation, without focus leaving the box, for
                // the error to show; seven bare digits are rejected.
                phoneBox.Text = "5551234";
                Assert.Contains("not a valid phone number", ErrorShown(phone, "validationProvider", "textBoxPhoneNumber"));
                phoneBox.Text = "555-123-4567";
                Assert.Equal("", ErrorShown(phone, "validationProvider", "textBoxPhoneNumber"));
                Assert.Equal("555-123-4567", phone.PhoneNumber);

                TextBox emailBox = (TextBox)Get(email, "textBoxEmail");
                // An address with nothing after the @ is rejected, while a full address clears the
                // mark.
                emailBox.Text = "someone@";
                Assert.Contains("not a valid email address", ErrorShown(email, "validationProvider", "textBoxEmail"));
                emailBox.Text = "someone@example.com";
                Assert.Equal("", ErrorShown(email, "validationProvider", "textBoxEmail"));
            }
        }
    }
}
