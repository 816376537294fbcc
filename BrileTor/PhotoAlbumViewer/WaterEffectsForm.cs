using System;
using System.Drawing;
using System.Windows.Forms;

using BrileTor.GraphicFilters;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Shows a picture under moving water: the wave of the water filter rises and falls on a timer.
	/// </summary>
	public class WaterEffectsForm : Form
	{
		private Bitmap m_Source;
		private Bitmap m_Frame;
		private Timer timer = new Timer();
		private short m_Wave = 1;
		private short m_Step = 1;

		public WaterEffectsForm(Bitmap bmp)
		{
			m_Source = bmp;
			Text = "Water Effects";
			StartPosition = FormStartPosition.CenterParent;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
			timer.Interval = 100;
			timer.Tick += new EventHandler(timer_Tick);
			timer.Start();
		}

		/// <summary>
		/// The next frame: the wave grows to 15 and shrinks back to 1.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			Bitmap frame = new Bitmap(m_Source);
			BitmapFilter.Water(frame, m_Wave, true);
			if (m_Frame != null)
				m_Frame.Dispose();
			m_Frame = frame;
			if (m_Wave >= 15 || (m_Wave <= 1 && m_Step < 0))
				m_Step = (short)-m_Step;
			m_Wave += m_Step;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(m_Frame != null ? m_Frame : m_Source, ClientRectangle);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				timer.Dispose();
				if (m_Frame != null)
					m_Frame.Dispose();
				m_Source.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
