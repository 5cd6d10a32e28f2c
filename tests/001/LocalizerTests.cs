/*
 * Checks that the lists and tags of 001 show the strings of its localizer, that a missing string
 * gives null and cannot be formatted, and that quoting follows UseNQuote of win.ini. The win.ini
 * test points the process-wide WINDIR variable at a temporary folder and quotes inside a new
 * AppDomain, because the setting is read only once per process.
 */
using System;
using System.IO;
using System.Linq;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.Tests.HistClient
{
    /// <summary>
    /// Sharing the HistClient collection keeps these tests from running in parallel with the others
    /// there, which matters while WINDIR points elsewhere.
    /// </summary>
    [Collection("HistClient")]
    public class LocalizerTests
    {
        [Fact]
        public void ListsAndTagsShowTheLocalizedStringsOfTheirValues()
        {
            FakeServer fake = new FakeServer();
            aaStringObjectPair[] modes = aaPopulationServer.GetRetrievalModes(fake.Server, false, false, ExpectedUI.AddIn)
                                                           .Cast<aaStringObjectPair>().ToArray();
            Assert.Equal("Cyclic", modes[0].DisplayString);
            Assert.Equal(aaRetrievalMode.Cyclic, modes[0].Object);
            Assert.Equal("Round trip", modes.Last().DisplayString);
            Assert.Equal(aaRetrievalMode.RoundTrip, modes.Last().Object);

            // Round trip needs a 10.2 server.
            fake.Version10Pt2 = false;
            // With the 10.2 flag off, the fake reports itself as older, and the list must drop
            // RoundTrip.
            Assert.DoesNotContain(aaPopulationServer.GetRetrievalModes(fake.Server, false, false, ExpectedUI.AddIn).Cast<aaStringObjectPair>(),
                                  p => p.Object.Equals(aaRetrievalMode.RoundTrip));

            aaTag tag = new aaTag("Pump.Flow", fake.Server) { TypeAsTagType = aaTagType.ANALOG };
            Assert.Equal("Analog", tag.Type);
            // CycleCount localizes to the same "Cyclic" string as Cyclic.
            Assert.Equal("Cyclic", aaTag.LocalizeRetrievalMode(aaRetrievalMode.CycleCount));
        }

        [Fact]
        public void AMissingStringIsNullAndCannotBeFormatted()
        {
            // 001's own classes create the localizer of its strings first; later callers share it.
            aaPopulationServer.GetTimeStampRules(false);
            aaLocalizer localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.CommonTypes.LocalizationDB");

            // The format string takes the index and then the tag count, so 7 and 3 fill it in that
            // order.
            Assert.Equal("Tag index 7 is outside the request's 3 tags.", localizer.Format("aaRequest_InvalidIndex", 7, 3));
            Assert.Null(localizer.GetString("aaRequest_NoSuchString"));
            // Format of a missing key throws ArgumentNullException, while GetString of the same
            // key gives null.
            Assert.Throws<ArgumentNullException>(() => localizer.Format("aaRequest_NoSuchString", 1));
        }

        [Fact]
        public void QuotingFollowsTheUseNQuoteSettingOfWinIni()
        {
            // An embedded single quote is doubled and the whole string is wrapped in single
            // quotes.
            Assert.Equal("'O''Brien'", aaQueryBuilder.SingleQuote("O'Brien"));

            // The setting is read once per process, so a fresh domain reads the new win.ini.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "win.ini"), "[HistClient]\r\nUseNQuote=1\r\n");
            string windir = Environment.GetEnvironmentVariable("WINDIR");
            AppDomain domain = AppDomain.CreateDomain("UseNQuote", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The variable is process-wide, so the new domain sees it when it first reads the
                // setting.
                Environment.SetEnvironmentVariable("WINDIR", folder);
                domain.DoCallBack(QuoteInDomain);
                // With UseNQuote=1, only the string with a non-ASCII character gets the N prefix.
                Assert.Equal("'plain'|N'Zürich'", domain.GetData("quoted"));
            }
            finally
            {
                // Restores WINDIR for later tests; if it was unset, setting null removes it again.
                Environment.SetEnvironmentVariable("WINDIR", windir);
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        static void QuoteInDomain()
        {
            // Static data is not shared across domains, so the result returns through the domain's
            // data slot.
            AppDomain.CurrentDomain.SetData("quoted", aaQueryBuilder.SingleQuote("plain") + "|" + aaQueryBuilder.SingleQuote("Zürich"));
        }
    }
}
