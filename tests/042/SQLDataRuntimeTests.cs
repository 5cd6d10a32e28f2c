/*
 * Drives the SQLData runtime object through a RuntimeEngine on a database of its own per test, and
 * checks both the object's attributes and the rows it leaves in the database. Connected builds the
 * object's XML with a fresh database name, sets the password, starts the engine and, when
 * auto-connecting, scans until the connect and the table-making that follows it have settled.
 * Command writes a command attribute and scans until the object answers it. Value and Set read and
 * write attributes, taking a bare name as the object's own. Scalar and TableMade query the
 * database over their own connection.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using ArchestrA.Engine;
using ElleLix.Core;
using SQLDataRuntimeServer;
using Xunit;

namespace ElleLix.Tests.SQLData
{
    /// <summary>The SQLData object run by the engine stand-in against the SQL Server stand-in
    /// (SQL-user login); its connections go through the DCM, whose counters are process-wide.</summary>
    [Collection("DCM")]
    public class SQLDataRuntimeTests
    {
        /// <summary>
        /// SQL login the object connects with: the name goes into attribute 131 of the object's
        /// XML, and the password is put on _UserPassword before Start.
        /// </summary>
        private const string User = "sqldata";
        private const string Password = "sqldata-pw";
        private readonly SqlServerFixture sql;
        /// <summary>
        /// Shared by every instance of the class, since xUnit makes one instance per test, so that
        /// each Connected call in this process gets a different number; Interlocked keeps the
        /// numbers distinct if calls overlap.
        /// </summary>
        private static int databases;

        public SQLDataRuntimeTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// Table layout in the object's own XML form: BatchID is the primary key and the other
        /// three fields name Line_001 references declared in the object, which the append and copy
        /// tests read and write. It is escaped before it goes into an attribute's text.
        /// </summary>
        private const string TableDef =
            "<TABLE><FIELD fieldname='BatchID' fieldtype='Integer' primary='1' access='1' tag='---' />" +
            "<FIELD fieldname='Product' fieldtype='String' primary='0' access='2' tag='Line_001.Product' />" +
            "<FIELD fieldname='Quantity' fieldtype='Integer' primary='0' access='2' tag='Line_001.Quantity' />" +
            "<FIELD fieldname='Weight' fieldtype='Float' primary='0' access='2' tag='Line_001.Weight' /></TABLE>";

        /// <summary>An object on its own database (with a table made beforehand, if given), started and connected.</summary>
        private RuntimeEngine Connected(out string database, bool autoConnect = true, string password = null, string table = null)
        {
            // For example, the third call in process 4242 gives SQLData3_4242, so no two calls in
            // this run, and no two concurrent runs, share a database.
            database = "SQLData" + Interlocked.Increment(ref databases) + "_" + Process.GetCurrentProcess().Id;
            // With a table given, its statement runs in the new database before the object starts,
            // so the object connects to a table it did not make.
            if (table != null)
                sql.Exec(database, table);
            // autoConnect is concatenated as bool.ToString(), so the connect attribute holds True
            // or False. The three references start as Widget, 12 and 3.5, the values the first
            // append stores.
            string xml =
                "<object tagname='SQLData_001' primitive='100'>" +
                "<attribute id='100' type='String'>" + database + "</attribute>" +
                "<attribute id='101' type='String'>Batches</attribute>" +
                "<attribute id='102' type='String'>" + sql.Server + "</attribute>" +
                "<attribute id='103' type='String'>" + System.Security.SecurityElement.Escape(TableDef) + "</attribute>" +
                "<attribute id='105' type='String' /><attribute id='107' type='String' />" +
                "<attribute id='114' type='Integer'>10000</attribute>" +
                "<attribute id='130' type='String' />" +
                "<attribute id='131' type='String'>" + User + "</attribute>" +
                "<attribute id='134' type='String' /><attribute id='135' type='String' />" +
                "<attribute id='136' type='Boolean' sethandler='false'>false</attribute>" +
                "<attribute id='140' type='String'>BatchID</attribute>" +
                "<attribute id='143' type='Enum' sethandler='false'>3</attribute>" +
                "<attribute id='147' type='Boolean' sethandler='false'>false</attribute>" +
                "<attribute id='150' type='Boolean'>" + autoConnect + "</attribute>" +
                "<attribute id='168' type='Status' array='true' />" +
                "<attribute id='170' type='Integer'>15</attribute><attribute id='171' type='Integer'>5</attribute>" +
                "<attribute id='172' type='Integer'>30</attribute><attribute id='173' type='Integer'>100</attribute>" +
                "<reference name='Line_001.Product' type='String'>Widget</reference>" +
                "<reference name='Line_001.Quantity' type='Integer'>12</reference>" +
                "<reference name='Line_001.Weight' type='Float'>3.5</reference>" +
                "</object>";
            // The engine hosts the primitive type together with the store parsed from the XML; the
            // primitive is reached later through engine.Primitive.
            var engine = new RuntimeEngine(typeof(SQLDataRuntime), EngineStore.Parse(xml));
            // Set through the store before Start, so the value is in place for the first connect;
            // a null password falls back to the plain constant, and the password test passes an
            // encrypted form instead.
            Set(engine, "_UserPassword", password ?? Password);
            engine.Start();
            if (autoConnect)
            {
                // Connection state is read back as a string, so the check is against "True".
                ScanUntil(engine, () => Value(engine, "DBConnectState") == "True");
                // the connection's own commands (database, tables, column types, quality table) run first
                string name = database;
                // An out parameter cannot be captured by a lambda, hence the copy into name.
                // TableMade reads false until the database exists, so this waits for both the
                // database and the quality table.
                ScanUntil(engine, () => TableMade(name, "Batches_aaQuality"));
                // Ten more scans, about 200 ms with the sleeps, before the engine is handed to the
                // test.
                for (int i = 0; i < 10; i++)
                {
                    engine.Scan();
                    Thread.Sleep(20);
                }
            }
            return engine;
        }

        /// <summary>
        /// A name with no dot is taken as the object's own attribute (me.X), and a dotted one such
        /// as Line_001.Quantity is resolved as it stands, both relative to SQLData_001. The result
        /// is the value's string form, so flags read True or False.
        /// </summary>
        private static string Value(RuntimeEngine engine, string name) => engine.Store.Get(engine.Store.Resolve(name.Contains(".") ? name : "me." + name, "SQLData_001")).GetString();

        /// <summary>
        /// Unlike engine.Write, this puts the value and its quality straight into the store and
        /// waits for nothing; it is how tests feed input of bad quality.
        /// </summary>
        private static void Set(RuntimeEngine engine, string reference, string text, short quality = EngineStore.QualityGood)
        {
            EngineAttribute a = engine.Store.Resolve(reference.Contains(".") ? reference : "me." + reference, "SQLData_001");
            // Text is parsed by the attribute's own data type, for example "7.5" for a Float
            // reference.
            engine.Store.Put(a, EngineStore.ParseValue(a.DataType, text));
            engine.Store.PutQuality(a, quality);
        }

        private static void ScanUntil(RuntimeEngine engine, Func<bool> condition)
        {
            // The condition is checked before each scan, so one that already holds returns at
            // once. Otherwise the engine is scanned about every 20 ms, and the test fails after 15
            // seconds.
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 15000, "timed out");
                engine.Scan();
                Thread.Sleep(20);
            }
        }

        /// <summary>Sets a command and scans until the object answers it.</summary>
        private static MxStatus Command(RuntimeEngine engine, string name, string value = "true")
        {
            // The write's Completed becomes true once the object answers. One further scan follows
            // before the result is returned and the test reads attributes.
            EngineWrite write = engine.Write(name, value);
            ScanUntil(engine, () => write.Completed);
            engine.Scan();
            return write.Result;
        }

        private object Scalar(string database, string sqlText)
        {
            // A separate connection for each query, opened and disposed here, apart from the
            // connections the object makes.
            using (var c = new SqlConnection(sql.ConnectionString(database)))
            {
                c.Open();
                return new SqlCommand(sqlText, c).ExecuteScalar();
            }
        }

        /// <summary>Whether the object has made the table yet (false while its database is not made).</summary>
        private bool TableMade(string database, string table)
        {
            try
            {
                // One row in that database's sys.tables with exactly this name counts as made.
                return Convert.ToInt32(Scalar(database, "SELECT COUNT(*) FROM sys.tables WHERE name = '" + table + "'")) == 1;
            }
            catch (SqlException)
            {
                // Connecting to a database that does not exist yet throws SqlException, which is
                // read here as not made.
                return false;
            }
        }

        [Fact]
        public void ConnectCreatesTheDatabaseAndTablesAndDisconnectCloses()
        {
            RuntimeEngine engine = Connected(out string database, autoConnect: false);
            // With autoConnect off, nothing connects until this command is written. Its Result is
            // checked at once rather than through Command.
            Assert.Equal(MxStatusCategory.MxCategoryOk, engine.Write("DBConnectStateCmd", "true").Result.Category);
            ScanUntil(engine, () => Value(engine, "DBConnectState") == "True");
            ScanUntil(engine, () => TableMade(database, "Batches_aaQuality"));
            Assert.True(TableMade(database, "Batches"));

            // Disconnecting leaves ErrorCode at 0, the value read when no error is recorded.
            Assert.Equal(MxStatusCategory.MxCategoryOk, engine.Write("DBConnectStateCmd", "false").Result.Category);
            ScanUntil(engine, () => Value(engine, "DBConnectState") == "False");
            Assert.Equal("0", Value(engine, "ErrorCode"));
            engine.Stop();
        }

        [Fact]
        public void AppendsAttributesReadsToTempAndNavigatesTheRecords()
        {
            RuntimeEngine engine = Connected(out string database);
            // the column's type (read at connect) makes the unquoted value a string literal
            engine.Write("QueryColumnName", "Product");
            engine.Write("QueryColumnValue", "Widget");
            // Two appends: the first stores Quantity 12 and the second, after Set, stores 20, so
            // both rows have Product Widget and DBWriteCnt is 2.
            Assert.Equal(MxStatusCategory.MxCategoryOk, Command(engine, "AttrToDBAppendCmd").Category);
            Set(engine, "Line_001.Quantity", "20");
            Assert.Equal(MxStatusCategory.MxCategoryOk, Command(engine, "AttrToDBAppendCmd").Category);
            Assert.Equal(2, Convert.ToInt32(Scalar(database, "SELECT COUNT(*) FROM Batches WHERE Product = 'Widget'")));
            Assert.Equal("2", Value(engine, "DBWriteCnt"));

            // The read fills the temp attributes from the matching rows. RecordCurrentIndex counts
            // from 1, and record 1 is the row with quantity 12.
            Assert.Equal(MxStatusCategory.MxCategoryOk, Command(engine, "DBToTempCmd").Category);
            Assert.Equal("2", Value(engine, "RecordCnt"));
            Assert.Equal("1", Value(engine, "RecordCurrentIndex"));
            Assert.Equal("12", Value(engine, "tmpQuantity"));
            Assert.Equal("Widget", Value(engine, "tmpProduct"));

            Command(engine, "RecordSelectNextCmd");
            Assert.Equal("2", Value(engine, "RecordCurrentIndex"));
            Assert.Equal("20", Value(engine, "tmpQuantity"));
            Assert.Equal("True", Value(engine, "RecordLastSelected"));

            // A step past the last record fails with ErrorCode -211 and leaves the index at 2.
            MxStatus pastLast = Command(engine, "RecordSelectNextCmd");
            Assert.NotEqual(MxStatusCategory.MxCategoryOk, pastLast.Category);
            Assert.Equal("-211", Value(engine, "ErrorCode"));
            Assert.Equal("2", Value(engine, "RecordCurrentIndex"));

            Command(engine, "RecordSelectFirstCmd");
            Assert.Equal("12", Value(engine, "tmpQuantity"));
            Command(engine, "RecordSelectLastCmd");
            Assert.Equal("20", Value(engine, "tmpQuantity"));
            Command(engine, "RecordSelectPreviousCmd");
            Assert.Equal("1", Value(engine, "RecordCurrentIndex"));

            // Two rows still match, but MaxRecords 1 caps the read at one record.
            engine.Write("MaxRecords", "1");
            Command(engine, "DBToTempCmd");
            Assert.Equal("1", Value(engine, "RecordCnt"));
            engine.Stop();
        }

        [Fact]
        public void ReplacesFromTempWritesQualityRowsAndDeletes()
        {
            RuntimeEngine engine = Connected(out string database);
            Command(engine, "AttrToDBAppendCmd");
            engine.Write("QueryColumnName", "Product");
            // Quoted here, unlike the unquoted value in the append test; this form selects the
            // Widget row as well.
            engine.Write("QueryColumnValue", "'Widget'");
            Command(engine, "DBToTempCmd");

            // Only one row exists, so replacing from temp turns its Quantity into 99.
            engine.Write("tmpQuantity", "99");
            Assert.Equal(MxStatusCategory.MxCategoryOk, Command(engine, "TempToDBReplaceCmd").Category);
            Assert.Equal(99, Convert.ToInt32(Scalar(database, "SELECT Quantity FROM Batches")));

            // a value that is not good is refused, or stored with a quality row when quality is ignored
            Set(engine, "Line_001.Weight", "7.5", EngineStore.QualityBad);
            // The append is refused at once: its Result is read without scanning, and ErrorCode is
            // -351.
            Assert.NotEqual(MxStatusCategory.MxCategoryOk, engine.Write("AttrToDBAppendCmd", "true").Result.Category);
            Assert.Equal("-351", Value(engine, "ErrorCode"));
            Set(engine, "AttrToDBQualityIgnore", "true");
            Assert.Equal(MxStatusCategory.MxCategoryOk, Command(engine, "AttrToDBAppendCmd").Category);
            Assert.Equal(1, Convert.ToInt32(Scalar(database, "SELECT COUNT(*) FROM Batches_aaQuality WHERE ColumnName = 'Weight'")));

            Command(engine, "DBToTempCmd");
            Assert.Equal("2", Value(engine, "RecordCnt"));
            // The reread finds the two rows, and deleting the selected record leaves one.
            Assert.Equal(MxStatusCategory.MxCategoryOk, Command(engine, "RecordDeleteCmd").Category);
            Assert.Equal(1, Convert.ToInt32(Scalar(database, "SELECT COUNT(*) FROM Batches")));
            engine.Stop();
        }

        [Fact]
        public void CopiesBetweenDatabaseAttributesAndTemp()
        {
            RuntimeEngine engine = Connected(out string database);
            Command(engine, "AttrToDBAppendCmd");
            Set(engine, "Line_001.Product", "Gadget");
            Set(engine, "Line_001.Quantity", "1");

            // The attributes now hold Gadget and 1 while the stored row still holds Widget and 12;
            // this copy reaches temp only.
            Assert.Equal(MxStatusCategory.MxCategoryOk, Command(engine, "AttrToTempCmd").Category);
            Assert.Equal("Gadget", Value(engine, "tmpProduct"));

            engine.Write("tmpQuantity", "5");
            Assert.Equal(MxStatusCategory.MxCategoryOk, Command(engine, "TempToAttrCmd").Category);
            Assert.Equal("5", Value(engine, "Line_001.Quantity"));

            // With QueryStringEnable set, the free-text QueryString selects the row, and DBToAttr
            // copies Widget and 12 back into the references.
            Set(engine, "QueryStringEnable", "true");
            engine.Write("QueryString", "Product = 'Widget'");
            Assert.Equal(MxStatusCategory.MxCategoryOk, Command(engine, "DBToAttrCmd").Category);
            Assert.Equal("Widget", Value(engine, "Line_001.Product"));
            Assert.Equal("12", Value(engine, "Line_001.Quantity"));
            engine.Stop();
        }

        [Fact]
        public void AFailingStatementIsReportedInTheErrorAttributesUntilReset()
        {
            // an existing table whose Product column holds numbers
            RuntimeEngine engine = Connected(out string database, table: "CREATE TABLE Batches ([BatchID] [int] IDENTITY NOT NULL PRIMARY KEY, Product int, Quantity int, Weight float)");
            Set(engine, "QueryStringEnable", "true");
            // Naming a missing column makes the read fail. The failure shows as success 0 and
            // ErrorCode 11000, with ErrorDBRead set and DBReadFailedCnt at 1.
            engine.Write("QueryString", "NoSuchColumn = 1");
            MxStatus failed = Command(engine, "DBToTempCmd");
            Assert.Equal(0, failed.success);
            Assert.Equal("11000", Value(engine, "ErrorCode"));
            Assert.NotEqual("", Value(engine, "ErrorDesc"));
            Assert.Equal("True", Value(engine, "ErrorDBRead"));
            Assert.Equal("1", Value(engine, "DBReadFailedCnt"));

            // Code and flag are checked after ErrorsResetAllCmd; the counters are checked only
            // after DiagnosticsResetCmd, which brings both read counters to 0.
            Command(engine, "ErrorsResetAllCmd");
            Assert.Equal("0", Value(engine, "ErrorCode"));
            Assert.Equal("False", Value(engine, "ErrorDBRead"));
            Command(engine, "DiagnosticsResetCmd");
            Assert.Equal("0", Value(engine, "DBReadFailedCnt"));
            Assert.Equal("0", Value(engine, "DBReadCnt"));

            // the text product cannot go into it: the temp-to-database append fails, not succeeds
            Command(engine, "AttrToTempCmd");
            Assert.Equal(0, Command(engine, "TempToDBAppendCmd").success);
            engine.Stop();
        }

        [Fact]
        public void TheStoredPasswordIsDecryptedForTheConnectionAndHiddenFromTheAttribute()
        {
            // The cipher class is reached by reflection from the runtime's assembly, and its
            // EncryptString gives the stored form of the password.
            Type cipher = typeof(SQLDataRuntime).Assembly.GetType("SqlDataCommon.RandomPermutationCipher");
            object c = Activator.CreateInstance(cipher);
            string stored = (string)cipher.GetMethod("EncryptString").Invoke(c, new object[] { Password });
            Assert.NotEqual(Password, stored);
            RuntimeEngine engine = Connected(out string database, password: stored);
            Assert.Equal("True", Value(engine, "DBConnectState"));
            // The private dcmAccess field holds a connection string with the decrypted password,
            // while the _ConnectionString attribute ends with a fixed mask in place of it.
            object dcmAccess = typeof(SQLDataRuntime).GetField("dcmAccess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine.Primitive);
            Assert.Contains("Password=" + Password, (string)dcmAccess.GetType().GetProperty("ConnectionString").GetValue(dcmAccess));
            Assert.EndsWith("Password=<Nice Try!>", Value(engine, "_ConnectionString"));
            engine.Stop();
        }
    }
}
