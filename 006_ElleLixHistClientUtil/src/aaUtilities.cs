using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ElleLix.Diagnostics;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Helpers the client programs share: product and folder names, the default text encoding,
    /// image lists from embedded bitmaps, wait cursors and error messages.
    /// </summary>
    public static class aaUtilities
    {
        private const string CompanyName = "ElleLix";
        private const string ProductName = "HistorianClient";
        private static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.Util.Localization");

        public static string GetCompanyName()
        {
            return CompanyName;
        }

        /// <summary>The product's folder and application name.</summary>
        public static string GetProductName()
        {
            return ProductName;
        }

        /// <summary>The product's display name (localized), used as message box caption.</summary>
        public static string GetNewProductName()
        {
            return s_localizer.GetString("aaNewProductName");
        }

        /// <summary>The folder the client's assemblies are installed in.</summary>
        public static string GetInstallFolder()
        {
            return Path.GetDirectoryName(typeof(aaUtilities).Assembly.Location);
        }

        /// <summary>The user's own application data folder.</summary>
        public static string GetUserFolderPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        /// <summary>The encoding of text sent to the history server's HTTP bridge.</summary>
        public static Encoding GetDefaultEncoding()
        {
            return Encoding.UTF8;
        }

        /// <summary>
        /// An image list made from a strip of square images embedded in the calling assembly,
        /// read from the first resource name found (magenta is transparent).
        /// </summary>
        public static ImageList GetImageList(string resourceName, string fallbackResourceName)
        {
            Assembly assembly = Assembly.GetCallingAssembly();
            Stream stream = assembly.GetManifestResourceStream(resourceName)
                            ?? assembly.GetManifestResourceStream(fallbackResourceName);
            if (stream == null)
            {
                throw new ArgumentException("resource not found: " + resourceName, "resourceName");
            }
            using (stream)
            using (Bitmap strip = new Bitmap(stream))
            {
                ImageList imageList = new ImageList();
                imageList.ColorDepth = ColorDepth.Depth32Bit;
                imageList.ImageSize = new Size(strip.Height, strip.Height);
                imageList.TransparentColor = Color.Magenta;
                imageList.Images.AddStrip(new Bitmap(strip));
                return imageList;
            }
        }

        /// <summary>Selects the whole text of every numeric up-down under the control when it gets the focus.</summary>
        public static void HookNumericUpDown(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                NumericUpDown upDown = control as NumericUpDown;
                if (upDown != null)
                {
                    upDown.Enter += delegate { upDown.Select(0, upDown.Text.Length); };
                }
                else if (control.HasChildren)
                {
                    HookNumericUpDown(control);
                }
            }
        }

        /// <summary>Shows the wait cursor; returns the cursor to restore.</summary>
        public static Cursor SetWaitCursor()
        {
            Cursor old = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            return old;
        }

        public static void RestoreCursor(Cursor cursor)
        {
            Cursor.Current = cursor ?? Cursors.Default;
        }

        /// <summary>Logs the error and shows it to the user.</summary>
        public static void ShowErrorMessage(string message, IWin32Window owner)
        {
            Logger.LogError(message);
            aaSandBox.MessageBox(owner, message, GetNewProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// True when the file is an image that can be loaded; otherwise the reason is returned
        /// and, if asked, shown.
        /// </summary>
        public static bool ValidateImage(string fileName, bool showError, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                using (Image image = Image.FromFile(fileName))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                if (showError)
                {
                    ShowErrorMessage(errorMessage, null);
                }
                else
                {
                    Logger.LogWarning(errorMessage);
                }
                return false;
            }
        }

        /// <summary>The number of rows that fit in the list view's client area.</summary>
        public static int VisibleCount(ListView listView)
        {
            int rowHeight = listView.Font.Height + 4;
            if (listView.Items.Count > 0 && listView.TopItem != null)
            {
                rowHeight = Math.Max(1, listView.TopItem.Bounds.Height);
            }
            int height = listView.ClientSize.Height;
            if (listView.View == View.Details && listView.HeaderStyle != ColumnHeaderStyle.None)
            {
                height -= rowHeight;
            }
            return Math.Max(0, height / rowHeight);
        }
    }
}
