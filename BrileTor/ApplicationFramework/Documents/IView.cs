using System;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// A common denominator of UserControl/Form that contains a Document
	/// </summary>
	public interface IView
	{

		/// <summary>
		/// Determines the document viewed by the IView
		/// </summary>
		Document Document
		{
			// Setting this changes the viewed document; view-only changes such as zoom are
			// reported through ViewChanged instead.
			get;
			set;
		}

		/// <summary>
		/// Event raised when the view itself has changed, but not the
		/// document. Example: Zoom property, SelectedImagePart property have been modified
		/// </summary>
		event EventHandler ViewChanged;
	}
}
