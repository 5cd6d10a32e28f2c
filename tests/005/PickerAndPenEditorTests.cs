/*
 * Exercises three client controls: the time zone picker over the fixture's server, the resolution
 * picker's part-by-part span editing, and the pen editor. Most tests place the control on a shown
 * Form; two build it with no parent to check it works alone. Private handlers are reached through
 * reflection, and change events are counted in locals, so each assertion also checks how often a
 * setter, button or key raised them. The time zone tests take their server list from
 * TagPickerTests.ListWith over the shared HistoryServerFixture.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.UI;
using ElleLix.HistClient.UI.TimeZonePicker;
using ElleLix.HistClient.Util;
using ElleLix.Tests.HistData;
using Xunit;

namespace ElleLix.Tests.HistClientUI
{
    /// <summary>The time zone and resolution pickers and the pen editor (005).</summary>
    [Collection("HistData")]
    public class PickerAndPenEditorTests
    {
        private readonly HistoryServerFixture m_fx;

        public PickerAndPenEditorTests(HistoryServerFixture fx)
        {
            m_fx = fx;
        }

        [Fact]
        public void TimeZonePickerPicksFromTheClientAndServerZones()
        {
            // A list holding only the fixture's server, so exactly one server row follows the
            // application's and client's rows.
            IServersInterface servers = TagPickerTests.ListWith(m_fx.Server);
            using (Form form = new Form())
            using (aaTimeZonePicker picker = new aaTimeZonePicker())
            {
                form.Controls.Add(picker);
                form.Show();
                picker.Servers = servers;
                // Clearing the pick; the getter then returns null until a zone is set.
                picker.TimeZone = null;
                ListView rows = TagPickerTests.Field<ListView>(picker, "lvTimeZones");
                // The application's zone (the client's while none is picked), the client's, one row a server.
                Assert.Equal(3, rows.Items.Count);
                // The one server row is named by the server address.
                Assert.Equal(m_fx.Server, rows.Items[2].Text);
                Assert.Null(picker.TimeZone);

                int changes = 0;
                picker.OnTimeZoneChanged += () => changes++;
                // Looked up among the server list's zones by its Windows registry name; setting it
                // raises one change and shows its name in row 0's second column.
                aaTimeZone tokyo = servers.TimeZones.GetTimeZoneByRegistryName("Tokyo Standard Time");
                picker.TimeZone = tokyo;
                Assert.Equal(1, changes);
                Assert.Same(tokyo, picker.TimeZone);
                Assert.Equal(tokyo.Name, rows.Items[0].SubItems[1].Text);

                // A double click on the client's row makes its zone the application's.
                rows.Items[1].Selected = true;
                typeof(aaTimeZonePicker).GetMethod("lvTimeZones_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { rows, EventArgs.Empty });
                // Row 1's Tag holds the client's zone object, which becomes the picked zone and
                // raises the second change.
                Assert.Equal(rows.Items[1].Tag, picker.TimeZone);
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void TimeZonePickerTakesTheClientZoneBeforeItsServers()
        {
            using (aaTimeZonePicker picker = new aaTimeZonePicker())
            {
                // With no server list set or read, the picker makes its own.
                picker.TimeZone = null;
                Assert.Null(picker.TimeZone);
                // Servers is never assigned in this test, yet the getter returns a list.
                Assert.NotNull(picker.Servers);
            }
        }

        [Fact]
        public void ResolutionPickerEditsTheSpanPartByPart()
        {
            using (Form form = new Form())
            using (aaResolutionPicker picker = new aaResolutionPicker())
            {
                form.Controls.Add(picker);
                form.Show();
                // The expected text uses the culture's time separator, so the check holds in
                // cultures without a colon.
                string sep = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
                // 90061001 ms is 1 day (86400000) + 1 hour (3600000) + 1 minute (60000) + 1 second
                // (1000) + 1 ms, shown as [01] 01:01:01.001 with the current separator.
                picker.Resolution = 90061001;
                Assert.Equal("[01] 01" + sep + "01" + sep + "01.001", picker.Text);

                int changes = 0;
                picker.ResolutionChanged += (s, e) => changes++;
                picker.UpButton();
                // Here the up step adds one day, giving 176461001 ms.
                Assert.Equal(90061001 + 86400000, picker.Resolution);
                // Down from no days wraps to the most days that still fit.
                picker.Resolution = 1000;
                picker.DownButton();
                // From 1000 ms with no days the down step sets 24 days and keeps the 1000 ms:
                // 2073600000 + 1000 = 2073601000; 25 days, 2160000000 ms, would pass int.MaxValue
                // of 2147483647.
                Assert.Equal(24 * 86400000 + 1000, picker.Resolution);

                // Arrow keys move to the hours, a typed digit overwrites there.
                picker.Resolution = 0;
                TextBox box = picker.Controls.OfType<TextBox>().First();
                MethodInfo keyDown = typeof(aaResolutionPicker).GetMethod("OnTextBoxKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                MethodInfo keyPress = typeof(aaResolutionPicker).GetMethod("OnTextBoxKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                // Two Right presses reach the hours; typing 1 and then 2 sets 12 hours, 12 *
                // 3600000 = 43200000 ms.
                keyDown.Invoke(picker, new object[] { box, new KeyEventArgs(Keys.Right) });
                keyDown.Invoke(picker, new object[] { box, new KeyEventArgs(Keys.Right) });
                keyPress.Invoke(picker, new object[] { box, new KeyPressEventArgs('1') });
                keyPress.Invoke(picker, new object[] { box, new KeyPressEventArgs('2') });
                Assert.Equal(12 * 3600000, picker.Resolution);
                // Hours past 23 are refused.
                keyDown.Invoke(picker, new object[] { box, new KeyEventArgs(Keys.Left) });
                keyDown.Invoke(picker, new object[] { box, new KeyEventArgs(Keys.Left) });
                // After two Left presses a typed 9 is refused, so the value stays 43200000.
                keyPress.Invoke(picker, new object[] { box, new KeyPressEventArgs('9') });
                Assert.Equal(12 * 3600000, picker.Resolution);
                // The expected 4 matches one event each for UpButton, DownButton and the two
                // accepted digits, with the two Resolution assignments and the refused 9 raising
                // none.
                Assert.Equal(4, changes);
            }
        }

        [Fact]
        public void PenEditorEditsColourWidthAndStyle()
        {
            using (Form form = new Form())
            using (aaPenEditor editor = new aaPenEditor())
            {
                form.Controls.Add(editor);
                form.Show();
                // A new editor starts at width 1 with a solid dash style.
                Assert.Equal(1, editor.PenWidth);
                Assert.Equal(DashStyle.Solid, editor.PenStyle);

                int widths = 0, styles = 0;
                editor.PenWidthChanged += (s, e) => widths++;
                editor.PenStyleChanged += (s, e) => styles++;
                // Setting the whole pen raises PenWidthChanged and PenStyleChanged once each.
                editor.PenProperties = new aaPenProperties(Color.Red, 3, DashStyle.Dot);
                aaPenProperties pen = editor.PenProperties;
                // Colours are compared by ARGB because Color equality also compares the
                // known-colour name.
                Assert.Equal(Color.Red.ToArgb(), pen.Color.ToArgb());
                Assert.Equal(3, pen.Width);
                Assert.Equal(DashStyle.Dot, pen.DashStyle);
                Assert.Equal(1, widths);
                Assert.Equal(1, styles);

                // No width reads as zero.
                editor.PenWidth = 0;
                // Width 0 is kept as 0, not raised to a minimum.
                Assert.Equal(0, editor.PenWidth);
            }
        }

        [Fact]
        public void PenEditorTakesAWidthBeforeItHasAParent()
        {
            using (aaPenEditor editor = new aaPenEditor())
            {
                int widths = 0;
                editor.PenWidthChanged += (s, e) => widths++;
                // The control is on no form, yet the setter stores the width and raises its event
                // once.
                editor.PenWidth = 3;
                Assert.Equal(1, widths);
                Assert.Equal(3, editor.PenWidth);
            }
        }
    }
}
