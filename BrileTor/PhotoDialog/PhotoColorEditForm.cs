/*
 * Runs a color-editing dialog for one photo. The constructor builds an Original page, a Before
 * page when a separate before image is given, a saved base page and a working After page, and
 * shows them in five viewers that share zoom and rotation. The level, auto-level, sepia,
 * gray-scale and monochrome controls hand work to lazily created manager objects that receive this
 * form, and progress comes back through the DoBegin, DoIncrement and DoEnd overrides. DoEnd
 * records the finished EditCommand in the CommandManager, rebuilds the histogram and refreshes the
 * saved base. Undo, Redo and Revert swap cloned pages into properties whose setters dispose what
 * they replace, and the Closing handler copies the After image into Result before tearing
 * everything down.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.ExtendedInterface;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.GraphicFilters;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.FilterManager;
using BrileTor.SystemFramework;

using BrileTor.PhotoMessageBox;

using TD.Eyefinder;
using System.Drawing.Imaging;
using ZedGraph;


namespace BrileTor.PhotoDialog
{
	[CLSCompliant(true)]
	public class PhotoColorEditForm : ProgressForm
	{
		#region Private Enum Types

		private enum AspectRatio
			: int
		{
			NoRestriction = 0,
			AsPhoto = 1,
			DVD_3x4 = 2,
			Landscape_4x6 = 3,
			Landscape_5x7 = 4,
			Landscape_8x10 = 5,
			Portrait_4x6 = 6,
			Portrait_5x7 = 7,
			Portrait_8x10 = 8,
			Square = 9
		}

		/// <summary>
		/// These values follow the order of comboBoxZoom's items, because ViewZoom casts the
		/// selected index straight to this type; adding or reordering an item in one without the
		/// other shifts every zoom choice.
		/// </summary>
		private enum ZoomLevel
			: int
		{
			ZoomFit = 0,
			ActualSize = 1,
			Stretch = 2,
			Zoom_25 = 3,
			Zoom_50 = 4,
			Zoom_100 = 5,
			Zoom_150 = 6,
			Zoom_200 = 7,
			Zoom_300 = 8,
			Zoom_500 = 9
		}

		private enum ImageValue
			: int
		{
			Brightness = 0,
			Contrast,
			Sharpen,
			Red,
			Green,
			Blue
		}
		#endregion

		#region Windows Form Designer generated code
		private GroupBox groupBoxBottom;
		private GroupBox groupBoxLeft;
		private XPButton xpButtonOk;
		private XPButton xpButtonCancel;
		private TabControl tabControlEditPhoto;
		private TabPage tabPageOriginal;
		private TabPage tabPageBefore;
		private TabPage tabPageAfter;
		private TabPage tabPageBeforeAfter;

		private ImageList imageListIcons;

		private Splitter splitterHorizontal;
		private Splitter splitterVertical;

		private XPButton xpButtonZoomIn;
		private XPButton xpButtonZoomOut;
		private XPButton xpButtonRotate;

		private GroupBox groupBoxBeforeAfterLeft;
		private GroupBox groupBoxBeforeAfterRight;

		private Panel panelBAAfter;
		private Panel panelBABefore;
		private Panel panelBefore;
		private Panel panelAfter;
		private Panel panelOriginal;

		private System.ComponentModel.IContainer components;

		private XPButton xpButtonZoomFit;

		private XPButton xpButtonRedo;
		private XPButton xpButtonUndo;
		private XPButton xpButtonRevert;
		private System.Windows.Forms.ToolTip toolTipPhotoEdit;
		private Splitter splitterBeforeAfter;

		/// <summary>
		/// Holds the undo and redo history of edit commands. Its Undoable flag gates OK, Undo and
		/// Revert in CheckUndoRedoStatus, and RevertPhotoViewers clears it.
		/// </summary>
		CommandManager commandManager;

		/// <summary>
		/// Darkness already applied by the last monochrome command. It is handed to the base form
		/// as PrevImageParam, so a new conversion carries its starting value.
		/// </summary>
		MonochromeParam prevParam;
		/// <summary>
		/// Darkness requested by the conversion in progress. DoEnd copies its value into a new
		/// prevParam once the monochrome command is recorded.
		/// </summary>
		MonochromeParam currentParam;

		private System.Windows.Forms.ColorDialog colorDialogPhotoEdit;

		#endregion

		#region Members
		private System.Windows.Forms.ComboBox comboBoxZoom;
		/// <summary>
		/// The five viewers all receive the same zoom mode, zoom factor and rotation, so every tab
		/// shows the photo at the same scale and angle.
		/// </summary>
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;

		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;

		/// <summary>
		/// Backing fields for the page properties below. The setters dispose the old page, while
		/// the Closing handler disposes these fields directly and nulls them.
		/// </summary>
		GraphicPage _originalPage;
		GraphicPage _beforePage;
		GraphicPage _afterPage;
		/// <summary>
		/// Base copy of the edited image with an extra active layer. After most commands it becomes
		/// a clone of After, and after undo or redo a clone of the command's page.
		/// </summary>
		GraphicPage _savedPage;

		/// <summary>
		/// Shared rotation in degrees for all viewers. It starts from the constructor's rot
		/// argument, and each rotate click adds 90 and takes the result modulo 360.
		/// </summary>
		float rotation = 0;

		TipBalloon tipBalloon = null;

		/// <summary>
		/// True when editing starts from the original. It is false only while a before bitmap was
		/// supplied and the use-original box is unchecked, and it decides which page
		/// InitializePhotoViewers and RevertPhotoViewers clone.
		/// </summary>
		bool useOriginal = true;

		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;

		/// <summary>
		/// Effect managers are created on first use with this form as their argument, reused on
		/// later clicks, and disposed in the Closing handler when present.
		/// </summary>
		SepiaManager sepiaManager = null;
		AutoLevelManager autoLevelManager = null;
		LevelManager levelManager = null;
		GrayScaleManager grayScaleManager = null;

		/// <summary>
		/// Per-channel level settings, indexed by the channel combo's selected index.
		/// RegenerateHistogram resets them after every change to the After image.
		/// </summary>
		LevelParam levelParms = null;

		MonochromeManager monoManager = null;

		/// <summary>
		/// Backing field for Result. The Closing handler fills it with a clone of the After image.
		/// </summary>
		Bitmap newBitmap = null;

		/// <summary>
		/// Histogram of the image being edited. The constructor creates it from the source bitmap
		/// and RegenerateHistogram replaces it after each edit, disposing the old one.
		/// </summary>
		Histogram _hist = null;
		/// <summary>
		/// Fixed X coordinates 0 to 255 for the histogram curve. The constructor fills them once,
		/// and every curve built later reuses the same array.
		/// </summary>
		double[] xAxisValues = new double[256];

		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;

		private System.Windows.Forms.ProgressBar progressBarEdit;
		private XPButton xpButtonProgressCancel;

		private XPButton xpButtonAutoLevel;
		private System.Windows.Forms.LinkLabel linkLabelInputLevel;

		private System.Windows.Forms.LinkLabel linkLabelChannel;
		private System.Windows.Forms.ComboBox comboBoxChannel;
		private System.Windows.Forms.Panel panelLevel;
		private ZedGraph.ZedGraphControl zedGraphControlLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownBlack;
		private System.Windows.Forms.NumericUpDown numericUpDownWhite;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarOutput;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarInput;
		private System.Windows.Forms.NumericUpDown numericUpDownGamma;
		private System.Windows.Forms.LinkLabel linkLabelOutputLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownOutputWhite;
		private System.Windows.Forms.NumericUpDown numericUpDownOutputBlack;
		private TD.Eyefinder.NavigationBar EyefinderEdit;
		private TD.Eyefinder.NavigationPane navigationPaneLevel;
		private TD.Eyefinder.NavigationPane navigationPaneColor;
		private BrileTor.ExtendedInterface.XPButton xpButtonSepia;
		private BrileTor.ExtendedInterface.XPButton xpButtonAdjustLevel;
		private System.Windows.Forms.GroupBox groupBoxSepia;
		private System.Windows.Forms.GroupBox groupBoxGrayScale;
		private BrileTor.ExtendedInterface.XPButton xpButtonGrayScale;
		private System.Windows.Forms.GroupBox groupBoxRight;
		private GroupBox groupBoxMonochrome;
		private RangeTrackBar rangeTrackBarDarkness;
		private LinkLabel linkLabelMarkness;
		private NumericUpDown nudDarkness;
		private XPButton xpButtonHelp;
		public ShadowParms shadowParms;

		/// <summary>
		/// Raised while code moves the darkness controls to a restored or reset value, so that the
		/// darkness box handler returns without converting.
		/// </summary>
		private bool bResetParam = false;
		/// <summary>
		/// Raised by the darkness slider just before it copies its value into the box. The box
		/// handler clears it on the next value change.
		/// </summary>
		private bool bFromTrackerbar = false;

		#endregion

		/// <summary>
		/// Replaces the histogram with one built from the current After image. It then resets both
		/// level sliders to the full 0..255 range and clears the level parameters, so earlier
		/// slider positions do not carry over to the edited image.
		/// </summary>
		private void RegenerateHistogram()
		{
			// The old histogram is released before the field is overwritten, so repeated edits do
			// not keep earlier histograms alive.
			if (_hist != null)
			{
				_hist.Dispose();
			}

			GraphicLayer layer = AfterPage.GetLayerAt(0);
			GraphicImage editImage = (GraphicImage)layer.GetObjectAt(0);

			// The new histogram reads the edited bitmap, so the chart reflects every applied edit
			// rather than the source image.
			_hist = new Histogram(editImage.Bitmap, 4);
			_hist.Calculate();

			// Create the curve based on the values in the list
			CreateHistogramCurve();
			rangeTrackBarInput.RangeMaximum = 255;
			rangeTrackBarInput.RangeMinimum = 0;

			rangeTrackBarOutput.RangeMaximum = 255;
			rangeTrackBarOutput.RangeMinimum = 0;

			levelParms.Reset();
		}

		/// <summary>
		/// Plots the channel chosen in the channel box: index 0 is plotted in gray and 1 to 3 in
		/// red, green and blue. The index is used directly as the histogram's first dimension. The
		/// Y axis is capped at the tallest bin so the peak fills the chart.
		/// </summary>
		private void CreateHistogramCurve()
		{
			int i = 0;
			int index = comboBoxChannel.SelectedIndex;

			System.Drawing.Color color = System.Drawing.Color.DarkGray;
			// yMax starts at 0. When every bin of the channel is 0 the maximum stays 0, which
			// equals the Y minimum set in the Load handler.
			double yMax = 0;
			double[] yValues = new double[256];

			// Each of the 256 bins is copied while a running maximum is tracked. For example, bins
			// holding 3, 9 and 4 leave yMax at 9.
			for (i = 0; i < 256; i++)
			{
				yValues[i] = _hist.values[index, i];

				if (yValues[i] > yMax)
				{
					yMax = yValues[i];
				}
			}

			zedGraphControlLevel.GraphPane.YAxis.Scale.Max = yMax;

			switch (comboBoxChannel.SelectedIndex)
			{
				case 1:
					color = System.Drawing.Color.Red;
					break;
				case 2:
					color = System.Drawing.Color.Green;
					break;
				case 3:
					color = System.Drawing.Color.Blue;
					break;
				default:
					break;
			}

			CurveList listHistogram = zedGraphControlLevel.GraphPane.CurveList;
			// The old curve is cleared so that changing channel replaces the plot rather than
			// overlaying it.
			listHistogram.Clear();

			// AddCurve pairs xAxisValues[i] with yValues[i], so both arrays must stay 256 entries
			// long.
			LineItem curveHistogram = zedGraphControlLevel.GraphPane.AddCurve
				("", xAxisValues, yValues, color, SymbolType.Circle);

			// Set the properties of the curves
			curveHistogram.Line.Width = (float)1.5;
			// The fill is a gradient from white to the channel colour at 90 degrees, drawn under
			// the line.
			curveHistogram.Line.Fill = new ZedGraph.Fill(System.Drawing.Color.White, color, 90.0F);
			curveHistogram.Line.IsSmooth = true;
			curveHistogram.Line.SmoothTension = (float)0.6;
			curveHistogram.Symbol.Fill = new ZedGraph.Fill(System.Drawing.Color.White);
			// A symbol size of 1 keeps the circle markers nearly invisible, so the smoothed line
			// reads as one continuous curve.
			curveHistogram.Symbol.Size = 1.0F;

			// Make sure the axes have at least some range
			System.Drawing.Graphics g = CreateGraphics();
			// The Graphics object is disposed in finally, so it is released even when AxisChange
			// throws.
			try
			{
				zedGraphControlLevel.GraphPane.AxisChange(g);
			}
			finally
			{
				if (g != null)
				{
					((IDisposable)g).Dispose();
				}
			}

			// Invalidate(true) repaints the chart and its child controls with the new curve and
			// scale.
			zedGraphControlLevel.Invalidate(true);
		}

		/// <summary>
		/// Fits the chart pane to the control's client area. It is called from the Load handler
		/// before the first curve is drawn.
		/// </summary>
		private void SetChartPaneSize()
		{
			System.Drawing.Rectangle bounds = zedGraphControlLevel.ClientRectangle;
			zedGraphControlLevel.GraphPane.Rect = bounds;
		}

		/// <summary>
		/// Maps the input median marker to a gamma value clamped to 0.1..10. Below the half-range
		/// point gamma rises toward 10 and above it gamma falls toward 0. For min 0 and max 255 the
		/// half range is 127.5: mid 64 gives 1 + 10 * 63.5 / 127.5, about 5.98, and mid 200 gives
		/// (255 - 200) / 127.5, about 0.43.
		/// </summary>
		private double CalcGamma(int min, int max, int mid)
		{
			// The half range is kept as a double so that odd spans keep their .5. For example, 0
			// to 255 gives 127.5.
			double range = (double)(max - min);
			range /= 2;

			double gamma;
			// The marker is measured from min, so the half-range point lies midway between min
			// and max.
			if (mid - min == range)
				gamma = 1.0;
			else if (mid - min < range)
				gamma = 1.0 + 10 * (double)(range - (mid - min)) / range;
			else
				gamma = ((double)(max - mid)) / range;

			return Mathematics.Clamp(gamma, 0.1, 10.0);
		}

		/// <summary>
		/// This is the rough inverse of CalcGamma, used to place the median marker from a typed
		/// gamma. For 0..255, gamma 1 gives 127, gamma 2 gives (int)(127.5 - 12.75) = 114, and
		/// gamma 0.5 gives (int)(255 - 63.75) = 191. The result is clamped to 0..255.
		/// </summary>
		private int CalcMedian(int min, int max, double gamma)
		{
			// The half range is computed the same way as in CalcGamma, so the two functions agree
			// on where gamma 1 lies.
			double range = (double)(max - min);
			range /= 2;

			int mid;
			if (gamma == 1.0)
				mid = (int)(min + range);
			else if (gamma > 1.0)
				mid = (int)(min + range - (gamma - 1) * range / 10);
			else
				mid = (int)(max - gamma * range);

			// The casts above truncate toward zero, and CLAMP0255 keeps the marker on the slider's
			// 0 to 255 scale.
			return (Mathematics.CLAMP0255(mid));
		}

		/// <summary>
		/// Sizes the progress bar to the spring panel and places the cancel button just after it.
		/// This is re-run on resize because the panel width changes.
		/// </summary>
		private void InitProgressControls()
		{
			// The progress panel springs to fill the status bar, so its width is read again on
			// every call rather than cached.
			progressBarEdit.Width = statusBarPanelProgress.Width;
			progressBarEdit.Height = statusBarEditForm.Height;

			xpButtonProgressCancel.Height = statusBarEditForm.Height;

			progressBarEdit.Location = new Point(0, 0);
			// The cancel button starts where the progress panel ends, which places it over the
			// fixed-width button panel.
			xpButtonProgressCancel.Location = new Point(statusBarEditForm.Location.X + statusBarPanelProgress.Width, 0);
		}

		#region Photo            

		/// <summary>
		/// Builds the Original page from the original bitmap. When a before image exists it also
		/// builds a Before page. The saved base is a clone of whichever page is in use, with an
		/// extra active layer added, and After starts as a clone of that base. Any failure is
		/// logged and not rethrown, which can leave some pages unset.
		/// </summary>
		private void InitializePhotoViewers(Bitmap originalImage, Bitmap beforeImage)
		{
			try
			{
				// Every viewer starts in zoom-to-fit with the shared rotation. photoViewerBefore
				// is set up only in the branch that creates a Before page.
				photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;

				photoViewerOriginal.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;

				// The page is sized to the bitmap in pixels, with its origin at 0,0.
				GraphicPage original = new GraphicPage(new RectangleF(new PointF(0, 0),
					new SizeF(originalImage.Width, originalImage.Height)));

				GraphicImage graphicImage = new GraphicImage(originalImage);
				GraphicLayer graphicLayer = new GraphicLayer();
				// The photo layer is left inactive. The active layer is the empty one added to the
				// saved page below.
				graphicLayer.IsActive = false;
				graphicLayer.AddObject(graphicImage);

				original.AddLayer(graphicLayer);
				// The OriginalPage setter disposes any page it held before taking this one.
				OriginalPage = original;

				photoViewerOriginal.Page = OriginalPage;


				GraphicPage saved;
				if (useOriginal)
				{
					// Without a separate before image, the left side of the before-and-after tab
					// shows the original.
					photoViewerBABefore.Page = OriginalPage;

					// The saved base is a clone, so later edits to it and its disposal leave
					// OriginalPage intact.
					saved = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					GraphicPage before = new GraphicPage(new RectangleF(new PointF(0, 0),
						new SizeF(beforeImage.Width, beforeImage.Height)));

					graphicImage = new GraphicImage(beforeImage);
					graphicLayer = new GraphicLayer();
					graphicLayer.IsActive = false;
					graphicLayer.AddObject(graphicImage);

					before.AddLayer(graphicLayer);
					BeforePage = before;

					photoViewerBefore.Page = BeforePage;
					photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
					photoViewerBefore.Rotation = rotation;

					photoViewerBABefore.Page = BeforePage;

					saved = (GraphicPage)BeforePage.Clone();
				}

				// Layer 0 holds the photo and layer 1 is an empty active layer. Code that reads
				// the image, such as RegenerateHistogram, relies on layer 0, object 0 being the
				// image.
				graphicLayer = new GraphicLayer();
				graphicLayer.IsActive = true;
				saved.AddLayer(graphicLayer);
				saved.ActiveLayerNumber = 1;

				// The saved base is assigned before After is cloned from it, so the After page
				// also carries the extra active layer 1.
				SavedPage = saved;

				this.AfterPage = (GraphicPage)SavedPage.Clone();

			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:InitializePhotoViewers - " + ex.ToString());
			}
		}

		/// <summary>
		/// Revert rebuilds After and the saved base as two separate clones, so disposing one never
		/// affects the other. It also clears the command history, and with it any undo path back to
		/// the discarded edits.
		/// </summary>
		private void RevertPhotoViewers()
		{
			try
			{
				GraphicPage after;
				GraphicPage saved;

				if (useOriginal)
				{
					after = (GraphicPage)OriginalPage.Clone();
					saved = (GraphicPage)OriginalPage.Clone();
				}
				else
				{
					after = (GraphicPage)BeforePage.Clone();
					saved = (GraphicPage)BeforePage.Clone();
				}

				// Each page gets its own empty active layer 1, matching the layout that
				// InitializePhotoViewers builds.
				GraphicLayer graphicLayer = new GraphicLayer();
				graphicLayer.IsActive = true;
				after.AddLayer(graphicLayer);
				after.ActiveLayerNumber = 1;

				GraphicLayer graphicLayerTemp = new GraphicLayer();
				graphicLayerTemp.IsActive = true;
				saved.AddLayer(graphicLayerTemp);
				saved.ActiveLayerNumber = 1;

				// SavedPage is replaced first. The AfterPage setter then disposes the old After
				// page and shows the new one in both After viewers.
				SavedPage = saved;
				AfterPage = after;

				// The histogram must be rebuilt after the AfterPage assignment, because it is read
				// from layer 0 of the new After page and the level parameters are reset with it.
				RegenerateHistogram();

				// Every viewer returns to zoom-to-fit, while comboBoxZoom keeps whatever selection
				// it showed.
				photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;

				// With an empty history there is nothing to accept or step through, so OK, Undo,
				// Redo and Revert are turned off. The one-shot effect buttons are turned back on.
				xpButtonOk.Enabled = false;
				xpButtonRedo.Enabled = false;
				xpButtonRevert.Enabled = false;
				xpButtonUndo.Enabled = false;
				xpButtonAdjustLevel.Enabled = true;
				xpButtonAutoLevel.Enabled = true;
				xpButtonGrayScale.Enabled = true;
				xpButtonSepia.Enabled = true;
				

				commandManager.Clear();

				// Only the tab on screen is repainted.
				RefreshActivePanels();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:RevertPhotoViewers - " + ex.ToString());
			}
		}

		/// <summary>
		/// All viewers are switched to Zoom before the switch so that fixed percentages take
		/// effect. The fit, actual-size and stretch cases then override that mode. The combo items
		/// must stay in the same order as ZoomLevel, because the selected index is cast to it.
		/// </summary>
		private void ViewZoom()
		{
			try
			{
				photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

				// An index of -1, or any value with no ZoomLevel case, matches no branch and
				// leaves every viewer in plain Zoom mode at its current factor.
				switch ((ZoomLevel)comboBoxZoom.SelectedIndex)
				{
					case ZoomLevel.ZoomFit:
						photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
						photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
						photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
						photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
						photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
						break;
					case ZoomLevel.ActualSize:
						photoViewerAfter.DisplayMode = DisplayMode.ActualSize;
						photoViewerBAAfter.DisplayMode = DisplayMode.ActualSize;
						photoViewerBABefore.DisplayMode = DisplayMode.ActualSize;
						photoViewerBefore.DisplayMode = DisplayMode.ActualSize;
						photoViewerOriginal.DisplayMode = DisplayMode.ActualSize;
						break;
					case ZoomLevel.Stretch:
						photoViewerAfter.DisplayMode = DisplayMode.Stretch;
						photoViewerBAAfter.DisplayMode = DisplayMode.Stretch;
						photoViewerBABefore.DisplayMode = DisplayMode.Stretch;
						photoViewerBefore.DisplayMode = DisplayMode.Stretch;
						photoViewerOriginal.DisplayMode = DisplayMode.Stretch;
						break;
					// Fixed percentages are zoom factors where 1.0 is actual size. For example,
					// 25% is 0.25 and 500% is 5.0.
					case ZoomLevel.Zoom_25:
						photoViewerAfter.ZoomFactor = (float)0.25;
						photoViewerBAAfter.ZoomFactor = (float)0.25;
						photoViewerBABefore.ZoomFactor = (float)0.25;
						photoViewerBefore.ZoomFactor = (float)0.25;
						photoViewerOriginal.ZoomFactor = (float)0.25;
						break;
					case ZoomLevel.Zoom_50:
						photoViewerAfter.ZoomFactor = (float)0.5;
						photoViewerBAAfter.ZoomFactor = (float)0.5;
						photoViewerBABefore.ZoomFactor = (float)0.5;
						photoViewerBefore.ZoomFactor = (float)0.5;
						photoViewerOriginal.ZoomFactor = (float)0.5;
						break;
					case ZoomLevel.Zoom_100:
						photoViewerAfter.ZoomFactor = (float)1.0;
						photoViewerBAAfter.ZoomFactor = (float)1.0;
						photoViewerBABefore.ZoomFactor = (float)1.0;
						photoViewerBefore.ZoomFactor = (float)1.0;
						photoViewerOriginal.ZoomFactor = (float)1.0;
						break;
					case ZoomLevel.Zoom_150:
						photoViewerAfter.ZoomFactor = (float)1.5;
						photoViewerBAAfter.ZoomFactor = (float)1.5;
						photoViewerBABefore.ZoomFactor = (float)1.5;
						photoViewerBefore.ZoomFactor = (float)1.5;
						photoViewerOriginal.ZoomFactor = (float)1.5;
						break;
					case ZoomLevel.Zoom_200:
						photoViewerAfter.ZoomFactor = (float)2.0;
						photoViewerBAAfter.ZoomFactor = (float)2.0;
						photoViewerBABefore.ZoomFactor = (float)2.0;
						photoViewerBefore.ZoomFactor = (float)2.0;
						photoViewerOriginal.ZoomFactor = (float)2.0;
						break;
					case ZoomLevel.Zoom_300:
						photoViewerAfter.ZoomFactor = (float)3.0;
						photoViewerBAAfter.ZoomFactor = (float)3.0;
						photoViewerBABefore.ZoomFactor = (float)3.0;
						photoViewerBefore.ZoomFactor = (float)3.0;
						photoViewerOriginal.ZoomFactor = (float)3.0;
						break;
					case ZoomLevel.Zoom_500:
						photoViewerAfter.ZoomFactor = (float)5.0;
						photoViewerBAAfter.ZoomFactor = (float)5.0;
						photoViewerBABefore.ZoomFactor = (float)5.0;
						photoViewerBefore.ZoomFactor = (float)5.0;
						photoViewerOriginal.ZoomFactor = (float)5.0;
						break;
				}

				// After the mode and factor change, only the selected tab is repainted.
				RefreshActivePanels();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:ViewZoom - " + ex.ToString());
			}
		}

		/// <summary>
		/// Each click steps the zoom factor by 0.1 on every viewer. For example, 1.0 becomes 1.1
		/// when zooming in and 0.9 when zooming out.
		/// </summary>
		private void ZoomPhotoViewers(bool bZoomIn)
		{
			try
			{
				// Switching to Zoom first makes every viewer use ZoomFactor, which the steps below
				// change.
				photoViewerAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBAAfter.DisplayMode = DisplayMode.Zoom;
				photoViewerBABefore.DisplayMode = DisplayMode.Zoom;
				photoViewerBefore.DisplayMode = DisplayMode.Zoom;
				photoViewerOriginal.DisplayMode = DisplayMode.Zoom;

				if (bZoomIn)
				{
					photoViewerAfter.ZoomFactor += 0.1F;
					photoViewerBAAfter.ZoomFactor += 0.1F;
					photoViewerBABefore.ZoomFactor += 0.1F;
					photoViewerBefore.ZoomFactor += 0.1F;
					photoViewerOriginal.ZoomFactor += 0.1F;
				}
				else
				{
					photoViewerAfter.ZoomFactor -= 0.1F;
					photoViewerBAAfter.ZoomFactor -= 0.1F;
					photoViewerBABefore.ZoomFactor -= 0.1F;
					photoViewerBefore.ZoomFactor -= 0.1F;
					photoViewerOriginal.ZoomFactor -= 0.1F;
				}

				RefreshActivePanels();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:ZoomPhotoViewers - " + ex.ToString());
			}
		}

		private void RotatePhotoViewers()
		{
			try
			{
				// Rotation cycles through 0, 90, 180 and 270. For example, 270 + 90 = 360, which
				// wraps to 0.
				rotation += 90.0F;
				rotation = rotation % 360.0F;

				// All five viewers receive the same angle, so switching tabs never shows a
				// different orientation.
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerBefore.Rotation = rotation;
				photoViewerOriginal.Rotation = rotation;

				RefreshActivePanels();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:RotatePhotoViewers - " + ex.ToString());
			}
		}

		/// <summary>
		/// Only the selected tab page and its children are invalidated, which limits repainting to
		/// what is on screen.
		/// </summary>
		private void RefreshActivePanels()
		{
			if (tabControlEditPhoto.SelectedTab == tabPageAfter)
			{
				tabPageAfter.Invalidate(true);
			}
			else if (tabControlEditPhoto.SelectedTab == tabPageBefore)
			{
				tabPageBefore.Invalidate(true);
			}
			else if (tabControlEditPhoto.SelectedTab == tabPageBeforeAfter)
			{
				tabPageBeforeAfter.Invalidate(true);
			}
			else if (tabControlEditPhoto.SelectedTab == tabPageOriginal)
			{
				tabPageOriginal.Invalidate(true);
			}
		}

		/// <summary>
		/// Repaints the whole form and its children. The lock on this is the same one the effect
		/// handlers take.
		/// </summary>
		private void UpdatePreviewPans()
		{
			try
			{
				lock (this)
				{
					this.Invalidate(true);
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:UpdatePreviewPans - " + ex.ToString());
			}
		}

		/// <summary>
		/// Works like the overload above but limits the repaint to rect, given in form client
		/// coordinates.
		/// </summary>
		private void UpdatePreviewPans(Rectangle rect)
		{
			try
			{
				lock (this)
				{
					this.Invalidate(rect, true);
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:UpdatePreviewPans2 - " + ex.ToString());
			}
		}

		#endregion

		#region Member Methods

		/// <summary>
		/// The Before tab appears only when a separate before image was supplied. The side-by-side
		/// tab is shown first.
		/// </summary>
		private void InitTabPages()
		{
			// Layout is suspended while the tab pages are cleared and re-added, so the tab control
			// lays out once.
			this.SuspendLayout();

			// Clearing drops the order set in InitializeComponent, and the pages are then re-added
			// in display order.
			tabControlEditPhoto.TabPages.Clear();
			tabControlEditPhoto.TabPages.Add(this.tabPageOriginal);
			if (!useOriginal)
				tabControlEditPhoto.TabPages.Add(this.tabPageBefore);
			tabControlEditPhoto.TabPages.Add(this.tabPageAfter);
			tabControlEditPhoto.TabPages.Add(this.tabPageBeforeAfter);
			tabControlEditPhoto.SelectedTab = this.tabPageBeforeAfter;

			this.ResumeLayout();
		}

		/// <summary>
		/// The bottom buttons are laid out from the right edge in 100-pixel steps: Help at width -
		/// 110, Cancel at - 210, OK at - 310, Redo at - 410 and Undo at - 510. The before and after
		/// boxes split what the splitter leaves.
		/// </summary>
		private void ResizeControls()
		{
			// The form height less the 100 pixels given to the bottom box becomes the height of
			// the left box.
			int phh = this.Height - 100;
			groupBoxBottom.Height = 100;
			groupBoxLeft.Height = phh;

			// Every bottom button is placed at the Cancel button's current Y, so only the X
			// positions change.
			int y = xpButtonCancel.Location.Y;

			xpButtonHelp.Location = new Point(groupBoxBottom.Width - 110, y);
			xpButtonCancel.Location = new Point(groupBoxBottom.Width - 165 - 45, y);
			xpButtonOk.Location = new Point(groupBoxBottom.Width - 220 - 90, y);
			xpButtonRedo.Location = new Point(groupBoxBottom.Width - 275 - 135, y);
			xpButtonUndo.Location = new Point(groupBoxBottom.Width - 330 - 180, y);

			// For example, a 479-pixel tab control and a 30-pixel splitter give (479 - 30) / 2 =
			// 224 pixels for each side.
			int width = (tabControlEditPhoto.Width - splitterBeforeAfter.Width) / 2;
			groupBoxBeforeAfterLeft.Width = width;
			groupBoxBeforeAfterRight.Width = width;
		}

		#endregion

		#region Event Handlers and Helper Functions
		
		/// <summary>
		/// OK and Revert are enabled exactly when there is something to undo, so the dialog cannot
		/// be accepted without a recorded change.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			xpButtonRedo.Enabled = commandManager.Redoable;
			xpButtonUndo.Enabled = commandManager.Undoable;
			xpButtonOk.Enabled = commandManager.Undoable;
			xpButtonRevert.Enabled = commandManager.Undoable;
		}

		/// <summary>
		/// Called with false while a background edit runs and with true from DoEnd. It blocks
		/// navigation and history changes mid-operation.
		/// </summary>
		private void ResetButtonStates(bool bEnable)
		{
			xpButtonCancel.Enabled = bEnable;
			xpButtonOk.Enabled = bEnable;
			xpButtonRedo.Enabled = bEnable;
			xpButtonRevert.Enabled = bEnable;
			xpButtonRotate.Enabled = bEnable;
			xpButtonUndo.Enabled = bEnable;
			xpButtonZoomFit.Enabled = bEnable;
			xpButtonZoomIn.Enabled = bEnable;
			xpButtonZoomOut.Enabled = bEnable;
			comboBoxZoom.Enabled = bEnable;
			// The use-original controls are locked as well, because switching source calls
			// RevertPhotoViewers, which would replace the pages while an edit is running.
			checkBoxUseOriginal.Enabled = bEnable;
			linkLabelUseOriginal.Enabled = bEnable;
			
		}
		#endregion

		#region Photo Edit Form

		/// <summary>
		/// A null before means only the original is edited and the use-original option is hidden.
		/// Otherwise editing starts from before. The histogram is built from the same source the
		/// editing starts from.
		/// </summary>
		public PhotoColorEditForm(Bitmap original, Bitmap before, int rot)
		{
			// The controls must exist before anything below touches them.
			InitializeComponent();

			// A supplied before image becomes the editing source, and the use-original box is
			// shown unchecked.
			if (before != null)
			{
				useOriginal = false;
				checkBoxUseOriginal.Visible = true;
				linkLabelUseOriginal.Visible = true;
				// Assigning false to a box that is already unchecked raises no CheckedChanged, so
				// the revert handler does not run before the pages exist.
				checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				checkBoxUseOriginal.Visible = false;
				linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}

			// The tab set depends on useOriginal, so it is built only after the branch above has
			// set that flag.
			this.InitTabPages();
			this.ResizeControls();

			commandManager = new CommandManager();

			// rotation must be set before InitializePhotoViewers, which applies it to the viewers.
			rotation = rot;

			InitializePhotoViewers(original, before);

			// Parenting the progress bar and its cancel button to the status bar lets
			// InitProgressControls place them in status-bar coordinates.
			xpButtonProgressCancel.Parent = statusBarEditForm;
			progressBarEdit.Parent = statusBarEditForm;

			// Both controls stay hidden until DoBegin shows them.
			xpButtonProgressCancel.Visible = false;
			progressBarEdit.Visible = false;

			this.InitProgressControls();

			// The boxes and slider start at the full 0 to 255 input range with gamma 1, and the
			// median marker is placed from that gamma.
			numericUpDownBlack.Value = (decimal)0;
			numericUpDownGamma.Value = (decimal)1;
			numericUpDownWhite.Value = (decimal)255;

			rangeTrackBarInput.RangeMinimum = 0;
			rangeTrackBarInput.RangeMaximum = 255;
			rangeTrackBarInput.RangeMedian = CalcMedian(0, 255, 1.0);

			rangeTrackBarOutput.RangeMinimum = 0;
			rangeTrackBarOutput.RangeMaximum = 255;


			// This first histogram reads the source bitmap directly. Later histograms are built
			// from the After page by RegenerateHistogram.
			if (before == null)
				_hist = new Histogram(original, 4);
			else
				_hist = new Histogram(before, 4);
			
			_hist.Calculate();

			// The X values 0..255 match the 256 histogram bins, one point per intensity.
			for (int idx = 0; idx < 256; idx++)
			{
				xAxisValues[idx] = idx;
			}

			// levelParms must exist before the Load handler sets its channel and before any level
			// edit.
			levelParms = new LevelParam();

			// prevParam starts with no darkness applied. The Load handler then sets its darkness
			// from the slider minimum.
			prevParam = new MonochromeParam();
		}

		/// <summary>
		/// Disposes only the container of designer components. Pages, managers and viewers are
		/// released in the Closing handler.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer
		/// <summary>
		/// Builds and wires the controls. ViewZoom and CreateHistogramCurve depend on the order in
		/// which the zoom and channel items are listed here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoColorEditForm));
			this.groupBoxBottom = new GroupBox();
			this.xpButtonHelp = new XPButton();
			this.imageListIcons = new ImageList(this.components);
			this.xpButtonProgressCancel = new XPButton();
			this.progressBarEdit = new System.Windows.Forms.ProgressBar();
			this.statusBarEditForm = new System.Windows.Forms.StatusBar();
			this.statusBarPanelProgress = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelButton = new System.Windows.Forms.StatusBarPanel();
			this.linkLabelUseOriginal = new System.Windows.Forms.LinkLabel();
			this.checkBoxUseOriginal = new System.Windows.Forms.CheckBox();
			this.comboBoxZoom = new System.Windows.Forms.ComboBox();
			this.xpButtonRevert = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonZoomFit = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonRotate = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonZoomOut = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonZoomIn = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonUndo = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonRedo = new BrileTor.ExtendedInterface.XPButton();
			this.splitterHorizontal = new Splitter();
			this.groupBoxLeft = new GroupBox();
			this.tabControlEditPhoto = new System.Windows.Forms.TabControl();
			this.tabPageOriginal = new System.Windows.Forms.TabPage();
			this.panelOriginal = new System.Windows.Forms.Panel();
			this.photoViewerOriginal = new PhotoViewer();
			this.tabPageAfter = new System.Windows.Forms.TabPage();
			this.panelAfter = new System.Windows.Forms.Panel();
			this.photoViewerAfter = new PhotoViewer();
			this.tabPageBefore = new System.Windows.Forms.TabPage();
			this.panelBefore = new System.Windows.Forms.Panel();
			this.photoViewerBefore = new PhotoViewer();
			this.tabPageBeforeAfter = new System.Windows.Forms.TabPage();
			this.groupBoxBeforeAfterRight = new System.Windows.Forms.GroupBox();
			this.panelBAAfter = new System.Windows.Forms.Panel();
			this.photoViewerBAAfter = new PhotoViewer();
			this.splitterBeforeAfter = new System.Windows.Forms.Splitter();
			this.groupBoxBeforeAfterLeft = new System.Windows.Forms.GroupBox();
			this.panelBABefore = new System.Windows.Forms.Panel();
			this.photoViewerBABefore = new PhotoViewer();
			this.splitterVertical = new System.Windows.Forms.Splitter();
			this.panelLevel = new System.Windows.Forms.Panel();
			this.xpButtonAdjustLevel = new BrileTor.ExtendedInterface.XPButton();
			this.numericUpDownOutputWhite = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownOutputBlack = new System.Windows.Forms.NumericUpDown();
			this.linkLabelOutputLevel = new System.Windows.Forms.LinkLabel();
			this.numericUpDownGamma = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarInput = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.rangeTrackBarOutput = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.numericUpDownWhite = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownBlack = new System.Windows.Forms.NumericUpDown();
			this.zedGraphControlLevel = new ZedGraph.ZedGraphControl();
			this.comboBoxChannel = new System.Windows.Forms.ComboBox();
			this.linkLabelChannel = new System.Windows.Forms.LinkLabel();
			this.linkLabelInputLevel = new System.Windows.Forms.LinkLabel();
			this.xpButtonAutoLevel = new BrileTor.ExtendedInterface.XPButton();
			this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
			this.xpButtonSepia = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonGrayScale = new BrileTor.ExtendedInterface.XPButton();
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
			this.EyefinderEdit = new TD.Eyefinder.NavigationBar();
			this.navigationPaneColor = new TD.Eyefinder.NavigationPane();
			this.groupBoxMonochrome = new System.Windows.Forms.GroupBox();
			this.rangeTrackBarDarkness = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.linkLabelMarkness = new System.Windows.Forms.LinkLabel();
			this.nudDarkness = new System.Windows.Forms.NumericUpDown();
			this.groupBoxGrayScale = new System.Windows.Forms.GroupBox();
			this.groupBoxSepia = new System.Windows.Forms.GroupBox();
			this.navigationPaneLevel = new TD.Eyefinder.NavigationPane();
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.groupBoxBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelButton)).BeginInit();
			this.groupBoxLeft.SuspendLayout();
			this.tabControlEditPhoto.SuspendLayout();
			this.tabPageOriginal.SuspendLayout();
			this.panelOriginal.SuspendLayout();
			this.tabPageAfter.SuspendLayout();
			this.panelAfter.SuspendLayout();
			this.tabPageBefore.SuspendLayout();
			this.panelBefore.SuspendLayout();
			this.tabPageBeforeAfter.SuspendLayout();
			this.groupBoxBeforeAfterRight.SuspendLayout();
			this.panelBAAfter.SuspendLayout();
			this.groupBoxBeforeAfterLeft.SuspendLayout();
			this.panelBABefore.SuspendLayout();
			this.panelLevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputWhite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputBlack)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGamma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlack)).BeginInit();
			this.EyefinderEdit.SuspendLayout();
			this.navigationPaneColor.SuspendLayout();
			this.groupBoxMonochrome.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudDarkness)).BeginInit();
			this.groupBoxGrayScale.SuspendLayout();
			this.groupBoxSepia.SuspendLayout();
			this.navigationPaneLevel.SuspendLayout();
			this.groupBoxRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxBottom
			// 
			this.groupBoxBottom.Controls.Add(this.xpButtonHelp);
			this.groupBoxBottom.Controls.Add(this.xpButtonProgressCancel);
			this.groupBoxBottom.Controls.Add(this.progressBarEdit);
			this.groupBoxBottom.Controls.Add(this.statusBarEditForm);
			this.groupBoxBottom.Controls.Add(this.linkLabelUseOriginal);
			this.groupBoxBottom.Controls.Add(this.checkBoxUseOriginal);
			this.groupBoxBottom.Controls.Add(this.comboBoxZoom);
			this.groupBoxBottom.Controls.Add(this.xpButtonRevert);
			this.groupBoxBottom.Controls.Add(this.xpButtonZoomFit);
			this.groupBoxBottom.Controls.Add(this.xpButtonRotate);
			this.groupBoxBottom.Controls.Add(this.xpButtonZoomOut);
			this.groupBoxBottom.Controls.Add(this.xpButtonZoomIn);
			this.groupBoxBottom.Controls.Add(this.xpButtonCancel);
			this.groupBoxBottom.Controls.Add(this.xpButtonOk);
			this.groupBoxBottom.Controls.Add(this.xpButtonUndo);
			this.groupBoxBottom.Controls.Add(this.xpButtonRedo);
			this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBoxBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBottom.Location = new System.Drawing.Point(0, 570);
			this.groupBoxBottom.Name = "groupBoxBottom";
			this.groupBoxBottom.Size = new System.Drawing.Size(768, 80);
			this.groupBoxBottom.TabIndex = 5;
			this.groupBoxBottom.TabStop = false;
			// 
			// xpButtonHelp
			// 
			this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHelp.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHelp.ImageIndex = 10;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(248, 8);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 14;
			this.xpButtonHelp.Text = "&Help";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xpButtonProgressCancel
			// 
			this.xpButtonProgressCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonProgressCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonProgressCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonProgressCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonProgressCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonProgressCancel.ImageIndex = 2;
			this.xpButtonProgressCancel.ImageList = this.imageListIcons;
			this.xpButtonProgressCancel.Location = new System.Drawing.Point(512, 56);
			this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
			this.xpButtonProgressCancel.Pressed = false;
			this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
			this.xpButtonProgressCancel.TabIndex = 13;
			this.xpButtonProgressCancel.Text = "Cancel";
			this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonProgressCancel.Click += new System.EventHandler(this.xpButtonProgressCancel_Click);
			// 
			// progressBarEdit
			// 
			this.progressBarEdit.Location = new System.Drawing.Point(240, 64);
			this.progressBarEdit.Name = "progressBarEdit";
			this.progressBarEdit.TabIndex = 12;
			// 
			// statusBarEditForm
			// 
			this.statusBarEditForm.Location = new System.Drawing.Point(3, 55);
			this.statusBarEditForm.Name = "statusBarEditForm";
			this.statusBarEditForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																								  this.statusBarPanelProgress,
																								  this.statusBarPanelButton});
			this.statusBarEditForm.ShowPanels = true;
			this.statusBarEditForm.Size = new System.Drawing.Size(762, 22);
			this.statusBarEditForm.TabIndex = 11;
			// 
			// statusBarPanelProgress
			// 
			this.statusBarPanelProgress.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelProgress.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelProgress.MinWidth = 500;
			this.statusBarPanelProgress.Width = 656;
			// 
			// statusBarPanelButton
			// 
			this.statusBarPanelButton.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelButton.MinWidth = 90;
			this.statusBarPanelButton.Width = 90;
			// 
			// linkLabelUseOriginal
			// 
			this.linkLabelUseOriginal.Location = new System.Drawing.Point(392, 32);
			this.linkLabelUseOriginal.Name = "linkLabelUseOriginal";
			this.linkLabelUseOriginal.Size = new System.Drawing.Size(72, 24);
			this.linkLabelUseOriginal.TabIndex = 10;
			this.linkLabelUseOriginal.TabStop = true;
			this.linkLabelUseOriginal.Text = "Use Original";
			this.linkLabelUseOriginal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabelUseOriginal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUseOriginal_LinkClicked);
			// 
			// checkBoxUseOriginal
			// 
			this.checkBoxUseOriginal.Location = new System.Drawing.Point(368, 32);
			this.checkBoxUseOriginal.Name = "checkBoxUseOriginal";
			this.checkBoxUseOriginal.Size = new System.Drawing.Size(16, 24);
			this.checkBoxUseOriginal.TabIndex = 9;
			this.checkBoxUseOriginal.CheckedChanged += new System.EventHandler(this.checkBoxUseOriginal_CheckedChanged);
			// 
			// comboBoxZoom
			// 
			this.comboBoxZoom.Items.AddRange(new object[] {
															  "Zoom Fit",
															  "Actual Size",
															  "Stretch",
															  "25%",
															  "50%",
															  "100%",
															  "150%",
															  "200%",
															  "300%",
															  "500%"});
			this.comboBoxZoom.Location = new System.Drawing.Point(192, 34);
			this.comboBoxZoom.Name = "comboBoxZoom";
			this.comboBoxZoom.Size = new System.Drawing.Size(64, 21);
			this.comboBoxZoom.TabIndex = 8;
			this.comboBoxZoom.Text = "Fit";
			this.comboBoxZoom.SelectedIndexChanged += new System.EventHandler(this.comboBoxZoom_SelectedIndexChanged);
			// 
			// xpButtonRevert
			// 
			this.xpButtonRevert.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRevert.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRevert.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRevert.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRevert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRevert.ImageIndex = 5;
			this.xpButtonRevert.ImageList = this.imageListIcons;
			this.xpButtonRevert.Location = new System.Drawing.Point(272, 32);
			this.xpButtonRevert.Name = "xpButtonRevert";
			this.xpButtonRevert.Pressed = false;
			this.xpButtonRevert.TabIndex = 6;
			this.xpButtonRevert.Text = "Re&vert";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRevert, "Revert photo to its original");
			this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRevert.Click += new System.EventHandler(this.xpButtonRevert_Click);
			// 
			// xpButtonZoomFit
			// 
			this.xpButtonZoomFit.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomFit.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomFit.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomFit.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomFit.ImageIndex = 7;
			this.xpButtonZoomFit.ImageList = this.imageListIcons;
			this.xpButtonZoomFit.Location = new System.Drawing.Point(112, 31);
			this.xpButtonZoomFit.Name = "xpButtonZoomFit";
			this.xpButtonZoomFit.Pressed = false;
			this.xpButtonZoomFit.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomFit.TabIndex = 5;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomFit, "Fit To Page");
			this.xpButtonZoomFit.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonZoomFit.Click += new System.EventHandler(this.xpButtonZoomFit_Click);
			// 
			// xpButtonRotate
			// 
			this.xpButtonRotate.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRotate.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRotate.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRotate.ImageIndex = 6;
			this.xpButtonRotate.ImageList = this.imageListIcons;
			this.xpButtonRotate.Location = new System.Drawing.Point(152, 31);
			this.xpButtonRotate.Name = "xpButtonRotate";
			this.xpButtonRotate.Pressed = false;
			this.xpButtonRotate.Size = new System.Drawing.Size(24, 24);
			this.xpButtonRotate.TabIndex = 4;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRotate, "Rotate Photo by 90 CW");
			this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRotate.Click += new System.EventHandler(this.xpButtonRotate_Click);
			// 
			// xpButtonZoomOut
			// 
			this.xpButtonZoomOut.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomOut.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomOut.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomOut.ImageIndex = 1;
			this.xpButtonZoomOut.ImageList = this.imageListIcons;
			this.xpButtonZoomOut.Location = new System.Drawing.Point(72, 31);
			this.xpButtonZoomOut.Name = "xpButtonZoomOut";
			this.xpButtonZoomOut.Pressed = false;
			this.xpButtonZoomOut.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomOut.TabIndex = 3;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomOut, "Zoom Out ");
			this.xpButtonZoomOut.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonZoomOut.Click += new System.EventHandler(this.xpButtonZoomOut_Click);
			// 
			// xpButtonZoomIn
			// 
			this.xpButtonZoomIn.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomIn.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomIn.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomIn.ImageIndex = 0;
			this.xpButtonZoomIn.ImageList = this.imageListIcons;
			this.xpButtonZoomIn.Location = new System.Drawing.Point(32, 31);
			this.xpButtonZoomIn.Name = "xpButtonZoomIn";
			this.xpButtonZoomIn.Pressed = false;
			this.xpButtonZoomIn.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomIn.TabIndex = 2;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomIn, "Zoom In (Enlarge)");
			this.xpButtonZoomIn.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonZoomIn.Click += new System.EventHandler(this.xpButtonZoomIn_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 2;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(664, 32);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 1;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageIndex = 3;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(560, 32);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 0;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// xpButtonUndo
			// 
			this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonUndo.ImageIndex = 5;
			this.xpButtonUndo.ImageList = this.imageListIcons;
			this.xpButtonUndo.Location = new System.Drawing.Point(336, 8);
			this.xpButtonUndo.Name = "xpButtonUndo";
			this.xpButtonUndo.Pressed = false;
			this.xpButtonUndo.TabIndex = 2;
			this.xpButtonUndo.Text = "&Undo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonUndo, "Undo last change");
			this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonUndo.Click += new System.EventHandler(this.xpButtonUndo_Click);
			// 
			// xpButtonRedo
			// 
			this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRedo.ImageIndex = 4;
			this.xpButtonRedo.ImageList = this.imageListIcons;
			this.xpButtonRedo.Location = new System.Drawing.Point(432, 8);
			this.xpButtonRedo.Name = "xpButtonRedo";
			this.xpButtonRedo.Pressed = false;
			this.xpButtonRedo.TabIndex = 3;
			this.xpButtonRedo.Text = "&Redo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
			this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
			// 
			// splitterHorizontal
			// 
			this.splitterHorizontal.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterHorizontal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterHorizontal.Location = new System.Drawing.Point(0, 567);
			this.splitterHorizontal.Name = "splitterHorizontal";
			this.splitterHorizontal.Size = new System.Drawing.Size(768, 3);
			this.splitterHorizontal.TabIndex = 6;
			this.splitterHorizontal.TabStop = false;
			this.splitterHorizontal.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterHorizontal_SplitterMoved);
			// 
			// groupBoxLeft
			// 
			this.groupBoxLeft.Controls.Add(this.tabControlEditPhoto);
			this.groupBoxLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxLeft.Location = new System.Drawing.Point(0, 0);
			this.groupBoxLeft.Name = "groupBoxLeft";
			this.groupBoxLeft.Size = new System.Drawing.Size(485, 567);
			this.groupBoxLeft.TabIndex = 7;
			this.groupBoxLeft.TabStop = false;
			// 
			// tabControlEditPhoto
			// 
			this.tabControlEditPhoto.Controls.Add(this.tabPageOriginal);
			this.tabControlEditPhoto.Controls.Add(this.tabPageAfter);
			this.tabControlEditPhoto.Controls.Add(this.tabPageBefore);
			this.tabControlEditPhoto.Controls.Add(this.tabPageBeforeAfter);
			this.tabControlEditPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlEditPhoto.Location = new System.Drawing.Point(3, 16);
			this.tabControlEditPhoto.Name = "tabControlEditPhoto";
			this.tabControlEditPhoto.SelectedIndex = 0;
			this.tabControlEditPhoto.Size = new System.Drawing.Size(479, 548);
			this.tabControlEditPhoto.TabIndex = 0;
			// 
			// tabPageOriginal
			// 
			this.tabPageOriginal.Controls.Add(this.panelOriginal);
			this.tabPageOriginal.Location = new System.Drawing.Point(4, 22);
			this.tabPageOriginal.Name = "tabPageOriginal";
			this.tabPageOriginal.Size = new System.Drawing.Size(471, 522);
			this.tabPageOriginal.TabIndex = 0;
			this.tabPageOriginal.Text = "Original";
			// 
			// panelOriginal
			// 
			this.panelOriginal.Controls.Add(this.photoViewerOriginal);
			this.panelOriginal.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOriginal.Location = new System.Drawing.Point(0, 0);
			this.panelOriginal.Name = "panelOriginal";
			this.panelOriginal.Size = new System.Drawing.Size(471, 522);
			this.panelOriginal.TabIndex = 1;
			// 
			// photoViewerOriginal
			// 
			this.photoViewerOriginal.AspectRatio = 1F;
			this.photoViewerOriginal.AutoScroll = true;
			this.photoViewerOriginal.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.BoundBox;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.InteractMode;
			this.photoViewerOriginal.mParent = this.panelOriginal;
			this.photoViewerOriginal.Name = "photoViewerOriginal";
			this.photoViewerOriginal.ObjectSelected = false;
			this.photoViewerOriginal.Page = null;
			this.photoViewerOriginal.Rotation = 0F;
			this.photoViewerOriginal.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerOriginal.ShowGrid = false;
			this.photoViewerOriginal.Size = new System.Drawing.Size(471, 522);
			this.photoViewerOriginal.TabIndex = 1;
			this.photoViewerOriginal.ZoomFactor = 1F;
			// 
			// tabPageAfter
			// 
			this.tabPageAfter.Controls.Add(this.panelAfter);
			this.tabPageAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageAfter.Name = "tabPageAfter";
			this.tabPageAfter.Size = new System.Drawing.Size(471, 522);
			this.tabPageAfter.TabIndex = 2;
			this.tabPageAfter.Text = "After";
			// 
			// panelAfter
			// 
			this.panelAfter.Controls.Add(this.photoViewerAfter);
			this.panelAfter.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAfter.Location = new System.Drawing.Point(0, 0);
			this.panelAfter.Name = "panelAfter";
			this.panelAfter.Size = new System.Drawing.Size(471, 522);
			this.panelAfter.TabIndex = 1;
			// 
			// photoViewerAfter
			// 
			this.photoViewerAfter.AspectRatio = 1F;
			this.photoViewerAfter.AutoScroll = true;
			this.photoViewerAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.BoundBox;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.InteractMode;
			this.photoViewerAfter.mParent = this.panelAfter;
			this.photoViewerAfter.Name = "photoViewerAfter";
			this.photoViewerAfter.ObjectSelected = false;
			this.photoViewerAfter.Page = null;
			this.photoViewerAfter.Rotation = 0F;
			this.photoViewerAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerAfter.ShowGrid = false;
			this.photoViewerAfter.Size = new System.Drawing.Size(471, 522);
			this.photoViewerAfter.TabIndex = 1;
			this.photoViewerAfter.ZoomFactor = 1F;
			this.photoViewerAfter.SelectedObjectChanged += new SelectChangedHandler(this.photoViewerAfter_SelectedObjectChanged);
			this.photoViewerAfter.ObjectSizeChanged += new ResizedEventHandler(this.photoViewerAfter_ObjectSizeChanged);
			this.photoViewerAfter.ObjectPositionChanged += new MovedEventHandler(this.photoViewerAfter_ObjectPositionChanged);
			// 
			// tabPageBefore
			// 
			this.tabPageBefore.Controls.Add(this.panelBefore);
			this.tabPageBefore.Location = new System.Drawing.Point(4, 22);
			this.tabPageBefore.Name = "tabPageBefore";
			this.tabPageBefore.Size = new System.Drawing.Size(471, 522);
			this.tabPageBefore.TabIndex = 1;
			this.tabPageBefore.Text = "Before";
			// 
			// panelBefore
			// 
			this.panelBefore.Controls.Add(this.photoViewerBefore);
			this.panelBefore.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBefore.Location = new System.Drawing.Point(0, 0);
			this.panelBefore.Name = "panelBefore";
			this.panelBefore.Size = new System.Drawing.Size(471, 522);
			this.panelBefore.TabIndex = 0;
			// 
			// photoViewerBefore
			// 
			this.photoViewerBefore.AspectRatio = 1F;
			this.photoViewerBefore.AutoScroll = true;
			this.photoViewerBefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.BoundBox;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.InteractMode;
			this.photoViewerBefore.mParent = this.panelBefore;
			this.photoViewerBefore.Name = "photoViewerBefore";
			this.photoViewerBefore.ObjectSelected = false;
			this.photoViewerBefore.Page = null;
			this.photoViewerBefore.Rotation = 0F;
			this.photoViewerBefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBefore.ShowGrid = false;
			this.photoViewerBefore.Size = new System.Drawing.Size(471, 522);
			this.photoViewerBefore.TabIndex = 1;
			this.photoViewerBefore.ZoomFactor = 1F;
			// 
			// tabPageBeforeAfter
			// 
			this.tabPageBeforeAfter.Controls.Add(this.groupBoxBeforeAfterRight);
			this.tabPageBeforeAfter.Controls.Add(this.splitterBeforeAfter);
			this.tabPageBeforeAfter.Controls.Add(this.groupBoxBeforeAfterLeft);
			this.tabPageBeforeAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageBeforeAfter.Name = "tabPageBeforeAfter";
			this.tabPageBeforeAfter.Size = new System.Drawing.Size(471, 522);
			this.tabPageBeforeAfter.TabIndex = 3;
			this.tabPageBeforeAfter.Text = "Before & After";
			// 
			// groupBoxBeforeAfterRight
			// 
			this.groupBoxBeforeAfterRight.Controls.Add(this.panelBAAfter);
			this.groupBoxBeforeAfterRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxBeforeAfterRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBeforeAfterRight.Location = new System.Drawing.Point(214, 0);
			this.groupBoxBeforeAfterRight.Name = "groupBoxBeforeAfterRight";
			this.groupBoxBeforeAfterRight.Size = new System.Drawing.Size(257, 522);
			this.groupBoxBeforeAfterRight.TabIndex = 4;
			this.groupBoxBeforeAfterRight.TabStop = false;
			// 
			// panelBAAfter
			// 
			this.panelBAAfter.Controls.Add(this.photoViewerBAAfter);
			this.panelBAAfter.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBAAfter.Location = new System.Drawing.Point(3, 16);
			this.panelBAAfter.Name = "panelBAAfter";
			this.panelBAAfter.Size = new System.Drawing.Size(251, 503);
			this.panelBAAfter.TabIndex = 1;
			// 
			// photoViewerBAAfter
			// 
			this.photoViewerBAAfter.AspectRatio = 1F;
			this.photoViewerBAAfter.AutoScroll = true;
			this.photoViewerBAAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.BoundBox;
			this.photoViewerBAAfter.KeepAspectRatio = false;
			this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.InteractMode;
			this.photoViewerBAAfter.mParent = this.panelBAAfter;
			this.photoViewerBAAfter.Name = "photoViewerBAAfter";
			this.photoViewerBAAfter.ObjectSelected = false;
			this.photoViewerBAAfter.Page = null;
			this.photoViewerBAAfter.Rotation = 0F;
			this.photoViewerBAAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBAAfter.ShowGrid = false;
			this.photoViewerBAAfter.Size = new System.Drawing.Size(251, 503);
			this.photoViewerBAAfter.TabIndex = 1;
			this.photoViewerBAAfter.ZoomFactor = 1F;
			this.photoViewerBAAfter.SelectedObjectChanged += new SelectChangedHandler(this.photoViewerBAAfter_SelectedObjectChanged);
			this.photoViewerBAAfter.ObjectSizeChanged += new ResizedEventHandler(this.photoViewerBAAfter_ObjectSizeChanged);
			this.photoViewerBAAfter.ObjectPositionChanged += new MovedEventHandler(this.photoViewerBAAfter_ObjectPositionChanged);
			// 
			// splitterBeforeAfter
			// 
			this.splitterBeforeAfter.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterBeforeAfter.Location = new System.Drawing.Point(184, 0);
			this.splitterBeforeAfter.Name = "splitterBeforeAfter";
			this.splitterBeforeAfter.Size = new System.Drawing.Size(30, 522);
			this.splitterBeforeAfter.TabIndex = 3;
			this.splitterBeforeAfter.TabStop = false;
			this.splitterBeforeAfter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterBeforeAfter_SplitterMoved);
			// 
			// groupBoxBeforeAfterLeft
			// 
			this.groupBoxBeforeAfterLeft.Controls.Add(this.panelBABefore);
			this.groupBoxBeforeAfterLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxBeforeAfterLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBeforeAfterLeft.Location = new System.Drawing.Point(0, 0);
			this.groupBoxBeforeAfterLeft.Name = "groupBoxBeforeAfterLeft";
			this.groupBoxBeforeAfterLeft.Size = new System.Drawing.Size(184, 522);
			this.groupBoxBeforeAfterLeft.TabIndex = 2;
			this.groupBoxBeforeAfterLeft.TabStop = false;
			// 
			// panelBABefore
			// 
			this.panelBABefore.Controls.Add(this.photoViewerBABefore);
			this.panelBABefore.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.panelBABefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBABefore.Location = new System.Drawing.Point(3, 16);
			this.panelBABefore.Name = "panelBABefore";
			this.panelBABefore.Size = new System.Drawing.Size(178, 503);
			this.panelBABefore.TabIndex = 0;
			// 
			// photoViewerBABefore
			// 
			this.photoViewerBABefore.AspectRatio = 1F;
			this.photoViewerBABefore.AutoScroll = true;
			this.photoViewerBABefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBABefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.BoundBox;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.InteractMode;
			this.photoViewerBABefore.mParent = this.panelBABefore;
			this.photoViewerBABefore.Name = "photoViewerBABefore";
			this.photoViewerBABefore.ObjectSelected = false;
			this.photoViewerBABefore.Page = null;
			this.photoViewerBABefore.Rotation = 0F;
			this.photoViewerBABefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBABefore.ShowGrid = false;
			this.photoViewerBABefore.Size = new System.Drawing.Size(178, 503);
			this.photoViewerBABefore.TabIndex = 1;
			this.photoViewerBABefore.ZoomFactor = 1F;
			// 
			// splitterVertical
			// 
			this.splitterVertical.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitterVertical.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterVertical.Location = new System.Drawing.Point(485, 0);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(3, 567);
			this.splitterVertical.TabIndex = 8;
			this.splitterVertical.TabStop = false;
			this.splitterVertical.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterVertical_SplitterMoved);
			// 
			// panelLevel
			// 
			this.panelLevel.Controls.Add(this.xpButtonAdjustLevel);
			this.panelLevel.Controls.Add(this.numericUpDownOutputWhite);
			this.panelLevel.Controls.Add(this.numericUpDownOutputBlack);
			this.panelLevel.Controls.Add(this.linkLabelOutputLevel);
			this.panelLevel.Controls.Add(this.numericUpDownGamma);
			this.panelLevel.Controls.Add(this.rangeTrackBarInput);
			this.panelLevel.Controls.Add(this.rangeTrackBarOutput);
			this.panelLevel.Controls.Add(this.numericUpDownWhite);
			this.panelLevel.Controls.Add(this.numericUpDownBlack);
			this.panelLevel.Controls.Add(this.zedGraphControlLevel);
			this.panelLevel.Controls.Add(this.comboBoxChannel);
			this.panelLevel.Controls.Add(this.linkLabelChannel);
			this.panelLevel.Controls.Add(this.linkLabelInputLevel);
			this.panelLevel.Controls.Add(this.xpButtonAutoLevel);
			this.panelLevel.Location = new System.Drawing.Point(8, 8);
			this.panelLevel.Name = "panelLevel";
			this.panelLevel.Size = new System.Drawing.Size(264, 424);
			this.panelLevel.TabIndex = 7;
			// 
			// xpButtonAdjustLevel
			// 
			this.xpButtonAdjustLevel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAdjustLevel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAdjustLevel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAdjustLevel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAdjustLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAdjustLevel.ImageIndex = 9;
			this.xpButtonAdjustLevel.ImageList = this.imageListIcons;
			this.xpButtonAdjustLevel.Location = new System.Drawing.Point(152, 400);
			this.xpButtonAdjustLevel.Name = "xpButtonAdjustLevel";
			this.xpButtonAdjustLevel.Pressed = false;
			this.xpButtonAdjustLevel.Size = new System.Drawing.Size(96, 24);
			this.xpButtonAdjustLevel.TabIndex = 40;
			this.xpButtonAdjustLevel.Text = "&Adjust Level";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAdjustLevel, "Start adding shadow to the photo");
			this.xpButtonAdjustLevel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonAdjustLevel.Click += new System.EventHandler(this.xpButtonAdjustLevel_Click);
			// 
			// numericUpDownOutputWhite
			// 
			this.numericUpDownOutputWhite.Location = new System.Drawing.Point(200, 352);
			this.numericUpDownOutputWhite.Maximum = new System.Decimal(new int[] {
																					 255,
																					 0,
																					 0,
																					 0});
			this.numericUpDownOutputWhite.Name = "numericUpDownOutputWhite";
			this.numericUpDownOutputWhite.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownOutputWhite.TabIndex = 39;
			this.toolTipPhotoEdit.SetToolTip(this.numericUpDownOutputWhite, "Pick white point");
			this.numericUpDownOutputWhite.Value = new System.Decimal(new int[] {
								  255,
								  0,
								  0,
								  0});
			this.numericUpDownOutputWhite.ValueChanged += new System.EventHandler(this.numericUpDownOutputWhite_ValueChanged);
			// 
			// numericUpDownOutputBlack
			// 
			this.numericUpDownOutputBlack.Location = new System.Drawing.Point(16, 352);
			this.numericUpDownOutputBlack.Maximum = new System.Decimal(new int[] {
																					 255,
																					 0,
																					 0,
																					 0});
			this.numericUpDownOutputBlack.Name = "numericUpDownOutputBlack";
			this.numericUpDownOutputBlack.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownOutputBlack.TabIndex = 38;
			this.toolTipPhotoEdit.SetToolTip(this.numericUpDownOutputBlack, "Pick black point");
			this.numericUpDownOutputBlack.ValueChanged += new System.EventHandler(this.numericUpDownOutputBlack_ValueChanged);
			// 
			// linkLabelOutputLevel
			// 
			this.linkLabelOutputLevel.Location = new System.Drawing.Point(8, 296);
			this.linkLabelOutputLevel.Name = "linkLabelOutputLevel";
			this.linkLabelOutputLevel.Size = new System.Drawing.Size(88, 23);
			this.linkLabelOutputLevel.TabIndex = 37;
			this.linkLabelOutputLevel.TabStop = true;
			this.linkLabelOutputLevel.Text = "Output Levels:";
			this.linkLabelOutputLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownGamma
			// 
			this.numericUpDownGamma.DecimalPlaces = 2;
			this.numericUpDownGamma.Increment = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 131072});
			this.numericUpDownGamma.Location = new System.Drawing.Point(108, 264);
			this.numericUpDownGamma.Maximum = new System.Decimal(new int[] {
																			   10,
																			   0,
																			   0,
																			   0});
			this.numericUpDownGamma.Minimum = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   65536});
			this.numericUpDownGamma.Name = "numericUpDownGamma";
			this.numericUpDownGamma.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownGamma.TabIndex = 36;
			this.toolTipPhotoEdit.SetToolTip(this.numericUpDownGamma, "Gamma");
			this.numericUpDownGamma.Value = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			this.numericUpDownGamma.Visible = false;
			this.numericUpDownGamma.ValueChanged += new System.EventHandler(this.numericUpDownGamma_ValueChanged);
			// 
			// rangeTrackBarInput
			// 
			this.rangeTrackBarInput.DivisionNum = 20;
			this.rangeTrackBarInput.HeightOfBar = 8;
			this.rangeTrackBarInput.HeightOfMark = 24;
			this.rangeTrackBarInput.HeightOfTick = 6;
			this.rangeTrackBarInput.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarInput.LeftColor = System.Drawing.Color.Black;
			this.rangeTrackBarInput.Location = new System.Drawing.Point(8, 224);
			this.rangeTrackBarInput.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Three;
			this.rangeTrackBarInput.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Arrow;
			this.rangeTrackBarInput.Name = "rangeTrackBarInput";
			this.rangeTrackBarInput.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarInput.RangeMaximum = 255;
			this.rangeTrackBarInput.RangeMedian = 255;
			this.rangeTrackBarInput.RangeMinimum = 0;
			this.rangeTrackBarInput.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarInput.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarInput.Size = new System.Drawing.Size(248, 32);
			this.rangeTrackBarInput.TabIndex = 35;
			this.rangeTrackBarInput.TotalMaximum = 255;
			this.rangeTrackBarInput.TotalMinimum = 0;
			this.rangeTrackBarInput.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarInput_RangeChanging);
			this.rangeTrackBarInput.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarInput_RangeChanged);
			this.rangeTrackBarInput.MedianChanging += new BrileTor.ExtendedInterface.RangeTrackBar.MedianChangedEventHandler(this.rangeTrackBarInput_MedianChanging);
			this.rangeTrackBarInput.MedianChanged += new BrileTor.ExtendedInterface.RangeTrackBar.MedianChangedEventHandler(this.rangeTrackBarInput_MedianChanged);
			// 
			// rangeTrackBarOutput
			// 
			this.rangeTrackBarOutput.DivisionNum = 20;
			this.rangeTrackBarOutput.HeightOfBar = 8;
			this.rangeTrackBarOutput.HeightOfMark = 24;
			this.rangeTrackBarOutput.HeightOfTick = 6;
			this.rangeTrackBarOutput.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarOutput.LeftColor = System.Drawing.Color.Black;
			this.rangeTrackBarOutput.Location = new System.Drawing.Point(8, 312);
			this.rangeTrackBarOutput.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.Three;
			this.rangeTrackBarOutput.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Arrow;
			this.rangeTrackBarOutput.Name = "rangeTrackBarOutput";
			this.rangeTrackBarOutput.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarOutput.RangeMaximum = 255;
			this.rangeTrackBarOutput.RangeMedian = 255;
			this.rangeTrackBarOutput.RangeMinimum = 3;
			this.rangeTrackBarOutput.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarOutput.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarOutput.Size = new System.Drawing.Size(248, 32);
			this.rangeTrackBarOutput.TabIndex = 34;
			this.rangeTrackBarOutput.TotalMaximum = 255;
			this.rangeTrackBarOutput.TotalMinimum = 0;
			this.rangeTrackBarOutput.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarOutput_RangeChanging);
			this.rangeTrackBarOutput.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarOutput_RangeChanged);
			// 
			// numericUpDownWhite
			// 
			this.numericUpDownWhite.Location = new System.Drawing.Point(200, 264);
			this.numericUpDownWhite.Maximum = new System.Decimal(new int[] {
																			   255,
																			   0,
																			   0,
																			   0});
			this.numericUpDownWhite.Name = "numericUpDownWhite";
			this.numericUpDownWhite.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownWhite.TabIndex = 33;
			this.toolTipPhotoEdit.SetToolTip(this.numericUpDownWhite, "Pick white point");
			this.numericUpDownWhite.Value = new System.Decimal(new int[] {
																			 255,
																			 0,
																			 0,
																			 0});
			this.numericUpDownWhite.ValueChanged += new System.EventHandler(this.numericUpDownWhite_ValueChanged);
			// 
			// numericUpDownBlack
			// 
			this.numericUpDownBlack.Location = new System.Drawing.Point(16, 264);
			this.numericUpDownBlack.Maximum = new System.Decimal(new int[] {
																			   255,
																			   0,
																			   0,
																			   0});
			this.numericUpDownBlack.Name = "numericUpDownBlack";
			this.numericUpDownBlack.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownBlack.TabIndex = 32;
			this.toolTipPhotoEdit.SetToolTip(this.numericUpDownBlack, "Pick black point");
			this.numericUpDownBlack.ValueChanged += new System.EventHandler(this.numericUpDownBlack_ValueChanged);
			// 
			// zedGraphControlLevel
			// 
			this.zedGraphControlLevel.IsShowPointValues = true;
			this.zedGraphControlLevel.Location = new System.Drawing.Point(8, 64);
			this.zedGraphControlLevel.Name = "zedGraphControlLevel";
			this.zedGraphControlLevel.PointValueFormat = "G";
			this.zedGraphControlLevel.Size = new System.Drawing.Size(248, 160);
			this.zedGraphControlLevel.TabIndex = 31;
			// 
			// comboBoxChannel
			// 
			this.comboBoxChannel.Items.AddRange(new object[] {
																 "Value",
																 "Red",
																 "Green",
																 "Blue"});
			this.comboBoxChannel.Location = new System.Drawing.Point(64, 8);
			this.comboBoxChannel.Name = "comboBoxChannel";
			this.comboBoxChannel.Size = new System.Drawing.Size(88, 21);
			this.comboBoxChannel.TabIndex = 30;
			this.comboBoxChannel.Text = "Value";
			this.comboBoxChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannel_SelectedIndexChanged);
			// 
			// linkLabelChannel
			// 
			this.linkLabelChannel.Location = new System.Drawing.Point(8, 8);
			this.linkLabelChannel.Name = "linkLabelChannel";
			this.linkLabelChannel.Size = new System.Drawing.Size(48, 23);
			this.linkLabelChannel.TabIndex = 29;
			this.linkLabelChannel.TabStop = true;
			this.linkLabelChannel.Text = "Channel";
			this.linkLabelChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// linkLabelInputLevel
			// 
			this.linkLabelInputLevel.Location = new System.Drawing.Point(8, 40);
			this.linkLabelInputLevel.Name = "linkLabelInputLevel";
			this.linkLabelInputLevel.Size = new System.Drawing.Size(72, 23);
			this.linkLabelInputLevel.TabIndex = 7;
			this.linkLabelInputLevel.TabStop = true;
			this.linkLabelInputLevel.Text = "Input Levels:";
			this.linkLabelInputLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// xpButtonAutoLevel
			// 
			this.xpButtonAutoLevel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoLevel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoLevel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoLevel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAutoLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAutoLevel.ImageIndex = 9;
			this.xpButtonAutoLevel.ImageList = this.imageListIcons;
			this.xpButtonAutoLevel.Location = new System.Drawing.Point(16, 400);
			this.xpButtonAutoLevel.Name = "xpButtonAutoLevel";
			this.xpButtonAutoLevel.Pressed = false;
			this.xpButtonAutoLevel.Size = new System.Drawing.Size(96, 24);
			this.xpButtonAutoLevel.TabIndex = 28;
			this.xpButtonAutoLevel.Text = "&Auto Level";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAutoLevel, "Start adding shadow to the photo");
			this.xpButtonAutoLevel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonAutoLevel.Click += new System.EventHandler(this.xpButtonAutoLevel_Click);
			// 
			// xpButtonSepia
			// 
			this.xpButtonSepia.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSepia.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSepia.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSepia.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonSepia.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonSepia.ImageIndex = 8;
			this.xpButtonSepia.ImageList = this.imageListIcons;
			this.xpButtonSepia.Location = new System.Drawing.Point(48, 32);
			this.xpButtonSepia.Name = "xpButtonSepia";
			this.xpButtonSepia.Pressed = false;
			this.xpButtonSepia.Size = new System.Drawing.Size(96, 23);
			this.xpButtonSepia.TabIndex = 32;
			this.xpButtonSepia.Text = "&Sepia";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonSepia, "Start adding shadow to the photo");
			this.xpButtonSepia.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonSepia.Click += new System.EventHandler(this.xpButtonSepia_Click);
			// 
			// xpButtonGrayScale
			// 
			this.xpButtonGrayScale.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonGrayScale.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonGrayScale.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonGrayScale.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonGrayScale.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonGrayScale.ImageIndex = 8;
			this.xpButtonGrayScale.ImageList = this.imageListIcons;
			this.xpButtonGrayScale.Location = new System.Drawing.Point(48, 32);
			this.xpButtonGrayScale.Name = "xpButtonGrayScale";
			this.xpButtonGrayScale.Pressed = false;
			this.xpButtonGrayScale.Size = new System.Drawing.Size(96, 23);
			this.xpButtonGrayScale.TabIndex = 32;
			this.xpButtonGrayScale.Text = "&Gray Scale";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonGrayScale, "Start adding shadow to the photo");
			this.xpButtonGrayScale.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonGrayScale.Click += new System.EventHandler(this.xpButtonGrayScale_Click);
			// 
			// EyefinderEdit
			// 
			this.EyefinderEdit.Controls.Add(this.navigationPaneColor);
			this.EyefinderEdit.Controls.Add(this.navigationPaneLevel);
			this.EyefinderEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EyefinderEdit.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EyefinderEdit.Location = new System.Drawing.Point(3, 16);
			this.EyefinderEdit.Name = "EyefinderEdit";
			this.EyefinderEdit.PaneFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.EyefinderEdit.SelectedPane = this.navigationPaneColor;
			this.EyefinderEdit.ShowPanes = 2;
			this.EyefinderEdit.Size = new System.Drawing.Size(274, 548);
			this.EyefinderEdit.TabIndex = 16;
			// 
			// navigationPaneColor
			// 
			this.navigationPaneColor.Controls.Add(this.groupBoxMonochrome);
			this.navigationPaneColor.Controls.Add(this.groupBoxGrayScale);
			this.navigationPaneColor.Controls.Add(this.groupBoxSepia);
			this.navigationPaneColor.LargeImage = ((System.Drawing.Image)(resources.GetObject("navigationPaneColor.LargeImage")));
			this.navigationPaneColor.Location = new System.Drawing.Point(1, 25);
			this.navigationPaneColor.Name = "navigationPaneColor";
			this.navigationPaneColor.Size = new System.Drawing.Size(272, 444);
			this.navigationPaneColor.TabIndex = 1;
			this.navigationPaneColor.Text = "Color";
			// 
			// groupBoxMonochrome
			// 
			this.groupBoxMonochrome.Controls.Add(this.rangeTrackBarDarkness);
			this.groupBoxMonochrome.Controls.Add(this.linkLabelMarkness);
			this.groupBoxMonochrome.Controls.Add(this.nudDarkness);
			this.groupBoxMonochrome.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxMonochrome.Location = new System.Drawing.Point(20, 24);
			this.groupBoxMonochrome.Name = "groupBoxMonochrome";
			this.groupBoxMonochrome.Size = new System.Drawing.Size(232, 128);
			this.groupBoxMonochrome.TabIndex = 41;
			this.groupBoxMonochrome.TabStop = false;
			this.groupBoxMonochrome.Text = "Monochrome";
			// 
			// rangeTrackBarDarkness
			// 
			this.rangeTrackBarDarkness.DivisionNum = 20;
			this.rangeTrackBarDarkness.HeightOfBar = 8;
			this.rangeTrackBarDarkness.HeightOfMark = 24;
			this.rangeTrackBarDarkness.HeightOfTick = 6;
			this.rangeTrackBarDarkness.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarDarkness.LeftColor = System.Drawing.Color.White;
			this.rangeTrackBarDarkness.Location = new System.Drawing.Point(8, 72);
			this.rangeTrackBarDarkness.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.One;
			this.rangeTrackBarDarkness.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Arrow;
			this.rangeTrackBarDarkness.Name = "rangeTrackBarDarkness";
			this.rangeTrackBarDarkness.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarDarkness.RangeMaximum = 100;
			this.rangeTrackBarDarkness.RangeMedian = 100;
			this.rangeTrackBarDarkness.RangeMinimum = 0;
			this.rangeTrackBarDarkness.RightColor = System.Drawing.Color.Gray;
			this.rangeTrackBarDarkness.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
			this.rangeTrackBarDarkness.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarDarkness.TabIndex = 26;
			this.rangeTrackBarDarkness.TotalMaximum = 100;
			this.rangeTrackBarDarkness.TotalMinimum = 0;
			this.rangeTrackBarDarkness.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarDarkness_RangeChanging);
			this.rangeTrackBarDarkness.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarDarkness_RangeChanged);
			// 
			// linkLabelMarkness
			// 
			this.linkLabelMarkness.Location = new System.Drawing.Point(16, 32);
			this.linkLabelMarkness.Name = "linkLabelMarkness";
			this.linkLabelMarkness.Size = new System.Drawing.Size(100, 16);
			this.linkLabelMarkness.TabIndex = 27;
			this.linkLabelMarkness.TabStop = true;
			this.linkLabelMarkness.Text = "Darkness:";
			this.linkLabelMarkness.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// nudDarkness
			// 
			this.nudDarkness.Location = new System.Drawing.Point(168, 72);
			this.nudDarkness.Name = "nudDarkness";
			this.nudDarkness.Size = new System.Drawing.Size(48, 20);
			this.nudDarkness.TabIndex = 28;
			this.nudDarkness.ValueChanged += new System.EventHandler(this.numericUpDownDarkness_ValueChanged);
			// 
			// groupBoxGrayScale
			// 
			this.groupBoxGrayScale.Controls.Add(this.xpButtonGrayScale);
			this.groupBoxGrayScale.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxGrayScale.Location = new System.Drawing.Point(20, 280);
			this.groupBoxGrayScale.Name = "groupBoxGrayScale";
			this.groupBoxGrayScale.Size = new System.Drawing.Size(232, 72);
			this.groupBoxGrayScale.TabIndex = 39;
			this.groupBoxGrayScale.TabStop = false;
			this.groupBoxGrayScale.Text = "Gray Scale";
			// 
			// groupBoxSepia
			// 
			this.groupBoxSepia.Controls.Add(this.xpButtonSepia);
			this.groupBoxSepia.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSepia.Location = new System.Drawing.Point(20, 176);
			this.groupBoxSepia.Name = "groupBoxSepia";
			this.groupBoxSepia.Size = new System.Drawing.Size(232, 72);
			this.groupBoxSepia.TabIndex = 38;
			this.groupBoxSepia.TabStop = false;
			this.groupBoxSepia.Text = "Sepia";
			// 
			// navigationPaneLevel
			// 
			this.navigationPaneLevel.Controls.Add(this.panelLevel);
			this.navigationPaneLevel.LargeImage = ((System.Drawing.Image)(resources.GetObject("navigationPaneLevel.LargeImage")));
			this.navigationPaneLevel.Location = new System.Drawing.Point(1, 25);
			this.navigationPaneLevel.Name = "navigationPaneLevel";
			this.navigationPaneLevel.Size = new System.Drawing.Size(272, 444);
			this.navigationPaneLevel.TabIndex = 0;
			this.navigationPaneLevel.Text = "Level";
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.EyefinderEdit);
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(488, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(280, 567);
			this.groupBoxRight.TabIndex = 17;
			this.groupBoxRight.TabStop = false;
			// 
			// PhotoColorEditForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(768, 650);
			this.Controls.Add(this.groupBoxLeft);
			this.Controls.Add(this.splitterVertical);
			this.Controls.Add(this.groupBoxRight);
			this.Controls.Add(this.splitterHorizontal);
			this.Controls.Add(this.groupBoxBottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "PhotoColorEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Color Photo";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoColorEditForm_HelpRequested);
			this.groupBoxBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelButton)).EndInit();
			this.groupBoxLeft.ResumeLayout(false);
			this.tabControlEditPhoto.ResumeLayout(false);
			this.tabPageOriginal.ResumeLayout(false);
			this.panelOriginal.ResumeLayout(false);
			this.tabPageAfter.ResumeLayout(false);
			this.panelAfter.ResumeLayout(false);
			this.tabPageBefore.ResumeLayout(false);
			this.panelBefore.ResumeLayout(false);
			this.tabPageBeforeAfter.ResumeLayout(false);
			this.groupBoxBeforeAfterRight.ResumeLayout(false);
			this.panelBAAfter.ResumeLayout(false);
			this.groupBoxBeforeAfterLeft.ResumeLayout(false);
			this.panelBABefore.ResumeLayout(false);
			this.panelLevel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputWhite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutputBlack)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGamma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlack)).EndInit();
			this.EyefinderEdit.ResumeLayout(false);
			this.navigationPaneColor.ResumeLayout(false);
			this.groupBoxMonochrome.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudDarkness)).EndInit();
			this.groupBoxGrayScale.ResumeLayout(false);
			this.groupBoxSepia.ResumeLayout(false);
			this.navigationPaneLevel.ResumeLayout(false);
			this.groupBoxRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Properties

        /// <summary>
        /// Assigning a new Result disposes the previous bitmap. A caller that wants to keep a
        /// bitmap it read earlier must copy it first.
        /// </summary>
        public System.Drawing.Bitmap Result
        {
            get { return newBitmap; }
            set
            {
                if (newBitmap != null)
                {
                    newBitmap.Dispose();
                }
                newBitmap = value;
            }
        }
		
		/// <summary>
		/// The saved, After, Before and Original pages are owned by this form. Each setter disposes
		/// the page it replaces, so callers must assign a fresh clone and never a page that is
		/// still held elsewhere.
		/// </summary>
		public override GraphicPage SavedPage
		{
            get { return _savedPage; }
            set {
				if(_savedPage != null) {
					_savedPage.Dispose();
				}
				_savedPage = value;
			}
		}

		/// <summary>
		/// Besides taking ownership, the setter pushes the page to both After viewers so the single
		/// and side-by-side views stay in step.
		/// </summary>
		public override GraphicPage AfterPage
		{
            get { return _afterPage; }
            set {
				if(_afterPage != null) {
					_afterPage.Dispose();
				}
				_afterPage = value;
				photoViewerAfter.SetPage(_afterPage);
				photoViewerBAAfter.SetPage(_afterPage);
			}
		}

        /// <summary>
        /// Set only when a separate before image was supplied. The use-original box is visible only
        /// in that case, so while this page is null useOriginal stays true and it is never cloned.
        /// </summary>
        public GraphicPage BeforePage
        {
            get { return _beforePage; }
			set {
				if(_beforePage != null) {
					_beforePage.Dispose();
				}
				_beforePage = value;
			}
		}

        /// <summary>
        /// Built once in InitializePhotoViewers. photoViewerOriginal shows this same page, and
        /// Revert clones it whenever useOriginal is true.
        /// </summary>
        public GraphicPage OriginalPage
        {
            get { return _originalPage; }
			set {
				if(_originalPage != null) {
					_originalPage.Dispose();
				}
				_originalPage = value;
			}
		}
		#endregion
		

		#region Event Handlers

		/// <summary>
		/// The axes are hidden and X is fixed to 0..255 so the chart shows only the histogram
		/// shape. The darkness baseline starts at the slider minimum, which is 0.
		/// </summary>
		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			
			zedGraphControlLevel.GraphPane.XAxis.MajorGrid.IsVisible = false;
			zedGraphControlLevel.GraphPane.YAxis.MajorGrid.IsVisible = false;
			zedGraphControlLevel.GraphPane.Y2Axis.IsVisible = false;
			zedGraphControlLevel.GraphPane.XAxis.IsVisible = false;
			zedGraphControlLevel.GraphPane.YAxis.IsVisible = false;
			zedGraphControlLevel.GraphPane.Title.IsVisible = false;
			zedGraphControlLevel.GraphPane.XAxis.Title.IsVisible = false;
			zedGraphControlLevel.GraphPane.YAxis.Title.IsVisible = false;

			zedGraphControlLevel.GraphPane.XAxis.Scale.Min = 0.0;
			zedGraphControlLevel.GraphPane.XAxis.Scale.Max = 255.0;
			zedGraphControlLevel.GraphPane.YAxis.Scale.Min = 0.0;

			// The pane is sized to the control before the first curve is drawn on it.
			SetChartPaneSize();

			CreateHistogramCurve();

			// With an empty history this turns off OK, Undo, Redo and Revert when the form first
			// appears.
			CheckUndoRedoStatus();

			// The channel combo index is cast to HistogramChannel, so the combo items and that
			// enum must list channels in the same order.
			levelParms.channel = (HistogramChannel)comboBoxChannel.SelectedIndex;

			rangeTrackBarDarkness.RangeMinimum = 0;
			prevParam.Darkness = rangeTrackBarDarkness.RangeMinimum;
		}

		/// <summary>
		/// Both the bottom button layout and the progress bar placement depend on the form size, so
		/// both are redone.
		/// </summary>
		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			this.ResizeControls();
			this.InitProgressControls();
		}

		/// <summary>
		/// Runs before the pages are torn down: the result bitmap is cloned out of the After page
		/// first, because that page is disposed a few lines later. The clone is taken only when the
		/// close is not cancelled and an After page exists.
		/// </summary>
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!e.Cancel && AfterPage != null)
			{
				GraphicLayer layer = AfterPage.GetLayerAt(0);
				GraphicImage editImage = (GraphicImage)layer.GetObjectAt(0);
                // A copy is taken because the page that owns editImage.Bitmap is disposed just
                // below. This assigns the field directly, so the Result setter's dispose of an
                // earlier bitmap does not run.
                newBitmap = (System.Drawing.Bitmap)(editImage.Bitmap.Clone());
			}

			// The fields are disposed directly instead of through the setters, which skips SetPage
			// on the After viewers while the form closes.
			if (_afterPage != null)
			{
				_afterPage.Dispose();
				_afterPage = null;
			}

			if (_beforePage != null)
			{
				_beforePage.Dispose();
				_beforePage = null;
			}

			if (_originalPage != null)
			{
				_originalPage.Dispose();
				_originalPage = null;
			}

			if (_savedPage != null)
			{
				_savedPage.Dispose();
				_savedPage = null;
			}

			// Each manager exists only if its effect was used, hence the null checks.
			if (commandManager != null)
			{
				commandManager.Dispose();
			}

			if (sepiaManager != null)
			{
				sepiaManager.Dispose();
			}

			if (grayScaleManager != null)
			{
				grayScaleManager.Dispose();
			}

			if (monoManager != null)
			{
				monoManager.Dispose();
			}

			if (autoLevelManager != null)
			{
				autoLevelManager.Dispose();
			}

			if (levelManager != null)
			{
				levelManager.Dispose();
			}

			// The constructor always creates a histogram, and RegenerateHistogram only replaces
			// it, so _hist is present here.
			_hist.Dispose();

			// The viewers are disposed after the pages they displayed.
			photoViewerAfter.Dispose();
			photoViewerBAAfter.Dispose();
			photoViewerBABefore.Dispose();
			photoViewerBefore.Dispose();
			photoViewerOriginal.Dispose();
		}

		private void PhotoEditForm_Closed(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Any splitter move re-splits the before-and-after boxes and repositions the bottom
		/// buttons.
		/// </summary>
		private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}

		private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}

		private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeControls();
		}

		/// <summary>
		/// TitleRoot is the prefix that UpdateStatusText puts before the percentage.
		/// </summary>
		protected override void DoSetText(string text)
		{
			this.TitleRoot = text;
		}

		protected override void DoShowForm(object doc)
		{
			
		}

		protected override void DoShowPreview(object doc)
		{
			
		}

		/// <summary>
		/// val is assigned as the absolute bar value, the same as in DoStepTo. ProgressBar.Value
		/// throws if val lies outside Minimum to Maximum.
		/// </summary>
		protected override void DoIncrement(int val)
		{
			progressBarEdit.Value = val;
			this.UpdateStatusText(val);
		}

		protected override void DoStepTo(int val)
		{
			progressBarEdit.Value = val;
			this.UpdateStatusText(val);
		}

		/// <summary>
		/// The no-argument DoBegin runs first, so the bar is visible and the buttons locked before
		/// the range is set.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			this.DoBegin();
			this.DoSetRange(minimum, maximum);
		}

		/// <summary>
		/// Shows the progress bar and its cancel button in the status bar, and locks the other
		/// buttons until DoEnd.
		/// </summary>
		protected override void DoBegin()
		{
			progressBarEdit.Visible = true;
			xpButtonProgressCancel.Visible = true;
			ResetButtonStates(false);
		}

		protected override void DoSetRange(int minimum, int maximum)
		{
			// Value is reset to the new minimum, so each run starts from an empty bar.
			progressBarEdit.Minimum = minimum;
			progressBarEdit.Maximum = maximum;
			progressBarEdit.Value = minimum;
		}

		/// <summary>
		/// Runs when a background edit finishes. The command is recorded first, so undo sees it,
		/// and then the histogram is rebuilt from the new After page.
		/// </summary>
		protected override void DoEnd()
		{
			// The running flag is cleared before the command is recorded and the pages are
			// touched.
			this.IsThreadRunning = false;
			progressBarEdit.Visible = false;
			xpButtonProgressCancel.Visible = false;
			// This replaces the percentage title that UpdateStatusText wrote during the run.
			this.Text = "Edit Photo";

			// When EditCommand is null, no command is recorded, but the buttons below are still
			// re-enabled.
			if (EditCommand != null)
			{
				commandManager.ExecuteCommand(EditCommand);
				RegenerateHistogram();

				// Sepia and grayscale disable their own buttons after running, so each can be
				// applied once until it is undone. Undo re-enables them.
				if (EditCommand is SepiaCommand)
				{
					SavedPage = (GraphicPage)(AfterPage.Clone());
					xpButtonSepia.Enabled = false;
				}
				else if (EditCommand is GrayScaleCommand)
				{
					SavedPage = (GraphicPage)(AfterPage.Clone());
					xpButtonGrayScale.Enabled = false;
				}
				else if (EditCommand is MonochromeCommand)
				{
					// A new object is made instead of changing prevParam in place, so the instance
					// already handed to the base form as PrevImageParam keeps its value.
					prevParam = new MonochromeParam();
					// For example, after a run at darkness 40, prevParam.Darkness becomes 40,
					// which is the starting point of the next conversion. A monochrome command
					// leaves SavedPage unchanged.
					prevParam.Darkness = currentParam.Darkness;
				}
				else
				{
					// Every other command makes the current After page the new saved base.
					SavedPage = (GraphicPage)(AfterPage.Clone());
				}
			}

			// Buttons are re-enabled first, and CheckUndoRedoStatus then narrows OK, Undo, Redo
			// and Revert to what the history allows.
			ResetButtonStates(true);

			CheckUndoRedoStatus();

			panelBAAfter.Invalidate(true);
			panelAfter.Invalidate(true);
		}

		protected override void DoPreviewEnd()
		{
			
		}

		/// <summary>
		/// The percentage is Value * 100 divided by the range width. For example, Value 50 with
		/// Minimum 0 and Maximum 200 shows 25%.
		/// </summary>
		protected override void UpdateStatusText(int count)
		{
			// Integer division truncates. For example, a value of 199 on a 0 to 600 bar shows 33%.
			this.Text =  this.TitleRoot + String.Format(" - {0}% complete",
				(progressBarEdit.Value * 100) / (progressBarEdit.Maximum - progressBarEdit.Minimum));
		}

		#endregion

		#region Button Bar


		/// <summary>
		/// Undo restores the After page from a clone of the command's page. The clone matters
		/// because the AfterPage setter disposes the page it replaces, and the command must keep
		/// its own page.
		/// </summary>
		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// A null result is ignored, and the form is left unchanged.
			UndoableCommand editCommand = (UndoableCommand)commandManager.Undo();
			if (editCommand != null)
			{
				// Level, sepia and gray-scale commands also reset the saved base from the
				// command's page, and sepia and gray-scale re-enable their one-shot buttons.
				if (editCommand is LevelCommand)
				{
					SavedPage = (GraphicPage)(editCommand.Page.Clone());
				}
				else if (editCommand is SepiaCommand)
				{
					xpButtonSepia.Enabled = true;
					SavedPage = (GraphicPage)(editCommand.Page.Clone());
				}
				else if (editCommand is GrayScaleCommand)
				{
					xpButtonGrayScale.Enabled = true;
					SavedPage = (GraphicPage)(editCommand.Page.Clone());
				}
				else if (editCommand is MonochromeCommand)
				{
					MonochromeCommand mc = (MonochromeCommand)editCommand;
					
					// Both parameter objects come from the command, so the next conversion or redo
					// chains from the restored values.
					prevParam = mc.PreviousParms;
					currentParam = mc.CurrentParms;

					// While bResetParam is set, the darkness value handler returns early. Moving
					// the controls to the restored value therefore does not start a fresh
					// monochrome conversion and push a new command.
					bResetParam = true;
					// On undo the controls show the darkness from before the command. Redo below
					// shows the darkness the command applied.
					rangeTrackBarDarkness.RangeMinimum = prevParam.Darkness;
					nudDarkness.Value = prevParam.Darkness;

					bResetParam = false;
				}

				AfterPage = (GraphicPage)(editCommand.Page.Clone());

				// The histogram is rebuilt after the page swap, so the chart and level sliders
				// match the restored image.
				RegenerateHistogram();

				CheckUndoRedoStatus();

				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);

			}
		}

		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			// Mirrors the undo handler, except that sepia and gray-scale are locked again, since
			// each stays one-shot until it is undone.
			UndoableCommand editCommand = (UndoableCommand)commandManager.Redo();
			if (editCommand != null)
			{
				if (editCommand is LevelCommand)
				{
					SavedPage = (GraphicPage)(editCommand.Page.Clone());
				}
				else if (editCommand is SepiaCommand)
				{
					xpButtonSepia.Enabled = false;
					SavedPage = (GraphicPage)(editCommand.Page.Clone());
				}
				else if (editCommand is GrayScaleCommand)
				{
					xpButtonGrayScale.Enabled = false;
					SavedPage = (GraphicPage)(editCommand.Page.Clone());
				}
				else if (editCommand is MonochromeCommand)
				{
					MonochromeCommand mc = (MonochromeCommand)editCommand;

					prevParam = mc.PreviousParms;
					currentParam = mc.CurrentParms;

					// bResetParam again stops the darkness box from starting a conversion while
					// its value is moved.
					bResetParam = true;
					rangeTrackBarDarkness.RangeMinimum = currentParam.Darkness;
					nudDarkness.Value = currentParam.Darkness;
					bResetParam = false;
				}

				// The page is cloned for the same ownership reason as in undo.
				AfterPage = (GraphicPage)(editCommand.Page.Clone());

				RegenerateHistogram();

				CheckUndoRedoStatus();

				panelAfter.Invalidate(true);
				panelBAAfter.Invalidate(true);
			}
		}

		private void xpButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers(true);
		}

		private void xpButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers(false);
		}

		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			RotatePhotoViewers();
		}

		/// <summary>
		/// Setting SelectedIndex raises SelectedIndexChanged, which already calls ViewZoom, but
		/// only when the index actually changes. The explicit call covers the case where Zoom Fit
		/// was already selected.
		/// </summary>
		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			comboBoxZoom.SelectedIndex = (int)ZoomLevel.ZoomFit;
			ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			
			// The darkness controls are reset under bResetParam so that zeroing them does not run
			// a conversion before the revert.
			bResetParam = true;
			rangeTrackBarDarkness.RangeMinimum = 0;
			nudDarkness.Value = 0;
			bResetParam = false;

			RevertPhotoViewers();
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}

		#endregion

		/// <summary>
		/// A selection made in the side-by-side After viewer is copied to the single After viewer,
		/// which switches to selection mode. Deselection is not copied.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected)
			{
				photoViewerAfter.SelectObject(e.GraphicObject);
				photoViewerAfter.MouseMode = MOUSE_MODE.SelectMode;
				photoViewerAfter.DrawingTool = DrawingTool.Selection;

				photoViewerAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// This is the reverse of the handler above: a selection in the single After viewer is
		/// copied to the side-by-side viewer.
		/// </summary>
		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if (e.Selected)
			{
				photoViewerBAAfter.SelectObject(e.GraphicObject);
				photoViewerBAAfter.MouseMode = MOUSE_MODE.SelectMode;
				photoViewerBAAfter.DrawingTool = DrawingTool.Selection;

				photoViewerBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// Both After viewers show the same page, so a move in one only needs the other's selection
		/// box recomputed and repainted.
		/// </summary>
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			photoViewerBAAfter.ResetSelectionBoundBox();
			photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			photoViewerBAAfter.ResetSelectionBoundBox();
			photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			photoViewerAfter.ResetSelectionBoundBox();
			photoViewerAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			photoViewerAfter.ResetSelectionBoundBox();
			photoViewerAfter.Invalidate(true);
		}

		#region Crop Tools

		/// <summary>
		/// The pre-crop After page is snapshotted as the saved base and its overlay layer is
		/// emptied. The cropped page gets a new active layer, and the pair is recorded as one
		/// undoable command. Nothing happens when CropImage returns null.
		/// </summary>
		private void xpButtonCrop_Click(object sender, System.EventArgs e)
		{
			SavedPage = (GraphicPage)(AfterPage.Clone());

			// CropImage returns a new page. When it returns null, the saved base has still been
			// replaced by the clone above.
			GraphicPage cropped = AfterPage.CropImage();
			if (cropped != null)
			{
				GraphicLayer graphicLayer = new GraphicLayer();
				graphicLayer.IsActive = true;
				cropped.AddLayer(graphicLayer);
				cropped.ActiveLayerNumber = 1;

				// The AfterPage setter disposes the uncropped After page, which is no longer
				// shared with the saved clone.
				AfterPage = cropped;

				GraphicLayer graphicLayerTmp2 = SavedPage.GetLayerAt(1);
				graphicLayerTmp2.RemoveAllObjects();

				// The command receives the same SavedPage and AfterPage instances that the
				// properties now hold.
				CropCommand command = new CropCommand(SavedPage, AfterPage);
				commandManager.ExecuteCommand(command);

				CheckUndoRedoStatus();

				photoViewerAfter.Invalidate(true);
				photoViewerBAAfter.Invalidate(true);
			}
		}

		/// <summary>
		/// Deletes the selection on the page that both After viewers share, then repaints both
		/// viewers.
		/// </summary>
		private void xpButtonDelete_Click(object sender, System.EventArgs e)
		{
			GraphicPage page = photoViewerAfter.Page;
			page.DeleteSelection();

			photoViewerAfter.Invalidate(true);
			photoViewerBAAfter.Invalidate(true);
		}

		#endregion

		#region Help Message Boxes


		/// <summary>
		/// Each call creates a new TipBalloon showing the localized string for id, and replaces the
		/// one held in the field.
		/// </summary>
		private void ShowMessageBox(string id)
		{
			try
			{
				tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString(id);

				// MousePosition is in screen coordinates, so it is converted to form client
				// coordinates before the balloon is placed.
				Point pt = this.PointToClient(new Point(MousePosition.X, MousePosition.Y));
				tipBalloon.setBalloonPosition(this, pt);

				tipBalloon.Show();
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:ShowMessageBox - " + ex.ToString());
			}
		}

		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_BRIGHTNESS");
		}

		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_CONTRAST");
		}

		private void linkLabelSharpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_SHARPEN");
		}

		private void linkLabelRed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMARED");
		}

		private void linkLabelGreen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMAGREEN");
		}

		private void linkLabelBlue_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_GAMMABLUE");
		}

		private void linkLabelUseOriginal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_EDIT_USEORIGINAL");

		}

		#endregion

		/// <summary>
		/// Switching the source discards all edits by reverting to the chosen image. OK is enabled
		/// afterward so the switch alone can be accepted. Exceptions here are swallowed, and the
		/// cursor is always restored.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				useOriginal = checkBoxUseOriginal.Checked;
				// The left side of the before-and-after tab is switched first, and the revert then
				// rebuilds After and the saved base from the same source.
				photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				RevertPhotoViewers();
				xpButtonOk.Enabled = true;
			}
			catch (Exception)
			{
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Wired to the cancel button that DoBegin shows beside the progress bar during a run.
		/// </summary>
		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			this.AbortWork();
		}

		/// <summary>
		/// The manager is created once and reused on later clicks. Exceptions are logged and not
		/// rethrown.
		/// </summary>
		private void xpButtonAutoLevel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The lock on this is the same one the sepia, gray-scale and darkness handlers and
				// UpdatePreviewPans take.
				lock (this)
				{
					if (autoLevelManager == null)
					{
						autoLevelManager = new AutoLevelManager(this);
					}
					autoLevelManager.AutoLevel();
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:xpButtonAutoLevel_Click - " + ex.ToString());
			}
		}


		/// <summary>
		/// The level values are committed only when the drag ends, and only for the channel
		/// currently selected, so each channel keeps its own levels.
		/// </summary>
		private void rangeTrackBarInput_RangeChanged(object sender, System.EventArgs e)
		{
			// The values are read from the number boxes. For example, with Red selected, a range
			// of 20 to 230 stores low_input[1] = 20 and high_input[1] = 230.
			levelParms.low_input[comboBoxChannel.SelectedIndex] = (int)numericUpDownBlack.Value;
			levelParms.high_input[comboBoxChannel.SelectedIndex] = (int)numericUpDownWhite.Value;
		}

		private void rangeTrackBarInput_RangeChanging(object sender, System.EventArgs e)
		{
			int low_input = rangeTrackBarInput.RangeMinimum;
			int high_input = rangeTrackBarInput.RangeMaximum;

			// A box that receives a different value raises ValueChanged, whose handler writes the
			// value back to the slider and stores it in levelParms while the drag is still in
			// progress.
			numericUpDownBlack.Value = low_input;
			numericUpDownWhite.Value = high_input;
		}

		/// <summary>
		/// Dragging the median updates the hidden gamma box. Its own handler then recomputes the
		/// median through CalcMedian, which moves the marker to the rounded inverse value.
		/// </summary>
		private void rangeTrackBarInput_MedianChanging(object sender, System.EventArgs e)
		{
			int low_input = rangeTrackBarInput.RangeMinimum;
			int med_input = rangeTrackBarInput.RangeMedian;
			int high_input = rangeTrackBarInput.RangeMaximum;
			double gamma = CalcGamma(low_input, high_input, med_input);

			numericUpDownBlack.Value = low_input;
			numericUpDownGamma.Value = (decimal)gamma;
			numericUpDownWhite.Value = high_input;
		}

		private void rangeTrackBarInput_MedianChanged(object sender, System.EventArgs e)
		{
		}

		private void rangeTrackBarOutput_RangeChanging(object sender, System.EventArgs e)
		{
			// As with the input slider, the boxes' handlers write the values back and store the
			// output levels during the drag.
			numericUpDownOutputBlack.Value = rangeTrackBarOutput.RangeMinimum;
			numericUpDownOutputWhite.Value = rangeTrackBarOutput.RangeMaximum;
		}

		private void rangeTrackBarOutput_RangeChanged(object sender, System.EventArgs e)
		{
			// Output limits are stored per channel the same way as input limits. For example,
			// output 10 to 240 on Blue sets low_output[3] = 10 and high_output[3] = 240.
			levelParms.low_output[comboBoxChannel.SelectedIndex] = (int)numericUpDownOutputBlack.Value;
			levelParms.high_output[comboBoxChannel.SelectedIndex] = (int)numericUpDownOutputWhite.Value;
		}

		/// <summary>
		/// The right-hand slider colour follows the channel. The histogram is redrawn and the level
		/// target channel is switched.
		/// </summary>
		private void comboBoxChannel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// White stays the right-hand colour for the combined value channel at index 0 and for
			// any index outside 1 to 3.
			Color cWhite = Color.White;
			switch (comboBoxChannel.SelectedIndex)
			{
				case 1:
					cWhite = Color.Red;
					break;
				case 2:
					cWhite = Color.Green;
					break;
				case 3:
					cWhite = Color.Blue;
					break;
				default:
					break;
			}

			rangeTrackBarInput.RightColor = cWhite;
			rangeTrackBarOutput.RightColor = cWhite;

			CreateHistogramCurve();
			// The curve is redrawn before levelParms is retargeted, and neither step changes the
			// per-channel limits already stored.
			levelParms.channel = (HistogramChannel)comboBoxChannel.SelectedIndex;
		}

		private void numericUpDownBlack_ValueChanged(object sender, System.EventArgs e)
		{
			// A typed value moves the slider end and is then stored through the RangeChanged
			// handler, so a box edit takes effect without any drag.
			rangeTrackBarInput.RangeMinimum = (int)numericUpDownBlack.Value;
			rangeTrackBarInput_RangeChanged(sender, e);
		}

		private void numericUpDownGamma_ValueChanged(object sender, System.EventArgs e)
		{
			int low_input = rangeTrackBarInput.RangeMinimum;
			int high_input = rangeTrackBarInput.RangeMaximum;
			// For example, gamma 0.5 with markers at 20 and 220 gives a half range of 100 and a
			// median of (int)(220 - 50) = 170.
			rangeTrackBarInput.RangeMedian = CalcMedian(low_input, high_input, (double)numericUpDownGamma.Value);
		}

		private void numericUpDownWhite_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarInput.RangeMaximum = (int)numericUpDownWhite.Value;
			rangeTrackBarInput_RangeChanged(sender, e);
		}

		private void numericUpDownOutputBlack_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarOutput.RangeMinimum = (int)numericUpDownOutputBlack.Value;
			rangeTrackBarOutput_RangeChanged(sender, e);
		}

		private void numericUpDownOutputWhite_ValueChanged(object sender, System.EventArgs e)
		{
			rangeTrackBarOutput.RangeMaximum = (int)numericUpDownOutputWhite.Value;
			rangeTrackBarOutput_RangeChanged(sender, e);
		}

		/// <summary>
		/// The previous and current darkness values go to the base form before the manager runs.
		/// DoEnd later copies the current value into prevParam, so consecutive changes chain their
		/// parameters correctly.
		/// </summary>
		private void ConvertToMonochrome()
		{
			// A fresh param object is created for each conversion, so earlier commands keep their
			// own values.
			currentParam = new MonochromeParam();
			currentParam.Darkness = (int)nudDarkness.Value;

			PrevImageParam = prevParam;
			ImageParam = currentParam;

			if (monoManager == null)
			{
				monoManager = new MonochromeManager(this);
			}
			
			// Both parameter objects are handed to the base form before the manager is started.
			monoManager.Monochrome();
		}

		/// <summary>
		/// The darkness slider raises this flag so the value-changed handler it triggers does not
		/// convert a second time. The conversion itself runs from RangeChanged, once the drag ends.
		/// </summary>
		private void rangeTrackBarDarkness_RangeChanging(object sender, System.EventArgs e)
		{
			bFromTrackerbar = true;
			nudDarkness.Value = rangeTrackBarDarkness.RangeMinimum;
		}

		private void rangeTrackBarDarkness_RangeChanged(object sender, System.EventArgs e)
		{
			try
			{
				// This runs once per completed drag, under the same lock as the other effects.
				lock (this)
				{
					ConvertToMonochrome();
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:rangeTrackBarDarkness_RangeChanged - " + ex.ToString());
			}
		}

		/// <summary>
		/// This handler skips the conversion when the change came from the slider or from a
		/// programmatic reset, and clears the slider flag as it does so. Only a value typed or spun
		/// in the box converts directly.
		/// </summary>
		private void numericUpDownDarkness_ValueChanged(object sender, System.EventArgs e)
		{
			if (bFromTrackerbar || bResetParam)
			{
				bFromTrackerbar = false;
				return;
			}

			// A typed value moves the slider marker first, so both controls agree before the
			// conversion starts.
			rangeTrackBarDarkness.RangeMinimum = (int)nudDarkness.Value;
			
			ConvertToMonochrome();
			
		}

		/// <summary>
		/// If Sepia throws, the button is re-enabled, since a failed run should not lock the
		/// effect.
		/// </summary>
		private void xpButtonSepia_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Uses the same pattern as auto level, creating the manager on first use and
				// running it under the form lock.
				lock (this)
				{
					if (sepiaManager == null)
					{
						sepiaManager = new SepiaManager(this);
					}
					sepiaManager.Sepia();
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:xpButtonSepia_Click - " + ex.ToString());
				xpButtonSepia.Enabled = true;
			}
		}

		private void xpButtonGrayScale_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock (this)
				{
					if (grayScaleManager == null)
					{
						grayScaleManager = new GrayScaleManager(this);
					}
					grayScaleManager.GrayScale();
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:xpButtonGrayScale_Click - " + ex.ToString());
				// The button is re-enabled on failure for the same reason as Sepia.
				xpButtonGrayScale.Enabled = true;
			}
		}

		private void xpButtonAdjustLevel_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (levelManager == null)
				{
					levelManager = new LevelManager(this);
				}
				// Passes the shared levelParms, whose per-channel limits come from the sliders and
				// boxes, and whose target channel comes from the channel combo.
				levelManager.Levels(levelParms);
			}
			catch (Exception ex)
			{
				LoggingError("PhotoColorEditForm:xpButtonAdjustLevel_Click - " + ex.ToString());
			}
		}

		/// <summary>
		/// Routes the Help button through the same handler as the form's help request, passing the
		/// mouse position.
		/// </summary>
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			this.PhotoColorEditForm_HelpRequested(this, new HelpEventArgs(MousePosition));
		}

		private void PhotoColorEditForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Opens the image operations help topic for this form.
			Utils.OnHelpRequested(this, hlpevent, @"ImageOperations.htm");
		}

		/// <summary>
		/// Sends every failure logged by this form to the shared utility logger.
		/// </summary>
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
	}

}
