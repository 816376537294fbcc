/*
 * Sharpens an image by unsharp masking. It builds a normalized one-dimensional Gaussian kernel
 * from the radius, blurs every row and then every column of a copy of the image, and pushes each
 * color channel away from its blurred value by an amount, ignoring small differences set by a
 * threshold. UnsharpMask(Bitmap, param) runs these steps on the caller's thread and returns a
 * clone of the result. The parameterless UnsharpMask queues the same steps on the thread pool
 * against the progress form given to the constructor. That run reports progress, honors abort and
 * on success replaces the form's after-page. GenerateConvolveMatrix must run before
 * GenerateLookupTable, and both feed BlurLine.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicFilters;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;

#endregion

namespace BrileTor.FilterManager
{
	/// <summary>
	/// Holds only the progress form used by the background path; Dispose clears that reference and
	/// releases nothing else.
	/// </summary>
	public class UnsharpenMaskManager : IDisposable
	{
		#region Constructors

        /// <summary>
        /// With no owner, the background overload queues null and its worker returns at once, so
        /// only UnsharpMask(Bitmap, param) does any work.
        /// </summary>
        public UnsharpenMaskManager()
		{
            _owner = null;
		}

        public UnsharpenMaskManager(BrileTor.ApplicationFramework.ProgressForm owner)
        {
            _owner = owner;
        }

		#endregion

        #region IDisposable Members

        /// <summary>
        /// Only drops the form reference. The synchronous UnsharpMask calls this in its finally
        /// block, so after one synchronous run a later UnsharpMask() on the same instance queues
        /// null and the worker does nothing.
        /// </summary>
        public void Dispose()
        {
            _owner = null;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Returns a new bitmap with the same size and pixel format as source; on any exception it
        /// shows a message box and returns null. Worked example for one channel with amount 0.5 and
        /// threshold 10: original 200, blurred 180, diff 20, and 40 is not below 10, so the output
        /// is 200 + 0.5*20 = 210. With threshold 50 the diff is zeroed and 200 is kept.
        /// </summary>
        public Bitmap UnsharpMask(Bitmap source, UnsharpMaskParam param)
        {
            FastBitmap fb = null;
            FastBitmap input = null;
            FastBitmap row = null;
            FastBitmap dst_row = null;
            Bitmap result = null;

            try
            {
                input = new FastBitmap(source);
                System.Drawing.Imaging.PixelFormat pixelFormat = input.PixelFormat;

                int width = input.Width;
                int height = input.Height;

                fb = new FastBitmap(width, height, pixelFormat);

                // Create convolve matrix
                double[] matrix;
                // Only the radius shapes the kernel; threshold and amount are used in the final
                // pass.
                int matrix_length = GenerateConvolveMatrix(param.radius, out matrix);

                // Create lookup table
                double[] lut;
                GenerateLookupTable(matrix, matrix_length, out lut);

                // Both line buffers are sized to the longer side, so the same pair serves the
                // horizontal pass (width pixels) and the vertical pass (height pixels).
                row = new FastBitmap(Math.Max(width, height), 1, pixelFormat);
                dst_row = new FastBitmap(Math.Max(width, height), 1, pixelFormat);

                // All four images are locked for the pixel loops and unlocked again before
                // fb.Image is cloned.
                row.Lock();
                dst_row.Lock();
                input.Lock();
                fb.Lock();

                // Blur Horizontally
                for (int row_num = 0; row_num < height; row_num++)
                {
                    // Rows come from input, so the horizontal pass reads the unmodified image and
                    // writes the row-blurred result into fb.
                    BitmapFilter.GetBitmapRow(input, row, 0, row_num, width);

                    BlurLine(lut, matrix, matrix_length,
                        row, dst_row, width,
                        3L);

                    BitmapFilter.SetBitmapRow(dst_row, fb, 0, row_num, width);
                }

                // Blur vertically
                for (int col_num = 0; col_num < width; col_num++)
                {
                    // Columns are read from fb, which already holds the row-blurred image, so the
                    // two one-dimensional passes together give a two-dimensional Gaussian blur.
                    // Copying each column into row first lets the result be written back to the
                    // same column of fb.
                    BitmapFilter.GetBitmapColumn(fb, row, col_num, 0, height);

                    BlurLine(lut, matrix, matrix_length,
                        row, dst_row, height,
                        3L);

                    BitmapFilter.SetBitmapColumn(dst_row, fb, col_num, 0, height);
                }

                // Unsharp Mask
                Color orig, blur;
                int[] avg_orig = new int[3];
                int[] avg_blur = new int[3];

                for (int row_num = 0; row_num < height; row_num++)
                {
                    // row gets the original line and dst_row the blurred line; dst_row is then
                    // overwritten pixel by pixel with the sharpened output, each blurred pixel
                    // being read before its own position is written.
                    BitmapFilter.GetBitmapRow(input, row, 0, row_num, width);
                    BitmapFilter.GetBitmapRow(fb, dst_row, 0, row_num, width);

                    for (int col_num = 0; col_num < width; col_num++)
                    {
                        orig = row.GetPixel(col_num, 0);
                        blur = dst_row.GetPixel(col_num, 0);

                        avg_orig[0] = orig.R;
                        avg_orig[1] = orig.G;
                        avg_orig[2] = orig.B;
                        avg_blur[0] = blur.R;
                        avg_blur[1] = blur.G;
                        avg_blur[2] = blur.B;

                        for (int l = 0; l < 3; l++)
                        {
                            int diff = avg_orig[l] - avg_blur[l];

                            // When the doubled difference is below threshold, the channel keeps
                            // its original value; a threshold of 0 or less never zeroes a
                            // difference.
                            if (Math.Abs(2 * diff) < param.threshold)
                                diff = 0;

                            // amount scales the distance from the blur; the cast to int truncates
                            // toward zero before the value goes to CLAMP0255.
                            double r = (avg_orig[l] + param.amount * diff);
                            avg_blur[l] = Mathematics.CLAMP0255((int)r);
                        }

                        dst_row.SetPixel(col_num, 0,
                            Color.FromArgb(orig.A, avg_blur[0], avg_blur[1], avg_blur[2]));
                    }

                    BitmapFilter.SetBitmapRow(dst_row, fb, 0, row_num, width);
                }

                row.Unlock();
                dst_row.Unlock();
                input.Unlock();
                fb.Unlock();

                // The returned bitmap is a clone, separate from fb, which is disposed in the
                // finally block.
                result = (Bitmap)fb.Image.Clone();
            }
            catch (Exception e)
            {
                // result stays null here, so the caller gets null back after the message box.
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (fb != null)
                    fb.Dispose();

                if (input != null)
                    input.Dispose();

                if (row != null)
                    row.Dispose();

                if (dst_row != null)
                    dst_row.Dispose();

                // Clears _owner after every synchronous run, success or failure.
                Dispose();
            }

            return result;
        }

        #region With Progress & on Another Thread

        /// <summary>
        /// Returns at once; the work runs on a thread-pool thread with _owner as its state, and
        /// completion shows only through the form's AfterPage and EditCommand and the progress
        /// callback's End.
        /// </summary>
        public void UnsharpMask()
        {
            try
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(UnsharpMaskWorker), _owner);
            }
            catch (Exception e)
            {
                this.LoggingError("UnsharpMaskManager:UnsharpMask - " + e.ToString());
            }
        }

        #endregion

		#endregion

		#region Private Members

        /// <summary>
        /// status must be the ProgressForm, which also serves as the IProgressCallback; a null
        /// status returns before anything is touched.
        /// </summary>
        private void UnsharpMaskWorker(Object status)
        {
            IProgressCallback progress = status as IProgressCallback;
            BrileTor.ApplicationFramework.ProgressForm owner = (BrileTor.ApplicationFramework.ProgressForm)status;
            if (owner == null)
                return;
            // EditCommand is cleared first and set again only at the end of a successful run, so
            // an aborted or failed run leaves it null.
            owner.EditCommand = null;

            FastBitmap fb = null;
            FastBitmap input = null;
            FastBitmap row = null;
            FastBitmap dst_row = null;

            try
            {
                progress.SetText("Unsharp Mask");

                // The page is cloned before processing, so SavedPage keeps the pre-filter state
                // that UnsharpMaskCommand later receives along with the new page.
                owner.SavedPage = (GraphicPage)owner.AfterPage.Clone();

                // Only the first object of the first layer is processed; if it is not a
                // GraphicImage the cast throws, and the run is logged and ends.
                GraphicLayer layer = owner.AfterPage.GetLayerAt(0);
                GraphicImage gimage = (GraphicImage)layer.GetObjectAt(0);
                Bitmap afterImage = gimage.Bitmap;

                input = new FastBitmap(afterImage);
                System.Drawing.Imaging.PixelFormat pixelFormat = input.PixelFormat;

                int width = input.Width;
                int height = input.Height;

                fb = new FastBitmap(width, height, pixelFormat);

                // Each of the three passes adds width*height in total: height rows of width, then
                // width columns of height, then height rows of width. For 100x50 this gives
                // maxProgress 15000, reached in steps of 100, 50 and 100. checked makes an
                // overflowing size throw, which is caught and logged.
                int maxProgress = checked(3 * width * height);
                int progressValue = 0;

                progress.Begin(0, maxProgress);

                // ImageParam must be an UnsharpMaskParam; radius, threshold and amount are used
                // exactly as in the synchronous overload.
                UnsharpMaskParam uParam = (UnsharpMaskParam)owner.ImageParam;

                // Create convolve matrix
                double[] matrix;
                int matrix_length = GenerateConvolveMatrix(uParam.radius, out matrix);

                // Create lookup table
                double[] lut;
                GenerateLookupTable(matrix, matrix_length, out lut);

                row = new FastBitmap(Math.Max(width, height), 1, pixelFormat);
                dst_row = new FastBitmap(Math.Max(width, height), 1, pixelFormat);

                row.Lock();
                dst_row.Lock();
                input.Lock();
                fb.Lock();

                // Blur Horizontally
                for (int row_num = 0; row_num < height; row_num++)
                {
                    BitmapFilter.GetBitmapRow(input, row, 0, row_num, width);

                    BlurLine(lut, matrix, matrix_length,
                        row, dst_row, width,
                        3L);

                    BitmapFilter.SetBitmapRow(dst_row, fb, 0, row_num, width);

                    /* update the progress counter */
                    progressValue = checked(progressValue + width);
                    progress.StepTo(progressValue);

                    // On abort the four images are unlocked and a plain Exception is thrown. The
                    // general catch logs it, and finally disposes and ends the progress. SavedPage
                    // is already set, but AfterPage is left unchanged.
                    if (progress.IsAborting)
                    {
                        row.Unlock();
                        dst_row.Unlock();
                        input.Unlock();
                        fb.Unlock();

                        throw new Exception();
                    }
                }

                // Blur vertically
                for (int col_num = 0; col_num < width; col_num++)
                {
                    BitmapFilter.GetBitmapColumn(fb, row, col_num, 0, height);

                    BlurLine(lut, matrix, matrix_length,
                        row, dst_row, height,
                        3L);

                    BitmapFilter.SetBitmapColumn(dst_row, fb, col_num, 0, height);

                    /* update the progress counter */
                    progressValue = checked(progressValue + height);
                    progress.StepTo(progressValue);

                    if (progress.IsAborting)
                    {
                        row.Unlock();
                        dst_row.Unlock();
                        input.Unlock();
                        fb.Unlock();

                        throw new Exception();
                    }
                }

                // Unsharp Mask
                Color orig, blur;
                int[] avg_orig = new int[3];
                int[] avg_blur = new int[3];

                for (int row_num = 0; row_num < height; row_num++)
                {
                    BitmapFilter.GetBitmapRow(input, row, 0, row_num, width);
                    BitmapFilter.GetBitmapRow(fb, dst_row, 0, row_num, width);

                    for (int col_num = 0; col_num < width; col_num++)
                    {
                        orig = row.GetPixel(col_num, 0);
                        blur = dst_row.GetPixel(col_num, 0);

                        avg_orig[0] = orig.R;
                        avg_orig[1] = orig.G;
                        avg_orig[2] = orig.B;
                        avg_blur[0] = blur.R;
                        avg_blur[1] = blur.G;
                        avg_blur[2] = blur.B;

                        for (int l = 0; l < 3; l++)
                        {
                            int diff = avg_orig[l] - avg_blur[l];

                            if (Math.Abs(2 * diff) < uParam.threshold)
                                diff = 0;

                            double r = (avg_orig[l] + uParam.amount * diff);
                            avg_blur[l] = Mathematics.CLAMP0255((int)r);
                        }

                        dst_row.SetPixel(col_num, 0,
                            Color.FromArgb(orig.A, avg_blur[0], avg_blur[1], avg_blur[2]));
                    }

                    BitmapFilter.SetBitmapRow(dst_row, fb, 0, row_num, width);

					/* update the progress counter */
					progressValue = checked(progressValue + width);

					// The last row brings progressValue up to maxProgress; that final value is not
					// stepped to, and progress.End in the finally block closes the report instead.
					if (progressValue < maxProgress)
                        progress.StepTo(progressValue);
                    
                    if (progress.IsAborting)
                    {
                        row.Unlock();
                        dst_row.Unlock();
                        input.Unlock();
                        fb.Unlock();

                        throw new Exception();
                    }
                }

                row.Unlock();
                dst_row.Unlock();
                input.Unlock();
                fb.Unlock();

                // The new page is built around fb's own image, not a copy, and fb is disposed in
                // the finally block after this.
                Bitmap image = fb.Image;
                GraphicImage afterGraphicImage = new GraphicImage(image);

                GraphicLayer afterLayer = new GraphicLayer();
                afterLayer.AddObject(afterGraphicImage);

                GraphicPage afterPage = new GraphicPage(new PointF(0, 0), image.Size);
                afterPage.AddLayer(afterLayer);

                // The page gets a second, empty layer that is marked active and selected as layer
                // 1, next to the image layer at 0.
                GraphicLayer highLayer = new GraphicLayer();
                highLayer.IsActive = true;
                afterPage.AddLayer(highLayer);
                afterPage.ActiveLayerNumber = 1;

                owner.AfterPage = afterPage;

                // Set only after AfterPage is replaced, pairing the saved page with the new one.
                owner.EditCommand = new UnsharpMaskCommand(owner.SavedPage, owner.AfterPage);
            }
            catch (ThreadAbortException e)
            {
                // Thread abort and interrupt are logged the same way as any other failure, and no
                // result is published in any of these cases.
                this.LoggingError("UnsharpMaskManager:UnsharpMaskWorker - " + e.ToString());
            }
            catch (ThreadInterruptedException e)
            {
                this.LoggingError("UnsharpMaskManager:UnsharpMaskWorker - " + e.ToString());
            }
            catch (Exception e)
            {
                this.LoggingError("UnsharpMaskManager:UnsharpMaskWorker - " + e.ToString());
            }
            finally
            {
                if (fb != null)
                    fb.Dispose();

                if (input != null)
                    input.Dispose();

                if (row != null)
                    row.Dispose();

                if (dst_row != null)
                    dst_row.Dispose();

                // End runs on success, abort and failure alike, as long as status was an
                // IProgressCallback.
                if (progress != null)
                    progress.End();
            }
        }

		/// <summary>
		/// Returns the kernel length and fills matrix with normalized Gaussian weights. The
		/// standard deviation is |input_radius| + 1, and the kernel reaches twice that on each
		/// side. For input_radius 1.0: std_dev 2, radius 4, length 2*ceil(3.5)+1 = 9, center index
		/// 4. Input 0 gives the shortest kernel, length 5. The length is always odd, so the center
		/// sits at length/2.
		/// </summary>
		private int GenerateConvolveMatrix(double input_radius,
            out double[] matrix)
		{
			double std_dev;
			double sum;
			int matrix_length;
			int i, j;

			double radius = (Math.Abs(input_radius) + 1.0);

			std_dev = radius;
			radius = std_dev * 2;

			/* go out 'radius' in each direction */
			matrix_length = 2 * (int)Math.Ceiling(radius - 0.5) + 1;
			if (matrix_length <= 0)
				matrix_length = 1;

			matrix = new double[matrix_length];

			/* Now we fill the matrix by doing a numeric integration approximation
			 * from -2*std_dev to 2*std_dev, sampling 50 points per pixel.
			 * We do the bottom half, mirror it to the top half, then compute the
			 * center point.  Otherwise asymmetric quantization errors will occur.
			 * The formula to integrate is e^-(x^2/2s^2).
			 */

			/* first we do the top (right) half of matrix */
			for (i = matrix_length / 2 + 1; i < matrix_length; i++) 
			{
				// For i = 5 in a length-9 matrix base_x is 0.5, so the 50 samples cover x from
				// 0.52 to 1.5. Samples past radius add nothing but still count in the divide by
				// 50, as at index 8, whose samples run from 3.52 to 4.5.
				double base_x = i - matrix_length / 2 - 0.5;
				sum = 0;

				for (j = 1; j <= 50; j++)
				{
					if (base_x + 0.02 * j <= radius)
						sum += Math.Exp (-Mathematics.SQR(base_x + 0.02 * j) /
							(2 * Mathematics.SQR (std_dev)));
				}
				matrix[i] = sum / 50;
			}

			/* mirror the thing to the bottom half */
			for (i=0; i<=matrix_length/2; i++)
			{
				// The loop also reaches the center index, which maps onto itself; the center is
				// overwritten just below.
				matrix[i] = matrix[matrix_length - 1 - i];
			}

			/* find center val -- calculate an odd number of quanta to 
			 * make it symmetric, even if the center point is weighted slightly
			 * higher then the others
			 */
			sum = 0;
			for (j = 0; j <= 50; j++)
			{
                // The center averages 51 samples from x = 0.5 to 1.5 inclusive.
                sum += Math.Exp(-Mathematics.SQR(0.5 + 0.02 * j) /
                    (2 * Mathematics.SQR(std_dev)));
			}
			matrix[matrix_length/2] = sum / 51;

			/* normalize the matrix by dividing by the sum */
			sum = 0;
			// After this the weights sum to 1, which lets BlurLine's interior loop add table
			// values without dividing.
			for (i = 0; i < matrix_length; i++)
				sum += matrix[i];
			for (i = 0; i < matrix_length; i++)
				matrix[i] = matrix[i] / sum;

			return matrix_length;
		}

        /// <summary>
        /// Precomputes weight times channel value: lut[i*256 + v] = matrix[i] * v for every tap i
        /// and every byte value v. So a tap of weight 0.1 with value 100 reads entry i*256+100 as
        /// 10.0.
        /// </summary>
        private void GenerateLookupTable(double[] matrix, int matrix_length,
            out double[] lut)
        {
			/* allocate a lookup table */
            lut = new double[matrix_length * 256];

			/* fill the lookup table */
			int tableIndex = 0;
			for (int i = 0; i < matrix_length; i++)
				for (int j = 0; j < 256; j++)
					lut[tableIndex++] = matrix[i] * j;
        }

        /// <summary>
        /// Blurs the first len pixels of row 0 of src into row 0 of dest, over three color channels
        /// (bytes). Pixels where the kernel would run past either end are handled apart from the
        /// interior, which uses ctable; ctable must be the table built from cmatrix. With length 5
        /// and len 10, middle is 2: indices 0 and 1 are the left border, 2 to 7 the interior, and 8
        /// and 9 the right border.
        /// </summary>
        private void BlurLine(double[] ctable, double[] cmatrix, int cmatrix_length,
            FastBitmap src, FastBitmap dest, int len, long bytes)
		{
			double scale;
			double sum;
            int x = 0, start = 0, i = 0, tableIndex = 0;
			int j = 0;
			int b;
			int cmatrix_middle = cmatrix_length / 2;

            Color pixel, src_pixel;
            int[] avg_src = new int[3];
            int[] avg_dst = new int[3];
            int[] avg_pixel = new int[3];

			/* this first block is the same as the non-optimized version -- 
			 * it is only used for very small pictures, so speed isn't a
			 * big concern.
			 */
			if (cmatrix_length > len)
			{
				// Taken when the kernel is longer than the line, so every pixel is a border case;
				// scale sums the weights whose offset from pixel i falls inside the line.
				for (i = 0; i < len; i++) 
				{
					scale = 0;

					for (j = 0; j < len; j++)
                    {
                        if (j + cmatrix_middle - i >= 0 &&
                            j + cmatrix_middle - i < cmatrix_length)
                        {
                           scale += cmatrix[j];
                        }
					}

                    pixel = src.GetPixel(i, 0);

                    avg_pixel[0] = pixel.R;
                    avg_pixel[1] = pixel.G;
                    avg_pixel[2] = pixel.B;

					for (x = 0; x < bytes; x++)
					{
						sum = 0;
						for (j = 0; j < len; j++)
						{
                            if (j + cmatrix_middle - i >= 0 &&
                                j + cmatrix_middle - i < cmatrix_length)
							{
								sum += avg_pixel[x] * cmatrix[j];							
							}
						}

						avg_dst[x] = (int)Math.Round(sum / scale);
					}

                    dest.SetPixel(i, 0,
                        Color.FromArgb(pixel.A, avg_dst[0], avg_dst[1], avg_dst[2]));
                }
				
				return;
			}

			/* this one calculates the first few output pixels -- the columns where
			 * the matrix sticks off the end.  We coombine speed with readability
			 * by keeping all the special cases out of the later pixels.
			 */
			for (i = 0; i < cmatrix_middle; i++)
			{
				// For pixel i only the taps from cmatrix_middle - i onward fall on the line, so
				// scale sums just those weights and each channel sum is divided by it.
				scale = 0;
                for (j = cmatrix_middle - i; j < cmatrix_length; j++)
				{
					scale += cmatrix[j];
				}

                pixel = src.GetPixel(i, 0);

                avg_pixel[0] = pixel.R;
                avg_pixel[1] = pixel.G;
                avg_pixel[2] = pixel.B;

				for (x = 0; x < bytes; x++)
				{
					sum = 0;
                    for (j = cmatrix_middle - i; j < cmatrix_length; j++)
					{
						sum += avg_pixel[x] * cmatrix[j];
					}

					avg_dst[x] = (int)Math.Round(sum / scale);
				}

                dest.SetPixel(i, 0,
                    Color.FromArgb(pixel.A, avg_dst[0], avg_dst[1], avg_dst[2]));
            }

			/* this is the main loop, done for (width - matrix_size + 1) pixels.
			 * we can index every pixel the same, and calculate the scale at compile
			 * time.  Also, we multiply by a lookup value instead of dividing each
			 * time.  This gives us some significant speed improvements.
			 */
			i = cmatrix_middle;
			// Interior pixels read a window that starts at i - cmatrix_middle and spans
			// cmatrix_length pixels. Each tap adds a ctable entry, and since the weights sum to 1
			// no divide is needed. The output alpha comes from the first pixel of the window.
			for (; i < len - cmatrix_middle; i++)
			{
                src_pixel = src.GetPixel(i - cmatrix_middle, 0);

                avg_src[0] = src_pixel.R;
                avg_src[1] = src_pixel.G;
                avg_src[2] = src_pixel.B;

				for (b = 0; b < bytes; b++)
				{
					sum = 0;
					tableIndex = 0;
					start = i - cmatrix_middle;
                    j = cmatrix_length;
                    while (j > 0)
					{
                        /* Now src_index == start */
                        pixel = src.GetPixel(start++, 0);

                        avg_pixel[0] = pixel.R;
                        avg_pixel[1] = pixel.G;
                        avg_pixel[2] = pixel.B;

                        // tableIndex steps by 256 per tap, so this reads that tap's weight times
                        // the channel value.
                        sum += ctable[tableIndex + avg_pixel[b]];

						tableIndex += 256;
                        j--;
					}

					avg_dst[b] = (int)Math.Round(sum);
				}

                dest.SetPixel(i, 0,
                    Color.FromArgb(src_pixel.A, avg_dst[0], avg_dst[1], avg_dst[2]));
            }

			/* this is to calculate the ones close to the right border where the
			 * matrix sticks out over the end
			 */
			for (; i < len; i++)
			{
				// Near the right end only len - i + cmatrix_middle pixels remain from i -
				// cmatrix_middle on, paired with weights from cmatrix[0]. Dividing by their sum
				// renormalizes the cut kernel. For len 10, middle 2, i 9: pixels 7 to 9 with
				// weights 0 to 2.
				scale = 0;
				for (j = 0; j < len - i + cmatrix_middle; j++)
				{
					scale += cmatrix[j];
				}

                // The output alpha comes from the first pixel of the window, i - cmatrix_middle.
                pixel = src.GetPixel(i - cmatrix_middle, 0);

                avg_pixel[0] = pixel.R;
                avg_pixel[1] = pixel.G;
                avg_pixel[2] = pixel.B;

				for (b = 0; b < bytes; b++)
				{
					sum = 0;
					start = i - cmatrix_middle;
					for (j = 0; j < len - i + cmatrix_middle; j++)
					{
						/* Now src_index == start */
                        src_pixel = src.GetPixel(start++, 0);

                        avg_src[0] = src_pixel.R;
                        avg_src[1] = src_pixel.G;
                        avg_src[2] = src_pixel.B;

						sum += avg_src[b] * cmatrix[j];
					}

					avg_dst[b] = (int)Math.Round(sum / scale);
				}

                dest.SetPixel(i, 0,
                    Color.FromArgb(pixel.A, avg_dst[0], avg_dst[1], avg_dst[2]));
            }
		}

        /// <summary>
        /// Every failure in the background path is routed here as one message string.
        /// </summary>
        private void LoggingError(string msg)
        {
			Utils.LogginError(msg);
		}

		#endregion

        #region Field Members

        /// <summary>
        /// The progress form handed to the worker; null after the parameterless constructor, after
        /// Dispose, or after a synchronous UnsharpMask run.
        /// </summary>
        private ApplicationFramework.ProgressForm _owner;

        #endregion
    }
}
