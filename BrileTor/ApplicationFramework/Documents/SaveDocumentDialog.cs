using System.Windows.Forms;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Dialog to allow user to save document.
	/// </summary>
	/// <remarks>This dialog is procedural interface to SaveDocument class.
	/// Use this class to implement Save As item. Set property <see cref="Document"/> to the document
	/// you wants to save, and call <see cref="ShowDialog"/> method to allow user to pick destination of save.
	/// Call <see cref="DocumentManager.Save"/> method to save document to disk in the absence of this class.
	/// </remarks>
	public class SaveDocumentDialog
	{
		/// <summary>
		/// Gets or sets the title for the Save As dialog.
		/// </summary>
		public string Title
		{ 
			get { return m_dlg.Title; }
			set	{ m_dlg.Title = value; }
		}

		private FileDialog m_dlg = new SaveFileDialog();
		private Document m_toSave;

		/// <summary>
		/// Performed post-show default actions.
		/// </summary>
		/// <param name="dialogResult">Dialog result we received from base class Show (...)</param>
		/// <param name="state">State we returned from PreShow</param>
		/// <returns>Final dialog result</returns>
		private DialogResult PostShowDialog(DialogResult dialogResult, object state)
		{
			// The save happens only on OK, to whatever path the user chose.
			if(dialogResult == DialogResult.OK)
			{
				DocumentManager.Save(m_toSave, m_dlg.FileName);
			}

			return dialogResult;
		}

		/// <summary>
		/// Document we prompt user to save.
		/// </summary>
		public Document Document
		{
			get	{ return m_toSave; }
			set	{ m_toSave = value; }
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
		/// Document must be set before ShowDialog, or this throws NullReferenceException.
		/// </summary>
		private object PreShowDialog()
		{
			System.Text.StringBuilder filter = new System.Text.StringBuilder();
			bool sep = false;

			// The filter lists only the formats declared on the document's own type, including
			// inherited attributes, in the same "Name (*.ext)|*.ext" form as the Open dialog.
			object[] attrs = m_toSave.GetType().GetCustomAttributes(typeof(MimeTypeAttribute), true);


			foreach(MimeTypeAttribute attr in attrs)
			{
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

			m_dlg.Filter = filter.ToString();

			// A full path takes priority; Name is used only for a document with no path yet.
			if(m_toSave.FullPath != null)
			{
				m_dlg.FileName = m_toSave.FullPath;
			}
			else if(m_toSave.Name != null)
				m_dlg.FileName = m_toSave.Name;

			return null;
		}
	}
}
