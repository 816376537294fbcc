/*
 * Holds plain data for a photo strip. PhotoBoxItem pairs a bitmap with an image-list index and a
 * caption. PhotoBoxTab bundles a caption, an image list, an index, a public button and a ListView
 * that the constructor sets up in list mode, anchored on all four sides, at 200 by 384 pixels,
 * with the selection still shown when focus leaves.
 */
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace BrileTor.PhotoBrowser
{
	public class PhotoBoxItem
	{
		private Bitmap m_Photo;
		private int nImageIndex;
		private string Text;
		public PhotoBoxItem()
		{
		}
		public PhotoBoxItem(Bitmap photo)
		{
			m_Photo=photo;
		}
		public Bitmap Photo
		{
			set{m_Photo=value;}
			get{return (m_Photo);}
		}
		public int ImageIndex
		{
			set{nImageIndex=value;}
			get{return(nImageIndex);}
		}

		public string Caption
		{
			set{Text=value;}
			get{return(Text);}
		}


	}

	public class PhotoBoxTab
	{
		/// <summary>
		/// AddItem appends here in call order, and the same item can be added more than once.
		/// </summary>
		private ArrayList arrItems=new ArrayList();
		private ImageList IList;
		private string Text;
		private int imgIndex;
		private ListView List=new ListView();

		public Button button=new Button();
		public PhotoBoxTab()
		{
			List.Anchor=(AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top );
			List.BackColor=System.Drawing.SystemColors.Control;
			List.HideSelection=false;
			List.Name="List";
			List.Size=new System.Drawing.Size(200, 384);
			List.TabIndex=0;
			List.View=System.Windows.Forms.View.List;
		}

		public ListView ListV
		{
			get {return List;}
		}
		public void AddItem(PhotoBoxItem Item)
		{
			arrItems.Add(Item);
		}

		public ImageList ImgList
		{
			set {IList=value;}
			get {return(IList);}
		}

		public string Caption
		{
			set{Text=value;}
			get{return(Text);}
		}

		public int ImgIndex
		{
			set{imgIndex=value;}
			get{return(imgIndex);}
		}
	}
}
