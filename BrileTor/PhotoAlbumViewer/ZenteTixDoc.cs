namespace BrileTor.PhotoAlbumViewer
{
  using System;
  using System.Windows.Forms;
  using System.Drawing;
  using System.Collections;
  using System.Drawing.Printing;
  using System.Runtime.Serialization;
  using System.Security.Permissions;
  using BrileTor.ApplicationFramework;
  using BrileTor.ApplicationFramework.Documents;
  using BrileTor.GraphicObjects;
  using BrileTor.PhotoBrowser;

  // Attach a mime-type attribute to your document class to let the
  // application framework know what types of documents your application
  // supports. The document handler will automatically create document
  // instances of your document class and dispatch the selected file to
  // it.
  [Serializable]
  [MimeType("JPEG Image", MimeType="image/jpeg", Extension="*")]
  [MimeType("TIF Image", MimeType="image/tif", Extension="*")]
  [MimeType("PNG Image", MimeType="*", Extension=".png")]
  [MimeType("Photo Album", MimeType="text/x-photoalbum", Extension=".album")]
  [MimeType("Bitmap Image", MimeType="image/bmp", Extension="*")]
  [MimeType("GIF Image", MimeType="image/gif", Extension="*")]
  /// <summary>
  /// This serves as the book class which is the manhole of the Photo Album
  /// application.  It needs to be Serialized.
  /// </summary>
  public class ZenteTixDoc : Document, ISerializable, IDisposable
  {
    //
    // The entire application pattern is based on the notion of document/view. 
    // In the application framework, when the main window is created, it
    // dynamically instantiates a document, the view, then ask the document
    // to keep track of the view.  It can keep track of many new views during
    // the lifetime of the document.
    private int     m_CurrentPageNumber;  // zero-based page number
    private string  m_FileName;           // Document title or file name
    private string  m_FullName;           // Document path name

    private int     m_nDocumentId;        // Unique id to identify this document.
    private bool    m_bIsDirty;           // Modified flag

    private System.Collections.ArrayList m_ViewList = new System.Collections.ArrayList();
    private GraphicPageCollection m_PageList = new GraphicPageCollection();

    private int     calYear = 0;          // Calendar year to be printed in the calendar page.
    private int     calSize = 0;          // Calendar font size 
    private bool    calLandscape = false; // Calendar printing in landscape
    private bool    calMonthly = true;    // Calendar page format: monthly or weekly
    private int     calHoliday = 0;       // Calendar to indict whether to include holiday in the calendar.

    private ImageEntry  _imageEntry = null;   // ImageEntry for what is in this document so can save back all the images.

    /// <summary>
    /// The undo and redo copies are not kept in a saved album, so they start empty.
    /// </summary>
    [NonSerialized]
    private System.Collections.ArrayList m_UndoList = new System.Collections.ArrayList();

    [NonSerialized]
    private System.Collections.ArrayList m_RedoList = new System.Collections.ArrayList();


    // Basic constructor.
    public ZenteTixDoc()
    {
      // Once the document has been instantiated, this sets up the basic 
      // document information and data structures.
      m_bIsDirty = false;
      m_CurrentPageNumber = 0;
      m_FileName = "Untitled";

    }  // ZenteTixDoc 
    public ZenteTixDoc(PhotoAlbumForm mainWin)
    {
      // Once the document has been instantiated, this sets up the basic 
      // document information and data structures.
      m_bIsDirty = false;
      m_CurrentPageNumber = 0;
      m_FileName = "Untitled";
      // The id is one more than the form's document count; this constructor does not change that
      // count.
      m_nDocumentId = PhotoAlbumForm.documentCount + 1;

      // Since this is the first time a document is created for the application,
      // the framework client will automatically instantiate the view.  We need
      // to ask the view to keep track of this new document.  Doing so in the view
      // constructor.
      ZenteTixView view = new ZenteTixView(this, mainWin);
      // The view built here is the first one in the list, so UpdateView gives it the title without
      // a number suffix.
      m_ViewList.Add(view);

    }  // ZenteTixDoc ( mainWin )

    /// <summary>
    /// Dispose of everything.
    /// </summary>
    public void Dispose()
    {
      // Pages, undo copies and redo copies are each disposed here; the undo and redo lists are
      // then emptied by ClearRedoUndoList.
      for (int i=0; i<PageList.Count; i++)
      {
        GraphicPage page = (GraphicPage) PageList[i];
        page.Dispose();
      }
      PageList.Clear();

      for (int i=0; i<m_UndoList.Count; i++)
      {
        GraphicPage page = (GraphicPage) m_UndoList[i];
        page.Dispose();
      }

      for (int i=0; i<m_RedoList.Count; i++)
      {
        GraphicPage page = (GraphicPage) m_RedoList[i];
        page.Dispose();
      }

      ClearRedoUndoList();
    }

    /// <summary>
    /// Property to get/set the image entry for this document.
    /// </summary>
    public ImageEntry ImageEntry
    {
      get {return _imageEntry;}
      set 
      {
        _imageEntry = value;
      }
    }

    /// <summary>
    /// Property the get the undo/redo list for the document.
    /// </summary>
    public System.Collections.ArrayList UndoList
    {
      get
      {
        return m_UndoList;
      }
    }

    public System.Collections.ArrayList RedoList
    {
      get
      {
        return m_RedoList;
      }
    }

    public int UndoIndex ()
    {
      return (m_UndoList.Count);
    }

    public int RedoIndex ()
    {
      return (m_RedoList.Count);
    }

    public void ClearRedoUndoList()
    {
      try
      {
        m_UndoList.Clear();
        m_RedoList.Clear();
      }
      catch (Exception e)
      {
        MessageBox.Show (e.ToString());
      }
    }

    public void ReplacePageAt (GraphicPage page, int index)
    {
      try
      {
        PageList.RemoveAt (index);
        PageList.Insert (index, page);
      }
      catch (Exception e)
      {
        MessageBox.Show (e.ToString());
      }

    }
    public GraphicPage PopUndoList()
    {
      GraphicPage page = null;
      GraphicPage clonePage = null;
      // With an empty undo list, last is -1, page stays null, Clone throws, the error is shown and
      // null is returned with both lists unchanged.
      int last = m_UndoList.Count - 1;

      try
      {
        int ctr = 0;
        foreach (GraphicPage p in m_UndoList)
        {
          if (ctr++ == last)
          {
            page = p;
            break;
          }
        }

        // The caller gets a copy, so the page kept in the undo list is not the one that goes back
        // into the document.
        clonePage = (GraphicPage) page.Clone();
        GraphicPage curPage = (GraphicPage) GetCurrentPage().Clone();

        // The current page is copied onto the redo list before the undo entry is removed, so a
        // later redo can restore it. If GetCurrentPage returns null, the Clone call throws and
        // neither list changes.
        m_RedoList.Add (curPage);
        // Only the last entry is removed, so the undo list behaves as a stack.
        m_UndoList.RemoveAt (last);
      }
      catch (Exception ex)
      {
        MessageBox.Show (ex.ToString());
      }

      return (clonePage);
    }

    public GraphicPage PopRedoList()
    {
      GraphicPage page = null;
      GraphicPage clonePage = null;
      // This mirrors PopUndoList: with an empty redo list, last is -1 and the call shows an error
      // and returns null.
      int last = m_RedoList.Count - 1;

      try
      {
        int ctr=0;

        foreach (GraphicPage p in m_RedoList)
        {
          if (ctr++ == last)
          {
            page = p;
            break;
          }
        }

        clonePage = (GraphicPage) page.Clone();
        // The current page is copied onto the undo list so undo and redo can alternate; each pop
        // moves one copy across.
        GraphicPage curPage = (GraphicPage) GetCurrentPage().Clone();

        m_UndoList.Add (curPage);
        // Only the last redo entry is dropped.
        m_RedoList.RemoveAt (last);
      }
      catch (Exception e)
      {
        MessageBox.Show (e.ToString());
      }

      return (clonePage);
    }

    // Obtain the page object at the given zero-based index.
    public GraphicPage GetPageAt (int index)
    {
      GraphicPage page = null;
      try
      {
        int ctr=0;
        // Walking the collection returns null, with no exception, when index is negative or past
        // the end.
        foreach (GraphicPage p in PageList)
        {
          if (ctr++ == index)
          {
            page = p;
            break;
          }
        }
      }
      catch (Exception e)
      {
        MessageBox.Show (e.ToString());
      }
      return (page);
    }

    public GraphicPage GetCurrentPage()
    {
      try
      {
        // m_CurrentPageNumber is zero-based here, while CurrentPageNumber is one-based.
        return (GetPageAt (m_CurrentPageNumber));
      }
      catch (Exception e)
      {
        MessageBox.Show (e.ToString());
      }

      return (null); 
    }
    public int GetPageIndex (GraphicPage page)
    {
      try
      {
        // IndexOf returns -1 for a page that is not in the document; the 0 below is returned only
        // after an exception.
        return (PageList.IndexOf (page));
      }
      catch (Exception e)
      {
        MessageBox.Show (e.ToString());
      }

      return (0);
    }

    /// <summary>
    /// Obtain the page number of the given page in the doc.
    /// </summary>
    /// <param name="page"></param>
    /// <returns></returns>
    public int GetPageNumber (GraphicPage page)
    {
      try
      {
        // One-based, so a page that is not in the document gives 0.
        return (PageList.IndexOf (page)+1);
      }
      catch (Exception e)
      {
        MessageBox.Show (e.ToString());
      }

      return (0);
    }

    // Call this function to update things like displaying the number
    // of attached views, or displaying a different file name than
    // the default one.
    public new void UpdateView (ZenteTixView sender, GraphicObject obj)
    {
      ZenteTixView view = null;

      // The title shows the one-based page, e.g. "Untitled: Page 1".
      sender.Text = FileName + ": Page " + CurrentPageNumber.ToString();
      int i = 0;
      for (; i<m_ViewList.Count; i++)
      {
        view = (ZenteTixView) m_ViewList[i];
        if (view.Equals (sender))
        {
          break;
        }
      }
      // The first view keeps the plain title; the view at index 1 gets ":2". A sender that is not
      // in the list gets a suffix one past the view count.
      if (i > 0)
      { 
        sender.Text = sender.Text + ":" + (i+1).ToString();
      }

      if (obj != null)
      {
        // Only the object's bounds are invalidated, so a small edit does not repaint the whole
        // view.
        Region r = new Region (obj.Position);
        sender.Invalidate (r);
      }
      else
      {
        sender.Invalidate (true);
      }

      // Update forces the paint now instead of waiting for the message queue.
      sender.Update();
    }

    // This is the meat of the document/view pattern. Call this function
    // whenever an event occurs which needs to update all the attached views.
    // This function will get all the known views for this document using
    // the ViewList property and call UpdateView on each.  If there is an
    // object which has been modified, the GObject parameter (obj) is used
    // to support region invalidation rather invalidating the entire view.
    public void UpdateAllViews (ZenteTixView sender, GraphicObject obj)
    {
      ZenteTixView view = null;

      for (int i=0; i<m_ViewList.Count; i++)
      {
        view = (ZenteTixView) m_ViewList[i];
        // The sender is skipped, since it is expected to redraw itself through UpdateView.
        if (!view.Equals (sender))
        { 
          if (obj != null)
          {
            Region r = new Region (obj.Position);
            view.Invalidate (r);
          }
          else
          {
            view.Invalidate (true);
          }
          view.Update();
        }
      }
    }

    /// <summary>
    /// This method is used to clean up resources for this document.  It is
    /// very useful when loading a book so it can clear the document.
    /// </summary>
    public void DeleteContents()
    {
      m_PageList.Clear(); 
      m_ViewList.Clear();
      // The view list was just cleared, so this call repaints nothing.
      UpdateAllViews (null, null);
    }

    /// <summary>
    /// Property of the document is dirty which mostly signifies the document 
    /// needs to be saved before exitting.
    /// </summary>
    public bool isDirty
    {
      get
      {
        return m_bIsDirty;
      }
      set
      {
        m_bIsDirty = value;
      }
    }  // isDirty

    /// <summary>
    /// Document ID which is usually reserved for things like URL for the 
    /// document.
    /// </summary>
    public int DocumentId
    {
      get
      {
        return m_nDocumentId;
      }
      set
      {
        m_nDocumentId = value;
      }
    }  // DocumentId

    /// <summary>
    /// This property is to get the list of views that belongs to this
    /// document.
    /// </summary>
    public System.Collections.ArrayList ViewList
    {
      get
      {
        lock (this)
        {
          return m_ViewList;
        }
      }
    }  // ViewList

    /// <summary>
    /// This property is to set/get the active page list which contains
    /// the pages of this document.
    /// </summary>
    public GraphicPageCollection PageList
    {
      get
      {
        lock (this)
        {
          return m_PageList;
        }
      }
      
      set
      {
        lock (this)
        {
          m_PageList = value;
        }
      }
    }  // PageList

    /// <summary>
    /// This property is to get the number of pages that belongs
    /// to this document.
    /// </summary>
    public int PageCount
    {
      get
      {
        lock (this)
        {
          return m_PageList.Count;
        }
      }
    }  // PageCount

    /// <summary>
    /// This proerty is used to set/get the document name, which defaults to
    /// "Untitled".
    /// </summary>
    public string FileName
    {
      get
      {
        lock (this)
        {
          return m_FileName;
        }
      }
      
      set
      {
        lock (this)
        {
          m_FileName = value;
          // Every attached view retitles itself whenever the name changes. This runs inside the
          // lock, so SetWindowText runs while the lock is held.
          for (int i=0; i<ViewList.Count; i++)
          {
            ZenteTixView subView = (ZenteTixView)ViewList[i];
            subView.SetWindowText();
          }
        }
      }
    }  // FileName

    /// <summary>
    /// This property is used to set/get the document full name, which is the
    /// file name of the image entry of this document.
    /// </summary>
    public string FullName
    {
      get
      {
        lock (this)
        {
          // This needs ImageEntry to be set; with no image entry, reading or writing FullName
          // throws.
          return _imageEntry.FileName;
        }
      }
      
      set
      {
        lock (this)
        {
          // A document opened from a file (not from the library) gets its entry here.
          if (_imageEntry == null)
            _imageEntry = new ImageEntry();
          _imageEntry.FileName = value;
        }
      }
    }  // FullName

    /// <summary>
    /// This property is used to set/get the one-based number of the current page.
    /// </summary>
    public int CurrentPageNumber
    {
      get
      {
        lock (this)
        {
          // Stored zero-based; the +1 here and the -1 in the setter keep that one conversion in a
          // single place. No range check is made, so setting 0 makes the stored value -1, and
          // GetCurrentPage then returns null.
          return m_CurrentPageNumber+1;
        }
      }
      
      set
      {
        lock (this)
        {
          m_CurrentPageNumber = value - 1;
        }
      }
    }  // CurrentPageNumber

    #region Properties for Calendar Page
    /// <summary>
    /// Property to obtain the year set for this calendar page.
    /// </summary>
    public int CalendarYear
    {
      get
      {
        return calYear;
      }
      set
      {
        calYear = value;
      }
    }

    /// <summary>
    /// Property to get the size for this calendar page.
    /// </summary>
    public int CalendarSize
    {
      get {
        return calSize;
      }
      set
      {
        calSize = value;
      }
    }

    /// <summary>
    /// Property to get to the landscape setting for printing the calendar.
    /// </summary>
    public bool CalendarLanscape
    {
      get
      {
        return calLandscape;
      }
      set
      {
        calLandscape = value;
      }
    }

    /// <summary>
    /// Property to get whether to print calendar in monthly format.
    /// </summary>
    public bool CalendarMonthly
    {
      get
      {
        return calMonthly;
      }
      set
      {
        calMonthly = value;
      }
    }

    /// <summary>
    /// Property to get whether to indicate whether to include holiday information
    /// in the calendar.
    /// </summary>
    public int CaledarHoliday
    {
      get
      {
        return calHoliday;
      }
      set
      {
        calHoliday = value;
      }
    }

    #endregion

    // Constructor for serialization
    /// <summary>
    /// Constructor for deserializing and restoring the book saved.  The
    /// calendar settings and the pages are restored manually from the
    /// serialization info.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="ctxt"></param>
#pragma warning disable 628
    public ZenteTixDoc(SerializationInfo info, StreamingContext ctxt)
    {
      this.calYear = info.GetInt32( "CalendarYear" );
      this.calSize = info.GetInt32( "CalendarSize" );
      this.calHoliday = info.GetInt32 ("CalendarHoliday");
      this.calLandscape = info.GetBoolean( "CalendarLandscape" );
      this.calMonthly = info.GetBoolean( "CalendarMonthly" );

      // Only the pages named "GraphicPage0" up to PageCount-1 are read back. Views, undo and redo
      // lists, the file name and the image entry are not restored here.
      int tmp_pageCount = (int) info.GetValue ("PageCount", typeof(int));

      m_PageList = new GraphicPageCollection();

      for (int i=0; i<tmp_pageCount; i++)
      { 
        // GetObjectData leaves out null pages but still counts them, so a missing key would make
        // GetValue throw rather than return null.
        GraphicPage page = (GraphicPage)info.GetValue( "GraphicPage" + i, typeof(GraphicPage) );
        if (page != null)
          m_PageList.Add (page);
        
      }
    }

    /// <summary>
    /// Serialize this object given the serialization info.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="ctxt"></param>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public virtual void GetObjectData( SerializationInfo info, StreamingContext ctxt )
    {
      // These key names must match the ones read in the deserializing constructor exactly;
      // renaming one breaks loading of albums already saved.
      info.AddValue( "CalendarYear", this.calYear );
      info.AddValue( "CalendarSize", this.calSize );
      info.AddValue( "CalendarHoliday", this.calHoliday );
      info.AddValue( "CalendarLandscape", this.calLandscape );
      info.AddValue( "CalendarMonthly", this.calMonthly );

      // The count includes null pages, which get no entry of their own.
      info.AddValue( "PageCount", PageList.Count );

      for (int i=0; i<PageList.Count; i++)
      {
        GraphicPage page = (GraphicPage) PageList[i];
        if (page != null)
          info.AddValue("GraphicPage" + i, page);
      }
    }
#pragma warning restore 628

  } // class ZenteTixDoc
}
