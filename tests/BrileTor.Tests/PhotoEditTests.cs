using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.PhotoDialog;
using Xunit;

namespace BrileTor.Tests
{
    /// The photo-edit dialogs of 013, driven behind their licence check: the form is built and
    /// its handle made, but it is never shown, so Load (and PhotoValidate) does not run.
    public class PhotoEditTests
    {
        /// A 120x80 photo: a left-to-right gray gradient with a saturated red spot (an eye) at
        /// 20..30, 20..30.
        static Bitmap Photo()
        {
            Bitmap bmp = new Bitmap(120, 80);
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    int v = 40 + x * 160 / bmp.Width;
                    bmp.SetPixel(x, y, (x >= 20 && x < 30 && y >= 20 && y < 30) ? Color.FromArgb(220, 30, 30) : Color.FromArgb(v, (v + y) % 256, 255 - v));
                }
            return bmp;
        }

        static T Open<T>(Bitmap photo) where T : ProgressForm
        {
            T form = (T)Activator.CreateInstance(typeof(T), photo, null, 0);
            IntPtr h = form.Handle;
            return form;
        }

        static object Field(object o, string name)
        {
            Type t = o.GetType();
            while (t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) == null)
                t = t.BaseType; // PhotoHSLEditForm's controls are PhotoAdvanceEditForm's
            return t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static void Call(Form form, string handler, EventArgs e)
        {
            Type t = form.GetType();
            while (t.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic) == null)
                t = t.BaseType;
            MethodInfo m = t.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            m.Invoke(form, new object[] { form, e });
        }

        static void Click(Form form, string handler)
        {
            Call(form, handler, EventArgs.Empty);
        }

        static bool Enabled(Form form, string button)
        {
            return ((Control)Field(form, button)).Enabled;
        }

        /// Pumps the form's messages until the background filter has ended (its DoEnd puts the
        /// command into the form's undo history), at most 20 seconds.
        static void WaitForUndo(Form form)
        {
            BrileTor.ApplicationFramework.Documents.CommandManager commands = (BrileTor.ApplicationFramework.Documents.CommandManager)Field(form, "commandManager");
            DateTime stop = DateTime.Now.AddSeconds(60);
            while (!commands.Undoable && DateTime.Now < stop)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(commands.Undoable, "the edit did not finish");
        }

        static Bitmap AfterBitmap(ProgressForm form)
        {
            return ((GraphicImage)form.AfterPage.GetLayerAt(0).GetObjectAt(0)).Bitmap;
        }

        /// Closes the form the way OK does (Closing, then Closed) and returns its Result.
        static Bitmap Close(Form form)
        {
            typeof(Form).GetMethod("OnClosing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new CancelEventArgs() });
            Bitmap result = (Bitmap)form.GetType().GetProperty("Result").GetValue(form, null);
            // Closed stops the glow form's buffered file logger, whose flushing thread keeps the process alive.
            typeof(Form).GetMethod("OnClosed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
            form.Dispose();
            return result;
        }

        [Fact]
        public void CropCutsThePhotoToTheRectangleWithUndoRedoAndResult()
        {
            PhotoCropForm form = Open<PhotoCropForm>(Photo());
            GraphicRectangle rect = new GraphicRectangle(new RectangleF(10, 10, 50, 40));
            form.AfterPage.GetLayerAt(1).AddObject(rect);

            Click(form, "xpButtonCrop_Click");
            Assert.Equal(new Size(50, 40), AfterBitmap(form).Size);
            Assert.Equal(Photo().GetPixel(20, 20).ToArgb(), AfterBitmap(form).GetPixel(10, 10).ToArgb());

            Click(form, "xpButtonUndo_Click");
            Assert.Equal(new Size(120, 80), AfterBitmap(form).Size);
            Click(form, "xpButtonRedo_Click");
            Assert.Equal(new Size(50, 40), AfterBitmap(form).Size);

            Assert.Equal(new Size(50, 40), Close(form).Size);
        }

        /// Each filter dialog runs its manager on a worker thread; when it ends, the after view
        /// holds the changed photo, Undo gives back the photo, Redo the change, and Result is the
        /// photo shown. Dialogs that apply on a value change get that value instead of a click.
        [Theory]
        [InlineData(typeof(PhotoSharpenForm), "xpButtonSharpen_Click", 0)]
        [InlineData(typeof(PhotoDespeckleForm), "xpButtonDespeckle_Click", 0)]
        [InlineData(typeof(PhotoOilPaintEffectForm), "xpButtonApplyOilPainting_Click", 0)]
        [InlineData(typeof(PhotoShadowForm), "xpButtonAddShadow_Click", 0)]
        [InlineData(typeof(PhotoAutoFixForm), "xpButtonAutoContrast_Click", 0)]
        [InlineData(typeof(PhotoAutoFixForm), "xpButtonAutoColor_Click", 0)]
        [InlineData(typeof(PhotoAutoFixForm), "xpButtonHSVStretch_Click", 0)]
        [InlineData(typeof(PhotoLevelEditForm), "xpButtonAutoLevel_Click", 0)]
        [InlineData(typeof(PhotoColorConvertForm), "xpButtonSepia_Click", 0)]
        [InlineData(typeof(PhotoColorEditForm), "xpButtonGrayScale_Click", 0)]
        [InlineData(typeof(PhotoColorBalanceForm), "nudRed", 60)]
        [InlineData(typeof(PhotoGeneralFixForm), "nudBrightness", 40)]
        [InlineData(typeof(PhotoBasicEditForm), "xpButtonAutoContrast_Click", 0)]
        [InlineData(typeof(PhotoAdvanceEditForm), "xpButtonDespeckle_Click", 0)]
        [InlineData(typeof(PhotoLightingEffectForm), "nudRed", 60)]
        [InlineData(typeof(PhotoGlowEffectForm), "xpButtonApplyGlowEffect_Click", 0)]
        [InlineData(typeof(PhotoCanvasEffectForm), "xpButtonApplyCanvas_Click", 0)]
        [InlineData(typeof(PhotoArtisticEffectForm), "xpButtonApplyCanvas_Click", 0)]
        public void FilterDialogChangesThePhotoWithUndoRedoAndResult(Type formType, string apply, int value)
        {
            FilterManagerTests.CopyCanvasTexture();
            Bitmap photo = Photo();
            ProgressForm form = (ProgressForm)Activator.CreateInstance(formType, photo, null, 0);
            IntPtr h = form.Handle;
            int before = AfterBitmap(form).GetPixel(60, 40).ToArgb();

            if (value != 0)
                ((NumericUpDown)Field(form, apply)).Value = value;
            else
                Click(form, apply);
            WaitForUndo(form);
            Bitmap after = (Bitmap)AfterBitmap(form).Clone();
            Assert.False(SamePixels(photo, after), "the photo did not change");

            Click(form, "xpButtonUndo_Click");
            Assert.Equal(before, AfterBitmap(form).GetPixel(60, 40).ToArgb());
            Click(form, "xpButtonRedo_Click");
            Assert.True(SamePixels(after, AfterBitmap(form)));

            Assert.True(SamePixels(after, Close(form)));
        }

        static bool SamePixels(Bitmap a, Bitmap b)
        {
            if (a.Size != b.Size)
                return false;
            for (int y = 0; y < a.Height; y += 3)
                for (int x = 0; x < a.Width; x += 3)
                    if (a.GetPixel(x, y).ToArgb() != b.GetPixel(x, y).ToArgb())
                        return false;
            return true;
        }

        /// Red eye is removed inside the rectangle drawn on the tool layer only: the red spot
        /// loses its red, a pixel outside the rectangle keeps its colour.
        [Fact]
        public void RedEyeRemovesRedInsideTheRectangleOnly()
        {
            PhotoRedEyeForm form = Open<PhotoRedEyeForm>(Photo());
            form.AfterPage.GetLayerAt(1).AddObject(new GraphicRectangle(new RectangleF(15, 15, 20, 20)));

            Click(form, "xpButtonRedEye_Click");
            WaitForUndo(form);
            Color eye = AfterBitmap(form).GetPixel(25, 25);
            Assert.True(eye.R < 150 && eye.G == 30, "red eye kept: " + eye);
            Assert.Equal(Photo().GetPixel(60, 40).ToArgb(), AfterBitmap(form).GetPixel(60, 40).ToArgb());
            form.Dispose();
        }

        /// The artistic dialog opens on its canvas pane; its oil painting runs once the user opens
        /// the oil pane, which makes the previous parameters oil ones (the worker casts them).
        [Fact]
        public void ArtisticOilPaintingRunsFromItsOwnPane()
        {
            PhotoArtisticEffectForm form = Open<PhotoArtisticEffectForm>(Photo());
            var bar = (TD.Eyefinder.NavigationBar)Field(form, "EyefinderEdit");
            bar.SelectedPane = (TD.Eyefinder.NavigationPane)Field(form, "navPaneOilPaitingEffect");
            Click(form, "xpButtonApplyOilPainting_Click");
            WaitForUndo(form);
            Assert.False(SamePixels(Photo(), AfterBitmap(form)), "the photo did not change");
            Close(form);
        }
    

        /// Drags the mouse on a viewer from one page point to another, through the viewer's own
        /// mouse handlers (page points are turned into the viewer's client points first).
        static void Drag(PhotoViewer viewer, PointF from, PointF to)
        {
            PointF[] pts = new PointF[] { from, new PointF((from.X + to.X) / 2, (from.Y + to.Y) / 2), to, to };
            using (System.Drawing.Drawing2D.Matrix m = (System.Drawing.Drawing2D.Matrix)typeof(PhotoViewer).GetMethod("PageTransform", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewer, null))
                m.TransformPoints(pts);
            string[] handlers = { "OnMouseDown", "OnMouseMove", "OnMouseMove", "OnMouseUp" };
            for (int i = 0; i < 4; i++)
                typeof(PhotoViewer).GetMethod(handlers[i], BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewer,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(pts[i].X), (int)Math.Round(pts[i].Y), 0) });
        }

        /// The clone tool lifts a patch round the point pressed in the after view and drops it
        /// where the mouse is let go; Apply flattens it into the photo, Undo gives the photo back.
        [Fact]
        public void CloneCopiesTheRedSpotToWhereTheMouseDropsItAndUndoRestores()
        {
            Bitmap photo = Photo();
            PhotoCloneForm form = Open<PhotoCloneForm>(photo);
            Call(form, "PhotoEditForm_Load", EventArgs.Empty);
            Drag((PhotoViewer)Field(form, "photoViewerAfter"), new PointF(25, 25), new PointF(85, 45));
            Click(form, "xpButtonApplyClone_Click");
            WaitForUndo(form);
            Color target = AfterBitmap(form).GetPixel(85, 45);
            Assert.True(target.R > 180 && target.G < 80, "no red spot cloned: " + target);
            Assert.Equal(photo.GetPixel(25, 25).ToArgb(), AfterBitmap(form).GetPixel(25, 25).ToArgb());
            Assert.Equal(photo.GetPixel(5, 75).ToArgb(), AfterBitmap(form).GetPixel(5, 75).ToArgb());

            Click(form, "xpButtonUndo_Click");
            Assert.Equal(photo.GetPixel(85, 45).ToArgb(), AfterBitmap(form).GetPixel(85, 45).ToArgb());
            Click(form, "xpButtonRedo_Click");
            Bitmap redone = (Bitmap)AfterBitmap(form).Clone();
            Assert.True(SamePixels(redone, Close(form)));
        }
    

        /// The colour dialog's levels: the input black point typed as 100 in its box and
        /// Adjust Level applied turn every channel value under 100 black, in the after view and
        /// in Result.
        [Fact]
        public void ColorEditLevelsMakeValuesUnderTheBlackPointBlack()
        {
            PhotoColorEditForm form = Open<PhotoColorEditForm>(Photo());
            Call(form, "PhotoEditForm_Load", EventArgs.Empty);
            ((NumericUpDown)Field(form, "numericUpDownBlack")).Value = 100;    // typed, not dragged
            Click(form, "xpButtonAdjustLevel_Click");
            WaitForUndo(form);
            Assert.Equal(0, AfterBitmap(form).GetPixel(2, 10).R); // red 41
            Assert.InRange(AfterBitmap(form).GetPixel(100, 10).R, 118, 122); // red 173: (173 - 100) * 255 / 155
            Bitmap result = Close(form);
            Assert.Equal(0, result.GetPixel(2, 10).R);
            Assert.InRange(result.GetPixel(100, 10).R, 118, 122);
        }

        /// The levels dialog's black point typed in its box (not dragged) is what Adjust Level
        /// applies: red 42 under the black point 100 turns black.
        [Fact]
        public void LevelsApplyATypedBlackPoint()
        {
            PhotoLevelEditForm form = Open<PhotoLevelEditForm>(Photo());
            ((NumericUpDown)Field(form, "numericUpDownBlack")).Value = 100;
            Click(form, "xpButtonAdjustLevel_Click");
            WaitForUndo(form);
            Assert.Equal(0, Close(form).GetPixel(2, 10).R);
        }

        /// A typed gamma puts the levels' middle marker between the black and white points:
        /// gamma 2 with black 100 and white 255 sits at 100 + 77.5 - 7.75.
        [Fact]
        public void LevelsPlaceATypedGammaBetweenTheBlackAndWhitePoints()
        {
            PhotoLevelEditForm form = Open<PhotoLevelEditForm>(Photo());
            ((NumericUpDown)Field(form, "numericUpDownBlack")).Value = 100;
            ((NumericUpDown)Field(form, "numericUpDownGamma")).Value = 2;
            Assert.Equal(169, ((BrileTor.ExtendedInterface.RangeTrackBar)Field(form, "rangeTrackBarInput")).RangeMedian);
            form.Dispose();
        }
    

        /// Sets a range bar of the form the way a drag does (the value, RangeChanging, then
        /// RangeChanged) and pumps messages until the after view's red spot passes the check and
        /// the worker has ended.
        static void DragRange(ProgressForm form, string bar, int value, Func<Color, bool> spot)
        {
            ((BrileTor.ExtendedInterface.RangeTrackBar)Field(form, bar)).RangeMinimum = value;
            Click(form, bar + "_RangeChanging");
            Click(form, bar + "_RangeChanged");
            DateTime stop = DateTime.Now.AddSeconds(20);
            while (!(spot(AfterBitmap(form).GetPixel(25, 25)) && !form.IsThreadRunning) && DateTime.Now < stop)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(spot(AfterBitmap(form).GetPixel(25, 25)), bar + " gave " + AfterBitmap(form).GetPixel(25, 25));
        }

        /// The HSL dialog 009 and 010 open: hue +120 turns the red spot (220,30,30) green, then
        /// saturation -50 and lightness -50 are added to it: HSL (120, 0.38, 0.25) is
        /// (39,86,39), in the after view and in Result.
        [Fact]
        public void HSLEditTurnsHueThenSaturationAndLightnessIntoResult()
        {
            PhotoHSLEditForm form = Open<PhotoHSLEditForm>(Photo());
            DragRange(form, "rangeTrackBarHue", 120, c => c.G > 200 && c.R < 40);
            DragRange(form, "rangeTrackBarSaturation", -50, c => c.R > 70 && c.G < 180);
            DragRange(form, "rangeTrackBarLightness", -50, c => c.G < 100);

            Color spot = Close(form).GetPixel(25, 25);
            Assert.InRange(spot.R, 36, 42);
            Assert.InRange(spot.G, 83, 89);
            Assert.InRange(spot.B, 36, 42);
        }
    

        /// The canvas's own drawing: on the crop dialog's After tab with the rectangle tool, a
        /// mouse drag draws the selection rectangle, which enables Crop and is what it cuts to.
        [Fact]
        public void MouseDragOnTheCanvasDrawsTheSelectionTheCropCutsTo()
        {
            PhotoCropForm form = Open<PhotoCropForm>(Photo());
            ((TabControl)Field(form, "tabControlEditPhoto")).SelectedTab = (TabPage)Field(form, "tabPageAfter");
            ((RadioButton)Field(form, "radioButtonRectangle")).Checked = true;
            PhotoViewer viewer = (PhotoViewer)Field(form, "photoViewerAfter");
            Drag(viewer, new PointF(10, 10), new PointF(60, 50));

            Assert.Equal(new Rectangle(10, 10, 50, 40), viewer.SelectionRectangle);
            Assert.True(Enabled(form, "xpButtonCrop"));
            Click(form, "xpButtonCrop_Click");
            // The rectangle is in page fractions of a screen pixel; the crop takes its ceiling.
            Assert.InRange(AfterBitmap(form).Width, 50, 51);
            Assert.InRange(AfterBitmap(form).Height, 40, 41);
            form.Dispose();
        }
    

        /// Clicks a variation thumbnail and pumps until the after view has the change and the
        /// thumbnails are made again from it.
        static void PickVariation(PhotoVariationForm form, string panel)
        {
            object thumbnail = Field(form, "bitmapNormal");
            Click(form, panel);
            DateTime stop = DateTime.Now.AddSeconds(20);
            while ((Field(form, "bitmapNormal") == thumbnail || form.IsThreadRunning) && DateTime.Now < stop)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.NotSame(thumbnail, Field(form, "bitmapNormal"));
        }

        /// Variations opened on a fresh photo, its thumbnails made; before is the photo's pixel
        /// at 60,40.
        static PhotoVariationForm OpenVariations(out Color before)
        {
            Bitmap photo = Photo();
            PhotoVariationForm form = Open<PhotoVariationForm>(photo);
            PickVariation(form, "PhotoVariationForm_Load");
            before = photo.GetPixel(60, 40);
            return form;
        }

        /// Variations: clicking More Red makes the photo redder (only red), clicking Lighter then
        /// makes it lighter too; the after view and Result show both.
        [Fact]
        public void VariationsMoreRedThenLighterReachTheAfterViewAndResult()
        {
            Color before;
            PhotoVariationForm form = OpenVariations(out before);

            PickVariation(form, "panelMoreRed_Click");
            Color red = AfterBitmap(form).GetPixel(60, 40);
            Assert.True(red.R > before.R && red.G <= before.G && red.B <= before.B, before + " to " + red);

            PickVariation(form, "panelLighter_Click");
            Color lighter = AfterBitmap(form).GetPixel(60, 40);
            Assert.True(lighter.R > red.R && lighter.G > red.G && lighter.R - lighter.G > before.R - before.G, red + " to " + lighter);
            Assert.Equal(lighter.ToArgb(), Close(form).GetPixel(60, 40).ToArgb());
        }

        /// Variations: a colour click works on the after view, so clicking Lighter then More
        /// Green keeps the photo lighter, and after Revert, More Green brings back no red from a
        /// More Red clicked before it.
        [Fact]
        public void VariationsColourClickKeepsEarlierClicksAndNothingFromBeforeRevert()
        {
            Color before;
            PhotoVariationForm form = OpenVariations(out before);

            PickVariation(form, "panelLighter_Click");
            PickVariation(form, "panelMoreGreen_Click");
            Color green = AfterBitmap(form).GetPixel(60, 40);
            Assert.True(green.R > before.R && green.G > before.G && green.B > before.B, before + " to " + green);

            PickVariation(form, "panelMoreRed_Click");
            PickVariation(form, "xpButtonRevert_Click");
            PickVariation(form, "panelMoreGreen_Click");
            Color reverted = AfterBitmap(form).GetPixel(60, 40);
            Assert.True(reverted.R == before.R && reverted.G > before.G && reverted.B == before.B, before + " to " + reverted);
            Close(form);
        }

        /// Variations of a photo without a before image: clicking the Normal thumbnail after More
        /// Red puts the photo back as it came.
        [Fact]
        public void VariationsNormalPutsBackThePhotoAsItCame()
        {
            Color before;
            PhotoVariationForm form = OpenVariations(out before);

            PickVariation(form, "panelMoreRed_Click");
            PickVariation(form, "panelNormal_Click");
            Assert.Equal(before.ToArgb(), AfterBitmap(form).GetPixel(60, 40).ToArgb());
            Close(form);
        }
    

        /// The basic edit dialog's red eye pane puts a selection rectangle at a quarter of the
        /// photo (30,20 30x20); dragged by the mouse over the eye, Red Eye clears the red there.
        [Fact]
        public void BasicEditRedEyeWorksInTheRectangleTheMouseMovedOverTheEye()
        {
            PhotoBasicEditForm form = Open<PhotoBasicEditForm>(Photo());
            ((TabControl)Field(form, "tabControlEditPhoto")).SelectedTab = (TabPage)Field(form, "tabPageAfter");
            ((TD.Eyefinder.NavigationBar)Field(form, "EyefinderEdit")).SelectedPane = (TD.Eyefinder.NavigationPane)Field(form, "navPaneRedEye");
            PhotoViewer viewer = (PhotoViewer)Field(form, "photoViewerAfter");
            Drag(viewer, new PointF(40, 30), new PointF(20, 25));
            Assert.Equal(new Rectangle(10, 15, 30, 20), viewer.SelectionRectangle);

            Click(form, "xpButtonRedEye_Click");
            WaitForUndo(form);
            Color eye = AfterBitmap(form).GetPixel(25, 25);
            Assert.True(eye.R < 150 && eye.G == 30, "red eye kept: " + eye);
            Assert.Equal(eye.ToArgb(), Close(form).GetPixel(25, 25).ToArgb());
        }
    

        /// With "4 X 6 (Landscape)" chosen in the crop dialog, a 60x20 drag draws a 60x40
        /// rectangle: the canvas keeps the chosen ratio.
        [Fact]
        public void CropRectangleKeepsTheChosenAspectRatio()
        {
            PhotoCropForm form = Open<PhotoCropForm>(Photo());
            ((TabControl)Field(form, "tabControlEditPhoto")).SelectedTab = (TabPage)Field(form, "tabPageAfter");
            ((ComboBox)Field(form, "comboBoxAspectRatio")).SelectedIndex = 3;
            ((RadioButton)Field(form, "radioButtonRectangle")).Checked = true;
            PhotoViewer viewer = (PhotoViewer)Field(form, "photoViewerAfter");
            Drag(viewer, new PointF(10, 10), new PointF(70, 30));
            Assert.Equal(new Rectangle(10, 10, 60, 40), viewer.SelectionRectangle);
            form.Dispose();
        }
    }
}
