using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.GraphicObjects;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;

namespace BrileTor.PhotoPackage
{
	/// <summary>
	/// The handlers PhotoPackageForm's designer wires: page navigation, orientation, package
	/// choice, dropping photos into the package frames, saving and printing the packages.
	/// </summary>
	public partial class PhotoPackageForm : System.Windows.Forms.Form
	{
		private PrintDocument printDocument = new PrintDocument();

		/// <summary>
		/// Shows page current of the package list (or the page being made when the list is empty).
		/// </summary>
		private void ShowPage()
		{
			if (current < m_pages.Count)
				photoViewerPreview.Page = m_pages[current];
			photoViewerPreview.Invalidate(true);
			UpdatePageCountStatus();
		}

		private void xpButtonForward_Click(object sender, System.EventArgs e)
		{
			if (current < m_pages.Count - 1)
				++current;
			ShowPage();
		}

		private void xpButtonBackward_Click(object sender, System.EventArgs e)
		{
			if (current > 0)
				--current;
			ShowPage();
		}

		/// <summary>
		/// Adds the page being made to the package list and starts a new one of the same package.
		/// </summary>
		private void xpButtonAddPackage_Click(object sender, System.EventArgs e)
		{
			m_pages.Add((GraphicPage)_currentPage.Clone());
			current = m_pages.Count - 1;
			GeneratePage();
			UpdatePageCountStatus();
		}

		private void xpButtonSaveCurrent_Click(object sender, System.EventArgs e)
		{
			if (saveFileDialogPhoto.ShowDialog(this) == DialogResult.OK)
				manager.SaveSinglePage(saveFileDialogPhoto.FileName, _currentPage);
		}

		private void xpButtonSavePackage_Click(object sender, System.EventArgs e)
		{
			if (m_pages.Count == 0)
				m_pages.Add((GraphicPage)_currentPage.Clone());
			if (saveFileDialogPhoto.ShowDialog(this) == DialogResult.OK)
				manager.SavePackage(saveFileDialogPhoto.FileName, m_pages);
		}

		/// <summary>
		/// Prints the package pages (the page being made when none was added) in the print form.
		/// </summary>
		private void xpButtonPrintPackage_Click(object sender, System.EventArgs e)
		{
			GraphicPageCollection pages = new GraphicPageCollection(m_pages);
			if (pages.Count == 0)
				pages.Add(_currentPage);
			PrintCalendarForm form = new PrintCalendarForm((PhotoAlbumDocument)photoPreview.Document, pages, printDocument, options);
			form.ShowDialog(this);
		}

		/// <summary>
		/// Chooses the printer the packages print on.
		/// </summary>
		private void xpButtonPrinter_Click(object sender, System.EventArgs e)
		{
			PrintDialog dlg = new PrintDialog();
			dlg.Document = printDocument;
			if (dlg.ShowDialog(this) == DialogResult.OK)
				options.PrinterName = printDocument.PrinterSettings.PrinterName;
		}

		private void radioButtonPortrait_Click(object sender, System.EventArgs e)
		{
			bLanscape = false;
			AdjustPreviewPanel();
			GeneratePage();
		}

		private void radioButtonLandscape_Click(object sender, System.EventArgs e)
		{
			bLanscape = true;
			AdjustPreviewPanel();
			GeneratePage();
		}

		private void comboBoxPageLayeoutType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			comboBoxPhotoPackage.Items.Clear();
			switch (comboBoxPageLayeoutType.SelectedIndex)
			{
				case 1:
					AddBorderlessPackages();
					break;
				case 2:
					AddGreetingCardPackages();
					break;
				default:
					AddPhotoPackages();
					break;
			}
			comboBoxPhotoPackage.SelectedIndex = 0;
		}

		private void comboBoxPhotoPackage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The constructor picks the first package before the pages exist.
			if (m_pages == null)
				return;
			GeneratePage();
			panelPackagePreview.Invalidate(true);
		}

		private void checkBoxPackagePrintCrop_CheckedChanged(object sender, System.EventArgs e)
		{
			options.PackageCropToFit = checkBoxPackagePrintCrop.Checked;
			if (m_pages != null)
				RegeneratePage();
		}

		private void numericUpDownPackageOffset_ValueChanged(object sender, System.EventArgs e)
		{
			options.PackageOffset = (float)numericUpDownPackageOffset.Value;
			if (m_pages != null)
				RegeneratePage();
		}

		/// <summary>
		/// The package's frames, scaled into the small preview.
		/// </summary>
		private void panelPackagePreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(Color.White);
			if (_currentPage == null || _currentPage.Position.Width == 0)
				return;
			float scale = Math.Min(panelPackagePreview.Width / _currentPage.Position.Width, panelPackagePreview.Height / _currentPage.Position.Height);
			_currentPage.Draw(e.Graphics, new PointF(scale, scale));
		}

		/// <summary>
		/// Dragging a photo out of the browser carries its index.
		/// </summary>
		private void photoPreview_AfterMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				photoPreview.DoDragDrop(photoPreview.CurrentIndex, DragDropEffects.Copy);
		}

		private void photoViewerPreview_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(typeof(int)) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void photoViewerPreview_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(typeof(int)) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void photoViewerPreview_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point pt = photoViewerPreview.PointToClient(new Point(e.X, e.Y));
			RectangleF page = _currentPage.Position;
			Rectangle rc = photoViewerPreview.ClientRectangle;
			float scale = Math.Min(rc.Width / page.Width, rc.Height / page.Height);
			PlacePhoto((int)e.Data.GetData(typeof(int)), new PointF(pt.X / scale, pt.Y / scale));
		}

		/// <summary>
		/// Puts photo photoIndex of the album into the package frame at pagePoint (page
		/// coordinates), replacing the photo that frame held. Returns false when no frame is there.
		/// </summary>
		private bool PlacePhoto(int photoIndex, PointF pagePoint)
		{
			GraphicObject frame = _currentPage.GetLayerAt(1).HitTest(pagePoint);
			Bitmap photo = GetPhotoAt(photoIndex);
			if (frame == null || photo == null)
				return false;
			GraphicLayer photos = _currentPage.GetLayerAt(2);
			for (int i = photos.ObjectCount - 1; i >= 0; i--)
			{
				if (photos.GetObjectAt(i).Index == frame.Index)
					photos.RemoveObject(photos.GetObjectAt(i));
			}
			GraphicImage image = new GraphicImage(photo);
			image.Index = frame.Index;
			image.Regenerate(frame.Position, bFrameBestFit, bFrameCropToFit);
			photos.AddObject(image);
			photoViewerPreview.Invalidate(true);
			return true;
		}

		private void PhotoFrameForm_Closed(object sender, System.EventArgs e)
		{
			if (fileLogger != null)
				fileLogger.Close();
			if (m_Brush != null)
				m_Brush.Dispose();
			if (m_Pen != null)
				m_Pen.Dispose();
		}
	}
}
