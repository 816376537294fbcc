/*
 * Turns an arbitrary object into single-line text for a log entry. Strings and chars are quoted
 * and escaped, and numbers use the configured format strings. Booleans use the configured true and
 * false words, dates and time spans sit between apostrophes, arrays and other enumerables become
 * bracketed comma lists, and dictionaries become bracketed (key, value) pairs. Any other object
 * goes through a registered TypeFormatter or its own ToString. Both Format overloads handle the
 * top-level object and pass each nested element to FormatElement at depth 2. FormatElement adds
 * one per level and writes an ellipsis once MaximumDepth is passed. The settings all live in the
 * DataFormatter base (format strings, sorting flags, true/false words, type formatters), Copy
 * carries them into a new instance, and output goes into the caller's StringBuilder.
 */
namespace BrileTor.SystemFramework.Logging.DataFormatters
{
    using System;
    using System.Text;
    using System.Collections;
    using BrileTor.SystemFramework.Logging.Common;

    /// <summary>Flat data renderer.</summary>
    /// <remarks><para>Renders an object the flat (object, type, field, value)
    /// format used for logging objects: [ *field*=\"*value*\", ... ].</para>
    /// 
    /// <para>Allows lists, dictionaries and other enumerable objects to be 
    /// wrapped in brackets.  Embedded slashes and quote marks are escaped.
    /// Also contains an option to sort the elements of list and
    /// lists within the data object.</para>
    /// 
    /// </remarks>
    public sealed class FlatDataFormatter : DataFormatter
    {

        //------------------------ STATIC FIELDS ------------------------
        #region Private Static Fields

        /// <summary>
        /// This is the format for the datetime formatting (compatible with 
        /// XSD datetime)
        /// </summary>
        private const string TIMESTAMP_FORMAT = @"yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffzzz";

        /// <summary>
        /// String form of the double quote, needed because the Replace call in EscapeString takes
        /// strings; QUOTE_CHAR below is the form appended around rendered text.
        /// </summary>
        private const string QUOTE = "\"";

        /// <summary>
        /// String form of the apostrophe that EscapeDateTime replaces, because date-time values are
        /// wrapped in apostrophes rather than double quotes.
        /// </summary>
        private const string APOSTROPHE = "'";

        /// <summary>
        /// Returned by Format(object) for null data, so the string-returning overload yields an
        /// empty string where the StringBuilder overload writes NULL_VALUE.
        /// </summary>
        private const string BLANK_STRING = "";

        /// <summary>
        /// Joins the day count to the hour part of a TimeSpan rendering, so TimeSpan.Zero comes out
        /// as 'P0DT0H0M0S'.
        /// </summary>
        private const string DT = "DT";

        /// <summary>
        /// Written in place of any element whose depth is greater than MaximumDepth, which is what
        /// ends the recursion in FormatElement.
        /// </summary>
        private const string ELLIPSIS = "...";

        /// <summary>
        /// Placed between consecutive list elements, between consecutive dictionary entries, and
        /// between a key and its value inside one entry, so a map of "a" to 1 and "b" to 2 renders
        /// as [("a", 1), ("b", 2)].
        /// </summary>
        private const string ELEMENT_SEPARATOR = ", ";

        private const string PAD = "  ";

        /// <summary>
        /// Written unquoted for a null value at any level, which keeps it distinct from the string
        /// "NULL", which renders with double quotes around it.
        /// </summary>
        private const string NULL_VALUE = "NULL";

        /// <summary>
        /// Single backslash searched for by both escape helpers; the verbatim literal keeps it a
        /// one-character string.
        /// </summary>
        private const string BACKSLASH = @"\";

        /// <summary>
        /// Replacement that doubles a backslash, so a reader can tell an escaped backslash from an
        /// escape sequence.
        /// </summary>
        private const string BACKSLASH_ESCAPE = @"\\";

        /// <summary>
        /// Replacement that puts a backslash before an apostrophe inside date-time text.
        /// </summary>
        private const string APOSTROPHE_ESCAPE = @"\'";

        /// <summary>
        /// Regular literal holding backslash then double quote, the replacement for an embedded
        /// double quote.
        /// </summary>
        private const string QUOTE_ESCAPE = "\\\"";

        /// <summary>
        /// Verbatim literal holding the two characters backslash and n, so a real line feed becomes
        /// visible escape text and each log entry stays on one line.
        /// </summary>
        private const string NEW_LINE_ESCAPE = @"\n";

        /// <summary>
        /// Character constants are appended directly to the StringBuilder; FormatElement writes
        /// several of the same characters as literals, with identical output.
        /// </summary>
        private const char SPACE_CHAR = (char)' ';
        private const char QUOTE_CHAR = (char)'\"';
        private const char APOSTROPHE_CHAR = (char)'\'';
        private const char NEW_LINE_CHAR = (char)'\n';
        private const char COLON_CHAR = (char)':';
        private const char HYPHEN_CHAR = (char)'-';
        private const char PERIOD_CHAR = (char)'.';
        private const char T_CHAR = (char)'T';
        private const char P_CHAR = (char)'P';
        private const char H_CHAR = (char)'H';
        private const char M_CHAR = (char)'M';
        private const char S_CHAR = (char)'S';
        private const char BACKSLASH_CHAR = (char)'\\';
        private const char OPEN_BRACKET_CHAR = (char)'[';
        private const char CLOSE_BRACKET_CHAR = (char)']';
        private const char OPEN_PARENTHESIS_CHAR = (char)'(';
        private const char CLOSE_PARENTHESIS_CHAR = (char)')';

        //
        // numeric value strings
        private static string[] yearStrings = Constants.YearStrings;
        /// <summary>
        /// Lookup tables indexed by the date part itself: dateStrings by month, day, hour, minute
        /// and second (up to 59) and millisecondStrings by a millisecond value from 0 to 999. They
        /// therefore need at least 60 and 1000 entries for the fast date path and the time-span
        /// path to stay in range.
        /// </summary>
        private static string[] dateStrings = Constants.DateStrings;
        private static string[] millisecondStrings = Constants.MillisecondStrings;

        //
        // cached string values
        private static string NEW_LINE_VALUE = NEW_LINE_CHAR.ToString();

        #endregion Private Static Fields


        //------------------------ INSTANCE FIELDS ------------------------
        #region Private Instance Fields

        private string prefix = null;
        /// <summary>
        /// Set through the Prefix and Suffix properties and carried into copies by Copy.
        /// </summary>
        private string suffix = null;

        #endregion Private Instance Fields


        //------------------------ CONSTRUCTORS ------------------------
        #region Constructors

        /// <summary>
        /// Default constructor setting the data format.
        /// </summary>
        public FlatDataFormatter()
        {
            // Installs TIMESTAMP_FORMAT, so date-times go through DateTime.ToString with it by
            // default; the hand-built date path in Format and FormatElement runs only when this
            // field is null.
            m_dateTimeFormat = TIMESTAMP_FORMAT;

        } //endconstructor() FlatDataFormatter()

        #endregion Constructors

        //------------------------ PROPERTIES ------------------------
        #region Private Instance Properties
        #endregion Private Instance Properties


        //------------------------ INTERFACE PROPERTIES ------------------------
        #region Interface Properties
        //--------------------------------------------------
        /// <summary>Gets or sets the prefix.</summary>
        public string Prefix
        {
            get { return prefix;  }
            set { prefix = value; }
        
        }//endproperty Prefix


        //--------------------------------------------------
        /// <summary>Gets or sets the suffix.</summary>
        public string Suffix
        {
            get { return suffix;  }
            set { suffix = value; }
        
        }//endproperty Suffix

        #endregion Interface Properties


        //------------------------ INITIALIZERS/CONFIGURATORS ------------------------
        #region Initialization/Configuration Methods

        public override DataFormatter Copy()
        {
            // The copy starts from the default constructor, so any setting not assigned below
            // keeps the constructor's value.
            FlatDataFormatter formatter = new FlatDataFormatter();
            // The source's type formatters are re-registered in the same order, each through its
            // own Copy, so the copy resolves types the way the source does.
            TypeFormatter[] typeFormatters = this.TypeFormatters;
            for(int i=0; i<typeFormatters.Length; i++)
            {
                formatter.AddTypeFormatter(typeFormatters[i].Copy());
            
            }//endfor

            //
            // copy standard settings
            formatter.m_dateTimeFormat = this.m_dateTimeFormat;
            formatter.m_decimalFormat  = this.m_decimalFormat;
            formatter.m_doubleFormat   = this.m_doubleFormat;
            formatter.m_falseValue     = this.m_falseValue;
            formatter.m_floatFormat    = this.m_floatFormat;
            formatter.m_integerFormat  = this.m_integerFormat;
            formatter.m_isKeySortingEnabled = this.m_isKeySortingEnabled;
            formatter.m_isListSortingEnabled = this.m_isListSortingEnabled;
            formatter.m_longFormat     = this.m_longFormat;
            formatter.m_trueValue      = this.m_trueValue;

            //
            // copy other properties
            formatter.prefix = this.prefix;
            formatter.suffix = this.suffix;
            return formatter;
            
        }//endmethod Copy()

        #endregion Initialization/Configuration Methods

        
        //------------------------ INTERFACE METHODS ------------------------
        #region Interface Methods

        //--------------------------------------------------
        /// <summary>Renders an object the flat (object, type, field, value)
        /// format used for logging objects.
        /// </summary>
        /// <param name="data">The data object to render.</param>
        /// <returns>The rendered form of this object as a string.</returns>
        public override string Format(object data)
        {
            // A null top-level object yields an empty string here, while the StringBuilder
            // overload writes NULL; the choice of overload decides which one a caller gets.
            if (data == null) { return BLANK_STRING; }
            // 128 is only the starting capacity; the builder grows as nested collections append
            // more.
            StringBuilder sb = new StringBuilder(128);
            
            // All rendering is done by the StringBuilder overload, so both entry points produce
            // the same text for any non-null object.
            this.Format(data, sb);

            return sb.ToString();
        
        }//endmethod Format()



        //--------------------------------------------------
        /// <summary>Renders an object the flat (object, type, field, value)
        /// format used for logging objects.
        /// </summary>
        /// <param name="data">The data object to render.</param>
        /// <param name="sb">An output parameter to which the method will append the rendered data.</param>
        public override void Format(object data, StringBuilder sb)
        {
            //
            // null data; we escape out as fast as possible
            if (data == null) { sb.Append(NULL_VALUE); return; }


            //
            // data with a formatter
            Type dataType = data.GetType();

            //
            // common and base data types
            if (dataType == STRING)
            {
                // Strings are tested before every other branch because string also implements
                // IEnumerable and would otherwise become a bracketed list of characters; the text
                // is escaped and then quoted, so a"b is written as "a\"b".
                sb.Append(QUOTE_CHAR);
                sb.Append(EscapeString((string)data));
                sb.Append(QUOTE_CHAR);
                return;

            }//endif String (common base type)
            
            // Primitive types are matched by exact Type, so each branch can unbox to its own type
            // before applying a format string; when the format string is null, plain ToString is
            // used. Both forms use the current culture.
            if (dataType.IsPrimitive == true)
            {
                if (dataType == BOOLEAN)
                {
                    // The configured true and false words are written without quotes or escaping,
                    // exactly as set.
                    sb.Append(((bool)data) == true? this.m_trueValue: this.m_falseValue);
                    return;
                
                }//endif Boolean
                
                // Int32, Int16, UInt16, UInt32, Byte and SByte all read m_integerFormat, while
                // Int64 and UInt64 read m_longFormat, so changing one format changes several types
                // at once.
                if (dataType == INT32)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((int)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;
                
                }//endif Int32

                if (dataType == INT64)
                {
                    string format = this.m_longFormat;
                    if (format != null)
                        sb.Append(((long)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;
                
                }//endif Int64

                // Single reads m_floatFormat and Double reads m_doubleFormat, independently of
                // each other.
                if (dataType == SINGLE)
                {
                    string format = this.m_floatFormat;
                    if (format != null)
                        sb.Append(((float)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif Single

                if (dataType == DOUBLE)
                {
                    string format = this.m_doubleFormat;
                    if (format != null)
                        sb.Append(((double)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;
                
                }//endif Double

                if (dataType == INT16)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((short)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif Int16

                // The unsigned 16- and 32-bit types share the signed integer format, so a format
                // string with a sign section applies to them as well.
                if (dataType == UINT16)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((ushort)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif UInt16

                if (dataType == UINT32)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((uint)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif UInt16

                // UInt64 takes the long format, like Int64, rather than the integer format used by
                // the smaller unsigned types.
                if (dataType == UINT64)
                {
                    string format = this.m_longFormat;
                    if (format != null)
                        sb.Append(((ulong)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif UInt16

                if (dataType == BYTE)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((byte)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;
                
                }//endif Byte

                if (dataType == SBYTE)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((sbyte)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif SByte

                // A char is quoted and escaped like a one-character string, so a single backslash
                // character is written as a quote, two backslashes and a quote.
                if (dataType == CHAR)
                {
                    sb.Append(QUOTE_CHAR);
                    sb.Append(EscapeString(data.ToString()));
                    sb.Append(QUOTE_CHAR);
                    return;

                }//endif CHAR
                
                //
                // any other new primitive types

            } else {
                // Types that are not primitive are tried in a fixed order: DateTime, decimal,
                // TimeSpan, arrays, dictionaries, other enumerables, registered type formatters,
                // then ToString. A type formatter registered for a collection type is never
                // reached, because the collection branches return first.
                if (dataType == DATE_TIME)
                {
                    // Date-times are wrapped in apostrophes rather than double quotes, which is
                    // why the formatted text goes through EscapeDateTime, which escapes
                    // apostrophes instead of quotes.
                    sb.Append(APOSTROPHE_CHAR);
                    string format = this.m_dateTimeFormat;
                    if (format != null)
                    {
                        // With TIMESTAMP_FORMAT the text is a four-digit year, month and day
                        // joined by hyphens, a literal T, hours, minutes and seconds joined by
                        // colons, three fractional digits and the zzz offset such as +02:00. The
                        // quoted literals in the format keep culture-specific separators out of
                        // it.
                        sb.Append(EscapeDateTime(((DateTime)data).ToString(format)));
                    
                    } else {
                        // Hand-built text assembled from lookup tables, used only when
                        // m_dateTimeFormat is null; it puts a space, not T, between date and time.
                        DateTime dateData = (DateTime)data;
                        // add in fast time serialization
                        int year = dateData.Year;
                        // Years below the length of yearStrings are looked up in that table; later
                        // years are appended as plain integers.
                        if (year < yearStrings.Length)
                        {
                            sb.Append(yearStrings[year]).Append(HYPHEN_CHAR);
                        
                        } else {
                            sb.Append(year).Append(HYPHEN_CHAR);
                            
                        }//endif year < yearStrings.length
                        // Month, day, hour, minute and second all index the same dateStrings
                        // table; month and day start at 1 while the time parts start at 0.
                        sb.Append(dateStrings[dateData.Month]).Append(HYPHEN_CHAR);
                        sb.Append(dateStrings[dateData.Day] ).Append(SPACE_CHAR);
                        sb.Append(dateStrings[dateData.Hour]).Append(COLON_CHAR);
                        sb.Append(dateStrings[dateData.Minute]).Append(COLON_CHAR);
                        sb.Append(dateStrings[dateData.Second]).Append(PERIOD_CHAR);
                        // Millisecond is always 0 to 999 and indexes millisecondStrings directly.
                        sb.Append(millisecondStrings[dateData.Millisecond]);
                        // The zone suffix comes from the base class's GetLocalTimeZone, which is
                        // given only the month and day; the DateTime's Kind is not passed to it.
                        sb.Append(DataFormatter.GetLocalTimeZone(dateData.Month, dateData.Day));

                    }//endif dateFormat is null

                    // The closing apostrophe is written on both paths, so formatted and hand-built
                    // dates are delimited alike.
                    sb.Append(APOSTROPHE_CHAR);
                    return;
                
                }//endif DateTime
                
                // Decimal is not a .NET primitive, which is why it is handled here rather than in
                // the primitive block; it has its own m_decimalFormat.
                if (dataType == DECIMAL)
                {
                    string format = this.m_decimalFormat;
                    if (format != null)
                        sb.Append(((decimal)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;
                
                }//endif Decimal
                
                // A TimeSpan is written between apostrophes as P, days, DT, hours H, minutes M,
                // seconds and S. Days are always present, even when zero, so 1 hour 30 minutes
                // gives 'P0DT1H30M0S'.
                if (dataType == TIMESPAN)
                {
                    sb.Append(APOSTROPHE_CHAR);
                    TimeSpan span = (TimeSpan)data;
                    sb.Append(P_CHAR);
                    sb.Append(span.Days).Append(DT);
                    sb.Append(span.Hours).Append(H_CHAR);
                    sb.Append(span.Minutes).Append(M_CHAR);
                    sb.Append(span.Seconds);
                    // A fractional part appears only when the millisecond component is positive,
                    // so whole-second spans carry no period; ticks finer than a millisecond are
                    // not shown.
                    if (span.Milliseconds > 0)
                    {
                        sb.Append(PERIOD_CHAR).Append(millisecondStrings[span.Milliseconds]);
                    
                    }//endif there is a millisecond part
                    sb.Append(S_CHAR);
                    sb.Append(APOSTROPHE_CHAR);
                    return;
                
                }//endif TimeSpan
                
                // Arrays are tested before IDictionary and IEnumerable so they are read through
                // the Array API. The first element is written before the loop so ELEMENT_SEPARATOR
                // falls only between elements, and an empty array gives [].
                if (dataType.IsArray == true)
                {
                    sb.Append(OPEN_BRACKET_CHAR);
                    Array data1 = (Array)data;
                    if (m_isListSortingEnabled == true)
                    {
                        // With list sorting on, the order comes from the base class's Sort, and
                        // elements are rendered from the object[] it returns.
                        object[] sorted = Sort(data1);
                        if (sorted.Length > 0)
                        {
                            object element = sorted[0];

                            if (element != null)
                            {
                                // Children of a top-level collection enter FormatElement at depth
                                // 2, and each deeper level adds one. With a MaximumDepth of 3,
                                // [[[1]]] renders as [[[...]]] because the innermost 1 arrives at
                                // depth 4.
                                this.FormatElement(element, sb, (2));                            
                            
                            } else {
                                // Null elements are written directly as NULL without a
                                // FormatElement call, so they print NULL even below the depth
                                // limit where other elements become an ellipsis.
                                sb.Append(NULL_VALUE);
                            
                            }
                            
                        }//endif we have elements
                        // Each later element gets the separator first, which gives [a, b, c] with
                        // no trailing separator.
                        for(int i=1; i<sorted.Length; i++)
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            object element = sorted[i];

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            }
                        }//endfor

                    } else {
                        // Unsorted arrays are read in index order through GetValue, which boxes
                        // value-type elements before they reach FormatElement.
                        if (data1.Length > 0)
                        {
                            object element = data1.GetValue(0);
                            
                            if (element != null)
                            {
                                this.FormatElement(element, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            
                        }//endif we have elements
                        for(int i=1; i<data1.Length; i++)
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            object element = data1.GetValue(i);

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }//endif element != null
                        }//endfor

                    }//endif list sorting is enabled

                    sb.Append(CLOSE_BRACKET_CHAR);
                    return;
                
                }//endif Array

                // IDictionary is tested before IEnumerable because dictionaries also enumerate,
                // and the enumerable branch would render each entry object instead of a (key,
                // value) pair.
                if (data is IDictionary)
                {
                    sb.Append(OPEN_BRACKET_CHAR);

                    // Each entry is written in parentheses as key, separator, value, and entries
                    // are separated inside the brackets; an empty dictionary gives [].
                    IDictionary idata = (IDictionary)data;
                    
                    if (m_isKeySortingEnabled == true)
                    {
                        // With key sorting on, SortKeys fixes the key order, and each value is
                        // then fetched by indexing the dictionary with its key, one lookup per
                        // entry.
                        object[] sorted = SortKeys(idata);

                        if (sorted.Length > 0)
                        {
                            sb.Append(OPEN_PARENTHESIS_CHAR);

                            object key   = sorted[0];
                            object value = idata[key];
                            
                            //
                            // key
                            if (key != null)
                            {
                                // Keys and values both go through FormatElement, so a string key
                                // is quoted and a collection used as a key or value is bracketed
                                // under the same depth limit.
                                this.FormatElement(key, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(ELEMENT_SEPARATOR);
                            
                            //
                            // value
                            if (value != null)
                            {
                                this.FormatElement(value, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(CLOSE_PARENTHESIS_CHAR);
                       
                        }//endif we have elements

                        // Later entries get the separator before their opening parenthesis,
                        // mirroring the first-entry block above.
                        for(int i=1; i<sorted.Length; i++)
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            sb.Append(OPEN_PARENTHESIS_CHAR);

                            object key   = sorted[i];
                            object value = idata[key];
                            
                            //
                            // key
                            if (key != null)
                            {
                                this.FormatElement(key, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(ELEMENT_SEPARATOR);
                            
                            //
                            // value
                            if (value != null)
                            {
                                this.FormatElement(value, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(CLOSE_PARENTHESIS_CHAR);

                        }//endfor
                        

                    } else {
                        // Without key sorting, entries follow the enumeration order of the Keys
                        // collection, which depends on the dictionary type. Values are still
                        // fetched by indexing with each key rather than read from an entry object.
                        IEnumerator enumerator = idata.Keys.GetEnumerator();
                        
                        if (enumerator.MoveNext() == true)
                        {
                            sb.Append(OPEN_PARENTHESIS_CHAR);

                            object key   = enumerator.Current;
                            object value = idata[key];
                            
                            //
                            // key
                            if (key != null)
                            {
                                this.FormatElement(key, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(ELEMENT_SEPARATOR);
                            
                            //
                            // value
                            if (value != null)
                            {
                                this.FormatElement(value, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(CLOSE_PARENTHESIS_CHAR);
                       
                        }//endif we have elements
                        while(enumerator.MoveNext() == true)
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            sb.Append(OPEN_PARENTHESIS_CHAR);

                            object key   = enumerator.Current;
                            object value = idata[key];
                            
                            //
                            // key
                            if (key != null)
                            {
                                this.FormatElement(key, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(ELEMENT_SEPARATOR);
                            
                            //
                            // value
                            if (value != null)
                            {
                                this.FormatElement(value, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(CLOSE_PARENTHESIS_CHAR);

                        }//endwhile we have more entries

                    }//endif we are sorting the keys

                    // The closing bracket is written whether or not the dictionary had entries, so
                    // brackets always balance.
                    sb.Append(CLOSE_BRACKET_CHAR);
                    
                    //
                    // derived classes that implement IDictionary
                    return;
                
                }//endif IDictionary

                // Any other enumerable, for example an ArrayList or a generic List, is rendered as
                // a bracketed list. The order comes from Sort when list sorting is on and from the
                // enumerator otherwise.
                if (data is IEnumerable)
                {
                    sb.Append(OPEN_BRACKET_CHAR);

                    IEnumerable enumerableData = (IEnumerable)data;
                    
                    if (m_isListSortingEnabled == true)
                    {
                        // Enumerables go through the same base-class Sort as arrays, so both
                        // follow one ordering rule.
                        object[] sorted = Sort(enumerableData);
                        if (sorted.Length > 0)
                        {
                            object element = sorted[0];

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }

                        }//endif we have elements

                        for(int i=1; i<sorted.Length; i++)
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            object element = sorted[i];

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);

                            }

                        }//endfor
                            
                    } else {
                        // The unsorted path walks the enumerator once, so an enumerable that can
                        // be read only once is consumed by formatting.
                        IEnumerator enumerator = enumerableData.GetEnumerator();
                        if (enumerator.MoveNext() == true)
                        {
                            object element = enumerator.Current;

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }//endif element != null

                        }//endif we have at least one
                        while(enumerator.MoveNext() == true)                    
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            object element = enumerator.Current;

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (2));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }//endif element != null

                        }//endwhile we have more elements
                    
                    }//endif we have list sorting enabled
                    
                    sb.Append(CLOSE_BRACKET_CHAR);
                    
                    //
                    // derived classes that implement IEnumerable
                    return;
                
                }//endif Enumerable

                //
                // generic objects
                //
                TypeFormatter typeFormatter = this.GetTypeFormatter(dataType);
                // Objects that reach this point are looked up by runtime type through
                // GetTypeFormatter; a null result means no formatter applies and the ToString
                // fallback below is used.
                if (typeFormatter != null)
                {
                    // A pass-through formatter's output is appended as is, with no quotes or
                    // escaping, so that formatter decides its own delimiting and must keep its
                    // text on one line. Any other formatter's output is quoted and escaped like a
                    // string.
                    if (typeFormatter.IsPassThroughRequested == true)
                    {
                        sb.Append(typeFormatter.Format(data));

                    } else {
                        sb.Append(QUOTE_CHAR);
                        sb.Append(EscapeString(typeFormatter.Format(data)));
                        sb.Append(QUOTE_CHAR);
                        
                    }//endif typeFormatter.IsPassThroughRequested == true

                    return;
                
                }//endif formatter != null


                //
                // generic types; let toString()/ToString() handle it
                sb.Append(QUOTE_CHAR);
                // Every remaining type, including enums, Guid and classes without a type
                // formatter, is written as its ToString text in double quotes, so an enum value
                // appears as its name, for example "Red".
                sb.Append(EscapeString(data.ToString()));
                sb.Append(QUOTE_CHAR);                
                return;
                
            
            }//endif !
            
        }//endmethod Format()

        #endregion Interface Methods


        //------------------------ HELPERS ------------------------
        #region Private Helpers

        //--------------------------------------------------
        /// <summary>This method performs the basic data element formatting.</summary>
        /// <param name="data">The data to format.</param>
        /// <param name="sb">The string builder to which the data will be appended.</param>
        /// <param name="depth">The current depth in the data's structure; used
        /// to limit the depth of the rendering methodology to prevent
        /// overflows.</param>
        private void FormatElement(object data, StringBuilder sb, int depth)
        {
            // The depth test runs before any other, so an element past MaximumDepth becomes an
            // ellipsis whatever its type, even a number or string. This also bounds the recursion
            // for a collection that contains itself.
            if (depth > MaximumDepth) { sb.Append(ELLIPSIS); return; }

            //
            // null data; we escape out as fast as possible
            if (data == null) { sb.Append(NULL_VALUE); return; }


            //
            // data with a formatter
            Type dataType = data.GetType();

            //
            // common and base data types
            if (dataType == STRING)
            {
                // The literal quote characters here match QUOTE_CHAR, so a nested string renders
                // exactly as a top-level one.
                sb.Append('\"');
                sb.Append(EscapeString((string)data));
                sb.Append('\"');
                return;

            }//endif String (common base type)
            
            // The scalar branches repeat those in Format and read the same settings, so a value
            // renders identically at the top level and nested; a change to one method needs the
            // same change in the other.
            if (dataType.IsPrimitive == true)
            {
                if (dataType == BOOLEAN)
                {
                    sb.Append(((bool)data) == true? this.m_trueValue: this.m_falseValue);
                    return;
                
                }//endif Boolean
                
                // Nested numbers use the configured format strings too, so [1, 2] with an integer
                // format of "D3" renders as [001, 002].
                if (dataType == INT32)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((int)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;
                
                }//endif Int32

                if (dataType == INT64)
                {
                    string format = this.m_longFormat;
                    if (format != null)
                        sb.Append(((long)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;
                
                }//endif Int64

                if (dataType == SINGLE)
                {
                    string format = this.m_floatFormat;
                    if (format != null)
                        sb.Append(((float)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif Single

                if (dataType == DOUBLE)
                {
                    string format = this.m_doubleFormat;
                    if (format != null)
                        sb.Append(((double)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;
                
                }//endif Double

                if (dataType == INT16)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((short)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif Int16

                if (dataType == UINT16)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((ushort)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif UInt16

                if (dataType == UINT32)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((uint)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif UInt16

                if (dataType == UINT64)
                {
                    string format = this.m_longFormat;
                    if (format != null)
                        sb.Append(((ulong)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif UInt16

                if (dataType == BYTE)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((byte)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;
                
                }//endif Byte

                if (dataType == SBYTE)
                {
                    string format = this.m_integerFormat;
                    if (format != null)
                        sb.Append(((sbyte)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;

                }//endif SByte

                // A char element is written like a one-character string, so a char array holding x
                // and a string array holding "x" both render as ["x"].
                if (dataType == CHAR)
                {
                    sb.Append('\"');
                    sb.Append(EscapeString(data.ToString()));
                    sb.Append('\"');
                    return;

                }//endif CHAR
                
                //
                // any other new primitive types

            } else {
                // Nested date-times keep the apostrophe wrapping, so a list of two dates renders
                // as two apostrophe-delimited values separated by ELEMENT_SEPARATOR.
                if (dataType == DATE_TIME)
                {
                    sb.Append('\'');
                    string format = this.m_dateTimeFormat;
                    if (format != null)
                    {
                        sb.Append(EscapeDateTime(((DateTime)data).ToString(format)));
                    
                    } else {
                        DateTime dateData = (DateTime)data;
                        // add in fast time serialization
                        int year = dateData.Year;
                        // The fast path below is identical to the one in Format, including its
                        // dependence on the lookup table lengths.
                        if (year < yearStrings.Length)
                        {
                            sb.Append(yearStrings[year]).Append('-');
                        
                        } else {
                            sb.Append(year).Append('-');
                            
                        }//endif year < yearStrings.length
                        sb.Append(dateStrings[dateData.Month]).Append('-');
                        sb.Append(dateStrings[dateData.Day]).Append(' ');
                        sb.Append(dateStrings[dateData.Hour]).Append(':');
                        sb.Append(dateStrings[dateData.Minute]).Append(':');
                        sb.Append(dateStrings[dateData.Second]).Append('.');
                        sb.Append(millisecondStrings[dateData.Millisecond]);
                        sb.Append(DataFormatter.GetLocalTimeZone(dateData.Month, dateData.Day));

                    }//endif dateFormat is null

                    sb.Append('\'');
                    return;
                
                }//endif DateTime
                
                if (dataType == DECIMAL)
                {
                    string format = this.m_decimalFormat;
                    if (format != null)
                        sb.Append(((decimal)data).ToString(format));
                    else
                        sb.Append(data.ToString());
                    return;
                
                }//endif Decimal
                
                // A nested TimeSpan of 90 seconds gives 'P0DT0H1M30S': days 0, hours 0, minutes 1,
                // seconds 30 and no fractional part.
                if (dataType == TIMESPAN)
                {
                    sb.Append('\'');
                    TimeSpan span = (TimeSpan)data;
                    sb.Append(P_CHAR);
                    sb.Append(span.Days).Append(DT);
                    sb.Append(span.Hours).Append('H');
                    sb.Append(span.Minutes).Append('M');
                    sb.Append(span.Seconds);
                    if (span.Milliseconds > 0)
                    {
                        sb.Append(PERIOD_CHAR).Append(millisecondStrings[span.Milliseconds]);
                    
                    }//endif there is a millisecond part
                    sb.Append(S_CHAR);
                    sb.Append('\'');
                    return;
                
                }//endif TimeSpan
                
                // Nested arrays pass depth + 1 to their elements, so each bracket level uses one
                // step of the MaximumDepth budget.
                if (dataType.IsArray == true)
                {
                    sb.Append(OPEN_BRACKET_CHAR);
                    Array data1 = (Array)data;
                    if (m_isListSortingEnabled == true)
                    {
                        // Sorting applies at every level, not only the top, because the same flag
                        // is read here.
                        object[] sorted = Sort(data1);
                        if (sorted.Length > 0)
                        {
                            object element = sorted[0];

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            
                        }//endif we have elements
                        for(int i=1; i<sorted.Length; i++)
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            object element = sorted[i];

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            }
                        }//endfor

                    } else {
                        // Unsorted nested arrays are read in index order, like the top-level case.
                        if (data1.Length > 0)
                        {
                            object element = data1.GetValue(0);
                            
                            if (element != null)
                            {
                                this.FormatElement(element, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            
                        }//endif we have elements
                        for(int i=1; i<data1.Length; i++)
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            object element = data1.GetValue(i);

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }//endif element != null
                        }//endfor

                    }//endif list sorting is enabled

                    sb.Append(CLOSE_BRACKET_CHAR);
                    return;
                
                }//endif Array

                // The key and value of one entry both go to depth + 1 and share a level, so a
                // dictionary of lists reaches the limit as fast as a list of lists.
                if (data is IDictionary)
                {
                    sb.Append(OPEN_BRACKET_CHAR);

                    IDictionary idata = (IDictionary)data;
                    
                    if (m_isKeySortingEnabled == true)
                    {
                        // Key sorting also applies to dictionaries nested inside lists or other
                        // dictionaries.
                        object[] sorted = SortKeys(idata);

                        if (sorted.Length > 0)
                        {
                            sb.Append(OPEN_PARENTHESIS_CHAR);

                            object key   = sorted[0];
                            object value = idata[key];
                            
                            //
                            // key
                            if (key != null)
                            {
                                this.FormatElement(key, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(ELEMENT_SEPARATOR);
                            
                            //
                            // value
                            if (value != null)
                            {
                                this.FormatElement(value, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(CLOSE_PARENTHESIS_CHAR);
                       
                        }//endif we have elements

                        for(int i=1; i<sorted.Length; i++)
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            sb.Append(OPEN_PARENTHESIS_CHAR);

                            object key   = sorted[i];
                            object value = idata[key];
                            
                            //
                            // key
                            if (key != null)
                            {
                                this.FormatElement(key, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(ELEMENT_SEPARATOR);
                            
                            //
                            // value
                            if (value != null)
                            {
                                this.FormatElement(value, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(CLOSE_PARENTHESIS_CHAR);

                        }//endfor
                        

                    } else {
                        // Without sorting, nested dictionaries also follow their Keys enumeration
                        // order.
                        IEnumerator enumerator = idata.Keys.GetEnumerator();
                        
                        if (enumerator.MoveNext() == true)
                        {
                            sb.Append(OPEN_PARENTHESIS_CHAR);

                            object key   = enumerator.Current;
                            object value = idata[key];
                            
                            //
                            // key
                            if (key != null)
                            {
                                this.FormatElement(key, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(ELEMENT_SEPARATOR);
                            
                            //
                            // value
                            if (value != null)
                            {
                                this.FormatElement(value, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(CLOSE_PARENTHESIS_CHAR);
                       
                        }//endif we have elements
                        while(enumerator.MoveNext() == true)
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            sb.Append(OPEN_PARENTHESIS_CHAR);

                            object key   = enumerator.Current;
                            object value = idata[key];
                            
                            //
                            // key
                            if (key != null)
                            {
                                this.FormatElement(key, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(ELEMENT_SEPARATOR);
                            
                            //
                            // value
                            if (value != null)
                            {
                                this.FormatElement(value, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }
                            sb.Append(CLOSE_PARENTHESIS_CHAR);

                        }//endwhile we have more entries

                    }//endif we are sorting the keys

                    // The closing bracket balances the opening one even when every entry was cut
                    // to an ellipsis by the depth limit.
                    sb.Append(CLOSE_BRACKET_CHAR);
                    
                    //
                    // derived classes that implement IDictionary
                    return;
                
                }//endif IDictionary

                if (data is IEnumerable)
                {
                    sb.Append(OPEN_BRACKET_CHAR);

                    IEnumerable enumerableData = (IEnumerable)data;
                    
                    if (m_isListSortingEnabled == true)
                    {
                        // Nested enumerables are sorted through the same Sort call as at the top
                        // level.
                        object[] sorted = Sort(enumerableData);
                        if (sorted.Length > 0)
                        {
                            object element = sorted[0];

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }

                        }//endif we have elements

                        for(int i=1; i<sorted.Length; i++)
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            object element = sorted[i];

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);

                            }

                        }//endfor
                            
                    } else {
                        // The nested enumerator is consumed once, like the top-level one.
                        IEnumerator enumerator = enumerableData.GetEnumerator();
                        if (enumerator.MoveNext() == true)
                        {
                            object element = enumerator.Current;

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }//endif element != null

                        }//endif we have at least one
                        while(enumerator.MoveNext() == true)                    
                        {
                            sb.Append(ELEMENT_SEPARATOR);
                            object element = enumerator.Current;

                            if (element != null)
                            {
                                this.FormatElement(element, sb, (depth + 1));                            
                            
                            } else {
                                sb.Append(NULL_VALUE);
                            
                            }//endif element != null

                        }//endwhile we have more elements
                    
                    }//endif we have list sorting enabled
                    
                    // Empty nested enumerables render as [], the same as empty arrays.
                    sb.Append(CLOSE_BRACKET_CHAR);
                    
                    //
                    // derived classes that implement IEnumerable
                    return;
                
                }//endif Enumerable

                //
                // generic objects
                //
                TypeFormatter typeFormatter = this.GetTypeFormatter(dataType);
                if (typeFormatter != null)
                {
                    // Pass-through output is appended unescaped at nested levels too, so a
                    // formatter that emits a newline breaks the one-line shape wherever the object
                    // sits.
                    if (typeFormatter.IsPassThroughRequested == true)
                    {
                        sb.Append(typeFormatter.Format(data));
                    
                    } else {
                        sb.Append('\"');
                        sb.Append(EscapeString(typeFormatter.Format(data)));
                        sb.Append('\"');

                    }//endif
                    
                    return;
                
                }//endif formatter != null


                //
                // generic types; let toString()/ToString() handle it
                sb.Append('\"');
                // The nested fallback quotes and escapes ToString output, matching the top-level
                // fallback.
                sb.Append(EscapeString(data.ToString()));
                sb.Append('\"');
                return;
                
            
            }//endif !
            
        }//endmethod FormatElement()


        //--------------------------------------------------
        /// <summary>Escape slashes and quote marks.</summary>
        /// <param name="s">The string to escape.</param>
        private static string EscapeString(string s)
        {
            // Backslashes are doubled first; if this ran after the quote and newline steps it
            // would double the backslashes they insert. For a"b\c the steps give a"b\\c and then
            // a\"b\\c, which unescapes back to the input.
            if (s.IndexOf(BACKSLASH_CHAR) >= 0)
            {
                // Each IndexOf test skips Replace when the character is absent, so text needing no
                // escapes is returned as the same instance.
                s = s.Replace(BACKSLASH, BACKSLASH_ESCAPE);
            
            }//endif
            if (s.IndexOf(QUOTE_CHAR) >= 0)
            {
                s = s.Replace(QUOTE, QUOTE_ESCAPE);
            
            }//endif
            // Only line feeds are escaped; a carriage return or tab passes through, so CRLF text
            // keeps a raw carriage return before the \n escape.
            if (s.IndexOf(NEW_LINE_CHAR) >= 0)
            {
                s = s.Replace(NEW_LINE_VALUE, NEW_LINE_ESCAPE);
            
            }//endif
            // Only these three characters are escaped; every other character, including
            // apostrophes, is returned as it was.
            return s;

        }//endmethod EscapeString()


        //--------------------------------------------------
        /// <summary>Escape slashes and apostophes.</summary>
        /// <param name="s">The string to escape.</param>
        private static string EscapeDateTime(string s)
        {
            // Follows the same order rule as EscapeString, with the apostrophe in place of the
            // double quote because date text sits between apostrophes; double quotes in it are
            // left alone.
            if (s.IndexOf(BACKSLASH_CHAR) >= 0)
            {
                s = s.Replace(BACKSLASH, BACKSLASH_ESCAPE);
            
            }//endif
            if (s.IndexOf(APOSTROPHE_CHAR) >= 0)
            {
                s = s.Replace(APOSTROPHE, APOSTROPHE_ESCAPE);
            
            }//endif
            // Line feeds are escaped here as well, since m_dateTimeFormat can be any custom format
            // string, including quoted literal text.
            if (s.IndexOf(NEW_LINE_CHAR) >= 0)
            {
                s = s.Replace(NEW_LINE_VALUE, NEW_LINE_ESCAPE);
            
            }//endif
            return s;

        }//endmethod EscapeDateTime()

        #endregion Private Helpers
    
    }//endclass FlatDataFormatter

}//endnamespace BrileTor.SystemFramework.Logging.DataFormatters
