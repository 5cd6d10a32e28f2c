using System.Diagnostics;
using System.Windows.Forms;
using ElleLix.HistClient.UI;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.Tests.HistClientUI
{
    /// <summary>The About box (005) of the history client programs.</summary>
    public class AboutTests
    {
        [Fact]
        public void AboutBoxNamesTheProgramItIsOpenedFor()
        {
            // The program's name and title come from its type, with the brand put in.
            string brand = BrandHelper.Instance.BrandName;
            using (HCAboutDialog about = new HCAboutDialog(ApplicationType.QueryControl))
            {
                Assert.Equal("About " + brand + " Query Control", about.Text);
                Assert.Equal(brand + " Query Control", TagPickerTests.Field<Label>(about, "lbl_programname").Text);
                // The product version is that of the assembly that opened the dialog (here the tests'), not 005's.
                Assert.Equal(typeof(zalleDorGlobalFunctions).Assembly.GetName().Version.ToString(2) + ", "
                    + FileVersionInfo.GetVersionInfo(typeof(AboutTests).Assembly.Location).ProductVersion,
                    TagPickerTests.Field<Label>(about, "lbl_version").Text);
            }
            using (HCAboutDialog about = new HCAboutDialog(ApplicationType.ReportApplication))
            {
                Assert.Equal("About " + brand + " Report", about.Text);
                Assert.NotNull(TagPickerTests.Field<PictureBox>(about, "pictureBox1").Image);
            }
        }
    }
}
