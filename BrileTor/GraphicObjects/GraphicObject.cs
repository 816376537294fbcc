using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using BrileTor.SystemFramework;

namespace BrileTor.GraphicObjects
{
	/// <summary>
	/// Abstract base for canvas items; its accessors lock on the instance. Derived types supply the
	/// drawing, moving and cloning, since the virtual bodies here do nothing.
	/// </summary>
	[CLSCompliant (true)]
	[Serializable()]
	public abstract class GraphicObject : ICloneable,ISerializable, IDisposable
	{
		/*---------------------------------------------------------------*/
		/*              GraphicObject Member data                        */
        /*---------------------------------------------------------------*/
		// in main2D coordinate system of canvas object
		protected RectangleF m_Position;			
		protected bool m_bIsActive;
		protected bool m_bIsVisible;
		protected bool m_bIsDirty;
		protected float m_Rotation;
		protected bool m_AutoSize;


		protected float m_LineWidth;
		protected Color m_BoundingBoxColor;
		protected DashStyle m_BoundingBoxDashStyle;
		protected float m_BoundingBoxLineWidth;
		protected string m_Caption;
		protected IMAGE_INDEX  m_IIndex;
		protected int  m_Index;
		protected bool m_bDrawSelection;
		protected float m_alpha;

		/// <summary>
		/// LineWidth and BoundingBoxLineWidth start at 1, a width their setters accept (above 0),
		/// so a copy made through the setters (Clone) works; Alpha starts at 0 and Caption at null
		/// until a derived type sets them.
		/// </summary>
		public GraphicObject()
		{
			m_LineWidth = 1;
			m_BoundingBoxLineWidth = 1;
		}
		/// <summary>
		/// Reads back the keys that GetObjectData writes.
		/// </summary>
		public GraphicObject(SerializationInfo info, StreamingContext ctxt)
		{
			m_Position = (RectangleF)info.GetValue("Position", typeof(RectangleF));
			m_bIsVisible = info.GetBoolean("IsVisible");
			m_AutoSize = info.GetBoolean("AutoSize");
			m_Rotation = info.GetSingle("Rotation");
			m_LineWidth = info.GetSingle("LineWidth");
			m_BoundingBoxColor = (Color)info.GetValue("BoundingBoxColor", typeof(Color));
			m_BoundingBoxDashStyle = (DashStyle)info.GetValue("BoundingBoxDashStyle", typeof(DashStyle));
			m_BoundingBoxLineWidth = info.GetSingle("BoundingBoxLineWidth");
			m_Caption = info.GetString("Caption");
			m_IIndex = (IMAGE_INDEX)info.GetValue("IIndex", typeof(IMAGE_INDEX));
			m_bDrawSelection = info.GetBoolean("DrawingSelectionMarker");
		}
		/// <summary>
		/// location of the graphic object
		/// </summary>
		[Category("Position"),
		Description("Graphic Object Position")
		]
		public RectangleF Position
		{
			get
			{
				lock(this)
					return m_Position; 
			}
			set 
			{
				lock(this)
					m_Position = value; 
			}
		}
		/// <summary>
		/// size of the graphic object
		/// </summary>
		[Category("Position"),
		Description("Graphic Object Size")
		]
		public SizeF Size
		{ 
			get
			{
				lock(this)
					return m_Position.Size; 
			}
			set 
			{
				// Only the size changes, and the location stays where it was.
				lock(this)
					m_Position.Size = value; 
			}
		}
		/// <summary>
		/// index item number
		/// </summary>
		public int Index
		{
			get{return m_Index; }
			set 
			{
				// Zero is accepted, and only negative indexes throw.
				if(value >= 0)
					m_Index = value;
				else
					throw new ArgumentOutOfRangeException();
			}
		}
		/// <summary>
		/// defines whether this graphic object is set to auto 
		/// fit a rectangle in size
		/// </summary>
		public bool AutoSize
		{
			get
			{
				lock(this)
					return m_AutoSize; 
			}
			set 
			{
				lock(this)
					m_AutoSize = value; 
			}
		}
		/// <summary>
		/// angle in degrees
		/// </summary>
		public float Rotation
		{
			get
			{
				lock(this)
					return m_Rotation; 
			}
			set 
			{
				lock(this)
				{
					// Values must be strictly inside ±360 degrees, so exactly 360 or -360 throws.
					if(Math.Abs(value) < 360)
						m_Rotation = value; 
					else 
						throw new ArgumentOutOfRangeException(
							"Rotation","Rotation must be between -360.0 and 360.0");  
				}
			}
		}
		[Category("Position"),
		Description("Graphic Object X")
		]
		public float X
		{
			get
			{
				lock(this)
					return m_Position.X; 
			}
			set 
			{
				lock(this)
					m_Position.X = value; 
			}
		}
		[Category("Position"),
		Description("Graphic Object Y")
		]
		public float Y
		{
			get
			{
				lock(this)
					return m_Position.Y; 
			}
			set 
			{
				lock(this)
					m_Position.Y = value; 
			}
		}
		[Category("Position"),
		Description("Graphic Object Width")
		]
		public float Width
		{
			get
			{
				lock(this)
					return m_Position.Width; 
			}
			set 
			{
				lock(this)
					m_Position.Width = value; 
			}
		}
		[Category("Position"),
		Description("Graphic Object Height")
		]
		public float Height
		{
			get
			{
				lock(this)
					return m_Position.Height; 
			}
			set 
			{
				lock(this)
					m_Position.Height = value; 
			}
		}
		[Category("Attribute"),
		Description("Graphic Object Visible Attribute")
		]
		public bool IsVisible
		{
			get
			{
				lock(this)
					return m_bIsVisible; 
			}
			set 
			{
				lock(this)
					m_bIsVisible = value; 
			}
		}
		[Category("Attribute"),
		Description("Graphic Object Active Attribute")
		]
		public bool IsActive
		{
			get
			{
				lock(this)
					return m_bIsActive; 
			}
			set 
			{
				lock(this)
					m_bIsActive = value; 
			}
		}
		[Category("Attribute"),
		Description("Graphic Object Dirty Attribute")
		]
		public bool IsDirty
		{
			get
			{
				lock(this)
					return m_bIsDirty; 
			}
			set 
			{ 
				lock(this)
					m_bIsDirty = value; 
			}
		}
		/// <summary>
		/// bounding box Color of graphic object
		/// </summary>
		[Category("Global"),
		Description("Graphic Object Bounding Box Color")
		]
		public Color BoundingBoxColor
		{
			get
			{
				lock(this)
					return m_BoundingBoxColor; 
			}
			set 
			{
				lock(this)
					m_BoundingBoxColor = value; 
			}
		}
		/// <summary>
		/// bounding box dash style of graphic object
		/// </summary>
		[Category("Global"),
		Description("Graphic Object Bounding Box Dash Style")
		]
		public DashStyle BoundingBoxDashStyle
		{
			get
			{
				lock(this)
					return m_BoundingBoxDashStyle; 
			}
			set 
			{
				lock(this)
					m_BoundingBoxDashStyle = value; 
			}
		}
		/// <summary>
		/// bounding box Line Width of graphic object
		/// </summary>
		[Category("Global"),
		Description("Graphic Object Bounding Box Line Width")
		]
		public float BoundingBoxLineWidth
		{
			get
			{
				lock(this)
					return m_BoundingBoxLineWidth; 
			}
			set 
			{
				lock(this)
				{
					// The pen width must be positive, so zero throws.
					if(value > 0)
						m_BoundingBoxLineWidth = value; 
					else
						throw new ArgumentOutOfRangeException(); 
				}
			}
		}
		[Category("Stroke Property"),
		Description("Graphic Object Line Width")
		]
		public float LineWidth
		{
			get
			{
				lock(this)
					return m_LineWidth; 
			}
			set 
			{
				lock(this)
				{
					// Zero throws, and this width also sets how far the bounding box and
					// CalculateRectangle inflate.
					if(value > 0)
						m_LineWidth = value; 
					else
						throw new ArgumentOutOfRangeException();  
				}
			}
		}
		[Category("Color Property"),
		Description("Graphic Object Alpha Value")
		]
		public float Alpha
		{
			get
			{
				lock(this)
					return m_alpha; 
			}
			set 
			{ 
				lock(this)
				{
					// Both ends are inclusive, so 0.0 and 1.0 are accepted.
					if(value >= 0.0 && value <= 1.0)
						m_alpha = value; 
					else
						throw new ArgumentOutOfRangeException("object Alpha value");  
				}
			}
		}

		[Browsable(false)]
		public string Caption
		{
			get{return m_Caption;}
		}
		[Browsable(false)]
		public IMAGE_INDEX IIndex
		{
			get {return m_IIndex; }
		}

		public bool DrawSelection  
		{
			get
			{	
				return m_bDrawSelection;
			}
			set
			{
				m_bDrawSelection = value;
			}
		}
		/// <summary>
		/// clean up
		/// </summary>
		public virtual void Dispose()
		{		
			// There is no finalizer work, so derived types that own GDI+ resources should release
			// them and call this base method.
			GC.SuppressFinalize(this);
		}
		///<summary>
		/// calculate minimum enclosing rectangle
		/// </summary>
		public virtual  void CalculateMer()
		{
		}
		/// <summary>
		/// returns object current position
		/// </summary>
		public PointF GetPosition()
		{
			PointF pt = new PointF(m_Position.X,m_Position.Y);
			return pt;
		}
		/// <summary>
		/// set object position
		/// </summary>
		public void SetPosition(PointF point)
		{
			m_Position.Location = point;
		}
		/// <summary>
		/// sets object size
		/// </summary>
		public void SetSize(SizeF size)
		{
			m_Position.Size = size;
		}
		/// <summary>
		/// returns object size
		/// </summary>
		public SizeF GetSize()
		{
			return m_Position.Size;
		}
		/// <summary>
		/// refresh object to fit within the rectangle,when it 
		/// changes in size
		/// </summary>
		public virtual void Regenerate(RectangleF frame,bool bBestFit,bool bCropToFit)
		{
		}
		
		/// <summary>
		/// draw object
		/// </summary>
		public virtual void Draw(Graphics g)
		{
		}
		/// <summary>
		/// draw object
		/// </summary>
		public virtual void Draw(Graphics g,PointF scale)
		{
		}
		/// <summary>
		/// draw scaled version of object within boundaries
		/// </summary>
		public virtual void Draw(Graphics g,RectangleF rect)
		{
		}
		/// <summary>
		/// draw thumbnail size version of object
		/// </summary>
		public virtual void Draw(Graphics g,Rectangle rect)
		{
		}
		/// <summary>
		/// draw outline version of object at desired location start
		/// </summary>
		public virtual void Draw(Graphics g,Point start)
		{
		}
		/// <summary>
		/// resize graphic object
		/// </summary>
		public virtual void Resize(float deltaX,float deltaY,RESIZE_BORDER enRBorder)
		{
		}
        /// <summary>
        /// moves this graphic object in the horizontal and vertical distance
        /// </summary>
        public virtual void Move(float deltaX,float deltaY)
        {
        }
		public virtual void MoveTo(PointF pt)
		{
		}
		/// <summary>
		/// rotate graphic object by angle counter clockwise
		/// </summary>
		public virtual void Rotate(float angle,PointF center)
		{
		}
		/// <summary>
		///  rotates at the center of the object
		/// </summary>
		public virtual void Rotate(float angle)
		{
		}
		public virtual  void Rotate90Degrees()
		{
		}
		/// <summary>
		/// make this graphic object's width similar to givenWidth
		/// </summary>
		public virtual  void MakeWidthEqual(float width,PointF refPt )
		{
		}
		/// <summary>
		/// make this graphic object's height similar to givenHeight
		/// </summary>
		public virtual  void MakeHeightEqual(float height,PointF refPt )
		{
		}
		/// <summary>
		/// add the object's outline to the path
		/// </summary>
		public virtual void AddToPath(ref GraphicsPath path)
		{
		}
		/// <summary>
		/// rotate point around the specified center
		/// </summary>
		protected PointF RotatePoint(PointF pt,PointF center,float angle)
		{
			// The angle is in radians, because Math.Cos and Math.Sin take radians, unlike the
			// degree-based Rotation property. For example, pt (1,0) about center (0,0) at π/2
			// gives (0,1).
			try
			{
				// An exact zero returns the input point untouched, so no rounding error from
				// cos(0) and sin(0) is added.
				if(angle == 0.0) return pt;

				float newX;
				float newY;
				float q1,p1;
				float p0 = center.X;
				float q0 = center.Y;

				p1 = pt.X - p0;
				q1 =  pt.Y - q0;

				newX = (float)((p1) * Math.Cos(angle) -
					(q1) * Math.Sin(angle) + p0);
				newY = (float)((p1) * Math.Sin(angle) + 
					(q1) * Math.Cos(angle) + q0);

				return new PointF(newX,newY);
			}
			catch(Exception e)
			{
				LoggingError("GraphicObject:RotatePoint - " + e.ToString());
				// On any failure the origin is returned instead of throwing, so callers get (0,0)
				// and only the log shows the error.
				return new PointF(0,0);
			}
		}
		/// <summary>
		/// draw the bounding box around selected object
		/// </summary>
		public void  DrawBoundingBox(Graphics g)
		{			
			try
			{                
				// The box is drawn only when the item is both active and set to show selection;
				// either flag off draws nothing.
				if (IsActive == false || DrawSelection == false) return;

				using (Pen   pen = new Pen(BoundingBoxColor,
								BoundingBoxLineWidth))
				{
					pen.DashStyle = BoundingBoxDashStyle;
					RectangleF  r = Position;
					// Inflate grows each side, so the box clears the stroke. For example, Position
					// (10,10,100,50) with LineWidth 2 becomes (8,8,104,54).
					r.Inflate(LineWidth,LineWidth);                    
					g.DrawRectangle(pen,r.X,r.Y,r.Width,r.Height);
				}
			}
			catch(Exception e)
			{
				LoggingError("GraphicObject:DrawBoundingBox - " + e.ToString());
			}
		}
        /// <summary>
        /// check if this graphic object has hit by the point or not
        /// </summary>
        public virtual bool HitTest(PointF point)
        {
            try
            {
                // The rectangle is rotated in degrees about its own center, matching what the
                // Rotation property holds.
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(this.Position);

                if (m_Rotation != 0.0)
                {
                    using (Matrix m = new Matrix())
                    {
                        // MatrixOrder.Append applies this rotation after anything already in the
                        // fresh identity matrix, so only this rotation takes effect.
                        m.RotateAt(m_Rotation, new PointF(this.X + this.Width / 2.0F, this.Y + this.Height / 2.0F), MatrixOrder.Append);
                        path.Transform(m);
                    }
                }
                return path.IsVisible(point);
            }
            catch (Exception e)
            {
                LoggingError("GraphicObject:HitTest - " + e.ToString());
                return false;
            }
        }
        /// <summary>
        /// check if this graphic object has hit by the rect or not
        /// </summary>
        public virtual bool HitTest(RectangleF rect)
        {
            try
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(new RectangleF(X,Y,Width,Height));

                if (m_Rotation != 0.0)
                {
                    using (Matrix m = new Matrix())
                    {
                        m.RotateAt(m_Rotation, new PointF(this.X + this.Width / 2.0F, this.Y + this.Height / 2.0F), MatrixOrder.Append);
                        path.Transform(m);
                    }
                }
                // Hit means full containment, not overlap. The rotated bounds are rounded to whole
                // pixels and must lie entirely inside rect. For example, 0,0,10,4 turned 90° about
                // (5,2) has bounds 3,-3,4,10.
                Rectangle r = Rectangle.Round(path.GetBounds());

                return rect.Contains(r);
            }
            catch (Exception e)
            {
                LoggingError("GraphicObject:HitTest2 - " + e.ToString());
                return false;
            }
        }
        /// <summary>
        /// make copy of current object
        /// </summary>
        public virtual object Clone()
        {
            // This returns null unless a derived type overrides it, so callers must be ready for a
            // null copy.
            return null;
        }
		/// <summary>
		/// calculate the rectange that crosses all the points
		/// </summary>
		public RectangleF CalculateRectangle(PointF[] ptArray,bool bInflate)
		{
			try
			{
				// Seeds start at the opposite extremes so the first point sets all four bounds.
				// With an empty array the result has left at float.MaxValue and a negative
				// infinite width, and no exception is thrown.
				float minX = float.MaxValue;
				float maxX = float.MinValue;
				float minY = float.MaxValue;
				float maxY = float.MinValue;

				for (int i = 0; i < ptArray.Length ; i++)
				{			
					minX = Math.Min(minX,ptArray[i].X);
					minY = Math.Min(minY,ptArray[i].Y);
					maxX = Math.Max(maxX,ptArray[i].X);
					maxY = Math.Max(maxY,ptArray[i].Y);
				}
                RectangleF rect  = RectangleF.FromLTRB(minX,minY,maxX,maxY);
                    
                // Inflating by LineWidth on each side makes room for half of the stroke and more,
                // so a thick outline is not clipped.
                if (bInflate)
                    rect.Inflate(new SizeF(this.LineWidth,this.LineWidth));

                return rect;
            }
			catch(Exception e)
			{
				LoggingError("GraphicObject:CalculateRectangle - " + e.ToString());
				// A null array is caught here, and the caller gets RectangleF.Empty.
				return System.Drawing.RectangleF.Empty; 
			}
		}

		/// <summary>
		/// Scale factors for dragging the given border by (deltaX, deltaY), and the opposite
		/// corner or edge that stays fixed. A zero width or height keeps a scale of 1.
		/// </summary>
		protected void CalcScaleFactors(float deltaX, float deltaY, RESIZE_BORDER enRBorder,
			out float xScale, out float yScale, out PointF fixedPt)
		{
			RectangleF r = Position;
			float dw = 0, dh = 0;
			fixedPt = r.Location;
			switch (enRBorder)
			{
				case RESIZE_BORDER.RB_TOPLEFT:
					dw = -deltaX; dh = -deltaY; fixedPt = new PointF(r.Right, r.Bottom); break;
				case RESIZE_BORDER.RB_TOPCENTER:
					dh = -deltaY; fixedPt = new PointF(r.X, r.Bottom); break;
				case RESIZE_BORDER.RB_TOPRIGHT:
					dw = deltaX; dh = -deltaY; fixedPt = new PointF(r.X, r.Bottom); break;
				case RESIZE_BORDER.RB_RIGHTCENTER:
					dw = deltaX; break;
				case RESIZE_BORDER.RB_BOTTOMRIGHT:
					dw = deltaX; dh = deltaY; break;
				case RESIZE_BORDER.RB_BOTTOMCENTER:
					dh = deltaY; break;
				case RESIZE_BORDER.RB_BOTTOMLEFT:
					dw = -deltaX; dh = deltaY; fixedPt = new PointF(r.Right, r.Y); break;
				case RESIZE_BORDER.RB_LEFTCENTER:
					dw = -deltaX; fixedPt = new PointF(r.Right, r.Y); break;
			}
			xScale = (r.Width != 0) ? (r.Width + dw) / r.Width : 1.0f;
			yScale = (r.Height != 0) ? (r.Height + dh) / r.Height : 1.0f;
		}
		/// <summary>
		/// The four corners of rect, clockwise from the top left.
		/// </summary>
		protected PointF[] RectangleToPointArray(RectangleF rect)
		{
			return new PointF[] {
				new PointF(rect.Left, rect.Top), new PointF(rect.Right, rect.Top),
				new PointF(rect.Right, rect.Bottom), new PointF(rect.Left, rect.Bottom) };
		}

        public virtual void GetObjectData(SerializationInfo info,StreamingContext ctxt)
        {			
			// The key names must match what the deserializing constructor of each derived type
			// reads. IsActive, IsDirty, Index and Alpha are not stored.
			info.AddValue("Position",m_Position);
			info.AddValue("IsVisible",m_bIsVisible);
			info.AddValue("AutoSize",m_AutoSize);
			info.AddValue("Rotation",m_Rotation);
			info.AddValue("LineWidth",m_LineWidth);
			info.AddValue("BoundingBoxColor",m_BoundingBoxColor);
			info.AddValue("BoundingBoxDashStyle",m_BoundingBoxDashStyle);
			info.AddValue("BoundingBoxLineWidth",m_BoundingBoxLineWidth);
			info.AddValue("Caption",m_Caption);
			info.AddValue("IIndex",m_IIndex);
			info.AddValue("DrawingSelectionMarker",m_bDrawSelection);
        }


		/// <summary>
		/// for logging graphic object specific errors
		/// </summary>
		protected void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}

	}
}
