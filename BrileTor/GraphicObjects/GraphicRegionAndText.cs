/*
 * GraphicRegion keeps a path as parallel point and type arrays and rebuilds a GraphicsPath from
 * them after every edit. Its Draw does not paint; it sets the Graphics clip to that region.
 * GraphicText draws a string with a brush chosen by LineStyle, inside a graphics container rotated
 * about (X, Y). Its size comes from the measured text times scale factors that Resize accumulates.
 * Both classes save and restore their own keys through GetObjectData and a serialization
 * constructor, and the optional keys are read in try/catch so that a stream without them still
 * loads with defaults.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace BrileTor.GraphicObjects
{
	#region Graphic Region
	/// <summary>
	/// The pathPoints/pathTypes arrays hold the geometry. m_Path is derived from them and rebuilt
	/// by CreateGraphicsPath after each Move, Resize or Rotate, which also resets Position to the
	/// path bounds.
	/// </summary>
	[Serializable()]
	public class GraphicRegion : GraphicObject
	{
		/// <summary>
		/// Points of the path, edited in place by Move, Resize and Rotate; only the first
		/// pathPointsCount entries are walked by the loops.
		/// </summary>
		private PointF [] pathPoints = null;
		/// <summary>
		/// Per-point type bytes, kept parallel to pathPoints and passed unchanged to the
		/// GraphicsPath constructor.
		/// </summary>
		private byte [] pathTypes = null;
		/// <summary>
		/// Built from the arrays and disposed before each rebuild; stays null until a rebuild finds
		/// at least one point.
		/// </summary>
		private GraphicsPath	m_Path = null;
		/// <summary>
		/// How Draw merges the region with the current clip; the default constructor leaves it at
		/// the enum's zero value, CombineMode.Replace.
		/// </summary>
		private CombineMode m_combineMode;

		/// <summary>
		/// Zero means no path is built by CreateGraphicsPath; Clone and serialization copy it with
		/// the arrays.
		/// </summary>
		private int pathPointsCount = 0;

		#region		Constructor
		/// <summary>
		/// Leaves the arrays null and the count zero; Clone uses this constructor and fills the
		/// fields afterwards.
		/// </summary>
		public GraphicRegion()
		{
			m_Caption		= "GraphicsRegion";
			m_IIndex		= IMAGE_INDEX.II_REGION;
		}

		/// <summary>
		/// The arrays and count are loaded from the given path; the caller keeps and disposes its
		/// own path.
		/// </summary>
		public GraphicRegion(GraphicsPath path)
		{
			m_Caption		= "GraphicsRegion";
			m_IIndex		= IMAGE_INDEX.II_REGION;
			m_combineMode	= CombineMode.Replace;
			CreateGraphicsPath(path);
		}

		public GraphicRegion(GraphicsPath path, CombineMode combineMode)
		{
			m_Caption		= "GraphicsRegion";
			m_IIndex		= IMAGE_INDEX.II_REGION;
			m_combineMode	= combineMode;
			CreateGraphicsPath(path);
		}
		#endregion

		#region		Methods
		/// <summary>
		/// Changes the clip of g rather than drawing pixels, so the clip stays on g after return
		/// and limits whatever is drawn next on it.
		/// </summary>
		public override void Draw(Graphics g)
		{
			try
			{
				// if the path is null, we need to create it
				if (m_Path == null)
					CreateGraphicsPath();

				// The region is built from the current m_Path, which Move, Resize and Rotate
				// rebuild, so the clip follows the latest geometry.
				Region	regPath	= new Region(m_Path); 

				// Create a matrix and apply rotation
				Matrix matrix = new Matrix();
				if (m_Rotation != 0)
					matrix.RotateAt(m_Rotation, new PointF(X, Y), MatrixOrder.Append);

				// With Intersect, later drawing is limited to the area inside both the old clip
				// and the region; with Replace the old clip is dropped.
				g.SetClip(regPath, m_combineMode);

				regPath.Dispose();
			}
			catch(Exception ex)
			{
				// Errors are logged and swallowed, so a failed Draw leaves the clip as it was
				// before SetClip.
				LoggingError("GraphicRegion:Draw - " + ex.ToString());
			}
		}

		/// <summary>
		/// Scales every point about the fixed point from CalcScaleFactors. For example, fixedPoint
		/// (0,0), xScale 2, yScale 1 turns (10,5) into (20,5). The rebuild then sets Position to
		/// the new bounds.
		/// </summary>
		public override void Resize(float deltaX, float deltaY, RESIZE_BORDER	enRBorder)
		{
			try
			{
				float xScale = 1f, yScale = 1f;
				PointF	fixedPoint;

				CalcScaleFactors(deltaX, deltaY, enRBorder, out xScale, out yScale, out fixedPoint);
			
				for (int i=0; i<pathPointsCount; i++)
				{
					pathPoints[i].X = fixedPoint.X + ((pathPoints[i].X - fixedPoint.X) * xScale);
					pathPoints[i].Y = fixedPoint.Y + ((pathPoints[i].Y - fixedPoint.Y) * yScale);
				}

				// Rebuilding keeps m_Path and Position in step with the edited points; without it
				// Draw would clip to the old shape.
				CreateGraphicsPath();

			}
			catch(Exception ex)
			{
				LoggingError("GraphicRegion:Resize - " + ex.ToString());
			}
		}

		/// <summary>
		/// Translates every stored point; Position follows through the rebuild rather than being
		/// shifted directly.
		/// </summary>
		public override void Move(float deltaX, float deltaY)
		{
			try
			{
				for (int i=0; i<pathPointsCount; i++)
				{
					pathPoints[i].X += deltaX;
					pathPoints[i].Y += deltaY;
				}

				CreateGraphicsPath();

			}
			catch(Exception ex)
			{
				LoggingError("GraphicRegion:Move - " + ex.ToString());
			}
		}

		/// <summary>
		/// Turns the points themselves by angle degrees about center, so the change is permanent in
		/// the geometry and separate from m_Rotation.
		/// </summary>
		public override void Rotate(float angle, PointF center)
		{
			try
			{		
				Matrix matrix = new Matrix();
				matrix.RotateAt(angle, center);
				// TransformPoints works on the whole array, not just the first pathPointsCount
				// entries.
				matrix.TransformPoints(pathPoints);

				matrix.Dispose();

				CreateGraphicsPath();
			}
			catch(Exception ex)
			{
				LoggingError("GraphicRegion:Rotate - " + ex.ToString());
			}
		}


		/// <summary>
		/// The copy carries the point and type arrays, pathPointsCount and m_combineMode but not a
		/// built path; Draw on the copy builds the path lazily from the arrays.
		/// </summary>
		public override object Clone()
		{
			try
			{
				GraphicRegion newObject			= new GraphicRegion();

				newObject.AutoSize				= this.AutoSize;
				newObject.BoundingBoxColor		= this.BoundingBoxColor;
				newObject.BoundingBoxDashStyle	= this.BoundingBoxDashStyle;
				newObject.BoundingBoxLineWidth	= this.BoundingBoxLineWidth;
				newObject.IsActive				= this.IsActive;
				newObject.IsDirty				= this.IsDirty;
				newObject.IsVisible				= this.IsVisible;
				newObject.LineWidth				= this.LineWidth;
				newObject.Position				= this.Position;
				newObject.Rotation				= this.Rotation;
				
				newObject.pathPointsCount = this.pathPointsCount;
				newObject.m_combineMode = this.m_combineMode;
				// Fresh arrays filled element by element, so moving the copy does not move the
				// original's points.
				newObject.pathPoints = new PointF[pathPoints.Length];
				newObject.pathTypes = new byte[pathTypes.Length];

				for (int i=0; i<pathPoints.Length; ++i)
				{
					newObject.pathPoints[i] = this.pathPoints[i];
					newObject.pathTypes[i]  = this.pathTypes[i];
				}

				return newObject;
			}
			catch(Exception ex)
			{
				LoggingError("GraphicRegion:Clone - " + ex.ToString());
				// Returns null on any failure, so callers must check before using the copy.
				return null;
			}
		}

		/// <summary>
		/// Disposes the previous path first, then builds a new one only when there are points;
		/// Position is set to its bounds so bounding box and selection match the shape.
		/// </summary>
		private void CreateGraphicsPath()
		{
			try
			{
				RectangleF	rectPath;
				if (m_Path != null)
					m_Path.Dispose();

				if (pathPointsCount > 0)
				{
					m_Path = new GraphicsPath(pathPoints, pathTypes);
					rectPath = m_Path.GetBounds();
					Position = rectPath;
				}
			}
			catch(Exception ex)
			{
				LoggingError("GraphicRegion:CreateGraphicsPath - " + ex.ToString());
			}
		}

		/// <summary>
		/// Takes the point array, type array and count from the given path, then builds this
		/// object's own path from them.
		/// </summary>
		private void CreateGraphicsPath(GraphicsPath	path)
		{
			try
			{
				pathPoints			= path.PathPoints;
				pathTypes			= path.PathTypes;
				pathPointsCount		= path.PointCount;
				
				CreateGraphicsPath();
			}
			catch(Exception ex)
			{
				LoggingError("GraphicRegion:CreateGraphicsPath2 - " + ex.ToString());
			}
		}
		#endregion

		#region		IDisposable Members
		/// <summary>
		/// Suppresses finalization and leaves the rest of the cleanup to the base class.
		/// </summary>
		public override void Dispose()
		{
			GC.SuppressFinalize(this);
			base.Dispose();
		}

		#endregion

		#region		Overridable functions
		public override string ToString()
		{
			return "GraphicRegion";
		}
		#endregion

		#region Serialisation
		/// <summary>
		/// Reads the count first, then one point and one type per index under keys
		/// "pathPointsRegion"+i and "pathTypesRegion"+i, matching GetObjectData. The path is built
		/// before the combine mode is read. A missing CombineModeRegion key throws
		/// SerializationException, which is swallowed and leaves the enum default.
		/// </summary>
		public GraphicRegion(SerializationInfo info, StreamingContext ctxt) : base (info, ctxt)
		{
			pathPointsCount		= (int)		info.GetValue("pathPointsCountRegion",	typeof(int));

			pathPoints = new PointF[pathPointsCount];
			pathTypes  = new byte[pathPointsCount];
				
			for (int i=0; i<pathPointsCount; ++i)
			{
				this.pathPoints[i] = (PointF)	info.GetValue("pathPointsRegion" + i.ToString(), typeof(PointF));
				this.pathTypes[i]  = (byte)		info.GetValue("pathTypesRegion"  + i.ToString(), typeof(byte));
			}

			CreateGraphicsPath();

			try
			{
				m_combineMode = (CombineMode)info.GetValue("CombineModeRegion", typeof(CombineMode));
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Key names here must match the serialization constructor exactly, including the per-index
		/// suffix.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info,ctxt);

			info.AddValue("pathPointsCountRegion",	pathPointsCount);
			info.AddValue("CombineModeRegion",		m_combineMode);

			// Writes as many entries as the count key holds, so restoring reads them all back.
			for (int i=0; i<pathPointsCount; ++i)
			{
				info.AddValue("pathPointsRegion" + i.ToString(), pathPoints[i]);
				info.AddValue("pathTypesRegion"  + i.ToString(), pathTypes[i]);
			}
		}
		#endregion

	}
	#endregion

	#region GraphicText
	/// <summary>
	/// Text is sized by measuring the string and multiplying by sx/sy. The font used for drawing is
	/// scaled by the smaller of the two factors.
	/// </summary>
	[Serializable()]
	[CLSCompliant(true)] 
	public class GraphicText : GraphicShape
	{
		#region		Internal objects
		/// <summary>
		/// Owned by this object: Dispose disposes it and Clone gives the copy its own cloned Font,
		/// so a font passed in should not be shared elsewhere.
		/// </summary>
		protected Font			m_Font		= null;	// Graphic Font style
		protected string		m_Text		= "";	// Graphic text
		protected Color			m_Color		= Color.Black;	// Graphic text color
		protected bool			bVertical	= false; // vertical Text
		#endregion

		/// <summary>
		/// Cumulative resize scale, starting at 1 and multiplied on each Resize; for example,
		/// resizes by 1.5 and then 2 give 3. It is saved as ScaleX/ScaleY.
		/// </summary>
		private float			sx=1;
		private float			sy=1;

		#region		Constructor
		/// <summary>
		/// Leaves m_Font null; Draw and Dispose dereference m_Font, so Font must be set before
		/// either is called.
		/// </summary>
		public GraphicText()
		{
			m_Caption		= "Text";
			m_IIndex		= IMAGE_INDEX.II_TEXT;
		}

		/// <summary>
		/// The given rectangle's size is overwritten by Draw with the measured text size.
		/// </summary>
		public GraphicText(RectangleF graphicPosition, string text, Font textFont, Color textColor)
			: this()
		{
			Position		= graphicPosition;
			Font			= textFont;
			Text			= text;
			Color			= textColor;
		}

		/// <summary>
		/// Starts with zero size; Draw fills in Width and Height on its first call.
		/// </summary>
		public GraphicText(float posX, float posY, string text, Font textFont, Color textColor)
			: this()
		{
			Position		= new RectangleF(new PointF(posX, posY), new SizeF(0,0));
			Text			= text;
			Font			= textFont;
			Color			= textColor;
		}

		/// <summary>
		/// Rotation is in degrees and is applied about (X, Y) by both Draw and HitTest.
		/// </summary>
		public GraphicText(PointF graphicPosition, string text, Font textFont, Color textColor, float Rotation)
			: this()
		{
			Position		= new RectangleF(graphicPosition, new SizeF(0,0));
			Text			= text;
			Font			= textFont;
			Color			= textColor;
			this.Rotation	= Rotation;
		}

		public GraphicText(float posX, float posY, string text, Font textFont, Color textColor, float Rotation)
			: this()
		{
			Position		= new RectangleF(new PointF(posX, posY), new SizeF(0,0));
			Text			= text;
			Font			= textFont;
			Color			= textColor;
			this.Rotation	= Rotation;
		}
		#endregion

		#region		Properties

		/// <summary>
		/// When true, Draw lays the text out vertically and swaps Width and Height.
		/// </summary>
		public bool VerticalText
		{
			get { return bVertical;}
			set { bVertical = value; }
		}

		#endregion

		#region		IDisposable Members
		/// <summary>
		/// Disposes the font held in m_Font, so it must not be used elsewhere after this call.
		/// </summary>
		public override void Dispose()
		{
			GC.SuppressFinalize(this);

			m_Font.Dispose();
			base.Dispose();
		}
		#endregion

		#region		Overridable functions
		/// <summary>
		/// Moves only the location; size and the sx/sy scale are left unchanged.
		/// </summary>
		public override void Move(float deltaX,float deltaY)
		{
			try
			{
				m_Position.X += deltaX;
				m_Position.Y += deltaY;
			}
			catch(Exception ex)
			{
				LoggingError("GraphicText:Move - " + ex.ToString());
			}
		}

		/// <summary>
		/// Multiplies sx/sy by the scale factors, then moves the dragged edges of Position. For
		/// example, RB_TOPLEFT with deltas (5,3) gives X+5, Y+3, Width-5, Height-3. Draw later
		/// recomputes Width and Height from the text, so the edge changes mostly matter for the
		/// location.
		/// </summary>
		public override void Resize(float deltaX, float deltaY, RESIZE_BORDER	enRBorder)
		{
			try
			{
				float xScale = 1f, yScale = 1f;
				PointF	fixedPoint;

				CalcScaleFactors(deltaX, deltaY, enRBorder, out xScale, out yScale, out fixedPoint);
				
				// These factors carry the resize into Draw, which multiplies the measured text
				// size by them.
				sx*=xScale;
				sy*=yScale;

				
				RESIZE_BORDER	resizeBorder = enRBorder;
				// Unknown border values match no case and leave Position unchanged, though sx/sy
				// have already been scaled.
				switch(resizeBorder)
				{
					case RESIZE_BORDER.RB_TOPLEFT:
						m_Position.X		+= deltaX;
						m_Position.Y		+= deltaY;
						m_Position.Width	-= deltaX;
						m_Position.Height	-= deltaY;
						break;

					case RESIZE_BORDER.RB_TOPCENTER:
						m_Position.Y		+= deltaY;
						m_Position.Height	-= deltaY;
						break;

					case RESIZE_BORDER.RB_TOPRIGHT:
						m_Position.Y		+= deltaY;
						m_Position.Width	+= deltaX;
						m_Position.Height	-= deltaY;
						break;

					case RESIZE_BORDER.RB_RIGHTCENTER:
						m_Position.Width	+= deltaX;
						break;

					case RESIZE_BORDER.RB_BOTTOMRIGHT:
						m_Position.Width	+= deltaX;
						m_Position.Height	+= deltaY;
						break;

					case RESIZE_BORDER.RB_BOTTOMCENTER:
						m_Position.Height	+= deltaY;
						break;

					case RESIZE_BORDER.RB_BOTTOMLEFT:
						m_Position.X		+= deltaX;
						m_Position.Width	-= deltaX;
						m_Position.Height	+= deltaY;
						break;

					case RESIZE_BORDER.RB_LEFTCENTER:
						m_Position.X		+= deltaX;
						m_Position.Width	-= deltaX;
						break;
				}

			}
			catch(Exception ex)
			{
				LoggingError("GraphicText:Resize - " + ex.ToString());
			}
		}

		#endregion

		#region		Properties
		/// <summary>
		/// The lock covers only reading or replacing the reference, not use of the Font afterwards.
		/// </summary>
		[Category("Text Property"),Description("Text Object Font Style")]
		public Font Font
		{
			get 
			{
				lock(this)
				{
					return m_Font;
				} 
			}
			set 
			{
				lock(this)
				{
					m_Font=value;
				} 
			}
		}

		/// <summary>
		/// Set freely; Draw measures and draws whatever string is here.
		/// </summary>
		[Category("Text Property"),Description("Text Object Text")]
		public string Text
		{
			get 
			{
				lock(this)
				{
					return m_Text;
				} 
			}
			set 
			{
				lock(this)
				{
					m_Text = value;
				} 
			}
		}

		/// <summary>
		/// Used only by the SolidLine case of Draw; the other styles take their colours from the
		/// line settings.
		/// </summary>
		[Category("Text Property"),Description("Text Object Font Color")]
		public Color Color
		{
			get 
			{
				lock(this)
				{
					return m_Color;
				} 
			}
			set 
			{
				lock(this)
				{
					m_Color=value;
				} 
			}
		}
		#endregion

		#region		Drawing
		/// <summary>
		/// Wraps everything in a container so the rotation and other state changes are undone by
		/// EndContainer at the end.
		/// </summary>
		public override void Draw(Graphics g)
		{
			try
			{
				PointF	posForDrawing = Position.Location;

				GraphicsContainer containerState = g.BeginContainer();

				// The rotation is appended to the existing transform, so the text turns about (X,
				// Y) after whatever transform g already had.
				Matrix matrix = g.Transform;
				if (m_Rotation != 0)
				{
					matrix.RotateAt(m_Rotation, new PointF(X,Y), MatrixOrder.Append);
					g.Transform = matrix;
				}

				SizeF szDisplay;
				// Example: the text measures 100x20 with sx 2 and sy 1, giving Width 200 and
				// Height 20. Position then serves as the layout rectangle for DrawString.
				szDisplay		= g.MeasureString(m_Text, m_Font);
				Width			= szDisplay.Width * sx;
				Height			= szDisplay.Height * sy;

				StringFormat format = new StringFormat();

				format.LineAlignment = StringAlignment.Near;
				// Vertical text runs down the rectangle, so Width and Height are swapped to fit
				// it.
				if (VerticalText == true)
				{
					format.FormatFlags	= StringFormatFlags.DirectionVertical;
					float valueWidth	= this.Width;
					this.Width			= this.Height;
					this.Height			= valueWidth;
				}
				
				#region Draw the Text
				// create a temporary font that will be drawn using the transformation matrix
				FontStyle	thisFontStyles = m_Font.Style;
				// Font size is scaled by the smaller factor so the text fits on both axes; with sx
				// 2 and sy 0.5 a 10pt font becomes 5pt. The measurement above used the unscaled
				// m_Font.
				Font tmp_font = new Font(m_Font.FontFamily, m_Font.Size * Math.Min(sx,sy), thisFontStyles);
				
				try
				{
					// If LineStyle matches no case, no text is drawn but the bounding box still
					// is.
					switch(this.LineStyle)
					{
						case LineStyle.HatchLine:
							// Draws the string using Hatch brush
							HatchBrush brush = new HatchBrush(this.LineHatchStyle,
								Color.FromArgb((int)(LineHatchForegroundColor.A * m_alpha), LineHatchForegroundColor),
								Color.FromArgb((int)(LineHatchBackgroundColor.A * m_alpha), LineHatchBackgroundColor));

							g.DrawString(m_Text, tmp_font, brush, Position, format);

							brush.Dispose();
							break;

						case LineStyle.LinearGradientLine:
							// The list must hold at least two colours here.
							Color col1 = (Color) this.LineGradientColorList[0];
							Color col2 = (Color) this.LineGradientColorList[1];
							
							// The gradient runs horizontally across Position at mid-height, from
							// the left edge to the right edge.
							PointF startingPoint = new PointF(posForDrawing.X, posForDrawing.Y + this.Position.Height/2);
							PointF endingPoint = new PointF(posForDrawing.X + this.Position.Width, posForDrawing.Y + this.Position.Height/2);
						
							LinearGradientBrush linBrush = new LinearGradientBrush(startingPoint, endingPoint,
								Color.FromArgb((int)(col1.A * m_alpha), col1),
								Color.FromArgb((int)(col2.A * m_alpha), col2));

							g.DrawString(m_Text, tmp_font, linBrush, Position, format);

							linBrush.Dispose();
							break;
				
						case LineStyle.PathGradientLine:

							if (this.LinePathGradientMode == PathGradientMode.ELLIPTICAL)
							{
								GraphicsPath path = new GraphicsPath();
								path.AddEllipse(Position);

								PathGradientBrush pathBrush = new PathGradientBrush(path);
						
								path.Dispose();

								Color pathBrushColor = (Color) this.LineGradientColorList[0];
								pathBrushColor = Color.FromArgb((int)(pathBrushColor.A * m_alpha), pathBrushColor);
								pathBrush.CenterColor = pathBrushColor;
						
								Color [] pathBrushColorArray = new Color[1];
						
								pathBrushColor = (Color) LineGradientColorList[1];
								pathBrushColor = Color.FromArgb((int)(pathBrushColor.A * m_alpha), pathBrushColor);
								pathBrushColorArray[0] = pathBrushColor;

								pathBrush.SurroundColors = pathBrushColorArray;
						
								g.DrawString(m_Text, tmp_font, pathBrush, Position, format);

								pathBrush.Dispose();
							}
							else
							{
								GraphicsPath path = new GraphicsPath();
								
								// In rectangular mode, entry 0 is the centre as stored and entries
								// 1 onward become the surround colours after alpha scaling.
								Color [] pathBrushColorArray = new Color[LineGradientColorList.Count-1];
						
								for (int i=1; i < LineGradientColorList.Count; i++)
								{
									Color pathBrushColor;
									pathBrushColor	= (Color) this.LineGradientColorList[i];
									pathBrushColorArray[i-1] =
										Color.FromArgb((int)(pathBrushColor.A * m_alpha), pathBrushColor);
								}

								path.AddRectangle(Position);

								PathGradientBrush pathBrush = new PathGradientBrush(path);
						
								path.Dispose();

								pathBrush.CenterColor = (Color) this.LineGradientColorList[0];
								pathBrush.CenterPoint = new PointF(Position.X + Position.Width/2, 
									Position.Y + Position.Height/2);
								pathBrush.SurroundColors = pathBrushColorArray;
						
								g.DrawString(m_Text, tmp_font, pathBrush, Position, format);

								pathBrush.Dispose();
							}

							break;
						
						case LineStyle.TextureLine:

							TextureBrush texBrush;

							// Scales the texture's alpha by m_alpha through Matrix33 of a colour
							// matrix. It redraws the texture into a same-size, same-format bitmap
							// and builds the brush from that.
							if (m_alpha != 1.0)
							{
								ImageAttributes imgAttributes = new ImageAttributes();
								ColorMatrix clrMatrix = new ColorMatrix();
								clrMatrix.Matrix33 = m_alpha;
								imgAttributes.SetColorMatrix(clrMatrix);

                                Bitmap lb_tmpImage = new Bitmap(LineTexture.Width, LineTexture.Height, LineTexture.PixelFormat);
								using(Graphics lg_gr = Graphics.FromImage(lb_tmpImage))
								{
                                    Rectangle loRectangle = 
                                        new Rectangle(new Point(0, 0), new Size(lb_tmpImage.Width, lb_tmpImage.Height));
									lg_gr.DrawImage( 
											LineTexture, 
											loRectangle,
											0, 
											0, 
											lb_tmpImage.Width, 
                                            lb_tmpImage.Height,
											GraphicsUnit.Pixel, 
											imgAttributes
										);
								}

								texBrush = new TextureBrush(lb_tmpImage);
								lb_tmpImage.Dispose();
							}
							else
							{
								texBrush = new TextureBrush(LineTexture);
							}

							g.DrawString(m_Text, tmp_font, texBrush, Position, format);

							texBrush.Dispose();
						
							break;

						case LineStyle.SolidLine:

							// Draws the string using Solid brush
							SolidBrush solidBrush = new SolidBrush(m_Color);

							g.DrawString(m_Text, tmp_font, solidBrush, Position, format);

							solidBrush.Dispose();
							break;
					}
				}
				finally
				{
					// Runs even when DrawString throws, so the temporary font is released either
					// way.
					tmp_font.Dispose();
				}
				#endregion

				// Drawn inside the container, so the bounding box turns with the text.
				this.DrawBoundingBox(g);

				g.EndContainer(containerState);
			}
			catch (Exception ex)
			{
				LoggingError("GraphicText:Draw - " + ex.ToString());
			}
		}

		#endregion

		/// <summary>
		/// Copies base appearance and text fields. The Font and, for TextureLine, the texture
		/// bitmap are cloned so the copy can be disposed on its own. The ArrayLists are new lists
		/// holding the same elements. Returns null on failure.
		/// </summary>
		public override object Clone()
		{
			try
			{
				GraphicText newObject				= new GraphicText();

				newObject.AutoSize					= this.AutoSize;
				newObject.BoundingBoxColor			= this.BoundingBoxColor;
				newObject.BoundingBoxDashStyle		= this.BoundingBoxDashStyle;
				newObject.BoundingBoxLineWidth		= this.BoundingBoxLineWidth;
				newObject.IsActive					= this.IsActive;
				newObject.IsDirty					= this.IsDirty;
				newObject.IsVisible					= this.IsVisible;
				newObject.LineWidth					= this.LineWidth;
				newObject.Position					= this.Position;
				newObject.Rotation					= this.Rotation;
				newObject.m_LineColor				= this.m_LineColor;
				newObject.m_LineFillStyle			= this.m_LineFillStyle;
				newObject.m_LineStyle				= this.m_LineStyle;
				newObject.m_LineHatchStyle			= this.m_LineHatchStyle;
				newObject.m_DashStyle				= this.m_DashStyle;
				newObject.m_StartCap				= this.m_StartCap;
				newObject.m_EndCap					= this.m_EndCap;
				newObject.m_LineJoin				= this.m_LineJoin;
				newObject.m_UseLineBrushAngle		= this.m_UseLineBrushAngle;
				newObject.m_LineBrushAngle			= this.m_LineBrushAngle;
				newObject.m_UseLineInterpolation	= this.m_UseLineInterpolation;
				newObject.m_LineLinearGradientMode	= this.m_LineLinearGradientMode;

				newObject.Font						= (Font)this.Font.Clone();
				newObject.m_Text					= this.m_Text;
				newObject.m_Color					= this.m_Color;
				newObject.bVertical					= this.bVertical;
				newObject.sx						= this.sx;
				newObject.sy						= this.sy;

				if (this.LineStyle == LineStyle.TextureLine)
				{
					newObject.LineTexture = (Bitmap)this.LineTexture.Clone();
				}
			
				newObject.PointList				= new ArrayList();

				for (int i=0; i<this.PointList.Count; ++i)
				{
					newObject.PointList.Add(this.PointList[i]);
				}

				newObject.LineGradientColorList	= new ArrayList();

				for (int i=0; i<this.LineGradientColorList.Count; ++i)
				{
					newObject.LineGradientColorList.Add(this.LineGradientColorList[i]);
				}

				newObject.LineGradientPointList	= new ArrayList();

				for (int i=0; i<this.LineGradientPointList.Count; ++i)
				{
					newObject.LineGradientPointList.Add(this.LineGradientPointList[i]);
				}

			 
				return newObject;
			}
			catch(Exception ex)
			{
				LoggingError("GraphicText:Clone - " + ex.ToString());
				return null;
			}

			
		}

		#region		Overridable functions
		public override string ToString()
		{
			return "GraphicText";
		}

		#endregion

		#region		Serialisation
		/// <summary>
		/// Font, Text and TextColor must be present. VerticalText, ScaleX and ScaleY are read in
		/// one try, so the first missing key stops the rest, which keep their defaults of false, 1
		/// and 1.
		/// </summary>
		public GraphicText(SerializationInfo info, StreamingContext ctxt) : base (info, ctxt)
		{
			m_Font	= (Font)		info.GetValue("Font",		typeof(Font));
			m_Text	= (string)		info.GetString("Text");
			m_Color = (Color)		info.GetValue("TextColor",	typeof(Color));
			try
			{
				bVertical	= info.GetBoolean("VerticalText");
				sx			= info.GetSingle("ScaleX");
				sy			= info.GetSingle("ScaleY");
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Key names must match those read by the serialization constructor.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info,ctxt);

			info.AddValue("Font",		m_Font);
			info.AddValue("Text",		m_Text);
			info.AddValue("TextColor",	m_Color);
			info.AddValue("VerticalText",	bVertical);
			info.AddValue("ScaleX",		sx);
			info.AddValue("ScaleY",		sy);
		}
		#endregion

		#region		Methods
		/// <summary>
		/// Tests the point against Position rotated by m_Rotation. Any error is logged and reported
		/// as no hit.
		/// </summary>
		public override bool HitTest(PointF point)
		{
			try
			{
				GraphicsPath	grPath	= new GraphicsPath();
				grPath.AddRectangle(Position);		// don't use Rectangle, because it create error

				if (m_Rotation != 0)
				{
					// The same pivot (X, Y) as Draw, so the hit area turns with the drawn text.
					PointF	center		= new PointF(X, Y);
					
					using(Matrix theMatrix = new Matrix())
					{
						theMatrix.RotateAt(m_Rotation, center, MatrixOrder.Append);
						grPath.Transform(theMatrix);
					}
				}
					
				// Position carries the size computed by the last Draw, so text built with a zero
				// size cannot be hit until it has been drawn once.
				return grPath.IsVisible(point);
			}
			catch(Exception ex)
			{
				LoggingError("GraphicText:HitTest - " + ex.ToString());
				return false;
			}

		}
		#endregion

	}
	#endregion
}
