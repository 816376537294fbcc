/*
 * A PictureBox button that reloads its image from a file path on every press and release. It uses
 * the pressed-state file on mouse down and the normal file on mouse up. Only the bitmap currently
 * shown is kept in the picture field, so each reload replaces and disposes the previous one.
 */
using System.Drawing ;
using System.Windows.Forms; 

namespace BrileTor.PhotoBrowser 
{
	internal class ImgButton : PictureBox
	{
		string pictureName=null ;
		string pictureDownName=null;
        private Bitmap picture=null ;
		int buttonTag=0;
		public string PictureName 
		{
			get 
			{
				return pictureName ;
			}
			set 
			{
				pictureName=value;
			}
		}
		public string PictureNameDown 
		{
			get 
			{
				return pictureDownName ;
			}
			set 
			{
				pictureDownName=value;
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

		
		public ImgButton(string PicName,string PicNameD,int xSize,int ySize)
		{
            try 
			{
				this.PictureName =PicName ;
				this.PictureNameDown =PicNameD ;

				this.SizeMode=PictureBoxSizeMode.Zoom;
				this.ClientSize =new Size(xSize,ySize);
                // Bitmap(string) opens the file at this path; a missing or unreadable file throws,
                // which the catch below absorbs, leaving Image unset.
                this.picture  = new Bitmap(pictureName);
                this.Image=picture; 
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
			    // The old bitmap is disposed once the new one is loaded so that repeated clicks do not
			    // pile up undisposed bitmaps.
			    Bitmap next = new Bitmap(pictureDownName);
                this.Image = next;
			    // picture is null only when the constructor's load failed, so the first press then
			    // has nothing to dispose.
			    if (picture!=null)
                { picture.Dispose( );}
                picture = next;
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
			    Bitmap next = new Bitmap(pictureName);
                this.Image = next;
			    if (picture!=null)
                { picture.Dispose( );}
                picture = next;
			}
			catch 
			{
			}
			base.OnMouseUp(e);
        }
	}
}
