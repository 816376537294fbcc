/*
 * Part of the photo album window: it routes Image and Effect menu picks to handlers that change
 * the picture on the active document's current page and layer. Each handler treats the object at
 * index 0 of the current layer as a GraphicImage. Handlers work in one of two ways. Some filter
 * that bitmap in place, and some show an editing dialog on a clone and then swap in a new
 * GraphicImage built from the dialog's result. Each handler calls SaveToUndoList before changing
 * the page and UpdateAllViews after it, and catches any exception, writing it to fileLogger at
 * Debug and Exception levels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BrileTor.GraphicFilters;
using BrileTor.GraphicObjects;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.PhotoDialog;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;


namespace BrileTor.PhotoAlbumViewer
{
	public partial class PhotoAlbumForm : System.Windows.Forms.Form, IMessageFilter, IProgressCallback
	{
		/// <summary>
		/// Sends an Image menu item to its handler by comparing it, by reference, with the form's
		/// menu item fields; an item matching none of them does nothing.
		/// </summary>
		private void ImageMenuHandler(MenuItem item)
		{
			if (item == menuItemImageGrayScale)
				ImageGrayScale();
			else if (item == menuItemImageInvert)
				ImageInvert();
			else if (item == menuItemImageMonochrome)
				ImageMonochrome();
			else if (item == menuItemImageFlipHorizontal)
				ImageFlipHorizontal();
			else if (item == menuItemImageFlipVertical)
				ImageFlipVertical();
			else if (item == menuItemImageFlipBoth)
				ImageFlipBoth();
			else if (item == menuItemImageCrop)
				ImageCrop();
			else if (item == menuItemImageLevels)
				ImageLevels();
			else if (item == menuItemImageColorBalance)
				ImageColorBalance();
			else if (item == menuItemImageHSL)
				ImageHSL();
		}

		/// <summary>
		/// Edits levels on a clone of the layer's first image in PhotoLevelEditForm; on OK the
		/// edited result replaces the original object in the layer.
		/// </summary>
		private void ImageLevels()
		{
			try
			{
				// ActiveDocument may return null, for example with no document open, and then
				// nothing happens.
				ZenteTixDoc doc = ActiveDocument();
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					// The cast assumes the first object in the current layer is a GraphicImage;
					// any other object type, or an empty layer, throws and ends up in the catch
					// block below.
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					// The dialog gets a clone, so cancelling leaves the document's bitmap exactly
					// as it was.
					Bitmap bitmap = (Bitmap)gi.Bitmap.Clone();
					BrileTor.PhotoDialog.PhotoLevelEditForm form = new BrileTor.PhotoDialog.PhotoLevelEditForm(bitmap, null, 0);
					DialogResult result = form.ShowDialog();
					// Undo is saved only on OK, and before the layer changes, so the undo entry
					// holds the page before the swap.
					if (result == DialogResult.OK)
					{
						// save undo info
						SaveToUndoList(gp);
						// remove original object
						gl.RemoveObject(gi);
						// insert new opject
						GraphicImage gi2 = new GraphicImage(form.Result);
						// The new object is added after the old one is removed, so the edited
						// image becomes the layer's object at index 0 for the next menu action,
						// assuming AddObject appends to an empty layer.
						gl.AddObject(gi2);
						// notify all views 
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				// The Debug entry holds the full exception text, while the Exception-level entry
				// holds only a short marker.
				fileLogger.Log(Level.Debug, "MainWin:ImageGrayScale - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageGrayScale - Error");
			}
		}

		/// <summary>
		/// Works like ImageLevels, but the clone is edited in PhotoColorBalanceForm, and on OK its
		/// result replaces the layer's first image.
		/// </summary>
		private void ImageColorBalance()
		{
			try
			{
				ZenteTixDoc doc = ActiveDocument();
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					Bitmap bitmap = (Bitmap)gi.Bitmap.Clone();
					BrileTor.PhotoDialog.PhotoColorBalanceForm form = new BrileTor.PhotoDialog.PhotoColorBalanceForm(bitmap, null, 0);
					DialogResult result = form.ShowDialog();
					if (result == DialogResult.OK)
					{
						// save undo info
						SaveToUndoList(gp);
						// remove original object
						gl.RemoveObject(gi);
						// insert new opject
						GraphicImage gi2 = new GraphicImage(form.Result);
						gl.AddObject(gi2);
						// notify all views 
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageGrayScale - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageGrayScale - Error");
			}
		}
		
		/// <summary>
		/// Works like ImageLevels, but the clone is edited in PhotoHSLEditForm, and on OK its
		/// result replaces the layer's first image.
		/// </summary>
		private void ImageHSL()
		{
			try
			{
				ZenteTixDoc doc = ActiveDocument();
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					Bitmap bitmap = (Bitmap)gi.Bitmap.Clone();
					BrileTor.PhotoDialog.PhotoHSLEditForm form = new BrileTor.PhotoDialog.PhotoHSLEditForm(bitmap, null, 0);
					DialogResult result = form.ShowDialog();
					if (result == DialogResult.OK)
					{
						// save undo info
						this.SaveToUndoList(gp);
						// remove original object
						gl.RemoveObject(gi);
						// insert new opject
						GraphicImage gi2 = new GraphicImage(form.Result);
						gl.AddObject(gi2);
						// notify all views 
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageGrayScale - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageGrayScale - Error");
			}
		}

		/// <summary>
		/// Changes no pixels itself; it only switches the active view into crop mode, so no undo
		/// entry is saved here.
		/// </summary>
		private void ImageCrop()
		{
			try
			{
				// With no MDI child open, the cast of null yields null and the check skips the
				// call. A child that is not a ZenteTixView throws InvalidCastException, which is
				// logged.
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if (view != null)
				{
					// set crop tool
					view.SetCropTool(true);
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageCrop - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageCrop - Error");
			}
		}

		/// <summary>
		/// Converts the layer's first image to grayscale in place, with no dialog to confirm.
		/// </summary>
		private void ImageGrayScale()
		{
			try
			{
				ZenteTixDoc doc = ActiveDocument();
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					// save undo info
					SaveToUndoList(gp);
					// grayscale the image
					Bitmap bitmap = gi.Bitmap;
					// The filter writes into the bitmap the GraphicImage itself holds, so the page
					// shows the change once the views repaint.
					BitmapFilter.GrayScale(bitmap);
					// notify all views 
					doc.UpdateAllViews(null, null);
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageGrayScale - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageGrayScale - Error");
			}
		}

		/// <summary>
		/// Inverts the layer's first image in place, with no dialog; the undo entry is saved before
		/// the pixels change.
		/// </summary>
		private void ImageInvert()
		{
			try
			{
				ZenteTixDoc doc = ActiveDocument();
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					// save undo info
					SaveToUndoList(gp);
					// invert the image
					Bitmap bitmap = gi.Bitmap;
					BitmapFilter.Invert(bitmap);
					// notify all views 
					doc.UpdateAllViews(null, null);
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageInvert - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageInvert - Error");
			}
		}

		/// <summary>
		/// Asks for a threshold in MonochromeForm and, on OK, replaces the image's bitmap with a
		/// monochrome one built from it.
		/// </summary>
		private void ImageMonochrome()
		{
			try
			{
				//prompt parameter
				ZenteTixDoc doc = ActiveDocument();
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);

					// monocrhome convert
					Bitmap bitmap = gi.Bitmap;
					// FilterMode.Threshold sets up the shared MonochromeForm to ask for a
					// threshold value.
					MonochromeForm form = new MonochromeForm(FilterMode.Threshold);
					// The dialog previews on the image from GetBestFitThumnail, not on the
					// document bitmap, which changes only after OK.
					form.OriginalImage = GetBestFitThumnail(bitmap);
					DialogResult result = form.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						// save undo info
						SaveToUndoList(gp);
						// Unlike the in-place filters, Monochrome returns a new bitmap, which is
						// assigned to the same GraphicImage object; the layer keeps that object.
						gi.Bitmap = BitmapFilter.Monochrome(bitmap, form.Value);
						// The local still refers to the replaced bitmap, which is disposed here
						// after gi.Bitmap has been pointed at the new one.
						bitmap.Dispose();
						// notify all views 
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageMonochrome - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageMonochrome - Error");
			}
		}

		/// <summary>
		/// Mirrors the layer's first image in place; the two flags passed to Flip choose the axes.
		/// </summary>
		private void ImageFlipHorizontal()
		{
			try
			{
				ZenteTixDoc doc = ActiveDocument();
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					// flip the image
					Bitmap bitmap = gi.Bitmap;
					// save undo information
					SaveToUndoList(gp);
					// Arguments (true, false) ask for the horizontal flip only.
					BitmapFilter.Flip(bitmap, true, false);
					// notify all views 
					doc.UpdateAllViews(null, null);
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFlipHorizontal - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFlipHorizontal - Error");
			}
		}

		/// <summary>
		/// Same as ImageFlipHorizontal, except Flip is called with (false, true) for the vertical
		/// flip only.
		/// </summary>
		private void ImageFlipVertical()
		{
			try
			{
				ZenteTixDoc doc = ActiveDocument();
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					// flip the image
					Bitmap bitmap = gi.Bitmap;
					// save undo information
					SaveToUndoList(gp);
					BitmapFilter.Flip(bitmap, false, true);
					// notify all views 
					doc.UpdateAllViews(null, null);
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFlipVertical - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFlipVertical - Error");
			}
		}

		/// <summary>
		/// Same as the other flip handlers, except Flip is called with (true, true), which flips on
		/// both axes at once.
		/// </summary>
		private void ImageFlipBoth()
		{
			try
			{
				ZenteTixDoc doc = ActiveDocument();
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					// flip the image
					Bitmap bitmap = gi.Bitmap;
					// save undo information
					SaveToUndoList(gp);
					BitmapFilter.Flip(bitmap, true, true);
					// notify all views 
					doc.UpdateAllViews(null, null);
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFlipBoth - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFlipBoth - Error");
			}
		}

		/// <summary>
		/// Sends an Effect menu item to its filter handler by reference comparison with the menu
		/// item fields; an unmatched item is ignored.
		/// </summary>
		private void EffectMenuHandler(MenuItem item)
		{
			if (item == menuItemEffectBrightness)
				ImageFilterBrightness();
			else if (item == menuItemEffectRedEye)
				ImageRedEyeRemoval();
			else if (item == menuItemEffectGamma)
				ImageFilterGamma();
			else if (item == menuItemEffectColor)
				ImageFilterRGB();
			else if (item == menuItemEffectQuickEdge)
				ImageFilterQuickEdgeDetection();
			else if (item == menuItemEffectHorizontalEdge)
				ImageFilterHorizontalEdgeDetection();
			else if (item == menuItemEffectVerticalEdge)
				ImageFilterVerticalEdgeDetection();
			else if (item == menuItemEffectEmboss)
				ImageFilterEmboss();
			else if (item == menuItemEffectBlur)
				ImageFilterGaussianBlur();
			else if (item == menuItemEffectMeanRemoval)
				ImageFilterMeanRemoval();
			else if (item == menuItemEffectSharpen)
				ImageFilterSharpen();
			else if (item == menuItemEffectSmooth)
				ImageFilterSmooth();
			else if (item == menuItemEffectDifferenceEdge)
				ImageFilterEdgeDetectDifference();
			else if (item == menuItemEffectEdgeEnhance)
				ImageFilterEdgeEnhance();
			else if (item == menuItemEffectHomogenityEdge)
				ImageFilterEdgeDetectHomogenity();
			else if (item == menuItemEffectKirshEdge)
				ImageFilterEdgeDetectKirsh();
			else if (item == menuItemEffectPrewittEdge)
				ImageFilterEdgeDetectPrewitt();
			else if (item == menuItemEffectSobelEdge)
				ImageFilterEdgeDetectSobel();
			else if (item == menuItemEffectSphere)
				ImageFilterSphere();
			else if (item == menuItemEffectRandomJitter)
				ImageFilterRandomJitter();
			else if (item == menuItemEffectSwirl)
				ImageFilterSwirl();
			else if (item == menuItemEffectTimeWarp)
				ImageFilterTimeWarp();
			else if (item == menuItemEffectMoire)
				ImageFilterMoire();
			else if (item == menuItemEffectWater)
				ImageFilterWater();
			else if (item == menuItemEffectPixelate)
				ImageFilterPixelate();
			else if (item == menuItemEffectPixelateGrid)
				ImageFilterPixelateGrid();
		}

		/// <summary>
		/// Removes red eye with PhotoRedEyeForm on a clone, using the same swap on OK as
		/// ImageLevels.
		/// </summary>
		private void ImageRedEyeRemoval()
		{
			try
			{
				ZenteTixDoc doc = ActiveDocument();
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					// redeye removal
					Bitmap bitmap = (Bitmap)gi.Bitmap.Clone();
					BrileTor.PhotoDialog.PhotoRedEyeForm form = new BrileTor.PhotoDialog.PhotoRedEyeForm(bitmap, null, 0);
					DialogResult result = form.ShowDialog();
					if (result == DialogResult.OK)
					{
						// save undo info
						this.SaveToUndoList(gp);
						// remove original object
						gl.RemoveObject(gi);
						// insert new opject
						GraphicImage gi2 = new GraphicImage(form.Result);
						gl.AddObject(gi2);
						// notify all views 
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageGrayScale - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageGrayScale - Error");
			}
		}

		/// <summary>
		/// Reads brightness and contrast from BrightnessContrastForm and, on OK, applies both in
		/// place, brightness first.
		/// </summary>
		private void ImageFilterBrightness()
		{
			try
			{
				// These Effect handlers reach the document through the active view rather than
				// through ActiveDocument; if no child is active, reading Document throws, and the
				// catch block logs it.
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				ZenteTixDoc doc = view.Document;
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					Bitmap bitmap = gi.Bitmap;

					// brightness & contrast filter
					BrightnessContrastForm form = new BrightnessContrastForm();
					// The preview uses a thumbnail, so the full bitmap is filtered only once,
					// after OK.
					form.OriginalImage = GetBestFitThumnail(bitmap);
					DialogResult result = form.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						SaveToUndoList(gp);
						BitmapFilter.Brightness(bitmap, form.Brightness);
						// checked makes a Contrast value outside the sbyte range (-128 to 127)
						// throw OverflowException, for example 200, which the catch block logs.
						BitmapFilter.Contrast(bitmap, checked((sbyte)form.Contrast));
						// notify all views 
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFilterBrightness - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFilterBrightness - Error");
			}
		}

		/// <summary>
		/// Reads separate red, green and blue gamma values from GammaForm in RGB mode and applies
		/// them in place on OK.
		/// </summary>
		private void ImageFilterGamma()
		{
			try
			{
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				ZenteTixDoc doc = view.Document;
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					Bitmap bitmap = gi.Bitmap;

					// gamma filter
					GammaForm form = new GammaForm(FilterMode.RGB);
					// The preview image comes from GetBestFitThumnail; the document bitmap changes
					// only after OK.
					form.OriginalImage = GetBestFitThumnail(bitmap);
					DialogResult result = form.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						SaveToUndoList(gp);
						// The three channel values go to Gamma as the dialog returns them, with no
						// cast.
						BitmapFilter.Gamma(bitmap, form.Red, form.Green, form.Blue);
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFilterGamma - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFilterGamma - Error");
			}
		}

		/// <summary>
		/// Reuses GammaForm in Color mode; its Red, Green and Blue values become integer channel
		/// offsets for BitmapFilter.Color.
		/// </summary>
		private void ImageFilterRGB()
		{
			try
			{
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				ZenteTixDoc doc = view.Document;
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					Bitmap bitmap = gi.Bitmap;

					// rgb filter
					GammaForm form = new GammaForm(FilterMode.Color);
					form.OriginalImage = GetBestFitThumnail(bitmap);
					DialogResult result = form.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						SaveToUndoList(gp);
						// Each checked cast throws OverflowException if a value does not fit in an
						// int, and the catch block logs it.
						BitmapFilter.Color(bitmap, checked((int)form.Red), checked((int)form.Green), checked((int)form.Blue));
						// notify all views
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFilterRGB - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFilterRGB - Error");
			}
		}

		/// <summary>
		/// Reuses MonochromeForm in GaussianBlur mode to ask for one value and blurs the bitmap in
		/// place on OK.
		/// </summary>
		private void ImageFilterGaussianBlur()
		{
			try
			{
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				ZenteTixDoc doc = view.Document;
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					Bitmap bitmap = gi.Bitmap;

					// gaussian blur
					MonochromeForm form = new MonochromeForm(FilterMode.GaussianBlur);
					form.OriginalImage = GetBestFitThumnail(bitmap);
					DialogResult result = form.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						SaveToUndoList(gp);
						// The dialog's Value is cast to int under checked, so an out-of-range
						// value throws and is logged.
						BitmapFilter.GaussianBlur(bitmap, checked((int)form.Value));
						// notify all views 
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFilterGaussianBlur - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFilterGaussianBlur - Error");
			}
		}

		/// <summary>
		/// Same flow as ImageFilterGaussianBlur, with FilterMode.MeanRemoval and
		/// BitmapFilter.MeanRemoval taking the checked int Value.
		/// </summary>
		private void ImageFilterMeanRemoval()
		{
			try
			{
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				ZenteTixDoc doc = view.Document;
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					Bitmap bitmap = gi.Bitmap;

					// mean removal
					MonochromeForm form = new MonochromeForm(FilterMode.MeanRemoval);
					form.OriginalImage = GetBestFitThumnail(bitmap);
					DialogResult result = form.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						SaveToUndoList(gp);
						BitmapFilter.MeanRemoval(bitmap, checked((int)form.Value));
						// notify all views 
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFilterMeanRemoval - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFilterMeanRemoval - Error");
			}
		}

		/// <summary>
		/// Same flow as ImageFilterGaussianBlur, with FilterMode.Sharpen and BitmapFilter.Sharpen
		/// taking the checked int Value.
		/// </summary>
		private void ImageFilterSharpen()
		{
			try
			{
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				ZenteTixDoc doc = view.Document;
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					Bitmap bitmap = gi.Bitmap;

					// Sharpen
					MonochromeForm form = new MonochromeForm(FilterMode.Sharpen);
					form.OriginalImage = GetBestFitThumnail(bitmap);
					DialogResult result = form.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						SaveToUndoList(gp);
						BitmapFilter.Sharpen(bitmap, checked((int)form.Value));
						// notify all views 
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFilterSharpen - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFilterSharpen - Error");
			}
		}

		/// <summary>
		/// Same flow as ImageFilterGaussianBlur, with FilterMode.Smooth and BitmapFilter.Smooth
		/// taking the checked int Value.
		/// </summary>
		private void ImageFilterSmooth()
		{
			try
			{
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				ZenteTixDoc doc = view.Document;
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					Bitmap bitmap = gi.Bitmap;

					// smooth
					MonochromeForm form = new MonochromeForm(FilterMode.Smooth);
					form.OriginalImage = GetBestFitThumnail(bitmap);
					DialogResult result = form.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						SaveToUndoList(gp);
						BitmapFilter.Smooth(bitmap, checked((int)form.Value));
						// notify all views 
						doc.UpdateAllViews(null, null);
					}
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFilterSmooth - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFilterSmooth - Error");
			}
		}

		/// <summary>
		/// Applies an emboss filter in place straight away, with no dialog or parameter; the undo
		/// entry is saved just before.
		/// </summary>
		private void ImageFilterEmboss()
		{
			try
			{
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				ZenteTixDoc doc = view.Document;
				if (doc != null)
				{
					GraphicPage gp = doc.GetCurrentPage();
					GraphicLayer gl = gp.GetCurrentLayer();
					GraphicImage gi = (GraphicImage)gl.GetObjectAt(0);
					Bitmap bitmap = gi.Bitmap;

					// embossing
					SaveToUndoList(gp);
					// EmbossLaplacian takes no arguments beyond the bitmap, which it changes
					// directly.
					BitmapFilter.EmbossLaplacian(bitmap);
					// notify all views 
					doc.UpdateAllViews(null, null);
				}
			}
			catch (System.Exception exc)
			{
				fileLogger.Log(Level.Debug, "MainWin:ImageFilterEmboss - " + exc.ToString());
				fileLogger.Log(Level.Exception, "MainWin:ImageFilterEmboss - Error");
			}
		}
	}
}
