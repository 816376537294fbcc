/*
 * Attaches a display name, a MIME type and file extensions to a class, filling in whichever of
 * MIME type or extensions was set to "*" from the registry under HKEY_CLASSES_ROOT. The MimeType
 * getter takes the "Content Type" value of the first extension key that has one, and the
 * Extensions getter collects every extension key whose "Content Type" matches the type. Each
 * discovered result is cached in its field.
 */
using System;
using Microsoft.Win32;
using System.Collections;
using System.Globalization;

namespace BrileTor.ApplicationFramework.Documents
{

	/// <summary>
	/// Associates a document class with a named MIME-Type and its file extensions.
	/// </summary>
	/// <remarks>
	/// Set MimeType or Extension to "*" to look the value up
	/// in the registry (HKEY_CLASSES_ROOT).
	/// </remarks>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	public class MimeTypeAttribute : Attribute
	{
		private string m_name;
		private string m_mimeType;
		private string[] m_extensions;

		/// <summary>
		/// Set when Extension is assigned "*"; the Extensions getter then searches the registry,
		/// but only once a MIME type is already known.
		/// </summary>
		private bool m_discoverExtensions = false;
		private bool m_discoverMimeType = false;

		public MimeTypeAttribute(string name)
		{
			m_name = name;
		}

		public string Name
		{
			get { return m_name; }
		}

		public string MimeType
		{
			get {

				// Tries each extension in order and keeps the first non-empty "Content Type",
				// caching it so later reads skip the registry; with no match the field stays null
				// and each later read searches again.
				if(m_mimeType == null && m_discoverMimeType && Extensions.Length > 0)
				{
					foreach(string ext in Extensions)
					{
						using(RegistryKey hkextkey = Registry.ClassesRoot.OpenSubKey(ext) )
						{
							if(hkextkey != null)
							{
								string mimetype = (string)hkextkey.GetValue("Content Type", null);
								if(mimetype != null && mimetype.Length > 0)
								{
									m_mimeType = mimetype;
									break;
								}
							}
						}

						if(m_mimeType != null)
							break;
					}
				}

				if(m_mimeType == null)
					return "";

				return m_mimeType; 
			}
			set {
				if(value == "*")
				{
					m_discoverMimeType = true;
					m_mimeType = null;
				}
				else
				{
					m_mimeType = value; 
				}
			}
		}

		public string Extension
		{
			get
			{
				// Reads the field directly, so after "*" this yields "" until the Extensions
				// getter has filled the array.
				if(m_extensions != null && m_extensions.Length > 0)
					return m_extensions[0];
				return "";
			}
			set
			{
				if(value == "*")
				{
					m_discoverExtensions = true;
					m_extensions = null;
				}
				else
				{
					m_extensions = new string[] { value };
				}
			}
		}

		/// <summary>
		/// Names of all HKEY_CLASSES_ROOT subkeys, read once and shared by every instance.
		/// </summary>
		static ICollection s_hkcrExtensions;

		public string[] Extensions
		{
			get	
			{
				if(m_extensions == null)
				{
					if(m_discoverExtensions && m_mimeType != null)
					{
						IList list = new ArrayList(3);
						if(s_hkcrExtensions == null)
						{
							using(RegistryKey hkcr = Registry.ClassesRoot)
							{
								s_hkcrExtensions = (ICollection)hkcr.GetSubKeyNames();
							}
						}

						foreach(string extkeyname in s_hkcrExtensions)
						{
							// Only dot-prefixed subkeys count as extensions; for example, if
							// ".jpg" and ".jpeg" both carry "image/jpeg", a MIME type of
							// "IMAGE/JPEG" collects both, since the comparison ignores case.
							if(extkeyname[0] == '.')
							{
								using(RegistryKey hkextkey = Registry.ClassesRoot.OpenSubKey(extkeyname) )
								{
									string mimetype = (string)hkextkey.GetValue("Content Type", null);
									if(mimetype != null &&
										string.Compare(mimetype, m_mimeType, true, CultureInfo.InvariantCulture) == 0  )
									{
										list.Add(extkeyname);
									}
								}
							}
						}

						m_extensions  = new string[list.Count];
						list.CopyTo(m_extensions, 0);
						return m_extensions;
					}
					return new string[ ] { };
				}

				return m_extensions;
			}
			set	
			{ 
				m_extensions = value; 
			}
		}
	}
}
