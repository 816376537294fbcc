// Stand-in for the Simple MAPI wrapper (BrileTor.Win32Mapi.Mapi over mapi32.dll: address book and
// MAPISendMail) as 013 SendEmailForm calls it. No mail client or server can be had here, so the
// address book is empty (SingleAddress finds nothing) and Send delivers to an outbox folder beside the
// program (Application.StartupPath\Outbox): each mail is written there as a MIME .eml file with its
// attachments.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BrileTor.Win32Mapi
{
	public class Mapi
	{
		private ArrayList to = new ArrayList();
		private ArrayList cc = new ArrayList();
		private ArrayList attachments = new ArrayList();
		private string error = "";

		/// <summary>Lets the user pick one address from the address book; false when none is picked.</summary>
		public bool SingleAddress(string label, out string name, out string address)
		{
			name = null;
			address = null;
			error = "The address book is empty.";
			return false;
		}

		public void AddRecip(string name, string address, bool cc)
		{
			string recipient = name == address || name == null ? address : name + " <" + address + ">";
			(cc ? this.cc : to).Add(recipient);
		}

		public void Attach(string fileName)
		{
			attachments.Add(fileName);
		}

		/// <summary>Writes the mail to the outbox; false (see Error) when it has no recipient or can't be written.</summary>
		public bool Send(string subject, string body)
		{
			if (to.Count == 0)
			{
				error = "No recipient.";
				return false;
			}
			try
			{
				string boundary = "----=_Part_" + Guid.NewGuid().ToString("N");
				StringBuilder mail = new StringBuilder();
				mail.Append("Date: " + DateTime.Now.ToString("r") + "\r\n");
				mail.Append("To: " + String.Join(", ", (string[])to.ToArray(typeof(string))) + "\r\n");
				if (cc.Count > 0)
					mail.Append("Cc: " + String.Join(", ", (string[])cc.ToArray(typeof(string))) + "\r\n");
				mail.Append("Subject: " + subject + "\r\nMIME-Version: 1.0\r\n");
				mail.Append("Content-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n\r\n");
				mail.Append("--" + boundary + "\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n" + body + "\r\n");
				foreach (string file in attachments)
				{
					mail.Append("--" + boundary + "\r\nContent-Type: application/octet-stream; name=\"" + Path.GetFileName(file) + "\"\r\n");
					mail.Append("Content-Transfer-Encoding: base64\r\nContent-Disposition: attachment; filename=\"" + Path.GetFileName(file) + "\"\r\n\r\n");
					mail.Append(Convert.ToBase64String(File.ReadAllBytes(file), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
				}
				mail.Append("--" + boundary + "--\r\n");
				string outbox = Path.Combine(Application.StartupPath, "Outbox");
				Directory.CreateDirectory(outbox);
				File.WriteAllText(Path.Combine(outbox, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".eml"), mail.ToString());
				error = "";
				return true;
			}
			catch (Exception e)
			{
				error = e.Message;
				return false;
			}
		}

		/// <summary>The reason the last call failed.</summary>
		public string Error()
		{
			return error;
		}

		public void Reset()
		{
			to.Clear();
			cc.Clear();
			attachments.Clear();
		}

		public void Logoff() { }
	}
}
