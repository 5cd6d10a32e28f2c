/*
 * Adapts a loaded DWG drawing to the plugin host. Connect asks for a .dwg file through the
 * connection dialog service, reads it with DwgReaderWW into a DwgContent held in gv, and raises a
 * connection-changed event. While a drawing is held, GetBindableList exposes the binding objects
 * of its blocks, layouts and layers, and GetImportedGraphicsList picks out the graphics marked for
 * import. Export hands the drawing to XamlExport. Connected, ConnectionStatus and DwgFile all read
 * gv, so when Disconnect clears it the plugin returns to the unconnected state.
 */
using melretro.AutoCadPlugin.Localization;
using melretro.AutoCadPlugin.ViewModels;
using melretro.AutoCadPlugin.Views;
using melretro.GBI.Common;
using melretro.GBI.Common.Attributes;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using melretro.GBI.Common.Services;
using Microsoft.Win32;
using MVVMHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.IO;
using System.Threading;
using System.Windows.Media;

namespace melretro.AutoCadPlugin.Models
{
    [GBIPlugin("67914367-37BF-4860-89C1-E667D96E600A")]
    public class AutoCadPlugin : PluginSourceBase
    {
        /// <summary>
        /// The drawing currently loaded. Null means no file is connected, which is exactly what
        /// Connected reports.
        /// </summary>
        DwgContent gv;

        public AutoCadPlugin()
            : base()
        {

        }

        protected override ImageSource getImageSource()
        {
            return ImageExtension.ToImageSource(Images.AutodeskAutocadIcon);
        }

        public override int HelpTopicIndex
        {
            get
            {
                return 3600;
            }
        }

        public DwgContent DwgFile
        {
            get
            {
                return gv;
            }
        }

        public override string Key
        {
            get
            {
                return Resources.lblAutoCad;
            }
        }

        public override bool Connect(object parameter = null)
        {
            // Captured before the dialog runs so that the new selection can be compared with the
            // file that was open. It is empty when nothing is loaded.
            string lastConnectId = Connected ? gv.FileName : string.Empty;

            bool flag = false;

            // The dialog service is created lazily, and only when none was assigned. Its view
            // model is an OpenFileDialog limited to .dwg files.
            if (ConnectionDialogService == null)
            {
                ConnectionDialogService = new FileDialogService();

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "AutoCAD Files (*.dwg)|*.dwg";
                ConnectionDialogService.ViewModel = openFileDialog;
            }

            // The double negation reduces to "continue only when the dialog returned true". A null
            // or false result leaves the current drawing untouched and flag false.
            if (!ConnectionDialogService.ShowDialog(this.OwnerWindow).GetValueOrDefault() ? false : true)
            {
                string id = null;

                // The service's view model may carry the chosen path directly as a string or
                // inside an OpenFileDialog. Any other type leaves id null, and nothing is loaded.
                if (ConnectionDialogService.ViewModel is string)
                {
                    id = ConnectionDialogService.ViewModel as string;
                }
                else if (ConnectionDialogService.ViewModel is OpenFileDialog)
                {
                    id = (ConnectionDialogService.ViewModel as OpenFileDialog).FileName;
                }

                if (!string.IsNullOrWhiteSpace(id))
                {
                    // Computed before Disconnect clears gv. For example, reopening the same file
                    // while connected still yields true, because Connected is true at this point.
                    flag = lastConnectId != id || Connected;
                    // Disconnect raises its own change event when a drawing was loaded, so
                    // switching files can raise the event twice.
                    Disconnect();

                    DwgReaderWW reader = new DwgReaderWW();
                    // If the reader returns null, the plugin stays disconnected and Connect
                    // returns false.
                    gv = reader.Read(id, this.OwnerWindow);
                }
            }
            
            if (flag)
            {
                this.OnConnectionChanged(this, new EventArgs());
            }

            return Connected;
        }

        public override bool Connected
        {
            get { return gv != null; }
        }

        public override bool Disconnect()
        {
            if (Connected)
            {
                gv = null;
                this.OnConnectionChanged(this, new EventArgs());
            }
            // Returns true whenever no drawing is held afterwards. Calling it while unconnected
            // therefore also returns true, without raising the event.
            return !Connected;
        }

        protected override System.Windows.Controls.UserControl getSourceUI()
        {
            // In the designer no view is built and null is returned.
            if (!GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic)
            {
                DwgContentUI dwgContentUI = new DwgContentUI();

                (dwgContentUI.DataContext as DwgContentViewModel).Model = this;

                return dwgContentUI;
            }
            return null;
        }

        public override void Export(IEnumerable<IGalaxyGraphic> exportedGraphics, CancellationTokenSource cancellationTokenSource)
        {
            if (Connected)
            {
                var exporter = new XamlExport { ExportDialogService = this.ExportDialogService };

                FileInfo info = new FileInfo(this.gv.FileName);
                string path = null;

                // The export folder is an Export subfolder of the application base directory,
                // created on demand. If building or creating it throws, the folder of the opened
                // DWG file is used instead.
                try
                {
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Export");
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                catch
                {
                    path = info.Directory.FullName;
                }
                
                exporter.Export(this.gv, path, cancellationTokenSource, exportedGraphics, this.OwnerWindow);
            }
        }

        public override IEnumerable<IGalaxyBindable> GetBindableList()
        {
            var bindables = new List<IGalaxyBindable>();

            if (Connected)
            {
                // The list holds the bindings of all blocks, then, for each layout, its own
                // bindings followed by those of its layers. An unconnected plugin yields an empty
                // list.
                bindables.AddRange(this.gv.Blocks.Values.Select(bl => bl.Bindings));

                foreach (DwgLayout layout in this.gv.Layouts.Values)
                {
                    bindables.Add(layout.Bindings);
                    bindables.AddRange(layout.Layers.Select(l => l.Bindings));
                }
            }

            return bindables;
        }

        public override IEnumerable<IGalaxyGraphic> GetImportedGraphicsList()
        {
            List<IGalaxyGraphic> importedGraphics = new List<IGalaxyGraphic>();
            List<DwgBlock> blocks = new List<DwgBlock>();

            // Only layouts whose graphic rule is marked imported are considered. Within them, a
            // layer is kept when it is imported and either does not exist in the Galaxy or has an
            // action other than DoNotImport.
            foreach (DwgLayout layout in this.gv.Layouts.Values.Where(l => l.Bindings.GraphicRule.Imported))
            {
                var layers = layout.Layers.Where(l => l.Bindings.GraphicRule.Imported &&
                    (!l.Bindings.GraphicRule.ExistsInGalaxy.GetValueOrDefault() ||
                    l.Bindings.GraphicRule.ExistsInGalaxy.GetValueOrDefault() && l.Bindings.GraphicRule.ActionIfExists != ActionIfExists.DoNotImport));

                GetBlocksInLayers(blocks, layers);
                importedGraphics.AddRange(layers);
                importedGraphics.Add(layout);
            }

            // Blocks are inserted at the front. For example, layout A with layers L1 and L2 gives
            // the order [blocks..., L1, L2, A].
            importedGraphics.InsertRange(0, blocks);

            return importedGraphics;
        }

        /// <summary>
        /// Adds to allBlocks the block of every instance on the given layers, skipping layers and
        /// blocks that exist in the Galaxy with action DoNotImport. Contains compares references,
        /// and allBlocks is shared across layouts, so a block used on several layers or layouts is
        /// listed once.
        /// </summary>
        private void GetBlocksInLayers(List<DwgBlock> allBlocks, IEnumerable<DwgLayer> layers)
        {
            foreach (DwgLayer layer in layers.Where(l => !l.Bindings.GraphicRule.ExistsInGalaxy.GetValueOrDefault() ||
                l.Bindings.GraphicRule.ActionIfExists != ActionIfExists.DoNotImport))
            {
                foreach (DwgInstance instance in layer.Instances)
                {
                    var block = instance.Template as DwgBlock;

                    if (!block.Bindings.GraphicRule.ExistsInGalaxy.GetValueOrDefault() ||
                        block.Bindings.GraphicRule.ActionIfExists != ActionIfExists.DoNotImport)
                    {
                        if (!allBlocks.Contains(block))
                        {
                            allBlocks.Add(block);
                        }
                    }
                }
            }
        }

        public override string ConnectString
        {
            get
            {
                return Resources.msgSelectAutoCadFile;
            }
        }

        public override string ConnectionStatus
        {
            get
            {
                // Shows the generic no-file text until connected, then the full path of the loaded
                // file.
                if (!Connected) return melretro.GBI.Common.Localization.Resources.lblNoFileSelected;
                return this.gv.FileName;
            }
        }

        /// <summary>
        /// Errors reported to this plugin are discarded.
        /// </summary>
        public override void LogError(ExceptionInfo errorInfo)
        {

        }
    }
}
