/*
 * Three fixed-size modal dialogs for the client, each loading its text through one localizer per
 * class from the same "ElleLix.HistClient.UI.Localization" resource set. aaServerConnectionForm
 * wraps an aaServerConnectionControl and sizes itself and its OK and Cancel buttons around that
 * control. It exposes the control so the caller can read the entered values after the dialog
 * closes. aaServerDetailsInfo turns the IServerInterface it is given into property/value rows of a
 * list view. aaPublishingComplete builds its message from one localized format string.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Dialog around aaServerConnectionControl: edits one server's connection details; OK
    /// leaves them in ServerConnectionControl for the caller to copy to the server.
    /// </summary>
    public class aaServerConnectionForm : Form
    {
        /// <summary>
        /// Static, so every instance of the form shares one localizer for its strings.
        /// </summary>
        static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

        private aaServerConnectionControl m_control;

        /// <param name="rttMode">true for the real-time trend (no HTTP connection).</param>
        public aaServerConnectionForm(bool rttMode)
        {
            // The control is created and given its mode first, because the form's client size and
            // the button positions below are computed from its width and height.
            m_control = new aaServerConnectionControl();
            m_control.RttMode = rttMode;
            m_control.Location = new Point(8, 8);

            Button ok = new Button();
            Button cancel = new Button();
            ok.Text = s_localizer.GetString("aaServerConnectionForm_OK");
            cancel.Text = s_localizer.GetString("aaServerConnectionForm_Cancel");
            // Each button's DialogResult closes a modal ShowDialog call with OK or Cancel, with no
            // click handlers needed.
            ok.DialogResult = DialogResult.OK;
            cancel.DialogResult = DialogResult.Cancel;

            Text = s_localizer.GetString("aaServerConnectionForm_Title");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // The width adds an 8-pixel margin on each side and the height adds a 48-pixel strip
            // for the buttons; for a 400×200 control the client area is 416×248.
            ClientSize = new Size(m_control.Width + 16, m_control.Height + 48);
            // Both buttons sit 32 pixels above the bottom, aligned to the right edge; with a
            // 416-wide client area OK starts at x 246 and Cancel at x 328.
            ok.SetBounds(ClientSize.Width - 170, ClientSize.Height - 32, 75, 23);
            cancel.SetBounds(ClientSize.Width - 88, ClientSize.Height - 32, 75, 23);
            Controls.Add(m_control);
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The server whose details are shown.</summary>
        public IServerInterface Server
        {
            // Write-only; the form itself keeps no copy, the control holds the server.
            set { m_control.Server = value; }
        }

        /// <summary>The connection control holding the entered details.</summary>
        public aaServerConnectionControl ServerConnectionControl
        {
            get { return m_control; }
        }
    }

    /// <summary>Shows a logged-on server's details (name, versions, access and authentication).</summary>
    public class aaServerDetailsInfo : Form
    {
        static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

        private ListView m_details;

        public aaServerDetailsInfo()
        {
            m_details = new ListView();
            m_details.View = View.Details;
            m_details.FullRowSelect = true;
            m_details.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_details.Columns.Add(s_localizer.GetString("aaServerDetailsInfo_Property"), 150);
            m_details.Columns.Add(s_localizer.GetString("aaServerDetailsInfo_Value"), 250);
            m_details.SetBounds(8, 8, 420, 220);

            Button close = new Button();
            // Reuses the connection form's OK text as the single close button's label.
            close.Text = s_localizer.GetString("aaServerConnectionForm_OK");
            close.DialogResult = DialogResult.OK;
            close.SetBounds(353, 236, 75, 23);

            Text = s_localizer.GetString("aaServerDetailsInfo_Title");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(436, 267);
            Controls.Add(m_details);
            Controls.Add(close);
            AcceptButton = close;
            // The one button is both accept and cancel button, so Enter and Esc both close the
            // dialog with OK.
            CancelButton = close;
        }

        /// <summary>The server whose details are listed.</summary>
        public IServerInterface Server
        {
            set
            {
                // Old rows are cleared first, so setting another server replaces the list, and
                // setting null leaves it empty.
                m_details.Items.Clear();
                if (value == null)
                    return;
                Add("Name", value.Name);
                Add("MachineName", value.MachineName);
                Add("Database", value.Database);
                Add("SystemVersion", value.SystemVersion);
                Add("SchemaVersion", value.SchemaVersion);
                Add("Build", value.Build);
                Add("AuthenticationMethod", value.AuthenticationMethod);
                Add("AccessMethod", value.AccessMethod);
                // A trusted connection shows an empty login instead of the stored login ID.
                Add("LoginID", value.TrustedConnection ? string.Empty : value.LoginID);
                // Shown as the text of the Boolean, True or False.
                Add("IsCaseSensitive", value.IsCaseSensitive.ToString(CultureInfo.CurrentCulture));
            }
        }

        /// <summary>The listed rows (property, value).</summary>
        public ListView DetailsList
        {
            get { return m_details; }
        }

        private void Add(string key, string value)
        {
            // The row label is looked up under "aaServerDetailsInfo_" plus the key, for example
            // "aaServerDetailsInfo_Build", so each key needs a matching resource string.
            ListViewItem item = new ListViewItem(s_localizer.GetString("aaServerDetailsInfo_" + key));
            // A null value becomes an empty cell rather than a missing subitem, so every row keeps
            // two columns.
            item.SubItems.Add(value ?? string.Empty);
            m_details.Items.Add(item);
        }
    }

    /// <summary>Tells the user a report was published and where.</summary>
    public class aaPublishingComplete : Form
    {
        static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

        private Label m_results;

        public aaPublishingComplete()
        {
            m_results = new Label();
            m_results.SetBounds(12, 12, 376, 80);
            Button ok = new Button();
            ok.Text = s_localizer.GetString("aaServerConnectionForm_OK");
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(313, 100, 75, 23);
            Text = s_localizer.GetString("aaPublishingComplete_Title");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 132);
            Controls.Add(m_results);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>Shows the report site, report name and site name the report went to.</summary>
        public void SetResults(string reportSite, string reportName, string siteName)
        {
            // The arguments go to the format in the order report name, report site, site name,
            // which differs from this method's parameter order, so the resource string's
            // placeholders must follow that order.
            m_results.Text = s_localizer.Format("aaPublishingComplete_Results", reportName, reportSite, siteName);
        }

        /// <summary>The text shown.</summary>
        public string Results
        {
            get { return m_results.Text; }
        }
    }
}
