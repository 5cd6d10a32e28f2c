/*
 * Tests for the retrieval-options tab control, driven on a shown Form so its combo boxes bind and
 * fire. They check the defaults, a list pick changing the mode and the deadband group, and a
 * server that fails during population. They also check that a non-numeric Sigma entry is put back
 * on validation. FailingServer is a RealProxy whose every call returns an exception, standing for
 * a lost server.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.UI;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.Tests.HistClientUI
{
    /// <summary>The retrieval options tab control (005).</summary>
    public class RetrievalTabTests
    {
        [Fact]
        public void EditsRetrievalOptionsThroughItsLists()
        {
            using (Form form = new Form())
            using (aaRetrievalTabControl tab = new aaRetrievalTabControl())
            {
                form.Controls.Add(tab);
                form.Show();
                // The lists are filled before SetDefaults, which then selects CycleCount and
                // EndTime.
                tab.PopulateControls(false);
                tab.SetDefaults();
                Assert.Equal(aaRetrievalMode.CycleCount, tab.RetrievalMode);
                Assert.Equal(aaTimeStampRules.EndTime, tab.TimeStampRule);

                // Picking Delta in the mode list makes it the mode and opens the deadbands.
                int changes = 0;
                tab.SelectionChanged += (s, e) => changes++;
                ComboBox modes = TagPickerTests.Field<ComboBox>(tab, "cboRetrievalMode");
                // Index 1 of the mode list is Delta, which enables the deadbands group.
                modes.SelectedIndex = 1;
                Assert.Equal(aaRetrievalMode.Delta, tab.RetrievalMode);
                Assert.True(TagPickerTests.Field<GroupBox>(tab, "grpDeadbands").Enabled);
                Assert.True(changes > 0);

                tab.RetrievalMode = aaRetrievalMode.Average;
                tab.QualityRule = aaQualityRules.Extended;
                Assert.Equal(aaRetrievalMode.Average, tab.RetrievalMode);
                Assert.Equal(aaQualityRules.Extended, tab.QualityRule);
                // Average disables the deadbands group again.
                Assert.False(TagPickerTests.Field<GroupBox>(tab, "grpDeadbands").Enabled);

                // A server failing while the lists fill leaves the tab reporting picks.
                tab.Server = (IServerBase)new FailingServer().GetTransparentProxy();
                tab.PopulateControls(false);
                // Clearing the server keeps later picks from reaching the failing proxy.
                tab.Server = null;
                changes = 0;
                modes.SelectedIndex = 1;
                Assert.True(changes > 0);

                // A Sigma value that is no number is put back to the last one taken on leaving it.
                ComboBox filters = TagPickerTests.Field<ComboBox>(tab, "cboAnalogFilters");
                // The filter list is filled directly with string-object pairs. ValueMember
                // "Object" lets SelectedValue choose by the aaAnalogFilter value.
                filters.DataSource = Array.ConvertAll(aaPopulationServer.GetAnalogFilters(false), f => (aaStringObjectPair)f);
                filters.ValueMember = "Object";
                filters.SelectedValue = aaAnalogFilter.Sigma;
                tab.EnableAnalogFilter = true;
                TextBox sigma = TagPickerTests.Field<TextBox>(tab, "textFilterFirstParam");
                string taken = sigma.Text;
                sigma.Text = "e-e";
                // The validation handler is private, so it is called through reflection with the
                // TextBox as sender.
                typeof(aaRetrievalTabControl).GetMethod("AnalogFilterParam_Validated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { sigma, EventArgs.Empty });
                Assert.Equal(taken, sigma.Text);
                Assert.Equal("SigmaLimit(2.0)", tab.AnalogFilter);
            }
        }

        /// <summary>A server whose every call fails, as one that has gone away.</summary>
        private sealed class FailingServer : RealProxy
        {
            public FailingServer() : base(typeof(IServerBase)) { }

            public override IMessage Invoke(IMessage msg)
            {
                // A ReturnMessage that carries an exception makes the proxied call throw it to the
                // caller.
                return new ReturnMessage(new InvalidOperationException("server gone"), (IMethodCallMessage)msg);
            }
        }
    }
}
