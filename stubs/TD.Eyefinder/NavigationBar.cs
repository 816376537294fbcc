// Stand-in for Divelements' Eyefinder controls (TD.Eyefinder: NavigationBar, NavigationPane and
// HeaderControl, an Outlook-style navigation bar and captioned panels), as 009 PhotoAlbumWindow and
// the 013 edit forms and contact forms use them. Written from those callers: the bar shows its
// selected pane under a header with the pane's name, and a button per pane at the bottom (ShowPanes
// of them); clicking one selects that pane and raises SelectedPaneChanged. Only the selected pane is
// visible. HeaderControl is a panel with its Text drawn as a caption strip.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TD.Eyefinder
{
	/// <summary>A pane of a NavigationBar: a panel with a name and images for its button.</summary>
	public class NavigationPane : Panel
	{
		private Image largeImage, smallImage;

		public Image LargeImage { get { return largeImage; } set { largeImage = value; if (Parent != null) Parent.Invalidate(); } }
		public Image SmallImage { get { return smallImage; } set { smallImage = value; if (Parent != null) Parent.Invalidate(); } }
	}

	public class NavigationBar : Control
	{
		private const int ButtonHeight = 32;
		public event EventHandler SelectedPaneChanged;

		private ArrayList panes = new ArrayList();
		private NavigationPane selectedPane;
		private Font headerFont = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
		private Font paneFont = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold);
		private int showPanes = 4;

		public NavigationBar()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Font HeaderFont { get { return headerFont; } set { headerFont = value; PerformLayout(); Invalidate(); } }
		public Font PaneFont { get { return paneFont; } set { paneFont = value; Invalidate(); } }
		public int ShowPanes { get { return showPanes; } set { showPanes = Math.Max(0, value); PerformLayout(); Invalidate(); } }

		/// <summary>The pane shown; setting another one raises SelectedPaneChanged.</summary>
		public NavigationPane SelectedPane
		{
			get { return selectedPane; }
			set
			{
				if (value == selectedPane)
					return;
				selectedPane = value;
				foreach (NavigationPane pane in panes)
					pane.Visible = pane == selectedPane;
				PerformLayout();
				Invalidate();
				if (SelectedPaneChanged != null)
					SelectedPaneChanged(this, EventArgs.Empty);
			}
		}

		private int HeaderHeight { get { return headerFont.Height + 8; } }
		private int ButtonCount { get { return Math.Min(showPanes, panes.Count); } }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			NavigationPane pane = e.Control as NavigationPane;
			if (pane == null)
				return;
			panes.Add(pane);
			pane.Visible = pane == selectedPane;
			PerformLayout();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			panes.Remove(e.Control);
			if (e.Control == selectedPane)
				selectedPane = null;
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (selectedPane != null)
				selectedPane.Bounds = new Rectangle(1, HeaderHeight, Width - 2, Math.Max(0, Height - HeaderHeight - ButtonCount * ButtonHeight));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
			g.FillRectangle(SystemBrushes.ControlDark, header);
			if (selectedPane != null)
				TextRenderer.DrawText(g, selectedPane.Text, headerFont, header, SystemColors.HighlightText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			for (int i = 0; i < ButtonCount; i++)
			{
				NavigationPane pane = (NavigationPane)panes[i];
				Rectangle button = ButtonBounds(i);
				g.FillRectangle(pane == selectedPane ? SystemBrushes.ControlLight : SystemBrushes.Control, button);
				g.DrawRectangle(SystemPens.ControlDark, button.X, button.Y, button.Width - 1, button.Height - 1);
				int x = button.X + 4;
				Image image = pane.SmallImage != null ? pane.SmallImage : pane.LargeImage;
				if (image != null)
				{
					g.DrawImage(image, x, button.Y + (ButtonHeight - 24) / 2, 24, 24);
					x += 28;
				}
				TextRenderer.DrawText(g, pane.Text, paneFont, new Rectangle(x, button.Y, button.Right - x, ButtonHeight), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			}
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			for (int i = 0; i < ButtonCount; i++)
				if (ButtonBounds(i).Contains(e.Location))
					SelectedPane = (NavigationPane)panes[i];
		}

		private Rectangle ButtonBounds(int i)
		{
			return new Rectangle(0, Height - (ButtonCount - i) * ButtonHeight, Width, ButtonHeight);
		}
	}

	/// <summary>A panel with its Text as a caption strip along the top.</summary>
	public class HeaderControl : Panel
	{
		private Font headerFont = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold);

		public HeaderControl()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public Font HeaderFont { get { return headerFont; } set { headerFont = value; Invalidate(); } }

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle caption = new Rectangle(0, 0, Width, headerFont.Height + 6);
			e.Graphics.FillRectangle(SystemBrushes.ControlDark, caption);
			TextRenderer.DrawText(e.Graphics, Text, headerFont, caption, SystemColors.HighlightText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			base.OnPaint(e);
		}
	}
}
