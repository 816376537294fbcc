/*
 * Creates each kind of logger through the Logger factory methods, logs a few events and reads back
 * what reached the destination. The destinations are a file, Console.Out, a MemoryStream, Trace, a
 * composite of two streams, SMTP mail, a database table and the event log. The test sets up each
 * outside endpoint itself and removes it afterwards: a temporary folder, a redirected console, a
 * Trace listener, a one-session SMTP server on a loopback port, an in-memory SQLite database and
 * an event-log store chosen through an environment variable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using BrileTor.SystemFramework.Logging;
using BrileTor.SystemFramework.Logging.Loggers;
using Xunit;

namespace BrileTor.Tests
{
    // One test per logger the factory offers, each through Logger.Create...Logger.
    public class LoggingTests
    {
        static string Text(MemoryStream stream)
        {
            return Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF');
        }

        [Fact]
        public void FileLoggerKeepsExceptionLinesInThePatternLayoutAsTheProgramUsesIt()
        {
            // A fresh folder per run, deleted at the end, so earlier runs can't add lines.
            string path = Path.Combine(Path.GetTempPath(), "BrileTorLog" + Guid.NewGuid().ToString("N"), "PhotoAlbum.log");
            // Buffers up to 1000 events and passes only Exception level; "\r" ends each entry, and
            // the read-back splits on it.
            Logger fileLogger = Logger.CreateFileLogger(path, "{ts}{z}  [{ln:1w}]  {msg} \r");
            fileLogger.IsBufferingEnabled = true;
            fileLogger.BufferSize = 1000;
            fileLogger.Level = Level.Exception;
            fileLogger.Open();
            // Forms and calendar controls keep their own loggers open on the same file at once.
            Logger other = Logger.CreateFileLogger(path, "{msg}\r");
            other.Open();
            fileLogger.Log(Level.Debug, "entering Save");
            fileLogger.Log(Level.Exception, "disk full");
            other.Log(Level.Exception, "from another form");
            other.Close();
            fileLogger.Close();

            // The Debug event is dropped by the level, and the other logger's line comes first
            // because it closes before the buffered fileLogger writes at Close.
            string[] lines = File.ReadAllText(path).TrimStart('\uFEFF').Split(new[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            Assert.Equal("from another form", lines[0]);
            // {z} prints the UTC offset as +hh:mm or -hh:mm, and "{ln:1w}" prints the level as E.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}[+-]\d\d:\d\d  \[E\]  disk full $", lines[1]);
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        [Fact]
        public void ConsoleStreamAndTraceLoggersWriteTheFormattedEvents()
        {
            TextWriter console = Console.Out;
            StringWriter captured = new StringWriter();
            // Console.Out is put back in the finally block, so later tests still write to the real
            // console.
            Console.SetOut(captured);
            try
            {
                ConsoleLogger logger = Logger.CreateConsoleLogger("{ln:uc}: {msg}\n");
                logger.Open();
                logger.Log(Level.Info, "album saved");
                logger.Close();
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("INFO: album saved\n", captured.ToString());

            MemoryStream stream = new MemoryStream();
            StreamLogger streamLogger = Logger.CreateStreamLogger(stream);
            streamLogger.Open();
            streamLogger.Log("plain");
            streamLogger.Close();
            // With no pattern the stream logger writes timestamp, two spaces, message and CRLF;
            // the stream is still writable after the logger closes.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}  plain\r\n$", Text(stream));
            Assert.True(stream.CanWrite);

            StringWriter traced = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(traced);
            // The listener is removed again so it only collects this logger's output.
            Trace.Listeners.Add(listener);
            TraceLogger traceLogger = Logger.CreateTraceLogger();
            traceLogger.Open();
            traceLogger.Log("traced");
            traceLogger.Close();
            Trace.Listeners.Remove(listener);
            Assert.EndsWith("  traced\r\n", traced.ToString());
        }

        [Fact]
        public void CompositeLoggerOpensWritesAndClosesAllChildren()
        {
            MemoryStream one = new MemoryStream(), two = new MemoryStream();
            Logger first = Logger.CreateStreamLogger(one), second = Logger.CreateStreamLogger(two);
            CompositeLogger composite = Logger.CreateCompositeLogger(first, second);
            composite.Open();
            Assert.True(first.IsOpen && second.IsOpen);
            composite.Log(Level.Exception, "to both");
            composite.Close();
            Assert.False(first.IsOpen || second.IsOpen);
            Assert.EndsWith("to both\r\n", Text(one));
            Assert.EndsWith("to both\r\n", Text(two));
        }

        [Fact]
        public void EmailLoggerMailsEachEventThroughTheSmtpServer()
        {
            // Port 0 lets the system pick a free port, which is then read back for the logger.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            StringBuilder dialogue = new StringBuilder();
            Thread server = new Thread(() => Smtp(listener, dialogue));
            server.Start();

            // The last two strings are the subject and body patterns, which the test checks in the
            // recorded mail.
            EmailLogger logger = Logger.CreateEmailLogger("127.0.0.1:" + port, "album@example.com", "admin@example.com", null, null, "[{ln:uc}] {msg}", "{msg} at {ts}");
            logger.Open();
            logger.Log(Level.Exception, "disk full");
            logger.Close();
            // The server thread ends after QUIT, so a finished join means the whole session ran.
            Assert.True(server.Join(10000));
            listener.Stop();

            string mail = dialogue.ToString();
            Assert.Contains("RCPT TO:<admin@example.com>", mail);
            Assert.Contains("Subject: [EXCEPTION] disk full", mail);
            string[] lines = mail.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // The body is the last recorded line before QUIT, Base64 text, decoded here as UTF-8.
            string body = Encoding.UTF8.GetString(Convert.FromBase64String(lines[Array.IndexOf(lines, "QUIT") - 1]));
            Assert.Matches(@"^disk full at \d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$", body);
        }

        // A loopback SMTP server for one session: records what the client sends.
        static void Smtp(TcpListener listener, StringBuilder dialogue)
        {
            // Serves a single connection and ends after QUIT or when the client closes.
            using (TcpClient client = listener.AcceptTcpClient())
            {
                client.ReceiveTimeout = 10000;
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                writer.WriteLine("220 localhost ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    dialogue.AppendLine(line);
                    string command = line.ToUpperInvariant();
                    // After DATA every line up to the lone "." terminator is recorded as the
                    // message; the "." itself is not recorded.
                    if (command.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go ahead");
                        while ((line = reader.ReadLine()) != null && line != ".")
                            dialogue.AppendLine(line);
                        writer.WriteLine("250 queued");
                    }
                    else if (command.StartsWith("QUIT"))
                    {
                        writer.WriteLine("221 bye");
                        break;
                    }
                    else
                        writer.WriteLine("250 OK");
                }
            }
        }

        [Fact]
        public void DatabaseLoggerInsertsOneRowPerEventWithValuesAsParameters()
        {
            // Loads the SQLite provider by name with throwOnError set, so a missing provider fails
            // here with a clear error.
            Type type = Type.GetType("Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756", true);
            using (IDbConnection connection = (IDbConnection) Activator.CreateInstance(type, "Data Source=:memory:"))
            {
                connection.Open();
                using (IDbCommand create = connection.CreateCommand())
                {
                    create.CommandText = "CREATE TABLE Log (Time TEXT, Level TEXT, Message TEXT)";
                    create.ExecuteNonQuery();
                }
                // {ts}, {ln} and {msg} sit in the SQL unquoted; the message containing a quote and
                // a DROP TABLE is stored as text and the table survives.
                DatabaseLogger logger = Logger.CreateDatabaseLogger(connection, "INSERT INTO Log (Time, Level, Message) VALUES ({ts}, {ln}, {msg})");
                logger.Open();
                logger.Log(Level.Exception, "can't open 'a.jpg'); DROP TABLE Log; --");
                logger.Log(Level.Debug, "second");
                logger.Close();
                // Closing the logger leaves the connection open, so it stays the caller's to
                // close.
                Assert.Equal(ConnectionState.Open, connection.State);

                List<string> rows = new List<string>();
                using (IDbCommand select = connection.CreateCommand())
                {
                    select.CommandText = "SELECT Level, Message, Time FROM Log ORDER BY rowid";
                    using (IDataReader reader = select.ExecuteReader())
                        while (reader.Read())
                            rows.Add(reader.GetString(0) + "|" + reader.GetString(1) + "|" + reader.GetString(2).Length);
                }
                // 23 is the length of a timestamp written as year-month-day
                // hour:minute:second.milliseconds.
                Assert.Equal(new[] { "Exception|can't open 'a.jpg'); DROP TABLE Log; --|23", "Debug|second|23" }, rows);
            }
        }
    
        [Fact]
        public void WindowsEventLoggerWritesToTheEventLogUnderItsSource()
        {
            // Mono keeps the event log in files under the folder MONO_EVENTLOG_TYPE names.
            string store = Path.Combine(Path.GetTempPath(), "BrileTorEventLog" + Guid.NewGuid().ToString("N"));
            // Points the event log at a fresh folder for this test; it is cleared in the finally
            // block.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + store);
            try
            {
                WindowsEventLogger logger = Logger.CreateWindowsEventLogger("BrileTorTests");
                logger.Open();
                logger.Log(Level.Exception, "print failed");
                logger.Log(Level.Info, "printed");
                logger.Close();

                using (EventLog log = new EventLog("Application"))
                {
                    EventLogEntry[] entries = new EventLogEntry[log.Entries.Count];
                    log.Entries.CopyTo(entries, 0);
                    Assert.Equal(2, entries.Length);
                    Assert.Equal("BrileTorTests", entries[0].Source);
                    // The Exception event is stored as an Error entry, and the Info event as
                    // Information.
                    Assert.Equal(EventLogEntryType.Error, entries[0].EntryType);
                    Assert.EndsWith("print failed\r\n", entries[0].Message);
                    Assert.Equal(EventLogEntryType.Information, entries[1].EntryType);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
                if (Directory.Exists(store))
                    Directory.Delete(store, true);
            }
        }
    }
}
