using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// The edit forms' canvas: shows a GraphicPage fitted, stretched, at actual size or zoomed,
	/// turned by Rotation, with an optional grid. With a shape tool the mouse draws a shape on
	/// the page's active layer; with the select tool it picks, moves and (by the lower right
	/// corner) resizes objects; the clone tool lifts a CloneSize patch of the picture onto the
	/// active layer for dragging.
	/// </summary>
	public class PhotoViewer : UserControl
	{
		private GraphicPage _page;
		private DisplayMode _displayMode = DisplayMode.Fit;
		private float _zoomFactor = 1F;
		private float _rotation;
		private bool _showGrid;
		private float _aspectRatio = 1F;
		private bool _keepAspectRatio;
		private SizeF _cloneSize = new SizeF(45F, 45F);
		private DrawingTool _drawingTool = DrawingTool.None;
		private MOUSE_MODE _mouseMode = MOUSE_MODE.MM_NONE;
		private bool _objectSelected;
		private Rectangle _selectionRectangle = Rectangle.Empty;
		private Control _parent;

		// Mouse drag state, in page coordinates.
		private PointF _lastPoint;
		private PointF _startPoint;
		private bool _dragging;
		private bool _resizing;
		private GraphicObject _dragObject;
		private ArrayList _points;

		public event SelectChangedHandler SelectedObjectChanged;
		public event MovedEventHandler ObjectPositionChanged;
		public event ResizedEventHandler ObjectSizeChanged;

		public PhotoViewer()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			this.BackColor = SystemColors.AppWorkspace;
		}

		#region Properties
		public GraphicPage Page
		{
			get { return _page; }
			set { SetPage(value); }
		}

		public DisplayMode DisplayMode
		{
			get { return _displayMode; }
			set { _displayMode = value; UpdateScroll(); }
		}

		public float ZoomFactor
		{
			get { return _zoomFactor; }
			// A zero or negative zoom would make PageTransform singular, and ToPage inverts it, so
			// values below 0.01 become 0.01.
			set { _zoomFactor = value > 0.01F ? value : 0.01F; UpdateScroll(); }
		}

		public float Rotation
		{
			get { return _rotation; }
			// The remainder keeps its sign, so -450 becomes -90; QuarterTurned takes the absolute
			// value.
			set { _rotation = value % 360F; UpdateScroll(); }
		}

		public bool ShowGrid
		{
			get { return _showGrid; }
			set { _showGrid = value; Invalidate(); }
		}

		public float AspectRatio
		{
			get { return _aspectRatio; }
			set { _aspectRatio = value; }
		}

		public bool KeepAspectRatio
		{
			get { return _keepAspectRatio; }
			set { _keepAspectRatio = value; }
		}

		public SizeF CloneSize
		{
			get { return _cloneSize; }
			set { _cloneSize = value; }
		}

		public DrawingTool DrawingTool
		{
			get { return _drawingTool; }
			set { _drawingTool = value; }
		}

		public MOUSE_MODE MouseMode
		{
			get { return _mouseMode; }
			set { _mouseMode = value; }
		}

		public bool ObjectSelected
		{
			get { return _objectSelected; }
			set { _objectSelected = value; }
		}

		/// <summary>Bounds, in page coordinates, of the last shape drawn or object selected.</summary>
		public Rectangle SelectionRectangle
		{
			get { return _selectionRectangle; }
			set { _selectionRectangle = value; }
		}

		/// <summary>The panel the viewer sits in.</summary>
		public Control mParent
		{
			get { return _parent; }
			set { _parent = value; }
		}
		#endregion

		#region Page and selection
		public void SetPage(GraphicPage page)
		{
			_page = page;
			_dragObject = null;
			_objectSelected = page != null && page.SelectedObjectsCount > 0;
			UpdateScroll();
		}

		/// <summary>
		/// Makes obj the page's only selected object. Raises no event, so two viewers of one page
		/// can mirror each other's selection.
		/// </summary>
		public void SelectObject(GraphicObject obj)
		{
			if (_page == null)
				return;
			_page.DeselectAll();
			if (obj != null)
			{
				obj.IsActive = true;
				_page.SelectedObjects.Add(obj);
			}
			_objectSelected = obj != null;
			ResetSelectionBoundBox();
		}

		/// <summary>Recomputes the selection box from the selected objects' positions.</summary>
		public void ResetSelectionBoundBox()
		{
			if (_page == null)
				return;
			RectangleF box = RectangleF.Empty;
			foreach (GraphicObject obj in _page.SelectedObjects)
				box = box.IsEmpty ? obj.Position : RectangleF.Union(box, obj.Position);
			_page.SelectedBoundBox = Rectangle.Round(box);
			_selectionRectangle = Rectangle.Round(box);
			Invalidate();
		}

		public void DeleteSelectedObject()
		{
			if (_page == null)
				return;
			_page.DeleteSelection();
			_objectSelected = false;
			_selectionRectangle = Rectangle.Empty;
			Invalidate();
			OnSelectedObjectChanged(null, false);
		}
		#endregion

		#region Geometry
		private SizeF PageSize
		{
			get { return _page == null ? SizeF.Empty : new SizeF(_page.Width, _page.Height); }
		}

		private bool QuarterTurned
		{
			// True when width and height swap on screen: 90, 270 and -90 all leave r at 90, while
			// 30 and 180 do not.
			get { float r = Math.Abs(_rotation) % 180F; return r > 45F && r < 135F; }
		}

		/// <summary>Scale from page to screen in x and y for the display mode.</summary>
		private PointF Scale
		{
			get
			{
				SizeF ps = PageSize;
				if (ps.Width <= 0 || ps.Height <= 0)
					return new PointF(1, 1);
				float w = QuarterTurned ? ps.Height : ps.Width;
				float h = QuarterTurned ? ps.Width : ps.Height;
				Size cs = ViewSize;
				switch (_displayMode)
				{
					case DisplayMode.ActualSize:
						return new PointF(1, 1);
					case DisplayMode.Zoom:
						return new PointF(_zoomFactor, _zoomFactor);
					case DisplayMode.Stretch:
						// Scale is applied before the rotation, so after a quarter turn the page's
						// width lies along the view's height and is divided into it.
						return QuarterTurned ? new PointF(cs.Height / ps.Width, cs.Width / ps.Height) : new PointF(cs.Width / w, cs.Height / h);
					default:
						// Fit keeps proportions by taking the smaller ratio: an 800 x 600 page in
						// a 400 x 400 view gives min(0.5, 0.667) = 0.5.
						float s = Math.Min(cs.Width / w, cs.Height / h);
						return new PointF(s, s);
				}
			}
		}

		private Size ViewSize
		{
			get
			{
				Size cs = this.ClientSize;
				// At least 1 x 1, so a collapsed control never yields a zero Fit or Stretch scale.
				return new Size(Math.Max(cs.Width, 1), Math.Max(cs.Height, 1));
			}
		}

		/// <summary>Size the picture takes on screen.</summary>
		private SizeF ShownSize
		{
			get
			{
				SizeF ps = PageSize;
				PointF s = Scale;
				SizeF sz = new SizeF(ps.Width * s.X, ps.Height * s.Y);
				return QuarterTurned ? new SizeF(sz.Height, sz.Width) : sz;
			}
		}

		/// <summary>Page to screen: centred when smaller than the view, else scrolled.</summary>
		private Matrix PageTransform()
		{
			SizeF shown = ShownSize;
			Size cs = ViewSize;
			float cx = shown.Width < cs.Width ? cs.Width / 2F : shown.Width / 2F + this.AutoScrollPosition.X;
			float cy = shown.Height < cs.Height ? cs.Height / 2F : shown.Height / 2F + this.AutoScrollPosition.Y;
			PointF s = Scale;
			SizeF ps = PageSize;
			// The calls prepend, so a page point is first moved to centre on the origin, then
			// scaled, rotated and placed at (cx, cy). The picture therefore turns about its own
			// centre.
			Matrix m = new Matrix();
			m.Translate(cx, cy);
			m.Rotate(_rotation);
			m.Scale(s.X, s.Y);
			m.Translate(-ps.Width / 2F, -ps.Height / 2F);
			return m;
		}

		private PointF ToPage(Point pt)
		{
			using (Matrix m = PageTransform())
			{
				m.Invert();
				PointF[] pts = new PointF[] { pt };
				m.TransformPoints(pts);
				return pts[0];
			}
		}

		private void UpdateScroll()
		{
			// Only ActualSize and Zoom can outgrow the view; Fit and Stretch stay inside it and
			// need no scroll range.
			bool scroll = _page != null && (_displayMode == DisplayMode.ActualSize || _displayMode == DisplayMode.Zoom);
			this.AutoScrollMinSize = scroll ? Size.Ceiling(ShownSize) : Size.Empty;
			Invalidate();
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_page == null)
				return;
			Graphics g = e.Graphics;
			GraphicsState state = g.Save();
			using (Matrix m = PageTransform())
				g.Transform = m;
			g.InterpolationMode = InterpolationMode.HighQualityBilinear;
			_page.Draw(g, true);
			if (_showGrid)
				DrawGrid(g);
			g.Restore(state);
		}

		/// <summary>A thirds grid over the picture, as the crop tools use it.</summary>
		private void DrawGrid(Graphics g)
		{
			SizeF ps = PageSize;
			// Width 0 draws one device pixel wide whatever the page scale.
			using (Pen pen = new Pen(Color.FromArgb(160, Color.White), 0))
			{
				for (int i = 1; i < 3; i++)
				{
					g.DrawLine(pen, ps.Width * i / 3F, 0, ps.Width * i / 3F, ps.Height);
					g.DrawLine(pen, 0, ps.Height * i / 3F, ps.Width, ps.Height * i / 3F);
				}
			}
		}
		#endregion

		#region Mouse
		private bool IsShapeTool
		{
			get
			{
				return _drawingTool == DrawingTool.Rectangle || _drawingTool == DrawingTool.Ellipse || _drawingTool == DrawingTool.Circle
					|| _drawingTool == DrawingTool.Polygon || _drawingTool == DrawingTool.FreeHand;
			}
		}

		private GraphicLayer ActiveLayer
		{
			get
			{
				if (_page == null || _page.LayerCount == 0)
					return null;
				int n = _page.ActiveLayerNumber;
				return _page.GetLayerAt(n >= 0 && n < _page.LayerCount ? n : _page.LayerCount - 1);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (_page == null || e.Button != MouseButtons.Left || _drawingTool == DrawingTool.None)
				return;
			PointF pt = ToPage(new Point(e.X, e.Y));
			_startPoint = _lastPoint = pt;
			_dragging = true;
			_resizing = false;
			_dragObject = null;

			// A selected object under the mouse is moved, or resized from its lower right corner.
			foreach (GraphicObject obj in _page.SelectedObjects)
			{
				RectangleF r = obj.Position;
				// The handle is 16 screen pixels square, centred on the corner and converted to
				// page units: at scale 2 it is 8 units wide. Images, such as the clone patch, can
				// only be moved.
				RectangleF corner = new RectangleF(r.Right - 8 / Scale.X, r.Bottom - 8 / Scale.Y, 16 / Scale.X, 16 / Scale.Y);
				if (corner.Contains(pt) && !(obj is GraphicImage))
				{
					_dragObject = obj;
					_resizing = true;
					return;
				}
				if (obj.HitTest(pt))
				{
					_dragObject = obj;
					return;
				}
			}

			if (_drawingTool == DrawingTool.Select)
			{
				GraphicLayer layer = ActiveLayer;
				GraphicObject hit = layer == null ? null : layer.HitTest(pt);
				// An image on layer 0 is the picture itself and is not picked.
				if (hit != null && !(layer == _page.GetLayerAt(0) && hit is GraphicImage))
				{
					SelectObject(hit);
					_dragObject = hit;
					OnSelectedObjectChanged(hit, true);
				}
				else if (_objectSelected)
				{
					SelectObject(null);
					OnSelectedObjectChanged(null, false);
				}
			}
			else if (_drawingTool == DrawingTool.CloneTool)
			{
				StartClone(pt);
			}
			else if (_drawingTool == DrawingTool.Polygon || _drawingTool == DrawingTool.FreeHand)
			{
				_points = new ArrayList();
				_points.Add(pt);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!_dragging || _page == null)
				return;
			PointF pt = ToPage(new Point(e.X, e.Y));
			// Deltas are taken from the previous move, not from the press, so Move and Resize
			// apply small steps.
			float dx = pt.X - _lastPoint.X, dy = pt.Y - _lastPoint.Y;
			if (_dragObject != null)
			{
				if (_resizing)
				{
					if (_keepAspectRatio && _aspectRatio > 0)
						dy = (_dragObject.Width + dx) / _aspectRatio - _dragObject.Height;
					_dragObject.Resize(dx, dy, RESIZE_BORDER.RB_BOTTOMRIGHT);
					if (ObjectSizeChanged != null)
						ObjectSizeChanged(this, new ResizedEventArgs(dx, dy, RESIZE_BORDER.RB_BOTTOMRIGHT));
				}
				else
				{
					_dragObject.Move(dx, dy);
					if (ObjectPositionChanged != null)
						ObjectPositionChanged(this, new MovedEventArgs(dx, dy));
				}
				ResetSelectionBoundBox();
			}
			else if (_points != null)
			{
				_points.Add(pt);
				Invalidate();
			}
			_lastPoint = pt;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!_dragging || _page == null)
				return;
			_dragging = false;
			PointF pt = ToPage(new Point(e.X, e.Y));
			if (_dragObject != null || !IsShapeTool)
			{
				_points = null;
				return;
			}
			GraphicObject shape = null;
			if (_points != null)
			{
				_points.Add(pt);
				// Press and release alone give two points, so a polygon needs at least one move in
				// between.
				if (_points.Count > 2)
					shape = new GraphicPolygon(_points);
				_points = null;
			}
			else
			{
				RectangleF r = RectangleF.FromLTRB(Math.Min(_startPoint.X, pt.X), Math.Min(_startPoint.Y, pt.Y),
					Math.Max(_startPoint.X, pt.X), Math.Max(_startPoint.Y, pt.Y));
				// With the default AspectRatio of 1, rectangles and ellipses also come out with
				// equal sides; only a ratio of 0 or less leaves the drag free.
				if (_drawingTool == DrawingTool.Circle)
					r.Width = r.Height = Math.Max(r.Width, r.Height);
				else if (_aspectRatio > 0) // the crop tools' chosen width/height; -1 for no restriction
					r.Height = r.Width / _aspectRatio;
				// Shapes under 2 units on either side, as from a plain click, are dropped.
				if (r.Width >= 2 && r.Height >= 2)
				{
					if (_drawingTool == DrawingTool.Rectangle)
						shape = new GraphicRectangle(r);
					else
						shape = new GraphicEllipse(r);
				}
			}
			GraphicLayer layer = ActiveLayer;
			if (shape == null || layer == null)
				return;
			layer.AddObject(shape);
			SelectObject(shape);
			OnSelectedObjectChanged(shape, true);
		}

		/// <summary>
		/// The clone tool marks the source area with a rectangle and puts a copy of that area,
		/// taken from the page's picture, on top of it for the user to drag to its target.
		/// </summary>
		private void StartClone(PointF pt)
		{
			GraphicLayer layer = ActiveLayer;
			// The patch is taken from layer 0, so at least two layers are required.
			if (layer == null || _page.LayerCount < 2)
				return;
			// Clearing the layer leaves at most one marker and one patch at a time.
			layer.RemoveAllObjects();
			RectangleF src = new RectangleF(pt.X - _cloneSize.Width / 2F, pt.Y - _cloneSize.Height / 2F, _cloneSize.Width, _cloneSize.Height);
			// Clipped to the page, so near an edge the patch is smaller: size 45 at (10, 10) gives
			// (0, 0, 32.5, 32.5), and the bitmap truncates to 32 x 32.
			src.Intersect(new RectangleF(0, 0, _page.Width, _page.Height));
			if (src.Width < 1 || src.Height < 1)
				return;
			GraphicRectangle marker = new GraphicRectangle(src);
			layer.AddObject(marker);
			Bitmap patch = new Bitmap((int)src.Width, (int)src.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(patch))
			{
				g.TranslateTransform(-src.X, -src.Y);
				_page.GetLayerAt(0).Draw(g);
			}
			GraphicImage image = new GraphicImage(patch);
			image.SetPosition(src.Location);
			layer.AddObject(image);
			SelectObject(image);
			// Setting the drag object lets the same press go on to move the patch.
			_dragObject = image;
			OnSelectedObjectChanged(image, true);
		}

		private void OnSelectedObjectChanged(GraphicObject obj, bool selected)
		{
			_selectionRectangle = obj == null ? Rectangle.Empty : Rectangle.Round(obj.Position);
			Invalidate();
			if (SelectedObjectChanged != null)
				SelectedObjectChanged(this, new SelectChangedArgs(obj, selected));
		}
		#endregion
	}
}
