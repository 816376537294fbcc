using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// The windows of the voice control (shared by PhotoAlbumForm and 009's PhotoAlbumWindow).
	/// Each gets its input through Tag before it is shown; a few hand their result back in Tag.
	/// </summary>
	public class frmSpeechBase : Form
	{
		protected ListBox list = new ListBox();

		public frmSpeechBase(string title)
		{
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			TopMost = true;
			ClientSize = new Size(260, 200);
			list.Dock = DockStyle.Fill;
			Controls.Add(list);
		}

		/// <summary>
		/// The phrases of a SAPI XML grammar file, rule by rule.
		/// </summary>
		public static string[] GrammarPhrases(string fileName)
		{
			System.Collections.ArrayList phrases = new System.Collections.ArrayList();
			if (File.Exists(fileName))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(fileName);
				foreach (XmlElement p in doc.GetElementsByTagName("P"))
					phrases.Add(p.InnerText.Trim());
			}
			return (string[])phrases.ToArray(typeof(string));
		}
	}

	/// <summary>About the speech profile: Tag holds the profile's description.</summary>
	public class frmAbout : frmSpeechBase
	{
		public frmAbout() : base("Speech - About") { }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			list.Items.Add("Voice control of the photo album");
			list.Items.Add("Profile: " + Tag);
		}
	}

	/// <summary>The commands that can be spoken now: Tag holds the current mode's text.</summary>
	public class frmCommands : frmSpeechBase
	{
		public frmCommands() : base("Speech - Commands") { }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			list.Items.Add("Mode: " + Tag);
			list.Items.AddRange(GrammarPhrases(Path.Combine(Application.StartupPath, "XMLCommands.xml")));
		}
	}

	/// <summary>The favourite programs that "Run" starts: Tag holds the favourites grammar file.</summary>
	public class frmFavorites : frmSpeechBase
	{
		public frmFavorites() : base("Speech - Favorites") { }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			list.Items.AddRange(GrammarPhrases((string)Tag));
		}
	}

	/// <summary>Adds a favourite program to the favourites grammar file held in Tag.</summary>
	public class frmAddFavorites : Form
	{
		private TextBox textBoxProgram = new TextBox();

		public frmAddFavorites()
		{
			Text = "Speech - Add Favorite";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(300, 70);
			textBoxProgram.Bounds = new Rectangle(10, 10, 280, 20);
			Button buttonAdd = new Button();
			buttonAdd.Bounds = new Rectangle(215, 38, 75, 25);
			buttonAdd.Text = "Add";
			buttonAdd.Click += new EventHandler(buttonAdd_Click);
			AcceptButton = buttonAdd;
			Controls.AddRange(new Control[] { textBoxProgram, buttonAdd });
		}

		public string Program
		{
			get { return textBoxProgram.Text; }
			set { textBoxProgram.Text = value; }
		}

		/// <summary>
		/// The program becomes a phrase of the file's "Run" rule (made when absent).
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			string fileName = (string)Tag;
			if (Program.Trim().Length == 0)
				return;
			XmlDocument doc = new XmlDocument();
			if (File.Exists(fileName))
				doc.Load(fileName);
			else
				doc.LoadXml("<GRAMMAR LANGID=\"409\"></GRAMMAR>");
			XmlElement rule = null;
			foreach (XmlElement r in doc.GetElementsByTagName("RULE"))
				if (r.GetAttribute("NAME") == "Run")
					rule = r;
			if (rule == null)
			{
				rule = doc.CreateElement("RULE");
				rule.SetAttribute("NAME", "Run");
				rule.SetAttribute("TOPLEVEL", "ACTIVE");
				doc.DocumentElement.AppendChild(rule);
			}
			XmlElement p = doc.CreateElement("P");
			p.InnerText = Program.Trim();
			rule.AppendChild(p);
			doc.Save(fileName);
			Close();
		}
	}

	/// <summary>
	/// The lowest accuracy (percent) a recognition needs: Tag holds it on entry; on closing Tag
	/// holds the new value, or -1 when cancelled.
	/// </summary>
	public class frmAccuracyChange : Form
	{
		private NumericUpDown numericAccuracy = new NumericUpDown();
		private bool accepted;

		public frmAccuracyChange()
		{
			Text = "Speech - Accuracy";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(220, 70);
			numericAccuracy.Bounds = new Rectangle(10, 10, 80, 20);
			Button buttonOK = new Button();
			buttonOK.Bounds = new Rectangle(135, 38, 75, 25);
			buttonOK.Text = "OK";
			buttonOK.Click += new EventHandler(buttonOK_Click);
			AcceptButton = buttonOK;
			Controls.AddRange(new Control[] { numericAccuracy, buttonOK });
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (Tag is int)
				numericAccuracy.Value = Math.Max(0, Math.Min(100, (int)Tag));
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			accepted = true;
			Close();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			Tag = accepted ? (int)numericAccuracy.Value : -1;
			base.OnClosing(e);
		}
	}

	/// <summary>The speech profile in use: Tag holds the recognition context.</summary>
	public class frmProfileChange : frmSpeechBase
	{
		public frmProfileChange() : base("Speech - User Profile") { }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SpeechLib.SpSharedRecoContext context = Tag as SpeechLib.SpSharedRecoContext;
			if (context != null)
				list.Items.Add(context.Recognizer.Profile.GetDescription(0));
		}
	}
}
