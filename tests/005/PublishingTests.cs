/*
 * Publishes a workbook file through the publishing form against the history-server fixture and
 * checks the stored report. The test seeds two report sites and one folder, writes a file into the
 * fixture's folder and logs on through a one-server list. It then publishes twice through Publish,
 * which presses OK while a 100 ms timer records and answers every other open dialog. After the
 * second publish, a direct SQL connection reads the report row back to check its file name, types,
 * Base64 data and folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.UI;
using ElleLix.Tests.HistData;
using Xunit;

namespace ElleLix.Tests.HistClientUI
{
    /// <summary>The publishing form (005) over the report-site tables of the history database.</summary>
    [Collection("HistData")]
    public class PublishingTests
    {
        /// <summary>
        /// Shared through the "HistData" collection; it supplies Exec, Folder, Server and
        /// ConnectionString, so rows seeded here stay visible to the form's own connection.
        /// </summary>
        private readonly HistoryServerFixture m_fx;

        public PublishingTests(HistoryServerFixture fx)
        {
            m_fx = fx;
        }

        [Fact]
        public void PublishesAReportFileIntoTheSitesFolder()
        {
            // The report web site registers itself and its folders; the form offers only sites of
            // the version it expects ("1").
            m_fx.Exec("INSERT INTO zalleDorReportSite (WISSiteName, SiteURL, SiteVersion) VALUES ('Plant site', 'http://reports/old', '0'), ('Plant site', 'http://reports/plant', '1');" +
                      "INSERT INTO zalleDorReportsFolder (ReportSiteKey, Description, ReportType) SELECT ReportSiteKey, 'Shift reports', 1 FROM zalleDorReportSite WHERE SiteURL = 'http://reports/plant'");
            string file = Path.Combine(m_fx.Folder, "shift.xls");
            byte[] bytes = { 1, 2, 3 };
            File.WriteAllBytes(file, bytes);
            // LogOn must succeed before publishing; on failure its out message becomes the
            // assertion text.
            IServersInterface servers = TagPickerTests.ListWith(m_fx.Server);
            string message;
            Assert.True(servers.Items[0].LogOn(out message), message);

            // The report name is passed as " Shift report " and comes back as "Shift report" in
            // the text, so the form trims it.
            Assert.Equal(new[] { "Report \"Shift report\" was published to http://reports/plant (Plant site)." }, Publish(servers, file));
            // Publishing the name again asks first; Yes replaces the report.
            bytes = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0, 1, 2, 3, 250 };
            File.WriteAllBytes(file, bytes);
            // With the name already present, the form asks first; the timer answers Yes, so two
            // texts are expected: the question and the completion result.
            string[] shown = Publish(servers, file);
            Assert.Equal(2, shown.Length);
            Assert.Contains("Yes", shown[0]);
            Assert.Contains("published", shown[1]);
            // Reads through the "Runtime" connection string, independent of the form, so the check
            // sees what was committed.
            using (var c = new System.Data.SqlClient.SqlConnection(m_fx.ConnectionString("Runtime")))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = "SELECT r.FileName, r.ApplicationType, r.ReportType, r.ReportData, f.Description FROM zalleDorReport r " +
                                  "JOIN zalleDorReportsFolder f ON f.ReportFolderKey = r.ReportFolderKey WHERE r.Name = 'Shift report'";
                using (var reader = cmd.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("shift.xls", reader.GetString(0));
                    // ApplicationType follows form.ApplicationType (Workbook); ReportType is
                    // expected to be Static.
                    Assert.Equal((int)aaPublishingApplicationType.Workbook, Convert.ToInt32(reader[1]));
                    Assert.Equal((int)aaReportType.Static, Convert.ToInt32(reader[2]));
                    // The file is stored Base64-encoded through its text pointer.
                    Assert.Equal(Convert.ToBase64String(bytes), reader.GetString(3));
                    Assert.Equal("Shift reports", reader.GetString(4));
                    // A single row named 'Shift report' shows the second publish replaced the
                    // first rather than adding another.
                    Assert.False(reader.Read());
                }
            }
        }

        /// <summary>Publishes the file through the form's OK; answers Yes to a question. Returns the texts shown.</summary>
        private static string[] Publish(IServersInterface servers, string file)
        {
            // Filled from the timer's Tick handler, which runs on the UI thread, so no locking is
            // needed.
            List<string> shown = new List<string>();
            // A Windows Forms Timer ticks through the message loop, so it keeps firing while a
            // modal dialog opened by OK pumps messages.
            using (aaPublishingForm form = new aaPublishingForm())
            using (Timer answer = new Timer { Interval = 100 })
            {
                form.ApplicationType = aaPublishingApplicationType.Workbook;
                form.Servers = servers;
                form.FileName = file;
                // Leading and trailing spaces check that the form trims the name before using it.
                form.ReportName = " Shift report ";
                form.Show();
                // Two site rows were inserted, but only the one with the expected version is
                // offered.
                Assert.Equal(1, TagPickerTests.Field<ComboBox>(form, "cboReportsSites").Items.Count);
                answer.Tick += delegate
                {
                    // ToList takes a snapshot because closing a dialog changes
                    // Application.OpenForms during the loop.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        // A completion dialog contributes its Results text; any other dialog
                        // contributes its top-level control texts joined by spaces.
                        shown.Add(dialog is aaPublishingComplete done ? done.Results : string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                        // Stripping "&" removes the mnemonic marker, so "&Yes" also matches;
                        // dialogs without Yes are closed.
                        Button yes = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                        if (yes != null)
                            yes.PerformClick();
                        else
                            dialog.Close();
                    }
                };
                answer.Start();
                // The timer is started before OK, so it is already running when the first dialog
                // appears.
                TagPickerTests.Field<Button>(form, "btnOK").PerformClick();
            }
            return shown.ToArray();
        }
    }
}
