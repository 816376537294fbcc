using System;
using System.Data;
using System.Text;
using BrileTor.SystemFramework.Logging.Common.Pattern;
using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Runs one SQL statement per event, e.g. "INSERT INTO Log (Time, Level, Message) VALUES
	/// ({ts}, {ln}, {msg})". Each {key} of the pattern becomes a parameter (@p0, @p1...) holding
	/// that event value, so values never become SQL text. The connection is opened with the
	/// logger if it is closed, and then closed with it.
	/// </summary>
	public sealed class DatabaseLogger : Logger
	{
		private readonly IDbConnection connection;
		private readonly string commandText;
		private readonly Token[] fields;
		private bool isConnectionOwned;

		public DatabaseLogger(IDbConnection _connection, string _sqlPattern)
		{
			if (_connection == null || _sqlPattern == null) {
				throw new ArgumentNullException();
			}
			connection = _connection;
			this.m_eventFormatter = new PatternEventFormatter(_sqlPattern);
			Token[] tokens = new PatternParser(true, true, false, true, false).Parse(_sqlPattern);
			StringBuilder sql = new StringBuilder();
			int count = 0;
			foreach (Token token in tokens) {
				if (token.Type == TokenType.Text) {
					sql.Append(token.Text);
				} else {
					sql.Append("@p").Append(count++);
				}
			}
			commandText = sql.ToString();
			fields = new Token[count];
			count = 0;
			foreach (Token token in tokens) {
				if (token.Type != TokenType.Text) {
					fields[count++] = token;
				}
			}
		}

		protected override void AcquireResources()
		{
			isConnectionOwned = (connection.State == ConnectionState.Closed);
			if (isConnectionOwned) {
				connection.Open();
			}
		}

		protected override void ReleaseResources()
		{
			if (isConnectionOwned) {
				connection.Close();
			}
		}

		protected override void Write(Event _event)
		{
			using (IDbCommand command = connection.CreateCommand()) {
				command.CommandText = commandText;
				for (int i = 0; i < fields.Length; i++) {
					IDbDataParameter parameter = command.CreateParameter();
					parameter.ParameterName = "@p" + i;
					if (fields[i].Type == TokenType.Data) {
						parameter.Value = (_event.Data == null) ? (object) DBNull.Value : m_eventFormatter.DataFormatter.Format(_event.Data);
					} else {
						parameter.Value = fields[i].Format(_event);
					}
					command.Parameters.Add(parameter);
				}
				command.ExecuteNonQuery();
			}
		}
	}
}
