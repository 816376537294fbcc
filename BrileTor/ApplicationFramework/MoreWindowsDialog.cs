/*
 * Modal picker over the window menu's DynamicMenuItem entries. The list box rows and m_items share
 * indexes, so row i activates entry i. OK, Enter and a double click all run the same handler,
 * which clicks the selected entry and closes with OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// Lists every window of the window menu; OK (or a double click) activates the selected one.
	/// </summary>
	public class MoreWindowsDialog : UserDialog
	{
		private ListBox listBoxWindows;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// Kept in step with listBoxWindows by SetWindowList; the two lists must not be changed
		/// separately.
		/// </summary>
		private IList m_items;

		public MoreWindowsDialog()
		{
			listBoxWindows = new ListBox();
			listBoxWindows.SetBounds(8, 8, 272, 186);
			listBoxWindows.DoubleClick += new EventHandler(buttonOK_Click);
			buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.SetBounds(124, 202, 75, 23);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel = new Button();
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(205, 202, 75, 23);
			Controls.AddRange(new Control[] { listBoxWindows, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(288, 233);
			Text = "Select Window";
		}

		/// <summary>
		/// Fills the list from DynamicMenuItem objects (the window menu's entries).
		/// </summary>
		public void SetWindowList(IList items)
		{
			m_items = items;
			listBoxWindows.Items.Clear();
			foreach (DynamicMenuItem item in items)
				listBoxWindows.Items.Add(item.Text.Replace("&", ""));
			if (items.Count > 0)
				listBoxWindows.SelectedIndex = 0;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (listBoxWindows.SelectedIndex >= 0)
				((DynamicMenuItem)m_items[listBoxWindows.SelectedIndex]).PerformClick();
			// Setting DialogResult closes the modal dialog, even when no row was selected and
			// nothing was clicked.
			DialogResult = DialogResult.OK;
		}
	}
}
