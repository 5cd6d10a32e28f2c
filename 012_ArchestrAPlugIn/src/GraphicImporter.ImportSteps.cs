using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using melretro.ArchestrAPlugIn;
using melretro.ArchestrAPlugIn.Localization;
using melretro.GBI.Common;
using melretro.GBI.Common.Models;
using PointF = System.Drawing.PointF;

/// <summary>
/// The steps of an import that run on the UI thread: creating and finishing the symbols of the
/// batches, and reading one exchange-file element into the state its importer goes on with.
/// </summary>
internal sealed partial class GraphicImporter {
    private sealed partial class ImportContext {
        /// <summary>
        /// After the last batch the graphic counts as imported and shows the saved symbol.
        /// </summary>
        public void OnCompleted() {
            var rule = graphic.Bindings.GraphicRule;
            symbolInfo = null;
            rule.Imported = true;
            rule.ExistsInGalaxy = true;
            rule.TargetThumbnail = GalaxyUtils.CreateThumbnailImageSource(importer._Galaxy.GetThumbnailData(rule));
        }
    }

    private sealed partial class ImportProgress {
        /// <summary>
        /// Creates the symbol of the first batch, in the folder of the object it belongs to.
        /// </summary>
        public void OnStarted() {
            context.symbolInfo = context.importer.CreateSymbol(context.graphic.Bindings.GraphicRule, pageNumber, objectFolderPath);
        }

        /// <summary>
        /// A full batch is grouped and saved; its symbol is done with.
        /// </summary>
        public void OnBatchFull() {
            context.importer.FinishSymbol(context.symbolInfo, names);
            context.symbolInfo = null;
        }

        /// <summary>
        /// The next batch goes into a new symbol numbered after the page.
        /// </summary>
        public void OnNextBatch() {
            context.symbolInfo = context.importer.CreateSymbol(context.graphic.Bindings.GraphicRule, pageNumber, objectFolderPath);
        }

        /// <summary>
        /// The last (partial) batch is grouped and saved.
        /// </summary>
        public void OnElementsImported() {
            if (context.symbolInfo != null)
                context.importer.FinishSymbol(context.symbolInfo, names);
            context.symbolInfo = null;
        }
    }

    private sealed partial class ImageImportState {
        /// <summary>
        /// Reads an Image element: its file (relative to the exchange file), position, size,
        /// opacity, visibility and transform.
        /// </summary>
        public void LoadImage() {
            var image = GalaxyUtils.LoadFromString<System.Windows.Controls.Image>(node.OuterXml);
            var source = node.Attributes["Source"] != null ? node.Attributes["Source"].Value : null;
            if (!string.IsNullOrWhiteSpace(source)) {
                Uri uri;
                if (Uri.TryCreate(source, UriKind.Absolute, out uri) && uri.IsFile)
                    source = uri.LocalPath;
                imagePath = Path.IsPathRooted(source) ? source : Path.Combine(Path.GetDirectoryName(importer._Graphic.ExchangeFilePath), source);
            }

            if (image == null)
                return;

            position = importer.GetPosition(image, true);
            size = new System.Drawing.SizeF(double.IsNaN(image.Width) ? 0f : (float)image.Width, double.IsNaN(image.Height) ? 0f : (float)image.Height);
            transparency = importer.GetTransparency(image.Opacity);
            visible = image.Visibility == Visibility.Visible;
            transform = image.RenderTransform;
            origin = image.RenderTransformOrigin;
        }
    }

    private sealed partial class LineImportState {
        /// <summary>
        /// Reads a Line element: its two ends, stroke, position, opacity, visibility and transform.
        /// </summary>
        public void LoadLine() {
            var line = GalaxyUtils.LoadFromString<System.Windows.Shapes.Line>(node.OuterXml);
            if (line == null)
                return;

            points.Add(new PointF((float)line.X1, (float)line.Y1));
            points.Add(new PointF((float)line.X2, (float)line.Y2));
            strokeStyle = importer.createAaLineStyle(line, System.Drawing.Color.Transparent, symbolInfo);
            position = importer.GetPosition(line, false);
            transparency = importer.GetTransparency(line.Opacity);
            visible = line.Visibility == Visibility.Visible;
            transform = line.RenderTransform;
        }
    }

    private sealed partial class PlaceholderImportState {
        /// <summary>
        /// A Canvas draws nothing itself: it keeps its place in the symbol as an unfilled,
        /// unstroked rectangle of its bounds.
        /// </summary>
        public void BuildElement() {
            var canvas = GalaxyUtils.LoadFromString(node.OuterXml);
            if (canvas == null)
                return;

            var pos = importer.GetPosition(canvas, true);
            var width = double.IsNaN(canvas.Width) ? 0f : (float)canvas.Width;
            var height = double.IsNaN(canvas.Height) ? 0f : (float)canvas.Height;
            if (width <= 0f || height <= 0f)
                return;

            var placeholder = symbolInfo.SymbolContainer.AddRectangle(float.IsNaN(pos.X) ? 0f : pos.X, float.IsNaN(pos.Y) ? 0f : pos.Y, width, height);
            placeholder.FillColor = importer.CreateAaFillStyle(null, System.Drawing.Color.Transparent, symbolInfo);
            placeholder.LineWeight = 0;
            placeholder.Visible = canvas.Visibility == Visibility.Visible;
            if (!string.IsNullOrWhiteSpace(canvas.Name)) {
                try {
                    placeholder.Name = canvas.Name;
                } catch {
                }
            }

            importer.AdjustTransforms(canvas.RenderTransform, canvas.RenderTransformOrigin, placeholder);
            symbolInfo.UsedElements.Add(placeholder);
        }
    }

    private sealed partial class TransformState {
        /// <summary>
        /// Applies scale (about the transform origin), rotation and translation to the element.
        /// A skew or flip matrix is left out, as the editor's elements can't hold it.
        /// </summary>
        public void Apply() {
            if (transform == null || element == null || transform.Value.IsIdentity)
                return;

            PointF pivot = importer.GetOriginPosition(element, origin);
            var scale = importer.GetScaleTransform(transform);
            if (scale != null) {
                var sx = (float)Math.Abs(scale.ScaleX);
                var sy = (float)Math.Abs(scale.ScaleY);
                element.X_Internal = pivot.X - (pivot.X - element.X_Internal) * sx;
                element.Y_Internal = pivot.Y - (pivot.Y - element.Y_Internal) * sy;
                element.Width_Internal *= sx;
                element.Height_Internal *= sy;
            }

            var rotation = importer.GetRotationTransform(transform);
            if (rotation != null)
                element.Angle = (float)rotation.Angle;

            var translation = importer.GetTranslationTransform(transform, new Point(pivot.X, pivot.Y));
            if (translation != null) {
                element.X_Internal += (float)translation.X;
                element.Y_Internal += (float)translation.Y;
            }
        }
    }

    private sealed partial class EmbeddedSymbolState {
        /// <summary>
        /// Reads an Embedded element: the symbol it embeds (AASymbol), its name, bounds (Tag),
        /// alignments, attribute values and transform.
        /// </summary>
        public void LoadUserControl() {
            var element = node as XmlElement;
            if (element == null || !element.HasAttribute("AASymbol"))
                return;

            embeddedName = element.GetAttribute("AASymbol");
            elementName = element.HasAttribute(Resources.attrs_GElemName) ? element.GetAttribute(Resources.attrs_GElemName) : null;
            boundsText = element.HasAttribute(melretro.GBI.Common.Localization.Resources.lblTag) ? element.GetAttribute(melretro.GBI.Common.Localization.Resources.lblTag) : null;

            HorizontalAlignment horizontal;
            if (Enum.TryParse(element.GetAttribute("HorizontalAlignment"), out horizontal))
                horizontalAlignment = horizontal;
            VerticalAlignment vertical;
            if (Enum.TryParse(element.GetAttribute("VerticalAlignment"), out vertical))
                verticalAlignment = vertical;

            var values = new List<GalaxyAttributeInfo>();
            foreach (var list in element.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Attributes")) {
                foreach (var item in list.ChildNodes.OfType<XmlElement>()) {
                    GalaxyAttributeContext context;
                    if (!Enum.TryParse(item.GetAttribute(melretro.GBI.Common.Localization.Resources.lblContext), out context))
                        context = GalaxyAttributeContext.Default;
                    values.Add(new GalaxyAttributeInfo(item.GetAttribute("Key"), item.GetAttribute("Value"), context));
                }
            }
            attributes = values;

            var renderTransform = element.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName.EndsWith(".RenderTransform", StringComparison.Ordinal));
            if (renderTransform != null)
                transform = ReadTransform(renderTransform);

            contextualElement = new EmbeddedSymbol { AASymbol = embeddedName, Attributes = values };
            if (!string.IsNullOrWhiteSpace(elementName)) {
                try {
                    contextualElement.Name = elementName;
                } catch {
                }
            }
        }

        static Transform ReadTransform(XmlElement renderTransform) {
            var group = new TransformGroup();
            foreach (var t in renderTransform.GetElementsByTagName("*").OfType<XmlElement>()) {
                switch (t.LocalName) {
                    case "ScaleTransform":
                        group.Children.Add(new ScaleTransform(Number(t, "ScaleX", 1), Number(t, "ScaleY", 1)));
                        break;
                    case "SkewTransform":
                        group.Children.Add(new SkewTransform(Number(t, "AngleX", 0), Number(t, "AngleY", 0)));
                        break;
                    case "RotateTransform":
                        group.Children.Add(new RotateTransform(Number(t, "Angle", 0)));
                        break;
                    case "TranslateTransform":
                        group.Children.Add(new TranslateTransform(Number(t, "X", 0), Number(t, "Y", 0)));
                        break;
                }
            }
            return group;
        }

        static double Number(XmlElement element, string name, double fallback) {
            double value;
            return double.TryParse(element.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : fallback;
        }
    }
}
