/*
 * Checks the vector drawing model and the bitmap filters through their public members. Pages hold
 * ordered layers and layers hold objects; selection, grouping, layer moves, cloning and binary
 * serialization are judged by positions and by rasterized pixels. RoundTrip sends an object
 * through BinaryFormatter and back, which is how saving and loading are tested, and Solid makes
 * filled 32-bit ARGB bitmaps as filter and image input. Pixel checks compare ToArgb values, so a
 * named colour equals the same ARGB read back from a bitmap. Expected numbers follow from the
 * arithmetic traced at each test.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using BrileTor.GraphicFilters;
using BrileTor.GraphicObjects;
using Xunit;

namespace BrileTor.Tests
{
    public class GraphicsTests
    {
        /// <summary>
        /// Position must be reset to 0 after writing, or Deserialize would start reading at the end
        /// of the stream. The result is a separate object graph, so assertions on it show which
        /// fields serialization keeps.
        /// </summary>
        static T RoundTrip<T>(T value)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// The caller owns and disposes the bitmap; Clear fills every pixel, alpha included, with
        /// the colour.
        /// </summary>
        static Bitmap Solid(int w, int h, Color color)
        {
            var b = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(color);
            return b;
        }

        [Fact]
        public void PageObjectsAreAddedSelectedMovedDeletedAndReadBack()
        {
            var page = new GraphicPage(new RectangleF(0, 0, 200, 100));
            var layer = new GraphicLayer();
            page.AddLayer(layer);
            var keep = new GraphicRectangle(new RectangleF(10, 10, 30, 20));
            var gone = new GraphicEllipse(new RectangleF(100, 50, 40, 30));
            layer.AddObject(keep);
            layer.AddObject(gone);

            // (120, 60) lies inside the ellipse's bounds, 100..140 by 50..80, and outside the
            // rectangle's, 10..40 by 10..30, so the hit must be the ellipse.
            GraphicObject hit = layer.HitTest(new PointF(120, 60));
            Assert.Same(gone, hit);
            // Selected by hand, as a click would select it; DeleteSelection must then remove the
            // object from its layer and empty the selection.
            hit.IsActive = true;
            page.SelectedObjects.Add(hit);

            // Move adds its offsets, so (10, 10) becomes (15, 15) with the 30 by 20 size kept, and
            // the round trip below must keep that.
            keep.Move(5, 5);
            page.DeleteSelection();
            Assert.Equal(1, layer.ObjectCount);
            Assert.Equal(0, page.SelectedObjectsCount);

            GraphicPage back = RoundTrip(page);
            Assert.Equal(page.Position, back.Position);
            Assert.Equal(1, back.LayerCount);
            GraphicObject read = back.GetLayerAt(0).GetObjectAt(0);
            Assert.IsType<GraphicRectangle>(read);
            Assert.Equal(new RectangleF(15, 15, 30, 20), read.Position);

            // On the loaded page, (15, 25) lies on the rectangle's left edge, x = 15, and is
            // black. (120, 60), where the deleted ellipse was, is white background.
            using (Bitmap bmp = back.Rasterize(200, 100, PixelFormat.Format32bppArgb))
            {
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(15, 25).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(120, 60).ToArgb());
            }
        }

        [Fact]
        public void GrayScaleInvertAndFlipGiveTheirPixels()
        {
            using (Bitmap b = Solid(4, 2, Color.FromArgb(200, 10, 50)))
            {
                // Invert maps each channel c to 255 - c: (10, 100, 250) becomes (245, 155, 5), and
                // every other pixel goes from (200, 10, 50) to (55, 245, 205).
                b.SetPixel(0, 0, Color.FromArgb(10, 100, 250));
                Assert.True(BitmapFilter.Invert(b));
                Assert.Equal(Color.FromArgb(245, 155, 5), b.GetPixel(0, 0));

                // A horizontal flip of the 4-pixel-wide row moves x = 0 to x = 3 and brings the
                // old x = 3 pixel to x = 0.
                Assert.True(BitmapFilter.Flip(b, true, false));
                Assert.Equal(Color.FromArgb(245, 155, 5), b.GetPixel(3, 0));
                Assert.Equal(Color.FromArgb(55, 245, 205), b.GetPixel(0, 0));

                // GrayScale sets all three channels to one value; for (245, 155, 5) the test
                // requires 165.
                Assert.True(BitmapFilter.GrayScale(b));
                Color c = b.GetPixel(3, 0);
                Assert.True(c.R == c.G && c.G == c.B);
                Assert.Equal(165, c.R);
            }
        }

        [Fact]
        public void DraggingTheTopLeftHandleScalesAboutTheBottomRightCorner()
        {
            var rect = new GraphicRectangle(new RectangleF(10, 10, 100, 50));
            // Dragging the top-left handle by (20, 10) moves that corner from (10, 10) to (30, 20)
            // while the bottom-right corner stays at (110, 60), giving 80 by 40. The stored
            // position is that rectangle grown by LineWidth on every side.
            rect.Resize(20, 10, RESIZE_BORDER.RB_TOPLEFT);
            Assert.Equal(RectangleF.Inflate(new RectangleF(30, 20, 80, 40), rect.LineWidth, rect.LineWidth), rect.Position);

            var page = new GraphicPage();
            // CursorCheck measures against SelectedBoundBox. (110, 60) is its bottom-right corner,
            // so the diagonal resize cursor and RB_BOTTOMRIGHT come back; the interior point (60,
            // 35) in Select mode resets border to RB_NONE.
            page.SelectedBoundBox = new Rectangle(10, 10, 100, 50);
            int border = 0;
            Assert.Equal(Cursors.SizeNWSE, page.CursorCheck(new PointF(110, 60), ref border, MOUSE_MODE.MM_OBJ_MOVE));
            Assert.Equal((int)RESIZE_BORDER.RB_BOTTOMRIGHT, border);
            page.CursorCheck(new PointF(60, 35), ref border, MOUSE_MODE.Select);
            Assert.Equal((int)RESIZE_BORDER.RB_NONE, border);
        }

        [Fact]
        public void ATurnedShapeIsHitWhereItTurnedTo()
        {
            // The bar is 100 by 10 with centre (50, 5). The assertions fit a turn about that
            // centre: after 90 degrees it spans x 45..55 and y -45..55, so (50, 40) is hit only
            // once turned, and (90, 5), on the unturned bar, is missed.
            var rect = new GraphicRectangle(new RectangleF(0, 0, 100, 10));
            Assert.False(rect.HitTest(new PointF(50, 40)));
            rect.Rotation = 90;
            Assert.True(rect.HitTest(new PointF(50, 40)));
            Assert.False(rect.HitTest(new PointF(90, 5)));
        }

        [Fact]
        public void CropImageCutsThePageToTheShapes()
        {
            // CropImage must cut the page down to the shapes layer's rectangle, 30 by 40. (15, 20)
            // of the cropped image is red because the source image is red everywhere.
            var page = new GraphicPage(new PointF(0, 0), new SizeF(100, 80));
            var image = new GraphicImage(Solid(100, 80, Color.Red));
            var imageLayer = new GraphicLayer();
            imageLayer.AddObject(image);
            page.AddLayer(imageLayer);
            var shapes = new GraphicLayer();
            shapes.AddObject(new GraphicRectangle(new RectangleF(20, 10, 30, 40)));
            page.AddLayer(shapes);

            GraphicPage cropped = page.CropImage();
            Assert.Equal(new SizeF(30, 40), cropped.Size);
            Bitmap bmp = ((GraphicImage)cropped.GetLayerAt(0).GetObjectAt(0)).Bitmap;
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(15, 20).ToArgb());
        }

        [Fact]
        public void ImageCropOfAScaledImageReturnsItsScale()
        {
            // The 200 by 100 bitmap is shown in a 100 by 50 frame, so the scale is 2. The crop
            // (50, 0, 100, 100) is met against the frame, leaving x 50..100 and y 0..50, which is
            // the new position. At scale 2 those 50 by 50 units make a 100 by 100 bitmap.
            var image = new GraphicImage(Solid(200, 100, Color.Blue));
            image.Position = new RectangleF(0, 0, 100, 50);
            float scale = 1;
            image.Crop(new Rectangle(50, 0, 100, 100), true, ref scale);
            Assert.Equal(2f, scale);
            Assert.Equal(new Size(100, 100), image.Bitmap.Size);
            Assert.Equal(new RectangleF(50, 0, 50, 50), image.Position);
        }

        [Fact]
        public void AnUndoCopyOfAPageDrawsItsLineArcAndText()
        {
            var page = new GraphicPage(new RectangleF(0, 0, 200, 100));
            var layer = new GraphicLayer();
            page.AddLayer(layer);
            layer.AddObject(new GraphicLine(new PointF(10, 90), new PointF(190, 90)));
            layer.AddObject(new GraphicArc(new RectangleF(20, 10, 100, 60), 0, 180));
            layer.AddObject(new GraphicText(new PointF(140, 10), "MMMM", new Font(FontFamily.GenericSansSerif, 20), Color.Black, 0));

            // The clone, not the page, is rasterized, so the clone must carry all three objects.
            // (100, 90) lies on the line along y = 90. (70, 70) is the lowest point of the arc in
            // bounds 20..120 by 10..70, because GDI+ sweeps 0 to 180 degrees clockwise from the
            // right through the bottom.
            GraphicPage copy = (GraphicPage)page.Clone();
            using (Bitmap bmp = copy.Rasterize(200, 100, PixelFormat.Format32bppArgb))
            {
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(100, 90).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(70, 70).ToArgb());
                bool text = false;
                // Any non-white pixel in the 60 by 30 box at the text's anchor counts, because the
                // glyph shapes depend on the installed sans-serif font.
                for (int x = 140; x < 200; x++)
                    for (int y = 10; y < 40; y++)
                        text |= bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
                Assert.True(text);
            }
        }

        [Fact]
        public void ACopyOfVerticalTextStaysVertical()
        {
            var text = new GraphicText(new PointF(10, 10), "MMMM", new Font(FontFamily.GenericSansSerif, 20), Color.Red, 0);
            text.VerticalText = true;
            // Clone must carry VerticalText along with the text and the colour.
            var copy = (GraphicText)text.Clone();
            Assert.True(copy.VerticalText);
            Assert.Equal("MMMM", copy.Text);
            Assert.Equal(Color.Red, copy.Color);
        }

        [Fact]
        public void MovingAGroupLeavesItsUndoCopyWhereItWas()
        {
            var page = new GraphicPage(new RectangleF(0, 0, 200, 100));
            var layer = new GraphicLayer();
            page.AddLayer(layer);
            var rect = new GraphicRectangle(new RectangleF(10, 10, 30, 20));
            layer.AddObject(rect);
            page.SelectedObjects.Add(rect);
            // GroupingSelected puts a group in the selected rectangle's place, so the path below
            // reads layer object 0 and then that group's object 0.
            page.GroupingSelected();

            GraphicPage copy = (GraphicPage)page.Clone();
            GraphicObject copied = ((GraphicGroup)copy.GetLayerAt(0).GetObjectAt(0)).GetObjectAt(0);
            RectangleF before = copied.Position;
            // Moving the live group by 100 must leave the object inside the cloned group where it
            // was, so Clone has to copy a group's children, not share them.
            layer.GetObjectAt(0).Move(100, 0);
            Assert.Equal(before, copied.Position);
        }

        [Fact]
        public void UngroupingKeepsAPlainObjectSelectedBesideTheGroup()
        {
            var page = new GraphicPage(new RectangleF(0, 0, 200, 100));
            var layer = new GraphicLayer();
            page.AddLayer(layer);
            layer.AddObject(new GraphicRectangle(new RectangleF(10, 10, 30, 20)));
            page.SelectedObjects.Add(layer.GetObjectAt(0));
            page.GroupingSelected();
            var plain = new GraphicEllipse(new RectangleF(100, 50, 40, 30));
            layer.AddObject(plain);

            // The selection holds the group and the plain ellipse. Afterwards the ellipse is at
            // index 0 and the group's rectangle at index 1, two objects in all: the group is
            // removed and its child ends up after the ellipse.
            page.SelectedObjects.Add(layer.GetObjectAt(0));
            page.SelectedObjects.Add(plain);
            page.UngroupingSelected();
            Assert.Equal(2, layer.ObjectCount);
            Assert.Same(plain, layer.GetObjectAt(0));
            Assert.IsType<GraphicRectangle>(layer.GetObjectAt(1));
        }

        [Fact]
        public void MovingTheFirstLayerBackOrTheLastForwardKeepsIt()
        {
            var page = new GraphicPage(new RectangleF(0, 0, 200, 100));
            var first = new GraphicLayer();
            var middle = new GraphicLayer();
            var last = new GraphicLayer();
            page.AddLayer(first);
            page.AddLayer(middle);
            page.AddLayer(last);

            // With layer 0 active, moving it back one step or to the back has nothing to do; it
            // must neither drop nor reorder layers or change the active one. The same holds below
            // for the last layer moved forward.
            page.ActiveLayerNumber = 0;
            page.MoveLayerBack();
            page.MoveLayerToBack();
            Assert.Equal(3, page.LayerCount);
            Assert.Same(first, page.GetLayerAt(0));
            Assert.Same(first, page.GetCurrentLayer());

            page.ActiveLayerNumber = 2;
            page.MoveLayerForward();
            Assert.Equal(3, page.LayerCount);
            Assert.Same(last, page.GetLayerAt(2));
            Assert.Same(last, page.GetCurrentLayer());

            // From index 2, MoveLayerToBack gives last, first, middle, and the active layer
            // follows the moved one. MoveLayerToFront then returns it to index 2.
            page.MoveLayerToBack();
            Assert.Same(last, page.GetLayerAt(0));
            Assert.Same(first, page.GetLayerAt(1));
            Assert.Same(last, page.GetCurrentLayer());

            page.MoveLayerToFront();
            Assert.Same(last, page.GetLayerAt(2));
            Assert.Same(last, page.GetCurrentLayer());
        }

        [Fact]
        public void AnActiveLayerIsReportedByItsOwnMode()
        {
            var page = new GraphicPage(new RectangleF(0, 0, 200, 100));
            var raster = new GraphicLayer();
            var mask = new GraphicLayer();
            raster.LayerMode = LayerMode.RASTER;
            mask.LayerMode = LayerMode.MASK;
            page.AddLayer(raster);
            page.AddLayer(mask);

            // Both layers exist in both halves of the test, so each answer has to come from the
            // mode of the layer whose IsActive is set, not from which modes the page contains.
            raster.IsActive = true;
            mask.IsActive = false;
            Assert.True(page.HasActiveRasterLayer());
            Assert.False(page.HasActiveMaskLayer());

            raster.IsActive = false;
            mask.IsActive = true;
            Assert.True(page.HasActiveMaskLayer());
            Assert.False(page.HasActiveRasterLayer());
        }

        [Fact]
        public void ALayerInsertedBeforeAnotherLandsRightBeforeIt()
        {
            var page = new GraphicPage(new RectangleF(0, 0, 200, 100));
            var first = new GraphicLayer();
            var second = new GraphicLayer();
            page.AddLayer(first);
            page.AddLayer(second);

            var before = new GraphicLayer();
            // Before the first layer, the new one lands at index 0, making before, first, second.
            // Inserting middle before second, then at index 2, puts middle at 2 and pushes second
            // to 3.
            page.InsertLayerBefore(before, first);
            Assert.Equal(3, page.LayerCount);
            Assert.Same(before, page.GetLayerAt(0));

            var middle = new GraphicLayer();
            page.InsertLayerBefore(middle, second);
            Assert.Same(middle, page.GetLayerAt(2));
            Assert.Same(second, page.GetLayerAt(3));
        }

        [Fact]
        public void ANewLayerGoesRightBeforeOrAfterTheActiveLayer()
        {
            var page = new GraphicPage(new RectangleF(0, 0, 200, 100));
            var a = new GraphicLayer();
            var b = new GraphicLayer();
            var c = new GraphicLayer();
            page.AddLayer(a);
            page.AddLayer(b);
            page.AddLayer(c);

            // Index 1 holds b. Before inserts at 1, giving a, before, b, c. With index 2, still b,
            // After inserts at 3 and pushes c to 4.
            page.ActiveLayerNumber = 1;
            var before = new GraphicLayer();
            page.InsertNewLayer(before, InsertMode.Before);
            Assert.Same(before, page.GetLayerAt(1));
            Assert.Same(b, page.GetLayerAt(2));

            page.ActiveLayerNumber = 2;
            var after = new GraphicLayer();
            page.InsertNewLayer(after, InsertMode.After);
            Assert.Same(b, page.GetLayerAt(2));
            Assert.Same(after, page.GetLayerAt(3));
            Assert.Same(c, page.GetLayerAt(4));
        }

        [Fact]
        public void RotatedTextIsDrawnTurnedAndHitWhereItIsDrawn()
        {
            // Anchored at (100, 100) and turned 90 degrees, the text's box is expected to reach
            // left of the anchor by its Height and down by its Width. So ink is looked for in x
            // 60..99, y 100..199, the box's centre must hit, and the unturned box's centre must
            // miss.
            var text = new GraphicText(new PointF(100, 100), "MMMM", new Font(FontFamily.GenericSansSerif, 20), Color.Black, 90);
            using (Bitmap bmp = Solid(300, 300, Color.White))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    text.Draw(g);
                bool turned = false;
                for (int x = 60; x < 100; x++)
                    for (int y = 100; y < 200; y++)
                        turned |= bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
                Assert.True(turned);
            }
            Assert.True(text.HitTest(new PointF(100 - text.Height / 2, 100 + text.Width / 2)));
            Assert.False(text.HitTest(new PointF(100 + text.Width / 2, 100 + text.Height / 2)));
        }

        [Fact]
        public void FillStrokeTextAndRegionSettingsSurviveSavingAndLoading()
        {
            var rect = new GraphicRectangle(new RectangleF(10, 10, 30, 20));
            // Each fill and line brush setting gets a non-default value, so the round trip shows
            // that every one of them is serialized.
            rect.UseFillBrushAngle = true;
            rect.FillBrushAngle = 45;
            rect.FillBlendPositions.Add(0.25f);
            rect.FillLinearGradientMode = LinearGradientMode.Vertical;
            rect.FillPathGradientMode = PathGradientMode.ELLIPTICAL;
            rect.FillTexture = Solid(2, 2, Color.Red);
            rect.WrapMode = WrapMode.Clamp;
            rect.LineBrushAngle = 30;
            rect.LineTexture = Solid(2, 2, Color.Blue);

            var text = new GraphicText(new PointF(10, 10), "MMMM", new Font(FontFamily.GenericSansSerif, 20), Color.Red, 0);
            text.VerticalText = true;
            // A 10 by 10 square with CombineMode.Exclude; drawing this region must cut that square
            // out of the Graphics clip.
            var path = new GraphicsPath();
            path.AddRectangle(new RectangleF(0, 0, 10, 10));
            var region = new GraphicRegion(path, CombineMode.Exclude);

            var page = new GraphicPage(new RectangleF(0, 0, 200, 100));
            var layer = new GraphicLayer();
            page.AddLayer(layer);
            layer.AddObject(rect);
            layer.AddObject(text);
            layer.AddObject(region);
            GraphicLayer back = RoundTrip(page).GetLayerAt(0);

            var r = (GraphicRectangle)back.GetObjectAt(0);
            Assert.True(r.UseFillBrushAngle);
            Assert.Equal(45f, r.FillBrushAngle);
            Assert.Equal(0.25f, r.FillBlendPositions[0]);
            Assert.Equal(LinearGradientMode.Vertical, r.FillLinearGradientMode);
            Assert.Equal(PathGradientMode.ELLIPTICAL, r.FillPathGradientMode);
            Assert.Equal(Color.Red.ToArgb(), r.FillTexture.GetPixel(1, 1).ToArgb());
            Assert.Equal(WrapMode.Clamp, r.WrapMode);
            Assert.Equal(30f, r.LineBrushAngle);
            Assert.Equal(Color.Blue.ToArgb(), r.LineTexture.GetPixel(1, 1).ToArgb());

            using (Bitmap bmp = Solid(200, 100, Color.White))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                text.Draw(g);
                // Resized by its own width on the right-centre handle; the loaded copy and the
                // cloned copy must report the same size as this resized text.
                text.Resize(text.Width, 0, RESIZE_BORDER.RB_RIGHTCENTER);
                text.Draw(g);
                var loaded = (GraphicText)RoundTrip(text);
                var copy = (GraphicText)text.Clone();
                loaded.Draw(g);
                copy.Draw(g);
                Assert.True(loaded.VerticalText);
                Assert.Equal(text.Position.Size, loaded.Position.Size);
                Assert.Equal(text.Position.Size, copy.Position.Size);

                // The region draws by changing the clip, so a black fill over the whole bitmap
                // afterwards leaves the excluded square white at (5, 5) and paints (50, 50) black.
                g.Clear(Color.White);
                g.SetClip(new Rectangle(0, 0, 200, 100));
                back.GetObjectAt(2).Draw(g);
                g.FillRectangle(Brushes.Black, 0, 0, 200, 100);
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(5, 5).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(50, 50).ToArgb());
            }
        }

        [Fact]
        public void ALoadedImageIsFittedToANewFrame()
        {
            // After deserialization, Regenerate into a 20 by 10 frame, half the 40 by 20 source,
            // must rebuild the bitmap at the frame's size with its red kept.
            GraphicImage image = RoundTrip(new GraphicImage(Solid(40, 20, Color.Red)));
            image.Regenerate(new RectangleF(0, 0, 20, 10), false, false);
            Assert.Equal(new Size(20, 10), image.Bitmap.Size);
            Assert.Equal(Color.Red.ToArgb(), image.Bitmap.GetPixel(10, 5).ToArgb());
        }

        [Fact]
        public void ClipboardDataCarriesCopiesOfTheSelectedObjects()
        {
            var list = new System.Collections.ArrayList();
            list.Add(new GraphicRectangle(new RectangleF(1, 2, 3, 4)));
            // The clipboard wrapper has to survive serialization with its one object and that
            // object's position intact.
            GraphicData back = RoundTrip(new GraphicData(list));
            Assert.Equal(1, back.ObjectList.Count);
            Assert.Equal(new RectangleF(1, 2, 3, 4), ((GraphicObject)back.ObjectList[0]).Position);
        }

        [Fact]
        public void HistogramCountsAndLevelsMapInputsToOutputs()
        {
            using (Bitmap b = Solid(4, 1, Color.FromArgb(200, 10, 50)))
            {
                b.SetPixel(0, 0, Color.FromArgb(0, 0, 255));
                // Over a 4 by 1 bitmap, three pixels have red 200 and the fourth is (0, 0, 255);
                // the value channel must count all four between 200 and 255.
                var hist = new Histogram(b, 4);
                hist.Calculate();
                Assert.Equal(3, hist.values[(int)HistogramChannel.HISTOGRAM_RED, 200]);
                Assert.Equal(4, hist.GetCount(HistogramChannel.HISTOGRAM_VALUE, 200, 255));
            }

            // Only index 1 of the level arrays is set. The input range 10..210 is stretched onto
            // 0..255, so its midpoint 110 maps to 127.5, rounded to 128, and 5, below the low
            // input, clips to 0. Reset puts the high input back to 255.
            var levels = new LevelParam();
            levels.low_input[1] = 10;
            levels.high_input[1] = 210;
            levels.CalculateTransfers();
            Assert.Equal(128, levels.input[1, 110]);
            Assert.Equal(0, levels.input[1, 5]);
            levels.Reset();
            Assert.Equal(255, levels.high_input[1]);
        }

        [Fact]
        public void FlattenBlendsALayerByItsOpacityAtItsOffset()
        {
            // The bottom layer is 4 by 4 white. The top layer is 2 by 2 black at x offset 2,
            // covering x 2..3 and y 0..1, at half opacity. (1, 1) is outside it and stays white;
            // (3, 1) blends to 255 * 0.5, which gives 128 red; (3, 3) is below it and stays white.
            var image = new LayeredImage(4, 4);
            image.Layers.Add().Clear(Color.White);
            Layer top = image.Layers.Add(2, 2);
            top.Clear(Color.Black);
            top.OffsetX = 2;
            top.Opacity = 0.5;
            using (FastBitmap flat = image.Flatten())
            {
                Assert.Equal(Color.White.ToArgb(), flat.GetPixel(1, 1).ToArgb());
                Color mid = flat.GetPixel(3, 1);
                Assert.Equal(128, mid.R);
                Assert.Equal(Color.White.ToArgb(), flat.GetPixel(3, 3).ToArgb());
            }
        }
            [Fact]
        public void LevelFiltersMoveChannelsAndRefuseOutOfRangeArguments()
        {
            // Brightness 50 turns 100 into 150, and Contrast 100 then takes it to 218. Gamma with
            // a 0 first factor returns false and leaves the pixels as they were. Color adds -18,
            // 0, 37 to 218, giving (200, 218, 255). Monochrome with 0.5 returns a new bitmap,
            // disposed here, in which these light pixels become white.
            using (Bitmap b = Solid(3, 3, Color.FromArgb(100, 100, 100)))
            {
                Assert.True(BitmapFilter.Brightness(b, 50));
                Assert.Equal(150, b.GetPixel(1, 1).R);
                Assert.True(BitmapFilter.Contrast(b, 100));
                Assert.Equal(218, b.GetPixel(1, 1).G);
                Assert.False(BitmapFilter.Gamma(b, 0, 1, 1));
                Assert.True(BitmapFilter.Color(b, -18, 0, 37));
                Assert.Equal(Color.FromArgb(200, 218, 255), b.GetPixel(1, 1));
                using (Bitmap mono = BitmapFilter.Monochrome(b, 0.5f))
                    Assert.Equal(Color.White.ToArgb(), mono.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void BlurKeepsFlatAreasAndEdgeDetectionFindsOnlyTheStep()
        {
            // The image is black in x 0..3 and white in x 4..7, so the only step lies between
            // columns 3 and 4.
            using (Bitmap b = Solid(8, 8, Color.Black))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.FillRectangle(Brushes.White, 4, 0, 4, 8);
                Bitmap edges = (Bitmap)b.Clone();
                // Runs on a clone so b stays intact for the blur. Flat black at (1, 4) stays 0 and
                // the first white column becomes 255; the call with 9 as its first argument
                // returns false.
                Assert.True(BitmapFilter.EdgeDetectConvolution(edges, 1, 50));
                Assert.Equal(0, edges.GetPixel(1, 4).R);
                Assert.Equal(255, edges.GetPixel(4, 4).R);
                Assert.False(BitmapFilter.EdgeDetectConvolution(edges, 9, 50));

                // Pixels far from the step stay flat. At x = 3, the last black column, the
                // expected value is 255 * 4 / 16, which is 63 in integer arithmetic.
                BitmapFilter.GaussianBlur(b, 4);
                Assert.Equal(0, b.GetPixel(1, 4).R);
                Assert.Equal(255, b.GetPixel(6, 4).R);
                Assert.Equal(255 * 4 / 16, b.GetPixel(3, 4).R);
            }
        }
    }
}
