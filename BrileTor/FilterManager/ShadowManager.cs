/*
 * Adds a border and a drop shadow to the first image on the progress form's page, working on a
 * thread-pool thread. AddShadow stores the ShadowParms on the form, because the worker receives
 * only the form. The worker first pads the image with a BackColor frame. It then stacks three
 * layers: a background filled with BackColor, a ShadowColor rectangle optionally softened by a
 * two-pass blur, and the padded image. Their offsets depend on the shadow direction and on whether
 * soft shadow is set. The flattened result replaces AfterPage, and a ShadowCommand records the
 * saved page, the new page and the parameters.
 */
using System;
using System.Drawing;
using System.Threading;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;



namespace BrileTor.FilterManager {
    public class ShadowManager : IDisposable
    {
        private ProgressForm _owner;

        public ShadowManager(ProgressForm owner)
        {
            this._owner = owner;
        }

        public void Dispose()
        {
            this._owner = null;
        }

        public void AddShadow(ShadowParms parms) 
        {
            try 
            {
                // The worker reads the parameters back from ImageParam, so this assignment must
                // happen before queueing.
                _owner.ImageParam = parms;
                ThreadPool.QueueUserWorkItem(new WaitCallback(AddShadowWorker), _owner);
            }
            catch (Exception ex) 
            {
                LoggingError("ShadowManager:AddShadow - " + ex.ToString());
            }
        }

        private void AddShadowWorker(object status)
        {
            IProgressCallback ipc = status as IProgressCallback;
            ProgressForm progressForm = (ProgressForm)status;

            try
            {
                // A non-ShadowParms value makes this cast throw; the run is then only logged.
                ShadowParms param = ( ShadowParms) progressForm.ImageParam;

                // Progress runs 0 to 100; only the soft-shadow blur steps through it, at one step
                // per 1% of pixels processed.
                ipc.Begin(0, 100);
                ipc.SetText("Adding Shadow...");

                // save the page
                progressForm.SavedPage = (GraphicPage)progressForm.AfterPage.Clone();    
            
              
                // source Image 
                GraphicLayer source_layer = progressForm.AfterPage.GetLayerAt(0);
                GraphicImage gi_s = (GraphicImage)source_layer.GetObjectAt(0);
                Bitmap in_bmp = gi_s.Bitmap;


                // shadow params
                int blurSize = (param.ShadowWidth * in_bmp.Width) / 100;
                int borderWidth = param.BorderWidth;
                int margin = param.Margin;

                int shadowDirection = (int)param.ShadowDirection;

                // Percent turned into a 0..1 fraction, used later as the shadow layer's opacity;
                // 40 becomes 0.4.
                double shTransparency = param.ShadowTransparency / 100.0;

                Color bkColor = param.BackColor;
                Color shColor = param.ShadowColor;



                // This variable holds BackColor, not ShadowColor, so the border frame drawn below
                // uses the background colour.
                Color shadowColor = param.BackColor;
                bool softShadow = param.SoftShadow;

  
              
                // base and shadow images
                // copy the bitmap
                FastBitmap baseImage = null;
                FastBitmap shadowImage = null;


                if (param.Preview)
                {
                    // Preview works on a same-size thumbnail copy instead of wrapping in_bmp
                    // directly.
                    baseImage = new FastBitmap((Bitmap)in_bmp.GetThumbnailImage(in_bmp.Width, in_bmp.Height, null, IntPtr.Zero));
                }
                else
                {
                    baseImage = new FastBitmap(in_bmp);
                }

                // Canvas grown by borderWidth on every side; an 800x600 image with border 5 gives
                // 810x610.
                shadowImage = new FastBitmap(baseImage.Width + borderWidth * 2, 
                                        baseImage.Height + borderWidth * 2, 
                                        System.Drawing.Imaging.PixelFormat.Format32bppArgb);


                
                // Abort returns before AfterPage is replaced, so only SavedPage has changed; the
                // finally block still calls End.
                if (ipc.IsAborting) return;

                // border
                if (borderWidth > 0)
                {
                    SolidBrush solidBrush = new SolidBrush(shadowColor);
                    Graphics g = Graphics.FromImage(shadowImage.Image);

                    // The whole padded canvas is filled; the image copied in next covers the
                    // centre, so only the borderWidth frame keeps this colour.
                    g.FillRectangle(solidBrush, 0, 0, borderWidth * 2 + baseImage.Width, borderWidth * 2 + baseImage.Height);
                    g.Dispose();
                    solidBrush.Dispose();
                }


                // shadow image
                baseImage.CopyTo(shadowImage, borderWidth, borderWidth, 0, 0, baseImage.Width, baseImage.Height);
                // The pixels are already copied into shadowImage, so baseImage is released here.
                baseImage.Dispose();
                
                if (ipc.IsAborting) return;


                // layered image
                int width = shadowImage.Width + blurSize + margin * 2;
                int height = shadowImage.Height + blurSize + margin * 2;

                LayeredImage layeredImage = new LayeredImage(width, height);

                int baseX = 0, baseY = 0;
                int shadowX = 0, shadowY = 0;


                // baseX/baseY place the shadow layer and shadowX/shadowY place the image layer.
                // Inside the shadow layer the rectangle sits at (blurSize, blurSize), so its final
                // position is base + blurSize. A direction not in 0..3 leaves all offsets at 0.
                if (softShadow)
                {
                    switch (shadowDirection)
                    {
                        case 0: // BottomRight
                            // With margin 10 and blur 40, the shadow layer sits at -10 and its
                            // rectangle lands at 30, while the image sits at 10: the soft shadow
                            // shows 20 px to the right and below.
                            baseX = margin - blurSize / 2;
                            baseY = margin - blurSize / 2;
                            shadowX = margin;
                            shadowY = margin;
                            break;

                        case 1: // BottomLeft
                            // The shadow layer sits at margin - blurSize/2, the same as
                            // BottomRight; only the image moves, by blurSize, so the shadow peeks
                            // out on the opposite side.
                            baseX = margin + blurSize - 3 * (blurSize / 2);
                            baseY = margin - blurSize / 2;
                            shadowX = margin + blurSize;
                            shadowY = margin;
                            break;

                        case 2: // UpperLeft
                            baseX = margin + blurSize - 3 * (blurSize / 2);
                            baseY = margin + blurSize - 3 * (blurSize / 2);
                            shadowX = margin + blurSize;
                            shadowY = margin + blurSize;
                            break;

                        case 3: // UpperRight
                            baseX = margin - blurSize / 2;
                            baseY = margin + blurSize - 3 * (blurSize / 2);
                            shadowX = margin;
                            shadowY = margin + blurSize;
                            break;
                    }
                }
                else
                {
                    switch (shadowDirection)
                    {
                        case 0: // BottomRight
                            // Without softening, the rectangle lands at margin + blurSize (50 for
                            // margin 10, blur 40) against the image at 10, a full blurSize shift.
                            baseX = margin;
                            baseY = margin;
                            shadowX = margin;
                            shadowY = margin;
                            break;

                        case 1: // BottomLeft
                            // The shadow layer moves left by blurSize and the image right by
                            // blurSize; the rectangle ends at margin while the image is at margin
                            // + blurSize.
                            baseX = margin - blurSize;
                            baseY = margin;
                            shadowX = margin + blurSize;
                            shadowY = margin;
                            break;

                        case 2: // UpperLeft
                            baseX = margin - blurSize;
                            baseY = margin - blurSize;
                            shadowX = margin + blurSize;
                            shadowY = margin + blurSize;
                            break;

                        case 3: // UpperRight
                            baseX = margin;
                            baseY = margin - blurSize;
                            shadowX = margin;
                            shadowY = margin + blurSize;
                            break;
                    }
                }

                if (ipc.IsAborting) return;


                // layer: background
                Layer background = layeredImage.Layers.Add();
                // The first layer added spans the whole output and is cleared to BackColor.
                background.Clear(bkColor);


                if (ipc.IsAborting) return;


                // layer: top            
                Layer paper;
                // The shadow layer is blurSize larger each way, and the rectangle is inset by
                // blurSize, leaving transparent room for the blur to spread into.
                paper = layeredImage.Layers.Add(width + blurSize, height + blurSize);
                SolidBrush shadowBrush = new SolidBrush(shColor);
                paper.FillRectangle(blurSize, blurSize, shadowImage.Width, shadowImage.Height, shadowBrush);


                if (softShadow)
                {
                    double jump_ratio = 1.2;

                    int blurMap = blurSize;
                    int matrix_size = blurMap;


                    FastBitmap source = paper.Bitmap;
                    // Covers both blur passes, since count keeps running across them; pixel_step
                    // is the pixel count for each 1% of progress.
                    int total_pixels = source.Width * source.Height * (int)2;
                    int pixel_step = total_pixels / (int)100;
                    int count = 0;

                    int step = 0;
                    int offset = matrix_size + borderWidth;
                    float[] gM;

                    FastBitmap tmp_source;


                    // Width of the edge band the blur skips; with blur 40, margin 10 and border 5
                    // it is (int)(40*1.2) + 10 + 5 = 63. The earlier value from matrix_size is
                    // overwritten here.
                    offset = (int)(blurMap * jump_ratio) + margin + borderWidth;

                    // The horizontal pass reads source and writes the clone, and the vertical pass
                    // reads the clone and writes source. Skipped edge pixels keep their copied
                    // values in both.
                    tmp_source = (FastBitmap)source.Clone();
                    ipc.StepTo(step++);

                    source.Lock();
                    tmp_source.Lock();

                    // pass x
                    int matrix_size_x = matrix_size;
                    int start_x = 0;
                    int end_x = matrix_size * (int)2 + 1;

                    // The kernel has 2*blurSize+1 taps centred on the pixel. For blurSize 2, Gauss
                    // gives weights 0.444, 0.816, 1, 0.816, 0.444.
                    gM = new float[end_x - start_x];
                    for (int n = start_x; n < end_x; n++)
                    {
                        float temp = Gauss((int)(0 - matrix_size_x + n), 0, matrix_size_x);
                        gM[n - start_x] = temp;
                    }

                    for (int row = 0; row < source.Height; row++)
                    {
                        for (int col = 0; col < source.Width; col++)
                        {
                            if (ipc.IsAborting) return;

                            if ((++count) % pixel_step == 0)
                            {
                                ipc.StepTo(step++);
                            }

                            // ValidatePoint returns true for points inside the edge band, and
                            // those points are skipped.
                            if (ValidatePoint(row, col, source.Width, source.Height, offset) == false)
                            {
                                continue;
                            }


                            double _red=0, _green=0, _blue=0, _alpha=0;
                            Color pixel;

                            float totals = 0;
                            for (int filterX = start_x; filterX < end_x; filterX++)
                            {
                                int tmp_col = col - matrix_size_x + filterX;
                            

                                // Taps left of the image are dropped by advancing filterX, so the
                                // weight index still matches the tap at column 0.
                                if (tmp_col < 0)
                                {
                                    filterX = filterX + (0 - tmp_col);
                                    tmp_col = 0;
                                }

                                // Taps past the right edge are dropped; totals then sums only the
                                // weights actually used.
                                if (tmp_col > source.Width - 1) break;


                                // here we want to get pixel at (row, tmp_col)
                                pixel = source.GetPixel(tmp_col, row);

                                // Colours are weighted by alpha so transparent pixels add no
                                // colour; the sums are divided by the alpha sum below.
                                _red += pixel.R * gM[filterX] / 255.0 * pixel.A;
                                _green += pixel.G * gM[filterX] / 255.0 * pixel.A;
                                _blue += pixel.B *gM[filterX] / 255.0 * pixel.A;
                                _alpha += pixel.A * gM[filterX];

                                totals += gM[filterX];
                            }


                            // Dividing alpha by the sum of weights used keeps edge pixels at full
                            // strength even when taps were dropped; colour is divided by the alpha sum.
                            _red = _alpha > 0 ? _red * 255.0 / _alpha : 0;
                            _green = _alpha > 0 ? _green * 255.0 / _alpha : 0;
                            _blue = _alpha > 0 ? _blue * 255.0 / _alpha : 0;
                            _alpha = _alpha / totals;

                            byte red = (byte) Math.Round(_red);
                            byte green = (byte) Math.Round(_green);
                            byte blue = (byte) Math.Round(_blue);
                            byte alpha = (byte) Math.Round(_alpha);

                            if (red > 255) red = 255;
                            if (green > 255) green = 255;
                            if (blue > 255) blue = 255;
                            if (alpha > 255) alpha = 255;


                            tmp_source.SetPixel(col, row, Color.FromArgb(alpha, red, green, blue));
                        }
                    }




                    // pass y
                    int matrix_size_y = matrix_size;
                    int start_y = 0;
                    int end_y = matrix_size * (int)2 + 1;

                    gM = new float[end_y - start_y];
                    for (int n = start_y; n < end_y; n++)
                    {
                        float temp = Gauss((int)(0 - matrix_size_y + n), 0, matrix_size_y);
                        gM[n - start_y] = temp;
                    }


                    // Column-major so each column's vertical kernel reads the horizontally blurred
                    // values from tmp_source.
                    for (int col = 0; col < source.Width; col++)
                    {
                        for (int row = 0; row < source.Height; row++)
                        {
                            // Abort is checked on every pixel of both passes.
                            if (ipc.IsAborting) return;

                            if ((++count) % pixel_step == 0)
                            {
                                ipc.StepTo(step++);
                            }

                            if (ValidatePoint(row, col, source.Width, source.Height, offset) == false)
                            {
                                continue;
                            }


                            double _red=0, _green=0, _blue=0, _alpha=0;
                            Color pixel;

                            float totals = 0;
                            for (int filterY = start_y; filterY < end_y; filterY++)
                            {
                                int tmp_row = row - matrix_size_y + filterY;
                            

                                if (tmp_row < 0)
                                {
                                    filterY = filterY + (0 - tmp_row);
                                    tmp_row = 0;
                                }

                                if (tmp_row > source.Height - 1) break;


                                // here we want to get row tmp_row in tmp_source at col
                                pixel = (Color)tmp_source.GetPixel(col, tmp_row);

                                _red += pixel.R * gM[filterY] / 255.0 * pixel.A;
                                _green += pixel.G * gM[filterY] / 255.0 * pixel.A;
                                _blue += pixel.B *gM[filterY] / 255.0 * pixel.A;
                                _alpha += pixel.A * gM[filterY];

                                totals +=  gM[filterY];
                            }


                            _red = _alpha > 0 ? _red * 255.0 / _alpha : 0;
                            _green = _alpha > 0 ? _green * 255.0 / _alpha : 0;
                            _blue = _alpha > 0 ? _blue * 255.0 / _alpha : 0;
                            // As in the horizontal pass, alpha becomes a weighted mean over the
                            // taps actually used.
                            _alpha = _alpha / totals;

                            byte red = (byte) Math.Round(_red);
                            byte green = (byte) Math.Round(_green);
                            byte blue = (byte) Math.Round(_blue);
                            byte alpha = (byte) Math.Round(_alpha);

                            if (red > 255) red = 255;
                            if (green > 255) green = 255;
                            if (blue > 255) blue = 255;
                            if (alpha > 255) alpha = 255;


                            // The final blurred value goes back into the shadow layer's own
                            // bitmap, replacing its unblurred content.
                            source.SetPixel(col, row, Color.FromArgb(alpha, red, green, blue));
                        }
                    }

                    tmp_source.Dispose();
                    source.Unlock();
                }

                shadowBrush.Dispose();
                            
        
                // The shadow layer takes the base offsets and the opacity, so ShadowTransparency
                // 40 draws it at 0.4.
                paper.OffsetX = baseX;
                paper.OffsetY = baseY;
                paper.Opacity = shTransparency;

                // layer: base
                Layer top = layeredImage.Layers.Add(shadowImage);
                top.OffsetX = shadowX;
                top.OffsetY = shadowY;
                

                ipc.SetText("Generating shadowed photo...");

                // Merges the background, shadow and image layers into a single bitmap that becomes
                // the new page image.
                FastBitmap f = layeredImage.Flatten();

                Bitmap bmp = f.Image;

                GraphicImage graphicImage1 = new GraphicImage(bmp);
                
                GraphicLayer glayer1 = new GraphicLayer();
                glayer1.AddObject(graphicImage1);

                // As in the other filters, the image goes in layer 0 with an empty active layer 1
                // above it.
                GraphicPage graphicPage1 = new GraphicPage(new PointF(0, 0), bmp.Size);
                graphicPage1.AddLayer(glayer1);

                GraphicLayer layer1 = new GraphicLayer();
                layer1.IsActive = true;
                graphicPage1.AddLayer(layer1);
                graphicPage1.ActiveLayerNumber = 1;

                progressForm.AfterPage = graphicPage1;


                f.Dispose();

                // Each layer's bitmap is released once the flattened image exists, including the
                // bitmap made from shadowImage.
                for (int i1 = 0; i1 < layeredImage.Layers.Count; i1++)
                {
                    Layer ly = layeredImage.Layers[i1];
                    ly.Bitmap.Dispose();
                }


                // The command keeps the parameters together with the saved and new pages.
                progressForm.EditCommand = new ApplicationFramework.Documents.ShadowCommand(
                    progressForm.SavedPage, progressForm.AfterPage, param);
            }
            catch (ThreadAbortException ex)
            {
                LoggingError("ShadowManager:AddShadowWorker - " + ex.ToString());
            }
            catch (Exception ex1)
            {
                LoggingError("ShadowManager:AddShadowWorker - " + ex1.ToString());
            }
            finally
            {
                if (ipc != null) ipc.End();
            }
        }

        /// <summary>
        /// Returns 1.5 raised to -(x-middle)^2/width, so the peak at x = middle is 1; with width 5,
        /// x = 5 gives 1.5^-5, about 0.13. A width of 0 gives a flat weight of 1.
        /// </summary>
        private float Gauss(float x, float middle, float width)
        {

            if (width == 0) return 1.0F;
            double tmp_num = 0 - (1.0 / width) * ((middle-x)*(middle-x));

            return (float)(Math.Pow(1.5, tmp_num));

        }

        /// <summary>
        /// Returns true for a point within offset of any edge, which tells the blur loops to skip
        /// it; only the interior is blurred.
        /// </summary>
        private bool ValidatePoint(int row, int col, int width, int height, int offset)
        {
            if (row < offset) return true;
            if (row > height - offset) return true;
            if (col < offset) return true;
            if (col > width - offset) return true;

            return false;
        }


        private void LoggingError(string msg)
        {
            BrileTor.SystemFramework.Utils.LogginError(msg);
        }
    }
}
