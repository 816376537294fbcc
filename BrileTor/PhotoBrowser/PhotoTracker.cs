/*
 * Provides a horizontal photo slider. PhotoTracker is an outer panel that hosts one ClientArea,
 * passes document loading, selection and resizing on to it, and raises PhotoChanged with the
 * chosen index. ClientArea paints a background and a centre line onto an off-screen canvas, then a
 * scaled thumbnail of the current photo at an x position set by its index, labelled with its
 * one-based number. Dragging the thumbnail or clicking the left and right image buttons changes
 * the index. Each move reloads the thumbnail and repaints only the area covering the old and new
 * thumbnail squares. Intialize must run first, because every forwarding method goes through the
 * slider field it creates.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.SystemFramework;

namespace BrileTor.PhotoBrowser
{
	[System.CLSCompliant(true)]
	public class PhotoChangedArgs : System.EventArgs
	{
		private readonly int __index;

		public int Index 
		{
			get 
			{
				return __index;
			}
		}

		public PhotoChangedArgs(int index) 
		{
			__index = index;
		}
	}



	[System.CLSCompliant(true)]
	public class PhotoTracker : Panel
	{
		private int buttonSize;
		/// <summary>
		/// Backing delegate for PhotoChanged. The add and remove accessors are Synchronized, so
		/// subscriptions made at the same time on one instance run one after another.
		/// </summary>
		private PhotoChangedHandler h;
		private string errorMsg="";

		private ClientArea slider;

		public event PhotoChangedHandler PhotoChanged 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				h += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				h -= value;
			}
		}

		public int ButtonSize
		{
			get { return buttonSize;} 
			set {buttonSize=value;}
		}

		public string ErrorMsg
		{
			get 
			{
				// Reading clears the message, so each error is returned once and a second read
				// gives an empty string.
				string temp=errorMsg;
				errorMsg="";
				return temp;
			}
			set 
			{
				errorMsg=value;
			}
		}

		public PhotoTracker(int Width,int Height,int buttonSize1)
		{
			InitializeComponent();
			this.Size=new Size(Width,Height);
			buttonSize=buttonSize1;
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
		}

		/// <summary>
		/// Creates the ClientArea, adds it as a child and sizes it to fill this panel, then passes
		/// errorMsg by reference so that anything Initialize assigns to it can be read once through
		/// ErrorMsg. Any exception is logged and not rethrown.
		/// </summary>
		public void Intialize(int penWidth,Color penColor)
		{
			try 
			{
				slider= new ClientArea();
				this.Controls.Add(slider); 
				RecalcLayout();
				slider.Initialize(penWidth,penColor,Color.Silver,ref errorMsg);
			}
			catch(Exception e) 
			{
				LoggingError("PhotoTracker:Intialize - "+e.ToString());
			}
		}

	   

		/// <summary>
		/// Makes the slider cover this panel exactly. Callers run it after a size change and before
		/// slider.ResizeMe, which builds its canvas from the slider's new size.
		/// </summary>
		private void RecalcLayout() 
		{
			slider.Top = 0;
			slider.Left =0;
			slider.Width = this.Width; 
			slider.Height =this.Height;
		}


		/// <summary>
		/// Raises PhotoChanged only when there are subscribers. A handler exception is logged here,
		/// so it never reaches the ClientArea button and mouse code that calls this method.
		/// </summary>
		public virtual void OnPhotoChanged(int index) 
		{
			try 
			{
				if (h != null) 
				{
					PhotoChangedArgs manage = new PhotoChangedArgs(index);
					h(this, manage);
				}
			}
			catch(Exception e) 
			{
				LoggingError("PhotoTracker:OnPhotoChanged - "+e.ToString());
			}
		}

		
		public void LoadDocument(PhotoAlbumDocument photoDoc) 
	    {
			try 
			{
				slider.LoadDocument(photoDoc);
			}
			catch(Exception e) 
			{
				LoggingError("PhotoTracker:LoadDocument - "+e.ToString());
			}
		}

		public void SelectImage(int index) 
		{
			try 
			{
				slider.SelectImage(index);
			}
			catch(Exception e) 
			{
				LoggingError("PhotoTracker:SelectImage - "+e.ToString());
			}
		}

		/// <summary>
		/// The sender must be a Panel. This panel is fitted to the sender's client area, then the
		/// slider is laid out again and its canvas and thumbnail are rebuilt.
		/// </summary>
		private void SizeChangedEvent(Object sender,EventArgs e) 
		{
			//resize all items
			this.Size=new Size(((Panel)sender).ClientRectangle.Size.Width, ((Panel)sender).ClientRectangle.Size.Height);
			RecalcLayout();
			slider.ResizeMe();
			this.Invalidate(true);
		}

		/// <summary>
		/// Sets the new size, fits the slider to it and rebuilds its canvas and thumbnail.
		/// Invalidate(true) repaints the child controls as well.
		/// </summary>
		public void ResizeMe(int width,int height) 
		{
			try 
			{
				this.Size=new Size(width,height);
				this.Width=width;
				this.Height=height;
				RecalcLayout();
				slider.ResizeMe();
				this.Invalidate(true);
			}
			catch(Exception e) 
			{
				LoggingError("PhotoTracker:ResizeMe - "+e.ToString());
			}
		}

		


		protected override void Dispose(bool disposing)
		{
			if (disposing && slider != null)
			{
				slider.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion


		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
	}

	internal partial class ClientArea : Panel 
	{

		//pictures used for this control...
		private Bitmap thumbPic;
		/// <summary>
		/// Edge length of the square thumbnail box. ResizeMe sets it to the control height.
		/// </summary>
		private int thumbSize; 

		/// <summary>
		/// Top-left corner of the thumbnail on the canvas. Y stays 0, and X follows index times
		/// nImgStep, or the drag.
		/// </summary>
		private Point TLthumbPic;
	
		/// <summary>
		/// When this is null, OnPaint fills the canvas with bkgColor instead.
		/// </summary>
		private Bitmap backgroundPic;  //may not be set.
		/// <summary>
		/// Off-screen buffer that OnPaint draws into. It is recreated on each resize.
		/// </summary>
		private Bitmap canvasPic;

		private int penWidth;
		private Color penColor;
		private Color bkgColor;

		/// <summary>
		/// True from a mouse-down inside the thumbnail until the next mouse-up, and only then does
		/// OnMouseMove drag.
		/// </summary>
		private bool btnBown;
		/// <summary>
		/// Where the thumbnail was grabbed, relative to its corner, so the thumbnail does not jump
		/// under the cursor.
		/// </summary>
		private Size offs;

		private int nImgListIdx;
		/// <summary>
		/// Horizontal pixels between the positions of neighbouring photos.
		/// </summary>
		private int nImgStep;
		/// <summary>
		/// Photo count that guards navigation, dragging and thumbnail drawing whenever it is zero
		/// or less.
		/// </summary>
		private int photoCount;

		private void InitializeComponent()
		{
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ClientArea_MouseMove);
		}

		void ClientArea_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.Hand;
		}


		/// <summary>
		/// Frees the thumbnail, background and canvas bitmaps and clears the fields.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (thumbPic!=null) 
				{
					thumbPic.Dispose();
					thumbPic = null;
				}

				if (backgroundPic!=null) 
				{
					backgroundPic.Dispose();
					backgroundPic=null;
				}

				if (canvasPic!=null) 
				{
					canvasPic.Dispose();
					canvasPic=null;
				}
			}
			base.Dispose( disposing );
		}



		
		/// <summary>
		/// The sender must be an ImageButton. LEFT steps back, any other tag steps forward, and the
		/// index stops at 0 and at photoCount-1. For example, with nImgStep 40, going from index 2
		/// to 3 moves the thumbnail from x 80 to x 120 and repaints the union of the two squares.
		/// The parent must be a PhotoTracker, which is told the new index only if the thumbnail
		/// loaded.
		/// </summary>
		public void OnButtonClickEvent(Object sender, EventArgs e)
		{
			if (photoCount <=0) return;
			if (((ImageButton)sender).ButtonTag== BUTTON.LEFT )
			{
				if(nImgListIdx > 0)
				{
					nImgListIdx--;
					Point TLthumbPic2 = new Point(nImgListIdx*nImgStep,0);
					Rectangle dirty = CalcDirtyRect(thumbSize,thumbSize,TLthumbPic,TLthumbPic2);
					TLthumbPic = TLthumbPic2;

					if (LoadImg(nImgListIdx) )
					{
						this.Invalidate(dirty,false);
						((PhotoTracker)this.Parent).OnPhotoChanged(nImgListIdx);
					}

				}
			}
			else
			{
				if(nImgListIdx < photoCount-1)
				{
					nImgListIdx+=1;
					Point TLthumbPic2 = new Point(nImgListIdx*nImgStep,0);
					Rectangle dirty = CalcDirtyRect(thumbSize,thumbSize,TLthumbPic,TLthumbPic2);
					TLthumbPic = TLthumbPic2;

					if (LoadImg(nImgListIdx) )
					{
						this.Invalidate(dirty,false);
						((PhotoTracker)this.Parent).OnPhotoChanged(nImgListIdx);
					}

				}
			}
			
		}
	
		private PhotoAlbumDocument __photoDoc;

		public  PhotoAlbumDocument PhotoDoc
		{
			get
			{
				return __photoDoc;
			}
		}

		/// <summary>
		/// Reads the document's image count each time, unlike the photoCount field.
		/// </summary>
		public int PhotoCount
		{
			get
			{
				return __photoDoc.Images.Count;
			}
		}

		/// <summary>
		/// Jumps straight to the given index. The position and nImgListIdx change first, and only a
		/// successful LoadImg triggers a repaint. This method does not raise PhotoChanged.
		/// </summary>
		public void SelectImage(int index) 
		{
			try
			{
				if (photoCount<=0) return ;
				Point TLthumbPic2 = new Point(index*nImgStep,0);
				Rectangle dirty = CalcDirtyRect(thumbSize,thumbSize,TLthumbPic,TLthumbPic2);
				TLthumbPic = TLthumbPic2;
				nImgListIdx=index;
				if (LoadImg(index) ) 
				{
					this.Invalidate(dirty,false);
				}
			}
			catch(Exception e) 
			{
				LoggingError("ClientArea:SelectImage - "+e.ToString());
			}
		}

		/// <summary>
		/// Disposes the old thumbnail first, so after a false return thumbPic is null. Otherwise it
		/// draws the photo's Preview, rotated, into a new bitmap scaled to fit the thumbSize
		/// square.
		/// </summary>
		private bool LoadImg(int nIdx) 
		{ 
			try 
			{
				if (thumbPic!=null) 
				{
					thumbPic.Dispose();
					thumbPic = null;
				}


				if (__photoDoc !=null &&  __photoDoc.Images.Count > nIdx)
				{
					Bitmap image = __photoDoc.Images[nIdx].Preview;

					int rotation = __photoDoc.Images[nIdx].Rotation;

					SizeF originalsize = image.Size;
					// Keeps the aspect ratio. For example, thumbSize 60 and a 300x200 preview give
					// min(0.2, 0.3) = 0.2, so the thumbnail is 60x40.
					float scaleRatio = Math.Min(thumbSize / originalsize.Width, thumbSize / originalsize.Height);
					int newWidth = (int)(originalsize.Width * scaleRatio);
					int newHeight = (int)(originalsize.Height * scaleRatio);
					thumbPic = new Bitmap(newWidth, newHeight,image.PixelFormat);

					using (Graphics g = Graphics.FromImage(thumbPic))
					{
						Utils.DrawBitmap(g,image, new Rectangle(0,0, newWidth,newHeight), rotation);
					}
					
					return true;
	
				}
				return false;
			}
			catch(Exception e) 
			{
				LoggingError("ClientArea:LoadImg - "+e.ToString());
				return false;
			}
		}




		/// <summary>
		/// Builds the whole picture on canvasPic: the background, a horizontal centre line and,
		/// when there are photos, the thumbnail with its number. Then only the clip rectangle is
		/// copied to the screen.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) 
		{ 
			try 
			{
				SolidBrush BR = null;
				Graphics GR=System.Drawing.Graphics.FromImage(canvasPic); 


				GR.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				GR.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;  

				if (backgroundPic == null) 
				{
					BR= new SolidBrush(bkgColor);
					GR.FillRectangle(BR,0,0,canvasPic.Width,canvasPic.Height);
				}
				else
				{
					GR.DrawImage(backgroundPic,new Rectangle(0,0,canvasPic.Width,canvasPic.Height),0,0,backgroundPic.Width,backgroundPic.Height,GraphicsUnit.Pixel);
				}

				//draw Pen;
				Pen PN=new Pen(penColor,penWidth);
				GR.DrawLine(PN,new Point(0,canvasPic.Height/2),new Point(canvasPic.Width,canvasPic.Height/2));
				PN.Dispose();
 
				// BR exists only when the canvas was filled with a colour, so it is disposed only
				// in that case.
				if (backgroundPic == null) 
				{
					BR.Dispose();
				}

	        	string fontName = System.Windows.Forms.Control.DefaultFont.FontFamily.GetName(0);
	        	FontStyle fontStyle = FontStyle.Regular;
    		    int fontSize = 8;
				Font font = new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point);
				// Errors while drawing the thumbnail are swallowed and the font is disposed in
				// finally, so the background and line are still copied to the screen.
				try 
				{
					if (photoCount>0)
					{
						// Centres the thumbnail vertically in the band. For example, a 40-high
						// thumbnail in a 60-pixel band is drawn at y 10.
						GR.DrawImage(thumbPic,TLthumbPic.X,(thumbSize-thumbPic.Height)/2f,thumbPic.Width,thumbPic.Height);

						StringFormat format2 = new StringFormat();
						format2.Alignment = StringAlignment.Near;
						format2.FormatFlags=StringFormatFlags.NoWrap;
						format2.Trimming = StringTrimming.None;


						// The label is one-based, drawn in white on a highlight box sized to the
						// text at the thumbnail's top-left corner.
						int value=nImgListIdx+1;
						using (SolidBrush BrushHighlighted = new SolidBrush(Color.FromArgb(255,System.Drawing.SystemColors.Highlight)))
						{
							SizeF size2 = GR.MeasureString(value.ToString(),font,TLthumbPic,format2);
							RectangleF rect = new RectangleF(TLthumbPic,size2);
							GR.FillRectangle(BrushHighlighted ,rect);
						}

						using (SolidBrush Brush = new SolidBrush(Color.White))
						{
							GR.DrawString(value.ToString(),font, Brush, new Rectangle(TLthumbPic, new Size(thumbSize,thumbSize)),format2);
						}
					}
				}
				catch(Exception)
				{
				}

				finally
				{
					if (font!=null) font.Dispose();
				}

	

				GraphicsUnit units = GraphicsUnit.Pixel;
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bicubic;
				e.Graphics.DrawImage(canvasPic, e.ClipRectangle ,e.ClipRectangle, units);
				GR.Dispose(); 
			}
			catch(Exception e1) 
			{
				LoggingError("ClientArea:OnPaint - "+e1.ToString());
			}
		}

		/// <summary>
		/// Recreates the canvas, makes the thumbnail box as tall as the control and spreads the
		/// photos over the width minus half a box. For example, width 500, height 60 and 10 photos
		/// give a step of (500-30)/10 = 47, so index 9 sits at x 423. The thumbnail is then
		/// reloaded at the new size.
		/// </summary>
		public void ResizeMe()
		{
			try 
			{
				if (canvasPic != null) canvasPic.Dispose();
				canvasPic = new Bitmap(this.Size.Width, this.Size.Height);
				thumbSize=this.Size.Height;
				if(photoCount>0) nImgStep=(Size.Width-thumbSize/2)/photoCount;

				LoadImg(nImgListIdx);
			}
			catch(Exception e) 
			{
				LoggingError("ClientArea:ResizeMe - "+e.ToString());
			}
		}


		/// <summary>
		/// Rebuilds the canvas and the step but keeps thumbSize and the current thumbnail, leaving
		/// those to ResizeMe.
		/// </summary>
		protected override void OnResize (System.EventArgs e) 
		{
			try 
			{
				if (canvasPic != null) canvasPic.Dispose();
				canvasPic = new Bitmap(this.Size.Width, this.Size.Height);
				if(photoCount>0) nImgStep=(Size.Width-thumbSize/2)/photoCount;
				base.OnResize(e);
			}
			catch(Exception e1) 
			{
				LoggingError("ClientArea:OnResize - "+e1.ToString());
			}
		}  
   


		/// <summary>
		/// Starts a drag only when the press lands inside the thumbnail square, and records the
		/// grab offset.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) 
		{
			try 
			{
				if(photoCount>0) 
				{
					Point P = new Point(e.X,e.Y);
					Size S = new Size(thumbSize,thumbSize); 
					Rectangle rect=new Rectangle(TLthumbPic,S);
					if(rect.Contains(P)) 
					{
						btnBown=true;
						offs.Width=e.X-TLthumbPic.X;
						offs.Height=e.Y-TLthumbPic.Y;

						this.Cursor = System.Windows.Forms.Cursors.Hand;
					}
				}
				base.OnMouseDown(e);
			}
			catch(Exception e1) 
			{
				LoggingError("ClientArea:OnMouseDown - "+e1.ToString());
			}
		}

		/// <summary>
		/// Ends any drag and, whenever photos exist, reports the current index to the parent
		/// PhotoTracker, even if no drag took place.
		/// </summary>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) 
		{
			try 
			{
				btnBown=false;
				this.Cursor = System.Windows.Forms.Cursors.Default;
				if(photoCount>0) ((PhotoTracker)this.Parent).OnPhotoChanged(nImgListIdx);
				base.OnMouseUp(e);
			}
			catch(Exception e1) 
			{
				LoggingError("ClientArea:OnMouseUp - "+e1.ToString());
			}
		}
	

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) 
		{
			try 
			{
				if(btnBown)
				{
					Rectangle dirty;
					// Dragging past the left edge snaps to index 0 at x 0, and repaints from the
					// origin to the far corner of the old square.
					if (e.X-offs.Width <= 0)
					{
						nImgListIdx=0;
						dirty = new Rectangle(new Point(0,0),new Size( TLthumbPic.X+thumbSize, TLthumbPic.Y+thumbSize));
						TLthumbPic.X=0;
						TLthumbPic.Y=0;
					}
					else
					{
						// Moves that would push the square past the right edge are ignored.
						if (e.X-offs.Width+thumbSize> this.Width ) return;
						// The index is the cursor x divided by the step, capped at the last photo.
						// For example, step 47 and x 200 give index 4. With a zero step, x is
						// scaled by photoCount over the usable width, which is kept at least 1.
						nImgListIdx=Math.Min(photoCount-1, nImgStep>0 ? e.X/nImgStep : e.X*photoCount/Math.Max(1,Size.Width-thumbSize/2));

						Point TLthumbPic2 = new Point(e.X,e.Y);
						// Only X follows the cursor, and Y stays 0.
						Point TLthumbPic3 = new Point( TLthumbPic2.X-offs.Width,0);

						dirty = CalcDirtyRect(thumbSize,thumbSize,TLthumbPic,TLthumbPic3);
						TLthumbPic = TLthumbPic3;
					}
					
					if (LoadImg(nImgListIdx) ) 
					{
						this.Invalidate(dirty,false);
					}
					
				}
				base.OnMouseMove(e);
			}
			catch(Exception e1) 
			{
				LoggingError("ClientArea:OnMouseMove - "+e1.ToString());
			}
		}

		/// <summary>
		/// Returns the smallest rectangle covering two squares of the same size. For example,
		/// 60-wide squares at x 80 and x 120 give x 80 and width 100.
		/// </summary>
		private Rectangle CalcDirtyRect(int pic_w, int pic_h, Point p1,Point p2)
		{
			Size S = new Size(pic_w,pic_h); 
			Rectangle rect1 = new Rectangle(p1,S);
			Rectangle rect2 = new Rectangle(p2,S);
			return Rectangle.Union(rect1,rect2);
		}

		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
	}
}
