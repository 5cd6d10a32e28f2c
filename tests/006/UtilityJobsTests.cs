/*
 * Exercises helpers from HistClient.Util with inline inputs. The CSV parser works in steps: read
 * lines, detect the list separator, drop the header, split into a cell array, then detect decimal
 * and time separators per column before parsing values. Other tests cover time-offset parsing and
 * formatting, an undo/redo manager with a depth limit, a command list that mirrors menu state onto
 * tool bar buttons and a status panel, and watermark images.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.Tests.HistClientUtil
{
    public class UtilityJobsTests
    {
        [Fact]
        public void ParsesCsvFileIntoTimesAndValues()
        {
            string file = Path.GetTempFileName();
            // The input has a header, a row whose quoted field contains ';', a blank line, and a
            // row with doubled quotes inside a quoted field.
            File.WriteAllText(file, "Time;Value;Tag\n1:30.5;1.234,5;\"Re;actor\"\n\n-0:45.25;-12,5;\"Pump \"\"A\"\"\"\n");
            try
            {
                IList lines = aaCSVParser.ReadSource(file);
                // Three lines remain: the header and two data rows, so the blank line is not kept.
                Assert.Equal(3, lines.Count);
                // The 3 is the column count; ';' is chosen here because every line splits
                // consistently on it.
                char listSeparator = aaCSVParser.DetermineListSeparator(lines, 3);
                Assert.Equal(';', listSeparator);
                // Removes the header in place, leaving two rows for ConvertToArray.
                aaCSVParser.RemoveHeaderRow(lines, listSeparator);
                // The quotes are removed, a quoted ';' stays inside the cell, and a doubled quote
                // becomes one quote.
                string[,] cells = aaCSVParser.ConvertToArray(lines, 3, listSeparator);
                Assert.Equal("Re;actor", cells[0, 2]);
                Assert.Equal("Pump \"A\"", cells[1, 2]);

                Hashtable earlier = new Hashtable(), latest = new Hashtable();
                // Column 1 holds "1.234,5" and "-12,5", and the two tables collect what the scan
                // finds for DetermineDecimalSeparator.
                aaCSVParser.ExamineColumnForSeparators(cells, 1, earlier, latest);
                char decimalSeparator = aaCSVParser.DetermineDecimalSeparator(earlier, latest, '.');
                Assert.Equal(',', decimalSeparator);
                // With ',' as the decimal separator, "1.234,5" parses as 1234.5, so '.' is read as
                // grouping.
                Assert.Equal(1234.5, aaCSVParser.ParseValue(cells[0, 1], decimalSeparator));
                Assert.Equal(-12.5, aaCSVParser.ParseValue(cells[1, 1], decimalSeparator));

                // The tables are cleared so that column 1's findings do not affect the time
                // column.
                earlier.Clear(); latest.Clear();
                aaCSVParser.ExamineColumnForSeparators(cells, 0, earlier, latest);
                char timeDecimal = aaCSVParser.DetermineDecimalSeparator(earlier, latest, '.');
                char timeSeparator = aaCSVParser.DetermineTimeSeparator(earlier, latest, timeDecimal, ':');
                // "1:30.5" is 1 minute 30.5 seconds, and "-0:45.25" is minus 45.25 seconds,
                // because the sign applies to the whole value.
                Assert.Equal(new TimeSpan(0, 0, 1, 30, 500), aaCSVParser.ParseTime(cells[0, 0], timeDecimal, timeSeparator));
                Assert.Equal(-new TimeSpan(0, 0, 0, 45, 250), aaCSVParser.ParseTime(cells[1, 0], timeDecimal, timeSeparator));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CsvErrorsCarryTheirLocalizedMessages()
        {
            // An opening quote without a closing one throws, and the message includes the
            // offending line.
            ApplicationException quote = Assert.Throws<ApplicationException>(() => aaCSVParser.IgnoreDoubleQuoted("a,\"b"));
            Assert.Contains("a,\"b", quote.Message);
            // The first line splits on ',' and the second on ';', so no single list separator fits
            // and the call throws.
            Assert.Throws<ApplicationException>(() => aaCSVParser.DetermineListSeparator(new ArrayList { "a,b", "a;b" }, 2));
            ApplicationException missing = Assert.Throws<ApplicationException>(() => aaCSVParser.ReadFile("/nonexistent/x.csv"));
            Assert.Contains("/nonexistent/x.csv", missing.Message);
            // "12x" is not a number under '.' and raises ApplicationException rather than a format
            // exception.
            Assert.Throws<ApplicationException>(() => aaCSVParser.ParseValue("12x", '.'));
        }

        [Fact]
        public void FormatsAndParsesTimeOffsets()
        {
            TimeSpan offset = new TimeSpan(1, 13, 45, 23, 456);
            // "1 13:45:23.456" reads as days, then hours:minutes:seconds.fraction.
            Assert.Equal(offset, aaTimeOffsetFormat.ParseTimeOffset("1 13:45:23.456"));
            // The fraction .0036 s is 3.6 ms, and the expected 4 ms shows that it is rounded to
            // whole milliseconds.
            Assert.Equal(-new TimeSpan(0, 1, 34, 30, 4), aaTimeOffsetFormat.ParseTimeOffset("-01:34:30.0036"));
            // A bare number is read as days: 1.5 gives 36 hours.
            Assert.Equal(TimeSpan.FromHours(36), aaTimeOffsetFormat.ParseTimeOffset("1.5"));
            Assert.Equal(offset, aaTimeOffsetFormat.ParseTimeOffset(aaTimeOffsetFormat.ToCanonicalForm(offset)));
            // Zero days uses the plural "days", and exactly one day uses "day".
            Assert.Contains(" days ", aaTimeOffsetFormat.ToLongForm(TimeSpan.FromHours(1)));
            Assert.Contains(" day ", aaTimeOffsetFormat.ToLongForm(TimeSpan.FromDays(1)));

            TimeSpan first, second;
            bool parsed;
            // Both offsets parse, but a second offset smaller than the first makes the pair
            // invalid; parsed reports true.
            Assert.False(aaTimeOffsetFormat.ParseTimeOffsets("2:00", "1:00", out first, out second, out parsed));
            Assert.True(parsed);
            // "1 24:00" has an hour of 24, so parsing fails, and parsed reports false.
            Assert.False(aaTimeOffsetFormat.ParseTimeOffsets("2:00", "1 24:00", out first, out second, out parsed));
            Assert.False(parsed);
            ApplicationException tooLarge = Assert.Throws<ApplicationException>(() => aaTimeOffsetFormat.ParseTimeOffset("80000"));
            Assert.Equal("The time offset is too large.", tooLarge.Message);
        }

        /// <summary>
        /// Undo and Redo both set Value to their argument, so each Add passes the old value and the
        /// new value.
        /// </summary>
        private class Counter : IUndoRedo
        {
            public int Value;
            public void Undo(object argument) { Value = (int)argument; }
            public void Redo(object argument) { Value = (int)argument; }
        }

        [Fact]
        public void UndoesAndRedoesWithinItsLimit()
        {
            Counter counter = new Counter();
            // The depth is 2. After three Adds, (0→1), (1→2) and (2→3), the first drops out, so
            // two undos reach 1 and a third is not possible.
            aaUndoRedoManager manager = new aaUndoRedoManager(2);
            for (int i = 1; i <= 3; i++)
            {
                counter.Value = i;
                manager.Add(counter, i - 1, i);
            }
            manager.Undo();
            manager.Undo();
            Assert.Equal(1, counter.Value);
            Assert.False(manager.CanUndo);
            // Redo reapplies the step that was undone last, 1→2.
            manager.Redo();
            Assert.Equal(2, counter.Value);
            // A new change drops what could still be redone.
            counter.Value = 5;
            // After this Add, Undo goes back to 2 (the argument given), not to an older value.
            manager.Add(counter, 2, 5);
            Assert.False(manager.CanRedo);
            manager.Undo();
            Assert.Equal(2, counter.Value);
        }

        [Fact]
        public void CommandListKeepsToolBarInStepWithMenu()
        {
            ToolBar toolBar = new ToolBar();
            ToolBarButton button = new ToolBarButton();
            toolBar.Buttons.Add(button);
            int clicks = 0;
            MenuItem menuItem = new MenuItem("Freeze", delegate { clicks++; });
            menuItem.Checked = true;
            menuItem.Enabled = false;
            StatusBarPanel panel = new StatusBarPanel();
            aaCommandList commands = new aaCommandList { StatusBarPanel = panel };

            // Adding copies the menu item's state to the button: disabled stays disabled, Checked
            // becomes Pushed, and the text becomes the tooltip.
            commands.Add(new aaCommand(menuItem, button, "Freezes the trend"));
            Assert.False(button.Enabled);
            Assert.True(button.Pushed);
            Assert.Equal("Freezes the trend", button.ToolTipText);

            menuItem.Enabled = true;
            menuItem.Checked = false;
            // Menu changes are not pushed to the button by themselves; UpdateAll copies them
            // again.
            commands.UpdateAll();
            Assert.True(button.Enabled);
            Assert.False(button.Pushed);
            // Selecting the menu item writes the command's help text to the status bar panel.
            menuItem.PerformSelect();
            Assert.Equal("Freezes the trend", panel.Text);

            // Adding the same button again replaces its command.
            commands.Add(new aaCommand(new MenuItem("Other"), button, "Other"));
            Assert.Single(commands.CommandList());
        }

        [Fact]
        public void DrawsWatermarkTextOnItsImages()
        {
            // The 30 and four format strings set up the demo-mode text; only the returned images
            // are checked here.
            QueryWatermark query = new QueryWatermark(30, new[] { "{0} minutes of grace left", "{0} minute of grace left", "{0} demo minutes left", "{0} demo minute left" });
            Image noLicense = query.GetNoLicenseImage("No license");
            Assert.NotNull(noLicense);
            Bitmap bitmap = new Bitmap(noLicense);
            bool marked = false;
            // Scans until one pixel has any channel below 250, which means something was drawn on
            // the near-white image.
            for (int x = 0; x < bitmap.Width && !marked; x++)
            {
                for (int y = 0; y < bitmap.Height && !marked; y++)
                {
                    Color c = bitmap.GetPixel(x, y);
                    marked = c.R < 250 || c.G < 250 || c.B < 250;
                }
            }
            Assert.True(marked, "the text is drawn on the blank image");
            Assert.NotNull(query.CheckGetDemoModeImage());
            // The same minute shown again gives no new image.
            Assert.Null(query.CheckGetDemoModeImage());
        }
    }
}
