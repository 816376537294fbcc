/*
 * Renders an object graph as indented tree text. Scalars become one-line literals, while arrays,
 * dictionaries and other enumerables open a branch marked <L> or <M> whose children follow on
 * their own lines, joined by '|' and closed by '+' on the last child. The recursive Format walks
 * the data, and FormatPrefix redraws the connector columns from a shared stack of StackNode
 * entries, one per open branch. Dictionary entries print as (key, value), and FormatDictionaryKey
 * reports each key's width so that nested branches line up under it.
 */
using BrileTor.SystemFramework.Logging.Common;
using System;
using System.Collections;
using System.Text;
namespace BrileTor.SystemFramework.Logging.DataFormatters{public sealed class TreeDataFormatter : DataFormatter {const string TIMESTAMP_FORMAT
="yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffzzz"; const string LIST_MARKER="<L>"; const string MAP_MARKER="<M>"; const char VERTICAL_LINK_CHAR
='|'; const char VERTICAL_LINK_PASSTHROUGH_CHAR='|'; const char HORIZONTAL_LINK_CHAR
='-'; const char TERMINATOR_CHAR='+'; const string QUOTE=@"""";
const string APOSTROPHE="'"; const string BLANK_STRING="";
const string DT="DT"; const string ELLIPSIS="..."; const string ELEMENT_SEPARATOR
=", "; const string PAD="  "; const string NULL_VALUE
="NULL"; const string BACKSLASH=@"\"; const string BACKSLASH_ESCAPE
=@"\\"; const string APOSTROPHE_ESCAPE=@"\'"; const string QUOTE_ESCAPE
=@"\"""; const string NEW_LINE_ESCAPE="\\n"; const char SPACE_CHAR
=' '; const char QUOTE_CHAR='"'; const char APOSTROPHE_CHAR='\'';
const char COMMA_CHAR=','; const char NEW_LINE_CHAR='\n'; const char COLON_CHAR
=':'; const char HYPHEN_CHAR='-'; const char PERIOD_CHAR='.';
/// <summary>
/// P, DT, H, M and S frame a TimeSpan as an ISO 8601 style duration: 1 day, 2 hours, 3 minutes and
/// 4 seconds prints 'P1DT2H3M4S', and a millisecond part is added only when it is above zero.
/// </summary>
const char T_CHAR='T'; const char P_CHAR='P'; const char H_CHAR
='H'; const char M_CHAR='M'; const char S_CHAR='S';
const char BACKSLASH_CHAR='\\'; const char OPEN_BRACKET_CHAR
='['; const char CLOSE_BRACKET_CHAR=']'; const char OPEN_PARENTHESIS_CHAR
='('; const char CLOSE_PARENTHESIS_CHAR=')';
/// <summary>
/// Lookup tables from Constants, indexed by year, by month, day, hour, minute or second, and by
/// millisecond. The default date path appends these, and a year past the end of yearStrings is
/// appended as a plain number instead.
/// </summary>
static string[] yearStrings;static
string[] dateStrings;static string[] millisecondStrings;static
string NEW_LINE_VALUE;static string NEW_LINE; static string[] padding;
static TreeDataFormatter(){ yearStrings=Constants.YearStrings; dateStrings
=Constants.DateStrings; millisecondStrings=Constants.MillisecondStrings;
// NEW_LINE ("\r\n") ends each output line, while NEW_LINE_VALUE is the lone "\n" that the escaping
// methods replace.
NEW_LINE_VALUE=NEW_LINE_CHAR.ToString(); NEW_LINE=new string(new char[] {'\r'
, NEW_LINE_CHAR }); padding=new string[31]; padding[0]=BLANK_STRING;
for (int i=1;i<padding.Length;i++){padding[i]=BLANK_STRING.PadLeft(i,SPACE_CHAR); }
} int leftMarginWidth=0; string prefix=null; string suffix=null;
public TreeDataFormatter():base(){m_dateTimeFormat=TIMESTAMP_FORMAT; }
public string Prefix{get{return prefix;}set{prefix=value;} }
public string Suffix{get{return suffix;}set{suffix=value;} }
/// <summary>
/// Clamped to 0..30 so padding[leftMarginWidth] is always a valid index: 50 becomes 30 and -3
/// becomes 0.
/// </summary>
public int LeftMarginWidth{get{return leftMarginWidth;}set{leftMarginWidth
=Math.Min(padding.Length - 1,Math.Max(0,value)); } } public override
DataFormatter Copy(){TreeDataFormatter copy=new TreeDataFormatter();
foreach(TypeFormatter tf in TypeFormatters){copy.AddTypeFormatter(tf.Copy());
}copy.m_dateTimeFormat=m_dateTimeFormat; copy.m_decimalFormat=m_decimalFormat;
copy.m_doubleFormat=m_doubleFormat; copy.m_falseValue
=m_falseValue; copy.m_floatFormat=m_floatFormat; copy.m_integerFormat
=m_integerFormat; copy.m_isKeySortingEnabled=m_isKeySortingEnabled;
copy.m_isListSortingEnabled=m_isListSortingEnabled; copy.leftMarginWidth
=leftMarginWidth; copy.m_longFormat=m_longFormat; copy.m_trueValue
=m_trueValue; copy.prefix=prefix; copy.suffix=suffix; return
copy; } public override string Format(object o){StringBuilder
sb=new StringBuilder(128); Format(o,sb); return sb.ToString();
} public override void Format(object o,StringBuilder sb){if
(o==null){return; }ArrayList stack=new ArrayList(MaximumDepth+2);
// A null root appends nothing, unlike nested nulls, which print NULL. The empty stack marks the
// top level, where Format writes the left margin instead of connectors.
Format(o,sb,stack,false,false); } int FormatPrefix(StringBuilder
sb,ArrayList stack,bool isTerminator){int oldPosition=0;for(
int i=0;i<stack.Count;i++){StackNode node=stack[i] as StackNode;
// Gaps wider than the 30 cached spaces are built here; PadLeft(count) yields exactly count spaces.
int position=node.Position; int count=position-oldPosition; string
pad;if(count>padding.Length - 1){pad=PAD.PadLeft(count); }else{pad
=padding[count]; }sb.Append(pad);if(i<stack.Count - 1){if(node.IsAtEnd
){sb.Append(SPACE_CHAR); }else{sb.Append(VERTICAL_LINK_CHAR);
}}else if(isTerminator){sb.Append(TERMINATOR_CHAR); }else{sb.Append(VERTICAL_LINK_CHAR
); }oldPosition=position+1; }return oldPosition; } void
Format(object data,StringBuilder sb,ArrayList stack,bool isTerminator,bool
isDictionaryValue){int oldPosition=-1;if(stack.Count==0){sb.Append(padding[leftMarginWidth]
); oldPosition=leftMarginWidth; }else if(!isDictionaryValue
){oldPosition=FormatPrefix(sb,stack,isTerminator); }if(stack.Count>MaximumDepth
){sb.Append(SPACE_CHAR).Append(ELLIPSIS); return; }if
(data==null){sb.Append(SPACE_CHAR).Append(NULL_VALUE); return
; }Type dataType=data.GetType();if(dataType.IsPrimitive){if
(stack.Count>0 && !isDictionaryValue){sb.Append(SPACE_CHAR); }
// Numbers use their configured format string when set and ToString otherwise. Int16, UInt16,
// UInt32, Byte and SByte share m_integerFormat, and UInt64 shares m_longFormat. Dictionary values
// get no leading space because the key's ", " already precedes them.
if(dataType.Equals(BOOLEAN)){sb.Append((bool)data?m_trueValue:m_falseValue
); return; }if(dataType.Equals(INT32)){string fmt=m_integerFormat;
if(fmt!=null){sb.Append(((int)data).ToString(fmt));} else
{sb.Append(data.ToString()); } return; }if(dataType.Equals(INT64
)){string fmt=m_longFormat; if(fmt!=null){sb.Append(((long)data).ToString(fmt)
); }else{sb.Append(data.ToString()); } return; }if
(dataType.Equals(SINGLE)){string fmt=m_floatFormat; if
(fmt!=null){sb.Append(((float)data).ToString(fmt)); } else
{sb.Append(data.ToString()); } return; }if(dataType.Equals(DOUBLE
)){string fmt=m_doubleFormat; if(fmt!=null){sb.Append(((double)data).ToString(fmt)
); }else{sb.Append(data.ToString()); } return; }if
(dataType.Equals(INT16)){string fmt=m_integerFormat; if
(fmt!=null){sb.Append(((Int16)data).ToString(fmt)); } else
{sb.Append(data.ToString()); } return; }if(dataType.Equals(UINT16
)){string fmt=m_integerFormat; if(fmt!=null){sb.Append(((UInt16)data).ToString(fmt)
); }else{sb.Append(data.ToString()); } return; }if
(dataType.Equals(UINT32)){string fmt=m_integerFormat; if
(fmt!=null){sb.Append(((UInt32)data).ToString(fmt)); } else
{sb.Append(data.ToString()); } return; }if(dataType.Equals(UINT64
)){string fmt=m_longFormat; if(fmt!=null){sb.Append(((UInt64)data).ToString(fmt)
); }else{sb.Append(data.ToString()); } return; }if
(dataType.Equals(BYTE)){string fmt=m_integerFormat; if
(fmt!=null){sb.Append(((byte)data).ToString(fmt)); } else
{sb.Append(data.ToString()); } return; }if(dataType.Equals(SBYTE
)){string fmt=m_integerFormat; if(fmt!=null){sb.Append(((sbyte)data).ToString(fmt)
); }else{sb.Append(data.ToString()); } return; }if
(dataType.Equals(CHAR)){sb.Append(QUOTE_CHAR).Append(EscapeString(data.ToString()
)).Append(QUOTE_CHAR); return; }}else {if(dataType.Equals(STRING
)){if(stack.Count>0 && !isDictionaryValue){sb.Append(SPACE_CHAR); }
// EscapeString turns a backslash into \\, a double quote into \" and a newline into \n. It
// replaces backslashes first so the added ones are not doubled. EscapeDateTime does the same, but
// for apostrophes instead of quotes, since dates are wrapped in apostrophes.
sb.Append(QUOTE_CHAR).Append(EscapeString((string)data)).Append(QUOTE_CHAR
); return; }if(dataType.Equals(DATE_TIME)){if(stack.Count>0
&& !isDictionaryValue){sb.Append(SPACE_CHAR); }sb.Append(APOSTROPHE_CHAR
); string fmt=m_dateTimeFormat; if(fmt!=null){sb.Append(EscapeDateTime(((DateTime)data).ToString(fmt))
);}else{DateTime val=(DateTime)data; int year=val.Year; if(year
<yearStrings.Length){sb.Append(yearStrings[year]).Append(HYPHEN_CHAR); }else
{sb.Append(year).Append(HYPHEN_CHAR); }
// Without a format string, the date is assembled from the lookup tables as year-month-day
// hour:minute:second.millisecond, followed by the text GetLocalTimeZone returns.
sb.Append(dateStrings[val.Month]).Append(HYPHEN_CHAR); sb.Append(dateStrings[val.Day]
).Append(SPACE_CHAR); sb.Append(dateStrings[val.Hour]).Append(COLON_CHAR); sb.Append(dateStrings[val.Minute]
).Append(COLON_CHAR); sb.Append(dateStrings[val.Second]).Append(PERIOD_CHAR); sb.Append(millisecondStrings[val.Millisecond]
); sb.Append(GetLocalTimeZone(val.Month,val.Day)); }sb.Append(APOSTROPHE_CHAR
); return; }if(dataType.Equals(DECIMAL)){if(stack.Count>0
&& !isDictionaryValue){sb.Append(SPACE_CHAR); }string fmt
=m_decimalFormat; if(fmt!=null){sb.Append(((decimal)data).ToString(fmt)
); }else{sb.Append(data.ToString()); } return; }if
(dataType.Equals(TIMESPAN)){if(stack.Count>0 && !isDictionaryValue
){sb.Append(SPACE_CHAR); }sb.Append(APOSTROPHE_CHAR); TimeSpan
ts=(TimeSpan)data; sb.Append(P_CHAR); sb.Append(ts.Days).Append(DT); sb.Append(ts.Hours
).Append(H_CHAR); sb.Append(ts.Minutes).Append(M_CHAR); sb.Append(ts.Seconds
); if(ts.Milliseconds>0){sb.Append(PERIOD_CHAR).Append(millisecondStrings[ts.Milliseconds]
); }sb.Append(S_CHAR); sb.Append(APOSTROPHE_CHAR); return
; }if(dataType.IsArray){if(!isDictionaryValue){if(stack.Count
>0){sb.Append(HYPHEN_CHAR).Append(LIST_MARKER).Append(NEW_LINE); stack.Add(new StackNode(oldPosition+2,
false)); }else{sb.Append(LIST_MARKER).Append(NEW_LINE); stack.Add(new StackNode(oldPosition+1,
false)); } }StackNode node=stack[stack.Count-1] as StackNode;
// Unless this is a dictionary value, the marker has just been written and a node pushed at the
// column of its 'L'. At the root that is oldPosition+1 for "<L>". After a prefix it is
// oldPosition+2 for "-<L>", because the prefix returns the column after its connector. For a
// dictionary value, the dictionary code supplies the node and marker, so this branch neither
// pushes nor pops.
Array a=(Array)data;if(m_isListSortingEnabled){object[] elements
=Sort(a); if(elements.Length>0){if(elements.Length==1){node.IsAtEnd
=true;Format(elements[0],sb,stack,true,false);}else {Format(elements[0],sb,stack,false,false);
for(int i=1;i<elements.Length - 1;i++){sb.Append(NEW_LINE);Format(elements[i],sb,stack,false,false);
}node.IsAtEnd=true;sb.Append(NEW_LINE);Format(elements[elements.Length
- 1],sb,stack,true,false);}} } else {if(a.Length>0){if
(a.Length==1){Format(a.GetValue(0),sb,stack,true,false);} else
{Format(a.GetValue(0),sb,stack,false,false); for(int i=1;i<a.Length
- 1;i++){sb.Append(NEW_LINE);Format(a.GetValue(i),sb,stack,false,false);
}node.IsAtEnd=true;sb.Append(NEW_LINE);Format(a.GetValue(a.Length-1),sb,stack,true,false);
}}}if(!isDictionaryValue){stack.RemoveAt(stack.Count-1); }
return; }if(data is IDictionary){if(!isDictionaryValue){if(stack.Count>0
){sb.Append(HYPHEN_CHAR).Append(MAP_MARKER).Append(NEW_LINE); stack.Add(new StackNode(oldPosition+2,
false)); }else{sb.Append(MAP_MARKER).Append(NEW_LINE); stack.Add(new StackNode(oldPosition+1,
false)); } }IDictionary d=(IDictionary)data;object[] keys;if
(m_isKeySortingEnabled){keys=SortKeys(d);}else {keys=GetKeys(d);
}StackNode node=stack[stack.Count - 1] as StackNode;for(int i=0;i<keys.Length;i++) {
// Entries after the first start on a new line. A string value is tested before IEnumerable because
// a string is enumerable. A nested collection writes its marker and ')' on the key line, then
// pushes a node at the computed column. It recurses as a dictionary value so that no second marker
// or prefix is written, and the node is popped afterwards.
object key=keys[i];object v=d[key];if(i>0){sb.Append(NEW_LINE);
}bool isAtEnd=i==keys.Length - 1;node.IsAtEnd=isAtEnd;oldPosition=FormatPrefix(sb,stack,isAtEnd);
// oldPosition becomes the column of the value's second character. The line holds " (" (2), the key
// (indentCount) and ", " (2), so the value starts at oldPosition+4+indentCount, and +5 lands on
// the 'L' or 'M' of its marker. For the key "a" (3 characters with quotes) after a prefix
// returning 5, the marker starts at column 12 and the nested node sits at 13.
sb.Append(SPACE_CHAR).Append(OPEN_PARENTHESIS_CHAR);int indentCount=FormatDictionaryKey(key,
sb);sb.Append(COMMA_CHAR).Append(SPACE_CHAR);oldPosition+=indentCount+5;if
(v is string){Format(v,sb,stack,isAtEnd,true);sb.Append(CLOSE_PARENTHESIS_CHAR
);}else if(v is Array){sb.Append(LIST_MARKER).Append(CLOSE_PARENTHESIS_CHAR).Append(NEW_LINE
); stack.Add(new StackNode(oldPosition,false));Format(v,sb,stack,isAtEnd,true); stack.RemoveAt(stack.Count
-1);}else if(v is IDictionary){sb.Append(MAP_MARKER).Append(CLOSE_PARENTHESIS_CHAR).Append(NEW_LINE
); stack.Add(new StackNode(oldPosition,false));Format(v,sb,stack,isAtEnd,true); stack.RemoveAt(stack.Count
-1);}else if(v is IEnumerable){sb.Append(LIST_MARKER).Append(CLOSE_PARENTHESIS_CHAR).Append(NEW_LINE
); stack.Add(new StackNode(oldPosition,false));Format(v,sb,stack,isAtEnd,true); stack.RemoveAt(stack.Count
-1);}else {Format(v,sb,stack,isAtEnd,true);sb.Append(CLOSE_PARENTHESIS_CHAR);}}if
(!isDictionaryValue){stack.RemoveAt(stack.Count-1); }return
; }if(data is IEnumerable){if(!isDictionaryValue){if(stack.Count>0
){sb.Append(HYPHEN_CHAR).Append(LIST_MARKER).Append(NEW_LINE); stack.Add(new StackNode(oldPosition+2,
false)); }else{sb.Append(LIST_MARKER).Append(NEW_LINE); stack.Add(new StackNode(oldPosition+1,
false)); } }StackNode node=stack[stack.Count - 1] as StackNode;
// Any remaining IEnumerable is laid out like an array once Sort or GetElements has turned it into
// an array.
object[] elements;if(m_isListSortingEnabled){elements=Sort(
(IEnumerable)data);}else {elements=GetElements((IEnumerable)data);}if
(elements.Length>0){if(elements.Length==1){node.IsAtEnd=true;
Format(elements[0],sb,stack,true,false);}else {Format(elements[0],sb,stack,false,false);
for(int i=1;i<elements.Length - 1;i++){sb.Append(NEW_LINE);Format(elements[i],sb,stack,false,false);
}sb.Append(NEW_LINE);node.IsAtEnd=true;Format(elements[elements.Length
- 1],sb,stack,true,false);}}if(!isDictionaryValue){stack.RemoveAt(stack.Count
- 1); }return; }if(stack.Count>0 && !isDictionaryValue){sb.Append(SPACE_CHAR);
}TypeFormatter tf=GetTypeFormatter(dataType);if(tf!=null){
if(tf.IsPassThroughRequested){sb.Append(tf.Format(data)); }
else {sb.Append(QUOTE_CHAR).Append(EscapeString(tf.Format(data))).Append(QUOTE_CHAR
); }return; }sb.Append(QUOTE_CHAR).Append(EscapeString(data.ToString()
)).Append(QUOTE_CHAR); }} int FormatDictionaryKey(object data,StringBuilder
sb){if(data==null){sb.Append(NULL_VALUE);return NULL_VALUE.Length;
}Type dataType=data.GetType();if(dataType.IsPrimitive){string
val;if(dataType.Equals(BOOLEAN)){val=(bool)data?m_trueValue:m_falseValue;sb.Append(val);
// FormatDictionaryKey writes a key inline, following the value rules but with no prefix or
// spacing. It returns the number of characters written, which the dictionary code uses to align
// nested branches. A primitive type matched by none of these checks writes nothing and yields 0.
return val.Length;}if(dataType.Equals(INT32)){string fmt=m_integerFormat;
if(fmt!=null){val=((int)data).ToString(fmt);}else {val=data.ToString();
}sb.Append(val);return val.Length;}if(dataType.Equals(INT64
)){string fmt=m_longFormat;if(fmt!=null){val=((long)data).ToString(fmt);
}else{val=data.ToString();}sb.Append(val);return val.Length;
}if(dataType.Equals(SINGLE)){string fmt=m_floatFormat;if
(fmt!=null){val=((float)data).ToString(fmt);}else {val=data.ToString();
}sb.Append(val);return val.Length;}if(dataType.Equals(DOUBLE
)){string fmt=m_doubleFormat;if(fmt!=null){val=((double)data).ToString(fmt);
}else{val=data.ToString();}sb.Append(val);return val.Length;
}if(dataType.Equals(INT16)){string fmt=m_integerFormat;if
(fmt!=null){val=((Int16)data).ToString(fmt);}else {val=data.ToString();
}sb.Append(val);return val.Length;}if(dataType.Equals(UINT16
)){string fmt=m_integerFormat;if(fmt!=null){val=((UInt16)data).ToString(fmt);
}else{val=data.ToString();}sb.Append(val);return val.Length;
}if(dataType.Equals(UINT32)){string fmt=m_integerFormat;if
(fmt!=null){val=((UInt32)data).ToString(fmt);}else {val=data.ToString();
}sb.Append(val);return val.Length;}if(dataType.Equals(UINT64
)){string fmt=m_longFormat;if(fmt!=null){val=((UInt64)data).ToString(fmt);
}else{val=data.ToString();}sb.Append(val);return val.Length;
}if(dataType.Equals(BYTE)){string fmt=m_integerFormat;if
(fmt!=null){val=((byte)data).ToString(fmt);}else {val=data.ToString();
}sb.Append(val);return val.Length;}if(dataType.Equals(SBYTE
)){string fmt=m_integerFormat;if(fmt!=null){val=((sbyte)data).ToString(fmt);
}else{val=data.ToString();}sb.Append(val);return val.Length;
}if(dataType.Equals(CHAR)){val=QUOTE_CHAR+EscapeString(data.ToString()
)+QUOTE_CHAR;sb.Append(val);return val.Length;}return 0;
}if(dataType.Equals(STRING)){string val=QUOTE_CHAR+EscapeString(
(string)data)+QUOTE_CHAR;sb.Append(val);return val.Length;
}if(dataType.Equals(DATE_TIME)){StringBuilder sb1=new StringBuilder(35);
// Date and TimeSpan keys are built in a separate StringBuilder so their full length, apostrophes
// included, can be returned.
sb1.Append(APOSTROPHE_CHAR); string fmt=m_dateTimeFormat;if
(fmt!=null){sb1.Append(EscapeDateTime(((DateTime)data).ToString(fmt)));
}else{DateTime dt=(DateTime)data;int year=dt.Year;if(year<yearStrings.Length
){sb1.Append(yearStrings[year]).Append(HYPHEN_CHAR);}else {sb1.Append(year).Append(HYPHEN_CHAR);
}sb1.Append(dateStrings[dt.Month]).Append(HYPHEN_CHAR);
sb1.Append(dateStrings[dt.Day]).Append(SPACE_CHAR);sb1.Append(dateStrings[dt.Hour]).Append(COLON_CHAR);
sb1.Append(dateStrings[dt.Minute]).Append(COLON_CHAR);sb1.Append(dateStrings[dt.Second]).Append(PERIOD_CHAR);
sb1.Append(millisecondStrings[dt.Millisecond]);sb1.Append(GetLocalTimeZone(dt.Month,dt.Day));
}sb1.Append(APOSTROPHE_CHAR); string val=sb1.ToString();
sb.Append(val); return val.Length; } if(dataType.Equals(DECIMAL
)){string fmt=m_decimalFormat;string val; if(fmt!=null){val
=((decimal)data).ToString(fmt);}else{val=data.ToString();}
sb.Append(val); return val.Length; }if(dataType.Equals(TIMESPAN
)){StringBuilder sb1=new StringBuilder(25);sb1.Append(APOSTROPHE_CHAR
);TimeSpan ts=(TimeSpan)data;sb1.Append(P_CHAR);sb1.Append(ts.Days).Append(DT);
sb1.Append(ts.Hours).Append(H_CHAR);sb1.Append(ts.Minutes).Append(M_CHAR);
sb1.Append(ts.Seconds);if(ts.Milliseconds>0){sb1.Append(PERIOD_CHAR).Append(millisecondStrings[ts.Milliseconds]
);}sb1.Append(S_CHAR);sb1.Append(APOSTROPHE_CHAR);string val=sb1.ToString();
// A collection key is shown only by its marker, so its contents never appear and its width is 3.
sb.Append(val);return val.Length;}if(dataType.IsArray){sb.Append(LIST_MARKER);
return LIST_MARKER.Length;}if(data is IDictionary){sb.Append(MAP_MARKER);
return MAP_MARKER.Length;}if(data is IEnumerable){sb.Append(LIST_MARKER);
return LIST_MARKER.Length;}TypeFormatter tf=GetTypeFormatter(dataType);
if(tf!=null){string val=null;if(tf.IsPassThroughRequested){val
=tf.Format(data); }else {val=QUOTE_CHAR+tf.Format(data)+QUOTE_CHAR;
}sb.Append(val);return val.Length;}{string val=QUOTE_CHAR+EscapeString(
data.ToString())+QUOTE_CHAR;sb.Append(val);return val.Length;
}} static string EscapeDateTime(string s){if(s.IndexOf(BACKSLASH_CHAR
)>=0){s=s.Replace(BACKSLASH,BACKSLASH_ESCAPE);}if(s.IndexOf(APOSTROPHE_CHAR)>=0){s=s.Replace(APOSTROPHE,APOSTROPHE_ESCAPE);
}if(s.IndexOf(NEW_LINE_CHAR)>=0){s=s.Replace(NEW_LINE_VALUE,NEW_LINE_ESCAPE);
}return s; } static string EscapeString(string s){if(s==null
){return null; }if(s.IndexOf(BACKSLASH_CHAR)>=0){s=s.Replace(BACKSLASH,BACKSLASH_ESCAPE);
}if(s.IndexOf(QUOTE_CHAR)>=0){s=s.Replace(QUOTE,QUOTE_ESCAPE);
}if(s.IndexOf(NEW_LINE_CHAR)>=0){s=s.Replace(NEW_LINE_VALUE,NEW_LINE_ESCAPE);
}return s; } sealed class StackNode{int position;bool isAtEnd;
/// <summary>
/// StackNode records one open branch. Position is the column where its connector is drawn, and
/// IsAtEnd turns that connector into a space on deeper lines once the branch's last child is being
/// written.
/// </summary>
private StackNode(){} public StackNode(int position,bool
isAtEnd){this.position=position;this.isAtEnd=isAtEnd;}public
int Position{get{return position;}set{position=value;}}public
bool IsAtEnd{get{return isAtEnd;}set{isAtEnd=value;}}}}}
