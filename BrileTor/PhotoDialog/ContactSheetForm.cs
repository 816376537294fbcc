using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Contact sheet: the album's photos as small prints with their names, twenty to a page,
	/// shown in a print preview and printed from it.
	/// </summary>
	public class ContactSheetForm : Form
	{
		public const int Columns = 4;
		public const int Rows = 5;

		private PhotoAlbumDocument document;
		private PhotoAlbumOptions options;
		private PrintDocument printDocument = new PrintDocument();
		private PrintPreviewControl printPreview = new PrintPreviewControl();
		private int nextImage = 0;

		public ContactSheetForm(PhotoAlbumDocument doc, PhotoAlbumOptions options)
		{
			this.document = doc;
			this.options = options;
			this.Text = "Contact Sheets";
			this.ClientSize = new Size(600, 700);
			printDocument.BeginPrint += delegate { nextImage = 0; };
			printDocument.PrintPage += new PrintPageEventHandler(PrintSheet);
			printPreview.Dock = DockStyle.Fill;
			printPreview.Document = printDocument;
			this.Controls.Add(printPreview);
			Button buttonPrint = new Button();
			buttonPrint.Text = "Print...";
			buttonPrint.Dock = DockStyle.Bottom;
			buttonPrint.Click += delegate
			{
				PrintDialog dialog = new PrintDialog();
				dialog.Document = printDocument;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// Mono's preview leaves its own controller in the document: print to the printer.
					printDocument.PrintController = new StandardPrintController();
					printDocument.Print();
				}
			};
			this.Controls.Add(buttonPrint);
		}

		/// <summary>
		/// A contact sheet of photos the user picks: "Add Photos..." adds them and redraws the sheets.
		/// </summary>
		public ContactSheetForm(PhotoAlbumOptions options) : this(new PhotoAlbumDocument(), options)
		{
			Button buttonAdd = new Button();
			buttonAdd.Text = "Add Photos...";
			buttonAdd.Dock = DockStyle.Top;
			buttonAdd.Click += delegate
			{
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Multiselect = true;
				dialog.Filter = BrileTor.SystemFramework.Utils.GetImageFilterString();
				if (dialog.ShowDialog(this) == DialogResult.OK)
					AddPhotos(dialog.FileNames);
			};
			this.Controls.Add(buttonAdd);
		}

		public void AddPhotos(string[] fileNames)
		{
			foreach (string fileName in fileNames)
				document.Images.Add(new ImageEntry(fileName));
			printPreview.InvalidatePreview();
		}

		public PrintDocument Document
		{
			get { return printDocument; }
		}

		/// <summary>
		/// Draws the next Columns x Rows photos, each fitted in its cell above its name.
		/// </summary>
		private void PrintSheet(object sender, PrintPageEventArgs e)
		{
			Rectangle area = e.MarginBounds;
			int cellW = area.Width / Columns;
			int cellH = area.Height / Rows;
			int textH = (int)this.Font.GetHeight(e.Graphics) + 4;
			for (int i = 0; i < Columns * Rows && nextImage < document.Images.Count; i++, nextImage++)
			{
				ImageEntry entry = document.Images[nextImage];
				Rectangle cell = new Rectangle(area.X + (i % Columns) * cellW, area.Y + (i / Columns) * cellH, cellW, cellH);
				Rectangle box = new Rectangle(cell.X + 4, cell.Y + 4, cell.Width - 8, cell.Height - 8 - textH);
				Bitmap b = entry.Preview;
				if (b != null)
				{
					float scale = Math.Min((float)box.Width / b.Width, (float)box.Height / b.Height);
					int w = (int)(b.Width * scale), h = (int)(b.Height * scale);
					e.Graphics.DrawImage(b, box.X + (box.Width - w) / 2, box.Y + (box.Height - h) / 2, w, h);
				}
				// As a path: Mono's printer graphics draw text at 100/72 of its place and size.
				using (GraphicsPath name = new GraphicsPath())
				using (StringFormat oneLine = new StringFormat(StringFormatFlags.LineLimit))
				{
					name.AddString(entry.Name, this.Font.FontFamily, (int)this.Font.Style, this.Font.SizeInPoints * 100 / 72, new RectangleF(cell.X, box.Bottom + 2, cell.Width, textH), oneLine);
					e.Graphics.FillPath(Brushes.Black, name);
				}
			}
			e.HasMorePages = nextImage < document.Images.Count;
		}
	}
}
