/*
 * Runs each filter manager against an Owner form and checks the bitmap it leaves in the page and
 * the EditCommand it sets. Owner is a ProgressForm that holds a small page, records the progress
 * values and can abort at the first one. Run starts a filter, then pumps messages until DoEnd
 * marks the work ended. Page builds a page with the image in layer 0 and an empty active layer 1.
 * Image reads the bitmap back from layer 0. Most tests use Photo, a gradient whose channels stay
 * clear of 0 and 255, so the stretch filters have room to widen it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using Action = System.Action;
using BrileTor.FilterManager;
using BrileTor.GraphicFilters;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;
using Xunit;

namespace BrileTor.Tests
{
    public class FilterManagerTests
    {
        /// <summary>The owner form the filters report to; it can abort at the first step.</summary>
        class Owner : ProgressForm
        {
            /// <summary>
            /// Each value passed to DoStepTo, in order; Run clears it so each run sees only its own
            /// steps.
            /// </summary>
            public readonly List<int> Steps = new List<int>();
            public int Maximum;
            public bool AbortAtFirstStep;
            public bool Ended;

            public Owner(Bitmap photo)
            {
                // Reading Handle creates the form's window now, before any filter reports to the
                // form.
                IntPtr handle = Handle;
                AfterPage = Page(photo);
                // SavedPage is a separate clone of the starting page, so changes to AfterPage
                // leave it as it was.
                SavedPage = (GraphicPage)AfterPage.Clone();
            }

            protected override void DoBegin(int minimum, int maximum) { Maximum = maximum; }
            protected override void DoStepTo(int val)
            {
                Steps.Add(val);
                // AbortWork on the first reported value lets a test check that the filter stops
                // and leaves no command.
                if (AbortAtFirstStep) AbortWork();
            }
            protected override void DoEnd() { Ended = true; }

            /// <summary>Starts the filter and pumps messages until the worker calls End.</summary>
            public Bitmap Run(Action start)
            {
                // Reset so that a second Run on the same owner does not see the previous run's end
                // flag or steps.
                Ended = false;
                Steps.Clear();
                start();
                // Allows up to 30 s; DoEvents processes the form's pending messages while this
                // thread waits, and Sleep(1) keeps the loop from spinning flat out.
                DateTime stop = DateTime.Now.AddSeconds(30);
                while (!Ended && DateTime.Now < stop)
                {
                    Application.DoEvents();
                    Thread.Sleep(1);
                }
                // Fails here if the deadline passed before DoEnd was called.
                Assert.True(Ended);
                return Image(AfterPage);
            }
        }

        /// <summary>
        /// Layer 0 holds the image, and Image relies on it being object 0 there; layer 1 is empty
        /// and is made the active layer.
        /// </summary>
        static GraphicPage Page(Bitmap b)
        {
            var layer = new GraphicLayer();
            layer.AddObject(new GraphicImage(b));
            var page = new GraphicPage(new PointF(0, 0), b.Size);
            page.AddLayer(layer);
            var active = new GraphicLayer();
            active.IsActive = true;
            page.AddLayer(active);
            page.ActiveLayerNumber = 1;
            return page;
        }

        static Bitmap Image(GraphicPage page)
        {
            return ((GraphicImage)page.GetLayerAt(0).GetObjectAt(0)).Bitmap;
        }

        /// <summary>A dull photo-like gradient: no channel reaches 0 or 255.</summary>
        static Bitmap Photo()
        {
            // Red runs 90 + 4x from 90 to 182, green runs 70 + 5y from 70 to 145, and blue runs
            // 140 - 2x - y from 79 (x 23, y 15) up to 140, so no channel reaches 0 or 255.
            var b = new Bitmap(24, 16, PixelFormat.Format32bppArgb);
            for (int x = 0; x < 24; x++)
                for (int y = 0; y < 16; y++)
                    b.SetPixel(x, y, Color.FromArgb(90 + 4 * x, 70 + 5 * y, 140 - 2 * x - y));
            return b;
        }

        static void Each(Bitmap b, System.Action<Color> check)
        {
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    check(b.GetPixel(x, y));
        }

        /// <summary>
        /// Min starts at 255 and Max at 0, the ends of a channel's range, so any pixel can only
        /// move them inward.
        /// </summary>
        static int Min(Bitmap b, Func<Color, int> f) { int m = 255; Each(b, c => m = Math.Min(m, f(c))); return m; }
        static int Max(Bitmap b, Func<Color, int> f) { int m = 0; Each(b, c => m = Math.Max(m, f(c))); return m; }

        [Fact]
        public void GrayScaleGivesEqualChannelsWithProgressAndUndoGivesBackThePage()
        {
            var owner = new Owner(Photo());
            Color before = Image(owner.AfterPage).GetPixel(5, 5);

            Bitmap after = owner.Run(() => new GrayScaleManager(owner).GrayScale());

            Each(after, c => { Assert.Equal(c.R, c.G); Assert.Equal(c.G, c.B); });
            // The maximum is the pixel count, 24 × 16 = 384, and there are 24 steps with the last
            // at 384: one step per column of 16 pixels.
            Assert.Equal(24 * 16, owner.Maximum);
            Assert.Equal(24, owner.Steps.Count);
            Assert.Equal(24 * 16, owner.Steps[23]);

            // Execute puts the filtered pixels into the command's page and Undo brings back the
            // pixel read before the filter ran.
            var command = Assert.IsType<GrayScaleCommand>(owner.EditCommand);
            command.Execute();
            Assert.Equal(after.GetPixel(5, 5), Image(command.Page).GetPixel(5, 5));
            command.Undo();
            Assert.Equal(before, Image(command.Page).GetPixel(5, 5));
        }

        [Fact]
        public void AbortLeavesThePageAndNoCommand()
        {
            var owner = new Owner(Photo());
            // The first DoStepTo call aborts, so Normalize should stop after one step.
            owner.AbortAtFirstStep = true;
            GraphicPage page = owner.AfterPage;

            owner.Run(() => new NormalizeManager(owner).Normalize());
            // Same instance: an aborted filter doesn't swap in a new page or set a command.
            Assert.Same(page, owner.AfterPage);
            Assert.Null(owner.EditCommand);
            Assert.Single(owner.Steps);

            // The original workers abort by throwing; the program goes on.
            owner.Run(() => new AutoLevelManager(owner).AutoLevel());
            // The same checks hold for a worker that aborts by throwing, so the exception stays
            // inside the filter run.
            Assert.Same(page, owner.AfterPage);
            Assert.Null(owner.EditCommand);
        }

        [Fact]
        public void StretchFiltersReachTheFullRange()
        {
            var owner = new Owner(Photo());
            Bitmap b = owner.Run(() => new AutoLevelManager(owner).AutoLevel());
            Assert.Equal(255, Max(b, c => c.R));
            // At most 1 rather than exactly 0, which allows for rounding at the low end of green.
            Assert.True(Min(b, c => c.G) <= 1);
            Assert.IsType<LevelCommand>(owner.EditCommand);

            owner = new Owner(Photo());
            b = owner.Run(() => new ContrastManager(owner).AutoContrast());
            Assert.Equal(0, Min(b, c => c.B));
            Assert.Equal(255, Max(b, c => c.B));

            owner = new Owner(Photo());
            b = owner.Run(() => new NormalizeManager(owner).Normalize());
            // Normalize is checked across all three channels together, not each channel on its
            // own.
            Assert.Equal(0, Min(b, c => Math.Min(c.R, Math.Min(c.G, c.B))));
            Assert.Equal(255, Max(b, c => Math.Max(c.R, Math.Max(c.G, c.B))));

            owner = new Owner(Photo());
            b = owner.Run(() => new HSVStrectchManager(owner).HSVAutoStrecth());
            Assert.Equal(255, Max(b, c => Math.Max(c.R, Math.Max(c.G, c.B))));
            Assert.IsType<HSVStretchCommand>(owner.EditCommand);

            owner = new Owner(Photo());
            var levels = new LevelParam();
            levels.low_input[(int)HistogramChannel.HISTOGRAM_RED] = 90;
            levels.high_input[(int)HistogramChannel.HISTOGRAM_RED] = 182;
            b = owner.Run(() => new LevelManager(owner).Levels(levels));
            // The red input range 90 to 182 is exactly Photo's red range, so column 0 (red 90)
            // maps to 0 and column 23 (red 182) to 255, while green at (0, 0) stays 70 because
            // only red's range was set.
            Assert.Equal(0, b.GetPixel(0, 0).R);
            Assert.Equal(255, b.GetPixel(23, 0).R);
            Assert.Equal(70, b.GetPixel(0, 0).G);
        }

        [Fact]
        public void ColourFiltersGiveTheirTone()
        {
            var owner = new Owner(Photo());
            Bitmap b = owner.Run(() => new SepiaManager(owner).Sepia());
            // Sepia ordering: every pixel has red at least green and green at least blue.
            Each(b, c => Assert.True(c.R >= c.G && c.G >= c.B));

            owner = new Owner(Photo());
            owner.ImageParam = new MonochromeParam { Darkness = 50 };
            b = owner.Run(() => new MonochromeManager(owner).Monochrome());
            // With Darkness 50 every pixel must come out pure black or pure white, compared by
            // ARGB value.
            Each(b, c => Assert.True(c.ToArgb() == Color.Black.ToArgb() || c.ToArgb() == Color.White.ToArgb()));
            Assert.IsType<MonochromeCommand>(owner.EditCommand);

            owner = new Owner(Photo());
            b = owner.Run(() => new ColorEnhanceManager(owner).ColorEnhance());
            // A fresh Photo gives the unfiltered pixel to compare saturation against.
            Assert.True(b.GetPixel(20, 3).GetSaturation() > Photo().GetPixel(20, 3).GetSaturation());

            // Turning the hue by 120 degrees makes a red pixel green.
            owner = new Owner(new Bitmap(Photo(), 4, 4));
            // AfterPage holds a shrunken photo, but SavedPage holds solid red, and the result at
            // (1, 1) is green, so the HSL filter reads its input from SavedPage.
            owner.SavedPage = Page(Solid(Color.FromArgb(200, 30, 30)));
            b = owner.Run(() => new HSLManager(owner).AdjustHSL(new HSLParam(), new HSLParam { Hue = 120 }));
            Assert.True(b.GetPixel(1, 1).G > 150 && b.GetPixel(1, 1).R < 60);
            Assert.IsType<HSLCommand>(owner.EditCommand);

            // More red in the midtones, with the synchronous form and through the owner.
            var more = new ColorBalanceParam { Red = 60 };
            // The overload without an owner takes a bitmap and returns the result directly; its
            // grey pixel is the reference the owner run must match below.
            Color grey = new ColorBalanceManager().ColorBalance(Solid(Color.Gray), more).GetPixel(1, 1);
            // Adding red to grey raises red only, so green and blue stay equal.
            Assert.True(grey.R > grey.G && grey.G == grey.B);
            owner = new Owner(Solid(Color.Gray));
            b = owner.Run(() => new ColorBalanceManager(owner).ColorBalance(new ColorBalanceParam(), more));
            Assert.Equal(grey, b.GetPixel(2, 2));
            Assert.IsType<ColorBalanceCommand>(owner.EditCommand);
        }

        static Bitmap Solid(Color color)
        {
            var b = new Bitmap(4, 4, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(color);
            return b;
        }

        [Fact]
        public void RedEyeLowersRedInsideTheRectangleOnly()
        {
            var owner = new Owner(Solid(Color.FromArgb(220, 40, 40)));
            // The 2 × 2 mask at the origin covers (0, 0) to (1, 1), so (1, 1) is inside and (3, 3)
            // is outside and must keep red 220.
            owner.ImageParam = new RedEyeParams { mask = new Rectangle(0, 0, 2, 2) };
            Bitmap b = owner.Run(() => new RedEyeManager(owner).RedEyeRemoval());
            Assert.True(b.GetPixel(1, 1).R < 220);
            Assert.Equal(220, b.GetPixel(3, 3).R);
        }

        [Fact]
        public void ShadowWidensTheImage()
        {
            var owner = new Owner(Photo());
            var parms = new ShadowParms { ShadowWidth = 20, Margin = 4, BorderWidth = 1, ShadowTransparency = 50 };
            Bitmap b = owner.Run(() => new ShadowManager(owner).AddShadow(parms));
            // With a 20 wide shadow and a 4 margin the result must be wider than the 24 pixel
            // source.
            Assert.True(b.Width > 24);
            Assert.IsType<ShadowCommand>(owner.EditCommand);
        }

        [Fact]
        public void SoftShadowFadesToTheBackgroundWithoutDarkening()
        {
            // A red shadow on white: where it fades only green and blue may change.
            Bitmap white = new Bitmap(24, 16, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(white))
                g.Clear(Color.White);
            var owner = new Owner(white);
            var parms = new ShadowParms { ShadowWidth = 20, Margin = 4, ShadowTransparency = 100, SoftShadow = true, ShadowColor = Color.Red };
            Bitmap b = owner.Run(() => new ShadowManager(owner).AddShadow(parms));
            Assert.True(Min(b, c => c.G) < 255);
            int red = Min(b, c => c.R);
            // A red shadow over white keeps red at 255 where it blends, so red below 254 would
            // mean darkening; the message shows the value found.
            Assert.True(red >= 254, red.ToString());
        }

        [Fact]
        public void UnsharpMaskSharpensAnUprightEdge()
        {
            // Dark left half, light right half: only the horizontal blur sees this edge.
            Bitmap edge = new Bitmap(16, 8, PixelFormat.Format32bppArgb);
            for (int x = 0; x < 16; x++)
                for (int y = 0; y < 8; y++)
                    edge.SetPixel(x, y, x < 8 ? Color.FromArgb(80, 80, 80) : Color.FromArgb(160, 160, 160));
            var owner = new Owner(edge);
            owner.ImageParam = new UnsharpMaskParam { radius = 2, amount = 1, threshold = 0 };
            Bitmap b = owner.Run(() => new UnsharpenMaskManager(owner).UnsharpMask());
            // Sharpening overshoots on both sides: column 7 must drop below 80 and column 8 rise
            // above 160.
            Assert.True(b.GetPixel(7, 4).R < 80, b.GetPixel(7, 4).ToString());
            Assert.True(b.GetPixel(8, 4).R > 160, b.GetPixel(8, 4).ToString());
            Assert.IsType<UnsharpMaskCommand>(owner.EditCommand);
        }

        [Fact]
        public void NeighbourhoodFiltersGiveTheirEffect()
        {
            // Despeckle takes a lone speck away.
            Bitmap speck = Solid(Color.FromArgb(100, 100, 100));
            // A single 160 pixel among 100s forms the speck.
            speck.SetPixel(1, 1, Color.FromArgb(160, 160, 160));
            var owner = new Owner(speck);
            // Radius 1 with black level 0 and white level 255 gives the filter the whole range,
            // and the speck at (1, 1) must come back as 100.
            Bitmap b = owner.Run(() => new DespeckleManager(owner).Despeckle(new DespeckleParms { Radius = 1, BlackLevel = 0, WhiteLevel = 255 }));
            Assert.Equal(100, b.GetPixel(1, 1).R);
            Assert.IsType<DespeckleCommand>(owner.EditCommand);

            // The oil painting gives the speck's square the most frequent colour too.
            owner = new Owner(speck);
            // A 3 × 3 mask around (1, 1) holds eight pixels of 100 and one of 160, so 100 is the
            // most frequent value.
            owner.ImageParam = new OilPaintingParams { maskSize = 3 };
            b = owner.Run(() => new OilPaintingEffectManager(owner).OilPaintingEffect());
            Assert.Equal(100, b.GetPixel(1, 1).R);

            // Glow only brightens.
            owner = new Owner(Photo());
            owner.ImageParam = new GlowParams { radius = 2, brightness = 0.75, sharpness = 0.85 };
            b = owner.Run(() => new GlowEffectManager(owner).Glow());
            // Red at (20, 10) is compared with the same pixel of a fresh Photo.
            Assert.True(b.GetPixel(20, 10).R > Photo().GetPixel(20, 10).R);
            Assert.IsType<GlowEffectCommand>(owner.EditCommand);
        }

        /// The canvas manager reads data\Predefined\canvas.txt (lower-case "data") beside the program,
        /// here the test host's folder; a missing file shows a modal box.
        internal static void CopyCanvasTexture()
        {
            // The target folder uses the lower-case name the manager reads, while the source
            // beside the test assembly is "Data"; on a case-sensitive file system these are
            // different folders.
            string predefined = System.IO.Path.Combine(Application.StartupPath, "data", "Predefined");
            System.IO.Directory.CreateDirectory(predefined);
            string source = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Predefined", "canvas.txt");
            string target = System.IO.Path.Combine(predefined, "canvas.txt");
            // Copies only when the target is missing or its size differs, so repeated runs leave a
            // matching file alone.
            if (!System.IO.File.Exists(target) || new System.IO.FileInfo(target).Length != new System.IO.FileInfo(source).Length)
                System.IO.File.Copy(source, target, true);
        }

        [Fact]
        public void CanvasAddsTheTextureToEveryChannel()
        {
            // Must come before the filter runs, or the missing file would open a modal box and
            // stall Run.
            CopyCanvasTexture();
            // 130 columns reach past the 128 wide tile, so column 128 can be compared with column
            // 0.
            var grey = new Bitmap(130, 3, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(grey))
                g.Clear(Color.Gray);
            var owner = new Owner(grey);
            owner.ImageParam = new CanvasParams { depth = 8, direction = Directions.Up };
            owner.PrevImageParam = new CanvasParams();
            Bitmap b = owner.Run(() => new CanvasEffectManager(owner).CanvasEffect());
            // depth 8 adds twice the texture value (-3 or 3) to each channel; the tile repeats after 128.
            Each(b, c => { Assert.Equal(c.R, c.G); Assert.Equal(c.G, c.B); Assert.True(c.R == 128 - 6 || c.R == 128 + 6, c.ToString()); });
            Assert.Equal(b.GetPixel(0, 1), b.GetPixel(128, 1));
            Assert.IsType<CanvasEffectCommand>(owner.EditCommand);
        }
    }
}
