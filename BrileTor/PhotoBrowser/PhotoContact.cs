using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// Owns the contact collection persisted as SOAP in photo.xml under the per-user application
	/// data folder.
	/// </summary>
	public class PhotoContactManager
	{
	    private PhotoContactCollection _photoContacts = null;
	    private string xmlFileName;

	    /// <summary>
	    /// With an existing photo.xml the collection comes from Read, and any read or
	    /// deserialization error leaves the constructor. Without the file, an empty collection is
	    /// created.
	    /// </summary>
	    public PhotoContactManager()
	    {
			xmlFileName = Application.UserAppDataPath + @"\photo.xml";
			if (File.Exists(xmlFileName)) 
			{
		        Read(xmlFileName);
				return;
			}
			_photoContacts = new PhotoContactCollection();
		}

		public void Save(string fileName)
		{
			// FileMode.Create truncates an existing file, so the previous contents are gone once
			// the stream opens.
			Stream stream = File.Open(fileName,System.IO.FileMode.Create);
			System.Runtime.Serialization.Formatters.Soap.SoapFormatter formatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter(); 
			// Every type reachable from the collection must carry [Serializable], which is why
			// each contact class here is marked.
			formatter.Serialize(stream,_photoContacts);  
			stream.Close();
		}


        public void Read(string fileName)
        {
            Stream stream = File.Open(fileName,System.IO.FileMode.Open);
			System.Runtime.Serialization.Formatters.Soap.SoapFormatter formatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter(); 
			// Replaces the whole collection. A file whose root object is not a
			// PhotoContactCollection raises InvalidCastException here.
			_photoContacts=(PhotoContactCollection)(formatter.Deserialize(stream)); 
			stream.Close();
		}


        public PhotoContactCollection PhotoContacts
        {
            get{return _photoContacts;} 
            set{_photoContacts = value;}
        }
	}

	/// <summary>
	/// Base for entries that sit in a collection or inside a Group. FullName and Address return
	/// null unless a subclass overrides them, so Group.Address always returns null.
	/// </summary>
	[Serializable]
	public abstract class PhotoContact 
	{
	    protected ContactType contact_type;

	    public PhotoContact() 
	    {
		}

	    public ContactType Type
	    {
	        get {return contact_type;}
	        set {contact_type = value;}
	    }

	    public virtual string FullName()
	    {
	        return null;
	    }

	    public virtual string Address()
	    {
	        return null;
	    }
	}
	[Serializable]
	public class Group : PhotoContact
	{
	    string _groupName;

	    PhotoContactCollection _items = null;

	    /// <summary>
	    /// Items has no setter, so apart from deserialization a Group keeps the collection made
	    /// here. Because members are PhotoContact, groups can nest.
	    /// </summary>
	    public Group() 
	    {
			contact_type = ContactType.Group;
			_items = new PhotoContactCollection();
		}

	    public PhotoContactCollection Items
	    {
	        get{return _items;}
	    }

	    public String GroupName
	    {
	        get {return _groupName;}
	        set {_groupName = value;}
	    }

	    public override string FullName()
	    {
	        return _groupName;
	    }

	    public void AddItem(PhotoContact contact)
	    {
	        _items.Add(contact);
	    }

	    /// <summary>
	    /// CollectionBase raises ArgumentException when the contact is not a member.
	    /// </summary>
	    public void RemoveItem(PhotoContact contact)
	    {
	        _items.Remove(contact);
	    }
	}
	[Serializable]
	public class Contact : PhotoContact 
	{
	    string _firstName = "";
	    string _middleName = "";
	    string _lastName = "";

	    ArrayList _emailAddress = new ArrayList();

	    string _streetAddress = "";
	    string _city = "";
	    string _state = "";
	    string _postalCode = "";
	    string _country = "";

	    string _homePhoneNumber = "";
	    string _mobilePhotoNumber = "";
	    string _homeFaxNumber = "";

	    string _companyName = "";

	    string _companyStreetAddress = "";
	    string _companyCity = "";
	    string _companyState = "";
	    string _companyPostalCode = "";
	    string _companyCountry = "";

	    string _companyPhoneNumber = "";
	    string _companyMobilePhotoNumber = "";
	    string _companyFaxNumber = "";
	    string _companyPagerNumber = "";

	    string _companyJobTitle = "";
	    string _companyDepartment = "";

	    /// <summary>
	    /// Spouse starts as a Person with a null Name rather than as null. Both dates start at
	    /// DateTime.MinValue.
	    /// </summary>
	    Person _spouse = new Person();
	    ArrayList _children = new ArrayList();

	    DateTime _birthday = DateTime.MinValue;
	    DateTime _anniversary = DateTime.MinValue;

	    public Contact() 
	    {
			contact_type = ContactType.Contact;
		}

	    public string FirstName
	    {
	        get {return _firstName;}
	        set {_firstName = value;}
	    }
    
	    public string MiddleName
	    {
	        get {return _middleName;}
	        set {_middleName = value;}
	    }
    
	    public string LastName
	    {
	        get {return _lastName;}
	        set {_lastName = value;}
	    }

	    /// <summary>
	    /// LastName "X" and FirstName "Y" give "X, Y"; a new contact with both empty gives ", ".
	    /// </summary>
	    public override string FullName()
	    {
	        return _lastName+", "+_firstName;
	    }

	    /// <summary>
	    /// Builds street, ", ", city, ",", state, with no space after the second comma. "S", "C",
	    /// "T" give "S, C,T"; a new contact with all fields empty gives ", ,".
	    /// </summary>
	    public override string Address()
	    {
	        System.Text.StringBuilder adr = new System.Text.StringBuilder(_streetAddress);
	        adr.Append(", ");
	        adr.Append(_city).Append(",");
	        adr.Append(_state);
			return adr.ToString();
	    }

	    public ArrayList EmailAddresses
	    {
	        get {return _emailAddress;}
	        set {_emailAddress = value;}
	    }

	    /// <summary>
	    /// Returns null for an empty list, else the first address flagged Default, else the first
	    /// address. Example: [a, b(default), c(default)] gives b; [a, b] gives a. Every entry
	    /// checked must be an EmailAddress or the cast throws InvalidCastException.
	    /// </summary>
	    public string DefaultEmail()
	    {
	        if(_emailAddress.Count==0) return null;
	        EmailAddress ea = null;
	        for(int i=0;i<_emailAddress.Count;i++)
	        {
	            ea = (EmailAddress)_emailAddress[i];
	            if(ea.Default)
	            {
	                return ea.Address;
	            }
	        }
	        ea = (EmailAddress)_emailAddress[0];
	        return ea.Address;
	    }

	    public string StreetAddress
	    {
	        get {return _streetAddress;}
	        set {_streetAddress = value;}
	    }
	    public string City
	    {
	        get {return _city;}
	        set {_city = value;}
	    }
	    public string State
	    {
	        get {return _state;}
	        set {_state = value;}
	    }
	    public string PostalCode
	    {
	        get {return _postalCode;}
	        set {_postalCode = value;}
	    }
	    public string Country
	    {
	        get {return _country;}
	        set {_country = value;}
	    }

	    public string HomePhoneNumber
	    {
	        get {return _homePhoneNumber;}
	        set {_homePhoneNumber = value;}
	    }
	    public string MobilePhotoNumber
	    {
	        get {return _mobilePhotoNumber;}
	        set {_mobilePhotoNumber = value;}
	    }
	    public string HomeFaxNumber
	    {
	        get {return _homeFaxNumber;}
	        set {_homeFaxNumber = value;}
	    }

	    public string CompanyName
	    {
	        get {return _companyName;}
	        set {_companyName = value;}
	    }

	    public string CompanyStreetAddress
	    {
	        get {return _companyStreetAddress;}
	        set {_companyStreetAddress = value;}
	    }
	    public string CompanyCity
	    {
	        get {return _companyCity;}
	        set {_companyCity = value;}
	    }
	    public string CompanyState
	    {
	        get {return _companyState;}
	        set {_companyState = value;}
	    }
	    public string CompanyPostalCode
	    {
	        get {return _companyPostalCode;}
	        set {_companyPostalCode = value;}
	    }
	    public string CompanyCountry
	    {
	        get {return _companyCountry;}
	        set {_companyCountry = value;}
	    }

	    public string CompanyPhoneNumber
	    {
	        get {return _companyPhoneNumber;}
	        set {_companyPhoneNumber = value;}
	    }
	    public string CompanyMobilePhotoNumber
	    {
	        get {return _companyMobilePhotoNumber;}
	        set {_companyMobilePhotoNumber = value;}
	    }
	    public string CompanyFaxNumber
	    {
	        get {return _companyFaxNumber;}
	        set {_companyFaxNumber = value;}
	    }
	    public string CompanyPagerNumber
	    {
	        get {return _companyPagerNumber;}
	        set {_companyPagerNumber = value;}
	    }

	    public string CompanyJobTitle
	    {
	        get {return _companyJobTitle;}
	        set {_companyJobTitle = value;}
	    }
	    public string CompanyDepartment
	    {
	        get {return _companyDepartment;}
	        set {_companyDepartment = value;}
	    }

	    public Person Spouse
	    {
	        get {return _spouse;}
	        set {_spouse = value;}
	    }
	    public ArrayList Children
	    {
	        get {return _children;}
	        set {_children = value;}
	    }
	    public DateTime Birthday
	    {
	        get {return _birthday;}
	        set {_birthday = value;}
	    }
	    public DateTime Anniversary
	    {
	        get {return _anniversary;}
	        set {_anniversary = value;}
	    }
	}
	[Serializable]
	public class EmailAddress 
	{
	    String _emailAddress;
	    bool _bDefault;

	    /// <summary>
	    /// Address starts empty and Default false; only the three-argument constructor or the
	    /// setter changes Default.
	    /// </summary>
	    public EmailAddress()
	    {
	        _emailAddress = "";
	        _bDefault = false;
	    }

	    public EmailAddress(string address)
	    {
	        _emailAddress = address;
	        _bDefault = false;
	    }

	    public EmailAddress(string address,bool bDefault)
	    {
	        _emailAddress = address;
	        _bDefault = bDefault;
	    }

	    public String Address
	    {
	        get {return _emailAddress;}
	        set {_emailAddress = value;}
	    }

	    public bool Default
	    {
	        get {return _bDefault;}
	        set {_bDefault = value;}
	    }
	}
	[Serializable]
	public class Person 
	{
	    string _name;
	    DateTime _birthday;

	    public Person()
	    {
	        _name = null;
	        _birthday = DateTime.MinValue;
	    }

	    public Person(string name,DateTime dt)
	    {
	        _name = name;
	        _birthday = dt;
	    }

	    public string Name
	    {
	        get {return _name;}
	        set {_name = value;}
	    }

	    public DateTime Birthday
	    {
	        get {return _birthday;}
	        set {_birthday = value;}
	    }
	}

	/// <summary>
	/// SoapFormatter writes this collection as the root object of photo.xml.
	/// </summary>
	[Serializable]
	public class PhotoContactCollection : System.Collections.CollectionBase 
	{
	   
	    /** 
	     *  Initializes a new instance of PhotoContactCollection.
	     */
	    public PhotoContactCollection() 
	    {
	    }
    
	    /**
	     *  Initializes a new instance of PhotoContactCollection based on
	     *  another PhotoContactCollection.
	     *
	     *  @param value
	     *             A PhotoContactCollection from which the contents are copied.
	     */
	    public PhotoContactCollection(PhotoContactCollection value) 
	    {
	        // Copies references only, so both collections share the same contact objects. A null
	        // argument throws NullReferenceException.
	        this.AddRange(value);
	    }
    
	    /**
	     *  Initializes a new instance of PhotoContactCollection containing
	     *  any array of PhotoContact objects.
	     *
	     *  @param value
	     *             A array of PhotoContact objects.
	     */
	    public PhotoContactCollection(PhotoContact[] value) 
	    {
	        // Same reference copy as the collection overload; a null array throws
	        // NullReferenceException.
	        this.AddRange(value);
	    }

	    /**
	     *  Represents the entry at the specified index of the PhotoContact.
	     */
	    public PhotoContact this[int index]  
	    {
	        get 
	        {
	            // The lock covers only this one read or write; Add, Insert and Remove do not take
	            // it.
	            lock(this) 
	            {
	                return ((PhotoContact)(List[index]));
	            }
	        }
	        set 
	        {
	            lock(this)
	            {
	                this.List[index] = (PhotoContact)value;
	            }
	        }
	    }
    
	    /**
	     *  Adds a PhotoContact with the specified value to the 
	     *  PhotoContactCollection.
	     *
	     *  @param value
	     *           The PhotoContact to add.
	     *
	     *  @return
	     *           The index at which the new element was inserted.
	     *
	     *  @see PhotoContactCollection#AddRange
	     */
	    public int Add(PhotoContact value) 
	    {
	        return (this.List.Add(value));
	    }

	    /**
	     *  Copies the elements of an array to the end of the PhotoContactCollection.
	     *
	     *  @param value
	     *           An array of type PhotoContact containing the objects to add to the collection.
	     *
	     *  @see PhotoContactCollection#Add
	     */
	    public void AddRange(PhotoContact[] value) 
	    {
	        // Appends one at a time through Add, so the range keeps its order after the existing
	        // entries.
	        for (int i = 0; i < value.Length; i++) 
	        {
	            this.Add(value[i]);
	        }
	    }
    
	    /**
	     *  Adds the contents of another PhotoContactCollection to the end of the collection.
	     *
	     *  @param value
	     *           A PhotoContactCollection containing the objects to add to the collection.
	     *
	     *  @see PhotoContactCollection#Add
	     */
	    public void AddRange(PhotoContactCollection value) 
	    {
	        for (int i = 0; i < value.Count; i++) 
	        {
	            this.Add(value[i]);
	        }
	    }

	    /**
	     *  Gets a value indicating whether the 
	     *  PhotoContactCollection contains the specified PhotoContact.
	     *
	     *  @param value
	     *           The PhotoContact to locate.
	     *
	     *  @return
	     *           <c>true</c> if the PhotoContact is found in the collection; 
	     *           otherwise, <c>false</c>.
	     *
	     *  @see PhotoContactCollection#IndexOf
	     */
	    public bool Contains(PhotoContact value) 
	    {
	        return (this.List.Contains(value));
	    }
    
	    /**
	     *  Copies the PhotoContactCollection values to a one-dimensional Array instance at the 
	     *  specified index.
	     *
	     *  @param array
	     *           The one-dimensional Array that is the destination of the values copied from PhotoContactCollection.
	     *  @param index
	     *           The index in array where copying begins.
	     *  
	     *  @exception ArgumentException
	     *            array is multidimensional.
	     *          -or-
	     *          The number of elements in the PhotoContactCollection is greater than the available space between arrayIndex and the end of array.
	     *  @exception ArgumentNullException
	     *             array is a null reference (Nothing in Visual Basic).
	     *  @exception ArgumentOutOfRangeException
	     *             arrayIndex is less than arrays lowerbound.
	     *
	     *  @see Array
	     */
	    public void CopyTo(PhotoContact[] array, int index) 
	    {
	        ((ICollection)(this.List)).CopyTo(array, index);
	    }
    
	    /**
	     *  Returns the zero-based index of the first occurrence of a 
	     *  PhotoContact in the PhotoContactCollection.
	     *
	     *  @param value
	     *           The PhotoContact to locate.
	     *
	     *  @return
	     *           The zero-based index of the first occurrence of the PhotoContact 
	     *           in the entire PhotoContactCollection, if found; otherwise, -1.
	     *
	     *  @see PhotoContactCollection#Contains
	     */
	    public int IndexOf(PhotoContact value) 
	    {
	        return (this.List.IndexOf(value));
	    }

	    /**
	     *  Inserts a PhotoContact into the PhotoContactCollection at the specified index.
	     *
	     *  @param index
	     *           The zero-based index where value should be inserted.
	     *  @param value
	     *           The PhotoContact to insert.
	     *
	     *  @see Collection#Add
	     */
	    public void Insert(int index, PhotoContact value) 
	    {
	        this.List.Insert(index, value);
	    }

	    /**
	     *  Returns an enumerator that can iterate through 
	     *  the PhotoContactCollection.
	     *
	     *  @return
	     *          An PhotoContactEnumerator for the entire PhotoContactCollection.
	     *
	     *  @see IEnumerator
	     */
	    public new PhotoContactEnumerator GetEnumerator() 
	    {
	        // Hiding with new gives foreach over a PhotoContactCollection variable a typed
	        // Current. Through IEnumerable, the CollectionBase enumerator is used instead.
	        return new PhotoContactEnumerator(this);
	    }

	    /**
	     *  Removes a specific PhotoContact from the 
	     *  PhotoContactCollection.
	     *
	     *  @param value
	     *           The PhotoContact to remove from the PhotoContactCollection.
	     *
	     *  @exception ArgumentException
	     *            value is not found in the Collection.
	     */
	    public void Remove(PhotoContact value) 
	    {
	        // Matching uses Equals, which none of the contact classes override, so it is by
	        // reference. A missing value raises ArgumentException.
	        this.List.Remove(value);
	    }
	}
	public class PhotoContactEnumerator: System.Collections.IEnumerator
	{
	    private System.Collections.IEnumerator baseEnumerator;
	    private System.Collections.IEnumerable temp;
    
	    public PhotoContactEnumerator(PhotoContactCollection mappings)
	    {
	        // Casting to IEnumerable reaches CollectionBase's enumerator rather than the
	        // GetEnumerator that hides it. Calling that one would build another
	        // PhotoContactEnumerator endlessly.
	        this.temp = ((System.Collections.IEnumerable)(mappings));
	        this.baseEnumerator = temp.GetEnumerator();
	    }

	    /// <summary>
	    /// Before the first MoveNext or after the last element, the base enumerator throws
	    /// InvalidOperationException.
	    /// </summary>
	    public PhotoContact Current
	    {
	        get
	        {
	            lock(this)
	            {
	                return ((PhotoContact)(baseEnumerator.Current));
	            }
	        }
	    }
    
	    object IEnumerator.Current
	    {
	        get
	        {
	            lock(this)
	            {
	                return baseEnumerator.Current;
	            }
	        }
	    }
    
	    /// <summary>
	    /// Any exception from the underlying enumerator ends iteration as false instead of
	    /// propagating. This includes the InvalidOperationException ArrayList raises after the list
	    /// changes mid-iteration.
	    /// </summary>
	    public bool MoveNext()
	    {
	        try
	        {
	            return baseEnumerator.MoveNext();
	        }
	        catch
	        {
	            return false;
	        }
	    }

	    /// <summary>
	    /// The interface form repeats the same exception-to-false behaviour, so iteration through
	    /// IEnumerator matches direct calls.
	    /// </summary>
	    bool IEnumerator.MoveNext()
	    {
	        try
	        {
	            return baseEnumerator.MoveNext();
	        }
	        catch
	        {
	            return false;
	        }
	    }
    
	    public void Reset()
	    {
	        this.baseEnumerator.Reset();
	    }
    
	    void IEnumerator.Reset()
	    {
	        this.baseEnumerator.Reset();
	    }
	}
}
