/*
 * Sends each logged event as one mail message. The constructors fill in the default server and
 * subject, and choose a plain or a pattern body formatter. AcquireResources builds the SmtpClient
 * from the server address, Write formats the subject and body and sends them, and ReleaseResources
 * disposes the client and clears it. Write uses that client, so it works only between
 * AcquireResources and ReleaseResources.
 */
using System;
using System.Net.Mail;
using BrileTor.SystemFramework.Logging.EventFormatters;
using BrileTor.SystemFramework.Logging.Common.Pattern.Patterns;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Mails each event through an SMTP server ("host" or "host:port", the local machine by
	/// default). The subject and body are patterns (see PatternEventFormatter), e.g. subject
	/// "[{ln:uc}] {msg:30l}"; without them the subject is a summary and the body the plain event.
	/// </summary>
	public sealed class EmailLogger : Logger
	{
		private const string DEFAULT_SERVER = "localhost";
		private const string DEFAULT_SUBJECT = "[{sn:uc}][{an:uc}][{ln:uc,1w}] {msg:30l}";

		private readonly string serverAddress;
		private readonly string from;
		private readonly string to;
		private readonly string cc;
		private readonly string bcc;
		private readonly SummaryPattern subject;
		private SmtpClient client;

		public EmailLogger(string _from, string _to)
			: this(DEFAULT_SERVER, _from, _to, null, null, DEFAULT_SUBJECT, null)
		{
		}

		public EmailLogger(string _serverAddress, string _from, string _to)
			: this(_serverAddress, _from, _to, null, null, DEFAULT_SUBJECT, null)
		{
		}

		public EmailLogger(string _from, string _to, string _cc, string _bcc, string _subject, string _body)
			: this(DEFAULT_SERVER, _from, _to, _cc, _bcc, _subject, _body)
		{
		}

		public EmailLogger(string _serverAddress, string _from, string _to, string _cc, string _bcc, string _subject, string _body)
		{
			if (_serverAddress == null || _from == null || _to == null) {
				throw new ArgumentNullException();
			}
			serverAddress = _serverAddress;
			from = _from;
			to = _to;
			cc = _cc;
			bcc = _bcc;
			// A null subject falls back to DEFAULT_SUBJECT, so subject is never null, while cc,
			// bcc and the body may stay null.
			subject = new SummaryPattern((_subject == null) ? DEFAULT_SUBJECT : _subject);
			if (_body == null) {
				this.m_eventFormatter = new SimpleEventFormatter();
			} else {
				this.m_eventFormatter = new PatternEventFormatter(_body);
			}
			this.IsContextEnabled = true;
		}

		protected override void AcquireResources()
		{
			// The address is split at its last colon, e.g. "mail:2525" gives host "mail" and port
			// 2525; a port that is not a number makes Int32.Parse throw here.
			int colon = serverAddress.LastIndexOf(':');
			if (colon < 0) {
				client = new SmtpClient(serverAddress);
			} else {
				client = new SmtpClient(serverAddress.Substring(0, colon), Int32.Parse(serverAddress.Substring(colon + 1)));
			}
		}

		protected override void ReleaseResources()
		{
			if (client != null) {
				client.Dispose();
				client = null;
			}
		}

		protected override void Write(Event _event)
		{
			MailMessage message = new MailMessage(from, to, subject.Format(_event), m_eventFormatter.Format(_event));
			// A null or empty cc or bcc adds no recipient.
			if (cc != null && cc.Length > 0) {
				message.CC.Add(cc);
			}
			if (bcc != null && bcc.Length > 0) {
				message.Bcc.Add(bcc);
			}
			message.BodyEncoding = m_encoding;
			client.Send(message);
			message.Dispose();
		}
	}
}
