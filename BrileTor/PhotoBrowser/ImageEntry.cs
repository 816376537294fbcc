/*
 * Each ImageEntry stands for one media file (an image, a song or a video) in a photo album. The
 * file constructors read the file once: they choose a branch by media type, fill the shared
 * PhotoEntry in _tag with the name, path, dates and size, build a thumbnail, and for images keep
 * the EXIF property items as the contents of the read-only collection. Most properties forward to
 * _tag. The EXIF properties look up an item with ItemForEXIFCode and format it, and give an empty
 * string when the item is missing or cannot be parsed. The full photo and the large preview are
 * only loaded when CreatePhoto or CreateLargePreview is called, and Dispose releases them. Changes
 * to the selection, the preview or the photo call ImagesUpdated on the owning PhotoAlbumDocument.
 * CompareTo orders entries by the key and direction set on the entry it is called on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;

namespace BrileTor.PhotoBrowser
{
    /// <summary>
    /// The inherited InnerList holds EXIFPropertyItem objects in the order the file lists them,
    /// leaving out any that failed to parse. The indexer and ItemForEXIFCode read from it, and only
    /// the constructors that load an image add to it.
    /// </summary>
    public class ImageEntry : System.Collections.ReadOnlyCollectionBase, IDisposable, ICloneable, IComparable
    {
        // size of preview images

        private const int _previewSize= 180;
        /// <summary>
        /// Side of the square box that the large preview made by CreateLargePreview must fit. For
        /// example, a 4000x3000 photo becomes 480x360.
        /// </summary>
        private const int _previewLargeSize = 480;

        /// <summary>
        /// Large preview built on demand by CreateLargePreview. It is not serialized, and it is
        /// disposed by Dispose.
        /// </summary>
        private Bitmap m_preview;				// preview bitmap
        /// <summary>
        /// Full-size copy of the photo, set by CreatePhoto, by the Photo setter or by the Bitmap
        /// constructor.
        /// </summary>
        private Bitmap m_photo = null;

        /// <summary>
        /// The PreviewDirty getter also reports true while there is no thumbnail, whatever this
        /// flag holds.
        /// </summary>
        private bool m_previewDirty;			// true if preview is out of date
        /// <summary>
        /// Starts as a fresh document rather than null, so the null checks before ImagesUpdated
        /// pass unless Document is set to null.
        /// </summary>
        private PhotoAlbumDocument m_doc = new PhotoAlbumDocument();		// pointer to parent document, if any

        private DateTime shotOnDate = DateTime.MinValue;
        private bool bSelected=false;
        private bool m_photoCreated=false;
        
        /// <summary>
        /// Taken from the redrawn copy, so entries built from an image file or a Bitmap report
        /// Format32bppPArgb. Songs, videos and entries built from a PhotoEntry keep the enum's zero
        /// value.
        /// </summary>
        private PixelFormat pixelFormat = new PixelFormat();

        /// <summary>
        /// Per-file data (thumbnail, names, dates, size, rating, rotation, media type). Many
        /// properties read and write it directly, and the Tag property hands out this same object.
        /// </summary>
        private PhotoEntry _tag = new PhotoEntry();

        /// <summary>
        /// Sort key and direction used by CompareTo. Each entry stores its own, so every entry in
        /// one sort needs the same values to get a consistent order.
        /// </summary>
        private SortedBy _comparing = SortedBy.Filename;
        private bool bAscending = true;

        /// <summary>
        /// Leaves every other _tag field at PhotoEntry's defaults and reads no file.
        /// </summary>
        public ImageEntry()
        {
            this._tag.FromCamera = false;
        }

        /// <summary>
        /// Fits the thumbnail inside a 180x180 box. Media types other than IMAGE, SONG and VIDEO
        /// match no branch, so only MediaType is set.
        /// </summary>
        public ImageEntry( string file )
        {
            MediaType mt = SystemFramework.Utils.GetMediaType(file);

            FileInfo fileInfo = new FileInfo(file);

            _tag.MediaType = mt;
	
            if( mt == MediaType.IMAGE)
            {
                // The true argument applies the color data embedded in the file. The file stays
                // open until original is disposed at the end of this branch.
                Bitmap original = (Bitmap)Bitmap.FromFile(file, true);

                // Redraws the file into a premultiplied 32-bit bitmap of the same size. The
                // thumbnail and pixelFormat come from this copy, not from the file's own format.
                Bitmap image = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppPArgb);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.DrawImage(original, 
                        new Rectangle(new Point(), 
                                    new Size(image.Width, image.Height)),
                        0, 
                        0, 
                        original.Width, 
                        original.Height, 
                        GraphicsUnit.Pixel);
                }	//end using

                pixelFormat = image.PixelFormat;

                _tag.PhotoSize = image.Size;

                // Property items are read from original: the redrawn copy carries none. Any item that
                // fails to read or parse is dropped silently, so the collection may hold fewer
                // items than the file has.
                foreach( int id in original.PropertyIdList )
                {
                    // A failure here only skips this one item. The rest of the loading carries on.
                    try
                    {
                        PropertyItem pi = original.GetPropertyItem( id );
						
                        EXIFPropertyItem epi = new EXIFPropertyItem( pi );

                        InnerList.Add( epi );
                    }
                    catch
                    {
                    }
                }

                //create the preview bitmap
                Size previewSize = PreviewSize(image, _previewSize,_previewSize);

                // The thumbnail is a new bitmap that outlives image, which is disposed below. For
                // example, a 4000x3000 image gives 180x135.
                _tag.Thumnail = (Bitmap)image.GetThumbnailImage(
                    previewSize.Width, 
                    previewSize.Height, 
                    null, 
                    IntPtr.Zero);

                // PictureTakenDate searches InnerList, so this step must come after the EXIF loop.
                // It returns DateTime.MinValue when the date is missing or cannot be parsed.
                _tag.FileDate = PictureTakenDate;
                     
                // Only the year is compared here, so any EXIF date in year 1 counts as missing and
                // the file's creation time is used instead.
                if(_tag.FileDate.Year == DateTime.MinValue.Year)
                {
                    _tag.FileDate = fileInfo.CreationTime;
                    _tag.FromCamera = false;
                }
                else
                {
                    _tag.FromCamera = true;
                }
        
                _tag.Name = fileInfo.Name;
                _tag.FileName = file;
                _tag.OriginalFileName = file;

                // Size in kilobytes as a float. For example, a file of 1536 bytes gives 1.5.
                _tag.FileSize = fileInfo.Length/1024f;

                // CheckPreview compares the file's last write time against ModifiedDate, so this
                // sets the starting point for spotting a later change on disk.
                _tag.ModifiedDate = _tag.FileDate;

                image.Dispose();
                original.Dispose();
            }
            else if( mt == MediaType.SONG)
            {
                // Songs have no picture of their own, so their thumbnail is drawn from an icon
                // embedded in this assembly.
                System.Reflection.Assembly theExe = System.Reflection.Assembly.GetExecutingAssembly();
                // The resource name must match the embedded resource's full name.
                Image thumbnail = Image.FromStream(theExe.GetManifestResourceStream("BrileTor.PhotoBrowser.music.ico"));
				
                 // No EXIF data is read for a song, so the date always comes from the file system.
                 _tag.FileDate = fileInfo.CreationTime;
			
                //create the preview bitmap
                Size size = PreviewSize( thumbnail,_previewSize,_previewSize);

                // Unlike the image branch, the icon is scaled by DrawImage into a bitmap of the
                // fitted size, not by GetThumbnailImage.
                Bitmap resizedThumbnail = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppPArgb);

                using (Graphics grfx = Graphics.FromImage(resizedThumbnail))
                {
                    grfx.DrawImage(thumbnail, 
                        new Rectangle(new Point(), new Size(resizedThumbnail.Width, 
                                            resizedThumbnail.Height)),
                        0, 
                        0, 
                        thumbnail.Width, 
                        thumbnail.Height,
                        GraphicsUnit.Pixel);
                }	//end using
                    
                _tag.Thumnail = resizedThumbnail;

                _tag.FromCamera = false;
               
                _tag.Name = fileInfo.Name;
                _tag.FileName = file;
                _tag.OriginalFileName = file;

                _tag.FileSize = fileInfo.Length/1024f;

                _tag.ModifiedDate = _tag.FileDate;

                // Only the loaded icon is disposed. The resized bitmap is kept as the thumbnail.
                thumbnail.Dispose();
            }
            else if( mt == MediaType.VIDEO )
            {
                // The frame from grabber.Image is copied at its own size and pixel format without
                // scaling, so a video thumbnail is not fitted to the preview box.
                ImageGrabber grabber = new ImageGrabber(file);
                Bitmap thumbnail = new Bitmap(grabber.Image.Size.Width, grabber.Image.Size.Height, grabber.Image.PixelFormat);
                using (Graphics grfx = Graphics.FromImage(thumbnail))
                {
                    grfx.DrawImageUnscaled(grabber.Image,0,0,grabber.Image.Width,grabber.Image.Height);
                }

                _tag.Thumnail = thumbnail;

                _tag.FileDate = fileInfo.CreationTime;
                _tag.FromCamera = false;
                _tag.Name = fileInfo.Name;
                _tag.FileName = file;
                _tag.OriginalFileName = file;
                _tag.FileSize = fileInfo.Length/1024f;

                // The frame is copied before the grabber is disposed, so the thumbnail stays valid
                // afterwards.
                grabber.Dispose();
            }
        }

        /// <summary>
        /// Same loading as the single-argument constructor, but every thumbnail is fitted to
        /// thumbNailSize instead of the 180x180 box.
        /// </summary>
        public ImageEntry(string file, System.Drawing.Size thumbNailSize)
        {
            MediaType mt = SystemFramework.Utils.GetMediaType(file);

            FileInfo fileInfo = new FileInfo(file);

            _tag.MediaType = mt;
	
            if( mt == MediaType.IMAGE)
            {
                Bitmap original = (Bitmap)Bitmap.FromFile(file, true);

                Bitmap image = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppPArgb);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.DrawImage(original, 
                        new Rectangle(new Point(), 
                        new Size(image.Width, image.Height)),
                        0, 
                        0, 
                        original.Width, 
                        original.Height, 
                        GraphicsUnit.Pixel);
                }	//end using

                pixelFormat = image.PixelFormat;

                _tag.PhotoSize = image.Size;

                // Items that fail to read or parse are skipped, as in the other constructors.
                foreach( int id in original.PropertyIdList )
                {
                    try
                    {
                        PropertyItem pi = original.GetPropertyItem( id );
						
                        EXIFPropertyItem epi = new EXIFPropertyItem( pi );

                        InnerList.Add( epi );
                    }
                    catch
                    {
                    }
                }

                //create the preview bitmap
                Size previewSize = PreviewSize(image, thumbNailSize.Width, thumbNailSize.Height);

                // For example, with thumbNailSize 100x100 a 3000x4000 image gives 75x100.
                _tag.Thumnail = (Bitmap)image.GetThumbnailImage(
                    previewSize.Width, 
                    previewSize.Height, 
                    null, 
                    IntPtr.Zero);

                _tag.FileDate = PictureTakenDate;
                     
                // Unlike the single-argument constructor, this compares the whole value, so only
                // an exact DateTime.MinValue counts as missing.
                if(_tag.FileDate == DateTime.MinValue)
                {
                    _tag.FileDate = fileInfo.CreationTime;
                    _tag.FromCamera = false;
                }
                else
                {
                    _tag.FromCamera = true;
                }
        
                _tag.Name = fileInfo.Name;
                _tag.FileName = file;
                _tag.OriginalFileName = file;

                _tag.FileSize = fileInfo.Length/1024f;

                _tag.ModifiedDate = _tag.FileDate;

                image.Dispose();
                original.Dispose();
            }
            else if( mt == MediaType.SONG)
            {
                System.Reflection.Assembly theExe = System.Reflection.Assembly.GetExecutingAssembly();
                Image thumbnail = Image.FromStream(theExe.GetManifestResourceStream("BrileTor.PhotoBrowser.music.ico"));
				
                _tag.FileDate = fileInfo.CreationTime;
			
                //create the preview bitmap
                Size size = PreviewSize( thumbnail, thumbNailSize.Width, thumbNailSize.Height);

                Bitmap resizedThumbnail = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppPArgb);

                using (Graphics grfx = Graphics.FromImage(resizedThumbnail))
                {
                    grfx.DrawImage(thumbnail, 
                        new Rectangle(new Point(), new Size(resizedThumbnail.Width, 
                        resizedThumbnail.Height)),
                        0, 
                        0, 
                        thumbnail.Width, 
                        thumbnail.Height,
                        GraphicsUnit.Pixel);
                }	//end using
                    
                _tag.Thumnail = resizedThumbnail;
                
                _tag.FromCamera = false;
               
                _tag.Name = fileInfo.Name;
                _tag.FileName = file;
                _tag.OriginalFileName = file;

                _tag.FileSize = fileInfo.Length/1024f;

                _tag.ModifiedDate = _tag.FileDate;

                thumbnail.Dispose();
            }
            else if( mt == MediaType.VIDEO )
            {
                ImageGrabber grabber = new ImageGrabber(file);
                Bitmap thumbnail = new Bitmap(grabber.Image.Size.Width, grabber.Image.Size.Height, grabber.Image.PixelFormat);
                using (Graphics grfx = Graphics.FromImage(thumbnail))
                {
                    grfx.DrawImageUnscaled(grabber.Image,0,0,grabber.Image.Width,grabber.Image.Height);
                }

                _tag.Thumnail = thumbnail;

                _tag.FileDate = fileInfo.CreationTime;
                _tag.FromCamera = false;
                _tag.Name = fileInfo.Name;
                _tag.FileName = file;
                _tag.OriginalFileName = file;
                _tag.FileSize = fileInfo.Length/1024f;
                _tag.ModifiedDate = _tag.FileDate;

                grabber.Dispose();
            }
        }

        /// <summary>
        /// Builds an entry from an image already in memory, with no file behind it. The caller's
        /// bitmap is not disposed here.
        /// </summary>
        public ImageEntry( System.Drawing.Bitmap bitmap )
        {
            // Property items are read from the caller's bitmap, because the redrawn copy made next
            // carries none.
            Bitmap original = bitmap;

            // The redrawn premultiplied copy becomes the entry's Photo below, so it is not
            // disposed in this constructor.
            Bitmap image = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppPArgb);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.DrawImage(original, 
                    new Rectangle(new Point(), 
                    new Size(image.Width, image.Height)),
                    0, 
                    0, 
                    original.Width, 
                    original.Height, 
                    GraphicsUnit.Pixel);
            }	//end using

            pixelFormat = image.PixelFormat;

            _tag.PhotoSize = image.Size;

            // Items that fail to read or parse are skipped silently.
            foreach( int id in original.PropertyIdList )
            {
                try
                {
                    PropertyItem pi = original.GetPropertyItem( id );
						
                    EXIFPropertyItem epi = new EXIFPropertyItem( pi );

                    InnerList.Add( epi );
                }
                catch
                {
                }
            }

            //create the preview bitmap
            Size previewSize = PreviewSize(image, _previewSize,_previewSize);

            // Fits inside the default 180x180 box.
            _tag.Thumnail = (Bitmap) image.GetThumbnailImage(
                previewSize.Width, 
                previewSize.Height, 
                null, 
                IntPtr.Zero);

            _tag.FromCamera = false;
               
            // There is no file, so the names are empty and the size is zero. DateCreated and
            // DateModified keep PhotoEntry's defaults.
            _tag.Name = "";
            _tag.FileName = "";
            _tag.OriginalFileName = "";

            _tag.FileSize = 0;

            // The Photo setter disposes nothing here, because m_photo is still null. It does call
            // ImagesUpdated on the default document.
            Photo = image;
            PhotoCreated = true;
        }


        /// <summary>
        /// Wraps an existing PhotoEntry without reading any file. The EXIF collection stays empty,
        /// so the EXIF properties return empty strings and PictureTakenDate returns
        /// DateTime.MinValue.
        /// </summary>
        public ImageEntry(PhotoEntry inTag)
        {
            this._tag = inTag;
            PhotoCreated = false;
        }

        /// <summary>
        /// Disposes the full photo and the large preview only. The thumbnail in _tag is left alone,
        /// because _tag may be shared: Tag hands it out. A clone shares the photo and the large
        /// preview.
        /// </summary>
        public void Dispose() 
        {
            // The full photo and the large preview belong to this entry alone, unlike the
            // thumbnail inside _tag.
            if (m_photo != null) m_photo.Dispose();
            if (m_preview != null) m_preview.Dispose();
        }

        /// <summary>
        /// Parent album, locked on this entry. Setting it to null stops every ImagesUpdated
        /// notification from this entry.
        /// </summary>
        internal PhotoAlbumDocument Document
        {
            get
            {
                lock (this)
                {
                    return m_doc;
                } //end lock
            }

            set
            {
                lock (this)
                {
                    m_doc = value;
                }	//end lock
            }	//end setter
        }	//end property Document

        /// <summary>
        /// Returns the same PhotoEntry object, not a copy, so changes made through it also change
        /// this entry. The setter replaces it without disposing the old thumbnail.
        /// </summary>
        public PhotoEntry Tag
        {
            get {
                return this._tag;
            }
            set {
                this._tag = value;
            }
        }
        /// <summary>
        /// Stored in _tag and also used by CompareTo when sorting by rating.
        /// </summary>
        public int Rating
        {
            get {
                return this._tag.Rating;
            }
            set {
                this._tag.Rating = value;
            }
        }

        /// <summary>
        /// Stored in _tag only. Nothing in this class turns the photo or preview using it.
        /// </summary>
        public int Rotation
        {
            get {
                return this._tag.Rotation;
            }
            set {
                this._tag.Rotation = value;
            }
        }

        /// <summary>
        /// The pixel size of the loaded image. It is only filled in by the image branches and the
        /// Bitmap constructor.
        /// </summary>
        public Size ImageSize
        {
            get
            {
                lock (this)
                {
                    return this._tag.PhotoSize;
                } //end lock
            }
        }

        /// <summary>
        /// Kilobytes, as computed in the constructors.
        /// </summary>
        public float FileSize
        {
            get
            {
                lock (this)
                {
                    return this._tag.FileSize;
                } //end lock
            }
        }

        public int Width
        {
            get
            {
                lock (this)
                {
                    return this._tag.PhotoSize.Width;
                } //end lock
            }
        }

        public int Height
        {
            get
            {
                lock (this)
                {
                    return this._tag.PhotoSize.Height;
                } //end lock
            }
        }

        /// <summary>
        /// The setter notifies the document on every assignment, even when the value stays the
        /// same, unlike PreviewDirty.
        /// </summary>
        public bool Selected
        {
            get
            {
                lock (this)
                {
                    return bSelected;
                } //end lock
            }

            set
            {
                lock (this)
                {
                    bSelected = value;
                    if (m_doc != null)
                        m_doc.ImagesUpdated();
                } //end lock
            }
        }

        /// <summary>
        /// True only when the image constructors found an EXIF date.
        /// </summary>
        public bool FromCamera
        {
            get
            {
                return _tag.FromCamera;
            }

            set
            {
                _tag.FromCamera = value;
            }
        }

        public string Name
        {
            get
            {
                return _tag.Name;
            }

            set
            {
                _tag.Name = value;
            }
        }

        public string FileName
        {
            get
            {
                return _tag.FileName;
            }

            set
            {
                _tag.FileName = value;
            }
        }

        public string OriginalFileName
        {
            get
            {
                return _tag.OriginalFileName;
            }

            set
            {
                _tag.OriginalFileName = value;
            }
        }

        public bool Edited
        {
            get
            {
                return _tag.Edited;
            }

            set
            {
                _tag.Edited = value;
            }
        }

        /// <summary>
        /// Written as an XML attribute. The getter is true whenever there is no thumbnail, so
        /// setting false cannot make it false until a thumbnail exists.
        /// </summary>
        [ XmlAttribute ]
        public bool PreviewDirty
        {
            get
            {
                lock (this)
                {
                    return this.m_previewDirty || _tag.Thumnail == null;
                } //end lock
            }

            set
            {
                lock (this)
                {
                    // Notifies the document only when the flag really changes.
                    if (m_previewDirty != value)
                    {
                        m_previewDirty = value;

                        if (m_doc != null)
                        {
                            m_doc.ImagesUpdated();
                        }	//end if we have a parent document
                    }	//end if value changed
                }	//end lock
            }	//end setter
        }	//end property

        /// <summary>
        /// Another name for _tag.FileDate, which holds the EXIF date taken when there is one and
        /// otherwise the file's creation time.
        /// </summary>
        [ XmlAttribute ]
        public DateTime DateCreated
        {
            get
            {
                lock (this)
                {
                    return _tag.FileDate;
                } //end lock
            }
            set
            {
                lock (this)
                {
                    _tag.FileDate = value;
                } //end lock
            }
        }

        /// <summary>
        /// The setter runs CheckPreview, which can replace the value just set with the file's last
        /// write time. For example, if it is set to noon and the file was written at one o'clock,
        /// ModifiedDate ends up as one o'clock and the preview is marked dirty.
        /// </summary>
        [ XmlAttribute ]
        public DateTime DateModified
        {
            get
            {
                lock (this)
                {
                    return _tag.ModifiedDate;
                } //end lock
            }

            set
            {
                lock (this)
                {
                    _tag.ModifiedDate = value;
                    CheckPreview();
                } //end lock
            }
        }	//end property DateModified

        /// <summary>
        /// Same backing value as FileName, but the setter takes the lock and runs CheckPreview
        /// afterwards.
        /// </summary>
        public string Path
        {
            get
            {
                lock (this)
                {
                    return this._tag.FileName;
                } //end lock
            }

            set 
            {
                lock (this)
                {
                    this._tag.FileName = value;

                    //The preview dirty flag will be reset.
                    CheckPreview();
                } //end lock
            }
        }	//end property Path


        /// <summary>
        /// The setter neither locks nor disposes the previous thumbnail, so whoever replaces it
        /// decides what happens to the old bitmap.
        /// </summary>
        [ XmlIgnore ]
        public Bitmap Preview
        {
            get
            {
                lock (this)
                {
                    return this._tag.Thumnail;
                } //end lock
            }

            set
            {
                _tag.Thumnail = value;
            }
        }	//end property Preview

        /// <summary>
        /// Null until CreateLargePreview succeeds.
        /// </summary>
        [ XmlIgnore ]
        public Bitmap LargePreview
        {
            get
            {
                lock (this)
                {
                    return m_preview;
                } //end lock
            }

            set
            {
                m_preview = value;
            }
        }	//end Property LargePreview

        /// <summary>
        /// Lets XML serialization store the thumbnail as PNG bytes in an element named Preview. It
        /// is hidden from IntelliSense through EditorBrowsable.
        /// </summary>
        [ XmlElement( "Preview" ), EditorBrowsable(EditorBrowsableState.Never) ]
        // The property needed for preview serialization
        public byte[] PreviewBits
        {
            get
            {
                lock (this)
                {
                    byte[] bits;
                    // An empty array, not null, stands for no thumbnail, and the setter treats an
                    // empty array the same way.
                    if( _tag.Thumnail != null)	//avoid serializing a null I know its ugly
                    {
                        MemoryStream memoryStream = new MemoryStream();

                        _tag.Thumnail.Save(memoryStream, ImageFormat.Png);

                        bits = memoryStream.ToArray();	
                    }
                    else
                        bits = new byte[0];

                    return bits;

                } //end lock
            }

            set
            {
                lock (this)
                {
                    // The old thumbnail is disposed before the new one is loaded, so an empty
                    // array leaves the entry with no thumbnail.
                    if( this._tag.Thumnail != null )
                    {
                        this._tag.Thumnail.Dispose();
                        this._tag.Thumnail = null;
                    }

                    if(value.Length > 0)
                    {
                        // GDI+ needs the stream of a bitmap made with FromStream to stay open for
                        // the bitmap's lifetime, so this MemoryStream is not disposed here.
                        this._tag.Thumnail = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromStream(
                            new MemoryStream(value));

                        // Once the thumbnail is restored, checks whether the file has been written
                        // since ModifiedDate and marks the preview dirty if so.
                        CheckPreview();
                    }
                } //end lock
            }
        }	//end property PreviewBits

        public Bitmap Photo
        {
            get
            {
                return this.m_photo;
            }

            set
            {
                // Disposes the bitmap being replaced.
                if(m_photo != null)		//dispose if we have one already
                    m_photo.Dispose();

                m_photo = value;

                if (m_doc != null)
                {
                    m_doc.ImagesUpdated();
                }	//end if we have a parent document
            }
        }	//end property Photo

        public bool PhotoCreated
        {
            get
            {
                return m_photoCreated;
            }
            set
            {
                m_photoCreated = value;
            }	//end setter
        }

        /// <summary>
        /// Loads the file again and keeps a full-size copy. Only IMAGE entries are loaded; for any
        /// other media type nothing changes.
        /// </summary>
        public void CreatePhoto()
        {
            Bitmap original = null;
            try
            {
                if( _tag.MediaType == MediaType.IMAGE) 
                {
                    original = (Bitmap)Bitmap.FromFile(_tag.FileName, true);
                    // This copy is non-premultiplied Format32bppArgb, unlike the premultiplied
                    // copies made everywhere else in this class.
                    Bitmap bitmap = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.DrawImage(original, 
                            new Rectangle(new Point(), new Size(bitmap.Width, bitmap.Height)),
                            0, 
                            0, 
                            original.Width, 
                            original.Height, 
                            GraphicsUnit.Pixel);
                    }

                    // Assigns the field directly, so the Photo setter's dispose and ImagesUpdated
                    // call do not run.
                    m_photo = bitmap;
                    m_photoCreated = true;
                }
            }
            catch( Exception )
            {
                // A failure only clears the flag. m_photo keeps whatever it held before.
                m_photoCreated = false;
            }
            finally
            {
                if(original != null)
                    original.Dispose();
            }
        }	//end method CreatePhoto

        /// <summary>
        /// Builds the 480-pixel preview once. It does nothing when m_preview already exists or the
        /// entry is not an image.
        /// </summary>
        public void CreateLargePreview()
        {
            Bitmap original = null;
            try
            {
                if( _tag.MediaType == MediaType.IMAGE && m_preview == null) 
                {
                    original = (Bitmap)Bitmap.FromFile(_tag.FileName, true);
                    Bitmap bitmap = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppPArgb);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.DrawImage(original, new Rectangle(new Point(), 
                            new Size(bitmap.Width, bitmap.Height)),	0, 0, 
                            original.Width,	original.Height, GraphicsUnit.Pixel);
                    }
                    //create the preview bitmap
                    Size size = PreviewSize( bitmap,_previewLargeSize,_previewLargeSize);
                    // GetThumbnailImage returns a new bitmap, so the full-size copy can be
                    // disposed right after.
                    m_preview = (Bitmap) bitmap.GetThumbnailImage(size.Width, size.Height, null, IntPtr.Zero);

                    if (bitmap  != null) bitmap.Dispose();
                }
            }
            catch ( Exception )
            {
                // Any failure, such as a missing or unreadable file, leaves no large preview, and
                // a later call will try again.
                m_preview = null;
            }
            finally
            {
                if(original != null)
                    original.Dispose();
            }
        }	//end method CreateLargePreview

        /// <summary>
        /// Removes the thumbnail and notifies the document. Errors are swallowed, and with no
        /// thumbnail the method does nothing.
        /// </summary>
        public void ClearPreview()
        {
            try
            {
                if( this._tag.Thumnail != null )
                {
                    this._tag.Thumnail.Dispose();
                    this._tag.Thumnail = null;

                    if (m_doc != null)
                    {
                        m_doc.ImagesUpdated();
                    }	//end if we have a parent document
                }
            }
            catch ( Exception )
            {
            }
        } // end ClearPreview


        /// <summary>
        /// Helper function to reset the preview dirty flag if neccessary
        /// </summary>
        private void CheckPreview()
        {
            // All four conditions must hold. A missing file name, an unset ModifiedDate or a
            // missing thumbnail leaves the flag as it is.
            if ((_tag.FileName != null) &&
                (_tag.ModifiedDate != DateTime.MinValue) &&
                (_tag.Thumnail != null) &&
                (File.GetLastWriteTime(_tag.FileName) > _tag.ModifiedDate ) )
            {
                m_previewDirty = true;
                // Moves the baseline forward to the new write time, so one change on disk marks
                // the preview dirty only once.
                _tag.ModifiedDate = File.GetLastWriteTime(_tag.FileName);

                if (m_doc != null)
                {
                    m_doc.ImagesUpdated();
                }	//end if we have a parent document
            }
        }	//end method

        // set up a preview size that maintains the aspect ratio
        // of the image.
        public Size PreviewSize(int width, int height)
        {
            // With no thumbnail, the file at Path is opened just to read its size. Otherwise the
            // current thumbnail is measured, which has the same aspect ratio apart from rounding.
            if (Preview == null)
            {
                using (Image image = Image.FromFile(Path))
                {
                    return PreviewSize(image, width, height);
                }
            }
            else
            {
                return PreviewSize(Preview, width, height);
            }
        }
		
        /// <summary>
        /// Uses the smaller of the two scale factors so that both sides fit the box. This also
        /// enlarges small images. For example, 100x50 in a 180x180 box scales by 1.8 and gives
        /// 180x90.
        /// </summary>
        private Size PreviewSize(Image image, int width, int height)
        {
            // 1 set the width and height of the bitmap, scaling correctly
            Size size = image.Size;

            float scaleX = (float)width/(float)size.Width;
            float scaleY = (float)height/(float)size.Height;
            float scale = Math.Min(scaleX, scaleY);

            // make sure we set something (I am getting width of '0' here)
            width = (int)Math.Max(size.Width * scale, 1);
            // The int cast truncates, and the Math.Max of 1 keeps extreme shapes from reaching
            // zero. For example, 10000x10 in 180x180 scales by 0.018, which gives a height of
            // 0.18, so 1 is used.
            height = (int)Math.Max(size.Height * scale, 1);

            return new Size(width, height);
        }	//end method PreviewSize

        /// <summary>
        /// Rebuilds the thumbnail to fit width x height, drawn from the loaded photo, else from an
        /// image's file, else (song, video) from the current thumbnail.
        /// </summary>
        public void PopulatePreview(int width, int height)
        {
            // The flag is cleared before any work starts, so it stays cleared even if loading the
            // source throws.
            m_previewDirty = false;

            // For a song or a video, the old thumbnail is the only source there is, so it is
            // scaled from itself.
            Image source = m_photo != null ? m_photo
                : _tag.MediaType == MediaType.IMAGE ? Image.FromFile(_tag.FileName) : (Image)_tag.Thumnail;
            Size size = PreviewSize(source, width, height);
            Bitmap thumbnail = (Bitmap)source.GetThumbnailImage(size.Width, size.Height, null, IntPtr.Zero);
            // Only a source loaded from the file here is disposed. The photo and the old thumbnail
            // are left as they are.
            if (source != m_photo && source != _tag.Thumnail)
                source.Dispose();

            // The old thumbnail is disposed only after the new one exists, because it may have
            // been the source.
            if( this._tag.Thumnail != null )
            {
                this._tag.Thumnail.Dispose();
            }
            this._tag.Thumnail = thumbnail;

            if (m_doc != null)
            {
                m_doc.ImagesUpdated();
            }	//end if we have a parent document
        }	//end method PopulatePreview

        /// <summary>
        /// The copy also keeps the selection flag, the parent document and the sort settings, and
        /// it starts with PhotoCreated false.
        /// </summary>
        public object Clone()
        {
            try
            {
                ImageEntry img = new ImageEntry();
                // The shallow copy shares the EXIF list, m_photo and m_preview with this entry;
                // it gets its own PhotoEntry, with its own copy of the thumbnail.
                img = (ImageEntry)this.MemberwiseClone();
                img.Tag = (PhotoEntry)this._tag.Clone();
                // Any exception makes Clone return null.
                img.PhotoCreated = false;

                return img;
            }
            catch
            {
                return null;
            }
        }	//end method Clone

        /// <summary>
        /// Maps the first byte of the Flash item to a label. Value 6 and every value not listed
        /// give an empty string, as do a missing item or an empty value.
        /// </summary>
        public string FlashMode
        {
            get
            {
                string s = "";
                EXIFPropertyItem pi = ItemForEXIFCode(KnownEXIFIDCodes.Flash);

                if (pi != null)
                {
                    try
                    {
                        switch (pi.Value[0])
                        {
                            case 0:
                                s = "No Flash";
                                break;

                            case 1:
                                s = "Flash";
                                break;

                            case 5:
                                s = "Flash Fired, No Strobe Return";
                                break;

                            case 7:
                                s = "Flash With Strobe Return";
                                break;

                            case 6:
                            default:
                                break;
                        }
                    }
                    catch
                    {
                    }
                }

                return s;
            }
        }

        public string FocalLength
        {
            get
            {
                string s = "";
                EXIFPropertyItem pi = ItemForEXIFCode(KnownEXIFIDCodes.FocalLength);

                if (pi != null)
                {
                    try
                    {
                        EXIFRational r = pi.ParsedRational;

                        // Divides the rational and rounds it with no decimals. For example, 183/10
                        // gives "18 mm".
                        s = String.Format("{0:N0} mm", (r.Numerator*1.0)/r.Denominator);
                    }
                    catch
                    {
                    }
                }
                return s;
            }
        }

        public string ExposureTime
        {
            get
            {
                string s = "";
                EXIFPropertyItem pi = ItemForEXIFCode(KnownEXIFIDCodes.ExposureTime);

                if (pi != null)
                {
                    try
                    {
                        EXIFRational r = pi.ParsedRational;

                        // Shows the raw fraction without reducing it, so 10/1000 is shown as
                        // "10/1000 s", not "1/100 s".
                        s = String.Format("{0}/{1} s", r.Numerator, r.Denominator);
                    }
                    catch
                    {
                    }

                }

                return s;
            }
        }

        public string Aperture
        {
            get
            {
                string s = "";

                EXIFPropertyItem pi = ItemForEXIFCode(KnownEXIFIDCodes.ApertureValue);

                if (pi != null)
                {
                    try
                    {
                        EXIFRational r = pi.ParsedRational;

                        // The stored value is an exponent of the square root of two. For example,
                        // 4/1 gives 4.0 and 5/1 gives about 5.66, shown as "5.7".
                        double value = Math.Pow(Math.Sqrt(2), (r.Numerator*1.0)/r.Denominator);

                        s = String.Format("{0:F1}", value);
                    }
                    catch
                    {
                    }
                }
                return s;
            }
        }

        /// <summary>
        /// Like Manufacturer and SoftwareVersion, this gives an empty string when the item is
        /// missing or cannot be parsed.
        /// </summary>
        public string Model
        {
            get
            {
                return parseEXIFString(KnownEXIFIDCodes.Model);
            }

        }

        public string Manufacturer
        {
            get
            {
                return parseEXIFString(KnownEXIFIDCodes.Manufacturer);
            }
        }


        public string SoftwareVersion
        {
            get
            {
                return parseEXIFString( KnownEXIFIDCodes.Software);
            }
        }


        public string HorizontalResolution
        {
            get
            {
                // Empty unless both the resolution unit item and this axis item exist.
                string s = parseResolution(KnownEXIFIDCodes.XResolution);

                return s;
            }
        }	//end property HorizontalResolution

        public string VerticalResolution
        {
            get
            {
                string s = parseResolution(KnownEXIFIDCodes.YResolution);

                return s;
            }
        }	//end property VerticalResolution

        public string DatePictureTaken
        {
            get
            {
                // Text for display. PictureTakenDate gives the same date as a DateTime value.
                return parseEXIFDateTime(KnownEXIFIDCodes.DateTimeOriginal);
            }
        }

        public DateTime PictureTakenDate
        {
            get
            {
                // DateTime.MinValue means there is no usable date, and the image constructors
                // check for that value.
                return oringalEXIFDateTime(KnownEXIFIDCodes.DateTimeOriginal);
            }
        }

        // give access to raw EXIF data.
        public EXIFPropertyItem this[int index]
        {
            // Raw access by position in InnerList, not by EXIF code. An index out of range throws.
            get
            {
                return (EXIFPropertyItem)InnerList[index];
            }
        }

        private DateTime oringalEXIFDateTime(KnownEXIFIDCodes dateItem)
        {
            DateTime date = DateTime.MinValue;

            EXIFPropertyItem pi = ItemForEXIFCode(dateItem);

            if (pi != null)
            {
                try
                {
                    // A parse failure is swallowed, so the caller sees DateTime.MinValue, the same
                    // as a missing item.
                    date = pi.ParsedDate;
                }
                catch
                {
                }
            }
            return date;
        }

        private string parseEXIFDateTime(KnownEXIFIDCodes dateItem)
        {
            string s = "";

            EXIFPropertyItem pi = ItemForEXIFCode(dateItem);

            if (pi != null)
            {
                try
                {
                    // Formats the date with the current culture's short date and long time
                    // patterns.
                    DateTime date = pi.ParsedDate;

                    // set for your locale
                    s = string.Format( "{0:d} {1:T}", date, date);
                }
                catch
                {
                }
            }
            return s;
        }

        private string parseEXIFString( KnownEXIFIDCodes stringItem )
        {
            string s = "";

            EXIFPropertyItem pi = ItemForEXIFCode(stringItem);

            if (pi != null)
            {
                try
                {
                    // Parse failures give an empty string, not an exception.
                    s = pi.ParsedString;
                }
                catch
                {
                }
            }

            return s;
        }

        private string parseResolution(KnownEXIFIDCodes resolutionAxis)
        {
            string s = "";

            EXIFPropertyItem unit = ItemForEXIFCode(KnownEXIFIDCodes.ResolutionUnit);

            EXIFPropertyItem res = ItemForEXIFCode(resolutionAxis);

            if ((unit != null) && (res != null))
            {
                try
                {
                    EXIFRational r = res.ParsedRational;

                    // For example, 72/1 gives "72", and "72 dpi" after the unit is added.
                    double value = (r.Numerator*1.0)/r.Denominator;

                    s = String.Format("{0:N0}", value);

                    // Unit 3 gives dpcm. Unit 2 and every other value give dpi.
                    switch (unit.Value[0])
                    {
                        case 2:
                            s += " dpi";
                            break;

                        case 3:
                            s += " dpcm";
                            break;

                        default:
                            s += " dpi";
                            break;
                    }
                }
                catch
                {
                }
            }
            return s;
        }	//end method parseResolution

        /// <summary>
        /// Linear search that returns the first item with the code, or null when none matches.
        /// Every EXIF property goes through it.
        /// </summary>
        public EXIFPropertyItem ItemForEXIFCode(KnownEXIFIDCodes code)
        {
            EXIFPropertyItem item = null;

            foreach (EXIFPropertyItem pi in InnerList)
            {
                if (pi.EXIFCode == code)
                {
                    item = pi;
                    break;
                }
            }

            return item;
        }

        public PixelFormat PixelFormat
        {
            get
            {
                return this.pixelFormat;
            }
        }

        /// <summary>
        /// Read by CompareTo on the entry it is called on. The other entry's setting is never
        /// consulted.
        /// </summary>
        public SortedBy SortedBy
        {
            get
            {
                return _comparing;
            }

            set
            {
                _comparing = value;
            }
        }

        public bool SortAscending
        {
            get
            {
                return bAscending;
            }
            set
            {
                bAscending = value;
            }
        }

        /// <summary>
        /// The argument is cast without a check, so a non-ImageEntry throws InvalidCastException
        /// and null throws when its Tag is read. A SortedBy value not handled below gives 0.
        /// </summary>
        public int CompareTo(object o)
        {
            ImageEntry ie = (ImageEntry)o;
            int iRes = 0;
            switch (_comparing)
            {
                case SortedBy.Filename:
                    {
                        // Culture-aware string comparison of the display names. Descending order
                        // swaps the operands instead of negating the result.
                        if (bAscending)
                            iRes = String.Compare(this.Tag.Name, ie.Tag.Name);
                        else
                            iRes = String.Compare(ie.Tag.Name, this.Tag.Name);
                        break;
                    }
                case SortedBy.Filedate:
                    {
                        if (bAscending)
                            iRes = DateTime.Compare(this.Tag.FileDate, ie.Tag.FileDate);
                        else
                            iRes = DateTime.Compare(ie.Tag.FileDate, this.Tag.FileDate);
                        break;
                    }
                case SortedBy.Filesize:
                    {
                        // Sizes are compared explicitly, and equal sizes give 0. For example, 2.5
                        // KB against 1.0 KB gives 1 ascending and -1 descending.
                        if (this.Tag.FileSize > ie.Tag.FileSize)
                        {
                            if (bAscending) 
                                iRes = 1;
                            else
                                iRes = -1;
                        }
                        else if (this.Tag.FileSize < ie.Tag.FileSize)
                        {
                            if (bAscending) 
                                iRes = -1;
                            else
                                iRes = 1;
                        }
                        else 
                            iRes = 0;
                        break;
                    }
                case SortedBy.Rating:
                    {
                        // Same pattern as the size comparison. Entries with equal ratings compare
                        // as 0, so their relative order depends on the sort algorithm.
                        if (this.Tag.Rating > ie.Tag.Rating)
                        {
                            if (bAscending) 
                                iRes = 1;
                            else
                                iRes = -1;
                        }
                        else if (this.Tag.Rating < ie.Tag.Rating)
                        {
                            if (bAscending)
                                iRes = -1;
                            else
                                iRes = 1;
                        }
                        else 
                            iRes = 0;
                        break;
                    }
            }
            return iRes;
        }
    }   //end class ImageEntry
}	//end namespace PhotoBrowser
