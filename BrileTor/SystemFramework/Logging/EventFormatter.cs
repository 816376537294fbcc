#region Using directives

using System;
using System.Text;

#endregion

/*! @file EventFormatter.cs Source file that defines the EventFormatter class. */

namespace BrileTor.SystemFramework.Logging
{
	/// @brief Provides a mechanism for formatting events.
	/// 
	/// Subclasses of this class are responsible for applying some presentational 
	/// formatting to event messages.  The format is obviously subjective and basically lets 
	/// a developer decide how they would like to see the event messages logged.
	/// 
	/// @ingroup log4net_namespace
	/// @ingroup log4net_class
	public abstract class EventFormatter
	{
		#region Protected member variables

		/// <summary>Formatter to use for data items associated with log entry</summary>
		protected DataFormatter m_dataFormatter;

		/// <summary>Encoding used by this formatter and its data formatter</summary>
		protected System.Text.Encoding m_encoding = System.Text.Encoding.UTF8;

		/// <summary>string to print at beginning of each log entry</summary>
		protected string m_prefix = null;

		/// <summary>string to print at end of each log entry</summary>
		protected string m_suffix = null;

		/// <summary>object for locking the EventFormatter</summary>
		protected object monitor = new object();

		#endregion private fields

		#region Public instance methods

		/// @brief Applies some sort of presentational formatting to the event
		///
		/// Subclasses will implement this method based on their own subjective 
		/// formatting notion.  This base class method is abstract and should be 
		/// overridden in a subclass.
		/// 
		/// @param _event The log event to be formatted for presentation
		/// 
		/// @return The string representation of the event in the particular type of format
		abstract public string Format(Event _event);

		#endregion Public instance methods

		#region Public instance properties

		/// @brief Gets/sets this formatter's instance of DataFormatter
		/// 
		/// Use this method to associatate a data formatter with EventFormatter's data
		/// formatter. Note that the given DataFormatter is assumed to be a newly created instance. 
		/// Internally, the DataFormatter is copied and then inserted, whereas the originally 
		/// given instance is discarded.
		/// 
		/// @exception System.ArgumentNullException You cannot set the data formatter 
		/// to null
		/// 
		/// @exception System.ArgumentException The given DataFormatter is invalid to this EventFormatter
		///    (the DataFormatter needs to be supported)
		public DataFormatter DataFormatter
		{
			// The value is copied before any use, so the caller's instance is never the one this
			// formatter stores.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				// First create a copy of the provided DataFormatter... we use the copy for all operations
				DataFormatter newFormatter = value.Copy();

				lock (monitor)
				{
					// The subclass hook decides. A rejected formatter throws and leaves the
					// current one in place.
					if (UpdateDataFormatter(newFormatter))
					{
						m_dataFormatter = newFormatter;
					}
					else
					{
						throw new ArgumentException("Invalid data formatter");
					}
				}
			}
			get
			{
				return m_dataFormatter;
			}
		}

		/// @brief Gets/sets this formatter's 'prefix' string
		/// 
		/// The prefix is a static string that is printed out before each
		/// event message is formatted.  As opposed to the event timestamp,
		/// this prefix is completely static and does not change per formatted event
		/// log message.
		/// 
		/// @note A prefix is not necessarily used by all subclasses.
		///
		/// @return The prefix in String format
		/// @param _newPrefix The prefix to use in String format
		public string Prefix
		{
			get
			{
				return m_prefix;
			}
			set
			{
				lock(monitor)
				{
					// The hook runs before the field is assigned, so an override that reads
					// m_prefix still sees the previous value.
					if (UpdatePrefix(value))
					{
						m_prefix = value;
					}
					else
					{
						throw new ApplicationException("Invalid operation");
					}
				}
			}
		}

		/// <summary>
		/// Subclasses should override this method in each subclass that must preprocess
		/// the prefix when it is changed.  For example, when using a prefix pattern,
		/// one must parse the prefix into a token tree.
		/// </summary>
		/// <param name="_newPrefix">The new prefix to use</param>
		/// <returns>
		/// true if prefix to be used; otherwise false (i.e., if tokenization of
		/// new prefix fails and we were parsing rsulting token tree)
		/// </returns>
		protected virtual bool UpdatePrefix(string _newPrefix)
		{
			return true;
		}

		/// @brief Gets/sets this formatter's 'suffix' string
		/// 
		/// The suffix is a static string that is printed out after each
		/// event message is formatted.  As opposed to the event timestamp,
		/// this suffix is completely static and does not change per formatted event
		/// log message.
		/// 
		/// @return The suffix in String format
		/// @param _newSuffix The suffix to use in String format
		public string Suffix
		{
			get
			{
				return m_suffix;
			}
			set
			{
				lock (monitor)
				{
					// The hook runs before m_suffix is assigned, so an override that reads
					// m_suffix sees the previous suffix.
					if (UpdateSuffix(value))
					{
						m_suffix = value;
					}
					else
					{
						throw new ApplicationException("Invalid operation");
					}
				}
			}
		}

		/// <summary>Subclasses should override this method in each subclass that must preprocess the suffix when it is changed.  For example, when using a suffix pattern, one must parse the suffix into a token tree.</summary>
		/// <param name="_newSuffix">The new suffix value to use</param>
		/// <returns>true if suffix can be used; otherwise false</returns>
		protected virtual bool UpdateSuffix(string _newSuffix)
		{
			return true;
		}

		/// <summary>
		/// Subclasses should override this method in each subclass that must handle updating an associated data formatter.  For example, when using a pattern, and one uses the 'data' pattern key which depends on the data formatter's configuration, one must initialize all of the data formatter's properties *before* formatting the event's data component.  Obviously, if no initialization is required, then this code does not change.  But the MultiEventFormatter class must override it in order to homogenise the state of all of its subformatters.
		/// </summary>
		/// <param name="_newDataFormatter">New data formatter we'd like to update to use</param>
		/// <returns>true if new data formatter handled successfully; otherwise false</returns>
		virtual protected bool UpdateDataFormatter(DataFormatter _newDataFormatter)
		{
			return true;
		}

		#endregion

		#region Public Virtual methods

		public virtual string GetEventListHeader()
		{
			return null;
		}
		public virtual string GetEventListFooter()
		{
			return null;
		}
		public virtual void Initialize()
		{
		}
		#endregion
#region 2005-08-25 - Uncommented to support incremental logging to files/archive

		#region 2005-07-25 - support encoding (generics)

		/// <summary>
		/// Gets/sets the encoding to be used (e.g., call me before you write stuff out to file or anything like that).
		/// </summary>
		public System.Text.Encoding Encoding
		{
			get
			{
				return m_encoding;
			}
			set
			{
				// Setting null throws before anything is changed.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				lock (monitor)
				{
					// What does this formatter think about this encoding
					if (!UpdateEncoding(value))
					{
						throw new ArgumentException("Invalid encoding");
					}

					// Update our current data formatter before transferring ownership to this formatter
					m_dataFormatter.Encoding = m_encoding;

					m_encoding = value;

					// We must make sure the encoding and "our" data formatter agree
					m_dataFormatter.Encoding = m_encoding;

				}
			}
		}

		/// <summary>
		/// Override this method to provide your event formatter with additional information regarding altering the encoding.
		/// </summary>
		/// <param name="_newEncoding">new encoding being assigned to this stream.</param>
		/// <returns>true if new encoding can be set.</returns>
		protected virtual bool UpdateEncoding(System.Text.Encoding _newEncoding)
		{
			return true;
		}
		#endregion
#endregion
		#region Uncommented 2005-Dec-12

		private static string timeZone = Common.Constants.ISO_8601_TIME_ZONE;
		private static string daylightSavingsTimeZone
			= Common.Constants.ISO_8601_DAYLIGHT_SAVINGS_TIME_ZONE;

		private Logger logger = null;

		/// @brief Sets the EventFormatter's association with a logger
		/// 
		/// Once an EventFormatter instance has been associated with a Logger instance,
		/// it may not be re-assigned to another instance.  Setting null has no effect.
		/// 
		/// @param value The Logger instance with which to associate this EventFormatter instance
		/// @return none
		/// @exception InvalidOperationException
		/// The EventFormatter instance has already been associated with a Logger.
		///
		/// @note This method is called by Logger.PutEventFormatter and should
		/// be used by anyone extending the Logger class.
		public Logger Logger
		{
			set
			{
				lock (monitor)
				{
					// Setting null is ignored and leaves any existing association as it is.
					if (value == null)
					{
						return;
					}

					// An association can be made only once, even with the same logger again,
					// because any existing reference makes this throw.
					if (logger != null)
					{
						throw new InvalidOperationException("An EventFormatter instance can only be used with one logger.  (Try using Copy() to create a deep copy)");
					}

					logger = value;
				}
			}
		}


		/// @brief Get the timezone of a particular date
		/// 
		/// This method checks for the day and returns the timezone as a string,
		/// either the standard or the daylight savings timezone.
		///
		/// @return The timezone of the month and day passed in.
		/// @param month The month to find out the timezone for
		/// @param day The day to find out the timezone for
		protected static string GetLocalTimeZone(int month, int day)
		{
			// The choice depends only on month and day; the year is never used. Values outside 1
			// to 12 fall through to timeZone.
			switch (month)
			{
					// These months are non-daylight savings all the way thru
				case 1:
				case 2:
				case 3:
					return timeZone;

					// April has the first 2 days in non-daylight savings
				case 4:
					if (day > 2)
					{
						return daylightSavingsTimeZone;
					}
					else
					{
						return timeZone;
					}

					// These mohths are daylight savings all the way thru
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
					return daylightSavingsTimeZone;

					// October has daylight savings until the last day of the month
				case 10:
					if (day < 30)
					{
						return daylightSavingsTimeZone;
					}
					else
					{
						return timeZone;
					}

					// November and December have non-daylight savings all the way thru
				case 11:
				case 12:
					return timeZone;
			}
			return timeZone;
		}
		#endregion
	}
}
