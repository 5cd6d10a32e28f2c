// Stand-in for the IDE's graphic library (ElleLix.Visualization.GraphicLibrary and its Public,
// Internal, WizardOptions, GraphicEditor, GalaxyProxy and AnimationEditor parts): the symbol
// container and its graphic elements, fills, line styles, fonts and animations. The graphic editor
// is a host program and is not rebuilt; this container records what is added to it (element kind,
// name, position, size, points, styles) and saves/loads that record as XML, so a saved symbol in
// the repository stand-in lists what the importer added.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ElleLix.Visualization.GraphicLibraryPublic
{
    public enum aaDataType { aaDataType_Boolean = 1, aaDataType_Integer = 2, aaDataType_Float = 3, aaDataType_String = 4 }
    public enum aaExpressionType { aaExprAnalogOutput = 1, aaExprBooleanOutput = 2, aaExprStringOutput = 3 }
}

namespace ElleLix.Visualization.GraphicLibrary
{
    using ElleLix.Visualization.GraphicLibraryPublic;
    using ElleLix.Visualization.WizardOptions;

    public enum aaLineCapType { aaLineCap_Flat = 0, aaLineCap_Round = 1, aaLineCap_Square = 2, aaLineCap_Triangle = 3 }
    public enum aaLinePattern { aaLinePattern_Solid = 0, aaLinePattern_Dash = 1, aaLinePattern_Dot = 2, aaLinePattern_DashDot = 3, aaLinePattern_DashDotDot = 4, aaLinePattern_LongDash = 5 }
    public enum aaTextAlignment
    {
        aaTextAlignment_TopLeft, aaTextAlignment_TopCenter, aaTextAlignment_TopRight,
        aaTextAlignment_MiddleLeft, aaTextAlignment_MiddleCenter, aaTextAlignment_MiddleRight,
        aaTextAlignment_BottomLeft, aaTextAlignment_BottomCenter, aaTextAlignment_BottomRight
    }
    public enum aaFillType { aaFillType_None = 0, aaFillType_Solid = 1, aaFillType_Gradient = 2 }
    public enum aaGradientType { aaGradientType_Linear = 0, aaGradientType_Radial = 1 }
    public enum aaGradientVariant { aaGradientVariant_Variant1 = 1, aaGradientVariant_Variant2, aaGradientVariant_Variant3, aaGradientVariant_Variant4 }
    public enum aaImageStyle { aaImageStyle_Normal = 0, aaImageStyle_Original = 1, aaImageStyle_Stretch = 2 }
    public enum aaAnimationType { aaAnimation_ValueDisplay = 1 }
    public enum aaAnimationDataType { aaAnimDataType_AnalogData = 1, aaAnimDataType_BooleanData = 2, aaAnimDataType_StringData = 3 }
    public enum aaDisplayReferenceType { aaDisplayNotReferenced = 0, aaDisplayReferenced = 1 }
    public enum aaSymbolReferenceType { aaSymbolNotReferenced = 0, aaSymbolReferenced = 1 }
    public enum aaDesignMode { aaSymbol = 1, aaDisplay = 2 }
    public enum aaInitializationMode { NoCompiledData = 0, CompiledData = 1 }
    public enum aaHostingAssembly { aaIDE = 1, aaRuntime = 2 }
    public enum aaCompileContext { aaVba = 1 }
    public enum aaElementBrowserDisplayType { aaElementBrowserDisplayAttribute = 1 }
    public enum aaExpressionEditType { eScript = 1, eScriptEx = 2 }

    /// <summary>A colour.</summary>
    public class aaColor : IDisposable
    {
        public void Dispose() { }

        public aaColor(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
        public static aaColor Black => new aaColor(System.Drawing.Color.Black);
        public override string ToString() => ColorTranslator.ToHtml(Color);
    }

    public class aaSolidFill : IDisposable
    {
        public void Dispose() { }

        public aaSolidFill(aaColor color, int transparency)
        {
            Color = color;
            Transparency = transparency;
        }

        public aaColor Color { get; }
        public int Transparency { get; }
        public override string ToString() => Color + "/" + Transparency.ToString(CultureInfo.InvariantCulture);
    }

    public class aaGradientStop
    {
        public aaGradientStop(aaColor color, float offset)
        {
            Color = color;
            Offset = offset;
        }

        public aaColor Color { get; }
        public float Offset { get; }
    }

    public class aaGradientFill : IDisposable
    {
        public void Dispose() { }

        public List<aaGradientStop> Stops { get; } = new List<aaGradientStop>();
        public aaGradientType GradientType { get; set; }
        public aaGradientVariant GradientVariant { get; set; }
        public float Direction { get; set; }
        public PointF CenterPoint { get; set; }
        public void AddGradientStop(aaGradientStop stop) => Stops.Add(stop);
        public override string ToString() => GradientType + ":" + string.Join(",", Stops.Select(s => s.Color + "@" + s.Offset.ToString(CultureInfo.InvariantCulture)));
    }

    /// <summary>A fill: none, solid or gradient.</summary>
    public class aaFillStyle : IDisposable
    {
        public aaFillStyle(aaFillType type)
        {
            FillType = type;
        }

        public aaFillStyle(aaColor color) : this(new aaSolidFill(color, 0))
        {
        }

        public aaFillStyle(aaSolidFill solid)
        {
            FillType = aaFillType.aaFillType_Solid;
            Solid = solid;
        }

        public aaFillStyle(aaGradientFill gradient)
        {
            FillType = aaFillType.aaFillType_Gradient;
            Gradient = gradient;
        }

        public aaFillType FillType { get; }
        public aaSolidFill Solid { get; }
        public aaGradientFill Gradient { get; }
        public void Dispose() { }
        public override string ToString() => FillType == aaFillType.aaFillType_Solid ? Solid.ToString() : FillType == aaFillType.aaFillType_Gradient ? Gradient.ToString() : "none";
    }

    public class aaLineStyle : IDisposable
    {
        public aaLineStyle(aaFillStyle fill, int weight, aaLinePattern pattern)
        {
            Fill = fill;
            Weight = weight;
            Pattern = pattern;
        }

        public aaFillStyle Fill { get; }
        public int Weight { get; }
        public aaLinePattern Pattern { get; }
        public void Dispose() { }
        public override string ToString() => Fill + " " + Weight.ToString(CultureInfo.InvariantCulture) + " " + Pattern;
    }

    public class aaLineStyleData
    {
        public aaLineStyle LineStyle { get; set; }
        public aaLineCapType StartCap { get; private set; }
        public aaLineCapType EndCap { get; private set; }

        public void SetLineEnds(aaLineCapType start, aaLineCapType end)
        {
            StartCap = start;
            EndCap = end;
        }
    }

    public class aaFont
    {
        public aaFont(Font font)
        {
            Font = font;
        }

        public Font Font { get; }
        public float Size => Font.Size;
    }

    /// <summary>An expression of an animation.</summary>
    public class aaExpression : IDisposable
    {
        public string ExpressionString { get; set; } = string.Empty;
        public string Expression { get; private set; } = string.Empty;

        /// <summary>Takes the edited expression text as the element's expression.</summary>
        public void Apply() => Expression = ExpressionString;

        public void Dispose() { }
        public aaExpressionType ExpectedExpressionType { get; set; }
    }

    public class aaAnimation : IDisposable
    {
        public aaAnimationType AnimationType { get; internal set; }
        public int InternalId { get; set; } = -1;
        public void Dispose() { }
    }

    public class aaValueDisplayAnimation : aaAnimation
    {
        public aaAnimationDataType AnimationDataType { get; set; }
        public List<aaExpression> Expressions { get; } = new List<aaExpression> { new aaExpression() };
    }

    public class aaShowDisplayAnimation : aaAnimation
    {
        public aaDisplayReferenceType DisplayReferenceType { get; set; }
        public string Display { get; set; }
    }

    public class aaShowSymbolAnimation : aaAnimation
    {
        public aaSymbolReferenceType SymbolReferenceType { get; set; }
        public string Symbol { get; set; }
    }

    /// <summary>A custom property (graphic attribute) of a symbol.</summary>
    public class aaGraphicAttribute : IDisposable
    {
        public aaGraphicAttribute(aaGraphicAttributeMgr manager)
        {
            Manager = manager;
        }

        public aaGraphicAttributeMgr Manager { get; }
        public string Name { get; set; }
        public string HierarchicalName { get; set; }
        public object Value { get; set; }
        public aaDataType DataType { get; set; }
        public aaExpression Expression { get; } = new aaExpression();
        public bool Applied { get; private set; }
        public void Apply() => Applied = true;
        public void Dispose() { }
    }

    public class aaGraphicAttributeMgr
    {
        internal aaGraphicAttributeMgr(aaGraphicElement owner)
        {
            Owner = owner;
        }

        public aaGraphicElement Owner { get; }

        /// <summary>The custom properties of the element, named hierarchically ("Symbol1.Level").</summary>
        public aaGraphicAttributeList GetAllAttributes()
        {
            var list = new aaGraphicAttributeList();
            foreach (var a in Owner.CustomProperties)
                list.Add(new aaGraphicAttribute(this) { Name = a.Name, HierarchicalName = Owner.Name + "." + a.Name, Value = a.Value, DataType = a.DataType });
            return list;
        }
    }

    public class aaGraphicAttributeList : List<aaGraphicAttribute>, IDisposable
    {
        public void Dispose() => Clear();
    }

    public class aaCustomProperties : List<aaGraphicAttribute>
    {
        public List<aaGraphicAttribute> Overrides { get; } = new List<aaGraphicAttribute>();
        public bool Contains(string name) => this.Any(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
        public bool ContainsHierarchical(string name) => this.Any(a => string.Equals(a.HierarchicalName ?? a.Name, name, StringComparison.OrdinalIgnoreCase))
            || Overrides.Any(a => string.Equals(a.HierarchicalName, name, StringComparison.OrdinalIgnoreCase));
        public void AddOverride(aaGraphicAttribute attribute) => Overrides.Add(attribute);
    }

    /// <summary>One element of a symbol: kind, name, bounds, styles.</summary>
    public class aaGraphicElement : IDisposable
    {
        private string m_Name;

        public aaGraphicElement(string kind)
        {
            Kind = kind;
            GraphicAttributeMgr = new aaGraphicAttributeMgr(this);
        }

        public string Kind { get; }
        public aaGraphicContainer ParentContainer { get; internal set; }

        /// <summary>Names are unique in a symbol; a taken name throws, as the editor refuses it.</summary>
        public string Name
        {
            get => m_Name;
            set
            {
                if (string.IsNullOrWhiteSpace(value) || value.Any(c => !char.IsLetterOrDigit(c) && c != '_' && c != '$' && c != '.'))
                    throw new ArgumentException("Not a valid element name: " + value);
                m_Name = value;
            }
        }

        public float X_Internal { get; set; }
        public float Y_Internal { get; set; }
        public float Width_Internal { get; set; }
        public float Height_Internal { get; set; }
        public float X { get => X_Internal; set => X_Internal = value; }
        public float Y { get => Y_Internal; set => Y_Internal = value; }
        public float Width { get => Width_Internal; set => Width_Internal = value; }
        public float Height { get => Height_Internal; set => Height_Internal = value; }
        public bool Visible { get; set; } = true;
        public int Transparency { get; set; }
        public int LineWeight { get; set; } = 1;
        public aaLinePattern LinePattern { get; set; }
        public aaFillStyle FillColor { get; set; }
        public aaFillStyle LineColor { get; set; }
        public aaLineStyleData LineStyleData { get; } = new aaLineStyleData();
        public aaLineStyle LineStyle { get => LineStyleData.LineStyle; set => LineStyleData.LineStyle = value; }
        public PointF AnchorPoint { get; set; }
        public float Angle { get; set; }
        public aaCustomProperties CustomProperties { get; } = new aaCustomProperties();
        public aaGraphicAttributeMgr GraphicAttributeMgr { get; }
        public List<aaAnimation> Animations { get; } = new List<aaAnimation>();
        public bool HasAnimations => Animations.Count > 0;
        public aaFillStyle FillStyle { get => FillColor; set => FillColor = value; }

        public aaAnimation AddAnimation(aaAnimationType type, bool enabled)
        {
            var animation = new aaValueDisplayAnimation { AnimationType = type };
            Animations.Add(animation);
            return animation;
        }

        public virtual void Dispose() { }

        internal virtual XElement ToXml()
        {
            var e = new XElement(Kind, new XAttribute("name", Name ?? string.Empty),
                new XAttribute("x", X), new XAttribute("y", Y), new XAttribute("width", Width), new XAttribute("height", Height));
            if (!Visible) e.Add(new XAttribute("visible", false));
            if (Transparency != 0) e.Add(new XAttribute("transparency", Transparency));
            if (FillColor != null) e.Add(new XAttribute("fill", FillColor));
            if (LineColor != null) e.Add(new XAttribute("lineColor", LineColor));
            if (LineStyle != null) e.Add(new XAttribute("line", LineStyle));
            if (Angle != 0) e.Add(new XAttribute("angle", Angle));
            foreach (var a in CustomProperties)
                e.Add(new XElement("property", new XAttribute("name", a.Name ?? string.Empty), new XAttribute("type", a.DataType)));
            foreach (var a in Animations.OfType<aaValueDisplayAnimation>())
                e.Add(new XElement("valueDisplay", new XAttribute("expression", a.Expressions[0].Expression ?? string.Empty)));
            return e;
        }
    }

    public class aaLine : aaGraphicElement
    {
        public aaLine(PointF start, PointF end) : base("line")
        {
            Start = start;
            End = end;
            X = Math.Min(start.X, end.X);
            Y = Math.Min(start.Y, end.Y);
            Width = Math.Abs(end.X - start.X);
            Height = Math.Abs(end.Y - start.Y);
        }

        public PointF Start { get; }
        public PointF End { get; }

        internal override XElement ToXml()
        {
            var e = base.ToXml();
            e.Add(new XAttribute("points", PointList.Format(new[] { Start, End })));
            return e;
        }
    }

    public class aaPolyLine : aaGraphicElement
    {
        public aaPolyLine(string kind, PointF[] points) : base(kind)
        {
            Points = points;
            if (points.Length > 0)
            {
                X = points.Min(p => p.X);
                Y = points.Min(p => p.Y);
                Width = points.Max(p => p.X) - X;
                Height = points.Max(p => p.Y) - Y;
            }
        }

        public PointF[] Points { get; }

        internal override XElement ToXml()
        {
            var e = base.ToXml();
            e.Add(new XAttribute("points", PointList.Format(Points)));
            return e;
        }
    }

    public class aaPolygon : aaPolyLine
    {
        public aaPolygon(PointF[] points) : base("polygon", points) { }
    }

    public class aaPath : aaGraphicElement
    {
        public aaPath(IEnumerable<aaGraphicElement> parts) : base("path")
        {
            Parts = parts.ToList();
        }

        public List<aaGraphicElement> Parts { get; }

        internal override XElement ToXml()
        {
            var e = base.ToXml();
            e.Add(Parts.Select(p => p.ToXml()));
            return e;
        }
    }

    public class aaText : aaGraphicElement
    {
        public aaText() : base("text") { }
        public string Text { get; set; } = string.Empty;
        public aaFont Font { get; set; } = new aaFont(SystemFonts.DefaultFont);
        public aaFillStyle TextColor { get; set; }
        public aaTextAlignment Alignment { get; set; }

        internal override XElement ToXml()
        {
            var e = base.ToXml();
            e.Add(new XAttribute("text", Text ?? string.Empty), new XAttribute("font", Font.Font.Name + " " + Font.Size.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("alignment", Alignment));
            if (TextColor != null) e.Add(new XAttribute("textColor", TextColor));
            return e;
        }
    }

    public class aaImage : aaGraphicElement
    {
        public aaImage(Image image) : base("image")
        {
            Image = image;
        }

        public Image Image { get; }
        public aaImageStyle ImageStyle { get; set; }
    }

    public partial class aaGroup : aaGraphicContainer
    {
        public aaGroup() : base("group") { }
    }

    public class aaEmbeddedClientControl : aaGraphicElement
    {
        public aaEmbeddedClientControl() : base("clientControl") { }
        public string ClientControlReference { get; set; }
        public int InternalId { get; set; } = -1;
    }

    public class aaLocaleManager
    {
        public List<int> Locales { get; } = new List<int>();
    }

    /// <summary>An embedded symbol: a reference to another symbol of the galaxy with its wizard options and substitutable strings.</summary>
    public class aaEmbeddedSymbol : aaGraphicElement
    {
        public aaEmbeddedSymbol(string symbolReference) : base("embeddedSymbol")
        {
            SymbolReference = symbolReference;
        }

        public string SymbolReference { get; set; }
        public int InternalId { get; set; } = -1;
        public aaGraphicWizardManager GraphicWizardManager { get; } = new aaGraphicWizardManager();
        public aaLocaleManager LocaleManager { get; } = new aaLocaleManager();
        public Dictionary<string, string> WizardOptionOverrides { get; } = new Dictionary<string, string>();

        /// <summary>The substitutable strings: the texts of the embedded symbol (here its own texts recorded as substitutions).</summary>
        public List<aaStringSubstitutionItem> SubstitutableStrings { get; } = new List<aaStringSubstitutionItem>();

        public bool GetSubstitutableStrings(aaSubstitutableStringsList list)
        {
            foreach (var item in SubstitutableStrings)
            {
                if (!list.TryGetValue(item.Text, out var items))
                    list[item.Text] = items = new aaStringSubstitutionItemList();
                items.Add(item);
            }
            return list.Count > 0;
        }

        public object GetCurrentProperties(Attribute[] filter) => WizardOptionOverrides;

        public void OverrideSymbolWizardOptions(Dictionary<string, string> options, bool apply)
        {
            foreach (var o in options)
                WizardOptionOverrides[o.Key] = o.Value;
        }

        internal override XElement ToXml()
        {
            var e = base.ToXml();
            e.Add(new XAttribute("symbol", SymbolReference ?? string.Empty));
            foreach (var o in WizardOptionOverrides)
                e.Add(new XElement("wizardOption", new XAttribute("name", o.Key), new XAttribute("value", o.Value ?? string.Empty)));
            foreach (var s in SubstitutableStrings.Where(s => s.Substitution != null))
                e.Add(new XElement("substitution", new XAttribute("text", s.Text), new XAttribute("value", s.Substitution)));
            foreach (var o in CustomProperties.Overrides)
                e.Add(new XElement("override", new XAttribute("name", o.HierarchicalName ?? string.Empty), new XAttribute("value", Convert.ToString(o.Value, CultureInfo.InvariantCulture) ?? string.Empty)));
            return e;
        }
    }

    public class aaStringSubstitutionItem : IDisposable
    {
        public aaStringSubstitutionItem(string text, aaBaseElementLocale locale)
        {
            Text = text;
            BaseElementLocale = locale;
        }

        public string Text { get; }
        public string Substitution { get; internal set; }
        public aaBaseElementLocale BaseElementLocale { get; }
        public void Dispose() { }
    }

    public class aaBaseElementLocale
    {
        public void ApplyStringSubstitution(string value, aaStringSubstitutionItem item) => item.Substitution = value;
    }

    public class aaStringSubstitutionItemList : List<aaStringSubstitutionItem>
    {
    }

    public class aaSubstitutableStringsList : Dictionary<string, aaStringSubstitutionItemList>, IDisposable
    {
        public void Dispose() => Clear();
    }

    /// <summary>A container of elements (a group or a symbol).</summary>
    public class aaGraphicContainer : aaGraphicElement, IEnumerable<aaGraphicElement>
    {
        protected readonly List<aaGraphicElement> m_Elements = new List<aaGraphicElement>();

        public aaGraphicContainer(string kind) : base(kind) { }

        public int Count => m_Elements.Count;
        public aaGraphicElement this[int index] => m_Elements[index];
        public int SelectionCount { get; set; }

        internal aaGraphicContainer Root => ParentContainer == null ? this : ParentContainer.Root;

        internal IEnumerable<aaGraphicElement> AllElements() =>
            m_Elements.SelectMany(e => e is aaGraphicContainer c ? new[] { e }.Concat(c.AllElements()) : new[] { e });

        protected T Add<T>(T element) where T : aaGraphicElement
        {
            element.ParentContainer = this;
            var n = 1;
            while (Root.AllElements().Any(e => string.Equals(e.Name, element.Kind + n, StringComparison.OrdinalIgnoreCase)))
                n++;
            element.Name = element.Kind + n.ToString(CultureInfo.InvariantCulture);
            m_Elements.Add(element);
            return element;
        }

        public aaGraphicElement GetElement(string name) => AllElements().FirstOrDefault(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));

        public void RemoveGraphicElement(aaGraphicElement element)
        {
            if (!m_Elements.Remove(element))
                foreach (var c in m_Elements.OfType<aaGraphicContainer>())
                    c.RemoveGraphicElement(element);
        }

        public IEnumerator<aaGraphicElement> GetEnumerator() => m_Elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override XElement ToXml()
        {
            var e = base.ToXml();
            e.Add(m_Elements.Select(x => x.ToXml()));
            return e;
        }

        public static void GetEmbeddedLibraryGraphicsRelativeReferences(aaSymbolGraphicContainer container, ArrayList references) { }

        public static void GetEmbeddedLibraryGraphicsRelativeVisualElementReferences(aaSymbolGraphicContainer container, ArrayList references) { }
    }

    internal static class PointList
    {
        public static string Format(IEnumerable<PointF> points) =>
            string.Join(" ", points.Select(p => p.X.ToString(CultureInfo.InvariantCulture) + "," + p.Y.ToString(CultureInfo.InvariantCulture)));
    }
}
