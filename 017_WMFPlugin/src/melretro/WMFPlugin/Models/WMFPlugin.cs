/*
 * Turns a Windows metafile into a XAML file that the XAML plugin base then uses as its graphic.
 * generateGraphicPath passes the file name to ConvertToXamlFile, which does all WPF work on the UI
 * dispatcher: it reads the metafile into a Viewbox, scales it down if it is too large,
 * post-processes clipped shapes and text, and serializes the result. Each written file name is
 * recorded in _RemoveFiles, the only state that conversion and Disconnect share, so output files
 * build up until Disconnect deletes them.
 */
using Ab2d.ReaderWmf;
using Ab2d.Utility.ReaderWmf;
using melretro.GBI.Common.Attributes;
using melretro.GBI.Common.Models;
using melretro.XamlPlugin.Models;
using melretro.WMFPlugin.Properties;
using GalaSoft.MvvmLight.Threading;
using MVVMHelper;
using System.Drawing.Imaging;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using Path = System.Windows.Shapes.Path;

namespace melretro.WMFPlugin.Models
{
    /// <summary>
    /// Represents a WMF plugin
    /// </summary>
    [GBIPluginAttribute("96A92ED7-6BC6-4C5D-A55B-6A3F6E1F2B55")]
    public class WMFPlugin : XamlPlugin.Models.XamlPlugin
    {
        /// <summary>
        /// Paths of XAML files written by ConvertToXamlFile; added to on the UI thread and emptied
        /// by Disconnect.
        /// </summary>
        List<string> _RemoveFiles = new List<string>();

        /// <summary>
        /// Initializes a new instance of the WMFPlugin class
        /// </summary>
        public WMFPlugin()
        {
        }

        /// <summary>
        /// plug-in identifier
        /// </summary>
        public override string Key
        {
            get { return StringResources.GetKey(); }
        }


        /// <summary>
        /// HelpTopicIndex
        /// </summary>
        public override int HelpTopicIndex
        {
            get
            {
                return 99;
            }
        }

        /// <summary>
        /// Gets filter string of open file dialog while selecting the template.
        /// </summary>
        protected override string DialogFilterString
        {
            get { return StringResources.OpenDialogFilter; }
        }

        /// <summary>
        /// Gets specific image when export image.
        /// </summary>
        /// <returns></returns>
        protected override ImageSource getImageSource()
        {
            return ImageResources.GetPluginImage().ToImageSource();
        }

        /// <summary>
        /// 繪製圖型
        /// </summary>
        /// <param name="fi"></param>
        /// <returns></returns>
        protected override FileInfo generateGraphicPath(FileInfo fi)
        {
            string path = ConvertToXamlFile(fi.FullName);
            // An empty result from ConvertToXamlFile becomes null rather than a FileInfo for an
            // empty name.
            if (!string.IsNullOrEmpty(path))
            {
               return new FileInfo(path);
           }
           return null;
        }

        /// <summary>
        /// Replaces each clipped shape with a Path whose geometry is its parent canvas's clip,
        /// copying the shape's fill, stroke and size and taking the canvas's render transform, then
        /// removes those canvases. The shape's own geometry is not carried over; the clip outline
        /// is what gets drawn.
        /// </summary>
        private void BreakClipCanvas(IEnumerable<Shape> shapeElements)
        { 
            List<Canvas> clipCanvases = new List<Canvas>();
            foreach (Shape s in shapeElements)
            {
                Canvas c = s.Parent as Canvas;

                Path cp = new Path
                    {
                        Data = c.Clip,
                        Fill = s.Fill,
                        Stroke = s.Stroke,
                        StrokeThickness = s.StrokeThickness,
                        StrokeStartLineCap = s.StrokeStartLineCap,
                        StrokeEndLineCap = s.StrokeEndLineCap,
                        Width = s.Width,
                        Height = s.Height
                    };
                Canvas.SetLeft(cp, Canvas.GetLeft(s));
                Canvas.SetTop(cp, Canvas.GetTop(s));
                cp.RenderTransform = c.RenderTransform;

                // The new path is kept only when the canvas sits in a Panel; otherwise it is
                // dropped and the canvas stays. Inserting at the canvas's current index puts each
                // path just before the canvas and after paths already added from it, so their
                // order is kept.
                if (c.Parent is Panel)
                {
                    Panel p = c.Parent as Panel;
                    int index = p.Children.IndexOf(c);
                    p.Children.Insert(index, cp);
                    // A canvas holding several clipped shapes is recorded once so it is removed
                    // once.
                    if (!clipCanvases.Contains(c))
                    {
                        clipCanvases.Add(c);
                    }
                }
            }

            // Canvases are removed only after every path is inserted, because the insert position
            // is found from each canvas's index.
            foreach (Canvas c in clipCanvases.ToList())
            {
                (c.Parent as Panel).Children.Remove(c);
            }
        }

        /// <summary>
        /// Disconnects this instance of WMFPlugin from the currently loaded GBI project.
        /// </summary>
        /// <returns>Always true</returns>
        public override bool Disconnect()
        {
            // Deletion errors are swallowed, and the list is cleared anyway, so a file that could
            // not be deleted is not retried.
            foreach (string filename in _RemoveFiles)
            {
                try
                {
                    File.Delete(filename);
                }
                catch { }
            }
            _RemoveFiles.Clear();
            return base.Disconnect();
        }

        private void ProcessGraphicElements(Viewbox vb)
        {
            List<FrameworkElement> allElements = vb.GetRenderedElements();
            // Shapes are picked from the element list gathered before any change, so the tree
            // edits in BreakClipCanvas do not change which shapes are visited.
            this.BreakClipCanvas(allElements.OfType<Shape>().Where(x => HasClipCanvas(x)));
            TrimText(allElements.OfType<TextBlock>());
        }

        private Viewbox ResizeFMECavasMax1980(Viewbox viewBox)
        {
            int _MaxSize = 1980;
            Canvas cv = viewBox.Child as Canvas;

            // Size.Empty marks that no size was found. A Canvas child always yields a non-empty
            // size, even 0 by 0 when its Width and Height are NaN, so the Viewbox's own size is
            // used only when the child is not a Canvas.
            Size vbSize = Size.Empty;
            if(null!=cv)
            {
                vbSize=new Size(double.IsNaN(cv.Width)?0:cv.Width,double.IsNaN(cv.Height)?0:cv.Height);
            }
 
            if (vbSize.IsEmpty)
            {
                vbSize = new Size(double.IsNaN(viewBox.Width) ? 0 : viewBox.Width, double.IsNaN(viewBox.Height) ? 0 :viewBox.Height);
            }

            if (!vbSize.IsEmpty)
            {
                // Scaling applies only above 1980 on either side and is uniform, 1980 over the
                // longer side: 3960 by 1000 gives 1980/3960 = 0.5, so the result is 1980 by 500.
                if (vbSize.Width > _MaxSize || vbSize.Height > _MaxSize)
                {
                    double longSize = Math.Max(vbSize.Width, vbSize.Height);
                    double xy = _MaxSize / longSize;
                    return viewBox.Transform(new ScaleTransform(xy, xy));
                }
            }
            return viewBox;
        }

        private string ConvertToXamlFile(string filename)
        {
            string output=string.Empty;
            // Invoke waits for the delegate to finish on the UI thread, so output is set before it
            // is returned.
            DispatcherHelper.UIDispatcher.Invoke(() =>
            {
                // The metafile becomes a Viewbox around a Canvas, at most 1980 on its longer
                // side, with clipped shapes broken out into paths and text trimmed; it is saved
                // as XAML in the temp folder and removed on Disconnect.
                Viewbox viewBox = ResizeFMECavasMax1980(new WmfConverter().Read(filename));
                ProcessGraphicElements(viewBox);
                // The 32-digit GUID prefix keeps names unique, so converting two metafiles with
                // the same name, or one file twice, does not overwrite an earlier output.
                output = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + "_" + System.IO.Path.GetFileNameWithoutExtension(filename) + ".xaml");
                File.WriteAllText(output, System.Windows.Markup.XamlWriter.Save(viewBox));
                _RemoveFiles.Add(output);
            });

            return output;
        }

        /// <summary>
        /// Only the direct parent is checked; a clip on a higher ancestor does not count.
        /// </summary>
        private static bool HasClipCanvas(Shape shape)
        {
            return shape.Parent is Canvas && (shape.Parent as Canvas).Clip != null;
        }
    }
}
