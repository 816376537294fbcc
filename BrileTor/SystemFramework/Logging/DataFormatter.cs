/*
 * Base class for formatters that turn arbitrary objects into text. It holds the settings they
 * share: boolean spellings, numeric and date format strings, sorting switches, a depth limit, an
 * encoding and a registry of per-type TypeFormatter objects. Subclasses supply Format and Copy,
 * and can use the protected type constants, sorting and key helpers. Each format setter first
 * formats sample values with the new pattern, so a pattern the framework rejects throws from the
 * setter rather than during later formatting. Setting one numeric format also fills related
 * formats that are still null.
 */
using System;
using System.Collections;
using System.Text;
using BrileTor.SystemFramework.Logging.Common;

namespace BrileTor.SystemFramework.Logging {

   public abstract class DataFormatter {

      /// <summary>
      /// Type handles resolved by name with Type.GetType, available to subclasses for comparing
      /// against an object's runtime type.
      /// </summary>
      static protected readonly Type STRING = Type.GetType("System.String");
      static protected readonly Type BOOLEAN = Type.GetType("System.Boolean");
      static protected readonly Type BYTE = Type.GetType("System.Byte");
      static protected readonly Type SBYTE = Type.GetType("System.SByte");
      static protected readonly Type INT16 = Type.GetType("System.Int16");
      static protected readonly Type UINT16 = Type.GetType("System.UInt16");
      static protected readonly Type INT32 = Type.GetType("System.Int32");
      static protected readonly Type UINT32 = Type.GetType("System.UInt32");
      static protected readonly Type INT64 = Type.GetType("System.Int64");
      static protected readonly Type UINT64 = Type.GetType("System.UInt64");
      static protected readonly Type CHAR = Type.GetType("System.Char");
      static protected readonly Type DOUBLE = Type.GetType("System.Double");
      static protected readonly Type SINGLE = Type.GetType("System.Single");
      static protected readonly Type DECIMAL = Type.GetType("System.Decimal");
      static protected readonly Type DATE_TIME = Type.GetType("System.DateTime");
      static protected readonly Type TIMESPAN = Type.GetType("System.TimeSpan");
      static protected readonly Type XML_DOCUMENT = Type.GetType("System.Xml.XmlDocument");

      /// <summary>
      /// Static, so every formatter instance shares these zone strings; GetLocalTimeZone returns
      /// one of them.
      /// </summary>
      static private string timeZone = Constants.ISO_8601_TIME_ZONE;
      static private string daylightSavingsTimeZone = Constants.ISO_8601_DAYLIGHT_SAVINGS_TIME_ZONE;

      private int maximumDepth = 20;

      private Encoding m_encoding = Encoding.UTF8;

      /// <summary>
      /// The registry is stored twice: an array in insertion order, scanned while small, and a
      /// Hashtable keyed by supported Type, used once there are more than 100 entries.
      /// AddTypeFormatter updates both under monitor.
      /// </summary>
      private int typeFormatterCount = 0;

      private TypeFormatter[] typeFormatters = new TypeFormatter[100];

      private Hashtable typeFormattersMap = new Hashtable(100);

      private const string DEFAULT_TRUE_VALUE = "true";

      private const string DEFAULT_FALSE_VALUE = "false";

      protected string m_trueValue = DEFAULT_TRUE_VALUE;

      protected string m_falseValue = DEFAULT_FALSE_VALUE;

      /// <summary>
      /// The date format starts as an empty string, while the numeric formats start as null.
      /// </summary>
      protected string m_dateTimeFormat = "";

      protected string m_decimalFormat = null;

      protected string m_doubleFormat = null;

      protected string m_floatFormat = null;

      protected string m_integerFormat = null;

      protected string m_longFormat = null;

      protected bool m_isKeySortingEnabled = false;

      protected bool m_isListSortingEnabled = false;

      /// <summary>
      /// Lock object guarding the numeric formats, the encoding and the type formatter registry.
      /// </summary>
      protected object monitor = new object();

      protected DataFormatter() {}

      public int MaximumDepth {
         get {return this.maximumDepth;}
         set {
            // Negative depths are clamped, so setting -5 stores 0.
            this.maximumDepth = Math.Max(0, value);
         }
      }

      public String TrueValue {
         get {return this.m_trueValue;}
         set {
            // Null restores the default spelling, so TrueValue never returns null.
            if (value == null) {
               this.m_trueValue = DEFAULT_TRUE_VALUE;
            } else {
               this.m_trueValue = value;
            }
         }
      }

      public String FalseValue {
         get {return this.m_falseValue;}
         set {
            if (value == null) {
               this.m_falseValue = DEFAULT_FALSE_VALUE;
            } else {
               this.m_falseValue = value;
            }
         }
      }

      public String DateTimeFormat {
         get {return this.m_dateTimeFormat;}
         set {
            // Formatting the current time with the pattern makes an unusable pattern throw before
            // anything is stored; null skips the test and is stored as is.
            if (value != null) {
               DateTime.Now.ToString(value);
            }
            this.m_dateTimeFormat = value;
         }
      }

      public String DecimalFormat {
         get {
            lock(this.monitor) {
               return this.m_decimalFormat;
            }
         }
         set {
            if (value != null) {
               // The sample decimal is 10000001 with scale 4, which is 1000.0001.
               Decimal t = new Decimal(10000001, 0, 0, false, 4);
               t.ToString(value);
            }
            lock(this.monitor) {
               this.m_decimalFormat = value;
               // Related formats are only seeded while they are still null and are never
               // overwritten. For example, DecimalFormat "0.00" with all formats null gives all
               // three "0.00"; a later DoubleFormat "0.0" changes only the double format. Setting
               // null clears only this format.
               if (this.m_decimalFormat != null) {
                  if (this.m_floatFormat == null) {
                     this.m_floatFormat = this.m_decimalFormat;
                  }
                  if (this.m_doubleFormat == null) {
                     this.m_doubleFormat = this.m_decimalFormat;
                  }
               }
            }
         }
      }

      public String DoubleFormat {
         get {
            lock(this.monitor) {
               return this.m_doubleFormat;
            }
         }
         set {
            if (value != null) {
               // All 96 bits set with scale 0 is the largest decimal; the second trial flips the
               // sign to test the smallest.
               Decimal t = new Decimal(-1, -1, -1, false, 0);
               t.ToString(value);
               t = new Decimal(-1, -1, -1, true, 0);
               t.ToString(value);
            }
            lock(this.monitor) {
               this.m_doubleFormat = value;
               if (this.m_doubleFormat != null) {
                  if (this.m_floatFormat == null) {
                     this.m_floatFormat = this.m_doubleFormat;
                  }
                  if (this.m_decimalFormat == null) {
                     this.m_decimalFormat = this.m_doubleFormat;
                  }
               }
            }
         }
      }

      public String FloatFormat {
         get {
            lock(this.monitor) {
               return this.m_floatFormat;
            }
         }
         set {
            if (value != null) {
               // Trial formatting at both float extremes before the pattern is stored.
               float t = float.MaxValue; // max
               t.ToString(value);
               t = float.MinValue; // min
               t.ToString(value);
            }
            lock(this.monitor) {
               this.m_floatFormat = value;
               if (this.m_floatFormat != null) {
                  if (this.m_doubleFormat == null) {
                     this.m_doubleFormat = this.m_floatFormat;
                  }
                  if (this.m_decimalFormat == null) {
                     this.m_decimalFormat = this.m_floatFormat;
                  }
               }
            }
         }
      }

      public String IntegerFormat {
         get {
            lock(this.monitor) {
               return this.m_integerFormat;
            }
         }
         set {
            if (value != null) {
               // The pattern is tried on the signed extremes, the unsigned maximum and zero.
               int tn = int.MaxValue;
               tn.ToString(value);
               tn = int.MinValue;
               tn.ToString(value);
               uint tp = uint.MaxValue;
               tp.ToString(value);
               tp = 0;
               tp.ToString(value);
            }
            lock(this.monitor) {
               this.m_integerFormat = value;
               // The integer format seeds only the long format, and only while it is null.
               if (this.m_integerFormat != null) {
                  if (this.m_longFormat == null) {
                     this.m_longFormat = this.m_integerFormat;
                  }
               }
            }
         }
      }

      public String LongFormat {
         get {
            lock(this.monitor) {
               return this.m_longFormat;
            }
         }
         set {
            if (value != null) {
               long tn = long.MaxValue;
               tn.ToString(value);
               tn = long.MinValue;
               tn.ToString(value);
               ulong tp = ulong.MaxValue;
               tp.ToString(value);
               tp = 0;
               tp.ToString(value);
            }
            lock(this.monitor) {
               this.m_longFormat = value;
               // Mirrors IntegerFormat: an unset integer format takes this pattern.
               if (this.m_longFormat != null) {
                  if (this.m_integerFormat == null) {
                     this.m_integerFormat = this.m_longFormat;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Registers one formatter per exact Type. It throws for a null formatter, a null
      /// SupportedType, or a type already registered. The duplicate check runs before the
      /// back-reference is set, so a rejected formatter is left untouched.
      /// </summary>
      public void AddTypeFormatter(TypeFormatter typeFormatter) {
         if (typeFormatter == null) {
            throw new ArgumentNullException();
         }
         Type supportedType = typeFormatter.SupportedType;
         if (supportedType == null) {
            throw new ArgumentException("No supported data type");
         }
         lock(this.monitor) {
            if (this.typeFormattersMap.ContainsKey(supportedType)) {
               throw new InvalidOperationException("Type " + supportedType.ToString() + " already has a supporting TypeFormatter");
            }
            typeFormatter.DataFormatter = this;
            this.typeFormattersMap.Add(supportedType, typeFormatter);
            // When the array is full its capacity doubles, so the 101st registration grows it from
            // 100 to 200 slots.
            if (this.typeFormatterCount == this.typeFormatters.Length) {
               TypeFormatter[] newFormatters = new TypeFormatter[this.typeFormatterCount * 2];
               Array.Copy(this.typeFormatters, 0, newFormatters, 0, this.typeFormatterCount);
               this.typeFormatters = newFormatters;
            }
            this.typeFormatters[this.typeFormatterCount++] = typeFormatter;
         }
      }

      /// <summary>
      /// Returns a new array trimmed to the registered count, so changing it does not alter the
      /// registry.
      /// </summary>
      public TypeFormatter[] TypeFormatters {
         get {
            lock(this.monitor) {
               TypeFormatter[] arrayType = new TypeFormatter[this.typeFormatterCount];
               Array.Copy(this.typeFormatters, 0, arrayType, 0, this.typeFormatterCount);
               return arrayType;
            }
         }
      }

      /// <summary>
      /// Lookup matches the Type exactly, so base classes and interfaces of dataType do not match;
      /// null means no formatter is registered. Up to 100 entries the array is scanned without
      /// taking the lock. Beyond that, the Hashtable is read under monitor.
      /// </summary>
      public TypeFormatter GetTypeFormatter(Type dataType) {
         if (this.typeFormatterCount <= 100) {
            for (int i = 0; i < this.typeFormatterCount; i++) {
               if (this.typeFormatters[i].SupportedType == dataType) {
                  return this.typeFormatters[i];
               }
            }
            return null;
         }
         lock(this.monitor) {
            return (TypeFormatter)this.typeFormattersMap[dataType];
         }
      }

      public Encoding Encoding {
         get {return this.m_encoding;}
         set {
            if (value == null) {
               throw new ArgumentNullException();
            }
            // UpdateEncoding decides whether the new encoding is accepted. On false the previous
            // encoding stays and ArgumentException is thrown.
            lock(this.monitor) {
               if (UpdateEncoding(value)) {
                  m_encoding = value;
               } else {
                  throw new ArgumentException("Invalid encoding");
               }
            }
         }
      }

      /// <summary>
      /// Hook for subclasses to react to or veto an encoding change; the base version accepts any
      /// encoding.
      /// </summary>
      protected virtual bool UpdateEncoding(Encoding _newEncoding) { return true; }

      public bool IsKeySortingEnabled{
         get {return this.m_isKeySortingEnabled;}
         set {this.m_isKeySortingEnabled = value;}
      }

      public bool IsListSortingEnabled{
         get {return this.m_isListSortingEnabled;}
         set {this.m_isListSortingEnabled = value;}
      }

      /// <summary>
      /// Write-only shortcut that sets key sorting and list sorting to the same value.
      /// </summary>
      public bool IsSortingEnabled{
         set {
            this.m_isKeySortingEnabled = value;
            this.m_isListSortingEnabled = value;
         }
      }

      /// <summary>
      /// Sorts a copy, so the caller's array is not reordered. If the elements cannot be compared
      /// with each other, the exception from Array.Sort is swallowed and the copy is still
      /// returned.
      /// </summary>
      protected static Object[] Sort(Array array) {
         Object[] results = new Object[array.Length];
         array.CopyTo(results, 0);
         try {
            Array.Sort(results);
         } catch {}
         return results;
      }

      /// <summary>
      /// Collects the sequence into an array, then sorts it with the same swallowed-failure rule as
      /// the array overload.
      /// </summary>
      protected static Object[] Sort(IEnumerable enumerable) {
         ArrayList arrayList = new ArrayList(50);
         IEnumerator enumerator = enumerable.GetEnumerator();
         while (enumerator.MoveNext()) {
            arrayList.Add(enumerator.Current);
         }
         Object[] results = new Object[arrayList.Count];
         arrayList.CopyTo(results);
         try {
            Array.Sort(results);
         } catch {}
         return results;
      }

      /// <summary>
      /// Same collection as Sort but without sorting, so enumeration order is kept.
      /// </summary>
      protected static Object[] GetElements(IEnumerable enumerable) {
         ArrayList arrayList = new ArrayList(50);
         IEnumerator enumerator = enumerable.GetEnumerator();
         while (enumerator.MoveNext()) {
            arrayList.Add(enumerator.Current);
         }
         Object[] results = new Object[arrayList.Count];
         arrayList.CopyTo(results);
         return results;
      }

      /// <summary>
      /// Copies the dictionary's keys and sorts them, ignoring comparison failures; an empty
      /// dictionary yields an empty array.
      /// </summary>
      protected Object[] SortKeys(IDictionary dictionary) {
         ArrayList arrayList = new ArrayList(dictionary.Count);
         IEnumerator enumerator = dictionary.Keys.GetEnumerator();
         while (enumerator.MoveNext()) {
            arrayList.Add(enumerator.Current);
         }
         Object[] results = new Object[arrayList.Count];
         arrayList.CopyTo(results);
         try {
            Array.Sort(results);
         } catch {}
         return results;
      }

      /// <summary>
      /// Unsorted counterpart of SortKeys that keeps the order in which the dictionary enumerates
      /// its keys.
      /// </summary>
      protected Object[] GetKeys(IDictionary dictionary) {
         ArrayList arrayList = new ArrayList(dictionary.Count);
         IEnumerator enumerator = dictionary.Keys.GetEnumerator();
         while (enumerator.MoveNext()) {
            arrayList.Add(enumerator.Current);
         }
         Object[] results = new Object[arrayList.Count];
         arrayList.CopyTo(results);
         return results;
      }

      /// <summary>
      /// The string-returning form produces a new string; the other appends the text to sb.
      /// </summary>
      public abstract String Format(Object o);

      public abstract void Format(Object o, StringBuilder sb);

      /// <summary>
      /// Subclasses return a new formatter instance of their own kind.
      /// </summary>
      public abstract DataFormatter Copy();

      /// <summary>
      /// Chooses the zone string from a fixed calendar rule. Daylight time runs from April 3
      /// through October 29; all other days, and months outside 1 to 12, get the standard zone. For
      /// example, (4, 2) gives the standard zone, (4, 3) gives daylight, and (10, 30) gives
      /// standard again.
      /// </summary>
      protected static string GetLocalTimeZone(int month, int day) {
         switch (month) {
            case 1: // January
            case 2: // February
            case 3: // March
               return timeZone;
            case 4: // April
               if (day > 2) {
                  return daylightSavingsTimeZone;
               } else {
                  return timeZone;
               }
            case 5: // May
            case 6: // June
            case 7: // July
            case 8: // August
            case 9: // September
               return daylightSavingsTimeZone;
            case 10: // October
               if (day < 30) {
                  return daylightSavingsTimeZone;
               } else {
                  return timeZone;
               }
            case 11: // November
            case 12: // December
               return timeZone;
         }
         return timeZone;
      }
   }

}
