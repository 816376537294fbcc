using System;
using System.Drawing;
using System.Windows.Forms;
using BrileTor.GraphicFilters;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// Draws the histogram of a photo's channel (value, red, green or blue, chosen in the list):
	/// one bar per level, the highest count reaching the top.
	/// </summary>
	public class HistogramForm : Form
	{
		private Histogram histogram;
		private ComboBox comboBoxChannel = new ComboBox();
		private PictureBox pictureBoxHistogram = new PictureBox();

		public HistogramForm(Bitmap photo)
		{
			this.Text = "Histogram";
			this.ClientSize = new Size(276, 180);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			comboBoxChannel.SetBounds(10, 10, 120, 21);
			comboBoxChannel.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxChannel.Items.AddRange(new object[] { "Value", "Red", "Green", "Blue" });
			comboBoxChannel.SelectedIndexChanged += delegate
			{
				// The selected index is cast straight to HistogramChannel, so the list order must
				// follow that enum's values.
				pictureBoxHistogram.Image = DrawHistogram((HistogramChannel)comboBoxChannel.SelectedIndex, new Size(256, 128));
			};
			pictureBoxHistogram.SetBounds(10, 40, 256, 128);
			pictureBoxHistogram.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.AddRange(new Control[] { comboBoxChannel, pictureBoxHistogram });

			histogram = new Histogram(photo, 3);
			histogram.Calculate();
			// This runs last because setting the index fires the handler, which needs the
			// calculated histogram.
			comboBoxChannel.SelectedIndex = 0;
		}

		/// <summary>The channel's counts as bars on white, levels left to right.</summary>
		public Bitmap DrawHistogram(HistogramChannel channel, Size size)
		{
			// Starting at 1 avoids dividing by zero for a channel with no counts.
			double max = 1;
			for (int level = 0; level < 256; level++)
				max = Math.Max(max, histogram.GetValue(channel, level));
			Color color = channel == HistogramChannel.HISTOGRAM_RED ? Color.Red :
				channel == HistogramChannel.HISTOGRAM_GREEN ? Color.Green :
				channel == HistogramChannel.HISTOGRAM_BLUE ? Color.Blue : Color.Black;
			Bitmap bitmap = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Pen pen = new Pen(color))
			{
				g.Clear(Color.White);
				for (int level = 0; level < 256; level++)
				{
					// With width 256, each level gets its own column.
					int x = level * size.Width / 256;
					// The channel's highest count fills the height. For example, max 1000 and
					// count 500 at height 128 give 64.
					int height = (int)(histogram.GetValue(channel, level) * size.Height / max);
					if (height > 0)
						g.DrawLine(pen, x, size.Height - 1, x, size.Height - height);
				}
			}
			return bitmap;
		}
	}
}
