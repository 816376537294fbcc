/*
 * Models a straight line segment as two endpoints on top of the GraphicShape base, deriving the
 * base's Position rectangle from those endpoints through CalculateRectangle. Move, Resize and
 * Rotate change the endpoints and the gradient control points together, so a gradient stays
 * attached to the line, and then bring Position back in line with them. Draw picks a brush for the
 * current LineStyle, wraps it in a pen with the shared width, dash, cap and join settings, strokes
 * the segment and then the bounding box. The serialization constructor and GetObjectData read and
 * write the endpoints under matching keys after the base state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.Runtime.Serialization;
namespace BrileTor.GraphicObjects
{
	//-----------------------------------------------------------------
	// Graphic Line Class
	//------------------------------------------------------------------
    [Serializable]
    [CLSCompliant(true)]
    public class GraphicLine : GraphicShape
	{
		/// <summary>
		/// Endpoint fields. Move, Resize, Rotate and Draw use them directly, while outside callers
		/// go through the locked StartPoint and EndPoint properties.
		/// </summary>
		private PointF m_StartPoint;
		private PointF m_EndPoint;

		public GraphicLine()
		{
			m_Caption = "Line";
			m_IIndex = IMAGE_INDEX.II_LINE;
		}

		public GraphicLine(PointF startPosition, PointF endPosition)
		{
			m_Caption = "Line";
			m_IIndex = IMAGE_INDEX.II_LINE;

			m_StartPoint = startPosition;
			m_EndPoint = endPosition;

			AutoSize = false;
			// Position has to be derived from the endpoints here, because Draw, DrawBoundingBox
			// and the preview overload all read Position, X, Y, Width or Height.
			Position = CalculateRectangle(StartPoint, EndPoint);
		}

		public GraphicLine(PointF startPosition, PointF endPosition, 
			float lineWidth, Color lineColor)
		{
			m_Caption = "Line";
			m_IIndex = IMAGE_INDEX.II_LINE;

			m_StartPoint = startPosition;
			m_EndPoint = endPosition;
			Position = CalculateRectangle(StartPoint, EndPoint);
			// A width of 1 or less is not assigned, so the base's LineWidth value is kept for
			// those inputs.
			if (lineWidth > 1f)
			{
				LineWidth = lineWidth;
			}

			LineColor = lineColor;
			AutoSize = false;
		}

		public override void Dispose()
		{
			GC.SuppressFinalize(this);
			base.Dispose();
		}
		
		/// <summary>
		/// Rebuilds Position from the current endpoints. Resize and Rotate call it after changing
		/// the points.
		/// </summary>
		public override void CalculateMer()
		{
			Position = CalculateRectangle(StartPoint, EndPoint);
		}
		
		public override void Resize(float deltaX, float deltaY, RESIZE_BORDER enRBorder) 
		{
			try
			{
				PointF anchorPoint;
				float x_scale, y_scale;
				// CalcScaleFactors, from the base, returns per-axis scale factors and the fixed
				// anchor for the border being dragged. Each point is then scaled about that
				// anchor: with anchor X 0, x_scale 2 and a start X of 10, the new X is 0 + (10 -
				// 0) * 2 = 20.
				CalcScaleFactors( deltaX, deltaY, enRBorder, 
					out x_scale, out y_scale, out anchorPoint);

				m_StartPoint.X = anchorPoint.X + (m_StartPoint.X - anchorPoint.X) * x_scale;
				m_StartPoint.Y = anchorPoint.Y + (m_StartPoint.Y - anchorPoint.Y) * y_scale;

				m_EndPoint.X = anchorPoint.X + (m_EndPoint.X - anchorPoint.X) * x_scale;
				m_EndPoint.Y = anchorPoint.Y + (m_EndPoint.Y - anchorPoint.Y) * y_scale;
				
				// Gradient control points are scaled about the same anchor, so a gradient keeps
				// its place relative to the line.
				for (int i=0; i < m_LineGradientPointList.Count; i++)
				{
					PointF point = (PointF)m_LineGradientPointList[i];
					point.X = anchorPoint.X + (point.X - anchorPoint.X) * x_scale;
					point.Y = anchorPoint.Y + (point.Y - anchorPoint.Y) * y_scale;
					m_LineGradientPointList[i] = point;
				}

				CalculateMer();
			}
			catch(Exception err)
			{
				// Exceptions are logged and not rethrown, so a failure can leave the shape partly
				// resized.
				LoggingError("GraphicLine:Resize - " + err.ToString());
			}
		}

		public override void Move(float deltaX, float deltaY)
		{
			try
			{
				m_StartPoint.X += deltaX;
				m_StartPoint.Y += deltaY;
				m_EndPoint.X += deltaX;
				m_EndPoint.Y += deltaY;
				for (int i=0; i < m_LineGradientPointList.Count; i++)
				{
					PointF point = (PointF)m_LineGradientPointList[i];
					point.X += deltaX;
					point.Y += deltaY;
					m_LineGradientPointList[i] = point;
				}

				// Position is shifted by the same delta instead of being recomputed, which keeps
				// it matched to the translated endpoints without calling CalculateMer.
				m_Position.X += deltaX;
				m_Position.Y += deltaY;
			}
			catch(Exception err)
			{
				LoggingError("GraphicLine:Move - " + err.ToString());
			}
		}

		public override void Rotate(float angle, PointF center)
		{
			try
			{
				Matrix matrix = new Matrix();
				// RotateAt turns by angle degrees about center. TransformPoints rewrites the array
				// in place, which is why the results are copied back from the array into the
				// fields.
				matrix.RotateAt(angle, center);
				PointF[] points = new PointF[]{m_StartPoint, m_EndPoint};
				
				matrix.TransformPoints(points);
				m_StartPoint = points[0];
				m_EndPoint = points[1];
				// Each gradient point is boxed in the ArrayList, so it is unboxed into a
				// one-element array, transformed, and stored back.
				PointF[] gradPt = new PointF[1];
				for (int i=0; i < m_LineGradientPointList.Count; i++)
				{
					gradPt[0] = (PointF)m_LineGradientPointList[i];
					matrix.TransformPoints(gradPt);
					m_LineGradientPointList[i] = gradPt[0];
				}

				matrix.Dispose();
				CalculateMer();
			}
			catch(Exception err)
			{
				LoggingError("GraphicLine:Rotate - " + err.ToString());
			}
		}

		public override void AddToPath(ref GraphicsPath path)
		{
			try
			{
				path.AddLine(StartPoint, EndPoint);
			}
			catch (Exception err)
			{
				LoggingError("GraphicLine:AddToPath - " + err.ToString());
			}
		}

		public override void Draw(Graphics g)
		{
			try
			{
				// The container holds the graphics state, so the rotation set on g.Transform below
				// is undone by EndContainer and does not leak to later shapes.
				System.Drawing.Drawing2D.GraphicsContainer containerState = g.BeginContainer();
				Matrix matrix = g.Transform;
				if (m_Rotation != 0f)
				{
					// Append applies the shape's own rotation about its Position corner (X, Y)
					// after whatever transform the caller already set on g.
					matrix.RotateAt(m_Rotation, new PointF(X, Y), System.Drawing.Drawing2D.MatrixOrder.Append);
					g.Transform = matrix;
				}
				switch(this.LineStyle)
				{
					case LineStyle.HatchLine:
					{

						// Each color's alpha is scaled by m_alpha. A color with A 200 and m_alpha
						// 0.5 is drawn with A 100.
						HatchBrush hatchBrush = new HatchBrush(this.LineHatchStyle, 
							Color.FromArgb((int)(LineHatchForegroundColor.A * m_alpha), LineHatchForegroundColor),
							Color.FromArgb((int)(LineHatchBackgroundColor.A * m_alpha),LineHatchBackgroundColor));

						Pen hatchPen = new Pen(hatchBrush, LineWidth);
						hatchPen.DashStyle = DashStyle;
						hatchPen.StartCap = StartCap;
						hatchPen.EndCap = EndCap;
						hatchPen.LineJoin = LineJoin;
						g.DrawLine(hatchPen, m_StartPoint, m_EndPoint);
						hatchBrush.Dispose();
						hatchPen.Dispose();
						break;
					}
					case LineStyle.LinearGradientLine:
					{
						// Only the first two gradient colors and the first two gradient points are
						// used, as the start and end of the linear gradient.
						Color beginColor = (Color)LineGradientColorList[0];
						Color endColor = (Color)LineGradientColorList[1];
						LinearGradientBrush linearGradientBrush = new LinearGradientBrush(
							(PointF)LineGradientPointList[0], (PointF)LineGradientPointList[1], 
							Color.FromArgb((int)(beginColor.A * m_alpha), beginColor),
							Color.FromArgb((int)(endColor.A * m_alpha), endColor));

						Pen linearGradientPen = new Pen(linearGradientBrush, LineWidth);
						linearGradientPen.DashStyle = DashStyle;
						linearGradientPen.StartCap = StartCap;
						linearGradientPen.EndCap = EndCap;
						linearGradientPen.LineJoin = LineJoin;
						g.DrawLine(linearGradientPen, m_StartPoint, m_EndPoint);
						linearGradientBrush.Dispose();
						linearGradientPen.Dispose();
						break;
					}
					case LineStyle.PathGradientLine:
					{
						if (LinePathGradientMode == PathGradientMode.ELLIPTICAL)
						{
							// The elliptical gradient fills the ellipse inscribed in Position,
							// with the first gradient color at the center and the second on the
							// rim.
							GraphicsPath gPath = new GraphicsPath();
							gPath.AddEllipse(Position);
							PathGradientBrush ellipPathGradientBrush = new PathGradientBrush(gPath);
							gPath.Dispose();
							ellipPathGradientBrush.CenterColor = (Color)LineGradientColorList[0];
							ellipPathGradientBrush.CenterColor = Color.FromArgb(
								(int)(ellipPathGradientBrush.CenterColor.A * m_alpha), 
								ellipPathGradientBrush.CenterColor);
							Color[] surroundColors = new Color[] { (Color)LineGradientColorList[1] };
							surroundColors[0] = Color.FromArgb(
								(int)(surroundColors[0].A * m_alpha), 
								surroundColors[0]);
							ellipPathGradientBrush.SurroundColors = surroundColors;
							Pen elliPathGradientPen = new Pen(ellipPathGradientBrush, LineWidth);
							g.DrawLine(elliPathGradientPen, m_StartPoint, m_EndPoint);
							ellipPathGradientBrush.Dispose();
						}
						else
						{
							GraphicsPath gPath = new GraphicsPath();
							// Index 0 of each list is the center; the remaining points form the
							// polygon's boundary. With 4 points and 4 colors, numPoints is 3 and
							// boundary point i gets color i. With 4 points and 3 colors, all three
							// boundary points get color 1.
							int numPoints = LineGradientColorList.Count - 1;
							Color[] gColor;
							PointF[] gPoint;
							if (numPoints == LineGradientPointList.Count - 1)
							{
								gColor = new Color[numPoints];
								gPoint = new PointF[numPoints];
								for (int i=1; i< LineGradientPointList.Count; i++)
								{
									Color colr = (Color)LineGradientColorList[i];
									gColor[i-1] = Color.FromArgb((int)(colr.A * m_alpha), colr);
									gPoint[i-1] = (PointF)LineGradientPointList[i];
								}
							}
							else
							{
								gColor = new Color[LineGradientPointList.Count - 1];
								gPoint = new PointF[LineGradientPointList.Count - 1];
								for (int i=1; i< LineGradientPointList.Count; i++)
								{
									gColor[i-1] = (Color)LineGradientColorList[1];
									gPoint[i-1] = (PointF)LineGradientPointList[i];
								}
							}
							gPath.AddPolygon(gPoint);
							PathGradientBrush gPathGradientBrush = new PathGradientBrush(gPath);
							gPath.Dispose();
							gPathGradientBrush.CenterColor = (Color)LineGradientColorList[0];
							gPathGradientBrush.CenterPoint = (PointF)LineGradientPointList[0];
							gPathGradientBrush.SurroundColors = gColor;
							Pen gPathGradientPen = new Pen(gPathGradientBrush, LineWidth);
							g.DrawLine(gPathGradientPen, m_StartPoint, m_EndPoint);
							gPathGradientPen.Dispose();
							gPathGradientBrush.Dispose();
						}						
						break;
					}
					case LineStyle.TextureLine:
					{
						TextureBrush texBrush;
						// For partial opacity the texture is first redrawn into a temporary bitmap
						// of the same size and pixel format, using a color matrix whose Matrix33
						// entry scales every pixel's alpha by m_alpha.
						if (m_alpha != 1f)
						{
							ImageAttributes attr = new ImageAttributes();
							ColorMatrix colormatrix = new ColorMatrix();
							colormatrix.Matrix33 = m_alpha;
							attr.SetColorMatrix(colormatrix);
							Bitmap tempBmp = new Bitmap(((Image)LineTexture).Width, ((Image)LineTexture).Height,
								((Image)LineTexture).PixelFormat);
							using (Graphics fnGraphics = Graphics.FromImage(tempBmp))
							{
								Rectangle destRect = new Rectangle(new Point(0, 0),
									new Size(tempBmp.Width, tempBmp.Height));
								fnGraphics.DrawImage((Image)LineTexture, destRect, 
									0, 0, tempBmp.Width, tempBmp.Height,
									GraphicsUnit.Pixel, attr, null, System.IntPtr.Zero);
							}
							texBrush = new TextureBrush(tempBmp);
							tempBmp.Dispose();
						}
						else
						{
							texBrush = new TextureBrush((Image)LineTexture);
						}

						Pen texturePen = new Pen(texBrush, LineWidth);
						texturePen.DashStyle = DashStyle;
						texturePen.StartCap = StartCap;
						texturePen.EndCap = EndCap;
						texturePen.LineJoin = LineJoin;
						g.DrawLine(texturePen, m_StartPoint, m_EndPoint);
						texBrush.Dispose();
						texturePen.Dispose();
						break;
					}
					case LineStyle.SolidLine:
					{
						// The solid style uses LineColor as it is, without scaling by m_alpha.
						Pen pen = new Pen(LineColor, LineWidth);
						pen.DashStyle = DashStyle;
						pen.StartCap = StartCap;
						pen.EndCap = EndCap;
						pen.LineJoin = LineJoin;
						g.DrawLine(pen, m_StartPoint, m_EndPoint);
						pen.Dispose();
						break;
					}
				}
				// The bounding box is drawn inside the container, so it takes the same rotation as
				// the line.
				DrawBoundingBox(g);
				g.EndContainer(containerState);
			}
			catch(Exception err)
			{
				LoggingError("GraphicLine:Draw - " + err.ToString());
			}
		}

		public override void Draw(Graphics g, RectangleF rect)
		{
			// Draws a thumbnail scaled uniformly to fit rect. The smaller ratio keeps the aspect
			// ratio: a 200x100 line box in a 50x50 rect gives factor min(0.25, 0.5) = 0.25. Points
			// are measured from (X, Y), the top-left corner of Position. Only a solid LineColor
			// pen is used, whatever the LineStyle.
			float factor = Math.Min((float)(rect.Width/Width), (float)(rect.Height/Height));
			g.DrawLine(new Pen(LineColor, LineWidth), 
				rect.X + (StartPoint.X - X) * factor, 
				rect.Y + (StartPoint.Y - Y) * factor, 
				rect.X + (EndPoint.X - X) * factor, 
				rect.Y + (EndPoint.Y - Y) * factor);
		}

		public PointF StartPoint
		{
			get
			{
				// Locks on the instance, so the get and set of the same line are serialized
				// against each other.
				lock(this) 
				{ 
					return m_StartPoint;
				}
			}
			set
			{
				lock(this) 
				{ 
					m_StartPoint = value;
				}
			}
		}

		public PointF EndPoint
		{
			get
			{
				lock(this) 
				{ 
					return m_EndPoint;
				}
			}
			set
			{
				lock(this) 
				{ 
					m_EndPoint = value;
				}
			}
		}
		
		public override object Clone()
		{
			// Built with the parameterless constructor, so the caption and image index come from
			// there and every other setting is copied below.
			GraphicLine gline = new GraphicLine();
			try
			{
			gline.AutoSize = this.AutoSize;
			gline.BoundingBoxColor = this.BoundingBoxColor;
			gline.BoundingBoxDashStyle = this.BoundingBoxDashStyle;
			gline.BoundingBoxLineWidth = this.BoundingBoxLineWidth;
			gline.IsActive = this.IsActive;
			gline.IsDirty = this.IsDirty;
			gline.IsVisible = this.IsVisible;
			gline.LineWidth = this.LineWidth;
			gline.m_StartPoint = this.m_StartPoint;
			gline.m_EndPoint = this.m_EndPoint;
			gline.Position = this.Position;
			gline.Rotation = this.Rotation;
			gline.m_LineColor = this.m_LineColor;
			gline.m_LineFillStyle = this.m_LineFillStyle;
			gline.m_LineStyle = this.m_LineStyle;
			gline.m_LineHatchStyle = this.m_LineHatchStyle;
			gline.m_DashStyle = this.m_DashStyle;
			gline.m_StartCap = this.m_StartCap;
			gline.m_EndCap = this.m_EndCap;
			gline.m_LineJoin = this.m_LineJoin;
			gline.m_UseLineBrushAngle = this.m_UseLineBrushAngle;
			gline.m_LineBrushAngle = this.m_LineBrushAngle;
			gline.m_UseLineInterpolation = this.m_UseLineInterpolation;
			gline.m_LineLinearGradientMode = this.m_LineLinearGradientMode;
			// The texture bitmap is cloned only for the texture style, so the copy does not share
			// that image with the original.
			if (this.LineStyle == LineStyle.TextureLine)
				gline.LineTexture = (Bitmap)((Image)this.LineTexture).Clone();			

			// Fresh lists are built so adding or removing items on the clone does not change the
			// original's lists.
			gline.LineGradientColorList = new System.Collections.ArrayList();
			for (int i=0; i< this.LineGradientColorList.Count; i++)
			{
				gline.LineGradientColorList.Add(this.LineGradientColorList[i]);
			}
 			gline.LineGradientPointList = new System.Collections.ArrayList();
			for (int i=0; i< this.LineGradientPointList.Count; i++)
			{
				gline.LineGradientPointList.Add(this.LineGradientPointList[i]);
			}
			}
			catch(Exception err)
			{
				// On an exception the partly filled clone is still returned after logging.
				LoggingError("GraphicLine:Clone - " + err.ToString());
			}
			return gline;
		}
		
		public override string ToString()
		{
			return "GraphicLine";
		}
		
		//----------------------------------------------------------------------------
		// This constructor is used to deserialize. This is required as our class
		// implements ISerializable interface.
		//----------------------------------------------------------------------------
		public GraphicLine(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			//Get the values from info and assign them to the appropriate properties
			m_StartPoint = (PointF) info.GetValue("StartPoint",typeof(PointF));
			// The key names must stay the same as the ones GetObjectData writes, or
			// deserialization of saved lines fails.
			m_EndPoint = (PointF) info.GetValue("EndPoint",typeof(PointF));
		}

		//---------------------------------------------------------------------------
		//GetObjectData: info parameter is ref. here (filled in place), rather than
		//out
		//--------------------------------------------------------------------------
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("StartPoint", m_StartPoint);
			info.AddValue("EndPoint", m_EndPoint);
		}
	}
}
