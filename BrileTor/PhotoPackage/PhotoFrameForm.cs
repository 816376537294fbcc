/*
 * Builds a form for laying out album photos in frames or print packages and previewing the pages.
 * The constructor takes an album document and an options object. It loads the document into the
 * browser preview and creates the pen and brush. It sets the default choices, fills the package
 * list and selects its first entry, creates an empty page collection and then builds the first
 * page. Dispose releases the tip balloon and the designer components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoDialog;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoCalendar;
using BrileTor.GraphicObjects;
using BrileTor.PhotoMessageBox;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoPackage
{
	/// <summary>
	///PhotoFrameForm
	/// </summary>
	[CLSCompliant(true)]
	public partial class PhotoFrameForm : PhotoPackageForm
	{		
		private System.Windows.Forms.Label labelPageCountStatus;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.GroupBox groupBoxPhotoPackage;
		private System.Windows.Forms.GroupBox groupBoxPackagePreview;
		private System.Windows.Forms.Panel panelPackage;
		private System.Windows.Forms.Panel panelPackagePreview;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBoxPrintFormat;
		private System.Windows.Forms.LinkLabel linkLabelPrintSinglePhoto;
		private System.Windows.Forms.LinkLabel linkLabelCropToMatch;
		private System.Windows.Forms.CheckBox checkBoxCropToMatch;
		private System.Windows.Forms.CheckBox checkBoxSinglePhoto;
		private System.Windows.Forms.GroupBox groupBox6;

		private System.Windows.Forms.RadioButton radioButton5x7;
		private System.Windows.Forms.RadioButton radioButton4x6;
		private System.Windows.Forms.RadioButton radioButton3_5x5;
		private System.Windows.Forms.RadioButton radioButtonCustomeSize;
		private System.Windows.Forms.RadioButton radioButtonFitOnPage;
		private System.Windows.Forms.RadioButton radioButton8x10;
		private System.Windows.Forms.RadioButton radioButton2_1x2_8;

		private System.Windows.Forms.GroupBox groupBox2;

		private BrileTor.ExtendedInterface.XPButton xpButtonForward;
		private System.Windows.Forms.RadioButton radioButtonLandscape;
		private System.Windows.Forms.RadioButton radioButtonPortrait;
		private BrileTor.ExtendedInterface.XPButton xpButtonBackward;
		private System.Windows.Forms.TabPage tabPageLayout;
		private System.Windows.Forms.GroupBox groupBoxPackagePrintSettings;
		private System.Windows.Forms.LinkLabel linkLabelPackageCropToFit;

		private System.Windows.Forms.CheckBox checkBoxPackagePrintCrop;
		private System.Windows.Forms.GroupBox groupBoxPaperSize;
		private System.Windows.Forms.ComboBox comboBoxPaperSize;
		private System.Windows.Forms.GroupBox groupBoxMargins;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBoxPreview;
		private System.Windows.Forms.Panel panelPreview;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private System.Windows.Forms.LinkLabel linkLabelAddFrame;
		private System.Windows.Forms.LinkLabel linkLabelBackground;
		private System.Windows.Forms.RadioButton radioButtonBackground;
		private System.Windows.Forms.RadioButton radioButtonAddFrame;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Filled with silver in the constructor; the brush is created here and kept for the life
		/// of the form.
		/// </summary>
		private System.Drawing.SolidBrush m_Brush;
		/// <summary>
		/// Zero-based index of the page being shown; the constructor sets it back to 0 after the
		/// first page is generated.
		/// </summary>
		private int current = 0;

		private string fileName;
		/// <summary>
		/// Starts as Size.Empty, so no paper size is set when the form opens.
		/// </summary>
		private Size m_paperSize = Size.Empty;

		private GraphicPage _currentPage;
		private GraphicPageCollection m_pages;
		/// <summary>
		/// Defaults give crop-to-fit framing rather than best-fit framing.
		/// </summary>
		private bool bFrameBestFit = false;
		private bool bFrameCropToFit = true;
		private PhotoViewer photoViewerPreview;
		/// <summary>
		/// A compile-time constant, so every instance shares the same value.
		/// </summary>
		const float margin = 0.5f;
		AlbumDocumentManager manager = new AlbumDocumentManager();
		/// <summary>
		/// Stays null until a balloon is created; Dispose checks for null before releasing it.
		/// </summary>
		TipBalloon tipBalloon = null;



		private System.Windows.Forms.TabControl tabControlPhotoFrame;
		private System.Windows.Forms.TabPage tabPagePhotoFrame;
		private BrileTor.PhotoBrowser.PhotoAlbumBrowser photoPreview;
		private System.Windows.Forms.SaveFileDialog saveFileDialogPhoto;
		private BrileTor.ExtendedInterface.XPButton xpButtonSavePackage;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.OpenFileDialog openFileDialogPhoto;
		private System.Windows.Forms.NumericUpDown numericUpDownPackageOffset;
		private System.Windows.Forms.LinkLabel linkLabelPackageOffset;
		private System.Windows.Forms.PictureBox pictureBoxImage;
		private BrileTor.ExtendedInterface.XPButton xpButtonOpenFile;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddFrame;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddPackage;
		private BrileTor.ExtendedInterface.XPButton xpButtonPrintAlbum;
		private System.Windows.Forms.LinkLabel linkLabelKeepAspectRatio;
		private System.Windows.Forms.CheckBox checkBoxKeepAspectRatio;
		private System.Windows.Forms.RadioButton radioButtonSelect;
		private System.Windows.Forms.RadioButton radioButtonDeselect;
		private BrileTor.ExtendedInterface.XPButton xpButtonRemove;
		private System.Windows.Forms.ToolTip toolTips;
		/// <summary>
		/// The steps run in a fixed order. Controls must exist from InitializeComponent before any
		/// property is set on them. The page collection must exist before GeneratePage is called.
		/// The page count label is updated only after the first page is built.
		/// </summary>
		public PhotoFrameForm(PhotoAlbumDocument doc,PhotoAlbumOptions settings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// UserPaint with AllPaintingInWmPaint and DoubleBuffer does all drawing in WM_PAINT
			// through an off-screen buffer, which cuts flicker. ResizeRedraw repaints the whole
			// client area on every resize.
			this.SetStyle(ControlStyles.UserPaint 
				| ControlStyles.ResizeRedraw 
				| ControlStyles.SupportsTransparentBackColor 
				| ControlStyles.AllPaintingInWmPaint 
				| ControlStyles.DoubleBuffer,true);
			// The settings object is stored as given, not copied.
			options =settings;
			photoPreview.Document = doc;
			photoPreview.PreviewSize = 75;
			m_Pen = new Pen(Color.DarkGray,1.0f);
			m_Brush = new SolidBrush(Color.Silver);
			radioButtonAddFrame.Checked=true;
			// The two orientation buttons are set from the same flag, so exactly one of them
			// starts checked.
			radioButtonLandscape.Checked=bLanscape;
			radioButtonPortrait.Checked=!bLanscape;
			this.checkBoxCropToMatch.Checked=true;
			this.checkBoxSinglePhoto.Checked=false;
			// add package
			comboBoxPhotoPackage.Items.Clear();
			AddPhotoPackages();
			// Needs at least one package in the list, because setting SelectedIndex to 0 on an
			// empty ComboBox throws ArgumentOutOfRangeException.
			comboBoxPhotoPackage.SelectedIndex=0;

			// Created empty and only then filled by GeneratePage.
			m_pages=new GraphicPageCollection();
			this.photoViewerPreview.DisplayMode=DisplayMode.Matrix;
			GeneratePage();
			current =0;

			// Refreshes the page count label only after the first page exists.
			this.UpdatePageCountStatus();
			// Remove starts disabled when the form opens.
			this.xpButtonRemove.Enabled=false;

			this.radioButtonDeselect.Checked = true;
			// The checkbox and the preview viewer are both set to keep the aspect ratio, so the
			// control and the viewer start in step.
			this.checkBoxKeepAspectRatio.Checked = true;
			this.photoViewerPreview.KeepAspectRatio = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Released before the disposing check, so this step runs whether disposing is true or
			// false.
			if (tipBalloon != null)
			{
				tipBalloon.Dispose();
			}
			// The designer components are managed objects, so they are disposed only when
			// disposing is true.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called last so the base form releases its resources after this form's own.
			base.Dispose( disposing );
		}
	}
}
