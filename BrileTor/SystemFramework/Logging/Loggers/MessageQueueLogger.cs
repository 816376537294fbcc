using System;
using System.Messaging;
using BrileTor.SystemFramework.Logging.EventFormatters;
using BrileTor.SystemFramework.Logging.Common.Pattern.Patterns;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Logs each event in an MSMQ message queue using XML format.  The queue is created if necessary.
	/// Each message will have a label derived from the summary pattern (if set).
	/// </summary>
	public sealed class MessageQueueLogger : Logger
	{
		/// <summary>
		/// Empty string
		/// </summary>
		private const string BLANK_STRING = "";

		/// <summary>
		/// Period character
		/// </summary>
		private const string PERIOD = ".";

		/// <summary>
		/// Ellipsis character sequence
		/// </summary>
		private const string ELLIPSIS = "...";

		/// <summary>
		/// The queue's server address.
		/// </summary>
		private string serverAddress;
		
		/// <summary>
		/// The queue's name.
		/// </summary>
		private string queueName;
        
		/// <summary>
		/// The queue's path.
		/// </summary>
		private string queuePath;

		/// <summary>
		/// The summary pattern's source
		/// </summary>
		private string summaryPatternSource;

		/// <summary>
		/// The summary pattern
		/// </summary>
		private SummaryPattern summaryPattern;
        
		/// <summary>
		/// The queue.
		/// </summary>
		private MessageQueue queue;

		/// <summary>
		/// The queue's lock.
		/// </summary>
		private object queueMonitor = new object();



		/// <summary>
		/// Remarks:
		/// Private constructor; not used.
		/// </summary>
		private MessageQueueLogger()
		{
			// this is private to force use of factory methods
		}

		/// <summary>
		/// Creates a message queue logger that is specified by the parameter string.
		/// </summary>
		/// <param name="_serverAddress">The name or IP address of the server that hosts the queue.</param>
		/// <param name="_queueName">The name of the queue to log to.</param>
		/// <param name="_summaryPattern">The summary pattern.</param>
		public MessageQueueLogger( string _serverAddress, string _queueName, string _summaryPattern )
		{
			if( _serverAddress == null || _queueName == null || _summaryPattern == null )
			{
				throw new ArgumentNullException();
			}
            
			// ServerAddress is set before QueueName so that the path built by the QueueName setter
			// already includes the server. Until then the queue name is still null, so the
			// ServerAddress setter records the server without opening a queue.
			this.ServerAddress = _serverAddress;
			this.QueueName = _queueName;
			this.m_eventFormatter = new XMLEventFormatter();
			this.summaryPatternSource = _summaryPattern;
			this.summaryPattern = new SummaryPattern( summaryPatternSource );
			this.IsContextEnabled = true;
		}
		/// <summary>
		/// Creates a message queue logger that is specified by the parameter string..
		/// </summary>
		/// <param name="_serverAddress">The name or IP address of the server that hosts the queue.</param>
		/// <param name="_queueName">The name of the queue to log to.</param>
		public MessageQueueLogger( string _serverAddress, string _queueName )
		{
			if( _serverAddress == null || _queueName == null )
			{
				throw new ArgumentNullException();
			}

			this.ServerAddress = _serverAddress;
			this.QueueName = _queueName;
			this.m_eventFormatter = new XMLEventFormatter();
			// This default label pattern is also used by the single-argument constructor.
			this.summaryPatternSource = "[{sn:uc}][{an:uc}][{ln:uc,1w}] {msg:30l}";
			this.summaryPattern = new SummaryPattern( summaryPatternSource );
			this.IsContextEnabled = true;
		}

		/// <summary>
		/// Creates a message queue logger that is specified by the parameter string.  This will work for
		/// logging to remote or local MSMQ queues.
		/// </summary>
		/// <param name="_queueName">The name of the queue to log to.</param>
		public MessageQueueLogger( string _queueName )
		{
			if( _queueName == null )
			{
				throw new ArgumentNullException();
			}

			// if we're using the local machine
			this.serverAddress = ".";
			// The field is assigned directly, not through ServerAddress, so no queue is opened
			// before a name exists. The QueueName setter then builds a local path such as
			// ".\name".
			this.QueueName = _queueName;
			this.m_eventFormatter = new XMLEventFormatter();
			this.summaryPatternSource = "[{sn:uc}][{an:uc}][{ln:uc,1w}] {msg:30l}";
			this.summaryPattern = new SummaryPattern( summaryPatternSource );
			this.IsContextEnabled = true;
		}

		/// <summary>
		/// Remarks:
		/// The server address of the queue to log to.
		/// </summary>
		public string ServerAddress
		{
			get
			{
				return serverAddress;
			}
			set
			{
				// unwrap and check for null or empty strings
				if( value == null ) {
					// A null server address falls back to "." (the local machine) rather than
					// failing.
					value = MessageQueueLogger.PERIOD;
				} // if

				value = value.Trim();

				if( value.Equals( MessageQueueLogger.BLANK_STRING ) ) {
					// Whitespace-only addresses are rejected after trimming. Null is not rejected,
					// because it was already mapped to the local machine.
					throw new System.ArgumentException( "Invalid value (must contain non-whitespace characters)" );
				} // if

				// perform the actual set
				lock( queueMonitor )
				{
					serverAddress = value;
					// The path is the server and the queue name joined by a backslash. For
					// example, "host1" and "logs" give "host1\logs", and "." names the local
					// machine.
					queuePath = String.Concat( serverAddress, '\\', queueName );
					if( null != queueName )
					{
						InitializeQueue();
					}
				}
			}
		}

		/// <summary>
		/// Remarks:
		/// The summary pattern.
		/// </summary>
		public string SummaryPattern
		{
			get
			{
				return summaryPatternSource;
			}
			set
			{
				lock( this.monitor )
				{
					// create a new summary pattern, if null is specified, we'll use that (and disable it)
					if( value == null )
					{
						// Clearing both fields turns labelling off. Write then sends messages with
						// no label.
						summaryPatternSource = null;
						summaryPattern = null;
					}
					else
					{
						// The new pattern is built before either field changes. If parsing the
						// source throws, the previous source and pattern both stay in place.
						SummaryPattern temporarySummaryPattern = new SummaryPattern( value );

						summaryPatternSource = value;
						summaryPattern = temporarySummaryPattern;
					}
				}
			}
		}

		/// <summary>
		/// Remarks:
		/// Queue name.
		/// </summary>
		public string QueueName
		{
			get
			{
				return queueName;
			} // get

			set
			{
				// unwrap and check for null or empty strings
				if( value == null )
				{
					throw new ArgumentNullException();
				} // if

				value = value.Trim();

				if( value.Equals( MessageQueueLogger.BLANK_STRING ) )
				{
					// Names are trimmed before use, so surrounding spaces never reach the queue
					// path.
					throw new System.ArgumentException( "Invalid value (must contain non-whitespace characters)" );
				}

				// perform the actual set
				lock( queueMonitor )
				{
					queueName = value;
					queuePath = String.Concat( serverAddress, '\\', queueName );
					InitializeQueue();
				} // lock
			} // set
		} // QueueName



		/// <summary>
		/// Creates and initializes the queue.  This method must be called after
		/// the queue name has been set and before the first call to Write.
		/// </summary>
		private void InitializeQueue()
		{
			// Callers already hold queueMonitor. Monitor locks are reentrant, so taking the lock
			// again here does not deadlock.
			lock( queueMonitor )
			{
				// Reset the existing queue.
				if( null != queue )
				{
					try
					{
						queue.Close();
					} 
					catch
					{
						// DO NOTHING
					} // catch

					queue = null;
				} // if

				// create the queue; DO NOT inspect the exception...if the
				// queue already exists we don't care
				try
				{
					// Create throws when the queue already exists, and that case is expected here.
					// Any other failure surfaces when the queue is opened below.
					MessageQueue.Create( queuePath );
				}
				catch { /* DO NOT inspect the exception */ }

				// try and open the queue
				try
				{
					queue = new MessageQueue( queuePath );
					// The formatter is limited to string bodies, which is what the event formatter
					// supplies.
					queue.Formatter = new XmlMessageFormatter( new System.Type[] { typeof( string ) } );
				}
				catch( Exception e )
				{
					// clean up
					try
					{
						// If the MessageQueue constructor threw, queue is still null here. Close
						// then throws, and that exception is swallowed.
						queue.Close();
					}
					catch
					{
						/* IGNORE */
					}

					queue = null;

					// we wrap the general exception in case we aren't cleaning up properly
					throw new ApplicationException( "Couldn't open queue at '" + queuePath + "': " + e.GetType().FullName + ": " + e.Message );
				} // catch
			} // lock
		} // InitializeQueue

		/// <summary>
		/// This methos is called after we've acquired the common lock.
		/// </summary>
		protected override void AcquireResources()
		{
			// Reopening closes any queue that is still held, so calling this repeatedly does not
			// leave handles open.
			InitializeQueue();
		} // AcquireResources
            
		/// <summary>
		/// This methos is called before we release the common lock.
		/// </summary>
		protected override void ReleaseResources()
		{
			lock( queueMonitor )
			{
				if( null != queue )
				{
					try
					{
						queue.Close();
					} 
					catch
					{
						// DO NOTHING
					}

					queue = null;
				} // if
			} // lock
		} // ReleaseResources

		/// <summary>
		/// Writes the specified event to the log.
		/// </summary>
		/// <param name="_event">The event to log</param>
		protected override void Write( Event _event )
		{
			// guard against null events
			if( _event == null )
			{
				// Null events are dropped silently and nothing is sent.
				return;
			} // if null == _event

			lock( queueMonitor )
			{
				// if it's null, we haven't opened the queue, try and do so now
				if( null == queue )
				{
					// The queue is opened lazily when ReleaseResources or a failed send has
					// cleared it. A failure to open propagates to the caller as an
					// ApplicationException.
					InitializeQueue();
				}

				try
				{
					// create the message
					Message m = new Message();

					// fill up the message
					m.Body = this.m_eventFormatter.Format( _event );

					// fill up the message's label, but only if we have a 
					// valid summary pattern
					SummaryPattern sp = summaryPattern;

					if( null != sp )
					{
						m.Label = summaryPattern.Format( _event );
					}

					// send the message to the queue
					queue.Send( m );
				}
				catch( Exception e )
				{
					// clean up
					try
					{
						queue.Close();
					}
					catch
					{
						/* IGNORE */
					}

					// Dropping the queue after a failed send makes the next Write reopen it
					// through InitializeQueue.
					queue = null;


					// we wrap the general exception in case we aren't cleaning up properly
					throw new ApplicationException( "Couldn't send message (" + e.GetType().FullName + ": " + e.Message + ")" );
				} // catch
			} // lock
		} // Write
	} // class MessageQueueLogger
} // BrileTor.SystemFramework.Logging.Loggers
