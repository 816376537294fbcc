using System;
using System.Drawing;
using System.Windows.Forms;

using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework.Documents;

namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// Scrolling grid of the thumbnails of an album document. A click selects one photo,
	/// control-click toggles one, shift-click selects the range from the last clicked photo, and a
	/// double-click raises ImageClicked. The selection is the album's SelectedItems and
	/// SelectedIndices. With FitToPage only the current photo is shown, as large as the control.
	/// </summary>
	public class PhotoAlbumBrowser : UserControl, IView
	{
		private const int Gap = 8;

		private PhotoAlbumDocument m_album;
		private int m_currentIndex = 0;
		private int m_anchorIndex = -1;
		private int m_previewSize = 150;
		private bool m_fitToPage = false;
		private bool m_usePreview = false;
		private bool m_controlPressed = false;
		private bool m_shiftPressed = false;

		public event ImageIndexChangedHandler ImageIndexChanged;
		public event ImageChangedHandler SelectedImageChanged;
		public event ImageClickedHandler ImageClicked;
		public event MouseEventHandler AfterMouseDown;
		public event EventHandler ViewChanged;

		public PhotoAlbumBrowser()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			this.AutoScroll = true;
		}

		#region Properties
		/// <summary>
		/// The album shown; setting it starts again at the first photo.
		/// </summary>
		public PhotoAlbumDocument Album
		{
			get { return m_album; }
			set
			{
				if (m_album == value)
					return;
				if (m_album != null)
					m_album.DocumentChanged -= new DocumentChangedEventHandler(Album_DocumentChanged);
				m_album = value;
				if (m_album != null)
				{
					m_album.DocumentChanged += new DocumentChangedEventHandler(Album_DocumentChanged);
					m_album.PreviewSize = m_previewSize;
				}
				m_currentIndex = 0;
				m_anchorIndex = -1;
				this.AutoScrollPosition = new Point(0, 0);
				UpdateScrollSize();
				this.Invalidate();
			}
		}

		/// <summary>
		/// The album as the IView's document; any other document type shows nothing.
		/// </summary>
		public Document Document
		{
			get { return m_album; }
			set { Album = value as PhotoAlbumDocument; }
		}

		public int CurrentIndex
		{
			get { return m_currentIndex; }
			set
			{
				if (value == m_currentIndex)
					return;
				ImageEntry entry = EntryAt(value);
				// Raised before the index moves, so handlers can compare with the old CurrentIndex.
				if (ImageIndexChanged != null)
					ImageIndexChanged(this, new ImageChangedArgs(value, entry != null && entry.Selected, entry));
				m_currentIndex = value;
				EnsureVisible(value);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Side of a thumbnail cell in pixels; kept in the album when there is one.
		/// </summary>
		public int PreviewSize
		{
			get { return m_album != null ? m_album.PreviewSize : m_previewSize; }
			set
			{
				m_previewSize = Math.Max(value, 1);
				if (m_album != null)
					m_album.PreviewSize = m_previewSize;
				UpdateScrollSize();
				this.Invalidate();
				OnViewChanged();
			}
		}

		/// <summary>
		/// Shows only the current photo, fitted to the control.
		/// </summary>
		public bool FitToPage
		{
			get { return m_fitToPage; }
			set
			{
				m_fitToPage = value;
				UpdateScrollSize();
				EnsureVisible(m_currentIndex);
				this.Invalidate();
				OnViewChanged();
			}
		}

		/// <summary>
		/// Draws every photo from its small preview (faster, less memory). Otherwise a larger
		/// preview is made when the cell is bigger than the small one.
		/// </summary>
		public bool UsePreview
		{
			get { return m_usePreview; }
			set
			{
				m_usePreview = value;
				this.Invalidate();
			}
		}

		public bool ControlPressed
		{
			get { return m_controlPressed; }
			set { m_controlPressed = value; }
		}

		public bool ShiftPressed
		{
			get { return m_shiftPressed; }
			set { m_shiftPressed = value; }
		}

		public ImageEntryCollection SelectedItems
		{
			get { return m_album != null ? m_album.SelectedItems : new ImageEntryCollection(new ImageEntry[0]); }
		}

		public IndexEntryCollection SelectedIndices
		{
			get { return m_album != null ? m_album.SelectedIndices : new IndexEntryCollection(new int[0]); }
		}

		private int Count
		{
			get { return m_album != null ? m_album.Images.Count : 0; }
		}
		#endregion

		#region Selection
		public void SelectImage(int index)
		{
			ImageEntry entry = EntryAt(index);
			if (entry == null || SelectedIndices.Contains(index))
				return;
			SelectedIndices.Add(index);
			SelectedItems.Add(entry);
			entry.Selected = true;
			this.Invalidate();
			OnSelectedImageChanged(index, true, entry);
		}

		public void SelectImage(ImageEntry entry)
		{
			if (m_album != null)
				SelectImage(m_album.GetImageIndex(entry));
		}

		public void DeselectImage(int index)
		{
			if (!SelectedIndices.Contains(index))
				return;
			ImageEntry entry = EntryAt(index);
			SelectedIndices.Remove(index);
			if (entry != null)
			{
				SelectedItems.Remove(entry);
				entry.Selected = false;
			}
			this.Invalidate();
			OnSelectedImageChanged(index, false, entry);
		}

		public void SelectAll()
		{
			for (int i = 0; i < Count; i++)
				SelectImage(i);
		}

		public void DeselectAll()
		{
			DeselectAllBut(-1, -1);
		}

		/// <summary>
		/// Deselects every photo outside first..last.
		/// </summary>
		private void DeselectAllBut(int first, int last)
		{
			int[] selected = new int[SelectedIndices.Count];
			SelectedIndices.CopyTo(selected, 0);
			foreach (int index in selected)
			{
				if (index < first || index > last)
					DeselectImage(index);
			}
		}

		/// <summary>
		/// Puts entry in place of the photo being worked on: the current one when fitted to the
		/// page, else the first selected one, else the current one. The replaced photo leaves the
		/// selection.
		/// </summary>
		public void ReplaceSelected(ImageEntry entry)
		{
			if (m_album == null || entry == null)
				return;
			int index = (!m_fitToPage && SelectedIndices.Count > 0) ? SelectedIndices[0] : m_currentIndex;
			ImageEntry old = EntryAt(index);
			if (old == null)
				return;
			if (SelectedIndices.Contains(index))
			{
				SelectedIndices.Remove(index);
				SelectedItems.Remove(old);
				old.Selected = false;
			}
			m_album.Images[index] = entry;
			this.Invalidate();
		}

		/// <summary>
		/// Forward or back: the next or previous photo when fitted to the page, else one screen of
		/// thumbnails.
		/// </summary>
		public void ScrollPhotos(bool forward)
		{
			if (m_fitToPage)
			{
				int index = m_currentIndex + (forward ? 1 : -1);
				if (index >= 0 && index < Count)
					CurrentIndex = index;
			}
			else
			{
				int y = -this.AutoScrollPosition.Y + (forward ? this.ClientSize.Height : -this.ClientSize.Height);
				this.AutoScrollPosition = new Point(0, Math.Max(y, 0));
				this.Invalidate();
			}
		}
		#endregion

		#region Layout
		private Size CellSize
		{
			get
			{
				int caption = (m_album != null && m_album.ShowDetails) ? this.Font.Height + 2 : 0;
				return new Size(PreviewSize + Gap, PreviewSize + Gap + caption);
			}
		}

		private int Columns
		{
			get { return Math.Max(1, (this.ClientSize.Width - Gap) / CellSize.Width); }
		}

		/// <summary>
		/// Cell of photo index in control coordinates (scrolling included).
		/// </summary>
		private Rectangle CellBounds(int index)
		{
			Size cell = CellSize;
			return new Rectangle(Gap + (index % Columns) * cell.Width,
				Gap + (index / Columns) * cell.Height + this.AutoScrollPosition.Y,
				cell.Width - Gap, cell.Height - Gap);
		}

		/// <summary>
		/// Index of the photo at a point of the control, or -1.
		/// </summary>
		public int HitTest(Point p)
		{
			if (m_fitToPage)
				return (m_currentIndex >= 0 && m_currentIndex < Count) ? m_currentIndex : -1;
			for (int i = 0; i < Count; i++)
			{
				if (CellBounds(i).Contains(p))
					return i;
			}
			return -1;
		}

		private void UpdateScrollSize()
		{
			if (m_fitToPage || Count == 0)
			{
				this.AutoScrollMinSize = Size.Empty;
				return;
			}
			int rows = (Count + Columns - 1) / Columns;
			this.AutoScrollMinSize = new Size(0, Gap + rows * CellSize.Height);
		}

		private void EnsureVisible(int index)
		{
			if (m_fitToPage || index < 0 || index >= Count)
				return;
			Rectangle cell = CellBounds(index);
			if (cell.Top < 0 || cell.Bottom > this.ClientSize.Height)
				this.AutoScrollPosition = new Point(0, Math.Max(cell.Top - this.AutoScrollPosition.Y - Gap, 0));
		}

		protected override void OnResize(EventArgs e)
		{
			UpdateScrollSize();
			base.OnResize(e);
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				e.Graphics.Clear(this.BackColor);
				if (m_fitToPage)
				{
					ImageEntry entry = EntryAt(m_currentIndex);
					if (entry != null)
						DrawEntry(e.Graphics, entry, new Rectangle(Gap, Gap, this.ClientSize.Width - 2 * Gap, this.ClientSize.Height - 2 * Gap));
				}
				else
				{
					for (int i = 0; i < Count; i++)
					{
						Rectangle cell = CellBounds(i);
						if (cell.IntersectsWith(e.ClipRectangle))
							DrawCell(e.Graphics, i, cell);
					}
				}
			}
			catch (Exception ex)
			{
				LoggingError("PhotoAlbumBrowser:OnPaint - " + ex.ToString());
			}
			base.OnPaint(e);
		}

		private void DrawCell(Graphics g, int index, Rectangle cell)
		{
			ImageEntry entry = m_album.Images[index];
			if (entry == null)
				return;
			if (entry.Selected)
			{
				using (SolidBrush brush = new SolidBrush(SystemColors.Highlight))
					g.FillRectangle(brush, Rectangle.Inflate(cell, Gap / 2, Gap / 2));
			}
			Rectangle box = new Rectangle(cell.X, cell.Y, cell.Width, PreviewSize);
			DrawEntry(g, entry, box);
			if (m_album.ShowDetails)
			{
				Rectangle caption = new Rectangle(cell.X, box.Bottom + 2, cell.Width, this.Font.Height);
				TextRenderer.DrawText(g, entry.Name, this.Font, caption,
					entry.Selected ? SystemColors.HighlightText : this.ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
			}
			if (index == m_currentIndex && this.Focused)
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(cell, Gap / 2, Gap / 2));
		}

		/// <summary>
		/// Draws the photo centred in box, keeping its proportions and rotation.
		/// </summary>
		private void DrawEntry(Graphics g, ImageEntry entry, Rectangle box)
		{
			Bitmap bitmap = entry.Preview;
			if (!m_usePreview && (bitmap == null || Math.Max(box.Width, box.Height) > Math.Max(bitmap.Width, bitmap.Height)))
			{
				entry.CreateLargePreview();
				if (entry.LargePreview != null)
					bitmap = entry.LargePreview;
			}
			if (bitmap == null || box.Width <= 0 || box.Height <= 0)
				return;
			bool turned = (entry.Rotation / 90) % 2 != 0;
			float w = turned ? bitmap.Height : bitmap.Width;
			float h = turned ? bitmap.Width : bitmap.Height;
			float scale = Math.Min(box.Width / w, box.Height / h);
			int dw = Math.Max((int)(w * scale), 1);
			int dh = Math.Max((int)(h * scale), 1);
			Rectangle dest = new Rectangle(box.X + (box.Width - dw) / 2, box.Y + (box.Height - dh) / 2, dw, dh);
			Utils.DrawBitmap(g, bitmap, dest, entry.Rotation);
		}
		#endregion

		#region Mouse
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Focus();
			base.OnMouseDown(e);
			try
			{
				ClickAt(HitTest(new Point(e.X, e.Y)), e.Button);
				if (AfterMouseDown != null)
					AfterMouseDown(this, e);
			}
			catch (Exception ex)
			{
				LoggingError("PhotoAlbumBrowser:OnMouseDown - " + ex.ToString());
			}
		}

		/// <summary>
		/// Applies a click on photo index (-1: empty space) to the selection.
		/// </summary>
		private void ClickAt(int index, MouseButtons button)
		{
			bool control = m_controlPressed || (Control.ModifierKeys & Keys.Control) == Keys.Control;
			bool shift = m_shiftPressed || (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
			if (index < 0)
			{
				if (!control && !shift)
					DeselectAll();
				return;
			}
			if (control)
			{
				if (SelectedIndices.Contains(index))
					DeselectImage(index);
				else
					SelectImage(index);
				m_anchorIndex = index;
			}
			else if (shift && m_anchorIndex >= 0 && m_anchorIndex < Count)
			{
				int first = Math.Min(m_anchorIndex, index);
				int last = Math.Max(m_anchorIndex, index);
				for (int i = first; i <= last; i++)
					SelectImage(i);
				DeselectAllBut(first, last);
			}
			else if (button != MouseButtons.Right || !SelectedIndices.Contains(index))
			{
				// The clicked photo is selected before the others are dropped, so the selection is
				// never empty while the events run. A right-click on a selected photo keeps the
				// selection for the context menu.
				SelectImage(index);
				DeselectAllBut(index, index);
				m_anchorIndex = index;
			}
			CurrentIndex = index;
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int index = HitTest(new Point(e.X, e.Y));
			ImageEntry entry = EntryAt(index);
			if (entry != null && ImageClicked != null)
				ImageClicked(this, new ImageChangedArgs(index, entry.Selected, entry));
		}
		#endregion

		private ImageEntry EntryAt(int index)
		{
			return (index >= 0 && index < Count) ? m_album.Images[index] : null;
		}

		private void Album_DocumentChanged(object sender, DocumentChangedEventArgs e)
		{
			UpdateScrollSize();
			this.Invalidate();
		}

		protected virtual void OnSelectedImageChanged(int index, bool selected, ImageEntry entry)
		{
			if (SelectedImageChanged != null)
				SelectedImageChanged(this, new ImageChangedArgs(index, selected, entry));
		}

		protected virtual void OnViewChanged()
		{
			if (ViewChanged != null)
				ViewChanged(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_album != null)
				m_album.DocumentChanged -= new DocumentChangedEventHandler(Album_DocumentChanged);
			base.Dispose(disposing);
		}

		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
	}
}
