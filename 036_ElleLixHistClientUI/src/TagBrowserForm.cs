/*
 * A modal dialog for picking one tag from the trend control's server list; it returns the tag
 * name, server name, server type and UNC path. The constructor hands the control's server
 * collection to the picker. When a first server exists and the picker has no current server, it
 * sets that server's trusted-connection flag, makes it current and logs it on. OK copies the
 * picker's selection into fields that the properties expose after the dialog closes; Cancel leaves
 * them as they were.
 */
using System;
using System.Windows.Forms;

namespace ElleLix.HistClient.UI
{
    internal partial class TagBrowserForm : Form
    {
        private TrendClient m_control;
        private string m_tag = string.Empty;
        private string m_servername = string.Empty;
        private string m_uncpath = string.Empty;
        /// <summary>
        /// Starting server type; btnOk_Click also falls back to this value when the picker has no
        /// current server.
        /// </summary>
        private ElleLix.HistClient.Database.aaServerType m_histServerType = ElleLix.HistClient.Database.aaServerType.HistorianInSQL;

        public TagBrowserForm(TrendClient control)
        {
            m_control = control;
            InitializeComponent();
            aaTagPicker1.TreeWidth = 100;
            aaTagPicker1.Servers = m_control.Servers;
            // Only the first server is considered, and it is cast to RTTServer. An empty domain
            // with a trusted connection takes the server as it is; otherwise a SQL connection
            // check decides the flag before the server is assigned.
            if (m_control.Servers.Count > 0 && aaTagPicker1.CurrentServer == null)
            {
                // In this branch the trusted-connection flag is already true; the picker's
                // current server is assigned on both branches.
                if (((RTTServer)m_control.Servers.Items[0]).Domain == string.Empty && m_control.Servers.Items[0].TrustedConnection)
                {
                    aaTagPicker1.CurrentServer = m_control.Servers.Items[0];
                    //fixed the server
                    m_control.Servers.Items[0].TrustedConnection = true;                
                }
                else
                {
                    // A successful check sets the trusted-connection flag to true, and a failed
                    // one sets it to false.
                    if (((RTTServer)m_control.Servers.Items[0]).CheckSQLConnection())
                    {
                        m_control.Servers.Items[0].TrustedConnection = true;
                    }
                    else
                    {
                        m_control.Servers.Items[0].TrustedConnection = false;
                    }
                    aaTagPicker1.CurrentServer = m_control.Servers.Items[0];
                }
                // Runs on both branches, after the server has been made current in the picker.
                m_control.Servers.Items[0].LogonObeyingAutoConnect();
            }
            aaTagPicker1.GetCommonContextMenu();
            // Log-on requests raised by the picker arrive here; UnsubscribeEvents only releases
            // the picker's own subscriptions.
            this.aaTagPicker1.OnLogOnThruRTT += new aaTagPicker.LogOnThruRTTDelegate(aaTagPicker1_OnLogOnThruRTT);
            this.aaTagPicker1.SingleSelectMode = true;
        }

        public void UnsubscribeEvents()
        {
            aaTagPicker1.UnsubscribeEvents();
        }

        /// <summary>
        /// A false result from LogOn shows a message box with the server name in its caption. A
        /// null-reference error text is replaced by the installation-problem resource text, and any
        /// other error text is shown as it is. Success shows nothing.
        /// </summary>
        void aaTagPicker1_OnLogOnThruRTT(ElleLix.HistClient.Database.IServerInterface server)
        {
            String errorMsg = String.Empty;
            Boolean res = false;
            res = ((RTTServer)server).LogOn(out errorMsg);
            if (res == false)
            {
                if (errorMsg.Equals("Object reference not set to an instance of an object."))
                {
                    ElleLix.HistClient.Util.aaSandBox.MessageBox(this, Resources.Historian_installation_problem,
                    aaTagPicker.Localizer.Format("aaTagPicker_CouldNotConnect", server.Name), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    ElleLix.HistClient.Util.aaSandBox.MessageBox(this, errorMsg,
                    aaTagPicker.Localizer.Format("aaTagPicker_CouldNotConnect", server.Name), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }


        public string SelectedTagName
        {
            get
            {
                return m_tag;
            }
        }

        public string SelectedServerName
        {
            get
            {
                return m_servername;
            }
        }

        public ElleLix.HistClient.Database.aaServerType HistServerType
        {
            get
            {
                return m_histServerType;
            }
        }


        public string Uncpath
        {
            get 
            { 
                return m_uncpath; 
            }
            set 
            { 
                m_uncpath = value; 
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only index 0 is read, which matches single-select mode; no selection gives an empty
            // tag name.
            Database.aaTag tag = aaTagPicker1.SelectedTag(0);
            if (tag != null)
                m_tag = tag.Name;
            else
                m_tag = string.Empty;

            // With no current server, the name becomes empty and the type is reset, but m_uncpath
            // keeps its earlier value, including one set through Uncpath.
            if (aaTagPicker1.CurrentServer != null)
            {
                m_servername = aaTagPicker1.CurrentServer.Name;
                m_histServerType = aaTagPicker1.CurrentServer.ServerType;
                m_uncpath = aaTagPicker1.CurrentServer.UNCPath;
            }
            else
            {
                m_servername = string.Empty;
                m_histServerType = ElleLix.HistClient.Database.aaServerType.HistorianInSQL;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Opens the server list dialog modally; its result is not read.
        /// </summary>
        private void menuAddServer_Click(object sender, EventArgs e)
        {
            ElleLix.HistClient.UI.CommonControls.ServerListConfig test = new ElleLix.HistClient.UI.CommonControls.ServerListConfig();
            test.ShowDialog();
        }

        /// <summary>
        /// Shows ah database server configuration form.
        /// </summary>
        /// <param name="LGHServerMode">true to show the configure dialog in LGH mode; 
        /// false to show the configure dialog in normal mode</param>
        private void ShowServerConfigurator(Boolean LGHServerMode)
        {

            // An empty list opens the editor with no preselected server; otherwise the first
            // server is preselected.
            if (m_control.Servers.Count == 0)
            {
                aaServersConfigurator.EditServersList(m_control.Servers, this, null, LGHServerMode, true);
            }
            else
            {
                aaServersConfigurator.EditServersList(m_control.Servers, this, m_control.Servers.Items[0], LGHServerMode, true);
            }

            // After editing, the picker receives the list again and the first server becomes
            // current, but only when the picker had none. No log-on is made here.
            if (m_control.Servers.Count > 0 && aaTagPicker1.CurrentServer == null)
            {
                aaTagPicker1.Servers = m_control.Servers;
                aaTagPicker1.CurrentServer = m_control.Servers.Items[0];
            }
        }

    }
}
