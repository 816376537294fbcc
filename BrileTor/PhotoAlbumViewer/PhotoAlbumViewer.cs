/*
 * A Windows Forms panel that paints the current page of a document through one page-to-screen
 * matrix and turns mouse input into selecting, moving, turning, cropping and drawing. PageToScreen
 * builds that matrix from the display mode, the parent's zoom factor, Rotation and the scroll
 * position. OnPaint applies it, and ToPage inverts it, so mouse down, move and up all work in page
 * coordinates. A press starts a drag, each move shifts the selection or extends the points being
 * drawn, and the release crops, selects by rectangle or creates an object. Selection lives on the
 * page and is mirrored here by UpdateSelectedBoundBox.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BrileTor.ApplicationConfiguration;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// The canvas of a ZenteTixView: shows the document's current page (its layers) zoomed,
	/// fitted or stretched, turned by Rotation, with an optional grid, and lets the mouse select,
	/// move and turn objects, crop the image and draw with the current DrawingTool.
	/// </summary>
	public class PhotoAlbumViewer : Panel
	{
		private ZenteTixDoc m_Document;
		private ZenteTixView m_Parent;
		private DrawingTool m_DrawingTool = DrawingTool.None;
		private DisplayMode m_DisplayMode = DisplayMode.FitToWindow;
		private MOUSE_MODE m_MouseMode = MOUSE_MODE.SELECT;
		private float m_Rotation;
		private float m_GridSize = 20;
		private bool m_ShowGrid;
		private bool m_ObjectSelected;
		private bool m_Crop;
		private Rectangle m_SelectionRectangle;
		private Image m_AnimatedImage;

		/// <summary>
		/// m_Dragging is true from a left press on a page until the release. The two points are in
		/// page coordinates, and m_Points holds the vertices of the sketch, polyline or polygon
		/// being drawn.
		/// </summary>
		private bool m_Dragging;
		private PointF m_DownPoint;
		private PointF m_LastPoint;
		private ArrayList m_Points = new ArrayList();

		public PhotoAlbumViewer()
		{
			// ResizeRedraw matters because the fitted and stretched scales depend on the client
			// size.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.Gray;
		}

		#region Properties
		public ZenteTixDoc Document
		{
			get { return m_Document; }
			set { m_Document = value; Invalidate(); }
		}

		public ZenteTixView mParent
		{
			get { return m_Parent; }
			set { m_Parent = value; }
		}

		public DrawingTool DrawingTool
		{
			get { return m_DrawingTool; }
			set
			{
				m_DrawingTool = value;
				// Dropping the points discards any polyline left unfinished by the previous tool.
				m_Points.Clear();
				// Every tool other than None and Select puts the view in drawing mode.
				m_MouseMode = value == DrawingTool.None || value == DrawingTool.Select ? MOUSE_MODE.SELECT : MOUSE_MODE.MM_DRAWING;
				Cursor = m_MouseMode == MOUSE_MODE.MM_DRAWING ? Cursors.Cross : Cursors.Default;
			}
		}

		public DisplayMode DisplayMode
		{
			get { return m_DisplayMode; }
			set { m_DisplayMode = value; Invalidate(); }
		}

		/// <summary>
		/// The page's turn in degrees, kept within 0 to 359.
		/// </summary>
		public float Rotation
		{
			get { return m_Rotation; }
			// Folds any angle into one turn, e.g. -90 gives (-90 + 360) % 360 = 270 and 450 gives
			// 90.
			set { m_Rotation = ((value % 360) + 360) % 360; Invalidate(); }
		}

		public float GridSize
		{
			get { return m_GridSize; }
			set { m_GridSize = value; Invalidate(); }
		}

		public bool ShowGrid
		{
			get { return m_ShowGrid; }
			set { m_ShowGrid = value; Invalidate(); }
		}

		/// <summary>
		/// The selected area in page coordinates.
		/// </summary>
		public Rectangle SelectionRectangle
		{
			get { return m_SelectionRectangle; }
			set { m_SelectionRectangle = value; Invalidate(); }
		}

		public MOUSE_MODE MouseMode
		{
			get { return m_MouseMode; }
			set { m_MouseMode = value; }
		}

		public bool ObjectSelected
		{
			get { return m_ObjectSelected; }
			set { m_ObjectSelected = value; }
		}
		#endregion

		private GraphicPage Page
		{
			// Null when there is no document or it has no pages; every handler returns early on
			// null.
			get { return m_Document == null || m_Document.PageCount == 0 ? null : m_Document.GetCurrentPage(); }
		}

		/// <summary>
		/// Page to screen: the page centred in the view (or at the scrolled origin when larger),
		/// scaled by the display mode and turned about its centre.
		/// </summary>
		public Matrix PageToScreen()
		{
			Matrix m = new Matrix();
			GraphicPage page = Page;
			if (page == null || page.Width <= 0 || page.Height <= 0)
				return m;
			// True for angles in 90–179 or 270–359, e.g. 100 gives 1 (odd) and 200 gives 2. Width
			// and height are then swapped so scale and extent use the page's on-screen shape.
			bool turned = ((int)m_Rotation / 90) % 2 == 1;
			float w = turned ? page.Height : page.Width;
			float h = turned ? page.Width : page.Height;
			float sx = 1, sy = 1;
			// Without a parent, or with a zoom of zero or less, zoom is 1.
			float zoom = m_Parent == null || m_Parent.ZoomFactor <= 0 ? 1 : m_Parent.ZoomFactor;
			// Modes without a branch below keep the scale at 1.
			Size client = ClientSize;
			if (m_DisplayMode == DisplayMode.Zoom)
			{
				sx = sy = zoom;
			}
			else if (m_DisplayMode == DisplayMode.ZoomFit)
			{
				// Fitted to the window, then zoomed in or out from there.
				sx = sy = Math.Min(client.Width / w, client.Height / h) * zoom;
			}
			else if (m_DisplayMode == DisplayMode.Stretch)
			{
				// The two axes scale separately, so the page fills the client exactly and needs no
				// scroll bars.
				sx = client.Width / w;
				sy = client.Height / h;
			}
			Size extent = new Size((int)(w * sx), (int)(h * sy));
			// The scroll range is reset each time the matrix is built, so it follows the scaled
			// page.
			AutoScrollMinSize = m_DisplayMode == DisplayMode.Stretch ? Size.Empty : extent;
			// AutoScrollPosition is zero or negative. E.g. an extent of 1000, a client width of
			// 600 and 200 scrolled gives 500 − 200 = 300.
			float cx = Math.Max(extent.Width, client.Width) / 2f + AutoScrollPosition.X;
			float cy = Math.Max(extent.Height, client.Height) / 2f + AutoScrollPosition.Y;
			// These calls prepend, so a point first has the page centre moved to the origin, is
			// then turned, scaled, and finally moved to (cx, cy).
			m.Translate(cx, cy);
			m.Scale(sx, sy);
			m.Rotate(m_Rotation);
			m.Translate(-(page.X + page.Width / 2), -(page.Y + page.Height / 2));
			return m;
		}

		/// <summary>
		/// A point of the view in page coordinates.
		/// </summary>
		public PointF ToPage(Point pt)
		{
			// Built afresh so the client size and scroll at the time of the event are used.
			Matrix m = PageToScreen();
			m.Invert();
			PointF[] pts = new PointF[] { pt };
			m.TransformPoints(pts);
			return pts[0];
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			GraphicPage page = Page;
			if (page == null)
				return;
			Graphics g = e.Graphics;
			// Border, layers, grid and outlines below are all drawn in page units.
			g.Transform = PageToScreen();
			if (m_AnimatedImage != null)
				ImageAnimator.UpdateFrames(m_AnimatedImage);
			page.DrawBorder(g);
			page.Draw(g, true);
			// A width-0 pen is always one pixel whatever the scale. Sizes of 1 or less draw no
			// grid, which also keeps the loops from stepping by zero or less.
			if (m_ShowGrid && m_GridSize > 1)
			{
				using (Pen pen = new Pen(Color.LightGray, 0))
				{
					for (float x = page.X + m_GridSize; x < page.X + page.Width; x += m_GridSize)
						g.DrawLine(pen, x, page.Y, x, page.Y + page.Height);
					for (float y = page.Y + m_GridSize; y < page.Y + page.Height; y += m_GridSize)
						g.DrawLine(pen, page.X, y, page.X + page.Width, y);
				}
			}
			using (Pen pen = new Pen(Color.Black, 0))
			{
				pen.DashStyle = DashStyle.Dash;
				if (!m_SelectionRectangle.IsEmpty)
					g.DrawRectangle(pen, m_SelectionRectangle);
				// A rubber band is shown while dragging, except when moving a selected object;
				// cropping always shows it.
				if (m_Dragging && (m_Crop || m_MouseMode != MOUSE_MODE.MM_OBJ_MOVE || !m_ObjectSelected))
				{
					if (m_Points.Count > 1)
						g.DrawLines(pen, (PointF[])m_Points.ToArray(typeof(PointF)));
					else if (m_DrawingTool == DrawingTool.Line)
						g.DrawLine(pen, m_DownPoint, m_LastPoint);
					else if (m_MouseMode != MOUSE_MODE.MM_OBJ_ROTATE)
					{
						RectangleF r = DragRectangle();
						g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
					}
				}
			}
		}

		private RectangleF DragRectangle()
		{
			// Normalised so dragging in any direction gives positive width and height.
			return RectangleF.FromLTRB(Math.Min(m_DownPoint.X, m_LastPoint.X), Math.Min(m_DownPoint.Y, m_LastPoint.Y),
				Math.Max(m_DownPoint.X, m_LastPoint.X), Math.Max(m_DownPoint.Y, m_LastPoint.Y));
		}

		#region Mouse
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Takes focus so keyboard input reaches this view.
			Focus();
			if (e.Button != MouseButtons.Left || Page == null)
				return;
			PointF pt = ToPage(new Point(e.X, e.Y));
			m_DownPoint = m_LastPoint = pt;
			m_Dragging = true;
			// Cropping uses only the drag rectangle, which is handled on release.
			if (m_Crop)
				return;
			switch (m_DrawingTool)
			{
				case DrawingTool.PolyLine:
				case DrawingTool.Polygon:
					// The first click adds its point twice: a fixed start and a moving end that
					// OnMouseMove updates. Each later click adds a new moving end, e.g. [A, A],
					// then [A, B, B] after the second click.
					if (m_Points.Count == 0)
						m_Points.Add(pt);
					m_Points.Add(pt);
					break;
				case DrawingTool.Sketch:
					// Each press starts a new sketch.
					m_Points.Clear();
					m_Points.Add(pt);
					break;
				case DrawingTool.None:
				case DrawingTool.Select:
					// In rotate mode with a selection, the press keeps it so the drag turns it.
					// Otherwise the press reselects at the point and switches to move mode even if
					// nothing is hit.
					if (m_MouseMode == MOUSE_MODE.MM_OBJ_ROTATE && m_ObjectSelected)
						break;
					SelectObject(pt);
					m_MouseMode = MOUSE_MODE.MM_OBJ_MOVE;
					break;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (Page == null)
				return;
			PointF pt = ToPage(new Point(e.X, e.Y));
			// The coordinate is shown truncated to whole page units.
			if (m_Parent != null && m_Parent.mParent != null)
				m_Parent.SetMainStatusCoordinate(((int)pt.X).ToString() + ", " + ((int)pt.Y).ToString());
			if (!m_Dragging)
				return;
			// Each move applies only the change since the last point, e.g. from x = 10 to x = 25
			// moves 15 units or, in rotate mode, turns 15 degrees.
			if (!m_Crop && m_ObjectSelected && (m_DrawingTool == DrawingTool.None || m_DrawingTool == DrawingTool.Select))
			{
				GraphicPage page = Page;
				foreach (GraphicObject obj in page.SelectedObjects)
				{
					if (m_MouseMode == MOUSE_MODE.MM_OBJ_ROTATE)
						obj.Rotation += pt.X - m_LastPoint.X;
					else
						obj.Move(pt.X - m_LastPoint.X, pt.Y - m_LastPoint.Y);
				}
				// Recomputed so the dashed outline follows the moved objects.
				UpdateSelectedBoundBox(page);
				m_Document.isDirty = true;
			}
			else if (m_DrawingTool == DrawingTool.Sketch)
				m_Points.Add(pt);
			else if (m_Points.Count > 0)
				m_Points[m_Points.Count - 1] = pt;
			m_LastPoint = pt;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!m_Dragging)
				return;
			m_Dragging = false;
			GraphicPage page = Page;
			// The end point is taken from the release itself.
			m_LastPoint = ToPage(new Point(e.X, e.Y));
			RectangleF r = DragRectangle();
			if (m_Crop)
			{
				CropTo(page, Rectangle.Round(r));
			}
			else if (m_DrawingTool == DrawingTool.None || m_DrawingTool == DrawingTool.Select)
			{
				// Rectangle selection only happens when nothing was selected at the press and the
				// drag exceeds 2 units each way.
				if (!m_ObjectSelected && r.Width > 2 && r.Height > 2)
					SelectIn(page, r);
			}
			else if (m_DrawingTool != DrawingTool.PolyLine && m_DrawingTool != DrawingTool.Polygon)
			{
				// CreateObject may return null, which AddObject ignores.
				AddObject(page, CreateObject(r));
				m_Points.Clear();
			}
			Invalidate();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			// A double click ends a polyline or polygon (its click added the last point twice).
			if (m_Points.Count > 2 && (m_DrawingTool == DrawingTool.PolyLine || m_DrawingTool == DrawingTool.Polygon))
			{
				// E.g. [A, B, C, C] becomes [A, B, C] before the object is built.
				m_Points.RemoveAt(m_Points.Count - 1);
				AddObject(Page, CreateObject(RectangleF.Empty));
				m_Points.Clear();
				Invalidate();
			}
		}
		#endregion

		/// <summary>
		/// The object the current tool makes from the dragged rectangle or the clicked points,
		/// drawn with the line and fill settings of the program; null when there is nothing to draw.
		/// </summary>
		private GraphicObject CreateObject(RectangleF r)
		{
			// Settings are only read when the parent and its parent both exist. Otherwise defaults
			// of the control apply.
			ApplicationSettings app = m_Parent == null || m_Parent.mParent == null ? null : m_Parent.AppSettings();
			GraphicObject obj = null;
			switch (m_DrawingTool)
			{
				case DrawingTool.Line:
					// A line of zero length yields no object.
					if (m_DownPoint != m_LastPoint)
						obj = new GraphicLine(m_DownPoint, m_LastPoint);
					break;
				case DrawingTool.Rectangle:
					obj = new GraphicRectangle(r);
					break;
				case DrawingTool.Ellipse:
					obj = new GraphicEllipse(r);
					break;
				case DrawingTool.Circle:
					// Uses the longer side at the same corner, e.g. a 30×50 drag gives a 50×50
					// circle.
					float d = Math.Max(r.Width, r.Height);
					obj = new GraphicEllipse(new RectangleF(r.X, r.Y, d, d));
					break;
				case DrawingTool.Arc:
					obj = new GraphicArc(r, 0, 180);
					break;
				case DrawingTool.Sketch:
				case DrawingTool.PolyLine:
					if (m_Points.Count > 1)
						obj = new GraphicPolyLine(new ArrayList(m_Points));
					break;
				case DrawingTool.Polygon:
					if (m_Points.Count > 2)
						obj = new GraphicPolygon(new ArrayList(m_Points));
					break;
				case DrawingTool.Text:
					TextInputForm form = app == null ? new TextInputForm() : new TextInputForm(app);
					// The text is placed at the top-left of the drag rectangle.
					if (form.ShowDialog(this) == DialogResult.OK && form.GetText().Length > 0)
						obj = new GraphicText(r.Location, form.GetText(), app == null ? Font : app.Font, app == null ? Color.Black : app.TextColor, 0);
					break;
			}
			// Rejects a bare click (under 1 unit both ways with no points), except for text. A
			// finished polyline passes with an empty rectangle because it has points.
			if (obj == null || (r.Width < 1 && r.Height < 1 && m_Points.Count == 0 && m_DrawingTool != DrawingTool.Text))
				return null;
			if (app != null)
			{
				obj.LineWidth = app.LineWidth;
				// Line colour only applies to shapes; line width applies to every object.
				GraphicShape shape = obj as GraphicShape;
				if (shape != null)
					shape.LineColor = app.LineColor;
			}
			return obj;
		}

		private void AddObject(GraphicPage page, GraphicObject obj)
		{
			if (obj == null)
				return;
			// Falls back to the current layer; with neither, the object is dropped.
			GraphicLayer layer = page.GetActiveLayer();
			if (layer == null)
				layer = page.GetCurrentLayer();
			if (layer == null)
				return;
			layer.AddObject(obj);
			m_Document.isDirty = true;
			m_Document.UpdateAllViews(m_Parent, obj);
		}

		/// <summary>
		/// Crops the image of the page's first layer to the rectangle and ends cropping.
		/// </summary>
		private void CropTo(GraphicPage page, Rectangle rect)
		{
			// Crop mode ends first, even when nothing is cropped.
			SetCropTool(false);
			if (rect.Width < 2 || rect.Height < 2 || page.LayerCount == 0)
				return;
			// Only an image that is the first object of the first layer can be cropped.
			GraphicImage image = page.GetLayerAt(0).GetObjectAt(0) as GraphicImage;
			if (image == null)
				return;
			// Converts to the image's pixel space and clips to the bitmap, e.g. image at (50,40),
			// rect (60,50,100,100) gives (10,10,100,100), clipped to an 80×80 bitmap gives
			// (10,10,70,70).
			rect.Offset(-(int)image.X, -(int)image.Y);
			rect.Intersect(new Rectangle(0, 0, image.Bitmap.Width, image.Bitmap.Height));
			if (rect.Width < 1 || rect.Height < 1)
				return;
			float scale = 1.0F;
			image.Crop(rect, true, ref scale);
			m_Document.isDirty = true;
			m_Document.UpdateAllViews(null, null);
		}

		public void SetCropTool(bool bSet)
		{
			m_Crop = bSet;
			// Leaving crop mode always returns to select mode.
			m_MouseMode = bSet ? MOUSE_MODE.MM_OBJ_CROP : MOUSE_MODE.SELECT;
			Cursor = bSet ? Cursors.Cross : Cursors.Default;
		}

		#region Selection
		/// <summary>
		/// Selects the topmost object of the active layer at the point, or nothing.
		/// </summary>
		public void SelectObject(PointF pt)
		{
			GraphicPage page = Page;
			if (page == null)
				return;
			// Clears the old selection first, so at most one object ends up selected.
			page.DeselectAll();
			GraphicLayer layer = page.GetActiveLayer();
			GraphicObject obj = layer == null ? null : layer.HitTest(pt);
			if (obj != null)
			{
				obj.IsActive = true;
				page.SelectedObjects.Add(obj);
			}
			UpdateSelectedBoundBox(page);
		}

		private void SelectIn(GraphicPage page, RectangleF r)
		{
			GraphicLayer layer = page.GetActiveLayer();
			if (layer == null)
				return;
			// An object is taken only when its whole Position rectangle lies inside r. The objects
			// are added to the existing selection.
			for (int i = 0; i < layer.ObjectCount; i++)
			{
				GraphicObject obj = layer.GetObjectAt(i);
				if (r.Contains(obj.Position))
				{
					obj.IsActive = true;
					page.SelectedObjects.Add(obj);
				}
			}
			UpdateSelectedBoundBox(page);
		}

		public void SelectAll()
		{
			GraphicPage page = Page;
			if (page == null)
				return;
			page.DeselectAll();
			// A quarter of the float limits keeps the width, MaxValue/2, finite while covering any
			// object.
			SelectIn(page, RectangleF.FromLTRB(float.MinValue / 4, float.MinValue / 4, float.MaxValue / 4, float.MaxValue / 4));
		}

		public void DeselectAll()
		{
			GraphicPage page = Page;
			if (page != null)
				page.DeselectAll();
			// Runs even with no page, so the flag and outline are cleared too.
			UpdateSelectedBoundBox(page);
		}

		private void UpdateSelectedBoundBox(GraphicPage page)
		{
			Rectangle box = Rectangle.Empty;
			if (page != null)
			{
				foreach (GraphicObject obj in page.SelectedObjects)
					box = box.IsEmpty ? Rectangle.Ceiling(obj.Position) : Rectangle.Union(box, Rectangle.Ceiling(obj.Position));
				page.SelectedBoundBox = box;
			}
			// Setting SelectionRectangle also repaints the outline.
			m_ObjectSelected = !box.IsEmpty;
			SelectionRectangle = box;
		}

		public void MoveObject()
		{
			m_MouseMode = MOUSE_MODE.MM_OBJ_MOVE;
			Cursor = Cursors.SizeAll;
		}

		/// <summary>
		/// Dragging then turns the selected objects: one degree per page unit moved sideways.
		/// </summary>
		public void RotateObject()
		{
			m_MouseMode = MOUSE_MODE.MM_OBJ_ROTATE;
			Cursor = Cursors.Hand;
		}

		public void ShowObjectProperties()
		{
			GraphicPage page = Page;
			if (page == null)
				return;
			// With no selection the page itself is shown.
			PropertyGridForm form = page.SelectedObjectsCount > 0 ? new PropertyGridForm(page.SelectedObjects) : new PropertyGridForm(page);
			form.ShowDialog(this);
			Invalidate();
		}
		#endregion

		#region Animation
		public void StartAnimation(object sender, EventArgs e)
		{
			GraphicPage page = Page;
			// Only one animation runs at a time; m_AnimatedImage marks it as running.
			if (page == null || !page.CanAnimate || page.AnimatorImage == null || m_AnimatedImage != null)
				return;
			m_AnimatedImage = page.AnimatorImage;
			ImageAnimator.Animate(m_AnimatedImage, new EventHandler(OnFrameChanged));
		}

		public void StopAnimation(object sender, EventArgs e)
		{
			if (m_AnimatedImage == null)
				return;
			// A new delegate to the same method and target matches the one passed to Animate.
			ImageAnimator.StopAnimate(m_AnimatedImage, new EventHandler(OnFrameChanged));
			m_AnimatedImage = null;
		}

		private void OnFrameChanged(object sender, EventArgs e)
		{
			Invalidate();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Stops frame callbacks before the control is disposed.
			StopAnimation(null, null);
			base.Dispose(disposing);
		}
	}
}
