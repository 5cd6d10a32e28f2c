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
            string before = File.Exists(Logger.LogFilePath) ? File.ReadAllText(Logger.LogFilePath) : "";
            Logger.LogSetIdentityName("LoggerTests");
            string marker = Guid.NewGuid().ToString();
            Logger.LogError("error " + marker);
            int cookie = Logger.LogRegisterCustomFlag("DeployStatus");
            Logger.LogCustom(cookie, "custom " + marker);
            string[] lines = File.ReadAllText(Logger.LogFilePath).Substring(before.Length).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Contains(lines, l => l.EndsWith("\tError\tLoggerTests\terror " + marker));
            Assert.Contains(lines, l => l.EndsWith("\tDeployStatus\tLoggerTests\tcustom " + marker));
            Assert.True(DateTime.TryParse(lines[0].Split('\t')[0], out _));
        }
    }
}
