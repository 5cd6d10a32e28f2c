/*
 * Drives the proxy editor through DIEditor, which loads the named sample and finds controls by
 * name. DI.Answer runs an action that opens a modal form and passes that form to a callback, which
 * fills it and closes it. The tests expect DI.Answer to return 1 after one such dialog.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArchestraEditorFramework;
using Xunit;

namespace ElleLix.Tests.DeviceIntegration
{
    [Collection("Editors")]
    public class InTouchProxyEditorTests
    {
        private static DIEditor Open()
        {
            return new DIEditor(new InTouchProxyEditor.InTouchProxyEditor(), "029-InTouchProxy.xml");
        }

        [Fact]
        public void NodeApplicationAlarmAndScanModeAreSaved()
        {
            using (DIEditor h = Open())
            {
                // The node dialog's first text box takes the node name, and OK copies it into the
                // node text box.
                DI.Answer(() => DI.ClickOn(h.Get<Button>("ITRuntimeNodeBrowseButton")), form =>
                {
                    DI.All<TextBox>(form).First().Text = "plant-hmi2";
                    DI.Click("OK")(form);
                });
                Assert.Equal("plant-hmi2", h.Get<TextBox>("InTouchNodeTextBox").Text);
                string app = Path.Combine(h.Folder, "029-MixerApp");
                // The folder browser's path is set before its browse button is pressed, so the
                // dialog needs only OK. Afterwards its InitFolder is expected to be the chosen
                // node's UNC root.
                h.Get<FolderBrowser>("ITAppFolderBrowser").DirectoryPath = app;
                Assert.Equal(1, DI.Answer(() => DI.ClickOn(h.Get<Button>("ITAppFolderBrowseButton")), DI.Click("OK")));
                Assert.Equal(app, h.Get<TextBox>("InTouchApplicationTextBox").Text);
                Assert.Equal(@"\\plant-hmi2", h.Get<FolderBrowser>("ITAppFolderBrowser").InitFolder);
                h.Get<aaCheckBox>("connectionAlarmCheckBox").Checked = true;
                Assert.True(h.Get<Control>("connectionAlarmGroupPanel").Enabled);
                // Setting SelectedItem directly stands in for the user picking the scan mode.
                h.Get<ComboBox>("scanModeComboBox").SelectedItem = "ActiveOnDemand";
                Assert.True(h.Apply());
                Assert.Equal("plant-hmi2", h.Saved("InTouchNode"));
                Assert.Equal(app, h.Saved("InTouchApplication"));
                Assert.Equal(true, h.Saved("ConnectionAlarm.Alarmed"));
                Assert.Equal("ActiveOnDemand", h.Saved("ScanMode"));
            }
        }

        [Fact]
        public void TagsAreBrowsedFromTheApplicationAddedAndRemoved()
        {
            using (DIEditor h = Open())
            {
                aaDynamicAttributeList list = h.Get<aaDynamicAttributeList>("InTouchTagConfigList");
                // The sample starts with one tag. Browsing with PickAll adds the application's
                // other three after it, keeping the existing tag first.
                Assert.Equal(new[] { "Mixer1Speed" }, DI.Texts(list));
                DI.ClickOn(h.Get<Button>("addTagButton"));
                Button browse = h.Get<Button>("browseTagButton");
                Assert.True(browse.Visible);
                // The browse button is expected to be visible only after the add button has been
                // clicked.
                Assert.Equal(1, DI.Answer(() => DI.ClickOn(browse), DI.PickAll()));
                Assert.Equal(new[] { "Mixer1Speed", "Mixer1Temp", "Mixer1Running", "Tank1HighLevel" }, DI.Texts(list));

                DI.Select(list, "Mixer1Temp");
                // Removal asks for confirmation. Answering Yes drops Mixer1Temp, and the saved
                // ItemList keeps the remaining tags in order.
                Assert.Equal(1, DI.Answer(() => DI.ClickOn(h.Get<Button>("removeTagButton")), DI.Click("Yes")));
                Assert.True(h.Apply());
                Assert.Equal(new object[] { "Mixer1Speed", "Mixer1Running", "Tank1HighLevel" }, (object[])h.Saved("ItemList"));
            }
        }
    }
}
