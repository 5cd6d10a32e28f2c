/*
 * Turns a loaded CAD drawing into XAML resource documents: one file per exported block, per
 * imported layer and per layout, plus in-memory image sources for single entities and layer
 * thumbnails. Export runs the block pass and then the layout pass on a worker task. Each unit of
 * work sets the shared top layout and exported size, which together define the model-to-pixel fit
 * transform behind every bounds check and path coordinate. Entities are drawn through nested
 * wireframe factories: one turns geometry into Path data and text into labels, the other replaces
 * tagged block inserts with references to the block files. On their normal path, methods that
 * change the top layout, the size or an insert's pose put them back afterwards.
 */
using melretro.AutoCadPlugin.Localization;
using melretro.GBI.Common;
using melretro.GBI.Common.Extensions;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Drawing;
using WW.Math;
using WW.Math.Geometry;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using WireframeContext = WW.Cad.Drawing.DrawContext.Wireframe;

namespace melretro.AutoCadPlugin.Models
{
    /// <summary>
    /// Every method reads and writes the shared fields below (top layout, exported size, fit and
    /// viewport transforms). Overlapping calls on one instance would therefore see each other's
    /// layout and size.
    /// </summary>
    public class AAXamlExporter
    {
        /// <summary>
        /// Model taken from the content's Tag. The constructor dereferences it at once through
        /// SetTopLayout, so the Tag has to hold a DxfModel.
        /// </summary>
        private DxfModel m_model = null;
        private DwgContent m_dwgContent = null;
        /// <summary>
        /// Pixel size of the target area. It is only changed through ExportedSize, whose setter
        /// rebuilds the fit transform.
        /// </summary>
        private Size m_exportedSize;
        /// <summary>
        /// Extent of the current top layout, or of the whole model for the model layout.
        /// SetTopLayout recomputes it.
        /// </summary>
        private Bounds3D m_modelBounds;
        // Defined by the m_GraphicsConfig
        private GraphicsConfig m_GraphicsConfig = null;
        private ArgbColor? m_fixedForegroundColor = null;
        private bool m_correctColorForBackgroundColor = false;
        /// <summary>
        /// Back colour and its per-channel complement. When correction is enabled, ToHexColor
        /// replaces any colour equal to m_backColor with m_inverseBackColor.
        /// </summary>
        private ArgbColor m_backColor;
        private ArgbColor m_inverseBackColor;
        // Fixed
        private Matrix4D m_layoutFitTransform;
        private string m_decimalFormatString = Resources.formatDecimal2;
        /// <summary>
        /// The .NET custom format "#.##" keeps at most two decimals and drops a leading zero: 0.5
        /// prints as ".5" and 1 prints as "1". Path coordinates and stroke thickness use the
        /// resource format above instead.
        /// </summary>
        private string m_xamlDecimalFormatString = "#.##";
        /// <summary>
        /// Base stroke width that XamlGraphicsFactory copies into its stroke fields. Dots are drawn
        /// as circles whose radius is half of this value.
        /// </summary>
        private double m_scale = 1;
        private DxfLayout m_topLayout = null;
        /// <summary>
        /// Identity except while model-space entities are drawn through a viewport. During that
        /// time GetBorderSize multiplies it into the fit transform.
        /// </summary>
        private Matrix4D m_viewportTransform = Matrix4D.Identity;
        /// <summary>
        /// Size given to the constructor. FitExportedSize and the export methods fall back to it
        /// after they resize.
        /// </summary>
        private Size m_defaultDimensions = new Size(0, 0);

        /// <summary>
        /// Order matters here. ConfigGraphics runs first so the colour fields are ready, and
        /// m_model must be set before SetTopLayout reads its ModelLayout. SetTopLayout measures
        /// bounds while m_exportedSize is still 0x0, so the final ExportedSize assignment is what
        /// builds the fit transform against the real size.
        /// </summary>
        public AAXamlExporter(DwgContent dwgContent, Size exportedSize)
        {
            ConfigGraphics(GraphicsConfig.WhiteBackgroundCorrectForBackColor);
            this.m_model = dwgContent.Tag as DxfModel;
            this.SetTopLayout(m_model.ModelLayout);
            m_dwgContent = dwgContent;
            m_defaultDimensions = exportedSize;
            ExportedSize = exportedSize;
        }

        private DxfLayout GetTopLayout()
        {
            return this.m_topLayout;
        }

        /// <summary>
        /// A null layout selects the model layout. The model layout is measured over the whole
        /// model, while any other layout is measured over its own contents only. The resulting
        /// bounds drive the fit transform, so callers that switch layouts for one unit reset it
        /// afterwards with the model layout or null.
        /// </summary>
        private void SetTopLayout(DxfLayout value)
        {
            this.m_topLayout = value;
            if (this.m_topLayout == null)
            {
                this.m_topLayout = this.m_model.ModelLayout;
            }
            // Calculate the model bounds and based on the bounds determine
            // a transformation matrix to fit the size the available space
            BoundsCalculator boundsCalc = new BoundsCalculator();
            if (this.m_topLayout == this.m_model.ModelLayout)
            {
                boundsCalc.GetBounds(this.m_model);
            }
            else
            {
                boundsCalc.GetBounds(this.m_model, this.GetTopLayout());
            }
            this.m_modelBounds = boundsCalc.Bounds;
            this.UpdateLayoutFitTransform();
        }

        /// <summary>
        /// The setter rebuilds the fit transform on every assignment. Each doubling or halving in
        /// FitExportedSize therefore changes the pixel mapping seen by the next GetBorderSize call.
        /// </summary>
        public Size ExportedSize
        {
            get { return this.m_exportedSize; }
            set
            {
                this.m_exportedSize = value;
                UpdateLayoutFitTransform();
            }
        }

        /// <summary>
        /// Uses the same bounds logic as SetTopLayout and returns true only when the extent has
        /// positive width and positive height. A layout holding a single horizontal line (height 0)
        /// gives false, and so does a null model or layout.
        /// </summary>
        public static bool IsLayoutSupported(DxfModel model, DxfLayout layout)
        {
            if (model != null && layout != null)
            {
                BoundsCalculator boundsCalc = new BoundsCalculator();
                if (layout == model.ModelLayout)
                {
                    boundsCalc.GetBounds(model);
                }
                else
                {
                    boundsCalc.GetBounds(model, layout);
                }
                return boundsCalc.Bounds.Delta.X > 0 && boundsCalc.Bounds.Delta.Y > 0;
            }
            return false;
        }

        /// <summary>
        /// Recomputes the transform from the current bounds corners and ExportedSize. Both
        /// SetTopLayout and the ExportedSize setter call it, so it reflects whichever of the two
        /// changed last.
        /// </summary>
        private void UpdateLayoutFitTransform()
        {
            this.m_layoutFitTransform = DxfUtil.GetScaleTransform(
                // Two corners of the bounds from mode space:
                this.m_modelBounds.Corner1, this.m_modelBounds.Corner2,
                // Matching two corners of the rectangle in screen
                // space, note that the z component of the
                // screen pixel points is 0 and the y coordinate
                // is made negative since we want y coords to
                // increase upwards:
                new Point3D(this.m_modelBounds.Corner1.X, this.m_modelBounds.Corner2.Y, 0),
                new Point3D(0, this.ExportedSize.Width, 0),
                new Point3D(this.ExportedSize.Height, 0, 0),
                new Point3D(0, 0, 0));
        }

        /// <summary>
        /// Copies the configuration's colour settings into fields so the nested writers can reach
        /// them. The inverse colour is 255 minus each channel: a back colour of (30, 60, 90) gives
        /// (225, 195, 165).
        /// </summary>
        private void ConfigGraphics(GraphicsConfig GraphicsConfig)
        {
            this.m_GraphicsConfig = GraphicsConfig;
            this.m_fixedForegroundColor = this.m_GraphicsConfig.FixedForegroundColor;
            this.m_correctColorForBackgroundColor = this.m_GraphicsConfig.CorrectColorForBackgroundColor;
            this.m_backColor = this.m_GraphicsConfig.BackColor;
            this.m_inverseBackColor = new ArgbColor(255 - this.m_backColor.Red, 255 - this.m_backColor.Green, 255 - this.m_backColor.Blue);
        }

        /// <summary>
        /// Does nothing unless both the model and the content are present. It creates the target
        /// folder if needed, then runs the block pass and the layout pass on a worker task and
        /// blocks on Wait. The shared model-space context is disposed only after that wait returns.
        /// Cancellation is checked per item inside the passes, so an item already being written
        /// finishes before the wait ends.
        /// </summary>
        public void Export(string exportFolderPath, CancellationToken cancellationToken, IEnumerable<IGalaxyGraphic> exportedGraphics, Window ownerWindow = null)
        {
            if (this.m_model != null && this.m_dwgContent != null)
            {
                DirectoryInfo dir = new DirectoryInfo(exportFolderPath);
                if (!dir.Exists)
                {
                    Directory.CreateDirectory(exportFolderPath);
                }
                using (WireframeContext.ModelSpace drawContext = new WireframeContext.ModelSpace(this.m_model, this.m_GraphicsConfig, Matrix4D.Identity))
                {
                    Task task = Task.Run(
                        () =>
                    {
                        // Blocks go first. Their count seeds the running number that the layout
                        // pass increments once for each imported layer.
                        int count = this.ExportAllBlocks(exportFolderPath, drawContext, exportFolderPath, exportedGraphics, cancellationToken);
                        this.ExportAllLayouts(exportFolderPath, drawContext, count, exportedGraphics, cancellationToken);
                    });
                    task.Wait();
                }
            }
        }

        /// <summary>
        /// Picks an ExportedSize at which the entity's bounds are usable, then rescales it so the
        /// entity's longer side lines up with 256. GetBorderSize returns empty when the entity
        /// doesn't fit or is under one pixel. The search therefore first grows the size; if that
        /// fails, it shrinks the size starting from the default; if nothing works, the default is
        /// kept.
        /// </summary>
        private void FitExportedSize(DxfEntity entity, bool isBlock)
        {
            Size defaultSize = new Size(256, 256);
            RectangleF newSize = this.GetBorderSize(entity, isBlock);
            // Doubling stops once the width reaches 500000. Starting from 1000, it tries 2000,
            // 4000 and so on, up to 512000.
            while (newSize.IsEmpty && this.ExportedSize.Width < 500000)
            {
                this.ExportedSize = new Size(2 * this.ExportedSize.Width, 2 * this.ExportedSize.Height);
                newSize = this.GetBorderSize(entity, isBlock);
            }
            if (newSize.IsEmpty)
            {
                this.ExportedSize = this.m_defaultDimensions;
                // Halving restarts from the default and stops once the width is 200 or less: 1000
                // goes to 500, then 250, then 125.
                while (newSize.IsEmpty && this.ExportedSize.Width > 200)
                {
                    this.ExportedSize = new Size(this.ExportedSize.Width / 2, this.ExportedSize.Height / 2);
                    newSize = this.GetBorderSize(entity, isBlock);
                }
            }
            if (!newSize.IsEmpty)
            {
                // Example: ExportedSize 1000x1000 and an entity rectangle of 512x300 give max 512
                // and a factor of 256/512 = 0.5. The size becomes 500x500, rounded up with
                // Ceiling.
                double max = Math.Max(newSize.Width, newSize.Height);
                double x = (defaultSize.Width / max);
                double y = (defaultSize.Height / max);
                this.ExportedSize = new Size((int)Math.Ceiling(x * this.ExportedSize.Width), (int)Math.Ceiling(y * this.ExportedSize.Height));
                return;
            }
            this.ExportedSize = this.m_defaultDimensions;
        }

        /// <summary>
        /// Draws one entity into an in-memory XAML document and converts it to an image source the
        /// size of the entity's bounds. It returns null for a null entity or one from another
        /// model. Labels are suppressed, and the offset moves the entity's bounds corner to 0,0.
        /// Afterwards the top layout goes back to the model layout and ExportedSize back to its
        /// default.
        /// </summary>
        public ImageSource ExportEntityImageSource(DxfEntity entity, DxfLayout layout, bool isBlock = false)
        {
            if (entity != null && entity.Model == this.m_model)
            {
                string xaml = string.Empty;
                this.SetTopLayout(layout);
                this.FitExportedSize(entity, isBlock);
                // Measured after FitExportedSize so the rectangle uses the final fit transform.
                // Its size becomes the image rectangle, and its corner, negated, becomes the
                // factory offset.
                RectangleF newSize = this.GetBorderSize(entity, isBlock);
                WireframeContext drawContext = null;
                // The layout is dereferenced here, so it must not be null. A paper-space layout is
                // drawn with a paper-to-paper context, the model layout with a model-space one.
                if (layout.PaperSpace)
                {
                    drawContext = new WireframeContext.PaperToPaperSpace(this.m_model, layout, this.m_GraphicsConfig, Matrix4D.Identity);
                }
                else
                {
                    drawContext = new WireframeContext.ModelSpace(this.m_model, this.m_GraphicsConfig, Matrix4D.Identity);
                }
                using (MemoryStream mStream = new MemoryStream())
                using (XmlTextWriter xmlWriter = this.CreateXmlWriter(mStream))
                {
                    XamlGraphicsFactory graphicsFactory = new XamlGraphicsFactory(this, xmlWriter, null);
                    // With suppression on, BeginEntity writes no labels and currentlyClipping
                    // stays false. Any geometry produced for text entities is therefore written as
                    // ordinary paths.
                    graphicsFactory.SetSuppressed(true);
                    graphicsFactory.Offset = new PointF(-newSize.X, -newSize.Y);
                    this.WriteBackgroundInXaml(xmlWriter);
                    entity.Draw(drawContext, graphicsFactory);
                    // The writer is not closed: closing an XmlTextWriter closes its stream, and
                    // the memory stream is rewound and read back next.
                    this.CloseAndFlushWriter(xmlWriter);
                    xmlWriter.Flush();
                    mStream.Position = 0;
                    // Passing true lets the reader pick the encoding from a byte-order mark, if
                    // one is present.
                    using (StreamReader sr = new StreamReader(mStream, true))
                    {
                        xaml = sr.ReadToEnd();
                    }
                }
                drawContext.Dispose();
                this.SetTopLayout(this.m_model.ModelLayout);
                this.ExportedSize = this.m_defaultDimensions;
                return GalaxyUtils.GetImageSource(xaml, new RectangleF(0, 0, newSize.Width, newSize.Height));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds one thumbnail per layer of a layout, working at 1000x1000. It is skipped when the
        /// layout is null, carries no DxfLayout, or belongs to other content. The layout bounds are
        /// taken under the fit transform, so the thumbnail rectangle is the layout's pixel extent
        /// starting at 0,0. Afterwards the model layout and the default size come back, and the
        /// layer thumbnails are copied to the layout. Any failure is logged with the layout key and
        /// processing continues.
        /// </summary>
        public void GetLayoutImageSources(DwgLayout layout)
        {
            try
            {
                if (layout != null && layout.Tag is DxfLayout && layout.DwgContent == this.m_dwgContent)
                {
                    // Both this assignment and SetTopLayout rebuild the fit transform. The bounds
                    // calls below therefore measure with the 1000x1000 mapping for this layout.
                    this.ExportedSize = new Size(1000, 1000);
                    BoundsCalculator boundsCalc = new BoundsCalculator();
                    DxfLayout dxfLayout = layout.Tag as DxfLayout;
                    this.SetTopLayout(dxfLayout);
                    if (dxfLayout != this.m_model.ModelLayout)
                    {
                        boundsCalc.GetBounds(this.m_model, dxfLayout, this.m_layoutFitTransform);
                    }
                    else
                    {
                        boundsCalc.GetBounds(this.m_model, this.m_layoutFitTransform);
                    }
                    RectangleF newSize = new RectangleF(0, 0, (float)boundsCalc.Bounds.Delta.X, (float)boundsCalc.Bounds.Delta.Y);
                    foreach (DwgLayer dwgLayer in layout.Layers)
                    {
                        this.WriteLayerDataInThumbnail(dwgLayer, newSize);
                    }
                    this.SetTopLayout(null);
                    this.ExportedSize = this.m_defaultDimensions;
                    layout.CopyThumbnailsToLayout();
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format(Resources.msgErrorGettingThumbnail, Resources.xmlLayout, layout.Bindings.GraphicRule.Key);
                ErrorLogger.AddError(new ExceptionInfo(ex, msg, ErrorHandlingAction.Continue));
            }
        }

        /// <summary>
        /// Renders one layer into memory and stores the image source in the layer rule's
        /// SourceThumbnail. It follows ExportLayerXaml: layout entities first, then model-space
        /// entities through each viewport that shows model space. The difference is one suppressed
        /// factory with no exporting object, drawn through the factory overload of
        /// ExportDxfEntityXaml. No labels or instance references are written, and inserts are drawn
        /// like any other entity.
        /// </summary>
        private void WriteLayerDataInThumbnail(DwgLayer dwgLayer, RectangleF size)
        {
            try
            {
                string xaml = string.Empty;
                using (WireframeContext.ModelSpace drawContext = new WireframeContext.ModelSpace(this.m_model, this.m_GraphicsConfig, Matrix4D.Identity))
                {
                    using (MemoryStream stream = new MemoryStream())
                    using (XmlTextWriter xmlWriter = this.CreateXmlWriter(stream))
                    {
                        XamlGraphicsFactory graphicsFactory = new XamlGraphicsFactory(this, xmlWriter, null);
                        graphicsFactory.SetSuppressed(true);
                        this.WriteBackgroundInXaml(xmlWriter);
                        DxfLayer dxfLayer = dwgLayer.Tag as DxfLayer;
                        //Note that these entities are sorted when layers are viewed in a model/paper space context
                        IEnumerable<DxfEntity> entities = this.GetTopLayout().GetSortedEntities().Where(e => e.Layer == dxfLayer);
                        if (this.GetTopLayout().PaperSpace)
                        {
                            // The entities are in paper space, so we have to use a paper space context
                            using (WireframeContext.PaperToPaperSpace paperSpaceContext = new WireframeContext.PaperToPaperSpace(this.m_model, this.GetTopLayout(), this.m_GraphicsConfig, Matrix4D.Identity))
                            {
                                this.ExportDxfEntityXaml(entities, paperSpaceContext, graphicsFactory);
                            }
                        }
                        else
                        {
                            this.ExportDxfEntityXaml(entities, drawContext, graphicsFactory);
                        }
                        // Draw extra model space entities that are ignored when rendering a layout to PaperSpace
                        entities = this.m_model.ModelLayout.GetSortedEntities().Where(e => e.Layer == dxfLayer);
                        DxfViewportCollection viewports = this.GetTopLayout().Viewports;
                        foreach (DxfViewport viewport in viewports.Where(v => v.ModelSpaceVisible))
                        {
                            // Draw pseudo model space contents that is exposed by the viewport
                            this.m_viewportTransform = viewport.GetTransform();
                            // While this viewport is drawn, m_viewportTransform holds its
                            // transform, so GetBorderSize calls made during drawing include it.
                            // The field is reset to identity after the loop.
                            using (WireframeContext.ModelToPaperSpace drawContext2 = new WireframeContext.ModelToPaperSpace(this.m_model, this.GetTopLayout(), this.m_GraphicsConfig, viewport, Matrix4D.Identity))
                            {
                                this.ExportDxfEntityXaml(entities, drawContext2, graphicsFactory);
                            }
                        }
                        // Reset the viewport transform
                        this.m_viewportTransform = Matrix4D.Identity;
                        // Ends the two open elements without closing the writer, so the memory
                        // stream can still be rewound and read.
                        this.CloseAndFlushWriter(xmlWriter);
                        xmlWriter.Flush();
                        stream.Position = 0;
                        using (StreamReader sr = new StreamReader(stream, true))
                        {
                            xaml = sr.ReadToEnd();
                        }
                        dwgLayer.Bindings.GraphicRule.SourceThumbnail = GalaxyUtils.GetImageSource(xaml, size);
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format(Resources.msgErrorGettingThumbnail, Resources.xmlLayer, dwgLayer.Bindings.GraphicRule.Key);
                ErrorLogger.AddError(new ExceptionInfo(ex, msg, ErrorHandlingAction.Continue));
            }
        }

        /// <summary>
        /// Draws each entity in enumeration order with the given context and factory. Inserts are
        /// not split off here, unlike the writer-based overload.
        /// </summary>
        private void ExportDxfEntityXaml(IEnumerable<DxfEntity> entities, WireframeContext drawContext, XamlGraphicsFactory graphicsFactory)
        {
            foreach (DxfEntity entity in entities)
            {
                entity.Draw(drawContext, graphicsFactory);
            }
        }

        /// <summary>
        /// Exports every DwgLayout among the selected graphics, then makes the model layout the top
        /// layout again. The count is passed by value, so each layout numbers its layers from the
        /// block count, not from where the previous layout stopped.
        /// </summary>
        private void ExportAllLayouts(string exportFolderPath, WireframeContext.ModelSpace drawContext, int count, IEnumerable<IGalaxyGraphic> exportedGraphics, CancellationToken cancellationToken)
        {
            IEnumerable<IGalaxyGraphic> layouts = exportedGraphics.Where(e => e is DwgLayout);
            foreach (DwgLayout dwgLayout in layouts.Select(l => l as DwgLayout))
            {
                this.ExportAllLayouts(dwgLayout, exportFolderPath, drawContext, count, exportedGraphics, cancellationToken);
            }
            this.SetTopLayout(this.m_model.ModelLayout);
        }

        /// <summary>
        /// Exports one layout in two steps: first a file per imported layer, then a layout file
        /// that only references those layer files. Every imported layer adds "bnd-" plus its
        /// binding key to the list before the cancellation check, so a cancelled layer still
        /// appears in the layout file.
        /// </summary>
        private void ExportAllLayouts(DwgLayout dwgLayout, string exportFolderPath, WireframeContext drawContext, int count, IEnumerable<IGalaxyGraphic> exportedGraphics, CancellationToken cancellationToken)
        {
            // Set corresponding layout
            this.SetTopLayout(dwgLayout.Tag as DxfLayout);
            List<string> layerDataBindings = new List<string>();
            string layerDataDefinition;
            foreach (DwgLayer dwgLayer in dwgLayout.Layers.Where(l => l.Bindings.GraphicRule.Imported))
            {
                layerDataDefinition = "bnd-" + dwgLayer.Bindings.GraphicRule.BindingKey;
                layerDataBindings.Add(layerDataDefinition);
                if (!cancellationToken.IsCancellationRequested)
                {
                    this.ExportLayerXaml(dwgLayer, dwgLayout, exportFolderPath, drawContext, ++count);
                }
                else
                {
                    dwgLayer.Bindings.GraphicRule.ChangeStatus(ImportStatus.Canceled);
                }
            }
            // The layout file is written when the layout is not yet in the galaxy, or when its
            // rule asks for an action on an existing one. Otherwise the layout's status is left as
            // it is.
            if (dwgLayout.Bindings.GraphicRule.ExistsInGalaxy == false || dwgLayout.Bindings.GraphicRule.ActionIfExists != ActionIfExists.Nothing)
            {
                if (!cancellationToken.IsCancellationRequested)
                {
                    try
                    {
                        dwgLayout.Bindings.GraphicRule.ChangeStatus(ImportStatus.Working);
                        // The file takes the binding key as its name inside the export folder. The
                        // galaxy folder path joins the graphic name, the layouts label and the
                        // binding key with backslashes.
                        dwgLayout.ExchangeFilePath = Path.Combine(exportFolderPath, dwgLayout.Bindings.GraphicRule.BindingKey + ".xaml");
                        dwgLayout.Bindings.GraphicRule.FolderPath = string.Format("{0}\\{1}\\{2}", dwgLayout.DwgContent.GalaxyGraphicName, Resources.lblLayouts, dwgLayout.Bindings.GraphicRule.BindingKey);
                        using (Stream stream = File.Create(dwgLayout.ExchangeFilePath))
                        using (XmlTextWriter xw = this.CreateXmlWriter(stream))
                        {
                            // Passing true adds the sys namespace declaration to the root element.
                            this.WriteBackgroundInXaml(xw, true);
                            foreach (string binding in layerDataBindings)
                            {
                                // Each binding name becomes an embedded element with that name as
                                // its symbol. The empty rectangle leaves out the Tag, and both
                                // alignments stretch.
                                ImageElement deEmbbededData = new ImageElement(null, binding, RectangleF.Empty, HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
                                deEmbbededData.WriteElement(xw);
                            }
                            // Closing also closes the file stream before the using blocks dispose
                            // it.
                            this.CloseAndFlushWriter(xw, true);
                        }
                        dwgLayout.Bindings.GraphicRule.ChangeStatus(ImportStatus.Success);
                    }
                    catch (Exception ex)
                    {
                        dwgLayout.Bindings.GraphicRule.ChangeStatus(ImportStatus.Error);
                        string msg = string.Format(Resources.lblExporting, (string.Format("{0}\\{1}", dwgLayout.Bindings.XmlName, dwgLayout.Bindings.GraphicRule.Key)));
                        ExceptionInfo err = new ExceptionInfo(ex, msg, ErrorHandlingAction.Continue);
                        ErrorLogger.AddError(err);
                    }
                }
                else
                {
                    dwgLayout.Bindings.GraphicRule.ChangeStatus(ImportStatus.Canceled);
                }
            }
        }

        /// <summary>
        /// Writes one layer of one layout to its own XAML file. Layout entities on that layer are
        /// drawn first, in the layout's sorted order. Model-space entities on the layer follow,
        /// once for every viewport that shows model space. The status moves to Working and then to
        /// Success; any exception sets Error, logs a message and lets the export go on.
        /// </summary>
        private void ExportLayerXaml(DwgLayer dwgLayer, DwgLayout dwgLayout, string exportFolderPath, WireframeContext drawContext, int count)
        {
            try
            {
                dwgLayer.Bindings.GraphicRule.ChangeStatus(ImportStatus.Working);
                DxfLayout dxfLayout = dwgLayout.Tag as DxfLayout;
                DxfLayer dxfLayer = dwgLayer.Tag as DxfLayer;
                // Galaxy folder path: graphic name, layouts label, layout binding key, layers
                // label and layer binding key, joined by backslashes.
                dwgLayer.Bindings.GraphicRule.FolderPath = string.Format(@"{0}\{1}\{2}\{3}\{4}", dwgLayer.DwgContent.GalaxyGraphicName, Resources.lblLayouts, dwgLayout.Bindings.GraphicRule.BindingKey, Resources.lblLayers, dwgLayer.Bindings.GraphicRule.BindingKey);
                dwgLayer.ExchangeFilePath = Path.Combine(exportFolderPath, dwgLayer.Bindings.GraphicRule.BindingKey + ".xaml");
                using (Stream stream = File.Create(dwgLayer.ExchangeFilePath))
                using (XmlTextWriter xw = this.CreateXmlWriter(stream))
                {
                    // The sys namespace is declared when either the model's entity collection or
                    // this layout's collection contains an insert.
                    bool hasInserts = this.m_model.Entities.Count(e => e is DxfInsert) > 0 || dxfLayout.Entities.Count(e => e is DxfInsert) > 0;
                    // Write Xaml Dictionary start tags
                    this.WriteBackgroundInXaml(xw, hasInserts);
                    IEnumerable<DxfEntity> entities = dxfLayout.GetSortedEntities().Where(e => e.Layer == dxfLayer);
                    if (dxfLayout.PaperSpace)
                    {
                        // Paper layout
                        using (WireframeContext.PaperToPaperSpace drawContext2 = new WireframeContext.PaperToPaperSpace(this.m_model, dxfLayout, this.m_GraphicsConfig, Matrix4D.Identity))
                        {
                            // Passing the writer selects the writer-based overload, so tagged
                            // inserts become references to block files instead of full geometry.
                            this.ExportDxfEntityXaml(entities, drawContext2, xw);
                        }
                    }
                    else
                    {
                        //Model layout within this model space. (where entities is shown within this model space)
                        this.ExportDxfEntityXaml(entities, drawContext, xw);
                    }
                    // Draw extra model space entities that are ignored when rendering a layout to PaperSpace
                    entities = this.m_model.ModelLayout.GetSortedEntities().Where(e => e.Layer == dxfLayer);
                    DxfViewportCollection viewports = dxfLayout.Viewports;
                    foreach (DxfViewport viewport in viewports.Where(v => v.ModelSpaceVisible))
                    {
                        // Draw pseudo model space contents that is exposed by the viewport
                        this.m_viewportTransform = viewport.GetTransform();
                        // m_viewportTransform was set just before this, so bounds measured for
                        // labels and references during this draw include the viewport mapping.
                        using (WireframeContext.ModelToPaperSpace drawContext2 = new WireframeContext.ModelToPaperSpace(this.m_model, dxfLayout, this.m_GraphicsConfig, viewport, Matrix4D.Identity))
                        {
                            this.ExportDxfEntityXaml(entities, drawContext2, xw);
                        }
                    }
                    // Reset the viewport transform
                    this.m_viewportTransform = Matrix4D.Identity;
                    // Write Xaml Dictionary closing tags
                    this.CloseAndFlushWriter(xw, true);
                }
                dwgLayer.Bindings.GraphicRule.ChangeStatus(ImportStatus.Success);
            }
            catch (Exception ex)
            {
                dwgLayer.Bindings.GraphicRule.ChangeStatus(ImportStatus.Error);
                string msg = string.Format(Resources.lblExporting, (string.Format("{0}\\{1}", dwgLayer.Bindings.XmlName, dwgLayer.Bindings.GraphicRule.Key)));
                ExceptionInfo err = new ExceptionInfo(ex, msg, ErrorHandlingAction.Continue);
                ErrorLogger.AddError(err);
            }
        }

        /// <summary>
        /// Splits the entities into tagged instances and everything else. A tagged instance is an
        /// insert whose last extended-data record belongs to the DxfAppId.Xdata application. Plain
        /// entities are drawn first with a full factory bound to the content, so their paths and
        /// labels come before every instance reference in the file. Instances then go through
        /// InstanceWireframeFactory, which writes at most one embedded reference per tagged insert.
        /// </summary>
        private void ExportDxfEntityXaml(IEnumerable<DxfEntity> entities, WireframeContext drawContext, XmlTextWriter xmlWriter)
        {
            XamlGraphicsFactory graphicsFactory = new XamlGraphicsFactory(this, xmlWriter, this.m_dwgContent);
            // One instance factory serves the whole list, so its insert state carries over from
            // one instance to the next.
            InstanceWireframeFactory instanceFactory = new InstanceWireframeFactory(this, xmlWriter);
            Func<DxfEntity, bool> isInstance = e => e is DxfInsert && e.ExtendedDataCollection.Count > 0 && e.ExtendedDataCollection[e.ExtendedDataCollection.Count - 1].AppId.Name == DxfAppId.Xdata;
            // Both filters are lazy and run the predicate again each time they are enumerated.
            IEnumerable<DxfEntity> otherEntities = entities.Where(e => !isInstance(e));
            IEnumerable<DxfEntity> instanceEntities = entities.Where(isInstance);
            foreach (var entity in otherEntities)
            {
                entity.Draw(drawContext, graphicsFactory);
            }
            foreach (var entity in instanceEntities)
            {
                entity.Draw(drawContext, instanceFactory);
            }
        }

        /// <summary>
        /// Exports every selected DwgBlock and returns how many were enumerated. Cancelled blocks
        /// are counted too, because count rises before the cancellation check: with five blocks and
        /// cancellation after the second, the result is still 5.
        /// </summary>
        private int ExportAllBlocks(string exportFolderPath, WireframeContext drawContext, string drawingFolderPath, IEnumerable<IGalaxyGraphic> exportedGraphics, CancellationToken cancellationToken)
        {
            IEnumerable<DwgBlock> exportedBlocks = exportedGraphics.Where(g => g is DwgBlock).Select(g => g as DwgBlock);
            int count = 0;
            foreach (DwgBlock dwgBlock in exportedBlocks)
            {
                count++;
                if (!cancellationToken.IsCancellationRequested)
                {
                    this.ExportBlocks(dwgBlock, drawContext, drawingFolderPath, count);
                }
                else
                {
                    dwgBlock.Bindings.GraphicRule.ChangeStatus(ImportStatus.Canceled);
                }
            }
            return count;
        }

        /// <summary>
        /// Exports a block as its own XAML file, drawn from its first instance. The insert
        /// temporarily gets non-negative scale and zero rotation, so the file shows the block
        /// upright and unmirrored. Each placement's mirroring and rotation are written later as the
        /// reference's ScaleX, ScaleY and Angle. On success the insert's pose, the top layout and
        /// ExportedSize are restored and the status becomes Success. An exception sets Error and is
        /// logged.
        /// </summary>
        private void ExportBlocks(DwgBlock dwgBlock, WireframeContext drawContext, string drawingFolderPath, int count)
        {
            try
            {
                dwgBlock.Bindings.GraphicRule.ChangeStatus(ImportStatus.Working);
                // First throws for a block with no instances. That lands in the catch and marks
                // the block Error.
                DwgInstance dwgInstance = dwgBlock.Instances.Values.First() as DwgInstance;
                DxfInsert dxfInsert = dwgInstance.Tag as DxfInsert;
                DxfLayout dxfLayout = dwgInstance.Layouts.FirstOrDefault().Tag as DxfLayout;
                this.SetTopLayout(dxfLayout);
                Vector3D scaleFactor = dxfInsert.ScaleFactor;
                double rotation = dxfInsert.Rotation;
                // X and Y lose their sign, so a scale X of -2 becomes 2.
                dxfInsert.ScaleFactor = new Vector3D(Math.Abs(dxfInsert.ScaleFactor.X), Math.Abs(dxfInsert.ScaleFactor.Y), Math.Abs(dxfInsert.ScaleFactor.Y));
                dxfInsert.Rotation = 0;
                // Fitting runs after the upright pose is set, so the chosen size matches the
                // unrotated block.
                this.FitExportedSize(dxfInsert, true);
                dwgBlock.ExchangeFilePath = Path.Combine(drawingFolderPath, dwgBlock.Bindings.GraphicRule.BindingKey + ".xaml");
                dwgBlock.Bindings.GraphicRule.FolderPath = string.Format(@"{0}\{1}", dwgBlock.DwgContent.GalaxyGraphicName, Resources.lblBlocks);
                using (Stream stream = File.Create(dwgBlock.ExchangeFilePath))
                using (XmlTextWriter xw = this.CreateXmlWriter(stream))
                {
                    // The offset is the negated top-left corner of the block's bounds, which moves
                    // the bounds to start at 0,0. Bounds at (120, 340) give an offset of (-120,
                    // -340), and a point at (125, 350) is written as (5, 10).
                    RectangleF newSize = this.GetBorderSize(dxfInsert, true);
                    XamlGraphicsFactory graphicsFactory = new XamlGraphicsFactory(this, xw, dwgBlock);
                    graphicsFactory.Offset = new PointF(-newSize.X, -newSize.Y);
                    // Here the sys namespace is declared only when the block's own entities
                    // include a nested insert.
                    this.WriteBackgroundInXaml(xw, dxfInsert.Block.Entities.Count(e => e is DxfInsert) > 0);
                    // Instances in the model layout use the shared model-space context. Other
                    // layouts get a paper-space context that is created and disposed here.
                    if (dxfLayout == this.m_model.ModelLayout)
                    {
                        dxfInsert.Draw(drawContext, graphicsFactory);
                    }
                    else
                    {
                        using (WireframeContext.PaperToPaperSpace paperSpaceContext = new WireframeContext.PaperToPaperSpace(this.m_model, dxfLayout, this.m_GraphicsConfig, Matrix4D.Identity))
                        {
                            dxfInsert.Draw(paperSpaceContext, graphicsFactory);
                        }
                    }
                    this.CloseAndFlushWriter(xw, true);
                }
                this.SetTopLayout(this.m_model.ModelLayout);
                dxfInsert.ScaleFactor = scaleFactor;
                dxfInsert.Rotation = rotation;
                this.ExportedSize = this.m_defaultDimensions;
                dwgBlock.Bindings.GraphicRule.ChangeStatus(ImportStatus.Success);
            }
            catch (Exception ex)
            {
                dwgBlock.Bindings.GraphicRule.ChangeStatus(ImportStatus.Error);
                string msg = string.Format(Resources.lblExporting, (string.Format("{0}\\{1}", dwgBlock.Bindings.XmlName, dwgBlock.Bindings.GraphicRule.Key)));
                ExceptionInfo err = new ExceptionInfo(ex, msg, ErrorHandlingAction.Continue);
                ErrorLogger.AddError(err);
            }
        }

        /// <summary>
        /// Returns the entity's pixel rectangle under the fit and viewport transforms, or an empty
        /// rectangle when it can't be used. Bounds are taken twice: once with the entity as it is,
        /// and once more after setting an insert's rotation to 0. The position and the fit checks
        /// use the first bounds, while the returned width and height come from the unrotated second
        /// bounds.
        /// </summary>
        private RectangleF GetBorderSize(DxfEntity entity, bool isBlock = false)
        {
            Matrix4D transformU = Matrix4D.Multiply(this.m_layoutFitTransform, this.m_viewportTransform);
            BoundsCalculator boundsCalc = new BoundsCalculator();
            BoundsCalculator boundsCalc2 = new BoundsCalculator();
            double angle = 0;
            if (entity.PaperSpace)
            {
                boundsCalc.GetBounds(this.m_model, this.GetTopLayout(), entity, transformU);
            }
            else
            {
                boundsCalc.GetBounds(this.m_model, entity, transformU);
            }
            DxfInsert temp = entity as DxfInsert;
            if (temp != null)
            {
                angle = temp.Rotation;
                // The rotation is changed on the entity itself, so the insert is altered until it
                // is restored after the second bounds call. A zero angle needs no restore.
                temp.Rotation = 0;
            }
            if (entity.PaperSpace)
            {
                boundsCalc2.GetBounds(this.m_model, this.GetTopLayout(), entity, transformU);
            }
            else
            {
                boundsCalc2.GetBounds(this.m_model, entity, transformU);
            }
            Point3D LeftBottomPoint = boundsCalc.Bounds.Corner1;
            Vector3D size = boundsCalc2.Bounds.Delta;
            Vector3D size2 = boundsCalc.Bounds.Delta;
            if (angle != 0)
            {
                temp = entity as DxfInsert;
                temp.Rotation = angle;
            }
            RectangleF exportRect = new Rectangle(new Point(0, 0), this.ExportedSize);
            // Coordinates are truncated to whole pixels: a corner at (12.7, 3.9) with a size of
            // 40.6 by 20.2 gives (12, 3, 40, 20).
            RectangleF newSize = new RectangleF((int)LeftBottomPoint.X, (int)LeftBottomPoint.Y, (int)Math.Abs(size.X), (int)Math.Abs(size.Y));
            RectangleF newSize2 = new RectangleF(newSize.X, newSize.Y, (int)Math.Abs(size2.X), (int)Math.Abs(size2.Y));
            // A non-block must lie fully inside the export area. A block only has to be no larger
            // than the area, wherever it sits. In both cases an extent under one pixel counts as
            // empty. With a 500x500 area, a 100x100 rectangle at (450, 450) is accepted as a block
            // but rejected otherwise, and a 600-wide block is rejected.
            if (!isBlock && !exportRect.Contains(newSize2) || (isBlock && (newSize2.Width > exportRect.Width || newSize2.Height > exportRect.Height)) || newSize2.Width < 1 || newSize2.Height < 1)
            {
                return Rectangle.Empty;
            }
            return newSize;
        }

        /// <summary>
        /// Measures text the same way, but multiplies in the draw context's transform after the fit
        /// and viewport transforms, so text inside an insert is measured where the insert places
        /// it. Rotation is zeroed for the second bounds call and restored only when it was not 0.
        /// Values stay in floats, and the containment check uses the unrotated rectangle.
        /// </summary>
        private RectangleF GetBorderSize(DxfText textEntity, Matrix4D transform)
        {
            Matrix4D transformU = Matrix4D.Multiply(this.m_layoutFitTransform, this.m_viewportTransform);
            transformU = transformU * transform;
            BoundsCalculator boundsCalc = new BoundsCalculator();
            BoundsCalculator boundsCalc2 = new BoundsCalculator();
            double angle = 0;
            if (textEntity.PaperSpace)
            {
                boundsCalc.GetBounds(this.m_model, this.GetTopLayout(), textEntity, transformU);
            }
            else
            {
                boundsCalc.GetBounds(this.m_model, textEntity, transformU);
            }
            angle = textEntity.Rotation;
            textEntity.Rotation = 0;
            if (textEntity.PaperSpace)
            {
                boundsCalc2.GetBounds(this.m_model, this.GetTopLayout(), textEntity, transformU);
            }
            else
            {
                boundsCalc2.GetBounds(this.m_model, textEntity, transformU);
            }
            Point3D LeftBottomPoint = boundsCalc.Bounds.Corner1;
            Vector3D size = boundsCalc2.Bounds.Delta;
            Vector3D size2 = boundsCalc.Bounds.Delta;
            if (angle != 0)
            {
                textEntity.Rotation = angle;
            }
            RectangleF exportRect = new Rectangle(new Point(0, 0), this.ExportedSize);
            RectangleF newSize = new RectangleF((float)LeftBottomPoint.X, (float)LeftBottomPoint.Y, (float)Math.Abs(size.X), (float)Math.Abs(size.Y));
            RectangleF newSize2 = new RectangleF(newSize.X, newSize.Y, (float)Math.Abs(size2.X), (float)Math.Abs(size2.Y));
            if (!exportRect.Contains(newSize) || newSize2.Width < 1 || newSize2.Height < 1)
            {
                return Rectangle.Empty;
            }
            else
            {
                return new RectangleF(new PointF((float)LeftBottomPoint.X, (float)LeftBottomPoint.Y), new SizeF((float)Math.Abs(size.X), (float)Math.Abs(size.Y)));
            }
        }

        /// <summary>
        /// Starts the document and opens two elements, the Resources root and a Resource child,
        /// leaving both open for the caller's content. Every caller pairs this with
        /// CloseAndFlushWriter, which ends exactly these two elements. Indented formatting is set
        /// first because it has to be in place before anything is written.
        /// </summary>
        private void WriteBackgroundInXaml(XmlTextWriter writer, bool write = false)
        {
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("Resources");
            writer.WriteAttributeString("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml");
            writer.WriteAttributeString("xmlns:x", "http://schemas.microsoft.com/winfx/2006/xaml");
            if (write)
            {
                writer.WriteAttributeString("xmlns:sys", "clr-namespace:System;assembly=mscorlib");
            }
            writer.WriteStartElement("Resource");
        }

        /// <summary>
        /// Ends the two elements opened by WriteBackgroundInXaml. Passing close=true also closes
        /// the writer and its underlying stream, so callers that read a memory stream back pass
        /// false.
        /// </summary>
        private void CloseAndFlushWriter(XmlTextWriter writer, bool close = false)
        {
            writer.WriteEndElement();
            writer.WriteEndElement();
            if (close)
            {
                writer.Close();
            }
        }

        /// <summary>
        /// Every output in this class, file or memory, goes through this UTF-8 writer.
        /// </summary>
        private XmlTextWriter CreateXmlWriter(Stream stream)
        {
            XmlTextWriter xw = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
            return xw;
        }

        private XmlTextWriter CreateXmlWriter(TextWriter stream)
        {
            XmlTextWriter xw = new XmlTextWriter(stream);
            return xw;
        }

        private sealed class ExtendedDataComparer : IEqualityComparer<DxfExtendedData>
        {
            public bool Equals(DxfExtendedData x, DxfExtendedData y)
            {
                return x.AppId.Name == y.AppId.Name;
            }

            public int GetHashCode(DxfExtendedData obj)
            {
                return obj.AppId.Name.GetHashCode();
            }
        }

        /// <summary>
        /// Turns drawing callbacks into XAML. Each BeginGeometry/EndGeometry pair collects path
        /// commands in a PathElement on a stack and writes it as one Path element. Unless
        /// suppressed, text, MText and attributes become labels in BeginEntity, and the geometry
        /// drawn for them is dropped. Coordinates pass through the exporter's fit transform, and
        /// most of them are shifted by Offset.
        /// </summary>
        private sealed class XamlGraphicsFactory : IWireframeGraphicsFactory2
        {
            /// <summary>
            /// The top of the stack is the path being filled. Create calls append to it, so they
            /// must come between BeginGeometry and EndGeometry.
            /// </summary>
            private Stack<PathElement> geometryExporters = new Stack<PathElement>();
            private Stack<DxfEntity> blockEntitiesToParse = new Stack<DxfEntity>();
            private XmlTextWriter xmlWriter;
            private AAXamlExporter exporter;
            /// <summary>
            /// Set for text, MText and attribute entities from BeginEntity to EndEntity. While it
            /// is set, EndGeometry discards the collected path.
            /// </summary>
            private bool currentlyClipping = false;
            /// <summary>
            /// What the output belongs to: a DwgBlock, the content, or null. Only a DwgBlock
            /// enables attribute placeholders.
            /// </summary>
            private object m_exportingObject;
            private double m_strokeWidth;
            private double m_halfStrokeWidth;
            private string m_widthRoundedStringValue;
            private string m_halfWidthRoundedStringValue;
            private bool m_suppressed;
            private PointF m_offset;

            /// <summary>
            /// The stroke values are taken once from the exporter's m_scale. With a scale of 1, the
            /// width string is "1" and the half-width string is ".5".
            /// </summary>
            public XamlGraphicsFactory(AAXamlExporter exporter, XmlTextWriter xmlWriter, object exportingObject)
            {
                this.xmlWriter = xmlWriter;
                this.exporter = exporter;
                m_exportingObject = exportingObject;
                m_strokeWidth = exporter.m_scale;
                m_halfStrokeWidth = exporter.m_scale * .5d;
                m_widthRoundedStringValue = exporter.m_scale.ToString(exporter.m_xamlDecimalFormatString, System.Globalization.CultureInfo.InvariantCulture);
                m_halfWidthRoundedStringValue = (exporter.m_scale * .5d).ToString(exporter.m_xamlDecimalFormatString, System.Globalization.CultureInfo.InvariantCulture);
            }

            public bool IsSuppressed
            {
                get { return m_suppressed; }
            }

            public void SetSuppressed(bool value)
            {
                m_suppressed = value;
            }

            /// <summary>
            /// When Block exporting, in order to center exported block around coordinates 0,0
            /// </summary>
            public PointF Offset
            {
                get { return m_offset; }
                set { m_offset = value; }
            }

            /// <summary>
            /// Will give line width in pixels
            /// </summary>
            private double CalculateEntityStrokeWidth(DxfEntity dxfEntity, DrawContext drawContext, bool filter)
            {
                if (exporter.m_GraphicsConfig.DisplayLineWeight)
                {
                    short lw = dxfEntity.GetLineWeight(drawContext);

                    // XAML file: if line weight is null, we should take the DefaultLineWeight value in milimeters converted to pixels
                    if (lw == 0)
                        lw = exporter.m_GraphicsConfig.DefaultLineWeight;

                    return exporter.m_GraphicsConfig.DotsPerInch / 2551d * lw;
                }
                else
                    return 1d;
            }

            private Point2D CalculateXamlPixelPoint(Vector4D p4)
            {
                // Projects a homogeneous drawing point through the fit transform into 2D pixel
                // coordinates.
                return exporter.m_layoutFitTransform.TransformToPoint2D(p4);
            }

            /// <summary>
            /// Draws a dot as a closed circle of radius m_halfStrokeWidth made of two arcs, written
            /// as rx,ry rotation large-arc sweep x,y. A centre of (10, 20) with half-width 0.5
            /// gives M9.5,20A.5,.5 0 1 0 10.5,20A.5,.5 0 1 0 9.5,20Z.
            /// </summary>
            private void AppendCircleEllipse(Vector4D center4D)
            {
                Point2D center = CalculateXamlPixelPoint(center4D);
                StringBuilder sb = geometryExporters.Peek().PathData;
                String newX, newXm05;
                string newY;
                double halfNewX = center.X - m_halfStrokeWidth;
                newXm05 = halfNewX.ToString(exporter.m_xamlDecimalFormatString, System.Globalization.CultureInfo.InvariantCulture);
                newX = (center.X + m_halfStrokeWidth).ToString(exporter.m_xamlDecimalFormatString, System.Globalization.CultureInfo.InvariantCulture);
                newY = (center.Y).ToString(exporter.m_xamlDecimalFormatString, System.Globalization.CultureInfo.InvariantCulture);
                sb.Append('M');
                sb.Append(newXm05);
                sb.Append(',');
                sb.Append(newY);
                sb.Append('A');
                sb.Append(m_halfWidthRoundedStringValue);
                sb.Append(',');
                sb.Append(m_halfWidthRoundedStringValue);
                sb.Append(" 0 1 0 ");
                sb.Append(newX);
                sb.Append(',');
                sb.Append(newY);
                sb.Append('A');
                sb.Append(m_halfWidthRoundedStringValue);
                sb.Append(',');
                sb.Append(m_halfWidthRoundedStringValue);
                sb.Append(" 0 1 0 ");
                sb.Append(newXm05);
                sb.Append(',');
                sb.Append(newY);
                sb.Append('Z');
            }

            /// <summary>
            /// Attribute definitions return before currentlyClipping is set, so they get no label
            /// and any geometry they produce is kept. Attributes are tested before plain text so
            /// they reach the attribute overload. When suppressed, none of this runs.
            /// </summary>
            public void BeginEntity(DxfEntity entity, WireframeContext drawContext)
            {
                if (this.m_exportingObject is DwgBlock)
                    blockEntitiesToParse.Push(entity);

                if (!this.IsSuppressed)
                {
                    if (entity is DxfAttributeDefinition)
                        return;
                    if (entity is DxfAttribute || entity is DxfText || entity is DxfMText)
                    {
                        currentlyClipping = true;   //entity is being handled by appropriate method
                        if (entity is DxfAttribute)
                        {
                            this.AppendTextLabel(entity as DxfAttribute);
                            return;
                        }

                        if (entity is DxfMText)
                        {
                            this.AppendTextLabel(entity as DxfMText, drawContext);
                            return;
                        }

                        this.AppendTextLabel(entity as DxfText, drawContext);
                    }
                }
            }

            /// <summary>
            /// Uses the style's font family. The weight becomes Bold when the raw text starts and
            /// ends with "%%U" and contains a semicolon, as in "%%Uabc;x%%U"; otherwise it is the
            /// style's FontStyle name.
            /// </summary>
            private void SetFontFamily(string text, DxfTextStyle style, TextElement textLabel)
            {
                textLabel.FontFamily = style.FontFamily.Name;
                textLabel.FontWeight = (text.StartsWith("%%U") && text.Contains(';') && text.EndsWith("%%U")) ? System.Drawing.FontStyle.Bold.ToString() : style.FontStyle.ToString();
            }

            /// <summary>
            /// MText is not an insert, so both bounds calls in GetBorderSize see the same rotation.
            /// The label is centred both ways, carries no angle, and is written only when the text
            /// is non-empty and visible and its rectangle is not empty.
            /// </summary>
            private void AppendTextLabel(DxfMText dxfMText, WireframeContext drawContext)
            {
                RectangleF exportRect = this.exporter.GetBorderSize(dxfMText, false);

                bool filter = !string.IsNullOrEmpty(dxfMText.SimplifiedText) && dxfMText.Visible && exportRect != Rectangle.Empty;

                // A zero offset means positions stay in layout pixels. A non-zero offset moves
                // them into block-local coordinates.
                if (!this.Offset.IsEmpty)
                {
                    if (filter)
                        exportRect.Location = this.CalculateRelocationPoint(exportRect.Location);
                }

                HorizontalAlignment horizontalAlignment = HorizontalAlignment.Center;
                VerticalAlignment verticalAlignment = VerticalAlignment.Center;
                TextElement textLabel;
                if (filter)
                {
                    // label emission trough xml
                    textLabel = new TextElement(null, dxfMText.SimplifiedText, exportRect, filter, horizontalAlignment, verticalAlignment, exporter);
                    textLabel.Foreground = dxfMText.GetColor(drawContext);
                    SetFontFamily(dxfMText.Text, dxfMText.Style, textLabel);
                    textLabel.WriteElement(xmlWriter, exporter);
                }
            }

            /// <summary>
            /// Measures single-line text with the draw context's current matrix, so text inside an
            /// insert is placed where the insert puts it. An empty rectangle, empty text or hidden
            /// text produces nothing.
            /// </summary>
            private void AppendTextLabel(DxfText dxfText, WireframeContext drawContext)
            {
                // get tansformation matrix
                Matrix4D transform = drawContext.GetTransformer().Matrix;
                // get text bounding box
                RectangleF exportRect = this.exporter.GetBorderSize(dxfText, transform);
                // if bounding box has not zero size:
                if (!exportRect.IsEmpty)
                {
                    bool filter = !string.IsNullOrEmpty(dxfText.SimplifiedText) && dxfText.Visible;
                    if (filter)
                    {
                        if (!this.Offset.IsEmpty)
                        {
                            if (filter)
                                exportRect.Location = this.CalculateRelocationPoint(exportRect.Location);
                        }

                        HorizontalAlignment horizontalAlignment = HorizontalAlignment.Center;
                        VerticalAlignment verticalAlignment = VerticalAlignment.Center;
                        // Alignments without a match, including aligned and fitted modes, fall
                        // back to centre.
                        switch (dxfText.HorizontalAlignment)
                        {
                            case TextHorizontalAlignment.Left:
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                            case TextHorizontalAlignment.Right:
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            case TextHorizontalAlignment.Center:
                            default:
                                horizontalAlignment = HorizontalAlignment.Center;
                                break;
                        }

                        switch (dxfText.VerticalAlignment)
                        {
                            case TextVerticalAlignment.Top:
                                verticalAlignment = VerticalAlignment.Top;
                                break;
                            case TextVerticalAlignment.Bottom:
                                verticalAlignment = VerticalAlignment.Bottom;
                                break;
                            case TextVerticalAlignment.Middle:
                            default:
                                verticalAlignment = VerticalAlignment.Center;
                                break;
                        }

                        TextElement textlabel = new TextElement(null, dxfText.SimplifiedText, exportRect, filter, horizontalAlignment, verticalAlignment, exporter);
                        textlabel.Foreground = dxfText.GetColor(drawContext);
                        SetFontFamily(dxfText.Text, dxfText.Style, textlabel);
                        // Rotation is stored in radians and written in degrees: 0.5236 becomes 30.
                        textlabel.Angle = dxfText.Rotation * (180 / Math.PI);
                        textlabel.WriteElement(xmlWriter, exporter);
                    }
                }
            }

            /// <summary>
            /// Adds the offset and clamps each coordinate at 0. A point at (130, 335) with offset
            /// (-120, -340) becomes (10, 0).
            /// </summary>
            private PointF CalculateRelocationPoint(PointF p)
            {
                return new PointF(Math.Max(0, p.X + this.Offset.X), Math.Max(0, p.Y + this.Offset.Y));
            }

            /// <summary>
            /// Writes a named placeholder label instead of the attribute's text. This happens only
            /// during a block export, for a tag that has an imported rule, and when the attribute
            /// is visible or the rule's context is Default.
            /// </summary>
            private void AppendTextLabel(DxfAttribute dxfAttribute)
            {
                // acquire the attributes of the block (they are instanciate as One Per Block)
                if (this.m_exportingObject is DwgBlock)
                {
                    DwgBlock xaBlock = this.m_exportingObject as DwgBlock;
                    if (xaBlock.Bindings.AttributeRules.ContainsKey(dxfAttribute.TagString))
                    {
                        IGalaxyAttributeRule attributeRule = xaBlock.Bindings.AttributeRules[dxfAttribute.TagString];
                        if (attributeRule.Imported)
                        {
                            if ((!dxfAttribute.Invisible) || (attributeRule.Context == GalaxyAttributeContext.Default))
                            {
                                // The content names the rule, for example "att-Default-Tag1" for
                                // context Default and binding key Tag1.
                                string attributeName = "att-" + attributeRule.Context + "-" + attributeRule.BindingKey;

                                // Get attribute bounds
                                RectangleF exportRect = dxfAttribute.Invisible ? RectangleF.Empty : exporter.GetBorderSize(dxfAttribute, false);

                                if (!this.Offset.IsEmpty)
                                {
                                    if (!dxfAttribute.Invisible)
                                        exportRect.Location = this.CalculateRelocationPoint(exportRect.Location);
                                }

                                bool filter = exportRect != RectangleF.Empty;
                                HorizontalAlignment horizontalAlignment = HorizontalAlignment.Center;
                                VerticalAlignment verticalAlignment = VerticalAlignment.Center;

                                switch (dxfAttribute.HorizontalAlignment)
                                {
                                    case TextHorizontalAlignment.Left:
                                        horizontalAlignment = HorizontalAlignment.Left;
                                        break;
                                    case TextHorizontalAlignment.Center:
                                        horizontalAlignment = HorizontalAlignment.Center;
                                        break;
                                    case TextHorizontalAlignment.Right:
                                        horizontalAlignment = HorizontalAlignment.Right;
                                        break;
                                    default:
                                        horizontalAlignment = HorizontalAlignment.Center;
                                        break;
                                }

                                switch (dxfAttribute.VerticalAlignment)
                                {
                                    case TextVerticalAlignment.Top:
                                        verticalAlignment = VerticalAlignment.Top;
                                        break;
                                    case TextVerticalAlignment.Middle:
                                        verticalAlignment = VerticalAlignment.Center;
                                        break;
                                    case TextVerticalAlignment.Bottom:
                                        verticalAlignment = VerticalAlignment.Bottom;
                                        break;
                                    default:
                                        verticalAlignment = VerticalAlignment.Center;
                                        break;
                                }

                                // The label name is "dya-" plus the binding key with every
                                // character matched by the disallowed pattern removed. No
                                // foreground is set, so the label has no colour attribute.
                                TextElement textlabel = new TextElement("dya-" + Regex.Replace(attributeRule.BindingKey, Const.CHARS_NOT_ALLOWED_IN_XAML_KEYS, Const.EMPTY), attributeName, exportRect, filter, horizontalAlignment, verticalAlignment, exporter);
                                SetFontFamily(dxfAttribute.Text, dxfAttribute.Style, textlabel);
                                textlabel.Angle = dxfAttribute.Rotation * (180 / Math.PI);
                                textlabel.WriteElement(xmlWriter, exporter);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Stroke width is only computed for stroked geometry. Fill and stroke later share the
            /// colour passed here.
            /// </summary>
            public void BeginGeometry(DxfEntity entity, WireframeContext drawContext, ArgbColor color, bool forText, bool fill, bool stroke, bool clippable)
            {
                // geometry exporter: handles commun path objects
                PathElement pathElement = new PathElement { Filled = fill, FillColor = color, Stroked = stroke };

                if (stroke)
                    pathElement.StrokeWidth = CalculateEntityStrokeWidth(entity, drawContext, forText);

                geometryExporters.Push(pathElement);
            }

            public void BeginInsert(DxfInsert entity)
            {
            }

            public void CreateDot(DxfEntity entity, Vector4D p)
            {
                AppendCircleEllipse(p);
            }

            public void CreateLine(DxfEntity entity, Vector4D p0, Vector4D p1)
            {
                AppendLine(p0, p1);
            }

            /// <summary>
            /// Writes a move-then-line pair, M x0,y0 L x1,y1. Both ends get the fit transform and
            /// Offset, formatted with the resource decimal format in invariant culture.
            /// </summary>
            private void AppendLine(Vector4D pStart, Vector4D pEnd)
            {
                Point2D PStart = CalculateXamlPixelPoint(pStart);
                Point2D PEnd = CalculateXamlPixelPoint(pEnd);
                StringBuilder sb = geometryExporters.Peek().PathData;
                sb.Append('M');
                sb.Append((PStart.X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(',');
                sb.Append((PStart.Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                sb.Append('L');
                sb.Append((PEnd.X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(',');
                sb.Append((PEnd.Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
            }

            public void CreatePolyline(DxfEntity entity, Polyline4D polyline)
            {
                AppendPolyline(polyline);
            }

            /// <summary>
            /// A polyline with fewer than two points appends nothing. Otherwise it writes one M and
            /// then an L for every following point, and a closed polyline adds Z. Three closed
            /// points give M p0 L p1 L p2 Z.
            /// </summary>
            private bool AppendPolyline(Polyline4D polyline)
            {
                if (polyline.Count < 2)
                    return false;
                StringBuilder sb = geometryExporters.Peek().PathData;
                Point2D xPos;
                xPos = CalculateXamlPixelPoint(polyline[0]);
                sb.Append('M');
                sb.Append((xPos.X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(',');
                sb.Append((xPos.Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                for (int i = 1; i < polyline.Count; i++)
                {
                    xPos = CalculateXamlPixelPoint(polyline[i]);
                    sb.Append('L');
                    sb.Append((xPos.X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append(',');
                    sb.Append((xPos.Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                }
                if (polyline.Closed)
                    sb.Append('Z');

                return true;
            }

            public void CreateRay(DxfEntity entity, Segment4D ray)
            {
                AppendRay(ray);
            }

            private void AppendRay(Segment4D ray)
            {
                AppendLine(ray.Start, ray.End);
            }

            public void CreateShape(DxfEntity entity, IShape4D path)
            {
                AppendShape(path);
            }

            /// <summary>
            /// Appends geometries
            /// </summary>
            private bool AppendShape(IShape4D shape)
            {
                if (shape.IsEmpty)
                    return false;

                StringBuilder sb = geometryExporters.Peek().PathData;

                // Build the 2D path that fit our context
                Point2D[] points = new Point2D[3];
                SegmentType lastSegmentType = SegmentType.MoveTo;
                // The iterator applies the fit transform itself, so points arrive in pixels and
                // only Offset is added.
                ISegment2DIterator iter = shape.CreateIterator(exporter.m_layoutFitTransform);

                while (iter.MoveNext())
                {
                    // The three-slot buffer is reused. QuadTo reads two points, CubicTo reads
                    // three, and MoveTo and LineTo read one.
                    switch (iter.Current(points, 0))
                    {
                        case SegmentType.MoveTo:
                            sb.Append('M');
                            sb.Append((points[0].X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            sb.Append(',');
                            sb.Append((points[0].Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            lastSegmentType = SegmentType.MoveTo;
                            break;
                        case SegmentType.LineTo:
                            if (lastSegmentType != SegmentType.LineTo)
                                sb.Append('L');
                            sb.Append((points[0].X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            sb.Append(',');
                            sb.Append((points[0].Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            lastSegmentType = SegmentType.LineTo;
                            break;
                        case SegmentType.QuadTo:
                            if (lastSegmentType != SegmentType.QuadTo)
                                sb.Append('Q');
                            sb.Append((points[0].X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            sb.Append(',');
                            sb.Append((points[0].Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            sb.Append(' ');
                            sb.Append((points[1].X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            sb.Append(',');
                            sb.Append((points[1].Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            lastSegmentType = SegmentType.QuadTo;
                            break;
                        case SegmentType.CubicTo:
                            if (lastSegmentType != SegmentType.CubicTo)
                                sb.Append('C');
                            sb.Append((points[0].X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            sb.Append(',');
                            sb.Append((points[0].Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            sb.Append(' ');
                            sb.Append((points[1].X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            sb.Append(',');
                            sb.Append((points[1].Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            sb.Append(' ');
                            sb.Append((points[2].X + Offset.X).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            sb.Append(',');
                            sb.Append((points[2].Y + Offset.Y).ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                            lastSegmentType = SegmentType.CubicTo;
                            break;
                        case SegmentType.Close:
                            sb.Append('Z');
                            lastSegmentType = SegmentType.Close;
                            break;
                    }
                    sb.Append(' ');
                }
                return true;
            }

            /// <summary>
            /// A construction line is drawn as the finite segment it is given, the same way as a
            /// ray.
            /// </summary>
            public void CreateXLine(DxfEntity entity, Vector4D? p, Segment4D seg)
            {
                AppendRay(seg);
            }

            /// <summary>
            /// Each BeginGeometry is matched by one pop here. The path is written unless it belongs
            /// to a text entity already handled as a label.
            /// </summary>
            public void EndGeometry()
            {
                PathElement pathElement = geometryExporters.Pop();
                if (!currentlyClipping)     // Dont treat this case if its being handled appropriatly(by an attribute/text/mText)
                    pathElement.WritePath(xmlWriter, this.exporter);
            }

            /// <summary>
            /// Clearing the flag lets geometry from the next entity be written again.
            /// </summary>
            public void EndEntity()
            {
                currentlyClipping = false;
                if (this.m_exportingObject is DwgBlock)
                    blockEntitiesToParse.Pop();
            }

            public void CreateImage(DxfRasterImage rasterImage, Point2D p0, Point2D p1, Vector4D p, Vector4D p2, Vector4D p3, WireframeContext drawContext)
            {
            }

            public void CreateMText(DxfMText dxfMText)
            {
            }

            public void CreateText(DxfText dxfText)
            {
            }

            public void EndInsert()
            {
            }

            public bool SupportsText => false;
        }

        /// <summary>
        /// Holds one path's data and style. Fill and stroke use the same colour.
        /// </summary>
        private sealed class PathElement
        {
            private bool m_filled;
            private bool m_stroked;
            private ArgbColor m_fillColor;
            private double m_strokeWidth;
            private StringBuilder m_stringBuilder = new StringBuilder();

            /// <summary>
            /// A fixed foreground colour takes priority. Otherwise, when correction is on, a colour
            /// equal to the background becomes its inverse. Only R, G and B are written after "#",
            /// each with the resource hex format, so alpha is not part of the output.
            /// </summary>
            internal static string ToHexColor(AAXamlExporter exporter, ArgbColor argb)
            {
                if (exporter.m_fixedForegroundColor.HasValue)
                {
                    argb = exporter.m_fixedForegroundColor.Value;
                }
                else if ((exporter.m_correctColorForBackgroundColor) && (argb.Argb == exporter.m_backColor.Argb))
                {
                    argb = exporter.m_inverseBackColor;
                }
                StringBuilder sb = new StringBuilder();
                sb.Append('#');
                sb.Append(argb.R.ToString(Resources.formatHexa, CultureInfo.InvariantCulture));
                sb.Append(argb.G.ToString(Resources.formatHexa, CultureInfo.InvariantCulture));
                sb.Append(argb.B.ToString(Resources.formatHexa, CultureInfo.InvariantCulture));
                return sb.ToString();
            }

            public void WritePath(XmlTextWriter xmlWriter, AAXamlExporter exporter)
            {
                // A blank path, such as one from a polyline with too few points, writes no element
                // at all.
                if (!string.IsNullOrWhiteSpace(m_stringBuilder.ToString()))
                {
                    xmlWriter.WriteStartElement(Resources.lblPath);
                    xmlWriter.WriteAttributeString(Resources.lblData, m_stringBuilder.ToString());
                    string hexaColor = ToHexColor(exporter, this.FillColor);
                    if (Filled)
                    {
                        xmlWriter.WriteAttributeString(Resources.lblFill, hexaColor);
                    }

                    if (Stroked)
                    {
                        xmlWriter.WriteAttributeString(Resources.lblStroke, hexaColor);
                        xmlWriter.WriteAttributeString(Resources.lblStrokeTickness, this.StrokeWidth.ToString(exporter.m_decimalFormatString, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    xmlWriter.WriteEndElement();
                }
            }

            public double StrokeWidth
            {
                get { return m_strokeWidth; }
                set { m_strokeWidth = value; }
            }

            public ArgbColor FillColor
            {
                get { return m_fillColor; }
                set { m_fillColor = value; }
            }

            public bool Stroked
            {
                get { return m_stroked; }
                set { m_stroked = value; }
            }

            public bool Filled
            {
                get { return m_filled; }
                set { m_filled = value; }
            }

            public StringBuilder PathData
            {
                get { return m_stringBuilder; }
            }
        }

        /// <summary>
        /// Defaults are the identity: scale 1 and no angle or skew. Subclasses write a transform
        /// only when a value differs from these.
        /// </summary>
        private class TransformBase
        {
            private double m_angle;
            private double m_scaleX;
            private double m_scaleY;
            private double m_skewY;
            private double m_skewX;

            public TransformBase()
            {
                ScaleX = 1.0;
                ScaleY = 1.0;
                Angle = 0;
                SkewY = 0;
                SkewX = 0;
            }

            public double Angle
            {
                get { return m_angle; }
                set { m_angle = value; }
            }

            public double ScaleX
            {
                get { return m_scaleX; }
                set { m_scaleX = value; }
            }

            public double ScaleY
            {
                get { return m_scaleY; }
                set { m_scaleY = value; }
            }

            public double SkewY
            {
                get { return m_skewY; }
                set { m_skewY = value; }
            }

            public double SkewX
            {
                get { return m_skewX; }
                set { m_skewX = value; }
            }

            /// <summary>
            /// Writes a render transform whose element name is built from the component, holding a
            /// group of scale, skew, rotate and an empty translate, in that order. Scale values use
            /// the full invariant representation; skew and angle use the resource decimal format.
            /// </summary>
            protected void WriteTransform(XmlTextWriter writer, string component)
            {
                string decimalFormatstring = Resources.formatDecimal2;
                writer.WriteStartElement(string.Format(Resources.lblRenderTransform, component));
                writer.WriteStartElement(Resources.lblTransformGroup);
                writer.WriteStartElement(Resources.lblScaleTransform);
                writer.WriteAttributeString(Resources.lblScaleY, ScaleY.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteAttributeString(Resources.lblScaleX, ScaleX.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteEndElement();
                writer.WriteStartElement(Resources.lblSkewTransform);
                writer.WriteAttributeString(Resources.lblAngleY, SkewY.ToString(decimalFormatstring, System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteAttributeString(Resources.lblAngleX, SkewX.ToString(decimalFormatstring, System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteEndElement();
                writer.WriteStartElement(Resources.lblRotateTransform);
                writer.WriteAttributeString(Resources.lblAngle, Angle.ToString(decimalFormatstring, System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteEndElement();
                writer.WriteStartElement(Resources.lblTranslateTransform);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// A label whose Tag carries its rectangle as a string. The rectangle positions the label,
        /// and the alignments and transform describe how the text sits inside it.
        /// </summary>
        private sealed class TextElement : TransformBase
        {
            private AAXamlExporter m_father;
            private string m_content;
            private string m_tag;
            private string m_name;
            private bool m_visibility;
            private ArgbColor? m_foreGroundColor;
            private HorizontalAlignment m_horizontalAlignment;
            private VerticalAlignment m_verticalAlignment;
            private string m_fontWeightValue;
            private string m_fontFamilyValue;

            public TextElement(string name, string content, RectangleF size, bool isVisible, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment, AAXamlExporter father)
            {
                m_father = father;
                Content = content;
                Name = name;
                Visibility = isVisible;
                HorizontalAlignment = horizontalAlignment;
                VerticalAlignment = verticalAlignment;
                Tag = GalaxyUtils.RectangleFToString(size);
            }

            public string Content
            {
                get { return m_content; }
                private set { m_content = value; }
            }

            public string Tag
            {
                get { return m_tag; }
                private set { m_tag = value; }
            }

            public string Name
            {
                get { return m_name; }
                private set { m_name = value; }
            }

            public bool Visibility
            {
                get { return m_visibility; }
                private set { m_visibility = value; }
            }

            public ArgbColor? Foreground
            {
                get { return m_foreGroundColor; }
                set { m_foreGroundColor = value; }
            }

            public HorizontalAlignment HorizontalAlignment
            {
                get { return m_horizontalAlignment; }
                private set { m_horizontalAlignment = value; }
            }

            public VerticalAlignment VerticalAlignment
            {
                get { return m_verticalAlignment; }
                private set { m_verticalAlignment = value; }
            }

            public string FontWeight
            {
                get { return m_fontWeightValue; }
                set { m_fontWeightValue = value; }
            }

            public string FontFamily
            {
                get { return m_fontFamilyValue; }
                set { m_fontFamilyValue = value; }
            }

            /// <summary>
            /// Writes one label element. Name, Foreground, FontWeight and FontFamily appear only
            /// when set or non-blank. Foreground goes through ToHexColor, so the fixed-colour and
            /// background rules apply to labels too.
            /// </summary>
            public void WriteElement(System.Xml.XmlTextWriter xml_writer, AAXamlExporter containerExporter)
            {
                xml_writer.WriteStartElement(Resources.lblLabel);
                if (!string.IsNullOrWhiteSpace(Name))
                {
                    xml_writer.WriteAttributeString(Resources.lblName, Name);
                }

                xml_writer.WriteAttributeString(Resources.lblContent, Content);
                string strVisibility = Visibility ? Resources.lblVisible : Resources.lblCollapsed;
                xml_writer.WriteAttributeString(Resources.lblVisibility, strVisibility);
                xml_writer.WriteAttributeString(melretro.GBI.Common.Localization.Resources.lblTag, this.Tag);

                xml_writer.WriteAttributeString(Resources.lblHorizontalAlignment, HorizontalAlignment.ToString());
                xml_writer.WriteAttributeString(Resources.lblVerticalAlignment, VerticalAlignment.ToString());
                if (this.Foreground.HasValue)
                {
                    xml_writer.WriteAttributeString(Resources.lblForeground, PathElement.ToHexColor(m_father, this.Foreground.Value));
                }

                if (!string.IsNullOrWhiteSpace(FontWeight))
                {
                    xml_writer.WriteAttributeString(Resources.lblFontWeight, FontWeight);
                }

                if (!string.IsNullOrWhiteSpace(FontFamily))
                {
                    xml_writer.WriteAttributeString(Resources.lblFontFamily, FontFamily);
                }

                // Callers set only Angle, so a label at 30 degrees gets a transform and one at 0
                // does not.
                if (this.SkewX != 0 || this.SkewY != 0 || Angle != 0 || ScaleX != 1 || ScaleY != 1)
                {
                    this.WriteTransform(xml_writer, Resources.lblLabel);
                }

                xml_writer.WriteEndElement();
            }
        }

        #region Data Base Exporter

        /// <summary>
        /// An embedded reference to another exported document, optionally carrying attribute
        /// values.
        /// </summary>
        private sealed class ImageElement : TransformBase
        {
            private string m_symbol;
            private string m_tag;
            private List<GalaxyAttributeInfo> m_attributes;
            private string m_name;
            private HorizontalAlignment m_horizontalAlignment;
            private VerticalAlignment m_verticalAlignment;

            public ImageElement(string name, string symbol, RectangleF size, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment verticalAlignment = VerticalAlignment.Stretch)
            {
                Symbol = symbol;
                HorizontalAlignment = horizontalAlignment;
                VerticalAlignment = verticalAlignment;
                // An empty rectangle leaves Tag null, and WriteElement then omits it, as in the
                // layout files.
                if (!size.IsEmpty)
                {
                    Tag = GalaxyUtils.RectangleFToString(size);
                }
                else
                {
                    Tag = null;
                }
                Attributes = new List<GalaxyAttributeInfo>();
                Name = name;
            }

            public string Symbol
            {
                get { return m_symbol; }
                private set { m_symbol = value; }
            }

            public string Tag
            {
                get { return m_tag; }
                private set { m_tag = value; }
            }

            public List<GalaxyAttributeInfo> Attributes
            {
                get { return m_attributes; }
                private set { m_attributes = value; }
            }

            public string Name
            {
                get { return m_name; }
                private set { m_name = value; }
            }

            public HorizontalAlignment HorizontalAlignment
            {
                get { return m_horizontalAlignment; }
                private set { m_horizontalAlignment = value; }
            }

            public VerticalAlignment VerticalAlignment
            {
                get { return m_verticalAlignment; }
                private set { m_verticalAlignment = value; }
            }

            public void WriteElement(XmlTextWriter xml_writer)
            {
                xml_writer.WriteStartElement(Resources.lblEmbedded);
                if (!string.IsNullOrWhiteSpace(Name))
                {
                    xml_writer.WriteAttributeString(Resources.lblName, Name);
                }

                xml_writer.WriteAttributeString(Resources.lblAASymbol, Symbol);
                xml_writer.WriteAttributeString(Resources.lblHorizontalAlignment, HorizontalAlignment.ToString());
                xml_writer.WriteAttributeString(Resources.lblVerticalAlignment, VerticalAlignment.ToString());

                if (!string.IsNullOrWhiteSpace(Tag))
                {
                    xml_writer.WriteAttributeString(melretro.GBI.Common.Localization.Resources.lblTag, Tag);
                }
                // Just for encapsulated embedded data, filter on Angle and scale
                if (this.SkewX != 0 || this.SkewY != 0 || Angle != 0 || ScaleX != 1 || ScaleY != 1)
                {
                    this.WriteTransform(xml_writer, Resources.lblEmbedded);
                }

                // Attribute values are written only when there are any, each as a key, a value and
                // a context.
                if (Attributes.Count > 0)
                {
                    xml_writer.WriteStartElement(Resources.lblAttributes);
                    foreach (GalaxyAttributeInfo info in Attributes)
                    {
                        xml_writer.WriteStartElement(Resources.lblAttributeInfo);
                        xml_writer.WriteAttributeString(Resources.lblKey, info.Key);
                        xml_writer.WriteAttributeString(Resources.lblValue, info.Value);
                        xml_writer.WriteAttributeString(melretro.GBI.Common.Localization.Resources.lblContext, info.Context.ToString());
                        xml_writer.WriteEndElement();
                    }
                    xml_writer.WriteEndElement();
                }
                xml_writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one embedded reference for each tagged insert instead of drawing its geometry.
        /// BeginInsert records the instance key from the insert's extended data. Polylines and
        /// shapes mark whether anything was drawn. EndInsert writes the reference for the outermost
        /// tagged insert, while nested inserts drawn inside it only toggle m_isInBlock.
        /// </summary>
        private sealed class InstanceWireframeFactory : IWireframeGraphicsFactory2
        {
            private AAXamlExporter m_containerExporter;
            private XmlTextWriter xmlWriter;
            private bool m_isEmpty;
            private string m_XtendedData;
            private bool m_isInBlock;
            private IDictionary<string, DwgInstance> m_Instances;

            public InstanceWireframeFactory(AAXamlExporter exporter, XmlTextWriter writer)
            {
                this.xmlWriter = writer;
                this.m_containerExporter = exporter;
                // Keyed by the instance key, the value the reader tags each insert with (the binding
                // key differs from it once made compatible or renamed).
                this.m_Instances = this.m_containerExporter.m_dwgContent.Instances.ToDictionary(p => p.Key);
            }

            public void BeginInsert(DxfInsert dxfInsert)
            {
                // Reset on every insert, nested ones included. Later polylines or shapes decide
                // whether it is cleared.
                m_isEmpty = true;

                // A tagged insert records its key and leaves m_isInBlock unchanged. An untagged
                // insert seen while a key is held counts as nested.
                if (dxfInsert.ExtendedDataCollection.Count > 0 && dxfInsert.ExtendedDataCollection[dxfInsert.ExtendedDataCollection.Count - 1].AppId.Name == DxfAppId.Xdata)
                {
                    // The first value of the last xdata record is the DwgInstance key. An unknown
                    // key makes the dictionary lookup in EndInsert throw.
                    m_XtendedData = dxfInsert.ExtendedDataCollection[dxfInsert.ExtendedDataCollection.Count - 1].Values[0].ToString();
                    return;
                }

                m_isInBlock = m_XtendedData != null;
            }

            public void EndInsert()
            {
                // Acts only for the outermost insert that drew something and has a recorded key.
                // The insert's bounds are then measured under the current fit and viewport
                // transforms.
                if (!m_isInBlock && !m_isEmpty && m_XtendedData != null)
                {
                    DwgInstance dwgInstance = m_Instances[m_XtendedData];
                    DwgBlock block = dwgInstance.Template as DwgBlock;
                    DxfInsert dxfInsert = (dwgInstance.Tag as DxfInsert);

                    string drawingPath = "bnd-" + block.Bindings.GraphicRule.BindingKey;

                    // A reference is written only when the insert's pixel rectangle passes the
                    // same fit rules as other non-block entities.
                    if (!this.m_containerExporter.GetBorderSize(dxfInsert, false).IsEmpty)
                    {
                        ImageElement encapsulatedData = new ImageElement(dwgInstance.BindingKey, drawingPath, this.m_containerExporter.GetBorderSize(dxfInsert, false), block.Bindings.GraphicRule.GetHorizontalAlignment(), block.Bindings.GraphicRule.GetVerticalAlignment());

                        // Mirroring is kept as a sign and rotation is written in degrees: a scale
                        // of (-1, 2) and a rotation of π/2 give ScaleX -1, ScaleY 1 and Angle 90.
                        Vector3D sensformat = dxfInsert.ScaleFactor;
                        encapsulatedData.ScaleY = sensformat.Y < 0 ? -1 : 1;
                        encapsulatedData.ScaleX = sensformat.X < 0 ? -1 : 1;
                        encapsulatedData.Angle = dxfInsert.Rotation * (180 / System.Math.PI);

                        // An imported rule is added only when this insert carries an attribute
                        // with the rule's key. Its value comes from the rule's value definition
                        // evaluated on the instance.
                        foreach (IGalaxyAttributeRule rule in block.Bindings.AttributeRules.Values.Where(r => r.Imported))
                        {
                            DxfAttribute dxfAttribute = dxfInsert.Attributes.FirstOrDefault(attr => attr.TagString == rule.Key);
                            if (dxfAttribute != null)
                            {
                                encapsulatedData.Attributes.Add(new GalaxyAttributeInfo(rule.BindingKey, rule.ValueDefinition.GetString(dwgInstance), rule.Context));
                            }
                        }

                        // Custom rules are added for every instance, whatever attributes the
                        // insert has.
                        foreach (IGalaxyAttributeRule rule in block.Bindings.CustomAttributeRules)
                        {
                            encapsulatedData.Attributes.Add(new GalaxyAttributeInfo(rule.BindingKey, rule.ValueDefinition.GetString(dwgInstance), rule.Context));
                        }

                        encapsulatedData.WriteElement(xmlWriter);
                    }
                }

                // The key is dropped after the outermost non-empty insert. m_isInBlock is cleared
                // in every case so the next insert starts at the outer level.
                if (!m_isInBlock && !m_isEmpty)
                    m_XtendedData = null;

                m_isInBlock = false;
            }

            public void CreatePolyline(DxfEntity entity, Polyline4D polyline)
            {
                // Each polyline or shape overwrites the flag, so the last one drawn decides it.
                this.m_isEmpty = polyline.Count < 2;
            }

            public void CreateShape(DxfEntity entity, IShape4D path)
            {
                this.m_isEmpty = path.IsEmpty;
            }

            public void BeginGeometry(DxfEntity entity, WireframeContext drawContext, ArgbColor color, bool forText, bool fill, bool stroke, bool clippable)
            {
            }

            public void BeginEntity(DxfEntity entity, WireframeContext drawContext)
            {
            }

            public void CreateDot(DxfEntity entity, Vector4D p)
            {
                // No body, we just need block location we dont need to expand  all the drawings
            }

            public void CreateImage(DxfRasterImage rasterImage, Point2D p0, Point2D p1, Vector4D p, Vector4D p2, Vector4D p3, WireframeContext context)
            {
                // No body, we just need block location we dont need to expand all the drawings
            }

            public void CreateLine(DxfEntity entity, Vector4D p0, Vector4D p1)
            {
                // No body, we just need block location we dont need to expand all the drawings
            }

            public void CreateMText(DxfMText dxfMText)
            {
                // No body, we just need block location we dont need to expand all the drawings
            }

            public void CreateRay(DxfEntity entity, Segment4D ray)
            {
                // No body, we just need block location we dont need to expand all the drawings
            }

            public void CreateText(DxfText dxfText)
            {
                // No body, we just need block location we dont need to expand all the drawings
            }

            public void CreateXLine(DxfEntity entity, Vector4D? p, Segment4D seg)
            {
                // No body, we  just need block location we dont need to expand all the drawings
            }

            public void EndEntity()
            {
            }

            public void EndGeometry()
            {
            }

            public bool SupportsText => false;
        }

        #endregion
    }
}
