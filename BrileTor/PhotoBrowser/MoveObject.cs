using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// One slide of a control from where it stands to a target point, in steps (fazes) from
	/// faze to endfaze. Acceleration above 1 starts fast and slows down; Bounce overshoots a
	/// little before settling. At endfaze the control stands exactly on the target.
	/// </summary>
	internal class MoveObject
	{
		public int faze;
		public int endfaze;
		private int startfaze;
		private Control ctl;
		private Point start;
		private Point target;
		private int acceleration;
		private bool bounce;

		public MoveObject(Control ctl, int startFaze, int endFaze, Point target, int acceleration, bool bounce)
		{
			this.ctl = ctl;
			this.faze = startFaze;
			this.startfaze = startFaze;
			this.endfaze = endFaze;
			this.start = ctl.Location;
			this.target = target;
			this.acceleration = acceleration;
			this.bounce = bounce;
		}

		public void Increment_State()
		{
			if (faze < endfaze)
				faze++;
			double f = Progress(faze, startfaze, endfaze, acceleration, bounce);
			ctl.Location = new Point(start.X + (int)Math.Round((target.X - start.X) * f),
				start.Y + (int)Math.Round((target.Y - start.Y) * f));
		}

		/// <summary>
		/// Share of the way done at step faze: 0 at the start, 1 at the end.
		/// </summary>
		internal static double Progress(int faze, int startfaze, int endfaze, int acceleration, bool bounce)
		{
			if (faze >= endfaze || endfaze <= startfaze)
				return 1.0;
			double t = (double)(faze - startfaze) / (endfaze - startfaze);
			double f = 1.0 - Math.Pow(1.0 - t, Math.Max(acceleration, 1));
			if (bounce)
				f += 0.1 * Math.Sin(Math.PI * t) * t;
			return f;
		}
	}

	/// <summary>
	/// One resize of a control to a target size and location, stepped like MoveObject. An
	/// opening control is brought to the front when the resize starts.
	/// </summary>
	internal class SizeObject
	{
		public int faze;
		public int endfaze;
		private int startfaze;
		private Control ctl;
		private Rectangle start;
		private Rectangle target;
		private int acceleration;
		private bool bounce;

		public SizeObject(Control ctl, int startFaze, int endFaze, Size targetSize, Point targetLocation, bool opening, int acceleration, bool bounce)
		{
			this.ctl = ctl;
			this.faze = startFaze;
			this.startfaze = startFaze;
			this.endfaze = endFaze;
			this.start = ctl.Bounds;
			this.target = new Rectangle(targetLocation, targetSize);
			this.acceleration = acceleration;
			this.bounce = bounce;
			if (opening)
				ctl.BringToFront();
		}

		public void Increment_State()
		{
			if (faze < endfaze)
				faze++;
			double f = MoveObject.Progress(faze, startfaze, endfaze, acceleration, bounce);
			ctl.Bounds = new Rectangle(
				start.X + (int)Math.Round((target.X - start.X) * f),
				start.Y + (int)Math.Round((target.Y - start.Y) * f),
				Math.Max(start.Width + (int)Math.Round((target.Width - start.Width) * f), 0),
				Math.Max(start.Height + (int)Math.Round((target.Height - start.Height) * f), 0));
		}
	}
}
