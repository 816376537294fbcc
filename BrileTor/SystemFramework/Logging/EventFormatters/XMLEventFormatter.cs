/*
 * Turns a logged event into one XML fragment by appending prebuilt tag and attribute pieces to a
 * StringBuilder, so Format only concatenates. Initialize builds those pieces from the current
 * XMLFormatOptions and the element and attribute name fields. The options setter and each name
 * setter rebuild their pieces under the inherited monitor lock. Format writes the optional XML
 * declaration, then the event start tag with its timestamp, level and optional category, code and
 * ID attributes, then the context, message and data children, the end tag and any suffix. Context
 * and property output go through FormatContext and FormatProperty, and the data part is handed to
 * the XMLDataFormatter that shares this formatter's options.
 */
using BrileTor.SystemFramework.Logging.DataFormatters;
using BrileTor.SystemFramework.Logging.Xml;
using System.Threading;
namespace BrileTor.SystemFramework.Logging.EventFormatters
{
    public sealed class XMLEventFormatter : EventFormatter
    {
        #region Constants

        private const string AMPERSAND = "&";
        private const string APOSTROPHE = "'";
        private const string BLANK_STRING = "";
        private const string COLON = ":";
        private const string GREATER_THAN = ">";
        private const string HYPHEN = "-";
        private const string LESS_THAN = "<";
        private const string PERIOD = ".";
        private const string QUOTE = "\"";
        private const string SPACE = " ";
        private const string UNDERSCORE = "_";
        private const char AMPERSAND_CHAR = '&';
        private const char APOSTROPHE_CHAR = '\'';
        private const char COLON_CHAR = ':';
        private const char GREATER_THAN_CHAR = '>';
        private const char HYPHEN_CHAR = '-';
        private const char LESS_THAN_CHAR = '<';
        private const char PERIOD_CHAR = '.';
        private const char QUOTE_CHAR = '"';
        private const char SPACE_CHAR = ' ';
        private const char UNDERSCORE_CHAR = '_';
        /// <summary>
        /// Only these characters may remain in a name after ValidateXMLName has trimmed it and
        /// turned hyphens and underscores into spaces: the space and the ASCII letters, so digits
        /// and periods are rejected.
        /// </summary>
        private const string VALID_XML_NAME_CHARACTERS = " abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string TIMESTAMP_FORMAT = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffzzz";
        /// <summary>
        /// Closes the last open attribute value and then the start tag; the attribute fragments end
        /// in =" and rely on this, or on the next fragment's leading quote, to close their value.
        /// </summary>
        private const string START_TAG_END = "\">";
        /// <summary>
        /// Closes the last attribute value and makes the element empty, as in &lt;system
        /// name="value"/&gt;.
        /// </summary>
        private const string SINGLE_TAG_END = "\"/>";
        private const char T_CHAR = 'T';
        private const char P_CHAR = 'P';
        private const char H_CHAR = 'H';
        private const char M_CHAR = 'M';
        private const char S_CHAR = 'S';
        private const string DT = "DT";
        private const string AMPERSAND_ESCAPE = "&amp;";
        private const string APOSTROPHE_ESCAPE = "&apos;";
        private const string LESS_THAN_ESCAPE = "&lt;";
        private const string GREATER_THAN_ESCAPE = "&gt;";
        private const string QUOTE_ESCAPE = "&quot;";
        private const string binaryTypeDescriptor = "binary";
        private const string booleanTypeDescriptor = "boolean";
        private const string dateTimeTypeDescriptor = "dateTime";

        private const string decimalTypeDescriptor = "decimal";
        private const string doubleTypeDescriptor = "double";
        private const string timespanTypeDescriptor = "duration";
        private const string floatTypeDescriptor = "float";
        private const string integerTypeDescriptor = "integer";
        private const string stringTypeDescriptor = "string";
        private const string listTypeDescriptor = "list";
        private const string dictionaryTypeDescriptor = "map";
        private const string xmlTypeDescriptor = "xml";
        // String buffer control
        private const int STRING_BUFFER_INITIAL_SIZE = 128;
        /// <summary>
        /// After this many Format calls the learned buffer size drops back to
        /// STRING_BUFFER_INITIAL_SIZE, so one very large event does not keep every later builder
        /// oversized.
        /// </summary>
        private const int STRING_BUFFER_SIZE_RESET_INTERVAL = 5000;
        #endregion

        #region Global variables
        // Static
        private static string[] yearStrings;
        /// <summary>
        /// Lookup tables from Constants, indexed directly in Format: yearStrings by year,
        /// dateStrings by month, day, hour, minute and second, millisecondStrings by millisecond,
        /// so each needs an entry at every index those values can reach.
        /// </summary>
        private static string[] dateStrings;
        private static string[] millisecondStrings;
        /// <summary>
        /// Always CR LF, set in the static constructor, whatever the platform's own line ending.
        /// </summary>
        private static string NEW_LINE;
        // Current format options
        private string contextStartTag;
        private string contextEndTag;

        /// <summary>
        /// These start tags are left open, with no closing &gt;, because FormatContext appends the
        /// name or priority attribute and then SINGLE_TAG_END.
        /// </summary>
        private string systemStartTag;
        private string userStartTag;
        private string applicationStartTag;
        private string threadStartTag;

        private string propertiesStartTag;
        private string propertiesEndTag;
        private string propertiesSingleTag;

        private string propertyStartTag;
        private string propertyEndTag;
        /// <summary>
        /// Attribute fragments end in =" so the value can be appended straight after; those that
        /// begin with a quote also close the previous attribute's value.
        /// </summary>
        private string nameAttribute;
        private string priorityAttribute;
        private string propertyTypeAttribute;

        private string eventListStartTag;
        private string eventListEndTag;
        /// <summary>
        /// Has no closing &gt; because Format appends the timestamp and other attributes and then
        /// START_TAG_END.
        /// </summary>
        private string eventStartTag;
        private string eventEndTag;
        private string messageStartTag;
        private string messageEndTag;
        private string messageSingleTag;
        private string idAttribute;
        private string timestampAttribute;
        private string levelAttribute;
        private string categoryAttribute;
        private string codeAttribute;
        private string applicationNameAttribute;
        private string systemNameAttribute;
        private string dataStartTag;
        private string dataEndTag;
        private string valueStartTag;
        private string valueEndTag;
        private string entryStartTag;
        private string entryEndTag;
        private string keyStartTag;
        private string keyEndTag;
        private string typeAttribute;


        /// <summary>
        /// The options every fragment was built from; the same instance is also given to the
        /// XMLDataFormatter, so both format with one configuration.
        /// </summary>
        private XMLFormatOptions xmlFormatOptions;
        #endregion

        #region Initialization
        public XMLEventFormatter(XMLFormatOptions _xmlFormatOptions)
        {
            // Copies the options so later changes to the caller's instance only reach this
            // formatter if assigned through the XMLFormatOptions setter.
            xmlFormatOptions = _xmlFormatOptions.Copy();
            m_dataFormatter = new XMLDataFormatter(xmlFormatOptions);
            // Initialize must run after the options are set, since it reads them, together with
            // the name field defaults, to build every tag fragment.
            Initialize();
        }
        public XMLEventFormatter()
        {
            xmlFormatOptions = new XMLFormatOptions();
            m_dataFormatter = new XMLDataFormatter(xmlFormatOptions);
            Initialize();
        }
        static XMLEventFormatter()
        {
            yearStrings = BrileTor.SystemFramework.Logging.Common.Constants.YearStrings;
            dateStrings = BrileTor.SystemFramework.Logging.Common.Constants.DateStrings;
            millisecondStrings = BrileTor.SystemFramework.Logging.Common.Constants.MillisecondStrings;
            NEW_LINE = new string(new char[] { '\r', '\n' });
        }
        public XMLFormatOptions XMLFormatOptions
        {
            get
            {
                // Returns a copy, so changing the returned object has no effect until it is
                // assigned back through the setter.
                return xmlFormatOptions.Copy();
            }

            set
            {
                if (value == null)
                    throw new System.ArgumentNullException();
                lock (monitor)
                {
                    // Stores the given instance itself, shares it with the data formatter and
                    // rebuilds every fragment, all under the lock so the name setters, which take
                    // the same lock, cannot interleave with the rebuild.
                    xmlFormatOptions = value;
                    ((XMLDataFormatter)m_dataFormatter).XMLFormatOptions = value;
                    Initialize();
                }
            }
        }
        /// <summary>
        /// Accepts only an XMLDataFormatter and gives it this formatter's current options; any
        /// other type is refused by returning false.
        /// </summary>
        protected override bool UpdateDataFormatter(DataFormatter _newDataFormatter)
        {
            if (!(_newDataFormatter is XMLDataFormatter))
                return false;
            XMLDataFormatter dataFormatter = (XMLDataFormatter)_newDataFormatter;
            dataFormatter.XMLFormatOptions = xmlFormatOptions;
            return true;
        }
        /// <summary>
        /// Chooses the XML declaration that Format writes when the version line is enabled: UTF-8,
        /// UTF-7 and UTF-16 (Encoding.Unicode) get an encoding attribute, any other encoding gets a
        /// bare version declaration, and null is refused with false.
        /// </summary>
        protected override bool UpdateEncoding(System.Text.Encoding _newEncoding)
        {
            if (_newEncoding == null)
                return false;
            if (_newEncoding == System.Text.Encoding.UTF8)
                xmlVersionLine = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            else if (_newEncoding == System.Text.Encoding.UTF7)
                xmlVersionLine = "<?xml version=\"1.0\" encoding=\"UTF-7\"?>";
            else if (_newEncoding == System.Text.Encoding.Unicode)
                xmlVersionLine = "<?xml version=\"1.0\" encoding=\"UTF-16\"?>";
            else
                xmlVersionLine = "<?xml version=\"1.0\"?>";
            return true;
        }
        /// <summary>
        /// Rebuilds every cached fragment from the current options and name fields under the lock;
        /// the constructors and the options setter call it so the fragments match the options.
        /// </summary>
        public override void Initialize()
        {
            XMLFormatOptions xfo;
            string elementName;
            lock (monitor)
            {
                xfo = xmlFormatOptions;
                // XmlFormatOptions parameters
                indentation = BLANK_STRING.PadLeft(xfo.IndentationWidth);
                // indentation is IndentationWidth spaces, from PadLeft on an empty string, so
                // width 3 gives three spaces; newLineIndentation is CR LF followed by those
                // spaces.
                newLineIndentation = NEW_LINE + indentation;

                elementName = xfo.GetFormattedElementName(eventListElementName);
                eventListStartTag = LESS_THAN + elementName + GREATER_THAN;
                eventListEndTag = "</" + elementName + GREATER_THAN;

                elementName = xfo.GetFormattedElementName(eventElementName);
                eventStartTag = LESS_THAN + elementName;
                eventEndTag = "</" + elementName + GREATER_THAN;

                elementName = xfo.GetFormattedElementName(messageElementName);
                messageStartTag = LESS_THAN + elementName + GREATER_THAN;
                messageEndTag = "</" + elementName + GREATER_THAN;
                messageSingleTag = LESS_THAN + elementName + SINGLE_TAG_END;
                // Only the timestamp fragment starts with a space. The level, category, code,
                // application name, system name and ID fragments start with a quote that closes
                // the previous attribute's value, so the timestamp must be written first, as
                // Format does.
                timestampAttribute = SPACE + xfo.GetFormattedAttributeName(timestampAttributeName) + "=\"";
                levelAttribute = "\" " + xfo.GetFormattedAttributeName(levelAttributeName) + "=\"";
                categoryAttribute = "\" " + xfo.GetFormattedAttributeName(categoryAttributeName) + "=\"";
                codeAttribute = "\" " + xfo.GetFormattedAttributeName(codeAttributeName) + "=\"";
                applicationNameAttribute = "\" " + xfo.GetFormattedAttributeName(applicationNameAttributeName) + "=\"";
                systemNameAttribute = "\" " + xfo.GetFormattedAttributeName(systemNameAttributeName) + "=\"";
                idAttribute = "\" " + xfo.GetFormattedAttributeName(idAttributeName) + "=\"";

                elementName = xfo.GetFormattedElementName(dataElementName);
                dataStartTag = LESS_THAN + elementName + SPACE;
                dataEndTag = "</" + elementName + GREATER_THAN;

                elementName = xfo.GetFormattedElementName(entryElementName);
                entryStartTag = LESS_THAN + elementName + GREATER_THAN;
                entryEndTag = "</" + elementName + GREATER_THAN;

                elementName = xfo.GetFormattedElementName(keyElementName);
                keyStartTag = LESS_THAN + elementName + SPACE;
                keyEndTag = "</" + elementName + GREATER_THAN;

                elementName = xfo.GetFormattedElementName(valueElementName);
                valueStartTag = LESS_THAN + elementName + SPACE;
                valueEndTag = "</" + elementName + GREATER_THAN;

                typeAttribute = xfo.GetFormattedAttributeName(typeAttributeName) + "=\"";

                elementName = xfo.GetFormattedElementName(contextElementName);
                contextStartTag = LESS_THAN + elementName + GREATER_THAN;
                contextEndTag = "</" + elementName + GREATER_THAN;

                elementName = xfo.GetFormattedElementName(systemElementName);
                systemStartTag = LESS_THAN + elementName;

                elementName = xfo.GetFormattedElementName(userElementName);
                userStartTag = LESS_THAN + elementName;

                elementName = xfo.GetFormattedElementName(applicationElementName);
                applicationStartTag = LESS_THAN + elementName;

                elementName = xfo.GetFormattedElementName(threadElementName);
                threadStartTag = LESS_THAN + elementName;

                elementName = xfo.GetFormattedElementName(propertiesElementName);
                propertiesStartTag = LESS_THAN + elementName + GREATER_THAN;
                propertiesEndTag = "</" + elementName + GREATER_THAN;
                // Used when the context has no properties, giving one empty element in place of a
                // start and end pair.
                propertiesSingleTag = LESS_THAN + elementName + SINGLE_TAG_END;

                elementName = xfo.GetFormattedElementName(propertyElementName);
                propertyStartTag = LESS_THAN + elementName;
                propertyEndTag = "</" + elementName + GREATER_THAN;

                elementName = xfo.GetFormattedAttributeName(nameAttributeName);
                // nameAttribute and priorityAttribute start with a space and follow a tag name
                // directly; propertyTypeAttribute starts with a quote so it closes the name value
                // before it.
                nameAttribute = SPACE + elementName + "=\"";

                elementName = xfo.GetFormattedAttributeName(priorityAttributeName);
                priorityAttribute = SPACE + elementName + "=\"";

                elementName = xfo.GetFormattedAttributeName(typeAttributeName);
                propertyTypeAttribute = "\" " + elementName + "=\"";
            }
        }
        #endregion

        #region Properties (Element name)
        /// <summary>
        /// Each name setter validates the new name with ValidateXMLName, which throws on null,
        /// blank or disallowed characters, stores it and rebuilds only the fragments that use it,
        /// under the lock.
        /// </summary>
        public string EventListElementName
        {
            get
            {
                string s;
                lock (monitor)
                {
                    s = eventListElementName;
                }
                return s;
            }
            set
            {
                string validatedName;
                lock (monitor)
                {
                    validatedName = ValidateXMLName(value);
                    eventListElementName = validatedName;
                    // The validated name is what is stored, while the options' formatted form goes
                    // only into the tags; for example "event_list" is stored as "event list"
                    // before formatting.
                    validatedName = xmlFormatOptions.GetFormattedElementName(eventListElementName);
                    eventListStartTag = LESS_THAN + validatedName + GREATER_THAN;
                    eventListEndTag = "</" + validatedName + GREATER_THAN;
                }
            }
        }
        public string EventElementName
        {
            get
            {
                string s;
                lock (monitor)
                {
                    s = eventElementName;
                }
                return s;
            }
            set
            {
                string validatedName;
                lock (monitor)
                {
                    validatedName = ValidateXMLName(value);
                    eventElementName = validatedName;
                    validatedName = xmlFormatOptions.GetFormattedElementName(eventElementName);
                    // The start tag stays open, as in Initialize, since Format appends attributes
                    // after it.
                    eventStartTag = LESS_THAN + validatedName;
                    eventEndTag = "</" + validatedName + GREATER_THAN;
                }
            }
        }
        public string MessageElementName
        {
            get
            {
                string s;
                lock (monitor)
                {
                    s = messageElementName;
                }
                return s;
            }
            set
            {
                string validatedName;
                lock (monitor)
                {
                    validatedName = ValidateXMLName(value);
                    messageElementName = validatedName;
                    validatedName = xmlFormatOptions.GetFormattedElementName(messageElementName);
                    messageStartTag = LESS_THAN + validatedName + GREATER_THAN;
                    messageEndTag = "</" + validatedName + GREATER_THAN;
                }
            }
        }
        public string DataElementName
        {
            get
            {
                string s;
                lock (monitor)
                {
                    s = dataElementName;
                }
                return s;
            }
            set
            {
                string validatedName;
                lock (monitor)
                {
                    validatedName = ValidateXMLName(value);
                    dataElementName = validatedName;
                    validatedName = xmlFormatOptions.GetFormattedElementName(dataElementName);
                    dataStartTag = LESS_THAN + validatedName + GREATER_THAN;
                    dataEndTag = "</" + validatedName + GREATER_THAN;
                }
            }
        }

        /// <summary>
        /// Default declaration until UpdateEncoding replaces it; Format writes it only when the
        /// options enable the version line.
        /// </summary>
        private string xmlVersionLine = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
        #endregion
        #region Properties (Attribute name)
        /// <summary>
        /// Rebuilds timestampAttribute with its leading space; the other attribute setters keep a
        /// leading quote, so the attribute order in Format still closes each value.
        /// </summary>
        public string TimestampAttributeName
        {
            get
            {
                string s;
                lock (monitor)
                {
                    s = timestampAttributeName;
                }
                return s;
            }
            set
            {
                string validatedName;
                lock (monitor)
                {
                    validatedName = ValidateXMLName(value);
                    timestampAttributeName = validatedName;
                    timestampAttribute = SPACE + xmlFormatOptions.GetFormattedAttributeName(timestampAttributeName) + "=\"";
                }
            }
        }
        public string LevelAttributeName
        {
            get
            {
                string s;
                lock (monitor)
                {
                    s = levelAttributeName;
                }
                return s;
            }
            set
            {
                string validatedName;
                lock (monitor)
                {
                    validatedName = ValidateXMLName(value);
                    levelAttributeName = validatedName;
                    levelAttribute = "\" " + xmlFormatOptions.GetFormattedAttributeName(levelAttributeName) + "=\"";
                }
            }
        }
        public string CategoryAttributeName
        {
            get
            {
                string s;
                lock (monitor)
                {
                    s = categoryAttributeName;
                }
                return s;
            }
            set
            {
                string validatedName;
                lock (monitor)
                {
                    validatedName = ValidateXMLName(value);
                    categoryAttributeName = validatedName;
                    categoryAttribute = "\" " + xmlFormatOptions.GetFormattedAttributeName(categoryAttributeName) + "=\"";
                }
            }
        }
        public string CodeAttributeName
        {
            get
            {
                string s;
                lock (monitor)
                {
                    s = codeAttributeName;
                }
                return s;
            }
            set
            {
                string validatedName;
                lock (monitor)
                {
                    validatedName = ValidateXMLName(value);
                    codeAttributeName = validatedName;
                    codeAttribute = "\" " + xmlFormatOptions.GetFormattedAttributeName(codeAttributeName) + "=\"";
                }
            }
        }
        public string IDAttributeName
        {
            get
            {
                string s;
                lock (monitor)
                {
                    s = idAttributeName;
                }
                return s;
            }
            set
            {
                string validatedName;
                lock (monitor)
                {
                    validatedName = ValidateXMLName(value);
                    idAttributeName = validatedName;
                    idAttribute = "\" " + xmlFormatOptions.GetFormattedAttributeName(idAttributeName) + "=\"";
                }
            }
        }
        /// <summary>
        /// Default names read by Initialize; unlike names set through the properties, these reach
        /// the options' formatting as written, including the spaces in the application and system
        /// names.
        /// </summary>
        private string eventListElementName = "events";
        private string eventElementName = "event";
        private string messageElementName = "text";
        private string idAttributeName = "id";
        private string timestampAttributeName = "time";
        private string levelAttributeName = "level";
        private string categoryAttributeName = "category";

        private string codeAttributeName = "code";

        private string applicationNameAttributeName = "application name";

        private string systemNameAttributeName = "system name";
        private string dataElementName = "data";
        private string typeAttributeName = "type";
        #endregion
        #region Properties (Name)
        private string entryElementName = "entry";
        #endregion
        #region Properties (Value)
        private string keyElementName = "key";
        private string valueElementName = "value";
        #endregion
        #region Properties (Thread priority value)
        /// <summary>
        /// Words written for the thread priority attribute by FormatContext, from Lowest to
        /// Highest.
        /// </summary>
        private string minimumValue = "minimum";
        private string lowValue = "low";
        private string normalValue = "normal";
        private string highValue = "high";
        private string maximumValue = "maximum";
        #endregion
        #region Properties (Context element name)
        private string contextElementName = "context";
        #endregion
        #region Properties (System element name)
        private string systemElementName = "system";
        #endregion
        #region Properties (User element name)
        private string userElementName = "user";
        #endregion
        #region Properties (Application element name)
        private string applicationElementName = "application";
        #endregion
        #region Properties (Thread element name)
        private string threadElementName = "thread";
        #endregion
        #region Properties (Properties element name)
        private string propertiesElementName = "properties";
        #endregion
        #region Properties (Property element name)
        private string propertyElementName = "property";
        #endregion
        #region Properties (Name attribute name)
        private string nameAttributeName = "name";
        #endregion
        #region Properties (Priority attribute name)
        private string priorityAttributeName = "priority";
        #endregion
        #region Properties (String buffer size)
        /// <summary>
        /// Match a width of three until Initialize replaces them from the options.
        /// </summary>
        private string indentation = "   ";
        private string newLineIndentation = NEW_LINE + "   ";
        /// <summary>
        /// stringBufferSize is the capacity given to the next StringBuilder in Format, and
        /// stringBufferCount counts the calls since the last reset.
        /// </summary>
        private int stringBufferSize = STRING_BUFFER_INITIAL_SIZE;
        private int stringBufferCount = 0;
        #endregion
        #region Properties (General)
        #endregion

        #region Formatting
        /// <summary>
        /// Builds the whole event in one StringBuilder; the declaration, when enabled, comes before
        /// the event element and is followed by a line break only when indentation is on.
        /// </summary>
        public override string Format(Event _event)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(stringBufferSize);
            // Need version/encoding line?
            if (xmlFormatOptions.IsVersionLineEnabled) {
                sb.Append(xmlVersionLine);
                if (xmlFormatOptions.IsIndentationEnabled) {
                  sb.Append(NEW_LINE);
                }
            }
            // Start event element (<event time="..." level="...">)
            sb.Append(eventStartTag);
            // The timestamp is assembled from the lookup tables instead of DateTime formatting, as
            // year-month-day, T, hour:minute:second, a period and milliseconds, followed by the
            // zone text from GetLocalTimeZone for that month and day.
            sb.Append(timestampAttribute);
            sb.Append(yearStrings[_event.Timestamp.Year]).Append('-');
            sb.Append(dateStrings[_event.Timestamp.Month]).Append('-');
            sb.Append(dateStrings[_event.Timestamp.Day]).Append('T');
            sb.Append(dateStrings[_event.Timestamp.Hour]).Append(':');
            sb.Append(dateStrings[_event.Timestamp.Minute]).Append(':');
            sb.Append(dateStrings[_event.Timestamp.Second]).Append('.');
            sb.Append(millisecondStrings[_event.Timestamp.Millisecond]);
            sb.Append(GetLocalTimeZone(_event.Timestamp.Month, _event.Timestamp.Day));
            sb.Append(levelAttribute);
            // The level goes in as its lower-case name, without escaping.
            sb.Append(_event.Level.NameLowerCase);
            // Category, if present
            if (_event.Category != null) {
                // Category and code are escaped because they sit inside a quoted attribute value;
                // each fragment's leading quote closes the value written before it.
                sb.Append(categoryAttribute).Append(Escape(_event.Category));
            }
            // Code, if present
            if (_event.Code != null) {
                sb.Append(codeAttribute).Append(Escape(_event.Code));
            }
            // ID, if present
            if (_event.ID != null) {
                sb.Append(idAttribute).Append(_event.ID);
            }
            // Closes whichever of level, category, code or ID was written last and ends the start
            // tag.
            sb.Append(START_TAG_END);
            // Check if indentation is on or off
            if (xmlFormatOptions.IsIndentationEnabled) {
                // With indentation, context and message each start on a new line one indent deep,
                // and a final line break comes before the end tag; no line break is added before
                // the data part here.
                if (_event.Context != null)
                {
                    sb.Append(newLineIndentation);
                    FormatContext(_event.Context, sb);
                }
                if (_event.Message != null)
                {
                    sb.Append(newLineIndentation).Append(messageStartTag).Append(Escape(_event.Message)).Append(messageEndTag);
                }
                if (_event.Data != null)
                {
                    m_dataFormatter.Format(_event.Data, sb);
                }
                sb.Append(NEW_LINE);
            }
            else {
                // Without indentation the same children are written back to back with no
                // whitespace between them.
                if (_event.Context != null)
                {
                    FormatContext(_event.Context, sb);
                }
                if (_event.Message != null)
                {
                    sb.Append(messageStartTag).Append(Escape(_event.Message)).Append(messageEndTag);
                }
                if (_event.Data != null)
                {
                    m_dataFormatter.Format(_event.Data, sb);
                }
            }
            // End event element  (</event>)
            sb.Append(eventEndTag);
            // Keep size of string buffer under control
            if (stringBufferCount < STRING_BUFFER_SIZE_RESET_INTERVAL) {
                // Within each run of 5000 calls the next builder's capacity becomes the largest
                // event length seen, so lengths 300 and then 200 leave it at 300; the call after
                // the run resets it to 128 and restarts the count. The length is measured before
                // the suffix is added.
                if (sb.Length > stringBufferSize) {
                    stringBufferSize = sb.Length;
                }
                stringBufferCount++;
            }
            else {
                stringBufferSize = STRING_BUFFER_INITIAL_SIZE;
                stringBufferCount = 0;
            }

            // The suffix, when set, follows the end tag in both indentation modes.
            if (m_suffix != null) {
                sb.Append(m_suffix);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes the context element. System, user and application children appear only when their
        /// names are non-null, while the thread and properties children are always written. With
        /// indentation each child starts a new line two indents deep, and the closing tag sits one
        /// indent deep.
        /// </summary>
        private void FormatContext(Context context, System.Text.StringBuilder sb)
        {
            sb.Append(contextStartTag);
            string systemName = context.SystemName;
            // System name, if enabled 
            if(systemName != null) {
                if(xmlFormatOptions.IsIndentationEnabled) {
                    sb.Append(newLineIndentation).Append(indentation);
                }
                // Writes, for example, <system name="value"/>, with the name escaped.
                sb.Append(systemStartTag).Append(nameAttribute).Append(Escape (systemName)).Append(SINGLE_TAG_END);
            }
            string userName = context.UserName;
            // User name, if enabled 
            if(userName != null) {
                if(xmlFormatOptions.IsIndentationEnabled) {
                    sb.Append(newLineIndentation).Append(indentation);
                }
                sb.Append(userStartTag).Append(nameAttribute).Append(Escape(userName)).Append(SINGLE_TAG_END);
            }
            string applicationName = context.ApplicationName;
            // Application name, if enabled 
            if(applicationName != null) {
                if(xmlFormatOptions.IsIndentationEnabled) {
                    sb.Append(newLineIndentation).Append(indentation);
                }
                sb.Append(applicationStartTag).Append(nameAttribute).Append(Escape(applicationName)).Append(SINGLE_TAG_END);
            }
            // Thread name / priority
            if(xmlFormatOptions.IsIndentationEnabled) {
                sb.Append(newLineIndentation).Append(indentation);
            }
            sb.Append(threadStartTag);
            string threadName = context.ThreadName;
            if(threadName != null) {
                // QUOTE closes the name value before priorityAttribute opens the next one; with no
                // thread name, only the priority attribute follows the tag name.
                sb.Append(nameAttribute).Append(Escape(threadName)).Append(QUOTE).Append(priorityAttribute);
            }
            else
            {
                sb.Append(priorityAttribute);
            }
            // Maps the five ThreadPriority values to minimum, low, normal, high and maximum; any
            // other value is written as normal.
            switch(context.ThreadPriority) {
                case ThreadPriority.Lowest: {    
                        sb.Append(minimumValue);
                        break;
                    }
                case ThreadPriority.BelowNormal: {       
                        sb.Append(lowValue);
                        break;
                    }
                case ThreadPriority.Normal: {                                 
                        sb.Append(normalValue);
                        break;
                    }
                case ThreadPriority.AboveNormal: {       
                        sb.Append(highValue);
                        break;
                    }
                case ThreadPriority.Highest: {
                        sb.Append(maximumValue);
                        break;
                    }
                default: {    
                        sb.Append(normalValue);
                        break;
                    }
            }
            // Closes the priority value and the empty thread element.
            sb.Append(SINGLE_TAG_END);
            // Properties
            int nameCount = context.PropertyCount;
            // No properties
            if(nameCount == 0) {
                if(xmlFormatOptions.IsIndentationEnabled) {
                    sb.Append(newLineIndentation).Append(indentation);
                }
                sb.Append(propertiesSingleTag);
            } 
            else if(xmlFormatOptions.IsIndentationEnabled) {
                sb.Append(newLineIndentation).Append(indentation);
                sb.Append(propertiesStartTag);
                // Properties are read by index from 0 to PropertyCount minus one, the name and
                // value at the same index forming one property element; with indentation the
                // closing tag returns to the two-indent level.
                for(int i = 0; i < nameCount; i++) {
                    FormatProperty(context.GetPropertyName(i), context.GetProperty(i), sb);
                }
                sb.Append(newLineIndentation).Append(indentation);
                sb.Append(propertiesEndTag);
            }
            else {
                sb.Append(propertiesStartTag);
                for(int i = 0; i < nameCount; i++) {
                    FormatProperty(context.GetPropertyName(i), context.GetProperty(i), sb);
                }
                sb.Append(propertiesEndTag);
            }
            // End context element (</context>)
            if(xmlFormatOptions.IsIndentationEnabled) {
                sb.Append(newLineIndentation);
            }
            sb.Append(contextEndTag);
        }
        /// <summary>
        /// Writes one property as &lt;property name="..." type="string"&gt;value&lt;/property&gt;,
        /// three indents deep when indentation is on; the type is always string, and both name and
        /// value are escaped.
        /// </summary>
        private void FormatProperty(string propertyName, string propertyValue, System.Text.StringBuilder sb)
        {
            // Start property element (<property name="name" type="string">)
            if(xmlFormatOptions.IsIndentationEnabled) {
                sb.Append(newLineIndentation).Append(indentation).Append(indentation);
            }
            sb.Append(propertyStartTag).Append(nameAttribute).Append(Escape(propertyName)).Append(propertyTypeAttribute);
            sb.Append(stringTypeDescriptor).Append(START_TAG_END);
            // Property value
            sb.Append(Escape(propertyValue));
            // End property element (</property>)
            sb.Append(propertyEndTag);
        }
        #endregion

        #region Bookends
        /// <summary>
        /// Lets a writer wrap several formatted events in one list element, using the fragment
        /// built by Initialize or the EventListElementName setter.
        /// </summary>
        public override string GetEventListHeader()
        {
            return eventListStartTag;
        }
        public override string GetEventListFooter()
        {
            return eventListEndTag;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Replaces the five XML special characters with entities and returns null for null input,
        /// which StringBuilder.Append writes as nothing. The ampersand is replaced first so the
        /// &amp; of entities added later is not escaped again: a&lt;b becomes a&amp;lt;b, not
        /// a&amp;amp;lt;b. Each IndexOf check skips a Replace pass when that character is absent.
        /// </summary>
        private static string Escape(string s)
        {
            if (s == null)
            {
                return null;
            }

            if (s.IndexOf(AMPERSAND_CHAR) >= 0)
            {
                s = s.Replace(AMPERSAND, AMPERSAND_ESCAPE);
            }
            if (s.IndexOf(APOSTROPHE_CHAR) >= 0)
            {
                s = s.Replace(APOSTROPHE, APOSTROPHE_ESCAPE);
            }
            if (s.IndexOf(LESS_THAN_CHAR) >= 0)
            {
                s = s.Replace(LESS_THAN, LESS_THAN_ESCAPE);
            }
            if (s.IndexOf(GREATER_THAN_CHAR) >= 0)
            {
                s = s.Replace(GREATER_THAN, GREATER_THAN_ESCAPE);
            }
            if (s.IndexOf(QUOTE_CHAR) >= 0)
            {
                s = s.Replace(QUOTE, QUOTE_ESCAPE);
            }
            return s;
        }
        /// <summary>
        /// Trims the name, throws ArgumentNullException for null and ArgumentException for an empty
        /// result, turns hyphens and underscores into spaces, then throws on any character other
        /// than a space or an ASCII letter. For example " thread-id " gives "thread id", while
        /// "level2" throws on the 2.
        /// </summary>
        private static string ValidateXMLName(string name)
        {
            if (name == null)
            {
                throw new System.ArgumentNullException();
            }
            // Remove trailing/leading spaces
            name = name.Trim();
            // Check if name is valid
            if (name.Equals(BLANK_STRING))
            {
                throw new System.ArgumentException("The name must contain characters");
            }
            // Replace hyphens and underscore characters with spaces
            name = name.Replace(HYPHEN, SPACE);
            name = name.Replace(UNDERSCORE, SPACE);
            for (int i = 0; i < name.Length; i++) {
                // Check for invalid characters
                if (VALID_XML_NAME_CHARACTERS.IndexOf(name[i]) < 0)
                {
                    throw new System.ArgumentException("Character " + name[i] + " not allowed");
                }
            }
            return name;
        }
        #endregion
    }
}
