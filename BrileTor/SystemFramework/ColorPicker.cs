/*
 * A colour-with-opacity dialog that keeps the colour in m_Color and the opacity in the slider. The
 * Color property joins the two when read and splits them when set. Clicking the sample opens the
 * standard colour dialog to change the colour. Any change of colour or opacity invalidates the
 * sample, which repaints the result over a checker board.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// A colour dialog with an opacity: the colour comes from the standard colour dialog, the
	/// alpha (0 transparent to 255 opaque) from a slider; the sample shows both.
	/// </summary>
	public class ColorPicker : Form
	{
		private Panel panelSample = new Panel();
		private TrackBar trackBarAlpha = new TrackBar();
		private Label labelAlpha = new Label();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();
		/// <summary>
		/// Only the RGB part of this field is used, because Color always takes its alpha from the
		/// slider.
		/// </summary>
		private Color m_Color = Color.Black;

		public ColorPicker()
		{
			Text = "Color";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(260, 150);

			panelSample.Bounds = new Rectangle(10, 10, 240, 40);
			panelSample.BorderStyle = BorderStyle.FixedSingle;
			panelSample.Cursor = Cursors.Hand;
			panelSample.Click += new EventHandler(panelSample_Click);
			panelSample.Paint += new PaintEventHandler(panelSample_Paint);

			labelAlpha.Bounds = new Rectangle(10, 62, 60, 20);
			labelAlpha.Text = "Opacity:";
			trackBarAlpha.Bounds = new Rectangle(70, 58, 180, 30);
			trackBarAlpha.Maximum = 255;
			trackBarAlpha.TickFrequency = 32;
			trackBarAlpha.Value = 255;
			trackBarAlpha.ValueChanged += new EventHandler(trackBarAlpha_ValueChanged);

			buttonOK.Bounds = new Rectangle(90, 115, 75, 25);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonCancel.Bounds = new Rectangle(175, 115, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;

			Controls.AddRange(new Control[] { panelSample, labelAlpha, trackBarAlpha, buttonOK, buttonCancel });
		}

		/// <summary>
		/// Opacity of the picked colour, 0 to 255.
		/// </summary>
		public int Alpha
		{
			get { return trackBarAlpha.Value; }
			// Clamped to the slider's 0 to 255 range, since a TrackBar rejects values outside its
			// Minimum and Maximum.
			set { trackBarAlpha.Value = Math.Max(0, Math.Min(255, value)); }
		}

		/// <summary>
		/// The picked colour with its alpha.
		/// </summary>
		public Color Color
		{
			get { return Color.FromArgb(Alpha, m_Color); }
			// Setting Alpha repaints only when the slider value changes, so the explicit
			// Invalidate also covers a new colour with the same alpha.
			set { m_Color = value; Alpha = value.A; panelSample.Invalidate(); }
		}

		private void panelSample_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				// The dialog gets the colour fully opaque. Any alpha it returns is ignored because
				// the slider keeps the opacity.
				dlg.Color = Color.FromArgb(255, m_Color);
				dlg.FullOpen = true;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					m_Color = dlg.Color;
					panelSample.Invalidate();
				}
			}
		}

		private void trackBarAlpha_ValueChanged(object sender, EventArgs e)
		{
			panelSample.Invalidate();
		}

		/// <summary>
		/// The colour over a checker board, so that its opacity shows.
		/// </summary>
		private void panelSample_Paint(object sender, PaintEventArgs e)
		{
			// The 10-pixel cells alternate, so cell (0,0) is grey, (10,0) is left plain and
			// (10,10) is grey again.
			for (int x = 0; x < panelSample.Width; x += 10)
				for (int y = 0; y < panelSample.Height; y += 10)
					if ((x + y) / 10 % 2 == 0)
						e.Graphics.FillRectangle(Brushes.LightGray, x, y, 10, 10);
			// This Color is the property, so a lower alpha lets more of the checker board show
			// through.
			using (SolidBrush brush = new SolidBrush(Color))
				e.Graphics.FillRectangle(brush, panelSample.ClientRectangle);
		}
	}
}
