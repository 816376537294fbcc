/*
 * Applies image filters and the colour-balance effect to the picture on the current page of the
 * active child window, and switches the drawing tool chosen from the Tools menu. Each filter
 * method finds the active view, then its document, the current page, and the first object on that
 * page's current layer, which it treats as the image. It optionally shows a preview dialog and
 * stops unless the user confirms. It then saves the page to the undo list, runs the filter on the
 * bitmap and asks the document to update its views. The tool methods clear every Tools menu check,
 * set the view's DrawingTool and re-check the chosen entry.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;

using BrileTor.GraphicFilters;
using BrileTor.GraphicTools;
using BrileTor.GraphicObjects;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

#endregion

namespace BrileTor.PhotoAlbumViewer
{
    public partial class PhotoAlbumForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter, IProgressCallback
    {
	#region ImageFilters

	 /// <summary>
	 /// Runs the quick edge filter with no options dialog, so once the image is found the undo
	 /// entry and the filter follow without asking the user. The horizontal, vertical and sphere
	 /// methods below follow the same steps and differ only in the filter call.
	 /// </summary>
	 private void ImageFilterQuickEdgeDetection()
            {
                // The whole lookup sits inside the try. A wrong child type, a missing page, an
                // empty layer or a non-image first object all end in the catch. Each of these
                // fails before SaveToUndoList, so in those cases the undo list and the image are
                // left as they were.
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    // Casting a null ActiveMdiChild gives null, so with no child window open this
                    // line throws and the catch below handles it. A child that is not a
                    // ZenteTixView fails at the cast on the line before. In both cases
                    // nothing on the page changes.
                    ZenteTixDoc doc = activeView.Document;
                    // A null document is the one failure that is skipped quietly: nothing is
                    // filtered and nothing is logged, unlike the exceptions handled below.
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        // Only slot 0 of the current layer is used, and it must hold a
                        // GraphicImage. If another kind of object is there, the cast throws. If
                        // the slot yields null, reading Bitmap on the next line throws. Either way
                        // control reaches the catch before anything is changed.
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        // This bitmap is what the filter receives. Nothing is assigned back to the
                        // image afterwards, so any visible result has to come through this object.
                        Bitmap bitmap = image.Bitmap;
                        // Add to Undo List
                        this.SaveToUndoList(page);

                        // SaveToUndoList on the line above runs first, so the page is recorded
                        // before this filter touches its bitmap. Swapping the two lines would
                        // record the page after filtering instead.
                        BitmapFilter.EdgeDetectQuick(bitmap);
                        // Updating the views is the last step, so it is reached only when the
                        // filter returns normally. If the filter throws, the undo entry already
                        // exists but this refresh is skipped.
                        doc.UpdateAllViews(null, null);
                    }
                }
                catch(Exception ex)
                {
                    // Two log entries are written for each failure. The Debug entry carries
                    // ex.ToString(), which holds the exception type, message and stack trace. The
                    // Exception-level entry on the next line carries only the method name and a
                    // short marker.
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterQuickEdgeDetection - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterQuickEdgeDetection - Error");
                }
            }


            /// <summary>
            /// Same steps as the quick edge method, with the horizontal edge filter and no user
            /// options.
            /// </summary>
            private void ImageFilterHorizontalEdgeDetection()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    // Only a null document is tested. A missing view or a view of another type
                    // fails one line earlier and is caught below.
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;
                        // Add to Undo List
                        this.SaveToUndoList(page);

                        // The filter takes the bitmap alone, so its result depends only on the
                        // current image.
                        BitmapFilter.EdgeDetectHorizontal(bitmap);
                        doc.UpdateAllViews(null, null);
                    }
                }
                catch(Exception ex)
                {
                    // Debug gets the full exception text and Exception level gets the short
                    // marker, matching the other filter methods.
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterHorizontalEdgeDetection - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterHorizontalEdgeDetection - Error");
                }
            }


            /// <summary>
            /// Same flow as the horizontal method, with the vertical edge filter as the only
            /// difference.
            /// </summary>
            private void ImageFilterVerticalEdgeDetection()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        // Relies on the first object of the current layer being the image, as the
                        // other filter methods do. A layer whose first object is a shape would
                        // fail here.
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Add to Undo List
                        this.SaveToUndoList(page);

                        // Called with the bitmap only and no dialog, so the user has no settings
                        // to choose.
                        BitmapFilter.EdgeDetectVertical(bitmap);
                        doc.UpdateAllViews(null, null);
                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterVerticalEdgeDetection - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterVerticalEdgeDetection - Error");
                }
            }


            /// <summary>
            /// Runs the sphere effect with no dialog. Its only setting is the literal passed in the
            /// call, so the user cannot change it.
            /// </summary>
            private void ImageFilterSphere()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Add to Undo List
                        this.SaveToUndoList(page);

                        // The second argument is fixed at true here. Changing it alters every
                        // sphere run, because no dialog supplies it.
                        BitmapFilter.Sphere(bitmap, true);
                        doc.UpdateAllViews(null, null);
                    }
                }
                catch(Exception ex)
                {
                    // The method name in the log prefix tells which filter failed, because every
                    // filter method logs through the same fileLogger.
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterSphere - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterSphere - Error");
                }
            }


            /// <summary>
            /// First of the filters that ask for a setting. A MonochromeForm built with this
            /// method's FilterMode previews the effect, and the filter runs only if the user
            /// confirms. The methods after it, apart from colour balance, follow the same steps
            /// with a different mode and filter call.
            /// </summary>
            private void ImageFilterEdgeDetectDifference()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        // The image is looked up before the dialog opens. A bad layer therefore
                        // fails without showing the dialog.
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.EdgeDetectDifference);
                        // The dialog gets an image built from the bitmap by GetBestFitThumnail for
                        // its preview, not the page's bitmap itself. Nothing the preview does is
                        // written to the page.
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        // ShowDialog(this) is modal with this form as owner, so execution waits
                        // here until the user closes the dialog.
                        DialogResult result =  dlg.ShowDialog(this);
                        // Only OK goes on. Cancel, or closing the dialog any other way, leaves the
                        // page and the undo list untouched, because SaveToUndoList is inside this
                        // block.
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // The dialog's Value is narrowed to byte for this filter. Other
                            // methods narrow it to short or double to match each filter's
                            // parameter.
                            BitmapFilter.EdgeDetectDifference(bitmap, (byte)dlg.Value);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    // Exceptions from the dialog, the undo save or the filter are all logged here
                    // the same way.
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterEdgeDetectDifference - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterEdgeDetectDifference - Error");
                }
            }


            /// <summary>
            /// Same flow as the difference method. Only the FilterMode given to the dialog and the
            /// filter that runs after OK differ.
            /// </summary>
            private void ImageFilterEdgeDetectHomogenity()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.EdgeDetectHomogenity);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // As with the difference filter, the dialog's value reaches the filter
                            // as a byte.
                            BitmapFilter.EdgeDetectHomogenity(bitmap, (byte)dlg.Value);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterEdgeDetectHomogenity - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterEdgeDetectHomogenity - Error");
                }
            }


            /// <summary>
            /// Kirsh, Prewitt and Sobel all run one routine, EdgeDetectConvolution. Each passes its
            /// own fixed selector, and the dialog value comes second.
            /// </summary>
            private void ImageFilterEdgeDetectKirsh()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.EdgeDetectKirsh);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // The short first argument is 1 here, while the Prewitt method passes
                            // 2 and the Sobel method passes 3. The dialog value follows as a byte.
                            // The FilterMode on the dialog and this selector must change together,
                            // or the preview and the result will not match.
                            BitmapFilter.EdgeDetectConvolution(bitmap, (short)1, (byte)dlg.Value);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterEdgeDetectKirsh - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterEdgeDetectKirsh - Error");
                }
            }


            /// <summary>
            /// Same as the Kirsh method apart from the FilterMode and the selector value.
            /// </summary>
            private void ImageFilterEdgeDetectPrewitt()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.EdgeDetectPrewitt);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // Selector 2 goes to the shared convolution routine, with the dialog
                            // value as a byte.
                            BitmapFilter.EdgeDetectConvolution(bitmap, (short)2, (byte)dlg.Value);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterEdgeDetectPrewitt - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterEdgeDetectPrewitt - Error");
                }
            }


            /// <summary>
            /// Same as the Kirsh method apart from the FilterMode and the selector value.
            /// </summary>
            private void ImageFilterEdgeDetectSobel()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.EdgeDetectSobel);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // Selector 3 goes to the shared convolution routine. The three edge
                            // methods differ only here and in the dialog mode.
                            BitmapFilter.EdgeDetectConvolution(bitmap, (short)3, (byte)dlg.Value);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterEdgeDetectSobel - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterEdgeDetectSobel - Error");
                }
            }


            /// <summary>
            /// The dialog is opened in FilterMode.EdgeDetectEnhance, but the call after OK is
            /// EdgeEnhance, not one of the edge-detect routines.
            /// </summary>
            private void ImageFilterEdgeEnhance()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.EdgeDetectEnhance);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // The confirmed value is passed as a byte together with the bitmap.
                            BitmapFilter.EdgeEnhance(bitmap, (byte)dlg.Value);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterEdgeEnhance - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterEdgeEnhance - Error");
                }
            }


            /// <summary>
            /// Random jitter takes the dialog value as a short rather than a byte.
            /// </summary>
            private void ImageFilterRandomJitter()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.RandomJitter);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // Only the bitmap and the short value are passed, with no flag
                            // argument.
                            BitmapFilter.RandomJitter(bitmap, (short)dlg.Value);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterRandomJitter - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterRandomJitter - Error");
                }
            }


            /// <summary>
            /// Swirl takes the dialog value as a double, plus a fixed true that the user cannot
            /// change.
            /// </summary>
            private void ImageFilterSwirl()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.Swirl);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // Value is cast to double. The trailing true is fixed in code, as in
                            // the sphere, time warp and water calls.
                            BitmapFilter.Swirl(bitmap, (double)dlg.Value, true);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterSwirl - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterSwirl - Error");
                }
            }


            /// <summary>
            /// Time warp narrows the value to byte and adds a fixed true flag.
            /// </summary>
            private void ImageFilterTimeWarp()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.TimeWarp);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // The byte value comes from the dialog and the true literal is fixed
                            // here.
                            BitmapFilter.TimeWarp(bitmap, (byte)dlg.Value, true);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterTimeWarp - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterTimeWarp - Error");
                }
            }


            /// <summary>
            /// Moire passes the dialog value as a double with no extra flag.
            /// </summary>
            private void ImageFilterMoire()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.Moire);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // This is the only double-valued filter without a trailing boolean.
                            BitmapFilter.Moire(bitmap, (double)dlg.Value);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterMoire - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterMoire - Error");
                }
            }


            /// <summary>
            /// Water narrows the value to short and adds a fixed true flag.
            /// </summary>
            private void ImageFilterWater()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.Water);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // Short value from the dialog plus a fixed true.
                            BitmapFilter.Water(bitmap, (short)dlg.Value, true);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterWater - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterWater - Error");
                }
            }


            /// <summary>
            /// Pixelate and PixelateGrid call the same BitmapFilter.Pixelate routine. They differ
            /// in the FilterMode given to the dialog and in the third argument, false here and true
            /// in the grid method.
            /// </summary>
            private void ImageFilterPixelate()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.Pixelate);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // The false third argument is the only call difference from the grid
                            // method below.
                            BitmapFilter.Pixelate(bitmap, (short)dlg.Value, false);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterPixelate - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterPixelate - Error");
                }
            }


            /// <summary>
            /// Same as ImageFilterPixelate, with the grid FilterMode on the dialog and true as the
            /// third argument.
            /// </summary>
            private void ImageFilterPixelateGrid()
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // Get Options
                        MonochromeForm dlg = new MonochromeForm(FilterMode.PixelateGrid);
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // True here against false in the plain pixelate method. The short
                            // block-size value comes from the dialog either way.
                            BitmapFilter.Pixelate(bitmap, (short)dlg.Value, true);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:ImageFilterPixelateGrid - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:ImageFilterPixelateGrid - Error");
                }
            }


            /// <summary>
            /// Menu click handler for colour balance. It does not use sender or e. It asks for
            /// three separate values through a RedGreenBlueForm instead of one value through a
            /// MonochromeForm, and otherwise follows the filter steps: look up the image, preview,
            /// confirm, save undo, filter, update the views.
            /// </summary>
            private void menuItemEffectColorBalance_Click(object sender, System.EventArgs e)
            {
                try
                {
                    //Get current view and document objects
                    ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                    ZenteTixDoc doc = activeView.Document;
                    if(doc != null)
                    {
                        //Get the current page and image
                        GraphicPage page = doc.GetCurrentPage();
                        GraphicImage image = (GraphicImage)page.GetCurrentLayer().GetObjectAt(0);
                        Bitmap bitmap = image.Bitmap;

                        // RedGreenBlueForm exposes Red, Green and Blue, which are read only after
                        // OK.
                        RedGreenBlueForm dlg = new RedGreenBlueForm();
                        dlg.OriginalImage = GetBestFitThumnail(bitmap);
                        DialogResult result =  dlg.ShowDialog(this);
                        if(result == DialogResult.OK)
                        {
                            // Add to Undo List
                            this.SaveToUndoList(page);

                            // All three channel values are read from the dialog and passed in one
                            // call, so a single undo entry covers the whole adjustment.
                            BitmapFilter.Color(bitmap, dlg.Red, dlg.Green, dlg.Blue);
                            doc.UpdateAllViews(null, null);
                        }

                    }
                }
                catch(Exception ex)
                {
                    this.fileLogger.Log(Level.Debug,"MainWin:LineSettings - "+ex.ToString());
                    this.fileLogger.Log(Level.Exception,"MainWin:LineSettings - Error");
                }
            }

	 #endregion
	
	/// <summary>
	/// Turns a Tools menu choice into a tool change. The new state is the opposite of the item's
	/// current check, so picking a checked tool turns it off. Example: the Line item is checked, so
	/// bPushed becomes false, the toolbar button is released and ToolLine(false) sets the view to
	/// DrawingTool.None.
	/// </summary>
	private void ToolMenuHandler(MenuItem item)
            {
                // SuspendLayout here and ResumeLayout at the end bracket every branch, so the menu
                // and toolbar changes lay out once.
                base.SuspendLayout();

                // Toggle the state
                bool bPushed = !item.Checked;
                // The toolbar button takes the new state for every item, including select-all,
                // deselect-all and resize/rotate, which do not toggle.
                toolBarButtonTools.Pushed = bPushed;
                if(item == this.menuItemToolArc)
                {
                    // Arc is the only drawing tool that calls its Tool method directly in both
                    // states, not through a menu click handler.
                    ToolArc(bPushed);
                }
                else if(item == this.menuItemToolLine)
                {
                    // Turning the tool on goes through the Line tool's click handler, with null
                    // sender and arguments. Turning it off calls ToolLine(false) directly, which
                    // clears the menu checks and sets DrawingTool.None.
                    if(bPushed)
                        this.menuItemLineTool_Click(null, null);
                    else
                        ToolLine(bPushed);
                }
                else if(item == this.menuItemToolPolyline)
                {
                    // Same on/off split as Line, with the polyline click handler and ToolPolyline.
                    if(bPushed)
                                    this.menuItemPolylineTool_Click(null, null);
                    else
                        ToolPolyline(bPushed);
                }
                else if(item == this.menuItemToolSketch)
                {
                    // Same on/off split, with the sketch click handler and ToolSketch.
                    if(bPushed)
                        this.menuItemSketchTool_Click(null, null);
                    else
                        ToolSketch(bPushed);
                }
                else if(item == this.menuItemToolBox)
                {
                    // Same on/off split, with the rectangle click handler and ToolRectangle.
                    if(bPushed)
                        this.menuItemRectangleTool_Click(null, null);
                    else
                        ToolRectangle(bPushed);
                }
                else if(item == this.menuItemToolPolygon)
                {
                    // Same on/off split, with the polygon click handler and ToolPolygon.
                    if(bPushed)
                        this.menuItemPolygonTool_Click(null, null);
                    else
                        ToolPolygon(bPushed);
                }
                else if(item == this.menuItemToolCircle)
                {
                    // Same on/off split, with the circle click handler and ToolCircle.
                    if(bPushed)
                        this.menuItemCircleTool_Click(null, null);
                    else
                        ToolCircle(bPushed);
                }
                else if(item == this.menuItemToolEllipse)
                {
                    // Same on/off split, with the ellipse click handler and ToolEllipse.
                    if(bPushed)
                        this.menuItemEllipseTool_Click(null, null);
                    else
                        ToolEllipse(bPushed);
                }
                else if(item == this.menuItemToolText)
                {
                    // Same on/off split, with the text click handler and ToolText.
                    if(bPushed)
                        this.menuItemTextTool_Click(null, null);
                    else
                        ToolText(bPushed);
                }
                else if(item == this.menuItemToolSelect)
                {
                    // Same on/off split, with the select click handler and ToolSelect.
                    if(bPushed)
                        this.menuItemSelectTool_Click(null, null);
                    else
                        ToolSelect(bPushed);
                }
                else if(item == this.menuItemToolSelectAll)
                {
                    // bPushed is ignored here. Select-all always passes true, whatever the item's
                    // check state.
                    ToolSelectAll(true);
                }
                else if(item == this.menuItemToolDeselectAll)
                {
                    // Deselect-all always passes false, so it is not a toggle either.
                    ToolSelectAll(false);
                }
                else if(item == this.menuItemToolResizeRotate)
                {
                    // Resize/rotate takes no state argument, so it runs the same way each time it
                    // is chosen.
                    ToolResizeRotate();
                }

                // An item that matches none of the branches still changes the toolbar button's
                // Pushed state, but it selects no tool.
                base.ResumeLayout();
            }

            /// <summary>
            /// Clears the check on each direct item of the Tools menu. MenuItems holds only direct
            /// children, so items in nested submenus are not visited. An empty menu leaves the loop
            /// with nothing to do.
            /// </summary>
            private void UncheckAllToolMenus()
            {
                for(int i = 0; i < menuItemTool.MenuItems.Count; i++)
                    menuItemTool.MenuItems[i].Checked = false;

            }

            /// <summary>
            /// Public entry that sets the view's tool to Select or to None. It needs an active
            /// ZenteTixView child. A child of another type throws at the cast. With no child the
            /// cast passes, the menu checks are cleared, and the DrawingTool assignment then
            /// throws. No catch here handles either case.
            /// </summary>
            public void ToolSelect(bool bPushed)
            {
                ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                // The checks are cleared before the chosen item is checked, so the previously
                // active tool's check mark does not stay on beside the new one.
                UncheckAllToolMenus();
                if(bPushed)
                {
                    activeView.DrawingTool = DrawingTool.Select;
                    menuItemToolSelect.Checked = true;
                }
                else
                {
                    // When turned off, no Tools item is left checked, because all were cleared
                    // above and none is re-checked.
                    activeView.DrawingTool = DrawingTool.None;
                }
            }

            /// <summary>
            /// Same steps as ToolSelect for the line tool: clear all tool checks, then set
            /// DrawingTool.Line and check the Line item, or set None.
            /// </summary>
            private void ToolLine(bool bPushed)
            {
                ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                UncheckAllToolMenus();
                if(bPushed)
                {
                    activeView.DrawingTool = DrawingTool.Line;
                    // Checked is set only after the clear loop. Reversing the order would clear
                    // this check straight away.
                    menuItemToolLine.Checked = true;
                }
                else
                {
                    activeView.DrawingTool = DrawingTool.None;
                }
            }

            /// <summary>
            /// Same steps for the polyline tool, using DrawingTool.PolyLine and the Polyline menu
            /// item.
            /// </summary>
            private void ToolPolyline(bool bPushed)
            {
                ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild;
                UncheckAllToolMenus();
                if(bPushed)
                {
                    activeView.DrawingTool = DrawingTool.PolyLine;
                    menuItemToolPolyline.Checked = true;
                }
                else
                {
                    // Turning the polyline tool off leaves the view with DrawingTool.None and no
                    // Tools item checked.
                    activeView.DrawingTool = DrawingTool.None;
                }
            }

    }
}
