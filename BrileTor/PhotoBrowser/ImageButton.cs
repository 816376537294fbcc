/*
 * A PictureBox that acts as a two-state button, showing the pressed bitmap on mouse down and the
 * normal one on mouse up. It swaps between two bitmaps supplied once at construction. Both bitmaps
 * are owned by the button and disposed with it.
 */
using System.Drawing ;
using System.Windows.Forms; 

namespace BrileTor.PhotoBrowser 
{
	internal class ImageButton : PictureBox
	{
		private Bitmap __pictureDown = null ;
        private Bitmap __picture =null ;
		int buttonTag=0;

        public Bitmap Picture
        {
            get
            {
                return __picture;
            }
            set
            {
                __picture = value;
            }
        }
        public Bitmap PictureDown
        {
            get 
			{
                return __pictureDown;
			}
			set 
			{
                __pictureDown = value;
			}
		}
		public int ButtonTag 
		{
			get 
			{
				return buttonTag ;
			}
			set 
			{
				buttonTag=value;
			}
		}

		
        /// <summary>
        /// The size is applied to the client area, and Zoom scales either bitmap to fit it while
        /// keeping its aspect ratio.
        /// </summary>
        public ImageButton(Bitmap picture,Bitmap pictureDown, int xSize, int ySize)
		{
            try 
			{
                __picture = picture;
                __pictureDown = pictureDown;
				this.SizeMode=PictureBoxSizeMode.Zoom;
				this.ClientSize =new Size(xSize,ySize);
                this.Image = picture;
				this.Visible=true;
			}
			catch 
			{
			}
		}

        protected override void OnMouseDown(MouseEventArgs e)
        {
			try
			{ 
                this.Image = __pictureDown;
			}
			catch 
			{
			}
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
			try
			{ 
                this.Image = __picture;
			}
			catch 
			{
			}
			base.OnMouseUp(e);
        }
        /// <summary>
        /// This also disposes the caller's bitmaps, so they must not be shared with other controls
        /// or used after the button is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) 
		{
			if (disposing)
			{
                if (__picture != null)
                { __picture.Dispose(); }
                if (__pictureDown != null)
                { __pictureDown.Dispose(); }
			}
			base.Dispose (disposing);
        }
	}
}
