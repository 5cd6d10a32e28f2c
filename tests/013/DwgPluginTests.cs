using System;
using System.Globalization;
using System.IO;
using System.Text;
using melretro.AutoCadPlugin.Models;
using WW.Cad.IO;
using Xunit;

namespace ElleLix.Tests.Gbi
{
    // 013: what loads under Mono. The plug-in's reader, graphics and exporter reach their strings
    // through its hidden-string decoder (not part of the sources) and its graphics implement
    // WPF-typed interfaces, so those are followed through the code; here drawings are read by the
    // drawing library's stand-in and judged by the plug-in's own layout rule, and the plug-in names
    // its content and instances.
    public class DwgPluginTests
    {
        private static string WriteDxf(string name, params object[] pairs)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < pairs.Length; i += 2)
                sb.Append(pairs[i]).Append('\n').Append(Convert.ToString(pairs[i + 1], CultureInfo.InvariantCulture)).Append('\n');
            var path = Path.Combine(Path.GetTempPath(), "gbi013-" + Guid.NewGuid().ToString("N") + "-" + name);
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        // A block holding one vertical line, placed once at the given rotation (degrees); the paper
        // layout holds its overall viewport and a viewport onto the model.
        private static string Drawing(double rotation)
        {
            return WriteDxf("plant.dxf",
                0, "SECTION", 2, "TABLES", 0, "TABLE", 2, "LAYER", 0, "LAYER", 2, "PUMPS", 62, 1, 0, "ENDTAB", 0, "ENDSEC",
                0, "SECTION", 2, "BLOCKS",
                0, "BLOCK", 2, "PUMP", 70, 2, 10, 0, 20, 0, 30, 0,
                0, "LINE", 8, "0", 10, 0, 20, 0, 11, 0, 21, 10,
                0, "ATTDEF", 8, "0", 10, 0, 20, -4, 40, 2, 1, "P-0", 2, "TAGNAME", 3, "Tag", 70, 0,
                0, "ENDBLK",
                0, "ENDSEC",
                0, "SECTION", 2, "ENTITIES",
                0, "INSERT", 8, "PUMPS", 2, "PUMP", 10, 20, 20, 20, 30, 0, 50, rotation,
                0, "VIEWPORT", 8, "0", 67, 1, 10, 0, 20, 0, 40, 400, 41, 300, 68, 1, 69, 1,
                0, "VIEWPORT", 8, "0", 67, 1, 10, 100, 20, 80, 40, 120, 41, 90, 12, 20, 22, 20, 45, 30, 68, 2, 69, 2,
                0, "ENDSEC", 0, "EOF");
        }

        [Fact]
        public void LayoutsOfAReadDrawingAreSupportedOnlyWithAnArea()
        {
            var upright = Drawing(0);
            var turned = Drawing(30);
            try
            {
                var model = CadReader.Read(upright, true);
                Assert.Equal(2, model.Layouts.Count);
                // The one insert draws a vertical line: no width, so the model layout is refused.
                Assert.False(AAXamlExporter.IsLayoutSupported(model, model.ModelLayout));
                // The paper layout's viewport onto the model has an area (its overall viewport is not drawn).
                Assert.True(AAXamlExporter.IsLayoutSupported(model, model.Layouts[1]));

                // Turned by the insert, the same line spans both directions.
                var turnedModel = CadReader.Read(turned, true);
                Assert.True(AAXamlExporter.IsLayoutSupported(turnedModel, turnedModel.ModelLayout));

                Assert.False(AAXamlExporter.IsLayoutSupported(null, model.ModelLayout));
                Assert.False(AAXamlExporter.IsLayoutSupported(model, null));
            }
            finally
            {
                File.Delete(upright);
                File.Delete(turned);
            }
        }

        [Fact]
        public void ContentAndInstancesAreNamedForTheRepository()
        {
            var content = new DwgContent(Path.Combine(Path.GetTempPath(), "Plant Area.v2.dwg"), new DwgLayers(), new DwgBlocks(), new DwgInstances(), new DwgLayouts(), null);
            Assert.Equal("Plant Area.v2", content.Key);
            Assert.Equal("Plant_Area.v2", content.GalaxyGraphicName);

            var attributes = new DwgAttributes { new DwgAttribute("TAGNAME", "P-101", null) };
            var instance = new DwgInstance("1 Pump-A" + DwgInstance.SEPERATOR + "00001", null, null, new DwgLayouts(), attributes, null);
            Assert.Equal("_1_Pump_A_00001", instance.BindingKey);
            instance.BindingKey = "Tank.7";
            Assert.Equal("Tank_7", instance.BindingKey);
            // A blank name falls back to the instance key, made compatible.
            instance.BindingKey = " ";
            Assert.Equal("_1_Pump_A_00001", instance.BindingKey);
            Assert.Equal("P-101", instance.Attributes["TAGNAME"].Value);
        }
    }
}
