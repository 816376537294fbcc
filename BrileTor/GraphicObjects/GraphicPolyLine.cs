using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace BrileTor.GraphicObjects
{

	/// <summary>
	/// Summary description for GraphicPolyLine.
	/// </summary>
	[Serializable]
    [CLSCompliant(true)]
	public class GraphicPolyLine : GraphicShape
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public GraphicPolyLine() : base()
		{
			m_Caption = "PolyLine";
			m_IIndex = IMAGE_INDEX.II_POLYLINE;
		}

		/// <summary>
		/// Constructor a Polyline object from a point array.
		/// </summary>
		/// <param name="ptArray">A point array.</param>
		public GraphicPolyLine(System.Drawing.PointF[] ptArray)
		{
			m_Caption = "PolyLine";
			m_IIndex = IMAGE_INDEX.II_POLYLINE;
			m_PointList.AddRange(ptArray);
			AutoSize = false;	// bounding box size is uneffected by the added line width.
			// The box is computed from the raw points and ignores line width, matching AutoSize
			// being off.
			Position = CalculateRectangle(ptArray);
		}

		/// <summary>
		/// Constructor a Polyline object from an array list.
		/// </summary>
		/// <param name="ptArray">An ArrayList containing a list of PointF structures</param>
		public GraphicPolyLine(ArrayList ptArray)
		{
			m_Caption = "PolyLine";
			m_IIndex = IMAGE_INDEX.II_POLYLINE;
			// The list is cloned so later changes to the caller's list do not alter this shape.
			m_PointList = (ArrayList)ptArray.Clone();
			AutoSize = false;	// bounding box size is uneffected by the added line width.
			Position = CalculateRectangle(ptArray);
		}

		/// <summary>
		/// Constructor a Polyline object from an array list with a specified line width.
		/// </summary>
		/// <param name="ptArray">An ArrayList containing a list of PointF structures</param>
		/// <param name="lineWidth">The width of the line</param>
		public GraphicPolyLine(ArrayList ptArray, float lineWidth)
		{
			m_Caption = "PolyLine";
			m_IIndex = IMAGE_INDEX.II_POLYLINE;
			m_PointList = (ArrayList)ptArray.Clone();
			AutoSize = false;	// bounding box size is uneffected by the added line width.
			// Widths of 1 or less are ignored and the default width is kept.
			if (lineWidth > 1)
			{
				LineWidth = lineWidth;
			}

			Position = CalculateRectangle(ptArray);

		}

		/// <summary>
		/// Overrided Resizing method for the PolyLine.
		/// </summary>
		/// <param name="deltaX">The amount along the X axis to change by</param>
		/// <param name="deltaY">The amount along the Y axis to change by</param>
		/// <param name="enRBorder">The RESIZE_BORDER flag that specifies which border to change.</param>
		public override void Resize(float deltaX, float deltaY, RESIZE_BORDER enRBorder)
		{
			try
			{
				PointF staticCorner;
				float newWidth;
				float newHeight;

				// The two factors are multiplied into each offset, so they act as scale ratios.
				// For example, with corner (10,10), factors 2 and 0.5, the point (20,30) becomes
				// (30,20).
				CalcScaleFactors(deltaX, deltaY, enRBorder, out newWidth, out newHeight, out staticCorner);

				for (int i=0; i<PointList.Count; i++)
				{
					PointF pt = (PointF)PointList[i];
					pt.X = staticCorner.X + (pt.X - staticCorner.X) * newWidth;
					pt.Y = staticCorner.Y + (pt.Y - staticCorner.Y) * newHeight;
					PointList[i] = pt;
				}

				// Gradient points are scaled about the same corner so the gradient stays aligned
				// with the stretched line.
				for (int i=0; i<m_LineGradientPointList.Count; i++)
				{
					PointF pt = (PointF)m_LineGradientPointList[i];
					pt.X = staticCorner.X + (pt.X - staticCorner.X) * newWidth;
					pt.Y = staticCorner.Y + (pt.Y - staticCorner.Y) * newHeight;
					m_LineGradientPointList[i] = pt;
				}

				// The box is rebuilt from the scaled points rather than scaled itself. If an
				// exception is logged partway through, some points may already be moved while
				// Position is stale.
				Position = CalculateRectangle(PointList);
			}
			catch (Exception ex)
			{
				LoggingError("GraphicPolyLine:Resize - " + ex.ToString());
			}
		}


		/// <summary>
		/// Overrided Moving method for the PolyLine.
		/// </summary>
		/// <param name="deltaX">The amount along the X axis to move</param>
		/// <param name="deltaY">The amount along the Y axis to move</param>
		public override void Move(float deltaX, float deltaY)
		{
			try
			{
				PointF pt;
				for (int i=0; i<m_PointList.Count; i++)
				{
					pt = (PointF)m_PointList[i];
					pt.X += deltaX;
					pt.Y += deltaY;
					m_PointList[i] = pt;
				}

				for (int i=0; i<m_LineGradientPointList.Count; i++)
				{
					pt = (PointF)m_LineGradientPointList[i];
					pt.X += deltaX;
					pt.Y += deltaY;
					m_LineGradientPointList[i] = pt;
				}
				// A pure translation keeps the box's size, so the field is shifted directly
				// instead of being recomputed from the points.
				m_Position.X += deltaX;
				m_Position.Y += deltaY;
			}
			catch (Exception ex)
			{
				LoggingError("GraphicPolyLine:Move - " + ex.ToString());
			}
		}


		/// <summary>
		/// Overrided Rotation method for the polyline.
		/// </summary>
		/// <param name="angle">The rotation angle (positive values result in clockwise rotation)</param>
		/// <param name="center">The center of rotation.</param>
		public override void Rotate(Single angle, PointF center)
		{
			try
			{
				Matrix mtx = new Matrix();
				mtx.RotateAt(angle, center);
				// TransformPoints needs an array, and the ArrayList holds boxed copies, so every
				// point is copied out and written back.
				PointF[] logPoints=new PointF[m_PointList.Count];
				for(int i=0;i<m_PointList.Count;i++) 
				{
					logPoints[i]=(PointF)m_PointList[i];
				}
				mtx.TransformPoints(logPoints);
				for(int i=0;i<m_PointList.Count;i++) 
				{
					m_PointList[i] = logPoints[i];
				}
				if (m_LineGradientPointList.Count > 0)
				{
					PointF[] gradPoints = new PointF[m_LineGradientPointList.Count];
					for(int i=0;i<m_LineGradientPointList.Count;i++)
					{
						gradPoints[i]=(PointF)m_LineGradientPointList[i];
					}
					mtx.TransformPoints(gradPoints);
					for(int i=0;i<m_LineGradientPointList.Count;i++)
					{
						m_LineGradientPointList[i] = gradPoints[i];
					}
				}
				mtx.Dispose();
				// The new box is the axis-aligned bounds of the rotated points, so it usually
				// grows.
				Position = CalculateRectangle(m_PointList);
			}
			catch (Exception ex)
			{
				LoggingError("GraphicPolyLine:Rotate - " + ex.ToString());
			}
		}


		/// <summary>
		/// Adds the polyline's lines to the graphics path.
		/// </summary>
		/// <param name="path">The path to add the lines to.</param>
		public override void AddToPath(ref GraphicsPath path)
		{
			try
			{
				// Appends the points as connected segments to the path's current figure.
				path.AddLines(PointArray());
			}
			catch (Exception ex)
			{
				LoggingError("GraphicPolyLine:AddToPath - " + ex.ToString());
			}
		}



		/// <summary>
		/// Draw the polyline onto the specified Graphics instance (spriteShape.)
		/// </summary>
		/// <param name="g">Grapics to render the shape into.</param>
		public override void Draw(Graphics g)
		{
			try
			{
				// The container restores the caller's transform on EndContainer, so the rotation
				// below never leaks out of this call.
				GraphicsContainer containter=g.BeginContainer();

				Matrix lineMatrix = g.Transform;

				// Only if there is rotation should we do any other drawing operations.
				// This prevents from rasterizing the quality of the line.
				if (m_Rotation != 0)
				{
					// Append applies the rotation after any transform the caller already set,
					// pivoting on the shape's X,Y.
					lineMatrix.RotateAt(m_Rotation, new PointF(X, Y), MatrixOrder.Append);
					g.Transform = lineMatrix;
				}


				switch(this.LineStyle)
				{
					case(LineStyle.HatchLine):
					{
						// Each colour keeps its RGB and has its own alpha scaled by m_alpha, e.g.
						// A=200 with m_alpha 0.5 gives 100. m_alpha outside 0..1 makes FromArgb
						// throw, which is logged and nothing is drawn.
						HatchBrush lineBrush = new HatchBrush(this.LineHatchStyle,
							Color.FromArgb((int)(this.LineHatchForegroundColor.A * m_alpha), this.LineHatchForegroundColor),
							Color.FromArgb((int)(this.LineHatchBackgroundColor.A * m_alpha), this.LineHatchBackgroundColor));

						Pen linePen = new Pen(lineBrush, this.LineWidth);
						linePen.DashStyle = this.DashStyle;
						linePen.StartCap = this.StartCap;
						linePen.EndCap = this.EndCap;
						linePen.LineJoin = this.LineJoin;

						g.DrawLines(linePen, PointArray());


						lineBrush.Dispose();
						linePen.Dispose();
						break;
					}
					case(LineStyle.LinearGradientLine):
					{						
						// Needs at least two colours and two gradient points; fewer throws, and
						// the throw is caught and logged.
						Color color1 = (Color)LineGradientColorList[0];
						Color color2 = (Color)LineGradientColorList[1];
						LinearGradientBrush lineBrush = new LinearGradientBrush(((PointF)LineGradientPointList[0]), 
																				((PointF)LineGradientPointList[1]), 
																				Color.FromArgb((int)(color1.A * m_alpha), color1), 
																				Color.FromArgb((int)(color2.A * m_alpha), color2));


						Pen linePen = new Pen(lineBrush, this.LineWidth);
						linePen.DashStyle = this.DashStyle;
						linePen.StartCap = this.StartCap;
						linePen.EndCap = this.EndCap;
						linePen.LineJoin = this.LineJoin;

						g.DrawLines(linePen, PointArray());

						lineBrush.Dispose();
						linePen.Dispose();
						break;
					}
					case(LineStyle.PathGradientLine):
					{
						// Calculate single ellipse color gradient
						if (LinePathGradientMode == PathGradientMode.ELLIPTICAL)
						{
							GraphicsPath eclipsePath = new GraphicsPath();
							// The ellipse fills the bounding box. Centre colour is list entry 0
							// and the edge colour is entry 1.
							eclipsePath.AddEllipse(Position);
							PathGradientBrush lineBrush = new PathGradientBrush(eclipsePath);
							eclipsePath.Dispose();
							lineBrush.CenterColor = (Color)LineGradientColorList[0];
							lineBrush.CenterColor = Color.FromArgb((int)(lineBrush.CenterColor.A * m_alpha), lineBrush.CenterColor);
							Color[] mcolor2 = new Color[1];
							mcolor2[0] = (Color)LineGradientColorList[1];
							mcolor2[0] = Color.FromArgb((int)(mcolor2[0].A * m_alpha), mcolor2[0]);							
							lineBrush.SurroundColors = mcolor2;
							
							Pen linePen = new Pen(lineBrush, LineWidth);
							g.DrawLines(linePen, PointArray());

							lineBrush.Dispose();
						}
						// Calculate polygon color gradient
						else
						{
							GraphicsPath lineBrushPath = new GraphicsPath();

							// Create gradient color array
							int colorCount = (LineGradientColorList.Count - 1);
							Color[] lbcolor = new Color[LineGradientPointList.Count - 1];
							PointF[] lbpt = new PointF[LineGradientPointList.Count - 1];
							// Each vertex gets its own colour only when there is exactly one
							// colour per vertex. Otherwise every vertex uses colour entry 1.
							if (colorCount == LineGradientPointList.Count - 1)
							{
								for( int i=1; i<LineGradientPointList.Count; i++)
								{
									Color tcolor = (Color)LineGradientColorList[i];
									lbcolor[i-1] = Color.FromArgb((int)(tcolor.A * m_alpha), tcolor);
									lbpt[i-1] =(PointF)LineGradientPointList[i];
								}
							}
							else
							{
								for( int i=1; i<LineGradientPointList.Count; i++)
								{
									lbcolor[i-1] = (Color)LineGradientColorList[1];
									lbpt[i-1] =(PointF)LineGradientPointList[i];
								}
							}

							lineBrushPath.AddPolygon(lbpt);
							PathGradientBrush lineBrush = new PathGradientBrush(lineBrushPath);
							lineBrushPath.Dispose();

							lineBrush.CenterColor = (Color)LineGradientColorList[0];
							lineBrush.CenterPoint = (PointF)LineGradientPointList[0];
							lineBrush.SurroundColors = lbcolor;

							Pen linePen = new Pen(lineBrush, LineWidth);
							g.DrawLines(linePen, PointArray());

							linePen.Dispose();
							lineBrush.Dispose();

						}


						break;
					}
					case(LineStyle.TextureLine):
					{
						TextureBrush lineBrush;
						// At full opacity the texture is used as is. Otherwise a faded copy is
						// drawn first, with Matrix33 scaling each pixel's alpha by m_alpha.
						if (m_alpha != 1.0)
						{
							ImageAttributes imageAttributes = new ImageAttributes();

							ColorMatrix matrix = new ColorMatrix();
							matrix.Matrix33 = m_alpha;
							imageAttributes.SetColorMatrix(matrix);

							// The copy matches the source size and pixel format so the texture
							// tiles at the same scale.
							Bitmap lineTexture = new Bitmap(this.LineTexture.Width, this.LineTexture.Height, this.LineTexture.PixelFormat);
							Graphics tg = Graphics.FromImage(lineTexture);
							try
							{
								Rectangle imageBound = new Rectangle(new Point(0,0), 
											new Size(lineTexture.Width, lineTexture.Height));
								tg.DrawImage(this.LineTexture, imageBound, 0, 0, lineTexture.Width, lineTexture.Height, GraphicsUnit.Pixel, imageAttributes);
							}
							finally
							{
								if (tg != null)
								((IDisposable)tg).Dispose();
							}  

							lineBrush = new TextureBrush(lineTexture);
							lineTexture.Dispose();
						}
						else
						{
							lineBrush = new TextureBrush(this.LineTexture);
						}

						Pen linePen = new Pen(lineBrush, this.LineWidth);
						linePen.DashStyle = this.DashStyle;
						linePen.StartCap = this.StartCap;
						linePen.EndCap = this.EndCap;
						linePen.LineJoin = this.LineJoin;
						g.DrawLines(linePen, PointArray());
						lineBrush.Dispose();
						linePen.Dispose();
						break;
					}
					case(LineStyle.SolidLine):
					{						
						Pen linePen = new Pen(this.LineColor, this.LineWidth);
						linePen.DashStyle = this.DashStyle;
						linePen.StartCap = this.StartCap;
						linePen.EndCap = this.EndCap;
						linePen.LineJoin = this.LineJoin;

						g.DrawLines(linePen, PointArray());

						linePen.Dispose();
						break;
					}
				}

				// Line styles not listed above draw no line, but the bounding box is still drawn.
				DrawBoundingBox(g);

				g.EndContainer(containter);
			}
			catch (Exception ex)
			{
				LoggingError("GraphicPolyLine:Draw - " + ex.ToString());
			}
		}


		/// <summary>
		/// Clone the current object.
		/// </summary>
		public override object Clone()
		{
			try
			{
				GraphicPolyLine newGraphicPolyLine;
				newGraphicPolyLine = new GraphicPolyLine();

				// Setters run before the point lists are replaced below, so Position is copied
				// rather than recalculated from the points.
				newGraphicPolyLine.AutoSize = this.AutoSize;
				newGraphicPolyLine.BoundingBoxColor = this.BoundingBoxColor;
				newGraphicPolyLine.BoundingBoxDashStyle = this.BoundingBoxDashStyle;
				newGraphicPolyLine.BoundingBoxLineWidth = this.BoundingBoxLineWidth;
				newGraphicPolyLine.IsActive = this.IsActive;
				newGraphicPolyLine.IsDirty = this.IsDirty;
				newGraphicPolyLine.IsVisible = this.IsVisible;
				newGraphicPolyLine.LineWidth = this.LineWidth;
				newGraphicPolyLine.Position = this.Position;
				newGraphicPolyLine.Rotation = this.Rotation;
				
				// Polyline specific
				newGraphicPolyLine.m_LineColor = m_LineColor;
				newGraphicPolyLine.m_LineFillStyle = m_LineFillStyle;
				newGraphicPolyLine.m_LineStyle = m_LineStyle;
				newGraphicPolyLine.m_LineHatchStyle = m_LineHatchStyle;
				newGraphicPolyLine.m_DashStyle = m_DashStyle;
				newGraphicPolyLine.m_StartCap = m_StartCap;
				newGraphicPolyLine.m_EndCap = m_EndCap;
				newGraphicPolyLine.m_LineJoin = m_LineJoin;
				newGraphicPolyLine.m_UseLineBrushAngle = m_UseLineBrushAngle;
				newGraphicPolyLine.m_LineBrushAngle = m_LineBrushAngle;
				newGraphicPolyLine.m_UseLineInterpolation = m_UseLineInterpolation;
				newGraphicPolyLine.m_LineLinearGradientMode = m_LineLinearGradientMode;
				// The texture is copied only for textured lines, and into a separate bitmap so
				// each shape can dispose its own.
				if (this.LineStyle == LineStyle.TextureLine)
				{
					newGraphicPolyLine.LineTexture = (Bitmap)this.LineTexture.Clone();
				}

				// A new list is built so moving or resizing the copy never changes this shape's
				// points.
				newGraphicPolyLine.PointList = new ArrayList();
				for (int i=0; i<this.PointList.Count; i++)
				{
					newGraphicPolyLine.PointList.Add(this.PointList[i]);
				}
				
				newGraphicPolyLine.LineGradientColorList = new ArrayList();
				for (int i=0; i<this.LineGradientColorList.Count; i++)
				{
					newGraphicPolyLine.LineGradientColorList.Add(this.LineGradientColorList[i]);
				}

				newGraphicPolyLine.LineGradientPointList = new ArrayList();
				for (int i=0; i<this.LineGradientPointList.Count; i++)
				{
					newGraphicPolyLine.LineGradientPointList.Add(this.LineGradientPointList[i]);
				}
				return newGraphicPolyLine;
			}
			catch (Exception ex)
			{
				LoggingError("GraphicPolyLine:Clone - " + ex.ToString());
				// Callers must check for null, because failures are logged and not rethrown.
				return null;
			}

		}

		public override void Dispose()
		{
			GC.SuppressFinalize(this);
			base.Dispose ();
		}


		/// <summary>
		/// Returns String indicating that this is a GraphicPolyLine object.
		/// </summary>
		/// <returns>This method always returns "GraphicPolyLine".</returns>
		public override String ToString()
		{
			return "GraphicPolyLine";
		}


		/// <summary>
		/// Create a GraghicPolyLine object from a serialized object.
		/// </summary>
		public GraphicPolyLine(SerializationInfo info, StreamingContext ctxt):base(info, ctxt)
		{

		}


		/// <summary>
		/// The required ISerialization  interface method for the object providing 
		/// all of the data to be serialized.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData (info, ctxt);
		}

	}
}
