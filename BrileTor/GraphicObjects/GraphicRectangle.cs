using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace BrileTor.GraphicObjects
{
	/// <summary>
	/// Derived GraphicFillableShape class: GraphicRectangle
	/// This shape is determined by two points.
	/// There are two ways to construct this shape.
	/// 1. Use a sinlge RectangleF structure.
	/// 2. Use 2 PointF structure to determing the bounding rectangle.
	/// 
	/// LineWidth, LineStyle, LineColor, LineBrush
	/// FillColor, FillStyle, FillBrush
	/// 2D Graphic vert. YAxis is facing down.
	/// 
	/// The GraphicRectangle contains 4 PointF structure. 
	/// There is no rotation. Use Position with rotation.
	/// </summary>
	[CLSCompliant( true )]
	[Serializable]
	public class GraphicRectangle : GraphicFillableShape
	{
		#region Constructors (12)
		/// <summary>
		/// GraphicRectangle constructor.
		/// Creates a default new GraphicRectangle.
		/// </summary>
		public GraphicRectangle()
		{
			// This sets only m_Caption and m_IIndex. No corner points are generated, so Position
			// and PointList hold whatever the caller or Clone later assigns.
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// Creates a default new Rectangle with initial Position RectangleF object.
		/// </summary>
		public GraphicRectangle( RectangleF graphicPosition )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			// Position must be set first because the corners are generated from it. This
			// constructor leaves AutoSize untouched, unlike the point-and-size ones.
			Position = graphicPosition;
			ConvertRectangleToPoints( Position );
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// 
		/// Creates a default new Rectangle with two autosize vertices.
		/// </summary>
		/// <param name="pt1">Point that define the top left corner of the rectangle.</param>
		/// <param name="pt2">Point that define the bottom right corner of the rectangle.</param>
		public GraphicRectangle( PointF pt1, PointF pt2 )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			// CalculateRectangle utility function in GraphicsBase class.
			Position = CalculateRectangle( pt1, pt2 );

			// Point to Point rectangle.
			AutoSize = false;

			//
			// Convert the rectangle to 4 vertices stored in the PointList collection.
			//
			ConvertRectangleToPoints( Position );
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// 
		/// Creates a default new Rectangle with two autosize vertices.
		/// </summary>
		/// <param name="pt1">Point that define the top left corner of the rectangle.</param>
		/// <param name="pt2">Point that define the bottom right corner of the rectangle.</param>
		/// <param name="lineWidth">Width of border line.</param>
		public GraphicRectangle( PointF pt1, PointF pt2, float lineWidth )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			// Widths of 1 or less leave LineWidth at its default.
			if ( lineWidth > 1 )
				LineWidth = lineWidth;

			// CalculateRectangle utility function in GraphicsBase class.
			Position = CalculateRectangle( pt1, pt2 );

			// Point to Point rectangle.
			AutoSize = false;

			//
			// Convert the rectangle to 4 vertices stored in the PointList collection.
			//
			ConvertRectangleToPoints( Position );
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// Creates a default new Rectangle with initial Position information.
		/// Position the top left corner at the graphicPosition, specified by PointF object.
		/// </summary>
		public GraphicRectangle( PointF graphicPosition, SizeF graphicSize )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			Position = new RectangleF( graphicPosition, graphicSize );
			AutoSize = false;

			//
			// Convert the rectangle to 4 vertices stored in the PointList collection.
			//
			ConvertRectangleToPoints( Position );
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// Creates a default new Rectangle with initial Position information.
		/// Position the top left corner at the graphicPosition, specified by PointF object.
		/// </summary>
		/// <param name="posX">Left position of the defining member rectangle.</param>
		/// <param name="posY">Top position of the defining member rectangle.</param>
		public GraphicRectangle( float posX, float posY, SizeF graphicSize )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			Position = new RectangleF( new PointF( posX, posY ), graphicSize );
			AutoSize = false;

			//
			// Convert the rectangle to 4 vertices stored in the PointList collection.
			//
			ConvertRectangleToPoints( Position );
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// Create a Graphic shape by the passing parameters.
		/// </summary>
		/// <param name="posX">Left position of the defining member rectangle.</param>
		/// <param name="posY">Top position of the defining member rectangle.</param>
		/// <param name="width">Width of the defining member rectangle.</param>
		/// <param name="height">Height of the defining member rectangle.</param>
		public GraphicRectangle( float posX, float posY, float width, float height )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			Position = new RectangleF( posX, posY, width, height );
			AutoSize = false;

			//
			// Convert the rectangle to 4 vertices stored in the PointList collection.
			//
			ConvertRectangleToPoints( Position );
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// 
		/// Creates a default new Rectangle with initial Position information
		/// and line width.
		/// </summary>
		/// <param name="graphicPosition">RectangleF object return from CalculateMer.</param>
		/// <param name="lineWidth">Line width in pixel.</param>
		public GraphicRectangle( RectangleF graphicPosition, float lineWidth )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			Position = graphicPosition;
			if ( lineWidth > 1 )
				LineWidth = lineWidth;

			//
			// Convert the rectangle to 4 vertices stored in the PointList collection.
			//
			ConvertRectangleToPoints( Position );
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// 
		/// Creates a default new Rectangle with initial Position information,
		/// line width and rotation.
		/// </summary>
		/// <param name="graphicPosition">RectangleF object return from CalculateMer.</param>
		/// <param name="lineWidth">Line width in pixel.</param>
		/// <param name="rotation">Rotation angle in degree.</param>
		public GraphicRectangle( RectangleF graphicPosition, float lineWidth, float rotation )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			Position = graphicPosition;
			if ( lineWidth > 1 )
				LineWidth = lineWidth;
			// The rotation is only stored. The corner points stay axis-aligned, and Draw applies
			// the turn about (X, Y) each time it paints.
			Rotation = rotation;

			//
			// Convert the rectangle to 4 vertices stored in the PointList collection.
			//
			ConvertRectangleToPoints( Position );
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// Creates a default new Rectangle with initial Position information.
		/// </summary>
		/// <param name="posX">Left position of the defining member rectangle.</param>
		/// <param name="posY">Top position of the defining member rectangle.</param>
		/// <param name="width">Width of the defining member rectangle.</param>
		/// <param name="height">Height of the defining member rectangle.</param>
		/// <param name="Rotation">Rotation angle in degree.</param>
		public GraphicRectangle( float posX, float posY, float width, float height, float Rotation )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			Position = new RectangleF( posX, posY, width, height );
			this.Rotation = Rotation;

			//
			// Convert the rectangle to 4 vertices stored in the PointList collection.
			//
			ConvertRectangleToPoints( Position );
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// Creates a default new Rectangle with initial Position information.
		/// </summary>
		/// <param name="graphicPosition">Position of the top left corner.</param>
		/// <param name="graphicSize">Size of the rectangle.</param>
		/// <param name="Rotation">Rotation angle in degree.</param>
		public GraphicRectangle( PointF graphicPosition, SizeF graphicSize, float Rotation )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			Position = new RectangleF( graphicPosition, graphicSize );
			this.Rotation = Rotation;

			AutoSize = false;
			//
			// Convert the rectangle to 4 vertices stored in the PointList collection.
			//
			ConvertRectangleToPoints( Position );
		}

		/// <summary>
		/// GraphicRectangle constructor.
		/// Creates a default new Rectangle with initial Position information.
		/// </summary>
		/// <param name="posX">Left position of the defining member rectangle.</param>
		/// <param name="posY">Top position of the defining member rectangle.</param>
		/// <param name="graphicSize">Size of Width and height.</param>
		/// <param name="Rotation">Rotation angle in degree.</param>
		public GraphicRectangle( float posX, float posY, SizeF graphicSize, float Rotation )
		{
			m_Caption = "Rectangle";
			m_IIndex = IMAGE_INDEX.II_RECTANGLE;

			Position = new RectangleF( new PointF( posX, posY ), graphicSize );
			this.Rotation = Rotation;

			AutoSize = false;
			//
			// Convert the rectangle to 4 vertices stored in the PointList collection.
			//
			ConvertRectangleToPoints( Position );
		}
		#endregion Constructors

		#region Abstract Methods (9)
		/// <summary>
		/// Calculates a bounding rectangle.
		/// It must calls by constructors and resize, Move shape object methods.
		/// </summary>
		public override void CalculateMer()
		{
			// Position is derived from PointList. Any change to the corner points must be followed
			// by this call, or by an equal shift of Position as Move does.
			Position = CalculateRectangle( PointList );
		}

		/// <summary>
		/// Resizes the object by the delta amount in respect to the BorderIndex.
		/// 
		/// Overrides to attach the fill and line gradient point list.
		/// </summary>
		/// <param name="deltaX">Amount of resizing objects in X direction.</param>
		/// <param name="deltaY">Amount of resizing objects in Y direction.</param>
		/// <param name="enRBorder">Border Index of which vertice has been touched.</param>
		public override void Resize( float deltaX, float deltaY, RESIZE_BORDER enRBorder )
		{
			try
			{
				float xScale, yScale;
				PointF refPt;

				// Obtains the scale factors and reference PointF structure.
				CalcScaleFactors( deltaX, deltaY, enRBorder, out xScale, out yScale, out refPt );

				// Resize all members in the PointList.
				PointF objPoint;
				// All three lists get the same factors so the line and fill gradients stay aligned
				// with the resized corners. Afterwards, Position is rebuilt from PointList only;
				// the gradient points do not affect it.
				for ( int i=0; i<PointList.Count; i++ )
				{
					objPoint = (PointF) PointList[i];

					// Each point is scaled about refPt as ref + (old - ref) * scale. With refPt
					// (10, 10), point (30, 20), xScale 1.5 and yScale 2, the point becomes (40,
					// 30). refPt itself never moves.
					objPoint.X = refPt.X + ( objPoint.X - refPt.X ) * xScale;
					objPoint.Y = refPt.Y + ( objPoint.Y - refPt.Y ) * yScale;
					
					// Reset the points
					PointList[i] = objPoint;
				}

				// Resize all members in the LineGradientPointList.
				for ( int i=0; i<m_LineGradientPointList.Count; i++ )
				{
					objPoint = (PointF) m_LineGradientPointList[i];

					objPoint.X = refPt.X + ( objPoint.X - refPt.X ) * xScale;
					objPoint.Y = refPt.Y + ( objPoint.Y - refPt.Y ) * yScale;
					
					// Reset the points
					m_LineGradientPointList[i] = objPoint;
				}

				// Resize all members in the FillGradientPointList.
				for ( int i=0; i<m_FillGradientPointList.Count; i++ )
				{
					objPoint = (PointF) m_FillGradientPointList[i];

					objPoint.X = refPt.X + ( objPoint.X - refPt.X ) * xScale;
					objPoint.Y = refPt.Y + ( objPoint.Y - refPt.Y ) * yScale;
					
					// Reset the points
					m_FillGradientPointList[i] = objPoint;
				}

				// 
				// Re-calculate the new bounding rectangle
				CalculateMer();

			}
			catch ( Exception exp )
			{
				LoggingError( "GraphicRectangle:Resize - " + exp.ToString() );
			}
		}

		/// <summary>
		/// Moves the graphic object within the whole image frame.
		/// It must add the displacement onto the graphic position information
		/// and then calls the method, CalculateMer() to refresh to the bounding
		/// rectangle.
		/// 
		/// Overrides to attach the fill and line gradient point list.
		/// </summary>
		/// <param name="deltaX">Amount of moving in X direction.</param>
		/// <param name="deltaY">Amount of moving in Y dirextion.</param>
		public override void Move( float deltaX, float deltaY )
		{
			try
			{
				// A pure translation moves the bounding rectangle by the same delta, so Position
				// is shifted directly instead of being rebuilt with CalculateMer. All three point
				// lists move so the gradients travel with the shape.
				for ( int i=0; i<m_PointList.Count; i++ )
				{
					PointF objPoint = (PointF) m_PointList[i];
					objPoint.X += deltaX;
					objPoint.Y += deltaY;
					// Reset the points
					m_PointList[i] = objPoint;
				}

				// Move all members in the FillGradientPointList.
				for ( int i=0; i<m_FillGradientPointList.Count; i++ )
				{
					PointF objPoint = (PointF) m_FillGradientPointList[i];
					objPoint.X += deltaX;
					objPoint.Y += deltaY;
					
					// Reset the points
					m_FillGradientPointList[i] = objPoint;
				}

				// Move all members in the LineGradientPointList.
				for ( int i=0; i<m_LineGradientPointList.Count; i++ )
				{
					PointF objPoint = (PointF) m_LineGradientPointList[i];
					objPoint.X += deltaX;
					objPoint.Y += deltaY;
					
					// Reset the points
					m_LineGradientPointList[i] = objPoint;
				}

				// Move the bounding rectangle.
				m_Position.X += deltaX;
				m_Position.Y += deltaY;

			}
			catch ( Exception exp )
			{
				LoggingError( "GraphicRectangle:Move - " + exp.ToString() );
			}
		}

		/// <summary>
		/// Rotates the object.
		/// 
		/// Overrides to reset the xyposition.
		/// </summary>
		/// <param name="angle">Rotation angle.</param>
		/// <param name="center">Center of the rotation.</param>
		public override void Rotate( float angle, PointF center )
		{
			try
			{
				// Create rotation matrix
				Matrix objMatrix = new Matrix();
				// Positive angles turn clockwise on screen because the Y axis points down. The
				// turn is in degrees about center.
				objMatrix.RotateAt( angle, center );

				// Rotate the points.
				PointF[] points = new PointF[4];
				for ( int i=0; i<4; i++ )
				{
					// Only the first four entries of m_PointList are rotated and written back. The
					// list must hold at least four points, or the indexing throws and the failure
					// is only logged. m_Rotation is not touched here.
					points[i] = (PointF) m_PointList[i];
				}

				// Transform the point list.
				objMatrix.TransformPoints( points );

				// Turn the gradient points with the shape, as Move and Resize shift them.
				PointF[] gradPt = new PointF[1];
				for ( int i=0; i<m_FillGradientPointList.Count; i++ )
				{
					gradPt[0] = (PointF) m_FillGradientPointList[i];
					objMatrix.TransformPoints( gradPt );
					m_FillGradientPointList[i] = gradPt[0];
				}

				for ( int i=0; i<m_LineGradientPointList.Count; i++ )
				{
					gradPt[0] = (PointF) m_LineGradientPointList[i];
					objMatrix.TransformPoints( gradPt );
					m_LineGradientPointList[i] = gradPt[0];
				}

				objMatrix.Dispose();

				for ( int i=0; i<4; i++ )
				{
					m_PointList[i] = points[i];
				}

				// Position is refreshed from the rotated corners; Move and AddToPath read it.
				CalculateMer();

			}
			catch ( Exception exp )
			{
				LoggingError( "GraphicRectangle:Rotate - " + exp.ToString() );
			}		
		}

		/// <summary>
		/// Adds to the GraphicsPath object.
		/// Adds GraphicsPath object to this method.
		/// </summary>
		public override void AddToPath( ref GraphicsPath path )
		{
			try
			{
				// The path receives Position as a plain rectangle; the corner points and
				// m_Rotation are not used here.
				path.AddRectangle( m_Position );
			}
			catch ( Exception exp )
			{
				LoggingError( "GraphicRectangle:AddToPath - " + exp.ToString() );
			}
		}

		/// <summary>
		/// Draws the graphic object with the Graphics object that you pass in.
		/// This draw method will use the specified Graphics object.
		/// </summary>
		/// <param name="g">Graphics object of the paint event.</param>
		public override void Draw( Graphics g )
		{
			try
			{
				// The container scopes the rotation set below. EndContainer restores g's previous
				// transform, so shapes drawn after this one are not turned with it.
				// DrawBoundingBox runs inside the container, so the box turns with the shape.
				GraphicsContainer container = g.BeginContainer();

				// Graphics.Transform hands back a copy, so changing tempMatrix has no effect until
				// it is assigned back to g.Transform.
				Matrix tempMatrix = g.Transform;
				if ( m_Rotation != 0 )
				{
					// Append applies the rotation after whatever transform g already carries, so
					// the pivot (X, Y) is taken in the coordinates that transform produces. This
					// turn comes from m_Rotation only. It is added on top of any rotation already
					// baked into the corner points by Rotate.
					tempMatrix.RotateAt( m_Rotation, new PointF( X, Y ), MatrixOrder.Append ); 
					g.Transform = tempMatrix; 
				}  

				// Convert to point array.
				PointF[] pts = PointArray(); 

				//
				// Selects the fill style and render.
				//
				switch ( this.FillStyle )
				{
					case FillStyle.SolidFill:
					{  
						// Every colour in this method is faded the same way: its own alpha is
						// multiplied by m_alpha and truncated to an int. For example, A = 200 with
						// m_alpha = 0.5 gives 100, and A = 255 with m_alpha = 0.999 gives 254.
						// Color.FromArgb throws for results above 255, so m_alpha must stay within
						// 0 to 1. A throw here ends the whole draw at the catch, outline included.
						SolidBrush fillBrush = new SolidBrush(Color.FromArgb( (int)( FillColor.A * m_alpha ), FillColor ) );

						g.FillPolygon( fillBrush, pts );  
 
						fillBrush.Dispose();  
						break;  
					} 
					case FillStyle.HatchFill:
					{
						HatchBrush brush = new HatchBrush( FillHatchStyle, 
							Color.FromArgb( (int)( FillHatchForegroundColor.A * m_alpha ), FillHatchForegroundColor ),
							Color.FromArgb( (int)( FillHatchBackgroundColor.A * m_alpha ), FillHatchBackgroundColor ) );

						g.FillPolygon( brush, pts );  

						brush.Dispose();
						break;
					}
					case FillStyle.LinearGradientFill:  
					{  
						// The first two fill gradient points span the brush rectangle, independent
						// of the corner points. If that rectangle has zero width or height, the
						// LinearGradientBrush constructor throws.
						RectangleF objRect = CalculateRectangle( (PointF) FillGradientPointList[0], 
							(PointF) FillGradientPointList[1] );

						LinearGradientBrush gradBrush;

						if ( UseFillBrushAngle == true )
						{
							Color tmpft = (Color) FillGradientColorList[0];
							Color tmpbt = (Color) FillGradientColorList[1];
							// With UseFillBrushAngle, the gradient runs at FillBrushAngle degrees.
							// Because isAngleScaleable is true, the angle is adjusted to the
							// rectangle's proportions. Otherwise FillLinearGradientMode picks the
							// direction.
							gradBrush = new LinearGradientBrush( objRect, 
								Color.FromArgb( (int)( tmpft.A * m_alpha ), tmpft ),
								Color.FromArgb( (int)( tmpbt.A * m_alpha ), tmpbt ),
								FillBrushAngle, true );
						}
						else
						{
							Color tmpf = (Color) FillGradientColorList[0];
							Color tmpb = (Color) FillGradientColorList[1];
							gradBrush = new LinearGradientBrush( objRect, 
								Color.FromArgb( (int)( tmpf.A * m_alpha ), tmpf ),
								Color.FromArgb( (int)( tmpb.A * m_alpha ), tmpb ),
								FillLinearGradientMode );
						}

						// Set the wrapping mode
						gradBrush.WrapMode = WrapMode;

						if ( UseFillInterpolation == true )
						{
							// Only as many stops as both lists can supply are used, so 3 colours
							// with 4 positions give 3 stops. GDI+ rejects the blend unless there
							// are at least two stops, the first position is 0 and the last is 1.
							int colorSize = Math.Min( FillGradientColorList.Count, FillBlendPositions.Count );
							ColorBlend blend = new ColorBlend( colorSize );

							// Copy colors into a new array.
							Color[] colors = new Color[colorSize];
							float[] positions = new float[colorSize];

							for ( int i=0; i<colorSize; i++ )
							{
								Color tmp = (Color) FillGradientColorList[i];
								colors[i] = Color.FromArgb( (int)( tmp.A * m_alpha ), tmp );
								positions[i] = (float) FillBlendPositions[i];
							}

							// Pass the color and postions to the color blend.
							blend.Colors = colors;
							blend.Positions = positions;

							// Attach the blend.
							gradBrush.InterpolationColors = blend;
						}

						// Create the stack
						g.FillPolygon( gradBrush, pts );

						gradBrush.Dispose();  
						break;  
					}  
					case FillStyle.PathGradientFill:  
					{ 
						if ( FillPathGradientMode == PathGradientMode.ELLIPTICAL )
						{
							GraphicsPath objElliptical = new GraphicsPath();
							// The elliptical gradient is built on the ellipse inside Position, not
							// on the corner points. It takes fill gradient colour 0 at the centre
							// and colour 1 around the edge.
							objElliptical.AddEllipse( Position );

							PathGradientBrush pgBrush = new PathGradientBrush( objElliptical );

							objElliptical.Dispose();

							pgBrush.CenterColor = (Color) FillGradientColorList[0];
							pgBrush.CenterColor = Color.FromArgb( (int)( pgBrush.CenterColor.A * m_alpha ), pgBrush.CenterColor );
							Color[] colors = new Color[1];
							colors[0] = (Color) FillGradientColorList[1];
							colors[0] = Color.FromArgb( (int)( colors[0].A * m_alpha ), colors[0] ); 
							
							pgBrush.SurroundColors = colors;

							g.FillPolygon( pgBrush, pts );

							pgBrush.Dispose();
						}
						else
						{
							GraphicsPath objElliptical = new GraphicsPath();
							// Entry 0 of the gradient lists is the centre point and centre colour;
							// entries 1 and up form the boundary polygon. With equal list sizes,
							// each boundary point gets its own colour: 5 points and 5 colours give
							// 4 vertices coloured 1 to 4. With any other colour count, every
							// vertex takes colour 1: 5 points and 2 colours give 4 vertices all in
							// colour 1. This needs at least two colours.
							int centerColorSize = FillGradientColorList.Count - 1;
							Color[] colors = new Color[FillGradientPointList.Count - 1];
							PointF[] pointsTmp = new PointF[FillGradientPointList.Count - 1];
							if ( centerColorSize == ( FillGradientPointList.Count - 1 ) )
							{
								for ( int i=1; i<FillGradientColorList.Count; i++ )
								{
									Color tmp = (Color) FillGradientColorList[i];
									colors[i-1] = Color.FromArgb( (int)( tmp.A * m_alpha ), tmp );
									pointsTmp[i-1] = (PointF) FillGradientPointList[i ];
								}
							}
							else
							{
								for ( int i=1; i<FillGradientPointList.Count; i++ )
								{
									Color tmp =(Color) FillGradientColorList[1];
									colors[i-1] = Color.FromArgb( (int)( tmp.A * m_alpha ), tmp );
									pointsTmp[i-1] = (PointF) FillGradientPointList[i];
								}
							}

							// Pass the points to the path.
							objElliptical.AddPolygon( pointsTmp );
							// Use the path.
							PathGradientBrush pgBrush = new PathGradientBrush( objElliptical );
							objElliptical.Dispose();

							Color tmpg =(Color) FillGradientColorList[0];
							pgBrush.CenterColor = Color.FromArgb( (int)( tmpg.A * m_alpha ), tmpg );
							pgBrush.CenterPoint = (PointF) FillGradientPointList[0];
							pgBrush.SurroundColors = colors;

							g.FillPolygon( pgBrush, pts );

							pgBrush.Dispose();
						}
						break;
					}
					case FillStyle.TextureFill:
					{ 
						TextureBrush objTexture;

						// This is an exact float comparison. Only an alpha of exactly 1 uses the
						// texture unchanged; any other value builds a faded off-screen copy on
						// every draw.
						if ( m_alpha != 1.0f )
						{
							ImageAttributes FillTextureAttr = new ImageAttributes();

							// Construct color matrix stuff here.

							ColorMatrix FillTextureColorMatrix = new ColorMatrix();
							// Matrix33 is the alpha scale of the colour matrix and the rest stays
							// identity, so only transparency changes. Each texture pixel's alpha
							// is multiplied by m_alpha as it is copied into the off-screen bitmap.
							FillTextureColorMatrix.Matrix33 = m_alpha;                          
							FillTextureAttr.SetColorMatrix( FillTextureColorMatrix );            

							// Draw Transparent Texture into an off screen bitmap                   
							Bitmap FillTextureOffscreenBitmap = new Bitmap( FillTexture.Width, FillTexture.Height, FillTexture.PixelFormat ); 

							Graphics gRef = Graphics.FromImage( FillTextureOffscreenBitmap );

							try
							{
								Rectangle FillTextureImageRect = new Rectangle( new Point( 0, 0 ),
									new Size( FillTextureOffscreenBitmap.Size.Width,
									FillTextureOffscreenBitmap.Size.Height ) );

								gRef.DrawImage( FillTexture, FillTextureImageRect, 0, 0,
									FillTextureOffscreenBitmap.Size.Width,              
									FillTextureOffscreenBitmap.Size.Height,            
									GraphicsUnit.Pixel,
									FillTextureAttr );

							}
							finally
							{
								if ( gRef != null )
									gRef.Dispose();
							}

							objTexture = new TextureBrush( FillTextureOffscreenBitmap, this.WrapMode );

							FillTextureOffscreenBitmap.Dispose();
						}
						else
							objTexture = new TextureBrush( FillTexture, WrapMode );

						g.FillPolygon( objTexture, pts ); 

						objTexture.Dispose();
						break;
					}
					case FillStyle.TransparentFill:  
						// No Fill
						break;
				}

				// Select the line style and fill the graphic object.
				switch ( this.LineStyle )
				{  
					case LineStyle.SolidLine:
					{
						// All outline styles copy DashStyle, the caps and LineJoin onto the pen,
						// so switching style keeps the stroke shape. The outline is drawn after
						// the fill so it sits on top.
						Pen curPen = new Pen( Color.FromArgb( (int)( LineColor.A * m_alpha ), LineColor ), LineWidth );

						// Sets the style and then draw the polygon.
						curPen.DashStyle = this.DashStyle;
						curPen.StartCap = this.StartCap;
						curPen.EndCap = this.EndCap;
						curPen.LineJoin = this.LineJoin;

						g.DrawPolygon( curPen, pts );  
						curPen.Dispose();
						break;
					}
					case LineStyle.HatchLine:
					{
						HatchBrush hatchBrush = new HatchBrush( this.LineHatchStyle, 
							Color.FromArgb( (int)( LineHatchForegroundColor.A * m_alpha ), LineHatchForegroundColor ),
							Color.FromArgb( (int)( LineHatchBackgroundColor.A * m_alpha ), LineHatchBackgroundColor ) );

						Pen curPen = new Pen( hatchBrush, LineWidth );

						// Sets the style and then draw the polygon.
						curPen.DashStyle = this.DashStyle;
						curPen.StartCap = this.StartCap;
						curPen.EndCap = this.EndCap;
						curPen.LineJoin = this.LineJoin;

						g.DrawPolygon( curPen, pts );

						hatchBrush.Dispose();
						curPen.Dispose();
						break;
					}
					case LineStyle.LinearGradientLine:
					{
						Color tmpf = (Color) LineGradientColorList[0];
						Color tmpb = (Color) LineGradientColorList[1];
						// Line gradient colours 0 and 1 run from line gradient point 0 to point 1,
						// independent of the corner points.
						LinearGradientBrush gradBrush = new LinearGradientBrush(
							(PointF) LineGradientPointList[0],
							(PointF) LineGradientPointList[1], 
							Color.FromArgb( (int)( tmpf.A * m_alpha ), tmpf ), 
							Color.FromArgb( (int)( tmpb.A * m_alpha ), tmpb ) );

						Pen curPen = new Pen( gradBrush, LineWidth );

						// Sets the style and then draw the polygon.
						curPen.DashStyle = this.DashStyle;
						curPen.StartCap = this.StartCap;
						curPen.EndCap = this.EndCap;
						curPen.LineJoin = this.LineJoin;

						g.DrawPolygon( curPen, pts );  
						gradBrush.Dispose();
						curPen.Dispose();
						break;
					}
					case LineStyle.PathGradientLine:
					{
						if ( LinePathGradientMode == PathGradientMode.ELLIPTICAL )
						{
							GraphicsPath objElliptical = new GraphicsPath();
							objElliptical.AddEllipse( this.Position );

							PathGradientBrush pgBrush = new PathGradientBrush( objElliptical );

							objElliptical.Dispose();

							pgBrush.CenterColor = (Color) LineGradientColorList[0];
							pgBrush.CenterColor = Color.FromArgb( (int)( pgBrush.CenterColor.A * m_alpha ), pgBrush.CenterColor );
							Color[] colors = new Color[1];
							colors[0] = (Color) LineGradientColorList[1];
							colors[0] = Color.FromArgb( (int)( colors[0].A * m_alpha ), colors[0] );
							pgBrush.SurroundColors = colors;

							Pen curPen = new Pen( pgBrush, LineWidth );
							g.DrawPolygon( curPen, pts );

							pgBrush.Dispose();
						}
						else
						{
							GraphicsPath objElliptical = new GraphicsPath();
							// This uses the same centre and boundary layout as the fill path
							// gradient: entry 0 is the centre and entries 1 and up are the
							// polygon.
							int centerColorSize = LineGradientColorList.Count - 1;
							Color[] colors = new Color[LineGradientPointList.Count - 1];
							PointF[] pointsTmp = new PointF[LineGradientPointList.Count - 1];

							if ( centerColorSize == ( LineGradientPointList.Count - 1 ) )
							{
								for ( int i=1; i<LineGradientPointList.Count; i++ )
								{
									Color tmp = (Color) LineGradientColorList[i];
									colors[i-1] = Color.FromArgb( (int)( tmp.A * m_alpha), tmp  );
									pointsTmp[i-1] = (PointF) LineGradientPointList[i];
								}
							}
							else
							{
								for ( int i=1; i<LineGradientPointList.Count; i++ )
								{
									colors[i-1] = (Color) LineGradientColorList[1];
									pointsTmp[i-1] = (PointF) LineGradientPointList[i];
								}
							}

							// Pass the points to the path.
							objElliptical.AddPolygon( pointsTmp );
							// Use the path.
							PathGradientBrush pgBrush = new PathGradientBrush( objElliptical );
							objElliptical.Dispose();

							pgBrush.CenterColor = (Color) LineGradientColorList[0];
							pgBrush.CenterPoint = (PointF) LineGradientPointList[0];
							pgBrush.SurroundColors = colors;
							
							Pen curPen = new Pen( pgBrush, LineWidth );
							g.DrawPolygon( curPen, pts );

							curPen.Dispose();
							pgBrush.Dispose();
						}
						break;
					}
					case LineStyle.TextureLine:
					{

						TextureBrush objTexture;
						if ( m_alpha != 1.0f )
						{
							ImageAttributes lineTextureAttr = new ImageAttributes();

							// Construct color matrix stuff here.

							ColorMatrix LineTextureColorMatrix = new ColorMatrix();
							LineTextureColorMatrix.Matrix33 = m_alpha;                          
							lineTextureAttr.SetColorMatrix( LineTextureColorMatrix );                                                    

							// Draw Transparent Texture into an off screen bitmap                   
							Bitmap LineTextureOffscreenBitmap = new Bitmap( LineTexture.Width, LineTexture.Height, LineTexture.PixelFormat ); 

							Graphics gRef = Graphics.FromImage( LineTextureOffscreenBitmap );

							try
							{
								Rectangle lineTextureImageRect = new Rectangle( new Point( 0, 0 ),
									new Size( LineTextureOffscreenBitmap.Size.Width,
									LineTextureOffscreenBitmap.Size.Height ) );

						
								gRef.DrawImage( LineTexture, lineTextureImageRect, 0, 0,
									LineTextureOffscreenBitmap.Size.Width,              
									LineTextureOffscreenBitmap.Size.Height,            
									GraphicsUnit.Pixel,
									lineTextureAttr );
							}
							finally
							{
								if ( gRef != null )
									gRef.Dispose();
							}
							
							objTexture = new TextureBrush( LineTextureOffscreenBitmap, this.WrapMode );

							LineTextureOffscreenBitmap.Dispose();
						}
						else
							objTexture = new TextureBrush( LineTexture, WrapMode );  

						Pen curPen = new Pen( objTexture, LineWidth );

						// Sets the style and then draw the polygon.
						curPen.DashStyle = this.DashStyle;
						curPen.StartCap = this.StartCap;
						curPen.EndCap = this.EndCap;
						curPen.LineJoin = this.LineJoin;
						g.DrawPolygon( curPen, pts ); 
					
						objTexture.Dispose();				
						curPen.Dispose();
						break;
					}
					case LineStyle.NullLine:
					{
						break;
					}
				}

				// Draws the bounding box.
				DrawBoundingBox( g );

				// Ends the container.
				g.EndContainer( container );
			}
			catch ( Exception exp )
			{
				LoggingError( "GraphicRectangle:Draw - " + exp.ToString() );
			}
		}

		/// <summary>
		/// Draws the graphic object with the Graphics object that you pass in.
		/// This is a double check draw method. If the rectangle is rotated
		/// 90 or 270 degree, visually the object may not be rendered due to
		/// the points have been transformed outside the clip region of the
		/// paint event in rendering form. This method can skip the wrong clip region.
		/// </summary>
		/// <param name="g">Graphics object of the paint event.</param>
		/// <param name="rect">The rectangle of the form paint event.</param>
		public override void Draw( Graphics g, Rectangle rect )
		{
			try
			{
				// This overload paints the whole paint-event rectangle rather than the shape's
				// corner points. It applies no rotation and no m_alpha fade.
				switch ( this.FillStyle )
				{
					case FillStyle.SolidFill:
					{  
						SolidBrush fillBrush = new SolidBrush( FillColor );

						// Create the stack
						g.FillRectangle( fillBrush, rect );

						fillBrush.Dispose();  
						break;  
					} 
					case FillStyle.HatchFill:
					{
						HatchBrush brush = new HatchBrush( FillHatchStyle, 
							FillHatchForegroundColor, FillHatchBackgroundColor );

						g.FillRectangle( brush, rect );  

						brush.Dispose();
						break;
					}
					case FillStyle.LinearGradientFill:  
					{  
						LinearGradientBrush gradBrush;

						if ( UseFillBrushAngle == true )
						{
							gradBrush = new LinearGradientBrush( rect,
								(Color) FillGradientColorList[0],
								(Color) FillGradientColorList[1],
								FillBrushAngle, true );
						}
						else
						{
							gradBrush = new LinearGradientBrush( rect,
								(Color) FillGradientColorList[0],
								(Color) FillGradientColorList[1],
								FillLinearGradientMode );
						}

						// Set the wrapping mode
						gradBrush.WrapMode = WrapMode;

						if ( UseFillInterpolation == true )
						{
							int colorSize = Math.Min( FillGradientColorList.Count, FillBlendPositions.Count );
							ColorBlend blend = new ColorBlend( colorSize );

							// Copy colors into a new array.
							Color[] colors = new Color[colorSize];
							float[] positions = new float[colorSize];

							for ( int i=0; i<colorSize; i++ )
							{
								colors[i] = (Color) FillGradientColorList[i];
								positions[i] = (float) FillBlendPositions[i];
							}

							// Pass the color and postions to the color blend.
							blend.Colors = colors;
							blend.Positions = positions;

							// Attach the blend.
							gradBrush.InterpolationColors = blend;
						}
						// Create the stack
						g.FillRectangle( gradBrush, rect );

						gradBrush.Dispose();  
						break;  
					}  
					case FillStyle.PathGradientFill:  
					{
						if ( FillPathGradientMode == PathGradientMode.ELLIPTICAL )
						{
							GraphicsPath pth = new GraphicsPath();
							pth.AddEllipse( rect );

							PathGradientBrush pgBrush = new PathGradientBrush( pth );

							pth.Dispose();

							pgBrush.CenterColor = (Color) FillGradientColorList[0];
							Color[] colors = new Color[1];
							colors[0] = (Color) FillGradientColorList[1];                            
							
							pgBrush.SurroundColors = colors;

							g.FillRectangle( pgBrush, rect );

							pgBrush.Dispose();
						}
						else
						{
							GraphicsPath objElliptical = new GraphicsPath();
							int centerColorSize = FillGradientColorList.Count - 1;
							Color[] colors = new Color[FillGradientPointList.Count - 1];
							PointF[] pointsTmp = new PointF[FillGradientPointList.Count - 1];
							if ( centerColorSize == ( FillGradientPointList.Count - 1 ) )
							{
								for ( int i=1; i<FillGradientColorList.Count; i++ )
								{
									colors[i-1] = (Color) FillGradientColorList[i];
									pointsTmp[i-1] = (PointF) FillGradientPointList[i];
								}
							}
							else
							{
								for ( int i=1; i<FillGradientPointList.Count; i++ )
								{
									colors[i-1] = (Color) FillGradientColorList[1];
									pointsTmp[i-1] = (PointF) FillGradientPointList[i];
								}
							}

							// Pass the points to the path.
							objElliptical.AddPolygon( pointsTmp );
							// Use the path.
							PathGradientBrush pgBrush = new PathGradientBrush( objElliptical );
							objElliptical.Dispose();

							pgBrush.CenterColor = (Color) FillGradientColorList[0];
							pgBrush.CenterPoint = (PointF) FillGradientPointList[0];
							pgBrush.SurroundColors = colors;

							g.FillRectangle( pgBrush, rect );

							pgBrush.Dispose();
						}
						break;
					}
					case FillStyle.TextureFill:
					{ 
						// The rectangle argument selects the part of FillTexture the brush uses,
						// so Position has to lie within the image bounds.
						TextureBrush texture = new TextureBrush( FillTexture, WrapMode, Position ); 

						g.FillRectangle( texture, rect );  

						texture.Dispose();
						break;
					}
					case FillStyle.TransparentFill:  
						// No Fill
						break;
				}

				// Select the line style and fill the graphic object.
				switch ( this.LineStyle )
				{  
					case LineStyle.SolidLine:
					{
						Pen curPen = new Pen( LineColor, LineWidth );

						// Sets the style and then draw the polygon.
						curPen.DashStyle = this.DashStyle;
						curPen.StartCap = this.StartCap;
						curPen.EndCap = this.EndCap;
						curPen.LineJoin = this.LineJoin;

						g.DrawRectangle( curPen, rect.X, rect.Y, rect.Width, rect.Height );  
						curPen.Dispose();
						break;
					}
					case LineStyle.HatchLine:
					{
						HatchBrush hatchBrush = new HatchBrush( this.LineHatchStyle, 
							LineHatchForegroundColor, LineHatchBackgroundColor );
						Pen curPen = new Pen( hatchBrush, LineWidth );

						// Sets the style and then draw the polygon.
						curPen.DashStyle = this.DashStyle;
						curPen.StartCap = this.StartCap;
						curPen.EndCap = this.EndCap;
						curPen.LineJoin = this.LineJoin;

						g.DrawRectangle( curPen, rect.X, rect.Y, rect.Width, rect.Height );  
						hatchBrush.Dispose();
						curPen.Dispose();
						break;
					}
					case LineStyle.LinearGradientLine:
					{
						LinearGradientBrush gradBrush = new LinearGradientBrush(
							(PointF) LineGradientPointList[0],
							(PointF) LineGradientPointList[1], 
							(Color) LineGradientColorList[0], 
							(Color) LineGradientColorList[1] );
						Pen curPen = new Pen( gradBrush, LineWidth );

						curPen.DashStyle = this.DashStyle;
						curPen.StartCap = this.StartCap;
						curPen.EndCap = this.EndCap;
						curPen.LineJoin = this.LineJoin;

						g.DrawRectangle( curPen, rect.X, rect.Y, rect.Width, rect.Height );  
						gradBrush.Dispose();
						curPen.Dispose();
						break;
					}
					case LineStyle.PathGradientLine:
					{
						if ( LinePathGradientMode == PathGradientMode.ELLIPTICAL )
						{
							GraphicsPath objElliptical = new GraphicsPath();
							objElliptical.AddEllipse( rect );

							PathGradientBrush pgBrush = new PathGradientBrush( objElliptical );

							objElliptical.Dispose();

							pgBrush.CenterColor = (Color) LineGradientColorList[0];
							Color[] colors = new Color[1];
							colors[0] = (Color) LineGradientColorList[1];
							pgBrush.SurroundColors = colors;

							Pen curPen = new Pen( pgBrush, LineWidth );
							g.DrawRectangle( curPen, rect );

							pgBrush.Dispose();
						}
						else
						{
							GraphicsPath objElliptical = new GraphicsPath();
							int centerColorSize = LineGradientColorList.Count - 1;
							Color[] colors = new Color[LineGradientPointList.Count - 1];
							PointF[] pointsTmp = new PointF[LineGradientPointList.Count - 1];

							if ( centerColorSize == ( LineGradientPointList.Count - 1 ) )
							{
								for ( int i=1; i<LineGradientPointList.Count; i++ )
								{
									colors[i-1] = (Color) LineGradientColorList[i];
									pointsTmp[i-1] = (PointF) LineGradientPointList[i];
								}
							}
							else
							{
								for ( int i=1; i<LineGradientPointList.Count; i++ )
								{
									colors[i-1] = (Color) LineGradientColorList[1];
									pointsTmp[i-1] = (PointF) LineGradientPointList[i];
								}
							}

							// Pass the points to the path.
							objElliptical.AddPolygon( pointsTmp );
							// Use the path.
							PathGradientBrush pgBrush = new PathGradientBrush( objElliptical );
							objElliptical.Dispose();

							pgBrush.CenterColor = (Color) LineGradientColorList[0];
							pgBrush.CenterPoint = (PointF) LineGradientPointList[0];
							pgBrush.SurroundColors = colors;
							
							Pen curPen = new Pen( pgBrush, LineWidth );
							g.DrawRectangle( curPen, rect );

							curPen.Dispose();
							pgBrush.Dispose();
						}
						break;
					}
					case LineStyle.TextureLine:
					{
						TextureBrush texture = new TextureBrush( LineTexture );
						Pen curPen = new Pen( texture, LineWidth );

						// Sets the style and then draw the polygon.
						curPen.DashStyle = this.DashStyle;
						curPen.StartCap = this.StartCap;
						curPen.EndCap = this.EndCap;
						curPen.LineJoin = this.LineJoin;

						g.DrawRectangle( curPen, rect.X, rect.Y, rect.Width, rect.Height );  
						texture.Dispose();
						curPen.Dispose();
						break;
					}
					case LineStyle.NullLine:
					{
						break;
					}
				}
			}
			catch ( Exception exp )
			{
				LoggingError( "GraphicRectangle:Draw2 - " + exp.ToString() );
			}
		}

		/// <summary>
		/// Deep copies the GraphicRectangle object and its data.  
		/// </summary>
		/// <returns>Returns a cloned clone of the GraphicRectangle object.</returns>
		public override Object Clone()
		{
			try
			{
				// The parameterless constructor generates no corners. Position is assigned
				// directly below, and the corners come only from the copied PointList.
				GraphicRectangle obj = new GraphicRectangle();

				// GraphicsBase members
				obj.AutoSize = AutoSize;
				obj.BoundingBoxColor = BoundingBoxColor;
				obj.BoundingBoxDashStyle = BoundingBoxDashStyle;
				obj.BoundingBoxLineWidth = BoundingBoxLineWidth;
				obj.IsActive = IsActive;
				obj.IsDirty = IsDirty;
				obj.IsVisible = IsVisible;
				// LineWidth is copied as is, without the above-1 check the constructors apply.
				obj.LineWidth = LineWidth;
				obj.Position = Position;
				obj.Rotation = Rotation;

				// GraphicFillableShape members
				obj.m_LineColor = m_LineColor;
				obj.m_LineFillStyle = m_LineFillStyle;
				obj.m_LineStyle = m_LineStyle;
				obj.m_LineHatchStyle = m_LineHatchStyle;
				obj.m_DashStyle = m_DashStyle;
				obj.m_StartCap = m_StartCap;
				obj.m_EndCap = m_EndCap;
				obj.m_LineJoin = m_LineJoin;
				obj.m_UseLineBrushAngle = m_UseLineBrushAngle;
				obj.m_LineBrushAngle = m_LineBrushAngle;
				obj.m_UseLineInterpolation = m_UseLineInterpolation;
				obj.m_LineLinearGradientMode = m_LineLinearGradientMode;

				obj.m_FillColor = m_FillColor;
				obj.m_FillStyle = m_FillStyle;
				obj.m_FillHatchStyle = m_FillHatchStyle;
				obj.m_FillGradientRepeats = m_FillGradientRepeats;
				obj.m_useFillInterpolation = m_useFillInterpolation;
				obj.m_useFillBrushAngle = m_useFillBrushAngle;
				obj.m_FillBrushAngle = m_FillBrushAngle;
				obj.m_FillPathGradientMode = m_FillPathGradientMode;

				obj.m_UseLineGradient = m_UseLineGradient;

				// A texture bitmap is cloned only while its style is in use. Otherwise, the copy
				// keeps whatever texture the new object starts with.
				if ( this.LineStyle == LineStyle.TextureLine )
					obj.LineTexture = (Bitmap) LineTexture.Clone();
				if ( this.FillStyle == FillStyle.TextureFill )
					obj.FillTexture = (Bitmap) FillTexture.Clone();

				// GraphicRectangle member
				obj.PointList = new ArrayList();
				for ( int i=0; i<PointList.Count; i++ )
				{
					// The lists hold boxed PointF and Color values. Reading one unboxes a copy,
					// and writes replace the element, so sharing the boxes does not tie the copy's
					// geometry to this shape.
					obj.PointList.Add( PointList[i] );
				}

				obj.LineGradientColorList = new ArrayList();
				for ( int i=0; i<LineGradientColorList.Count; i++ )
				{
					obj.LineGradientColorList.Add( LineGradientColorList[i] );
				}

				obj.LineGradientPointList = new ArrayList();
				for ( int i=0; i<LineGradientPointList.Count; i++ )
				{
					obj.LineGradientPointList.Add( LineGradientPointList[i] );
				}

				obj.FillGradientColorList = new ArrayList();
				for ( int i=0; i<FillGradientColorList.Count; i++ )
				{
					obj.FillGradientColorList.Add( FillGradientColorList[i] );
				}

				obj.FillGradientPointList = new ArrayList();
				for ( int i=0; i<FillGradientPointList.Count; i++ )
				{
					obj.FillGradientPointList.Add( FillGradientPointList[i] );
				}

				// Return the object
				return obj;
			}
			catch ( Exception exp )
			{
				LoggingError( "GraphicRectangle:Clone - " + exp.ToString() );
				// Callers get null when copying fails; the error is only logged.
				return null;
			}
		}

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations
		/// before the GraphicObject is reclaimed by garbage collection.
		/// </summary>
		public override void Dispose()
		{
			// If true, .Net Framework will not call the destructor when garbage collection runs.
			GC.SuppressFinalize( this );

			base.Dispose();
		}

		#endregion Abstract Methods

		#region Methods (1)
		// Public methods (1) 

		/// <summary>
		/// Converts to string.
		/// </summary>
		/// <returns>Built in object name string, GraphicRectangle.</returns>
		public override String ToString()
		{
			// This returns the fixed type name, not m_Caption.
			return "GraphicRectangle";
		}

		#endregion Methods	

		#region CustomSerializable

		/// <summary> 
		/// GraphicRectangle custom deserialization constructor.
		/// </summary>
		public GraphicRectangle( System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext ctxt ) : base(info, ctxt)
		{
			// Need to serialize only our new members
			// always calling base class constructor to deserialize 
			// its own members
		} 

		/// <summary> 
		/// GraphicRectangle custom serialization method.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext ctxt)
		{
			// Need to serialize only our new members
			// always calling base class method to serialize
			// its own members
			base.GetObjectData( info, ctxt );
		}
		#endregion
	
	}
}
