using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

namespace BrileTor.GraphicObjects
{
	#region [GraphicImage class definition...]

	/// <summary>
	/// The GraphicImage class.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public class GraphicImage : GraphicObject
	{
		#region [Image definition related declaration...]
		private Bitmap m_Bitmap;
		private Bitmap m_CurrentBitmap = null;
		private float m_angle = 0;
		#endregion

		#region [Constructor - GraphicImage (default)]

		/// <summary>
		/// Initializes a new instance of the GraphicImage class.
		/// </summary>

		public GraphicImage() 
		{
			this.m_Caption = "Bitmap";
		}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="position">
		/// Object Position
		/// </param>
		/// <param name="size">
		/// Object Size
		/// </param>

		public GraphicImage(PointF position, SizeF size)
		{
			this.m_Caption = "Bitmap";
			this.m_IIndex = IMAGE_INDEX.II_IMAGE;
			this.Position = new RectangleF(position, size);
		}
		#endregion 

		#region [Constructor - GraphicImage (bitmap)]

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="bitmap">
		/// The image as bitmap
		/// </param>

		public GraphicImage(Bitmap bitmap)
		{
			this.m_Caption = "Bitmap";
			this.m_IIndex = IMAGE_INDEX.II_IMAGE;
			
			PointF position = new PointF(0, 0);
			// 32bppPArgb stores premultiplied alpha, which GDI+ draws faster than plain ARGB.
			this.m_Bitmap = new Bitmap(bitmap.Width , bitmap.Height , PixelFormat.Format32bppPArgb);
			SizeF size = new SizeF(bitmap.Width , bitmap.Height );
			this.Position = new RectangleF(position, size);

			using (Graphics g = Graphics.FromImage(this.m_Bitmap))
			{
				g.DrawImage(bitmap, 
					Rectangle.Ceiling(Position), 
					0, 0, 
					bitmap.Width , 
					bitmap.Height , 
					GraphicsUnit.Pixel);
			}

			this.IsDirty = false;
			// The working copy starts identical to m_Bitmap, so a later Regenerate or Rotate has a
			// source even before any fitting.
			this.m_CurrentBitmap = (Bitmap) this.m_Bitmap.Clone() ;
		}


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="bitmap">
		/// The image as bitmap
		/// </param>

		public GraphicImage(Bitmap bitmap , SizeF size)
		{
			this.m_Caption = "Bitmap";
			this.m_IIndex = IMAGE_INDEX.II_IMAGE;

			PointF position = new PointF (0, 0);
			this.m_Bitmap = new Bitmap((int) size.Width , (int) size.Height , PixelFormat.Format32bppPArgb);

			using (Graphics g = Graphics.FromImage(this.m_Bitmap))
			{
				g.DrawImage(bitmap, 
							new Rectangle (new Point (0, 0), 
										new Size (this.m_Bitmap.Width , this.m_Bitmap.Height)), 
										0, 0, 
										bitmap.Width , 
										bitmap.Height , 
										GraphicsUnit.Pixel);
			}

			this.IsDirty = false;
			this.Position = new RectangleF (position, size);
			this.m_CurrentBitmap = (Bitmap) this.m_Bitmap.Clone();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="bitmap">
		/// The image as bitmap
		/// </param>

		public GraphicImage(Bitmap bitmap , RectangleF frame , bool bBestFit , bool bCropToFit)
		{
			this.m_Caption = "Bitmap";
			this.m_IIndex = IMAGE_INDEX.II_IMAGE;

		
			// The frame size is truncated to whole pixels, so a 100.7-wide frame gives a 100-pixel
			// bitmap.
			this.m_Bitmap = new Bitmap((int) frame.Size.Width, (int) frame.Size.Height , PixelFormat.Format32bppPArgb);
			RectangleF rect = new RectangleF (new PointF(0, 0), frame.Size);

			// Cloned because RotateFlip below changes the bitmap in place, and the caller's bitmap
			// should not be changed.
			this.m_CurrentBitmap = (Bitmap) bitmap.Clone();

			// then set object's frame to its frame
			this.Position = frame;

			// next, check for for best fit options
			bool bRotateOK = false;

			// Best fit turns the source a quarter turn when its orientation (landscape or
			// portrait) differs from the frame's. A square image counts as portrait here.
			if (bBestFit == true)
			{

				// determine if the image is horizontal or vertical
				if (this.m_CurrentBitmap.Width > this.m_CurrentBitmap.Height)
				{

					// check if the frame is vertical, then rotate the image by 90 degrees
					if (this.Position.Height > this.Position.Width)
					{
						bRotateOK = true;
					}
				}// else the image is vertical, check if the frame is horizontal then rotate the image by 90 degrees
				else if (this.Position.Width > this.Position.Height)
				{
					bRotateOK = true;
				}

				// rotate the image by 90 degrees if neede 
				if (bRotateOK == true)
				{
					this.m_CurrentBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
				}
			}
            

			// copy the image to frame rot image
			Graphics g = Graphics.FromImage(this.m_Bitmap);

			try
			{
				// now determine whether to crop to fit
				if (bCropToFit == true)
				{
					//we crop to fit, determine the center part of image then expand it to the frame

					//obtain the image size
					SizeF imgSize = (SizeF) this.m_CurrentBitmap.Size;

					// determine cropping factor as used for both dimensions
					float   cropFactor = Math.Min(imgSize.Width / this.Position.Width , 
						imgSize.Height / this.Position.Height);

					//creates the actual destination rectangle							
					RectangleF rectDest = new RectangleF(0, 0, this.Position.Width * cropFactor, this.Position.Height * cropFactor);

					//center rectDest in image
					rectDest.X = (imgSize.Width - rectDest.Width)/2;
					rectDest.Y = (imgSize.Height - rectDest.Height)/2;

					//then draws the image using the destination rect to do the actual cropping
					g.DrawImage (this.m_CurrentBitmap, rect, rectDest, GraphicsUnit.Pixel);

				}
				else
				{
					//doesn't crop to fit, just draw the image							
					g.DrawImage(this.m_CurrentBitmap ,
							Rectangle.Ceiling(rect), 0, 0, 
							this.m_CurrentBitmap.Width, 
							this.m_CurrentBitmap.Height, 
							GraphicsUnit.Pixel);
				}				
			}
			finally
			{
				if (g != null)
					g.Dispose();
			}

			this.IsDirty = false;

			// check if the image is rotated
			if (bRotateOK == true)
			{
				// rotate the image back 
				this.m_CurrentBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}
		}

		/// <summary>
		/// Constructor (file name without bitmap object)
		/// </summary>
		/// <param name="fileName">
		/// The image file name
		/// </param>
		/// <param name="bUseIcm">
		/// Use color management
		/// </param>

		public GraphicImage(string fileName, SizeF size, bool bUseIcm)
		{
			this.m_Caption = "Bitmap";
			this.m_IIndex = IMAGE_INDEX.II_IMAGE;

			PointF position = new PointF(0, 0);
			this.Position = new RectangleF(position, size);

			Bitmap bmpOrg = new Bitmap(fileName, bUseIcm);
				
			// An animated image is cloned rather than redrawn, because drawing into a new bitmap
			// would keep only the current frame.
			if (ImageAnimator.CanAnimate(bmpOrg))
			{
				this.m_Bitmap = (Bitmap) bmpOrg.Clone();
			}
			else
			{
				// The file's pixels are stretched into a bitmap of the requested size, not copied
				// at their own size.
				this.m_Bitmap = new Bitmap((int) size.Width , (int) size.Height , PixelFormat.Format32bppPArgb);

				using (Graphics g = Graphics.FromImage (this.m_Bitmap))
				{
					g.DrawImage (bmpOrg,
						Rectangle.Ceiling(Position),
						0, 0, 
						bmpOrg.Width, 
						bmpOrg.Height, 
						GraphicsUnit.Pixel);
				}
			}

			// A Bitmap made from a file keeps the file open until it is disposed. Disposing here
			// releases it after its pixels have been copied.
			bmpOrg.Dispose();

			this.IsDirty = false;			
			this.m_CurrentBitmap = (Bitmap) this.m_Bitmap.Clone() ;
		}

		/// <summary>
		/// Constructor (file name without bitmap object)
		/// </summary>
		/// <param name="fileName">
		/// The image file name
		/// </param>
		/// <param name="bUseIcm">
		/// Use color management
		/// </param>

		public GraphicImage(String fileName, bool bUseIcm)
		{
			this.m_Caption = "Bitmap";
			this.m_IIndex = IMAGE_INDEX.II_IMAGE;
			PointF position = new PointF(0, 0);

			SizeF size;
			Bitmap bmpOrg = new Bitmap(fileName, bUseIcm);
				
			if (ImageAnimator.CanAnimate(bmpOrg))
			{
				this.m_Bitmap = (Bitmap) bmpOrg.Clone();
			}
			else
			{
				this.m_Bitmap = new Bitmap(bmpOrg.Width, bmpOrg.Height, PixelFormat.Format32bppPArgb);

				using (Graphics g = Graphics.FromImage (this.m_Bitmap))
				{
					g.DrawImage (bmpOrg,
						new Rectangle (new Point (0, 0), new Size (this.m_Bitmap.Width , this.m_Bitmap.Height)),
						0, 0, 
						bmpOrg.Width, 
						bmpOrg.Height, 
						GraphicsUnit.Pixel);
				}
			}

			bmpOrg.Dispose();

			this.IsDirty = false;
			size = new SizeF ((float) this.m_Bitmap.Width , (float) this.m_Bitmap.Height );

			this.Position = new RectangleF(position, size);
			this.m_CurrentBitmap = (Bitmap) this.m_Bitmap.Clone() ;
		}

		/// <summary>
		/// Constructor (file name with image attributes)
		/// </summary>
		/// <param name="fileName">
		/// The image file name
		/// </param>
		/// <param name="bUseIcm">
		/// Use color management
		/// </param>
		/// <param name="attrbute">
		/// Image attributes to be applied to the image rendering
		/// </param>
		public GraphicImage(String fileName, bool bUseIcm, ImageAttributes attrbute)
		{
			this.m_Caption = "Bitmap";
			this.m_IIndex = IMAGE_INDEX.II_IMAGE;
			PointF position = new PointF(0, 0);
				
			Bitmap bmpOrg = new Bitmap(fileName, bUseIcm);
			// The size is taken before disposal because the source bitmap cannot be read once it
			// is disposed.
			SizeF size = new SizeF ((float) bmpOrg.Width , (float) bmpOrg.Height );
			RectangleF destRect = new RectangleF (position, size);

			if (ImageAnimator.CanAnimate(bmpOrg))
			{
				this.m_Bitmap = (Bitmap) bmpOrg.Clone();
			}
			else
			{
				this.m_Bitmap = new Bitmap(bmpOrg.Width, bmpOrg.Height, PixelFormat.Format32bppPArgb);

				using (Graphics g = Graphics.FromImage (this.m_Bitmap))
				{
					// The image attributes, such as a colour matrix, are applied once while
					// copying. Later draws use the changed pixels.
					g.DrawImage (bmpOrg, 
						Rectangle.Ceiling(destRect), 
						0f, 0f, 
						(float) bmpOrg.Width , 
						(float) bmpOrg.Height , 
						GraphicsUnit.Pixel, 
						attrbute);
				}
			}

			bmpOrg.Dispose();

			this.IsDirty = false;

			this.Position = new RectangleF(position, size);
			
			this.m_CurrentBitmap = (Bitmap) this.m_Bitmap.Clone() ;
		}
		#endregion 

		#region [Constructor - GraphicImage <using filename and Icm options>]
		/// <summary>
		/// Always redraws into a 32bppPArgb bitmap, even for animated files. bConvert is not read.
		/// </summary>
		public GraphicImage(string fileName, bool bUseIcm, bool bConvert)
		{
			this.m_Caption = "Bitmap";
			this.m_IIndex = IMAGE_INDEX.II_IMAGE;
			PointF position = new PointF(0, 0);
			SizeF size;

			Bitmap bmpOrg = new Bitmap(fileName, bUseIcm);

			this.m_Bitmap = new Bitmap(bmpOrg.Width, bmpOrg.Height, PixelFormat.Format32bppPArgb);

			using (Graphics g = Graphics.FromImage (this.m_Bitmap))
			{
				g.DrawImage (bmpOrg, 
							new Rectangle (new Point (0, 0), 
										  new Size (this.m_Bitmap.Width , this.m_Bitmap.Height)), 
										  0, 0, 
										  bmpOrg.Width, 
										  bmpOrg.Height, 
										  GraphicsUnit.Pixel);

				// Disposing inside the using block is allowed because the Graphics object draws
				// into m_Bitmap, not into bmpOrg.
				bmpOrg.Dispose();
			}
			this.IsDirty = false;

			size = new SizeF ((float) this.m_Bitmap.Width , (float) this.m_Bitmap.Height );
			this.Position = new RectangleF(position, size);
			this.m_CurrentBitmap = (Bitmap) this.m_Bitmap.Clone();


		}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="fileName">
		/// The imagge file name
		/// </param>
		/// <param name="position">
		/// The position of the object
		/// </param>
		/// <param name="size">
		/// The size of the object
		/// </param>
		/// <param name="bUseIcm">
		/// Use color management
		/// </param>

		public GraphicImage(string fileName, PointF position, SizeF  size, bool bUseIcm)
		{
           
			this.m_Caption = "Bitmap";
			this.m_IIndex = IMAGE_INDEX.II_IMAGE;

			Bitmap bmpOrg = new Bitmap(fileName, bUseIcm);

			this.m_Bitmap = new Bitmap(bmpOrg.Width, bmpOrg.Height, PixelFormat.Format32bppPArgb);

			using (Graphics g = Graphics.FromImage (this.m_Bitmap))
			{
				g.DrawImage (bmpOrg, 
					new Rectangle (new Point(0,0),
								   new Size (this.m_Bitmap.Width, this.m_Bitmap.Height)),
								   0, 0, 
								   bmpOrg.Width, 
								   bmpOrg.Height,
								   GraphicsUnit.Pixel);

				bmpOrg.Dispose();
			}
			this.IsDirty = false;

			// The stored bitmap keeps the file's pixel size while Position uses the given size.
			// Draw(Graphics) scales the bitmap to Position.
			this.Position = new RectangleF(position, size);
			this.m_CurrentBitmap = (Bitmap) this.m_Bitmap.Clone();

		}
		#endregion 

		#region [Dispose]

		/// <summary>
		/// Closes down any resources associated with this instance
		/// </summary>

		public override void Dispose()
		{		
            
			// release the bitmaps
			if (this.m_Bitmap != null)
				this.m_Bitmap.Dispose();

			if (this.m_CurrentBitmap != null)
				this.m_CurrentBitmap.Dispose();

			base.Dispose ();

			// Both bitmaps are already released, so the finalizer does not need to run.
			GC.SuppressFinalize(this);
		}
		#endregion

		#region [Regenerate]

		/// <summary>
		/// Recreates everything that could have been cached
		/// </summary>
		/// <param name="frame">
		/// Object Frame
		/// </param>
		/// <param name="bBestFit">
		/// Best fit options
		/// </param>
		/// <param name="bCropToFit">
		/// Crop to fit options
		/// </param>
		
		public override void Regenerate(RectangleF frame , bool bBestFit , bool bCropToFit)
		{
			// check if there is existing bitmap
			if (this.m_Bitmap != null)
				this.m_Bitmap.Dispose();

			
			this.m_Bitmap = new Bitmap((int) frame.Size.Width, (int) frame.Size.Height, PixelFormat.Format32bppPArgb);


			this.Position = frame;
			RectangleF rect = new RectangleF (new PointF(0, 0), frame.Size);


			// next, check for for best fit options
			bool bRotateOK = false;

			if (bBestFit == true)
			{

				// determine if the image is horizontal or vertical
				if (this.m_CurrentBitmap.Width > this.m_CurrentBitmap.Height)
				{

					// check if the frame is vertical, then rotate the image by 90 degrees
					if (this.Position.Height > this.Position.Width)
					{
						bRotateOK = true;
					}
				}// else the image is vertical, check if the frame is horizontal then rotate the image by 90 degrees
				else if (this.Position.Width > this.Position.Height)
				{
					bRotateOK = true;
				}

				// rotate the image by 90 degrees if neede 
				if (bRotateOK == true)
				{
					this.m_CurrentBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
				}
			}
            

			// copy the image to frame rot image
			Graphics g = Graphics.FromImage(this.m_Bitmap);

			try
			{
				// now determine whether to crop to fit
				if (bCropToFit == true)
				{
					//we crop to fit, determine the center part of image then expand it to the frame

					//obtain the image size
					SizeF imgSize = (SizeF) this.m_CurrentBitmap.Size;

					// determine cropping factor as used for both dimensions
					float   cropFactor = Math.Min(imgSize.Width / this.Position.Width , 
					imgSize.Height / this.Position.Height);

					//creates the actual destination rectangle							
					RectangleF rectDest = new RectangleF(0, 0, this.Position.Width * cropFactor, this.Position.Height * cropFactor);

					//center rectDest in image
					rectDest.X = (imgSize.Width - rectDest.Width)/2;
					rectDest.Y = (imgSize.Height - rectDest.Height)/2;

					//then draws the image using the destination rect to do the actual cropping
					g.DrawImage (this.m_CurrentBitmap, rect, rectDest, GraphicsUnit.Pixel);
				}
				else
				{
					//doesn't crop to fit, just draw the image							
					g.DrawImage(this.m_CurrentBitmap ,
						Rectangle.Ceiling(rect), 0, 0, 
						this.m_CurrentBitmap.Width, 
						this.m_CurrentBitmap.Height, 
						GraphicsUnit.Pixel);
				}				
			}
			finally
			{
				if (g != null)
					g.Dispose();
			}

			this.IsDirty = false;

			// check if the image is rotated
			if (bRotateOK == true)
			{
				// rotate the image back 
				this.m_CurrentBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}
		}

		#endregion

		#region [Resize]

		/// <summary>
		/// Resize handling
		/// </summary>
		/// <param name="deltaX">
		/// The horizontal factor to resize
		/// </param>
		/// <param name="deltaY">
		/// The vertical factor to resize
		/// </param>
		/// <param name="enRBorder">
		/// The resize border index
		/// </param>

		public override void Resize(float deltaX, float deltaY, RESIZE_BORDER enRBorder)
		{
			try
			{
				// determine the amount
				RESIZE_BORDER rBorder = enRBorder;

				switch (rBorder)
				{
					// Dragging a top or left handle moves the origin by the delta and shrinks the
					// size by the same amount, so the opposite edge stays put. For example, deltaX
					// 10 gives X + 10 and Width - 10.
					case RESIZE_BORDER.RB_TOPLEFT:
						m_Position.X += deltaX;
						m_Position.Y += deltaY;
						m_Position.Width  -= deltaX;
						m_Position.Height -= deltaY;
						break;

					case RESIZE_BORDER.RB_TOPCENTER:
						m_Position.Y += deltaY;
						m_Position.Height -= deltaY;
						break;

					case RESIZE_BORDER.RB_TOPRIGHT:
						m_Position.Y += deltaY;
						m_Position.Width += deltaX ;
						m_Position.Height -= deltaY;
						break;

					case RESIZE_BORDER.RB_RIGHTCENTER:
						m_Position.Width += deltaX ;
						break;

					case RESIZE_BORDER.RB_BOTTOMRIGHT:
						m_Position.Width += deltaX ;
						m_Position.Height += deltaY ;
						break;

					case RESIZE_BORDER.RB_BOTTOMCENTER:
						m_Position.Height += deltaY;
						break;

					case RESIZE_BORDER.RB_BOTTOMLEFT:
						m_Position.X += deltaX;
						m_Position.Width  -= deltaX;
						m_Position.Height += deltaY;
						break;

					case RESIZE_BORDER.RB_LEFTCENTER:
						m_Position.X += deltaX;
						m_Position.Width  -= deltaX;
						break;
					default: break;

				}
			}
			catch (Exception excErr) {LoggingError("GraphicImage:Resize - " + excErr.ToString());}
		}
		#endregion

		#region [Move handling]

		/// <summary>
		/// Moves the object
		/// </summary>
		/// <param name="deltaX">
		/// The horizontal move factor
		/// </param>
		/// <param name="deltaY">
		/// The vertical move fator
		/// </param>

		public override void Move(float deltaX, float deltaY)
		{
			try
			{
				// move the object
				m_Position.X += deltaX;
				m_Position.Y += deltaY;
			}
			catch (Exception excErr) {LoggingError("GraphicImage:Move - " + excErr.ToString());}
		}

		#endregion

		#region [Rotate handling]

		/// <summary>
		/// Rotate (Version 1) 
		/// </summary>
		/// <param name="angle">
		/// The rotation angle
		/// </param>
		/// <param name="center">
		/// The rotation center point
		/// </param>

		public override void Rotate(float angle, PointF center)
		{
			try
			{

				// The angle accumulates across calls. Only one full turn is subtracted, and
				// negative totals are left as they are.
				m_angle = m_angle + angle;
				if (m_angle > 360)
				{
					m_angle -= 360;
				}

				// The rotation is computed from the unrotated working copy, so each call turns
				// the original image by the total angle.
				if (this.m_CurrentBitmap == null)
					this.m_CurrentBitmap = (Bitmap) m_Bitmap.Clone();

				// release the bitmap
				if (m_Bitmap != null) 
					m_Bitmap.Dispose();

				// generate a new image
				m_Bitmap = RotateImage(m_CurrentBitmap, m_angle);
			}
			catch (Exception excErr) 
			{ LoggingError("GraphicImage:Rotate - " + excErr.ToString());}
			finally 
			{
				// The working copy is kept as the unrotated source for later rotations and
				// Regenerate.
			}
		}

		/// <summary>
		/// Rotate (Version 2) 
		/// </summary>
		/// <param name="angle">
		/// The rotation angle
		/// </param>

		public override void Rotate(float angle)
		{
			try
			{
				// Unlike Rotate(angle, center), this sets an absolute angle. For example, 450
				// becomes 90.
				m_angle = angle;
				if (m_angle > 360)
					m_angle = m_angle % 360;

				PointF center = new PointF (this.X + this.Width/2 , this.Y + this.Height/2);
					
				
				if (this.m_CurrentBitmap == null)
					this.m_CurrentBitmap = (Bitmap) m_Bitmap.Clone();

				// release the bitmap
				if (m_Bitmap != null) m_Bitmap.Dispose();

				//  generate a new image
				m_Bitmap = RotateImage(m_CurrentBitmap, m_angle);

				// perform rotation
				Matrix m = new Matrix();
				// The position rectangle is turned about its own centre, and Position becomes the
				// box that bounds the turned corners.
				m.RotateAt(angle, center);

				PointF[] pts = RectangleToPointArray(this.Position);
				m.TransformPoints(pts);

				Position = CalculateRectangle(pts, false);
				m.Dispose();
			}
			catch (Exception excErr) {LoggingError("GraphicImage:Rotate2 - " + excErr.ToString());}
			finally 
			{
				// The working copy is kept as the unrotated source.
			}
		}


		/// <summary>
		/// Rotate90Degrees 
		/// </summary>

		public override void Rotate90Degrees()
		{
			// Define rotation angle:
			this.Rotation = this.Rotation+90;
			// 360 itself is kept. Only values above it wrap, so 370 becomes 10.
			if(this.Rotation>360)
				this.Rotation = this.Rotation%360;
		}
		#endregion 

		#region [Crop Image]

		/// <summary>
		/// Cuts the bitmap down to the part under rect, given in page coordinates and clipped to
		/// the image. scale returns the bitmap pixels per page unit, so a point p of the page
		/// lies at (p - rect.Location) * scale in the cropped bitmap. With bSetPosition the
		/// image's Position becomes the cropped area, so it stays where it was on the page.
		/// </summary>
		public void Crop(Rectangle rect, bool bSetPosition, ref float scale)
		{
			try
			{
				RectangleF area = RectangleF.Intersect(rect, this.Position);
				if (area.IsEmpty || this.m_Bitmap == null)
					return;

				scale = this.m_Bitmap.Width / this.Position.Width;
				Rectangle src = Rectangle.Round(new RectangleF(
					(area.X - this.X) * scale, (area.Y - this.Y) * scale,
					area.Width * scale, area.Height * scale));
				src.Intersect(new Rectangle(0, 0, this.m_Bitmap.Width, this.m_Bitmap.Height));
				if (src.Width <= 0 || src.Height <= 0)
					return;

				Bitmap cropped = this.m_Bitmap.Clone(src, this.m_Bitmap.PixelFormat);
				this.m_Bitmap.Dispose();
				this.m_Bitmap = cropped;
				if (this.m_CurrentBitmap != null)
					this.m_CurrentBitmap.Dispose();
				this.m_CurrentBitmap = (Bitmap) cropped.Clone();

				if (bSetPosition)
					this.Position = area;
				this.IsDirty = true;
			}
			catch (Exception excErr) {LoggingError("GraphicImage:Crop - " + excErr.ToString());}
		}
		#endregion

		#region [Resize Image]

		/// <summary>
		/// ResizeImage 
		/// </summary>
		/// <param name="scalex">
		/// X factor
		/// </param>
		/// <param name="scaley">
		/// Y factor
		/// </param>

		private void ResizeImage(float scalex, float scaley)
		{
			try
			{				
				// The casts truncate, so a 101-wide bitmap scaled by 0.5 becomes 50 pixels wide.
				int intWidth = (int) (this.m_Bitmap.Width * scalex);
				int intHeight = (int) (this.m_Bitmap.Height * scaley);
	            
				if (this.m_CurrentBitmap != null)
					this.m_CurrentBitmap.Dispose();

				this.m_CurrentBitmap = (Bitmap) this.m_Bitmap.Clone(); 

				if (this.m_Bitmap != null) 
					this.m_Bitmap.Dispose();

				// generate a new image
				// allocate a new bitmap accordingly
				this.m_Bitmap = new Bitmap(intWidth, intHeight);

				Rectangle rectWnd = new Rectangle (0, 0, intWidth, intHeight);

				// copy the image to the new bitmap
				Graphics g = Graphics.FromImage(this.m_Bitmap);
                
                try
                {                
                    // The source rectangle uses the new size, so when scaling up, the region read
                    // extends past the old bitmap's edge.
                    g.DrawImage (this.m_CurrentBitmap, rectWnd, 0, 0, intWidth, intHeight, GraphicsUnit.Pixel);                
                }
                finally
                {
                    if (g != null)
                       g.Dispose();
                }
			}
			catch (Exception excErr) {LoggingError("GraphicImage:ResizeImage - " + excErr.ToString());}
			finally 
			{
				if (this.m_CurrentBitmap != null)
					this.m_CurrentBitmap.Dispose();
			}
		}

		#endregion

		#region [Rotate Image]

		/// <summary>
		/// RotateImage 
		/// </summary>
		/// <param name="image">
		/// The image from which to get its rotated value
		/// </param>
		/// <param name="angle">
		/// The angle used for rotation
		/// </param>

		private Bitmap RotateImage (System.Drawing.Image image, float angle)
		{
			try
			{
				if (image == null)
				{
					throw new ArgumentNullException("image");
				}

				// Get Image Parameters;
				double width = image.Width;
				double height = image.Height;

				// Compute angle in radians;
				double fInRad = angle * Math.PI / 180.0f;

				//Normalize angle;
				double sangle = fInRad;
				// This loop only raises negative angles by full turns, so -90 becomes 270. It
				// never lowers angles above 2π.
				for(; sangle < 0.0f; )
				{                                        
					sangle += 2.0 * Math.PI;
				}

				//Compute the extents of the rotated edges;
				double topSpanX, topSpanY, sideSpanX, sideSpanY;
				// In the first and third quarter turns the image width forms the top edge. In the
				// other two the height does, so the spans swap their source side.
				if(((sangle >= 0.0f) && (sangle < 0.5f * Math.PI)) ||
					((sangle >= Math.PI) && (sangle < 1.5f * Math.PI)))
				{                                    
					topSpanX = Math.Abs(Math.Cos(sangle)) * width;
					topSpanY = Math.Abs(Math.Sin(sangle)) * width;
					sideSpanY = Math.Abs(Math.Cos(sangle)) * height;
					sideSpanX = Math.Abs(Math.Sin(sangle)) * height;
				}
				else
				{
					topSpanX = Math.Abs(Math.Sin(sangle)) * height;
					topSpanY = Math.Abs(Math.Cos(sangle)) * height;
					sideSpanY = Math.Abs(Math.Sin(sangle)) * width;
					sideSpanX = Math.Abs(Math.Cos(sangle)) * width;
				}

				//Compute new image size;
				double newWidth = topSpanX + sideSpanX;
				double newHeight = sideSpanY + topSpanY;

				// Check new image's size;
				int intWidth = (int) Math.Ceiling(newWidth);
				int intHeight = (int) Math.Ceiling(newHeight);

				// Create new Bitmap;
				Bitmap tmp = new Bitmap(intWidth, intHeight);

				// Create Graphics instance;
				using (Graphics g = Graphics.FromImage(tmp))
				{
					// Calculate coordinates;
					Point[] pts;

					// DrawImage with three points maps the source's upper-left, upper-right and
					// lower-left corners to these points. Each quarter turn puts those corners on
					// different edges of the new bitmap.
					if((sangle >= 0.0f) && (sangle < 0.5f * Math.PI))
					{
						pts = new Point[] { 
											  new Point((int) sideSpanX, 0), 
											  new Point(intWidth, (int) topSpanY), 
											  new Point(0, (int) sideSpanY), 
										  };
					}
					else if((sangle >= 0.5f * Math.PI) && (sangle < Math.PI))
					{
						pts = new Point[] { 
											  new Point(intWidth, (int) topSpanY),
											  new Point((int) topSpanX, intHeight), 
											  new Point((int) sideSpanX, 0), 
										  };
					}
					else if((sangle >= Math.PI) && (sangle < 1.5f * Math.PI))
					{
						pts = new Point[] { 
											  new Point((int) topSpanX, intHeight), 
											  new Point(0, (int) sideSpanY), 
											  new Point(intWidth, (int) topSpanY), 
										  };
					}
					else
					{
						pts = new Point[] { 
											  new Point(0, (int) sideSpanY), 
											  new Point((int) sideSpanX, 0), 
											  new Point((int) topSpanX, intHeight), 
										  };

					}

					g.DrawImage (image, pts);

				    
				}
	            
				// A bitmap that GDI+ creates and returns is not disposed here.
				return tmp;
			}
			catch (Exception excErr) 
			{
				LoggingError("GraphicImage:RotateImage - " + excErr.ToString());
				return null;
			}
		}

		#endregion

		#region [MakeWidthEqual]

		/// <summary>
		/// Make Width Equal Handling
		/// </summary>
		/// <param name="width">
		/// The target width
		/// </param>
		/// <param name="refPt">
		/// The xy reference of the object; used for resize
		/// </param>

		public override void MakeWidthEqual (float width, PointF refPt)
		{
			try
			{
				PointF pt = new PointF (refPt.X, this.Position.Y);
				// Scales the height by the same factor to keep the aspect ratio. For example,
				// 100x50 set to width 200 gives factor 2 and a height of 100.
				float factor = width / this.Position.Width ;

				// An unchanged width leaves Position alone, including its X.
				if (factor != 1)
				{
					float height = factor * this.Position.Height ;

					// generate a new rectangle
					this.Position = new RectangleF (pt , new SizeF (width, height));
				}
			}
			catch (Exception excErr) {LoggingError("GraphicImage:MakeWidthEqual - " + excErr.ToString());}
		}

		#endregion

		#region [MakeHeightEqual]

		/// <summary>
		/// Make Height Equal Handling
		/// </summary>
		/// <param name="height">
		/// The target height
		/// </param>
		/// <param name="refPt">
		/// The xy reference of the object; used for resize
		/// </param>

		public override void MakeHeightEqual (float height, PointF refPt)
		{
			try
			{
				PointF pt = new PointF (this.Position.X , refPt.Y);
				// Scales the width by the same factor to keep the aspect ratio, and moves Y to the
				// reference point.
				float factor = height / this.Position.Height ;

				if (factor != 1)
				{
					float width = factor * this.Position.Width ;

					// generate a new rectangle
					this.Position = new RectangleF (pt , new SizeF (width, height));
				}
			}
			catch (Exception excErr) {LoggingError("GraphicImage:MakeHeightEqual - " + excErr.ToString());}
		}

		#endregion

		#region [Draw handling]

		/// <summary>
		/// Draw handling
		/// </summary>
		/// <param name="g">
		/// Graphics for drawing
		/// </param>

		public override void Draw(Graphics g)
		{
			try
			{
				// apply a rotation
				GraphicsContainer graphic = g.BeginContainer();

				// get the transform
				System.Drawing.Drawing2D.Matrix matrix = g.Transform;

				// Append applies the turn after any existing page transform, about the object's
				// centre in the same coordinates as Position.
				if (this.m_Rotation != 0)
				{
					// rotate from the center using Append
					matrix.RotateAt(this.m_Rotation ,
						new PointF (X + Width/2 , Y + Height/2) ,
						System.Drawing.Drawing2D.MatrixOrder.Append);

					// insert the rotation to the graphics
					g.Transform = matrix;
				}

				if (this.m_Bitmap != null)
				{
					// The bitmap is stretched to Position, so its pixel size and the object's size
					// may differ.
					g.DrawImage(this.m_Bitmap , this.Position);
				}

				//  draw bounding box
				DrawBoundingBox(g);

				// restore graphics
				g.EndContainer(graphic);
			}
			catch (Exception excErr) {LoggingError("GraphicImage:Draw - " + excErr.ToString());}
		}

		/// <summary>
		/// Draw handling without x & y offset factors and Rotate Points
		/// </summary>
		/// <param name="g">
		/// Graphics for drawing
		/// </param>
		/// <param name="scale">
		/// The point scale factor
		/// </param>

		public override void Draw(Graphics g, PointF scale )
		{
			try
			{
				// Draws at the bitmap's own pixel size from the origin. scale is not read.
				g.DrawImage(this.m_Bitmap , 
							0 ,
							0 ,
							this.m_Bitmap.Width , 
							this.m_Bitmap.Height);
			}
			catch (Exception excErr) {LoggingError("GraphicImage:Draw2 - " + excErr.ToString());}
		}

		/// <summary>
		/// Draw handling 
		/// </summary>
		/// <param name="g">
		/// Graphics for drawing
		/// </param>

		public override void Draw(Graphics g , RectangleF rect)
		{
			try
			{
				g.DrawImage (this.m_Bitmap, rect);
			}
			catch (Exception excErr) {LoggingError("GraphicImage:Draw3 - " + excErr.ToString());}
		}

		/// <summary>
		/// Draw handling (Print out handling)
		/// </summary>
		/// <param name="g">
		/// Graphics for drawing
		/// </param>

		public override void Draw(Graphics g , System.Drawing.Point start)
		{
			try
			{
				// Used for printing. Draws at the bitmap's own pixel size from start, ignoring
				// Position and rotation.
				g.DrawImage(this.m_Bitmap , 
							start.X , 
							start.Y , 
							this.m_Bitmap.Width , 
							this.m_Bitmap.Height);
			}
			catch (Exception excErr) {LoggingError("GraphicImage:Draw4 - " + excErr.ToString());}
		}
		#endregion

		#region [Properties]
		// properties
		[Category("Image Property"), Description("Image Object - Image")]
		public Bitmap Bitmap
		{
			get {return m_Bitmap;}
			// Replaces the reference without disposing the previous bitmap. m_CurrentBitmap is
			// left unchanged.
			set {this.m_Bitmap = value;}
		}    
		#endregion

		#region [Clone definition...]

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>

		public override object Clone()
		{
			try
			{
				GraphicImage g = new GraphicImage();
				g.AutoSize = this.AutoSize;
				g.BoundingBoxColor = this.BoundingBoxColor;
				g.BoundingBoxDashStyle = this.BoundingBoxDashStyle;
				g.BoundingBoxLineWidth = this.BoundingBoxLineWidth;
				g.IsActive = this.IsActive;
				g.IsDirty = this.IsDirty;
				g.IsVisible = this.IsVisible;
				g.LineWidth = this.LineWidth;
				g.Position = this.Position;
				g.Rotation = this.Rotation;
                // A separate copy, so disposing either object does not affect the other's picture.
                // The clone also gets its own copy of the working bitmap.
                g.Bitmap = (Bitmap) this.m_Bitmap.Clone();
                g.m_CurrentBitmap = (Bitmap) (this.m_CurrentBitmap != null ? this.m_CurrentBitmap : this.m_Bitmap).Clone();
				return g;
			}
			catch (Exception excErr) {LoggingError("GraphicImage:Clone - " + excErr.ToString());}

			// Reached only after an exception has been logged.
			return null;
		}
		#endregion

		#region [Override to_string]

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>

		public override string ToString()
		{
			return "GraphicImage";
		}
		#endregion

		#region [Serializing & Deserializing]
		/// <summary>
		/// Initializes a new instance of the <see cref="GraphicImage"/> class
		/// that is serialized with the specified <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/>.</param>
		/// <param name="ctxt"><see cref="StreamingContext"/>.</param>

		public GraphicImage (SerializationInfo info, StreamingContext ctxt) : base (info, ctxt)
		{
			// The key must match the one written in GetObjectData. Only m_Bitmap is stored, so
			// m_CurrentBitmap is rebuilt from it after loading.
			this.m_Bitmap = (Bitmap)info.GetValue( "Bitmap", typeof(Bitmap) );
			if (this.m_Bitmap != null)
				this.m_CurrentBitmap = (Bitmap) this.m_Bitmap.Clone();


		}

		/// <summary>
		/// Obtains the data needed to serialize the target object.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/>.</param>
		/// <param name="ctxt"><see cref="StreamingContext"/>.</param>
		/// <remarks>You can use this method to evaluate the serialized information for a
		///  specific object.</remarks>

		public override void GetObjectData (SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData (info, ctxt);
			// Only the displayed bitmap is saved.
			info.AddValue("Bitmap", this.m_Bitmap);
		}		
		#endregion
	}

	#endregion

}
