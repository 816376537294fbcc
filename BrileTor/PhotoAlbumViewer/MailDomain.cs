using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// E-mail options: the web mail sites kept in maillist.xml (current directory), one element
	/// per site with the address in its attribute; sending opens each of them.
	/// </summary>
	public class MailDomain : Form
	{
		public const string MailListFile = "maillist.xml";

		private ListBox listSites = new ListBox();
		private TextBox textBoxSite = new TextBox();

		public MailDomain()
		{
			Text = "E-mail Options";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(340, 250);

			listSites.Bounds = new Rectangle(10, 10, 240, 170);
			textBoxSite.Bounds = new Rectangle(10, 188, 240, 20);
			Button buttonAdd = new Button();
			buttonAdd.Bounds = new Rectangle(258, 186, 75, 24);
			buttonAdd.Text = "Add";
			buttonAdd.Click += new EventHandler(buttonAdd_Click);
			Button buttonRemove = new Button();
			buttonRemove.Bounds = new Rectangle(258, 10, 75, 24);
			buttonRemove.Text = "Remove";
			buttonRemove.Click += new EventHandler(buttonRemove_Click);
			Button buttonOK = new Button();
			buttonOK.Bounds = new Rectangle(175, 218, 75, 25);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Bounds = new Rectangle(258, 218, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { listSites, textBoxSite, buttonAdd, buttonRemove, buttonOK, buttonCancel });

			if (File.Exists(MailListFile))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(MailListFile);
				foreach (XmlNode node in doc.DocumentElement.ChildNodes)
				{
					if (node.Attributes != null && node.Attributes.Count > 0)
						listSites.Items.Add(node.Attributes[0].Value);
				}
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (textBoxSite.Text.Trim().Length > 0)
				listSites.Items.Add(textBoxSite.Text.Trim());
			textBoxSite.Text = "";
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			if (listSites.SelectedIndex >= 0)
				listSites.Items.RemoveAt(listSites.SelectedIndex);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("maillist");
			doc.AppendChild(root);
			foreach (object site in listSites.Items)
			{
				XmlElement mail = doc.CreateElement("mail");
				mail.SetAttribute("site", site.ToString());
				root.AppendChild(mail);
			}
			doc.Save(MailListFile);
		}
	}
}
