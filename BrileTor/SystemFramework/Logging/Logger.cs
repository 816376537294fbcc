using System;
using System.IO;
using System.Collections;
using System.Threading;
using System.Text;	
using System.Data;
using System.Runtime.InteropServices;
using BrileTor.SystemFramework.Logging.Loggers;

namespace BrileTor.SystemFramework.Logging {
	#region logger.cs

	/// <summary>
	/// <para>The base class for all loggers. Most of its methods are thread safe, so that a logger can be
	/// shared between threads.</para>
	/// 
	/// <para>A logger records events whose <see cref="Level"/> priority is greater than or equal to the priority
	/// of the level set on it.</para>
	/// 
	/// <para>A logger can also have children. Any event logged to the parent is also logged to each of its
	/// immediate children.</para>
	/// 
	/// <para>A logger can also work in buffered mode. To enable it, set <see cref="IsBufferingEnabled"/> to true.
	/// Logged events are then stored in a buffer, which is flushed by a background thread.</para>
	/// 
	/// <para>This class also provides a set of factory methods named CreateXxx, which create loggers of a
	/// certain type.</para>
	/// </summary>

	[CLSCompliant(true)]
	public class Logger : BrileTor.SystemFramework.Logging.Exceptions.IExceptionHandler {
		#region Registry-related stuff

		/// <summary>
		/// Adds the specified <see cref="Logger"/> instance to the default logger registry under the specified name.
		/// </summary>
		/// 
		/// <param name="name">The logger's name</param>
		/// <param name="logger">The logger instance</param>

		public static void AddLogger(string name, Logger logger) {
			registry.AddLogger(name, logger);
		}

		/// <summary>
		/// Removes the logger with the specified name from the default logger registry.
		/// </summary>
		/// <param name="name">The logger's name</param>

		public static void RemoveLogger(string name) {
			registry.RemoveLogger(name);
		}

		/// <summary>
		/// Removes the specified logger instance from the default logger registry.
		/// </summary>
		/// <param name="logger">The logger instance</param>

		public static void RemoveLogger(Logger logger) {
			registry.RemoveLogger(logger);
		}

		/// <summary>
		/// Closes the default logger registry.  
		/// <see cref="LoggerRegistry.Close"/> for details.
		/// </summary>

		public static void CloseLoggers() {
			registry.Close();
		}

		/// <summary>
		/// Gets the logger with the specified name from the default logger registry.
		/// </summary>

		public static Logger GetLogger(string name) {
			return registry.GetLogger(name);
		}

		/// <summary>
		/// Gets all loggers currently registered in the default logger registry.
		/// </summary>

		public static Logger[] Loggers {
			get {
				return registry.Loggers;
			}
		}
		
		/// <summary>
		/// Returns an array of strings containing all of the currently registered logger names
		/// from the default logger registry.
		/// </summary>

		public static string[] LoggerNames {
			get {
				return registry.LoggerNames;
			}
		}
		
		/// <summary>
		/// Gets or sets whether the mapping from logger name to logger in the default logger registry is case sensitive.
		/// </summary>

		public static bool IsRegistryCaseSensitive {
			get {
				return registry.IsCaseSensitive;
			}

			set {
				registry.IsCaseSensitive = value;
			}
		}

		#endregion Registry-related stuff

		#region Logger Creation

		/// <summary>
		/// Creates a new <see cref="CompositeLogger"/> with the
		/// given initial children.
		/// </summary>
		
		public static CompositeLogger CreateCompositeLogger(Logger childLogger1, Logger childLogger2) {
			return new CompositeLogger(childLogger1, childLogger2);
		}

		/// <summary>
		/// Creates a new <see cref="CompositeLogger"/> with the
		/// given initial children.
		/// </summary>
		
		public static CompositeLogger CreateCompositeLogger(Logger childLogger1, Logger childLogger2, Logger childLogger3) {
			return new CompositeLogger(childLogger1, childLogger2, childLogger3);
		}

		/// <summary>
		/// Creates a new <see cref="CompositeLogger"/> with the
		/// given initial children.
		/// </summary>
		
		public static CompositeLogger CreateCompositeLogger(Logger childLogger1, Logger childLogger2, Logger childLogger3, Logger childLogger4) {
			return new CompositeLogger(childLogger1, childLogger2, childLogger3, childLogger4);
		}

		/// <summary>
		/// Creates a new <see cref="CompositeLogger"/> with the
		/// given initial children.
		/// </summary>

		public static CompositeLogger CreateCompositeLogger(Logger childLogger1, Logger childLogger2, Logger childLogger3, Logger childLogger4, Logger childLogger5) {
			return new CompositeLogger(childLogger1, childLogger2, childLogger3, childLogger4, childLogger5);
		}

		/// <summary>
		/// Creates a new <see cref="ConsoleLogger"/>.
		/// </summary>
		
		public static ConsoleLogger CreateConsoleLogger() {
			return new ConsoleLogger();
		}

		/// <summary>
		/// Creates a new <see cref="ConsoleLogger"/>.
		/// </summary>
		
		public static ConsoleLogger CreateConsoleLogger(string _pattern) {
			return new ConsoleLogger(_pattern);
		}

		/// <summary>
		/// Creates a new <see cref="DatabaseLogger"/>.
		/// </summary>
		
		public static DatabaseLogger CreateDatabaseLogger(IDbConnection _connection, string _sqlPattern) {
			return new DatabaseLogger(_connection, _sqlPattern);
		}

		/// <summary>
		/// Creates a new debugger logger.
		/// </summary>
		
		public static DebugLogger CreateDebugLogger() {
			return new DebugLogger();
		}

		/// <summary>
		/// Creates a new <see cref="EmailLogger"/>.
		/// </summary>

		public static EmailLogger CreateEmailLogger(string _from, string _to, string _cc, string _bcc, string _subject, string _body) {
			return new EmailLogger(_from, _to, _cc, _bcc, _subject, _body);
		}

		/// <summary>
		/// Creates a new <see cref="EmailLogger"/>.
		/// </summary>

		public static EmailLogger CreateEmailLogger(string _serverAddress, string _from, string _to, string _cc, string _bcc, string _subject, string _body) {
			return new EmailLogger(_serverAddress, _from, _to, _cc, _bcc, _subject, _body);
		}

		/// <summary>
		/// Creates a new <see cref="EmailLogger"/>.
		/// </summary>

		public EmailLogger CreateEmailLogger(string _from, string _to) {
			return new EmailLogger(_from, _to);
		}

		/// <summary>
		/// Creates a new <see cref="EmailLogger"/>.
		/// </summary>

		public EmailLogger CreateEmailLogger(string _serverAddress, string _from, string _to) {
			return new EmailLogger(_serverAddress, _from, _to);
		}

		/// <summary>
		/// Creates a new <see cref="FileLogger"/>.
		/// </summary>
		
		public static FileLogger CreateFileLogger(string _filePath) {
			return new FileLogger(_filePath);
		}

		/// <summary>
		/// Creates a new <see cref="FileLogger"/>.
		/// </summary>
		
		public static FileLogger CreateFileLogger(string _filePath, string _outputPattern) {
			return new FileLogger(_filePath, _outputPattern);
		}

		/// <summary>
		/// Creates a new <see cref="MessageQueueLogger"/>.
		/// </summary>
		
		public static MessageQueueLogger CreateMessageQueueLogger(string _serverAddress, string _queueName, string _summaryPattern) {
			return new MessageQueueLogger(_serverAddress, _queueName, _summaryPattern);
		}

		/// <summary>
		/// Creates a new <see cref="MessageQueueLogger"/>.
		/// </summary>
		
		public static MessageQueueLogger CreateMessageQueueLogger(string _serverAddress, string _queueName) {
			return new MessageQueueLogger(_serverAddress, _queueName);
		}

		/// <summary>
		/// Creates a new <see cref="MessageQueueLogger"/>.
		/// </summary>
		
		public static MessageQueueLogger CreateMessageQueueLogger(string _queueName) {
			return new MessageQueueLogger(_queueName);
		}

		/// <summary>
		/// Creates a new <see cref="StreamLogger"/>.
		/// </summary>
		
		public static StreamLogger CreateStreamLogger(Stream _stream) {
			return new StreamLogger(_stream);
		}		

		/// <summary>
		/// Creates a new <see cref="TraceLogger"/>.
		/// </summary>
		
		public static TraceLogger CreateTraceLogger() {
			return new TraceLogger();
		}

		/// <summary>
		/// Creates a new <see cref="WindowsEventLogger"/>.
		/// </summary>
		
		public static WindowsEventLogger CreateWindowsEventLogger(string _eventLogApplicationName) {
			return new WindowsEventLogger(_eventLogApplicationName);
		}

		#endregion Logger Creation

		/// <summary>
		/// Creates a new, closed logger.
		/// </summary>

		protected Logger() {
		}

		#region Logger Registration

		/// <summary>
		/// Registers the logger with the default <see cref="LoggerRegistry"/> under the given name. If the logger
		/// is closed, calls <see cref="Open"/> first.
		/// </summary>

		public void RegisterAs(string name) {
			// Open is called before registration, so a logger is open whenever it is registered.
			if (name == null) {
				throw new ArgumentNullException();
			}
			lock (monitor) {
				if (isClosed) {
					Open();
				}
				registry.AddLogger(name, this);
				// The key joins the name and the registry's hash code, so the same name can be
				// recorded in several registries. Registering the same name twice in one registry
				// makes Hashtable.Add throw.
				registrations.Add(name + "_" + registry.GetHashCode(), new Registration(name, registry));
			}
		}

		/// <summary>
		/// Registers the logger with the given <see cref="LoggerRegistry"/> under the given name. If the logger
		/// is closed, calls <see cref="Open"/> first.
		/// </summary>

		public void RegisterAs(string name, LoggerRegistry _registry) {
			if (name == null) {
				throw new ArgumentNullException();
			}
			lock (monitor) {
				if (isClosed) {
					Open();
				}
				_registry.AddLogger(name, this);
				registrations.Add(name + "_" + _registry.GetHashCode(), new Registration(name, _registry));
			}
		}

		/// <summary>
		/// Deregisters the logger from all registries it was registered with in the past.
		/// </summary>

		public void Deregister() {
			lock (monitor) {
				Registration registration;
				foreach (object key in registrations.Keys) {
					registration = (Registration) registrations[key];
					registration.Registry.RemoveLogger(this);
				}
				registrations.Clear();
			}
		}

		#endregion Logger Registration
				
		/// <summary>
		/// Gets or sets the exception handler given to new logger instances. Setting it to null installs a
		/// silent exception handler.
		/// </summary>
		
		public static BrileTor.SystemFramework.Logging.Exceptions.IExceptionHandler DefaultExceptionHandler {
			get {
				return defaultExceptionHandler;
			}

			set {
				if (value == null) {
					defaultExceptionHandler = new BrileTor.SystemFramework.Logging.Exceptions.SilentExceptionHandler();
					return;
				} else {
					defaultExceptionHandler = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the exception handler of this instance. Setting it to null installs a silent exception
		/// handler. If the logger is open, the new handler is opened.
		/// </summary>

		public BrileTor.SystemFramework.Logging.Exceptions.IExceptionHandler ExceptionHandler {
			get {
				return exceptionHandler;
			}

			set {
				if (value == null) {
					exceptionHandler = new BrileTor.SystemFramework.Logging.Exceptions.SilentExceptionHandler();
					return;
				}
				// Refused because a logger that handles its own write failures would log them back
				// into itself.
				if (value == this) {
					throw new ArgumentException("A logger cannot handle its own exceptions");
				}
				lock (monitor) {
					// An open logger opens the new handler before installing it, so the handler is
					// never in use while closed. If it fails to open, the old handler stays in
					// place.
					if (!isClosed) {
						try {
							value.Open();
						} catch (Exception e) {
							throw new ApplicationException("Could not open the exception handler: " + e.GetType().FullName + ": " + e.Message);
						}
					}
					exceptionHandler = value;
				}
			}
		}

		/// <summary>
		/// <para>Gets or sets the minimum level of logging desired for this instance. By default, this is <see cref="Logging.Level.All" />.</para>
		/// 
		/// <para>Events whose level has a lower priority than this level are not logged.</para>
		/// </summary>
		
  		public Level Level {
			get {
				return level;
			}

			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				lock (monitor) {
					level = value;
					// The priority is cached so that the hot path can compare ints without reading
					// the level object.
					levelPriority = level.Priority;
				}
			}
		}

		/// <summary>
		/// Gets whether logging is currently enabled for this instance.
		/// </summary>

		public bool IsLoggingEnabled
		{
			get
			{
				// The comparison is by reference, so only the Level.None instance itself counts as
				// disabled.
				return !isClosed && ((object) level != (object) Logging.Level.None);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Level"/> that will be used by default for any <c>Log</c> calls that did not specify
		/// a <see cref="Level"/> flag.
		/// </summary>

		public Level DefaultEventLevel {
			get {
				return defaultEventLevel;
			}

			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				defaultEventLevel = value;
			}
		}

		/// <summary>
		/// <para>Gets or sets whether the current <see cref="Context"/> is logged with each event. The default is the
		/// value of <see cref="IsContextEnabledByDefault"/> at the time of construction.</para>
		/// </summary>
		
		public bool IsContextEnabled {
			get {
				return isContextEnabled;
			}
			set {
				isContextEnabled = value;
			}
		}

		/// <summary>
		/// <para> Gets or sets whether a unique ID is to be generated for each logged event. If not set, then events
		/// without an explicit ID will have a <c>null</c> ID.</para>
		/// </summary>

		public bool IsIDGenerationEnabled
		{
			get
			{
				return m_isIDGenerationEnabled;
			}
			set
			{
				m_isIDGenerationEnabled = value;
			}
		}

		/// <summary>
		/// <para>Gets or sets whether context is logged with each event by default for <i>new</i> instances.
		/// This value is <c>false</c> by default.</para>
		/// </summary>

		public static bool IsContextEnabledByDefault {
			get {
				return isContextEnabledByDefault;
			}

			set {
				isContextEnabledByDefault = value;
			}
     	}

		#region Logger's Methods for Statement and Assertion
	 
		/// <summary>
		/// <para>Logs the failure message if <c>expression</c> evaluates to <c>false</c>.</para>
		/// 
		/// <para>Example:<PRE>logger.Assert ( i &gt; 0, "i is not greater than 0" ) ;</PRE></para>
		///
		/// </summary>

		public void Assert(bool expression, string failureMessage) { 
			// A null failure message disables the assertion entirely, even when the expression is
			// false.
			if (failureMessage == null) {
				return;
			}
			if (expression == false) {
				LogEvent(defaultEventLevel, failureMessage, null, null, null, null);
			}
		}

		/// <summary>
		/// Logs the failure message at the given level if <c>expression</c> evaluates to <c>false</c>.
		/// </summary>

		public void Assert(Level _level, bool expression, string failureMessage) { 
			if (failureMessage == null) {
				return;
			}
			if (expression == false) {
				LogEvent(((_level == null) ? defaultEventLevel : _level), failureMessage, null, null, null, null);
			}
		}

		/// <summary>
		/// Logs the failure message at the given level if <c>expression</c> evaluates to <c>false</c>,
		/// and the success message if it evaluates to <c>true</c>.
		/// </summary>

		public void Assert(Level _level, bool expression, string failureMessage, string successMessage) {
			if(expression == true) {
				if (successMessage == null) {
					return;
				}
				LogEvent(((_level == null) ? defaultEventLevel : _level), successMessage, null, null, null, null);
			} else {
				if (failureMessage == null) {
					return;
				}
				LogEvent(((_level == null) ? defaultEventLevel : _level), failureMessage, null, null, null, null);
			}
		}

		/// <summary>
		/// Logs the failure message if <c>expression</c> evaluates to <c>false</c>, and the success message
		/// if it evaluates to <c>true</c>.
		/// </summary>

		public void Assert(bool expression, string failureMessage, string successMessage) {
			if(expression == true) {
				if (successMessage == null) {
					return;
				}
				LogEvent(defaultEventLevel, successMessage, null, null, null, null);
			} else {
				if (failureMessage == null) {
					return;
				}
				LogEvent(defaultEventLevel, failureMessage, null, null, null, null);
			}
		}
		#endregion Logger's Methods for Statement and Assertion

		#region Logger's Methods for Logging Statements

		/// <summary>
		/// The most basic logging method. It records the given message at the default logging level.
		/// </summary>

		public void Log(string _message) {

			if (defaultEventLevel.Priority < levelPriority) {
				return;
			}

			Context context;

			if (isContextEnabled) {
				context = Context.CurrentContext.Copy();
			} else {
				context = null;
			}
			
			long timestamp = DateTime.Now.Ticks;

			Monitor.Enter(monitor);
			
			if (isClosed) {
				Monitor.Exit(monitor);
				throw new ApplicationException("This logger is closed");
			}

			// In buffered mode the event is only recorded into parallel arrays under the lock. ID
			// generation, filtering, writing and child propagation all wait for the flush. Slots
			// between bufferSize and the array length are overflow room; the arrays begin at
			// BufferSize * 2.
			if (isBufferingEnabled) {
				if (bufferCount < bufferSize) {
					// Unlike the other paths, a null context leaves the slot unchanged here. This
					// is safe only because a flush clears the slots it used.
					if (context != null) contextBuffer[bufferCount] = context;
					levelBuffer[bufferCount] = defaultEventLevel;
					timestampBuffer[bufferCount] = timestamp;
					messageBuffer[bufferCount] = _message;
					bufferCount++;
					if (bufferCount == bufferSize) {
						flushingThread.Awaken();
					}
					Monitor.Exit(monitor);
				} else {
					// Once bufferCount reaches MaximumBufferSize, further events are dropped
					// without notice until a flush empties the buffer.
					if (bufferCount >= maximumBufferSize) {
						Monitor.Exit(monitor);
					} else if (bufferCount == contextBuffer.Length) {
						int newSize = contextBuffer.Length * 2;
						Context[] newContextBuffer = new Context[newSize];
						Level[] newLevelBuffer = new Level[newSize];
						long[] newTimestampBuffer = new long[newSize];
						string[] newMessageBuffer = new string[newSize];
						object[] newDataBuffer = new object[newSize];
						string[] newCategoryBuffer = new string[newSize];
						string[] newCodeBuffer = new string[newSize];
						string[] newIDBuffer = new string[newSize];
						Array.Copy(contextBuffer, 0, newContextBuffer, 0, bufferCount);
						Array.Copy(levelBuffer, 0, newLevelBuffer, 0, bufferCount);
						Array.Copy(timestampBuffer, 0, newTimestampBuffer, 0, bufferCount);
						Array.Copy(messageBuffer, 0, newMessageBuffer, 0, bufferCount);
						Array.Copy(dataBuffer, 0, newDataBuffer, 0, bufferCount);
						Array.Copy(categoryBuffer, 0, newCategoryBuffer, 0, bufferCount);
						Array.Copy(codeBuffer, 0, newCodeBuffer, 0, bufferCount);
						Array.Copy(idBuffer, 0, newIDBuffer, 0, bufferCount);
						contextBuffer = newContextBuffer;
						levelBuffer = newLevelBuffer;
						timestampBuffer = newTimestampBuffer;
						messageBuffer = newMessageBuffer;
						dataBuffer = newDataBuffer;
						categoryBuffer = newCategoryBuffer;
						codeBuffer = newCodeBuffer;
						idBuffer = newIDBuffer;
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = defaultEventLevel;
						timestampBuffer[bufferCount] = timestamp;
						messageBuffer[bufferCount] = _message;
						bufferCount++;
						// Past BufferSize this never holds: the event that made the count
						// BufferSize woke the flushing thread; later events rely on the timed
						// wakeup or on another flush.
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					} else {
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = defaultEventLevel;
						timestampBuffer[bufferCount] = timestamp;
						messageBuffer[bufferCount] = _message;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
	
						Monitor.Exit(monitor);
					}
				}
				return;
			}

			// The ID is 32 hex characters built from 16 random bytes, two characters per byte with
			// the low nibble first. For example, byte 0x3A gives "A3".
			string id = null;
			if (m_isIDGenerationEnabled) {
				random1.NextBytes(byteArray1);
				charArray1[0] = HEX_CHARS[byteArray1[0] & 0xf];
				charArray1[1] = HEX_CHARS[byteArray1[0] >> 4];
				charArray1[2] = HEX_CHARS[byteArray1[1] & 0xf];
				charArray1[3] = HEX_CHARS[byteArray1[1] >> 4];
				charArray1[4] = HEX_CHARS[byteArray1[2] & 0xf];
				charArray1[5] = HEX_CHARS[byteArray1[2] >> 4];
				charArray1[6] = HEX_CHARS[byteArray1[3] & 0xf];
				charArray1[7] = HEX_CHARS[byteArray1[3] >> 4];
				charArray1[8] = HEX_CHARS[byteArray1[4] & 0xf];
				charArray1[9] = HEX_CHARS[byteArray1[4] >> 4];
				charArray1[10] = HEX_CHARS[byteArray1[5] & 0xf];
				charArray1[11] = HEX_CHARS[byteArray1[5] >> 4];
				charArray1[12] = HEX_CHARS[byteArray1[6] & 0xf];
				charArray1[13] = HEX_CHARS[byteArray1[6] >> 4];
				charArray1[14] = HEX_CHARS[byteArray1[7] & 0xf];
				charArray1[15] = HEX_CHARS[byteArray1[7] >> 4];
				charArray1[16] = HEX_CHARS[byteArray1[8] & 0xf];
				charArray1[17] = HEX_CHARS[byteArray1[8] >> 4];
				charArray1[18] = HEX_CHARS[byteArray1[9] & 0xf];
				charArray1[19] = HEX_CHARS[byteArray1[9] >> 4];
				charArray1[20] = HEX_CHARS[byteArray1[10] & 0xf];
				charArray1[21] = HEX_CHARS[byteArray1[10] >> 4];
				charArray1[22] = HEX_CHARS[byteArray1[11] & 0xf];
				charArray1[23] = HEX_CHARS[byteArray1[11] >> 4];
				charArray1[24] = HEX_CHARS[byteArray1[12] & 0xf];
				charArray1[25] = HEX_CHARS[byteArray1[12] >> 4];
				charArray1[26] = HEX_CHARS[byteArray1[13] & 0xf];
				charArray1[27] = HEX_CHARS[byteArray1[13] >> 4];
				charArray1[28] = HEX_CHARS[byteArray1[14] & 0xf];
				charArray1[29] = HEX_CHARS[byteArray1[14] >> 4];
				charArray1[30] = HEX_CHARS[byteArray1[15] & 0xf];
				charArray1[31] = HEX_CHARS[byteArray1[15] >> 4];
				id = new string(charArray1);
			}
			
			Event theEvent = new Event(new DateTime(timestamp), defaultEventLevel, _message, null, null, null, id);
			// The lock is released while the user filter runs so that a slow filter cannot block
			// other threads. The logger may close meanwhile, which is why isClosed is checked
			// again after the lock is taken back.
			if (filter != null) {
				Monitor.Exit(monitor);
				try {
					if (!filter.Accepts(theEvent))
						return;
				}
				catch {}
				Monitor.Enter(monitor);
				if (isClosed) {
					Monitor.Exit(monitor);
					return;
				}
			}
			
			try {
				Write(theEvent);
			} catch (Exception e) {
				exceptionHandler.Handle(new BrileTor.SystemFramework.Logging.Exceptions.LoggerException(this, theEvent, e));
			}
			
			// The child lock is taken before the main lock is released. No thread can add or
			// remove a child between this point and the propagation loop, and the parent's lock is
			// not held while children write.
			if (childCount > 0) {
				Monitor.Enter(childMonitor);
				Monitor.Exit(monitor);
				for (int i = 0; i < childCount; i++) {
					children[i].LogEvent(defaultEventLevel, _message, null, null, null, id);
				}
				Monitor.Exit(childMonitor);
			} else {
				Monitor.Exit(monitor);
			}
		}

		/// <summary>
		/// Records the given String at the default logging level with the given category name.
		/// </summary>
		
		public void Log(string _message, string _category) {
			if (_message == null) {
				return;
			}
			LogEvent(defaultEventLevel, _message, null, _category, null, null);
		}
		
		/// <summary>
		/// Records the given String at the given logging level.
		/// </summary>
				
		public void Log(Level _level, string _message) {
			if (_message == null) {
				return;
			}
			
			if (_level == null) {
				_level = defaultEventLevel;
			}
	
			// The level check is done before any locking or context copy, so events below the
			// threshold cost almost nothing. It reads levelPriority without the lock.
			if (_level.Priority < levelPriority ) {
				return;
			}
	
			Context context;

			if (isContextEnabled) {
				context = Context.CurrentContext.Copy();
			} else {
				context = null;
			}
			
			long timestamp = DateTime.Now.Ticks;

			Monitor.Enter(monitor);
			
			if (isClosed) {
				Monitor.Exit(monitor);
				throw new ApplicationException("This logger is closed");
			}
			
			if (isBufferingEnabled) {
				if (bufferCount < bufferSize) {
					contextBuffer[bufferCount] = context;
					levelBuffer[bufferCount] = _level;
					timestampBuffer[bufferCount] = timestamp;
					messageBuffer[bufferCount] = _message;
					bufferCount++;
					if (bufferCount == bufferSize) {
						flushingThread.Awaken();
					}
					Monitor.Exit(monitor);
				} else {
					if (bufferCount >= maximumBufferSize) {
						Monitor.Exit(monitor);
					} else if (bufferCount == contextBuffer.Length) {
						int newSize = contextBuffer.Length * 2;
						Context[] newContextBuffer = new Context[newSize];
						Level[] newLevelBuffer = new Level[newSize];
						long[] newTimestampBuffer = new long[newSize];
						string[] newMessageBuffer = new string[newSize];
						object[] newDataBuffer = new object[newSize];
						string[] newCategoryBuffer = new string[newSize];
						string[] newCodeBuffer = new string[newSize];
						string[] newIDBuffer = new string[newSize];
						Array.Copy(contextBuffer, 0, newContextBuffer, 0, bufferCount);
						Array.Copy(levelBuffer, 0, newLevelBuffer, 0, bufferCount);
						Array.Copy(timestampBuffer, 0, newTimestampBuffer, 0, bufferCount);
						Array.Copy(messageBuffer, 0, newMessageBuffer, 0, bufferCount);
						Array.Copy(dataBuffer, 0, newDataBuffer, 0, bufferCount);
						Array.Copy(categoryBuffer, 0, newCategoryBuffer, 0, bufferCount);
						Array.Copy(codeBuffer, 0, newCodeBuffer, 0, bufferCount);
						Array.Copy(idBuffer, 0, newIDBuffer, 0, bufferCount);
						contextBuffer = newContextBuffer;
						levelBuffer = newLevelBuffer;
						timestampBuffer = newTimestampBuffer;
						messageBuffer = newMessageBuffer;
						dataBuffer = newDataBuffer;
						categoryBuffer = newCategoryBuffer;
						codeBuffer = newCodeBuffer;
						idBuffer = newIDBuffer;
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = _level;
						timestampBuffer[bufferCount] = timestamp;
						messageBuffer[bufferCount] = _message;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					} else {
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = _level;
						timestampBuffer[bufferCount] = timestamp;
						messageBuffer[bufferCount] = _message;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					}
				}
				return;
			}

			string id = null;
			if (m_isIDGenerationEnabled) {
				random1.NextBytes(byteArray1);
				charArray1[0] = HEX_CHARS[byteArray1[0] & 0xf];
				charArray1[1] = HEX_CHARS[byteArray1[0] >> 4];
				charArray1[2] = HEX_CHARS[byteArray1[1] & 0xf];
				charArray1[3] = HEX_CHARS[byteArray1[1] >> 4];
				charArray1[4] = HEX_CHARS[byteArray1[2] & 0xf];
				charArray1[5] = HEX_CHARS[byteArray1[2] >> 4];
				charArray1[6] = HEX_CHARS[byteArray1[3] & 0xf];
				charArray1[7] = HEX_CHARS[byteArray1[3] >> 4];
				charArray1[8] = HEX_CHARS[byteArray1[4] & 0xf];
				charArray1[9] = HEX_CHARS[byteArray1[4] >> 4];
				charArray1[10] = HEX_CHARS[byteArray1[5] & 0xf];
				charArray1[11] = HEX_CHARS[byteArray1[5] >> 4];
				charArray1[12] = HEX_CHARS[byteArray1[6] & 0xf];
				charArray1[13] = HEX_CHARS[byteArray1[6] >> 4];
				charArray1[14] = HEX_CHARS[byteArray1[7] & 0xf];
				charArray1[15] = HEX_CHARS[byteArray1[7] >> 4];
				charArray1[16] = HEX_CHARS[byteArray1[8] & 0xf];
				charArray1[17] = HEX_CHARS[byteArray1[8] >> 4];
				charArray1[18] = HEX_CHARS[byteArray1[9] & 0xf];
				charArray1[19] = HEX_CHARS[byteArray1[9] >> 4];
				charArray1[20] = HEX_CHARS[byteArray1[10] & 0xf];
				charArray1[21] = HEX_CHARS[byteArray1[10] >> 4];
				charArray1[22] = HEX_CHARS[byteArray1[11] & 0xf];
				charArray1[23] = HEX_CHARS[byteArray1[11] >> 4];
				charArray1[24] = HEX_CHARS[byteArray1[12] & 0xf];
				charArray1[25] = HEX_CHARS[byteArray1[12] >> 4];
				charArray1[26] = HEX_CHARS[byteArray1[13] & 0xf];
				charArray1[27] = HEX_CHARS[byteArray1[13] >> 4];
				charArray1[28] = HEX_CHARS[byteArray1[14] & 0xf];
				charArray1[29] = HEX_CHARS[byteArray1[14] >> 4];
				charArray1[30] = HEX_CHARS[byteArray1[15] & 0xf];
				charArray1[31] = HEX_CHARS[byteArray1[15] >> 4];
				id = new string(charArray1);
			}
			
			Event theEvent = new Event(new DateTime(timestamp), _level, _message, null, null, null, id);
			if (filter != null) {
				Monitor.Exit(monitor);
				try {
					if (!filter.Accepts(theEvent))
						return;
				}
				catch {}
				Monitor.Enter(monitor);
				if (isClosed) {
					Monitor.Exit(monitor);
					return;
				}
			}
			
			try {
				Write(theEvent);
			} catch (Exception e) {
				exceptionHandler.Handle(new BrileTor.SystemFramework.Logging.Exceptions.LoggerException(this, theEvent, e));
			}
			
			if (childCount > 0) {
				Monitor.Enter(childMonitor);
				Monitor.Exit(monitor);
				for (int i = 0; i < childCount; i++) {
					children[i].LogEvent(_level, _message, null, null, null, id);
				}
				Monitor.Exit(childMonitor);
			} else {
				Monitor.Exit(monitor);
			}
		}
			
		/// <summary>
		/// Records the given String at the given logging level, with the given category name.
		/// </summary>
				
		public void Log(Level _level, string _message, string _category) {
			if (_message == null) {
				return;
			}
			LogEvent(((_level == null) ? defaultEventLevel : _level), _message, null, _category, null, null);
		}
		
		/// <summary>
		/// Records the given String at the default logging level, with the given category name and the given
		/// code.
		/// </summary>

		public void Log(string _message, string _category, string _code) {
			if (_message == null) {
				return;
			}
			LogEvent(defaultEventLevel, _message, null, _category, _code, null);
		}

		/// <summary>
		/// Records the given String at the default logging level, with the given category name, the given
		/// code and the given event ID.
		/// </summary>

		public void Log(string _message, string _category, string _code, string _id) {
			if (_message == null) {
				return;
			}
			LogEvent(defaultEventLevel, _message, null, _category, _code, _id);
		}

		/// <summary>
		/// Records the given String at the given logging level, with the given category name and the
		/// given code.
		/// </summary>

		public void Log(Level _level, string _message, string _category, string _code) {
			if (_message == null) {
				return;
			}
			LogEvent(((_level == null) ? defaultEventLevel : _level), _message, null, _category, _code, null);
		}

		/// <summary>
		/// Records the given String at the given logging level, with the given category name, the given code, and the given
		/// event ID.
		/// </summary>

		public void Log(Level _level, string _message, string _category, string _code, string _id) {
			if (_message == null) {
				return;
			}
			LogEvent(((_level == null) ? defaultEventLevel : _level), _message, null, _category, _code, _id);
		}
	
		/// <summary>
		/// Records the given message and Object at the default logging level.
		/// </summary>
				
		public void Log(string _message, object _data) {
			// An event needs at least a message or data. Null for both is ignored.
			if (_message == null && _data == null) {
				return;
			}
			if (defaultEventLevel.Priority < levelPriority) {
				return;
			}
	
			Context context;

			if (isContextEnabled) {
				context = Context.CurrentContext.Copy();
			} else {
				context = null;
			}
			
			long timestamp = DateTime.Now.Ticks;
			
			Monitor.Enter(monitor);
			
			if (isClosed) {
				Monitor.Exit(monitor);
				throw new ApplicationException("This logger is closed");
			}

			if (isBufferingEnabled) {
				if (bufferCount < bufferSize) {
					contextBuffer[bufferCount] = context;
					levelBuffer[bufferCount] = defaultEventLevel;
					timestampBuffer[bufferCount] = timestamp;
					messageBuffer[bufferCount] = _message;
					dataBuffer[bufferCount] = _data;
					bufferCount++;
					if (bufferCount == bufferSize) {
						flushingThread.Awaken();
					}
					Monitor.Exit(monitor);
				} else {
					if (bufferCount >= maximumBufferSize) {
						Monitor.Exit(monitor);
					} else if (bufferCount == contextBuffer.Length) {
						int newSize = contextBuffer.Length * 2;
						Context[] newContextBuffer = new Context[newSize];
						Level[] newLevelBuffer = new Level[newSize];
						long[] newTimestampBuffer = new long[newSize];
						string[] newMessageBuffer = new string[newSize];
						object[] newDataBuffer = new object[newSize];
						string[] newCategoryBuffer = new string[newSize];
						string[] newCodeBuffer = new string[newSize];
						string[] newIDBuffer = new string[newSize];
						Array.Copy(contextBuffer, 0, newContextBuffer, 0, bufferCount);
						Array.Copy(levelBuffer, 0, newLevelBuffer, 0, bufferCount);
						Array.Copy(timestampBuffer, 0, newTimestampBuffer, 0, bufferCount);
						Array.Copy(messageBuffer, 0, newMessageBuffer, 0, bufferCount);
						Array.Copy(dataBuffer, 0, newDataBuffer, 0, bufferCount);
						Array.Copy(categoryBuffer, 0, newCategoryBuffer, 0, bufferCount);
						Array.Copy(codeBuffer, 0, newCodeBuffer, 0, bufferCount);
						Array.Copy(idBuffer, 0, newIDBuffer, 0, bufferCount);
						contextBuffer = newContextBuffer;
						levelBuffer = newLevelBuffer;
						timestampBuffer = newTimestampBuffer;
						messageBuffer = newMessageBuffer;
						dataBuffer = newDataBuffer;
						categoryBuffer = newCategoryBuffer;
						codeBuffer = newCodeBuffer;
						idBuffer = newIDBuffer;
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = defaultEventLevel;
						timestampBuffer[bufferCount] = timestamp;
						messageBuffer[bufferCount] = _message;
						dataBuffer[bufferCount] = _data;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					} else {
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = defaultEventLevel;
						timestampBuffer[bufferCount] = timestamp;
						messageBuffer[bufferCount] = _message;
						dataBuffer[bufferCount] = _data;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					}
				}
				return;
			 }

			 string id = null;
			 if (m_isIDGenerationEnabled) {
				 random1.NextBytes(byteArray1);
				 charArray1[0] = HEX_CHARS[byteArray1[0] & 0xf];
				 charArray1[1] = HEX_CHARS[byteArray1[0] >> 4];
				 charArray1[2] = HEX_CHARS[byteArray1[1] & 0xf];
				 charArray1[3] = HEX_CHARS[byteArray1[1] >> 4];
				 charArray1[4] = HEX_CHARS[byteArray1[2] & 0xf];
				 charArray1[5] = HEX_CHARS[byteArray1[2] >> 4];
				 charArray1[6] = HEX_CHARS[byteArray1[3] & 0xf];
				 charArray1[7] = HEX_CHARS[byteArray1[3] >> 4];
				 charArray1[8] = HEX_CHARS[byteArray1[4] & 0xf];
				 charArray1[9] = HEX_CHARS[byteArray1[4] >> 4];
				 charArray1[10] = HEX_CHARS[byteArray1[5] & 0xf];
				 charArray1[11] = HEX_CHARS[byteArray1[5] >> 4];
				 charArray1[12] = HEX_CHARS[byteArray1[6] & 0xf];
				 charArray1[13] = HEX_CHARS[byteArray1[6] >> 4];
				 charArray1[14] = HEX_CHARS[byteArray1[7] & 0xf];
				 charArray1[15] = HEX_CHARS[byteArray1[7] >> 4];
				 charArray1[16] = HEX_CHARS[byteArray1[8] & 0xf];
				 charArray1[17] = HEX_CHARS[byteArray1[8] >> 4];
				 charArray1[18] = HEX_CHARS[byteArray1[9] & 0xf];
				 charArray1[19] = HEX_CHARS[byteArray1[9] >> 4];
				 charArray1[20] = HEX_CHARS[byteArray1[10] & 0xf];
				 charArray1[21] = HEX_CHARS[byteArray1[10] >> 4];
				 charArray1[22] = HEX_CHARS[byteArray1[11] & 0xf];
				 charArray1[23] = HEX_CHARS[byteArray1[11] >> 4];
				 charArray1[24] = HEX_CHARS[byteArray1[12] & 0xf];
				 charArray1[25] = HEX_CHARS[byteArray1[12] >> 4];
				 charArray1[26] = HEX_CHARS[byteArray1[13] & 0xf];
				 charArray1[27] = HEX_CHARS[byteArray1[13] >> 4];
				 charArray1[28] = HEX_CHARS[byteArray1[14] & 0xf];
				 charArray1[29] = HEX_CHARS[byteArray1[14] >> 4];
				 charArray1[30] = HEX_CHARS[byteArray1[15] & 0xf];
				 charArray1[31] = HEX_CHARS[byteArray1[15] >> 4];
				 id = new string(charArray1);
			 }
			 
			 Event theEvent = new Event(new DateTime(timestamp), defaultEventLevel, _message, _data, null, null, id);
			 if (filter != null) {
				 Monitor.Exit(monitor);
				 try {
					 if (!filter.Accepts(theEvent))
						 return;
				 }
				 catch {}
				 Monitor.Enter(monitor);
				 if (isClosed) {
					 Monitor.Exit(monitor);
					 return;
				 }
			 }
			 
			 try {
				 Write(theEvent);
			 } catch (Exception e) {
				 exceptionHandler.Handle(new BrileTor.SystemFramework.Logging.Exceptions.LoggerException(this, theEvent, e));
			 }

			 if (childCount > 0) {
				 Monitor.Enter(childMonitor);
				 Monitor.Exit(monitor);
				 for (int i = 0; i < childCount; i++) {
					 children[i].LogEvent(defaultEventLevel, _message, _data, null, null, id);
				 }
				 Monitor.Exit(childMonitor);
			 } else {
				 Monitor.Exit(monitor);
			 }
		}

		/// <summary>
		/// Records the given message and Object at the default logging level, with the given category name.
		/// </summary>
				
		public void Log(string _message, object _data, string _category) {
			if (_message == null && _data == null) {
				return;
			}
			LogEvent(defaultEventLevel, _message, _data, _category, null, null);
		}
		
		/// <summary>
		/// Records the given message and Object at the given logging level.
		/// </summary>
				
		public void Log(Level _level, string _message, object _data) {
			if (_message == null && _data == null) {
				return;
			}
			if (_level == null) {
				_level = defaultEventLevel;
			}
			if (_level.Priority < levelPriority) {
				return;
			}
	
			Context context;

			if (isContextEnabled) {
				context = Context.CurrentContext.Copy();
			} else {
				context = null;
			}
			
			long timestamp = DateTime.Now.Ticks;

			Monitor.Enter(monitor);
			
			if (isClosed) {
				Monitor.Exit(monitor);
				throw new ApplicationException("This logger is closed");
			}
			
			if (isBufferingEnabled) {
				if (bufferCount < bufferSize) {
					contextBuffer[bufferCount] = context;
					levelBuffer[bufferCount] = _level;
					timestampBuffer[bufferCount] = timestamp;
					messageBuffer[bufferCount] = _message;
					dataBuffer[bufferCount] = _data;
					bufferCount++;
					if (bufferCount == bufferSize) {
						flushingThread.Awaken();
					}
					Monitor.Exit(monitor);
				} else {
					if (bufferCount >= maximumBufferSize) {
						Monitor.Exit(monitor);
					} else if (bufferCount == contextBuffer.Length) {
						int newSize = contextBuffer.Length * 2;
						Context[] newContextBuffer = new Context[newSize];
						Level[] newLevelBuffer = new Level[newSize];
						long[] newTimestampBuffer = new long[newSize];
						string[] newMessageBuffer = new string[newSize];
						object[] newDataBuffer = new object[newSize];
						string[] newCategoryBuffer = new string[newSize];
						string[] newCodeBuffer = new string[newSize];
						string[] newIDBuffer = new string[newSize];
						Array.Copy(contextBuffer, 0, newContextBuffer, 0, bufferCount);
						Array.Copy(levelBuffer, 0, newLevelBuffer, 0, bufferCount);
						Array.Copy(timestampBuffer, 0, newTimestampBuffer, 0, bufferCount);
						Array.Copy(messageBuffer, 0, newMessageBuffer, 0, bufferCount);
						Array.Copy(dataBuffer, 0, newDataBuffer, 0, bufferCount);
						Array.Copy(categoryBuffer, 0, newCategoryBuffer, 0, bufferCount);
						Array.Copy(codeBuffer, 0, newCodeBuffer, 0, bufferCount);
						Array.Copy(idBuffer, 0, newIDBuffer, 0, bufferCount);
						contextBuffer = newContextBuffer;
						levelBuffer = newLevelBuffer;
						timestampBuffer = newTimestampBuffer;
						messageBuffer = newMessageBuffer;
						dataBuffer = newDataBuffer;
						categoryBuffer = newCategoryBuffer;
						codeBuffer = newCodeBuffer;
						idBuffer = newIDBuffer;
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = _level;
						timestampBuffer[bufferCount] = timestamp;
						messageBuffer[bufferCount] = _message;
						dataBuffer[bufferCount] = _data;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					} else {
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = _level;
						timestampBuffer[bufferCount] = timestamp;
						messageBuffer[bufferCount] = _message;
						dataBuffer[bufferCount] = _data;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					}
				}
				return;
			}

			string id = null;
			if (m_isIDGenerationEnabled) {
				random1.NextBytes(byteArray1);
				charArray1[0] = HEX_CHARS[byteArray1[0] & 0xf];
				charArray1[1] = HEX_CHARS[byteArray1[0] >> 4];
				charArray1[2] = HEX_CHARS[byteArray1[1] & 0xf];
				charArray1[3] = HEX_CHARS[byteArray1[1] >> 4];
				charArray1[4] = HEX_CHARS[byteArray1[2] & 0xf];
				charArray1[5] = HEX_CHARS[byteArray1[2] >> 4];
				charArray1[6] = HEX_CHARS[byteArray1[3] & 0xf];
				charArray1[7] = HEX_CHARS[byteArray1[3] >> 4];
				charArray1[8] = HEX_CHARS[byteArray1[4] & 0xf];
				charArray1[9] = HEX_CHARS[byteArray1[4] >> 4];
				charArray1[10] = HEX_CHARS[byteArray1[5] & 0xf];
				charArray1[11] = HEX_CHARS[byteArray1[5] >> 4];
				charArray1[12] = HEX_CHARS[byteArray1[6] & 0xf];
				charArray1[13] = HEX_CHARS[byteArray1[6] >> 4];
				charArray1[14] = HEX_CHARS[byteArray1[7] & 0xf];
				charArray1[15] = HEX_CHARS[byteArray1[7] >> 4];
				charArray1[16] = HEX_CHARS[byteArray1[8] & 0xf];
				charArray1[17] = HEX_CHARS[byteArray1[8] >> 4];
				charArray1[18] = HEX_CHARS[byteArray1[9] & 0xf];
				charArray1[19] = HEX_CHARS[byteArray1[9] >> 4];
				charArray1[20] = HEX_CHARS[byteArray1[10] & 0xf];
				charArray1[21] = HEX_CHARS[byteArray1[10] >> 4];
				charArray1[22] = HEX_CHARS[byteArray1[11] & 0xf];
				charArray1[23] = HEX_CHARS[byteArray1[11] >> 4];
				charArray1[24] = HEX_CHARS[byteArray1[12] & 0xf];
				charArray1[25] = HEX_CHARS[byteArray1[12] >> 4];
				charArray1[26] = HEX_CHARS[byteArray1[13] & 0xf];
				charArray1[27] = HEX_CHARS[byteArray1[13] >> 4];
				charArray1[28] = HEX_CHARS[byteArray1[14] & 0xf];
				charArray1[29] = HEX_CHARS[byteArray1[14] >> 4];
				charArray1[30] = HEX_CHARS[byteArray1[15] & 0xf];
				charArray1[31] = HEX_CHARS[byteArray1[15] >> 4];
				id = new string(charArray1);
			}
			
			Event theEvent = new Event(new DateTime(timestamp), _level, _message, _data, null, null, id);
			if (filter != null) {
				Monitor.Exit(monitor);
				try {
					if (!filter.Accepts(theEvent))
						return;
				}
				catch {}
				Monitor.Enter(monitor);
				if (isClosed) {
					Monitor.Exit(monitor);
					return;
				}
			}
			
			try {
				Write(theEvent);
			} catch (Exception e) {
				exceptionHandler.Handle(new BrileTor.SystemFramework.Logging.Exceptions.LoggerException(this, theEvent, e));
			}
			
			if (childCount > 0) {
				Monitor.Enter(childMonitor);
				Monitor.Exit(monitor);
				for (int i = 0; i < childCount; i++) {
					children[i].LogEvent(_level, _message, _data, null, null, id);
				}
				Monitor.Exit(childMonitor);
			} else {
				Monitor.Exit(monitor);
			}
		}
			
		/// <summary>
		/// Records the given message and Object at the given logging level, with the given category name.
		/// </summary>
				
		public void Log(Level _level, string _message, object _data, string _category) {
			if (_message == null && _data == null) {
				return;
			}
			LogEvent(((_level == null) ? defaultEventLevel : _level), _message, _data, _category, null, null);
		}

		/// <summary>
		/// Records the given message and Object at the default logging level, with the given category name and the given
		/// code.
		/// </summary>

		public void Log(string _message, object _data, string _category, string _code) {
			if (_message == null && _data == null) {
				return;
			}
			LogEvent(defaultEventLevel, _message, _data, _category, _code, null);
		}

		/// <summary>
		/// Records the given message and Object at the default logging level, with the given category name, the given
		/// code and the given event ID.
		/// </summary>

		public void Log(string _message, object _data, string _category, string _code, string _id) {
			if (_message == null && _data == null) {
				return;
			}
			LogEvent(defaultEventLevel, _message, _data, _category, _code, _id);
		}

		/// <summary>
		/// Records the given message and Object at the given logging level, with the given category name and the
		/// given code.
		/// </summary>

		public void Log(Level _level, string _message, object _data, string _category, string _code) {
			if (_message == null && _data == null) {
				return;
			}
			LogEvent(((_level == null) ? defaultEventLevel : _level), _message, _data, _category, _code, null);
		}

		/// <summary>
		/// Records the given message and Object at the given logging level, with the given category name, the given code, and the given
		/// event ID.
		/// </summary>

		public void Log(Level _level, string _message, object _data, string _category, string _code, string _id) {
			if (_message == null && _data == null) {
				return;
			}
			LogEvent(((_level == null) ? defaultEventLevel : _level), _message, _data, _category, _code, _id);
		}

		/// <summary>
		/// Records the given Object at the default logging level.
		/// </summary>
				
		public void Log(object _data) {
			if (_data == null) {
				return;
			}
			if (defaultEventLevel.Priority < levelPriority) {
				return;
			}
	
			Context context;

			if (isContextEnabled) {
				context = Context.CurrentContext.Copy();
			} else {
				context = null;
			}
			
			long timestamp = DateTime.Now.Ticks;
			
			Monitor.Enter(monitor);
			
			if (isClosed) {
				Monitor.Exit(monitor);
				throw new ApplicationException("This logger is closed");
			}

			if (isBufferingEnabled) {
				if (bufferCount < bufferSize) {
					contextBuffer[bufferCount] = context;
					levelBuffer[bufferCount] = defaultEventLevel;
					timestampBuffer[bufferCount] = timestamp;
					dataBuffer[bufferCount] = _data;
					bufferCount++;
					if (bufferCount == bufferSize) {
						flushingThread.Awaken();
					}
					Monitor.Exit(monitor);
				} else {
					if (bufferCount >= maximumBufferSize) {
						Monitor.Exit(monitor);
					} else if (bufferCount == contextBuffer.Length) {
						int newSize = contextBuffer.Length * 2;
						Context[] newContextBuffer = new Context[newSize];
						Level[] newLevelBuffer = new Level[newSize];
						long[] newTimestampBuffer = new long[newSize];
						string[] newMessageBuffer = new string[newSize];
						object[] newDataBuffer = new object[newSize];
						string[] newCategoryBuffer = new string[newSize];
						string[] newCodeBuffer = new string[newSize];
						string[] newIDBuffer = new string[newSize];
						Array.Copy(contextBuffer, 0, newContextBuffer, 0, bufferCount);
						Array.Copy(levelBuffer, 0, newLevelBuffer, 0, bufferCount);
						Array.Copy(timestampBuffer, 0, newTimestampBuffer, 0, bufferCount);
						Array.Copy(messageBuffer, 0, newMessageBuffer, 0, bufferCount);
						Array.Copy(dataBuffer, 0, newDataBuffer, 0, bufferCount);
						Array.Copy(categoryBuffer, 0, newCategoryBuffer, 0, bufferCount);
						Array.Copy(codeBuffer, 0, newCodeBuffer, 0, bufferCount);
						Array.Copy(idBuffer, 0, newIDBuffer, 0, bufferCount);
						contextBuffer = newContextBuffer;
						levelBuffer = newLevelBuffer;
						timestampBuffer = newTimestampBuffer;
						messageBuffer = newMessageBuffer;
						dataBuffer = newDataBuffer;
						categoryBuffer = newCategoryBuffer;
						codeBuffer = newCodeBuffer;
						idBuffer = newIDBuffer;
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = defaultEventLevel;
						timestampBuffer[bufferCount] = timestamp;
						dataBuffer[bufferCount] = _data;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					} else {
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = defaultEventLevel;
						timestampBuffer[bufferCount] = timestamp;
						dataBuffer[bufferCount] = _data;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					}
				}
				return;
			}

			string id = null;
			if (m_isIDGenerationEnabled) {
				random1.NextBytes(byteArray1);
				charArray1[0] = HEX_CHARS[byteArray1[0] & 0xf];
				charArray1[1] = HEX_CHARS[byteArray1[0] >> 4];
				charArray1[2] = HEX_CHARS[byteArray1[1] & 0xf];
				charArray1[3] = HEX_CHARS[byteArray1[1] >> 4];
				charArray1[4] = HEX_CHARS[byteArray1[2] & 0xf];
				charArray1[5] = HEX_CHARS[byteArray1[2] >> 4];
				charArray1[6] = HEX_CHARS[byteArray1[3] & 0xf];
				charArray1[7] = HEX_CHARS[byteArray1[3] >> 4];
				charArray1[8] = HEX_CHARS[byteArray1[4] & 0xf];
				charArray1[9] = HEX_CHARS[byteArray1[4] >> 4];
				charArray1[10] = HEX_CHARS[byteArray1[5] & 0xf];
				charArray1[11] = HEX_CHARS[byteArray1[5] >> 4];
				charArray1[12] = HEX_CHARS[byteArray1[6] & 0xf];
				charArray1[13] = HEX_CHARS[byteArray1[6] >> 4];
				charArray1[14] = HEX_CHARS[byteArray1[7] & 0xf];
				charArray1[15] = HEX_CHARS[byteArray1[7] >> 4];
				charArray1[16] = HEX_CHARS[byteArray1[8] & 0xf];
				charArray1[17] = HEX_CHARS[byteArray1[8] >> 4];
				charArray1[18] = HEX_CHARS[byteArray1[9] & 0xf];
				charArray1[19] = HEX_CHARS[byteArray1[9] >> 4];
				charArray1[20] = HEX_CHARS[byteArray1[10] & 0xf];
				charArray1[21] = HEX_CHARS[byteArray1[10] >> 4];
				charArray1[22] = HEX_CHARS[byteArray1[11] & 0xf];
				charArray1[23] = HEX_CHARS[byteArray1[11] >> 4];
				charArray1[24] = HEX_CHARS[byteArray1[12] & 0xf];
				charArray1[25] = HEX_CHARS[byteArray1[12] >> 4];
				charArray1[26] = HEX_CHARS[byteArray1[13] & 0xf];
				charArray1[27] = HEX_CHARS[byteArray1[13] >> 4];
				charArray1[28] = HEX_CHARS[byteArray1[14] & 0xf];
				charArray1[29] = HEX_CHARS[byteArray1[14] >> 4];
				charArray1[30] = HEX_CHARS[byteArray1[15] & 0xf];
				charArray1[31] = HEX_CHARS[byteArray1[15] >> 4];
				id = new string(charArray1);
			}
			
			Event theEvent = new Event(new DateTime(timestamp), defaultEventLevel, null, _data, null, null, id);
			if (filter != null) {
				Monitor.Exit(monitor);
				try {
					if (!filter.Accepts(theEvent))
						return;
				}
				catch {}
				Monitor.Enter(monitor);
				if (isClosed) {
					Monitor.Exit(monitor);
					return;
				}
			}
			
			try {
				Write(theEvent);
			} catch (Exception e) {
				exceptionHandler.Handle(new BrileTor.SystemFramework.Logging.Exceptions.LoggerException(this, theEvent, e));
			}
			
			if (childCount > 0) {
				Monitor.Enter(childMonitor);
				Monitor.Exit(monitor);
				for (int i = 0; i < childCount; i++) {
					children[i].LogEvent(defaultEventLevel, null, _data, null, null, id);
				}
				Monitor.Exit(childMonitor);
			} else {
				Monitor.Exit(monitor);
			}
		}
		
		/// <summary>
		/// Records the given Object at the default logging level, with the given category name.
		/// </summary>
				
		public void Log(object _data, string _category) {
			if (_data == null) {
				return;
			}
			LogEvent(defaultEventLevel, null, _data, _category, null, null);
		}
		
		/// <summary>
		/// Records the given Object at the given logging level.
		/// </summary>
				
		public void Log(Level _level, object _data) {
			if (_data == null) {
				return;
			}
			if (_level == null) {
				_level = defaultEventLevel;
			}
			if (_level.Priority < levelPriority) {
				return;
			}
	
			Context context;

			if (isContextEnabled) {
				context = Context.CurrentContext.Copy();
			} else {
				context = null;
			}
			
			long timestamp = DateTime.Now.Ticks;

			Monitor.Enter(monitor);
			
			if (isClosed) {
				Monitor.Exit(monitor);
				throw new ApplicationException("This logger is closed");
			}
			
			if (isBufferingEnabled) {
				if (bufferCount < bufferSize) {
					contextBuffer[bufferCount] = context;
					levelBuffer[bufferCount] = _level;
					timestampBuffer[bufferCount] = timestamp;
					dataBuffer[bufferCount] = _data;
					bufferCount++;
					if (bufferCount == bufferSize) {
						flushingThread.Awaken();
					}
					Monitor.Exit(monitor);
				} else {
					if (bufferCount >= maximumBufferSize) {
						Monitor.Exit(monitor);
					} else if (bufferCount == contextBuffer.Length) {
						int newSize = contextBuffer.Length * 2;
						Context[] newContextBuffer = new Context[newSize];
						Level[] newLevelBuffer = new Level[newSize];
						long[] newTimestampBuffer = new long[newSize];
						string[] newMessageBuffer = new string[newSize];
						object[] newDataBuffer = new object[newSize];
						string[] newCategoryBuffer = new string[newSize];
						string[] newCodeBuffer = new string[newSize];
						string[] newIDBuffer = new string[newSize];
						Array.Copy(contextBuffer, 0, newContextBuffer, 0, bufferCount);
						Array.Copy(levelBuffer, 0, newLevelBuffer, 0, bufferCount);
						Array.Copy(timestampBuffer, 0, newTimestampBuffer, 0, bufferCount);
						Array.Copy(messageBuffer, 0, newMessageBuffer, 0, bufferCount);
						Array.Copy(dataBuffer, 0, newDataBuffer, 0, bufferCount);
						Array.Copy(categoryBuffer, 0, newCategoryBuffer, 0, bufferCount);
						Array.Copy(codeBuffer, 0, newCodeBuffer, 0, bufferCount);
						Array.Copy(idBuffer, 0, newIDBuffer, 0, bufferCount);
						contextBuffer = newContextBuffer;
						levelBuffer = newLevelBuffer;
						timestampBuffer = newTimestampBuffer;
						messageBuffer = newMessageBuffer;
						dataBuffer = newDataBuffer;
						categoryBuffer = newCategoryBuffer;
						codeBuffer = newCodeBuffer;
						idBuffer = newIDBuffer;
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = _level;
						timestampBuffer[bufferCount] = timestamp;
						dataBuffer[bufferCount] = _data;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					} else {
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = _level;
						timestampBuffer[bufferCount] = timestamp;
						dataBuffer[bufferCount] = _data;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}

						Monitor.Exit(monitor);
					}
				}
				return;
			}

			string id = null;
			if (m_isIDGenerationEnabled) {
				random1.NextBytes(byteArray1);
				charArray1[0] = HEX_CHARS[byteArray1[0] & 0xf];
				charArray1[1] = HEX_CHARS[byteArray1[0] >> 4];
				charArray1[2] = HEX_CHARS[byteArray1[1] & 0xf];
				charArray1[3] = HEX_CHARS[byteArray1[1] >> 4];
				charArray1[4] = HEX_CHARS[byteArray1[2] & 0xf];
				charArray1[5] = HEX_CHARS[byteArray1[2] >> 4];
				charArray1[6] = HEX_CHARS[byteArray1[3] & 0xf];
				charArray1[7] = HEX_CHARS[byteArray1[3] >> 4];
				charArray1[8] = HEX_CHARS[byteArray1[4] & 0xf];
				charArray1[9] = HEX_CHARS[byteArray1[4] >> 4];
				charArray1[10] = HEX_CHARS[byteArray1[5] & 0xf];
				charArray1[11] = HEX_CHARS[byteArray1[5] >> 4];
				charArray1[12] = HEX_CHARS[byteArray1[6] & 0xf];
				charArray1[13] = HEX_CHARS[byteArray1[6] >> 4];
				charArray1[14] = HEX_CHARS[byteArray1[7] & 0xf];
				charArray1[15] = HEX_CHARS[byteArray1[7] >> 4];
				charArray1[16] = HEX_CHARS[byteArray1[8] & 0xf];
				charArray1[17] = HEX_CHARS[byteArray1[8] >> 4];
				charArray1[18] = HEX_CHARS[byteArray1[9] & 0xf];
				charArray1[19] = HEX_CHARS[byteArray1[9] >> 4];
				charArray1[20] = HEX_CHARS[byteArray1[10] & 0xf];
				charArray1[21] = HEX_CHARS[byteArray1[10] >> 4];
				charArray1[22] = HEX_CHARS[byteArray1[11] & 0xf];
				charArray1[23] = HEX_CHARS[byteArray1[11] >> 4];
				charArray1[24] = HEX_CHARS[byteArray1[12] & 0xf];
				charArray1[25] = HEX_CHARS[byteArray1[12] >> 4];
				charArray1[26] = HEX_CHARS[byteArray1[13] & 0xf];
				charArray1[27] = HEX_CHARS[byteArray1[13] >> 4];
				charArray1[28] = HEX_CHARS[byteArray1[14] & 0xf];
				charArray1[29] = HEX_CHARS[byteArray1[14] >> 4];
				charArray1[30] = HEX_CHARS[byteArray1[15] & 0xf];
				charArray1[31] = HEX_CHARS[byteArray1[15] >> 4];
				id = new string(charArray1);
			}
			
			Event theEvent = new Event(new DateTime(timestamp), _level, null, _data, null, null, id);
			if (filter != null) {
				Monitor.Exit(monitor);
				try {
					if (!filter.Accepts(theEvent))
						return;
				}
				catch {}
				Monitor.Enter(monitor);
				if (isClosed) {
					Monitor.Exit(monitor);
					return;
				}
			}
			
			try {
				Write(theEvent);
			} catch (Exception e) {
				exceptionHandler.Handle(new BrileTor.SystemFramework.Logging.Exceptions.LoggerException(this, theEvent, e));
			}
			
			if (childCount > 0) {
				Monitor.Enter(childMonitor);
				Monitor.Exit(monitor);
				for (int i = 0; i < childCount; i++) {
					children[i].LogEvent(_level, null, _data, null, null, id);
				}
				Monitor.Exit(childMonitor);
			} else {
				Monitor.Exit(monitor);
			}
		}
		
		/// <summary>
		/// Records the given Object at the given logging level, with the given category name.
		/// </summary>
				
		public void Log(Level _level, object _data, string _category) {
			if (_data == null) {
				return;
			}
			LogEvent(((_level == null) ? defaultEventLevel : _level), null, _data, _category, null, null);
		}

		/// <summary>
		/// Records the given Object at the default logging level, with the given category name and the given
		/// code.
		/// </summary>

		public void Log(object _data, string _category, string _code) {
			if (_data == null) {
				return;
			}
			LogEvent(defaultEventLevel, null, _data, _category, _code, null);
		}

		/// <summary>
		/// Records the given Object at the default logging level, with the given category name, the given
		/// code and the given event ID.
		/// </summary>

		public void Log(object _data, string _category, string _code, string _id) {
			if (_data == null) {
				return;
			}
			LogEvent(defaultEventLevel, null, _data, _category, _code, _id);
		}

		/// <summary>
		/// Records the given Object at the given logging level, with the given category name and the
		/// given code.
		/// </summary>

		public void Log(Level _level, object _data, string _category, string _code) {
			if (_data == null) {
				return;
			}
			LogEvent(((_level == null) ? defaultEventLevel : _level), null, _data, _category, _code, null);
		}

		/// <summary>
		/// Records the given Object at the given logging level, with the given category name, the given code, and the given
		/// event ID.
		/// </summary>

		public void Log(Level _level, object _data, string _category, string _code, string _id) {
			if (_data == null) {
				return;
			}
			LogEvent(((_level == null) ? defaultEventLevel : _level), null, _data, _category, _code, _id);
		}

		/// <summary>
		/// <para>Logs an exception at the <see cref="Logging.Level.Exception" /> level. If <see cref="IsExceptionAutoFlushEnabled"/>
		/// is true and <see cref="IsBufferingEnabled"/> is true, the background flushing thread is woken up.</para>
		/// </summary>
				
		public void Log(Exception _exception) {
			if (_exception == null) {
				return;
			}
			
			// Holding the lock across the log call and the wakeup keeps a concurrent flush from
			// swapping the buffers between the two steps.
			if (isExceptionAutoFlushEnabled) {
				lock(monitor) {
					LogEvent(Logging.Level.Exception, _exception.ToString(), null, null, null, null);
					// The wakeup is skipped once the count reaches BufferSize, since in that case
					// the buffered path has already pulsed the thread.
					if (isBufferingEnabled && bufferCount < bufferSize) {
						try {
							flushingThread.Awaken();
						} catch {}
					}
				}
			} else {
				LogEvent(Logging.Level.Exception, _exception.ToString(), null, null, null, null);
			}
		}

		/// <summary>
		/// <para>Logs an exception, same as <see cref="Log(Exception)"/> with the given event ID.
		/// </para>
		/// </summary>
				
		public void Log(Exception _exception, string _id) {
            if (_exception == null) {
                return;
            }

            if (isExceptionAutoFlushEnabled) {
                lock (monitor) {
                    LogEvent(Logging.Level.Exception, _exception.ToString(), null, null, null, _id);
                    if (isBufferingEnabled && bufferCount < bufferSize) {
                        try {
                            flushingThread.Awaken();
                        }
                        catch { }
                    }
                }
            } else {
                LogEvent(Logging.Level.Exception, _exception.ToString(), null, null, null, _id);
            }
		}
		#endregion Logger's Method for Logging Statements
		
		/// <summary>
		/// Logs the event carried by the given logger exception on this logger. Exceptions raised while doing so are
		/// passed to this logger's exception handler.
		/// </summary>

		
 		public void Handle(BrileTor.SystemFramework.Logging.Exceptions.LoggerException e) {
			if (e == null) {
				return;
			}
			// A batch exception replays its single carried event once per inner exception, under
			// this logger's lock.
			if (e.IsBatchException) {
				for (int i = 0; i < e.Exceptions.Length; i++) {
					Event _event = e.Event;
					if (_event != null) {
						try {
							lock (monitor) {
								LogEvent(_event.Level, _event.Message, _event.Data, _event.Category, _event.Code, _event.ID);
							}
						} catch (BrileTor.SystemFramework.Logging.Exceptions.LoggerException le) {
							try {
								exceptionHandler.Handle(le);
							}
							catch {}
						}
					}
				}
			} else {
				Event _event = e.Event;
				try {
					LogEvent(_event.Level, _event.Message, _event.Data, _event.Category, _event.Code, _event.ID);
				} catch (BrileTor.SystemFramework.Logging.Exceptions.LoggerException le) {
					try {
						exceptionHandler.Handle(le);
					} catch {}
				}
			}
		}

		/// <summary>
		/// This is the general path behind most Log overloads. It keeps the same order as the
		/// specialised overloads: level check, context copy and timestamp outside the lock, closed
		/// check, then either buffer or filter, Write and children.
		/// </summary>
		private void LogEvent(Level _level, string _message, object _data, string _category, string _code, string _id) {
			if (_level.Priority < levelPriority ) {
				return;
			}
	
			Context context;

			if (isContextEnabled) {
				context = Context.CurrentContext.Copy();
			} else {
				context = null;
			}
			
			long timestamp = DateTime.Now.Ticks;

			Monitor.Enter(monitor);
			
			if (isClosed) {
				Monitor.Exit(monitor);
				throw new ApplicationException("This logger is closed");
			}
			
			if (isBufferingEnabled) {
				if (bufferCount < bufferSize) {
					contextBuffer[bufferCount] = context;
					levelBuffer[bufferCount] = _level;
					timestampBuffer[bufferCount] = timestamp;
					messageBuffer[bufferCount] = _message;
					dataBuffer[bufferCount] = _data;
					categoryBuffer[bufferCount] = _category;
					codeBuffer[bufferCount] = _code;
					idBuffer[bufferCount] = _id;
					bufferCount++;
					if (bufferCount == bufferSize) {
						flushingThread.Awaken();
					}
					Monitor.Exit(monitor);
				} else {
					if (bufferCount >= maximumBufferSize) {
						Monitor.Exit(monitor);
					} else if (bufferCount == contextBuffer.Length) {
						int newSize = contextBuffer.Length * 2;
						Context[] newContextBuffer = new Context[newSize];
						Level[] newLevelBuffer = new Level[newSize];
						long[] newTimestampBuffer = new long[newSize];
						string[] newMessageBuffer = new string[newSize];
						object[] newDataBuffer = new object[newSize];
						string[] newCategoryBuffer = new string[newSize];
						string[] newCodeBuffer = new string[newSize];
						string[] newIDBuffer = new string[newSize];
						Array.Copy(contextBuffer, 0, newContextBuffer, 0, bufferCount);
						Array.Copy(levelBuffer, 0, newLevelBuffer, 0, bufferCount);
						Array.Copy(timestampBuffer, 0, newTimestampBuffer, 0, bufferCount);
						Array.Copy(messageBuffer, 0, newMessageBuffer, 0, bufferCount);
						Array.Copy(dataBuffer, 0, newDataBuffer, 0, bufferCount);
						Array.Copy(categoryBuffer, 0, newCategoryBuffer, 0, bufferCount);
						Array.Copy(codeBuffer, 0, newCodeBuffer, 0, bufferCount);
						Array.Copy(idBuffer, 0, newIDBuffer, 0, bufferCount);
						contextBuffer = newContextBuffer;
						levelBuffer = newLevelBuffer;
						timestampBuffer = newTimestampBuffer;
						messageBuffer = newMessageBuffer;
						dataBuffer = newDataBuffer;
						categoryBuffer = newCategoryBuffer;
						codeBuffer = newCodeBuffer;
						idBuffer = newIDBuffer;
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = _level;
						timestampBuffer[bufferCount] = timestamp;
						messageBuffer[bufferCount] = _message;
						dataBuffer[bufferCount] = _data;
						categoryBuffer[bufferCount] = _category;
						codeBuffer[bufferCount] = _code;
						idBuffer[bufferCount] = _id;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
						Monitor.Exit(monitor);
					} else {
						contextBuffer[bufferCount] = context;
						levelBuffer[bufferCount] = _level;
						timestampBuffer[bufferCount] = timestamp;
						messageBuffer[bufferCount] = _message;
						dataBuffer[bufferCount] = _data;
						categoryBuffer[bufferCount] = _category;
						codeBuffer[bufferCount] = _code;
						idBuffer[bufferCount] = _id;
						bufferCount++;
						if (bufferCount == bufferSize) {
							flushingThread.Awaken();
						}
	
						Monitor.Exit(monitor);
					}
				}
				return;
			}

			// An ID supplied by the caller is kept. Only a missing ID is generated, and only when
			// generation is enabled.
			if (m_isIDGenerationEnabled && _id == null) {
				random1.NextBytes(byteArray1);
				charArray1[0] = HEX_CHARS[byteArray1[0] & 0xf];
				charArray1[1] = HEX_CHARS[byteArray1[0] >> 4];
				charArray1[2] = HEX_CHARS[byteArray1[1] & 0xf];
				charArray1[3] = HEX_CHARS[byteArray1[1] >> 4];
				charArray1[4] = HEX_CHARS[byteArray1[2] & 0xf];
				charArray1[5] = HEX_CHARS[byteArray1[2] >> 4];
				charArray1[6] = HEX_CHARS[byteArray1[3] & 0xf];
				charArray1[7] = HEX_CHARS[byteArray1[3] >> 4];
				charArray1[8] = HEX_CHARS[byteArray1[4] & 0xf];
				charArray1[9] = HEX_CHARS[byteArray1[4] >> 4];
				charArray1[10] = HEX_CHARS[byteArray1[5] & 0xf];
				charArray1[11] = HEX_CHARS[byteArray1[5] >> 4];
				charArray1[12] = HEX_CHARS[byteArray1[6] & 0xf];
				charArray1[13] = HEX_CHARS[byteArray1[6] >> 4];
				charArray1[14] = HEX_CHARS[byteArray1[7] & 0xf];
				charArray1[15] = HEX_CHARS[byteArray1[7] >> 4];
				charArray1[16] = HEX_CHARS[byteArray1[8] & 0xf];
				charArray1[17] = HEX_CHARS[byteArray1[8] >> 4];
				charArray1[18] = HEX_CHARS[byteArray1[9] & 0xf];
				charArray1[19] = HEX_CHARS[byteArray1[9] >> 4];
				charArray1[20] = HEX_CHARS[byteArray1[10] & 0xf];
				charArray1[21] = HEX_CHARS[byteArray1[10] >> 4];
				charArray1[22] = HEX_CHARS[byteArray1[11] & 0xf];
				charArray1[23] = HEX_CHARS[byteArray1[11] >> 4];
				charArray1[24] = HEX_CHARS[byteArray1[12] & 0xf];
				charArray1[25] = HEX_CHARS[byteArray1[12] >> 4];
				charArray1[26] = HEX_CHARS[byteArray1[13] & 0xf];
				charArray1[27] = HEX_CHARS[byteArray1[13] >> 4];
				charArray1[28] = HEX_CHARS[byteArray1[14] & 0xf];
				charArray1[29] = HEX_CHARS[byteArray1[14] >> 4];
				charArray1[30] = HEX_CHARS[byteArray1[15] & 0xf];
				charArray1[31] = HEX_CHARS[byteArray1[15] >> 4];
				_id = new string(charArray1);
			}
			
			Event theEvent = new Event(new DateTime(timestamp), _level, _message, _data, _category, _code, _id);
			if (filter != null) {
				Monitor.Exit(monitor);
				try {
					if (!filter.Accepts(theEvent))
						return;
				}
				catch {}
				Monitor.Enter(monitor);
				if (isClosed) {
					Monitor.Exit(monitor);
					return;
				}
			}
			
			try {
				Write(theEvent);
			} catch (Exception e) {
				exceptionHandler.Handle(new BrileTor.SystemFramework.Logging.Exceptions.LoggerException(this, theEvent, e));
			}
			
			if (childCount > 0) {
				Monitor.Enter(childMonitor);
				Monitor.Exit(monitor);
				for (int i = 0; i < childCount; i++) {
					children[i].LogEvent(_level, _message, _data, _category, _code, _id);
				}
				Monitor.Exit(childMonitor);
			} else {
				Monitor.Exit(monitor);
			}
		}
			
		/// <summary>
		/// <para>Opens this logger.  This is required before calling any <see cref="Log(string)"/> method.
		/// If this logger is <see cref="IsOpen"/>, does nothing. Child loggers are opened as well.</para>
		/// </summary>
		
		public void Open() {
			lock (monitor) {
				if (!isClosed) {
					return;
				}

				// A formatter must be set before opening. Without one, Open fails and the logger
				// stays closed.
				if (m_eventFormatter == null) {
					throw new ApplicationException("No event formatter set-- cannot start");
				}

				m_eventFormatter.Initialize();

				try {
					exceptionHandler.Open();
				}
				catch (Exception e) {
					throw new ApplicationException("Could not open exception handler", e);
				}
				
				// Both the live and write buffer sets start at twice BufferSize. Half of that is
				// the normal fill level that triggers a flush, and the other half is overflow
				// room.
				int size = bufferSize * 2;
				contextBuffer = new Context[size];
				levelBuffer = new Level[size];
				timestampBuffer = new long[size];
				messageBuffer = new string[size];
				dataBuffer = new object[size];
				categoryBuffer = new string[size];
				codeBuffer = new string[size];
				idBuffer = new string[size];
				contextWriteBuffer = new Context[size];
				levelWriteBuffer = new Level[size];
				timestampWriteBuffer = new long[size];
				messageWriteBuffer = new string[size];
				dataWriteBuffer = new object[size];
				categoryWriteBuffer = new string[size];
				codeWriteBuffer = new string[size];
				idWriteBuffer = new string[size];
				writeBuffer = new Event[size];
				
				AcquireResources();
				// The flushing thread exists only for loggers opened in buffered mode.
				// IsBufferingEnabled cannot change while the logger is open, so the flushingThread
				// field matches that mode for the whole open period.
				if (isBufferingEnabled)
					flushingThread = new FlushingThread(this, autoFlushInterval, threadPriority);
				// The logger is marked open before children open, so a child's failure still
				// leaves this logger open.
				isClosed = false;
				lock (childMonitor) {
					for (int i = 0; i < childCount; i++) {
						children[i].Open();
					}
				}
			}
		}		
	
		/// <summary>
		/// <para>Closes this logger.  No logging can occur after closing. To start logging again, call <see cref="Open" />.
		/// Pending buffered events are flushed and child loggers are closed.</para>
		/// </summary>
		
		public void Close() {
			lock (monitor) {
				if (isClosed) {
					return;
				}

				// The thread is stopped before the final Flush, so the Flush here is the last one
				// and does not race a timed flush.
				if (isBufferingEnabled) {
					flushingThread.Stop();
				}
				Flush();			
				
				// An empty lock block waits for any writer thread that still holds
				// writeBufferMonitor after releasing the main lock.
				lock (writeBufferMonitor) {
					// do nothing, just wait for writes to complete
				}
				
				lock (childMonitor) {
					for (int i = 0; i < childCount; i++) {
						try {
							children[i].Close();
						} catch {}
					}
				}

				try {
					ReleaseResources();
				} catch {}
			
				// Close waits for the flushing thread to finish its loop before buffers are
				// nulled. A flush in progress must not touch arrays that are being discarded.
				if (isBufferingEnabled) {
					while(flushingThread.IsRunning()) {
						try {
							Monitor.Wait(monitor, 10);
						} catch {}
					}
				}

				try {
					exceptionHandler.Close();
				} catch {}

				try {
					// Closing removes the logger from every registry it was added to through
					// RegisterAs.
					Deregister();
				} catch {}

				// Buffers are dropped while closed. Open allocates them again using the current
				// BufferSize.
				contextBuffer = null;
				levelBuffer = null;
				timestampBuffer = null;
				messageBuffer = null;
				dataBuffer = null;
				categoryBuffer = null;
				codeBuffer = null;
				idBuffer = null;
				contextWriteBuffer = null;
				levelWriteBuffer = null;
				timestampWriteBuffer = null;
				messageWriteBuffer = null;
				dataWriteBuffer = null;
				categoryWriteBuffer = null;
				codeWriteBuffer = null;
				idWriteBuffer = null; 

				isClosed = true;
			}
		}

		/// <summary>
		/// Gets whether or not this logger is currently open.
		/// </summary>
		
		public bool IsOpen {
			get {
				lock(monitor) {
					return !isClosed;
				}
			}
		}

		/// <summary>
		/// <para>Gets or sets whether logged events will be handled asynchronously or not. If
		/// buffering is not enabled, the event is written while the caller waits.
		/// If buffering is enabled, the event is added to a buffer with <see cref="BufferSize"/> slots,
		/// which is flushed by a background thread.</para>
		/// 
		/// <para>This property cannot be set while the logger is open.</para>
		/// </summary>
		
		public bool IsBufferingEnabled {
			get {
				lock (monitor) {
					return isBufferingEnabled;
				}
			}

			set {
				lock (monitor) {
					if (!isClosed) {
						throw new ApplicationException("Cannot set this property while the instance is running");
					}
					isBufferingEnabled = value;
				}
			}
		}
	
		/// <summary>
		/// <para>Gets or sets whether logged exceptions will immediately wake the background flushing thread,
		/// so that the exception is written as soon as possible. This defaults to the value of
		/// <see cref="IsExceptionAutoFlushEnabledByDefault"/> at the time of construction.
		/// </para>
		/// </summary>		
		public bool IsExceptionAutoFlushEnabled {
			get {
				return isExceptionAutoFlushEnabled;
			}
			set {
				isExceptionAutoFlushEnabled = value;
			}
		}

		/// <summary>
		/// <para>Gets or sets the default value of <see cref="IsExceptionAutoFlushEnabled"/> for new logger instances.
		/// By default, this value is false.</para>
		/// </summary>
		
        public static bool IsExceptionAutoFlushEnabledByDefault {
			get {
				return isExceptionAutoFlushEnabledByDefault;
			}
			set {
				isExceptionAutoFlushEnabledByDefault = value;
			}
		}
		
		/// <summary>
		/// <para>Gets or sets the size of the buffer used in asynchronous logging mode (see <see cref="IsBufferingEnabled"/>)</para>
		/// 
		/// <para>This value cannot set while this logger is open. It must be at least 5, it may not be more than 2147483647.</para>
		/// </summary>
		
		public int BufferSize {
			get {
				return bufferSize;
			}

			set {
				lock(monitor) {
					if (IsOpen) {
						throw new ApplicationException("Cannot set this property while the logger is open");
					}
					// Values below 5 are raised to 5, and MaximumBufferSize is raised if needed so
					// that it never falls below BufferSize.
					bufferSize = Math.Max(value, MINIMUM_BUFFER_SIZE);
					maximumBufferSize = Math.Max(maximumBufferSize, bufferSize);
				}
			}
		}

		/// <summary>
		/// <para>Gets or sets the maximum size of the buffer used in asynchronous logging mode (see <see cref="IsBufferingEnabled"/>)</para>
		/// 
		/// <para>This value can be set at any time. It must be at least as large <see cref="BufferSize"/>.</para>
		/// </summary>
		
		public int MaximumBufferSize {
			get {
				return maximumBufferSize;
			}

			set {
				lock (monitor) {
					// Pending events are flushed first, so a lowered maximum does not meet a
					// buffer already above it.
					Flush();
					maximumBufferSize = Math.Max(value, bufferSize);
				}
			}
		}
		
		/// <summary>
		/// <para>Gets the current number of events queued in the asynchronous logging buffer (see <see cref="IsBufferingEnabled"/>)</para>
		/// </summary>
		
		public int BufferCount {
			get {
				lock (monitor) {
					return bufferCount;
				}
			}
		}

		/// <summary>
		/// <para>Gets or sets the interval in miliseconds between each flush of the buffer. This value is ignored
		/// if <see cref="IsBufferingEnabled"/> is false. It is at least 1000.</para>
		/// 
		/// <para>This value can be changed at any time.</para>
		/// </summary>
		
		public int AutoFlushInterval {
			get {
				lock (monitor) {
					return autoFlushInterval;
				}
			}

			set {
				// Values below 1000 ms are raised to 1000.
				int newInterval = Math.Max(value, MINIMUM_AUTO_FLUSH_INTERVAL);
				lock (monitor) {
					autoFlushInterval = newInterval;
				if (!isClosed && isBufferingEnabled) {
						int currentInterval = flushingThread.FlushInterval;
						flushingThread.FlushInterval = newInterval;
						// When the interval shrinks, an immediate flush makes up for a wait that
						// was timed with the old, longer interval.
						if (currentInterval > newInterval) {
							Flush(); 
						}
					}
				}
			}
		}
		
		/// <summary>
		/// <para>Gets or sets the priority level of the buffered mode background thread. Defaults to above normal priority.
		/// This value is ignored if <see cref="IsBufferingEnabled"/> is false.</para>
		/// 
		/// <para>This value cannot be changed while open.</para>
		/// </summary>
		
		public ThreadPriority ThreadPriority {
			get {
				return threadPriority;
			}
			set {
				lock(monitor) {
					if (!isClosed) {
						throw new ApplicationException("Cannot set this property while the logger is open");
					}
					threadPriority = value;
				}
			}
		}
		
		/// <summary>
		/// <para>Flushes all pending logged events from the buffer and writes them before returning.</para>
		///
		/// <para>This method does nothing if the buffer is empty or if this instance is closed.</para>
		/// </summary>

		public void Flush() {
			Monitor.Enter(monitor);

			if (isClosed) {
				Monitor.Exit(monitor);
				return;
			}

			if (bufferCount == 0) {
				Monitor.Exit(monitor);
				return;
			}

			// Taking the write lock while still holding the main lock fixes the lock order as
			// monitor, then writeBufferMonitor. Close relies on that order: it waits on
			// writeBufferMonitor after taking monitor.
			Monitor.Enter(writeBufferMonitor);
			if (contextWriteBuffer == null) {
				int newSize = BufferSize * 2;
				tempContextBuffer = new Context[newSize];
				tempLevelBuffer = new Level[newSize];
				tempTimestampBuffer = new long[newSize];
				tempMessageBuffer = new string[newSize];
				tempDataBuffer = new object[newSize];
				tempCategoryBuffer = new string[newSize];
				tempCodeBuffer = new string[newSize];
				tempIDBuffer = new string[newSize];
			} else {
				tempContextBuffer = contextWriteBuffer;
				tempLevelBuffer = levelWriteBuffer;
				tempTimestampBuffer = timestampWriteBuffer;
				tempMessageBuffer = messageWriteBuffer;
				tempDataBuffer = dataWriteBuffer;
				tempCategoryBuffer = categoryWriteBuffer;
				tempCodeBuffer = codeWriteBuffer;
				tempIDBuffer = idWriteBuffer;
			}
			
			// The swap hands the filled arrays to the write side and gives the logging side a set
			// whose length was cleared. Loggers can keep appending while the batch is written
			// outside the main lock. The old write set is reused when present, and a fresh one
			// sized BufferSize * 2 is built after it has been discarded.
			contextWriteBuffer = contextBuffer;
			levelWriteBuffer = levelBuffer;
			timestampWriteBuffer = timestampBuffer;
			messageWriteBuffer = messageBuffer;
			dataWriteBuffer = dataBuffer;
			categoryWriteBuffer = categoryBuffer;
			codeWriteBuffer = codeBuffer;
			idWriteBuffer = idBuffer;
			writeBufferCount = bufferCount;

			contextBuffer = tempContextBuffer;
			levelBuffer = tempLevelBuffer;
			timestampBuffer = tempTimestampBuffer;
			messageBuffer = tempMessageBuffer;
			dataBuffer = tempDataBuffer;
			categoryBuffer = tempCategoryBuffer;
			codeBuffer = tempCodeBuffer;
			idBuffer = tempIDBuffer;
			bufferCount = 0;
			tempContextBuffer = null;
			tempLevelBuffer = null;
			tempTimestampBuffer = null;
			tempMessageBuffer = null;
			tempDataBuffer = null;
			tempCategoryBuffer = null;
			tempCodeBuffer = null;
			tempIDBuffer = null;

			// The main lock is released here, and the write lock is still held. Only the writing
			// and child propagation below block other flushes and Close. Producers calling Log are
			// not blocked by it.
			Monitor.Exit(monitor);

			// The write buffer grows only. It must hold writeBufferCount events, and it is at
			// least BufferSize long so small batches do not force a reallocation.
			if (writeBuffer == null || writeBuffer.Length < writeBufferCount) {
				writeBuffer = new Event[Math.Max(writeBufferCount, bufferSize)];
			}
			
			Event theEvent;
			string id;
			Context context;
			int tempWriteBufferCount = writeBufferCount;
			int acceptedCount = 0;

			Filter tempFilter = filter;

			for (int i = 0; i < tempWriteBufferCount; i++) {
				// The flush worker rebuilds each event from the swapped-out arrays. When ID
				// generation is on, it assigns fresh IDs here, using a second random source and
				// scratch arrays. That keeps the worker off the fields used by the unbuffered
				// path.
				theEvent = new Event(new DateTime(timestampWriteBuffer[i]), levelWriteBuffer[i], messageWriteBuffer[i], dataWriteBuffer[i], categoryWriteBuffer[i], codeWriteBuffer[i]);
				context = contextWriteBuffer[i];
				if (context != null) theEvent.Context = context;
				if (m_isIDGenerationEnabled) {
					id = idWriteBuffer[i];
					if (id == null) {
						random2.NextBytes(byteArray2);
						charArray2[0] = HEX_CHARS[byteArray2[0] & 0xf];
						charArray2[1] = HEX_CHARS[byteArray2[0] >> 4];
						charArray2[2] = HEX_CHARS[byteArray2[1] & 0xf];
						charArray2[3] = HEX_CHARS[byteArray2[1] >> 4];
						charArray2[4] = HEX_CHARS[byteArray2[2] & 0xf];
						charArray2[5] = HEX_CHARS[byteArray2[2] >> 4];
						charArray2[6] = HEX_CHARS[byteArray2[3] & 0xf];
						charArray2[7] = HEX_CHARS[byteArray2[3] >> 4];
						charArray2[8] = HEX_CHARS[byteArray2[4] & 0xf];
						charArray2[9] = HEX_CHARS[byteArray2[4] >> 4];
						charArray2[10] = HEX_CHARS[byteArray2[5] & 0xf];
						charArray2[11] = HEX_CHARS[byteArray2[5] >> 4];
						charArray2[12] = HEX_CHARS[byteArray2[6] & 0xf];
						charArray2[13] = HEX_CHARS[byteArray2[6] >> 4];
						charArray2[14] = HEX_CHARS[byteArray2[7] & 0xf];
						charArray2[15] = HEX_CHARS[byteArray2[7] >> 4];
						charArray2[16] = HEX_CHARS[byteArray2[8] & 0xf];
						charArray2[17] = HEX_CHARS[byteArray2[8] >> 4];
						charArray2[18] = HEX_CHARS[byteArray2[9] & 0xf];
						charArray2[19] = HEX_CHARS[byteArray2[9] >> 4];
						charArray2[20] = HEX_CHARS[byteArray2[10] & 0xf];
						charArray2[21] = HEX_CHARS[byteArray2[10] >> 4];
						charArray2[22] = HEX_CHARS[byteArray2[11] & 0xf];
						charArray2[23] = HEX_CHARS[byteArray2[11] >> 4];
						charArray2[24] = HEX_CHARS[byteArray2[12] & 0xf];
						charArray2[25] = HEX_CHARS[byteArray2[12] >> 4];
						charArray2[26] = HEX_CHARS[byteArray2[13] & 0xf];
						charArray2[27] = HEX_CHARS[byteArray2[13] >> 4];
						charArray2[28] = HEX_CHARS[byteArray2[14] & 0xf];
						charArray2[29] = HEX_CHARS[byteArray2[14] >> 4];
						charArray2[30] = HEX_CHARS[byteArray2[15] & 0xf];
						charArray2[31] = HEX_CHARS[byteArray2[15] >> 4];
						id = new string(charArray2);
					}
					theEvent.ID = id;
				} else {
					theEvent.ID = idWriteBuffer[i];
				}
				if (tempFilter != null) {
					try {
						// A filter that throws accepts the event. Events are never lost to a
						// faulty filter.
						if (tempFilter.Accepts(theEvent)) {
							writeBuffer[acceptedCount++] = theEvent;
						}
					} catch {
						writeBuffer[acceptedCount++] = theEvent;
					}
				} else {
					writeBuffer[acceptedCount++] = theEvent;
				}
			}
			writeBufferCount = acceptedCount;
				
			if (writeBufferCount > 0) {
				try {
					Write(writeBuffer, writeBufferCount);
				} catch (BrileTor.SystemFramework.Logging.Exceptions.LoggerException e) {
					try {
						exceptionHandler.Handle(e);
					}
					catch {}
				}
			}

			/* Don't keep a crazy long backlog in case they were writing a large block
			   of data. */
			 
			if (contextWriteBuffer.Length >= Math.Min(bufferSize * 10, maximumBufferSize)) {
				contextWriteBuffer = null;
				levelWriteBuffer = null;
				timestampWriteBuffer = null;
				messageWriteBuffer = null;
				dataWriteBuffer = null;
				categoryWriteBuffer = null;
				codeWriteBuffer = null;
				idWriteBuffer = null;
			} else {
				// Only the first tempWriteBufferCount slots were used, so clearing just those
				// drops the references to the flushed data.
				Array.Clear(contextWriteBuffer, 0, tempWriteBufferCount);
				Array.Clear(levelWriteBuffer, 0, tempWriteBufferCount);
				Array.Clear(timestampWriteBuffer, 0, tempWriteBufferCount);
				Array.Clear(messageWriteBuffer, 0, tempWriteBufferCount);
				Array.Clear(dataWriteBuffer, 0, tempWriteBufferCount);
				Array.Clear(categoryWriteBuffer, 0, tempWriteBufferCount);
				Array.Clear(codeWriteBuffer, 0, tempWriteBufferCount);
				Array.Clear(idWriteBuffer, 0, tempWriteBufferCount);
			}

			if (childCount > 0 && writeBufferCount > 0) {
				lock (childMonitor) {
					// Children get a private copy because writeBuffer is cleared or discarded
					// before they run.
					Event[] events = new Event[writeBufferCount];
					Array.Copy(writeBuffer, 0, events, 0, writeBufferCount);
				
					if (writeBuffer.Length > bufferSize * 10) {
						writeBuffer = null;
					} else {
						Array.Clear(writeBuffer, 0, writeBufferCount);
					}
					writeBufferCount = 0;
					// The write lock is released before children log the batch. A child's own
					// flush cannot be held up by this logger's writer. The child lock is still
					// held, so the child list cannot change during the loop.
					Monitor.Exit(writeBufferMonitor);
					for (int i = 0; i < childCount; i++) {
						children[i].Log(events, events.Length);
					}
				}
			} else {
				if (writeBuffer.Length > bufferSize * 10) {
					writeBuffer = null;
				} else {
					Array.Clear(writeBuffer, 0, writeBufferCount);
				}
				writeBufferCount = 0;
				Monitor.Exit(writeBufferMonitor);
			}
		}

		/// <summary>
		/// This receives a parent's batch. It applies this logger's own level, ID generation and
		/// filter. It writes the accepted events and passes them on to its children. Nothing is
		/// buffered here.
		/// </summary>
		private void Log(Event[] writeBuffer, int writeBufferCount) {
			Event[] tempWriteBuffer = new Event[writeBufferCount];
			Event _event;
			int tempWriteBufferCount = 0;

			// The filter reference is read once, so a concurrent change to Filter does not take
			// effect partway through the batch.
			Filter tempFilter = filter;

			// this setup eliminates ID check and filter check in inner loops
			Monitor.Enter(monitor);
			
			if (m_isIDGenerationEnabled) {
				if (tempFilter == null) {
					for (int i = 0; i < writeBufferCount; i++) {
						_event = writeBuffer[i];
						// It compares against level.Priority rather than the cached levelPriority.
						// Both are updated together under the lock.
						if (_event.Level.Priority >= level.Priority) {
							if (_event.ID == null) {
								random2.NextBytes(byteArray2);
								charArray2[0] = HEX_CHARS[byteArray2[0] & 0xf];
								charArray2[1] = HEX_CHARS[byteArray2[0] >> 4];
								charArray2[2] = HEX_CHARS[byteArray2[1] & 0xf];
								charArray2[3] = HEX_CHARS[byteArray2[1] >> 4];
								charArray2[4] = HEX_CHARS[byteArray2[2] & 0xf];
								charArray2[5] = HEX_CHARS[byteArray2[2] >> 4];
								charArray2[6] = HEX_CHARS[byteArray2[3] & 0xf];
								charArray2[7] = HEX_CHARS[byteArray2[3] >> 4];
								charArray2[8] = HEX_CHARS[byteArray2[4] & 0xf];
								charArray2[9] = HEX_CHARS[byteArray2[4] >> 4];
								charArray2[10] = HEX_CHARS[byteArray2[5] & 0xf];
								charArray2[11] = HEX_CHARS[byteArray2[5] >> 4];
								charArray2[12] = HEX_CHARS[byteArray2[6] & 0xf];
								charArray2[13] = HEX_CHARS[byteArray2[6] >> 4];
								charArray2[14] = HEX_CHARS[byteArray2[7] & 0xf];
								charArray2[15] = HEX_CHARS[byteArray2[7] >> 4];
								charArray2[16] = HEX_CHARS[byteArray2[8] & 0xf];
								charArray2[17] = HEX_CHARS[byteArray2[8] >> 4];
								charArray2[18] = HEX_CHARS[byteArray2[9] & 0xf];
								charArray2[19] = HEX_CHARS[byteArray2[9] >> 4];
								charArray2[20] = HEX_CHARS[byteArray2[10] & 0xf];
								charArray2[21] = HEX_CHARS[byteArray2[10] >> 4];
								charArray2[22] = HEX_CHARS[byteArray2[11] & 0xf];
								charArray2[23] = HEX_CHARS[byteArray2[11] >> 4];
								charArray2[24] = HEX_CHARS[byteArray2[12] & 0xf];
								charArray2[25] = HEX_CHARS[byteArray2[12] >> 4];
								charArray2[26] = HEX_CHARS[byteArray2[13] & 0xf];
								charArray2[27] = HEX_CHARS[byteArray2[13] >> 4];
								charArray2[28] = HEX_CHARS[byteArray2[14] & 0xf];
								charArray2[29] = HEX_CHARS[byteArray2[14] >> 4];
								charArray2[30] = HEX_CHARS[byteArray2[15] & 0xf];
								charArray2[31] = HEX_CHARS[byteArray2[15] >> 4];
								_event.ID = new string(charArray2);
							}
							tempWriteBuffer[tempWriteBufferCount++] = _event;
						}
					}
				} else {
					for (int i = 0; i < writeBufferCount; i++) {
						_event = writeBuffer[i];
						if (_event.Level.Priority >= level.Priority) {
							if (_event.ID == null) {
								random2.NextBytes(byteArray2);
								charArray2[0] = HEX_CHARS[byteArray2[0] & 0xf];
								charArray2[1] = HEX_CHARS[byteArray2[0] >> 4];
								charArray2[2] = HEX_CHARS[byteArray2[1] & 0xf];
								charArray2[3] = HEX_CHARS[byteArray2[1] >> 4];
								charArray2[4] = HEX_CHARS[byteArray2[2] & 0xf];
								charArray2[5] = HEX_CHARS[byteArray2[2] >> 4];
								charArray2[6] = HEX_CHARS[byteArray2[3] & 0xf];
								charArray2[7] = HEX_CHARS[byteArray2[3] >> 4];
								charArray2[8] = HEX_CHARS[byteArray2[4] & 0xf];
								charArray2[9] = HEX_CHARS[byteArray2[4] >> 4];
								charArray2[10] = HEX_CHARS[byteArray2[5] & 0xf];
								charArray2[11] = HEX_CHARS[byteArray2[5] >> 4];
								charArray2[12] = HEX_CHARS[byteArray2[6] & 0xf];
								charArray2[13] = HEX_CHARS[byteArray2[6] >> 4];
								charArray2[14] = HEX_CHARS[byteArray2[7] & 0xf];
								charArray2[15] = HEX_CHARS[byteArray2[7] >> 4];
								charArray2[16] = HEX_CHARS[byteArray2[8] & 0xf];
								charArray2[17] = HEX_CHARS[byteArray2[8] >> 4];
								charArray2[18] = HEX_CHARS[byteArray2[9] & 0xf];
								charArray2[19] = HEX_CHARS[byteArray2[9] >> 4];
								charArray2[20] = HEX_CHARS[byteArray2[10] & 0xf];
								charArray2[21] = HEX_CHARS[byteArray2[10] >> 4];
								charArray2[22] = HEX_CHARS[byteArray2[11] & 0xf];
								charArray2[23] = HEX_CHARS[byteArray2[11] >> 4];
								charArray2[24] = HEX_CHARS[byteArray2[12] & 0xf];
								charArray2[25] = HEX_CHARS[byteArray2[12] >> 4];
								charArray2[26] = HEX_CHARS[byteArray2[13] & 0xf];
								charArray2[27] = HEX_CHARS[byteArray2[13] >> 4];
								charArray2[28] = HEX_CHARS[byteArray2[14] & 0xf];
								charArray2[29] = HEX_CHARS[byteArray2[14] >> 4];
								charArray2[30] = HEX_CHARS[byteArray2[15] & 0xf];
								charArray2[31] = HEX_CHARS[byteArray2[15] >> 4];
								_event.ID = new string(charArray2);
							}
							try {
								if (tempFilter.Accepts(_event)) {
									tempWriteBuffer[tempWriteBufferCount++] = _event;
								}
							} catch {
								tempWriteBuffer[tempWriteBufferCount++] = _event;
							}
						}
					}
				}
			} else if (tempFilter == null) {
				for (int i = 0; i < writeBufferCount; i++) {
					_event = writeBuffer[i];
					if (_event.Level.Priority >= level.Priority) {
						tempWriteBuffer[tempWriteBufferCount++] = _event;
					}
				}
			} else {
					for (int i = 0; i < writeBufferCount; i++) {
					_event = writeBuffer[i];
					if (_event.Level.Priority >= level.Priority) {
						try {
							if (tempFilter.Accepts(_event)) {
								tempWriteBuffer[tempWriteBufferCount++] = _event;
							}
						} catch {
							tempWriteBuffer[tempWriteBufferCount++] = _event;
						}
					}
				}
			}

			if (tempWriteBufferCount > 0) {				
				try {
					Write(tempWriteBuffer, tempWriteBufferCount);
				} catch (BrileTor.SystemFramework.Logging.Exceptions.LoggerException e) {
					exceptionHandler.Handle(e);
				}
				// As on the single-event path, the child lock is taken before the main lock is
				// released so the child list stays fixed during propagation.
				lock (childMonitor) {
					Monitor.Exit(monitor);
					for (int i = 0; i < childCount; i++) {
						children[i].Log(tempWriteBuffer, tempWriteBufferCount);
					}
				}
			} else {
				Monitor.Exit(monitor);
			}
		}

		/// <summary>
		/// Acquire any resources needed to open this logger. This method
		/// should be overridden by sub-classes if they need to acquire extra resources
		/// when they are opened.
		/// </summary>
		
		protected virtual void AcquireResources() {
		}

		/// <summary>
		/// Release any resources held by this logger. This method
		/// may be overridden by sub-classes that acquired extra resources. It is called
		/// when the logger is closed.
		/// </summary>
		
		protected virtual void ReleaseResources() {
		}

		/// <summary>
		/// <para>This method is where all actual logging takes place for a Logger. Sub-classes of Logger will
		/// override this method to service their logged events as they see fit.</para>
		/// 
		/// <para>The given event will be non-null in all cases.</para>
		/// </summary>
		
		protected virtual void Write(Event _event) {
		}

		/// <summary>
		/// <para>Writes a batch of events. The default implementation calls <see cref="Write(Event)"/> for each event
		/// and passes any exception to the exception handler.</para>
		/// 
		/// <para>The given array is guaranteed to have number of valid <see cref="Event"/> objects in it
		/// equal to the number passed in as <c>length</c>.</para>
		/// </summary>
		
		protected virtual void Write(Event[] events, int length) {
			for(int i = 0; i < length; i++) {
				try {
					Write(events[i]);
				} catch (Exception e) {
					exceptionHandler.Handle(new BrileTor.SystemFramework.Logging.Exceptions.LoggerException(this, events[i], e));
				}
			}
		}
		
		/// <summary>
		/// Updates the encoding for this logger when it's set. Overridden by subclasses where writing to a
		/// text stream is expected-- the default implementation returns true.
		/// </summary>

		protected virtual bool UpdateEncoding(System.Text.Encoding _encoding) {
			return true;
		}
		
		/// <summary>
        /// Updates the event format for this logger when it is set. Overridden by subclasses where
        /// the event formatter is only allowed to be one given type of event formatter--
        /// the default implementation returns true.
		/// </summary>

		protected virtual bool UpdateEventFormatter(EventFormatter _eventFormatter) {
			return true;
		}

		/// <summary>
		/// The finalizer closes the logger to flush and release resources. Any error is swallowed,
		/// since nothing can handle it during finalization.
		/// </summary>
		~Logger() {
			try {
				Close();
			} catch {}
		}

		#region Working with children and writing

		/// <summary>
		/// <para>Adds the specified <see cref="Logger"/> instance as an immediate child of this logger. All
		/// logged events to this logger will then be recorded on the child instance. If this logger is open,
		/// the child is opened as well.</para>
		/// </summary>

		public void AddChild(Logger child) {
			if (child == null) {
				throw new ArgumentNullException();
			}
			lock (childMonitor) {
				// Adding a child that is already present does nothing. A logger never appears
				// twice among its children.
				for (int i = 0; i < childCount; i++) {
					if (children[i] == child) {
						return;
					}
				}
				// A child added to an open parent is opened here, so it can receive events right
				// away. A child added to a closed parent is opened later, by the parent's Open.
				if (!isClosed && !child.IsOpen) {
					child.Open();
				}
				// The child array doubles when full, starting from 5 slots.
				if (childCount == children.Length) {
					Logger[] newChildren = new Logger[childCount * 2];
					Array.Copy(children, 0, newChildren, 0, childCount);
					children = newChildren;
				}
				children[childCount++] = child;
			}
		}	

		/// <summary>
		/// Removes the specified <see cref="Logger"/> instance from the children of this logger. If the given
		/// instance is not a child of this instance, no changes occur.
		/// </summary>

		public void RemoveChild(Logger child) {
			if (child == null) {
				throw new ArgumentNullException();
			}
			lock (childMonitor) {
				for (int i = 0; i < childCount; i++) {
					if (children[i] == child) {
						if (i < childCount - 1) {
							// Later children shift down one place, so order is kept and the slots
							// up to childCount stay packed.
							Array.Copy(children, i + 1, children, i, childCount - i - 1);
						}
						children[--childCount] = null;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Removes all child loggers from this logger.
		/// </summary>

		public void ClearChildren() {
			lock (childMonitor) {
				for (int i = 0; i < childCount; i++) {
					children[i] = null;
				}
				childCount = 0;
			}
		}

		/// <summary>
		/// Checks to see if this logger has the specified child as an immediate child.
		/// </summary>

		public bool HasChild(Logger child) {
			if (child == null) {
				throw new ArgumentNullException();
			}
			lock (childMonitor) {
				for (int i = 0; i < childCount; i++) {
					if (children[i] == child) {
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Gets the number of child loggers to this instance.
		/// </summary>

		public int ChildCount {
			get {
				int count;
				lock (childMonitor) {
					count = childCount;
				}
				return count;
			}
		}

		/// <summary>
		/// Gets all of the immediate child loggers of this instance.
		/// </summary>
		/// <returns>A snapshot of this logger's children</returns>

		public Logger[] Children {
			get {
				Logger[] array;
				lock (childMonitor) {
					array = new Logger[childCount];
					if (childCount > 0) {
						Array.Copy(children, 0, array, 0, childCount);
					}
				}
				return array;
			}
		}

		/// <summary>
		/// Gets the ith child of this logger instance.
		/// </summary>

		public Logger GetChildAt(int index) {
			if (index < 0) {
				throw new IndexOutOfRangeException();
			}
			Logger child;
			lock (childMonitor) {
				// An index equal to childCount passes this check and returns the null slot, or
				// throws if the array is full.
				if (index > childCount) {
					throw new IndexOutOfRangeException();
				}
				child = children[index];
			}
			return child;
		}

		#endregion Working with children and writing
		
		#region Settings-related fields and properties

		/// <summary>
		/// <para>Gets or sets the <see cref="Encoding"/> to use to write out any textual output.
		/// The default value is UTF-8.</para>
		/// 
		/// <para>If the value set here is not accepted by the logger, an <see cref="ApplicationException"/> is thrown.</para>
		/// </summary>

		public Encoding Encoding {
			get {
				return m_encoding;
			}

			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				lock (monitor) {
					// A subclass can refuse an encoding by returning false. The old value is then
					// kept and the setter throws.
					if (UpdateEncoding(value)) {
						m_encoding = value;
					} else {
						throw new ApplicationException("Invalid encoding");
						
					}
				}
			}
		}

		/// <summary>
		/// <para>Gets or sets the event <see cref="Logging.Filter"/> for this logger.</para> 
		/// 
		/// <para>Events that do not pass through the <see cref="Logging.Filter"/> are not recorded on this logger.
		/// When this property is <c>null</c>, all events pass through.</para>
		/// </summary>

		public Filter Filter {
			get {
				return filter;
			}

			set {
				filter = value;
			}
		}

		/// <summary>
		/// <para>Gets or sets the <see cref="EventFormatter" /> for this logger.</para>
		/// 
		/// <para>This method is thread safe, when setting or getting.</para> 
		/// </summary>

		public EventFormatter EventFormatter {
			get {
				lock (monitor) {
					return m_eventFormatter;
				}
			}

			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				lock (monitor) {
					if (UpdateEventFormatter(value)) {
						// Each formatter is tied to one logger. Setting it here points the
						// formatter at this instance.
						value.Logger = this;
						m_eventFormatter = value;
					} else {
						throw new ApplicationException("Invalid event formatter");
					}
				}
			}
		}
		#endregion Settings-related fields and properties

		#region Logger's fields declaration

		private const int DEFAULT_BUFFER_SIZE = 100000;
		private const int MINIMUM_BUFFER_SIZE = 5;
		private const int DEFAULT_AUTO_FLUSH_INTERVAL = 15000;
		private const int MINIMUM_AUTO_FLUSH_INTERVAL = 1000;

		private static BrileTor.SystemFramework.Logging.Exceptions.IExceptionHandler defaultExceptionHandler = new BrileTor.SystemFramework.Logging.Exceptions.SilentExceptionHandler();

		/// <summary>
		/// Each instance takes the default handler as it stands at construction. Changing the
		/// default later does not affect existing loggers.
		/// </summary>
		private BrileTor.SystemFramework.Logging.Exceptions.IExceptionHandler exceptionHandler = defaultExceptionHandler;

		private static readonly LoggerRegistry registry = LoggerRegistry.DefaultInstance;
		private readonly Hashtable registrations          = new Hashtable(100);

		//
		// properties
		//
		private static bool isContextEnabledByDefault            = false;

		private static bool isExceptionAutoFlushEnabledByDefault = false;
		
		//
		// state
		//
		protected bool isClosed               = true;

		//
		// event formatter
		//
		protected EventFormatter m_eventFormatter;

		//
		// write buffers
		//
		private Event[] writeBuffer;

		//
		// buffers
		//

		private Context[] contextBuffer;
		private Level[] levelBuffer;
		private long[] timestampBuffer;
		private string[] messageBuffer;
		private object[] dataBuffer;
		private string[] categoryBuffer;
		private string[] codeBuffer;
		private string[] idBuffer;

		//
		// write buffers
		//
		
		private Context[] contextWriteBuffer;
		private Level[] levelWriteBuffer;
		private long[] timestampWriteBuffer;
		private string[] messageWriteBuffer;
		private object[] dataWriteBuffer;
		private string[] categoryWriteBuffer;
		private string[] codeWriteBuffer;
		private string[] idWriteBuffer;

		//
		// temp buffers
		//

		private Context[] tempContextBuffer;
		private Level[] tempLevelBuffer;
		private long[] tempTimestampBuffer;
		private string[] tempMessageBuffer;
		private object[] tempDataBuffer;
		private string[] tempCategoryBuffer;
		private string[] tempCodeBuffer;
		private string[] tempIDBuffer;

		//
		// level-related
		//

		private Level defaultEventLevel = Logging.Level.Info;
		private Level level = Logging.Level.All;
		private int levelPriority = Logging.Level.All.Priority;
		
		//
		// children-related
		//

		private Logger[] children = new Logger[5];
		private int childCount    = 0;
		private readonly object childMonitor = new object();
		
		//
		// context-related
		//

		private bool isContextEnabled = Logger.isContextEnabledByDefault;
		
		//
		// exception settings
		//
		private bool isExceptionAutoFlushEnabled = Logger.isExceptionAutoFlushEnabledByDefault;

		//
		// asynchronous mode-related
		//

		private bool isBufferingEnabled = false;
		private int bufferSize = 100000;
		/// <summary>
		/// By default the buffer can keep doubling without a limit other than memory.
		/// </summary>
		private int maximumBufferSize = Int32.MaxValue;
		private int bufferCount = 0;
		private int writeBufferCount = 0;
		private readonly object writeBufferMonitor = new object();
		private int autoFlushInterval = 15000;
		private FlushingThread flushingThread = null;
		private ThreadPriority threadPriority = ThreadPriority.AboveNormal;

		//
		// filter
		//

		private Filter filter = null;
		
		//
		// fields for ID generation
		//
		private bool m_isIDGenerationEnabled = false;
		/// <summary>
		/// The two random sources are seeded at slightly different times so that they do not
		/// produce the same ID sequence. random1 serves the immediate path and random2 the flush
		/// path.
		/// </summary>
		private Random random1 = new Random((int) DateTime.Now.Ticks);
		private byte[] byteArray1 = new byte[16];
		private char[] charArray1 = new char[32];
		private Random random2 = new Random((int) (DateTime.Now.Ticks - 371L));
		private byte[] byteArray2 = new byte[16];
		private char[] charArray2 = new char[32];
		private static char[] HEX_CHARS = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
		
		//
		// general
		//

		protected Encoding m_encoding = System.Text.Encoding.UTF8;

		protected readonly object monitor = new object();
		
		#endregion Logger's fields declaration

		#region Support classes
		
		/// <summary>
		/// Defines an internal background flushing thread utility class
		/// </summary>
	
		private class FlushingThread {
			
 			public FlushingThread(Logger _logger, int _flushInterval, ThreadPriority _priority) {
				logger = _logger;
				flushInterval = _flushInterval;
				thread = new Thread(new ThreadStart(Run));
				thread.Priority = _priority;
				thread.Start();
			}

			public int FlushInterval {
				get {
					return flushInterval;
				}

				set {		
					flushInterval = value;
				}
		}

			/// <summary>
			/// Stop pulses the waiting thread so that it exits at once rather than after the
			/// interval.
			/// </summary>
			public void Stop() {
				lock(monitor) {
					if (!interrupted) {
						interrupted = true;
						Monitor.Pulse(monitor);
					}
				}
			}

			public bool IsRunning() {
				return running;
			}

			public void Awaken() {
				lock (monitor) {
					try {
						Monitor.Pulse(monitor);
					} catch {}
				}
			}
									
			/// <summary>
			/// The thread waits for the interval or a pulse, then flushes unless it was stopped. An
			/// exception from Flush is swallowed so the thread keeps running.
			/// </summary>
			private void Run() {
				while (!interrupted) {
					try {
						lock (monitor) {
							Monitor.Wait(monitor, flushInterval);
						}
					} catch {}
					if (!interrupted) {
						try {
							logger.Flush();
						} catch {}
					}
				}
				// Close polls this flag to know that the loop has finished.
				running = false;
			}
			
			/// <summary>
			/// The finalizer stops the thread so that it does not wait forever on an unreachable
			/// logger.
			/// </summary>
			~FlushingThread() {
				Stop();
			}

			//
			// instance members
			//
			
			private Thread thread;
			private Logger logger;
			private int flushInterval;
			private bool interrupted = false;
			private object monitor = new object();
			private bool running = true;
		}
		
		private class Registration {
			
			public readonly string Name;
			public LoggerRegistry Registry;
		
			private Registration() {
			}

			public Registration(string name, LoggerRegistry registry) {
				Name = name;
				Registry = registry;
			}
		}
		#endregion Support classes
	}
	#endregion logger.cs
}
