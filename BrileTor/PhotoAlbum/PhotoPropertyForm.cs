using System;
using System.Windows.Forms;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// Shows a photo's file properties and the EXIF properties read into its entry, one row each
	/// (category, name, value).
	/// </summary>
	public class PhotoPropertyForm : Form
	{
		private ListView listViewProperties = new ListView();

		public PhotoPropertyForm(ImageEntry entry)
		{
			this.Text = "Properties - " + entry.Name;
			this.ClientSize = new System.Drawing.Size(460, 400);
			this.StartPosition = FormStartPosition.CenterParent;
			listViewProperties.Dock = DockStyle.Fill;
			listViewProperties.View = View.Details;
			listViewProperties.Columns.Add("Category", 100);
			listViewProperties.Columns.Add("Name", 140);
			listViewProperties.Columns.Add("Value", 200);
			this.Controls.Add(listViewProperties);

			AddRow("File", "Name", entry.Name);
			AddRow("File", "Path", entry.FileName);
			AddRow("File", "Size", entry.FileSize.ToString());
			AddRow("File", "Created", entry.DateCreated.ToString());
			AddRow("File", "Modified", entry.DateModified.ToString());
			AddRow("File", "Dimensions", entry.Width + " x " + entry.Height);
			if (entry.Tag != null)
				foreach (PhotoProperty property in entry.Tag.GetProperty())
					AddRow(property.Category, property.Name, property.Value);
		}

		private void AddRow(string category, string name, string value)
		{
			listViewProperties.Items.Add(new ListViewItem(new string[] { category, name, value }));
		}
	}
}
