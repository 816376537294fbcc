using System;
using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging
{
	/// <summary>
	/// Represents an occurence of an event
	/// </summary>
	public sealed class Event
	{
		private     Context     context;
		private     string      id;
		private     Level       level;
		private     DateTime    timestamp;
		private     string      message;
		private     object      data;
		private     string      category;
		private     string      code;

		#region Properties
		/// <summary>
		/// Write-once. A value is only accepted while the field is still null, and later
		/// assignments are silently ignored.
		/// </summary>
		public Context Context
		{
			get { return context; }
			set
			{
				if(context == null)
				{
					context = value;
				}
			}
		}

		public string ID
		{
			get { return id; }
			set
			{
				if(id == null)
				{
					id = value;
				}
			}
		}

		/// <summary>
		/// Write-once like the other setters. Once a level has been set, it cannot be reassigned
		/// through this property.
		/// </summary>
		public Level Level
		{
			get { return level; }
			set
			{
				if(level == null)
				{
					level = value;
				}
			}
		}

		/// <summary>
		/// Fixed at construction, either to local DateTime.Now or to the value the caller passes
		/// in.
		/// </summary>
		public DateTime Timestamp
		{
			get { return timestamp; }
		}

		public string Message
		{
			get { return message; }
			set
			{
				if(message == null)
				{
					message = value;
				}
			}
		}

		/// <summary>
		/// Write-once. Assigning null leaves the field open, so a real value can still be set
		/// afterwards.
		/// </summary>
		public object Data
		{
			get { return data; }
			set
			{
				if(data == null)
				{
					data = value;
				}
			}
		}

		public string Category
		{
			get { return category; }
			set
			{
				if(category == null)
				{
					category = value;
				}
			}
		}

		public string Code
		{
			get { return code; }
			set
			{
				if(code == null)
				{
					code = value;
				}
			}
		}
		#endregion


		/// <summary>
		/// Private utilities
		/// </summary>
		private static EventFormatter eventFormatter = new XMLEventFormatter();

		/// <summary>
		/// Constructs a new instance whitout initializing any member.
		/// Only timestamp is initialized with the current time.
		/// </summary>
		public Event()
		{
			timestamp = DateTime.Now;
		}//Event

		/// <summary>
		/// Constructs a new instance whitout initializing any member.
		/// Only timestamp is initialized with <paramref name="_timestamp"/>
		/// </summary>
		public Event(DateTime _timestamp)
		{
			timestamp = _timestamp;
		}

		/// <summary>
		/// Constructs a new instance, setting the context and identifier members to null.
		/// </summary>
		/// <param name="message">Complete user friendly message</param>
		/// <param name="data">Any serializable object containing additional information about the event</param>
		/// <param name="category">Event category</param>
		/// <param name="code">Event specific code or identifier</param>
		public Event(Level _level, string _message, object _data, string _category, string _code)
		{
			timestamp = DateTime.Now;
			level     = _level;
			message   = _message;
			data      = _data;
			category  = _category;
			code      = _code;
			// Context and ID start unset, so the write-once setters can still assign them exactly
			// once.
			context   = null;
			id        = null;
		}//Event

		/// <summary>
		/// Just like the public constructor <see cref="Event(Level, string, object, string, string)"/> but you can provide the timestamp directly what is useful when serializing.
		/// Constructs a new instance, setting the context and identifier members to null.
		/// </summary>
		/// <param name="_timestamp">The timestamp this event occured</param>
		/// <param name="message">Complete user friendly message</param>
		/// <param name="data">Any serializable object containing additional information about the event</param>
		/// <param name="category">Event category</param>
		/// <param name="code">Event specific code or identifier</param>
		public Event(DateTime _timestamp, Level _level, string _message, object _data, string _category, string _code)
		{
			timestamp = _timestamp;
			level     = _level;
			message   = _message;
			data      = _data;
			category  = _category;
			code      = _code;
			context   = null;
			id        = null;
		}//Event

		/// <summary>
		/// Like the similar constructor but let's you give the ID parameter immediately.
		/// </summary>
		public Event(Level _level, string _message, object _data, string _category, string _code, string _id)
		{
			timestamp = DateTime.Now;
			level     = _level;
			message   = _message;
			data      = _data;
			category  = _category;
			code      = _code;
			id        = _id;
			// The ID is fixed here, so any later assignment through the ID setter is ignored.
			context   = null;
		}

		/// <summary>
		/// Just like the public constructor <see cref="Event(Level, string, object, string, string, string)"/> but you can provide the timestamp directly what is useful when serializing.
		/// Constructs a new instance, setting the context member to null.
		/// </summary>
		/// <param name="_timestamp">The timestamp this event occured</param>
		/// <param name="message">Complete user friendly message</param>
		/// <param name="data">Any serializable object containing additional information about the event</param>
		/// <param name="category">Event category</param>
		/// <param name="code">Event specific code or identifier</param>
		/// <param name="_id">Should be unique for each event</param>
		public Event(DateTime _timestamp, Level _level, string _message, object _data, string _category, string _code, string _id)
		{
			timestamp = _timestamp;
			level     = _level;
			message   = _message;
			data      = _data;
			category  = _category;
			code      = _code;
			id        = _id;
			context   = null;
		}//Event

		/// <summary>
		/// Rendering depends on the shared formatter, so the text reflects whichever write-once
		/// fields have been set so far.
		/// </summary>
		public override string ToString()
		{
			return eventFormatter.Format(this);
		}
	}//Event
}//BrileTor.SystemFramework.Logging
