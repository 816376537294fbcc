/*
 * Prints calendar pages and handles the print dialog's control events. printDocument_PrintPage
 * takes one GraphicPage per call from m_pages, advancing the shared pageNumber up to endPage.
 * PrintPage turns the page bounds into device pixels and shifts them by the printer's hard offset
 * before PrintToPrinter draws. The other handlers write the user's choices into the shared options
 * object and printDoc's settings, then refresh the preview through ReDrawPreviewPanel. Most
 * handlers log exceptions to fileLogger and swallow them, and the Closed handler closes that
 * logger.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.PhotoMessageBox;
using BrileTor.PhotoBrowser;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.GraphicObjects;

#endregion
using Unit = BrileTor.SystemFramework.Unit;

namespace BrileTor.PhotoDialog
{

	public partial class PrintCalendarForm : System.Windows.Forms.Form
	{
			// print document
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			try
			{
                // The page is read before pageNumber advances, so the first call prints whatever
                // index pageNumber was left at by the code that started printing.
                GraphicPage page = m_pages[pageNumber];

                // The post-increment compares the old value: with pageNumber 0 and endPage 2, the
                // calls print pages 0, 1 and 2, and only the third sets HasMorePages to false, so
                // endPage is inclusive.
                if (pageNumber++ < endPage)
				{
					e.HasMorePages = true;
				}
				else
				{
					e.HasMorePages = false;
				}

				PrintPage(e,page);
			}
			catch (Exception ex)
			{
				// If the index lookup throws, HasMorePages keeps its default of false and the
				// print job ends after this call.
				fileLogger.Log(Level.Debug, "PrintDialogForm:printDocument_PrintPage - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:printDocument_PrintPage - Error");
			}
		}

		private void PrintPage(PrintPageEventArgs e, GraphicPage page)
		{
            try
            {
                if (page == null)
                    return;

                // The device context must be released before the Graphics is used again, so the
                // offsets are read and the handle is returned right away.
                IntPtr ptr = e.Graphics.GetHdc();                  // Get device context of graphics
                // The physical offsets are the printer's unprintable border in device pixels; the
                // print Graphics origin sits at that border, not at the paper's corner.
                int x = GetDeviceCaps(ptr, PHYSICALOFFSETX);       // Get x print offset
                int y = GetDeviceCaps(ptr, PHYSICALOFFSETY);       // Get y print offset
                e.Graphics.ReleaseHdc(ptr);

                // PageBounds is in hundredths of an inch, so dividing by 100 gives inches, which
                // are then converted to pixels at the device DPI.
                int x_todisp = Utils.ConvertToPixels(e.PageBounds.Width / (float)100.0, Unit.Inch, e.Graphics.DpiX);
                int y_todisp = Utils.ConvertToPixels(e.PageBounds.Height / (float)100.0, Unit.Inch, e.Graphics.DpiY);

                Rectangle printLoc = new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), new System.Drawing.Size(x_todisp, y_todisp));
                // Shifting by minus the hard offset lines the rectangle up with the physical
                // sheet, so borderless and margin layouts are measured from the paper edge.
                printLoc.Offset(0 - x, 0 - y);

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // Pixel units make drawing coordinates match the device pixels computed above and
                // the values from GetDeviceCaps.
                e.Graphics.PageUnit = GraphicsUnit.Pixel;

                PrintToPrinter(e.Graphics, page, printLoc);
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PrintDialogForm:PrintPage - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PrintDialogForm:PrintPage - Error");
            }
        }

		/// <summary>
		/// Margins in options are stored in hundredths of an inch; for example, 50 becomes 0.5
		/// inch, which is 150 pixels at 300 DPI. Left and right use the horizontal DPI, top and
		/// bottom the vertical DPI.
		/// </summary>
		private int MarginLeft(float dpiX, float dpiY)
		{
			int lMargin = options.Margin.Left;

			int left = Utils.ConvertToPixels(lMargin / (float)100.0, Unit.Inch, dpiX);

			return left;
		}

		private int MarginRight(float dpiX, float dpiY)
		{
			int rMargin = options.Margin.Right;

			int right = Utils.ConvertToPixels(rMargin / (float)100.0, Unit.Inch, dpiX);

			return right;
		}

		private int MarginTop(float dpiX, float dpiY)
		{
			int tMargin = options.Margin.Top;

			int top = Utils.ConvertToPixels(tMargin / (float)100.0, Unit.Inch, dpiY);

			return top;
		}

		private int MarginBottom(float dpiX, float dpiY)
		{
			int bMargin = options.Margin.Bottom;

			int bottom = Utils.ConvertToPixels(bMargin / (float)100.0, Unit.Inch, dpiY);

			return bottom;
		}

		private void buttonPrinter_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog shares printDoc's PrinterSettings, and the printer name is preset
				// from the combo box so the dialog opens on the printer the user already picked.
				printDialog.Document = this.printDoc;
				printDialog.PrinterSettings = this.printDoc.PrinterSettings;
				printDialog.PrinterSettings.PrinterName = this.comboBoxPrinter.Text;

				DialogResult v = printDialog.ShowDialog();

				if (v == DialogResult.OK)
				{
					// Only an OK result copies the settings back and refreshes the form's
					// printer-dependent state.
					printDoc.PrinterSettings = printDialog.PrinterSettings;

					UpdatePrinterSettings();
				}

			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:buttonPrinter_Click - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:buttonPrinter_Click - Error");
			}

		}

		private void buttonPageSetup_Click(object sender, System.EventArgs e)
		{
			try
			{
				pageSetupDialog.Document = this.printDoc;
				// A new PageSettings object is filled from options, so the dialog shows the form's
				// own margins and orientation rather than the printer defaults.
				PageSettings settings = new PageSettings();

				settings.Margins.Bottom = options.Margin.Bottom;
				settings.Margins.Top = options.Margin.Top;
				settings.Margins.Left = options.Margin.Left;
				settings.Margins.Right = options.Margin.Right; ;
				settings.Landscape = options.Landscape;

				pageSetupDialog.PageSettings =  settings;

				DialogResult r = pageSetupDialog.ShowDialog();

				if (r == DialogResult.OK)
				{
					printDoc.PrinterSettings = pageSetupDialog.PrinterSettings;
					// The page setup dialog writes the user's edits into the settings object, so
					// the new margins are read back from settings; they are passed in bottom, top,
					// left, right order.
					BrileTor.ApplicationConfiguration.Margin margin =
						new BrileTor.ApplicationConfiguration.Margin(settings.Margins.Bottom,settings.Margins.Top,settings.Margins.Left,settings.Margins.Right);
					options.Margin = margin;
					options.Landscape = settings.Landscape;

					UpdatePrinterSettings();
				}

			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:buttonPageSetup_Click - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:buttonPageSetup_Click - Error");
			}

		}
		
		private void PrintDialogForm_Closed(object sender, System.EventArgs e)
		{
			// The logger, brush and pen are released here once the form closes; no handler should
			// log after this point.
			if(fileLogger != null)
				fileLogger.Close();

			if (this.m_Brush != null)
				this.m_Brush.Dispose();

			if (this.m_Pen != null)
				this.m_Pen.Dispose();
		}

		private void radioButton4_6_Click(object sender, System.EventArgs e)
		{
			// The paper size combo is enabled only while SetPrintSizeOptions runs and is disabled
			// again afterwards, so fixed-size prints keep their paper choice locked.
			comboBoxPaperSize.Enabled = true;

			SetPrintSizeOptions();
			ReDrawPreviewPanel();
			comboBoxPaperSize.Enabled = false;
		}

		private void radioButton4x6borderless_Click(object sender, System.EventArgs e)
		{
			comboBoxPaperSize.Enabled = true;

			SetPrintSizeOptions();
			ReDrawPreviewPanel();
			comboBoxPaperSize.Enabled = false;
		}

		private void radioButton8x10Broderless_Click(object sender, System.EventArgs e)
		{
			comboBoxPaperSize.Enabled = true;

			SetPrintSizeOptions();
			ReDrawPreviewPanel();
			comboBoxPaperSize.Enabled = false;
		}

		private void radioButton8x10_Click(object sender, System.EventArgs e)
		{
			comboBoxPaperSize.Enabled = true;

			SetPrintSizeOptions();
			ReDrawPreviewPanel();
			comboBoxPaperSize.Enabled = false;
		}

		private void radioButtonFitOnPage_Click(object sender, System.EventArgs e)
		{
			comboBoxPaperSize.Enabled = true;

			// Unlike the fixed-size handlers, fit-on-page leaves the paper size combo enabled so
			// the user can pick any paper.
			SetPrintSizeOptions();
			ReDrawPreviewPanel();
		}

		private void radioButtonPortrait_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The local flag and options.Landscape are both updated, and the preview panel is
				// resized before it is redrawn so the drawing uses the new proportions.
				bLanscape = false;
				options.Landscape = false;
				AdjustPreviewPanel();
				ReDrawPreviewPanel();
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:radioButtonPortrait_Click - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:radioButtonPortrait_Click - Error");
			}
		}

		private void radioButtonLandscape_Click(object sender, System.EventArgs e)
		{
			try
			{
				bLanscape = true;
				options.Landscape = true;
				AdjustPreviewPanel();
				ReDrawPreviewPanel();
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:radioButtonLandscape_Click - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:radioButtonLandscape_Click - Error");
			}
		}

		private void radioButtonIndividualPhoto_Click(object sender, System.EventArgs e)
		{
			// The page count is recalculated before the preview index is reset and the status text
			// is updated, so the status reflects the new layout.
			options.CalendarOnSamePaper = true;

			CalcPageCount();
			current = 0;

			if (radioButton4_6.Checked || radioButton4x6borderless.Checked)
			{
				// Changing SelectedIndex raises comboBoxPaperSize_SelectedIndexChanged when the
				// index actually changes, which applies the paper size and redraws as well.
				comboBoxPaperSize.SelectedIndex = index4x6;
			}

			UpdatePageCountStatus();
			ReDrawPreviewPanel();
		}

		private void radioButtonPhotoPackage_Click(object sender, System.EventArgs e)
		{
			options.CalendarOnSamePaper = false;

			CalcPageCount();
			// The package layout starts the preview at index 12 instead of 0, and the panel is
			// resized before drawing.
			current = 12;
			AdjustPreviewPanel();
			UpdatePageCountStatus();
			ReDrawPreviewPanel();
		}

		private void nudCopies_ValueChanged(object sender, System.EventArgs e)
		{
			// PrinterSettings.Copies is a short, so the up-down value is cast; this change goes
			// straight to printDoc without touching options.
			printDoc.PrinterSettings.Copies = (short)nudCopies.Value;
		}

		#region Show MessageBox Helper

		private void ShowMessageBox(string id)
		{
			try
			{
				// A new balloon is created on each call, showing the localized text for the given
				// resource id.
				tipBalloon = new TipBalloon();

				tipBalloon.Message  = StringManager.GetString(id);

				// The balloon is placed at the mouse pointer, converted from screen coordinates to
				// this form's client coordinates.
				Point p = this.PointToClient(new Point(Control.MousePosition.X,Control.MousePosition.Y));

				tipBalloon.setBalloonPosition(this,p);

				tipBalloon.Show();
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PrintDialogForm:ShowMessageBox - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PrintDialogForm:ShowMessageBox - Error");
			}
		}

		#endregion

		#region Help Link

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

		#endregion

		#region xpButton back and forward

		private void xpButtonBackward_Click(object sender, System.EventArgs e)
		{
			// Only the preview index moves by one here; the redraw and the status update both read
			// the new current value.
			current--;
			ReDrawPreviewPanel();
			UpdatePageCountStatus();
		}

		private void xpButtonForward_Click(object sender, System.EventArgs e)
		{
			xpButtonForward.Enabled = true;
			current++;
			ReDrawPreviewPanel();
			UpdatePageCountStatus();
		}

		#endregion

		#region Margins

		private void numericUpDownLeft_ValueChanged(object sender, System.EventArgs e)
		{
			// The up-down control shows inches and options stores hundredths, so 0.255 becomes 25
			// after the int cast truncates it; the other three margin handlers follow the same
			// rule.
			int dispVal = (int)(numericUpDownLeft.Value * 100);

			options.Margin.Left = dispVal;

			ReDrawPreviewPanel();
		}

		private void numericUpDownRight_ValueChanged(object sender, System.EventArgs e)
		{
			int dispVal = (int)(numericUpDownRight.Value * 100);

			options.Margin.Right = dispVal;

			ReDrawPreviewPanel();
		}

		private void numericUpDownTop_ValueChanged(object sender, System.EventArgs e)
		{
			int dispVal = (int)(numericUpDownTop.Value * 100);

			options.Margin.Top = dispVal;

			ReDrawPreviewPanel();
		}

		private void numericUpDownBottom_ValueChanged(object sender, System.EventArgs e)
		{
			int dispVal = (int)(numericUpDownBottom.Value * 100);

			options.Margin.Bottom = dispVal;

			ReDrawPreviewPanel();
		}

		#endregion

		private void checkBoxCropToMatch_CheckedChanged(object sender, System.EventArgs e)
		{
			options.CropToMatch = false;
			ReDrawPreviewPanel();
		}

		private void photoPreview_SelectedImageChanged(object sender, ImageChangedArgs e)
		{
			// This takes the first selected index, so it relies on the preview having at least one
			// selected image when the event fires.
			current = this.photoPreview.SelectedIndices[0];
			this.ReDrawPreviewPanel();
		}

		private void comboBoxPrinter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The printer name is stored in options and applied to printDoc before the paper list
			// is rebuilt, because the list of paper sizes depends on the selected printer.
			options.PrinterName = comboBoxPrinter.Text;
			printDoc.PrinterSettings.PrinterName = options.PrinterName;

			PopulatePaperSizeComboBox();
		}

		private void comboBoxPaperSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The new paper size is applied before the redraw so the preview uses it.
			SetPaperSize();
			ReDrawPreviewPanel();
		}

		private void panelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// All preview drawing goes through PaintPrintPreview, so ReDrawPreviewPanel calls end
			// up here when the panel repaints.
			this.PaintPrintPreview(e.Graphics);
		}
	}
}
