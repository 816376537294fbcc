using System;
using System.IO;
using System.Windows.Forms;

namespace BrileTor
{
	/// <summary>
	/// Lists the voice commands of command mode (the phrases of XMLCommandMode.xml beside the
	/// program), opened by the "Show Commands" voice command; Tag holds the current speech status.
	/// </summary>
	public class frmCommands : Form
	{
		private Label labelStatus = new Label();
		private ListBox listBoxCommands = new ListBox();

		public frmCommands()
		{
			this.Text = "Voice Commands";
			this.ClientSize = new System.Drawing.Size(260, 300);
			labelStatus.SetBounds(10, 10, 240, 20);
			listBoxCommands.SetBounds(10, 35, 240, 255);
			this.Controls.AddRange(new Control[] { labelStatus, listBoxCommands });
			this.Load += delegate
			{
				labelStatus.Text = "Status: " + this.Tag;
				listBoxCommands.Items.AddRange(frmFavorites.Phrases(Path.Combine(Application.StartupPath, "XMLCommandMode.xml"), null));
			};
		}
	}
}
