using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using System.Threading;
using ArchestrA.Engine;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ArchestraEditorFramework;
using Xunit;

namespace ElleLix.Tests.SqlDataEditor
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, and the class fixture gives every
    /// test here the same SqlDataServerFixture instance.
    /// </summary>
    [Collection("Editors")]
    public class SQLDataEditorTests : IClassFixture<SqlDataServerFixture>
    {
        /// <summary>
        /// Returns the list row whose first cell equals the column name, as an array of its
        /// sub-item texts. Single throws when no row or more than one row matches, so a missing or
        /// duplicated column fails the test right here.
        /// </summary>
        private static string[] Cells(SQLDataHarness h, string column)
        {
            ListViewItem item = h.Get<ListView>("listBox1").Items.Cast<ListViewItem>().Single(i => i.Text == column);
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>
        /// Convert.ToString turns each entry into text, so the entries compare as strings whatever
        /// object type the combo box holds.
        /// </summary>
        private static string[] Items(SQLDataHarness h, string combo)
        {
            return h.Get<ComboBox>(combo).Items.Cast<object>().Select(Convert.ToString).ToArray();
        }

        /// <summary>
        /// Selects the FIELD child of the TABLE root whose fieldname attribute equals the column.
        /// The cast yields null when no field matches, so a later GetAttribute call throws instead
        /// of returning an empty value.
        /// </summary>
        private static XmlElement Field(string tableDef, string column)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(tableDef);
            return (XmlElement)doc.SelectSingleNode("TABLE/FIELD[@fieldname='" + column + "']");
        }

        /// <summary>Opens the sample and fills its table definition from dbo.Batches.</summary>
        private static SQLDataHarness OpenFilled()
        {
            // The caller owns the harness and disposes it with a using block.
            SQLDataHarness h = new SQLDataHarness();
            h.Editor.MainTabControl.SelectedTab = h.Get<TabPage>("tabDataQuery");
            h.Raise("buttonFillFromDB_Click");
            // Clears whatever messages the fill produced, so a test's later TakeMessages call sees
            // only its own messages.
            h.TakeMessages();
            return h;
        }

        [Fact]
        public void ConnectionSettingsFollowTheAuthenticationMode()
        {
            // Disposing the harness at the end of the using block ends this editor instance before
            // the next test opens a new one.
            using (SQLDataHarness h = new SQLDataHarness())
            {
                ComboBox mode = h.Get<ComboBox>("cbAuthMode");
                TextBox domain = h.Get<TextBox>("tbDomain"), user = h.Get<TextBox>("tbUserName"), password = h.Get<TextBox>("tbPassword");
                // The sample opens in mode 2, which is saved as SQL Server Authentication: domain
                // is off, user name and password are on.
                Assert.Equal(2, mode.SelectedIndex);
                Assert.Equal(new[] { false, true, true }, new[] { domain.Enabled, user.Enabled, password.Enabled });
                Assert.Equal("demo-password", password.Text);

                // Mode 1 enables all three fields and mode 0 disables all three, so the domain is
                // used only in mode 1.
                mode.SelectedIndex = 1;
                Assert.Equal(new[] { true, true, true }, new[] { domain.Enabled, user.Enabled, password.Enabled });
                mode.SelectedIndex = 0;
                Assert.Equal(new[] { false, false, false }, new[] { domain.Enabled, user.Enabled, password.Enabled });
                mode.SelectedIndex = 2;

                // The '@' is refused with a message and the rest is kept, so "op@erator" becomes
                // "operator".
                h.Type(user, "op@erator");
                Assert.Contains("Username cannot contain", h.TakeMessages());
                Assert.Equal("operator", user.Text);
                h.Type(password, "new-secret");
                h.Get<TextBox>("aasServerName").Text = "127.0.0.1,1433";
                Assert.Contains("Server Name cannot contain", h.TakeMessages());
                Assert.Equal("127.0.0.11433", h.Get<TextBox>("aasServerName").Text);
                // Puts a plain address back before Apply, so the saved server name is a known
                // value.
                h.Get<TextBox>("aasServerName").Text = "127.0.0.1";
                Assert.True(h.Apply());

                Assert.Equal("SQL Server Authentication", h.Saved("AuthenicationMode"));
                Assert.Equal("operator", h.Saved("_UserName"));
                // The cipher type is looked up by name in the editor's assembly and created with
                // its non-public constructor. The expected value comes from encrypting the same
                // text, so the assertion holds only if encrypting a text twice gives the same
                // result.
                Type cipher = typeof(_SQLDataEditor).Assembly.GetType("SqlDataCommon.RandomPermutationCipher");
                Assert.Equal(cipher.GetMethod("EncryptString").Invoke(Activator.CreateInstance(cipher, true), new object[] { "new-secret" }), h.Saved("_UserPassword"));
                Assert.Equal("127.0.0.1", h.Saved("DBServerName"));
            }
        }

        [Fact]
        public void PasswordStoredThroughTheCipherIsShownPlain()
        {
            // The stored value is made with the editor's own cipher, outside the editor.
            Type cipher = typeof(_SQLDataEditor).Assembly.GetType("SqlDataCommon.RandomPermutationCipher");
            object rpc = Activator.CreateInstance(cipher, true);
            string stored = (string)cipher.GetMethod("EncryptString").Invoke(rpc, new object[] { "s3cret;pw" });
            // Makes sure the stored form differs from the plain text, so the later check shows
            // that the editor decrypts it.
            Assert.NotEqual("s3cret;pw", stored);
            // The prepare callback writes the encrypted password into the object's data before the
            // editor reads it.
            using (SQLDataHarness h = new SQLDataHarness(prepare: cas => cas.set_Data("_UserPassword", "value", stored)))
            {
                Assert.Equal("s3cret;pw", h.Get<TextBox>("tbPassword").Text);
            }
        }

        [Fact]
        public void ListsTheServersDatabasesAndTablesOrViews()
        {
            using (SQLDataHarness h = new SQLDataHarness())
            {
                // Opening the drop-down fills the list from the server, so the server's own system
                // database shows up next to the demo one.
                h.Raise("comboBoxDatabase_DropDown");
                Assert.Contains("SQLDataDemo", Items(h, "comboBoxDatabase"));
                Assert.Contains("master", Items(h, "comboBoxDatabase"));

                h.Raise("comboBoxTableName_DropDown");
                // With views off, only the table is listed and the view is not.
                Assert.Equal(new[] { "dbo.Batches" }, Items(h, "comboBoxTableName"));

                // Switching to views relabels the prompt and clears the name, so a table name is
                // not kept as a view name.
                h.Get<aaCheckBox>("aaUseDatabaseView").Checked = true;
                Assert.Equal("View name:", h.Get<Label>("aasTableNamePrompt").Text);
                Assert.Equal("", h.Get<ComboBox>("comboBoxTableName").Text);
                h.Raise("comboBoxTableName_DropDown");
                Assert.Equal(new[] { "dbo.PassedBatches" }, Items(h, "comboBoxTableName"));
                h.Get<ComboBox>("comboBoxTableName").SelectedIndex = 0;
                Assert.True(h.Apply());
                Assert.Equal("dbo.PassedBatches", h.Saved("DBTableName"));
                Assert.Equal(true, h.Saved("UseDatabaseView"));
                // Listing, selecting and saving all went through without a single message box.
                Assert.Empty(h.Messages);
            }
        }

        [Fact]
        public void TestConnectionChecksServerDatabaseAndTable()
        {
            using (SQLDataHarness h = new SQLDataHarness())
            {
                // One click reports the server, database and table checks together, all in one
                // message.
                h.Raise("buttonConnect_Click");
                string report = h.TakeMessages();
                Assert.Contains("Connection to SQL Server on \"127.0.0.1\" succeeded", report);
                Assert.Contains("Database \"SQLDataDemo\" exists in SQL Server", report);
                Assert.Contains("Table \"dbo.Batches\" exists in \"SQLDataDemo\"", report);

                // A bad table and then a bad database are each named in their own failure line.
                h.Get<ComboBox>("comboBoxTableName").Text = "Missing";
                h.Raise("buttonConnect_Click");
                Assert.Contains("Table \"Missing\" does not exist in \"SQLDataDemo\"", h.TakeMessages());

                h.Get<ComboBox>("comboBoxDatabase").Text = "NoSuchDb";
                h.Raise("buttonConnect_Click");
                Assert.Contains("Database \"NoSuchDb\" does not exist in SQL Server", h.TakeMessages());
            }
        }

        [Fact]
        public void WindowsAndHostLogonsFailWithTheirReason()
        {
            using (SQLDataHarness h = new SQLDataHarness())
            {
                // Mode 1 needs a domain, and the editor says so when the domain is empty.
                h.Get<ComboBox>("cbAuthMode").SelectedIndex = 1;
                h.Raise("buttonConnect_Click");
                Assert.Contains("you must specify 'Domain'", h.TakeMessages());

                // With a domain set, the logon fails and the report carries the Windows logon
                // error text.
                h.Get<TextBox>("tbDomain").Text = "PLANT";
                h.Raise("buttonConnect_Click");
                string report = h.TakeMessages();
                Assert.Contains("Connection to SQL Server on \"127.0.0.1\" failed", report);
                Assert.Contains("Logon Failure: Unknown Domain, UserName, or Bad Password.", report);

                // Mode 0 uses the process's own identity; the failure report names Kerberos.
                h.Get<ComboBox>("cbAuthMode").SelectedIndex = 0;
                h.Raise("buttonConnect_Click");
                report = h.TakeMessages();
                Assert.Contains("Connection to SQL Server on \"127.0.0.1\" failed", report);
                Assert.Contains("Kerberos", report);
            }
        }

        [Fact]
        public void FillsTheTableDefinitionFromTheDatabase()
        {
            // The list holds the dbo.Batches columns read from the server.
            using (SQLDataHarness h = OpenFilled())
            {
                // name, type, attribute, access, unique, visible
                Assert.Equal(new[] { "BatchID", "Integer", "---", "ReadOnly", "True", "True" }, Cells(h, "BatchID"));
                Assert.Equal(new[] { "Product", "String", "---", "ReadWrite", "True", "True" }, Cells(h, "Product"));
                Assert.Equal(new[] { "Weight", "Float", "---", "ReadWrite", "False", "True" }, Cells(h, "Weight"));
                Assert.Equal(new[] { "Passed", "Boolean", "---", "ReadWrite", "False", "True" }, Cells(h, "Passed"));
                Assert.Equal(new[] { "Produced", "DateTime", "---", "ReadWrite", "False", "True" }, Cells(h, "Produced"));
                Assert.Equal(new[] { "Notes", "BigString", "---", "ReadWrite", "False", "True" }, Cells(h, "Notes"));
                // A column with a default is filled by the server: read-only at run time.
                Assert.Equal("ReadOnly", Cells(h, "Line")[3]);
                // Eight columns: the six above, plus Line and Quantity.
                Assert.Equal(8, h.Get<ListView>("listBox1").Items.Count);
                // The fill also finds the identity column and writes it into the identity text
                // box.
                Assert.Equal("BatchID", h.Get<TextBox>("textBoxIdenityColumn").Text);

                Assert.True(h.Apply());
                Assert.Equal("BatchID", h.Saved("IdentityColumnName"));
                string tableDef = (string)h.Saved("_TableDef");
                // nullable is saved as "0" or "1". Product is "0", and this is why the delete test
                // below refuses to delete it.
                Assert.Equal("0", Field(tableDef, "Product").GetAttribute("nullable"));
                Assert.Equal("1", Field(tableDef, "Quantity").GetAttribute("nullable"));
            }
        }

        [Fact]
        public void ComputedColumnsAreReadOnlyAndTheIdentityIsFound()
        {
            // Each call opens its own connection and runs one statement, apart from the editor.
            Action<string> run = sql =>
            {
                using (System.Data.SqlClient.SqlConnection c = new System.Data.SqlClient.SqlConnection("Data Source=127.0.0.1;Initial Catalog=SQLDataDemo;User ID=sa;Password=sa;Encrypt=false"))
                {
                    c.Open();
                    new System.Data.SqlClient.SqlCommand(sql, c).ExecuteNonQuery();
                }
            };
            // The table has an identity key, two plain columns and one column computed from the
            // other two.
            run("CREATE TABLE Readings (ReadingID int IDENTITY(1,1) PRIMARY KEY, Volts real, Amps real, Watts real GENERATED ALWAYS AS (Volts * Amps))");
            // The finally block drops the table even when an assertion fails, so the next run can
            // create it again.
            try
            {
                // Points the sample at dbo.Readings by editing the object's XML before the editor
                // loads it.
                using (SQLDataHarness h = new SQLDataHarness(xml => xml.Replace("value=\"dbo.Batches\"", "value=\"dbo.Readings\"")))
                {
                    h.Editor.MainTabControl.SelectedTab = h.Get<TabPage>("tabDataQuery");
                    h.Raise("buttonFillFromDB_Click");
                    // An empty message string means the fill went through without an error.
                    Assert.Equal("", h.TakeMessages());
                    // The computed column is filled as read-only, while a plain column such as
                    // Volts stays read-write.
                    Assert.Equal(new[] { "Watts", "Float", "---", "ReadOnly", "False", "True" }, Cells(h, "Watts"));
                    Assert.Equal("ReadWrite", Cells(h, "Volts")[3]);
                    Assert.True(h.Apply());
                    string tableDef = (string)h.Saved("_TableDef");
                    // A field's parent is the TABLE element; for this table it saves need_ident as
                    // "0".
                    Assert.Equal("0", ((XmlElement)Field(tableDef, "Watts").ParentNode).GetAttribute("need_ident"));
                    Assert.Equal("0", Field(tableDef, "ReadingID").GetAttribute("nullable"));
                }
            }
            finally
            {
                run("DROP TABLE Readings");
            }
        }

        [Fact]
        public void EditsColumnsWithTheirRules()
        {
            using (SQLDataHarness h = OpenFilled())
            {
                TextBox name = h.Get<TextBox>("TextBoxColumnName");
                ComboBox types = h.Get<ComboBox>("comboTypes");
                aaCheckBox unique = h.Get<aaCheckBox>("checkUniqueKey");

                // Add appends NewColumn1 with the defaults shown, 8 + 1 = 9 rows, and loads it
                // into the editing controls.
                h.Raise("buttonAdd_Click");
                Assert.Equal(new[] { "NewColumn1", "Float", "---", "ReadWrite", "False", "True" }, Cells(h, "NewColumn1"));
                Assert.Equal("NewColumn1", name.Text);

                // Invalid characters are refused as they are typed.
                KeyPressEventArgs key = new KeyPressEventArgs('#');
                // Handled set to true means the key is swallowed and the character never reaches
                // the box.
                h.Raise("TextBoxColumnName_KeyPress", key);
                Assert.True(key.Handled);
                Assert.Contains("cannot contain any of the following characters", h.TakeMessages());

                // Raising Enter before the change and Validating after it copies focus coming into
                // the box and then leaving it. A refused rename goes back to the name the box held
                // when it was entered.
                h.Raise("TextBoxColumnName_Enter");
                name.Text = "Shift";
                h.Raise("TextBoxColumnName_Validating", new CancelEventArgs());
                types.SelectedItem = "String";
                h.Get<ComboBox>("comboBoxRuntimeAccess").SelectedItem = "ReadOnly";
                // The tag control's second child holds the reference text, and it shows in the
                // attribute cell.
                h.Get<Control>("textTag").Controls[1].Text = "Line_001.Shift";
                h.Get<aaCheckBox>("checkDisplayDatasheet").Checked = false;
                // Each edit reaches the list row at once, without Apply.
                Assert.Equal(new[] { "Shift", "String", "Line_001.Shift", "ReadOnly", "False", "False" }, Cells(h, "Shift"));

                // Column names stay unique.
                h.Raise("TextBoxColumnName_Enter");
                name.Text = "Product";
                h.Raise("TextBoxColumnName_Validating", new CancelEventArgs());
                Assert.Contains("Column names must be unique", h.TakeMessages());
                Assert.Equal("Shift", name.Text);

                // A BigString column can't be unique.
                unique.Checked = true;
                // Choosing BigString for a unique column clears Unique and shows a message.
                types.SelectedItem = "BigString";
                Assert.Contains("cannot be defined as \"Unique\"", h.TakeMessages());
                Assert.False(unique.Checked);

                // The identity column must be unique and can't be a BigString.
                h.Get<ListView>("listBox1").Items["BatchID"].Selected = true;
                // Selecting BatchID moves the editing controls to that row. BigString is then
                // refused, and the type stays Integer.
                types.SelectedItem = "BigString";
                Assert.Contains("The Identity Column cannot be a BigString.", h.TakeMessages());
                Assert.Equal("Integer", Cells(h, "BatchID")[1]);
                unique.Checked = false;
                // Clearing Unique is only checked on Validating, which turns it back on.
                h.Raise("checkUniqueKey_Validating", new CancelEventArgs());
                Assert.Contains("The Identity Column must be defined as unique.", h.TakeMessages());
                Assert.True(unique.Checked);

                h.Get<ListView>("listBox1").Items["Shift"].Selected = true;
                // Answer is the harness's reply to the confirmation box. "Yes" deletes the
                // selected column.
                h.Answer = "Yes";
                h.Raise("buttonDelete_Click");
                Assert.Contains("Are you sure you want to delete this column?", h.TakeMessages());
                Assert.DoesNotContain("Shift", h.Get<ListView>("listBox1").Items.Cast<ListViewItem>().Select(i => i.Text));

                h.Get<ListView>("listBox1").Items["Product"].Selected = true;
                // Product can't be deleted, because its column can't hold NULLs. 9 rows less the
                // deleted Shift leaves 8, so Product is still there.
                h.Answer = "No";
                h.Raise("buttonDelete_Click");
                Assert.Contains("the column could not contain NULLS", h.TakeMessages());
                Assert.Equal(8, h.Get<ListView>("listBox1").Items.Count);
            }
        }

        [Fact]
        public void SavesTheDefinitionAsTheRuntimeReadsIt()
        {
            using (SQLDataHarness h = OpenFilled())
            {
                // Selecting a row moves the editing controls to it, so each change below goes to
                // the row selected just before it.
                h.Get<ListView>("listBox1").Items["Product"].Selected = true;
                h.Get<Control>("textTag").Controls[1].Text = "Line_001.Product";
                h.Get<ListView>("listBox1").Items["Notes"].Selected = true;
                h.Get<ComboBox>("comboBoxRuntimeAccess").SelectedItem = "None";
                h.Get<aaCheckBox>("checkDisplayDatasheet").Checked = false;
                Assert.True(h.Apply());

                XmlDocument doc = new XmlDocument();
                doc.LoadXml((string)h.Saved("_TableDef"));
                XmlElement table = doc.DocumentElement;
                Assert.Equal("TABLE", table.Name);
                Assert.Equal(new[] { "127.0.0.1", "SQLDataDemo", "dbo.Batches" },
                    new[] { table.GetAttribute("servername"), table.GetAttribute("database"), table.GetAttribute("tablename") });
                XmlElement product = Field(doc.OuterXml, "Product"), notes = Field(doc.OuterXml, "Notes");
                // Product, unique and read-write, saves primary "1" and access "2". Notes, with
                // access None and hidden, saves primary "0", access "0" and display "0".
                Assert.Equal(new[] { "String", "Line_001.Product", "1", "2", "1" },
                    new[] { "fieldtype", "tag", "primary", "access", "display" }.Select(product.GetAttribute).ToArray());
                Assert.Equal(new[] { "BigString", "0", "0", "0" },
                    new[] { "fieldtype", "primary", "access", "display" }.Select(notes.GetAttribute).ToArray());
                Assert.Equal(8, table.SelectNodes("FIELD").Count);
            }
            // Renaming the table is recorded against the definition as it was loaded.
            using (SQLDataHarness h = new SQLDataHarness(xml => xml.Replace("name=\"_TableDef\" type=\"string\" value=\"\"",
                "name=\"_TableDef\" type=\"string\" value=\"&lt;TABLE servername='127.0.0.1' database='SQLDataDemo' tablename='dbo.Old' need_ident='1' /&gt;\"")))
            {
                // Only the table name's save handler is raised. It writes a TABLE_CHANGE element
                // into the hidden text box.
                h.Raise("aasTableName_SaveData");
                Assert.Contains("<TABLE_CHANGE name_to=\"dbo.Batches\" name_from=\"dbo.Old\" />", h.Get<TextBox>("aaTextHidden").Text);
            }
        }

        [Fact]
        public void TheRuntimeObjectReadsTheSavedDefinition()
        {
            // Built inside the using block from the values the editor has just saved.
            string xml;
            using (SQLDataHarness h = OpenFilled())
            {
                h.Get<ListView>("listBox1").Items["Product"].Selected = true;
                h.Get<Control>("textTag").Controls[1].Text = "Line_001.Product";
                Assert.True(h.Apply());
                // The runtime engine's object (042's attribute ids) with what the editor saved.
                xml = "<object tagname='SQLData_001' primitive='100'>" +
                    "<attribute id='100' type='String'>" + h.Saved("DBName") + "</attribute>" +
                    "<attribute id='101' type='String'>" + h.Saved("DBTableName") + "</attribute>" +
                    "<attribute id='102' type='String'>" + h.Saved("DBServerName") + "</attribute>" +
                    "<attribute id='103' type='String'>" + SecurityElement.Escape((string)h.Saved("_TableDef")) + "</attribute>" +
                    "<attribute id='105' type='String' /><attribute id='107' type='String' />" +
                    "<attribute id='114' type='Integer'>" + h.Saved("DBWriteTimeout") + "</attribute>" +
                    "<attribute id='130' type='String'>" + string.Concat(((string)h.Saved("_UserPassword")).Select(c => "&#" + (int)c + ";")) + "</attribute>" +
                    "<attribute id='131' type='String'>" + h.Saved("_UserName") + "</attribute>" +
                    "<attribute id='134' type='String' /><attribute id='135' type='String' />" +
                    "<attribute id='136' type='Boolean' sethandler='false'>true</attribute>" +
                    "<attribute id='140' type='String'>" + h.Saved("IdentityColumnName") + "</attribute>" +
                    "<attribute id='143' type='Enum' sethandler='false'>3</attribute>" +
                    "<attribute id='150' type='Boolean'>true</attribute>" +
                    "<attribute id='160' type='Boolean' sethandler='false'>false</attribute>" +
                    "<attribute id='168' type='Status' array='true' />" +
                    "<attribute id='170' type='Integer'>15</attribute><attribute id='171' type='Integer'>5</attribute>" +
                    "<attribute id='172' type='Integer'>30</attribute><attribute id='173' type='Integer'>100</attribute>" +
                    "<reference name='Line_001.Product' type='String'>none</reference></object>";
            }
            // The engine is started once and then moved forward by calling Scan by hand.
            RuntimeEngine engine = new RuntimeEngine(typeof(SQLDataRuntimeServer.SQLDataRuntime), EngineStore.Parse(xml));
            engine.Start();
            // Names without a dot are looked up as "me." on SQLData_001. Dotted names such as
            // Line_001.Product are looked up as given.
            Func<string, string> value = name => engine.Store.Get(engine.Store.Resolve(name.Contains(".") ? name : "me." + name, "SQLData_001")).GetString();
            Stopwatch watch = Stopwatch.StartNew();
            EngineWrite write = null;
            int connectedScans = 0;
            // Reports whether the Batches_aaQuality table exists yet, by counting it in
            // sys.tables.
            Func<bool> qualityTableMade = () =>
            {
                using (System.Data.SqlClient.SqlConnection c = new System.Data.SqlClient.SqlConnection("Data Source=127.0.0.1;Initial Catalog=SQLDataDemo;User ID=sa;Password=sa;Encrypt=false"))
                {
                    c.Open();
                    return Convert.ToInt32(new System.Data.SqlClient.SqlCommand("SELECT COUNT(*) FROM sys.tables WHERE name = 'Batches_aaQuality'", c).ExecuteScalar()) == 1;
                }
            };
            // Keeps scanning until the write has been issued and has completed, and the reference
            // no longer holds its first value "none".
            while (write == null || !write.Completed || value("Line_001.Product") == "none")
            {
                // Stops after 15 seconds and shows the object's ErrorDesc.
                Assert.True(watch.ElapsedMilliseconds < 15000, "timed out: " + value("ErrorDesc"));
                // The connection's own commands (database, tables, column types, quality table) run first.
                if (write == null && value("DBConnectState") == "True" && qualityTableMade() && ++connectedScans > 10)
                {
                    write = engine.Write("DBToAttrCmd", "true");
                }
                engine.Scan();
                // A short sleep between scans gives the object's database work time to finish.
                Thread.Sleep(20);
            }
            // "Widget" is the value read from the table through DBToAttrCmd, and RecordCnt is 3
            // because the table has three rows.
            Assert.Equal("Widget", value("Line_001.Product"));
            Assert.Equal("3", value("RecordCnt"));
            engine.Stop();
        }

        [Fact]
        public void QueryColumnAndValueOrTheQueryString()
        {
            using (SQLDataHarness h = OpenFilled())
            {
                ComboBox column = h.Get<ComboBox>("cbQueryColumn");
                // The drop-down lists the eight columns of the filled definition.
                h.Raise("cbQueryColumn_DropDown");
                Assert.Equal(8, column.Items.Count);
                column.SelectedItem = "Product";
                h.Type(h.Get<TextBox>("aaQueryColumnValue"), "Widget");
                Assert.True(h.Apply());
                Assert.Equal("Product", h.Saved("QueryColumnName"));
                Assert.Equal("Widget", h.Saved("QueryColumnValue"));

                // Turning on the query string disables the column and value group, clears the
                // column, and saves both values as empty.
                h.Get<aaCheckBox>("checkQueryString").Checked = true;
                Assert.False(h.Get<GroupBox>("groupRuntimeQuery").Enabled);
                Assert.Equal("", column.Text);
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("QueryStringEnable"));
                Assert.Equal("", h.Saved("QueryColumnName"));
                Assert.Equal("", h.Saved("QueryColumnValue"));
            }
        }

        [Fact]
        public void DatasheetShowsTheFilteredRows()
        {
            using (SQLDataHarness h = OpenFilled())
            {
                TextBox filter = h.Get<TextBox>("textFilter");
                ListView data = h.Get<ListView>("listDataView");
                // Refresh reads all three rows with all eight columns.
                h.Raise("buttonRefresh_Click");
                Assert.Equal(3, data.Items.Count);
                Assert.Equal(8, data.Columns.Count);
                Assert.Equal("Number of Records: 3", h.Get<Label>("labelNumRecords").Text);

                filter.Text = "Quantity > 5";
                h.Raise("buttonRefresh_Click");
                int product = data.Columns.Cast<ColumnHeader>().Single(c => c.Text == "Product").Index;
                // The names are sorted so the check doesn't depend on row order.
                Assert.Equal(new[] { "Gadget", "Widget" }, data.Items.Cast<ListViewItem>().Select(i => i.SubItems[product].Text).OrderBy(t => t).ToArray());

                // ';' and '--' count only outside string constants.
                filter.Text = "Notes = 'first; run'";
                h.Raise("buttonRefresh_Click");
                Assert.Single(data.Items);
                Assert.Empty(h.Messages);

                // A ';' outside quotes is refused with a message.
                filter.Text = "Quantity > 5; DELETE FROM Batches";
                h.Raise("buttonRefresh_Click");
                Assert.Contains("Filter cannot contain the character ';'", h.TakeMessages());
                filter.Text = "Product = 'Widget' -- all";
                h.Raise("buttonRefresh_Click");
                Assert.Contains("Filter cannot contain the expression '--'", h.TakeMessages());
                // An unclosed quote is reported as an invalid string constant.
                filter.Text = "Product = 'Widget";
                h.Raise("buttonRefresh_Click");
                Assert.Contains("Invalid string constant", h.TakeMessages());
                // Only the opening quote's own kind closes a string constant.
                filter.Text = "Product = 'x\"' ; DELETE FROM Batches --'";
                // 'x"' closes at its second single quote, so the ';' that follows is outside any
                // string.
                h.Raise("buttonRefresh_Click");
                Assert.Contains("Filter cannot contain the character ';'", h.TakeMessages());
                // The refused filter leaves the one row from the earlier 'first; run' filter in
                // the list.
                Assert.Single(data.Items);
            }
        }

        [Fact]
        public void OptionsDiagnosticsAndCommandSecurity()
        {
            using (SQLDataHarness h = new SQLDataHarness())
            {
                // Each value is typed into its box and saved as an integer.
                h.Type(h.Get<TextBox>("aaDCMConnectionTimeoutTextBox"), "20");
                h.Type(h.Get<TextBox>("aaTextBox3"), "45");
                h.Type(h.Get<TextBox>("textBoxTimeoutError"), "5000");
                h.Get<aaCheckBox>("aaEnableDCMDiagnostics").Checked = true;
                h.Type(h.Get<TextBox>("aaDCMDiagnosticsQueryPeriod"), "2000");
                h.Get<aaCheckBox>("cbDBReadOnly").Checked = true;
                Assert.True(h.Apply());
                Assert.Equal(20, h.Saved("DCMConnectionTimeout"));
                Assert.Equal(45, h.Saved("CommandTimeout"));
                Assert.Equal(5000, h.Saved("DBWriteTimeout"));
                Assert.Equal(true, h.Saved("EnableDCMDiagnostics"));
                Assert.Equal(2000, h.Saved("DCMDiagnostics.QueryPeriod"));
                Assert.Equal(true, h.Saved("DBReadOnly"));
                // The delete command's security icon is bound to the RecordDeleteCmd attribute.
                Assert.Equal("RecordDeleteCmd", h.Get<aaSecurityClassificationIcon>("aaRecipeDeleteSecurityClassificationIcon").Attribute);
            }
            // A template has no diagnostics of its own.
            using (SQLDataHarness h = new SQLDataHarness(xml => xml.Replace("tagname=\"SQLData_001\"", "tagname=\"$SQLData\"")))
            {
                Assert.False(h.Get<aaCheckBox>("aaEnableDCMDiagnostics").Enabled);
                Assert.False(h.Get<TextBox>("aaDCMDiagnosticsQueryPeriod").Enabled);
            }
        }
    }
}
