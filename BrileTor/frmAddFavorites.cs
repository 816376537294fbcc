using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BrileTor
{
	/// <summary>
	/// Adds a favorite program (a command line, said to run it) to the RunProgram rule of the
	/// favorites grammar whose file name is in Tag, making the file when there is none.
	/// </summary>
	public class frmAddFavorites : Form
	{
		private TextBox textBoxProgram = new TextBox();
		private Button buttonAdd = new Button();
		private Button buttonCancel = new Button();

		public frmAddFavorites()
		{
			this.Text = "Add Favorite Program";
			this.ClientSize = new System.Drawing.Size(300, 80);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			textBoxProgram.SetBounds(10, 12, 280, 20);
			buttonAdd.SetBounds(134, 45, 75, 25);
			buttonAdd.Text = "Add";
			buttonAdd.Click += delegate
			{
				if (textBoxProgram.Text.Trim().Length > 0)
					AddFavorite((string)this.Tag, textBoxProgram.Text.Trim());
				this.Close();
			};
			buttonCancel.SetBounds(215, 45, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.Click += delegate { this.Close(); };
			this.Controls.AddRange(new Control[] { textBoxProgram, buttonAdd, buttonCancel });
			this.AcceptButton = buttonAdd;
		}

		/// <summary>Adds the program as a phrase of the grammar's RunProgram rule.</summary>
		public static void AddFavorite(string grammarFile, string program)
		{
			XmlDocument document = new XmlDocument();
			if (File.Exists(grammarFile))
				document.Load(grammarFile);
			else
				document.LoadXml("<GRAMMAR LANGID=\"409\"/>");
			XmlElement list = null;
			foreach (XmlElement rule in document.GetElementsByTagName("RULE"))
				if (rule.GetAttribute("NAME") == frmFavorites.RunProgramRule)
					list = (XmlElement)rule.GetElementsByTagName("L")[0];
			if (list == null)
			{
				XmlElement rule = document.CreateElement("RULE");
				rule.SetAttribute("NAME", frmFavorites.RunProgramRule);
				rule.SetAttribute("TOPLEVEL", "ACTIVE");
				list = document.CreateElement("L");
				rule.AppendChild(list);
				document.DocumentElement.AppendChild(rule);
			}
			XmlElement phrase = document.CreateElement("P");
			phrase.InnerText = program;
			list.AppendChild(phrase);
			document.Save(grammarFile);
		}
	}
}
