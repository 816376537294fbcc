using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.PhotoMessageBox;
using BrileTor.ApplicationConfiguration;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoValidating;
using BrileTor.PhotoBrowser;
using Unit = BrileTor.SystemFramework.Unit;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// PrintDialogForm: Has provisions to print photos one per sheet, several copies of one
	/// photo per sheet. Create photo packages
	/// </summary>
	public partial class PrintDialogForm : Form
	{
		#region Draw Image Functions


		/// <summary>
		/// Force the preview update
		/// </summary>
		private void ReDrawPreviewPanel()
		{
			this.panelPreview.Invalidate(true);
		}
		/// <summary>
		/// 'Print' the image in the panel
		/// </summary>
		/// <param name="g"></param>
		private void PaintPrintPreview(Graphics g)
		{
			Bitmap bitmap = null;

			try
			{
				int nidx;
				BrileTor.PhotoBrowser.PhotoAlbumDocument doc = (BrileTor.PhotoBrowser.PhotoAlbumDocument)this.photoPreview.Document;
				int count = doc.Images.Count;

				nidx = current;
				BrileTor.PhotoBrowser.ImageEntry b;
				
				// current must be a valid index into doc.Images when the panel paints.
				b = doc.Images[nidx];
				if (b.PhotoCreated == false)
					b.CreatePhoto();

				Bitmap bmp = b.Photo;
				//Need to lock here for the multliThreading
				lock (this)
				{
					bitmap = PrintToBitmap(g, bmp);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					g.InterpolationMode= System.Drawing.Drawing2D.InterpolationMode.Bicubic;
					DrawPhoto(g, bitmap, this.panelPreview.ClientRectangle);
				}
			}
			catch(Exception ex)
			{
				this.LoggingError("PrintDialogForm:PaintPrintPreview" + " - " + ex.ToString());
			}
			finally
			{
				// Only the bitmap produced by PrintToBitmap is disposed here. bmp belongs to the
				// image entry and is reused.
				if (bitmap != null)
					bitmap.Dispose();
			}
		}

		/// <summary>
		/// Paint a image preview
		/// </summary>
		/// <param name="g"></param>
		/// <param name="bitmap"></param>
		private void DrawPreviewPhoto(Graphics g, Bitmap bitmap)
		{
			try
			{
				g.Clear(System.Drawing.Color.White);
				// The whole bitmap is stretched to the panel's client area without keeping its
				// aspect ratio.
				g.DrawImage(bitmap,
					this.panelPreview.ClientRectangle,
					0,
					0,
					bitmap.Width,
					bitmap.Height,
					System.Drawing.GraphicsUnit.Pixel);

			}
			catch(Exception ex)
			{
				this.LoggingError("PrintDialogForm:DrawPreviewPhoto"+ " - " + ex.ToString());
			}
		}
		#endregion

		#region Button Click Functions
		private void xpButtonPrint_Click(object sender, System.EventArgs e)
		{
			string reminderPath = System.IO.Path.Combine(Application.StartupPath, "Data\\print.rtf");
			ReminderForm rf = new ReminderForm(reminderPath, options.InstallDate);
			rf.ShowDialog();
		}
		#endregion

		#region Print Handlers
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			try
			{
				// The comparison uses pageNumber before it is incremented, so with pageNumber at 0
				// and endPage at 2 the calls see 0, 1 and 2, and three pages are printed. The last
				// page is the one where the old value is no longer below endPage.
				if (pageNumber++ < endPage)
					e.HasMorePages = true;
				else
					e.HasMorePages = false;

				BrileTor.PhotoBrowser.PhotoAlbumDocument doc = (BrileTor.PhotoBrowser.PhotoAlbumDocument)this.photoPreview.Document;
				BrileTor.PhotoBrowser.ImageEntryCollection imgs = doc.Images;

				// current is advanced on every page so the next PrintPage call takes the next
				// image. The preview navigation shares this field, so after a print job it points
				// one past the last printed image.
				int nidx = current++;
				BrileTor.PhotoBrowser.ImageEntry b = imgs[nidx];
				if (b.PhotoCreated == false)
					b.CreatePhoto();

				Bitmap bitmap = b.Photo;

				PrintPage(e, bitmap);
			}
			catch(Exception ex)
			{
				this.LoggingError("PrintDialogForm:printDocument_PrintPage - " + ex.ToString());
			}
		}
		private void PrintPage(PrintPageEventArgs e, Bitmap bitmap)
		{
			Bitmap tempbmp = null;
			try
			{
				if(bitmap == null)
					return;

				// Determine the offset of the print area
				IntPtr hdc = e.Graphics.GetHdc();
				// PHYSICALOFFSETX and PHYSICALOFFSETY give the distance, in device units, from the
				// physical paper edge to the printable area. Shifting destRect back by these
				// amounts lines up its origin with the paper edge rather than with the printable
				// area.
				int xOffset = PrintDialogForm.GetDeviceCaps(hdc, PrintDialogForm.PHYSICALOFFSETX);
				int yOffset = PrintDialogForm.GetDeviceCaps(hdc, PrintDialogForm.PHYSICALOFFSETY);
				
				// The HDC must be released before the Graphics object is used again. GDI+ calls on
				// a Graphics whose HDC is still held fail.
				e.Graphics.ReleaseHdc(hdc);

				//RightOffset & BottomOffset is Width/Height of the printable area
				int RightOffset = Utils.ConvertToPixels(e.PageBounds.Width/100.0f, Unit.Inch, e.Graphics.DpiX);
				int BottomOffset = Utils.ConvertToPixels(e.PageBounds.Height/100.0f, Unit.Inch, e.Graphics.DpiY);
				Rectangle destRect =  new Rectangle(new Point(0, 0), new Size(RightOffset, BottomOffset));
				destRect.Offset(0 - xOffset, 0 - yOffset);
				
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				e.Graphics.InterpolationMode= System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

				//Set the print output unit to pixcel, not to inch as before
				e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel; 
				this.PrintToPrinter(e.Graphics, bitmap, destRect);

			}
			catch(Exception ex)
			{
				this.LoggingError("PrintDialogForm:PrintPage"  + " - " + ex.ToString());
			}
			finally
			{
				if(tempbmp != null)
					tempbmp.Dispose();
			}
		}
		private int MarginLeft(float dpiX, float dpiY)
		{
			/*
			 * The printer dictates how much non-printable margin should be specified.
			 * As part of the print margins specification, we need to make sure that these margins
			 * are possible for the specified printer. Currently not sure how to change the
			 * dpi unit, that a margin is expressed in. By default, printer margin is 100/0.01 inch.
			*/
			int leftMargin = options.Margin.Left;
			return  Utils.ConvertToPixels(leftMargin/100.0f, Unit.Inch, dpiX);
		}
		private int MarginRight(float dpiX, float dpiY)
		{
			/*
			 * The printer dictates how much non-printable margin should be specified.
			 * As part of the print margins specification, we need to make sure that these margins
			 * are possible for the specified printer. Currently not sure how to change the
			 * dpi unit, that a margin is expressed in. By default, printer margin is 100/0.01 inch.
			*/
			int rightMargin = options.Margin.Right;
			return  Utils.ConvertToPixels(rightMargin/100.0f, Unit.Inch, dpiX);
		}
		private int MarginTop(float dpiX, float dpiY)
		{
			/*
			 * The printer dictates how much non-printable margin should be specified.
			 * As part of the print margins specification, we need to make sure that these margins
			 * are possible for the specified printer. Currently not sure how to change the
			 * dpi unit, that a margin is expressed in. By default, printer margin is 100/0.01 inch.
			*/
			int topMargin = options.Margin.Top;
			return	Utils.ConvertToPixels(topMargin/100.0f, Unit.Inch, dpiY);
		}
		private int MarginBottom(float dpiX, float dpiY)
		{
			/*
			 * The printer dictates how much non-printable margin should be specified.
			 * As part of the print margins specification, we need to make sure that these margins
			 * are possible for the specified printer. Currently not sure how to change the
			 * dpi unit, that a margin is expressed in. By default, printer margin is 100/0.01 inch.
			*/
			int bottomMargin = options.Margin.Bottom;
			return	Utils.ConvertToPixels(bottomMargin/100.0f, Unit.Inch, dpiY);
		}

		#endregion

		#region Events
		private void buttonPrinter_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				// pass over the default printers available on the system; It does get messed up in the VS designer,
				// be sure it is right here, before using it.
				printDialog.Document = printDocument;
				// Assigning printDocument's own settings object means edits made in the dialog
				// land on the document's settings as well.
				printDialog.PrinterSettings = printDocument.PrinterSettings;
				
				// Always update the PrintDialog with what the user has selected in the ComboBox.
				printDialog.PrinterSettings.PrinterName = this.comboBoxPrinter.Text;
				DialogResult result =  printDialog.ShowDialog();
				if (result ==  DialogResult.OK)
				{
					printDocument.PrinterSettings = printDialog.PrinterSettings;
					UpdatePrinterSettings();
				}
			}
			catch(Exception ex)
			{
				this.LoggingError("PrintDialogForm:buttonPrinter_Click"+ " - " + ex.ToString());
			}
		}
		private void buttonPageSetup_Click(object sender, System.EventArgs e)
		{
			try
			{
				pageSetupDialog.Document = printDocument;
				// A fresh PageSettings is seeded from the saved options. Margins there are in
				// hundredths of an inch, the same unit as options.Margin.
				PageSettings pg = new PageSettings();
				pg.Margins.Bottom = options.Margin.Bottom;
				pg.Margins.Top = options.Margin.Top;
				pg.Margins.Left = options.Margin.Left;
				pg.Margins.Right = options.Margin.Right;
				pg.Landscape = options.Landscape;

				// Because "papers" is null DrawImage causes GDI+ to throw an exception,
				// but only if DrawImage is called after single-stepping through the code - weird!
				// Initialize the "pageSetupDialog_PageSettings" member to intialize "papers" to a non-zero value.
				pageSetupDialog.PageSettings = pg;
					
				DialogResult result = pageSetupDialog.ShowDialog();
				if (result ==  DialogResult.OK)
				{
					printDocument.PrinterSettings = pageSetupDialog.PrinterSettings;
					// The Margin constructor takes its values in the order bottom, top, left,
					// right.
					Margin m = new Margin(pg.Margins.Bottom, pg.Margins.Top, pg.Margins.Left, pg.Margins.Right);
					options.Margin = m;
					options.Landscape = pg.Landscape;
					UpdatePrinterSettings();
				}

			}
			catch(Exception ex)
			{
				this.LoggingError("PrintDialogForm:buttonPageSetup_Click"+ " - " + ex.ToString());
			}
		}
		private void PrintDialogForm_Closed(object sender, System.EventArgs e)
		{
			if (m_Brush != null)
				m_Brush.Dispose();

			if (m_Pen != null)
				m_Pen.Dispose();
		}

		private void radioButton4_6_Click(object sender, System.EventArgs e)
		{
			// The paper size combo is enabled only while SetPrintSizeOptions may change its
			// selection, and then locked again so the user cannot change it directly.
			this.comboBoxPaperSize.Enabled = true;
			SetPrintSizeOptions();
			ReDrawPreviewPanel();
			this.comboBoxPaperSize.Enabled = false;
		}
		private void radioButton4x6borderless_Click(object sender, System.EventArgs e)
		{
			this.comboBoxPaperSize.Enabled = true;
			SetPrintSizeOptions();
			ReDrawPreviewPanel();
			this.comboBoxPaperSize.Enabled = false;
		}
		private void radioButton8x10Broderless_Click(object sender, System.EventArgs e)
		{
			this.comboBoxPaperSize.Enabled = true;
			SetPrintSizeOptions();
			ReDrawPreviewPanel();
			this.comboBoxPaperSize.Enabled = false;
		}
		private void radioButton8x10_Click(object sender, System.EventArgs e)
		{
			this.comboBoxPaperSize.Enabled = true;
			SetPrintSizeOptions();
			ReDrawPreviewPanel();
			this.comboBoxPaperSize.Enabled = false;
		}
		private void radioButtonFitOnPage_Click(object sender, System.EventArgs e)
		{
			// Unlike the fixed print sizes, fit-on-page leaves the paper size combo enabled for
			// the user.
			this.comboBoxPaperSize.Enabled = true;
			SetPrintSizeOptions();
			ReDrawPreviewPanel();
		}
		private void radioButtonPortrait_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.bLanscape = false;
				options.Landscape = false;
				AdjustPreviewPanel();
				ReDrawPreviewPanel();
			}
			catch(Exception ex)
			{
				this.LoggingError("PrintDialogForm:radioButtonPortrait_Click"+ " - " + ex.ToString());
			}
		}
		private void radioButtonLandscape_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.bLanscape = true;
				options.Landscape = true;
				AdjustPreviewPanel();
				ReDrawPreviewPanel();
			}
			catch(Exception ex)
			{
				this.LoggingError("PrintDialogForm:radioButtonLandscape_Click"+ " - " + ex.ToString());
			}
		}
		private void radioButtonIndividualPhoto_Click(object sender, System.EventArgs e)
		{
			options.IndividualPrints = true;
			if (this.radioButton4_6.Checked || this.radioButton4x6borderless.Checked)
				this.comboBoxPaperSize.SelectedIndex = index4x6;
			UpdatePhotoPackageStates();
			UpdatePageCountStatus();
			ReDrawPreviewPanel();
		}

		private void radioButtonPhotoPackage_Click(object sender, System.EventArgs e)
		{
			options.IndividualPrints = false;
			// Photo packages are always laid out on 8.5x11 paper.
			this.comboBoxPaperSize.SelectedIndex = index85x11;
			AdjustPreviewPanel();
			UpdatePhotoPackageStates();
			UpdatePageCountStatus();
			ReDrawPreviewPanel();
		}

		private void nudCopies_ValueChanged(object sender, System.EventArgs e)
		{
			// PrinterSettings.Copies is a short, so the up-down value is narrowed.
			printDocument.PrinterSettings.Copies = (short)this.nudCopies.Value;
		}

		void ShowMessageBox(string id)
		{
			try
			{
				this.tipBalloon = new TipBalloon();
				tipBalloon.Message = StringManager.GetString(id);
				// The screen mouse position is converted to form coordinates so the balloon
				// appears where the user clicked.
				System.Drawing.Point point = this.PointToClient(new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y));
				tipBalloon.setBalloonPosition(this, point);
				tipBalloon.Show();
			}
			catch(Exception ex)
			{
				this.LoggingError("PrintDialogForm:ShowMessageBox - " + ex.ToString());
			}
		}
		private void linkLabelCropToMatch_Click(object sender, System.EventArgs e)
		{
			ShowMessageBox("IDS_PRINT_CROP");
		}

		private void linkLabelPrintSinglePhoto_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_PRINT_SINGLEPHOTO");
		}

		private void linkLabelPrintBorderless_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_PRINT_BORDERLESS");
		}

		private void linkLabelIndividualPhoto_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_PRINT_INDIVIDUALPHOTO");
		}

		private void linkLabelPhotoPackage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_PRINT_PHOTOPACKAGE");
		}

		private void linkLabelPackageCropToFit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_PRINT_PHOTOPACKAGE_CROPFIT");
		}

		private void linkLabelPackageOffset_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_PRINT_PHOTOPACKAGE_OFFSET");
		}

		private void xpButtonBackward_Click(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			current--;
			ReDrawPreviewPanel();
			UpdatePageCountStatus();
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void xpButtonForward_Click(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			current++;
			ReDrawPreviewPanel();
			UpdatePageCountStatus();
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void numericUpDownLeft_ValueChanged(object sender, System.EventArgs e)
		{
			// The up-down shows inches and options stores hundredths of an inch. The cast
			// truncates, so 1.255 becomes 125.
			int left = (int)(this.numericUpDownLeft.Value * 100);
			options.Margin.Left = left;
			ReDrawPreviewPanel();
		}

		private void numericUpDownRight_ValueChanged(object sender, System.EventArgs e)
		{
			int right = (int)(this.numericUpDownRight.Value * 100);
			options.Margin.Right = right;
			ReDrawPreviewPanel();
		}

		private void numericUpDownTop_ValueChanged(object sender, System.EventArgs e)
		{
			int top = (int)(this.numericUpDownTop.Value * 100);
			options.Margin.Top = top;
			ReDrawPreviewPanel();
		}

		private void numericUpDownBottom_ValueChanged(object sender, System.EventArgs e)
		{
			int bottom = (int)(this.numericUpDownBottom.Value * 100);
			options.Margin.Bottom = bottom;
			ReDrawPreviewPanel();
		}

		private void checkBoxCropToMatch_CheckedChanged(object sender, System.EventArgs e)
		{
			options.CropToMatch = this.checkBoxCropToMatch.Checked;
			ReDrawPreviewPanel();
		}

		private void photoPreview_SelectedImageChanged(object sender, BrileTor.PhotoBrowser.ImageChangedArgs e)
		{
			// Only the first selected image drives the preview.
			current = photoPreview.SelectedIndices[0];
			ReDrawPreviewPanel();
		}
		private void comboBoxPrinter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changing the printer refills the paper sizes, because the list depends on the
			// selected printer.
			options.PrinterName = this.comboBoxPrinter.Text;
			printDocument.PrinterSettings.PrinterName = options.PrinterName;
			PopulatePaperSizeComboBox();
		}

		private void comboBoxPaperSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetPaperSize();
			ReDrawPreviewPanel();
		}

		private void panelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			PaintPrintPreview(e.Graphics);
		}

		private void comboBoxPageLayeoutType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.comboBoxPhotoPackage.Items.Clear();
			this.comboBoxPaperSize.Enabled = true;
			switch(this.comboBoxPageLayeoutType.SelectedIndex)
			{
				case 0:
					AddPhotoPackages();
					this.comboBoxPaperSize.SelectedIndex = index85x11;
					break;
				case 1:
					// A value of -1 means no borderless 8.5x11 paper size was found for the
					// current printer. In that case the bordered size is used instead.
					if (index85x11Borderless == -1)
					{
						MessageBox.Show("You printer cannot print borderless photos. But you will be allowed to print photo packages with borders", 
							"Print Warning", 
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);

						this.comboBoxPaperSize.SelectedIndex = index85x11;
					}
					else
					{
						this.comboBoxPaperSize.SelectedIndex = index85x11Borderless;
					}

					AddBorderlessPackages();
					break;
				case 2:
					AddGreetingCardPackages();
					break;
				default:
					break;
			}

			// Every layout branch must add at least one package, or selecting index 0 throws.
			this.comboBoxPhotoPackage.SelectedIndex = 0;
			this.comboBoxPaperSize.Enabled = false;
			// The preview is resized only after the paper size selection above has settled, so it
			// reflects the new paper.
			AdjustPreviewPanel();
			this.panelPackagePreview.Invalidate(true);
		}

		private void panelPackagePreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			PaintPackagePreview(e.Graphics, this.panelPackagePreview.ClientRectangle);
		}

		private void comboBoxPhotoPackage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			AdjustPreviewPanel();
			this.panelPackagePreview.Invalidate(true);
		}

		private void checkBoxPackagePrintCrop_CheckedChanged(object sender, System.EventArgs e)
		{
			options.PackageCropToFit = this.checkBoxPackagePrintCrop.Checked;
			this.panelPackagePreview.Invalidate(true);
			ReDrawPreviewPanel();
		}

		private void numericUpDownPackageOffset_ValueChanged(object sender, System.EventArgs e)
		{
			options.PackageOffset = (float)this.numericUpDownPackageOffset.Value;
			this.panelPackagePreview.Invalidate(true);
			ReDrawPreviewPanel();
		}

		private void xpButtonContactSheets_Click(object sender, System.EventArgs e)
		{
			ContactSheetForm csf = new ContactSheetForm((BrileTor.PhotoBrowser.PhotoAlbumDocument)this.photoPreview.Document, options);
			csf.ShowDialog();
		}
		#endregion

		private void PrintDialogForm_Load(object sender, System.EventArgs e)
		{
			string licFile = System.IO.Path.Combine(Application.StartupPath, "License.xml");
			PhotoValidate pv = new PhotoValidate(licFile);
			if (pv.IsValid == false)
			{
				MessageBox.Show("You don't have a valid license to run. Please contact Example Imaging Corporation.",
					"License Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				// Exit asks the application to close. This handler still returns normally
				// afterwards.
				Application.Exit();
			}
		}

		private void xpButtonHelp_Click(object sender, System.EventArgs e)
		{
			Utils.OnHelpRequested(this, new System.Windows.Forms.HelpEventArgs(Control.MousePosition), "Print.htm");
		}

		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
	}
}
