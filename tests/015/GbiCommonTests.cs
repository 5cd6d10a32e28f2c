/*
 * Exercises the shared model layer: concatenated values built from literal and attribute-reference
 * elements and evaluated per instance, along with their text form and XML round trip; the galaxy
 * name-compatibility rules; binding-key correction with its change notifications; and the error
 * queue. PumpTemplate supplies a $Pump template and two instances, and the substring examples
 * below are traced from their values. ErrorLogger keeps one count for the whole process, so its
 * test compares against the count it reads at its start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using melretro.GBI.Common;
using melretro.GBI.Common.Models;
using Xunit;

namespace ElleLix.Tests.Gbi
{
    // 015: what loads under Mono without WPF (the rest of the part is followed through the code).
    public class GbiCommonTests
    {
        /// <summary>
        /// P1 holds NAME PUMP01 and AREA North, and P2 holds VALVE7 and South. Both attributes
        /// exist as soon as an instance is made from the template, so an instance left unassigned
        /// still has them.
        /// </summary>
        private static TemplateBase PumpTemplate(out InstanceBase p1, out InstanceBase p2)
        {
            var template = new TemplateBase("$Pump", new[] { "NAME", "AREA" });
            p1 = new InstanceBase(template, "P1");
            p1.Attributes["NAME"].Value = "PUMP01";
            p1.Attributes["AREA"].Value = "North";
            p2 = new InstanceBase(template, "P2");
            p2.Attributes["NAME"].Value = "VALVE7";
            p2.Attributes["AREA"].Value = "South";
            return template;
        }

        [Fact]
        public void ConcatenatedValueIsComputedPerInstance()
        {
            var template = PumpTemplate(out var p1, out var p2);
            var value = new ConcatenatedValue(template);
            // Middle counts from 1, so for PUMP01 StartIndex 2 with Length 3 gives UMP. Traced for
            // P1: Left(North,1) gives N, then _, UMP, -, and Right(PUMP01,2) gives 01, which makes
            // N_UMP-01. For P2 the same steps give S, ALV and E7.
            value.Add(new CEReference(value) { Text = "AREA", Function = SubstringFunction.Left, Length = 1 });
            value.Add(new CELitteral(value) { Text = "_" });
            value.Add(new CEReference(value) { Text = "NAME", Function = SubstringFunction.Middle, StartIndex = 2, Length = 3 });
            value.Add(new CELitteral(value) { Text = "-" });
            value.Add(new CEReference(value) { Text = "NAME", Function = SubstringFunction.Right, Length = 2 });

            Assert.Equal("N_UMP-01", value.GetString(p1));
            Assert.Equal("S_ALV-E7", value.GetString(p2));
            // ToString writes the rule as text: each reference in brackets with its function and
            // arguments, and each literal as it stands.
            Assert.Equal("[Left([AREA],1)]_[Middle([NAME],2,3)]-[Right([NAME],2)]", value.ToString());
            // A null instance yields an empty string rather than an exception.
            Assert.Equal(string.Empty, value.GetString(null));
        }

        [Fact]
        public void ConcatenatedValueRejectsAnotherTemplatesInstanceAndClampsRanges()
        {
            var template = PumpTemplate(out var p1, out _);
            var other = new InstanceBase(new TemplateBase("$Valve", new[] { "NAME" }), "V1");
            var value = new ConcatenatedValue(template);
            // StartIndex 10 lies past the end of the six-character PUMP01 and yields nothing, and
            // Length 99 on Left is clipped to the whole value. A reference that names no template
            // attribute contributes its own text, MISSING.
            value.Add(new CEReference(value) { Text = "NAME", Function = SubstringFunction.Middle, StartIndex = 10, Length = 3 });
            value.Add(new CEReference(value) { Text = "NAME", Function = SubstringFunction.Left, Length = 99 });
            value.Add(new CEReference(value) { Text = "MISSING" });

            // An instance of another template ($Valve) is refused with ArgumentException, even
            // though it also has a NAME attribute.
            Assert.Throws<ArgumentException>(() => value.GetString(other));
            Assert.Equal("PUMP01MISSING", value.GetString(p1));
            // An attribute never assigned counts as empty.
            Assert.Equal("MISSING", value.GetString(new InstanceBase(template, "P3")));
        }

        [Fact]
        public void ConcatenatedValueXmlRoundTrip()
        {
            var template = PumpTemplate(out var p1, out _);
            var value = new ConcatenatedValue(template);
            value.Add(new CELitteral(value) { Text = "X" });
            value.Add(new CEReference(value) { Text = "NAME", Function = SubstringFunction.Middle, StartIndex = 3, Length = 2 });
            value.Add(new CEReference(value) { Text = "AREA" });

            var text = new StringWriter();
            using (var writer = new XmlTextWriter(text))
            {
                // SaveXml writes its content into an element that the caller opens, so the test
                // wraps it in TagnameRule and hands that element back to LoadXml.
                writer.WriteStartElement("TagnameRule");
                value.SaveXml(writer);
                writer.WriteEndElement();
            }
            var doc = new XmlDocument();
            doc.LoadXml(text.ToString());
            var loaded = new ConcatenatedValue(template);
            loaded.LoadXml(doc.DocumentElement);

            // The loaded copy keeps the element count, kinds and arguments: X, then
            // Middle(PUMP01,3,2) giving MP, then North, which together make XMPNorth.
            Assert.Equal(3, loaded.Count);
            Assert.IsType<CELitteral>(loaded[0]);
            Assert.Equal(value.ToString(), loaded.ToString());
            Assert.Equal("XMPNorth", loaded.GetString(p1));
        }

        /// <summary>
        /// Each row shows one rule. Spaces, '-' and '(' become underscores; runs of dots shrink to
        /// one; leading spaces and trailing dots are dropped; a leading digit gets N_; a blank name
        /// becomes #Undefined. A longer name keeps only its last 34 characters, so the 38-character
        /// row loses ABCD.
        /// </summary>
        [Theory]
        [InlineData("Tank Level", "Tank_Level")]
        [InlineData("  a..b...", "a.b")]
        [InlineData("Valve-1 (open)", "Valve_1__open")]
        [InlineData("12 34", "N_12_34")]
        [InlineData("   ", "#Undefined")]
        [InlineData("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789.x", "EFGHIJKLMNOPQRSTUVWXYZ0123456789.x")]
        public void CompatibleNamesFollowTheGalaxyRules(string name, string expected)
        {
            Assert.Equal(expected, GalaxyUtils.GetCompatibleName(name));
        }

        [Fact]
        public void BindingKeyIsCorrectedAndAnnouncedBeforeAndAfterTheChange()
        {
            // The constructor already corrects the key, turning Tank 1 into Tank_1, and flags that
            // it did so.
            var rule = new GalaxyBindingRule("Tank 1");
            Assert.Equal("Tank_1", rule.BindingKey);
            Assert.True(rule.BindingKeyWasCorrected);

            var events = new List<string>();
            rule.PropertyChanging += (s, e) => { if (e.PropertyName == "BindingKey") events.Add("changing " + rule.BindingKey); };
            rule.PropertyChanged += (s, e) => { if (e.PropertyName == "BindingKey") events.Add("changed " + rule.BindingKey); };
            // PropertyChanging fires while the old key is still in place and PropertyChanged fires
            // after the new one is set. A key that needs no correction clears the corrected flag.
            rule.BindingKey = "Tank2";
            Assert.False(rule.BindingKeyWasCorrected);
            Assert.Equal(new[] { "changing Tank_1", "changed Tank2" }, events);
        }

        [Fact]
        public void ErrorQueueKeepsErrorsUntilAPluginHandlesThem()
        {
            var before = ErrorLogger.ErrorCount;
            ErrorLogger.AddError(new ExceptionInfo(new InvalidOperationException("outer", new IOException("root cause")), "Reading", ErrorHandlingAction.AbortJob));
            Assert.Equal(before + 1, ErrorLogger.ErrorCount);
            // Errors stay queued: HandleErrors with no plug-in leaves the count one above where
            // the test began.
            ErrorLogger.HandleErrors(null);
            Assert.Equal(before + 1, ErrorLogger.ErrorCount);

            // Without an explicit action, an ExceptionInfo defaults to logging at both source and
            // target. Its message starts from the innermost exception, here the IOException's root
            // cause.
            var info = new ExceptionInfo(new InvalidOperationException("outer", new IOException("root cause")), "Reading");
            Assert.StartsWith("root cause", info.ErrorMessage);
            Assert.Equal(ErrorHandlingAction.LogSource | ErrorHandlingAction.LogTarget, info.ExceptionAction);
            // A null exception gives an empty message and does not throw.
            Assert.Equal("", new ExceptionInfo(null).ErrorMessage);
        }
    }
}
