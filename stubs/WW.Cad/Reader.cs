// Stand-in for the file readers of the commercial drawing library (WW.Cad.IO): CadReader reads an
// ASCII DXF file (tables LAYER, STYLE and BLOCK_RECORD; BLOCKS; ENTITIES; LAYOUT objects; extended
// data) into a DxfModel. DWG, the library's own binary format, and binary DXF are not read: the
// readers say so with a NotSupportedException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.IO
{
    /// <summary>Reads a drawing file of any format the library knows (the stand-in: ASCII DXF).</summary>
    public static class CadReader
    {
        /// <summary>Reads the file; the flag (a reading option of the library) changes nothing here.</summary>
        public static DxfModel Read(string filename, bool flag)
        {
            // The flag argument is ignored, and only ASCII DXF is read; the library's CadReader
            // also reads DWG and binary DXF files, which this stub refuses with a
            // NotSupportedException from DxfFileReader.Read.
            return DxfFileReader.Read(filename);
        }
    }

    /// <summary>Reads DWG files: the stand-in can't (DWG is the library's own format).</summary>
    public static class DwgReader
    {
        public static DxfModel Read(string filename)
        {
            // Every call throws, so no DWG file is ever read here, unlike the library's DwgReader,
            // which reads DWG files into a DxfModel.
            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture,
                "{0}: DWG files are read by the commercial drawing library only; this stand-in reads ASCII DXF files (CadReader).", filename));
        }
    }

    internal sealed class DxfFileReader
    {
        private readonly List<KeyValuePair<int, string>> pairs = new List<KeyValuePair<int, string>>();
        private readonly DxfModel model = new DxfModel();
        private readonly Dictionary<string, string> blockRecordNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, DxfExtendedDataCollection> blockRecordXData = new Dictionary<string, DxfExtendedDataCollection>(StringComparer.OrdinalIgnoreCase);
        private readonly List<DxfInsert> inserts = new List<DxfInsert>();
        private readonly List<KeyValuePair<int, DxfLayout>> paperLayouts = new List<KeyValuePair<int, DxfLayout>>();
        private int index;

        public static DxfModel Read(string filename)
        {
            var bytes = File.ReadAllBytes(filename);
            var head = Encoding.ASCII.GetString(bytes, 0, System.Math.Min(bytes.Length, 22));
            // A DWG or binary DXF file is refused before any parsing, so callers that depend on
            // those formats get a NotSupportedException from this stub instead of a model.
            if (head.StartsWith("AC10", StringComparison.Ordinal) || head.StartsWith("AC1.", StringComparison.Ordinal))
                throw new NotSupportedException(filename + ": a DWG file; this stand-in of the drawing library reads ASCII DXF files only.");
            if (head.StartsWith("AutoCAD Binary DXF", StringComparison.Ordinal))
                throw new NotSupportedException(filename + ": a binary DXF file; this stand-in of the drawing library reads ASCII DXF files only.");
            var reader = new DxfFileReader();
            reader.Parse(Encoding.UTF8.GetString(bytes));
            reader.Build();
            reader.model.FileName = filename;
            return reader.model;
        }

        private void Parse(string text)
        {
            var lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code;
                if (!int.TryParse(lines[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                    throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Not an ASCII DXF file: line {0} is no group code.", i + 1));
                pairs.Add(new KeyValuePair<int, string>(code, lines[i + 1].TrimEnd()));
            }
        }

        private bool AtEnd => index >= pairs.Count;

        private KeyValuePair<int, string> Current => pairs[index];

        private bool Is(int code, string value) => !AtEnd && Current.Key == code && string.Equals(Current.Value.Trim(), value, StringComparison.OrdinalIgnoreCase);

        /// <summary>The pairs of one record: from its 0 pair (excluded) to the next 0 pair.</summary>
        private List<KeyValuePair<int, string>> ReadRecord()
        {
            index++;
            var record = new List<KeyValuePair<int, string>>();
            while (!AtEnd && Current.Key != 0)
            {
                record.Add(Current);
                index++;
            }
            return record;
        }

        private void Build()
        {
            while (!AtEnd)
            {
                if (Is(0, "SECTION"))
                {
                    index++;
                    var name = !AtEnd && Current.Key == 2 ? Current.Value.Trim().ToUpperInvariant() : string.Empty;
                    index++;
                    switch (name)
                    {
                        case "TABLES":
                            ReadTables();
                            break;
                        case "BLOCKS":
                            ReadBlocks();
                            break;
                        case "ENTITIES":
                            ReadEntities(model.Entities, model.PaperSpaceEntities, true);
                            break;
                        case "OBJECTS":
                            ReadObjects();
                            break;
                        default:
                            SkipSection();
                            break;
                    }
                }
                else if (Is(0, "EOF"))
                {
                    break;
                }
                else
                {
                    index++;
                }
            }
            foreach (var insert in inserts)
                insert.Block = model.Blocks.FirstOrDefault(b => string.Equals(b.Name, insert.BlockName, StringComparison.OrdinalIgnoreCase));
            foreach (var block in model.Blocks)
            {
                DxfExtendedDataCollection xdata;
                if (blockRecordXData.TryGetValue(block.Name, out xdata))
                    block.ExtendedDataCollection.InsertRange(0, xdata);
            }
            if (paperLayouts.Count == 0 && model.PaperSpaceEntities.Count > 0)
                paperLayouts.Add(new KeyValuePair<int, DxfLayout>(1, new DxfLayout(model, "Layout1", "*Paper_Space")));
            model.Layouts.AddRange(paperLayouts.OrderBy(p => p.Key).Select(p => p.Value));
        }

        private void SkipSection()
        {
            while (!AtEnd && !Is(0, "ENDSEC"))
                index++;
            index++;
        }

        private void ReadTables()
        {
            while (!AtEnd && !Is(0, "ENDSEC"))
            {
                if (Current.Key != 0)
                {
                    index++;
                    continue;
                }
                var type = Current.Value.Trim().ToUpperInvariant();
                var record = ReadRecord();
                switch (type)
                {
                    case "LAYER":
                        var layer = model.GetLayer(Text(record, 2));
                        layer.Color = (short)System.Math.Abs(Int(record, 62, 7));
                        layer.LineWeight = (short)Int(record, 370, -3);
                        break;
                    case "STYLE":
                        var name = Text(record, 2);
                        if (!string.IsNullOrEmpty(name))
                        {
                            model.TextStyles.RemoveAll(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                            model.TextStyles.Add(new DxfTextStyle(name, Text(record, 3)));
                        }
                        break;
                    case "BLOCK_RECORD":
                        var recordName = Text(record, 2);
                        var handle = Text(record, 5);
                        if (!string.IsNullOrEmpty(handle) && recordName != null)
                            blockRecordNames[handle] = recordName;
                        var xdata = ExtendedData(record);
                        if (recordName != null && xdata.Count > 0)
                            blockRecordXData[recordName] = xdata;
                        break;
                }
            }
            index++;
        }

        private void ReadBlocks()
        {
            while (!AtEnd && !Is(0, "ENDSEC"))
            {
                if (!Is(0, "BLOCK"))
                {
                    index++;
                    continue;
                }
                var record = ReadRecord();
                var name = Text(record, 2) ?? string.Empty;
                var entities = new List<DxfEntity>();
                ReadEntities(entities, entities, false);
                if (Is(0, "ENDBLK"))
                    ReadRecord();
                if (name.StartsWith("*Model_Space", StringComparison.OrdinalIgnoreCase) || name.StartsWith("*Paper_Space", StringComparison.OrdinalIgnoreCase))
                {
                    // The layouts' own blocks: the active ones repeat the ENTITIES section; others hold a paper layout.
                    if (!string.Equals(name, "*Model_Space", StringComparison.OrdinalIgnoreCase) && !string.Equals(name, "*Paper_Space", StringComparison.OrdinalIgnoreCase))
                        model.LayoutBlockEntities[name] = entities;
                    continue;
                }
                var block = new DxfBlock(model, name)
                {
                    Flags = Int(record, 70, 0),
                    BasePoint = Point(record, 10),
                };
                block.ExtendedDataCollection.AddRange(ExtendedData(record));
                block.Entities.AddRange(entities);
                model.Blocks.Add(block);
            }
            index++;
        }

        private void ReadObjects()
        {
            while (!AtEnd && !Is(0, "ENDSEC"))
            {
                if (!Is(0, "LAYOUT"))
                {
                    index++;
                    continue;
                }
                var record = ReadRecord();
                // After the AcDbLayout marker: 1 the name, 71 the tab order, 330 the layout's block record.
                int start = record.FindIndex(p => p.Key == 100 && p.Value.Trim() == "AcDbLayout");
                var own = start >= 0 ? record.Skip(start).ToList() : record;
                var name = Text(own, 1) ?? Text(record, 1);
                var recordHandle = Text(own, 330);
                string blockName;
                if (name == null || string.Equals(name, "Model", StringComparison.OrdinalIgnoreCase))
                    continue;
                if (recordHandle == null || !blockRecordNames.TryGetValue(recordHandle, out blockName))
                    blockName = "*Paper_Space";
                if (blockName.StartsWith("*Model_Space", StringComparison.OrdinalIgnoreCase))
                    continue;
                paperLayouts.Add(new KeyValuePair<int, DxfLayout>(Int(own, 71, paperLayouts.Count + 1), new DxfLayout(model, name, blockName)));
            }
            index++;
        }

        /// <summary>Reads entities up to ENDBLK, ENDSEC or EOF: model ones to one list, paper-space ones (67 = 1) to the other.</summary>
        private void ReadEntities(List<DxfEntity> modelSpace, List<DxfEntity> paperSpace, bool splitBySpace)
        {
            while (!AtEnd && !Is(0, "ENDSEC") && !Is(0, "ENDBLK") && !Is(0, "EOF"))
            {
                if (Current.Key != 0)
                {
                    index++;
                    continue;
                }
                var type = Current.Value.Trim().ToUpperInvariant();
                var record = ReadRecord();
                var entity = CreateEntity(type, record);
                if (entity == null)
                    continue;
                if (type == "POLYLINE")
                    ReadVertices((DxfPolyline2D)entity);
                if (type == "INSERT" && Int(record, 66, 0) == 1)
                    ReadAttributes((DxfInsert)entity);
                (splitBySpace && entity.PaperSpace ? paperSpace : modelSpace).Add(entity);
            }
        }

        private void ReadVertices(DxfPolyline2D polyline)
        {
            while (Is(0, "VERTEX"))
            {
                var vertex = ReadRecord();
                polyline.Vertices.Add(new Point2D(Real(vertex, 10, 0), Real(vertex, 20, 0)));
                polyline.Bulges.Add(Real(vertex, 42, 0));
            }
            if (Is(0, "SEQEND"))
                ReadRecord();
        }

        private void ReadAttributes(DxfInsert insert)
        {
            while (Is(0, "ATTRIB"))
            {
                var record = ReadRecord();
                var attribute = new DxfAttribute { TagString = Text(record, 2), Flags = Int(record, 70, 0) };
                SetText(attribute, record, 74);
                SetCommon(attribute, record);
                insert.Attributes.Add(attribute);
            }
            if (Is(0, "SEQEND"))
                ReadRecord();
        }

        private DxfEntity CreateEntity(string type, List<KeyValuePair<int, string>> record)
        {
            DxfEntity entity;
            switch (type)
            {
                case "LINE":
                    entity = new DxfLine { Start = Point(record, 10), End = Point(record, 11) };
                    break;
                case "POINT":
                    entity = new DxfPoint { Position = Point(record, 10) };
                    break;
                case "CIRCLE":
                    entity = new DxfCircle { Center = Point(record, 10), Radius = Real(record, 40, 0) };
                    break;
                case "ARC":
                    entity = new DxfArc { Center = Point(record, 10), Radius = Real(record, 40, 0), StartAngle = Radians(Real(record, 50, 0)), EndAngle = Radians(Real(record, 51, 360)) };
                    break;
                case "LWPOLYLINE":
                    var lw = new DxfPolyline2D { Closed = (Int(record, 70, 0) & 1) != 0, Elevation = Real(record, 38, 0) };
                    // Vertices: each 10 starts one (its 20 and 42 follow it).
                    foreach (var pair in record)
                    {
                        if (pair.Key == 10)
                        {
                            lw.Vertices.Add(new Point2D(ParseReal(pair.Value), 0));
                            lw.Bulges.Add(0);
                        }
                        else if (pair.Key == 20 && lw.Vertices.Count > 0)
                            lw.Vertices[lw.Vertices.Count - 1] = new Point2D(lw.Vertices[lw.Vertices.Count - 1].X, ParseReal(pair.Value));
                        else if (pair.Key == 42 && lw.Bulges.Count > 0)
                            lw.Bulges[lw.Bulges.Count - 1] = ParseReal(pair.Value);
                    }
                    entity = lw;
                    break;
                case "POLYLINE":
                    entity = new DxfPolyline2D { Closed = (Int(record, 70, 0) & 1) != 0, Elevation = Real(record, 30, 0) };
                    break;
                case "TEXT":
                    var text = new DxfText();
                    SetText(text, record, 73);
                    entity = text;
                    break;
                case "ATTDEF":
                    var definition = new DxfAttributeDefinition { TagString = Text(record, 2), Prompt = Text(record, 3), Flags = Int(record, 70, 0) };
                    SetText(definition, record, 74);
                    entity = definition;
                    break;
                case "MTEXT":
                    var mtext = new DxfMText
                    {
                        InsertionPoint = Point(record, 10),
                        Height = Real(record, 40, 1),
                        ReferenceRectangleWidth = Real(record, 41, 0),
                        AttachmentPoint = Int(record, 71, 1),
                        // MTEXT gives its rotation in radians (50) or as its X-axis direction (11, 21).
                        Rotation = record.Any(p => p.Key == 50) || !record.Any(p => p.Key == 11) ? Real(record, 50, 0) : System.Math.Atan2(Real(record, 21, 0), Real(record, 11, 1)),
                        // Long text comes in 3 pieces before the final 1.
                        Text = string.Concat(record.Where(p => p.Key == 3).Select(p => p.Value)) + (Text(record, 1) ?? string.Empty),
                        Style = model.GetTextStyle(Text(record, 7)),
                    };
                    entity = mtext;
                    break;
                case "INSERT":
                    var insert = new DxfInsert
                    {
                        BlockName = Text(record, 2),
                        InsertionPoint = Point(record, 10),
                        ScaleFactor = new Vector3D(Real(record, 41, 1), Real(record, 42, 1), Real(record, 43, 1)),
                        Rotation = Radians(Real(record, 50, 0)),
                    };
                    inserts.Add(insert);
                    entity = insert;
                    break;
                case "VIEWPORT":
                    entity = new DxfViewport
                    {
                        Center = Point(record, 10),
                        Width = Real(record, 40, 0),
                        Height = Real(record, 41, 0),
                        ViewCenter = new Point2D(Real(record, 12, 0), Real(record, 22, 0)),
                        ViewHeight = Real(record, 45, 0),
                        Status = Int(record, 68, 0),
                        Id = Int(record, 69, 0),
                    };
                    break;
                default:
                    // Only the entity types in the cases above are kept, and records of any other
                    // type are silently dropped; the library also reads types such as ellipses,
                    // splines, hatches and dimensions.
                    return null;
            }
            SetCommon(entity, record);
            return entity;
        }

        /// <summary>Text fields; verticalCode is 73 for TEXT and 74 for ATTRIB/ATTDEF.</summary>
        private void SetText(DxfText text, List<KeyValuePair<int, string>> record, int verticalCode)
        {
            text.Text = Text(record, 1) ?? string.Empty;
            text.AlignmentPoint1 = Point(record, 10);
            if (record.Any(p => p.Key == 11))
                text.AlignmentPoint2 = Point(record, 11);
            text.Height = Real(record, 40, 1);
            text.WidthFactor = Real(record, 41, 1);
            text.Rotation = Radians(Real(record, 50, 0));
            text.HorizontalAlignment = (TextHorizontalAlignment)System.Math.Max(0, System.Math.Min(5, Int(record, 72, 0)));
            text.VerticalAlignment = (TextVerticalAlignment)System.Math.Max(0, System.Math.Min(3, Int(record, verticalCode, 0)));
            text.Style = model.GetTextStyle(Text(record, 7));
        }

        private void SetCommon(DxfEntity entity, List<KeyValuePair<int, string>> record)
        {
            entity.Model = model;
            entity.Handle = Text(record, 5);
            entity.Layer = model.GetLayer(Text(record, 8));
            entity.Color = (short)Int(record, 62, 256);
            entity.LineWeight = (short)Int(record, 370, -1);
            entity.PaperSpace = Int(record, 67, 0) == 1;
            entity.Visible = Int(record, 60, 0) == 0;
            entity.ExtendedDataCollection.AddRange(ExtendedData(record));
        }

        /// <summary>The extended data of a record: each 1001 names an application, the 1000-1071 pairs after it are its values.</summary>
        private static DxfExtendedDataCollection ExtendedData(List<KeyValuePair<int, string>> record)
        {
            var collection = new DxfExtendedDataCollection();
            DxfExtendedData current = null;
            foreach (var pair in record)
            {
                if (pair.Key == 1001)
                {
                    current = new DxfExtendedData(new DxfAppId(pair.Value.Trim()));
                    collection.Add(current);
                }
                else if (current != null && pair.Key >= 1000 && pair.Key <= 1071)
                {
                    if (pair.Key == 1000)
                        current.Values.Add(new DxfExtendedData.String(pair.Value));
                    else if (pair.Key == 1005)
                    {
                        ulong handle;
                        current.Values.Add(new DxfExtendedData.DatabaseHandle(ulong.TryParse(pair.Value.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out handle) ? handle : (ulong?)null));
                    }
                    else
                        current.Values.Add(new DxfExtendedData.Other(pair.Key, pair.Value));
                }
            }
            return collection;
        }

        private static string Text(List<KeyValuePair<int, string>> record, int code)
        {
            foreach (var pair in record)
            {
                if (pair.Key == 1001)
                    break;
                if (pair.Key == code)
                    return pair.Value;
            }
            return null;
        }

        private static int Int(List<KeyValuePair<int, string>> record, int code, int fallback)
        {
            int value;
            var text = Text(record, code);
            return text != null && int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : fallback;
        }

        private static double Real(List<KeyValuePair<int, string>> record, int code, double fallback)
        {
            var text = Text(record, code);
            return text != null ? ParseReal(text) : fallback;
        }

        private static double ParseReal(string text)
        {
            double value;
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static Point3D Point(List<KeyValuePair<int, string>> record, int code) => new Point3D(Real(record, code, 0), Real(record, code + 10, 0), Real(record, code + 20, 0));

        private static double Radians(double degrees) => degrees * System.Math.PI / 180;
    }
}
