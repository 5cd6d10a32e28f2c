/*
 * Keeps the configurable item list for the chart's right-click menu and turns it into a Windows
 * Forms ContextMenu filtered against the chart object under the cursor. The object reaches its
 * chart only through the ICommandElement.Chart setter, which fills a default item list and hands
 * the chart on to the item collection; ChartUI is then found through that chart. GetMenu hit-tests
 * the given point to choose the selected object before building. DeployContextMenu builds from the
 * current selection and shows the result at the mouse position when Enabled is set. The Modified
 * flag of the item collection decides whether items are serialized and whether ResetItems rebuilds
 * them.
 */
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Security.Permissions;
using Dundas.Charting.WinControl.Design;

namespace Dundas.Charting.WinControl
{
    /// <summary>
    /// Defines chart context menu.
    /// </summary>
    public class ContextMenuAttributes : ICommandElement
    {
        private ICommandElement parent = null;
        /// <summary>
        /// Set only through ICommandElement.Chart; while it is null, ChartUI resolves to null.
        /// </summary>
        private ChartPicture chart = null;        
        
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ContextMenuAttributes() 
        {
            // The collection gets this object as owner and stays empty until Initialize fills the
            // default items.
            items = new CommandUIItemCollection(this);
        }

        
        internal ContextMenuAttributes(ICommandElement parent): this()
        {
            ((ICommandElement)this).Parent = parent;
        }


        /// <summary>
        /// Gets or sets if context menu is enabled
        /// </summary>
        [DefaultValue(false)]
        [Description("Determines if the context menu should be shown or hidden.")]
        public bool Enabled
        {
            get
            {
                return enable;
            }
            set
            {
                enable = value;
                // Redraws through ChartUI; this is skipped while the object is not attached to a
                // chart.
                Invalidate();
            }
        }


        private bool enable = false;


        /// <summary>
        /// Gets command items displayed by the context menu.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Description("Context menu items collection.")]
        [Editor(typeof(CommandElementCollectionEditor), typeof(UITypeEditor))]
        public CommandUIItemCollection Items
        {
            get
            {
                // While the chart control is serializing and the user has not changed the items,
                // an empty throwaway collection is returned so the default items are not written
                // out. At all other times the real collection is returned.
                if (this.ChartUI != null &&
                    this.ChartUI.initialized &&
                    this.ChartUI.Chart != null &&
                    this.ChartUI.ChartControl.serializing == true &&
                    !items.Modified
                )
                return new CommandUIItemCollection(null);

                return items;
            }
        }
        private CommandUIItemCollection items;
        

        /// <summary>
        /// Indicates if items are serialized.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeItems()
        {
            // Items is persisted only after the collection has changed from the defaults, since
            // Initialize clears Modified after adding them.
            return items.Modified;
        }


        /// <summary>
        /// Gets context menu
        /// </summary>
        /// <returns>Context menu.</returns>
        public ContextMenu GetMenu()
        {
            // Uses the last mouse position recorded by ChartUI as the hit-test point.
            return GetMenu(new Point(this.ChartUI.Mouse.X, this.ChartUI.Mouse.Y));
        }

        /// <summary>
        /// Gets context menu
        /// </summary>
        /// <param name="location">Cursor coordinates.</param>
        /// <returns>Context menu.</returns>
        public ContextMenu GetMenu(Point location)
        {
            if (this.ChartUI != null)
            {
                // Hit-testing first sets the selected object that GenerateMenu filters against;
                // RevertContextMenu is called only after the menu is built.
                this.ChartUI.selectedChartObject = this.ChartUI.ChartControl.HitTest(location.X, location.Y);
                ContextMenu mnu = GenerateMenu();
                this.ChartUI.RevertContextMenu();
                return mnu;
            }
            else
            {
                throw new System.ApplicationException("The ContextMenuAttributes instance is not part of chart.");
            }
        }


        /// <summary>
        /// Generates and displays context menu.
        /// </summary>        
        internal void DeployContextMenu()
        {
            // Unlike GetMenu, this respects Enabled and uses the object already selected in
            // ChartUI instead of hit-testing again. It shows nothing if filtering left no items.
            if (Enabled == false)
                return;

            ContextMenu mnu = GenerateMenu();
            if (mnu.MenuItems.Count > 0)
                mnu.Show(this.ChartUI.ChartControl, new Point(this.ChartUI.Mouse.X, this.ChartUI.Mouse.Y));
        }


        /// <summary>
        /// Builds into ChartUI.ToolBarMenu after PrepareContextMenu rather than into a new
        /// ContextMenu, so the returned object is the one ChartUI holds.
        /// </summary>
        private ContextMenu GenerateMenu()
        {
            ObjectInfo info = ObjectInfo.Get(this.ChartUI.SelectedChartObject, this.ChartUI.ChartControl);
            this.ChartUI.PrepareContextMenu();
            ContextMenu mnu = this.ChartUI.ToolBarMenu;

            Command cmd, prevCommand = null;

            foreach (CommandUIItem item in items)
            {
                cmd = item.Command;
                // An item is kept only when its command exists, is visible, is not a Spacer,
                // applies to the kind of object selected, and is enabled for that object with the
                // item's parameters.
                if (cmd != null &&
                    cmd.Visible &&
                    cmd.CommandType != ChartCommandType.Spacer &&
                    info.IsAplicable(cmd.GetSupportedElements()) &&
                    cmd.IsEnabled(this.ChartUI.SelectedChartObject, item.Parameters))
                {
                    bool add = true;
                    // Only separators are collapsed: a separator directly after another kept
                    // separator is dropped. Because prevCommand changes only for kept items,
                    // filtered-out items between separators do not count. For example, Properties,
                    // Separator, SelectChartGroup, Separator with SelectChartGroup filtered out
                    // yields Properties and one separator.
                    if (prevCommand != null && prevCommand.CommandType == cmd.CommandType)
                            add = (cmd.CommandType == ChartCommandType.Separator)? false:true;

                    if (add)
                        mnu.MenuItems.Add(cmd.GetMenuItem(this.ChartUI.SelectedChartObject, item.Parameters));
                    
                    prevCommand = cmd;
                }
            }

            Command.PurgeMenu(mnu.MenuItems, CommandPopupStyle.Menu);
            return mnu;
        }


        /// <summary>
        /// Resets all context menu items to default
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetItems()
        {
            // Before ChartUI finishes initializing, the list is only cleared, and EndInit in
            // OnCommandMessage refills the defaults if it is still empty. Afterwards, the defaults
            // are rebuilt only when the user had changed the items.
            if (this.ChartUI != null && !this.ChartUI.initialized)
            {
                this.items.Clear();
            }
            else
            {
                if (this.items.Modified)
                {
                    this.items.Clear();
                    Initialize();
                }
            }
        }


        internal void Initialize()
        {
            // Runs only on an empty collection, so calling it again keeps customised items.
            if (this.items.Count == 0)
            {
                this.items.Add(new CommandUIItem(ChartCommandType.Properties.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.Separator.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.SelectChartGroup.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.Separator.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.ToggleMajorGridLines.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.ToggleMinorGridLines.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.ToggleInterlacedAxes.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.ToggleReverseAxes.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.Separator.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.BringToFront.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.SendToBack.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.Separator.ToString(), ""));
                this.items.Add(new CommandUIItem(ChartCommandType.Delete.ToString(), ""));
                // Marking the defaults as unmodified keeps them out of serialization and lets
                // ResetItems treat them as already reset.
                this.items.Modified = false;
            }            
        }


        
        #region ICommandElement Implementation
        private ChartUI ChartUI
        {
            get
            {
                // Resolves ChartUI through the attached chart on each access, so it follows
                // whatever chart is currently assigned.
                if (((ICommandElement)this).Chart != null)
                    return ((ICommandElement)this).Chart.chartUI;

                return null;
            }
        }
        /// <summary>
        /// Gets or sets parent command element.
        /// </summary>
        ICommandElement ICommandElement.Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Gets or sets chart instance.
        /// </summary>
        ChartPicture ICommandElement.Chart
        {
            get { return chart; }
            set 
            {
                chart = value;
                // Defaults are added before the collection receives the chart, so the items are
                // already in place when the chart is passed on.
                this.Initialize();
                ((ICommandElement)this.items).Chart = value;
            }
        }

        

        internal void OnCommandMessage(CommandMessage msg, object source,object parameters)
        {
            switch (msg)
            {
                case CommandMessage.BeginInit:
                    break;

                case CommandMessage.EndInit:
                    // Refills the defaults when the collection ends initialization empty, such as
                    // after ResetItems cleared it during loading.
                    if (this.items.Count == 0)
                        Initialize();
                    break;
            }

            // Every message, including BeginInit and EndInit, is forwarded to the item collection
            // after this object's own handling.
            this.items.OnCommandMessage(msg, source, parameters);
        }
        #endregion

        void Invalidate()
        {
            if (this.ChartUI != null)
            {
                this.ChartUI.Invalidate();
            }
        }
    }
}
