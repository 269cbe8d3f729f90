/*
 * Each test writes a definitions file whose SQL names a table unique to the test instance, writes
 * the input lines, runs Engine.DoTransfer and reads the table back through Query. Results are
 * therefore checked in the database rather than inside the engine. xUnit makes a new instance per
 * test, so the folder, the table name and the captured log are fresh each time, and Dispose drops
 * the table and deletes the folder. The definition creates the table at start and then, per
 * record, selects by id before updating or inserting, as the trace test's SELECT-then-INSERT
 * shows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security;
using Npgsql;
using Pelmevia.DataAccess;
using Pelmevia.Utility;
using TransferEng;
using Xunit;

// Engine.Logger and WtDbConnectionMgr are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>
    /// Runs Engine on definitions and input files written to a temporary folder, into a table of
    /// each test's own on the PostgreSQL server that SECURITY_PG_CONNECTION names.
    /// </summary>
    public class TransferTests : IDisposable
    {
        /// <summary>
        /// id occupies characters 0–3 and name 4–19, the layout that Fixed pads to.
        /// </summary>
        const string FixedImport = "<import format=\"fixed\"><column name=\"id\" start=\"0\" length=\"4\"/><column name=\"name\" start=\"4\" length=\"16\"/></import>";

        /// <summary>
        /// The default applies only when the environment variable is unset.
        /// </summary>
        static readonly string m_sConnection = Environment.GetEnvironmentVariable("SECURITY_PG_CONNECTION") ?? "Host=localhost;Username=postgres;Password=postgres;Database=postgres";

        readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "transfer_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so the name has 41 characters: a
        /// plain identifier within PostgreSQL's 63-byte limit.
        /// </summary>
        readonly string m_sTable = "transfer_" + Guid.NewGuid().ToString("N");
        readonly List<string> m_Log = new List<string>();

        public TransferTests()
        {
            Directory.CreateDirectory(m_sFolder);
            // Each test replaces the static logger with one that fills its own m_Log.
            Engine.Logger = delegate (WtLogLevel level, string str)
            {
                m_Log.Add(level + ": " + str);
            };
        }

        public void Dispose()
        {
            // IF EXISTS covers tests that fail before the table is created.
            Query("DROP TABLE IF EXISTS " + m_sTable);
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void FixedFileInsertsNewRowsAndUpdatesFoundOnes()
        {
            string sXml = WriteDefinition(FixedImport, false, "");
            // The first run inserts ids 1 and 2; the second updates 2 and inserts 3, and the
            // apostrophes must survive into the stored names.
            new Engine().DoTransfer(sXml, "people", WriteInput(Fixed(1, "Ann"), Fixed(2, "Sean O'Brien")), "");
            // the last line as an editor leaves it, with its trailing blanks trimmed
            string sInput = WriteInput(Fixed(2, "Mary O'Neil"), Fixed(3, "Li").TrimEnd());
            new Engine().DoTransfer(sXml, "people", sInput, "");

            Assert.Equal(new[] { "1=Ann", "2=Mary O'Neil", "3=Li" }, Query("SELECT id, name FROM " + m_sTable + " ORDER BY id"));
            // Opening with FileShare.None throws if the engine still holds the input open, so this
            // checks that the file was closed.
            new FileStream(sInput, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Theory]
        [InlineData("tab", "\t", " rows_to_skip=\"1\"", "id\tname")]
        [InlineData(";", ";", "", null)]
        public void DelimitedFileSkipsItsHeaderRows(string sDelimiterAttribute, string sDelimiter, string sRowsToSkip, string sHeader)
        {
            // The delimiter is given either as the word "tab" or literally; columns are picked by
            // field index, and rows_to_skip="1" drops the header.
            string sImport = "<import format=\"delimited\" Delimiter=\"" + sDelimiterAttribute + "\"" + sRowsToSkip + "><column name=\"id\" start=\"0\"/><column name=\"name\" start=\"1\"/></import>";
            // " Ann " carries blanks that the mapping's trim="true" must remove.
            List<string> lines = new List<string> { "1" + sDelimiter + " Ann ", "2" + sDelimiter + "D'Arcy" };
            if (sHeader != null)
            {
                lines.Insert(0, sHeader);
            }

            new Engine().DoTransfer(WriteDefinition(sImport, false, ""), "people", WriteInput(lines.ToArray()), "");

            Assert.Equal(new[] { "1=Ann", "2=D'Arcy" }, Query("SELECT id, name FROM " + m_sTable + " ORDER BY id"));
        }

        [Fact]
        public void HandedInConnectionWinsOverTheDefinitions()
        {
            // The definition names a database that does not exist, so the first run must fail with
            // WtDbException.
            string sXml = WriteDefinition(FixedImport, true, "no_such_database_" + Guid.NewGuid().ToString("N"));
            string sInput = WriteInput(Fixed(1, "Ann"));
            Assert.Throws<WtDbException>(() => new Engine().DoTransfer(sXml, "people", sInput, ""));

            Engine engine = new Engine();
            engine.RequestDBConectInfo += delegate (TranslationArgs arg)
            {
                arg.ConnectionString = m_sConnection;
                // The handler's values must take precedence over the definition's database for the
                // second run to succeed.
                arg.DatabaseName = new NpgsqlConnectionStringBuilder(m_sConnection).Database;
            };
            engine.DoTransfer(sXml, "people", sInput, "");

            Assert.Equal(new[] { "1=Ann" }, Query("SELECT id, name FROM " + m_sTable));
        }

        [Fact]
        public void EventsAreRaisedForEachRecord()
        {
            List<string> events = new List<string>();
            Engine engine = new Engine();
            engine.PreTranslateEvent += delegate (DataRow dr, TranslationArgs arg)
            {
                events.Add("pre " + arg.Definition + " " + dr["name"]);
                return (true);
            };
            engine.PostTranslateEvent += delegate (DataRow dr, TranslationArgs arg)
            {
                events.Add("post " + arg.Definition + " " + arg.RecordCount + " " + dr["name"]);
                return (true);
            };

            engine.DoTransfer(WriteDefinition(FixedImport, false, ""), "people", WriteInput(Fixed(1, "Ann"), Fixed(2, "O'Brien")), "");

            // Pre and post alternate per record, and RecordCount counts from 1.
            Assert.Equal(new[] { "pre people Ann", "post people 1 Ann", "pre people O'Brien", "post people 2 O'Brien" }, events);
        }

        [Theory]
        [InlineData("x;Ann", typeof(WtDbException))]
        [InlineData("2", typeof(TransferException))]
        public void FailingRecordEndsTheTransferWhenTerminateIsSet(string sBadLine, Type expected)
        {
            string sXml = WriteDefinition("<import format=\"delimited\" Delimiter=\";\"><column name=\"id\" start=\"0\"/><column name=\"name\" start=\"1\"/></import>", true, "");
            string sInput = WriteInput("1;Ann", sBadLine, "3;Li");

            Assert.Throws(expected, () => new Engine().DoTransfer(sXml, "people", sInput, ""));
            // Only the record before the bad line is written; "3;Li" is never reached.
            Assert.Equal(new[] { "1=Ann" }, Query("SELECT id, name FROM " + m_sTable));
            // The input must be closed even though the transfer threw.
            new FileStream(sInput, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void FailingRecordIsLoggedAndSkippedWhenTerminateIsOff()
        {
            // The second line's id field holds "x", so that record fails while its neighbours
            // load.
            string sInput = WriteInput(Fixed(1, "Ann"), "   xAnn                ", Fixed(3, "Li"));
            new Engine().DoTransfer(WriteDefinition(FixedImport, false, ""), "people", sInput, "");

            // The error message is expected to give the 1-based line number and the definition
            // name.
            Assert.Contains(m_Log, s => s.StartsWith("Error: Line Number: 2 in definition: people"));
            Assert.Equal(new[] { "1=Ann", "3=Li" }, Query("SELECT id, name FROM " + m_sTable + " ORDER BY id"));
        }

        [Fact]
        public void UnknownFormatFailsAtLoad()
        {
            // Only the format word changes, so the failure must come from "csv".
            string sXml = WriteDefinition(FixedImport.Replace("\"fixed\"", "\"csv\""), false, "");

            Assert.Throws<TransferException>(() => new Engine().DoTransfer(sXml, "people", WriteInput(Fixed(1, "Ann")), ""));
        }

        [Fact]
        public void LoggerReceivesEachPreparedStatementAtTrace()
        {
            // The log must equal exactly these two lines: #id# and #name# substituted, the
            // apostrophe doubled, no UPDATE because the SELECT found nothing, and no trace line
            // for the start statement.
            new Engine().DoTransfer(WriteDefinition(FixedImport, false, ""), "people", WriteInput(Fixed(1, "O'Brien")), "");

            Assert.Equal(new[]
            {
                "Trace: SELECT id FROM " + m_sTable + " WHERE id = 1",
                "Trace: INSERT INTO " + m_sTable + " (id, name) VALUES (1, 'O''Brien')"
            }, m_Log);
        }

        [Fact]
        public void SetParmsThenDoTransferTransfersTheFile()
        {
            Engine engine = new Engine();
            // The two-step form stores the parameters first and then runs DoTransfer with none.
            engine.SetParmsForTransfer(WriteDefinition(FixedImport, false, ""), "people", WriteInput(Fixed(1, "Ann")), "");
            engine.DoTransfer();

            Assert.Equal(new[] { "1=Ann" }, Query("SELECT id, name FROM " + m_sTable));
        }

        static string Fixed(int nId, string sName)
        {
            // Fixed(1, "Ann") gives "   1Ann" followed by 13 blanks, 20 characters in all; names
            // longer than 16 are not cut.
            return (nId.ToString().PadLeft(4) + sName.PadRight(16));
        }

        string WriteInput(params string[] lines)
        {
            // A GUID file name keeps several inputs within one test apart.
            string sFile = Path.Combine(m_sFolder, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(sFile, lines);
            return (sFile);
        }

        string WriteDefinition(string sImport, bool bTerminate, string sDatabase)
        {
            // SecurityElement.Escape makes the connection string fit an XML attribute; an empty
            // sDatabase leaves the database attribute blank.
            string sXml = "<definitions><definition name=\"people\">" + sImport
                + "<export format=\"sql\" connection_string=\"" + SecurityElement.Escape(m_sConnection) + "\" database=\"" + sDatabase + "\">"
                + "<mapping><column name_in=\"id\" name_out=\"id\" trim=\"true\"/><column name_in=\"name\" name_out=\"name\" trim=\"true\"/></mapping>"
                + "<run_at_start_cmd text=\"CREATE TABLE IF NOT EXISTS T (id integer PRIMARY KEY, name varchar(40))\"/>"
                + "<select_cmd text=\"SELECT id FROM T WHERE id = #id#\"/>"
                + "<update_cmd text=\"UPDATE T SET name = '#name#' WHERE id = #id#\"/>"
                + "<insert_cmd text=\"INSERT INTO T (id, name) VALUES (#id#, '#name#')\"/>"
                + "<on_error terminate=\"" + bTerminate.ToString().ToLower() + "\"/></export></definition></definitions>";
            string sFile = Path.Combine(m_sFolder, "definitions.xml");
            // Every " T ", with a blank on each side, becomes the test's table name; the four
            // statements all write T that way.
            File.WriteAllText(sFile, sXml.Replace(" T ", " " + m_sTable + " "));
            return (sFile);
        }

        /// <summary>
        /// Each row is reported as its first two columns joined by "=", so every SELECT passed here
        /// needs at least two columns; the DROP returns no rows and is never read.
        /// </summary>
        List<string> Query(string sSql)
        {
            List<string> rows = new List<string>();
            using (NpgsqlConnection conn = new NpgsqlConnection(m_sConnection))
            {
                conn.Open();
                using (NpgsqlCommand cmd = new NpgsqlCommand(sSql, conn))
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(reader.GetValue(0) + "=" + reader.GetValue(1));
                    }
                }
            }
            return (rows);
        }
    }
}
