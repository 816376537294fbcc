/****************************************************************************
 * GraphicEllipse.cs
 * ver 1.0.0.0
 * 
 * BrileTor.GraphicObjects.GraphicEllipse Class
 * used to draw ellipse object on the client area.
 * 
 *  VERSION HISTORY :
 *  =================
 *  ver 1.0.0.0 
 *  1) First Version : Basic Drawing And manipulation Methods Added
 * 
 * ***************************************************************************/

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Serialization;

namespace BrileTor.GraphicObjects
{
	/// <summary>
	/// Summary description for : GraphicsEllipse.cs
	/// </summary>
	[Serializable]
	[CLSCompliant ( true )]
	public class GraphicEllipse : GraphicFillableShape
{
		

		#region Private fields

		/// <summary>
		/// Extra rotation in degrees, kept separate from the inherited Rotation and accumulated by
		/// Rotate. Stays within (-360, 360) because Rotate applies the remainder after each call.
		/// Draw turns the ellipse about its own center by this angle, and it is saved under the key
		/// "EllipseAngle".
		/// </summary>
		private float m_Angle    = 0.0f;

		#endregion Private fields
		#region Constructors

		//=========================================================================


		/// <summary>
		/// Default Public Constructor
		/// </summary>
		public GraphicEllipse ()
		{
		
			// set the required attributes
			m_Caption			= "Ellipse";
			// The default constructor leaves Position and the corner points unset. Clone relies on
			// this and fills in every field afterwards.
			m_IIndex			= IMAGE_INDEX.II_ELLIPSE;


		} // PHGraphicEllipse


		//=========================================================================

		/// <summary>
		/// This constructor is used to create and draw graphicellipse object 
		/// depends on the value given by user as argument to the constructor.
		/// </summary>
		/// <param name="GraphicPosition">RectangleF : Used to provide the info if the position, size and bounds of the otherObject</param>
		public GraphicEllipse(RectangleF graphicPosition)
		{

			// set the required attributes
			m_Caption			= "Ellipse";
			m_IIndex			= IMAGE_INDEX.II_ELLIPSE;
			// Position is assigned before ConvertRectangleToPoints because the corner points are
			// derived from it. Reversing the two lines would build the points from the old
			// rectangle.
			Position			= graphicPosition;
			
			//  convert the rectangle to four points
			ConvertRectangleToPoints( Position );

		} // PHGraphicEllipse

		//=========================================================================	
		/// <summary>
		/// This constructor is used to create and draw graphicellipse object 
		/// depends on the value given by user as argument to the constructor.
		/// </summary>
		/// <param name="GraphicPosition">PointF : Used to provide the info if the position of the object.</param>
		/// <param name="GraphicSize">SizeF : Used to provide the info if the size of the object.</param>
		public GraphicEllipse (PointF graphicPosition, SizeF graphicSize)
		{

			// set the required attributes
			m_Caption			= "Ellipse";
			m_IIndex			= IMAGE_INDEX.II_ELLIPSE;
			Position			= new RectangleF(graphicPosition, graphicSize);
			// Every constructor that takes a separate location and size sets AutoSize to false.
			// The rectangle-only constructors leave AutoSize at its inherited value.
			AutoSize				= false; // auto-sizing is off since we provide the size specifically
			
			//  convert the rectangle to four points
			ConvertRectangleToPoints( Position );

		} // PHGraphicEllipse

		//=========================================================================	

		/// <summary>
		/// This constructor is used to create and draw GraphicEllipse object 
		/// depends on the value given by user as argument to the constructor.
		/// </summary>
		/// <param name="posX">int : Used to provide the int info if the X Position of the object.</param>
		/// <param name="posY">int : Used to provide the int info if the Y Position of the object.</param>
		/// <param name="GraphicSize">SizeF : Used to provide the info if the size of the object.</param>
		public GraphicEllipse (float posX, float posY, SizeF graphicSize)
		{
			// set the required attributes
			m_Caption			= "Ellipse";
			m_IIndex			= IMAGE_INDEX.II_ELLIPSE;
			Position			= new RectangleF( new PointF(posX, posY), graphicSize);
			AutoSize				= false; // auto-sizing is off since we provide the size specifically
			
			//  convert the rectangle to four points
			ConvertRectangleToPoints( Position );

		} // PHGraphicEllipse
		
		//=========================================================================

		/// <summary>
		/// This constructor is used to create and draw GraphicEllipse object 
		/// depends on the value given by user as argument to the constructor.
		/// </summary>
		/// <param name="posX">int : Used to provide the int info if the X Position of the object.</param>
		/// <param name="posY">int : Used to provide the int info if the Y Position of the object.</param>
		/// <param name="width">float : Used to provide the info if the width of the object.</param>
		/// <param name="height">float : Used to provide the info if the height of the object.</param>
		public GraphicEllipse (float posX, float posY, float width, float height)
		{
			// set the required attributes
			m_Caption			= "Ellipse";
			m_IIndex			= IMAGE_INDEX.II_ELLIPSE;
			Position			= new RectangleF(posX, posY, width, height);
			AutoSize				= false; // auto-sizing is off since we provide the size specifically
			
			//  convert the rectangle to four points
			ConvertRectangleToPoints( Position );

		} // GraphicEllipse


		//=========================================================================	
		/// <summary>
		/// This constructor is used to create and draw graphicellipse object 
		/// depends on the value given by user as argument to the constructor.
		/// </summary>
		/// <param name="GraphicPosition">RectangleF : Used to provide the info if the position, size and bounds of the otherObject.</param>
		/// <param name="Rotation">float : Used to provide the rotation to the object.</param>
		public GraphicEllipse(RectangleF graphicPosition, float Rotation)
		{

			// set the required attributes
			m_Caption			= "Ellipse";
			m_IIndex			= IMAGE_INDEX.II_ELLIPSE;
			Position			= graphicPosition;
			// Rotation is the inherited rotation, and Draw applies it about the top-left corner of
			// Position. It is a different value from m_Angle, which turns the ellipse about its
			// center.
			this.Rotation		= Rotation;
			
			//  convert the rectangle to four points
			ConvertRectangleToPoints( Position );

		} // PHGraphicEllipse

		//=========================================================================	
		/// <summary>
		/// This constructor is used to create and draw graphicellipse object 
		/// depends on the value given by user as argument to the constructor.
		/// </summary>
		/// <param name="posX">int : Used to provide the int info if the X Position of the object.</param>
		/// <param name="posY">int : Used to provide the int info if the Y Position of the object.</param>
		/// <param name="width">float : Used to provide the info if the width of the object.</param>
		/// <param name="height">float : Used to provide the info if the height of the object.</param>
		/// <param name="Rotation">float : Used to provide the rotation to the object.</param>
		public GraphicEllipse(float posX, float posY, float width, float height, float Rotation)
		{
			// set the required attributes
			m_Caption			= "Ellipse";
			m_IIndex			= IMAGE_INDEX.II_ELLIPSE;
			Position			= new RectangleF(posX, posY, width, height);
			this.Rotation		= Rotation;

			// convert the rectangle to four points
			ConvertRectangleToPoints( Position );
		} // PHGraphicEllipse

		//=========================================================================	

		/// <summary>
		///	This constructor is used to create and draw Graphic object of ellipse 
		/// depends on the value given by user as argument to the constructor.
		/// </summary>
		/// <param name="GraphicPosition">PointF : Used to provide the info if the position of the object.</param>
		/// <param name="GraphicSize">SizeF : Used to provide the info if the size of the object.</param>
		/// <param name="Rotation">float : Used to provide the rotation to the object.</param>
		public GraphicEllipse (PointF graphicPosition, SizeF graphicSize, float Rotation)
		{

			// set the required attributes
			m_Caption			= "Ellipse";
			m_IIndex			= IMAGE_INDEX.II_ELLIPSE;
			Position			= new RectangleF(graphicPosition, graphicSize);
			this.Rotation		= Rotation;
			AutoSize				= false; // auto-sizing is off since we provide the size specifically
			
			//  convert the rectangle to four points
			ConvertRectangleToPoints( Position );

		} // GraphicEllipse

		//=========================================================================	

		/// <summary>
		/// This constructor is used to create and draw graphicellipse object 
		/// depends on the value given by user as argument to the constructor.
		/// </summary>
		/// <param name="posX">int : Used to provide the int info if the X Position of the object.</param>
		/// <param name="posY">int : Used to provide the int info if the Y Position of the object.</param>
		/// <param name="width">float : Used to provide the info if the width of the object.</param>
		/// <param name="height">float : Used to provide the info if the height of the object.</param>
		/// <param name="Rotation">float : Used to provide the rotation to the object.</param>
		public GraphicEllipse(float posX, float posY, SizeF graphicSize, float Rotation)
		{
			// set the required attributes
			m_Caption			= "Ellipse";
			m_IIndex			= IMAGE_INDEX.II_ELLIPSE;
			Position			= new RectangleF( new PointF(posX, posY), graphicSize);
			this.Rotation		= Rotation;
			AutoSize				= false; // auto-sizing is off since we provide the size specifically
			
			//  convert the rectangle to four points
			ConvertRectangleToPoints( Position );
			
		} // GraphicEllipse

		#endregion Constructors

		#region Destructor

		// ================================================================================

		/// <summary>
		/// Disposes the objects.
		/// </summary>
		public override void Dispose ()
		{
			// The finalizer is suppressed before the base class releases its resources, so cleanup
			// does not run a second time from the finalizer thread.
			GC.SuppressFinalize ( this );
			base.Dispose ();

		} // Dispose

		#endregion Destructor

		#region Methods

		//=========================================================================

		/// <summary>
		/// OverRided. this method is used to edit the visual representation of the Graphic 
		/// so as to allow user to resize it.
		/// </summary>
		/// <param name="deltaX">int : the amount of relative distance that has to be moved towards x-axis</param>
		/// <param name="deltaY">int : the amount of relative distance that has to be moved towards y-axis</param>
		/// <param name="enumResizeBorder">RESIZE_BORDER : the selected border to resize.</param>
		public override void Resize (float deltaX, float deltaY, RESIZE_BORDER enRBorder)
		{
				
			// Resize logs any exception and swallows it. A failed resize therefore leaves Position
			// changed up to the point of failure, and the caller is not told.
			try
			{

			// switch cases which used for resizing
			switch ( enRBorder )
			{
				// Resize toward top left
				//--------------------------------
				case RESIZE_BORDER.RB_TOPLEFT:
					// The top-left handle moves the origin by the delta and shrinks the size by
					// the same delta, so the bottom-right corner stays fixed. For example, X=10,
					// W=100 and deltaX=5 give X=15, W=95, with the right edge still at 110.
					m_Position.X		+= deltaX;
					m_Position.Y		+= deltaY;
					// Nothing here clamps the size. Dragging past the opposite edge leaves a
					// negative Width or Height in Position.
					m_Position.Width	-= deltaX;
					m_Position.Height	-= deltaY;
					break;

				// resize towards top center
				//--------------------------
				case RESIZE_BORDER.RB_TOPCENTER:
					// Only Y and Height change for this handle, so the bottom edge and the
					// horizontal extent stay where they are.
					m_Position.Y		+= deltaY;
					m_Position.Height	-= deltaY;
					break;

				// resize towards top right
				//-------------------------
				case RESIZE_BORDER.RB_TOPRIGHT:
					// The top-right handle keeps the left edge and the bottom edge fixed. It grows
					// Width by deltaX while moving the top edge by deltaY.
					m_Position.Y		+= deltaY;
					m_Position.Width	+= deltaX;
					m_Position.Height	-= deltaY;
					break;
					
				// resize towards right center
				//----------------------------
				case RESIZE_BORDER.RB_RIGHTCENTER:
					// This handle changes Width only, so X stays put and only the right edge
					// follows the drag.
					m_Position.Width	+= deltaX;
					break;

				// resize towards bottom right
				//----------------------------
				case RESIZE_BORDER.RB_BOTTOMRIGHT:
					// The bottom-right handle leaves the origin untouched and extends Width and
					// Height directly by the deltas.
					m_Position.Width	+= deltaX;
					m_Position.Height	+= deltaY;
					break;
					
				// resize towards center bottom
				//-----------------------------
				case RESIZE_BORDER.RB_BOTTOMCENTER:
					m_Position.Height	+= deltaY;
					break;

				// resize towards bottom left
				//--------------------------
				case RESIZE_BORDER.RB_BOTTOMLEFT:
					// The bottom-left handle keeps the right edge fixed by moving X and reducing
					// Width by the same amount, then grows Height downwards.
					m_Position.X		+= deltaX;
					m_Position.Width	-= deltaX;
					m_Position.Height	+= deltaY;

					break;

				// resize towards left center
				//---------------------------
				case RESIZE_BORDER.RB_LEFTCENTER:
					// The left-center handle moves X and reduces Width by the same amount, so the
					// right edge stays fixed.
					m_Position.X		+= deltaX;
					m_Position.Width	-= deltaX;
					break;

			} // switch
		
			// The corner points must be rebuilt after any change to m_Position, because the
			// rectangle and the point list are kept in step. An unknown border value changes
			// nothing, but the points are still rebuilt.
			ConvertRectangleToPoints( Position );

				
			} // try
			catch ( Exception ex )
			{
				LoggingError( "GraphicEllipse:Resize - " + ex.ToString());
			} // catch 
		
		} // Resize


		//=========================================================================

		/// <summary>
		/// OverRided. This method is used to move the Graphic by the given relative distances.
		/// </summary>
		/// <param name="deltaX">int : the amount of relative distance that has to be moved towards x-axis</param>
		/// <param name="deltaY">int : the amount of relative distance that has to be moved towards y-axis</param>
		public override void Move (float deltaX, float deltaY)
		{
			

			try
			{
				// m_Position is changed directly here rather than through the Position setter.
				m_Position.X += deltaX;
				m_Position.Y += deltaY;

				// The gradient anchor points are absolute coordinates, not offsets from Position.
				// They are shifted below by the same delta so that gradient fills and outlines
				// travel with the shape.
				ConvertRectangleToPoints( Position );

				PointF ptTemp = new PointF(0,0);

				for(int i=0;i<m_LineGradientPointList.Count;i++)
				{

					// The lists hold boxed PointF values. Each element is unboxed, changed and
					// stored back, because changing the unboxed copy alone would leave the list as
					// it was.
					ptTemp = (PointF)m_LineGradientPointList[i];
					ptTemp.X += deltaX;
					ptTemp.Y += deltaY;
					m_LineGradientPointList[i] = ptTemp;

				} // for

				for(int i=0;i<m_FillGradientPointList.Count;i++)
				{

					ptTemp = (PointF)m_FillGradientPointList[i];
					ptTemp.X += deltaX;
					ptTemp.Y += deltaY;
					m_FillGradientPointList[i] = ptTemp;

				} // for


			} // try
			catch ( Exception ex )
			{
				LoggingError( "GraphicEllipse:Move - " + ex.ToString());
			} // catch

		} // Move

		//=========================================================================

		/// <summary>
		/// OverRided. This method is used to set the location of the Graphic.
		/// </summary>
		/// <param name="pt">Point : new location to point towards.</param>
		public override void MoveTo (PointF pt)
		{
			try
			{

				// Like Move, MoveTo shifts the gradient point lists by the same offset as the
				// shape, so the gradients travel with it.
				float deltaX = pt.X - m_Position.X;
				float deltaY = pt.Y - m_Position.Y;
				m_Position.X = pt.X;
				m_Position.Y = pt.Y;

				ConvertRectangleToPoints( Position );

				for(int i=0;i<m_LineGradientPointList.Count;i++)
					m_LineGradientPointList[i] = new PointF( ((PointF)m_LineGradientPointList[i]).X + deltaX , ((PointF)m_LineGradientPointList[i]).Y + deltaY );

				for(int i=0;i<m_FillGradientPointList.Count;i++)
					m_FillGradientPointList[i] = new PointF( ((PointF)m_FillGradientPointList[i]).X + deltaX , ((PointF)m_FillGradientPointList[i]).Y + deltaY );

			} // try
			catch ( Exception ex )
			{
				LoggingError( "GraphicEllipse:MoveTo - " + ex.ToString());
			} // catch 

		} // MoveTo

		//=========================================================================

		/// <summary>
		/// OverRided. This method is used to rotate the Graphic along its center.
		/// </summary>
		/// <param name="angle">float : Angle by which the graphic has to be rotated</param>
		/// <param name="center">Point : Old location of the graphic.</param>
		public override void Rotate (float angle, PointF center)
		{
			try 
			{
				// The angle accumulates across calls. The C# remainder keeps the sign of the
				// dividend, so for example 350 + 20 gives 10, while -370 gives -10.
				m_Angle += angle;
				m_Angle %= 360.0f;

				// The center parameter is not used. Rotation here is always about the ellipse's
				// own center, and Position keeps the unrotated rectangle.
				GraphicsPath ellipsePath = new GraphicsPath();	
				PointF[] lpPoint = PointArray();
				// The path is built from the rectangle spanned by the current corner points, but
				// it is rotated about the center of Position. These two can differ if the point
				// list and Position are out of step.
				ellipsePath.AddEllipse( CalculateRectangle( lpPoint ) );

				Matrix matrix = new Matrix() ;

				// the center of rotation is the center of the ellipse
				PointF ptCenter = new PointF( ( this.X + ( this.Width / 2 ) ) , ( Y + ( Height / 2 ) ) );
				// The full accumulated m_Angle is applied to the unrotated ellipse on every call,
				// not just the new increment.
				matrix.RotateAt ( m_Angle , ptCenter );
				ellipsePath.Transform(matrix);
				matrix.Dispose();
		
				// Position is left unrotated, because Draw turns the ellipse by m_Angle about
				// its center.
				ellipsePath.Dispose();
			} 
			catch ( Exception ex )
			{
				LoggingError("GraphicEllipse:Rotate - " + ex.ToString());
			}
		} // Rotate

		//=========================================================================

		/// <summary>
		/// Overrided. This method adds this Shape to a GraphicsPath so that it can be combined or interscted with 
		/// another path.
		/// </summary>
		/// <param name="path">Path : GraphicsPath.</param>
		public override void AddToPath( ref GraphicsPath path)
		{
		
			try
			{
			
			// Only the axis-aligned Position rectangle is added. Neither Rotation nor m_Angle is
			// applied to the path.
			path.AddEllipse ( Position );

			} // try
			catch( Exception ex )
			{
				LoggingError("GraphicEllipse:AddToPath - " + ex.ToString() );
			} // catch

		} // AddToPath 


		//=========================================================================

		/// <summary>
		/// OverRided. This method is used to draw the Graphic on the specified graphics surface object.
		/// </summary>
		/// <param name="g">Graphics : Graphics Surface.</param>
		public override void Draw( Graphics g)
		{
			try 
			{
				// The container isolates the transform changes below, so EndContainer puts the
				// caller's transform back.
				GraphicsContainer gContainer = g.BeginContainer();

				// Graphics.Transform returns a copy of the transform. The rotations are added to
				// that copy and only take effect when it is assigned back to g.Transform.
				Matrix matrix = g.Transform ;

				// rotate the object
				if ( m_Rotation != 0.0f )
				{

					PointF ptCenter = new PointF( this.X , this.Y );
					// The inherited Rotation pivots on the top-left corner, X and Y.
					// MatrixOrder.Append applies it after the caller's existing transform.
					matrix.RotateAt ( m_Rotation, ptCenter , MatrixOrder.Append );

				} // if

				//------------------------------------------------
				// rotate about the center of the ellipse
				//------------------------------------------------
				if ( m_Angle != 0.0f )
				{
					PointF ptCenter = new PointF( this.X + this.Width /2 , this.Y + this.Height/2 );
					// m_Angle pivots on the ellipse center and is appended after Rotation.
					// Changing the order of the two RotateAt calls changes where the shape ends
					// up.
					matrix.RotateAt ( m_Angle, ptCenter , MatrixOrder.Append );
				} // if

				// set the tranformed graphics
				g.Transform = matrix;
			
				switch ( FillStyle )
				{
					case FillStyle.SolidFill:

						// m_alpha scales the colour's own alpha. For example, A=200 with
						// m_alpha=0.5 gives 100. The cast to int truncates, so a value of 127.9
						// becomes 127.
						SolidBrush solidBrush = new SolidBrush( Color.FromArgb( (int)( FillColor.A * m_alpha ),FillColor) );
					
						g.FillEllipse ( solidBrush , Position );
						solidBrush.Dispose();
						break;

					case FillStyle.HatchFill:

						HatchBrush hatchBrush = new HatchBrush( FillHatchStyle , Color.FromArgb( (int)( FillHatchForegroundColor.A * m_alpha ) , FillHatchForegroundColor ) , Color.FromArgb( (int)( FillHatchBackgroundColor.A * m_alpha ) ,FillHatchBackgroundColor) );
						g.FillEllipse ( hatchBrush , Position);
						hatchBrush.Dispose();

						break;

					case FillStyle.LinearGradientFill:

						// The gradient rectangle comes from the first two fill gradient points,
						// not from Position. At least two points and two colours must be present,
						// or the indexing throws and the exception is logged.
						RectangleF rectBounds = CalculateRectangle ( (PointF)FillGradientPointList[0] , (PointF)FillGradientPointList[1] ) ;

						Color c1 = (Color)FillGradientColorList[0] ;
						Color c2 = (Color)FillGradientColorList[1] ;
						LinearGradientBrush linGrBrush = new LinearGradientBrush ( rectBounds , Color.FromArgb( (int)( c1.A * m_alpha),c1 ) , Color.FromArgb( (int)( c2.A * m_alpha),c2 ) , FillLinearGradientMode );
						// WrapMode controls how the gradient repeats outside the rectangle defined
						// by the two gradient points.
						linGrBrush.WrapMode	=  WrapMode;
						g.FillEllipse ( linGrBrush , Position );
						linGrBrush.Dispose();

						break;

					case FillStyle.PathGradientFill:

						if ( FillPathGradientMode == PathGradientMode.ELLIPTICAL ) 
						{
							GraphicsPath p = new GraphicsPath();
							p.AddEllipse( Position);
							PathGradientBrush pthGrBrush = new PathGradientBrush(p);
							p.Dispose();
							pthGrBrush.CenterColor = (Color)FillGradientColorList[0];
							// CenterColor is first set from the list, then read back and set again
							// with the alpha scaled by m_alpha.
							pthGrBrush.CenterColor = Color.FromArgb( (int)( pthGrBrush.CenterColor.A * m_alpha) , pthGrBrush.CenterColor );
							Color[] clrSurround = new Color[1];
							clrSurround[0] = (Color)FillGradientColorList[1];
							clrSurround[0] = Color.FromArgb( (int)( clrSurround[0].A * m_alpha) , clrSurround[0] );
							pthGrBrush.SurroundColors = clrSurround;
						
							g.FillEllipse ( pthGrBrush , Position );
							pthGrBrush.Dispose();

						} // if
						else
						{
							// create a graphicspath - add polygon to the path
							GraphicsPath p = new GraphicsPath();
							// Index 0 of both lists is the center color and center point. The
							// remaining entries are the surround colors and the polygon vertices,
							// so each count is the list size minus one.
							int ElementCount = ( FillGradientColorList.Count - 1 );
							Color[] clr = new Color[ ( FillGradientPointList.Count - 1 )  ];
							PointF[] pt = new PointF[ ( FillGradientPointList.Count - 1 )  ];
							// if there are as many surround colors as surround points
							if ( ElementCount == ( FillGradientPointList.Count - 1))
							{
								for (int i=1;i< FillGradientColorList.Count ;i++)
								{
									Color c = (Color)FillGradientColorList[i] ;
									clr[ i - 1 ] = Color.FromArgb( (int)( c.A * m_alpha),c );
									pt[ i - 1 ]  = (PointF)FillGradientPointList[i] ;	
								} // for
							} //if
							else
							{
								for (int i=1;i< FillGradientPointList.Count ;i++)
								{
									Color c = (Color)FillGradientColorList[1] ;
									clr[ i - 1 ] = Color.FromArgb( (int)( c.A * m_alpha),c );
									pt[ i - 1 ]  = (PointF)FillGradientPointList[i] ;	
								} // for

							} // else

							p.AddPolygon( pt );
							PathGradientBrush pthGrBrush = new PathGradientBrush(p);
							p.Dispose();
							Color cCenter = (Color)FillGradientColorList[0] ;
							pthGrBrush.CenterColor = Color.FromArgb( (int)( cCenter.A * m_alpha ) , cCenter );
							pthGrBrush.CenterPoint = (PointF)FillGradientPointList[0] ;
							pthGrBrush.SurroundColors = clr;
							// The brush is shaped by the gradient polygon, but only the ellipse
							// Position is filled, so the polygon just sets how the colors are
							// spread.
							g.FillEllipse ( pthGrBrush , Position );
							pthGrBrush.Dispose();
							
						} // else

						break;

					case FillStyle.TextureFill:

						ImageAttributes imageAttributes = new ImageAttributes();
						System.Drawing.Imaging.ColorMatrix matrix1;
						matrix1 = new System.Drawing.Imaging.ColorMatrix();

						// Matrix33 scales the alpha channel of the texture, which fades the image
						// by m_alpha. The other channels pass through the identity ColorMatrix
						// unchanged.
						matrix1.Matrix33 = m_alpha ;

						imageAttributes.SetColorMatrix(matrix1);
						imageAttributes.SetWrapMode(WrapMode);
						// Position is used both as the source rectangle cut from FillTexture and
						// as the area that is filled. imageAttributes is not disposed here.
						TextureBrush texBrush = new TextureBrush( FillTexture , Position , imageAttributes );
					
						g.FillEllipse( texBrush , Position);
						texBrush.Dispose();
						break;

					case FillStyle.TransparentFill:
						break;

				} // switch

				switch ( LineStyle )
				{
					case LineStyle.SolidLine:

						// Every outline case copies DashStyle, caps and LineJoin in the same way,
						// so a new outline type needs the same four assignments to look
						// consistent.
						Pen pen = new Pen( Color.FromArgb( (int)( LineColor.A * m_alpha ) , LineColor ) , LineWidth );
						pen.DashStyle	= DashStyle;
						pen.StartCap	= StartCap; // StartCap
						pen.EndCap		= EndCap; // EndCap
						pen.LineJoin	= LineJoin;

						g.DrawEllipse ( pen ,Position);
						pen.Dispose();

						break;

					case LineStyle.HatchLine:
						
							HatchBrush hatchBrush = new HatchBrush( LineHatchStyle , Color.FromArgb( (int)( LineHatchForegroundColor.A * m_alpha ) ,  LineHatchForegroundColor ) , Color.FromArgb( (int)( LineHatchBackgroundColor.A * m_alpha ) ,LineHatchBackgroundColor) );
							pen	= new Pen ( hatchBrush , LineWidth );

							pen.DashStyle	= DashStyle;
							pen.StartCap	= StartCap; // StartCap
							pen.EndCap		= EndCap; // EndCap
							pen.LineJoin	= LineJoin;

							g.DrawEllipse ( pen , Position);
							hatchBrush.Dispose();
							pen.Dispose();
						
						break;

					case LineStyle.LinearGradientLine:
						
						Color c1 = (Color)LineGradientColorList[0] ;
						Color c2 = (Color)LineGradientColorList[1] ;

						// The line gradient runs between the first two line gradient points, which
						// Move keeps aligned with the shape.
						LinearGradientBrush linGrBrush = new LinearGradientBrush ( (PointF)LineGradientPointList[0] , (PointF)LineGradientPointList[1] , Color.FromArgb( (int)( c1.A * m_alpha) , c1 ) , Color.FromArgb( (int)( c2.A * m_alpha) , c2 ) );
						pen			= new Pen ( linGrBrush , LineWidth );

						pen.DashStyle	= DashStyle;
						pen.StartCap	= StartCap; // StartCap
						pen.EndCap		= EndCap; // EndCap
						pen.LineJoin	= LineJoin;

						g.DrawEllipse ( pen ,Position);
						linGrBrush.Dispose();
						pen.Dispose();

						break;

					case LineStyle.TextureLine:

						// This brush ignores m_alpha, so texture outlines are not faded the way
						// the other outline styles are.
						TextureBrush texBrush = new TextureBrush ( LineTexture ) ;
						pen			= new Pen ( texBrush , LineWidth );

						pen.DashStyle	= DashStyle;
						pen.StartCap	= StartCap; // StartCap
						pen.EndCap		= EndCap; // EndCap
						pen.LineJoin	= LineJoin;

						g.DrawEllipse ( pen ,Position);
						texBrush.Dispose();
						pen.Dispose();

						break;
					
					case LineStyle.NullLine:
					// PathGradientLine has no drawing code, so choosing it draws no outline.
					case LineStyle.PathGradientLine:
					default:
						break;
				} // switch

			// The container is ended before the bounding box is drawn, so DrawBoundingBox runs
			// with the caller's transform and not the rotated one.
			g.EndContainer(gContainer);

			DrawBoundingBox ( g ) ;	

			} // try
			catch ( Exception ex )
			{
				LoggingError("GraphicEllipse:Draw - " + ex.ToString());
			} // catch

		} // Draw	
	
		#endregion Methods

		//=========================================================================

		/// <summary>
		/// Clones this Shape.
		/// </summary>
		/// <returns>Object : cloned shape.</returns>
		public override object Clone()
		{
			try
			{
			// The parameterless constructor is used here, so every field that matters must be
			// copied below.
			GraphicEllipse o = new GraphicEllipse ();

			o.AutoSize					= this.AutoSize;
			o.BoundingBoxColor			= this.BoundingBoxColor;
			o.BoundingBoxDashStyle		= this.BoundingBoxDashStyle ;
			o.BoundingBoxLineWidth		= this.BoundingBoxLineWidth;
			o.IsActive					= this.IsActive;
			o.IsDirty					= this.IsDirty;
			o.IsVisible					= this.IsVisible;
			o.LineWidth					= this.LineWidth;
			// Position is a value type, so the clone gets its own rectangle.
			o.Position					= this.Position ;
			o.Rotation					= this.Rotation;
			o.m_Angle					= this.m_Angle;

			o.m_LineColor				= this.m_LineColor	;
			o.m_LineFillStyle			= this.m_LineFillStyle;
			o.m_LineStyle				= this.m_LineStyle	;
			o.m_LineHatchStyle	 		= this.m_LineHatchStyle;
			o.m_DashStyle				= this.m_DashStyle;
			o.m_StartCap				= this.m_StartCap;
			o.m_EndCap					= this.m_EndCap ;
			o.m_LineJoin				= this.m_LineJoin ;

			o.m_UseLineBrushAngle		= this.m_UseLineBrushAngle ;
			o.m_LineBrushAngle			= this.m_LineBrushAngle ;

			o.m_UseLineInterpolation	= this.m_UseLineInterpolation ;
			
			o.m_LineLinearGradientMode	= this.m_LineLinearGradientMode ;

			o.m_FillColor				= this.m_FillColor ;
			o.m_FillStyle				= this.m_FillStyle ;
			o.m_FillHatchStyle			= this.m_FillHatchStyle;
			o.m_FillGradientRepeats		= this.m_FillGradientRepeats ;


			o.m_useFillInterpolation	= this.m_useFillInterpolation;
			o.m_useFillBrushAngle		= this.m_useFillBrushAngle;
			o.m_FillBrushAngle			= this.m_FillBrushAngle;
			o.m_FillPathGradientMode	= this.m_FillPathGradientMode;

			o.m_UseLineGradient			= this.m_UseLineGradient;

			// Textures are copied only when the active style uses them. Otherwise the clone keeps
			// the texture given by its constructor.
			if ( this.LineStyle == LineStyle.TextureLine )
				o.LineTexture				= (Bitmap)this.LineTexture.Clone() ;

			if ( this.FillStyle == FillStyle.TextureFill )
				o.FillTexture				= (Bitmap)this.FillTexture.Clone();


			// New lists are created so that Move on the clone does not shift the original's
			// gradients. The elements are boxed value types, so copying the references is enough.
			o.PointList					= new ArrayList ();

			for(int i=0;i<PointList.Count;i++)
			{
				
				o.PointList.Add( PointList[i]) ;

			} // for

			o.LineGradientColorList		= new ArrayList ();

			for(int i=0;i<LineGradientColorList.Count;i++)
			{
				
				o.LineGradientColorList.Add( LineGradientColorList[i]) ;

			} // for

			o.LineGradientPointList		= new ArrayList ();

			for(int i=0;i<LineGradientPointList.Count;i++)
			{
				
				o.LineGradientPointList.Add( LineGradientPointList[i]) ;

			} // for

			o.FillGradientColorList		= new ArrayList ();

			for(int i=0;i<FillGradientColorList.Count;i++)
			{
				
				o.FillGradientColorList.Add( FillGradientColorList[i]) ;

			} // for

			o.FillGradientPointList		= new ArrayList ();

			for(int i=0;i<FillGradientPointList.Count;i++)
			{
				
				o.FillGradientPointList.Add( FillGradientPointList[i]) ;

			} // for

			return o;

			} // try
			catch ( Exception ex )
			{
				LoggingError("GraphicEllipse:Clone - " + ex.ToString());
				return null;
			} // catch

		} // Clone


		//-------------------------------
		/// <summary>
		/// Returns string with the name of the shape.
		/// </summary>
		/// <returns>string : the caption assigned to this object. ie the ClassName</returns>
		public override string ToString()
		{
			return "GraphicEllipse";

		} // ToString

		#region Serialization and Deserialization

		/// <summary>
		/// This constructor will allow the object to be retrieved from the Stream 
		/// in its previous state.
		/// This constructor is used in Deserialization of this EllipseGraphic
		/// object.
		/// </summary>
		/// <param name="info">SerializationInfo : used to retrieve the data from the stream</param>
		/// <param name="ctxt">StreamingContext : the transmission channel.</param>
		public GraphicEllipse ( SerializationInfo info , StreamingContext ctxt )
			: base( info , ctxt )
		{
			// The key must match the one written in GetObjectData. A missing key makes GetSingle
			// throw during deserialization.
			m_Angle		= info.GetSingle( "EllipseAngle" );
		} // GraphicEllipse

		/// <summary>
		/// This Method is used to serialize the object before sending it to stream.
		/// this method is called when an object of EllipseGraphic is Serialized.
		/// </summary>
		/// <param name="info">SErializationInfo : used to serialize the data and send it to the transmission stream.</param>
		/// <param name="ctxt">StreamingContext : the transmission channel.</param>
		public override void GetObjectData ( SerializationInfo info , StreamingContext ctxt )
		{
			base.GetObjectData ( info , ctxt );
			// The base class writes its data first. The key must stay identical to the one read
			// back in the deserialization constructor.
			info.AddValue ( "EllipseAngle" , m_Angle ) ;
			
		} // GetObjectData

		#endregion Serialization and Deserialization


	} // EllipseGraphic

} // BrileTor.GraphicObjects
