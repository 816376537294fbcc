/*
 * Stores a polygon as a list of PointF vertices and keeps its bounding rectangle in Position. The
 * constructors and Resize, Rotate and Clone recompute or copy that rectangle, while Move shifts it
 * directly. Each geometric change is applied the same way to the vertices and to both gradient
 * point lists, so the gradients stay attached to the shape. Draw fills and then outlines the
 * vertex array with brushes built from the fill and line settings, scaling every color's alpha by
 * m_alpha. Every public operation catches its own exceptions and logs them through LoggingError
 * instead of throwing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization;

namespace BrileTor.GraphicObjects
{
	/// <summary>
	/// Fillable shape whose geometry is the ordered vertex list m_PointList; the drawn outline
	/// closes from the last vertex back to the first.
	/// </summary>
	[Serializable, CLSCompliant(true)]
	public class GraphicPolygon : GraphicFillableShape 
	{
		public GraphicPolygon()
		{
			m_Caption = "Polygon";
			m_IIndex = IMAGE_INDEX.II_POLYGON;
		}

		/// <summary>
		/// Takes a copy of the vertex list so later changes to the caller's ArrayList do not move
		/// the polygon, then derives Position as the bounding rectangle of the points.
		/// </summary>
		public GraphicPolygon(ArrayList ptArray)
		{
			m_Caption = "Polygon";
			m_IIndex = IMAGE_INDEX.II_POLYGON;
			// ArrayList.Clone is shallow, but the elements are boxed PointF values, which the
			// class replaces rather than mutates.
			m_PointList = (ArrayList)ptArray.Clone();
			Position = CalculateRectangle(ptArray);
		}

		public GraphicPolygon(ArrayList ptArray, float lineWidth)
		{
			m_Caption = "Polygon";
			m_IIndex = IMAGE_INDEX.II_POLYGON;
			m_PointList = (ArrayList)ptArray.Clone();
			// Widths of 1 or less are ignored, so the inherited default line width stays in
			// effect.
			if(lineWidth > 1) { LineWidth = lineWidth; }
			Position = CalculateRectangle(ptArray);
		}

		/// <summary>
		/// Scales every vertex and gradient point about an origin that CalcScaleFactors derives
		/// from the dragged border. Example: origin (10,10), xScale 2, yScale 1.5 moves (15,20) to
		/// (10+5*2, 10+10*1.5) = (20,25).
		/// </summary>
		override public void Resize(float deltaX, float deltaY, RESIZE_BORDER enRBorder)
		{
			try
			{
				PointF originPt; float xScale, yScale;
				
				CalcScaleFactors(deltaX, deltaY, enRBorder, out xScale, out yScale, out originPt);

				PointF temp;
				// PointF is a struct unboxed from the ArrayList, so each edited copy must be
				// written back at the same index.
				for(int i=0; i<PointList.Count; i++)
				{
					temp = (PointF) PointList[i];
					temp.X = originPt.X + (temp.X - originPt.X) * xScale;
					temp.Y = originPt.Y + (temp.Y - originPt.Y) * yScale;
					PointList[i] = temp;	
				}

				for(int i=0; i<m_LineGradientPointList.Count; i++)
				{
					temp = (PointF)m_LineGradientPointList[i];
					temp.X = originPt.X + (temp.X - originPt.X) * xScale;
					temp.Y = originPt.Y + (temp.Y - originPt.Y) * yScale;
					m_LineGradientPointList[i] = temp;
				}
				
				for(int i=0; i<m_FillGradientPointList.Count; i++)
				{
					temp = (PointF)m_FillGradientPointList[i];
					temp.X = originPt.X + (temp.X - originPt.X) * xScale;
					temp.Y = originPt.Y + (temp.Y - originPt.Y) * yScale;
					m_FillGradientPointList[i] = temp;	
				}
				
				// Scaling can change the extents in both directions, so the bounding rectangle is
				// rebuilt from the scaled vertices rather than adjusted.
				Position = CalculateRectangle(PointList);

			}
			catch(Exception e)
			{
				LoggingError("GraphicPolygon:Resize - " + e.ToString());
			}
		}

		/// <summary>
		/// Translates the vertices and both gradient point lists by the same offset.
		/// </summary>
		override public void Move(float deltaX, float deltaY)
		{
			try
			{
				PointF temp;
				for(int i=0; i<m_PointList.Count; i++)
				{
					temp = (PointF)m_PointList[i];
					temp.X += deltaX;
					temp.Y += deltaY;
					m_PointList[i] = temp;
				}

				for(int i=0; i<m_FillGradientPointList.Count; i++)
				{
					temp = (PointF)m_FillGradientPointList[i];
					temp.X += deltaX;
					temp.Y += deltaY;
					m_FillGradientPointList[i] = temp;	
				}
				
				for(int i=0; i<m_LineGradientPointList.Count; i++)
				{
					temp = (PointF)m_LineGradientPointList[i];
					temp.X += deltaX;
					temp.Y += deltaY;
					m_LineGradientPointList[i] = temp;
				}

				// A pure translation keeps the rectangle's size, so only its corner is shifted and
				// no recalculation from the points is needed.
				m_Position.X += deltaX;
				m_Position.Y += deltaY;
 			}
			catch(Exception e)
			{
				LoggingError("GraphicPolygon:Move - " + e.ToString());
			}			
		}

		/// <summary>
		/// Rotates the geometry itself about the given center by angle degrees, using one GDI+
		/// matrix for vertices and gradient points alike.
		/// </summary>
		override public void Rotate(float angle, PointF center)
		{
			try
			{
				Matrix matrix = new Matrix();
				matrix.RotateAt(angle, center);

				// TransformPoints works on an array, so the vertices are copied out of the
				// ArrayList, transformed together and copied back in the same order.
				PointF[] pts = new PointF[m_PointList.Count];
				for(int i=0; i<m_PointList.Count; i++)
				{
					pts[i] = (PointF) m_PointList[i];
				}
				
				matrix.TransformPoints(pts);
				
				for(int i=0; i<m_PointList.Count; i++)
				{
					m_PointList[i] = pts[i];
				}
				
				// Gradient points go through a one-element array reused for each point, giving the
				// same rotation as the vertices.
				PointF[] gradPt = new PointF[1];
				for(int i=0; i<m_FillGradientPointList.Count; i++)
				{
					gradPt[0] = (PointF)m_FillGradientPointList[i];
					matrix.TransformPoints(gradPt);
					m_FillGradientPointList[i] = gradPt[0];
				}

				for(int i=0; i<m_LineGradientPointList.Count; i++)
				{
					gradPt[0] = (PointF)m_LineGradientPointList[i];
					matrix.TransformPoints(gradPt);
					m_LineGradientPointList[i] = gradPt[0];
				}

				matrix.Dispose();
				
				// The rotated shape usually has different extents, so Position becomes the
				// axis-aligned bounding box of the new vertices.
				Position = CalculateRectangle(m_PointList);
			}
			catch(Exception e)
			{
				LoggingError("GraphicPolygon:Rotate - " + e.ToString());
			}
		}

		/// <summary>
		/// Appends the vertices to the caller's path as one closed polygon figure.
		/// </summary>
		override public void AddToPath(ref GraphicsPath path)
		{
			try
			{
				path.AddPolygon(PointArray());
			}
			catch(Exception e)
			{
				LoggingError("GraphicPolygon:AddToPath - " + e.ToString());
			}
		}

		/// <summary>
		/// Fills the polygon according to FillStyle, then strokes it according to LineStyle, then
		/// draws the bounding box. All of this happens inside a graphics container, so the rotation
		/// transform set here is undone by EndContainer.
		/// </summary>
		override public void Draw(Graphics g)
		{
			try
			{	
				GraphicsContainer container = g.BeginContainer();

				Matrix matrix;
				// Graphics.Transform returns a matrix copy, so the rotation is appended to that
				// copy and then assigned back; Append applies it after any existing transform.
				matrix = g.Transform;
				if(m_Rotation != 0.0f)
				{
					matrix.RotateAt(m_Rotation, new PointF(this.X, this.Y), MatrixOrder.Append);
					g.Transform = matrix;
				}

				PointF[] polygon;
				polygon = PointArray();

				switch(this.FillStyle)
				{
					case FillStyle.SolidFill:
						SolidBrush brushS;
						// Alpha is scaled and truncated, e.g. A = 200 with m_alpha = 0.5 gives
						// 100; the RGB parts are kept.
						brushS = new SolidBrush(Color.FromArgb((int)(FillColor.A * m_alpha), FillColor));
						g.FillPolygon(brushS, polygon);
						brushS.Dispose();
						break;
					case FillStyle.HatchFill:
						HatchBrush brushH;
						brushH = new HatchBrush(FillHatchStyle, Color.FromArgb((int)(FillHatchForegroundColor.A * m_alpha), FillHatchForegroundColor), Color.FromArgb((int)(FillHatchBackgroundColor.A * m_alpha), FillHatchBackgroundColor));
						g.FillPolygon(brushH, polygon);
						brushH.Dispose();
						break;
					case FillStyle.LinearGradientFill:
						Color colorBegin, colorEnd;
						RectangleF rect;
						
						// The gradient rectangle comes from the first two fill gradient points and
						// the colors from the first two fill colors; with fewer entries the
						// indexer throws, the catch logs it and the rest of Draw is skipped.
						rect = CalculateRectangle((PointF)FillGradientPointList[0], (PointF)FillGradientPointList[1]);
						colorBegin = (Color)FillGradientColorList[0];
						colorEnd = (Color)FillGradientColorList[1];
						
						LinearGradientBrush brushLG;
						brushLG = new LinearGradientBrush(rect, Color.FromArgb((int)(colorBegin.A * m_alpha), colorBegin), Color.FromArgb((int)(colorEnd.A * m_alpha), colorEnd), FillLinearGradientMode);
						// WrapMode decides how the gradient repeats where the polygon extends past
						// the gradient rectangle.
						brushLG.WrapMode = this.WrapMode;
						g.FillPolygon(brushLG, polygon);

						brushLG.Dispose();
						break;
					case FillStyle.PathGradientFill:
						PathGradientBrush brushPG;
						// The elliptical mode builds the brush from the ellipse inscribed in
						// Position, with color 0 at the center and color 1 as the single
						// surrounding color.
						if(FillPathGradientMode == PathGradientMode.ELLIPTICAL)
						{
							//elliptical
							GraphicsPath path = new GraphicsPath();
							path.AddEllipse(this.Position);
							
							brushPG = new PathGradientBrush(path);
							path.Dispose();
												
							brushPG.CenterColor = (Color)FillGradientColorList[0];
							brushPG.CenterColor = Color.FromArgb((int)(brushPG.CenterColor.A * m_alpha), brushPG.CenterColor);
							Color[] surroundColors = new Color[1]; surroundColors[0] = (Color)FillGradientColorList[1];
							surroundColors[0] = Color.FromArgb((int)(surroundColors[0].A * m_alpha), surroundColors[0]);
							brushPG.SurroundColors = surroundColors;
							g.FillPolygon(brushPG, polygon);
																		
						}
						else
						{
							//linear
							GraphicsPath path = new GraphicsPath();
							// The linear mode treats gradient point 0 as the brush's center and
							// points 1..n as the outline of the brush path.
							int numberOfColors = FillGradientColorList.Count-1;
											
							Color[] surroundColors;
							PointF[] pointsF;
						
							// When there are as many colors as points, outline point i takes color
							// i. Example: 4 points and 4 colors give center color 0 and outline
							// colors 1, 2, 3. With 4 points and 2 colors, every outline point
							// takes color 1.
							if(numberOfColors == (FillGradientPointList.Count-1))
							{
								surroundColors = new Color[FillGradientPointList.Count - 1];
								pointsF = new PointF[FillGradientPointList.Count - 1];

								for(int i=1; i < FillGradientColorList.Count; i++) 
								{
									Color temp = (Color)FillGradientColorList[i];
									surroundColors[i-1] = Color.FromArgb((int)(temp.A * m_alpha), temp);
									pointsF[i-1] = (PointF) FillGradientPointList[i];
								}
							}
							else
							{
								surroundColors = new Color[FillGradientPointList.Count - 1];
								pointsF = new PointF[FillGradientPointList.Count - 1];

								for(int i=1; i < FillGradientPointList.Count; i++)
								{
									Color temp = (Color)FillGradientColorList[1];
									surroundColors[i-1] = Color.FromArgb((int)(temp.A * m_alpha), temp);
									pointsF[i-1] = (PointF) FillGradientPointList[i];
								}
							}

							path.AddPolygon(pointsF);
							brushPG = new PathGradientBrush(path);
							path.Dispose();
												
							brushPG.CenterColor = (Color)FillGradientColorList[0];
							brushPG.CenterColor = Color.FromArgb((int)(brushPG.CenterColor.A * m_alpha), brushPG.CenterColor);
							// The center point is set explicitly, so the gradient radiates from
							// point 0 rather than from the path's centroid.
							brushPG.CenterPoint = (PointF) FillGradientPointList[0];
							brushPG.SurroundColors = surroundColors;
							g.FillPolygon(brushPG, polygon);
						}

						brushPG.Dispose();
						break;
					case FillStyle.TextureFill:
						TextureBrush brushT;

						// For partial opacity the texture is redrawn into a new bitmap of the same
						// size and pixel format, using an identity color matrix whose alpha entry
						// (Matrix33) scales each pixel's alpha by m_alpha.
						if(m_alpha != 1.0f)
						{
							// Handle Alpha
							ImageAttributes imageAttr = new ImageAttributes();
							ColorMatrix cm = new ColorMatrix();
							cm.Matrix33 = m_alpha;
							imageAttr.SetColorMatrix(cm);

							Bitmap workingBmp = new Bitmap(FillTexture.Width, FillTexture.Height, FillTexture.PixelFormat);
							using(Graphics imageGraphics = Graphics.FromImage(workingBmp))
							{
								Rectangle destRect = new Rectangle(new Point(0,0), new Size(workingBmp.Width, workingBmp.Height));
								imageGraphics.DrawImage(FillTexture, destRect, 0, 0, workingBmp.Width, workingBmp.Height, GraphicsUnit.Pixel, imageAttr);
							}
							
							brushT = new TextureBrush(workingBmp, this.WrapMode);
							workingBmp.Dispose();
							
						}
						else
						{
							// At full opacity the texture is used as is, with no intermediate
							// bitmap.
							brushT = new TextureBrush(this.FillTexture, WrapMode);
						}
						g.FillPolygon(brushT, polygon);
						brushT.Dispose();
						break;
					// Transparent fill draws nothing, leaving only the outline.
					case FillStyle.TransparentFill:
						break;
				}

				// Each line style builds a pen with the same dash style, caps, join and width, so
				// the outline styles differ only in the brush behind the pen.
				switch(this.LineStyle)
				{
					case LineStyle.SolidLine:
						Pen penS;
						penS = new Pen(Color.FromArgb((int)(LineColor.A * m_alpha), LineColor), LineWidth);
						penS.DashStyle = DashStyle;
						penS.StartCap = StartCap;
						penS.EndCap = EndCap;
						penS.LineJoin = LineJoin;
						g.DrawPolygon(penS, polygon);
						penS.Dispose();
						break;
					case LineStyle.HatchLine:
						HatchBrush brushH;
						Pen penH;
						// A hatched outline needs a brush first, and the pen is built from it;
						// both are disposed after drawing.
						brushH = new HatchBrush(LineHatchStyle, Color.FromArgb((int)(LineHatchForegroundColor.A * m_alpha), LineHatchForegroundColor), Color.FromArgb((int)(LineHatchBackgroundColor.A * m_alpha), LineHatchBackgroundColor));
						penH = new Pen(brushH, LineWidth);
						penH.DashStyle = DashStyle;
						penH.StartCap = StartCap;
						penH.EndCap = EndCap;
						penH.LineJoin = LineJoin;
						g.DrawPolygon(penH, polygon);
						brushH.Dispose();
						penH.Dispose();
						break;
					case LineStyle.LinearGradientLine:
						Pen penLG;
						LinearGradientBrush brushLG;

						Color colorBegin = (Color)LineGradientColorList[0];
						Color colorEnd = (Color)LineGradientColorList[1];
                    
						// The line gradient runs between the first two line gradient points,
						// unlike the fill gradient, which is built from a rectangle spanning them.
						brushLG = new LinearGradientBrush((PointF)LineGradientPointList[0], (PointF)LineGradientPointList[1], Color.FromArgb((int)(colorBegin.A * m_alpha), colorBegin), Color.FromArgb((int)(colorEnd.A * m_alpha), colorEnd));
						penLG = new Pen(brushLG, LineWidth);
						penLG.DashStyle = DashStyle;
						penLG.StartCap = StartCap;
						penLG.EndCap = EndCap;
						penLG.LineJoin = LineJoin;
						g.DrawPolygon(penLG, polygon);
						brushLG.Dispose();
						penLG.Dispose();
						break;
					case LineStyle.PathGradientLine:
						Pen penPG;
						PathGradientBrush brushPG;

						// Mirrors the fill path gradient. The elliptical mode uses the ellipse in
						// Position with two colors, and the linear mode uses point 0 as the center
						// and the remaining points as the brush outline.
						if(LinePathGradientMode == PathGradientMode.ELLIPTICAL)
						{
							//elliptical
							GraphicsPath path = new GraphicsPath();
							path.AddEllipse(this.Position);
							
							brushPG = new PathGradientBrush(path);
							path.Dispose();
												
							brushPG.CenterColor = (Color)LineGradientColorList[0];
							brushPG.CenterColor = Color.FromArgb((int)(brushPG.CenterColor.A * m_alpha), brushPG.CenterColor);
							Color[] surroundColors = new Color[1]; surroundColors[0] = (Color)LineGradientColorList[1];
							surroundColors[0] = Color.FromArgb((int)(surroundColors[0].A * m_alpha), surroundColors[0]);
							brushPG.SurroundColors = surroundColors;
							penPG = new Pen(brushPG, LineWidth);
							g.DrawPolygon(penPG, polygon);
							brushPG.Dispose();
						}
						else
						{
							//linear
							GraphicsPath path = new GraphicsPath();
							int numberOfColors = LineGradientColorList.Count-1;
											
							Color[] surroundColors;
							PointF[] pointsF;
						
							// With matching counts each outline point gets its own color;
							// otherwise every outline point takes color 1.
							if(numberOfColors == (LineGradientPointList.Count-1))
							{
								surroundColors = new Color[LineGradientPointList.Count - 1];
								pointsF = new PointF[LineGradientPointList.Count - 1];

								for(int i=1; i < LineGradientPointList.Count; i++) 
								{
									Color temp = (Color)LineGradientColorList[i];
									surroundColors[i-1] = Color.FromArgb((int)(temp.A * m_alpha), temp);
									pointsF[i-1] = (PointF) LineGradientPointList[i];
								}
							}
							else
							{
								surroundColors = new Color[LineGradientPointList.Count - 1];
								pointsF = new PointF[LineGradientPointList.Count - 1];

								for(int i=1; i < LineGradientPointList.Count; i++)
								{
									surroundColors[i-1] = (Color)LineGradientColorList[1];
									pointsF[i-1] = (PointF) LineGradientPointList[i];
								}
							}

							path.AddPolygon(pointsF);
							brushPG = new PathGradientBrush(path);
							path.Dispose();
												
							brushPG.CenterColor = (Color)LineGradientColorList[0];
							brushPG.CenterPoint = (PointF) LineGradientPointList[0];
							brushPG.SurroundColors = surroundColors;
							penPG = new Pen(brushPG, LineWidth);
							g.DrawPolygon(penPG, polygon);
							
							penPG.Dispose();
							brushPG.Dispose();
						}

						break;
					case LineStyle.TextureLine:
						Pen penT;
						TextureBrush brushT;

						// Same alpha handling as the texture fill, applied to LineTexture.
						if(m_alpha != 1.0f)
						{
							// Handle Alpha
							ImageAttributes imageAttr = new ImageAttributes();
							ColorMatrix cm = new ColorMatrix();
							cm.Matrix33 = m_alpha;
							imageAttr.SetColorMatrix(cm);

							Bitmap workingBmp = new Bitmap(LineTexture.Width, LineTexture.Height, LineTexture.PixelFormat);
							using(Graphics imageGraphics = Graphics.FromImage(workingBmp))
							{
								Rectangle destRect = new Rectangle(new Point(0,0), new Size(workingBmp.Width, workingBmp.Height));
								imageGraphics.DrawImage(LineTexture, destRect, 0, 0, workingBmp.Width, workingBmp.Height, GraphicsUnit.Pixel, imageAttr);
							}
							
							brushT = new TextureBrush(workingBmp, this.WrapMode);
							workingBmp.Dispose();
							
						}
						else
						{
							brushT = new TextureBrush(LineTexture, WrapMode);
						}
						penT = new Pen(brushT, LineWidth);
						penT.DashStyle = DashStyle;
						penT.StartCap = StartCap;
						penT.EndCap = EndCap;
						penT.LineJoin = LineJoin;
						g.DrawPolygon(penT, polygon);
						brushT.Dispose();
						penT.Dispose();
						break;
					case LineStyle.NullLine:
						break;
				}
				
				// Drawn inside the container, so the bounding box gets the same rotation as the
				// shape.
				this.DrawBoundingBox(g);
				g.EndContainer(container);
			}
			catch(Exception e)
			{
				LoggingError("GraphicPolygon:Draw - " + e.ToString());
			}
		}

		/// <summary>
		/// Builds a new polygon and copies the appearance fields and flags one by one. Each list is
		/// rebuilt into a new ArrayList, so editing the clone's points or gradients leaves this
		/// object's lists unchanged. Returns null if any step throws.
		/// </summary>
		override public Object Clone()
		{
			try
			{
				GraphicPolygon temp = new GraphicPolygon();
				
				temp.AutoSize = this.AutoSize;
				temp.BoundingBoxColor = this.BoundingBoxColor;
				temp.BoundingBoxDashStyle = this.BoundingBoxDashStyle;
				temp.BoundingBoxLineWidth = this.BoundingBoxLineWidth;
				temp.IsActive = this.IsActive;
				temp.IsDirty = this.IsDirty;
				temp.IsVisible = this.IsVisible;
				temp.LineWidth = this.LineWidth;
				// Position is copied along with the points, so the clone needs no bounding box
				// recalculation.
				temp.Position = this.Position;
				temp.Rotation = this.Rotation;
				temp.m_LineColor = this.m_LineColor;
				temp.m_LineFillStyle = this.m_LineFillStyle;
				temp.m_LineStyle = this.m_LineStyle;
				temp.m_LineHatchStyle = this.m_LineHatchStyle;
				temp.m_DashStyle = this.m_DashStyle;
				temp.m_StartCap = this.m_StartCap;
				temp.m_EndCap = this.m_EndCap;
				temp.m_LineJoin = this.m_LineJoin;
				temp.m_UseLineBrushAngle = this.m_UseLineBrushAngle;
				temp.m_LineBrushAngle = this.m_LineBrushAngle;
				temp.m_UseLineInterpolation = this.m_UseLineInterpolation;
				temp.m_LineLinearGradientMode = this.m_LineLinearGradientMode;
				temp.m_FillColor = this.m_FillColor;
				temp.m_FillStyle = this.m_FillStyle;
				temp.m_FillHatchStyle = this.m_FillHatchStyle;
				temp.m_FillGradientRepeats = this.m_FillGradientRepeats;
				temp.m_useFillInterpolation = this.m_useFillInterpolation;
				temp.m_useFillBrushAngle = this.m_useFillBrushAngle;
				temp.m_FillBrushAngle = this.m_FillBrushAngle;
				temp.m_FillPathGradientMode = this.m_FillPathGradientMode;
				temp.m_UseLineGradient = this.m_UseLineGradient;

				// A texture is cloned only when the matching style uses it, so the clone holds its
				// own bitmap for the active texture.
				if(LineStyle == LineStyle.TextureLine) { temp.LineTexture = (Bitmap)this.LineTexture.Clone(); }
				if(FillStyle == FillStyle.TextureFill) { temp.FillTexture = (Bitmap)this.FillTexture.Clone(); }

				temp.PointList = new ArrayList();
				for(int i=0; i<this.PointList.Count; i++)
				{
					temp.PointList.Add(this.PointList[i]);
				}
				
				temp.LineGradientColorList = new ArrayList();
				for(int i=0; i<this.LineGradientColorList.Count; i++)
				{
					temp.LineGradientColorList.Add(this.LineGradientColorList[i]);
				}

				temp.LineGradientPointList = new ArrayList();
				for(int i=0; i<this.LineGradientPointList.Count; i++)
				{
					temp.LineGradientPointList.Add(this.LineGradientPointList[i]);
				}

				temp.FillGradientColorList = new ArrayList();
				for(int i=0; i<this.FillGradientColorList.Count; i++)
				{
					temp.FillGradientColorList.Add(this.FillGradientColorList[i]);
				}

				temp.FillGradientPointList = new ArrayList();
				for(int i=0; i<this.FillGradientPointList.Count; i++)
				{
					temp.FillGradientPointList.Add(this.FillGradientPointList[i]);
				}
				
				return (Object)temp;
			}
			catch(Exception e)
			{
				LoggingError("GraphicPolygon:Clone - " + e.ToString());
				return null;
			}
		}


		/// <summary>
		/// Finalization is suppressed before base cleanup, so the finalizer does not run for an
		/// object that has already been disposed.
		/// </summary>
		override public void Dispose()
		{
			GC.SuppressFinalize(this);
			base.Dispose();
		}

		/// <summary>
		/// Returns a fixed type name rather than any state.
		/// </summary>
		override public String ToString()
		{
			return "GraphicPolygon";
		}
		/// <summary>
		/// Deserialization constructor; all saved state is read by the base class, since this class
		/// adds no fields of its own to the stream.
		/// </summary>
		public GraphicPolygon(System.Runtime.Serialization.SerializationInfo info,
								System.Runtime.Serialization.StreamingContext ctxt): 
			base(info, ctxt)
		{
		}
		/// <summary>
		/// Writes only the base class data, which matches the deserialization constructor above.
		/// </summary>
		override public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData (info, ctxt);
		
		}
        
    }//end of GraphicPolygon class
    
    
    
}//end of BrileTor.GraphicObjects namespace
