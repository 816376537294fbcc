#region Using Directives

using System;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using System.Xml;

#endregion

namespace TalraRel.UnitTest.Attributes
{
	/// <summary>
	/// Summary description for Look.
	/// </summary>
	public class UTLookAttribute : Attribute
	{
		#region Private Data Members

		/// <summary>
		/// The event source must already be registered for WriteEntry to work. If it is not, the
		/// write throws and the message goes to Debug output.
		/// </summary>
		private const string EVENT_LOG_SOURCE = "TalraRel.UnitTest.Attribues";
		private const string COLOR_NOT_FOUND_EXC = "Assembly not found";

		private string m_title;

		#endregion

		#region Constructors

		/// <param name="title"></param>
		public UTLookAttribute(string title)
		{
			// A null title is kept as given. Deserialize passes an empty string when the Title
			// attribute is missing.
			m_title = title;
		}
		#endregion

		#region Methods 

		/// <param name="elm"></param>
		/// <returns></returns>
		public static UTLookAttribute Deserialize(XmlElement elm)
		{
			// GetAttribute returns an empty string for a missing attribute, so every field below
			// gets an empty string rather than null.
			string title = elm.GetAttribute("Title");
			UTLookAttribute itAtt = new UTLookAttribute(title);

			title = elm.GetAttribute("Comment");
			itAtt.Comment = title;

			title = elm.GetAttribute("TextColor");
			itAtt.TextColor = title;

			title = elm.GetAttribute("Enable");
			// Convert.ToBoolean throws FormatException for anything other than "true" or "false"
			// in any letter case, so a missing Enable attribute keeps the default value.
			if (title.Length > 0)
				itAtt.Enable = System.Convert.ToBoolean(title);

			return itAtt;
		}

		#endregion

		#region Property and field

		public string Comment = null;

		public bool Enable = true;

		/// <summary>
		/// Subclasses overwrite this in their constructors to give assembly, type and method titles
		/// their own default colours.
		/// </summary>
		protected Color _textColor = Color.ForestGreen;

		public string Title
		{
			get
			{
				return m_title;
			}
		}

		public string TextColor
		{
			get
			{
				return _textColor.Name;
			}
			set
			{
				try
				{
					// Color.FromName does not throw for an unknown name; it returns a colour with
					// that name and zero ARGB values, so the catch below is rarely reached and
					// Name echoes back the input string.
					_textColor = Color.FromName(value);
				}
				catch
				{
					//
					//
					// If the string value is not convertable to color 
					// type the default continue with debug assert 
					// note that in case of runtime this information
					// will be logged according to the event log
					//
					
					try
					{
						EventLog.WriteEntry(EVENT_LOG_SOURCE, COLOR_NOT_FOUND_EXC, EventLogEntryType.Error);
					}
					catch
					{
						Debug.WriteLine(COLOR_NOT_FOUND_EXC);
					}
				}
			}
		}

		#endregion
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public class UTAssemblyBehaviorAttribute : UTLookAttribute
	{
		/// <param name="title"></param>
		public UTAssemblyBehaviorAttribute(string title)
			: base(title)
		{
			_textColor = Color.BlueViolet;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class UTTypeBehaviorAttribute : UTLookAttribute
	{
		/// <param name="title"></param>
		public UTTypeBehaviorAttribute(string title)
			: base(title)
		{
			_textColor = Color.Blue;
		}
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public class UTMethodBehaviorAttribute : UTLookAttribute
	{
		/// <param name="title"></param>
		public UTMethodBehaviorAttribute(string title)
			: base(title)
		{
			_textColor = Color.Goldenrod;
		}

		/// <summary>
		/// These defaults mean a marked method is expected to succeed, and any exception type
		/// matches because the default is the System.Exception base class.
		/// </summary>
		public Types.Execution.EnmExpectedResult ExpectedResult = Types.Execution.EnmExpectedResult.eSuccess;

		public Type ExpectedException = typeof(System.Exception);
	}
}
