namespace BrileTor.SystemFramework.Logging.Xml
{
	/// <summary>
	/// Layout options shared by the XML event and data formatters.
	/// </summary>
	public sealed class XMLFormatOptions
	{
		private int indentationWidth = 2;
		private bool isIndentationEnabled = false;
		private bool isVersionLineEnabled = false;

		public XMLFormatOptions()
		{
		}

		/// <summary>Number of spaces per indentation step.</summary>
		public int IndentationWidth
		{
			get { return indentationWidth; }
			set
			{
				if (value < 0)
				{
					throw new System.ArgumentOutOfRangeException();
				}
				indentationWidth = value;
			}
		}

		/// <summary>Whether elements go on their own, indented lines.</summary>
		public bool IsIndentationEnabled
		{
			get { return isIndentationEnabled; }
			set { isIndentationEnabled = value; }
		}

		/// <summary>Whether each event starts with the &lt;?xml ...?&gt; line.</summary>
		public bool IsVersionLineEnabled
		{
			get { return isVersionLineEnabled; }
			set { isVersionLineEnabled = value; }
		}

		/// <summary>The name written for an element; names are written as given.</summary>
		public string GetFormattedElementName(string name)
		{
			return name;
		}

		/// <summary>The name written for an attribute; names are written as given.</summary>
		public string GetFormattedAttributeName(string name)
		{
			return name;
		}

		public XMLFormatOptions Copy()
		{
			return (XMLFormatOptions) MemberwiseClone();
		}
	}
}
