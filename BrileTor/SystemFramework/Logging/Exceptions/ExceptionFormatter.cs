/*
 * Abstract base for formatters that turn a LoggerException into text by wrapping the output of an
 * EventFormatter for its event between a header and a footer written by the subclass. Format calls
 * FormatExceptionHeader, the event formatter's Format and then FormatExceptionFooter, all on one
 * StringBuilder, and learns a starting capacity from past results. Setting Encoding here also sets
 * it on the event formatter, so both use the same encoding.
 */
using System;
using System.Text;

using BrileTor.SystemFramework.Logging.Common;
using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging.Exceptions
{
    /// <summary>
    /// Base class for plugin <see cref="ExceptionFormatter"/> components.
    /// </summary>
    public abstract class ExceptionFormatter
    {
        #region Constants
        protected const string AMPERSAND = "&";
        protected const string APOSTROPHE = "'";
        protected const string BLANK_STRING = "";
        protected const string GREATER_THAN = ">";
        protected const string HYPHEN = "-";
        protected const string LESS_THAN = "<";
        protected const string QUOTE = "\"";
        protected const string SPACE = " ";
        protected const string UNDERSCORE = "_";
        protected const char COLON_CHAR = ':';
        protected const char HYPHEN_CHAR = '-';
        protected const char PERIOD_CHAR = '.';
        protected const char SPACE_CHAR = ' ';
        private const int MAXIMUM_INITIAL_BUFFER_SIZE = 8192;
        #endregion
        #region Global variables
        protected static string NEW_LINE;
        protected static string TIME_ZONE;
        protected static string[] m_dateStrings;
        protected static string[] m_millisecondStrings;
        protected static string[] m_yearStrings;
        protected EventFormatter m_eventFormatter;
        protected System.Text.Encoding m_encoding = System.Text.Encoding.UTF8;
        #endregion
        #region Initialization
        static ExceptionFormatter()
        {
            NEW_LINE = new string (new char[] { '\r', '\n' });
            // The local offset is captured once, when the type is initialized, so TIME_ZONE keeps
            // that value for the life of the process.
            TIME_ZONE = System.DateTime.Now.ToString("zzz");
            m_dateStrings = BrileTor.SystemFramework.Logging.Common.Constants.DateStrings;
            m_millisecondStrings = BrileTor.SystemFramework.Logging.Common.Constants.MillisecondStrings;
            m_yearStrings = BrileTor.SystemFramework.Logging.Common.Constants.YearStrings;
        }
        /// <summary>
        /// Hidden so that every subclass must go through the protected constructor, which rejects a
        /// null event formatter.
        /// </summary>
        private ExceptionFormatter() { }
        protected ExceptionFormatter(EventFormatter _eventFormatter)
        {
            if (_eventFormatter == null)
            {
                throw new System.ArgumentNullException();
            }
            m_eventFormatter = _eventFormatter;
        }
        #endregion

        #region Properties (Encoding)
        public System.Text.Encoding Encoding
        {
            get
            {
                return m_encoding;
            }

            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException();
                }
                m_encoding = value;
                // Forwards the new encoding to the event formatter so both use the same one.
                m_eventFormatter.Encoding = m_encoding;
            }
        }
        #endregion
        #region Properties (EventFormatter)
        public EventFormatter EventFormatter
        {
            get
            {
                return m_eventFormatter;
            }
        }
        #endregion
        #region Properties (String buffer)
        private int initialBufferSize = 1024;
        #endregion

        #region Formatting
        /// <summary>
        /// Formats a log <see cref="LoggerException"/> into a string buffer.
        /// <para/>
        /// This method is normally reserved for the framework.
        /// </summary>
        /// <param name="e">
        /// A log <see cref="LoggerException"/>.
        /// </param>
        /// <returns>
        /// A string buffer.
        /// </returns>
        public string Format(LoggerException e)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(initialBufferSize);
            FormatExceptionHeader(e, sb);
            sb.Append(m_eventFormatter.Format(e.Event));
            FormatExceptionFooter(e, sb);

            string result = sb.ToString();
            int length = result.Length;
            // Keep size of buffer under control
            if (length > initialBufferSize && initialBufferSize < MAXIMUM_INITIAL_BUFFER_SIZE)
            {
                length = Math.Min(length, MAXIMUM_INITIAL_BUFFER_SIZE);
                initialBufferSize = length;
            }

            return result;
        }

        /// <summary>
        /// Subclasses write the text before and after the event's formatted output into the same
        /// builder that Format passes them.
        /// </summary>
        protected abstract void FormatExceptionHeader(LoggerException e, System.Text.StringBuilder stringBuilder);
        protected abstract void FormatExceptionFooter(LoggerException e, System.Text.StringBuilder stringBuilder);
        #endregion

        #region Bookends
        /// <summary>
        /// Text for wrapping a whole list of formatted exceptions.
        /// </summary>
        public abstract string GetExceptionListHeader();
        public abstract string GetExceptionListFooter();
        #endregion

        #region Re-initialization
        /// <summary>
        /// Does nothing here; subclasses can override it to rebuild their own state.
        /// </summary>
        public virtual void Initialize()
        {
        }
        #endregion
    }
}
