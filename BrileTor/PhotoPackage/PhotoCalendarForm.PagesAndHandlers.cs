/*
 * Builds a photo calendar of one photo page per month, or one page for a yearly calendar, kept in
 * m_pages with current marking the page shown. Each page has four layers: frames sit on layer 1
 * and dropped photos on layer 2, and the two are matched by Index. Changing paper size,
 * orientation or calendar mode rebuilds every page and drops the placed photos. Changing the
 * package rebuilds only the current page. Printing renders each sheet at 200 dpi to a TIFF file,
 * with the photo page on top and the calendar control drawn below it. Save and load use
 * BinaryFormatter with a fixed field order.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.GraphicObjects;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;
using Unit = BrileTor.SystemFramework.Unit;

namespace BrileTor.PhotoPackage
{
	/// <summary>
	/// The rest of the photo calendar dialog: its controls, its constructor and handlers. A
	/// calendar is one photo page per month (or one for the year), photos dropped into its
	/// frames; each printed sheet is that photo page above the month's (or year's) calendar.
	/// </summary>
	public partial class PhotoCalendarForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.SaveFileDialog saveFileDialogPhoto;
		private System.Windows.Forms.OpenFileDialog openFileDialogPhoto;
		private BrileTor.ExtendedInterface.XPButton xpButtonForward;
		private BrileTor.ExtendedInterface.XPButton xpButtonBackward;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private BrileTor.ExtendedInterface.XPButton xpButtonAddMonth;
		private BrileTor.ExtendedInterface.XPButton xpButtonSaveCalendar;
		private BrileTor.ExtendedInterface.XPButton xpButtonLoadCalendar;
		private BrileTor.ExtendedInterface.XPButton xpButtonPrintCalendar;
		private System.Windows.Forms.Label labelPageCountStatus;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBoxPhotoPackage;
		private System.Windows.Forms.GroupBox groupBoxPackagePreview;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBoxPreview;
		private System.Windows.Forms.GroupBox groupBoxRight;
		private System.Windows.Forms.Panel panelPackage;
		private System.Windows.Forms.Panel panelPackagePreview;
		private System.Windows.Forms.Panel panelPreview;
		private System.Windows.Forms.Panel panelCalendar;
		private System.Windows.Forms.Panel panelPage;
		private System.Windows.Forms.Splitter splitterCalendar;
		private System.Windows.Forms.ComboBox comboBoxPhotoPackage;
		private System.Windows.Forms.ComboBox comboBoxCalendarSize;
		private System.Windows.Forms.ComboBox comboBoxHoliday;
		private System.Windows.Forms.LinkLabel linkLabelPackageOffset;
		private System.Windows.Forms.NumericUpDown numericUpDownPackageOffset;
		private System.Windows.Forms.NumericUpDown numericUpDownYear;
		private System.Windows.Forms.RadioButton radioButtonLandscape;
		private System.Windows.Forms.RadioButton radioButtonPortrait;
		private System.Windows.Forms.RadioButton radioButtonMonthly;
		private System.Windows.Forms.RadioButton radioButtonYearly;
		private BrileTor.PhotoCalendar.YearlyCalendarControl YearlyCalendarControl;
		private BrileTor.PhotoCalendar.MonthlyCalendarControl MonthlyCalendarControl;
		private PhotoViewer photoViewerPreview;
		private BrileTor.PhotoBrowser.PhotoAlbumBrowser photoPreview;
		private System.Windows.Forms.ToolTip toolTips;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.ProgressBar progressBar;

		/// <summary>
		/// PackageOffset is taken in inches: Frames multiplies it by PageDpi to get page units.
		/// </summary>
		private PhotoAlbumOptions options;
		/// <summary>
		/// Turns PaperSize, and so every frame and sheet, through ninety degrees when true.
		/// </summary>
		private bool bLanscape = false;
		/// <summary>
		/// Index into m_pages of the page shown; the navigation handlers keep it within 0 to Count
		/// - 1, and it returns to 0 whenever the pages are rebuilt or loaded.
		/// </summary>
		private int current = 0;
		/// <summary>
		/// Set by PrintCalendar to the first sheet (1) and the sheet count just before printing
		/// starts.
		/// </summary>
		private int pageNumber;
		private int endPage;
		/// <summary>The photo page of each month (one page for a yearly calendar).</summary>
		private GraphicPageCollection m_pages = new GraphicPageCollection();

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		private static extern int GetDeviceCaps(IntPtr hdc, int capindex);
		/// <summary>
		/// Device-capability indices for the printer's physical offset on each axis.
		/// </summary>
		private const int PHYSICALOFFSETX = 112;
		private const int PHYSICALOFFSETY = 113;

		/// <summary>Page units are hundredths of an inch, as the printer's.</summary>
		private const float PageDpi = 100f;

		public PhotoCalendarForm(PhotoAlbumDocument doc, PhotoAlbumOptions settings)
		{
			InitializeComponent();
			options = settings;
			photoPreview.Document = doc;
			photoPreview.PreviewSize = 75;
			// Item indices 0, 1 and 2 become 1, 2 and 4 frames in Frames.
			comboBoxPhotoPackage.Items.AddRange(new object[] { "(1)photo", "(2)photos", "(4)photos" });
			comboBoxPhotoPackage.SelectedIndex = 0;
			comboBoxCalendarSize.SelectedIndex = 0;
			numericUpDownYear.Value = DateTime.Now.Year;
			radioButtonPortrait.Checked = true;
			progressBar.Visible = false;
			radioButtonMonthly.Checked = true;
			// Comes last: the selections above raise change handlers, which do nothing while
			// m_pages is empty, so the pages are built once with the final settings.
			GeneratePages();
		}

		#region Pages

		private bool Yearly
		{
			get { return radioButtonYearly.Checked; }
		}

		private DateTime MonthOf(int index)
		{
			// A yearly calendar always starts in January; monthly index 4 gives May 1 of the
			// chosen year.
			return new DateTime((int)numericUpDownYear.Value, Yearly ? 1 : index + 1, 1);
		}

		/// <summary>
		/// The sheet in page units (hundredths of an inch): letter or legal, turned for landscape.
		/// </summary>
		private Size PaperSize
		{
			get
			{
				// Index 1 gives 8.5 by 14 inches, anything else 8.5 by 11; landscape letter
				// becomes 1100 by 850.
				Size size = comboBoxCalendarSize.SelectedIndex == 1 ? new Size(850, 1400) : new Size(850, 1100);
				return bLanscape ? new Size(size.Height, size.Width) : size;
			}
		}

		/// <summary>The top half of the sheet holds the photos, the bottom half the calendar.</summary>
		private Rectangle PhotoArea
		{
			// For portrait letter this is 850 by 550 page units.
			get { return new Rectangle(0, 0, PaperSize.Width, PaperSize.Height / 2); }
		}

		/// <summary>
		/// Frames of the chosen package, side by side (two) or two by two (four), with the
		/// package offset around and between them.
		/// </summary>
		private Rectangle[] Frames()
		{
			int count = comboBoxPhotoPackage.SelectedIndex == 2 ? 4 : comboBoxPhotoPackage.SelectedIndex + 1;
			int columns = count == 1 ? 1 : 2, rows = count == 4 ? 2 : 1;
			int offset = (int)(options.PackageOffset * PageDpi);
			Rectangle area = PhotoArea;
			// Two frames with a 0.25 inch offset on portrait letter: offset 25, w = (850 - 75) / 2
			// = 387, h = 550 - 50 = 500, frames at x 25 and 437.
			int w = (area.Width - (columns + 1) * offset) / columns;
			int h = (area.Height - (rows + 1) * offset) / rows;
			Rectangle[] frames = new Rectangle[count];
			for (int i = 0; i < count; i++)
				frames[i] = new Rectangle(offset + (i % columns) * (w + offset), offset + (i / columns) * (h + offset), w, h);
			return frames;
		}

		/// <summary>
		/// A photo page with the four layers of the package pages (background, frames, photos,
		/// frame images) and the package's empty frames.
		/// </summary>
		private GraphicPage NewPage()
		{
			// The page is exactly the photo area, with its origin at 0,0.
			GraphicPage page = new GraphicPage(new RectangleF(PointF.Empty, PhotoArea.Size));
			for (int i = 0; i < 4; i++)
				page.AddLayer(new GraphicLayer());
			Rectangle[] frames = Frames();
			for (int i = 0; i < frames.Length; i++)
			{
				GraphicRectangle frame = new GraphicRectangle(frames[i]);
				frame.LineColor = Color.Gray;
				frame.LineStyle = LineStyle.Solid;
				frame.FillColor = Color.Silver;
				frame.FillStyle = FillStyle.SolidColor;
				// PlacePhoto matches this Index to find and replace the photo belonging to the
				// frame.
				frame.Index = i;
				page.GetLayerAt(1).AddObject(frame);
			}
			return page;
		}

		/// <summary>
		/// Starts a new calendar: twelve empty month pages, or one page for the year.
		/// </summary>
		private void GeneratePages()
		{
			// Every placed photo is lost here.
			m_pages.Clear();
			for (int i = 0; i < (Yearly ? 1 : 12); i++)
				m_pages.Add(NewPage());
			// Reset because the new count may be smaller, e.g. one page in yearly mode.
			current = 0;
			ShowPage();
		}

		private void ShowPage()
		{
			photoViewerPreview.Page = m_pages[current];
			photoViewerPreview.Invalidate(true);
			if (Yearly)
				YearlyCalendarControl.StartDate = MonthOf(0);
			else
				MonthlyCalendarControl.StartDate = MonthOf(current);
			YearlyCalendarControl.Visible = Yearly;
			MonthlyCalendarControl.Visible = !Yearly;
			// "MMMM" gives the full month name in the current culture.
			labelPageCountStatus.Text = Yearly ? numericUpDownYear.Value.ToString() : MonthOf(current).ToString("MMMM");
			xpButtonBackward.Enabled = current > 0;
			xpButtonForward.Enabled = current < m_pages.Count - 1;
			// The small package preview draws the current page, so it is repainted as well.
			panelPackagePreview.Invalidate();
		}

		/// <summary>
		/// Puts photo photoIndex of the album into the frame at pagePoint of the current page,
		/// cropped to fill it, replacing the photo it held. Returns false when no frame is there.
		/// </summary>
		private bool PlacePhoto(int photoIndex, PointF pagePoint)
		{
			PhotoAlbumDocument doc = (PhotoAlbumDocument)photoPreview.Document;
			GraphicPage page = m_pages[current];
			// pagePoint must already be in page units; only the frame layer is tested.
			GraphicObject frame = page.GetLayerAt(1).HitTest(pagePoint);
			if (frame == null || photoIndex >= doc.Images.Count)
				return false;
			ImageEntry entry = doc.Images[photoIndex] as ImageEntry;
			// Photos load lazily, so the bitmap may not exist until here.
			if (!entry.PhotoCreated)
				entry.CreatePhoto();
			GraphicLayer photos = page.GetLayerAt(2);
			// Walks backwards so removing an object does not shift the ones still to be checked;
			// this leaves at most one photo per frame.
			for (int i = photos.ObjectCount - 1; i >= 0; i--)
			{
				if (photos.GetObjectAt(i).Index == frame.Index)
					photos.RemoveObject(photos.GetObjectAt(i));
			}
			GraphicImage image = new GraphicImage(entry.Photo);
			image.Index = frame.Index;
			image.Regenerate(frame.Position, false, true);
			photos.AddObject(image);
			photoViewerPreview.Invalidate(true);
			return true;
		}

		/// <summary>
		/// Draws sheet index at dpi: its photo page on the top half, the month (or the year) on
		/// the bottom half.
		/// </summary>
		private Bitmap RenderSheet(int index, float dpi)
		{
			// At 200 dpi the scale is 2, so a portrait letter sheet is 1700 by 2200 pixels.
			float scale = dpi / PageDpi;
			Size paper = PaperSize;
			Bitmap sheet = new Bitmap((int)(paper.Width * scale), (int)(paper.Height * scale));
			// Records the dpi in the bitmap so the saved TIFF stands for the real paper size.
			sheet.SetResolution(dpi, dpi);
			using (Graphics g = Graphics.FromImage(sheet))
			{
				g.Clear(Color.White);
				// Page objects are in page units and are drawn through the scale, which is reset
				// because the calendar area below is in pixels.
				g.ScaleTransform(scale, scale);
				m_pages[index].Draw(g);
				g.ResetTransform();

				Control calendar = Yearly ? (Control)YearlyCalendarControl : MonthlyCalendarControl;
				// Points the calendar control at this sheet's month (or the year) before it is
				// drawn.
				if (Yearly)
					YearlyCalendarControl.StartDate = MonthOf(0);
				else
					MonthlyCalendarControl.StartDate = MonthOf(index);
				// The height is taken as a remainder, so an odd pixel count still fills the sheet.
				Rectangle area = new Rectangle(0, sheet.Height / 2, sheet.Width, sheet.Height - sheet.Height / 2);
				Size shown = calendar.Size;
				// The control is drawn at page-unit size, e.g. 850 by 550, then stretched into the
				// pixel area; its on-screen size is put back afterwards.
				calendar.Size = new Size(PaperSize.Width, PaperSize.Height / 2);
				using (Bitmap bmp = new Bitmap(calendar.Width, calendar.Height))
				{
					using (Graphics cg = Graphics.FromImage(bmp))
						DrawControl(cg, calendar, Point.Empty);
					g.DrawImage(bmp, area);
				}
				calendar.Size = shown;
			}
			return sheet;
		}

		/// <summary>
		/// Draws control and its children at offset. Mono's DrawToBitmap paints the control alone,
		/// and the calendar controls are made of child controls (labels, the day grid).
		/// </summary>
		private static void DrawControl(Graphics g, Control control, Point offset)
		{
			// A zero width or height would make the Bitmap constructor throw, so hidden or
			// collapsed controls are skipped.
			if (control.Width <= 0 || control.Height <= 0)
				return;
			using (Bitmap bmp = new Bitmap(control.Width, control.Height))
			{
				control.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
				g.DrawImage(bmp, offset);
			}
			// Index 0 is top of the z-order, so walking backwards draws it last and leaves it on
			// top.
			for (int i = control.Controls.Count - 1; i >= 0; i--)
			{
				Control child = control.Controls[i];
				if (child.Visible)
					DrawControl(g, child, new Point(offset.X + child.Left, offset.Y + child.Top));
			}
		}

		private string SheetFile(int index)
		{
			// One file per sheet under the startup folder's Data\temp, e.g. Printing0.tiff.
			return Path.Combine(Path.Combine(Path.Combine(Application.StartupPath, "Data"), "temp"), "Printing" + index + ".tiff");
		}

		/// <summary>
		/// Writes every sheet to the temporary files printDocument_PrintPage reads, and prints them.
		/// </summary>
		private void PrintCalendar()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(SheetFile(0)));
			for (int i = 0; i < m_pages.Count; i++)
			{
				// Each sheet bitmap is disposed right after saving, so only one is held at a time.
				using (Bitmap sheet = RenderSheet(i, 200f))
					sheet.Save(SheetFile(i), ImageFormat.Tiff);
			}
			pageNumber = 1;
			endPage = m_pages.Count;
			progressBar.Maximum = endPage;
			progressBar.Visible = true;
			// Controls stay disabled while printing; if anything throws, the print button's catch
			// turns them back on.
			ChangeControlStates(false);
			printDocument.DefaultPageSettings.Landscape = bLanscape;
			// The printer is overridden only when the options name one.
			if (options.PrinterName != null && options.PrinterName.Length > 0)
				printDocument.PrinterSettings.PrinterName = options.PrinterName;
			printDocument.Print();
		}

		private void ChangeControlStates(bool enabled)
		{
			groupBoxRight.Enabled = enabled;
			xpButtonPrintCalendar.Enabled = enabled;
			xpButtonSaveCalendar.Enabled = enabled;
			xpButtonLoadCalendar.Enabled = enabled;
			xpButtonAddMonth.Enabled = enabled;
		}

		#endregion

		#region Handlers

		private void xpButtonForward_Click(object sender, System.EventArgs e)
		{
			if (current < m_pages.Count - 1)
				++current;
			ShowPage();
		}

		private void xpButtonBackward_Click(object sender, System.EventArgs e)
		{
			if (current > 0)
				--current;
			ShowPage();
		}

		/// <summary>
		/// "Add Month": the month is done, go on to the next one.
		/// </summary>
		private void xpButtonAddPackage_Click(object sender, System.EventArgs e)
		{
			// On the last month Forward cannot move, so this only refreshes the page.
			xpButtonForward_Click(sender, e);
		}

		/// <summary>
		/// A new package empties the frames of the current month only.
		/// </summary>
		private void comboBoxPhotoPackage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Guards the calls made while the constructor sets the first package.
			if (m_pages.Count == 0)
				return;
			// Only this month gets the new package and loses its photos; other months keep theirs.
			m_pages[current] = NewPage();
			ShowPage();
		}

		private void numericUpDownPackageOffset_ValueChanged(object sender, System.EventArgs e)
		{
			options.PackageOffset = (float)numericUpDownPackageOffset.Value;
			// Rebuilds the current page so its frames use the new spacing.
			comboBoxPhotoPackage_SelectedIndexChanged(sender, e);
		}

		private void linkLabelPackageOffset_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MessageBox.Show(this, StringManager.GetString("IDS_PRINT_PHOTOPACKAGE_OFFSET"), Text);
		}

		private void panelPackagePreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(Color.White);
			if (m_pages.Count == 0)
				return;
			// Fits the whole photo area while keeping its aspect ratio, e.g. a 170 by 110 panel on
			// portrait letter gives 0.2.
			float scale = Math.Min(panelPackagePreview.Width / (float)PhotoArea.Width, panelPackagePreview.Height / (float)PhotoArea.Height);
			e.Graphics.ScaleTransform(scale, scale);
			m_pages[current].Draw(e.Graphics);
		}

		private void comboBoxCalendarSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A new paper size changes every frame, so all pages are rebuilt.
			if (m_pages.Count > 0)
				GeneratePages();
		}

		private void radioButtonPortrait_Click(object sender, System.EventArgs e)
		{
			bLanscape = false;
			GeneratePages();
		}

		private void radioButtonLandscape_Click(object sender, System.EventArgs e)
		{
			bLanscape = true;
			GeneratePages();
		}

		private void radioButtonMonthly_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio buttons raise CheckedChanged on a switch; testing Checked rebuilds only
			// once.
			if (radioButtonMonthly.Checked && m_pages.Count > 0)
				GeneratePages();
		}

		private void radioButtonYearly_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonYearly.Checked && m_pages.Count > 0)
				GeneratePages();
		}

		private void numericUpDownYear_ValueChanged(object sender, System.EventArgs e)
		{
			// A new year changes only the calendar dates; placed photos stay.
			if (m_pages.Count > 0)
				ShowPage();
		}

		private void photoPreview_AfterMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				photoPreview.DoDragDrop(photoPreview.CurrentIndex, DragDropEffects.Copy);
		}

		private void photoViewerPreview_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(typeof(int)) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void photoViewerPreview_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(typeof(int)) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void photoViewerPreview_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point pt = photoViewerPreview.PointToClient(new Point(e.X, e.Y));
			Rectangle rc = photoViewerPreview.ClientRectangle;
			// Divides by the scale that fits the photo area into the viewer to map client pixels
			// to page units: with scale 0.5, (100, 60) becomes (200, 120).
			float scale = Math.Min(rc.Width / (float)PhotoArea.Width, rc.Height / (float)PhotoArea.Height);
			PlacePhoto((int)e.Data.GetData(typeof(int)), new PointF(pt.X / scale, pt.Y / scale));
		}

		/// <summary>
		/// Saves the photo pages as a .calendar file (year, layout and pages).
		/// </summary>
		private void xpButtonSaveCalendar_Click(object sender, System.EventArgs e)
		{
			if (saveFileDialogPhoto.ShowDialog(this) == DialogResult.OK)
				SaveCalendar(saveFileDialogPhoto.FileName);
		}

		private void SaveCalendar(string file)
		{
			// The field order written here is the order LoadCalendar reads back, so both must
			// change together.
			using (Stream stream = File.Create(file))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, (int)numericUpDownYear.Value);
				formatter.Serialize(stream, Yearly);
				formatter.Serialize(stream, bLanscape);
				formatter.Serialize(stream, m_pages.Count);
				for (int i = 0; i < m_pages.Count; i++)
					formatter.Serialize(stream, m_pages[i]);
			}
		}

		private void xpButtonLoadCalendar_Click(object sender, System.EventArgs e)
		{
			if (openFileDialogPhoto.ShowDialog(this) == DialogResult.OK)
				LoadCalendar(openFileDialogPhoto.FileName);
		}

		private void LoadCalendar(string file)
		{
			using (Stream stream = File.OpenRead(file))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				// Setting these controls raises their change handlers, which may rebuild empty
				// pages; the pages are cleared and replaced from the file below, so the loaded
				// ones win.
				numericUpDownYear.Value = (int)formatter.Deserialize(stream);
				bool yearly = (bool)formatter.Deserialize(stream);
				bLanscape = (bool)formatter.Deserialize(stream);
				radioButtonLandscape.Checked = bLanscape;
				radioButtonPortrait.Checked = !bLanscape;
				radioButtonYearly.Checked = yearly;
				radioButtonMonthly.Checked = !yearly;
				int count = (int)formatter.Deserialize(stream);
				m_pages.Clear();
				for (int i = 0; i < count; i++)
					m_pages.Add((GraphicPage)formatter.Deserialize(stream));
			}
			// Reset so current lies within the loaded page count.
			current = 0;
			ShowPage();
		}

		private void xpButtonPrintCalendar_Click(object sender, System.EventArgs e)
		{
			// Any failure while rendering or printing re-enables the controls, hides the progress
			// bar, logs the error and shows its message.
			try
			{
				PrintCalendar();
			}
			catch (Exception ex)
			{
				ChangeControlStates(true);
				progressBar.Visible = false;
				LoggingError("PhotoCalendarForm:xpButtonPrintCalendar_Click - " + ex.ToString());
				MessageBox.Show(this, ex.Message, Text);
			}
		}

		private void PhotoCalendarForm_Closed(object sender, System.EventArgs e)
		{
			// Drops every page when the form closes.
			m_pages.Clear();
		}

		#endregion
	}
}
