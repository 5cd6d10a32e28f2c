/*
 * Runs compiled scripts through the runtime. Start compiles the sections with PackageCompiler,
 * loads the binary into a ScriptFactory, creates a ScriptProxy and calls Startup with this
 * instance's client number. The tests then set attributes, call Execute, IsTriggered,
 * ExecuteIfTriggered or the scan and shutdown methods, and read back what the script wrote.
 * Attributes are kept in MxClient.Attributes per client, so each test instance takes its own
 * client number. Values and messages that the runtime reports through the callbacks registered in
 * the static constructor collect in the shared Reports list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ArchestrA.Core;
using ElleLix.Core;
using ElleLix.Scripting;
using ElleLix.Tests.ScriptPackage;
using ScriptNative;
using Xunit;

namespace ElleLix.Tests.ScriptRuntime
{
    [Collection("Scripts")]
    public class ScriptRuntimeTests
    {
        /// <summary>
        /// Static because the host callbacks are registered once per type. Tests that assert on it
        /// rely on Start clearing it and on the Scripts collection keeping them from running at the
        /// same time.
        /// </summary>
        private static readonly List<string> Reports = new List<string>();
        private static int nextClient = 100;
        /// <summary>
        /// xunit creates one instance per test, so each test gets a new client number, starting at
        /// 101. Attributes written by one test are therefore not seen by the next.
        /// </summary>
        private readonly int client = ++nextClient;

        static ScriptRuntimeTests()
        {
            // The value callback records "value/quality", for example "10.6/0", and the message
            // callback records the message text as it is.
            ScriptRuntimeHost.Register((value, quality) => Reports.Add(value + "/" + quality), message => Reports.Add(message));
        }

        /// <summary>Compiles with 037, loads with 038's factory and starts the proxy, as the engine does.</summary>
        private ScriptProxy Start(TriggerType trigger, string expression = "", string execute = "", string declarations = "", string startup = "",
            string onScan = "", string offScan = "", string shutdown = "", ESTARTUPCONTEXT context = ESTARTUPCONTEXT.INITIAL_START, string oldValue = "", int oldQuality = 0)
        {
            CompiledPackage package = PackageCompiler.Compile(declarations, expression, startup, onScan, execute, offScan, shutdown);
            Assert.Equal("", package.Error);
            var factory = new ScriptFactory();
            factory.Initialize(Guid.NewGuid().ToString(), package.Binary);
            ScriptProxy proxy = factory.CreateScript();
            // Cleared after loading but before Startup, so reports produced by Startup are kept
            // and those left over from earlier tests are dropped.
            Reports.Clear();
            proxy.Startup(client, (int)context, trigger, oldValue, oldQuality);
            return proxy;
        }

        private void Set(string name, object value, int quality = 0)
        {
            MxClient.Attributes(client)[name] = new MxAttribute(value, quality);
        }

        private object Get(string name) => MxClient.Attributes(client)[name].Value;

        [Fact]
        public void RunsScriptOverEngineAttributes()
        {
            ScriptProxy proxy = Start(TriggerType.Periodic,
                declarations: "dim runs as integer; dim target as indirect;",
                startup: "target.BindTo(\"Tank1.Target\"); Tank1.Started = true;",
                execute: "dim doubled as integer;\ndoubled = Tank1.In * 2;\nIF doubled > 10 THEN Tank1.Out = doubled + 1; ELSE Tank1.Out = 0; ENDIF;\n" +
                         "runs = runs + 1; Tank1.Runs = runs; Tank1.Text = \"in \" + Tank1.In; target = Tank1.In / 2;");
            // The Startup section runs inside proxy.Startup, so its write is visible before any
            // Execute.
            Assert.Equal(true, Get("Tank1.Started"));

            Set("Tank1.In", 7);
            proxy.Execute(1000);
            // With In = 7, doubled is 14, which is greater than 10, so Out = 15. target is bound
            // to Tank1.Target and receives 7 / 2 = 3.5 as a double.
            Assert.Equal(15, Get("Tank1.Out"));
            Assert.Equal("in 7", Get("Tank1.Text"));
            Assert.Equal(3.5, Get("Tank1.Target"));

            Set("Tank1.In", 3);
            proxy.Execute(1000);
            // With In = 3, doubled is 6, so the ELSE branch sets Out to 0. runs is a declared
            // variable, keeps its value between executions and reaches 2.
            Assert.Equal(0, Get("Tank1.Out"));
            Assert.Equal(2, Get("Tank1.Runs"));
        }

        [Theory]
        [InlineData(TriggerType.WhileTrue, "FTTFFT")]
        [InlineData(TriggerType.WhileFalse, "TFFTTF")]
        [InlineData(TriggerType.OnTrue, "FTFFFT")]
        [InlineData(TriggerType.OnFalse, "FFFTFF")]
        [InlineData(TriggerType.Periodic, "TTTTTT")]
        [InlineData(TriggerType.None, "FFFFFF")]
        public void EachTriggerTypeFiresAsItsRuleSays(TriggerType trigger, string expected)
        {
            ScriptProxy proxy = Start(trigger, expression: "Tank1.Level >= 50", execute: "Tank1.Runs = Tank1.Runs + 1;");
            string fired = "";
            // The levels make the expression F, T, T, F, F, T. WhileTrue fires on each true and
            // WhileFalse on each false. OnTrue fires only where false turns true (positions 2 and
            // 6). OnFalse fires only where true turns false (position 4), so the first false does
            // not fire it.
            foreach (int level in new[] { 10, 60, 70, 20, 0, 55 })
            {
                Set("Tank1.Level", level);
                fired += proxy.ExecuteIfTriggered(trigger, false, 0, 1000) ? "T" : "F";
            }
            Assert.Equal(expected, fired);
            // When something fired, Tank1.Runs must equal the number of T's. When nothing fired,
            // the attribute was never written, so it is not read and 0 is compared with 0.
            Assert.Equal(expected.Count(c => c == 'T'), expected.Contains("T") ? Convert.ToInt32(Get("Tank1.Runs")) : 0);
        }

        [Fact]
        public void BadQualityNeverFiresAndKeepsEdgeHistory()
        {
            ScriptProxy proxy = Start(TriggerType.OnTrue, expression: "Tank1.Flag");
            Set("Tank1.Flag", false);
            Assert.False(proxy.IsTriggered(TriggerType.OnTrue, false, 0));
            // Under quality 3 neither OnTrue nor WhileTrue fires, yet the earlier false is
            // remembered, so the later good true still counts as a rising edge.
            Set("Tank1.Flag", true, 3);
            Assert.False(proxy.IsTriggered(TriggerType.OnTrue, false, 0));
            Assert.False(proxy.IsTriggered(TriggerType.WhileTrue, false, 0));
            Set("Tank1.Flag", true);
            Assert.True(proxy.IsTriggered(TriggerType.OnTrue, false, 0));
        }

        [Fact]
        public void DataChangeReportsValuesBeyondDeadband()
        {
            ScriptProxy proxy = Start(TriggerType.DataChange, expression: "Tank1.Level");
            var fired = new List<bool>();
            foreach (double level in new[] { 10, 10.4, 10.6, 10.6 })
            {
                Set("Tank1.Level", level);
                fired.Add(proxy.IsTriggered(TriggerType.DataChange, true, 0.5));
            }
            Set("Tank1.Level", 10.6, 3);
            fired.Add(proxy.IsTriggered(TriggerType.DataChange, true, 0.5));

            // The first value, 10, fires. 10.4 is only 0.4 from the last reported 10, so it does
            // not fire. 10.6 is 0.6 from 10, so it fires, which shows the comparison is with the
            // last reported value rather than the previous sample. The repeated 10.6 does not
            // fire, and the switch to quality 3 fires and reports NaN.
            Assert.Equal(new[] { true, false, true, false, true }, fired);
            Assert.Equal(new[] { "10/0", "10.6/0", "NaN/3" }, Reports);
        }

        [Fact]
        public void DataChangeAfterDeployComparesWithOldValue()
        {
            // In the DEPLOY context the old value and quality passed to Startup act as the
            // previous value, so an equal "pump" does not fire.
            ScriptProxy proxy = Start(TriggerType.DataChange, expression: "Tank1.Name", context: ESTARTUPCONTEXT.DEPLOY, oldValue: "pump", oldQuality: 0);
            Set("Tank1.Name", "pump");
            Assert.False(proxy.IsTriggered(TriggerType.DataChange, false, 0));
            Set("Tank1.Name", "valve");
            Assert.True(proxy.IsTriggered(TriggerType.DataChange, false, 0));
            Assert.Equal(new[] { "valve/0" }, Reports);
        }

        [Fact]
        public void InitialStartWaitsForGoodQuality()
        {
            ScriptProxy proxy = Start(TriggerType.DataChange, expression: "Tank1.Level + 1");
            // Until the attribute exists the expression has bad quality and nothing fires. The
            // first good value fires and reports 4 + 1 = 5.
            Assert.False(proxy.IsTriggered(TriggerType.DataChange, false, 0)); // Tank1.Level does not exist: bad
            Set("Tank1.Level", 4);
            Assert.True(proxy.IsTriggered(TriggerType.DataChange, false, 0));
            Assert.Equal(new[] { "5/0" }, Reports);
        }

        [Fact]
        public void WatchdogStopsScriptThatRunsTooLong()
        {
            ScriptProxy proxy = Start(TriggerType.Periodic, execute: "Tank1.Spins = 0; WHILE true DO Tank1.Spins = Tank1.Spins + 1; ENDWHILE;");

            var error = Assert.ThrowsAny<COMException>(() => proxy.Execute(50));
            // With the argument 50, Execute interrupts the endless loop and throws a COMException
            // carrying this error code. A nonzero Spins shows the loop ran and its writes remain.
            Assert.Equal(unchecked((int)0x80040200), error.ErrorCode);
            Assert.True(Convert.ToDouble(Get("Tank1.Spins")) > 0);
        }

        [Fact]
        public void ScanAndShutdownRunTheirSections()
        {
            ScriptProxy proxy = Start(TriggerType.OnTrue, expression: "Tank1.Flag", onScan: "Tank1.State = \"on\";", offScan: "Tank1.State = \"off\";", shutdown: "Tank1.State = \"down\";");
            Set("Tank1.Flag", 0);
            proxy.IsTriggered(TriggerType.OnTrue, false, 0);
            proxy.OnScan();
            Assert.Equal("on", Get("Tank1.State"));
            Set("Tank1.Flag", 1);
            // Flag went from 0 to 1, which would otherwise be a rising edge. OnScan dropped the
            // stored value, so there is no earlier value to compare with and nothing fires.
            Assert.False(proxy.IsTriggered(TriggerType.OnTrue, false, 0)); // going on scan forgets the last value
            proxy.OffScan();
            Assert.Equal("off", Get("Tank1.State"));
            proxy.Shutdown();
            Assert.Equal("down", Get("Tank1.State"));
        }
    }
}
