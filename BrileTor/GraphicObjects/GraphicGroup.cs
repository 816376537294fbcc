/****************************************************************************
 * GraphicGroup.cs
 * ver 1.0.0.0
 * 
 * BrileTor.GraphicObjects.GraphicGroup
 * This class is used to group the Shape objects like Rect , Ellipse , 
 * Triangle etc and allows the user to perform manipulating actions 
 * associated with this group which will be operated on each and every 
 * object in the group.
 * 
 *  VERSION HISTORY :
 *  =================
 *  ver 1.0.0.0 
 *  1) First Version
 *		> added support to 
 *			Move( int , int )
 *			Resize( int , int , RESIZE_BORDER )
 *			Draw( Graphics g )
 *			Dispose()
 *			Clone()
 *			Rotate()
 *			ToString()
 *		 
 * ***************************************************************************/
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Serialization;


namespace BrileTor.GraphicObjects
{
	/// <summary>
	/// Class Definition.
	/// </summary>
	[Serializable]
	[CLSCompliant ( true )]
	public class GraphicGroup : GraphicObject 
	{
		

		#region Private fields

		/// <summary>
		/// Children are held by reference. Dispose disposes each child, and Clone gives the copy
		/// its own clones of the children.
		/// </summary>
		private GraphicObjectCollection m_ChildList;
		private bool bHasRegion = false;

		#endregion Private fields

		#region Constructors

		//====================================================

		/// <summary>
		/// Public Constructor
		/// </summary>
		public GraphicGroup () 
		{ 

			// set the required attributes
			m_Caption			= "Group";
			m_IIndex			= IMAGE_INDEX.II_GROUP;
			m_ChildList			= new GraphicObjectCollection ();
			// RectangleF.Empty marks the group as having no bounds yet, so the first child added
			// takes over its Position unchanged.
			Position			= RectangleF.Empty;

		} // GraphicGroup

		#endregion Constructors

		#region Public Methods and Properties

		/// <summary>
		/// Provides the count of the child list of the group
		/// </summary>
		public int ChildCount
		{
			
			get
			{
				// Only the property accessors lock. AddObject, RemoveObject and the iteration in
				// the other methods do not take this lock.
				lock ( this )
				{
					return m_ChildList.Count ;
				} // lock
			} // get

		} // ChildCount

		/// <summary>
		/// Returns the object at specified index
		/// </summary>
		/// <param name="index">int : index to the ArrayList.</param>
		/// <returns>GraphicObject : object at the specified index.</returns>
		public GraphicObject GetObjectAt ( int index )
		{
			// No bounds check is done here, so an out-of-range index is reported by the
			// collection.
			return m_ChildList.Item(index) ;
		} // GetObjectAt


		/// <summary>
		/// Gets or sets the Region Property of the Group
		/// </summary>
		public bool HasRegion 
		{

			get
			{
				lock (this)
				{
					return bHasRegion ;
				} // lock
			} // get

			set
			{
				lock (this)
				{
					bHasRegion = value ;
				} // lock
			} // set

		} // HasRegion

		//------------------------------------------

		/// <summary>
		/// Private method used to increase the size of the Group.
		/// When the new object is added resize the group such that this
		/// object also becomes a part of the group.
		/// </summary>
		/// <param name="o">GraphicObject : object added to the GraphicGroup.</param>
		private void ExpandGroupMer ( GraphicObject o)
		{
			// A union with an empty rectangle would have to keep the origin at (0,0). Testing for
			// Empty first stops the first child from being unioned with the origin.
			try
			{
				//----------------------------------------------------
				// expand the bound of the Group to acheive resizing feature
				// note that the resizing takes place outside the
				// group object
				//----------------------------------------------------

				if ( Position == RectangleF.Empty )
					Position = o.Position ;
				else
					Position = RectangleF.Union ( Position , o.Position );

			} // try
			catch ( Exception ex )
			{
				LoggingError("GraphicGroup:ExpandGroupMer - " + ex.ToString());
			} // catch

		} // ExpandGroupMer

		//---------------------------------------
		
		/// <summary>
		/// This method will recalculate the size of the MER of the group 
		/// it is used after move and resizing the group object.
		/// </summary>
		public void RecalculateMer ()
		{
			// Resetting Position to Empty lets the first child set the bounds again. With no
			// children, Position stays Empty.
			Position = RectangleF.Empty ;

			foreach ( GraphicObject o in m_ChildList )
			{
				ExpandGroupMer ( o );
			} // for 

		} // RecalculateMer


		/// <summary>
		/// Adds a GraphicObject to the list of objects this group contains
		/// </summary>
		/// <param name="obj">the GraphicObject which has to be added to the m_childList collection.</param>
		public void AddObject( GraphicObject obj)
		{

			try
			{

				m_ChildList.Add( obj );
				// Only this child's bounds are merged in here. Other changes to children need a
				// call to RecalculateMer to keep Position correct.
				ExpandGroupMer ( obj ) ;

			}
			catch ( Exception ex )
			{
				LoggingError("GraphicGroup:AddObject - " + ex.ToString());
			} // catch

		} // AddObject

		
		//--------------------------------------

		/// <summary>
		/// Removes the Particular object from the Group.
		/// </summary>
		/// <param name="obj">GraphicObject : object which has to be removed from the group.</param>
		public void RemoveObject(GraphicObject obj)
		{
			
			try
			{
			// If the object is absent, IndexOf gives -1 and RemoveAt throws. The exception is
			// logged and the group is left as it was. The bounds are not recalculated after a
			// removal.
			m_ChildList.RemoveAt( m_ChildList.IndexOf ( obj ) );
			} // try
			catch ( Exception ex )
			{
				LoggingError("GraphicGroup:RemoveObject - " + ex.ToString());
			} // catch

		} // RemoveObject

		#endregion Public Methods and Properties

		#region Destructor

		//---------------------------------

		/// <summary>
		/// Disposes the objects.
		/// </summary>		
		public override void Dispose()
		{
			
			GC.SuppressFinalize(this);
		
			// dispose all the elements of the m_ChildList
			foreach ( GraphicObject o in m_ChildList )
			{
				// The children are disposed along with the group.
				o.Dispose();
			} // for 

			base.Dispose();
		} // Dispose

		#endregion Destructor

		#region Methods

		//---------------------------------------

		/// <summary>
		/// Overrided. draws each and every object in the group.
		/// </summary>
		/// <param name="g">Graphics : surface to be drawn on.</param>
		public override void Draw(Graphics g)
		{
			try
			{
				// The container keeps any transform a child leaves behind from reaching the
				// caller's Graphics. Children are drawn in list order, so later ones paint on top.
				GraphicsContainer gContainer = g.BeginContainer();
				foreach ( GraphicObject o in m_ChildList )
				{
					
					o.Draw ( g );
				
				} // for 
				g.EndContainer ( gContainer ) ;
			
			} // try
			catch ( Exception ex )
			{
				LoggingError("GraphicGroup:Draw - " + ex.ToString());
			} // catch

		} // Draw

		//-----------------------------------------------
		/// <summary>
		/// Overrided. recalulates each and every object boundaries and resizes them.
		/// </summary>
		/// <param name="deltaX">int : The horizontal amount by which the objects are to be resized.</param>
		/// <param name="deltaY">int : The vertical amount byu which the objects are to be resized.</param>
		/// <param name="enRBorder">RESIZE_BORDER : Border by which the objects must be resized.</param>
		public override void Resize(float deltaX , float deltaY , RESIZE_BORDER enRBorder)
		{
			try
			{
				foreach ( GraphicObject o in m_ChildList )
				{
					// Each child resizes by the same delta on the same handle, against its own
					// rectangle, not in proportion to the group. The group bounds are rebuilt
					// afterwards.
					o.Resize ( deltaX, deltaY , enRBorder ) ;
				
				} // for 
				// recalculate the Position
				RecalculateMer ( ) ;
			
			} // try
			catch ( Exception ex )
			{
				LoggingError("GraphicGroup:Resize - " + ex.ToString());
			} // catch

		} // Resize

		//-----------------------------------------
		/// <summary>
		/// Overrided. recalculates each and every object boundaries and moves them by
		/// the specified amount.
		/// </summary>
		/// <param name="deltaX">int : The horizontal amount by which the objects are to be moved.</param>
		/// <param name="deltaY">int : The vertical amount by which the objects are to be moved.</param>
		public override void Move(float deltaX , float deltaY)
		{

			try
			{

				// move all the elemnts of the group by the specified amount
				foreach ( GraphicObject o in m_ChildList )

				{
					o.Move ( deltaX, deltaY ) ;
				} // for

				// recalculate the Position
				RecalculateMer ( ) ;

			} // try
			catch ( Exception ex )
			{
				LoggingError("GraphicGroup:Move - " + ex.ToString());
			} // catch

		} // Move

		//-------------------------------------------
		/// <summary>
		/// Overrided. Recalculates and rotates each and every object in the Group by
		/// the specified angle and the center.
		/// </summary>
		/// <param name="angle">float : angle by which the objects are to be rotated.</param>
		/// <param name="center">PointF : center about which the objects are to be rotated.</param>
		public override void Rotate(float angle , PointF center)
		{
			try
			{
				foreach ( GraphicObject o in m_ChildList )
				{
					// The center is passed on to each child. A GraphicEllipse ignores it and turns
					// about its own center.
					o.Rotate ( angle, center ) ;
				
				} // for 

				// recalculate the Position
				RecalculateMer ();

			} // try
			catch ( Exception ex )
			{
				LoggingError("GraphicGroup:Rotate - " + ex.ToString());
			} // catch

		} // Rotate

		//----------------------------------------

		/// <summary>
		/// Clones the Group.
		/// </summary>
		/// <returns>Object : cloned group</returns>
		public override Object Clone()
		{
			try
			{
			GraphicGroup o = new GraphicGroup ();

			o.AutoSize					= this.AutoSize;
			o.BoundingBoxColor			= this.BoundingBoxColor;
			o.BoundingBoxDashStyle		= this.BoundingBoxDashStyle ;
			o.BoundingBoxLineWidth		= this.BoundingBoxLineWidth;
			o.IsActive					= this.IsActive;
			o.IsDirty					= this.IsDirty;
			o.IsVisible					= this.IsVisible;
			o.LineWidth					= this.LineWidth;
			o.Position					= this.Position ;
			o.Rotation					= this.Rotation;

			// The list and the children are new, so moving or disposing one group leaves
			// the other as it was.
			o.m_ChildList				= new GraphicObjectCollection ();

				foreach ( GraphicObject obj in m_ChildList )
			{
				o.m_ChildList.Add ( obj == null ? null : (GraphicObject) obj.Clone () ) ;
			} // for 

			return o;

			} // try
			catch ( Exception ex )
			{
				LoggingError("GraphicGroup:Clone - " + ex.ToString());
				return null;
			} // catch

		} // clone
	
		//----------------------------------

		/// <summary>
		/// Returns the name of the class in string format.
		/// </summary>
		/// <returns>string : string representation of the class.</returns>
		public override string ToString()
		{
			return "GraphicGroup";

		} // ToString

		#endregion Methods
		#region Serialization and Deserialization

		/// <summary>
		/// This constructor is used to retrieve the object from the
		/// stream after receiving it.
		/// This constructor is used in the process of Deserialization.
		/// </summary>
		/// <param name="info">SerializationInfo : used to retrieve the custom serialized data sent to the stream.</param>
		/// <param name="ctxt">StreamingContext : the transmission channel.</param>
		public GraphicGroup ( SerializationInfo info , StreamingContext ctxt )
			: base( info , ctxt )
		{
			m_ChildList = new GraphicObjectCollection() ;

			bHasRegion 	= info.GetBoolean( "GroupHasRegion" );
			// Children are read back by index up to the saved count. A null entry is skipped, so
			// the count can go down. Position comes from the base data and is not recalculated
			// here.
			int nCount	= info.GetInt32 ( "groupObjectCount" );

			for ( int i = 0 ; i < nCount ; i ++ )
			{
				GraphicObject o = (GraphicObject) info.GetValue ( "GroupObject" + i , typeof ( GraphicObject ) );
				if ( o!= null )
				{
					m_ChildList.Add ( o );
				}// if 
			} // for

		} // GraphicGroup

		
		/// <summary>
		/// This method is called when the GraphicGroup is serialized.
		/// </summary>
		/// <param name="info">SerializationInfo : used to store the data sent to the stream.</param>
		/// <param name="ctxt">StreamingContext : the transmission channel.</param>
		public override void GetObjectData( SerializationInfo info , StreamingContext ctxt )
		{
			base.GetObjectData ( info , ctxt ) ;

			info.AddValue( "GroupHasRegion" , bHasRegion );
			// The count is written after null children are filtered out, so it matches the
			// number of GroupObject keys actually written.
		
			//-----------------------------------------------------------
			// save all the Graphic Objects in the collection to the Stream
			//-----------------------------------------------------------
			int i = 0;
			foreach ( GraphicObject o in m_ChildList )
			{
				if ( o!= null )
				{
					info.AddValue( "GroupObject" + i , o);
					// The index advances only for children that are written, so the keys stay
					// contiguous from GroupObject0.
					i++ ;
				}// if 
			} // for
			info.AddValue( "groupObjectCount" , i );

		} // GetObjectData


		#endregion Serialization and Deserialization

	} // GraphicGroup class

} // BrileTor.GraphicObjects
