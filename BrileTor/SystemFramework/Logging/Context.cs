/*
 * Keeps one logging context per thread: identity values (thread name, cultures, priority, system,
 * application and user names) plus a string property bag that can be read by name or by sorted
 * index. CurrentContext creates a MutableContext the first time a thread asks and stores it in a
 * named thread data slot, so later calls on that thread get the same live instance. The mutable
 * form keeps values in a Hashtable and rebuilds a sorted name cache only after a name is added or
 * removed. Copy freezes it into an ImmutableContext, whose mutators do nothing.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Security.Principal;
using System.Threading;

namespace BrileTor.SystemFramework.Logging
{
	public abstract class Context
	{
		/// <summary>
		/// Shared zero-length result, returned whenever there are no properties so no new empty
		/// array is allocated.
		/// </summary>
		protected static string[] EMPTY_STRING_ARRAY = new String[0];
		/// <summary>
		/// Suffixes stripped from the domain's friendly name when no application name is
		/// configured; they are matched against the lower-cased name.
		/// </summary>
		private static String[] FILE_EXTENSIONS = {".asp", ".aspx", ".dll", ".exe"};
		/// <summary>
		/// Names the thread data slot: the first 16 characters of a new Guid's text, fixed for the
		/// type's lifetime, so every thread looks up the same slot.
		/// </summary>
		private static readonly String GUID = Guid.NewGuid().ToString().ToUpper().Substring(0,16);


		protected String m_threadName;
		protected ThreadPriority m_threadPriority;
		protected CultureInfo m_culture;
		protected CultureInfo m_uiCulture;

		/// <summary>
		/// Read once when the type is initialized; each new MutableContext starts from this value.
		/// </summary>
		protected static String defaultSystemName = Environment.MachineName;

		protected String m_systemName,
						 m_applicationName,
						 m_userName;


		public abstract bool			IsMutable			{ get; }
		public abstract string[]		PropertyNames		{ get; }
		public abstract int				PropertyCount		{ get; }
		public abstract string			GetPropertyName(int index);
		public abstract string			GetProperty(int index);
		public abstract string			GetProperty(string propertyName);
		public abstract void			Refresh();

		public abstract void			ClearProperties();
		public abstract void			RemoveProperty(string propertyName);
		public abstract void			SetProperty(string propertyName, string propertyValue);
		public abstract Context			Copy();

		/// <summary>
		/// A thread's first read creates the context and stores it in the slot; later reads on that
		/// thread return that same mutable instance, so take a snapshot with Copy before handing it
		/// elsewhere.
		/// </summary>
		public static Context CurrentContext
		{
			get
			{
				LocalDataStoreSlot slot = Thread.GetNamedDataSlot(GUID);
				Context context	= (Context)Thread.GetData(slot);

				if(context == null)
				{
					context = new MutableContext();
					Thread.SetData(slot, context);
				}

				return context;
			}
		}

		public String ApplicationName
		{
			get { return m_applicationName; }
			set { m_applicationName = value; }
		}

		public String SystemName
		{
			get { return m_systemName; }
			set { m_systemName = value; }
		}

		public String UserName
		{
			get { return m_userName; }
			set { m_userName = value; }
		}

		public string ThreadName
		{
			get { return m_threadName; }
		}

		public CultureInfo Culture
		{
			get { return m_culture; }
		}

		public CultureInfo UICulture
		{
			get { return m_uiCulture; }
		}

		public ThreadPriority ThreadPriority
		{
			get { return m_threadPriority; }
		}


		#region Private classes

		/// <summary>
		/// The live per-thread context; m_propertyNames is a sorted cache whose first
		/// m_propertyCount slots are valid only while m_arePropertyNamesChanged is false.
		/// </summary>
		private sealed class MutableContext : Context
		{
			private Hashtable	m_properties;
			private string[]	m_propertyNames;
			private int 		m_propertyCount;
			private bool		m_arePropertyNamesChanged;

			public MutableContext()
			{
				// Initial capacity 50 with load factor 0.5.
				m_properties					= new Hashtable(50, 0.5f);
				m_propertyNames					= new string[50];
				m_propertyCount					= 0;
				m_arePropertyNamesChanged		= false;

				Thread currentThread			= Thread.CurrentThread;
				        m_threadName			= currentThread.Name;
				        m_culture				= currentThread.CurrentCulture;
				        m_uiCulture				= currentThread.CurrentUICulture;
				        m_threadPriority		= currentThread.Priority;
				        m_systemName			= defaultSystemName;
				        m_userName				= Environment.UserName;
				        // The configured application name may be null; the friendly domain name is
				        // then used instead.
				        m_applicationName		= AppDomain.CurrentDomain.SetupInformation.ApplicationName;

				if(m_applicationName == null)
				{
					// Example: friendly name "MyApp.exe" lowers to "myapp.exe", matches ".exe",
					// and becomes "MyApp"; the break means at most one suffix is removed.
					m_applicationName	= Thread.GetDomain().FriendlyName;
					string lower	= m_applicationName.ToLower();
					for(int i=0; i<FILE_EXTENSIONS.Length; i++)
					{
						if(lower.EndsWith(FILE_EXTENSIONS[i]))
						{
							m_applicationName = m_applicationName.Substring(0, m_applicationName.Length-FILE_EXTENSIONS[i].Length);
							break;
						}
					}
				}
			}//MutableContext

			#region Implementation of Context

			public override int PropertyCount
			{
				get { return m_propertyCount; }
			}

			public override string[] PropertyNames
			{
				get
				{
					// The cache is rebuilt lazily: if the count fits, the old array is cleared and
					// reused; otherwise it grows to twice the count, e.g. 50 names in a 50-slot
					// array gives a new 100-slot array.
					if(m_arePropertyNamesChanged)
					{
						//m_propertyNames contains more objects than necessary
						if(m_propertyCount < m_propertyNames.Length)
						{
							Array.Clear(m_propertyNames, 0, m_propertyNames.Length);
						}
						else
						{
							m_propertyNames = new string[m_propertyCount*2];
						}
						if(m_propertyCount != 0)
						{
							IEnumerator keysEnumerator = m_properties.Keys.GetEnumerator();
							for(int i=0; keysEnumerator.MoveNext(); i++)
							{
								m_propertyNames[i] = (string)keysEnumerator.Current;
							}
							// Keys come out in Hashtable order, so only the filled range is
							// sorted, using the default string comparison.
							Array.Sort(m_propertyNames, 0, m_propertyCount);
 
						}
						m_arePropertyNamesChanged = false;
					}
					if(m_propertyCount == 0)
					{
						return EMPTY_STRING_ARRAY;
					}
					else
					{
						// Returns a copy so callers cannot disturb the cache.
						string[] array     = new string[m_propertyCount];
						Array.Copy(m_propertyNames, 0, array, 0, m_propertyCount);
						return array;
					}
				}
			}

			/// <summary>
			/// Indexes follow sorted name order, so index 0 is the first name in sort order, not
			/// the first one set.
			/// </summary>
			public override string GetPropertyName(int index)
			{
				if(index < 0 || index >= m_propertyCount)
				{
					throw new IndexOutOfRangeException();
				}

				if(m_arePropertyNamesChanged)
				{
					//m_propertyNames contains more objects than necessary
					if(m_propertyCount < m_propertyNames.Length)
					{
						Array.Clear(m_propertyNames, 0, m_propertyNames.Length);
					}
					else
					{
						m_propertyNames = new string[m_propertyCount*2];
					}
					if(m_propertyCount != 0)
					{
						IEnumerator keysEnumerator = m_properties.Keys.GetEnumerator();
						for(int i=0; keysEnumerator.MoveNext(); i++)
						{
							m_propertyNames[i] = (string)keysEnumerator.Current;
						}
						Array.Sort(m_propertyNames, 0, m_propertyCount);
					}
					m_arePropertyNamesChanged = false;
				}

				return m_propertyNames[index];
			}//GetPropertyName

			/// <summary>
			/// Maps the index through the same sorted cache, so GetPropertyName(i) and
			/// GetProperty(i) refer to the same pair.
			/// </summary>
			public override string GetProperty(int index)
			{
				if(index >= m_propertyCount)
				{
					throw new IndexOutOfRangeException();
				}

				if(m_arePropertyNamesChanged)
				{
					//m_propertyNames contains more objects than necessary
					if(m_propertyCount < m_propertyNames.Length)
					{
						Array.Clear(m_propertyNames, 0, m_propertyNames.Length);
					}
					else
					{
						m_propertyNames = new string[m_propertyCount*2];
					}
					if(m_propertyCount != 0)
					{
						IEnumerator keysEnumerator = m_properties.Keys.GetEnumerator();
						for(int i=0; keysEnumerator.MoveNext(); i++)
						{
							m_propertyNames[i] = (string)keysEnumerator.Current;
						}
						Array.Sort(m_propertyNames, 0, m_propertyCount);
					}
					m_arePropertyNamesChanged = false;
				}

				return (string)m_properties[m_propertyNames[index]];
			}//GetProperty

			/// <summary>
			/// A null name gives null, the same answer as a missing property.
			/// </summary>
			public override string GetProperty(string propertyName)
			{
				if(propertyName == null)
				{
					return null;
				}

				//Important: Returns null if the property does not exist
				return (string)m_properties[propertyName];
			}//GetProperty

			/// <summary>
			/// The context is cached per thread, so thread name, cultures and priority are re-read
			/// here in case they changed after creation; system and user names are only filled in
			/// when they are null.
			/// </summary>
			public override void Refresh()
			{
				Thread currentThread		= Thread.CurrentThread;
				        m_threadName		= currentThread.Name;
				        m_culture			= currentThread.CurrentCulture;
				        m_uiCulture			= currentThread.CurrentUICulture;
				        m_threadPriority	= currentThread.Priority;

				if(m_applicationName == null)
				{
					m_applicationName	= Thread.GetDomain().FriendlyName;

					if(m_applicationName == null)
					{
						m_applicationName	= Thread.GetDomain().FriendlyName;
						string lower			= m_applicationName.ToLower();
						for(int i=0; i<FILE_EXTENSIONS.Length; i++)
						{
							if(lower.EndsWith(FILE_EXTENSIONS[i]))
							{
								m_applicationName =  m_applicationName.Substring(0, m_applicationName.Length-FILE_EXTENSIONS[i].Length);
								break;
							}
						}
					}
				}

				if(m_systemName == null)
				{
					m_systemName = Environment.MachineName;
				}

				if(m_userName == null)
				{
					m_userName = Environment.UserName;
				}
			}//Refresh

			/// <summary>
			/// Only the first m_propertyCount cache slots can hold names, so only they are cleared;
			/// with a count of zero the cache is already consistent, hence the flag is reset.
			/// </summary>
			public override void ClearProperties()
			{
				m_properties.Clear();
				Array.Clear(m_propertyNames, 0, m_propertyCount);
				m_propertyCount               = 0;
				m_arePropertyNamesChanged     = false;

			}//ClearProperties

			/// <summary>
			/// The count drops only when the key really existed, keeping it equal to the
			/// Hashtable's size.
			/// </summary>
			public override void RemoveProperty(string propertyName)
			{
				if(propertyName == null)
				{
					return;
				}

				if(m_properties.ContainsKey(propertyName))
				{
					m_properties.Remove(propertyName);
					m_propertyCount--;
					m_arePropertyNamesChanged = true;
				}
			}//RemoveProperty

			/// <summary>
			/// A null value means removal. Replacing an existing key leaves the set of names
			/// unchanged, so the cache stays valid and only new keys mark it as changed.
			/// </summary>
			public override void SetProperty(string propertyName, string propertyValue)
			{
				if(propertyName == null)
				{
					throw new ArgumentNullException();
				}
				if(propertyValue == null)
				{
					RemoveProperty(propertyName);
					return;
				}

				if(m_properties.ContainsKey(propertyName))
				{
					m_properties[propertyName] = propertyValue;
				}
				else
				{
					m_properties[propertyName] = propertyValue;
					m_arePropertyNamesChanged  = true;
					m_propertyCount++;
				}

			}//SetProperty


			public override Context Copy()
			{
				// Snapshots the current identity values and properties; later changes to this
				// context do not reach the copy.
				return new ImmutableContext(this);
			}//Copy

			public override bool IsMutable
			{
				get { return true; }
			}

			#endregion
		}//MutableContext

		/// <summary>
		/// Frozen snapshot backed by two parallel arrays of names and values.
		/// </summary>
		private sealed class ImmutableContext : Context
		{
			private string[]       propertyNames;
			private string[]       propertyValues;

			public ImmutableContext(MutableContext context)
			{
				m_threadName			= context.m_threadName;
				m_culture				= context.m_culture;
				m_uiCulture				= context.m_uiCulture;
				m_threadPriority		= context.m_threadPriority;
				m_applicationName		= context.m_applicationName;
				m_systemName			= context.m_systemName;
				m_userName				= context.m_userName;

				// PropertyNames returns a sorted copy, and each value is looked up by its name, so
				// propertyValues[i] belongs to propertyNames[i].
				propertyNames           = context.PropertyNames;
				if(propertyNames.Length == 0)
				{
					propertyValues      = Context.EMPTY_STRING_ARRAY;
				}
				else
				{
					propertyValues      = new string[propertyNames.Length];
					for(int i=0; i<propertyValues.Length; i++)
					{
						propertyValues[i]   = context.GetProperty(propertyNames[i]);
					}
				}

			}//ImmutableContext

			#region Implementation of Context

			public override int PropertyCount
			{
				get { return propertyNames.Length; }
			}

			/// <summary>
			/// Returns a copy so the snapshot's array cannot be altered through it.
			/// </summary>
			public override string[] PropertyNames
			{
				get
				{
					int size		= propertyNames.Length;
					if(size == 0)
					{
						return EMPTY_STRING_ARRAY;
					}
					string[] array		= new string[size];
					Array.Copy(propertyNames, 0, array, 0, size);
					return array;
				}
			}

			/// <summary>
			/// There is no explicit range check; an out-of-range index throws from the array access
			/// itself.
			/// </summary>
			public override string GetPropertyName(int index)
			{
				return propertyNames[index];
			}

			public override string GetProperty(int index)
			{
				return propertyValues[index];
			}

			/// <summary>
			/// Linear search over the names; a null name matches nothing and yields null.
			/// </summary>
			public override string GetProperty(string propertyName)
			{
				for(int i=0; i<propertyNames.Length; i++)
				{
					if(propertyNames[i].Equals(propertyName))
					{
						return propertyValues[i];
					}
				}
				return null;
			}

			/// <summary>
			/// The mutators are deliberately empty so the snapshot never changes; IsMutable tells
			/// callers that writes are ignored.
			/// </summary>
			public override void Refresh()
			{
			}

			public override void ClearProperties()
			{
			}

			public override void RemoveProperty(string propertyName)
			{
			}

			public override void SetProperty(string propertyName, string propertyValue)
			{
			}

			public override Context Copy()
			{
				// Already immutable, so the same instance serves as its own copy.
				return this;
			}//Copy

			public override bool IsMutable
			{
				get { return false; }
			}

			#endregion
		}//ImmutableContext

		#endregion
	}//Context
}//BrileTor.SystemFramework.Logging
