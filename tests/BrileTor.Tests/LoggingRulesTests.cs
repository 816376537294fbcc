using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using BrileTor.SystemFramework.Logging;
using BrileTor.SystemFramework.Logging.Common.Pattern;
using BrileTor.SystemFramework.Logging.Common.Pattern.Patterns;
using BrileTor.SystemFramework.Logging.DataFormatters;
using BrileTor.SystemFramework.Logging.EventFormatters;
using Xunit;

namespace BrileTor.Tests
{
    // The rules the loggers rest on: buffering, level and filter, the pattern parser, data formatting.
    public class LoggingRulesTests
    {
        static string Text(MemoryStream stream)
        {
            // TrimStart drops a byte order mark if the logger wrote one, so comparisons start at
            // the first logged character.
            return Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF');
        }

        static int Lines(MemoryStream stream)
        {
            // Counts newline characters: "a\nb\n" splits into three parts, giving 2, and a
            // trailing unfinished line is not counted.
            return Text(stream).Split('\n').Length - 1;
        }

        class NoSecrets : Filter
        {
            public override bool Accepts(Event _event) { return !_event.Message.Contains("secret"); }
        }

        class GuidFormatter : TypeFormatter
        {
            public override Type SupportedType { get { return typeof(Guid); } }
            /// <summary>
            /// The "N" format is 32 hex digits with no dashes; only the first four are kept.
            /// </summary>
            public override string Format(object data) { return "guid<" + ((Guid) data).ToString("N").Substring(0, 4) + ">"; }
            public override TypeFormatter Copy() { return new GuidFormatter(); }
        }

        [Fact]
        public void BufferedEventsWaitForAFlushOrAFullBuffer()
        {
            MemoryStream stream = new MemoryStream();
            Logger logger = Logger.CreateStreamLogger(stream);
            logger.IsBufferingEnabled = true;
            logger.BufferSize = 5;
            // A 60 s auto-flush interval keeps the timer out of the test, so only Flush, a full
            // buffer or Close writes events.
            logger.AutoFlushInterval = 60000;
            logger.Open();
            try
            {
                logger.Log("one");
                logger.Log(Level.Debug, "two");
                Assert.Equal(2, logger.BufferCount);
                Assert.Equal(0, stream.Length);
                logger.Flush();
                Assert.Equal(0, logger.BufferCount);
                Assert.Equal(2, Lines(stream));

                // Five more events fill the 5-event buffer; the loop waits up to 200 × 20 ms = 4 s
                // for the two earlier lines plus these five.
                for (int i = 0; i < 5; i++)
                    logger.Log("filler " + i);
                for (int i = 0; i < 200 && Lines(stream) < 7; i++)
                    Thread.Sleep(20);
                Assert.Equal(7, Lines(stream));
                // "last" stays in the buffer until Close writes it, which makes the 8 lines
                // checked after the finally block.
                logger.Log("last");
            }
            finally
            {
                logger.Close();
            }
            Assert.Equal(8, Lines(stream));
        }

        [Fact]
        public void LevelThresholdAndFilterDropEventsAndAClosedLoggerRefusesThem()
        {
            MemoryStream stream = new MemoryStream();
            Logger logger = Logger.CreateStreamLogger(stream);
            // The Info threshold drops the Debug event and the filter drops the "secret" one even
            // at Exception level, so exactly 2 lines are written.
            logger.Level = Level.Info;
            logger.Filter = new NoSecrets();
            logger.Open();
            logger.Log(Level.Debug, "debug detail");
            logger.Log(Level.Exception, "the secret key");
            logger.Log(Level.Info, "kept info");
            logger.Log(Level.Exception, "kept exception");
            string text = Text(stream);
            Assert.Equal(2, Lines(stream));
            Assert.Contains("kept info", text);
            Assert.Contains("kept exception", text);

            Assert.True(logger.IsLoggingEnabled);
            // Level None turns logging off, which IsLoggingEnabled reports.
            logger.Level = Level.None;
            Assert.False(logger.IsLoggingEnabled);
            logger.Close();
            logger.Level = Level.All;
            // Once closed, Log throws even though Level All would accept the event.
            Assert.Throws<ApplicationException>(() => logger.Log(Level.Exception, "after close"));
        }

        [Fact]
        public void PlainMessageBelowTheThresholdIsDropped()
        {
            MemoryStream stream = new MemoryStream();
            Logger logger = Logger.CreateStreamLogger(stream);
            logger.Level = Level.Exception;
            logger.Open();
            // Log without a level is dropped under an Exception threshold.
            logger.Log("info detail");
            logger.Close();
            Assert.Equal(0, Lines(stream));
        }

        [Fact]
        public void TreeDataFormatterTakesAWideLeftMargin()
        {
            TreeDataFormatter formatter = new TreeDataFormatter();
            formatter.LeftMarginWidth = 40;
            Assert.Contains("a", formatter.Format(new object[] { "a" }));
        }

        [Fact]
        public void PatternFieldsAndOptionsShapeTheText()
        {
            Event e = new Event(new DateTime(2024, 3, 5, 7, 8, 9, 10), Level.Debug, "message text", null, "cat", "c1", "id9");
            // "1w" trims the upper-cased level name to one character, giving [D]; "4l" keeps the
            // message's first 4 characters, "mess"; "7w" pads "Debug" to 7; and "{{" writes a
            // literal brace.
            PatternEventFormatter formatter = new PatternEventFormatter("{ts} [{LN:uc,1w}] {msg:4l}|{ln:7w}|{cat}/{code}/{id} {{x}}");
            Assert.Equal("2024-03-05 07:08:09.010 [D] mess|Debug  |cat/c1/id9 {x}", formatter.Format(e));

            // Runs of spaces become Separator tokens and the brackets Text, and an unknown name
            // such as {an} is taken as a context property.
            Token[] tokens = new PatternParser(true, true, false, true, true).Parse("{msg}  [{an}] {data}");
            Assert.Equal(new[] { TokenType.EventProperty, TokenType.Separator, TokenType.Text, TokenType.ContextProperty, TokenType.Text, TokenType.Separator, TokenType.Data },
                Array.ConvertAll(tokens, t => t.Type));

            Context.CurrentContext.SetProperty("album", "Trip");
            e.Context = Context.CurrentContext.Copy();
            // The property is removed only after the copy, so "Trip" in the summary comes from the
            // event's own context.
            Context.CurrentContext.RemoveProperty("album");
            Assert.Equal("[EXCEPTION] Trip", new SummaryPattern("[{ln:uc}] {album}").Format(new Event(Level.Exception, null, null, null, null) { Context = e.Context }));

            PatternParser eventsOnly = new PatternParser(true, false, true, false, false);
            // This parser rejects context names, {data}, an upper-case field name, an unclosed
            // brace and an unknown option such as "9q".
            Assert.Throws<ArgumentException>(() => eventsOnly.Parse("{album}"));
            Assert.Throws<ArgumentException>(() => eventsOnly.Parse("{data}"));
            Assert.Throws<ArgumentException>(() => eventsOnly.Parse("{MSG}"));
            Assert.Throws<ArgumentException>(() => eventsOnly.Parse("{msg"));
            Assert.Throws<ArgumentException>(() => eventsOnly.Parse("{msg:9q}"));
            // A bad pattern throws on assignment and leaves the previous Pattern in place.
            Assert.Throws<ArgumentException>(() => formatter.Pattern = "{msg");
            Assert.Equal("{ts} [{LN:uc,1w}] {msg:4l}|{ln:7w}|{cat}/{code}/{id} {{x}}", formatter.Pattern);
        }

        [Fact]
        public void DataIsWrittenByTheDataFormattersAndTheirTypeFormatters()
        {
            Hashtable data = new Hashtable();
            data["tags"] = new object[] { "a", 2 };
            MemoryStream stream = new MemoryStream();
            Logger logger = Logger.CreateStreamLogger(stream);
            logger.EventFormatter = new PatternEventFormatter("{msg} {data}\n");
            logger.Open();
            logger.Log("saved", data);
            logger.Close();
            // The flat formatter writes the map as a list of ("key", value) pairs, with strings
            // quoted and numbers bare.
            Assert.Equal("saved [(\"tags\", [\"a\", 2])]\n", Text(stream));

            Assert.Equal("<data type=\"map\"><entry><key type=\"string\">tags</key><value type=\"list\"><value type=\"string\">a</value><value type=\"integer\">2</value></value></entry></data>",
                new XMLDataFormatter().Format(data));
            string xml = new XMLEventFormatter().Format(new Event(new DateTime(2024, 3, 5), Level.Exception, "a < b", null, "io", null, null));
            Assert.StartsWith("<event time=\"2024-03-05T00:00:00.000", xml);
            Assert.EndsWith("level=\"exception\" category=\"io\"><text>a &lt; b</text></event>", xml);

            FlatDataFormatter flat = new FlatDataFormatter();
            flat.AddTypeFormatter(new GuidFormatter());
            Guid id = Guid.NewGuid();
            Assert.Equal("[\"guid<" + id.ToString("N").Substring(0, 4) + ">\"]", flat.Format(new object[] { id }));
            // A second formatter for a type that already has one is refused.
            Assert.Throws<InvalidOperationException>(() => flat.AddTypeFormatter(new GuidFormatter()));
        }
    }
}
