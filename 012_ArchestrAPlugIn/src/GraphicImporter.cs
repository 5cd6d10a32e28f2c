/*
 * Converts a XAML exchange file into graphic elements of a Galaxy symbol. ImportGraphic checks the
 * connection and the file, then ImportInternal loads the XAML as a fragment, selects the graphic
 * nodes with XPath and hands each node, by its lower-cased local name, to one Import method. Those
 * methods parse the node into a WPF object on the UI dispatcher, read its geometry, brushes and
 * transform, and add matching elements to the symbol container, registering created styles, colors
 * and elements in the symbol's UsedElements. Nodes are counted in batches with progress handlers
 * at batch boundaries, and a caller-supplied dictionary caches embedded-symbol configurations
 * across imports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using ElleLix.Visualization.GraphicLibrary;
using ElleLix.Visualization.WizardOptions;
using melretro.ArchestrAPlugIn;
using melretro.ArchestrAPlugIn.Localization;
using melretro.ArchestrAPlugIn.ViewModels;
using melretro.ArchestrAPlugIn.Views;
using melretro.GBI.Common;
using melretro.GBI.Common.Extensions;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using melretro.GBI.Common.Views;
using GalaSoft.MvvmLight.Threading;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;
using SizeF = System.Drawing.SizeF;

/// <summary>
/// Represents a graphic importer.
/// </summary>
internal sealed partial class GraphicImporter {
    /// <summary>
    /// The galaxy.
    /// </summary>
    Galaxy _Galaxy;

    /// <summary>
    /// The graphic being imported.
    /// </summary>
    IGalaxyGraphic _Graphic;

    /// <summary>
    /// The cached embedded configurations info.
    /// </summary>
    Dictionary<string, EmbeddedConfigurationInfo> _EmbeddedConfigurationInfos;

    /// <summary>
    /// The owner view.
    /// </summary>
    Window _OwnerView;

    /// <summary>
    /// The number of elements to add before the symbol is saved.
    /// </summary>
    int _NumberOfAElementsToAddBeforeSave = 1000;

    /// <summary>
    /// The number of points calculated per curve.
    /// </summary>
    int _NumberOfPointsPerCurve = 200;

    /// <summary>
    /// Initializes a new instance of the <see cref="GraphicImporter"/> class.
    /// </summary>
    /// <param name="numberOfAElementsToAddBeforeSave">
    /// The number of A elements to add before save.
    /// </param>
    public GraphicImporter(int numberOfAElementsToAddBeforeSave) {
        // The value becomes the batch size in ImportInternal: after that many processed nodes a
        // batch boundary is signalled, and the node count divided by it, rounded up, gives the
        // number of batches shown in the status text. It must be positive; with 1000 per batch and
        // 2500 nodes there are 3 batches.
        _NumberOfAElementsToAddBeforeSave = numberOfAElementsToAddBeforeSave;
    }

    /// <summary>
    /// Imports the specified graphic.
    /// </summary>
    /// <param name="graphic">
    /// The graphic.
    /// </param>
    /// <param name="galaxy">
    /// The galaxy.
    /// </param>
    /// <param name="embeddedConfigurationInfos">
    /// The embedded configuration infos cache.
    /// </param>
    /// <param name="cancellationToken">
    /// The cancellation token.
    /// </param>
    /// <param name="ownerView">
    /// The owner view.
    /// </param>
    public void ImportGraphic(IGalaxyGraphic graphic,
                              Galaxy galaxy,
                              Dictionary<string, EmbeddedConfigurationInfo> embeddedConfigurationInfos,
                              CancellationToken cancellationToken,
                              Window ownerView) {
        // The owner view is held only for the length of this call; ImportEmbeddedSymbol uses it as
        // the owner of its configuration dialog. Both references are stored before the checks
        // below, so they are set even when nothing is imported.
        _OwnerView = ownerView;
        _Galaxy = galaxy;
        // Nothing is imported unless the galaxy reports a connection, a graphic is given and it
        // names an exchange file.
        if (_Galaxy.Connected && (graphic != null) && !String.IsNullOrEmpty(graphic.ExchangeFilePath)) {
            // The caller's dictionary is stored by reference, so configurations confirmed for
            // embedded symbols during this import stay in it and are reused by later imports that
            // pass the same dictionary.
            _EmbeddedConfigurationInfos = embeddedConfigurationInfos;
            var importFile = new System.IO.FileInfo(graphic.ExchangeFilePath);

            // A file that does not exist is skipped without any error or log entry, so the call
            // just returns.
            if (importFile.Exists)
                this.ImportInternal(graphic, galaxy, cancellationToken);
        }

        // Only the per-call references are cleared here; _Galaxy and the configuration dictionary
        // stay set until the next import replaces them.
        _OwnerView = null;
        _Graphic = null;
    }

    /// <summary>
    /// Gets the symbol with rule name.
    /// </summary>
    /// <param name="rule">
    /// The rule.
    /// </param>
    /// <param name="counter">
    /// The counter.
    /// </param>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    string GetSymbolWithRuleName(IGalaxyGraphicRule rule, int counter) {
        // Symbol names are limited to 32 characters, so the part taken from the rule's AAGraphic
        // is cut to leave room for the whole suffix. With a 12-character suffix, for instance, at
        // most 20 characters of AAGraphic are kept, and a shorter AAGraphic is kept whole. The
        // suffix itself has to stay within 32 characters, because a negative length is not
        // accepted by Substring.
        const int MaxNameLength = 32;
        // The counter is formatted with a resource format string, so the suffix length depends on
        // that format and on the label; both are always kept in full.
        string fullSuffix = Resources.lbl_graphic + counter.ToString(Resources.fmtFourDigitNumber);
        string neutralName = rule.AAGraphic.Substring(0, Math.Min(rule.AAGraphic.Length, MaxNameLength - fullSuffix.Length));
        return neutralName + fullSuffix;
    }

    /// <summary>
    /// Imports the internal.
    /// </summary>
    /// <param name="graphic">
    /// The graphic.
    /// </param>
    /// <param name="galaxy">
    /// The galaxy.
    /// </param>
    /// <param name="cancellationToken">
    /// The cancellation token.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// Thrown when arguments are wrong.
    /// </exception>
    void ImportInternal(IGalaxyGraphic graphic, Galaxy galaxy, CancellationToken cancellationToken) {
        // The context bundles the nodes, the target symbol and the graphic so that the progress
        // object and the UI handlers can reach them; _Graphic is set here because
        // ImportEmbeddedSymbol reads the import options from it.
        var importContext = new ImportContext();
        importContext.graphic = graphic;
        importContext.importer = this;
        _Graphic = importContext.graphic;
        // The fresh NameTable is shared with the namespace manager built below from xml.NameTable,
        // so prefixes are resolved against the same name table the document uses.
        var xml = new System.Xml.XmlDocument(new System.Xml.NameTable());

        // Cancellation is checked before the file is read, again after loading, and again for each
        // node; a cancelled import leaves this method with OperationCanceledException.
        cancellationToken.ThrowIfCancellationRequested();
        System.Xml.XmlNamespaceManager nsmgr;
        System.Xml.XmlParserContext context;
        System.Xml.XmlReaderSettings settings;
        System.Xml.XmlReader reader;
        try {
            // MemoryChecker.CheckMemory is called with 30 here, before the file is loaded, and
            // again before every node, so its check runs at each of those points.
            MemoryChecker.CheckMemory(30);
            // A blank path raises ArgumentNullException, which the catch below logs together with
            // the path and then rethrows.
            if (string.IsNullOrWhiteSpace(importContext.graphic.ExchangeFilePath))
                throw new ArgumentNullException(Resources.msgSymbolFileIsInvalid);

            // The WPF XAML namespace is registered under a fixed prefix before parsing; the parser
            // context carries this manager, so prefixed names in the file resolve while it is read
            // as a fragment.
            nsmgr = new System.Xml.XmlNamespaceManager(xml.NameTable);
            nsmgr.AddNamespace(Resources.nsPrefixXmlSchemaWPF, Resources.nsXmlSchemaWPF);
            context = new System.Xml.XmlParserContext(null, nsmgr, null, System.Xml.XmlSpace.None, System.Text.Encoding.UTF8);
            // Fragment conformance lets the reader accept content that is not a single well-formed
            // document, such as several elements at root level.
            settings = new System.Xml.XmlReaderSettings() { ConformanceLevel = System.Xml.ConformanceLevel.Fragment };
            // The using block disposes the reader right after Load, so the file is closed before
            // any graphic work starts.
            using (reader = System.Xml.XmlReader.Create(importContext.graphic.ExchangeFilePath, settings, context))
                xml.Load(reader);

            // Add all namespace definitions in XAML to the nsmgr.
            if (xml.DocumentElement.Attributes[Resources.attrXmlns] != null) {
                string xmlNs = xml.DocumentElement.Attributes[Resources.attrXmlns].Value;

                nsmgr.AddNamespace(Resources.nsPrefixXmlSchemaDefault, xmlNs);    // In the (invisible) XAML, the graphic elements have an a graphic name defined in the namespace with no prefix.

                string defaultSearching = Resources.xpathToGraphicItemsWithDefaultNamespace;

                // There is an owner specified
                if (xml.DocumentElement.Attributes[Resources.attrXmlnsOwner] != null) {
                    // When the root also declares an owner namespace, it is registered under its
                    // own prefix and a further resource expression is appended to the search.
                    string ownerNamespacePrefix = Resources.nsInstanceOwnerKey;
                    nsmgr.AddNamespace(ownerNamespacePrefix, xml.DocumentElement.Attributes[Resources.attrXmlnsOwner].Value);

                    defaultSearching += Resources.xpathAdditionalForOwnerNamespace;
                }

                // Select only the graphic element
                importContext.nodes = xml.DocumentElement.SelectNodes(defaultSearching, nsmgr);
            } else
                importContext.nodes = xml.DocumentElement.SelectNodes(Resources.xpathToGraphicItems);
        } catch (Exception x) {
            // Cancellation is rethrown without being logged; any other failure is logged with the
            // file path first, and in both cases the caller receives the exception.
            if (!(x is OperationCanceledException))
                ErrorLogger.AddError(new ExceptionInfo(x, String.Format(Resources.lblLoadingImportFile, importContext.graphic.ExchangeFilePath), ErrorHandlingAction.PerformCustomOperation));

            throw x;
        }

        cancellationToken.ThrowIfCancellationRequested();
        // symbolInfo is reset here; nodes are only imported while it refers to a symbol, and the
        // final catch only saves when it is set.
        importContext.symbolInfo = null;
        try {
            // ImportProgress carries the context, folder path, page number and collected names to
            // the handlers that run on the UI dispatcher.
            var progress = new ImportProgress();
            progress.context = importContext;

            string symbolName;

            // Instance rules take the graphic name and template rules the template name; the same
            // context test tells GetObjectFolderPath which kind of name it receives.
            if (importContext.graphic.Bindings.GraphicRule.Context == GalaxyGraphicContext.GraphicInstances) {
                // A container for instances can be only an ArchestraObjectInfo object
                symbolName = importContext.graphic.Bindings.GraphicRule.AAGraphic;
            } else {
                // A container for templates can be an ArchestraObjectInfo with a template and an instance or a template only.
                symbolName = importContext.graphic.Bindings.GraphicRule.AATemplate;
            }

            progress.objectFolderPath = galaxy.GetObjectFolderPath(symbolName, importContext.graphic.Bindings.GraphicRule.Context == GalaxyGraphicContext.GraphicInstances);

            // numberOfElements starts at the node count and drops by one after each processed
            // node, so Count minus it is the zero-based index of the current node: the first node
            // gives 0, the fourth gives 3. ImportPath puts this index in its error text.
            int numberOfElements = importContext.nodes.Count;
            progress.pageNumber = 1;
            // Counts nodes in the current batch only; it is reset at each batch boundary and also
            // appears in error messages.
            int numberOfItemsInCurrentBatch = 0;

            // The batch count rounds up: 2500 nodes with 1000 per batch give 2.5 and so 3 batches,
            // and zero nodes give 0.
            int numberOfBatches = (int)Math.Ceiling((double)importContext.nodes.Count / (double)this._NumberOfAElementsToAddBeforeSave);

            // Dispatcher.Invoke waits until the handler has run on the UI thread, so each progress
            // step is complete before the import goes on.
            DispatcherHelper.UIDispatcher.Invoke(new Action(progress.OnStarted));

            if (numberOfBatches > 1)
                importContext.graphic.Bindings.GraphicRule.ChangeStatus(string.Format(Resources.lblCreatingGraphicElements, string.Format(ResourceStringDecoder.DecodeString(144686419), importContext.symbolInfo.GraphicName, string.Format(Resources.lblXofY, progress.pageNumber, numberOfBatches))));

            // The list of names starts empty for every import.
            progress.names = new List<string>();

            // Nodes are imported only when a target symbol is set; without one the completion
            // handlers below are skipped as well.
            if (importContext.symbolInfo != null) {
                foreach (XmlNode currentElement in importContext.nodes) {
                    numberOfItemsInCurrentBatch++;
                    cancellationToken.ThrowIfCancellationRequested();
                    MemoryChecker.CheckMemory(30);

                    try {
                        // The table maps each supported lower-cased local name to a case number.
                        // The node name is lower-cased before lookup, so the resource keys have to
                        // be lower case to match. The table is rebuilt for every node.
                        var availableImports = new Dictionary<string, int>(10)
                                                   {
                                                       { Resources.importKeyPath, 0 },
                                                       { Resources.importKeyRectangle, 1 },
                                                       { Resources.importKeyLabel, 2 },
                                                       { Resources.importKeyEllipse, 3 },
                                                       { Resources.importKeyPolygon, 4 },
                                                       { Resources.importKeyCanvas, 5 },
                                                       { Resources.importKeyPolyline, 6 },
                                                       { Resources.importTypeLine, 7 },
                                                       { Resources.importTypeEmbedded, 8 },
                                                       { Resources.importTypeImage, 9 },
                                                   };

                        int mode;
                        // Nodes whose names are not in the table are skipped without error, yet
                        // they still count toward the batch and toward the remaining-element
                        // counter.
                        if (availableImports.TryGetValue(currentElement.LocalName.ToLower(), out mode)) {
                            switch (mode) {
                                case 0:
                                    // Only ImportPath receives the node index and the token,
                                    // because path conversion can be long and checks cancellation
                                    // per figure and per segment.
                                    this.ImportPath(currentElement, importContext.symbolInfo, importContext.nodes.Count - numberOfElements, cancellationToken);
                                    break;
                                case 1:
                                    this.ImportRectangle(currentElement, importContext.symbolInfo);
                                    break;
                                case 2:
                                    this.ImportText(currentElement, importContext.symbolInfo);
                                    break;
                                case 3:
                                    this.ImportEllipse(currentElement, importContext.symbolInfo);
                                    break;
                                case 4:
                                    this.ImportPolygon(currentElement, importContext.symbolInfo);
                                    break;
                                case 5:
                                    this.ImportPlaceholder(currentElement, importContext.symbolInfo);
                                    break;
                                case 6:
                                    this.ImportPolyline(currentElement, importContext.symbolInfo);
                                    break;
                                case 7:
                                    this.ImportLine(currentElement, importContext.symbolInfo);
                                    break;
                                case 8:
                                    // Embedded symbols also need the graphic, whose bindings and
                                    // import options decide how instances and configurations are
                                    // handled.
                                    this.ImportEmbeddedSymbol(importContext.graphic, currentElement, importContext.symbolInfo);
                                    break;
                                case 9:
                                    this.ImportImage(currentElement, importContext.symbolInfo);
                                    break;
                            }
                        }
                    } catch (Exception x) {
                        // The node's name attribute, when present and non-empty, identifies the
                        // failing element in the log; otherwise its local name and its position
                        // within the current batch are used, so the third node of the second batch
                        // is reported as 3.
                        string name = currentElement.Attributes[Resources.attrs_GElemName] != null ? currentElement.Attributes[Resources.attrs_GElemName].Value : null;
                        string stepDescription = string.IsNullOrEmpty(name) ? String.Format(Resources.lblImportingGraphicElement, currentElement.LocalName.ToLower(), numberOfItemsInCurrentBatch) : String.Format(Resources.lblImportingNamedGraphicElement, name);
                        ErrorLogger.AddError(new ExceptionInfo(x, stepDescription, ErrorHandlingAction.PerformCustomOperation));
                        // After logging, the exception leaves the loop, so one failing element
                        // ends the whole import and the outer catch then saves the symbol.
                        throw x;
                    }

                    numberOfElements--;

                    // At a full batch the handlers run in a fixed order: batch full first, then
                    // the counter is reset and the page advanced before next batch, so the
                    // next-batch handler and the status text already see the new page. With 1000
                    // per batch this happens after nodes 1000, 2000 and so on.
                    if (numberOfItemsInCurrentBatch >= this._NumberOfAElementsToAddBeforeSave) {
                        DispatcherHelper.UIDispatcher.Invoke(new Action(progress.OnBatchFull));
                        numberOfItemsInCurrentBatch = 0;
                        progress.pageNumber++;
                        DispatcherHelper.UIDispatcher.Invoke(new Action(progress.OnNextBatch));
                        importContext.graphic.Bindings.GraphicRule.ChangeStatus(string.Format(Resources.lblCreatingGraphicElements, string.Format(ResourceStringDecoder.DecodeString(144686419), importContext.symbolInfo.GraphicName, string.Format(Resources.lblXofY, progress.pageNumber, numberOfBatches))));

                        // If a batch handler leaves the context without a symbol, the loop stops
                        // early and the completion steps below still run.
                        if (importContext.symbolInfo == null)
                            break;
                    }
                }

                // After the loop the completion runs in order: elements imported, then the saving
                // status, then the context's completion handler.
                DispatcherHelper.UIDispatcher.Invoke(new Action(progress.OnElementsImported));

                // The status names the rule's BindingKey, the same key GetSymbol uses to open
                // instance symbols.
                importContext.graphic.Bindings.GraphicRule.ChangeStatus(string.Format(Resources.msgSavingObject, Resources.lblSymbol, importContext.graphic.Bindings.GraphicRule.BindingKey));

                DispatcherHelper.UIDispatcher.Invoke(new Action(importContext.OnCompleted));
            }
        } catch (Exception x) {
            // On any failure, cancellation included, work already added to the symbol is saved
            // before the exception is passed on; this save calls the galaxy directly, so the
            // anchor-reset option of SaveSymbol is not applied.
            if (importContext.symbolInfo != null)
                _Galaxy.SaveSymbol(importContext.symbolInfo);

            throw x;
        }
    }

    /// <summary>
    /// Maps WPF opacity, where 1 is opaque and 0 invisible, to a transparency percentage from 0 to
    /// 100: 0.25 gives 75 and 1 gives 0. Values outside 0 to 1 are clamped, so 1.5 gives 0 and -0.5
    /// gives 100, and NaN gives 0.
    /// </summary>
    int GetTransparency(double opacity) {
        if (Double.IsNaN(opacity))
            return 0;

        return (int)Math.Max(0, Math.Min(100, (1.0 - opacity) * 100.0));
    }

    /// <summary>
    /// Imports the image.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    void ImportImage(System.Xml.XmlNode element, ArchestraSymbolInfo symbol) {
        // The state starts with a NaN position, an empty size, full visibility and no transform;
        // LoadImage runs on the UI thread, and whatever it leaves unset keeps these defaults.
        var state = new ImageImportState();
        state.node = element;
        state.importer = this;
        state.transform = null;
        state.visible = true;
        state.imagePath = string.Empty;
        state.position = new PointF(float.NaN, float.NaN);
        state.size = SizeF.Empty;
        state.transparency = 0;
        state.origin = new Point(0, 0);

        // The call is synchronous, so the state fields are final when the file check below runs.
        DispatcherHelper.UIDispatcher.Invoke(new Action(state.LoadImage));

        System.Drawing.Image bmp = null;

        // Check if this file actually exists.
        if (System.IO.File.Exists(state.imagePath)) {
            // Image.FromFile keeps the file open for the lifetime of the image, and the true
            // argument applies color management embedded in the file.
            bmp = System.Drawing.Image.FromFile(state.imagePath, true);

            if (bmp != null) {
                // A missing or non-positive size falls back to the image's pixel size; SizeF.Empty
                // is 0 by 0, so an unset size takes this branch.
                if (state.size.Width <= 0.0f || state.size.Height <= 0.0f)
                    state.size = new SizeF(bmp.Size.Width, bmp.Size.Height);
            }
        }

        if (bmp != null) {
            // The position is passed as found, so a NaN coordinate left by LoadImage reaches
            // AddImage unchanged.
            var img = symbol.SymbolContainer.AddImage(state.position.X, state.position.Y, state.size.Width, state.size.Height, bmp);

            this.AdjustTransforms(state.transform, state.origin, img);

            // A null brush with a transparent default yields a fill of type None, so the image
            // gets no background color, and line weight 0 removes the border.
            img.FillColor = this.CreateAaFillStyle(null, System.Drawing.Color.Transparent, symbol);
            img.LineWeight = 0;
            img.Transparency = state.transparency;
            img.ImageStyle = aaImageStyle.aaImageStyle_Original;
        }
    }

    /// <summary>
    /// Imports the line.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    void ImportLine(System.Xml.XmlNode element, ArchestraSymbolInfo symbol) {
        // Unlike the other imports, the transform origin here is a local fixed at 0,0 rather than
        // a value read from the node, and it is what AdjustTransforms receives.
        var state = new LineImportState();
        state.node = element;
        state.symbolInfo = symbol;
        state.importer = this;
        state.transform = null;
        state.points = new List<PointF>();
        state.visible = true;
        state.strokeStyle = null;
        state.position = new PointF(float.NaN, float.NaN);
        state.transparency = 0;
        Point origin = new Point(0, 0);

        DispatcherHelper.UIDispatcher.Invoke(new Action(state.LoadLine));

        // The line is built from the first two points, so a non-empty point list needs at least
        // two entries; the style and caps come from strokeStyle, which is dereferenced whenever
        // points exist.
        if (state.points.Count > 0) {
            var line = state.symbolInfo.SymbolContainer.AddLine(state.points[0], state.points[1]);
            line.LineStyle = this.CreateAaLineStyle(state.strokeStyle, state.symbolInfo);
            line.LineStyleData.SetLineEnds(state.strokeStyle.GetStartCap(), state.strokeStyle.GetEndCap());
            line.Transparency = state.transparency;
            line.Visible = state.visible;
            this.AdjustTransforms(state.transform, origin, line);

            // The explicit position is applied after the transforms, so a Canvas position wins
            // over the one derived from the points; a NaN coordinate keeps the derived value.
            if (!Single.IsNaN(state.position.X))
                line.X_Internal = state.position.X;

            if (!Single.IsNaN(state.position.Y))
                line.Y_Internal = state.position.Y;
        }
    }

    /// <summary>
    /// The get position of framework element.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <param name="includePaddingAsPosition">
    /// The include padding as position.
    /// </param>
    /// <returns>
    /// Returns the position.
    /// </returns>
    PointF GetPosition(FrameworkElement element, bool includePaddingAsPosition) {
        // Canvas.Left and Canvas.Top are NaN when not set. Each missing coordinate falls back to
        // the margin only when includePaddingAsPosition is true and otherwise stays NaN, so
        // callers can keep the geometry's own placement. For example, Left unset with a margin of
        // 8,4 gives x 8 with the flag and NaN without it.
        float x = Single.NaN, y = Single.NaN;

        double left = Canvas.GetLeft(element);
        double top = Canvas.GetTop(element);
        if (!Double.IsNaN(left))
            x = (float)left;
        else if (includePaddingAsPosition)
            x = (float)element.Margin.Left;

        if (!Double.IsNaN(top))
            y = (float)top;
        else if (includePaddingAsPosition)
            y = (float)element.Margin.Top;

        return new PointF(x, y);
    }

    /// <summary>
    /// Imports an element whose content is built by the placeholder state.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    void ImportPlaceholder(System.Xml.XmlNode element, ArchestraSymbolInfo symbol) {
        // The whole conversion of a canvas node runs in BuildElement on the UI thread; nothing is
        // added here on the calling thread.
        var state = new PlaceholderImportState();
        state.node = element;
        state.symbolInfo = symbol;
        state.importer = this;
        DispatcherHelper.UIDispatcher.Invoke(new Action(state.BuildElement));
    }

    /// <summary>
    /// Gets the font style of a text block.
    /// </summary>
    /// <param name="textBlock">
    /// The text block.
    /// </param>
    /// <returns>
    /// The <see cref="System.Drawing.FontStyle"/>.
    /// </returns>
    System.Drawing.FontStyle GetFontStyle(TextBlock textBlock) {
        // Builds a System.Drawing style from the WPF text settings. Only an exact Bold weight sets
        // Bold, so SemiBold or Black stay regular, and only FontStyles.Italic adds Italic. An
        // underline decoration and a strikethrough decoration each add their flag, so bold italic
        // underlined text gives Bold, Italic and Underline together.
        var fontStyle = textBlock.FontWeight == FontWeights.Bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
        if (textBlock.FontStyle == FontStyles.Italic)
            fontStyle |= System.Drawing.FontStyle.Italic;

        if (textBlock.TextDecorations != null) {
            if (textBlock.TextDecorations.Any(decoration => decoration.Location == TextDecorationLocation.Underline))
                fontStyle |= System.Drawing.FontStyle.Underline;
        }

        if (textBlock.TextDecorations != null) {
            if (textBlock.TextDecorations.Any(decoration => decoration.Location == TextDecorationLocation.Strikethrough))
                fontStyle |= System.Drawing.FontStyle.Strikeout;
        }

        return fontStyle;
    }

    /// <summary>
    /// Saves the symbol.
    /// </summary>
    /// <param name="graphic">
    /// The graphic.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    void SaveSymbol(IGalaxyGraphic graphic, ArchestraSymbolInfo symbol) {
        // The import option decides between resetting the absolute anchor to 0,0 before the save
        // and saving the symbol as it is.
        if (graphic.ImportOptions.ResetAboluteAnchor) {
            this.ResetAnchorAndSave(symbol);
            return;
        }

        _Galaxy.SaveSymbol(symbol);
    }

    /// <summary>
    /// Resets the absolute anchor of the symbol and saves it.
    /// </summary>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    void ResetAnchorAndSave(ArchestraSymbolInfo symbol) {
        // The anchor is changed before the save, so the reset is part of the stored symbol.
        symbol.SymbolContainer.AbsoluteAnchor = new PointF(0f, 0f);
        _Galaxy.SaveSymbol(symbol);
    }

    /// <summary>
    /// Registers the symbol, groups its elements and saves it.
    /// </summary>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    /// <param name="names">
    /// The collected element references.
    /// </param>
    void FinishSymbol(ArchestraSymbolInfo symbol, List<string> names) {
        // The container's reference is recorded first, then all elements are grouped without
        // moving the group, and the symbol is saved with its anchor at 0,0; the save comes last so
        // it includes the group.
        names.Add(symbol.SymbolContainer.VisualElementReference);
        this.GroupElements(symbol, false);
        this.ResetAnchorAndSave(symbol);
    }

    /// <summary>
    /// Groups all elements of the symbol.
    /// </summary>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    /// <param name="clampPosition">
    /// Whether the position of the group is clamped.
    /// </param>
    void GroupElements(ArchestraSymbolInfo symbol, bool clampPosition) {
        // Collects every element of the container except the container itself, which is skipped by
        // reference, and wraps them in one group added with index -1.
        var elements = new List<aaGraphicElement>();
        for (int i = 0; i < symbol.SymbolContainer.Count; i++) {
            aaGraphicElement item = symbol.SymbolContainer[i];
            if (!ReferenceEquals(item, symbol.SymbolContainer))
                elements.Add(item);
        }

        aaGroup group = symbol.SymbolContainer.AddGroup(elements, -1);
        if (clampPosition) {
            // Min(0, Max(0, v)) is 0 for any ordinary v, so clamping places the group at the
            // origin.
            group.X_Internal = Math.Min(0f, Math.Max(0f, group.X_Internal));
            group.Y_Internal = Math.Min(0f, Math.Max(0f, group.Y_Internal));
        }

        try {
            // The group takes the extension name when one is set, else the graphic name; a name
            // the group rejects is ignored and the group keeps its default name.
            group.Name = symbol.GraphicExtensionName == string.Empty ? symbol.GraphicName : symbol.GraphicExtensionName;
        } catch { }

        // Each grouped element that has animations is then passed, with its own name, to
        // AddElementsFromOtherContainer on the container.
        foreach (aaGraphicElement item in elements.Where(it => it.HasAnimations))
            symbol.SymbolContainer.AddElementsFromOtherContainer(item, item.Name);

        symbol.UsedElements.Add(group);
    }

    /// <summary>
    /// The import ellipse.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    void ImportEllipse(System.Xml.XmlNode element, ArchestraSymbolInfo symbol) {
        // All the work runs inside one UI dispatcher call, since the XAML is parsed into a WPF
        // Ellipse that has to be used on the thread that created it; the symbol is changed from
        // there as well.
        DispatcherHelper.UIDispatcher.Invoke(delegate {
                                                 Ellipse ellipseInfo = GalaxyUtils.LoadFromString<Ellipse>(element.OuterXml);

                                                 if (ellipseInfo != null) {
                                                     // NaN and negative sizes become 0, so an ellipse
                                                     // without an explicit size starts as 0 by 0.
                                                     SizeF size = new SizeF((double.IsNaN(ellipseInfo.Width) ? 0.0f : (float)System.Math.Max(0.0, ellipseInfo.Width)),
                                                                            (double.IsNaN(ellipseInfo.Height) ? 0.0f : (float)System.Math.Max(0.0, ellipseInfo.Height)));
                                                     PointF pos = this.GetPosition(ellipseInfo, true);
                                                     // A zero dimension is taken from the parent node's
                                                     // size, so an ellipse in a 100 by 40 parent with no
                                                     // size of its own becomes 100 by 40; a parent
                                                     // without a size leaves it at 0.
                                                     if (size.Width == 0.0f || size.Height == 0.0f && element.ParentNode != null) {
                                                         var parent = GalaxyUtils.LoadFromString(element.ParentNode.OuterXml);
                                                         if (parent != null) {
                                                             if (size.Width == 0.0f)
                                                                 size.Width = double.IsNaN(parent.Width) ? 0.0f : (float)parent.Width;

                                                             if (size.Height == 0.0f)
                                                                 size.Height = double.IsNaN(parent.Height) ? 0.0f : (float)parent.Height;
                                                         }
                                                     }

                                                     var ellipse = symbol.SymbolContainer.AddEllipse(pos.X, pos.Y, size.Width, size.Height);
                                                     // Opacity becomes transparency and the fill comes
                                                     // from the brush, with no fill when there is none;
                                                     // the outline uses the stroke only when the style
                                                     // reports a line, otherwise line weight 0 hides the
                                                     // border.
                                                     ellipse.Transparency = this.GetTransparency(ellipseInfo.Opacity);
                                                     ellipse.FillColor = this.CreateAaFillStyle(ellipseInfo.Fill, System.Drawing.Color.Transparent, symbol);

                                                     var lineStyle = this.createAaLineStyle(ellipseInfo, System.Drawing.Color.Transparent, symbol);
                                                     if (lineStyle.HasLine())
                                                         ellipse.LineStyle = this.CreateAaLineStyle(lineStyle, symbol);
                                                     else
                                                         ellipse.LineWeight = 0;

                                                     // Transforms are applied last so they act on the
                                                     // final size and position.
                                                     this.AdjustTransforms(ellipseInfo.RenderTransform, ellipseInfo.RenderTransformOrigin, ellipse);
                                                     symbol.UsedElements.Add(ellipse);
                                                 }
                                             });
    }

    /// <summary>
    /// The import text.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    void ImportText(System.Xml.XmlNode element, ArchestraSymbolInfo symbol) {
        // Parses the node as a WPF Label on the UI thread and adds a text element; when the
        // content encodes a galaxy attribute, the text shows the attribute key in upper case and
        // gets a value display animation bound to it.
        DispatcherHelper.UIDispatcher.Invoke(delegate {
                                                 Label textInfo = GalaxyUtils.LoadFromString<Label>(element.OuterXml);
                                                 if (textInfo != null) {
                                                     var attributeInfo = this.GetGalaxyAttributeInfo(textInfo.Content as string);

                                                     // A graphic-attribute reference creates a float
                                                     // custom property with an analog output expression,
                                                     // only once per key, because the container's custom
                                                     // properties are checked first.
                                                     if (attributeInfo != null && attributeInfo.Context == GalaxyAttributeContext.GraphicAttribute && !symbol.SymbolContainer.CustomProperties.Contains(attributeInfo.Key)) {
                                                         var newAttribute = new aaGraphicAttribute(symbol.SymbolContainer.GraphicAttributeMgr);
                                                         newAttribute.DataType = ElleLix.Visualization.GraphicLibraryPublic.aaDataType.aaDataType_Float;
                                                         newAttribute.Name = attributeInfo.Key;
                                                         newAttribute.Expression.ExpectedExpressionType = ElleLix.Visualization.GraphicLibraryPublic.aaExpressionType.aaExprAnalogOutput;
                                                         symbol.SymbolContainer.CustomProperties.Add(newAttribute);
                                                         newAttribute.Apply();
                                                         symbol.UsedElements.Add(newAttribute);
                                                     }

                                                     // Hidden or empty labels add no text, although a
                                                     // custom property created above stays in place.
                                                     if ((textInfo.HasContent) && (textInfo.Visibility == Visibility.Visible)) {
                                                         // Plain content is shown as its string; attribute
                                                         // content is replaced by the key in upper case, so a
                                                         // key Level is shown as LEVEL.
                                                         string content = (attributeInfo == null) ? textInfo.Content.ToString() : attributeInfo.Key.ToUpper();
                                                         PointF pos = this.GetPosition(textInfo, true);
                                                         // A NaN position becomes 0, and width and height
                                                         // start at 0 until they are set below from the Tag
                                                         // or from a measurement.
                                                         var text = symbol.SymbolContainer.AddText(float.IsNaN(pos.X) ? 0.0f : pos.X, float.IsNaN(pos.Y) ? 0.0f : pos.Y, 0.0f, 0.0f);
                                                         text.Transparency = this.GetTransparency(textInfo.Opacity);
                                                         text.Text = content;
                                                         // The horizontal and vertical alignment are combined
                                                         // into one of nine values; Stretch in either
                                                         // direction leaves the default top-left, so Right
                                                         // with Stretch still gives TopLeft.
                                                         var alignment = aaTextAlignment.aaTextAlignment_TopLeft;
                                                         switch (textInfo.HorizontalAlignment) {
                                                             case System.Windows.HorizontalAlignment.Left:
                                                                 switch (textInfo.VerticalAlignment) {
                                                                     case VerticalAlignment.Top:
                                                                         alignment = aaTextAlignment.aaTextAlignment_TopLeft;
                                                                         break;
                                                                     case VerticalAlignment.Center:
                                                                         alignment = aaTextAlignment.aaTextAlignment_MiddleLeft;
                                                                         break;
                                                                     case VerticalAlignment.Bottom:
                                                                         alignment = aaTextAlignment.aaTextAlignment_BottomLeft;
                                                                         break;
                                                                 }

                                                                 break;

                                                             case System.Windows.HorizontalAlignment.Center:
                                                                 switch (textInfo.VerticalAlignment) {
                                                                     case VerticalAlignment.Top:
                                                                         alignment = aaTextAlignment.aaTextAlignment_TopCenter;
                                                                         break;
                                                                     case VerticalAlignment.Center:
                                                                         alignment = aaTextAlignment.aaTextAlignment_MiddleCenter;
                                                                         break;
                                                                     case VerticalAlignment.Bottom:
                                                                         alignment = aaTextAlignment.aaTextAlignment_BottomCenter;
                                                                         break;
                                                                 }

                                                                 break;

                                                             case System.Windows.HorizontalAlignment.Right:
                                                                 switch (textInfo.VerticalAlignment) {
                                                                     case VerticalAlignment.Top:
                                                                         alignment = aaTextAlignment.aaTextAlignment_TopRight;
                                                                         break;
                                                                     case VerticalAlignment.Center:
                                                                         alignment = aaTextAlignment.aaTextAlignment_MiddleRight;
                                                                         break;
                                                                     case VerticalAlignment.Bottom:
                                                                         alignment = aaTextAlignment.aaTextAlignment_BottomRight;
                                                                         break;
                                                                 }

                                                                 break;
                                                         }

                                                         text.Alignment = alignment;
                                                         // Only bold is carried over from the label's font
                                                         // weight here.
                                                         var fontStyle = textInfo.FontWeight == FontWeights.Bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
                                                         System.Drawing.Font tinyFont;

                                                         // With a font family attribute on the node, a new
                                                         // font is built from it at the larger of the
                                                         // element's current size and the label's FontSize,
                                                         // so 8 and 12 give 12; without one the element's
                                                         // current font is kept and only the style changes.
                                                         if (element.Attributes[Resources.attrs_font_family2] != null)
                                                             tinyFont = new System.Drawing.Font(element.Attributes[Resources.attrs_font_family2].Value, System.Math.Max(text.Font.Size, (float)textInfo.FontSize), fontStyle);
                                                         else
                                                             tinyFont = new System.Drawing.Font(text.Font.Font, fontStyle);

                                                         text.Font = new aaFont(tinyFont);

                                                         // The Foreground attribute is read from the raw XML;
                                                         // a value ColorTranslator cannot parse leaves the
                                                         // text black.
                                                         if (element.Attributes["Foreground"] != null) {
                                                             var tinyColor = System.Drawing.Color.Black;
                                                             try {
                                                                 tinyColor = System.Drawing.ColorTranslator.FromHtml(element.Attributes["Foreground"].Value);
                                                             } catch {
                                                             }

                                                             // CreateAaColor turns the color's alpha into
                                                             // transparency, so a half-transparent foreground
                                                             // gives text about 50 percent transparent.
                                                             var color = new aaFillStyle(this.CreateAaColor(tinyColor, symbol));
                                                             text.TextColor = color;
                                                             symbol.UsedElements.Add(color);
                                                         }

                                                         // Check if position and size are stored in the Tag property.
                                                         var setSizeAndPosOnTextBox = false;
                                                         // A Tag string that GalaxyUtils.RectangleFFromString
                                                         // accepts fixes size and position. A missing or
                                                         // unreadable Tag gives RectangleF.Empty, and so does
                                                         // a rectangle of all zeros, which is therefore
                                                         // treated as absent.
                                                         var sizeAndPosition = this.TryFindSizeAndPosition(textInfo.Tag as string);
                                                         setSizeAndPosOnTextBox = sizeAndPosition != RectangleF.Empty;

                                                         // The size and position is not set.
                                                         if (!setSizeAndPosOnTextBox) {
                                                             // Calculate the size based on the text.
                                                             var tinyBmp = new System.Drawing.Bitmap(500, 500);
                                                             // Without a stored rectangle the size is the
                                                             // measured string in the final font; the scratch 500
                                                             // by 500 bitmap only provides a Graphics to measure
                                                             // with and does not limit the result.
                                                             var tinyGraphics = System.Drawing.Graphics.FromImage(tinyBmp);
                                                             var tinySize = tinyGraphics.MeasureString(text.Text, tinyFont);
                                                             text.Width_Internal = tinySize.Width;
                                                             text.Height_Internal = tinySize.Height;
                                                         } else {
                                                             text.Width_Internal = sizeAndPosition.Width;
                                                             text.Height_Internal = sizeAndPosition.Height;
                                                             text.X_Internal = sizeAndPosition.X;
                                                             text.Y_Internal = sizeAndPosition.Y;

                                                             setSizeAndPosOnTextBox = true;
                                                         }

                                                         // A name the element rejects is ignored, so one
                                                         // unusable name does not stop the import.
                                                         if (!String.IsNullOrWhiteSpace(textInfo.Name)) {
                                                             try {
                                                                 text.Name = textInfo.Name;
                                                             } catch {
                                                             }
                                                         }

                                                         // If there is an attribute, then the animation also needs to be set.
                                                         if (attributeInfo != null) {
                                                             // The value display shows analog data; its
                                                             // expression is the key itself for graphic
                                                             // attributes, or the key behind a resource prefix
                                                             // for the other contexts.
                                                             var animation = (ElleLix.Visualization.GraphicLibrary.aaValueDisplayAnimation)text.AddAnimation(
                                                                 ElleLix.Visualization.GraphicLibrary.aaAnimationType.aaAnimation_ValueDisplay,
                                                                 true);

                                                             animation.AnimationDataType = aaAnimationDataType.aaAnimDataType_AnalogData;
                                                             var expression = animation.Expressions.First();
                                                             expression.ExpressionString = attributeInfo.Context == GalaxyAttributeContext.GraphicAttribute ?
                                                                     attributeInfo.Key : Resources.modPrefixCustomProperty + attributeInfo.Key;
                                                             expression.Apply();
                                                             symbol.UsedElements.Add(animation);
                                                             symbol.UsedElements.Add(expression);
                                                         }

                                                         // Transforms are applied after size, position and
                                                         // animation are set.
                                                         this.AdjustTransforms(textInfo.RenderTransform, textInfo.RenderTransformOrigin, text);
                                                         symbol.UsedElements.Add(text);
                                                     }
                                                 }
                                             });
    }

    /// <summary>
    /// The import rectangle.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    void ImportRectangle(System.Xml.XmlNode element, ArchestraSymbolInfo symbol) {
        // Follows the same steps as ImportEllipse, except that a position still NaN is replaced by
        // 0 before the rectangle is added.
        DispatcherHelper.UIDispatcher.Invoke(delegate {
                                                 Rectangle rect = GalaxyUtils.LoadFromString<Rectangle>(element.OuterXml);
                                                 if (rect != null) {
                                                     SizeF size = new SizeF((double.IsNaN(rect.Width) ? 0.0f : (float)System.Math.Max(0.0, rect.Width)),
                                                                            (double.IsNaN(rect.Height) ? 0.0f : (float)System.Math.Max(0.0, rect.Height)));
                                                     PointF pos = this.GetPosition(rect, true);
                                                     // A zero dimension falls back to the parent node's
                                                     // size, as in ImportEllipse.
                                                     if (size.Width == 0.0f || size.Height == 0.0f && element.ParentNode != null) {
                                                         var parent = GalaxyUtils.LoadFromString(element.ParentNode.OuterXml);
                                                         if (parent != null) {
                                                             if (size.Width == 0.0f)
                                                                 size.Width = double.IsNaN(parent.Width) ? 0.0f : (float)parent.Width;

                                                             if (size.Height == 0.0f)
                                                                 size.Height = double.IsNaN(parent.Height) ? 0.0f : (float)parent.Height;
                                                         }
                                                     }

                                                     var realRect = symbol.SymbolContainer.AddRectangle(float.IsNaN(pos.X) ? 0.0f : pos.X, float.IsNaN(pos.Y) ? 0.0f : pos.Y, size.Width, size.Height);
                                                     realRect.FillColor = this.CreateAaFillStyle(rect.Fill, System.Drawing.Color.Transparent, symbol);

                                                     // The stroke style is built with a transparent
                                                     // default, so a rectangle whose stroke brush is
                                                     // neither solid nor gradient gets a style without
                                                     // fill, and line weight 0 when the style reports no
                                                     // line.
                                                     var lineStyle = this.createAaLineStyle(rect, System.Drawing.Color.Transparent, symbol);
                                                     if (lineStyle.HasLine())
                                                         realRect.LineStyle = this.CreateAaLineStyle(lineStyle, symbol);
                                                     else
                                                         realRect.LineWeight = 0;

                                                     realRect.Transparency = this.GetTransparency(rect.Opacity);
                                                     this.AdjustTransforms(rect.RenderTransform, rect.RenderTransformOrigin, realRect);
                                                     symbol.UsedElements.Add(realRect);
                                                 }
                                             });
    }

    /// <summary>
    /// Converts a path geometry into polyline groups.
    /// </summary>
    /// <param name="geometry">
    /// The geometry.
    /// </param>
    /// <returns>
    /// The <see cref="PolylineGroupList"/>.
    /// </returns>
    PolylineGroupList ConvertPathGeometry(PathGeometry geometry) {
        // Turns a WPF path geometry into a list of figures, each keeping its start point, closed
        // flag and segments as point lists tagged with a kind. Cubic segments store both control
        // points and the end point, quadratic ones the control and end point, poly segments all
        // their points in order, and an arc only its end point with its shape data.
        var result = new PolylineGroupList();
        foreach (PathFigure figure in geometry.Figures) {
            var figureInfo = new PolylineGroup(figure.StartPoint, figure.IsClosed);
            foreach (PathSegment segment in figure.Segments) {
                var segmentInfo = new Polyline2(this.GetElementKind(segment));
                // Segments of unknown kind are dropped, so the next kept segment continues from
                // the previous pen position.
                if (segmentInfo.GetKind() != ElementKind.Unknown) {
                    if (segment is LineSegment) {
                        segmentInfo.Add((segment as LineSegment).Point);
                    } else if (segment is BezierSegment) {
                        var bezier = segment as BezierSegment;
                        segmentInfo.Add(bezier.Point1);
                        segmentInfo.Add(bezier.Point2);
                        segmentInfo.Add(bezier.Point3);
                    } else if (segment is QuadraticBezierSegment) {
                        var quadraticBezier = segment as QuadraticBezierSegment;
                        segmentInfo.Add(quadraticBezier.Point1);
                        segmentInfo.Add(quadraticBezier.Point2);
                    } else if (segment is PolyLineSegment) {
                        foreach (Point point in (segment as PolyLineSegment).Points)
                            segmentInfo.Add(point);
                    } else if (segment is PolyBezierSegment) {
                        foreach (Point point in (segment as PolyBezierSegment).Points)
                            segmentInfo.Add(point);
                    } else if (segment is PolyQuadraticBezierSegment) {
                        foreach (Point point in (segment as PolyQuadraticBezierSegment).Points)
                            segmentInfo.Add(point);
                    } else if (segment is ArcSegment) {
                        var arc = segment as ArcSegment;
                        // Arc parameters do not fit a plain point list, so an arc is stored as a
                        // SymbolLayoutOptions holding size, counterclockwise flag, large-arc flag
                        // and rotation, with the end point as its only point.
                        segmentInfo = new SymbolLayoutOptions(arc.Size, arc.SweepDirection == SweepDirection.Counterclockwise, arc.IsLargeArc, arc.RotationAngle);
                        segmentInfo.Add(arc.Point);
                    }

                    figureInfo.Add(segmentInfo);
                }
            }

            // A figure is kept even when all its segments were dropped, so its start point still
            // takes part in the outline built by ImportPath.
            result.Add(figureInfo);
        }

        return result;
    }

    /// <summary>
    /// Gets the kind of a path segment.
    /// </summary>
    /// <param name="segment">
    /// The segment.
    /// </param>
    /// <returns>
    /// The <see cref="ElementKind"/>.
    /// </returns>
    ElementKind GetElementKind(PathSegment segment) {
        // Checks the segment type in a fixed order and returns Unknown for any other type, which
        // ConvertPathGeometry then skips.
        if (segment is LineSegment)
            return ElementKind.Line;

        if (segment is BezierSegment)
            return ElementKind.Bezier;

        if (segment is QuadraticBezierSegment)
            return ElementKind.QuadraticBezier;

        if (segment is PolyBezierSegment)
            return ElementKind.PolyBezier;

        if (segment is PolyQuadraticBezierSegment)
            return ElementKind.PolyQuadraticBezier;

        if (segment is PolyLineSegment)
            return ElementKind.PolyLine;

        if (segment is ArcSegment)
            return ElementKind.Arc;

        return ElementKind.Unknown;
    }

    /// <summary>
    /// The import polygon.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    void ImportPolygon(System.Xml.XmlNode element, ArchestraSymbolInfo symbol) {
        // The dispatcher callback fills these locals and they are used after it returns, so the
        // WPF polygon is only touched on the UI thread while the symbol element is built on the
        // calling thread.
        Transform transform = null;
        List<PointF> tinyPoints = new List<PointF>();
        bool visibility = true;
        aaFillStyle fillStyle = null;
        ShapeStyle lineStyle = null;
        PointF pos = new PointF(float.NaN, float.NaN);
        int transparency = 0;
        Point origin = new Point(0, 0);

        DispatcherHelper.UIDispatcher.Invoke(delegate {
                                                 Polygon polygon = GalaxyUtils.LoadFromString<Polygon>(element.OuterXml);
                                                 if (polygon != null) {
                                                     transform = polygon.RenderTransform;
                                                     origin = polygon.RenderTransformOrigin;
                                                     // Points keep their own coordinates, converted one
                                                     // by one to PointF; the position is read without
                                                     // margin fallback, so an unset Canvas position stays
                                                     // NaN and the points decide the placement.
                                                     tinyPoints = new List<PointF>(polygon.Points.Select(this.ConvertPoint));
                                                     visibility = polygon.Visibility == Visibility.Visible;
                                                     transparency = this.GetTransparency(polygon.Opacity);
                                                     fillStyle = this.CreateAaFillStyle(polygon.Fill, System.Drawing.Color.Transparent, symbol);
                                                     lineStyle = this.createAaLineStyle(polygon, System.Drawing.Color.Transparent, symbol);
                                                     pos = this.GetPosition(polygon, false);
                                                 }
                                             });

        // An empty point list, which includes a node that failed to parse, adds nothing; lineStyle
        // is only null in that case, so the block below can dereference it.
        if (tinyPoints.Count > 0) {
            var polygon = symbol.SymbolContainer.AddPolygon(tinyPoints.ToArray());
            polygon.Transparency = transparency;
            polygon.FillStyle = fillStyle;
            if (lineStyle.HasLine()) {
                polygon.LineStyle = this.CreateAaLineStyle(lineStyle, symbol);
            } else {
                polygon.LineWeight = 0;
            }

            // Here the explicit position is applied before the transforms, whereas ImportLine and
            // ImportPolyline apply it after them.
            if (!Single.IsNaN(pos.X))
                polygon.X_Internal = pos.X;

            if (!Single.IsNaN(pos.Y))
                polygon.Y_Internal = pos.Y;

            polygon.Visible = visibility;
            this.AdjustTransforms(transform, origin, polygon);
        }
    }

    /// <summary>
    /// Creates a new <see cref="aaLineStyle"/> object.
    /// </summary>
    /// <param name="lineStyle">
    /// The line style info.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    /// <returns>
    /// The <see cref="aaLineStyle"/>.
    /// </returns>
    aaLineStyle CreateAaLineStyle(ShapeStyle lineStyle, ArchestraSymbolInfo symbol) {
        // Builds the library line style from the fill, weight and pattern of the shape style and
        // registers it in UsedElements; every call creates a new object, so ImportPath creates one
        // per visible part.
        var aaLine = new aaLineStyle(lineStyle.GetLineFill(), lineStyle.GetLineWeight(), lineStyle.GetLinePattern());
        symbol.UsedElements.Add(aaLine);

        return aaLine;
    }

    /// <summary>
    /// Imports a polyline.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    void ImportPolyline(System.Xml.XmlNode element, ArchestraSymbolInfo symbol) {
        // Uses the same capture pattern as ImportPolygon: the polyline is read on the UI thread
        // and the symbol element is built afterwards from the locals.
        Transform transform = null;
        List<PointF> tinyPoints = new List<PointF>();
        bool visibility = true;
        ShapeStyle lineStyle = null;
        PointF pos = new PointF(float.NaN, float.NaN);
        int transparency = 0;
        Point origin = new Point(0, 0);

        DispatcherHelper.UIDispatcher.Invoke(delegate {
                                                 Polyline polyLine = GalaxyUtils.LoadFromString<Polyline>(element.OuterXml);
                                                 if (polyLine != null) {
                                                     transparency = this.GetTransparency(polyLine.Opacity);
                                                     transform = polyLine.RenderTransform;
                                                     origin = polyLine.RenderTransformOrigin;
                                                     tinyPoints = new List<PointF>(polyLine.Points.Select(this.ConvertPoint));
                                                     visibility = polyLine.Visibility == Visibility.Visible;
                                                     lineStyle = this.createAaLineStyle(polyLine, System.Drawing.Color.Transparent, symbol);
                                                     pos = this.GetPosition(polyLine, false);
                                                 }
                                             });

        if (tinyPoints.Count > 0) {
            var polyLine = symbol.SymbolContainer.AddPolyLine(tinyPoints.ToArray());
            polyLine.Transparency = transparency;
            // A polyline always gets the stroke's line style and caps, even when the style reports
            // no line, unlike polygons and paths, which fall back to line weight 0.
            polyLine.LineStyle = this.CreateAaLineStyle(lineStyle, symbol);
            polyLine.LineStyleData.SetLineEnds(lineStyle.GetStartCap(), lineStyle.GetEndCap());
            polyLine.Visible = visibility;
            this.AdjustTransforms(transform, origin, polyLine);

            // The position is applied after the transforms, so an explicit Canvas position wins;
            // NaN keeps the position the points give.
            if (!Single.IsNaN(pos.X))
                polyLine.X_Internal = pos.X;

            if (!Single.IsNaN(pos.Y))
                polyLine.Y_Internal = pos.Y;
        }
    }

    /// <summary>
    /// The convert stroke line cap to A line cap type.
    /// </summary>
    /// <param name="strokeLineCap">
    /// The stroke line cap.
    /// </param>
    /// <returns>
    /// The <see cref="aaLineCapType"/>.
    /// </returns>
    aaLineCapType ConvertStrokeLineCapToALineCapType(PenLineCap strokeLineCap) {
        // Maps each WPF cap to the library cap of the same name; any other value falls back to
        // flat.
        switch (strokeLineCap) {
            case PenLineCap.Flat:
                return aaLineCapType.aaLineCap_Flat;

            case PenLineCap.Round:
                return aaLineCapType.aaLineCap_Round;

            case PenLineCap.Square:
                return aaLineCapType.aaLineCap_Square;

            case PenLineCap.Triangle:
                return aaLineCapType.aaLineCap_Triangle;
        }

        return aaLineCapType.aaLineCap_Flat;
    }

    /// <summary>
    /// The create line info relying on stroke.
    /// </summary>
    /// <param name="shape">
    /// The shape.
    /// </param>
    /// <param name="defaultFilling">
    /// The default filling.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    /// <returns>
    /// The <see cref="ShapeStyle"/>.
    /// </returns>
    ShapeStyle createAaLineStyle(Shape shape, System.Drawing.Color defaultFilling, ArchestraSymbolInfo symbol) {
        // The stroke brush becomes the line fill, with the given default when the brush is neither
        // solid nor gradient. Thickness is raised to at least 1 and then truncated, so 0.5 gives 1
        // and 2.7 gives 2. Caps and the dash array are converted by the helpers.
        return new ShapeStyle(this.CreateAaFillStyle(shape.Stroke, defaultFilling, symbol),
                              this.ConvertStrokeLineCapToALineCapType(shape.StrokeStartLineCap),
                              this.ConvertStrokeLineCapToALineCapType(shape.StrokeEndLineCap),
                              (int)System.Math.Max(shape.StrokeThickness, 1.0),
                              this.ConvertDoubleCollectionToALinePattern(shape.StrokeDashArray));
    }

    /// <summary>
    /// The convert double collection to A line pattern.
    /// </summary>
    /// <param name="strokeDashArray">
    /// The stroke dash array.
    /// </param>
    /// <returns>
    /// The <see cref="aaLinePattern"/>.
    /// </returns>
    aaLinePattern ConvertDoubleCollectionToALinePattern(DoubleCollection strokeDashArray) {
        // Chooses a pattern from the dash array: empty gives solid, and an odd count is padded by
        // repeating the last value, so [3] becomes [3,3]. One dash-gap pair maps by dash length,
        // under 2 to dot, under 5 to dash, otherwise long dash; two pairs give dash-dot and three
        // or more dash-dot-dot, so [4,2,1,2] gives dash-dot.
        if (strokeDashArray.Count == 0)
            return aaLinePattern.aaLinePattern_Solid;

        // The padding is added to the collection passed in, which createAaLineStyle takes straight
        // from the shape's StrokeDashArray.
        if (strokeDashArray.Count % 2 != 0)
            strokeDashArray.Add(strokeDashArray.Last());

        var count = strokeDashArray.Count / 2;

        if (count == 1) {
            var value = strokeDashArray.First();
            if (value < 2.0)
                return aaLinePattern.aaLinePattern_Dot;

            if (value < 5.0)
                return aaLinePattern.aaLinePattern_Dash;

            return aaLinePattern.aaLinePattern_LongDash;
        }

        if (count < 3)
            return aaLinePattern.aaLinePattern_DashDot;

        return aaLinePattern.aaLinePattern_DashDotDot;
    }

    /// <summary>
    /// Imports a path.
    /// </summary>
    /// <param name="element">
    /// The path element.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    /// <param name="elementNumber">
    /// The number of the element.
    /// </param>
    /// <param name="cancellationToken">
    /// The cancellation token.
    /// </param>
    void ImportPath(System.Xml.XmlNode element, ArchestraSymbolInfo symbol, int elementNumber, CancellationToken cancellationToken) {
        // Converts one Path node into symbol elements. The geometry is sampled into lines and
        // polylines, and when the stroke has a line each piece is added twice: once to group, the
        // hidden outline later turned into a filled path with zero line weight, and once to
        // closingGroupList for the visible stroke. Gaps between figures are bridged in the outline
        // so the fill area forms one chain.
        System.Windows.Media.Geometry geometry = null;
        bool visibility = true;
        PolylineGroupList pathInfo = null;
        aaFillStyle fillStyle = null;
        ShapeStyle lineStyle = null;
        SizeF size = SizeF.Empty;
        string tag = string.Empty;
        Transform transform = null;
        Point origin = new Point(0, 0);
        int transparency = 0;
        PointF pos = new PointF(float.NaN, float.NaN);

        // All WPF objects are read inside one UI-thread callback and their results kept in locals;
        // pathInfo stays null when the node cannot be parsed or has no Data, which ends the import
        // of this node.
        DispatcherHelper.UIDispatcher.Invoke(delegate {
                                                 System.Windows.Shapes.Path path = GalaxyUtils.LoadFromString<System.Windows.Shapes.Path>(element.OuterXml);

                                                 if (path != null) {
                                                     size.Width = (double.IsNaN(path.Width) ? 0.0f : (float)path.Width);
                                                     size.Height = (double.IsNaN(path.Height) ? 0.0f : (float)path.Height);
                                                     transparency = this.GetTransparency(path.Opacity);
                                                     // The WPF element name becomes the name of the
                                                     // resulting element at the end.
                                                     tag = path.Name;
                                                     transform = path.RenderTransform;
                                                     origin = path.RenderTransformOrigin;
                                                     geometry = path.Data;
                                                     if (path.Data != null) {
                                                         // CreateFromGeometry turns any geometry, such as an
                                                         // ellipse, a rectangle or path markup, into figures
                                                         // and segments that ConvertPathGeometry can read.
                                                         pathInfo = this.ConvertPathGeometry(PathGeometry.CreateFromGeometry(path.Data));
                                                     }

                                                     visibility = path.Visibility == Visibility.Visible;
                                                     fillStyle = this.CreateAaFillStyle(path.Fill, System.Drawing.Color.Transparent, symbol);
                                                     lineStyle = this.createAaLineStyle(path, System.Drawing.Color.Transparent, symbol);
                                                     // Read without margin fallback, so an unset Canvas
                                                     // position stays NaN and the geometry's own
                                                     // coordinates decide the placement.
                                                     pos = this.GetPosition(path, false);
                                                 }
                                             });

        if (pathInfo == null)
            return;

        // A path that pathInfo reports as too complex is logged as an error naming the node's
        // zero-based index and skipped; the import goes on with the next node.
        if (pathInfo.IsTooComplex()) {
            ErrorLogger.AddError(new ExceptionInfo(new Exception(Resources.msgErrorHugePath), string.Format(Resources.lblImportingGraphicElement, element.LocalName.ToLower(), elementNumber), ErrorHandlingAction.PerformCustomOperation));

            return;
        }

        // Collects the visible stroke parts: one closing path per closed figure, or the separate
        // pieces of open figures.
        var groupList = new List<aaGraphicElement>();

        Point lastPoint;
        // The pen position starts at the first figure's start and is carried through all figures,
        // so each piece begins where the previous one ended; an empty path starts at 0,0.
        if (pathInfo.Count > 0)
            lastPoint = pathInfo[0].GetStartPoint();
        else
            lastPoint = new System.Windows.Point();

        aaLine aaLine;
        aaPolyLine polyLine;

        // The hidden outline pieces that later form the filled path.
        List<aaGraphicElement> group = new List<aaGraphicElement>();

        foreach (PolylineGroup figureInfo in pathInfo) {
            // This for-loop goes through all (closing) figures in a path.
            cancellationToken.ThrowIfCancellationRequested();
            // Visible copies of this figure's pieces, filled only when the stroke has a line.
            var closingGroupList = new List<aaGraphicElement>();

            // Register the count of step lines in the path at this stage.
            int step = group.Count;

            // If the figureInfo starts at a position other than where the previous ended, then add a horizontal line.
            if (figureInfo.GetStartPoint() != lastPoint) {
                aaLine = symbol.SymbolContainer.AddHVLine(this.ConvertPoint(lastPoint), this.ConvertPoint(figureInfo.GetStartPoint()));
                group.Add(aaLine);
                lastPoint = figureInfo.GetStartPoint();
            }

            foreach (Polyline2 info in figureInfo) {
                // This for-loop goes through all lines (with curves) in a figure.
                cancellationToken.ThrowIfCancellationRequested();

                if (info.GetKind() == ElementKind.Line) {
                    // Draws the line to the specified position.
                    if (info.Count > 0) {
                        Point destination = info[0];

                        // Check if the line needs to be pure horizontal or vertical instead of diagonal.
                        if (destination.X == lastPoint.X || info[0].Y == lastPoint.Y) {
                            if (lineStyle.HasLine()) {
                                aaLine = symbol.SymbolContainer.AddHVLine(this.ConvertPoint(lastPoint), this.ConvertPoint(info[0]));
                                closingGroupList.Add(aaLine);
                            }

                            aaLine = symbol.SymbolContainer.AddHVLine(this.ConvertPoint(lastPoint), this.ConvertPoint(info[0]));
                            group.Add(aaLine);
                        } else {
                            if (lineStyle.HasLine()) {
                                aaLine = symbol.SymbolContainer.AddLine(this.ConvertPoint(lastPoint), this.ConvertPoint(info[0]));
                                closingGroupList.Add(aaLine);
                            }

                            aaLine = symbol.SymbolContainer.AddLine(this.ConvertPoint(lastPoint), this.ConvertPoint(info[0]));
                            group.Add(aaLine);
                        }

                        lastPoint = info[0];
                    }
                } else if (info.GetKind() == ElementKind.Bezier) {
                    // Draws a curve to the specified position with two set points.
                    List<PointF> points = new List<PointF>();
                    // The cubic curve runs from the pen through both control points to the end
                    // point; it is sampled by GetBeziersPoints into one polyline and the pen moves
                    // to the end point.
                    points.Add(this.ConvertPoint(lastPoint));
                    points.Add(this.ConvertPoint(info[0]));
                    points.Add(this.ConvertPoint(info[1]));
                    points.Add(this.ConvertPoint(info[2]));

                    PointF[] bPoints = this.GetBeziersPoints(points).ToArray();
                    if (lineStyle.HasLine()) {
                        polyLine = symbol.SymbolContainer.AddPolyLine(bPoints);
                        closingGroupList.Add(polyLine);
                    }

                    polyLine = symbol.SymbolContainer.AddPolyLine(bPoints);
                    group.Add(polyLine);

                    lastPoint = info[2];
                } else if (info.GetKind() == ElementKind.PolyLine) {
                    // Draws n number of successive straight lines.
                    PointF[] pList = new PointF[info.Count + 1];
                    // The pen position is prepended so the polyline starts where the previous
                    // piece ended; three points give an array of four entries.
                    pList[0] = this.ConvertPoint(lastPoint);
                    for (int j = 0; j < info.Count; j++)
                        pList[j + 1] = this.ConvertPoint(info[j]);

                    if (lineStyle.HasLine()) {
                        polyLine = symbol.SymbolContainer.AddPolyLine(pList);
                        closingGroupList.Add(polyLine);
                    }

                    polyLine = symbol.SymbolContainer.AddPolyLine(pList);
                    group.Add(polyLine);

                    lastPoint = info[info.Count - 1];
                } else if (info.GetKind() == ElementKind.PolyBezier) {
                    // Draws n number of successive curves (count should be multiplication of 3) with three set points per curve.
                    PointF[] curvePoints;

                    // Points come in triples of two controls and an end point; windows of four
                    // entries start at 0, 3, 6 and share their end point with the next window's
                    // start, so six points give curves over entries 0 to 3 and 3 to 6. The count
                    // has to be a multiple of three.
                    PointF[] pList = new PointF[info.Count + 1];
                    pList[0] = this.ConvertPoint(lastPoint);
                    for (int j = 0; j < info.Count; j++)
                        pList[j + 1] = this.ConvertPoint(info[j]);

                    for (int j = 0; j < info.Count; j = j + 3) {
                        curvePoints = this.GetBeziersPoints(pList.Skip(j).Take(4).ToList()).ToArray();
                        if (lineStyle.HasLine()) {
                            polyLine = symbol.SymbolContainer.AddPolyLine(curvePoints);
                            closingGroupList.Add(polyLine);
                        }

                        polyLine = symbol.SymbolContainer.AddPolyLine(curvePoints);
                        group.Add(polyLine);
                    }

                    lastPoint = info[info.Count - 1];
                } else if (info.GetKind() == ElementKind.Arc) {
                    // Draws an arc with the specified size.
                    if (info.Count > 0) {
                        // The arc is rebuilt from the pen position to its end point and sampled
                        // into a polyline; the stroke flag is handed to the rebuilt segment.
                        PointF[] arcPoints = this.CreateCurveArcPoints(info as SymbolLayoutOptions, lastPoint, lineStyle.HasLine()).ToArray();
                        if (lineStyle.HasLine()) {
                            polyLine = symbol.SymbolContainer.AddPolyLine(arcPoints);
                            closingGroupList.Add(polyLine);
                        }

                        polyLine = symbol.SymbolContainer.AddPolyLine(arcPoints);
                        group.Add(polyLine);
                        lastPoint = info[0];
                    }
                } else if (info.GetKind() == ElementKind.QuadraticBezier) {
                    // Draws a quad-curve.
                    List<PointF> points = new List<PointF>();
                    // The quadratic curve runs from the pen through the control point to the end
                    // point, which becomes the new pen position.
                    points.Add(this.ConvertPoint(lastPoint));
                    points.Add(this.ConvertPoint(info[0]));
                    points.Add(this.ConvertPoint(info[1]));
                    PointF[] curvePoints = this.GetQuadBeziersPoints(points).ToArray();
                    if (lineStyle.HasLine()) {
                        polyLine = symbol.SymbolContainer.AddPolyLine(curvePoints);
                        closingGroupList.Add(polyLine);
                    }

                    polyLine = symbol.SymbolContainer.AddPolyLine(curvePoints);
                    group.Add(polyLine);
                    lastPoint = info[1];
                } else if (info.GetKind() == ElementKind.PolyQuadraticBezier) {
                    // Draws n number of successive quad-curves (count should be multiplication of 2) with two set points per curve.
                    PointF[] quadCurvePoints;

                    // Pairs of control and end point give windows of three entries starting at 0,
                    // 2, 4, so four points give curves over entries 0 to 2 and 2 to 4. The count
                    // has to be even.
                    PointF[] pList = new PointF[info.Count + 1];
                    pList[0] = this.ConvertPoint(lastPoint);
                    for (int j = 0; j < info.Count; j++)
                        pList[j + 1] = this.ConvertPoint(info[j]);

                    for (int j = 0; j < info.Count; j = j + 2) {
                        quadCurvePoints = this.GetQuadBeziersPoints(pList.Skip(j).Take(3).ToList()).ToArray();
                        if (lineStyle.HasLine()) {
                            polyLine = symbol.SymbolContainer.AddPolyLine(quadCurvePoints);
                            closingGroupList.Add(polyLine);
                        }

                        polyLine = symbol.SymbolContainer.AddPolyLine(quadCurvePoints);
                        group.Add(polyLine);
                    }

                    lastPoint = info[info.Count - 1];
                }
            }

            // Only a figure that added outline pieces is finished here; an empty figure leaves
            // both lists unchanged.
            if (group.Count > step) {
                if (lineStyle.HasLine()) {
                    // For a closed figure the visible pieces are merged into one path with no
                    // fill, a solid pattern and the stroke weight; for an open figure the pieces
                    // are kept separately in groupList.
                    if (figureInfo.IsClosed()) {
                        var path2 = symbol.SymbolContainer.AddPath(closingGroupList);
                        groupList.Add(path2);

                        path2.FillColor = this.CreateAaFillStyle(null, System.Drawing.Color.Transparent, symbol);
                        path2.LinePattern = aaLinePattern.aaLinePattern_Solid;
                        path2.LineWeight = lineStyle.GetLineWeight();

                        symbol.UsedElements.Add(path2.FillColor);
                        symbol.UsedElements.Add(path2);
                    } else {
                        // All lines are contained in the group so that line styles are applied for all elements.
                        groupList.AddRange(closingGroupList);
                    }
                }

                // The visible pieces are registered even when a closing path was built from them.
                symbol.UsedElements.AddRange(closingGroupList);

                // Close the path if the last point is not equal to the first.
                if (lastPoint != figureInfo.GetStartPoint()) {
                    aaLine = symbol.SymbolContainer.AddHVLine(this.ConvertPoint(lastPoint), this.ConvertPoint(figureInfo.GetStartPoint()));
                    group.Add(aaLine);
                    lastPoint = figureInfo.GetStartPoint();
                }
            }
        }

        aaGraphicElement resultElement = null;

        // Only the visible lines are kept when the path has no usable area.
        bool useLinesOnly = lineStyle.HasLine()
            ? (groupList.Count <= 1 && groupList.Any(it => it.Width == 0 || it.Height == 0))
            : group.Count <= 0;

        if (!useLinesOnly) {
            // Walks back over the figure starts from the last to the second and links each to the
            // previous one, so with starts A, B and C the pieces C to B and B to A return the
            // outline to the first figure.
            for (int i = pathInfo.Count - 1; i > 0; i--) {
                aaLine = symbol.SymbolContainer.AddHVLine(this.ConvertPoint(pathInfo[i].GetStartPoint()), this.ConvertPoint(pathInfo[i - 1].GetStartPoint()));
                group.Add(aaLine);
            }

            // Add hidden path.
            aaPath createdPath = symbol.SymbolContainer.AddPath(group);
            createdPath.FillColor = fillStyle;
            createdPath.LineColor = new aaFillStyle(aaColor.Black);
            createdPath.LinePattern = aaLinePattern.aaLinePattern_Solid;
            createdPath.LineWeight = 0;
            // The hidden-path name is only given when a visible stroke group is built around it.
            if (lineStyle.HasLine()) {
                createdPath.Name = Resources.hiddenPath;
            }

            symbol.UsedElements.Add(createdPath.LineColor);
            symbol.UsedElements.Add(createdPath);
            symbol.UsedElements.AddRange(group);

            // Only add the group created if stroke is set to visible.
            if (lineStyle.HasLine()) {
                var lines = new List<aaGraphicElement>();
                lines.Add(createdPath);

                aaGroup lineComponents = symbol.SymbolContainer.AddGroup(groupList, -1);
                groupList.ForEach(item => {
                                      item.LineStyleData.LineStyle = this.CreateAaLineStyle(lineStyle, symbol);
                                      item.LineStyleData.SetLineEnds(lineStyle.GetStartCap(), lineStyle.GetEndCap());
                                  });
                symbol.UsedElements.Add(lineComponents);
                lineComponents.Visible = visibility;
                lineComponents.Name = Resources.hiddenLinePath;

                lines.Add(lineComponents);

                aaGroup lineGroup = symbol.SymbolContainer.AddGroup(lines, -1);
                lineGroup.Visible = visibility;
                resultElement = lineGroup;
                symbol.UsedElements.Add(lineGroup);
            } else {
                resultElement = createdPath;
            }
        } else if (lineStyle.HasLine()) {
            // In the lines-only case the hidden outline pieces are removed from the container and
            // disposed, and the visible part gets its style and caps; the condition leading here
            // leaves exactly one part in groupList, which becomes the result.
            group.ForEach(item => {
                              symbol.SymbolContainer.RemoveGraphicElement(item);
                              item.Dispose();
                          });
            groupList.ForEach(item => {
                                  item.LineStyleData.LineStyle = this.CreateAaLineStyle(lineStyle, symbol);
                                  item.LineStyleData.SetLineEnds(lineStyle.GetStartCap(), lineStyle.GetEndCap());
                              });
            resultElement = groupList.First();
        }

        if (resultElement != null) {
            // An explicit path size replaces the result's size only where both values are nonzero,
            // so a horizontal line with height 0 is not given a height.
            resultElement.Transparency = transparency;
            if ((size.Width != 0) && (resultElement.Width_Internal != 0.0f))
                resultElement.Width_Internal = size.Width;

            if ((size.Height != 0) && (resultElement.Height_Internal != 0.0f))
                resultElement.Height_Internal = size.Height;

            // The position is set after the size and before the transforms; NaN keeps the position
            // from the geometry.
            if (!Single.IsNaN(pos.X))
                resultElement.X_Internal = pos.X;

            if (!Single.IsNaN(pos.Y))
                resultElement.Y_Internal = pos.Y;

            // A name the element rejects is ignored so the element is still kept.
            if (!String.IsNullOrEmpty(tag)) {
                try {
                    resultElement.Name = tag;
                } catch { }
            }

            this.AdjustTransforms(transform, origin, resultElement);
        }
    }

    /// <summary>
    /// The create curve arc points.
    /// </summary>
    /// <param name="arc">
    /// The arc.
    /// </param>
    /// <param name="destination">
    /// The start point of the arc.
    /// </param>
    /// <param name="doCreatePoints">
    /// The do create points.
    /// </param>
    /// <returns>
    /// The <see cref="List{T}"/>.
    /// </returns>
    List<PointF> CreateCurveArcPoints(SymbolLayoutOptions arc, Point destination, bool doCreatePoints) {
        // Rebuilds the arc as a one-segment WPF geometry starting at the pen position, passed in
        // as destination, and ending at the stored point. It is sampled at fractions of its length
        // in steps of 1/200 from 0 up to below 1, then once more at exactly 1, about 201 points in
        // all. An arc without points gives an empty list.
        double increment = 1.0 / _NumberOfPointsPerCurve;

        var results = new List<PointF>();
        if (arc != null && arc.Count > 0) {
            var pathSegment = new ArcSegment(arc[0], arc.GetSize(), arc.GetRotationAngle(), arc.GetLargeArc(), arc.GetCounterclockwise() ? SweepDirection.Counterclockwise : SweepDirection.Clockwise, doCreatePoints);
            var pathSegments = new PathSegmentCollection();
            pathSegments.Add(pathSegment);
            var pathFigure = new PathFigure();
            pathFigure.StartPoint = destination;
            pathFigure.Segments = pathSegments;
            var pathFigures = new PathFigureCollection();
            pathFigures.Add(pathFigure);
            var arcPathGeometry = new PathGeometry(pathFigures);

            Point tangentAngle;
            double factor = 0.0;
            while (factor < 1.0) {
                // destination is reused as the output variable, so inside the loop it holds the
                // sampled point instead of the start.
                arcPathGeometry.GetPointAtFractionLength(factor, out destination, out tangentAngle);
                results.Add(this.ConvertPoint(destination));
                factor += increment;
            }

            // To make sure to include the last point
            arcPathGeometry.GetPointAtFractionLength(1.0, out destination, out tangentAngle);
            results.Add(this.ConvertPoint(destination));
        }

        return results;
    }

    /// <summary>
    /// Gets the bezier points.
    /// </summary>
    /// <param name="controlPoints">
    /// The control points.
    /// </param>
    /// <returns>
    /// The bezier points.
    /// </returns>
    List<PointF> GetBeziersPoints(List<PointF> controlPoints) {
        // Evaluates the cubic formula (1-t)^3 P0 + 3t(1-t)^2 P1 + 3t^2(1-t) P2 + t^3 P3 for t from
        // 0 in steps of 1/200 while t is at most 1. At t 0 the point is P0, so the curve starts at
        // the pen; with P0 0,0, P1 0,10, P2 10,10 and P3 10,0 the point at t 0.5 is 5,7.5. Exactly
        // four control points are read.
        double increment = 1.0 / _NumberOfPointsPerCurve;

        var results = new List<PointF>();
        double factor = 0;

        PointF start = controlPoints[0];
        while (factor <= 1.0) {
            // Calculate the coordinate on the bezier curve for a given fraction.
            double x = start.X * System.Math.Pow(1.0 - factor, 3) + 3 * controlPoints[1].X * factor * System.Math.Pow(1.0 - factor, 2)
                + 3 * controlPoints[2].X * System.Math.Pow(factor, 2) * (1.0 - factor) + controlPoints[3].X * System.Math.Pow(factor, 3);
            double y = controlPoints[0].Y * System.Math.Pow(1.0 - factor, 3) + 3 * controlPoints[1].Y * factor * System.Math.Pow(1.0 - factor, 2)
                + 3 * controlPoints[2].Y * System.Math.Pow(factor, 2) * (1.0 - factor) + controlPoints[3].Y * System.Math.Pow(factor, 3);

            results.Add(new PointF((float)x, (float)y));
            factor += increment;
        }

        return results;
    }

    /// <summary>
    /// The get quad beziers points.
    /// </summary>
    /// <param name="points">
    /// The points.
    /// </param>
    /// <returns>
    /// The <see cref="List{T}"/>.
    /// </returns>
    List<PointF> GetQuadBeziersPoints(List<PointF> points) {
        // Evaluates (1-t)^2 P0 + 2t(1-t) P1 + t^2 P2 in the same steps as the cubic version; with
        // P0 0,0, P1 5,10 and P2 10,0 the point at t 0.5 is 5,5. Exactly three points are read.
        double increment = 1.0 / _NumberOfPointsPerCurve;

        var result = new List<PointF>();
        double factor = 0;

        while (factor <= 1.0) {
            double x = points[0].X * System.Math.Pow(1.0 - factor, 2) + 2 * points[1].X * factor * (1.0 - factor) + points[2].X * System.Math.Pow(factor, 2);
            double y = points[0].Y * System.Math.Pow(1.0 - factor, 2) + 2 * points[1].Y * factor * (1.0 - factor) + points[2].Y * System.Math.Pow(factor, 2);

            result.Add(new PointF((float)x, (float)y));
            factor += increment;
        }

        return result;
    }

    /// <summary>
    /// The convert point.
    /// </summary>
    /// <param name="point">
    /// The point.
    /// </param>
    /// <returns>
    /// The <see cref="PointF"/>.
    /// </returns>
    PointF ConvertPoint(Point point) {
        // Narrows both coordinates from double to float for the drawing library.
        PointF p = new PointF((float)point.X, (float)point.Y);
        return p;
    }

    /// <summary>
    /// Creates a solid fill for the specified color.
    /// </summary>
    /// <param name="color">
    /// The color.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    /// <returns>
    /// The <see cref="aaSolidFill"/>.
    /// </returns>
    aaSolidFill CreateAaColor(System.Drawing.Color color, ArchestraSymbolInfo symbol) {
        // Turns the alpha byte into a transparency from 0 to 100 with the quotient truncated: 255
        // gives 0, 128 gives 100 minus 50, so 50, and 0 gives 100. Both the solid fill and its
        // color are registered in UsedElements.
        int transparency = 100 - (int)(color.A / 2.55);
        var aaColorValue = new aaColor(color);
        var solidFill = new aaSolidFill(aaColorValue, transparency);
        symbol.UsedElements.Add(solidFill);
        symbol.UsedElements.Add(aaColorValue);
        return solidFill;
    }

    /// <summary>
    /// Creates a fill style for the specified brush.
    /// </summary>
    /// <param name="brush">
    /// The brush.
    /// </param>
    /// <param name="defaultFilling">
    /// The default filling.
    /// </param>
    /// <param name="symbol">
    /// The symbol.
    /// </param>
    /// <returns>
    /// The <see cref="aaFillStyle"/>.
    /// </returns>
    aaFillStyle CreateAaFillStyle(Brush brush, System.Drawing.Color defaultFilling, ArchestraSymbolInfo symbol) {
        // Solid brushes become a solid fill and gradient brushes a gradient fill; any other brush,
        // null included, gets the default, no fill for transparent or a solid fill of that color.
        // Whatever is returned is registered in UsedElements.
        aaFillStyle fillStyle = null;
        if (brush is SolidColorBrush) {
            Color color = (brush as SolidColorBrush).Color;
            fillStyle = new aaFillStyle(this.CreateAaColor(System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B), symbol));
        } else if (brush is GradientBrush) {
            var gradientBrush = brush as GradientBrush;
            // Stops are keyed by offset, so a later stop at the same offset replaces the earlier
            // color.
            var stops = new Dictionary<float, System.Drawing.Color>();
            ushort direction = 90;
            PointF center = new PointF(0f, 0f);
            aaGradientType gradientType = aaGradientType.aaGradientType_Linear;

            foreach (GradientStop stop in gradientBrush.GradientStops) {
                var stopColor = System.Drawing.Color.FromArgb(stop.Color.A, stop.Color.R, stop.Color.G, stop.Color.B);
                float offset = (float)stop.Offset;
                if (!stops.ContainsKey(offset))
                    stops.Add(offset, stopColor);
                else
                    stops[offset] = stopColor;
            }

            if (gradientBrush is LinearGradientBrush) {
                var linearBrush = brush as LinearGradientBrush;
                // The angle of the start-to-end vector is shifted by 180 degrees into 0 to 360 and
                // truncated: 0,0 to 1,0 gives 180, 0,0 to 0,1 gives 270, and 0,0 to 1,1 gives 225.
                direction = (ushort)((Math.Atan2(linearBrush.EndPoint.Y - linearBrush.StartPoint.Y, linearBrush.EndPoint.X - linearBrush.StartPoint.X) + Math.PI) * 180.0 / Math.PI);
            } else if (gradientBrush is RadialGradientBrush) {
                gradientType = aaGradientType.aaGradientType_Radial;
                var radialBrush = gradientBrush as RadialGradientBrush;
                // With relative mapping the center is the gradient origin measured from the middle
                // of the box, so origin 0.75,0.25 gives 0.25,-0.25; absolute mapping goes through
                // GetGradientCenter.
                center = radialBrush.MappingMode == BrushMappingMode.RelativeToBoundingBox
                    ? new PointF((float)radialBrush.GradientOrigin.X - 0.5f, (float)radialBrush.GradientOrigin.Y - 0.5f)
                    : this.GetGradientCenter(radialBrush);
            }

            var gradientFill = new aaGradientFill();
            symbol.UsedElements.Add(gradientFill);
            gradientFill.GradientType = gradientType;
            gradientFill.Direction = direction;
            gradientFill.CenterPoint = center;
            gradientFill.GradientVariant = gradientType == aaGradientType.aaGradientType_Radial ? aaGradientVariant.aaGradientVariant_Variant1 : aaGradientVariant.aaGradientVariant_Variant4;

            // Stops are taken in the dictionary's enumeration order. Up to three are copied with
            // the first forced to offset 0 and the last to 1, so 0.2, 0.5 and 0.9 become 0, 0.5
            // and 1, and a single stop gets 0. With more stops only the first, the one at index
            // Count/2 and the last are kept, so five stops keep indices 0, 2 and 4.
            if (stops.Count <= 3) {
                int index = 0;
                foreach (KeyValuePair<float, System.Drawing.Color> stop in stops) {
                    gradientFill.AddGradientStop(new aaGradientStop(new aaColor(stop.Value), index == 0 ? 0f : index == stops.Count - 1 ? 1f : stop.Key));
                    index++;
                }
            } else {
                var first = stops.First();
                var middle = stops.ElementAt(stops.Count / 2);
                var last = stops.Last();
                gradientFill.AddGradientStop(new aaGradientStop(new aaColor(first.Value), 0f));
                gradientFill.AddGradientStop(new aaGradientStop(new aaColor(middle.Value), middle.Key));
                gradientFill.AddGradientStop(new aaGradientStop(new aaColor(last.Value), 1f));
            }

            fillStyle = new aaFillStyle(gradientFill);
        }

        if (fillStyle == null) {
            fillStyle = defaultFilling == System.Drawing.Color.Transparent
                ? new aaFillStyle(aaFillType.aaFillType_None)
                : new aaFillStyle(this.CreateAaColor(defaultFilling, symbol));
        }

        symbol.UsedElements.Add(fillStyle);
        return fillStyle;
    }

    /// <summary>
    /// Gets the relative center of a radial gradient brush.
    /// </summary>
    /// <param name="brush">
    /// The brush.
    /// </param>
    /// <returns>
    /// The <see cref="PointF"/>.
    /// </returns>
    PointF GetGradientCenter(RadialGradientBrush brush) {
        // Expresses the distance of the gradient origin from the center as a fraction of the
        // diameter and clamps it to 0 to 1: a radius of 0.5 gives a size of 1, so origin x 0.7
        // with center x 0.5 gives 0.2, and an origin left of or above the center gives 0.
        SizeF size = new SizeF((float)(2.0 * brush.RadiusX), (float)(2.0 * brush.RadiusY));
        float x = 0f;
        float y = 0f;
        if (size.Width != 0f) {
            x = (float)(brush.GradientOrigin.X - brush.Center.X) / size.Width;
            x = Math.Max(0f, Math.Min(1f, x));
        }

        if (size.Width != 0f) {
            y = (float)(brush.GradientOrigin.Y - brush.Center.Y) / size.Height;
            y = Math.Max(0f, Math.Min(1f, y));
        }

        return new PointF(x, y);
    }

    /// <summary>
    /// Gets the symbol information.
    /// </summary>
    /// <param name="rule">
    /// The rule.
    /// </param>
    /// <returns>
    /// The <see cref="ArchestraSymbolInfo"/>.
    /// </returns>
    ArchestraSymbolInfo GetSymbol(IGalaxyGraphicRule rule) {
        // Template rules open the graphic inside the template object and instance rules open it by
        // BindingKey; any other context returns null. Failures are logged with the graphic name
        // and rethrown.
        ArchestraSymbolInfo symbolInfo = null;
        try {
            switch (rule.Context) {
                case GalaxyGraphicContext.GraphicTemplates:
                    symbolInfo = _Galaxy.OpenSymbolInObject(rule.AATemplate, rule.AAGraphic, true, false);
                    break;
                case GalaxyGraphicContext.GraphicInstances:
                    symbolInfo = _Galaxy.OpenSymbol(rule.BindingKey, true, false);
                    break;
            }
        } catch (Exception x) {
            ErrorLogger.AddError(new ExceptionInfo(x, String.Format(Resources.lblLoadAAGraphic, rule.AAGraphic), ErrorHandlingAction.PerformCustomOperation));
            throw x;
        }

        return symbolInfo;
    }

    /// <summary>
    /// Creates a symbol.
    /// </summary>
    /// <param name="rule">
    /// The rule.
    /// </param>
    /// <param name="counter">
    /// The counter.
    /// </param>
    /// <param name="templateName">
    /// The name of the template of the symbol to create. Is used when the rule is for an instance only.
    /// </param>
    /// <returns>
    /// The <see cref="ArchestraSymbolInfo"/>.
    /// </returns>
    ArchestraSymbolInfo CreateSymbol(IGalaxyGraphicRule rule, int counter, string templateName) {
        // The new name comes from GetSymbolWithRuleName, and an existing symbol of that name is
        // replaced. A template rule creates the symbol inside the template object, saves that
        // object and then opens the symbol; an instance rule creates a symbol based on
        // templateName and opens it. Failures are logged with the new name and rethrown.
        ArchestraSymbolInfo symbolInfo = null;
        string aaLink = this.GetSymbolWithRuleName(rule, counter);

        try {
            switch (rule.Context) {
                case GalaxyGraphicContext.GraphicTemplates:
                    ArchestraObjectInfo objectInfo = this._Galaxy.OpenObject(rule.AATemplate);
                    this._Galaxy.CreateSymbolInObject(objectInfo, aaLink, ActionIfExists.Replace);
                    this._Galaxy.SaveObject(objectInfo);
                    symbolInfo = this._Galaxy.OpenSymbolInObject(rule.AATemplate, aaLink, true, false);
                    break;
                case GalaxyGraphicContext.GraphicInstances:
                    this._Galaxy.CreateSymbol(aaLink, templateName, ActionIfExists.Replace);
                    symbolInfo = this._Galaxy.OpenSymbol(aaLink, true, false);
                    break;
            }
        } catch (Exception x) {
            ErrorLogger.AddError(new ExceptionInfo(x, string.Format(Resources.lblLoadAAGraphic, aaLink), ErrorHandlingAction.PerformCustomOperation));
            throw x;
        }

        return symbolInfo;
    }

    /// <summary>
    /// Adjusts the transforms.
    /// </summary>
    /// <param name="transformation">
    /// The transformation.
    /// </param>
    /// <param name="point">
    /// The point.
    /// </param>
    /// <param name="element">
    /// The element.
    /// </param>
    private void AdjustTransforms(Transform transformation, Point point, aaGraphicElement element) {
        // Apply runs on the UI thread because the WPF transform has to be read on the thread that
        // owns it; the call waits until the element has been adjusted.
        var state = new TransformState();
        state.transform = transformation;
        state.origin = point;
        state.element = element;
        state.importer = this;
        DispatcherHelper.UIDispatcher.Invoke(new Action(state.Apply));
    }

    /// <summary>
    /// Gets the position of the transform origin on the element.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <param name="origin">
    /// The relative origin.
    /// </param>
    /// <returns>
    /// The <see cref="PointF"/>.
    /// </returns>
    PointF GetOriginPosition(aaGraphicElement element, Point origin) {
        // Maps a relative origin into container coordinates as position plus size times origin: an
        // element at 10,20 sized 100 by 50 with origin 0.5,0.5 gives 60,45. NaN components count
        // as 0.
        double x = double.IsNaN(origin.X) ? 0.0 : origin.X;
        double y = double.IsNaN(origin.Y) ? 0.0 : origin.Y;
        return new PointF(element.X_Internal + (float)(element.Width_Internal * x), element.Y_Internal + (float)(element.Height_Internal * y));
    }

    /// <summary>
    /// The is transform skew or flip.
    /// </summary>
    /// <param name="part">
    /// The part.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    bool isTransformSkewOrFlip(Matrix part) {
        // Transforms two perpendicular vectors and tests whether they stay perpendicular once the
        // angle between them is rounded to whole degrees. Rotation and scaling keep 90 degrees and
        // give false; a 45-degree horizontal skew turns 0,10 into 10,10 while 10,0 stays, an angle
        // of 45, and gives true.
        var angle1 = new Vector(0, 10);
        var angle2 = new Vector(10, 0);
        angle1 = part.Transform(angle1);
        angle2 = part.Transform(angle2);
        var angle = System.Math.Abs(Vector.AngleBetween(angle1, angle2));
        if (angle > 180)
            angle = angle - 180;
        var result = !(System.Math.Abs(System.Math.Round(angle)) == 90);
        return result;
    }

    /// <summary>
    /// Gets the rotation transform.
    /// </summary>
    /// <param name="transformation">
    /// The transformation.
    /// </param>
    /// <returns>
    /// The <see cref="RotateTransform"/>.
    /// </returns>
    RotateTransform GetRotationTransform(Transform transformation) {
        // A RotateTransform is returned as it is, and a TransformGroup yields its first
        // RotateTransform child or null, other children being ignored. Any other non-identity
        // transform without skew is read as a matrix: the angle of the transformed unit x vector
        // is the rotation, so 0.866,0.5 gives 30 degrees. When that vector has no y part, as for
        // 180 degrees, null is returned.
        if (transformation is RotateTransform)
            return transformation as RotateTransform;

        if (transformation is TransformGroup)
            return (transformation as TransformGroup).Children.OfType<RotateTransform>().FirstOrDefault();

        if (transformation != null && transformation.Value != Matrix.Identity && !isTransformSkewOrFlip(transformation.Value)) {
            var matrix = transformation.Value;
            var angle = 0.0;
            var delta = matrix.Transform(new Vector(1.0, 0.0));

            if (delta.Y != 0.0) {
                angle = Math.Atan2(delta.Y, delta.X);
                var degrees = (angle * 180.0) / Math.PI;
                return new RotateTransform(degrees);
            }
        }

        return null;
    }

    /// <summary>
    /// The get scale transform.
    /// </summary>
    /// <param name="transformation">
    /// The transformation.
    /// </param>
    /// <returns>
    /// The <see cref="ScaleTransform"/>.
    /// </returns>
    ScaleTransform GetScaleTransform(Transform transformation) {
        // The matrix case takes the lengths of the transformed unit vectors as scale factors,
        // negated when M11 or M22 is negative; a matrix scaling by 2 and 3 gives
        // ScaleTransform(2,3), while factors of exactly 1 on both axes give null.
        if (transformation is ScaleTransform)
            return transformation as ScaleTransform;

        if (transformation is TransformGroup)
            return (transformation as TransformGroup).Children.OfType<ScaleTransform>().FirstOrDefault();

        if (transformation != null && transformation.Value != Matrix.Identity && !isTransformSkewOrFlip(transformation.Value)) {
            Vector w = new Vector(1, 0), h = new Vector(0, 1);
            w = transformation.Value.Transform(w);
            h = transformation.Value.Transform(h);
            var sw = w.Length * (transformation.Value.M11 < 0 ? -1 : 1);
            var sh = h.Length * (transformation.Value.M22 < 0 ? -1 : 1);

            if (sw != 1 || sh != 1)
                return new ScaleTransform(sw, sh);
        }

        return null;
    }

    /// <summary>
    /// The get translation transform.
    /// </summary>
    /// <param name="transformation">
    /// The transformation.
    /// </param>
    /// <param name="pt">
    /// The pt.
    /// </param>
    /// <returns>
    /// The <see cref="TranslateTransform"/>.
    /// </returns>
    TranslateTransform GetTranslationTransform(Transform transformation, Point pt) {
        // The matrix case returns how far pt moves, not only the offset, so it depends on pt when
        // the matrix also rotates or scales: a pure offset of 5,7 gives 5,7, while a 90-degree
        // rotation plus offset 10,0 moves 1,0 to 10,1 and gives 9,1. A matrix without offset gives
        // null.
        if (transformation is TranslateTransform)
            return transformation as TranslateTransform;

        if (transformation is TransformGroup)
            return (transformation as TransformGroup).Children.OfType<TranslateTransform>().FirstOrDefault();

        if (transformation != null && transformation.Value != Matrix.Identity && !isTransformSkewOrFlip(transformation.Value)) {
            var p2 = transformation.Transform(pt);
            var matrix = transformation.Value;
            if ((matrix.OffsetX != 0) || (transformation.Value.OffsetY != 0))
                return new TranslateTransform(p2.X - pt.X, p2.Y - pt.Y);
        }

        return null;
    }

    /// <summary>
    /// Imports the embedded symbol.
    /// </summary>
    /// <param name="graphic">
    ///   The graphic.
    /// </param>
    /// <param name="element">
    ///   The element.
    /// </param>
    /// <param name="symbol">
    ///   The symbol.
    /// </param>
    private void ImportEmbeddedSymbol(IGalaxyGraphic graphic, XmlNode element, ArchestraSymbolInfo symbol) {
        // Reads a user control node on the UI thread into the state, resolves its symbol name,
        // creating an object instance for template references when needed, and adds the embedded
        // symbol at the stored bounds. It then overrides graphic attributes, applies substitution
        // strings and wizard options when the import asks for it, and finally sizes and places the
        // symbol by the control's alignment.
        var state = new EmbeddedSymbolState();
        state.node = element;
        state.symbolInfo = symbol;
        state.importer = this;
        state.boundsText = null;
        state.embeddedName = null;
        state.elementName = null;
        state.attributes = null;
        state.transform = null;
        state.origin = new Point(0.0, 0.0);
        state.contextualElement = null;
        state.horizontalAlignment = HorizontalAlignment.Stretch;
        state.verticalAlignment = VerticalAlignment.Stretch;

        DispatcherHelper.UIDispatcher.Invoke(new Action(state.LoadUserControl));

        // Nothing is added when LoadUserControl finds no embedded name.
        if (state.embeddedName != null) {
            // The bounds come from boundsText; when it is missing or unreadable they are all zero,
            // so the symbol lands at 0,0.
            RectangleF bounds = this.TryFindSizeAndPosition(state.boundsText);
            // The constant prefix is removed to get the neutral name, which is replaced by its
            // mapped name when GraphicOperations has a mapping for it; after the template rebuild
            // below, this name is the key of the configuration cache.
            string neutralEmbeddedSymbol = state.embeddedName.Replace(Resources.modPrefixConstant, string.Empty);
            if (GraphicOperations.GetSymbolMappings().ContainsKey(neutralEmbeddedSymbol))
                neutralEmbeddedSymbol = GraphicOperations.GetSymbolMappings()[neutralEmbeddedSymbol];

            // Check if it is a template or not.
            var galaxyGraphicContext = neutralEmbeddedSymbol.StartsWith(Resources.namePrefix) && neutralEmbeddedSymbol.IndexOf('.') > 0
                ? GalaxyGraphicContext.GraphicTemplates
                : GalaxyGraphicContext.GraphicInstances;

            switch (galaxyGraphicContext) {
                case GalaxyGraphicContext.GraphicTemplates:
                    // The last dot-separated part is the symbol name and the parts before it,
                    // joined with the resource splitter, name the template, so P.Q.S gives symbol
                    // S and template P and Q joined; empty parts from double dots are dropped.
                    string[] pathElements = neutralEmbeddedSymbol.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    string symbolNameUnderNeutralFolder = pathElements[pathElements.Length - 1];
                    string pathToSymbolFolder = string.Join(Resources.fmtSplitter, pathElements, 0, pathElements.Length - 1);

                    // Get the path to the symbol.
                    string neutralizedPath = this.EnsureTemplateOnDesiredLocation(graphic, state.elementName, pathToSymbolFolder);
                    neutralEmbeddedSymbol = pathToSymbolFolder + Resources.fmtSplitter + symbolNameUnderNeutralFolder;

                    // An instance name equal to the bare prefix ends the import of this node
                    // without adding anything.
                    if (neutralizedPath == Resources.namePrefix)
                        return;

                    // Attributes of other contexts are written to the object instance and saved,
                    // so the values the embedded symbol refers to exist on it.
                    var attributeInfosBelongingToPath = state.attributes.Where(info => info.Context != GalaxyAttributeContext.GraphicAttribute);
                    this.EnsureAttributeLinksAreInSymbol(neutralizedPath, attributeInfosBelongingToPath);

                    // Replace the orginal path.
                    state.embeddedName = Resources.modPrefixConstant + neutralizedPath + Resources.fmtSplitter + symbolNameUnderNeutralFolder;
                    break;
                case GalaxyGraphicContext.GraphicInstances:
                    state.embeddedName = Resources.modPrefixConstant + neutralEmbeddedSymbol;
                    break;
            }

            // The symbol is added at the corner of the bounds; width, height and final position
            // are set at the end.
            aaEmbeddedSymbol newEmbeddedSymbol = symbol.SymbolContainer.AddEmbeddedSymbol(bounds.X, bounds.Y, state.embeddedName);

            // Each graphic attribute overrides the custom property whose hierarchical name is the
            // embedded symbol's name, the splitter and the key, when such a property exists. The
            // property list and the symbol are registered once per graphic attribute, so without
            // any they are not registered here.
            foreach (GalaxyAttributeInfo attributeInfo in state.attributes.Where(info => info.Context == GalaxyAttributeContext.GraphicAttribute)) {
                var allAttributes = newEmbeddedSymbol.GraphicAttributeMgr.GetAllAttributes();
                var property = allAttributes.FirstOrDefault(att => att.HierarchicalName == newEmbeddedSymbol.Name + Resources.fmtSplitter + attributeInfo.Key);
                if (property != null) {
                    property.Value = attributeInfo.Value;
                    newEmbeddedSymbol.CustomProperties.AddOverride(property);
                    property.Apply();
                }

                symbol.UsedElements.Add(allAttributes);

                symbol.UsedElements.Add(newEmbeddedSymbol);
            }

            // All embedded symbols need to be checked for an extra configuration.
            if (_Graphic.ImportOptions.EmbeddedSymbolsCheckForExtraConfiguration) {
                DispatcherHelper.UIDispatcher.Invoke(delegate {
                                                         // The contextual element gets the embedded symbol's
                                                         // name when it has none.
                                                         if (string.IsNullOrWhiteSpace(state.contextualElement.Name))
                                                             state.contextualElement.Name = newEmbeddedSymbol.Name;

                                                         aaSubstitutableStringsList myAaSubstitutableStringsList = new aaSubstitutableStringsList();
                                                         if ((newEmbeddedSymbol.GetSubstitutableStrings(myAaSubstitutableStringsList) && (myAaSubstitutableStringsList.Count > 0)) ||
                                                             !newEmbeddedSymbol.GraphicWizardManager.WizardOptionProperties.IsEmpty) {
                                                             // Configuration is cached per neutral symbol name:
                                                             // the first occurrence builds it from the symbol's
                                                             // substitution keys and wizard options, later
                                                             // occurrences reuse it and only update the
                                                             // contextual element.
                                                             var embeddedConfigurationInfo = this._EmbeddedConfigurationInfos.ContainsKey(neutralEmbeddedSymbol) ? this._EmbeddedConfigurationInfos[neutralEmbeddedSymbol] : null;
                                                             if (embeddedConfigurationInfo == null) {
                                                                 embeddedConfigurationInfo = new EmbeddedConfigurationInfo();
                                                                 embeddedConfigurationInfo.ContextualElement = state.contextualElement;
                                                                 embeddedConfigurationInfo.SymbolName = neutralEmbeddedSymbol;

                                                                 foreach (KeyValuePair<string, aaStringSubstitutionItemList> info in myAaSubstitutableStringsList) {
                                                                     embeddedConfigurationInfo.SubstitutionInfos.Add(new SubstituteStringInfo(info.Key, embeddedConfigurationInfo));
                                                                 }

                                                                 foreach (aaWizardOption wizardOption in newEmbeddedSymbol.GraphicWizardManager.WizardOptionsList) {
                                                                     // A wizard option defaults to its choice-group
                                                                     // default's hierarchical name, else to its own
                                                                     // boolean default when it has no children, else to
                                                                     // the first child's hierarchical name; an option
                                                                     // without children offers True and False, one with
                                                                     // children offers them by name.
                                                                     var defaultValue = wizardOption.DefaultValueForChoiceGroup != null
                                                                             ? wizardOption.DefaultValueForChoiceGroup.HierarchicalName
                                                                             : (!wizardOption.HasChildNodes) ? wizardOption.DefaultValueForOption.ToString() : wizardOption.ChildNodes[0].HierarchicalName;

                                                                     var options = (!wizardOption.HasChildNodes)
                                                                             ? new Dictionary<string, string> { { true.ToString(), true.ToString() }, { false.ToString(), false.ToString() } }
                                                                             : wizardOption.ChildNodes.ToDictionary(it => it.Name, it => it.HierarchicalName);
                                                                     var wizardOptionInfo = new WizardOptionInfo(wizardOption.Name, options, defaultValue);

                                                                     embeddedConfigurationInfo.WizardInfos.Add(wizardOptionInfo);
                                                                 }

                                                                 // The dialog is needed when wizard options exist or
                                                                 // a substitution key matched no attribute; otherwise
                                                                 // the automatic matches are cached without asking.
                                                                 var doShowDialog = this.HasMoreOptionsThanAllowed(embeddedConfigurationInfo);
                                                                 if (doShowDialog) {
                                                                     // The modal dialog is owned by the view given to
                                                                     // ImportGraphic. Only a confirmed result is cached,
                                                                     // so after a cancel the next occurrence asks again,
                                                                     // while the current choices are still applied below.
                                                                     Window tmpView = SubWindow.InitWindow<EmbeddedConfigurationForm>(_OwnerView, ResizeMode.NoResize, WindowStartupLocation.CenterOwner);
                                                                     tmpView.DataContext = new EmbeddedConfigurationInfoViewModel { Model = embeddedConfigurationInfo };
                                                                     bool? DialogResult = tmpView.ShowDialog();

                                                                     // Check if the cluster needs to be updated based on a new user configuration.
                                                                     if (DialogResult.GetValueOrDefault() && DialogResult.HasValue) {
                                                                         this._EmbeddedConfigurationInfos[neutralEmbeddedSymbol] = embeddedConfigurationInfo;
                                                                     }
                                                                 } else {
                                                                     this._EmbeddedConfigurationInfos[neutralEmbeddedSymbol] = embeddedConfigurationInfo;
                                                                 }
                                                             } else {
                                                                 embeddedConfigurationInfo.ContextualElement = state.contextualElement;
                                                             }

                                                             // Wizard choices are applied as a dictionary from
                                                             // option key to selected value, after the selection
                                                             // count and property query on the symbol.
                                                             if (embeddedConfigurationInfo.HasWizardOptions) {
                                                                 newEmbeddedSymbol.ParentContainer.SelectionCount = 1;
                                                                 newEmbeddedSymbol.GetCurrentProperties(new Attribute[0] { });

                                                                 var configured = embeddedConfigurationInfo.WizardInfos.ToDictionary(key => key.Key, value => value.SelectedValue);
                                                                 newEmbeddedSymbol.OverrideSymbolWizardOptions(configured, true);
                                                             }

                                                             // When wizard options were overridden, the
                                                             // substitutable strings are fetched again so
                                                             // substitutions match the symbol after that step.
                                                             // Only entries marked as substituted are applied, to
                                                             // every item of a matching key, and the container's
                                                             // primary locale is added to the symbol.
                                                             if (embeddedConfigurationInfo.HasSubstituteStrings) {
                                                                 if (embeddedConfigurationInfo.HasWizardOptions) {
                                                                     myAaSubstitutableStringsList.Dispose();
                                                                     myAaSubstitutableStringsList = new aaSubstitutableStringsList();
                                                                     newEmbeddedSymbol.GetSubstitutableStrings(myAaSubstitutableStringsList);
                                                                 }

                                                                 foreach (SubstituteStringInfo info in embeddedConfigurationInfo.SubstitutionInfos.Where(info => info.Substitued)) {
                                                                     if (myAaSubstitutableStringsList.ContainsKey(info.SubstituteKey)) {
                                                                         foreach (aaStringSubstitutionItem item in myAaSubstitutableStringsList[info.SubstituteKey]) {
                                                                             item.BaseElementLocale.ApplyStringSubstitution(info.SubstituteValue, item);
                                                                             symbol.UsedElements.Add(item);
                                                                         }
                                                                     }
                                                                 }

                                                                 newEmbeddedSymbol.LocaleManager.Locales.Add(symbol.SymbolContainer.PrimaryLocaleID);
                                                             }
                                                         }

                                                         // The list is disposed whether or not any
                                                         // configuration was applied.
                                                         myAaSubstitutableStringsList.Dispose();
                                                     });
            }

            // A name the symbol rejects is ignored and the symbol keeps its generated name.
            if (!string.IsNullOrWhiteSpace(state.elementName)) {
                try {
                    newEmbeddedSymbol.Name = state.elementName;
                } catch { }
            }

            // Unless the anchor is reset, a stretched axis takes the size of the bounds,
            // transforms are applied, and the position follows the alignment: with bounds x 100,
            // width 50 and a symbol 80 wide, centering gives 85, right alignment 70 and others
            // 100. With the option set only the anchor point moves to 0,0.
            if (!_Graphic.ImportOptions.EmbeddedSymbolsResetAnchorPoint) {
                if (state.horizontalAlignment == System.Windows.HorizontalAlignment.Stretch)
                    newEmbeddedSymbol.Width_Internal = bounds.Width;

                if (state.verticalAlignment == System.Windows.VerticalAlignment.Stretch)
                    newEmbeddedSymbol.Height_Internal = bounds.Height;

                this.AdjustTransforms(state.transform, state.origin, newEmbeddedSymbol);

                switch (state.horizontalAlignment) {
                    case System.Windows.HorizontalAlignment.Center:
                        newEmbeddedSymbol.X_Internal = bounds.X - (newEmbeddedSymbol.Width_Internal - bounds.Width) / 2;
                        break;

                    case System.Windows.HorizontalAlignment.Right:
                        newEmbeddedSymbol.X_Internal = bounds.X + bounds.Width - newEmbeddedSymbol.Width_Internal;
                        break;

                    default:
                        newEmbeddedSymbol.X_Internal = bounds.X;
                        break;
                }

                switch (state.verticalAlignment) {
                    case System.Windows.VerticalAlignment.Center:
                        newEmbeddedSymbol.Y_Internal = bounds.Y - (newEmbeddedSymbol.Height_Internal - bounds.Height) / 2;
                        break;

                    case System.Windows.VerticalAlignment.Bottom:
                        newEmbeddedSymbol.Y_Internal = bounds.Y + bounds.Height - newEmbeddedSymbol.Height_Internal;
                        break;

                    default:
                        newEmbeddedSymbol.Y_Internal = bounds.Y;
                        break;
                }
            } else {
                newEmbeddedSymbol.AnchorPoint = new PointF(0, 0);
            }
        }
    }

    /// <summary>
    /// The has more options than allowed.
    /// </summary>
    /// <param name="embeddedConfigurationInfo">
    /// The embedded configuration info.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    private bool HasMoreOptionsThanAllowed(EmbeddedConfigurationInfo embeddedConfigurationInfo) {
        // Marks every substitution key that matches one of its attributes by key, ignoring case,
        // as substituted with that attribute, then reports whether the dialog is needed: whenever
        // wizard options exist, and otherwise when any key is still unmatched. The marks stay in
        // the info and decide later which substitutions are applied.
        foreach (SubstituteStringInfo info in embeddedConfigurationInfo.SubstitutionInfos) {
            var attributeInfo = info.Attributes.FirstOrDefault(item => item.Key.ToLower() == info.SubstituteKey.ToLower());
            if (attributeInfo != null) {
                info.Substitued = true;
                info.SubstituteType = SusbstituteType.Attribute;
                info.SelectedAttribute = attributeInfo;
            }
        }

        var doShowDialog = embeddedConfigurationInfo.HasWizardOptions || embeddedConfigurationInfo.SubstitutionInfos.Any(info => !info.Substitued);

        return doShowDialog;
    }

    /// <summary>
    /// The ensure attribute links are in symbol.
    /// </summary>
    /// <param name="neutralizedPath">
    /// The neutralized path.
    /// </param>
    /// <param name="attributeInfosBelongingToPath">
    /// The attribute infos belonging to path.
    /// </param>
    private void EnsureAttributeLinksAreInSymbol(string neutralizedPath, IEnumerable<GalaxyAttributeInfo> attributeInfosBelongingToPath) {
        // Runs on the UI thread; with at least one attribute the object is opened once, each
        // attribute is set on it and the object is saved once, and an object that cannot be opened
        // is left alone. The sequence is enumerated twice, by Count and by the loop.
        DispatcherHelper.UIDispatcher.Invoke(() => {
                                                 if (attributeInfosBelongingToPath != null) {
                                                     if (attributeInfosBelongingToPath.Count() > 0) {
                                                         var userDefinedObject = _Galaxy.OpenObject(neutralizedPath);
                                                         if (userDefinedObject != null) {
                                                             foreach (GalaxyAttributeInfo info in attributeInfosBelongingToPath) {
                                                                 _Galaxy.SetAttribute(userDefinedObject, info);
                                                             }

                                                             _Galaxy.SaveObject(userDefinedObject);
                                                         }
                                                     }
                                                 }
                                             });
    }

    /// <summary>
    /// Ensures that an instance of the template exists.
    /// </summary>
    /// <param name="graphic">
    /// The graphic.
    /// </param>
    /// <param name="instanceName">
    /// The instance name.
    /// </param>
    /// <param name="templateName">
    /// The template name.
    /// </param>
    /// <returns>
    /// The name of the instance.
    /// </returns>
    private string EnsureTemplateOnDesiredLocation(IGalaxyGraphic graphic, string instanceName, string templateName) {
        // When no instance of that name exists for the template, one is created and its returned
        // name is used; the rule's status shows the creation and is then set back to its previous
        // text.
        if (!_Galaxy.ExistsInstanceOfTemplate(instanceName, templateName)) {
            string previousStatus = graphic.Bindings.GraphicRule.ImportStatusString;
            graphic.Bindings.GraphicRule.ChangeStatus(string.Format(Resources.msgCreatingObject, Resources.lblObject, instanceName));
            string createdInstance = _Galaxy.CreateInstance(instanceName, templateName);
            graphic.Bindings.GraphicRule.ChangeStatus(previousStatus);
            return createdInstance;
        }

        return instanceName;
    }

    /// <summary>
    /// Gets the attribute information stored in a text.
    /// </summary>
    /// <param name="text">
    /// The text.
    /// </param>
    /// <returns>
    /// The <see cref="GalaxyAttributeInfo"/>, or null when the text holds none.
    /// </returns>
    private GalaxyAttributeInfo GetGalaxyAttributeInfo(string text) {
        // Text qualifies only when it contains the '¤' character; it is split by a resource
        // separator with empty parts dropped and must give exactly two parts. The first has to
        // parse as a GalaxyAttributeContext name or number, the second becomes the key and the
        // value stays empty; anything else returns null.
        if (!string.IsNullOrWhiteSpace(text) && text.IndexOf('¤') >= 0) {
            string[] parts = text.Split(new[] { ResourceStringDecoder.DecodeString(144686335) }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2) {
                GalaxyAttributeContext context;
                if (Enum.TryParse(parts[0], out context))
                    return new GalaxyAttributeInfo(parts[1], string.Empty, context);
            }
        }

        return null;
    }

    /// <summary>
    /// Tries to read the size and position stored in a text.
    /// </summary>
    /// <param name="text">
    /// The text.
    /// </param>
    /// <returns>
    /// The <see cref="RectangleF"/>, or an empty rectangle when it could not be read.
    /// </returns>
    private RectangleF TryFindSizeAndPosition(string text) {
        // Parse failures are swallowed, so an unreadable text just means no stored rectangle.
        if (!string.IsNullOrWhiteSpace(text)) {
            try {
                return GalaxyUtils.RectangleFFromString(text);
            } catch {
            }
        }

        return RectangleF.Empty;
    }

    /// <summary>
    /// The state shared while a graphic is imported.
    /// </summary>
    private sealed partial class ImportContext {
        /// <summary>
        /// Holds the nodes selected by XPath, the target symbol and back references for the
        /// handlers that run on the UI dispatcher.
        /// </summary>
        public XmlNodeList nodes;
        public ArchestraSymbolInfo symbolInfo;
        public GraphicImporter importer;
        public IGalaxyGraphic graphic;
    }

    /// <summary>
    /// The progress of an import.
    /// </summary>
    private sealed partial class ImportProgress {
        public ImportContext context;
        public string objectFolderPath;
        /// <summary>
        /// Starts at 1 and is advanced before OnNextBatch runs, so that handler sees the new page.
        /// </summary>
        public int pageNumber;
        public List<string> names;
    }

    /// <summary>
    /// The state of an image import.
    /// </summary>
    private sealed partial class ImageImportState {
        /// <summary>
        /// Filled by LoadImage on the UI thread and read by ImportImage once the call returns; the
        /// defaults set by ImportImage stay for any field LoadImage leaves unset.
        /// </summary>
        public Transform transform;
        public bool visible;
        public string imagePath;
        public PointF position;
        public SizeF size;
        public int transparency;
        public Point origin;
        public GraphicImporter importer;
        public XmlNode node;
    }

    /// <summary>
    /// The state of a placeholder import.
    /// </summary>
    private sealed partial class PlaceholderImportState {
        /// <summary>
        /// Carries the node and target symbol into BuildElement on the UI thread.
        /// </summary>
        public GraphicImporter importer;
        public XmlNode node;
        public ArchestraSymbolInfo symbolInfo;
    }

    /// <summary>
    /// The state of a line import.
    /// </summary>
    private sealed partial class LineImportState {
        public Transform transform;
        /// <summary>
        /// When not empty, it needs at least two points, since ImportLine reads the first two.
        /// </summary>
        public List<PointF> points;
        public bool visible;
        public ShapeStyle strokeStyle;
        public PointF position;
        public int transparency;
        public GraphicImporter importer;
        public XmlNode node;
        public ArchestraSymbolInfo symbolInfo;
    }

    /// <summary>
    /// The state of a transform adjustment.
    /// </summary>
    private sealed partial class TransformState {
        /// <summary>
        /// Inputs for Apply on the UI thread: the WPF transform, its relative origin and the
        /// element to adjust.
        /// </summary>
        public GraphicImporter importer;
        public Transform transform;
        public Point origin;
        public aaGraphicElement element;
    }

    /// <summary>
    /// The state of an embedded symbol import.
    /// </summary>
    private sealed partial class EmbeddedSymbolState {
        public string boundsText;
        /// <summary>
        /// A null embedded name means nothing is imported; whenever it is set, attributes is
        /// filtered without a null check, and contextualElement is used by the configuration step.
        /// </summary>
        public string embeddedName;
        public string elementName;
        public IEnumerable<GalaxyAttributeInfo> attributes;
        public Transform transform;
        public Point origin;
        public EmbeddedSymbol contextualElement;
        public HorizontalAlignment horizontalAlignment;
        public VerticalAlignment verticalAlignment;
        public GraphicImporter importer;
        public XmlNode node;
        public ArchestraSymbolInfo symbolInfo;
    }
}
