using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace Dundas.Charting.WinControl.ToolBox
{
	/// <summary>
	/// Cool Bar Image Helper class.
	/// </summary>
	[Description("Cool Bar Image Helper class.")]
	internal class CoolBarImageHelper
	{
		/// <summary>
		/// Private constructor so the class is used only through its static members.
		/// </summary>
		private CoolBarImageHelper() {}

        /// <summary>
		/// Loads an embedded resource image and makes it transparent.
		/// </summary>
		[Description("Loads an embedded resource image and makes it transparent.")]
		public static Image LoadTransparentImage(string imageName)
		{
			// The resource name is built from the namespace path, so imageName must be the bare
			// file name without the ".bmp" extension.
			Bitmap b = new Bitmap(typeof(ChartUI), "SourceCode.Commands.ToolBox.CoolBar.Images." + imageName + ".bmp");
			// Magenta pixels in the bitmap become the transparent background.
			b.MakeTransparent(Color.Magenta);
			return b;
		}
	}
}
