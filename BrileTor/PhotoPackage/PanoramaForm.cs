/*
 * Builds one wide picture from every photo of a PhotoAlbumDocument and shows it in a zoomed
 * PictureBox. The constructor makes the panorama once and keeps it in a field, so the Save button
 * writes that same bitmap. MakePanorama loads any photo not yet created, takes the smallest photo
 * height, scales every photo to that height keeping its aspect ratio, and draws them left to
 * right.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoPackage
{
	/// <summary>
	/// Makes a panorama: the document's photos, scaled to the height of the lowest, joined side by
	/// side in their order into one picture, shown and saved as JPEG.
	/// </summary>
	public class PanoramaForm : Form
	{
		private PhotoAlbumDocument document;
		private Bitmap panorama;
		private PictureBox pictureBoxPanorama = new PictureBox();
		private Button buttonSave = new Button();

		public PanoramaForm(PhotoAlbumDocument doc)
		{
			this.document = doc;
			this.Text = "Panorama";
			this.ClientSize = new Size(640, 320);
			this.StartPosition = FormStartPosition.CenterParent;
			pictureBoxPanorama.SetBounds(10, 10, 620, 265);
			pictureBoxPanorama.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pictureBoxPanorama.SizeMode = PictureBoxSizeMode.Zoom;
			buttonSave.SetBounds(555, 285, 75, 25);
			buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonSave.Text = "Save...";
			buttonSave.Click += new EventHandler(buttonSave_Click);
			this.Controls.AddRange(new Control[] { pictureBoxPanorama, buttonSave });

			panorama = MakePanorama();
			pictureBoxPanorama.Image = panorama;
		}

		/// <summary>The joined photos; null when the document has none.</summary>
		public Bitmap MakePanorama()
		{
			// int.MaxValue stays only when the loop sees no image, which is how an empty document
			// is detected below.
			int height = int.MaxValue;
			foreach (ImageEntry entry in document.Images)
			{
				if (!entry.PhotoCreated)
					entry.CreatePhoto();
				height = Math.Min(height, entry.Photo.Height);
			}
			if (height == int.MaxValue)
				return null;
			// Each width is truncated by integer division, e.g. 400x300 and 600x200 at height 200
			// give 266 and 600, so 866 in all.
			int width = 0;
			foreach (ImageEntry entry in document.Images)
				width += entry.Photo.Width * height / entry.Photo.Height;
			Bitmap result = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(result))
			{
				int x = 0;
				foreach (ImageEntry entry in document.Images)
				{
					// Same formula as the width loop, so the drawn widths add up exactly to the
					// bitmap width.
					int w = entry.Photo.Width * height / entry.Photo.Height;
					g.DrawImage(entry.Photo, x, 0, w, height);
					x += w;
				}
			}
			return result;
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// No panorama exists for an empty document, so there is nothing to save.
			if (panorama == null)
				return;
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "JPEG (*.jpg)|*.jpg";
			dialog.FileName = "Panorama.jpg";
			if (dialog.ShowDialog(this) == DialogResult.OK)
				panorama.Save(dialog.FileName, ImageFormat.Jpeg);
		}
	}
}
