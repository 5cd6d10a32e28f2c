/*
 * Collects static WPF and GDI+ helpers for thumbnails and names. LoadFromString parses XAML text
 * on the UI dispatcher. GetImageSource then measures, arranges and renders that element into a
 * bitmap. CreateFormattedImage centres raw image bytes on a 100x100 white canvas. SaveThumbnail
 * and LoadThumbnail write and read PNG files in a temporary folder under roaming application data;
 * ClearTemp purges that folder when the class is first used and takes the same lock as the writes.
 * GetCompatibleName reduces free text to a restricted name, and the RectangleF helpers convert
 * bounds to and from invariant-culture text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using melretro.GBI.Common.Localization;
using System.Windows.Shapes;
using System.IO;
using System.Drawing;
using System.Text.RegularExpressions;
using MVVMHelper;
using System.Drawing.Drawing2D;
using GalaSoft.MvvmLight.Command;
using System.Windows.Media.Effects;
using System.Globalization;
using System.Windows.Markup;
using Image = System.Windows.Controls.Image;
using Size = System.Windows.Size;
using Path = System.IO.Path;

namespace melretro.GBI.Common.Models
{
    public static class GalaxyUtils
    {
        #region members
        /// <summary>
        /// Shared by ClearTemp and SaveThumbnail so that a purge cannot run while a PNG is being
        /// written.
        /// </summary>
        private static readonly object __LOCK = new object();
        /// <summary>
        /// Every file in this folder is treated as disposable and is deleted by ClearTemp.
        /// </summary>
        private static readonly string THUMBNAILS_TEMP_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Temp");
        #endregion

        #region constructors
        /// <summary>
        /// Runs once, before the first use of any member, so files left from earlier runs are
        /// removed before new ones are written.
        /// </summary>
        static GalaxyUtils()
        {
            ClearTemp();
        }
        #endregion

        #region public methods
        /// <summary>
        /// Walks the content tree depth-first and returns the leaves that draw something: text
        /// blocks, shapes and images, in child order. Panels contribute all their FrameworkElement
        /// children, decorators their child, and content controls their content only when it is a
        /// FrameworkElement, so string content yields nothing. Any other type is dropped together
        /// with its subtree. Every visited element, kept or not, has its FocusVisualStyle cleared
        /// as a side effect.
        /// </summary>
        public static List<FrameworkElement> GetRenderedElements(this FrameworkElement container)
        {
            List<FrameworkElement> list = new List<FrameworkElement>();

            container.FocusVisualStyle = null;
            if ((container is Panel) || (container is Decorator) || (container is ContentControl))
            {
                if (container is Panel)
                {
                    foreach (FrameworkElement child in (container as Panel).Children.OfType<FrameworkElement>())
                    {
                        list.AddRange(GalaxyUtils.GetRenderedElements(child));
                    }
                }
                else if (container is Decorator)
                {
                    Decorator border = container as Decorator;

                    if (border.Child is FrameworkElement)
                    {
                        list.AddRange(GalaxyUtils.GetRenderedElements(border.Child as FrameworkElement));
                    }
                }
                else if (container is ContentControl)
                {
                    ContentControl control = container as ContentControl;

                    if (control.Content is FrameworkElement)
                    {
                        list.AddRange(GalaxyUtils.GetRenderedElements(control.Content as FrameworkElement));
                    }
                }
            }
            else if ((container is System.Windows.Controls.Label) ||
                     (container is System.Windows.Controls.TextBlock) ||
                     (container is System.Windows.Shapes.Polygon) ||
                     (container is System.Windows.Shapes.Ellipse) ||
                     (container is System.Windows.Shapes.Path) ||
                     (container is System.Windows.Shapes.Rectangle) ||
                     (container is System.Windows.Shapes.Polyline) ||
                     (container is System.Windows.Shapes.Line) ||
                     (container is System.Windows.Controls.Image))
            {
                list.Add(container);
            }

            return list;
        }

        /// <summary>
        /// Deletes only top-level files and leaves subfolders in place. Files that are locked or
        /// not permitted are skipped without throwing and are retried on the next purge.
        /// CreateDirectory then does nothing if the folder already exists.
        /// </summary>
        public static void ClearTemp()
        {
            lock (__LOCK)
            {
                // purge temporary dir
                if (Directory.Exists(THUMBNAILS_TEMP_PATH))
                {
                    DirectoryInfo di = new DirectoryInfo(THUMBNAILS_TEMP_PATH);
                    foreach(FileInfo fi in di.GetFiles())
                    {
                        try { fi.Delete(); } catch (IOException) { } catch (UnauthorizedAccessException) { }
                    }
                }
                Directory.CreateDirectory(THUMBNAILS_TEMP_PATH);
            }
        }

        /// <summary>
        /// Saves image as a PNG with a random name in the thumbnail folder and returns true with
        /// that path. A null image gives false and a null path. A non-bitmap source is first
        /// rendered at 96 dpi on the application dispatcher, at its Width and Height truncated to
        /// whole pixels; for example, 120.7 x 80.2 becomes 120 x 80.
        /// </summary>
        internal static bool SaveThumbnail(ImageSource image, out string path)
        {
            if (image != null)
            {
                BitmapSource bmp = image as BitmapSource;

                if (bmp == null )
                {
                    // Rendering has to happen on the UI thread. Freezing the bitmap lets the
                    // calling thread encode it afterwards.
                    Application.Current.Dispatcher.Invoke(() =>
                        {
                            Image svgImage = new Image() { Source = image };
                            // The element must be measured and arranged before Render can draw it
                            // at this size.
                            svgImage.Measure(new Size(image.Width, image.Height));
                            svgImage.Arrange(new System.Windows.Rect(0, 0, image.Width, image.Height));

                            bmp = new RenderTargetBitmap(
                            (int)image.Width,
                            (int)image.Height,
                            96,
                            96,
                            PixelFormats.Default);

                            (bmp as RenderTargetBitmap).Render(svgImage);
                            bmp.Freeze();
                        });
                }

                // FileMode.Create below overwrites the file if a random name ever repeats.
                path = Path.Combine(THUMBNAILS_TEMP_PATH, Path.GetRandomFileName());
                lock (__LOCK)
                {
                    using (FileStream stream = new FileStream(path, FileMode.Create))
                    {
                        PngBitmapEncoder enc = new PngBitmapEncoder();
                        enc.Frames.Add(BitmapFrame.Create(bmp));
                        enc.Save(stream);
                        enc = null;
                    }
                }
            }
            else
            {
                path = null;
            }

            return (path != null);
        }

        /// <summary>
        /// Returns null when the file is missing. OnLoad caching reads the whole file during
        /// EndInit, so the file is not held open and ClearTemp can delete it. Freezing lets any
        /// thread use the image.
        /// </summary>
        internal static ImageSource LoadThumbnail(string path)
        {  
            if (File.Exists(path))
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(path, UriKind.Absolute);
                image.EndInit();
                image.Freeze();
                return image; 
            }

            return null;
        } 

        /// <summary>
        /// Spaces become underscores, runs of dots collapse to one, and trailing dots are dropped.
        /// Characters outside the listed letters, digits, '#', '_', '$' and '.' become '_', then
        /// trailing underscores go. If the result without underscores parses as a number in the
        /// current culture, it gets the prefix "N_". For example, " 12 34 " becomes "12_34"; "1234"
        /// parses, so the result is "N_12_34". Null, blank or fully stripped input yields
        /// "#Undefined".
        /// </summary>
        public static string GetCompatibleName(string name)
        {
            string cname = string.IsNullOrWhiteSpace(name) ? string.Empty : name.Trim().Replace(" ", "_");
            cname = System.Text.RegularExpressions.Regex.Replace(cname, @"\.+", ".");
            while (cname.EndsWith("."))
            {
                cname = cname.Substring(0, cname.Length - 1);
            }

            // trim specials characters
            Regex r = new Regex("[^a-zA-Zàáâãäåçèéêëìíîïðòóôõöùúûüýÿ0-9#_$$\\.]");
            cname = r.Replace(cname, "_");

            while (cname.EndsWith("_"))
            {
                cname = cname.Substring(0, cname.Length - 1);
            }

            // trim 32 first characters of each element
            string[] elements = cname.Split('.');
            for (int i = 0; i < elements.Length; i++)
            {
                string element = elements[i];
                // This keeps the tail of each part: a 40-character part loses its first 8
                // characters, and shorter parts stay whole.
                element = element.Substring(Math.Max(0, element.Length - 32));
                elements[i] = element;
            }
            cname = string.Join(".", elements);
            // end trim

            double data;
            if (double.TryParse(cname.Replace("_", ""), out data))
            {
                cname = "N_" + cname;
            }

            // lastly, set default name if empty
            if (string.IsNullOrWhiteSpace(cname)) cname = "#Undefined";

            return cname;
        }

        public static ImageSource CreateThumbnailImageSource(byte[] thumbnailData)
        {
            return CreateFormattedImage(thumbnailData).ToImageSource();
        }

        /// <summary>
        /// Returns a new 100x100 white bitmap, owned by the caller, with the decoded image centred.
        /// Null or one-byte data gives a blank square. Data that is not a readable image makes the
        /// Bitmap constructor throw.
        /// </summary>
        public static Bitmap CreateFormattedImage(byte[] thumbnailData)
        {
            Bitmap result = new Bitmap(100, 100);
            Graphics g = Graphics.FromImage(result);
            g.Clear(System.Drawing.Color.White);

            Bitmap image = null;
            if ((thumbnailData != null) && (thumbnailData.Length > 1))
            {
                MemoryStream ms = new MemoryStream(thumbnailData);
                // The copy frees the bitmap from the stream, which GDI+ otherwise needs open for
                // the bitmap's lifetime; the stream can then be closed.
                using (Bitmap decoded = new Bitmap(ms))
                {
                    image = new Bitmap(decoded);
                }
                ms.Close();
            }

            if (image != null)
            {
                // A 60x40 image gives (100-60)/2 = 20 and (100-40)/2 = 30. A 150-wide image gives
                // -25, clamped to 0, so it is cut off at the right edge.
                int thumbnailX = Math.Max((100 - image.Width) / 2, 0);
                int thumbnailY = Math.Max((100 - image.Height) / 2, 0);
                g.DrawImage(image, new System.Drawing.Rectangle(thumbnailX, thumbnailY, image.Width, image.Height), new System.Drawing.Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                image.Dispose();
            }
            g.Dispose();

            return result;
        }

        /// <summary>
        /// Returns null when parsing fails or when the element is a Page holding an empty Canvas.
        /// Exceptions from rendering go to ErrorLogger with the source and target log flags, and
        /// the method returns null.
        /// </summary>
        public static ImageSource GetImageSource(string xamlDefinition)
        {
            try
            {
                FrameworkElement element = LoadFromString<FrameworkElement>(xamlDefinition);

                if ((element != null) && hasElements(element))
                {
                    // Measuring with infinite space gives the natural size. Arranging at that
                    // size, but at least 100x100, fixes the ActualWidth and ActualHeight used for
                    // the bitmap.
                    element.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    element.Arrange(new System.Windows.Rect(new System.Windows.Point(0, 0), new System.Windows.Size(Math.Max(element.DesiredSize.Width, 100), Math.Max(element.DesiredSize.Height, 100))));

                    int width = (int)Math.Ceiling(element.ActualWidth);
                    int height = (int)Math.Ceiling(element.ActualHeight);
                    // RenderTargetBitmap rejects a zero size, so a collapsed element gets a 1x1
                    // bitmap.
                    width = width == 0 ? 1 : width;
                    height = height == 0 ? 1 : height;
                    RenderTargetBitmap bmp = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Default);
                    bmp.Render(element);

                    return bmp;
                }
                return null;
            }
            catch (Exception ex)
            {
                string title = Resources.lblGetImageSource;
                ExceptionInfo eInfo = new ExceptionInfo(ex, title, ErrorHandlingAction.LogSource | ErrorHandlingAction.LogTarget);
                ErrorLogger.AddError(eInfo);
                return null;
            }
        }

        /// <summary>
        /// A non-empty bounds is used as the arrange rectangle. RectangleF.IsEmpty counts zero or
        /// negative width or height as empty, and that case falls back to the natural size of at
        /// least 100x100.
        /// </summary>
        public static ImageSource GetImageSource(string xamlDefinition, System.Drawing.RectangleF bounds)
        {
            try
            {
                FrameworkElement element = LoadFromString<FrameworkElement>(xamlDefinition);

                if ((element != null) && hasElements(element))
                {
                    element.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    if (!bounds.IsEmpty)
                    {
                        element.Arrange(new System.Windows.Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height));
                    }
                    else
                    {
                        element.Arrange(new System.Windows.Rect(new System.Windows.Point(0, 0), new System.Windows.Size(Math.Max(element.DesiredSize.Width, 100), Math.Max(element.DesiredSize.Height, 100))));
                    }

                    int width = (int)Math.Ceiling(element.ActualWidth);
                    int height = (int)Math.Ceiling(element.ActualHeight);
                    width = width == 0 ? 1 : width;
                    height = height == 0 ? 1 : height;
                    RenderTargetBitmap bmp = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Default);
                    bmp.Render(element);

                    return bmp;
                }
                return null;
            }
            catch (Exception ex)
            {
                string title = Resources.lblGetImageSource;
                ExceptionInfo eInfo = new ExceptionInfo(ex, title, ErrorHandlingAction.LogSource | ErrorHandlingAction.LogTarget);
                ErrorLogger.AddError(eInfo);
                return null;
            }
        }

        public static FrameworkElement LoadFromString(string elementDefinition)
        {
            return LoadFromString<FrameworkElement>(elementDefinition);
        }
        /// <summary>
        /// Parses on the UI dispatcher because WPF elements belong to the thread that creates them.
        /// Returns the root cast to T, or null when the root is not a T. The context maps the x
        /// prefix to the XAML namespace and this assembly's clr-namespace to the Models namespace.
        /// Any failure shows a message box with the message and stack trace and returns null
        /// instead of throwing.
        /// </summary>
        public static T LoadFromString<T>(string elementDefinition) where T : FrameworkElement
		{
            try
            {
                T element = null;
                GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.Invoke(() =>
                {
                    ParserContext ctx = new ParserContext();
                    ctx.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
                    ctx.XamlTypeMapper = new XamlTypeMapper(new string[0]);
                    ctx.XamlTypeMapper.AddMappingProcessingInstruction("clr-namespace:melretro.GBI.Common;assembly=melretro.GBI.Common", "melretro.GBI.Common.Models", "melretro.GBI.Common");

                    element = XamlReader.Load(new MemoryStream(Encoding.UTF8.GetBytes(elementDefinition)), ctx) as T;
                });
                return element;
            }
            catch(Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
            }

            return null;
		}

        /// <summary>
        /// Writes a single-frame PNG, replacing any existing file.
        /// </summary>
        public static void SaveImage(BitmapSource image, string resultImageFileName)
        {
            using (FileStream stream = new FileStream(resultImageFileName, FileMode.Create))
            {
                BitmapEncoder encoder = new PngBitmapEncoder();

                BitmapFrame frame = BitmapFrame.Create(image);
                encoder.Frames.Add(frame);

                encoder.Save(stream);
            }
        }
        
        /// <summary>
        /// False only for a Page whose Content is a Canvas with no children.
        /// </summary>
        private static bool hasElements(FrameworkElement e)
        {
            return !(e is Page) ||
                   !((e as Page).Content is System.Windows.Controls.Canvas) ||
                   ((e as Page).Content as System.Windows.Controls.Canvas).Children.Count > 0;
        }

        /// <summary>
        /// Produces "x,y,width,height" in invariant culture, for example "1.5,2,100,50", so no
        /// decimal comma can clash with the separator.
        /// </summary>
        public static string RectangleFToString(System.Drawing.RectangleF r)
        {
            return r.X.ToString(CultureInfo.InvariantCulture) +
                   "," + r.Y.ToString(CultureInfo.InvariantCulture) +
                   "," + r.Width.ToString(CultureInfo.InvariantCulture) +
                   "," + r.Height.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Empty parts are dropped before counting, so "1,2,,3,4" still gives four values. Any
        /// other count, or any value that is not an invariant-culture float, gives
        /// RectangleF.Empty.
        /// </summary>
        public static System.Drawing.RectangleF RectangleFFromString(string s)
        {
            if (!string.IsNullOrWhiteSpace(s))
            {
                string[] values = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (values.Length == 4)
                {
                    float[] v = new float[4];
                    for (int i = 0; i < 4; i++)
                    {
                        float f = 0;
                        if (float.TryParse(values[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                        {
                            v[i] = f;
                        }
                        else
                        {
                            return System.Drawing.RectangleF.Empty;
                        }
                    }
                    return new System.Drawing.RectangleF(v[0], v[1], v[2], v[3]);
                }
            }

            return System.Drawing.RectangleF.Empty;
        }

        #endregion
    }
}
