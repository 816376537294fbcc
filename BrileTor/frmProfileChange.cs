using System;
using System.Windows.Forms;
using SpeechLib;

namespace BrileTor
{
	/// <summary>
	/// Chooses the speech profile (the user the recognizer is trained for) of the recognition
	/// context in Tag: its profiles are listed, the current one selected, and OK makes the selected
	/// one current.
	/// </summary>
	public class frmProfileChange : Form
	{
		private ListBox listBoxProfiles = new ListBox();
		private Button buttonOK = new Button();
		private ISpeechObjectTokens profiles;

		public frmProfileChange()
		{
			this.Text = "Speech Profile";
			this.ClientSize = new System.Drawing.Size(260, 180);
			listBoxProfiles.SetBounds(10, 10, 240, 125);
			buttonOK.SetBounds(175, 145, 75, 25);
			buttonOK.Text = "OK";
			buttonOK.Click += delegate
			{
				if (listBoxProfiles.SelectedIndex >= 0)
					((SpSharedRecoContext)this.Tag).Recognizer.Profile = profiles.Item(listBoxProfiles.SelectedIndex);
				this.Close();
			};
			this.Controls.AddRange(new Control[] { listBoxProfiles, buttonOK });
			this.Load += delegate
			{
				ISpeechRecognizer recognizer = ((SpSharedRecoContext)this.Tag).Recognizer;
				profiles = recognizer.GetProfiles("", "");
				for (int i = 0; i < profiles.Count; i++)
				{
					listBoxProfiles.Items.Add(profiles.Item(i).GetDescription(0));
					if (profiles.Item(i) == recognizer.Profile)
						listBoxProfiles.SelectedIndex = i;
				}
			};
		}
	}
}
