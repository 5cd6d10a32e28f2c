/*
 * Tests reading tab-separated .lgh history files in two ways: directly through
 * aaInTouchHistoryDataFileReader, and through aaTrendDataSetProvider, which reaches
 * ITHistoryFileSvc at the address in the ITHISTORYFILESVC_URL environment variable. The
 * constructor writes one file holding ten seconds of Tank.Level samples interleaved with another
 * tag, and Dispose deletes that folder. The service test starts the executable as a child process
 * and waits for its ready line. It then shuts the service down by closing its standard input,
 * killing it if it has not exited within ten seconds. FreeAddress yields an address where nothing
 * listens.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ElleLix.HistClient.Util;
using ElleLix.Visualization.GraphicLibraryPublic;
using Xunit;

namespace ElleLix.Tests.HistoryFile
{
    public class HistoryFileReaderTests : IDisposable
    {
        /// <summary>
        /// T0 is local time and each line is written in the round-trip "o" format, which keeps the
        /// offset. Parsed times can therefore be compared with offsets from T0.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2026, 1, 1, 8, 0, 0, DateTimeKind.Local);
        private readonly string _folder;

        public HistoryFileReaderTests()
        {
            _folder = Path.Combine(Path.GetTempPath(), "lgh-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            // 0..9 s: Tank.Level rises 1..10 with a dip to -5 at 3 s; another tag interleaved.
            using (StreamWriter w = new StreamWriter(Path.Combine(_folder, "a.lgh")))
            {
                w.WriteLine("# time\ttag\tvalue");
                for (int i = 0; i < 10; i++)
                {
                    // Sample i holds i+1, except that i=3 holds -5. The values are 1, 2, 3, -5, 5,
                    // 6, 7, 8, 9, 10 at seconds 0 to 9.
                    double v = i == 3 ? -5 : i + 1;
                    w.WriteLine(T0.AddSeconds(i).ToString("o") + "\tTank.Level\t" + v.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    w.WriteLine(T0.AddSeconds(i).ToString("o") + "\tOther\t99");
                }
            }
        }

        public void Dispose()
        {
            // Only IOException is swallowed, so a file still held open does not fail the test
            // during cleanup.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private static string FreeAddress()
        {
            // Port 0 lets the operating system pick a free port. The listener stops straight away,
            // leaving that port unused for the returned address.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return "http://localhost:" + port + "/ITHistoryFileSvc";
        }

        [Fact]
        public void ServiceStartedLikeTheTrendServesBestFitOfAHistoryFile()
        {
            string address = FreeAddress();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ITHistoryFileSvc.exe");
            // Under Mono, the executable runs through the mono command with its quoted path as the
            // argument. Otherwise it starts directly with no arguments.
            ProcessStartInfo psi = new ProcessStartInfo(Type.GetType("Mono.Runtime") != null ? "mono" : exe,
                Type.GetType("Mono.Runtime") != null ? "\"" + exe + "\"" : "");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            psi.EnvironmentVariables["ITHISTORYFILESVC_URL"] = address;
            using (Process svc = Process.Start(psi))
            {
                try
                {
                    // ReadLine blocks until the service prints its first line, so the request
                    // below is only sent once the service reports ready.
                    Assert.StartsWith("ITHistoryFileSvc ready", svc.StandardOutput.ReadLine());
                    Environment.SetEnvironmentVariable("ITHISTORYFILESVC_URL", address);
                    aaTrendDataBestFitList list = new aaTrendDataSetProvider()
                        .GetHistorianFileForTagBestFitData("tank.level", T0, T0.AddSeconds(10), 2, _folder);
                    Assert.NotNull(list);
                    Assert.Equal(2, list.GetRecordCount());
                    Assert.Equal(10, list.GetNumberSamplesSeen());
                    Assert.Equal(-5, list.GetAt(0).m_minValue);
                    Assert.Equal(10, list.GetAt(1).m_maxValue);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("ITHISTORYFILESVC_URL", null);
                    svc.StandardInput.Close();
                    if (!svc.WaitForExit(10000))
                        svc.Kill();
                }
            }
        }

        [Fact]
        public void BestFitBucketsHoldFirstMinMaxLastOfTheirInterval()
        {
            aaTrendDataBestFitList list = new aaInTouchHistoryDataFileReader()
                .GetHistBestFitDataForTag("Tank.Level", T0, T0.AddSeconds(10), 2, _folder, new[] { "a.lgh" });
            aaTrendDataBestFit first = list.GetAt(0);
            // Splitting ten seconds into two buckets gives seconds 0 to 4 and 5 to 9. The first
            // sees 1, 2, 3, -5, 5: first value 1, minimum -5 at 3 s, maximum and last 5. The
            // second runs from 6 to 10.
            Assert.Equal(5, first.m_numValuesSeen);
            Assert.Equal(1, first.m_firstValue);
            Assert.Equal(-5, first.m_minValue);
            Assert.Equal(T0.AddSeconds(3), first.m_minValueTime);
            Assert.Equal(5, first.m_maxValue);
            Assert.Equal(5, first.m_lastValue);
            aaTrendDataBestFit second = list.GetAt(1);
            Assert.Equal(6, second.m_firstValue);
            Assert.Equal(10, second.m_lastValue);

            // a reversed range gives no buckets; raw records start at the given time
            Assert.Equal(0, new aaInTouchHistoryDataFileReader()
                .GetHistBestFitDataForTag("Tank.Level", T0.AddSeconds(10), T0, 2, _folder, null).GetRecordCount());
            // Raw records from 8 s onward are the Tank.Level samples 9 and 10; the Other rows are
            // left out.
            var raw = new aaInTouchHistoryDataFileReader().GetHistDataForTag(_folder, "a.lgh", "Tank.Level", T0.AddSeconds(8));
            Assert.Equal(new[] { 9.0, 10.0 }, raw.ConvertAll(r => r.Value).ToArray());
        }

        [Fact]
        public void ServiceThatIsDownGivesNoData()
        {
            Environment.SetEnvironmentVariable("ITHISTORYFILESVC_URL", FreeAddress());
            try
            {
                // With nothing listening at the address, the provider is expected to return null
                // rather than throw.
                Assert.Null(new aaTrendDataSetProvider().GetHistorianFileForTagBestFitData("Tank.Level", T0, T0.AddSeconds(10), 2, _folder));
            }
            finally
            {
                Environment.SetEnvironmentVariable("ITHISTORYFILESVC_URL", null);
            }
        }
    }
}
