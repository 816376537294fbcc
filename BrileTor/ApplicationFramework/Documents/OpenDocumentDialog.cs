using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Dialog to enable selection of documents to open by user.
	/// </summary>
	/// <remarks>
	/// You can use this dialog to create a standard Open File dialog.
	/// </remarks>
	public class OpenDocumentDialog
	{
		private IList m_documents = null;

		/// <summary>
		/// Gets or sets the title for the Open dialog.
		/// </summary>
		public string Title
		{ 
			get { return m_dlg.Title; }
			set	{ m_dlg.Title = value; }
		}

		private FileDialog m_dlg = new OpenFileDialog();
		

		/// <summary>
		/// Performs post-show default actions.
		/// </summary>
		/// <param name="dialogResult">Dialog result we received from base class Show (...)</param>
		/// <param name="state">State we returned from PreShow</param>
		/// <returns>Final dialog result</returns>
		private DialogResult PostShowDialog(DialogResult dialogResult, object state)
		{
			// Documents stays empty on cancel, because m_documents is replaced only on OK.
			if(dialogResult == DialogResult.OK)
			{
				m_documents = new ArrayList();
				// Uses the same type set as PreShowDialog, so files are matched against the types
				// the filter offered.
				ICollection types  = m_documentsToOpen;
				if(types.Count == 0)
					types = DocumentManager.DocumentTypes;


				foreach(string fileName in m_dlg.FileNames)
				{
					Type selected = null;
					string ext = Path.GetExtension(fileName);
					// The first type, then the first attribute, whose extension matches
					// case-insensitively wins; files matching no type are skipped silently.
					foreach(Type type in types)
					{
						object[] attrs = type.GetCustomAttributes(typeof(MimeTypeAttribute), true);
						foreach(MimeTypeAttribute f in attrs)
						{
							foreach(string pattern in f.Extensions)
							{
								if(string.Compare(ext, pattern, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
								{
									selected = type;
									break;
								}
							}

							if(selected != null)
								break;
						}
						if(selected != null)
							break;
					}

					if(selected != null)
					{
						m_documents.Add(DocumentManager.Load(fileName, selected));
					}
				}
			}

			return dialogResult;
		}

		private TypeCollection m_documentsToOpen = new TypeCollection();

		/// <summary>
		/// Document types the user is expected to open.
		/// </summary>
		/// <remarks>
		/// This property returns a collection (TypeCollection) which you can modify. Use this collection to
		/// select a subset of document types to open.
		/// <para>
		/// If this collection is empty (default) then all document types exported by Document Manager are displayed.
		/// </para>
		/// </remarks>
		public TypeCollection DocumentsToOpen
		{
			get	{ return m_documentsToOpen; 	}
		}

		/// <summary>
		/// Documents the user selected to open.
		/// </summary>
		/// <remarks>
		/// This valid after user has selected nonempty collection (at least one document).
		/// </remarks>
		public IList Documents
		{	
			get 
			{ 
				// Before any OK result this returns a fresh empty array, not null.
				if(m_documents == null)
					return new Document[0]; 

				return m_documents;
			} 
		}

		/// <summary>
		/// Shows standard common dialog.
		/// </summary>
		/// <returns>Dialog result</returns>
		public DialogResult ShowDialog()
		{
			object preShowResult = PreShowDialog();
			return PostShowDialog(m_dlg.ShowDialog(), preShowResult);
		}

		/// <summary>
		/// Shows standard common dialog.
		/// </summary>
		/// <returns>Dialog result</returns>
		public DialogResult ShowDialog(IWin32Window owner)
		{
			object preShowResult = PreShowDialog();
			return PostShowDialog(m_dlg.ShowDialog(owner), preShowResult);
		}

		/// <summary>
		/// Builds the Filter as pairs "Name (*.a;*.b)|*.a;*.b", joined by "|"; e.g. extensions
		/// ".jpg" and ".jpeg" under "JPEG" give "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg". The returned
		/// list is passed to PostShowDialog but not read there.
		/// </summary>
		private object PreShowDialog()
		{
			ArrayList list = new ArrayList();

			ICollection types = m_documentsToOpen;

			if(types.Count == 0)
				types = DocumentManager.DocumentTypes;

			System.Text.StringBuilder filter = new System.Text.StringBuilder();
			// sep puts "|" only between entries, never before the first one.
			bool sep = false;

			foreach(Type type in types)
			{
				object[] attrs = type.GetCustomAttributes(typeof(MimeTypeAttribute), true);
				foreach(MimeTypeAttribute attr in attrs)
				{
					list.Add(new FilterEntry(type, attr));
										
					if(sep)
						filter.Append("|");

					sep = true;

					filter.Append(attr.Name);
					filter.Append(" (");

					bool sepp = false;
					foreach(string extension in attr.Extensions)
					{
						if(sepp)
							filter.Append(";");

						sepp = true;

						filter.Append("*");
						filter.Append(extension);
					}

					filter.Append(")");

					filter.Append("|");
					sepp = false;

					foreach(string extension in attr.Extensions)
					{
						if(sepp)
							filter.Append(";");

						sepp = true;

						filter.Append("*");
						filter.Append(extension);
					}
				}
			}

			m_dlg.Filter = filter.ToString();

			return list;
		}

		private class FilterEntry
		{
			internal Type m_documentType;
			internal MimeTypeAttribute m_attr;
			internal FilterEntry(Type documentType, MimeTypeAttribute attr)
			{
				m_documentType = documentType;
				m_attr = attr;
			}
		}
	}
}
