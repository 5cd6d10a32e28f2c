using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.HistClient.UI
{
    /// <summary>An expression text box with a browse button (the pen editor's expression cells).</summary>
    internal class aaTextButtonEditControl : UserControl
    {
        private readonly TextBox m_text = new TextBox();
        private readonly Button m_browse = new Button();
        private ICustomConfigurationSite m_site;
        private IExpression m_expression;
        private aaPenEditorPage m_page;

        public aaTextButtonEditControl()
        {
            m_browse.Text = "...";
            m_browse.Width = 24;
            m_browse.Dock = DockStyle.Right;
            m_text.Dock = DockStyle.Fill;
            Controls.Add(m_text);
            Controls.Add(m_browse);
            Height = m_text.Height;
            m_text.TextChanged += delegate
            {
                if (m_expression != null)
                    m_expression.ExpressionString = m_text.Text;
            };
            m_browse.Click += delegate { Browse(); };
        }

        /// <summary>The tag picker (TagPicker browser type): the picked tag name goes into the text and its
        /// server becomes the history source of the pen being edited. The galaxy browser is the IDE's.</summary>
        private void Browse()
        {
            if (BrowserType != aaBrowserType.TagPicker || m_page == null || m_page.m_control == null)
                return;
            using (TagBrowserForm form = new TagBrowserForm(m_page.m_control))
            {
                DialogResult result = form.ShowDialog(this);
                form.UnsubscribeEvents();
                if (result != DialogResult.OK || form.SelectedTagName.Length == 0)
                    return;
                ExpressionString = form.SelectedTagName;
                if (m_page.m_editingRow >= 0 && m_page.m_editingRow < m_page.m_lstItems.Count)
                {
                    m_page.m_lstItems[m_page.m_editingRow].HistSourceStr = form.SelectedServerName;
                    m_page.UpdateHistSource();
                }
            }
        }

        public Button BrowserButton { get { return m_browse; } }

        public aaBrowserType BrowserType { get; set; }

        public IExpression Expression
        {
            get { return m_expression; }
            set
            {
                m_expression = value;
                if (value != null)
                    m_text.Text = value.ExpressionString;
            }
        }

        public string ExpressionString
        {
            get { return m_text.Text; }
            set { m_text.Text = value ?? string.Empty; }
        }

        public bool IsReadOnly { get { return m_site != null && m_site.IsReadOnly; } }

        public void Initialize(aaPenEditorPage page, ICustomConfigurationSite site)
        {
            m_page = page;
            m_site = site;
            m_text.ReadOnly = IsReadOnly;
        }

        public void Initialize(aaPenEditorPage page, ICustomConfigurationSite site, IExpression expression)
        {
            Initialize(page, site);
            Expression = expression;
        }
    }

    /// <summary>A pen-grid column that edits a text property of the pen (expression or tag).</summary>
    internal class aaTextButtonEditGridColumn : aaDataGridTextBoxColumn
    {
        private readonly IDataGridItem m_dataGridItem;
        private readonly string m_propertyName;

        public aaTextButtonEditGridColumn(IDataGridItem item, string propertyName, aaBrowserType browserType, ICustomConfigurationSite site)
        {
            m_dataGridItem = item;
            m_propertyName = propertyName;
            BrowserType = browserType;
            Site = site;
        }

        public aaBrowserType BrowserType { get; private set; }

        public new ICustomConfigurationSite Site { get; private set; }
    }

    /// <summary>A pen-grid column with a check box for a bool property of the pen (Show).</summary>
    internal class aaDataGridCheckBoxColumn : DataGridBoolColumn
    {
        private readonly IDataGridItem m_dataGridItem;
        private readonly string m_propertyName;

        public aaDataGridCheckBoxColumn(IDataGridItem item, string propertyName, DataGrid grid)
        {
            m_dataGridItem = item;
            m_propertyName = propertyName;
            AllowNull = false;
            // Mono's bool column starts with row 0 as its row in edit (with no check state), so the first
            // pen's box would draw unchecked and commit false: no row is in edit until the grid edits one.
            typeof(DataGridBoolColumn).GetField("editing_row", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(this, -1);
        }

        /// <summary>A row past the end of the list (an empty pen list), or one the grid has not laid out yet
        /// (Mono's grid commits the current cell while a pen is being added), has nothing to commit.</summary>
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if (rowNum >= dataSource.Count)
                return true;
            try
            {
                return base.Commit(dataSource, rowNum);
            }
            catch (IndexOutOfRangeException)
            {
                return true;
            }
        }
    }

    /// <summary>The toolbox entry of the trend control in the graphic editor.</summary>
    [Serializable]
    public class RTTrendToolboxItem : ToolboxItem, IaaToolBoxItem
    {
        public RTTrendToolboxItem()
            : base(typeof(TrendClient))
        {
        }

        public string DisplayName { get { return "Trend"; } }

        public Image DisabledImage { get { return Bitmap; } }

        public Image EnabledImage { get { return Bitmap; } }
    }

    /// <summary>Property-grid editor that picks an image file.</summary>
    public class FileBrowse : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png|All files|*.*";
                dialog.FileName = value as string ?? string.Empty;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : value;
            }
        }
    }
}

namespace ElleLix.HistClient.UI
{
    /// <summary>The server-list dialog: 005's server list configurator in a modal form.</summary>
    internal static class aaServersConfigurator
    {
        /// <summary>Edits the servers (lghMode: the local-history-file server); true when closed with OK.</summary>
        public static bool EditServersList(ElleLix.HistClient.Database.IServersInterface servers, IWin32Window owner,
            ElleLix.HistClient.Database.IServerInterface server, bool lghMode, bool rttMode)
        {
            using (Form form = new Form())
            {
                aaServerListConfigurator configurator = new aaServerListConfigurator();
                configurator.Dock = DockStyle.Fill;
                configurator.RttMode = rttMode;
                configurator.LGHServerMode = lghMode;
                configurator.Servers = servers;
                if (server != null)
                    configurator.SelectedServer = server;
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Text = "Server List Configuration";
                form.ClientSize = new Size(Math.Max(480, configurator.Width), configurator.Height + ok.Height);
                form.Controls.Add(configurator);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.StartPosition = FormStartPosition.CenterParent;
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }
    }
}
