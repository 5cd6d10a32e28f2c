/*
 * Runs the galaxy status view snap-in against a galaxy opened from an inline XML list of objects,
 * and checks its licence banner, its status and context filters, selection exchange with the IDE,
 * failover selection, in-place rename and refresh. The constructor gives each test its own galaxy,
 * service manager, form and view, and Dispose removes them. The tests reach the view's private
 * controls by reflection, read the tree through Shown and read the selection through Selected.
 * Initialize and RefreshObjects alone leave the tree empty, so the tree tests bind it to the same
 * service manager afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArchestrA.Configuration;
using ArchestrA.Configuration.Internal;
using ElleLix.IDE;
using ElleLix.IDE.Extensibility;
using melretro.GalaxyToolbox.IDEExtensions;
using Xunit;

namespace ElleLix.Tests.StatusView
{
    /// <summary>
    /// The IDE status view over a galaxy of the repository stand-in. The licence check stays in force:
    /// the tree tests begin behind it, binding the tree to the IDE's services as Initialize does once
    /// a licence is found.
    /// </summary>
    public class StatusViewTests : IDisposable
    {
        /// <summary>
        /// The {0} placeholder takes a galaxy name that is unique per test. The objects differ only
        /// in namespace and in the flags checkedOut, deployed, configStatus and pendingChanges,
        /// which the filters pick on; id 9 names id 8 as its failover partner.
        /// </summary>
        private const string Galaxy = @"<galaxy name='{0}'>
  <object id='1' tagname='$UserDefined' namespace='aaNAMESPACE_TEMPLATE' checkedOut='true' />
  <object id='2' tagname='$Pump' namespace='aaNAMESPACE_TEMPLATE' configStatus='Warning' />
  <object id='3' tagname='Pump_001' namespace='aaNAMESPACE_INSTANCE' checkedOut='true' deployed='false' />
  <object id='4' tagname='Pump_002' namespace='aaNAMESPACE_INSTANCE' configStatus='Error' deployed='true' pendingChanges='true' />
  <object id='5' tagname='Tank_001' namespace='aaNAMESPACE_INSTANCE' deployed='false' />
  <object id='6' tagname='Valve_001' namespace='aaNAMESPACE_INSTANCE' configStatus='Warning' deployed='true' />
  <object id='8' tagname='Historian_B' namespace='aaNAMESPACE_INSTANCE' deployed='true' pendingChanges='true' />
  <object id='9' tagname='Historian_A.Runtime' namespace='HistorianRuntime' failoverPartner='8' />
  <object id='10' tagname='PumpFaceplate' namespace='AsbSymbolTreeless' checkedOut='true' />
  <object id='11' tagname='TankGauge' namespace='AsbSymbolTreeless' configStatus='Warning' />
</galaxy>";

        private readonly PackageManagerClass m_Galaxy;
        /// <summary>
        /// Holds the IGalaxyConfiguration that the view and its tree look up; Initialize and
        /// Tree.Bind both receive this one manager.
        /// </summary>
        private readonly ServiceManager m_Services = new ServiceManager();
        /// <summary>
        /// The view is hosted on a form so that its controls have a parent; disposing the form in
        /// Dispose also disposes the view it contains.
        /// </summary>
        private readonly Form m_Form = new Form();
        private readonly StatusViewSnapin m_View = new StatusViewSnapin();

        public StatusViewTests()
        {
            // The galaxy is opened from a temporary file that is deleted straight after, and the
            // tests then go on using the opened galaxy without that file.
            var file = Path.GetTempFileName();
            File.WriteAllText(file, string.Format(Galaxy, "Status014-" + Guid.NewGuid().ToString("N")));
            m_Galaxy = PackageManagerClass.OpenGalaxyFile(file);
            File.Delete(file);
            m_Services.RegisterService(typeof(IGalaxyConfiguration), m_Galaxy);
            m_Form.Controls.Add(m_View);
        }

        public void Dispose()
        {
            m_Form.Dispose();
            // The recursive delete removes the galaxy's store folder along with whatever was
            // written to it while the test ran.
            Directory.Delete(m_Galaxy.Store.Folder, true);
        }

        /// <summary>
        /// Reads a private instance field of the view by name; with a misspelt name GetField
        /// returns null, and GetValue is then called on null and throws NullReferenceException.
        /// </summary>
        private T Field<T>(string name) => (T)typeof(StatusViewSnapin).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_View);

        private StatusTreeView Tree => Field<StatusTreeView>("statusTreeView1");

        /// <summary>
        /// Gives the node texts in tree order; the array is empty when the tree is unbound or when
        /// no object passes the filters.
        /// </summary>
        private string[] Shown => Tree.TreeNodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        private int[] Selected => m_View.SelectedObjects.Cast<IaaGalaxyObject>().Select(o => o.Id).ToArray();

        /// <summary>Initialize as the IDE calls it; the tree is then bound as after a passed licence check.</summary>
        private void InitializeBehindLicence()
        {
            // Order matters here: Initialize runs first and Bind after it. The first test shows
            // that Initialize by itself leaves the tree empty.
            m_View.Initialize(m_Services);
            Tree.Bind(m_Services);
        }

        /// <summary>
        /// Only the id is given (the second argument is null), so the selection and rename calls
        /// below identify objects by id alone.
        /// </summary>
        private static IaaObject Obj(int id) => new aaGalaxyObject(id, null);

        [Fact]
        public void WithoutLicenceTheViewShowsTheBannerAndNoObjects()
        {
            var version = typeof(StatusViewSnapin).Assembly.GetName().Version;
            // Only major and minor are shown, for example 2.3 for an assembly version 2.3.0.0.
            Assert.Equal(version.Major + "." + version.Minor, Field<ToolStripStatusLabel>("tslblVersionNumber").Text);

            m_View.Initialize(m_Services);
            m_View.RefreshObjects();

            var banner = Field<ToolStripStatusLabel>("tslblWarning");
            Assert.StartsWith("Unregistered edition, component disabled", banner.Text);
            // The test-version suffix is expected exactly when the major version is 0: 0.9 gets it
            // and 1.0 does not.
            Assert.Equal(version.Major < 1, banner.Text.EndsWith("Test version do NOT use in production"));
            Assert.Empty(Shown);
            // With no licence the tree stays unbound, so even Pump_001, which passes the default
            // filter, cannot be selected.
            Assert.False(m_View.SelectObject(Obj(3)));
        }

        [Fact]
        public void StatusAndContextFiltersPickTheObjectsShown()
        {
            InitializeBehindLicence();
            var status = Field<ToolStripComboBox>("tscmbStatus").ComboBox;
            var context = Field<ToolStripComboBox>("tscmbContext").ComboBox;

            // The default filter lists the instances marked deployed='false'. The lists come in
            // tag-name order, not id order: Historian_B (id 8) precedes Pump_002 (id 4) below.
            Assert.Equal(new[] { "Pump_001", "Tank_001" }, Shown);
            status.SelectedValue = StatusType.PendingChanges;
            Assert.Equal(new[] { "Historian_B", "Pump_002" }, Shown);
            status.SelectedValue = StatusType.Warning;
            // Warning takes templates ($Pump) as well as instances, but not TankGauge, whose
            // namespace belongs to the graphic context.
            Assert.Equal(new[] { "$Pump", "Valve_001" }, Shown);
            status.SelectedValue = StatusType.Error;
            Assert.Equal(new[] { "Pump_002" }, Shown);
            status.SelectedValue = StatusType.CheckedOut;
            Assert.Equal(new[] { "$UserDefined", "Pump_001" }, Shown);
            // Under CheckedOut each node has image index 2, while in the graphic context below it
            // is 6, so the image depends on context as well as on status.
            Assert.All(Tree.TreeNodes.Cast<TreeNode>(), n => Assert.Equal(2, n.ImageIndex));

            // In the graphic toolbox context the only status choices left in the combo box's
            // data-bound rows are CheckedOut and Warning, and with CheckedOut still chosen only
            // PumpFaceplate shows.
            context.SelectedValue = GalaxyContext.GraphicToolbox;
            Assert.Equal(new[] { "PumpFaceplate" }, Shown);
            Assert.Equal(new object[] { StatusType.CheckedOut, StatusType.Warning },
                status.Items.Cast<System.Data.DataRowView>().Select(r => r["Value"]).ToArray());
            status.SelectedValue = StatusType.Warning;
            Assert.Equal(new[] { "TankGauge" }, Shown);
            Assert.All(Tree.TreeNodes.Cast<TreeNode>(), n => Assert.Equal(6, n.ImageIndex));
        }

        [Fact]
        public void SelectionFollowsTheIdeAndIsReportedToIt()
        {
            InitializeBehindLicence();
            Assert.True(m_View.SelectObject(Obj(5)));
            Assert.Equal(new[] { 5 }, Selected);

            m_View.SelectObjects(new[] { Obj(3), Obj(5) });
            Assert.Equal(new[] { 3, 5 }, Selected);
            // The set holds Pump_002 (id 4), which the default list does not show, and the whole
            // request is ignored: the selection stays 3,5 instead of shrinking to 5.
            m_View.SelectObjects(new[] { Obj(4), Obj(5) });
            Assert.Equal(new[] { 3, 5 }, Selected);

            var events = new List<string>();
            m_View.SelectionReset += (s, e) => events.Add("reset " + string.Join(",", e.Objects.Select(o => o.Name)));
            m_View.SelectionAdd += (s, e) => events.Add("add " + e.Objects.Single().Name);
            m_View.SelectionRemove += (s, e) => events.Add("remove " + e.Objects.Single().Name);
            var nodes = Tree.TreeNodes.Cast<TreeNode>().ToArray();
            // A plain click replaces the selection (reset). A control-click on an unselected node
            // adds it, and one on a selected node removes it. Each click raises one event that
            // names only the changed object.
            Tree.ClickNode(nodes[0], false);
            Tree.ClickNode(nodes[1], true);
            Tree.ClickNode(nodes[0], true);
            Assert.Equal(new[] { "reset Pump_001", "add Tank_001", "remove Pump_001" }, events);
            Assert.Equal(new[] { 5 }, Selected);
        }

        [Fact]
        public void AHistoryServerRuntimeObjectSelectsItsFailoverPartner()
        {
            InitializeBehindLicence();
            Field<ToolStripComboBox>("tscmbStatus").ComboBox.SelectedValue = StatusType.PendingChanges;

            // The history runtime object (id 9) is not in the tree, so the call returns false, yet
            // it selects its failover partner Historian_B (id 8), which the PendingChanges list
            // shows.
            Assert.False(m_View.SelectObject(Obj(9)));
            Assert.Equal(new[] { 8 }, Selected);
            // Valve_001 is not in the PendingChanges list, so the call fails and id 8 stays
            // selected.
            Assert.False(m_View.SelectObject(Obj(6)));
            Assert.Equal(new[] { 8 }, Selected);
        }

        [Fact]
        public void RenameInPlaceRenamesTheObjectAndTellsTheIde()
        {
            InitializeBehindLicence();
            var renamed = new List<string>();
            m_View.RenameInPlaceEnd += (s, e) => renamed.Add(e.OldName + ">" + e.NewName);

            // Pump_001 is checked out. Pump_002 is neither checked out nor in the default list,
            // and it cannot be renamed.
            Assert.True(m_View.CanInPlaceRename(Obj(3)));
            Assert.False(m_View.CanInPlaceRename(Obj(4)));
            Assert.True(m_View.BeginInPlaceRename(Obj(3), "Pump_101"));
            // End commits the new tag name to the galaxy and raises RenameInPlaceEnd with the old
            // and new names; a second End with nothing begun returns false.
            Assert.True(m_View.EndInPlaceRename());
            int id = 3;
            Assert.Equal("Pump_101", m_Galaxy.GetGObjectInfoFromID(ref id).TagName);
            Assert.Equal(new[] { "Pump_001>Pump_101" }, renamed);
            Assert.False(m_View.EndInPlaceRename());

            // Renaming to an existing tag name, Tank_001, still makes End return true, but the
            // galaxy keeps Pump_101, the tree keeps it, and no event is raised.
            Assert.True(m_View.BeginInPlaceRename(Obj(3), "Tank_001"));
            Assert.True(m_View.EndInPlaceRename());
            Assert.Equal("Pump_101", m_Galaxy.GetGObjectInfoFromID(ref id).TagName);
            Assert.Equal(new[] { "Pump_101", "Tank_001" }, Shown);
            Assert.Single(renamed);
        }

        [Fact]
        public void RefreshShowsChangesMadeInTheGalaxy()
        {
            InitializeBehindLicence();
            m_View.SelectObject(Obj(5));
            // A rename made directly in the galaxy does not show in the tree until RefreshObjects
            // is called.
            Assert.True(m_Galaxy.RenameObject(5, "Tank_900", out _));
            Assert.Equal(new[] { "Pump_001", "Tank_001" }, Shown);

            m_View.RefreshObjects();
            // The refresh rereads the names and keeps the selection by id, so Tank_900 (id 5)
            // stays selected.
            Assert.Equal(new[] { "Pump_001", "Tank_900" }, Shown);
            Assert.Equal(new[] { 5 }, Selected);
        }
    }
}
