/*
 * Draws and edits a time of day held in value, showing hours and minutes side by side with a strip
 * of up and down buttons on the right. Clicks, arrow keys and the wheel all change it through
 * Step, which sets Value. The Value setter normalizes the time, repaints and raises ValueChanged
 * only when the time really changes. minutesSelected is shared by input and painting: it picks
 * which half Step changes and which half is highlighted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.TimePicker
{
	/// <summary>
	/// Picks a time of day shown as hours:minutes. A click selects the hours or the minutes;
	/// the spin buttons, the Up/Down keys and the mouse wheel change the selected part.
	/// </summary>
	public class TimePicker : UserControl
	{
		private const int ButtonWidth = 16;
		private TimeSpan value = TimeSpan.Zero;
		private string format = "HH:mm";
		private Color buttonColor = SystemColors.Control, selectedColor = SystemColors.Highlight, separatorColor = SystemColors.ControlText;
		private bool showDropDown;
		private bool minutesSelected;

		public event EventHandler ValueChanged;

		public TimePicker()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			Size = new Size(88, 22);
		}

		/// <summary>The time of day; kept within 00:00 to 23:59, seconds dropped.</summary>
		public TimeSpan Value
		{
			get { return value; }
			set
			{
				// Hours and minutes are wrapped into range and days and seconds dropped, e.g. a
				// span of -00:30 has Minutes -30, giving (-30 + 60) % 60 = 30 and so 00:30, while
				// 25:10 gives 01:10.
				TimeSpan v = new TimeSpan(((value.Hours % 24) + 24) % 24, ((value.Minutes % 60) + 60) % 60, 0);
				// An equal value skips the repaint and raises no ValueChanged.
				if (v == this.value)
					return;
				this.value = v;
				Invalidate();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		public string Format { get { return format; } set { format = value; Invalidate(); } }
		public Color ButtonColor { get { return buttonColor; } set { buttonColor = value; Invalidate(); } }
		public Color SelectedColor { get { return selectedColor; } set { selectedColor = value; Invalidate(); } }
		public Color SeparatorColor { get { return separatorColor; } set { separatorColor = value; Invalidate(); } }
		public bool ShowDropDown { get { return showDropDown; } set { showDropDown = value; Invalidate(); } }

		/// <summary>Adds steps to the selected part (hours or minutes), wrapping round.</summary>
		private void Step(int steps)
		{
			// Only the selected part wraps, with no carry: minutes 00 stepped by -1 become 59 with
			// the hours unchanged, and hours 00 stepped by -1 become 23. Adding 60 or 24 keeps the
			// sum non-negative for single steps.
			if (minutesSelected)
				Value = new TimeSpan(value.Hours, (value.Minutes + steps + 60) % 60, 0);
			else
				Value = new TimeSpan((value.Hours + steps + 24) % 24, value.Minutes, 0);
		}

		/// <summary>
		/// The area left of the buttons is split evenly into hours and minutes, e.g. a width of 88
		/// gives (88 - 16) / 2 = 36 pixels for each.
		/// </summary>
		private int FieldWidth { get { return (Width - ButtonWidth) / 2; } }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (!Enabled || e.Button != MouseButtons.Left)
				return;
			// Inside the button strip, the upper half steps up and the lower half steps down;
			// otherwise the clicked half chooses hours or minutes.
			if (e.X >= Width - ButtonWidth)
				Step(e.Y < Height / 2 ? 1 : -1);
			else
			{
				minutesSelected = e.X >= FieldWidth;
				Invalidate();
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (Enabled)
				Step(e.Delta > 0 ? 1 : -1);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// The arrow keys are claimed as input keys so that they reach OnKeyDown instead of
			// moving the focus to another control.
			if (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right)
				return true;
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			switch (e.KeyCode)
			{
				case Keys.Up: Step(1); break;
				case Keys.Down: Step(-1); break;
				case Keys.Left: minutesSelected = false; Invalidate(); break;
				case Keys.Right: minutesSelected = true; Invalidate(); break;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(Enabled ? BackColor : SystemColors.Control);
			int fw = FieldWidth;
			Rectangle hours = new Rectangle(0, 0, fw, Height), minutes = new Rectangle(fw, 0, fw, Height);
			using (SolidBrush b = new SolidBrush(selectedColor))
				g.FillRectangle(b, minutesSelected ? minutes : hours);
			Color fore = Enabled ? ForeColor : SystemColors.GrayText;
			TextFormatFlags centre = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
			TextRenderer.DrawText(g, value.Hours.ToString("00"), Font, hours, fore, centre);
			TextRenderer.DrawText(g, value.Minutes.ToString("00"), Font, minutes, fore, centre);
			// The colon is drawn in an 8-pixel box centred on the border between the two halves.
			TextRenderer.DrawText(g, ":", Font, new Rectangle(fw - 4, 0, 8, Height), separatorColor, centre);
			Rectangle up = new Rectangle(Width - ButtonWidth, 0, ButtonWidth, Height / 2);
			// The lower button takes Height - Height / 2, so an odd height such as 23 splits into
			// 11 and 12 with no row left out.
			Rectangle down = new Rectangle(Width - ButtonWidth, Height / 2, ButtonWidth, Height - Height / 2);
			using (SolidBrush b = new SolidBrush(buttonColor))
			{
				g.FillRectangle(b, up);
				g.FillRectangle(b, down);
			}
			ControlPaint.DrawScrollButton(g, up, ScrollButton.Up, ButtonState.Flat);
			ControlPaint.DrawScrollButton(g, down, ScrollButton.Down, ButtonState.Flat);
			// Width - 1 and Height - 1 keep the frame inside the client area.
			g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
		}
	}
}
