using System;
using System.Collections;

namespace BrileTor.SystemFramework.Logging.Exceptions
{
    /// <summary>
    /// This exception is either a single failure or a batch. A single one holds the logger, event
    /// and cause, and all three must be non-null. A batch has IsBatchException set, a null
    /// Exception, and its failures in Exceptions.
    /// </summary>
    public sealed class LoggerException : System.ApplicationException
    {
        #region Constants
        private const string Exception_DESCRIPTION = "Logging exception";
        private const string BATCH_Exception_DESCRIPTION = "Batch logging exception";
        public readonly bool IsBatchException;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the <see cref="LoggerException">Exception</see> that was raised during a batch logging operation.
        /// </summary>
        public LoggerException[] Exceptions
        {
            // Returns a snapshot array taken under the list's lock. Changing the array does not
            // change the batch. A single exception returns an empty array.
            get
            {
                LoggerException[] loggerExceptions;
                lock (exceptionsList)
                {
                    loggerExceptions = new LoggerException[exceptionsList.Count];
                    exceptionsList.CopyTo(loggerExceptions);
                }
                return loggerExceptions;
            }
        }
        #endregion
        #region Global variables
        private ArrayList exceptionsList = new ArrayList();

        /// <summary>
        /// The <see cref="Logger"/> that was used to log events.
        /// </summary>
        public readonly Logger Logger;
        /// <summary>
        /// The <see cref="Event"/> that was attempted to log.
        /// </summary>
        public readonly Event Event;
        /// <summary>
        /// The System.Exception that was raised while logging the event.
        /// </summary>
        public readonly System.Exception Exception;
        #endregion

        #region Initialization
        /// <summary>
        /// Initializes a new instance of the <b>Exception</b> class.
        /// </summary>
        /// <param name="_logger">
        /// The <see cref="Logger"/> that was used to log events.
        /// </param>
        /// <param name="_event">
        /// The <see cref="Event"/> that was attempted to log.
        /// </param>
        /// <param name="_exception">
        /// The System.Exception that was raised while logging the event.
        /// </param>
        public LoggerException(Logger _logger, Event _event, System.Exception _exception)
            : base(Exception_DESCRIPTION, _exception)
        {
            // The base constructor has already run when these checks are made. A null argument
            // still throws before any field is set.
            if (_logger == null || _event == null || _exception == null)
            {
                throw new System.ArgumentNullException();
            }

            this.Logger = _logger;
            this.Event = _event;
            this.Exception = _exception;
            this.IsBatchException = false;
        }
        /// <summary>
        /// Null entries, and a null array, are skipped, so Exceptions never contains null. The
        /// entries are added as they are, without copying.
        /// </summary>
        public LoggerException(LoggerException[] exceptions)
            : base(BATCH_Exception_DESCRIPTION)
        {

            Exception = null;
            IsBatchException = true;
            if (exceptions != null)
            {

                foreach (LoggerException e in exceptions)
                {

                    if (e != null)
                    {
                        exceptionsList.Add(e);
                    }
                }
            }
        }
        public LoggerException()
            : base(BATCH_Exception_DESCRIPTION)
        {

            Exception = null;
            IsBatchException = true;
        }
        #endregion

        #region Static creators
        /// <summary>
        /// Makes one batch in which every non-null event is paired with the same logger and cause.
        /// An empty event array gives an empty batch. A null argument throws before anything is
        /// built.
        /// </summary>
        public static LoggerException CreateBatchException(Logger _logger, Event[] _events, System.Exception _exception)
        {
            if (_logger == null || _events == null || _exception == null)
            {
                throw new System.ArgumentNullException();
            }

            LoggerException e = new LoggerException();
            foreach (Event x in _events)
            {
                if (x != null)
                {
                    e.AddException(_logger, x, _exception);
                }
            }
            return e;
        }
        #endregion

        #region Mutators
        /// <summary>
        /// Adds an <see cref="LoggerException"/> to the <see cref="Exceptions"/> queue.
        /// </summary>
        /// <param name="_logger">
        /// The <see cref="Logger"/> that was used to log events.
        /// </param>
        /// <param name="_event">
        /// The <see cref="Event"/> that was attempted to log.
        /// </param>
        /// <param name="_exception">
        /// The System.Exception that was raised while logging the event.
        /// </param>
        public void AddException(Logger _logger, Event _event, System.Exception _exception)
        {
            // Each call wraps the arguments in a new single exception. The lock lets several
            // threads add to the same batch while others read Exceptions.
            if (_logger == null || _event == null || _exception == null)
            {
                throw new System.ArgumentNullException();
            }

            lock (exceptionsList)
            {
                exceptionsList.Add(new LoggerException(_logger, _event, _exception));
            }
        }
        #endregion
    }
}
