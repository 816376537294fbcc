using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Opens and saves documents by their type's DocumentStorageTypeAttribute: Binary uses the
	/// BinaryFormatter, Custom and File the document's own IDocumentStorage, Xml (the default) the
	/// XmlSerializer.
	/// </summary>
	public sealed class DocumentManager
	{
		private static TypeCollection s_types;

		private DocumentManager() {}

		/// <summary>
		/// Every concrete Document class with a MimeTypeAttribute in the loaded assemblies.
		/// </summary>
		public static TypeCollection DocumentTypes
		{
			get
			{
				if (s_types == null)
				{
					TypeCollection types = new TypeCollection();
					foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
					{
						Type[] found;
						try { found = assembly.GetTypes(); }
						catch (ReflectionTypeLoadException ex) { found = ex.Types; }
						catch (Exception) { continue; }
						foreach (Type type in found)
						{
							if (type != null && !type.IsAbstract && type.IsSubclassOf(typeof(Document))
								&& type.IsDefined(typeof(MimeTypeAttribute), true))
								types.Add(type);
						}
					}
					s_types = types;
				}
				return s_types;
			}
		}

		private static DocumentStorageType StorageOf(Type type)
		{
			object[] attrs = type.GetCustomAttributes(typeof(DocumentStorageTypeAttribute), true);
			return attrs.Length > 0 ? ((DocumentStorageTypeAttribute)attrs[0]).StorageType : DocumentStorageType.Xml;
		}

		/// <summary>
		/// Reads a document of the given type from a file.
		/// </summary>
		public static Document Load(string fileName, Type type)
		{
			Document doc;
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				switch (StorageOf(type))
				{
					case DocumentStorageType.Binary:
						doc = (Document)new BinaryFormatter().Deserialize(stream);
						break;
					case DocumentStorageType.Xml:
						doc = (Document)new XmlSerializer(type).Deserialize(stream);
						break;
					default:
						doc = (Document)Activator.CreateInstance(type);
						((IDocumentStorage)doc).Load(stream);
						break;
				}
			}
			doc.SetSaved(fileName, true);
			return doc;
		}

		/// <summary>
		/// Writes a document to a file, replacing it.
		/// </summary>
		public static void Save(Document doc, string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				switch (StorageOf(doc.GetType()))
				{
					case DocumentStorageType.Binary:
						new BinaryFormatter().Serialize(stream, doc);
						break;
					case DocumentStorageType.Xml:
						new XmlSerializer(doc.GetType()).Serialize(stream, doc);
						break;
					default:
						((IDocumentStorage)doc).Save(stream);
						break;
				}
			}
			doc.SetSaved(fileName, false);
		}
	}
}
