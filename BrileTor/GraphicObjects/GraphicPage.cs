/*
 * Holds one page of a drawing as an ordered list of layers that are drawn from index 0 upward, so
 * later layers paint over earlier ones. Layer edits go through m_LayerList and most of them set
 * the dirty flag, while m_nActiveLayer is a plain index into that list and is separate from each
 * layer's own IsActive flag. The selected-object list and its bounding rectangle feed grouping,
 * ungrouping and the tracker's cursor hit tests. Most methods catch every exception, log it
 * through LoggingError and return null, false or nothing, so failures show up in the log rather
 * than at the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrileTor.GraphicObjects
{
	[Serializable()]
	[CLSCompliant(true)]
	public partial class GraphicPage : ICloneable, ISerializable, IDisposable
	{

		#region Member variables
		private PointF m_ScaleFactor = new PointF(1,1);
		/// <summary>
		/// The default page rectangle starts at the origin and is 1275 wide by 1650 high, the two
		/// products written inline.
		/// </summary>
		private RectangleF m_Position = new RectangleF(0.0f, 0.0f, 8.5f*150, 11.0f*150);
		// The layers of the document
		private int			m_nActiveLayer;
		private float		m_AspectRatio = 1.0f;
		private bool		m_bIsDirty    = false;
		private ArrayList	m_LayerList   = new ArrayList();
		private bool		m_CanAnimate = false;
		private Bitmap      m_AnimatorImage;
		private Image		m_ThumnailImage = null;
		/// <summary>
		/// Hit-tests points against m_SelectedRect to pick a cursor and a handle code for
		/// CursorCheck.
		/// </summary>
		private CRectTracker m_Tracker = new CRectTracker();
		protected ArrayList		m_SelectedObjectList = new ArrayList();	// Objects selected for editing
		protected Rectangle		m_SelectedRect = new Rectangle();
		private int m_PageNumber = 0;
		private bool m_bIsPrinting = false;
		#endregion
		#region Method
		public Object Clone()
		{
			try
			{
				// Deep copy of the layers, page geometry, scale, dirty flag and active index;
				// selection, page number, thumbnail and animation fields keep the defaults of a
				// new page.
				GraphicPage clone = new GraphicPage();
				clone.IsDirty = IsDirty;
				clone.ActiveLayerNumber = ActiveLayerNumber;
				clone.AspectRation = AspectRation;
				clone.Position = Position;
				clone.ScaleFactor = ScaleFactor;
				clone.Size = Size;
				clone.m_LayerList = new ArrayList();

				GraphicLayer cloneLayer = null;

				GraphicLayer layer = null;
				// Each layer is cloned in turn, and a layer whose Clone returns null is left out,
				// so the clone can hold fewer layers than the original.
				for (int i=0; i<this.LayerList.Count; ++i)
				{
					layer = (GraphicLayer)LayerList[i];
					cloneLayer   = (GraphicLayer)layer.Clone();
					if (cloneLayer != null)
						clone.m_LayerList.Add(cloneLayer);
				}			
				return clone;
			}
			catch(Exception err)	
			{	
				// Any exception while copying makes the whole clone fail and return null rather
				// than a partly built page.
				LoggingError("GraphicPage:Clone - " + err.ToString());			
				return null;
			}
		}

		public void AddLayer(GraphicLayer layer)
		{
			try
			{
				m_LayerList.Add(layer);
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:AddLayer - " + err.ToString());			
			}
		}

		public void RemoveLayer(int layerNumber)
		{
			try
			{
				// An out-of-range index throws inside RemoveAt, which is caught and logged,
				// leaving the list and dirty flag unchanged.
				m_LayerList.RemoveAt(layerNumber);
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:RemoveLayer - " + err.ToString());			
			}
		}

		public void InsertLayerBefore(GraphicLayer newLayer, GraphicLayer oldLayer)
		{
			try
			{
				// If oldLayer is not in the list, IndexOf gives -1 and Insert throws, so the catch
				// logs it and nothing is inserted.
				int nIndex = m_LayerList.IndexOf(oldLayer);
				m_LayerList.Insert(nIndex, newLayer);
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:InsertLayerBefore - " + err.ToString());			
			}
		}

		public void InsertLayerAfter(GraphicLayer newLayer, GraphicLayer oldLayer)
		{
			try
			{
				// If oldLayer is not found, IndexOf gives -1 and the insert lands at index 0, the
				// start of the list.
				int nIndex = m_LayerList.IndexOf(oldLayer);
				m_LayerList.Insert(nIndex+1, newLayer);
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:InsertLayerAfter - " + err.ToString());			
			}
		}

		public void InsertLayerAt(GraphicLayer newLayer, int index)
		{
			try
			{
				m_LayerList.Insert(index, newLayer);
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:InsertLayerAt - " + err.ToString());			
			}
		}

		public void InsertLayerAtBeginning(GraphicLayer newLayer)
		{
			try
			{
				m_LayerList.Insert(0, newLayer);
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:InsertLayerAtBeginning - " + err.ToString());			
			}
		}

		public void MoveLayerBack()
		{
			try
			{
				// Takes the active layer out and puts it back one slot lower, keeping the active
				// index on it; at index 0 the layer goes back where it was.
				GraphicLayer layer = GetLayerAt(m_nActiveLayer);
				m_LayerList.RemoveAt(m_nActiveLayer);
				if (m_nActiveLayer > 0)
					--m_nActiveLayer;
				m_LayerList.Insert(m_nActiveLayer, layer);
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:MoveLayerBack - " + err.ToString());			
			}
		}

		public void MoveLayerToBack()
		{
			try
			{
				GraphicLayer layer = GetLayerAt(m_nActiveLayer);
				m_LayerList.RemoveAt(m_nActiveLayer);
				// The moved layer becomes index 0, the bottom of the draw order, and stays the
				// active one.
				m_nActiveLayer = 0;
				m_LayerList.Insert(m_nActiveLayer, layer);
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:MoveLayerToBack - " + err.ToString());			
			}
		}

		public void MoveLayerToFront()
		{
			try
			{
				GraphicLayer layer = GetLayerAt(m_nActiveLayer);
				m_LayerList.RemoveAt(m_nActiveLayer);
				// Appending puts the layer last, so it draws on top; the active index follows it
				// to Count - 1.
				m_LayerList.Add(layer);
				m_nActiveLayer = m_LayerList.Count - 1;
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:MoveLayerToFront - " + err.ToString());			
			}
		}

		public void MoveLayerForward()
		{
			try
			{
				GraphicLayer layer = GetLayerAt(m_nActiveLayer);
				m_LayerList.RemoveAt(m_nActiveLayer);
				// After removal Count has dropped by one; with three layers and active 1, Count is
				// 2, the index becomes 2 and the layer goes to the end, while active 2 stays at 2
				// and is reinserted last.
				if (m_nActiveLayer < m_LayerList.Count)
					++m_nActiveLayer;
				m_LayerList.Insert(m_nActiveLayer, layer);
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:MoveLayerForward - " + err.ToString());			
			}
		}

		public void MoveLayerTo(int oldIndex, int newIndex)
		{
			try
			{
				// Moves the layer by index without touching m_nActiveLayer or the dirty flag, so
				// an active index that pointed at a shifted layer now names a different one.
				GraphicLayer layer = GetLayerAt(oldIndex);
				m_LayerList.RemoveAt(oldIndex);
				m_LayerList.Insert(newIndex, layer);
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:MoveLayerTo - " + err.ToString());			
			}
		}

		public GraphicLayer GetLayerAt(int index)
		{	
			GraphicLayer layer = null;
			try
			{				
				// Walks the list with an enumerator instead of indexing, so a negative or
				// too-large index just ends the loop and the method returns null without throwing.
				IEnumerator enumerator = m_LayerList.GetEnumerator();
				int count = 0;
				while(enumerator.MoveNext())
				{
					if (count++ == index)
					{
						layer = (GraphicLayer)enumerator.Current;
						break;
					}
				}	
			}			
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:GetLayerAt - " + err.ToString());			
			}
			return layer;
		}

		public GraphicLayer GetCurrentLayer()
		{
			try
			{
				// Picks the layer by m_nActiveLayer position, unlike GetActiveLayer, which looks
				// for the IsActive flag.
				GraphicLayer layer = GetLayerAt(m_nActiveLayer);
				return layer;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:GetCurrentLayer - " + err.ToString());			
				return null;
			}
			
		}

		public GraphicLayer GetActiveLayer()
		{
			try
			{
				// Returns the first layer whose IsActive flag is set, scanning from index 0, or
				// null when none is flagged or the list is empty.
				for (int i=0; i<this.m_LayerList.Count; ++i)
				{
					GraphicLayer layer = (GraphicLayer)m_LayerList[i];
					if (layer.IsActive)
					{
						return layer;
					}
				}
				return null;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:GetActiveLayer - " + err.ToString());			
				return null;
			}

		}

		public void InsertNewLayer(GraphicLayer layer, InsertMode layerPostition)
		{
			try
			{
				switch(layerPostition)
				{
					case InsertMode.FIRST:
						m_LayerList.Insert(0, layer);
						break;
					case InsertMode.BEFORE:
						// A negative active index falls back to inserting at the beginning; none
						// of these cases update m_nActiveLayer or the dirty flag.
						if (m_nActiveLayer >= 0)
						{
							m_LayerList.Insert(m_nActiveLayer, layer);
						}
						else
						{
							m_LayerList.Insert(0, layer);	
						}
						break;
					case InsertMode.AFTER:
						// With active index 1 the new layer goes to index 2, right above the
						// active one; an index past Count throws and is logged.
						m_LayerList.Insert(m_nActiveLayer+1, layer);
						break;
					case InsertMode.END:
						m_LayerList.Add(layer);
						break;
				}
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:InsertNewLayer - " + err.ToString());			
			}
		}
        
		/// <summary>
		/// Stops at the first layer that reports the object; an empty page gives false.
		/// </summary>
		public bool Contains(GraphicObject obj)
		{
			bool b = false;
			foreach (GraphicLayer layer in m_LayerList)
			{
				b = layer.Contains(obj);
				if (b)
					break;
			}
			return b;
		}

		public void Remove(GraphicObject obj)
		{
			try
			{
				bool b = false;
				// Removes the object only from the first layer that contains it.
				foreach (GraphicLayer layer in m_LayerList)
				{
					b = layer.Contains(obj);
					if (b)
					{
						layer.RemoveObject(obj);
						break;
					}
				}
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:Remove - " + err.ToString());			
			}
		}

		public void GroupingSelected()
		{
			try
			{
			
				
				// Works on the layer at m_nActiveLayer, not on the layer flagged IsActive.
				GraphicLayer layer = GetCurrentLayer();
				//一個group
				GraphicGroup group = new GraphicGroup();
				for (int i =0; i<SelectedObjects.Count; ++i)
				{
					GraphicObject objecttoadd = (GraphicObject)SelectedObjects[i];
					// Each selected object is cloned into the group with IsActive cleared and the
					// original is removed from the layer, so the group owns copies, not the
					// selected instances.
					GraphicObject cloned = (GraphicObject)objecttoadd.Clone();
					cloned.IsActive = false;
					group.AddObject(cloned);
					layer.RemoveObject(objecttoadd);			
					
				}
				// The selection is emptied and the group appended at the top of the layer; with
				// nothing selected an empty group is still added.
				SelectedObjects.Clear();
				
				layer.AddObject(group);			
				
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:GroupingSelected - " + err.ToString());
			}		
		}
		
		public void UngroupingSelected()
		{
			try
			{
				

				// Returns early in effect when no group is selected, leaving the layer untouched.
				if	( this.HasSelectedGroup() )
				{
			
					GraphicLayer layer = GetCurrentLayer();
					for (int i =0; i<SelectedObjects.Count; ++i)
					{
						GraphicObject objecttoadd = (GraphicObject)SelectedObjects[i];
						if	( IsGroupObject( objecttoadd ) )
						{
							GraphicGroup group = (GraphicGroup)objecttoadd;
							for	( int j=0; j<group.ChildCount; ++j )
							{
								GraphicObject	child = group.GetObjectAt(j);
								// Child clones are appended to the end of the layer, so ungrouped
								// objects end up above everything else; the selection list itself
								// is not changed.
								layer.AddObject( (GraphicObject)child.Clone());
							}
							layer.RemoveObject(objecttoadd);				
						}
					}
		
				
				}
				
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:UngroupingSelected - " + err.ToString());			
			}
		}

		private bool IsGroupObject(GraphicObject obj)
		{
			// Compares the runtime type's full name as a string, so only exact GraphicGroup
			// instances match and subclasses do not.
			if(obj.GetType().ToString() == "BrileTor.GraphicObjects.GraphicGroup")
				return true;
			return false;
		}
 
		
		public bool HasSelectedGroup()
		{	
			try
			{
				// Empty selection gives false; otherwise true as soon as one exact group object is
				// found.
				if (SelectedObjects.Count == 0)
					return false;
				for (int i =0; i<SelectedObjects.Count; ++i)
				{
					GraphicObject obj = (GraphicObject)SelectedObjects[i];
					if (IsGroupObject(obj))
						return true;
				}
			
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:HasSelectedGroup - " + err.ToString());			
			}

			return false;

		}

		public bool HasActiveLayer()
		{
			try
			{
				for (int i=0; i<this.LayerList.Count; ++i)
				{
					GraphicLayer layer = (GraphicLayer)LayerList[i];
					if (layer.IsActive)
					{
						return true;
					}
				}
				return false;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:HasActiveLayer - " + err.ToString());			
				return false;
			}
		}

		/// <summary>
		/// These type-specific checks scan all layers and are true only when a layer is both
		/// flagged IsActive and in the named mode.
		/// </summary>
		public bool HasActiveVectorLayer()
		{
			try
			{
				for (int i=0; i<this.LayerList.Count; ++i)
				{
					GraphicLayer layer = (GraphicLayer)LayerList[i];
					if (layer.IsActive && layer.LayerMode == LayerMode.VECTOR)
					{
						return true;
					}
				}
				return false;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:HasActiveVectorLayer - " + err.ToString());			
				return false;
			}
		}

		public bool HasActiveRasterLayer()
		{
			try
			{
				for (int i=0; i<this.LayerList.Count; ++i)
				{
					GraphicLayer layer = (GraphicLayer)LayerList[i];
					if (layer.IsActive && layer.LayerMode == LayerMode.RASTER)
					{
						return true;
					}
				}
				return false;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:HasActiveRasterLayer - " + err.ToString());			
				return false;
			}
		}

		public bool HasActiveFillLayer()
		{
			try
			{
				for (int i=0; i<this.LayerList.Count; ++i)
				{
					GraphicLayer layer = (GraphicLayer)LayerList[i];
					if (layer.IsActive && layer.LayerMode == LayerMode.FILL)
					{
						return true;
					}
				}
				return false;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:HasActiveFillLayer - " + err.ToString());			
				return false;
			}
		}

		public bool HasActiveMarkupLayer()
		{
			try
			{
				for (int i=0; i<this.LayerList.Count; ++i)
				{
					GraphicLayer layer = (GraphicLayer)LayerList[i];
					if (layer.IsActive && layer.LayerMode == LayerMode.MARKUP)
					{
						return true;
					}
				}
				return false;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:HasActiveMarkupLayer - " + err.ToString());			
				return false;
			}
		}

		public bool HasActiveFrameLayer()
		{
			try
			{
				for (int i=0; i<this.LayerList.Count; ++i)
				{
					GraphicLayer layer = (GraphicLayer)LayerList[i];
					if (layer.IsActive && layer.LayerMode == LayerMode.FRAME)
					{
						return true;
					}
				}
				return false;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:HasActiveFrameLayer - " + err.ToString());			
				return false;
			}
		}

		public bool HasActiveMaskLayer()
		{
			try
			{
				for (int i=0; i<this.LayerList.Count; ++i)
				{
					GraphicLayer layer = (GraphicLayer)LayerList[i];
					if (layer.IsActive && layer.LayerMode == LayerMode.MASK)
					{
						return true;
					}
				}
				return false;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:HasActiveMaskLayer - " + err.ToString());			
				return false;
			}
		}

		private string NextLayerName(string defaultName)
		{
			int index = 1;
			try
			{
				for (int i=0; i<this.LayerList.Count; ++i)
				{
					GraphicLayer layer = (GraphicLayer)LayerList[i];
					// Only layers in FILL mode whose title begins with the prefix are counted,
					// whatever prefix is passed; with two such "Color Fill " layers the result is
					// "Color Fill 3".
					if (layer.LayerMode == LayerMode.FILL && layer.Title.StartsWith(defaultName))
					{
						++index;
					}
				}

				return defaultName + index;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:NextLayerName - " + err.ToString());			
				return defaultName + index;
			}

		}

		public string NextSolidColorLayerName()
		{
			return NextLayerName("Color Fill ");
		}

		public string NextGradientLayerName()
		{
			return NextLayerName("Gradient Fill ");
		}

		public string NextPatternLayerName()
		{
			return NextLayerName("Pattern Fill ");
		}

		public string NextVectorLayerName()
		{
			return NextLayerName("Vector Layer ");
		}


		public Cursor CursorCheck(PointF point, ref int enResult, MOUSE_MODE mode)
		{
			// The float point is rounded to whole pixels before the tracker compares it with the
			// selection rectangle; enResult receives the tracker's handle code.
			return this.m_Tracker.CursorCheck(m_SelectedRect, Point.Round(point), ref enResult, mode);
		}

		public Cursor CursorCheck(PointF point, ref int enResult, MOUSE_MODE mode, bool bKeepAspectratio)
		{
			return this.m_Tracker.CursorCheck(m_SelectedRect, Point.Round(point), ref enResult, mode, bKeepAspectratio);
		}

		public void MakeAllWidthEqual(float width, PointF refPt)
		{
			try
			{
				GraphicObject	obj = null;

				// Applies to every object on every layer, not only to the selection.
				foreach (GraphicLayer layer in LayerList)
				{
					for (int i =0; i<layer.ObjectCount; ++i)
					{
						obj =  layer.GetObjectAt(i);
						obj.MakeWidthEqual(width, refPt);
					}
				}
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:MakeWidthEqual - " + err.ToString());			
			}
		}

		public void MakeAllHeightEqual(float height, PointF refPt)
		{
			try
			{
				GraphicObject	obj = null;

				foreach (GraphicLayer layer in LayerList)
				{
					for (int i =0; i<layer.ObjectCount; ++i)
					{
						obj =  layer.GetObjectAt(i);
						obj.MakeHeightEqual(height, refPt);
					}
				}
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:MakeAllHeightEqual - " + err.ToString());			
			}
		}
		public GraphicPage CropImage()
		{
			// Expects layer 0 to hold a GraphicImage as its first object and layer 1 to hold the
			// cutting shapes; fewer layers make the indexing throw, since this method has no
			// catch.
			GraphicLayer imagelayer	= (GraphicLayer)LayerList[0];
			GraphicLayer shapelayer	= (GraphicLayer)LayerList[1];

			// With no shapes there is nothing to cut, so a copy of the whole page is returned.
			if	( shapelayer.ObjectCount == 0 )
			{
				return (GraphicPage)this.Clone();
			}
			GraphicImage image = (GraphicImage)imagelayer.GetObjectAt(0);
			
			// Winding fill makes overlapping shapes merge into one filled region rather than
			// cancelling where they overlap.
			GraphicsPath path = new GraphicsPath(FillMode.Winding);

			for( int i=0; i<shapelayer.ObjectCount; i++ )
			{
				GraphicObject	obj = shapelayer.GetObjectAt(i);
				if	( obj != null )
					obj.AddToPath( ref path );
			}

			RectangleF rectclip		= path.GetBounds();
			float scale				= 1.0F;
			// Crops the image to the shapes' bounds rounded outward; Crop may change scale through
			// the ref parameter, and that value is used below to map the path onto the cropped
			// bitmap.
			image.Crop(Rectangle.Ceiling(rectclip), true, ref scale);

			Bitmap bmp = image.Bitmap;

			GraphicPage	newPage = new GraphicPage( 
				new PointF(0,0),
				new SizeF(bmp.Width, bmp.Height) 
			);
			
			Bitmap clippedBmp = 
				new Bitmap(bmp.Width, bmp.Height, bmp.PixelFormat);

			// Translate then appended Scale map page coordinates onto the cropped bitmap; with
			// bounds at (50,20) and scale 0.5, point (150,120) becomes (100,100) and then (50,50).
			Matrix mtx = new Matrix();
			mtx.Translate(-rectclip.X,-rectclip.Y);
			mtx.Scale(scale,scale, MatrixOrder.Append);

			path.Transform(mtx);

			using (Graphics g = Graphics.FromImage(clippedBmp))
			{				
				// Pixels outside the clip path stay white because the bitmap is cleared before the
				// clip is set.
				g.Clear(Color.White);
				g.SetClip(path);
				g.DrawImageUnscaled(bmp, 0, 0, bmp.Width, bmp.Height);
			}


			GraphicLayer	layer	= new GraphicLayer();
			GraphicImage newimage = new GraphicImage( clippedBmp );
			layer.AddObject( newimage );
			newPage.AddLayer( layer );
			return newPage;
		}

		public void	Draw(Graphics g, PointF scaleFactor)
		{			
			try
			{				
				PointF	totalScale = new PointF(1,1);
				// Caller scale and page scale multiply per axis; a caller scale of 2 on a page
				// scaled 0.5 draws at 1. Layer visibility is not checked on this path.
				totalScale.X  = scaleFactor.X  * m_ScaleFactor.X;
				totalScale.Y  = scaleFactor.Y  * m_ScaleFactor.Y;				
				foreach (GraphicLayer layer in m_LayerList)
				{		
					layer.Draw(g, totalScale);
				}
			}			
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:Draw - " + err.ToString());				
			}
		}

		public void Draw(Graphics g, RectangleF rect)
		{
			try
			{				
				foreach (GraphicLayer layer in m_LayerList)
				{		
					layer.Draw(g, rect);
				}
			}			
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:Draw2 - " + err.ToString());				
			}
		}
		
		public void DrawBorder(Graphics g)
		{
			try
			{

				RectangleF rect = this.Position;

				using(SolidBrush brs = new SolidBrush(Color.White))
				{
					// Paints the page area white, then grows the rectangle by 2 on every side so
					// the 2-pixel blue frame sits just outside the page.
					g.FillRectangle(brs, Rectangle.Ceiling(rect));
				}
				rect.Inflate(2, 2);
				using(Pen p = new Pen(Color.Blue, 2))
				{
					g.DrawRectangle(p, Rectangle.Ceiling(rect));
				}
				
			}			
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:DrawBorder - " + err.ToString());				
			}
		}
			
		public void Draw(Graphics g, bool bDrawSelect)
		{
			try
			{				
				
				foreach (GraphicLayer layer in m_LayerList)
				{
					if (layer.IsVisible)
					{
						// Only visible layers draw; FRAME layers are stretched to the page
						// rectangle, and bDrawSelect is passed through to the others.
						if (layer.LayerMode == LayerMode.FRAME)//Frames are always stretch to page size.
						{
							layer.Draw(g, this.Position);						
						}
						else
						{
							layer.Draw(g, bDrawSelect);
						}
					}

				}
			}			
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:Draw2 - " + err.ToString());				
			}
		}
		public void Draw(Graphics g)
		{
			try
			{				
				
				foreach (GraphicLayer layer in m_LayerList)
				{
					if (layer.IsVisible)
					{
						if (layer.LayerMode == LayerMode.FRAME)//Frames are always stretch to page size.
						{
							layer.Draw(g, this.Position);						
						}
						else
						{
							layer.Draw(g);
						}
					}

				}
			}			
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:Draw3 - " + err.ToString());				
			}
		}
		public void Draw(Graphics g, Point start)
		{
			try
			{				
				foreach (GraphicLayer layer in m_LayerList)
				{		
					layer.Draw(g, start);
				}
			}			
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:Draw4 - " + err.ToString());				
			}
		}
		#endregion
		#region Properties
		[Category("Position")]
		[Description("The position of the page")]
		public RectangleF Position
		{
			get
			{
				// Each property locks the page instance only for the single read or write of its
				// field.
				lock(this)
				{
					return m_Position;
				}
			}
			set
			{
				lock(this)
				{
					m_Position = value;
				}
			}
		}

		[Category("Position")]
		[ReadOnly(true)]
		[Description("The location of the page")]
		public PointF Location
		{
			get
			{
				lock(this)
				{
					return m_Position.Location;
				}
			}
			set
			{
				lock(this)
				{
					// Changes the Location inside the m_Position struct field in place, leaving
					// the size as it was.
					m_Position.Location = value;
				}
			}
		}

		[Category("Position")]
		[ReadOnly(true)]
		[Description("The size of the page")]
		public SizeF Size
		{
			get
			{
				lock(this)
				{
					return m_Position.Size;
				}
			}
			set
			{
				lock(this)
				{
					m_Position.Size = value;
				}
			}
		}

		[Category("Position")]
		[ReadOnly(true)]
		[Description("The X value of the page")]
		public float X
		{
			get
			{
				lock(this)
				{
					return m_Position.X;
				}
			}
			set
			{
				lock(this)
				{
					m_Position.X = value;
				}
			}
		}

		[Category("Position")]
		[ReadOnly(true)]
		[Description("The Y value of the page")]
		public float Y
		{
			get
			{
				lock(this)
				{
					return m_Position.Y;
				}
			}
			set
			{
				lock(this)
				{
					m_Position.Y = value;
				}
			}
		}
		
		[Category("Position")]
		[ReadOnly(true)]
		[Description("The width of the page")]
		public float Width
		{
			get
			{
				lock(this)
				{
					return m_Position.Width;
				}
			}
		}


		[Category("Position")]
		[ReadOnly(true)]
		[Description("The height of the page")]
		public float Height
		{
			get
			{
				lock(this)
				{
					return m_Position.Height;
				}
			}
		}

		public int PageNumber
		{
			get
			{
				return m_PageNumber;
			}
			set
			{
				m_PageNumber = value;
			}
		}

		public bool IsPrinting
		{
			get
			{
				lock(this)
				{
					return m_bIsPrinting;
				}
			}
			set
			{
				lock(this)
				{
					m_bIsPrinting = value;
				}
			}
		}


		[Category("Layer")]
		[ReadOnly(true)]
		[Description("The Layer count of the page")]
		public int LayerCount
		{
			get
			{
				lock(this)
				{
					return m_LayerList.Count;
				}
			}
		}

		[Category("Layer")]
		[Description("The Layer List of the page")]
		[ReadOnly(true)]
		public ArrayList LayerList
		{
			get
			{
				// Returns the live list without a lock, so callers that add or remove through it
				// skip the dirty flag.
				return this.m_LayerList;
			}
		}

		public System.Drawing.PointF ScaleFactor
		{
			get
			{
				lock(this)
				{
					return m_ScaleFactor;
				}
			}
			set
			{
				lock(this)
				{
					m_ScaleFactor = value;
				}
			}
		}


		[Category("Layer")]
		[Description("The Active Layer Number of the page")]
		[DefaultValue(0)]
		public int ActiveLayerNumber
		{
			get
			{
				lock(this)
				{
					return m_nActiveLayer;
				}
			}
			set
			{
				lock(this)
				{
					m_nActiveLayer = value;
				}
			}
		}

		[Category("Document Settings")]
		[Description("Has the page be modified")]
		[DefaultValue(false)]
		public bool IsDirty
		{
			get
			{
				lock(this)
				{
					return m_bIsDirty;
				}
			}
			set
			{
				lock(this)
				{
					m_bIsDirty = value;
				}
			}
		}

		

		public float AspectRation
		{
			get
			{
				return this.m_AspectRatio;
			}
			set
			{
				m_AspectRatio = value;
			}
		}
		[Category("Document Settings")]
		[Description("Page thumnail image")]
		[DefaultValue(false)]
		public Image ThumnailImage
		{
			get
			{
				lock(this)
				{
					return m_ThumnailImage;
				}
			}
		}

		[Category("Selected object")]
		[Description("Page selected object list")]
		public ArrayList SelectedObjects
		{
			get
			{
				lock(this)
				{
					return m_SelectedObjectList;
				}
			}
		}

		[Category("Selected object")]
		[Description("Page selected object list count")]
		public int SelectedObjectsCount
		{
			get
			{
				lock(this)
				{
					return m_SelectedObjectList.Count;
				}
			}
		}

		[Category("Selected object")]
		[Description("Page selected object bounding box")]
		public Rectangle SelectedBoundBox
		{
			get
			{
				lock(this)
				{
					return m_SelectedRect;
				}
			}
			set
			{
				lock(this)
				{
					// The tracker hit tests in CursorCheck read this rectangle, so it needs to be
					// kept in step with the selection.
					this.m_SelectedRect = value;;
				}
			}
		}

		[Category("Document Settings")]
		[Description("Does the page contain any animated gif files")]
		[DefaultValue(false)]
		[ReadOnly(true)]
		public bool CanAnimate
		{
			get
			{
				lock(this)
				{
					return m_CanAnimate;
				}
			}
			set
			{
				lock(this)
				{
					m_CanAnimate = value;
				}
			}
		}

		public Bitmap AnimatorImage
		{
			get
			{
				lock(this)
				{
					return m_AnimatorImage;
				}
			}
			set
			{
				lock(this)
				{
					m_AnimatorImage = value;
				}
			}
		}

		public Image CreateThumnail()
		{
			try
			{
				// Draws all layers through the rectangle overload into a 100 by 100 bitmap and
				// keeps the resulting thumbnail in m_ThumnailImage, replacing the stored one.
				Bitmap	srcImage = new Bitmap(100, 100, PixelFormat.Format32bppPArgb);
				RectangleF dstRect = new RectangleF(0,0,100,100);
				using (Graphics g = Graphics.FromImage(srcImage))
				{				
					this.Draw(g, dstRect);
					m_ThumnailImage = srcImage.GetThumbnailImage(100, 100, null, IntPtr.Zero);
				}
				return m_ThumnailImage;
			}			
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:CreateThumnail - " + err.ToString());			
				return null;
			}
		}

		public Bitmap Rasterize(int Width, int Height, System.Drawing.Imaging.PixelFormat format)
		{
			try
			{
				
				
				Bitmap	bmp = new Bitmap(Width, Height,format);
				RectangleF dstRect = new RectangleF(0,0,Width,Height);
				using (Graphics g = Graphics.FromImage(bmp))
				{				
					// Starts from a white background and draws visible layers at their own
					// coordinates; the requested size sets only the bitmap size, not a scale.
					g.Clear(Color.White);
					this.Draw(g, false);
					

				}

				return bmp; 
			}			
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:Rasterize - " + err.ToString());			
				return null;
			}
		}

		public Bitmap Rasterize(float Width, float Height, System.Drawing.Imaging.PixelFormat format)
		{
			try
			{
				
				
				// The checked casts truncate fractions, so 100.7 gives 100, and throw
				// OverflowException for values outside int range, which is logged and returns
				// null.
				Bitmap	bmp = new Bitmap(checked((int)Width), checked((int)Height),format);
				RectangleF dstRect = new RectangleF(0,0,Width,Height);
				using (Graphics g = Graphics.FromImage(bmp))
				{				
					g.Clear(Color.White);
					this.Draw(g, false);
					

				}

				return bmp; 
			}			
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:Rasterize2 - " + err.ToString());			
				return null;
			}
		}

		#endregion
		#region IDisposable interface

		public void Dispose()
		{	
			
			// Releases the animation and thumbnail images and every layer, then empties the list
			// so the page holds no layers afterward.
			if (this.AnimatorImage != null)
			{
				AnimatorImage.Dispose();
			}
		
			if (this.ThumnailImage != null)
			{
				ThumnailImage.Dispose();
			}

			for(int i = 0; i < m_LayerList.Count; i++)
			{
				GraphicLayer layer = (GraphicLayer)m_LayerList[i];
				if (layer != null)
					layer.Dispose();
			}
			m_LayerList.Clear();
			GC.SuppressFinalize(this);
		}

		#endregion
		#region "Overrided method"
		public override string ToString()
		{
			return "GraphicPage";
		}
		#endregion
		#region "ISerializable Members"
		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			//Save 
			info.AddValue("PagePosition", this.m_Position);
			info.AddValue("CanAnimate", this.m_CanAnimate);
			info.AddValue("AnimatorImage", m_AnimatorImage);
			info.AddValue("PageNumber", m_PageNumber);
			
			//Save layers
			info.AddValue("LayerCount",m_LayerList.Count); 
			// A null layer is skipped but still counted in LayerCount, so a reader can meet a
			// missing "GraphicLayer" key for that index.
			for(int i = 0; i < m_LayerList.Count; i++)
			{
				GraphicLayer layer = (GraphicLayer)m_LayerList[i];
				if (layer != null)
				{
					info.AddValue("GraphicLayer" + i , layer);
				}
			}

			  
		}
		 
		#endregion
		protected void LoggingError(string msg)
		{
			// All logging from this class goes through this single helper.
			BrileTor.SystemFramework.Utils.LogginError(msg);
		}
	}
}
