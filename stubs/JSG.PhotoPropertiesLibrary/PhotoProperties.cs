// Stand-in for JSG's PhotoPropertiesLibrary (JSG.PhotoPropertiesLibrary: PhotoProperties, an EXIF
// reader writing its results as XML, and ResultOptions), as 009 PhotoAlbumWindow and 013
// DocumentManager call it. Written from those callers: Initialize reads the tag definitions, Analyze
// reads an image's EXIF/TIFF properties through System.Drawing, and WriteXml writes one
// <tagDatum id=".." category=".."> per property with <name>, <description>, <value> and
// <prettyPrintValue>. The definitions file holds <tag id="271" name="Make" category="Camera"
// description="..."/> elements (id in decimal or 0x hex); properties it does not name are written
// under their hex id in the category "Other".
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace JSG.PhotoPropertiesLibrary
{
	public class ResultOptions
	{
		public string XMLNamespace;
		public string XSLTransform;
		public bool IncludeXSLT = true;
	}

	public class PhotoProperties
	{
		private Hashtable definitions = new Hashtable();
		private string initializeError = String.Empty;
		private PropertyItem[] items = new PropertyItem[0];

		/// <summary>Loads the tag definitions; false (see GetInitializeErrorMessage) when it can't.</summary>
		public bool Initialize(string xmlFileName)
		{
			try
			{
				XmlDocument document = new XmlDocument();
				document.Load(xmlFileName);
				definitions.Clear();
				foreach (XmlElement tag in document.GetElementsByTagName("tag"))
				{
					string id = tag.GetAttribute("id");
					int number = id.StartsWith("0x") ? Int32.Parse(id.Substring(2), NumberStyles.HexNumber) : Int32.Parse(id);
					definitions[number] = new string[] { tag.GetAttribute("name"), tag.GetAttribute("category"), tag.GetAttribute("description") };
				}
				initializeError = String.Empty;
				return true;
			}
			catch (Exception e)
			{
				initializeError = "The photo properties definitions could not be loaded from " + xmlFileName + ": " + e.Message;
				return false;
			}
		}

		public string GetInitializeErrorMessage()
		{
			return initializeError;
		}

		/// <summary>Reads the image's properties, replacing those of the last image.</summary>
		public void Analyze(string fileName)
		{
			using (Image image = Image.FromFile(fileName))
				items = image.PropertyItems;
		}

		/// <summary>
		/// Writes the properties of the last analyzed image as XML. The stream is left open and,
		/// when it can seek, back at the start of the XML, ready to be read.
		/// </summary>
		public void WriteXml(Stream stream, ResultOptions options)
		{
			long start = stream.CanSeek ? stream.Position : 0;
			XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
			writer.WriteStartDocument();
			if (options != null && options.IncludeXSLT && options.XSLTransform != null && options.XSLTransform.Length > 0)
				writer.WriteProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"" + options.XSLTransform + "\"");
			string ns = options == null ? null : options.XMLNamespace;
			writer.WriteStartElement("photoProperties", ns == null ? "" : ns);
			foreach (PropertyItem item in items)
			{
				string[] definition = (string[])definitions[item.Id];
				writer.WriteStartElement("tagDatum");
				writer.WriteAttributeString("id", item.Id.ToString());
				writer.WriteAttributeString("category", definition == null ? "Other" : definition[1]);
				writer.WriteElementString("name", definition == null ? "0x" + item.Id.ToString("X4") : definition[0]);
				writer.WriteElementString("description", definition == null ? "" : definition[2]);
				writer.WriteElementString("value", Value(item, false));
				writer.WriteElementString("prettyPrintValue", Value(item, true));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Flush();
			if (stream.CanSeek)
				stream.Position = start;
		}

		// The value by its EXIF type: text, numbers, fractions (as n/d, or decimal when pretty) or bytes.
		private static string Value(PropertyItem item, bool pretty)
		{
			byte[] v = item.Value == null ? new byte[0] : item.Value;
			ArrayList parts = new ArrayList();
			switch (item.Type)
			{
				case 2:
					return Encoding.ASCII.GetString(v).TrimEnd('\0', ' ');
				case 3:
					for (int i = 0; i + 1 < v.Length; i += 2)
						parts.Add(BitConverter.ToUInt16(v, i).ToString());
					break;
				case 4:
				case 9:
					for (int i = 0; i + 3 < v.Length; i += 4)
						parts.Add(item.Type == 4 ? BitConverter.ToUInt32(v, i).ToString() : BitConverter.ToInt32(v, i).ToString());
					break;
				case 5:
				case 10:
					for (int i = 0; i + 7 < v.Length; i += 8)
					{
						double n = item.Type == 5 ? (double)BitConverter.ToUInt32(v, i) : BitConverter.ToInt32(v, i);
						double d = item.Type == 5 ? (double)BitConverter.ToUInt32(v, i + 4) : BitConverter.ToInt32(v, i + 4);
						parts.Add(pretty ? (d == 0 ? "0" : (n / d).ToString("0.####", CultureInfo.InvariantCulture)) : n + "/" + d);
					}
					break;
				default:
					StringBuilder hex = new StringBuilder();
					for (int i = 0; i < v.Length && i < 32; i++)
						hex.Append(v[i].ToString("X2"));
					return v.Length > 32 ? hex + "..." : hex.ToString();
			}
			return String.Join(" ", (string[])parts.ToArray(typeof(string)));
		}
	}
}
