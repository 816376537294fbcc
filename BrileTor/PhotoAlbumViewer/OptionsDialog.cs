using System;
using System.Drawing;
using System.Windows.Forms;

using BrileTor.ApplicationConfiguration;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Edits the program's settings in a property grid; the changes go into the settings
	/// object itself, which the settings manager saves.
	/// </summary>
	public class OptionsDialog : Form
	{
		private PropertyGrid propertyGrid = new PropertyGrid();

		public OptionsDialog(ApplicationSettings settings)
		{
			Text = "Options";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(380, 420);

			propertyGrid.Bounds = new Rectangle(0, 0, 380, 380);
			propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			propertyGrid.SelectedObject = settings;
			Button buttonOK = new Button();
			buttonOK.Bounds = new Rectangle(295, 388, 75, 25);
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			AcceptButton = buttonOK;
			CancelButton = buttonOK;
			Controls.AddRange(new Control[] { propertyGrid, buttonOK });
		}
	}
}
