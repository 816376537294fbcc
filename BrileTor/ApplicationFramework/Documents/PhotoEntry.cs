/*
 * Holds the metadata of one photo or media item: paths, name, rating, dates, size, rotation, a
 * thumbnail, and lists of History records and PhotoProperty values. Serialization goes through
 * ISerializable, and the deserialization constructor reads back exactly the keys that
 * GetObjectData writes, so the two must be changed together. Clone builds a copy with new lists
 * and a new thumbnail while sharing the list elements. A small History class records an action and
 * when it happened.
 */
using System;
using System.Collections;
using System.Drawing;

using System.Runtime.Serialization;

using BrileTor.SystemFramework;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Zusammenfassung für PhotoEntry.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public class PhotoEntry : ISerializable, ICloneable
	{
		private string _fileName;
		private string _name;
		private string _originalFileName;
		private string _fullPath;
		private string _nodePath;
		private string _savedNodePath;
		private int _rating;
		private bool _bConnected;
		/// <summary>
		/// May be null; Clone copies the bitmap only when one is set.
		/// </summary>
		private Bitmap _thumnail;
		private float _fileSize;
		private bool _bFromCamera;
		private bool _bEdited;
		private DateTime _photoTakenDate;
		private DateTime _modifiedDate;
		private int _majorVersion;
		private int _minorVersion;
		private Size _imageSize;
		private MediaType _mediaType;
		private int _rotation;
		private ArrayList _historys;
		private ArrayList _properties;

		/// <summary>
		/// A new entry starts with rating 3, both dates at the current time, version 1.0, an image
		/// media type, rotation 0 and a history holding one default History record.
		/// </summary>
		public PhotoEntry()
		{
            _name = "";
			_rating = 3;
			_bConnected = true;
			_fileSize = 0.0f;
			_photoTakenDate = System.DateTime.Now;
            _modifiedDate = System.DateTime.Now;
			_bFromCamera = false;	// by default
			_majorVersion = 1;	//1.0 by default
			_minorVersion = 0;
			_bEdited = false;	// by default
			_mediaType = MediaType.Image;
			_rotation = 0; // by default
			_historys = new System.Collections.ArrayList();
			History newHistory = new History();
			_historys.Add(newHistory);
			_properties = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Every key must be present in the stream, since SerializationInfo.GetValue throws for a
		/// missing name; fields are assigned directly, so the Rating range check does not apply
		/// here.
		/// </summary>
		public PhotoEntry(SerializationInfo info, StreamingContext context)
		{
			_majorVersion = (int)info.GetValue("MAJOR_VERSION", typeof(int));	
			_minorVersion = (int)info.GetValue("MINOR_VERSION", typeof(int));	
			_fullPath = (string)info.GetValue("FULL_PATH", typeof(string));
			_fileName = (string)info.GetValue("FILE_NAME", typeof(string));
			_name = (string)info.GetValue("NAME", typeof(string));
			_originalFileName = (string)info.GetValue("ORIGINAL_FILE_NAME", typeof(string));
			_nodePath = (string)info.GetValue("NODE_PATH", typeof(string));
			_savedNodePath = (string)info.GetValue("SAVED_NODE", typeof(string));
			_rating = (int)info.GetValue("RATING", typeof(int));
			_bConnected = (bool)info.GetValue("CONNECTED", typeof(bool));
			_bEdited = (bool)info.GetValue("EDITED", typeof(bool));
			_fileSize = (float)info.GetValue("FILE_SIZE", typeof(float));
			_photoTakenDate = info.GetDateTime("FILE_DATE");
			_modifiedDate = info.GetDateTime("MODIFIED_DATE");
			_bFromCamera = (bool)info.GetValue("FROM_CAMERA", typeof(bool));
			_mediaType = (MediaType)info.GetValue("MEDIA_TYPE", typeof(int));
			_rotation = (int)info.GetValue("ROTATION", typeof(int));
			_historys = (ArrayList)info.GetValue("PHOTO_HISTORY", typeof(ArrayList));
			_properties = (ArrayList)info.GetValue("PHOTO_PROPERTY", typeof(ArrayList));
			_imageSize = (Size)info.GetValue("IMAGE_SIZE", typeof(Size));
			_thumnail = (Bitmap)info.GetValue("THUMNAIL", typeof(Bitmap));
		}


        #region ISerializable メンバ

        /// <summary>
        /// The media type is stored as an int and cast back on reading; FILE_DATE carries the
        /// photo-taken date that the FileDate property exposes.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("MAJOR_VERSION", _majorVersion);	
			info.AddValue("MINOR_VERSION", _minorVersion);	
			info.AddValue("FULL_PATH", _fullPath);	
			info.AddValue("FILE_NAME", _fileName);	
			info.AddValue("NAME", _name);
			info.AddValue("ORIGINAL_FILE_NAME", _originalFileName);
			info.AddValue("NODE_PATH", _nodePath);
			info.AddValue("SAVED_NODE", _savedNodePath);
			info.AddValue("RATING", _rating);
			info.AddValue("CONNECTED", _bConnected);
			info.AddValue("EDITED", _bEdited);
			info.AddValue("FILE_SIZE", _fileSize);
			info.AddValue("FILE_DATE", _photoTakenDate);
			info.AddValue("MODIFIED_DATE", _modifiedDate);
			info.AddValue("FROM_CAMERA", _bFromCamera);
			info.AddValue("MEDIA_TYPE", (int)_mediaType);
			info.AddValue("ROTATION", _rotation);
			info.AddValue("PHOTO_HISTORY", _historys);
			info.AddValue("PHOTO_PROPERTY", _properties);
			info.AddValue("IMAGE_SIZE", _imageSize);
			info.AddValue("THUMNAIL", _thumnail);
		}

		#endregion	// ISerializable

		/// <summary>
		/// The default constructor adds one History record, but it is replaced by a copy of this
		/// entry's history list. ArrayList.Clone is shallow, so both entries get their own lists
		/// while sharing the History and PhotoProperty objects in them; the thumbnail is duplicated
		/// rather than shared.
		/// </summary>
		public object Clone()
		{
			PhotoEntry item = new PhotoEntry();

			item._bConnected = _bConnected;
			item._bEdited = _bEdited;
			item._bFromCamera = _bFromCamera;
			item._fileName = _fileName;
			item._name = _name;
			item._fileSize = _fileSize;
			item._fullPath = _fullPath;
			item._historys = (ArrayList)_historys.Clone();
			item._imageSize = _imageSize;
			item._majorVersion = _majorVersion;
			item._mediaType = _mediaType;
			item._minorVersion = _minorVersion;
			item._nodePath = _nodePath;
			item._originalFileName = _originalFileName;
			item._photoTakenDate = _photoTakenDate;
            item._modifiedDate = _modifiedDate;
			item._rotation = _rotation;
			item._properties = (ArrayList)_properties.Clone();
			item._rating = _rating;
			item._savedNodePath = _savedNodePath;
			item._thumnail = _thumnail != null ? (Bitmap)_thumnail.Clone() : null;	// make new copy of it.

			return item;
		}

		#region Properties
		public int MajorVersion
		{
			get { return _majorVersion; }
			set { _majorVersion = value; }
		}

		public int MinorVersion
		{
			get { return _minorVersion; }
			set { _minorVersion = value; }
		}
		public string FilePath
		{
			get { return _fullPath; }
			set { _fullPath = value; }
		}

		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string OriginalFileName
		{
			get { return _originalFileName; }
			set { _originalFileName = value; }
		}

		public string NodePath
		{
			get { return _nodePath; }
			set { _nodePath = value; }
		}

		public string SavedNodePath
		{
			get { return _savedNodePath; }
			set { _savedNodePath = value; }
		}

		public int Rating
		{
			get { return _rating; }
			set	
			{ 
				// Accepts 0 through 5; for example, 6 throws ArgumentOutOfRangeException and
				// leaves the current rating unchanged.
				if (value >= 0 && value < 6) // constant setting
					_rating = value; 
				else
					throw new ArgumentOutOfRangeException ("Rating", value, "Rating is outside its valid range");
			}
		}

		public Bitmap Thumnail
		{
			get { return _thumnail; }
			set { _thumnail = value; }
		}

		public bool Connected
		{
			get { return _bConnected; }
			set { _bConnected = value;}
		}

		public bool Edited
		{
			get {return _bEdited;}
			set {_bEdited = value;}
		}

		public bool FromCamera
		{
			get {return _bFromCamera;}
			set {_bFromCamera = value;}
		}

		public float FileSize
		{
			get { return _fileSize; }
			set { _fileSize= value; }
		}

		public DateTime FileDate
		{
			get { return _photoTakenDate; }
			set { _photoTakenDate = value; }
		}

		public DateTime ModifiedDate
		{
            get { return _modifiedDate; }
            set { _modifiedDate = value; }
        }

        public Size PhotoSize
        {
            get { return _imageSize; }
            set { _imageSize = value; }
        }

        public MediaType MediaType
		{
			get { return _mediaType; }
			set { _mediaType = value; }
		}

		public int Rotation
		{
			get { return _rotation; }
			set	{ _rotation = value; }
		}

		/// <summary>
		/// Returns the live list, so changes through it affect this entry; the setter takes any
		/// list, and GetHistory casts each element to History.
		/// </summary>
		public ArrayList Historys 
		{ 
			get { return _historys; }
			set {_historys = value;}
		}

		public void AddHistory(History hist) 
		{ 
			_historys.Add(hist);
		}

		/// <summary>
		/// Index must lie within the list, otherwise ArrayList throws ArgumentOutOfRangeException.
		/// </summary>
		public History GetHistory(int index) 
		{ 
			return (History)_historys[index];
		}

		/// <summary>
		/// Copies references into a new array: resizing the array leaves the entry's list alone,
		/// but the History objects are shared.
		/// </summary>
		public History[] GetHistory() 
		{ 
			History[] cloneHist = new History[_historys.Count];

			for (int ind=0; ind<_historys.Count; ind++)
				cloneHist[ind] = (History)_historys[ind];

			return cloneHist;
		}

        public ArrayList Properties 
		{ 
			get { return _properties; }
			set { _properties = value; }
		}

        public void AddProperty(PhotoProperty prop) 
		{ 
			_properties.Add(prop);
		}

		public PhotoProperty GetProperty(int index) 
		{ 
			return (PhotoProperty)_properties[index];
		}

		/// <summary>
		/// Like GetHistory: a new array of the shared PhotoProperty objects, in list order.
		/// </summary>
		public PhotoProperty[] GetProperty() 
		{ 
			PhotoProperty[] allProp = new PhotoProperty[_properties.Count];

			for(int ind=0; ind<_properties.Count; ind++)
				allProp[ind] = (PhotoProperty)_properties[ind];

			return allProp;
		}
		#endregion
	}

	#region History class
	/// <summary>
	/// One history record, defaulting to Action.Imported at the moment of construction.
	/// </summary>
	[Serializable]
	public class History
	{
		private Action _action;
		private DateTime _actionDate;

		public History()
		{
			this._action = Action.Imported;
			this._actionDate = System.DateTime.Now;
		}

		public Action Action
		{
			set{_action = value;}
			get{return _action;}
		}
		public DateTime ActionDate
		{
			set{_actionDate = value;}
			get{return _actionDate;}
		}
	}
	#endregion
}
