using System;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text;

namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// EXIF tag numbers of the items ImageEntry reads.
	/// </summary>
	public enum KnownEXIFIDCodes
	{
		Manufacturer = 0x010F,
		Model = 0x0110,
		XResolution = 0x011A,
		YResolution = 0x011B,
		ResolutionUnit = 0x0128,
		Software = 0x0131,
		ExposureTime = 0x829A,
		DateTimeOriginal = 0x9003,
		ApertureValue = 0x9202,
		Flash = 0x9209,
		FocalLength = 0x920A
	}

	/// <summary>
	/// An EXIF fraction (types 5 and 10 hold two 32-bit numbers).
	/// </summary>
	public struct EXIFRational
	{
		public long Numerator;
		public long Denominator;

		public EXIFRational(long numerator, long denominator)
		{
			Numerator = numerator;
			Denominator = denominator;
		}
	}

	/// <summary>
	/// One property item of an image, with its value read as text, date or fraction.
	/// </summary>
	public class EXIFPropertyItem
	{
		private PropertyItem m_item;

		public EXIFPropertyItem(PropertyItem item)
		{
			m_item = item;
		}

		public int Id
		{
			get { return m_item.Id; }
		}

		public KnownEXIFIDCodes EXIFCode
		{
			get { return (KnownEXIFIDCodes)m_item.Id; }
		}

		public short Type
		{
			get { return m_item.Type; }
		}

		public byte[] Value
		{
			get { return m_item.Value; }
		}

		/// <summary>
		/// ASCII value up to its first zero byte.
		/// </summary>
		public string ParsedString
		{
			get
			{
				string s = Encoding.ASCII.GetString(m_item.Value);
				int end = s.IndexOf('\0');
				return (end >= 0 ? s.Substring(0, end) : s).Trim();
			}
		}

		/// <summary>
		/// EXIF dates read "yyyy:MM:dd HH:mm:ss".
		/// </summary>
		public DateTime ParsedDate
		{
			get
			{
				return DateTime.ParseExact(ParsedString, "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
		}

		public EXIFRational ParsedRational
		{
			get
			{
				byte[] v = m_item.Value;
				if (m_item.Type == 10)
					return new EXIFRational(BitConverter.ToInt32(v, 0), BitConverter.ToInt32(v, 4));
				return new EXIFRational(BitConverter.ToUInt32(v, 0), BitConverter.ToUInt32(v, 4));
			}
		}
	}
}
