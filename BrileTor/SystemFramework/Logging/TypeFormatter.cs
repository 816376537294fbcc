namespace BrileTor.SystemFramework.Logging
{
	/// <summary>
	/// Formats the data values of one type for a <see cref="DataFormatter"/>. The text it returns
	/// is escaped by the data formatter unless IsPassThroughRequested is true.
	/// </summary>
	public abstract class TypeFormatter
	{
		private DataFormatter dataFormatter;

		public abstract System.Type SupportedType { get; }

		/// <summary>Type name written in the XML data formatter's type attribute.</summary>
		public virtual string SupportedTypeDescriptor
		{
			get { return SupportedType.FullName; }
		}

		public virtual bool IsPassThroughRequested
		{
			get { return false; }
		}

		/// <summary>The data formatter this type formatter was added to.</summary>
		public DataFormatter DataFormatter
		{
			get { return dataFormatter; }
			set { dataFormatter = value; }
		}

		public abstract string Format(object data);

		public abstract TypeFormatter Copy();
	}
}
