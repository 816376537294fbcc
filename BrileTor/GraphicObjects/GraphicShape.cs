/*
 * Holds the stroke settings and vertex list shared by shapes derived from this abstract class,
 * shows them as property-grid properties, computes bounding rectangles from points, and saves and
 * restores them through custom serialization. Points sit in an untyped ArrayList that AddPoint,
 * AddPointRange and ConvertRectangleToPoints fill and that PointArray, the ArrayList overloads of
 * CalculateRectangle and GetObjectData read back by casting each element to PointF. GetObjectData
 * writes each list as a count key followed by indexed keys, and the serialization constructor
 * reads them back in the same form. Bounding rectangles are grown by the inherited LineWidth on
 * every side unless the caller passes false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Runtime.Serialization;

namespace BrileTor.GraphicObjects
{
	/// <summary>
	/// A subclass that adds state must chain to both base GetObjectData and the base serialization
	/// constructor, because each level writes and reads only its own keys.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public abstract class GraphicShape : GraphicObject
	{
		protected Color m_LineColor = Color.Black;
			
		// Line Style properties
		protected FillStyle m_LineFillStyle = FillStyle.SolidFill;
		protected LineStyle m_LineStyle = LineStyle.SolidLine;
		protected HatchStyle m_LineHatchStyle = HatchStyle.BackwardDiagonal;
		protected DashStyle m_DashStyle = DashStyle.Solid;
		protected LineCap m_StartCap = LineCap.Round;
		protected LineCap m_EndCap = LineCap.Round;
		protected LineJoin m_LineJoin = LineJoin.Round; 
		protected bool m_UseLineBrushAngle = false;
		protected float m_LineBrushAngle = 0f;
		protected bool m_UseLineInterpolation = false;
		protected LinearGradientMode m_LineLinearGradientMode = LinearGradientMode.Horizontal;
		/// <summary>
		/// Every element must be a boxed PointF, because PointArray, CalculateRectangle and
		/// GetObjectData cast each entry to PointF.
		/// </summary>
		protected ArrayList m_PointList = new ArrayList();
		/// <summary>
		/// Elements are cast to Color when serialized, so only Color values may be stored here.
		/// </summary>
		protected ArrayList m_LineGradientColorList = new ArrayList();
		/// <summary>
		/// Elements are cast to PointF when serialized and written one key per point, like the
		/// vertex list.
		/// </summary>
		protected ArrayList m_LineGradientPointList = new ArrayList();
		/// <summary>
		/// Unlike the other lists, this one is serialized as a single ArrayList object rather than
		/// element by element.
		/// </summary>
		protected ArrayList m_LineBlendPositions = new ArrayList();
		
		/// <summary>
		/// Kept at zero or above by the LineGradientRepeats setter.
		/// </summary>
		protected int m_LineGradientRepeats = 0;

		/// <summary>
		/// Private, and reached only through the LinePathGradientMode property, which hides a base
		/// member of the same name.
		/// </summary>
		private PathGradientMode m_LinePathGradientMode = PathGradientMode.NORMAL; // gradient effect
		protected Color m_LineHatchForegroundColor = Color.Black;
		protected Color m_LineHatchBackgroundColor = Color.White;
		/// <summary>
		/// Null by default and serialized as a whole Bitmap object; its property takes no lock.
		/// </summary>
		private Bitmap m_LineTexture = null;
		
		public GraphicShape() : base()
		{
		}

		// Override the Dispose method to clean up
		public override void Dispose()
		{ 
			// Take yourself off of the Finalization queue to prevent finalization code 
			// for this object from executing a second time.
			System.GC.SuppressFinalize(this);

			// Runs after finalization is suppressed so the base class can release its own
			// resources.
			base.Dispose();
		}
				
		#region GraphicShape Public Properties
		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Linear Gradient Color List")]
		public ArrayList LineGradientColorList
		{
			get 
			{ 
				// The lock only guards reading the field; the caller gets the live list, so later
				// changes to it are not covered by this lock.
				lock(this)
				{
					return m_LineGradientColorList; 
				}
			}
			set 
			{ 
				lock(this)
				{
					// Stores the caller's list reference as it is. It must not be null, because
					// GetObjectData reads its Count.
					m_LineGradientColorList = value;
				}
			}
		}

		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Linear Gradient Point Array")]		
		public ArrayList LineGradientPointList
		{
			get 
			{
				lock(this)
				{
					return m_LineGradientPointList; 
				}
			}
			set 
			{ 
				lock(this)
				{
					m_LineGradientPointList = value;
				}
			}
		}

		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line LinearGradientMode")]		
		public LinearGradientMode LineLinearGradientMode
		{
			get 
			{
				lock(this)
				{
					return m_LineLinearGradientMode;
				}
			}
			set 
			{ 
				lock(this)
				{
					m_LineLinearGradientMode = value;
				}
			}
		}
		
		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Use Brush Angle")]		
		public bool UseLineBrushAngle
		{
			get 
			{
				lock(this)
				{
					return m_UseLineBrushAngle; 
				}
			}
			set 
			{ 
				lock(this)
				{
					m_UseLineBrushAngle = value;
				}
			}
		}

		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Linear Gradient Brush Angle")]		
		public float LineBrushAngle
		{
			get 
			{
				lock(this)
				{
					return m_LineBrushAngle;
				}
			}
			set 
			{ 
				lock(this)
				{
					m_LineBrushAngle = value;
				}
			}
		}
		
		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Use Interpolation")]		
		public bool UseLineInterpolation
		{
			get 
			{
				lock(this)
				{
					return m_UseLineInterpolation;
				}
			}
			set 
			{ 
				lock(this)
				{
					m_UseLineInterpolation = value;
				}
			}
		}
		
		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Blend Positions")]		
		public ArrayList LineBlendPositions
		{
			get 
			{ 
				lock(this)
				{
					return m_LineBlendPositions;
				}
			}
			set 
			{ 
				lock(this)
				{
					m_LineBlendPositions = value;
				}
			}
		}
		
		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Gradient Repeats")]		
		public int LineGradientRepeats
		{
			get 
			{ 
				lock(this)
				{
					return m_LineGradientRepeats; 
				}
			}
			set 
			{ 
				lock(this)
				{
					// For example, 3 is stored, while -1 throws ArgumentOutOfRangeException and
					// leaves the old value; leaving the lock block releases the lock either way.
					if (value >= 0)
					{
						m_LineGradientRepeats = value; 
					}
					else
					{
						throw new ArgumentOutOfRangeException();
					}
				}
			}
		}
        
		[CategoryAttribute("Fill Property"), 
		DescriptionAttribute("Graphic Object Line Path Gradient Fill Mode: Elliptical or Normal")]		
		public new PathGradientMode LinePathGradientMode
		{
			get 
			{
				lock(this)
				{
					return m_LinePathGradientMode;
				}
			}
			set
			{
				lock(this)
				{
					m_LinePathGradientMode = value;
				}
			} 
		}
		
		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Color")]
		public Color LineColor
		{
			get
			{
				lock(this)
				{
					return m_LineColor;
				}
			}
			set
			{
				lock(this)
				{
					m_LineColor = value;
				}
			}
		}

		[CategoryAttribute("Stroke Property"), 
		DescriptionAttribute("Graphic Object Line Style")]
		public new LineStyle LineStyle
		{
			get 
			{ 
				lock(this)
				{
					return m_LineStyle; 
				}
			}
			set 
			{ 
				lock(this)
				{
					m_LineStyle = value; 
				}
			}
		}
		
		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Hatch Style")]		
		public HatchStyle LineHatchStyle
		{
			get 
			{ 
				lock(this)
				{
					return m_LineHatchStyle; 
				}
			}
			set
			{ 
				lock(this)
				{
					m_LineHatchStyle = value; 
				}
			}
		}

		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Hatch Foreground Color")]
		public Color LineHatchForegroundColor
		{
			get 
			{ 
				// Unlike most properties here, neither hatch color accessor takes the instance
				// lock.
				return m_LineHatchForegroundColor; 
			}
			set 
			{ 
				m_LineHatchForegroundColor = value; 
			} 
		}
		
		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Hatch Background Color")]
		public Color LineHatchBackgroundColor
		{
			get 
			{ 
				return m_LineHatchBackgroundColor; 
			}
			set 
			{ 
				m_LineHatchBackgroundColor = value; 
			} 
		}

		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Dash Style")]		
		public DashStyle DashStyle
		{
			get 
			{ 
				lock(this)
				{
					return m_DashStyle;					
				}
			}
			set 
			{ 
				lock(this)
				{
					m_DashStyle = value;				
				}
			}
		}

		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Start Style")]		
		public System.Drawing.Drawing2D.LineCap StartCap
		{
			get 
			{ 
				lock(this)
				{
					return m_StartCap;					
				}
			}
			set 
			{ 
				lock(this)
				{
					m_StartCap = value;					
				}
			}
		}

		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line EndCap Style")]		
		public System.Drawing.Drawing2D.LineCap EndCap
		{
			get 
			{ 
				lock(this)
				{
					return m_EndCap;					
				}
			}
			set 
			{ 
				lock(this)
				{
					m_EndCap = value;					
				}
			}
		}

		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Join Style")]		
		public System.Drawing.Drawing2D.LineJoin LineJoin
		{
			get 
			{ 
				lock(this)
				{
					return m_LineJoin;					
				}
			}
			set 
			{ 
				lock(this)
				{
					m_LineJoin = value;					
				}
			}
		}

		[CategoryAttribute("Stroke Property"),
		DescriptionAttribute("Graphic Object Line Texture")]		
		public Bitmap LineTexture
		{
			get
			{
				// Returns the stored bitmap reference itself, without a lock.
				return m_LineTexture;
			}
			set
			{
				m_LineTexture = value;
			}
		}
		
		public ArrayList PointList
		{
			get 
			{ 
				lock(this)
				{
					return m_PointList; 
				}
			}
			set 
			{ 
				lock(this)
				{
					m_PointList = value; 
				}
			}
		}
		#endregion
		
		#region GraphicShape Functions
		/// <summary>
		/// Boxes the point into the list without taking the instance lock that the PointList
		/// property uses.
		/// </summary>
		public void AddPoint(	PointF pt )
		{
			m_PointList.Add(pt);				
		}
		
		public void AddPointRange(PointF[] ptArray)
		{
			// Appends in array order after any existing points; a null array makes
			// ArrayList.AddRange throw ArgumentNullException.
			m_PointList.AddRange(ptArray);			
		}
		
		public PointF[] PointArray()
		{
			try
			{
				// Copies into a new array, so callers can change the result without touching the
				// list. An empty list gives a zero-length array, while an element that is not a
				// PointF makes the cast throw, which is logged and returned as null.
				PointF[] ptArray = new PointF[m_PointList.Count];

				for(int i=0; i<m_PointList.Count; i++)
				{
					ptArray[i] = (PointF)m_PointList[i];
				}

				return ptArray;
				
			}
			catch(Exception e)
			{
				LoggingError("GraphicShape:PointArray - " + e.ToString());
				return null;
			}		
		}		
		
		public RectangleF CalculateRectangle(PointF pt1, PointF pt2)
		{
			try
			{
				// Min and max put the corners in order, so the two points may be any opposite
				// corners: (10,20) and (4,8) give left 4, top 8, right 10, bottom 20, which is
				// width 6 and height 12.
				RectangleF myRect = RectangleF.FromLTRB(Math.Min(pt1.X,pt2.X), Math.Min(pt1.Y,pt2.Y), Math.Max(pt1.X,pt2.X), Math.Max(pt1.Y,pt2.Y));

				// Inflate moves each side outward by LineWidth: with LineWidth 2 the example
				// becomes X 2, Y 6, width 10, height 16, so the stroke width is included in the
				// bounds.
				myRect.Inflate( new SizeF(this.LineWidth, this.LineWidth) );
						
				return myRect;
			}
			catch(Exception e)
			{
				LoggingError("GraphicShape:CalculateRectangle - " + e.ToString());
				return RectangleF.Empty;
			}		
		}		
		
		public RectangleF CalculateRectangle(PointF pt1, PointF pt2, bool bInflate)
		{
			try
			{
				RectangleF myRect = RectangleF.FromLTRB(Math.Min(pt1.X,pt2.X), Math.Min(pt1.Y,pt2.Y), Math.Max(pt1.X,pt2.X), Math.Max(pt1.Y,pt2.Y));

				// Passing false returns the exact bounds of the two points with no stroke margin.
				if(bInflate == true)
				{
					myRect.Inflate( new SizeF(this.LineWidth, this.LineWidth) );
				}
				return myRect;
			}
			catch(Exception e)
			{
				LoggingError("GraphicShape:CalculateRectangle2 - " + e.ToString());
				return RectangleF.Empty;
			}		
		}		
		
		public RectangleF CalculateRectangle(PointF[] ptArray)
		{
			try
			{
				// The seeds start at the opposite extremes, so the first point replaces all four
				// edges and later points can only widen the box. A null array throws inside the
				// try and is returned as RectangleF.Empty.
				float fXLeft = float.MaxValue;
				float fYTop = float.MaxValue;
				float fXRight = float.MinValue;
				float fYBottom = float.MinValue;

				for(int i=0; i<ptArray.Length; i++)
				{
					fXLeft = Math.Min(fXLeft,ptArray[i].X);					
					fYTop = Math.Min(fYTop,ptArray[i].Y);
					fXRight = Math.Max(fXRight,ptArray[i].X);
					fYBottom = Math.Max(fYBottom,ptArray[i].Y);
				}
				RectangleF myRect = RectangleF.FromLTRB(fXLeft, fYTop, fXRight, fYBottom);
											
				myRect.Inflate( new SizeF(this.LineWidth, this.LineWidth) );
				
				return myRect;
			}
			catch(Exception e)
			{
				LoggingError("GraphicShape:CalculateRectangle3 - " + e.ToString());
				return RectangleF.Empty;
			}		
		}		
		
		public RectangleF CalculateRectangle(Point pt1, Point pt2)
		{
			try
			{
				// The integer coordinates are compared as ints and then widened to float for
				// FromLTRB.
				RectangleF myRect = RectangleF.FromLTRB(Math.Min(pt1.X,pt2.X), Math.Min(pt1.Y,pt2.Y), Math.Max(pt1.X,pt2.X), Math.Max(pt1.Y,pt2.Y));

				myRect.Inflate( new SizeF(this.LineWidth, this.LineWidth) );

				return myRect;
			}
			catch(Exception e)
			{
				LoggingError("GraphicShape:CalculateRectangle4 - " + e.ToString());
				return RectangleF.Empty;
			}		
		}				

		public RectangleF CalculateRectangle(ArrayList pointArray)
		{
			RectangleF myRect;

			try
			{
				// An empty list returns a zero rectangle at the origin, which is never inflated.
				if ( pointArray.Count == 0 )
				{
					return new RectangleF(0.0f, 0.0f, 0.0f, 0.0f );
				}
				PointF pt1 = (PointF)pointArray[0];
				// Starting from a zero-size rectangle at the first point lets the loop only widen
				// it. For example, (5,5) then (1,9) gives FromLTRB(1,5,5,9), which is X 1, Y 5,
				// width 4, height 4.
				myRect = new RectangleF(pt1.X, pt1.Y, 0.0f, 0.0f );
				
				for( int i = 1; i < pointArray.Count; i++ )
				{
					pt1 = (PointF)pointArray[i];
					myRect = RectangleF.FromLTRB(
						Math.Min(myRect.Left, pt1.X), 
						Math.Min(myRect.Top, pt1.Y), 
						Math.Max(myRect.Right, pt1.X), 
						Math.Max(myRect.Bottom, pt1.Y)
						);
				}
				
				myRect.Inflate( new SizeF(this.LineWidth, this.LineWidth) );

				
				return myRect;
			}
			catch(Exception e)
			{
				LoggingError("GraphicShape:CalculateRectangle4 - " + e.ToString());
				return RectangleF.Empty;
			}		
		}		

		public RectangleF CalculateRectangle(ArrayList pointArray, bool bInflate )
		{
			RectangleF myRect;

			try
			{
				if ( pointArray.Count == 0 )
				{
					return new RectangleF(0.0f, 0.0f, 0.0f, 0.0f );
				}
				PointF pt1 = (PointF)pointArray[0];
				myRect = new RectangleF(pt1.X, pt1.Y, 0.0f, 0.0f );
				
				for( int i = 1; i < pointArray.Count; i++ )
				{
					pt1 = (PointF)pointArray[i];
					myRect = RectangleF.FromLTRB(
						Math.Min(myRect.Left, pt1.X), 
						Math.Min(myRect.Top, pt1.Y), 
						Math.Max(myRect.Right, pt1.X), 
						Math.Max(myRect.Bottom, pt1.Y)
						);
				}
				
				// Only the inflation depends on the flag; the bounds loop is the same as in the
				// overload above.
				if ( bInflate == true )
					myRect.Inflate( new SizeF(this.LineWidth, this.LineWidth) );
				
				return myRect;
			}
			catch(Exception e)
			{
				LoggingError("GraphicShape:CalculateRectangle5 - " + e.ToString());
				// This zero rectangle has the same value as RectangleF.Empty, which the other
				// overloads return on failure.
				return new RectangleF(0.0f, 0.0f, 0.0f, 0.0f );
			}		
		}		

		public void ConvertRectangleToPoints(RectangleF rect)
		{
			try
			{
				// Cleared first so the list holds exactly the four corners afterwards, replacing
				// any earlier vertices.
				m_PointList.Clear();
				
				// Corners are added as top-left, bottom-left, bottom-right, top-right in y-down
				// coordinates. For example, (0,0,10,5) gives (0,0), (0,5), (10,5), (10,0), with no
				// LineWidth margin.
				PointF pt1 = new PointF(rect.X,rect.Y);
				m_PointList.Add(pt1);
				
				pt1 = new PointF(rect.X, rect.Y+rect.Height);
				m_PointList.Add(pt1);

				pt1 = new PointF(rect.X+rect.Width,rect.Y+rect.Height);
				m_PointList.Add(pt1);

				pt1 = new PointF(rect.X+rect.Width, rect.Y);
				m_PointList.Add(pt1);                
			}
			catch(Exception e)
			{
				LoggingError("GraphicShape:ConvertRectangleToPoints - " + e.ToString());
			}		
		}		
			
		#endregion

		#region Serialization
		/// <summary>
		/// Rebuilds the stroke settings and point lists written by GetObjectData. Each key read
		/// here must match the key and type written there, or GetValue throws
		/// SerializationException. Line brush angle, interpolation, blend positions, linear
		/// gradient mode, path gradient mode and texture keep their field defaults when read from
		/// a file saved before they were written.
		/// </summary>
		public GraphicShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
			/*
			 *  Reconstructor for the object
			 */
			m_LineColor = (Color )info.GetValue("LineColor", typeof(Color));
			
			//Line Fill
			m_LineFillStyle = (FillStyle)info.GetValue("LineFillStyle", typeof(FillStyle) );		
		
			//Line Style
			m_LineStyle = (LineStyle )info.GetValue("LineStyle", typeof(LineStyle) );		

			// SerializationInfo looks values up by name, so the order of these reads does not need
			// to match the order of the writes, but each key and type must match.
			m_LineHatchStyle = (HatchStyle)info.GetValue("LineHatchStyle", typeof(HatchStyle) );		
			m_DashStyle = (DashStyle)info.GetValue("DashStyle", typeof(DashStyle) );		 
			m_StartCap = (LineCap)info.GetValue("StartCap", typeof(LineCap) );		
			m_EndCap = (LineCap)info.GetValue("EndCap", typeof(LineCap) );
			m_LineJoin = (LineJoin)info.GetValue("LineJoin", typeof(LineJoin) );
		
			m_LineGradientRepeats = (int)info.GetValue("LineGradientRepeats", typeof(int));
			m_LineHatchBackgroundColor = (Color )info.GetValue("LineHatchBackgroundColor", typeof(Color));
			m_LineHatchForegroundColor = (Color )info.GetValue("LineHatchForegroundColor", typeof(Color));
			
			//Read the points Array
			int cnt = (int)info.GetValue("PointCount", typeof(int));
			// Replaces the list made by the field initializer, so only the saved points remain.
			m_PointList = new ArrayList();
			for(int i=0; i<cnt; i++)
			{
				// Reads the keys PointList0 to PointList(cnt-1), matching the indexed keys written
				// by GetObjectData.
				PointF pt = (PointF)info.GetValue("PointList"+i, typeof(PointF) );					
				m_PointList.Add(pt);					
            }
				
			//Read the line gradient color array
			cnt = (int)info.GetValue("LineGradientColorCount", typeof(int));
			m_LineGradientColorList = new ArrayList();
			for(int i=0; i<cnt; i++)
			{
				Color pt = (Color)info.GetValue("LineGradientColorList"+i, typeof(Color) );					
				m_LineGradientColorList.Add(pt);					
			}

			//Read the Line gradient point array
			cnt = (int)info.GetValue("LineGradientPointCount", typeof(int));
			m_LineGradientPointList = new ArrayList();
			for(int i=0; i<cnt; i++)
			{
				PointF pt = (PointF)info.GetValue("LineGradientPointList"+i, typeof(PointF) );					
				m_LineGradientPointList.Add(pt);					
			}

			// The reads run in order and stop at the first missing key. A file holding the angle
			// and interpolation keys but no later ones sets the fields it has, and the rest keep
			// their defaults.
			try
			{
				m_UseLineBrushAngle = info.GetBoolean("UseLineBrushAngle");
				m_LineBrushAngle = info.GetSingle("LineBrushAngle");
				m_UseLineInterpolation = info.GetBoolean("UseLineInterpolation");
				m_LineLinearGradientMode = (LinearGradientMode)info.GetValue("LineLinearGradientMode", typeof(LinearGradientMode));
				// Restored as the whole list object that was saved, not rebuilt element by
				// element.
				m_LineBlendPositions = (ArrayList)info.GetValue("LineBlendPositions", typeof(ArrayList));
				m_LinePathGradientMode = (PathGradientMode)info.GetValue("LinePathGradientMode", typeof(PathGradientMode));
				m_LineTexture = (Bitmap)info.GetValue("LineTexture", typeof(Bitmap));
			}
			catch (SerializationException)
			{
			}
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// The base keys are written first into the same SerializationInfo, and the base
			// serialization constructor reads them back.
			base.GetObjectData(info, ctxt);
			
			info.AddValue("LineColor",m_LineColor);
				
			//Line Fill
			info.AddValue("LineFillStyle",m_LineFillStyle);
		
			//Line Style
			info.AddValue("LineStyle",m_LineStyle);
			info.AddValue("LineHatchStyle",m_LineHatchStyle);
			info.AddValue("DashStyle",m_DashStyle);
			info.AddValue("StartCap",m_StartCap);
			info.AddValue("EndCap",m_EndCap);
			info.AddValue("LineJoin",m_LineJoin);
			info.AddValue("LineGradientRepeats",m_LineGradientRepeats);
			info.AddValue("LineHatchBackgroundColor",m_LineHatchBackgroundColor);
			info.AddValue("LineHatchForegroundColor",m_LineHatchForegroundColor);
            
			//Serialize the Point array
			info.AddValue("PointCount",m_PointList.Count);
			for(int i=0;i<m_PointList.Count;i++)
			{
				// Throws InvalidCastException if any list entry is not a PointF, which stops
				// serialization.
				PointF pt	= (PointF)m_PointList[i];
				info.AddValue("PointList"+i,pt);
			}
				
			//Serialize the line gradient color array
			info.AddValue("LineGradientColorCount",m_LineGradientColorList.Count);
			for(int i=0;i<m_LineGradientColorList.Count;i++)
			{
				Color pt	= (Color)m_LineGradientColorList[i];
				info.AddValue("LineGradientColorList"+i,pt);
			}

			//Serialize the line gradient point array
			info.AddValue("LineGradientPointCount",m_LineGradientPointList.Count);
			for(int i=0;i<m_LineGradientPointList.Count;i++)
			{
				PointF pt	= (PointF)m_LineGradientPointList[i];
				info.AddValue("LineGradientPointList"+i,pt);
			}

			// These keys are the ones the constructor reads inside its try block, so files without
			// them still load.
			info.AddValue("UseLineBrushAngle",m_UseLineBrushAngle);
			info.AddValue("LineBrushAngle",m_LineBrushAngle);
			info.AddValue("UseLineInterpolation",m_UseLineInterpolation);
			info.AddValue("LineLinearGradientMode",m_LineLinearGradientMode);
			info.AddValue("LineBlendPositions",m_LineBlendPositions);
			info.AddValue("LinePathGradientMode",m_LinePathGradientMode);
			// A null texture is written as a null value and read back as null by the constructor's
			// cast.
			info.AddValue("LineTexture",m_LineTexture);
		}
		#endregion
	}
}
