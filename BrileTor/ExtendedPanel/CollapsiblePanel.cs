/*
 * Draws a gradient title bar over a panel and folds the panel down to that bar when the bar is
 * clicked; a CollapsiblePanelBar stacks such panels so that a fold pulls the ones below it upward.
 * The unfolded height is kept in expandedHeight, which only the PanelState setter writes and
 * reads. Each appearance setter just invalidates, so OnPaint redraws the bar from the fields.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrileTor.ExtendedPanel
{
	public enum PanelState
	{
		Expanded,
		Collapsed
	}

	/// <summary>
	/// A panel under a gradient title bar; clicking the title folds the panel up to the bar
	/// and clicking again unfolds it to its former height.
	/// </summary>
	public class CollapsiblePanel : Panel
	{
		private const int TitleHeight = 24;
		private string titleText = "";
		private Font titleFont = new Font("Tahoma", 8F, FontStyle.Bold);
		private Color titleFontColour = Color.Navy;
		private Color startColour = Color.White, endColour = Color.SteelBlue;
		private Image image;
		private PanelState panelState = PanelState.Expanded;
		private int expandedHeight;

		public CollapsiblePanel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			// Keeps docked children below the title bar, which OnPaint draws over the top
			// TitleHeight pixels.
			DockPadding.Top = TitleHeight;
		}

		public string TitleText { get { return titleText; } set { titleText = value; Invalidate(); } }
		public Font TitleFont { get { return titleFont; } set { titleFont = value; Invalidate(); } }
		public Color TitleFontColour { get { return titleFontColour; } set { titleFontColour = value; Invalidate(); } }
		public Color StartColour { get { return startColour; } set { startColour = value; Invalidate(); } }
		public Color EndColour { get { return endColour; } set { endColour = value; Invalidate(); } }
		public Image Image { get { return image; } set { image = value; Invalidate(); } }

		public PanelState PanelState
		{
			get { return panelState; }
			set
			{
				// Setting the same state twice returns here, so a second Collapsed cannot
				// overwrite the saved height with TitleHeight.
				if (panelState == value)
					return;
				panelState = value;
				if (value == PanelState.Collapsed)
				{
					expandedHeight = Height;
					Height = TitleHeight;
				}
				else
				{
					Height = expandedHeight;
				}
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Only a left click within the top 24 pixels toggles; base still runs so MouseUp
			// handlers are raised.
			if (e.Button == MouseButtons.Left && e.Y < TitleHeight)
				PanelState = panelState == PanelState.Expanded ? PanelState.Collapsed : PanelState.Expanded;
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			// LinearGradientBrush throws on a zero-width rectangle, hence the minimum width of 1
			// pixel.
			Rectangle title = new Rectangle(0, 0, Math.Max(Width, 1), TitleHeight);
			using (LinearGradientBrush b = new LinearGradientBrush(title, startColour, endColour, LinearGradientMode.Horizontal))
				g.FillRectangle(b, title);
			int x = 4;
			if (image != null)
			{
				g.DrawImage(image, x, (TitleHeight - image.Height) / 2, image.Width, image.Height);
				x += image.Width + 4;
			}
			// Text starts after the picture and stops 20 pixels short of the right edge to leave
			// room for the arrow at Width - 18; for example, a 16-pixel image gives x = 4 + 16 + 4
			// = 24.
			TextRenderer.DrawText(g, titleText, titleFont, new Rectangle(x, 0, Width - x - 20, TitleHeight), titleFontColour, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			ControlPaint.DrawMenuGlyph(g, new Rectangle(Width - 18, (TitleHeight - 12) / 2, 12, 12), MenuGlyph.Arrow);
			g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
		}
	}

	/// <summary>Stacks its CollapsiblePanels top to bottom, Spacing apart, Border from the top.</summary>
	public class CollapsiblePanelBar : Panel, System.ComponentModel.ISupportInitialize
	{
		private int border = 8, spacing = 8;

		/// <summary>Designer code brackets its setup with these; the layout follows each change anyway.</summary>
		public void BeginInit() { }
		public void EndInit() { PerformLayout(); }

		public int Border { get { return border; } set { border = value; PerformLayout(); } }
		public int Spacing { get { return spacing; } set { spacing = value; PerformLayout(); } }

		private class ByTop : IComparer
		{
			public int Compare(object a, object b)
			{
				return ((Control)a).Top.CompareTo(((Control)b).Top);
			}
		}

		/// <summary>
		/// Stacks visible CollapsiblePanels in their current top-to-bottom order and leaves other
		/// controls in place; for example, Border 8, Spacing 8 and heights 100 and 24 give tops 8
		/// and 116.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			ArrayList panels = new ArrayList();
			foreach (Control c in Controls)
				if (c is CollapsiblePanel && c.Visible)
					panels.Add(c);
			panels.Sort(new ByTop());
			int y = border;
			foreach (Control c in panels)
			{
				c.Top = y;
				y += c.Height + spacing;
			}
		}
	}
}
