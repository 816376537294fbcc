using System;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;

namespace BrileTor.PhotoPackage
{
	/// <summary>
	/// The handlers PhotoFrameForm's designer wires: page navigation, orientation, package choice,
	/// the frame or background image laid over the page, selecting and removing objects, dropping
	/// photos into the frames, saving and printing the album pages.
	/// </summary>
	public partial class PhotoFrameForm : PhotoPackageForm
	{
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}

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
		/// Adds the page being made to the album pages and starts a new one of the same package.
		/// </summary>
		private void xpButtonAddPackage_Click(object sender, System.EventArgs e)
		{
			m_pages.Add((GraphicPage)_currentPage.Clone());
			current = m_pages.Count - 1;
			GeneratePage();
			UpdatePageCountStatus();
		}

		private void xpButtonSavePackage_Click(object sender, System.EventArgs e)
		{
			if (m_pages.Count == 0)
				m_pages.Add((GraphicPage)_currentPage.Clone());
			if (saveFileDialogPhoto.ShowDialog(this) == DialogResult.OK)
				manager.SavePackage(saveFileDialogPhoto.FileName, m_pages);
		}

		/// <summary>
		/// Prints the album pages (the page being made when none was added) in the print form.
		/// </summary>
		private void xpButtonPrintAlbum_Click(object sender, System.EventArgs e)
		{
			GraphicPageCollection pages = new GraphicPageCollection(m_pages);
			if (pages.Count == 0)
				pages.Add(_currentPage);
			PrintCalendarForm form = new PrintCalendarForm((PhotoAlbumDocument)photoPreview.Document, pages, new PrintDocument(), options);
			form.ShowDialog(this);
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

		private void panelPackagePreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			PaintPackagePreview(e.Graphics, panelPackagePreview.ClientRectangle);
		}

		private void radioButtonAddFrame_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonAddFrame.Checked)
				xpButtonAddFrame.Text = "Add Frame";
		}

		private void radioButtonBackground_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonBackground.Checked)
				xpButtonAddFrame.Text = "Add Background";
		}

		/// <summary>
		/// Chooses the frame or background image.
		/// </summary>
		private void xpButtonOpenFile_Click(object sender, System.EventArgs e)
		{
			if (openFileDialogPhoto.ShowDialog(this) != DialogResult.OK)
				return;
			fileName = openFileDialogPhoto.FileName;
			labelFileName.Text = Path.GetFileName(fileName);
			pictureBoxImage.Image = Image.FromFile(fileName);
		}

		/// <summary>
		/// Lays the chosen image over the whole page: on the frame layer above the photos, or on
		/// the background layer below them. Returns false when no image was chosen.
		/// </summary>
		private bool AddFrameImage()
		{
			if (pictureBoxImage.Image == null)
				return false;
			GraphicImage image = new GraphicImage(new Bitmap(pictureBoxImage.Image));
			image.Regenerate(_currentPage.Position, false, false);
			_currentPage.GetLayerAt(radioButtonBackground.Checked ? 0 : 3).AddObject(image);
			photoViewerPreview.Invalidate(true);
			return true;
		}

		private void xpButtonAddFrame_Click(object sender, System.EventArgs e)
		{
			if (!AddFrameImage())
				MessageBox.Show(this, "Please open an image first.", Text);
		}

		private void radioButtonSelect_Click(object sender, System.EventArgs e)
		{
			photoViewerPreview.DrawingTool = DrawingTool.Select;
			xpButtonRemove.Enabled = true;
		}

		private void radioButtonDeselect_Click(object sender, System.EventArgs e)
		{
			photoViewerPreview.DrawingTool = DrawingTool.None;
			photoViewerPreview.SelectObject(null);
			xpButtonRemove.Enabled = false;
		}

		private void xpButtonRemove_Click(object sender, System.EventArgs e)
		{
			photoViewerPreview.DeleteSelectedObject();
		}

		private void checkBoxKeepAspectRatio_CheckedChanged(object sender, System.EventArgs e)
		{
			photoViewerPreview.KeepAspectRatio = checkBoxKeepAspectRatio.Checked;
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
		/// Puts photo photoIndex of the album into the frame at pagePoint (page coordinates),
		/// replacing the photo that frame held. Returns false when no frame is there.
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
			if (m_Brush != null)
				m_Brush.Dispose();
			if (m_Pen != null)
				m_Pen.Dispose();
		}
	}
}
