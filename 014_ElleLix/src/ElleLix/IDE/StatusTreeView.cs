using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ArchestrA.Configuration;
using ElleLix.IDE.Extensibility;
using melretro.GalaxyToolbox.IDEExtensions;

namespace ElleLix.IDE {
    /// <summary>
    /// The status view's tree: the galaxy's objects (Automation context) or symbols (GraphicToolbox
    /// context) that have the chosen status, one node each, sorted by name, every node carrying the
    /// status icon. Selection is multiple (Ctrl+click) and is reported through the selection events;
    /// nodes can be renamed in place. The tree fills only once the licence check in Initialize has
    /// passed; a limited licence shows at most LimitationObjectCount nodes.
    /// </summary>
    public class StatusTreeView : UserControl {
        /// <summary>The licence file of the status view.</summary>
        internal const string LicenseFile = "sti299100.dat";

        private readonly TreeView m_tree;
        private readonly ImageList m_images;
        private readonly List<TreeNode> m_selected = new List<TreeNode>();
        private GalaxyContext m_galaxyContext = GalaxyContext.Automation;
        private StatusType m_statusType = StatusType.UnDeployed;
        private bool m_bound;
        private TreeNode m_editNode;
        private string m_editOldName;

        /// <summary>True while an in-place rename started by the IDE is open.</summary>
        internal bool m_bInPlaceEditing;

        public StatusTreeView() {
            m_images = new ImageList { ColorDepth = ColorDepth.Depth24Bit, ImageSize = new Size(16, 16) };
            ImageListStreamer icons = new ComponentResourceManager(typeof(StatusViewSnapin)).GetObject("ilStatusIcons.ImageStream") as ImageListStreamer;
            if (icons != null) {
                m_images.ImageStream = icons;
            }
            m_tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ImageList = m_images, BorderStyle = BorderStyle.None };
            m_tree.NodeMouseClick += Tree_NodeMouseClick;
            m_tree.BeforeLabelEdit += (s, e) => e.CancelEdit = !Editable;
            m_tree.AfterLabelEdit += Tree_AfterLabelEdit;
            m_tree.KeyDown += Tree_KeyDown;
            Controls.Add(m_tree);
            LicenseManager = new Licensing.LicenseManager(LicenseFile);
        }

        #region Look (designer properties)
        public bool AllowMultiSelect { get; set; } = true;
        public bool AutoScrollBars { get; set; }
        public Color BackgroundEdgeColor { get; set; }
        public int BaseLevel { get; set; }
        public Color CheckStateIndicatorColor { get; set; }
        public bool DrawSelectionRectangle { get; set; }
        public Color DropTargetBackColor { get; set; }
        public Color DropTargetForeColor { get; set; }
        public bool EnableHorizontalScrollBar { get; set; }
        public bool EnableVerticalScrollBar { get; set; }
        public Color FontShadowColor { get; set; }
        public Color HighlightBackColor { get; set; } = SystemColors.Highlight;
        public Color HighlightForeColor { get; set; } = SystemColors.HighlightText;
        public int HorizontalLead { get; set; }
        public int HorizontalSpacer { get; set; }
        public short ImageBottomEdge { get; set; }
        public short ImageLeftEdge { get; set; }
        public short ImageRightEdge { get; set; }
        public short ImageTopEdge { get; set; }
        public int LeadingCount { get; set; }
        public int MaxHorizontalPix { get; set; }
        public int NodeAutoExpandInterval { get; set; }
        public int NodeHeight { get; set; }
        public int NodeWidth { get; set; }
        /// <summary>Nodes kept by the designer; the shown nodes come from the galaxy.</summary>
        public ArrayList Nodes { get; set; } = new ArrayList();
        public int SelectedNodeIndex { get; set; }
        public Color SelectionBorderColor { get; set; }
        public Font SelectionFont { get; set; }
        public short ShadowXOffset { get; set; }
        public short ShadowYOffset { get; set; }
        public bool ShowBackgroundGradient { get; set; }
        public bool ShowCheckedStates { get; set; }
        public bool ShowDepth { get; set; }
        public bool ShowDragOverEffects { get; set; }
        public bool ShowGridLines { get; set; }
        public bool ShowTextShadow { get; set; }
        public bool SmoothenFont { get; set; }
        public int TrailingCount { get; set; }
        public int VerticalLead { get; set; }

        public bool Editable {
            get { return m_tree.LabelEdit; }
            set { m_tree.LabelEdit = value; }
        }

        public Color LineColor {
            get { return m_tree.LineColor; }
            set { m_tree.LineColor = value; }
        }

        public bool ShowLines {
            get { return m_tree.ShowLines; }
            set { m_tree.ShowLines = value; }
        }

        public bool ShowImages {
            get { return m_tree.ImageList != null; }
            set { m_tree.ImageList = value ? m_images : null; }
        }
        #endregion

        /// <summary>The licence of the status view, checked in Initialize.</summary>
        public Licensing.LicenseManager LicenseManager { get; }

        public IaaServiceProvider ServiceProvider { get; private set; }

        private IGalaxyConfiguration Configuration => ServiceProvider?.Services[typeof(IGalaxyConfiguration)] as IGalaxyConfiguration;

        /// <summary>The shown nodes, in display order (their Tag is the object's IGObjectInfo).</summary>
        internal TreeNodeCollection TreeNodes => m_tree.Nodes;

        public GalaxyContext GalaxyContext {
            get { return m_galaxyContext; }
            set {
                m_galaxyContext = value;
                RefreshProxies();
            }
        }

        public StatusType StatusType {
            get { return m_statusType; }
            set {
                m_statusType = value;
                RefreshProxies();
            }
        }

        public event SelectionEventHandler SelectionAdd;
        public event SelectionEventHandler SelectionRemove;
        public event SelectionEventHandler SelectionReset;
        public event ObjectRenameHandler RenameInPlaceEnd;

        /// <summary>
        /// Takes the IDE's services and checks the licence; the tree is filled only when a licence
        /// is available, otherwise it stays empty and disabled.
        /// </summary>
        public void Initialize(IaaServiceProvider site) {
            ServiceProvider = site;
            if (!LicenseManager.CheckLicense().IsAvaiable) {
                m_tree.Enabled = false;
                return;
            }
            Bind(site);
        }

        /// <summary>What Initialize does after the licence check: fills the tree from the galaxy.</summary>
        internal void Bind(IaaServiceProvider site) {
            ServiceProvider = site;
            m_bound = true;
            m_tree.Enabled = true;
            RefreshProxies();
        }

        public IaaObject[] SelectedObjects => m_selected.Select(ToObject).ToArray();

        private static IaaObject ToObject(TreeNode node) {
            IGObjectInfo info = (IGObjectInfo)node.Tag;
            return new aaGalaxyObject(info.Id, info.TagName);
        }

        /// <summary>The object with that id, or null.</summary>
        public IGObjectInfo PMGetProxyFromID(int id) {
            IGalaxyConfiguration configuration = Configuration;
            return configuration == null ? null : configuration.GetGObjectInfoFromID(ref id);
        }

        /// <summary>
        /// Whether the object belongs to the current context and has the current status. Automation
        /// shows templates and instances; deployment (UnDeployed, PendingChanges) concerns instances
        /// only. GraphicToolbox shows symbols.
        /// </summary>
        public bool IsObjectVisible(IGObjectInfo info) {
            bool symbol = info.Namespace == Namespace.AsbSymbolTreeless;
            bool instance = info.Namespace == Namespace.aaNAMESPACE_INSTANCE;
            if (m_galaxyContext == GalaxyContext.GraphicToolbox ? !symbol : !(instance || info.Namespace == Namespace.aaNAMESPACE_TEMPLATE)) {
                return false;
            }
            switch (m_statusType) {
                case StatusType.CheckedOut:
                    return info.IsCheckedOut;
                case StatusType.Warning:
                    return info.ConfigurationStatus == ConfigurationStatus.Warning;
                case StatusType.Error:
                    return info.ConfigurationStatus == ConfigurationStatus.Error;
                case StatusType.UnDeployed:
                    return instance && !info.IsDeployed;
                case StatusType.PendingChanges:
                    return instance && info.IsDeployed && info.HasPendingChanges;
                default:
                    return false;
            }
        }

        /// <summary>Reads the galaxy again and shows the objects that pass the filters; the selection
        /// is kept for the objects still shown.</summary>
        public void RefreshProxies() {
            IGalaxyConfiguration configuration = Configuration;
            if (!m_bound || configuration == null) {
                return;
            }
            HashSet<int> selectedIds = new HashSet<int>(m_selected.Select(n => ((IGObjectInfo)n.Tag).Id));
            IEnumerable<IGObjectInfo> shown = configuration.QueryObjects().Where(IsObjectVisible).OrderBy(o => o.TagName, StringComparer.OrdinalIgnoreCase);
            Licensing.LicenseInfoPP licence = LicenseManager.LicenseInfo;
            if (licence.IsLimited) {
                shown = shown.Take(licence.LimitationObjectCount);
            }
            int image = StatusImageIndex();
            m_tree.BeginUpdate();
            m_tree.Nodes.Clear();
            m_selected.Clear();
            foreach (IGObjectInfo info in shown) {
                TreeNode node = new TreeNode(info.TagName, image, image) { Tag = info, Name = info.Id.ToString() };
                m_tree.Nodes.Add(node);
                if (selectedIds.Contains(info.Id)) {
                    m_selected.Add(node);
                }
            }
            m_tree.EndUpdate();
            PaintSelection();
        }

        /// <summary>The status icon of the context and status (the snap-in's icon order).</summary>
        private int StatusImageIndex() {
            int[] automation = { 2, 3, 4, 0, 1 };
            int[] toolbox = { 5, 6, 7, -1, -1 };
            return (m_galaxyContext == GalaxyContext.GraphicToolbox ? toolbox : automation)[(int)m_statusType];
        }

        private TreeNode FindNode(int id) => m_tree.Nodes.Cast<TreeNode>().FirstOrDefault(n => ((IGObjectInfo)n.Tag).Id == id);

        /// <summary>Shows the object's node (scrolls to it); false when it is not in the view.</summary>
        public bool DisplayNodeInView(int id) {
            TreeNode node = FindNode(id);
            if (node == null) {
                return false;
            }
            node.EnsureVisible();
            return true;
        }

        /// <summary>Selects the nodes of these ids (the IDE's selection); ids not shown are skipped.</summary>
        public void SelectNodes(int[] ids) {
            m_selected.Clear();
            foreach (int id in ids) {
                TreeNode node = FindNode(id);
                if (node != null && !m_selected.Contains(node)) {
                    m_selected.Add(node);
                }
            }
            PaintSelection();
        }

        private void PaintSelection() {
            foreach (TreeNode node in m_tree.Nodes) {
                bool selected = m_selected.Contains(node);
                node.BackColor = selected ? HighlightBackColor : Color.Empty;
                node.ForeColor = selected ? HighlightForeColor : Color.Empty;
            }
            m_tree.SelectedNode = m_selected.Count > 0 ? m_selected[0] : null;
        }

        /// <summary>A click selects the node alone (SelectionReset); Ctrl+click adds it to the
        /// selection (SelectionAdd) or takes it out (SelectionRemove).</summary>
        internal void ClickNode(TreeNode node, bool control) {
            if (control && AllowMultiSelect) {
                bool remove = m_selected.Contains(node);
                if (remove) {
                    m_selected.Remove(node);
                }
                else {
                    m_selected.Add(node);
                }
                PaintSelection();
                (remove ? SelectionRemove : SelectionAdd)?.Invoke(this, new SelectionEventArgs(new[] { ToObject(node) }));
            }
            else {
                m_selected.Clear();
                m_selected.Add(node);
                PaintSelection();
                SelectionReset?.Invoke(this, new SelectionEventArgs(SelectedObjects));
            }
        }

        private void Tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                ClickNode(e.Node, (ModifierKeys & Keys.Control) == Keys.Control);
            }
        }

        private void Tree_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F2 && Editable && m_selected.Count == 1) {
                m_bInPlaceEditing = true;
                EditNode(m_selected[0].Text);
            }
            else if (e.KeyCode == Keys.F5) {
                RefreshProxies();
            }
        }

        /// <summary>Opens the selected node for renaming, proposing nametext as the new name.</summary>
        public void EditNode(string nametext) {
            m_editNode = m_selected.Count > 0 ? m_selected[0] : null;
            if (m_editNode == null) {
                m_bInPlaceEditing = false;
                return;
            }
            m_editOldName = ((IGObjectInfo)m_editNode.Tag).TagName;
            m_editNode.Text = string.IsNullOrEmpty(nametext) ? m_editOldName : nametext;
            if (m_tree.IsHandleCreated) {
                m_tree.LabelEdit = true;
                m_editNode.BeginEdit();
            }
        }

        /// <summary>Ends an open rename and commits the name being edited.</summary>
        public void ValidateNodeEditState() {
            if (m_editNode != null && m_editNode.IsEditing) {
                m_editNode.EndEdit(false);
            }
            if (m_bInPlaceEditing) {
                CommitRename(m_editNode?.Text);
            }
        }

        private void Tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            if (m_editNode == null) {
                m_editNode = e.Node;
                m_editOldName = ((IGObjectInfo)e.Node.Tag).TagName;
            }
            if (e.Label == null) {
                m_editNode.Text = m_editOldName;
                EndRename();
                return;
            }
            e.CancelEdit = !CommitRename(e.Label);
        }

        /// <summary>Renames the object in the galaxy; on failure the node gets its old name back and
        /// the reason is logged. RenameInPlaceEnd follows a rename that changed the name.</summary>
        private bool CommitRename(string newName) {
            TreeNode node = m_editNode;
            string oldName = m_editOldName;
            EndRename();
            if (node == null || newName == null || newName == oldName) {
                if (node != null) {
                    node.Text = oldName;
                }
                return true;
            }
            IGObjectInfo info = (IGObjectInfo)node.Tag;
            string message;
            if (!Configuration.RenameObject(info.Id, newName, out message)) {
                node.Text = oldName;
                Diagnostics.Logger.LogWarning(message);
                return false;
            }
            node.Text = newName;
            int id = info.Id;
            node.Tag = Configuration.GetGObjectInfoFromID(ref id);
            RenameInPlaceEnd?.Invoke(this, new ObjectRenameEventArgs(ToObject(node), oldName, newName));
            return true;
        }

        private void EndRename() {
            m_bInPlaceEditing = false;
            m_editNode = null;
            m_editOldName = null;
        }
    }
}
