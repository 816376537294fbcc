/*
 * Builds a dialog with original and preview panels side by side and one scroll bar per colour
 * channel. Each bar move, and each new OriginalImage, reruns UpdatePreview. UpdatePreview clones
 * the original, runs BitmapFilter.Gamma or BitmapFilter.Color on the clone and repaints both
 * panels. The bars hold integers, and Level divides them by 100 in gamma modes. The form disposes
 * only its preview copy; the original stays the caller's.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.GraphicFilters;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	/// <summary>
	/// Previews a gamma (FilterMode.Gamma/RGB: 0.2 to 5.0 per channel, 1 = unchanged) or colour
	/// shift (FilterMode.Color: -255 to 255 per channel) on a thumbnail and returns the three levels.
	/// </summary>
	public class GammaForm : UserDialog
	{
		private FilterMode m_Mode;
		private Bitmap m_OriginalImage;
		private Bitmap m_PreviewImage;
		private Panel panelOriginalImage;
		private Panel panelPreviewImage;
		private HScrollBar[] hScrollBars = new HScrollBar[3];
		private Label[] labelValues = new Label[3];

		public GammaForm(FilterMode mode)
		{
			m_Mode = mode;
			// Any mode other than FilterMode.Color takes the gamma ranges and title.
			bool gamma = mode != FilterMode.Color;
			panelOriginalImage = new Panel();
			panelOriginalImage.SetBounds(16, 16, 200, 180);
			panelOriginalImage.Paint += new PaintEventHandler(panel_Paint);
			panelPreviewImage = new Panel();
			panelPreviewImage.SetBounds(232, 16, 200, 180);
			panelPreviewImage.Paint += new PaintEventHandler(panel_Paint);
			panelOriginalImage.BorderStyle = panelPreviewImage.BorderStyle = BorderStyle.Fixed3D;
			Controls.AddRange(new Control[] { panelOriginalImage, panelPreviewImage });
			string[] names = { "Red", "Green", "Blue" };
			for (int i = 0; i < 3; i++)
			{
				Label label = new Label();
				label.Text = names[i];
				label.SetBounds(16, 214 + i * 32, 48, 20);
				HScrollBar bar = new HScrollBar();
				bar.SetBounds(72, 212 + i * 32, 240, 17);
				bar.LargeChange = 10;
				bar.Minimum = gamma ? 20 : -255;
				// A scroll bar's Value only reaches Maximum - LargeChange + 1, so LargeChange - 1
				// is added: 500 + 9 = 509 lets a gamma bar reach 500, that is 5.0.
				bar.Maximum = (gamma ? 500 : 255) + bar.LargeChange - 1;
				bar.Value = gamma ? 100 : 0;
				bar.ValueChanged += new EventHandler(bar_ValueChanged);
				hScrollBars[i] = bar;
				labelValues[i] = new Label();
				labelValues[i].SetBounds(320, 214 + i * 32, 48, 20);
				Controls.AddRange(new Control[] { label, bar, labelValues[i] });
			}
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(376, 212, 64, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(376, 244, 64, 23);
			Controls.AddRange(new Control[] { ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(452, 316);
			Text = gamma ? "Gamma" : "Color Balance";
			// No image is set yet, so this call only fills the value labels.
			UpdatePreview();
		}

		public Bitmap OriginalImage
		{
			set
			{
				m_OriginalImage = value;
				UpdatePreview();
			}
		}

		public double Red { get { return Level(0); } }
		public double Green { get { return Level(1); } }
		public double Blue { get { return Level(2); } }

		private double Level(int i)
		{
			// In gamma mode a bar at 150 gives 1.5; in colour mode a bar at -40 stays -40.
			return m_Mode == FilterMode.Color ? hScrollBars[i].Value : hScrollBars[i].Value / 100.0;
		}

		/// <summary>
		/// Rebuilds the preview from a fresh copy of the original with the current levels.
		/// </summary>
		private void UpdatePreview()
		{
			for (int i = 0; i < 3; i++)
				labelValues[i].Text = Level(i).ToString();
			if (m_OriginalImage == null)
				return;
			if (m_PreviewImage != null)
				m_PreviewImage.Dispose();
			// The filters change the bitmap in place, so they run on a clone to keep the original
			// for the left panel and for the next update.
			m_PreviewImage = (Bitmap)m_OriginalImage.Clone();
			if (m_Mode == FilterMode.Color)
				BitmapFilter.Color(m_PreviewImage, (int)Red, (int)Green, (int)Blue);
			else
				BitmapFilter.Gamma(m_PreviewImage, Red, Green, Blue);
			panelOriginalImage.Invalidate();
			panelPreviewImage.Invalidate();
		}

		private void bar_ValueChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		private void panel_Paint(object sender, PaintEventArgs e)
		{
			Bitmap bitmap = sender == panelPreviewImage ? m_PreviewImage : m_OriginalImage;
			if (bitmap != null)
				Utils.DrawBitmap(e.Graphics, bitmap, ((Panel)sender).ClientRectangle);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_PreviewImage != null)
				m_PreviewImage.Dispose();
			base.Dispose(disposing);
		}
	}
}
