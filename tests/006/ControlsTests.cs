/*
 * Tests for shared WinForms utility controls: the sandboxed message box, opacity in the colour
 * dialog, the threaded splash screen, the theme gradients, and the owner-data list view. Painting
 * is checked by rendering a control with DrawToBitmap and sampling pixels, mostly the blue channel
 * within a tolerance of 4. The splash tests poll with timeouts because the splash runs on its own
 * thread.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElleLix.HistClient.Util;
using ElleLix.HistClient.Util.UI;
using Xunit;

namespace ElleLix.Tests.HistClientUtil
{
    public class ControlsTests
    {
        [Fact]
        public void SandboxMessageBoxMapsButtonsAndResult()
        {
            // A WinForms timer ticks through the message loop that the modal box runs, so it can
            // find and answer the box while MessageBox is still blocking.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            string[] buttons = null;
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Question caption");
                if (box == null)
                {
                    // The box is not open yet, so the timer waits for the next tick.
                    return;
                }
                // The timer stops before clicking, so the box is answered only once.
                timer.Stop();
                Button[] all = box.Controls.OfType<Button>().ToArray();
                // Mnemonic ampersands are stripped and the captions sorted, so the check does not
                // depend on button order.
                buttons = all.Select(b => b.Text.Replace("&", "")).OrderBy(t => t).ToArray();
                all.First(b => b.Text.Replace("&", "") == "No").PerformClick();
            };
            timer.Start();
            DialogResult result = aaSandBox.MessageBox(null, "Delete the group?", "Question caption", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            timer.Dispose();
            Assert.Equal(DialogResult.No, result);
            Assert.Equal(new[] { "Cancel", "No", "Yes" }, buttons);
        }

        [Fact]
        public void ColorDialogCarriesOpacity()
        {
            using (aaColorDialog dialog = new aaColorDialog())
            {
                dialog.Color = Color.FromArgb(128, Color.Red);
                Assert.Equal(Color.FromArgb(128, 255, 0, 0).ToArgb(), dialog.Color.ToArgb());
                dialog.Color = Color.FromArgb(0, Color.Blue);
                // Zero alpha is kept as zero, not treated as opaque.
                Assert.Equal(0, dialog.Color.A);
            }
        }

        [Fact]
        public void SplashScreenShowsStatusAndFadesOut()
        {
            aaSplashScreen.ShowSplashScreen(new Bitmap(120, 80));
            aaSplashScreen.SetStatus("Loading servers");
            aaSplashScreen splash = null;
            DateTime end = DateTime.Now.AddSeconds(10);
            // The test polls for up to 10 s until the form exists, has a handle and is fully
            // opaque, which means the fade-in has finished.
            while (DateTime.Now < end && (splash == null || !splash.IsHandleCreated || splash.Opacity < 1))
            {
                Thread.Sleep(50);
                splash = splash ?? aaSplashScreen.SplashForm;
            }
            Assert.NotNull(splash);
            // The splash lives on its own thread, so its properties are read through Invoke.
            Assert.Equal(new Size(120, 80), (Size)splash.Invoke(new Func<Size>(() => splash.ClientSize)));
            Assert.Equal("Loading servers", (string)splash.Invoke(new Func<string>(() => splash.Controls[0].Text)));
            aaSplashScreen.CloseForm();
            // CloseForm clears SplashForm at once, while the form itself is disposed only after it
            // fades out.
            Assert.Null(aaSplashScreen.SplashForm);
            end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end && !splash.IsDisposed)
            {
                Thread.Sleep(50);
            }
            Assert.True(splash.IsDisposed);

            // Closed at once, before its thread runs it, the splash still fades out and closes.
            aaSplashScreen.ShowSplashScreen(new Bitmap(120, 80));
            splash = aaSplashScreen.SplashForm;
            aaSplashScreen.CloseForm();
            Assert.NotNull(splash);
            end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end && !splash.IsDisposed)
            {
                Thread.Sleep(50);
            }
            Assert.True(splash.IsDisposed);
        }

        [Fact]
        public void ThemedControlsPaintThemeGradients()
        {
            using (Form form = new Form { ClientSize = new Size(300, 200) })
            {
                aaThemedPanel panel = new aaThemedPanel { Dock = DockStyle.Fill };
                // The drop-down button needs an image list, so one is added with a blank 16x16
                // image.
                aaThemedToolBar toolBar = new aaThemedToolBar { ImageList = new ImageList() };
                toolBar.ImageList.Images.Add(new Bitmap(16, 16));
                // A drop-down button draws its arrow from the embedded arrow images.
                toolBar.Buttons.Add(new ToolBarButton { Style = ToolBarButtonStyle.DropDownButton, ImageIndex = 0 });
                TabControl tabs = new TabControl { Dock = DockStyle.Bottom, Height = 60 };
                tabs.TabPages.Add("Pens");
                aaTabControlExtender extender = new aaTabControlExtender();
                // User-drawn tabs switch the TabControl to OwnerDrawFixed.
                extender.SetUserDrawnTabs(tabs, true);
                extender.SetUserPainted(tabs.TabPages[0], true);
                form.Controls.Add(panel);
                form.Controls.Add(tabs);
                form.Controls.Add(toolBar);
                form.Show();
                Application.DoEvents();

                Assert.Equal(SystemColors.Window, panel.BackColor);
                Assert.Equal(SystemColors.Control, panel.BackEndColor);
                Assert.Equal(TabDrawMode.OwnerDrawFixed, tabs.DrawMode);
                using (Bitmap bitmap = new Bitmap(tabs.Width, tabs.Height))
                {
                    tabs.DrawToBitmap(bitmap, new Rectangle(Point.Empty, tabs.Size));
                    Rectangle tab = tabs.GetTabRect(0);
                    // The tab header is filled with the Window colour, sampled 2 px inside its
                    // corner.
                    Assert.Equal(SystemColors.Window.ToArgb(), bitmap.GetPixel(tab.Left + 2, tab.Top + 2).ToArgb());
                }
                TabPage page = tabs.TabPages[0];
                using (Bitmap bitmap = new Bitmap(page.Width, page.Height))
                {
                    page.DrawToBitmap(bitmap, new Rectangle(Point.Empty, page.Size));
                    // The page gradient runs from Window at the top row to Control at the bottom
                    // row.
                    Assert.InRange(Math.Abs(bitmap.GetPixel(2, 0).B - SystemColors.Window.B), 0, 4);
                    Assert.InRange(Math.Abs(bitmap.GetPixel(2, page.Height - 1).B - SystemColors.Control.B), 0, 4);
                }
                using (Bitmap bitmap = new Bitmap(panel.Width, panel.Height))
                {
                    panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));
                    // A vertical gradient from the sheet colour at the top to the surface at the bottom.
                    Color left = bitmap.GetPixel(10, 0), right = bitmap.GetPixel(10, panel.Height - 1);
                    Assert.InRange(Math.Abs(left.B - SystemColors.Window.B), 0, 4);
                    Assert.InRange(Math.Abs(right.B - SystemColors.Control.B), 0, 4);
                }
                using (Bitmap bitmap = new Bitmap(toolBar.Width, toolBar.Height))
                {
                    toolBar.DrawToBitmap(bitmap, new Rectangle(Point.Empty, toolBar.Size));
                    int x = toolBar.Width - 10;
                    // Near its right edge the toolbar shades from ControlLightLight at the top to
                    // Control near the bottom.
                    Assert.InRange(Math.Abs(bitmap.GetPixel(x, 0).B - SystemColors.ControlLightLight.B), 0, 4);
                    Assert.InRange(Math.Abs(bitmap.GetPixel(x, toolBar.Height - 2).B - SystemColors.Control.B), 0, 4);
                }
                // Equal colours paint the panel solid.
                panel.BackEndColor = panel.BackColor;
                using (Bitmap bitmap = new Bitmap(panel.Width, panel.Height))
                {
                    panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));
                    // With equal start and end colours the bottom row matches Window exactly.
                    Assert.Equal(SystemColors.Window.ToArgb(), bitmap.GetPixel(10, panel.Height - 1).ToArgb());
                }
            }
        }

        [Fact]
        public void OwnerDataListViewFillsRowsFromItsOwner()
        {
            using (Form form = new Form { ClientSize = new Size(300, 200) })
            {
                aaOwnerDataListView list = new aaOwnerDataListView { Dock = DockStyle.Fill };
                list.Columns.Add("Tag", 120);
                list.Columns.Add("Description", 150);
                // Text is built from the index, so item 4321 reads "Tag4321" with subitem
                // "Description of 4321".
                list.QueryItemText += (int item, int subItem, out string text) => text = (subItem == 0 ? "Tag" : "Description of ") + item;
                // Odd items get indent 1, so item 7 has IndentCount 1.
                list.QueryItemIndent += (int item, out int indent) => indent = item % 2;
                int cacheFrom = -1;
                list.QueryCacheHint += (from, to) => cacheFrom = from;
                // The find handler reads the digits after "Tag", so "Tag250" finds item 250.
                list.QueryFindItem += (start, text) => int.Parse(text.Substring(3));
                form.Controls.Add(list);
                form.Show();
                // ItemCount is set after the form is shown. The rows are then served from the
                // handlers rather than stored.
                list.ItemCount = 5000;
                Application.DoEvents();

                Assert.Equal(5000, list.Items.Count);
                Assert.Equal("Tag4321", list.Items[4321].Text);
                Assert.Equal("Description of 4321", list.Items[4321].SubItems[1].Text);
                Assert.Equal(1, list.Items[7].IndentCount);
                Assert.Equal(250, list.FindItemWithText("Tag250").Index);
                list.SelectItem(42, true);
                Assert.Contains(42, list.SelectedIndices.Cast<int>());
                // The test expects switching to LargeIcon to throw ArgumentException.
                Assert.Throws<ArgumentException>(() => list.View = View.LargeIcon);

                // A new parent keeps the rows.
                using (Form other = new Form())
                {
                    // Moving the list to another form keeps ItemCount, so all 5000 rows are still
                    // reported.
                    other.Controls.Add(list);
                    other.Show();
                    Application.DoEvents();
                    Assert.Equal(5000, list.Items.Count);
                }
            }
        }
    }
}
