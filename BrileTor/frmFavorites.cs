using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BrileTor
{
	/// <summary>
	/// Lists the favorite programs, opened by the "Show Favorites" voice command: the phrases of
	/// the RunProgram rule of the favorites grammar whose file name is in Tag. Saying one runs it.
	/// </summary>
	public class frmFavorites : Form
	{
		public const string RunProgramRule = "RunProgram";

		private ListBox listBoxFavorites = new ListBox();

		public frmFavorites()
		{
			this.Text = "Favorites";
			this.ClientSize = new System.Drawing.Size(260, 240);
			listBoxFavorites.Dock = DockStyle.Fill;
			this.Controls.Add(listBoxFavorites);
			this.Load += delegate
			{
				listBoxFavorites.Items.AddRange(Phrases((string)this.Tag, RunProgramRule));
			};
		}

		/// <summary>
		/// The phrases (P elements) of a SAPI XML grammar file, of the rule of that name or of all
		/// rules for null; none when the file does not exist.
		/// </summary>
		public static string[] Phrases(string grammarFile, string ruleName)
		{
			ArrayList phrases = new ArrayList();
			if (File.Exists(grammarFile))
			{
				XmlDocument document = new XmlDocument();
				document.Load(grammarFile);
				foreach (XmlElement rule in document.GetElementsByTagName("RULE"))
					if (ruleName == null || rule.GetAttribute("NAME") == ruleName)
						foreach (XmlElement phrase in rule.GetElementsByTagName("P"))
							phrases.Add(phrase.InnerText.Trim());
			}
			return (string[])phrases.ToArray(typeof(string));
		}
	}
}
