// Stand-in for the model classes of the commercial drawing library (WW.Cad.Model, .Tables,
// .Objects): the drawing read from a DXF file (layers, text styles, blocks, layouts and the
// model-space entities) and the extended data ("xdata") attached to its entities and blocks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;

namespace WW.Cad.Model
{
    /// <summary>A drawing: its tables, blocks, layouts and model-space entities.</summary>
    public class DxfModel
    {
        public DxfModel()
        {
            ZeroLayer = new DxfLayer("0");
            Layers.Add(ZeroLayer);
            ModelLayout = new DxfLayout(this, "Model", null);
            Layouts.Add(ModelLayout);
        }

        public string FileName { get; internal set; }

        public List<DxfLayer> Layers { get; } = new List<DxfLayer>();

        public DxfLayer ZeroLayer { get; }

        public List<DxfTextStyle> TextStyles { get; } = new List<DxfTextStyle>();

        /// <summary>The block definitions, without the blocks that hold the layouts' entities.</summary>
        public List<DxfBlock> Blocks { get; } = new List<DxfBlock>();

        /// <summary>The model layout first, then the paper layouts in tab order.</summary>
        public List<DxfLayout> Layouts { get; } = new List<DxfLayout>();

        public DxfLayout ModelLayout { get; }

        /// <summary>The layout kept for plotting only; a DXF file read by the stand-in has none (null).</summary>
        public DxfLayout PlotPaper { get; internal set; }

        /// <summary>The model-space entities.</summary>
        public List<DxfEntity> Entities { get; } = new List<DxfEntity>();

        internal List<DxfEntity> PaperSpaceEntities { get; } = new List<DxfEntity>();

        internal Dictionary<string, List<DxfEntity>> LayoutBlockEntities { get; } = new Dictionary<string, List<DxfEntity>>(StringComparer.OrdinalIgnoreCase);

        public DxfLayer GetLayer(string name)
        {
            if (string.IsNullOrEmpty(name))
                return ZeroLayer;
            var layer = Layers.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
            if (layer == null)
            {
                // A layer named by an entity but missing from the table is created as DXF readers do.
                layer = new DxfLayer(name);
                Layers.Add(layer);
            }
            return layer;
        }

        public DxfTextStyle GetTextStyle(string name)
        {
            if (string.IsNullOrEmpty(name))
                name = "Standard";
            var style = TextStyles.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
            if (style == null)
            {
                style = new DxfTextStyle(name, null);
                TextStyles.Add(style);
            }
            return style;
        }
    }

    /// <summary>One application's extended data on an entity or block: its id and values.</summary>
    public class DxfExtendedData
    {
        public DxfExtendedData(DxfAppId appId)
        {
            AppId = appId;
        }

        public DxfAppId AppId { get; }

        public List<IExtendedDataValue> Values { get; } = new List<IExtendedDataValue>();

        /// <summary>A value of extended data: its DXF group code and text.</summary>
        public interface IExtendedDataValue
        {
            int GroupCode { get; }
        }

        /// <summary>A string value (group 1000).</summary>
        public sealed class String : IExtendedDataValue
        {
            public String(string value)
            {
                Value = value;
            }

            public string Value { get; }

            public int GroupCode => 1000;

            public override string ToString() => Value;
        }

        /// <summary>A handle of another object of the drawing (group 1005); null when none is given.</summary>
        public sealed class DatabaseHandle : IExtendedDataValue
        {
            public DatabaseHandle(ulong? value)
            {
                Value = value;
            }

            public ulong? Value { get; }

            public int GroupCode => 1005;

            public override string ToString() => Value.HasValue ? Value.Value.ToString("X", CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>Any other value (numbers, points, control strings), kept as its code and text.</summary>
        public sealed class Other : IExtendedDataValue
        {
            public Other(int groupCode, string text)
            {
                GroupCode = groupCode;
                Text = text;
            }

            public int GroupCode { get; }

            public string Text { get; }

            public override string ToString() => Text;
        }
    }

    public class DxfExtendedDataCollection : List<DxfExtendedData>
    {
    }
}

namespace WW.Cad.Model.Tables
{
    public class DxfLayer
    {
        public DxfLayer(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>The colour index (ACI); 7 is white/black.</summary>
        public short Color { get; set; } = 7;

        /// <summary>Line weight in 1/100 mm; negative values are ByLayer/ByBlock/Default.</summary>
        public short LineWeight { get; set; } = -3;

        public override string ToString() => Name;
    }

    /// <summary>A font family known by name only (the stand-in loads no fonts).</summary>
    public sealed class TextFontFamily
    {
        public TextFontFamily(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }

    public class DxfTextStyle
    {
        public DxfTextStyle(string name, string fontFile)
        {
            Name = name;
            FontFile = fontFile;
            var family = string.IsNullOrWhiteSpace(fontFile) ? "Arial" : System.IO.Path.GetFileNameWithoutExtension(fontFile);
            FontFamily = new TextFontFamily(family);
        }

        public string Name { get; }

        public string FontFile { get; }

        public TextFontFamily FontFamily { get; }

        public System.Drawing.FontStyle FontStyle { get; set; } = System.Drawing.FontStyle.Regular;
    }

    /// <summary>The application id that names a set of extended data.</summary>
    public class DxfAppId
    {
        /// <summary>The application id of the extended data a caller tags objects with.</summary>
        public const string Xdata = "XDATA";

        public DxfAppId(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }

    /// <summary>A block definition: named entities placed by inserts.</summary>
    public class DxfBlock
    {
        public DxfBlock(DxfModel model, string name)
        {
            Model = model;
            Name = name;
        }

        public string Name { get; }

        public DxfModel Model { get; }

        /// <summary>Block flags (group 70): 1 anonymous, 2 has attributes, 4 external reference.</summary>
        public int Flags { get; set; }

        public WW.Math.Point3D BasePoint { get; set; }

        /// <summary>Anonymous blocks have flag 1 or a name beginning with '*'.</summary>
        public bool IsAnonymous => (Flags & 1) != 0 || Name.StartsWith("*", StringComparison.Ordinal);

        public List<DxfEntity> Entities { get; } = new List<DxfEntity>();

        public DxfExtendedDataCollection ExtendedDataCollection { get; } = new DxfExtendedDataCollection();

        public IEnumerable<DxfAttributeDefinition> GetAttributeDefinitions() => Entities.OfType<DxfAttributeDefinition>();

        public override string ToString() => Name;
    }
}

namespace WW.Cad.Model.Objects
{
    /// <summary>A layout: the model layout or a paper (sheet) layout with its entities and viewports.</summary>
    public class DxfLayout
    {
        private readonly string blockName;

        public DxfLayout(DxfModel model, string name, string blockName)
        {
            Model = model;
            Name = name;
            this.blockName = blockName;
        }

        public DxfModel Model { get; }

        public string Name { get; }

        public bool PaperSpace => this != Model.ModelLayout;

        /// <summary>The model layout holds the model-space entities; a paper layout those of its block.</summary>
        public IList<DxfEntity> Entities
        {
            get
            {
                if (!PaperSpace)
                    return Model.Entities;
                if (string.Equals(blockName, "*Paper_Space", StringComparison.OrdinalIgnoreCase))
                    return Model.PaperSpaceEntities;
                List<DxfEntity> entities;
                return Model.LayoutBlockEntities.TryGetValue(blockName ?? string.Empty, out entities) ? entities : new List<DxfEntity>();
            }
        }

        /// <summary>The entities in drawing order (the stand-in keeps the file's order).</summary>
        public IEnumerable<DxfEntity> GetSortedEntities() => Entities.ToList();

        public DxfViewportCollection Viewports
        {
            get
            {
                var viewports = new DxfViewportCollection();
                viewports.AddRange(Entities.OfType<DxfViewport>());
                return viewports;
            }
        }

        public override string ToString() => Name;
    }
}
