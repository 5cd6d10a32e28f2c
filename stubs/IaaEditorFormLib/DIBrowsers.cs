// Stand-in for the IDE's external browsers (the InTouch tag browser, the OPC item browser, the
// attribute browser): a list of what the sample data holds to pick from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace IaaEditorFormLib
{
    internal static class DIBrowsers
    {
        /// <summary>
        /// The tags of the InTouch application in <paramref name="folder"/>: the first field of each
        /// line of its tag database dumps (*.csv), section lines (":IOInt;...") aside.
        /// </summary>
        public static string[] BrowseTags(string folder)
        {
            List<string> tags = new List<string>();
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.csv"))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string tag = line.Split(',', ';')[0].Trim().Trim('"');
                        if (tag != "" && !line.StartsWith(":") && !tags.Contains(tag, StringComparer.OrdinalIgnoreCase))
                        {
                            tags.Add(tag);
                        }
                    }
                }
            }
            return Pick("InTouch Tag Browser - " + folder, tags, true, null);
        }

        /// <summary>The items of the server the &lt;OPCBrowser2.0&gt; request names.</summary>
        public static string[] BrowseOpcItems(string request, IEnumerable<XElement> servers)
        {
            XElement browse;
            try
            {
                browse = XElement.Parse(request ?? "");
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
            string server = (string)browse.Element("ServerName") ?? "";
            XElement space = servers.FirstOrDefault(s => string.Equals((string)s.Attribute("name"), server, StringComparison.OrdinalIgnoreCase));
            List<string> items = space == null ? new List<string>() : space.Elements("item").Select(i => i.Value).ToList();
            return Pick("OPC Item Browser - " + server, items, (string)browse.Element("MultiSelect") != "0", null);
        }

        /// <summary>A reference picked from the galaxy's attributes ("" when cancelled).</summary>
        public static string BrowseAttributes(string current, IEnumerable<string> references)
        {
            string[] picked = Pick("Attribute Browser", references.ToList(), false, current);
            return picked == null || picked.Length == 0 ? "" : picked[0];
        }

        private static string[] Pick(string title, List<string> names, bool multiSelect, string selected)
        {
            using (Form dialog = new Form())
            {
                ListBox list = new ListBox { Left = 8, Top = 8, Width = 384, Height = 260, SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One };
                list.Items.AddRange(names.ToArray());
                int index = selected == null ? -1 : names.FindIndex(n => string.Equals(n, selected, StringComparison.OrdinalIgnoreCase));
                if (index >= 0)
                {
                    list.SelectedIndex = index;
                }
                Button ok = new Button { Text = "OK", Left = 236, Top = 276, DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "Cancel", Left = 317, Top = 276, DialogResult = DialogResult.Cancel };
                dialog.Text = title;
                dialog.Name = "DIBrowser";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.ClientSize = new System.Drawing.Size(400, 310);
                dialog.Controls.AddRange(new Control[] { list, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                return list.SelectedItems.Cast<string>().ToArray();
            }
        }
    }
}
