/*
 * Runs a modal photo-editing dialog around an original bitmap and an optional before bitmap. Each
 * bitmap becomes a GraphicPage with the photo on inactive layer 0. Edits happen on an After page
 * that carries an extra active layer 1 for crop shapes, and a Saved page holds the last committed
 * state. Slider and box pairs feed AdjustImage, which compares the new values with previousParms,
 * while the auto-fix buttons start managers that report through the ProgressForm hooks DoBegin,
 * DoIncrement and DoEnd. DoEnd records base.EditCommand in commandManager, and undo and redo swap
 * clones of each command's page back into Saved and After. When the dialog closes, the photo
 * bitmap on the After page is cloned into Result, and the pages, managers and viewers are
 * released.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework;
using BrileTor.FilterManager;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoMessageBox;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for PhotoEditForm.
	/// </summary>
	[System.CLSCompliant(true)]
	public class PhotoEditForm : BrileTor.ApplicationFramework.ProgressForm
	{
		#region Private Enums

		/// <summary>
		/// The values are combo-box indices and must stay in the same order as
		/// comboBoxAspectRatio.Items.
		/// </summary>
		private enum AspectRatio
		{
			NoRestriction	= 0,
			AsPhoto			= 1,
			/// <summary>
			/// This ratio comes out as 4 / 3 ≈ 1.333, width over height, so the shape is wider than
			/// tall even though the label reads 3 x 4.
			/// </summary>
			DVD_3x4			= 2,
			Landscape_4x6	= 3,
			Landscape_5x7	= 4,
			Landscape_8x10	= 5,
			Portrait_4x6	= 6,
			Portrait_5x7	= 7,
			Portrait_8x10	= 8,
			Square			= 9
		}

		/// <summary>
		/// The values are combo-box indices and must stay in the same order as comboBoxZoom.Items.
		/// </summary>
		private enum ZoomLevel
		{
			/// <summary>
			/// xpButtonZoomFit_Click picks this entry by writing SelectedIndex = 0 directly, so it
			/// must stay first.
			/// </summary>
			ZoomFit		= 0,
			ActualSize	= 1,
			Stretch		= 2,
			/// <summary>
			/// From this entry on, each value is a plain scale factor. ZoomPhotoViewers later steps
			/// the same ZoomFactor by 0.1 from wherever these leave it.
			/// </summary>
			Zoom_25		= 3,
			Zoom_50		= 4,
			Zoom_100	= 5,
			Zoom_150	= 6,
			Zoom_200	= 7,
			Zoom_300	= 8,
			Zoom_500	= 9
		}

		#endregion

		#region Private Data Members

		private System.Windows.Forms.GroupBox groupBoxBottom;
		private System.Windows.Forms.GroupBox groupBoxLeft;
		private System.Windows.Forms.GroupBox groupBoxRight;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private System.Windows.Forms.TabControl tabControlEditPhoto;
		private System.Windows.Forms.TabPage tabPageOriginal;
		private System.Windows.Forms.TabPage tabPageBefore;
		private System.Windows.Forms.TabPage tabPageAfter;
		private System.Windows.Forms.TabPage tabPageBeforeAfter;
		private System.Windows.Forms.ToolBar toolBarEditPhoto;
		private System.Windows.Forms.ToolBarButton toolBarButtonGeneral;
		private System.Windows.Forms.ToolBarButton toolBarButtonCrop;
		private System.Windows.Forms.ToolBarButton toolBarButtonRedEye;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.Splitter splitterHorizontal;
		private System.Windows.Forms.Splitter splitterVertical;
		private System.Windows.Forms.ToolBarButton toolBarButtonShadow;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomIn;
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomOut;
		private BrileTor.ExtendedInterface.XPButton xpButtonRotate;
		private System.Windows.Forms.GroupBox groupBoxBeforeAfterLeft;
		private System.Windows.Forms.GroupBox groupBoxBeforeAfterRight;
		private System.Windows.Forms.Panel panelBAAfter;
		private System.Windows.Forms.Panel panelBABefore;
		private System.Windows.Forms.Panel panelBefore;
		private System.Windows.Forms.Panel panelAfter;
		private System.Windows.Forms.Panel panelOriginal;
		private System.ComponentModel.IContainer components;
		
		private BrileTor.ExtendedInterface.XPButton xpButtonZoomFit;
		private BrileTor.ExtendedInterface.XPButton xpButtonRedo;
		private BrileTor.ExtendedInterface.XPButton xpButtonUndo;
		private System.Windows.Forms.Panel panelGeneral;
		private BrileTor.ExtendedInterface.XPButton xpButtonRevert;		
		private System.Windows.Forms.ToolTip toolTipPhotoEdit;

		/// <summary>
		/// There are five viewers. After and BAAfter show the same After page, and BABefore shows
		/// Original or Before depending on useOriginal. Before gets a page only when a separate
		/// before bitmap was given.
		/// </summary>
		private PhotoViewer photoViewerOriginal;
		private PhotoViewer photoViewerBefore;
		private PhotoViewer photoViewerAfter;
		private PhotoViewer photoViewerBABefore;
		private PhotoViewer photoViewerBAAfter;

		/// <summary>
		/// The value is in degrees and starts at 0, matching the Rotation of 0 that the designer
		/// gives every viewer.
		/// </summary>
		private float rotation = 0.0f;	// original rotation

		// private data members
		private GraphicPage _originalPage;
		/// <summary>
		/// This stays null when the constructor got no before bitmap. RevertPhotoViewers and the
		/// Use Original toggle read it only when useOriginal is false, and the checkbox is hidden
		/// in that case.
		/// </summary>
		private GraphicPage _beforePage;
		/// <summary>
		/// This is the page being edited. Layer 0 holds the photo and layer 1 the crop shapes. Both
		/// After viewers are bound to it, and Closing copies its layer-0 bitmap into Result.
		/// </summary>
		private GraphicPage _afterPage;
		/// <summary>
		/// This is the last committed state. Crop stores the pre-crop After page here, DoEnd
		/// replaces it with a clone of After for non-slider commands, and undo and redo reload it
		/// from the command's page.
		/// </summary>
		private GraphicPage _savedPage;
		
		private Splitter splitterBeforeAfter;
		private Panel panelAddShadow;
		/// <summary>
		/// It is created in the constructor, cleared by RevertPhotoViewers and disposed in Closing.
		/// Its Undoable and Redoable flags drive the Undo, Redo, Ok and Revert buttons.
		/// </summary>
		private BrileTor.ApplicationFramework.Documents.CommandManager	commandManager;

		// add shadow
		private ColorDialog colorDialogPhotoEdit;
		
		// reshape
		private System.Windows.Forms.Panel panelReShape;
		private System.Windows.Forms.RadioButton radioButtonRectangle;
		private System.Windows.Forms.RadioButton radioButtonFreeHand;
		private System.Windows.Forms.RadioButton radioButtonEllipse;
		private System.Windows.Forms.ComboBox comboBoxAspectRatio;
		private System.Windows.Forms.ComboBox comboBoxZoom;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.RadioButton radioButtonCircle;
		private System.Windows.Forms.RadioButton radioButtonPolygon;
		private BrileTor.ExtendedInterface.XPButton xpButtonCrop;
		private System.Windows.Forms.RadioButton radioButtonSelect;
		private BrileTor.ExtendedInterface.XPButton xpButtonDelete;
		private System.Windows.Forms.CheckBox checkBoxShowGrid;
		private System.Windows.Forms.LinkLabel linkLabelBrightness;
		private System.Windows.Forms.LinkLabel linkLabelRed;
		private System.Windows.Forms.LinkLabel linkLabelGreen;
		private System.Windows.Forms.LinkLabel linkLabelBlue;
		private System.Windows.Forms.LinkLabel linkLabelSharpen;
		private System.Windows.Forms.LinkLabel linkLabelContrast;
		private System.Windows.Forms.CheckBox checkBoxUseOriginal;
		private System.Windows.Forms.LinkLabel linkLabelUseOriginal;
		/// <summary>
		/// ShowMessageBox replaces this with a new balloon on each call, so only the latest balloon
		/// is referenced.
		/// </summary>
		private BrileTor.PhotoMessageBox.TipBalloon tipBalloon = null;
		/// <summary>
		/// previousParms holds the slider values already applied to the image, and currentParms the
		/// values of the adjustment in flight. DoEnd copies current into previous once an
		/// ImageCommand is recorded.
		/// </summary>
		private ImageParms previousParms, currentParms;
		/// <summary>
		/// True when edits start from the original image. It is set first from whether a before
		/// bitmap was given, then from the Use Original checkbox.
		/// </summary>
		private bool useOriginal = true;
		/// <summary>
		/// This is the backing store for Result. Closing fills it by cloning the After page's photo
		/// bitmap.
		/// </summary>
		private Bitmap newBitmap = null;
		private ContrastManager contrastManager = null;
		private System.Windows.Forms.StatusBar statusBarEditForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel statusBarPanelButton;
		private System.Windows.Forms.ProgressBar progressBarEdit;
		private BrileTor.ExtendedInterface.XPButton xpButtonProgressCancel;
		private ColorEnhanceManager colorEnanceManager = null;
		private NormalizeManager normalizeManager = null;
		private HSVStrectchManager hsvStretchManager = null;
		private UnsharpenMaskManager unsharpMaskManager = null;
		private AutoLevelManager autoLevelManager = null;

		private bool bResetParam = false;
		private BrileTor.ExtendedInterface.XPButton xpButtonAutoContrast;
		private BrileTor.ExtendedInterface.XPButton xpButtonAutoLevel;
		private BrileTor.ExtendedInterface.XPButton xpButtonAutoColor;
		private BrileTor.ExtendedInterface.XPButton xpButtonNormalize;
		private BrileTor.ExtendedInterface.XPButton xpButtonHSVStretch;
		private BrileTor.ExtendedInterface.XPButton xpButtonSharpen;
		private BrileTor.ExtendedInterface.RangeTrackBar rangeTrackBarBrightness;
		private NumericUpDown nudBrightness;
		private NumericUpDown nudContrast;
		private RangeTrackBar rangeTrackBarContrast;
		private RangeTrackBar rangeTrackBarSharpen;
		private NumericUpDown nudBlue;
		private RangeTrackBar rangeTrackBarBlue;
		private RangeTrackBar rangeTrackBarRed;
		private NumericUpDown nudSharpen;
		private NumericUpDown nudGreen;
		private RangeTrackBar rangeTrackBarGreen;
		private NumericUpDown nudRed;
		private bool bFromRange = false;	// to prevent event firing back and forth from trackbar and nud control
		public ShadowParms shadowParms;
		private BrileTor.ExtendedInterface.XPButton xpButtonHelp;

		#endregion

		#region Constructor

		/// <summary>
		/// The before bitmap may be null. In that case editing starts from the original, and the
		/// Use Original checkbox and the Before tab are hidden.
		/// </summary>
		public PhotoEditForm ( System.Drawing.Bitmap original, System.Drawing.Bitmap before ) 
		{

			// Required designer variable.
			InitializeComponent();

			// image_before is optional
			if ( before != null )
			{
				// useOriginal must be decided before InitTabPages and InitializePhotoViewers,
				// because both branch on it.
				useOriginal = false;
				// The checkbox starts unchecked, so setting Checked to false changes nothing and
				// raises no CheckedChanged. The revert handler therefore does not run before the
				// pages exist.
				this.checkBoxUseOriginal.Visible = true;
				this.linkLabelUseOriginal.Visible = true;
				this.checkBoxUseOriginal.Checked = useOriginal;
			}
			else
			{
				// With no separate before image there is nothing to switch to, so the checkbox and
				// its link are both hidden.
				this.checkBoxUseOriginal.Visible = false;
				this.linkLabelUseOriginal.Visible = false;
				useOriginal = true;
			}
			
			// Tabs are rebuilt so the Before page exists only when a separate before image was
			// given. The Before & After tab is selected first.
			InitTabPages();

			// size and position components
			ResizeControls();

			// init command manager
			commandManager = new CommandManager();

			// initialize photoviewers and graphic objects
			InitializePhotoViewers(original, before);

			// Crop and Remove stay disabled until a shape is selected in one of the After viewers.
			xpButtonCrop.Enabled	=	false;	// crop button
			xpButtonDelete.Enabled	= false;	// delete button

			// Each uncheck raises CheckedChanged and runs CropShapeChanged. With no radio checked,
			// that only disables the aspect-ratio combo, so the viewers keep the designer's
			// Undefined tool.
			UncheckAllRadioButtons();			
			comboBoxAspectRatio.Enabled = false;
			
			// init progress components
			xpButtonProgressCancel.Parent = statusBarEditForm;
			// The progress bar and its cancel button are reparented into the status bar, so their
			// positions are relative to it.
			progressBarEdit.Parent = statusBarEditForm;
			// Both stay hidden until DoBegin shows them for a running job. DoEnd hides them again.
			this.xpButtonProgressCancel.Visible = false;
			this.progressBarEdit.Visible = false;
			// This sizes the bar and button to the status bar and places them against the progress
			// panel.
			InitProgressControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer components, such as the image list and tool tip, are released
			// here. The graphic pages, managers and viewers are released in the Closing handler.
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#endregion

		#region Public Properites
		/// <summary>
		/// Assigning a new value disposes the previous bitmap. A caller that keeps an earlier
		/// Result must clone it first.
		/// </summary>
		public System.Drawing.Bitmap Result
		{
			// This is null until Closing stores a clone of the edited photo. The clone is taken
			// only when the close was not cancelled.
			get 
			{
				return newBitmap;
			}
			set 
			{
				if ( newBitmap != null )
					newBitmap.Dispose();
				newBitmap = value;
			}
		}

		/// <summary>
		/// Each page property owns its value. Assigning disposes the old page, so never assign a
		/// page that is still shown or still held by a command. Clone it first.
		/// </summary>
		public override GraphicPage SavedPage
		{
			get 
			{
				return _savedPage;
			}
			set 
			{
				if ( _savedPage != null )
					_savedPage.Dispose();
				_savedPage = value;
			}
		}		

		/// <summary>
		/// This overrides the ProgressForm member, so code that holds this form as a ProgressForm
		/// reaches the same After page.
		/// </summary>
		public override GraphicPage AfterPage
		{
			get 
			{
				return _afterPage;
			}
			// Setting the After page also rebinds both After viewers, so they never keep showing
			// the disposed page.
			set 
			{
				if ( _afterPage != null )
					_afterPage.Dispose();
				_afterPage = value;
				photoViewerAfter.SetPage(_afterPage);
				photoViewerBAAfter.SetPage(_afterPage);
			}
		}

		/// <summary>
		/// Unlike SavedPage and AfterPage, this is not an override. The Before viewer is bound to
		/// it only in InitializePhotoViewers.
		/// </summary>
		public GraphicPage BeforePage
		{
			get 
			{
				return _beforePage;
			}
			set 
			{
				if ( _beforePage != null )
					_beforePage.Dispose();
				_beforePage = value;
			}
		}

		/// <summary>
		/// This is built once from the original bitmap. The Original viewer shows this same
		/// instance, and so does the left Before &amp; After viewer while useOriginal is true.
		/// </summary>
		public GraphicPage OriginalPage
		{
			get 
			{
				return _originalPage;
			}
			set 
			{
				if ( _originalPage != null )
					_originalPage.Dispose();
				_originalPage = value;
			}
		}
		#endregion
		
		#region Private Init Methods
		/// <summary>
		/// This runs from the constructor and on every resize, because the spring-sized progress
		/// panel changes width with the status bar.
		/// </summary>
		private void InitProgressControls()
		{
			// The bar fills the progress panel exactly, and both controls take the full status-bar
			// height. For example, a 22-high status bar gives a 22-high bar and button.
			progressBarEdit.Width = this.statusBarPanelProgress.Width;
			progressBarEdit.Height = this.statusBarEditForm.Height;
			this.xpButtonProgressCancel.Height = this.statusBarEditForm.Height;

			progressBarEdit.Location = new Point(0, 0);
			// The cancel button sits just right of the progress panel. For example, a 656-wide
			// panel puts it at x = status bar X + 656.
			xpButtonProgressCancel.Location = new Point ( this.statusBarEditForm.Location.X + this.statusBarPanelProgress.Width, 0 );
		}

		private void UncheckAllRadioButtons()
		{
			this.radioButtonCircle.Checked	=	
				this.radioButtonEllipse.Checked	=
				this.radioButtonFreeHand.Checked	=	
				this.radioButtonPolygon.Checked	=	
				this.radioButtonRectangle.Checked	=	
				this.radioButtonSelect.Checked	=	false;
		} 
		
		private void InitializePhotoViewers(System.Drawing.Bitmap originalImage, System.Drawing.Bitmap beforeImage)
		{
			try
			{
				// All viewers start fitted to their panels. The Before viewer is set separately
				// below, and only when it has a page.
				photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;

				// set original page
				GraphicLayer gLayer;
				GraphicPage clonePage;
				GraphicImage gImage;

				// Each page holds the photo on layer 0 as a single image object in an inactive
				// layer, so the drawing tools cannot select or move the photo itself.
				GraphicPage newPage = new GraphicPage(new System.Drawing.RectangleF ( new PointF(0,0), new SizeF(originalImage.Width, originalImage.Height) ) );
				// The page rectangle equals the bitmap's pixel size, so page coordinates match
				// image pixels. A 3000 x 2000 photo gives a 3000 x 2000 page.
				gImage = new GraphicImage ( originalImage); 
				gLayer = new GraphicLayer();
				gLayer.IsActive	=	false;
				gLayer.AddObject (gImage);
				newPage.AddLayer( gLayer );
				// Assigning through the property would dispose an earlier page, but the field is
				// still null at this point.
				OriginalPage = newPage;
				photoViewerOriginal.Page = OriginalPage;

				// set before page
				if (useOriginal)
				{
					// Without a separate before image, the left Before & After viewer shows the
					// Original page itself, not a copy.
					photoViewerBABefore.Page = OriginalPage;
					// The clone, not the shown source page, becomes the start of the editable
					// pages, so edits never alter what the Original and Before views display.
					clonePage = (GraphicPage)this.OriginalPage.Clone();
				}
				else
				{
					GraphicPage newPage2 = new GraphicPage(new RectangleF( new PointF(0,0), new SizeF(beforeImage.Width, beforeImage.Height) ) );
					gImage = new GraphicImage ( beforeImage); 
					gLayer = new GraphicLayer();
					gLayer.IsActive	=	false;
					gLayer.AddObject (gImage);
					newPage2.AddLayer( gLayer );

					BeforePage = newPage2;
					// The Before viewer is configured only in this branch, because the Before tab
					// exists only when a before bitmap was given.
					photoViewerBefore.Page = BeforePage;
					photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;

					photoViewerBABefore.Page = BeforePage;
					clonePage = (GraphicPage)this.BeforePage.Clone();
				}

				// build saved page
				gLayer = new GraphicLayer();
				// The clone carries only the photo layer at index 0, so this new shape layer lands
				// at index 1. That is why ActiveLayerNumber is set to 1 next.
				gLayer.IsActive	=	true;
				clonePage.AddLayer ( gLayer );
				clonePage.ActiveLayerNumber = 1;
				// Saved and After are separate clones, so drawing on the After page never alters
				// the committed Saved state.
				SavedPage = clonePage;

				// build after page
				this.AfterPage = (GraphicPage) this.SavedPage.Clone();
			}
			catch (System.Exception ee)
			{
				// A failure is only logged. The form then opens with whichever pages were built
				// before the exception.
				this.LoggingError("PhotoEditForm:InitializePhotoViewers - " + ee.ToString() );
			}
		}

		/// <summary>
		/// This rebuilds the Saved and After pages from whichever source useOriginal selects, then
		/// clears undo history and slider values. No edit survives a revert.
		/// </summary>
		private void RevertPhotoViewers()
		{
			try
			{
				GraphicPage pageClone;
				GraphicPage pageSaveClone;

				// reset after
				if ( useOriginal )
				{
					// Two independent clones are needed, because Saved and After each own their
					// page and dispose it when replaced.
					pageClone = (GraphicPage)this.OriginalPage.Clone();
					pageSaveClone = (GraphicPage)this.OriginalPage.Clone();
				}
				else
				{
					pageClone = (GraphicPage)this.BeforePage.Clone();
					pageSaveClone = (GraphicPage)this.BeforePage.Clone();
				}

				// add blank layer on page
				GraphicLayer gLayer = new GraphicLayer();
				gLayer.IsActive	=	true;
				pageClone.AddLayer ( gLayer );
				pageClone.ActiveLayerNumber = 1;

				// add blank layer on page saved
				GraphicLayer gLayer2 = new GraphicLayer();
				gLayer2.IsActive	=	true;
				pageSaveClone.AddLayer ( gLayer2 );
				pageSaveClone.ActiveLayerNumber = 1;

				// build saved page
				this.SavedPage = pageSaveClone;

				// build after page
				this.AfterPage = pageClone;

				// set display mode
				photoViewerAfter.DisplayMode = DisplayMode.ZoomFit;
				// Zoom returns to Zoom Fit along with the image. The shared rotation value is left
				// as it was.
				photoViewerBAAfter.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBABefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerBefore.DisplayMode = DisplayMode.ZoomFit;
				photoViewerOriginal.DisplayMode = DisplayMode.ZoomFit;

				// set control states
				this.xpButtonOk.Enabled = false;
				// Ok is disabled here. The Use Original handler turns it back on after calling
				// this method.
				this.xpButtonRedo.Enabled = false;
				this.xpButtonRevert.Enabled = false;
				this.xpButtonUndo.Enabled = false;

				// clear command manager
				this.commandManager.Clear();

				// reset trackbars
				ResetImageParms();

				RefreshActivePanels();
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:RevertPhotoViewers - " + ex.ToString() );
			}
		}

		#endregion

		#region Private Methods
		
		/// <summary>
		/// This applies the zoom combo's choice to all five viewers, then repaints the tab in view.
		/// </summary>
		private void ViewZoom()
		{
			try
			{
				// set display mode
				photoViewerAfter.DisplayMode = DisplayMode.Actual;
				photoViewerBAAfter.DisplayMode = DisplayMode.Actual;
				photoViewerBABefore.DisplayMode = DisplayMode.Actual;
				photoViewerBefore.DisplayMode = DisplayMode.Actual;
				photoViewerOriginal.DisplayMode = DisplayMode.Actual;

				// All viewers are first switched to a factor-based mode and then overridden for
				// the three named modes. The percentage entries therefore only set ZoomFactor.
				switch ( (ZoomLevel) this.comboBoxZoom.SelectedIndex )
				{
					// If no item is selected, SelectedIndex is -1 and no case matches. The viewers
					// then stay in Actual mode at their current factors.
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

					// Percentages become plain factors, so 25% gives 0.25 and 500% gives 5.0.
					case ZoomLevel.Zoom_25:
						photoViewerAfter.ZoomFactor = (float) 0.25;
						photoViewerBAAfter.ZoomFactor = (float) 0.25;
						photoViewerBABefore.ZoomFactor = (float) 0.25;
						photoViewerBefore.ZoomFactor = (float) 0.25;
						photoViewerOriginal.ZoomFactor = (float) 0.25;
						break;

					case ZoomLevel.Zoom_50:
						photoViewerAfter.ZoomFactor = (float) 0.5;
						photoViewerBAAfter.ZoomFactor = (float) 0.5;
						photoViewerBABefore.ZoomFactor = (float) 0.5;
						photoViewerBefore.ZoomFactor = (float) 0.5;
						photoViewerOriginal.ZoomFactor = (float) 0.5;
						break;

					case ZoomLevel.Zoom_100:
						photoViewerAfter.ZoomFactor = (float) 1.0;
						photoViewerBAAfter.ZoomFactor = (float) 1.0;
						photoViewerBABefore.ZoomFactor = (float) 1.0;
						photoViewerBefore.ZoomFactor = (float) 1.0;
						photoViewerOriginal.ZoomFactor = (float) 1.0;
						break;

					case ZoomLevel.Zoom_150:
						photoViewerAfter.ZoomFactor = (float) 1.5;
						photoViewerBAAfter.ZoomFactor = (float) 1.5;
						photoViewerBABefore.ZoomFactor = (float) 1.5;
						photoViewerBefore.ZoomFactor = (float) 1.5;
						photoViewerOriginal.ZoomFactor = (float) 1.5;
						break;

					case ZoomLevel.Zoom_200:
						photoViewerAfter.ZoomFactor = (float) 2.0;
						photoViewerBAAfter.ZoomFactor = (float) 2.0;
						photoViewerBABefore.ZoomFactor = (float) 2.0;
						photoViewerBefore.ZoomFactor = (float) 2.0;
						photoViewerOriginal.ZoomFactor = (float) 2.0;
						break;

					case ZoomLevel.Zoom_300:
						photoViewerAfter.ZoomFactor = (float) 3.0;
						photoViewerBAAfter.ZoomFactor = (float) 3.0;
						photoViewerBABefore.ZoomFactor = (float) 3.0;
						photoViewerBefore.ZoomFactor = (float) 3.0;
						photoViewerOriginal.ZoomFactor = (float) 3.0;
						break;

					case ZoomLevel.Zoom_500:
						photoViewerAfter.ZoomFactor = (float) 5.0;
						photoViewerBAAfter.ZoomFactor = (float) 5.0;
						photoViewerBABefore.ZoomFactor = (float) 5.0;
						photoViewerBefore.ZoomFactor = (float) 5.0;
						photoViewerOriginal.ZoomFactor = (float) 5.0;
						break;
				}

				RefreshActivePanels();
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:ViewZoom - " + ex.ToString() );
			}
		}

		/// <summary>
		/// Zoom in and out step by 0.1 from each viewer's current factor. For example, 1.0 becomes
		/// 1.1 after zooming in, or 0.9 after zooming out.
		/// </summary>
		private void ZoomPhotoViewers ( bool bZoomIn )
		{
			try
			{
				// set display mode
				photoViewerAfter.DisplayMode = DisplayMode.Actual;
				photoViewerBAAfter.DisplayMode = DisplayMode.Actual;
				photoViewerBABefore.DisplayMode = DisplayMode.Actual;
				photoViewerBefore.DisplayMode = DisplayMode.Actual;
				photoViewerOriginal.DisplayMode = DisplayMode.Actual;

				// All five factors move together, so the side-by-side viewers keep the same scale.
				if ( bZoomIn )
				{
					photoViewerAfter.ZoomFactor = photoViewerAfter.ZoomFactor + (float) .1;
					photoViewerBAAfter.ZoomFactor = photoViewerBAAfter.ZoomFactor + (float) .1;
					photoViewerBABefore.ZoomFactor = photoViewerBABefore.ZoomFactor + (float) .1;
					photoViewerBefore.ZoomFactor = photoViewerBefore.ZoomFactor + (float) .1;
					photoViewerOriginal.ZoomFactor = photoViewerOriginal.ZoomFactor + (float) .1;
				}
				else
				{
					photoViewerAfter.ZoomFactor = photoViewerAfter.ZoomFactor - (float) .1;
					photoViewerBAAfter.ZoomFactor = photoViewerBAAfter.ZoomFactor - (float) .1;
					photoViewerBABefore.ZoomFactor = photoViewerBABefore.ZoomFactor - (float) .1;
					photoViewerBefore.ZoomFactor = photoViewerBefore.ZoomFactor - (float) .1;
					photoViewerOriginal.ZoomFactor = photoViewerOriginal.ZoomFactor - (float) .1;
				}

				RefreshActivePanels();
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:ZoomPhotoViewers - " + ex.ToString() );
			}
		}

		private void RotatePhotoViewers()
		{
			try
			{
				// Rotation cycles 0, 90, 180, 270, then back to 0. It is applied to every viewer,
				// so the side-by-side views stay aligned.
				rotation = rotation + 90.0f;
				rotation = rotation % 360;
				photoViewerAfter.Rotation = rotation;
				photoViewerBAAfter.Rotation = rotation;
				photoViewerBABefore.Rotation = rotation;
				photoViewerBefore.Rotation = rotation;
				photoViewerOriginal.Rotation = rotation;

				RefreshActivePanels();
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:RotatePhotoViewers - " + ex.ToString() );
			}
		}
		
		/// <summary>
		/// Invalidate(true) also repaints child controls, which reaches the viewer inside the tab's
		/// panel. Tabs not in view repaint when they are next shown.
		/// </summary>
		private void RefreshActivePanels()
		{
			// Force refresh the preview panels.
			if (this.tabControlEditPhoto.SelectedTab == this.tabPageAfter)
				this.tabPageAfter.Invalidate ( true );
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBefore)
				this.tabPageBefore.Invalidate ( true );
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageBeforeAfter)
				this.tabPageBeforeAfter.Invalidate ( true );
			else if (this.tabControlEditPhoto.SelectedTab == this.tabPageOriginal)
				this.tabPageOriginal.Invalidate ( true );
		}
		
		/// <summary>
		/// This repaints the whole form and its children, under the same lock on this form that
		/// AdjustImage and the auto-fix handlers take.
		/// </summary>
		private void UpdatePreviewPans()
		{
			try
			{
				lock ( this )
				{
					base.Invalidate(true);
				}
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:UpdatePreviewPans - " + ex.ToString() );
			}
		}

		/// <summary>
		/// This works like the overload above but limits the repaint to rect, which is given in
		/// form client coordinates.
		/// </summary>
		private void UpdatePreviewPans(System.Drawing.Rectangle rect)
		{
			// Update specific rectangle on the pans.
			try
			{
				lock ( this )
				{
					base.Invalidate(rect, true);
				}
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:UpdatePreviewPans2 - " + ex.ToString() );
			}
		} 
		
		#region Private Init Methods

		/// <summary>
		/// Clearing and re-adding in order gives Original, then Before when used, then After, then
		/// Before &amp; After. The Before page is left out of the control, not merely hidden.
		/// </summary>
		private void InitTabPages()
		{
			this.SuspendLayout();

			tabControlEditPhoto.TabPages.Clear();
			tabControlEditPhoto.TabPages.Add(tabPageOriginal);
			if (!useOriginal)
				tabControlEditPhoto.TabPages.Add(tabPageBefore);
			tabControlEditPhoto.TabPages.Add(tabPageAfter);
			tabControlEditPhoto.TabPages.Add(tabPageBeforeAfter);
			tabControlEditPhoto.SelectedTab = tabPageBeforeAfter;

			// The three tool panels sit at the same spot in the right group box, so this picks
			// General as the one in view at start.
			panelAddShadow.Visible = false;
			panelGeneral.Visible = true;
			panelReShape.Visible = false;

			this.ResumeLayout();
		}
		#endregion

		#endregion
		
		#region Private Image Parms Methods

		/// <summary>
		/// This returns every box and slider to its neutral value: 0 for brightness, contrast and
		/// sharpen, and a gamma of 1.0 for each channel.
		/// </summary>
		private void ResetImageParms()
		{
			try
			{
				this.SuspendLayout();
				// While this flag is set, the nud handlers return without adjusting the image.
				// This lets every control be reset in one pass.
				this.bResetParam = true;

				// brightness
				this.nudBrightness.Value = 0;
				// RangeMinimum is the marker the user drags. The nud handlers and both reset
				// methods treat it as the slider's value.
				this.rangeTrackBarBrightness.RangeMinimum = 0;

				// contrast
				this.nudContrast.Value = 0;
				this.rangeTrackBarContrast.RangeMinimum = 0;

				// sharpen
				this.nudSharpen.Value = 0;
				this.rangeTrackBarSharpen.RangeMinimum = 0;

				// gamma red
				this.nudRed.Value = 1;
				// The trackbar value 10 corresponds to a gamma of 1.0, matching the nud value set
				// just above.
				this.rangeTrackBarRed.RangeMinimum = 10;

				// gamma green
				this.nudGreen.Value = 1;
				this.rangeTrackBarGreen.RangeMinimum = 10;

				// gamma blue
				this.nudBlue.Value = 1;
				this.rangeTrackBarBlue.RangeMinimum = 10;

				// The flag is cleared only on the success path. If a setter throws, the catch
				// leaves it set, and later nud changes are ignored.
				this.bResetParam = false;
				this.ResumeLayout();
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:ResetImageParms - " + ex.ToString() );
			}
		}

		/// <summary>
		/// This loads a stored parameter set into the controls. Undo, redo and the progress Cancel
		/// button use it.
		/// </summary>
		private void ResetImageParms(ImageParms parms)
		{
			try
			{
				this.SuspendLayout();
				// The guard is raised before previousParms is captured below, so capturing and
				// rewriting the controls starts no adjustment. previousParms ends up holding the
				// values shown just before this call.
				this.bResetParam = true;

				// save previous parms
				previousParms = this.BuildImageParms ();
				
				// brightness
				this.nudBrightness.Value = parms.Brightness;

				// contrast
				this.nudContrast.Value = parms.Contrast;

				// sharpen
				this.nudSharpen.Value = parms.Sharpen;

				// gamma red
				this.nudRed.Value = (decimal) parms.Red;

				// gamma green
				this.nudGreen.Value = (decimal) parms.Green;

				// gamma blue
				this.nudBlue.Value = (decimal) parms.Blue;

				// track bars
				this.rangeTrackBarBrightness.RangeMinimum = parms.Brightness;
				this.rangeTrackBarContrast.RangeMinimum = parms.Contrast;
				this.rangeTrackBarSharpen.RangeMinimum = parms.Sharpen;
				// Gamma is stored as a double and shown on the trackbar multiplied by 10. For
				// example, Red 1.2 gives 12.
				this.rangeTrackBarRed.RangeMinimum = (int) (parms.Red * 10);
				this.rangeTrackBarGreen.RangeMinimum = (int) (parms.Green * 10);
				this.rangeTrackBarBlue.RangeMinimum = (int) (parms.Blue * 10);

				this.bResetParam = false;

				this.ResumeLayout();
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:ResetImageParms2 - " + ex.ToString() );
			}
		}

		/// <summary>
		/// It reads the six boxes, not the trackbars. Gamma keeps its decimal value as a double, so
		/// 1.5 stays 1.5, while the other three are cast to int. It returns null only if reading a
		/// control throws, after logging.
		/// </summary>
		private ImageParms BuildImageParms()
		{
			try
			{
				ImageParms parms = new ImageParms();

				parms.Brightness = (int) this.nudBrightness.Value;
				parms.Contrast = (int) this.nudContrast.Value;
				parms.Sharpen = (int) this.nudSharpen.Value;
				parms.Red = (double) this.nudRed.Value;
				parms.Green = (double) this.nudGreen.Value;
				parms.Blue = (double) this.nudBlue.Value;

				return parms;
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:BuildImageParms - " + ex.ToString() );
			}	

			return null;
		}

		#endregion

		#region Private Size & Postion Methods

		/// <summary>
		/// The right column is fixed at 250 and the left takes the rest. The bottom buttons are
		/// laid out leftward from the group's right edge: Help at width-110, Cancel at width-210,
		/// Ok at width-310.
		/// </summary>
		private void ResizeControls()
		{
			// Resize bottom groupxbox controls
			int height = this.Height - 100;			
			// Both side groups get the form height minus the 100 given to the bottom group. A
			// 700-high form gives them 600 each.
			this.groupBoxBottom.Height = 100;
			this.groupBoxLeft.Height = height;
			this.groupBoxRight.Height = height;
			this.groupBoxLeft.Width = this.Width - 250;
			this.groupBoxRight.Width = 250;
			
			// set bottom buttons at their locations
			int top = this.xpButtonCancel.Location.Y;
			this.xpButtonHelp.Location  = new Point( this.groupBoxBottom.Width - 110, top);
			this.xpButtonCancel.Location  = new Point( this.groupBoxBottom.Width - 165 - 45, top);
			this.xpButtonOk.Location = new Point( this.groupBoxBottom.Width - 220 - 90, top);
			
			// resize before after controls
			// Resize before
			int width = (this.tabControlEditPhoto.Width - this.splitterBeforeAfter.Width ) / 2;
			this.groupBoxBeforeAfterLeft.Width = width;
			this.groupBoxBeforeAfterRight.Width = width;
		}

		#endregion
		/// <summary>
		/// This runs after every command is executed, undone or redone, and when the form loads, so
		/// the buttons always follow the history.
		/// </summary>
		private void CheckUndoRedoStatus()
		{
			// Ok and Revert are enabled only when there is something to undo, so the dialog cannot
			// return an unchanged picture through Ok.
			this.xpButtonRedo.Enabled = this.commandManager.Redoable;
			this.xpButtonUndo.Enabled = this.commandManager.Undoable;
			this.xpButtonOk.Enabled = this.commandManager.Undoable;
			this.xpButtonRevert.Enabled = this.commandManager.Undoable;
		}

		/// <summary>
		/// RGBManager receives both parameter sets and applies the change from previousParms to
		/// currentParms. currentParms is kept for DoEnd, which promotes it to the baseline.
		/// </summary>
		private void AdjustImage()
		{
			RGBManager manager = null;
			try
			{
				// The lock on this form serialises the adjustment with the auto-fix handlers and
				// UpdatePreviewPans, which all lock the same object.
				lock ( this )
				{
					// build image parms
					this.currentParms = this.BuildImageParms();

					manager = new RGBManager(this);
					manager.RGB ( currentParms, previousParms );
				}
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:AdjustImage - " + ex.ToString() );
			}
			finally
			{
				// A fresh manager is created for each adjustment and always disposed, even if RGB
				// throws.
				if ( manager != null )
					manager.Dispose();
			}
		}

		/// <summary>
		/// DoBegin passes false and DoEnd passes true. Passing true turns on Ok, Undo, Redo and
		/// Revert whatever the history holds, so DoEnd then calls CheckUndoRedoStatus to correct
		/// them.
		/// </summary>
		private void ResetButtonStates(bool bEnable)
		{
			this.xpButtonCancel.Enabled = bEnable;
			this.xpButtonOk.Enabled = bEnable;
			this.xpButtonRedo.Enabled = bEnable;
			this.xpButtonRevert.Enabled = bEnable;
			this.xpButtonRotate.Enabled = bEnable;
			this.xpButtonUndo.Enabled = bEnable;
			this.xpButtonZoomFit.Enabled = bEnable;
			this.xpButtonZoomIn.Enabled = bEnable;
			this.xpButtonZoomOut.Enabled = bEnable;
			// The tool panels' own controls, such as the sliders, auto-fix and crop buttons, are
			// not touched here.
			this.comboBoxZoom.Enabled = bEnable;
		}
		#region Event Handlers

		private void toolBarEditPhoto_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			this.SuspendLayout();

			// hide all dialogs
			this.panelAddShadow.Visible = false;
			panelGeneral.Visible = false;
			panelReShape.Visible	= false;

			// Only one tool panel is visible at a time. All panels are hidden first, then the
			// chosen one is shown.
			if ( e.Button == this.toolBarButtonGeneral )
			{
				this.panelGeneral.Visible = true;
			}
			else if ( e.Button == this.toolBarButtonShadow )
			{
				this.panelAddShadow.Visible = true;
			}
			else if ( e.Button ==  this.toolBarButtonCrop )
			{
				// Opening the crop panel always starts with no tool chosen and with Crop and
				// Remove disabled.
				panelReShape.Visible	= true;

				// clear fields
				UncheckAllRadioButtons ();			
				this.comboBoxAspectRatio.Enabled	=	false;
				this.xpButtonCrop.Enabled = false;	// crop button
				this.xpButtonDelete.Enabled = false;	// delete button
			}
			else if ( e.Button == this.toolBarButtonRedEye )
			{
			}

			this.ResumeLayout();
		}

		private void PhotoEditForm_Load(object sender, System.EventArgs e)
		{
			// The initial slider values become the baseline for the first RGB adjustment.
			previousParms = BuildImageParms ();
			// With the history still empty, this disables Ok, Undo, Redo and Revert.
			CheckUndoRedoStatus();
		}


		/// <summary>
		/// Every resize reruns the fixed-width layout and repositions the progress bar and its
		/// cancel button.
		/// </summary>
		private void PhotoEditForm_Resize(object sender, System.EventArgs e)
		{
			ResizeControls();
			
			// Set progress bar and cancel button.
			this.InitProgressControls();
		}

		/// <summary>
		/// The result is copied out of layer 0 before the pages are disposed below. Once that
		/// happens the image object and its bitmap are no longer usable.
		/// </summary>
		private void PhotoEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A cancelled close keeps the form open but still runs the disposal below.
			if ( !e.Cancel && this.AfterPage != null )
			{
				// The photo is expected as object 0 on layer 0, the layout InitializePhotoViewers
				// builds. The cast to GraphicImage relies on that.
				GraphicLayer layConvas = this.AfterPage.GetLayerAt(0);
				GraphicImage imageObj = (GraphicImage)layConvas.GetObjectAt(0);

				newBitmap = (Bitmap) imageObj.Bitmap.Clone();
			}

			// free resources
			if ( _afterPage != null )
			{
				// Each field is nulled after disposal, so the page getters return null rather than
				// a disposed page.
				_afterPage.Dispose();
				_afterPage = null;
			}
			
			if ( _beforePage != null )
			{
				_beforePage.Dispose();
				_beforePage = null;
			}

			if ( _originalPage != null )
			{
				_originalPage.Dispose();
				_originalPage = null;
			}

			if ( _savedPage != null )
			{
				_savedPage.Dispose();
				_savedPage = null;
			}

			// The managers are created lazily on first use, so each may still be null here.
			if ( commandManager != null )
				commandManager.Dispose();

			if ( contrastManager != null )
				contrastManager.Dispose();

			if ( normalizeManager != null )
				normalizeManager.Dispose();

			if ( colorEnanceManager != null )
				colorEnanceManager.Dispose();

			if ( hsvStretchManager	!= null	)
				hsvStretchManager.Dispose();

			if ( unsharpMaskManager != null )
				unsharpMaskManager.Dispose();

			if ( autoLevelManager != null )
				autoLevelManager.Dispose();

			// dispose those photo viewers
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
		/// Dragging any of the three splitters reruns the same fixed layout as a resize.
		/// </summary>
		private void splitterHorizontal_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			this.ResizeControls();
		}

		private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			this.ResizeControls();
		}
			
		private void splitterBeforeAfter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			this.ResizeControls();
		}
		#endregion

		#region Overrided Methods

		/// <summary>
		/// The text is stored as TitleRoot, which UpdateStatusText puts in front of the progress
		/// percentage. The caption itself is not changed here.
		/// </summary>
		protected override void DoSetText( string text )
		{
			base.TitleRoot = text;;
		}

		protected override void DoShowForm(object doc)
		{
		}

		protected override void DoShowPreview(object doc)
		{
		}

		/// <summary>
		/// This sets the bar to the absolute value val and refreshes the title percentage, the same
		/// as DoStepTo. val must lie within the range set by DoSetRange, or ProgressBar throws.
		/// </summary>
		protected override void DoIncrement(int val)
		{
			this.progressBarEdit.Value = val;
			this.UpdateStatusText ( val );
		}

		protected override void DoStepTo(int val)
		{
			this.progressBarEdit.Value = val;
			this.UpdateStatusText ( val );
		}

		/// <summary>
		/// This calls the DoBegin and DoSetRange overrides here, so the progress bar is
		/// shown first and then given its range.
		/// </summary>
		protected override void DoBegin(int minimum, int maximum)
		{
			this.DoBegin ();
			this.DoSetRange ( minimum, maximum );
		}

		/// <summary>
		/// Disables navigation, zoom and the dialog buttons while a worker runs, so pages are not
		/// swapped or disposed underneath it.
		/// </summary>
		protected override void DoBegin()
		{
			this.progressBarEdit.Visible = true;
			this.xpButtonProgressCancel.Visible = true;
			ResetButtonStates ( false );
		}

		/// <summary>
		/// Value is reset to the minimum, so a bar reused from an earlier job starts empty.
		/// </summary>
		protected override void DoSetRange(int minimum, int maximum)
		{
			this.progressBarEdit.Minimum = minimum;
			this.progressBarEdit.Maximum = maximum;
			this.progressBarEdit.Value = minimum;
		}

		protected override void DoEnd()
		{
			// This runs when background processing ends, whether it finished or was aborted. It
			// restores the controls that DoBegin disabled.
			base.IsThreadRunning	=	false;
			// The title goes back to the fixed caption, dropping the percentage that
			// UpdateStatusText added.
			this.progressBarEdit.Visible = false;
			this.xpButtonProgressCancel.Visible = false;
			this.Text = "Edit Photo";

			// apply change to after page
			if ( base.EditCommand != null )
			{
				// cache the command
				this.commandManager.ExecuteCommand(base.EditCommand);

				// An ImageCommand comes from the slider adjustments. Those are applied relative to
				// Saved page, so only the baseline parameters move forward. Every other command
				// bakes its result into a new Saved page.
				if ( base.EditCommand is ImageCommand )
				{
					// After a slider edit commits, the values just applied become the baseline
					// that the next RGB call compares against.
					this.previousParms = this.currentParms;
				}
				else
				{	
					// save edited image
					this.SavedPage = (GraphicPage) this.AfterPage.Clone();

					// disable control buttons
					if ( base.EditCommand is HSVStretchCommand )
					{
						this.xpButtonHSVStretch.Enabled = false;
					}
					else if ( base.EditCommand is AutoContrastCommand )
					{
						this.xpButtonAutoContrast.Enabled = false;
					}
					else if ( base.EditCommand is ColorEnhanceCommand )
					{
						this.xpButtonAutoColor.Enabled = false;
					}
					else if ( base.EditCommand is NormalizeCommand )
					{
						this.xpButtonNormalize.Enabled = false;
					}
					else if ( base.EditCommand is LevelCommand )
					{
						this.xpButtonAutoLevel.Enabled = false;
					}
				}
			}

			// enable control buttons
			this.ResetButtonStates ( true );

			// check undo redo status
			CheckUndoRedoStatus();

			// Invalidate 'panelBAAfter' and 'panelAfter'. Needed when edit occurs after undo or redo is invoked.
			this.panelBAAfter.Invalidate ( true );
			this.panelAfter.Invalidate ( true );
		}

		protected override void DoPreviewEnd()
		{

		}

		/// <summary>
		/// DoIncrement and DoStepTo call this after moving the bar, so the title shows the bar's
		/// current position. The integer division truncates, so Value 2 of a 0..3 range shows 66%.
		/// </summary>
		protected override void UpdateStatusText(int count)
		{
			// The percentage is computed from the bar's range. For example, Minimum 0, Maximum 200
			// and Value 50 give 50 * 100 / 200 = 25% in the title.
			this.Text = base.TitleRoot + String.Format(" - {0}% complete", ( ( this.progressBarEdit.Value * 100 ) / ( this.progressBarEdit.Maximum - this.progressBarEdit.Minimum ) ) );
		}

		#endregion

		#region Event Handlers

		private void xpButtonUndo_Click(object sender, System.EventArgs e)
		{
			// A null result leaves the pages, controls and buttons unchanged.
			UndoableCommand command =	(UndoableCommand)	commandManager.Undo();
			if ( command != null )
			{
				// A command of a type not listed below leaves the Saved page and the buttons as
				// they are. Only the After page is replaced.
				if ( command is ImageCommand )
				{
					ImageCommand imageCommand = (ImageCommand) command;
					ResetImageParms ( imageCommand.PreviousParms );
					// Re-cloning the Saved page makes the next slider change start from the undone
					// image. ResetImageParms above restores the controls to the values that were
					// in force before this command.
					this.SavedPage = (GraphicPage) command.Page.Clone();				
				}
					
				else if ( command is CropCommand )
				{
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
					
				else if ( command is ColorEnhanceCommand )
				{
					this.xpButtonAutoColor.Enabled = true; 
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}					
				else if ( command is HSVStretchCommand )
				{
					this.xpButtonHSVStretch.Enabled = true;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}					
				else if ( command is NormalizeCommand )
				{
					this.xpButtonNormalize.Enabled = true;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
					
				else if ( command is AutoContrastCommand )
				{
					this.xpButtonAutoContrast.Enabled = true;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
					
				else if ( command is LevelCommand )
				{
					this.xpButtonAutoLevel.Enabled = true;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}

				// The After page is replaced by a clone rather than the command's own page. The
				// AfterPage setter disposes whatever it held, and the command must keep its page
				// intact for later undo and redo.
				this.AfterPage = (GraphicPage) command.Page.Clone();

				// update controls
				CheckUndoRedoStatus();

				// Both After panels are repainted directly, because the change shows in two places
				// and only one of them may be on the tab in view.
				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
			}
		}

		private void xpButtonRedo_Click(object sender, System.EventArgs e)
		{
			// Redo follows the same pattern as Undo, but it loads the command's CurrentParms into
			// the controls and disables the one-shot fix buttons again.
			UndoableCommand command =	(UndoableCommand)	commandManager.Redo();
			if ( command != null )
			{
				if ( command is ImageCommand )
				{
					ImageCommand imageCommand = (ImageCommand) command;
					// Redo restores both parameter sets. previousParms must equal what the image
					// looked like before this command, so the next RGB adjustment starts from the
					// right baseline.
					previousParms = imageCommand.PreviousParms;
					ResetImageParms ( imageCommand.CurrentParms );
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
					
				else if ( command is CropCommand )
				{
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				else if ( command is ColorEnhanceCommand )
				{
					// Each one-shot auto fix is disabled while its result is applied, and
					// re-enabled on undo. Redo therefore disables it again to keep the button in
					// step with the image.
					this.xpButtonAutoColor.Enabled = false; 
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}					
				else if ( command is HSVStretchCommand )
				{
					this.xpButtonHSVStretch.Enabled = false;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}					
				else if ( command is NormalizeCommand )
				{
					this.xpButtonNormalize.Enabled = false;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
					
				else if ( command is AutoContrastCommand )
				{
					this.xpButtonAutoContrast.Enabled = false;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
					
				else if ( command is LevelCommand )
				{
					this.xpButtonAutoLevel.Enabled = false;
					this.SavedPage = (GraphicPage) command.Page.Clone();
				}
				this.AfterPage = (GraphicPage) command.Page.Clone();

				// update controls
				CheckUndoRedoStatus();

				this.panelAfter.Invalidate(true);
				this.panelBAAfter.Invalidate(true);
			}			
		}

		private void xpButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers(true);
		}

		private void xpButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			ZoomPhotoViewers ( false );
		}

		private void xpButtonRotate_Click(object sender, System.EventArgs e)
		{
			this.RotatePhotoViewers();
		}

		private void xpButtonZoomFit_Click(object sender, System.EventArgs e)
		{
			// Setting the index also raises SelectedIndexChanged, so ViewZoom may run twice here,
			// both times with the same result.
			this.comboBoxZoom.SelectedIndex = 0;

			this.ViewZoom();
		}

		private void xpButtonRevert_Click(object sender, System.EventArgs e)
		{
			RevertPhotoViewers();
		}

		private float CalculateAspectRatio()
		{
			// -1 is returned for No Restriction and any unmatched index. The viewers use this
			// value as their width/height ratio.
			float fAspectRatio = -1.0f;
			AspectRatio aspectRatio	=	(AspectRatio)	this.comboBoxAspectRatio.SelectedIndex;

			switch ( aspectRatio )
			{
				case AspectRatio.AsPhoto:
					// As Photo follows the current After page, so after a crop it reflects the
					// cropped size. For example, 3000 x 2000 gives 1.5.
					fAspectRatio	=	(float)	this.AfterPage.Width/ (float) this.AfterPage.Height;
					break;

				case AspectRatio.DVD_3x4:
					// Ratios are width divided by height. Landscape 4x6 gives 6/4 = 1.5, and
					// Portrait 4x6 gives 4/6 ≈ 0.667.
					fAspectRatio	=	(float) 4/ (float) 3;
					break;

				case AspectRatio.Landscape_4x6:
					fAspectRatio	=	(float) 6/ (float) 4;
					break;

				case AspectRatio.Landscape_5x7:
					// Landscape 5x7 gives 7 / 5 = 1.4, and Landscape 8x10 gives 10 / 8 = 1.25.
					fAspectRatio	=	(float) 7/ (float) 5;
					break;

				case AspectRatio.Landscape_8x10:
					fAspectRatio	=	(float) 10/ (float) 8;
					break;

				case AspectRatio.Portrait_4x6:
					fAspectRatio	=	(float) 4/ (float) 6;
					break;

				case AspectRatio.Portrait_5x7:
					fAspectRatio	=	(float) 5/ (float) 7;
					break;

				case AspectRatio.Portrait_8x10:
					// Portrait 8x10 gives 8 / 10 = 0.8, the inverse of its landscape ratio of
					// 1.25.
					fAspectRatio	=	 (float) 8/ (float) 10;
					break;

				case AspectRatio.Square:
					fAspectRatio	=	1.0f;
					break;
			}

			return fAspectRatio;
		}

		/// <summary>
		/// The drawing tool is set only on the viewer of the tab in view. Only rectangle and
		/// ellipse enable the aspect-ratio combo and get a ratio.
		/// </summary>
		private void CropShapeChanged ()
		{
			this.comboBoxAspectRatio.Enabled = false;
			if ( this.radioButtonRectangle.Checked )
			{
				this.comboBoxAspectRatio.Enabled = true;
				// The tool goes only to the After viewer on the tab in view. With the Original or
				// Before tab in view, neither viewer gets a tool.
				if ( this.tabControlEditPhoto.SelectedTab == tabPageAfter )
					photoViewerAfter.DrawingTool	=	DrawingTool.Rectangle;
				else if ( this.tabControlEditPhoto.SelectedTab == tabPageBeforeAfter )
					photoViewerBAAfter.DrawingTool	= DrawingTool.Rectangle;

				// The ratio is set on both After viewers regardless of which tab is in view, so
				// both hold the same constraint.
				photoViewerAfter.AspectRatio = CalculateAspectRatio();
				photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
			}
			else if ( this.radioButtonEllipse.Checked )
			{
				this.comboBoxAspectRatio.Enabled = true;
				if ( this.tabControlEditPhoto.SelectedTab == tabPageAfter )
					photoViewerAfter.DrawingTool	=	DrawingTool.Ellipse;
				else if ( this.tabControlEditPhoto.SelectedTab == tabPageBeforeAfter )
					photoViewerBAAfter.DrawingTool	= DrawingTool.Ellipse;

				photoViewerAfter.AspectRatio = CalculateAspectRatio();
				photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
			}
			else if ( this.radioButtonCircle.Checked )
			{
				// Circle, free hand and polygon take no ratio. The combo stays disabled, and the
				// viewers keep whatever ratio was last set.
				if ( this.tabControlEditPhoto.SelectedTab == tabPageAfter )
					photoViewerAfter.DrawingTool	=	DrawingTool.Circle;
				else if ( this.tabControlEditPhoto.SelectedTab == tabPageBeforeAfter )
					photoViewerBAAfter.DrawingTool	= DrawingTool.Circle;
			}
			else if ( this.radioButtonFreeHand.Checked )
			{
				if ( this.tabControlEditPhoto.SelectedTab == tabPageAfter )
					photoViewerAfter.DrawingTool	=	DrawingTool.FreeHand;
				else if ( this.tabControlEditPhoto.SelectedTab == tabPageBeforeAfter )
					photoViewerBAAfter.DrawingTool	= DrawingTool.FreeHand;
			}
			else if ( this.radioButtonPolygon.Checked )
			{
				if ( this.tabControlEditPhoto.SelectedTab == tabPageAfter )
					photoViewerAfter.DrawingTool	=	DrawingTool.Polygon;
				else if ( this.tabControlEditPhoto.SelectedTab == tabPageBeforeAfter )
					photoViewerBAAfter.DrawingTool	= DrawingTool.Polygon;
			}
			else if ( this.radioButtonSelect.Checked )
			{
				// Select switches the viewer on the tab in view to picking existing shapes. The
				// selection handlers below also set it on the twin viewer.
				if ( this.tabControlEditPhoto.SelectedTab == tabPageAfter )
					photoViewerAfter.DrawingTool	=	DrawingTool.Select;
				else if ( this.tabControlEditPhoto.SelectedTab == tabPageBeforeAfter )
					photoViewerBAAfter.DrawingTool	= DrawingTool.Select;
			}
		}

		/// <summary>
		/// All six tool radios share this handler. It fires for the radio being unchecked as well
		/// as the one being checked, and CropShapeChanged reads the final states each time.
		/// </summary>
		private void radioButtonTool_CheckedChanged(object sender, System.EventArgs e)
		{
			CropShapeChanged();
		}

		private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ViewZoom();
		}
		
		/// <summary>
		/// Selecting a shape in one After viewer mirrors the selection in the other and switches
		/// that viewer to edit/select mode, so Crop and Remove act on the same object.
		/// </summary>
		private void photoViewerBAAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			// Only a new selection is mirrored. When e.Selected is false, the handler does
			// nothing.
			if ( e.Selected )
			{
				photoViewerAfter.SelectObject(e.GraphicObject);
				photoViewerAfter.MouseMode	=	MOUSE_MODE.EDIT_MODE;
				photoViewerAfter.DrawingTool	=	DrawingTool.Select;

				// Checking Select raises CheckedChanged, so CropShapeChanged also sets the Select
				// tool on the viewer of the tab in view.
				this.radioButtonSelect.Checked = true;

				// enable cropping button
				this.xpButtonCrop.Enabled	= true;
				this.xpButtonDelete.Enabled	= true;
				this.photoViewerAfter.Invalidate(true);
			}
		}

		private void photoViewerAfter_SelectedObjectChanged(object sender, SelectChangedArgs e)
		{
			if ( e.Selected )
			{
				photoViewerBAAfter.SelectObject(e.GraphicObject);
				photoViewerBAAfter.MouseMode	=	MOUSE_MODE.EDIT_MODE;
				photoViewerBAAfter.DrawingTool	=	DrawingTool.Select;

				this.radioButtonSelect.Checked = true;

				// enable cropping button
				this.xpButtonCrop.Enabled	= true;
				this.xpButtonDelete.Enabled	= true;
				this.photoViewerBAAfter.Invalidate(true);
			}
			
		}

		/// <summary>
		/// Moving or resizing a shape in one After viewer refreshes the selection box in the twin
		/// viewer. Both share the same page.
		/// </summary>
		private void photoViewerAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			this.photoViewerBAAfter.ResetSelectionBoundBox();
			this.photoViewerBAAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectPositionChanged(object sender, MovedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate(true);
		}

		private void photoViewerBAAfter_ObjectSizeChanged(object sender, ResizedEventArgs e)
		{
			this.photoViewerAfter.ResetSelectionBoundBox();
			this.photoViewerAfter.Invalidate(true);
		}

		private void xpButtonCrop_Click(object sender, System.EventArgs e)
		{
			// save to saved page
			this.SavedPage = (GraphicPage) this.AfterPage.Clone();
			// The current After page is saved first so CropCommand can restore it on undo.
			// CropImage returns null when nothing can be cropped, and then no command is recorded.
			GraphicPage newpage = this.AfterPage.CropImage();
			if ( newpage != null )
			{
				// create layers
				GraphicLayer layConvasPage;
				layConvasPage = new GraphicLayer();
				layConvasPage.IsActive = true;
				// The cropped page has only the photo, so a fresh active shape layer is added as
				// layer 1, as the other edit pages have.
				newpage.AddLayer ( layConvasPage );
				newpage.ActiveLayerNumber = 1;

				// save to after page
				this.AfterPage = newpage;

				// The saved pre-crop copy still holds the crop shapes. They are cleared so that
				// undo shows the photo without the outline.
				GraphicLayer gLayer		=	SavedPage.GetLayerAt(1);
				// Layer 1 exists on SavedPage because it is a clone of the After page, which
				// always carries the shape layer this form adds.
				gLayer.RemoveAllObjects();

				CropCommand command		
					=	new CropCommand (	SavedPage, AfterPage);
				// The command receives the pre-crop Saved page and the cropped After page, and
				// passing it to the command manager puts the crop into the undo history.
				commandManager.ExecuteCommand(command);

				
				this.CheckUndoRedoStatus();

				this.photoViewerAfter.Invalidate(true);
				this.photoViewerBAAfter.Invalidate(true);

				this.UncheckAllRadioButtons();
				// Crop stays disabled until another shape is selected, because the new page's
				// shape layer starts empty.
				this.xpButtonCrop.Enabled = false;
			}
		}

		private void xpButtonDelete_Click(object sender, System.EventArgs e)
		{
			// photoViewerAfter.Page is the After page that both After viewers share, so one call
			// removes the selected shapes from both views.
			GraphicPage page	= photoViewerAfter.Page;
			page.DeleteSelection ();
			this.photoViewerAfter.Invalidate(true);
			this.photoViewerBAAfter.Invalidate(true);
		}		

		/// <summary>
		/// The grid appears only on the two After viewers, where crop shapes are drawn.
		/// </summary>
		private void checkBoxShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			bool bShowGrid = checkBoxShowGrid.Checked;
			photoViewerAfter.ShowGrid = bShowGrid;
			photoViewerBAAfter.ShowGrid = bShowGrid;
			this.photoViewerAfter.Invalidate();
			this.photoViewerBAAfter.Invalidate();
		}

		/// <summary>
		/// A new ratio applies to both After viewers. CropShapeChanged applies it again whenever
		/// Rectangle or Ellipse is chosen.
		/// </summary>
		private void comboBoxAspectRatio_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			photoViewerAfter.AspectRatio = CalculateAspectRatio();
			photoViewerBAAfter.AspectRatio = CalculateAspectRatio();
		}
		#region ShowMessageBox
		/// <summary>
		/// The id is a string-table key resolved by StringManager. The balloon appears at the mouse
		/// position, converted to this form's client coordinates.
		/// </summary>
		private void ShowMessageBox ( string id )
		{
			try
			{
				tipBalloon					=	new TipBalloon();
				this.tipBalloon.Message = StringManager.GetString(id);
				Point point	=	this.PointToClient(new Point( Control.MousePosition.X, Control.MousePosition.Y));

				this.tipBalloon.setBalloonPosition ( this, point);
				this.tipBalloon.Show();

			}
			catch (System.Exception ex)
			{
				LoggingError("PhotoEditForm:ShowMessageBox - " + ex.ToString() );
			}
		}

		#endregion

		#region Message Previews

		/// <summary>
		/// Each caption link shows a help balloon for its own resource key. The slider itself is
		/// not affected.
		/// </summary>
		private void linkLabelBrightness_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox ("IDS_EDIT_BRIGHTNESS");
		}

		private void linkLabelContrast_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox ("IDS_EDIT_CONTRAST");			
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
		/// Toggling the source rebuilds all edits from the other image, so undo history and sliders
		/// are reset by RevertPhotoViewers.
		/// </summary>
		private void checkBoxUseOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				useOriginal = this.checkBoxUseOriginal.Checked;				
				// The left Before & After viewer is repointed before the revert, so it already
				// shows the new source while the pages are rebuilt from it.
				this.photoViewerBABefore.Page = useOriginal ? OriginalPage : BeforePage;
				RevertPhotoViewers();
				// Ok stays available after switching the source, even though no command was
				// recorded, so the reverted image can be returned.
				this.xpButtonOk.Enabled = true;
			}
			catch (System.Exception)
			{
			}
			finally
			{
				// The wait cursor is cleared in finally, so it is reset even when the revert
				// throws.
				this.Cursor = Cursors.Default;
			}
		}

		private void xpButtonAutoContrast_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock ( this )
				{
					// Each auto-fix manager is created once and reused. Closing disposes it. The
					// result arrives asynchronously through DoEnd.
					if (contrastManager == null)
						contrastManager = new ContrastManager(this);
					contrastManager.AutoContrast();
				}
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:xpButtonAutoContrast_Click - " + ex.ToString() );
			}
		}

		private void xpButtonAutoColor_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock ( this )
				{
					if (colorEnanceManager == null)
						colorEnanceManager = new ColorEnhanceManager(this);
					colorEnanceManager.ColorEnhance();
				}
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:xpButtonAutoColor_Click - " + ex.ToString() );
				// If starting the fix throws, its button is re-enabled so the fix can be retried.
				this.xpButtonAutoColor.Enabled = true;
			}
		}

		private void xpButtonNormalize_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock ( this )
				{
					if (normalizeManager == null)
						normalizeManager = new NormalizeManager(this);
					normalizeManager.Normalize();
				}
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:xpButtonNormalize_Click - " + ex.ToString() );
				this.xpButtonNormalize.Enabled = true;
			}
		}

		private void xpButtonHSVStretch_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock ( this )
				{
					if ( hsvStretchManager == null )
						hsvStretchManager = new HSVStrectchManager(this);
					hsvStretchManager.HSVAutoStrecth();
				}
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:xpButtonHSVStretch_Click - " + ex.ToString() );
				this.xpButtonHSVStretch.Enabled = true;
			}
		}

		private void xpButtonProgressCancel_Click(object sender, System.EventArgs e)
		{
			// reset to previous parms
			ImageParms baselineParms = previousParms;
			ResetImageParms ( baselineParms );
			// ResetImageParms overwrites previousParms with the values the controls held before
			// the call. The saved baseline is therefore put back here.
			previousParms = baselineParms;
			// The controls are reset before aborting, so DoEnd, when it runs, sees the values that
			// were in force before the cancelled adjustment.
			base.AbortWork();
		}

		private void xpButtonAutoLevel_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock ( this )
				{
					if ( this.autoLevelManager == null )
						autoLevelManager = new AutoLevelManager(this);
					autoLevelManager.AutoLevel();
				}
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:xpButtonAutoLevel_Click - " + ex.ToString() );
				this.xpButtonAutoLevel.Enabled = true;
			}
		}

		/// <summary>
		/// The unsharp mask runs with fixed settings, not with the Sharpen slider's value. The
		/// settings are handed over through the form's ImageParam before the manager starts.
		/// </summary>
		private void xpButtonSharpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				lock ( this )
				{
					if ( this.unsharpMaskManager == null )
						unsharpMaskManager = new UnsharpenMaskManager(this);

					// create default param
					UnsharpMaskParam defaultParam = new UnsharpMaskParam();
					defaultParam.threshold = 0;
					defaultParam.amount = 0.5;
					defaultParam.radius = 5;

					this.ImageParam = defaultParam;
					unsharpMaskManager.UnsharpMask();
				}
			}
			catch (System.Exception ex)
			{
				this.LoggingError ( "PhotoEditForm:xpButtonSharpen_Click - " + ex.ToString() );
			}
		}

		/// <summary>
		/// Brightness spans -255..255 on both the trackbar and its box, so a dragged value always
		/// fits the box.
		/// </summary>
		private void rangeTrackBarBrightness_RangeChanging(object sender, System.EventArgs e)
		{
			this.bFromRange  = true;
			this.nudBrightness.Value = (decimal) this.rangeTrackBarBrightness.RangeMinimum;
		}

		private void rangeTrackBarBrightness_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage ();
		}

		/// <summary>
		/// This shares its guard with the trackbar handler. When RangeChanging sets bFromRange and
		/// writes to the nud, this handler consumes the flag and returns, so the trackbar is not
		/// written back and the image is not adjusted twice. The adjustment runs once, on
		/// RangeChanged.
		/// </summary>
		private void nudBrightness_ValueChanged(object sender, System.EventArgs e)
		{
			// bResetParam suppresses adjustments while ResetImageParms rewrites every control
			// together. Without it, each assignment would start its own RGB pass.
			if ( this.bFromRange || this.bResetParam )
			{
				this.bFromRange = false;
				return;
			}

			this.rangeTrackBarBrightness.RangeMinimum = (int) this.nudBrightness.Value;
			AdjustImage();
		}

		/// <summary>
		/// Contrast pairs the same way over -100..100. The box has a minimum of -100 and the
		/// default maximum of 100, matching the trackbar's totals.
		/// </summary>
		private void rangeTrackBarContrast_RangeChanging(object sender, System.EventArgs e)
		{
			this.bFromRange  = true;
			this.nudContrast.Value = (decimal) this.rangeTrackBarContrast.RangeMinimum;
		}

		private void rangeTrackBarContrast_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage ();
		}

		private void nudContrast_ValueChanged(object sender, System.EventArgs e)
		{
			if ( this.bFromRange || this.bResetParam )
			{
				this.bFromRange = false;
				return;
			}

			this.rangeTrackBarContrast.RangeMinimum = (int) this.nudContrast.Value;
			AdjustImage();
		}

		/// <summary>
		/// Sharpen runs over 0..100 on both controls. The box keeps the NumericUpDown default
		/// range, which matches the trackbar.
		/// </summary>
		private void rangeTrackBarSharpen_RangeChanging(object sender, System.EventArgs e)
		{
			this.bFromRange  = true;
			this.nudSharpen.Value = (decimal) this.rangeTrackBarSharpen.RangeMinimum;
		}

		private void rangeTrackBarSharpen_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage ();
		}

		private void nudSharpen_ValueChanged(object sender, System.EventArgs e)
		{
			if ( this.bFromRange || this.bResetParam )
			{
				this.bFromRange = false;
				return;
			}

			this.rangeTrackBarSharpen.RangeMinimum = (int) this.nudSharpen.Value;
			AdjustImage();
		}

		private void rangeTrackBarRed_RangeChanging(object sender, System.EventArgs e)
		{
			this.bFromRange = true;
			// Gamma trackbars work in tenths. For example, trackbar 15 maps to a nud value of 1.5,
			// and the range 2..50 maps to 0.2..5.0, matching the nud limits.
			this.nudRed.Value = (decimal) (this.rangeTrackBarRed.RangeMinimum / 10.0);			
		}

		private void rangeTrackBarRed_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage ();
		}

		private void nudRed_ValueChanged(object sender, System.EventArgs e)
		{
			if ( this.bFromRange || this.bResetParam )
			{
				this.bFromRange = false;
				return;
			}

			// This is the reverse of the trackbar mapping. A nud value of 0.7 becomes trackbar 7.
			// The cast truncates, which is exact only because the nud has one decimal place.
			this.rangeTrackBarRed.RangeMinimum = (int) (this.nudRed.Value * 10);
			AdjustImage();
		}

		/// <summary>
		/// Green and Blue use the same tenths mapping as Red, for example trackbar 25 to a gamma of
		/// 2.5.
		/// </summary>
		private void rangeTrackBarGreen_RangeChanging(object sender, System.EventArgs e)
		{
			this.bFromRange = true;
			this.nudGreen.Value = (decimal) (this.rangeTrackBarGreen.RangeMinimum / 10.0);			
		}

		private void rangeTrackBarGreen_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage ();
		}

		private void nudGreen_ValueChanged(object sender, System.EventArgs e)
		{
			if ( this.bFromRange || this.bResetParam )
			{
				this.bFromRange = false;
				return;
			}

			this.rangeTrackBarGreen.RangeMinimum = (int) (this.nudGreen.Value * 10);
			AdjustImage();

		}

		private void rangeTrackBarBlue_RangeChanging(object sender, System.EventArgs e)
		{
			this.bFromRange  = true;
			this.nudBlue.Value = (decimal) (this.rangeTrackBarBlue.RangeMinimum / 10.0);			
		}

		private void rangeTrackBarBlue_RangeChanged(object sender, System.EventArgs e)
		{
			AdjustImage ();
		}

		private void nudBlue_ValueChanged(object sender, System.EventArgs e)
		{
			if ( this.bFromRange || this.bResetParam )
			{
				this.bFromRange = false;
				return;
			}

			this.rangeTrackBarBlue.RangeMinimum = (int) (this.nudBlue.Value * 10);
			AdjustImage();
		}

		/// <summary>
		/// The button reuses the F1 path and passes the current mouse position as the help
		/// location.
		/// </summary>
		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			this.PhotoEditForm_HelpRequested(this, new HelpEventArgs(Control.MousePosition));		
		}

		private void PhotoEditForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// F1 and the Help button both open the same help page.
			BrileTor.SystemFramework.Utils.OnHelpRequested ( this, hlpevent, "ImageOperations.htm" );
		}
		#endregion

		#region LoggingError
		/// <summary>
		/// Catch blocks in this form pass the exception text, prefixed with the method name, to the
		/// shared Utils logger.
		/// </summary>
		private void LoggingError ( string msg )
		{
			BrileTor.SystemFramework.Utils.LogginError ( msg );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoEditForm));
			this.groupBoxBottom = new System.Windows.Forms.GroupBox();
			this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.xpButtonProgressCancel = new BrileTor.ExtendedInterface.XPButton();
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
			this.splitterHorizontal = new System.Windows.Forms.Splitter();
			this.groupBoxLeft = new System.Windows.Forms.GroupBox();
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
			this.groupBoxRight = new System.Windows.Forms.GroupBox();
			this.panelGeneral = new System.Windows.Forms.Panel();
			this.nudGreen = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarGreen = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudBlue = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarBlue = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudRed = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarRed = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudSharpen = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarSharpen = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudContrast = new System.Windows.Forms.NumericUpDown();
			this.rangeTrackBarContrast = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.nudBrightness = new System.Windows.Forms.NumericUpDown();
			this.linkLabelContrast = new System.Windows.Forms.LinkLabel();
			this.linkLabelSharpen = new System.Windows.Forms.LinkLabel();
			this.linkLabelBlue = new System.Windows.Forms.LinkLabel();
			this.linkLabelGreen = new System.Windows.Forms.LinkLabel();
			this.linkLabelRed = new System.Windows.Forms.LinkLabel();
			this.linkLabelBrightness = new System.Windows.Forms.LinkLabel();
			this.rangeTrackBarBrightness = new BrileTor.ExtendedInterface.RangeTrackBar();
			this.panelAddShadow = new System.Windows.Forms.Panel();
			this.xpButtonSharpen = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonHSVStretch = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonNormalize = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonAutoContrast = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonAutoLevel = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonAutoColor = new BrileTor.ExtendedInterface.XPButton();
			this.panelReShape = new System.Windows.Forms.Panel();
			this.checkBoxShowGrid = new System.Windows.Forms.CheckBox();
			this.xpButtonDelete = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCrop = new BrileTor.ExtendedInterface.XPButton();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.radioButtonSelect = new System.Windows.Forms.RadioButton();
			this.radioButtonPolygon = new System.Windows.Forms.RadioButton();
			this.radioButtonCircle = new System.Windows.Forms.RadioButton();
			this.comboBoxAspectRatio = new System.Windows.Forms.ComboBox();
			this.radioButtonEllipse = new System.Windows.Forms.RadioButton();
			this.radioButtonFreeHand = new System.Windows.Forms.RadioButton();
			this.radioButtonRectangle = new System.Windows.Forms.RadioButton();
			this.xpButtonRedo = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonUndo = new BrileTor.ExtendedInterface.XPButton();
			this.toolBarEditPhoto = new System.Windows.Forms.ToolBar();
			this.toolBarButtonShadow = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonGeneral = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCrop = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRedEye = new System.Windows.Forms.ToolBarButton();
			this.toolTipPhotoEdit = new System.Windows.Forms.ToolTip(this.components);
			this.colorDialogPhotoEdit = new System.Windows.Forms.ColorDialog();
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
			this.groupBoxRight.SuspendLayout();
			this.panelGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSharpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).BeginInit();
			this.panelAddShadow.SuspendLayout();
			this.panelReShape.SuspendLayout();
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
			this.xpButtonHelp.ImageIndex = 13;
			this.xpButtonHelp.ImageList = this.imageListIcons;
			this.xpButtonHelp.Location = new System.Drawing.Point(456, 32);
			this.xpButtonHelp.Name = "xpButtonHelp";
			this.xpButtonHelp.Pressed = false;
			this.xpButtonHelp.TabIndex = 14;
			this.xpButtonHelp.Text = "&Help";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHelp, "Help");
			this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
			this.xpButtonProgressCancel.ImageIndex = 10;
			this.xpButtonProgressCancel.ImageList = this.imageListIcons;
			this.xpButtonProgressCancel.Location = new System.Drawing.Point(512, 56);
			this.xpButtonProgressCancel.Name = "xpButtonProgressCancel";
			this.xpButtonProgressCancel.Pressed = false;
			this.xpButtonProgressCancel.Size = new System.Drawing.Size(88, 23);
			this.xpButtonProgressCancel.TabIndex = 13;
			this.xpButtonProgressCancel.Text = "Cancel";
			this.xpButtonProgressCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
			this.xpButtonRevert.ImageIndex = 8;
			this.xpButtonRevert.ImageList = this.imageListIcons;
			this.xpButtonRevert.Location = new System.Drawing.Point(272, 32);
			this.xpButtonRevert.Name = "xpButtonRevert";
			this.xpButtonRevert.Pressed = false;
			this.xpButtonRevert.TabIndex = 6;
			this.xpButtonRevert.Text = "Re&vert";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRevert, "Revert photo to its original");
			this.xpButtonRevert.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
			this.xpButtonZoomFit.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
			this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonRotate.Click += new System.EventHandler(this.xpButtonRotate_Click);
			// 
			// xpButtonZoomOut
			// 
			this.xpButtonZoomOut.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomOut.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomOut.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomOut.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomOut.ImageIndex = 5;
			this.xpButtonZoomOut.ImageList = this.imageListIcons;
			this.xpButtonZoomOut.Location = new System.Drawing.Point(72, 31);
			this.xpButtonZoomOut.Name = "xpButtonZoomOut";
			this.xpButtonZoomOut.Pressed = false;
			this.xpButtonZoomOut.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomOut.TabIndex = 3;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomOut, "Zoom Out ");
			this.xpButtonZoomOut.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonZoomOut.Click += new System.EventHandler(this.xpButtonZoomOut_Click);
			// 
			// xpButtonZoomIn
			// 
			this.xpButtonZoomIn.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonZoomIn.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonZoomIn.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonZoomIn.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonZoomIn.ImageIndex = 4;
			this.xpButtonZoomIn.ImageList = this.imageListIcons;
			this.xpButtonZoomIn.Location = new System.Drawing.Point(32, 31);
			this.xpButtonZoomIn.Name = "xpButtonZoomIn";
			this.xpButtonZoomIn.Pressed = false;
			this.xpButtonZoomIn.Size = new System.Drawing.Size(24, 24);
			this.xpButtonZoomIn.TabIndex = 2;
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonZoomIn, "Zoom In (Enlarge)");
			this.xpButtonZoomIn.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
			this.xpButtonCancel.ImageIndex = 10;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(664, 32);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 1;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.ImageIndex = 12;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(560, 32);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 0;
			this.xpButtonOk.Text = "&Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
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
			this.groupBoxLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxLeft.Location = new System.Drawing.Point(0, 0);
			this.groupBoxLeft.Name = "groupBoxLeft";
			this.groupBoxLeft.Size = new System.Drawing.Size(528, 567);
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
			this.tabControlEditPhoto.Size = new System.Drawing.Size(522, 548);
			this.tabControlEditPhoto.TabIndex = 0;
			// 
			// tabPageOriginal
			// 
			this.tabPageOriginal.Controls.Add(this.panelOriginal);
			this.tabPageOriginal.Location = new System.Drawing.Point(4, 22);
			this.tabPageOriginal.Name = "tabPageOriginal";
			this.tabPageOriginal.Size = new System.Drawing.Size(514, 522);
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
			this.panelOriginal.Size = new System.Drawing.Size(514, 522);
			this.panelOriginal.TabIndex = 1;
			// 
			// photoViewerOriginal
			// 
			this.photoViewerOriginal.AspectRatio = 1F;
			this.photoViewerOriginal.AutoScroll = true;
			this.photoViewerOriginal.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerOriginal.DrawingTool = BrileTor.GraphicTools.DrawingTool.Undefined;
			this.photoViewerOriginal.KeepAspectRatio = false;
			this.photoViewerOriginal.Location = new System.Drawing.Point(0, 0);
			this.photoViewerOriginal.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.PREVIEW_MODE;
			this.photoViewerOriginal.mParent = this.panelOriginal;
			this.photoViewerOriginal.Name = "photoViewerOriginal";
			this.photoViewerOriginal.ObjectSelected = false;
			this.photoViewerOriginal.Page = null;
			this.photoViewerOriginal.Rotation = 0F;
			this.photoViewerOriginal.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerOriginal.ShowGrid = false;
			this.photoViewerOriginal.Size = new System.Drawing.Size(514, 522);
			this.photoViewerOriginal.TabIndex = 1;
			this.photoViewerOriginal.ZoomFactor = 1F;
			// 
			// tabPageAfter
			// 
			this.tabPageAfter.Controls.Add(this.panelAfter);
			this.tabPageAfter.Location = new System.Drawing.Point(4, 22);
			this.tabPageAfter.Name = "tabPageAfter";
			this.tabPageAfter.Size = new System.Drawing.Size(514, 522);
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
			this.panelAfter.Size = new System.Drawing.Size(514, 522);
			this.panelAfter.TabIndex = 1;
			// 
			// photoViewerAfter
			// 
			this.photoViewerAfter.AspectRatio = 1F;
			this.photoViewerAfter.AutoScroll = true;
			this.photoViewerAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Undefined;
			this.photoViewerAfter.KeepAspectRatio = false;
			this.photoViewerAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.PREVIEW_MODE;
			this.photoViewerAfter.mParent = this.panelAfter;
			this.photoViewerAfter.Name = "photoViewerAfter";
			this.photoViewerAfter.ObjectSelected = false;
			this.photoViewerAfter.Page = null;
			this.photoViewerAfter.Rotation = 0F;
			this.photoViewerAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerAfter.ShowGrid = false;
			this.photoViewerAfter.Size = new System.Drawing.Size(514, 522);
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
			this.tabPageBefore.Size = new System.Drawing.Size(514, 522);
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
			this.panelBefore.Size = new System.Drawing.Size(514, 522);
			this.panelBefore.TabIndex = 0;
			// 
			// photoViewerBefore
			// 
			this.photoViewerBefore.AspectRatio = 1F;
			this.photoViewerBefore.AutoScroll = true;
			this.photoViewerBefore.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Undefined;
			this.photoViewerBefore.KeepAspectRatio = false;
			this.photoViewerBefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.PREVIEW_MODE;
			this.photoViewerBefore.mParent = this.panelBefore;
			this.photoViewerBefore.Name = "photoViewerBefore";
			this.photoViewerBefore.ObjectSelected = false;
			this.photoViewerBefore.Page = null;
			this.photoViewerBefore.Rotation = 0F;
			this.photoViewerBefore.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBefore.ShowGrid = false;
			this.photoViewerBefore.Size = new System.Drawing.Size(514, 522);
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
			this.tabPageBeforeAfter.Size = new System.Drawing.Size(514, 522);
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
			this.groupBoxBeforeAfterRight.Size = new System.Drawing.Size(300, 522);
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
			this.panelBAAfter.Size = new System.Drawing.Size(294, 503);
			this.panelBAAfter.TabIndex = 1;
			// 
			// photoViewerBAAfter
			// 
			this.photoViewerBAAfter.AspectRatio = 1F;
			this.photoViewerBAAfter.AutoScroll = true;
			this.photoViewerBAAfter.CloneSize = new System.Drawing.SizeF(45F, 45F);
			this.photoViewerBAAfter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoViewerBAAfter.DrawingTool = BrileTor.GraphicTools.DrawingTool.Undefined;
			this.photoViewerBAAfter.KeepAspectRatio = false;
			this.photoViewerBAAfter.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBAAfter.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.PREVIEW_MODE;
			this.photoViewerBAAfter.mParent = this.panelBAAfter;
			this.photoViewerBAAfter.Name = "photoViewerBAAfter";
			this.photoViewerBAAfter.ObjectSelected = false;
			this.photoViewerBAAfter.Page = null;
			this.photoViewerBAAfter.Rotation = 0F;
			this.photoViewerBAAfter.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.photoViewerBAAfter.ShowGrid = false;
			this.photoViewerBAAfter.Size = new System.Drawing.Size(294, 503);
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
			this.photoViewerBABefore.DrawingTool = BrileTor.GraphicTools.DrawingTool.Undefined;
			this.photoViewerBABefore.KeepAspectRatio = false;
			this.photoViewerBABefore.Location = new System.Drawing.Point(0, 0);
			this.photoViewerBABefore.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.PREVIEW_MODE;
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
			this.splitterVertical.Location = new System.Drawing.Point(528, 0);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(3, 567);
			this.splitterVertical.TabIndex = 8;
			this.splitterVertical.TabStop = false;
			this.splitterVertical.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterVertical_SplitterMoved);
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.Controls.Add(this.panelGeneral);
			this.groupBoxRight.Controls.Add(this.panelAddShadow);
			this.groupBoxRight.Controls.Add(this.panelReShape);
			this.groupBoxRight.Controls.Add(this.xpButtonRedo);
			this.groupBoxRight.Controls.Add(this.xpButtonUndo);
			this.groupBoxRight.Controls.Add(this.toolBarEditPhoto);
			this.groupBoxRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRight.Location = new System.Drawing.Point(531, 0);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.Size = new System.Drawing.Size(237, 567);
			this.groupBoxRight.TabIndex = 9;
			this.groupBoxRight.TabStop = false;
			// 
			// panelGeneral
			// 
			this.panelGeneral.Controls.Add(this.nudGreen);
			this.panelGeneral.Controls.Add(this.rangeTrackBarGreen);
			this.panelGeneral.Controls.Add(this.nudBlue);
			this.panelGeneral.Controls.Add(this.rangeTrackBarBlue);
			this.panelGeneral.Controls.Add(this.nudRed);
			this.panelGeneral.Controls.Add(this.rangeTrackBarRed);
			this.panelGeneral.Controls.Add(this.nudSharpen);
			this.panelGeneral.Controls.Add(this.rangeTrackBarSharpen);
			this.panelGeneral.Controls.Add(this.nudContrast);
			this.panelGeneral.Controls.Add(this.rangeTrackBarContrast);
			this.panelGeneral.Controls.Add(this.nudBrightness);
			this.panelGeneral.Controls.Add(this.linkLabelContrast);
			this.panelGeneral.Controls.Add(this.linkLabelSharpen);
			this.panelGeneral.Controls.Add(this.linkLabelBlue);
			this.panelGeneral.Controls.Add(this.linkLabelGreen);
			this.panelGeneral.Controls.Add(this.linkLabelRed);
			this.panelGeneral.Controls.Add(this.linkLabelBrightness);
			this.panelGeneral.Controls.Add(this.rangeTrackBarBrightness);
			this.panelGeneral.Location = new System.Drawing.Point(8, 80);
			this.panelGeneral.Name = "panelGeneral";
			this.panelGeneral.Size = new System.Drawing.Size(216, 384);
			this.panelGeneral.TabIndex = 6;
			// 
			// nudGreen
			// 
			this.nudGreen.DecimalPlaces = 1;
			this.nudGreen.Increment = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   65536});
			this.nudGreen.Location = new System.Drawing.Point(168, 280);
			this.nudGreen.Maximum = new System.Decimal(new int[] {
																	 5,
																	 0,
																	 0,
																	 0});
			this.nudGreen.Minimum = new System.Decimal(new int[] {
																	 2,
																	 0,
																	 0,
																	 65536});
			this.nudGreen.Name = "nudGreen";
			this.nudGreen.Size = new System.Drawing.Size(48, 20);
			this.nudGreen.TabIndex = 35;
			this.nudGreen.Value = new System.Decimal(new int[] {
																   1,
																   0,
																   0,
																   0});
			this.nudGreen.ValueChanged += new System.EventHandler(this.nudGreen_ValueChanged);
			// 
			// rangeTrackBarGreen
			// 
			this.rangeTrackBarGreen.DivisionNum = 20;
			this.rangeTrackBarGreen.HeightOfBar = 8;
			this.rangeTrackBarGreen.HeightOfMark = 24;
			this.rangeTrackBarGreen.HeightOfTick = 6;
			this.rangeTrackBarGreen.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarGreen.LeftColor = System.Drawing.Color.Magenta;
			this.rangeTrackBarGreen.Location = new System.Drawing.Point(8, 280);
			this.rangeTrackBarGreen.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.TwoMarker;
			this.rangeTrackBarGreen.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Circle;
			this.rangeTrackBarGreen.Name = "rangeTrackBarGreen";
			this.rangeTrackBarGreen.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarGreen.RangeMaximum = 50;
			this.rangeTrackBarGreen.RangeMedian = 50;
			this.rangeTrackBarGreen.RangeMinimum = 10;
			this.rangeTrackBarGreen.RightColor = System.Drawing.Color.Green;
			this.rangeTrackBarGreen.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Down;
			this.rangeTrackBarGreen.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarGreen.TabIndex = 34;
			this.rangeTrackBarGreen.TotalMaximum = 50;
			this.rangeTrackBarGreen.TotalMinimum = 2;
			this.rangeTrackBarGreen.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarGreen_RangeChanging);
			this.rangeTrackBarGreen.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarGreen_RangeChanged);
			// 
			// nudBlue
			// 
			this.nudBlue.DecimalPlaces = 1;
			this.nudBlue.Increment = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  65536});
			this.nudBlue.Location = new System.Drawing.Point(168, 342);
			this.nudBlue.Maximum = new System.Decimal(new int[] {
																	5,
																	0,
																	0,
																	0});
			this.nudBlue.Minimum = new System.Decimal(new int[] {
																	2,
																	0,
																	0,
																	65536});
			this.nudBlue.Name = "nudBlue";
			this.nudBlue.Size = new System.Drawing.Size(48, 20);
			this.nudBlue.TabIndex = 33;
			this.nudBlue.Value = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  0});
			this.nudBlue.ValueChanged += new System.EventHandler(this.nudBlue_ValueChanged);
			// 
			// rangeTrackBarBlue
			// 
			this.rangeTrackBarBlue.DivisionNum = 20;
			this.rangeTrackBarBlue.HeightOfBar = 8;
			this.rangeTrackBarBlue.HeightOfMark = 24;
			this.rangeTrackBarBlue.HeightOfTick = 6;
			this.rangeTrackBarBlue.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarBlue.LeftColor = System.Drawing.Color.Yellow;
			this.rangeTrackBarBlue.Location = new System.Drawing.Point(8, 342);
			this.rangeTrackBarBlue.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.TwoMarker;
			this.rangeTrackBarBlue.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Circle;
			this.rangeTrackBarBlue.Name = "rangeTrackBarBlue";
			this.rangeTrackBarBlue.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarBlue.RangeMaximum = 50;
			this.rangeTrackBarBlue.RangeMedian = 50;
			this.rangeTrackBarBlue.RangeMinimum = 10;
			this.rangeTrackBarBlue.RightColor = System.Drawing.Color.Blue;
			this.rangeTrackBarBlue.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Down;
			this.rangeTrackBarBlue.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarBlue.TabIndex = 32;
			this.rangeTrackBarBlue.TotalMaximum = 50;
			this.rangeTrackBarBlue.TotalMinimum = 2;
			this.rangeTrackBarBlue.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBlue_RangeChanging);
			this.rangeTrackBarBlue.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBlue_RangeChanged);
			// 
			// nudRed
			// 
			this.nudRed.DecimalPlaces = 1;
			this.nudRed.Increment = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 65536});
			this.nudRed.Location = new System.Drawing.Point(168, 218);
			this.nudRed.Maximum = new System.Decimal(new int[] {
																   5,
																   0,
																   0,
																   0});
			this.nudRed.Minimum = new System.Decimal(new int[] {
																   2,
																   0,
																   0,
																   65536});
			this.nudRed.Name = "nudRed";
			this.nudRed.Size = new System.Drawing.Size(48, 20);
			this.nudRed.TabIndex = 31;
			this.nudRed.Value = new System.Decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			this.nudRed.ValueChanged += new System.EventHandler(this.nudRed_ValueChanged);
			// 
			// rangeTrackBarRed
			// 
			this.rangeTrackBarRed.DivisionNum = 20;
			this.rangeTrackBarRed.HeightOfBar = 8;
			this.rangeTrackBarRed.HeightOfMark = 24;
			this.rangeTrackBarRed.HeightOfTick = 6;
			this.rangeTrackBarRed.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarRed.LeftColor = System.Drawing.Color.Cyan;
			this.rangeTrackBarRed.Location = new System.Drawing.Point(8, 218);
			this.rangeTrackBarRed.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.TwoMarker;
			this.rangeTrackBarRed.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Circle;
			this.rangeTrackBarRed.Name = "rangeTrackBarRed";
			this.rangeTrackBarRed.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarRed.RangeMaximum = 50;
			this.rangeTrackBarRed.RangeMedian = 50;
			this.rangeTrackBarRed.RangeMinimum = 10;
			this.rangeTrackBarRed.RightColor = System.Drawing.Color.Red;
			this.rangeTrackBarRed.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Down;
			this.rangeTrackBarRed.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarRed.TabIndex = 30;
			this.rangeTrackBarRed.TotalMaximum = 50;
			this.rangeTrackBarRed.TotalMinimum = 2;
			this.rangeTrackBarRed.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRed_RangeChanging);
			this.rangeTrackBarRed.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarRed_RangeChanged);
			// 
			// nudSharpen
			// 
			this.nudSharpen.Location = new System.Drawing.Point(168, 156);
			this.nudSharpen.Name = "nudSharpen";
			this.nudSharpen.Size = new System.Drawing.Size(48, 20);
			this.nudSharpen.TabIndex = 29;
			this.nudSharpen.ValueChanged += new System.EventHandler(this.nudSharpen_ValueChanged);
			// 
			// rangeTrackBarSharpen
			// 
			this.rangeTrackBarSharpen.DivisionNum = 20;
			this.rangeTrackBarSharpen.HeightOfBar = 8;
			this.rangeTrackBarSharpen.HeightOfMark = 24;
			this.rangeTrackBarSharpen.HeightOfTick = 6;
			this.rangeTrackBarSharpen.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarSharpen.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarSharpen.Location = new System.Drawing.Point(8, 156);
			this.rangeTrackBarSharpen.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.TwoMarker;
			this.rangeTrackBarSharpen.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Circle;
			this.rangeTrackBarSharpen.Name = "rangeTrackBarSharpen";
			this.rangeTrackBarSharpen.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarSharpen.RangeMaximum = 100;
			this.rangeTrackBarSharpen.RangeMedian = 100;
			this.rangeTrackBarSharpen.RangeMinimum = 0;
			this.rangeTrackBarSharpen.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarSharpen.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Down;
			this.rangeTrackBarSharpen.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarSharpen.TabIndex = 28;
			this.rangeTrackBarSharpen.TotalMaximum = 100;
			this.rangeTrackBarSharpen.TotalMinimum = 0;
			this.rangeTrackBarSharpen.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarSharpen_RangeChanging);
			this.rangeTrackBarSharpen.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarSharpen_RangeChanged);
			// 
			// nudContrast
			// 
			this.nudContrast.Location = new System.Drawing.Point(168, 94);
			this.nudContrast.Minimum = new System.Decimal(new int[] {
																		100,
																		0,
																		0,
																		-2147483648});
			this.nudContrast.Name = "nudContrast";
			this.nudContrast.Size = new System.Drawing.Size(48, 20);
			this.nudContrast.TabIndex = 27;
			this.nudContrast.ValueChanged += new System.EventHandler(this.nudContrast_ValueChanged);
			// 
			// rangeTrackBarContrast
			// 
			this.rangeTrackBarContrast.DivisionNum = 20;
			this.rangeTrackBarContrast.HeightOfBar = 8;
			this.rangeTrackBarContrast.HeightOfMark = 24;
			this.rangeTrackBarContrast.HeightOfTick = 6;
			this.rangeTrackBarContrast.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarContrast.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarContrast.Location = new System.Drawing.Point(8, 94);
			this.rangeTrackBarContrast.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.TwoMarker;
			this.rangeTrackBarContrast.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Circle;
			this.rangeTrackBarContrast.Name = "rangeTrackBarContrast";
			this.rangeTrackBarContrast.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarContrast.RangeMaximum = 100;
			this.rangeTrackBarContrast.RangeMedian = 100;
			this.rangeTrackBarContrast.RangeMinimum = 3;
			this.rangeTrackBarContrast.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarContrast.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Down;
			this.rangeTrackBarContrast.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarContrast.TabIndex = 26;
			this.rangeTrackBarContrast.TotalMaximum = 100;
			this.rangeTrackBarContrast.TotalMinimum = -100;
			this.rangeTrackBarContrast.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarContrast_RangeChanging);
			this.rangeTrackBarContrast.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarContrast_RangeChanged);
			// 
			// nudBrightness
			// 
			this.nudBrightness.Location = new System.Drawing.Point(168, 32);
			this.nudBrightness.Maximum = new System.Decimal(new int[] {
																		  255,
																		  0,
																		  0,
																		  0});
			this.nudBrightness.Minimum = new System.Decimal(new int[] {
																		  255,
																		  0,
																		  0,
																		  -2147483648});
			this.nudBrightness.Name = "nudBrightness";
			this.nudBrightness.Size = new System.Drawing.Size(48, 20);
			this.nudBrightness.TabIndex = 25;
			this.nudBrightness.ValueChanged += new System.EventHandler(this.nudBrightness_ValueChanged);
			// 
			// linkLabelContrast
			// 
			this.linkLabelContrast.Location = new System.Drawing.Point(16, 70);
			this.linkLabelContrast.Name = "linkLabelContrast";
			this.linkLabelContrast.Size = new System.Drawing.Size(100, 16);
			this.linkLabelContrast.TabIndex = 24;
			this.linkLabelContrast.TabStop = true;
			this.linkLabelContrast.Text = "Contrast:";
			this.linkLabelContrast.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelContrast.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelContrast_LinkClicked);
			// 
			// linkLabelSharpen
			// 
			this.linkLabelSharpen.Location = new System.Drawing.Point(16, 132);
			this.linkLabelSharpen.Name = "linkLabelSharpen";
			this.linkLabelSharpen.Size = new System.Drawing.Size(100, 16);
			this.linkLabelSharpen.TabIndex = 23;
			this.linkLabelSharpen.TabStop = true;
			this.linkLabelSharpen.Text = "Sharpen:";
			this.linkLabelSharpen.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelSharpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSharpen_LinkClicked);
			// 
			// linkLabelBlue
			// 
			this.linkLabelBlue.Location = new System.Drawing.Point(16, 318);
			this.linkLabelBlue.Name = "linkLabelBlue";
			this.linkLabelBlue.Size = new System.Drawing.Size(100, 16);
			this.linkLabelBlue.TabIndex = 22;
			this.linkLabelBlue.TabStop = true;
			this.linkLabelBlue.Text = "Blue:";
			this.linkLabelBlue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelBlue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBlue_LinkClicked);
			// 
			// linkLabelGreen
			// 
			this.linkLabelGreen.Location = new System.Drawing.Point(16, 256);
			this.linkLabelGreen.Name = "linkLabelGreen";
			this.linkLabelGreen.Size = new System.Drawing.Size(100, 16);
			this.linkLabelGreen.TabIndex = 21;
			this.linkLabelGreen.TabStop = true;
			this.linkLabelGreen.Text = "Green:";
			this.linkLabelGreen.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelGreen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGreen_LinkClicked);
			// 
			// linkLabelRed
			// 
			this.linkLabelRed.Location = new System.Drawing.Point(16, 194);
			this.linkLabelRed.Name = "linkLabelRed";
			this.linkLabelRed.Size = new System.Drawing.Size(100, 16);
			this.linkLabelRed.TabIndex = 20;
			this.linkLabelRed.TabStop = true;
			this.linkLabelRed.Text = "Red:";
			this.linkLabelRed.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelRed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRed_LinkClicked);
			// 
			// linkLabelBrightness
			// 
			this.linkLabelBrightness.Location = new System.Drawing.Point(16, 8);
			this.linkLabelBrightness.Name = "linkLabelBrightness";
			this.linkLabelBrightness.Size = new System.Drawing.Size(100, 16);
			this.linkLabelBrightness.TabIndex = 19;
			this.linkLabelBrightness.TabStop = true;
			this.linkLabelBrightness.Text = "Brightness:";
			this.linkLabelBrightness.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelBrightness.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBrightness_LinkClicked);
			// 
			// rangeTrackBarBrightness
			// 
			this.rangeTrackBarBrightness.DivisionNum = 20;
			this.rangeTrackBarBrightness.HeightOfBar = 8;
			this.rangeTrackBarBrightness.HeightOfMark = 24;
			this.rangeTrackBarBrightness.HeightOfTick = 6;
			this.rangeTrackBarBrightness.InnerColor = System.Drawing.SystemColors.Control;
			this.rangeTrackBarBrightness.LeftColor = System.Drawing.Color.Gray;
			this.rangeTrackBarBrightness.Location = new System.Drawing.Point(8, 32);
			this.rangeTrackBarBrightness.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.TwoMarker;
			this.rangeTrackBarBrightness.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.Circle;
			this.rangeTrackBarBrightness.Name = "rangeTrackBarBrightness";
			this.rangeTrackBarBrightness.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
			this.rangeTrackBarBrightness.RangeMaximum = 255;
			this.rangeTrackBarBrightness.RangeMedian = 255;
			this.rangeTrackBarBrightness.RangeMinimum = 3;
			this.rangeTrackBarBrightness.RightColor = System.Drawing.Color.White;
			this.rangeTrackBarBrightness.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Down;
			this.rangeTrackBarBrightness.Size = new System.Drawing.Size(152, 24);
			this.rangeTrackBarBrightness.TabIndex = 9;
			this.rangeTrackBarBrightness.TotalMaximum = 255;
			this.rangeTrackBarBrightness.TotalMinimum = -255;
			this.rangeTrackBarBrightness.RangeChanging += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBrightness_RangeChanging);
			this.rangeTrackBarBrightness.RangeChanged += new BrileTor.ExtendedInterface.RangeTrackBar.RangeChangedEventHandler(this.rangeTrackBarBrightness_RangeChanged);
			// 
			// panelAddShadow
			// 
			this.panelAddShadow.Controls.Add(this.xpButtonSharpen);
			this.panelAddShadow.Controls.Add(this.xpButtonHSVStretch);
			this.panelAddShadow.Controls.Add(this.xpButtonNormalize);
			this.panelAddShadow.Controls.Add(this.xpButtonAutoContrast);
			this.panelAddShadow.Controls.Add(this.xpButtonAutoLevel);
			this.panelAddShadow.Controls.Add(this.xpButtonAutoColor);
			this.panelAddShadow.Location = new System.Drawing.Point(8, 80);
			this.panelAddShadow.Name = "panelAddShadow";
			this.panelAddShadow.Size = new System.Drawing.Size(216, 344);
			this.panelAddShadow.TabIndex = 7;
			// 
			// xpButtonSharpen
			// 
			this.xpButtonSharpen.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSharpen.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSharpen.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSharpen.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonSharpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonSharpen.ImageIndex = 3;
			this.xpButtonSharpen.ImageList = this.imageListIcons;
			this.xpButtonSharpen.Location = new System.Drawing.Point(8, 144);
			this.xpButtonSharpen.Name = "xpButtonSharpen";
			this.xpButtonSharpen.Pressed = false;
			this.xpButtonSharpen.Size = new System.Drawing.Size(96, 23);
			this.xpButtonSharpen.TabIndex = 32;
			this.xpButtonSharpen.Text = "&Sharpen";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonSharpen, "Start adding shadow to the photo");
			this.xpButtonSharpen.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonSharpen.Click += new System.EventHandler(this.xpButtonSharpen_Click);
			// 
			// xpButtonHSVStretch
			// 
			this.xpButtonHSVStretch.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonHSVStretch.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonHSVStretch.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonHSVStretch.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonHSVStretch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonHSVStretch.ImageIndex = 3;
			this.xpButtonHSVStretch.ImageList = this.imageListIcons;
			this.xpButtonHSVStretch.Location = new System.Drawing.Point(8, 48);
			this.xpButtonHSVStretch.Name = "xpButtonHSVStretch";
			this.xpButtonHSVStretch.Pressed = false;
			this.xpButtonHSVStretch.Size = new System.Drawing.Size(96, 23);
			this.xpButtonHSVStretch.TabIndex = 31;
			this.xpButtonHSVStretch.Text = "&HSV Stretch";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonHSVStretch, "Start adding shadow to the photo");
			this.xpButtonHSVStretch.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonHSVStretch.Click += new System.EventHandler(this.xpButtonHSVStretch_Click);
			// 
			// xpButtonNormalize
			// 
			this.xpButtonNormalize.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonNormalize.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonNormalize.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonNormalize.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonNormalize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonNormalize.ImageIndex = 3;
			this.xpButtonNormalize.ImageList = this.imageListIcons;
			this.xpButtonNormalize.Location = new System.Drawing.Point(8, 80);
			this.xpButtonNormalize.Name = "xpButtonNormalize";
			this.xpButtonNormalize.Pressed = false;
			this.xpButtonNormalize.Size = new System.Drawing.Size(96, 23);
			this.xpButtonNormalize.TabIndex = 30;
			this.xpButtonNormalize.Text = "&Normalize";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonNormalize, "Start adding shadow to the photo");
			this.xpButtonNormalize.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonNormalize.Click += new System.EventHandler(this.xpButtonNormalize_Click);
			// 
			// xpButtonAutoContrast
			// 
			this.xpButtonAutoContrast.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoContrast.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoContrast.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoContrast.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAutoContrast.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAutoContrast.ImageIndex = 3;
			this.xpButtonAutoContrast.ImageList = this.imageListIcons;
			this.xpButtonAutoContrast.Location = new System.Drawing.Point(8, 112);
			this.xpButtonAutoContrast.Name = "xpButtonAutoContrast";
			this.xpButtonAutoContrast.Pressed = false;
			this.xpButtonAutoContrast.Size = new System.Drawing.Size(96, 23);
			this.xpButtonAutoContrast.TabIndex = 29;
			this.xpButtonAutoContrast.Text = "Auto &Contrast";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAutoContrast, "Start adding shadow to the photo");
			this.xpButtonAutoContrast.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonAutoContrast.Click += new System.EventHandler(this.xpButtonAutoContrast_Click);
			// 
			// xpButtonAutoLevel
			// 
			this.xpButtonAutoLevel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoLevel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoLevel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoLevel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAutoLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAutoLevel.ImageIndex = 3;
			this.xpButtonAutoLevel.ImageList = this.imageListIcons;
			this.xpButtonAutoLevel.Location = new System.Drawing.Point(8, 184);
			this.xpButtonAutoLevel.Name = "xpButtonAutoLevel";
			this.xpButtonAutoLevel.Pressed = false;
			this.xpButtonAutoLevel.Size = new System.Drawing.Size(96, 23);
			this.xpButtonAutoLevel.TabIndex = 28;
			this.xpButtonAutoLevel.Text = "Auto &Level";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAutoLevel, "Start adding shadow to the photo");
			this.xpButtonAutoLevel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonAutoLevel.Click += new System.EventHandler(this.xpButtonAutoLevel_Click);
			// 
			// xpButtonAutoColor
			// 
			this.xpButtonAutoColor.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAutoColor.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAutoColor.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAutoColor.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAutoColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAutoColor.ImageIndex = 3;
			this.xpButtonAutoColor.ImageList = this.imageListIcons;
			this.xpButtonAutoColor.Location = new System.Drawing.Point(8, 16);
			this.xpButtonAutoColor.Name = "xpButtonAutoColor";
			this.xpButtonAutoColor.Pressed = false;
			this.xpButtonAutoColor.Size = new System.Drawing.Size(96, 23);
			this.xpButtonAutoColor.TabIndex = 27;
			this.xpButtonAutoColor.Text = "&Auto Color";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonAutoColor, "Start adding shadow to the photo");
			this.xpButtonAutoColor.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonAutoColor.Click += new System.EventHandler(this.xpButtonAutoColor_Click);
			// 
			// panelReShape
			// 
			this.panelReShape.Controls.Add(this.checkBoxShowGrid);
			this.panelReShape.Controls.Add(this.xpButtonDelete);
			this.panelReShape.Controls.Add(this.xpButtonCrop);
			this.panelReShape.Controls.Add(this.label11);
			this.panelReShape.Controls.Add(this.label9);
			this.panelReShape.Controls.Add(this.label7);
			this.panelReShape.Controls.Add(this.radioButtonSelect);
			this.panelReShape.Controls.Add(this.radioButtonPolygon);
			this.panelReShape.Controls.Add(this.radioButtonCircle);
			this.panelReShape.Controls.Add(this.comboBoxAspectRatio);
			this.panelReShape.Controls.Add(this.radioButtonEllipse);
			this.panelReShape.Controls.Add(this.radioButtonFreeHand);
			this.panelReShape.Controls.Add(this.radioButtonRectangle);
			this.panelReShape.Location = new System.Drawing.Point(8, 80);
			this.panelReShape.Name = "panelReShape";
			this.panelReShape.Size = new System.Drawing.Size(216, 344);
			this.panelReShape.TabIndex = 8;
			// 
			// checkBoxShowGrid
			// 
			this.checkBoxShowGrid.Location = new System.Drawing.Point(16, 264);
			this.checkBoxShowGrid.Name = "checkBoxShowGrid";
			this.checkBoxShowGrid.Size = new System.Drawing.Size(80, 24);
			this.checkBoxShowGrid.TabIndex = 17;
			this.checkBoxShowGrid.Text = "Show Grid";
			this.checkBoxShowGrid.CheckedChanged += new System.EventHandler(this.checkBoxShowGrid_CheckedChanged);
			// 
			// xpButtonDelete
			// 
			this.xpButtonDelete.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonDelete.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonDelete.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonDelete.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonDelete.ImageIndex = 11;
			this.xpButtonDelete.ImageList = this.imageListIcons;
			this.xpButtonDelete.Location = new System.Drawing.Point(112, 232);
			this.xpButtonDelete.Name = "xpButtonDelete";
			this.xpButtonDelete.Pressed = false;
			this.xpButtonDelete.TabIndex = 16;
			this.xpButtonDelete.Text = "Remove";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonDelete, "Delet all selected cropping shapes");
			this.xpButtonDelete.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonDelete.Click += new System.EventHandler(this.xpButtonDelete_Click);
			// 
			// xpButtonCrop
			// 
			this.xpButtonCrop.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCrop.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCrop.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCrop.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonCrop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCrop.ImageIndex = 1;
			this.xpButtonCrop.ImageList = this.imageListIcons;
			this.xpButtonCrop.Location = new System.Drawing.Point(112, 312);
			this.xpButtonCrop.Name = "xpButtonCrop";
			this.xpButtonCrop.Pressed = false;
			this.xpButtonCrop.TabIndex = 13;
			this.xpButtonCrop.Text = "Crop";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonCrop, "Crop photo with the shape drawn on top of photo");
			this.xpButtonCrop.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonCrop.Click += new System.EventHandler(this.xpButtonCrop_Click);
			// 
			// label11
			// 
			this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label11.Location = new System.Drawing.Point(8, 296);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(192, 3);
			this.label11.TabIndex = 11;
			// 
			// label9
			// 
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label9.Location = new System.Drawing.Point(8, 224);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(192, 3);
			this.label9.TabIndex = 10;
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(8, 112);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(192, 3);
			this.label7.TabIndex = 9;
			// 
			// radioButtonSelect
			// 
			this.radioButtonSelect.Location = new System.Drawing.Point(16, 232);
			this.radioButtonSelect.Name = "radioButtonSelect";
			this.radioButtonSelect.Size = new System.Drawing.Size(72, 24);
			this.radioButtonSelect.TabIndex = 7;
			this.radioButtonSelect.Text = "Select";
			this.radioButtonSelect.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// radioButtonPolygon
			// 
			this.radioButtonPolygon.Location = new System.Drawing.Point(16, 128);
			this.radioButtonPolygon.Name = "radioButtonPolygon";
			this.radioButtonPolygon.Size = new System.Drawing.Size(144, 24);
			this.radioButtonPolygon.TabIndex = 6;
			this.radioButtonPolygon.Text = "Polygon";
			this.radioButtonPolygon.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// radioButtonCircle
			// 
			this.radioButtonCircle.Location = new System.Drawing.Point(16, 160);
			this.radioButtonCircle.Name = "radioButtonCircle";
			this.radioButtonCircle.Size = new System.Drawing.Size(144, 24);
			this.radioButtonCircle.TabIndex = 5;
			this.radioButtonCircle.Text = "Circle";
			this.radioButtonCircle.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// comboBoxAspectRatio
			// 
			this.comboBoxAspectRatio.Items.AddRange(new object[] {
																	 "No Restriction",
																	 "As Photo",
																	 "3 x 4 (DVD)",
																	 "4 X 6 (Landscape)",
																	 "5 x 7 (Landscape)",
																	 "8 x 10 (LandScape)",
																	 "4 X 6 (Portrait)",
																	 "5 x 7  (Portrait)",
																	 "8 x 10  (Portrait)",
																	 "Square"});
			this.comboBoxAspectRatio.Location = new System.Drawing.Point(72, 80);
			this.comboBoxAspectRatio.Name = "comboBoxAspectRatio";
			this.comboBoxAspectRatio.Size = new System.Drawing.Size(96, 21);
			this.comboBoxAspectRatio.TabIndex = 3;
			this.comboBoxAspectRatio.Text = "No Restriction";
			this.comboBoxAspectRatio.SelectedIndexChanged += new System.EventHandler(this.comboBoxAspectRatio_SelectedIndexChanged);
			// 
			// radioButtonEllipse
			// 
			this.radioButtonEllipse.Location = new System.Drawing.Point(16, 48);
			this.radioButtonEllipse.Name = "radioButtonEllipse";
			this.radioButtonEllipse.Size = new System.Drawing.Size(144, 24);
			this.radioButtonEllipse.TabIndex = 2;
			this.radioButtonEllipse.Text = "Ellipse";
			this.radioButtonEllipse.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// radioButtonFreeHand
			// 
			this.radioButtonFreeHand.Location = new System.Drawing.Point(16, 192);
			this.radioButtonFreeHand.Name = "radioButtonFreeHand";
			this.radioButtonFreeHand.Size = new System.Drawing.Size(144, 24);
			this.radioButtonFreeHand.TabIndex = 1;
			this.radioButtonFreeHand.Text = "Free Hand";
			this.radioButtonFreeHand.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// radioButtonRectangle
			// 
			this.radioButtonRectangle.Location = new System.Drawing.Point(16, 16);
			this.radioButtonRectangle.Name = "radioButtonRectangle";
			this.radioButtonRectangle.Size = new System.Drawing.Size(144, 24);
			this.radioButtonRectangle.TabIndex = 0;
			this.radioButtonRectangle.Text = "Rectangle";
			this.radioButtonRectangle.CheckedChanged += new System.EventHandler(this.radioButtonTool_CheckedChanged);
			// 
			// xpButtonRedo
			// 
			this.xpButtonRedo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRedo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRedo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRedo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonRedo.ImageIndex = 9;
			this.xpButtonRedo.ImageList = this.imageListIcons;
			this.xpButtonRedo.Location = new System.Drawing.Point(128, 496);
			this.xpButtonRedo.Name = "xpButtonRedo";
			this.xpButtonRedo.Pressed = false;
			this.xpButtonRedo.TabIndex = 3;
			this.xpButtonRedo.Text = "&Redo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonRedo, "Redo last undo");
			this.xpButtonRedo.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonRedo.Click += new System.EventHandler(this.xpButtonRedo_Click);
			// 
			// xpButtonUndo
			// 
			this.xpButtonUndo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUndo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUndo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUndo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonUndo.ImageIndex = 8;
			this.xpButtonUndo.ImageList = this.imageListIcons;
			this.xpButtonUndo.Location = new System.Drawing.Point(32, 496);
			this.xpButtonUndo.Name = "xpButtonUndo";
			this.xpButtonUndo.Pressed = false;
			this.xpButtonUndo.TabIndex = 2;
			this.xpButtonUndo.Text = "&Undo";
			this.toolTipPhotoEdit.SetToolTip(this.xpButtonUndo, "Undo last change");
			this.xpButtonUndo.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonUndo.Click += new System.EventHandler(this.xpButtonUndo_Click);
			// 
			// toolBarEditPhoto
			// 
			this.toolBarEditPhoto.AutoSize = false;
			this.toolBarEditPhoto.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																								this.toolBarButtonShadow,
																								this.toolBarButtonGeneral,
																								this.toolBarButtonCrop,
																								this.toolBarButtonRedEye});
			this.toolBarEditPhoto.DropDownArrows = true;
			this.toolBarEditPhoto.ImageList = this.imageListIcons;
			this.toolBarEditPhoto.Location = new System.Drawing.Point(3, 16);
			this.toolBarEditPhoto.Name = "toolBarEditPhoto";
			this.toolBarEditPhoto.ShowToolTips = true;
			this.toolBarEditPhoto.Size = new System.Drawing.Size(231, 39);
			this.toolBarEditPhoto.TabIndex = 0;
			this.toolBarEditPhoto.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarEditPhoto_ButtonClick);
			// 
			// toolBarButtonShadow
			// 
			this.toolBarButtonShadow.ImageIndex = 3;
			this.toolBarButtonShadow.Text = "Auto Fix";
			this.toolBarButtonShadow.ToolTipText = "Auto Fix";
			// 
			// toolBarButtonGeneral
			// 
			this.toolBarButtonGeneral.ImageIndex = 0;
			this.toolBarButtonGeneral.Text = "General";
			// 
			// toolBarButtonCrop
			// 
			this.toolBarButtonCrop.ImageIndex = 1;
			this.toolBarButtonCrop.Text = "Crop";
			// 
			// toolBarButtonRedEye
			// 
			this.toolBarButtonRedEye.ImageIndex = 2;
			this.toolBarButtonRedEye.Text = "Red Eye";
			// 
			// PhotoEditForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(768, 650);
			this.Controls.Add(this.groupBoxRight);
			this.Controls.Add(this.splitterVertical);
			this.Controls.Add(this.groupBoxLeft);
			this.Controls.Add(this.splitterHorizontal);
			this.Controls.Add(this.groupBoxBottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "PhotoEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Photo";
			this.Resize += new System.EventHandler(this.PhotoEditForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoEditForm_Closing);
			this.Load += new System.EventHandler(this.PhotoEditForm_Load);
			this.Closed += new System.EventHandler(this.PhotoEditForm_Closed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PhotoEditForm_HelpRequested);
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
			this.groupBoxRight.ResumeLayout(false);
			this.panelGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSharpen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).EndInit();
			this.panelAddShadow.ResumeLayout(false);
			this.panelReShape.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion	
	}
}
