/*
 * Shows a photo's history in a details list that fills the form, one row per History entry with
 * its action and its date, under a title built from the entry's name.
 */
using System;
using System.Windows.Forms;
using BrileTor.ApplicationFramework.Documents;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// Lists a photo's edit history: what was done to it and when, oldest first.
	/// </summary>
	public class HistoryForm : Form
	{
		private ListView listViewHistory = new ListView();

		public HistoryForm(History[] history, PhotoEntry entry)
		{
			this.Text = "History - " + entry.Name;
			this.ClientSize = new System.Drawing.Size(360, 260);
			this.StartPosition = FormStartPosition.CenterParent;
			listViewHistory.Dock = DockStyle.Fill;
			listViewHistory.View = View.Details;
			listViewHistory.Columns.Add("Action", 150);
			listViewHistory.Columns.Add("Date", 190);
			this.Controls.Add(listViewHistory);

			// Rows keep the array's order because the list sets no sorting, and a null array
			// throws here.
			foreach (History h in history)
				listViewHistory.Items.Add(new ListViewItem(new string[] { h.Action.ToString(), h.ActionDate.ToString() }));
		}
	}
}
