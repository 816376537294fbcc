#region Using directive

using System;

#endregion

namespace TalraRel.UnitTest.UTFramework
{
	/// <summary>
	/// Holds the common string used in the UTFramework Assemby for serializing 
	/// and deserializing the Unit Testing of a given Assembly.
	/// </summary>
	public class XmlConstatnts
	{
		#region Xml Definitions

		//
		//
		//
		// XML Assembly element  - description of  Assembly class
		//
		//
		//
		public const string XML_ASSEMBLY = "Assembly";

		//
		//
		//
		// XML type element  - description of Framework assembly type class
		//
		public const string XML_TYPE = "Type";

		//
		//
		//
		// XML methods element  - description of Emulated methods class
		//
		//
		public const string XML_METHODS = "Methods";

		//
		//
		//
		// XML method element  - description of Emulated method class
		//
		public const string XML_METHOD = "Method";

		//
		//
		//
		// Name attribute 
		//
		public const string XML_NAME_ATT = "Name";

		//
		//
		// Namespace attribute
		//
		public const string XML_NAMESPACE_ATT = "Namespace";

		//
		//
		// FullName attribute
		//
		public const string XML_FULL_NAME_ATT = "FullName";

		//
		//
		// Title attribute
		//
		public const string XML_TITLE_ATT = "Title";

		//
		//
		// TextColor attribute
		//
		public const string XML_TEXT_COLOR_ATT = "TextColor";

		//
		//
		// Enable attribute
		//
		public const string XML_ENABLE_ATT = "Enable";

		//
		//
		// IsStatic attribute
		//
		public const string XML_METHOD_IS_STATIC_ATT = "IsStatic";

		//
		//
		// Comment attribute
		//
		public const string XML_COMMENT_ATT = "Comment";

		//
		//
		// ExpectedResult attribute
		//
		public const string XML_EXPECTED_RESULT_ATT = "ExpectedResult";

		//
		//
		// ExpectedException attribute
		//
		public const string XML_EXPECTED_EXCEPTION_ATT = "ExpectedException";

		//
		//
		// The element in the xml file that correlate the custom.exe (former - simulator)
		// currnet path. 
		//
		public const string XML_CUSTOM = "Custom";

		#endregion
	}
}
