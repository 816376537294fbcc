/*
 * Keeps an ordered collection of graphic objects as one layer of a drawing, together with
 * layer-wide settings such as visibility, opacity, raster operation, stretch mode and a coding
 * color. The editing methods add, remove, select and delete objects, and the add and remove paths
 * set the dirty flag. The drawing overloads return early for a hidden layer and otherwise hand
 * each object the layer opacity before delegating the drawing to it. Clone makes a deep copy
 * through each object's own Clone, and the ISerializable constructor and GetObjectData store the
 * settings and the objects under named keys, with opacity kept as a whole percentage. Most methods
 * catch any exception, log it through LoggingError and return instead of rethrowing; the property
 * accessors lock on the layer instance, but the collection methods do not.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using BrileTor.SystemFramework;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace BrileTor.GraphicObjects
{
    /// <summary>
    /// Marked Serializable, but ISerializable means the runtime calls the special constructor and
    /// GetObjectData instead of copying fields automatically.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public class GraphicLayer : ICloneable, ISerializable, IDisposable
    {

        protected string m_Title;
        /// <summary>
        /// m_bIsActive is the layer's own selection flag; GraphicObject has a separate IsActive
        /// flag that marks selected objects inside the layer.
        /// </summary>
        protected bool m_bIsActive, m_bIsVisible;
        /// <summary>
        /// m_bIsFrozen is exposed through the IsLocked property. m_bIsDirty is set by AddObject,
        /// RemoveObject and RemoveAllObjects, and it is only cleared through the IsDirty setter.
        /// </summary>
        protected bool m_bIsDirty, m_bIsFrozen, m_bIsLinked;
        private LayerMode m_LayerType;
        private RasterOperations m_LayerROP;
        private StretchMode m_StretchMode;
        private Color m_CodingColor;
        /// <summary>
        /// Valid range is 0.0 to 1.0 inclusive, which the LayerOpacity setter enforces.
        /// </summary>
        private float m_LayerOpacity;

        /// <summary>
        /// Owns the layer's objects: the remove, delete and Dispose paths dispose the objects they
        /// take out of this collection.
        /// </summary>
        private GraphicObjectCollection m_ObjectList = null;

        // constructor 
        public GraphicLayer()
        {
            m_LayerType = LayerMode.RASTER; //a layer must be either raster or vector, not both
            m_bIsActive = false;//by default inactive layers
            m_bIsVisible = true;// by default visible and unlocked
            m_bIsFrozen = false;
            m_bIsDirty = false;
            m_bIsLinked = false;
            m_CodingColor = Color.White;
            m_StretchMode = StretchMode.ACTUAL;
            m_LayerROP = RasterOperations.Normal;
            m_ObjectList = new GraphicObjectCollection();
            m_LayerOpacity = 1.0f;
        }
        

        // IClonable implementation
        public object Clone()
        {
            // The parameterless constructor supplies the defaults, and the loop below then
            // replaces them with this layer's values.
            GraphicLayer goLayer = new GraphicLayer();

            try
            {
                goLayer.m_ObjectList = new GraphicObjectCollection();

                // These assignments go through the public setters, so they take the instance lock,
                // and the opacity value is range-checked again.
                goLayer.CodingColor = this.CodingColor;
                goLayer.IsActive = this.IsActive;
                goLayer.IsDirty = this.IsDirty;
                goLayer.IsLinked = this.IsLinked;
                goLayer.IsLocked = this.IsLocked;
                goLayer.IsVisible = this.IsVisible;
                goLayer.LayerMode = this.LayerMode;
                goLayer.LayerOpacity = this.LayerOpacity;
                goLayer.LayerROP = this.LayerROP;
                goLayer.StretchMode = this.StretchMode;
                goLayer.Title = this.Title;

                GraphicObject goTemp = null;
                foreach (GraphicObject g in this.m_ObjectList)
                {
                    // Each object is cloned separately, so the copy shares no object instances
                    // with this layer. A null clone is skipped instead of being added.
                    goTemp = (GraphicObject)g.Clone();

                    if (goTemp != null)
                        goLayer.m_ObjectList.Add(goTemp);
                }
            }
            catch (Exception e)
            {
                // When an error is logged here, the layer built so far is still returned, and it
                // may hold only some of the objects.
                this.LoggingError("GraphicLayer:Clone - " + e.ToString());
            }

            return goLayer;
        }

        // Delete all selected objects
        public void DeleteSelectedObjects()
        {
            // Deletes every object whose IsActive flag is set, which is how the objects track
            // selection.
            try
            {
                //keeps track of index properly
                int iDecRemove = 0;

                // iMax is read once, before any removal. Each removal shifts the later items down
                // by one, so i - iDecRemove points at the current item. Example: with [A active,
                // B, C active], i=0 reads A and removes it; i=1 reads index 0, which is B, and
                // keeps it; i=2 reads index 1, which is C, and removes it.
                int iMax = this.m_ObjectList.Count;
                for (int i = 0; i < iMax; i++)
                {
                    GraphicObject go = (GraphicObject)this.m_ObjectList.Item(i - iDecRemove);
                    if (go.IsActive)
                    {
                        // RemoveObject already disposes the object and marks the layer dirty.
                        RemoveObject(go);
                        go.Dispose();
                        iDecRemove++;
                    }
                }
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:DeleteSelectedObjects - " + e.ToString());
            }
        }

        // Deselect all objects
        public void DeselectAllObjects()
        {
            try
            {

                // Clearing the flags does not change the dirty flag. Changing selection is not
                // treated as editing the layer.
                foreach (GraphicObject g in this.m_ObjectList)
                    g.IsActive = false;
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:DeselectAllObjects - " + e.ToString());
            }
        }

        // Select all objects
        public void SelectAllObjects()
        {
            try
            {

                foreach (GraphicObject g in this.m_ObjectList)
                    g.IsActive = true;
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:SelectAllObjects - " + e.ToString());
            }
        }

        // Add graphic object to the list
        public void AddObject(GraphicObject obj)
        {
            try
            {
                // The object is not cloned, so the layer now shares the caller's instance.
                // RemoveObject and Dispose will later dispose it.
                this.m_ObjectList.Add(obj);
                this.m_bIsDirty = true;
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:AddObject - " + e.ToString());
            }
        }

        // Remove graphic object from the list
        public void RemoveObject(GraphicObject obj)
        {
            try
            {
                this.m_ObjectList.Remove(obj);
                // The object is disposed as soon as it is removed, so the caller must not keep
                // using it afterwards.
                obj.Dispose();
                this.m_bIsDirty = true;
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:RemoveObject - " + e.ToString());
            }
        }

        // Remove all graphic objects from the list - used when we no longer need any type of graphics
        public void RemoveAllObjects()
        {
            try
            {
                //just to be sure we're getting rid of all graphic objects properly, no memory leaks.
                foreach (GraphicObject g in m_ObjectList)
                    g.Dispose();

                // The objects are disposed first and the list is cleared second, so the
                // enumeration never runs while the collection is changing.
                this.m_ObjectList.Clear();
                this.m_bIsDirty = true;
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:RemoveAllObject - " + e.ToString());
            }
        }

        // regenerate graphic objects
        public void RegenerateObject(RectangleF frame, bool bBestFit, bool bCropToFit)
        {
            try
            {
                // Every object gets the same frame and the same fit flags; each object decides for
                // itself how to rescale.
                foreach (GraphicObject g in this.m_ObjectList)
                    g.Regenerate(frame, bBestFit, bCropToFit);
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:RegenerateObject - " + e.ToString());
            }
        }

        // retrieve single object by using the index in the list
        public GraphicObject GetObjectAt(int index)
        {
            // this method must be called cautiously, because it will return null if no object is instantiated
            GraphicObject go = null;

            try
            {
                // Walks the enumerator instead of indexing directly. i is compared before it is
                // incremented, so index 2 matches the third object. A negative index, or one at or
                // past the count, lets the loop end without a match and returns null.
                System.Collections.IEnumerator ie = m_ObjectList.GetEnumerator();
                int i = 0;
                while (ie.MoveNext())
                {
                    if (i++ == index)
                    {
                        go = (GraphicObject)ie.Current;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:GetObjectAt - " + e.ToString());
            }

            return go;
        }

        /// <summary>
        /// Not wrapped in try/catch, unlike the other list methods, so any exception from the
        /// collection reaches the caller.
        /// </summary>
        public bool Contains(GraphicObject obj)
        {
            //Determines whether an element is in the System.Collections.IList.
            return m_ObjectList.Contains(obj);
        }

        // return the graphics object that is hit; if no object is hit then return null
        public GraphicObject HitTest(PointF pt)
        {
            try
            {
                // Returns the first object in collection order that reports a hit, even if later
                // objects also contain the point.
                foreach (GraphicObject g in this.m_ObjectList)
                    if (g.HitTest(pt)) return g;
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:HitTest - " + e.ToString());
            }

            return null;
        }
        #region public properties
        // these are just basic setters and getters
        public LayerMode LayerMode
        {
            get
            {
                // Each accessor locks on the layer instance itself. Any outside code that locks
                // the same layer object competes with these getters and setters.
                lock (this)
                {
                    return this.m_LayerType;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_LayerType = value;
                }
            }
        }

        public RasterOperations LayerROP
        {
            get
            {
                lock (this)
                {
                    return this.m_LayerROP;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_LayerROP = value;
                }
            }
        }

        public StretchMode StretchMode
        {
            get
            {
                lock (this)
                {
                    return this.m_StretchMode;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_StretchMode = value;
                }
            }
        }

        public bool IsVisible
        {
            get
            {
                lock (this)
                {
                    return this.m_bIsVisible;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_bIsVisible = value;
                }
            }
        }

        public bool IsActive
        {
            get
            {
                lock (this)
                {
                    return this.m_bIsActive;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_bIsActive = value;
                }
            }
        }

        public bool IsDirty
        {
            get
            {
                lock (this)
                {
                    return this.m_bIsDirty;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_bIsDirty = value;
                }
            }
        }

        public bool IsLocked
        {
            get
            {
                lock (this)
                {
                    return this.m_bIsFrozen;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_bIsFrozen = value;
                }
            }
        }

        public bool IsLinked
        {
            get
            {
                lock (this)
                {
                    return this.m_bIsLinked;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_bIsLinked = value;
                }
            }

        }

        public Color CodingColor
        {
            get
            {
                lock (this)
                {
                    return this.m_CodingColor;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_CodingColor = value;
                }
            }
        }

        public float LayerOpacity
        {
            get
            {
                lock (this)
                {
                    return this.m_LayerOpacity;
                }
            }
            set
            {
                lock (this)
                {
                    // The bounds are inclusive, so both 0.0 and 1.0 are accepted. A value such as
                    // 1.5 or -0.1 throws. NaN also throws, because it fails both comparisons.
                    if (value >= 0.0f && value <= 1.0f)
                        this.m_LayerOpacity = value;
                    else
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Returns the same value as Count below; both read the collection size under the instance
        /// lock.
        /// </summary>
        public int ObjectCount
        {
            get
            {
                lock (this)
                {
                    return this.m_ObjectList.Count;
                }
            }
        }
        #endregion (public properties)

        // draw graphics to the Graphics object - used for painting graphics objects that have been drawn already
        public void Draw(Graphics g, PointF scale)
        {
            try
            {
                // A hidden layer draws nothing, in every Draw overload.
                if (!this.IsVisible)
                    return;

                // This overload does not stamp the layer opacity onto the objects, so each object
                // draws with whatever Alpha it held before.
                foreach (GraphicObject go in this.m_ObjectList)
                    go.Draw(g, scale);
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:Draw - " + e.ToString());
            }
        }

        public void Draw(Graphics g)
        { // draw graphics objects that have been drawn already by calling this overload
            try
            {

                if (!this.IsVisible)
                    return;

                foreach (GraphicObject go in this.m_ObjectList)
                {
                    // The layer opacity is written into each object's Alpha before drawing, and
                    // the object keeps that value after this call returns.
                    go.Alpha = this.LayerOpacity;
                    go.Draw(g);
                }
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:Draw2 - " + e.ToString());
            }
        }

        public void Draw(Graphics g, bool bDrawSelect)
        { // when drawing graphics objects to a temporary graphics object pass {TRUE} to bDrawSelect
            try
            {

                if (!this.IsVisible)
                    return;

                foreach (GraphicObject go in this.m_ObjectList)
                {
                    go.Alpha = this.LayerOpacity;
                    // DrawSelection stays set on each object after the call, so later draws of the
                    // same objects see whichever value was passed last.
                    go.DrawSelection = bDrawSelect;
                    go.Draw(g);
                }
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:Draw3 - " + e.ToString());
            }
        }

        public void Draw(Graphics g, RectangleF rect)
        { // draw only objects that intercect with the rectangle specified
            try
            {
                if (!this.IsVisible)
                    return;

                // In FRAME mode the layer is expected to hold a GraphicImage at index 0. Only that
                // image's bitmap is drawn, scaled into rect; the other objects and the layer
                // opacity are ignored. A failed cast or an empty list ends in the catch block
                // below.
                if (this.LayerMode == LayerMode.FRAME)
                {  // if this layer contains a frame then draw it this way
                    GraphicImage gi = (GraphicImage)this.m_ObjectList.Item(0);
                    BrileTor.SystemFramework.Utils.DrawBitmap(g, gi.Bitmap, rect);
                }
                else
                { // for all other layer mode draw normally
                    // Each object receives rect and decides for itself what falls inside it.
                    foreach (GraphicObject go in this.m_ObjectList)
                    {
                        go.Alpha = this.LayerOpacity;
                        go.Draw(g, rect);
                    }
                }
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:Draw4 - " + e.ToString());
            }
        }

        public void Draw(Graphics g, Point start)
        {
            try
            {
                if (!this.IsVisible)
                    return;

                foreach (GraphicObject go in this.m_ObjectList)
                {
                    go.Alpha = this.LayerOpacity;
                    // The start point is passed through unchanged; each object decides how to use
                    // it.
                    go.Draw(g, start);
                }
            }
            catch (Exception e)
            {
                this.LoggingError("GraphicLayer:Draw5 - " + e.ToString());
            }
        }

        #region (public / internal / private Properties)
        public string Title
        {
            get
            {
                lock (this)
                {
                    return this.m_Title;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_Title = value;
                }
            }
        }
        // number of objects in the layer
        public int Count
        {
            get
            {
                lock (this)
                {
                    return this.m_ObjectList.Count;
                }
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Null entries are skipped. The list is cleared afterwards, so a second call finds nothing
        /// left to dispose.
        /// </summary>
        public void Dispose()
        {
            foreach (GraphicObject g in this.m_ObjectList)
                if (g != null)
                    g.Dispose();

            this.m_ObjectList.Clear();

            GC.SuppressFinalize(this);
        }

        #endregion

        public override string ToString()
        {
            // Returns a fixed label, not the title or any other per-instance data.
            return "GraphicLayer";
        }

        #region deal with serialization

        /// <summary>
        /// Called by the formatter during deserialization. The key names must match those written
        /// in GetObjectData. Selection and dirty flags are not in the stream, so they keep their
        /// default value of false.
        /// </summary>
        public GraphicLayer(SerializationInfo info, StreamingContext ctxt)
        {
            this.m_Title = info.GetString("Title");
            this.m_bIsVisible = info.GetBoolean("LayerIsVisible");
            this.m_bIsFrozen = info.GetBoolean("LayerIsFrozen");
            this.m_LayerType = (LayerMode)info.GetValue("LayerMode", typeof(LayerMode));
            this.m_bIsLinked = info.GetBoolean("LayerIsLinked");
            this.m_CodingColor = (Color)info.GetValue("LayerCodingColor", typeof(Color));
            // Opacity is stored as a whole percentage. A stored value of 75 becomes 0.75.
            // Assigning the field directly skips the setter's range check.
            this.m_LayerOpacity = (float)Convert.ToSingle(info.GetInt16("LayerOpacity")) / 100.0f;

            // The stored count sets how many sequential keys are read, from GraphicObject0 up to
            // GraphicObject(Count-1). A null value from the stream is skipped.
            int Count = (int)info.GetValue("ObjectCount", typeof(int));
            this.m_ObjectList = new GraphicObjectCollection();
            for (int i = 0; i < Count; i++)
            {
                GraphicObject go = (GraphicObject)info.GetValue("GraphicObject" + i, typeof(GraphicObject));
                if (go != null)
                    this.m_ObjectList.Add(go);
            }
        }

        /// <summary>
        /// Virtual so that a subclass can write extra keys. An override should still write these
        /// keys, because the deserialization constructor reads them.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Title", this.m_Title);
            info.AddValue("LayerIsVisible", this.m_bIsVisible);
            info.AddValue("LayerIsFrozen", this.m_bIsFrozen);
            info.AddValue("LayerIsLinked", this.m_bIsLinked);
            info.AddValue("LayerCodingColor", this.m_CodingColor);
            // Convert.ToInt16 rounds to the nearest whole number, so only two decimal places
            // survive. For example, 0.333 is written as 33 and read back as 0.33.
            info.AddValue("LayerOpacity", Convert.ToInt16(this.m_LayerOpacity * 100.0f));
            info.AddValue("LayerMode", this.m_LayerType);

            int i = 0;
            foreach (GraphicObject g in this.m_ObjectList)
            {
                // The index only advances for non-null objects, so the keys written stay numbered
                // without gaps, which matches the sequential reads in the deserialization
                // constructor.
                if (g != null)
                {
                    info.AddValue("GraphicObject" + i, g);
                    i++;
                }

            }
            // The count is written after null objects are skipped, so it matches the keys written.
            info.AddValue("ObjectCount", i);
        }
        #endregion (deal with serialization)

        /// <summary>
        /// Every catch block in this class sends its message through here, prefixed with the class
        /// and method name, such as "GraphicLayer:Draw4 - ".
        /// </summary>
        private void LoggingError(string msg)
        {
            BrileTor.SystemFramework.Utils.LogginError(msg);
        }
    }
}
