using System;
using System.IO;
using ElleLix.Diagnostics;
using Xunit;

namespace ElleLix.Tests.Diagnostics
{
    public class LoggerTests
    {
        [Fact]
        public void WritesTimeLevelSourceAndMessageLines()
        {
            // A log file of this test's own (ELLELIX_LOG): the shared one in the temp folder is also
            // appended to by any other process that logs, which can split its lines.
            string saved = Environment.GetEnvironmentVariable("ELLELIX_LOG");
            string path = Path.Combine(Path.GetTempPath(), "ElleLix-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("ELLELIX_LOG", path);
            try
            {
                Logger.LogSetIdentityName("LoggerTests");
                string marker = Guid.NewGuid().ToString();
                Logger.LogError("error " + marker);
                int cookie = Logger.LogRegisterCustomFlag("DeployStatus");
                Logger.LogCustom(cookie, "custom " + marker);
                string[] lines = File.ReadAllText(path).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Contains(lines, l => l.EndsWith("\tError\tLoggerTests\terror " + marker));
                Assert.Contains(lines, l => l.EndsWith("\tDeployStatus\tLoggerTests\tcustom " + marker));
                Assert.True(DateTime.TryParse(lines[0].Split('\t')[0], out _));
            }
            finally
            {
                Environment.SetEnvironmentVariable("ELLELIX_LOG", saved);
                File.Delete(path);
            }
        }
    }
}
