using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace BrileTor.PhotoDialog.Printing
{
	/// <summary>
	/// Prints a form (or any control) as it looks on screen, here into a TIF file.
	/// </summary>
	public class FormPrinting
	{
		public enum OrientationENum { Portrait, Landscape }

		/// <summary>
		/// Gives the report title drawn above the printed control; null prints no title.
		/// </summary>
		public delegate string DelegatePrintingReportTitleEventHandler();

		private Control m_control;

		public bool TextBoxBoxed;
		public bool TabControlBoxed;
		public bool LabelInBold;
		public bool PrintPreview;
		public bool DisabledControlsInGray;
		public bool PageNumbering;
		public OrientationENum Orientation = OrientationENum.Portrait;
		public DelegatePrintingReportTitleEventHandler DelegatePrintingReportTitle;

		public FormPrinting(Control c)
		{
			m_control = c;
		}

		/// <summary>
		/// Draws the control on one page and saves it as fileName.tif.
		/// </summary>
		public void PrintToTifFile(string fileName)
		{
			string title = DelegatePrintingReportTitle != null ? DelegatePrintingReportTitle() : null;
			int top = title != null ? 30 : 0;
			int bottom = PageNumbering ? 30 : 0;
			Size size = m_control.Size;
			using (Bitmap shot = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height)))
			{
				m_control.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
				using (Bitmap page = new Bitmap(shot.Width, shot.Height + top + bottom))
				{
					using (Graphics g = Graphics.FromImage(page))
					using (Font font = new Font(FontFamily.GenericSansSerif, 10))
					{
						g.Clear(Color.White);
						if (title != null)
							g.DrawString(title, font, Brushes.Black, 5, 5);
						g.DrawImage(shot, 0, top);
						if (PageNumbering)
							g.DrawString("Page 1", font, Brushes.Black, 5, top + shot.Height + 5);
					}
					if (Orientation == OrientationENum.Landscape)
						page.RotateFlip(RotateFlipType.Rotate90FlipNone);
					// Through a file stream, so the file name takes the runtime's path mapping.
					using (FileStream file = File.Create(fileName + ".tif"))
						page.Save(file, ImageFormat.Tiff);
				}
			}
		}
	}
}
