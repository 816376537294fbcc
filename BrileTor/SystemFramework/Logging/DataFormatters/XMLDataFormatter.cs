/*
 * Renders any object graph as indented XML text in which every element carries a type attribute
 * naming the kind of value it holds. Format enters FormatData at depth 1 with the data tags, and
 * FormatData picks a branch by runtime type. Arrays, dictionaries and other enumerables recurse
 * into FormatData with value, key and entry tags. Everything else is written as escaped text, raw
 * XML, or the output of a registered type formatter. The tag strings and indentation are built
 * from a private copy of the XMLFormatOptions by Initialize, which both constructors and the
 * options setter run before any formatting.
 */
#region Using directives

using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Xml;

using BrileTor.SystemFramework.Logging;
using BrileTor.SystemFramework.Logging.Common;
using BrileTor.SystemFramework.Logging.Xml;

#endregion

/*! @file XMLDataFormatter.cs Source file that defines the XMLDataFormatter class. */

namespace BrileTor.SystemFramework.Logging.DataFormatters
{
	/// @brief Provides a facility for formatting data in a XML structure.
	/// 
	/// This class is used to handle a deep structure and convert the structure and any instances 
	/// of custom-types embedded within the structure into string representations.  This presentation 
	/// can then be used to print the data to the screen or to another output device, such as a file.
	/// The presentation is a XML structure.
	/// 
	/// @ingroup log4net_namespace
	/// @ingroup log4net_class
	public sealed class XMLDataFormatter : DataFormatter
	{
		#region Private member variables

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
		private const char QUOTE_CHAR = '\"';
		private const char SPACE_CHAR = ' ';
		private const char UNDERSCORE_CHAR = '_';

		/// <summary>
		/// Only a space and ASCII letters pass ValidateXMLName; digits and punctuation do not.
		/// </summary>
		private const string VALID_XML_NAME_CHARACTERS = " abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

		///<summary>String format for date/time values of the form {0:yyyy-MM-ddTHH:mm:ss.fffzzz}</summary>
		private const string TIMESTAMP_FORMAT = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffzzz";

		/// <summary>
		/// Closes the opening tag after the type attribute's value, for example turning &lt;data
		/// type="string into &lt;data type="string"&gt;.
		/// </summary>
		private const string START_TAG_END = "\">";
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

		#region Type Descriptors
		// List all the type descriptors supported
		//
		private const string nullTypeDescriptor = "null";
		private const string nullValue = "null";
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

		/// <summary>
		/// Indexed by a millisecond count when a TimeSpan has a non-zero fraction of a second.
		/// </summary>
		private static string[] millisecondStrings = Constants.MillisecondStrings;
		#endregion Type Descriptors

		/// <summary>
		/// These default names pass through the options' formatting in Initialize before they
		/// become tags.
		/// </summary>
		private string dataElementName = "data";
		private string typeAttributeName = "type";
		private string entryElementName = "entry";
		private string keyElementName = "key";
		private string valueElementName = "value";

		private string indentation = "   ";
		/// <summary>
		/// Initialize overwrites this value from the options' indentation width.
		/// </summary>
		private string newLineIndentation = NEW_LINE + "   ";

		private static string NEW_LINE = new string(new char[] {'\r', '\n'});

		/// <summary>
		/// Open tags that take a type attribute end with a space, not a '&gt;'. FormatData appends
		/// typeAttribute, a descriptor and START_TAG_END to complete them.
		/// </summary>
		private string dataStartTag;
		private string dataEndTag;

		private string valueStartTag;
		private string valueEndTag;

		/// <summary>
		/// The entry tag has no attribute, so entryStartTag is a complete tag ending in '&gt;'.
		/// </summary>
		private string entryStartTag;
		private string entryEndTag;

		private string keyStartTag;
		private string keyEndTag;

		private string typeAttribute;

		/// <summary>
		/// Holds a private copy, so later changes to the caller's options object do not reach this
		/// formatter until the setter is called again.
		/// </summary>
		XMLFormatOptions xmlFormatOptions;

		#endregion Private member variables

		#region Constructors

		public XMLDataFormatter(XMLFormatOptions options)
		{
			if (options == null)
			{
				throw new ArgumentNullException();
			}

			// Copying detaches the formatter from the caller's instance. Initialize must run
			// before Format, because every tag field is null until it does.
			xmlFormatOptions = options.Copy();
			m_dateTimeFormat = TIMESTAMP_FORMAT;
			Initialize();
		}

		public XMLDataFormatter()
		{
			xmlFormatOptions = new XMLFormatOptions();
			m_dateTimeFormat = TIMESTAMP_FORMAT;
			Initialize();
		}

		/// <summary>
		/// Rebuilds every cached tag and indentation string from xmlFormatOptions. It is called
		/// again whenever the options are replaced. A locked region may re-enter monitor, because
		/// .NET monitors are reentrant.
		/// </summary>
		private void Initialize()
		{
			lock (monitor)
			{
				XMLFormatOptions options = xmlFormatOptions;

				// PadLeft on the empty string yields exactly IndentationWidth spaces; a width of 3
				// gives "   ".
				indentation = BLANK_STRING.PadLeft(options.IndentationWidth);
				newLineIndentation = NEW_LINE + indentation;

				string dataElementNameForm = options.GetFormattedElementName(dataElementName);
				dataStartTag = LESS_THAN + dataElementNameForm + SPACE;
				dataEndTag = LESS_THAN + "/" + dataElementNameForm + GREATER_THAN;

				string entryElementNameForm = options.GetFormattedElementName(entryElementName);
				entryStartTag = LESS_THAN + entryElementNameForm + GREATER_THAN;
				entryEndTag = LESS_THAN + "/" + entryElementNameForm + GREATER_THAN;

				string keyElementNameForm = options.GetFormattedElementName(keyElementName);
				keyStartTag = LESS_THAN + keyElementNameForm + SPACE;
				keyEndTag = LESS_THAN + "/" + keyElementNameForm + GREATER_THAN;

				string valueElementNameForm = options.GetFormattedElementName(valueElementName);
				valueStartTag = LESS_THAN + valueElementNameForm + SPACE;
				valueEndTag = LESS_THAN + "/" + valueElementNameForm + GREATER_THAN;
                                
				// Ends with the opening quote, so appending a descriptor and START_TAG_END
				// produces type="...">.
				typeAttribute = options.GetFormattedAttributeName(typeAttributeName) + "=\"";
			}
		}

		public XMLFormatOptions XMLFormatOptions
		{
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException();
				}
				lock (monitor)
				{
					// Takes the lock before copying so that a concurrent setter cannot interleave
					// with the rebuild of the tag strings.
					xmlFormatOptions = value.Copy();
					Initialize();
				}
			}
		}
		#endregion Constructors

		/// <summary>
		/// Starts with a 128-character buffer, which the StringBuilder grows as needed.
		/// </summary>
		public override string Format(object o)
		{
			StringBuilder sb = new StringBuilder(128);
			Format(o, sb);
			return sb.ToString();
		}


		public override void Format(object o, StringBuilder sb)
		{
			FormatData(o, sb, 1, dataStartTag, dataEndTag);
		}

		/// <summary>
		/// Appends one element for data to sb. Its open tag is startTag completed with a type
		/// attribute, and its close tag is endTag. Depth drives indentation and is checked against
		/// MaximumDepth before any container is expanded.
		/// </summary>
		void FormatData(object data, StringBuilder sb, int depth, string startTag, string endTag)
		{
			// Indentation stuff
			if (xmlFormatOptions.IsIndentationEnabled)
			{
				// At depth d the element begins on a new line, preceded by d indentation units.
				// With width 3 and depth 2, that is a line break followed by 6 spaces.
				sb.Append(newLineIndentation);
				for (int i = 1; i < depth; i++)
				{
					sb.Append(indentation);
				}
			}

			// A null value produces an element of type null whose text is the word null. This
			// branch also covers null keys, values and array items.
			if (data == null)
			{
				sb.Append(startTag).Append(typeAttribute).Append(nullTypeDescriptor).Append(START_TAG_END);
				sb.Append(nullValue);
				sb.Append(endTag);
				return;
			}

			Type dataType = data.GetType();

			if (dataType == DataFormatter.STRING)
			{
				// We could use the 'as' operator for strings, but this is claimed to be faster than using 'as' operator.
				sb.Append(startTag).Append(typeAttribute).Append(stringTypeDescriptor).Append(START_TAG_END);
				sb.Append(Escape((string) data));
				sb.Append(endTag);
				return;
			}

			else if (dataType.IsPrimitive)
			{
				if (dataType == DataFormatter.BOOLEAN)
				{
					sb.Append(startTag).Append(typeAttribute).Append(booleanTypeDescriptor).Append(START_TAG_END);
					// The text comes from the base class's configured true and false strings, so
					// it may differ from the framework's True and False.
					sb.Append(Escape( ((bool) data)?m_trueValue:m_falseValue));
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.INT32)
				{
					sb.Append(startTag).Append(typeAttribute).Append(integerTypeDescriptor).Append(START_TAG_END);
					string format = m_integerFormat;
					if (format != null)
					{
						// A null format string falls back to ToString() below; otherwise the value
						// is formatted with the configured format, and the result is escaped in
						// either case.
						sb.Append(Escape(((int) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.INT64)
				{
					// Int64 shares the integer descriptor but uses m_longFormat instead of
					// m_integerFormat.
					sb.Append(startTag).Append(typeAttribute).Append(integerTypeDescriptor).Append(START_TAG_END);
					string format = m_longFormat;
					if (format != null)
					{
						sb.Append(Escape(((long) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.SINGLE)
				{
					sb.Append(startTag).Append(typeAttribute).Append(floatTypeDescriptor).Append(START_TAG_END);
					string format = m_floatFormat;
					if (format != null)
					{
						sb.Append(Escape(((float) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.DOUBLE)
				{
					sb.Append(startTag).Append(typeAttribute).Append(doubleTypeDescriptor).Append(START_TAG_END);
					string format = m_doubleFormat;
					if (format != null)
					{
						sb.Append(Escape(((double) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.INT16)
				{
					sb.Append(startTag).Append(typeAttribute).Append(integerTypeDescriptor).Append(START_TAG_END);
					string format = m_integerFormat;
					if (format != null)
					{
						sb.Append(Escape(((Int16) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.UINT16)
				{
					sb.Append(startTag).Append(typeAttribute).Append(integerTypeDescriptor).Append(START_TAG_END);
					string format = m_integerFormat;
					if (format != null)
					{
						sb.Append(Escape(((UInt16) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.UINT32)
				{
					sb.Append(startTag).Append(typeAttribute).Append(integerTypeDescriptor).Append(START_TAG_END);
					string format = m_integerFormat;
					if (format != null)
					{
						sb.Append(Escape(((UInt32) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.UINT64)
				{
					sb.Append(startTag).Append(typeAttribute).Append(integerTypeDescriptor).Append(START_TAG_END);
					string format = m_longFormat;
					if (format != null)
					{
						sb.Append(Escape(((UInt64) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.BYTE)
				{
					sb.Append(startTag).Append(typeAttribute).Append(integerTypeDescriptor).Append(START_TAG_END);
					string format = m_integerFormat;
					if (format != null)
					{
						sb.Append(Escape(((byte) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.SBYTE)
				{
					sb.Append(startTag).Append(typeAttribute).Append(integerTypeDescriptor).Append(START_TAG_END);
					string format = m_integerFormat;
					if (format != null)
					{
						sb.Append(Escape(((sbyte) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.CHAR)
				{
					// A single char is reported with the string descriptor and escaped like a
					// string.
					sb.Append(startTag).Append(typeAttribute).Append(stringTypeDescriptor).Append(START_TAG_END);
					sb.Append(Escape(data.ToString()));
					sb.Append(endTag);
					return;
				}
			}
			else
			{
				if (dataType == DataFormatter.DATE_TIME)
				{
					sb.Append(startTag).Append(typeAttribute).Append(dateTimeTypeDescriptor).Append(START_TAG_END);
					string format = m_dateTimeFormat;
					if (format != null)
					{
						// Unless a caller changes m_dateTimeFormat, this uses TIMESTAMP_FORMAT,
						// which the constructors assign.
						sb.Append(Escape(((DateTime) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.DECIMAL)
				{
					sb.Append(startTag).Append(typeAttribute).Append(decimalTypeDescriptor).Append(START_TAG_END);
					string format = m_decimalFormat;
					if (format != null)
					{
						sb.Append(Escape(((decimal) data).ToString(format)));
					}
					else
					{
						sb.Append(Escape(data.ToString()));
					}
					sb.Append(endTag);
					return;
				}
				else if (data is XmlDocument)
				{
					sb.Append(startTag).Append(typeAttribute).Append(xmlTypeDescriptor).Append(START_TAG_END);
					XmlDocument document = (XmlDocument) data;
					document.WriteContentTo(new XmlTextWriter(new StringWriter(sb)));
					sb.Append(endTag);
					return;
				}
				else if (data is XmlNode)
				{
					sb.Append(startTag).Append(typeAttribute).Append(xmlTypeDescriptor).Append(START_TAG_END);
					XmlNode node = (XmlNode) data;
					node.WriteTo(new XmlTextWriter(new StringWriter(sb)));
					sb.Append(endTag);
					return;
				}
				else if (dataType == DataFormatter.TIMESPAN)
				{
					// Written as an ISO 8601 style duration. A span of 1 day, 2 hours, 3 minutes
					// and 4 seconds becomes P1DT2H3M4S, and the fractional part is added only when
					// Milliseconds is positive.
					TimeSpan time = (TimeSpan) data;
					
					// format: PnDTnHnMn.nS

					sb.Append(startTag).Append(typeAttribute).Append(timespanTypeDescriptor).Append(START_TAG_END);

					sb.Append(P_CHAR);
					sb.Append(time.Days).Append(DT);
					sb.Append(time.Hours).Append(H_CHAR);
					sb.Append(time.Minutes).Append(M_CHAR);
					sb.Append(time.Seconds);
					if (time.Milliseconds > 0)
					{
						sb.Append(PERIOD_CHAR).Append(millisecondStrings[time.Milliseconds]);
					}
					sb.Append(S_CHAR);
					
					sb.Append(endTag);
					return;
				}
				else if (dataType.IsArray)
				{
					if (depth < MaximumDepth)
					{
						sb.Append(startTag).Append(typeAttribute).Append(listTypeDescriptor).Append(START_TAG_END);

						int newDepth = depth + 1;

						Array array = (Array) data;
						for (int i = 0; i < array.Length; i++)
						{
							// Every item becomes a value element one level deeper, including null
							// items.
							FormatData(array.GetValue(i), sb, newDepth, valueStartTag, valueEndTag);
						}

						// Indentation stuff
						if (xmlFormatOptions.IsIndentationEnabled)
						{
							sb.Append(newLineIndentation);
							// The closing tag is indented to the same depth as the opening tag, so
							// the list's children appear nested between them.
							for (int i = 1; i < depth; i++)
							{
								sb.Append(indentation);
							}
						}

						sb.Append(endTag);
						return;
					}
				}
				else if (data is IDictionary)
				{
					if (depth < MaximumDepth) 
					{
						sb.Append(startTag).Append(typeAttribute).Append(dictionaryTypeDescriptor).Append(START_TAG_END);
					
						int newDepth = depth + 2;
						
						IDictionary dict = (IDictionary) data;
						foreach (object key in dict.Keys)
						{
							// Indentation stuff
							if (xmlFormatOptions.IsIndentationEnabled)
							{
								sb.Append(newLineIndentation);
								// This loop starts at 0 instead of 1, which adds one more unit
								// than the map's own indentation and places the entry at depth+1.
								for (int i = 0; i < depth; i++)
								{
									sb.Append(indentation);
								}
							}

							sb.Append(entryStartTag);

							// The key and its value are written in that order, each through the
							// full FormatData dispatch, so keys may themselves be containers or
							// nulls.
							FormatData(key, sb, newDepth, keyStartTag, keyEndTag);
							FormatData(dict[key], sb, newDepth, valueStartTag, valueEndTag);

							// Indentation stuff
							if (xmlFormatOptions.IsIndentationEnabled)
							{
								sb.Append(newLineIndentation);
								for (int i = 0; i < depth; i++)
								{
									sb.Append(indentation);
								}
							}

							sb.Append(entryEndTag);
						}

						// Indentation stuff
						if (xmlFormatOptions.IsIndentationEnabled)
						{
							sb.Append(newLineIndentation);
							for (int i = 1; i < depth; i++)
							{
								sb.Append(indentation);
							}
						}

						sb.Append(endTag);
						return;
					}
				}
				else if (data is IEnumerable)
				{
					if (depth < MaximumDepth)
					{
						sb.Append(startTag).Append(typeAttribute).Append(listTypeDescriptor).Append(START_TAG_END);
						int newDepth = depth + 1;
						
						// Enumerated only once, so single-pass sequences are also formatted, with
						// each item becoming a value element.
						IEnumerator valuesEnumerator = ((IEnumerable)data).GetEnumerator();
						while (valuesEnumerator.MoveNext())
						{
							FormatData(valuesEnumerator.Current, sb, newDepth, valueStartTag, valueEndTag);
						}

						// Indentation stuff
						if (xmlFormatOptions.IsIndentationEnabled)
						{
							sb.Append(newLineIndentation);
							for (int i = 1; i < depth; i++)
							{
								sb.Append(indentation);
							}
						}

						sb.Append(endTag);
						return;
					}
				}
				else
				{
					// Looks up a type formatter registered for the exact runtime type; when none
					// is found, the default string handling below applies.
					TypeFormatter typeFormatter = GetTypeFormatter(dataType);
					if (typeFormatter != null)
					{
						sb.Append(startTag).Append(typeAttribute).Append(typeFormatter.SupportedTypeDescriptor).Append(START_TAG_END);
						// In pass-through mode the formatter's output is inserted unescaped, so it
						// must already be well-formed XML text.
						if (typeFormatter.IsPassThroughRequested)
						{
							sb.Append(typeFormatter.Format(data));
						}
						else
						{
							sb.Append(Escape(typeFormatter.Format(data)));
						}
						sb.Append(endTag);
						return;
					}

					// Default implementation
					sb.Append(startTag).Append(typeAttribute).Append(stringTypeDescriptor).Append(START_TAG_END);
					// Any type with no special handling is written as the escaped result of its
					// ToString().
					sb.Append(Escape(data.ToString()));
					sb.Append(endTag);
				}
			}
		}


		/// <summary>
		/// Returns null for null input, which StringBuilder.Append treats as appending nothing.
		/// Each Replace runs only when IndexOf finds the character, so strings with none of the
		/// five characters are returned unchanged.
		/// </summary>
		private static string Escape(string s)
		{
			if (s == null)
			{
				return null;
			}

			// Escape the ampersand first
			if (s.IndexOf(AMPERSAND_CHAR) >= 0)
			{
				// The ampersand must be replaced first. Otherwise the entities added afterwards
				// would be escaped again, turning < into &amp;lt; instead of &lt;.
				s = s.Replace(AMPERSAND, AMPERSAND_ESCAPE);
			}

			// For now, we escape apostrophe for the sake of consistency.
			// But it's not really necessary at this point.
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
				// Traced through all five steps, a<b & "c" becomes a&lt;b &amp; &quot;c&quot;.
				s = s.Replace(QUOTE, QUOTE_ESCAPE);
			}
			return s;
		}

		
		/// <summary>
		/// Checks a candidate name and normalizes it. It throws on null, on an empty result after
		/// trimming, or on any character other than an ASCII letter or a space.
		/// </summary>
		private static string ValidateXMLName(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException();
			}

			name = name.Trim();
			if (name.Equals(BLANK_STRING))
			{
				throw new ArgumentException("The name must contain characters");
			}

			// Hyphens and underscores become spaces before validation, so " my-name " returns "my
			// name".
			name = name.Replace(HYPHEN, SPACE);
			name = name.Replace(UNDERSCORE, SPACE);

			for (int i = 0; i < name.Length; i++)
			{
				if (VALID_XML_NAME_CHARACTERS.IndexOf(name[i]) < 0)
				{
					throw new ArgumentException("Character " + name[i] + " not allowed");
				}
			}

			return name;
		}


		#region Uncommented 2005-Sep-27
		public override DataFormatter Copy()
		{
			// The new instance first builds tags from default options, then the setter replaces
			// them with copied options and calls Initialize again.
			XMLDataFormatter copy = new XMLDataFormatter();

			XMLFormatOptions options = xmlFormatOptions.Copy();
			copy.XMLFormatOptions = options;

			TypeFormatter[] formatters = TypeFormatters;
			for (int i = 0; i < formatters.Length; i++)
			{
				// Each type formatter is copied individually, so the clone shares no formatter
				// instances with this one.
				copy.AddTypeFormatter(formatters[i].Copy());
			}

			// This assignment overrides the TIMESTAMP_FORMAT set by the constructor, and the lines
			// after it carry over the other number formats, the boolean strings and the sorting
			// flags.
			copy.m_dateTimeFormat = m_dateTimeFormat;
			copy.m_decimalFormat = m_decimalFormat;
			copy.m_doubleFormat = m_doubleFormat;
			copy.m_falseValue = m_falseValue;
			copy.m_floatFormat = m_floatFormat;
			copy.m_integerFormat = m_integerFormat;
			copy.m_isKeySortingEnabled = m_isKeySortingEnabled;
			copy.m_isListSortingEnabled = m_isListSortingEnabled;
			copy.m_longFormat = m_longFormat;
			copy.m_trueValue = m_trueValue;

			return copy;
		}
		#endregion
	}
}
