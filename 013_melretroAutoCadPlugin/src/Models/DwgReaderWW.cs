/*
 * Reads a DWG file with the WW.Cad library and turns its layers, blocks, paper and model layouts
 * and block inserts into the plugin's Dwg* collections, all held by one DwgContent. Read does this
 * inside a TaskExecutorBaseClass task that reports progress and builds each wrapper object on the
 * UI dispatcher. When the MVVM Light designer is active, ReadForDesignMode builds the same content
 * synchronously instead. The order of steps matters: layers and blocks are filled first, layouts
 * take the layer collection, and instances look up their block and layer by key in what was
 * already built. Each instance that is built writes its key back into its insert's extended data.
 */
namespace melretro.AutoCadPlugin.Models
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using melretro.AutoCadPlugin.Localization;
    using melretro.GBI.Common;
    using melretro.GBI.Common.Interfaces;
    using melretro.GBI.Common.Models;
    using GalaSoft.MvvmLight.Threading;
    using MVVMHelper;
    using WW.Cad.IO;
    using WW.Cad.Model;
    using WW.Cad.Model.Tables;

    /// <summary>
    /// The DWG reader using the WW.Cad library.
    /// </summary>
    public class DwgReaderWW : Interfaces.IDwgReader
    {
        #region Methods (public)

        /// <summary>
        /// Reads the specified file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="ownerWindow">The owner window.</param>
        /// <returns>An instance containing all the content of the file.</returns>
        public DwgContent Read(string filePath, System.Windows.Window ownerWindow = null)
        {
            // In the designer, the synchronous path runs instead, with no task executor,
            // dispatcher or error logging.
            if (GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic)
            {
                return this.ReadForDesignMode(filePath);
            }
            // FileInfo only supplies the file name shown in the task label.
            var fileInfo = new FileInfo(filePath);
            var taskExecutor = new TaskExecutorBaseClass()
            {
                OwnerWindow = ownerWindow,
                IsVisible = true,
                TaskLabel = string.Format(Resources.lblReadingFile, fileInfo.Name)
            };
            // The task body runs inside taskExecutor.Execute at the end of Read, and the
            // DwgContent or null it returns becomes Read's result.
            taskExecutor.Task = (arg) =>
                {
                    // The error count is captured first, so errors added by this read alone can be
                    // detected at the end even when the logger already holds older errors.
                    var errorCount = ErrorLogger.ErrorCount;
                    var instances = new DwgInstances();
                    var blocks = new DwgBlocks();
                    var layers = new DwgLayers();
                    var layouts = new DwgLayouts();
                    DxfModel dwgModel = null;
                    try
                    {
                        // A read failure is logged and leaves dwgModel null, so the content below
                        // is still created, with all four collections left empty.
                        dwgModel = CadReader.Read(filePath, true);
                    }
                    catch (Exception ex)
                    {
                        var msg = string.Format(Resources.msgFailedToReadDwgInternal, filePath);
                        ErrorLogger.AddError(new ExceptionInfo(ex, msg, ErrorHandlingAction.ContinueWithNext));
                    }
                    // The collections are passed in empty and filled by the steps below;
                    // content.Key is also used as the key of the zero layer and of the model
                    // layout.
                    var content = new DwgContent(filePath, layers, blocks, instances, layouts, dwgModel);
                    try
                    {
                        if (dwgModel != null)
                        {
                            // get layers
                            taskExecutor.HasProgressBar = true;
                            // Each phase reports 0 with its label, then int.MaxValue with its item
                            // count, then one report per item numbered from 1; blocks, layouts and
                            // instances repeat this pattern.
                            taskExecutor.ReportProgress(0, Resources.lblLayers);
                            taskExecutor.ReportProgress(int.MaxValue, dwgModel.Layers.Count);
                            var progressCount = 1;
                            foreach (var item in dwgModel.Layers)
                            {
                                // Copying the loop item to a local makes the Invoke lambda capture
                                // this iteration's layer.
                                var aLayer = item;
                                // The zero layer is keyed by content.Key rather than by its own
                                // name, the same rule applied to the model layout below.
                                string layerKey = aLayer == dwgModel.ZeroLayer ? content.Key : aLayer.Name;
                                taskExecutor.ReportProgress(progressCount, string.Format("{0}: {1}", Resources.lblLayers, layerKey));
                                // Dispatcher.Invoke blocks until the UI thread has run the
                                // delegate, so layers are added in loop order before the next item
                                // is reported.
                                DispatcherHelper.UIDispatcher.Invoke(() =>
                                {
                                    layers.Add(new DwgLayer(layerKey, content, aLayer));
                                });
                                progressCount++;
                            }
                            // Get block attributes
                            var exporter = new AAXamlExporter(content, new System.Drawing.Size(10000, 10000));

                            taskExecutor.ReportProgress(0, Resources.lblBlocks);
                            taskExecutor.ReportProgress(int.MaxValue, dwgModel.Blocks.Count);
                            progressCount = 1;
                            foreach (var item in dwgModel.Blocks)
                            {
                                var aBlock = item;
                                taskExecutor.ReportProgress(progressCount, string.Format("{0}: {1}", Resources.lblBlocks, aBlock.Name));
                                // Tags go into a set, so for two definitions tagged X in one block
                                // the set keeps a single X, one error is logged for the second,
                                // and reading goes on.
                                var attributeKeys = new HashSet<string>();
                                foreach (var attDef in aBlock.GetAttributeDefinitions())
                                {
                                    if (!attributeKeys.Add(attDef.TagString))
                                    {
                                        ErrorLogger.AddError(
                                            new ExceptionInfo(
                                                new Exception(
                                                    string.Format(Localization.Resources.msgErrorDuplicateAttributeName, attDef.TagString, aBlock.Name)), 
                                                    string.Format(Localization.Resources.lblReadingFile, filePath), 
                                                    ErrorHandlingAction.ContinueWithNext));
                                    }
                                }
                                DispatcherHelper.UIDispatcher.Invoke(() =>
                                {
                                    // Every block's graphic rule gets ActionIfExists.Rename before
                                    // its thumbnail is drawn.
                                    var dwgBlock = new DwgBlock(aBlock.Name, content, attributeKeys, aBlock);
                                    dwgBlock.Bindings.GraphicRule.ActionIfExists = ActionIfExists.Rename;
                                    // Thumbnail failures are caught and logged inside the helper,
                                    // so one bad block does not stop this loop.
                                    this.SetGalaxyGraphicRuleAndThumbnail(dwgBlock.Bindings.GraphicRule, exporter, aBlock);
                                    blocks.Add(dwgBlock);
                                });
                                progressCount++;
                            }
                            // read Top (Model) and other paper layouts
                            taskExecutor.ReportProgress(0, Resources.lblLayouts);
                            // PlotPaper is left out of both the count and the loop, so the
                            // reported total matches the items that are reported.
                            taskExecutor.ReportProgress(int.MaxValue, dwgModel.Layouts.Where(layout => layout != dwgModel.PlotPaper).Count());
                            progressCount = 1;
                            foreach (var item in dwgModel.Layouts.Where(layout => layout != dwgModel.PlotPaper))
                            {
                                var anItem = item;
                                string layoutKey = anItem == dwgModel.ModelLayout ? content.Key : anItem.Name;
                                taskExecutor.ReportProgress(progressCount, string.Format("{0}: {1}", Resources.lblLayouts, layoutKey));
                                // Unsupported layouts are logged and skipped, and progressCount
                                // advances only for supported ones, so it also numbers the layouts
                                // passed to DwgLayout.
                                if (AAXamlExporter.IsLayoutSupported(dwgModel, anItem))
                                {
                                    DispatcherHelper.UIDispatcher.Invoke(() =>
                                    {
                                        // progressCount is captured by the lambda, but because
                                        // Invoke is synchronous it still holds this layout's
                                        // number; only the model layout's graphic rule starts
                                        // marked Imported.
                                        var dwgLayout = new DwgLayout(layoutKey, content, anItem, progressCount, layers);
                                        (dwgLayout.Bindings.GraphicRule as IImportable).Imported = anItem == dwgModel.ModelLayout;
                                        exporter.GetLayoutImageSources(dwgLayout);
                                        layouts.Add(dwgLayout);
                                    });
                                    progressCount++;
                                }
                                else
                                {
                                    ErrorLogger.AddError(
                                        new ExceptionInfo(
                                            new Exception(string.Format(Localization.Resources.msgErrorLayoutNotSupported, layoutKey)),
                                            string.Format(Localization.Resources.lblReadingFile, filePath),
                                            ErrorHandlingAction.ContinueWithNext));
                                }
                            }
                            // Instances come last because they search the layouts just added and
                            // look up blocks and layers by key.
                            this.GetDwgInstances(content, instances, taskExecutor);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception during the traversal ends the remaining steps, but items
                        // already added stay in content.
                        string msg = string.Format("{0}: {1}", string.Format(Resources.lblReadingFile, filePath), Resources.msgErrorReadingGeneral);
                        ErrorLogger.AddError(new ExceptionInfo(ex, msg, ErrorHandlingAction.ContinueWithNext));
                    }
                    // If this read added any error, an AbortJob error is logged as well; for
                    // example, when the model failed to load, blocks and layouts are empty and
                    // null is returned, while partial content is still returned.
                    if (errorCount < ErrorLogger.ErrorCount)
                    {
                        string errorActionText = string.Format(Localization.Resources.lblReadingFile, filePath);
                        var exception = new Exception(string.Format(Localization.Resources.msgErrorWhileReadingDwg, filePath));
                        ErrorLogger.AddError(new ExceptionInfo(exception, errorActionText, ErrorHandlingAction.AbortJob));
                        if (content.Blocks.Count == 0 && content.Layouts.Count == 0)
                        {
                            return null;
                        }
                    }
                    return content;
                };
            // Execute is given a null argument, and the result is cast with as, so any other
            // result type also yields null.
            return taskExecutor.Execute(null) as DwgContent;
        }

        #endregion Methods (public)

        #region Methods (private)

        /// <summary>
        /// Draws a block's thumbnail from the first insert of that block found in the model's
        /// layouts; when no insert exists the thumbnail stays unset, and any exception is logged
        /// under the rule's key.
        /// </summary>
        private void SetGalaxyGraphicRuleAndThumbnail(IGalaxyGraphicRule rule, AAXamlExporter exporter, WW.Cad.Model.Tables.DxfBlock aBlock)
        {
            try
            {
                WW.Cad.Model.Entities.DxfInsert insert = null;
                // The thumbnail is drawn from the first insert of the block passed in found in any
                // layout of the model.
                var layout = this.GetLayoutWithFirstInsert(aBlock, out insert);
                if (insert != null)
                {
                    var scale = insert.ScaleFactor;
                    var rotation = insert.Rotation;
                    // The scale factors are replaced by absolute values and the rotation by 0 for
                    // the export, so a mirrored or rotated insert is drawn upright; the original
                    // values are put back after the export.
                    insert.ScaleFactor = new WW.Math.Vector3D(Math.Abs(insert.ScaleFactor.X), Math.Abs(insert.ScaleFactor.Y), Math.Abs(insert.ScaleFactor.Y));
                    insert.Rotation = 0;
                    rule.SourceThumbnail = exporter.ExportEntityImageSource(insert, layout, true);
                    insert.ScaleFactor = scale;
                    insert.Rotation = rotation;
                }
            }
            catch (Exception ex)
            {
                string errMessage = string.Format(Localization.Resources.msgErrorGettingThumbnail, Localization.Resources.xmlBlock, rule.Key);
                ErrorLogger.AddError(new ExceptionInfo(ex, errMessage, ErrorHandlingAction.ContinueWithNext));
            }
        }

        private WW.Cad.Model.Objects.DxfLayout GetLayoutWithFirstInsert(WW.Cad.Model.Tables.DxfBlock aBlock, out WW.Cad.Model.Entities.DxfInsert firstInsert)
        {
            firstInsert = null;
            // Layouts are searched in model order and the first layout holding an insert of the
            // block wins; null is returned with firstInsert left null when no layout has such an
            // insert, and the caller then leaves the thumbnail unset.
            foreach (var layout in aBlock.Model.Layouts)
            {
                // An insert matches only when its Block is this very block object, compared by
                // reference.
                firstInsert =
                    layout.Entities.FirstOrDefault(entity => entity is WW.Cad.Model.Entities.DxfInsert && ((WW.Cad.Model.Entities.DxfInsert)entity).Block == aBlock)
                              as WW.Cad.Model.Entities.DxfInsert;
                if (firstInsert != null)
                {
                    return layout;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one DwgInstance for each distinct insert found in the layouts that were added to
        /// content, reporting progress and doing the object work on the UI dispatcher.
        /// </summary>
        private void GetDwgInstances(DwgContent content, DwgInstances instances, TaskExecutorBaseClass taskExecutor)
        {
            // The set records first sightings, and the dictionary maps each insert to every
            // DwgLayout holding it; an insert seen in two layouts therefore gives one instance
            // with both layouts.
            var blockInserts = new HashSet<WW.Cad.Model.Entities.DxfInsert>();
            var blockInsertLayouts = new Dictionary<WW.Cad.Model.Entities.DxfInsert, DwgLayouts>();
            foreach (DwgLayout dwgLayout in content.Layouts.Values)
            {
                // Only layouts that made it into content are scanned, so PlotPaper and unsupported
                // layouts add no instances; Tag holds the WW.Cad layout.
                var aLayout = dwgLayout.Tag as WW.Cad.Model.Objects.DxfLayout;
                var aggregator = from entity in aLayout.Entities
                                 where entity is WW.Cad.Model.Entities.DxfInsert
                                 select entity as WW.Cad.Model.Entities.DxfInsert;
                foreach (var item in aggregator)
                {
                    var insert = item as WW.Cad.Model.Entities.DxfInsert;
                    if (blockInserts.Add(insert))
                    {
                        blockInsertLayouts.Add(insert, new DwgLayouts());
                    }
                    blockInsertLayouts[insert].Add(dwgLayout);
                }
            }

            taskExecutor.ReportProgress(0, Resources.lblInstances);
            taskExecutor.ReportProgress(int.MaxValue, blockInserts.Count());
            int progressCount = 1;
            foreach (var kvp in blockInsertLayouts)
            {
                var insertData = kvp;
                var insert = insertData.Key;
                // Inserts whose block name is not a key of content.Blocks are skipped without an
                // error; an anonymous block with no usable handle maps to the empty string.
                var blockName = this.GetBlockName(insert.Block);
                if (content.Blocks.ContainsKey(blockName))
                {
                    var block = content.Blocks[blockName];
                    // layer is null when the insert has no layer or its layer name is not a key of
                    // content.Layers.
                    var layer = insert.Layer != null && content.Layers.ContainsKey(insert.Layer.Name) ? content.Layers[insert.Layer.Name] : null;
                    var attributes = new DwgAttributes();
                    // The suffix is block.Instances.Count + 1 padded to five digits; with two
                    // instances already present it is 00003.
                    var key = blockName + DwgInstance.SEPERATOR + (block.Instances.Count + 1).ToString("00000");

                    // The post-increment counts only inserts whose block was found, so skipped
                    // inserts leave gaps against the reported total.
                    taskExecutor.ReportProgress(progressCount++, string.Format("{0}: {1}", Resources.lblInstances, key));
                    DispatcherHelper.UIDispatcher.Invoke(() =>
                    {
                        // Only tags that are keys of the block's attribute rules are read; a tag
                        // absent from the insert is left out, and the first matching attribute
                        // wins.
                        foreach (var attribute in block.Bindings.AttributeRules.Keys)
                        {
                            var attInsert = insert.Attributes.FirstOrDefault(a => a.TagString == attribute);
                            if (attInsert != null)
                            {
                                attributes.Add(new DwgAttribute(attribute, attInsert.Text, attInsert));
                            }
                        }
                        var inst = new DwgInstance(key, block, layer, insertData.Value, attributes, insert);
                        instances.Add(inst);

                        // The instance key is stored on the insert as extended data under the
                        // AAKeys.KEY_HERA_INSTANCE application id.
                        var extendedData = new DxfExtendedData(new DxfAppId(AAKeys.KEY_HERA_INSTANCE));
                        extendedData.Values.Add(new DxfExtendedData.String(inst.Key));
                        insert.ExtendedDataCollection.Add(extendedData);
                    });
                }
            }
        }

        /// <summary>
        /// Named blocks return their name; an anonymous block returns the text of a database handle
        /// stored in its extended data, or the empty string.
        /// </summary>
        private string GetBlockName(WW.Cad.Model.Tables.DxfBlock block)
        {
            if (!block.IsAnonymous)
            {
                return block.Name;
            }
            var extendedDataCollection = block.ExtendedDataCollection;
            // The first extended-data entry holding exactly one DatabaseHandle is chosen; entries
            // with none or several are passed over.
            var customData = extendedDataCollection.FirstOrDefault(xData => xData.Values.Count(xValue => xValue is DxfExtendedData.DatabaseHandle) == 1);
            if (customData != null)
            {
                var databaseHandle = customData.Values.First(value => value is DxfExtendedData.DatabaseHandle) as DxfExtendedData.DatabaseHandle;
                // A handle whose Value is null falls through to the empty string.
                if (databaseHandle.Value != null)
                {
                    return databaseHandle.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the same content synchronously on the calling thread with DwgReader.Read; there
        /// is no try block, so read and traversal exceptions reach the caller.
        /// </summary>
        private DwgContent ReadForDesignMode(string filePath)
        {
            var fileInfo = new FileInfo(filePath);
            var instances = new DwgInstances();
            var blocks = new DwgBlocks();
            var layers = new DwgLayers();
            var layouts = new DwgLayouts();
            DxfModel dwgModel = WW.Cad.IO.DwgReader.Read(filePath);
            var content = new DwgContent(filePath, layers, blocks, instances, layouts, dwgModel);
            if (dwgModel != null)
            {
                // get layers
                int progressCount = 1;
                foreach (var item in dwgModel.Layers)
                {
                    var aLayer = item as WW.Cad.Model.Tables.DxfLayer;
                    string layerKey = aLayer == dwgModel.ZeroLayer ? content.Key : aLayer.Name;
                    layers.Add(new DwgLayer(layerKey, content, aLayer));
                    progressCount++;
                }
                // Get block attributes
                var exporter = new AAXamlExporter(content, new System.Drawing.Size(10000, 10000));
                progressCount = 1;
                foreach (var item in dwgModel.Blocks)
                {
                    var aBlock = item;
                    // A list is used here, so repeated tags are kept and no duplicate error is
                    // logged.
                    var attributeKeys = new List<string>();
                    foreach (var attDef in aBlock.GetAttributeDefinitions())
                    {
                        attributeKeys.Add(attDef.TagString);
                    }

                    var dwgBlock = new DwgBlock(aBlock.Name, content, attributeKeys, aBlock);
                    dwgBlock.Bindings.GraphicRule.ActionIfExists = ActionIfExists.Rename;
                    this.SetGalaxyGraphicRuleAndThumbnail(dwgBlock.Bindings.GraphicRule, exporter, aBlock as WW.Cad.Model.Tables.DxfBlock);
                    blocks.Add(dwgBlock);
                    progressCount++;
                }

                // Get the model and all layout info
                int layoutCount = 1;
                foreach (var item in dwgModel.Layouts.Where(layout => layout != dwgModel.PlotPaper))
                {
                    var layout = item;
                    string layoutKey = layout == dwgModel.ModelLayout ? content.Key : layout.Name;
                    // Every non-PlotPaper layout is added here, without the IsLayoutSupported
                    // check used by Read.
                    var dwgLayout = new DwgLayout(layoutKey, content, layout, layoutCount, layers);
                    (dwgLayout.Bindings.GraphicRule as IImportable).Imported = layout == dwgModel.ModelLayout;
                    exporter.GetLayoutImageSources(dwgLayout);
                    layouts.Add(dwgLayout);
                }
                // The overload without a task executor is used, so no progress is reported.
                this.GetDwgInstances(content, instances);
            }
            return content;
        }

        /// <summary>
        /// Same steps as the overload above, run directly on the calling thread with no dispatcher
        /// calls and no progress reports.
        /// </summary>
        private void GetDwgInstances(DwgContent content, DwgInstances instances)
        {
            var blockInserts = new HashSet<WW.Cad.Model.Entities.DxfInsert>();
            var blockInsertLayouts = new Dictionary<WW.Cad.Model.Entities.DxfInsert, DwgLayouts>();
            foreach (DwgLayout dwgLayout in content.Layouts.Values)
            {
                var aLayout = dwgLayout.Tag as WW.Cad.Model.Objects.DxfLayout;
                var aggregator = from entity in aLayout.Entities
                                 where entity is WW.Cad.Model.Entities.DxfInsert
                                 select entity as WW.Cad.Model.Entities.DxfInsert;
                foreach (var item in aggregator)
                {
                    var insert = item as WW.Cad.Model.Entities.DxfInsert;
                    if (blockInserts.Add(insert))
                    {
                        blockInsertLayouts.Add(insert, new DwgLayouts());
                    }
                    blockInsertLayouts[insert].Add(dwgLayout);
                }
            }
            foreach (var kvp in blockInsertLayouts)
            {
                var insertData = kvp;
                var insert = insertData.Key;
                var blockName = this.GetBlockName(insert.Block);
                if (content.Blocks.ContainsKey(blockName))
                {
                    var block = content.Blocks[blockName];
                    var layer = insert.Layer != null && content.Layers.ContainsKey(insert.Layer.Name) ? content.Layers[insert.Layer.Name] : null;
                    var attributes = new DwgAttributes();

                    // With three instances already present in the block, the key ends in 00004.
                    var key = blockName + DwgInstance.SEPERATOR + (block.Instances.Count + 1).ToString("00000");

                    foreach (var attribute in block.Bindings.AttributeRules.Keys)
                    {
                        var attInsert = insert.Attributes.FirstOrDefault(a => a.TagString == attribute);
                        if (attInsert != null)
                        {
                            attributes.Add(new DwgAttribute(attribute, attInsert.Text, attInsert));
                        }
                    }
                    var inst = new DwgInstance(key, block, layer, insertData.Value, attributes, insert);
                    instances.Add(inst);
                    // As in the other overload, the new instance's key is written into the
                    // insert's extended data.
                    var extendedData = new DxfExtendedData(new DxfAppId(AAKeys.KEY_HERA_INSTANCE));
                    extendedData.Values.Add(new DxfExtendedData.String(inst.Key));
                    insert.ExtendedDataCollection.Add(extendedData);
                }
            }
        }

        #endregion Methods (private)
    }
}
