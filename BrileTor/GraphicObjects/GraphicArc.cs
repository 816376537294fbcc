/*
 * Represents an elliptical arc shape that can be drawn, hit-tested, cloned and saved. The arc is
 * set by the bounding rectangle in Position plus two angles. Draw and HitTest build the same
 * outline from these and rotate it by Rotation about the rectangle's top-left corner. Draw picks
 * the pen's brush from LineStyle and works inside a graphics container, so the rotation does not
 * carry over to later drawing. The two angles travel through Clone and through the custom
 * serialization pair alongside the base shape's data.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Collections;

namespace BrileTor.GraphicObjects 
{
	/// <summary>
	/// Summary description for GraphicArc.
	/// </summary>
	[CLSCompliant(true),Serializable]
	public class GraphicArc :	GraphicShape	
	{
		/// <summary>
		/// Start of the arc in degrees, measured clockwise from the positive x axis of the ellipse
		/// in Position, as GDI+ measures it.
		/// </summary>
		float m_StartAngle;
		/// <summary>
		/// Passed to GDI+ in the sweep position of AddArc and DrawArc, so it is an extent counted
		/// from the start angle. StartAngle 30 with EndAngle 90 gives an arc from 30 to 120
		/// degrees, and a negative value sweeps counterclockwise.
		/// </summary>
		float m_EndAngle;
		
		//Constructors
		public GraphicArc()
		{
			m_Caption = "Arc";
			m_IIndex = IMAGE_INDEX.II_ARC;
		}

		/// <summary>
		/// Sets the same caption and image index as the parameterless constructor, then both
		/// angles, then assigns Position through its property.
		/// </summary>
		public GraphicArc( RectangleF rect,float startAng,float endAng)
		{
			m_Caption = "Arc";
			m_IIndex = IMAGE_INDEX.II_ARC;
			m_StartAngle = startAng;
			m_EndAngle = endAng;
			this.Position = rect;

		}

		public override void Dispose()
		{
			GC.SuppressFinalize(this);
			base.Dispose ();
		}
		
		//Methods
		#region Methods

		/// <summary>
		/// Check if a point including within the graphic object
		/// </summary>
		/// <param name="pt">The Point</param>
		/// <returns>The HitTest Result</returns>
		public override bool HitTest(PointF pt)
		{
			bool bRC;
			try
			{
				GraphicsPath path = new GraphicsPath();
				Matrix matrix = new Matrix();
				Pen newPen = new Pen(LineColor,LineWidth);

				// Start and sweep are passed in the same way as in the DrawArc calls in Draw, so
				// the tested outline matches the drawn one.
				path.AddArc(Position,this.m_StartAngle,this.m_EndAngle); 
				// Rotation pivots on the top-left corner of the rectangle. With Position at (10,20)
				// and Size 100x40, the pivot is (10,20).
				matrix.RotateAt(Rotation,new PointF(X,Y),MatrixOrder.Append);

				// The rotation is applied to the path points themselves, so the test point stays
				// in untransformed coordinates.
				path.Transform(matrix);
				matrix.Dispose();
				// IsOutlineVisible counts a point as a hit when it falls inside the stroke this
				// pen would paint, so the clickable band grows with LineWidth and the ellipse's
				// interior is not a hit.
				bRC = path.IsOutlineVisible(pt,newPen);
				
			}
			catch(Exception e)
			{
				// Any failure is shown to the user and reported as a miss instead of being passed
				// on to the caller.
				System.Windows.Forms.MessageBox.Show(e.ToString());
				bRC = false;
			}
			return bRC;
		}

		/// <summary>
		/// Draw the graphic onto graphic device interface context 
		/// </summary>
		/// <param name="g">The Graphic Device</param>
		public override void Draw(Graphics g)
		{
			try
			{
				// The container saves the graphics state, and EndContainer restores the transform
				// changed below, so later shapes are drawn unrotated.
				GraphicsContainer container = g.BeginContainer();
				
				// The Transform getter returns a copy, which is why the rotated matrix has to be
				// assigned back. Starting from the current transform keeps whatever transform the
				// caller already set on g.
				Matrix matrix = g.Transform;
				if(m_Rotation != 0.0F)
				{
					// The pivot here is (X,Y), the same top-left corner that HitTest uses, so the
					// drawn arc and the hit area agree while Rotation is non-zero.
					matrix.RotateAt(m_Rotation,new PointF(X,Y),MatrixOrder.Append);
					g.Transform = matrix;
				}

				// Each case builds a pen with the shared dash style, caps and join, draws, and
				// then disposes its brush and pen. A LineStyle with no case here draws no arc but
				// still gets the bounding box.
				switch(LineStyle)
				{
					case LineStyle.HatchLine:
					{
						HatchBrush hBrush = new HatchBrush(LineHatchStyle,LineHatchForegroundColor,LineHatchBackgroundColor);
						Pen newPen = new Pen(hBrush,LineWidth);
						newPen.DashStyle = DashStyle;
						newPen.StartCap = StartCap;
						newPen.EndCap = EndCap;
						newPen.LineJoin = LineJoin;
						g.DrawArc(newPen,this.Position,this.m_StartAngle,this.m_EndAngle);
						hBrush.Dispose();
						newPen.Dispose();
						break;
					}
					case LineStyle.LinearGradientLine:
					{
						// Only the first two points and colors are used. A list with fewer than
						// two entries throws, and the catch below shows that error in a message
						// box.
						LinearGradientBrush lBrush = new LinearGradientBrush((PointF)LineGradientPointList[0],(PointF)LineGradientPointList[1],(Color)LineGradientColorList[0],(Color)LineGradientColorList[1]);
						Pen newPen = new Pen(lBrush,LineWidth);
						newPen.DashStyle = DashStyle;
						newPen.StartCap = StartCap;
						newPen.EndCap = EndCap;
						newPen.LineJoin = LineJoin;
						g.DrawArc(newPen,this.Position,this.m_StartAngle,this.m_EndAngle);
						lBrush.Dispose();
						newPen.Dispose();
						break;
					}
					case LineStyle.TextureLine:
					{
						// The brush tiles LineTexture along the stroke, so LineTexture has to be
						// set for this style.
						TextureBrush tBrush = new TextureBrush(LineTexture);
						Pen newPen = new Pen(tBrush,LineWidth);
						newPen.DashStyle = DashStyle;
						newPen.StartCap = StartCap;
						newPen.EndCap = EndCap;
						newPen.LineJoin = LineJoin;
						g.DrawArc(newPen,this.Position,this.m_StartAngle,this.m_EndAngle);
						tBrush.Dispose();
						newPen.Dispose();
						break;
					}
					case LineStyle.SolidLine:
					{
						Pen newPen = new Pen(LineColor,LineWidth);
						newPen.DashStyle = DashStyle;
						newPen.StartCap = StartCap;
						newPen.EndCap = EndCap;
						newPen.LineJoin = LineJoin;
						g.DrawArc(newPen,this.Position,this.m_StartAngle,this.m_EndAngle);
						newPen.Dispose();
						break;
					}
				}
				// Drawn inside the container, so the bounding box is rotated together with the
				// arc.
				DrawBoundingBox(g);
				g.EndContainer(container);
			}
			catch(Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
		
		}
        public float StartAngle
        {
            get
            {
                // Both angle accessors lock on the instance, matching the other property accessors
                // in these classes.
                lock (this)
                {
                    return m_StartAngle;
                }
            }
            set
            {
                lock (this)
                {
                    m_StartAngle = value;
                }
            }
        }
        public float EndAngle
        {
            get
            {
                lock (this)
                {
                    return m_EndAngle;
                }
            }
            set
            {
                lock (this)
                {
                    m_EndAngle = value;
                }
            }
        }
        #endregion
		//Overiddens
		#region Overidden Methods
		/// <summary>
		/// Clone the current object into a new object
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// Builds a fresh arc and copies its state one member at a time. The line settings are
			// copied through their backing fields instead of their properties.
			GraphicArc graphic = new GraphicArc();
			graphic.AutoSize = AutoSize;
			graphic.BoundingBoxColor = BoundingBoxColor;
			graphic.BoundingBoxDashStyle = BoundingBoxDashStyle;

			graphic.BoundingBoxLineWidth = BoundingBoxLineWidth;

			graphic.IsActive = IsActive;
			graphic.IsDirty = IsDirty;
			graphic.IsVisible = IsVisible;
			graphic.LineWidth = LineWidth;
			graphic.m_StartAngle = this.m_StartAngle;
			graphic.m_EndAngle = this.m_EndAngle;
			graphic.Position = Position;
			graphic.Rotation = Rotation;

			graphic.m_LineColor = this.m_LineColor;
			graphic.m_LineFillStyle = this.m_LineFillStyle;
			graphic.m_LineStyle = this.m_LineStyle;
			graphic.m_LineHatchStyle = this.m_LineHatchStyle;

			graphic.m_DashStyle = this.m_DashStyle;

			graphic.m_StartCap = this.m_StartCap;
			graphic.m_EndCap = this.m_EndCap;
			graphic.m_LineJoin = this.m_LineJoin;
			graphic.m_UseLineBrushAngle = this.m_UseLineBrushAngle;
			graphic.m_LineBrushAngle = this.m_LineBrushAngle;
			graphic.m_UseLineInterpolation = this.m_UseLineInterpolation;
			graphic.m_LineLinearGradientMode = this.m_LineLinearGradientMode;

			// The bitmap is cloned only for TextureLine, so in that case the copy owns its own
			// bitmap, and disposing one shape's texture leaves the other's intact.
			if(LineStyle == LineStyle.TextureLine)
			{
				graphic.LineTexture = (Bitmap)LineTexture.Clone();
			}

			// New lists are made, so adding or removing entries on the copy leaves the original's
			// lists unchanged.
			graphic.LineGradientColorList = new ArrayList();
			for(int i = 0;i < LineGradientColorList.Count;i ++)
			{
				graphic.LineGradientColorList.Add(LineGradientColorList[i]);
			}

			graphic.LineGradientPointList = new ArrayList();
			for(int i = 0;i < LineGradientPointList.Count;i ++)
			{
				graphic.LineGradientPointList.Add(LineGradientPointList[i]);
			}
			return graphic;
		}

		/// <summary> 
		/// The constructor for custom serialization. 
		/// </summary> 
		/// <param name="info">serialization information</param> 
		/// <param name="ctxt">streaming context</param> 
		public GraphicArc(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) 
		{ 
			// The base constructor reads the base data first. The keys here must match those
			// written in GetObjectData, and a stream lacking either key makes GetValue throw
			// SerializationException.
			this.m_StartAngle = (float)info.GetValue("StartAngle",typeof(float));
			this.m_EndAngle = (float)info.GetValue("EndAngle",typeof(float));
		} 

		/// <summary> 
		/// The custom serialization function. 
		/// </summary> 
		/// <param name="info">serialization information</param> 
		/// <param name="ctxt">streaming context</param> 
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) 
		{ 
			base.GetObjectData(info, ctxt); 
			// Written after the base data, under the same keys the serialization constructor
			// reads.
			info.AddValue("StartAngle",this.m_StartAngle); 
			info.AddValue("EndAngle",this.m_EndAngle); 
		} 
		#endregion
	}
}
